/*
 * Keeps one application-wide contact list in step with the messaging layer and reports changes to
 * it as events. Contacts live in a Hashtable stored in the session under one key, keyed by user ID
 * with ContactProfile values; this class reads those entries and rewrites their status, but never
 * inserts or deletes them. Add and remove requests become work items on the shared work-item
 * queue, and their completion and failure callbacks raise the matching internal events plus the
 * public AddContactTrigger or RemoveContactTrigger. Presence changes and connection drops or
 * reconnects reported by the CMM controller rewrite contact statuses and raise ContactUpdated.
 * Instances come only from getInstance, whose constructor hooks those CMM events.
 */
using System;
using System.Collections;
using org.fentetix.client.common;
using org.fentetix.cmcf;
namespace org.fentetix.client.directory
{
    public class ContactList
    {
        /// <summary>
        /// One logger for the class, named after the declaring type found through reflection, so
        /// its output can be filtered by class name.
        /// </summary>
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        //Ensures there is only one ContactList in the Application
        private static ContactList myInstance = null;	
	
        /// <summary>
        /// Add-side events carry the request's UserData, while ContactAdded, the remove events and
        /// ContactUpdated carry the UserActiveProfile taken from a ContactProfile.
        /// </summary>
        internal delegate void ContactAddedEventHandler( org.fentetix.client.ws.ProfileAPI.UserActiveProfile contact);
        internal event ContactAddedEventHandler ContactAdded;

        internal delegate void ContactAddedStatusUnknownEventHandler(UserData userData);
        internal event ContactAddedStatusUnknownEventHandler ContactAddedStatusUnknown;

        internal delegate void ContactAddInitiatedEventHandler(UserData userData);
        internal event ContactAddInitiatedEventHandler ContactAddInitiated;

        internal delegate void ContactAddFailedEventHandler(UserData userData);
        internal event ContactAddFailedEventHandler ContactAddFailed;

        internal delegate void ContactRemoveInitiatedEventHandler( org.fentetix.client.ws.ProfileAPI.UserActiveProfile contact);
        internal event ContactRemoveInitiatedEventHandler ContactRemoveInitiated;

        internal delegate void ContactRemovedEventHandler( org.fentetix.client.ws.ProfileAPI.UserActiveProfile contact);
        internal event ContactRemovedEventHandler ContactRemoved;

        internal delegate void ContactRemoveFailedEventHandler(org.fentetix.client.ws.ProfileAPI.UserActiveProfile contact);
        internal event ContactRemoveFailedEventHandler ContactRemoveFailed;        

        /// <summary>
        /// The status travels as its own argument; OnContactStatusUpdated fills it from
        /// ContactProfile.ContactStatus after that field has been written.
        /// </summary>
        internal delegate void ContactUpdatedEventHandler( org.fentetix.client.ws.ProfileAPI.UserActiveProfile contact, org.fentetix.cmcf.cmm.ContactOnlineStatus onlineStatus);
        internal event ContactUpdatedEventHandler ContactUpdated;
        
        /// <summary>
        /// The public triggers are raised when add or remove work items finish, on both single and
        /// batch paths; every call in this class passes string.Empty, so a subscriber learns only
        /// that a round finished, not which user it concerned.
        /// </summary>
        public delegate void AddContactEventHandler(string userID);
        public event AddContactEventHandler AddContactTrigger;

        public delegate void RemoveContactEventHandler(string userID);
        public event RemoveContactEventHandler RemoveContactTrigger;

        //Returns an instance of the ContactList
        public static ContactList getInstance()
        {
            // Lazy creation: the first call builds the instance, which also subscribes to the CMM
            // events, and every later call returns that same object.
            if (myInstance == null)
            {
                myInstance = new ContactList();
            }
            return myInstance;
        }

        private ContactList()
        {
            // Presence changes of single contacts arrive here and are written into the session
            // table by UpdateContactPresenceInSessionVariable.
            CMCFManager.GetInstance().CMM.ContactOnlineStatusChanged += new org.fentetix.cmcf.cmm.CMMController.ContactOnlineStatusEventHandler(this.CMM_ContactOnlineStatusChanged);
            CMCFManager.GetInstance().CMM.ConnectionProviderConnectionStatusChanged += new org.fentetix.cmcf.cmm.CMMController.ConnProviderConnectionStatusEventHandler(this.CMM_ConnectionProviderConnectionStatusChanged);
        }

