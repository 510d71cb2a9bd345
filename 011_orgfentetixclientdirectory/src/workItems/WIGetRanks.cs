/*
 * Work item that fetches the rank list from the user services endpoint and returns it as an
 * object.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.UserServices;


namespace org.fentetix.client.directory.workItems
{
    public class WIGetRanks : NetworkWorkItem
    {
        
        private string mySecurityToken;

        public WIGetRanks(string sSecurityToken, uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            mySecurityToken = sSecurityToken;
        }
        

        protected override object ExecNetworkWorkItem()
        {
            return GetAgencyRanks();
        }

        private object GetAgencyRanks()
        {
            UserServices userServ = new UserServices();
            org.fentetix.cmcf.Util.FixUpWebSvc(userServ);

            // The token is taken from the CMM held by the CMCFManager singleton at the moment the
            // item runs.
            rank[] ranklist = userServ.getRanks(CMCFManager.GetInstance().CMM.SecurityToken);
            
            return ranklist;
            
        }
        
    }
}
