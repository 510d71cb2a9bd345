/*
 * Runs the user-admin pane's password-reset, user-search, deactivation and confirm-user screens.
 * Each screen is opened by a Show method that gates controls on
 * CommonTasksManager.UserSecurityLevel. Service calls are never made inline: each one is wrapped
 * in a work item, added to the CMCFManager work item queue, and its result lands in a matching
 * OnWorkItemComplete or OnWorkItemFailed handler that fills the listings and labels. The
 * confirm-user tab is shared by the reset and deactivate flows, so myCurrentAdminTask and
 * myCurrentAdminSubTask must be set before submit is clicked. Those two fields decide which work
 * item cmdConfirmUserSubmit_Click queues.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using log4net;

using C1.Win.C1Command;
using C1.Win.C1Input;
using C1.Win.C1List;
using org.fentetix.client.common;
using org.fentetix.client.ws.UserAdminAPI;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.directory.workItems;
using org.fentetix.client.common.workItems;
using org.fentetix.client.admin.workItems;
using Role = org.fentetix.client.ws.SearchAPI.Role;

namespace org.fentetix.client.admin
{
	public partial class UserAdminPane : AdminPane
	{
		/// <summary>
		/// Opens the reset tab. Callers above User level get their session agency preselected and
		/// its members requested at once. The reset button starts disabled until
		/// ctrResetPwdUserListing_SelectionChanged sees a selected row. Callers at or below User
		/// level get a red notice and no member request.
		/// </summary>
		private void ShowResetPasswordScreen()
		{
			c1dtpPasswordReset.TabVisible = true;
			this.c1DockTabUserAdmin.SelectedTab = c1dtpPasswordReset;
			// Only SuperAdmin re-enables the combo below. Any other level above User keeps it
			// disabled as set here, so the agency cannot be switched.
			c1cboResetPwdAgency.Enabled = false;
			lblResetPwdInfo.ForeColor = Color.DarkBlue;
			lblResetPwdInfo.Text = "";
			if(CommonTasksManager.UserSecurityLevel > SecurityLevel.User)
			{
				string agencyID = (string)org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.agencyId");
				c1cboResetPwdAgency.SelectedValue = agencyID;
				// The member search is queued before the combo's enabled state is settled, so the
				// listing starts filling with the session agency's members for every admin level.
				GetAgencyMembersForPwdReset(agencyID);
				if(CommonTasksManager.UserSecurityLevel == SecurityLevel.SuperAdmin)
				{
					c1cboResetPwdAgency.Enabled = true;
				}
				if(CommonTasksManager.UserSecurityLevel == SecurityLevel.Admin)
				{
					c1cboResetPwdAgency.Enabled = false;
				}
				cmdResetPassword.Enabled = false;
			}
			else
			{
				lblResetPwdInfo.ForeColor = Color.Red;
				lblResetPwdInfo.Text = "You do not have administrative priviledges.";
			}

		}

		/// <summary>
		/// Resets the search tab to empty fields and an empty listing. A SuperAdmin gets an enabled
		/// agency combo; other admins are pinned to their session agency with the combo disabled.
		/// GetAllRoles runs on every opening, so the role combo is refilled from the service each
		/// time.
		/// </summary>
		private void ShowUserSearchScreen()
		{
			c1dtpUserSearch.TabVisible = true;
			this.c1DockTabUserAdmin.SelectedTab = c1dtpUserSearch;
			ctrUserAdminListing.Clear();
			txtSearchUserID.Text = "";
			txtSearchFirstName.Text = "";
			txtSearchLastName.Text = "";
			c1cboSearchAgency.Enabled = false;
			cmdResetPwdUser.Visible = true;
			cmdDeactivateUser.Visible = true;
			lblUserSearchInfo.Text = "";
			
			if(CommonTasksManager.UserSecurityLevel > SecurityLevel.User)
			{
				string agencyID = (string)org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.agencyId");
				// only let superadmins search other agencies
				if(CommonTasksManager.UserSecurityLevel == SecurityLevel.SuperAdmin)
				{
					c1cboSearchAgency.Enabled = true;
					c1cboSearchAgency.SelectedValue = 0;
				}
				else
				{
					c1cboSearchAgency.SelectedValue = agencyID;
					c1cboSearchAgency.Enabled = false;
				}

				// The profile button stays disabled until ctrUserAdminListing_SelectionChanged
				// sees at least one selected row.
				cmdUserSearch.Enabled = true;
				cmdUserProfile.Enabled = false;
				GetAllRoles();
			}
			else
			{
				lblUserSearchInfo.Text = "You do not have administrative priviledges.";
				cmdUserProfile.Enabled = false;
				cmdUserSearchClear.Enabled = false;
			}
		}

		
		/// <summary>
		/// Shows a placeholder and disables the role combo, then queues WIGetAllRoles and returns
		/// at once. wiGetAllRoles_OnWorkItemComplete later fills and re-enables the combo. An
		/// exception while building or queuing the item is only logged, which leaves the combo
		/// disabled with the placeholder.
		/// </summary>
		private void GetAllRoles()
		{
			try
			{
				this.c1cboSearchRole.Text = "Retrieving data...";
				c1cboSearchRole.Enabled = false;
				WIGetAllRoles wi =
					new WIGetAllRoles(Constants.WORKITEM_PRIORITY_MID,
					1, 0);
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAllRoles_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAllRoles_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception ex)
			{
				myLog.Error("Could not initiate GetAllRoles workitem.", ex);
			}
		}

		/// <summary>
		/// Only a log entry is written, so the role combo keeps "Retrieving data..." and stays
		/// disabled.
		/// </summary>
		private void wiGetAllRoles_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("wiGetAllRoles failed.", e.Exception);
		}
		private void wiGetAllRoles_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				Role[] allRoles = (Role[])e.Result;
				if(allRoles != null && allRoles.Length > 0)
				{
					// The list is one longer than the role array, with a blank entry at index 0.
					// For example, 3 roles become 4 items. SearchUsers sends a roleId only when
					// SelectedIndex is above 0, so the blank entry means no role filter.
					ListItem[] roles = new ListItem[allRoles.Length + 1];
					roles[0] = new ListItem("", "");
					int count = 1;
					foreach(Role r in allRoles)
					{
						roles[count] = new ListItem(r.roleName, r.roleId);
						count++;
					}
					gui.Utils.PopulateC1Cbo(c1cboSearchRole, roles);
					c1cboSearchRole.SelectedIndex = 0;
					c1cboSearchRole.Enabled = true;
				}
				else
				{
					// A null or empty result disables the combo, so no role filter can be picked.
					c1cboSearchRole.Text = "No Roles";
					c1cboSearchRole.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				myLog.Error("Exception in wiGetAllRoles_OnWorkItemComplete.", ex);
			}
		}

		private void wiUserSearchUserAdmin_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				// Each returned user is appended with its own association ids. SearchUsers clears
				// the listing before queuing the search. If the cast or an AddUser call throws,
				// the error is only logged and the label keeps "Searching...".
				WIUserSearchAdmin.UserSearchReturn ret = (WIUserSearchAdmin.UserSearchReturn)e.Result;
				if(ret.UsersReturned != null && ret.UsersReturned.Length > 0)
				{
					lblUserSearchInfo.Text = "";
					foreach(UserSearchProfile user in ret.UsersReturned)
					{
						ctrUserAdminListing.AddUser(user, user.associationIds);
					}
				}
				else
				{
					lblUserSearchInfo.Text = "No users found matching criteria.";
				}
			}
			catch(Exception ex)
			{
				myLog.Error("Error on user admin search return.", ex);
			}
		}

		private void wiUserSearchUserAdmin_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// The text changes but the color stays the dark blue that SearchUsers set.
			lblUserSearchInfo.Text = "Search failed.";
			myLog.Error("Exception on wiUserSearchUserAdmin", e.Exception);
		}

		

		/// <summary>
		/// Starts a reset from the agency listing and uses only the first selected profile. The
		/// confirm tab is cleared and put in reset mode. Name and user id are copied from the
		/// search row, and GetUserProfile is called with that id; the other confirm fields stay
		/// blank here.
		/// </summary>
		private void cmdResetPassword_Click(object sender, EventArgs e)
		{
			try
			{
				myCurrentAdminSubTask = AdminSubTasks.ResetPassword;
				// Submit stays disabled through this handler, because neither
				// ClearResetPasswordConfirmScreen nor ShowPasswordResetInfo enables it.
				cmdConfirmUserSubmit.Enabled = false;
				UserSearchProfile[] usps = ctrResetPwdUserListing.SelectedProfiles;
				// With nothing selected the click does nothing. The button is normally disabled in
				// that case by ctrResetPwdUserListing_SelectionChanged.
				if(usps.Length > 0)
				{
					UserSearchProfile usp = usps[0];
					ClearResetPasswordConfirmScreen();
					ShowPasswordResetInfo();
					c1dtpConfirmUser.TabVisible = true;
					this.c1DockTabUserAdmin.SelectedTab = c1dtpConfirmUser;
					this.lblConfirmUserName.Text = CombineFullName(usp.firstName, "", usp.lastName, "");
					this.lblConfirmUserUserID.Text = usp.userId;
			
					GetUserProfile(usp.userId);
				}
			}
			catch(Exception ex)
			{
				myLog.Error("Exception on reset button click.", ex);
			}
		}

		/// <summary>
		/// Blanks every confirm label. It also returns the status label to regular style and the
		/// contact label's color, undoing a red status such as the "Confirm inactive" set by
		/// cmdDeactivateUser_Click.
		/// </summary>
		private void ClearResetPasswordConfirmScreen()
		{
			lblConfirmUserName.Text = "";
			lblConfirmUserUserID.Text = "";
			lblConfirmUserDOB.Text = "";
			lblConfirmUserUniqueID.Text = "";
			lblConfirmUserStatus.Font = new Font(lblConfirmUserStatus.Font, FontStyle.Regular);
			lblConfirmUserStatus.Text = "";
			lblConfirmUserStatus.ForeColor = lblConfirmUserContactNo.ForeColor;
			lblConfirmUserContactNo.Text = "";
			lblConfirmUserError.Text = "";
		}
		private void wiGetUserProfileForReset_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// Only a log entry is written; date of birth, status and phone stay blank.
			myLog.Error("Exception on wiGetUserProfileForReset", e.Exception);
		}
		private void wiGetUserProfileForReset_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				ProfileWrapper profileWrapper = (ProfileWrapper)e.Result;
				// The date of birth is nullable; when it has no value, the label keeps the blank
				// from ClearResetPasswordConfirmScreen.
				if(profileWrapper.Profile.user.dateOfBirth.HasValue)
				{
					DateTime dob = profileWrapper.Profile.user.dateOfBirth.Value;
					this.lblConfirmUserDOB.Text = dob.ToShortDateString();
				}
				this.lblConfirmUserStatus.Text = profileWrapper.Profile.user.status;
				this.lblConfirmUserStatus.ForeColor = lblConfirmUserContactNo.ForeColor;
				this.lblConfirmUserContactNo.Text = profileWrapper.Profile.user.phoneNumber;
			}
			catch(Exception ex)
			{
				myLog.Error("Exception in wiGetUserProfileForReset_OnWorkItemComplete", ex);
			}
		}

		/// <summary>
		/// Reads the agency from the combo. With no selection nothing is requested and the listing
		/// keeps its current rows.
		/// </summary>
		private void GetAgencyMembersForPwdReset()
		{
			if(c1cboResetPwdAgency.SelectedValue != null)
			{
				// SelectedValue must hold a string id. Any other type throws here, and the
				// exception is logged by c1cboResetPwdAgency_SelectedValueChanged.
				string agencyID = (string)c1cboResetPwdAgency.SelectedValue;
				GetAgencyMembersForPwdReset(agencyID);
			}
		}
		/// <summary>
		/// Clears the listing and shows "Refreshing..." before queuing the search. The criteria set
		/// only agencyId, and the rows arrive in wiUserSearchPwdReset_OnWorkItemComplete.
		/// </summary>
		private void GetAgencyMembersForPwdReset(string agencyID)
		{
			try
			{
				ctrResetPwdUserListing.Clear();
				lblResetPwdInfo.ForeColor = Color.DarkBlue;
				lblResetPwdInfo.Text = "Refreshing...";
				UserSearchCriteria usc = new UserSearchCriteria();
				usc.agencyId = agencyID;

				WIUserSearchReturnCriteria wi = 
					new WIUserSearchReturnCriteria(
					usc,
					null,
					null,
					CMCFManager.GetInstance().CMM,
					Constants.WORKITEM_PRIORITY_MID,
					2, 0);
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUserSearchPwdReset_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUserSearchPwdReset_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception ex)
			{
				myLog.Error("Could not start agencyID users for reset password search.", ex);
			}
		}
		private void wiUserSearchPwdReset_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Get agency users for reset password failed.", e.Exception);
			lblResetPwdInfo.ForeColor = Color.Red;
			lblResetPwdInfo.Text = "Failed to get list of users for agency.";
		}
		private void wiUserSearchPwdReset_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				WIUserSearchReturnCriteria.UserSearchReturn ret = (WIUserSearchReturnCriteria.UserSearchReturn)e.Result;
				// The agency id is taken from the criteria carried in the result, not from the
				// combo. Each row is therefore tagged with the agency that was actually searched,
				// even if the combo changed while the search ran.
				string agencyId = ret.SearchCriteria.agencyId;
				if(ret.UsersReturned != null && ret.UsersReturned.Length > 0)
				{
					lblResetPwdInfo.ForeColor = Color.DarkBlue;
					lblResetPwdInfo.Text = "";
					foreach(UserSearchProfile user in ret.UsersReturned)
					{
						ctrResetPwdUserListing.AddUser(user, agencyId);
					}
				}
				else
				{
					lblResetPwdInfo.ForeColor = Color.DarkBlue;
					lblResetPwdInfo.Text = "No users exist in selected agency.";
				}
			}
			catch(Exception ex)
			{
				myLog.Error("Error on agency search return in reference to password reset.", ex);
			}
		}

		

		/// <summary>
		/// Sets the confirm tab up for a reset: the reset and warning labels show, the new-password
		/// box stays hidden and Edit is hidden. Print is shown but disabled until
		/// wiResetPassword_OnWorkItemComplete has a password to print.
		/// </summary>
		private void ShowPasswordResetInfo()
		{
			lblResetPwd.Visible = lblPwdWarning.Visible = true;
			txtPwdResetText.Visible = false;
			cmdConfirmUserCancel.Text = "Cancel";
			cmdConfirmUserEdit.Visible = false;
			cmdConfirmUserPrint.Visible = true;
			cmdConfirmUserPrint.Enabled = false;
		}
		/// <summary>
		/// Undoes ShowPasswordResetInfo for flows other than a reset: it re-enables submit and
		/// hides the password labels, the password box and Print.
		/// </summary>
		private void HidePasswordResetInfo()
		{
			cmdConfirmUserSubmit.Enabled = true;
			cmdConfirmUserCancel.Text = "Cancel";
			lblResetPwd.Visible = lblPwdWarning.Visible = false;
			txtPwdResetText.Visible = false;
			cmdConfirmUserPrint.Visible = false;

		}

		private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) 
		{
			// Fit image to bounds of the printer's page while preserving aspect ratio 
			float widthRatio  = (float)e.MarginBounds.Width / (float)this.Size.Width;
			float heightRatio = (float)e.MarginBounds.Height / (float)this.Size.Height;
			float ratio = widthRatio;
			// The smaller ratio is used so that both dimensions fit. Example: margins 650x900 and
			// a pane of 800x600 give widthRatio 0.8125 and heightRatio 1.5. The 0.8125 ratio wins,
			// producing a 650x487.5 image.
			if (widthRatio > heightRatio)
				ratio = heightRatio;
			
			float printWidth  = ((float)this.Size.Width)  * ratio;
			float printHeight = ((float)this.Size.Height) * ratio;
			
			// Each corner is offset by half of the leftover space. In the example, X is
			// Left+325-325=Left and Y is Top+450-243.75=Top+206.25. MarginBounds.Width/2 and
			// Height/2 use integer division, so an odd width or height drops half a unit.
			float printCornerX = e.MarginBounds.Left + e.MarginBounds.Width/2 - printWidth/2;
			float printCornerY = e.MarginBounds.Top +e.MarginBounds.Height/2 - printHeight/2;
			
			System.Drawing.Bitmap _bitmap = new Bitmap(this.Size.Width, this.Size.Height);
			Rectangle sourceRectangle = new Rectangle(new Point(0,0), this.Size);
			RectangleF quadrantRectangle = new RectangleF(printCornerX, printCornerY, printWidth, printHeight);
			// The control is drawn at its current on-screen size, then scaled into the centered
			// rectangle on the page.
			this.DrawToBitmap( _bitmap, sourceRectangle);
			e.Graphics.DrawImage(_bitmap, quadrantRectangle, sourceRectangle, GraphicsUnit.Pixel);
			
			
		} 

		/// <summary>
		/// Every agency change clears the member listing and requests the new agency's members.
		/// </summary>
		private void c1cboResetPwdAgency_SelectedValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				GetAgencyMembersForPwdReset();
			}
			catch(Exception ex)
			{
				myLog.Error("Exception on pwd reset agency combobox selected value changed.", ex);
			}
		}

		/// <summary>
		/// Keeps the reset button in step with the selection: it is enabled only while at least one
		/// row is selected.
		/// </summary>
		private void ctrResetPwdUserListing_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				UserSearchProfile[] usps = ctrResetPwdUserListing.SelectedProfiles;
				if(usps.Length > 0)
				{
					cmdResetPassword.Enabled = true;
				}
				else
				{
					cmdResetPassword.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				myLog.Error("Exception", ex);
			}
		}


		#region my subclassed button handlers
		private void cmdCancelResetPassword_Click(object sender, System.EventArgs e)
		{
			try
			{
				c1dtpPasswordReset.TabVisible = false;
				CloseParentDockingTabPage();
			}
			catch(Exception ex)
			{
				myLog.Error("cmdCancelResetPassword_Click failed.", ex);
			}
		}

		/// <summary>
		/// Queues the reset and returns at once; the result is handled by the wiResetPassword
		/// handlers. There is no try block here, so an exception propagates to
		/// cmdConfirmUserSubmit_Click, which logs it.
		/// </summary>
		private void ResetPassword(string userId)
		{
			WIResetUserPassword wirup = 
				new WIResetUserPassword(userId, 
					Constants.WORKITEM_PRIORITY_MID,
					2, 0);
			wirup.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiResetPassword_OnWorkItemComplete);
			wirup.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiResetPassword_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wirup);
		}

		/// <summary>
		/// Follows the same queue-and-return pattern as ResetPassword, with the outcome handled by
		/// the wiDeactivateUser handlers.
		/// </summary>
		private void DeactivateUser(string userId)
		{
			WIDeactivateAccount wida = 
				new WIDeactivateAccount(userId, 
					Constants.WORKITEM_PRIORITY_MID,
					2, 0);
			wida.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiDeactivateUser_OnWorkItemComplete);
			wida.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiDeactivateUser_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wida);
		}

		/// <summary>
		/// Chooses the action from the task and sub-task. Under the ResetPassword task, the id
		/// comes from the confirm label filled by cmdResetPassword_Click. Under UserAdministration,
		/// deactivation uses lblMyUserID and a reset uses the loaded myUserProfile. Each branch
		/// disables submit before queuing, so a second click cannot queue a duplicate.
		/// </summary>
		private void cmdConfirmUserSubmit_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(myCurrentAdminTask == AdminTasks.ResetPassword)
				{
					cmdConfirmUserSubmit.Enabled = false;
					ResetPassword(this.lblConfirmUserUserID.Text.Trim());
				}
				if(myCurrentAdminTask == AdminTasks.UserAdministration)
				{
					if(myCurrentAdminSubTask == AdminSubTasks.DeactivateUser)
					{
						cmdConfirmUserSubmit.Enabled = false;
						DeactivateUser(lblMyUserID.Text.Trim());
					}
					if(myCurrentAdminSubTask == AdminSubTasks.ResetPassword)
					{
						cmdConfirmUserSubmit.Enabled = false;
						string userId = myUserProfile.user.userId;
						ResetPassword(userId);
					}
				}
			}
			catch(Exception ex)
			{
				myLog.Error("cmdConfirmUserSubmit_Click failed.", ex);
			}
		}

		
		private void wiResetPassword_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Could not complete reset password workitem.", e.Exception);
			// Only the error label and the log change on failure.
			lblConfirmUserError.Text = "Could not complete reset user password at this time.";
		}

		private void wiResetPassword_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				// The service result is passed through GenerateNewPasswordText before it is shown.
				// Print is then enabled and Cancel becomes Done, so the operator can print the
				// confirmation and close.
				string temp = (string)e.Result;
				string newPwd = GenerateNewPasswordText(temp);
				txtPwdResetText.Text = newPwd;
				txtPwdResetText.Visible = true;
				cmdConfirmUserSubmit.Enabled = false;
				cmdConfirmUserPrint.Enabled = true;
				cmdConfirmUserCancel.Text = "Done";
			}
			catch(Exception ex)
			{
				myLog.Error("Exception on wiResetPassword_OnWorkItemComplete.", ex);
			}
		}
		#endregion
		#region search section
		private void cmdUserSearch_Click(object sender, System.EventArgs e)
		{
			SearchUsers();
		}

		/// <summary>
		/// The trimmed name and id patterns are sent even when they are empty. Agency and role ids
		/// are added only for a combo index above 0 that holds a string value, so index 0 or no
		/// selection (-1) applies no filter. The include-inactive flag goes to the work item rather
		/// than into the criteria.
		/// </summary>
		private void SearchUsers()
		{
			try
			{
				ctrUserAdminListing.Clear();
				UserSearchCriteria usc = new UserSearchCriteria();
				bool isSearchingInactive = chkIncludeInactive.Checked;
				
				usc.lastNamePattern = this.txtSearchLastName.Text.Trim();
				usc.firstNamePattern = this.txtSearchFirstName.Text.Trim();
				usc.userIdPattern = this.txtSearchUserID.Text.Trim();

				if(c1cboSearchAgency.SelectedIndex > 0)
				{
					string i = c1cboSearchAgency.SelectedValue as string;
					if(i != null)
					{
						usc.agencyId = i;
					}
				}
				if(c1cboSearchRole.SelectedIndex > 0)
				{
					string i = c1cboSearchRole.SelectedValue as string;
					if(i != null)
					{
						usc.roleId = i;
					}
				}
				lblUserSearchInfo.ForeColor = Color.DarkBlue;
				lblUserSearchInfo.Text = "Searching...";
				WIUserSearchAdmin wiuca = new WIUserSearchAdmin(usc, null, null, isSearchingInactive,
					Constants.WORKITEM_PRIORITY_MID,
					2, 0);
				wiuca.OnWorkItemComplete+=new WorkItem.WorkItemCompleteEventHandler(wiUserSearchUserAdmin_OnWorkItemComplete);
				wiuca.OnWorkItemFailed+=new WorkItem.WorkItemFailedEventHandler(wiUserSearchUserAdmin_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiuca);
			}
			catch(Exception ex)
			{
				myLog.Error("Could not start agencyID users for reset password search.", ex);
			}
		}

		private void cmdUserSearchClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				txtSearchFirstName.Text = "";
				txtSearchLastName.Text = "";
				txtSearchUserID.Text = "";
				// The agency is cleared only when the combo is enabled, so an admin pinned to an
				// agency keeps it. The role combo returns to its blank entry at index 0.
				if(c1cboSearchAgency.Enabled)
				{
					c1cboSearchAgency.SelectedIndex = -1;
				}
				c1cboSearchRole.SelectedIndex = 0;
				chkIncludeInactive.Checked = false;
				ctrUserAdminListing.Clear();
			}
			catch(Exception ex)
			{
				myLog.Error("Exception on mybtnClear_Click.", ex);
			}
		}

		private void ctrUserAdminListing_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				UserSearchProfile[] usp = ctrUserAdminListing.SelectedProfiles;
				if(usp.Length> 0)
				{
					cmdUserProfile.Enabled = true;
				}
				else
				{
					cmdUserProfile.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				myLog.Error("Exception", ex);
			}
		}

		#endregion
		#region user profile set functions
		

		/// <summary>
		/// The status is captured before CancelUserProfile forces ReadOnly, since after that call
		/// view mode and edit mode can no longer be told apart. Cancelling from view mode in
		/// UserAdministration reruns the search and returns to the search tab. Cancelling from edit
		/// mode stays on the now read-only profile, and CreateUser closes the page.
		/// </summary>
		private void cmdCancelUserProfile_Click(object sender, System.EventArgs e)
		{
			AdminDisplayStatus previousStatus = DisplayStatus;
			CancelUserProfile();
			if(myCurrentAdminTask == AdminTasks.UserAdministration && previousStatus != AdminDisplayStatus.Edit)
			{
				// must have been in view mode, so cancel back to the search
				SearchUsers();
				this.c1DockTabUserAdmin.SelectedTab = c1dtpUserSearch;
			}
			if(myCurrentAdminTask == AdminTasks.CreateUser)
			{
				CloseParentDockingTabPage();
			}
		}

		private void CancelUserProfile()
		{
			try
			{
				DisplayStatus = AdminDisplayStatus.ReadOnly;
				cmdSaveModifyUser.Text = "Modify";
				HandleUserProfileControls();
			}
			catch(Exception ex)
			{
				myLog.Error("CancelUserProfile failed.", ex);
			}
		}

		#endregion
		#region secondary function section
		/// <summary>
		/// Returns the box's content as given by its MaskInfo.GetContent rather than the raw masked
		/// Text.
		/// </summary>
		private string StripPhoneNumberFromMask(C1TextBox txtTargetBox)
		{
			return txtTargetBox.MaskInfo.GetContent(txtTargetBox.Text, true, true, ' ');
		}

		/// <summary>
		/// Starts a reset from an opened profile. The confirm screen is filled directly from
		/// myUserProfile, not from a search row and a work item, so myUserProfile must already be
		/// loaded. A null profile throws, and the exception is caught and logged.
		/// </summary>
		private void cmdResetPwdUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				myCurrentAdminSubTask = AdminSubTasks.ResetPassword;
				
				c1dtpConfirmUser.TabVisible = true;
				this.c1DockTabUserAdmin.SelectedTab = c1dtpConfirmUser;
				ClearResetPasswordConfirmScreen();
				ShowPasswordResetInfo();
				if(myUserProfile.user.dateOfBirth.HasValue)
				{
					DateTime dob = (DateTime)myUserProfile.user.dateOfBirth;
					this.lblConfirmUserDOB.Text = dob.ToShortDateString();
				}
				this.lblConfirmUserName.Text = CombineFullName(myUserProfile.user.firstName, "", myUserProfile.user.lastName, "");
				this.lblConfirmUserUserID.Text = myUserProfile.user.userId;
				this.lblConfirmUserUniqueID.Text = myUserProfile.uniqueId;
				this.lblConfirmUserStatus.Text = myUserProfile.user.status;
				this.lblConfirmUserStatus.ForeColor = this.lblConfirmUserUniqueID.ForeColor;
				this.lblConfirmUserContactNo.Text = myUserProfile.user.phoneNumber;
				this.txtConfirmAffMemo.Text = myUserProfile.adminMemo;
				cmdConfirmUserSubmit.Enabled = true; // disable after submit recieved.

				
				
			}
			catch(Exception ex)
			{
				myLog.Error("cmdResetPwdModifyUser_Click failed.", ex);
			}
		}

		/// <summary>
		/// Opens the confirm screen for deactivation and marks the status red. Submit then routes
		/// through the DeactivateUser branch of cmdConfirmUserSubmit_Click.
		/// </summary>
		private void cmdDeactivateUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				ShowConfirmUserScreen();
				// after ShowConfirmUserScreen, whose change of page resets the sub-task
				myCurrentAdminSubTask = AdminSubTasks.DeactivateUser;
				this.lblConfirmUserStatus.ForeColor = Color.Red;
				this.lblConfirmUserStatus.Text="Confirm inactive";
			}
			catch(Exception ex)
			{
				myLog.Error("Exception on mybtnDeactivate_Click.", ex);
			}
		}
		private void wiDeactivateUser_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Something bad happend to wiDeactivateUser workitem.", e.Exception);
		}
		private void wiDeactivateUser_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				// Reruns the search so that the listing reflects the deactivated account. It then
				// switches the confirm screen to its finished state, with Done showing and Print
				// hidden.
				SearchUsers();
				lblConfirmUserError.ForeColor = Color.Red;
				lblConfirmUserError.Text = "User account deactivated.";
				lblConfirmUserStatus.Text = "inactive";
				cmdConfirmUserCancel.Text = "Done";
				cmdConfirmUserCancel.Visible = true;
				cmdConfirmUserPrint.Visible = false;
			}
			catch(Exception ex)
			{
				myLog.Error("Exception in wiDeactivateUser_OnWorkItemComplete.", ex);
			}
		}

		/// <summary>
		/// Both buttons are disabled first, to block repeat clicks. Only the CreateUser task goes
		/// on to call CreateNewAccount.
		/// </summary>
		private void cmdConfirmAffSubmit_Click(object sender, System.EventArgs e)
		{
			try
			{
				cmdConfirmAffSubmit.Enabled = false;
				cmdConfirmAffCancel.Enabled = false;
				if(myCurrentAdminTask == AdminTasks.CreateUser)
				{
					CreateNewAccount();
				}
			}
			catch(Exception ex)
			{
				myLog.Error("Exception in mybtnConfirmAffSubmit_Click.", ex);
			}
		}

		#endregion
	}
}