        /// <summary>
        /// Bulk refresh on connection changes: any status other than CONNECTED marks all contacts
        /// Unknown, while CONNECTED re-reads each contact's presence.
        /// </summary>
        private void CMM_ConnectionProviderConnectionStatusChanged(object sender, org.fentetix.cmcf.cmm.ConnectionStatusEventArgs e)
        {            
            // The two checks are complementary, so exactly one runs per event; a drop sets every
            // contact to Unknown, and a later CONNECTED replaces those values with looked-up
            // presence.
            if (e.Status != org.fentetix.cmcf.cmm.ConnectionStatus.CONNECTED)
            {
                this.SetAllContactsStatusUnknown();
            }

            if (e.Status == org.fentetix.cmcf.cmm.ConnectionStatus.CONNECTED)
            {
                this.UpdateAllContactsPresence();
            }
        }

        private void UpdateAllContactsPresence()
        {
            // A cast rather than as: if the session entry holds something other than a Hashtable
            // this throws InvalidCastException, while a null entry makes the method do nothing.
            System.Collections.Hashtable contacts = (System.Collections.Hashtable)Session.GetInstance()[@"org.fentetix.client.myContactList"];

            if (contacts != null)
            {
                // Each entry is rewritten in place through its ContactStatus property, so the
                // table's keys and count stay unchanged while it is being enumerated.
                foreach (ContactProfile contact in contacts.Values)
                {
                    org.fentetix.cmcf.cmm.ContactOnlineStatus contactOnlineStatus;

                    string contactFullJabberId = null;

                    if (contact != null)
                    {
                        // The logged-in user's own entry, whose user ID equals the CMM username,
                        // is set to Current without a presence lookup.
                        if (contact.Profile.user.userId == CMCFManager.GetInstance().CMM.Username)
                        {
                            contact.ContactStatus = org.fentetix.cmcf.cmm.ContactOnlineStatus.Current;
                        }
                        else
                        {
                            // Presence is looked up by full Jabber ID, formed from the user ID, an
                            // @ sign and the CMM's Jabber server name; the false argument is
                            // passed as is to the presence manager check.
                            contactFullJabberId = contact.Profile.user.userId + "@" + CMCFManager.GetInstance().CMM.JabberServerName;
                            contactOnlineStatus = CMCFManager.GetInstance().CMM.JabberCheckContactPresenceInPresenceManager(contactFullJabberId, false);
                            contact.ContactStatus = contactOnlineStatus;
                        }

                        // Raised for every non-null entry, the user's own included, so subscribers
                        // get one ContactUpdated per contact in the table.
                        this.OnContactStatusUpdated(contact);
                    }
                }
            }
        }
        private void SetAllContactsStatusUnknown()
        {
            System.Collections.Hashtable contacts = (System.Collections.Hashtable)Session.GetInstance()[@"org.fentetix.client.myContactList"];

            if (contacts != null)
            {
                foreach (ContactProfile contact in contacts.Values)
                {
                    if (contact != null)
                    {
                        // Status is overwritten without any lookup, so after a disconnect every
                        // non-null entry shows Unknown until a CONNECTED event or a single
                        // presence change replaces it.
                        contact.ContactStatus = org.fentetix.cmcf.cmm.ContactOnlineStatus.Unknown;
                        this.OnContactStatusUpdated(contact);
                    }
                }
            }
        }

        private void CMM_ContactOnlineStatusChanged(object sender, org.fentetix.cmcf.cmm.ContactOnlineStatusEventArgs e)
        {
            // e.UserId is used directly as the table key, so only an ID that matches a key in the
            // session table has any effect.
            this.UpdateContactPresenceInSessionVariable(e.UserId, e.OnlineStatus);
        }

