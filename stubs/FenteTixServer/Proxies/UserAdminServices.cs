// Part of the stand-in for the FenteTix server: the UserAdminServices web service (an administrator
// creates and changes user accounts), run in-process against the store.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.UserAdminServices
{
    /// <summary>User accounts as administrators create and change them. Url is ignored.</summary>
    [WebServiceBinding(Name = "UserAdminServicesSoapBinding")]
    public partial class UserAdminServices : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public UserAdminServices()
        {
        }

        /// <summary>
        /// Creates an active account with its first affiliation (u.agencyId, with u.roles) and returns it with
        /// the new user id (first initial and last name, a number added when taken) and a temporary password;
        /// faults "InvalidUserException" without first or last name, and for an unknown agency, location,
        /// role, skill or carrier.
        /// </summary>
        public user createUser(user u, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            if (u == null || string.IsNullOrEmpty(u.firstName) || string.IsNullOrEmpty(u.lastName))
                throw Faults.Fault("InvalidUserException", "A user needs a first and a last name.");
            lock (ServerStore.SyncRoot)
            {
                ServerStore.KnownAgency(u.agencyId);
                string stem = (u.firstName.Substring(0, 1) + u.lastName).ToLowerInvariant().Replace(" ", "");
                string userId = stem;
                for (int i = 2; ServerStore.FindUser(userId) != null; i++)
                    userId = stem + i;
                UserRecord record = new UserRecord
                {
                    UserId = userId, Password = ServerStore.NewPassword(), Status = "active",
                    DisciplineIds = new List<string>(), SkillIds = new List<string>(), ContactIds = new List<string>(),
                    CurrentAgencyId = u.agencyId
                };
                record.Associations.Add(new AssociationRecord { AgencyId = u.agencyId, RoleIds = new List<string>() });
                Write(record, u);
                ServerStore.Users.Add(record);
                return new user { userId = record.UserId, password = record.Password, firstName = record.FirstName, lastName = record.LastName };
            }
        }

        /// <summary>
        /// Overwrites the profile of u.userId (its roles in u.agencyId, of which the user must be a member);
        /// faults as createUser, and "InvalidUserException" for an unknown user.
        /// </summary>
        public void updateUser(user u, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            if (u == null || string.IsNullOrEmpty(u.firstName) || string.IsNullOrEmpty(u.lastName))
                throw Faults.Fault("InvalidUserException", "A user needs a first and a last name.");
            lock (ServerStore.SyncRoot)
            {
                UserRecord record = ServerStore.KnownUser(u.userId);
                if (!record.Associations.Exists(a => a.AgencyId == u.agencyId))
                    throw Faults.Fault("InvalidAgencyException", "'" + record.UserId + "' is no member of agency '" + u.agencyId + "'.");
                Write(record, u);
            }
        }

        /// <summary>Sets a user's rank; faults "InvalidUserException" / "InvalidRankException" for an unknown user or rank.</summary>
        public void updateUserRank(string userId, int rankId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord record = ServerStore.KnownUser(userId);
                string id = rankId.ToString();
                if (!ServerStore.Ranks.Exists(r => r.Id == id))
                    throw Faults.Fault("InvalidRankException", "Unknown rank " + rankId + ".");
                record.RankId = id;
            }
        }

        /// <summary>Checks the request's codes, then writes it into the record. Call inside the lock.</summary>
        private static void Write(UserRecord record, user u)
        {
            List<string> roleIds = new List<string>(), skillIds = new List<string>();
            Array.ForEach(u.roles ?? new role[0], r => roleIds.Add(r.roleId));
            Array.ForEach(u.skills ?? new skill[0], s => skillIds.Add(s.skillId));
            ServerStore.CheckCodes(ServerStore.Roles, roleIds, "InvalidRoleException");
            ServerStore.CheckCodes(ServerStore.Skills, skillIds, "InvalidSkillException");
            if (!string.IsNullOrEmpty(u.defaultLocationId) && !ServerStore.Locations.Exists(l => l.LocationId == u.defaultLocationId))
                throw Faults.Fault("InvalidLocationException", "Unknown location '" + u.defaultLocationId + "'.");
            List<PhoneRecord> phones = new List<PhoneRecord>();
            AddPhone(phones, "work", u.workPhoneNumber);
            AddPhone(phones, "operationCenter", u.operationCenterPhoneNumber);
            AddPhone(phones, "other", u.otherPhoneNumber);
            AddPhone(phones, "mobile", u.mobilePhoneNumber);

            record.FirstName = u.firstName;
            record.MiddleName = u.middleName;
            record.LastName = u.lastName;
            record.DefaultLocationId = string.IsNullOrEmpty(u.defaultLocationId) ? null : u.defaultLocationId;
            record.UniqueId = u.uniqueId;
            record.EmailAddress = u.emailAddress;
            record.Notes = u.notes;
            record.DirectConnectNumber = string.IsNullOrEmpty(u.directConnectNumber) ? null : u.directConnectNumber;
            record.Phones = phones;
            record.SkillIds = skillIds;
            record.Associations.Find(a => a.AgencyId == u.agencyId).RoleIds = roleIds;
            UserAdminRecord details = ServerStore.AdminDetails(record);
            details.Suffix = u.suffix;
            details.BirthDate = u.birthDateSpecified ? u.birthDate : (DateTime?)null;
            details.AdminMemo = u.administrationMemo;
        }

        /// <summary>Adds the phone as a record of this kind unless it has no number. Call inside the lock.</summary>
        private static void AddPhone(List<PhoneRecord> phones, string kind, mobilePhoneNumber phone)
        {
            if (phone == null || string.IsNullOrEmpty(phone.number))
                return;
            string carrierId = phone.carrier != null ? phone.carrier.carrierId.ToString() : null;
            if (carrierId != null && !ServerStore.Carriers.Exists(c => c.Id == carrierId))
                throw Faults.Fault("InvalidCarrierException", "Unknown carrier " + carrierId + ".");
            phoneNumber desk = phone as phoneNumber;
            phones.Add(new PhoneRecord
            {
                Kind = kind, Number = phone.number, Extension = desk != null && desk.extension != "" ? desk.extension : null,
                CarrierId = carrierId, IsPrimary = phone.isPrimarySpecified && phone.isPrimary, IsText = phone.isTextSpecified && phone.isText
            });
        }
    }

    /// <summary>A user account as an administrator writes it.</summary>
    public class user
    {
        public string userId;
        /// <summary>The temporary password of a new account.</summary>
        public string password;
        public string firstName;
        public string middleName;
        public string lastName;
        public string suffix;
        public DateTime birthDate;
        public bool birthDateSpecified;
        /// <summary>The agency of the first affiliation (create) or whose roles are written (update).</summary>
        public string agencyId;
        public string defaultLocationId;
        public string administrationMemo;
        public string uniqueId;
        public string emailAddress;
        public string notes;
        public string directConnectNumber;
        public role[] roles;
        public skill[] skills;
        public phoneNumber workPhoneNumber;
        public phoneNumber operationCenterPhoneNumber;
        public phoneNumber otherPhoneNumber;
        public mobilePhoneNumber mobilePhoneNumber;
    }

    /// <summary>A mobile phone number.</summary>
    public class mobilePhoneNumber
    {
        public string number;
        public bool isPrimary;
        public bool isPrimarySpecified;
        public bool isText;
        public bool isTextSpecified;
        public carrier carrier;
    }

    /// <summary>A desk phone number, with its extension.</summary>
    public class phoneNumber : mobilePhoneNumber
    {
        public string extension;
    }

    /// <summary>A mobile carrier.</summary>
    public class carrier
    {
        public int carrierId;
        public string name;
    }

    /// <summary>A role of a user.</summary>
    public class role
    {
        public string roleId;
        public string roleName;
    }

    /// <summary>A skill of a user.</summary>
    public class skill
    {
        public string skillId;
        public string skillName;
    }
}
