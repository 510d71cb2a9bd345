/*
 * Work item that removes one contact, identified by user ID, through the profile service using the
 * controller's token. On success it returns the removed ID.
 */
using System;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.exceptions;
using org.fentetix.client.ws.ProfileAPI;
using log4net;
using org.fentetix.client.directory.exceptions;

namespace org.fentetix.client.directory.workItems
{
    public class WIRemoveContact : NetworkWorkItem
    {
        private CMMController myCmm;
        private string myUserID;
        public WIRemoveContact(string userID, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myUserID = userID;
        }

        protected override object ExecNetworkWorkItem()
        {
            return RemoveContact();
        }
        private string RemoveContact()
        {
            try
            {
                ProfileAPIService profAPI = new ProfileAPIService();
                Util.FixUpWebSvc(profAPI);

                profAPI.removeContact(myUserID, myCmm.SecurityToken);

                return myUserID;
            }
            catch (Exception ex)
            {
                throw new RemoveContactWIException(myUserID, ex);
            }
        }
    }
}
