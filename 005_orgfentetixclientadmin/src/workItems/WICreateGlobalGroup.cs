/*
 * Work item that creates a global group from a name, a description and member IDs through the
 * agency admin service. It returns the new group's ID string.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WICreateGlobalGroup : NetworkWorkItem
    {
        private string myGroupName;
        private string myGroupDescr;
        /// <summary>
        /// Member IDs are stored by reference and sent as they stand at execution time.
        /// </summary>
        private string[] myMemberIds;

        public WICreateGlobalGroup(string groupName, string groupDescr, string[] memberIds,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myGroupName = groupName;
            myGroupDescr = groupDescr;
            myMemberIds = memberIds;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.CreateGlobalGroup();
        }

        private object CreateGlobalGroup()
        {
            // New proxy per execution, passed through Util.FixUpWebSvc first.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdminAPI =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdminAPI);

            // No agency ID is sent, only the group's own data and the current token. Any service
            // exception propagates out.
            string groupId = agencyAdminAPI.createGlobalGroup(
                myGroupName, myGroupDescr, myMemberIds,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return groupId;
        }
    }
}
