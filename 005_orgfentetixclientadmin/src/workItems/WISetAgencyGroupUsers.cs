/*
 * Replaces the membership of an agency group through the AgencyAdminAPI service. The group id,
 * agency id and array of member ids are stored at construction and sent together when the item
 * executes. The result is always null, so completion handlers learn of failure only through a
 * thrown exception.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WISetAgencyGroupUsers : NetworkWorkItem
    {
        private string myGroupId;
        private string myAgencyID;
        /// <summary>
        /// Holds the caller's array itself, not a copy, so changes to it made before execution are
        /// what gets sent.
        /// </summary>
        private string[] myMemberIds;

        public WISetAgencyGroupUsers
        (
            string groupId,
            string agencyId,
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
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return SetAgencyGroupUsers();
        }


        private object
        SetAgencyGroupUsers
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(wsService);

            wsService.setAgencyGroupUsers(myGroupId,
                                  myAgencyID,
                                  myMemberIds,
                                                CMCFManager.GetInstance().CMM.SecurityToken);
            // Null is returned whether or not the service did anything.
            return null;
        }
    }

}
