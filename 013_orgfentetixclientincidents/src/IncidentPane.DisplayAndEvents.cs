/*
 * Fills an incident pane's controls from the profile held in myIncidentProfile and keeps them
 * current by reacting to events from the incident manager, the connection layer and the work pane
 * manager. DisplayIncidentProfile copies the profile into text boxes, combo boxes, labels and
 * grids, and sets each tooltip to the text just shown. SubscribeEvents attaches the handlers. Most
 * incident handlers first return when myIncidentProfile is null or the event names a different
 * incident, then update join status, progress labels or the log grid. Handlers catch their own
 * exceptions, show lblErrorMsg and log the error, so a failure never reaches the raising manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using org.fentetix.client.common;
using org.fentetix.client.file;
using org.fentetix.client.gui;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using incidentLog = org.fentetix.client.ws.IncidentWebServiceAPI.incidentLog;

namespace org.fentetix.client.incidents
{
    public partial class IncidentPane : UserControl
    {
        /// <summary>
        /// Dereferences myIncidentProfile and its incident with no null check, so a missing profile
        /// ends up in the catch block below. Fields are copied in a fixed order, and the join and
        /// delete handling runs before any field is filled.
        /// </summary>
        private void DisplayIncidentProfile()
        {
            try
            {
                // The tab title is the state id joined directly to the display id, with no
                // separator. When no tab page is found the method returns before touching any
                // control, so the pane keeps whatever it showed before.
                C1DockingTabPage myCurrentIncidentTab = GetIncidentDTPage();
                if (myCurrentIncidentTab != null)
                    myCurrentIncidentTab.Text = myIncidentProfile.incident.incidentStateId + myIncidentProfile.incident.incidentDisplayId;
                else
                    return;
                // In Summary mode the info, details and location controls are disabled first, and
                // HandleInputControls then runs on top of that state.
                if (DisplayStatus == IncidentDisplayStatus.Summary)
                {
                    DisableInfoTabControls();
                    DisableDetailsTabControls();
                    DisableLocationTabControls();
                }
                HandleInputControls();

                // A closed incident whose join button is still enabled is handed to
                // IncidentManager.SetIncident, and ControlStateSwitch is called with false for
                // every GraphicalButton, PictureBox and FlowLayoutPanel type in Controls. Any
                // other case leaves control state to HandleControlsOnJoinStatus.
                if (myIncidentProfile.incident.status == "closed" && cmdJoinInfo.Enabled)
                {
                    IncidentManager.GetInstance().SetIncident(myIncidentProfile.incident);
                    IncidentUtils.ControlStateSwitch(Controls, typeof(GraphicalButton), false);
                    IncidentUtils.ControlStateSwitch(Controls, typeof(PictureBox), false);
                    IncidentUtils.ControlStateSwitch(Controls, typeof(FlowLayoutPanel), false);
                }
                else
                {
                    HandleControlsOnJoinStatus();
                }
                HandleDeleteButton(myIncidentProfile.incident.ownerId);

                // The creator label reads "owner/agency". For example, owner id "u1" with a null
                // agencyId gives "u1/unknown". Otherwise the agency short name is looked up in the
                // agency array stored in the session under the allAgenciesList key.
                String sCreatedPerson = string.Empty;
                sCreatedPerson += myIncidentProfile.incident.ownerId;
                if (myIncidentProfile.agencyId != null)
                {
                    sCreatedPerson += ("/" + Utils.GetAgencyShortName(myIncidentProfile.agencyId, (Agency[])Session.GetInstance()["org.fentetix.client.allAgenciesList"]));
                }
                else
                {
                    sCreatedPerson += "/unknown";
                }
                lblCreatedUser.Text = sCreatedPerson;
                myIncidentPaneToolTip.SetToolTip(lblCreatedUser, lblCreatedUser.Text);

                txtSource.Text = myIncidentProfile.source;
                myIncidentPaneToolTip.SetToolTip(txtSource, txtSource.Text);

                txtSubsource.Text = myIncidentProfile.subSource;
                myIncidentPaneToolTip.SetToolTip(txtSubsource, txtSubsource.Text);

                txtSourceId.Text = myIncidentProfile.sourceId;
                myIncidentPaneToolTip.SetToolTip(txtSourceId, txtSourceId.Text);

                // Runs before the latitude and longitude boxes are filled from the profile.
                checkAndUpdateLocation(true);

                txtLatitude.Text = myIncidentProfile.latitude;
                myIncidentPaneToolTip.SetToolTip(txtLatitude, txtLatitude.Text);

                txtLongitude.Text = myIncidentProfile.longitude;
                myIncidentPaneToolTip.SetToolTip(txtLongitude, txtLongitude.Text);

                // Address controls are written only when an address exists. With a null address
                // every street, city, zip and combo control keeps the values from the previous
                // display.
                if (myIncidentProfile.address != null)
                {
                    // A street number of 0 counts as absent and shows an empty box. For example, 0
                    // gives "" and 12 gives "12".
                    if (myIncidentProfile.address.streetNumber != 0)
                    {
                        txtStreetNumber.Text = myIncidentProfile.address.streetNumber.ToString();
                    }
                    else
                    {
                        txtStreetNumber.Text = string.Empty;
                    }
                    myIncidentPaneToolTip.SetToolTip(txtStreetNumber, txtStreetNumber.Text);

                    txtCity.Text = myIncidentProfile.address.city;
                    myIncidentPaneToolTip.SetToolTip(txtCity, txtCity.Text);

                    txtStreetName.Text = myIncidentProfile.address.streetName;
                    myIncidentPaneToolTip.SetToolTip(txtStreetName, txtStreetName.Text);

                    txtCrossStreetName.Text = myIncidentProfile.address.crossStreetName;
                    myIncidentPaneToolTip.SetToolTip(txtCrossStreetName, txtCrossStreetName.Text);

                    txtZip.Text = myIncidentProfile.address.zip;
                    myIncidentPaneToolTip.SetToolTip(txtZip, txtZip.Text);

                    // Each address combo follows the same rule: a null value clears the selection
                    // with SelectedIndex -1. The tooltip uses the combo's displayed Text, not the
                    // stored value, so it matches what the user sees.
                    if (myIncidentProfile.address.state != null)
                    {
                        c1cboState.SelectedValue = myIncidentProfile.address.state;
                    }
                    else
                    {
                        c1cboState.SelectedIndex = -1;
                    }
                    myIncidentPaneToolTip.SetToolTip(c1cboState, c1cboState.Text);

                    if (myIncidentProfile.address.crossStreetPrefix != null)
                    {
                        c1cboCrossStreetPrefix.SelectedValue = myIncidentProfile.address.crossStreetPrefix;
                    }
                    else
                    {
                        c1cboCrossStreetPrefix.SelectedIndex = -1;
                    }
                    myIncidentPaneToolTip.SetToolTip(c1cboCrossStreetPrefix, c1cboCrossStreetPrefix.Text);

                    if (myIncidentProfile.address.crossStreetSuffix != null)
                    {
                        c1cboCrossStreetSuffix.SelectedValue = myIncidentProfile.address.crossStreetSuffix;
                    }
                    else
                    {
                        c1cboCrossStreetSuffix.SelectedIndex = -1;
                    }
                    myIncidentPaneToolTip.SetToolTip(c1cboCrossStreetSuffix, c1cboCrossStreetSuffix.Text);

                    if (myIncidentProfile.address.crossStreetType != null)
                    {
                        c1cboCrossStreetType.SelectedValue = myIncidentProfile.address.crossStreetType;
                    }
                    else
                    {
                        c1cboCrossStreetType.SelectedIndex = -1;
                    }
                    myIncidentPaneToolTip.SetToolTip(c1cboCrossStreetType, c1cboCrossStreetType.Text);

                    if (myIncidentProfile.address.streetPrefix != null)
                    {
                        c1cboStreetPrefix.SelectedValue = myIncidentProfile.address.streetPrefix;
                    }
                    else
                    {
                        c1cboStreetPrefix.SelectedIndex = -1;
                    }
                    myIncidentPaneToolTip.SetToolTip(c1cboStreetPrefix, c1cboStreetPrefix.Text);

                    if (myIncidentProfile.address.streetSuffix != null)
                    {
                        c1cboStreetSuffix.SelectedValue = myIncidentProfile.address.streetSuffix;
                    }
                    else
                    {
                        c1cboStreetSuffix.SelectedIndex = -1;
                    }
                    myIncidentPaneToolTip.SetToolTip(c1cboStreetSuffix, c1cboStreetSuffix.Text);

                    if (myIncidentProfile.address.streetType != null)
                    {
                        c1cboStreetType.SelectedValue = myIncidentProfile.address.streetType;
                    }
                    else
                    {
                        c1cboStreetType.SelectedIndex = -1;
                    }
                    myIncidentPaneToolTip.SetToolTip(c1cboStreetType, c1cboStreetType.Text);
                }

                // A null name leaves txtName unchanged, but lblIncidentName further down is still
                // assigned the null name.
                if (myIncidentProfile.incident.incidentName != null)
                {
                    txtName.Text = myIncidentProfile.incident.incidentName;
                    myIncidentPaneToolTip.SetToolTip(txtName, txtName.Text);
                }

                // The location combo, its tooltip and the county label change only when a location
                // id is present. Otherwise they keep earlier values.
                if (myIncidentProfile.incident.incidentLocationId != null)
                {
                    c1cboLocation.SelectedValue = myIncidentProfile.incident.incidentLocationId;
                    myIncidentPaneToolTip.SetToolTip(c1cboLocation, c1cboLocation.Text);
                    SetLocationUI(myIncidentProfile.incident.incidentLocationId);
                }

                if (myIncidentProfile.expiration != null)
                {
                    c1keepAlive.SelectedValue = myIncidentProfile.expiration;
                }

                // The description is rewritten in the profile itself, not only on screen, so later
                // readers of myIncidentProfile see the converted text. Each "\n" becomes
                // Environment.NewLine, and a null description becomes "", so the description label
                // below never receives null.
                if (myIncidentProfile.incidentDescription != null)
                {
                    String strTemp = string.Empty;
                    strTemp = myIncidentProfile.incidentDescription;
                    strTemp = strTemp.Replace("\n", Environment.NewLine);
                    myIncidentProfile.incidentDescription = strTemp;
                }
                else
                {
                    myIncidentProfile.incidentDescription = "";
                }
                DateTime tempDate;
                // The nullable activation time goes through ToString and DateTime.TryParse. The
                // parsed value has Kind Unspecified, so TimeZone.ToLocalTime treats it as UTC. If
                // parsing fails, lblTime keeps its old text. The format gives month and day
                // without leading zeros, a two-digit year and 24-hour time.
                if (myIncidentProfile.incident.incidentActivationTime != null)
                {
                    if (DateTime.TryParse(
                        myIncidentProfile.incident.incidentActivationTime.ToString(),
                        out tempDate))
                    {

                        tempDate = TimeZone.CurrentTimeZone.ToLocalTime(tempDate);
                        lblTime.Text = tempDate.ToString("M/d/yy HH:mm:ss");
                        myIncidentPaneToolTip.SetToolTip(lblTime, lblTime.Text);
                    }
                }

                // If the first type's name equals the REFRESHING placeholder, the grid is filled
                // with all three flags false; otherwise with all three true. An empty array throws
                // on index 0, and the catch block handles it, leaving the rest of the pane
                // unfilled.
                if (myIncidentProfile.incidentTypes != null)
                {
                    if (myIncidentProfile.incidentTypes[0].incidentTypeName == REFRESHING)
                        IncidentUtils.PopulateC1grdWithIncidentTypes(c1grdIncidentType, myIncidentProfile.incidentTypes, false, false, false);
                    else
                        IncidentUtils.PopulateC1grdWithIncidentTypes(c1grdIncidentType, myIncidentProfile.incidentTypes, true, true, true);
                }
                else
                {
                    // A null type list empties the grid by setting the row count to zero.
                    c1grdIncidentType.Rows.Count = 0;
                }

                lblIncidentName.Text = myIncidentProfile.incident.incidentName;
                lblIncidentDescription.Text = ((IncidentProperties)myIncidentProfile).incidentDescription;

                // Unlike lblTime, this label converts the nullable value directly through .Value
                // with no string round-trip. When the time is null the label keeps its old text.
                DateTime incidentCreatedTime = DateTime.MinValue;
                if (myIncidentProfile.incident.incidentActivationTime != null)
                {
                    incidentCreatedTime = TimeZone.CurrentTimeZone.ToLocalTime(myIncidentProfile.incident.incidentActivationTime.Value);
                    lblCreatedTime.Text = incidentCreatedTime.ToString("M/d/yy HH:mm:ss");
                }

                // Runs last, so admin handling acts on controls that have already been filled and
                // enabled or disabled above.
                HandleAdminMode();
            }
            catch (Exception ex)
            {
                // An exception stops the fill partway, so the pane can show a mix of new and old
                // values alongside the error label.
                lblErrorMsg.Visible = true;
                myLog.Error("DisplayIncidentProfile failed.", ex);
            }
        }

        /// <summary>
        /// Finds the location by id and shows its name in lblCounty. The label's font is rebuilt
        /// with its own font family at the pane's font size, and its background is set to the
        /// pane's colour. An unknown id (null location) leaves the label unchanged.
        /// </summary>
        private void SetLocationUI(string sLocationID)
        {
            Location theLocation = CommonTasksManager.GetLocation(sLocationID);

            if (theLocation != null)
            {
                lblCounty.Font = new Font(lblCounty.Font.FontFamily, Font.Size);
                // Drops a trailing " county", ignoring case. For example, "Lake County" (length
                // 11) has its last 7 characters removed to give "Lake". A name that is exactly "
                // County" becomes empty, and "Lakecounty" is left as is because the match needs
                // the leading space.
                if (theLocation.locationName.EndsWith(" county", StringComparison.InvariantCultureIgnoreCase))
                {
                    lblCounty.Text = theLocation.locationName.Remove(
                        theLocation.locationName.Length - " county".Length, " county".Length);
                }
                else
                {
                    lblCounty.Text = theLocation.locationName;
                }
                lblCounty.BackColor = BackColor;
            }
        }

        /// <summary>
        /// Clears the image in column 2 of the given row, then writes a status text into the
        /// "descr" column for the file's ActionStatus. Normal restores the file's own description.
        /// A status not listed leaves the old text in place. Only RemoveFailed also raises a
        /// message to the user.
        /// </summary>
        private void DisplayActionStatusText(int row, FenteTixFile file)
        {
            c1grdFiles.SetCellImage(row, 2, null);
            switch (file.ActionStatus)
            {
                case FileActionStatus.Normal:
                    {
                        c1grdFiles[row, "descr"] = file.Description;
                        break;
                    }
                case FileActionStatus.Uploading:
                    {
                        c1grdFiles[row, "descr"] = "Uploading...";
                        break;
                    }
                case FileActionStatus.Downloading:
                    {
                        c1grdFiles[row, "descr"] = "Downloading...";
                        break;
                    }
                case FileActionStatus.Removing:
                    {
                        c1grdFiles[row, "descr"] = "Removing...";
                        break;
                    }
                case FileActionStatus.RemoveFailed:
                    {
                        DisplayMsg("Remove file failed.");
                        c1grdFiles[row, "descr"] = "Remove Failed";
                        break;
                    }
                case FileActionStatus.UploadFailed:
                    {
                        c1grdFiles[row, "descr"] = "Upload Failed";
                        break;
                    }
                case FileActionStatus.DownloadFailed:
                    {
                        c1grdFiles[row, "descr"] = "Download Failed";
                        break;
                    }
            }
        }

        /// <summary>
        /// Attaches handlers to the CMM connection events, the IncidentManager and WorkPaneManager
        /// singletons, and the room list. Each call adds a further handler, so calling it twice
        /// makes every event run its handler twice. The singletons' delegates keep a reference to
        /// this pane for as long as they are attached.
        /// </summary>
        internal void SubscribeEvents()
        {
            CMCFManager.GetInstance().CMM.ConnectionProviderConnectionStatusChanged += new CMMController.ConnProviderConnectionStatusEventHandler(CMM_ConnectionProviderConnectionStatusChanged);
            CMCFManager.GetInstance().CMM.OnJabberConnectionStatusChanged += new CMMController.JabberConnectionStatusEventHandler(CMM_OnJabberConnectionStatusChanged);

            IncidentManager.GetInstance().IncidentLogRefreshed += new IncidentManager.IncidentLogRefreshedEventHandler(IncidentPane_IncidentLogRefreshed);

            IncidentManager.GetInstance().OnPubSubIncidentMgrMessage += new IncidentManager.PubSubIncidentMgrMessageEventHandler(IncidentPane_OnPubSubIncidentMgrMessage);
            myRoomList.SelectionChanged += new EventHandler(myRoomList_SelectionChanged);
            IncidentManager.GetInstance().SingleIncidentRefreshed += new IncidentManager.SingleIncidentRefreshedEventHandler(IncidentPane_SingleIncidentRefreshed);
            IncidentManager.GetInstance().IncidentParticipantsRefreshed += new IncidentManager.IncidentParticipantsRefreshedEventHandler(IncidentPane_IncidentParticipantsRefreshed);
            IncidentManager.GetInstance().IncidentRoomsRefreshed += new IncidentManager.IncidentRoomsRefreshedEventHandler(IncidentPane_IncidentRoomsRefreshed);

            IncidentManager.GetInstance().RemoveIncidentFailed += new IncidentManager.RemoveIncidentFailedEventHandler(IncidentPane_RemoveIncidentFailed);
            IncidentManager.GetInstance().GetIncidentSubmitted += new IncidentManager.GetIncidentSubmittedEventHandler(IncidentPane_GetIncidentSubmitted);
            IncidentManager.GetInstance().GetParticipantsSubmitted += new IncidentManager.GetParticipantsSubmittedEventHandler(IncidentPane_GetParticipantsSubmitted);
            IncidentManager.GetInstance().GetRoomsSubmitted += new IncidentManager.GetRoomsSubmittedEventHandler(IncidentPane_GetRoomsSubmitted);
            IncidentManager.GetInstance().RemoveIncidentRoomFailed += new IncidentManager.RemoveIncidentRoomFailedEventHandler(IncidentPane_RemoveIncidentRoomFailed);
            IncidentManager.GetInstance().JoinIncidentCompleted += new IncidentManager.JoinIncidentCompletedEventHandler(IncidentPane_JoinIncidentCompleted);
            IncidentManager.GetInstance().JoinIncidentFailed += new IncidentManager.JoinIncidentFailedEventHandler(IncidentPane_JoinIncidentFailed);
            IncidentManager.GetInstance().LeaveIncidentCompleted += new IncidentManager.LeaveIncidentCompletedEventHandler(IncidentPane_LeaveIncidentCompleted);
            IncidentManager.GetInstance().LeaveIncidentFailed += new IncidentManager.LeaveIncidentFailedEventHandler(IncidentPane_LeaveIncidentFailed);
            WorkPaneManager.GetInstance().WindowModeChanged += new WorkPaneManager.WindowModeEventHandler(IncidentPane_WindowModeChanged);
        }

        /// <summary>
        /// Only records the latest provider status for use elsewhere in the pane.
        /// </summary>
        private void CMM_ConnectionProviderConnectionStatusChanged(object sender, org.fentetix.cmcf.cmm.ConnectionStatusEventArgs e)
        {
            myLastKnownConnectionStatus = e.Status;
        }

        /// <summary>
        /// Asks for a fresh copy of this incident only on a change into Connected. A repeated
        /// Connected event, or any other status, just updates the stored value. Unlike the incident
        /// handlers, it reads myIncidentProfile without a null check.
        /// </summary>
        private void CMM_OnJabberConnectionStatusChanged(object sender, org.fentetix.cmcf.cmm.ConnectionStatusEventArgs e)
        {
            if ((e.Status != myLastKnownJabberConnectionStatus) &&
                e.Status == org.fentetix.cmcf.cmm.ConnectionStatus.Connected)
            {
                IncidentManager.GetInstance().RefreshSingleIncidentInfo(myIncidentProfile.incident.incidentId);
            }
            myLastKnownJabberConnectionStatus = e.Status;
        }

        /// <summary>
        /// Rebuilds the log grid when the refreshed work item carries an IncidentLogProfile for
        /// this pane's incident. Redraw is switched off for the rebuild and switched back on in the
        /// finally block.
        /// </summary>
        private void IncidentPane_IncidentLogRefreshed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            try
            {
                {
                    if (e.Result != null && e.Result is IncidentLogProfile)
                    {
                        IncidentLogProfile incidentLogProfile = (IncidentLogProfile)e.Result;
                        // Log results for other incidents are ignored, because every pane receives
                        // the same manager event.
                        if (incidentLogProfile.IncidentID == myIncidentProfile.incident.incidentId)
                        {
                            c1grdIncidentLog.Redraw = false;
                            // The grid is rebuilt only when the entry count differs from the last
                            // one seen. A refresh with the same number of entries but changed
                            // content leaves the grid as is. A null array neither rebuilds the
                            // grid nor changes the stored count.
                            if (incidentLogProfile.IncidentLogArray != null && myLastLogEntriesCount != incidentLogProfile.IncidentLogArray.Length)
                            {
                                myLastLogEntriesCount = incidentLogProfile.IncidentLogArray.Length;
                                // Removes rows from the bottom up and stops at index 1, so row 0
                                // (the fixed header) survives and earlier indexes stay valid while
                                // rows are removed.
                                for (int i = c1grdIncidentLog.Rows.Count - 1; i > 0; i--)
                                {
                                    c1grdIncidentLog.RemoveItem(i);
                                }

                                foreach (incidentLog incidentLog in incidentLogProfile.IncidentLogArray)
                                {
                                    // Wraps the entry text to column 2 of the grid and stores the
                                    // wrapped text back into the incidentLog object before adding
                                    // the row. Every new row gets the grid's "red" style.
                                    incidentLog.logEntry = IncidentManager.GetInstance().WrapGridText(incidentLog.logEntry, 2, c1grdIncidentLog);
                                    Row row = c1grdIncidentLog.AddItem(incidentLog.logDate, incidentLog.insertDate, incidentLog.userId, incidentLog.logEntry,
                                        incidentLog.logSummary);
                                    row.Style = c1grdIncidentLog.Styles["red"];
                                }
                                // Auto-sizes columns 0 to 2 with 20 pixels of extra space and fits
                                // each row's height to its wrapped text. The grid is then sorted
                                // descending on columns 1 and 2, so rows with the latest insert
                                // date come first, and the first data row is selected when one
                                // exists.
                                c1grdIncidentLog.AutoSizeCols(0, 2, 20);
                                c1grdIncidentLog.AutoSizeRows();
                                c1grdIncidentLog.Sort(SortFlags.Descending, 1, 2);
                                if (c1grdIncidentLog.Rows.Count > 1)
                                {
                                    c1grdIncidentLog.Select(1, 0, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("[wiIncidentLogReader_OnWorkItemComplete]" + ex.Message, ex);
            }
            finally
            {
                // The grid may have been disposed while the pane closed during the event, so
                // Redraw is restored only on a live control.
                if (c1grdIncidentLog.IsDisposed == false)
                {
                    c1grdIncidentLog.Redraw = true;
                }
            }
        }

        /// <summary>
        /// On every window mode change the stored layout XML is reset to empty before the lanes are
        /// reloaded from XML.
        /// </summary>
        private void IncidentPane_WindowModeChanged(object sender, WindowModeEventArgs e)
        {
            myLastRetrievedLanesLayoutXML = "";
            LoadLanesInfoFromXML();
        }

        /// <summary>
        /// This handler and the three that follow share one pattern: return when no profile is
        /// loaded or the event concerns another incident, set the join states, claim
        /// ActiveIncidentId for this incident if no incident is active, then refresh the controls
        /// using the stored user-initiated flag. A failed leave restores both the incident and the
        /// main room to Joined.
        /// </summary>
        private void IncidentPane_LeaveIncidentFailed(object sender, IncidentProfileEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;
                if (e.IncidentProfile.incident.incidentId != myIncidentProfile.incident.incidentId)
                    return;
                IncidentJoinStatus = JoinStatus.Joined;
                MainRoomJoinStatus = JoinStatus.Joined;
                if (IncidentManager.GetInstance().ActiveIncidentId == string.Empty)
                {
                    IncidentManager.GetInstance().ActiveIncidentId = myIncidentProfile.incident.incidentId;
                }
                HandleControlsOnJoinStatus(myUserInitiatedJoinOrLeaveFlag);
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_LeaveIncidentFailed failed.", ex);
            }
        }

        /// <summary>
        /// A completed leave marks both the incident and the main room as NotJoined. It still
        /// claims ActiveIncidentId when none is set, the same as the other three handlers.
        /// </summary>
        private void IncidentPane_LeaveIncidentCompleted(object sender, IncidentProfileEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;
                if (e.IncidentProfile.incident.incidentId != myIncidentProfile.incident.incidentId)
                    return;
                IncidentJoinStatus = JoinStatus.NotJoined;
                MainRoomJoinStatus = JoinStatus.NotJoined;

                if (IncidentManager.GetInstance().ActiveIncidentId == string.Empty)
                {
                    IncidentManager.GetInstance().ActiveIncidentId = myIncidentProfile.incident.incidentId;
                }
                HandleControlsOnJoinStatus(myUserInitiatedJoinOrLeaveFlag);
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_LeaveIncidentCompleted failed.", ex);
            }
        }

        /// <summary>
        /// A failed join puts both the incident and the main room back to NotJoined.
        /// </summary>
        private void IncidentPane_JoinIncidentFailed(object sender, IncidentProfileEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;
                if (e.IncidentProfile.incident.incidentId != myIncidentProfile.incident.incidentId)
                    return;
                IncidentJoinStatus = JoinStatus.NotJoined;
                MainRoomJoinStatus = JoinStatus.NotJoined;
                if (IncidentManager.GetInstance().ActiveIncidentId == string.Empty)
                {
                    IncidentManager.GetInstance().ActiveIncidentId = myIncidentProfile.incident.incidentId;
                }
                HandleControlsOnJoinStatus(myUserInitiatedJoinOrLeaveFlag);
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_JoinIncidentFailed failed.", ex);
            }
        }

        /// <summary>
        /// A completed join sets only IncidentJoinStatus to Joined. MainRoomJoinStatus is left as
        /// it was, unlike the other three handlers, which set both values.
        /// </summary>
        private void IncidentPane_JoinIncidentCompleted(object sender, IncidentProfileEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;
                if (e.IncidentProfile.incident.incidentId != myIncidentProfile.incident.incidentId)
                    return;
                IncidentJoinStatus = JoinStatus.Joined;

                if (IncidentManager.GetInstance().ActiveIncidentId == string.Empty)
                {
                    IncidentManager.GetInstance().ActiveIncidentId = myIncidentProfile.incident.incidentId;
                }
                HandleControlsOnJoinStatus(myUserInitiatedJoinOrLeaveFlag);
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_JoinIncidentCompleted failed.", ex);
            }
        }

        /// <summary>
        /// Matches on the room profile's RequesterIncidentId rather than on an incident profile. It
        /// clears the rooms progress label and shows the server message.
        /// </summary>
        private void IncidentPane_RemoveIncidentRoomFailed(object sender, IncidentRoomsEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;
                if (e.RoomProfile.RequesterIncidentId == myIncidentProfile.incident.incidentId)
                {
                    lblRoomsMsg.Text = string.Empty;
                    DisplayMsg(e.RoomProfile.Message);
                }
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_RemoveIncidentRoomFailed failed.", ex);
            }
        }

        /// <summary>
        /// Shows REFRESHING for this incident's rooms unless the label holds the creating or
        /// deleting subroom text, so those messages are not overwritten by a routine refresh.
        /// </summary>
        private void IncidentPane_GetRoomsSubmitted(object sender, IncidentProfileEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;
                if (e.IncidentProfile.incident.incidentId == myIncidentProfile.incident.incidentId)
                {
                    if ((lblRoomsMsg.Text != CREATING_SUBROOM) && (lblRoomsMsg.Text != DELETING_SUBROOM))
                    {
                        lblRoomsMsg.Text = REFRESHING;
                    }
                }
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_GetRoomsSubmitted failed.", ex);
            }
        }

        /// <summary>
        /// A red label is treated as an error the user still needs to see, so it is left alone.
        /// Otherwise the label shows REFRESHING in dark blue.
        /// </summary>
        private void IncidentPane_GetParticipantsSubmitted(object sender, IncidentProfileEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;
                if (e.IncidentProfile.incident.incidentId == myIncidentProfile.incident.incidentId)
                {
                    if (lblMsgUsers.ForeColor != Color.Red)
                    {
                        lblMsgUsers.Visible = true;
                        lblMsgUsers.ForeColor = Color.DarkBlue;
                        lblMsgUsers.Text = REFRESHING;
                    }
                }
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_GetParticipantsSubmitted failed.", ex);
            }
        }

        /// <summary>
        /// Nothing is shown in Edit mode, and nothing is shown while the info label is red. A red
        /// info label blocks all three labels, not just its own. Otherwise each of the info,
        /// details and location labels shows REFRESHING only when its tab page is enabled.
        /// </summary>
        private void IncidentPane_GetIncidentSubmitted(object sender, IncidentProfileEventArgs e)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;
                if (e.IncidentProfile.incident.incidentId != myIncidentProfile.incident.incidentId)
                    return;
                if (myDisplayStatus != IncidentDisplayStatus.Edit)
                {
                    if (lblMsgInfo.ForeColor != Color.Red)
                    {
                        if (c1DtpInfo.Enabled)
                        {
                            lblMsgInfo.Visible = true;
                            lblMsgInfo.ForeColor = Color.DarkBlue;
                            lblMsgInfo.Text = REFRESHING;
                        }
                        if (c1DtpDetails.Enabled)
                        {
                            lblMsgDetails.Visible = true;
                            lblMsgDetails.ForeColor = Color.DarkBlue;
                            lblMsgDetails.Text = REFRESHING;
                        }
                        if (c1DtpLocation.Enabled)
                        {
                            lblMsgLocation.Visible = true;
                            lblMsgLocation.ForeColor = Color.DarkBlue;
                            lblMsgLocation.Text = REFRESHING;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_GetIncidentSubmitted failed.", ex);
            }
        }

        /// <summary>
        /// There is no incident-id check, so every subscribed pane that has a profile reacts to any
        /// failed removal. With a null exception no message is shown, but the tab page is still
        /// re-enabled.
        /// </summary>
        private void IncidentPane_RemoveIncidentFailed(object sender, IncidentProfileEventArgs e, IncidentException iex)
        {
            try
            {
                if (myIncidentProfile == null)
                    return;
                if (iex != null)
                {
                    // Matches only when the error text starts with the active-users phrase (index
                    // 0, case ignored) and replaces it with a shorter message. Any other error
                    // text is shown unchanged.
                    if (iex.ErrorMessage.IndexOf("removeIncident - active users are in the incident",
                        StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        DisplayMsg("Unable to Delete: Joined users present.");
                    }
                    else
                    {
                        DisplayMsg(iex.ErrorMessage);
                    }
                }
                C1DockingTabPage incidentDTPage = GetIncidentDTPage();
                if (incidentDTPage != null)
                {
                    // Re-enables the incident's tab page so the user can act on the incident again
                    // after the failed delete.
                    incidentDTPage.Enabled = true;
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_RemoveIncidentFailed failed.", ex);
            }
        }
    }
}
