/*
 * Work item that reads one agency group's profile from the agency admin service. It returns the
 * GroupProfile it receives.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.AgencyAdminAPI;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetAgencyGroup : NetworkWorkItem
    {
        private string myGroupID;
        private string myAgencyID;

        /// <summary>
        /// Group ID first, agency ID second, the order passed to getAgencyGroup.
        /// </summary>
        public WIGetAgencyGroup(string groupID, string agencyID,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myGroupID = groupID;
            myAgencyID = agencyID;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetAgencyGroup();
        }

        private object GetAgencyGroup()
        {
            // New proxy per execution, passed through Util.FixUpWebSvc before the call.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdmin =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdmin);
            
            // The profile is returned as received; a null reply stays null.
            GroupProfile profile = agencyAdmin.getAgencyGroup(myGroupID, myAgencyID,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return profile;
        }
    }
}
