using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1Input;
using C1.Win.C1List;


using log4net;

using org.fentetix.client.gui;
using org.fentetix.client.common;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.common.workItems;
using org.fentetix.client.directory;
using org.fentetix.client.directory.workItems;
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.ws.UserServices;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using Role = org.fentetix.client.ws.AgencyAdminAPI.Role;
using Skill = org.fentetix.client.ws.AgencyAdminAPI.Skill;

namespace org.fentetix.client.admin
{
	/// <summary>
	/// This control contains the UI and logic used to maintain the
	/// user profile information.
	/// </summary>
	public partial class UserAdminPane : AdminPane
	{

		/// <summary>
		/// Populates the user profile tab with the 
		/// appropriate user contact info.
		/// </summary>
		private void PopulateUserProfileContactInfo()
		{
			
			// The finally block hides the contact loading label even if populating throws. The
			// exception still reaches the caller.
			try
			{
				// Notes
				if (mySelectedUserData.notes != null)
				{
					txtMyUserNotes.Text = mySelectedUserData.notes;
				}
				else
				{
					txtMyUserNotes.Text = "";
				}


				// Rank
				if (mySelectedUserData.rank != null)
					cboMyUserRank.SelectedValue = mySelectedUserData.rank.rankId;
				else
					cboMyUserRank.SelectedIndex = -1;

				
				//
				// Populate work phone fields
				// 
				if (mySelectedUserData.workPhoneNumber != null) 
				{
					// Number
					Utils.C1TextBox_Set(txtMyPhoneWork, mySelectedUserData.workPhoneNumber.number, "(", ")", "-", " ");

					// Extension
					Utils.C1TextBox_Set(txtMyPhoneWorkExt, mySelectedUserData.workPhoneNumber.extension, "(", ")", "-", " ");
					
					// Primary
					if (txtMyPhoneWork.Text != "") optMyPrimWork.Enabled = true;
					// The primary option is only ever enabled here, never disabled, while its
					// checked state is always copied from the data. An empty number therefore
					// leaves the option in whatever enabled state it had.
					optMyPrimWork.Checked = mySelectedUserData.workPhoneNumber.isPrimary;

					// Text
					chkMyWorkText.Checked = mySelectedUserData.workPhoneNumber.isText;

					// Carrier
					if (mySelectedUserData.workPhoneNumber.carrier != null)
						cboMyPhoneCarrierWork.SelectedValue = mySelectedUserData.workPhoneNumber.carrier.carrierId;
				
				}
				
				
				//
				// Populate 24/7 phone fields
				// 
				if (mySelectedUserData.operationCenterPhoneNumber != null) 
				{
					// Number
					Utils.C1TextBox_Set(txtMyPhone247, mySelectedUserData.operationCenterPhoneNumber.number, "(", ")", "-", " ");

					// Extension
					Utils.C1TextBox_Set(txtMyPhone247Ext, mySelectedUserData.operationCenterPhoneNumber.extension, "(", ")", "-", " ");
					
					// Primary
					if (txtMyPhone247.Text != "") optMyPrim247.Enabled = true;
					optMyPrim247.Checked = mySelectedUserData.operationCenterPhoneNumber.isPrimary;

					// Text
					chkMy247Text.Checked = mySelectedUserData.operationCenterPhoneNumber.isText;

					// Carrier
					if (mySelectedUserData.operationCenterPhoneNumber.carrier != null)
						cboMyPhoneCarrier247.SelectedValue = mySelectedUserData.operationCenterPhoneNumber.carrier.carrierId;
				
				}
				
				//
				// Populate other phone fields
				//
				if (mySelectedUserData.otherPhoneNumber != null) 
				{
					// Number
					Utils.C1TextBox_Set(txtMyPhoneOther, mySelectedUserData.otherPhoneNumber.number, "(", ")", "-", " ");

					// Extension
					Utils.C1TextBox_Set(txtMyPhoneOtherExt, mySelectedUserData.otherPhoneNumber.extension, "(", ")", "-", " ");
					
					// Primary
					if (txtMyPhoneOther.Text != "") optMyPrimOther.Enabled = true;
					optMyPrimOther.Checked = mySelectedUserData.otherPhoneNumber.isPrimary;

					// Text
					chkMyOtherText.Checked = mySelectedUserData.otherPhoneNumber.isText;

					// Carrier
					if (mySelectedUserData.otherPhoneNumber.carrier != null)
						cboMyPhoneCarrierOther.SelectedValue = mySelectedUserData.otherPhoneNumber.carrier.carrierId;
				
				}
				
				//
				// Populate Mobile phone fields
				//
				if (mySelectedUserData.mobilePhoneNumber != null) 
				{
					// Number
					Utils.C1TextBox_Set(txtMyPhoneMobile, mySelectedUserData.mobilePhoneNumber.number, "(", ")", "-", " ");

					// Primary
					if (txtMyPhoneMobile.Text != "") optMyPrimMob.Enabled = true;
					optMyPrimMob.Checked = mySelectedUserData.mobilePhoneNumber.isPrimary;

					// Text
					chkMyMobText.Checked = mySelectedUserData.mobilePhoneNumber.isText;
					
					// Carrier
					if (mySelectedUserData.mobilePhoneNumber.carrier != null)
						cboMyPhoneCarrierMobile.SelectedValue = mySelectedUserData.mobilePhoneNumber.carrier.carrierId;
				
				}

				// Iden Phone Number
				Utils.C1TextBox_Set(txtMyPhoneIDEN, mySelectedUserData.directConnectNumber, " ");

				// Email address
				if (mySelectedUserData.emailAddress != null)
				{
					// A null email leaves the text box as it was; it is not cleared here.
					txtMyEmail.Text = mySelectedUserData.emailAddress;
				}
				
			}
			finally
			{
				lblLoadingContactInfo.Hide();
			}
		}

