/*
 * Work item that looks up a user's agency affiliations through the user admin service. It stores
 * the user ID and controller when built. When it runs, it returns the service's Agency array for
 * that user.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.UserAdminAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIGetUserAffiliations : NetworkWorkItem
    {
        private CMMController myCmm;
        private string myUserID;
        public WIGetUserAffiliations(string userID, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myUserID = userID;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetUserAffiliations();
        }

        /// <summary>
        /// The fully qualified name selects the UserAdminAPI proxy's Agency type. The array from
        /// the service is passed on untouched.
        /// </summary>
        private org.fentetix.client.ws.UserAdminAPI.Agency[] GetUserAffiliations()
        {
            UserAdminAPIService userAdminAPI = new UserAdminAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(userAdminAPI);

            org.fentetix.client.ws.UserAdminAPI.Agency[] returnValue = null;
            returnValue = userAdminAPI.getUserAffiliations(myUserID, myCmm.SecurityToken);
            return returnValue;
        }
    }
}
