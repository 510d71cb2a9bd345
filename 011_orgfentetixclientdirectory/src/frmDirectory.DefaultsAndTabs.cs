/*
 * Fills the profile combos and agency label from the user profile once its work item completes,
 * taking locations from a shared cache or requesting them and waiting for a refresh event, and
 * getting unit lists through queued work items whose completion handlers bind the results. Button
 * handlers for the contacts, online, help and unit lists open a profile or start an instant
 * message for the first selected user, and one profile tab page is moved between docking tabs to
 * show it. Switching main tabs refreshes the online, help and unit lists before the tab appears,
 * then sets the default button and focus. Worker threads request one-time loads of the skills and
 * disciplines lists through BeginInvoke, and a lock and flags keep each load to a single run.
 * Event subscriptions are made and removed in matching pairs.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting;

using org.fentetix.client.gui;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.ws.UserAdminAPI;
using org.fentetix.client.ws;
using Agency = org.fentetix.client.ws.SearchAPI.Agency;

using org.fentetix.client.messaginghelper;

using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;

using org.fentetix.cmcf.cmm;

using C1.Win.C1List;
using C1.Win.C1Command;

namespace org.fentetix.client.directory
{
    public partial class frmDirectory : frmWorkPane
    {
        /// <summary>
        /// On failure, the rank combo shows an error text instead of a list. The error description
        /// and exception are logged.
        /// </summary>
        private void wiGetRanks_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            this.cboMyProfRank.Text = "Failed to retrieve ranks";
            myLog.Error("[wiGetRanks_OnWorkItemFailed] Ranks could not be retrieved."
                + e.ErrorDescr, e.Exception);
        }

        private void getProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("Exception.", e.Exception);
        }

        /// <summary>
        /// The profile store is assigned first because the setup calls after it read it:
        /// SetCurrentLocation, PopulateLocationCbo and SetDefaultAffiliation all go through
        /// myUserProfileStore.Profile. Each called method has its own catch. Only a failed cast, or
        /// a null Profile or currentAgency while building the default-unit call's argument, stops
        /// the rest of this sequence, and that exception is logged here.
        /// </summary>
        private void getProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                // If the result is another type, the cast throws before the assignment, so the
                // previously stored profile stays in place.
                this.myUserProfileStore = (org.fentetix.client.common.workItems.ProfileWrapper)e.Result;
                this.SetCurrentLocation();
                // The current-unit request uses the wrapper's AgencyID, while the default-unit
                // request below uses Profile.currentAgency.agencyId.
                this.SetCurrentUnit(this.myUserProfileStore.AgencyID);
                this.SetDefaultAffiliation();
                this.GetUnitsForDefault(this.myUserProfileStore.Profile.currentAgency.agencyId);
                this.txtMyPhoneWork.TextDetached = false;
            }
            catch (Exception ex)
            {
                myLog.Error("Exception", ex);
            }
        }

        /// <summary>
        /// Stores the admin profile. A result of another type fails the cast, is logged, and leaves
        /// the old value in place.
        /// </summary>
        private void getAdminProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                this.myUserAdminProfileStore = (UserAdminProfile)e.Result;
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }

        private void getAdminProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("Failed to get user profile.", e.Exception);
        }

        /// <summary>
        /// The agency id goes into the label's Tag and the agency name into its Text, so the id
        /// stays with the label next to the name it shows. A null Profile or currentAgency raises
        /// an exception that is caught and logged, and the label stays unchanged.
        /// </summary>
        private void SetDefaultAffiliation()
        {
            try
            {
                lblMyProfAgency.Tag = this.myUserProfileStore.Profile.currentAgency.agencyId;
                lblMyProfAgency.Text = this.myUserProfileStore.Profile.currentAgency.agencyName;
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The location list comes from the CommonTasksManager cache, grouped by state. When the
        /// cache is null or empty, both location combos get placeholder text and are disabled until
        /// a fetch completes. When the cache has data, both combos are filled and enabled at once.
        /// </summary>
        private void SetCurrentLocation()
        {
            try
            {
                Utils.SetC1CboLook(cboMyProfCurLoc);

                ListItem[] myLocationsListItemArray = CommonTasksManager.GetGroupedByStateLocationsListItemArray();
                if ((myLocationsListItemArray == null) ||
                    (myLocationsListItemArray.Length == 0))
                {
                    cboMyProfCurLoc.DataSource = null;
                    cboMyProfCurLoc.ClearItems();
                    cboMyProfCurLoc.Text = "Retrieving data...";
                    cboMyProfCurLoc.Enabled = false;

                    cboMyProfDefLoc.DataSource = null;
                    cboMyProfDefLoc.ClearItems();
                    cboMyProfDefLoc.Text = "Retrieving data...";
                    cboMyProfDefLoc.Enabled = false;

                    // Starts the location fetch and attaches frmDirectory_LocationsRefreshed,
                    // which fills both combos when the refreshed list arrives. UnsubscribeEvents
                    // detaches this handler.
                    CommonTasksManager.GetInstance().GetAllLocations();
                    CommonTasksManager.GetInstance().LocationsRefreshed += new CommonTasksManager.LocationsRefreshedEventHandler(frmDirectory_LocationsRefreshed);
                }
                else
                {
                    // PopulateLocationCbo selects the profile's current location in the current
                    // combo. The session value set next replaces that selection.
                    PopulateLocationCbo(myLocationsListItemArray);

                    // The "as string" cast yields null when the session has no location id or
                    // holds a value of another type.
                    cboMyProfCurLoc.SelectedValue = Session.GetInstance().Get("org.fentetix.client.locationId") as string;
                    cboMyProfCurLoc.Enabled = true;

                    // The default combo's selection comes from the profile's default location, not
                    // from the session.
                    cboMyProfDefLoc.SelectedValue = myUserProfileStore.Profile.defaultLocation.locationId;
                    cboMyProfDefLoc.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("SetCurrentLocation failed.", ex);
            }
        }

        /// <summary>
        /// Puts the current-unit combo into a disabled placeholder state and queues a unit lookup
        /// for agencyID. The combo is rebound only in wiGetAssociationUnits_OnWorkItemComplete, or
        /// stays as a placeholder if the work item fails. Unlike GetUnitsForDefault, this method
        /// does not check agencyID for null or empty.
        /// </summary>
        private void SetCurrentUnit(string agencyID)
        {
            try
            {
                Utils.SetC1CboLook(cboMyProfCurUnit);

                cboMyProfCurUnit.DataSource = null;
                cboMyProfCurUnit.ClearItems();
                cboMyProfCurUnit.Text = "Retrieving data...";
                cboMyProfCurUnit.Enabled = false;

                // GetUnitsForDefault builds its request with the same constructor arguments, so
                // both combos get the same kind of unit list.
                WIGetAssociationUnits wiGetAssociationUnits = new WIGetAssociationUnits(CMCFManager.GetInstance().CMM, agencyID, 5, 2, 2);
                wiGetAssociationUnits.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAssociationUnits_OnWorkItemComplete);
                wiGetAssociationUnits.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAssociationUnits_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetAssociationUnits);
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The result list is changed in place: a blank ListItem is inserted at index 0 so the
        /// combo offers an empty choice. Example: a result of 3 units becomes a list of 4 items
        /// with the blank first.
        /// </summary>
        private void wiGetAssociationUnits_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                Utils.SetC1CboLook(cboMyProfCurUnit);
                ArrayList myUnitsAssociationsList = (ArrayList)e.Result;
                myUnitsAssociationsList.Insert(0, new ListItem("", ""));



                // DataSource is cleared before DisplayMember and ValueMember are set and the new
                // list is bound. The combo then reads ListItem.Text for display and ListItem.Value
                // as the selected value.
                cboMyProfCurUnit.DataSource = null;
                cboMyProfCurUnit.ClearItems();
                cboMyProfCurUnit.DisplayMember = "Text";
                cboMyProfCurUnit.ValueMember = "Value";
                cboMyProfCurUnit.DataSource = myUnitsAssociationsList;

                // A count above 1 means at least one real unit exists besides the blank. With only
                // the blank entry, no session selection is tried.
                if (myUnitsAssociationsList.Count > 1)
                {
                    string mySelectedValue = Session.GetInstance().Get("org.fentetix.client.unitId") as string;
                    if (mySelectedValue != null)
                    {
                        // The session unit id is applied without checking that the list contains
                        // it. The default-unit handler does check.
                        cboMyProfCurUnit.SelectedValue = mySelectedValue;
                    }
                }

                // Runs after binding and selection, so it sees the final list and selected value.
                SetUnitComboState(cboMyProfCurUnit);
            }
            catch (Exception ex)
            {
                myLog.Error("wiGetAssociationUnits_OnWorkItemComplete failed.", ex);
            }
        }

        /// <summary>
        /// Only logs. The combo keeps the disabled placeholder state set by SetCurrentUnit.
        /// </summary>
        private void wiGetAssociationUnits_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("get association locations failed\r\n "
                + e.ErrorDescr);
        }

        /// <summary>
        /// Fills the default-unit combo the same way SetCurrentUnit fills the current one. A null
        /// or empty agency id only logs a warning; the combo is not touched and no work item is
        /// queued.
        /// </summary>
        private void GetUnitsForDefault(string agencyID)
        {
            try
            {
                if ((agencyID != null) && (agencyID != string.Empty))
                {
                    cboMyProfDefUnit.DataSource = null;
                    cboMyProfDefUnit.ClearItems();
                    cboMyProfDefUnit.Text = "Retrieving data...";
                    cboMyProfDefUnit.Enabled = false;

                    WIGetAssociationUnits wiGetAssociationUnits = new WIGetAssociationUnits(CMCFManager.GetInstance().CMM, agencyID, 5, 2, 2);
                    wiGetAssociationUnits.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAssociationUnitsForDefault_OnWorkItemComplete);
                    wiGetAssociationUnits.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAssociationUnitsForDefault_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetAssociationUnits);
                }
                else
                {
                    myLog.Warn("[GetUnitsForDefault]: Unknown or empty agency id:" + agencyID);
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Binds the list with a blank first entry, as the current-unit handler does. The session
        /// unit id is applied only when it is non-empty and matches an entry's Value. Example: with
        /// session id "U7" and values "", "U3", "U7", the loop stops at "U7" and selects it. With
        /// "U9", nothing is selected here.
        /// </summary>
        private void wiGetAssociationUnitsForDefault_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                ArrayList myUnitsAssociationsList = (ArrayList)e.Result;
                myUnitsAssociationsList.Insert(0, new ListItem("", ""));



                cboMyProfDefUnit.DataSource = null;
                cboMyProfDefUnit.ClearItems();
                cboMyProfDefUnit.DisplayMember = "Text";
                cboMyProfDefUnit.ValueMember = "Value";
                cboMyProfDefUnit.DataSource = myUnitsAssociationsList;

                if (myUnitsAssociationsList.Count > 1)
                {
                    string mySelectedValue = Session.GetInstance().Get("org.fentetix.client.unitId") as string;
                    if ((mySelectedValue != null) && (mySelectedValue!=string.Empty))
                    {
                        // Walks the list until the first matching Value. A blank entry cannot
                        // match because empty session ids are excluded above.
                        foreach (ListItem myListItem in myUnitsAssociationsList)
                        {
                            if (myListItem.Value==mySelectedValue)
                            {
                                cboMyProfDefUnit.SelectedValue = mySelectedValue;
                                break;
                            }
                        }
                    }
                }

                SetUnitComboState(cboMyProfDefUnit);

                // If the combo is enabled and no entry was selected, the blank entry is chosen, so
                // the combo shows "no default unit" instead of having no selection.
                if (cboMyProfDefUnit.Enabled
                    && cboMyProfDefUnit.SelectedValue == null)
                {
                    cboMyProfDefUnit.SelectedValue = "";
                }
            }
            catch (Exception ex)
            {
                myLog.Error("wiGetAssociationUnitsForDefault_OnWorkItemComplete caught exception.", ex);
            }
        }

        /// <summary>
        /// Only logs. The default-unit combo stays disabled with its placeholder text.
        /// </summary>
        private void wiGetAssociationUnitsForDefault_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("wiGetAssociationUnitsForDefault failed with exception.\r\n "
                + e.ErrorDescr);
        }

        /// <summary>
        /// Both location combos are filled from the same items. The default combo gets a copy of
        /// the array from Array.Clone. That copy is shallow, so both arrays hold the same ListItem
        /// objects. locations must be non-null, or the Clone call throws.
        /// </summary>
        private void PopulateLocationCbo(ListItem[] locations)
        {
            Utils.PopulateC1Cbo(cboMyProfCurLoc, locations);
            Utils.PopulateC1Cbo(cboMyProfDefLoc, (ListItem[])locations.Clone());

            // Callers apply the session location id after this call, which replaces this
            // profile-based selection in the current combo.
            cboMyProfCurLoc.SelectedValue = myUserProfileStore.Profile.currentLocation.locationId;
        }

        /// <summary>
        /// Runs when CommonTasksManager reports refreshed locations after SetCurrentLocation found
        /// the cache empty. It repeats that method's filled branch: both combos are bound,
        /// selections come from the session and the profile, and both are enabled.
        /// </summary>
        private void frmDirectory_LocationsRefreshed(object sender, EventArgs e)
        {
            ListItem[] myLocationsListItemArray = CommonTasksManager.GetGroupedByStateLocationsListItemArray();

            PopulateLocationCbo(myLocationsListItemArray);

            cboMyProfCurLoc.SelectedValue = Session.GetInstance().Get("org.fentetix.client.locationId") as string;
            cboMyProfCurLoc.Enabled = true;

            cboMyProfDefLoc.SelectedValue = myUserProfileStore.Profile.defaultLocation.locationId;
            cboMyProfDefLoc.Enabled = true;
        }

        /// <summary>
        /// Refresh handler that reloads all states from the local file. UnsubscribeEvents removes
        /// it from LocationsRefreshed.
        /// </summary>
        private void frmDirectory_LocationsRefreshed2(object sender, EventArgs e)
        {
            this.GetAllStatesLocalFile();
        }

        /// <summary>
        /// Reloads the locations of the last state the user asked for. Does nothing until a state
        /// has been requested, because myLastRequestedStateID stays null until then.
        /// </summary>
        private void frmDirectory_LocationsRefreshed3(object sender, EventArgs e)
        {
            if (myLastRequestedStateID != null)
            {
                this.GetStatesLocationsLocalFile(myLastRequestedStateID);
            }
        }

        /// <summary>
        /// Called from thread when skills file generation is done.
        /// </summary>
        private void frmDirectory_FinishedGeneratingSkillsDirectoryFile()
        {
            // BeginInvoke queues SingleLoadSkillsDirectoryFiles to run on the form's UI thread and
            // returns at once, so the worker thread never touches the controls. It throws
            // InvalidOperationException if the window handle does not exist yet. The catch logs
            // that, and the load is then not started by this call.
            try
            {
                this.BeginInvoke(new MethodInvoker(this.SingleLoadSkillsDirectoryFiles));
            }
            catch (Exception ex)
            {
                myLog.Error("Failed to invoke direcotry skills control data loading method.", ex);
            }
        }

        /// <summary>
        /// Called from thread when disciplines file generation is done.
        /// </summary>
        private void frmDirectory_FinishedGeneratingDisciplinesDirectoryFile()
        {
            try
            {
                // Queues SingleLoadDisciplinesDirectoryFiles on the UI thread, the same way the
                // skills handler queues its load.
                this.BeginInvoke(new MethodInvoker(this.SingleLoadDisciplinesDirectoryFiles));
            }
            catch (Exception ex)
            {
                myLog.Error("Failed to invoke directory disciplines control data loading method.", ex);
            }
        }

        /// <summary>
        /// Builds the agency combo from the Agency array cached in the session. Nothing happens if
        /// the session has no such array. Slot 0 holds a blank entry, and each agency fills the
        /// next slot, with its name as text and an AgencyWrapper as value. Example: 3 agencies give
        /// a 4-slot array with indices 1 to 3 filled and the blank entry selected.
        /// </summary>
        private void GetAllAgencies()
        {
            Agency[] myAgencies = Session.GetInstance().Get("org.fentetix.client.allAgenciesList") as Agency[];
            if (myAgencies != null)
            {
                DirListItem[] mybcAgencies = new DirListItem[myAgencies.Length + 1];

                mybcAgencies[0] = new DirListItem("", "");
                int myFilledCount = 1;
                foreach (Agency myAgency in myAgencies)
                {
                    mybcAgencies[myFilledCount] = new DirListItem(myAgency.agencyName, new org.fentetix.client.ws.AgencyWrapper(myAgency));
                    myFilledCount++;
                }
                DirPopulateC1Cbo(cboAgency, mybcAgencies);
                cboAgency.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only one thread at a time.
        /// </summary>
        private void SingleLoadSkillsDirectoryFiles()
        {
            // The flag is read and set under the lock, so only the first caller loads the skills
            // list and later callers return without work. The finally block sets the flag even if
            // loading fails, so a failed load is not retried. The list is enabled only when
            // GetAllSkillsLocalFile returns without an exception; otherwise it stays disabled with
            // its placeholder row.
            lock (this)
            {
                if (!myLoadedSkillsDirectoryFiles)
                {
                    try
                    {
                        //load files if any has yet to been loaded.
                        try
                        {
                            GetAllSkillsLocalFile();
                            this.c1LstSkills.Enabled = true;
                        }
                        catch (Exception ex)
                        {
                            myLog.Error("Error on loading skills directory controls.", ex);
                        }
                    }
                    finally
                    {
                        myLoadedSkillsDirectoryFiles = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only one thread at a time.
        /// </summary>
        private void SingleLoadDisciplinesDirectoryFiles()
        {
            // Works the same way as the skills loader. It loads the disciplines list once, does
            // not retry after a failure, and enables the list only on success.
            lock (this)
            {
                if (!myLoadedDisciplinesDirectoryFiles)
                {
                    try
                    {
                        //load files if any has yet to been loaded.
                        try
                        {
                            this.GetAllDisciplinesLocalFile();
                            this.c1LstDisciplines.Enabled = true;
                        }
                        catch (Exception ex)
                        {
                            myLog.Error("Error on loading disciplines directory controls.", ex);
                        }
                    }
                    finally
                    {
                        myLoadedDisciplinesDirectoryFiles = true;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the search controls into a waiting state: the agency and state combos are disabled
        /// with placeholder text, the unit and location combos are emptied and disabled, and each
        /// list gets one grayed placeholder row. The lists are enabled again by the SingleLoad
        /// methods.
        /// </summary>
        private void DisplayLoadingControls()
        {
            this.cboAgency.Enabled = false;
            this.cboAgency.Text = "Retrieving data...";
            this.cboUnit.Text = "";
            this.cboUnit.Enabled = false;
            this.cboState.Enabled = false;
            this.cboState.Text = "Retrieving data...";
            this.cboLocation.Text = "";
            this.cboLocation.Enabled = false;
            // AddItem needs the AddItem data mode. The mode goes back to Normal right after the
            // placeholder row is added.
            c1LstDisciplines.DataMode = DataModeEnum.AddItem;
            c1LstDisciplines.AddItem("Retrieving data...");
            c1LstDisciplines.DataMode = DataModeEnum.Normal;
            c1LstDisciplines.Enabled = false;
            //Change listbox items forecolor to systemcolorgraytext.
            this.c1LstDisciplines.Splits[0].DisplayColumns[0].Style.ForeColor = SystemColors.GrayText;




            c1LstSkills.DataMode = DataModeEnum.AddItem;
            c1LstSkills.AddItem("Retrieving data...");
            c1LstSkills.DataMode = DataModeEnum.Normal;
            c1LstSkills.Enabled = false;
            //Change listbox items forecolor to systemcolorgraytext.
            this.c1LstSkills.Splits[0].DisplayColumns[0].Style.ForeColor = SystemColors.GrayText;

        }

		#region Contacts Management
        /// <summary>
        /// No is the default button, so pressing Enter cancels. Every selected user id is removed
        /// in a single call.
        /// </summary>
        private void mybtnContactsRemove_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Are you sure you want to remove this user from your contact List?", "Remove Contact",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
            {
                try
                {
                    string[] myUserIDs = ctrMyContactsList.SelectedUserIDs;
                    ContactList.getInstance().RemoveContactSet(myUserIDs);
                }
                catch (Exception ex)
                {
                    myLog.Error(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Only the first selected contact is opened. User ids and agency ids are paired by index,
        /// so myAgencyIDs[0] must belong to myUserIDs[0]. A shorter agency array throws an index
        /// exception, which is caught and logged.
        /// </summary>
        private void mybtnContactsProfile_Click(object sender, EventArgs e)
        {
            try
            {
                string[] myUserIDs = ctrMyContactsList.SelectedUserIDs;
                string[] myAgencyIDs = ctrMyContactsList.SelectedAgencyIDs;

                if (myUserIDs.Length > 0)
                {
                    this.OpenProfileOnDockingTab(
                        this.c1DockingTabContacts
                        , myUserIDs[0]
                        , myAgencyIDs[0]
                        );
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }

        /// <summary>
        /// When the contacts list subtab is chosen inside the contacts main tab, the shared profile
        /// page is hidden and focus returns to the list.
        /// </summary>
        private void myDockingTabContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((c1DockingTabMain.SelectedTab == c1dtpMyContacts)
                && (c1DockingTabContacts.SelectedTab == c1dtpContacts))
            {
                c1dtpProfile.TabVisible = false;
                ContactsListFocus();
            }
        }

        /// <summary>
        /// Messages the user whose profile is currently shown. Does nothing while myProfileUserData
        /// is null.
        /// </summary>
        private void mybtnProfileIM_Click(object sender, EventArgs e)
        {
            try
            {
                if (myProfileUserData != null)
                {
                    string myUserID = myProfileUserData.UserID;
                    MessageActivationRequester.RequestActivation(myUserID);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("ProfileIM_Click", ex);
            }
        }

        /// <summary>
        /// Only the first selected contact gets a message request; any other selections are
        /// ignored.
        /// </summary>
        private void mybtnContactsIM_Click(object sender, EventArgs e)
        {
            try
            {
                string[] myUserIDs = ctrMyContactsList.SelectedUserIDs;

                if (myUserIDs.Length > 0)
                {
                    MessageActivationRequester.RequestActivation(myUserIDs[0]);
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Requests a message to the first selected online user; nothing happens with no selection.
        /// </summary>
        private void mybtnOnlineIM_Click(object sender, EventArgs e)
        {
            try
            {
                string[] myUserIDs = this.ctrOnlineUsersList.SelectedUserIDs;

                if (myUserIDs.Length > 0)
                {
                    MessageActivationRequester.RequestActivation(myUserIDs[0]);
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Requests a message to the first selected help user; nothing happens with no selection.
        /// </summary>
        private void mybtnHelpIM_Click(object sender, EventArgs e)
        {
            try
            {
                string[] myUserIDs = this.ctrOnlineHelpList.SelectedUserIDs;

                if (myUserIDs.Length > 0)
                {
                    MessageActivationRequester.RequestActivation(myUserIDs[0]);
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Requests a message to the first selected unit member; nothing happens with no selection.
        /// </summary>
        private void mybtnUnitsIM_Click(object sender, EventArgs e)
        {
            try
            {
                string[] myUserIDs = this.ctrUnitList.SelectedUserIDs;

                if (myUserIDs.Length > 0)
                {
                    MessageActivationRequester.RequestActivation(myUserIDs[0]);
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }
		#endregion

		#region Online Management
        /// <summary>
        /// Opens the first selected online user's profile on the online users docking tab, pairing
        /// user and agency ids by index.
        /// </summary>
        private void mybtnOnlineProfile_Click(object sender, EventArgs e)
        {
            try
            {
                string[] myUserIDs = ctrOnlineUsersList.SelectedUserIDs;
                string[] myAgencyIDs = ctrOnlineUsersList.SelectedAgencyIDs;

                if (myUserIDs.Length > 0)
                {
                    this.OpenProfileOnDockingTab(
                        this.c1DockingTabOnlineUsers
                        , myUserIDs[0]
                        , myAgencyIDs[0]
                        );
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the first selected help user's profile on the help docking tab.
        /// </summary>
        private void mybtnHelpProfile_Click(object sender, EventArgs e)
        {
            try
            {
                string[] myUserIDs = ctrOnlineHelpList.SelectedUserIDs;
                string[] myAgencyIDs = ctrOnlineHelpList.SelectedAgencyIDs;

                if (myUserIDs.Length > 0)
                {
                    this.OpenProfileOnDockingTab(
                        this.c1DockingTabHelp
                        , myUserIDs[0]
                        , myAgencyIDs[0]
                        );
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the first selected unit member's profile on the units docking tab.
        /// </summary>
        private void mybtnUnitsProfile_Click(object sender, EventArgs e)
        {
            try
            {
                string[] myUserIDs = ctrUnitList.SelectedUserIDs;
                string[] myAgencyIDs = ctrUnitList.SelectedAgencyIDs;

                if (myUserIDs.Length > 0)
                {
                    this.OpenProfileOnDockingTab(
                        this.c1DockingTabUnits
                        , myUserIDs[0]
                        , myAgencyIDs[0]
                        );
                }
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }

        /// <summary>
        /// One profile page, c1dtpProfile, is shared by five docking tabs. A tab page can belong to
        /// only one tab collection, so it is removed from whichever other tab holds it and added to
        /// dockingTab. The checks run in a fixed order and at most one move happens. If the page is
        /// already on dockingTab, nothing moves. Example: page on Contacts, target Units: the
        /// Search check fails, the Contacts check matches, and the page moves to Units.
        /// </summary>
        private void ActivateProfileTabOnDockingTab(C1DockingTab dockingTab)
        {
            if (dockingTab != c1DockingTabSearch && c1DockingTabSearch.TabPages.Contains(c1dtpProfile))
            {
                c1DockingTabSearch.TabPages.Remove(c1dtpProfile);
                dockingTab.TabPages.Add(c1dtpProfile);
            }
            else if (dockingTab != c1DockingTabContacts && c1DockingTabContacts.TabPages.Contains(c1dtpProfile))
            {
                c1DockingTabContacts.TabPages.Remove(c1dtpProfile);
                dockingTab.TabPages.Add(c1dtpProfile);
            }
            else if (dockingTab != c1DockingTabOnlineUsers && c1DockingTabOnlineUsers.TabPages.Contains(c1dtpProfile))
            {
                c1DockingTabOnlineUsers.TabPages.Remove(c1dtpProfile);
                dockingTab.TabPages.Add(c1dtpProfile);
            }
            else if (dockingTab != c1DockingTabHelp && c1DockingTabHelp.TabPages.Contains(c1dtpProfile))
            {
                c1DockingTabHelp.TabPages.Remove(c1dtpProfile);
                dockingTab.TabPages.Add(c1dtpProfile);
            }
            else if (dockingTab != c1DockingTabUnits && c1DockingTabUnits.TabPages.Contains(c1dtpProfile))
            {
                c1DockingTabUnits.TabPages.Remove(c1dtpProfile);
                dockingTab.TabPages.Add(c1dtpProfile);
            }

            // The page is made visible and selected in every case, including when no move was
            // needed.
            c1dtpProfile.TabVisible = true;
            dockingTab.SelectedTab = c1dtpProfile;
        }

        /// <summary>
        /// Manual refresh of the help list. Any exception is logged instead of reaching the caller.
        /// </summary>
        private void mybtnHelpRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateOnlineHelp();
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
        }
		#endregion

        /// <summary>
        /// Runs before the new tab is shown, so the online, help and unit lists refresh before they
        /// appear. The bounds check keeps an out-of-range index from reaching TabPages. Other tabs
        /// trigger no refresh.
        /// </summary>
        private void myDockingTabMain_SelectedIndexChanging(object sender, C1.Win.C1Command.SelectedIndexChangingEventArgs e)
        {
            if (e.NewIndex < c1DockingTabMain.TabPages.Count
                && e.NewIndex >= 0)
            {
                if (c1DockingTabMain.TabPages[e.NewIndex] == c1dtpOnlineUsers)
                {
                    UpdateOnlineUsers();
                }
                else if (c1DockingTabMain.TabPages[e.NewIndex] == c1dtpOnlineHelp)
                {
                    UpdateOnlineHelp();
                }
                else if (c1DockingTabMain.TabPages[e.NewIndex] == c1dtpUnits)
                {
                    UpdateUnit();
                }
            }
        }

        /// <summary>
        /// Useful for constructor
        /// </summary>
        private void SubscribeEvents()
        {
            // Each subscription here has a matching removal in UnsubscribeEvents.
            // CommonTasksManager and CMCFManager are reached through GetInstance, and their events
            // keep a reference to this form until the handlers are removed.
            CommonTasksManager.GetInstance().ContactsRefreshed += new CommonTasksManager.ContactsRefreshedEventHandler(frmDirectory_ContactsRefreshed);
            CMCFManager.GetInstance().CMM.ConnectionProviderConnectionStatusChanged += new CMMController.ConnProviderConnectionStatusEventHandler(CMM_ConnectionProviderConnectionStatusChanged);

            ctrUserSearchListing.PresenceFieldClicked += new UserListingControl.PresenceFieldClickedEventHandler(ctrUserSearchListing_PresenceFieldClicked);
            ctrUserSearchListing.ProfileFieldClicked += new UserListingControl.ProfileFieldClickedEventHandler(ctrUserSearchListing_ProfileFieldClicked);
            ctrUserSearchListing.SelectionChanged  += new EventHandler(ctrUserSearchListing_SelectionChanged);

            ctrMyContactsList.SelectionChanged += new EventHandler(ctrMyContactsList_SelectionChanged);
            ctrMyContactsList.DisplayUpdated += new MethodInvoker(ctrMyContactsList_DisplayUpdated);

            ctrOnlineUsersList.SelectionChanged += new EventHandler(ctrOnlineUsersList_SelectionChanged);

            ctrOnlineHelpList.SelectionChanged += new EventHandler(ctrOnlineHelpList_SelectionChanged);

            ctrUnitList.SelectionChanged += new EventHandler(ctrUnitList_SelectionChanged);

            // Load is attached here, so frmDirectory_Load runs only if SubscribeEvents is called
            // before the form loads.
            Load += new EventHandler(this.frmDirectory_Load);
        }

        /// <summary>
        /// Useful for destructor
        /// </summary>
        private void UnsubscribeEvents()
        {
            // Removing a handler with a new delegate works because delegates compare equal by
            // target and method. Each removal takes off one occurrence, and removing a handler
            // that was never added does nothing. That is why the three LocationsRefreshed handlers
            // can be removed whether or not they were attached.
            CommonTasksManager.GetInstance().ContactsRefreshed -= new CommonTasksManager.ContactsRefreshedEventHandler(frmDirectory_ContactsRefreshed);
            CMCFManager.GetInstance().CMM.ConnectionProviderConnectionStatusChanged -= new CMMController.ConnProviderConnectionStatusEventHandler(CMM_ConnectionProviderConnectionStatusChanged);

            ctrUserSearchListing.PresenceFieldClicked -= new UserListingControl.PresenceFieldClickedEventHandler(ctrUserSearchListing_PresenceFieldClicked);
            ctrUserSearchListing.ProfileFieldClicked -= new UserListingControl.ProfileFieldClickedEventHandler(ctrUserSearchListing_ProfileFieldClicked);
            ctrUserSearchListing.SelectionChanged -= new EventHandler(ctrUserSearchListing_SelectionChanged);

            ctrMyContactsList.SelectionChanged -= new EventHandler(ctrMyContactsList_SelectionChanged);
            ctrMyContactsList.DisplayUpdated -= new MethodInvoker(ctrMyContactsList_DisplayUpdated);

            ctrOnlineUsersList.SelectionChanged -= new EventHandler(ctrOnlineUsersList_SelectionChanged);

            ctrOnlineHelpList.SelectionChanged -= new EventHandler(ctrOnlineHelpList_SelectionChanged);

            ctrUnitList.SelectionChanged -= new EventHandler(ctrUnitList_SelectionChanged);

            Load -= new EventHandler(this.frmDirectory_Load);

            CommonTasksManager.GetInstance().LocationsRefreshed -= new CommonTasksManager.LocationsRefreshedEventHandler(frmDirectory_LocationsRefreshed2);
            CommonTasksManager.GetInstance().LocationsRefreshed -= new CommonTasksManager.LocationsRefreshedEventHandler(frmDirectory_LocationsRefreshed3);
            CommonTasksManager.GetInstance().LocationsRefreshed -= new CommonTasksManager.LocationsRefreshedEventHandler(frmDirectory_LocationsRefreshed);
        }

        /// <summary>
        /// The finalizer only writes a fixed line to the console and detaches nothing. While
        /// handlers stay attached to the shared managers' events, those managers keep the form
        /// reachable and the finalizer cannot run.
        /// </summary>
        ~frmDirectory()
        {
            System.Console.WriteLine("TTT");
        }

        /// <summary>
        /// Enter runs the search button only on the users tab with its search subtab selected.
        /// Everywhere else AcceptButton is null, so Enter has no default action.
        /// </summary>
        private void myDockingTabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((c1DockingTabMain.SelectedTab == c1dtpUsers)
                && (c1DockingTabSearch.SelectedTab == c1dtpSearch))
            {
                this.AcceptButton = mybtnSearch;
            }
            else
            {
                this.AcceptButton = null;
            }

            // The contacts focus check is separate from the chain below, but only one main tab can
            // be selected, so at most one list receives focus.
            if (c1DockingTabMain.SelectedTab == c1dtpMyContacts)
            {
                ContactsListFocus();
            }

            if (c1DockingTabMain.SelectedTab == c1dtpOnlineUsers)
            {
                OnlineUsersListFocus();
            }
            else if (c1DockingTabMain.SelectedTab == c1dtpOnlineHelp)
            {
                OnlineHelpListFocus();
            }
            else if (c1DockingTabMain.SelectedTab == c1dtpUnits)
            {
                UnitListFocus();
            }
        }

        /// <summary>
        /// BeginInvoke queues the Focus call to run after the current handler returns, not in the
        /// middle of the tab change. It throws InvalidOperationException without a window handle,
        /// and the catch logs that.
        /// </summary>
        private void ContactsListFocus()
        {
            try
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.ctrMyContactsList.Focus();
                });
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on moving focus to contacts listing.", ex);
            }
        }

        /// <summary>
        /// Queues focus to the online users list, the same way contacts focus is queued.
        /// </summary>
        private void OnlineUsersListFocus()
        {
            try
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.ctrOnlineUsersList.Focus();
                });
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on moving focus to online users listing.", ex);
            }
        }

        /// <summary>
        /// Queues focus to the online help list, the same way contacts focus is queued.
        /// </summary>
        private void OnlineHelpListFocus()
        {
            try
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.ctrOnlineHelpList.Focus();
                });
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on moving focus to online help listing.", ex);
            }
        }

        /// <summary>
        /// Queues focus to the unit members list, the same way contacts focus is queued.
        /// </summary>
        private void UnitListFocus()
        {
            try
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.ctrUnitList.Focus();
                });
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on moving focus to unit members listing.", ex);
            }
        }
    }
}
