/*
 * Work item that creates an incident subtype under a parent incident type through the system admin
 * service. It returns the new subtype's ID string.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WICreateIncidentSubType : NetworkWorkItem
    {
        private string myParentIncidentTypeId;
        private string myIncidentSubTypeName;
        private string myIncidentSubTypeDescr;

        /// <summary>
        /// Parent type ID comes first, then the subtype name and description, the same order sent
        /// to the service.
        /// </summary>
        public WICreateIncidentSubType(string parentIncidentTypeId, string incidentSubTypeName, string incidentSubTypeDescr,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myParentIncidentTypeId = parentIncidentTypeId;
            myIncidentSubTypeName = incidentSubTypeName;
            myIncidentSubTypeDescr = incidentSubTypeDescr;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.CreateIncidentSubType();
        }

        private object CreateIncidentSubType()
        {
            // Incident subtypes use SystemAdminAPIService, the same proxy class as incident types
            // and skills.
            org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService systemAdminAPI =
                new org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(systemAdminAPI);

            // string.Empty is replaced by the service reply before it is returned. If the call
            // returns normally, the result is exactly what createIncidentSubType gave, including
            // null.
            string incidentSubTypeId = string.Empty;
            incidentSubTypeId = systemAdminAPI.createIncidentSubType(myParentIncidentTypeId, myIncidentSubTypeName, myIncidentSubTypeDescr,
                    CMCFManager.GetInstance().CMM.SecurityToken);
            return incidentSubTypeId;
        }
    }
}
