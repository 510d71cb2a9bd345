using System;

using org.fentetix.client.ws;
using SearchAPI = org.fentetix.client.ws.SearchAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Selection event arguments when a tree node is selected.
    /// </summary>
    public class IncidentTreeSelectionEventArgs : EventArgs
    {
        public readonly SearchAPI.Location Location;
        public readonly string GuidIncidentId;

        /// Constructor for the selection.
        /// <param name="location">Location of the incident.</param>
        /// <param name="guidIncidentId">Incident identifier.</param>
        public IncidentTreeSelectionEventArgs(SearchAPI.Location location, string guidIncidentId)
        {
            Location = location;
            GuidIncidentId = guidIncidentId;
        }
    }
}
