/*
 * Fetches the user's contacts with their active profiles through the ProfileAPI web service, but
 * only once the shared CMM instance reports the roster as initialized.
 */
using System;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.ProfileAPI;

namespace org.fentetix.client.common.workItems
{
	public class WIGetContacts : NetworkWorkItem
	{
		private CMMController myCmm;
		public WIGetContacts( CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetContacts();
		}

		private object GetContacts()
		{
			if (!CMCFManager.GetInstance().CMM.IsRosterInitialized)
			{
				// we'll just retry
				ApplicationException ee = new ApplicationException("Roster error");
				// The exception and reason go to RetryWorkItem and null is returned, so this
				// attempt makes no web call while the roster is not ready.
				RetryWorkItem(ee, "Roster not initialized yet");
				return null;
			}
			ProfileAPIService profileAPI = new ProfileAPIService();
			Util.FixUpWebSvc(profileAPI); // fixup the webservice url, cookies, etc

			UserActiveProfile[] myFriends = profileAPI.getContacts2(myCmm.SecurityToken);

			return myFriends;
		}
	}
}
