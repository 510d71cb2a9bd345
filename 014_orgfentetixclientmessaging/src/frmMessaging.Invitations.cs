/*
 * Handles chat-room invitations and the docking of chat rooms for the messaging work pane.
 * Selections move between paired list boxes of candidates and invitees. An invite builds a user-ID
 * list, queues a WISetRoomMembers work item, and its completion handler sends a text message to
 * each returned member not yet recorded in myOriginalInvitedUsers; agency-group results queue one
 * profile request per group not yet in myOriginalInvitedAgGroups. Chat-room tab pages move between
 * this form's c1DockingTabMessagePanes strip and separate frmMessagePane windows, with
 * lblNoSesssions refreshed after each move. Work-item callbacks report status through Invoke
 * wrappers, which set label text, colour and tooltip on the form's own thread.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using org.fentetix.client.messaging.workItems;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.common;


using log4net;
using C1.Win.C1Command;

namespace org.fentetix.client.messaging
{
	/// <summary>
	/// Summary description for frmMessaging.
	/// </summary>
	public partial class frmMessaging : fentetix.client.gui.frmWorkPane
	{
        /// <summary>
        /// Acts only on docked controls: it selects the tab page that hosts the control in the
        /// inner message-pane strip, then the messaging page in the outer strip, so the room is
        /// visible in both strips.
        /// </summary>
        public void BringDockedChatRoomToFront(ChatRoomControl chatRoomControl)
        {
            if (chatRoomControl.DockState == MessagePaneDockState.Docked)
            {
                // The `as` cast yields null rather than throwing when the control's parent is not
                // a docking tab page, in which case only the outer tab is switched below.
                C1.Win.C1Command.C1DockingTabPage c1Tab = chatRoomControl.Parent as C1.Win.C1Command.C1DockingTabPage;
                if (c1Tab != null)
                {
                    if (c1DockingTabMessagePanes.SelectedTab != c1Tab)
                    {
                        c1DockingTabMessagePanes.SelectedTab = c1Tab;
                    }
                }

                // The outer messaging page is selected even when the hosting page could not be
                // found.
                c1DockingTabMessaging.SelectedTab = c1dtpMessaging;
            }
        }

        #region get chat room profile methods

        /// <summary>
        /// Completion callback for a room-profile request; it clears the rooms status labels before
        /// looking at the result.
        /// </summary>
        private void wiGetRoomProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // An empty, non-error message resets both room labels to their normal colour and blank
            // text.
            InvokeUpdateRoomsMessage(string.Empty, false);

            myLog.Debug("Get room profile completed.");

            // The `as` cast gives null rather than throwing when Result holds some other type.
            org.fentetix.client.ws.ChatRoomAPI.ChatRoomProfile roomProfile =
                e.Result as org.fentetix.client.ws.ChatRoomAPI.ChatRoomProfile;

            if (roomProfile != null)
            {

            }


        }

        /// <summary>
        /// Shows a fixed red failure text; the tooltip carries the inner exception's message when
        /// there is one, otherwise the exception's own message.
        /// </summary>
        private void wiGetRoomProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            InvokeUpdateRoomsMessage("Get room profile failed.", e.Exception, true);

            myLog.Debug(string.Format("Get room profile failed: {0}", e.ErrorDescr), e.Exception);
        }

        #endregion

        #region inivte user controls methods

        #region listbox add/remove buttons

        private void mybtnUsersAdd_Click(object sender, System.EventArgs e)
        {
            AddSelectedUsers();
        }

        /// <summary>
        /// Moves every selected entry from the candidate users list to the invitee list. Items are
        /// first copied into a separate ArrayList and only removed in a second loop, because
        /// removing entries from Items while SelectedItems is being enumerated would change the
        /// collection under the loop. For example, selecting 2 of 5 candidates leaves 3 in
        /// lstUsersList and appends 2 to lstAddUsersList. Any exception is logged and swallowed.
        /// </summary>
        private void AddSelectedUsers()
        {
            try
            {
                if (lstUsersList.SelectedIndices.Count > 0)
                {
                    // Snapshot of the moved items, used for the removal pass.
                    ArrayList itemsSelected = new ArrayList();

                    foreach (object item in lstUsersList.SelectedItems)
                    {
                        lstAddUsersList.Items.Add(item);
                        itemsSelected.Add(item);
                    }

                    // Removal happens only after enumeration of SelectedItems has finished.
                    foreach (object item in itemsSelected)
                    {
                        lstUsersList.Items.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        private void mybtnUsersRemove_Click(object sender, System.EventArgs e)
        {
            RemoveSelectedUsers();
        }

        /// <summary>
        /// Mirror of AddSelectedUsers: moves the selected invitees back to the candidate list.
        /// Items.Add appends, so a returned user lands at the end of lstUsersList unless that list
        /// box sorts its items.
        /// </summary>
        private void RemoveSelectedUsers()
        {
            

            try
            {
                if (lstAddUsersList.SelectedIndices.Count > 0)
                {
                    ArrayList itemsSelected = new ArrayList();

                    foreach (object item in lstAddUsersList.SelectedItems)
                    {
                        lstUsersList.Items.Add(item);
                        itemsSelected.Add(item);
                    }

                    foreach (object item in itemsSelected)
                    {
                        lstAddUsersList.Items.Remove(item);
                    }
                }

            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        private void mybtnGroupsAdd_Click(object sender, System.EventArgs e)
        {
            AddSelectedGroups();
        }

        /// <summary>
        /// Same two-pass move for agency groups, but with no try/catch here, so any exception
        /// propagates out to the click handler.
        /// </summary>
        private void AddSelectedGroups()
        {
            
            if (lstGroupsList.SelectedIndices.Count > 0)
            {
                ArrayList itemsSelected = new ArrayList();

                foreach (object item in lstGroupsList.SelectedItems)
                {
                    lstAddGroupsList.Items.Add(item);
                    itemsSelected.Add(item);
                }

                foreach (object item in itemsSelected)
                {
                    lstGroupsList.Items.Remove(item);
                }
            }
        }
       

        private void mybtnGroupsRemove_Click(object sender, System.EventArgs e)
        {
            RemoveSelectedGroups();
        }

        /// <summary>
        /// Returns selected agency groups from the invitee list to the candidate list using the
        /// same two-pass move.
        /// </summary>
        private void RemoveSelectedGroups()
        {
            if (lstAddGroupsList.SelectedIndices.Count > 0)
            {
                ArrayList itemsSelected = new ArrayList();

                foreach (object item in lstAddGroupsList.SelectedItems)
                {
                    lstGroupsList.Items.Add(item);
                    itemsSelected.Add(item);
                }

                foreach (object item in itemsSelected)
                {
                    lstAddGroupsList.Items.Remove(item);
                }
            }
        }

        private void mybtnGlobalGroupsAdd_Click(object sender, System.EventArgs e)
        {
            AddSelectedGlobalGroups();
        }

        /// <summary>
        /// Same two-pass move for global groups, from the candidates to the invitees.
        /// </summary>
        private void AddSelectedGlobalGroups()
        {
            
            if (lstGlobalGroupsList.SelectedIndices.Count > 0)
            {
                ArrayList itemsSelected = new ArrayList();

                foreach (object item in lstGlobalGroupsList.SelectedItems)
                {
                    lstAddGlobalGroupsList.Items.Add(item);
                    itemsSelected.Add(item);
                }

                foreach (object item in itemsSelected)
                {
                    lstGlobalGroupsList.Items.Remove(item);
                }
            }
        }

        private void mybtnGlobalGroupsRemove_Click(object sender, System.EventArgs e)
        {
            RemoveSelectedGlobalGroups();
        }

        /// <summary>
        /// Returns selected global groups to their candidate list with the same two-pass move.
        /// </summary>
        private void RemoveSelectedGlobalGroups()
        {
            
            if (lstAddGlobalGroupsList.SelectedIndices.Count > 0)
            {
                ArrayList itemsSelected = new ArrayList();

                foreach (object item in lstAddGlobalGroupsList.SelectedItems)
                {
                    lstGlobalGroupsList.Items.Add(item);
                    itemsSelected.Add(item);
                }

                foreach (object item in itemsSelected)
                {
                    lstAddGlobalGroupsList.Items.Remove(item);
                }
            }
        }

        #endregion

        /// <summary>
        /// Does nothing unless myInvitingRoom is set. The member list always starts with the
        /// current user, followed by the ID of each invitee item that is a ContactProfile or a
        /// ListViewUser; other item types, null or empty IDs and the current user's own name are
        /// skipped, so that name appears exactly once. Example: invitees bob (ContactProfile),
        /// carol (ListViewUser) and the current user "me" give ["me", "bob", "carol"]. The array
        /// goes to a queued WISetRoomMembers, and any exception is shown in red and logged.
        /// </summary>
        private void mybtnInviteSelectedUsers_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (myInvitingRoom != null)
                {
                    InvokeUpdateInviteUsersMessage("Setting invitee list...", false);

                    myLog.Debug(string.Format("Setting invite list to room {0}...", myInvitingRoom.roomName));

                    ArrayList userIDs = new ArrayList();

                    // add yourself
                    userIDs.Add(org.fentetix.cmcf.CMCFManager.GetInstance().CMM.Username);

                    // add the rest
                    for (int i = 0; i < lstAddUsersList.Items.Count; i++)
                    {
                        // The invitee list can hold either item type, so each type is tried in
                        // turn through `as` casts.
                        ContactProfile profile = lstAddUsersList.Items[i] as ContactProfile;

                        string userId = null;

                        if (profile != null)
                        {
                            userId = profile.Profile.user.userId;
                        }
                        else
                        {
                            ListViewUser lvUser = lstAddUsersList.Items[i] as ListViewUser;
                            if (lvUser != null)
                            {
                                userId = lvUser.UserID;
                            }
                        }

                        // make sure that you are not adding yourself
                        if (userId != null && userId != string.Empty && userId != org.fentetix.cmcf.CMCFManager.GetInstance().CMM.Username)
                        {
                            userIDs.Add(userId);
                        }
                    }

                    // The work item takes a string array, so the ArrayList is copied into one of
                    // exact size.
                    string[] userIDList = new string[userIDs.Count];
                    userIDs.CopyTo(userIDList, 0);

                    // Builds a single debug entry listing the room JID and every ID, separated by
                    // spaces.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append("Running set room invited users with roomID ");
                    sb.Append(myInvitingRoom.roomJid);
                    sb.Append(Environment.NewLine);
                    sb.Append("And userIDs: ");
                    foreach (string item in userIDList)
                    {
                        sb.Append(item);
                        sb.Append(" ");
                    }

                    myLog.Debug(sb.ToString());

                    WISetRoomMembers wiSetMembers =
                        new WISetRoomMembers(myInvitingRoom.roomJid, userIDList,
                        org.fentetix.cmcf.CMCFManager.GetInstance().CMM, 5, false, 0);

                    // Handlers are attached before the item is queued, so they are in place
                    // whenever the queue runs it.
                    wiSetMembers.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiSetRoomMembers_OnWorkItemComplete);
                    wiSetMembers.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiSetRoomMembers_OnWorkItemFailed);

                    org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiSetMembers);
                }
            }
            catch (Exception ex)
            {
                InvokeUpdateInviteUsersMessage("Invite failed: " + ex.Message, true);

                myLog.Error(string.Format("Invite failed: {0}", ex.Message), ex);

            }
        }

        /// <summary>
        /// Runs after the room's member list has been set. Result is read as the member array, and
        /// a timestamp text of the form "at HH:mm:ss on MM/dd/yy." is built once from
        /// CMCFManager.FenteTixTime. Only members not already keyed in myOriginalInvitedUsers are
        /// recorded and messaged, so a repeat invite to the same room reaches only members who are
        /// new since the last run. The current user is recorded but never messaged.
        /// </summary>
        private void wiSetRoomMembers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            InvokeUpdateInviteUsersMessage("Sending out user invites...", false);

            myLog.Debug("Sending out room invites to users...");

            string[] roomMembers = e.Result as string[];

            DateTime datetime = org.fentetix.cmcf.CMCFManager.GetInstance().FenteTixTime;
            StringBuilder builder = new StringBuilder();
            builder.Append("at ");
            builder.Append(datetime.ToString("HH:mm:ss"));
            builder.Append(" on ");
            builder.Append(datetime.ToString("MM/dd/yy"));
            builder.Append(".");
            string timeAndDate = builder.ToString();

            foreach (string user in roomMembers)
            {
                // myOriginalInvitedUsers is used purely as a key set; the null value stored with
                // each key is never read here.
                if (!myOriginalInvitedUsers.Contains(user))
                {
                    myOriginalInvitedUsers.Add(user, null); // this will represent those people missed invite

                    if (user != org.fentetix.cmcf.CMCFManager.GetInstance().CMM.Username)
                    {
                        myLog.Debug("Sending invite out to " + user);

                        JabberEntity userEntity = MessageManager.GetInstance().CreateJabberEntityFromUserID(user);

                        // The room type is held as a string, so it is compared with the enum
                        // member's name.
                        if (myInvitingRoom.roomType == ChatRoomType.PrivateIncident.ToString())
                        {
                            WISetRoomMembers wiSetAddRoomInvitee = (WISetRoomMembers)sender;

                            string incidentId = "";
                            // The incident name is looked up by the room JID; when no match is
                            // found, null is concatenated as an empty string in the message below.
                            incidentId = GetIncidentIdFromChatroomJID(myInvitingRoom.roomJid);

                            MessageManager.GetInstance().SendMessage(userEntity,
                            "You have been invited to a private chat room \"" + myInvitingRoom.roomName + "\" in Incident: " + incidentId + " " + timeAndDate + ".");
                        }
                        else
                        {
                            // Non-incident rooms get a message without an incident name; this text
                            // ends with the timestamp's own period.
                            MessageManager.GetInstance().SendMessage(userEntity,
                            "You have been invited to private chat room \"" + myInvitingRoom.roomName + "\" " + timeAndDate);
                        }
                    }
                }
            }

            // Reached once all members are handled, whether or not any message was sent.
            InvokeUpdateInviteUsersMessage("Invite complete.", false);

            myLog.Debug("Invites complete.");
        }

        /// <summary>
        /// Scans MessageManager's incidentRooms array linearly and returns the
        /// AssociatedIncidentName of the first room whose incidentRoomId equals the JID. It returns
        /// null when the array is null or nothing matches.
        /// </summary>
        private string GetIncidentIdFromChatroomJID(string jid)
        {
            org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile[] incidentRooms = MessageManager.GetInstance().incidentRooms;
            if (incidentRooms != null)
            {
                foreach (org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile incidentRoom in incidentRooms)
                {
                    if (incidentRoom.IncidentRoom.incidentRoomId == jid)
                    {
                        return incidentRoom.AssociatedIncidentName;
                    }
                }
            }

            return null;
        }
        

        /// <summary>
        /// Shows the failure in red; the tooltip prefers the inner exception's message over the
        /// outer one.
        /// </summary>
        private void wiSetRoomMembers_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            InvokeUpdateInviteUsersMessage("User Invite failed", e.Exception, true);
        }

        #endregion

        #region invite group controls methods

        /// <summary>
        /// Completion of the agency-group membership step. Result is read as a ListViewGroup array,
        /// and each group whose GroupID is not yet in myOriginalInvitedAgGroups is recorded and
        /// gets a WIGetAgencyGroupProfile request queued. Because the ID is recorded before the
        /// request is built, a group whose request throws still counts as handled on later runs.
        /// anyInviteSent picks the final status text, and a null result leaves the first status
        /// message in place.
        /// </summary>
        private void wiSetAgencyGroupsRoomMembersFromLVObj_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                InvokeUpdateInviteAgGroupsMessage("Getting agency group members.", false);

                myLog.Debug("Getting agency group members.");

                ListViewGroup[] result = e.Result as ListViewGroup[];
                bool anyInviteSent = false;

                if (result != null)
                {
                    
                    foreach (ListViewGroup group in result)
                    {
                        // A per-group try lets one failing request be logged without stopping the
                        // remaining groups.
                        try
                        {
                            if (!myOriginalInvitedAgGroups.Contains(group.GroupID))
                            {
                                myOriginalInvitedAgGroups.Add(group.GroupID, null);

                                myLog.Debug("Requesting profile for agency group: " + group.GroupID + " (" + group.AgencyID + ")");

                                WIGetAgencyGroupProfile wiGetProfile =
                                    new WIGetAgencyGroupProfile(group.GroupID, group.AgencyID,
                                    org.fentetix.cmcf.CMCFManager.GetInstance().CMM, 5, 0, 0);

                                wiGetProfile.OnWorkItemComplete +=
                                    new WorkItem.WorkItemCompleteEventHandler(wiGetAgencyGroupProfile_OnWorkItemComplete);
                                wiGetProfile.OnWorkItemFailed +=
                                    new WorkItem.WorkItemFailedEventHandler(wiGetAgencyGroupProfile_OnWorkItemFailed);

                                org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetProfile);

                                anyInviteSent = true;
                            }
                        }
                        catch (Exception ex)
                        {

                            myLog.Error("Could not start workitem for get agency group profile.", ex);
                        }

                        
                    }

                    // When at least one profile request was queued, the status stays "Getting
                    // agency group members."; otherwise it reports completion.
                    if (anyInviteSent)
                    {
                        InvokeUpdateInviteAgGroupsMessage("Getting agency group members.", false);
                        myLog.Debug("Got agency group members.");
                    }
                    else
                    {
                        InvokeUpdateInviteAgGroupsMessage("Agency group invites complete.", false);
                        myLog.Debug("Agency group invites complete (No need to send out new invitations).");
                    }
                }

                
            }
            catch (Exception ex)
            {
                myLog.Error("Problem parsing list of agency groups for invite.", ex);
            }
        }

        /// <summary>
        /// Shows the group failure in red with exception detail as the tooltip, then logs the work
        /// item's error description.
        /// </summary>
        private void wiSetAgencyGroupsRoomMembersFromLVObj_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            InvokeUpdateInviteAgGroupsMessage("Group invite failed", e.Exception, true);
            myLog.Debug(string.Format("Group invite failed: {0}", e.ErrorDescr), e.Exception);
        }

        #endregion

        #region drag/dock/check overflow methods

        /// <summary>
        /// Opens a new floating frmMessagePane and moves the control's whole tab page into it. The
        /// last floating location and size are restored when recorded; an empty value means none
        /// was recorded, so a pane that had really sat at 0,0 opens in its default position.
        /// ChatType is chosen as follows: not a group chat gives OneToOne; a group with a ChatRoom
        /// gives GroupPrivate or GroupPublic from its parsed type, and other room types leave
        /// ChatType unchanged; a group with an incident profile gives IncidentPublic; anything else
        /// gives NotSet. Errors, including a parent that is not a docking tab page, are logged.
        /// </summary>
        internal void UndockChatRoom(ChatRoomControl chatRmControl)
        {
            try
            {
                // Create a new message pane to hold the ChatRoomControl
                frmMessagePane newMsgPane = new frmMessagePane(/*InitializeT920Menu*/false, 
                                                                         /*show menu*/true,
                                                                         /* forward btn */false,
                                                                        /* save btn */false);
                // The minimum size is first scaled through WorkPaneManager's AdjustSizeToScreen.
                newMsgPane.MinimumSize = fentetix.client.gui.WorkPaneManager.GetInstance().AdjustSizeToScreen(newMsgPane.MinimumSize);
                if (chatRmControl.LastFloatingLocation != Point.Empty)
                {
                    newMsgPane.StartPosition = FormStartPosition.Manual;
                    newMsgPane.Location = chatRmControl.LastFloatingLocation;
                }

                if (chatRmControl.LastFloatingSize != Size.Empty)
                {
                    newMsgPane.Size = chatRmControl.LastFloatingSize;
                }

                if (chatRmControl.ToEntity.IsGroupChat)
                {
                    if (chatRmControl.ChatRoom != null)
                    {
                        // roomType is held as a string, so it is parsed into the enum before the
                        // comparisons.
                        ChatRoomType roomType = MessageManager.ParseChatRoomType(chatRmControl.ChatRoom.roomType);

                        if (roomType == ChatRoomType.Private)
                        {
                            newMsgPane.ChatType = MessagingTypes.GroupPrivate;
                        }
                        else if (roomType == ChatRoomType.Public)
                        {
                            newMsgPane.ChatType = MessagingTypes.GroupPublic;
                        }
                        
                    }
                    else if (chatRmControl.IncidentRoomProfile != null)
                    {
                        newMsgPane.ChatType = MessagingTypes.IncidentPublic;
                    }
                    else
                    {
                        newMsgPane.ChatType = MessagingTypes.NotSet;
                    }
                }
                else
                {
                    newMsgPane.ChatType = MessagingTypes.OneToOne;
                }

                // detach it from the page this control is in
                C1.Win.C1Command.C1DockingTabPage page = (C1.Win.C1Command.C1DockingTabPage) chatRmControl.Parent;

                // transfer tag
                page.Tag = this;

                // clear the empty tab thats on it
                newMsgPane.c1DockingTab.TabPages.Clear();

                org.fentetix.client.gui.frmFenteTix.InitControl(newMsgPane);

                // move the control
                page.Parent = newMsgPane.c1DockingTab;

                // The page has just left c1DockingTabMessagePanes, so the "no sessions" label
                // appears if that was the last one.
                CheckIfDockEmpty();

                newMsgPane.ReplaceChatRoomControl(chatRmControl);

                // The window title is the page text plus a suffix for the chat type; for example,
                // a page "Ops" with GroupPrivate gives "Ops - Private".
                switch (newMsgPane.ChatType)
                {
                    case MessagingTypes.GroupPrivate:
                        newMsgPane.Text = page.Text + " - Private";
                        break;

                    case MessagingTypes.GroupPublic:
                        newMsgPane.Text = page.Text + " - Public";
                        break;

                    case MessagingTypes.IncidentPrivate:
                        newMsgPane.Text = page.Text + " - Private Incident";
                        break;

                    case MessagingTypes.IncidentPublic:
                        newMsgPane.Text = page.Text + " - Public Incident";
                        break;

                    default:
                        newMsgPane.Text = page.Text;
                        break;
                }

                // Shown modeless, so the main form stays usable.
                newMsgPane.Show();
            }
            catch (Exception ex)
            {
                myLog.Error("undockChatRoom failed. ", ex);
            }
        }

        /// <summary>
        /// Reverse of UndockChatRoom. It remembers the floating pane's location and size on the
        /// control so a later undock reopens there, moves the tab page back into
        /// c1DockingTabMessagePanes, then closes and disposes the pane. The page must leave the
        /// pane before Dispose, because disposing a form also disposes its child controls. If no
        /// container form is found, reading its Location throws, and that error is logged.
        /// </summary>
        internal void DockChatRoom(ChatRoomControl chatRmControl)
        {
            try
            {
                frmMessagePane msgPane = MessageManager.GetInstance().GetControlContainerForm(chatRmControl);

                chatRmControl.LastFloatingLocation = msgPane.Location;
                chatRmControl.LastFloatingSize = msgPane.Size;

                C1.Win.C1Command.C1DockingTabPage page = (C1.Win.C1Command.C1DockingTabPage) chatRmControl.Parent;

                // Count + 1 is the position the page will take once it is added below.
                myLog.Debug("Adding page number " + (c1DockingTabMessagePanes.TabPages.Count + 1) + " to messages dock.");

                // add it to the list
                page.Parent = c1DockingTabMessagePanes;

                // Hides the "no sessions" label now that the strip holds at least one page.
                CheckIfDockEmpty();

                // so that the form do not dispose it
                msgPane.DisownChatRoom();

                // Show runs before the pane is closed, so the page is visible in the dock straight
                // away.
                page.Show();
                msgPane.Close();
                msgPane.Dispose();

            }
            catch (Exception ex)
            {
                myLog.Error("DockChatRoom failed. ",ex);
            }
        }

        /// <summary>
        /// Keeps the "no sessions" label in step with the tab count; it must be called after each
        /// change to c1DockingTabMessagePanes.TabPages.
        /// </summary>
        private void CheckIfDockEmpty()
        {
            lblNoSesssions.Visible = c1DockingTabMessagePanes.TabPages.Count == 0;
        }

        /// <summary>
        /// Acts only on docked controls: those with no container form but with a parent. Their page
        /// is detached, the empty label is refreshed, and the page is disposed along with the
        /// control it holds. Floating controls are left untouched.
        /// </summary>
        internal void RemoveMessagePane(ChatRoomControl chatRmControl)
        {
            Form chatRoomContainer = MessageManager.GetInstance().GetControlContainerForm(chatRmControl);

            if (chatRoomContainer == null && chatRmControl.Parent != null)
            {
                C1.Win.C1Command.C1DockingTabPage page = (C1.Win.C1Command.C1DockingTabPage) chatRmControl.Parent;
                page.Parent = null;

                CheckIfDockEmpty();

                page.Dispose();
            }
        }

        #endregion

        #region workpane activation methods

        /// <summary>
        /// For docked rooms, colours the outer messaging tab and the room's own page with
        /// TAB_HIGHLIGHT_COLOR, but only where that tab is not already selected, so a tab the user
        /// is looking at is never marked. Nothing in this method resets the colour.
        /// </summary>
        public void HighlightMessagePane(ChatRoomControl roomControl)
        {
            if (roomControl.DockState == MessagePaneDockState.Docked)
            {
                if (c1DockingTabMessaging.SelectedTab != c1dtpMessaging)
                {
                    c1dtpMessaging.TabBackColor = TAB_HIGHLIGHT_COLOR;
                }

                C1.Win.C1Command.C1DockingTabPage c1Tab = roomControl.Parent as C1.Win.C1Command.C1DockingTabPage;
                if (c1Tab != null)
                {
                    if (c1DockingTabMessagePanes.SelectedTab != c1Tab)
                    {

                        c1Tab.TabBackColor = TAB_HIGHLIGHT_COLOR;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike BringDockedChatRoomToFront, this does not check DockState; it selects the outer
        /// messaging page first, then the room's page when its parent is a docking tab page.
        /// </summary>
        public void ActivateMessagePane(ChatRoomControl roomControl)
        {
            if (c1DockingTabMessaging.SelectedTab != c1dtpMessaging)
            {
                c1DockingTabMessaging.SelectedTab = c1dtpMessaging;
            }

            C1.Win.C1Command.C1DockingTabPage c1Tab = roomControl.Parent as C1.Win.C1Command.C1DockingTabPage;
            if (c1Tab != null)
            {
                if (c1DockingTabMessagePanes.SelectedTab != c1Tab)
                {
                    c1DockingTabMessagePanes.SelectedTab = c1Tab;
                }
            }
        }

        #endregion

        #region invoke/update methods

        /// <summary>
        /// Control.Invoke runs UpdateRoomsMessage on the thread that owns the form's handle and
        /// blocks until it finishes. Errors from Invoke, such as when the form has no window
        /// handle, are logged rather than passed back to the work item.
        /// </summary>
        private void InvokeUpdateRoomsMessage(string message, bool error)
        {
            try
            {
                Invoke(new UpdateMessageDelegate(UpdateRoomsMessage), new object[] { message, error });
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update room message.", exc);
            }
        }

        /// <summary>
        /// Picks the tooltip text: the inner exception's message when present, otherwise the outer
        /// message. For example, a wrapper around an inner "timeout" error gives the tooltip
        /// "timeout". A null exception throws here, and that error is logged.
        /// </summary>
        private void InvokeUpdateRoomsMessage(string message, Exception ex, bool error)
        {
            try
            {
                if (ex.InnerException != null)
                {
                    InvokeUpdateRoomsMessage(message, ex.InnerException.Message, error);
                }
                else
                {
                    InvokeUpdateRoomsMessage(message, ex.Message, error);
                }
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update room message.", exc);
            }
        }

        /// <summary>
        /// Tooltip variant that marshals to the three-argument UpdateRoomsMessage.
        /// </summary>
        private void InvokeUpdateRoomsMessage(string message, string tooltip, bool error)
        {
            try
            {
                Invoke(new UpdateMessageWithTooltipDelegate(UpdateRoomsMessage), new object[] { message, tooltip, error });
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update room message.", exc);
            }
        }

        /// <summary>
        /// Without a separate tooltip, the message itself also becomes the tooltip.
        /// </summary>
        private void UpdateRoomsMessage(string message, bool error)
        {
            UpdateRoomsMessage(message, message, error);
        }

        /// <summary>
        /// Updates both room labels, lblRoomsMsg and lblOtherAgenRoomsMsg, identically. Red marks
        /// errors, and Color.Empty returns a label to its inherited default colour.
        /// </summary>
        private void UpdateRoomsMessage(string message, string tooltipText, bool error)
        {
            if (error)
            {
                this.lblRoomsMsg.ForeColor = System.Drawing.Color.Red;
                this.lblOtherAgenRoomsMsg.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.lblRoomsMsg.ForeColor = Color.Empty;
                this.lblOtherAgenRoomsMsg.ForeColor = Color.Empty;
            }

            this.lblRoomsMsg.Text = message;
            this.lblOtherAgenRoomsMsg.Text = message;
            this.myMsgToolTip.SetToolTip(this.lblRoomsMsg, tooltipText);
            this.myMsgToolTip.SetToolTip(this.lblOtherAgenRoomsMsg, tooltipText);
        }



        /// <summary>
        /// Marshals an invite-users status update onto the form's thread; Invoke errors are logged.
        /// </summary>
        private void InvokeUpdateInviteUsersMessage(string message, bool error)
        {
            try
            {
                Invoke(new UpdateMessageDelegate(UpdateInviteUsersMessage), new object[] { message, error });
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update invite users message.", exc);
            }
        }

        /// <summary>
        /// Chooses the inner exception's message as the tooltip when one exists, otherwise the
        /// outer message, then marshals the update.
        /// </summary>
        private void InvokeUpdateInviteUsersMessage(string message, Exception ex, bool error)
        {
            try
            {
                if (ex.InnerException == null)
                {
                    Invoke(new UpdateMessageWithTooltipDelegate(UpdateInviteUsersMessage),
                    new object[] { message, ex.Message, error });
                }
                else
                {
                    Invoke(new UpdateMessageWithTooltipDelegate(UpdateInviteUsersMessage),
                    new object[] { message, ex.InnerException.Message, error });
                }
                    
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update invite users message.", exc);
            }
        }

        /// <summary>
        /// Marshals an agency-group status update; the tooltip repeats the message.
        /// </summary>
        private void InvokeUpdateInviteAgGroupsMessage(string message, bool error)
        {
            try
            {
                Invoke(new UpdateMessageDelegate(UpdateInviteAgGroupsMessage), new object[] { message, error });
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update invite agency groups message.", exc);
            }
        }

        /// <summary>
        /// Same inner-before-outer tooltip choice as the other exception overloads, for the
        /// agency-group label.
        /// </summary>
        private void InvokeUpdateInviteAgGroupsMessage(string message, Exception ex, bool error)
        {
            try
            {
                if (ex.InnerException == null)
                {
                    Invoke(new UpdateMessageWithTooltipDelegate(UpdateInviteAgGroupsMessage),
                    new object[] { message, ex.Message, error });
                }
                else
                {
                    Invoke(new UpdateMessageWithTooltipDelegate(UpdateInviteAgGroupsMessage),
                    new object[] { message, ex.InnerException.Message, error });
                }                
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update invite agency groups message.", exc);
            }
        }

        /// <summary>
        /// Marshals a global-group status update; its log text reuses the agency-group wording.
        /// </summary>
        private void InvokeUpdateInviteGlGroupsMessage(string message, bool error)
        {
            try
            {
                Invoke(new UpdateMessageDelegate(UpdateInviteGlGroupsMessage), new object[] { message, error });
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update invite agency groups message.", exc);
            }
        }

        /// <summary>
        /// Takes an explicit tooltip instead of deriving one from an exception.
        /// </summary>
        private void InvokeUpdateInviteGlGroupsMessage(string message, string toolTipText, bool error)
        {
            try
            {
                Invoke(new UpdateMessageWithTooltipDelegate(UpdateInviteGlGroupsMessage), new object[] { message, toolTipText, error });
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update invite agency groups message.", exc);
            }
        }

        /// <summary>
        /// Inner exception message preferred for the tooltip, as in the other exception overloads.
        /// </summary>
        private void InvokeUpdateInviteGlGroupsMessage(string message, Exception ex, bool error)
        {
            try
            {
                if (ex.InnerException == null)
                {
                    Invoke(new UpdateMessageWithTooltipDelegate(UpdateInviteGlGroupsMessage),
                    new object[] { message, ex.Message, error });
                }
                else
                {
                    Invoke(new UpdateMessageWithTooltipDelegate(UpdateInviteGlGroupsMessage),
                    new object[] { message, ex.InnerException.Message, error });
                }
                
            }
            catch (Exception exc)
            {
                myLog.Error("Could not invoke update invite agency groups message.", exc);
            }
        }

        /// <summary>
        /// The message doubles as the tooltip.
        /// </summary>
        private void UpdateInviteUsersMessage(string message, bool error)
        {
            UpdateInviteUsersMessage(message, message, error);
        }

        /// <summary>
        /// Must run on the form's thread, which is why callers go through the Invoke wrappers
        /// above.
        /// </summary>
        private void UpdateInviteUsersMessage(string message, string tooltipText, bool error)
        {
            if (error)
            {
                this.lblInviteUsersMsg.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.lblInviteUsersMsg.ForeColor = Color.Empty;
            }


            this.lblInviteUsersMsg.Text = message;
            this.myMsgToolTip.SetToolTip(this.lblInviteUsersMsg, tooltipText);
        }

        /// <summary>
        /// The message doubles as the tooltip for the agency-group label.
        /// </summary>
        private void UpdateInviteAgGroupsMessage(string message, bool error)
        {
            UpdateInviteAgGroupsMessage(message, message, error);
        }

        /// <summary>
        /// Sets the agency-group label's colour, text and tooltip together so they always describe
        /// the same status.
        /// </summary>
        private void UpdateInviteAgGroupsMessage(string message, string tooltipText, bool error)
        {
            if (error)
            {
                this.lblInviteAgGroupsMsg.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.lblInviteAgGroupsMsg.ForeColor = Color.Empty;
            }

            this.lblInviteAgGroupsMsg.Text = message;
            this.myMsgToolTip.SetToolTip(this.lblInviteAgGroupsMsg, tooltipText);
        }

        /// <summary>
        /// The message doubles as the tooltip for the global-group label.
        /// </summary>
        private void UpdateInviteGlGroupsMessage(string message, bool error)
        {
            UpdateInviteGlGroupsMessage(message, message, error);
        }

        /// <summary>
        /// Sets the global-group label's colour, text and tooltip together; red marks errors, and
        /// Color.Empty restores the inherited colour.
        /// </summary>
        private void UpdateInviteGlGroupsMessage(string message, string tooltipText, bool error)
        {
            if (error)
            {
                this.lblInviteGlGroupsMsg.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.lblInviteGlGroupsMsg.ForeColor = Color.Empty;
            }
            this.lblInviteGlGroupsMsg.Text = message;
            this.myMsgToolTip.SetToolTip(this.lblInviteGlGroupsMsg, tooltipText);
        }

        #endregion

        private void cboFilterInvites_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
