// Part of the stand-in for the FenteTix server: the message router of its Jabber service (sign-in,
// roster, presence, one-to-one and room messages, room archives, IQ and AVL locations).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using FenteTixServer.Store;

namespace FenteTixServer.Jabber
{
    /// <summary>Routes stanzas between sessions. Its state is guarded by ServerStore.SyncRoot.</summary>
    internal static partial class JabberRouter
    {
        /// <summary>A room's occupants (session → nick) and its archive.</summary>
        private class Room
        {
            public readonly Dictionary<JabberSession, string> Occupants = new Dictionary<JabberSession, string>();
            public readonly List<ArchivedMessage> Archive = new List<ArchivedMessage>();
        }

        private static readonly List<JabberSession> mySessions = new List<JabberSession>();
        /// <summary>User id → one-to-one messages kept until the user signs in.</summary>
        private static readonly Dictionary<string, List<Stanza>> myOffline = new Dictionary<string, List<Stanza>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Room JID → room.</summary>
        private static readonly Dictionary<string, Room> myRooms = new Dictionary<string, Room>(StringComparer.OrdinalIgnoreCase);

        /// <summary>user@server.</summary>
        public static string BareJid(UserRecord user)
        {
            return user.UserId + "@" + JabberServer.ServerName;
        }

        /// <summary>Signs the session in, announces it as available and hands it the messages kept for the user.</summary>
        public static string Login(JabberSession session, string username, string password, string resource)
        {
            JabberSession replaced;
            lock (ServerStore.SyncRoot)
            {
                if (session.User != null)
                    throw new InvalidOperationException("The session is already signed in.");
                UserRecord user = ServerStore.CheckPassword(username, password);
                if (user == null)
                    throw new JabberAuthenticationException("Unknown user or wrong password.");
                session.User = user;
                session.Resource = string.IsNullOrEmpty(resource) ? "FenteTix" : resource;
                session.Available = true;
                replaced = mySessions.Find(s => s.User == user && s.Resource == session.Resource);
                mySessions.Add(session);
                if (replaced != null)
                    Remove(replaced);
                BroadcastPresence(session);
                List<Stanza> kept;
                if (myOffline.TryGetValue(user.UserId, out kept))
                {
                    myOffline.Remove(user.UserId);
                    foreach (Stanza stanza in kept)
                        session.Deliver(stanza);
                }
            }
            // A second sign-in with the same resource drops the older session, as XMPP does.
            if (replaced != null)
                replaced.Close(true);
            return session.FullJid;
        }

        /// <summary>Leaves every room and announces the session as unavailable.</summary>
        public static void Logout(JabberSession session)
        {
            lock (ServerStore.SyncRoot)
            {
                if (mySessions.Contains(session))
                    Remove(session);
            }
        }

