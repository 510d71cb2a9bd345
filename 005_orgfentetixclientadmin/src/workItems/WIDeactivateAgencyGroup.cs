/*
 * Work item that deactivates a group within an agency by calling removeAgencyGroup on the agency
 * admin service. It returns null once the call completes.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.AgencyAdminAPI;

namespace org.fentetix.client.admin.workItems
{
    public class WIDeactivateAgencyGroup : NetworkWorkItem
    {
        private string myAgencyId;
        private string myGroupId;

        /// <summary>
        /// Group ID first, agency ID second, the same order sent to removeAgencyGroup.
        /// </summary>
        public WIDeactivateAgencyGroup(string groupId, string agencyId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myGroupId = groupId;
            myAgencyId = agencyId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.DeactivateAgencyGroup();
        }

        private object DeactivateAgencyGroup()
        {
            // New proxy per execution, passed through Util.FixUpWebSvc before the call.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdmin =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdmin);

            // Deactivation is carried out by the service's remove operation; any exception it
            // raises propagates.
            agencyAdmin.removeAgencyGroup(myGroupId, myAgencyId,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
