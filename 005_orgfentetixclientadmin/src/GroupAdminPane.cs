/*
 * Searches, opens and edits agency or global groups on two tabs: a search tab with an agency combo
 * and a results grid, and a profile tab that is hidden until a group is opened or created. Every
 * server call is a NetworkWorkItem queued on CMCFManager's WorkItemQueue, and its complete and
 * failed handlers update labels, the grid and the profile controls. myGroupProfile holds the group
 * on the profile tab, so the handlers for get, users and save read what GetGroup or cmdNew_Click
 * put there. DisplayStatus and HandleGroupProfileControls set which controls are enabled, and the
 * captions of the save and deactivate buttons also act as state. Each save, activation or
 * deactivation reloads the profile and reruns the search.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.directory.workItems;
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.client.ws.SearchAPI;
using Agency = org.fentetix.client.ws.SearchAPI.Agency;

namespace org.fentetix.client.admin
{
	/// <summary>
	/// The task pane of Group Administration (frmAdminPane adds it for AdminTasks.GroupAdministration):
	/// the agency's groups, and for a system administrator the global groups, found, opened,
	/// created, changed (name, description, members), deactivated and activated.
	/// </summary>
	public partial class GroupAdminPane : AdminPane
	{
		/// <summary>
		/// Serves as both text and value of the combo entry for global groups and as the agency id
		/// stored in GroupLocalProfile; SearchGroups, GetGroup and cmdNew_Click compare against it
		/// to choose global work items over agency ones.
		/// </summary>
		private const string GLOBAL = "<GLOBAL>";

		private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private ErrorProvider groupNameErrorProvider;
		/// <summary>
		/// Null until a group is opened or created; GetGroup and cmdNew_Click replace it rather
		/// than reuse it, so a late handler for an earlier request fills the newest profile.
		/// </summary>
		private GroupLocalProfile myGroupProfile = null;

		public GroupAdminPane() : base()
		{
			InitializeComponent();
		}

		#region Standard Pane Events & Dependencies
		protected internal override void AnchorPanels()
		{
			Utils.AnchorPanel(pnlGrpProfile);
			Utils.AnchorPanel(pnlGrpSearch);
		}

		protected internal override void AnchorAdminPaneCtr()
		{
			c1DockTabGroupAdmin.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		/// <summary>
		/// The error provider must exist before ValidateGroupProfileScreen uses it, and the combo
		/// must be filled before ClearSearch, which selects index 0 only when the combo has items.
		/// </summary>
		private void GroupAdminPane_Load(object sender, EventArgs e)
		{
			InitializeErrorProviders();

			this.c1dtpGroup.TabVisible = false;
			this.c1dtpGroupSearch.TabVisible = true;
			this.c1DockTabGroupAdmin.SelectedIndex = 0;

			Utils.SetC1CboLook(c1cboSearchAgency);
			Utils.SetC1GrdLook(c1grdResults);

			PopulateAgencyCombos();
			ClearSearch();
			this.HandleGroupProfileControls();
		}
		#endregion

		#region Searching
		/// <summary>
		/// The blank first item has value "", which SearchAgencyId treats as nothing picked. A
		/// StateAdmin gets every agency from the session list "org.fentetix.client.allAgenciesList"
		/// when it is there; anyone else gets only myCurrentAgency. Any level at or above
		/// SystemAdmin also gets the GLOBAL entry. For example, a user with neither level who has a
		/// current agency sees two entries: blank and that agency.
		/// </summary>
		private void PopulateAgencyCombos()
		{
			try
			{
				// A session value that is not an Agency[] makes the cast throw, so the catch logs
				// it and the combo is left unfilled.
				Agency[] agencies = (Agency[]) Session.GetInstance().Get("org.fentetix.client.allAgenciesList");
				ArrayList items = new ArrayList();
				items.Add(new ListItem("", ""));
				if (CommonTasksManager.UserSecurityLevel == SecurityLevel.StateAdmin && agencies != null)
				{
					foreach (Agency agency in agencies)
					{
						items.Add(new ListItem(agency.agencyName, agency.agencyId));
					}
				}
				else if (this.myCurrentAgency != null)
				{
					items.Add(new ListItem(this.myCurrentAgency.agencyName, this.myCurrentAgency.agencyId));
				}
				if (CommonTasksManager.UserSecurityLevel >= SecurityLevel.SystemAdmin)
				{
					items.Add(new ListItem(GLOBAL, GLOBAL));
				}
				Utils.PopulateC1Cbo(c1cboSearchAgency, (ListItem[]) items.ToArray(typeof(ListItem)));
			}
			catch (Exception exc)
			{
				myLog.Error("PopulateAgencyCombos failed.", exc);
			}
		}

		/// <summary>
		/// Hides the search tab and then closes the docking tab page that holds this pane.
		/// </summary>
		private void cmdCancelSearch_Click(object sender, EventArgs e)
		{
			c1dtpGroupSearch.TabVisible = false;
			base.CloseParentDockingTabPage();
		}

		private void cmdClearSearch_Click(object sender, EventArgs e)
		{
			ClearSearch();
		}

		/// <summary>
		/// The agency is reset only when the combo is enabled and has items. Show Profile is
		/// disabled because the grid is emptied and no row is left to open.
		/// </summary>
		private void ClearSearch()
		{
			this.cmdShowProfile.Enabled = false;
			if (c1cboSearchAgency.ListCount > 0 && c1cboSearchAgency.Enabled)
			{
				c1cboSearchAgency.SelectedIndex = 0;
			}
			this.lblSearchErr.Visible = false;
			this.chkIncludeInactive.Checked = false;
			ClearSearchResults();
		}

		/// <summary>
		/// Setting Rows.Count to Rows.Fixed removes every data row and keeps the header rows.
		/// </summary>
		private void ClearSearchResults()
		{
			try
			{
				// This takes the same lock as wiGetGroups_OnWorkItemComplete, so a clear and a
				// fill of the grid cannot interleave.
				lock (c1grdResults)
				{
					c1grdResults.Rows.Count = c1grdResults.Rows.Fixed;
					c1grdResults.AutoSizeCols();
				}
			}
			catch (Exception exc)
			{
				myLog.Error("ClearSearchResults failed.", exc);
			}
		}

		/// <summary>The agency picked in the search, or "" when none.</summary>
		private string SearchAgencyId
		{
			// The blank entry's value and a missing selection both come out as "", which is the
			// single value the callers test for.
			get { return c1cboSearchAgency.SelectedValue != null ? c1cboSearchAgency.SelectedValue.ToString() : String.Empty; }
		}

		private void cmdSearch_Click(object sender, EventArgs e)
		{
			SearchGroups();
		}

		private void SearchGroups()
		{
			try
			{
				// With no agency picked, the error label is shown and nothing is queued.
				if (SearchAgencyId == String.Empty)
				{
					this.lblSearchErr.Visible = true;
					this.lblSearchErr.ForeColor = Color.Red;
					return;
				}
				this.lblSearchErr.Visible = false;
				this.lblSearchMsg.ForeColor = Color.DarkBlue;
				this.lblSearchMsg.Text = "Searching...";
				this.cmdShowProfile.Enabled = false;

				NetworkWorkItem workItem;
				// The GLOBAL entry searches the global groups; any other value is used as the
				// agency id.
				if (SearchAgencyId == GLOBAL)
				{
					workItem = new WIGetGlobalGroups(chkIncludeInactive.Checked, 5, 1, 1);
				}
				else
				{
					workItem = new WIGetAgencyGroups(SearchAgencyId, chkIncludeInactive.Checked, 5, 1, 1);
				}
				// Each search queues a new work item with its own handlers, so earlier items keep
				// their own subscriptions.
				workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetGroups_OnWorkItemComplete);
				workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetGroups_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
			}
			catch (Exception exc)
			{
				myLog.Error("SearchGroups failed.", exc);
			}
		}

		private void wiGetGroups_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			lblSearchMsg.ForeColor = Color.Red;
			lblSearchMsg.Text = "Search failed.";
		}

		/// <summary>
		/// An agency search returns Group[] and a global one returns GlobalGroup[]. Each row's
		/// UserData holds the group id, which SelChange and cmdShowProfile read. Any other result,
		/// null included, leaves the grid empty.
		/// </summary>
		private void wiGetGroups_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				lblSearchMsg.Text = String.Empty;
				ClearSearchResults();
				lock (c1grdResults)
				{
					// Redraw is off while rows are added, so the grid repaints once after the
					// loop.
					c1grdResults.Redraw = false;
					if (e.Result is Group[])
					{
						foreach (Group g in (Group[]) e.Result)
						{
							c1grdResults.AddItem(new object[] { g.groupName, g.status }).UserData = g.groupId;
						}
					}
					if (e.Result is GlobalGroup[])
					{
						foreach (GlobalGroup g in (GlobalGroup[]) e.Result)
						{
							c1grdResults.AddItem(new object[] { g.globalGroupName, g.status }).UserData = g.globalGroupId;
						}
					}
					c1grdResults.Redraw = true;
					c1grdResults.AutoSizeCols();
				}
				// For example, with one fixed row and three groups, Count is 4, which is greater
				// than 1, so the button is enabled; with no groups Count is 1 and it stays
				// disabled.
				this.cmdShowProfile.Enabled = c1grdResults.Rows.Count > c1grdResults.Rows.Fixed;
			}
			catch (Exception exc)
			{
				myLog.Error("wiGetGroups_OnWorkItemComplete failed", exc);
			}
		}
		#endregion

		#region Show Profile
		/// <summary>
		/// Only id, agency and type are known here. The type comes from comparing agencyId with
		/// GLOBAL, and wiGetGroup_OnWorkItemComplete fills in name, status, description and
		/// members.
		/// </summary>
		private void GetGroup(string groupId, string agencyId)
		{
			try
			{
				lblSearchMsg.ForeColor = Color.DarkBlue;
				lblSearchMsg.Text = "Retrieving profile";

				// The old profile's fields and lists are cleared before the request, so a failed
				// get leaves no stale values behind.
				ClearProfileInput();
				myGroupProfile = new GroupLocalProfile();
				myGroupProfile.GroupId = groupId;
				myGroupProfile.AgencyId = agencyId;
				myGroupProfile.GroupType = agencyId == GLOBAL ? GroupType.Global : GroupType.Agency;

				NetworkWorkItem workItem;
				if (myGroupProfile.GroupType == GroupType.Global)
				{
					workItem = new WIGetGlobalGroup(groupId, 5, 1, 1);
				}
				else
				{
					workItem = new WIGetAgencyGroup(groupId, agencyId, 5, 1, 1);
				}
				workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetGroup_OnWorkItemComplete);
				workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetGroup_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
			}
			catch (Exception exc)
			{
				myLog.Error("GetGroup failed.", exc);
			}
		}

		private void wiGetGroup_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			lblSearchMsg.ForeColor = Color.Red;
			lblSearchMsg.Text = "Get Group Profile failed.";
		}

		/// <summary>
		/// A null result leaves the profile tab hidden. Any result that is not a GlobalGroupProfile
		/// is cast to GroupProfile.
		/// </summary>
		private void wiGetGroup_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			if (e.Result == null) return;

			org.fentetix.client.ws.AgencyAdminAPI.User[] members;
			if (e.Result is GlobalGroupProfile)
			{
				GlobalGroupProfile profile = (GlobalGroupProfile) e.Result;
				myGroupProfile.GroupName = profile.globalGroup.globalGroupName;
				myGroupProfile.Status = profile.globalGroup.status;
				myGroupProfile.GroupDescr = profile.description;
				members = profile.members;
			}
			else
			{
				GroupProfile profile = (GroupProfile) e.Result;
				myGroupProfile.GroupName = profile.group.groupName;
				myGroupProfile.Status = profile.group.status;
				myGroupProfile.GroupDescr = profile.description;
				members = profile.members;
			}
			// A null member array becomes an empty one, so the loop and lstMembers.Items.AddRange
			// get zero items instead of failing.
			myGroupProfile.Memebers = new ListItem[members != null ? members.Length : 0];
			for (int i = 0; i < myGroupProfile.Memebers.Length; i++)
			{
				myGroupProfile.Memebers[i] = new ListItem(GetUserEntry(members[i].userId, members[i].firstName, members[i].lastName), members[i].userId);
			}
			lblSearchMsg.Text = String.Empty;
			DisplayGroupProfile();
		}

		/// <summary>
		/// Example: userId "u7", firstName "A", lastName "B" gives "u7 [B, A]". Members and
		/// available users are built the same way, so the two lists show identical text.
		/// </summary>
		private static string GetUserEntry(string userId, string firstName, string lastName)
		{
			return userId + " [" + lastName + ", " + firstName + "]";
		}

		private void cmdShowProfile_Click(object sender, EventArgs e)
		{
			try
			{
				//abort if no list item is selected
				if (this.c1grdResults.Row < 1)
				{
					this.cmdShowProfile.Enabled = false;
					return;
				}
				// SearchAgencyId is read at click time; because changing the combo clears the
				// grid, the row's id and this agency belong to the same search.
				this.GetGroup(this.c1grdResults.Rows[this.c1grdResults.Row].UserData.ToString(), SearchAgencyId);
			}
			catch (Exception exc)
			{
				myLog.Error("cmdShowProfile_Click failed.", exc);
			}
		}

		/// <summary>
		/// This only ever enables the button, and only for a row that carries a group id; clearing
		/// the results is what disables it.
		/// </summary>
		private void c1grdResults_SelChange(object sender, EventArgs e)
		{
			if (c1grdResults.Row < 0) return;

			if (this.c1grdResults.Rows[this.c1grdResults.Row].UserData != null)
				this.cmdShowProfile.Enabled = true;
		}

		/// <summary>
		/// Emptying the grid keeps its rows tied to the currently picked agency.
		/// </summary>
		private void c1cboSearchAgency_SelectedValueChanged(object sender, EventArgs e)
		{
			ClearSearchResults();
		}
		#endregion

		#region Profile Manipulation
		private void ClearProfileInput()
		{
			txtProfileDescr.Text = String.Empty;
			txtProfileName.Text = String.Empty;
			lstAvailableUsers.Items.Clear();
			lstMembers.Items.Clear();
		}

		/// <summary>
		/// The save and deactivate buttons are left alone; HandleGroupProfileControls and
		/// DisplayGroupProfile set those.
		/// </summary>
		private void EnableProfileInput(bool enable)
		{
			txtProfileDescr.ReadOnly = !enable;
			txtProfileName.ReadOnly = !enable;
			cmdAddMember.Enabled = enable;
			cmdRemoveMember.Enabled = enable;
		}

		/// <summary>
		/// This always opens in read-only mode. The agency label takes the combo's text, so a
		/// global group shows "&lt;GLOBAL&gt;". GetUsers then queues the load of users who can be
		/// added.
		/// </summary>
		private void DisplayGroupProfile()
		{
			try
			{
				EnableProfileInput(false);
				this.lblProfileInfo.Text = String.Empty;

				//launch group profile tab page
				c1dtpGroup.TabVisible = true;
				c1DockTabGroupAdmin.SelectedTab = c1dtpGroup;

				this.lblProfileStatus.Text = myGroupProfile.Status;
				this.lblProfileAgency.Text = c1cboSearchAgency.Text;
				this.txtProfileName.Text = myGroupProfile.GroupName;
				this.txtProfileDescr.Text = myGroupProfile.GroupDescr;
				lstMembers.Items.Clear();
				lstMembers.Items.AddRange(myGroupProfile.Memebers);
				GetUsers();

				this.cmdSaveModifyProfile.Text = "Modify";
				// Example: status "inactive" disables Modify and labels the other button
				// "Activate". Status "NEW" disables that button, because a group that is not yet
				// created has no status to change.
				this.cmdSaveModifyProfile.Enabled = myGroupProfile.Status != "inactive";
				this.cmdDeactivate.Text = myGroupProfile.Status == "inactive" ? "Activate" : "Deactivate";
				this.cmdDeactivate.Enabled = myGroupProfile.Status != "NEW";
			}
			catch (Exception exc)
			{
				myLog.Error("DisplayGroupProfile failed.", exc);
			}
		}

		/// <summary>Lists the users a member can be chosen from: the agency's, or every agency's for a global group.</summary>
		private void GetUsers()
		{
			try
			{
				lstAvailableUsers.Items.Clear();
				UserSearchCriteria criteria = new UserSearchCriteria();
				// A global group sends criteria with no agency, so users of every agency are
				// searched.
				if (myGroupProfile.GroupType == GroupType.Agency)
				{
					criteria.agencyId = myGroupProfile.AgencyId;
				}
				WIUserSearchAdmin workItem = new WIUserSearchAdmin(criteria, null, null, false, 5, 1, 1);
				workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetUsers_OnWorkItemComplete);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
			}
			catch (Exception exc)
			{
				myLog.Error("GetUsers failed.", exc);
			}
		}

		private void wiGetUsers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			// A null result, or one with no users, adds nothing, so the available list stays empty
			// as GetUsers left it.
			WIUserSearchAdmin.UserSearchReturn ret = (WIUserSearchAdmin.UserSearchReturn) e.Result;
			if (ret == null || ret.UsersReturned == null) return;

			foreach (UserSearchProfile user in ret.UsersReturned)
			{
				// Both lists are passed, so the helper can weigh each user against the current
				// members.
				AddAvailableListBoxEntry(lstAvailableUsers, lstMembers, GetUserEntry(user.userId, user.firstName, user.lastName), user.userId);
			}
		}

		private void cmdAddMember_Click(object sender, EventArgs e)
		{
			// SelectedItems is copied first, because the helper gets both lists and may change
			// them while the loop runs.
			foreach (ListItem item in new ArrayList(lstAvailableUsers.SelectedItems))
			{
				SelectListBoxEntry(lstAvailableUsers, lstMembers, item.Text, item.Value);
			}
		}

		private void cmdRemoveMember_Click(object sender, EventArgs e)
		{
			foreach (ListItem item in new ArrayList(lstMembers.SelectedItems))
			{
				RemoveListBoxEntry(lstAvailableUsers, lstMembers, item.Text, item.Value);
			}
		}

		/// <summary>
		/// This restores the status label's color, which cmdDeactivate_Click may have turned red,
		/// then returns to read-only and to the search tab.
		/// </summary>
		private void cmdCancelProfile_Click(object sender, EventArgs e)
		{
			try
			{
				this.lblProfileStatus.ForeColor = this.lblProfileAgency.ForeColor;
				this.cmdSaveModifyProfile.Text = "Modify";
				this.DisplayStatus = AdminDisplayStatus.ReadOnly;
				this.HandleGroupProfileControls();
				this.c1DockTabGroupAdmin.SelectedTab = c1dtpGroupSearch;
				c1dtpGroup.TabVisible = false;
			}
			catch (Exception exc)
			{
				myLog.Error("cmdCancelProfile_Click failed.", exc);
			}
		}

		/// <summary>
		/// Any other DisplayStatus value leaves every control as it is.
		/// </summary>
		private void HandleGroupProfileControls()
		{
			switch (DisplayStatus)
			{
				case AdminDisplayStatus.Edit:
					EnableProfileInput(true);
					this.cmdDeactivate.Enabled = false;
					this.cmdSaveModifyProfile.Enabled = true;
					break;
				case AdminDisplayStatus.ReadOnly:
					EnableProfileInput(false);
					this.cmdDeactivate.Enabled = true;
					this.cmdSaveModifyProfile.Enabled = true;
					break;
				case AdminDisplayStatus.Saving:
					EnableProfileInput(false);
					this.cmdDeactivate.Enabled = false;
					this.cmdSaveModifyProfile.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// The button's caption is the state. "Modify" only switches to editing; any other caption
		/// ("Save") saves only after validation passes, and Saving locks the controls before the
		/// request is queued.
		/// </summary>
		private void cmdSaveModifyProfile_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.cmdSaveModifyProfile.Text == "Modify")
				{
					//start an edit: flip Modify to Save and switch input controls to write-enabled mode.
					DisplayStatus = AdminDisplayStatus.Edit;
					this.cmdSaveModifyProfile.Text = "Save";
					HandleGroupProfileControls();
				}
				else if (this.ValidateGroupProfileScreen())
				{
					DisplayStatus = AdminDisplayStatus.Saving;
					HandleGroupProfileControls();
					this.SaveGroup();
				}
			}
			catch (Exception exc)
			{
				myLog.Error("cmdSaveModifyProfile_Click failed.", exc);
			}
		}
		#endregion

		#region Create and Update Group Profile
		/// <summary>Creates the new group, changes only the members of a group whose name and description stay, or else updates the group.</summary>
		private void SaveGroup()
		{
			try
			{
				lblProfileInfo.ForeColor = Color.DarkBlue;
				lblProfileInfo.Text = "Saving group.";

				// membersOnly compares the trimmed input with the loaded values before they are
				// overwritten. Example: name "Ops " and description unchanged give "Ops", which
				// equals the loaded name, so only the member ids are sent.
				string name = txtProfileName.Text.Trim();
				string descr = txtProfileDescr.Text.Trim();
				bool membersOnly = name == myGroupProfile.GroupName && descr == myGroupProfile.GroupDescr;
				myGroupProfile.GroupName = name;
				myGroupProfile.GroupDescr = descr;
				string[] memberIds = new string[lstMembers.Items.Count];
				// Member ids are taken from the ListItem values, in the order the members are
				// listed.
				for (int i = 0; i < memberIds.Length; i++)
				{
					memberIds[i] = ((ListItem) lstMembers.Items[i]).Value;
				}

				bool global = myGroupProfile.GroupType == GroupType.Global;
				string id = myGroupProfile.GroupId;
				NetworkWorkItem workItem;
				// "NEW" is checked first, so a new group is created even when its blank name and
				// description match.
				if (myGroupProfile.Status == "NEW")
				{
					workItem = global ? (NetworkWorkItem) new WICreateGlobalGroup(name, descr, memberIds, 5, 1, 1)
						: new WICreateAgencyGroup(myGroupProfile.AgencyId, name, descr, memberIds, 5, 1, 1);
				}
				else if (membersOnly)
				{
					workItem = global ? (NetworkWorkItem) new WISetGlobalGroupUsers(id, memberIds, 5, 1, 1)
						: new WISetAgencyGroupUsers(id, myGroupProfile.AgencyId, memberIds, 5, 1, 1);
				}
				else
				{
					workItem = global ? (NetworkWorkItem) new WIUpdateGlobalGroup(id, name, descr, memberIds, 5, 1, 1)
						: new WIUpdateAgencyGroup(id, myGroupProfile.AgencyId, name, descr, memberIds, 5, 1, 1);
				}
				workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiSaveGroup_OnWorkItemComplete);
				workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiSaveGroup_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
			}
			catch (Exception exc)
			{
				myLog.Error("SaveGroup failed.", exc);
			}
		}

		/// <summary>
		/// Going back to Edit with the caption still "Save" lets the user correct the input and try
		/// again.
		/// </summary>
		private void wiSaveGroup_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			DisplayStatus = AdminDisplayStatus.Edit;
			HandleGroupProfileControls();
			lblProfileInfo.ForeColor = Color.Red;
			lblProfileInfo.Text = "Save Group failed.";
		}

		/// <summary>
		/// Activation and deactivation use this handler too. The profile is fetched again by id and
		/// AgencyId, which is GLOBAL for a global group, and the search is rerun so the tab and the
		/// grid show the server's state.
		/// </summary>
		private void wiSaveGroup_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			//a create returns the new group's id
			String groupId = e.Result != null ? (String) e.Result : myGroupProfile.GroupId;

			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleGroupProfileControls();
			lblProfileInfo.ForeColor = Color.DarkBlue;
			lblProfileInfo.Text = "Group Saved.";

			this.cmdSaveModifyProfile.Text = "Modify";
			this.GetGroup(groupId, myGroupProfile.AgencyId);
			SearchGroups();
		}
		#endregion

		#region Validate Profile Screen
		/// <summary>
		/// Any earlier error is cleared first. Only the name is required, and a name of spaces
		/// alone fails.
		/// </summary>
		private bool ValidateGroupProfileScreen()
		{
			lblProfileInfo.Text = "";
			groupNameErrorProvider.SetError(txtProfileName, "");
			if (this.txtProfileName.Text.Trim().Length == 0)
			{
				lblProfileInfo.ForeColor = Color.Red;
				lblProfileInfo.Text = "Required information is missing.";
				groupNameErrorProvider.SetError(this.txtProfileName, "Group Name is required.");
				txtProfileName.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// The icon sits right of the name box with 5 pixels of padding and does not blink.
		/// </summary>
		private void InitializeErrorProviders()
		{
			groupNameErrorProvider = new ErrorProvider();
			groupNameErrorProvider.SetIconAlignment(txtProfileName, ErrorIconAlignment.MiddleRight);
			groupNameErrorProvider.SetIconPadding(txtProfileName, 5);
			groupNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
		}
		#endregion

		/// <summary>
		/// Returning to search hides the profile tab, resets to read-only and makes Search the
		/// default button. The profile tab gets no default button, so Enter does not start a search
		/// from there.
		/// </summary>
		private void c1DockTabGroupAdmin_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (c1DockTabGroupAdmin.SelectedTab == c1dtpGroupSearch)
			{
				lblSearchErr.Visible = false;
				lblSearchMsg.Text = String.Empty;
				c1dtpGroup.TabVisible = false;
				DisplayStatus = AdminDisplayStatus.ReadOnly;
				HandleGroupProfileControls();
				this.myDefaultButton = this.cmdSearch;
			}
			else
			{
				//turn default button off
				this.myDefaultButton = null;
			}
		}

		/// <summary>
		/// An agency must be picked first. The new profile has status "NEW", blank strings for its
		/// other fields, no members, and a type that depends on whether the agency is GLOBAL.
		/// </summary>
		private void cmdNew_Click(object sender, EventArgs e)
		{
			if (SearchAgencyId == String.Empty)
			{
				lblSearchErr.Visible = true;
				lblSearchErr.ForeColor = Color.Red;
				return;
			}
			lblSearchErr.Visible = false;
			myGroupProfile = new GroupLocalProfile("", "", SearchAgencyId, "", "NEW",
				SearchAgencyId == GLOBAL ? GroupType.Global : GroupType.Agency, new ListItem[0]);

			ClearProfileInput();
			DisplayGroupProfile();

			// This runs after DisplayGroupProfile so that the Edit settings replace the read-only
			// ones it set; the deactivate button stays disabled for the new group.
			DisplayStatus = AdminDisplayStatus.Edit;
			cmdSaveModifyProfile.Text = "Save";
			HandleGroupProfileControls();
		}

		#region activate/deactivate group
		/// <summary>
		/// Deactivation takes two clicks. The first click on an "active" group changes the caption
		/// to "Confirm", enables only this button again after Saving disabled the rest, and shows a
		/// red "Confirm inactive"; the second click queues the deactivation. Any status other than
		/// "active" is activated on the first click.
		/// </summary>
		private void cmdDeactivate_Click(object sender, EventArgs e)
		{
			DisplayStatus = AdminDisplayStatus.Saving;
			HandleGroupProfileControls();
			if (myGroupProfile.Status == "active" && this.cmdDeactivate.Text != "Confirm")
			{
				this.cmdDeactivate.Text = "Confirm";
				this.cmdDeactivate.Enabled = true;
				this.lblProfileStatus.ForeColor = Color.Red;
				this.lblProfileStatus.Text = "Confirm inactive";
				return;
			}
			this.lblProfileStatus.ForeColor = lblProfileAgency.ForeColor;

			bool global = myGroupProfile.GroupType == GroupType.Global;
			string id = myGroupProfile.GroupId;
			NetworkWorkItem workItem;
			if (myGroupProfile.Status == "active")
			{
				workItem = global ? (NetworkWorkItem) new WIDeactivateGlobalGroup(id, 5, 1, 1)
					: new WIDeactivateAgencyGroup(id, myGroupProfile.AgencyId, 5, 1, 1);
			}
			else
			{
				workItem = global ? (NetworkWorkItem) new WIActivateGlobalGroup(id, 5, 1, 1)
					: new WIActivateAgencyGroup(id, myGroupProfile.AgencyId, 5, 1, 1);
			}
			// Success uses the save handler, so "Group Saved." is shown and the profile and
			// results are reloaded.
			workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiSaveGroup_OnWorkItemComplete);
			workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiActivation_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
		}

		/// <summary>
		/// Unlike a failed save, which returns to Edit, a failed status change returns to
		/// read-only.
		/// </summary>
		private void wiActivation_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleGroupProfileControls();
			lblProfileInfo.ForeColor = Color.Red;
			lblProfileInfo.Text = "Changing the group's status failed.";
		}
		#endregion
	}
}
