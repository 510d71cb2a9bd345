/*
 * Sends an incident's lane-closure XML to the incident web service as a network work item, with
 * priority, retry count and retry interval handed to the base class. ExecNetworkWorkItem creates a
 * new service client, applies Util.FixUpWebSvc, calls setIncidentLaneClosure with the stored
 * incident ID, the XML and the current security token, and disposes the client in a finally block.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.lanesconfig.workitems
{
    public class WILaneConfigSaver : NetworkWorkItem 
    {
        private string myIncidentID = "";
        /// <summary>
        /// The XML is passed to the service exactly as given to the constructor; nothing here
        /// checks it.
        /// </summary>
        private string myXmlToSave = "";
        private static readonly log4net.ILog myLog =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public WILaneConfigSaver(string sIncidentID,
            string sXmlToSave,  uint priority, uint maxRetries,
            uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myIncidentID = sIncidentID;
            myXmlToSave = sXmlToSave;
        }

        protected override object ExecNetworkWorkItem()
        {
            ws.IncidentWebServiceAPI.IncidentServices IncidentWSHandler = null;
            
            // Never set to false, so true only means the call returned; a failure reaches the
            // caller as an exception.
            bool bRetValue = true;
            try
            {
                IncidentWSHandler = new org.fentetix.client.ws.IncidentWebServiceAPI.IncidentServices();
                Util.FixUpWebSvc((System.Web.Services.Protocols.SoapHttpClientProtocol)IncidentWSHandler);
                // The security token is read from CMCFManager when the item runs, not when it is
                // built.
                IncidentWSHandler.setIncidentLaneClosure(myIncidentID, myXmlToSave,
                    CMCFManager.GetInstance().CMM.SecurityToken);
            }
            finally
            {
                if (null != IncidentWSHandler)
                {
                    IncidentWSHandler.Dispose();
                    IncidentWSHandler = null;
                }
            }

            return bRetValue;
        }
    }
}
