// Part of the stand-in for the FenteTix server: the LEQueryAPI web service's late hits that
// administration searches, run in-process against the store's query records.
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.LEQueryAPI
{
    /// <summary>Late hits. Url is ignored.</summary>
    [WebServiceBinding(Name = "LEQueryAPIServiceSoapBinding")]
    public class LEQueryAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public LEQueryAPIService()
        {
        }

        /// <summary>
        /// The query records with a field holding the search text (case-insensitive; every record for an empty
        /// one); the store keeps no times, so every record lies in the window. Fault "InvalidTimeException" for
        /// a negative window.
        /// </summary>
        public QueryReturnProfile[] getLateHit(string search, int hours, int minutes, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            if (hours < 0 || minutes < 0)
                throw Faults.Fault("InvalidTimeException", "The time window can't be negative.");
            string text = (search ?? "").ToLowerInvariant();
            return ServerStore.Select(ServerStore.QueryRecords,
                r => text == "" || new List<string>(r.Fields.Values).Exists(v => v.ToLowerInvariant().Contains(text)),
                r => new QueryReturnProfile { kind = r.Kind, fields = string.Join("; ", new List<string>(r.Fields.Values)) });
        }
    }

    /// <summary>A record a query returned.</summary>
    public class QueryReturnProfile
    {
        /// <summary>"person", "vehicle", "article", "gun" or "boat".</summary>
        public string kind;
        public string fields;
    }
}
