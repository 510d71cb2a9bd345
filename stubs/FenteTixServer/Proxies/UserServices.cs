// Part of the stand-in for the FenteTix server: the UserServices web service, run in-process against the store.
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.UserServices
{
    /// <summary>A user's contact record, the mobile carriers and the caller's rank. Url is ignored.</summary>
    [WebServiceBinding(Name = "UserServicesSoapBinding")]
    public class UserServices : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public UserServices()
        {
        }

        /// <summary>The contact record of a user; fault "InvalidUserException" for an unknown user.</summary>
        public user getUser(string userId, string securityToken)
        {
            // No SOAP request is sent here: the store is read in-process. Url, Timeout and
            // Credentials inherited from SoapHttpClientProtocol therefore have no effect, unlike
            // in a proxy whose methods call Invoke.
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord record = ServerStore.KnownUser(userId);
                CodeRecord rankRecord = ServerStore.Ranks.Find(r => r.Id == record.RankId);
                PhoneRecord mobile = record.Phones.Find(p => p.Kind == "mobile");
                return new user
                {
                    userId = record.UserId, firstName = record.FirstName, lastName = record.LastName,
                    emailAddress = record.EmailAddress, notes = record.Notes, directConnectNumber = record.DirectConnectNumber,
                    rank = rankRecord != null ? new rank { rankId = int.Parse(rankRecord.Id), rankName = rankRecord.Name } : null,
                    workPhoneNumber = Phone(record, "work"),
                    operationCenterPhoneNumber = Phone(record, "operationCenter"),
                    otherPhoneNumber = Phone(record, "other"),
                    mobilePhoneNumber = mobile == null ? null : new mobilePhoneNumber
                    {
                        number = mobile.Number, isPrimary = mobile.IsPrimary, isPrimarySpecified = true,
                        isText = mobile.IsText, isTextSpecified = true, carrier = Carrier(mobile.CarrierId)
                    },
                    roles = ServerStore.CodesOf(ServerStore.Roles, record.CurrentRoleIds, c => new role { roleId = c.Id, roleName = c.Name }),
                    skills = ServerStore.CodesOf(ServerStore.Skills, record.SkillIds,
                        c => new skill { skillId = c.Id, skillName = c.Name, status = c.Status })
                };
            }
        }

        /// <summary>The active mobile carriers.</summary>
        public carrier[] getCarriers(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Carriers, c => c.Status == "active", c => Carrier(c.Id));
        }

        /// <summary>Sets the caller's rank; fault "InvalidRankException" for an unknown rank.</summary>
        public void updateUserRank(int rankId, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                string id = rankId.ToString();
                if (ServerStore.Ranks.Find(r => r.Id == id) == null)
                    throw Faults.Fault("InvalidRankException", "Unknown rank " + rankId + ".");
                caller.RankId = id;
            }
        }

        /// <summary>The active ranks.</summary>
        public rank[] getRanks(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Ranks, c => c.Status == "active",
                c => new rank { rankId = int.Parse(c.Id), rankName = c.Name });
        }

        /// <summary>
        /// Replaces the caller's phones (a phone without a number is dropped), direct-connect number and,
        /// when given, e-mail address; fault "InvalidUserException" when info is another user's,
        /// "InvalidCarrierException" for an unknown carrier.
        /// </summary>
        public void updateUserContactInformation(userContactInformation info, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                if (info == null || !string.Equals(info.userId, caller.UserId, System.StringComparison.OrdinalIgnoreCase))
                    throw Faults.Fault("InvalidUserException", "Only the signed-in user's contact information can be changed.");
                List<PhoneRecord> phones = new List<PhoneRecord>();
                AddPhone(phones, "work", info.workPhoneNumber);
                AddPhone(phones, "operationCenter", info.operationCenterPhoneNumber);
                AddPhone(phones, "other", info.otherPhoneNumber);
                AddPhone(phones, "mobile", info.mobilePhoneNumber);
                caller.Phones = phones;
                caller.DirectConnectNumber = string.IsNullOrEmpty(info.directConnectNumber) ? null : info.directConnectNumber;
                if (info.emailAddress != null)
                    caller.EmailAddress = info.emailAddress;
            }
        }

        /// <summary>Adds the phone as a record of this kind unless it has no number. Call inside the lock.</summary>
        private static void AddPhone(List<PhoneRecord> phones, string kind, mobilePhoneNumber phone)
        {
            if (phone == null || string.IsNullOrEmpty(phone.number))
                return;
            string carrierId = null;
            if (phone.carrier != null)
            {
                carrierId = phone.carrier.carrierId.ToString();
                if (!ServerStore.Carriers.Exists(c => c.Id == carrierId))
                    throw Faults.Fault("InvalidCarrierException", "Unknown carrier " + carrierId + ".");
            }
            phoneNumber desk = phone as phoneNumber;
            phones.Add(new PhoneRecord
            {
                Kind = kind, Number = phone.number, Extension = desk != null && desk.extension != "" ? desk.extension : null,
                CarrierId = carrierId, IsPrimary = phone.isPrimarySpecified && phone.isPrimary,
                IsText = phone.isTextSpecified && phone.isText
            });
        }

        /// <summary>The user's phone of this kind, or null. Call inside the lock.</summary>
        private static phoneNumber Phone(UserRecord record, string kind)
        {
            PhoneRecord phone = record.Phones.Find(p => p.Kind == kind);
            return phone == null ? null : new phoneNumber { number = phone.Number, extension = phone.Extension };
        }

        /// <summary>The carrier of this id, or null. Call inside the lock.</summary>
        private static carrier Carrier(string carrierId)
        {
            CodeRecord code = ServerStore.Carriers.Find(c => c.Id == carrierId);
            return code == null ? null : new carrier { carrierId = int.Parse(code.Id), name = code.Name };
        }
    }

    /// <summary>A user's contact record.</summary>
    public class user
    {
        public string userId;
        public string firstName;
        public string lastName;
        public rank rank;
        public phoneNumber workPhoneNumber;
        public phoneNumber operationCenterPhoneNumber;
        public phoneNumber otherPhoneNumber;
        public mobilePhoneNumber mobilePhoneNumber;
        public string emailAddress;
        /// <summary>The direct-connect (IDEN) number.</summary>
        public string directConnectNumber;
        public string notes;
        public skill[] skills;
        /// <summary>The roles held in the user's current agency.</summary>
        public role[] roles;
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

    /// <summary>A mobile carrier (for text messages).</summary>
    public class carrier
    {
        public int carrierId;
        public string name;
    }

    /// <summary>A rank.</summary>
    public class rank
    {
        public int rankId;
        public string rankName;
    }

    /// <summary>A skill of a user.</summary>
    public class skill
    {
        public string skillId;
        public string skillName;
        /// <summary>"active" or "inactive".</summary>
        public string status;
    }

    /// <summary>A role of a user.</summary>
    public class role
    {
        public string roleId;
        public string roleName;
    }

    /// <summary>The phones and addresses a user gives for themselves.</summary>
    public class userContactInformation
    {
        public string userId;
        public phoneNumber workPhoneNumber;
        public phoneNumber operationCenterPhoneNumber;
        public phoneNumber otherPhoneNumber;
        public mobilePhoneNumber mobilePhoneNumber;
        /// <summary>The direct-connect (IDEN) number.</summary>
        public string directConnectNumber;
        public string emailAddress;
        public bool emailNotification;
        public bool emailNotificationSpecified;
    }
}
