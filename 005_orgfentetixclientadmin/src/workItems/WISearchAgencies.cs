using org.fentetix.cmcf;
using lbl = org.fentetix.client.admin.Properties.Resources;

namespace org.fentetix.client.admin.workItems
{
	/// <summary>
	/// To avoid race conditions:
    /// If a WI is used as an argument to more than one Started or more than one Completed
    /// event handler, then the WI must not be modified by the code in those
    /// handler methods.
	/// </summary>
	public class WISearchAgencies : NetworkWorkItem
	{
        private string myAgencyName;
		private string myAgencyShortName;
		private string myDisciplineId;
		private string myStateId;
		private string myLocationId;

		public WISearchAgencies(
			bool includeInactive,
			string agencyName,
			string agencyShortName,
			string disciplineId,
			string stateId,
			string locationId,
			uint priority,
			uint maxRetries,
			uint retryInterval
			)
			:
			base(priority, maxRetries, retryInterval)
		{
			myAgencyName = agencyName;
			myAgencyShortName = agencyShortName;
			myDisciplineId = disciplineId;
			myStateId = stateId;
			myLocationId = locationId;
		}

		protected override object
		ExecNetworkWorkItem
		(
		)
		{
			return SearchAgencies();
		}


		private object
		SearchAgencies
		(
		)
		{
			ws.AgencyAdminAPI.AgencyAdminAPIService wsService = 
				new ws.AgencyAdminAPI.AgencyAdminAPIService();
			
			Util.FixUpWebSvc(wsService);

			ws.AgencyAdminAPI.Agency[] result = wsService.searchForAgency(
				myAgencyName,
				myAgencyShortName,
				myDisciplineId,
				myStateId,
				myLocationId,
				CMCFManager.GetInstance().CMM.SecurityToken);

			return result;
		}
	}
}
