/*
 * Work item that creates a unit under an agency through the agency admin service. It returns the
 * unit ID string the service replies with.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WICreateAgencyUnit : NetworkWorkItem
    {
        private string myUnitName;
        private string myAgencyID;
        private string myUnitDescr;

        /// <summary>
        /// Here the agency ID comes last, after name and description, unlike the group items where
        /// it comes first. This order matches createUnit.
        /// </summary>
        public WICreateAgencyUnit(string unitName, string unitDescr, string agencyID,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myAgencyID = agencyID;
            myUnitName = unitName;
            myUnitDescr = unitDescr;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.CreateAgencyUnit();
        }

        private object CreateAgencyUnit()
        {
            // A new proxy is built per run and passed through Util.FixUpWebSvc before the call.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdminAPI =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdminAPI);

            // The reply is passed straight back as the result; a null reply is returned as null.
            string unitId = agencyAdminAPI.createUnit(myUnitName, myUnitDescr, myAgencyID,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return unitId;
        }
    }
}
