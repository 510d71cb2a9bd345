/*
 * Backs the incident pane's buttons, file grid, sub-room list and join or leave controls. Click
 * handlers check the current join status and selection, then send requests to the IncidentManager
 * and FileManager singletons or the CMM chat layer. HandleControlsOnJoinStatus turns the
 * myIncidentJoinStatus field into enabled, label and colour states for every tab. DisplayStatus
 * switches the pane between read-only and edit, and each Modify button either enters edit mode or
 * saves, depending on that state. UnsubscribeEvents has to run before the pane is discarded,
 * because the singleton events hold references to it until they are removed.
 */
#region Using Directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.messaging;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.common;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.client.file;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.lanesconfig;
using org.fentetix.cmcf.gis;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using C1.Win.C1Command;

#endregion

namespace org.fentetix.client.incidents
{
	public partial class IncidentPane : System.Windows.Forms.UserControl
	{
		#region IDisposable Members

		internal void UnsubscribeEvents()
		{
			// C# removes a handler by matching its target and method, so each newly built delegate
			// detaches the one attached earlier. Every line pairs with a subscription elsewhere in
			// the class, and one left out keeps the pane reachable from the singleton and still
			// receiving callbacks.
			CMCFManager.GetInstance().CMM.ConnectionProviderConnectionStatusChanged -= new CMMController.ConnProviderConnectionStatusEventHandler(CMM_ConnectionProviderConnectionStatusChanged);
			CMCFManager.GetInstance().CMM.OnJabberConnectionStatusChanged -= new CMMController.JabberConnectionStatusEventHandler(CMM_OnJabberConnectionStatusChanged);
			IncidentManager.GetInstance().IncidentLogRefreshed -= new IncidentManager.IncidentLogRefreshedEventHandler(IncidentPane_IncidentLogRefreshed);
			IncidentManager.GetInstance().OnPubSubIncidentMgrMessage -= new IncidentManager.PubSubIncidentMgrMessageEventHandler(IncidentPane_OnPubSubIncidentMgrMessage);
			IncidentManager.GetInstance().SingleIncidentRefreshed -= new IncidentManager.SingleIncidentRefreshedEventHandler(IncidentPane_SingleIncidentRefreshed);
			IncidentManager.GetInstance().IncidentParticipantsRefreshed -= new IncidentManager.IncidentParticipantsRefreshedEventHandler(IncidentPane_IncidentParticipantsRefreshed);
			IncidentManager.GetInstance().IncidentRoomsRefreshed -= new IncidentManager.IncidentRoomsRefreshedEventHandler(IncidentPane_IncidentRoomsRefreshed);
			IncidentManager.GetInstance().ModifyIncidentCompleted -= new IncidentManager.ModifyIncidentCompletedEventHandler(IncidentPane_ModifyIncidentCompleted);
			IncidentManager.GetInstance().ModifyIncidentFailed -= new IncidentManager.ModifyIncidentFailedEventHandler(IncidentPane_ModifyIncidentFailed);
			IncidentManager.GetInstance().RemoveIncidentFailed -= new IncidentManager.RemoveIncidentFailedEventHandler(IncidentPane_RemoveIncidentFailed);
			IncidentManager.GetInstance().GetIncidentSubmitted -= new IncidentManager.GetIncidentSubmittedEventHandler(IncidentPane_GetIncidentSubmitted);
			IncidentManager.GetInstance().GetParticipantsSubmitted -= new IncidentManager.GetParticipantsSubmittedEventHandler(IncidentPane_GetParticipantsSubmitted);
			IncidentManager.GetInstance().GetRoomsSubmitted -= new IncidentManager.GetRoomsSubmittedEventHandler(IncidentPane_GetRoomsSubmitted);
			IncidentManager.GetInstance().RemoveIncidentRoomFailed -= new IncidentManager.RemoveIncidentRoomFailedEventHandler(IncidentPane_RemoveIncidentRoomFailed);
			IncidentManager.GetInstance().JoinIncidentCompleted -= new IncidentManager.JoinIncidentCompletedEventHandler(IncidentPane_JoinIncidentCompleted);
			IncidentManager.GetInstance().JoinIncidentFailed -= new IncidentManager.JoinIncidentFailedEventHandler(IncidentPane_JoinIncidentFailed);
			IncidentManager.GetInstance().LeaveIncidentCompleted -= new IncidentManager.LeaveIncidentCompletedEventHandler(IncidentPane_LeaveIncidentCompleted);
			IncidentManager.GetInstance().LeaveIncidentFailed -= new IncidentManager.LeaveIncidentFailedEventHandler(IncidentPane_LeaveIncidentFailed);
		}
		#endregion

