/*
 * Work item that creates a user account by sending a user object to the UserAdminServices proxy, a
 * separate class from UserAdminAPIService. It returns the user object the service sends back.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.UserAdminServices;

namespace org.fentetix.client.admin.workItems
{
    public class WICreateAccount : NetworkWorkItem
    {
        /// <summary>
        /// Held by reference, so edits made to the object before execution are what gets sent.
        /// </summary>
        private user myNewUser;

        public WICreateAccount(user newUser,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myNewUser = newUser;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.CreateUser();
        }

        private object CreateUser()
        {
            org.fentetix.client.ws.UserAdminServices.UserAdminServices userAdmin =
                    new org.fentetix.client.ws.UserAdminServices.UserAdminServices();

            Util.FixUpWebSvc(userAdmin);

            // The user returned by the service is the result, not myNewUser. Any values the
            // service fills in therefore appear only in the returned object.
            user newUser = userAdmin.createUser(myNewUser,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return newUser;
        }
    }
}
