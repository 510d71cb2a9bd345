// Part of the stand-in for the FenteTix server: what the chat room web services ask of the Jabber
// router's rooms (how many are in one, and a room's end).
using System.Collections.Generic;

namespace FenteTixServer.Jabber
{
    internal static partial class JabberRouter
    {
        /// <summary>How many sessions are in the room now. Call inside the store lock.</summary>
        public static int OccupantCount(string roomJid)
        {
            Room room;
            return myRooms.TryGetValue(RoomJid(roomJid), out room) ? room.Occupants.Count : 0;
        }

        /// <summary>Ends a room: every occupant gets its unavailable presence, and its archive goes. Call inside the store lock.</summary>
        public static void DestroyRoom(string roomJid)
        {
            string jid = RoomJid(roomJid);
            Room room;
            if (!myRooms.TryGetValue(jid, out room))
                return;
            foreach (JabberSession occupant in new List<JabberSession>(room.Occupants.Keys))
                Leave(occupant, jid, room);
            myRooms.Remove(jid);
        }
    }
}
