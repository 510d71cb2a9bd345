// Part of the stand-in for the FenteTix server: the ProfileAPI web service, run in-process against the store.
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Jabber;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.ProfileAPI
{
    /// <summary>The signed-in user's contact list. Url is ignored.</summary>
    [WebServiceBinding(Name = "ProfileAPIServiceSoapBinding")]
    public class ProfileAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public ProfileAPIService()
        {
        }

        /// <summary>The caller's contacts with the agency each works in now.</summary>
        public UserActiveProfile[] getContacts2(string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            List<UserActiveProfile> result = new List<UserActiveProfile>();
            lock (ServerStore.SyncRoot)
            {
                foreach (string contactId in caller.ContactIds)
                {
                    UserRecord contact = ServerStore.FindUser(contactId);
                    if (contact == null)
                        continue;
                    string agencyId = contact.CurrentAgencyId
                        ?? (contact.Associations.Count > 0 ? contact.Associations[0].AgencyId : null);
                    result.Add(new UserActiveProfile
                    {
                        user = new User
                        {
                            userId = contact.UserId, firstName = contact.FirstName, lastName = contact.LastName,
                            jid = JabberRouter.BareJid(contact)
                        },
                        currentAgency = new ProfileAgency { agencyId = agencyId }
                    });
                }
            }
            return result.ToArray();
        }

        /// <summary>Adds a user to the caller's contacts; fault "InvalidUserException" for an unknown user.</summary>
        public void addContact(string userId, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                UserRecord contact = ServerStore.FindUser(userId);
                if (contact == null)
                    throw Faults.Fault("InvalidUserException", "Unknown user '" + userId + "'.");
                if (!caller.ContactIds.Contains(contact.UserId))
                    caller.ContactIds.Add(contact.UserId);
            }
        }
    }

    /// <summary>A contact and the agency they work in now.</summary>
    public class UserActiveProfile
    {
        public User user;
        public ProfileAgency currentAgency;
    }

    /// <summary>A user of a contact list.</summary>
    public class User
    {
        public string userId;
        public string firstName;
        public string lastName;
        /// <summary>Bare Jabber id, user@server.</summary>
        public string jid;
    }

    /// <summary>The agency a contact works in now.</summary>
    public class ProfileAgency
    {
        public string agencyId;
    }
}