		#region Private methods

		//Incident Files
		private void cmdAddFile_Click(object sender, System.EventArgs e)
		{
			this.HideMsgLbls();
			// The upload dialog is tied to the incident id, so the file becomes owned by this
			// incident.
			FileManager.GetInstance().ShowUploadFileDialog(myIncidentProfile.incident.incidentId);
		}

		private void cmdOpenFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.HideMsgLbls();
				// Passing false means a file already in the temp folder is opened instead of
				// copied to a user-chosen place.
				this.DownloadFile(false);
			}
			catch (Exception ex)
			{
				lblErrorMsg.Visible = true;
				myLog.Error("cmdOpenFile_Click failed.", ex);
			}
		}

		private void DownloadFile(bool save)
		{
			try
			{
				int selRow = c1grdFiles.Row;
				// The grid reports -1 when no row is selected, so nothing is downloaded.
				if (selRow == -1)
				{
					return;
				}
				// Rows without UserData carry no file id and are skipped without any message.
				if (c1grdFiles.Rows[selRow].UserData != null)
				{
					string fileId = c1grdFiles.Rows[selRow].UserData.ToString();
					string fileName = c1grdFiles[selRow, "fileName"].ToString();
					FenteTixFile cwf = new FenteTixFile();
					cwf.FileName = fileName;
					cwf.ActionStatus = FileActionStatus.Download;
					cwf.OwnerResourceId = myIncidentProfile.incident.incidentId;
					cwf.FileId = fileId;
					cwf.Description = c1grdFiles[selRow, "descr"].ToString();
					cwf.OwnerUserId = c1grdFiles[selRow, "userId"].ToString();
					// For a save, SaveFile is called first and its returned object replaces cwf,
					// so every later step uses what it returns.
					if (save)
					{
						cwf.ActionStatus = FileActionStatus.Save;
						cwf = FileManager.SaveFile(cwf);
					}
					// Downloads are cached under the file id plus the original extension. For
					// example, id "a1" and name "plan.pdf" give "<temp>/a1.pdf", so two files with
					// the same name never collide.
					string filePath = System.IO.Path.Combine(Utils.GetTempDir(), cwf.FileId + System.IO.Path.GetExtension(cwf.FileName));
					cwf.FilePath = filePath;
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
					// A miss triggers a download with the Download or Save action set above. A hit
					// skips the network and copies or opens the cached copy directly.
					if (!fileInfo.Exists)
					{
						FileManager.GetInstance().DownloadFile(cwf);
					}
					else
					{
						//Is it to open or save
						if (save)
						{
							FileManager.CopyFile(cwf);
						}
						else
						{
							FileManager.OpenFile(ref cwf);
						}
					}
				}
			}
			catch(Exception ex)
			{
				lblErrorMsg.Visible = true;
				myLog.Error("DownloadFile failed.", ex);
			}
		}

		private void SetIncidentPanelToolTip()
		{
			myIncidentPaneToolTip = new CustomToolTip();
		}

		//Incident details
		private void c1grdIncidentType_Click(object sender, System.EventArgs e)
		{
			myLog.Debug("c1grdIncidentType_Click");
			// Toggles the clicked type node, and passes myDisplayStatus so the helper can take the
			// read-only or edit state into account.
			IncidentUtils.ToggleIncidentTypeNodeState(c1grdIncidentType, myDisplayStatus);
		}

		//Incident Info
		private void aytTxtMoreInfo_Enter(object sender, EventArgs e)
		{
			this.HideMsgLbls();
			string moreInfoMsg = DETAILS_MORE_INFO_MSG;
			// The box shows DETAILS_MORE_INFO_MSG as placeholder text. It is cleared on entry only
			// while it still equals the placeholder, so typed text is kept.
			if (aytTxtMoreInfo.Text.Trim() == moreInfoMsg)
			{
				aytTxtMoreInfo.Text = String.Empty;
			}
		}

		private void aytTxtMoreInfo_Leave(object sender, EventArgs e)
		{
			string moreInfoMsg = DETAILS_MORE_INFO_MSG;
			// An empty or whitespace-only box gets the placeholder back, which keeps the Enter
			// handler's comparison working.
			if (aytTxtMoreInfo.Text.Trim() == String.Empty)
			{
				aytTxtMoreInfo.Text = moreInfoMsg;
			}
		}

		// Locations
		private void IncidentPane_LocationsRefreshed(object sender, System.EventArgs e)
		{
			IncidentUtils.PopulateC1cboWithAllFentetixLocations(this.c1cboLocation);
		}

		// Modify Tabs
		private void EnableModifyButtons()
		{
			this.cmdModifyDetails.Enabled = true;
			this.cmdModifyInfo.Enabled = true;
			this.cmdModifyLocation.Enabled = true;
		}

		private void DisableModifyButtons()
		{
			this.cmdModifyDetails.Enabled = false;
			this.cmdModifyInfo.Enabled = false;
			this.cmdModifyLocation.Enabled = false;
		}

		private void EnableCancelButtons()
		{
			this.cmdCancelDetails.Enabled = true;
			this.cmdCancelInfo.Enabled = true;
			this.cmdCancelLocation.Enabled = true;
		}

		private void DisableCancelButtons()
		{
			this.cmdCancelDetails.Enabled = false;
			this.cmdCancelInfo.Enabled = false;
			this.cmdCancelLocation.Enabled = false;
		}

		private void HandleControlsOnJoinStatus()
		{
			HandleControlsOnJoinStatus(false);
		}

		private void HandleControlsOnJoinStatus(bool bUserInitiated)
		{
			Label joinOrLeaveModeLabel = null;

			// Whichever join/leave label is visible (user or admin panel) is the one compared, so
			// the text and images are rewritten only when the displayed mode really changes.
			if (this.lblJoinOrLeaveUserMode.Visible)
				joinOrLeaveModeLabel = this.lblJoinOrLeaveUserMode;
			else
				joinOrLeaveModeLabel = this.lblJoinOrLeaveAdminMode;

			// Connection lost
			if (myIncidentJoinStatus == JoinStatus.Connectionlost)
			{
				this.cmdJoinInfo.Enabled = false;
				this.cmdJoinInfo.Text = "<---->";
				DisableModifyButtons();
				DisableCancelButtons();
                DisableResourcesTab();
				this.cmdJoinDetails.Visible = false;
				this.cmdJoinLocation.Visible = false;
				this.cmdJoinUsers.Visible = false;
			}
				// NOT joined
			else if (myIncidentJoinStatus == JoinStatus.NotJoined || myIncidentJoinStatus == JoinStatus.Leave)
			{
				if (joinOrLeaveModeLabel.Text != "Join")
				{
					this.cmdJoinInfo.Text = "Join";
                    lblJoinOrLeaveAdminMode.Text = "Join";
                    lblJoinOrLeaveUserMode.Text = lblJoinOrLeaveAdminMode.Text;
                    this.cmbJoinOrLeaveAdminMode.Image = Properties.Resources.dooradd_32;
                    this.cmbJoinOrLeaveUserMode.Image = Properties.Resources.dooradd_32;
				}
                // The green background is set on every call, even when the label already reads
                // "Join", because the Joined branch changes the colour.
                this.cmbJoinOrLeaveAdminMode.BackColor = Color.LightGreen;
                this.cmbJoinOrLeaveUserMode.BackColor = Color.LightGreen;
				DisableModifyButtons();
				DisableCancelButtons();
                DisableResourcesTab();
				// Only NotJoined on an incident whose status is not "closed" enables cmdJoinInfo.
				// For a closed incident it keeps whatever state it had, while Leave always
				// disables it until the server answers.
				if (myIncidentJoinStatus == JoinStatus.NotJoined)
				{
					if (myIncidentProfile.incident.status != "closed")
					{					
						this.cmdJoinInfo.Enabled = true;
					}
				}
				else
				{
					this.cmdJoinInfo.Enabled = false;
				}
			}
				// Joined
			else if (myIncidentJoinStatus == JoinStatus.Joined || myIncidentJoinStatus == JoinStatus.Join)
			{
				if (joinOrLeaveModeLabel.Text != "Leave")
				{
					this.cmdJoinInfo.Text = "Leave";
                    lblJoinOrLeaveAdminMode.Text = "Leave";
                    lblJoinOrLeaveUserMode.Text = lblJoinOrLeaveAdminMode.Text;
                    this.cmbJoinOrLeaveAdminMode.Image = Properties.Resources.doorclose_32;
                    this.cmbJoinOrLeaveUserMode.Image = Properties.Resources.doorclose_32;
                    this.cmbJoinOrLeaveAdminMode.BackColor = cmbDescription.BackColor;
                    this.cmbJoinOrLeaveUserMode.BackColor = cmbDescription.BackColor;
				}
                
				// Files and rooms can be added in both Join and Joined states. Modify, cancel and
				// resources are enabled only once the status reaches Joined.
				this.cmdAddFile.Enabled = true;
				this.cmdCreateRoom.Enabled = true;
				
				if (myIncidentJoinStatus == JoinStatus.Joined)
				{
					this.cmdJoinInfo.Enabled = true;
					EnableModifyButtons();
					EnableCancelButtons();
					EnableResourcesTab();
					this.txtNewRoomName.ReadOnly = false;
				}
				else
				{
					// Join is the in-progress state, so the button stays disabled to block a
					// second request.
					this.cmdJoinInfo.Enabled = false;
				}
			}

			// Both join/leave buttons are enabled in every branch, which undoes the disabling done
			// in JoinButton_Click.
			this.cmbJoinOrLeaveAdminMode.Enabled = true;
            this.cmbJoinOrLeaveUserMode.Enabled = true;
		}

		private void AdjustTabWidth()
		{
			// Splits the client width evenly across the tabs, with height 0. For example, 600
			// pixels and 3 tabs give 200 per tab. The zero check avoids dividing by zero.
			if(c1DockingTabIncidentDetails.TabCount != 0)
				this.c1DockingTabIncidentDetails.ItemSize = new Size(this.c1DockingTabIncidentDetails.ClientSize.Width/(int)c1DockingTabIncidentDetails.TabCount, 0);
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// bErrorFree becomes true as soon as a blocking condition is found. Each later
				// stage runs only while it is still false, so only the first message is shown.
				bool bErrorFree = false;

				if(myIncidentJoinStatus != JoinStatus.Joined && myIncidentJoinStatus != JoinStatus.Join)
				{
					bErrorFree = true;
					DisplayMsg("Unable to Delete: You have to join the incident to make any modifications or to delete it.");
				}

				if(!bErrorFree)
				{
					// More than one participant blocks deletion, so the loop below only ever sees
					// an array with zero or one entry.
					if(this.myIncidentParticipantsArray != null && this.myIncidentParticipantsArray.Length > 1)
					{
						bErrorFree = true;
						DisplayMsg("Unable to Delete: Joined users present.");
					}

					if(!bErrorFree)
					{
						if(myIncidentProfile != null && myIncidentParticipantsArray != null)
						{
							foreach(UserActiveProfile usr in myIncidentParticipantsArray)
							{
								// A participant matching neither the current user name nor the
								// current resource name counts as another joined user.
								if(usr.user.userId != CMCFManager.GetInstance().CMM.Username &&
									usr.currentAgency.agencyId != CMCFManager.GetInstance().CMM.ResourceName)
								{
									bErrorFree = true;
									DisplayMsg("Unable to Delete: Joined users present.");
									break;
								}
								else
								{
									// When the single participant is the current user, deletion
									// also requires a match with the incident owner id or the
									// incident agency.
									if(usr.user.userId != myIncidentProfile.incident.ownerId && usr.currentAgency.agencyId != myIncidentProfile.agencyId)
									{
										bErrorFree = true;
										DisplayMsg("Unable to Delete: You (" + CMCFManager.GetInstance().CMM.Username + ") are not the originator of this incident.");
										break;
									}
								}
							}
						}

						if(!bErrorFree)
						{
                            string strRemoveIncident = "Do you really want to delete this incident including all the resources associated with it?";
                            DialogResult res = MessageBox.Show(strRemoveIncident, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (res == DialogResult.Yes)
							{
								if(!bErrorFree)
								{
									HideMsgLbls();
									// The delete buttons and the incident tab are disabled before
									// the request so it cannot be sent twice. If the tab page is
									// not found, the method returns with the buttons still
									// disabled and nothing removed.
									DisableDeleteButtons();
									C1DockingTabPage dtpIncident = GetIncidentDTPage();
									if (dtpIncident != null)
									{
										dtpIncident.Enabled = false;
									}
									else
									{
										return;
									}

									// Removal is asynchronous. A failure comes back through the
									// RemoveIncidentFailed event.
									IncidentManager.GetInstance().RemoveIncident(myIncidentProfile.incident.incidentId);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				lblErrorMsg.Visible = true;
				myLog.Error("[Incidentpane][DeleteButton_Click] ERROR:" + ex.Message, ex);
			}
		}

		private void DisableDeleteButtons()
		{
			this.cmdDeleteInfo.Enabled = false;
			this.cmdDeleteDetails.Enabled = false;
			this.cmdDeleteLocation.Enabled = false;
			this.cmdDeleteUsers.Enabled = false;
		}

		private void EnableDeleteButtons()
		{
			this.cmdDeleteInfo.Enabled = true;
			this.cmdDeleteDetails.Enabled = true;
			this.cmdDeleteLocation.Enabled = true;
			this.cmdDeleteUsers.Enabled = true;
		}

		// Incident SUBROOMS
		private void cmdCreateIncidentRoom_Click(object sender, System.EventArgs e)
		{
            //Check if room name is valid
            if (this.txtNewRoomName.Text.Trim().Length > 0)
            {
                // A name that is not blank after trimming is sent untrimmed. The public radio
                // button picks between a private and a public room request.
                lblRoomsMsg.Text = CREATING_SUBROOM;

                if (!myrdoPublic.Checked)
                {
                    IncidentManager.GetInstance().CreatePrivateIncidentRoom(myIncidentProfile.incident.incidentId, txtNewRoomName.Text);
                }
                else
                {
                    IncidentManager.GetInstance().CreateIncidentRoom(myIncidentProfile.incident.incidentId, txtNewRoomName.Text);
                }
            }
            else
            {
                // Clearing the box first lets the TextChanged handler, which blanks lblMsgRoom,
                // run before the error message is written instead of after it.
                this.txtNewRoomName.Text = "";
                lblMsgRoom.Text = INVALID_ROOM_NAME_MSG;
                lblMsgRoom.BringToFront();
            }
            // The box is emptied in both cases, so a valid name has to be typed again for another
            // room.
            txtNewRoomName.Text = "";
		}

		private void txtNewRoomName_TextChanged(object sender, System.EventArgs e)
		{
			// Any edit re-enables room creation and removes the invalid-name message.
			this.cmdCreateRoom.Enabled = true;
            lblMsgRoom.Text = "";
            lblMsgRoom.SendToBack();
		}

		private void txtNewRoomName_Enter(object sender, System.EventArgs e)
		{
			HideMsgLbls();

			if (this.txtNewRoomName.Text.Trim().Length == 0)
			{
				this.txtNewRoomName.Text = string.Empty;
			}
		}
		
		private void JoinButton_Click(object sender, System.EventArgs e)
		{
			// The clicked button is disabled at once to stop repeat clicks.
			// HandleControlsOnJoinStatus enables the join/leave buttons again.
			if( sender is GraphicalButton )
			{
				GraphicalButton button = (GraphicalButton)sender;
				button.Enabled = false;
			}

			// Clicks in the Leave or Connectionlost state send nothing, and the button stays
			// disabled.
			if(myIncidentJoinStatus == JoinStatus.NotJoined)
			{
				JoinIncident(true);
			}
			else if(myIncidentJoinStatus == JoinStatus.Joined || myIncidentJoinStatus == JoinStatus.Join)
			{
				LeaveIncident(true);
			}
		}

		internal void JoinIncident()
		{
			JoinIncident(false);
		}

		internal void JoinIncident(bool bUserInitiated)
		{
			/*This code is added to fix Bug 1910 - Join Incident button clicked multiple times*/
			if(myIncidentJoinStatus != JoinStatus.Joined && IncidentJoinStatus != JoinStatus.Join)
			{
				IncidentManager.GetInstance().JoinIncident(myIncidentProfile);
				this.myUserInitiatedJoinOrLeaveFlag = bUserInitiated;
			}
		}

		internal void LeaveIncident()
		{
			LeaveIncident(false);
		}

		internal void LeaveIncident(bool bUserInitiated)
		{
			// The main chat room is marked as leaving only while the Jabber leave call runs. It is
			// then set to NotJoined before the incident itself moves to Leave.
			this.MainRoomJoinStatus = JoinStatus.Leave;
			CMCFManager.GetInstance().CMM.JabberLeaveRoom(this.myIncidentProfile.incident.defaultRoomId);
			/*Added to fix Bug # 1786*/
			this.MainRoomJoinStatus = JoinStatus.NotJoined;
			this.IncidentJoinStatus = JoinStatus.Leave;

			IncidentManager.GetInstance().LeaveIncident(myIncidentProfile.incident.incidentId);
			// The controls are refreshed at once, before the server confirms. In the Leave state
			// this disables cmdJoinInfo until the LeaveIncidentCompleted or LeaveIncidentFailed
			// handler updates the status.
			HandleControlsOnJoinStatus(bUserInitiated);
		}

		private void c1LstSubrooms_Click(object sender, System.EventArgs e)
		{
			// Room actions apply only to a fully joined incident, and a click with no selected
			// value changes nothing.
			if (this.IncidentJoinStatus != JoinStatus.Joined)
			{
				return;
			}

			if (this.c1LstSubrooms.SelectedValue != null)
			{
				this.cmdOpenRoom.Enabled = true;
			}
			else
			{
				return;
			}
			// The main room can never be deleted from this list. Other rooms are enabled for
			// deletion according to HasRoomDeletePermissions for their id.
			if (this.c1LstSubrooms.SelectedText.IndexOf("Main Room") < 0)
			{
				this.cmdDeleteRoom.Enabled = HasRoomDeletePermissions(this.c1LstSubrooms.SelectedValue.ToString().Trim());
			}
			else
			{
				this.cmdDeleteRoom.Enabled = false;
			}
		}

		private void OpenIncidentRoom(string roomId, string roomName)
		{
			// A room id not found in roomProfiles gets a fallback ad-hoc room stamped with the
			// current UTC time. A match replaces it, and with duplicate ids the last one wins.
			IncidentRoom incidentRoom = new IncidentRoom();
			incidentRoom.incidentRoomId = roomId;
			incidentRoom.incidentRoomName = roomName;
			incidentRoom.roomActivationTime = DateTime.UtcNow;
			incidentRoom.roomType = ChatRoomType.AdhocRoom.ToString();
			foreach (IncidentRoom currentIncidentRoom in roomProfiles.IncidentRoomsArray)
			{
				if (currentIncidentRoom.incidentRoomId == roomId)
				{
					incidentRoom = currentIncidentRoom;
				}
			}
			IncidentManager.GetInstance().OpenIncidentRoomPane(incidentRoom, this.myIncidentProfile.incident);
		}
		
		private void cmdOpenRoom_Click(object sender, System.EventArgs e)
		{
			if (this.myRoomList.SelectedRoom != null)
			{
				IncidentRoomExtendedProfile selectedIncidentRoom = this.myRoomList.SelectedRoom as IncidentRoomExtendedProfile;
				OpenIncidentRoom(selectedIncidentRoom.IncidentRoom.incidentRoomId, selectedIncidentRoom.IncidentRoom.incidentRoomName);
			}
            // This check does not depend on the myRoomList branch above, so when both lists have a
            // selection a room is opened from each.
            if (c1LstSubrooms.SelectedText.Trim().Length > 0)
			{
                OpenIncidentRoom(c1LstSubrooms.SelectedValue.ToString().Trim(), c1LstSubrooms.SelectedText.Trim());
                // The list selection and both buttons are reset so the next action needs a fresh
                // selection.
                this.c1LstSubrooms.SelectedIndex = -1;
                this.cmdOpenRoom.Enabled = false;
                this.cmdDeleteRoom.Enabled = false;
			}
		}

		private void cmdDeleteRoom_Click(object sender, System.EventArgs e)
		{
            if (this.myRoomList.SelectedRoom == null)
			{
                return;
			}

            IncidentRoomExtendedProfile selectedIncidentRoom = this.myRoomList.SelectedRoom as IncidentRoomExtendedProfile;

			// Any room whose name contains "Main" (case-sensitive) is skipped without asking. The
			// selection and buttons are still reset below.
			if (selectedIncidentRoom.IncidentRoom.incidentRoomName.IndexOf("Main") < 0)
			{
				// No is the default button. Answering No returns before the selection reset.
				DialogResult dlgResult = MessageBox.Show("Are you sure you want to delete room?", "Delete Room?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (dlgResult == DialogResult.No)
				{
					return;
				}

				lblRoomsMsg.Text = DELETING_SUBROOM;
				// The request goes out before the list shows the room as being deleted. The type
				// is worked out from the room so the entry keeps its room-type display.
				IncidentManager.GetInstance().RemoveIncidentRoom(this.myIncidentProfile.incident.incidentId, selectedIncidentRoom.IncidentRoom.incidentRoomId, selectedIncidentRoom.IncidentRoom.incidentRoomName, selectedIncidentRoom.IncidentRoom.roomType);

				ChatRoomType chatRoomType = getIncidentRoomType (selectedIncidentRoom.IncidentRoom);

                myRoomList.ShowDeletingRoom(selectedIncidentRoom.IncidentRoom.incidentRoomName, chatRoomType, 
                    selectedIncidentRoom.IncidentRoom.numberOfUser.ToString(), selectedIncidentRoom);
			}
			this.c1LstSubrooms.SelectedIndex = -1;
			this.cmdDeleteRoom.Enabled = false;
			this.cmdOpenRoom.Enabled = false;
		}
		
		private void cmdModifyInfo_Click(object sender, System.EventArgs e)
		{
			this.HideMsgLbls();

			// Each Modify button acts as a toggle. In read-only mode it starts editing its tab,
			// and in edit mode the same click saves it.
			if (myDisplayStatus == IncidentDisplayStatus.ReadOnly)
			{
				this.ModifyIncidentInfoTab();
			}
			else
			{
				this.SaveIncidentInfoTab();
			}
		}

		private void cmdModifyDetails_Click(object sender, System.EventArgs e)
		{
			this.HideMsgLbls();

			if (myDisplayStatus == IncidentDisplayStatus.ReadOnly)
			{
				this.ModifyIncidentDetailsTab();
			}
			else
			{
				this.SaveIncidentDetailsTab();
			}
		}

		private void cmdModifyLocation_Click(object sender, System.EventArgs e)
		{
			this.HideMsgLbls();

			if (myDisplayStatus == IncidentDisplayStatus.ReadOnly)
			{
				this.ModifyIncidentLocationTab();
			}
			else
			{
				this.SaveIncidentLocationTab();
			}
		}

		private void c1DockingTabIncidentDetails_SelectedIndexChanging(object sender, C1.Win.C1Command.SelectedIndexChangingEventArgs e)
		{
			// The prompt appears only in edit mode, and the tab change then goes ahead only when
			// the user chooses No.
			if (myDisplayStatus == IncidentDisplayStatus.Edit)
			{
				DialogResult dlgResult = MessageBox.Show(this, "Would you like to save changes?", 
						"FenteTix v2", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				int previousSelectedIndex = this.c1DockingTabIncidentDetails.SelectedIndex;
				switch (dlgResult)
				{
					case DialogResult.Yes:
						// The tab change is cancelled so the save runs against the current tab,
						// chosen by its control name. A tab with any other name is not saved, but
						// the change is still cancelled.
						e.Cancel = true;
						switch (this.c1DockingTabIncidentDetails.SelectedTab.Name)
						{
							case "c1DtpInfo":
								this.SaveIncidentInfoTab();
								break;

							case "c1DtpDetails":
								this.SaveIncidentDetailsTab();
								break;

							case "c1DtpLocation":
								this.SaveIncidentLocationTab();
								break;
						}
						break;

					case DialogResult.No:
						// Discarding resets to read-only and redraws the profile, and the tab
						// change is not cancelled.
						this.DiscardChanges();
						break;

					case DialogResult.Cancel:
						e.Cancel = true;
						// The index is read before the dialog result is acted on, so Cancel can
						// put it back as well as cancelling the event.
						this.c1DockingTabIncidentDetails.SelectedIndex = previousSelectedIndex;
						break;
				}
			}
		}

		private IncidentDisplayStatus DisplayStatus
		{
			get
			{
				return myDisplayStatus;
			}
			set
			{
				// Only the assignment is locked. The switch below reads the field again after the
				// lock is released.
				lock(myLockObject)
				{
					myDisplayStatus = value;
				}

				switch (myDisplayStatus)
				{
					case IncidentDisplayStatus.Edit:
						// While editing, ActiveIncidentId is cleared. Returning to read-only
						// restores this incident's id only if it is still empty, so an id set by
						// another pane in the meantime is kept.
						IncidentManager.GetInstance().ActiveIncidentId = string.Empty;
						break;

					case IncidentDisplayStatus.ReadOnly:
						if(IncidentManager.GetInstance().ActiveIncidentId == string.Empty)
						{
							IncidentManager.GetInstance().ActiveIncidentId = myIncidentProfile.incident.incidentId;
						}
						HideMsgLbls();
						break;
				}
			}
		}

		private void DiscardChanges()
		{
			this.HideMsgLbls();
			// Setting the property instead of the field also restores ActiveIncidentId. The labels
			// go back to "Modify" so the toggle buttons match read-only mode.
			this.DisplayStatus = IncidentDisplayStatus.ReadOnly;
			this.cmdModifyInfo.Text = "Modify";
			this.cmdModifyDetails.Text = "Modify";
			this.cmdModifyLocation.Text = "Modify";
			this.DisplayIncidentProfile();
		}

		private void IncidentPane_ParentChanged(object sender, EventArgs e)
		{
		}

		private void c1DockingTabIncidentDetails_ParentChanged(object sender, EventArgs e)
		{
		}

		private void c1LstSubrooms_Leave(object sender, EventArgs e)
		{
		}

		private void c1LstFiles_Leave(object sender, EventArgs e)
		{
			// Opening a file is disabled whenever focus leaves the file list.
			this.cmdOpenFile.Enabled = false;
		}

		private void HideMsgLbls()
		{
			// Clears the five tab message labels and resets their colour to dark blue, so a
			// message shown later in another colour does not keep it.
			lblMsgInfo.Text = String.Empty;
			lblMsgDetails.Text = String.Empty;
			lblMsgLocation.Text = String.Empty;
			lblMsgUsers.Text = String.Empty;
			lblMsgResources.Text = String.Empty;
			lblMsgInfo.ForeColor = Color.DarkBlue;
			lblMsgDetails.ForeColor =  Color.DarkBlue;
			lblMsgLocation.ForeColor =  Color.DarkBlue;;
			lblMsgUsers.ForeColor = Color.DarkBlue;
			lblMsgResources.ForeColor = Color.DarkBlue;
		}

		private void DisplayMsg(string msg)
		{
			// Every message shown this way uses the error icon and only an OK button, which also
			// covers the delete refusals.
			MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			this.DiscardChanges();
		}

		private void c1LstSubrooms_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
		{

			// Row -1 marks the area past the last row, which is painted in the list's dead-area
			// colour.
			if (c1LstSubrooms.Row == -1)
			{
				e.CellStyle.BackColor = c1LstSubrooms.DeadAreaBackColor;
			}
		}

		private void SetToolTipOnClick(object sender, EventArgs e)
		{
			try
			{
				// The tooltip shows the control's own text, which helps when that text is too long
				// to show in full. A sender that is not a Control makes the cast throw, which is
				// logged below.
				Control senderCtrl = (Control) sender;				
				myIncidentPaneToolTip.SetToolTip(senderCtrl, senderCtrl.Text);
			}
			catch (Exception ex)
			{
				lblErrorMsg.Visible = true;
				myLog.Error("SetToolTipOnClick failed.", ex);
			}
		}

		private void c1grdFiles_Click(object sender, EventArgs e)
		{
		}

		private void HandleAdminMode()
		{
			//The user roles are kept in the Session as an ArrayList
			ArrayList arrayOfUserRoles = (ArrayList)Session.GetInstance()["org.fentetix.client.query.userRoles"];
			bool isSystemAdministrator = false;
			bool isCreator = false;

			foreach (string item in arrayOfUserRoles)
			{
				if (item == "System Administrator")
				{
					isSystemAdministrator = true;
					break;
				}
			}

			// Being the creator means the incident owner id equals the current CMM user name.
			if (myIncidentProfile.incident.ownerId == CMCFManager.GetInstance().CMM.Username)
			{
				isCreator = true;
			}

			if (isSystemAdministrator || isCreator)
			{
				this.panelAdminMode.Visible = true;
				this.panelUserMode.Visible = false;
                // Centers the label under its button with integer division. For example, a button
                // at left 10 with width 64 and a label width of 40 gives 10 + (64 - 40)/2 = 22.
                lblJoinOrLeaveAdminMode.Left = cmbJoinOrLeaveAdminMode.Left + (cmbJoinOrLeaveAdminMode.Width - lblJoinOrLeaveAdminMode.Width)/2;
                lblDeleteIncident.Left = cmbDeleteIncident.Left + (cmbDeleteIncident.Width - lblDeleteIncident.Width)/2;
			}
			else
			{
				this.panelAdminMode.Visible = false;
				this.panelUserMode.Visible = true;
                lblJoinOrLeaveUserMode.Left = cmbJoinOrLeaveUserMode.Left + (cmbJoinOrLeaveUserMode.Width - lblJoinOrLeaveUserMode.Width)/2;
			}
		}

		#endregion
	}
}
