// Part of the stand-in for the FenteTix server: its incident store (seeded from data/incidents.xml)
// and the work of the incident web services on it; every change is published to the signed-in
// users through the Jabber side's pub-sub.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using FenteTixServer.Jabber;
using org.fentetix.client.ws.IncidentAPI;

namespace FenteTixServer.Store
{
    /// <summary>A chat room of an incident; RoomId is its Jabber room name.</summary>
    internal class IncidentRoomRecord
    {
        public string RoomId;
        public string Name;
        public string OwnerId;
        public string RoomType;
        public bool IsMain;
        public DateTime Created = DateTime.UtcNow;
    }

    /// <summary>An entry of an incident's log.</summary>
    internal class IncidentLogRecord
    {
        public DateTime Date = DateTime.UtcNow;
        public string UserId;
        public string Summary;
        public string Entry;
    }

    /// <summary>An incident with its participants, rooms and log.</summary>
    internal class IncidentRecord
    {
        public string IncidentId, DisplayId, StateId, Name, Description, AgencyId, OwnerId, Status;
        public string LocationId, Latitude, Longitude, Source, SourceId, SubSource, Expiration;
        public DateTime ActivationTime;
        /// <summary>Ids of its types and sub-types.</summary>
        public List<string> TypeIds;
        public Address Address = new Address();
        /// <summary>User ids of who has joined it.</summary>
        public List<string> Participants;
        public List<IncidentRoomRecord> Rooms = new List<IncidentRoomRecord>();
        public List<IncidentLogRecord> Log = new List<IncidentLogRecord>();
    }

    internal static partial class ServerStore
    {
        /// <summary>The incidents, open and closed.</summary>
        public static readonly List<IncidentRecord> Incidents = LoadIncidents(SeedLoader.Load(SeedLoader.DataFolder(), "incidents.xml"));

        /// <summary>The prefix of an incident room's name, as the client tells incident rooms apart.</summary>
        private const string INCIDENT_ROOM_PREFIX = "incident";

        /// <summary>The incident of this id; fault "IncidentNotFoundException" for an unknown one. Call inside the lock.</summary>
        public static IncidentRecord KnownIncident(string incidentId)
        {
            IncidentRecord incident = Incidents.Find(i => i.IncidentId == incidentId);
            if (incident == null)
                throw Faults.Fault("IncidentNotFoundException", "Unknown incident '" + incidentId + "'.");
            return incident;
        }

        /// <summary>room@conference.server of a room name; null for null.</summary>
        public static string IncidentRoomJid(string roomId)
        {
            return roomId == null ? null : roomId + "@conference." + JabberServer.ServerName;
        }

        /// <summary>Changes an open incident inside the lock, then publishes the update.</summary>
        public static void ChangeIncident(string incidentId, Action<IncidentRecord> change)
        {
            lock (SyncRoot)
            {
                IncidentRecord incident = KnownIncident(incidentId);
                if (incident.Status == "closed")
                    throw Faults.Fault("IncidentClosedException", "The incident '" + incidentId + "' is closed.");
                change(incident);
                JabberRouter.PublishIncident(incidentId, "Update");
            }
        }

        /// <summary>Creates an open incident of the user, who joins it, with a main room; publishes it. Returns its id.</summary>
        public static string CreateIncident(string name, string agencyId, List<string> typeIds, UserRecord user)
        {
            lock (SyncRoot)
            {
                int number = 1001;
                while (Incidents.Exists(i => i.DisplayId == number.ToString()))
                    number++;
                LocationRecord location = Locations.Find(l => l.LocationId == (user.CurrentLocationId ?? user.DefaultLocationId));
                IncidentRecord incident = new IncidentRecord
                {
                    IncidentId = "INC" + number, DisplayId = number.ToString(), StateId = location?.StateId, Name = name ?? string.Empty,
                    AgencyId = agencyId ?? user.CurrentAgencyId ?? user.HomeAssociation?.AgencyId, OwnerId = user.UserId, Status = "open",
                    LocationId = location?.LocationId, ActivationTime = DateTime.UtcNow, TypeIds = typeIds,
                    Participants = new List<string> { user.UserId }
                };
                incident.Rooms.Add(new IncidentRoomRecord
                {
                    RoomId = INCIDENT_ROOM_PREFIX + incident.IncidentId.ToLowerInvariant(), Name = incident.Name + " Main Room",
                    OwnerId = user.UserId, RoomType = "Incident", IsMain = true
                });
                incident.Log.Add(new IncidentLogRecord { UserId = user.UserId, Summary = "Incident created", Entry = "Incident created by " + user.UserId + "." });
                Incidents.Add(incident);
                JabberRouter.PublishIncident(incident.IncidentId, "New");
                return incident.IncidentId;
            }
        }

        /// <summary>
        /// Closes an open incident and publishes its removal. Only its originator may, and only
        /// when no other user has joined it (faults "IncidentRemovalException").
        /// </summary>
        public static void RemoveIncident(string incidentId, UserRecord user)
        {
            lock (SyncRoot)
            {
                IncidentRecord incident = KnownIncident(incidentId);
                if (incident.Status == "closed")
                    throw Faults.Fault("IncidentRemovalException", "removeIncident - the incident is closed");
                if (!string.Equals(incident.OwnerId, user.UserId, StringComparison.OrdinalIgnoreCase))
                    throw Faults.Fault("IncidentRemovalException", "removeIncident - only the originator (" + incident.OwnerId + ") may remove the incident");
                if (incident.Participants.Exists(p => !string.Equals(p, user.UserId, StringComparison.OrdinalIgnoreCase)))
                    throw Faults.Fault("IncidentRemovalException", "removeIncident - active users are in the incident");
                incident.Status = "closed";
                incident.Participants.Clear();
                JabberRouter.PublishIncident(incidentId, "Delete");
            }
        }

