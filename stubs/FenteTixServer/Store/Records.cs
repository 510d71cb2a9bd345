// Part of the stand-in for the FenteTix server: the records of its in-memory store, as the seed
// data files carry them.
using System;
using System.Collections.Generic;

namespace FenteTixServer.Store
{
    /// <summary>An entry of a reference list: role, skill, discipline, rank, carrier, state, incident sub-type.</summary>
    internal class CodeRecord
    {
        public string Id;
        public string Name;
        /// <summary>"active" or "inactive".</summary>
        public string Status;
        public string Description;
    }

    /// <summary>An incident type with its sub-types.</summary>
    internal class IncidentTypeRecord : CodeRecord
    {
        public List<CodeRecord> SubTypes = new List<CodeRecord>();
    }

    /// <summary>A county or city of a state.</summary>
    internal class LocationRecord
    {
        public string LocationId;
        public string LocationName;
        public string StateId;
        /// <summary>Five-digit FIPS county code, e.g. "11001" for DC.</summary>
        public string FipsCode;
    }

    /// <summary>A unit of an agency.</summary>
    internal class UnitRecord
    {
        public string UnitId;
        public string UnitName;
        public string Status;
        public string Description;
    }

    /// <summary>An ORI (originating agency identifier) of an agency.</summary>
    internal class OriRecord
    {
        public string OriId;
        public string OriValue;
        public string OriType;
        public string OriDescription;
    }

    /// <summary>An agency group, or a global group when AgencyId is null.</summary>
    internal class GroupRecord
    {
        public string GroupId;
        public string GroupName;
        public string AgencyId;
        public string Status;
        public string Description;
        public List<string> MemberIds;
    }

    /// <summary>An agency with its units, ORIs, groups and the roles and skills it offers.</summary>
    internal class AgencyRecord
    {
        public string AgencyId;
        public string AgencyName;
        public string ShortName;
        public string DisciplineId;
        public string Status;
        public string JurisdictionState;
        public string Jurisdiction;
        public string Phone;
        public string Street;
        public string City;
        public string Zip;
        public string DomainName;
        public List<string> RoleIds;
        public List<string> SkillIds;
        public List<UnitRecord> Units = new List<UnitRecord>();
        public List<OriRecord> Oris = new List<OriRecord>();
        public List<GroupRecord> Groups = new List<GroupRecord>();
    }

    /// <summary>A phone number of a user; Kind is "work", "operationCenter", "other" or "mobile".</summary>
    internal class PhoneRecord
    {
        public string Kind;
        public string Number;
        public string Extension;
        public string CarrierId;
        public bool IsPrimary;
        public bool IsText;
    }

    /// <summary>A user's membership of an agency, with the roles held there.</summary>
    internal class AssociationRecord
    {
        public string AgencyId;
        public string UnitId;
        public string Phone;
        public List<string> RoleIds;
    }

    /// <summary>A user, with the presence the client last reported through PresenceAPI.</summary>
    internal class UserRecord
    {
        public string UserId;
        public string Password;
        public string FirstName;
        public string MiddleName;
        public string LastName;
        public string Status;
        public string RankId;
        public string EmailAddress;
        public string DefaultLocationId;
        /// <summary>The user's unique id (the id the state query systems know the user by).</summary>
        public string UniqueId;
        public List<string> DisciplineIds;
        public List<string> SkillIds;
        /// <summary>User ids of the roster.</summary>
        public List<string> ContactIds;
        public List<PhoneRecord> Phones = new List<PhoneRecord>();
        public List<AssociationRecord> Associations = new List<AssociationRecord>();
        /// <summary>The direct-connect (IDEN) number.</summary>
        public string DirectConnectNumber;
        /// <summary>Notes shown with the user's profile.</summary>
        public string Notes;

        public string CurrentAgencyId;
        public string CurrentUnitId;
        public string CurrentLocationId;
        public double Latitude;
        public double Longitude;
        public string ClientIp;
        public string ClientName;
        public string ClientVersion;
        public string ClientInfo;
        public DateTime PresenceTime;

        /// <summary>The first membership, or null.</summary>
        public AssociationRecord HomeAssociation
        {
            get { return Associations.Count > 0 ? Associations[0] : null; }
        }

        /// <summary>The ids of the roles held in the current agency, else in the first one; empty with no membership.</summary>
        public List<string> CurrentRoleIds
        {
            get
            {
                AssociationRecord current = Associations.Find(a => a.AgencyId == CurrentAgencyId) ?? HomeAssociation;
                return current != null ? current.RoleIds : new List<string>();
            }
        }

        /// <summary>First and last name.</summary>
        public string FullName
        {
            get { return FirstName + " " + LastName; }
        }
    }

    /// <summary>A chat room.</summary>
    internal partial class RoomRecord
    {
        public string RoomId;
        public string RoomName;
        /// <summary>"PUBLIC" or "PRIVATE".</summary>
        public string RoomType;
        public string OwnerId;
        public string Description;
    }

    /// <summary>A system or agency message.</summary>
    internal class MessageRecord
    {
        public int Id;
        public string Text;
    }

    /// <summary>A record of a state query system: Kind is "person", "vehicle", "article", "gun" or "boat".</summary>
    internal class QueryRecord
    {
        public string Kind;
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
    }
}
