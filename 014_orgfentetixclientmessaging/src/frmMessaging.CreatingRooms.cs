/*
 * Runs the chat-room side of the messaging work pane: setting up the form on load, keeping focus
 * in the message entry control, creating public and private rooms, and filling the invite tab with
 * a room's current members. Every server call is wrapped in a work item and added to the shared
 * CMCFManager WorkItemQueue. Each work item gets a completion handler and a failure handler, which
 * update the status text and the lists when the call ends. A new room is added to myrlcGeneralList
 * and joined when its work item completes. A private room also opens the invite tab, where three
 * separate member lookups move existing members out of the candidate lists and record their ids as
 * the original invitees.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1List;


using System.Security.Policy;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.ws.LoginAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.ws.ChatRoomAPI;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.messaging.workItems;
using Role = org.fentetix.client.ws.LoginAPI.Role;
using User = org.fentetix.client.ws.ChatRoomAPI.User;

namespace org.fentetix.client.messaging
{
    public partial class frmMessaging : frmWorkPane
    {
        /// <summary>
        /// Runs once when the form loads and sets it up for its docked or undocked role. Only the
        /// docked pane registers with MessageManager and keeps its normal captions; any other
        /// instance is relabelled as a room-user manager whose bottom button says "Close". The room
        /// list is requested before the chat-room alert is cleared and the visibility handler is
        /// attached.
        /// </summary>
        private void frmMessaging_Load(object sender, EventArgs e)
        {
            // Add myself to the list of forms to receive messages (the docked pane; an invitation window leaves it so)
            if (IsDocked)
            {
                MessageManager.GetInstance().SetMessagingForm(this);
            }

            // Populate the list of available rooms
            GetAllRooms();

            // Get full barejid of this user + resource
            string fullBareJId = CMCFManager.GetInstance().CMM.Username + @"/" +
                CMCFManager.GetInstance().CMM.ResourceName;

            // Turn off chat room alert
            WorkPaneManager.GetInstance().TurnOffAlert(ButtonTypes.Chatroom);

            // The handler is attached during load rather than at construction, so visibility
            // changes before the form has loaded do not reach it.
            VisibleChanged += new EventHandler(frmMessaging_VisibleChanged);

            // check admin tab private room create permission
            if (HasPrivateRoomCreatePermission() == true)
            {
                // The private-room radio button is enabled only when the user's session roles
                // allow private rooms, so users without that role can create public rooms only.
                myrdoPrivate.Enabled = true;
            }
            else
            {
                myrdoPrivate.Enabled = false;
            }

            // When the form is not the docked pane, it is being used to manage one room's users,
            // so the caption and the button text are changed to match that use.
            if (IsDocked == false)
            {
                this.cmdGoToDockedChat.Text = "Close";
                this.Text = "Manage Room Users";
            }
        }

        /// <summary>
        /// Looks through the extended role list stored in the session and returns true as soon as
        /// one role has the matching id. When the list is missing it logs a warning and returns
        /// false, so the private option stays disabled.
        /// </summary>
        private bool HasPrivateRoomCreatePermission()
        {
            bool hasPermission = false;

            // The "as" cast gives null both when the session key is absent and when it holds
            // something other than a Role array, and both cases take the warning branch below.
            Role[] roles = Session.GetInstance()["org.fentetix.client.query.userRolesExtended"] as Role[];

            if (roles != null)
            {
                foreach (Role r in roles)
                {
                    // Role ids are compared as strings, so the id must match the exact text, with
                    // no padding or leading zeros.
                    if (r.roleId == "9") //Can create Private Chatroom id value is 9
                    {
                        hasPermission = true;
                        break;
                    }
                }
            }
            else
            {
                myLog.Warn("[HasPrivateRoomCreatePermission] roles array is null!");
            }

            return hasPermission;
        }

        #region Messaging Event Handlers

        /// <summary>
        /// Runs when a different message tab is selected. It is skipped while
        /// myAddingMessageControl is set, so a selection change caused by adding a new message tab
        /// does not trigger this work.
        /// </summary>
        private void c1DockingTabMessage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (c1DockingTabMessagePanes.SelectedTab != null && myAddingMessageControl == false)
            {
                // A tab with the highlight colour is passed to frmFenteTix.InitSingleControl when
                // it is selected. Tabs without the highlight skip that call and only get the focus
                // change.
                if (c1DockingTabMessagePanes.SelectedTab.TabBackColor == TAB_HIGHLIGHT_COLOR)
                {
                    frmFenteTix.InitSingleControl(c1DockingTabMessagePanes.SelectedTab, true);
                }

                SetFocusToEntryField(c1DockingTabMessagePanes.SelectedTab);
            }
        }

        /// <summary>
        /// Clicking the tab strip moves focus to the entry control again, even if the selected tab
        /// did not change.
        /// </summary>
        private void c1DockingTabMessage_Click(object sender, EventArgs e)
        {
            SetFocusToEntryField(c1DockingTabMessagePanes.SelectedTab);
        }

        // Every time when the user clicks on the title bar of the
        // docking tab, it puts focus on the message input control.
        private void SetFocusToEntryField(C1DockingTabPage c1DockTabPage)
        {
            // If the selected messaging tab is null, do nothing
            if (c1DockingTabMessagePanes.SelectedTab != null)
            {
                // The null check above tests the selected tab, but the loop walks the tab passed
                // in. Every caller here passes the selected tab, so the two are the same.
                foreach (Control control in c1DockTabPage.Controls)
                {
                    ChatRoomControl messageControl = control as ChatRoomControl;
                    if (messageControl != null)
                    {
                        // Only the first ChatRoomControl found on the page gets focus, and the
                        // loop stops there.
                        messageControl.Focus();

                        break;
                    }
                }
            }
        }
        #endregion

        #region Room events

        // Make sure only one is selected at a time
        private void myrdoPublic_CheckedChanged(object sender, EventArgs e)
        {
            // The two handlers keep the public and private radio buttons opposite to each other.
            // Setting a RadioButton's Checked property to the value it already holds raises no
            // event, so the two handlers do not loop.
            myrdoPrivate.Checked = !myrdoPublic.Checked;
        }

        // Make sure only one is selected at a time
        private void myrdoPrivate_CheckedChanged(object sender, EventArgs e)
        {
            myrdoPublic.Checked = !myrdoPrivate.Checked;
        }

        /// <summary>
        /// Checks the new room name and then starts a public or a private creation, depending on
        /// the radio buttons. An empty name shows a tooltip for 15 seconds and does nothing else.
        /// </summary>
        private void mybtnCreateRoom_Click(object sender, EventArgs e)
        {
            try
            {
                if (mytxtNewRoomName.Text == string.Empty)
                {
                    myEmptyNameToolTip.SetToolTip(mytxtNewRoomName, "Please enter the room name.");
                    myEmptyNameToolTip.Show("Please enter the room name.", mytxtNewRoomName, 15000);

                    return;
                }
                else
                {
                    // Once a name is entered, any tooltip still shown from an earlier empty
                    // attempt is removed.
                    myEmptyNameToolTip.RemoveAll();
                }

                // The name must be one or more letters, digits, apostrophes or spaces. For
                // example, "Team 1's room" passes, while "Room-2" fails because of the hyphen. A
                // name made only of spaces also passes.
                if (System.Text.RegularExpressions.Regex.IsMatch(mytxtNewRoomName.Text, "^[0-9a-zA-Z' ]+$") == false)
                {
                    InvokeUpdateRoomsMessage("Room Name contains invalid characters.", "Valid input characters are letters, numbers, apostrophes, and spaces.", true);

                    return;
                }

                if (myrdoPublic.Checked == true)
                {
                    CreatePublicRoom(mytxtNewRoomName.Text);
                }
                else
                {
                    CreatePrivateRoom(mytxtNewRoomName.Text);
                }

                // The box is cleared right after the work item is queued, without waiting for the
                // server. Clearing it also runs the text-changed handler, which disables the
                // create button again.
                mytxtNewRoomName.Text = string.Empty;
            }
            catch (Exception ex)
            {
                myLog.Error("Create Room button clicked errored out.", ex);
            }
        }

        /// <summary>
        /// Shows a wait message and queues a WICreateRoom work item for a public room. The call
        /// returns at once, and the result arrives later through the completion or failure handler.
        /// </summary>
        private void CreatePublicRoom(string roomName)
        {
            try
            {
                // Add wait message
                InvokeUpdateRoomsMessage("Creating public room...", false);
                myLog.Debug("Creating public room " + roomName);

                // Create public room via web service
                WICreateRoom workItem = new WICreateRoom(roomName, ChatRoomType.Public,
                    CMCFManager.GetInstance().CMM, 5, false, 0);
                // Both handlers must be attached before the item is added to the queue, so that a
                // quick completion is not missed.
                workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(
                    CreatePublicRoom_OnWorkItemComplete);
                workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(
                    CreatePublicRoom_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on create create public room method.", ex);
            }
        }

        /// <summary>
        /// Turns the XML entity for an apostrophe back into a literal apostrophe, because
        /// apostrophes are allowed in room names.
        /// </summary>
        private string UnescapeApostrophe(string input)
        {
            return input.Replace("&apos;", "'");
        }

        /// <summary>
        /// Runs when the server has created the public room. It clears the wait message, then adds
        /// the returned room to the general list and joins it.
        /// </summary>
        private void CreatePublicRoom_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                // Remove wait message
                InvokeUpdateRoomsMessage(string.Empty, false);
                myLog.Debug("Create public room workitem completed.");

                // A result that is not a ChatRoom is treated the same as a null result, and an
                // error message is shown.
                ChatRoom chatRoom = e.Result as ChatRoom;
                if (chatRoom != null)
                {
                    // Add new public room to the bottom of the list and select it.
                    myrlcGeneralList.AddRoom(
                        chatRoom.roomName,
                        ChatRoomType.Public,
                        chatRoom.numberOfUser.ToString(),
                        chatRoom);

                    // Join chat room
                    JoinChatRoom(chatRoom);
                }
                else
                {
                    InvokeUpdateRoomsMessage("Room object returned from webservices null.", true);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on create public room workitem complete.", ex);
            }
        }

        /// <summary>
        /// Shows the failure together with the work item's exception, and logs the work item's
        /// error description.
        /// </summary>
        private void CreatePublicRoom_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            try
            {
                InvokeUpdateRoomsMessage("Create public room failed.", e.Exception, true);
                myLog.Error("Create public room failed: " + e.ErrorDescr, e.Exception);
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on create public room workitem failed.", ex);
            }
        }

        /// <summary>
        /// Same sequence as the public version, but with the Private room type and its own pair of
        /// handlers. Those handlers also open the invite tab once the room exists.
        /// </summary>
        private void CreatePrivateRoom(string roomName)
        {
            try
            {
                // Add wait message
                InvokeUpdateRoomsMessage("Creating private room...", false);
                myLog.Debug("Creating private room " + roomName);

                // Create private room via web service
                WICreateRoom workItem = new WICreateRoom(roomName, ChatRoomType.Private,
                    CMCFManager.GetInstance().CMM, 5, false, 0);
                workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(
                    CreatePrivateRoom_OnWorkItemComplete);
                workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(
                    CreatePrivateRoom_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on create create private room method.", ex);
            }
        }

        /// <summary>
        /// After adding and joining the new private room, this handler opens the invite tab for it
        /// right away, because a private room has no members until people are invited.
        /// </summary>
        private void CreatePrivateRoom_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                // Remove wait message
                InvokeUpdateRoomsMessage(string.Empty, false);
                myLog.Debug("Create private room workitem completed.");

                ChatRoom chatRoom = e.Result as ChatRoom;
                if (chatRoom != null)
                {
                    // Add new private room to the bottom of the list and select it.
                    myrlcGeneralList.AddRoom(
                        chatRoom.roomName,
                        ChatRoomType.Private,
                        chatRoom.numberOfUser.ToString(),
                        chatRoom);

                    // Join chat room
                    JoinChatRoom(chatRoom);

                    // Show invite screen.
                    ActivateInviteTab(chatRoom);
                }
                else
                {
                    InvokeUpdateRoomsMessage("Room object returned from webservices null.", true);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on create private room workitem complete.", ex);
            }
        }

        private void CreatePrivateRoom_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            try
            {
                InvokeUpdateRoomsMessage("Create private room failed.", e.Exception, true);
                myLog.Error("Create private room failed: " + e.ErrorDescr, e.Exception);
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on create private room workitem failed.", ex);
            }
        }

        #endregion

        /// <summary>
        /// Keeps the form's AcceptButton in step with the name box. With text entered, Enter
        /// creates a room; with the box empty, Enter joins the selected room and the create button
        /// is disabled.
        /// </summary>
        private void mytxtNewRoomName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (mytxtNewRoomName.Text == string.Empty) // Check for text presence
                {
                    // Change the AcceptButton to JoinRoomButton
                    if (this.AcceptButton != mybtnJoinRoom)
                    {
                        this.AcceptButton = this.mybtnJoinRoom;
                    }
                    
                    // Disable Create Room Button
                    this.mybtnCreateRoom.Enabled = false;
                    
                }
                else // Room name is not empty
                {
                    // Set AcceptButton to mybtnCreateRoom
                    if (this.AcceptButton != mybtnCreateRoom)
                        this.AcceptButton = this.mybtnCreateRoom;

                    // Enable create button
                    if (this.mybtnCreateRoom.Enabled == false)
                        this.mybtnCreateRoom.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Log the exception
                myLog.Error("Exception on new room name text changed", ex);
            }
        }

        /// <summary>
        /// Runs when the top-level messaging tab changes. Leaving the rooms tab hides the invite
        /// tab and clears AcceptButton. Returning to it reloads the room list, starts the periodic
        /// refresh and sets up the Enter key and focus for the list.
        /// </summary>
        private void myc1DockingTabMessaging_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (c1DockingTabMessaging.SelectedTab != null)
                {
                    if (c1DockingTabMessaging.SelectedTab.TabBackColor == TAB_HIGHLIGHT_COLOR)
                    {
                        frmFenteTix.InitSingleControl(c1DockingTabMessaging.SelectedTab, true);
                    }
                }

                // Hiding the invite tab here means that when the user comes back, they do not find
                // an invite page for a room that may have been removed meanwhile.
                if (c1DockingTabMessaging.SelectedTab != this.c1dtpRooms)
                {
                    // Make sure that we don't accidentally join a room that doesn't exist anymore.
                    this.c1dtpPInviteTab.TabVisible = false;

                    // Make sure that we don't accidentally create a room we don't want.
                    this.AcceptButton = null;
                }

                // Is Room tab selected?
                if (c1DockingTabMessaging.SelectedTab == this.c1dtpRooms)
                {
                    GetAllRooms();
                    // The refresh timer runs only while the rooms tab is selected. The else branch
                    // below stops it whenever another tab is showing.
                    myRoomRefreshTimer.Enabled = true;

                    SetRoomsListTabAcceptButton();
                    FocusOnRoomListing();
                }
                else
                {
                    // Shut off refresh room list timer
                    this.myRoomRefreshTimer.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Log the exception
                myLog.Error("Exception on messaging docking tab selection changed.", ex);
            }
        }

        /// <summary>
        /// BeginInvoke posts the focus call to the form's message queue, so it runs after the
        /// current tab-change handling has finished, instead of being overridden by it.
        /// </summary>
        private void FocusOnRoomListing()
        {
            try
            {
                // Retrieve focus for user, this will enable them to use arrow keys to navigate the room list
                System.Windows.Forms.MethodInvoker method = delegate()
                {
                    myrlcGeneralList.Focus();
                };

                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                // Log the exception
                myLog.Error("Exception on moving focus to room listing control.", ex);
            }
        }

        #region Invite tab event handlers

        /// <summary>
        /// Opens the invite tab for the selected room when it is a private chat room or a private
        /// incident room. The selection is cast to both types, and at most one cast matches.
        /// </summary>
        private void mybtnInvite_Click(object sender, EventArgs e)
        {
            try
            {
                ChatRoom room = myrlcGeneralList.SelectedRoom as ChatRoom;
                // The chat-room type is compared with the upper-cased enum name, so a Private room
                // must report "PRIVATE" here.
                if ((room != null) && (room.roomType == (ChatRoomType.Private).ToString().ToUpper()))
                {
                    ActivateInviteTab(room);
                }

                // The incident-room type is compared with the enum name exactly as it is spelled,
                // without changing case.
                IncidentRoomExtendedProfile incidentRoomProfile = myrlcGeneralList.SelectedRoom as IncidentRoomExtendedProfile;
                if ((incidentRoomProfile != null) && (incidentRoomProfile.IncidentRoom.roomType == (ChatRoomType.PrivateIncident).ToString()))
                {
                    // Incident rooms are copied into a new ChatRoom so that ActivateInviteTab can
                    // handle them. The incident room id is used as the room JID, so the member
                    // lookups query that id.
                    ChatRoom incidentRoom = new ChatRoom();
                    incidentRoom.roomName = incidentRoomProfile.IncidentRoom.incidentRoomName;
                    incidentRoom.roomOwnerId = incidentRoomProfile.IncidentRoom.roomOwnerId;
                    incidentRoom.roomType = incidentRoomProfile.IncidentRoom.roomType;
                    incidentRoom.roomJid = incidentRoomProfile.IncidentRoom.incidentRoomId;
                    ActivateInviteTab(incidentRoom);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on invite button click.", ex);
            }
        }

        /// <summary>
        /// Prepares and shows the invite tab for one room. It stores the room in myInvitingRoom,
        /// builds the filter list, switches to the rooms tab, and disables all six add and remove
        /// buttons. It then queues three member lookups, for users, agency groups and global
        /// groups. Each lookup's completion or failure handler re-enables its own pair of buttons,
        /// so each pair stays off until its lookup returns. The order in which the lookups finish
        /// is not fixed.
        /// </summary>
        public void ActivateInviteTab(ChatRoom room)
        {
            this.myInvitingRoom = room;

            // Populate the filter drop-down.
            Agency[] agencies = Session.GetInstance().Get("org.fentetix.client.allAgenciesList") as Agency[];
            ListItem[] agencyItems = null;
            if (agencies != null)
            {
                // The filter list is one item longer than the agency list, so that My Contacts
                // always sits at index 0. For example, three agencies give four items, with My
                // Contacts first and the agencies at indexes 1 to 3.
                agencyItems = new ListItem[agencies.Length + 1];
                agencyItems[0] = new ListItem(MY_CONTACTS, MY_CONTACTS);
                int index = 1;
                foreach (Agency agency in agencies)
                {
                    agencyItems[index++] = new ListItem(agency.agencyName, agency.agencyId);
                }
            }
            else
            {
                // Without a cached agency list, the filter offers only My Contacts.
                agencyItems = new ListItem[1];
                agencyItems[0] = new ListItem(MY_CONTACTS, MY_CONTACTS);
            }
            Utils.SetC1CboLook(c1cboFilterInvites);
            Utils.PopulateC1Cbo(c1cboFilterInvites, agencyItems);
            // Index 0 is always My Contacts, so the invite page always opens filtered to the
            // user's contacts.
            c1cboFilterInvites.SelectedIndex = 0;

            // Display invite tab.
            lblInviteRoom.Text = room.roomName;
            // Switching to the rooms tab runs its selection handler, which reloads the rooms and
            // hides the invite tab. The invite tab is made visible only after this switch.
            if (c1DockingTabMessaging.SelectedTab != c1dtpRooms)
            {
                c1DockingTabMessaging.SelectedTab = c1dtpRooms;
            }
            c1DockingTabInvitees.SelectedTab = c1dtpInviteUsers;
            cmdUsersAdd.Enabled = false;
            mybtnUsersRemove.Enabled = false;
            cmdGroupsAdd.Enabled = false;
            mybtnGroupsRemove.Enabled = false;
            cmdGlobalGroupsAdd.Enabled = false;
            cmdGlobalGroupsRemove.Enabled = false;
            
            // The invite tab is shown and selected only after the buttons are disabled, so the
            // user cannot add or remove anyone before the current members are known.
            c1dtpPInviteTab.TabVisible = true;
            c1DockingTabRooms.SelectedTab = c1dtpPInviteTab;
            InvokeUpdateInviteUsersMessage("Getting current room members...", false);

            myLog.Debug("Getting current room members for " + room.roomName);
            GetPrivateRoomMembers(room);
            GetAgencyGroupRoomMembers(room);
            GetGlobalGroupRoomMembers(room);
            PopulateInviteUsersWithMyContacts();
            PopulateInviteGlobalGroups();

            // Both panes are brought to the front so the invite page can be seen even if another
            // work pane was on top.
            WorkPaneManager.GetInstance().BringControlCenterToTop();
            WorkPaneManager.GetInstance().BringActiveWorkPaneToTop();
        }

        /// <summary>
        /// Clears the pending-add list and the record of original invitees, then queues the lookup
        /// of the room's current user members by room JID. The completion handler fills both again.
        /// </summary>
        private void GetPrivateRoomMembers(ChatRoom room)
        {
            try
            {
                this.lstAddUsersList.Items.Clear(); // Clear list of add users
                this.myOriginalInvitedUsers.Clear();

                WIGetPrivateRoomMembers workItem = new WIGetPrivateRoomMembers(room.roomJid,
                    CMCFManager.GetInstance().CMM, 5, false, 0);
                workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetPrivateRoomMembers_OnWorkItemComplete);
                workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetPrivateRoomMembers_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
            }
            catch (Exception ex)
            {
                // Log the error
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Does the same for agency groups: it clears lstAddGroupsList and
        /// myOriginalInvitedAgGroups, then queues WIGetPrivateAgencyGroupRoomMembers.
        /// </summary>
        private void GetAgencyGroupRoomMembers(ChatRoom room)
        {
            try
            {
                this.lstAddGroupsList.Items.Clear(); // Clear list of add groups
                this.myOriginalInvitedAgGroups.Clear();

                WIGetPrivateAgencyGroupRoomMembers workItem = new WIGetPrivateAgencyGroupRoomMembers(room.roomJid,
                    CMCFManager.GetInstance().CMM, 5, false, 0);
                workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetPrivateAgencyGroupRoomMembers_OnWorkItemComplete);
                workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetPrivateAgencyGroupRoomMembers_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
            }
            catch (Exception ex)
            {
                // Log the error
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Does the same for global groups, using lstAddGlobalGroupsList and
        /// myOriginalInvitedGlGroups.
        /// </summary>
        private void GetGlobalGroupRoomMembers(ChatRoom room)
        {
            try
            {
                this.lstAddGlobalGroupsList.Items.Clear(); // Clear list of add groups
                this.myOriginalInvitedGlGroups.Clear();

                WIGetPrivateGlobalGroupRoomMembers workItem = new WIGetPrivateGlobalGroupRoomMembers(room.roomJid,
                    CMCFManager.GetInstance().CMM, 5, false, 0);
                workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetPrivateGlobalGroupRoomMembers_OnWorkItemComplete);
                workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetPrivateGlobalGroupRoomMembers_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
            }
            catch (Exception ex)
            {
                // Log the error
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Moves current room members from the candidate list into the add list. First it builds a
        /// lookup from user id to candidate list item. For example, if the candidates are A, B and
        /// C and the room holds B, then B is added to lstAddUsersList, recorded as an original
        /// invitee, and removed from lstUsersList.
        /// </summary>
        private void wiGetPrivateRoomMembers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                myLog.Debug("Get private room members workitem completed.");
                this.InvokeUpdateInviteUsersMessage(string.Empty, false);

                User[] users = e.Result as User[];
                if (users != null)
                {
                    // When two candidate items share a user id, the indexer assignment keeps only
                    // the last one, so only that item is removed.
                    System.Collections.Hashtable removalsHash = new System.Collections.Hashtable();
                    foreach (object item in this.lstUsersList.Items)
                    {
                        ListViewUser listViewItem = item as ListViewUser;
                        if (listViewItem != null)
                        {
                            removalsHash[listViewItem.UserID] = listViewItem;
                        }
                    }

                    foreach (User user in users)
                    {
                        lstAddUsersList.Items.Add(new ListViewUser(user));
                        // The original-invitee ids are recorded here, so they can later be
                        // compared with the edited add list.
                        this.myOriginalInvitedUsers.Add(user.userId, null);
                        if (removalsHash.Contains(user.userId) == true)
                        {
                            this.lstUsersList.Items.Remove(removalsHash[user.userId]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Log the error
                myLog.Error(ex.Message, ex);
            }

            // Enable buttons
            this.cmdUsersAdd.Enabled = true;
            // The buttons are re-enabled outside the try block, so they come back even if filling
            // the lists throws.
            this.mybtnUsersRemove.Enabled = true;
        }

        /// <summary>
        /// On failure, the error is shown on the users page and the buttons are still re-enabled.
        /// The lists then hold only what was there before the lookup.
        /// </summary>
        private void wiGetPrivateRoomMembers_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            try
            {
                this.InvokeUpdateInviteUsersMessage("Failed to get invited users.", e.Exception, true);
                myLog.Error("Get private room members failed: " + e.ErrorDescr, e.Exception);
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on get private room members workitem failed.", ex);
            }

            // Enable buttons
            this.cmdUsersAdd.Enabled = true;
            this.mybtnUsersRemove.Enabled = true;
        }
        /// <summary>
        /// Works like the user handler, but for agency groups. Items are matched by GroupID, and
        /// matched groups move from lstGroupsList to lstAddGroupsList.
        /// </summary>
        private void wiGetPrivateAgencyGroupRoomMembers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                myLog.Debug("Get private agency group room members completed.");
                this.InvokeUpdateInviteAgGroupsMessage(string.Empty, false);

                Group[] agencygroups = e.Result as Group[];
                if (agencygroups != null)
                {
                    System.Collections.Hashtable removalsHash = new System.Collections.Hashtable();
                    foreach (object item in this.lstGroupsList.Items)
                    {
                        ListViewGroup listViewItem = item as ListViewGroup;
                        if (listViewItem != null)
                        {
                            removalsHash[listViewItem.GroupID] = listViewItem;
                        }
                    }

                    foreach (Group group in agencygroups)
                    {
                        lstAddGroupsList.Items.Add(new ListViewGroup(group));
                        this.myOriginalInvitedAgGroups.Add(group.groupId, null);
                        if (removalsHash.Contains(group.groupId) == true)
                        {
                            this.lstGroupsList.Items.Remove(removalsHash[group.groupId]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Log the error
                myLog.Error(ex.Message, ex);
            }

            // Enable buttons
            this.cmdGroupsAdd.Enabled = true;
            this.mybtnGroupsRemove.Enabled = true;
        }

        /// <summary>
        /// Shows the failure on the agency-groups page and re-enables its two buttons.
        /// </summary>
        private void wiGetPrivateAgencyGroupRoomMembers_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            try
            {
                this.InvokeUpdateInviteAgGroupsMessage("Failed to get invited agency groups.", e.Exception, true);
                myLog.Error("Get private room invited agency groups failed: " + e.ErrorDescr, e.Exception);
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on get private agency group room members workitem complete.", ex);
            }

            // Enable buttons
            this.cmdGroupsAdd.Enabled = true;
            this.mybtnGroupsRemove.Enabled = true;
        }

        /// <summary>
        /// Works like the agency-group handler, but uses GlobalGroup results keyed by
        /// globalGroupId. The same ListViewGroup item type is used in both global-group lists.
        /// </summary>
        private void wiGetPrivateGlobalGroupRoomMembers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                myLog.Debug("Get private global group room members completed.");
                this.InvokeUpdateInviteGlGroupsMessage(string.Empty, false);

                GlobalGroup[] globalgroups = e.Result as GlobalGroup[];
                if (globalgroups != null)
                {
                    System.Collections.Hashtable removalsHash = new System.Collections.Hashtable();
                    foreach (object item in this.lstGlobalGroupsList.Items)
                    {
                        ListViewGroup listViewItem = item as ListViewGroup;
                        if (listViewItem != null)
                        {
                            removalsHash[listViewItem.GroupID] = listViewItem;
                        }
                    }

                    foreach (GlobalGroup globalgroup in globalgroups)
                    {
                        lstAddGlobalGroupsList.Items.Add(new ListViewGroup(globalgroup));
                        this.myOriginalInvitedGlGroups.Add(globalgroup.globalGroupId, null);
                        if (removalsHash.Contains(globalgroup.globalGroupId) == true)
                        {
                            this.lstGlobalGroupsList.Items.Remove(removalsHash[globalgroup.globalGroupId]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Log the error
                myLog.Error(ex.Message, ex);
            }

            // Enable buttons
            this.cmdGlobalGroupsAdd.Enabled = true;
            this.cmdGlobalGroupsRemove.Enabled = true;
        }

        /// <summary>
        /// Shows the failure on the global-groups page and re-enables the global-group buttons.
        /// </summary>
        private void wiGetPrivateGlobalGroupRoomMembers_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            try
            {
                this.InvokeUpdateInviteGlGroupsMessage("Failed to get invited global groups.", e.Exception, true);
                myLog.Error("Get private room invited global groups failed: " + e.ErrorDescr, e.Exception);
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on get private global group room members workitem complete.", ex);
            }

            // Enable buttons
            this.cmdGlobalGroupsAdd.Enabled = true;
            this.cmdGlobalGroupsRemove.Enabled = true;
        }

        // The next three methods verify if user Id is valid after System Admin deletes owner

        private void wiMyAgencyUsers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // Copies the search results into myUsers and then queues the stored room work items.
            // The room lookups therefore start only after the agency user list is ready for
            // roomOwnerCheck.
            UserSearchProfile[] profiles = e.Result as UserSearchProfile[];

            myUsers = new UserSearchProfile[profiles.Length];
            profiles.CopyTo(myUsers, 0);
            QueueRoomWorkItems();
        }

        /// <summary>
        /// Adds every work item held in myRoomWorkItems to the shared queue, in the order they are
        /// stored.
        /// </summary>
        private void QueueRoomWorkItems()
        {
            foreach (WorkItem roomsItem in myRoomWorkItems)
            {
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(roomsItem);
            }
        }

        /// <summary>
        /// Even when the lookup fails, the room work items are still queued, so room loading goes
        /// on with whatever myUsers already held.
        /// </summary>
        private void wiMyAgencyUsers_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            MessageBox.Show("Failed to aquire my agency users. Please try again later.");
            QueueRoomWorkItems();
        }

        /// <summary>
        /// Starts a user search limited to the agency id stored in the session. Its completion
        /// handler fills myUsers and its failure handler warns the user. Both then release the
        /// waiting room work items.
        /// </summary>
        private void UpdateMyAgencyUsers()
        {

            UserSearchCriteria searchCriteria = new UserSearchCriteria();
            searchCriteria.agencyId = (string)Session.GetInstance()["org.fentetix.client.agencyId"];

            org.fentetix.client.directory.workItems.WIStartUserSearch workItem = new org.fentetix.client.directory.workItems.WIStartUserSearch(
                searchCriteria,
                new string[0],
                new string[0],
                CMCFManager.GetInstance().CMM, 5, 0, 0);

            workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiMyAgencyUsers_OnWorkItemComplete);
            workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiMyAgencyUsers_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);

        }

        /// <summary>
        /// Returns true when the given owner id matches the userId of any cached agency user. For
        /// example, with cached ids "u1" and "u2" and owner "u2", it returns true at index 1. The
        /// search is linear and needs myUsers to be filled first.
        /// </summary>
        private bool roomOwnerCheck(String roomOwnerId)
        {
            for (int i = 0; i < myUsers.Length; i++)
            {
                UserSearchProfile profile = myUsers[i];
                // The owner id is the object whose Equals is called, so a null roomOwnerId throws
                // here instead of returning false.
                if (roomOwnerId.Equals(profile.userId))
                {
                    return true;
                }
            }
            return false;
        }



    }

        #endregion
}
