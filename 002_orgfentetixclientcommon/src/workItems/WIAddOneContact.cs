/*
 * Adds one user as a contact through the ProfileAPI web service, running as a network work item
 * with the caller's priority and retry settings.
 */
using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.common.workItems
{
	public class WIAddOneContact : NetworkWorkItem
	{
		#region Instance Variables
		private string myUserId;
		#endregion

		#region Public Interface
		public WIAddOneContact(string userId,
			uint priority, uint maxRetries, uint retryInterval)
			: base(priority, maxRetries, retryInterval)
		{
			myUserId = userId;
		}
		#endregion

		#region Protected Interface
		protected override object ExecNetworkWorkItem()
		{
			return AddContact();
		}
		#endregion

		#region Private Interface
		private object AddContact()
		{
			ProfileAPIService profileAPI = new ProfileAPIService();
			Util.FixUpWebSvc(profileAPI);
			profileAPI.addContact(myUserId, CMCFManager.GetInstance().CMM.SecurityToken);
			// addContact's outcome is not read, so the work item's result is always null.
			return null;
		}
		#endregion
	}
}
