/*
 * Drives the user-profile and affiliation tabs of the user administration pane: it switches inputs
 * and buttons by display status and security level, fills the screens from a fetched profile, and
 * queues work items that save changes. A fetched profile arrives in
 * wiGetUserProfile_OnWorkItemComplete and is kept in myUserProfile. DisplayUserProfile copies it
 * into the controls and then opens the affiliation screen. From there
 * cmdSaveModifyAffiliation_Click validates the input and then adds an affiliation, updates roles,
 * skills and groups, or shows the new-user summary. These methods share myUserProfile,
 * myCurrentAdminTask, myCurrentAdminSubTask and DisplayStatus. DisplayStatus must be set before
 * HandleUserProfileControls or HandleAffiliationTabControls runs, because both switch on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using org.fentetix.cmcf;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.admin.workItems;

using C1.Win.C1Input;

namespace org.fentetix.client.admin
{
	public partial class UserAdminPane : AdminPane
	{
		
		#region Control modifiers
		/// <summary>
		/// Opens the profile fields for editing. It does not touch cboMyAgency;
		/// HandleUserProfileControls decides on that separately.
		/// </summary>
		private void EnableUserProfileTabInput()
		{
			this.cboMyUserRank.ReadOnly		= false;
			this.txtMyFirstName.ReadOnly	= false;
			this.txtMyLastName.ReadOnly		= false;
			this.txtMyMidName.ReadOnly		= false;
			this.ContactInfoTab_ReadWrite();
			this.txtMySuffix.ReadOnly		= false;
			this.txtMyUniqueID.ReadOnly		= false;
			this.txtMyUserNotes.ReadOnly	= false;
			this.myTabReadOnlyFlag			= false;
			this.EnableAffilInfoInput();
		}
		
		
		/// <summary>
		/// Locks every profile field, including cboMyAgency. The affiliation fields are locked too,
		/// through DisableAffilInfoInput.
		/// </summary>
		private void DisableUserProfileTabInput()
		{
			this.cboMyUserRank.ReadOnly		= true;
			this.txtMyFirstName.ReadOnly	= true;
			this.txtMyLastName.ReadOnly		= true;
			this.txtMyMidName.ReadOnly		= true;
			this.ContactInfoTab_ReadOnly();
			this.txtMySuffix.ReadOnly		= true;
			this.txtMyUniqueID.ReadOnly		= true;
			this.txtMyUserNotes.ReadOnly	= true;
			this.myTabReadOnlyFlag			= true;
			this.cboMyAgency.ReadOnly		= true;
			this.DisableAffilInfoInput();
		}
		
		private void DisableUserProfileButtons()
		{
			cmdResetPwdUser.Enabled				= false;
			cmdDeactivateUser.Enabled			= false;
			cmdCancelUserProfile.Enabled		= false;
			cmdSaveModifyUser.Enabled			= false;
		}
		
		/// <summary>
		/// Reset and cancel are turned on at every level. At a level below SLEagency, deactivate
		/// and save are left as they were, not switched off.
		/// </summary>
		private void EnableUserProfileButtons()
		{
			// turn all on based on security settings...
			cmdResetPwdUser.Enabled				= true;
			cmdCancelUserProfile.Enabled		= true;
			// This comparison depends on the numeric order of the SecurityLevel values.
			if (CommonTasksManager.UserSecurityLevel >= SecurityLevel.SLEagency)
			{
				cmdDeactivateUser.Enabled		= true;
				cmdSaveModifyUser.Enabled		= true;
			}
		}
		
		/// <summary>
		/// Sets controls from the current DisplayStatus, so the caller must assign DisplayStatus
		/// first. A status not listed below changes nothing.
		/// </summary>
		private void HandleUserProfileControls()
		{
			switch (DisplayStatus)
			{
				case AdminDisplayStatus.Edit:
					EnableUserProfileTabInput();
					// Deactivate and password reset are turned off while editing, so only save
					// stays available.
					cmdDeactivateUser.Enabled		= false;
					cmdResetPwdUser.Enabled			= false;
					cmdSaveModifyUser.Enabled		= true;
					EnableRolesInput();
					EnableSkillsInput();
					// This is an exact match: only SLEagency has the agency locked during an edit,
					// and other levels keep whatever state cboMyAgency already had.
					if (CommonTasksManager.UserSecurityLevel == SecurityLevel.SLEagency)
					{
						this.cboMyAgency.ReadOnly	= true;
					}
					break;
				case AdminDisplayStatus.ReadOnly:
					DisableUserProfileTabInput();
					DisableRolesInput();
					DisableSkillsInput();
					// Only SLErp gets the agency combo Enabled in read-only mode. Its ReadOnly
					// flag is still true from DisableUserProfileTabInput.
					if (CommonTasksManager.UserSecurityLevel == SecurityLevel.SLErp)
					{
						this.cboMyAgency.Enabled	= true;
					}
					cmdResetPwdUser.Enabled			= true;
					if (CommonTasksManager.UserSecurityLevel >= SecurityLevel.SLEagency)
					{
						cmdDeactivateUser.Enabled		= true;
						cmdSaveModifyUser.Enabled		= true;
						this.EnableModifyCurrentAffileationButton();
						
					}
					else
					{
						cmdDeactivateUser.Enabled		= false;
						cmdSaveModifyUser.Enabled		= false;
					}
					break;
				// While saving, the agency combo is both read-only and disabled, and every action
				// button is turned off until a completion or failure handler changes
				// DisplayStatus.
				case AdminDisplayStatus.Saving:
					this.DisableUserProfileTabInput();
					this.DisableRolesInput();
					this.DisableSkillsInput();
					this.cboMyAgency.ReadOnly	= true;
					this.cboMyAgency.Enabled	= false;
					this.cmdDeactivateUser.Enabled	= false;
					this.cmdResetPwdUser.Enabled	= false;
					this.cmdSaveModifyUser.Enabled	= false;

					break;
			}
		}
	
		// this is in Affiliation screen...
		private void HandleAffiliationTabControls()
		{
			switch (DisplayStatus)
			{
				case AdminDisplayStatus.Edit:
					EnableRolesInput();
					EnableSkillsInput();
					EnableGroupsInput();
					EnableAffilInfoInput();
					this.cmdSaveModifyAffiliation.Enabled	= true;
					break;
				case AdminDisplayStatus.ReadOnly:
					DisableRolesInput();
					DisableSkillsInput();
					DisableGroupsInput();
					DisableAffilInfoInput();
					// The save button stays enabled in read-only mode because it then carries the
					// "Modify" caption, and cmdSaveModifyAffiliation_Click treats that caption as
					// the way into Edit mode.
					this.cmdSaveModifyAffiliation.Enabled	= true;
					break;
				case AdminDisplayStatus.Saving:
					DisableRolesInput();
					DisableSkillsInput();
					DisableGroupsInput();
					DisableAffilInfoInput();
					this.cmdSaveModifyAffiliation.Enabled	= false;
					break;
			}		
		}
	
		private void EnableRolesInput()
		{
			lstRolesList.Enabled			= true;
			lstSelRolesList.Enabled			= true;
			cmdRolesAdd.Enabled				= true;
			cmdRolesRemove.Enabled			= true;
			
		}
		
		/// <summary>
		/// Only the add and remove buttons are turned off here. The two lists keep their Enabled
		/// state, so the user can still scroll through them.
		/// </summary>
		private void DisableRolesInput()
		{
			cmdRolesAdd.Enabled				= false;
			cmdRolesRemove.Enabled			= false;
		}
		
		private void EnableSkillsInput()
		{
			lstSkillsList.Enabled			= true;
			lstSelSkillsList.Enabled		= true;
			cmdSkillsAdd.Enabled			= true;
			cmdSkillsRemove.Enabled			= true;
		}	
		
		private void DisableSkillsInput()
		{
			cmdSkillsAdd.Enabled			= false;
			cmdSkillsRemove.Enabled			= false;
		}
		
		private void EnableGroupsInput()
		{
			lstGroupsList.Enabled			= true;
			lstSelGroupsList.Enabled		= true;
			cmdGroupsAdd.Enabled			= true;
			cmdGroupsRemove.Enabled			= true;
		}
		
		private void DisableGroupsInput()
		{
			cmdGroupsAdd.Enabled			= false;
			cmdGroupsRemove.Enabled			= false;
		}

		/// <summary>
		/// The contact-info tab follows the affiliation fields, so whichever of these two methods
		/// runs last sets its read-only state.
		/// </summary>
		private void EnableAffilInfoInput()
		{
			this.cboMyDefaultLocation.ReadOnly		= false;
			this.ContactInfoTab_ReadWrite();
			this.txtAdminMemo.ReadOnly				= false;
		}
		
		private void DisableAffilInfoInput()
		{
			this.cboMyDefaultLocation.ReadOnly		= true;
			this.ContactInfoTab_ReadOnly();
			this.txtAdminMemo.ReadOnly				= true;
		}

		#endregion

		#region User creation
		/// <summary>
		/// Display the user confirmation screen
		/// </summary>
		private void ShowConfirmUserScreen()
		{
			// The input tab is hidden and the confirmation tab is shown and selected, so only one
			// of the two is visible at a time.
			c1dtpUser.TabVisible		= false;
			c1dtpConfirmUser.TabVisible	= true;
			c1DockTabUserAdmin.SelectedTab	= c1dtpConfirmUser;
			this.HidePasswordResetInfo();
			lblConfirmUserName.Text			= CombineFullName();
			lblConfirmUserUserID.Text		= lblMyUserID.Text;
			// Unboxes the picker value. A null value would throw here, and no catch in this method
			// stops that exception.
			lblConfirmUserDOB.Text			= ((DateTime)dtMyUserDob.Value).ToShortDateString();
			lblConfirmUserUniqueID.Text		= txtMyUniqueID.Text;
			lblConfirmUserStatus.Text		= "";
			lblConfirmUserStatus.ForeColor	= lblConfirmUserUniqueID.ForeColor;
			lblConfirmUserError.Text		= "";
		}
		
		/// <summary>
		/// Combine the various name fields into a "proper" full name text
		/// </summary>
		/// <returns>Full name text</returns>
		private string CombineFullName()
		{
			return CombineFullName(txtMyFirstName.Text, txtMyMidName.Text, txtMyLastName.Text,
				txtMySuffix.Text);
		}

		/// <summary>
		/// Builds "Last, First", then adds " Middle" and ", Suffix" only when they are not blank.
		/// For example, Smith, John, Q and Jr give "Smith, John Q, Jr". A middle name of only
		/// spaces is skipped, and empty first and last names still give ", ".
		/// </summary>
		private string CombineFullName(string firstName, string midName, string lastName, string suffix)
		{
			string fullName = string.Empty;
			
			fullName = lastName + ", " + firstName;

			// Trim is called on the argument, so a null middle name or suffix throws.
			if (midName.Trim().Length > 0)
			{
				fullName += " " + midName;
			}
			if (suffix.Trim().Length > 0)
			{
				fullName += ", " + suffix;
			}
			return fullName;
		}

		/// <summary>
		/// The button caption and the agency both depend on the task. CreateUser shows "Next" and
		/// uses the manager's resource name as the agency. UserAdministration shows "Save" and uses
		/// the agency combo's value. Any other task leaves agencyId empty and keeps the caption as
		/// it is.
		/// </summary>
		private void ShowAddAffiliationScreen()
		{
			string agencyId = "";
			if (myCurrentAdminTask == AdminTasks.CreateUser)
			{
				this.cmdSaveModifyAffiliation.Text = "Next"; 
				this.lblModifyAffilUserIdLbl.Visible	= false;
				this.lblModifAffilUserId.Visible = false;
				agencyId = CMCFManager.GetInstance().CMM.ResourceName;
			}	
			if (myCurrentAdminTask == AdminTasks.UserAdministration)
			{
				this.cmdSaveModifyAffiliation.Text = "Save";
				lblModifAffilUserId.Text		= lblMyUserID.Text;
				this.lblModifyAffilUserIdLbl.Visible	= true;
				this.lblModifAffilUserId.Visible = true;
				agencyId = (string) cboMyAgency.SelectedValue;
			}	

			lblModifAffilAgency.Text	= cboMyAgency.SelectedText;
			lblModifyAffilUserName.Text	= CombineFullName();
			
			this.c1DockTabAffiliation.SelectedIndex = 0;	    
			
			// CreateSimilarUser keeps its sub-task and skips GetAgencyData, so the agency data
			// already loaded is reused.
			if (myCurrentAdminSubTask != AdminSubTasks.CreateSimilarUser)
			{
				myCurrentAdminSubTask = AdminSubTasks.AddAffiliation;
				GetAgencyData(agencyId);
			}
		}

		/// <summary>
		/// The agency id is stored in the label's Tag, so it stays with the screen after the combo
		/// changes. Controls are set before GetAgencyData runs.
		/// </summary>
		private void ShowModifyCurrentAffiliationScreen()
		{
			lblModifAffilAgency.Text	= cboMyAgency.SelectedText;
			lblModifyAffilUserName.Text	= CombineFullName();

			lblModifAffilUserId.Text	= lblMyUserID.Text;
			lblModifyAffilUserIdLbl.Visible	= true;
			this.lblModifAffilUserId.Visible = true;
			this.c1DockTabAffiliation.SelectedIndex = 0;	    
			string agencyId				= (string) cboMyAgency.SelectedValue;
			lblModifAffilAgency.Tag	= agencyId;
			this.HandleAffiliationTabControls();
			GetAgencyData(agencyId);
		}
		#endregion

		#region Web service calls
		void wiGetUserProfile_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			try
			{
				// The cast throws if the result is not a UserAdminProfile. The catch then logs it
				// and leaves the screen unfilled.
				myUserProfile			= (org.fentetix.client.ws.UserAdminAPI.UserAdminProfile) e.Result;
				this.EnableUserProfileButtons();
				this.DisplayUserProfile();
			}
			catch (Exception ex)
			{
				myLog.Error("wiGetUserProfileForReset_OnWorkItemComplete failed.", ex);
			}
		}

		private void DisplayUserProfile()
		{
			try
			{
				// When the profile has no birth date, jsDate stays the default DateTime, which is
				// 1 January of year 1, and that date is what the screen shows.
				DateTime jsDate = new DateTime();
				if (myUserProfile.user.dateOfBirth != null && myUserProfile.user.dateOfBirth.HasValue)
				{
					jsDate = (DateTime) myUserProfile.user.dateOfBirth;
				}

				// set confirmation screen fields when forPwdReset
				if (myCurrentAdminTask == AdminTasks.ResetPassword)
				{
					lblConfirmUserDOB.Text		= jsDate.ToShortDateString();
					lblConfirmUserUniqueID.Text	= myUserProfile.uniqueId;
					lblConfirmUserStatus.Text	= myUserProfile.user.status;
					lblConfirmUserStatus.ForeColor	= lblConfirmUserContactNo.ForeColor;
					lblConfirmUserContactNo.Text = myUserProfile.user.phoneNumber;
					this.cmdConfirmUserSubmit.Enabled = true;
				}
				
				this.lblUserProfileInfo.Text	= "";
				lblMyUserID.Text				= myUserProfile.user.userId;
				txtMyFirstName.Text				= myUserProfile.user.firstName;
				txtMyLastName.Text				= myUserProfile.user.lastName;
				txtMyMidName.Text				= myUserProfile.user.middleName;
				txtMySuffix.Text				= myUserProfile.user.suffixName;
				dtMyUserDob.Value				= jsDate.ToShortDateString();
				txtMyUniqueID.Text				= myUserProfile.uniqueId;
				this.ContactInfoTab_Clear();

				if (myUserProfile.associations != null)
				{
					// Builds one item for each association, but only the first item's value is
					// used, to preselect the agency. Nothing is selected when the combo is still
					// empty.
					ListItem[] agencyItems		= new ListItem[myUserProfile.associations.Length];
					int i						= 0;
					
					foreach(org.fentetix.client.ws.UserAdminAPI.UserAgencyAdminProfile agencyData in myUserProfile.associations)
					{
						org.fentetix.client.ws.UserAdminAPI.Agency agency = agencyData.agency;
						agencyItems[i++] = new ListItem(agency.agencyName, agency.agencyId); 
					}

					if (agencyItems.Length > 0 && this.cboMyAgency.ListCount > 0)
					{
						this.cboMyAgency.SelectedValue	= agencyItems[0].Value;
					}
				}

				txtAdminMemo.Text				= myUserProfile.adminMemo;
				// The location object itself is dereferenced. Any exception from here on goes to
				// the catch below, so ShowAddAffiliationScreen is then not reached.
				if (myUserProfile.defaultLocation.locationId != null)
				{
					// this is a combo
					this.cboMyDefaultLocation.SelectedValue = myUserProfile.defaultLocation.locationId;
				}
				else
				{
					this.cboMyDefaultLocation.SelectedIndex = -1;
				}

				// This is an ordinal, case-sensitive comparison, so a null status or "Active" also
				// counts as inactive and turns off the profile actions.
				if (myUserProfile.user.status != "active")
				{
					this.cmdDeactivateUser.Enabled	= false;
					this.cmdResetPwdUser.Enabled	= false;
					this.cmdSaveModifyUser.Enabled	= false;

					lblUserProfileInfo.ForeColor	= Color.Red;
					lblUserProfileInfo.Text			= "This user is inactive.";
				}
				// Runs for every task, including ResetPassword, after the fields are filled.
				ShowAddAffiliationScreen();
			}
			catch (Exception ex)
			{
				myLog.Error("DisplayUserProfile failed.", ex);
			}
		}

		/// <summary>
		/// Refills cboMyAgency with every cached agency except the ones passed in, and puts a blank
		/// first entry that is then selected. For example, if the cache holds A, B and C and B is
		/// excluded, the combo gets "", A and C, with "" selected.
		/// </summary>
		private void PopulateAddAffiliationCombo(org.fentetix.client.ws.UserAdminAPI.UserAgencyAdminProfile[] excludeAgencies)
		{
			Hashtable excludeHash = new Hashtable();
			if (excludeAgencies != null)
			{
				foreach(org.fentetix.client.ws.UserAdminAPI.UserAgencyAdminProfile excludeAgency in excludeAgencies)
				{
					org.fentetix.client.ws.UserAdminAPI.Agency agency = excludeAgency.agency;
					// Hashtable.Add throws on a duplicate or null agency id. There is no catch
					// here, so that exception goes to the caller.
					excludeHash.Add(agency.agencyId, agency);
				}
			}

			// If the session has no list under this key, or holds another type, "as" gives null
			// and the combo is left unchanged.
			org.fentetix.client.ws.SearchAPI.Agency[] allAgencies	= Session.GetInstance().Get("org.fentetix.client.allAgenciesList") as org.fentetix.client.ws.SearchAPI.Agency[];
			if (allAgencies != null)
			{
				ArrayList newAssociations= new ArrayList();
				foreach (org.fentetix.client.ws.SearchAPI.Agency agency in allAgencies)
				{
					if (!excludeHash.Contains(agency.agencyId))
					{
						newAssociations.Add(new ListItem(agency.agencyName, agency.agencyId));
					}
				}
				
				ListItem[] agencyItems	= new ListItem[newAssociations.Count + 1];
				agencyItems[0]			= new ListItem(string.Empty, string.Empty);
				
				newAssociations.CopyTo(agencyItems, 1);

				Utils.PopulateC1Cbo(cboMyAgency, agencyItems);
				cboMyAgency.SelectedIndex	= 0;
			}
		}
		
		/// <summary>
		/// Shows a red error with the exception message as a tooltip and hides the contact-info
		/// loading label.
		/// </summary>
		void wiGetUserProfile_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			// something failed
			myLog.Error("Exceptoin in wiGetUserProfile execution.", e.Exception);

			lblUserProfileInfo.ForeColor	= Color.Red;
			lblUserProfileInfo.Text			= "Failed to retrieve User Data.";
			myToolTip.SetToolTip(lblUserProfileInfo, e.Exception.Message);
			lblLoadingContactInfo.Hide();
		}
		#endregion

		/// <summary>
		/// The single button does two jobs depending on its caption, so the literals "Modify",
		/// "Save" and "Next" must match the ones set in ShowAddAffiliationScreen and
		/// CancelAffiliation.
		/// </summary>
		private void cmdSaveModifyAffiliation_Click(object sender, EventArgs e)
		{
			// dual function, check button text:
			try
			{
				if (this.cmdSaveModifyAffiliation.Text == "Modify")
				{
					// Modify button
					this.DisplayStatus = AdminDisplayStatus.Edit;
					// The caption changes to "Save" here, so the next click takes the save branch.
					this.cmdSaveModifyAffiliation.Text = "Save";
					this.HandleAffiliationTabControls();
				}
				else
				{
					// Save button
					if (ValidateAssociationScreen())
					{
						switch (myCurrentAdminTask)
						{
							case AdminTasks.UserAdministration:
								// Status goes to Saving before anything is queued, which locks the
								// tab against a second submit.
								this.DisplayStatus	= AdminDisplayStatus.Saving;
								this.HandleAffiliationTabControls();
							
								// For any sub-task other than these two, nothing is queued.
								switch (myCurrentAdminSubTask)
								{
									case AdminSubTasks.AddAffiliation:
										AddAffiliation();
										break;
									case AdminSubTasks.ModifyCurAffiliation:
										UpdateUserAffiliation();
										break;
								}
								break;
							// Creating a user saves nothing at this step; it only moves on to the
							// summary screen.
							case AdminTasks.CreateUser:
								ShowCreateUserSummaryScreen();
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error("cmdSaveModifyAffiliation_Click failed.", ex);
			}
		}

		/// <summary>
		/// Returns the Value of each item in list order, and an empty array for an empty list. An
		/// item that is not a ListItem throws InvalidCastException.
		/// </summary>
		private string[] GetListBoxItemIds(ListBox listBox)
		{
			string[] ids	= new string[listBox.Items.Count];
			int i			= 0;
			foreach (ListItem item in listBox.Items)
			{
				ids[i++]	= item.Value;
			}
			return ids;
		}

		/// <summary>
		/// Runs the profile update first, then queues three separate work items for roles, skills
		/// and groups. Each one sends the ids worked out for removal plus the whole selected list
		/// as additions.
		/// </summary>
		private void UpdateUserAffiliation()
		{
			try
			{
				string userId			= myUserProfile.user.userId;
				string agencyId			= (string) cboMyAgency.SelectedValue;
				lblModifyAffiliationInfo.ForeColor = Color.DarkBlue;
				this.lblModifyAffiliationInfo.Text = string.Empty;
				UpdateUserProfile(agencyId, true);
	
				// Set user Roles
				string[] removeRoleIds	= GetRemoveRoleIds(agencyId);
				string[] addRoleIds		= GetListBoxItemIds(lstSelRolesList);					
				SetUserRoles(userId, agencyId, removeRoleIds, addRoleIds);

				string[] removeSkillIds	= GetRemoveSkillIds(agencyId);
				string[] addSkillIds	= GetListBoxItemIds(lstSelSkillsList);
				SetUserSkills(userId, agencyId, removeSkillIds, addSkillIds);

				string[] removeGroupIds	= GetRemoveGroupIds(agencyId);
				string[] addGroupIds	= GetListBoxItemIds(lstSelGroupsList);
				SetUserGroups(userId, agencyId, removeGroupIds, addGroupIds);
			}
			catch (Exception ex)
			{
				myLog.Error("UpdateUserAffiliation failed.", ex);
			}
		}

		/// <summary>
		/// Sends only roles and the default location for the new affiliation; skills and groups are
		/// not part of this work item. With no try/catch here, an exception goes to
		/// cmdSaveModifyAffiliation_Click.
		/// </summary>
		private void AddAffiliation()
		{
			string userId			= myUserProfile.user.userId;
			string agencyId			= (string) cboMyAgency.SelectedValue;
			string[] roleIds			= GetListBoxItemIds(lstSelRolesList);
			// A reference cast, so a null SelectedValue is passed on as null.
			string defaultLocation	= (string) cboMyDefaultLocation.SelectedValue;
			
			WIAddAffilitation work	= new WIAddAffilitation(userId, agencyId, roleIds,
				defaultLocation, 5, 1, 0);
			work.OnWorkItemComplete	+= new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiAddAffiliation_OnWorkItemComplete);
			work.OnWorkItemFailed	+= new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiAddAffiliation_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(work);
		}

		private void wiUpdateUserProfile_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			try
			{
				// ReadOnly is set before HandleUserProfileControls runs, because that method
				// switches on DisplayStatus.
				this.DisplayStatus			= AdminDisplayStatus.ReadOnly;
				this.c1dtpUser.Enabled		= true;
				PrintAffiliationUpdateStatus();

				this.lblUserProfileInfo.ForeColor	= Color.DarkBlue;
				this.lblUserProfileInfo.Text		= "User Profile updated.";		
				this.HandleUserProfileControls();
				// The caption is set after the controls are handled. The failure handler below
				// leaves the caption as it is.
				this.cmdSaveModifyUser.Text			= "Modify";
			}
			catch (Exception ex)
			{
				myLog.Error("wiUpdateUserProfile_OnWorkItemComplete failed.", ex);
			}
		}

		void wiUpdateUserProfile_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			this.DisplayStatus			= AdminDisplayStatus.ReadOnly;
			this.c1dtpUser.Enabled		= true;
			PrintAffiliationUpdateStatus();

			this.lblUserProfileInfo.ForeColor	= Color.Red;
			this.lblUserProfileInfo.Text		= "Profile update failed.";	
			this.HandleUserProfileControls();
			myToolTip.SetToolTip(this.lblUserProfileInfo, e.Exception.Message);
		}

		/// <summary>
		/// Queues the role change. Its result comes back through the wiSetUserRoles handlers.
		/// SetUserSkills and SetUserGroups below follow the same pattern with their own handlers.
		/// </summary>
		private void SetUserRoles(string userId, string agencyId, string[] removeRoleIds, string[] addRoleIds)
		{
			WISetUserRoles work		= new WISetUserRoles(userId, agencyId,
				removeRoleIds, addRoleIds, 5, 1, 0);
			work.OnWorkItemComplete	+= new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiSetUserRoles_OnWorkItemComplete);
			work.OnWorkItemFailed	+= new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiSetUserRoles_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(work);
		}

		private void SetUserSkills(string userId, string agencyId, string[] removeSkillIds, string[] addSkillIds)
		{
			WISetUserSkills work	= new WISetUserSkills(userId, agencyId,
				removeSkillIds, addSkillIds, 5, 1, 0);
			work.OnWorkItemComplete	+= new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiSetUserSkills_OnWorkItemComplete);
			work.OnWorkItemFailed	+= new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiSetUserSkills_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(work);
		}

		private void SetUserGroups(string userId, string agencyId, string[] removeGroupIds, string[] addGroupIds)
		{
			WISetUserGroups work		= new WISetUserGroups(userId, agencyId,
				removeGroupIds, addGroupIds, 5, 1, 0);
			work.OnWorkItemComplete	+= new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiSetUserGroups_OnWorkItemComplete);
			work.OnWorkItemFailed	+= new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiSetUserGroups_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(work);
		}

		/// <summary>
		/// Prepare the looks of the summary/confirmation screen
		/// </summary>
		private void ClearConfirmAffiliationScreen()
		{
			this.lblConfirmAffName.Text			= string.Empty;
			this.lblConfirmAffUserID.Text		= string.Empty;
			this.lblConfirmAffAgency.Text		= string.Empty;
			this.lblConfirmAffRoles.Text		= string.Empty;
			this.lblConfirmAffSkills.Text		= string.Empty;
			this.lblConfirmAffDefLoc.Text		= string.Empty;
			this.lblConfirmAffAgNo.Text			= string.Empty;
			this.txtTempPwd.Text				= string.Empty;
			this.cmdConfirmAffCancel.Text		= "Cancel";
			this.cmdConfirmAffilPrint.Enabled	= false;

		}

		/// <summary>
		/// Prepare the looks of the summary/confirmation screen
		/// </summary>
		private void ClearConfirmUserScreen()
		{
			lblResetPwd.Visible					= false;
			this.lblConfirmUserStatus.Text		= string.Empty;
			lblConfirmUserStatus.ForeColor		= this.lblConfirmUserName.ForeColor;
			this.lblConfirmUserName.Text		= string.Empty;
			this.lblConfirmUserUserID.Text		= string.Empty;
			this.lblConfirmUserDOB.Text			= string.Empty;
			this.lblConfirmUserUniqueID.Text	= string.Empty;
			this.lblConfirmUserContactNo.Text	= string.Empty;
			this.lblPwdWarning.Visible			= false;
			txtPwdResetText.Text				= string.Empty;
			txtPwdResetText.Visible				= false;
			this.cmdConfirmUserPrint.Enabled	= false;
			this.cmdConfirmUserCancel.Text		= "Cancel";
		}

		/// <summary>
		/// Prepare the confirmation/summary screen after clicking Next/Save.
		/// Agency, Roles, Skills, Default Location, Memo, and Temp Password(if CreateUser task)
		/// </summary>
		private void ShowCreateUserSummaryScreen()
		{
			this.lblConfirmAffError.ForeColor			= Color.DarkBlue;
			this.lblConfirmAffError.Text				= string.Empty;
			
			this.cmdConfirmAffSimilarUser.Visible		= false;
		
			c1dtpConfirmAffiliation.Text				= "New User Summary";
			c1dtpConfirmAffiliation.TabVisible			= true;
			c1DockTabUserAdmin.SelectedTab				= c1dtpConfirmAffiliation;
			this.cmdConfirmAffSubmit.Enabled			= true;
			this.cmdConfirmAffSubmit.Text				= "Submit";
			this.cmdConfirmAffCancel.Text				= "Cancel";
			this.cmdConfirmAffilPrint.Visible			= false;

			this.lblConfirmAffAgency.Text				= cboMyAgency.Text;
			this.lblConfirmAffName.Text					= CombineFullName();
			this.lblConfirmAffUserID.Text				= txtMyUniqueID.Text;
			this.txtTempPwd.Text						= string.Empty;
			
			// resize memo box since tmp password field is hidden
			txtConfirmAffMemo.Height = txtConfirmAffMemo.Height + this.txtTempPwd.Bottom - txtConfirmAffMemo.Bottom;
			

			this.lblConfirmAffAgNo.Text					= GetMainContactNumber();
			
			// Populate roles info
			StringBuilder roleNames						= new StringBuilder();
			int ctRoleNames								= this.lstSelRolesList.Items.Count;
			foreach (ListItem role in this.lstSelRolesList.Items)
			{
				roleNames.Append(role.Text);
				// The counter reaches 0 on the last item, so no comma follows it. Three roles A, B
				// and C give "A,B,C", and an empty list gives "".
				if (--ctRoleNames != 0)
				{
					roleNames.Append(",");
				}
			}
			this.lblConfirmAffRoles.Text			= roleNames.ToString();

			// Populate skills info
			StringBuilder skillNames					= new StringBuilder();
			int ctSkillNames							= this.lstSelSkillsList.Items.Count;
			foreach (ListItem skill in this.lstSelSkillsList.Items)
			{
				skillNames.Append(skill.Text);
				if (--ctSkillNames != 0)
				{
					skillNames.Append(",");
				}
			}
			this.lblConfirmAffSkills.Text				= skillNames.ToString();
			
			// Populate affiliation info
			this.lblConfirmAffDefLoc.Text					= cboMyDefaultLocation.Text;
			this.txtConfirmAffMemo.Text						= this.txtAdminMemo.Text;
		}

		private void cmdCancelAffiliation_Click(object sender, EventArgs e)
		{
			// The display is reset before the tab is hidden and the user tab is selected.
			CancelAffiliation();
			c1dtpAffiliation.TabVisible		= false;
			c1DockTabUserAdmin.SelectedTab	= c1dtpUser;
		}

		private void CancelAffiliation()
		{
			try
			{
				// Read-only with the "Modify" caption puts the button back in its first role.
				this.DisplayStatus				= AdminDisplayStatus.ReadOnly;
				this.cmdSaveModifyAffiliation.Text		= "Modify";
				this.HandleAffiliationTabControls();
			}
			catch (Exception ex)
			{
				myLog.Error("CancelAffiliation failed.", ex);
			}
		}

		void cmdConfirmUserCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The id is read first, because ClearConfirmUserScreen empties this label.
				string userId	= lblConfirmUserUserID.Text;
				ClearConfirmUserScreen();
				if (myCurrentAdminTask == AdminTasks.UserAdministration)
				{
					// back to User screen, reload user data
					GetUserProfile(userId);
					ShowUserProfileScreen();
				}	
				else
				{
					// Outside user administration, cancelling returns to the password-reset tab
					// instead of reloading a profile.
					c1dtpPasswordReset.TabVisible	= true;
					c1DockTabUserAdmin.SelectedTab	= c1dtpPasswordReset;
				}
			}
			catch (Exception ex)
			{
				myLog.Error("cmdConfirmUserCancel_Click failed.", ex);
			}
		}

		private void cmdConfirmUserEdit_Click(object sender, EventArgs e)
		{
			try
			{
				// hide temp tab pages
				this.c1dtpConfirmUser.TabVisible		= false;
				c1DockTabUserAdmin.SelectedTab			= c1dtpUser;
			}
			catch (Exception ex)
			{
				myLog.Error("cmdConfirmUserEdit_Click failed.", ex);
			}
		}

		private void cmdConfirmUserPrint_Click(object sender, EventArgs e)
		{
			try
			{
				PrintTabPage();
			}
			catch (Exception ex)
			{
				myLog.Error("cmdConfirmUserPrint_Click failed.", ex);
			}
		}
		
		/// <summary>
		/// The page content comes from pd_PrintPage, and the job goes to the default printer
		/// settings of a new PrintDocument.
		/// </summary>
		private void PrintTabPage()
		{
			PrintDocument printDoc = new PrintDocument();
			printDoc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
			printDoc.Print();
		}

		private void cmdConfirmAffSimilarUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The sub-task is set first, so ShowAddAffiliationScreen later keeps it and skips
				// reloading agency data. The agency is locked so the similar user stays in the
				// same agency.
				myCurrentAdminSubTask	= AdminSubTasks.CreateSimilarUser;
				this.ClearConfirmAffiliationScreen();
				myCurrentAdminTask		= AdminTasks.CreateUser;
				this.ClearModifyUserScreen();
				c1dtpUser.TabVisible		= true;
				c1DockTabUserAdmin.SelectedTab = c1dtpUser;
				cboMyAgency.ReadOnly		= true;
			}
			catch (Exception ex)
			{
				myLog.Error("cmdConfirmAffSimilarUser_Click failed.", ex);
			}
		}

		private void cmdConfirmAffCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The id is read before the clear below empties this label.
				string userId	= lblConfirmAffUserID.Text;
				this.ClearConfirmAffiliationScreen();
				if (myCurrentAdminTask == AdminTasks.UserAdministration)
				{
					// back to User screen, reload user data
					this.ShowUserProfileScreen();
					GetUserProfile(userId);
				}
				else
				{
					// don't show user screen at all since user info is proivded in prior screen
					this.CloseParentDockingTabPage();
				}
			}
			catch (Exception ex)
			{
				myLog.Error("cmdConfirmAffCancel_Click failed.", ex);
			}
		}
		
	}
}
