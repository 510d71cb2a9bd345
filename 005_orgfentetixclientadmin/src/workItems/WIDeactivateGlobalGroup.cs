/*
 * Work item that deactivates a global group, identified by its ID, through removeGlobalGroup on
 * the agency admin service. It returns null on completion.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.AgencyAdminAPI;

namespace org.fentetix.client.admin.workItems
{
    public class WIDeactivateGlobalGroup : NetworkWorkItem
    {
        private string myGroupId;

        public WIDeactivateGlobalGroup(string groupId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myGroupId = groupId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.DeactivateGlobalGroup();
        }

        private object DeactivateGlobalGroup()
        {
            // A new proxy is built per execution and passed through Util.FixUpWebSvc.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdmin =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdmin);

            // The token is read at call time; a service exception propagates out.
            agencyAdmin.removeGlobalGroup(myGroupId,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
