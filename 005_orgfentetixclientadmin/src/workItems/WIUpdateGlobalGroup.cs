/*
 * Modifies a global group through the AgencyAdminAPI modifyGlobalGroup operation, sending its id,
 * new name, new description and member id array. Unlike the agency-group work item, no agency id
 * is involved. The values come from the constructor, and the token is read at execution. The
 * method always returns null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIUpdateGlobalGroup : NetworkWorkItem
    {
        private string myGroupName;
        private string myGroupDescr;
        private string myGroupId;
        /// <summary>
        /// The caller's array is stored, not copied, so it should not be changed while the item is
        /// pending.
        /// </summary>
        private string[] myMemberIds;

        public WIUpdateGlobalGroup
        (
            string groupId,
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
            return UpdateGlobalGroup();
        }


        private object
        UpdateGlobalGroup
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(wsService);
            
            wsService.modifyGlobalGroup(myGroupId,
                                  myGroupName,
                                  myGroupDescr,
                                  myMemberIds,
                                  CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }

}