        /// <summary>
        /// Adds a room to an open incident; its Jabber name is "incident" + the incident's id and a
        /// new suffix, so a removed room's archive is not a new room's. Fault "InvalidRoomNameException" for an empty name or one the incident has.
        /// Returns the room's name. The update is published.
        /// </summary>
        public static string AddIncidentRoom(string incidentId, string roomName, UserRecord user)
        {
            string name = (roomName ?? string.Empty).Trim();
            string roomId = null;
            ChangeIncident(incidentId, incident =>
            {
                if (name.Length == 0 || incident.Rooms.Exists(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)))
                    throw Faults.Fault("InvalidRoomNameException", "createIncidentRoom - invalid room name '" + name + "'");
                roomId = INCIDENT_ROOM_PREFIX + incident.IncidentId.ToLowerInvariant() + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                incident.Rooms.Add(new IncidentRoomRecord { RoomId = roomId, Name = name, OwnerId = user.UserId, RoomType = "Incident" });
            });
            return roomId;
        }

        /// <summary>
        /// Removes an incident's room (a room JID or name); faults "IncidentRoomNotFoundException" for
        /// an unknown or main room, "IncidentRoomNotEmptyException" while somebody is in it. The
        /// update is published.
        /// </summary>
        public static void RemoveIncidentRoom(string roomJid)
        {
            string roomId = (roomJid ?? string.Empty).Split('@')[0].ToLowerInvariant();
            lock (SyncRoot)
            {
                IncidentRecord incident = Incidents.Find(i => i.Rooms.Exists(r => r.RoomId == roomId && !r.IsMain));
                if (incident == null)
                    throw Faults.Fault("IncidentRoomNotFoundException", "removeIncidentRoom - no incident room '" + roomJid + "'");
                if (JabberRouter.OccupantCount(roomId) > 0)
                    throw Faults.Fault("IncidentRoomNotEmptyException", string.Empty);
                ChangeIncident(incident.IncidentId, i => i.Rooms.RemoveAll(r => r.RoomId == roomId));
            }
        }

        private static List<IncidentRecord> LoadIncidents(XmlElement root)
        {
            List<IncidentRecord> result = new List<IncidentRecord>();
            foreach (XmlElement e in SeedLoader.Children(root, "incident"))
            {
                IncidentRecord incident = new IncidentRecord
                {
                    IncidentId = e.GetAttribute("id"), DisplayId = e.GetAttribute("displayId"), StateId = e.GetAttribute("stateId"),
                    Name = e.GetAttribute("name"), AgencyId = e.GetAttribute("agencyId"), OwnerId = e.GetAttribute("ownerId"),
                    Status = e.GetAttribute("status"), LocationId = e.GetAttribute("locationId"), Latitude = e.GetAttribute("latitude"),
                    Longitude = e.GetAttribute("longitude"), Source = e.GetAttribute("source"), SourceId = e.GetAttribute("sourceId"),
                    SubSource = e.GetAttribute("subSource"), Expiration = e.GetAttribute("expiration"),
                    ActivationTime = DateTime.Parse(e.GetAttribute("activated"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal),
                    TypeIds = Ids(e, "types"), Participants = Ids(e, "participants")
                };
                foreach (XmlElement d in SeedLoader.Children(e, "description"))
                    incident.Description = d.InnerText;
                foreach (XmlElement a in SeedLoader.Children(e, "address"))
                {
                    incident.Address = new Address
                    {
                        streetNumber = int.Parse(a.GetAttribute("streetNumber")), streetName = a.GetAttribute("streetName"),
                        streetType = a.GetAttribute("streetType"), crossStreetName = a.GetAttribute("crossStreetName"),
                        crossStreetType = a.GetAttribute("crossStreetType"), city = a.GetAttribute("city"),
                        state = a.GetAttribute("state"), zip = a.GetAttribute("zip")
                    };
                }
                foreach (XmlElement r in SeedLoader.Children(e, "room"))
                {
                    incident.Rooms.Add(new IncidentRoomRecord
                    {
                        RoomId = r.GetAttribute("id"), Name = r.GetAttribute("name"), OwnerId = r.GetAttribute("ownerId"),
                        RoomType = r.GetAttribute("type"), IsMain = r.GetAttribute("main") == "true", Created = incident.ActivationTime
                    });
                }
                foreach (XmlElement l in SeedLoader.Children(e, "log"))
                {
                    incident.Log.Add(new IncidentLogRecord
                    {
                        Date = DateTime.Parse(l.GetAttribute("date"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal),
                        UserId = l.GetAttribute("userId"), Summary = l.GetAttribute("summary"), Entry = l.InnerText
                    });
                }
                result.Add(incident);
            }
            return result;
        }

        private static List<string> Ids(XmlElement e, string name)
        {
            return new List<string>(e.GetAttribute(name).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
