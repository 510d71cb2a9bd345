/*
 * Fetches all roles from the SearchAPI web service as a network work item, using the shared CMM
 * instance's security token, and returns the Role array as the result.
 */
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf;

namespace org.fentetix.client.common.workItems
{
	public class WIGetAllRoles : NetworkWorkItem
	{
		public WIGetAllRoles( uint priority,
			uint maxRetries, uint retryInterval )
			: base(priority, maxRetries, retryInterval)
		{
			
		}


		protected override object ExecNetworkWorkItem()
		{
			return GetAllRoles();
		}

		private object GetAllRoles()
		{
			SearchAPIService searchAPI = new SearchAPIService();
			Util.FixUpWebSvc(searchAPI);
			Role[] allRoles = searchAPI.getAllRoles(CMCFManager.GetInstance().CMM.SecurityToken);
			return allRoles;
		}
	}
}
