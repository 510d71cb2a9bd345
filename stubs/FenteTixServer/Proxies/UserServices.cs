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
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord record = ServerStore.FindUser(userId);
                if (record == null)
                    throw Faults.Fault("InvalidUserException", "Unknown user '" + userId + "'.");
                CodeRecord rankRecord = ServerStore.Ranks.Find(r => r.Id == record.RankId);
                AssociationRecord home = record.Associations.Find(a => a.AgencyId == record.CurrentAgencyId)
                    ?? (record.Associations.Count > 0 ? record.Associations[0] : null);
                List<role> roles = new List<role>();
                foreach (string roleId in home != null ? home.RoleIds : new List<string>())
                {
                    CodeRecord code = ServerStore.Roles.Find(r => r.Id == roleId);
                    if (code != null)
                        roles.Add(new role { roleId = code.Id, roleName = code.Name });
                }
                List<skill> skills = new List<skill>();
                foreach (string skillId in record.SkillIds)
                {
                    CodeRecord code = ServerStore.Skills.Find(s => s.Id == skillId);
                    if (code != null)
                        skills.Add(new skill { skillId = code.Id, skillName = code.Name, status = code.Status });
                }
                PhoneRecord mobile = record.Phones.Find(p => p.Kind == "mobile");
                return new user
                {
                    userId = record.UserId, firstName = record.FirstName, lastName = record.LastName,
                    emailAddress = record.EmailAddress,
                    rank = rankRecord != null ? new rank { rankId = int.Parse(rankRecord.Id), rankName = rankRecord.Name } : null,
                    workPhoneNumber = Phone(record, "work"),
                    operationCenterPhoneNumber = Phone(record, "operationCenter"),
                    otherPhoneNumber = Phone(record, "other"),
                    mobilePhoneNumber = mobile == null ? null : new mobilePhoneNumber
                    {
                        number = mobile.Number, isPrimary = mobile.IsPrimary, isPrimarySpecified = true,
                        isText = mobile.IsText, isTextSpecified = true, carrier = Carrier(mobile.CarrierId)
                    },
                    roles = roles.ToArray(),
                    skills = skills.ToArray()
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
}
