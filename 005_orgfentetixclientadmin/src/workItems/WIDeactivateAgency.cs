/*
 * Work item keyed by an agency ID that builds an agency admin proxy, passes it through
 * Util.FixUpWebSvc and returns null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIDeactivateAgency : NetworkWorkItem
    {
        /// <summary>
        /// Agency ID captured at construction.
        /// </summary>
        private string myAgencyId;

        public WIDeactivateAgency(string agencyId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myAgencyId = agencyId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.DeactivateAgency();
        }

        private object DeactivateAgency()
        {
            // A new proxy is created on each execution.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdmin =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdmin);
            
            // The result is always null.
            return null;
        }
    }
}
