/*
 * Runs the incident pane's file grid, chat-room selection, map and mini-map location, lane editor,
 * detail dialogs and incident log grid. File removals and mini-map fetches are not done inline:
 * each becomes a work item on the shared CMCFManager queue, and the grid or picture box changes
 * only in that item's completion or failure handler. Setting a marker in the map window updates
 * the coordinate text boxes, the profile, the server-side location and the region combo, then
 * requests a new mini-map. The lane editor is seeded from a snapshot of the lane panel, and after
 * a save it rebuilds the panel, stores the lanes XML for the incident and submits the incident
 * change. Handlers catch their own exceptions, log them and show lblErrorMsg, and showing that
 * label starts its turn-off timer.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using log4net;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using org.fentetix.cmcf;
using org.fentetix.cmcf.gis.engine;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.common;
using org.fentetix.client.file;
using org.fentetix.client.file.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.incidents.workItems;
using org.fentetix.client.lanesconfig;
using org.fentetix.client.messaging;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws;
using org.fentetix.client.ws.IncidentAPI;
using PopupControl;

namespace org.fentetix.client.incidents {
	public partial class IncidentPane : System.Windows.Forms.UserControl {
		#region Private Methods

		// Checks to see if the user has delete permissions through his user role.
		private bool HasRoomDeletePermissions(string roomId) {
			bool isSysAdmin = false;
			bool isOwner = false;

			try {
				// If the session holds no roles list, the cast gives null and the foreach throws;
				// the catch below then returns false, so the user gets no delete permission.
				ArrayList myUserRoles = (ArrayList)Session.GetInstance()["org.fentetix.client.query.userRoles"];

				foreach(string userRole in myUserRoles) {
					if (userRole == "System Administrator") {
						isSysAdmin = true; 
						break;
					}
				}

				// The `as` cast gives null if the array is of another type, and then rooms.Length
				// throws into the catch, which denies permission.
				IncidentRoom[] rooms = this.roomProfiles.IncidentRoomsArray as IncidentRoom[];

				for (int i = 0; i < rooms.Length; i++) {
					if (rooms[i].incidentRoomId == roomId) {
						// A room with no owner counts as owned by the current user. For example,
						// owner null gives isOwner true, while owner "userA" with current user
						// "userB" breaks out with isOwner still false.
						if (rooms[i].roomOwnerId != null && rooms[i].roomOwnerId != CMCFManager.GetInstance().CMM.Username) {
							break;
						} else {
							isOwner = true;
							break;
						}
					}
				}
				// Either the System Administrator role or ownership of the room is enough.
				if (isSysAdmin || isOwner)
					return true;
				return false;					
				
			} catch (Exception ex) {
				lblErrorMsg.Visible = true;
				myLog.Error("HasRoomDeletePermissions failed.", ex);
				return false;
			}			
		}

		//Generic method to sort c1flexgrid columns. It controls when a second column is clicked so that
		//it remove the sorting from other columns as well.
		private void c1grdFiles_BeforeSort(object sender, SortColEventArgs e) {
			// Clearing the flags on every other column leaves only the clicked column with a sort
			// indicator.
			foreach(Column col in c1grdFiles.Cols) {
				if (col.Index!=e.Col) {
					col.Sort = SortFlags.None;
				}

			}
		}

		private void RemoveFile(FenteTixFile file) {
			try {
				WIRemoveFileFromIncident workItem = new WIRemoveFileFromIncident(file,CMCFManager.GetInstance().CMM,
					5, 
					2, 
					3);

				//Subscribe to the event
				workItem.OnWorkItemComplete +=new WorkItem.WorkItemCompleteEventHandler(wiRemoveFile_OnWorkItemComplete);				
				workItem.OnWorkItemFailed +=new WorkItem.WorkItemFailedEventHandler(wiRemoveFile_OnWorkItemFailed);				
				// Every removal for the same incident gets the same key: the incident id followed
				// by "wiRemoveFile".
				workItem.Key=myIncidentProfile.incident.incidentId+"wiRemoveFile";
				// The removal runs through the queue, so the grid row stays until
				// wiRemoveFile_OnWorkItemComplete finds it.
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
				
			}
			catch (Exception e) {
				lblErrorMsg.Visible = true;
				myLog.Error("RemoveFile failed.",e);
			}
		}

		private void wiRemoveFile_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
			try {
				// The cast assumes the failure carries a FileException. Any other exception type
				// throws here and is only logged.
				FileException fileException = (FileException)e.Exception;
				FenteTixFile file = fileException.File;
				// Only the file object from the exception is marked Error; the grid row is left as
				// it was.
				file.ActionStatus = FileActionStatus.Error;
			}
			catch(Exception ex) {
				lblErrorMsg.Visible = true;
				myLog.Error("wiRemoveFile_OnWorkItemFailed failed.", ex);
			}

		}
		
		private void wiRemoveFile_OnWorkItemComplete(object sender, WorkItemEventArgs e) {

			// The result's string form is looked up in c1grdFiles through Utils.FindRowInC1Grid.
			int fileSelectedRow = Utils.FindRowInC1Grid(c1grdFiles, e.Result.ToString());

			// Only rows above 0 are removed, so a result of 0 or a negative value leaves the grid
			// unchanged.
			if (fileSelectedRow > 0) {
				c1grdFiles.RemoveItem(fileSelectedRow);
			}
		}

		private void cmdRemoveFile_Click(object sender, EventArgs e) {
			try {
				HideMsgLbls();
				int selectedRow = c1grdFiles.Row;

				// Column 0 of the row carries the file's action status in its UserData. If that is
				// null, unboxing it throws and the catch logs the error.
				CellRange range = c1grdFiles.GetCellRange(selectedRow, 0);

				//If the file was only saved there instead of removing it I remove it from grid. There is no need to delete from the server since it is not there.
				if ((FileActionStatus)range.UserData == FileActionStatus.Save) {
					this.c1grdFiles.RemoveItem(selectedRow);
					return;
				}

				// Builds the removal request from the grid row: the name from the "fileName"
				// column, the id from the row's UserData, and the incident and current user as
				// owners.
				FenteTixFile file = new FenteTixFile();
				file.FileName = c1grdFiles[selectedRow, "fileName"].ToString();
				file.FileId = ((RowCol)c1grdFiles.Rows[selectedRow]).UserData.ToString();
				file.OwnerResourceId = myIncidentProfile.incident.incidentId;
				file.OwnerUserId = CMCFManager.GetInstance().CMM.Username;
				file.ActionStatus = FileActionStatus.Remove;

				this.RemoveFile(file);
			}
			catch (Exception exs) {
				lblErrorMsg.Visible = true;
				myLog.Error("cmdRemoveFile_Click failed.",exs);
			}
		}

		#region file zone
		private void c1grdFiles_SelChange(object sender, EventArgs e) {
			// Row is negative when nothing is selected.
			if(c1grdFiles.Row < 0) {
				return;
			}

			if(c1grdFiles[c1grdFiles.Row, "fileName"] != null) {
				this.lblMsgResources.ForeColor = Color.DarkBlue;
				this.lblMsgResources.Text = "Selected: " + c1grdFiles[c1grdFiles.Row, "fileName"].ToString();
				this.lblMsgResources.Visible = true;
			}
		}

		private void cmdSaveFile_Click(object sender, EventArgs e) {
			try {
				this.HideMsgLbls();
				//Download file
				DownloadFile(true);
			}
			catch(Exception exs) {
				this.lblErrorMsg.Visible = true;
				myLog.Error("cmdSaveFile_Click failed.", exs);
			}
		}

		private void fg_MouseMove(object sender, MouseEventArgs e) {
			try {
				string textFound=string.Empty;

				C1FlexGrid fg=(C1FlexGrid)sender;

				// A MouseRow of 0 or less (the top row or outside any row) leaves textFound empty,
				// which clears the tooltip.
				if(fg.MouseRow > 0 && fg[fg.MouseRow, fg.MouseCol] != null) {
					textFound = fg[fg.MouseRow, fg.MouseCol].ToString();
				}

				// The tooltip is set only when its text changes, so moving within one cell does
				// not reset it on every mouse move.
				if(!textFound.Equals(this.myIncidentPaneToolTip.GetToolTip(fg)))
					this.myIncidentPaneToolTip.SetToolTip(fg, textFound);

			}
			catch(Exception ex) {
				this.lblErrorMsg.Visible = true;
				myLog.Error("fg_MouseMove failed.", ex);
			}
		}
		#endregion file zone

		#region participants zone
		private void c1grdUsers_Click(object sender, EventArgs e) {	
		}
		#endregion participants zone


		#endregion

		private void IncidentPane_Resize(object sender, System.EventArgs e) {
			AdjustTabWidth();
		}

		private void control_Enter(object sender, System.EventArgs e) {
			// A red info label is treated as an error, and entering a control clears the message
			// labels.
			if(lblMsgInfo.ForeColor == Color.Red) {
				HideMsgLbls();
			}
		}

		#region Chat Tab Members

		private void myRoomList_SelectionChanged(object sender, System.EventArgs e) {
			try {
				// Room selection enables buttons only after the incident has been joined.
				if (this.IncidentJoinStatus != JoinStatus.Joined) {
					return;
				}
				// If the selection is null the method returns and leaves cmdOpenRoom as it was.
				if (myRoomList.SelectedRoom != null)
					this.cmdOpenRoom.Enabled = true;
				else
					return;

				IncidentRoomExtendedProfile selectedRoomProfile = myRoomList.SelectedRoom as IncidentRoomExtendedProfile;
				// Any room whose name contains "Main Room" can never be deleted here. For other
				// rooms, the owner and role check decides.
				if(!selectedRoomProfile.IncidentRoom.incidentRoomName.Contains("Main Room"))
					this.cmdDeleteRoom.Enabled = HasRoomDeletePermissions(selectedRoomProfile.IncidentRoom.incidentRoomId);
				else
					this.cmdDeleteRoom.Enabled = false;

			} catch (Exception ex) {
				lblErrorMsg.Visible = true;
				myLog.Error("Unable to select room", ex);
			}
		}

		private void myRoomList_Load(object sender, System.EventArgs e) {
			Console.WriteLine("Load");
		}

		#endregion Chat Tab Members

		protected ChatRoomType getIncidentRoomType(IncidentRoom incidentRoom) {
			// Only an exact, case-sensitive match gives Joint. For example, "Joint" gives Joint,
			// while "joint" or null-free other text falls back to Incident.
			ChatRoomType incidentRoomType = ChatRoomType.Incident;
			if (incidentRoom.roomType.Equals(ChatRoomType.Joint.ToString()))
				incidentRoomType = ChatRoomType.Joint;
			return incidentRoomType;
		}

		private void myMapWindow_MarkerSet() {
			try {
				// The flag tells pictureBoxMiniMap_Click to submit the incident once the map
				// dialog closes.
				myMarkerSetButNotSavedFlag = true;
				txtLatitude.Text = Convert.ToString(myNewGMapWindow.MarkerLocation.Latitude1);
				txtLongitude.Text = Convert.ToString(myNewGMapWindow.MarkerLocation.Longitude1);
				myIncidentProfile.latitude = Convert.ToString(myNewGMapWindow.MarkerLocation.Latitude1);
				myIncidentProfile.longitude = Convert.ToString(myNewGMapWindow.MarkerLocation.Longitude1);
				// The server location is updated before the region lookup, and both use the
				// profile's string coordinates just set.
				IncidentManager.GetInstance().UpdateIncidentLocation(myIncidentProfile.incident.incidentId , myIncidentProfile.latitude, myIncidentProfile.longitude);
				
				// The region found for the coordinates becomes the incident's location id, and the
				// combo box shows it.
				myIncidentProfile.incident.incidentLocationId = LocationManager.GetInstance().GetRegionByCoordinates(myIncidentProfile.latitude, myIncidentProfile.longitude); 
				c1cboLocation.SelectedValue = myIncidentProfile.incident.incidentLocationId;;
				// processMiniMap reads the profile coordinates set above, so it must run after
				// them.
				processMiniMap();

				// Update map for changes in Incidents. Such as the incident just set.
				myNewGMapWindow.IncidentLayerHashtable = IncidentManager.GetInstance().Incidents;

			} catch (Exception ex) {
				lblErrorMsg.Visible = true;
				myLog.Error("Error setting marker", ex);
			}						
		}
		
		private void textBox1_Click(object sender, System.EventArgs e) {
			Popup addrControl = new Popup(new DisplayAddressControl(ref myIncidentProfile));
		}
		
		private void flowLayoutPanelLanes_Click(object sender, System.EventArgs e) {
			try {
				ShowLaneEditorDialog();
			} catch (Exception exs) {
				lblErrorMsg.Visible = true;
				myLog.Error("An error has occurred in flowLayoutPanelLanes_Click. See inner exceptions for details", exs);
			}
		}
		
		//This is called from flowLayoutPanelLanes_Click and cmbLaneStatus_Click.
		private void ShowLaneEditorDialog() {
			// The form is declared outside the try so the finally block can dispose it even when
			// an exception occurs.
			frmFenteTix myFrmLaneEditor = null;
			try {
				if (myLanesLayoutAndStatusInfo == null)
					myLanesLayoutAndStatusInfo = new LaneConfigData();

				
				//see which lane the incident is based upon
				LaneConfigEnums.enLaneDirection laneDirection = LaneConfigEnums.enLaneDirection.NOT_SET;
				// The first control that is neither a separator nor a gap sets the direction. An
				// empty panel leaves it NOT_SET. Every control is cast to LaneButton, and a failed
				// cast reaches the caller's catch.
				foreach (LaneButton lb in flowLayoutPanelLanes.Controls) {
					if ((lb.LaneType != LaneButton.enLaneTypes.LANE_SEPARATOR) && (lb.LaneType !=LaneButton.enLaneTypes.SPACE_BETWEEN_LANES)){
						laneDirection = LanesConfigUtilities.GetSimplifiedLaneDirectionByLaneImageName(lb);
						break;				
					}
				}				

				// The exit state is reset so that a SAVE_SET left over from an earlier editor
				// session is not applied again.
				myLanesLayoutAndStatusInfo.LanesEditorExitState = LaneConfigEnums.enRequestedAction.NONE;
				myLanesLayoutAndStatusInfo.RoadOrientationIndex = -1;
				myLanesLayoutAndStatusInfo.LanesLayout = LanesConfigUtilities.GetCurLanesSnapshot(flowLayoutPanelLanes);

				LaneConfigEnums.enDirectionMode curRoadFormat = LanesConfigUtilities.GetRoadFormat(flowLayoutPanelLanes);
				// A single-direction road has one orientation text. If the uni text box is visible
				// it is used; otherwise the left or right box is chosen by lane direction. With
				// NOT_SET, RoadOrientationSingle keeps its earlier value.
				if (curRoadFormat == LaneConfigEnums.enDirectionMode.SINGLE) {
					myLanesLayoutAndStatusInfo.RoadFormat = LaneConfigEnums.enDirectionMode.SINGLE;
					myLanesLayoutAndStatusInfo.RoadOrientationLeft = "";
					myLanesLayoutAndStatusInfo.RoadOrientationRight = "";
				
					if (laneDirection == LaneConfigEnums.enLaneDirection.RIGHT) {
						if (txtRoadDirectionUni.Visible)
							myLanesLayoutAndStatusInfo.RoadOrientationSingle = txtRoadDirectionUni.Text.ToLower();
						else
							myLanesLayoutAndStatusInfo.RoadOrientationSingle = txtRoadDirectionRight.Text.ToLower();
					} else if(laneDirection == LaneConfigEnums.enLaneDirection.LEFT) {
						if (txtRoadDirectionUni.Visible)
							myLanesLayoutAndStatusInfo.RoadOrientationSingle = txtRoadDirectionUni.Text.ToLower();
						else
							myLanesLayoutAndStatusInfo.RoadOrientationSingle = txtRoadDirectionLeft.Text.ToLower();
					}
			
				} else if (curRoadFormat == LaneConfigEnums.enDirectionMode.OPPOSING) {
					myLanesLayoutAndStatusInfo.RoadFormat = LaneConfigEnums.enDirectionMode.OPPOSING;
					myLanesLayoutAndStatusInfo.RoadOrientationSingle = "";
					myLanesLayoutAndStatusInfo.RoadOrientationLeft = txtRoadDirectionLeft.Text.ToLower();
					myLanesLayoutAndStatusInfo.RoadOrientationRight = txtRoadDirectionRight.Text.ToLower();
				}

				// A panel that already holds lanes opens the light editor. An empty panel opens
				// the full editor.
				if (flowLayoutPanelLanes.Controls.Count>0)
					myFrmLaneEditor = new frmLaneEditorLight(myLanesLayoutAndStatusInfo);
				else
					myFrmLaneEditor = new frmLaneEditor(myLanesLayoutAndStatusInfo);

				if (myFrmLaneEditor != null) {
					myFrmLaneEditor.ShowDialog(this);

					// The editor's returned data replaces the local copy whether or not it was
					// saved.
					if (myFrmLaneEditor.LanesLayoutAndStatusInfo!=null) {
						myLanesLayoutAndStatusInfo=myFrmLaneEditor.LanesLayoutAndStatusInfo;

						if (myLanesLayoutAndStatusInfo.LanesEditorExitState == LaneConfigEnums.enRequestedAction.SAVE_SET) {
							ArrayList myLanesLayout=myLanesLayoutAndStatusInfo.LanesLayout;
							// A saved, non-empty layout rebuilds the panel without docking. An
							// empty saved layout clears the panel and docks it to Fill.
							if ((myLanesLayout!=null) && (myLanesLayout.Count>0)) {
								flowLayoutPanelLanes.Dock=System.Windows.Forms.DockStyle.None;
								//This will update the layout with the new settings and saved choices.
								ArrayList myLanesObjects=LanesConfigUtilities.GetLanesObjectsByLanesSnapshot(myLanesLayout, this.imageListLanesHalf, 32, 50);
								if (myLanesObjects!=null) {
									this.ShowLanesLocal(myLanesObjects);
								}

								AlignOrientationBar();
								// The XML is built from the editor's data, is written to the log
								// file and stored under the incident id, and is then kept as the
								// last retrieved layout after the modify request is submitted.
								string myLanesInfoXML = LanesConfigUtilities.GetLanesInfoXMLByLanesConfigData(myFrmLaneEditor.LanesLayoutAndStatusInfo);
								LanesConfigUtilities.LogToFile(myLanesInfoXML);
								// Log to file that will be Merge with Incident.
								LanesConfigUtilities.SaveLanesXMLPerIncidentID(myIncidentProfile.incident.incidentId, myLanesInfoXML);
								this.SubmitModifyIncident();
								this.myLastRetrievedLanesLayoutXML=myLanesInfoXML;
							} else {
								flowLayoutPanelLanes.Controls.Clear();
								flowLayoutPanelLanes.Dock=System.Windows.Forms.DockStyle.Fill;
							}
						} else {
							//see which lane the incident is based upon
							laneDirection = LaneConfigEnums.enLaneDirection.NOT_SET;
							foreach (LaneButton lb in flowLayoutPanelLanes.Controls) {
								if ((lb.LaneType != LaneButton.enLaneTypes.LANE_SEPARATOR) && (lb.LaneType !=LaneButton.enLaneTypes.SPACE_BETWEEN_LANES)){
									laneDirection = LanesConfigUtilities.GetSimplifiedLaneDirectionByLaneImageName(lb);
									break;				
								}
							}
						}
					}
				}
			} finally {
				// Disposal and this.Show() also run when an exception leaves the try, before it
				// reaches the calling click handler.
				if (myFrmLaneEditor != null) {
					myFrmLaneEditor.Dispose();
					myFrmLaneEditor=null;
				}
				this.Show();
			}
		}

		internal void pictureBoxMiniMap_Click(object sender, EventArgs e) {
			try {
				Location incidentLocation = new Location();

				// When either coordinate is missing or empty, only Latitude1 is set to 0 before
				// the map opens.
				if (myIncidentProfile.latitude == null || myIncidentProfile.longitude == null ||
					myIncidentProfile.latitude == "" || myIncidentProfile.longitude == "") {
					incidentLocation.Latitude1 = 0;
				} else {
					incidentLocation.Latitude1 = Convert.ToDouble(myIncidentProfile.latitude);
					incidentLocation.Longitude1 = Convert.ToDouble(myIncidentProfile.longitude);
				}

				// Any earlier map window is disposed before a new one is made.
				if (myNewGMapWindow!=null) {
					myNewGMapWindow.Dispose();
					myNewGMapWindow=null;
				}
				myNewGMapWindow=new NewGMapWindow (incidentLocation, IncidentManager.GetInstance().Incidents, true);
				// The handler is attached before the modal ShowDialog, so markers set while the
				// dialog is open update the pane.
				myNewGMapWindow.MarkerSet+=new MethodInvoker(myMapWindow_MarkerSet);
				myNewGMapWindow.ShowDialog();
				// The flag is set by myMapWindow_MarkerSet, so the incident is submitted only if a
				// marker was placed.
				if (myMarkerSetButNotSavedFlag) {
					SubmitModifyIncident();						
				}
				this.Show();

				// Uninstall event method
				myNewGMapWindow.MarkerSet-=new MethodInvoker(myMapWindow_MarkerSet);
			} catch(Exception ex) {
				// Failures here are logged at Debug level and do not show the error label.
				myLog.Debug("Minimap failed",ex);
			}
		}

		protected void checkAndUpdateLocation(bool newUpdate) {
			// Work is done only when the profile coordinates differ from the text boxes.
			if (myIncidentProfile.latitude != txtLatitude.Text ||
				myIncidentProfile.longitude != txtLongitude.Text) {
				// When newUpdate is true, progress uses the profile values and nothing is sent to
				// the server. Otherwise the text-box values are sent and shown. processMiniMap
				// still reads the profile's coordinates, which this method does not change.
				if (newUpdate) {
					setProgress(myIncidentProfile.latitude, myIncidentProfile.longitude);
				} else {
					IncidentManager.GetInstance().UpdateIncidentLocation(myIncidentProfile.incident.incidentId , txtLatitude.Text, txtLongitude.Text);
					setProgress(txtLatitude.Text, txtLongitude.Text);
				}
				processMiniMap();
			}
		}

		protected void processMiniMap() {
			WIGetMiniMap workItem;
			try {
				// With either coordinate missing, the image is cleared and no request is queued.
				if (String.IsNullOrEmpty(myIncidentProfile.latitude) || String.IsNullOrEmpty(myIncidentProfile.longitude)) {
					pictureBoxMiniMap.Image = null;
					myMiniMapRetrievalStatus = MiniMapRetrievalStatus.NotSet;
				} else {
					// The requested image matches the picture box size.
					workItem = new WIGetMiniMap(
						myIncidentProfile, 
						pictureBoxMiniMap.Width,
						pictureBoxMiniMap.Height,
						true, //zoom in
						3,
						1,
						2);

					//Subscribe to the event
					workItem.OnWorkItemComplete +=new WorkItem.WorkItemCompleteEventHandler(miniMapWorkItem_OnWorkItemComplete);
					workItem.OnWorkItemFailed +=new WorkItem.WorkItemFailedEventHandler(miniMapWorkItem_OnWorkItemFailed);
					// The key is the incident id followed by "miniMapWorkItem".
					workItem.Key=myIncidentProfile.incident.incidentId+"miniMapWorkItem";
					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
				}
			} catch (Exception e) {
				lblErrorMsg.Visible = true;
				myLog.Error("[IncidentPane][processMiniMap] Unable to handle drawing circle in center of location", e);
			}
		}

		private void miniMapWorkItem_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
			WIGetMiniMap.stWIGetMiniMapReturnValue workItemReturnValue = new WIGetMiniMap.stWIGetMiniMapReturnValue();

			// A null result leaves the image and status unchanged.
			if (e.Result != null) {		
				workItemReturnValue = ((WIGetMiniMap.stWIGetMiniMapReturnValue)(e.Result));

				// A result with no image clears the picture and resets the status to NotSet.
				if (workItemReturnValue.miniMap != null) {
					pictureBoxMiniMap.Image = workItemReturnValue.miniMap;
					myMiniMapRetrievalStatus = MiniMapRetrievalStatus.Received;
				} else {
					pictureBoxMiniMap.Image = null;
					myMiniMapRetrievalStatus = MiniMapRetrievalStatus.NotSet;
				}

				pictureBoxMiniMap.Visible = true;
				pictureBoxMiniMap.Invalidate();
			}
		}

		private void miniMapWorkItem_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
			// Failure sets the Error status and shows the error label, and the existing image
			// stays in place.
			myMiniMapRetrievalStatus = MiniMapRetrievalStatus.Error;
			lblErrorMsg.Visible = true;
			if (e.Exception != null)
				myLog.Error("[IncidentPane][miniMapWorkItem_OnWorkItemFailed]: ERROR: " + e.Exception.Message, e.Exception);
			else
				myLog.Error("[IncidentPane][miniMapWorkItem_OnWorkItemFailed]: ERROR: An error has occurred while retrieving minimap. No details were provided through the exception object.");
		}


		private void cmbLaneStatus_Click(object sender, System.EventArgs e) {
			try {
				ShowLaneEditorDialog();
			} catch (Exception exs) {
				lblErrorMsg.Visible = true;
				myLog.Error("An error has occurred in [IncidentPane][cmbLaneStatus_Click]. See inner exceptions for details", exs);
			}
		}
		
		
		
		private void lblCounty_Click(object sender, System.EventArgs e) {
			
		}

		private void cmbIncidentParticipants_Click(object sender, System.EventArgs e) {
			try {
				frmIncidentDetailsParticipants myFrmIncidentDetailsParticipants = new frmIncidentDetailsParticipants(myIncidentParticipantsArray);
				myFrmIncidentDetailsParticipants.ShowDialog(this);
				this.Show();
			} catch (Exception exs) {
				lblErrorMsg.Visible = true;
				myLog.Error("An error has occurred in [IncidentPane][cmbIncidentParticipants_Click]. See inner exceptions for details", exs);
			}
		}
		
		private void cmbIncidentFiles_Click(object sender, System.EventArgs e) {
			try {
				// The files form is created once and reused. On reuse it gets the current profile,
				// and IsJoined is true for either Joined or Join.
				if (myIncidentDetailsFilesForm == null) {
					myIncidentDetailsFilesForm = new frmIncidentDetailsFiles(myIncidentJoinStatus, myIncidentProfile);
				} else {
					myIncidentDetailsFilesForm.IncidentProfile = myIncidentProfile;
					if (myIncidentJoinStatus == JoinStatus.Joined || myIncidentJoinStatus == JoinStatus.Join) {
						myIncidentDetailsFilesForm.IsJoined = true;
					} else {
						myIncidentDetailsFilesForm.IsJoined = false;
					}
				}

				myIncidentDetailsFilesForm.ShowDialog(this);

				// The dialog can ask for a join, and that join is done after the dialog closes.
				if (myIncidentDetailsFilesForm.JoinRequired ) {
					JoinIncident(true);
				}

				// The form is disposed only while connected. After a disconnect it is kept and
				// reused on the next click.
				if (myLastKnownConnectionStatus != ConnectionStatus.Disconnected) {
					myIncidentDetailsFilesForm.Dispose();
					myIncidentDetailsFilesForm=null;
				}

				this.Show();
			} catch (Exception exs) {
				lblErrorMsg.Visible = true;
				myLog.Error("An error has occurred in [IncidentPane][cmbIncidentFiles_Click]. See inner exceptions for details", exs);
			}
		}
		
		private void cmbIncidentChat_Click(object sender, System.EventArgs e) {
			try {
				frmIncidentDetailsUsers myFrmIncidentDetailsUsers = new frmIncidentDetailsUsers(myIncidentJoinStatus, myIncidentProfile, myIncidentRoomsArray);
				myFrmIncidentDetailsUsers.ShowDialog(this);
				this.Show();
			} catch (Exception exs) {
				lblErrorMsg.Visible = true;
				myLog.Error("An error has occurred in [IncidentPane][cmbIncidentChat_Click]. See inner exceptions for details", exs);
			}
		}


		private void lblErrorMsg_VisibleChanged(object sender, EventArgs e) {
			// Each time the error label becomes visible, myErrorMessageTurnOffTimer is enabled.
			if(this.lblErrorMsg.Visible)
				this.myErrorMessageTurnOffTimer.Enabled = true;
		}

		private void lblErrorMsg_Click(object sender, EventArgs e) {
			this.lblErrorMsg.Hide();
		}

		private void c1grdIncidentLog_SelChange(object sender, EventArgs e) {
			try {
				if(this.c1grdIncidentLog.RowSel > -1) {
					// The previous highlight is cleared only if its index still exists, since rows
					// may have been removed since then.
					if(this.myLastSelectedRowIndex != -1 && this.myLastSelectedRowIndex < this.c1grdIncidentLog.Rows.Count)
						this.c1grdIncidentLog.Rows[this.myLastSelectedRowIndex].StyleNew.BackColor = Color.Empty;
					// A fixed blue background marks the selected row, and its index is stored so
					// the highlight can be cleared on the next change.
					this.c1grdIncidentLog.Rows[this.c1grdIncidentLog.RowSel].StyleNew.BackColor = Color.FromArgb(49, 106, 197);
					this.myLastSelectedRowIndex = this.c1grdIncidentLog.RowSel;
				}
			}
			catch(Exception ex) {
				this.lblErrorMsg.Visible = true;
				myLog.Error(ex.Message, ex);
			}
		}

		private void c1grdIncidentLog_RowColChange(object sender, EventArgs e) {
			// The flag makes the next click show a tooltip only after the current cell has
			// changed, so repeated clicks on one cell do not show it again.
			this.myLogCellChangedFlag = true;
		}


        private void c1grdIncidentLog_MouseClick(object sender, MouseEventArgs e) {
			try {
				
				if(this.myLogCellChangedFlag) {
					if(this.c1grdIncidentLog.RowSel > -1 && this.c1grdIncidentLog.ColSel > -1 && this.c1grdIncidentLog.Rows[this.c1grdIncidentLog.RowSel][this.c1grdIncidentLog.ColSel] != null) {
						string toolTipMessage = this.c1grdIncidentLog.Rows[this.c1grdIncidentLog.RowSel][this.c1grdIncidentLog.ColSel].ToString();
						if(!String.IsNullOrEmpty(toolTipMessage)) {
							bool showToolTip = false;

							// Tooltips are shown only for column 1.
							if(this.c1grdIncidentLog.ColSel == 1)
								showToolTip = true;

							if(showToolTip) {
								HitTestInfo hitInfo = this.c1grdIncidentLog.HitTest();

								// The previous tooltip is disposed so that only one log tooltip
								// exists at a time.
								if(this.myLastLogCellTootTip != null)
									this.myLastLogCellTootTip.Dispose();

								this.myLastLogCellTootTip = new ToolTip();
								this.myLastLogCellTootTip.IsBalloon = false;
								// Hit-test coordinates are offset by the log panel's location,
								// because the tooltip is shown relative to this pane.
								int xPosition = this.panelIncidentLog.Location.X + hitInfo.X;
								int yPosition = this.panelIncidentLog.Location.Y + hitInfo.Y;
								this.myLastLogCellTootTip.Tag = hitInfo;
								// The tooltip stays visible for ERROR_MSG_TURN_OFF_INTERVAL
								// milliseconds.
								this.myLastLogCellTootTip.Show(toolTipMessage, this, xPosition, yPosition, ERROR_MSG_TURN_OFF_INTERVAL);
							}
						}
					}
					// The flag is cleared even when no tooltip was shown.
					this.myLogCellChangedFlag = false;
				}
			}
			catch(Exception ex) {
				lblErrorMsg.Visible = true;
				myLog.Error("An error has occurred in [IncidentPane][c1grdIncidentLog_MouseClick]. See inner exceptions for details", ex);
			}
		}
	}
}
