/*
 * Work item that runs a user search on the search service and returns the matching
 * UserSearchProfile array. The search uses the stored criteria plus discipline and skill ID
 * filters. The criteria, both ID arrays and the controller are captured at construction, and the
 * call happens only when the item runs.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.directory.workItems
{
    public class WIStartUserSearch : NetworkWorkItem
    {
        private CMMController myCmm;
        private UserSearchCriteria mySearchCriteria;
        private string[] myDisciplineIDs;
        private string[] mySkillIDs;
        public WIStartUserSearch(UserSearchCriteria searchCriteria, string[] disciplineIDs, string[] skillIDs, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            mySearchCriteria = searchCriteria;
            myDisciplineIDs = disciplineIDs;
            mySkillIDs = skillIDs;
        }

        protected override object ExecNetworkWorkItem()
        {
            return StartUserSearch();
        }
        private UserSearchProfile[] StartUserSearch()
        {
            SearchAPIService searchAPI = new SearchAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(searchAPI);

            UserSearchProfile[] returnValue = null;
            // searchForUsers2 always receives false as its fourth argument. The two ID arrays are
            // passed exactly as supplied, and the controller's token is read at this point.
            returnValue = searchAPI.searchForUsers2(mySearchCriteria, myDisciplineIDs, mySkillIDs, false, myCmm.SecurityToken);
            return returnValue;
        }
    }
}
