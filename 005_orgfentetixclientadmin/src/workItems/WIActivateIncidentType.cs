/*
 * Work item that activates an incident type through the system admin service. It sends the stored
 * type ID with the current security token and returns null when the call completes.
 */
using org.fentetix.cmcf;
using log4net;
using System.Reflection;

namespace org.fentetix.client.admin.workItems
{
    public class WIActivateIncidentType : NetworkWorkItem
    {
        /// <summary>
        /// Logger named after this class, created once when the type is first used.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string myIncidentTypeId;

        public WIActivateIncidentType(string incidentTypeId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myIncidentTypeId = incidentTypeId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.ActivateIncidentType();
        }

        private object ActivateIncidentType()
        {
            // Incident types go through SystemAdminAPIService, not the agency service used for
            // groups and units.
            org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService systemAdminAPI =
                new org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(systemAdminAPI);

            // A failing call throws out of this method, so no null result is produced in that
            // case.
            systemAdminAPI.activateIncidentType(myIncidentTypeId,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
