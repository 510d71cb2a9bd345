/*
 * A user-control pane for one incident that adds log comments, shows a lane diagram with road
 * direction labels, submits edits of the incident's info, details and location, and updates room
 * and participant counts when refresh events arrive. Slow work runs outside the pane: comments and
 * lane data go as work items on the CMCF manager's queue, and edits go through the IncidentManager
 * singleton. Each request ends in a completion or failure handler, which updates the controls and
 * turns editing back on. The handlers share state such as myIncidentProfile, the cached lanes XML
 * and retrieval status, and myDisplayStatus. Editing a tab sets the status to Edit and saving sets
 * it to Saving before the form is built, and SubmitModifyIncident reads that status to decide
 * where the location comes from.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Web.Services.Protocols;
using log4net;

using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;

using org.fentetix.cmcf.gis;

using org.fentetix.client.lanesconfig;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.file;

using org.fentetix.client.incidents.workItems;

using GMap.NET;

using Session = org.fentetix.client.common.Session;
using org.fentetix.client.incidents;

using org.fentetix.client.lanesconfig.workitems;
using GMap.NET.WindowsForms;


namespace org.fentetix.client.incidents
{
    public partial class IncidentPane : System.Windows.Forms.UserControl
    {
        #region btn events

      

        /// <summary>
        /// Adds the typed comment to the incident log. Text that is empty or only whitespace is
        /// ignored. Otherwise the pane joins the incident, queues a log-writer work item and
        /// disables the button until one of the writer's two handlers turns it back on. Any
        /// exception only shows the error label and is logged, so the button stays usable.
        /// </summary>
        private void cmbAddComment_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (txtNewComment.Text.Trim() != "")
                {
                    // Joins the incident before writing. DoEvents then lets pending window
                    // messages run so the UI can update before the work item is built.
                    JoinIncident(true);
                    System.Windows.Forms.Application.DoEvents();

                    string resourceName = "";
                    org.fentetix.cmcf.CMCFManager cmcfManager = org.fentetix.cmcf.CMCFManager.GetInstance();

                    // The writer gets the resource as "username/resourcename" from the CMCF
                    // manager's CMM, for example "user1/station2".
                    resourceName = cmcfManager.CMM.Username + "/" + cmcfManager.CMM.ResourceName;
                    // The incident id, resource, the literal "user" and the comment text are
                    // passed, with the same three numeric arguments that the lane config reader
                    // below receives.
                    WIIncidentLogWriter wiIncidentLogWriter = new WIIncidentLogWriter(myIncidentProfile.incident.incidentId, resourceName, "user", this.txtNewComment.Text, 5, 2, 3);
                    wiIncidentLogWriter.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiIncidentLogWriter_OnWorkItemComplete);
                    wiIncidentLogWriter.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiIncidentLogWriter_OnWorkItemFailed);
                    // The key joins the incident id and a fixed suffix, so incident "42" gives
                    // "42wiIncidentLogWriter" and each incident gets its own key for this kind of
                    // work item.
                    wiIncidentLogWriter.Key = myIncidentProfile.incident.incidentId + "wiIncidentLogWriter";
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiIncidentLogWriter);

                    // The button shows progress text while the item is queued. Either handler puts
                    // back myAddCommentOrigText.
                    this.cmbAddComment.Enabled = false;
                    this.cmbAddComment.Text = "being added ...";
                }
            }
            catch (System.Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                myLog.Error("[IncidentPane][cmbAddComment_Click] failed.", ex);
            }
           
        }

        #endregion

        #region events

        /// <summary>
        /// Runs when the log writer fails. It logs the description and exception, plus the result
        /// and previous status at debug level. The finally block always shows the error label,
        /// restores the button text and re-enables both controls. The comment text is not cleared,
        /// so the user can send it again.
        /// </summary>
        private void wiIncidentLogWriter_OnWorkItemFailed(System.Object sender, WorkItemEventArgs e)
        {
            try
            {
                myLog.Error("[wiIncidentLogWriter_OnWorkItemFailed]" + e.ErrorDescr, e.Exception);
                if (e.Result != null)
                    myLog.Debug("[wiIncidentLogWriter_OnWorkItemFailed] debug details:e.Result=" + e.Result);
                myLog.Debug("[wiIncidentLogWriter_OnWorkItemFailed] debug details:e.PreviousStatus=" + e.PreviousStatus);
            }
            catch (Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                myLog.Error("[wiIncidentLogWriter_OnWorkItemFailed] thrown an exception:" + ex.Message, ex);
            }
            finally
            {
                this.lblErrorMsg.Visible = true;
                cmbAddComment.Text = myAddCommentOrigText;
                this.txtNewComment.Enabled = true;
                this.cmbAddComment.Enabled = true;
            }
        }

        /// <summary>
        /// Runs when the log writer completes. The result is inspected inside the try block.
        /// Clearing the text box and restoring the button come after that block, so they run even
        /// if the inspection throws.
        /// </summary>
        private void wiIncidentLogWriter_OnWorkItemComplete(System.Object sender, WorkItemEventArgs e)
        {
            try
            {
                if (e.Result != null)
                {
                    if (e.Result is bool)
                    {
                        bool success = Convert.ToBoolean(e.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                myLog.Error("[wiIncidentLogWriter_OnWorkItemComplete]" + ex.Message, ex);
            }
            txtNewComment.Text = "";
            this.cmbAddComment.Text = myAddCommentOrigText;
            this.txtNewComment.Enabled = true;
            this.cmbAddComment.Enabled = true;
        }
        #endregion

        #region Lanes operations

        /// <summary>
        /// Chooses the yellow overlay text drawn over the lane panel. The default is REFRESHING.
        /// The prompt "Click to set lanes info" appears only when no lanes are set and the panel is
        /// enabled, and a disabled panel gets an empty string.
        /// </summary>
        private void flowLayoutPanelLanes_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            string messageText = REFRESHING;
            if (myLanesRetrievalStatus == LanesRetrievalStatus.NotSet && flowLayoutPanelLanes.Enabled)
            {
                messageText = "Click to set lanes info";
            }
            else if (!flowLayoutPanelLanes.Enabled)
            {
                messageText = "";
            }

            CommonTasksManager.DrawString(e.Graphics, flowLayoutPanelLanes, messageText, Brushes.Yellow);
        }

        /// <summary>
        /// Starts an async lanes request by queuing a lane-config reader for the current incident.
        /// Its result comes back in the reader's complete or failed handler. With no profile
        /// loaded, nothing is queued.
        /// </summary>
        private void LoadLanesInfoFromXML()
        {
            try
            {
                if (myIncidentProfile != null)
                {
                    // The reader gets the same three numeric arguments as the log writer, passed
                    // as they stand.
                    WILaneConfigReader wiLaneConfigReader = new WILaneConfigReader(myIncidentProfile.incident.incidentId, 5, 2, 3);
                    wiLaneConfigReader.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiLaneConfigReader_OnWorkItemComplete);
                    wiLaneConfigReader.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiLaneConfigReader_OnWorkItemFailed);
                    wiLaneConfigReader.Key = myIncidentProfile.incident.incidentId + "wiLaneConfigReader";
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiLaneConfigReader);
                }
            }
            catch (System.Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                myLog.Error("An error has occured while adding lanes configuration service object to the work item queue.", ex);
            }
        }

        /// <summary>
        /// Turns the lanes XML returned by the reader into lane buttons. A null or empty result
        /// sets the status to NotSet, so the paint handler shows the click prompt. A result equal
        /// to the cached XML is skipped, so repeated refreshes with the same data do not rebuild
        /// the panel. The panel is invalidated in every non-throwing case so its overlay text is
        /// redrawn.
        /// </summary>
        private void wiLaneConfigReader_OnWorkItemComplete(System.Object sender, WorkItemEventArgs e)
        {
            try
            {
                ArrayList myLanesListLocal = null;
                if (e.Result != null && e.Result.ToString() != "")
                {
                    // Caching the XML before parsing means the same payload is not processed
                    // again, even if parsing it fails.
                    if (myLastRetrievedLanesLayoutXML != e.Result.ToString())
                    {
                        myLanesRetrievalStatus = LanesRetrievalStatus.Received;
                        myLastRetrievedLanesLayoutXML = e.Result.ToString();

                        LanesConfigUtilities.LogToFile(myLastRetrievedLanesLayoutXML);
                        // The raw XML is written to a log file first, then parsed into layout and
                        // status data. Parsing may return null.
                        myLanesLayoutAndStatusInfo = LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(e.Result.ToString());
                        if (myLanesLayoutAndStatusInfo != null)
                        {
                            myLanesListLocal = LanesConfigUtilities.GetLanesObjectsByLanesSnapshot(myLanesLayoutAndStatusInfo.LanesLayout, imageListLanesHalf, 32, 50);
                            // Undocking lets the panel take its own size and be placed by Left and
                            // Top below. When no buttons came out, it is docked Fill again.
                            flowLayoutPanelLanes.Dock = DockStyle.None;
                            ShowLanesLocal(myLanesListLocal);
                            if (flowLayoutPanelLanes.Controls.Count == 0)
                            {
                                flowLayoutPanelLanes.Controls.Clear();
                                flowLayoutPanelLanes.Dock = DockStyle.Fill;
                            }
                        }
                        else if (myLanesListLocal != null)
                        {
                            ShowLanesLocal( myLanesListLocal);
                            panelRoadOrientation.Visible = true;
                        }

                        // The orientation bar must be aligned after the buttons exist, because
                        // AlignOrientationBar measures and positions against the panel's controls.
                        AlignOrientationBar();

                        if (flowLayoutPanelLanes.Parent != null)
                            flowLayoutPanelLanes.Left = Math.Abs((flowLayoutPanelLanes.Parent.Width - flowLayoutPanelLanes.Width) / 2);


                    }
                }
                else
                {
                    myLanesRetrievalStatus = LanesRetrievalStatus.NotSet;
                }

                flowLayoutPanelLanes.Invalidate(true);
            }
            catch (System.Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                myLog.Error("wiLaneConfigReader_OnWorkItemComplete failed.", ex);
            }
           
        }

        /// <summary>
        /// Marks the lanes as Error and shows the error label. The paint handler then draws
        /// REFRESHING, because the status is neither NotSet nor is the panel disabled.
        /// </summary>
        private void wiLaneConfigReader_OnWorkItemFailed(System.Object sender, WorkItemEventArgs e)
        {
            string errorMsg = "An error has occurred while retrieving lanes configuration";
            this.lblErrorMsg.Visible = true;
            myLog.Error(errorMsg, e.Exception);
            myLanesRetrievalStatus = LanesRetrievalStatus.Error;
        }

        /// <summary>
        /// Fills the lane panel through LanesConfigUtilities.ShowLanes, then sets the direction
        /// labels for the road format. It reads myLanesLayoutAndStatusInfo, so that field must be
        /// set before the call. A two-way road shows the left and right panel. A one-way road shows
        /// the single-direction panel and may turn the lanes around.
        /// </summary>
        private void ShowLanesLocal(ArrayList GeneratedLanesArrayList)
        {
            LanesConfigUtilities.ShowLanes(flowLayoutPanelLanes, GeneratedLanesArrayList);

            if (myLanesLayoutAndStatusInfo.RoadFormat == LaneConfigEnums.enDirectionMode.DOUBLE_DIRECTIONAL)
            {
                // ToTitleCase turns "north bound" into "North Bound" but leaves words in all
                // capitals, such as "NB", unchanged.
                this.txtRoadDirectionLeft.Text = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(myLanesLayoutAndStatusInfo.RoadOrientationLeft);
                this.txtRoadDirectionRight.Text = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(myLanesLayoutAndStatusInfo.RoadOrientationRight);
                this.panelRoadOrientation.Visible = true;
                this.panelRoadOrientationUni.Visible = false;
            }
            else if (myLanesLayoutAndStatusInfo.RoadFormat == LaneConfigEnums.enDirectionMode.UNI_DIRECTIONAL)
            {
                // Left is the default, so the lanes stay as they are when every button is a
                // shoulder or the panel is empty.
                LaneConfigEnums.enLaneDirection laneSideDirection = LaneConfigEnums.enLaneDirection.Left;
                // The foreach casts every control to LaneButton, so the panel must hold only lane
                // buttons here. The first non-shoulder lane decides the direction for the whole
                // road.
                foreach (LaneButton xButton in flowLayoutPanelLanes.Controls)
                {
                    if (xButton.LaneType != LaneButton.enLaneTypes.ShoulderRight
                        && xButton.LaneType != LaneButton.enLaneTypes.ShoulderLeft)
                    {
                        laneSideDirection = LanesConfigUtilities.GetSimplifiedLaneDirectionByLaneImageName(xButton);
                        break;
                    }
                }
                // This branch is reached only after the loop found a non-shoulder button, so
                // Controls[0] exists. The shoulders are swapped only when the first control is a
                // right shoulder whose image tag is "link_ShoulderRight.GIF". The flip and the
                // rotation each return a panel, and that panel replaces the field.
                if (laneSideDirection == LaneConfigEnums.enLaneDirection.Right)
                {
                    //rotate flowLayoutPanelLanes contents 180 degree
                    //translate shoulder right on the left
                    bool bShouldersFlipped = false;
                    LaneButton firstButton = (LaneButton)flowLayoutPanelLanes.Controls[0];
                    if (firstButton.LaneType == LaneButton.enLaneTypes.ShoulderRight)
                    {
                        string sImageName = firstButton.BackgroundImage.Tag.ToString();
                        if (sImageName == "link_ShoulderRight.GIF")
                        {
                            flowLayoutPanelLanes = LanesConfigUtilities.FlipLanes180(flowLayoutPanelLanes);
                            bShouldersFlipped = true;
                        }

                    }
                    flowLayoutPanelLanes = LanesConfigUtilities.RotateLaneImages180(flowLayoutPanelLanes, bShouldersFlipped);


                }
                // The single-direction label is title-cased the same way as the two-way labels.
                // Only the one-way panel is left visible.
                this.txtRoadDirectionUni.Text = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(myLanesLayoutAndStatusInfo.RoadOrientationSingle);
                this.panelRoadOrientationUni.Visible = true;
                this.panelRoadOrientation.Visible = false;
            }
                
        }
        /// <summary>
        /// Sizes the direction labels to their measured text and centres the lane panel vertically
        /// below the orientation panel. It does this only while the panel has controls and the pane
        /// is not disposed. Otherwise it hides the two-way orientation panel.
        /// </summary>
        private void AlignOrientationBar()
        {
            if ((flowLayoutPanelLanes.Controls.Count > 0) && (!this.IsDisposed))
            {
                if (myLanesLayoutAndStatusInfo .RoadFormat == LaneConfigEnums.enDirectionMode.DOUBLE_DIRECTIONAL)
                {
                    //update display from local memory
                    string sRoadOrientationLeft = "";
                    // The text is measured as typed when it is "inner loop" or longer than 5
                    // characters, and upper-cased otherwise, so "nb" is measured as "NB" while
                    // "Northbound" is unchanged. Only the measured string changes, not the text
                    // box content.
                    if (txtRoadDirectionLeft.Text.Trim().ToLower() == "inner loop" || txtRoadDirectionLeft.Text.Length > 5)
                    {
                        sRoadOrientationLeft = txtRoadDirectionLeft.Text.Trim();
                    }
                    else
                    {
                        sRoadOrientationLeft = txtRoadDirectionLeft.Text.ToUpper();
                    }
                    string sRoadOrientationRight = "";
                    if (txtRoadDirectionRight.Text.ToLower() == "outer loop" || txtRoadDirectionRight.Text.Length > 5)
                    {
                        sRoadOrientationRight = txtRoadDirectionRight.Text.Trim();
                    }
                    else
                    {
                        sRoadOrientationRight = txtRoadDirectionRight.Text.ToUpper();
                    }

                    panelRoadOrientation.Visible = true;
                    // The Graphics object is created only to measure the strings and is disposed
                    // right after.
                    System.Drawing.Graphics graphics = this.CreateGraphics();
                    SizeF sizeLeft = graphics.MeasureString(sRoadOrientationLeft, txtRoadDirectionLeft.Font);
                    txtRoadDirectionLeft.Size = sizeLeft.ToSize();


                    SizeF sizeRight = graphics.MeasureString(sRoadOrientationRight, this.txtRoadDirectionLeft.Font);
                    txtRoadDirectionRight.Size = sizeRight.ToSize();
                    graphics.Dispose();
                    graphics = null;

                    // Each arrow picture box is shown only when its direction text is not blank.
                    if (txtRoadDirectionRight.Text.Trim() == "")
                    {
                        this.pictureBoxRoadDirectionRight.Visible = false;
                    }
                    else
                    {
                        this.pictureBoxRoadDirectionRight.Visible = true;
                    }
                    if (txtRoadDirectionLeft.Text.Trim() == "")
                    {
                        this.pictureBoxRoadDirectionLeft.Visible = false;
                    }
                    else
                    {
                        this.pictureBoxRoadDirectionLeft.Visible = true;
                    }
                    // The orientation panel is made as tall as one label plus its bottom margin.
                    panelRoadOrientation.Height = txtRoadDirectionRight.Height + txtRoadDirectionRight.Margin.Bottom;

                    if (flowLayoutPanelLanes.Parent != null)
                    {
                        // Centres the lanes in the height left over below the orientation panel,
                        // then moves them down by that panel's height. With parent 200, panel 30
                        // and lanes 100: needed height is 170, Top is (170 - 100) / 2 = 35, then
                        // 35 + 30 = 65.
                        int iNeededHeight = flowLayoutPanelLanes.Parent.Height - panelRoadOrientation.Height;
                        flowLayoutPanelLanes.Top = (iNeededHeight - flowLayoutPanelLanes.Height) / 2;
                        flowLayoutPanelLanes.Top += panelRoadOrientation.Height;
                    }
                }
                else if (myLanesLayoutAndStatusInfo.RoadFormat == LaneConfigEnums.enDirectionMode.UNI_DIRECTIONAL)                {
                    // In the one-way layout the single-direction label, both arrows and the panel
                    // are shown. The label is set again from the layout data before the panel
                    // height is taken from it.
                    panelRoadOrientationUni.Visible = true;
                    this.txtRoadDirectionUni.Visible = true;
                    this.pictureBoxRoadDirectionUni1.Visible = true;
                    this.pictureBoxRoadDirectionUni2.Visible = true;
                    txtRoadDirectionUni.Text = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(myLanesLayoutAndStatusInfo.RoadOrientationSingle);
                    panelRoadOrientationUni.Height = txtRoadDirectionUni.Height + txtRoadDirectionUni.Margin.Bottom;
                    if (flowLayoutPanelLanes.Parent != null)
                    {
                        int iNeededHeight = flowLayoutPanelLanes.Parent.Height - panelRoadOrientationUni.Height;
                        flowLayoutPanelLanes.Top = (iNeededHeight - flowLayoutPanelLanes.Height) / 2;
                        flowLayoutPanelLanes.Top += panelRoadOrientation.Height;
                    }
                }
            }
            else
            {
                panelRoadOrientation.Visible = false;
            }
        }

        #endregion
        #region editCircumstance

        /// <summary>
        /// Builds an IncidentForm and sends it through IncidentManager.ModifyIncident. The agency
        /// id comes from the session and the name from the trimmed name box. The description comes
        /// from the description label, not the more-info box. The call's completion and failure
        /// handlers are subscribed first, and any exception turns editing back on.
        /// </summary>
        private void SubmitModifyIncident()
        {
            try
            {

                org.fentetix.client.ws.IncidentAPI.IncidentForm incidentForm = new org.fentetix.client.ws.IncidentAPI.IncidentForm();
                incidentForm.agencyId = Session.GetInstance()["org.fentetix.client.agencyId"].ToString();


                incidentForm.incidentName = this.txtName.Text.Trim();
                incidentForm.incidentDescription = lblIncidentDescription.Text;

                // Flattens the profile's types so each type id is followed by its subtype ids.
                // Type A with subtypes A1 and A2, then type B, gives [A, A1, A2, B]. With no types
                // the array stays empty.
                string[] sArrIncidentTypes = new string[0];
                if (myIncidentProfile.incidentTypes != null)
                {
                    ArrayList xListOfIncidentTypes = new ArrayList();
                    foreach (org.fentetix.client.ws.IncidentAPI.IncidentType xType in myIncidentProfile.incidentTypes)
                    {
                        xListOfIncidentTypes.Add(xType.incidentTypeId);
                        if (xType.incidentSubType != null)
                        {
                            foreach (org.fentetix.client.ws.IncidentAPI.IncidentSubType xSubType in xType.incidentSubType)
                            {
                                xListOfIncidentTypes.Add(xSubType.incidentTypeId);
                            }
                        }
                    }
                    sArrIncidentTypes = new string[xListOfIncidentTypes.Count];
                    xListOfIncidentTypes.CopyTo(sArrIncidentTypes);
                }
                // Types chosen on the CFRS tab replace the profile's list. The flag is cleared so
                // the choice is used only once.
                if (myTypesChangedOnCFRSTabFlag == true)
                {
                    sArrIncidentTypes = myLatestTypesIDsFromCFRSTab;
                    myTypesChangedOnCFRSTabFlag = false;
                }
                this.GetDetailsFromProfile(ref incidentForm);
                // The location comes from the input fields only while saving with the location tab
                // selected. In every other case it is copied from the profile. Input that fails to
                // parse turns editing back on, shows "Invalid input." and returns without calling
                // the manager.
                if (myDisplayStatus != IncidentDisplayStatus.Saving || c1DockingTabIncidentDetails.SelectedTab != c1DtpLocation)
                {
                    this.GetLocationFromProfile(ref incidentForm);
                }
                else if (!this.GetLocationFromInput(ref incidentForm))
                {
                    this.EnableEditOnModifyIncidentFailure();
                    this.DisplayMsg("Invalid input.");
                    return;
                }


                IncidentManager.GetInstance().ModifyIncidentCompleted += new IncidentManager.ModifyIncidentCompletedEventHandler(IncidentPane_ModifyIncidentCompleted);
                IncidentManager.GetInstance().ModifyIncidentFailed += new IncidentManager.ModifyIncidentFailedEventHandler(IncidentPane_ModifyIncidentFailed);
                IncidentManager.GetInstance().ModifyIncident(myIncidentProfile.incident.incidentId, incidentForm, sArrIncidentTypes);
            }
            catch (Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                EnableEditOnModifyIncidentFailure();
                myLog.Error("SubmitModifyIncident failed.", ex);
            }
        }


        /// <summary>
        /// Builds the form by picking sources according to the selected tab, and calls
        /// ModifyIncident only when bInputOK is true. On the CFRS tab, validity comes from the name
        /// input, or from the location input while myLocationBeingSavedFlag is set, and valid input
        /// also updates the main chat. The Details or CFRS tab then takes info from the profile and
        /// types from the CFRS list or the grid. The location tab takes everything from the profile
        /// except the location input. The finally block always resets the more-info box to its
        /// placeholder text.
        /// </summary>
        private void SubmitModifyIncidentOld()
        {
            try
            {
                bool bInputOK = false;
                org.fentetix.client.ws.IncidentAPI.IncidentForm incidentForm = new org.fentetix.client.ws.IncidentAPI.IncidentForm();
                incidentForm.address = new org.fentetix.client.ws.IncidentAPI.Address();
                incidentForm.agencyId = Session.GetInstance()["org.fentetix.client.agencyId"].ToString();

                string[] sArrIncidentTypes = new string[0];

                if (c1DockingTabIncidentDetails.SelectedTab == c1DtpCFRS)
                {
                    bInputOK = this.GetInfoFromInput(ref incidentForm);
                    this.GetDetailsFromProfile(ref incidentForm);
                    sArrIncidentTypes = this.GetIncidentTypesFromProfile();
                    if (myLocationBeingSavedFlag)
                    {
                        this.GetInfoFromProfile(ref incidentForm);
                        this.GetDetailsFromProfile(ref incidentForm);
                        sArrIncidentTypes = this.GetIncidentTypesFromProfile();
                        bInputOK = this.GetLocationFromInput(ref incidentForm);
                    }
                    else
                    {
                        this.GetLocationFromProfile(ref incidentForm);
                    }
                    if (bInputOK == true)
                    {
                        UpdateMainChatWithInfo();
                    }
                }
                if (c1DockingTabIncidentDetails.SelectedTab == c1DtpDetails || c1DockingTabIncidentDetails.SelectedTab == c1DtpCFRS)
                {
                    this.GetInfoFromProfile(ref incidentForm);
                    if (this.myTypesChangedOnCFRSTabFlag)
                    {
                        sArrIncidentTypes = myLatestTypesIDsFromCFRSTab;
                        myTypesChangedOnCFRSTabFlag = false;
                    }
                    else
                    {
                        sArrIncidentTypes = IncidentUtils.GetSelectedIncidentTypesFromC1grd(c1grdIncidentType);
                    }
                }
                if (c1DockingTabIncidentDetails.SelectedTab == c1DtpLocation)
                {
                    this.GetInfoFromProfile(ref incidentForm);
                    this.GetDetailsFromProfile(ref incidentForm);
                    sArrIncidentTypes = this.GetIncidentTypesFromProfile();
                    bInputOK = this.GetLocationFromInput(ref incidentForm);

                }
                // When the input is valid, the location is checked and updated before the handlers
                // are subscribed and the modification is sent.
                if (bInputOK == true)
                {
                    this.checkAndUpdateLocation(false);
                    IncidentManager.GetInstance().ModifyIncidentCompleted += new IncidentManager.ModifyIncidentCompletedEventHandler(IncidentPane_ModifyIncidentCompleted);
                    IncidentManager.GetInstance().ModifyIncidentFailed += new IncidentManager.ModifyIncidentFailedEventHandler(IncidentPane_ModifyIncidentFailed);
                    IncidentManager.GetInstance().ModifyIncident(myIncidentProfile.incident.incidentId, incidentForm, sArrIncidentTypes);
                }
                else
                {
                    this.EnableEditOnModifyIncidentFailure();
                    this.DisplayMsg("Invalid input.");
                }
            }
            catch (Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                this.EnableEditOnModifyIncidentFailure();
                myLog.Error("SubmitModifyIncident failed.", ex);
            }
            finally
            {
                this.aytTxtMoreInfo.Text = DETAILS_MORE_INFO_MSG;
            }
        }
        /// <summary>
        /// Copies the name and optional description from the input boxes into the form. It returns
        /// true only when the trimmed name is not empty. The description is copied only when the
        /// more-info box holds something other than the DETAILS_MORE_INFO_MSG placeholder, so the
        /// placeholder is never sent. An exception returns false and turns editing back on.
        /// </summary>
        private bool GetInfoFromInput(ref org.fentetix.client.ws.IncidentAPI.IncidentForm incidentForm)
        {
            bool bInputOK = false;
            try
            {
                if (this.txtName.Text.Trim().Length != 0)
                {
                    incidentForm.incidentName = this.txtName.Text.Trim();
                    bInputOK = true;
                    if (this.aytTxtMoreInfo.Text.Trim() != DETAILS_MORE_INFO_MSG)
                    {
                        incidentForm.incidentDescription = this.aytTxtMoreInfo.Text.Trim();
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                EnableEditOnModifyIncidentFailure();
                myLog.Error("GetInfoFromInput failed.", ex);
            }
            return bInputOK;
        }
        #endregion

        /// <summary>
        /// The mini-map animator paints first. The overlay text is then chosen like the lane
        /// panel's ("Click to set location" when NotSet and enabled, empty when disabled) but drawn
        /// only while the map image has not been received.
        /// </summary>
        private void pictureBoxMiniMap_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                myMiniMapNotificationAnimator.myControl_Paint(sender, e);
                string messageText = REFRESHING;
                if (myMiniMapRetrievalStatus == MiniMapRetrievalStatus.NotSet && pictureBoxMiniMap.Enabled)
                {
                    messageText = "Click to set location";
                }
                else if (!pictureBoxMiniMap.Enabled)
                {
                    messageText = "";
                }
                if (myMiniMapRetrievalStatus != MiniMapRetrievalStatus.Received)
                {
                    CommonTasksManager.DrawString(e.Graphics, pictureBoxMiniMap, messageText, Brushes.Yellow);
                }
            }
            catch (Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                myLog.Error("pictureBoxMiniMap_Paint failed.", ex);
            }
        }
        /// <summary>
        /// Covers the control's client area with black at alpha iAlpha, where 0 is transparent, 255
        /// is solid and 128 half-darkens. It draws through CreateGraphics, not the Paint event, so
        /// the next repaint of the control covers it.
        /// </summary>
        private void GrayoutBackgroud(Control targetControl, int iAlpha)
        {
            Graphics graphics = targetControl.CreateGraphics();
            Color translucentColor = Color.FromArgb(iAlpha, Color.Black);
            SolidBrush forGrayoutBrush = new SolidBrush(translucentColor);
            graphics.FillRectangle(forGrayoutBrush, targetControl.ClientRectangle);
        }
        /// <summary>
        /// Works only when both coordinates are non-null and non-empty. It hides the mini-map,
        /// starts a background thread running tickProgress and shows the map again. If either
        /// coordinate is missing, the map is simply made visible.
        /// </summary>
        private void setProgress(string latitude, string longitude)


        {

            if (latitude != null && longitude != null && latitude != string.Empty && longitude != string.Empty)
            {

                this.pictureBoxMiniMap.Visible = false;
                isProgress = true;

                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(tickProgress));
                // A background thread does not keep the process alive when the application exits.
                t.IsBackground = true;
                t.Start();
                isProgress = false;
                this.pictureBoxMiniMap.Visible = true;


            }
            else
            {
                this.pictureBoxMiniMap.Visible = true;
            }

        }
        /// <summary>
        /// Polls isProgress once a second and returns as soon as it reads false.
        /// </summary>
        private void tickProgress()
        {
            while (isProgress)
            {
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Handles room refreshes only for this pane's incident, and ignores them when no profile
        /// is loaded. The room message is cleared unless it shows the create or delete subroom
        /// text, so those progress messages stay. The chat count is the sum of users over all
        /// rooms: rooms with 3 and 2 users show "5", and a null array shows "0". While the pane is
        /// visible, each refresh also requests lanes again, and the cached XML comparison then
        /// skips unchanged data.
        /// </summary>
        private void IncidentPane_IncidentRoomsRefreshed(object sender, IncidentRoomsEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;

                if (e.RoomProfile.RequesterIncidentId == myIncidentProfile.incident.incidentId)
                {
                    if (lblRoomsMsg.Text != CREATING_SUBROOM
                        && lblRoomsMsg.Text != DELETING_SUBROOM)
                        lblRoomsMsg.Text = string.Empty;

                    myIncidentRoomsArray = e.RoomProfile.IncidentRoomsArray;
                    roomProfiles = IncidentManager.GetInstance().GetSingleJoinedIncidentRoomsProfile(myIncidentProfile.incident.incidentId);
                    int iTotalUsers = 0;
                    if (this.myIncidentRoomsArray != null)
                    {
                        foreach (org.fentetix.client.ws.IncidentAPI.IncidentRoom room in this.myIncidentRoomsArray)
                        {
                            iTotalUsers += room.numberOfUser;
                        }
                    }
                    cmbIncidentChat.Text = iTotalUsers.ToString();

                    if (this.Visible == true)
                        LoadLanesInfoFromXML();
                }
            }
            catch (System.Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_IncidentRoomsRefreshed failed.", ex);
            }
        }

        /// <summary>
        /// The setter takes myLockObject while the getter reads without it. The same holds for
        /// IncidentJoinStatus and IncidentProfile.
        /// </summary>
        public JoinStatus MainRoomJoinStatus
        {
            get
            {
                return myMainRoomJoinStatus;
            }
            set
            {
                lock (this.myLockObject)
                {
                    myMainRoomJoinStatus = value;
                }
            }
        }
        public JoinStatus IncidentJoinStatus
        {
            get
            {
                return myIncidentJoinStatus;
            }
            set
            {
                lock (this.myLockObject)
                {
                    myIncidentJoinStatus = value;
                }
            }
        }
        /// <summary>
        /// Refills the incident type grid from the type XML and keeps the user's selection. The
        /// selected ids are read before the grid is refilled and selected again afterwards. It
        /// works only in Edit status with a profile loaded, so callers must set DisplayStatus
        /// first.
        /// </summary>
        private void PopulateAllIcidentTypes()
        {
            if (myIncidentProfile != null && myDisplayStatus == IncidentDisplayStatus.Edit)
            {

                string[] sArrSelectedTypes = IncidentUtils.GetSelectedIncidentTypesFromC1grd(c1grdIncidentType);
                org.fentetix.client.ws.IncidentAPI.IncidentType[] xGrdIncidentTypeArray = org.fentetix.client.incidents.IncidentManager.GetInstance().GetIncidentTypesFromXML();
                IncidentUtils.PopulateC1grdWithIncidentTypes(c1grdIncidentType,
                    xGrdIncidentTypeArray, true, true, false);
                IncidentUtils.PreSelectIncidentTypesInC1grd(c1grdIncidentType, sArrSelectedTypes);
            }
        }
        /// <summary>
        /// Shows the participant count for this pane's incident: the array length, or "0" when the
        /// array is null. Events for other incidents, or arriving with no profile, are ignored.
        /// </summary>
        private void IncidentPane_IncidentParticipantsRefreshed(object sender, IncidentParticipantsEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;

                if (e.ParticipantsProfile.IncidentId == myIncidentProfile.incident.incidentId)
                {
                    myIncidentParticipantsArray = e.ParticipantsProfile.ParticipantsArray;
                    if (myIncidentParticipantsArray != null)
                    {
                        cmbIncidentParticipants.Text = myIncidentParticipantsArray.Length.ToString();
                    }
                    else
                    {
                        cmbIncidentParticipants.Text = "0";
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_IncidentParticipantsRefreshed failed.", ex);
            }
        }



        public org.fentetix.client.ws.IncidentAPI.IncidentProfile IncidentProfile
        {
            get
            {
                return myIncidentProfile;
            }
            set
            {
                lock (this.myLockObject)
                {
                    myIncidentProfile = value;
                }
            }
        }

        /// <summary>
        /// Puts the info tab into read-only form. The description box is stretched to the bottom of
        /// the more-info box and brought in front of it, the location combo and type grid are
        /// locked, and the CFRS tab is shown.
        /// </summary>
        internal void ShowIncidentInfo_old()
        {
            txtName.ReadOnly = true;
            txtDescr.Height = this.aytTxtMoreInfo.Bottom - txtDescr.Top;
            txtDescr.BringToFront();
            c1cboLocation.Enabled = false;

            this.c1grdIncidentType.AllowEditing = false;

            this.c1DtpCFRS.Show();
        }
        /// <summary>
        /// Only in View status, makes the name read-only and lets the description cover the
        /// more-info area. Other statuses leave the controls as they are.
        /// </summary>
        internal void HandleInputControls()
        {
            if (myDisplayStatus == IncidentDisplayStatus.View)
            {
                txtName.ReadOnly = true;

                txtDescr.Height = this.aytTxtMoreInfo.Bottom - txtDescr.Top;
                txtDescr.BringToFront();
            }
        }

        /// <summary>
        /// Fills each address combo from an XML file in the "data" folder under the application's
        /// startup path. The street and cross-street combos share the prefix, suffix and type
        /// files. The remaining arguments name the fields each combo reads from its file.
        /// </summary>
        private void PopulateAddressCombosFromXml()
        {

            Utils.PopulateC1CboWithXml(c1cboStreetPrefix, Path.Combine(System.Windows.Forms.Application.StartupPath, "data\\StreetPrefix.xml"), "", "prefix", "descr", "key");
            Utils.PopulateC1CboWithXml(c1cboCrossStreetPrefix, Path.Combine(System.Windows.Forms.Application.StartupPath, "data\\StreetPrefix.xml"), "", "prefix", "descr", "key");
            Utils.PopulateC1CboWithXml(c1cboCrossStreetSuffix, Path.Combine(System.Windows.Forms.Application.StartupPath, "data\\StreetSuffix.xml"), "", "suffix", "descr", "key");
            Utils.PopulateC1CboWithXml(c1cboStreetSuffix, Path.Combine(System.Windows.Forms.Application.StartupPath, "data\\StreetSuffix.xml"), "", "suffix", "descr", "key");
            Utils.PopulateC1CboWithXml(c1cboCrossStreetType, Path.Combine(System.Windows.Forms.Application.StartupPath, "data\\StreetType.xml"), "", "suffix", "descr", "key");
            Utils.PopulateC1CboWithXml(c1cboStreetType, Path.Combine(System.Windows.Forms.Application.StartupPath, "data\\StreetType.xml"), "", "suffix", "descr", "key");
            String strDir = org.fentetix.client.gui.Utils.GetTempDir();
            String strPath = "data\\States.xml";

            string[] arr = strPath.Split(new[] { '\\' });
            String fileName = arr[arr.Length - 1];


            strPath = System.IO.Path.Combine(strDir, fileName);
            Utils.PopulateC1CboWithXml(c1cboState, Path.Combine(System.Windows.Forms.Application.StartupPath, "data\\States.xml"), "", "state", "key", "key");
        }



        #region Edit controls
        /// <summary>
        /// Opens the info tab for editing. The description is shortened to end 2 pixels above the
        /// more-info box, which is shown with its placeholder. The button becomes "Save" and the
        /// status becomes Edit.
        /// </summary>
        private void ModifyIncidentInfoTab()
        {
            c1DtpInfo.Enabled = true;
            EnableInfoTabControls();
            txtDescr.Height = this.aytTxtMoreInfo.Top - txtDescr.Top - 2;
            this.aytTxtMoreInfo.Visible = true;
            aytTxtMoreInfo.Text = DETAILS_MORE_INFO_MSG;
            cmdModifyInfo.Text = "Save";
            DisplayStatus = IncidentDisplayStatus.Edit;
        }
        /// <summary>
        /// Opens the details tab for editing. DisplayStatus must be Edit before
        /// PopulateAllIcidentTypes runs, because that method does nothing in other statuses.
        /// </summary>
        private void ModifyIncidentDetailsTab()
        {
            c1DtpDetails.Enabled = true;
            EnableDetailsTabControls();

            cmdModifyDetails.Text = "Save";
            DisplayStatus = IncidentDisplayStatus.Edit;
            PopulateAllIcidentTypes();
        }
        /// <summary>
        /// Opens the location tab for editing, turns its button into "Save" and sets the status to
        /// Edit.
        /// </summary>
        private void ModifyIncidentLocationTab()
        {
            c1DtpLocation.Enabled = true;
            EnableLocationTabControls();
            cmdModifyLocation.Text = "Save";
            DisplayStatus = IncidentDisplayStatus.Edit;
        }
        #endregion

        #region save controls
        /// <summary>
        /// Each save method disables its tab and shows a dark-blue saving message. It sets Saving
        /// before SubmitModifyIncident, because that method checks Saving to decide whether the
        /// location comes from the input fields.
        /// </summary>
        private void SaveIncidentInfoTab()
        {
            c1DtpInfo.Enabled = false;
            DisplayStatus = IncidentDisplayStatus.Saving;
            lblMsgInfo.ForeColor = Color.DarkBlue;
            lblMsgInfo.Text = "Saving incident info...";
            SubmitModifyIncident();
        }
        private void SaveIncidentDetailsTab()
        {
            c1DtpDetails.Enabled = false;
            DisplayStatus = IncidentDisplayStatus.Saving;
            lblMsgDetails.ForeColor = Color.DarkBlue;
            lblMsgDetails.Text = "Saving incident details...";

            SubmitModifyIncident();

        }
        /// <summary>
        /// On the location tab, Saving together with the selected tab makes SubmitModifyIncident
        /// read the location from the input fields rather than the profile.
        /// </summary>
        private void SaveIncidentLocationTab()
        {
            c1DtpLocation.Enabled = false;
            DisplayStatus = IncidentDisplayStatus.Saving;
            lblMsgLocation.ForeColor = Color.DarkBlue;
            lblMsgLocation.Text = "Saving incident location...";
            SubmitModifyIncident();
        } 
        #endregion
    }
}
