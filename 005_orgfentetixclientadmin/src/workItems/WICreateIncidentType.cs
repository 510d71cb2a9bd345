/*
 * Work item that creates a top-level incident type from a name and a description through the
 * system admin service. It returns the new type's ID string.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WICreateIncidentType : NetworkWorkItem
    {
        private string myIncidentTypeName;
        private string myIncidentTypeDescr;

        public WICreateIncidentType(string incidentTypeName, string incidentTypeDescr,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myIncidentTypeName = incidentTypeName;
            myIncidentTypeDescr = incidentTypeDescr;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.CreateIncidentType();
        }

        private object CreateIncidentType()
        {
            // New proxy each run, passed through Util.FixUpWebSvc before the call.
            org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService systemAdminAPI =
                new org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(systemAdminAPI);

            // The initial empty string is always overwritten when the call returns. If the call
            // throws, nothing is returned and the exception propagates.
            string incidentTypeId = string.Empty;
            incidentTypeId = systemAdminAPI.createIncidentType(myIncidentTypeName, myIncidentTypeDescr,
                    CMCFManager.GetInstance().CMM.SecurityToken);
            return incidentTypeId;
        }
    }
}
