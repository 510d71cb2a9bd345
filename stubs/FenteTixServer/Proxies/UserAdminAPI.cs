// Part of the stand-in for the FenteTix server: the UserAdminAPI web service, run in-process against the store.
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.UserAdminAPI
{
    /// <summary>A user's agencies and skills as administration sees them. Url is ignored.</summary>
    [WebServiceBinding(Name = "UserAdminAPIServiceSoapBinding")]
    public partial class UserAdminAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public UserAdminAPIService()
        {
        }

        /// <summary>The agencies the user is a member of, the default one first; fault "InvalidUserException" for an unknown user.</summary>
        public Agency[] getUserAffiliations(string userId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord user = ServerStore.KnownUser(userId);
                List<Agency> result = new List<Agency>();
                foreach (AssociationRecord membership in user.Associations)
                {
                    AgencyRecord agency = ServerStore.FindAgency(membership.AgencyId);
                    if (agency != null)
                        result.Add(new Agency { agencyId = agency.AgencyId, agencyName = agency.AgencyName, agencyShortName = agency.ShortName });
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// The user's skills that the agency offers; fault "InvalidUserException" for an unknown user,
        /// "InvalidAgencyException" for an agency the user is no member of.
        /// </summary>
        public Skill[] getUserSkills(string userId, string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord user = ServerStore.KnownUser(userId);
                AgencyRecord agency = ServerStore.FindAgency(agencyId);
                if (agency == null || !user.Associations.Exists(a => a.AgencyId == agencyId))
                    throw Faults.Fault("InvalidAgencyException", "'" + user.UserId + "' is no member of agency '" + agencyId + "'.");
                return ServerStore.Select(ServerStore.Skills, s => user.SkillIds.Contains(s.Id) && agency.SkillIds.Contains(s.Id),
                    s => new Skill { skillId = s.Id, skillName = s.Name });
            }
        }
    }

    /// <summary>An agency a user is a member of.</summary>
    public class Agency
    {
        public string agencyId;
        public string agencyName;
        public string agencyShortName;
    }

    /// <summary>A skill of a user.</summary>
    public class Skill
    {
        public string skillId;
        public string skillName;
    }

    /// <summary>A user's record as administration sees it.</summary>
    public partial class UserAdminProfile
    {
    }
}
