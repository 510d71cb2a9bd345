/*
 * Wraps a single incident profile from the web-service layer as event data; the constructor sets
 * it once and handlers read it from the readonly field.
 */
using System;
using System.Reflection;

using org.fentetix.client.ws;
using IncidentAPI = org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Incident profile.
    /// </summary>
    public class IncidentProfileEventArgs : EventArgs
    {
        /// <summary>
        /// One logger, named after this class, is shared by all instances.
        /// </summary>
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public readonly IncidentAPI.IncidentProfile IncidentProfile;

        /// Constructor for the profile.
        /// <param name="incidentProfile">Profile.</param>
        public IncidentProfileEventArgs(IncidentAPI.IncidentProfile incidentProfile)
        {
            // Stored as passed, with no null check.
            IncidentProfile = incidentProfile;
        }
    }
}
