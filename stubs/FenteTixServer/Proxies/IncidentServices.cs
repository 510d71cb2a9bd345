// Part of the stand-in for the FenteTix server: the IncidentWebServiceAPI web service (the live list
// of incidents, incident creation and the incident log), run in-process on the incident store.
// Its lane-closure calls come with the lanes part.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;
using IncidentAPI = org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.ws.IncidentWebServiceAPI
{
    /// <summary>An incident of the live list.</summary>
    public class incident
    {
        public string incidentId;
        public string incidentName;
        public string incidentDisplayId;
        public string incidentStateId;
        public string defaultRoomId;
        public string ownerId;
        public string incidentLocationId;
        public string status;
        public string latitude;
        public string longitude;
        public DateTime? incidentActivationTime;
        public string[] incidentTypes;
    }

    /// <summary>A new incident, as createIncident takes it.</summary>
    public class incidentFragment
    {
        public string incidentName;
        public string agencyId;
        public incidentType[] incidentTypes;
    }

    /// <summary>An incident type with the ids of its chosen sub-types.</summary>
    public class incidentType
    {
        public string id;
        public string[] subTypeIds;
    }

    /// <summary>An entry of an incident's log.</summary>
    public class incidentLog
    {
        /// <summary>When the entry was written (UTC).</summary>
        public DateTime logDate;
        /// <summary>When the server stored it (UTC).</summary>
        public DateTime insertDate;
        /// <summary>Who wrote it: user/resource.</summary>
        public string userId;
        public string logSummary;
        public string logEntry;
    }

    /// <summary>The live incident list, incident creation and the incident log. Url is ignored.</summary>
    [WebServiceBinding(Name = "IncidentServicesSoapBinding")]
    public partial class IncidentServices : SoapHttpClientProtocol
    {
        /// <summary>Creates the proxy.</summary>
        public IncidentServices()
        {
        }

        /// <summary>Every open incident.</summary>
        public incident[] getIncidentListLive(string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            return ServerStore.Select(ServerStore.Incidents, i => i.Status != "closed", i =>
            {
                IncidentAPI.Incident x = IncidentAPI.IncidentAPIService.ToIncident(i);
                return new incident
                {
                    incidentId = x.incidentId, incidentName = x.incidentName, incidentDisplayId = x.incidentDisplayId,
                    incidentStateId = x.incidentStateId, defaultRoomId = x.defaultRoomId, ownerId = x.ownerId,
                    incidentLocationId = x.incidentLocationId, status = x.status, latitude = x.latitude, longitude = x.longitude,
                    incidentActivationTime = x.incidentActivationTime, incidentTypes = x.incidentTypes
                };
            });
        }

        /// <summary>
        /// Creates an open incident of the caller (who joins it) in the fragment's agency, else the
        /// caller's, with its types and sub-types and a main room; the new incident is published.
        /// </summary>
        public incident createIncident(incidentFragment fragment, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            List<string> typeIds = new List<string>();
            foreach (incidentType type in fragment.incidentTypes ?? new incidentType[0])
            {
                typeIds.Add(type.id);
                typeIds.AddRange(type.subTypeIds ?? new string[0]);
            }
            string id = ServerStore.CreateIncident(fragment.incidentName, fragment.agencyId, typeIds, user);
            return new incident { incidentId = id };
        }

        /// <summary>The incident's log, oldest first.</summary>
        public incidentLog[] getIncidentLog(string incidentId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                return ServerStore.KnownIncident(incidentId).Log.ConvertAll(l => new incidentLog
                {
                    logDate = l.Date, insertDate = l.Date, userId = l.UserId, logSummary = l.Summary, logEntry = l.Entry
                }).ToArray();
            }
        }

        /// <summary>
        /// Adds an entry (of a "user" or the "system") to the incident's log; the change is published.
        /// Fault "IncidentLogException" for an empty text.
        /// </summary>
        /// <returns>True.</returns>
        public bool addIncidentLog(string incidentId, string resourceName, string entryType, string text, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
                throw Faults.Fault("IncidentLogException", "addIncidentLog - the entry is empty");
            ServerStore.ChangeIncident(incidentId, i => i.Log.Add(new IncidentLogRecord
            {
                UserId = resourceName, Summary = entryType == "user" ? text.Trim() : entryType + ": " + text.Trim(), Entry = text.Trim()
            }));
            return true;
        }
    }
}
