/*
 * Gathers, validates and submits the agency profile form and handles the pane's list, combo, grid
 * and button events. Values flow from the text boxes, combos and the selected-role and
 * selected-skill lists into an Agency object and id arrays. CreateAgency and CreateOri hand these
 * to work items on the shared CMCFManager queue, and the completion and failure handlers then
 * re-enable the profile tab and set the status label. Validation clears the ErrorProviders, marks
 * each failing field, and focuses the first one in form order. The shared lblProfileInfo label
 * carries status and error text for all steps, and the agency's status string gates tab-change
 * prompts and ORI saves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1List;

using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf;
using org.fentetix.client.common;
using org.fentetix.client.directory;
using org.fentetix.client.gui;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.ws.AgencyAdminAPI;
using log4net;
using C1.Win.C1Command;
namespace org.fentetix.client.admin
{
	public partial class AgencyAdminPane : AdminPane
	{
		/// <summary>
		/// Copies the form into the given Agency and returns that same object. Each assignment runs
		/// in order inside one try, so if a step throws (for example, a combo with no selected
		/// value on the SelectedValue.ToString() calls), the exception is only logged. The agency
		/// then comes back with the earlier fields filled and the later ones unchanged.
		/// </summary>
		private Agency GetAgencyFromInput(Agency agency)
		{
			try
			{
				agency.agencyName = txtAgencyName.Text.Trim();
				agency.agencyShortName = txtAgencyShortName.Text.Trim();
				agency.agencyDiscription = txtAgencyDescr.Text.Trim();
				// Phone parts are joined without trimming or separators, so "555", "123" and
				// "4567" become "5551234567", and empty parts simply add nothing.
				agency.agencyPhone = txtAgencyPhoneNo1.Text + txtAgencyPhoneNo2.Text + txtAgencyPhoneNo3.Text;
				agency.agencyAlternatePhone = txtAgency2ndPhoneNo1.Text + txtAgency2ndPhoneNo2.Text + txtAgency2ndPhoneNo3.Text;
				agency.faxNumber = txtAgencyFaxNo1.Text + txtAgencyFaxNo2.Text + txtAgencyFaxNo3.Text;
				agency.addressStreet = txtAgencyAddress.Text.Trim();
				agency.addressCity = txtAgencyCity.Text.Trim();
				// The address state is optional; when nothing is selected the agency keeps
				// whatever addressState it already had.
				if (c1cboAgencyState.SelectedValue != null)
				{
					agency.addressState = c1cboAgencyState.SelectedValue.ToString();
				}
				agency.addressZip = txtAgencyZip.Text.Trim();
				agency.jurisdictionState = c1cboJurisdictionState.SelectedValue.ToString();
				agency.jurisdiction = c1cboJurisdictionLocation.SelectedValue.ToString();
				agency.disciplineId = c1cboJurisdictionDiscipline.SelectedValue.ToString();
			}
			catch (Exception exc)
			{
				myLog.Error("GetAgencyFromInput failed.", exc);
			}
			return agency;
		}

		/// <summary>
		/// Returns the values of the selected-roles list in display order, or null rather than an
		/// empty array when no role was chosen. For example, two entries with values "r1" and "r2"
		/// give { "r1", "r2" }. The result goes straight into the create work item.
		/// </summary>
		private string[] GetRoleIdsFromInput()
		{
			if (lstSelRolesList.Items.Count > 0)
			{
				string[] roleList = new string[lstSelRolesList.Items.Count];
				int i = 0;
				foreach (ListItem item in lstSelRolesList.Items)
				{
                    roleList[i++] = item.Value;
				}
				return roleList;
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// Same shape as GetRoleIdsFromInput, but for the selected-skills list: values in list
        /// order, or null when the list is empty.
        /// </summary>
        private string[] GetSkillIdsFromInput()
		{
			if (lstSelSkillsList.Items.Count > 0)
			{
				string[] skillList = new string[lstSelSkillsList.Items.Count];
				int i = 0;
				foreach (ListItem item in lstSelSkillsList.Items)
				{
                    skillList[i++] = item.Value;
				}
				return skillList;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Mirrors a label's current text into its tooltip, so the full text can also be read by
		/// hovering over the label.
		/// </summary>
		private void label_TextChanged(System.Object sender, System.EventArgs e)
		{
            myToolTip.SetToolTip(((System.Windows.Forms.Label)sender), ((System.Windows.Forms.Label)sender).Text);
		}

		/// <summary>
		/// Moves every selected entry from the available roles list to the selected roles list. The
		/// loop ends only when the source list has no selected item left, so it relies on each
		/// SelectListBoxEntry call taking the current entry out of that selection.
		/// </summary>
		private void cmdRolesAdd_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				while (lstRolesList.SelectedIndex >= 0)
				{
                    ListItem item = (ListItem)lstRolesList.Items[lstRolesList.SelectedIndex];
					SelectListBoxEntry(lstRolesList, lstSelRolesList, item.Text, item.Value);
				}
			}
			catch (Exception exc)
			{
                myLog.Error("Excepion adding item.", exc);
			}
		}

		/// <summary>
		/// Reverse of cmdRolesAdd_Click: moves selected entries from the selected roles list back
		/// to the available list until nothing is selected in the selected list.
		/// </summary>
		private void cmdRolesRemove_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				while (lstSelRolesList.SelectedIndex >= 0)
				{
                    ListItem item = (ListItem)lstSelRolesList.Items[lstSelRolesList.SelectedIndex];
					RemoveListBoxEntry(lstRolesList, lstSelRolesList, item.Text, item.Value);
				}
			}
			catch (Exception exc)
			{
                myLog.Error("Excepion adding item.", exc);
			}
		}

		/// <summary>
		/// Skills counterpart of cmdRolesAdd_Click, moving selected entries from the available
		/// skills list to the selected skills list one at a time.
		/// </summary>
		private void cmdSkillsAdd_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				while (lstSkillsList.SelectedIndex >= 0)
				{
                    ListItem item = (ListItem)lstSkillsList.Items[lstSkillsList.SelectedIndex];
					SelectListBoxEntry(lstSkillsList, lstSelSkillsList, item.Text, item.Value);
				}
			}
			catch (Exception exc)
			{
                myLog.Error("Excepion adding item.", exc);
			}
		}

		/// <summary>
		/// Skills counterpart of cmdRolesRemove_Click, returning selected entries to the available
		/// skills list.
		/// </summary>
		private void cmdSkillsRemove_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				while (lstSelSkillsList.SelectedIndex >= 0)
				{
                    ListItem item = (ListItem)lstSelSkillsList.Items[lstSelSkillsList.SelectedIndex];
					RemoveListBoxEntry(lstSkillsList, lstSelSkillsList, item.Text, item.Value);
				}
			}
			catch (Exception exc)
			{
                myLog.Error("Excepion adding item.", exc);
			}
		}

		/// <summary>
		/// Creates one ErrorProvider per validated field, with the icon 5 pixels to the right and
		/// no blinking. This must run before any Clear or Validate method, since those call
		/// SetError on these fields and would throw on null providers.
		/// </summary>
		private void InitializeErrorProviders()
		{
			agencyNameErrorProvider = new ErrorProvider();
            agencyNameErrorProvider.SetIconAlignment(this.txtAgencyName, ErrorIconAlignment.MiddleRight);
            agencyNameErrorProvider.SetIconPadding(this.txtAgencyName, 5);
			agencyNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			agencyShortNameErrorProvider = new ErrorProvider();
            agencyShortNameErrorProvider.SetIconAlignment(this.txtAgencyShortName, ErrorIconAlignment.MiddleRight);
            agencyShortNameErrorProvider.SetIconPadding(this.txtAgencyShortName, 5);
			agencyShortNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			contactNumberErrorProvider = new ErrorProvider();
            // For the phone, second phone and fax numbers, the error icon sits on the third part
            // box, because that is the rightmost of the three boxes.
            contactNumberErrorProvider.SetIconAlignment(this.txtAgencyPhoneNo3, ErrorIconAlignment.MiddleRight);
            contactNumberErrorProvider.SetIconPadding(this.txtAgencyPhoneNo3, 5);
			contactNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			contactNumber2ErrorProvider = new ErrorProvider();
            contactNumber2ErrorProvider.SetIconAlignment(this.txtAgency2ndPhoneNo3, ErrorIconAlignment.MiddleRight);
            contactNumber2ErrorProvider.SetIconPadding(this.txtAgency2ndPhoneNo3, 5);
			contactNumber2ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			faxNumberErrorProvider = new ErrorProvider();
            faxNumberErrorProvider.SetIconAlignment(this.txtAgencyFaxNo3, ErrorIconAlignment.MiddleRight);
            faxNumberErrorProvider.SetIconPadding(this.txtAgencyFaxNo3, 5);
			faxNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			jurisdictionStateErrorProvider = new ErrorProvider();
            jurisdictionStateErrorProvider.SetIconAlignment(this.c1cboJurisdictionState, ErrorIconAlignment.MiddleRight);
            jurisdictionStateErrorProvider.SetIconPadding(this.c1cboJurisdictionState, 5);
			jurisdictionStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			jurisdictionLocationErrorProvider = new ErrorProvider();
            jurisdictionLocationErrorProvider.SetIconAlignment(this.c1cboJurisdictionLocation, ErrorIconAlignment.MiddleRight);
            jurisdictionLocationErrorProvider.SetIconPadding(this.c1cboJurisdictionLocation, 5);
			jurisdictionLocationErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			disciplineErrorProvider = new ErrorProvider();
            disciplineErrorProvider.SetIconAlignment(this.c1cboJurisdictionDiscipline, ErrorIconAlignment.MiddleRight);
            disciplineErrorProvider.SetIconPadding(this.c1cboJurisdictionDiscipline, 5);
			disciplineErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			oriErrorProvider = new ErrorProvider();
            oriErrorProvider.SetIconAlignment(this.txtOri, ErrorIconAlignment.MiddleRight);
            oriErrorProvider.SetIconPadding(this.txtOri, 5);
			oriErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
		}

		/// <summary>
		/// Clears the status label and the agency-info field errors; setting an empty error string
		/// removes the icon from the control.
		/// </summary>
		private void ClearAgencyInfoErrorProviders()
		{
			lblProfileInfo.Text = string.Empty;
            agencyNameErrorProvider.SetError(this.txtAgencyName, "");
            agencyShortNameErrorProvider.SetError(this.txtAgencyShortName, "");
            contactNumberErrorProvider.SetError(this.txtAgencyPhoneNo3, "");
            contactNumber2ErrorProvider.SetError(this.txtAgency2ndPhoneNo3, "");
            faxNumberErrorProvider.SetError(this.txtAgencyFaxNo3, "");
            jurisdictionStateErrorProvider.SetError(this.c1cboJurisdictionState, "");
            jurisdictionLocationErrorProvider.SetError(this.c1cboJurisdictionLocation, "");
			disciplineErrorProvider.SetError(this.c1cboJurisdictionDiscipline, "");
		}

		/// <summary>
		/// Clears only the ORI field error along with the status label, so ORI validation does not
		/// disturb agency-info errors.
		/// </summary>
		private void ClearLeSettingsErrorProviders()
		{
            this.lblProfileInfo.Text = "";
            oriErrorProvider.SetError(this.txtOri, "");
		}

		private void ClearAllErrorProviders()
		{
			ClearAgencyInfoErrorProviders();
			ClearLeSettingsErrorProviders();
		}

		/// <summary>
		/// Checks the agency-info fields and returns false if any fails. Every check runs, not just
		/// the first failing one, so all bad fields get an icon at once, and each failure sets the
		/// same red summary text. Old errors are cleared first, so icons from an earlier run do not
		/// stay on fields that are now valid.
		/// </summary>
		private bool ValidateAgencyInfoScreen()
		{
			string invalidInputString = "Information missing";
			bool allFieldsValid = true;
			ClearAllErrorProviders();
			if (txtAgencyName.Text.Trim().Length == 0)
			{
				lblProfileInfo.ForeColor = System.Drawing.Color.Red;
				lblProfileInfo.Text = invalidInputString;
				agencyNameErrorProvider.SetError(txtAgencyName, "Agency Name is required.");
				allFieldsValid = false;
			}
			if (txtAgencyShortName.Text.Trim().Length == 0)
			{
				lblProfileInfo.ForeColor = System.Drawing.Color.Red;
				lblProfileInfo.Text = invalidInputString;
				agencyShortNameErrorProvider.SetError(txtAgencyShortName, "Agency Short Name is required.");
				allFieldsValid = false;
			}
            // The main phone number is required: the exchange and line parts must be present,
            // while the area code part may be empty.
            if (txtAgencyPhoneNo3.Text.Trim().Length == 0 || txtAgencyPhoneNo2.Text.Trim().Length == 0)
            {
                lblProfileInfo.ForeColor = System.Drawing.Color.Red;
                lblProfileInfo.Text = invalidInputString;
                contactNumberErrorProvider.SetError(txtAgencyPhoneNo3, "Agency Contact# is required.");
                allFieldsValid = false;
            }
            // Length rules for the main phone: line part at least 4 characters, exchange at least
            // 3, and area code either empty or at least 3. "", "555", "1234" passes; "555", "12",
            // "1234" fails. An empty part also fails these checks, so a missing number ends up
            // with the "invalid" message in place of the "required" one.
            if (txtAgencyPhoneNo3.Text.Trim().Length < 4 || txtAgencyPhoneNo2.Text.Trim().Length < 3 ||
                (txtAgencyPhoneNo1.Text.Trim().Length > 0 && txtAgencyPhoneNo1.Text.Trim().Length < 3))
            {
				lblProfileInfo.ForeColor = System.Drawing.Color.Red;
				lblProfileInfo.Text = invalidInputString;
				contactNumberErrorProvider.SetError(txtAgencyPhoneNo3, "Agency Contact# is invalid.");
				allFieldsValid = false;
			}
            // The second phone is optional: each part is checked only when it is non-empty, so
            // all-empty passes, and partly filled input passes as long as each filled part is long
            // enough.
            if (((txtAgency2ndPhoneNo3.Text.Trim().Length > 0 && txtAgency2ndPhoneNo3.Text.Trim().Length < 4) ||
                (txtAgency2ndPhoneNo2.Text.Trim().Length > 0 && txtAgency2ndPhoneNo2.Text.Trim().Length < 3) ||
                (txtAgency2ndPhoneNo1.Text.Trim().Length > 0 && txtAgency2ndPhoneNo1.Text.Trim().Length < 3)) == true)
			{
				lblProfileInfo.ForeColor = System.Drawing.Color.Red;
				lblProfileInfo.Text = invalidInputString;
				contactNumber2ErrorProvider.SetError(txtAgency2ndPhoneNo3, "Agency 2nd Contact# is invalid.");
				allFieldsValid = false;
			}
            // The fax number follows the same optional per-part rules as the second phone.
            if (((txtAgencyFaxNo3.Text.Trim().Length > 0 && txtAgencyFaxNo3.Text.Trim().Length < 4) ||
                (txtAgencyFaxNo2.Text.Trim().Length > 0 && txtAgencyFaxNo2.Text.Trim().Length < 3) ||
                (txtAgencyFaxNo1.Text.Trim().Length > 0 && txtAgencyFaxNo1.Text.Trim().Length < 3)) == true)
			{
				lblProfileInfo.ForeColor = System.Drawing.Color.Red;
				lblProfileInfo.Text = invalidInputString;
				faxNumberErrorProvider.SetError(txtAgencyFaxNo3, "Fax# is invalid.");
				allFieldsValid = false;
			}
            // The jurisdiction combos are checked by their displayed Text, not by SelectedValue.
            if (this.c1cboJurisdictionState.Text.Trim().Length == 0)
			{
				lblProfileInfo.ForeColor = System.Drawing.Color.Red;
				lblProfileInfo.Text = invalidInputString;
				jurisdictionStateErrorProvider.SetError(c1cboJurisdictionState, "Jurisdiction State is required.");
				allFieldsValid = false;
			}
            if (this.c1cboJurisdictionLocation.Text.Trim().Length == 0)
			{
				lblProfileInfo.ForeColor = System.Drawing.Color.Red;
				lblProfileInfo.Text = invalidInputString;
				jurisdictionLocationErrorProvider.SetError(c1cboJurisdictionLocation, "Jurisdiction Location is required.");
				allFieldsValid = false;
			}
			if (this.c1cboJurisdictionDiscipline.Text.Trim().Length == 0)
			{
				lblProfileInfo.ForeColor = System.Drawing.Color.Red;
				lblProfileInfo.Text = invalidInputString;
				disciplineErrorProvider.SetError(c1cboJurisdictionDiscipline, "Discipline is required.");
				allFieldsValid = false;
			}
			if (! allFieldsValid)
			{
				FocusAgencyFirstInvalidField();
			}
			return allFieldsValid;
		}

		/// <summary>
		/// Focuses the first field that has a non-blank error, checking in the same order as
		/// ValidateAgencyInfoScreen. For the phone and fax numbers, focus goes to the first part
		/// box even though the error is stored on the third.
		/// </summary>
		private void FocusAgencyFirstInvalidField()
		{
            if (agencyNameErrorProvider.GetError(txtAgencyName).Trim().Length > 0)
			{
				txtAgencyName.Focus();
				return;
			}
            if (agencyShortNameErrorProvider.GetError(txtAgencyShortName).Trim().Length > 0)
			{
				txtAgencyShortName.Focus();
				return;
			}
            if (contactNumberErrorProvider.GetError(txtAgencyPhoneNo3).Trim().Length > 0)
			{
                txtAgencyPhoneNo1.Focus();
				return;
			}
            if (contactNumber2ErrorProvider.GetError(txtAgency2ndPhoneNo3).Trim().Length > 0)
			{
                txtAgency2ndPhoneNo1.Focus();
				return;
			}
			if (faxNumberErrorProvider.GetError(txtAgencyFaxNo3).Trim().Length > 0)
			{
                txtAgencyFaxNo1.Focus();
				return;
			}
            if (jurisdictionStateErrorProvider.GetError(c1cboJurisdictionState).Trim().Length > 0)
			{
                this.c1cboJurisdictionState.Focus();
				return;
			}
            if (jurisdictionLocationErrorProvider.GetError(c1cboJurisdictionLocation).Trim().Length > 0)
			{
                this.c1cboJurisdictionState.Focus();
				return;
			}
            if (disciplineErrorProvider.GetError(c1cboJurisdictionDiscipline).Trim().Length > 0)
			{
                this.c1cboJurisdictionDiscipline.Focus();
				return;
			}
		}

		private void searchInput_TextChanged(object sender, EventArgs e)
		{
			ClearSearchResults();
		}

		/// <summary>
		/// Drops all data rows from the agency grid by cutting Rows.Count back to the fixed header
		/// row count, then re-fits the columns. The grid object itself is used as the lock, so
		/// other code that locks on it cannot change it during the reset.
		/// </summary>
		private void ClearSearchResults()
		{
			try
			{
				lock (c1grdAgencies)
				{
					c1grdAgencies.Rows.Count = c1grdAgencies.Rows.Fixed;
					c1grdAgencies.AutoSizeCols();
				}
			}
			catch (Exception exc)
			{
				myLog.Error("ClearSearchResults failed.", exc);
			}
		}

		/// <summary>
		/// If the chosen value starts with "XX", the selection moves to the next entry, so such
		/// entries cannot stay selected. Moving the index raises this event again for the new
		/// entry, so consecutive "XX" entries are skipped one after another.
		/// </summary>
		private void c1cboLocation_SelectedValueChanged(object sender, EventArgs e)
		{
			C1Combo cbo = (C1Combo)sender;
			if (cbo.SelectedValue != null)
			{
				if (cbo.SelectedValue.ToString().StartsWith("XX"))
				{
					cbo.SelectedIndex = cbo.SelectedIndex + 1;
				}
			}
		}

		private void cmdCancelAgencySearch_Click(object sender, EventArgs e)
		{
			this.c1dtpAgencySearch.TabVisible = false;
			CloseParentDockingTabPage();
		}

		/// <summary>
		/// Errors from cancelling are only logged; the user gets no message.
		/// </summary>
		private void cmdCancelProfile_Click(object sender, EventArgs e)
		{
			try
			{
				CancelAgencyProfile();
			}
			catch (Exception exc)
			{
				myLog.Error("cmdCancelProfile_Click failed.", exc);
			}
		}

		/// <summary>
		/// Leaves edit mode: the pane is set read-only, errors are cleared, the button reads
		/// "Modify" again, and the user is returned to the search tab while the profile tab is
		/// hidden.
		/// </summary>
		private void CancelAgencyProfile()
		{
			this.DisplayStatus = AdminDisplayStatus.ReadOnly;
			ClearAllErrorProviders();
            this.cmdSaveModifyProfile.Text = "Modify";
			HandleAgencyProfileControls();
			c1DockTabAgencyAdmin.SelectedTab = c1dtpAgencySearch;
			c1dtpAgencyProfile.TabVisible = false;
		}

		private void cmdAgencySearchClear_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ClearSearchScreen();
			}
			catch (Exception exc)
			{
				myLog.Error("Exception on mybtnClear_Click.", exc);
			}
		}

		/// <summary>
		/// Enables the Show Profile button only when the current row carries UserData, which header
		/// rows do not. Nothing here disables it again when another row is chosen.
		/// </summary>
		private void c1grdAgencies_SelChange(object sender, EventArgs e)
		{
			if (c1grdAgencies.Row < 0)
				return;
			if (c1grdAgencies.Rows[c1grdAgencies.Row].UserData != null)
			{
                cmdShowProfile.Enabled = true;
			}
		}

		/// <summary>
		/// Refills the search location combo for the chosen state, with a blank entry first; three
		/// locations give four items, the blank at index 0. A state with no locations leaves the
		/// combo disabled. Either way, the selection and text are reset so no location from the
		/// previous state stays selected. A blank state calls PopulateSearchLocationCbo, and a null
		/// value does nothing.
		/// </summary>
		private void c1cboSearchState_SelectedValueChanged(object sender, EventArgs e)
		{
			ListItem[] locations = null;
			if (c1cboSearchState.SelectedValue != null)
			{
				if (c1cboSearchState.SelectedValue.ToString() != string.Empty)
				{
					locations = CommonTasksManager.GetLocationListItemArrayForState(c1cboSearchState.SelectedValue.ToString());
					if (locations != null && locations.Length > 0)
					{
						ListItem[] items = new ListItem[locations.Length + 1];
						items[0] = new ListItem(string.Empty, string.Empty);
						locations.CopyTo(items, 1);
						Utils.PopulateC1Cbo(c1cboSearchLocation, items);
						c1cboSearchLocation.Enabled = true;
					}
					else
					{
                        c1cboSearchLocation.Enabled = false;
					}
					c1cboSearchLocation.SelectedIndex = -1;
					c1cboSearchLocation.Text = string.Empty;
				}
				else
					PopulateSearchLocationCbo();
			}
		}

		/// <summary>
		/// Deactivation is not carried out here; the click only shows a notice in the status label.
		/// </summary>
		private void cmdDeactivate_Click(object sender, EventArgs e)
		{
			lblProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
			lblProfileInfo.Text = "'Deactivate' is not available";
		}

		/// <summary>
		/// Runs only while editing an agency whose status is "active". Answering Yes cancels the
		/// tab change so the user stays on the tab to save. Answering No clears all four role and
		/// skill lists and calls DisplayLocalProfile, so the unsaved edits are not kept.
		/// </summary>
		private void c1DockTabAgencyProfile_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs e)
		{
			if (myDisplayStatus == AdminDisplayStatus.Edit && myAgencyProfile.agency.status == "active")
			{
				if (MessageBox.Show("Do you want to save changes on the current tab?", "Save changes?", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					e.Cancel = true;
				}
				else
				{
					lstRolesList.Items.Clear();
					lstSelRolesList.Items.Clear();
					lstSkillsList.Items.Clear();
					lstSelSkillsList.Items.Clear();
					DisplayLocalProfile();
				}
			}
		}

		private void cmdNewAgency_Click(object sender, EventArgs e)
		{
			CreateNewAgency();
		}

		/// <summary>
		/// Prepares the form for a new agency without contacting the server: a blank profile with
		/// status "NEW", cleared input, the system user role pre-selected, and edit mode with a
		/// "Save" button. CreateAgency does the actual submission.
		/// </summary>
		private void CreateNewAgency()
		{
			myAgencyProfile = new AgencyProfile();
			myAgencyProfile.agency = new Agency();
			myAgencyProfile.agency.status = "NEW";
			ClearAgencyProfileInput();
			DisplayAgencyProfile();
			PreSelectSystemUserRole();
			EnableAgencyProfileInput();
			myDisplayStatus = AdminDisplayStatus.Edit;
			this.cmdSaveModifyProfile.Text = "Save";
			HandleAgencyProfileControls();
		}

		/// <summary>
		/// Builds the agency from the form and queues a create work item, then returns at once. The
		/// profile tab stays disabled until the completion or failure handler re-enables it, so the
		/// form cannot change while the request is pending. If an exception is thrown before the
		/// item is queued, it is only logged and the tab stays disabled.
		/// </summary>
		private void CreateAgency()
		{
			try
			{
				this.c1dtpAgencyProfile.Enabled = false;
				lblProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
				lblProfileInfo.Text = "Creating New Agency...";
				myAgencyProfile = new AgencyProfile();
				myAgencyProfile.agency = new Agency();
				// A fresh Agency is filled here, so fields of any earlier profile object are not
				// carried over.
				myAgencyProfile.agency = GetAgencyFromInput(myAgencyProfile.agency);
				string[] roleIdList = GetRoleIdsFromInput();
				string[] skillIdList = GetSkillIdsFromInput();
                WICreateAgency createWI = new WICreateAgency(myAgencyProfile.agency, roleIdList, skillIdList,
					Constants.WORKITEM_PRIORITY_MID,
					0,
					0);
				createWI.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiCreateAgency_OnWorkItemComplete);
				createWI.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiCreateAgency_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(createWI);
			}
			catch (Exception exc)
			{
				myLog.Error("CreateNewAgency failed.", exc);
			}
		}

		/// <summary>
		/// The work item result is cast to a string and used as the new agency's id. Setting the
		/// status to "active" lets later ORI saves through SaveUpdateOri, and turns on the save
		/// prompt when the profile tab changes. The agency list is then reloaded and the search
		/// re-run, so the new agency appears in the grid.
		/// </summary>
		private void wiCreateAgency_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				string agencyId = (string)e.Result;
				myAgencyProfile.agency.agencyId = agencyId;
				myAgencyProfile.agency.status = "active";
				lblProfileStatus.Text = myAgencyProfile.agency.status; // a save from now on updates it
				DisplayStatus = AdminDisplayStatus.ReadOnly;
				this.c1dtpAgencyProfile.Enabled = true;
				lblProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
				lblProfileInfo.Text = "Agency Created.";
				HandleAgencyProfileControls();
				this.cmdSaveModifyProfile.Text = "Modify";
				CommonTasksManager.GetInstance().GetAllAgencies();
				SearchAgencies();
			}
			catch (Exception exc)
			{
                myLog.Error("Exception on workitem createAgency complete return.", exc);
			}
		}

		/// <summary>
		/// Returns to edit mode with the profile tab enabled, so the user can correct the input and
		/// save again. The exception message goes into the status label's tooltip, while the label
		/// itself shows a short summary.
		/// </summary>
		private void wiCreateAgency_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
            myLog.Error("Create Agency workitem failed.", e.Exception);
			DisplayStatus = AdminDisplayStatus.Edit;
			this.c1dtpAgencyProfile.Enabled = true;
			lblProfileInfo.ForeColor = System.Drawing.Color.Red;
			lblProfileInfo.Text = "Agency Creation failed.";
			HandleAgencyProfileControls();
           myToolTip.SetToolTip(this.lblProfileInfo, e.Exception.Message);
		}

		/// <summary>
		/// Moves focus to the next part once a part holds 3 characters. The same pattern is used
		/// for the fax and second phone parts below, and the third parts have empty handlers.
		/// </summary>
		private void txtAgencyPhoneNo1_TextChanged(object sender, EventArgs e)
		{
			if (this.txtAgencyPhoneNo1.Text.Length == 3)
			{
				this.txtAgencyPhoneNo2.Focus();
			}
		}

		private void txtAgencyPhoneNo2_TextChanged(object sender, EventArgs e)
		{
			if (this.txtAgencyPhoneNo2.Text.Length == 3)
			{
				this.txtAgencyPhoneNo3.Focus();
			}
		}

		private void txtAgencyPhoneNo3_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtAgencyFaxNo1_TextChanged(object sender, EventArgs e)
		{
			if (this.txtAgencyFaxNo1.Text.Length == 3)
			{
				this.txtAgencyFaxNo2.Focus();
			}
		}

		private void txtAgencyFaxNo2_TextChanged(object sender, EventArgs e)
		{
			if (this.txtAgencyFaxNo2.Text.Length == 3)
			{
				this.txtAgencyFaxNo3.Focus();
			}
		}

		private void txtAgencyFaxNo3_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtAgency2ndPhoneNo1_TextChanged(object sender, EventArgs e)
		{
			if (this.txtAgency2ndPhoneNo1.Text.Length == 3)
			{
				this.txtAgency2ndPhoneNo2.Focus();
			}
		}

		private void txtAgency2ndPhoneNo2_TextChanged(object sender, EventArgs e)
		{
			if (this.txtAgency2ndPhoneNo2.Text.Length == 3)
			{
				this.txtAgency2ndPhoneNo3.Focus();
			}
		}

		/// <summary>
		/// Same refill logic as c1cboSearchState_SelectedValueChanged, applied to the jurisdiction
		/// location combo: blank first entry, disabled when the state has no locations, and the
		/// selection reset.
		/// </summary>
		private void c1cboJurisdictionState_SelectedValueChanged(object sender, EventArgs e)
		{
			ListItem[] locations = null;
			if (c1cboJurisdictionState.SelectedValue != null)
			{
				if (c1cboJurisdictionState.SelectedValue.ToString() != string.Empty)
				{
					locations = CommonTasksManager.GetLocationListItemArrayForState(c1cboJurisdictionState.SelectedValue.ToString());
					if (locations != null && locations.Length > 0)
					{
						ListItem[] items = new ListItem[locations.Length + 1];
						items[0] = new ListItem(string.Empty, string.Empty);
						locations.CopyTo(items, 1);
						Utils.PopulateC1Cbo(c1cboJurisdictionLocation, items);
						c1cboJurisdictionLocation.Enabled = true;
					}
					else
					{
                        c1cboJurisdictionLocation.Enabled = false;
					}
					c1cboJurisdictionLocation.SelectedIndex = -1;
					c1cboJurisdictionLocation.Text = string.Empty;
				}
				else
					PopulateJurisdictionLocationCbo();
			}
		}

		private void cmdSaveOri_Click(object sender, EventArgs e)
		{
			SaveUpdateOri();
		}

		/// <summary>
		/// Returns true when there is nothing to save (no ORI selected and no new-ORI label shown),
		/// in which case the pane returns to read-only. It also returns true once an update or
		/// create has been queued, before its outcome is known. It returns false when the ORI input
		/// is invalid, or when the agency is not yet "active", for example a "NEW" agency still
		/// waiting for its create to finish.
		/// </summary>
		private bool SaveUpdateOri()
		{
			bool rc = true;
			if (lstOris.SelectedIndex > -1 || this.lblNewOri.Visible)
			{
				if (ValidateOriInput())
				{
					if (myAgencyProfile.agency.status == "active")
					{
						DisplayStatus = AdminDisplayStatus.Saving;
						HandleAgencyProfileControls();
						// A selected existing ORI is updated; otherwise the visible new-ORI label
						// means a new one is created.
						if (lstOris.SelectedIndex > -1)
						{
							UpdateOri();
						}
						else
						{
							CreateOri();
						}
					}
					else
					{
						rc = false;
					}
				}
				else
				{
					rc = false;
				}
			}
			else
			{
				this.cmdSaveModifyProfile.Text = "Modify";
				DisplayStatus = AdminDisplayStatus.ReadOnly;
				HandleAgencyProfileControls();
			}
			return rc;
		}

		/// <summary>
		/// The ORI text is the only required field. Only the ORI error is cleared first, so
		/// agency-info errors are left as they are.
		/// </summary>
		private bool ValidateOriInput()
		{
			bool allInputValid = true;
			ClearLeSettingsErrorProviders();
            if (txtOri.Text.Trim().Length == 0)
			{
				lblProfileInfo.ForeColor = System.Drawing.Color.Red;
				lblProfileInfo.Text = "Required information is missing.";
				oriErrorProvider.SetError(txtOri, "ORI is required.");
				allInputValid = false;
			}
			if (! allInputValid)
			{
				FocusOriFirstInvalidField();
			}
			return allInputValid;
		}

		private void FocusOriFirstInvalidField()
		{
			if (oriErrorProvider.GetError(txtOri).Trim().Length > 0)
			{
				txtOri.Focus();
			}
		}

		/// <summary>
		/// Queues an ORI create for the current agency id, using the trimmed ORI and description
		/// and the ORI type combo's displayed text. As with CreateAgency, the method returns at
		/// once and the callbacks report the result.
		/// </summary>
		private void CreateOri()
		{
			try
			{
				lblProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
				lblProfileInfo.Text = "Creating ORI.";
				WICreateOri createWI = new WICreateOri(myAgencyProfile.agency.agencyId,
				                                                   txtOri.Text.Trim(), txtOriDescr.Text.Trim(), this.c1cboOriType.Text, 
					Constants.WORKITEM_PRIORITY_MID,
					1,
					0);
				createWI.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiCreateOri_OnWorkItemComplete);
				createWI.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiCreateOri_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(createWI);
			}
			catch (Exception exc)
			{
				myLog.Error("CreateOri failed.", exc);
			}
		}

		/// <summary>
		/// The label is set after ProcessEditOriFailed runs, so this red failure text is what stays
		/// visible even if that call changes the label.
		/// </summary>
		private void wiCreateOri_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			ProcessEditOriFailed();
			lblProfileInfo.ForeColor = System.Drawing.Color.Red;
            lblProfileInfo.Text = "Create ORI failed.";
		}
	}
}
