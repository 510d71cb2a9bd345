// Part of the stand-in for the FenteTix server: the LEQueryAPI web service (log-off from a query
// system and the late-hit search), run in-process.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.LEQueryAPI
{
    /// <summary>Ends query-system sign-ins and finds late hits. Url is ignored.</summary>
    [WebServiceBinding(Name = "LEQueryAPIServiceSoapBinding")]
    public class LEQueryAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public LEQueryAPIService()
        {
        }

        /// <summary>Ends the user's sign-in; false when it is not an active sign-in of the user.</summary>
        public bool queryLogOff(string queryLoginId, string securityToken)
        {
            return ServerStore.QueryLogOff(ServerStore.CheckToken(securityToken), queryLoginId);
        }

        /// <summary>The hits sent to the user in the last hours and minutes whose text holds the search text.</summary>
        public QueryReturnProfile[] getLateHit(string search, int hours, int minutes, string securityToken)
        {
            return ServerStore.LateHits(ServerStore.CheckToken(securityToken), search, hours, minutes)
                .ConvertAll(h => new QueryReturnProfile { queryKey = h.QueryKey, source = h.Source, responseText = h.Text, returnTime = h.Time }).ToArray();
        }
    }

    public class QueryReturnProfile
    {
        public string queryKey, source, responseText;
        public DateTime returnTime;
    }
}
