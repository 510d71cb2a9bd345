/*
 * Login work item that needs no password: when run, it passes the user id, unique id and current
 * security token to QueryLoginManager.LoginVA and returns the result.
 */
namespace org.fentetix.client.query.workItems
{
    using org.fentetix.cmcf.cmm;
    using org.fentetix.cmcf;
    using log4net;
    using org.fentetix.client.ws;
    using System.Web.Services.Protocols;

    public class WILoginVcin : QuerySystemLoginWorkItem
    {

        private readonly string  myUniqueId;

        /// <summary>
        /// Priority, retry settings and Timeout come fixed from QuerySystemLoginWorkItem.
        /// </summary>
        public WILoginVcin(string queryUserId, string uniqueId, CMMController cmm)
            : base(ref cmm)
        {
            myUniqueId = uniqueId;
            myQueryUserId = queryUserId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return LoginVcin();
        }

        private object LoginVcin()
        {
            QueryLoginManager queryLoginManager = new QueryLoginManager();
            return queryLoginManager.LoginVA(myQueryUserId, myUniqueId, myCmm.SecurityToken);
        }
    }
}
