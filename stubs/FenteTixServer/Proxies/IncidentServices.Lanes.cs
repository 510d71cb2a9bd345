// Part of the stand-in for the FenteTix server: the lane closure calls of the IncidentWebServiceAPI
// web service (the XML a lane editor saved for an incident), run in-process on the store.
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.IncidentWebServiceAPI
{
    public partial class IncidentServices : SoapHttpClientProtocol
    {
        /// <summary>The lane closure XML saved for the incident; "" when it has none.</summary>
        public string getIncidentLaneClosure(string incidentId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                string xml;
                return ServerStore.LaneClosures.TryGetValue(incidentId ?? "", out xml) ? xml : "";
            }
        }

        /// <summary>Saves the incident's lane closure XML in place of the one it had.</summary>
        public void setIncidentLaneClosure(string incidentId, string xml, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                ServerStore.LaneClosures[incidentId] = xml;
        }
    }
}
