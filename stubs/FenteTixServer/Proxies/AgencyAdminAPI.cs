// Part of the stand-in for the FenteTix server: the AgencyAdminAPI web service, run in-process against the store.
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.AgencyAdminAPI
{
    /// <summary>An agency's profile and units. Url is ignored.</summary>
    [WebServiceBinding(Name = "AgencyAdminAPIServiceSoapBinding")]
    public partial class AgencyAdminAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public AgencyAdminAPIService()
        {
        }

        /// <summary>The agency with the roles and skills it offers and its ORIs; fault "InvalidAgencyException" for an unknown agency.</summary>
        public AgencyProfile getAgencyProfile(string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                AgencyRecord agency = ServerStore.FindAgency(agencyId);
                if (agency == null)
                    throw Faults.Fault("InvalidAgencyException", "Unknown agency '" + agencyId + "'.");
                List<ORI> oris = new List<ORI>();
                foreach (OriRecord ori in agency.Oris)
                {
                    oris.Add(new ORI
                    {
                        oriId = ori.OriId, oriValue = ori.OriValue,
                        oriDescription = ori.OriDescription, oriType = ori.OriType
                    });
                }
                return new AgencyProfile
                {
                    agency = new Agency
                    {
                        agencyId = agency.AgencyId, agencyName = agency.AgencyName, agencyShortName = agency.ShortName,
                        agencyPhone = agency.Phone, addressStreet = agency.Street, addressCity = agency.City,
                        addressZip = agency.Zip, jurisdictionState = agency.JurisdictionState,
                        jurisdiction = agency.Jurisdiction, disciplineId = agency.DisciplineId,
                        status = agency.Status, domainName = agency.DomainName
                    },
                    roles = ServerStore.CodesOf(ServerStore.Roles, agency.RoleIds, c => new Role { roleId = c.Id, roleName = c.Name }),
                    skills = ServerStore.CodesOf(ServerStore.Skills, agency.SkillIds, c => new Skill { skillId = c.Id, skillName = c.Name }),
                    ORI = oris.ToArray()
                };
            }
        }

        /// <summary>The agency's active units, and the inactive ones too if includeInactive; empty for an unknown agency.</summary>
        public Unit[] getAgencyUnits2(string agencyId, bool includeInactive, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            AgencyRecord agency;
            lock (ServerStore.SyncRoot)
                agency = ServerStore.FindAgency(agencyId);
            return ServerStore.Select(agency != null ? agency.Units : new List<UnitRecord>(),
                u => includeInactive || u.Status == "active",
                u => new Unit { unitId = u.UnitId, unitName = u.UnitName, status = u.Status });
        }
    }

    /// <summary>An agency's record.</summary>
    public class Agency
    {
        public string agencyId;
        public string agencyName;
        public string agencyShortName;
        public string agencyPhone;
        public string addressStreet;
        public string addressCity;
        public string addressZip;
        public string jurisdictionState;
        public string jurisdiction;
        public string disciplineId;
        /// <summary>"active" or "inactive".</summary>
        public string status;
        public string domainName;
    }

    /// <summary>An agency with the roles and skills it offers and its ORIs.</summary>
    public class AgencyProfile
    {
        public Agency agency;
        public Role[] roles;
        public Skill[] skills;
        public ORI[] ORI;
    }

    /// <summary>A role an agency offers.</summary>
    public class Role
    {
        public string roleId;
        public string roleName;
    }

    /// <summary>A skill an agency offers.</summary>
    public class Skill
    {
        public string skillId;
        public string skillName;
    }

    /// <summary>An originating agency identifier.</summary>
    public class ORI
    {
        public string oriId;
        public string oriValue;
        public string oriDescription;
        public string oriType;
    }

    /// <summary>A unit of an agency.</summary>
    public class Unit
    {
        public string unitId;
        public string unitName;
        /// <summary>"active" or "inactive".</summary>
        public string status;
    }
}
