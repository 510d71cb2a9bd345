/*
 * Fetches the units of one agency through the AgencyAdminAPI web service as a network work item
 * and returns the service's Unit array.
 */
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.cmcf;

namespace org.fentetix.client.common.workItems
{
	public class WIGetAgencyUnits : NetworkWorkItem
	{
		// Instance fields
		private string myAgencyID;
		private bool myIncludeInactive;

		public WIGetAgencyUnits(string agencyID, bool includeInactive, uint priority, uint maxRetries, uint retryInterval)
			: base(priority, maxRetries, retryInterval)
		{
			myAgencyID = agencyID;
			// Passed as is to getAgencyUnits2, together with the agency ID and the shared CMM
			// security token.
			myIncludeInactive = includeInactive;
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetAgencyUnits();
		}

		private object GetAgencyUnits()
		{
			AgencyAdminAPIService agencyAdminAPI = new AgencyAdminAPIService();

			Util.FixUpWebSvc(agencyAdminAPI);

			// make the call to fetch the units
			Unit[] units = agencyAdminAPI.getAgencyUnits2(
				myAgencyID, myIncludeInactive, CMCFManager.GetInstance().CMM.SecurityToken);

			// The array is returned unchanged as the work item's result, and a null reply passes
			// through as null.
			return units;
		}
	}
}
