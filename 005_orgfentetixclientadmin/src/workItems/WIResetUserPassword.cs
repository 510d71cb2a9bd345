/*
 * Asks the UserAdminAPI service to reset the password of the named user, using the security token
 * current at execution time. The string the service returns is handed back unchanged as the
 * result, with no checking in this class.
 */
using org.fentetix.cmcf;


namespace org.fentetix.client.admin.workItems
{
    public class WIResetUserPassword : NetworkWorkItem
    {
        private string myUsername;

        public WIResetUserPassword
        (
            string username,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myUsername = username;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return ResetPassword();
        }


        private object
        ResetPassword
        (
        )
        {
            ws.UserAdminAPI.UserAdminAPIService wsService =
                new ws.UserAdminAPI.UserAdminAPIService();

            Util.FixUpWebSvc(wsService);

            // No null or empty check is made on the username before it is sent.
            string result = wsService.resetUserPassword(myUsername,
                                                        CMCFManager.GetInstance().CMM.SecurityToken);

            return result;
        }
    }
}
