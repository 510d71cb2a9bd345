/*
 * Gives administrators a search tab and a profile tab for listing, viewing, creating, editing,
 * activating and deactivating incident types and their sub types. Every server call is a work item
 * queued on the shared CMCFManager queue, and its completion or failure handler updates the labels
 * and controls and often re-fetches the profile and reruns the search. The pane keeps one local
 * profile, myIncidentTypeProfile, which the fetch and new-type paths replace and every later step
 * reads, and it mirrors that profile's sub type array in the lstSubTypes list box. The inherited
 * DisplayStatus (Edit, ReadOnly or Saving) and the text of cmdSaveModifyProfile and cmdDeactivate
 * together act as the pane's mode, so each handler sets the status and then calls
 * HandleIncidentTypeProfileControls to apply it.
 */
using C1.Win.C1Command;
using log4net;
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using org.fentetix.client.gui;
using System.Reflection;
using C1.Win.C1FlexGrid;
using org.fentetix.client.common;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.ws.SystemAdminAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.client;

namespace org.fentetix.client.admin
{
    public partial class IncidentTypeAdminPane : AdminPane
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Serves as both the display text and the value of the only non-blank agency entry, and as
        /// the AgencyId of every profile fetched through GetIncidentType.
        /// </summary>
        private const string GLOBAL = "<GLOBAL>";
        private const string NEW_SUBTYPE = "<NEW>";

        ErrorProvider incidentTypeNameErrorProvider;
        ErrorProvider incidentTypeDescrErrorProvider;
        ErrorProvider incidentSubTypeNameErrorProvider;
        ErrorProvider incidentSubTypeDescrErrorProvider;

        /// <summary>
        /// The single profile shown on the profile tab. GetIncidentType and CreateNewIncidentType
        /// replace it, the fetch handler fills it, and the save, sub type and activation paths read
        /// its id, status and SubTypes array.
        /// </summary>
        IncidentTypeLocalProfile myIncidentTypeProfile = null;

        /// <summary>
        /// Set by any key press in the sub type name or description box, and cleared on list
        /// selection changes, after a sub type create or update completes, and when the search tab
        /// is reselected. While it is true, saving an active profile is refused with "Please save
        /// Sub Type first."
        /// </summary>
        private bool myEditingSubType = false;
    
        public IncidentTypeAdminPane() : base ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dispatches on the inherited myCurrentAdminTask; each listed task and the default case
        /// end in break without acting, so a call leaves the pane unchanged.
        /// </summary>
        private void OpenCurrentTask()
        {

            switch (myCurrentAdminTask)
            {
                case AdminTasks.NoTask:
                case AdminTasks.UserAdministration:
                default:
                    break;

                case AdminTasks.ResetPassword:
                    break;

                case AdminTasks.CreateUser:
                    break;

                case AdminTasks.GroupAdministration:
                    break;

                case AdminTasks.IncidentTypeAdministration:
                    break;
            }

        }

        /// <summary>
        /// Anchors the profile and search panels through the shared Utils helper so they resize
        /// with the pane.
        /// </summary>
        protected internal override void AnchorPanels()
        {
            Utils.AnchorPanel(pnlProfile);
            Utils.AnchorPanel(pnlSearch);
        }

