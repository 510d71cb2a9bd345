/*
 * Retrieves a single incident type profile by id from the SystemAdminAPI service. The id is
 * captured in the constructor. When ExecNetworkWorkItem runs, a new proxy is built, prepared with
 * Util.FixUpWebSvc and queried with the session's current security token. The IncidentTypeProfile
 * it returns is passed back as the work item's result.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetIncidentType : NetworkWorkItem
    {
        private string myIncidentTypeID;
        public WIGetIncidentType
        (
            string incidentTypeID,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myIncidentTypeID = incidentTypeID;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return GetIncidentType();
        }


        private object
        GetIncidentType
        (
        )
        {
            ws.SystemAdminAPI.SystemAdminAPIService wsService =
                new ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(wsService);

            // Whatever getIncidentType returns, or throws, reaches the caller without checks or
            // conversion.
            ws.SystemAdminAPI.IncidentTypeProfile result =
                wsService.getIncidentType(myIncidentTypeID,
                                          CMCFManager.GetInstance().CMM.SecurityToken);
            return result;
        }
    }
}
