/*
 * Work item that removes several contacts in one removeContacts call on the profile service and
 * returns the ID array it was given.
 */
using System;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.ProfileAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIRemoveMultipleContacts : NetworkWorkItem
    {
        private CMMController myCmm;
        private string[] myUserIds;
        public WIRemoveMultipleContacts(string[] userIds, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myUserIds = userIds;
        }

        protected override object ExecNetworkWorkItem()
        {
            return AddContacts();
        }
        /// <summary>
        /// Service exceptions propagate here unwrapped, unlike in WIRemoveContactSet, which
        /// converts them.
        /// </summary>
        private Object AddContacts()
        {
            ProfileAPIService profAPI = new ProfileAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(profAPI);

            profAPI.removeContacts(myUserIds, myCmm.SecurityToken);
            return myUserIds;
        }
    }
}
