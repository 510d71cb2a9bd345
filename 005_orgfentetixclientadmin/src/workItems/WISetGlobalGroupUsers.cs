using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    /// <summary>
    /// Sets the members of a global group through the AgencyAdminAPI setGlobalGroupUsers operation.
    /// The group id and member id array come from the constructor. The security token is read when
    /// the item executes. The method always returns null; a service failure shows up only as an
    /// exception.
    /// </summary>
    public class WISetGlobalGroupUsers : NetworkWorkItem
    {
        private string myGroupId;
        /// <summary>
        /// Stored by reference, so the array's contents at execution time are what the service
        /// receives.
        /// </summary>
        private string[] myMemberIds;
         

        public WISetGlobalGroupUsers
        (
            string groupId,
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
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return SetGlobalGroupUsers();
        }


        private object
        SetGlobalGroupUsers
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(wsService);

            wsService.setGlobalGroupUsers(myGroupId,
                                  myMemberIds,
                                  CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }

}
