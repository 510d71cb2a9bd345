/*
 * Work item that looks up one user's admin profile through the user admin web service. It hands
 * back the UserAdminProfile it receives as its result. Any exception from the call leaves
 * ExecNetworkWorkItem uncaught.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.UserAdminAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIGetAdminProfile : NetworkWorkItem
    {
        /// <summary>
        /// User ID fixed at construction and sent unchanged on every execution.
        /// </summary>
        private string myUserID;

        public WIGetAdminProfile(string userID,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myUserID = userID;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetAdminProfile();
        }

        /// <summary>
        /// Builds a new proxy on each run, so no proxy state carries between executions. The
        /// security token is read when the call runs, not when the item is created.
        /// </summary>
        private object GetAdminProfile()
        {
            org.fentetix.client.ws.UserAdminAPI.UserAdminAPIService userAdmin =
                new org.fentetix.client.ws.UserAdminAPI.UserAdminAPIService();

            Util.FixUpWebSvc(userAdmin);

            UserAdminProfile adminProfile = userAdmin.getUserAdminProfile(myUserID, CMCFManager.GetInstance().CMM.SecurityToken);
            return adminProfile;
        }
    }
}