        private void UpdateContactPresenceInSessionVariable(string userId, org.fentetix.cmcf.cmm.ContactOnlineStatus status)
        {
            System.Collections.Hashtable contacts = (System.Collections.Hashtable)Session.GetInstance()[@"org.fentetix.client.myContactList"];

            if (contacts != null)
            {
                //Grab the profile from the session ContactList
                ContactProfile contact = contacts[userId] as ContactProfile;

                // A user ID not in the table, or a null table, is ignored silently, so presence
                // for someone who is not a contact raises no event.
                if (contact != null)
                {
                    contact.ContactStatus = status;
                    this.OnContactStatusUpdated(contact);
                }
            }
        }

        // Returns the Contacts for the current User
        public System.Collections.Hashtable Contacts
        {
            get
            {
                // Uses as, so a missing or non-Hashtable session entry yields null rather than
                // throwing; the callers below index the result directly.
                return Session.GetInstance()[@"org.fentetix.client.myContactList"] as System.Collections.Hashtable;
            }
        }

        #region Add and Remove Contacts Workitem method overloads

        /// <summary>
        /// Batch add: subscribers hear about every requested user first, then one WIAddContactSet
        /// work item carries the whole array; a null array does nothing, and an empty one still
        /// queues a work item.
        /// </summary>
        public void AddContactSet(UserData[] userDataElements)
        {
            if (userDataElements != null)
            {
                //Update the UI with the Unknown Online Status right away.
                foreach (UserData user in userDataElements)
                {
                    this.OnContactAddInitiated(user);
                }
                try
                {
                    // Handlers are attached before AddWorkItem so they are in place however soon
                    // the queue runs the item; the numeric arguments are passed through unchanged,
                    // as in every work item created in this class.
                    directory.workItems.WIAddContactSet addContactSetWorkItem = new org.fentetix.client.directory.workItems.WIAddContactSet(userDataElements, CMCFManager.GetInstance().CMM, 5, 0, 0);
                    addContactSetWorkItem.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(this.wiAddContactSet_OnWorkItemComplete);
                    addContactSetWorkItem.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(this.wiAddContactSet_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(addContactSetWorkItem);
                }
                catch (Exception u)
                {
                    // If creating or queueing fails, only a log entry results: the
                    // ContactAddInitiated events already raised are not followed by
                    // ContactAddFailed.
                    myLog.Error("Failed to call WIAddContactSet workitem.", u);
                }

            }
        }

        //Event handler for when the Work item is complete.
        private void wiAddContactSet_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Result is expected to be the array of added users; any other type or null ends the
            // handler without an event.
            UserData[] addedUserDataElements = e.Result as UserData[];

            if (addedUserDataElements != null)
            {
                foreach (UserData userData in addedUserDataElements)
                {
                    try
                    {
                        string userID = userData.UserID;
                    }
                    catch (Exception u)
                    {
                        myLog.Error("Error setting AddContactSet user to added with status unknown on contact list.", u);
                    }
                }

                // Raised once per completed batch, after the loop, not once per user.
                this.OnAddContactTrigger(string.Empty);
            }
        }

        //Event handler for when the Work item fails
        private void wiAddContactSet_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Logged first whatever the exception type; only AddMultipleContactWIException carries
            // the users needed for per-user handling.
            myLog.Error(e.ErrorDescr, e.Exception);

            org.fentetix.client.directory.exceptions.AddMultipleContactWIException wiException = e.Exception as org.fentetix.client.directory.exceptions.AddMultipleContactWIException;

            if (wiException != null)
            {
                UserData[] associatedAddContactSetWorkItemUserDataElements = wiException.UserDataElements;

                //When it fails, remove it from our contacts set.
                if (associatedAddContactSetWorkItemUserDataElements != null)
                {
                    // Each user of the failed batch is reported as failed and then retried on its
                    // own through AddContact with its AgencyID; the single-add failure handler
                    // does not retry again, so this path gives a user at most two attempts.
                    foreach (UserData usrData in associatedAddContactSetWorkItemUserDataElements)
                    {
                        try
                        {
                            //Signal failure so that it get removed from the UI contact list buddy list
                            myLog.Error("wiAddContactSet_OnWorkItemFailed() - User = " + usrData.UserID + " - " + usrData.Agency);
                            // The logging and the event sit inside their own try, so an exception
                            // here is logged and the loop still reaches the retry for this user.
                            this.OnContactAddFailed(usrData);
                        }
                        catch (Exception u)
                        {
                            myLog.Error("Problem removing failed AddContactSet user.", u);
                        }

                        // In Contact's was not added, then Person's is not added to database. So trying it one time
                        this.AddContact(usrData, usrData.AgencyID);

                    }
                
                }

            }
            else
            {
                // For any other exception type no ContactAddFailed is raised, so the users of the
                // batch get no failure report.
                myLog.Error("wiAddContactSet_OnWorkItemFailed() - Unable to parse returned AddContactWIException");
            }

        }
        
