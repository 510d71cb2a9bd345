using org.fentetix.cmcf;
using org.fentetix.client.ws.UserServices;

namespace org.fentetix.client.directory.workItems
{
    public class WIUpdateUserContactInformation : NetworkWorkItem
    {
        private userContactInformation myUserContactInformation = null;
        private string mySecurityToken;

        public WIUpdateUserContactInformation(userContactInformation userContactInformation, string sSecurityToken,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {            
            myUserContactInformation = userContactInformation;
            mySecurityToken = sSecurityToken;
        }

        protected override object ExecNetworkWorkItem()
        {
            return UpdateProfile();
        }
        
        /// <summary>
        /// Submits the Parameters passed to let the server verify their values
        /// and update the User's Contact Information
        /// </summary>
        private bool UpdateProfile()
        {

            UserServices userServ = new UserServices();
            org.fentetix.cmcf.Util.FixUpWebSvc(userServ);

            userServ.updateUserContactInformation(myUserContactInformation,mySecurityToken);
            //this webservice does not have a return type.
                        
            return true;
            
        }
    }
}
