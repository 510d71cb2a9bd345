// Part of the stand-in for the FenteTix server: the AgencyAdminAPI calls of administration (agencies,
// their roles, skills, ORIs and units, and the writes of groups), run in-process against the store.
using System;
using System.Collections.Generic;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.AgencyAdminAPI
{
    public partial class AgencyAdminAPIService
    {
        #region Agencies

        /// <summary>
        /// Active and inactive agencies whose name and short name start with the given ones (case-insensitive)
        /// and whose discipline, jurisdiction state and jurisdiction (location id or name) are the given ones;
        /// an empty filter is none.
        /// </summary>
        public Agency[] searchForAgency(string name, string shortName, string disciplineId, string stateId, string locationId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                LocationRecord location = string.IsNullOrEmpty(locationId) ? null : ServerStore.Locations.Find(l => l.LocationId == locationId);
                return ServerStore.Select(ServerStore.Agencies,
                    a => StartsWith(a.AgencyName, name) && StartsWith(a.ShortName, shortName)
                        && (string.IsNullOrEmpty(disciplineId) || a.DisciplineId == disciplineId)
                        && (string.IsNullOrEmpty(stateId) || a.JurisdictionState == stateId)
                        && (string.IsNullOrEmpty(locationId) || a.Jurisdiction == locationId || (location != null && a.Jurisdiction == location.LocationName)),
                    a => ToAgency(a));
            }
        }

        /// <summary>
        /// Creates an active agency with these roles and skills under the proposed id (a number is added when
        /// it is taken) and returns its id; faults "InvalidAgencyException" without a name or short name,
        /// "InvalidRoleException" / "InvalidSkillException" for an unknown role or skill.
        /// </summary>
        public string createAgency2(string name, string shortName, string description, string phone, string altPhone, string street,
            string city, string state, string zip, string jurisdictionState, string jurisdiction, string disciplineId, string newAgencyId,
            string fax, string[] roleIds, string[] skillIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(shortName))
                throw Faults.Fault("InvalidAgencyException", "An agency needs a name and a short name.");
            lock (ServerStore.SyncRoot)
            {
                ServerStore.CheckCodes(ServerStore.Roles, roleIds ?? new string[0], "InvalidRoleException");
                ServerStore.CheckCodes(ServerStore.Skills, skillIds ?? new string[0], "InvalidSkillException");
                string id = string.IsNullOrEmpty(newAgencyId) ? shortName : newAgencyId;
                string free = id;
                for (int i = 2; ServerStore.FindAgency(free) != null; i++)
                    free = id + i;
                AgencyRecord agency = new AgencyRecord
                {
                    AgencyId = free, Status = "active",
                    RoleIds = new List<string>(roleIds ?? new string[0]), SkillIds = new List<string>(skillIds ?? new string[0])
                };
                Update(agency, name, shortName, description, phone, altPhone, street, city, state, zip, jurisdictionState, jurisdiction, disciplineId, fax);
                ServerStore.Agencies.Add(agency);
                return free;
            }
        }

        /// <summary>Replaces the agency's record (its id stays); fault "InvalidAgencyException" for an unknown agency.</summary>
        public void updateAgency2(string agencyId, string name, string shortName, string description, string phone, string altPhone,
            string street, string city, string state, string zip, string jurisdictionState, string jurisdiction, string disciplineId,
            string newAgencyIdString, string fax, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                AgencyRecord agency = ServerStore.KnownAgency(agencyId);
                Update(agency, name, shortName, description, phone, altPhone, street, city, state, zip, jurisdictionState, jurisdiction, disciplineId, fax);
            }
        }

        /// <summary>Replaces the roles the agency offers; faults for an unknown agency or role.</summary>
        public void setAgencyRoles(string agencyId, string[] roleIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                AgencyRecord agency = ServerStore.KnownAgency(agencyId);
                ServerStore.CheckCodes(ServerStore.Roles, roleIds ?? new string[0], "InvalidRoleException");
                agency.RoleIds = new List<string>(roleIds ?? new string[0]);
            }
        }

        /// <summary>Replaces the skills the agency offers; faults for an unknown agency or skill.</summary>
        public void setAgencySkills(string agencyId, string[] skillIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                AgencyRecord agency = ServerStore.KnownAgency(agencyId);
                ServerStore.CheckCodes(ServerStore.Skills, skillIds ?? new string[0], "InvalidSkillException");
                agency.SkillIds = new List<string>(skillIds ?? new string[0]);
            }
        }

        #endregion

        #region ORIs

        /// <summary>Adds an ORI to the agency and returns it; faults for an unknown agency or an empty ORI.</summary>
        public ORI createORI(string agencyId, string ori, string descr, string oriType, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            if (string.IsNullOrEmpty(ori))
                throw Faults.Fault("InvalidORIException", "An ORI needs a value.");
            lock (ServerStore.SyncRoot)
            {
                AgencyRecord agency = ServerStore.KnownAgency(agencyId);
                List<string> ids = new List<string>();
                foreach (AgencyRecord a in ServerStore.Agencies)
                    a.Oris.ForEach(o => ids.Add(o.OriId));
                OriRecord record = new OriRecord { OriId = ServerStore.NextId(ids), OriValue = ori, OriDescription = descr, OriType = oriType };
                agency.Oris.Add(record);
                return ToOri(record);
            }
        }

        /// <summary>Changes an ORI of the agency and returns it; null when the agency has no ORI of that id.</summary>
        public ORI updateORI(string agencyId, string oriId, string ori, string descr, string oriType, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                OriRecord record = ServerStore.KnownAgency(agencyId).Oris.Find(o => o.OriId == oriId);
                if (record == null)
                    return null;
                record.OriValue = ori;
                record.OriDescription = descr;
                record.OriType = oriType;
                return ToOri(record);
            }
        }

        /// <summary>Deletes an ORI of the agency; fault "InvalidORIException" when it has none of that id.</summary>
        public void removeORI(string agencyId, string oriId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                if (ServerStore.KnownAgency(agencyId).Oris.RemoveAll(o => o.OriId == oriId) == 0)
                    throw Faults.Fault("InvalidORIException", "Agency '" + agencyId + "' has no ORI " + oriId + ".");
            }
        }

        #endregion

        #region Units

        /// <summary>The unit with its description; fault "InvalidUnitException" for an unknown unit.</summary>
        public Unit getUnit(string unitId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UnitRecord unit = KnownUnit(unitId);
                return new UnitProfile { unitId = unit.UnitId, unitName = unit.UnitName, status = unit.Status, description = unit.Description };
            }
        }

        /// <summary>Creates an active unit of the agency and returns its id; faults for an unknown agency or an empty name.</summary>
        public string createUnit(string name, string descr, string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            if (string.IsNullOrEmpty(name))
                throw Faults.Fault("InvalidUnitException", "A unit needs a name.");
            lock (ServerStore.SyncRoot)
            {
                AgencyRecord agency = ServerStore.KnownAgency(agencyId);
                string id = agencyId + "-" + ServerStore.NextId(agency.Units.ConvertAll(u => u.UnitId.Substring(u.UnitId.LastIndexOf('-') + 1)));
                agency.Units.Add(new UnitRecord { UnitId = id, UnitName = name, Description = descr, Status = "active" });
                return id;
            }
        }

        /// <summary>Renames and re-describes a unit of the agency; fault "InvalidUnitException" when the agency has no such unit.</summary>
        public void modifyAgencyUnit(string unitId, string agencyId, string name, string descr, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UnitRecord unit = ServerStore.KnownAgency(agencyId).Units.Find(u => u.UnitId == unitId);
                if (unit == null)
                    throw Faults.Fault("InvalidUnitException", "Agency '" + agencyId + "' has no unit '" + unitId + "'.");
                unit.UnitName = name;
                unit.Description = descr;
            }
        }

        /// <summary>Deactivates a unit.</summary>
        public void removeUnit(string unitId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                KnownUnit(unitId).Status = "inactive";
        }

        /// <summary>Activates a unit again.</summary>
        public void activateAgencyUnit(string unitId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                KnownUnit(unitId).Status = "active";
        }

        #endregion

        #region Groups

        /// <summary>Creates an active group of the agency with these members and returns its id.</summary>
        public string createAgencyGroup(string agencyId, string name, string descr, string[] memberIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                AgencyRecord agency = ServerStore.KnownAgency(agencyId);
                return NewGroup(agency.Groups, agencyId, name, descr, memberIds);
            }
        }

        /// <summary>Renames, re-describes and replaces the members of a group of the agency.</summary>
        public void modifyAgencyGroup(string groupId, string agencyId, string name, string descr, string[] memberIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                Modify(FindAgencyGroup(groupId, agencyId), name, descr, memberIds);
        }

        /// <summary>Replaces the members of a group of the agency.</summary>
        public void setAgencyGroupUsers(string groupId, string agencyId, string[] memberIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                FindAgencyGroup(groupId, agencyId).MemberIds = Members(memberIds);
        }

        /// <summary>Deactivates a group of the agency.</summary>
        public void removeAgencyGroup(string groupId, string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                FindAgencyGroup(groupId, agencyId).Status = "inactive";
        }

        /// <summary>Activates a group of the agency again.</summary>
        public void activateAgencyGroup(string groupId, string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                FindAgencyGroup(groupId, agencyId).Status = "active";
        }

        /// <summary>Creates an active global group with these members and returns its id.</summary>
        public string createGlobalGroup(string name, string descr, string[] memberIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                return NewGroup(ServerStore.GlobalGroups, null, name, descr, memberIds);
        }

        /// <summary>Renames, re-describes and replaces the members of a global group.</summary>
        public void modifyGlobalGroup(string groupId, string name, string descr, string[] memberIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                Modify(FindGlobalGroup(groupId), name, descr, memberIds);
        }

        /// <summary>Replaces the members of a global group.</summary>
        public void setGlobalGroupUsers(string groupId, string[] memberIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                FindGlobalGroup(groupId).MemberIds = Members(memberIds);
        }

        /// <summary>Deactivates a global group.</summary>
        public void removeGlobalGroup(string groupId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                FindGlobalGroup(groupId).Status = "inactive";
        }

        /// <summary>Activates a global group again.</summary>
        public void activateGlobalGroup(string groupId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                FindGlobalGroup(groupId).Status = "active";
        }

        #endregion

        #region Helpers (call inside the lock)

        private static bool StartsWith(string value, string prefix)
        {
            return string.IsNullOrEmpty(prefix) || (value != null && value.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
        }

        private static Agency ToAgency(AgencyRecord a)
        {
            return WithAdminDetails(a, new Agency
            {
                agencyId = a.AgencyId, agencyName = a.AgencyName, agencyShortName = a.ShortName, agencyPhone = a.Phone,
                addressStreet = a.Street, addressCity = a.City, addressZip = a.Zip, jurisdictionState = a.JurisdictionState,
                jurisdiction = a.Jurisdiction, disciplineId = a.DisciplineId, status = a.Status, domainName = a.DomainName
            });
        }

        /// <summary>The agency's record with the details only administration keeps.</summary>
        private static Agency WithAdminDetails(AgencyRecord record, Agency agency)
        {
            AgencyAdminRecord details = ServerStore.AdminDetails(record);
            agency.agencyDiscription = details.Description;
            agency.agencyAlternatePhone = details.AlternatePhone;
            agency.faxNumber = details.Fax;
            agency.addressState = details.AddressState;
            return agency;
        }

        private static void Update(AgencyRecord agency, string name, string shortName, string description, string phone, string altPhone,
            string street, string city, string state, string zip, string jurisdictionState, string jurisdiction, string disciplineId, string fax)
        {
            agency.AgencyName = name;
            agency.ShortName = shortName;
            agency.Phone = phone;
            agency.Street = street;
            agency.City = city;
            agency.Zip = zip;
            agency.JurisdictionState = jurisdictionState;
            // kept by its location's name, as the seeded agencies' (the client sends the location id)
            LocationRecord location = ServerStore.Locations.Find(l => l.LocationId == jurisdiction);
            agency.Jurisdiction = location != null ? location.LocationName : jurisdiction;
            agency.DisciplineId = disciplineId;
            AgencyAdminRecord details = ServerStore.AdminDetails(agency);
            details.Description = description;
            details.AlternatePhone = altPhone;
            details.Fax = fax;
            details.AddressState = state;
        }

        private static ORI ToOri(OriRecord o)
        {
            return new ORI { oriId = o.OriId, oriValue = o.OriValue, oriDescription = o.OriDescription, oriType = o.OriType };
        }

        private static UnitRecord KnownUnit(string unitId)
        {
            foreach (AgencyRecord agency in ServerStore.Agencies)
            {
                UnitRecord unit = agency.Units.Find(u => u.UnitId == unitId);
                if (unit != null)
                    return unit;
            }
            throw Faults.Fault("InvalidUnitException", "Unknown unit '" + unitId + "'.");
        }

        private static List<string> Members(string[] memberIds)
        {
            List<string> result = new List<string>();
            foreach (string id in memberIds ?? new string[0])
                result.Add(ServerStore.KnownUser(id).UserId);
            return result;
        }

        private static string NewGroup(List<GroupRecord> groups, string agencyId, string name, string descr, string[] memberIds)
        {
            if (string.IsNullOrEmpty(name))
                throw Faults.Fault("InvalidGroupException", "A group needs a name.");
            List<string> ids = new List<string>();
            ServerStore.GlobalGroups.ForEach(g => ids.Add(g.GroupId.TrimStart('G')));
            ServerStore.Agencies.ForEach(a => a.Groups.ForEach(g => ids.Add(g.GroupId.TrimStart('G'))));
            string id = (agencyId == null ? "GG" : "G") + ServerStore.NextId(ids);
            groups.Add(new GroupRecord { GroupId = id, GroupName = name, AgencyId = agencyId, Description = descr, Status = "active", MemberIds = Members(memberIds) });
            return id;
        }

        private static void Modify(GroupRecord group, string name, string descr, string[] memberIds)
        {
            if (string.IsNullOrEmpty(name))
                throw Faults.Fault("InvalidGroupException", "A group needs a name.");
            group.MemberIds = Members(memberIds);
            group.GroupName = name;
            group.Description = descr;
        }

        private static GroupRecord FindAgencyGroup(string groupId, string agencyId)
        {
            GroupRecord group = ServerStore.KnownAgency(agencyId).Groups.Find(g => g.GroupId == groupId);
            if (group == null)
                throw Faults.Fault("InvalidGroupException", "Agency '" + agencyId + "' has no group '" + groupId + "'.");
            return group;
        }

        private static GroupRecord FindGlobalGroup(string groupId)
        {
            GroupRecord group = ServerStore.GlobalGroups.Find(g => g.GroupId == groupId);
            if (group == null)
                throw Faults.Fault("InvalidGroupException", "Unknown global group '" + groupId + "'.");
            return group;
        }

        #endregion
    }

    /// <summary>The fields of an agency only administration reads and writes.</summary>
    public partial class Agency
    {
        public string agencyDiscription;
        public string agencyAlternatePhone;
        public string faxNumber;
        public string addressState;
    }

    /// <summary>A unit with its description.</summary>
    public class UnitProfile : Unit
    {
        public string description;
    }
}
