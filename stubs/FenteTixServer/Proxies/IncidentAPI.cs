// Part of the stand-in for the FenteTix server: the IncidentAPI's incident room record (its web methods come with the incidents part).
using System;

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
}
