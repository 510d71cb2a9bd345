using System;
using System.Reflection;

using org.fentetix.client.ws;
using IncidentAPI = org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Profile of incident participants.
    /// </summary>
    public class IncidentParticipantsEventArgs : EventArgs
    {
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(
                            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public readonly IncidentParticipantsProfile ParticipantsProfile;

        /// Constructor of the profile.
        /// <param name="incidentParticipantsProfile">Profile.</param>
        public IncidentParticipantsEventArgs(IncidentParticipantsProfile incidentParticipantsProfile)
        {
            ParticipantsProfile = incidentParticipantsProfile;
        }
    }

    /// <summary>
    /// Profile of incident participants.
    /// </summary>
    public class IncidentParticipantsProfile
    {
        public readonly string IncidentId;
        public readonly IncidentAPI.UserActiveProfile[] ParticipantsArray;

        /// Constructor of the profile.
        /// <param name="incidentId">Incident identifier.</param>
        /// <param name="participantsArray">Array of users participating in the incident.</param>
        public IncidentParticipantsProfile(string incidentId, IncidentAPI.UserActiveProfile[] participantsArray)
        {
            IncidentId = incidentId;
            ParticipantsArray = participantsArray;
        }
    }
}
