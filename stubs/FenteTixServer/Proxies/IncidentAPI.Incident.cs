// Part of the stand-in for the FenteTix server: the IncidentAPI's incident record, as the map
// window reads it (its web methods come with the incidents part).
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
    }
}
