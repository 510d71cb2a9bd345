/*
 * Drives the directory pane's user search and the data behind its filter combos and profile view.
 * SearchForUsers reads the text boxes, combos and list selections into search criteria, queues a
 * work item on the shared CMCFManager queue and disables the search button. The completion or
 * failure handler then fills the result listing or shows an error, and re-enables the button.
 * Opening a profile clears the profile widgets and queues profile requests;
 * wiGetUserProfile_OnWorkItemComplete then fills the pane and enables its buttons. Agency and
 * state choices trigger work items or cached lookups that refill the unit and location combos, and
 * the unit and location lists built here put a blank entry at index 0, which the search treats as
 * no filter.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Collections;
using System.Reflection;

using C1.Win.C1List;
using System.Text;
using org.fentetix.client.gui;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.directory.workItems;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.messaginghelper;

using SearchDiscipline = org.fentetix.client.ws.SearchAPI.Discipline;
using SearchLocation = org.fentetix.client.ws.SearchAPI.Location;

namespace org.fentetix.client.directory
{
    /// <summary>
    /// Directory work pane.
    /// </summary>
    ///declares class frmDirectory that inherits the properties of frmWorkPane
    public partial class frmDirectory : frmWorkPane
    {
        /// <summary>
        /// Click entry point for the search button; it only delegates to SearchForUsers and logs
        /// any exception that escapes, so the error does not propagate out of the UI event.
        /// </summary>
        private void mybtnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                SearchForUsers();
            }
            catch (Exception exc)
            {
                myLog.Error(exc.ToString());
            }
        }

        /// <summary>
        /// Sends out a request to perform the user search.
        /// </summary>
        private void SearchForUsers()
        {
            try
            {
                // A fresh criteria object is built on every search, so fields not set below keep
                // whatever defaults the generated type gives them.
                ws.SearchAPI.UserSearchCriteria searchCriteria = new org.fentetix.client.ws.SearchAPI.UserSearchCriteria();

                // Patterns are trimmed, so a box holding only spaces sends an empty string rather
                // than whitespace.
                searchCriteria.lastNamePattern = mytxtLastName.Text.Trim();
                searchCriteria.firstNamePattern = mytxtFirstName.Text.Trim();
                searchCriteria.userIdPattern = mytxtUserID.Text.Trim();
                // Index 0 is treated as "no choice" (the unit, state and location lists built in
                // this file put a blank entry there), so an agency ID is set only when a later
                // entry is picked.
                if (cboAgency.SelectedIndex > 0)
                {
                    ws.AgencyWrapper agencyWrap = cboAgency.SelectedValue as ws.AgencyWrapper;
                    if (agencyWrap.Agency != null)
                    {
                        searchCriteria.agencyId = agencyWrap.Agency.agencyId;
                    }
                }
                // Same rule as the agency filter: the unit ID is sent only for a selection past
                // the blank first entry and only when the wrapper carries a unit.
                if (cboUnit.SelectedIndex > 0)
                {
                    ws.UnitWrapper UnitWrap = cboUnit.SelectedValue as ws.UnitWrapper;
                    if (UnitWrap.Unit != null)
                    {
                        searchCriteria.unitId = UnitWrap.Unit.unitId;
                    }
                }
                // State and location values are plain ID strings; an empty string is skipped as
                // well, so a selected row with no ID adds no filter.
                if (cboState.SelectedIndex > 0)
                {
                    string stateID = cboState.SelectedValue as string;
                    if(stateID != string.Empty)
                    {
                        searchCriteria.stateId = stateID;
                    }
                }
                if (cboLocation.SelectedIndex > 0)
                {
                    string locationID = cboLocation.SelectedValue as string;
                    if (locationID != string.Empty)
                    {
                        searchCriteria.locationId = locationID;
                    }
                }

                // add skills
                string[] skillIDS = new string[c1LstSkills.SelectedIndices.Count];
                // Skill IDs come from column 1 of each selected row, in selection order; the array
                // is sized to the selection, so with nothing selected an empty array is sent,
                // unlike disciplines below.
                int skillIDSIndex = 0;
                foreach (object selectedIndex in c1LstSkills.SelectedIndices)
                {
                    int index = (int)selectedIndex;
                    skillIDS[skillIDSIndex] = c1LstSkills.GetItemText(index, 1);
                    skillIDSIndex++;
                }

                // add disciplines
                string[] disciplinesIDS;
                // Selected disciplines are sent by their column-1 IDs; with none selected every
                // known discipline is sent instead, e.g. 3 disciplines in myAllDisciplinesList and
                // no selection give a 3-element array of their disciplineId values.
                if (c1LstDisciplines.SelectedIndices.Count > 0)
                {
                    disciplinesIDS = new string[c1LstDisciplines.SelectedIndices.Count];
                    int disciplineIDSIndex = 0;
                    foreach (object selectedIndex in c1LstDisciplines.SelectedIndices)
                    {
                        int index = (int)selectedIndex;
                        disciplinesIDS[disciplineIDSIndex] = c1LstDisciplines.GetItemText(index, 1);
                        disciplineIDSIndex++;
                    }
                }
                else
                {
                    // if none selected, set to all possible
                    if (myAllDisciplinesList.Length > 0)
                    {
                        disciplinesIDS = new string[myAllDisciplinesList.Length];
                        int disciplineIDSIndex = 0;
                        foreach (SearchDiscipline disc in myAllDisciplinesList)
                        {
                            disciplinesIDS[disciplineIDSIndex] = disc.disciplineId;
                            disciplineIDSIndex++;
                        }
                    }
                    else
                    {
                        // With no selection and no known disciplines the search gets an empty
                        // discipline array rather than null.
                        disciplinesIDS = new string[0];
                    }

                }
               // When checked, the online-only flag goes into the criteria alongside the other
               // filters.
               searchCriteria.online = mychkOnlineOnly.Checked;

                // create work item
                WIStartUserSearch startUserSearch = new WIStartUserSearch(searchCriteria,
                                                                        disciplinesIDS,
                                                                        skillIDS,
                                                                        CMCFManager.GetInstance().CMM,
                                                                        5u,
                                                                        0u,
                                                                        0u);
                // Handlers are attached before the item is queued, so a result that arrives
                // quickly still reaches them.
                startUserSearch.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiUserSearch_OnWorkItemComplete);
                startUserSearch.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiUserSearch_OnWorkItemFailed);

                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(startUserSearch);
                // Resetting the colour clears any red left by a previous failure; the button stays
                // disabled until the completion or failure handler turns it back on, which keeps a
                // second search from being queued meanwhile.
                mylblSearchStatus.Text = string.Empty;
                mylblSearchStatus.ForeColor = Color.Empty;
                mylblSearchStatus.Text = "Searching...";
                mybtnSearch.Enabled = false;
            }
            catch (Exception ex)
            {
                // Any error while building or queueing the search is logged and shown in red, and
                // the button is re-enabled so the user can retry.
                myLog.Error(ex.Message, ex);
                mylblSearchStatus.Text = string.Empty;
                mylblSearchStatus.ForeColor = System.Drawing.Color.Red;
                mylblSearchStatus.Text = "Failed to execute User Search.";
                mybtnSearch.Enabled = true;
            }
        }

        /// <summary>
        /// User Participant Search has completed.  Display the results
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wiUserSearch_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            try
            {
                // Old results are cleared first, so the listing never mixes two searches, even
                // when this search finds nothing.
                ctrUserSearchListing.Clear();

                org.fentetix.client.ws.SearchAPI.UserSearchProfile[] profileList =
                            e.Result as org.fentetix.client.ws.SearchAPI.UserSearchProfile[];
                // A null result, or one that is not a profile array (the "as" cast yields null),
                // counts as no match; this path returns early, so the results tab is not shown and
                // the red message stays visible.
                if (profileList == null)
                {
                    mylblSearchStatus.Text = string.Empty;
                    mylblSearchStatus.ForeColor = System.Drawing.Color.Red;
                    mylblSearchStatus.Text = "No user found that matches search criteria.";
                    mybtnSearch.Enabled = true;
                    return;
                }
                mylblSearchStatus.ForeColor = System.Drawing.Color.Empty;
                mylblSearchStatus.Text = "Search succeeded";
                // Profiles are sorted with SearchProfileComparer before insertion, so the listing
                // order is the comparer's order, not the server's.
                Array.Sort(profileList, new SearchProfileComparer());
                foreach (org.fentetix.client.ws.SearchAPI.UserSearchProfile profile in profileList)
                {
                    // Each profile is added inside its own try block, so one malformed profile is
                    // logged and skipped while the rest are still listed.
                    try
                    {
                        ContactOnlineStatus OnlineStatus;
                        if (profile.online)
                        {
                            OnlineStatus = ContactOnlineStatus.Online;
                        }
                        else
                        {
                            OnlineStatus = ContactOnlineStatus.Offline;
                        }
                        // Display name is "Last, First", e.g. lastName "Smith" and firstName "Ann"
                        // give "Smith, Ann".
                        string userDisplayName = profile.lastName + ", " + profile.firstName;

                        // agencyIdLocation is used as an index into associationIds to choose the
                        // value passed to the listing; with no associationIds an empty string is
                        // passed instead.
                        if (profile.associationIds != null)
                        {
                            ctrUserSearchListing.AddUser(OnlineStatus, userDisplayName,
                                                         profile.associationIds[(int)profile.agencyIdLocation],
                                                         (object)profile);


                        }
                        else
                        {
                            ctrUserSearchListing.AddUser(OnlineStatus, userDisplayName,
                                                         "", (object)profile);
                        }
                    }
                    catch (Exception loopEx)
                    {
                        myLog.Error("Failed to parse user profile during directory search");
                        myLog.Error(loopEx);
                    }
                }
                // The tab caption is captured once, before the first count is appended, so
                // repeated searches replace the count: "Results" becomes "Results (12)", then
                // "Results (4)", not "Results (12) (4)".
                if (myResultsTabOrigText == null)
                {
                    myResultsTabOrigText = c1dtpResults.Text;
                }
                c1dtpResults.Text = myResultsTabOrigText + " (" + ctrUserSearchListing.Count + ")";
            }
            catch (Exception ex)
            {
                myLog.Error("Error on user search return.", ex);
            }
            // make results visible, move focus
            c1dtpResults.TabVisible = true;
            // These steps run after the try/catch, so even when filling the listing throws, the
            // results tab is shown and the button re-enabled; clearing the status label also
            // removes the "Search succeeded" text set above.
            c1DockingTabSearch.SelectedTab = c1dtpResults;
            mylblSearchStatus.Text = string.Empty;
            mybtnSearch.Enabled = true;

        }

        /// <summary>
        /// User Participant search has failed.  Display error message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wiUserSearch_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Failure resets the status to a red message, re-enables the button and logs the work
            // item's exception.
            mylblSearchStatus.Text = string.Empty;
            mylblSearchStatus.ForeColor = System.Drawing.Color.Red;
            mylblSearchStatus.Text = "User search failed.";
            mybtnSearch.Enabled = true;
            myLog.Error("Failed user search.", e.Exception);

        }

        /// <summary>
        /// Method to clear the working profile pane.
        /// </summary>
        private void ClearProfilePane()
        {
            // Only these labels are cleared; the profile IM and add-to-contacts buttons stay
            // disabled until a profile request completes successfully.
            lblProfileAgencyAffiliation.Text = string.Empty;
            lblProfileAgencyShortName.Text = string.Empty;
            lblProfileCurLocation.Text = string.Empty;
            lblGroups.Text = string.Empty;
            lblProfileName.Text = string.Empty;
            lblProfilePhoneWork.Text = string.Empty;
            lblProfileSkills.Text = string.Empty;
            lblProfileUserID.Text = string.Empty;
            cmdProfileAddToContacts.Enabled = false;
            cmdProfileIM.Enabled = false;
        }

        /// <summary>
        /// Method to populate the working pane with the specified profile.  
        /// </summary>
        private void PopulateUserProfileExtraData()
        {

            // Fills the extended profile fields from the myUserData field; each section is
            // null-checked, and where a value is missing that label keeps whatever text it already
            // had.
            if (myUserData.notes != null)
            {
                txtMyProfileNotes.Text = myUserData.notes;
            }
            if (myUserData.rank != null)
            {
                lblProfileUserRank.Text = myUserData.rank.rankName;
            }

            #region phoneNumbers
            // populate phones
            if (myUserData.workPhoneNumber != null)
            {
                // Every phone block follows the same pattern: number, extension, primary and
                // text-capable flags, with the carrier name written only when a carrier object is
                // present.
                lblProfilePhoneWork.Text = myUserData.workPhoneNumber.number;
                lblProfilePhoneWorkExt.Text = myUserData.workPhoneNumber.extension;
                optProfilePrimWork.Checked = myUserData.workPhoneNumber.isPrimary;
                chkProfileWorkText.Checked = myUserData.workPhoneNumber.isText;
                if (myUserData.workPhoneNumber.carrier != null)
                {
                    lblProfilePhoneWorkCarrier.Text = myUserData.workPhoneNumber.carrier.name;
                }
            }
            if (myUserData.operationCenterPhoneNumber != null)
            {
                lblProfilePhone247.Text = myUserData.operationCenterPhoneNumber.number;
                lblProfilePhone247Ext.Text = myUserData.operationCenterPhoneNumber.extension;
                optProfilePrim247.Checked = myUserData.operationCenterPhoneNumber.isPrimary;
                chkProfile247Text.Checked = myUserData.operationCenterPhoneNumber.isText;
                if (myUserData.operationCenterPhoneNumber.carrier != null)
                {
                    lblProfilePhone247Carrier.Text = myUserData.operationCenterPhoneNumber.carrier.name;
                }
            }
            if (myUserData.otherPhoneNumber != null)
            {
                lblProfilePhoneOther.Text = myUserData.otherPhoneNumber.number;
                lblProfilePhoneOtherExt.Text = myUserData.otherPhoneNumber.extension;
                optProfilePrimOther.Checked = myUserData.otherPhoneNumber.isPrimary;
                chkProfileOtherText.Checked = myUserData.otherPhoneNumber.isText;
                if (myUserData.otherPhoneNumber.carrier != null)
                {
                    lblProfilePhoneOtherCarrier.Text = myUserData.otherPhoneNumber.carrier.name;
                }
            }
            // The mobile block has no extension label, so only number, flags and carrier are
            // shown.
            if (myUserData.mobilePhoneNumber != null)
            {
                lblProfilePhoneMobile.Text = myUserData.mobilePhoneNumber.number;
                optProfilePrimMobile.Checked = myUserData.mobilePhoneNumber.isPrimary;
                chkProfileMobileText.Checked = myUserData.mobilePhoneNumber.isText;
                if (myUserData.mobilePhoneNumber.carrier != null)
                {
                    lblProfilePhoneMobileCarrier.Text = myUserData.mobilePhoneNumber.carrier.name;
                }
            }
            #endregion
            // The direct-connect number is assigned without a null check, unlike the surrounding
            // fields.
            lblProfilePhoneIDEN.Text = myUserData.directConnectNumber;
            if (myUserData.emailAddress != null)
            {

                lblProfileEmail.Text = myUserData.emailAddress;
            }
            if(myUserData.skills != null)
            {
                // Active skills are listed bare and others carry their status in parentheses; e.g.
                // active "Hazmat" plus "Rescue" with status "pending" builds "Hazmat; Rescue
                // (pending); ", which the trims reduce to "Hazmat; Rescue (pending)".
                lblProfileSkills.Text = "";

                foreach (ws.UserServices.skill skill in myUserData.skills)
                {
                    if (skill.status == "active")
                    {
                        lblProfileSkills.Text += skill.skillName + "; ";
                    }
                    else
                    {
                        lblProfileSkills.Text += skill.skillName + " (" + skill.status + "); ";
                    }

                }
                lblProfileSkills.Text = lblProfileSkills.Text.Trim().TrimEnd(';');

            }
        }


        /// <summary>
        ///  Method to populate the working profile pane with the specified profile.
        /// </summary>
        /// <param name="profile">profile</param>
        private void PopulateProfile(org.fentetix.client.ws.SearchAPI.UserProfile2 profile, org.fentetix.client.ws.SearchAPI.Agency agency)
        {
            // Nothing is written unless both the profile and its user are present; the agency
            // labels need a non-null agency as well.
            if (profile != null)
            {
                ws.SearchAPI.User user = profile.user;
                if (user != null)
                {
                    // The full name is first, optional middle, last and suffix separated by
                    // spaces, e.g. "Ann Lee Smith Jr"; a missing middle name adds no extra space.
                    lblProfileName.Text = user.firstName + " ";
                    if ((user.middleName != null) && (user.middleName.Length > 0))
                    {
                        lblProfileName.Text += user.middleName + " ";
                    }
                    lblProfileName.Text += user.lastName + " " + user.suffixName;
                    lblProfileUserID.Text = profile.user.userId;
                    if (agency != null)
                    {
                        lblProfileAgencyAffiliation.Text = agency.agencyName;
                        lblProfileAgencyShortName.Text = agency.agencyShortName;
                    }
                    // Location and unit labels are written only when the profile carries them, so
                    // otherwise they keep their earlier text.
                    if (profile.currentLocation != null)
                    {
                        lblProfileCurLocation.Text = profile.currentLocation.locationName;
                    }
                    if (profile.defaultUnit != null && profile.defaultUnit.unitName != null)
                    {
                        lblProfileCurUnit.Text = profile.defaultUnit.unitName;
                    }
                }
            }


        }

        #region WIGetUserAffiliations

        /// <summary>
        /// Success to GetUserAffiliations workitem, display retrieval data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wiGetUserAffiliations_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // A null or differently typed result shows a message box; otherwise the agencies go to
            // PopulateAgencies.
            org.fentetix.client.ws.UserAdminAPI.Agency[] agencyList =
                    e.Result as org.fentetix.client.ws.UserAdminAPI.Agency[];
            if (agencyList == null)
            {
                System.Windows.Forms.MessageBox.Show("Retrieval of agencies for user returned null value.");
            }
            else
            {
                PopulateAgencies(agencyList);
            }

        }

        /// <summary>
        /// Display the first agency of the user in the profile pane.
        /// </summary>
        /// <param name="agencies">agencies of the user</param>
        private void PopulateAgencies(org.fentetix.client.ws.UserAdminAPI.Agency[] agencies)
        {
            // Only the first agency is shown; an empty array leaves the agency labels unchanged.
            if (agencies.Length > 0)
            {
                org.fentetix.client.ws.UserAdminAPI.Agency agency = agencies[0];
                lblProfileAgencyAffiliation.Text = agency.agencyName;
                lblProfileAgencyShortName.Text = agency.agencyShortName;
            }
        }

        private void wiGetUserAffiliations_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // The message is the fixed text, then the error description and the exception text on
            // separate lines when each is present.
            StringBuilder sb = new StringBuilder();
            sb.Append("Failed to retrieve profile for user.");
            if (e.ErrorDescr != null)
            {
                sb.Append(Environment.NewLine);
                sb.Append(e.ErrorDescr);
            }
            if (e.Exception != null)
            {
                sb.Append(Environment.NewLine);
                sb.Append(e.Exception.ToString());
            }
            MessageBox.Show(sb.ToString(), "WIGetUserAffiliation Failed");
        }
        #endregion

        #region Tab Events
        /// <summary>
        /// User Tab Visible property Changed event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myDockingTabSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reacts only while the users tab is the main selection; the results tab drops the
            // default button so Enter does not re-run the search, while the search tab makes Enter
            // trigger mybtnSearch.
            if (c1DockingTabMain.SelectedTab == c1dtpUsers)
            {
                if (c1DockingTabSearch.SelectedTab == c1dtpResults)
                {
                    // if we just made the results tab visible then drop the default button and focus the list
                    c1dtpProfile.TabVisible = false;
                    this.AcceptButton = null;
                    SearchResultsListFocus();

                }
                else if (c1DockingTabSearch.SelectedTab == c1dtpSearch)
                {
                    // if we just made the search tab visible then associate the button with the default button event
                    c1dtpProfile.TabVisible = false;
                    this.AcceptButton = mybtnSearch;

                }
                else
                {
                    // Any other search sub-tab has no default button.
                    this.AcceptButton = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets the focus to the search results list control, used after mybtnSearch_Click so that when focus is
        /// changed to results tab, the focus is set to the list.
        /// </summary>
        private void SearchResultsListFocus()
        {
            try
            {
                // BeginInvoke posts the focus call to run after the current event finishes, so the
                // tab switch completes before focus moves to the listing.
                BeginInvoke(new MethodInvoker(delegate
                {
                    ctrUserSearchListing.Focus();
                }));
            }
            catch (Exception waitEx)
            {
                myLog.Error("Caught exception on moving focus to search results listing.", waitEx);
            }
        }

        /// <summary>
        /// Click events from Search Results Grid
        /// If Presence Field clicked, open message pane and associate whatever it is that's selected in our Available Contacts list.
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="agencyData"></param>
        private void ctrUserSearchListing_PresenceFieldClicked(UserData userData, org.fentetix.client.ws.SearchAPI.Agency agencyData)
        {
            // The button state is updated first, then a message session is requested for the
            // clicked user's ID.
            HandleMultiSelect();

            string userId = userData.UserID;
            MessageActivationRequester.RequestActivation(userId);
        }

        /// <summary>
        /// Profile Event from Search Results Grid
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="agencyData"></param>
        private void ctrUserSearchListing_ProfileFieldClicked(UserData userData, org.fentetix.client.ws.SearchAPI.Agency agencyData)
        {
            // A profile click only refreshes the button state through HandleMultiSelect.
            HandleMultiSelect();
        }

        /// <summary>
        /// SelectionChanged handler for Search Results Grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrUserSearchListing_SelectionChanged(object sender, EventArgs e)
        {
            HandleMultiSelect();
        }

        /// <summary>
        /// For our bottom containers (Search Results and "Selected Contacts"), handle the selection state.
        /// This doesn't refresh your configured contacts (we just update our buttons)
        /// </summary>
        private void HandleMultiSelect()
        {
            // Exactly one selected user enables IM, profile and add-to-contacts; several enable
            // only add-to-contacts, since IM and profile act on a single user; none disables all
            // three.
            if (ctrUserSearchListing.SelectedUserIDs.Length >= 1)
            {
                if (ctrUserSearchListing.SelectedUserIDs.Length > 1)
                {
                    cmdIm.Enabled = false;
                    cmdProfile.Enabled = false;
                }
                else
                {
                    cmdIm.Enabled = true;
                    cmdProfile.Enabled = true;
                }
                cmdAddToContacts.Enabled = true;
            }
            else
            {
                cmdIm.Enabled = false;
                cmdProfile.Enabled = false;
                cmdAddToContacts.Enabled = false;
            }
        }

        /// <summary>
        ///  Display specified profile information in the tab configured
        /// </summary>
        /// <param name="dockingTab">tab to display profile on</param>
        /// <param name="userId">userId of profile to include</param>
        /// <param name="agencyId">agencyId of profile to display</param>
        private void OpenProfileOnDockingTab(C1.Win.C1Command.C1DockingTab dockingTab, string userId, string agencyId)
        {
            // clears out the profile widgets; labels only when they have a border
            foreach (Control ctrl in c1dtpProfileUser.Controls)
            {
                // Only the direct children of c1dtpProfileUser are visited; bordered labels are
                // treated as value fields and emptied, while borderless captions keep their text.
                if (ctrl is Label)
                {
                    Label lbl = ctrl as Label;
                    if(lbl.BorderStyle != BorderStyle.None)
                    {
                        lbl.Text = "";
                    }
                    
                }
                // Radio buttons and check boxes are unchecked so no primary-phone or text flag
                // from the previous profile remains.
                if (ctrl is RadioButton)
                {
                    RadioButton radio = ctrl as RadioButton;
                    radio.Checked = false;
                }
                if (ctrl is CheckBox)
                {
                    CheckBox check =ctrl as CheckBox;
                    check.Checked = false;
                }
            }
            // Both requests are queued and the profile tab is activated at once, without waiting
            // for either to return; the pane fills in as the work items complete.
            GetUserProfile(userId, agencyId);
            GetUserInfo(userId);

            ActivateProfileTabOnDockingTab(dockingTab);
        }

        #region Get/populate profile

        /// <summary>
        /// Get the profile of the specify user, as abridged profile for manual searching
        /// </summary>
        /// <param name="userID">User ID</param>
        /// <param name="agencyID">Agency ID</param>
        private void GetUserProfile(string userID, string agencyID)
        {
            // The pane is cleared and myProfileUserData reset before the request, so nothing from
            // the previous profile is used until the new one arrives; the placeholder name is
            // overwritten by the completion or failure handler.
            ClearProfilePane();
            myProfileUserData = null;
            lblProfileName.Text = "Retrieving profile...";

            WIGetUserSearchProfile wiSearchUserProfile = new WIGetUserSearchProfile(userID,
                                                                                         agencyID,
                                                                                         5u,
                                                                                         1u,
                                                                                         0u);
            wiSearchUserProfile.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiGetUserProfile_OnWorkItemComplete);
            wiSearchUserProfile.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiGetUserProfile_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiSearchUserProfile);
        }

        /// <summary>
        /// Failed to get profile.  Display message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wiGetUserProfile_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // On failure the message replaces the placeholder in the name label; the profile
            // buttons stay disabled from ClearProfilePane.
            lblProfileName.Text = "Failed to get Profile";
        }

        /// <summary>
        ///  Bring information from profile to profile pane on successful completion of profile table.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wiGetUserProfile_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // A null or differently typed result leaves a message in the name label and keeps the
            // profile buttons disabled.
            lblProfileName.Text = string.Empty;
            org.fentetix.client.common.workItems.ProfileWrapper profileWrap = e.Result as org.fentetix.client.common.workItems.ProfileWrapper;
            if (profileWrap == null)
            {
                lblProfileName.Text = "User's Profile is empty";
                return;
            }

            // myProfileUserData is set before the pane is filled; the agency is looked up by ID in
            // AgencyList, and the profile buttons are enabled only on this successful path.
            myProfileUserData = new UserData(profileWrap.Profile, profileWrap.AgencyID);
            {
                {

                    PopulateProfile(profileWrap.Profile, AgencyList.getInstance()[profileWrap.AgencyID]);
                    cmdProfileAddToContacts.Enabled = true;
                    cmdProfileIM.Enabled = true;
                }
            }
        }


        #endregion

        #region Retrieve data for combo boxes

        /// <summary>
        /// Agency Selection index changed.  Request Agency Units and Locations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mycboAgency_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A real agency choice requests its units; choosing the blank first entry empties and
            // disables the unit combo; with no selection (index -1) nothing changes.
            if (cboAgency.SelectedIndex > 0)
            {
                GetAgencyUnits(cboAgency.SelectedValue as ws.AgencyWrapper);
            }
            else if(cboAgency.SelectedIndex == 0)
            {
                cboUnit.DataSource = null;
                cboUnit.ClearItems();
                cboUnit.Text = "";
                cboUnit.Enabled = false;
            }
        }

        /// <summary>
        /// Build request for agency units from the searchable agency location.
        /// </summary>
        /// <param name="agencyWrapper"></param>
        private void GetAgencyUnits(ws.AgencyWrapper agencyWrapper)
        {
            // The unit combo is disabled first, so with a null agency it stays disabled and keeps
            // its old items.
            cboUnit.Enabled = false;
            org.fentetix.client.ws.SearchAPI.Agency agency = agencyWrapper.Agency;
            if (agency != null)
            {
                cboUnit.DataSource = null;
                cboUnit.ClearItems();
                cboUnit.Text = "Retrieving data...";
                cboUnit.Enabled = false;
                // The request is queued asynchronously; the unit combo stays disabled showing
                // "Retrieving data..." until a handler runs.
                WIGetAgencyUnits wiGetUnits = new WIGetAgencyUnits(agency.agencyId,
                                                                       false,
                                                                       5u,
                                                                       0u,
                                                                       0u);
                wiGetUnits.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiGetAgencyUnits_OnWorkItemComplete);
                wiGetUnits.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiGetAgencyUnits_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetUnits);
            }
        }

        /// <summary>
        /// Failed to retrieve agency units.  Populate unit list with error.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wiGetAgencyUnits_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Failure only changes the text; the combo stays disabled from GetAgencyUnits and the
            // exception is logged.
            cboUnit.Text = "Failed refresh";
            myLog.Error("GetAgencyUnits failed.", e.Exception);
        }

        /// <summary>
        /// Completed request for Agency Units.  Bind them to cboUnit, list or Failed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wiGetAgencyUnits_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            ws.AgencyAdminAPI.Unit[] myresult = e.Result as ws.AgencyAdminAPI.Unit[];
            if (myresult != null)
            {
                // A blank item goes first so index 0 means "any unit" to the search; e.g. 3 units
                // build 4 items, and SelectedIndex 0 selects the blank one.
                DirListItem[] myItems = new DirListItem[myresult.Length + 1];
                myItems[0] = new DirListItem("", "");
                int myItemIndex = 1;
                foreach (ws.AgencyAdminAPI.Unit raw in myresult)
                {
                    myItems[myItemIndex] = new DirListItem(raw.unitName, new ws.UnitWrapper(raw));
                    myItemIndex++;
                }
                DirPopulateC1Cbo(cboUnit, myItems);
                cboUnit.Enabled = true;
                cboUnit.SelectedIndex = 0;
            }
            else
            {
                // A null or differently typed result leaves a disabled combo showing "No Units".
                cboUnit.Text = "No Units";
                cboUnit.Enabled = false;
            }
        }

        private void SetUnitComboState(C1.Win.C1List.C1Combo targetUnitComboBox)
        {
            // The combo is enabled only when it holds more than one entry, i.e. at least one unit
            // besides the blank first item.
            if ((targetUnitComboBox != null) && (targetUnitComboBox.ListCount > 1))
            {
                targetUnitComboBox.Enabled = true;
            }
            else
            {
                targetUnitComboBox.Text = "No Units";
                targetUnitComboBox.Enabled = false;
            }
        }



        /// <summary>
        /// Request All available States.  Make this available locally in a file.  Determine if file already exists
        /// and re-populate cboState for instantaneous response.  Otherwise request State and Location list with
        /// frmDirectory_LocationsRefreshed. 
        /// </summary>
        private void GetAllStatesLocalFile()
        {
            // Uses the cached state table when it has entries; otherwise it requests all locations
            // through CommonTasksManager and listens for its refresh event to fill the combo
            // later.
            try
            {
                // Determine if list is already available from
                Hashtable AllAvailableStates = CommonTasksManager.GetAllAvailableStates();
                // check if file exists or data is empty, if does not exist create, then require locations and refresh
                if (AllAvailableStates == null || AllAvailableStates.Count == 0)
                {
                    cboState.DataSource = null;
                    cboState.ClearItems();
                    cboState.Text = "Retrieving data...";
                    cboState.Enabled = false;
                    //if file does not exist, then get list from server (which will also create XML file)
                    CommonTasksManager.GetInstance().GetAllLocations();
                    CommonTasksManager.GetInstance().LocationsRefreshed += new CommonTasksManager.LocationsRefreshedEventHandler(frmDirectory_LocationsRefreshed2);
                }
                else
                {
                    // create a combobox list item from the application hashtable
                    ListItem[] newItems = new ListItem[AllAvailableStates.Count + 1];

                    // The blank entry is added before sorting, so the whole array, blank included,
                    // is ordered by LocationComparer.
                    newItems[0] = new ListItem("", "BLANK STATE FIELD");
                    int i = 1;
                    foreach (SearchLocation availableState in AllAvailableStates.Values)
                    {
                        newItems[i] = new ListItem(availableState.stateName, availableState.stateId);
                        i++;
                    }
                    Array.Sort(newItems, new LocationComparer());
                    Utils.PopulateC1Cbo(cboState, newItems);
                    // More than one entry means at least one state besides the blank item;
                    // otherwise the combo is disabled with "No States".
                    if (cboState.ListCount > 1)
                    {
                        cboState.Enabled = true;
                        cboState.SelectedIndex = 0;
                    }
                    else
                    {
                        cboState.Enabled = false;
                        cboState.Text = "No States";
                    }


                }
                //end locations list has been updated
            }
            catch (Exception ex)
            {
                myLog.Error("Failed to populate cboState with xml file.", ex);
            }
        }

        /// <summary>
        /// Populate Locations for State requested directly from the File.  
        /// </summary>
        /// <param name="stateID">State to request locations for</param>
        private void GetStatesLocationsLocalFile(string stateID)
        {
            try
            {
                //Search for locations in the currently refreshed location list
                ListItem[] availableStateLocations = GetLocationsListItemsForState(stateID);
                

                //Need search this available list for this state, if not available then refesh list 
                //and set last requesting state, so we can know what request is for when it returns.
                if (availableStateLocations == null || availableStateLocations.Length == 0)
                {
                    // An empty or null lookup (GetLocationsListItemsForState returns null on
                    // error) triggers a full location refresh instead of showing an empty list.
                    myLastRequestedStateID = stateID;
                    //if not available, reqeust to refresh list
                    cboLocation.DataSource = null;
                    cboLocation.ClearItems();
                    cboLocation.Text = "Retrieving data...";
                    cboLocation.Enabled = false;
                    CommonTasksManager.GetInstance().GetAllLocations();
                    CommonTasksManager.GetInstance().LocationsRefreshed += new CommonTasksManager.LocationsRefreshedEventHandler(frmDirectory_LocationsRefreshed3);
                }
                else
                {
                    // create a combobox list item from the application hashtable
                    ListItem[] newItems = new ListItem[availableStateLocations.Length+1];
                    newItems[0] = new ListItem("", "BLANK LOCATION FIELD");

                    // Copying at offset 1 keeps the blank entry at index 0 with the cached order
                    // unchanged, e.g. 5 locations give 6 items.
                    availableStateLocations.CopyTo(newItems,1);
                    
                    Utils.PopulateC1Cbo(cboLocation, newItems);
                    // As with states, the combo is enabled only when at least one real location
                    // follows the blank item.
                    if (cboLocation.ListCount > 1)
                    {
                        cboLocation.Enabled = true;
                        cboLocation.SelectedIndex = 0;
                    }
                    else
                    {
                        cboLocation.Enabled = false;
                        cboLocation.Text = "No Locations";
                    }

                    
                }
                //end locations list has been updated
            }
            catch (Exception ex)
            {
                myLog.Error("Failed to populate cboLocation with dataset.", ex);
            }
        }

        /// <summary>
        /// Pull from cached file the locations for the state, sorting the items aplhabetically for state name
        /// </summary>
        /// <param name="stateID">State to get Locations for</param>
        /// <returns>List of Locations for State</returns>
        private ListItem[] GetLocationsListItemsForState(string stateID)
        {
            try
            {
                // Any exception from the cache lookup is logged and turned into null, which the
                // caller handles like an empty list.
                return CommonTasksManager.GetLocationListItemArrayForState(stateID);
            }
            catch (Exception ex)
            {
                myLog.Error("Failed to load locations for state " + stateID, ex);
                return null;
            }
        }

        /// <summary>
        /// Request state locations.
        /// </summary>
        /// <param name="stateWrapper"></param>
        private void GetStatesLocations(ws.StateWrapper stateWrapper)
        {
            // Wrapper overload: returns without change when the wrapper holds no state; otherwise
            // it clears the location combo and queues the same request as the string overload.
            org.fentetix.client.ws.SearchAPI.State aState = stateWrapper.State;
            if (aState != null)
            {
                cboLocation.DataSource = null;
                cboLocation.ClearItems();
                cboLocation.Text = "Retrieving data...";
                cboLocation.Enabled = false;
                WIGetStateLocations workItem = new WIGetStateLocations(aState.stateId,
                                                                       CMCFManager.GetInstance().CMM,
                                                                       5u,
                                                                       2u,
                                                                       2u);
                workItem.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiGetStateLocations_OnWorkItemComplete);
                workItem.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiGetStateLocations_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
            }
        }

        /// <summary>
        /// Request state locations.
        /// </summary>
        /// <param name="stateID"></param>
        private void GetStatesLocations(string stateID)
        {
            // ID overload: an empty ID sends no request and leaves the combo as it is.
            if (stateID != string.Empty)
            {
                cboLocation.DataSource = null;
                cboLocation.ClearItems();
                cboLocation.Text = "Retrieving data...";
                cboLocation.Enabled = false;
                WIGetStateLocations workItem = new WIGetStateLocations(stateID,
                                                                       CMCFManager.GetInstance().CMM,
                                                                       5u,
                                                                       2u,
                                                                       2u);
                workItem.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiGetStateLocations_OnWorkItemComplete);
                workItem.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiGetStateLocations_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
            }
        }
        /// <summary>
        /// Request State Locations failed, unable to populate list of locations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wiGetStateLocations_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Failure leaves the location combo disabled with an error text; no exception is
            // logged here.
            cboLocation.Enabled = false;
            cboLocation.Text = "Failed refresh";
        }
        #endregion
    }
}
