/*
 * Work item that deactivates a user account, identified by username, through the user admin
 * service. It returns null on completion.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIDeactivateAccount : NetworkWorkItem
    {
        private string myUsername;

        public WIDeactivateAccount(string username,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myUsername = username;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.DeactivateUser();
        }

        private object DeactivateUser()
        {
            // New proxy each run, passed through Util.FixUpWebSvc before the call.
            org.fentetix.client.ws.UserAdminAPI.UserAdminAPIService userAdmin =
                new org.fentetix.client.ws.UserAdminAPI.UserAdminAPIService();

            Util.FixUpWebSvc(userAdmin);

            // The token is read at execution time; any service exception propagates out of
            // ExecNetworkWorkItem.
            userAdmin.deactivateUser(myUsername,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
