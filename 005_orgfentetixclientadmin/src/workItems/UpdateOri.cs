/*
 * Sends edited ORI fields for an agency to the AgencyAdminAPI service and wraps the reply in an
 * UpdateOriResult. WIUpdateOri keeps the agency id, ORI id and new values from its constructor.
 * When ExecNetworkWorkItem runs, it builds and prepares a service proxy and calls updateORI with
 * the current security token. Success is judged only by whether the service returns a non-null ORI
 * object.
 */
using org.fentetix.cmcf;

using lbl = org.fentetix.client.admin.Properties.Resources;
using System.Reflection;
using log4net;

namespace org.fentetix.client.admin.workItems
{
    /// <summary>
    /// Read-only outcome: the ORI id that was sent, the ORI object the server returned, and whether
    /// that object was non-null.
    /// </summary>
    public class UpdateOriResult
    {
        public readonly string OldOriId;
        public readonly ws.AgencyAdminAPI.ORI NewOri;
        public readonly bool Updated = false;

        public UpdateOriResult(string oldOriId, ws.AgencyAdminAPI.ORI newOri, bool updated)
        {
            OldOriId = oldOriId;
            NewOri = newOri;
            Updated = updated;
        }
    }
    public class WIUpdateOri : NetworkWorkItem
    {
        private string myAgencyId;
        private string myOriId;
        private string myOri;
        private string myOriDescr;
        private string myOriType;
        
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    
        public WIUpdateOri
        (
            string agencyId,
            string oriId,
            string ori,
            string oriDescription,
            string oriType,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myAgencyId = agencyId;
            myOriId = oriId;
            myOri = ori;
            myOriDescr = oriDescription;
            myOriType = oriType;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return UpdateORI();
        }


        private object
        UpdateORI
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                   new ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(wsService);

            ws.AgencyAdminAPI.ORI sr = null;
            // Default failure result, returned as is when updateORI gives back null; sr is still
            // null at this point, so NewOri is null too.
            UpdateOriResult r = new UpdateOriResult(myOriId, sr, false);
            sr = wsService.updateORI(myAgencyId, 
                                     myOriId,
                                     myOri, 
                                     myOriDescr, 
                                     myOriType, 
                                     CMCFManager.GetInstance().CMM.SecurityToken);   
            
            // Exceptions from updateORI are not caught here and pass to whatever invoked
            // ExecNetworkWorkItem; only a null reply produces a result with Updated false.
            if(sr != null )
            {
                r = new UpdateOriResult(myOriId, sr, true);

            }

            return r;
        }
    }
}
