/*
 * Fetches the full list of disciplines from the SearchAPI web service as a network work item,
 * using the shared CMM instance's security token, and returns the Discipline array unchanged.
 */
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf;

namespace org.fentetix.client.common.workItems
{
	public class WIGetAllDisciplines : NetworkWorkItem
	{
		public WIGetAllDisciplines(uint priority,
			uint maxRetries, uint retryInterval)
			: base(priority, maxRetries, retryInterval)
		{
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetAllDisciplines();
		}

		private Discipline[] GetAllDisciplines()
		{
			SearchAPIService searchAPI = new SearchAPIService();
			Util.FixUpWebSvc(searchAPI);
			Discipline[] allDisciplines = searchAPI.getAllDisciplines(CMCFManager.GetInstance().CMM.SecurityToken);
			return allDisciplines;
		}
	}
}
