/*
 * Work item that fetches every State from the search service, using the token of the controller
 * given at construction, and passes the array back unchanged.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIGetAllStates : NetworkWorkItem
    {
        private CMMController myCmm;
        public WIGetAllStates(CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            // cmm is passed by ref to the base constructor, so this stores whatever reference it
            // holds after that constructor returns.
            myCmm = cmm;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetAllStates();
        }

        private State[] GetAllStates()
        {
            SearchAPIService searchAPI = new SearchAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(searchAPI);

            State[] returnValue = null;
            returnValue = searchAPI.getAllStates(myCmm.SecurityToken);

            return returnValue;
        }
    }
}
