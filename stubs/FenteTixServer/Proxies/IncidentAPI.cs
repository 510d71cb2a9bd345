// Part of the stand-in for the FenteTix server: the IncidentAPI web service (incidents, their
// participants, chat rooms and types), run in-process on the incident store (Store/ServerStore.Incidents.cs).
// Its file calls (addResourceToIncident, removeResourceFromIncident) come with the files part.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.IncidentAPI
{
    /// <summary>A chat room of an incident.</summary>
    public class IncidentRoom
    {
        /// <summary>Room id, with or without "@conference.server".</summary>
        public string incidentRoomId;
        public string incidentRoomName;
        public string roomOwnerId;
        /// <summary>A ChatRoomType name, e.g. "Incident" or "PrivateIncident".</summary>
        public string roomType;
        public DateTime? roomActivationTime;
        public int numberOfUser;
    }

    /// <summary>The properties an incident profile carries beside its incident.</summary>
    public class IncidentProperties
    {
        public string incidentDescription;
    }

    /// <summary>An incident with everything the incident screen shows of it.</summary>
    public class IncidentProfile : IncidentProperties
    {
        public Incident incident;
        public string agencyId;
        public string source;
        public string sourceId;
        public string subSource;
        /// <summary>Hours the incident is kept after its last change.</summary>
        public string expiration;
        public Address address;
        public string latitude;
        public string longitude;
        /// <summary>The incident's types, each with the sub-types it has.</summary>
        public IncidentType[] incidentTypes;
        /// <summary>Files of the incident (kept by the files part).</summary>
        public object[] resourceProfiles;
    }

    /// <summary>The changeable part of an incident, as modifyIncident takes it.</summary>
    public class IncidentForm
    {
        public string agencyId;
        public string incidentName;
        public string incidentDescription;
        public string source;
        public string sourceId;
        public string subSource;
        public string expiration;
        public Address address;
        public string incidentLocationId;
        public string latitude;
        public string longitude;
    }

    /// <summary>A street address.</summary>
    public class Address
    {
        public int streetNumber;
        public string streetName, streetPrefix, streetType, streetSuffix;
        public string crossStreetName, crossStreetPrefix, crossStreetType, crossStreetSuffix;
        public string city, state, zip;

        /// <summary>A copy of the address.</summary>
        public Address Copy()
        {
            return (Address)MemberwiseClone();
        }
    }

    /// <summary>An incident type with its sub-types.</summary>
    public class IncidentType
    {
        public string incidentTypeId;
        public string incidentTypeName;
        public string incidentTypeStatus;
        public IncidentSubType[] incidentSubType;
    }

    /// <summary>A sub-type of an incident type.</summary>
    public class IncidentSubType
    {
        public string incidentTypeId;
        public string incidentTypeName;
    }

    /// <summary>A participant of an incident.</summary>
    public class UserActiveProfile
    {
        public ParticipantUser user;
        public ParticipantAgency currentAgency;
    }

    /// <summary>The user of a participant.</summary>
    public class ParticipantUser
    {
        public string userId;
        public string firstName;
        public string lastName;
    }

    /// <summary>The agency a participant works for now.</summary>
    public class ParticipantAgency
    {
        public string agencyId;
        public string agencyName;
    }

    /// <summary>Incidents, their participants and rooms, for the signed-in user. Url is ignored.</summary>
    [WebServiceBinding(Name = "IncidentAPIServiceSoapBinding")]
    public partial class IncidentAPIService : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public IncidentAPIService()
        {
        }

        /// <summary>The open incidents the caller has joined.</summary>
        public Incident[] getJoinedIncidents(string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Incidents, i => i.Status != "closed" && i.Participants.Contains(user.UserId), ToIncident);
        }

        /// <summary>The incident's profile; fault "IncidentNotFoundException" for an unknown id.</summary>
        public IncidentProfile getIncident(string incidentId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                IncidentRecord record = ServerStore.KnownIncident(incidentId);
                return new IncidentProfile
                {
                    incident = ToIncident(record), agencyId = record.AgencyId, source = record.Source,
                    sourceId = record.SourceId, subSource = record.SubSource, expiration = record.Expiration,
                    address = record.Address.Copy(), latitude = record.Latitude, longitude = record.Longitude,
                    incidentDescription = record.Description, incidentTypes = TypesOf(record.TypeIds, false),
                    resourceProfiles = FilesOf(incidentId)
                };
            }
        }

        /// <summary>The active incident types, each with its active sub-types.</summary>
        public IncidentType[] getIncidentTypes(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                return TypesOf(ServerStore.IncidentTypes.ConvertAll(t => t.Id), true);
            }
        }

        /// <summary>The users who have joined the incident, with the agency each works for now.</summary>
        public UserActiveProfile[] getIncidentMembers2(string incidentId, bool activeOnly, bool includeOffline, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                List<UserActiveProfile> result = new List<UserActiveProfile>();
                foreach (string userId in ServerStore.KnownIncident(incidentId).Participants)
                {
                    UserRecord member = ServerStore.FindUser(userId);
                    AgencyRecord agency = ServerStore.FindAgency(member.CurrentAgencyId ?? member.HomeAssociation.AgencyId);
                    result.Add(new UserActiveProfile
                    {
                        user = new ParticipantUser { userId = member.UserId, firstName = member.FirstName, lastName = member.LastName },
                        currentAgency = new ParticipantAgency { agencyId = agency.AgencyId, agencyName = agency.AgencyName }
                    });
                }
                return result.ToArray();
            }
        }

        /// <summary>The incident's chat rooms (full room JIDs), each with its number of occupants.</summary>
        public IncidentRoom[] getIncidentRooms(string incidentId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                IncidentRecord record = ServerStore.KnownIncident(incidentId);
                return record.Rooms.ConvertAll(r => new IncidentRoom
                {
                    incidentRoomId = ServerStore.IncidentRoomJid(r.RoomId), incidentRoomName = r.Name, roomOwnerId = r.OwnerId,
                    roomType = r.RoomType, roomActivationTime = r.Created,
                    numberOfUser = FenteTixServer.Jabber.JabberRouter.OccupantCount(r.RoomId)
                }).ToArray();
            }
        }

        /// <summary>Adds the caller to the incident's participants; the change is published.</summary>
        public void joinIncident(string incidentId, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            ServerStore.ChangeIncident(incidentId, i =>
            {
                if (!i.Participants.Contains(user.UserId))
                    i.Participants.Add(user.UserId);
            });
        }

        /// <summary>Takes the caller off the incident's participants; the change is published.</summary>
        public void leaveIncident(string incidentId, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            ServerStore.ChangeIncident(incidentId, i => i.Participants.Remove(user.UserId));
        }

        /// <summary>
        /// Replaces the incident's details, location and types (typeIds: types and sub-types; unknown
        /// ids are left out) with the form's; the change is published. Fault
        /// "IncidentModificationException" for an empty name.
        /// </summary>
        public void modifyIncident(string incidentId, IncidentForm form, string securityToken, string[] typeIds)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            if (form == null || string.IsNullOrEmpty(form.incidentName) || form.incidentName.Trim().Length == 0)
                throw Faults.Fault("IncidentModificationException", "modifyIncident - the incident needs a name");
            ServerStore.ChangeIncident(incidentId, i =>
            {
                i.Name = form.incidentName.Trim();
                i.Description = form.incidentDescription;
                i.Source = form.source;
                i.SourceId = form.sourceId;
                i.SubSource = form.subSource;
                i.Expiration = form.expiration;
                i.Address = form.address != null ? form.address.Copy() : new Address();
                i.LocationId = form.incidentLocationId ?? i.LocationId;
                i.Latitude = form.latitude;
                i.Longitude = form.longitude;
                if (typeIds != null)
                    i.TypeIds = new List<string>(Array.FindAll(typeIds, id => ServerStore.IncidentTypes.Exists(t => t.Id == id || t.SubTypes.Exists(s => s.Id == id))));
                i.Log.Add(new IncidentLogRecord { UserId = user.UserId, Summary = "Incident modified", Entry = "Incident modified by " + user.UserId + "." });
            });
        }

        /// <summary>
        /// Closes the incident and takes it off the active ones; the removal is published. Only its
        /// originator may, and only when nobody else has joined it (faults "IncidentRemovalException").
        /// </summary>
        /// <returns>True.</returns>
        public bool removeIncident(string incidentId, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            ServerStore.RemoveIncident(incidentId, user);
            return true;
        }

        /// <summary>
        /// Adds a chat room to the incident (its Jabber room name starts with "incident") and returns
        /// its full JID. Fault "InvalidRoomNameException" for an empty name or one the incident has.
        /// </summary>
        public string createIncidentRoom(string incidentId, string roomName, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            return ServerStore.IncidentRoomJid(ServerStore.AddIncidentRoom(incidentId, roomName, user));
        }

        /// <summary>
        /// Removes an incident's chat room (not a main room). Faults "IncidentRoomNotEmptyException"
        /// while somebody is in the room, "IncidentRoomNotFoundException" for an unknown room.
        /// </summary>
        public void removeIncidentRoom(string roomId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            ServerStore.RemoveIncidentRoom(roomId);
        }

        /// <summary>The record as an Incident. Call inside the lock.</summary>
        internal static Incident ToIncident(IncidentRecord i)
        {
            return new Incident
            {
                incidentId = i.IncidentId, incidentName = i.Name, incidentDisplayId = i.DisplayId, incidentStateId = i.StateId,
                defaultRoomId = ServerStore.IncidentRoomJid(i.Rooms.Find(r => r.IsMain)?.RoomId), ownerId = i.OwnerId,
                incidentLocationId = i.LocationId, status = i.Status, latitude = i.Latitude, longitude = i.Longitude,
                incidentActivationTime = i.ActivationTime, incidentTypes = i.TypeIds.ToArray()
            };
        }

        /// <summary>
        /// The types among these ids, each with those of its sub-types that are among the ids too;
        /// with all, the active types, each with all its active sub-types. Call inside the lock.
        /// </summary>
        private static IncidentType[] TypesOf(List<string> ids, bool all)
        {
            List<IncidentType> result = new List<IncidentType>();
            foreach (IncidentTypeRecord type in ServerStore.IncidentTypes)
            {
                if (!ids.Contains(type.Id) || (all && type.Status != "active"))
                    continue;
                List<CodeRecord> subTypes = type.SubTypes.FindAll(s => all ? s.Status == "active" : ids.Contains(s.Id));
                result.Add(new IncidentType
                {
                    incidentTypeId = type.Id, incidentTypeName = type.Name, incidentTypeStatus = type.Status,
                    incidentSubType = subTypes.ConvertAll(s => new IncidentSubType { incidentTypeId = s.Id, incidentTypeName = s.Name }).ToArray()
                });
            }
            return result.ToArray();
        }
    }
}
