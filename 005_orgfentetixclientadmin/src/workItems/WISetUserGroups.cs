/*
 * Sends a user's group assignments within an agency to the UserAdminAPI setUserGroups operation.
 * The constructor takes both a remove list and an add list of group ids. The call sends the user
 * id, the agency id and the add list, and the security token is read at execution. The method
 * always returns null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WISetUserGroups : NetworkWorkItem
    {
        private string myUserId;
        private string myAgencyId;
        /// <summary>
        /// Stored by reference; this is the array passed to setUserGroups.
        /// </summary>
        private string[] myAddGroupIds;
        /// <summary>
        /// Recorded at construction but not included in the service call made by SetUserGroups.
        /// </summary>
        private string[] myRemoveGroupIds;
       
        public WISetUserGroups
        (
            string userId,
            string agencyId,
            string[] removeGroupIds,
            string[] addGroupIds,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myUserId = userId;
            myAgencyId = agencyId;
            myRemoveGroupIds = removeGroupIds;
            myAddGroupIds = addGroupIds;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return SetUserGroups();
        }


        private object
        SetUserGroups
        (
        )
        {
            ws.UserAdminAPI.UserAdminAPIService wsService =
                new ws.UserAdminAPI.UserAdminAPIService();

            Util.FixUpWebSvc(wsService);

            wsService.setUserGroups(myUserId,
                                  myAgencyId,
                                  myAddGroupIds,
                                  CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }

}
