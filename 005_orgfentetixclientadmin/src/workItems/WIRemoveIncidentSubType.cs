/*
 * Removes an incident subtype from its parent incident type through the SystemAdminAPI service.
 * The parent and subtype ids are fixed at construction. On success the subtype id is returned, so
 * the code handling completion can tell which subtype went away; a service exception propagates
 * instead.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIRemoveIncidentSubType : NetworkWorkItem
    {
        private string myIncidentSubTypeId;
        private string myParentIncidentTypeId;

        public WIRemoveIncidentSubType
        (
        
            string parentIncidentTypeId,
            string incidentSubTypeId,
            uint priority,
            uint maxRetries,
            uint retryInterval
         )
            :
            base(priority, maxRetries, retryInterval)
        {
            myIncidentSubTypeId = incidentSubTypeId;
            myParentIncidentTypeId = parentIncidentTypeId;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return DeactivateIncidentSubType();
        }


        private object
        DeactivateIncidentSubType
        (
        )
        {
            ws.SystemAdminAPI.SystemAdminAPIService wsService =
               new ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(wsService);

            wsService.removeIncidentSubType(myParentIncidentTypeId, myIncidentSubTypeId, CMCFManager.GetInstance().CMM.SecurityToken);
            // The result is the id that was sent, not anything returned by the service.
            return myIncidentSubTypeId;
        }
    }
}
