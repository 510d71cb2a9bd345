/*
 * Sends a user's role assignments within an agency to the UserAdminAPI setUserRoles operation. The
 * constructor takes a remove list and an add list of role ids. Execution sends the user id, the
 * agency id and the add list, with the security token current at that moment. The method always
 * returns null.
 */
using org.fentetix.cmcf;


namespace org.fentetix.client.admin.workItems
{
    public class WISetUserRoles : NetworkWorkItem
    {
        private string myUserId;
        private string myAgencyId;
        /// <summary>
        /// Stored from the constructor but not passed in the setUserRoles call below.
        /// </summary>
        private string[] myRemoveRoleIds;
        private string[] myAddRoleIds;
       
        public WISetUserRoles
        (
            string userId,
            string agencyId,
            string[] removeRoleIds,
            string[] addRoleIds,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myUserId = userId;
            myAgencyId = agencyId;
            myRemoveRoleIds = removeRoleIds;
            myAddRoleIds = addRoleIds;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return AddUserRoles();
        }


        private object
        AddUserRoles
        (
        )
        {
            ws.UserAdminAPI.UserAdminAPIService wsService =
                new ws.UserAdminAPI.UserAdminAPIService();

            Util.FixUpWebSvc(wsService);

            // Only the add list travels with this request; any exception from the service
            // propagates.
            wsService.setUserRoles(myUserId,
                                  myAgencyId,
                                  myAddRoleIds,
                                  CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }

}
