/*
 * Sends agency-level message text to the SystemMessageAPI setAgencyMessage operation for the
 * stored agency. The security token is captured in the constructor, as in the other message work
 * items. The work item always returns null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WISetMessages : NetworkWorkItem
    {
        private int myid;
        private string mymessagetext;
        private string mysecurityToken;
        private string myagencyId;

        public WISetMessages
        (
            string agencyId,
            int id,
            string messagetext,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {

            // The token is fixed when the item is built, so a delayed run still uses the session
            // token from that moment.
            mysecurityToken = CMCFManager.GetInstance().CMM.SecurityToken;
            myagencyId = agencyId;
	    myid = id;
            mymessagetext = messagetext;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return AddMessage();
        }


        private object
        AddMessage
        (
        )
        {
            ws.SystemMessageAPI.SystemMessageAPIService wsService =
                new ws.SystemMessageAPI.SystemMessageAPIService();

            Util.FixUpWebSvc(wsService);

           // The agency id, message text and captured token are sent; the service's response is
           // not used, and exceptions propagate.
           wsService.setAgencyMessage(10,myagencyId,mymessagetext,mysecurityToken);
                      
            return null;
        }
    }
}