        /// <summary>
        /// Anchors both the dock tab control and the pane itself on all four sides so they stretch
        /// with the parent container.
        /// </summary>
        protected internal override void AnchorAdminPaneCtr()
        {
            this.c1DockTabIncidentTypeAdmin.Anchor = ((((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right));
            this.Anchor = ((((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right)); 

        }

        /// <summary>
        /// Load-time setup. The error providers must exist before any validation runs, and
        /// PopulateAgencyCombos must come before ClearSearch so that the combo's ListCount check
        /// finds entries and selects the blank first entry. The profile tab starts hidden, and the
        /// search tab is selected at index 0.
        /// </summary>
        private void IncidentTypeAdminPane_Load(object sender, EventArgs e)
        {
            InitializeErrorProviders();

            c1dtpIncidentType.TabVisible = false;
            c1dtpIncidentTypeSearch.TabVisible = true;
            c1DockTabIncidentTypeAdmin.SelectedIndex = 0;

            Utils.SetC1CboLook(c1cboSearchAgency);
            Utils.SetC1GrdLook(c1grdResults);

            PopulateAgencyCombos();

            this.ClearSearch();
            // Applies whatever DisplayStatus the base class starts with to the profile controls
            // before any profile is loaded.
            HandleIncidentTypeProfileControls();

            this.OpenCurrentTask();

        }

        /// <summary>
        /// Fills the agency combo with exactly two entries: a blank one at index 0 and the GLOBAL
        /// entry. Searching and creating both refuse the blank value, so the user has to pick
        /// GLOBAL first. A failure is only logged.
        /// </summary>
        private void PopulateAgencyCombos()
        {
            try
            {
                ListItem[] agencies = new ListItem[2];
                agencies[0] = new ListItem("", "");
                agencies[1] = new ListItem(GLOBAL, GLOBAL);
                Utils.PopulateC1Cbo(c1cboSearchAgency, agencies);
            }
            catch(Exception ex)
            {
                myLog.Error("PopulateAgencyCombos failed.", ex);
            }
        }

        /// <summary>
        /// Hides the search tab and asks the base class to close the docking tab page that hosts
        /// this pane.
        /// </summary>
        private void cmdCancelSearch_Click(object sender, EventArgs e)
        {
   
            c1dtpIncidentTypeSearch.TabVisible = false;
            CloseParentDockingTabPage();
        }

        private void cmdClearSearch_Click(object sender, EventArgs e)
        {
            ClearSearch();
        }

        /// <summary>
        /// Resets the search tab to its starting state. The show-profile button is disabled until a
        /// search returns results. The agency combo goes back to the blank entry only when it has
        /// entries and is enabled, so a disabled combo keeps its current choice.
        /// </summary>
        private void ClearSearch()
        {
            this.cmdShowProfile.Enabled = false;
            txtSearchGrpName.Text = "";
            if (c1cboSearchAgency.ListCount > 0 && c1cboSearchAgency.Enabled)
            {
                c1cboSearchAgency.SelectedIndex = 0;
            }

            lblSearchErr.Visible = false;
            chkIncludeInactive.Checked = false;
            ClearSearchResults();
 
        }

        /// <summary>
        /// Truncates the grid to its fixed rows, which drops every result row while keeping the
        /// header. The lock on the grid matches the one taken when results are added.
        /// </summary>
        private void ClearSearchResults()
        {
            try
            {
                lock (this.c1grdResults)
                {
                    this.c1grdResults.Rows.Count = c1grdResults.Rows.Fixed;
                    this.c1grdResults.AutoSizeCols();
                }

            }
            catch (Exception ex)
            {
                myLog.Error("ClearSearchResults failed.", ex);
            }

        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            SearchIncidentTypes();
        }


        /// <summary>
        /// Validates the agency choice and starts an asynchronous fetch. A blank selection shows
        /// lblSearchErr and stops there. A null SelectedValue also stops, but without showing any
        /// error. Otherwise the old results are cleared, "Searching..." is shown and the
        /// show-profile button is disabled until the completion handler re-enables it.
        /// </summary>
        private void SearchIncidentTypes()
        {
            try
            {
                if (c1cboSearchAgency.SelectedValue != null)
                {
                    if (c1cboSearchAgency.SelectedValue.ToString() == String.Empty)
                    {
                        this.lblSearchErr.Visible = true;
                    }
                }

                if (c1cboSearchAgency.SelectedValue != null 
                    && c1cboSearchAgency.SelectedValue.ToString() != String.Empty)
                {
                    ClearSearchResults();
                    lblSearchErr.Visible = false;
                    lblSearchMsg.Visible = true;
                    lblSearchMsg.ForeColor = System.Drawing.Color.DarkBlue;
                    lblSearchMsg.Text = "Searching...";
                    this.cmdShowProfile.Enabled = false;

                    bool includeInactive = chkIncludeInactive.Checked;
                    GetIncidentTypes(includeInactive);
 
                }
     
            }
            catch (Exception ex)
            {
                myLog.Error("SearchIncidentTypes failed.", ex);
            }

        }

        /// <summary>
        /// Queues the fetch of every incident type, inactive ones included when the flag is set.
        /// The three trailing integers match those passed to every other work item in this pane.
        /// Results arrive in wiGetIncidentTypes_OnWorkItemComplete, and failures arrive in
        /// wiGetIncidentTypes_OnWorkItemFailed.
        /// </summary>
        private void GetIncidentTypes(bool includeInactive)
        {
            try
            {
                WIGetAllIncidentTypes wiGetIncidentTypes = new WIGetAllIncidentTypes(includeInactive, 5, 1, 1);
                wiGetIncidentTypes.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetIncidentTypes_OnWorkItemComplete);
                wiGetIncidentTypes.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetIncidentTypes_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetIncidentTypes);

            }
            catch(Exception ex)
            {
                myLog.Error("GetIncidentTypes failed.", ex);
            }
        }


        /// <summary>
        /// Reports a failed search in red. The grid was cleared before the request was queued, so
        /// it stays empty.
        /// </summary>
        private void wiGetIncidentTypes_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            lblSearchMsg.ForeColor = System.Drawing.Color.Red;
            lblSearchMsg.Text = "Search failed.";
        }


        /// <summary>
        /// Casts the work item result to an IncidentType array. A null result clears the message
        /// and leaves the grid empty with show-profile disabled. Otherwise the rows are added and
        /// show-profile is enabled. An empty array still enables the button, but
        /// cmdShowProfile_Click then finds no data row and disables it again.
        /// </summary>
        private void wiGetIncidentTypes_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                lblSearchMsg.Text = String.Empty;

                IncidentType[] incidentTypes = (IncidentType[]) e.Result;
               
                if (incidentTypes == null)
                {
                    return;
                }


                AddIncidentTypeSearchResults(incidentTypes);
                this.cmdShowProfile.Enabled = true;
            }
            catch(Exception ex)
            {
                myLog.Error("wiGetIncidentTypes_OnWorkItemComplete failed",ex);
            }
        }

 
        /// <summary>
        /// Starts loading one profile. It replaces myIncidentTypeProfile with a fresh local profile
        /// that holds only the id and AgencyId GLOBAL, and it empties the profile inputs right
        /// away, so the old profile is gone before the server replies. The creation, update and
        /// (de)activation completion handlers all call this to refresh the displayed profile.
        /// </summary>
        private void GetIncidentType(string incidentTypeId)
        {
            try
            {
                lblSearchMsg.ForeColor = System.Drawing.Color.DarkBlue;
                lblSearchMsg.Text = "Retrieving profile";
                ClearProfileInput();

                myIncidentTypeProfile = new IncidentTypeLocalProfile();
                myIncidentTypeProfile.IncidentTypeId = incidentTypeId;
                myIncidentTypeProfile.AgencyId = GLOBAL;

                WIGetIncidentType wiGetIncidentType = new WIGetIncidentType(incidentTypeId, 5, 1, 1);
                wiGetIncidentType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetIncidentType_OnWorkItemComplete);
                wiGetIncidentType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetIncidentType_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetIncidentType);

            }
            catch (Exception ex)
            {
                myLog.Error("GetIncidentType failed.", ex);
            }
        }
  
        private void wiGetIncidentType_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {

            // Shows the failure on the search tab's message label. The profile tab is not opened.
            lblSearchMsg.ForeColor = System.Drawing.Color.Red;
            lblSearchMsg.Text = "Get IncidentType Profile failed.";
        }

           
        /// <summary>
        /// Copies the server profile into the local profile created by GetIncidentType. A null
        /// result leaves that partly filled profile undisplayed. The server id is taken only when
        /// it is non-null, so the requested id stays otherwise. A null sub type array becomes an
        /// empty one, because AddSubTypeToLocalProfile and RemoveSubTypeFromLocalProfile read its
        /// Length and copy from it.
        /// </summary>
        private void wiGetIncidentType_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                IncidentTypeProfile incidentTypeProfile = (IncidentTypeProfile)e.Result;

                if (incidentTypeProfile == null)
                {
                    return;
                }

                if (incidentTypeProfile.incidentType.incidentTypeId != null)
                {
                    myIncidentTypeProfile.IncidentTypeId = incidentTypeProfile.incidentType.incidentTypeId;
                }

                myIncidentTypeProfile.IncidentTypeName = incidentTypeProfile.incidentType.incidentTypeName;
                myIncidentTypeProfile.Status = incidentTypeProfile.incidentType.incidentTypeStatus;
                myIncidentTypeProfile.IncidentTypeDescr = incidentTypeProfile.incidentType.incidentTypeDescription;

                if (incidentTypeProfile.incidentType.incidentSubType != null)
                {
                    myIncidentTypeProfile.SubTypes = incidentTypeProfile.incidentType.incidentSubType;
                }
                else
                {
                    myIncidentTypeProfile.SubTypes = new IncidentSubType[0];
                }

                DisplayIncidentTypeProfile();
            }
            catch (Exception ex)
            {
                myLog.Error("wiGetIncidentType_OnWorkItemComplete failed.", ex);
            }
        }

        /// <summary>
        /// Appends one grid row per incident type, with name and status columns. The incident type
        /// id goes into the row's UserData, which cmdShowProfile_Click and
        /// c1grdIncidentTypes_SelChange read later. Redraw is suspended during the loop and the
        /// columns are resized once at the end.
        /// </summary>
        private void AddIncidentTypeSearchResults(IncidentType[] incidentTypes)
        {
            try
            {
                lock (c1grdResults)
                {
                    c1grdResults.Redraw = false;

                    foreach (IncidentType incidentType in incidentTypes)
                    {
                        // AddItem appends at the end, so the count before the call is the new
                        // row's index. For example, with one fixed row and two results already
                        // shown the count is 3, and the new row lands at index 3.
                        int oldCount = this.c1grdResults.Rows.Count;
                        this.c1grdResults.AddItem(incidentType.incidentTypeName,
                                                    incidentType.incidentTypeStatus);

                        this.c1grdResults.Rows[oldCount].UserData = incidentType.incidentTypeId;

                    }

                    c1grdResults.Redraw = true;
                    c1grdResults.AutoSizeCols();
                }
            }
            catch (Exception ex)
            {
                myLog.Error("AddIncidentTypeSearchResults failed", ex);
            }

        }

        /// <summary>
        /// Empties the profile and sub type text boxes and the sub type list. Error icons and
        /// labels are left alone.
        /// </summary>
        private void ClearProfileInput()
        {
            txtProfileDescr.Text = String.Empty;
            txtProfileName.Text = String.Empty;
            txtSubTypeName.Text = String.Empty;
            txtSubTypeDescr.Text = String.Empty;
            lstSubTypes.Items.Clear();
        }

        /// <summary>
        /// Makes the name and description read-only and also locks every sub type control.
        /// EnableProfileInput unlocks only the name and description, so the sub type controls stay
        /// locked until a Modify click or a list selection in Edit mode enables them.
        /// </summary>
        private void DisableProfileInput()
        {
            this.txtProfileDescr.ReadOnly = true;
            this.txtProfileName.ReadOnly = true;
            DisableSubTypesControls();
        }

        private void EnableProfileInput()
        {
            this.txtProfileDescr.ReadOnly = false;
            this.txtProfileName.ReadOnly = false;

        }

        /// <summary>
        /// Shows myIncidentTypeProfile on the profile tab in read-only form and switches to that
        /// tab. The agency label is copied from the search combo's text whenever AgencyId is
        /// non-empty. The sub types are filled into lstSubTypes one by one through
        /// SelectListBoxEntry, using each sub type's name and id.
        /// </summary>
        private void DisplayIncidentTypeProfile()
        {
            this.lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblIncidentTypeProfileInfo.Text = String.Empty;

            DisableProfileInput();

            this.c1dtpIncidentType.TabVisible = true;
            this.c1DockTabIncidentTypeAdmin.SelectedTab = this.c1dtpIncidentType;

            this.lblProfileStatus.Text = myIncidentTypeProfile.Status;
            this.txtProfileName.Text = myIncidentTypeProfile.IncidentTypeName;
            this.txtProfileDescr.Text = myIncidentTypeProfile.IncidentTypeDescr;

            if (myIncidentTypeProfile.AgencyId != null
                && myIncidentTypeProfile.AgencyId != String.Empty)
            {
                this.lblProfileAgency.Text = c1cboSearchAgency.Text;
            }


            if (myIncidentTypeProfile.SubTypes != null)
            {
                foreach (IncidentSubType incidentType in myIncidentTypeProfile.SubTypes)
                {
                    SelectListBoxEntry(null, lstSubTypes, incidentType.incidentTypeName, incidentType.incidentTypeId);
                }
            }


            // The status string picks the button states. "inactive" disables Save/Modify and
            // relabels cmdDeactivate to "Activate". Any other status sets the button to "Modify"
            // and "Deactivate", and "NEW" also disables deactivation because nothing exists on the
            // server yet. These string comparisons are case-sensitive.
            if (myIncidentTypeProfile.Status == "inactive")
            {
                this.cmdSaveModifyProfile.Enabled = false;
                this.cmdDeactivate.Text = "Activate";
            }
            else
            {
                this.cmdSaveModifyProfile.Text = "Modify";
                this.cmdSaveModifyProfile.Enabled = true;
                this.cmdDeactivate.Text = "Deactivate";

                if (myIncidentTypeProfile.Status == "NEW")
                {
                    this.cmdDeactivate.Enabled = false;
                }
                else
                {
                    this.cmdDeactivate.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Opens the selected grid row's profile. A row index below 1 is treated as "no data row",
        /// which assumes one fixed header row, and it disables the button. Otherwise the id stored
        /// in the row's UserData is passed to GetIncidentType.
        /// </summary>
        private void cmdShowProfile_Click(object sender, EventArgs e)
        {
            try
            {
                this.lblSearchMsg.ForeColor = System.Drawing.Color.DarkBlue;
                this.lblSearchMsg.Text = "";

                if (this.c1grdResults.Row < 1)
                {
                    this.cmdShowProfile.Enabled = false;
                    return;
                }

                lblSearchMsg.ForeColor = System.Drawing.Color.DarkBlue;
                lblSearchMsg.Text = "Retrieving profile";

                this.GetIncidentType(this.c1grdResults.Rows[this.c1grdResults.Row].UserData.ToString());

            }
            catch (Exception ex)
            {
                myLog.Error("cmdShowIncidentTypeProfile_Click failed.", ex);
            }
        }

        /// <summary>
        /// Enables show-profile only for rows that carry an id in UserData, which only result rows
        /// added by AddIncidentTypeSearchResults have. A negative row index means nothing is
        /// selected.
        /// </summary>
        private void c1grdIncidentTypes_SelChange(object sender, EventArgs e)
        {
            if (this.c1grdResults.Row < 0)
                return;

            if (this.c1grdResults.Rows[this.c1grdResults.Row].UserData != null)
            {
                this.cmdShowProfile.Enabled = true;
            }
        }


        /// <summary>
        /// Clears the grid when the agency changes so that no listed row belongs to a different
        /// choice.
        /// </summary>
        private void c1cboSearchAgency_SelectedValueChanged(object sender, EventArgs e)
        {
            ClearSearchResults();
        }

        /// <summary>
        /// Leaves the profile tab without saving. It resets the status label colour that the
        /// deactivate confirmation may have turned red, sets the button back to "Modify", applies
        /// ReadOnly, then returns to the search tab and hides the profile tab.
        /// </summary>
        private void cmdCancelProfile_Click(object sender, EventArgs e)
        {
            try
            {
                this.lblProfileStatus.ForeColor = this.lblProfileAgency.ForeColor;
                this.cmdSaveModifyProfile.Text = "Modify";
                DisplayStatus = AdminDisplayStatus.ReadOnly;
                HandleIncidentTypeProfileControls();
                this.c1DockTabIncidentTypeAdmin.SelectedTab = c1dtpIncidentTypeSearch;
                this.c1dtpIncidentType.TabVisible = false;
            }
            catch (Exception ex)
            {
                myLog.Error("cmdCancelProfile_Click failed.", ex);
            }
        }

        /// <summary>
        /// Applies DisplayStatus to the shared profile buttons and inputs. Edit unlocks the name
        /// and description and blocks deactivation. ReadOnly locks all inputs, including the sub
        /// type controls, and leaves both buttons on. Saving locks everything so that no second
        /// request can start while one is pending. Any other status changes nothing.
        /// </summary>
        private void HandleIncidentTypeProfileControls()
        {
            switch (DisplayStatus)
            {
                case AdminDisplayStatus.Edit:
                    EnableProfileInput();
                    this.cmdDeactivate.Enabled = false;
                    this.cmdSaveModifyProfile.Enabled = true;
                    break;

                case AdminDisplayStatus.ReadOnly:
                    DisableProfileInput();
                    this.cmdDeactivate.Enabled = true;
                    this.cmdSaveModifyProfile.Enabled = true;
                    break;

                case AdminDisplayStatus.Saving:
                    DisableProfileInput();
                    this.cmdDeactivate.Enabled = false;
                    this.cmdSaveModifyProfile.Enabled = false;
                    break;
            }

        }

        /// <summary>
        /// The button's text is the mode. "Modify" switches to Edit and relabels the button "Save".
        /// If a sub type is already selected, its full editor is enabled; otherwise only the
        /// add-new button is. A "Save" click validates first and then branches on the profile
        /// status.
        /// </summary>
        private void cmdSaveModifyProfile_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cmdSaveModifyProfile.Text == "Modify")
                {
                    DisplayStatus = AdminDisplayStatus.Edit;
                    this.cmdSaveModifyProfile.Text = "Save";
                    HandleIncidentTypeProfileControls();

                    if (this.lstSubTypes.SelectedIndex > -1)
                    {
                        EnableSubTypesControls();
                    }
                    else
                    {
                        this.cmdAddNewSubType.Enabled = true;
                    }

                    this.lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
                    this.lblIncidentTypeProfileInfo.Text = String.Empty;
                }
                else
                {
                    if (ValidateIncidentTypeProfileScreen())
                    {
                        bool okToSave;
                        switch (myIncidentTypeProfile.Status)
                        {
                            // A "NEW" profile is created on the server. The Saving state locks the
                            // controls until the create handlers restore them.
                            case "NEW":
                                DisplayStatus = AdminDisplayStatus.Saving;
                                HandleIncidentTypeProfileControls();
                                CreateIncidentType();
                                break;

                            case "active":
                                // An active profile is saved only when no unsaved sub type is
                                // pending, meaning the new-entry label is hidden and no key was
                                // typed in the sub type boxes. Any status other than "NEW" or
                                // "active" falls through without saving.
                                if (this.lblNewSubType.Visible || myEditingSubType)
                                {
                                    okToSave = false;
                                }
                                else
                                {
                                    okToSave = true;
                                }

                                if (okToSave)
                                {
                                    DisplayStatus = AdminDisplayStatus.Saving;
                                    HandleIncidentTypeProfileControls();
                                    UpdateIncidentType();
                                }
                                else
                                {
                                    lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
                                    lblIncidentTypeProfileInfo.Text = "Please save Sub Type first.";
                                }
                                break;
                        }
                       
                    }


                }
            }
            catch (Exception ex)
            {
                myLog.Error("cmdSaveModifyProfile_Click failed.", ex);
            }
        }

        /// <summary>
        /// Copies the trimmed inputs into the local profile and queues the creation with just the
        /// name and description. Sub types can only be added once the type has a server id.
        /// </summary>
        private void CreateIncidentType()
        {
            try
            {
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
                lblIncidentTypeProfileInfo.Text = "Creating IncidentType.";


                UpdateIncidentTypeLocalProfileFromInput();



                WICreateIncidentType wiCreateIncidentType = new WICreateIncidentType(myIncidentTypeProfile.IncidentTypeName,
                                                                                 myIncidentTypeProfile.IncidentTypeDescr,
                                                                                 5, 1, 1);

                wiCreateIncidentType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiCreateIncidentType_OnWorkItemComplete);
                wiCreateIncidentType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiCreateIncidentType_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiCreateIncidentType);

            }
            catch (Exception ex)
            {
                myLog.Error("CreateIncidentType failed.", ex);
            }
        }

        /// <summary>
        /// Builds an array of the local sub type ids in the profile's order. It returns null when
        /// SubTypes is null and an empty array when there are none; for sub types with ids A and B
        /// it returns [A, B].
        /// </summary>
        private string[] GetMemberIds()
        {
            if (myIncidentTypeProfile.SubTypes == null)
                return null;

            string[] ids = new string[myIncidentTypeProfile.SubTypes.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = myIncidentTypeProfile.SubTypes[i].incidentTypeId;
            }

            return ids;
        }

        /// <summary>
        /// Returns to Edit with the button still labelled "Save", so the user can correct the input
        /// and press Save again.
        /// </summary>
        private void wiCreateIncidentType_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            DisplayStatus = AdminDisplayStatus.Edit;
            HandleIncidentTypeProfileControls();

            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
            lblIncidentTypeProfileInfo.Text = "Create incidentType failed.";
        }

        /// <summary>
        /// The result is the new incident type id. The pane goes back to ReadOnly with a "Modify"
        /// button, then reloads the profile by that id, which replaces the "NEW" local profile with
        /// the server's, and reruns the search so the grid lists the new type.
        /// </summary>
        private void wiCreateIncidentType_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            string incidentTypeId = (string)e.Result;

            DisplayStatus = AdminDisplayStatus.ReadOnly;
            HandleIncidentTypeProfileControls();
            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
            lblIncidentTypeProfileInfo.Text = "IncidentType Created.";
            this.cmdSaveModifyProfile.Text = "Modify";

            GetIncidentType(incidentTypeId);
            SearchIncidentTypes();
        }


        /// <summary>
        /// Copies the trimmed inputs into the local profile and queues an update carrying the id,
        /// name and description. Sub types travel through their own work items.
        /// </summary>
        private void UpdateIncidentType()
        {
            try
            {
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
                lblIncidentTypeProfileInfo.Text = "Updating Incident Type.";
                UpdateIncidentTypeLocalProfileFromInput();


                WIUpdateIncidentType wiUpdateIncidentType =
                                    new WIUpdateIncidentType(myIncidentTypeProfile.IncidentTypeId,
                                                            myIncidentTypeProfile.IncidentTypeName,
                                                             myIncidentTypeProfile.IncidentTypeDescr,
                                                             5, 1, 1);

                wiUpdateIncidentType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUpdateIncidentType_OnWorkItemComplete);
                wiUpdateIncidentType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUpdateIncidentType_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiUpdateIncidentType);

            }
            catch (Exception ex)
            {
                myLog.Error("UpdateGlobalIncidentType failed.", ex);
            }
        }

        /// <summary>
        /// Returns to Edit with the edited values still in place so the save can be retried.
        /// </summary>
        private void wiUpdateIncidentType_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            DisplayStatus = AdminDisplayStatus.Edit;
            HandleIncidentTypeProfileControls();

            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
            lblIncidentTypeProfileInfo.Text = "Update Incident Type failed.";
        }

        /// <summary>
        /// The id is read from the local profile before GetIncidentType replaces that profile. The
        /// profile is then reloaded and the search rerun so that both tabs show the saved values.
        /// </summary>
        private void wiUpdateIncidentType_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            string incidentTypeId = myIncidentTypeProfile.IncidentTypeId;

            DisplayStatus = AdminDisplayStatus.ReadOnly;
            HandleIncidentTypeProfileControls();
            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
            lblIncidentTypeProfileInfo.Text = "Incident Type Updated.";
            this.cmdSaveModifyProfile.Text = "Modify";
            GetIncidentType(incidentTypeId);
            SearchIncidentTypes();
        }


        /// <summary>
        /// Only the name and description are taken from the inputs, both trimmed, so a name typed
        /// as "  Fire " is stored as "Fire". A failure is only logged.
        /// </summary>
        private void UpdateIncidentTypeLocalProfileFromInput()
        {
            try
            {
                myIncidentTypeProfile.IncidentTypeDescr = this.txtProfileDescr.Text.Trim();
                myIncidentTypeProfile.IncidentTypeName = this.txtProfileName.Text.Trim();

            }
            catch (Exception ex)
            {
                myLog.Error("UpdateIncidentTypeLocalProfileFromInput failed.", ex);
            }
        }

        /// <summary>
        /// Runs both checks, so a blank name and a blank description are flagged together. For
        /// example, a name of "   " with a description filled in sets only the name error, returns
        /// false and focuses the name box. The status label is cleared first through
        /// ClearProfileErrorProviders, so it shows the message only when a check fails.
        /// </summary>
        private bool ValidateIncidentTypeProfileScreen()
        {
            bool validInput = true;

            ClearProfileErrorProviders();

            if (this.txtProfileName.Text.Trim().Length == 0)
            {
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
                lblIncidentTypeProfileInfo.Text = "Required information is missing.";
                incidentTypeNameErrorProvider.SetError(this.txtProfileName, "Incident Type Name is required.");
                validInput = false;

            }

            if (this.txtProfileDescr.Text.Trim().Length == 0)
            {
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
                lblIncidentTypeProfileInfo.Text = "Required information is missing.";
                incidentTypeDescrErrorProvider.SetError(this.txtProfileDescr, "Incident Type Description is required.");
                validInput = false;

            }

            if (!validInput)
            {
                FocusProfileFirstInvalidField();
            }

            return validInput;

        }

        /// <summary>
        /// Same pattern as the profile check, but for the sub type name and description boxes. The
        /// message goes to the shared profile info label.
        /// </summary>
        private bool ValidateIncidentSubTypeInput()
        {
            bool validInput = true;

            ClearSubTypeErrorProviders();

            if (this.txtSubTypeName.Text.Trim().Length == 0)
            {
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
                lblIncidentTypeProfileInfo.Text = "Required information is missing.";
                incidentSubTypeNameErrorProvider.SetError(this.txtSubTypeName, "Incident Sub Type Name is required.");
                validInput = false;

            }

            if (this.txtSubTypeDescr.Text.Trim().Length == 0)
            {
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
                lblIncidentTypeProfileInfo.Text = "Required information is missing.";
                incidentSubTypeDescrErrorProvider.SetError(this.txtSubTypeDescr, "Incident Sub Type Description is required.");
                validInput = false;

            }

            if (!validInput)
            {
                FocusSubTypeFirstInvalidField();
            }

            return validInput;

        }

        /// <summary>
        /// Reads back the error text set by validation to find the first invalid field, checking
        /// the name before the description, so when both are blank the name gets focus.
        /// </summary>
        private void FocusSubTypeFirstInvalidField()
        {
            if (incidentSubTypeNameErrorProvider.GetError(this.txtSubTypeName).Trim().Length > 0)
            {
                this.txtSubTypeName.Focus();

            }
            else if (incidentSubTypeDescrErrorProvider.GetError(this.txtSubTypeDescr).Trim().Length > 0)
            {
                this.txtSubTypeDescr.Focus();

            }

        }

        /// <summary>
        /// Same lookup as for the sub type fields, applied to the profile name and description.
        /// </summary>
        private void FocusProfileFirstInvalidField()
        {
            if (incidentTypeNameErrorProvider.GetError(this.txtProfileName).Trim().Length > 0)
            {
                this.txtProfileName.Focus();

            }
            else if (incidentTypeDescrErrorProvider.GetError(this.txtProfileDescr).Trim().Length > 0)
            {
                this.txtProfileDescr.Focus();

            }

        }

        /// <summary>
        /// Returning to the search tab hides the profile tab, puts the pane back in ReadOnly, makes
        /// cmdSearch the default button and drops any pending sub type edit flag. On the profile
        /// tab the default button is cleared.
        /// </summary>
        private void c1DockTabIncidentTypeAdmin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (c1DockTabIncidentTypeAdmin.SelectedTab == c1dtpIncidentTypeSearch)
            {
                c1dtpIncidentType.TabVisible = false;
                DisplayStatus = AdminDisplayStatus.ReadOnly;
                HandleIncidentTypeProfileControls();
                myDefaultButton = this.cmdSearch;
                this.myEditingSubType = false;
            }
            else
            {
                myDefaultButton = null;
            }
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            CreateNewIncidentType();
        }

        /// <summary>
        /// Starts a new unsaved profile for the chosen agency, with status "NEW". That status later
        /// makes Save call CreateIncidentType and keeps deactivation disabled. It needs a non-blank
        /// agency choice; without one it only shows lblSearchErr.
        /// </summary>
        private void CreateNewIncidentType()
        {
            if (c1cboSearchAgency.SelectedValue != null
                && c1cboSearchAgency.SelectedValue.ToString() != String.Empty)
            {

                lblSearchErr.Visible = false;

                string agencyName = c1cboSearchAgency.SelectedValue.ToString();

                myIncidentTypeProfile =
                    new IncidentTypeLocalProfile("", "", agencyName, "", "NEW", null);

                ClearProfileInput();
                // DisplayIncidentTypeProfile locks the inputs and labels the button "Modify", so
                // the next lines unlock the name and description, set the backing status field to
                // Edit directly and relabel the button "Save".
                DisplayIncidentTypeProfile();
                EnableProfileInput();
                this.myDisplayStatus = AdminDisplayStatus.Edit;
                this.cmdSaveModifyProfile.Text = "Save";
                HandleIncidentTypeProfileControls();

            }
            else
            {
                lblSearchErr.Visible = true;
            }

        }



        /// <summary>
        /// Creates one ErrorProvider per validated text box, each showing its icon to the right
        /// with 5 pixels of padding and never blinking. Load calls this before anything can
        /// validate.
        /// </summary>
        private void InitializeErrorProviders()
        {
            incidentTypeNameErrorProvider = new ErrorProvider();
            incidentTypeNameErrorProvider.SetIconAlignment(txtProfileName, ErrorIconAlignment.MiddleRight);
            incidentTypeNameErrorProvider.SetIconPadding(txtProfileName, 5);
            incidentTypeNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            incidentTypeDescrErrorProvider = new ErrorProvider();
            incidentTypeDescrErrorProvider.SetIconAlignment(txtProfileDescr, ErrorIconAlignment.MiddleRight);
            incidentTypeDescrErrorProvider.SetIconPadding(txtProfileDescr, 5);
            incidentTypeDescrErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            incidentSubTypeNameErrorProvider = new ErrorProvider();
            incidentSubTypeNameErrorProvider.SetIconAlignment(txtSubTypeName, ErrorIconAlignment.MiddleRight);
            incidentSubTypeNameErrorProvider.SetIconPadding(txtSubTypeName, 5);
            incidentSubTypeNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            incidentSubTypeDescrErrorProvider = new ErrorProvider();
            incidentSubTypeDescrErrorProvider.SetIconAlignment(txtSubTypeDescr, ErrorIconAlignment.MiddleRight);
            incidentSubTypeDescrErrorProvider.SetIconPadding(txtSubTypeDescr, 5);
            incidentSubTypeDescrErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

        }

        /// <summary>
        /// Clears the profile info label and both profile error icons; an empty error string
        /// removes an ErrorProvider's icon.
        /// </summary>
        private void ClearProfileErrorProviders()
        {
            this.lblIncidentTypeProfileInfo.Text = "";
            incidentTypeNameErrorProvider.SetError(this.txtProfileName, "");
            incidentTypeDescrErrorProvider.SetError(this.txtProfileDescr, "");
        }


        /// <summary>
        /// Clears the info label and both sub type error icons. A list selection change and the
        /// add-new click also call this.
        /// </summary>
        private void ClearSubTypeErrorProviders()
        {
            this.lblIncidentTypeProfileInfo.Text = "";
            incidentSubTypeNameErrorProvider.SetError(this.txtSubTypeName, "");
            incidentSubTypeDescrErrorProvider.SetError(this.txtSubTypeDescr, "");
        }

        /// <summary>
        /// Queues deactivation of the current profile by id. The UI was already put in Saving by
        /// cmdDeactivate_Click.
        /// </summary>
        private void DeactivateIncidentType()
        {
            try
            {
                WIDeactivateIncidentType wiDeactivateIncidentType
                            = new WIDeactivateIncidentType(myIncidentTypeProfile.IncidentTypeId, 5, 1, 1);
                wiDeactivateIncidentType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiDeactivateIncidentType_OnWorkItemComplete);
                wiDeactivateIncidentType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiDeactivateIncidentType_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiDeactivateIncidentType);

            }
            catch (Exception ex)
            {

                myLog.Error("DeactivateIncidentType failed.", ex);

            }

        }

        /// <summary>
        /// Reports failure and returns the pane to ReadOnly. The profile is not reloaded.
        /// </summary>
        private void wiDeactivateIncidentType_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            DisplayStatus = AdminDisplayStatus.ReadOnly;
            HandleIncidentTypeProfileControls();

            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
            lblIncidentTypeProfileInfo.Text = "Deactivate Agency incidentType failed.";
        }

        /// <summary>
        /// The id is read before GetIncidentType replaces the local profile. The reload then brings
        /// in the server's status, which drives the button labels, and the search is rerun so the
        /// grid's status column updates.
        /// </summary>
        private void wiDeactivateIncidentType_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            string incidentTypeId = myIncidentTypeProfile.IncidentTypeId;
            DisplayStatus = AdminDisplayStatus.ReadOnly;
            HandleIncidentTypeProfileControls();

            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
            lblIncidentTypeProfileInfo.Text = "Agency IncidentType Deactivated.";
            this.cmdSaveModifyProfile.Text = "Modify";
            GetIncidentType(incidentTypeId);
            SearchIncidentTypes();
        }



        /// <summary>
        /// Queues activation of the current profile by id, mirroring the deactivation path.
        /// </summary>
        private void ActivateIncidentType()
        {
            try
            {
                WIActivateIncidentType wiActivateIncidentType
                            = new WIActivateIncidentType(myIncidentTypeProfile.IncidentTypeId, 5, 1, 1);

                wiActivateIncidentType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiActivateIncidentType_OnWorkItemComplete);
                wiActivateIncidentType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiActivateIncidentType_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiActivateIncidentType);

            }
            catch (Exception ex)
            {
                myLog.Error("ActivateIncidentType failed.", ex);

            }
        }

        private void wiActivateIncidentType_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            DisplayStatus = AdminDisplayStatus.ReadOnly;
            HandleIncidentTypeProfileControls();

            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
            lblIncidentTypeProfileInfo.Text = "Activate Incident Type failed.";
        }

        /// <summary>
        /// Like the deactivation completion: read the id, go back to ReadOnly, then reload the
        /// profile and rerun the search.
        /// </summary>
        private void wiActivateIncidentType_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            String incidentTypeId = myIncidentTypeProfile.IncidentTypeId;
            DisplayStatus = AdminDisplayStatus.ReadOnly;
            HandleIncidentTypeProfileControls();

            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
            lblIncidentTypeProfileInfo.Text = "Incident Type Activated.";
            this.cmdSaveModifyProfile.Text = "Modify";
            GetIncidentType(incidentTypeId);
            SearchIncidentTypes();
        }


        /// <summary>
        /// Deactivation takes two clicks and activation takes one. Saving is applied first, which
        /// disables both buttons. On an active profile the first click turns this button into
        /// "Confirm", enables it again and shows "Confirm inactive" in red; the second click sends
        /// the deactivation. On any other status one click sends the activation. A "Confirm" click
        /// when the status is no longer "active" sends nothing and leaves the Saving state in
        /// place.
        /// </summary>
        private void cmdDeactivate_Click(object sender, EventArgs e)
        {
            DisplayStatus = AdminDisplayStatus.Saving;
            HandleIncidentTypeProfileControls();

            if (this.cmdDeactivate.Text == "Confirm")
            {
                if (myIncidentTypeProfile.Status == "active")
                {
                    DeactivateIncidentType();
                    this.cmdDeactivate.Text = "Activate";
                    this.lblProfileStatus.ForeColor = this.lblProfileAgency.ForeColor;
                }
            }
            else
            {
                if (myIncidentTypeProfile.Status == "active")
                {
                    this.cmdDeactivate.Text = "Confirm";
                    this.cmdDeactivate.Enabled = true;
                    this.lblProfileStatus.ForeColor = System.Drawing.Color.Red;
                    this.lblProfileStatus.Text = "Confirm inactive";
                }
                else
                {
                    ActivateIncidentType();
                    this.cmdDeactivate.Text = "Deactivate";
                }

            }

        }

        /// <summary>
        /// Reruns the search with the current agency and inactive settings.
        /// </summary>
        private void cmdRefreshSearch_Click(object sender, EventArgs e)
        {
            SearchIncidentTypes();
        }

        /// <summary>
        /// Removes the selected sub type on the server.
        /// </summary>
        private void cmdRemoveSubType_Click(object sender, EventArgs e)
        {
            DeactivateIncidentSubType();
        }

        private void cmdSaveSubType_Click(object sender, EventArgs e)
        {
            SaveUpdateSubType();
        }

        /// <summary>
        /// Returns true when nothing was sent for a reason other than invalid input. That covers
        /// the case where no sub type is selected and no new entry is pending, as well as a
        /// successful send. An invalid input returns false, and so does a profile whose status is
        /// not "active". A selected row is updated by its list value, while a visible new-entry
        /// label with no selection creates a new sub type. The click handler ignores the result.
        /// </summary>
        private bool SaveUpdateSubType()
        {
            bool complete = true;
            if (this.lstSubTypes.SelectedIndex > -1 || this.lblNewSubType.Visible)
            {
                if (ValidateIncidentSubTypeInput())
                {
                    if (myIncidentTypeProfile.Status == "active")
                    {
                        DisplayStatus = AdminDisplayStatus.Saving;
                        HandleIncidentTypeProfileControls();
                        // Locks the sub type boxes while the request is pending. The completion
                        // handlers read the text boxes again, so they still hold exactly the
                        // values that were sent.
                        DisableSubTypesControls();

                        if (this.lstSubTypes.SelectedIndex > -1)
                        {
                            UpdateIncidentSubType();
                        }
                        else
                        {
                            CreateIncidentSubType();
                        }
                    }
                    else
                    {
                        complete = false;
                    }
                } // valid
                else
                {
                    complete = false;
                }
            }

            return complete;
        }

        /// <summary>
        /// Locks all sub type buttons and makes both sub type text boxes read-only.
        /// </summary>
        private void DisableSubTypesControls()
        {
            this.cmdAddNewSubType.Enabled = false;
            this.cmdRemoveSubType.Enabled = false;
            this.cmdSaveSubType.Enabled = false;
            this.txtSubTypeDescr.ReadOnly = true;
            this.txtSubTypeName.ReadOnly = true;
        }

        /// <summary>
        /// Unlocks the whole sub type editor, including remove, which expects a list selection.
        /// </summary>
        private void EnableSubTypesControls()
        {

            this.cmdAddNewSubType.Enabled = true;
            this.cmdSaveSubType.Enabled = true;
            this.txtSubTypeDescr.ReadOnly = false;
            this.txtSubTypeName.ReadOnly = false;
            this.cmdRemoveSubType.Enabled = true;
        }


        /// <summary>
        /// Also copies the profile inputs into the local profile; they are not sent here. It queues
        /// creation under the current incident type id with the trimmed sub type name and
        /// description.
        /// </summary>
        private void CreateIncidentSubType()
        {
            try
            {
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
                lblIncidentTypeProfileInfo.Text = "Creating IncidentSubType.";

                UpdateIncidentTypeLocalProfileFromInput();

                WICreateIncidentSubType wiCreateIncidentSubType = new WICreateIncidentSubType(
                                                                                myIncidentTypeProfile.IncidentTypeId,
                                                                                this.txtSubTypeName.Text.Trim(),
                                                                                this.txtSubTypeDescr.Text.Trim(),
                                                                                5, 1, 1);

                wiCreateIncidentSubType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiCreateIncidentSubType_OnWorkItemComplete);
                wiCreateIncidentSubType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiCreateIncidentSubType_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiCreateIncidentSubType);
 
            }
            catch (Exception ex)
            {
                myLog.Error("CreateIncidentSubType failed.", ex);
            }
        }

        /// <summary>
        /// ProcessEditSubTypeFailed returns to Edit and reopens the sub type text boxes. The
        /// failure text is set afterwards so that the label reset done while the controls are
        /// restored does not hide it.
        /// </summary>
        private void wiCreateIncidentSubType_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            ProcessEditSubTypeFailed();

            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
            lblIncidentTypeProfileInfo.Text = "Create IncidentSubType failed.";
        }

        /// <summary>
        /// The result is the new sub type id. With a non-null id the sub type is added to the local
        /// array and the list, and the editor is reset for another entry. With a null id only the
        /// editing flag is cleared.
        /// </summary>
        private void wiCreateIncidentSubType_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            string incidentSubTypeId = (string)e.Result;
            this.myEditingSubType = false;
            if (incidentSubTypeId != null)
            {
                AddSubTypeToLocalProfile(incidentSubTypeId, this.txtSubTypeName.Text.Trim(), this.txtSubTypeDescr.Text.Trim());
                ProcessEditSubTypeCompleted();
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
                lblIncidentTypeProfileInfo.Text = "Incident Sub Type Created.";
            }
        }

        /// <summary>
        /// The sub type id comes from the selected list item's Value, so this expects a selection,
        /// which SaveUpdateSubType checks before calling.
        /// </summary>
        private void UpdateIncidentSubType()
        {
            try
            {
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
                lblIncidentTypeProfileInfo.Text = "Updating IncidentSubType.";

                UpdateIncidentTypeLocalProfileFromInput();

                string incidentSubTypeId;
                incidentSubTypeId = ((ListItem)this.lstSubTypes.Items[this.lstSubTypes.SelectedIndex]).Value;

                WIUpdateIncidentSubType wiUpdateIncidentSubType = new WIUpdateIncidentSubType(
                                                                                 myIncidentTypeProfile.IncidentTypeId,
                                                                                 incidentSubTypeId,
                                                                                 this.txtSubTypeName.Text.Trim(),
                                                                                 this.txtSubTypeDescr.Text.Trim(),
                                                                                 5, 1, 1);

                wiUpdateIncidentSubType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUpdateIncidentSubType_OnWorkItemComplete);
                wiUpdateIncidentSubType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUpdateIncidentSubType_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiUpdateIncidentSubType);

            }
            catch (Exception ex)
            {
                myLog.Error("UpdateIncidentSubType failed.", ex);
            }
        }

        private void wiUpdateIncidentSubType_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            ProcessEditSubTypeFailed();

            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
            lblIncidentTypeProfileInfo.Text = "Update IncidentSubType failed.";
        }

        /// <summary>
        /// The result reports whether the update happened, together with an old and a new sub type
        /// id. On success the new entry is added and the old one removed. For example, a local
        /// array [A] becomes [N, A] and then [N], and the list swaps A for N.
        /// </summary>
        private void wiUpdateIncidentSubType_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            UpdateIncidentSubTypeResult updateResult = (UpdateIncidentSubTypeResult)e.Result;
            this.myEditingSubType = false;

            if (updateResult.Updated)
            {
                AddSubTypeToLocalProfile(updateResult.NewSubTypeId, this.txtSubTypeName.Text.Trim(), this.txtSubTypeDescr.Text.Trim());
                RemoveSubTypeFromLocalProfile(updateResult.OldSubTypeId);
                ProcessEditSubTypeCompleted();
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
                lblIncidentTypeProfileInfo.Text = "Incident Sub Type Updated.";
            }
            else
            {
                // the old sub type is kept as it was, under the id it was created again with
                foreach (IncidentSubType subType in myIncidentTypeProfile.SubTypes)
                {
                    if (subType.incidentTypeId == updateResult.OldSubTypeId)
                    {
                        subType.incidentTypeId = updateResult.NewSubTypeId;
                        this.lstSubTypes.Items[this.lstSubTypes.Items.IndexOf(new ListItem(string.Empty, updateResult.OldSubTypeId))] = new ListItem(subType.incidentTypeName, updateResult.NewSubTypeId);
                    }
                }
                wiUpdateIncidentSubType_OnWorkItemFailed(sender, e);
            }

        }

        /// <summary>
        /// Reads the selected item's value as the sub type id and queues its removal from the
        /// current incident type.
        /// </summary>
        private void DeactivateIncidentSubType()
        {
            try
            {
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
                lblIncidentTypeProfileInfo.Text = "Removing IncidentSubType.";
                UpdateIncidentTypeLocalProfileFromInput();
                string incidentSubTypeId;

                incidentSubTypeId = ((ListItem)this.lstSubTypes.Items[this.lstSubTypes.SelectedIndex]).Value;

                WIRemoveIncidentSubType wiRemoveIncidentSubType = new WIRemoveIncidentSubType(myIncidentTypeProfile.IncidentTypeId,
                                                                                 incidentSubTypeId,
                                                                                 5, 1, 1);

                wiRemoveIncidentSubType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiDeactivateIncidentSubType_OnWorkItemComplete);
                wiRemoveIncidentSubType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiDeactivateIncidentSubType_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiRemoveIncidentSubType);
              
            }
            catch (Exception ex)
            {
                myLog.Error("DeactivateIncidentSubType failed.", ex);
            }
        }

        /// <summary>
        /// Shows the removal failure after ProcessEditSubTypeFailed has returned the pane to Edit.
        /// </summary>
        private void wiDeactivateIncidentSubType_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            ProcessEditSubTypeFailed();

            lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.Red;
            lblIncidentTypeProfileInfo.Text = "Remove IncidentSubType failed.";
        }

        /// <summary>
        /// The result is the removed sub type's id. A non-null id is dropped from the local array
        /// and the list, the selection and new-entry label are cleared, and the pane returns to
        /// Edit with add-new enabled. A null result changes nothing.
        /// </summary>
        private void wiDeactivateIncidentSubType_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            string incidentSubTypeId = (string)e.Result;
            if (incidentSubTypeId != null)
            {
                RemoveSubTypeFromLocalProfile(incidentSubTypeId);
                this.lstSubTypes.SelectedIndex = -1;
                this.lblNewSubType.Visible = false;
                this.cmdAddNewSubType.Enabled = true;
                DisplayStatus = AdminDisplayStatus.Edit;
                HandleIncidentTypeProfileControls();
                lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
                lblIncidentTypeProfileInfo.Text = "Incident Sub Type Removed.";
            }
        }

        /// <summary>
        /// Returns to Edit, which also re-enables Save, and clears the list selection. The sub type
        /// boxes are made writable again, so the text that was just sent can be corrected and saved
        /// again.
        /// </summary>
        private void ProcessEditSubTypeFailed()
        {
            DisplayStatus = AdminDisplayStatus.Edit;
            HandleIncidentTypeProfileControls();

            this.lstSubTypes.SelectedIndex = -1;
            this.txtSubTypeDescr.ReadOnly = false;
            this.txtSubTypeName.ReadOnly = false;

        }

        /// <summary>
        /// Resets the sub type editor after a successful create or update: no selection, no
        /// new-entry label, empty writable boxes, add-new enabled, and Edit mode.
        /// </summary>
        private void ProcessEditSubTypeCompleted()
        {
            this.lstSubTypes.SelectedIndex = -1;
            this.lblNewSubType.Visible = false;
            this.cmdAddNewSubType.Enabled = true;
            this.txtSubTypeDescr.ReadOnly = false;
            this.txtSubTypeName.ReadOnly = false;
            this.txtSubTypeDescr.Text = String.Empty;
            txtSubTypeName.Text = String.Empty;
            DisplayStatus = AdminDisplayStatus.Edit;
            HandleIncidentTypeProfileControls();
        }




        /// <summary>
        /// Builds an array one longer than the current one, with the new active sub type at index 0
        /// and the old entries copied after it. For example, [A, B] becomes [N, A, B]. The list
        /// gets an item with the name box's trimmed text and the new id, unless an equal item is
        /// already present. It expects SubTypes to be non-null.
        /// </summary>
        private void AddSubTypeToLocalProfile(string incidentSubTypeId, string subTypeName, string subTypeDescr)
        {
            try
            {
                lock (myIncidentTypeProfile.SubTypes.SyncRoot)
                {
                    IncidentSubType[] newSubTypes = new IncidentSubType[myIncidentTypeProfile.SubTypes.Length + 1];
                    newSubTypes[0] = new IncidentSubType();
                    newSubTypes[0].incidentTypeId = incidentSubTypeId;
                    newSubTypes[0].incidentTypeName = subTypeName.Trim();
                    newSubTypes[0].incidentTypeDescription = subTypeDescr.Trim();
                    newSubTypes[0].incidentTypeStatus = "active";

                    if (myIncidentTypeProfile.SubTypes.Length > 0)
                    {
                        myIncidentTypeProfile.SubTypes.CopyTo(newSubTypes, 1);
                    }

                    myIncidentTypeProfile.SubTypes = newSubTypes;
                }

                ListItem item = new ListItem(this.txtSubTypeName.Text.Trim(), incidentSubTypeId);

                if (!this.lstSubTypes.Items.Contains(item))
                {
                    this.lstSubTypes.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                myLog.Error(" failed.", ex);
            }
        }

        /// <summary>
        /// Copies every entry whose id differs into an array one shorter, so [N, A, B] minus A
        /// becomes [N, B]. The list item is located through a probe item with empty text and the
        /// id.
        /// </summary>
        private void RemoveSubTypeFromLocalProfile(string incidentSubTypeId)
        {
            lock (myIncidentTypeProfile.SubTypes.SyncRoot)
            {
                IncidentSubType[] newSubTypes = new IncidentSubType[myIncidentTypeProfile.SubTypes.Length - 1];

                int pos = 0;
                foreach (IncidentSubType incidentType in myIncidentTypeProfile.SubTypes)
                {
                    if (incidentType.incidentTypeId != incidentSubTypeId)
                    {
                        newSubTypes[pos++] = incidentType;
                    }
                }

                myIncidentTypeProfile.SubTypes = newSubTypes;
            }

            ListItem item = new ListItem(string.Empty, incidentSubTypeId);

            if (this.lstSubTypes.Items.Contains(item))
            {
                this.lstSubTypes.Items.Remove(item);
            }
        }

        /// <summary>
        /// Any selection change discards a pending new entry and the edit flag. With no selection
        /// the boxes are emptied and locked. Otherwise the boxes are filled from the local sub type
        /// whose id matches the item's value, and they are unlocked only in Edit mode, so in
        /// ReadOnly mode they only display values.
        /// </summary>
        private void lstSubTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lblNewSubType.Visible = false;
            this.myEditingSubType = false;
            ClearSubTypeErrorProviders();

            if (this.lstSubTypes.SelectedIndex < 0)
            {
                this.txtSubTypeName.Text = string.Empty;
                this.txtSubTypeDescr.Text = string.Empty;
                this.DisableSubTypesControls();
            }
            else
            {
                string value = string.Empty;

                value = ((ListItem)this.lstSubTypes.Items[this.lstSubTypes.SelectedIndex]).Value;

                foreach (IncidentSubType incidentSubType in myIncidentTypeProfile.SubTypes)
                {

                    if (incidentSubType.incidentTypeId == value)
                    {
                        this.txtSubTypeDescr.Text = incidentSubType.incidentTypeDescription;
                        this.txtSubTypeName.Text = incidentSubType.incidentTypeName;
                        break;
                    }
                }

                if (this.DisplayStatus == AdminDisplayStatus.Edit)
                {
                    this.EnableSubTypesControls();
                }
            }
        }

        /// <summary>
        /// Switches the editor to new-entry mode. The visible lblNewSubType is what
        /// SaveUpdateSubType and the profile save check treat as a pending new sub type. The
        /// selection is cleared before the label is shown and the boxes are unlocked, because
        /// lstSubTypes_SelectedIndexChanged, if it runs on that change, hides the label and locks
        /// the boxes.
        /// </summary>
        private void cmdAddNewSubType_Click(object sender, EventArgs e)
        {
            ClearSubTypeErrorProviders();
            this.txtSubTypeName.Text = string.Empty;
            this.txtSubTypeDescr.Text = string.Empty;
            this.lstSubTypes.SelectedIndex = -1;
            this.cmdAddNewSubType.Enabled = true;
            this.cmdSaveSubType.Enabled = true;
            this.lblNewSubType.Visible = true;
            this.txtSubTypeDescr.ReadOnly = false;
            this.txtSubTypeName.ReadOnly = false;
            this.lblIncidentTypeProfileInfo.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblIncidentTypeProfileInfo.Text = string.Empty;
            this.txtSubTypeName.Focus();
        }

        private void txtSubTypeName_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key typed in the sub type name marks a pending sub type edit, which blocks saving
        /// the profile until the sub type is saved or the selection changes.
        /// </summary>
        private void txtSubTypeName_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.myEditingSubType = true;
        }

        /// <summary>
        /// Same edit flag as for the name box, set by typing in the description.
        /// </summary>
        private void txtSubTypeDescr_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.myEditingSubType = true;
        }



    }
}
