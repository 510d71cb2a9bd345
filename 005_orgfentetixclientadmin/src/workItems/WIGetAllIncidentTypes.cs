/*
 * Work item that fetches all incident types through the system admin service, optionally including
 * inactive ones. It returns the IncidentType array it receives.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.SystemAdminAPI;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetAllIncidentTypes : NetworkWorkItem
    {
        /// <summary>
        /// Forwarded as the service's include-inactive argument.
        /// </summary>
        private bool myIncludeInactive;

        public WIGetAllIncidentTypes(bool includeInactive,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myIncludeInactive = includeInactive;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.GetAllIncidentTypes();
        }

        private object GetAllIncidentTypes()
        {
            // New proxy each run, passed through Util.FixUpWebSvc first.
            org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService systemAdminAPI =
                new org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(systemAdminAPI);

            // The array is returned exactly as received, with no filtering or sorting here.
            IncidentType[] resIncidentsDisp = systemAdminAPI.getAllIncidentTypes(myIncludeInactive,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return resIncidentsDisp;
        }
    }
}
