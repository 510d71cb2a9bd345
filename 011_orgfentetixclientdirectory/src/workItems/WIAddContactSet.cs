/*
 * Work item that adds a batch of contacts through the profile service in a single addContacts
 * call, authenticated with the controller's security token. The constructor stores the user array
 * and the controller. Priority, retry count and retry interval go to the base class unchanged.
 * When the item runs, each user's ID is collected into a string array and sent, and the original
 * array is returned. Any failure surfaces as an AddMultipleContactWIException that carries that
 * array.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.exceptions;
using org.fentetix.client.ws.ProfileAPI;
using log4net;
using System.Reflection;
using org.fentetix.client.directory.exceptions;

namespace org.fentetix.client.directory.workItems
{
    public class WIAddContactSet : NetworkWorkItem
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private CMMController myCmm;
        private UserData[] myUserData;
        public WIAddContactSet(UserData[] userData, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myUserData = userData;
        }

        protected override object ExecNetworkWorkItem()
        {
            return AddContacts();
        }
        private Object AddContacts()
        {
            try
            {
                ProfileAPIService profAPI = new ProfileAPIService();
                Util.FixUpWebSvc(profAPI);

                ArrayList userIDs = new ArrayList();
                foreach (UserData user in myUserData)
                {
                    // A user whose ID can't be read, such as a null entry, is logged and skipped,
                    // and the rest of the batch still goes out.
                    try
                    {
                        userIDs.Add(user.UserID);
                    }
                    catch (Exception ex1)
                    {
                        myLog.Error("Failed to add users to list to be used for add contacts workitem.", ex1);
                    }
                }
                string[] toHere = new string[userIDs.Count];
                userIDs.CopyTo(toHere, 0);

                profAPI.addContacts(toHere, myCmm.SecurityToken);

                // The whole input array is returned, skipped users included. With three users and
                // one null, two IDs are sent and all three are returned.
                return myUserData;
            }
            catch (Exception ex)
            {
                throw new AddMultipleContactWIException(myUserData, ex);
            }
            
        }
    }
}
