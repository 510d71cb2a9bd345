/*
 * Modifies an agency group through the AgencyAdminAPI modifyAgencyGroup operation. It sends the
 * group id, agency id, new name, new description and member id array in a single call. Everything
 * except the security token is fixed at construction, and the token is read when the item
 * executes. The method always returns null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIUpdateAgencyGroup : NetworkWorkItem
    {
        private string myGroupName;
        private string myGroupDescr;
        private string myGroupId;
        private string myAgencyID;
        /// <summary>
        /// Held by reference; the array's contents at execution time are what the service receives
        /// as the group's members.
        /// </summary>
        private string[] myMemberIds;

        public WIUpdateAgencyGroup
        (
            string groupId,
            string agencyId,
            string groupName,
            string groupDescr,
            string[] memberIds,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myAgencyID = agencyId;
            myGroupId = groupId;
            myMemberIds = memberIds;
            myGroupDescr = groupDescr;
            myGroupName = groupName;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return UpdateAgencyGroup();
        }


        private object
        UpdateAgencyGroup
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(wsService);

            // Name, description and members are updated in one request, so the call either
            // succeeds as a whole or throws.
            wsService.modifyAgencyGroup(myGroupId,
                                  myAgencyID,
                                  myGroupName,
                                  myGroupDescr,
                                  myMemberIds,
                                  CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }

}
