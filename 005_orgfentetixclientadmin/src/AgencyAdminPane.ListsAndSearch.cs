/*
 * Drives the agency admin pane: finding agencies, loading the pick lists and saving a selected
 * agency's profile. Every server call is a work item. Its complete and failed handlers are
 * attached first, then it is queued on the CMCFManager work item queue, and the result comes back
 * through those handlers. Most handlers set DisplayStatus and call HandleAgencyProfileControls,
 * which turns DisplayStatus into the enabled and read-only state of the profile controls. The
 * handlers share myAgencyProfile, myAllRoles and myAllSkills, the search grid and the two status
 * labels.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using C1.Win.C1Command;
using C1.Win.C1Sizer;
using C1.Win.C1FlexGrid; 
using C1.Win.C1List; 
using C1.Win.C1Input;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.gui;
using org.fentetix.client.common;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.common.workItems;
using org.fentetix.client.ws.AgencyAdminAPI;
using NetTrek = org.fentetix.client.directory;

namespace org.fentetix.client.admin
{
	public partial class AgencyAdminPane : AdminPane
	{

		#region Class Specific Methods

		/// <summary>
		/// Turns the current DisplayStatus into control states. Edit opens the info, roles and
		/// skills inputs. LE settings fields and the ORI remove and save buttons open only while an
		/// ORI row is selected. With no row selected, only add-new is turned on. ReadOnly and
		/// Saving both lock the inputs. They differ only in the deactivate and save/modify buttons.
		/// Any other status changes nothing.
		/// </summary>
		void HandleAgencyProfileControls()
		{
			switch(this.DisplayStatus)
			{
				case AdminDisplayStatus.Edit:

					this.EnableAgencyInfoTabInput();
					this.EnableRolesInput();
					this.EnableSkillsInput();
					
					// With no ORI selected, the LE fields keep whatever read-only state they
					// already had.
					if(this.lstOris.SelectedIndex > -1) 
					{
						this.EnableLESettingsInput();
						
						this.cmdAddNewOri.Enabled = true;
						this.cmdRemoveOri.Enabled = true;
						this.cmdSaveOri.Enabled = true;
					}
					else
					{
						this.cmdAddNewOri.Enabled = true;
					}

					// Deactivation is blocked while edits are pending.
					this.cmdDeactivate.Enabled = false; 
					this.cmdSaveModifyProfile.Enabled = true; 

					break;

				case AdminDisplayStatus.ReadOnly:

					this.DisableAgencyInfoTabInput();
					this.DisableRolesInput();
					this.DisableSkillsInput();
					this.DisableLESettingsInput();
					
					// The save/modify button stays usable here so the user can enter Edit again.
					this.cmdDeactivate.Enabled = true; 
					this.cmdSaveModifyProfile.Enabled = true; 


					break;

				case AdminDisplayStatus.Saving:

					this.DisableAgencyInfoTabInput();
					this.DisableRolesInput();
					this.DisableSkillsInput();
					this.DisableLESettingsInput();

					// Both command buttons go off so a save in progress can't be sent a second
					// time.
					this.cmdDeactivate.Enabled = false; 
					this.cmdSaveModifyProfile.Enabled = false; 

					break;
			}
		}
		
		void EnableRolesInput()
		{
			this.lstRolesList.Enabled = true;
			this.lstSelRolesList.Enabled = true;
			this.cmdRolesAdd.Enabled = true;
			this.cmdRolesRemove.Enabled = true;
		}
		
		/// <summary>
		/// Only the move buttons are turned off. The two list boxes keep whatever Enabled state
		/// they had.
		/// </summary>
		void DisableRolesInput()
		{
			this.cmdRolesAdd.Enabled = false;
			this.cmdRolesRemove.Enabled = false;
		}
		
		void EnableSkillsInput()
		{
			this.lstSkillsList.Enabled = true;
			this.lstSelSkillsList.Enabled = true;
			this.cmdSkillsAdd.Enabled = true;
			this.cmdSkillsRemove.Enabled = true;
		}
		
		void DisableSkillsInput()
		{
			this.cmdSkillsAdd.Enabled = false;
			this.cmdSkillsRemove.Enabled = false;
		}
		
		
		void EnableLESettingsInput()
		{
			this.c1cboOriType.ReadOnly = false;
			this.txtOri.ReadOnly = false;
			this.txtOriDescr.ReadOnly = false;
		}
		
		/// <summary>
		/// Besides locking the fields, this turns off all three ORI buttons. That is why the
		/// ReadOnly and Saving branches need no separate button code for ORIs.
		/// </summary>
		void DisableLESettingsInput()
		{
			this.c1cboOriType.ReadOnly = true;
			this.txtOri.ReadOnly = true;
			this.txtOriDescr.ReadOnly = true;
			this.cmdAddNewOri.Enabled = false;
			this.cmdRemoveOri.Enabled = false;
			this.cmdSaveOri.Enabled = false;
		}
		
		
		/// <summary>
		/// Shows the selected ORI in the edit fields. It takes the selected ListItem's Value and
		/// looks it up by oriId in myAgencyProfile.ORI. Selecting a row always ends any pending
		/// new-ORI entry (label hidden, myEditingOri false) and clears the LE error providers.
		/// Exceptions are only logged.
		/// </summary>
		private void lstOris_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.lblNewOri.Visible = false;
				this.myEditingOri = false;
				this.ClearLeSettingsErrorProviders();
				
				// An empty selection blanks the fields and refreshes controls, so the ORI buttons
				// fall back to add-new only.
				if(this.lstOris.SelectedIndex < 0)
				{
					this.txtOri.Text = String.Empty;
					this.txtOriDescr.Text = String.Empty;
					this.c1cboOriType.SelectedIndex = -1;
					this.HandleAgencyProfileControls();

					return;
				}

				string id = String.Empty;
				id = ((ListItem)(this.lstOris.Items[this.lstOris.SelectedIndex])).Value;
				// Linear search; the first matching id wins. If nothing matches, the fields keep
				// their previous text.
				foreach(ORI ori in this.myAgencyProfile.ORI)
				{
					if(ori.oriId == id)
					{
						this.txtOri.Text = ori.oriValue;
						this.txtOriDescr.Text = ori.oriDescription;
						
						// A null, empty or whitespace-only type clears the combo instead of
						// setting a value that has no entry.
						if(ori.oriType != null && ori.oriType.Trim() != String.Empty)
						{
							this.c1cboOriType.SelectedValue = ori.oriType;
						}
						else
						{
							this.c1cboOriType.SelectedIndex = -1;
						}
						break;
					}
				}
				
				// Runs after the fields are filled, so that in Edit the newly selected row opens
				// the LE inputs and ORI buttons.
				this.HandleAgencyProfileControls();
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("lstOris_SelectedIndexChanged failed.",ex);
			}
		}
		
		/// <summary>
		/// Prepares the LE tab for entering a new ORI. It blanks the fields, drops the list
		/// selection and then unlocks the fields directly, without going through
		/// HandleAgencyProfileControls.
		/// </summary>
		private void cmdAddNewOri_Click(object sender, System.EventArgs e)
		{
			this.ClearLeSettingsErrorProviders();
			this.txtOri.Text = String.Empty;
			this.txtOriDescr.Text = String.Empty;
			this.lstOris.SelectedIndex = -1;
			this.c1cboOriType.SelectedIndex = -1;
			
				// These steps come after the selection reset. If that reset raises
				// lstOris_SelectedIndexChanged, its hiding of lblNewOri and its control refresh
				// are then overridden.
				this.cmdAddNewOri.Enabled = true;
				this.cmdSaveOri.Enabled = true;
			this.lblNewOri.Visible = true;
			this.txtOri.ReadOnly = false;
			this.txtOriDescr.ReadOnly = false;
			this.c1cboOriType.ReadOnly = false;

			// Clears any earlier success or failure message, and resets the colour for the next
			// one.
			this.lblProfileInfo.ForeColor = Color.DarkBlue;
			this.lblProfileInfo.Text = String.Empty;
			this.txtOri.Focus();
		}
		
		private string CombineFullName()
		{
			return null;
		}
		
		/// <summary>
		/// Builds "Last, First", then adds " Middle" and ", Suffix" when present. Example: ("A",
		/// "B", "C", "Jr") gives "C, A B, Jr"; ("A", "", "C", "") gives "C, A".
		/// </summary>
		private string CombineFullName(string firstName, string midName, string lastName, string suffix)
		{
			string ret = String.Empty;

			ret = lastName + ", " + firstName;
			// A whitespace-only middle name or suffix counts as missing. Non-blank values are
			// appended untrimmed.
			if(midName.Trim().Length > 0)
			{
				ret = ret + " " + midName;
			}
			
			if(suffix.Trim().Length > 0)
			{
				ret = ret + ", " + suffix;
			}

			return ret;
		}

		/// <summary>
		/// Saves only the tab currently shown in c1DockTabAgencyProfile. Info, roles and skills
		/// report back through their own work item handlers. The LE settings save returns a bool
		/// directly, so a failure there is handled right here.
		/// </summary>
		void UpdateAgencyProfile()
		{
			if(this.c1DockTabAgencyProfile.SelectedTab == this.c1dtpInfo)
			{
			this.UpdateAgency();
			}

			if(this.c1DockTabAgencyProfile.SelectedTab == this.c1dtpRoles)
			{
			this.SetAgencyRoles();
			}

			if (this.c1DockTabAgencyProfile.SelectedTab == this.c1dtpSkills)
			{
			this.SetAgencySkills();
			}

			if (this.c1DockTabAgencyProfile.SelectedTab == this.c1dtpLESettings)
			{
				// A failed ORI save puts the pane back into Edit so the user can correct the input
				// and retry.
				if(!this.SaveUpdateOri())
				{
					this.DisplayStatus = AdminDisplayStatus.Edit;
					this.HandleAgencyProfileControls();
				}
			}
		}
		
		/// <summary>
		/// Sends the edited agency to the server. With no agency loaded it does nothing. Otherwise
		/// it writes the form values into the agency object via GetAgencyFromInput and queues the
		/// update. The profile tab pane stays disabled until one of the two handlers re-enables it.
		/// </summary>
		void UpdateAgency()
		{
			try
			{
				if(this.myAgencyProfile.agency == null)
					return;

				this.c1dtpAgencyProfile.Enabled = false;
				this.myAgencyProfile.agency = this.GetAgencyFromInput(this.myAgencyProfile.agency);
				WIUpdateAgency wi = new WIUpdateAgency(this.myAgencyProfile.agency,
					5, 2, 0);
				// The handlers are attached before the item is queued, so a fast completion can't
				// be missed. The same order is kept for every work item here.
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiUpdateAgency_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiUpdateAgency_OnWorkItemFailed);
				org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("UpdateAgencyProfile failed.",ex);
			}
		}
		
		/// <summary>
		/// After a successful update the pane returns to ReadOnly and the button reads "Modify"
		/// again. The shared agency list is fetched again and the current search re-run, so the
		/// grid shows the edited values.
		/// </summary>
		private void wiUpdateAgency_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				this.DisplayStatus = AdminDisplayStatus.ReadOnly;
				this.c1dtpAgencyProfile.Enabled = true;
				this.lblProfileInfo.ForeColor = Color.DarkBlue;
				this.lblProfileInfo.Text = "Agency Profile updated."; 
				this.HandleAgencyProfileControls();
				this.cmdSaveModifyProfile.Text = "Modify"; 
				
				//refresh search cache since changes occurred 
				org.fentetix.client.common.CommonTasksManager.GetInstance().GetAllAgencies(); 
				
				//perform search again to update changes 
				this.SearchAgencies(); 
			

			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("wiUpdateAgency_OnWorkItemComplete failed.",ex);
			}
		}

		/// <summary>
		/// Returns to Edit so the user's input stays editable for another try. The label shows a
		/// short message and its tooltip carries the exception text.
		/// </summary>
		private void wiUpdateAgency_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			this.DisplayStatus = AdminDisplayStatus.Edit; 
			this.c1dtpAgencyProfile.Enabled = true; //unlock gui for user 
			this.lblProfileInfo.ForeColor = Color.Red;
			this.lblProfileInfo.Text = "Update failed."; 
			this.HandleAgencyProfileControls();
			myToolTip.SetToolTip(lblProfileInfo, e.Exception.Message); 
			
			
		}

		/// <summary>
		/// Sends the full set of role ids now in the selected list for this agency. If no agency is
		/// loaded, reading agencyId throws and the catch only logs.
		/// </summary>
		private void SetAgencyRoles()
		{
			try
			{
				string[] roleIds = this.GetRoleIdsFromInput();
				WISetAgencyRoles wi = new WISetAgencyRoles(this.myAgencyProfile.agency.agencyId, 
					roleIds, 5, 1, 0);
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiSetAgencyRoles_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiSetAgencyRoles_OnWorkItemFailed);
				org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("SetAgencyRoles failed.",ex);
			}
		}
		
		/// <summary>
		/// Same ReadOnly hand-back as a successful agency update, but without refreshing the cache
		/// or the search.
		/// </summary>
		private void wiSetAgencyRoles_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
				this.lblProfileInfo.ForeColor = Color.DarkBlue;
				this.lblProfileInfo.Text = "Roles updated."; 
				this.cmdSaveModifyProfile.Text = "Modify"; 
				this.DisplayStatus = AdminDisplayStatus.ReadOnly; 
				this.HandleAgencyProfileControls();
		}

		private void wiSetAgencyRoles_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			this.lblProfileInfo.ForeColor = Color.Red;
			this.lblProfileInfo.Text = "Set roles failed.";
			myToolTip.SetToolTip(lblProfileInfo, e.Exception.Message); 
			this.DisplayStatus = AdminDisplayStatus.Edit; 
			this.HandleAgencyProfileControls();
		}

		/// <summary>
		/// Skills counterpart of SetAgencyRoles: the whole selected skill id set is sent, and a
		/// missing agency ends in a logged exception.
		/// </summary>
		private void SetAgencySkills()
		{
			try
			{
				string[] skillIds = this.GetSkillIdsFromInput();
				WISetAgencySkills wi = new WISetAgencySkills(this.myAgencyProfile.agency.agencyId, 
					skillIds, 5, 1, 0);
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiSetAgencySkills_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiSetAgencySkills_OnWorkItemFailed);
				org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("SetAgencySkills failed.",ex);
			}
		}
		
		private void wiSetAgencySkills_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			this.lblProfileInfo.ForeColor = Color.DarkBlue;
			this.lblProfileInfo.Text = "Skills updated.";
			this.cmdSaveModifyProfile.Text = "Modify"; 
			this.DisplayStatus = AdminDisplayStatus.ReadOnly; 
			this.HandleAgencyProfileControls();
			
		}

		/// <summary>
		/// Mirrors the roles failure path: Edit status, red label and the exception text as a
		/// tooltip.
		/// </summary>
		private void wiSetAgencySkills_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{

			this.lblProfileInfo.ForeColor = Color.Red;
			this.lblProfileInfo.Text = "Set skills failed.";
			this.myToolTip.SetToolTip(lblProfileInfo, e.Exception.Message); 

			this.DisplayStatus = AdminDisplayStatus.Edit; 
			this.HandleAgencyProfileControls();
		}
	

		/// <summary>
		/// Prints one page holding a snapshot of the pane. pd_PrintPage never sets HasMorePages, so
		/// the document ends after the first page.
		/// </summary>
		private void PrintTabPage()
		{
			PrintDocument pd = new PrintDocument();
			pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
			pd.Print();
		}
		#endregion

		#region Ini Controls
		/// <summary>
		/// Requests the full skill catalogue. The result fills myAllSkills and the available skills
		/// list in the complete handler.
		/// </summary>
		private void GetAllSkills()
		{
			try
			{
				WIGetAllSkills wi = new WIGetAllSkills(false, 5, 1, 0);
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiGetAllSkills_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiGetAllSkills_OnWorkItemFailed);
				org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("GetAllSkills failed.", ex);
			}
		}
		
		/// <summary>
		/// A failed lookup is only logged. The skill lists keep whatever they held before.
		/// </summary>
		private void wiGetAllSkills_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			AgencyAdminPane.myLog.Error("wiGetAllSkills failed.", e.Exception);
		}

		/// <summary>
		/// The result must be a SystemAdminAPI Skill array, unlike roles, which come as SearchAPI
		/// types. A different type throws on the cast and is logged. A null result leaves
		/// myAllSkills and the list untouched.
		/// </summary>
		private void wiGetAllSkills_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				org.fentetix.client.ws.SystemAdminAPI.Skill[] allSkills = (org.fentetix.client.ws.SystemAdminAPI.Skill[])e.Result;
				if(allSkills == null)
					return;
				
				// Each skill becomes a ListItem of display name and id. Example: two skills give a
				// two-item array filled at indexes 0 and 1.
				ListItem[] temp = new ListItem[allSkills.Length];
				int i = 0;
				
				foreach(org.fentetix.client.ws.SystemAdminAPI.Skill skill in allSkills)
				{
					temp[i++] = new ListItem(skill.skillName, skill.skillId);
				}
				
				this.myAllSkills = temp;
				this.PopulateAllSkillsList();
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("wiGetAllSkills_OnWorkItemComplete failed.", ex);
			}
		}

		/// <summary>
		/// Requests all roles. The complete handler stores them in myAllRoles, which
		/// PreSelectSystemUserRole also reads later.
		/// </summary>
		private void GetAllRoles()
		{
			try
			{
				WIGetAllRoles wi = new WIGetAllRoles(5, 1, 0);
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiGetAllRoles_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiGetAllRoles_OnWorkItemFailed);
				org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("GetAllRoles failed.", ex);
			}
		}
		
		private void wiGetAllRoles_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			AgencyAdminPane.myLog.Error("wiGetAllRoles failed.", e.Exception);
		}

		/// <summary>
		/// Turns the SearchAPI roles into name/id ListItems, keeps them in myAllRoles and fills the
		/// available roles list. A null result changes nothing.
		/// </summary>
		private void wiGetAllRoles_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				org.fentetix.client.ws.SearchAPI.Role[] allRoles = (org.fentetix.client.ws.SearchAPI.Role[])e.Result;
				if(allRoles == null)
					return;

				
				ListItem[] temp = new ListItem[allRoles.Length];
				int i = 0;
					
				foreach(org.fentetix.client.ws.SearchAPI.Role role in allRoles)
				{
					temp[i++] = new ListItem(role.roleName, role.roleId);
				}
				
				this.myAllRoles = temp;
				this.PopulateAllRolesList();
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("wiGetAllRoles_OnWorkItemComplete failed.", ex);
			}
		}

		/// <summary>
		/// Adds every cached role to the available list via AddAvailableListBoxEntry, which is
		/// given both lists. Nothing is cleared in this method. With no roles it adds a single "No
		/// Roles" entry whose value is empty.
		/// </summary>
		private void PopulateAllRolesList()
		{
			try
			{
				if(this.myAllRoles != null && this.myAllRoles.Length > 0)
				{
					foreach(ListItem role in this.myAllRoles)
					{
						this.AddAvailableListBoxEntry(this.lstRolesList, 
							this.lstSelRolesList, role.Text, role.Value);
					}
				}
				else
				{
					this.AddAvailableListBoxEntry(this.lstRolesList, 
						this.lstSelRolesList, "No Roles", String.Empty);
				}
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("PopulateAllRolesList failed.", ex);
			}
		}
		
		/// <summary>
		/// Moves each role named "SYSTEM USER" (upper-case comparison, so any casing) into the
		/// selected list. Every match is moved. If the roles haven't arrived yet, only the "No
		/// Roles" placeholder is added.
		/// </summary>
		private void PreSelectSystemUserRole()
		{
			try
			{
				if(this.myAllRoles != null && this.myAllRoles.Length > 0)
				{
					foreach(ListItem role in this.myAllRoles)
					{
						if(role.Text.ToUpper() == "SYSTEM USER")
						{
							this.SelectListBoxEntry(this.lstRolesList, 
								this.lstSelRolesList, role.Text, role.Value);
						}
					}
				}
				else
				{
					this.AddAvailableListBoxEntry(this.lstRolesList, 
						this.lstSelRolesList, "No Roles", String.Empty);
				}
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("PreSelectSystemUserRole failed.", ex);
			}
		}
		
		/// <summary>
		/// Skills version of PopulateAllRolesList, with "No Skills" as the empty placeholder.
		/// </summary>
		private void PopulateAllSkillsList()
		{
			try
			{
				if(this.myAllSkills != null && this.myAllSkills.Length > 0)
				{
					foreach(ListItem skill in this.myAllSkills)
					{
						this.AddAvailableListBoxEntry(this.lstSkillsList, 
							this.lstSelSkillsList, skill.Text, skill.Value);
					}
				}
				else
				{
					this.AddAvailableListBoxEntry(this.lstSkillsList, 
						this.lstSelSkillsList, "No Skills", String.Empty);
				}
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("PopulateAllSkillsList failed.", ex);
			}
		}

		/// <summary>
		/// Puts a "Retrieving data..." text in the location combo and disables it. It then asks for
		/// all disciplines, which fill both discipline combos.
		/// </summary>
		private void GetAllDisciplines()
		{
			try
			{
				this.c1cboSearchLocation.Text = "Retrieving data...";
				this.c1cboSearchLocation.Enabled = false;
				
				WIGetAllDisciplines wi = new WIGetAllDisciplines(5, 1, 0);
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiGetAllDisciplines_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiGetAllDisciplines_OnWorkItemFailed);
				org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("GetAllDisciplines failed.", ex);
			}
		}
		
		private void wiGetAllDisciplines_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			AgencyAdminPane.myLog.Error("wiGetAllDisciplines failed.", e.Exception);
		}

		/// <summary>
		/// Builds a discipline list whose first entry is blank with an empty value and is selected
		/// by default. Example: three disciplines give four items, and index 0 is the blank one. A
		/// second array with the same entries goes to the jurisdiction combo, so neither combo
		/// shares the other's array.
		/// </summary>
		private void wiGetAllDisciplines_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				org.fentetix.client.ws.SearchAPI.Discipline[] discs = (org.fentetix.client.ws.SearchAPI.Discipline[])e.Result;
				if(discs != null && discs.Length > 0)
				{
					ListItem[] temp = new ListItem[discs.Length + 1];
					ListItem[] second = new ListItem[temp.Length];
					temp[0] = new ListItem("","");
					int i = 1;
					
					foreach(org.fentetix.client.ws.SearchAPI.Discipline disc in discs)
					{
						temp[i++] = new ListItem(disc.disciplineName, 
							disc.disciplineId);
					}
					
					Utils.PopulateC1Cbo(this.c1cboSearchDiscipline, temp);
					this.c1cboSearchDiscipline.SelectedIndex = 0;
					this.c1cboSearchDiscipline.Enabled = true;
					
					temp.CopyTo(second, 0);
					Utils.PopulateC1Cbo(this.c1cboJurisdictionDiscipline, second);
					this.c1cboJurisdictionDiscipline.SelectedIndex = 0;
					this.c1cboJurisdictionDiscipline.Enabled = true;
				}
				else
				{
					this.c1cboSearchDiscipline.Text = "No Disciplines";
					this.c1cboSearchDiscipline.Enabled = false;
					this.c1cboJurisdictionDiscipline.Text = "No Disciplines";
					this.c1cboJurisdictionDiscipline.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("wiGetAllDisciplines_OnWorkItemComplete failed.", ex);
			}
		}
		#endregion Ini Controls

		#region Methods for Working With Results
		/// <summary>
		/// Appends one grid row per agency: name, short name, state, trimmed jurisdiction (empty
		/// when null) and status. The agencyId goes into the row's UserData so later code can get
		/// the id from a row. Existing rows aren't removed here. SearchAgencies clears them before
		/// the request.
		/// </summary>
		private void PopulateAgenciesSearchResults(Agency[] agencies)
		{
			int index;

			try
			{
				// Locking the grid object serializes this with any other code that locks the same
				// grid.
				lock(this.c1grdAgencies)
				{
					// Redraw stays off during the batch, and columns are auto-sized once at the
					// end rather than per row.
					this.c1grdAgencies.Redraw = false;
					foreach(Agency agency in agencies)
					{
						// The row count taken before AddItem is the index the new row gets.
						// Example: with 3 rows, the new row is index 3.
						index = this.c1grdAgencies.Rows.Count;
						this.c1grdAgencies.AddItem(new object[] {
							agency.agencyName,
							agency.agencyShortName,
							agency.jurisdictionState,
							agency.jurisdiction == null ? String.Empty : agency.jurisdiction.Trim(),
							agency.status
						});
						
						this.c1grdAgencies.Rows[index].UserData = agency.agencyId;
					}
					this.c1grdAgencies.Redraw = true;
					this.c1grdAgencies.AutoSizeCols();
				}
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("AddAgenciesSearchResults failed",ex);
			}
		}
		#endregion

		#region Work Item Callback Methods
		/// <summary>
		/// Clears the "Searching..." text, then fills the grid. A null result leaves the grid empty
		/// and the show-profile button unchanged. An empty array adds no rows but still enables
		/// that button.
		/// </summary>
		private void wiUserSearchAgencies_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				this.lblSearchInfo.Text = string.Empty ; //Remove <<searching..>> message 
				
				Agency[] foundAgencies = (Agency[])e.Result;
				
				if(foundAgencies == null)
					return;
				
				this.PopulateAgenciesSearchResults(foundAgencies);
				this.cmdShowProfile.Enabled = true;
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("wiUserSearchAgencies_OnWorkItemComplete failed.", ex);
			}
		}
		
		private void wiUserSearchAgencies_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			this.lblSearchInfo.Text = "Search failed.";
			AgencyAdminPane.myLog.Error("Exception on wiUserSearchAgencies", e.Exception); 
		}
		#endregion Work Item Callback Methods

		#region Printing Methods
		/// <summary>
		/// Scales the pane to fit the printable margins and keeps its aspect ratio by using the
		/// smaller of the two ratios. It then centres the image. Example: an 800x600 pane with
		/// 650x900 margins gives ratios 0.8125 and 1.5. The image is then 650x487.5, placed at
		/// left+0 and top+206.25.
		/// </summary>
		private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			float hRatio  = (float)e.MarginBounds.Width / (float)this.Size.Width;
			float vRatio  = (float)e.MarginBounds.Height / (float)this.Size.Height;
			float minRatio = hRatio;
			if(hRatio > vRatio)
			{
				minRatio = vRatio;
			}

			float smaller_width  = this.Size.Width * minRatio;
			float smaller_height = this.Size.Height * minRatio;
			// MarginBounds.Width / 2 and Height / 2 are integer divisions, so an odd margin size
			// moves the image by half a unit.
			float img_x     = e.MarginBounds.Left + e.MarginBounds.Width / 2 - smaller_width / 2;
			float img_y     = e.MarginBounds.Top + e.MarginBounds.Height / 2 - smaller_height / 2;
			Bitmap bmp      = new Bitmap(this.Size.Width, this.Size.Height);
			Rectangle src = new Rectangle(new Point(0, 0), this.Size);
			RectangleF dst = new RectangleF(img_x, img_y, smaller_width, smaller_height);
						
			this.DrawToBitmap(bmp, src);
			e.Graphics.DrawImage(bmp, dst, src, GraphicsUnit.Pixel);
		}
		#endregion Printing Methods
		#region Toolbar Methods
		/// <summary>
		/// Queues deactivation of the given agency. Its handlers only set the profile label.
		/// DisplayStatus and the search grid are left as they are.
		/// </summary>
		void DeactivateAgency(string agencyId)
		{
			try
			{
				WIDeactivateAgency wi = new WIDeactivateAgency(agencyId, 5, 2, 0);
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiDeactivateAgency_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiDeactivateAgency_OnWorkItemFailed);
				org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("DeactivateAgency failed.", ex);
			}
		}
		
		private void wiDeactivateAgency_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			AgencyAdminPane.myLog.Error("wiDeactivateAgency failed.", e.Exception);
			this.lblProfileInfo.ForeColor = Color.Red;
			this.lblProfileInfo.Text = "Deactivate Failed.";
		}

		private void wiDeactivateAgency_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				this.lblProfileInfo.ForeColor = Color.DarkBlue;
				this.lblProfileInfo.Text = "Deactivated.";
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("wiDeactivateAgency_OnWorkItemComplete failed.", ex);
			}
		}
		
		#endregion
		#region UI Callbacks

		private void cmdAgencySearch_Click(object sender, System.EventArgs e)
		{
			this.SearchAgencies(); 
		}
		
		/// <summary>
		/// Clears old results, shows "Searching..." and reads the criteria. The name and short name
		/// are trimmed. Combo values are passed as the selected values cast to string, so the blank
		/// discipline entry passes an empty id. The grid is refilled in
		/// wiUserSearchAgencies_OnWorkItemComplete.
		/// </summary>
		private void SearchAgencies()
		{
			try
			{
					this.ClearSearchResults();
					this.lblSearchInfo.ForeColor = Color.DarkBlue;
					this.lblSearchInfo.Text = "Searching...";
					bool includeInactive = this.chkIncludeInactive.Checked;
					string agencyName = this.txtSearchName.Text.Trim();
					string agencyShortName = this.txtSearchShortName.Text.Trim();
					string agencyDisciplineId = (string)this.c1cboSearchDiscipline.SelectedValue;
					string agencyState = (string)this.c1cboSearchState.SelectedValue;
					string jurisdictionLocation = (string)this.c1cboSearchLocation.SelectedValue;
					WISearchAgencies wi = new WISearchAgencies(includeInactive, agencyName,
						agencyShortName, agencyDisciplineId, agencyState, 
						jurisdictionLocation, 5, 2, 0);
					wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiUserSearchAgencies_OnWorkItemComplete);
					wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiUserSearchAgencies_OnWorkItemFailed);
					org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
				
			}
			catch(Exception ex)
			{
				AgencyAdminPane.myLog.Error("SearchAgencies failed.",ex);
			}
		}
		
		/// <summary>
		/// Resets every search criterion and the results. Show-profile is turned off because no row
		/// remains to open.
		/// </summary>
		private void ClearSearchScreen()
		{
			txtSearchName.Text = "";
			txtSearchShortName.Text = "";
			
			c1cboSearchDiscipline.SelectedIndex = -1;
			c1cboSearchState.SelectedIndex = -1;
			c1cboSearchLocation.SelectedIndex = -1;
			chkIncludeInactive.Checked = false;
			lblSearchInfo.Text = "";
			
			this.ClearSearchResults();
			this.cmdShowProfile.Enabled = false;
		}

		#endregion UI Callbacks
	}
}
