// Part of the stand-in for the FenteTix server: its Jabber service's pub-sub of incidents (every
// signed-in session gets the incident events) and the occupancy of incident rooms.
using System.Security;
using FenteTixServer.Store;

namespace FenteTixServer.Jabber
{
    internal static partial class JabberRouter
    {
        /// <summary>
        /// Delivers a PubSub stanza to every signed-in session: Body is the XEP-0060 event message
        /// of the node "incidents" with the incident's FenteTixIncident item. Call inside the lock.
        /// </summary>
        /// <param name="incidentId">The incident's id.</param>
        /// <param name="recordType">"New", "Update" or "Delete".</param>
        public static void PublishIncident(string incidentId, string recordType)
        {
            string id = SecurityElement.Escape(incidentId);
            foreach (JabberSession session in mySessions)
            {
                string body = "<message from='pubsub." + JabberServer.ServerName + "' to='" + BareJid(session.User) + "'>"
                    + "<event xmlns='http://jabber.org/protocol/pubsub#event'><items node='incidents'><item id='" + id + "'>"
                    + "<inc1:FenteTixIncident xmlns:inc1='http://fentetix.net/incident/1' xmlns:nc20='http://niem.gov/niem/niem-core/2.0' RecordType='" + recordType + "'>"
                    + "<nc20:ActivityIdentification><nc20:IdentificationID>" + id + "</nc20:IdentificationID></nc20:ActivityIdentification>"
                    + "</inc1:FenteTixIncident></item></items></event></message>";
                session.Deliver(new Stanza { Kind = StanzaKind.PubSub, From = "pubsub." + JabberServer.ServerName, To = BareJid(session.User), Body = body });
            }
        }
    }
}
