// Part of the stand-in for the FenteTix server: IQ stanzas its query systems send to a user.
using System.Xml;
using FenteTixServer.Store;

namespace FenteTixServer.Jabber
{
    internal static partial class JabberRouter
    {
        /// <summary>Delivers an IQ stanza from the server itself to every session of the user.</summary>
        public static void SendFromServer(UserRecord user, XmlElement query)
        {
            lock (ServerStore.SyncRoot)
            {
                foreach (JabberSession s in mySessions)
                {
                    if (s.User == user)
                        s.Deliver(new Stanza { Kind = StanzaKind.IQ, From = JabberServer.ServerName, To = BareJid(user), Query = (XmlElement)query.CloneNode(true) });
                }
            }
        }
    }
}
