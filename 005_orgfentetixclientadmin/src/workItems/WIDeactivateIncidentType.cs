/*
 * Work item that deactivates an incident type by calling removeIncidentType on the system admin
 * service. It returns null once the call completes.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.SystemAdminAPI;
using log4net;
using System.Reflection;

namespace org.fentetix.client.admin.workItems
{
    public class WIDeactivateIncidentType : NetworkWorkItem
    {
        /// <summary>
        /// Logger named after this class, created once per type.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string myIncidentTypeId;

        public WIDeactivateIncidentType(string incidentTypeId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myIncidentTypeId = incidentTypeId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.DeactivateIncidentType();
        }

        private object DeactivateIncidentType()
        {
            // Incident types are handled by SystemAdminAPIService, not the agency service.
            org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService systemAdminAPI =
                new org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(systemAdminAPI);

            // Deactivation maps to the service's remove call; any failure throws out of this
            // method.
            systemAdminAPI.removeIncidentType(myIncidentTypeId,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
