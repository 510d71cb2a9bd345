/*
 * Manages the query-system login panel of frmQuery. PopulateQuerySystems turns the user's role
 * names from the session into grid rows and marks each one logged out. DisplayLoggedInSystems then
 * overlays the logged-in systems, the checkboxes and the search tabs. A row's login status is read
 * from its UserData as a QueryLoginStatus, and HandleQueryLoginInputControls and
 * HandleQueryLoginLogoutButtons turn that status into which login group and which buttons the user
 * sees. LoginQuerySystem decides which system to log into from the visible login group, validates
 * its fields and marks the row LoggingIn. Session keys for roles, logged-in systems, the current
 * system and the two LINX flags are shared by all of these methods.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using org.fentetix.client.query;
using org.fentetix.client.common;
using org.fentetix.cmcf;
using org.fentetix.client.admin;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.gui;
using log4net;
using org.fentetix.client.file;
using System.Security.Cryptography;
using C1.Win.C1FlexGrid;

namespace org.fentetix.client.query
{
    /// <summary>
    /// This form contains a C1 Grid
    /// to display query results.
    /// </summary>
    public partial class frmQuery : frmWorkPane
    {
        //Populate the list of available query source systems
        private void PopulateQuerySystems() {
            // Every failure in the method is only logged, so the grid keeps whatever rows were
            // added before the exception.
            try {
                // Without a role list in the session, the grid stays empty, but the focus call at
                // the end is still queued.
                if (org.fentetix.client.common.Session.GetInstance().ContainsKey("org.fentetix.client.query.userRoles")) {
                    // Each element is cast to string by the foreach, so a non-string entry throws
                    // and the catch below handles it.
                    ArrayList querySystems = (ArrayList) org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.query.userRoles");
                    foreach(string querySys in querySystems) {
                        QuerySource querySource = QuerySource.Unknown;
                        // Role names are compared after trimming, removing inner spaces and
                        // upper-casing. For example, " wales user " becomes "WALESUSER" and maps
                        // to QuerySource.WALES.
                        switch(querySys.Trim().Replace(" ","").ToUpper()) {
                            // The METERS source is reached through the MILESUSER role, and the
                            // Miles login group and textboxes serve it.
                            case "MILESUSER" :
                                querySource = QuerySource.METERS;
                                break;
                            case "WALESUSER" :
                                querySource = QuerySource.WALES;
                                break;
                            case "VCINUSER" :
                                querySource = QuerySource.VCIN;
                                break;
                            case "LINXVIRGINIAUSER" :
                                querySource = QuerySource.LINXVA;
								break;
                            case "LINXUSER" :
                                querySource = QuerySource.LINXNCR;
                                break;
                            default :
                                //Should never come here
                                break;
                        }
                        // Unrecognised roles stay Unknown and add no row. Each recognised role
                        // adds its own row, so the grid shows the same system twice if the role
                        // list repeats it.
                        if(querySource!=QuerySource.Unknown) {
                            // A one-element row fills only the first column. FindRow later
                            // searches that column for the source, and the row's checkbox is also
                            // set in it.
                            object[] qrow = { querySource};
                            grdQuerySystems.AddItem(qrow);
                        }
                    }

                    // Starting at Rows.Fixed skips the header rows. Every data row is reset to
                    // unchecked, read-only and LoggedOut, and the logged-in ones are then
                    // overwritten by DisplayLoggedInSystems.
                    for(int r=grdQuerySystems.Rows.Fixed; r<grdQuerySystems.Rows.Count; r++) {
                        grdQuerySystems.SetCellCheck(r,0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                        // A read-only row keeps the user from ticking a system that is not logged
                        // in. DisplayLoggedInSystems makes logged-in LINX and WALES rows editable
                        // again.
                        grdQuerySystems.Rows[r].AllowEditing = false;
                        UpdateQuerySystemsStatus(r, QueryLoginStatus.LoggedOut,null,null);
                    }

                    // This must run after the reset loop so that logged-in status and check marks
                    // win over the LoggedOut defaults.
                    DisplayLoggedInSystems();

                    // Selection has its own try so that a failure here still lets the focus call
                    // below be queued.
                    try {
                        grdQuerySystems.AllowEditing = true;
                        grdQuerySystems.Row = 0;
                        // Selects row index 1, column 0, which is the first data row when the grid
                        // has one fixed row. With no data rows this throws and is only logged.
                        grdQuerySystems.Select(1,0);
                    }
                    catch(Exception ex) {
                        myLog.Error("Could not select default query system.", ex);
                    }

                    
                }
                // BeginInvoke defers the focus change until the current message has been
                // processed, so it applies after the grid has been filled and selected.
                this.BeginInvoke(new MethodInvoker(FocusLoginInput));
            }
            catch(Exception e) {
                // Any error while reading roles or filling the grid ends up here and is only
                // logged.
                myLog.Error("Exception in PopulateQuerySystems method." , e);
            }
	    }

        //Display summary query components when user logged into atleast one query system
        private void DisplayLoggedInSystems() {
             try {
                // If the session holds no such list, the Count check below throws and is logged,
                // after the tab visibility above has already been applied.
                ArrayList loggedInQuerySystems = (ArrayList) org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.query.loggedInQuerySystems");

                // The search tabs depend only on the METERS and VCIN login flags from CMCFManager.
                // A user logged into only LINX or WALES keeps these tabs hidden.
                if(org.fentetix.cmcf.CMCFManager.GetInstance().isLoggedInMETERS || org.fentetix.cmcf.CMCFManager.GetInstance().isLoggedInVCIN) {
                    c1DtpPerson.TabVisible = true;
                    c1DtpVehicle.TabVisible = true;
                    c1DtpArticle.TabVisible = true;
                    c1DtpBoat.TabVisible = true;
                    CJISSearchButton.Enabled = true;
                    // The MVA browse tab is only made visible when isGreaterThanWinXP is set.
                    if (isGreaterThanWinXP)
                    {
                        c1DtpMVABrowse.TabVisible = true;
                    }

                    // Unboxing the session value to QuerySource throws if the key is missing, and
                    // the outer catch handles it.
                    QuerySource currentQuerySource = (QuerySource) org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
                    // The VPO tab belongs to METERS only, so it is hidden whenever another system
                    // is current.
                    if(currentQuerySource==QuerySource.METERS) {
                        c1DtpVPO.TabVisible = true;
                    }
                    else {
                        c1DtpVPO.TabVisible = false;
                    }
                }
                else {
                    // With neither METERS nor VCIN logged in, all search and result tabs are
                    // hidden and the login tab page is brought forward.
                    c1DtpPerson.TabVisible = false;
                    c1DtpVehicle.TabVisible = false;
                    c1DtpArticle.TabVisible = false;
                    c1DtpBoat.TabVisible = false;
                    c1DtpResults.TabVisible = false;
                    c1DtpVPO.TabVisible = false;
                    CJISSearchButton.Enabled = false;
                    c1DtpLogin.Show();
                }

                // The MVA browse tab is also shown when any system is logged in, including LINX or
                // WALES alone, as long as isGreaterThanWinXP is set.
                if ((loggedInQuerySystems.Count > 0) && isGreaterThanWinXP)
                {
                    c1DtpMVABrowse.TabVisible = true;
                }

                foreach(LoggedinQuerySystem loggedInSysObj in loggedInQuerySystems) {
                    // Searches column 0 from row 0 for the row holding this source, so its status
                    // and checkbox can be updated.
                    int sysRow = grdQuerySystems.FindRow(loggedInSysObj.QuerySystem, 0, 0, true);
                    UpdateQuerySystemsStatus(sysRow, QueryLoginStatus.LoggedIn, "Logged In",null);
                    // VCIN and METERS rows stay read-only, and their check mark is set only by
                    // code through the current system. LINX and WALES rows become editable so the
                    // user can tick them.
                    if(loggedInSysObj.QuerySystem == QuerySource.VCIN || loggedInSysObj.QuerySystem == QuerySource.METERS) {
                        grdQuerySystems.Rows[sysRow].AllowEditing = false;
                    }
                    else {
                        grdQuerySystems.Rows[sysRow].AllowEditing = true;
                    }

                    QuerySource currentQuerySource = (QuerySource) org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
                    // Only the row of the session's current system is checked here, and the state
                    // combos are matched to that system.
                    if(currentQuerySource==loggedInSysObj.QuerySystem) {
                        grdQuerySystems.SetCellCheck(sysRow,0,C1.Win.C1FlexGrid.CheckEnum.Checked);
                        MatchStateCombos(currentQuerySource);
                    }

                    // LINX rows are checked from their own session flags, read through
                    // getLinxNCROn and getLinxVAOn. This lets them stay checked alongside the
                    // current primary system.
                    if(loggedInSysObj.QuerySystem==QuerySource.LINXNCR) {
                        if(getLinxNCROn()) {
                            grdQuerySystems.SetCellCheck(sysRow,0,C1.Win.C1FlexGrid.CheckEnum.Checked);
                        }
                    }
                    if(loggedInSysObj.QuerySystem==QuerySource.LINXVA)
                    {
                        if (getLinxVAOn())
                        {
                            grdQuerySystems.SetCellCheck(sysRow, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                        }
                    }
                }

                // Field visibility follows the current system after the loop, so it applies even
                // when the list is empty.
                SetPurCodeCVisible((QuerySource) org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem"));
                SetTranscriptBoxVisibility((QuerySource)org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem"));

                // Column sizing keeps extra padding for the checkbox drawn in the first column.
                grdQuerySystems.AutoSizeCols(myFirstColumnPaddingForCheckbox);

                // Buttons and the input panel are refreshed for the currently selected row, whose
                // status may just have changed to LoggedIn.
                HandleQueryLoginLogoutButtons();
                HandleQueryLoginInputControls();

            }
            catch(Exception e) {
                myLog.Error(e.Message , e);
            }
        }

        private void grdQuerySystems_Click(object sender, EventArgs e)
        {
            // Clicking a row moves focus to that system's first login field.
            FocusLoginInput();
        }

        //Move focus to the first input control in the login panel
        private void FocusLoginInput() {
                    // Row is 0 or less for the header row or when nothing is selected, and then
                    // focus is left alone.
                    if(grdQuerySystems.Row > 0) {
                        // The row's "system" value is unboxed to QuerySource. Sources without a
                        // case leave focus unchanged.
                        switch((QuerySource) grdQuerySystems[grdQuerySystems.Row,"system"]) {
                            case QuerySource.METERS :
                                txtMilesUserId.Focus();
                                break;
                            case QuerySource.WALES :
                                txtWalesUserId.Focus();
                                break;
                            case QuerySource.LINXNCR:
                                linxNCRUserTextBox.Focus();
                                break;
                            case QuerySource.LINXVA:
                                linxVAUserTextBox.Focus();
                                break;
                            case QuerySource.VCIN:
                                // A VCIN user ID may already be filled from the session by
                                // ShowQueryLoginInputControls. In that case the login button gets
                                // focus and becomes AcceptButton, so Enter submits right away.
                                if(txtVcinUserId.Text.Trim().Length > 0) {
                                    cmdLogin.Focus();
                                    this.AcceptButton = cmdLogin;
                                }
                                else {
                                    txtVcinUserId.Focus();
                                }
                                break;
                        }
                    }
        }

        //Handle checkbox click event. The user cannot uncheck a checkbox. Unchecking one causes another to automatically get checked.
        private void HandleCheckBox() {
            try {
                QueryLoginStatus queryStatus = QueryLoginStatus.Unknown;
                // A row without UserData counts as Unknown, and the whole method then changes
                // nothing, so only logged-in rows react to checkbox clicks.
                if(grdQuerySystems.Rows[grdQuerySystems.Row].UserData!=null) {
                    queryStatus = (QueryLoginStatus) grdQuerySystems.Rows[grdQuerySystems.Row].UserData;
                }

                if(queryStatus==QueryLoginStatus.LoggedIn) {
                    QuerySource querySource = (QuerySource) grdQuerySystems[grdQuerySystems.Row,"system"];
                    //Ensures at least one query system checkbox is always checked. Changes the checked status of the previously checked
                    //checkbox to unchecked and checks the clicked checkbox's container.
                    //However, for LINXNCR, it will uncheck it if there is another checked box.
                    if(querySource==QuerySource.LINXNCR) {
                        // When LINXNCR has just been checked, every other data row is scanned for
                        // a check mark. For example, if LINXNCR is the only checked row, it is
                        // unchecked again, so a LINX row can never be the only checked system.
                        if(grdQuerySystems.GetCellCheck(grdQuerySystems.Row,0)==CheckEnum.Checked) {
							bool otherBoxChecked = false;
							for(int r=grdQuerySystems.Rows.Fixed; r<grdQuerySystems.Rows.Count; r++) {
								if(grdQuerySystems.GetCellCheck(r,0)==CheckEnum.Checked && grdQuerySystems.RowSel != r) {
									otherBoxChecked = true;
								}
							}
							if(!otherBoxChecked) {
								grdQuerySystems.SetCellCheck(grdQuerySystems.RowSel,0,CheckEnum.Unchecked);
							} else {
								// The LINXNCR session flag becomes true only when the check was
								// kept because another system is also checked.
								org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.query.linxncr" ,true);
							}
                        }
                        else {
                            // Unchecking LINXNCR is always kept and clears its session flag.
                            org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.query.linxncr" ,false);
                        }
                    }
                    else if (querySource == QuerySource.LINXVA)
                    {
                        // LINXVA follows the same rule as LINXNCR, with its own session flag.
                        if (grdQuerySystems.GetCellCheck(grdQuerySystems.Row, 0) == CheckEnum.Checked)
                        {
                            bool otherBoxChecked = false;
                            for (int r = grdQuerySystems.Rows.Fixed; r < grdQuerySystems.Rows.Count; r++)
                            {
                                if (grdQuerySystems.GetCellCheck(r, 0) == CheckEnum.Checked && grdQuerySystems.RowSel != r)
                                {
                                    otherBoxChecked = true;
                                }
                            }
                            if (!otherBoxChecked)
                            {
                                grdQuerySystems.SetCellCheck(grdQuerySystems.RowSel, 0, CheckEnum.Unchecked);
                            }
                            else
                            {
                                // The LINXVA session flag becomes true only when another checked
                                // row lets this check stand.
                                org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.query.linxva", true);
                            }
                        }
                        else
                        {
                            // Unchecking LINXVA is always kept and clears its flag.
                            org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.query.linxva", false);
                        }
                    }
                    else {
                        // A newly checked primary system unchecks every other checked row except
                        // the LINX rows. For example, with METERS and LINXNCR checked, clicking
                        // VCIN unchecks METERS, keeps LINXNCR, and makes VCIN current.
                        if(grdQuerySystems.GetCellCheck(grdQuerySystems.Row,0) == CheckEnum.Checked) {
                            for(int r=grdQuerySystems.Rows.Fixed; r<grdQuerySystems.Rows.Count; r++) {
                                if(grdQuerySystems.GetCellCheck(r,0) == CheckEnum.Checked && grdQuerySystems.RowSel != r) {
                                    QuerySource otherQuerySource = (QuerySource) grdQuerySystems[r,"system"];
                                    if(otherQuerySource!=QuerySource.LINXNCR && otherQuerySource!=QuerySource.LINXVA)
                                    {
                                        grdQuerySystems.SetCellCheck(r,0,C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                                    }
                                }
                            }
                            // The session's current system is read by DisplayLoggedInSystems,
                            // GetQueryLoginId callers and the visibility helpers, so it must be
                            // updated before those helpers run below.
                            org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.query.currentQuerySystem" , querySource);

                            if(querySource==QuerySource.METERS) {
                                // The VPO tab belongs to METERS alone.
                                c1DtpVPO.TabVisible = true;
                            }
                            else {
                                c1DtpVPO.TabVisible = false;
                            }

                            //The click toggles the Col Field and the Class field for various Query Systems
                            MatchStateCombos(querySource);
                            // The purpose-code field and the transcript box are switched to match
                            // the newly current system.
                            SetPurCodeCVisible(querySource);
                           SetTranscriptBoxVisibility(querySource);

                        }
                    }
                }
            }
            catch(Exception e) {
                // Errors while toggling checks are only logged, so the grid may be left partly
                // updated.
                myLog.Error(e.Message , e);
            }
        }

        //Changes the login input panel's display based on the selected query system
        private void grdQuerySystems_SelChange(object sender, EventArgs e)
        {
            // A stale error from the previous system's login attempt is cleared when the selection
            // moves.
            lblLoginErrorMsg.Text = "";
            // The input panel is chosen first from the new row's status, and then the buttons are
            // set.
            HandleQueryLoginInputControls();
            HandleQueryLoginLogoutButtons();
        }

        //Toggles the input boxes on the Query System Details tab page.
        private void ShowQueryLoginInputControls() {
            try {
                // A null "system" cell, for example on a header row, leaves the panel as it is.
                if(grdQuerySystems.GetData(grdQuerySystems.Row,"system") != null) {

                    // Each case selects that system's login tab page, enables and shows its group,
                    // and disables and hides the other groups, so only one login form can be used.
                    switch((QuerySource) grdQuerySystems.GetData(grdQuerySystems.Row,"system")) {
                        case QuerySource.METERS :
                            c1DockTabLogin.SelectedTab = c1DtpMilesLogin;
                            LINXNCRGroupBox.Enabled = false;
                            LINXNCRGroupBox.Visible = false;

                            grpVcinLogin.Enabled = false;
                            grpWalesLogin.Enabled = false;
                            grpMilesLogin.Enabled = true;

                            grpVcinLogin.Visible = false;
                            grpWalesLogin.Visible = false;
                            grpMilesLogin.Visible = true;
                            LINXVAGroupBox.Enabled = false;
                            LINXVAGroupBox.Visible = false;

                            // The METERS ORI combo is prefilled from the user-level "lastORI"
                            // setting in the METERS section.
                            myLog.Debug("[ShowQueryLoginInputControls] Retrieving lastORI ...");
                            String lastOri = Config.ReadConfigInfo("lastORI", "METERS", SettingType.USER);
                            if (!String.IsNullOrEmpty(lastOri))
                            {
                                myLog.Debug("[ShowQueryLoginInputControls] lastORI=" + lastOri);
                            }else{
                                myLog.Debug("[ShowQueryLoginInputControls] lastORI is null or empty!");
                            }
                            myLog.Debug("[ShowQueryLoginInputControls] Before Parsing lastORI");
                            // ParseToString falls back to String.Empty, so the combo is cleared
                            // when no usable value is stored.
                            lastOri = Config.ParseToString("lastORI", lastOri, String.Empty, SettingType.USER);
                            myLog.Debug("[ShowQueryLoginInputControls] After Parsing lastORI, lastOri=" + lastOri);
                            this.c1cboMilesOri.Text = lastOri;
                            myLog.Debug("[ShowQueryLoginInputControls] Assigned lastORI to c1cboMilesOri. c1cboMilesOri.Text=" + this.c1cboMilesOri.Text);
                            break;
                        case QuerySource.WALES :
                            c1DockTabLogin.SelectedTab = c1DtpWalesLogin;
                            // Login groups are moved to the Miles group's Top so every system's
                            // form appears in the same place.
                            grpWalesLogin.Top = grpMilesLogin.Top;
                            
                            grpMilesLogin.Enabled = false;
                            LINXNCRGroupBox.Enabled = false;
                            LINXNCRGroupBox.Visible = false;
                            grpVcinLogin.Enabled = false;
                            grpWalesLogin.Enabled = true;

                            grpMilesLogin.Visible = false;
                            grpVcinLogin.Visible = false;
                            grpWalesLogin.Visible = true;
                            LINXVAGroupBox.Enabled = false;
                            LINXVAGroupBox.Visible = false;
                            break;
                        case QuerySource.LINXNCR :
                            c1DockTabLogin.SelectedTab = c1DockingTabLINXNCRPage;
                            grpWalesLogin.Top = grpMilesLogin.Top;

                            LINXNCRGroupBox.Enabled = true;
                            LINXNCRGroupBox.Visible = true;
                            grpMilesLogin.Enabled = false;
                            grpVcinLogin.Enabled = false;
                            grpWalesLogin.Enabled = false;
                            grpMilesLogin.Visible = false;
                            grpVcinLogin.Visible = false;
                            grpWalesLogin.Visible = false;
                            LINXVAGroupBox.Enabled = false;
                            LINXVAGroupBox.Visible = false;
                            break;
                        case QuerySource.LINXVA:
                            c1DockTabLogin.SelectedTab = c1DockingTabLINXVAPage;
                            grpWalesLogin.Top = grpMilesLogin.Top;

                            LINXVAGroupBox.Enabled = true;
                            LINXVAGroupBox.Visible = true;
                            grpMilesLogin.Enabled = false;
                            grpVcinLogin.Enabled = false;
                            grpWalesLogin.Enabled = false;
                            grpMilesLogin.Visible = false;
                            grpVcinLogin.Visible = false;
                            grpWalesLogin.Visible = false;
                            LINXNCRGroupBox.Enabled = false;
                            LINXNCRGroupBox.Visible = false;
                            break;
                        case QuerySource.VCIN :
                            c1DockTabLogin.SelectedTab = c1DtpVcinLogin;
                            grpVcinLogin.Top = grpMilesLogin.Top;

                            LINXNCRGroupBox.Enabled = false;
                            LINXNCRGroupBox.Visible = false;
                            grpMilesLogin.Enabled = false;
                            grpWalesLogin.Enabled = false;
                            grpVcinLogin.Enabled = true;

                            grpMilesLogin.Visible = false;
                            grpWalesLogin.Visible = false;
                            grpVcinLogin.Visible = true;
                            LINXVAGroupBox.Enabled = false;
                            LINXVAGroupBox.Visible = false;
                            // The VCIN user ID is prefilled from the session's userUniqueId when
                            // one exists. This is why FocusLoginInput may jump straight to the
                            // login button.
                            if(org.fentetix.client.common.Session.GetInstance()["org.fentetix.client.userUniqueId"]!=null) {
                                txtVcinUserId.Text = org.fentetix.client.common.Session.GetInstance()["org.fentetix.client.userUniqueId"].ToString();
                            }
                            break;
                        default:
                            // An unmatched source hides the Miles, Wales and VCIN groups.
                            HideQueryLoginInputControls();
                            break;
                    }
                }
            }
            catch(Exception e) {
                myLog.Error(e.Message , e);
            }
        }

        //Toggles the input boxes on the Query System Details tab page to disable (not hidden)
        private void DisableQueryLoginInputControls() {
            // Used while a login is in progress. The selected system's group stays visible but
            // disabled, so the entered values remain on screen and cannot be edited.
            try {
                // Rows without a "system" value are skipped, as in ShowQueryLoginInputControls.
                if(grdQuerySystems.GetData(grdQuerySystems.Row,"system") != null) {
                    switch((QuerySource) grdQuerySystems.GetData(grdQuerySystems.Row,"system")) {
                        case QuerySource.METERS :
                            // Only the Miles group is disabled here; the LINX group boxes keep
                            // their current state.
                            grpMilesLogin.Enabled = false;
                            grpVcinLogin.Visible = false;
                            grpWalesLogin.Visible = false;
                            grpMilesLogin.Visible = true;
                            break;
                        case QuerySource.WALES :
                            grpWalesLogin.Top = grpMilesLogin.Top;
                            grpWalesLogin.Enabled = false;

                            grpMilesLogin.Visible = false;
                            grpVcinLogin.Visible = false;
                            grpWalesLogin.Visible = true;
                            break;
                        case QuerySource.LINXNCR :
                            grpWalesLogin.Top = grpMilesLogin.Top;
                            grpWalesLogin.Enabled = false;

                            grpMilesLogin.Visible = false;
                            grpVcinLogin.Visible = false;

                            // The LINXNCR box stays visible but disabled during its login,
                            // matching the other systems.
                            LINXNCRGroupBox.Enabled = false;
                            LINXNCRGroupBox.Visible = true;

                            break;
                        case QuerySource.LINXVA:
                            grpWalesLogin.Top = grpMilesLogin.Top;
                            grpWalesLogin.Enabled = false;

                            grpMilesLogin.Visible = false;
                            grpVcinLogin.Visible = false;

                            // The LINXVA box stays visible but disabled while its login runs.
                            LINXVAGroupBox.Enabled = false;
                            LINXVAGroupBox.Visible = true;
                            break;
                        case QuerySource.VCIN :
                            grpVcinLogin.Top = grpMilesLogin.Top;
                            // The VCIN group is disabled and brought to the shared position while
                            // its login runs.
                            grpVcinLogin.Enabled = false;
                            grpMilesLogin.Visible = false;
                            grpWalesLogin.Visible = false;
                            grpVcinLogin.Visible = true;
                            break;
                        default:
                            // An unmatched source hides the three main login groups.
                            HideQueryLoginInputControls();
                            break;
                    }
                }
            }
            catch(Exception e) {
                myLog.Error(e.Message , e);
            }
        }

        //Hide query system login input controls
        private void HideQueryLoginInputControls() {
            try {
                // Only the Miles, Wales and VCIN groups are hidden here. The LINX group boxes are
                // not touched.
                grpMilesLogin.Visible = false;
                grpWalesLogin.Visible = false;
                grpVcinLogin.Visible = false;
            }
            catch(Exception e) {
                myLog.Error(e.Message , e);
            }
        }

        //To handle the input boxes on the Query System Details tab page based on the status of the selected query system.
        private void HandleQueryLoginInputControls() {
            try {
                QueryLoginStatus queryStatus = QueryLoginStatus.Unknown;
                // Reads the selected row's status. Rows without UserData are treated as Unknown,
                // which hides the inputs.
                if(grdQuerySystems.Rows[grdQuerySystems.Row].UserData!=null) {
                    queryStatus = (QueryLoginStatus) grdQuerySystems.Rows[grdQuerySystems.Row].UserData;
                }

                myLog.Debug("LOGOUT DEBUG INFO: status = " + queryStatus.ToString());
                // LoggedOut shows the editable form, LoggingIn shows it disabled, and every other
                // status hides it.
                switch(queryStatus) {
                    case QueryLoginStatus.LoggedOut :
                        ShowQueryLoginInputControls();
                        break;
                    case QueryLoginStatus.LoggingIn :
                        DisableQueryLoginInputControls();
                        break;
                    case QueryLoginStatus.LoggedIn :
                        HideQueryLoginInputControls();
                        break;
                    case QueryLoginStatus.LoggingOut :
                        HideQueryLoginInputControls();
                        break;
                    case QueryLoginStatus.Unknown :
                        HideQueryLoginInputControls();
                        break;
                }
            }
            catch(Exception e) {
                myLog.Error(e.Message , e);
            }
        }

        //Handle query system's login and logout buttons based on the status of the selected query system.
        private void HandleQueryLoginLogoutButtons() {
            try {
                QueryLoginStatus queryStatus = QueryLoginStatus.Unknown;
                // The Row > 0 guard means that with no selection or a header row, the status stays
                // Unknown.
                if(grdQuerySystems.Row > 0) {
                    if(grdQuerySystems.Rows[grdQuerySystems.Row].UserData!=null) {
                        queryStatus = (QueryLoginStatus) grdQuerySystems.Rows[grdQuerySystems.Row].UserData;
                    }
                }

                myLog.Debug("LOGOUT DEBUG INFO: status = " + queryStatus.ToString());
                switch(queryStatus) {
                    // A logged-in system can only be logged out.
                    case QueryLoginStatus.LoggedIn :
                        cmdLogin.Enabled = false;
                        cmdLogout.Enabled = true;
                        cmdCancel.Enabled = false;
                        break;
                    // A logged-out system can only be logged in.
                    case QueryLoginStatus.LoggedOut :
                        cmdLogin.Enabled = true;
                        cmdLogout.Enabled = false;
                        cmdCancel.Enabled = false;
                        break;
                    // Unknown and the in-progress states enable only Cancel, so a second login or
                    // logout cannot start.
                    case QueryLoginStatus.Unknown :
                    case QueryLoginStatus.LoggingIn :
                    case QueryLoginStatus.LoggingOut :
                        cmdLogin.Enabled = false;
                        cmdLogout.Enabled = false;
                        cmdCancel.Enabled = true;
                        break;
                }
            }
            catch(Exception e) {
                myLog.Error("HandleQueryLoginLogoutButtons failed" , e);
            }
        }

        private void cmdLogin_Click(object sender, EventArgs e)
        {
          // Validation and the start of the login are handled by LoginQuerySystem.
          LoginQuerySystem();
        }

        //Authenticate user with the chosen query source system
        private void LoginQuerySystem() {
                // The target system is taken from the visible group box or tab page that
                // ShowQueryLoginInputControls set up. The checks run in the fixed order VCIN,
                // Miles, Wales, LINXNCR, LINXVA.
                lblLoginErrorMsg.Text = "";
                if(grpVcinLogin.Visible) {
                    // VCIN needs only a non-blank user ID and no password.
                    if(txtVcinUserId.Text.Trim().Length==0) {
                        lblLoginErrorMsg.Text = "Invalid User ID";
                        txtVcinUserId.Focus();
                        return;
                    }
                    // The row is marked LoggingIn before the call, so the refresh at the end
                    // disables the inputs and enables Cancel.
                    UpdateQuerySystemsStatus(QuerySource.VCIN , QueryLoginStatus.LoggingIn, "", "Processing Login...");
                    toggleVCINProgressBar(true);
                    // The VCIN user text is passed without trimming, together with the terminal
                    // ID. The value returned is kept in myWiLoginVcinId.
                    myWiLoginVcinId = LoginVcin(txtVcinUserId.Text,QueryManager.GetCurrentTerminalId());
                }
                else if(grpMilesLogin.Visible) {
                    // After trimming, the Miles user ID must be exactly six characters. For
                    // example, "AB123" has five and is rejected with focus returned to the field.
                    if (txtMilesUserId.Text.Trim().Length != 6)
                    {
                        lblLoginErrorMsg.Text = "User ID Must be six characters in length.";
                        txtMilesUserId.Focus();
                        return;
                    }

                    if(txtMilesPassword.Text.Trim().Length==0) {
                        lblLoginErrorMsg.Text = "Please enter Password";
                        txtMilesPassword.Focus();
                        return;
                    }
                    // After trimming, the ORI must be exactly nine characters.
                    if (c1cboMilesOri.Text.Trim().Length != 9)
                    {
                        lblLoginErrorMsg.Text = "ORI Must be nine characters in length.";
                        c1cboMilesOri.Focus();
                        return;
                    }
                    // A Miles login needs a registered terminal ID. Without one the user is told
                    // to contact an administrator, and no field gets focus.
                    if(QueryManager.GetCurrentTerminalId()==null || QueryManager.GetCurrentTerminalId()=="") {
                        lblLoginErrorMsg.Text = "PID Must be registered Please Contact your administrator.";
                        return;
                    }
                    UpdateQuerySystemsStatus(QuerySource.METERS , QueryLoginStatus.LoggingIn, "", "Processing Login...");
                    toggleMILESProgressBar(true);
                    // Trimmed user ID, password and ORI are passed along with the terminal ID. The
                    // return value is kept in myWiLoginMilesId.
                    myWiLoginMilesId = LoginMiles(txtMilesUserId.Text.Trim(),txtMilesPassword.Text.Trim(),c1cboMilesOri.Text.Trim(),QueryManager.GetCurrentTerminalId());
                }
                else if(grpWalesLogin.Visible) {
                    // Wales needs a non-blank user ID and password, but no length rules apply.
                    if(txtWalesUserId.Text.Trim().Length==0) {
                        lblLoginErrorMsg.Text = "Please enter User ID";
                        txtWalesUserId.Focus();
                        return;
                    }
                    if(txtWalesPassword.Text.Trim().Length==0) {
                        lblLoginErrorMsg.Text = "Please enter Password";
                        txtWalesPassword.Focus();
                        return;
                    }
                    UpdateQuerySystemsStatus(QuerySource.WALES ,QueryLoginStatus.LoggingIn,"","Processing Login...");
                    // Wales starts without a progress bar, and its return value is kept in
                    // myWiLoginWalesId.
                    myWiLoginWalesId = LoginWales(txtWalesUserId.Text.Trim(), txtWalesPassword.Text.Trim());
                }
                else if(c1DockingTabLINXNCRPage.Visible) {
                    // LINXNCR is chosen by its tab page's visibility rather than a group box.
                    if(linxNCRUserTextBox.Text.Trim().Length==0) {
                        lblLoginErrorMsg.Text = "Please enter User ID";
                        linxNCRUserTextBox.Focus();
                        return;
                    }
                    if(linxNCRPasswordTextBox.Text.Trim().Length==0) {
                        lblLoginErrorMsg.Text = "Please enter Password";
                        linxNCRPasswordTextBox.Focus();
                        return;
                    }
                    UpdateQuerySystemsStatus(QuerySource.LINXNCR ,QueryLoginStatus.LoggingIn,"","Processing Login...");
                    // The return value of the LINXNCR login is not kept.
                    LoginLINXNCR(linxNCRUserTextBox.Text.Trim(), linxNCRPasswordTextBox.Text.Trim());
                }
                else if (c1DockingTabLINXVAPage.Visible)
                {
                    // LINXVA applies the same non-blank checks as LINXNCR.
                    if (linxVAUserTextBox.Text.Trim().Length == 0)
                    {
                        lblLoginErrorMsg.Text = "Please enter User ID";
                        linxVAUserTextBox.Focus();
                        return;
                    }
                    if (linxVAPasswordTextBox.Text.Trim().Length == 0)
                    {
                        lblLoginErrorMsg.Text = "Please enter Password";
                        linxVAPasswordTextBox.Focus();
                        return;
                    }
                    UpdateQuerySystemsStatus(QuerySource.LINXVA, QueryLoginStatus.LoggingIn, "", "Processing Login...");
                    // The LINXVA login call's result is not stored.
                    LoginLINXVA(linxVAUserTextBox.Text.Trim(), linxVAPasswordTextBox.Text.Trim());
                }
                // Refreshes the panel and buttons after a login has started. Validation failures
                // return early and leave both as they were, with only the error message changed.
                HandleQueryLoginInputControls();
                HandleQueryLoginLogoutButtons();
        }

		private string SelectUniqueId() {
			string curentTerm = QueryManager.GetCurrentTerminalId();
			return "";
		}

		/**
		 * This function will get loggedin query LoginID based on QuerySource from session object
		 */
        private string GetQueryLoginId(QuerySource querySystem){
	
			//get the array from session object
			ArrayList loggedInQuerySystems = (ArrayList)org.fentetix.client.common.Session.GetInstance()["org.fentetix.client.query.loggedInQuerySystems"];

			//traverse through the arraylist
			foreach(LoggedinQuerySystem lquery in loggedInQuerySystems){
		
				//if this is the login for the query source system mentioned, then return that logindID.
				if(lquery.QuerySystem == querySystem) {
					// Returns the login ID of the first entry for the requested system. The
					// session list must exist, since a foreach over null throws
					// NullReferenceException, and no catch is present here.
					return lquery.QueryLoginId;
				}
			}

			// An empty string means no logged-in entry exists for that system.
			return string.Empty;
        }

	}//End frmQuery
}//End org.fentetix.client.query
