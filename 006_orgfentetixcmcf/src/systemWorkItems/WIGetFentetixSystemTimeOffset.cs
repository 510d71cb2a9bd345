using System;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.LoginAPI;

namespace org.fentetix.cmcf.systemWorkItems
{
	/// <summary>
	/// Finds how far the FenteTix server's clock is ahead of this machine's: it asks the server
	/// for its time and compares it with the middle of the call.
	/// </summary>
	public class WIGetFentetixSystemTimeOffset : NetworkWorkItem
	{
		/// <summary>Creates the work item.</summary>
		/// <param name="cmm">The CMM of the session (the call needs no more of it than the server's address).</param>
		/// <param name="priority">Higher runs first.</param>
		/// <param name="retryInfinitely">True to refresh every retryInterval seconds.</param>
		/// <param name="retryInterval">Seconds between refreshes.</param>
		public WIGetFentetixSystemTimeOffset(CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval)
			: base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myKey = typeof(WIGetFentetixSystemTimeOffset).ToString();
		}

		/// <summary>Asks the server for its time once.</summary>
		/// <returns>The offset in milliseconds (an int): server time minus local time.</returns>
		protected override object ExecNetworkWorkItem()
		{
			LoginAPIService loginService = new LoginAPIService();
			Util.FixUpWebSvc(loginService);
			DateTime before     = DateTime.Now;
			DateTime serverTime = loginService.getServerTime();
			DateTime after      = DateTime.Now;
			DateTime middle     = before.AddTicks((after - before).Ticks / 2);
			return (int)(serverTime - middle).TotalMilliseconds;
		}
	}
}
