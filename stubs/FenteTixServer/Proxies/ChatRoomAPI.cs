// Part of the stand-in for the FenteTix server: the ChatRoomAPI's chat room record (its web methods come with the messaging part).
using System;

namespace org.fentetix.client.ws.ChatRoomAPI
{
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
        public int expiration;
    }
}
