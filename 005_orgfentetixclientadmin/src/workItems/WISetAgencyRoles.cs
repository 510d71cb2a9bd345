/*
 * Sends the full list of role ids for an agency to the AgencyAdminAPI setAgencyRoles operation as
 * a network work item. The agency id and role array are stored at construction; the token is read
 * at execution. The method always returns null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WISetAgencyRoles : NetworkWorkItem
    {
        private string myAgencyId;
        /// <summary>
        /// Refers to the caller's array rather than a copy, so later edits to it before execution
        /// change the request.
        /// </summary>
        private string[] myRoleIds;

        public WISetAgencyRoles
        (
            string agencyId,
            string[] roleIds,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myAgencyId = agencyId;
            myRoleIds = roleIds;
         }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return SetAgencyRoles();
        }


        private object
        SetAgencyRoles
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(wsService);

            wsService.setAgencyRoles(myAgencyId,
                                  myRoleIds,
                                  CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}
