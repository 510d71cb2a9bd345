// Part of the stand-in for the FenteTix server: the UserAdminAPI calls of administration (a user's
// administrative profile, affiliations, roles, skills and groups, password reset, deactivation), run
// in-process against the store.
using System;
using System.Collections.Generic;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.UserAdminAPI
{
    public partial class UserAdminAPIService
    {
        /// <summary>The user with every affiliation; fault "InvalidUserException" for an unknown user.</summary>
        public UserAdminProfile getUserAdminProfile(string userId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                return Profile(ServerStore.KnownUser(userId), null);
        }

        /// <summary>The user with the affiliation to this agency only; faults for an unknown user or agency.</summary>
        public UserAdminProfile getUserAdminProfileForAgency(string userId, string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                ServerStore.KnownAgency(agencyId);
                return Profile(ServerStore.KnownUser(userId), agencyId);
            }
        }

        /// <summary>Makes the user a member of the agency with these roles; faults for an unknown user, agency or role, or a member already.</summary>
        public void addAgencyAffiliation(string userId, string agencyId, string[] roleIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord user = ServerStore.KnownUser(userId);
                ServerStore.KnownAgency(agencyId);
                if (user.Associations.Exists(a => a.AgencyId == agencyId))
                    throw Faults.Fault("InvalidAgencyException", "'" + user.UserId + "' is already a member of agency '" + agencyId + "'.");
                ServerStore.CheckCodes(ServerStore.Roles, roleIds ?? new string[0], "InvalidRoleException");
                user.Associations.Add(new AssociationRecord { AgencyId = agencyId, RoleIds = new List<string>(roleIds ?? new string[0]) });
            }
        }

        /// <summary>Deactivates the user's account (sign-in is refused from then on).</summary>
        public void deactivateUser(string userId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                ServerStore.KnownUser(userId).Status = "inactive";
        }

        /// <summary>Gives the user a new random temporary password and returns it.</summary>
        public string resetUserPassword(string userId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                return ServerStore.KnownUser(userId).Password = ServerStore.NewPassword();
        }

        /// <summary>Replaces the user's roles in the agency; faults for an unknown user or role, or an agency the user is no member of.</summary>
        public void setUserRoles(string userId, string agencyId, string[] roleIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                AssociationRecord membership = Membership(ServerStore.KnownUser(userId), agencyId);
                ServerStore.CheckCodes(ServerStore.Roles, roleIds ?? new string[0], "InvalidRoleException");
                membership.RoleIds = new List<string>(roleIds ?? new string[0]);
            }
        }

        /// <summary>Replaces the user's skills; faults for an unknown user or skill, or an agency the user is no member of.</summary>
        public void setUserSkills(string userId, string agencyId, string[] skillIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord user = ServerStore.KnownUser(userId);
                Membership(user, agencyId);
                ServerStore.CheckCodes(ServerStore.Skills, skillIds ?? new string[0], "InvalidSkillException");
                user.SkillIds = new List<string>(skillIds ?? new string[0]);
            }
        }

        /// <summary>Makes the user a member of exactly these groups of the agency; faults for an unknown user or group.</summary>
        public void setUserGroups(string userId, string agencyId, string[] groupIds, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord user = ServerStore.KnownUser(userId);
                AgencyRecord agency = ServerStore.KnownAgency(agencyId);
                List<string> ids = new List<string>(groupIds ?? new string[0]);
                string missing = ids.Find(id => !agency.Groups.Exists(g => g.GroupId == id));
                if (missing != null)
                    throw Faults.Fault("InvalidGroupException", "Agency '" + agencyId + "' has no group '" + missing + "'.");
                foreach (GroupRecord group in agency.Groups)
                {
                    group.MemberIds.RemoveAll(m => string.Equals(m, user.UserId, StringComparison.OrdinalIgnoreCase));
                    if (ids.Contains(group.GroupId))
                        group.MemberIds.Add(user.UserId);
                }
            }
        }

        /// <summary>The user's membership of the agency; fault "InvalidAgencyException" when none. Call inside the lock.</summary>
        private static AssociationRecord Membership(UserRecord user, string agencyId)
        {
            AssociationRecord membership = user.Associations.Find(a => a.AgencyId == agencyId);
            if (membership == null)
                throw Faults.Fault("InvalidAgencyException", "'" + user.UserId + "' is no member of agency '" + agencyId + "'.");
            return membership;
        }

        /// <summary>The user's administrative profile, with the memberships of one agency or (agencyId null) all. Call inside the lock.</summary>
        private static UserAdminProfile Profile(UserRecord user, string agencyId)
        {
            UserAdminRecord details = ServerStore.AdminDetails(user);
            PhoneRecord phone = user.Phones.Find(p => p.IsPrimary) ?? (user.Phones.Count > 0 ? user.Phones[0] : null);
            List<UserAgencyAdminProfile> associations = new List<UserAgencyAdminProfile>();
            foreach (AssociationRecord membership in user.Associations)
            {
                AgencyRecord agency = ServerStore.FindAgency(membership.AgencyId);
                if (agency == null || (agencyId != null && agency.AgencyId != agencyId))
                    continue;
                List<Group> groups = new List<Group>();
                foreach (GroupRecord g in agency.Groups)
                {
                    if (g.MemberIds.Exists(m => string.Equals(m, user.UserId, StringComparison.OrdinalIgnoreCase)))
                        groups.Add(new Group { groupId = g.GroupId, groupName = g.GroupName, groupAgencyId = g.AgencyId });
                }
                associations.Add(new UserAgencyAdminProfile
                {
                    agency = new Agency { agencyId = agency.AgencyId, agencyName = agency.AgencyName, agencyShortName = agency.ShortName },
                    roles = ServerStore.CodesOf(ServerStore.Roles, membership.RoleIds, c => new Role { roleId = c.Id, roleName = c.Name }),
                    skills = ServerStore.CodesOf(ServerStore.Skills, user.SkillIds.FindAll(s => agency.SkillIds.Contains(s)),
                        c => new Skill { skillId = c.Id, skillName = c.Name }),
                    agencyGroups = groups.ToArray(),
                    userAgencyPhoneNumber = membership.Phone
                });
            }
            return new UserAdminProfile
            {
                user = new UserAdminUser
                {
                    userId = user.UserId, firstName = user.FirstName, middleName = user.MiddleName ?? "", lastName = user.LastName,
                    suffixName = details.Suffix, dateOfBirth = details.BirthDate, status = user.Status,
                    phoneNumber = phone != null ? phone.Number : null
                },
                uniqueId = user.UniqueId,
                adminMemo = details.AdminMemo,
                defaultLocation = new UserAdminLocation { locationId = user.DefaultLocationId },
                associations = associations.ToArray()
            };
        }
    }

    /// <summary>A user's record as administration sees it.</summary>
    public partial class UserAdminProfile
    {
        public UserAdminUser user;
        public string uniqueId;
        public string adminMemo;
        public UserAdminLocation defaultLocation;
        public UserAgencyAdminProfile[] associations;
    }

    /// <summary>The person of an administrative profile.</summary>
    public class UserAdminUser
    {
        public string userId;
        public string firstName;
        public string middleName;
        public string lastName;
        public string suffixName;
        public DateTime? dateOfBirth;
        /// <summary>"active" or "inactive".</summary>
        public string status;
        /// <summary>The primary phone, else the first one.</summary>
        public string phoneNumber;
    }

    /// <summary>A user's default location.</summary>
    public class UserAdminLocation
    {
        public string locationId;
    }

    /// <summary>A user's membership of an agency, with the roles, skills and groups held there.</summary>
    public class UserAgencyAdminProfile
    {
        public Agency agency;
        public Role[] roles;
        public Skill[] skills;
        public Group[] agencyGroups;
        public string userAgencyPhoneNumber;
    }

    /// <summary>A role of a user.</summary>
    public class Role
    {
        public string roleId;
        public string roleName;
    }

    /// <summary>A group a user is a member of.</summary>
    public class Group
    {
        public string groupId;
        public string groupName;
        public string groupAgencyId;
    }
}
