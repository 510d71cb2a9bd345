/*
 * Work item that deactivates an agency unit by calling removeUnit on the agency admin service. It
 * returns null when the call completes.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.AgencyAdminAPI;

namespace org.fentetix.client.admin.workItems
{
    public class WIDeactivateAgencyUnit : NetworkWorkItem
    {
        private string myAgencyId;
        private string myUnitId;

        /// <summary>
        /// Unit ID is the first parameter and agency ID the second.
        /// </summary>
        public WIDeactivateAgencyUnit(string unitId, string agencyId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myUnitId = unitId;
            myAgencyId = agencyId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.DeactivateAgencyUnit();
        }

        private object DeactivateAgencyUnit()
        {
            // New proxy each run, passed through Util.FixUpWebSvc first.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdmin =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdmin);

            // Only the unit ID and the token read at this moment are sent.
            agencyAdmin.removeUnit(myUnitId,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
