/*
 * Lets an administrator search an agency's units, open one unit's profile, and create, update,
 * activate or deactivate units. Each remote operation is a work item queued on the CMCFManager
 * work-item queue. Its completion and failure handlers set the status labels and the DisplayStatus
 * mode, and after a successful change they fetch the unit again and rerun the search. The steps
 * share myUnitProfile (the unit being shown) and the agency combo's selected value. They also
 * share the captions of cmdSaveModifyProfile and cmdDeactivate, which act as mode flags. Load must
 * run first because it fills the agency combo and creates the error providers that validation
 * uses.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1List;
using log4net;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.client.common.workItems;
using org.fentetix.client.admin.workItems;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.admin
{
	public class UnitAdminPane : org.fentetix.client.admin.AdminPane
	{
		private static  ILog myLog = LogManager.GetLogger( 
			System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType );

		#region Private Fields
		/// <summary>
		/// Marks a blank unit name on txtProfileName. It is created in InitializeErrorProviders
		/// during Load, not by the designer code.
		/// </summary>
		private ErrorProvider unitNameErrorProvider;
		private ErrorProvider unitDescrErrorProvider;
		/// <summary>
		/// The unit shown on the profile tab. GetAgencyUnit and CreateNewUnit replace it, the
		/// get-unit completion handler fills it in, and save, activate and deactivate read it. It
		/// is null until one of the first two has run.
		/// </summary>
		private UnitLocalProfile myUnitProfile = null;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Form Controls
		internal C1.Win.C1Command.C1DockingTab c1DockTabUnitAdmin;
		private C1.Win.C1Command.C1DockingTabPage c1dtpUnitSearch;
		private System.Windows.Forms.Panel pnlGrpSearch;
		private GraphicalButton cmdShowProfile;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.GroupBox grpFindUnit;
		private System.Windows.Forms.TextBox txtSearchGrpName;
		private GraphicalButton cmdClearSearch;
		private System.Windows.Forms.Label label3;
		private GraphicalButton cmdSearch;
		private C1.Win.C1List.C1Combo c1cboSearchAgency;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label lblUserAdministrationInfo;
		private C1.Win.C1Command.C1DockingTabPage c1dtpUnit;
		private System.Windows.Forms.Panel pnlGrpProfile;
		private GraphicalButton cmdCancelProfile;
		private GraphicalButton cmdResetPwdUser;
		private GraphicalButton cmdDeactivate;
		private GraphicalButton cmdSaveModifyProfile;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtProfileName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblUnitProfileInfo;
		private GraphicalButton cmdRefreshSearch;
		private GraphicalButton cmdCancelSearch;
		private System.Windows.Forms.Label lblProfileStatus;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtProfileDescr;
		private C1.Win.C1FlexGrid.C1FlexGrid c1grdUnits;
		private System.Windows.Forms.Label lblGrpSearchMsg;
		private System.Windows.Forms.Label lblUnitSearchErr;
		private System.Windows.Forms.CheckBox chkIncludeInactive;
		private GraphicalButton cmdNewUnit;
		private System.Windows.Forms.Label lblProfileAgency;
		#endregion

		#region Constructor
		/// <summary>
		/// Only builds the designer controls. Data loading waits for the Load event.
		/// </summary>
		public UnitAdminPane()
		{
			InitializeComponent();
		} 
		#endregion  

		#region Pane Controls Setup
		private void OpenCurrentTask()
		{
			switch( myCurrentAdminTask )
			{
				case AdminTasks.NoTask:
				case AdminTasks.UserAdministration:
					break;

				case AdminTasks.ResetPassword:
					break;

				case AdminTasks.CreateUser:
					break;

				case AdminTasks.GroupAdministration:
					break;

				case AdminTasks.UnitAdministration:
					break;

				default:
					break;
			}
		}

		protected internal override void AnchorPanels()
		{
			Utils.AnchorPanel( pnlGrpProfile );
			Utils.AnchorPanel( pnlGrpSearch );
		}
		/// <summary>
		/// Both the docking tab and the pane itself are anchored to all four edges, so they stretch
		/// with their container.
		/// </summary>
		protected internal override void AnchorAdminPaneCtr()
		{
			c1DockTabUnitAdmin.Anchor = AnchorStyles.Left |
				AnchorStyles.Top |
				AnchorStyles.Bottom |
				AnchorStyles.Right;

			this.Anchor = AnchorStyles.Left |
				AnchorStyles.Top |
				AnchorStyles.Bottom |
				AnchorStyles.Right;
		}

		private void UnitAdminPane_Load(object sender, System.EventArgs e)
		{
			InitializeErrorProviders();

			// The profile tab stays hidden until DisplayUnitProfile shows it. Index 0 is the
			// search tab; the designer leaves SelectedIndex at 8.
			c1dtpUnit.TabVisible = false;
			c1dtpUnitSearch.TabVisible = true;
			c1DockTabUnitAdmin.SelectedIndex = 0;

			Utils.SetC1CboLook( c1cboSearchAgency );
			Utils.SetC1GrdLook( c1grdUnits );

			// The combo must be filled before ClearSearch, which selects index 0 only when the
			// combo has items and is enabled.
			PopulateAgencyCombos();
			ClearSearch();
			// Applies whatever DisplayStatus the pane has at load time to the profile buttons and
			// text boxes.
			HandleUnitProfileControls();

			OpenCurrentTask();
		}

		
		/// <summary>
		/// Fills the agency combo from the agency array cached in Session. A StateAdmin user gets
		/// every agency; any other user gets only myCurrentAgency. A blank entry whose value is ""
		/// is placed first. SearchUnits and CreateNewUnit treat that value as "no agency selected".
		/// </summary>
		private void PopulateAgencyCombos()
		{
			ListItem[] search;
			ListItem[] profile;

			try
			{
				org.fentetix.client.ws.SearchAPI.Agency[] agencies = (org.fentetix.client.ws.SearchAPI.Agency[]) 
					Session.GetInstance().Get(
						"org.fentetix.client.allAgenciesList" );
				// A null cached list disables the combo and shows "No Agencies". ClearSearch then
				// leaves the combo's index alone.
				if( agencies != null )
				{
					if( CommonTasksManager.UserSecurityLevel == SecurityLevel.StateAdmin )
					{
						search = new ListItem[ agencies.Length ];
						int i = 0;
						foreach( org.fentetix.client.ws.SearchAPI.Agency agency in agencies )
						{
							search[ i++ ] = 
								new ListItem( agency.agencyName,
								agency.agencyId );
						}
					}
					else
					{
						search = new ListItem[ 1 ];
						search[ 0 ] =
							new ListItem( this.myCurrentAgency.agencyName,
							this.myCurrentAgency.agencyId );
					}

					// For example, 3 agencies give a search array of 3 and a combo list of 4:
					// index 0 is blank and indexes 1 to 3 hold the agencies in their original
					// order.
					profile = new ListItem[ search.Length + 1 ];
					profile[ 0 ] = new ListItem( "", "" );
					search.CopyTo( profile, 1 );

					Utils.PopulateC1Cbo( this.c1cboSearchAgency,
						profile );
				}
				else
				{
					this.c1cboSearchAgency.Text = "No Agencies";
					this.c1cboSearchAgency.Enabled = false;
				}
			}

			catch( Exception ex )
			{
				// Any failure, such as the cached object not being an Agency array, is only
				// logged, and the combo is left as it was.
				myLog.Error( "PopulateAgencyCombos failed.",
					ex );
			}
		} 
		#endregion

		#region Button Event Handlers
		private void cmdCancelSearch_Click(object sender, System.EventArgs e)
		{
			// Hides the search tab, then asks the base class to close the docking page that holds
			// this pane.
			c1dtpUnitSearch.TabVisible = false;
			CloseParentDockingTabPage();
		}

		private void cmdClearUnitSearch_Click(object sender, System.EventArgs e)
		{
			ClearSearch();
		}

		/// <summary>
		/// Resets the search form to its starting state. Show Profile is disabled because the grid
		/// is emptied. Index 0 is the blank agency entry, so the user must choose an agency again.
		/// </summary>
		private void ClearSearch()
		{
			cmdShowProfile.Enabled = false;
			txtSearchGrpName.Text = "";

			if( ( this.c1cboSearchAgency.ListCount > 0 ) && 
				( this.c1cboSearchAgency.Enabled ) )
			{
				this.c1cboSearchAgency.SelectedIndex = 0;
			}

			lblUnitSearchErr.Visible = false;
			chkIncludeInactive.Checked = false;

			ClearSearchResults();
		}

		private void ClearSearchResults()
		{
			try
			{
				lock( c1grdUnits )
				{
					// Cutting Rows.Count down to the fixed count removes every data row and keeps
					// the header rows. The lock is on the same grid object that
					// AddAgencyUnitSearchResults locks.
					c1grdUnits.Rows.Count = c1grdUnits.Rows.Fixed;
					c1grdUnits.AutoSizeCols();
				}		
			}
			catch( Exception ex )
			{
				myLog.Error( "ClearSearchResults failed.",
					ex );
			}
		}

		private void cmdSearchUnit_Click(object sender, System.EventArgs e)
		{
			SearchUnits();
		}
		
		/// <summary>
		/// Checks the agency selection and, if an agency is chosen, queues the search. A blank
		/// value shows a red prompt. A null value does nothing at all and shows no message.
		/// </summary>
		private void SearchUnits()
		{
			try
			{
				if( this.c1cboSearchAgency.SelectedValue != null )
				{
					if( this.c1cboSearchAgency.SelectedValue.ToString() == string.Empty )
					{
						lblUnitSearchErr.Visible = true;
						lblUnitSearchErr.ForeColor = Color.Red;
						lblUnitSearchErr.Text = "Please select agency";
					}
				}

				if( ( this.c1cboSearchAgency.SelectedValue != null ) &&
					( this.c1cboSearchAgency.SelectedValue.ToString() != string.Empty ) )
				{
					lblUnitSearchErr.Visible = false;
					lblGrpSearchMsg.Visible = true;
					lblGrpSearchMsg.ForeColor = Color.DarkBlue;
					lblGrpSearchMsg.Text = "Searching...";
					// Show Profile stays off until results arrive, so no stale row can be opened
					// while the search runs.
					cmdShowProfile.Enabled = false;

					// The checkbox is read now, so changing it afterwards does not affect the
					// request already queued.
					bool includeInactive = this.chkIncludeInactive.Checked;
					this.GetAgencyUnits( this.c1cboSearchAgency.SelectedValue.ToString(),
						includeInactive );
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "SearchUnits failed.",
					ex );
			}
		}

		private void GetAgencyUnits( string agencyId,
			bool includeInactive )
		{
			try
			{
				// Every work item in this pane is given the same trailing arguments 5, 1, 1.
				WIGetAgencyUnits workItem = new WIGetAgencyUnits( 
					agencyId, includeInactive, 5, 1, 1 );
				// Both handlers are attached before AddWorkItem, so they are in place whenever the
				// queued item finishes.
				workItem.OnWorkItemComplete += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(
					this.wiGetAgencyUnits_OnWorkItemComplete );
				workItem.OnWorkItemFailed += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(
					this.wiGetAgencyUnits_OnWorkItemFailed );
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( workItem );
			}
			catch( Exception ex )
			{
				myLog.Error( "GetAgencyUnits failed.",
					ex );
			}
		}

		private void wiGetAgencyUnits_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// On failure the grid keeps its previous rows, and Show Profile keeps its earlier
			// state.
			lblGrpSearchMsg.ForeColor = Color.Red;
			lblGrpSearchMsg.Text = "Search failed.";
		}

		private void wiGetAgencyUnits_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				lblGrpSearchMsg.Text = string.Empty;
				// If the result is not a Unit array, the cast throws and the exception is logged.
				// A null result shows "No Units" and leaves the old rows in place.
				Unit[] units = (Unit[]) e.Result;
				if( units == null )
				{
					lblGrpSearchMsg.Text = "No Units";
				}
				else
				{
					ClearSearchResults();

					this.AddAgencyUnitSearchResults( units );
					// This is enabled even for an empty array. cmdShowProfile_Click itself rejects
					// a grid row below 1.
					cmdShowProfile.Enabled = true;
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "wiGetAgencyUnits_OnWorkItemComplete failed",
					ex );
			}
		}


		/// <summary>
		/// Starts loading one unit's profile. The text boxes are cleared and myUnitProfile is
		/// replaced by a fresh object that holds only the two ids. The get-unit completion handler
		/// fills in the name, status and description and then displays them. Show Profile uses
		/// this, and so does every successful create, update, activate or deactivate.
		/// </summary>
		private void GetAgencyUnit( string unitId,
			string agencyId )
		{
			try
			{
				lblGrpSearchMsg.ForeColor = Color.DarkBlue;
				lblGrpSearchMsg.Text = "Retrieving profile";

				this.ClearProfileInput();
				// A new object is used so that nothing from the previously shown unit survives in
				// the profile.
				this.myUnitProfile = new UnitLocalProfile();
				this.myUnitProfile.UnitId = unitId;
				this.myUnitProfile.AgencyId = agencyId;

				WIGetAgencyUnit workItem = new WIGetAgencyUnit( 
					unitId, agencyId, 5, 1, 1 );
				workItem.OnWorkItemComplete += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(
					this.wiGetAgencyUnit_OnWorkItemComplete );
				workItem.OnWorkItemFailed += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(
					this.wiGetAgencyUnit_OnWorkItemFailed );
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( workItem );
			}
			catch( Exception ex )
			{
				myLog.Error( "GetAgencyUnit failed.",
					ex );
			}
		}

		private void wiGetAgencyUnit_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			lblGrpSearchMsg.ForeColor = Color.Red;
			lblGrpSearchMsg.Text = "Get Unit Profile failed.";
		}


		private void wiGetAgencyUnit_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			// A null result leaves the ids-only profile in place and does not switch to the
			// profile tab.
			if( e.Result != null )
			{
				UnitProfile profile = (UnitProfile) e.Result;
				// If the server returns no id, the id given in the request is kept.
				if( profile.unitId != null )
				{
					this.myUnitProfile.UnitId = profile.unitId;
				}
				this.myUnitProfile.UnitName = profile.unitName;
				this.myUnitProfile.Status = profile.status;
				this.myUnitProfile.UnitDescr = profile.description;
				this.DisplayUnitProfile();
			}
		}

		/// <summary>
		/// Appends one grid row per unit, with the name in column 0 and the status in column 1. The
		/// unit id is stored in the row's UserData. Redraw is turned off during the loop and on
		/// again afterwards.
		/// </summary>
		private void AddAgencyUnitSearchResults( Unit[] units )
		{
			try
			{
				lock( c1grdUnits )
				{
					c1grdUnits.Redraw = false;

					foreach( Unit unit in units )
					{
						// Rows.Count before AddItem is the index the new row will get. For
						// example, with one header row Count is 1, so the first unit lands at row
						// 1.
						int row = c1grdUnits.Rows.Count;
						c1grdUnits.AddItem( new object[] {
							unit.unitName,
							unit.status } );
						// cmdShowProfile_Click reads this UserData back as the unit id.
						c1grdUnits.Rows[ row ].UserData = unit.unitId;
					}

					c1grdUnits.Redraw = true;
					c1grdUnits.AutoSizeCols();
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "AddAgencyUnitSearchResults failed",
					ex );
			}
		}
		#endregion

		#region Unit Profile
		private void ClearProfileInput()
		{
			txtProfileDescr.Text = string.Empty;
			txtProfileName.Text = string.Empty;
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
		
		/// <summary>
		/// Switches to the profile tab in read-only form and sets the buttons from the status.
		/// "inactive" disables Save/Modify and changes the toggle's caption to Activate. Any other
		/// status enables Modify and shows Deactivate, and "NEW" additionally disables Deactivate.
		/// The comparisons are exact and case-sensitive.
		/// </summary>
		private void DisplayUnitProfile()
		{
			this.DisableProfileInput();
			lblUnitProfileInfo.Text = string.Empty;
			c1dtpUnit.TabVisible = true;
			c1DockTabUnitAdmin.SelectedTab = c1dtpUnit;

			lblProfileStatus.Text = this.myUnitProfile.Status;
			txtProfileName.Text = this.myUnitProfile.UnitName;
			txtProfileDescr.Text = this.myUnitProfile.UnitDescr;
			if( ( myUnitProfile.AgencyId != null ) &&
				( myUnitProfile.AgencyId != string.Empty ) )
			{
				// The agency label is copied from the combo's current text, not from the profile
				// data.
				lblProfileAgency.Text = c1cboSearchAgency.Text;
			}
			else
			{
			}

			if( this.myUnitProfile.Status == "inactive" )
			{
				cmdSaveModifyProfile.Enabled = false;
				cmdDeactivate.Text = "Activate";
			}
			else
			{
				cmdSaveModifyProfile.Text = "Modify";
				cmdSaveModifyProfile.Enabled = true;
				cmdDeactivate.Text = "Deactivate";
				if( this.myUnitProfile.Status == "NEW" )
				{
					this.cmdDeactivate.Enabled = false;
				}
				else
				{
					this.cmdDeactivate.Enabled = true;
				}
			}
		}

		private void cmdShowProfile_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.lblGrpSearchMsg.ForeColor = Color.DarkBlue;
				this.lblGrpSearchMsg.Text = "";

				// Row values below 1 are rejected, which covers no selection (-1) and row 0.
				if( this.c1grdUnits.Row < 1 )
				{
					this.cmdShowProfile.Enabled = false;
					return;
				}

				this.lblGrpSearchMsg.ForeColor = Color.DarkBlue;
				this.lblGrpSearchMsg.Text = "Retrieving profile";

				// The agency id is taken from the combo at click time. If the row's UserData is
				// null, ToString throws and the exception is logged.
				this.GetAgencyUnit( 
					this.c1grdUnits.Rows[ c1grdUnits.Row ].UserData.ToString(),
					this.c1cboSearchAgency.SelectedValue.ToString() );
			}
			catch( Exception ex )
			{
				myLog.Error( "cmdShowUnitProfile_Click failed.",
					ex );
			}
		}

		private void c1grdUnits_SelChange(object sender, System.EventArgs e)
		{
			// This handler only turns Show Profile on. It never turns it off.
			if( this.c1grdUnits.Row < 0 ) return;

			if( this.c1grdUnits.Rows[ c1grdUnits.Row ].UserData != null )
			{
				this.cmdShowProfile.Enabled = true;
			}
		}

		private void c1cboSearchAgency_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Any change of agency empties the grid, because its rows belong to the previous
			// agency.
			this.ClearSearchResults();
		}

		private void cmdCancelProfile_Click(object sender, System.EventArgs e)
		{
			try
			{ 
				// Restores the status label colour that cmdDeactivate_Click may have set to red,
				// and the Modify caption that edit mode replaced with Save.
				lblProfileStatus.ForeColor = lblProfileAgency.ForeColor;
				this.cmdSaveModifyProfile.Text = "Modify";
				DisplayStatus = AdminDisplayStatus.ReadOnly;
				this.HandleUnitProfileControls();
				
				c1DockTabUnitAdmin.SelectedTab = c1dtpUnitSearch;
				c1dtpUnit.TabVisible = false;
			}
			catch( Exception ex )
			{
				myLog.Error( "cmdCancelProfile_Click failed.",
					ex );
			}
		}

		/// <summary>
		/// Maps the mode to the controls. In Edit, input is enabled and only Save is active. In
		/// ReadOnly, input is locked and both buttons are active. In Saving, input and both buttons
		/// are locked. Any other DisplayStatus value leaves the controls unchanged.
		/// </summary>
		private void HandleUnitProfileControls()
		{
			switch( DisplayStatus )
			{
				case AdminDisplayStatus.Edit:
					EnableProfileInput();
					cmdDeactivate.Enabled = false;
					cmdSaveModifyProfile.Enabled = true;
					break;

				case AdminDisplayStatus.ReadOnly:
					DisableProfileInput();
					cmdDeactivate.Enabled = true;
					cmdSaveModifyProfile.Enabled = true;
					break;

				case AdminDisplayStatus.Saving:
					DisableProfileInput();
					cmdDeactivate.Enabled = false;
					cmdSaveModifyProfile.Enabled = false;
					break;
			}
		}

		private void cmdSaveModifyProfile_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The caption is the mode flag. "Modify" only enters edit mode. Any other caption
				// means validate and save.
				if( this.cmdSaveModifyProfile.Text == "Modify" )
				{
					DisplayStatus = AdminDisplayStatus.Edit;
					this.cmdSaveModifyProfile.Text = "Save";
					this.HandleUnitProfileControls();
				}
				else
				{
					if( ValidateUnitProfileScreen() )
					{
						// Only "NEW" creates a unit and only "active" updates one. Any other
						// status does nothing after validation passes.
						switch( myUnitProfile.Status )
						{
							case "NEW":
								DisplayStatus = AdminDisplayStatus.Saving;
								this.HandleUnitProfileControls();
								this.CreateAgencyUnit();
								break;

							case "active":
								DisplayStatus = AdminDisplayStatus.Saving;
								this.HandleUnitProfileControls();
								this.UpdateAgencyUnit();
								break;
						}
					}
				}
			}
			catch( Exception ex )
			{
				myLog.Error( "cmdSaveModifyProfile_Click failed.",
					ex );
			}
		}

		#region Create Agency Unit
		/// <summary>
		/// Copies the trimmed input into myUnitProfile first, so the work item carries exactly the
		/// values the user typed, without surrounding spaces.
		/// </summary>
		private void CreateAgencyUnit()
		{
			try
			{
				lblUnitProfileInfo.ForeColor = Color.DarkBlue;
				lblUnitProfileInfo.Text = "Creating Agency unit.";

				this.UpdateUnitLocalProfileFromInput();

				WICreateAgencyUnit workItem = new WICreateAgencyUnit( 
					this.myUnitProfile.UnitName,
					this.myUnitProfile.UnitDescr,
					this.myUnitProfile.AgencyId,
					5, 1, 1 );
				workItem.OnWorkItemComplete += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(
					this.wiCreateAgencyUnit_OnWorkItemComplete );
				workItem.OnWorkItemFailed += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(
					this.wiCreateAgencyUnit_OnWorkItemFailed );
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( workItem );
			}
			catch( Exception ex )
			{
				myLog.Error( "CreateAgencyUnit failed.",
					ex );
			}
		}

		private void wiCreateAgencyUnit_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// A failed create goes back to Edit with the input kept and the caption still Save, so
			// the user can try again.
			this.DisplayStatus = AdminDisplayStatus.Edit;
			this.HandleUnitProfileControls();

			lblUnitProfileInfo.ForeColor = Color.Red;
			lblUnitProfileInfo.Text = "Create Agency unit failed.";
		}

		private void wiCreateAgencyUnit_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			// The result is taken as the new unit's id. A non-string result would throw here,
			// because this handler has no try block.
			string unitId = (string) e.Result;
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			this.HandleUnitProfileControls();

			lblUnitProfileInfo.ForeColor = Color.DarkBlue;
			lblUnitProfileInfo.Text = "Agency Unit Created.";
			this.cmdSaveModifyProfile.Text = "Modify";

			// myUnitProfile.AgencyId is read as an argument before GetAgencyUnit replaces the
			// field. The refetch and the search are both queued, so their results can arrive in
			// either order.
			this.GetAgencyUnit( unitId, myUnitProfile.AgencyId );

			// Reruns the search with the combo's current agency and checkbox so that the grid
			// picks up the change.
			this.SearchUnits();
		}
		#endregion

		#region Update Agency Unit
		private void UpdateAgencyUnit()
		{
			try
			{
				lblUnitProfileInfo.ForeColor = Color.DarkBlue;
				lblUnitProfileInfo.Text = "Updating Agency unit.";

				this.UpdateUnitLocalProfileFromInput();

				// Unlike create, the update also sends the existing UnitId.
				WIUpdateAgencyUnit workItem = new WIUpdateAgencyUnit( 
					this.myUnitProfile.UnitId,
					this.myUnitProfile.AgencyId,
					this.myUnitProfile.UnitName,
					this.myUnitProfile.UnitDescr,
					5, 1, 1 );
				workItem.OnWorkItemComplete += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(
					this.wiUpdateAgencyUnit_OnWorkItemComplete );
				workItem.OnWorkItemFailed += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(
					this.wiUpdateAgencyUnit_OnWorkItemFailed );
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( workItem );
			}
			catch( Exception ex )
			{
				myLog.Error( "UpdateGlobalUnit failed.",
					ex );
			}
		}

		private void wiUpdateAgencyUnit_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			this.DisplayStatus = AdminDisplayStatus.Edit;
			this.HandleUnitProfileControls();

			lblUnitProfileInfo.ForeColor = Color.Red;
			lblUnitProfileInfo.Text = "Update Agency unit failed.";
		}

		private void wiUpdateAgencyUnit_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			// The id is kept in a local variable because GetAgencyUnit replaces myUnitProfile.
			string unitId = this.myUnitProfile.UnitId;
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			this.HandleUnitProfileControls();

			lblUnitProfileInfo.ForeColor = Color.DarkBlue;
			lblUnitProfileInfo.Text = "Agency Unit Updated.";
			this.cmdSaveModifyProfile.Text = "Modify";
			this.GetAgencyUnit( unitId, myUnitProfile.AgencyId );
			this.SearchUnits();
		} 
		#endregion

		private void UpdateUnitLocalProfileFromInput()
		{
			try
			{
				// Trimming here matches the trimmed checks in ValidateUnitProfileScreen. Input
				// made only of whitespace never reaches this point through the save button.
				this.myUnitProfile.UnitDescr = 
					this.txtProfileDescr.Text.Trim();
				this.myUnitProfile.UnitName = 
					this.txtProfileName.Text.Trim();
			}
			catch( Exception ex )
			{
				myLog.Error( "UpdateUnitLocalProfileFromInput failed.",
					ex );
			}
		}

		#region Validation

		/// <summary>
		/// Checks both fields rather than stopping at the first, so both error icons can appear
		/// together. Whitespace-only text counts as empty. If either check fails, focus moves to
		/// the first invalid field.
		/// </summary>
		private bool ValidateUnitProfileScreen()
		{
			bool retVal = true;

			// Clears the old icons and the info message first, so a field that is now valid no
			// longer shows an error.
			ClearProfileErrorProviders();

			if( txtProfileName.Text.Trim().Length == 0 )
			{
				lblUnitProfileInfo.ForeColor = Color.Red;
				lblUnitProfileInfo.Text = "Required information is missing.";

				unitNameErrorProvider.SetError( txtProfileName, 
					"Unit Name is required.");
				retVal = false;
			}
			if( txtProfileDescr.Text.Trim().Length == 0 )
			{
				lblUnitProfileInfo.ForeColor = Color.Red;
				lblUnitProfileInfo.Text = "Required information is missing.";

				unitDescrErrorProvider.SetError( txtProfileDescr, 
					"Unit Description is required.");
				retVal = false;
			}

			if( !retVal )
			{
				FocusProfileFirstInvalidField();
			}

			return( retVal );
		}
		/// <summary>
		/// Reads back the error texts set by validation. The name is checked before the
		/// description, matching their order on screen.
		/// </summary>
		private void FocusProfileFirstInvalidField()
		{
			if( unitNameErrorProvider.GetError( txtProfileName ).Trim().Length > 0 )
			{
				txtProfileName.Focus();
			}
			else if( unitDescrErrorProvider.GetError( txtProfileDescr ).Trim().Length > 0 )
			{
				txtProfileDescr.Focus();
			}
		} 
		#endregion

		#endregion

		#region Menu Functions

		private void c1DockTabUnitAdmin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returning to the search tab hides the profile tab and forces ReadOnly, so an unsaved
			// edit is discarded. myDefaultButton is Search only while the search tab is selected.
			if( c1DockTabUnitAdmin.SelectedTab == this.c1dtpUnitSearch )
			{
				this.lblUnitSearchErr.Text = string.Empty;
				this.lblGrpSearchMsg.Text = string.Empty;
				this.c1dtpUnit.TabVisible = false;
				DisplayStatus = AdminDisplayStatus.ReadOnly;
				this.HandleUnitProfileControls();
			
				myDefaultButton = cmdSearch;
			}
			else
			{
				myDefaultButton = null;
			}
		}

		#region New Unit

		private void cmdNewUnit_Click(object sender, System.EventArgs e)
		{
			this.CreateNewUnit();
		}

		/// <summary>
		/// A new unit needs a non-blank agency. The empty strings and "NEW" make up a blank profile
		/// for that agency, which is shown and then opened for editing.
		/// </summary>
		private void CreateNewUnit()
		{
			if( ( c1cboSearchAgency.SelectedValue != null ) &&
				( c1cboSearchAgency.SelectedValue.ToString() != string.Empty ) )
			{
				this.lblUnitSearchErr.Visible = false;
				string agencyId = c1cboSearchAgency.SelectedValue.ToString();
				myUnitProfile = 
					new UnitLocalProfile( "", "", agencyId, 
					"", "NEW" );
				this.ClearProfileInput();
				this.DisplayUnitProfile();
				this.EnableProfileInput();

				// Edit mode with the Save caption makes the next click on that button validate and
				// save, instead of entering edit mode.
				myDisplayStatus = AdminDisplayStatus.Edit;
				cmdSaveModifyProfile.Text = "Save";
				this.HandleUnitProfileControls();
			}
			else
			{
				// Shows the label with whatever text it last had: either the designer's "Please
				// select Agency." or SearchUnits' "Please select agency".
				lblUnitSearchErr.Visible = true;
			}
		}
		#endregion

		/// <summary>
		/// Each provider places its icon 5 pixels to the right of its text box and never blinks.
		/// Each one serves exactly one text box.
		/// </summary>
		private void InitializeErrorProviders()
		{
			unitNameErrorProvider = new ErrorProvider();
			unitNameErrorProvider.SetIconAlignment(
				txtProfileName, 
				ErrorIconAlignment.MiddleRight );
			unitNameErrorProvider.SetIconPadding(
				txtProfileName, 
				5);
			unitNameErrorProvider.BlinkStyle = 
				ErrorBlinkStyle.NeverBlink;

			unitDescrErrorProvider = new ErrorProvider();
			unitDescrErrorProvider.SetIconAlignment(
				txtProfileDescr, 
				ErrorIconAlignment.MiddleRight );
			unitDescrErrorProvider.SetIconPadding(
				txtProfileDescr, 
				5);
			unitDescrErrorProvider.BlinkStyle = 
				ErrorBlinkStyle.NeverBlink;
		}
		private void ClearProfileErrorProviders()
		{
			lblUnitProfileInfo.Text = "";
			// An empty error string clears that provider's icon and tooltip.
			unitNameErrorProvider.SetError(this.txtProfileName, "");
			unitDescrErrorProvider.SetError(this.txtProfileDescr, "");
		}
		#endregion

		#region Deactivate
		/// <summary>
		/// Sends only the two ids. No input is copied, so edits typed into the profile are not part
		/// of this request.
		/// </summary>
		private void DeactivateAgencyUnit()
		{
			try
			{
				WIDeactivateAgencyUnit workItem = new WIDeactivateAgencyUnit( 
					this.myUnitProfile.UnitId,
					this.myUnitProfile.AgencyId,
					5, 1, 1 );
				workItem.OnWorkItemComplete += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(
					this.wiDeactivateAgencyUnit_OnWorkItemComplete );
				workItem.OnWorkItemFailed += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(
					this.wiDeactivateAgencyUnit_OnWorkItemFailed );
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( workItem );
			}
			catch( Exception ex )
			{
				myLog.Error( "DeactivateAgencyUnit failed.",
					ex );
			}
		}

		private void wiDeactivateAgencyUnit_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// A failed deactivate returns to ReadOnly rather than Edit. The caption that
			// cmdDeactivate_Click already changed is left as it is.
			this.DisplayStatus = AdminDisplayStatus.ReadOnly;
			this.HandleUnitProfileControls();

			lblUnitProfileInfo.ForeColor = Color.Red;
			lblUnitProfileInfo.Text = "Deactivate Agency unit failed.";
		}

		private void wiDeactivateAgencyUnit_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			string unitId = this.myUnitProfile.UnitId;
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			this.HandleUnitProfileControls();

			lblUnitProfileInfo.ForeColor = Color.DarkBlue;
			lblUnitProfileInfo.Text = "Agency Unit Deactivated.";
			this.cmdSaveModifyProfile.Text = "Modify";
			// The refetch ends in DisplayUnitProfile, which sets the captions from the unit's new
			// status.
			this.GetAgencyUnit( unitId, myUnitProfile.AgencyId );
			this.SearchUnits();
		}
		#endregion

		#region Activate
		private void ActivateAgencyUnit()
		{
			try
			{
				WIActivateAgencyUnit workItem = new WIActivateAgencyUnit( 
					this.myUnitProfile.UnitId,
					this.myUnitProfile.AgencyId,
					5, 1, 1 );
				workItem.OnWorkItemComplete += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(
					this.wiActivateAgencyUnit_OnWorkItemComplete );
				workItem.OnWorkItemFailed += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(
					this.wiActivateAgencyUnit_OnWorkItemFailed );
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( workItem );
			}
			catch( Exception ex )
			{
				myLog.Error( "ActivateAgencyUnit failed.",
					ex );
			}
		}

		private void wiActivateAgencyUnit_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			this.DisplayStatus = AdminDisplayStatus.ReadOnly;
			this.HandleUnitProfileControls();

			lblUnitProfileInfo.ForeColor = Color.Red;
			lblUnitProfileInfo.Text = "Activate Agency unit failed.";
		}

		private void wiActivateAgencyUnit_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			string unitId = this.myUnitProfile.UnitId;
			DisplayStatus = AdminDisplayStatus.ReadOnly;
			this.HandleUnitProfileControls();

			lblUnitProfileInfo.ForeColor = Color.DarkBlue;
			lblUnitProfileInfo.Text = "Agency Unit Activated.";
			this.cmdSaveModifyProfile.Text = "Modify";
			this.GetAgencyUnit( unitId, myUnitProfile.AgencyId );
			this.SearchUnits();
		}

		private void cmdDeactivate_Click(object sender, System.EventArgs e)
		{
			// Saving first locks both buttons so a second request cannot start while this click is
			// handled.
			DisplayStatus = AdminDisplayStatus.Saving;
			this.HandleUnitProfileControls();

			// Deactivation takes two clicks. The first click on an active unit turns this button
			// into a re-enabled "Confirm" and turns the status label red. The second click queues
			// the deactivate. Any status other than "active" queues an activate on the first
			// click.
			if( cmdDeactivate.Text == "Confirm" )
			{
				if( this.myUnitProfile.Status == "active" )
				{
					this.DeactivateAgencyUnit();
					this.cmdDeactivate.Text = "Activate";
					lblProfileStatus.ForeColor = lblProfileAgency.ForeColor;
				}
			}
			else
			{
				if( this.myUnitProfile.Status == "active" )
				{
					cmdDeactivate.Text = "Confirm";
					// This must be re-enabled explicitly, because the Saving mode set above
					// disabled it.
					cmdDeactivate.Enabled = true;
					this.lblProfileStatus.ForeColor = Color.Red;
					lblProfileStatus.Text = "Confirm inactive";
				}
				else
				{
					this.ActivateAgencyUnit();
					this.cmdDeactivate.Text = "Deactivate";
				}
			}
		}
		#endregion

		#region Designer Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose releases the components container. base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitAdminPane));
			C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style25 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style26 = new C1.Win.C1List.Style();
			this.c1DockTabUnitAdmin = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpUnitSearch = new C1.Win.C1Command.C1DockingTabPage();
			this.pnlGrpSearch = new System.Windows.Forms.Panel();
			this.lblGrpSearchMsg = new System.Windows.Forms.Label();
			this.c1grdUnits = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.cmdRefreshSearch = new org.fentetix.client.gui.GraphicalButton();
			this.cmdCancelSearch = new org.fentetix.client.gui.GraphicalButton();
			this.cmdShowProfile = new org.fentetix.client.gui.GraphicalButton();
			this.label60 = new System.Windows.Forms.Label();
			this.grpFindUnit = new System.Windows.Forms.GroupBox();
			this.cmdNewUnit = new org.fentetix.client.gui.GraphicalButton();
			this.chkIncludeInactive = new System.Windows.Forms.CheckBox();
			this.cmdSearch = new org.fentetix.client.gui.GraphicalButton();
			this.cmdClearSearch = new org.fentetix.client.gui.GraphicalButton();
			this.txtSearchGrpName = new System.Windows.Forms.TextBox();
			this.c1cboSearchAgency = new C1.Win.C1List.C1Combo();
			this.label16 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblUnitSearchErr = new System.Windows.Forms.Label();
			this.lblUserAdministrationInfo = new System.Windows.Forms.Label();
			this.c1dtpUnit = new C1.Win.C1Command.C1DockingTabPage();
			this.pnlGrpProfile = new System.Windows.Forms.Panel();
			this.cmdResetPwdUser = new org.fentetix.client.gui.GraphicalButton();
			this.cmdDeactivate = new org.fentetix.client.gui.GraphicalButton();
			this.cmdCancelProfile = new org.fentetix.client.gui.GraphicalButton();
			this.cmdSaveModifyProfile = new org.fentetix.client.gui.GraphicalButton();
			this.lblProfileAgency = new System.Windows.Forms.Label();
			this.txtProfileDescr = new System.Windows.Forms.TextBox();
			this.lblProfileStatus = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtProfileName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblUnitProfileInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabUnitAdmin)).BeginInit();
			this.c1DockTabUnitAdmin.SuspendLayout();
			this.c1dtpUnitSearch.SuspendLayout();
			this.pnlGrpSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1grdUnits)).BeginInit();
			this.grpFindUnit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).BeginInit();
			this.c1dtpUnit.SuspendLayout();
			this.pnlGrpProfile.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1DockTabUnitAdmin
			// 
			this.c1DockTabUnitAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.c1DockTabUnitAdmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockTabUnitAdmin.Controls.Add(this.c1dtpUnitSearch);
			this.c1DockTabUnitAdmin.Controls.Add(this.c1dtpUnit);
			this.c1DockTabUnitAdmin.Location = new System.Drawing.Point(4, 8);
			this.c1DockTabUnitAdmin.Name = "c1DockTabUnitAdmin";
			this.c1DockTabUnitAdmin.SelectedIndex = 8;
			this.c1DockTabUnitAdmin.Size = new System.Drawing.Size(505, 622);
			this.c1DockTabUnitAdmin.TabIndex = 2;
			this.c1DockTabUnitAdmin.SelectedIndexChanged += new System.EventHandler(this.c1DockTabUnitAdmin_SelectedIndexChanged);
			// 
			// c1dtpUnitSearch
			// 
			this.c1dtpUnitSearch.Controls.Add(this.pnlGrpSearch);
			this.c1dtpUnitSearch.Location = new System.Drawing.Point(1, 34);
			this.c1dtpUnitSearch.Name = "c1dtpUnitSearch";
			this.c1dtpUnitSearch.Size = new System.Drawing.Size(503, 587);
			this.c1dtpUnitSearch.TabIndex = 0;
			this.c1dtpUnitSearch.Text = "Unit Search";
			// 
			// pnlGrpSearch
			// 
			this.pnlGrpSearch.Controls.Add(this.lblGrpSearchMsg);
			this.pnlGrpSearch.Controls.Add(this.c1grdUnits);
			this.pnlGrpSearch.Controls.Add(this.cmdRefreshSearch);
			this.pnlGrpSearch.Controls.Add(this.cmdCancelSearch);
			this.pnlGrpSearch.Controls.Add(this.cmdShowProfile);
			this.pnlGrpSearch.Controls.Add(this.label60);
			this.pnlGrpSearch.Controls.Add(this.grpFindUnit);
			this.pnlGrpSearch.Controls.Add(this.lblUserAdministrationInfo);
			this.pnlGrpSearch.Location = new System.Drawing.Point(0, 0);
			this.pnlGrpSearch.Name = "pnlGrpSearch";
			this.pnlGrpSearch.Size = new System.Drawing.Size(503, 588);
			this.pnlGrpSearch.TabIndex = 2;
			// 
			// lblGrpSearchMsg
			// 
			this.lblGrpSearchMsg.AutoEllipsis = true;
			this.lblGrpSearchMsg.Location = new System.Drawing.Point(155, 175);
			this.lblGrpSearchMsg.Name = "lblGrpSearchMsg";
			this.lblGrpSearchMsg.Size = new System.Drawing.Size(339, 25);
			this.lblGrpSearchMsg.TabIndex = 112;
			// 
			// c1grdUnits
			// 
			this.c1grdUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.c1grdUnits.ColumnInfo = "2,0,0,0,0,130,Columns:0{Name:\"unitName\";Caption:\"Unit Name\";}\t1{Name:\"status\";Cap" +
				"tion:\"Status\";}\t";
			this.c1grdUnits.Location = new System.Drawing.Point(5, 203);
			this.c1grdUnits.Name = "c1grdUnits";
			this.c1grdUnits.Rows.DefaultSize = 26;
			this.c1grdUnits.Size = new System.Drawing.Size(489, 306);
			this.c1grdUnits.StyleInfo = resources.GetString("c1grdUnits.StyleInfo");
			this.c1grdUnits.TabIndex = 0;
			this.c1grdUnits.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Lines;
			this.c1grdUnits.SelChange += new System.EventHandler(this.c1grdUnits_SelChange);
			// 
			// cmdRefreshSearch
			// 
			this.cmdRefreshSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdRefreshSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdRefreshSearch.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdRefreshSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdRefreshSearch.HotTracking = true;
			this.cmdRefreshSearch.Location = new System.Drawing.Point(123, 523);
			this.cmdRefreshSearch.Name = "cmdRefreshSearch";
			this.cmdRefreshSearch.ShowFocusRect = false;
			this.cmdRefreshSearch.Size = new System.Drawing.Size(112, 56);
			this.cmdRefreshSearch.TabIndex = 6;
			this.cmdRefreshSearch.Text = "Refresh Units";
			this.cmdRefreshSearch.Visible = false;
			// 
			// cmdCancelSearch
			// 
			this.cmdCancelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancelSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCancelSearch.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdCancelSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdCancelSearch.HotTracking = true;
			this.cmdCancelSearch.Location = new System.Drawing.Point(252, 523);
			this.cmdCancelSearch.Name = "cmdCancelSearch";
			this.cmdCancelSearch.ShowFocusRect = false;
			this.cmdCancelSearch.Size = new System.Drawing.Size(112, 56);
			this.cmdCancelSearch.TabIndex = 1;
			this.cmdCancelSearch.Text = "Cancel";
			this.cmdCancelSearch.Click += new System.EventHandler(this.cmdCancelSearch_Click);
			// 
			// cmdShowProfile
			// 
			this.cmdShowProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdShowProfile.BackColor = System.Drawing.SystemColors.Control;
			this.cmdShowProfile.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdShowProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdShowProfile.HotTracking = true;
			this.cmdShowProfile.Location = new System.Drawing.Point(380, 523);
			this.cmdShowProfile.Name = "cmdShowProfile";
			this.cmdShowProfile.ShowFocusRect = false;
			this.cmdShowProfile.Size = new System.Drawing.Size(112, 56);
			this.cmdShowProfile.TabIndex = 2;
			this.cmdShowProfile.Text = "Show Profile";
			this.cmdShowProfile.Click += new System.EventHandler(this.cmdShowProfile_Click);
			// 
			// label60
			// 
			this.label60.AutoEllipsis = true;
			this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label60.Location = new System.Drawing.Point(5, 175);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(150, 25);
			this.label60.TabIndex = 103;
			this.label60.Text = "Search Results:";
			// 
			// grpFindUnit
			// 
			this.grpFindUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpFindUnit.Controls.Add(this.cmdNewUnit);
			this.grpFindUnit.Controls.Add(this.chkIncludeInactive);
			this.grpFindUnit.Controls.Add(this.cmdSearch);
			this.grpFindUnit.Controls.Add(this.cmdClearSearch);
			this.grpFindUnit.Controls.Add(this.txtSearchGrpName);
			this.grpFindUnit.Controls.Add(this.c1cboSearchAgency);
			this.grpFindUnit.Controls.Add(this.label16);
			this.grpFindUnit.Controls.Add(this.label3);
			this.grpFindUnit.Controls.Add(this.lblUnitSearchErr);
			this.grpFindUnit.Location = new System.Drawing.Point(5, 0);
			this.grpFindUnit.Name = "grpFindUnit";
			this.grpFindUnit.Size = new System.Drawing.Size(494, 163);
			this.grpFindUnit.TabIndex = 102;
			this.grpFindUnit.TabStop = false;
			this.grpFindUnit.Text = "Find Unit";
			// 
			// cmdNewUnit
			// 
			this.cmdNewUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdNewUnit.BackColor = System.Drawing.SystemColors.Control;
			this.cmdNewUnit.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdNewUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdNewUnit.HotTracking = true;
			this.cmdNewUnit.Location = new System.Drawing.Point(247, 95);
			this.cmdNewUnit.Name = "cmdNewUnit";
			this.cmdNewUnit.ShowFocusRect = false;
			this.cmdNewUnit.Size = new System.Drawing.Size(112, 56);
			this.cmdNewUnit.TabIndex = 2;
			this.cmdNewUnit.Text = "New Unit";
			this.cmdNewUnit.Click += new System.EventHandler(this.cmdNewUnit_Click);
			// 
			// chkIncludeInactive
			// 
			this.chkIncludeInactive.AutoEllipsis = true;
			this.chkIncludeInactive.Location = new System.Drawing.Point(6, 60);
			this.chkIncludeInactive.Name = "chkIncludeInactive";
			this.chkIncludeInactive.Size = new System.Drawing.Size(188, 30);
			this.chkIncludeInactive.TabIndex = 114;
			this.chkIncludeInactive.Text = "Include Inactive";
			this.chkIncludeInactive.UseVisualStyleBackColor = true;
			// 
			// cmdSearch
			// 
			this.cmdSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSearch.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdSearch.HotTracking = true;
			this.cmdSearch.Location = new System.Drawing.Point(375, 95);
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.ShowFocusRect = false;
			this.cmdSearch.Size = new System.Drawing.Size(112, 56);
			this.cmdSearch.TabIndex = 3;
			this.cmdSearch.Text = "Search";
			this.cmdSearch.Click += new System.EventHandler(this.cmdSearchUnit_Click);
			// 
			// cmdClearSearch
			// 
			this.cmdClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClearSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdClearSearch.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdClearSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdClearSearch.HotTracking = true;
			this.cmdClearSearch.Location = new System.Drawing.Point(118, 95);
			this.cmdClearSearch.Name = "cmdClearSearch";
			this.cmdClearSearch.ShowFocusRect = false;
			this.cmdClearSearch.Size = new System.Drawing.Size(112, 56);
			this.cmdClearSearch.TabIndex = 1;
			this.cmdClearSearch.Text = "Clear";
			this.cmdClearSearch.Click += new System.EventHandler(this.cmdClearUnitSearch_Click);
			// 
			// txtSearchGrpName
			// 
			this.txtSearchGrpName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearchGrpName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSearchGrpName.Location = new System.Drawing.Point(133, 112);
			this.txtSearchGrpName.Name = "txtSearchGrpName";
			this.txtSearchGrpName.Size = new System.Drawing.Size(354, 29);
			this.txtSearchGrpName.TabIndex = 0;
			this.txtSearchGrpName.Visible = false;
			// 
			// c1cboSearchAgency
			// 
			this.c1cboSearchAgency.AddItemSeparator = ';';
			this.c1cboSearchAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.c1cboSearchAgency.Caption = "";
			this.c1cboSearchAgency.CaptionHeight = 17;
			this.c1cboSearchAgency.CaptionStyle = style19;
			this.c1cboSearchAgency.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.c1cboSearchAgency.ColumnCaptionHeight = 17;
			this.c1cboSearchAgency.ColumnFooterHeight = 17;
			this.c1cboSearchAgency.ContentHeight = 24;
			this.c1cboSearchAgency.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.c1cboSearchAgency.EditorBackColor = System.Drawing.SystemColors.Window;
			this.c1cboSearchAgency.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.c1cboSearchAgency.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.c1cboSearchAgency.EditorHeight = 24;
			this.c1cboSearchAgency.EvenRowStyle = style20;
			this.c1cboSearchAgency.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.c1cboSearchAgency.FooterStyle = style21;
			this.c1cboSearchAgency.GapHeight = 2;
			this.c1cboSearchAgency.HeadingStyle = style22;
			this.c1cboSearchAgency.HighLightRowStyle = style23;
			this.c1cboSearchAgency.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboSearchAgency.Images"))));
			this.c1cboSearchAgency.ItemHeight = 15;
			this.c1cboSearchAgency.Location = new System.Drawing.Point(84, 24);
			this.c1cboSearchAgency.MatchEntryTimeout = ((long)(2000));
			this.c1cboSearchAgency.MaxDropDownItems = ((short)(5));
			this.c1cboSearchAgency.MaxLength = 32767;
			this.c1cboSearchAgency.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.c1cboSearchAgency.Name = "c1cboSearchAgency";
			this.c1cboSearchAgency.OddRowStyle = style24;
			this.c1cboSearchAgency.PartialRightColumn = false;
			this.c1cboSearchAgency.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.c1cboSearchAgency.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.c1cboSearchAgency.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.c1cboSearchAgency.SelectedStyle = style25;
			this.c1cboSearchAgency.Size = new System.Drawing.Size(403, 30);
			this.c1cboSearchAgency.Style = style26;
			this.c1cboSearchAgency.TabIndex = 0;
			this.c1cboSearchAgency.SelectedValueChanged += new System.EventHandler(this.c1cboSearchAgency_SelectedValueChanged);
			this.c1cboSearchAgency.PropBag = resources.GetString("c1cboSearchAgency.PropBag");
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(2, 27);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(82, 25);
			this.label16.TabIndex = 48;
			this.label16.Text = "Agency:";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(0, 114);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(127, 25);
			this.label3.TabIndex = 47;
			this.label3.Text = "Name:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.Visible = false;
			// 
			// lblUnitSearchErr
			// 
			this.lblUnitSearchErr.AutoEllipsis = true;
			this.lblUnitSearchErr.ForeColor = System.Drawing.Color.Red;
			this.lblUnitSearchErr.Location = new System.Drawing.Point(252, 62);
			this.lblUnitSearchErr.Name = "lblUnitSearchErr";
			this.lblUnitSearchErr.Size = new System.Drawing.Size(235, 25);
			this.lblUnitSearchErr.TabIndex = 113;
			this.lblUnitSearchErr.Text = "Please select Agency.";
			// 
			// lblUserAdministrationInfo
			// 
			this.lblUserAdministrationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblUserAdministrationInfo.Location = new System.Drawing.Point(5, 523);
			this.lblUserAdministrationInfo.Name = "lblUserAdministrationInfo";
			this.lblUserAdministrationInfo.Size = new System.Drawing.Size(112, 61);
			this.lblUserAdministrationInfo.TabIndex = 101;
			this.lblUserAdministrationInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// c1dtpUnit
			// 
			this.c1dtpUnit.Controls.Add(this.pnlGrpProfile);
			this.c1dtpUnit.Location = new System.Drawing.Point(1, 34);
			this.c1dtpUnit.Name = "c1dtpUnit";
			this.c1dtpUnit.Size = new System.Drawing.Size(503, 587);
			this.c1dtpUnit.TabIndex = 2;
			this.c1dtpUnit.Text = "Unit Profile";
			// 
			// pnlGrpProfile
			// 
			this.pnlGrpProfile.Controls.Add(this.cmdResetPwdUser);
			this.pnlGrpProfile.Controls.Add(this.cmdDeactivate);
			this.pnlGrpProfile.Controls.Add(this.cmdCancelProfile);
			this.pnlGrpProfile.Controls.Add(this.cmdSaveModifyProfile);
			this.pnlGrpProfile.Controls.Add(this.lblProfileAgency);
			this.pnlGrpProfile.Controls.Add(this.txtProfileDescr);
			this.pnlGrpProfile.Controls.Add(this.lblProfileStatus);
			this.pnlGrpProfile.Controls.Add(this.label8);
			this.pnlGrpProfile.Controls.Add(this.txtProfileName);
			this.pnlGrpProfile.Controls.Add(this.label7);
			this.pnlGrpProfile.Controls.Add(this.label6);
			this.pnlGrpProfile.Controls.Add(this.label4);
			this.pnlGrpProfile.Controls.Add(this.lblUnitProfileInfo);
			this.pnlGrpProfile.Location = new System.Drawing.Point(0, 0);
			this.pnlGrpProfile.Name = "pnlGrpProfile";
			this.pnlGrpProfile.Size = new System.Drawing.Size(503, 587);
			this.pnlGrpProfile.TabIndex = 102;
			// 
			// cmdResetPwdUser
			// 
			this.cmdResetPwdUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdResetPwdUser.BackColor = System.Drawing.SystemColors.Control;
			this.cmdResetPwdUser.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdResetPwdUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdResetPwdUser.HotTracking = true;
			this.cmdResetPwdUser.Location = new System.Drawing.Point(5, 523);
			this.cmdResetPwdUser.Name = "cmdResetPwdUser";
			this.cmdResetPwdUser.ShowFocusRect = false;
			this.cmdResetPwdUser.Size = new System.Drawing.Size(112, 56);
			this.cmdResetPwdUser.TabIndex = 10;
			this.cmdResetPwdUser.Text = "Reset Password";
			this.cmdResetPwdUser.Visible = false;
			// 
			// cmdDeactivate
			// 
			this.cmdDeactivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdDeactivate.BackColor = System.Drawing.SystemColors.Control;
			this.cmdDeactivate.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdDeactivate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdDeactivate.HotTracking = true;
			this.cmdDeactivate.Location = new System.Drawing.Point(132, 523);
			this.cmdDeactivate.Name = "cmdDeactivate";
			this.cmdDeactivate.ShowFocusRect = false;
			this.cmdDeactivate.Size = new System.Drawing.Size(112, 56);
			this.cmdDeactivate.TabIndex = 7;
			this.cmdDeactivate.Text = "Deactivate";
			this.cmdDeactivate.Click += new System.EventHandler(this.cmdDeactivate_Click);
			// 
			// cmdCancelProfile
			// 
			this.cmdCancelProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancelProfile.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCancelProfile.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdCancelProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdCancelProfile.HotTracking = true;
			this.cmdCancelProfile.Location = new System.Drawing.Point(259, 523);
			this.cmdCancelProfile.Name = "cmdCancelProfile";
			this.cmdCancelProfile.ShowFocusRect = false;
			this.cmdCancelProfile.Size = new System.Drawing.Size(112, 56);
			this.cmdCancelProfile.TabIndex = 8;
			this.cmdCancelProfile.Text = "Cancel";
			this.cmdCancelProfile.Click += new System.EventHandler(this.cmdCancelProfile_Click);
			// 
			// cmdSaveModifyProfile
			// 
			this.cmdSaveModifyProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSaveModifyProfile.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSaveModifyProfile.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)6;
			this.cmdSaveModifyProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdSaveModifyProfile.HotTracking = true;
			this.cmdSaveModifyProfile.Location = new System.Drawing.Point(386, 523);
			this.cmdSaveModifyProfile.Name = "cmdSaveModifyProfile";
			this.cmdSaveModifyProfile.ShowFocusRect = false;
			this.cmdSaveModifyProfile.Size = new System.Drawing.Size(112, 56);
			this.cmdSaveModifyProfile.TabIndex = 9;
			this.cmdSaveModifyProfile.Text = "Modify";
			this.cmdSaveModifyProfile.Click += new System.EventHandler(this.cmdSaveModifyProfile_Click);
			// 
			// lblProfileAgency
			// 
			this.lblProfileAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblProfileAgency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileAgency.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProfileAgency.Location = new System.Drawing.Point(109, 42);
			this.lblProfileAgency.Name = "lblProfileAgency";
			this.lblProfileAgency.Size = new System.Drawing.Size(369, 29);
			this.lblProfileAgency.TabIndex = 128;
			this.lblProfileAgency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtProfileDescr
			// 
			this.txtProfileDescr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtProfileDescr.Location = new System.Drawing.Point(109, 109);
			this.txtProfileDescr.Multiline = true;
			this.txtProfileDescr.Name = "txtProfileDescr";
			this.txtProfileDescr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtProfileDescr.Size = new System.Drawing.Size(369, 175);
			this.txtProfileDescr.TabIndex = 2;
			// 
			// lblProfileStatus
			// 
			this.lblProfileStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblProfileStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProfileStatus.Location = new System.Drawing.Point(109, 10);
			this.lblProfileStatus.Name = "lblProfileStatus";
			this.lblProfileStatus.Size = new System.Drawing.Size(369, 29);
			this.lblProfileStatus.TabIndex = 106;
			this.lblProfileStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(-5, 111);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(114, 25);
			this.label8.TabIndex = 57;
			this.label8.Text = "Description:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtProfileName
			// 
			this.txtProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtProfileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtProfileName.Location = new System.Drawing.Point(109, 76);
			this.txtProfileName.Name = "txtProfileName";
			this.txtProfileName.Size = new System.Drawing.Size(369, 29);
			this.txtProfileName.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(-5, 45);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(114, 25);
			this.label7.TabIndex = 55;
			this.label7.Text = "Agency:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(-5, 78);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(114, 25);
			this.label6.TabIndex = 51;
			this.label6.Text = "Name:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(-5, 12);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(114, 25);
			this.label4.TabIndex = 52;
			this.label4.Text = "Status:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUnitProfileInfo
			// 
			this.lblUnitProfileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblUnitProfileInfo.Location = new System.Drawing.Point(3, 494);
			this.lblUnitProfileInfo.Name = "lblUnitProfileInfo";
			this.lblUnitProfileInfo.Size = new System.Drawing.Size(491, 31);
			this.lblUnitProfileInfo.TabIndex = 101;
			this.lblUnitProfileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// UnitAdminPane
			// 
			this.Controls.Add(this.c1DockTabUnitAdmin);
			this.Name = "UnitAdminPane";
			this.Load += new System.EventHandler(this.UnitAdminPane_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabUnitAdmin)).EndInit();
			this.c1DockTabUnitAdmin.ResumeLayout(false);
			this.c1dtpUnitSearch.ResumeLayout(false);
			this.pnlGrpSearch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1grdUnits)).EndInit();
			this.grpFindUnit.ResumeLayout(false);
			this.grpFindUnit.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).EndInit();
			this.c1dtpUnit.ResumeLayout(false);
			this.pnlGrpProfile.ResumeLayout(false);
			this.pnlGrpProfile.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion  
		#endregion
	}
}
