// Part of the stand-in for the FenteTix server: the files attached to an incident, as its profile
// (getIncident's resourceProfiles) carries them for the incident screen.
using System.Collections.Generic;
using System.Web.Services.Protocols;
using FenteTixServer.Store;
using org.fentetix.client.ws.FileAPI;

namespace org.fentetix.client.ws.IncidentAPI
{
    public partial class IncidentAPIService : SoapHttpClientProtocol
    {
        /// <summary>The incident's attached files, as ResourceProfiles. Call inside the store lock.</summary>
        private static object[] FilesOf(string incidentId)
        {
            List<object> profiles = new List<object>();
            List<string> fileIds;
            if (ServerStore.IncidentFiles.TryGetValue(incidentId, out fileIds))
            {
                foreach (string fileId in fileIds)
                {
                    FileRecord file = ServerStore.Files[fileId];
                    profiles.Add(new ResourceProfile { id = file.Id, resourceName = file.Name, size = file.Size, description = file.Description, ownerId = file.OwnerId });
                }
            }
            return profiles.ToArray();
        }
    }
}
