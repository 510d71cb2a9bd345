// Part of the stand-in for the FenteTix server: the chat rooms' invitations, keep-alive and look-ups,
// and the look-ups of agency and global groups.
using System;
using System.Collections.Generic;
using FenteTixServer.Jabber;

namespace FenteTixServer.Store
{
    internal partial class RoomRecord
    {
        public DateTime Created = DateTime.Now;
        /// <summary>Kept when empty.</summary>
        public bool KeepAlive;
        /// <summary>A private room's invited users, agency groups and global groups.</summary>
        public List<string> MemberIds = new List<string>(), GroupIds = new List<string>(), GlobalGroupIds = new List<string>();

        /// <summary>room@conference.server.</summary>
        public string Jid
        {
            get { return (RoomId + "@conference." + JabberServer.ServerName).ToLowerInvariant(); }
        }
    }

    internal static partial class ServerStore
    {
        /// <summary>The room of this JID (or bare room id); throws the fault "InvalidRoomException" for an unknown one. Call inside the lock.</summary>
        public static RoomRecord KnownRoom(string roomJid)
        {
            string jid = roomJid == null ? "" : (roomJid.Contains("@") ? roomJid : roomJid + "@conference." + JabberServer.ServerName);
            RoomRecord room = Rooms.Find(r => string.Equals(r.Jid, jid, StringComparison.OrdinalIgnoreCase));
            if (room == null)
                throw Faults.Fault("InvalidRoomException", "Unknown room '" + roomJid + "'.");
            return room;
        }

        /// <summary>The agency group, or the global group when agencyId is null; null if unknown. Call inside the lock.</summary>
        public static GroupRecord FindGroup(string groupId, string agencyId)
        {
            List<GroupRecord> groups = agencyId == null ? GlobalGroups : FindAgency(agencyId)?.Groups;
            return groups?.Find(g => g.GroupId == groupId);
        }

        /// <summary>The agency group with this id, of any agency, or null. Call inside the lock.</summary>
        public static GroupRecord AgencyGroup(string groupId)
        {
            foreach (AgencyRecord agency in Agencies)
            {
                GroupRecord group = agency.Groups.Find(g => g.GroupId == groupId);
                if (group != null)
                    return group;
            }
            return null;
        }

        /// <summary>Whether the user holds the role in the current agency. Call inside the lock.</summary>
        public static bool HasRole(UserRecord user, string roleId)
        {
            return user.CurrentRoleIds.Contains(roleId);
        }
    }
}
