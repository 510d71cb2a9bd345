// Part of the stand-in for the FenteTix server: the SystemMessageAPI web service (the system's and the
// agencies' messages), run in-process against the store.
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.SystemMessageAPI
{
    /// <summary>System and agency messages. Url is ignored.</summary>
    [WebServiceBinding(Name = "SystemMessageAPIServiceSoapBinding")]
    public partial class SystemMessageAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public SystemMessageAPIService()
        {
        }

        /// <summary>The system messages.</summary>
        public Message[] getSystemLevelMessages(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Messages, m => true, m => new Message { id = m.Id, messageRawText = m.Text });
        }

        /// <summary>The agency's messages, null when it has none (the editor then says so); fault "InvalidAgencyException" for an unknown agency.</summary>
        public Message[] getAgencyLevelMessages(string agencyId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
                ServerStore.KnownAgency(agencyId);
            Message[] messages = ServerStore.Select(ServerStore.AgencyMessages, m => m.AgencyId == agencyId, m => new Message { id = m.Id, messageRawText = m.Text });
            return messages.Length > 0 ? messages : null;
        }

        /// <summary>Sets the system message of this id (added if new).</summary>
        public void setSystemMessage(int id, string text, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                MessageRecord message = ServerStore.Messages.Find(m => m.Id == id);
                if (message == null)
                    ServerStore.Messages.Add(message = new MessageRecord { Id = id });
                message.Text = text;
            }
        }

        /// <summary>Sets the agency's message of this id (added if new); fault "InvalidAgencyException" for an unknown agency.</summary>
        public void setAgencyMessage(int id, string agencyId, string text, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                ServerStore.KnownAgency(agencyId);
                AgencyMessageRecord message = ServerStore.AgencyMessages.Find(m => m.Id == id && m.AgencyId == agencyId);
                if (message == null)
                    ServerStore.AgencyMessages.Add(message = new AgencyMessageRecord { Id = id, AgencyId = agencyId });
                message.Text = text;
            }
        }
    }

    /// <summary>A system or agency message.</summary>
    public class Message
    {
        public int id;
        public string messageRawText;
    }
}
