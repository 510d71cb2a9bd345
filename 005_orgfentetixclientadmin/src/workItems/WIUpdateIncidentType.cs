/*
 * Renames or re-describes an incident type through the SystemAdminAPI modifyIncidentType
 * operation. The id, name and description are captured at construction. The security token is read
 * when ExecNetworkWorkItem runs. On success the incident type id is returned, giving completion
 * handlers the key of the record that changed.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIUpdateIncidentType : NetworkWorkItem
    {
        private string myIncidentTypeName;
        private string myIncidentTypeDescr;
        private string myIncidentTypeId;

        public WIUpdateIncidentType
        (
            string incidentTypeId,
            string incidentTypeName,
            string incidentTypeDescr,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myIncidentTypeId = incidentTypeId;
            myIncidentTypeDescr = incidentTypeDescr;
            myIncidentTypeName = incidentTypeName;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return UpdateIncidentType();
        }


        private object
        UpdateIncidentType
        (
        )
        {
            ws.SystemAdminAPI.SystemAdminAPIService wsService =
                new ws.SystemAdminAPI.SystemAdminAPIService();
            Util.FixUpWebSvc(wsService);
            
            wsService.modifyIncidentType(myIncidentTypeId,
                                                        myIncidentTypeName,
                                                        myIncidentTypeDescr,
                                                        CMCFManager.GetInstance().CMM.SecurityToken);
            // The id returned is the one passed in; the service's own response, if any, is not
            // used, and exceptions from the call propagate.
            return myIncidentTypeId;
        }
    }
}
