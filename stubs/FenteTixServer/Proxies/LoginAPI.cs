// Part of the stand-in for the FenteTix server: the LoginAPI web service, run in-process against the store.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.LoginAPI
{
    /// <summary>Sign-in, sign-out, the signed-in user's login profile, server time and the units of an agency. Url is ignored.</summary>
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

        /// <summary>The signed-in user's login profile: the unique id and the roles held in the current agency.</summary>
        public LoginProfile getLoginProfile(string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            Role[] roles;
            lock (ServerStore.SyncRoot)
            {
                roles = ServerStore.CodesOf(ServerStore.Roles, user.CurrentRoleIds, c => new Role { roleId = c.Id, roleName = c.Name });
            }
            return new LoginProfile { userId = user.UserId, uniqueId = user.UniqueId, roles = roles };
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
            AgencyRecord agency;
            lock (ServerStore.SyncRoot)
                agency = ServerStore.FindAgency(agencyId);
            return ServerStore.Select(agency != null ? agency.Units : new List<UnitRecord>(), u => u.Status == "active",
                u => new Unit { unitId = u.UnitId, unitName = u.UnitName });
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

    /// <summary>What the server tells the client about the signed-in user.</summary>
    public class LoginProfile
    {
        /// <summary>Id of the user.</summary>
        public string userId;
        /// <summary>The user's unique id (the id the state query systems know the user by).</summary>
        public string uniqueId;
        /// <summary>The roles the user holds in the current agency.</summary>
        public Role[] roles;
    }

    /// <summary>A role a user holds; role "9" may create private rooms.</summary>
    public class Role
    {
        /// <summary>Id of the role.</summary>
        public string roleId;
        /// <summary>Display name of the role, e.g. "System Administrator".</summary>
        public string roleName;
    }
}