        //Add one contact via the workitem
        public void AddContact(UserData userData, string agencyID)
        {
            // Single add, also the retry target for users of a failed batch; unlike AddContactSet
            // it raises nothing up front, and ContactAddInitiated comes only when the work item
            // completes.
            try
            {
            //Create and kick off the add contact workitem
                directory.workItems.WIAddContact addContactWorkItem = new org.fentetix.client.directory.workItems.WIAddContact(userData, agencyID, CMCFManager.GetInstance().CMM, 5, 0, 0);
                addContactWorkItem.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(this.wiAddContact_OnWorkItemComplete);
                addContactWorkItem.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(this.wiAddContact_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(addContactWorkItem);
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }

        }

        //Event handler for when the Work item is complete.
        private void wiAddContact_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Result is read as the single added UserData, which is handed on unchanged to
            // ContactAddInitiated, followed by AddContactTrigger.
            UserData addedUserData = e.Result as UserData;

            string userID = addedUserData.UserID;

            // The completion path reuses ContactAddInitiated rather than ContactAdded;
            // ContactAdded is raised only through OnContactExternalAdded.
            this.OnContactAddInitiated(addedUserData);

            this.OnAddContactTrigger(string.Empty);
        }

        //Event handler for when the Work item fails
        private void wiAddContact_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            myLog.Error(e.ErrorDescr, e.Exception);

            // Only an AddContactWIException names the user; its UsersData drives ContactAddFailed,
            // and no retry follows from here.
            org.fentetix.client.directory.exceptions.AddContactWIException wiException = e.Exception as org.fentetix.client.directory.exceptions.AddContactWIException;

