/*
 * Calls JabberGetRoster on the shared CMM instance as a network work item; the declared string
 * array result is always null, and no roster data is read here.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.common.workItems
{
	public class WIGetJabberRoster : NetworkWorkItem
	{
		public WIGetJabberRoster(CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
		{
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetJabberRoster();
		}

		private string[] GetJabberRoster()
		{
			CMCFManager.GetInstance().CMM.JabberGetRoster();
			return null;
		}
	}
}
