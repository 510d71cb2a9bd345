/*
 * Loads the system-level messages from the SystemMessageAPI service. The only state is a security
 * token captured when the item is constructed, and it is used for the call when
 * ExecNetworkWorkItem runs. The Message array from the service is the result.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetSystemEditor : NetworkWorkItem
    {

        private string mysecurityToken;
        public WIGetSystemEditor
            (
            uint priority,
            uint maxRetries,
            uint retryInterval
            )
            :
            base(priority, maxRetries, retryInterval)
        {

            // Taken at construction, so execution uses this token even if the session's token has
            // changed since.
            mysecurityToken = CMCFManager.GetInstance().CMM.SecurityToken;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return SystemMessageEditor();
        }


        private object
        SystemMessageEditor
        (
        )
        {
            ws.SystemMessageAPI.SystemMessageAPIService wsService =
                new ws.SystemMessageAPI.SystemMessageAPIService();

            Util.FixUpWebSvc(wsService);

            ws.SystemMessageAPI.Message[] result  = wsService.getSystemLevelMessages(mysecurityToken);
           
            return result;
        }
    }
}