            if (wiException != null)
            {
                UserData associatedAddContactWorkItemUserData = wiException.UsersData;

                myLog.Error("wiAddContact_OnWorkItemFailed() - User = " + associatedAddContactWorkItemUserData.UserID + " - " + associatedAddContactWorkItemUserData.Agency);
                this.OnContactAddFailed(associatedAddContactWorkItemUserData);
            }
            else
            {
                myLog.Error("wiAddContact_OnWorkItemFailed() - Unable to parse returned AddContactWIException");
            }
        }

        /// <summary>
        /// Batch remove mirrors AddContactSet: ContactRemoveInitiated goes out first for each ID
        /// found in the table, then one WIRemoveContactSet work item carries the full array, IDs
        /// not found included.
        /// </summary>
        public void RemoveContactSet(string[] userIDSet)
        {
            if (userIDSet != null)
            {
                //Inform the UI about all the contacts that will be removed.
                foreach (string userID in userIDSet)
                {
                    try
                    {
                        // Each lookup sits in its own try, so a null Contacts table or an
                        // unexpected entry is logged and the loop moves on to the next ID.
                        ContactProfile contact = this.Contacts[userID] as ContactProfile;

                        string debugString = "Adding user to set of contacts to remove, ";

                        if (contact != null)
                        {
                            debugString += userID + " has profile in contacts list.";

                            //Inform the GUI via an Event.
                            this.OnContactRemoveInitiated(contact.Profile);
                        }
                        else
                        {
                            debugString += userID + " does not exist in contacts list.";
                        }

                        // The debug line records whether the ID was found; an ID missing from the
                        // table gives text ending in does not exist in contacts list.
                        myLog.Debug(debugString);
                    
                    }
                    catch (Exception u)
                    {
                        myLog.Error(u.Message, u);
                    }
                }

                // The work item is queued even if every lookup above failed; its results come back
                // through the set-level callbacks below.
                try
                {
                    //Kick off the remove contacts in a Workitem.
                    directory.workItems.WIRemoveContactSet removeContactSetWorkItem = new org.fentetix.client.directory.workItems.WIRemoveContactSet(userIDSet, CMCFManager.GetInstance().CMM, 5, 0, 0);
                    removeContactSetWorkItem.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(this.wiRemoveContactSet_OnWorkItemComplete);
                    removeContactSetWorkItem.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(this.wiRemoveContactSet_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(removeContactSetWorkItem);
                }
                catch (Exception u)
                {
                    myLog.Error("Failed to call WIRemoveContactSet workitem.", u);
                }
            }
        }

        //Event handler for when the Work item is complete.
        private void wiRemoveContactSet_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Result is expected to hold the removed IDs; ContactRemoved goes out only for IDs
            // still present in the table, since the profile is read from it.
            string[] removedUserIDSet = e.Result as string[];

            if (removedUserIDSet != null)
            {
                foreach (string userID in removedUserIDSet)
                {
                    try
                    {
                        ContactProfile removedContact = this.Contacts[userID] as ContactProfile;

                        if (removedContact != null)
                        {
                            //Inform GUI that contact has been removed
                            this.OnContactRemoved(removedContact.Profile);
                        }
                    }
                    catch (Exception u)
                    {
                        myLog.Error("Error setting RemoveContactSet user to removed from contact list.", u);
                    }
                }

                // Raised once after the loop, even if no ID matched a table entry.
                this.OnRemoveContactTrigger(string.Empty);
            }
        }

        //Event handler for when the Work item fails
        private void wiRemoveContactSet_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            myLog.Error(e.ErrorDescr, e.Exception);

            // Only RemoveMultipleContactWIException lists the IDs to report; any other failure is
            // only logged.
            org.fentetix.client.directory.exceptions.RemoveMultipleContactWIException wiException = e.Exception as org.fentetix.client.directory.exceptions.RemoveMultipleContactWIException;

            if (wiException != null)
            {
                string[] removeContactSetWorkItemUserIDs = wiException.UserIDs;

                if (removeContactSetWorkItemUserIDs != null)
                {
                    foreach (string userID in removeContactSetWorkItemUserIDs)
                    {
                        myLog.Error("wiRemoveContactSet_OnWorkItemFailed() - UserID = " + userID);

                        ContactProfile removedContact = this.Contacts[userID] as ContactProfile;

                        // IDs absent from the table get neither a failure event nor a retry;
                        // present ones are reported as failed, then retried once through
                        // RemoveContact, whose failure handler does not retry again.
                        if (removedContact != null)
                        {
                            //Inform GUI that removing the contact has failed
                            this.OnContactRemoveFailed(removedContact.Profile);

                            this.RemoveContact(userID);

                        }
                    }
                }
            }
            else
            {
                myLog.Error("wiRemoveContactSet_OnWorkItemFailed() - Unable to parse returned RemoveContactWIException");
            }
        }

        /// <summary>
        /// Single remove, also the retry target above. The work item is queued before
        /// ContactRemoveInitiated is raised, the reverse of RemoveContactSet, and if queueing
        /// throws, the catch skips the initiated event as well.
        /// </summary>
        public void RemoveContact(string userID)
        {
            try
            {
                //Create and kick off the remove contact workitem
                directory.workItems.WIRemoveContact removeContactWorkItem = new org.fentetix.client.directory.workItems.WIRemoveContact(userID, CMCFManager.GetInstance().CMM, 5, 0, 0);
                removeContactWorkItem.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(this.wiRemoveContact_OnWorkItemComplete);
                removeContactWorkItem.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(this.wiRemoveContact_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(removeContactWorkItem);

                ContactProfile removingContact = this.Contacts[userID] as ContactProfile;

                if (removingContact != null)
                {
                    //Inform GUI that contact removal has started
                    this.OnContactRemoveInitiated(removingContact.Profile);

                }

            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        //Event handler for when the Work item is complete.
        private void wiRemoveContact_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Both ContactRemoved and RemoveContactTrigger depend on the profile still being in
            // the table, so an ID already gone from it ends the handler without any event, whereas
            // the set handler raises its trigger regardless.
            string removedUserID = e.Result as string;
            ContactProfile removedContact = this.Contacts[removedUserID] as ContactProfile;

            if (removedContact != null)
            {
                //Inform GUI that contact has been removed
                this.OnContactRemoved(removedContact.Profile);

                this.OnRemoveContactTrigger(string.Empty);
            }
        }

        //Event handler for when the Work item fails
        private void wiRemoveContact_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            myLog.Error(e.ErrorDescr, e.Exception);

            // Only RemoveContactWIException carries the user ID; the ID is logged, and
            // ContactRemoveFailed is raised only if that user is still in the table.
            org.fentetix.client.directory.exceptions.RemoveContactWIException wiException = e.Exception as org.fentetix.client.directory.exceptions.RemoveContactWIException;

            if (wiException != null)
            {
                string removeContactWorkItemUserID = wiException.UserID;

                myLog.Error("wiRemoveContact_OnWorkItemFailed() - UserID = " + removeContactWorkItemUserID);

                ContactProfile removedContact = this.Contacts[removeContactWorkItemUserID] as ContactProfile;

                if (removedContact != null)
                {
                    //Inform GUI that removing the contact has failed
                    this.OnContactRemoveFailed(removedContact.Profile);                
                }
            }
            else
            {
                myLog.Error("wiRemoveContact_OnWorkItemFailed() - Unable to parse returned RemoveContactWIException");
            }
        }

        #endregion

        #region Event Triggers

        //When a contact is added to the ContactList in SessionVariable via External Publish
        private void OnContactAddedStatusUnknown(UserData userData)
        {
            // Each On method in this region checks for subscribers and wraps the call in
            // try/catch, so an exception thrown by a handler is logged here instead of reaching
            // the work-item or CMM callback; with several subscribers, handlers after the throwing
            // one are not called.
            try
            {
                if (this.ContactAddedStatusUnknown != null)
                {
                    this.ContactAddedStatusUnknown(userData);
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }

        /// <summary>
        /// Used both before queueing an add, once per user in AddContactSet, and after a single add
        /// completes.
        /// </summary>
        private void OnContactAddInitiated(UserData userData)
        {
            try
            {
                if (this.ContactAddInitiated != null)
                {
                    this.ContactAddInitiated(userData);
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }

        /// <summary>
        /// Reached only through OnContactExternalAdded.
        /// </summary>
        private void OnContactAdded(org.fentetix.client.ws.ProfileAPI.UserActiveProfile profile)
        {
            try
            {
                if (this.ContactAdded != null)
                {
                    this.ContactAdded(profile);
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }
        
        //Add Contact worthitem failed.
        private void OnContactAddFailed(UserData userData)
        {
            try
            {
                if (this.ContactAddFailed != null)
                {
                    this.ContactAddFailed(userData);
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }

        //When a contact is removed from the ContactList in SessionVariable ( may for also be after External unsubscribe notification) 
        private void OnContactRemoveInitiated(org.fentetix.client.ws.ProfileAPI.UserActiveProfile profile)
        {
            // Raised from RemoveContactSet before its work item is queued and from RemoveContact
            // after it is queued.
            try
            {
                if (this.ContactRemoveInitiated != null)
                {
                    this.ContactRemoveInitiated(profile);
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }

        private void OnContactRemoved(org.fentetix.client.ws.ProfileAPI.UserActiveProfile profile)
        {
            try
            {
                // Raised by both remove completion handlers and by OnContactExternalRemoved.
                if (this.ContactRemoved != null)
                {
                    this.ContactRemoved( profile );
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }

        //Remove Contact workitem failed.
        private void OnContactRemoveFailed(org.fentetix.client.ws.ProfileAPI.UserActiveProfile profile)
        {
            try
            {
                // Raised by both remove failure handlers, each time with a profile found in the
                // table.
                if (this.ContactRemoveFailed != null)
                {
                    this.ContactRemoveFailed(profile);
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }

        //When a contacts online status is changed in SessionVariable via External Publish , online status event change
        private void OnContactUpdated( org.fentetix.client.ws.ProfileAPI.UserActiveProfile profile, org.fentetix.cmcf.cmm.ContactOnlineStatus onlineStatus)
        {
            try
            {
                // Called only through OnContactStatusUpdated, which supplies the status from the
                // ContactProfile.
                if (this.ContactUpdated != null)
                {
                    this.ContactUpdated(profile, onlineStatus);
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }

        private void OnAddContactTrigger(string userID)
        {
            try
            {
                if (this.AddContactTrigger != null)
                {
                    this.AddContactTrigger(userID);
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }

        private void OnRemoveContactTrigger(string userID)
        {
            try
            {
                if (this.RemoveContactTrigger != null)
                {
                    this.RemoveContactTrigger(userID);
                }
            }
            catch (Exception u)
            {
                myLog.Error(u.Message, u);
            }
        }

        #endregion

        public object SyncRoot
        {
            // Returns the singleton reference, which for any object obtained through getInstance
            // is the instance itself.
            get { return myInstance; }
        }

        public void OnContactExternalAdded(ContactProfile profile)
        {
            // Public entry points for notifications from outside this class; each ignores a null
            // profile and forwards only its UserActiveProfile.
            if (profile != null)
            {
                this.OnContactAdded(profile.Profile);
            }
        }

        public void OnContactExternalRemoved(ContactProfile profile)
        {
            if (profile != null)
            {
                this.OnContactRemoved(profile.Profile);
            }
        }

        public void OnContactStatusUpdated(ContactProfile profile)
        {
            if (profile != null)
            {
                // Called by all three presence methods above after they set ContactStatus, so the
                // event carries the new value.
                this.OnContactUpdated(profile.Profile, profile.ContactStatus);
            }
        }

        #region Method Overloads using Add and Remove Multiple Contacts Workitems ( These take a array of userIds )
        /// <summary>
        /// Alternative add path using bare user IDs: no per-user initiated or failed events, only
        /// AddContactTrigger, raised on completion and on failure alike.
        /// </summary>
        public void AddContacts(string[] userIds)
        {
            try
            {
                // The array, null or empty included, is handed to the work item unchanged.
                directory.workItems.WIAddMultipleContacts addMultipleContactsWorkItem = new org.fentetix.client.directory.workItems.WIAddMultipleContacts(userIds, CMCFManager.GetInstance().CMM, 5, 0, 0);
                addMultipleContactsWorkItem.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(this.wiAddMultipleContacts_OnWorkItemComplete);
                addMultipleContactsWorkItem.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(this.wiAddMultipleContacts_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(addMultipleContactsWorkItem);
            }
            catch (Exception u)
            {
                myLog.Error("AddMultipleContacts failed. ", u);
            }
        }

        /// <summary>
        /// Remove counterpart of AddContacts: per-user events are skipped, and RemoveContactTrigger
        /// follows both success and failure.
        /// </summary>
        public void RemoveContacts(string[] userIds)
        {
            try
            {
                directory.workItems.WIRemoveMultipleContacts removeMultipleContactsWorkItem = new org.fentetix.client.directory.workItems.WIRemoveMultipleContacts(userIds, CMCFManager.GetInstance().CMM, 5, 0, 0);
                removeMultipleContactsWorkItem.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(this.wiRemoveMultipleContacts_OnWorkItemComplete);
                removeMultipleContactsWorkItem.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(this.wiRemoveMultipleContacts_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(removeMultipleContactsWorkItem);
            }
            catch (Exception u)
            {
                myLog.Error("AddMultipleContacts failed. ", u);
            }
        }

        //Event handler for when the Work item is complete.
        private void wiAddMultipleContacts_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            myLog.Debug("Contacts added.");
            this.OnAddContactTrigger(string.Empty);
        }

        //Event handler for when the Work item fails
        private void wiAddMultipleContacts_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Failure still raises AddContactTrigger, so subscribers are notified exactly as on
            // success; the error text is logged at debug level only.
            myLog.Debug("Add Contacts failed." + e.ErrorDescr);
            this.OnAddContactTrigger(string.Empty);
        }

        //Event handler for when the Work item is complete.
        private void wiRemoveMultipleContacts_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            myLog.Debug("Contacts removed.");
            this.OnRemoveContactTrigger(string.Empty);
        }

        //Event handler for when the Work item fails
        private void wiRemoveMultipleContacts_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // As on the add side, failure raises RemoveContactTrigger just like success, and the
            // error is logged only at debug level.
            myLog.Debug("Remove contacts failed." + e.ErrorDescr);
            this.OnRemoveContactTrigger(string.Empty);
        }

        #endregion
    }
}
