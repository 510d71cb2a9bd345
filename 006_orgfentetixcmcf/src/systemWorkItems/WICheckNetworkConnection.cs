using System;
using System.Net.NetworkInformation;
using System.Reflection;
using log4net;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.cmcf.systemWorkItems
{
	/// <summary>
	/// Checks that the FenteTix server can be reached over the network: it pings the server
	/// and counts an answer slower than the CMM's SlowConnectionThreshold as none. The CMM's
	/// network state follows the answer.
	/// </summary>
	public class WICheckNetworkConnection : WorkItem
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private CMMController myCmm;

		/// <summary>Creates the check.</summary>
		/// <param name="cmm">The CMM whose network state the check keeps.</param>
		/// <param name="priority">Higher runs first.</param>
		/// <param name="retryInfinitely">True to check every retryInterval seconds.</param>
		/// <param name="retryInterval">Seconds between checks.</param>
		public WICheckNetworkConnection(ref CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval)
			: base(priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myKey = typeof(WICheckNetworkConnection).ToString();
		}

		/// <summary>Pings the server once.</summary>
		/// <returns>The network state found.</returns>
		protected override object ExecWorkItem()
		{
			ConnectionStatus status = ConnectionStatus.Disconnected;
			string failure          = null;
			try
			{
				using (Ping ping = new Ping())
				{
					PingReply reply = ping.Send(myCmm.ServerIp, (int)Math.Max(1, myCmm.SlowConnectionThreshold));
					if (reply.Status == IPStatus.Success)
					{
						status = ConnectionStatus.Connected;
					}
					else
					{
						failure = "The server " + myCmm.ServerIp + " did not answer: " + reply.Status;
					}
				}
			}
			catch (Exception ex)
			{
				failure = "The server " + myCmm.ServerIp + " can't be reached: " + ex.Message;
			}

			myCmm.SetConnectionProviderConnectionStatus(status);
			if (failure != null)
			{
				myLog.Debug(failure);
				RetryWorkItem(new ApplicationException(failure), failure);
			}
			return status;
		}
	}
}
