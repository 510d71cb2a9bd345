/*
 * Login work item with caller-chosen priority and retry settings; each run passes the user id,
 * password and the controller's current security token to QueryLoginManager.LoginWALES and returns
 * its result.
 */
namespace org.fentetix.client.query.workItems
{
	using System;
	using org.fentetix.cmcf.cmm;
	using org.fentetix.cmcf;
	using log4net;
	using org.fentetix.client.ws;
	using System.Web.Services.Protocols;
 
	public class WILoginWales : NetworkWorkItem
	{
        private org.fentetix.cmcf.cmm.CMMController myCmm;
		private readonly string myQueryUserId;
		private readonly string myQueryPassword;
	
		public WILoginWales (string queryUserId, string queryPassword, org.fentetix.cmcf.cmm.CMMController cmm, uint priority, uint maxRetries, uint retryInterval):base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myQueryUserId = queryUserId;
			myQueryPassword = queryPassword;
		}
        
        protected override Object ExecNetworkWorkItem()
        {
            return LoginWales();
        }

        private Object LoginWales()
        {

            // Assigned on every run instead of in the constructor, unlike the
            // QuerySystemLoginWorkItem subclasses.
            Timeout = 2000000;
            QueryLoginManager queryLoginManager = new QueryLoginManager();
            return queryLoginManager.LoginWALES(myQueryUserId, myQueryPassword, myCmm.SecurityToken);
        }

	}
}
