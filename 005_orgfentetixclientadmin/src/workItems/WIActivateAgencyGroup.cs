/*
 * Work item that asks the agency admin service to activate one group inside an agency. It returns
 * null when the call completes, so the only outcomes it reports are a null result or a thrown
 * exception.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIActivateAgencyGroup : NetworkWorkItem
    {
        private string myAgencyGroupId;
        private string myAgencyId;

        /// <summary>
        /// Group ID first, agency ID second; both are strings, so a swapped call still compiles.
        /// </summary>
        public WIActivateAgencyGroup(string agencyGroupId, string agencyId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myAgencyGroupId = agencyGroupId;
            myAgencyId = agencyId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.ActivateAgencyGroup();
        }

        private object ActivateAgencyGroup()
        {
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdminAPI =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdminAPI);

            // Arguments go out in the same group-then-agency order the constructor takes, with the
            // token read at execution time.
            agencyAdminAPI.activateAgencyGroup(myAgencyGroupId, myAgencyId,
                    CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
