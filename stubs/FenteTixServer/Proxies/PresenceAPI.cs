// Part of the stand-in for the FenteTix server: the PresenceAPI web service, run in-process against the store.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.PresenceAPI
{
    /// <summary>Records where a signed-in user currently works. Url is ignored.</summary>
    [WebServiceBinding(Name = "PresenceAPIServiceSoapBinding")]
    public class PresenceAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public PresenceAPIService()
        {
        }

        /// <summary>Records the user's current agency, unit, location, position and client; false for an unknown agency.</summary>
        public bool updatePresence(string affiliationAgencyId, string unitId, string locationId, string clientIp,
            double latitude, double longitude, string clientName, string clientVersion, string clientInfo, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                if (ServerStore.FindAgency(affiliationAgencyId) == null)
                    return false;
                user.CurrentAgencyId = affiliationAgencyId;
                user.CurrentUnitId = unitId;
                user.CurrentLocationId = locationId;
                user.ClientIp = clientIp;
                user.Latitude = latitude;
                user.Longitude = longitude;
                user.ClientName = clientName;
                user.ClientVersion = clientVersion;
                user.ClientInfo = clientInfo;
                user.PresenceTime = DateTime.Now;
                return true;
            }
        }
    }
}
