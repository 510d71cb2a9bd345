/*
 * Work item that fetches a user's admin profile scoped to one agency. It sends the stored user and
 * agency IDs with the current security token to getUserAdminProfileForAgency. The UserAdminProfile
 * that comes back is the item's result.
 */
using org.fentetix.cmcf;
using org.fentetix.client.ws.UserAdminAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIGetAdminProfileForAgency : NetworkWorkItem
    {
        private string myUserID;
        private string myAgencyId;

        /// <summary>
        /// User ID comes first and agency ID second; both are strings, so swapped arguments still
        /// compile.
        /// </summary>
        public WIGetAdminProfileForAgency(string userID, string agencyId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myUserID = userID;
            myAgencyId = agencyId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetAdminProfile();
        }

        private object GetAdminProfile()
        {
            // A fresh proxy is created on every run and passed through Util.FixUpWebSvc before the
            // service call. Keep that order for any call added here.
            org.fentetix.client.ws.UserAdminAPI.UserAdminAPIService userAdmin =
                new org.fentetix.client.ws.UserAdminAPI.UserAdminAPIService();

            Util.FixUpWebSvc(userAdmin);

            UserAdminProfile adminProfile = userAdmin.getUserAdminProfileForAgency(myUserID, myAgencyId, CMCFManager.GetInstance().CMM.SecurityToken);
            return adminProfile;
        }
    }
}
