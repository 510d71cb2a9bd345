/*
 * Fetches the global groups from the AgencyAdminAPI service as a network work item. The flag
 * saying whether inactive groups are included is stored at construction and forwarded unchanged.
 * The GlobalGroup array returned by the service becomes the work item's result.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetGlobalGroups : NetworkWorkItem
    {
        private bool myIncludeInactive;

        public WIGetGlobalGroups
        (
            bool includeInactive,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myIncludeInactive = includeInactive;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return GetGlobalGroups();
        }


        private object
        GetGlobalGroups
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();
            Util.FixUpWebSvc(wsService);
            // The security token is read from CMCFManager when the item executes, not when it is
            // constructed.
            ws.AgencyAdminAPI.GlobalGroup[] result =
                wsService.getGlobalGroups(myIncludeInactive, CMCFManager.GetInstance().CMM.SecurityToken);

            return result;
        }
    }
}
