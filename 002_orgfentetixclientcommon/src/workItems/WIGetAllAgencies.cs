using System.Collections;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf;

namespace org.fentetix.client.common.workItems
{
	public class WIGetAllAgencies : NetworkWorkItem
	{
		public WIGetAllAgencies(uint priority,
			bool retryInfinitely, uint retryInterval)
			: base(priority, retryInfinitely, retryInterval)
		{
			myKey = typeof(WIGetAllAgencies).ToString();
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetAllAgencies();
		}

		private Agency[] GetAllAgencies()
		{
			// create the list of active agencies to return
			ArrayList activeList = new ArrayList();
			SearchAPIService searchAPI = new SearchAPIService();
			Util.FixUpWebSvc(searchAPI);
			// make the call to get the list of active agencies
			Agency[] activeAgencies = searchAPI.getAllAgencies(
				CMCFManager.GetInstance().CMM.SecurityToken);
			return activeAgencies;
		}
	}
}
