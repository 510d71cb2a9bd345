/*
 * Work item that adds an agency affiliation, with a set of role IDs, for a user through the user
 * admin service. On success it returns a UsernamePlusAgencyID. That tells whoever receives the
 * result which user and agency the affiliation was made for, even when several such items run.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIAddAffilitation : NetworkWorkItem
    {
        private string myUsername;
        private string myAgencyID;
        /// <summary>
        /// Stored as the caller's array reference, so changes made to that array before execution
        /// are what gets sent.
        /// </summary>
        private string[] myRoleIDs;
        private string myDefaultLocationId;

        /// <summary>
        /// Result type pairing a username with an agency ID. It has public mutable fields and no
        /// equality override.
        /// </summary>
        public class UsernamePlusAgencyID
        {
            public string Username;
            public string AgencyID;

            public UsernamePlusAgencyID(string _username, string _agencyID)
            {
                this.Username = _username;
                this.AgencyID = _agencyID;
            }
        }

        public WIAddAffilitation(string username, string agencyID, string[] roleIDs, string defaultLocationId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myUsername = username;
            myAgencyID = agencyID;
            myRoleIDs = roleIDs;
            myDefaultLocationId = defaultLocationId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.AddAffiliation();
        }

        private object AddAffiliation()
        {
            org.fentetix.client.ws.UserAdminAPI.UserAdminAPIService userAdmin =
                new org.fentetix.client.ws.UserAdminAPI.UserAdminAPIService();

            Util.FixUpWebSvc(userAdmin);

            // Username, agency ID and roles go in that order, followed by the token read at
            // execution time.
            userAdmin.addAgencyAffiliation(myUsername, myAgencyID, myRoleIDs,
                CMCFManager.GetInstance().CMM.SecurityToken);
            // Built from the stored fields rather than from any service reply, and only reached if
            // addAgencyAffiliation did not throw.
            return new UsernamePlusAgencyID(myUsername, myAgencyID);
        }
    }
}
