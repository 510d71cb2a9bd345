/*
 * Handles the query form's entry tabs, the required-field markers, query-system logout and login
 * cancel, the result lists and the agency code combo. Person and vehicle tabs are cleared field by
 * field. A label is marked required by putting "*" in front of it, chosen from the current query
 * system kept in the Session singleton and the state being queried. Logout and agency-profile
 * lookups are queued as work items, and their completion or failure callbacks update the form
 * later. Several methods read the system in the grid's selected row, so that row must point at the
 * intended system when they run.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Timers;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.query.workItems;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.query
{
	public partial class frmQuery : frmWorkPane
	{
		/// <summary>
		/// Logs out the query system in the selected row of grdQuerySystems, so the row has to be
		/// set before this is called. The row is marked LoggingOut before the work item is queued.
		/// Both handlers are attached before AddWorkItem, so a result that arrives quickly still
		/// reaches wiLogoutQuery_OnWorkItemComplete or wiLogoutQuery_OnWorkItemFailed. Any
		/// exception here is only logged.
		/// </summary>
		private void LogoutQuerySystem()
		{
			try
			{
				// Clears any message left over from an earlier login attempt.
				lblLoginErrorMsg.Text = "";

				QuerySource qs = (QuerySource)grdQuerySystems[grdQuerySystems.Row, "system"];
				LoggedinQuerySystem lqs = new LoggedinQuerySystem(qs, GetQueryLoginId(qs));

				// Moves the grid row from "Logged In" to "Processing Logout..." right away, while
				// the logout itself finishes later on the work-item queue.
				UpdateQuerySystemsStatus(qs, QueryLoginStatus.LoggingOut, "Logged In", "Processing Logout...");
				
				WILogoutQuery workItem = new WILogoutQuery(lqs, CMCFManager.GetInstance().CMM, 2, 2, 3);
				workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiLogoutQuery_OnWorkItemComplete);
				workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiLogoutQuery_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);

				myLog.Debug("LOGOUT DEBUG INFO: querySystem= " + qs.ToString());
				// Refreshes the login inputs and the login/logout buttons so they match the
				// LoggingOut status set above.
				HandleQueryLoginInputControls();
				HandleQueryLoginLogoutButtons();
			}
			catch(Exception e)
			{
				myLog.Error(e.Message, e);
			}
		}
        
		/// <summary>
		/// Keeps the Clear button and the details tab in step with the tab chosen under the
		/// results. Choosing the results list hides the details tab and resets its look, title and
		/// scroll. Choosing the details tab hides Clear.
		/// </summary>
		private void c1DockTabResults_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
            // Returns early while the tab control is hidden, so no focus moves and no tab changes
            // happen then.
            if (c1DockTabResults.Visible == false) return;

            if (c1DockTabResults.SelectedTab == c1DtpResultsResults)
            {
                cmdClearResults.Visible = true;
                c1DtpResultsDetails.TabVisible = false;
                ResetQueryDetailsTab();
                customQueryResults.Focus();
            }
            
            if (c1DockTabResults.SelectedTab == c1DtpResultsDetails)
            {
                cmdClearResults.Visible = false;
                customQueryResultDetails.Focus();
            }
			}
			catch (Exception ex)
			{
				myLog.Error("Error on changing query results selected tab.", ex);
			}
		}

		private void button3_Click(object sender, EventArgs e)
		{
			this.StartFlashing(true);
		}

		/// <summary>
		/// Clears the error marks first and then the fields, then puts the cursor back in the plate
		/// box for the next entry.
		/// </summary>
		private void cmdVihClear_Click(object sender, EventArgs e)
		{
      ClearVehicleErrorProviders();
      ClearVehicleTab();
      txtLicPlate.Focus();
		}

		/// <summary>
		/// Resets every vehicle input. The vehicle type goes back to "PC" rather than blank. The
		/// PURC checkboxes are touched only while they are visible.
		/// </summary>
		private void ClearVehicleTab()
		{
      txtLicPlate.Text = ""  ;
			c1cboLicState.Text = "";
			c1txtExpYear.Value = DBNull.Value;
			c1cboVehType.SelectedValue = "PC";
			txtVin.Text = "";
      c1cboVinState.Text = "";
			if(chkLicVcinPURC.Visible)
      {
        chkLicVcinPURC.Checked = false;
      }
			if(chkVinVcinPURC.Visible)
			{
				chkVinVcinPURC.Checked = false;
			}
      // Runs after the state boxes are emptied, so the state combos are matched against the
      // cleared values.
      MatchStateCombos();

		}

		private void cmdPersonClear_Click(object sender, EventArgs e)
		{
			ClearPersonErrorProviders();
			ClearPersonTab();
			txtFirstName.Focus();
		}

		/// <summary>
		/// Resets every person input and each visible optional checkbox (PURC, image, transcript),
		/// then re-matches the state combos against the emptied values.
		/// </summary>
		private void ClearPersonTab()
		{
			txtFirstName.Text = ""  ;
			txtMiddleName.Text = ""  ;
			txtLastName.Text = ""  ;

			// Assigning DBNull.Value empties the C1 date input instead of leaving an old date in
			// it.
			c1dteDob.Value = DBNull.Value;
      
			c1cboPersonRace.Text = "";
			c1cboPersonSex.Text = "";
			c1cboPersonState.Text = "";
			txtOln.Text = ""  ;
			c1cboOlnState.Text = "";
			c1cboNLETSRegion.Text = "";

			if(chkPersonVcinPURC.Visible)
			{
				chkPersonVcinPURC.Checked = false;
			}
			if(chkOLNPURC.Visible)
			{
				chkOLNPURC.Checked = false;
			}
      
			if(checkBoxImage.Visible == true)
			{
				checkBoxImage.Checked = false;
			}

			if(chkPersonTranscript.Visible)
			{
				chkPersonTranscript.Checked = false;
			}

			if(chkOLNTranscript.Visible)
			{
				chkOLNTranscript.Checked = false;
			}
      
			MatchStateCombos();
		}

		/// <summary>
		/// Shows "Invalid Year" beside the expiration-year box when its input fails validation. The
		/// Validated handler below clears it by setting an empty message.
		/// </summary>
		private void c1txtExpYear_ValidationError(object sender, C1.Win.C1Input.ValidationErrorEventArgs e)
		{
			expYearErrorProvider.SetError(c1txtExpYear, "Invalid Year");
		}

		private void c1txtExpYear_Validated(object sender, EventArgs e)
		{
			expYearErrorProvider.SetError(c1txtExpYear, "");
		}

		/// <summary>
		/// Shows "Invalid Date" beside the date-of-birth box on a validation error. It stays until
		/// the box validates and c1dteDob_Validated sets an empty message.
		/// </summary>
		private void c1dteDob_ValidationError(object sender, C1.Win.C1Input.ValidationErrorEventArgs e)
		{
			dobErrorProvider.SetError(c1dteDob, "Invalid Date");
		}

		private void c1dteDob_Validated(object sender, EventArgs e)
		{
			dobErrorProvider.SetError(c1dteDob, "");
		}

		/// <summary>
		/// Race, sex and state focus handlers form a chain. Picking or closing the race list moves
		/// focus to sex, and sex moves it to the person state combo.
		/// </summary>
		private void c1cboPersonRace_SelectedValueChanged(object sender, EventArgs e)
		{
			c1cboPersonSex.Focus();
		}

		private void c1cboPersonRace_Close(object sender, EventArgs e)
		{
			c1cboPersonSex.Focus();
		}


		private void c1cboPersonSex_Close(object sender, EventArgs e)
		{
			c1cboPersonState.Focus();
		}
        
        private void c1cboPersonSex_SelectedValueChanged(object sender, EventArgs e)
        {
            c1cboPersonState.Focus();
        }

		/// <summary>
		/// Clears stale error marks, then submits. Only when SubmitVehicle returns true are the
		/// fields cleared and the "queued" label shown; on false the user's entries stay for
		/// correction.
		/// </summary>
		private void cmdVihSubmitClear_Click(object sender, EventArgs e)
		{
			ClearVehicleErrorProviders();
			if( SubmitVehicle() )
			{
				// ClearVehicleTab empties txtLicPlate, which can raise txtLicPlate_TextChanged and
				// hide lblVehQueryQueued. The label is therefore made visible only after the
				// clear.
				ClearVehicleTab();
				txtLicPlate.Focus();
        lblVehQueryQueued.Visible = true;
			}
		}
    
		/// <summary>
		/// Sets required ("*") fields for Person and Vehicle queries for the passed in state.
		/// </summary>
		/// <param name="state">State acronym.</param>
		private void SetAllRequiredFields(string state)
		{
			// Each of the two calls starts by removing the old "*" markers, so calling this again
			// for another state does not stack markers.
			SetPersonRequiredFields(state);
			SetVehicleRequiredFields(state);
		}

		/// <summary>
		/// Sets required ("*") fields for the Vehicle query for the passed in state.
		/// </summary>
		/// <param name="state">State acronym.</param>
		private void SetVehicleRequiredFields(string state)
		{
      // Reads the active query system from the Session and the user state it maps to. The labels
      // get the expiration-year marker only when that state differs from the state passed in.
      QuerySource curQuerySystem = (QuerySource)Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
			string queryState = QueryManager.ParseQuerySystemToUserState(curQuerySystem);
			// Clearing first keeps a single "*" on each label. For example, "*Lic Plate" is
			// trimmed to "Lic Plate" and then becomes "*Lic Plate" again, never "**Lic Plate".
			ClearVehicleRequiredFields();
			switch(curQuerySystem)
			{
				// VCIN fields
				case QuerySource.VCIN:
					// For VCIN, a query in the user's own state marks plate, plate state, type,
					// VIN and VIN state. Any other state also marks the expiration year.
					if(queryState == state)
					{
            lblLicPlate.Text = "*" + lblLicPlate.Text;
            lblLicState.Text = "*" + lblLicState.Text;
            lblVehType.Text = "*" + lblVehType.Text;
            lblVin.Text = "*" + lblVin.Text;
            lblVinState.Text = "*" + lblVinState.Text;
					}
					else
					{
            lblLicPlate.Text = "*" + lblLicPlate.Text;
            lblLicState.Text = "*" + lblLicState.Text;
            lblExpYear.Text = "*" + lblExpYear.Text;
            lblVehType.Text = "*" + lblVehType.Text;
            lblVin.Text = "*" + lblVin.Text;
            lblVinState.Text = "*" + lblVinState.Text;

					}
					
					break;

				// MILES fields
				case QuerySource.METERS:
					// METERS uses the same rule: the expiration year is required only when the
					// state differs from the query system's user state.
					if(queryState == state)
					{
            lblLicPlate.Text = "*" + lblLicPlate.Text;
            lblLicState.Text = "*" + lblLicState.Text;
            lblVehType.Text = "*" + lblVehType.Text;
            lblVin.Text = "*" + lblVin.Text;
            lblVinState.Text = "*" + lblVinState.Text;
					}
					else
					{
            lblLicPlate.Text = "*" + lblLicPlate.Text;
            lblLicState.Text = "*" + lblLicState.Text;
            lblExpYear.Text = "*" + lblExpYear.Text;
            lblVehType.Text = "*" + lblVehType.Text;
            lblVin.Text = "*" + lblVin.Text;
            lblVinState.Text = "*" + lblVinState.Text;
					}
					break;

				// WALES fields
				case QuerySource.WALES:
					// WALES uses the same rule as VCIN and METERS.
					if(queryState == state)
					{
            lblLicPlate.Text = "*" + lblLicPlate.Text;
            lblLicState.Text = "*" + lblLicState.Text;
            lblVehType.Text = "*" + lblVehType.Text;
            lblVin.Text = "*" + lblVin.Text;
            lblVinState.Text = "*" + lblVinState.Text;
					}
					else
					{
            lblLicPlate.Text = "*" + lblLicPlate.Text;
            lblLicState.Text = "*" + lblLicState.Text;
            lblExpYear.Text = "*" + lblExpYear.Text;
            lblVehType.Text = "*" + lblVehType.Text;
            lblVin.Text = "*" + lblVin.Text;
            lblVinState.Text = "*" + lblVinState.Text;
					}
					
					break;
			
				// LINX fields
				default:
						// Any other query system always marks all six vehicle labels, expiration
						// year included, whatever the state.
						lblLicPlate.Text = "*" + lblLicPlate.Text;
            lblLicState.Text = "*" + lblLicState.Text;
            lblExpYear.Text = "*" + lblExpYear.Text;
            lblVehType.Text = "*" + lblVehType.Text;
            lblVin.Text = "*" + lblVin.Text;
            lblVinState.Text = "*" + lblVinState.Text;
					break;
			}
		}

		/// <summary>
		/// Sets required ("*") fields for the Person query for the passed in state.
		/// </summary>
		/// <param name="state">State acronym.</param>
		private void SetPersonRequiredFields(string state)
		{
      // Reads the active system and its user state the same way as SetVehicleRequiredFields. Every
      // branch of the switch below marks the same eight person labels; middle name is never
      // marked, though ClearPersonRequiredFields strips it.
      QuerySource curQuerySystem = (QuerySource)Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
			string queryState = QueryManager.ParseQuerySystemToUserState(curQuerySystem);

			// Removes old markers first so repeated calls leave one "*" per label.
			ClearPersonRequiredFields();

			switch(curQuerySystem)
			{
				// VCIN fields
				case QuerySource.VCIN:
					if(queryState == state)
					{
						lblFirstName.Text = "*" + lblFirstName.Text;
						lblLastName.Text = "*" + lblLastName.Text;
						lblPersonState.Text = "*" + lblPersonState.Text;
						lblRace.Text = "*" + lblRace.Text;
						lblSex.Text = "*" + lblSex.Text;
						lblDob.Text = "*" + lblDob.Text;
						lblOln.Text = "*" + lblOln.Text;
						lblOlnState.Text = "*" + lblOlnState.Text;
					}
					else
					{
						lblFirstName.Text = "*" + lblFirstName.Text;
						lblLastName.Text = "*" + lblLastName.Text;
						lblPersonState.Text = "*" + lblPersonState.Text;
						lblRace.Text = "*" + lblRace.Text;
						lblSex.Text = "*" + lblSex.Text;
						lblDob.Text = "*" + lblDob.Text;
						lblOln.Text = "*" + lblOln.Text;
						lblOlnState.Text = "*" + lblOlnState.Text;

					}
					
					break;

				// MILES fields
				case QuerySource.METERS:
					if(queryState == state)
					{
						lblFirstName.Text = "*" + lblFirstName.Text;
						lblLastName.Text = "*" + lblLastName.Text;
						lblPersonState.Text = "*" + lblPersonState.Text;
						lblRace.Text = "*" + lblRace.Text;
						lblSex.Text = "*" + lblSex.Text;
						lblDob.Text = "*" + lblDob.Text;
						lblOln.Text = "*" + lblOln.Text;
						lblOlnState.Text = "*" + lblOlnState.Text;
					}
					else
					{
						lblFirstName.Text = "*" + lblFirstName.Text;
						lblLastName.Text = "*" + lblLastName.Text;
						lblPersonState.Text = "*" + lblPersonState.Text;
						lblRace.Text = "*" + lblRace.Text;
						lblSex.Text = "*" + lblSex.Text;
						lblDob.Text = "*" + lblDob.Text;
						lblOln.Text = "*" + lblOln.Text;
						lblOlnState.Text = "*" + lblOlnState.Text;
					}
					
					break;

				// WALES fields
				case QuerySource.WALES:
					if(queryState == state)
					{
						lblFirstName.Text = "*" + lblFirstName.Text;
						lblLastName.Text = "*" + lblLastName.Text;
						lblPersonState.Text = "*" + lblPersonState.Text;
						lblRace.Text = "*" + lblRace.Text;
						lblSex.Text = "*" + lblSex.Text;
						lblDob.Text = "*" + lblDob.Text;
						lblOln.Text = "*" + lblOln.Text;
						lblOlnState.Text = "*" + lblOlnState.Text;
					}
					else
					{
						lblFirstName.Text = "*" + lblFirstName.Text;
						lblLastName.Text = "*" + lblLastName.Text;
						lblPersonState.Text = "*" + lblPersonState.Text;
						lblRace.Text = "*" + lblRace.Text;
						lblSex.Text = "*" + lblSex.Text;
						lblDob.Text = "*" + lblDob.Text;
						lblOln.Text = "*" + lblOln.Text;
						lblOlnState.Text = "*" + lblOlnState.Text;
					}
					
					break;

				// LINX fields
				default:
					lblFirstName.Text = "*" + lblFirstName.Text;
					lblLastName.Text = "*" + lblLastName.Text;
					lblPersonState.Text = "*" + lblPersonState.Text;
					lblRace.Text = "*" + lblRace.Text;
					lblSex.Text = "*" + lblSex.Text;
					lblDob.Text = "*" + lblDob.Text;
					lblOln.Text = "*" + lblOln.Text;
					lblOlnState.Text = "*" + lblOlnState.Text;
					break;
			}
		}

		/// <summary>
		/// Clears all required ("*") fields for Person and Vehicle queries.
		/// </summary>
		private void ClearAllRequiredFields()
		{
			ClearPersonRequiredFields();
			ClearVehicleRequiredFields();
		}

		/// <summary>
		/// Clears all required ("*") fields for Person queries.
		/// </summary>
		private void ClearPersonRequiredFields()
		{
			// Trim('*') removes every leading and trailing asterisk, so one call undoes any number
			// of markers. For example, "**Last Name" becomes "Last Name".
			lblFirstName.Text = lblFirstName.Text.Trim('*');
			lblLastName.Text = lblLastName.Text.Trim('*');
			lblMiddleName.Text = lblMiddleName.Text.Trim('*');
			lblPersonState.Text = lblPersonState.Text.Trim('*');
			lblRace.Text = lblRace.Text.Trim('*');
			lblSex.Text = lblSex.Text.Trim('*');
			lblDob.Text = lblDob.Text.Trim('*');
			lblOln.Text = lblOln.Text.Trim('*');
			lblOlnState.Text = lblOlnState.Text.Trim('*');
		}

		/// <summary>
		/// Clears all required ("*") fields for Vehicle queries.
		/// </summary>
		private void ClearVehicleRequiredFields()
		{
			lblLicPlate.Text = lblLicPlate.Text.Trim('*');
			lblLicState.Text = lblLicState.Text.Trim('*');
			lblExpYear.Text = lblExpYear.Text.Trim('*');
			lblVehType.Text = lblVehType.Text.Trim('*');
			lblVin.Text = lblVin.Text.Trim('*');
			lblVinState.Text = lblVinState.Text.Trim('*');
		}

		/// <summary>
		/// Re-marks the vehicle labels for the newly chosen plate state. A null SelectedValue, as
		/// when the combo is emptied, skips both steps.
		/// </summary>
		private void c1cboLicState_SelectedValueChanged(object sender, EventArgs e)
		{
      if ( c1cboLicState.SelectedValue != null )
      {
        SetVehicleRequiredFields(c1cboLicState.SelectedValue.ToString());
      
				// Fills an empty expiration-year box with DateTime.Now. A value the user already
				// entered is kept.
				if (c1txtExpYear.Value == DBNull.Value)
				{
					DateTime dtExpYear = System.DateTime.Now;
					c1txtExpYear.Value = dtExpYear;
				}
			}

		}

		/// <summary>
		/// Selects the whole content on mouse-up, so typing after a click replaces the value rather
		/// than inserting into it.
		/// </summary>
		private void c1dteDob_MouseUp(object sender, MouseEventArgs e)
		{
			c1dteDob.SelectAll();
		}

		private void c1txtExpYear_MouseUp(object sender, MouseEventArgs e)
		{
			c1txtExpYear.SelectAll();
		}

		/// <summary>
		/// Removes and disposes the result control whose ClientQueryID matches the removed query.
		/// Only the first match is handled. The return also stops the foreach right after Remove,
		/// so the loop does not go on over a list that may have changed.
		/// </summary>
		private void myQueryManager_OnQueryRemoved(object sender, QueryEventArgs e)
		{
			try  
			{
				foreach (QueryResult qr in customQueryResults.ControlList)
				{
					if ( qr.ClientQueryID == e.QueryDetails.QueryCriteria.ClientQueryId )
					{
						customQueryResults.Remove(qr);
						qr.Dispose();
						// Do not need to check for any other queries since there shouldn't be more than one queryID that is the same
						return; 
					}
				}
			}
			catch(Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Clears all inputs and error marks before logging out. LogoutQuerySystem then reads the
		/// selected grid row.
		/// </summary>
		private void cmdLogout_Click(object sender, EventArgs e)
		{
			ClearAllErrorProviders();
			ClearPersonTab();
			ClearVehicleTab();

			// Holds the systems still logged in, including the one being logged out. A count of
			// one or less means this logout leaves none, so the results and the MVA tab are
			// cleared or hidden.
			ArrayList lqsList = (ArrayList)Session.GetInstance()["org.fentetix.client.query.loggedInQuerySystems"];

			// Hide MVA & clear results if no other query system stays logged in
			if (lqsList.Count <= 1)
			{
				// Hides the MVA browse tab only when isGreaterThanWinXP is set.
				if (isGreaterThanWinXP)
				{
					c1DtpMVABrowse.TabVisible = false;
				}
				ClearQueryResults();
			}

			LogoutQuerySystem();
		}
		
		/// <summary>
		/// Runs HandleCheckBox after each cell edit in the systems grid; edits that ValidateEdit
		/// cancelled have already been undone before this point.
		/// </summary>
		private void grdQuerySystems_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			HandleCheckBox();
		}

		/// <summary>
		/// Rejects unchecking a row's checkbox for every system except LINXNCR and LINXVA, so only
		/// those two can be logged out from the grid checkbox. Checking a box is never blocked
		/// here.
		/// </summary>
		private void grdQuerySystems_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
		{
			QuerySource qs = (QuerySource)grdQuerySystems[grdQuerySystems.Row, "system"];
			
			if (e.Checkbox == C1.Win.C1FlexGrid.CheckEnum.Unchecked)
			{
				if (qs != QuerySource.LINXNCR && qs != QuerySource.LINXVA) // Only allow LINX NCR and VA to be logged out from checkbox
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Runs when the logout work item finishes. QueryLogoutProfile.Result decides whether the
		/// logout is recorded as successful or as failed, the latter with the work item's error
		/// text.
		/// </summary>
		private void wiLogoutQuery_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			QueryLogoutProfile qlp = (QueryLogoutProfile)e.Result;
			myLog.Debug("LOGOUT DEBUG INFO: QueryLogoutProfile.Result = " + qlp.Result.ToString() + ", QuerySystem = " + qlp.QuerySystem.ToString());
			if (qlp.Result == true)
			{
				RegisterSuccessfulLogout(qlp.QuerySystem, "");

				// If logout is success, update session bool value for LINX NCR and VA
				// This is to prevent query form from logging in again if user did not log out
				if (qlp.QuerySystem == QuerySource.LINXNCR)
				{
					// Setting these Session flags to false keeps the form from logging the LINX
					// system back in automatically.
					Session.GetInstance().Update("org.fentetix.client.query.linxncr", false);
				}
				else if (qlp.QuerySystem == QuerySource.LINXVA)
				{
					Session.GetInstance().Update("org.fentetix.client.query.linxva", false);
				}
			}
			else
			{
				RegisterFailedLogout(qlp.QuerySystem, e.ErrorDescr);
			}
		}

		/// <summary>
		/// Runs when the logout work item throws. The QueryLogoutException carries the
		/// LoggedinQuerySystem, whose QuerySystem names the row to mark as failed.
		/// </summary>
		private void wiLogoutQuery_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			QueryLogoutException qle = (QueryLogoutException)e.Exception;
			RegisterFailedLogout(qle.QuerySystem.QuerySystem, e.ErrorDescr);
		}
		
		/// <summary>
		/// Passes the submitted query's status to its result control, matched by client query id.
		/// </summary>
		private void myQueryManager_OnQuerySubmitted(object sender, QueryEventArgs e)
		{
			UpdateQueryResultsStatus(e.QueryDetails.QueryCriteria.ClientQueryId, e.QueryDetails.QueryStatus);
		}
		
		
		/// <summary>
		/// Shows a plain message box only when the error event carries no query details. Errors
		/// that do carry details get no handling here.
		/// </summary>
		private void myQueryManager_OnQueryError(object sender, QueryEventArgs e)
		{
			// Simply display to user if the query details is not available
			if (e.QueryDetails == null)
			{
				MessageBox.Show("Query submission failed");
			}
		}
		
		/// <summary>
		/// Updates the first result control whose ClientQueryID equals queryId and stops there. An
		/// id with no matching control changes nothing, and exceptions are logged, not raised.
		/// </summary>
		private void UpdateQueryResultsStatus(string queryId, QueryStatus queryStatus)
		{
			try
			{
				foreach (QueryResult qr in customQueryResults.ControlList)
				{
					if ( qr.ClientQueryID == queryId )
					{
						qr.UpdateQueryStatus(queryStatus);
						return;
					}
				}
			}
			catch(Exception e)
			{
				myLog.Error("UpdateQueryResultStatus failed. ", e);
			}
		}

		private QuerySource ParseQuerySourseByQueryLoginId(string queryLoginId)
		{
			return QuerySource.Unknown;
		}

		/// <summary>
		/// Both result tabs reset the details tab on click, which clears any alert look and scrolls
		/// it back to the top.
		/// </summary>
		private void c1DtpResultsDetails_Click(object sender, EventArgs e)
		{
			ResetQueryDetailsTab();
		}

		private void c1DtpResultsResults_Click(object sender, EventArgs e)
		{
			ResetQueryDetailsTab();
		}

		/// <summary>
		/// Resets the Query Details tab title to include the number of responses received for the selected query.
		/// </summary>
		private void ResetQueryDetailsText(int responseCount)
		{
			if (responseCount > 0)
			{
				c1DtpResultsDetails.Text = "Query Details (" + responseCount + ")";
			}
			else
			{
				c1DtpResultsDetails.Text = "Query Details";
			}
		}

		/// <summary>
		/// Resets the Query Details tab back to normal coloring, title and scroll value.
		/// </summary>
		private void ResetQueryDetailsTab()
		{
			org.fentetix.client.gui.frmFenteTix.InitSingleControl(c1DtpResultsDetails, true);
			customQueryResultDetails.ScrollValue = 0;
			WorkPaneManager wpMgr = WorkPaneManager.GetInstance();
			wpMgr.TurnOffAlert(ButtonTypes.Query_Result);		// Turns off flashing by restoring the original icon
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			CancelLogin();
		}

		/// <summary>
		/// Cancels the Login working on the current query system.
		/// </summary>
		private void CancelLogin()
		{
			if (grdQuerySystems.Row > 0)
			{
				switch((QuerySource)grdQuerySystems[grdQuerySystems.Row, "system"])
				{
					case QuerySource.VCIN:
            // For VCIN and METERS the progress bar is stopped before the work item is cancelled.
            toggleVCINProgressBar(false);
						if (myWiLoginVcinId != Guid.Empty)
						{
							CMCFManager.GetInstance().WorkItemQueue.CancelWorkItem(myWiLoginVcinId);
							myWiLoginVcinId = Guid.Empty;
						}
						break;
					case QuerySource.METERS:
            toggleMILESProgressBar(false);
						if (myWiLoginMilesId != Guid.Empty)
						{
							CMCFManager.GetInstance().WorkItemQueue.CancelWorkItem(myWiLoginMilesId);
							myWiLoginMilesId = Guid.Empty;
						}
						break;
					case QuerySource.WALES:
						if (myWiLoginWalesId != Guid.Empty)
						{
							CMCFManager.GetInstance().WorkItemQueue.CancelWorkItem(myWiLoginWalesId);
							myWiLoginWalesId = Guid.Empty;
						}
						break;
				}
				// Systems not listed in the switch cancel nothing but still refresh the buttons
				// and inputs.
				HandleQueryLoginLogoutButtons();
				HandleQueryLoginInputControls();
			}
		}

		/// <summary>
		/// Typing a new first name or plate hides the matching "queued" label, which is shown again
		/// only after a successful submit-and-clear.
		/// </summary>
		private void txtFirstName_TextChanged(object sender, EventArgs e)
		{
			lblPersonQueryQueued.Visible = false;
		}

		private void txtLicPlate_TextChanged(object sender, EventArgs e)
		{
			lblVehQueryQueued.Visible = false;
		}

		private void txtFirstName_Leave(object sender, EventArgs e)
		{
			lblPersonQueryQueued.Visible = false;
		}

		/// <summary>
		/// Resets the form to a logged-out state. Inputs and results are cleared, and each system
		/// in the Session's logged-in list is marked LoggedOut and removed through QueryManager.
		/// </summary>
		public void ResetQuerySystemLoginStatus()
		{
			ClearAllErrorProviders();
			ClearPersonTab();
			ClearVehicleTab();
			ClearQueryResults();

			// Loops over a copy of the Session list, so the loop is not affected if
			// RemoveLoggedInQuerySystem changes the stored list.
			ArrayList lqsList = new ArrayList((ArrayList)Session.GetInstance()["org.fentetix.client.query.loggedInQuerySystems"]);
			foreach (LoggedinQuerySystem lqs in lqsList)
			{
				UpdateQuerySystemsStatus(lqs.QuerySystem, QueryLoginStatus.LoggedOut, "", "");
				QueryManager.GetInstance().RemoveLoggedInQuerySystem(lqs.QuerySystem);
			}
			
			HandleQueryLoginInputControls();
			HandleQueryLoginLogoutButtons();
		}

		/// <summary>
		/// Clears all query results and unchecks radio button for them...
		/// </summary>
		private void ClearQueryResults()
		{
			customQueryResultDetails.Clear();
			customQueryResults.Clear();
			
			// Turn off any query alerts
			QueryManager.GetInstance().RemoveAllQueries();
			UpdateQueryDetailsTabHighlighting(QueryUrgency.Normal, 0);
			UpdateTabHighlighting(QueryUrgency.Normal);
			frmFenteTix.InitControl(c1DockTabQuery);
			WorkPaneManager.GetInstance().TurnOffAlert(ButtonTypes.Query_Result);
		}

		/// <summary>
		/// Applies Utils.AnchorPanel to each of the form's login, entry and result panels.
		/// </summary>
		public override void AnchorPanels()
		{
			Utils.AnchorPanel(pnlLogin);
			Utils.AnchorPanel(pnlPerson);
			Utils.AnchorPanel(pnlMiliesLogin);
			Utils.AnchorPanel(pnlResultsResults);
			Utils.AnchorPanel(pnlResultsDetails);
			Utils.AnchorPanel(pnlVcinLogin);
			Utils.AnchorPanel(pnlVeh);
			Utils.AnchorPanel(pnlWalesLogin);
			Utils.AnchorPanel(pnlResults);
			Utils.AnchorPanel(pnlArticles);
			Utils.AnchorPanel(pnlArticle);
			Utils.AnchorPanel(pnlGuns);
			Utils.AnchorPanel(pnlBoat);
		}

		/// <summary>
		/// Initializes the MILES Agency Code from last login with a message,
		/// since we may have problems in getting the default value (CheckConfigInfo)
		/// </summary>
		private void PopulateMilesOriWithLastOriAndMsg(string msg)
		{
			Utils.SetC1CboLook(c1cboMilesOri);
			c1cboMilesOri.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownCombo;
			myLog.Debug("[PopulateMilesOriWithLastOriAndMsg] Retrieving lastORI ...");
			string lastOri = Config.ReadConfigInfo("lastORI", "METERS", SettingType.INTERNAL);
			if (!string.IsNullOrEmpty(lastOri))
				myLog.Debug("[PopulateMilesOriWithLastOriAndMsg] lastORI=" + lastOri);
			else
				myLog.Debug("[PopulateMilesOriWithLastOriAndMsg] lastORI is null or empty!");
			myLog.Debug("[PopulateMilesOriWithLastOriAndMsg] Before Parsing lastORI");
			// Runs the raw setting through Config.ParseToString with string.Empty as the default
			// before it is used as the item text and value.
			lastOri = Config.ParseToString("lastORI", lastOri,string.Empty, SettingType.INTERNAL);
			myLog.Debug("[PopulateMilesOriWithLastOriAndMsg] After Parsing lastORI, lastOri=" + lastOri);
			ListItem[] listItems = new ListItem[2];
			listItems[0] = new ListItem(lastOri, lastOri);
			listItems[1] = new ListItem(msg,string.Empty);
			myLog.Debug("[PopulateMilesOriWithLastOriAndMsg] Combobox Text Before populating=" + c1cboMilesOri.Text);
			Utils.PopulateC1Cbo(c1cboMilesOri, listItems);
			myLog.Debug("[PopulateMilesOriWithLastOriAndMsg] Combobox Text After populating=" + c1cboMilesOri.Text);
			c1cboMilesOri.SelectedValue = lastOri;
			myLog.Debug("[PopulateMilesOriWithLastOriAndMsg] Combobox Text After setting SelectedValue=" + c1cboMilesOri.Text);
			
		}

		/// <summary>
		/// Shows the saved ORI and a "Retrieving data..." entry at once. When the Session holds a
		/// non-blank agency id, it also queues a profile lookup. A blank or missing id queues
		/// nothing and leaves the placeholder list in place.
		/// </summary>
		private void GetCurrentAgencyProfile()
		{
			try
			{
				PopulateMilesOriWithLastOriAndMsg("Retrieving data...");
				string agencyId = string.Empty;
				if(Session.GetInstance().ContainsKey("org.fentetix.client.agencyId"))
				{
					agencyId = Session.GetInstance()["org.fentetix.client.agencyId"].ToString();
				}

				if(agencyId.Trim().Length > 0 )
				{
					
					org.fentetix.client.common.workItems.WIGetAgencyProfile workItemGetAgencyProfile= new org.fentetix.client.common.workItems.WIGetAgencyProfile(agencyId, CMCFManager.GetInstance().CMM, 6, 2, 0);
					workItemGetAgencyProfile.OnWorkItemComplete+= new WorkItem.WorkItemCompleteEventHandler(wiGetAgencyProfile_OnWorkItemComplete);
					workItemGetAgencyProfile.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAgencyProfile_OnWorkItemFailed);
					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItemGetAgencyProfile);
				}
			}
			catch(Exception ex)
			{
				myLog.Error("GetAgencyProfile failed.", ex);
			}
		}

		/// <summary>
		/// Hands the ORI from the returned AgencyProfile to PopulateOri.
		/// </summary>
		private void wiGetAgencyProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			org.fentetix.client.ws.AgencyAdminAPI.AgencyProfile ap = (org.fentetix.client.ws.AgencyAdminAPI.AgencyProfile)e.Result;
			PopulateOri(ap.ORI);
		}
		
		/// <summary>
		/// A failed lookup is only logged, so the combo keeps the entries set by
		/// PopulateMilesOriWithLastOriAndMsg.
		/// </summary>
		private void wiGetAgencyProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error(e.ErrorDescr, e.Exception);
		}
	}
}
