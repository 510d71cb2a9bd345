// Part of the stand-in for the FenteTix server: the AgencyAdminAPI's agency and global groups, as
// messaging invites them to rooms.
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
                g => includeInactive || g.Status == "active",
                g => new Group { groupId = g.GroupId, groupName = g.GroupName, groupAgencyId = g.AgencyId });
        }

        /// <summary>The agency group with its members; fault "InvalidGroupException" for an unknown group.</summary>
        public GroupProfile getAgencyGroup(string groupId, string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                return new GroupProfile { members = Members(KnownGroup(groupId, agencyId)) };
            }
        }

        /// <summary>The active global groups, and the inactive ones too if includeInactive.</summary>
        public GlobalGroup[] getGlobalGroups(bool includeInactive, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.GlobalGroups, g => includeInactive || g.Status == "active",
                g => new GlobalGroup { globalGroupId = g.GroupId, globalGroupName = g.GroupName });
        }

        /// <summary>The global group with its members; fault "InvalidGroupException" for an unknown group.</summary>
        public GlobalGroupProfile getGlobalGroup(string groupId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                return new GlobalGroupProfile { members = Members(KnownGroup(groupId, null)) };
            }
        }

        private static GroupRecord KnownGroup(string groupId, string agencyId)
        {
            GroupRecord group = ServerStore.FindGroup(groupId, agencyId);
            if (group == null)
                throw Faults.Fault("InvalidGroupException", "Unknown group '" + groupId + "'.");
            return group;
        }

        private static User[] Members(GroupRecord group)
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

    /// <summary>An agency group.</summary>
    public class Group
    {
        public string groupId;
        public string groupName;
        public string groupAgencyId;
    }

    /// <summary>An agency group with its members.</summary>
    public class GroupProfile
    {
        public User[] members;
    }

    /// <summary>A group of no agency.</summary>
    public class GlobalGroup
    {
        public string globalGroupId;
        public string globalGroupName;
    }

    /// <summary>A global group with its members.</summary>
    public class GlobalGroupProfile
    {
        public User[] members;
    }

    /// <summary>A group member.</summary>
    public class User
    {
        public string userId;
        public string firstName;
        public string lastName;
    }
}
