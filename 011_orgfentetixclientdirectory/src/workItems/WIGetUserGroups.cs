/*
 * Work item that reads the skills a user holds within one agency from the user admin service. The
 * user ID, agency ID and controller are stored when built. When the item runs, getUserSkills is
 * called with both IDs and the controller's token.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.UserAdminAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIGetUserGroups : NetworkWorkItem
    {
        private CMMController myCmm;
        private string myUserID;
        private string myAgencyID;
        public WIGetUserGroups(string userID, string agencyID, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myUserID = userID;
            myAgencyID = agencyID;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetUserGroups();
        }

        /// <summary>
        /// The result is the UserAdminAPI proxy's Skill array, not the search service's Skill type,
        /// and it is returned unchanged.
        /// </summary>
        private org.fentetix.client.ws.UserAdminAPI.Skill[] GetUserGroups()
        {
            UserAdminAPIService userAdminAPI = new UserAdminAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(userAdminAPI);

            org.fentetix.client.ws.UserAdminAPI.Skill[] returnValue = null;
            returnValue = userAdminAPI.getUserSkills(myUserID, myAgencyID, myCmm.SecurityToken);
            return returnValue;
        }
    }
}
