/*
 * Work item that lists one agency's groups through the agency admin service. It returns the Group
 * array the service sends back. A flag set at construction chooses whether inactive groups are
 * included.
 */
using System.Windows.Forms;
using org.fentetix.cmcf;
using org.fentetix.client.ws.AgencyAdminAPI;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetAgencyGroups : NetworkWorkItem
    {
        private string myUserID;
        private string myAgencyID;
        /// <summary>
        /// Passed straight to the service as its include-inactive argument.
        /// </summary>
        private bool myIncludeInactive;

        public WIGetAgencyGroups(string agencyID, bool includeInactive,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myAgencyID = agencyID;
            myIncludeInactive = includeInactive;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetAgencyGroups();
        }

        private object GetAgencyGroups()
        {
            // New proxy each run, passed through Util.FixUpWebSvc first.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdmin =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdmin);

            // The array is returned as received; an empty or null reply is handed back unchanged.
            Group[] groups = agencyAdmin.getAgencyGroups(myAgencyID, myIncludeInactive,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return groups;
        }
    }
}
