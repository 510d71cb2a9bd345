/*
 * Runs as a network work item that registers a user as a contact through ProfileAPIService, using
 * the controller's security token. The base class schedules ExecNetworkWorkItem with the given
 * priority and retry settings. On success the same UserData is returned as the result. Any failure
 * is rethrown as AddContactWIException carrying that UserData.
 */
using System;

using log4net;

using org.fentetix.client.ws;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.ws.ProfileAPI;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

using org.fentetix.client.directory.exceptions;

namespace org.fentetix.client.directory.workItems
{
    public class WIAddContact : NetworkWorkItem
    {
        private CMMController myCmm;
        private UserData myUserData;
        private string myAgencyID;

        /// <summary>
        /// The controller is passed to the base by reference and also kept here for its
        /// SecurityToken.
        /// </summary>
        public WIAddContact(UserData userData, string agencyID, CMMController cmm,uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm         = cmm;
            myUserData    = userData;
            myAgencyID     = agencyID;
        }

        protected override object ExecNetworkWorkItem()
        {
            return AddContact();
        }


        private UserData AddContact()
        {
            try
            {
                ProfileAPIService profileSvc = new ProfileAPIService();
                // A new service proxy is created and prepared for each attempt.
                Util.FixUpWebSvc(profileSvc);

                /*Add the user as a contact*/
                profileSvc.addContact(myUserData.UserID, myCmm.SecurityToken);

                return myUserData;
            }
            catch (Exception ex)
            {
                // Every failure, whether from the web service or from setup, is wrapped with the
                // inner message so handlers can tell which user failed.
                throw new AddContactWIException(myUserData, ex);
            }
        }
    }
}
