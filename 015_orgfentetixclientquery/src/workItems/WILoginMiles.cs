/*
 * Login work item derived directly from NetworkWorkItem, so the caller chooses priority, retry
 * count and retry interval. When run, it sends the user id, password, unique id, myQueryAgencyOri
 * and the controller's current security token to QueryLoginManager.LoginMiles and returns that
 * result.
 */
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf;
using log4net;
using org.fentetix.client.ws;
using System.Web.Services.Protocols;

namespace org.fentetix.client.query.workItems
{
    public class WILoginMiles : NetworkWorkItem
    {
        private CMMController myCmm;
        private readonly string myUniqueId;
        private readonly string myQueryUserId;
        private readonly string myQueryPassword;
        private readonly string myQueryAgencyOri;

        public WILoginMiles(string queryUserId, string queryPassword, string queryAgencyOri, string uniqueId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myQueryUserId = queryUserId;
            myUniqueId = uniqueId;
            myQueryPassword = queryPassword;
            myQueryAgencyOri = queryAgencyOri;
        }

        protected override object ExecNetworkWorkItem()
        {
            return LoginMiles();
        }

        private object LoginMiles()
        {
            // Timeout is assigned here on every run rather than in the constructor.
            Timeout = 2000000;
            QueryLoginManager queryLoginManager = new QueryLoginManager();
            return queryLoginManager.LoginMiles(myQueryUserId, myQueryPassword, myUniqueId, myQueryAgencyOri, myCmm.SecurityToken);
        }
    }
}
