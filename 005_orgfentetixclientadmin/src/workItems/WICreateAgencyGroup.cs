/*
 * Work item that creates a group within an agency through the agency admin service. It sends a
 * name, a description and member IDs, and it returns the new group's ID string from the service.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WICreateAgencyGroup : NetworkWorkItem
    {
        private string myGroupName;
        private string myAgencyID;
        private string myGroupDescr;
        /// <summary>
        /// Member ID array forwarded as given; an empty or null array reaches the service without a
        /// local check.
        /// </summary>
        private string[] myMemberIds;

        /// <summary>
        /// Parameter order is agency ID, name, description, members, which matches the order passed
        /// to createAgencyGroup.
        /// </summary>
        public WICreateAgencyGroup(string agencyID,
            string groupName, string groupDescr, string[] memberIds,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myAgencyID = agencyID;
            myGroupName = groupName;
            myGroupDescr = groupDescr;
            myMemberIds = memberIds;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.CreateAgencyGroup();
        }

        private object CreateAgencyGroup()
        {
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdminAPI =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdminAPI);

            // The token is read at call time; any service exception propagates and no ID is
            // returned.
            string groupId = agencyAdminAPI.createAgencyGroup(myAgencyID,
                myGroupName, myGroupDescr, myMemberIds,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return groupId;
        }
    }
}
