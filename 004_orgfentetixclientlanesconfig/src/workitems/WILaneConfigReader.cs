/*
 * Fetches the lane-closure data for one incident from the incident web service as a network work
 * item, with priority, retry count and retry interval handed to the base class.
 * ExecNetworkWorkItem creates a new service client, applies Util.FixUpWebSvc to it, requests the
 * data by incident ID and current security token, and disposes the client.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.lanesconfig.workitems
{
    public class WILaneConfigReader : NetworkWorkItem 
    {
        private string myIncidentID = "";

        public WILaneConfigReader(string sIncidentID, 
            uint priority, uint maxRetries,
            uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myIncidentID = sIncidentID;
        }

        /// <summary>
        /// Returns the service's string as is; if a call throws, the exception propagates after the
        /// finally block disposes the client.
        /// </summary>
        protected override object ExecNetworkWorkItem()
        {
            ws.IncidentWebServiceAPI.IncidentServices IncidentWSHandler = null;
            string sRetValue = "";
            try
            {
                IncidentWSHandler = new org.fentetix.client.ws.IncidentWebServiceAPI.IncidentServices();
                Util.FixUpWebSvc((System.Web.Services.Protocols.SoapHttpClientProtocol)IncidentWSHandler);

                sRetValue = IncidentWSHandler.getIncidentLaneClosure(myIncidentID, CMCFManager.GetInstance().CMM.SecurityToken);

            }
            finally
            {
                // The null check covers a failed client constructor, where there is nothing to
                // dispose.
                if (null != IncidentWSHandler)
                {
                    IncidentWSHandler.Dispose();
                    IncidentWSHandler = null;
                }
            }
            return sRetValue;
        }
    }
}
