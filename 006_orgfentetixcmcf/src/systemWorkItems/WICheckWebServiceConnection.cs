using org.fentetix.client.ws.LoginAPI;

namespace org.fentetix.cmcf.systemWorkItems
{
	/// <summary>
	/// Checks that the FenteTix web services answer, by asking the server for its time; a
	/// failed call fails the work item with the call's exception.
	/// </summary>
	public class WICheckWebServiceConnection : NetworkWorkItem
	{
		/// <summary>Creates the check.</summary>
		/// <param name="priority">Higher runs first.</param>
		/// <param name="retryInfinitely">True to check every retryInterval seconds.</param>
		/// <param name="retryInterval">Seconds between checks.</param>
		public WICheckWebServiceConnection(uint priority, bool retryInfinitely, uint retryInterval)
			: base(priority, retryInfinitely, retryInterval)
		{
			myKey = typeof(WICheckWebServiceConnection).ToString();
		}

		/// <summary>Calls the web services once.</summary>
		/// <returns>The server's time.</returns>
		protected override object ExecNetworkWorkItem()
		{
			LoginAPIService loginService = new LoginAPIService();
			Util.FixUpWebSvc(loginService);
			return loginService.getServerTime();
		}
	}
}
