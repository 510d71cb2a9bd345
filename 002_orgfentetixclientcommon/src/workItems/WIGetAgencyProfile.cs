/*
 * Fetches one agency's profile through the AgencyAdminAPI web service as a network work item. The
 * given CMMController is passed by ref to the base class and also kept, and its security token
 * authenticates the call instead of the token on CMCFManager's shared instance.
 */
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.common.workItems
{
	public class WIGetAgencyProfile : NetworkWorkItem
	{
		private CMMController myCmm;

		// Instance fields
		private string myAgencyId;

		public WIGetAgencyProfile(string agencyId, CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myAgencyId = agencyId;
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetAgencyProfile();
		}

		private object GetAgencyProfile()
		{
			AgencyAdminAPIService agencyAdminAPI = new AgencyAdminAPIService();
			Util.FixUpWebSvc(agencyAdminAPI);

			// make the call to get the agency profile
			AgencyProfile profile = agencyAdminAPI.getAgencyProfile(myAgencyId, myCmm.SecurityToken);
			return profile;
		}
	}
}
