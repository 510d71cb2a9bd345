/*
 * Fetches every location from the SearchAPI web service as a network work item and returns them in
 * a Hashtable keyed by locationId. The constructor sets myKey to the class's type name, so every
 * instance carries the same key. A second helper looks up one state's locations and turns an
 * InvalidStateException SOAP fault into a null result.
 */
using System.Collections;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf;

namespace org.fentetix.client.common.workItems
{
	public class WIGetAllLocations : NetworkWorkItem
	{
		public WIGetAllLocations(uint priority,
			bool retryInfinitely, uint retryInterval)
			: base(priority, retryInfinitely, retryInterval)
		{
			myKey = typeof(WIGetAllLocations).ToString();
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetAllLocationsTable();
		}

		private object GetAllLocationsTable()
		{
			Hashtable locHashTable = new Hashtable();
			SearchAPIService searchAPI = new SearchAPIService();
			Util.FixUpWebSvc(searchAPI);
			Location[] activeStates = searchAPI.getAllLocations(CMCFManager.GetInstance().CMM.SecurityToken);
			if( activeStates != null )
			{
				string stateBeingProcessed = string.Empty;
				foreach (Location location in activeStates)
				{
					// Hashtable.Add throws ArgumentException on a repeated key, so two locations
					// sharing a locationId end the method with that exception.
					locHashTable.Add(location.locationId, location);
				}
			}
			// A null reply gives an empty table, not null.
			return locHashTable;
		}

		/// <summary>
		/// This method is for the specific GIS Search by State
		/// </summary>
		/// <param name="stateId">THE StateID from SqlServer</param>
		private Location[] GetLocationsByState(string stateId)
		{
			Location[] stateLocs = null;
			try
			{
				SearchAPIService searchAPI = new SearchAPIService();
				Util.FixUpWebSvc(searchAPI);
				stateLocs = searchAPI.getLocationsByState(stateId, CMCFManager.GetInstance().CMM.SecurityToken);
			}
			catch (System.Web.Services.Protocols.SoapException caughtSoap)
			{
				string searchResult = "";
				if (!caughtSoap.Code.IsEmpty)
				{
					searchResult = caughtSoap.Code.Name;
				}

				// A fault with an empty code leaves searchResult empty, reaches the default branch
				// and rethrows the original exception.
				switch (searchResult)
				{
					case "InvalidStateException":
						// if it's de-normalized, just ignore it
						break;
					default:
						throw;
				}
			}
			return stateLocs;
		}

	}
}
