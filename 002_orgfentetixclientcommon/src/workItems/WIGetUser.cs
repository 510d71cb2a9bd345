/*
 * Fetches one user's record from the UserServices web service as a network work item, looked up by
 * the user ID given to the constructor.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.UserServices;

namespace org.fentetix.client.common.workItems
{
	public class WIGetUser : NetworkWorkItem
	{
		// Instance fields
		private string myUserID;

		public WIGetUser(string sUserID, 
			uint priority, uint maxRetries, uint retryInterval)
			: base(priority, maxRetries, retryInterval)
		{
			myUserID = sUserID;
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetUserInfo();
		}

		private object GetUserInfo()
		{
			UserServices userServices = new UserServices();
			Util.FixUpWebSvc(userServices);

			// get the user from the UserServices
			object theUser = userServices.getUser(myUserID, CMCFManager.GetInstance().CMM.SecurityToken);

			// The reply is typed only as object here, so callers must cast it themselves.
			return theUser;
		}
	}
}
