/*
 * Work item that activates one agency unit through the agency admin service. It yields null once
 * the call returns, and it lets any service exception propagate.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIActivateAgencyUnit : NetworkWorkItem
    {
        private string myAgencyId;
        private string myUnitId;

        /// <summary>
        /// Unit ID is the first parameter and agency ID the second, the reverse of the field
        /// declaration order.
        /// </summary>
        public WIActivateAgencyUnit(string unitId, string agencyId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myUnitId = unitId;
            myAgencyId = agencyId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.ActivateAgencyUnit();
        }

        private object ActivateAgencyUnit()
        {
            // A new proxy is created per execution and passed through Util.FixUpWebSvc before use.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdminAPI =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdminAPI);
            
            // The security token is fetched at this moment, so a token replaced after construction
            // is the one sent.
            agencyAdminAPI.activateAgencyUnit(myUnitId,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