		/// <summary>
		/// Gets the list of carriers from the server.
		/// </summary>
		private void GetCarriers()
		{
			// Every carrier combo is disabled and shows a waiting text until the work item
			// completes. ContactInfoTab_ReadWrite enables them again only for phones whose text
			// box is checked.
			Utils.SetC1CboLook (cboMyPhoneCarrier247);
			cboMyPhoneCarrier247.Enabled = false;
			cboMyPhoneCarrier247.Text = "Retrieving carriers ...";

			Utils.SetC1CboLook (cboMyPhoneCarrierMobile);
			cboMyPhoneCarrierMobile.Enabled = false;
			cboMyPhoneCarrierMobile.Text = "Retrieving carriers ...";


			Utils.SetC1CboLook (cboMyPhoneCarrierOther);
			cboMyPhoneCarrierOther.Enabled = false;
			cboMyPhoneCarrierOther.Text = "Retrieving carriers ...";


			Utils.SetC1CboLook (cboMyPhoneCarrierWork);
			cboMyPhoneCarrierWork.Enabled = false;
			cboMyPhoneCarrierWork.Text = "Retrieving carriers ...";


			WIGetMobileCarriers wi = new WIGetMobileCarriers(Constants.WORKITEM_PRIORITY_MID, 1u, 0);
			wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetMobileCarriers_OnWorkItemComplete);
			wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetMobileCarriers_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
		}

		/// <summary>
		/// Called when the Get Mobile Carriers workitem is done getting the data
		/// from the server, populates the carrier combos
		/// </summary>
		/// <param name="sender">Object that issued the event.</param>
		/// <param name="e">Event arguments.</param>
		private void wiGetMobileCarriers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				// populate combos
				carrier[] v = e.Result as carrier[];

