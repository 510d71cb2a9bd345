/*
 * Turns the values entered in the user administration pane into user objects for the
 * create-account and update-profile requests, queues those requests as work items, and reacts to
 * each work item's completion or failure event by updating labels, tabs and buttons. Affiliation
 * changes are tracked in four CompletionStatus fields (affiliation, roles, skills, groups), which
 * several handlers set and PrintAffiliationUpdateStatus reads to build one status message. The
 * remove-id helpers compare the roles, skills or groups stored in myUserProfile for one agency
 * against the selected list boxes. Click handlers move entries between the available and selected
 * list boxes, and stop users who are editing their own profile from removing their own
 * administrator roles.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1List;
using C1.Win.C1FlexGrid;
using log4net;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.common;
using org.fentetix.client.directory;
using org.fentetix.client.directory.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.ws.UserAdminServices;
using org.fentetix.client.ws.UserAdminAPI;
namespace org.fentetix.client.admin
{
	/// <summary>
	/// Summary description for UserAdminPane.
	/// </summary>
	public partial class UserAdminPane:AdminPane
	{		/// <summary>
		/// Ge the user phone information from the contril
		/// </summary>
		private user SavePhoneInfo(user targetUser)
		{
			// Each of the four phone kinds is filled only when its text box is non-blank after
			// trimming. A blank box leaves that property of targetUser as it was, which means
			// unset for the fresh user objects the callers pass. Every isPrimary and isText value
			// is paired with its Specified flag set to true, following the XmlSerializer
			// convention that decides whether a value-type member is sent.
			if (txtMyPhoneWork.Text.Trim() != "")
			{
				targetUser.workPhoneNumber = new phoneNumber();
				// StripPhoneNumberFromMask receives the control rather than its text, so the
				// number stored is the masked input with the mask removed. The extension is stored
				// exactly as typed.
				targetUser.workPhoneNumber.number = StripPhoneNumberFromMask(txtMyPhoneWork);
				targetUser.workPhoneNumber.extension = txtMyPhoneWorkExt.Text;
				
				targetUser.workPhoneNumber.isPrimary = optMyPrimWork.Checked;
				targetUser.workPhoneNumber.isPrimarySpecified = true;
				targetUser.workPhoneNumber.isText = chkMyWorkText.Checked;
				targetUser.workPhoneNumber.isTextSpecified = true;

                // Index 0 of the carrier list never produces a carrier, so a carrier object is
                // created only for a later entry. If that entry's SelectedValue is not numeric,
                // int.Parse throws a FormatException, which ends this method and lands in the
                // caller's catch block.
                if (cboMyPhoneCarrierWork.SelectedIndex > 0)
                {
                    targetUser.workPhoneNumber.carrier = new carrier();
                    targetUser.workPhoneNumber.carrier.name = cboMyPhoneCarrierWork.Text;
                    targetUser.workPhoneNumber.carrier.carrierId = int.Parse(cboMyPhoneCarrierWork.SelectedValue.ToString());
                }
			}

			if (txtMyPhoneOther.Text.Trim() != "")
			{
				targetUser.otherPhoneNumber = new phoneNumber();
				targetUser.otherPhoneNumber.number = StripPhoneNumberFromMask(txtMyPhoneOther);
				targetUser.otherPhoneNumber.extension = txtMyPhoneOtherExt.Text;

				targetUser.otherPhoneNumber.isPrimary = optMyPrimOther.Checked;
				targetUser.otherPhoneNumber.isPrimarySpecified = true;
				targetUser.otherPhoneNumber.isText = chkMyOtherText.Checked;
				targetUser.otherPhoneNumber.isTextSpecified = true;
				if (cboMyPhoneCarrierOther.SelectedIndex > 0)
				{
					targetUser.otherPhoneNumber.carrier = new carrier();
					targetUser.otherPhoneNumber.carrier.name = cboMyPhoneCarrierOther.Text;
					targetUser.otherPhoneNumber.carrier.carrierId = int.Parse(cboMyPhoneCarrierOther.SelectedValue.ToString());
				}
			}

			if (txtMyPhone247.Text.Trim() != "")
			{
				targetUser.operationCenterPhoneNumber = new phoneNumber();
				targetUser.operationCenterPhoneNumber.number = StripPhoneNumberFromMask(txtMyPhone247);
				targetUser.operationCenterPhoneNumber.extension = txtMyPhone247Ext.Text;

				targetUser.operationCenterPhoneNumber.isPrimary = optMyPrim247.Checked;
				targetUser.operationCenterPhoneNumber.isPrimarySpecified = true;
				targetUser.operationCenterPhoneNumber.isText = chkMy247Text.Checked;
				targetUser.operationCenterPhoneNumber.isTextSpecified = true;
				if (cboMyPhoneCarrier247.SelectedIndex > 0)
				{
					targetUser.operationCenterPhoneNumber.carrier = new carrier();
					targetUser.operationCenterPhoneNumber.carrier.name = cboMyPhoneCarrier247.Text;
					targetUser.operationCenterPhoneNumber.carrier.carrierId = int.Parse(cboMyPhoneCarrier247.SelectedValue.ToString());
					
				}
			}

			// The mobile number uses the mobilePhoneNumber type and has no extension, unlike the
			// three phoneNumber entries above.
			if (txtMyPhoneMobile.Text.Trim() != "")
			{
				targetUser.mobilePhoneNumber = new mobilePhoneNumber();
				targetUser.mobilePhoneNumber.number = StripPhoneNumberFromMask(txtMyPhoneMobile);
			
				targetUser.mobilePhoneNumber.isPrimary = optMyPrimMob.Checked;
				targetUser.mobilePhoneNumber.isPrimarySpecified = true;
				targetUser.mobilePhoneNumber.isText = chkMyMobText.Checked;
				targetUser.mobilePhoneNumber.isTextSpecified = true;
				if (cboMyPhoneCarrierMobile.SelectedIndex > 0)
				{
					targetUser.mobilePhoneNumber.carrier = new carrier();
					targetUser.mobilePhoneNumber.carrier.name = cboMyPhoneCarrierMobile.Text;
					targetUser.mobilePhoneNumber.carrier.carrierId = int.Parse(cboMyPhoneCarrierMobile.SelectedValue.ToString());
				}
			}

			// The direct connect number is stored as typed, without StripPhoneNumberFromMask and
			// without primary, text or carrier settings.
			if (txtMyPhoneIDEN.Text.Trim() != "")
			{
				targetUser.directConnectNumber = txtMyPhoneIDEN.Text;
			}

			// Returns the same instance it was given, after changing it, so assigning the result
			// back as the callers do changes nothing else.
			return targetUser;
		}

		/// <summary>
		/// Method to generate and initiate a new user account
		/// </summary>
		private void CreateNewAccount()
		{
			// Both tab pages stay disabled while the request is pending. They are re-enabled by
			// wiCreateAccount_OnWorkItemFailed, by wiCreateAccount_OnWorkItemComplete after its
			// cast succeeds, or by the catch block below.
			try
			{
				c1dtpAffiliation.Enabled = false;
				c1dtpUser.Enabled = false;

				lblConfirmAffError.ForeColor = Color.DarkBlue;
				lblConfirmAffError.Text = "Creating User Account...";

				user newUser = new user();
				newUser.lastName = this.txtMyLastName.Text;
				newUser.firstName = this.txtMyFirstName.Text;
				newUser.middleName = this.txtMyMidName.Text;
				newUser.suffix = this.txtMySuffix.Text;
				
				// The birth date is set only when the picker holds a value later than
				// DateTime.MinValue. Otherwise birthDateSpecified stays false and the date is left
				// out. The cast throws if Value holds something other than a DateTime.
				if (this.dtMyUserDob.Value != null && (System.DateTime)this.dtMyUserDob.Value > System.DateTime.MinValue)
				{
					newUser.birthDate = (System.DateTime)this.dtMyUserDob.Value;
					newUser.birthDateSpecified = true;
				}

				newUser.agencyId = (string)this.cboMyAgency.SelectedValue;
				newUser.defaultLocationId = (string)this.cboMyDefaultLocation.SelectedValue;
				newUser.administrationMemo = this.txtAdminMemo.Text;
				newUser.uniqueId = this.txtMyUniqueID.Text;
                // The e-mail address is always copied here, even when blank, whereas
                // UpdateUserProfile sets it only when it is non-blank.
                newUser.emailAddress = this.txtMyEmail.Text;
				newUser = SavePhoneInfo(newUser);

				if (txtMyUserNotes.Text.Trim() != "")
				{
					newUser.notes = this.txtMyUserNotes.Text;
				}

				//POPULATE USER ROLES
				newUser.roles = new role[this.lstSelRolesList.Items.Count];

				// The roles array is sized to the selected list box and filled in list order, so
				// an empty selection sends an empty array rather than null. Each ListItem's Value
				// becomes the id and its Text becomes the name.
				int index = 0;
				foreach (ListItem roleItem in this.lstSelRolesList.Items)
				{
					newUser.roles[index] = new role();
					newUser.roles[index].roleId = roleItem.Value;
					newUser.roles[index].roleName = roleItem.Text;
					index++;
				}

				//POPULATE USER SKILLS
				newUser.skills = new skill[this.lstSelSkillsList.Items.Count];

				// Skills follow the same pattern as roles, reusing index after resetting it to
				// zero.
				index = 0;
				foreach (ListItem skillItem in this.lstSelSkillsList.Items)
				{
					newUser.skills[index] = new skill();
					newUser.skills[index].skillId = skillItem.Value;
					newUser.skills[index].skillName = skillItem.Text;
					index++;
				}

				//PERFORM CREATE ACCOUNT REQUEST
				WICreateAccount nextWorkItem = new WICreateAccount(newUser, 5u, 2u, 0u);
				// Both handlers are attached before AddWorkItem hands the item to the shared
				// queue, so the outcome is not missed if the queue processes the item at once. The
				// result of the request arrives only through these events.
				nextWorkItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiCreateAccount_OnWorkItemComplete);
				nextWorkItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiCreateAccount_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(nextWorkItem);
			}
			catch (Exception ex)
			{
				// Only errors raised while building or queueing the request reach this block. It
				// restores the same UI state as wiCreateAccount_OnWorkItemFailed.
				myLog.Error( "CreateNewAccount failed.", ex);
				c1dtpAffiliation.Enabled = true;
				c1dtpUser.Enabled = true;
				lblConfirmAffError.ForeColor = Color.Red;
				lblConfirmAffError.Text = "User Account Creation failed.";
			}
		}

		/// <summary>
		/// Method to update modified user profile
		/// </summary>
		private void UpdateUserProfile(string agencyId, bool updateAffiliationInfo)
		{
			// Only the user tab is disabled here, and the catch block below re-enables it.
			try
			{
				//DISABLE APPLICATION
				c1dtpUser.Enabled = false;

				user updatedUser = new user();

				// The id shown in lblMyUserID names the existing account this update targets;
				// CreateNewAccount sends no id.
				updatedUser.userId = this.lblMyUserID.Text;
				updatedUser.lastName = this.txtMyLastName.Text;
				updatedUser.firstName = this.txtMyFirstName.Text;
				updatedUser.middleName = this.txtMyMidName.Text;
				updatedUser.suffix = this.txtMySuffix.Text;

				if (this.dtMyUserDob.Value != null && (System.DateTime)this.dtMyUserDob.Value > System.DateTime.MinValue)
				{
					updatedUser.birthDate = (System.DateTime)this.dtMyUserDob.Value;
					updatedUser.birthDateSpecified = true;
				}

				updatedUser.agencyId = (string)this.cboMyAgency.SelectedValue;
				updatedUser.defaultLocationId = (string)this.cboMyDefaultLocation.SelectedValue;
				updatedUser.administrationMemo = this.txtAdminMemo.Text;
				updatedUser.uniqueId = this.txtMyUniqueID.Text;

                updatedUser = SavePhoneInfo(updatedUser);

				if (txtMyUserNotes.Text.Trim() != "")
				{
					updatedUser.notes = this.txtMyUserNotes.Text;
				}

                // A blank e-mail field leaves emailAddress unset rather than sending an empty
                // string.
                if (this.txtMyEmail.Text.Trim() != "")
                {
                    updatedUser.emailAddress = this.txtMyEmail.Text;
                }

				//POPULATE USER ROLES
				updatedUser.roles = new role[this.lstSelRolesList.Items.Count];

				int index = 0;
				foreach (ListItem roleItem in this.lstSelRolesList.Items)
				{
					updatedUser.roles[index] = new role();
					updatedUser.roles[index].roleId = roleItem.Value;
					updatedUser.roles[index].roleName = roleItem.Text;
					index++;
				}

				//POPULATE USER SKILLS
				updatedUser.skills = new skill[this.lstSelSkillsList.Items.Count];

				index = 0;
				foreach (ListItem skillItem in this.lstSelSkillsList.Items)
				{
					updatedUser.skills[index] = new skill();
					updatedUser.skills[index].skillId = skillItem.Value;
					updatedUser.skills[index].skillName = skillItem.Text;
					index++;
				}

				//PERFORM UPDATE USER PROFILE REQUEST
				WIUpdateUserProfile nextWorkItem = new WIUpdateUserProfile(updatedUser, 5u, 2u, 0u);
				nextWorkItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUpdateUserProfile_OnWorkItemComplete);
				nextWorkItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUpdateUserProfile_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(nextWorkItem);
			}
			catch (Exception ex)
			{
				// On a local failure the pane returns to read-only display.
				// HandleUserProfileControls then adjusts the controls for that state after the
				// status label has been set.
				myLog.Error( "UpdateUserProfile failed.", ex);
				DisplayStatus = AdminDisplayStatus.ReadOnly;
				c1dtpUser.Enabled = true;
				lblUserProfileInfo.ForeColor = Color.Red;
				lblUserProfileInfo.Text = "Profile update failed.";
				HandleUserProfileControls();
			}
		}

		#region WorkItem Completion Handlers
		/// <summary>
		/// Runs when the create-account work item succeeds. e.Result must be the created user with
		/// its new id and temporary password. Any other type makes the cast throw into the catch
		/// block, which only logs the error and leaves both tabs disabled.
		/// </summary>
		private void wiCreateAccount_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				//DISPLAY USER ID IN CONFIRMATION SCREEN
				user us = (user)e.Result;
				string newUserId = us.userId;
				// The temporary password is passed through GenerateNewPasswordText before it is
				// displayed.
				string tempPassword = us.password;

				lblConfirmAffUserID.Text = newUserId;
				c1dtpAffiliation.Enabled = true;
				c1dtpUser.Enabled = true;

				// Enabling and then hiding both tabs removes them from view while the confirmation
				// details are shown.
				c1dtpAffiliation.TabVisible = false;
				c1dtpUser.TabVisible = false;
				//FORMAT TEMPORARY PASSWORD
				string newPassword = GenerateNewPasswordText(tempPassword);

				//DISPLAY TEMPORARY PASSWORD IN CONFIRMATION SCREEN
				txtTempPwd.Text = newPassword;

				//ENABLE CONFIRMATION SCREEN CONTROLS
				lblConfirmAffError.ForeColor = Color.DarkBlue;
				lblConfirmAffError.Text = string.Empty;
				cmdConfirmAffCancel.Enabled = true;
				cmdConfirmAffCancel.Text = "Done";
				cmdConfirmAffilPrint.Visible = true;
				cmdConfirmAffilPrint.Enabled = true;

				//RESET CONFIRMATION MEMO TEXTBOX INCASE THERE IS NOT ENOUGH TEXT
				txtConfirmAffMemo.Height = txtTempPwd.Top - 10 - txtConfirmAffMemo.Top;

				cmdConfirmAffSimilarUser.Visible = true;
				cmdConfirmAffSimilarUser.Enabled = true;
			}
			catch (Exception ex)
			{
				myLog.Error(  "Exception on workitem createAccount complete return.", ex);
			}
		}

		private void wiCreateAccount_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// Restores the controls that CreateNewAccount disabled and reports the failure,
			// logging the exception carried in the event args.
			myLog.Error("Create account workitem failed.", e.Exception);
			c1dtpAffiliation.Enabled = true;
			c1dtpUser.Enabled = true;

			lblConfirmAffError.ForeColor = Color.Red;
			lblConfirmAffError.Text = "User Account Creation failed.";
		}

		/// <summary>
		/// The six skill, role and group handlers differ only in which CompletionStatus field they
		/// set and to what value. Each then rebuilds the combined message from all the fields, so
		/// the label reflects every outcome received so far. Each also returns the affiliation tab
		/// to read-only with the button reading Modify, which happens after the first of these
		/// items reports, even while the others may still be pending.
		/// </summary>
		private void wiSetUserSkills_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			myAddSkillsComplete = CompletionStatus.Completed;
			PrintAffiliationUpdateStatus();
			this.cmdSaveModifyAffiliation.Text = "Modify";
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleAffiliationTabControls();
		}

		private void wiSetUserSkills_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myAddSkillsComplete = CompletionStatus.Failed;
			PrintAffiliationUpdateStatus();
			this.cmdSaveModifyAffiliation.Text = "Modify";
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleAffiliationTabControls();
		}

		private void wiSetUserRoles_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			myAddRolesComplete = CompletionStatus.Completed;
			PrintAffiliationUpdateStatus();
			this.cmdSaveModifyAffiliation.Text = "Modify";
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleAffiliationTabControls();
		}

		private void wiSetUserRoles_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myAddRolesComplete = CompletionStatus.Failed;
			PrintAffiliationUpdateStatus();
			this.cmdSaveModifyAffiliation.Text = "Modify";
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleAffiliationTabControls();
		}

		private void wiSetUserGroups_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			myAddGroupsComplete = CompletionStatus.Completed;
			PrintAffiliationUpdateStatus();
			this.cmdSaveModifyAffiliation.Text = "Modify";
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleAffiliationTabControls();
		}

		private void wiSetUserGroups_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myAddGroupsComplete = CompletionStatus.Failed;
			PrintAffiliationUpdateStatus();
			this.cmdSaveModifyAffiliation.Text = "Modify";
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleAffiliationTabControls();
		}

        /// <summary>
        /// Function to handle new affiliation addition complete functions
        /// </summary>
		private void wiAddAffiliation_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
            WIAddAffilitation.UsernamePlusAgencyID agencyReturn;
			try 
			{
            // The affiliation field is set and the status printed before the skill and group
            // requests are issued, so the label shows the affiliation outcome first.
            myAddAffiliationComplete = CompletionStatus.Completed;
			PrintAffiliationUpdateStatus();

			cmdConfirmAffCancel.Text = "OK";

            // e.Result must be a WIAddAffilitation.UsernamePlusAgencyID. Its user name and agency
            // id identify the account and agency for the skill and group updates that follow.
            agencyReturn = (WIAddAffilitation.UsernamePlusAgencyID)e.Result;
            string curUserId = agencyReturn.Username;
            string curAffId  = agencyReturn.AgencyID;  
			// For each list, the ids to add are everything currently selected. The ids to remove
			// are those stored for this agency in myUserProfile but no longer selected. Both are
			// computed before GetUserProfile is called at the end.
			string[] newSkillList = GetListBoxItemIds(lstSelSkillsList);
            ////handle the skillremove list here
            string[] removeSkillList = GetRemoveSkillIds(curAffId);
            SetUserSkills(curUserId, curAffId, removeSkillList, newSkillList);

			string[] newGroupList = GetListBoxItemIds(lstSelGroupsList);
            ////handle the groupremove list here
            string[] removeGroupList = GetRemoveGroupIds(curAffId);
            SetUserGroups(curUserId, curAffId, removeGroupList, newGroupList);

			// A profile refresh is requested here, and PrintAffiliationUpdateStatus requests
			// another once all three AddAffiliation fields are Completed.
			GetUserProfile(myUserProfile.user.userId);
            }
			catch (Exception ex)
			{
				myLog.Error("wiAddAffiliation_OnWorkItemComplete failed.", ex);
			}

		}

        /// <summary>
        /// Returns array of roles need deleted to user
        /// </summary>
        /// <param name="agencyId">agencyId used to determine which roles to return</param>
        /// <returns>array the string role ids need to be removed</returns>
        private string[] GetRemoveRoleIds(string agencyId)
        {
            // Computes a set difference: every role id stored for the matching agency, minus each
            // id present in lstSelRolesList. For stored roles A, B, C and selected roles B, D, the
            // result is A, C; D is selected but not stored, so it does not appear. Ids are
            // compared with case-sensitive string equality.
            ArrayList removeRolesList = new ArrayList();
            string[] removeRoleIdsArr = null;
            try
            {
                string[] newRoleIds = GetListBoxItemIds(lstSelRolesList);
                
                // With no associations, no matching agency, or a null roles array, the result is
                // an empty array rather than null.
                if (myUserProfile.associations != null)
                {
                    foreach (UserAgencyAdminProfile agencyAdmiProf in myUserProfile.associations)
                    {
                        if (agencyAdmiProf.agency.agencyId == agencyId)
                        { 
                            if(agencyAdmiProf.roles != null)
                            {
                                foreach(Role roleRole in agencyAdmiProf.roles)
                                {
                                    // Every stored id is added first, then each one also found in
                                    // the selection is removed. ArrayList.Remove drops one
                                    // occurrence per call, and a stored duplicate is visited once
                                    // per occurrence, so stored [A, A] with A selected ends empty.
                                    removeRolesList.Add(roleRole.roleId);
                                }

                                foreach(Role roleRole in agencyAdmiProf.roles)
                                {
                                    foreach(string eid in newRoleIds)
                                    {
                                        if(roleRole.roleId == eid)
                                        {
                                            removeRolesList.Remove(roleRole.roleId);
                                        }
                                    }
                                }
                            }
                            // Only the first association whose agency id matches is examined.
                            break;
                        }
                    }
                 
                }

                removeRoleIdsArr = new string[removeRolesList.Count];
                removeRolesList.CopyTo(removeRoleIdsArr);
            }
            catch (Exception)
            {
                // Any exception, such as one from a null myUserProfile or a null agency on an
                // association, leaves removeRoleIdsArr null, so callers can receive null. The
                // exception itself is not passed to the log.
                myLog.Error("GetRemoveRoleIds failed.");
            }
            return removeRoleIdsArr;
        }

        /// <summary>
        /// Returns array of skill to delete from user
        /// </summary>
        /// <param name="agencyId">agencyId used to determine which skills to return</param>
        /// <returns>array the string skills ids need to be removed</returns>
        private string[] GetRemoveSkillIds(string agencyId)
        {
            // Applies the same difference as GetRemoveRoleIds to the agency's stored skills and
            // lstSelSkillsList, with the same empty-array and null-on-exception results.
            ArrayList removeSkillsList = new ArrayList();
            string[] removeSkillIdsArr = null;
            try
            {
                string[] newSkillIds = GetListBoxItemIds(lstSelSkillsList);
                if (myUserProfile.associations != null)
                {
                    foreach (UserAgencyAdminProfile agencyAdmiProf in myUserProfile.associations)
                    {
                        if (agencyAdmiProf.agency.agencyId == agencyId)
                        {
                            if(agencyAdmiProf.skills != null)
                            {
                                foreach(Skill skillSkill in agencyAdmiProf.skills)
                                {
                                    removeSkillsList.Add(skillSkill.skillId);
                                }

                                foreach(Skill skillSkill in agencyAdmiProf.skills)
                                {
                                    foreach(string skillId in newSkillIds)
                                    {
                                        if(skillSkill.skillId == skillId)
                                        {
                                            removeSkillsList.Remove(skillSkill.skillId);
                                        }
                                    }
                                }

                            }
                            break;
                        }
                    }
                }

                removeSkillIdsArr = new string[removeSkillsList.Count];
                removeSkillsList.CopyTo(removeSkillIdsArr);
            }
            catch (Exception)
            {
                myLog.Error("GetRemoveSkillIds failed.");
            }
            return removeSkillIdsArr;
        }

        /// <summary>
        /// Returns the group ids stored for the given agency in myUserProfile that are absent from
        /// lstSelGroupsList, computed exactly as in GetRemoveSkillIds. The result is empty when
        /// nothing matches and null if an exception is caught.
        /// </summary>
        private string[] GetRemoveGroupIds(string agencyId)
        {
            ArrayList removeGroupList = new ArrayList();
            string[] removeGroupIdsArr = null;
            try
            {
                string[] newGroupIds = GetListBoxItemIds(lstSelGroupsList);
                if (myUserProfile.associations != null)
                {
                    foreach (UserAgencyAdminProfile agencyAdmiProf in myUserProfile.associations)
                    {
                        if (agencyAdmiProf.agency.agencyId == agencyId)
                        {
                            if(agencyAdmiProf.agencyGroups != null)
                            {
                                foreach(Group groupGroup in agencyAdmiProf.agencyGroups)
                                {
                                    removeGroupList.Add(groupGroup.groupId);
                                }

                                foreach(Group groupGroup in agencyAdmiProf.agencyGroups)
                                {
                                    foreach(string skillId in newGroupIds)
                                    {
                                        if(groupGroup.groupId == skillId)
                                        {
                                            removeGroupList.Remove(groupGroup.groupId);
                                        }
                                    }
                                }

                            }
                            break;
                        }
                    }
                }

                removeGroupIdsArr = new string[removeGroupList.Count];
                removeGroupList.CopyTo(removeGroupIdsArr);
            }
            catch (Exception)
            {
                myLog.Error("GetRemoveGroupIds failed.");
            }
            return removeGroupIdsArr;
        }

		/// <summary>
		/// Unlike the completion handler, this one issues no skill or group requests and does not
		/// refresh the profile.
		/// </summary>
		private void wiAddAffiliation_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myAddAffiliationComplete = CompletionStatus.Failed;
			PrintAffiliationUpdateStatus();
		}

        /// <summary>
        /// Routine called to print concatenated status in label on modify user profile control
        /// </summary>
		private void PrintAffiliationUpdateStatus()
		{
			// Builds one message from the four CompletionStatus fields according to
			// myCurrentAdminSubTask and writes it to both status labels. For any other sub-task
			// the message stays empty, so both labels are cleared.
			try
			{
				lblConfirmAffError.Text = string.Empty;

				string updateStatus = string.Empty;

				if (myCurrentAdminSubTask == AdminSubTasks.AddAffiliation)
				{
					// AddAffiliation checks the affiliation, group and skill fields, and roles are
					// not part of this summary. When all three are Completed, the profile is
					// reloaded.
					if (myAddAffiliationComplete == CompletionStatus.Completed && myAddGroupsComplete == CompletionStatus.Completed &&
						myAddSkillsComplete == CompletionStatus.Completed)
					{
						updateStatus = "Affiliation update complete.";

						GetUserProfile(myUserProfile.user.userId);

					}
					else
					{
						// Partial progress lists only the parts that have finished. With the
						// affiliation Completed, skills Failed and groups in neither state, the
						// text is "Created affiliation;Adding skills failed". A failed affiliation
						// replaces any text with its own message.
						if (myAddAffiliationComplete == CompletionStatus.Completed)
						{
							updateStatus = "Created affiliation";
							if (myAddSkillsComplete == CompletionStatus.Completed)
							{
								updateStatus += ";";
								updateStatus += "Added skills";
							}
							if (myAddSkillsComplete == CompletionStatus.Failed)
							{
								updateStatus += ";";
								updateStatus += "Adding skills failed";
							}

							if (myAddGroupsComplete == CompletionStatus.Completed)
							{
								updateStatus += ";";
								updateStatus += "Added groups";
							}
							if (myAddGroupsComplete == CompletionStatus.Failed)
							{
								updateStatus += ";";
								updateStatus += "Adding groups failed";
							}
						}
						if (myAddAffiliationComplete == CompletionStatus.Failed)
						{
							updateStatus = "Affiliation creation failed.";
						}
					}
				}

				// ModifyCurAffiliation checks roles, skills and groups instead, and adds a
				// semicolon only once some text exists. For example, roles Failed, skills
				// Completed and groups still pending give "Adding roles failed;Added skills".
				if (myCurrentAdminSubTask == AdminSubTasks.ModifyCurAffiliation)
				{
					if (myAddRolesComplete == CompletionStatus.Completed && myAddGroupsComplete == CompletionStatus.Completed &&
						myAddSkillsComplete == CompletionStatus.Completed)
					{
						updateStatus = "Affiliation update complete.";
						GetUserProfile(myUserProfile.user.userId);
					}
					else
					{
						
						if (myAddRolesComplete == CompletionStatus.Completed)
						{
							updateStatus += "Added roles";
						}
						if (myAddRolesComplete == CompletionStatus.Failed)
						{
							if (updateStatus != string.Empty)
							{
								updateStatus += ";";
							}
							updateStatus += "Adding roles failed";
						}

						if (myAddSkillsComplete == CompletionStatus.Completed)
						{
							if (updateStatus != string.Empty)
							{
								updateStatus += ";";
							}
							updateStatus += "Added skills";
						}
						if (myAddSkillsComplete == CompletionStatus.Failed)
						{
							if (updateStatus != string.Empty)
							{
								updateStatus += ";";
							}
							updateStatus += "Adding skills failed";
						}

						if (myAddGroupsComplete == CompletionStatus.Completed)
						{
							if (updateStatus != string.Empty)
							{
								updateStatus += ";";
							}
							updateStatus += "Added groups";
						}
						if (myAddGroupsComplete == CompletionStatus.Failed)
						{
							if (updateStatus != string.Empty)
							{
								updateStatus += ";";
							}
							updateStatus += "Adding groups failed";
						}
					}
				}

				lblModifyAffiliationInfo.ForeColor = Color.DarkBlue;
				lblConfirmAffError.ForeColor = Color.DarkBlue;
				
				// Red is chosen when any of the four fields is Failed, including fields the active
				// sub-task does not list in its message.
				if (myAddAffiliationComplete == CompletionStatus.Failed || myAddRolesComplete == CompletionStatus.Failed ||
					myAddSkillsComplete == CompletionStatus.Failed || myAddGroupsComplete == CompletionStatus.Failed)
				{
					lblModifyAffiliationInfo.ForeColor = Color.Red;
					lblConfirmAffError.ForeColor = Color.Red;
				}

				lblModifyAffiliationInfo.Text = updateStatus;
				lblConfirmAffError.Text = updateStatus;
			}
			catch (Exception ex)
			{
				myLog.Error("Exception in PrintAffiliationUpdateStatus.", ex);
			}
		}

		#endregion

		#region New UserAdminPage Click Handler Methods


		/// <summary>
		/// The sender is cast to Label, so this handler can be attached only to Label controls.
		/// </summary>
		private void label_TextChanged(object sender, System.EventArgs e)
		{
			//Label change event updates tooltip for the label to display the full text of the label
			myToolTip.SetToolTip((Label)sender, ((Label)sender).Text);
		}


		#region SelectRoles Tab Click Handlers

		private void cmdRolesAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The loop ends only when lstRolesList has no selection, so SelectListBoxEntry
				// must move or deselect the item on each pass; otherwise the loop never exits.
				while (lstRolesList.SelectedIndex >= 0)
				{
					ListItem item = (ListItem)lstRolesList.Items[lstRolesList.SelectedIndex];

					SelectListBoxEntry(lstRolesList, lstSelRolesList, item.Text, item.Value);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("cmdRolesAdd_Click failed.", ex);
			}
		}

		private void cmdRolesRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clears any earlier message before checking whether this removal is allowed.
				lblUserProfileInfo.ForeColor = Color.DarkBlue;
				lblUserProfileInfo.Text = string.Empty;

				int sysAdminIndex = -1;
				bool removeAdmin = false;
				int agencyAdminIndex = -1;

				// The admin guard applies only when the profile being edited belongs to the
				// signed-in user, found by comparing the exact user id with CMM.Username. Role
				// names are matched case-insensitively through ToUpper.
				if (myUserProfile != null && myUserProfile.user.userId == CMCFManager.GetInstance().CMM.Username)
				{
					// sysAdminIndex records where System Administrator sits in the whole
					// selected-roles list, highlighted or not, so -1 means the user does not hold
					// that role at all.
					for (int x=0; x < lstSelRolesList.Items.Count; x++)
					{
						ListItem li;
						li = (ListItem) lstSelRolesList.Items[x];
						if (li.Text.ToUpper() == "SYSTEM ADMINISTRATOR")
						{
							sysAdminIndex = x;
							break;
						}
					}

					// Among the highlighted entries, System Administrator sets removeAdmin and
					// Agency Administrator records its index.
					foreach (int i in lstSelRolesList.SelectedIndices)
					{
						ListItem li;

						li = (ListItem) lstSelRolesList.Items[i];
						if (li.Text.ToUpper() == "SYSTEM ADMINISTRATOR")
						{
							removeAdmin = true;
						}
						if(li.Text.ToUpper()=="AGENCY ADMINISTRATOR")
						{
							agencyAdminIndex=i;
						}
					}
					// For the signed-in user, removing System Administrator is always blocked, and
					// Agency Administrator is blocked only when no System Administrator role is
					// held. For example, roles Agency Administrator and X, both highlighted, give
					// agencyAdminIndex 0 and sysAdminIndex -1, so Agency Administrator is
					// deselected and only X moves back. If System Administrator were also held,
					// Agency Administrator would be removed.
					if (removeAdmin || (agencyAdminIndex>-1 && sysAdminIndex==-1))
					{
						//Remove the system admin roles
						if (agencyAdminIndex>-1 && sysAdminIndex==-1)
						{
							lstSelRolesList.SelectedIndices.Remove(agencyAdminIndex);
						}
						if (sysAdminIndex > -1)
						{
							lstSelRolesList.SelectedIndices.Remove(sysAdminIndex);
						}
						lblUserProfileInfo.ForeColor = Color.Red;
						lblUserProfileInfo.Text = "Not allowed to remove Admin rights.";
					}
				}
				// Whatever is still selected after the guard moves back to lstRolesList one item
				// at a time. As in cmdRolesAdd_Click, RemoveListBoxEntry must clear each selection
				// for the loop to end.
				while (lstSelRolesList.SelectedIndex >= 0)
				{
					ListItem item = (ListItem)lstSelRolesList.Items[lstSelRolesList.SelectedIndex];

					RemoveListBoxEntry(lstRolesList, lstSelRolesList, item.Text, item.Value);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("cmdRolesRemove_Click failed.", ex);
			}
		}



		private void cmdSkillsAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Uses the same transfer loop as cmdRolesAdd_Click, applied to skills; no
				// admin-style guard applies when adding.
				while (lstSkillsList.SelectedIndex >= 0)
				{
					ListItem item = (ListItem)lstSkillsList.Items[lstSkillsList.SelectedIndex];

					SelectListBoxEntry(lstSkillsList, lstSelSkillsList, item.Text, item.Value);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("cmdSkillsAdd_Click failed.", ex);
			}
		}
		#endregion







	
		#endregion
	}
}
