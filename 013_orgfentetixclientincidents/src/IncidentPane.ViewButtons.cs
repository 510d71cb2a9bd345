using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.incidents.workItems;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using C1.Win.C1FlexGrid;
using org.fentetix.client.ws;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf.gis.engine;
using static org.fentetix.client.incidents.IncidentManager;

namespace org.fentetix.client.incidents
{
	/// <summary>
	/// Form used for Incident Information/Details.
	/// </summary>
	public partial class IncidentPane : System.Windows.Forms.UserControl
	{
//====================================================================================================================||
// SubMethods
//====================================================================================================================|

		#region SubMethods

		/// <summary>
		/// This method removes the last tooltip of the log grid once the mouse has left its cell.
		/// </summary>
		/// <param name="sender">the underlying C1FlexGrid</param>
		/// <param name="e">Event args on position and keys</param>
        private void c1grdIncidentLog_MouseMove(object sender, MouseEventArgs e)
		{
			// The tooltip's Tag holds the HitTestInfo of the cell it was shown for. Anything else
			// in Tag leaves the tooltip alone.
			if (myLastLogCellTootTip != null && myLastLogCellTootTip.Tag != null && myLastLogCellTootTip.Tag is HitTestInfo)
			{
				HitTestInfo lastHit = (HitTestInfo) myLastLogCellTootTip.Tag;
				// The parameterless HitTest reads the cell under the current pointer position.
				HitTestInfo hit = c1grdIncidentLog.HitTest();
				// The tooltip stays while the pointer moves inside its own cell and goes once the
				// row or the column differs.
				if (lastHit.Column != hit.Column || lastHit.Row != hit.Row)
				{
					myLastLogCellTootTip.Dispose();
					// Cleared so the next move does not compare against, or dispose, a tooltip
					// that is already disposed.
					myLastLogCellTootTip = null;
				}
			}
		}

        /// <summary>
        /// This method displays the Incident log form. It is called when the User clicks on the log button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbIncidentLog_Click(object sender, System.EventArgs e)
        {
        	frmIncidentLog tempLog = new frmIncidentLog(myIncidentProfile.incident.incidentId);
        	tempLog.ShowDialog(this);
        	// The log form decides whether closing it should also join the incident; the join
        	// happens only after the dialog has returned.
        	if (tempLog.JoinOnClose)
        	{
        		JoinIncident(true);
        	}
        	Show();
        	// A form shown with ShowDialog is not disposed when it closes, so it is released here.
        	tempLog.Dispose();
        }

