// Stand-in for the FenteTix server's Jabber (XMPP) service: the one small interface through which
// the client's CMMController (006) talks to the in-process message router of stubs/FenteTixServer.
using System;
using System.Xml;

namespace FenteTixServer.Jabber
{
    /// <summary>What a stanza carries.</summary>
    public enum StanzaKind { Chat, GroupChat, Presence, IQ, Location, PubSub }

    /// <summary>One stanza delivered to a session.</summary>
    public class Stanza : EventArgs
    {
        public StanzaKind Kind;
        /// <summary>Full JID of the sender: user@server/resource, or room@conference.server/nick for a room.</summary>
        public string From;
        /// <summary>Bare JID of the receiver (user or room).</summary>
        public string To;
        public string Body;
        /// <summary>When it was sent; DateTime.MinValue for a live message, the original time for a delayed one.</summary>
        public DateTime TimeStamp = DateTime.MinValue;
        /// <summary>Presence: true = available, false = unavailable.</summary>
        public bool Available;
        /// <summary>IQ: the &lt;query&gt; child element.</summary>
        public XmlElement Query;
        /// <summary>Location: longitude, latitude and the sender's details.</summary>
        public double Longitude, Latitude;
        public string Agency, Discipline, FullName;
    }

    /// <summary>A roster entry: a contact of the signed-in user with its current presence.</summary>
    public class RosterItem
    {
        public string Jid;
        public string Name;
        public bool Online;
    }

    /// <summary>A room message kept in the room's archive.</summary>
    public class ArchivedMessage
    {
        public int Index;
        public string FromUser;
        public string Body;
        public DateTime TimeStamp;
    }

    /// <summary>Raised by Login when the user is unknown or the password is wrong.</summary>
    public class JabberAuthenticationException : Exception
    {
        public JabberAuthenticationException(string message) : base(message) { }
    }

    /// <summary>One client session with the Jabber service.</summary>
    public interface IJabberConnection : IDisposable
    {
        /// <summary>The server's domain name, as used in JIDs (user@ServerName, room@conference.ServerName).</summary>
        string ServerName { get; }
        bool IsConnected { get; }
        /// <summary>Signs in and announces the session as available; returns the full JID. Throws JabberAuthenticationException.</summary>
        string Login(string username, string password, string resource);
        /// <summary>Leaves every room, announces the session as unavailable and closes it.</summary>
        void Logout();
        /// <summary>Raised for every stanza routed to this session.</summary>
        event EventHandler<Stanza> StanzaReceived;
        /// <summary>Raised when the server drops the session.</summary>
        event EventHandler Disconnected;

        RosterItem[] GetRoster();
        /// <summary>Adds the contact to the roster; its presence follows as a Presence stanza.</summary>
        void Subscribe(string bareJid);
        /// <summary>Asks for a user's presence; the answer comes as a Presence stanza.</summary>
        void ProbePresence(string bareJid);
        void SendPresence(bool available);
        /// <summary>One-to-one message; kept and delivered at sign-in when the receiver is offline.</summary>
        void SendMessage(string toBareJid, string body);
        /// <summary>Joins a room; the room's messages of the last historySeconds come as delayed GroupChat stanzas.</summary>
        void JoinRoom(string roomJid, string nick, int historySeconds);
        void LeaveRoom(string roomJid);
        /// <summary>Room message, delivered to every occupant, the sender too, and archived.</summary>
        void SendRoomMessage(string roomJid, string body);
        /// <summary>The room's archived messages from startIndex on.</summary>
        ArchivedMessage[] GetArchive(string roomJid, int startIndex);
        /// <summary>Sends an IQ stanza with its &lt;query&gt; child to another session.</summary>
        void SendIQ(string toJid, XmlElement query);
        /// <summary>Publishes an AVL position to the location node; an empty longitude and latitude remove it.</summary>
        void SendLocation(string userId, string longitude, string latitude, string agency, string discipline, string fullName);
    }
}
