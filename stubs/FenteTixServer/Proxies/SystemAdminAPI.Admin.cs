// Part of the stand-in for the FenteTix server: the SystemAdminAPI calls of administration (skills,
// incident types and their sub-types), run in-process against the store.
using System.Collections.Generic;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.SystemAdminAPI
{
    public partial class SystemAdminAPIService
    {
        #region Skills

        /// <summary>A skill with its description; fault "InvalidSkillException" for an unknown skill.</summary>
        public SkillProfile getSkill(string skillId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                CodeRecord skill = Known(ServerStore.Skills, skillId, "InvalidSkillException");
                return new SkillProfile { skillId = skill.Id, skillName = skill.Name, status = skill.Status, description = skill.Description };
            }
        }

        /// <summary>Creates an active skill and returns its id; fault "InvalidSkillException" for an empty or taken name.</summary>
        public string createSkill(string name, string descr, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                return Create(ServerStore.Skills, new CodeRecord(), name, descr, "InvalidSkillException").Id;
        }

        /// <summary>Renames and re-describes a skill.</summary>
        public void modifySkill(string skillId, string name, string descr, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                Modify(ServerStore.Skills, Known(ServerStore.Skills, skillId, "InvalidSkillException"), name, descr, "InvalidSkillException");
        }

        /// <summary>Deactivates a skill.</summary>
        public void removeSkill(string skillId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                Known(ServerStore.Skills, skillId, "InvalidSkillException").Status = "inactive";
        }

        /// <summary>Activates a skill again.</summary>
        public void activateSkill(string skillId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                Known(ServerStore.Skills, skillId, "InvalidSkillException").Status = "active";
        }

        #endregion

        #region Incident types

        /// <summary>The active incident types, and the inactive ones too if includeInactive, each with its sub-types.</summary>
        public IncidentType[] getAllIncidentTypes(bool includeInactive, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.IncidentTypes, t => includeInactive || t.Status == "active", t => ToIncidentType(t));
        }

        /// <summary>An incident type with its sub-types; fault "InvalidIncidentTypeException" for an unknown type.</summary>
        public IncidentTypeProfile getIncidentType(string typeId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                return new IncidentTypeProfile { incidentType = ToIncidentType(KnownType(typeId)) };
        }

        /// <summary>Creates an active incident type with no sub-types and returns its id.</summary>
        public string createIncidentType(string name, string descr, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                List<CodeRecord> types = ServerStore.IncidentTypes.ConvertAll(t => (CodeRecord)t);
                IncidentTypeRecord type = (IncidentTypeRecord)Create(types, new IncidentTypeRecord(), name, descr, "InvalidIncidentTypeException");
                ServerStore.IncidentTypes.Add(type);
                return type.Id;
            }
        }

        /// <summary>Renames and re-describes an incident type.</summary>
        public void modifyIncidentType(string typeId, string name, string descr, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                Modify(ServerStore.IncidentTypes.ConvertAll(t => (CodeRecord)t), KnownType(typeId), name, descr, "InvalidIncidentTypeException");
        }

        /// <summary>Deactivates an incident type.</summary>
        public void removeIncidentType(string typeId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                KnownType(typeId).Status = "inactive";
        }

        /// <summary>Activates an incident type again.</summary>
        public void activateIncidentType(string typeId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                KnownType(typeId).Status = "active";
        }

        /// <summary>Adds an active sub-type to the incident type and returns its id (a new one among all sub-types).</summary>
        public string createIncidentSubType(string parentTypeId, string name, string descr, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                List<string> ids = new List<string>();
                ServerStore.IncidentTypes.ForEach(t => t.SubTypes.ForEach(s => ids.Add(s.Id)));
                return Create(KnownType(parentTypeId).SubTypes, new CodeRecord(), name, descr, "InvalidIncidentTypeException", ids).Id;
            }
        }

        /// <summary>Deletes a sub-type of the incident type; fault "InvalidIncidentTypeException" when it has none of that id.</summary>
        public void removeIncidentSubType(string parentTypeId, string subTypeId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                if (KnownType(parentTypeId).SubTypes.RemoveAll(s => s.Id == subTypeId) == 0)
                    throw Faults.Fault("InvalidIncidentTypeException", "Incident type " + parentTypeId + " has no sub-type " + subTypeId + ".");
            }
        }

        #endregion

        #region Helpers (call inside the lock)

        private static CodeRecord Known(List<CodeRecord> codes, string id, string exceptionName)
        {
            CodeRecord code = codes.Find(c => c.Id == id);
            if (code == null)
                throw Faults.Fault(exceptionName, "Unknown id '" + id + "'.");
            return code;
        }

        private static IncidentTypeRecord KnownType(string typeId)
        {
            return (IncidentTypeRecord)Known(ServerStore.IncidentTypes.ConvertAll(t => (CodeRecord)t), typeId, "InvalidIncidentTypeException");
        }

        /// <summary>
        /// Checks the name (given, and no other entry's), fills the record as a new active entry with a new id
        /// (above the list's ids, or the given ones) and adds it to the list.
        /// </summary>
        private static CodeRecord Create(List<CodeRecord> codes, CodeRecord record, string name, string descr, string exceptionName,
            IEnumerable<string> ids = null)
        {
            CheckName(codes, null, name, exceptionName);
            record.Id = ServerStore.NextId(ids ?? codes.ConvertAll(c => c.Id));
            record.Name = name;
            record.Description = descr;
            record.Status = "active";
            codes.Add(record);
            return record;
        }

        private static void Modify(List<CodeRecord> codes, CodeRecord record, string name, string descr, string exceptionName)
        {
            CheckName(codes, record, name, exceptionName);
            record.Name = name;
            record.Description = descr;
        }

        private static void CheckName(List<CodeRecord> codes, CodeRecord self, string name, string exceptionName)
        {
            if (string.IsNullOrEmpty(name))
                throw Faults.Fault(exceptionName, "A name is required.");
            if (codes.Exists(c => c != self && string.Equals(c.Name, name, System.StringComparison.OrdinalIgnoreCase)))
                throw Faults.Fault(exceptionName, "The name '" + name + "' is already in use.");
        }

        private static IncidentType ToIncidentType(IncidentTypeRecord t)
        {
            return new IncidentType
            {
                incidentTypeId = t.Id, incidentTypeName = t.Name, incidentTypeStatus = t.Status, incidentTypeDescription = t.Description,
                incidentSubType = t.SubTypes.ConvertAll(s => new IncidentSubType
                {
                    incidentTypeId = s.Id, incidentTypeName = s.Name, incidentTypeStatus = s.Status, incidentTypeDescription = s.Description
                }).ToArray()
            };
        }

        #endregion
    }

    /// <summary>A skill with its description.</summary>
    public class SkillProfile
    {
        public string skillId;
        public string skillName;
        public string status;
        public string description;
    }

    /// <summary>An incident type with its sub-types.</summary>
    public class IncidentType
    {
        public string incidentTypeId;
        public string incidentTypeName;
        public string incidentTypeStatus;
        public string incidentTypeDescription;
        public IncidentSubType[] incidentSubType;
    }

    /// <summary>A sub-type of an incident type.</summary>
    public class IncidentSubType
    {
        public string incidentTypeId;
        public string incidentTypeName;
        public string incidentTypeDescription;
        public string incidentTypeStatus;
    }

    /// <summary>An incident type as one reads it alone.</summary>
    public class IncidentTypeProfile
    {
        public IncidentType incidentType;
    }
}
