/*
 * Work item that runs the same searchForUsers2 query as WIStartUserSearch, but returns the
 * matching profiles paired with the criteria that produced them. The nested UserSearchReturn holds
 * that pair. The criteria, the discipline and skill ID filters and the controller are stored when
 * built. When the item runs, the search is issued with the controller's token, false as the fourth
 * argument, and the results are wrapped together with the criteria.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.directory.workItems
{
    public class WIUserSearchReturnCriteria : NetworkWorkItem
    {

        #region UserSearchReturn
        /// <summary>
        /// Pairs a search's criteria with its results. Both fields are set only in the constructor
        /// and exposed through get-only properties.
        /// </summary>
        public class UserSearchReturn
        {
            private UserSearchCriteria mySearchCriteria;
            private UserSearchProfile[] myUsersReturned;

            
            public UserSearchReturn(UserSearchCriteria criteria, UserSearchProfile[] users)
            {
                mySearchCriteria = criteria;
                myUsersReturned = users;
            }

            public UserSearchCriteria SearchCriteria
            {
                get
                {
                    return mySearchCriteria;
                }
            }
            public UserSearchProfile[] UsersReturned
            {
                get
                {
                    return myUsersReturned;
                }
            }
        }
        #endregion

        private CMMController myCmm;
        private UserSearchCriteria mySearchCriteria;
        private string[] myDisciplineIDs;
        private string[] mySkillIDs;
        public WIUserSearchReturnCriteria(UserSearchCriteria searchCriteria, string[] disciplineIDs, string[] skillIDs, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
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
        private UserSearchReturn StartUserSearch()
        {
            SearchAPIService searchAPI = new SearchAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(searchAPI);

            UserSearchProfile[] users = searchAPI.searchForUsers2(mySearchCriteria, myDisciplineIDs, mySkillIDs, false, myCmm.SecurityToken);
            // The criteria returned are the same object passed at construction, which lets the
            // caller match these results to the search that produced them.
            UserSearchReturn returnValue = new UserSearchReturn(mySearchCriteria,users);
            return returnValue;
        }
    }
}
