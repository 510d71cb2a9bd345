/*
 * Drives the invite side of the messaging pane, along with some tab, focus and layout handlers.
 * Choosing an invite filter fills the candidate lists. The choice is either local contacts or
 * queued directory lookups, and their completion handlers append results while skipping anything
 * already in the matching "Add" list. The invite buttons queue requests that set agency-group or
 * global-group members for myInvitingRoom. For global groups, the completion handler then fetches
 * each newly recorded group's profile, and the profile handler messages every member except the
 * current user. Each lookup and room request goes through CMCFManager's shared WorkItemQueue, with
 * progress shown through the InvokeUpdate... status methods, so each step runs as request, then a
 * complete or failed callback.
 */
namespace org.fentetix.client.messaging {
    using System;
    using System.Collections;
    using System.Text;
    using org.fentetix.cmcf;
    using org.fentetix.cmcf.dwm;

    public partial class frmMessaging : org.fentetix.client.gui.frmWorkPane {

        /// <summary>
        /// Handles a change of invite filter. The selected value is either the MY_CONTACTS marker,
        /// which fills the users list from local contacts, or an agency id, which starts two queued
        /// lookups: that agency's users and that agency's groups. Results arrive later through the
        /// wiUsersByAgencySearch_ and wiGetAgencyGroups_ handlers, which only append, so the lists
        /// are cleared here first. Any exception is logged and swallowed so the event does not
        /// propagate.
        /// </summary>
        private void c1cboFilterInvites_SelectedValueChanged(object sender, EventArgs e) {
            try {
                // With no value selected, nothing is loaded and both lists keep their current
                // items.
                if (c1cboFilterInvites.SelectedValue == null) return;
                if (c1cboFilterInvites.SelectedValue.ToString() == MY_CONTACTS) {
                    PopulateInviteUsersWithMyContacts();
                } else {
                    // Cleared before queuing so the new agency's results replace, rather than
                    // join, what an earlier filter put there.
                    lstUsersList.Items.Clear();
                    lstGroupsList.Items.Clear();
                    string agencyId = null;
                    if (c1cboFilterInvites.SelectedValue != null) {
                        agencyId = c1cboFilterInvites.SelectedValue.ToString();
                    }
                    if (agencyId != null) {
                        InvokeUpdateInviteUsersMessage("Getting filtered users...", false);
                        myLog.Debug("Getting filtered invite users...");
                        // The search criteria carry only the agency id; the empty string arrays
                        // and the numeric arguments go to the work item as they are.
                        org.fentetix.client.directory.workItems.WIStartUserSearch userSearch = new org.fentetix.client.directory.workItems.WIStartUserSearch(new org.fentetix.client.ws.SearchAPI.UserSearchCriteria() { agencyId = agencyId }, new string[0], new string[0], CMCFManager.GetInstance().CMM, 5u, 2u, 1000u);
                        // Handlers are attached before AddWorkItem, so they are in place whenever
                        // the queue runs the item.
                        userSearch.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUsersByAgencySearch_OnWorkItemComplete);
                        userSearch.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUsersByAgencySearch_OnWorkItemFailed);
                        CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(userSearch);
                        // The groups lookup is queued independently of the user search; either may
                        // finish first, and each updates its own status line.
                        InvokeUpdateInviteAgGroupsMessage("Getting filtered agency groups...", false);
                        workItems.WIGetAgencyGroups getGroups = new workItems.WIGetAgencyGroups(agencyId, false, CMCFManager.GetInstance().CMM, 5u, 2u, 1000u);
                        getGroups.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAgencyGroups_OnWorkItemComplete);
                        getGroups.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAgencyGroups_OnWorkItemFailed);
                        CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(getGroups);
                    }
                }
            } catch (Exception ex) {
                myLog.Error("c1cboFilterInvites_SelectedValueChanged failed.", ex);
            }
        }

        /// <summary>
        /// Fills the users list from the ContactList singleton, leaving out anyone already moved to
        /// lstAddUsersList, and leaves the groups list empty. For example, with contacts A, B and C
        /// where A is already in the add list, only B and C appear.
        /// </summary>
        private void PopulateInviteUsersWithMyContacts() {
            org.fentetix.client.common.ContactProfile[] contacts;
            Hashtable contactTable = org.fentetix.client.directory.ContactList.getInstance().Contacts;
            // The shared Contacts table is copied to an array under a lock on the table itself, so
            // the loop below works on a snapshot rather than the live table, as long as other
            // writers lock the same object.
            lock (contactTable) {
                contacts = new org.fentetix.client.common.ContactProfile[contactTable.Count];
                contactTable.Values.CopyTo(contacts, 0);
            }
            // Keyed by UserID for hash lookups; a user appearing twice in the add list just
            // overwrites the same key.
            Hashtable alreadyAdded = new Hashtable();
            foreach (object item in lstAddUsersList.Items) {
                ListViewUser user = item as ListViewUser;
                if (user != null) {
                    alreadyAdded[user.UserID] = user;
                }
            }
            lstUsersList.Items.Clear();
            lstGroupsList.Items.Clear();
            foreach (org.fentetix.client.common.ContactProfile contact in contacts) {
                // Contacts are matched on Profile.user.userId, which has to be in the same form as
                // ListViewUser.UserID for the exclusion to take effect.
                if (!alreadyAdded.Contains(contact.Profile.user.userId)) {
                    lstUsersList.Items.Add(new ListViewUser(contact));
                }
            }
        }

        /// <summary>
        /// Completion of the agency user search. The status line is cleared, and a result that is
        /// not a UserSearchProfile array, null included, is ignored. Users are appended without
        /// clearing, relying on the filter handler having cleared the list; anyone already in
        /// lstAddUsersList is skipped by userId.
        /// </summary>
        private void wiUsersByAgencySearch_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            InvokeUpdateInviteUsersMessage(string.Empty, false);
            myLog.Debug("Users by agency search workitem completed.");
            org.fentetix.client.ws.SearchAPI.UserSearchProfile[] profiles = e.Result as org.fentetix.client.ws.SearchAPI.UserSearchProfile[];
            if (profiles != null) {
                Hashtable alreadyAdded = new Hashtable();
                foreach (object item in lstAddUsersList.Items) {
                    ListViewUser user = item as ListViewUser;
                    if (user != null) {
                        alreadyAdded[user.UserID] = user;
                    }
                }
                foreach (org.fentetix.client.ws.SearchAPI.UserSearchProfile profile in profiles) {
                    if (!alreadyAdded.Contains(profile.userId)) {
                        lstUsersList.Items.Add(new ListViewUser(profile));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the failure with its exception in the users status area and logs it at debug
        /// level; the users list stays as the filter handler left it.
        /// </summary>
        private void wiUsersByAgencySearch_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            InvokeUpdateInviteUsersMessage("Get users per agency failed.", e.Exception, true);
            myLog.Debug("Users by agency search failed: " + e.ErrorDescr, e.Exception);
        }

        /// <summary>
        /// Completion of the agency groups lookup, in the same pattern as the user search: clear
        /// the status, ignore a result that is not a Group array, and append each group whose
        /// groupId is not already the GroupID of an item in lstAddGroupsList.
        /// </summary>
        private void wiGetAgencyGroups_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            InvokeUpdateInviteAgGroupsMessage(string.Empty, false);
            myLog.Debug("Get Agency Groups workitem completed.");
            org.fentetix.client.ws.AgencyAdminAPI.Group[] groups = e.Result as org.fentetix.client.ws.AgencyAdminAPI.Group[];
            if (groups != null) {
                Hashtable alreadyAdded = new Hashtable();
                foreach (object item in lstAddGroupsList.Items) {
                    ListViewGroup group = item as ListViewGroup;
                    if (group != null) {
                        alreadyAdded[group.GroupID] = group;
                    }
                }
                foreach (org.fentetix.client.ws.AgencyAdminAPI.Group group in groups) {
                    if (!alreadyAdded.Contains(group.groupId)) {
                        lstGroupsList.Items.Add(new ListViewGroup(group));
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the users failure, this one is logged at error level.
        /// </summary>
        private void wiGetAgencyGroups_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            InvokeUpdateInviteAgGroupsMessage("Get groups per agency failed.", e.Exception, true);
            myLog.Error("Get groups per agency failed: " + e.ErrorDescr, e.Exception);
        }

        /// <summary>
        /// The periodic room list refresh runs only while the rooms tab is showing; ticks on other
        /// tabs do nothing.
        /// </summary>
        private void myRoomRefreshTimer_Tick(object sender, EventArgs e) {
            if (c1DockingTabMessaging.SelectedTab == c1dtpRooms) {
                myLog.Debug("Refreshing rooms list via timer elapsed.");
                GetAllRooms();
            }
        }

        /// <summary>
        /// Adjusts the shared filter for the invitee tab now shown. The global groups lookup takes
        /// no agency id, so that tab clears and locks the filter. The agency groups tab clears it
        /// but leaves it usable. The users tab picks the first entry when the combo has any. Two
        /// controls are toggled: cboFilterInvites through Enabled and c1cboFilterInvites through
        /// ReadOnly.
        /// </summary>
        private void myDockingTabInvitees_SelectedIndexChanged(object sender, EventArgs e) {
            if (c1DockingTabInvitees.SelectedTab == c1dtpInviteGlobalGroups) {
                c1cboFilterInvites.SelectedIndex = -1;
                cboFilterInvites.Enabled = false;
                c1cboFilterInvites.ReadOnly = true;
            }
            if (c1DockingTabInvitees.SelectedTab == c1dtpInviteAgencyGroups) {
                c1cboFilterInvites.SelectedIndex = -1;
                cboFilterInvites.Enabled = true;
                c1cboFilterInvites.ReadOnly = false;
            }
            if (c1DockingTabInvitees.SelectedTab == c1dtpInviteUsers) {
                // Guarded so an empty combo is not given index 0, which would have no entry.
                if (c1cboFilterInvites.ListCount > 0) {
                    c1cboFilterInvites.SelectedIndex = 0;
                }
                cboFilterInvites.Enabled = true;
                c1cboFilterInvites.ReadOnly = false;
            }
        }

        /// <summary>
        /// Sends the agency groups in lstAddGroupsList as the invitee set for myInvitingRoom, and
        /// does nothing when no room is being invited. The whole list is passed, not only newly
        /// added groups, and an empty list is passed as null rather than an empty array. Exceptions
        /// while building the request are shown in the agency groups status area and logged.
        /// </summary>
        private void mybtnInviteSelectedAgencyGroups_Click(object sender, EventArgs e) {
            try {
                if (myInvitingRoom != null) {
                    InvokeUpdateInviteAgGroupsMessage("Setting agency group invitee list...", false);
                    ListViewGroup[] groups = null;
                    if (lstAddGroupsList.Items.Count > 0) {
                        groups = new ListViewGroup[lstAddGroupsList.Items.Count];
                        // If any item were not a ListViewGroup, copying into this typed array
                        // would throw and land in the catch below as a failed invite.
                        lstAddGroupsList.Items.CopyTo(groups, 0);
                    }
                    // Builds one debug entry with the room JID on the first line and the group ids
                    // separated by spaces on the second; with no groups, it ends after "And
                    // groupIDs: ".
                    StringBuilder logText = new StringBuilder();
                    logText.Append("Running set room invited agency groups with roomID ");
                    logText.Append(myInvitingRoom.roomJid);
                    logText.Append(Environment.NewLine);
                    logText.Append("And groupIDs: ");
                    if (groups != null) {
                        foreach (ListViewGroup group in groups) {
                            logText.Append(group.GroupID);
                            logText.Append(" ");
                        }
                    }
                    myLog.Debug(logText.ToString());
                    workItems.WISetAgencyGroupsRoomMembersFromLVObj setMembers = new workItems.WISetAgencyGroupsRoomMembersFromLVObj(myInvitingRoom.roomJid, groups, CMCFManager.GetInstance().CMM, 5u, false, 0u);
                    setMembers.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiSetAgencyGroupsRoomMembersFromLVObj_OnWorkItemComplete);
                    setMembers.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiSetAgencyGroupsRoomMembersFromLVObj_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(setMembers);
                }
            } catch (Exception ex) {
                InvokeUpdateInviteAgGroupsMessage("Invite failed: " + ex.Message, true);
                myLog.Error("Invite failed: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reloads the global groups candidate list. It clears the list now and queues a lookup
        /// whose result is appended by wiGetGlobalGroups_OnWorkItemComplete; exceptions while
        /// queuing are only logged.
        /// </summary>
        private void PopulateInviteGlobalGroups() {
            try {
                lstGlobalGroupsList.Items.Clear();
                InvokeUpdateInviteGlGroupsMessage("Getting global groups...", false);
                workItems.WIGetGlobalGroups getGroups = new workItems.WIGetGlobalGroups(false, CMCFManager.GetInstance().CMM, 5u, 2u, 1000u);
                getGroups.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetGlobalGroups_OnWorkItemComplete);
                getGroups.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetGlobalGroups_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(getGroups);
            } catch (Exception ex) {
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same pattern as the agency groups completion, but matching GlobalGroup.globalGroupId
        /// against the GroupID of groups already in lstAddGlobalGroupsList.
        /// </summary>
        private void wiGetGlobalGroups_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            InvokeUpdateInviteGlGroupsMessage(string.Empty, false);
            myLog.Debug("Get Global Groups workitem completed.");
            org.fentetix.client.ws.AgencyAdminAPI.GlobalGroup[] groups = e.Result as org.fentetix.client.ws.AgencyAdminAPI.GlobalGroup[];
            if (groups != null) {
                Hashtable alreadyAdded = new Hashtable();
                foreach (object item in lstAddGlobalGroupsList.Items) {
                    ListViewGroup group = item as ListViewGroup;
                    if (group != null) {
                        alreadyAdded[group.GroupID] = group;
                    }
                }
                foreach (org.fentetix.client.ws.AgencyAdminAPI.GlobalGroup group in groups) {
                    if (!alreadyAdded.Contains(group.globalGroupId)) {
                        lstGlobalGroupsList.Items.Add(new ListViewGroup(group));
                    }
                }
            }
        }

        private void wiGetGlobalGroups_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            // The status update takes the exception when there is one and falls back to the
            // ErrorDescr text otherwise, so a failure without an exception still shows a reason.
            if (e.Exception == null) {
                InvokeUpdateInviteGlGroupsMessage("Get global groups failed.", e.ErrorDescr, true);
            } else {
                InvokeUpdateInviteGlGroupsMessage("Get global groups failed.", e.Exception, true);
            }
            myLog.Error("Get global groups failed: " + e.ErrorDescr, e.Exception);
        }

        /// <summary>
        /// Sends the ids of the global groups in lstAddGlobalGroupsList as the invitee set for
        /// myInvitingRoom, doing nothing when no room is being invited. Success leads to
        /// wiSetGlobalGroupsRoomMembers_OnWorkItemComplete, which starts the per-member
        /// invitations.
        /// </summary>
        private void mybtnInviteSelectedGlobalGroups_Click(object sender, EventArgs e) {
            try {
                if (myInvitingRoom != null) {
                    InvokeUpdateInviteGlGroupsMessage("Setting global group invitee list...", false);
                    string[] groupIds = null;
                    if (lstAddGlobalGroupsList.Items.Count > 0) {
                        // The id array is sized to the whole list and filled by position, so an
                        // item that is not a ListViewGroup leaves a null slot at its index. For
                        // example, items [G1, other, G3] give {G1's id, null, G3's id}. An empty
                        // list leaves groupIds null.
                        groupIds = new string[lstAddGlobalGroupsList.Items.Count];
                        for (int i = 0; i < lstAddGlobalGroupsList.Items.Count; i++) {
                            ListViewGroup group = lstAddGlobalGroupsList.Items[i] as ListViewGroup;
                            if (group != null) {
                                groupIds[i] = group.GroupID;
                            }
                        }
                    }
                    StringBuilder logText = new StringBuilder();
                    logText.Append("Running set room invited global groups with roomID ");
                    logText.Append(myInvitingRoom.roomJid);
                    logText.Append(Environment.NewLine);
                    logText.Append("And groupIDs: ");
                    if (groupIds != null) {
                        // A null id appends nothing, leaving two spaces in a row in the log text.
                        foreach (string groupId in groupIds) {
                            logText.Append(groupId);
                            logText.Append(" ");
                        }
                    }
                    myLog.Debug(logText.ToString());
                    workItems.WISetGlobalGroupsRoomMembers setMembers = new workItems.WISetGlobalGroupsRoomMembers(myInvitingRoom.roomJid, groupIds, CMCFManager.GetInstance().CMM, 5u, false, 0u);
                    setMembers.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiSetGlobalGroupsRoomMembers_OnWorkItemComplete);
                    setMembers.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiSetGlobalGroupsRoomMembers_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(setMembers);
                }
            } catch (Exception ex) {
                InvokeUpdateInviteGlGroupsMessage("Invite failed: " + ex.Message, true);
                myLog.Error("Invite failed: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Continues a global group invite once the room's member groups are set. The result is
        /// read as the array of group ids. Each id not yet in myOriginalInvitedGlGroups is recorded
        /// there and gets a queued profile fetch, so a group recorded by an earlier invite is
        /// neither fetched nor messaged again. Example: result {g1, g2} with g1 already recorded
        /// queues one fetch, for g2. A result that is not a string array leaves the status at
        /// "Getting global group members.".
        /// </summary>
        private void wiSetGlobalGroupsRoomMembers_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            try {
                InvokeUpdateInviteGlGroupsMessage("Getting global group members.", false);
                myLog.Debug("Getting global group members.");
                string[] groupIds = e.Result as string[];
                bool requestedProfiles = false;
                if (groupIds != null) {
                    foreach (string groupId in groupIds) {
                        try {
                            // The id is recorded before its work item is built, so if queuing then
                            // throws, the id still counts as invited and later invites skip it.
                            if (!myOriginalInvitedGlGroups.Contains(groupId)) {
                                myOriginalInvitedGlGroups.Add(groupId, null);
                                myLog.Debug("Requesting profile for global group: " + groupId);
                                workItems.WIGetGlobalGroupProfile getProfile = new workItems.WIGetGlobalGroupProfile(groupId, CMCFManager.GetInstance().CMM, 5u, 0u, 0u);
                                getProfile.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetGlobalGroupProfile_OnWorkItemComplete);
                                getProfile.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetGlobalGroupProfile_OnWorkItemFailed);
                                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(getProfile);
                                requestedProfiles = true;
                            }
                        } catch (Exception ex) {
                            myLog.Error("Could not start workitem for get global group profile.", ex);
                        }
                    }
                    // When fetches were queued, "Invite complete." comes later from
                    // wiGetGlobalGroupProfile_OnWorkItemComplete, once per profile received; with
                    // none queued, completion is reported right away.
                    if (requestedProfiles) {
                        InvokeUpdateInviteGlGroupsMessage("Getting global group members.", false);
                        myLog.Debug("Got global group members.");
                    } else {
                        InvokeUpdateInviteGlGroupsMessage("Global group invites complete.", false);
                        myLog.Debug("Global group invites complete (No need to send out new invitations).");
                    }
                }
            } catch (Exception ex) {
                myLog.Error("Problem parsing list of global groups for invite.", ex);
            }
        }

        private void wiSetGlobalGroupsRoomMembers_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            InvokeUpdateInviteGlGroupsMessage("Group invite failed", e.Exception, true);
            myLog.Debug("Global group invite failed: " + e.ErrorDescr, e.Exception);
        }

        /// <summary>
        /// Sends a chat invitation to each member of an agency group profile. A null or wrongly
        /// typed result is reported as an error through a constructed NullReferenceException, and
        /// nothing is sent. The room name, type and JID come from myInvitingRoom as it stands when
        /// this handler runs.
        /// </summary>
        private void wiGetAgencyGroupProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            try {
                InvokeUpdateInviteAgGroupsMessage("Sending out group invites...", false);
                myLog.Debug("Sending out room invites to groups of users...");
                org.fentetix.client.ws.AgencyAdminAPI.GroupProfile profile = e.Result as org.fentetix.client.ws.AgencyAdminAPI.GroupProfile;
                if (profile == null) {
                    InvokeUpdateInviteAgGroupsMessage("Failed to get Agency Group Profile.", new NullReferenceException("Get global group profile returned null."), true);
                    return;
                }
                // The time comes from CMCFManager's FenteTixTime and is formatted as "at HH:mm:ss
                // on MM/dd/yy."; the same text is reused for every member in this profile.
                DateTime now = CMCFManager.GetInstance().FenteTixTime;
                StringBuilder timeText = new StringBuilder();
                timeText.Append("at ");
                timeText.Append(now.ToString("HH:mm:ss"));
                timeText.Append(" on ");
                timeText.Append(now.ToString("MM/dd/yy"));
                timeText.Append(".");
                string when = timeText.ToString();
                foreach (org.fentetix.client.ws.AgencyAdminAPI.User member in profile.members) {
                    try {
                        // The current user (CMM.Username) is skipped, so the sender does not
                        // invite themselves; ids are compared as exact strings.
                        if (member.userId != CMCFManager.GetInstance().CMM.Username) {
                            myLog.Debug("Sending invite out to " + member.userId);
                            org.fentetix.cmcf.cmm.JabberEntity recipient = MessageManager.GetInstance().CreateJabberEntityFromUserID(member.userId);
                            // Incident rooms are recognized by comparing roomType with the name of
                            // the PrivateIncident enum value; their message adds the incident id
                            // taken from the room JID.
                            if (myInvitingRoom.roomType == ChatRoomType.PrivateIncident.ToString()) {
                                string incidentId = GetIncidentIdFromChatroomJID(myInvitingRoom.roomJid);
                                MessageManager.GetInstance().SendMessage(recipient, "You have been invited to a private chat room \"" + myInvitingRoom.roomName + "\" in Incident: " + incidentId + " " + when + ".");
                            } else {
                                MessageManager.GetInstance().SendMessage(recipient, "You have been invited to private chat room \"" + myInvitingRoom.roomName + "\" " + when);
                            }
                        }
                    } catch (Exception ex) {
                        myLog.Error("Could not send invite message to agency group member " + member.userId, ex);
                    }
                }
                InvokeUpdateInviteAgGroupsMessage("Invite complete.", false);
                myLog.Debug("Agency group invites complete.");
            } catch (Exception ex) {
                myLog.Error("Problem parsing agency group profile for member list on invite agency group.", ex);
            }
        }

        /// <summary>
        /// Logged at debug level only; the exception itself is shown in the agency groups status
        /// area.
        /// </summary>
        private void wiGetAgencyGroupProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            InvokeUpdateInviteAgGroupsMessage("Agency group profile retrieval failed, invitations for one of the selected group's members will not be sent.", e.Exception, true);
            myLog.Debug("GetAgencyGroupProfile workitem failed, invitations for group members will not be sent.");
        }

        /// <summary>
        /// Global-group counterpart of wiGetAgencyGroupProfile_OnWorkItemComplete. Each profile
        /// fetch queued by wiSetGlobalGroupsRoomMembers_OnWorkItemComplete lands here, and each
        /// member except the current user gets an invitation message, with per-member failures
        /// logged and skipped.
        /// </summary>
        private void wiGetGlobalGroupProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            try {
                InvokeUpdateInviteGlGroupsMessage("Sending out group invites...", false);
                myLog.Debug("Sending out room invites to groups of users...");
                org.fentetix.client.ws.AgencyAdminAPI.GlobalGroupProfile profile = e.Result as org.fentetix.client.ws.AgencyAdminAPI.GlobalGroupProfile;
                if (profile == null) {
                    InvokeUpdateInviteGlGroupsMessage("Failed to get Global Group Profile.", new NullReferenceException("Get global group profile returned null."), true);
                    return;
                }
                // Here the time text ends without a trailing period ("at HH:mm:ss on MM/dd/yy");
                // the incident message adds one after it, and the plain message does not.
                DateTime now = CMCFManager.GetInstance().FenteTixTime;
                StringBuilder timeText = new StringBuilder();
                timeText.Append("at ");
                timeText.Append(now.ToString("HH:mm:ss"));
                timeText.Append(" on ");
                timeText.Append(now.ToString("MM/dd/yy"));
                timeText.Append("");
                string when = timeText.ToString();
                foreach (org.fentetix.client.ws.AgencyAdminAPI.User member in profile.members) {
                    try {
                        if (member.userId != CMCFManager.GetInstance().CMM.Username) {
                            myLog.Debug("Sending invite out to " + member.userId);
                            org.fentetix.cmcf.cmm.JabberEntity recipient = MessageManager.GetInstance().CreateJabberEntityFromUserID(member.userId);
                            if (myInvitingRoom.roomType == ChatRoomType.PrivateIncident.ToString()) {
                                string incidentId = GetIncidentIdFromChatroomJID(myInvitingRoom.roomJid);
                                MessageManager.GetInstance().SendMessage(recipient, "You have been invited to a private chat room \"" + myInvitingRoom.roomName + "\" in Incident: " + incidentId + " " + when + ".");
                            } else {
                                MessageManager.GetInstance().SendMessage(recipient, "You have been invited to private chat room \"" + myInvitingRoom.roomName + "\" " + when);
                            }
                        }
                    } catch (Exception ex) {
                        myLog.Error("Could not send invite message to global group member " + member.userId, ex);
                    }
                }
                InvokeUpdateInviteGlGroupsMessage("Invite complete.", false);
                myLog.Debug("Global group invites complete.");
            } catch (Exception ex) {
                myLog.Error("Problem parsing global group profile for member list on invite global group.", ex);
            }
        }

        /// <summary>
        /// Each global group has its own profile work item, so this failure stops invitations only
        /// for that group's members.
        /// </summary>
        private void wiGetGlobalGroupProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            InvokeUpdateInviteGlGroupsMessage("Global group profile retrieval failed, invitations for one of the selected group's members will not be sent.", e.Exception, true);
            myLog.Debug("GetGlobalGroupProfile workitem failed, invitations for group members will not be sent.");
        }

        /// <summary>
        /// When the form is activated while a chat pane is showing, input focus goes to that pane's
        /// ChatRoomControl; with no such control, nothing happens.
        /// </summary>
        private void frmMessaging_Activated(object sender, EventArgs e) {
            if (c1DockingTabMessaging.SelectedTab == c1dtpMessaging && c1DockingTabMessagePanes.SelectedTab != null) {
                C1.Win.C1Command.C1DockingTabPage tabPage = c1DockingTabMessagePanes.SelectedTab;
                ChatRoomControl chatRoom = GetChildChatRoomControl(tabPage);
                if (chatRoom != null) {
                    chatRoom.TransferInputFocus();
                }
            }
        }

        /// <summary>
        /// Looks only at the tab page's direct children and returns the first ChatRoomControl among
        /// them, or null; a control nested inside another container is not found.
        /// </summary>
        private ChatRoomControl GetChildChatRoomControl(C1.Win.C1Command.C1DockingTabPage tabPage) {
            foreach (System.Windows.Forms.Control control in tabPage.Controls) {
                ChatRoomControl chatRoom = control as ChatRoomControl;
                if (chatRoom != null) {
                    return chatRoom;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps the Enter-key default button in step with the rooms sub-tab, and moves focus to
        /// the room listing when the rooms tab is the one showing.
        /// </summary>
        private void myc1DockingTabRooms_SelectedIndexChanged(object sender, EventArgs e) {
            SetRoomsListTabAcceptButton();
            if (c1DockingTabMessaging.SelectedTab == c1dtpRooms) {
                FocusOnRoomListing();
            }
        }

        /// <summary>
        /// Sets the form's AcceptButton to join on the room list and to invite on the private
        /// invite tab. On any other sub-tab, or when the rooms tab is not showing, the previous
        /// AcceptButton stays.
        /// </summary>
        private void SetRoomsListTabAcceptButton() {
            if (c1DockingTabMessaging.SelectedTab == c1dtpRooms) {
                if (c1DockingTabRooms.SelectedTab == c1dtpRoomList) {
                    AcceptButton = mybtnJoinRoom;
                } else if (c1DockingTabRooms.SelectedTab == c1dtpPInviteTab) {
                    AcceptButton = cmdInviteSelectedUsers;
                }
            }
        }

        /// <summary>
        /// Double-click moves items between paired lists: in a candidate list it adds the
        /// selection, and in the matching lstAdd... list it removes it. The same pairing holds for
        /// agency groups and global groups below.
        /// </summary>
        private void mylbUsersList_DoubleClick(object sender, EventArgs e) {
            AddSelectedUsers();
        }

        private void mylbAddUsersList_DoubleClick(object sender, EventArgs e) {
            RemoveSelectedUsers();
        }

        private void mylbGroupsList_DoubleClick(object sender, EventArgs e) {
            AddSelectedGroups();
        }

        private void mylbAddGroupsList_DoubleClick(object sender, EventArgs e) {
            RemoveSelectedGroups();
        }

        private void mylbGlobalGroupsList_DoubleClick(object sender, EventArgs e) {
            AddSelectedGlobalGroups();
        }

        private void mylbAddGlobalGroupsList_DoubleClick(object sender, EventArgs e) {
            RemoveSelectedGlobalGroups();
        }

        /// <summary>
        /// Overrides the work pane's layout hook; the remaining panels, docking tabs and list boxes
        /// get their anchors from the gui.Utils helpers.
        /// </summary>
        public override void AnchorPanels() {
            pnlCreateNewRoom.Anchor = groupBox1.Anchor; // it stays in its "Create New Room" box, below the room list
            org.fentetix.client.gui.Utils.AnchorPanel(pnlRoomInvite);
            org.fentetix.client.gui.Utils.AnchorPanel(pnlRoomList);
            AnchorC1Tabs();
            AnchorListBoxes();
        }

        private void AnchorC1Tabs() {
            org.fentetix.client.gui.Utils.AnchorC1DockingTab(c1DockingTabInvitees);
            org.fentetix.client.gui.Utils.AnchorC1DockingTab(c1DockingTabMessaging);
            org.fentetix.client.gui.Utils.AnchorC1DockingTab(c1DockingTabMessagePanes);
            org.fentetix.client.gui.Utils.AnchorC1DockingTab(c1DockingTabRooms);
        }

        /// <summary>
        /// Candidate lists use the general list-box anchoring, while the chosen ("Add") lists are
        /// anchored to top, bottom and right.
        /// </summary>
        private void AnchorListBoxes() {
            org.fentetix.client.gui.Utils.AnchorListBox(lstUsersList);
            org.fentetix.client.gui.Utils.AnchorListBox(lstGroupsList);
            org.fentetix.client.gui.Utils.AnchorListBox(lstGlobalGroupsList);
            org.fentetix.client.gui.Utils.AnchorListBoxTopBottomRight(lstAddUsersList);
            org.fentetix.client.gui.Utils.AnchorListBoxTopBottomRight(lstAddGroupsList);
            org.fentetix.client.gui.Utils.AnchorListBoxTopBottomRight(lstAddGlobalGroupsList);
        }

        /// <summary>
        /// An undocked window is simply closed; when docked, the button opens the room currently
        /// being invited, if there is one.
        /// </summary>
        private void cmdGoToDockedChat_Click(object sender, EventArgs e) {
            if (!IsDocked) {
                Close();
            } else {
                if (myInvitingRoom != null) {
                    JoinChatRoom(myInvitingRoom);
                }
            }
        }

        /// <summary>
        /// The button text is "Open" in every branch. The button is enabled only when the selection
        /// is a ChatRoom or an IncidentRoomExtendedProfile, and disabled for null or any other
        /// type.
        /// </summary>
        private void myrlcOtherAgenGeneralList_SelectionChanged(object sender, EventArgs e) {
            try {
                object selected = myrlcOtherAgenGeneralList.SelectedRoom;
                org.fentetix.client.ws.ChatRoomAPI.ChatRoom chatRoom = selected as org.fentetix.client.ws.ChatRoomAPI.ChatRoom;
                org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile incidentRoom = selected as org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile;
                if (chatRoom != null) {
                    mybtnJoinOtherAgenRoom.Text = "Open";
                    mybtnJoinOtherAgenRoom.Enabled = true;
                } else if (incidentRoom != null) {
                    mybtnJoinOtherAgenRoom.Text = "Open";
                    mybtnJoinOtherAgenRoom.Enabled = true;
                } else {
                    mybtnJoinOtherAgenRoom.Text = "Open";
                    mybtnJoinOtherAgenRoom.Enabled = false;
                }
            } catch (Exception ex) {
                myLog.Error("Error on room listing selection change.", ex);
            }
        }

        /// <summary>
        /// Opens the selected room with the join method for its type; a selection of any other
        /// type, or none, does nothing.
        /// </summary>
        private void myrlcOtherAgenGeneralList_DoubleClick(object sender, EventArgs e) {
            try {
                org.fentetix.client.ws.ChatRoomAPI.ChatRoom chatRoom = myrlcOtherAgenGeneralList.SelectedRoom as org.fentetix.client.ws.ChatRoomAPI.ChatRoom;
                org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile incidentRoom = myrlcOtherAgenGeneralList.SelectedRoom as org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile;
                if (chatRoom != null) {
                    JoinOtherAgenChatRoom(chatRoom);
                } else if (incidentRoom != null) {
                    JoinOtherAgenIncidentRoom(incidentRoom);
                }
            } catch (Exception ex) {
                myLog.Error("Error on room list double click.", ex);
            }
        }
    }
}
