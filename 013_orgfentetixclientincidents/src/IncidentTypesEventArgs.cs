using System;
using System.Reflection;

using org.fentetix.client.ws;
using IncidentAPI = org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Profile of the incident types.
    /// </summary>
    public class IncidentTypesEventArgs : EventArgs
    {
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public readonly IncidentTypesProfile TypesProfile;

        /// Constructor for the profile.
        /// <param name="incidentTypesProfile">Profile to set.</param>
        public IncidentTypesEventArgs(IncidentTypesProfile incidentTypesProfile)
        {
            TypesProfile = incidentTypesProfile;
        }
    }

    /// <summary>
    /// Incident types profile.
    /// </summary>
    public class IncidentTypesProfile
    {
        public readonly string RequesterIncidentId;
        public readonly IncidentAPI.IncidentType[] incidentTypesArray;

        /// Constructor for the profile.
        /// <param name="requesterIncidentId">Identifier of the incident.</param>
        /// <param name="incidentTypesArray">Array of the incident types.</param>
        public IncidentTypesProfile(string requesterIncidentId, IncidentAPI.IncidentType[] incidentTypesArray)
        {
            RequesterIncidentId = requesterIncidentId;
            this.incidentTypesArray = incidentTypesArray;
        }
    }
}
