using System;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.cmcf.systemWorkItems
{
	/// <summary>
	/// Keeps the signed-in user's Jabber session up: signs in to the Jabber service with the
	/// user's credentials when the session is not connected (at first, and after a drop).
	/// </summary>
	public class WILoginJabber : NetworkWorkItem
	{
		private CMMController myCmm;

		/// <summary>Creates the work item.</summary>
		/// <param name="cmm">The CMM whose session is kept up.</param>
		/// <param name="priority">Higher runs first.</param>
		/// <param name="retryInfinitely">True to check every retryInterval seconds.</param>
		/// <param name="retryInterval">Seconds between checks.</param>
		public WILoginJabber(ref CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval)
			: base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myKey = typeof(WILoginJabber).ToString() + "|" + cmm.Username;
		}

		/// <summary>Signs in to the Jabber service unless the session is up.</summary>
		/// <returns>True when the session is up.</returns>
		protected override object ExecNetworkWorkItem()
		{
			if (myCmm.JabberConnectionStatus == ConnectionStatus.Connected)
			{
				return true;
			}
			try
			{
				myCmm.JabberLogin();
				return true;
			}
			catch (Exception ex)
			{
				RetryWorkItem(ex, "Jabber sign-in failed: " + ex.Message);
				return false;
			}
		}
	}
}
