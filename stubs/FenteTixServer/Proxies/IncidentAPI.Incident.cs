// Part of the stand-in for the FenteTix server: the IncidentAPI's incident record, as the map
// window and the incidents part read it.
using System;

namespace org.fentetix.client.ws.IncidentAPI
{
    /// <summary>An incident.</summary>
    public class Incident
    {
        /// <summary>Id of the incident.</summary>
        public string incidentId;
        /// <summary>Name of the incident.</summary>
        public string incidentName;
        /// <summary>The id shown to users.</summary>
        public string incidentDisplayId;
        /// <summary>Latitude of the incident's location, as text.</summary>
        public string latitude;
        /// <summary>Longitude of the incident's location, as text.</summary>
        public string longitude;
        /// <summary>The state the incident is in (shown before the display id).</summary>
        public string incidentStateId;
        /// <summary>Full JID of the incident's main chat room.</summary>
        public string defaultRoomId;
        /// <summary>User id of the originator.</summary>
        public string ownerId;
        /// <summary>SearchAPI location id of the county the incident is in.</summary>
        public string incidentLocationId;
        /// <summary>"open", or "closed".</summary>
        public string status;
        /// <summary>When the incident was created (UTC).</summary>
        public DateTime? incidentActivationTime;
        /// <summary>Ids of its types and sub-types.</summary>
        public string[] incidentTypes;
    }
}
