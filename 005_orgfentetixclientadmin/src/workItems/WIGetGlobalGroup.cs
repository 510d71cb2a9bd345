/*
 * Work item that reads one global group's profile from the agency admin service. It returns the
 * GlobalGroupProfile it receives.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.AgencyAdminAPI;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetGlobalGroup : NetworkWorkItem
    {
        private string myGroupID;

        public WIGetGlobalGroup(string groupID,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myGroupID = groupID;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetGlobalGroup();
        }

        private object GetGlobalGroup()
        {
            // A new proxy is built per execution and passed through Util.FixUpWebSvc.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdmin =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdmin);

            // Only the group ID and the token read now are sent; the profile is returned as
            // received.
            GlobalGroupProfile profile = agencyAdmin.getGlobalGroup(myGroupID,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return profile;
        }
    }
}