		/// <summary> 
		/// This method displays the Location form. It is called when the User clicks on either the location or map icon.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbLocation_Click(object sender, System.EventArgs e)
		{
            try
            {
                frmIncidentDetailsLocation tempLocation = new frmIncidentDetailsLocation(myIncidentProfile);
                // Reset before the dialog opens, so a cancelled dialog leaves the flag false. It
                // is set again only on Yes.
                myLocationBeingSavedFlag = false;
                tempLocation.ShowDialog(this);

                Show();

                // Only DialogResult.Yes applies the edits; any other result leaves the profile
                // untouched.
                if (tempLocation.DialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    myLocationBeingSavedFlag = true; //Used to help stop a double update from happening (I.E. info modified from 2 panes)
                    txtStreetNumber.Text = tempLocation.IncidentStreetNumber;
                    // An empty street number clears the text box but keeps the profile's previous
                    // streetNumber. A non-numeric one throws in Int32.Parse, which skips every
                    // assignment after it and the submit, and shows lblErrorMsg.
                    if (tempLocation.IncidentStreetNumber != "")
                    {
                        myIncidentProfile.address.streetNumber = Int32.Parse(tempLocation.IncidentStreetNumber);
                    }
                    myIncidentProfile.address.streetName = tempLocation.IncidentStreetName;
                    myIncidentProfile.address.streetPrefix = tempLocation.IncidentStreetPrefix;
                    myIncidentProfile.address.streetType = tempLocation.IncidentStreetType;
                    myIncidentProfile.address.streetSuffix = tempLocation.IncidentStreetSuffix;
                    myIncidentProfile.address.crossStreetPrefix = tempLocation.IncidentCrossStreetPrefix;
                    myIncidentProfile.address.crossStreetName = tempLocation.IncidentCrossStreetName;
                    myIncidentProfile.address.crossStreetType = tempLocation.IncidentCrossStreetType;
                    myIncidentProfile.address.crossStreetSuffix = tempLocation.IncidentCrossStreetSuffix;
                    myIncidentProfile.address.city = tempLocation.IncidentCity;
                    myIncidentProfile.address.state = tempLocation.IncidentState;
                    myIncidentProfile.address.zip = tempLocation.IncidentZip;
                    myIncidentProfile.latitude = tempLocation.IncidentLatitude;
                    myIncidentProfile.longitude = tempLocation.IncidentLongitude;

					// The region depends on the coordinates. If either is missing, the county
					// picked in the dialog is used and the server location is not updated.
					if (String.IsNullOrEmpty(myIncidentProfile.latitude) || String.IsNullOrEmpty(myIncidentProfile.longitude))
					{
						// Appending "" turns the county value into a string; a null county gives
						// an empty id.
						myIncidentProfile.incident.incidentLocationId = tempLocation.IncidentCounty + "";
						c1cboLocation.SelectedValue = tempLocation.IncidentCounty;
					}
					else
					{
						// With both coordinates present, the region is looked up from them, and
						// the coordinates are pushed to the server before the whole incident is
						// submitted.
						myIncidentProfile.incident.incidentLocationId = LocationManager.GetInstance().GetRegionByCoordinates(myIncidentProfile.latitude, myIncidentProfile.longitude);
						c1cboLocation.SelectedValue = myIncidentProfile.incident.incidentLocationId;
						IncidentManager.GetInstance().UpdateIncidentLocation(myIncidentProfile.incident.incidentId, myIncidentProfile.latitude, myIncidentProfile.longitude);
					}

                    // Runs last, so the submitted profile holds every field set above.
                    SubmitModifyIncident();
                }

                tempLocation.Dispose();
            }
            catch (Exception innerEx)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("An error has occurred in [IncidentPane][lblCounty_Click]. See inner exceptions for details", innerEx);
            }
       	}

		/// <summary>
		/// This method displays the Incident Timeline form.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbTimeline_Click(object sender, System.EventArgs e)
		{
			// A timeline exists only for incidents that came from an outside source, identified by
			// sourceId.
			if (myIncidentProfile.sourceId != null)
			{
				frmIncidentTimeline frmTimeline = new frmIncidentTimeline(myIncidentProfile.sourceId);
				frmTimeline.ShowDialog(this);
				frmTimeline.Dispose();
			}
			else
			{
				MessageBox.Show("There is no timeline available for this incident.");
			}
		}

        /// <summary>
        /// Adds a notification to the incident log that indicates that a resource in on scene.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cmbOnScene_Click(object sender, EventArgs e)
		{
			// This button toggles. Each press writes an ON SCENE or NO LONGER ON SCENE entry and
			// flips isOnScene.
			if (isOnScene == false)
			{
				// Marking on scene joins the incident first if it is not joined.
				if (IncidentJoinStatus == JoinStatus.NotJoined)
				{
					JoinIncident(true);
				}

				try
				{
					string user = "";
					string strText = CMCFManager.GetInstance().AVLFullName + " is ON SCENE of the Incident";
					CMCFManager manager = CMCFManager.GetInstance();
					user = manager.CMM.Username + "/" + manager.CMM.ResourceName;

					// Priority 5, at most 2 retries, retry interval 3, in the order of the
					// WIIncidentLogWriter constructor.
					WIIncidentLogWriter logEntryWIType = new WIIncidentLogWriter(myIncidentProfile.incident.incidentId, user, "user", strText, 5u, 2u, 3u);
					logEntryWIType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiIncidentLogWriter_OnWorkItemComplete);
					logEntryWIType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiIncidentLogWriter_OnWorkItemFailed);
					logEntryWIType.Key = myIncidentProfile.incident.incidentId + "wiIncidentLogWriter";  //This should be the same key as the child form of WorkItem has.
					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem((WorkItem) logEntryWIType);
					// The comment button stays disabled from here until something else re-enables
					// it.
					cmbAddComment.Enabled = false;
					cmbAddComment.Text = "being added ...";          // Let the user know that their text is being added

				}
				catch (Exception innerEx)
				{
					lblErrorMsg.Visible = true;
					myLog.Error("[IncidentPane][cmbOnScene_Click] failed to add to log.", innerEx);
				}

