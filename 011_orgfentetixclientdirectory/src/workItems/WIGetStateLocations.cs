/*
 * Work item that fetches the locations belonging to one state from the search service. The state
 * ID and controller are captured at construction. When the item runs, getLocationsByState is
 * called with that ID and the controller's token, and its Location array is returned as is.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIGetStateLocations : NetworkWorkItem
    {
        private CMMController myCmm;
        private string myStateId;
        public WIGetStateLocations(string stateId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myStateId = stateId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetStateLocations();
        }

        private Location[] GetStateLocations()
        {
            SearchAPIService searchAPI = new SearchAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(searchAPI);

            Location[] returnValue = null;
            // The state ID is forwarded exactly as given, with no check.
            returnValue = searchAPI.getLocationsByState(myStateId, myCmm.SecurityToken);

            return returnValue;
        }
    }
}
