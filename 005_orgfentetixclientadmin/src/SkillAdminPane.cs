/*
 * Runs the skill administration pane, which has a search page and a profile page. On Load it fills
 * the agency combo, clears the search and sets the profile controls. Search queues a
 * get-all-skills work item; its completion handler maps each reply to SkillLocalProfile and adds a
 * grid row per skill, with the skill id in the row's UserData. Show Profile reads that id, queues
 * a get-skill item, and the reply fills the shared mySkillProfile before DisplaySkillProfile shows
 * it. Create, update, activate and deactivate are also queued work items, and each success handler
 * re-fetches the profile and re-runs the search. The Modify/Save button text and the inherited
 * DisplayStatus together act as the page's edit state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1Command;

using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.ws.SystemAdminAPI;

namespace org.fentetix.client.admin
{
	public partial class SkillAdminPane : AdminPane
	{
		/// <summary>
		/// The only non-blank agency choice in the search combo. GetSkill also stamps it as the
		/// AgencyId of every fetched profile, so DisplaySkillProfile copies the combo text into the
		/// agency label.
		/// </summary>
		private const string  GLOBAL = "<GLOBAL>";

		/// <summary>
		/// Every catch block in this pane logs here and does not rethrow, so failures show only in
		/// the log and in the status labels.
		/// </summary>
		private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Each field has its own provider, so ValidateSkillProfileScreen can flag name and
		/// description independently and FocusProfileFirstInvalidField can query each one. Both
		/// providers are created in Load.
		/// </summary>
		private ErrorProvider skillNameErrorProvider;
		private ErrorProvider skillDescrErrorProvider;
		/// <summary>
		/// The skill shown on the profile page. GetSkill and CreateNewSkill replace it, and
		/// wiGetSkill_OnWorkItemComplete and UpdateSkillLocalProfileFromInput fill it. The save,
		/// activate and deactivate paths read its id and status.
		/// </summary>
		private SkillLocalProfile mySkillProfile = null;

		public SkillAdminPane() : base()
		{
			InitializeComponent();
		}

		#region Base Class Overrides
		#region Passed Values
		//These methods handle any values that were passed in to this pane.
		private void OpenCurrentTask()
		{
			switch (base.myCurrentAdminTask)
			{
				case AdminTasks.NoTask:
					{
						break;
					}
				case AdminTasks.UserAdministration:
					{
						break;
					}
				case AdminTasks.ResetPassword:
					{
						break;
					}
				case AdminTasks.CreateUser:
					{
						break;
					}
				case AdminTasks.GroupAdministration:
					{
						break;
					}
				case AdminTasks.UnitAdministration:
					{
						break;
					}
				case AdminTasks.SkillAdministration:
					{
						break;
					}
				case AdminTasks.IncidentTypeAdministration:
					{
						break;
					}
			}
		}
		#endregion
		#region Standard Pane Events & Dependencies
		/// <summary>
		/// This method serves as a standard to anchor all panels in this Control.
		/// </summary>
		protected internal override void AnchorPanels()
		{
			Utils.AnchorPanel(pnlGrpProfile);
			Utils.AnchorPanel(pnlGrpSearch);
		}

		/// <summary>
		/// This method serves as a standard for Anchoring the AdminPaneCtr 
		/// to its container.
		/// </summary>
		protected internal override void AnchorAdminPaneCtr()
		{
			// Anchoring on all four sides makes the docking tab and the pane stretch with their
			// containers in both directions.
			c1DockTabSkillAdmin.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}
		#endregion
		#endregion
		#region Pane Events
		private void SkillAdminPane_Load(object sender, EventArgs e)
		{
			// The error providers are created before any control can trigger validation.
			InitializeErrorProviders();

			// The profile page stays hidden until a skill is shown or created. DisplaySkillProfile
			// reveals it, and cancel or a return to the search page hides it again.
			this.c1dtpSkill.TabVisible = false;
			this.c1dtpSkillSearch.TabVisible = true;
			this.c1DockTabSkillAdmin.SelectedIndex = 0;

			Utils.SetC1CboLook(c1cboSearchAgency);
			Utils.SetC1GrdLook(c1grdResults);

			// The combo is filled before ClearSearch. ClearSearch resets the selection only when
			// the list has entries, so this leaves the blank first entry selected.
			PopulateAgencyCombos();
			ClearSearch();
			// Sets the profile inputs and buttons to match whatever DisplayStatus the base pane
			// currently holds.
			this.HandleSkillProfileControls();

			OpenCurrentTask();
		}
		#endregion
		#region Searching
		#region Combo Population
		private void PopulateAgencyCombos()
		{
			try
			{
				//lets build local cbo here.
				ListItem[] items = new ListItem[2] { new ListItem("", ""), new ListItem(GLOBAL, GLOBAL) };
				// The combo holds a blank entry at index 0 and GLOBAL at index 1. SearchSkills and
				// CreateNewSkill refuse the blank one, so GLOBAL is the only selection that leads
				// to a query or a new skill.
				Utils.PopulateC1Cbo(c1cboSearchAgency, items);
			}
			catch (Exception exc)
			{
				myLog.Error("PopulateAgencyCombos failed.", exc);
			}
		}
		#endregion
		#region General Search Handlers
		private void cmdCancelSearch_Click(object sender, EventArgs e)
		{
			// Hides the search page before asking the base pane to close the hosting docking page.
			c1dtpSkillSearch.TabVisible = false;
			base.CloseParentDockingTabPage();
		}

		private void cmdClearSkillSearch_Click(object sender, EventArgs e)
		{
			ClearSearch();
		}

		private void ClearSearch()
		{
			this.cmdShowProfile.Enabled = false;
			this.txtSearchGrpName.Text = "";
			// An empty list has no index 0, and a disabled combo keeps its current selection.
			if (c1cboSearchAgency.ListCount > 0 && c1cboSearchAgency.Enabled)
			{
				c1cboSearchAgency.SelectedIndex = 0;
			}
			this.lblSearchErr.Visible = false;
			this.chkIncludeInactive.Checked = false;
			ClearSearchResults();
		}

		private void ClearSearchResults()
		{
			try
			{
				lock (c1grdResults)
				{
					// Setting Count to Rows.Fixed drops every data row and keeps the fixed caption
					// rows. For example, with one fixed row and 12 results, Count goes from 13 to
					// 1.
					c1grdResults.Rows.Count = c1grdResults.Rows.Fixed;
					// The grid is locked here and in AddSkillSearchResults, so a clear and a fill
					// do not interleave on the same grid.
					c1grdResults.AutoSizeCols();
				}
			}
			catch (Exception exc)
			{
				myLog.Error("ClearSearchResults failed.", exc);
			}
		}

		#endregion
		#region Skill Search
		private void cmdSearch_Click(object sender, EventArgs e)
		{
			SearchSkills();
		}

		private void SearchSkills()
		{
			try
			{
				// A null selection does nothing at all. A blank selection only shows the agency
				// error. Only a non-blank value goes on to clear the grid and queue the query.
				if (c1cboSearchAgency.SelectedValue != null)
				{
					if (c1cboSearchAgency.SelectedValue.ToString() == String.Empty)
					{
						this.lblSearchErr.Visible = true;
						this.lblSearchErr.ForeColor = Color.Red;
						this.lblSearchErr.Text = "Please select Agency.";
					}
				}
				if (c1cboSearchAgency.SelectedValue != null && c1cboSearchAgency.SelectedValue.ToString() != String.Empty)
				{
					// Old rows are cleared before queuing because the completion handler appends
					// rows instead of replacing them.
					ClearSearchResults();
					this.lblSearchErr.Visible = false;
					this.lblSearchMsg.Visible = true;
					this.lblSearchMsg.ForeColor = Color.DarkBlue;
					this.lblSearchMsg.Text = "Searching...";
					// Show Profile stays disabled until results arrive, so it cannot open a row
					// from the previous search.
					this.cmdShowProfile.Enabled = false;

					bool includeInactive;
					includeInactive = this.chkIncludeInactive.Checked;

					//get all skills
					GetAllSkills(includeInactive);
				}
			}
			catch (Exception exc)
			{
				myLog.Error("SearchSkills failed.", exc);
			}
		}

		#region getSkills
		private void GetAllSkills( bool includeInactive)
		{
			try
			{

				// The work item goes onto the shared CMCF queue, and its result arrives later
				// through the two handlers wired below. Only the inactive flag comes from the
				// screen.
				WIGetAllSkills wi_GetAllSkills = new WIGetAllSkills(includeInactive, 5, 1, 1);
				wi_GetAllSkills.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAllSkills_OnWorkItemComplete);
				wi_GetAllSkills.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAllSkills_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi_GetAllSkills);
			}
			catch (Exception exc)
			{
				myLog.Error("GetSkills failed.", exc);
			}
		}

		private void wiGetAllSkills_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// The grid and the Show Profile button are left as they were; only the message
			// changes.
			lblSearchMsg.ForeColor = Color.Red;
			lblSearchMsg.Text = "Search failed.";
		}

		private void wiGetAllSkills_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				// The "Searching..." text is cleared first, so the label is blank whether or not
				// any rows arrive.
				lblSearchMsg.Text = String.Empty;

				if (e.Result != null)
				{
					SkillLocalProfile[] myResults = null;
					// The runtime type of the result picks the mapping. SearchAPI skills carry
					// only id and name, so Status is left unset; SystemAdminAPI skills also carry
					// a status. Any other type leaves myResults null, and the grid stays
					// untouched.
					if (e.Result.GetType() == typeof(org.fentetix.client.ws.SearchAPI.Skill[]))
					{
						org.fentetix.client.ws.SearchAPI.Skill[] skills = (org.fentetix.client.ws.SearchAPI.Skill[]) e.Result;
						myResults = new SkillLocalProfile[skills.Length];

						for (int i = 0; i < skills.Length; i++)
						{
							SkillLocalProfile local = new SkillLocalProfile();
							local.SkillId = skills[i].skillId;
							local.SkillName = skills[i].skillName;
							myResults[i] = local;
						}
					}
					if (e.Result.GetType() == typeof(org.fentetix.client.ws.SystemAdminAPI.Skill[]))
					{
						org.fentetix.client.ws.SystemAdminAPI.Skill[] skills = (org.fentetix.client.ws.SystemAdminAPI.Skill[])e.Result;
						myResults = new SkillLocalProfile[skills.Length];

						for (int i = 0; i < skills.Length; i++)
						{
							SkillLocalProfile local = new SkillLocalProfile();
							local.SkillId = skills[i].skillId;
							local.SkillName = skills[i].skillName;
							local.Status = skills[i].status;
							myResults[i] = local;
						}
					}

					// An empty array still gets here: no rows are added, but Show Profile is
					// enabled. cmdShowProfile_Click then checks the selected row and disables
					// itself again.
					if (myResults != null)
					{
						AddSkillSearchResults(myResults);
						this.cmdShowProfile.Enabled = true;
					}
				}
			}
			catch (Exception exc)
			{
				myLog.Error("wiGetSkills_OnWorkItemComplete failed", exc);
			}
		}
		#endregion

		#region Show Profile
		private void GetSkill(String skillId)
		{
			try
			{
				// Every fetched profile is tagged with GLOBAL as its agency, whatever the combo
				// shows.
				String agencyId = GLOBAL;

				//setup searching
				lblSearchMsg.ForeColor = Color.DarkBlue;
				lblSearchMsg.Text = "Retrieving profile";

				// The inputs are cleared, and a fresh profile holds only the id and agency until
				// the reply fills in the rest. If the reply never comes, the profile page is not
				// opened.
				ClearProfileInput();
				mySkillProfile = new SkillLocalProfile();
				mySkillProfile.SkillId = skillId;
				mySkillProfile.AgencyId = agencyId;

				WIGetSkill wi_GetSkill = new WIGetSkill(skillId, 5, 1, 1);
				wi_GetSkill.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetSkill_OnWorkItemComplete);
				wi_GetSkill.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetSkill_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi_GetSkill);
			}
			catch (Exception exc)
			{
				myLog.Error("GetSkill failed.", exc);
			}
		}

		private void wiGetSkill_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			lblSearchMsg.ForeColor = Color.Red;
			lblSearchMsg.Text = "Get Skill Profile failed.";
		}

		private void wiGetSkill_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{	
			if (e.Result == null) return;

			SkillProfile myResult = (SkillProfile)e.Result;
			// The requested id is kept when the reply has none. Name, status and description are
			// always overwritten with whatever the reply holds.
			if (myResult.skillId != null)
			{
				mySkillProfile.SkillId = myResult.skillId;
			}
			mySkillProfile.SkillName = myResult.skillName;
			mySkillProfile.Status = myResult.status;
			mySkillProfile.SkillDescr = myResult.description;
			DisplaySkillProfile();
		}
		#endregion
		#region Skill Search Results
		private void AddSkillSearchResults(SkillLocalProfile[] skills)
		{
			try
			{
				lock (c1grdResults)
				{
					// Redraw is turned off for the loop, so the grid repaints only once. Because
					// AddItem appends, the row count read just before the call is the new row's
					// index. For example, with one fixed row and two results, Count is 3, so the
					// next skill lands at row 3.
					c1grdResults.Redraw = false;
					foreach (SkillLocalProfile s in skills)
					{
						int rowPos = c1grdResults.Rows.Count;
						c1grdResults.AddItem(new object[] { s.SkillName, s.Status });
						// cmdShowProfile_Click reads the skill id back from UserData, so every row
						// added here must carry one.
						c1grdResults.Rows[rowPos].UserData = s.SkillId;
					}
					c1grdResults.Redraw = true;
					c1grdResults.AutoSizeCols();
				}
			}
			catch (Exception exc)
			{
				myLog.Error("AddSkillSearchResults failed", exc);
			}
		}
		#endregion
		#endregion
		#endregion
		#region Profile Manipulation
		private void ClearProfileInput()
		{
			txtProfileDescr.Text = String.Empty;
			txtProfileName.Text = String.Empty;
		}

		private void DisableProfileInput()
		{
			txtProfileDescr.ReadOnly = true;
			txtProfileName.ReadOnly = true;
		}

		private void EnableProfileInput()
		{
			txtProfileDescr.ReadOnly = false;
			txtProfileName.ReadOnly = false;
		}

		private void DisplaySkillProfile()
		{
			try
			{
				// The profile always opens read-only. Callers that need editing, such as
				// CreateNewSkill and the Modify branch, re-enable input afterwards.
				DisableProfileInput();
				this.lblProfileInfo.Text = String.Empty;

				//launch skill profile tab page
				c1dtpSkill.TabVisible = true;
				c1DockTabSkillAdmin.SelectedTab = c1dtpSkill;

				//populate fields
				this.lblProfileStatus.Text = mySkillProfile.Status;
				this.txtProfileName.Text = mySkillProfile.SkillName;
				this.txtProfileDescr.Text = mySkillProfile.SkillDescr;

				//show the selected agency name.
				if (mySkillProfile.AgencyId != null && mySkillProfile.AgencyId != String.Empty)
				{
					// The agency label copies the search combo's current text; it does not look up
					// a name from AgencyId.
					this.lblProfileAgency.Text = c1cboSearchAgency.Text;
				}


				// Status strings drive the buttons. "inactive" disables the save button and
				// relabels Deactivate as Activate. "NEW" keeps Modify enabled but disables
				// Deactivate. Any other status, such as "active", enables both buttons.
				if (mySkillProfile.Status == "inactive")
				{
					this.cmdSaveModifyProfile.Enabled = false;
					this.cmdDeactivate.Text = "Activate";
				}
				else
				{
					this.cmdSaveModifyProfile.Text = "Modify";
					this.cmdSaveModifyProfile.Enabled = true;
					this.cmdDeactivate.Text = "Deactivate";

					if (mySkillProfile.Status == "NEW")
					{
						this.cmdDeactivate.Enabled = false;
					}
					else
					{
						this.cmdDeactivate.Enabled = true;
					}
				}
			}
			catch (Exception exc)
			{
				myLog.Error("DisplaySkillProfile failed.", exc);
			}
		}
		#endregion
		#region Show Profile Events
		private void cmdShowProfile_Click(object sender, EventArgs e)
		{
			try
			{
				lblSearchMsg.ForeColor = Color.DarkBlue;
				lblSearchMsg.Text = "";
				//abort if no list item is selected
				if (this.c1grdResults.Row < 1)
				{
					this.cmdShowProfile.Enabled = false;
					return;
				}

				//otherwise display the skill
				lblSearchMsg.ForeColor = Color.DarkBlue;
				lblSearchMsg.Text = "Retrieving profile";
				// The skill id comes from the UserData that AddSkillSearchResults stored on the
				// row.
				this.GetSkill(this.c1grdResults.Rows[this.c1grdResults.Row].UserData.ToString());
			}
			catch (Exception exc)
			{
				myLog.Error("cmdShowSkillProfile_Click failed.", exc);
			}
		}

		private void c1grdSkills_SelChange(object sender, EventArgs e)
		{
			// Show Profile is enabled only when the selected row carries a skill id.
			if (c1grdResults.Row < 0) return;

			if (this.c1grdResults.Rows[this.c1grdResults.Row].UserData != null)
				this.cmdShowProfile.Enabled = true;
		}

		private void c1cboSearchAgency_SelectedValueChanged(object sender, EventArgs e)
		{
			// A different agency makes the shown results stale, so they are dropped.
			ClearSearchResults();
		}

		private void cmdCancelProfile_Click(object sender, EventArgs e)
		{
			try
			{
				// Restores the status label colour that the deactivate confirm step turned red.
				this.lblProfileStatus.ForeColor = this.lblProfileAgency.ForeColor;

				// The text reset matters because cmdSaveModifyProfile_Click uses the button text
				// as its mode flag.
				this.cmdSaveModifyProfile.Text = "Modify";
				this.DisplayStatus = AdminDisplayStatus.ReadOnly;
				this.HandleSkillProfileControls();
				this.c1DockTabSkillAdmin.SelectedTab = c1dtpSkillSearch;
				c1dtpSkill.TabVisible = false;
			}
			catch (Exception exc)
			{
				myLog.Error("cmdCancelProfile_Click failed.", exc);
			}
		}

		private void HandleSkillProfileControls()
		{
			// Each listed state sets the inputs' read-only flag and both buttons together.
			// ReadOnly enables both buttons without looking at the skill's status. Any other
			// DisplayStatus leaves the controls as they are.
			switch (DisplayStatus)
			{
				case AdminDisplayStatus.Edit:
					{
						//This only should go if we are editing
						EnableProfileInput();
						this.cmdDeactivate.Enabled = false;
						this.cmdSaveModifyProfile.Enabled = true;
						break;
					}
				case AdminDisplayStatus.ReadOnly:
					{
						//This should only go when we are not editing
						DisableProfileInput();
						this.cmdDeactivate.Enabled = true;
						this.cmdSaveModifyProfile.Enabled = true;
						break;
					}
				case AdminDisplayStatus.Saving:
					{
						DisableProfileInput();
						this.cmdDeactivate.Enabled = false;
						this.cmdSaveModifyProfile.Enabled = false;
						break;
					}
			}
		}

		private void cmdSaveModifyProfile_Click(object sender, EventArgs e)
		{
			try
			{
				// The button text is the mode. "Modify" enters edit mode and turns the button into
				// "Save"; any other text validates the inputs and then persists them.
				if (this.cmdSaveModifyProfile.Text == "Modify")
				{
					//start an edit: flip Modify to Save and switch
					//input controls to write-enabled mode.
					DisplayStatus = AdminDisplayStatus.Edit;
					this.cmdSaveModifyProfile.Text = "Save";
					HandleSkillProfileControls();
				}
				else
				{
					//if we have an edit in progress (label text = save), validate the
					//screen and then save  or update.
					if (this.ValidateSkillProfileScreen())
					{
						// Only "NEW" creates and only "active" updates. Any other status passes
						// validation but sends nothing, and the page stays in edit mode.
						switch (this.mySkillProfile.Status)
						{
							case "NEW":
								// Saving locks the inputs and both buttons until the work item's
								// handler moves to ReadOnly on success or back to Edit on failure.
								DisplayStatus = AdminDisplayStatus.Saving;
								HandleSkillProfileControls();
								//create
								this.CreateSkill();
								break;
							case "active":
								DisplayStatus = AdminDisplayStatus.Saving;
								HandleSkillProfileControls();
								//update
								this.UpdateSkill();
								break;
						}
					}
				}
			}
			catch (Exception exc)
			{
				myLog.Error("cmdSaveModifyProfile_Click failed.", exc);
			}
		}
		#endregion
		#region Create and Update Skill Profile
		//data access functions
		private void CreateSkill()
		{
			try
			{
				lblProfileInfo.ForeColor = Color.DarkBlue;
				lblProfileInfo.Text = "Creating skill.";

				// The trimmed inputs are copied into the profile first, because the work item is
				// built from the profile and not from the text boxes.
				this.UpdateSkillLocalProfileFromInput();
				
				WICreateSkill wi_CreateSkill = new WICreateSkill(mySkillProfile.SkillName, mySkillProfile.SkillDescr, 5, 1, 1);
				wi_CreateSkill.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiCreateSkill_OnWorkItemComplete);
				wi_CreateSkill.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiCreateSkill_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi_CreateSkill);
			}
			catch (Exception exc)
			{
				myLog.Error("CreateSkill failed.", exc);
			}
		}
		
		private void wiCreateSkill_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// Returns to Edit so the user can correct the input and retry. The button still reads
			// "Save", so the next click saves again.
			DisplayStatus = AdminDisplayStatus.Edit;
			HandleSkillProfileControls();
			lblProfileInfo.ForeColor = Color.Red;
			if( e.ErrorDescr != String.Empty)
			{
				lblProfileInfo.Text = e.ErrorDescr;
			}
			else
			{
				lblProfileInfo.Text = "Create Skill failed.";
			}

		}

		private void wiCreateSkill_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			// The result is the new skill's id. Re-fetching it shows the status stored by the
			// service, and re-running the search adds the skill to the grid, provided the combo
			// still holds a non-blank agency.
			String skillId = (String)e.Result;

			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleSkillProfileControls();
			lblProfileInfo.ForeColor = Color.DarkBlue;
			lblProfileInfo.Text = "Skill Created.";
			
			this.cmdSaveModifyProfile.Text = "Modify";
			this.GetSkill(skillId);
			SearchSkills();
		}

		private void UpdateSkill()
		{
			try
			{
				lblProfileInfo.ForeColor = Color.DarkBlue;
				lblProfileInfo.Text = "Updating Skill.";

				this.UpdateSkillLocalProfileFromInput();

				WIUpdateSkill wi_UpdateSkill = new WIUpdateSkill(mySkillProfile.SkillId, mySkillProfile.SkillName, mySkillProfile.SkillDescr, 5, 1, 1);
				wi_UpdateSkill.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUpdateSkill_OnWorkItemComplete);
				wi_UpdateSkill.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUpdateSkill_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi_UpdateSkill);
			}
			catch (Exception exc)
			{
				myLog.Error("UpdateGlobalSkill failed.", exc);
			}
		}
		private void wiUpdateSkill_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			DisplayStatus = AdminDisplayStatus.Edit;
			HandleSkillProfileControls();
			lblProfileInfo.ForeColor = Color.Red;
			lblProfileInfo.Text = "Update Skill failed.";
		}

		private void wiUpdateSkill_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			// The id comes from the current profile, because the update reply is not read.
			String skillId = this.mySkillProfile.SkillId;

			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleSkillProfileControls();

			lblProfileInfo.ForeColor = Color.DarkBlue;
			lblProfileInfo.Text = "Agency Skill Updated.";
			
			this.cmdSaveModifyProfile.Text = "Modify";
			this.GetSkill(skillId);
			SearchSkills();
		}
		private void UpdateSkillLocalProfileFromInput()
		{
			try
			{
				// Trimming here matches the trimmed lengths checked during validation, so
				// whitespace-only input never reaches the service.
				mySkillProfile.SkillDescr = txtProfileDescr.Text.Trim();
				mySkillProfile.SkillName = txtProfileName.Text.Trim();
			}
			catch (Exception exc)
			{
				myLog.Error("UpdateSkillLocalProfileFromInput failed.", exc);
			}
		}
		#endregion
		#region Validate Profile Screen
		private bool ValidateSkillProfileScreen()
		{
			//Algorithm: clear out all previously set errors. Check to see if any non-nullable
			//fields are null or empty, handle if applicable. Focusses 
			//on the first failed validation for tabbing ability that follows logical order.
			bool result = true;
			// Old errors are cleared first, so a field that is now filled loses its icon. Both
			// checks always run, so both fields can be flagged at once. For example, a blank name
			// with description "x" flags only the name.
			ClearProfileErrorProviders();
			if (this.txtProfileName.Text.Trim().Length == 0)
			{
				lblProfileInfo.ForeColor = Color.Red;
				lblProfileInfo.Text = "Required information is missing.";
				skillNameErrorProvider.SetError(this.txtProfileName, "Skill Name is required.");
				result = false;
			}
			if (this.txtProfileDescr.Text.Trim().Length == 0)
			{
				lblProfileInfo.ForeColor = Color.Red;
				lblProfileInfo.Text = "Required information is missing.";
				skillDescrErrorProvider.SetError(this.txtProfileDescr, "Skill Description is required.");
				result = false;
			}

			//focus on bad input item
			if (!result)
			{
				FocusProfileFirstInvalidField();
			}
			return result;
		}

		private void FocusProfileFirstInvalidField()
		{
			//focus on controls in tab order
			if (skillNameErrorProvider.GetError(this.txtProfileName).Trim().Length > 0)
			{
				txtProfileName.Focus();
			}
			else if (skillDescrErrorProvider.GetError(this.txtProfileDescr).Trim().Length > 0)
			{
				txtProfileDescr.Focus();
			}
		}
		#endregion

		private void c1DockTabSkillAdmin_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Returning to the search page hides the profile page and resets to ReadOnly, which
			// drops any unsaved edit. Search is the pane's default button only while this page is
			// shown.
			if (c1DockTabSkillAdmin.SelectedTab == c1dtpSkillSearch)
			{
				lblSearchErr.Text = String.Empty;
				lblSearchMsg.Text = String.Empty;
				c1dtpSkill.TabVisible = false;
				DisplayStatus = AdminDisplayStatus.ReadOnly;
				HandleSkillProfileControls();
				this.myDefaultButton = this.cmdSearch;
			}
			else
			{
				//turn default button off
				this.myDefaultButton = null;
			}
		}

		private void cmdNewSkill_Click(object sender, EventArgs e)
		{
			CreateNewSkill();
		}

		private void CreateNewSkill()
		{
			// The same blank-selection rule as in SearchSkills applies: a new skill needs a
			// non-blank agency.
			if (c1cboSearchAgency.SelectedValue != null && c1cboSearchAgency.SelectedValue.ToString() != string.Empty)
			{
				lblSearchErr.Visible = false;

				string agencyId = c1cboSearchAgency.SelectedValue.ToString();
				mySkillProfile = new SkillLocalProfile("", "", agencyId, "", "NEW");

				// Order matters here. DisplaySkillProfile makes the inputs read-only, so
				// EnableProfileInput must come after it. The Edit state and the "Save" text then
				// send the next click down the create path.
				ClearProfileInput();
				DisplaySkillProfile();
				EnableProfileInput();

				myDisplayStatus = AdminDisplayStatus.Edit;
				cmdSaveModifyProfile.Text = "Save";
				HandleSkillProfileControls();
			}
			else
			{
				lblSearchErr.Visible = true;
			}
		}

	#region ErrorProvier Handling
		private void InitializeErrorProviders()
		{
			//Create profile error providers          

			skillNameErrorProvider = new ErrorProvider();
			// Each icon sits to the right of its box with 5 pixels of padding and never blinks.
			skillNameErrorProvider.SetIconAlignment(txtProfileName, ErrorIconAlignment.MiddleRight);
			skillNameErrorProvider.SetIconPadding(txtProfileName, 5);
			skillNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			skillDescrErrorProvider = new ErrorProvider();
			skillDescrErrorProvider.SetIconAlignment(txtProfileDescr, ErrorIconAlignment.MiddleRight);
			skillDescrErrorProvider.SetIconPadding(txtProfileDescr, 5);
			skillDescrErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
		}

		private void ClearProfileErrorProviders()
		{
			// Also clears the info label, so each validation pass starts with no message.
			lblProfileInfo.Text = "";
			skillNameErrorProvider.SetError(txtProfileName, "");
			skillDescrErrorProvider.SetError(txtProfileDescr, "");
		}
		#endregion

		#region activate/deactivate skill
		void DeactivateSkill()
		{
			try
			{
				// Uses the id of the profile on screen. The outcome arrives through the handlers
				// wired below.
				WIDeactivateSkill wi_DeactivateSkill = new WIDeactivateSkill(mySkillProfile.SkillId, 5, 1, 1);
				wi_DeactivateSkill.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiDeactivateSkill_OnWorkItemComplete);
				wi_DeactivateSkill.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiDeactivateSkill_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi_DeactivateSkill);
			}
			catch (Exception exc)
			{
				myLog.Error("DeactivateSkill failed.", exc);
			}
		}

		void ActivateSkill()
		{
			try
			{
				WIActivateSkill wi_ActivateSkill = new WIActivateSkill(mySkillProfile.SkillId, 5, 1, 1);
				wi_ActivateSkill.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiActivateSkill_OnWorkItemComplete);
				wi_ActivateSkill.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiActivateSkill_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi_ActivateSkill);
			}
			catch (Exception exc)
			{
				myLog.Error("ActivateSkill failed.", exc);
			}
		}

		private void wiActivateSkill_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// A failure returns to ReadOnly rather than Edit, because no text was being edited.
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleSkillProfileControls();

			lblProfileInfo.ForeColor = Color.Red;
			lblProfileInfo.Text = "Activate skill failed.";
		}

		private void wiActivateSkill_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			String skillId = mySkillProfile.SkillId;

			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleSkillProfileControls();

			lblProfileInfo.ForeColor = Color.DarkBlue;
			lblProfileInfo.Text = "Skill Activated.";
			this.cmdSaveModifyProfile.Text = "Modify";
			// As with create and update, the profile is re-fetched so the buttons match the new
			// status, and the search re-runs to refresh the Status column.
			this.GetSkill(skillId);
			SearchSkills();
		}

		private void wiDeactivateSkill_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleSkillProfileControls();

			lblProfileInfo.ForeColor = Color.Red;
			lblProfileInfo.Text = "Deactivate skill failed.";
		}

		private void wiDeactivateSkill_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			String skillId = mySkillProfile.SkillId;

			DisplayStatus = AdminDisplayStatus.ReadOnly;
			HandleSkillProfileControls();

			lblProfileInfo.ForeColor = Color.DarkBlue;
			lblProfileInfo.Text = "Skill Deactivated.";
			this.cmdSaveModifyProfile.Text = "Modify";
			this.GetSkill(skillId);
			SearchSkills();
		}


		private void cmdDeactivate_Click(object sender, EventArgs e)
		{
			// Saving disables both buttons first. The confirm-request branch below re-enables
			// Deactivate, so the second click is still possible.
			DisplayStatus = AdminDisplayStatus.Saving;
			HandleSkillProfileControls();
			// Deactivation takes two clicks. The first click on an active skill only relabels the
			// button "Confirm" and shows a red warning in the status label. The second click sends
			// the request. For a skill that is not active, one click activates it at once.
			if (this.cmdDeactivate.Text == "Confirm")
			{
				if (mySkillProfile.Status == "active")
				{
					this.DeactivateSkill();
					// The button text changes before any reply arrives. The success handlers
					// re-fetch the profile, and DisplaySkillProfile then sets the final text from
					// the fetched status.
					this.cmdDeactivate.Text = "Activate";
					this.lblProfileStatus.ForeColor = lblProfileAgency.ForeColor;
				}
			}
			else
			{
				if (mySkillProfile.Status == "active")
				{
					this.cmdDeactivate.Text = "Confirm";
					this.cmdDeactivate.Enabled = true;
					this.lblProfileStatus.ForeColor = Color.Red;
					this.lblProfileStatus.Text = "Confirm inactive";
				}
				else
				{
					this.ActivateSkill();
					this.cmdDeactivate.Text = "Deactivate";
				}
			}
		}
		#endregion
	}
}
