/*
 * Work item that calls the search service's getOnlineHelp, authenticated with the token of the
 * controller supplied at construction. It returns the resulting UserSearchProfile array unchanged.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIGetOnlineHelp : NetworkWorkItem
    {
        private CMMController myCmm;
        public WIGetOnlineHelp(CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetOnlineHelp();
        }

        private UserSearchProfile[] GetOnlineHelp()
        {
            SearchAPIService searchAPI = new SearchAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(searchAPI);

            UserSearchProfile[] returnValue = null;
            // The token is read from the controller when the item runs, not when it is built.
            returnValue = searchAPI.getOnlineHelp(myCmm.SecurityToken);

            return returnValue;
        }
    }
}
