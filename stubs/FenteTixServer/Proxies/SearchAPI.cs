// Part of the stand-in for the FenteTix server: the SearchAPI web service, run in-process against the store.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Jabber;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.SearchAPI
{
    /// <summary>Reference lists and user profiles. Url is ignored.</summary>
    [WebServiceBinding(Name = "SearchAPIServiceSoapBinding")]
    public class SearchAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public SearchAPIService()
        {
        }

        /// <summary>The active agencies.</summary>
        public Agency[] getAllAgencies(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Agencies, a => a.Status == "active", ToAgency);
        }

        /// <summary>The active disciplines.</summary>
        public Discipline[] getAllDisciplines(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Disciplines, c => c.Status == "active",
                c => new Discipline { disciplineId = c.Id, disciplineName = c.Name });
        }

        /// <summary>The active roles.</summary>
        public Role[] getAllRoles(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Roles, c => c.Status == "active",
                c => new Role { roleId = c.Id, roleName = c.Name });
        }

        /// <summary>Every location of every state.</summary>
        public Location[] getAllLocations(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return FindLocations(null);
        }

        /// <summary>The locations of one state; fault "InvalidStateException" for an unknown state.</summary>
        public Location[] getLocationsByState(string stateId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                if (ServerStore.States.Find(s => s.Id == stateId) == null)
                    throw Faults.Fault("InvalidStateException", "Unknown state '" + stateId + "'.");
            }
            return FindLocations(stateId);
        }

        /// <summary>A user's profile: the user, the current and default agency, location and unit; fault "InvalidUserException" for an unknown user.</summary>
        public UserProfile2 getUserProfile2(string userId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord user = ServerStore.KnownUser(userId);
                AssociationRecord home = user.HomeAssociation;
                AgencyRecord current = ServerStore.FindAgency(user.CurrentAgencyId ?? (home != null ? home.AgencyId : null));
                UnitRecord unit = home == null ? null : ServerStore.FindAgency(home.AgencyId)?.Units.Find(u => u.UnitId == home.UnitId);
                PhoneRecord work = user.Phones.Find(p => p.Kind == "work");
                return new UserProfile2
                {
                    user = new User
                    {
                        userId = user.UserId, firstName = user.FirstName, middleName = user.MiddleName,
                        lastName = user.LastName, status = user.Status, phoneNumber = work != null ? work.Number : null
                    },
                    currentAgency = current != null ? ToAgency(current) : null,
                    currentLocation = ToLocation(user.CurrentLocationId ?? user.DefaultLocationId),
                    defaultLocation = ToLocation(user.DefaultLocationId),
                    defaultUnit = unit != null ? new SearchUnit { unitId = unit.UnitId, unitName = unit.UnitName } : null
                };
            }
        }

        /// <summary>The active skills.</summary>
        public Skill[] getAllSkills(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Skills, c => c.Status == "active",
                c => new Skill { skillId = c.Id, skillName = c.Name });
        }

        /// <summary>The states that have locations.</summary>
        public State[] getAllStates(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.States, c => c.Status == "active", c => new State { stateId = c.Id });
        }

        /// <summary>
        /// The users matching every criterion that is set: name and user id patterns (case-insensitive
        /// prefixes, '*' matches any run of characters), agency, unit, role, state and location of where
        /// the user works now (else the default location), online only; disciplineIds: any of them
        /// (null or empty: no filter); skillIds: all of them (null or empty: no filter). Inactive users
        /// only if includeInactive. Sorted by last and first name, an exact user-id match first.
        /// </summary>
        public UserSearchProfile[] searchForUsers2(UserSearchCriteria criteria, string[] disciplineIds, string[] skillIds,
            bool includeInactive, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            if (criteria == null)
                criteria = new UserSearchCriteria();
            List<UserRecord> found = new List<UserRecord>();
            lock (ServerStore.SyncRoot)
            {
                foreach (UserRecord user in ServerStore.Users)
                {
                    if (Matches(user, criteria, disciplineIds, skillIds, includeInactive))
                        found.Add(user);
                }
                found.Sort((a, b) =>
                {
                    int exact = IsExactId(b, criteria).CompareTo(IsExactId(a, criteria));
                    if (exact != 0)
                        return exact;
                    int last = string.Compare(a.LastName, b.LastName, StringComparison.OrdinalIgnoreCase);
                    return last != 0 ? last : string.Compare(a.FirstName, b.FirstName, StringComparison.OrdinalIgnoreCase);
                });
                return found.ConvertAll(ToSearchProfile).ToArray();
            }
        }

        /// <summary>The help-desk staff (role "5" in an agency) who are online now.</summary>
        public UserSearchProfile[] getOnlineHelp(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Users,
                u => u.Status == "active" && JabberRouter.IsAvailable(u) && u.Associations.Exists(a => a.RoleIds.Contains(HelpDeskRoleId)),
                ToSearchProfile);
        }

        private const string HelpDeskRoleId = "5";

        /// <summary>Whether the user passes every criterion that is set. Call inside the lock.</summary>
        private static bool Matches(UserRecord user, UserSearchCriteria c, string[] disciplineIds, string[] skillIds, bool includeInactive)
        {
            if (!includeInactive && user.Status != "active")
                return false;
            if (!Like(user.LastName, c.lastNamePattern) || !Like(user.FirstName, c.firstNamePattern) || !Like(user.UserId, c.userIdPattern))
                return false;
            if (!string.IsNullOrEmpty(c.agencyId) || !string.IsNullOrEmpty(c.unitId) || !string.IsNullOrEmpty(c.roleId))
            {
                if (!user.Associations.Exists(a => (string.IsNullOrEmpty(c.agencyId) || a.AgencyId == c.agencyId)
                        && (string.IsNullOrEmpty(c.unitId) || a.UnitId == c.unitId)
                        && (string.IsNullOrEmpty(c.roleId) || a.RoleIds.Contains(c.roleId))))
                    return false;
            }
            LocationRecord where = ServerStore.Locations.Find(l => l.LocationId == (user.CurrentLocationId ?? user.DefaultLocationId));
            if (!string.IsNullOrEmpty(c.stateId) && (where == null || where.StateId != c.stateId))
                return false;
            if (!string.IsNullOrEmpty(c.locationId) && (where == null || where.LocationId != c.locationId))
                return false;
            if (c.online && !JabberRouter.IsAvailable(user))
                return false;
            if (disciplineIds != null && disciplineIds.Length > 0 && !user.DisciplineIds.Exists(d => Array.IndexOf(disciplineIds, d) >= 0))
                return false;
            if (skillIds != null && !Array.TrueForAll(skillIds, s => user.SkillIds.Contains(s)))
                return false;
            return true;
        }

        /// <summary>Case-insensitive match of a prefix pattern in which '*' stands for any run of characters; empty matches all.</summary>
        private static bool Like(string value, string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
                return true;
            string regex = "^" + Regex.Escape(pattern).Replace("\\*", ".*");
            return value != null && Regex.IsMatch(value, regex, RegexOptions.IgnoreCase);
        }

        private static bool IsExactId(UserRecord user, UserSearchCriteria c)
        {
            return !string.IsNullOrEmpty(c.userIdPattern) && string.Equals(user.UserId, c.userIdPattern, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The user as a search finds it: agencies, current agency's index, where the user works if online. Call inside the lock.</summary>
        private static UserSearchProfile ToSearchProfile(UserRecord user)
        {
            List<string> agencyIds = user.Associations.ConvertAll(a => a.AgencyId);
            bool online = JabberRouter.IsAvailable(user);
            return new UserSearchProfile
            {
                userId = user.UserId, firstName = user.FirstName, lastName = user.LastName, status = user.Status,
                online = online, jid = JabberRouter.BareJid(user),
                associationIds = agencyIds.ToArray(),
                agencyIdLocation = Math.Max(0, agencyIds.IndexOf(user.CurrentAgencyId)),
                currentLocation = online ? ToLocation(user.CurrentLocationId ?? user.DefaultLocationId) : null
            };
        }

        private static Location[] FindLocations(string stateId)
        {
            return ServerStore.Select(ServerStore.Locations, l => stateId == null || l.StateId == stateId,
                l => ToLocation(l.LocationId));
        }

        /// <summary>The location of this id, or null. Call inside the lock.</summary>
        private static Location ToLocation(string locationId)
        {
            LocationRecord location = ServerStore.Locations.Find(l => l.LocationId == locationId);
            if (location == null)
                return null;
            CodeRecord state = ServerStore.States.Find(s => s.Id == location.StateId);
            return new Location
            {
                locationId = location.LocationId, locationName = location.LocationName, stateId = location.StateId,
                stateName = state != null ? state.Name : null, fipsCode = location.FipsCode
            };
        }

        private static Agency ToAgency(AgencyRecord agency)
        {
            return new Agency
            {
                agencyId = agency.AgencyId, agencyName = agency.AgencyName,
                agencyShortName = agency.ShortName, disciplineId = agency.DisciplineId
            };
        }
    }

    /// <summary>An agency.</summary>
    public class Agency
    {
        public string agencyId;
        public string agencyName;
        public string agencyShortName;
        public string disciplineId;
    }

    /// <summary>A county or city of a state.</summary>
    public class Location
    {
        public string locationId;
        public string locationName;
        public string stateId;
        public string stateName;
        /// <summary>Five-digit FIPS county code.</summary>
        public string fipsCode;
    }

    /// <summary>A discipline (police, fire, …).</summary>
    public class Discipline
    {
        public string disciplineId;
        public string disciplineName;
    }

    /// <summary>A role a user can hold.</summary>
    public class Role
    {
        public string roleId;
        public string roleName;
    }

    /// <summary>A user as the search sees it.</summary>
    public class User
    {
        public string userId;
        public string firstName;
        public string middleName;
        public string lastName;
        public string suffixName;
        public DateTime? dateOfBirth;
        /// <summary>"active" or "inactive".</summary>
        public string status;
        /// <summary>The work phone number.</summary>
        public string phoneNumber;
    }

    /// <summary>The unit of a user's profile.</summary>
    public class SearchUnit
    {
        public string unitId;
        public string unitName;
    }

    /// <summary>A user with the agency and location they work in now and their defaults.</summary>
    public class UserProfile2
    {
        public User user;
        public Agency currentAgency;
        /// <summary>The location the user's client last reported, else the default location.</summary>
        public Location currentLocation;
        public Location defaultLocation;
        public SearchUnit defaultUnit;
    }

    /// <summary>A skill a user can have.</summary>
    public class Skill
    {
        public string skillId;
        public string skillName;
    }

    /// <summary>A state.</summary>
    public class State
    {
        /// <summary>Two-letter code, e.g. "VA".</summary>
        public string stateId;
    }

    /// <summary>What a user search looks for; a null or empty pattern or id is no filter.</summary>
    public class UserSearchCriteria
    {
        public string lastNamePattern;
        public string firstNamePattern;
        public string userIdPattern;
        public string agencyId;
        public string unitId;
        public string stateId;
        public string locationId;
        public string roleId;
        /// <summary>Online users only.</summary>
        public bool online;
    }

    /// <summary>A user as a search finds it.</summary>
    public class UserSearchProfile
    {
        public string userId;
        public string firstName;
        public string lastName;
        /// <summary>"active" or "inactive".</summary>
        public string status;
        /// <summary>Signed in to the Jabber service and available.</summary>
        public bool online;
        /// <summary>Bare Jabber id, user@server.</summary>
        public string jid;
        /// <summary>Ids of the user's agencies.</summary>
        public string[] associationIds;
        /// <summary>Index in associationIds of the agency the user works in now.</summary>
        public int agencyIdLocation;
        /// <summary>Where the user works now; null when offline.</summary>
        public Location currentLocation;
    }

    /// <summary>A user's profile with the skills.</summary>
    public class UserProfile
    {
        public Skill[] skills;
    }
}
