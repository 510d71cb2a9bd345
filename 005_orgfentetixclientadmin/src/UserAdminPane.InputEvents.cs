/*
 * Handles the input events of a user administration pane. It moves entries between available and
 * selected list boxes, validates the user profile with one ErrorProvider per field, and keeps the
 * primary-phone radio buttons in step with the phone text boxes. It blocks edits while
 * myTabReadOnlyFlag is set, and loads ranks through the shared work-item queue. Validation runs in
 * a fixed order: ValidateUserProfileScreen clears the providers, sets an error on each failing
 * field (email through ValidateEmailField), then FocusCreateUserFirstInvalidField reads those
 * errors back to pick one message and one field to focus. InitializeErrorProviders has to run
 * before any Clear or Validate method, since those dereference the provider fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using org.fentetix.client.common;
using org.fentetix.client.ws;
using org.fentetix.client.ws.UserServices;
using org.fentetix.client.directory;
using org.fentetix.client.directory.workItems;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using log4net;
using C1.Win.C1Input;
using WorkItem = org.fentetix.cmcf.dwm.WorkItem;
using C1.Win.C1FlexGrid;

namespace org.fentetix.client.admin
{
	public partial class UserAdminPane : org.fentetix.client.admin.AdminPane
	{
		#region MenuItem Handlers
		/// <summary>
		/// Remove an association from the list. The reference data is not now
		/// updated in the database.
		/// </summary>
		private void cmdSkillsRemove_Click(object sender, System.EventArgs e)
		{
			// The loop ends only once SelectedIndex drops to -1, so each RemoveListBoxEntry call
			// has to take the selected item out of lstSelSkillsList or deselect it; otherwise this
			// never returns.
			try
			{
				while(lstSelSkillsList.SelectedIndex >= 0)
				{
					ListItem obj = (ListItem)lstSelSkillsList.Items[lstSelSkillsList.SelectedIndex];
					RemoveListBoxEntry(lstSkillsList,lstSelSkillsList,obj.Text,obj.Value);
				}
			}
			catch(Exception ex)
			{
				// The error is logged and swallowed; any items already moved before the failure
				// stay moved.
				myLog.Error("cmdSkillsRemove_Click failed.",ex);
			}
		}

		/// <summary>
		/// Same loop as the remove handlers but in the other direction: each selected item in
		/// lstGroupsList is handed to SelectListBoxEntry until nothing in that list is selected.
		/// </summary>
		private void cmdGroupsAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				while(lstGroupsList.SelectedIndex >= 0)
				{
					ListItem obj = (ListItem) lstGroupsList.Items[lstGroupsList.SelectedIndex];
					SelectListBoxEntry(lstGroupsList,lstSelGroupsList,obj.Text,obj.Value);
				}
			}
			catch(Exception ex)
			{
				myLog.Error("cmdGroupsAdd_Click failed.",ex);
			}
		}

		private void cmdGroupsRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				while(lstSelGroupsList.SelectedIndex >= 0)
				{
					ListItem obj = (ListItem)lstSelGroupsList.Items[lstSelGroupsList.SelectedIndex];
					RemoveListBoxEntry(lstGroupsList,lstSelGroupsList,obj.Text,obj.Value);
				}
			}
			catch(Exception ex)
			{
				myLog.Error("cmdGroupsRemove_Click failed.",ex);
			}
		}

		private void cmdRefreshResetPwd_Click(object sender, System.EventArgs e)
		{
			GetAgencyMembersForPwdReset();
		}

		/// <summary>
		/// Selecting all the text on mouse up lets a single click replace the whole date rather
		/// than placing a caret inside it.
		/// </summary>
		private void c1dteUserDob_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			dtMyUserDob.SelectAll();
		}
		#endregion // MenuItem Handlers

		#region User data validation

		/// <summary>
		/// Builds one ErrorProvider per validated field, each with its icon 5 pixels to the right
		/// of its control and no blinking. The add and current affiliation providers are both
		/// attached to cboMyAgency, so either can flag that combo.
		/// </summary>
		private void InitializeErrorProviders()
		{
			lastNameErrorProvider = new ErrorProvider();
			lastNameErrorProvider.SetIconAlignment(txtMyLastName,ErrorIconAlignment.MiddleRight);
			lastNameErrorProvider.SetIconPadding(txtMyLastName, 5);
			lastNameErrorProvider.BlinkStyle= ErrorBlinkStyle.NeverBlink;

			firstNameErrorProvider = new ErrorProvider();
			firstNameErrorProvider.SetIconAlignment(txtMyFirstName,ErrorIconAlignment.MiddleRight);
			firstNameErrorProvider.SetIconPadding(txtMyFirstName, 5);
			firstNameErrorProvider.BlinkStyle= ErrorBlinkStyle.NeverBlink;

			addAffilErrorProvider = new ErrorProvider();
			addAffilErrorProvider.SetIconAlignment(cboMyAgency,ErrorIconAlignment.MiddleRight);
			addAffilErrorProvider.SetIconPadding(cboMyAgency, 5);
			addAffilErrorProvider.BlinkStyle= ErrorBlinkStyle.NeverBlink;

			currAffilErrorProvider = new ErrorProvider();
			currAffilErrorProvider.SetIconAlignment(cboMyAgency,ErrorIconAlignment.MiddleRight);
			currAffilErrorProvider.SetIconPadding(cboMyAgency, 5);
			currAffilErrorProvider.BlinkStyle= ErrorBlinkStyle.NeverBlink;

			dobErrorProvider = new ErrorProvider();
			dobErrorProvider.SetIconAlignment(dtMyUserDob,ErrorIconAlignment.MiddleRight);
			dobErrorProvider.SetIconPadding(dtMyUserDob, 5);
			dobErrorProvider.BlinkStyle= ErrorBlinkStyle.NeverBlink;

			defLocationErrorProvider = new ErrorProvider();
			defLocationErrorProvider.SetIconAlignment(cboMyDefaultLocation,ErrorIconAlignment.MiddleRight);
			defLocationErrorProvider.SetIconPadding(cboMyDefaultLocation, 5);
			defLocationErrorProvider.BlinkStyle= ErrorBlinkStyle.NeverBlink;

			emailErrorProvider = new ErrorProvider();
			emailErrorProvider.SetIconAlignment(txtMyEmail,ErrorIconAlignment.MiddleRight);
			emailErrorProvider.SetIconPadding(txtMyEmail, 5);
			emailErrorProvider.BlinkStyle= ErrorBlinkStyle.NeverBlink;
		}

		/// <summary>
		/// Resets the summary label and every field error except email; the email provider is
		/// cleared only by ValidateEmailField when an address matches.
		/// </summary>
		private void ClearModifyUserErrorProviders()
		{
			lblUserProfileInfo.Text = "";
			addAffilErrorProvider.SetError(cboMyAgency,"");
			currAffilErrorProvider.SetError(cboMyAgency,"");
			defLocationErrorProvider.SetError(cboMyDefaultLocation,"");
			firstNameErrorProvider.SetError(txtMyFirstName,"");
			lastNameErrorProvider.SetError(txtMyLastName,"");
			dobErrorProvider.SetError(dtMyUserDob,"");
		}

		/// <summary>
		/// Has the same body as ClearModifyUserErrorProviders.
		/// </summary>
		private void ClearCreateUserErrorProviders()
		{
			lblUserProfileInfo.Text = "";
			addAffilErrorProvider.SetError(cboMyAgency,"");
			currAffilErrorProvider.SetError(cboMyAgency,"");
			defLocationErrorProvider.SetError(cboMyDefaultLocation,"");
			firstNameErrorProvider.SetError(txtMyFirstName,"");
			lastNameErrorProvider.SetError(txtMyLastName,"");
			dobErrorProvider.SetError(dtMyUserDob,"");
		}

		private void ClearAllErrorProviders()
		{
			ClearModifyUserErrorProviders();
			ClearCreateUserErrorProviders();
		}

		/// <summary>
		/// Checks only the default location. On failure it writes a red message, switches to the
		/// info tab and focuses the combo so the user lands on the problem; on success it resets
		/// the label to an empty dark blue message.
		/// </summary>
		private bool ValidateAssociationScreen()
		{
			bool blnIsValid = true;

			if(cboMyDefaultLocation.SelectedValue == null)
			{
				lblModifyAffiliationInfo.ForeColor = Color.Red;
				lblModifyAffiliationInfo.Text = "Default Location is required.";
				blnIsValid = false;
			}
			else
			{
				lblModifyAffiliationInfo.ForeColor = Color.DarkBlue;
				lblModifyAffiliationInfo.Text= string.Empty;
			}
			if(!blnIsValid)
			{
				c1DockTabAffiliation.SelectedTab = c1dtpInfo;
				cboMyDefaultLocation.Focus();
			}
			return blnIsValid;
		}

		/// <summary>
		/// Runs every check instead of stopping at the first failure, so all failing fields get an
		/// icon at once; the single summary message and focus are chosen afterwards.
		/// </summary>
		private bool ValidateUserProfileScreen()
		{
			bool blnIsValid = true;

			// Clearing first keeps errors from an earlier run from lingering on fields that are
			// now filled.
			ClearAllErrorProviders();

			if(txtMyFirstName.Text.Trim().Length == 0)
			{
				firstNameErrorProvider.SetError(txtMyFirstName,"First Name is required.");
				blnIsValid = false;
			}

			if(txtMyLastName.Text.Trim().Length == 0)
			{
				lastNameErrorProvider.SetError(txtMyLastName,"Last Name is required.");
				blnIsValid = false;
			}

			// The C1 date edit reports an empty date as DBNull.Value, not null.
			if(dtMyUserDob.Value == System.DBNull.Value)
			{
				dobErrorProvider.SetError(dtMyUserDob,"DOB is required.");
				blnIsValid = false;
			}

			if(cboMyAgency.SelectedValue == null ||
				cboMyAgency.SelectedValue.ToString().Trim().Length == 0)
			{
				// An empty agency is an error only when creating a user; for any other task it
				// passes.
				if(myCurrentAdminTask == AdminTasks.CreateUser)
				{
					addAffilErrorProvider.SetError(cboMyAgency,"Add Affiliation is required.");
					blnIsValid = false;
				}
			}

			if(cboMyDefaultLocation.SelectedValue == null)
			{
				defLocationErrorProvider.SetError(cboMyDefaultLocation,"Default Location is required.");
				blnIsValid = false;
			}
			else
			{
				lblModifyAffiliationInfo.ForeColor = Color.DarkBlue;
				lblModifyAffiliationInfo.Text= string.Empty;
			}

			// Email checking sets its own provider and label text, so only its result is folded in
			// here.
			if(!ValidateEmailField())
			{
				blnIsValid = false;
			}

			if(!blnIsValid)
				FocusCreateUserFirstInvalidField();
			
			return blnIsValid;
		}

		/// <summary>
		/// Reads the errors back in a fixed priority: agency, first name, last name, DOB, default
		/// location, then email. For example, with both first name and DOB missing, the label says
		/// "First Name is required." and focus goes to txtMyFirstName. The email branch switches to
		/// the contact tab and keeps the label text ValidateEmailField wrote.
		/// </summary>
		private void FocusCreateUserFirstInvalidField()
		{
			if(addAffilErrorProvider.GetError(cboMyAgency).Trim().Length > 0)
			{
				lblUserProfileInfo.ForeColor = Color.Red;
				lblUserProfileInfo.Text = "Agency affiliation is required.";
				cboMyAgency.Focus();
			}
			else if(firstNameErrorProvider.GetError(txtMyFirstName).Trim().Length > 0)
			{
				lblUserProfileInfo.ForeColor = Color.Red;
				lblUserProfileInfo.Text = "First Name is required.";
				txtMyFirstName.Focus();
			}
			else if(lastNameErrorProvider.GetError(txtMyLastName).Trim().Length > 0)
			{
				lblUserProfileInfo.ForeColor = Color.Red;
				lblUserProfileInfo.Text = "Last Name is required.";
				txtMyLastName.Focus();
			}
			else if(dobErrorProvider.GetError(dtMyUserDob).Trim().Length > 0)
			{
				lblUserProfileInfo.ForeColor = Color.Red;
				lblUserProfileInfo.Text = "DOB is required.";
				dtMyUserDob.Focus();
			}
			else if(defLocationErrorProvider.GetError(cboMyDefaultLocation).Trim().Length > 0)
			{
				lblUserProfileInfo.ForeColor = Color.Red;
				lblUserProfileInfo.Text = "Default Location is required.";
				cboMyDefaultLocation.Focus();
			}
			else if (emailErrorProvider.GetError(txtMyEmail).Trim().Length > 0)
			{
				c1DockTabAffiliation.SelectedTab = c1dtpContactInfo;
				txtMyEmail.Focus();
			}
			
		}


		#endregion // User data validation

		#region Event Handlers
		private void c1dteUserDob_ValidationError(object sender, C1.Win.C1Input.ValidationErrorEventArgs e)
		{
			// A date the C1 control cannot accept is flagged here; the Validated handler below
			// clears it once the control validates.
			dobErrorProvider.SetError(dtMyUserDob,"Invalid Date");
		}

		private void c1dteUserDob_Validated(object sender, System.EventArgs e)
		{
			dobErrorProvider.SetError(dtMyUserDob,"");
		}

		private void cmdConfirmAffilPrint_Click(object sender, System.EventArgs e)
		{
			PrintTabPage();
		}
		
		/// <summary>
		/// The user print button is enabled only while the reset text holds something other than
		/// whitespace.
		/// </summary>
		private void txtPwdResetText_TextChanged(object sender, System.EventArgs e)
		{
			if(txtPwdResetText.Text.Trim().Length > 0)
			{
				cmdConfirmUserPrint.Enabled = true;
			}
			else
			{
				cmdConfirmUserPrint.Enabled = false;
			}
		}
		
		/// <summary>
		/// Likewise, the affiliation print button follows whether the temporary password is
		/// non-blank.
		/// </summary>
		private void txtTempPwd_TextChanged(object sender, System.EventArgs e)
		{
			if(txtTempPwd.Text.Trim().Length > 0)
			{
				cmdConfirmAffilPrint.Enabled = true;
			}
			else
			{
				cmdConfirmAffilPrint.Enabled = false;
			}
		}

		private void c1lstCurrentAffil_SelectedValueChanged(object sender, System.EventArgs e)
		{
			HandleUserProfileControls();
		}

		private void EnableModifyCurrentAffileationButton()
		{
			if(cboMyAgency.SelectedValue != null)
			{
				if(cboMyAgency.SelectedValue.ToString().Trim().Length > 0)
				{
				}
			}
		}
		/// <summary>
		/// Any change to a search criterion empties the listing, so results are never shown next to
		/// criteria that no longer produced them.
		/// </summary>
		private void txtSearchUserID_TextChanged(object sender, System.EventArgs e)
		{
			ctrUserAdminListing.Clear();
		}

		private void txtSearchLastName_TextChanged(object sender, System.EventArgs e)
		{
			ctrUserAdminListing.Clear();
		}

		private void txtSearchFirstName_TextChanged(object sender, System.EventArgs e)
		{
			ctrUserAdminListing.Clear();
		}

		private void c1cboSearchAgency_TextChanged(object sender, System.EventArgs e)
		{
			ctrUserAdminListing.Clear();
		}

		private void c1cboSearchRole_TextChanged(object sender, System.EventArgs e)
		{
			ctrUserAdminListing.Clear();
		}

		private void c1cboUserDefaultLocation_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(cboMyDefaultLocation.SelectedValue != null)
			{
				// Values starting with "XX" are skipped by moving to the next index. Setting
				// SelectedIndex raises this event again, so a run of such entries is stepped over
				// one at a time.
				if(cboMyDefaultLocation.SelectedValue.ToString().StartsWith("XX"))
				{
					// This is a default command tag. Increment the list index to get the
					// next item.
					cboMyDefaultLocation.SelectedIndex = cboMyDefaultLocation.SelectedIndex + 1;
				}
			}		
		}

		private void chkContactNumberSupportsText_CheckStateChanged(object sender, System.EventArgs e)
		{
			CheckBox chk = (CheckBox)sender;
			// Matching is on the control's Name, so a renamed or newly wired checkbox reaches the
			// default branch and throws.
			switch(chk.Name)
			{
				case "chkMyWorkText":
					cboMyPhoneCarrierWork.Enabled = chk.Checked;
					break;

				case "chkMy247Text":
					cboMyPhoneCarrier247.Enabled = chk.Checked;
					break;

				case "chkMyMobText":
					cboMyPhoneCarrierMobile.Enabled = chk.Checked;
					break;

				case "chkMyOtherText":
					cboMyPhoneCarrierOther.Enabled = chk.Checked;
					break;

				default:
					throw new Exception("Unknown SMS checkbox name");
			}
		}

		/// <summary>
		/// When a phone number parses and is non-empty, its primary radio is enabled. It is also
		/// checked only if no primary is chosen yet. For example, the first valid number entered
		/// becomes primary, and later numbers do not take that over.
		/// </summary>
		private void txtPhoneField_Parsed(object sender, C1.Win.C1Input.ParseEventArgs e)
		{
			C1TextBox txtPhone = (C1TextBox)sender;
			
			RadioButton rd = GetCorrespondingRadio(txtPhone.Name);
			if (rd != null)
			{
				if (e.Succeeded && e.Text != "")
				{
					rd.Enabled = true;

					if (!IsPrimaryPhoneSelected()) 
						rd.Checked = true;
				}
			}
		}
		
		private void txtPhoneField_Leave(object sender, System.EventArgs e)
		{
			C1TextBox txtPhone = (C1TextBox)sender;
			// Leaving a phone box empty withdraws its radio as a choice, unchecking and disabling
			// it, and sets Value to null so the C1 box holds no value rather than an empty string.
			if (txtPhone.Text == "")
			{				
				RadioButton rd = GetCorrespondingRadio(txtPhone.Name);
				if (rd != null)
				{
					rd.Checked = false;
					rd.Enabled = false;
				}
				txtPhone.Value = null;						
			}
		}

		/// <summary>
		/// Returns an empty string when no primary radio is checked. Each check overwrites
		/// sPhoneNumber, so if more than one radio were checked the last tested, work, would win.
		/// An extension is appended for 24/7, other and work but never for mobile; for example work
		/// "555-0100" with extension "12" gives "555-0100 ext.12".
		/// </summary>
		private string GetMainContactNumber()
		{
			string sPhoneNumber = "";
			if( IsPrimaryPhoneSelected() )
			{
				if( optMyPrim247.Checked )
				{
					sPhoneNumber = txtMyPhone247.Text;
					if (txtMyPhone247Ext.Text.Length > 0)
					{
						sPhoneNumber += " ext." + txtMyPhone247Ext.Text;
					}
				}

				if( optMyPrimMob.Checked )
				{
					sPhoneNumber = txtMyPhoneMobile.Text;
				}

				if( optMyPrimOther.Checked )
				{
					sPhoneNumber = txtMyPhoneOther.Text;
					if (txtMyPhoneOtherExt.Text.Length > 0)
					{
						sPhoneNumber += " ext." + txtMyPhoneOtherExt.Text;
					}
				}
				
				if( optMyPrimWork.Checked )
				{
					sPhoneNumber = txtMyPhoneWork.Text;
					if (txtMyPhoneWorkExt.Text.Length > 0)
					{
						sPhoneNumber += " ext." + txtMyPhoneWorkExt.Text;
					}
				}
			}
			return sPhoneNumber;
			
		}

		/// <summary>
		/// A number box and its extension box map to the same radio; any other name gives null,
		/// which callers test for before touching the radio.
		/// </summary>
		private RadioButton GetCorrespondingRadio(string sTargetPhoneTextBox)
		{	
			RadioButton rd = null;
			switch (sTargetPhoneTextBox)
			{
				case "txtMyPhoneWork":
				case "txtMyPhoneWorkExt":
					rd = optMyPrimWork; break;
				case "txtMyPhoneMobile":
				case "txtMyPhoneMobileExt":
					rd = optMyPrimMob; break;
				case "txtMyPhone247":
				case "txtMyPhone247Ext":
					rd = optMyPrim247; break;
				case "txtMyPhoneOther":
				case "txtMyPhoneOtherExt":
					rd = optMyPrimOther; break;				
			}	
			return rd;
		}

		private bool IsPrimaryPhoneSelected()
		{
			bool b = false;
			// Only direct children of panelPrimaryPhoneSelector are scanned, so a radio nested in
			// another container there would not count.
			foreach (Control c in this.panelPrimaryPhoneSelector.Controls)
			{
				if (c is RadioButton)
				{
					RadioButton rd = (RadioButton)c;
					if (rd.Checked)
					{
						b = true;
						break;
					}
				}
			}
			return b;
		}

		private void LabelClick(object sender, EventArgs e)
		{
			SetLabelTootTip((Control)sender);
		}
		
		/// <summary>
		/// Only labels get a tooltip, set to the label's own text; clicks on other control types do
		/// nothing.
		/// </summary>
		private void SetLabelTootTip(Control targetControl)
		{
			if (targetControl is System.Windows.Forms.Label)
			{
				myToolTip.SetToolTip(targetControl, targetControl.Text);
			}
		}

		private void PhoneNumber_ValidationError(object sender, C1.Win.C1Input.ValidationErrorEventArgs e)
		{
			((TextBox)sender).Text = "";
			// ResetValue puts back the control's previous value and ShowErrorMessage false stops
			// the C1 message box, so a bad number is dropped silently.
			e.ErrorInfo.ErrorAction = ErrorActionEnum.ResetValue;
			e.ErrorInfo.ShowErrorMessage = false;
		}

		private void c1dteUserDob_KeyDown(object sender, KeyEventArgs e)
		{
			// While myTabReadOnlyFlag is set, keystrokes are swallowed before they reach the
			// control.
			e.SuppressKeyPress = myTabReadOnlyFlag;
		}

		private void c1dteUserDob_TextChanged(object sender, EventArgs e)
		{
			// Changes that arrive without a key press are undone here, which is why each read-only
			// field pairs a KeyDown handler with a TextChanged handler.
			if (myTabReadOnlyFlag)
			{
				dtMyUserDob.Undo();
			}
		}

		private void txtMyEmail_KeyDown(object sender, KeyEventArgs e)
		{
			e.SuppressKeyPress = myTabReadOnlyFlag;
		}

		private void PhoneField_TextChanged(object sender, EventArgs e)
		{
			if (myTabReadOnlyFlag)
			{
				((C1TextBox)sender).Undo();
			}		
		}

		private void PhoneField_KeyDown(object sender, KeyEventArgs e)
		{
			e.SuppressKeyPress = myTabReadOnlyFlag;
		}
		#endregion // Event Handlers

		#region WorkItem Handling
		/// <summary>
		/// The combo stays disabled with placeholder text until the work item reports back. The
		/// handlers are attached before the item is queued so its completion cannot be missed.
		/// </summary>
		private void PopulateRanks()
		{
			Utils.SetC1CboLook(cboMyUserRank);
			cboMyUserRank.Enabled = false;
			cboMyUserRank.Text = "Retrieving ranks ...";
			WIGetRanks wiGetRanks = new WIGetRanks(
				CMCFManager.GetInstance().CMM.SecurityToken, 
				5u, 
				1u, 
				1u);
			wiGetRanks.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiGetRanks_OnWorkItemComplete);
			wiGetRanks.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiGetRanks_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetRanks);
		}
		private void wiGetRanks_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				cboMyUserRank.Text = "";
				// A Result that is not a rank array leaves the combo disabled with empty text and
				// no log entry.
				rank[] ranks = e.Result as rank[];
				if(ranks != null)
				{
					// Slot 0 holds a blank entry so a user can be left without a rank. For
					// example, 3 ranks give 4 items, each showing the rank name with the rank id
					// as its string value.
					ListItem[] arrLstItems = new ListItem[ranks.Length + 1];
					arrLstItems[0] = new ListItem("","");
					for(int ctr = 0; ctr < ranks.Length; ctr++)
					{
						arrLstItems[ctr+1] = new ListItem(ranks[ctr].rankName,ranks[ctr].rankId.ToString());
					}
				
					Utils.PopulateC1Cbo(cboMyUserRank,arrLstItems);
					cboMyUserRank.Enabled = true;
				}
			}
			catch(Exception ex)
			{
				// Only the exception message is appended to the log text; the exception object
				// itself is not passed to the logger.
				myLog.Error("[wiGetRanks_OnWorkItemComplete] Ranks were retrieved but could not be displayed." + ex.Message); 
			}
		}
		/// <summary>
		/// On failure the combo stays disabled and shows the failure text in place of a list.
		/// </summary>
		private void wiGetRanks_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			cboMyUserRank.Text = "Failed to retrieve ranks";
			myLog.Error("[wiGetRanks_OnWorkItemFailed] Ranks could not be retrieved." + e.ErrorDescr,e.Exception);
		}
		#endregion // WorkItem Handling

		private void txtMyEmail_Leave(object sender, System.EventArgs e)
		{
		}

		private bool ValidateEmailField()
		{
			bool blnIsValid = true;
			txtMyEmail.Text = txtMyEmail.Text.Trim(new char[] {';'});
			// Email is checked only in Edit status and only when something was entered; otherwise
			// this returns true.
			if (DisplayStatus == AdminDisplayStatus.Edit && txtMyEmail.Text != "")
			{
				string[] emailAddressList = txtMyEmail.Text.Split(new char[] {';'});

				const string pattern = @"([^\s@\.;]+@[^\s@\.;]+\.[^\s@\.;]+(;)?)+";
				Regex re = new Regex(pattern,RegexOptions.IgnoreCase);

				foreach (string emailAddress in emailAddressList)
				{
					if (!re.IsMatch(emailAddress))
					{
						emailErrorProvider.SetError(txtMyEmail,"Malformed email address.");
						lblUserProfileInfo.ForeColor = Color.Red;
						lblUserProfileInfo.Text = "Email address " + emailAddress + " is malformed." ;
						blnIsValid = false;
						break;
					}
					else
					{
						lblUserProfileInfo.Text = "";
						emailErrorProvider.Clear();
					}
				}
			}
			return blnIsValid;
		}

		private void cboMyAgency_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Agency data is fetched only for a non-empty selected value, so clearing the combo
			// does not start a lookup.
			if(cboMyAgency.SelectedValue != null && cboMyAgency.SelectedValue.ToString() != "")
				GetAgencyData(cboMyAgency.SelectedValue.ToString());
		}

		private void ListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// During CreateUser, the Add or Remove button for a list is enabled whenever that list
			// has any items, whether or not one is selected. List names outside the four shown
			// throw.
			if ( (sender as ListBox) != null && myCurrentAdminTask == AdminTasks.CreateUser)
			{
				// This function should only be executed during userAdd task
				bool blnDisplayRemoveButton = false;

				ListBox lb = sender as ListBox;
				if(lb.Items.Count > 0)
				{
					blnDisplayRemoveButton = true;
				}
				switch(lb.Name)
				{
					case "lstRolesList":
						cmdRolesAdd.Enabled = blnDisplayRemoveButton;
						break;
					case "lstSelRolesList":
						cmdRolesRemove.Enabled = blnDisplayRemoveButton;
						break;
					case "lstSkillsList":
						cmdSkillsAdd.Enabled = blnDisplayRemoveButton;
						break;
					case "lstSelSkillsList":
						cmdSkillsRemove.Enabled = blnDisplayRemoveButton;
						break;
					default:
						throw new Exception("[ListBox_SelectedIndexChanged] Unexpected listBox name.");
				}
			}
		}

		/// <summary>
		/// Releases the designer components container when disposing, then lets the base pane
		/// dispose the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