				// The state and colours flip even when queueing the entry threw, so the button can
				// show on scene with no log entry written.
				isOnScene = true;
				cmbOnScene.InnerBorderColor = System.Drawing.Color.Red;
				cmbOnScene.OuterBorderColor = System.Drawing.Color.Red;
			}
			else
			{
				try
				{
					string user = "";
					string strText = CMCFManager.GetInstance().AVLFullName + " is NO LONGER ON SCENE of the Incident";
					CMCFManager manager = CMCFManager.GetInstance();
					user = manager.CMM.Username + "/" + manager.CMM.ResourceName;

					WIIncidentLogWriter logEntryWIType = new WIIncidentLogWriter(myIncidentProfile.incident.incidentId, user, "user", strText, 5u, 2u, 3u);
					logEntryWIType.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiIncidentLogWriter_OnWorkItemComplete);
					logEntryWIType.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiIncidentLogWriter_OnWorkItemFailed);
					logEntryWIType.Key = myIncidentProfile.incident.incidentId + "wiIncidentLogWriter";  //This should be the same key as the child form of WorkItem has.
					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem((WorkItem) logEntryWIType);
					cmbAddComment.Enabled = false;
					cmbAddComment.Text = "being added ...";          // Let the user know that their text is being added

				}
				catch (Exception innerEx)
				{
					lblErrorMsg.Visible = true;
					myLog.Error("[IncidentPane][cmbOnScene_Click] failed to add to log.", innerEx);
				}

				isOnScene = false;
				// Black inner and white outer border is the not-on-scene look; red on both marks
				// on scene.
				cmbOnScene.InnerBorderColor = System.Drawing.Color.Black;
				cmbOnScene.OuterBorderColor = System.Drawing.Color.White;
			}
		}

        /// <summary>
        /// This button selects the resource's location and sets it as the incident's location.
        /// </summary>
        /// <param name="sender">The button</param>
        /// <param name="e">Event arguments.</param>
        private void cmdSetToMyLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // Make sure GPS is active before proceeding. 
                if (LocationManager.GetInstance().isGPSActive())
                {
                    // Get the user's current lat/long.
                    Location tmpLoc = LocationManager.GetInstance().GetUsersCurrentLocation();
                    // Both coordinates are kept as strings in the profile, the same form the
                    // location dialog supplies.
                    myIncidentProfile.latitude = System.Convert.ToString(tmpLoc.Latitude1);
                    myIncidentProfile.longitude = System.Convert.ToString(tmpLoc.Longitude1);
                    // Unlike the location dialog, the server location is updated here before the
                    // region lookup and the submit.
                    IncidentManager.GetInstance().UpdateIncidentLocation(myIncidentProfile.incident.incidentId, myIncidentProfile.latitude, myIncidentProfile.longitude);

                    // The region is derived from the new coordinates, so the location combo
                    // follows the GPS position.
                    myIncidentProfile.incident.incidentLocationId = LocationManager.GetInstance().GetRegionByCoordinates(myIncidentProfile.latitude, myIncidentProfile.longitude);
                    c1cboLocation.SelectedValue = myIncidentProfile.incident.incidentLocationId;
                    SubmitModifyIncident();
                }
                else
                {
                    // GPS failed.
                    myLog.Debug("[IncidentPane][cmdSetToMyLocation_Click] failed to update incident location. GPS is not active");
                }
            } 
            catch(Exception ex) 
            {
                // General failure.
                myLog.Error("[IncidentPane][cmdSetToMyLocation_Click] Unable to set new incident location.", ex);
            }
        }
		#endregion
	}  // IncidentPane class
}
