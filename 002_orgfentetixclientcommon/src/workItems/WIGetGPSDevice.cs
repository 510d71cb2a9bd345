/*
 * Runs a local GPS device check as a plain work item rather than a network one, returning whatever
 * GPSScanner.checkGPSChoices reports.
 */
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.common.workItems
{
	public class WIGetGPSDevice : WorkItem 
	{
		// Instance fields
		private string myUserId;

		public WIGetGPSDevice(uint priority, uint maxRetries, uint retryInterval)
            : base( priority, maxRetries, retryInterval)
		{
		}

		protected override object ExecWorkItem()
		{
			return GetGPSDevice();
		}

		private object GetGPSDevice()
		{
			GPSScanner gs = new GPSScanner();
			return gs.checkGPSChoices();
		}
	}
}
