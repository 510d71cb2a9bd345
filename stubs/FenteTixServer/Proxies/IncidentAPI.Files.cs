// Part of the stand-in for the FenteTix server: the IncidentAPI's calls that attach uploaded files
// to an incident and detach them (the other incident calls are in IncidentAPI.cs).
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.IncidentAPI
{
    public partial class IncidentAPIService : SoapHttpClientProtocol
    {
        /// <summary>Attaches the uploaded file to the incident (once); fault "ResourceNotFoundException" for an unknown file.</summary>
        public void addResourceToIncident(string incidentId, string resourceId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                ServerStore.UploadedFile(resourceId);
                List<string> files;
                if (!ServerStore.IncidentFiles.TryGetValue(incidentId, out files))
                    ServerStore.IncidentFiles[incidentId] = files = new List<string>();
                if (!files.Contains(resourceId))
                    files.Add(resourceId);
                FenteTixServer.Jabber.JabberRouter.PublishIncident(incidentId, "Update");
            }
        }

        /// <summary>Detaches the file from the incident; fault "ResourceNotFoundException" if it is not attached.</summary>
        public void removeResourceFromIncident(string incidentId, string resourceId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                List<string> files;
                if (!ServerStore.IncidentFiles.TryGetValue(incidentId, out files) || !files.Remove(resourceId))
                    throw Faults.Fault("ResourceNotFoundException", "No file '" + resourceId + "' in incident '" + incidentId + "'.");
                FenteTixServer.Jabber.JabberRouter.PublishIncident(incidentId, "Update");
            }
        }
    }
}