        /// <summary>The user's contacts with their presence.</summary>
        public static RosterItem[] GetRoster(JabberSession session)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                List<RosterItem> result = new List<RosterItem>();
                foreach (string contactId in session.User.ContactIds)
                {
                    UserRecord contact = ServerStore.FindUser(contactId);
                    if (contact != null)
                        result.Add(new RosterItem { Jid = BareJid(contact), Name = contact.FullName, Online = IsAvailable(contact) });
                }
                return result.ToArray();
            }
        }

        /// <summary>Adds a known user to the roster and sends the session that user's presence.</summary>
        public static void Subscribe(JabberSession session, string bareJid)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                UserRecord contact = UserOf(bareJid);
                if (contact == null)
                    return;
                if (!session.User.ContactIds.Exists(id => SameId(id, contact.UserId)))
                    session.User.ContactIds.Add(contact.UserId);
                DeliverPresenceOf(contact, session);
            }
        }

        /// <summary>Sends the session the current presence of a user.</summary>
        public static void ProbePresence(JabberSession session, string bareJid)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                UserRecord user = UserOf(bareJid);
                if (user != null)
                    DeliverPresenceOf(user, session);
                else
                    session.Deliver(new Stanza { Kind = StanzaKind.Presence, From = bareJid, To = BareJid(session.User), Available = false });
            }
        }

        /// <summary>Records the session's presence and announces it.</summary>
        public static void SendPresence(JabberSession session, bool available)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                session.Available = available;
                BroadcastPresence(session);
            }
        }

        /// <summary>Delivers a Chat stanza to every session of the receiver, or keeps it until the receiver signs in.</summary>
        public static void SendMessage(JabberSession session, string toBareJid, string body)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                UserRecord receiver = UserOf(toBareJid);
                if (receiver == null)
                    return;
                List<JabberSession> sessions = mySessions.FindAll(s => s.User == receiver);
                foreach (JabberSession s in sessions)
                    s.Deliver(new Stanza { Kind = StanzaKind.Chat, From = session.FullJid, To = BareJid(receiver), Body = body });
                if (sessions.Count == 0)
                {
                    List<Stanza> kept;
                    if (!myOffline.TryGetValue(receiver.UserId, out kept))
                        myOffline[receiver.UserId] = kept = new List<Stanza>();
                    kept.Add(new Stanza { Kind = StanzaKind.Chat, From = session.FullJid, To = BareJid(receiver), Body = body, TimeStamp = DateTime.Now });
                }
            }
        }

        /// <summary>
        /// Enters a room (made on first use): the session gets the other occupants' presence and the
        /// messages of the last historySeconds as delayed GroupChat stanzas; every occupant gets its presence.
        /// </summary>
        public static void JoinRoom(JabberSession session, string roomJid, string nick, int historySeconds)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                string jid = RoomJid(roomJid);
                Room room;
                if (!myRooms.TryGetValue(jid, out room))
                    myRooms[jid] = room = new Room();
                if (string.IsNullOrEmpty(nick))
                    nick = session.User.UserId;
                foreach (KeyValuePair<JabberSession, string> occupant in room.Occupants)
                {
                    if (occupant.Key != session)
                        session.Deliver(new Stanza { Kind = StanzaKind.Presence, From = jid + "/" + occupant.Value, To = jid, Available = true });
                }
                room.Occupants[session] = nick;
                DeliverToRoom(room, new Stanza { Kind = StanzaKind.Presence, From = jid + "/" + nick, To = jid, Available = true });
                DateTime since = DateTime.Now.AddSeconds(-historySeconds);
                foreach (ArchivedMessage message in room.Archive)
                {
                    if (historySeconds > 0 && message.TimeStamp >= since)
                        session.Deliver(new Stanza { Kind = StanzaKind.GroupChat, From = jid + "/" + message.FromUser, To = jid, Body = message.Body, TimeStamp = message.TimeStamp });
                }
            }
        }

        /// <summary>Leaves a room; the occupants and the session get its unavailable presence.</summary>
        public static void LeaveRoom(JabberSession session, string roomJid)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                Room room;
                if (myRooms.TryGetValue(RoomJid(roomJid), out room))
                    Leave(session, RoomJid(roomJid), room);
            }
        }

        /// <summary>Archives a room message and delivers it to every occupant, the sender too.</summary>
        public static void SendRoomMessage(JabberSession session, string roomJid, string body)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                string jid = RoomJid(roomJid);
                Room room;
                string nick;
                if (!myRooms.TryGetValue(jid, out room) || !room.Occupants.TryGetValue(session, out nick))
                    throw new InvalidOperationException("Not an occupant of " + jid + ".");
                room.Archive.Add(new ArchivedMessage { Index = room.Archive.Count + 1, FromUser = session.User.UserId, Body = body, TimeStamp = DateTime.Now });
                DeliverToRoom(room, new Stanza { Kind = StanzaKind.GroupChat, From = jid + "/" + nick, To = jid, Body = body });
            }
        }

        /// <summary>Copies of the room's archived messages (numbered from 1) with Index ≥ startIndex.</summary>
        public static ArchivedMessage[] GetArchive(JabberSession session, string roomJid, int startIndex)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                List<ArchivedMessage> result = new List<ArchivedMessage>();
                Room room;
                if (myRooms.TryGetValue(RoomJid(roomJid), out room))
                {
                    foreach (ArchivedMessage m in room.Archive)
                    {
                        if (m.Index >= startIndex)
                            result.Add(new ArchivedMessage { Index = m.Index, FromUser = m.FromUser, Body = m.Body, TimeStamp = m.TimeStamp });
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>Delivers an IQ stanza to the session with that full JID, or to every session of a bare JID's user.</summary>
        public static void SendIQ(JabberSession session, string toJid, XmlElement query)
        {
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                UserRecord receiver = UserOf(toJid);
                int slash = toJid.IndexOf('/');
                string resource = slash < 0 ? null : toJid.Substring(slash + 1);
                foreach (JabberSession s in mySessions)
                {
                    if (s.User == receiver && (resource == null || s.Resource == resource))
                        s.Deliver(new Stanza { Kind = StanzaKind.IQ, From = session.FullJid, To = BareJid(receiver), Query = (XmlElement)query.CloneNode(true) });
                }
            }
        }

        /// <summary>
        /// Delivers an AVL position as a Location stanza to every other signed-in session. From is the
        /// published id (userId); an empty longitude and latitude mean removal and arrive as NaN.
        /// </summary>
        public static void SendLocation(JabberSession session, string userId, string longitude, string latitude, string agency, string discipline, string fullName)
        {
            double lon = Coordinate(longitude), lat = Coordinate(latitude);
            lock (ServerStore.SyncRoot)
            {
                CheckSignedIn(session);
                foreach (JabberSession s in mySessions)
                {
                    if (s != session)
                    {
                        s.Deliver(new Stanza
                        {
                            Kind = StanzaKind.Location, From = userId, To = BareJid(s.User), Longitude = lon, Latitude = lat,
                            Agency = agency, Discipline = discipline, FullName = fullName
                        });
                    }
                }
            }
        }

        private static void Remove(JabberSession session)
        {
            foreach (KeyValuePair<string, Room> room in myRooms)
            {
                if (room.Value.Occupants.ContainsKey(session))
                    Leave(session, room.Key, room.Value);
            }
            mySessions.Remove(session);
            session.Available = false;
            BroadcastPresence(session);
        }

        private static void Leave(JabberSession session, string jid, Room room)
        {
            string nick;
            if (!room.Occupants.TryGetValue(session, out nick))
                return;
            DeliverToRoom(room, new Stanza { Kind = StanzaKind.Presence, From = jid + "/" + nick, To = jid, Available = false });
            room.Occupants.Remove(session);
        }

        private static void DeliverToRoom(Room room, Stanza stanza)
        {
            foreach (JabberSession occupant in room.Occupants.Keys)
            {
                occupant.Deliver(new Stanza { Kind = stanza.Kind, From = stanza.From, To = stanza.To, Body = stanza.Body, Available = stanza.Available });
            }
        }

        /// <summary>Tells every session with the user in its roster whether the user is now available.</summary>
        private static void BroadcastPresence(JabberSession from)
        {
            bool available = IsAvailable(from.User);
            foreach (JabberSession s in mySessions)
            {
                if (s.User.ContactIds.Exists(id => SameId(id, from.User.UserId)))
                    s.Deliver(new Stanza { Kind = StanzaKind.Presence, From = from.FullJid, To = BareJid(s.User), Available = available });
            }
        }

        private static void DeliverPresenceOf(UserRecord user, JabberSession to)
        {
            JabberSession first = mySessions.Find(s => s.User == user);
            string from = first != null ? first.FullJid : BareJid(user);
            to.Deliver(new Stanza { Kind = StanzaKind.Presence, From = from, To = BareJid(to.User), Available = IsAvailable(user) });
        }

        /// <summary>A user is available while one of its sessions is. Call inside the lock.</summary>
        public static bool IsAvailable(UserRecord user)
        {
            return mySessions.Exists(s => s.User == user && s.Available);
        }

        /// <summary>The user of user@server[/resource] (or of a plain user id), or null.</summary>
        private static UserRecord UserOf(string jid)
        {
            if (string.IsNullOrEmpty(jid))
                return null;
            int slash = jid.IndexOf('/');
            string bare = slash < 0 ? jid : jid.Substring(0, slash);
            int at = bare.IndexOf('@');
            if (at >= 0 && !string.Equals(bare.Substring(at + 1), JabberServer.ServerName, StringComparison.OrdinalIgnoreCase))
                return null;
            return ServerStore.FindUser(at < 0 ? bare : bare.Substring(0, at));
        }

        /// <summary>room@conference.server, lower case, for a room JID or a bare room id.</summary>
        private static string RoomJid(string roomJid)
        {
            int slash = roomJid.IndexOf('/');
            string bare = slash < 0 ? roomJid : roomJid.Substring(0, slash);
            return (bare.Contains("@") ? bare : bare + "@conference." + JabberServer.ServerName).ToLowerInvariant();
        }

        private static double Coordinate(string value)
        {
            double result;
            if (string.IsNullOrEmpty(value))
                return double.NaN;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                return result;
            return double.Parse(value, NumberStyles.Float, CultureInfo.CurrentCulture);
        }

        private static bool SameId(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static void CheckSignedIn(JabberSession session)
        {
            if (session.User == null || !mySessions.Contains(session))
                throw new InvalidOperationException("The session is not signed in.");
        }
    }
}
