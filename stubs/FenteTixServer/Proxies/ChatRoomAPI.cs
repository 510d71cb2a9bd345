// Part of the stand-in for the FenteTix server: the ChatRoomAPI web service, run in-process against the
// store's rooms (their occupants are the Jabber router's).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Jabber;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.ChatRoomAPI
{
    /// <summary>Chat rooms: create, list, invite, keep alive and remove. Url is ignored.</summary>
    [WebServiceBinding(Name = "ChatRoomAPIServiceSoapBinding")]
    public class ChatRoomAPIService : SoapHttpClientProtocol
    {
        private const string PUBLIC = "PUBLIC", PRIVATE = "PRIVATE";
        private const string SYSTEM_ADMINISTRATOR = "3", CREATE_PRIVATE_ROOMS = "9";
        private static int myNextRoom = 1;

        /// <summary>Creates the proxy.</summary>
        public ChatRoomAPIService()
        {
        }

        /// <summary>
        /// A new room owned by the caller (a private one with the caller invited); faults
        /// "InvalidRoomNameException" (empty, characters other than letters, digits, apostrophes and
        /// spaces, or a name in use), "InvalidRoomTypeException", and "PermissionDeniedException" for a
        /// private room without the role Create Private Rooms.
        /// </summary>
        public ChatRoom createRoom(string roomName, string roomType, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            string name = (roomName ?? "").Trim();
            if (!Regex.IsMatch(name, "^[0-9a-zA-Z' ]+$"))
                throw Faults.Fault("InvalidRoomNameException", "The room name '" + roomName + "' is empty or holds characters other than letters, numbers, apostrophes and spaces.");
            string type = (roomType ?? "").ToUpperInvariant();
            if (type != PUBLIC && type != PRIVATE)
                throw Faults.Fault("InvalidRoomTypeException", "Unknown room type '" + roomType + "'.");
            lock (ServerStore.SyncRoot)
            {
                if (type == PRIVATE && !ServerStore.HasRole(caller, CREATE_PRIVATE_ROOMS))
                    throw Faults.Fault("PermissionDeniedException", "Creating a private room needs the role Create Private Rooms.");
                if (ServerStore.Rooms.Exists(r => string.Equals(r.RoomName, name, StringComparison.OrdinalIgnoreCase)))
                    throw Faults.Fault("InvalidRoomNameException", "A room named '" + name + "' exists already.");
                RoomRecord room = new RoomRecord { RoomId = "room" + myNextRoom++, RoomName = name, RoomType = type, OwnerId = caller.UserId };
                if (type == PRIVATE)
                    room.MemberIds.Add(caller.UserId);
                ServerStore.Rooms.Add(room);
                return ToChatRoom(room);
            }
        }

        /// <summary>Every public room.</summary>
        public ChatRoom[] getPublicRooms(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Rooms, r => r.RoomType == PUBLIC, ToChatRoom);
        }

        /// <summary>The private rooms the caller owns or is invited to, alone or through an agency or global group.</summary>
        public ChatRoom[] getPrivateRooms(string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Rooms, r => r.RoomType == PRIVATE && IsInvited(r, caller.UserId), ToChatRoom);
        }

        /// <summary>The room's record; fault "InvalidRoomException" for an unknown room.</summary>
        public ChatRoomProfile getRoomProfile(string roomJid, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                return new ChatRoomProfile { chatRoom = ToChatRoom(ServerStore.KnownRoom(roomJid)) };
        }

        /// <summary>Removes the room and ends it on the Jabber service; only its owner or a System Administrator may.</summary>
        public void removeRoom(string roomJid, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                RoomRecord room = OwnedRoom(roomJid, caller);
                ServerStore.Rooms.Remove(room);
                JabberRouter.DestroyRoom(room.Jid);
            }
        }

        /// <summary>Keeps the room when it is empty, or not; only its owner or a System Administrator may.</summary>
        public void modifyChatRoom(string roomJid, bool keepAlive, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                OwnedRoom(roomJid, caller).KeepAlive = keepAlive;
        }

        /// <summary>The users invited to a private room, the owner among them.</summary>
        public User[] getPrivateRoomMembers(string roomJid, bool includeGroupMembers, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                RoomRecord room = ServerStore.KnownRoom(roomJid);
                List<User> result = new List<User>();
                foreach (string id in room.MemberIds)
                {
                    UserRecord user = ServerStore.FindUser(id);
                    if (user != null)
                        result.Add(new User { userId = user.UserId, firstName = user.FirstName, lastName = user.LastName });
                }
                return result.ToArray();
            }
        }

        /// <summary>The agency groups invited to a private room.</summary>
        public Group[] getPrivateRoomGroups(string roomJid, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                List<Group> result = new List<Group>();
                foreach (string id in ServerStore.KnownRoom(roomJid).GroupIds)
                {
                    GroupRecord group = ServerStore.AgencyGroup(id);
                    if (group != null)
                        result.Add(new Group { groupId = group.GroupId, groupName = group.GroupName, groupAgencyId = group.AgencyId });
                }
                return result.ToArray();
            }
        }

        /// <summary>The global groups invited to a private room.</summary>
        public GlobalGroup[] getPrivateRoomGlobalGroups(string roomJid, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                List<GlobalGroup> result = new List<GlobalGroup>();
                foreach (string id in ServerStore.KnownRoom(roomJid).GlobalGroupIds)
                {
                    GroupRecord group = ServerStore.FindGroup(id, null);
                    if (group != null)
                        result.Add(new GlobalGroup { globalGroupId = group.GroupId, globalGroupName = group.GroupName });
                }
                return result.ToArray();
            }
        }

        /// <summary>Replaces the users invited to the owner's private room; fault "InvalidUserException", changing nothing, for an unknown user.</summary>
        public void setRoomMembers(string[] userIds, string roomJid, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                RoomRecord room = OwnedRoom(roomJid, caller);
                List<string> ids = new List<string>();
                foreach (string id in userIds ?? new string[0])
                    ids.Add(ServerStore.KnownUser(id).UserId);
                room.MemberIds = ids;
            }
        }

        /// <summary>Replaces the agency groups invited to the owner's private room; fault "InvalidGroupException", changing nothing, for an unknown group.</summary>
        public void setRoomGroups(string[] groupIds, string roomJid, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                RoomRecord room = OwnedRoom(roomJid, caller);
                List<string> ids = new List<string>();
                foreach (string id in groupIds ?? new string[0])
                {
                    if (ServerStore.AgencyGroup(id) == null)
                        throw Faults.Fault("InvalidGroupException", "Unknown group '" + id + "'.");
                    ids.Add(id);
                }
                room.GroupIds = ids;
            }
        }

        /// <summary>setRoomGroups with the token before the group ids.</summary>
        public void setRoomGroups2(string roomJid, string securityToken, string[] groupIds)
        {
            setRoomGroups(groupIds, roomJid, securityToken);
        }

        /// <summary>Replaces the global groups invited to the owner's private room; fault "InvalidGroupException", changing nothing, for an unknown group.</summary>
        public void setRoomGlobalGroups2(string roomJid, string securityToken, string[] globalGroupIds)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                RoomRecord room = OwnedRoom(roomJid, caller);
                List<string> ids = new List<string>();
                foreach (string id in globalGroupIds ?? new string[0])
                {
                    if (ServerStore.FindGroup(id, null) == null)
                        throw Faults.Fault("InvalidGroupException", "Unknown global group '" + id + "'.");
                    ids.Add(id);
                }
                room.GlobalGroupIds = ids;
            }
        }

        /// <summary>The room, if the caller owns it or is a System Administrator; else fault "PermissionDeniedException". Call inside the lock.</summary>
        private static RoomRecord OwnedRoom(string roomJid, UserRecord caller)
        {
            RoomRecord room = ServerStore.KnownRoom(roomJid);
            if (!string.Equals(room.OwnerId, caller.UserId, StringComparison.OrdinalIgnoreCase) && !ServerStore.HasRole(caller, SYSTEM_ADMINISTRATOR))
                throw Faults.Fault("PermissionDeniedException", "Only the owner of the room '" + room.RoomName + "' may change it.");
            return room;
        }

        /// <summary>Whether the user is invited to the room, alone or through a group. Call inside the lock.</summary>
        private static bool IsInvited(RoomRecord room, string userId)
        {
            Predicate<string> same = id => string.Equals(id, userId, StringComparison.OrdinalIgnoreCase);
            if (same(room.OwnerId) || room.MemberIds.Exists(same))
                return true;
            if (room.GroupIds.Exists(id => ServerStore.AgencyGroup(id)?.MemberIds.Exists(same) == true))
                return true;
            return room.GlobalGroupIds.Exists(id => ServerStore.FindGroup(id, null)?.MemberIds.Exists(same) == true);
        }

        /// <summary>The room as the client reads it. Call inside the lock.</summary>
        private static ChatRoom ToChatRoom(RoomRecord room)
        {
            return new ChatRoom
            {
                roomJid = room.Jid, roomName = room.RoomName, roomType = room.RoomType, roomOwnerId = room.OwnerId,
                numberOfUser = JabberRouter.OccupantCount(room.Jid), roomActivationTime = room.Created,
                expiration = room.KeepAlive ? 0 : 1
            };
        }
    }

    /// <summary>A chat room.</summary>
    public class ChatRoom
    {
        /// <summary>Full room JID, room@conference.server.</summary>
        public string roomJid;
        public string roomName;
        /// <summary>"PUBLIC" or "PRIVATE".</summary>
        public string roomType;
        public string roomOwnerId;
        public int numberOfUser;
        public DateTime? roomActivationTime;
        /// <summary>0 if the room is kept alive when empty, else 1 (it expires).</summary>
        public int expiration;
    }

    /// <summary>A room's details.</summary>
    public class ChatRoomProfile
    {
        public ChatRoom chatRoom;
    }

    /// <summary>A user invited to a room.</summary>
    public class User
    {
        public string userId;
        public string firstName;
        public string lastName;
    }

    /// <summary>An agency group invited to a room.</summary>
    public class Group
    {
        public string groupId;
        public string groupName;
        public string groupAgencyId;
    }

    /// <summary>A global group invited to a room.</summary>
    public class GlobalGroup
    {
        public string globalGroupId;
        public string globalGroupName;
    }
}
