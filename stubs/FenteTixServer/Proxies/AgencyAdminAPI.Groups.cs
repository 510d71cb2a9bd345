// Part of the stand-in for the FenteTix server: the AgencyAdminAPI reads of agency and global groups,
// run in-process against the store.
using System.Collections.Generic;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.AgencyAdminAPI
{
    public partial class AgencyAdminAPIService
    {
        /// <summary>The agency's active groups, and the inactive ones too if includeInactive; empty for an unknown agency.</summary>
        public Group[] getAgencyGroups(string agencyId, bool includeInactive, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            AgencyRecord agency;
            lock (ServerStore.SyncRoot)
                agency = ServerStore.FindAgency(agencyId);
            return ServerStore.Select(agency != null ? agency.Groups : new List<GroupRecord>(),
                g => includeInactive || g.Status == "active", g => ToGroup(g));
        }

        /// <summary>The agency group with its members; fault "InvalidGroupException" for an unknown group.</summary>
        public GroupProfile getAgencyGroup(string groupId, string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                AgencyRecord agency = ServerStore.FindAgency(agencyId);
                GroupRecord group = agency != null ? agency.Groups.Find(g => g.GroupId == groupId) : null;
                if (group == null)
                    throw Faults.Fault("InvalidGroupException", "Unknown group '" + groupId + "'.");
                return new GroupProfile { group = ToGroup(group), description = group.Description, members = MembersOf(group) };
            }
        }

        /// <summary>The active global groups, and the inactive ones too if includeInactive.</summary>
        public GlobalGroup[] getGlobalGroups(bool includeInactive, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.GlobalGroups, g => includeInactive || g.Status == "active",
                g => new GlobalGroup { globalGroupId = g.GroupId, globalGroupName = g.GroupName, status = g.Status });
        }

        /// <summary>A global group with its members; fault "InvalidGroupException" for an unknown group.</summary>
        public GlobalGroupProfile getGlobalGroup(string groupId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                GroupRecord group = ServerStore.GlobalGroups.Find(g => g.GroupId == groupId);
                if (group == null)
                    throw Faults.Fault("InvalidGroupException", "Unknown global group '" + groupId + "'.");
                return new GlobalGroupProfile
                {
                    globalGroup = new GlobalGroup { globalGroupId = group.GroupId, globalGroupName = group.GroupName, status = group.Status },
                    description = group.Description, members = MembersOf(group)
                };
            }
        }

        private static Group ToGroup(GroupRecord g)
        {
            return new Group { groupId = g.GroupId, groupName = g.GroupName, groupAgencyId = g.AgencyId, status = g.Status };
        }

        /// <summary>The group's members that are known users. Call inside the lock.</summary>
        private static User[] MembersOf(GroupRecord group)
        {
            List<User> result = new List<User>();
            foreach (string id in group.MemberIds)
            {
                UserRecord user = ServerStore.FindUser(id);
                if (user != null)
                    result.Add(new User { userId = user.UserId, firstName = user.FirstName, lastName = user.LastName });
            }
            return result.ToArray();
        }
    }

    /// <summary>A group of an agency.</summary>
    public class Group
    {
        public string groupId;
        public string groupName;
        public string groupAgencyId;
        /// <summary>"active" or "inactive".</summary>
        public string status;
    }

    /// <summary>A group of an agency with its members.</summary>
    public class GroupProfile
    {
        public Group group;
        public string description;
        public User[] members;
    }

    /// <summary>A group of no agency.</summary>
    public class GlobalGroup
    {
        public string globalGroupId;
        public string globalGroupName;
        /// <summary>"active" or "inactive".</summary>
        public string status;
    }

    /// <summary>A global group with its members.</summary>
    public class GlobalGroupProfile
    {
        public GlobalGroup globalGroup;
        public string description;
        public User[] members;
    }

    /// <summary>A member of a group.</summary>
    public class User
    {
        public string userId;
        public string firstName;
        public string lastName;
    }
}
