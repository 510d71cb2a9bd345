/*
 * Work item that activates a global group, identified by its ID alone, through the agency admin
 * service. It returns null on completion.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIActivateGlobalGroup : NetworkWorkItem
    {
        private string myGlobalGroupId;

        public WIActivateGlobalGroup(string globalGroupId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myGlobalGroupId = globalGroupId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.ActivateGlobalGroup();
        }

        private object ActivateGlobalGroup()
        {
            // A new proxy is built and passed through Util.FixUpWebSvc on each execution, before
            // the service call.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdminAPI =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdminAPI);

            // Any exception from the service leaves ExecNetworkWorkItem unhandled here.
            agencyAdminAPI.activateGlobalGroup(myGlobalGroupId,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
