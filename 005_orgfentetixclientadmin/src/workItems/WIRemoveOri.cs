/*
 * Removes one ORI from an agency through the AgencyAdminAPI service using the current security
 * token. The ORI id is returned as the result after the call completes. Exceptions from removeORI
 * propagate to the invoker.
 */
using org.fentetix.cmcf;


namespace org.fentetix.client.admin.workItems
{
    public class WIRemoveOri : NetworkWorkItem
    {
        private string myOriId;
        private string myAgencyId;

        public WIRemoveOri
        (
            string agencyId,
            string oriId,
            uint priority,
            uint maxRetries,
            uint retryInterval
         )
            :
            base(priority, maxRetries, retryInterval)
        {
            myAgencyId = agencyId;
            myOriId = oriId;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return RemoveOri();
        }


        private object
        RemoveOri
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(wsService);

            wsService.removeORI(myAgencyId, myOriId, CMCFManager.GetInstance().CMM.SecurityToken);
            
            // Returning the input id gives completion handlers a way to identify the removed ORI.
            return myOriId;
        }
    }
}
