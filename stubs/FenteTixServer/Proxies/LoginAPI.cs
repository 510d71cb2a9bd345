// Part of the stand-in for the FenteTix server: the LoginAPI web service, run in-process against the store.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.LoginAPI
{
    /// <summary>Sign-in, sign-out, server time and the units of an agency. Url is ignored.</summary>
    [WebServiceBinding(Name = "LoginAPIServiceSoapBinding")]
    public class LoginAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public LoginAPIService()
        {
        }

        /// <summary>Signs the user in and returns a security token; fault "AuthenticationException" when refused.</summary>
        public string login(string userId, string password)
        {
            string token = ServerStore.SignIn(userId, password);
            if (token == null)
                throw Faults.Fault("AuthenticationException", "Unknown user or wrong password.");
            return token;
        }

        /// <summary>Ends the session of the token.</summary>
        public void logout(string securityToken)
        {
            ServerStore.SignOut(securityToken);
        }

        /// <summary>The server's current local time; needs no token.</summary>
        public DateTime getServerTime()
        {
            return DateTime.Now;
        }

        /// <summary>The active units of the agency; empty for an unknown agency.</summary>
        public Unit[] getUnits(string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            List<Unit> result = new List<Unit>();
            lock (ServerStore.SyncRoot)
            {
                AgencyRecord agency = ServerStore.FindAgency(agencyId);
                if (agency != null)
                {
                    foreach (UnitRecord unit in agency.Units)
                    {
                        if (unit.Status == "active")
                            result.Add(new Unit { unitId = unit.UnitId, unitName = unit.UnitName });
                    }
                }
            }
            return result.ToArray();
        }
    }

    /// <summary>A unit of an agency.</summary>
    public class Unit
    {
        /// <summary>Id of the unit.</summary>
        public string unitId;
        /// <summary>Display name of the unit.</summary>
        public string unitName;
    }
}
