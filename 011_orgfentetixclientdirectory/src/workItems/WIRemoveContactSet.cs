/*
 * Work item that removes a set of contacts in one removeContacts call to the profile service,
 * authenticated with the token of the controller given at construction. The ID array is forwarded
 * as given, with no per-entry filtering, and the same array is returned on success.
 */
using System;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.exceptions;
using org.fentetix.client.ws.ProfileAPI;
using log4net;
using System.Reflection;
using org.fentetix.client.directory.exceptions;

namespace org.fentetix.client.directory.workItems
{
    public class WIRemoveContactSet : NetworkWorkItem
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private CMMController myCmm;
        private string[] myUserIDs;
        public WIRemoveContactSet(string[] userIDs, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myUserIDs = userIDs;
        }

        protected override object ExecNetworkWorkItem()
        {
            return RemoveContacts();
        }
        private Object RemoveContacts()
        {
            try
            {
                ProfileAPIService profAPI = new ProfileAPIService();
                Util.FixUpWebSvc(profAPI);

                profAPI.removeContacts(myUserIDs, myCmm.SecurityToken);

                return myUserIDs;
            }
            catch (Exception ex)
            {
                throw new RemoveMultipleContactWIException(myUserIDs, ex);
            }
            
        }
    }
}
