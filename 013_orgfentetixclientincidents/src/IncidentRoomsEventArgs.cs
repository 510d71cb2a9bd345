using System;

using IncidentAPI = org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Profile of an incident's chat rooms.
    /// </summary>
    public class IncidentRoomsEventArgs : EventArgs
    {
        public readonly IncidentRoomsProfile RoomProfile;

        /// Constructor of the profile.
        /// <param name="incidentRoomsProfile">Profile.</param>
        public IncidentRoomsEventArgs(IncidentRoomsProfile incidentRoomsProfile)
        {
            RoomProfile = incidentRoomsProfile;
        }
    }

    /// <summary>
    /// The chat rooms of an incident, with a message when asking for them or changing them failed.
    /// </summary>
    public class IncidentRoomsProfile
    {
        public readonly string RequesterIncidentId;
        public readonly IncidentAPI.IncidentRoom[] IncidentRoomsArray;
        public readonly string Message;

        /// Constructor of the profile.
        /// <param name="requesterIncidentId">Incident identifier.</param>
        /// <param name="incidentRoomsArray">The rooms.</param>
        /// <param name="message">Why the request failed; empty when it did not.</param>
        public IncidentRoomsProfile(string requesterIncidentId, IncidentAPI.IncidentRoom[] incidentRoomsArray, string message)
        {
            RequesterIncidentId = requesterIncidentId;
            IncidentRoomsArray = incidentRoomsArray;
            Message = message;
        }
    }

    /// <summary>
    /// The log of an incident.
    /// </summary>
    public class IncidentLogProfile
    {
        public readonly string IncidentID;
        public readonly org.fentetix.client.ws.IncidentWebServiceAPI.incidentLog[] IncidentLogArray;

        /// Constructor of the profile.
        /// <param name="incidentId">Incident identifier.</param>
        /// <param name="incidentLogArray">The log's entries, oldest first.</param>
        public IncidentLogProfile(string incidentId, org.fentetix.client.ws.IncidentWebServiceAPI.incidentLog[] incidentLogArray)
        {
            IncidentID = incidentId;
            IncidentLogArray = incidentLogArray;
        }
    }
}
