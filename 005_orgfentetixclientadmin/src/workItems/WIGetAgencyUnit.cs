/*
 * Work item that reads one unit's details from the agency admin service. It returns the Unit
 * object it receives.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.AgencyAdminAPI;
using System.Web.Services.Protocols;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetAgencyUnit : NetworkWorkItem
    {
        private string myUnitID;
        private string myAgencyID;

        /// <summary>
        /// Unit ID is the first parameter and agency ID the second.
        /// </summary>
        public WIGetAgencyUnit(string unitID, string agencyID,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myUnitID = unitID;
            myAgencyID = agencyID;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetAgencyUnit();
        }

        private object GetAgencyUnit()
        {
            // New proxy per execution, passed through Util.FixUpWebSvc before the call.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdmin =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdmin);

            // The null start value is replaced by getUnit's reply, which is sent with only the
            // unit ID and the current token.
            Unit unit = null;
            unit = agencyAdmin.getUnit(myUnitID,
                CMCFManager.GetInstance().CMM.SecurityToken);

            return unit;
        }
    }
}