				// If the result is null or not a carrier array, nothing is populated. The combos
				// then stay disabled and keep their "Retrieving carriers ..." text.
				if (v != null)
				{
					// One extra slot per array holds a blank entry at index 0, so a carrier can be
					// left unselected. With 3 carriers each array has 4 entries: the blank at 0
					// and the carriers at 1 to 3.
					ListItem[] items = new ListItem[v.Length + 1];
					ListItem[] items2 = new ListItem[v.Length + 1];
					ListItem[] items3 = new ListItem[v.Length + 1];
					ListItem[] items4 = new ListItem[v.Length + 1];

		
					items[0] = new ListItem("", "");
					items2[0] = new ListItem("", "");
					items3[0] = new ListItem("", "");
					items4[0] = new ListItem("", "");

		
					for (int i = 0; i < v.Length; i++)
					{
						// Each combo gets its own array and its own ListItem objects; no item is
						// shared between combos. The carrier id is stored as a string value.
						items[i+1] = new ListItem(v[i].name, v[i].carrierId.ToString());
						items2[i+1] = new ListItem(v[i].name, v[i].carrierId.ToString());
						items3[i+1] = new ListItem(v[i].name, v[i].carrierId.ToString());
						items4[i+1] = new ListItem(v[i].name, v[i].carrierId.ToString());
					}
                

					// Clears the placeholder text set in GetCarriers before the real list goes in.
					cboMyPhoneCarrier247.Text = "";
					Utils.PopulateC1Cbo(cboMyPhoneCarrier247, items);

					cboMyPhoneCarrierMobile.Text = "";
					Utils.PopulateC1Cbo(cboMyPhoneCarrierMobile, items2);

					cboMyPhoneCarrierOther.Text = "";
					Utils.PopulateC1Cbo(cboMyPhoneCarrierOther, items3);

					cboMyPhoneCarrierWork.Text = "";
					Utils.PopulateC1Cbo(cboMyPhoneCarrierWork, items4);

				}

			}
			catch (Exception ex)
			{
				myLog.Error("[wiGetMobileCarriers_OnWorkItemComplete] Carriers were retrieved but could not be displayed." + ex.Message);
			}
		}

		/// <summary>
		/// Called when the Get Mobile Carriers workitem has failed.
		/// </summary>
		/// <param name="sender">Object that issued the event.</param>
		/// <param name="e">Event arguments.</param>
		private void wiGetMobileCarriers_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("[wiGetRanks_OnWorkItemFailed] Carriers could not be retrieved." + e.ErrorDescr, e.Exception);
		}

		/// <summary>
		/// When the users clicks the Modify User button on the lower-left
		/// corner of the User Admin tab, this button gets enabled. 
		/// When the users clicks on this button, the data of the
		/// selected user is loaded in the Modify User tab for editing.
		/// </summary>
		private void cmdUserProfile_Click(object sender, EventArgs e)
		{
			try
			{
				// With several profiles selected, only the first one is loaded.
				UserSearchProfile[] profiles = ctrUserAdminListing.SelectedProfiles;
				if (profiles.Length > 0)
				{
					// Set lables visibility before getting user profile
					lblLoadingSelectedSkills.Show();
					// The loading labels are shown before the asynchronous request and are hidden
					// by the later population steps. The catch block hides them if starting the
					// request throws.
					lblLoadingSelectedRoles.Show();
					lblLoadingContactInfo.Show();
					lblLoadingAvailableSkills.Show();
					lblLoadingAvailableRoles.Show();
					UserSearchProfile sup = profiles[0];

					DisableUserProfileButtons();
					// The request is only queued here, so the profile screen is shown before any
					// data arrives.
					GetUserProfile(sup.userId);
					ShowUserProfileScreen();
					lblUserSearchInfo.ForeColor = Color.DarkBlue;
					lblUserSearchInfo.Text = "Retrieving user data...";
				}

			}
			catch(Exception ex)
			{
				myLog.Error("Exception in mybtnModifySys_Click.", ex);

				//Hide labales indicationg process
				lblLoadingSelectedSkills.Hide();
				lblLoadingSelectedRoles.Hide(); 
				lblLoadingContactInfo.Hide();
				lblLoadingAvailableSkills.Hide();
				lblLoadingAvailableRoles.Hide();
			}
		}

		/// <summary>
		/// This method shows the tab containing the user profile.
		/// </summary>
		private void ShowUserProfileScreen()
		{
			lblModifyUserUserIdLbl.Visible = true;
			lblMyUserID.Visible = true; // visible
			lblMyUserID.BringToFront();
    
			// The button starts as "Modify"; the first click switches to edit mode instead of
			// saving.
			cmdSaveModifyUser.Text = "Modify";

			c1dtpUser.Text = "User Profile";

			// The profile tab may have been hidden, so it is made visible before it is selected.
			c1dtpUser.TabVisible = true;                       

			// Show Modify User pane
			c1DockTabUserAdmin.SelectedTab = c1dtpUser;

			// Display Main Affiliation User Tab Page
			c1DockTabAffiliation.SelectedTab = c1dtpMain;

			lblUserProfileInfo.ForeColor = Color.DarkBlue;
			lblUserProfileInfo.Text = "Retrieving user data...";

		}

		/// <summary>
		/// Starts a user profile request through an asynchronous work item.
		/// </summary>
		/// <param name="userId">Id of the user to retrieve.</param>
		private void GetUserProfile(string userId)
		{
			// The session agency id is used only by the agency-restricted request below regional
			// admin level.
			string agencyId= (string)(Session.GetInstance().Get(Constants.SESSION_KEY_AGENCY_ID));  

			WorkItem wi = null;

			// Regional administrators and above get the profile without
			// restricting it to an agency
			if (CommonTasksManager.UserSecurityLevel >= SecurityLevel.RegionalAdmin)
				wi = new WIGetAdminProfile(userId, Constants.WORKITEM_PRIORITY_MID, 1, 0);
			else
				wi = new WIGetAdminProfileForAgency(userId, agencyId, Constants.WORKITEM_PRIORITY_MID, 1, 0);

			wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetUserProfile_OnWorkItemComplete);
			wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetUserProfile_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
		}


		/// <summary>
		/// Erases all fields within the User Profile pane.
		/// </summary>
		private void ClearModifyUserScreen()
		{	
			try
			{
				// DBNull.Value is used to leave the date picker with no date.
				dtMyUserDob.Value = DBNull.Value;


				lblMyUserID.Text = "";
				txtMyFirstName.Text = "";
				txtMyLastName.Text = "";
				txtMyMidName.Text = "";

				ContactInfoTab_Clear();
				
				txtMySuffix.Text = "";
				txtMyUniqueID.Text = "";
				txtMyUserNotes.Text = "";
 
				// Unless the type user wants to create a similar user
				// to the one found in the profile, then leave the agency
				// selected is the same as the agency of the user.
				if (myCurrentAdminSubTask != AdminSubTasks.CreateSimilarUser)
				cboMyAgency.SelectedIndex = -1;

				cboMyAgency.DataSource = null;
				cboMyAgency.ClearItems();
				cboMyAgency.SelectedIndex = -1;
			}
			catch(Exception ex)
			{
				myLog.Error("ClearModifyUserScreen failed.", ex);
			}
		}

		/// <summary>
		/// Makes the Contact Info tab read/write.
		/// </summary>
		private void ContactInfoTab_ReadWrite()
		{
			// Enable (ReadWrite) Everything on the Contact Info Tab
			txtMyPhone247.ReadOnly = false;
			txtMyPhone247Ext.ReadOnly = false;
			chkMy247Text.Enabled = true;

			txtMyPhoneIDEN.ReadOnly = false;

			txtMyPhoneMobile.ReadOnly = false;
			chkMyMobText.Enabled = true;
        
			txtMyPhoneOther.ReadOnly = false;
			txtMyPhoneOtherExt.ReadOnly = false;
			chkMyOtherText.Enabled = true;

			txtMyPhoneWork.ReadOnly = false;
			txtMyPhoneWorkExt.ReadOnly = false;
			chkMyWorkText.Enabled = true;

			// Enable the primary options if there are any phone numbers on this tab.
			
			// Work phone
			if (txtMyPhoneWork.Text != "") optMyPrimWork.Enabled = true;

			// 24-7 Phone
			if (txtMyPhone247.Text != "") optMyPrim247.Enabled = true;

			// Other phone
			if (txtMyPhoneOther.Text != "") optMyPrimOther.Enabled = true;

			// Mobile phone
			if (txtMyPhoneMobile.Text != "") optMyPrimMob.Enabled = true;

			// Email
			txtMyEmail.ReadOnly = false;

			// Carriers
			cboMyPhoneCarrierWork.Enabled = chkMyWorkText.Checked;
			// A carrier is only selectable for a phone marked as receiving texts.
			cboMyPhoneCarrier247.Enabled = chkMy247Text.Checked;
			cboMyPhoneCarrierMobile.Enabled = chkMyMobText.Checked;
			cboMyPhoneCarrierOther.Enabled = chkMyOtherText.Checked;
		}

		/// <summary>
		/// Makes the contacts information tab read only.
		/// </summary>
		private void ContactInfoTab_ReadOnly()
		{
			// Only options, checkboxes and carrier combos are disabled here; the text boxes'
			// ReadOnly flags are not changed.
			optMyPrim247.Enabled = false;
			chkMy247Text.Enabled = false;

			optMyPrimMob.Enabled = false;
			chkMyMobText.Enabled = false;

			optMyPrimOther.Enabled = false;
			chkMyOtherText.Enabled = false;
        
			optMyPrimWork.Enabled = false;
			chkMyWorkText.Enabled = false;

			cboMyPhoneCarrierWork.Enabled = false;
			cboMyPhoneCarrier247.Enabled = false;
			cboMyPhoneCarrierMobile.Enabled = false;
			cboMyPhoneCarrierOther.Enabled = false;
		}
		
		/// <summary>
		/// Clears all the fields within the Contact Info
		/// profile tab.
		/// </summary>
		private void ContactInfoTab_Clear()
		{
			// Read-only text boxes keep their contents. Only editable ones are cleared, while
			// options, checkboxes, email and carrier selections are always reset.
			if (!txtMyPhone247.ReadOnly) Utils.C1TextBox_Clear(txtMyPhone247);
			if (!txtMyPhone247Ext.ReadOnly) Utils.C1TextBox_Clear(txtMyPhone247Ext);
			optMyPrim247.Checked = false;
			chkMy247Text.Checked = false;

			if (!txtMyPhoneIDEN.ReadOnly) Utils.C1TextBox_Clear(txtMyPhoneIDEN);


			if (!txtMyPhoneMobile.ReadOnly) Utils.C1TextBox_Clear(txtMyPhoneMobile);
			optMyPrimMob.Checked = false;
			chkMyMobText.Checked = false;

			if (!txtMyPhoneOther.ReadOnly) Utils.C1TextBox_Clear(txtMyPhoneOther);
			if (!txtMyPhoneOtherExt.ReadOnly) Utils.C1TextBox_Clear(txtMyPhoneOtherExt);
			optMyPrimOther.Checked = false;
			chkMyOtherText.Checked = false;

			if (!txtMyPhoneWork.ReadOnly) Utils.C1TextBox_Clear(txtMyPhoneWork);
			if (!txtMyPhoneWorkExt.ReadOnly) Utils.C1TextBox_Clear(txtMyPhoneWorkExt);
			optMyPrimWork.Checked = false;
			chkMyWorkText.Checked = false;

			txtMyEmail.Text = "";

			cboMyPhoneCarrierWork.SelectedIndex = -1;
			cboMyPhoneCarrier247.SelectedIndex = -1;
			cboMyPhoneCarrierMobile.SelectedIndex = -1;
			cboMyPhoneCarrierOther.SelectedIndex = -1;

		}

		/// <summary>
		/// Shows the Create User screen, this screen is used to create a
		/// new user profile.
		/// </summary>
		private void ShowCreateUserScreen()
		{
			// Clear all the fields
			ClearModifyUserScreen();

			// Hide User ID label and field
			this.lblModifyUserUserIdLbl.Visible = false;
			// A new user has no id yet, so the id label and its caption are hidden.
			this.lblMyUserID.Visible = false;

			// Hide “Reset Password” button and “Dactivate User” button on the User Profile screen
			this.cmdResetPwdUser.Visible = false;
			// Password reset and deactivation apply only to existing users.
			this.cmdDeactivateUser.Visible = false;

			// Set the display variable to edit
			DisplayStatus = AdminDisplayStatus.Edit;
			// Change the profile screen title
			c1dtpUser.Text = "Create User";

			// Change the Modify/Save button to “Save”
			cmdSaveModifyUser.Text = "Save";

			// Show all the controls when creating a user
			HandleUserProfileControls();

			// The agency combo is made editable here. Whether it is enabled is decided below by
			// security level.
			cboMyAgency.ReadOnly = false;

			// Show User Profile tab
			c1dtpUser.TabVisible = true;

			c1DockTabUserAdmin.SelectedTab = c1dtpUser;
			// Display 2 types of Affiliation:
			// 1. Main 
			// 2. Additional
			// Based on the security level not all the types of affiliations 
			// will be displayed
			c1DockTabAffiliation.SelectedTab = c1dtpMain;


			// Show the main add affiliation screen, the retrieve data
			ShowAddAffiliationScreen();

			// Only users above field agent level are able to
			// administer and create users.
			if (CommonTasksManager.UserSecurityLevel > SecurityLevel.FieldAgent)
			{
				PopulateAddAffiliationCombo(null);

				string agencyId= (string)(Session.GetInstance().Get(Constants.SESSION_KEY_AGENCY_ID));  

				// Only exactly RegionalAdmin may pick any agency. Every other level above field
				// agent is locked to the session agency.
				if (CommonTasksManager.UserSecurityLevel == SecurityLevel.RegionalAdmin)
				{ 
					cboMyAgency.SelectedIndex = -1;
					cboMyAgency.Enabled = true;
				}
				else
				{
					cboMyAgency.SelectedValue = agencyId;
					cboMyAgency.Enabled = false;
				}

			}
			else
			{
				// Users at field agent level or below can still see the screen but cannot save.
				lblUserSearchInfo.Text = "You do not have administrative priviledges.";

				cmdSaveModifyUser.Enabled = false;
			}

			// Creating a user loads no profile, so none of the loading labels should remain
			// visible.
			lblLoadingContactInfo.Hide();
			lblLoadingSelectedSkills.Hide();
			lblLoadingSelectedRoles.Hide ();
			lblLoadingAvailableRoles.Hide();
			lblLoadingAvailableSkills.Hide();
			

		}

		/// <summary>
		/// When the users clicks the Modify Affiliation this button gets enabled. . 
		/// When the users clicks on this button, 
		/// the data of the selected user is loaded in 
		/// the Modify User tab for editing.
		/// </summary>
		private void cmdModifyCurrentAffiliation_Click(object sender, EventArgs e)
		{
			try
			{
                // Both a non-empty agency list and a selected agency are required; otherwise the
                // click does nothing.
                if (cboMyAgency.ListCount != 0 && cboMyAgency.SelectedIndex >= 0)
                {
                    // Set Anyway because the buttons could change
                    myCurrentAdminSubTask = AdminSubTasks.ModifyCurAffiliation;

                    ShowModifyCurrentAffiliationScreen();
                }

			}
			catch(Exception ex)
			{
				myLog.Error("cmdModifyCurrentAffil_Click failed.", ex);
			}        
		}

		/// <summary>
		/// Displays the user profile data associated with
		/// a particular agency.
		/// </summary>
		private void DisplayAvailableUserAffiliation(AgencyProfile selectedAgencyProfile)
		{
			// Add roles for agency selected
			if (selectedAgencyProfile.roles != null)
			{
				foreach (Role r in selectedAgencyProfile.roles)
				{
					AddAvailableListBoxEntry(lstRolesList, lstSelRolesList, r.roleName, r.roleId);
				}	
			}
			lblLoadingAvailableRoles.Hide();


			// Add skills for agency selected
			if (selectedAgencyProfile.skills != null)
			{
				foreach (Skill s in selectedAgencyProfile.skills)
				{
					AddAvailableListBoxEntry(lstSkillsList, lstSelSkillsList, s.skillName, s.skillId);
				}
			}
			lblLoadingAvailableSkills.Hide();

			// If the user is being modified, let the get y af profile function populates the roles
			// and skills.
			if (myCurrentAdminTask == AdminTasks.UserAdministration && myUserProfile != null)
			{
				GetSelectedUserInfo(myUserProfile.user.userId);
			}
		}

		/// <summary>
		/// Displays the user profile associated with a
		/// user.
		/// </summary>
		/// <param name="selectedUser">User to select.</param>
		private void DisplaySelectedUserAffiliation(user selectedUser)
		{
			// Set the roles on the selected listbox
			if (selectedUser.roles != null)
			{
				foreach (role r in selectedUser.roles)
				{
					SelectListBoxEntry(lstRolesList, lstSelRolesList, r.roleName, r.roleId);
				}
			}
			// The selected labels are hidden even when the user has no roles or skills.
			lblLoadingSelectedRoles.Hide();

			// Set the skills on the selected listbox
			if (selectedUser.skills != null)
			{
				foreach (skill s in selectedUser.skills)
				{
					SelectListBoxEntry(lstSkillsList, lstSelSkillsList, s.skillName, s.skillId);
				}
			}
			lblLoadingSelectedSkills.Hide();
			lblModifyAffiliationInfo.ForeColor = Color.DarkBlue;
			lblModifyAffiliationInfo.Text = "";
		}

		/// <summary>
		/// Event called when the agency profile is completed
		/// being retrieved by the server.
		/// </summary>
		/// <param name="sender">Object that issued the event.</param>
		/// <param name="e">Event arguments.</param>
		private void wiGetAgencyProfile_OnWorkItemComplete(object sender, 
			WorkItemEventArgs e)
		{
			try
			{
				// A null result returns before DisplayAvailableUserAffiliation runs, so the
				// loading labels for available and selected roles and skills stay visible.
				if (e.Result == null) return;
				AgencyProfile agencyProf = (AgencyProfile) e.Result;

				DisplayAvailableUserAffiliation(agencyProf);

				//Add System User Role
				ListItem li = new ListItem("System User","0000513f-276a-11b2-1bdd-0000c0a8010b");
				SelectListBoxEntry(lstRolesList, lstSelRolesList, li.Text, li.Value);
			}
			catch(Exception ex)
			{
				myLog.Error("wiGetAgencyProfile_OnWorkItemComplete failed.", ex);
			}
		}

		/// <summary>
		/// Called when the get agency profile workitem fails.
		/// </summary>
		/// <param name="sender">Object that issued the event.</param>
		/// <param name="e">Event arguments.</param>
		private void wiGetAgencyProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Exception in execution of wiGetAgencyProfile workItem.", e.Exception);
			// On failure, every loading label is hidden so none is left spinning. The message
			// shows in red to set it apart from the blue progress text.
			lblModifyAffiliationInfo.ForeColor = Color.Red;
			lblModifyAffiliationInfo.Text = "Can not get agency profile.";
			lblLoadingSelectedSkills.Hide();
			lblLoadingSelectedRoles.Hide(); 
			lblLoadingAvailableRoles.Hide();
			lblLoadingAvailableSkills.Hide();
		}
        
		/// <summary>
		/// Gets the agency data using the web services API.
		/// </summary>
		/// <param name="agencyID">ID of the agency to retrieve.</param>
		private void GetAgencyData(string agencyID)
		{    
			try
			{
				lblModifyAffiliationInfo.ForeColor = Color.DarkBlue;
				lblModifyAffiliationInfo.Text = "Retrieving Data...";

				// Clear the Roles List and Add and Remove Buttons
				lstRolesList.Items.Clear();
				lstSelRolesList.Items.Clear();
				cmdRolesAdd.Enabled = false;
				cmdRolesRemove.Enabled = false;

				// Clear the Skills List and Add and Remove Buttons
				lstSkillsList.Items.Clear();
				lstSelSkillsList.Items.Clear();
				cmdSkillsAdd.Enabled = false;
				cmdSkillsRemove.Enabled = false;

				// Clear the Groups List and Add and Remove Buttons
				lstGroupsList.Items.Clear();
				lstSelGroupsList.Items.Clear();
				cmdGroupsAdd.Enabled = false;
				cmdGroupsRemove.Enabled = false;
				
				// With a null agency id, the lists stay empty and the status keeps "Retrieving
				// Data..." because no request is made.
				if (agencyID != null)
				{
					WIGetAgencyProfile wi = new WIGetAgencyProfile(agencyID, 
						CMCFManager.GetInstance().CMM, 
						Constants.WORKITEM_PRIORITY_MID, 
						1,
						0);

					wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAgencyProfile_OnWorkItemComplete);
					wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAgencyProfile_OnWorkItemFailed);
					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
				}
				else
				{
					myLog.Error("Couldn't get agency profile. agencyID is null");
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Exception in GetAgencyData.", ex);
			}
		}

		/// <summary>
		/// Event called when the user chooses to save the user profile information.
		/// </summary>
		/// <param name="sender">Object that issued the event.</param>
		/// <param name="e">Event arguments.</param>
		private void cmdSaveModifyUser_Click(object sender, EventArgs e)
		{
			try
			{
				// The button text doubles as the screen state. "Modify" switches to edit mode, and
				// any other text means save. ShowUserProfileScreen and ShowCreateUserScreen set
				// the text.
				if (cmdSaveModifyUser.Text == "Modify")
				{
					DisplayStatus = AdminDisplayStatus.Edit;   
					cmdSaveModifyUser.Text = "Save";

					HandleUserProfileControls();
				}
				else
				{
					if (ValidateUserProfileScreen())
                    {
						switch (myCurrentAdminTask)
						{
							case AdminTasks.UserAdministration:
							{
								// Change the display status and dispalay changes on the UI
								DisplayStatus = AdminDisplayStatus.Saving;
								HandleUserProfileControls();

								// Agency Id
								string agencyId= (string)(Session.GetInstance().Get(Constants.SESSION_KEY_AGENCY_ID));  

								// Update
								UpdateUserProfile(agencyId, false);

								// Update rank
								if (cboMyUserRank.SelectedValue != null)
									if (CommonTasksManager.IsNumeric(cboMyUserRank.SelectedValue.ToString()))
										UpdateUserRank (lblMyUserID.Text, Int32.Parse (cboMyUserRank.SelectedValue.ToString()));
									else
									{
										myLog.Error ("[UserAdmiPane] Rank can't be saved. cboMyUserRank.SelectedValue must be numeric (" + cboMyUserRank.SelectedValue.ToString() + ")");
									}
								else
								{
									myLog.Error ("[UserAdmiPane] Rank can't be saved. cboMyUserRank.SelectedValue is null");
								}
								break;
							}
							case AdminTasks.CreateUser:
							{
								// Without a default location, the create path does nothing and
								// shows no message.
								if (cboMyDefaultLocation.SelectedValue != null)
								{
                                    ShowCreateUserSummaryScreen();

								}
								break;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				myLog.Error("cmdSaveModifyUser_Click failed.", ex);
			}
		}
        
		/// <summary>
		/// Updates the user rank to the desired rankId on the back-end.
		/// </summary>
		/// <param name="sUserID">UserID of the person we will be updating.</param>
		/// <param name="iRankID">The desired rankID of the person we will be updating.</param>
		private void UpdateUserRank (string sUserID, int iRankID)
		{
			WIUpdateUserRankAdmin wi = new WIUpdateUserRankAdmin(sUserID, iRankID,
				CMCFManager.GetInstance().CMM.SecurityToken,
				Constants.WORKITEM_PRIORITY_MID, 
				1,
				0);
			// Only failure is observed; a successful rank update raises no UI change here.
			wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUpdateUserRankAdmin_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);

		}
        
		/// <summary>
		/// Called when the wiUpdateUserRankAdmin workitem fails.
		/// </summary>
		/// <param name="sender">Object that issued the event.</param>
		/// <param name="e">Event arguments.</param>
		private void wiUpdateUserRankAdmin_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("[wiUpdateUserRankAdmin_OnWorkItemFailed] Rank for userid " + lblMyUserID.Text + " could not be updated. " + e.ErrorDescr, e.Exception);
		}
	}
}
