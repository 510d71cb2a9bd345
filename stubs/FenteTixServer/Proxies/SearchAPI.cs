// Part of the stand-in for the FenteTix server: the SearchAPI web service, run in-process against the store.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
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
                UserRecord user = ServerStore.FindUser(userId);
                if (user == null)
                    throw Faults.Fault("InvalidUserException", "Unknown user '" + userId + "'.");
                AssociationRecord home = user.Associations.Count > 0 ? user.Associations[0] : null;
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
}
