/*
 * Loads the agency-level messages for one agency from the SystemMessageAPI service. The security
 * token is taken in the constructor rather than at execution. The call therefore uses the token
 * that was current when the item was created, however much later it runs.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetMessageEditor : NetworkWorkItem
    {
        private string mysecurityToken;
        private string myagencyId;

        public WIGetMessageEditor
         (
            string agencyId,
            uint priority,
            uint maxRetries,
            uint retryInterval
         )
            :
            base(priority, maxRetries, retryInterval)
        {
            // Capturing the token here ties the request to the session active at construction
            // time.
            mysecurityToken = CMCFManager.GetInstance().CMM.SecurityToken;
            myagencyId = agencyId;

        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return MessageEditor();
        }


        private object
        MessageEditor
        (
        )
        {
            ws.SystemMessageAPI.SystemMessageAPIService wsService =
                new ws.SystemMessageAPI.SystemMessageAPIService();

            Util.FixUpWebSvc(wsService);

            // The Message array from the service is returned unchanged.
            ws.SystemMessageAPI.Message[] result = wsService.getAgencyLevelMessages(myagencyId,mysecurityToken);
            
            return result;  
        }
    }
}
