/*
 * Handles the login and logout outcomes for the external query systems and most of the query
 * form's incidental UI state. Background login work items report completion or failure to the wi*
 * handlers, which stop the matching progress bar and pass the outcome to a Register* method. The
 * Register* methods update the QueryManager's logged-in set, the CMCFManager flags and the
 * grdQuerySystems grid through UpdateQuerySystemsStatus. The rest of the file fills combos from
 * XML, aligns the state combos with a query system, colours the results tabs on new responses, and
 * refills the entry tabs from a stored query's criteria when a result is resubmitted.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using org.fentetix.client.file;
using org.fentetix.client.query.filter;
using org.fentetix.client.directory;
using gov.compass.broker.client;


namespace org.fentetix.client.query
{
	public partial class frmQuery : org.fentetix.client.gui.frmWorkPane
	{

		/// <summary>
		/// Refreshes the Query Details tab only when that tab's Tag holds the same client query id
		/// as the incoming response. The result controls are added only if the filter controller
		/// reports the response's tree path as displayed, while the tree is reloaded and the tab
		/// highlighted on every match. Returns the id read from the Tag, which may be empty, null
		/// or a different query's id, so the caller can tell whether this response was handled.
		/// </summary>
		private string ProcessQueryResponseWithDetailsTabSelected(QueryResponse response, QuerySummary summary)
		{

			string clientQueryId = string.Empty;
		
			// Verify that query results details tab contains the query whose response we are about to display
            clientQueryId = customQueryResultDetails.Tag as string;
			if (clientQueryId != string.Empty && clientQueryId == response.ClientQueryId)
			{		
				// Get query and add to the controller
				Query query = QueryManager.GetInstance().GetQueryDetailsByQueryKey(response.ClientQueryId);

				// Updating the Query Details Pane				
				if (this.myFilterController.IsQueryResponseDisplayed(response.TreePath))
				{
					// updating the results pane controls
					customQueryResultDetails.Add(query, response, true);						
				}	
				
				// updating the Query Details tree
				this.myFilterController.LoadTreeUI(query);

				// The details tab caption shows the summary's response count, not a count taken
				// from this single response.
				this.UpdateQueryDetailsTabHighlighting(response.Urgency, summary.ResponseCount);
			}

			return clientQueryId;
		}

		/// <summary>
		/// The colour comes from AlertBackColorTable looked up by the manager's current AlertLevel;
		/// the urgency argument plays no part in the lookup.
		/// </summary>
		private void UpdateTabHighlighting(QueryUrgency urgency)
		{
			// The results tab is recoloured only while the user is on another tab, so a tab
			// already in view is left unchanged.
			if (this.c1DockTabQuery.SelectedTab != this.c1DtpResults)
			{
				Color tabBackGround = (Color)((Hashtable)QueryManager.GetInstance().AlertBackColorTable)[QueryManager.GetInstance().AlertLevel];
				// Color.Empty in the table means no highlight for that level, so the tab keeps its
				// current colour.
				if (tabBackGround != Color.Empty)
				{
					this.c1DtpResults.TabBackColor = tabBackGround;				
				}

			}
		}

		/// <summary>
		/// Unlike UpdateTabHighlighting, applies the looked-up colour even when it is Color.Empty.
		/// The details tab is recoloured for both the normal and the selected state, so it stays
		/// marked even while it is in view.
		/// </summary>
		private void UpdateQueryDetailsTabHighlighting(QueryUrgency urgency, int responseCount)
		{
			Color tabBackGround = (Color)((Hashtable)QueryManager.GetInstance().AlertBackColorTable)[QueryManager.GetInstance().AlertLevel];

			if (this.c1DockTabQuery.SelectedTab != this.c1DtpResults)
			{					
				this.c1DtpResults.TabBackColor = tabBackGround;				
			}

			this.c1DtpResultsDetails.TabBackColor = tabBackGround;
			this.c1DtpResultsDetails.TabBackColorSelected  = tabBackGround;
			// For example, a responseCount of 3 gives the caption "Query Details (3) NEW RESULTS".
			this.c1DtpResultsDetails.Text = "Query Details (" + responseCount.ToString() + ") NEW RESULTS";
		}

		private void myQueryManager_OnQueryComplete(object sender, QueryResponseEventArgs e)
		{
			this.UpdateQueryResultsStatus(e.QueryResponse.ClientQueryId, QueryStatus.Complete );			
		}

		/// <summary>
		/// Each combo is filled from an XML file under the data folder beside the executable, using
		/// the named element for its items, "descr" as the display text and "key" as the value. The
		/// five state combos share States.xml so that MatchStateCombos can set the same key on all
		/// of them.
		/// </summary>
		private void PopulateCombos()
		{
			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboLicState, Path.Combine(Application.StartupPath,@"data\States.xml"), "", "state", "descr", "key");
			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboOlnState, Path.Combine(Application.StartupPath,@"data\States.xml"), "", "state", "descr", "key");
			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboPersonState, Path.Combine(Application.StartupPath,@"data\States.xml"), "", "state", "descr", "key");
			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboVinState, Path.Combine(Application.StartupPath,@"data\States.xml"), "", "state", "descr", "key");
			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboBoatState, Path.Combine(Application.StartupPath,@"data\States.xml"), "", "state", "descr", "key");

			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboVehType, Path.Combine(Application.StartupPath, @"data\VehicleTypes.xml"), "", "vehicleType", "descr", "key");
			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboPersonRace, Path.Combine(Application.StartupPath, @"data\Race.xml"), "", "race", "descr", "key");
			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboPersonSex, Path.Combine(Application.StartupPath, @"data\Genger.xml"), "", "genger", "descr", "key");

			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboCaliber, Path.Combine(Application.StartupPath, @"data\GunCaliberTypes.xml"), "", "GunCaliber", "descr", "key");
			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboArticleType, Path.Combine(Application.StartupPath, @"data\ArticleTypes.xml"), "", "ArticleType", "descr", "key");
			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboGunMake, Path.Combine(Application.StartupPath, @"data\GunMakeTypes.xml"), "", "GunMake", "descr", "key");

			org.fentetix.client.gui.Utils.PopulateC1CboWithXml(this.c1cboNLETSRegion, Path.Combine(Application.StartupPath, @"data\NLETSRegionCodes.xml"), "", "NLETSRegionCode", "descr", "key");
			
			// These three combos are switched to DropdownCombo, so the user can type a value that
			// is not in the list as well as pick one.
			this.c1cboCaliber.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownCombo;
			this.c1cboArticleType.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownCombo;
			this.c1cboGunMake.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownCombo;

		}


		/// <summary>
		/// Records the system in the QueryManager first, then sets the CMCFManager flag for VCIN or
		/// METERS. Only after that does it refresh the logged-in display and existing results and
		/// mark the grid row LoggedIn. The grid row's status text is passed as null, so that cell
		/// keeps whatever it showed before. Any exception is logged and swallowed, so a failure
		/// part-way through can leave the manager and the grid out of step.
		/// </summary>
		private void RegisterSuccessfulLogin(QuerySource querySystem, QueryLoginResult loginProfile)
		{
			try 
			{
				QueryManager.GetInstance().AddLoggedInQuerySystem(querySystem, loginProfile.QueryLoginId);
				
				if (querySystem == QuerySource.VCIN)
				{
					org.fentetix.cmcf.CMCFManager.GetInstance().isLoggedInVCIN = true;
				}
					
				if (querySystem == QuerySource.METERS)
				{
					org.fentetix.cmcf.CMCFManager.GetInstance().isLoggedInMETERS = true;
				}

				DisplayLoggedInSystems();
				PopulateExistingQueryResults();
				UpdateQuerySystemsStatus(querySystem, QueryLoginStatus.LoggedIn, null, loginProfile.QueryResultMessage);
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
		}

		/// <summary>
		/// The system is removed from the QueryManager whether or not the form is visible. The grid
		/// row, the CMCFManager flags and the displays are updated only while the form is shown, so
		/// a logout while the form is hidden leaves those flags set.
		/// </summary>
		private void RegisterSuccessfulLogout(QuerySource querySystem, string message)
		{

			try 
			{
				QueryManager.GetInstance().RemoveLoggedInQuerySystem(querySystem);			
			
				if (this.Visible)
				{
					// Passing an empty string for the status text clears the status cell, whereas
					// null would leave it unchanged.
					this.UpdateQuerySystemsStatus(querySystem, QueryLoginStatus.LoggedOut, "", message);
					
					if (querySystem == QuerySource.VCIN)
					{
						org.fentetix.cmcf.CMCFManager.GetInstance().isLoggedInVCIN = false;
					}

					if (querySystem == QuerySource.METERS)
					{
						org.fentetix.cmcf.CMCFManager.GetInstance().isLoggedInMETERS = false;
					}

					DisplayLoggedInSystems();
					PopulateExistingQueryResults();
				}
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
		}

		/// <summary>
		/// Marks the row LoggedOut with the status "Login Failed", which also unchecks and locks
		/// it. The login and logout buttons and input controls are then refreshed after the grid
		/// row has changed.
		/// </summary>
		private void RegisterFailedLogin(QuerySource querySystem, string message)
		{
			try
			{
				int row = UpdateQuerySystemsStatus(querySystem, QueryLoginStatus.LoggedOut, "Login Failed", message);
				// UpdateQuerySystemsStatus returns -1 when the system has no row, and this test
				// also skips row 0.
				if (row > 0)
				{
					this.grdQuerySystems.Rows[row].AllowEditing = false;
				}

				HandleQueryLoginLogoutButtons();
				HandleQueryLoginInputControls();
		
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
		}

		/// <summary>
		/// A failed logout puts the row back to LoggedIn with "Logout Failed", so its checkbox is
		/// set again and the row stays editable.
		/// </summary>
		private void RegisterFailedLogout(QuerySource querySystem, string message)
		{
	
			try
			{
				int row = UpdateQuerySystemsStatus(querySystem, QueryLoginStatus.LoggedIn, "Logout Failed", message);
				if (row > 0)
				{
					this.grdQuerySystems.Rows[row].AllowEditing = true;
				}

				HandleQueryLoginLogoutButtons();
				HandleQueryLoginInputControls();
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
		}

		/// <summary>
		/// Calls to each toggle method are meant to alternate. Every on call adds one more Tick
		/// subscription and every off call removes one, so two on calls in a row would make each
		/// tick step the bar twice.
		/// </summary>
		private void toggleWALESProgressBar(bool isOn)
		{
            if (isOn)
            {
                this.progressBarWALES.Visible = true;
                this.timerWALES.Tick +=new EventHandler(timerWALES_Tick);
				this.timerLINXNCR.Enabled = true;
				this.timerLINXVA.Enabled = true; 
            }
            else
            {
                this.progressBarWALES.Visible = false;
                this.timerWALES.Tick -= new EventHandler(timerWALES_Tick);
                this.timerWALES.Enabled = false;
            }
		}

		/// <summary>
		/// Each tick advances the bar by its Step and wraps to zero once it reaches Maximum, so it
		/// cycles for as long as the timer runs. For example, with Maximum 100 and Step 10, a value
		/// of 100 is reset to 0 and then stepped to 10.
		/// </summary>
		private void timerWALES_Tick(object sender, EventArgs e)
		{			
            if (this.progressBarWALES.Value >= this.progressBarWALES.Maximum)
            {
                this.progressBarWALES.Value = 0;
            }
            this.progressBarWALES.PerformStep();
		}

		/// <summary>
		/// Same on/off pattern as the other toggles, driving progressBarLINXNCR from timerLINXNCR.
		/// </summary>
		private void toggleLINXNCRProgressBar(bool isOn)
		{
			if (isOn)
			{
				this.progressBarLINXNCR.Visible = true;
				this.timerLINXNCR.Tick += new EventHandler(timerLINXNCR_Tick);
				this.timerLINXNCR.Enabled = true;
			}
			else
			{
				this.progressBarLINXNCR.Visible = false;
				this.timerLINXNCR.Tick -= new EventHandler(timerLINXNCR_Tick);
				this.timerLINXNCR.Enabled = false;
			}
		}

		/// <summary>
		/// Wraps progressBarLINXNCR to zero at Maximum, then steps it, as in timerWALES_Tick.
		/// </summary>
		private void timerLINXNCR_Tick(object sender, EventArgs e)
		{			
			if (this.progressBarLINXNCR.Value >= this.progressBarLINXNCR.Maximum)
			{
				this.progressBarLINXNCR.Value = 0;
			}
			this.progressBarLINXNCR.PerformStep();
		}

		/// <summary>
		/// Same on/off pattern, driving progressBarLINXVA from timerLINXVA.
		/// </summary>
		private void toggleLINXVAProgressBar(bool isOn)
		{
			if (isOn)
			{
				this.progressBarLINXVA.Visible = true;
				this.timerLINXVA.Tick += new EventHandler(timerLINXVA_Tick);
				this.timerLINXVA.Enabled = true;
			}
			else
			{
				this.progressBarLINXVA.Visible = false;
				this.timerLINXVA.Tick -= new EventHandler(timerLINXVA_Tick);
				this.timerLINXVA.Enabled = false;
			}
		}

		/// <summary>
		/// Wraps progressBarLINXVA to zero at Maximum, then steps it.
		/// </summary>
		private void timerLINXVA_Tick(object sender, EventArgs e)
		{			
			if (this.progressBarLINXVA.Value >= this.progressBarLINXVA.Maximum)
			{
				this.progressBarLINXVA.Value = 0;
			}
			this.progressBarLINXVA.PerformStep();
		}

       /// <summary>
       /// Started elsewhere while a VCIN login runs; both VCIN login outcome handlers switch it off
       /// first.
       /// </summary>
       private void toggleVCINProgressBar(bool isOn)
       {
            if (isOn)
            {
                this.progressBarVCIN.Visible = true;
                this.timerVCIN.Tick += new EventHandler(timerVCIN_Tick);
                this.timerVCIN.Enabled = true; 
            }
            else
            {
                this.progressBarVCIN.Visible = false;
                this.timerVCIN.Tick -= new EventHandler(timerVCIN_Tick);
                this.timerVCIN.Enabled = false;
            }            
       }

		/// <summary>
		/// Wraps progressBarVCIN to zero at Maximum, then steps it.
		/// </summary>
		private void timerVCIN_Tick(object sender, EventArgs e)
		{			
			if (this.progressBarVCIN.Value >= this.progressBarVCIN.Maximum)
			{
				this.progressBarVCIN.Value = 0;
			}
			this.progressBarVCIN.PerformStep();
		}

		/// <summary>
		/// Drives the METERS login indicator; the Miles login handlers switch it off when the work
		/// item ends.
		/// </summary>
		private void toggleMILESProgressBar(bool isOn)
		{
			if (isOn)
			{
				this.progressBarMILES.Visible = true;
				this.milesTimer.Tick +=new EventHandler(MilesTimer_Tick);
				this.milesTimer.Enabled = true;
			}
			else
			{
				this.progressBarMILES.Visible = false;
				this.milesTimer.Tick -= new EventHandler(MilesTimer_Tick);
				this.milesTimer.Enabled = false;
			}
		}

		/// <summary>
		/// Wraps progressBarMILES to zero at Maximum, then steps it.
		/// </summary>
		private void MilesTimer_Tick(object sender, EventArgs e)
		{			
            if (this.progressBarMILES.Value >= this.progressBarMILES.Maximum)
            {
                this.progressBarMILES.Value = 0;
            }
            this.progressBarMILES.PerformStep();			
		}


		/// <summary>
		/// Finds the grid row whose first column matches the query system and applies a login state
		/// to it. Returns that row index, or -1 when the grid has no rows collection or no row
		/// matches, so callers must check for a negative result before using it. A null statusTxt
		/// or message leaves that cell unchanged, while an empty string clears it. The new state is
		/// kept in the row's UserData for later reads.
		/// </summary>
		private int UpdateQuerySystemsStatus(QuerySource querySystem, QueryLoginStatus queryLoginStatus, string statusTxt, string message)
		{
			int row = -1;
			try
			{
				if (this.grdQuerySystems.Rows == null)
				{
					return row;
				}
			
				// Get row with the specified query system
				row = this.grdQuerySystems.FindRow(querySystem, 0, 0, true);

				if (row < 0)
				{
					return row;
				}
			
				// Update the status
				if (statusTxt != null)
				{
					this.grdQuerySystems.SetData(row, "status", statusTxt);
				}

				// Update the row user data and states
				this.grdQuerySystems.Rows[row].UserData = queryLoginStatus;
				switch (queryLoginStatus)
				{
					
					// A logged-in row is editable and checked. For the two LINX systems, a session
					// flag is set as well.
					case QueryLoginStatus.LoggedIn:
						this.grdQuerySystems.Rows[row].AllowEditing = true;
						
						if (querySystem == QuerySource.LINXNCR)
						{
							org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.query.linxncr", true);
						}
                        else if (querySystem == QuerySource.LINXVA)
                        {
                            org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.query.linxva", true);
                        }

						this.grdQuerySystems.SetCellCheck(row, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
						break;
					
					// While logging out, the row stays checked but is locked against edits until
					// the outcome arrives.
					case QueryLoginStatus.LoggingOut:
						this.grdQuerySystems.Rows[row].AllowEditing = false;						
						this.grdQuerySystems.SetCellCheck(row, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
						break;
					
					// Every other state, including LoggedOut, unchecks and locks the row.
					default:
						this.grdQuerySystems.Rows[row].AllowEditing = false;					
						this.grdQuerySystems.SetCellCheck(row, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
						break;

				}

				// Update message
				if (message != null)
				{
					this.grdQuerySystems.SetData(row, "msg", message);
				}

				// update display so text is not clipped				
				this.grdQuerySystems.AutoSizeCols(this.myFirstColumnPaddingForCheckbox);
									
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
			
			return row;
		}


		/// <summary>
		/// Works on a known row index instead of searching for it, and returns -1 for a negative
		/// index. Unlike the query-system overload, LoggedIn only makes the row editable without
		/// touching the checkbox or session flags, and there is no separate LoggingOut case.
		/// </summary>
		private int UpdateQuerySystemsStatus(int row, QueryLoginStatus queryLoginStatus, string statusTxt, string message)
		{
			
			try
			{
				if (row < 0)
				{
					return -1;
				}
			
				// Update the status
				if (statusTxt != null)
				{
					this.grdQuerySystems.SetData(row, "status", statusTxt);
				}

				// Update the row user data and states
				this.grdQuerySystems.Rows[row].UserData = queryLoginStatus;
				switch (queryLoginStatus)
				{
					
					case QueryLoginStatus.LoggedIn:
						this.grdQuerySystems.Rows[row].AllowEditing = true;
						break;
					
					default:						
						this.grdQuerySystems.Rows[row].AllowEditing = false;					
						this.grdQuerySystems.SetCellCheck(row, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
						break;

				}

				// Update message
				if (message != null)
				{
					this.grdQuerySystems.SetData(row, "msg", message);
				}

				// update display so text is not clipped				
				this.grdQuerySystems.AutoSizeCols(this.myFirstColumnPaddingForCheckbox);
									
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
			
			return row;
		}

		/// <summary>
		/// The transcript checkboxes are shown only when the system is VCIN.
		/// </summary>
		private void SetTranscriptBoxVisibility(QuerySource querySource)
		{
			if (querySource.Equals(QuerySource.VCIN))
			{
				this.chkPersonTranscript.Visible = true;
				this.chkOLNTranscript.Visible = true; 
			}
			else 
			{
				this.chkPersonTranscript.Visible = false;
				this.chkOLNTranscript.Visible = false; 
			}
		}

		/// <summary>
		/// The purpose-code checkboxes and the image checkbox are shown only for VCIN. The resubmit
		/// handler checks their visibility before ticking them.
		/// </summary>
		private void SetPurCodeCVisible(QuerySource querySource)
		{
			if (querySource.Equals(QuerySource.VCIN))
			{
				this.chkLicVcinPURC.Visible = true;
				this.chkOLNPURC.Visible = true;
				this.chkPersonVcinPURC.Visible = true;
				this.chkVinVcinPURC.Visible = true;
				this.checkBoxImage.Visible = true;
			}
			else
			{
				this.chkLicVcinPURC.Visible = false;
				this.chkOLNPURC.Visible = false;
				this.chkPersonVcinPURC.Visible = false;
				this.chkVinVcinPURC.Visible = false;
				this.checkBoxImage.Visible = false;
			}
		}

		/// <summary>
		/// Sets all five state combos to the user state that the QueryManager maps from the query
		/// system, and clears the expiration year.
		/// </summary>
		private void MatchStateCombos(QuerySource querySystem)
		{
			string state = QueryManager.ParseQuerySystemToUserState(querySystem);			
			
			this.c1cboLicState.SelectedValue = state;
			this.c1cboOlnState.SelectedValue = state;
			this.c1cboPersonState.SelectedValue = state;
			this.c1cboVinState.SelectedValue = state;
			this.c1cboBoatState.SelectedValue = state;
			this.c1txtExpYear.Value = DBNull.Value;
		}

		/// <summary>
		/// Same as the QuerySource overload, but the system is given by name.
		/// </summary>
		private void MatchStateCombos(string querySystem)
		{
			string state = QueryManager.ParseQuerySystemToUserState(querySystem);			
			
			this.c1cboLicState.SelectedValue = state;
			this.c1cboOlnState.SelectedValue = state;
			this.c1cboPersonState.SelectedValue = state;
			this.c1cboVinState.SelectedValue = state;
			this.c1cboBoatState.SelectedValue = state;
			this.c1txtExpYear.Value = DBNull.Value;
		}

		/// <summary>
		/// Reads the current system from the session key
		/// "org.fentetix.client.query.currentQuerySystem"; the cast throws if that entry is missing
		/// or is not a QuerySource. Unlike the other overloads, it also resets the NLETS region
		/// combo to an empty value.
		/// </summary>
		private void MatchStateCombos()
		{			
			QuerySource querySystem = (QuerySource)org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
			string state = QueryManager.ParseQuerySystemToUserState(querySystem);			
			
			this.c1cboLicState.SelectedValue = state;
			this.c1cboOlnState.SelectedValue = state;
			this.c1cboPersonState.SelectedValue = state;
			this.c1cboNLETSRegion.SelectedValue = "";
			this.c1cboVinState.SelectedValue = state;
			this.c1cboBoatState.SelectedValue = state;
			this.c1txtExpYear.Value = DBNull.Value;
		}

		/// <summary>
		/// The progress bar is stopped before the result is checked, so it ends for both outcomes.
		/// A completed work item can still carry a refused login, shown by QueryResult being false.
		/// </summary>
		private void wiLoginVcin_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			this.toggleVCINProgressBar(false);

			QueryLoginResult loginProfile = (QueryLoginResult)e.Result;
			if (loginProfile.QueryResult)
			{
				RegisterSuccessfulLogin(QuerySource.VCIN, loginProfile);
			}	
			else
			{
				RegisterFailedLogin(QuerySource.VCIN, loginProfile.QueryResultMessage);
			}
		}

		/// <summary>
		/// Handles a work item that ended with an error rather than a login result.
		/// </summary>
		private void wiLoginVcin_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			this.toggleVCINProgressBar(false);

			RegisterFailedLogin(QuerySource.VCIN, this.getExceptionText(e));  
		}

		/// <summary>
		/// Uses the work item's ErrorDescr unless the exception is a QueryLoginException, in which
		/// case that exception's ErrorMessage is preferred.
		/// </summary>
		private string getExceptionText(org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			string errorMessage = e.ErrorDescr;
			if (e.Exception is QueryLoginException)
			{
				errorMessage = ((QueryLoginException)e.Exception).ErrorMessage;
			}

			return errorMessage;
		}

		/// <summary>
		/// The Miles login work item registers the system as METERS. On success the password box is
		/// cleared and the ORI text is written to config under "lastORI"/"METERS". That config
		/// entry is written only after RegisterSuccessfulLogin has returned.
		/// </summary>
		private void wiLoginMiles_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			this.toggleMILESProgressBar(false);

			QueryLoginResult loginProfile = (QueryLoginResult)e.Result;
			if (loginProfile.QueryResult)
			{
				RegisterSuccessfulLogin(QuerySource.METERS, loginProfile);
				this.txtMilesPassword.Text = ""; 
                myLog.Debug("[wiLoginMiles_OnWorkItemComplete] Saving the following ORI: '" + c1cboMilesOri.Text + "'");
                org.fentetix.cmcf.Config.WriteConfigInfo("lastORI", "METERS", this.c1cboMilesOri.Text, org.fentetix.cmcf.SettingType.FENTETIX);
                myLog.Debug("[wiLoginMiles_OnWorkItemComplete] ORI saved");
			}	
			else
			{
				RegisterFailedLogin(QuerySource.METERS, loginProfile.QueryResultMessage);				
			}
		}

		/// <summary>
		/// Stops the Miles progress bar and reports the failure as a METERS login failure.
		/// </summary>
		private void wiLoginMiles_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			this.toggleMILESProgressBar(false);

			RegisterFailedLogin(QuerySource.METERS, this.getExceptionText(e));  
		}

		/// <summary>
		/// Unlike the VCIN and Miles handlers, the WALES handlers do not stop a progress bar.
		/// </summary>
		private void wiLoginWales_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			QueryLoginResult loginProfile = (QueryLoginResult)e.Result;
			if (loginProfile.QueryResult)
			{
				RegisterSuccessfulLogin(QuerySource.WALES, loginProfile);
				this.txtWalesPassword.Text = ""; 
			}	
			else
			{
				RegisterFailedLogin(QuerySource.WALES, loginProfile.QueryResultMessage);
			}
		}

		/// <summary>
		/// Reports a failed WALES work item through the shared failed-login path.
		/// </summary>
		private void wiLoginWales_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
		{
			RegisterFailedLogin(QuerySource.WALES, this.getExceptionText(e));  
		}

		/// <summary>
		/// Looks up the stored summary by the result control's client query id and copies its
		/// criteria back into the matching entry tab, then selects that tab so the user can submit
		/// again. Any conversion error is caught and logged, which can leave a tab partly filled.
		/// </summary>
		private void queryResultControl_ResubmitButtonClicked(QueryResult sourceControl)	
		{
			try
			{
				QuerySummary q = QueryManager.GetInstance().GetQuerySummaryByQueryKey(sourceControl.ClientQueryID);
				QueryCriteria queryCriteria = q.QueryCriteria;

				switch (queryCriteria.TypeOfQuery)
				{
					case QueryType.LicensePlate:
						this.txtLicPlate.Text = queryCriteria.LicensePlate;

						// An empty year clears the field. Otherwise the year text goes through
						// Convert.ToInt32, so non-numeric text throws and stops the refill.
						if (queryCriteria.ExpirationYear.Length != 0)
						{
							DateTime expYear = new DateTime(Convert.ToInt32(queryCriteria.ExpirationYear),1,1);
							this.c1txtExpYear.Value = expYear;
						}
						else 
						{
							this.c1txtExpYear.Value = DBNull.Value;
						}

						this.c1cboLicState.SelectedValue = queryCriteria.State;
						this.c1cboVehType.SelectedValue = queryCriteria.CarType;

						this.c1DockTabQuery.SelectedTab = this.c1DtpVehicle;

						// The purpose-code box is only ever ticked here, never cleared, and only
						// when it is visible and the saved code is non-empty.
						if (this.chkLicVcinPURC.Visible == true && queryCriteria.PurposeCode != null && queryCriteria.PurposeCode.Equals(string.Empty) == false)
						{
							this.chkLicVcinPURC.Checked = true;
						}
						break;
					case QueryType.VIN:
						this.txtVin.Text = queryCriteria.VinOln;
						this.c1DockTabQuery.SelectedTab = this.c1DtpVehicle;
						this.c1cboVinState.SelectedValue = queryCriteria.State; 
						if (this.chkVinVcinPURC.Visible == true && queryCriteria.PurposeCode != null && queryCriteria.PurposeCode.Equals(string.Empty) == false)
						{
							this.chkVinVcinPURC.Checked = true;
						}
						break;

					case QueryType.OLN:
						this.txtOln.Text = queryCriteria.Oln;
						this.c1DockTabQuery.SelectedTab = this.c1DtpPerson;
						this.c1cboOlnState.SelectedValue = queryCriteria.State;

						if (this.chkOLNPURC.Visible == true && queryCriteria.PurposeCode != null && queryCriteria.PurposeCode.Equals(string.Empty) == false)
						{
							this.chkOLNPURC.Checked = true;
						}
						if (this.checkBoxImage.Visible == true && queryCriteria.RequestPicture == true)
						{
							this.checkBoxImage.Checked = true;
						}
						break;

					case QueryType.Person:
						this.txtLastName.Text = queryCriteria.LastName; 
						this.txtFirstName.Text = queryCriteria.FirstName;
						this.txtMiddleName.Text = queryCriteria.MiddleName;
						// A date of birth is rebuilt only when year, month and day are all
						// present. A day or month out of range makes the DateTime constructor
						// throw.
						if (queryCriteria.DobYear.Length != 0 && queryCriteria.DobMonth.Length != 0 && queryCriteria.DobDay.Length != 0)
						{
							DateTime dob = new DateTime(Convert.ToInt32(queryCriteria.DobYear), Convert.ToInt32(queryCriteria.DobMonth), Convert.ToInt32(queryCriteria.DobDay));
							this.c1dteDob.Value = dob;
						}
						else 
						{
							this.c1dteDob.Value = DBNull.Value;
						}
                        
                        
                       
						this.c1cboPersonRace.SelectedValue = queryCriteria.Race; 
						this.c1cboPersonSex.SelectedValue = queryCriteria.Sex; 
						// A state value ending in "1" is placed in the NLETS region combo; any
						// other value goes to the person state combo.
						if(queryCriteria.State.EndsWith("1"))
						{
							this.c1cboNLETSRegion.SelectedValue = queryCriteria.State;
						}
						else
						{
							this.c1cboPersonState.SelectedValue = queryCriteria.State;
						}

						this.c1DockTabQuery.SelectedTab = this.c1DtpPerson;

						if (this.chkPersonVcinPURC.Visible == true && queryCriteria.PurposeCode != null && queryCriteria.PurposeCode.Equals(string.Empty) == false)
						{
							this.chkPersonVcinPURC.Checked = true;
						}
						break;
					// Article and gun queries share the Article tab, and the sub-tab chooses
					// between the articles and guns panels.
					case QueryType.Article:
                        this.c1cboArticleType.SelectedValue = queryCriteria.ArticleType;
                        this.txtSerialNumber.Text = queryCriteria.SerialNumber;
                        this.txtOwnerAppliedNumber.Text = queryCriteria.OwnerAppliedNumber;
                        this.c1DockTabQuery.SelectedTab = this.c1DtpArticle;
                        this.c1DtpSubArticle.SelectedTab = this.c1DtpArticles;                        
						break;

					case QueryType.Gun:
                        this.txtGunSerialNumber.Text = queryCriteria.SerialNumber;
                        this.c1cboGunMake.SelectedValue = queryCriteria.Manufacturer;
                        this.c1cboCaliber.SelectedValue = queryCriteria.Caliber;
                        this.c1DockTabQuery.SelectedTab = this.c1DtpArticle;
                        this.c1DtpSubArticle.SelectedTab = this.c1DtpGuns;                        
						break;

					case QueryType.Boat:
                        this.txtBoatRegistration.Text = queryCriteria.BoatRegistration;
                        this.txtBoatHullNumber.Text = queryCriteria.BoatHullNumber;
                        this.txtBoatOwnerAppliedNumber.Text = queryCriteria.OwnerAppliedNumber;
                        this.c1cboBoatState.SelectedValue = queryCriteria.State;
                        this.c1DockTabQuery.SelectedTab = this.c1DtpBoat;
						break;

					case QueryType.VPO:
						this.txtVPO_PNO.Text = queryCriteria.VPO_OrderNumber;
						this.txtVPO_ORI.Text = queryCriteria.VPO_ORI;
						this.txtVPO_NAM.Text = queryCriteria.VPO_RespondentsName;
						this.txtVPO_ONAM.Text = queryCriteria.VPO_OfficersName;
						this.txtVPO_OID.Text = queryCriteria.VPO_OfficersID;
						// The phone number goes through the shared C1TextBox_Set helper with
						// bracket, dash and space characters passed in, rather than being assigned
						// directly.
						org.fentetix.client.gui.Utils.C1TextBox_Set(this.txtVPO_OPN, queryCriteria.VPO_OfficersPhoneNumber, new String[]{ "(", ")", "-", " "}); 
						this.txtVPO_SRI.Text = queryCriteria.VPO_ServiceORI;
						this.dtVPO_SVD.Value = queryCriteria.VPO_ServiceDate;

						// For VPO, the label prompts the user to resubmit manually.
						lblVPOMessage.Text = "Click Submit button to Resubmit";
						this.c1DockTabQuery.SelectedTab = this.c1DtpVPO;
						break;
				}
		
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
		}

		/// <summary>
		/// Clears earlier validation errors before submitting. The tab is cleared and the queued
		/// label shown only when SubmitPerson reports success, so a failed submit keeps the entered
		/// values.
		/// </summary>
		private void cmdPersonSubmitClear_Click(object sender, System.EventArgs e)
		{
            ClearPersonErrorProviders(); 
			if (SubmitPerson()) 
			{ 
				ClearPersonTab();
				this.txtFirstName.Focus();
				this.lblPersonQueryQueued.Visible = true;
			}
		}

		private void cmdPersonSubmit_Click(object sender, System.EventArgs e)
		{
			personSubmit();
		}
		/// <summary>
		/// Same as Submit and Clear but keeps the entered values, so the user can adjust them and
		/// query again.
		/// </summary>
		private void personSubmit()
		{
			if (SubmitPerson()) 
			{				
				this.txtFirstName.Focus();
				this.lblPersonQueryQueued.Visible = true;
				
			}
		}
		/// <summary>
		/// Focus returns to the plate box and the queued label is shown only when SubmitVehicle
		/// succeeds.
		/// </summary>
		private void cmdVihSubmit_Click(object sender, System.EventArgs e)
		{
		    if (SubmitVehicle())
		    {
		     	this.txtLicPlate.Focus();
		     	this.lblVehQueryQueued.Visible = true;
		    }
		}

    }

}
