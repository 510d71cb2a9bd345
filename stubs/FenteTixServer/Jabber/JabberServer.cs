// Part of the stand-in for the FenteTix server: the entry point of its Jabber (XMPP) service.
namespace FenteTixServer.Jabber
{
    /// <summary>The server's Jabber service, run in-process.</summary>
    public static class JabberServer
    {
        /// <summary>The server's domain: users are user@ServerName, rooms room@conference.ServerName.</summary>
        internal const string ServerName = "fentetix.local";

        /// <summary>Opens a new session; the service runs in-process, so serverAddress is not used.</summary>
        public static IJabberConnection Connect(string serverAddress)
        {
            return new JabberSession();
        }
    }
}
