/*
 * Login work item that, when run, passes the stored user id and password plus the controller's
 * security token to QueryLoginManager.LoginLINXNCR and returns that result unchanged.
 */
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf;
using log4net;
using org.fentetix.client.ws;
using System.Web.Services.Protocols;

namespace org.fentetix.client.query.workItems
{
    public class WILoginLINXNCR : QuerySystemLoginWorkItem
    {
        private readonly string myQueryPassword;

        public WILoginLINXNCR(string queryUserId, string queryPassword, CMMController cmm)
            : base(ref cmm)
        {
            myQueryUserId = queryUserId;
            myQueryPassword = queryPassword;
        }

        protected override object ExecNetworkWorkItem()
        {
            return LoginLINXNCR();
        }

        private object LoginLINXNCR()
        {
            QueryLoginManager queryLoginManager = new QueryLoginManager();
            // The token is read when the item runs, not at construction, and a new manager is made
            // for every run.
            return queryLoginManager.LoginLINXNCR(myQueryUserId, myQueryPassword, myCmm.SecurityToken);
        }

    }
}
