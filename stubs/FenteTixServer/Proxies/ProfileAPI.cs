// Part of the stand-in for the FenteTix server: the ProfileAPI web service, run in-process against the store.
using System;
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
                    string agencyId = contact.CurrentAgencyId ?? contact.HomeAssociation?.AgencyId;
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
            addContacts(new string[] { userId }, securityToken);
        }

        /// <summary>Adds the users to the caller's contacts; fault "InvalidUserException", adding none, if one is unknown.</summary>
        public void addContacts(string[] userIds, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                foreach (UserRecord contact in Users(userIds))
                {
                    if (!caller.ContactIds.Contains(contact.UserId))
                        caller.ContactIds.Add(contact.UserId);
                }
            }
        }

        /// <summary>Removes a user from the caller's contacts; fault "InvalidUserException" for an unknown user.</summary>
        public void removeContact(string userId, string securityToken)
        {
            removeContacts(new string[] { userId }, securityToken);
        }

        /// <summary>Removes the users from the caller's contacts; fault "InvalidUserException", removing none, if one is unknown.</summary>
        public void removeContacts(string[] userIds, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                foreach (UserRecord contact in Users(userIds))
                    caller.ContactIds.RemoveAll(id => string.Equals(id, contact.UserId, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Sets the location and unit the caller starts in when working for the agency; fault
        /// "InvalidAgencyException" if the caller is no member of it, "InvalidUnitException" for a unit
        /// that is not the agency's, "InvalidLocationException" for an unknown location.
        /// </summary>
        public void changeLoginDefaults(string locationId, string unitId, string agencyId, string securityToken)
        {
            UserRecord caller = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                AssociationRecord membership = caller.Associations.Find(a => a.AgencyId == agencyId);
                if (membership == null)
                    throw Faults.Fault("InvalidAgencyException", "'" + caller.UserId + "' is no member of agency '" + agencyId + "'.");
                if (!string.IsNullOrEmpty(unitId) && !ServerStore.FindAgency(agencyId).Units.Exists(u => u.UnitId == unitId))
                    throw Faults.Fault("InvalidUnitException", "Unit '" + unitId + "' is not one of agency '" + agencyId + "'.");
                if (!string.IsNullOrEmpty(locationId) && !ServerStore.Locations.Exists(l => l.LocationId == locationId))
                    throw Faults.Fault("InvalidLocationException", "Unknown location '" + locationId + "'.");
                membership.UnitId = string.IsNullOrEmpty(unitId) ? null : unitId;
                caller.DefaultLocationId = string.IsNullOrEmpty(locationId) ? null : locationId;
            }
        }

        /// <summary>The users of these ids; fault "InvalidUserException" for an unknown one. Call inside the lock.</summary>
        private static List<UserRecord> Users(string[] userIds)
        {
            List<UserRecord> users = new List<UserRecord>();
            foreach (string userId in userIds ?? new string[0])
                users.Add(ServerStore.KnownUser(userId));
            return users;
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

    /// <summary>A user of a contact profile.</summary>
    public class UserContactProfile
    {
        public User user;
    }
}
