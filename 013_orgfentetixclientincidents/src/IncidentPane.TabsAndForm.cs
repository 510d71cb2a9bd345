/*
 * Helpers for the incident pane that switch the Info, Details, Location and Resources tabs between
 * editable and read-only, and that react to incident refresh and modify events coming from
 * IncidentManager. A refresh event for this pane's incident replaces the stored profile, settles
 * the join status, rebuilds the type icons when the type list changed and then redraws the pane.
 * Before a modify request, the form is filled from user input or from the stored profile. Both
 * modify handlers unsubscribe themselves and the other handler, then return the pane to read-only
 * or edit status. Failures are caught, logged through myLog and shown through lblErrorMsg instead
 * of being rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;

using log4net;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using Keyoti.RapidSpell;

using org.fentetix.client.gui;
using org.fentetix.client.common;
using org.fentetix.client.file;
using org.fentetix.client.lanesconfig;
using org.fentetix.client.messaging;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using WSAddress = org.fentetix.client.ws.IncidentAPI.Address;
using SelectionModeEnum = C1.Win.C1List.SelectionModeEnum;

namespace org.fentetix.client.incidents
{
	public partial class IncidentPane : System.Windows.Forms.UserControl
	{
		#region Helper Functions
		/// <summary>
		/// Sets only ReadOnly, leaving Enabled as it is, so the text can still be read and
		/// selected.
		/// </summary>
		private void DisableInfoTabControls()
		{
			this.txtName.ReadOnly = true;
			this.txtDescr.ReadOnly = true;
			this.aytTxtMoreInfo.ReadOnly = true;
		}

		/// <summary>
		/// Sets only ReadOnly on the details controls; the matching enable method sets Enabled
		/// instead for the source boxes.
		/// </summary>
		private void DisableDetailsTabControls()
		{
			this.txtSource.ReadOnly = true;
			this.txtSubsource.ReadOnly = true;
			this.txtSourceId.ReadOnly = true;
            this.c1keepAlive.ReadOnly = true;
		}

		/// <summary>
		/// Sets only ReadOnly; EnableLocationTabControls clears ReadOnly and also sets Enabled, so
		/// it also recovers controls disabled elsewhere.
		/// </summary>
		private void DisableLocationTabControls()
		{
			this.c1cboLocation.ReadOnly = true;
			this.txtStreetNumber.ReadOnly = true;
			this.c1cboState.ReadOnly = true;
			this.c1cboStreetPrefix.ReadOnly = true;
			this.c1cboStreetSuffix.ReadOnly = true;
			this.c1cboStreetType.ReadOnly = true;
			this.c1cboCrossStreetPrefix.ReadOnly = true;
			this.c1cboCrossStreetSuffix.ReadOnly = true;
			this.c1cboCrossStreetType.ReadOnly = true;
			this.txtStreetName.ReadOnly = true;
			this.txtCity.ReadOnly = true;
			this.txtCrossStreetName.ReadOnly = true;
			this.txtLatitude.ReadOnly = true;
			this.txtLongitude.ReadOnly = true;
			this.txtZip.ReadOnly = true;
		}

		/// <summary>
		/// Blocks room and file actions and in-grid editing of the file list. Only the buttons and
		/// the room name box listed here are affected.
		/// </summary>
		private void DisableResourcesTab()
		{
			this.cmdOpenRoom.Enabled = false;
			this.cmdDeleteRoom.Enabled = false;
			this.cmdCreateRoom.Enabled = false;
			this.cmdAddFile.Enabled = false;
			this.cmdSaveFile.Enabled = false;
			this.cmdRemoveFile.Enabled = false;
			txtNewRoomName.ReadOnly = true;
            this.c1grdFiles.AllowEditing = false;            
		}

		/// <summary>
		/// Reverses DisableResourcesTab and also turns on cmdOpenFile, which the disable method
		/// does not touch.
		/// </summary>
		private void EnableResourcesTab()
		{
			this.cmdOpenRoom.Enabled = true;
			this.cmdDeleteRoom.Enabled = true;
			this.cmdCreateRoom.Enabled = true;
			this.cmdAddFile.Enabled = true;
			this.cmdOpenFile.Enabled = true;
			this.cmdSaveFile.Enabled = true;
			this.cmdRemoveFile.Enabled = true;
			txtNewRoomName.ReadOnly = false;
            this.c1grdFiles.AllowEditing = true;            
		}

		/// <summary>
		/// Makes only the name and more-info boxes editable; txtDescr keeps whatever read-only
		/// state it already had.
		/// </summary>
		private void EnableInfoTabControls()
		{
			this.txtName.ReadOnly = false;
			this.aytTxtMoreInfo.ReadOnly = false;
		}

		/// <summary>
		/// The three source text boxes get Enabled set but keep their ReadOnly value, so after
		/// DisableDetailsTabControls they stay read-only. Of the details controls, only the
		/// keep-alive combo becomes editable here.
		/// </summary>
		private void EnableDetailsTabControls()
		{
            this.txtSubsource.Enabled = true;
            this.txtSource.Enabled = true;
            this.txtSourceId.Enabled = true;
			this.c1keepAlive.Enabled = true;
			this.c1keepAlive.ReadOnly = false;
		}

		/// <summary>
		/// Sets both Enabled and ReadOnly on each location control, so it restores editing
		/// whichever way the control was locked before.
		/// </summary>
		private void EnableLocationTabControls()
		{
			this.c1cboLocation.Enabled = true;
			this.c1cboLocation.ReadOnly = false;
			this.txtStreetNumber.Enabled = true;
			this.txtStreetNumber.ReadOnly = false;
			this.c1cboState.Enabled = true;
			this.c1cboState.ReadOnly = false;
			this.c1cboStreetPrefix.Enabled = true;
			this.c1cboStreetPrefix.ReadOnly = false;
			this.c1cboStreetSuffix.Enabled = true;
			this.c1cboStreetSuffix.ReadOnly = false;
			this.c1cboStreetType.Enabled = true;
			this.c1cboStreetType.ReadOnly = false;
			this.c1cboCrossStreetPrefix.Enabled = true;
			this.c1cboCrossStreetPrefix.ReadOnly = false;
			this.c1cboCrossStreetSuffix.Enabled = true;
			this.c1cboCrossStreetSuffix.ReadOnly = false;
			this.c1cboCrossStreetType.Enabled = true;
			this.c1cboCrossStreetType.ReadOnly = false;
			this.txtStreetName.Enabled = true;
			this.txtStreetName.ReadOnly = false;
			this.txtCity.Enabled = true;
			this.txtCity.ReadOnly = false;
			this.txtCrossStreetName.Enabled = true;
			this.txtCrossStreetName.ReadOnly = false;
			this.txtLatitude.Enabled = true;
			this.txtLatitude.ReadOnly = false;
			this.txtLongitude.Enabled = true;
			this.txtLongitude.ReadOnly = false;
			this.txtZip.Enabled = true;
			this.txtZip.ReadOnly = false;
		}

		/// <summary>
		/// Refresh events arrive for every incident, so the handler does nothing until a profile is
		/// loaded, and ignores events whose incident ID differs from this pane's.
		/// </summary>
		private void IncidentPane_SingleIncidentRefreshed(object sender, IncidentProfileEventArgs e)
		{
            try
            {
                if (myIncidentProfile == null)
                {
                    return;
                }

                if (e.IncidentProfile.incident.incidentId != myIncidentProfile.incident.incidentId)
                {
                    return;
                }

                IncidentProfile = e.IncidentProfile;

                // Join status is resolved from IncidentManager only while it is still None; later
                // refreshes keep the status already set.
                if (IncidentJoinStatus == JoinStatus.None)
                {
                    if (IncidentManager.GetInstance().IsJoinedIncident(myIncidentProfile.incident.incidentId))
                    {
                        IncidentJoinStatus = JoinStatus.Joined;
                    }
                    else
                    {
                        IncidentJoinStatus = JoinStatus.NotJoined;
                    }
                }

                // The files box shows the number of resource profiles, or "0" when the profile has
                // none.
                if (IncidentProfile.resourceProfiles != null)
                {
                    this.cmbIncidentFiles.Text = myIncidentProfile.resourceProfiles.Length.ToString();
                }
                else
                {
                    this.cmbIncidentFiles.Text = "0";
                }

                string mainRoomID = myIncidentProfile.incident.defaultRoomId;

                // A pending Join on the main room becomes Joined once a refresh arrives.
                if (myMainRoomJoinStatus == JoinStatus.Join)
                {
                    this.MainRoomJoinStatus = JoinStatus.Joined;

                    if (mainRoomID != null && mainRoomID != string.Empty)
                    {
                        IncidentRoom mainIncidentRoom = new IncidentRoom();
                        mainIncidentRoom.incidentRoomName = myIncidentProfile.incident.incidentName + "-Main";
                        mainIncidentRoom.incidentRoomId = mainRoomID;
                        mainIncidentRoom.roomActivationTime = myIncidentProfile.incident.incidentActivationTime;
                        mainIncidentRoom.roomOwnerId = myIncidentProfile.incident.ownerId;
                        mainIncidentRoom.roomType = ChatRoomType.Incident.ToString();
                    }
                }
                // Icons are rebuilt only when the type ID list changed. The comparison is by
                // position, so a previous [A,B] against a new [B,A] triggers a rebuild. A
                // different length, or no previous list, also triggers a rebuild.
                if (e.IncidentProfile.incident.incidentTypes != null)
                {
                    bool updateTypeIcons = false;
                    if (myLastDisplayedTypesIDs != null)
                    {
                        if (myLastDisplayedTypesIDs.Length == e.IncidentProfile.incident.incidentTypes.Length)
                        {
                            for (int i = 0; i < e.IncidentProfile.incident.incidentTypes.Length; i++)
                            {
                                if (myLastDisplayedTypesIDs[i] != e.IncidentProfile.incident.incidentTypes[i])
                                {
                                    updateTypeIcons = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            updateTypeIcons = true;
                        }
                    }
                    else
                    {
                        updateTypeIcons = true;
                    }
                    if (updateTypeIcons)
                    {
                        // Keeps the new array itself as the reference for the next comparison.
                        myLastDisplayedTypesIDs = e.IncidentProfile.incident.incidentTypes;
                        this.flowLayoutPanelTypes.Controls.Clear();
                        foreach (string typeId in e.IncidentProfile.incident.incidentTypes)
                        {
                            this.DisplayIncidentTypeIcon(typeId);
                        }
                    }
                }
                else if (this.flowLayoutPanelTypes.Controls.Count > 0)
                {
                    // The incident no longer has types, so leftover icons from an earlier refresh
                    // are removed.
                    this.flowLayoutPanelTypes.Controls.Clear();
                }

                // Runs last, so the redraw sees the new profile and join status.
                DisplayIncidentProfile();
            }
            catch(Exception ex)
            {
                // Any failure during the refresh only shows the error label and logs; the pane
                // keeps whatever state it reached.
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_SingleIncidentRefreshed failed.", ex);
            }
        }

		/// <summary>
		/// Returns true as soon as any new room's Value matches column 1 of any row in
		/// c1LstSubrooms. Example: new rooms with values "r2" and "r9", against list rows whose
		/// column 1 holds "r1" and "r2", return true on "r2". An empty array returns false.
		/// </summary>
		private bool RoomStillExist(ListItem[] newRooms)
		{
			foreach (ListItem newRoom in newRooms)
			{
				for (int i = 0; i < c1LstSubrooms.ListCount; i++)
				{
					if(newRoom.Value == c1LstSubrooms.GetItemText(i, 1))
					{
						return true;
					}
				}
			}
			return false;
		}

        /// <summary>
        /// Applies the shared C1 styling. The users grid gets the presence image list on column 0
        /// and the discipline image list on column 3.
        /// </summary>
        internal void SetC1ControlsLook()
        {
            org.fentetix.client.gui.Utils.SetC1CboLook(c1cboLocation);
            org.fentetix.client.gui.Utils.SetC1CboLook(c1keepAlive);

			org.fentetix.client.gui.Utils.SetC1ListLook(c1LstSubrooms, SelectionModeEnum.Simple);

            org.fentetix.client.gui.Utils.SetC1GrdLook(c1grdFiles);

			org.fentetix.client.gui.Utils.SetC1GrdLook(c1grdUsers);
			org.fentetix.client.gui.Utils.AddC1GridImageList(c1grdUsers, presenceImages, 0);
			org.fentetix.client.gui.Utils.AddC1GridImageList(c1grdUsers, disciplineImages, 3);
		}
		
		/// <summary>
		/// Fills the name from the stored profile only when the caller left it null, so a name
		/// already taken from input wins.
		/// </summary>
		private void GetInfoFromProfile(ref IncidentForm incidentForm)
		{
			if(incidentForm.incidentName == null)
			{
				incidentForm.incidentName = myIncidentProfile.incident.incidentName;
			}
		}

		/// <summary>
		/// Copies the source, source ID, subsource and expiration from the stored profile
		/// unconditionally, overwriting any values already in the form.
		/// </summary>
		private void GetDetailsFromProfile(ref IncidentForm incidentForm)
		{
			incidentForm.source = myIncidentProfile.source;
            incidentForm.sourceId = myIncidentProfile.sourceId;
			incidentForm.subSource = myIncidentProfile.subSource;
			incidentForm.expiration = myIncidentProfile.expiration;
		}

		/// <summary>
		/// Copies the location tab into the form and returns true only if every field was read. On
		/// failure the form may already hold some of the new values, because fields are written one
		/// by one before the failing step.
		/// </summary>
		private bool GetLocationFromInput(ref IncidentForm incidentForm)
		{
			bool success = false;
			try
			{
			// An existing address object is reused and overwritten field by field; a new one is
			// created only when none is set.
			if(incidentForm.address == null)
			{
				incidentForm.address = new WSAddress();
			}
            // With no combo selection, the stored location ID is kept.
            if (c1cboLocation.SelectedValue != null)
            {
                incidentForm.incidentLocationId = c1cboLocation.SelectedValue.ToString();
            }
            else
            {
                incidentForm.incidentLocationId = myIncidentProfile.incident.incidentLocationId;
            }
            incidentForm.address.city = txtCity.Text.Trim();
            incidentForm.address.crossStreetName = txtCrossStreetName.Text.Trim();
            incidentForm.address.crossStreetPrefix = c1cboCrossStreetPrefix.Text.Trim();
            incidentForm.address.crossStreetSuffix = c1cboCrossStreetSuffix.Text.Trim();
            incidentForm.address.crossStreetType = c1cboCrossStreetType.Text.Trim();
            incidentForm.address.state = c1cboState.Text.Trim();
            incidentForm.address.streetName = txtStreetName.Text.Trim();
            // A blank street number becomes 0. Text such as "12a" throws FormatException, which is
            // logged with its own message. A value too large for int throws OverflowException,
            // which falls to the general catch. Either way the method returns false.
            incidentForm.address.streetNumber = txtStreetNumber.Text.Trim().Length > 0 ? int.Parse(txtStreetNumber.Text.Trim()) : 0;
            incidentForm.address.streetPrefix = c1cboStreetPrefix.Text.Trim();
            incidentForm.address.streetSuffix = c1cboStreetSuffix.Text.Trim();
            incidentForm.address.streetType = c1cboStreetType.Text.Trim();
            incidentForm.address.zip = txtZip.Text.Trim();
            // Blank latitude or longitude is sent as null rather than an empty string.
            incidentForm.latitude = txtLatitude.Text.Trim().Length > 0 ? txtLatitude.Text.Trim() : null;
            incidentForm.longitude = txtLongitude.Text.Trim().Length > 0 ? txtLongitude.Text.Trim() : null;

            success = true;
			}
			catch(FormatException e)
			{
                lblErrorMsg.Visible = true;
                myLog.Error(e.Message, e);
			}
			catch(Exception e)
			{
                lblErrorMsg.Visible = true;
                myLog.Error("GetLocationFromInput failed.", e);
			}
			return success;
		}

		/// <summary>
		/// Copies the location unchanged from the stored profile. A null address in the profile
		/// throws inside the try, so the method logs it and returns false.
		/// </summary>
		private bool GetLocationFromProfile(ref IncidentForm incidentForm)
		{
			bool success = false;
			try
			{
				incidentForm.incidentLocationId = myIncidentProfile.incident.incidentLocationId;

				if(incidentForm.address == null)
				{
					incidentForm.address = new WSAddress();
				}
				incidentForm.address.city = myIncidentProfile.address.city;
				incidentForm.address.crossStreetName = myIncidentProfile.address.crossStreetName;
				incidentForm.address.crossStreetPrefix = myIncidentProfile.address.crossStreetPrefix;
				incidentForm.address.crossStreetSuffix = myIncidentProfile.address.crossStreetSuffix;
				incidentForm.address.crossStreetType = myIncidentProfile.address.crossStreetType;
				incidentForm.address.state = myIncidentProfile.address.state;
				incidentForm.address.streetName = myIncidentProfile.address.streetName;
				incidentForm.address.streetNumber = myIncidentProfile.address.streetNumber;
				incidentForm.address.streetPrefix = myIncidentProfile.address.streetPrefix;
				incidentForm.address.streetSuffix = myIncidentProfile.address.streetSuffix;
				incidentForm.address.streetType = myIncidentProfile.address.streetType;
				incidentForm.address.zip = myIncidentProfile.address.zip;
				incidentForm.latitude = myIncidentProfile.latitude;
				incidentForm.longitude = myIncidentProfile.longitude;

				success = true;
			}
			catch(Exception e)
			{
                lblErrorMsg.Visible = true;
                myLog.Error("GetLocationFromProfile failed.", e);
			}
			return success;
		}

		/// <summary>
		/// Posts the more-info text only when it differs from the DETAILS_MORE_INFO_MSG
		/// placeholder. If no chat pane is open for the main room, the client joins the room, sends
		/// the message and leaves again. This way the message is delivered without the user staying
		/// in the room.
		/// </summary>
		private void UpdateMainChatWithInfo()
		{
			if (this.aytTxtMoreInfo.Text.Trim() != DETAILS_MORE_INFO_MSG)
			{
				string message = "Incident description updated: ";

                if (!MessageManager.GetInstance().PaneExists(MessageManager.GetInstance().CreateJabberEntityFromIncidentRoomID(myIncidentProfile.incident.defaultRoomId)))
                {
                    CMCFManager.GetInstance().CMM.JabberJoinRoom(myIncidentProfile.incident.defaultRoomId);
                    MessageManager.GetInstance().SendMessage(MessageManager.GetInstance().CreateJabberEntityFromIncidentRoomID(myIncidentProfile.incident.defaultRoomId), message + aytTxtMoreInfo.Text.Trim());
                    CMCFManager.GetInstance().CMM.JabberLeaveRoom(myIncidentProfile.incident.defaultRoomId);
                }
                else
                {
                    MessageManager.GetInstance().SendMessage(MessageManager.GetInstance().CreateJabberEntityFromIncidentRoomID(myIncidentProfile.incident.defaultRoomId), message + aytTxtMoreInfo.Text.Trim());
                }
			}
		}

		/// <summary>
		/// Removes both modify handlers so they do not fire on a later modify of any incident.
		/// Removing with a new delegate works because delegates compare equal by target and method.
		/// The pane then returns to Edit status and re-enables every tab page.
		/// </summary>
		private void EnableEditOnModifyIncidentFailure()
		{
			IncidentManager.GetInstance().ModifyIncidentCompleted -=new IncidentManager.ModifyIncidentCompletedEventHandler(IncidentPane_ModifyIncidentCompleted);
			IncidentManager.GetInstance().ModifyIncidentFailed -= new IncidentManager.ModifyIncidentFailedEventHandler(IncidentPane_ModifyIncidentFailed);
			DisplayStatus = IncidentDisplayStatus.Edit;
			this.c1DtpInfo.Enabled = true;
			this.c1DtpDetails.Enabled = true;
			this.c1DtpLocation.Enabled = true;
			this.c1DtpParticipants.Enabled = true;
			this.c1DtpResources.Enabled = true;
		}

		/// <summary>
		/// Flattens the profile's types into one ID array, each type followed by its subtypes.
		/// Example: T1 with subtypes S1 and S2, then T2, gives [T1, S1, S2, T2]. Returns null when
		/// the profile has no types or when reading them throws.
		/// </summary>
		private string[] GetIncidentTypesFromProfile()
		{
			string[] types = null;
			try
			{
				if (myIncidentProfile.incidentTypes != null)
				{
					ArrayList typeIDList = new ArrayList();
					foreach (IncidentType type in myIncidentProfile.incidentTypes)
					{
						typeIDList.Add(type.incidentTypeId);
						if(type.incidentSubType != null)
						{
							foreach (IncidentSubType subType in type.incidentSubType)
							{
								typeIDList.Add(subType.incidentTypeId);
							}
						}
					}
					types = new string[typeIDList.Count];
					typeIDList.CopyTo(types);
				}
			}
			catch(Exception e)
			{
                lblErrorMsg.Visible = true;
                myLog.Error("GetIncidentTypesFromProfile", e);
			}
			return types;
		}

		/// <summary>
		/// Reacts only to failures for this pane's incident, reopening editing and showing a "NOT
		/// SAVED" message.
		/// </summary>
		private void IncidentPane_ModifyIncidentFailed(object sender, IncidentProfileEventArgs e)
		{
			try
			{
				if(myIncidentProfile == null)
				{
					return;
				}

				if (e.IncidentProfile.incident.incidentId == myIncidentProfile.incident.incidentId)
				{
					EnableEditOnModifyIncidentFailure();
					this.DisplayMsg("Incident '" + myIncidentProfile.incident.incidentDisplayId + "' NOT SAVED.");
				}
			}
			catch(Exception ex)
			{
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_ModifyIncidentFailed failed.", ex);
			}
		}
	
		/// <summary>
		/// Handles a successful save of this pane's incident; events for other incidents are
		/// ignored.
		/// </summary>
		private void IncidentPane_ModifyIncidentCompleted(object sender, IncidentProfileEventArgs e)
		{
			try
			{
				if(myIncidentProfile == null)
				{
					return;
				}

				if (e.IncidentProfile.incident.incidentId != myIncidentProfile.incident.incidentId)
				{
					return;
				}

				// Makes this incident the active one only when the active ID is exactly the empty
				// string.
				if (IncidentManager.GetInstance().ActiveIncidentId == string.Empty)
				{
					IncidentManager.GetInstance().ActiveIncidentId = myIncidentProfile.incident.incidentId;
				}

				// Both handlers are removed here as well, so a success and a failure are never
				// handled twice for one request.
				IncidentManager.GetInstance().ModifyIncidentCompleted -= new IncidentManager.ModifyIncidentCompletedEventHandler(IncidentPane_ModifyIncidentCompleted);
				IncidentManager.GetInstance().ModifyIncidentFailed -= new IncidentManager.ModifyIncidentFailedEventHandler(IncidentPane_ModifyIncidentFailed);
				DisplayStatus = IncidentDisplayStatus.ReadOnly;
				this.cmdModifyDetails.Text = "Modify";
				this.cmdModifyInfo.Text = "Modify";
				this.cmdModifyLocation.Text = "Modify";
				this.c1DtpDetails.Enabled = true;
				this.c1DtpInfo.Enabled = true;
				this.c1DtpLocation.Enabled = true;

				// The saved profile now includes any map marker, so the unsaved-marker flag is
				// cleared.
				myMarkerSetButNotSavedFlag = false;

                Util.DisplayMessage("Incident Saved", "Incident '" + myIncidentProfile.incident.incidentDisplayId + "' saved.", WindowsMessageBoxType.InformationMessage);

				// Joining runs after the pane is back in read-only state and the user has been
				// told about the save.
				JoinIncident(true);
			}
			catch(Exception ex)
			{
                lblErrorMsg.Visible = true;
                myLog.Error("IncidentPane_ModifyIncidentCompleted failed.", ex);
			}
		}

		/// <summary>
		/// Returns the hosting docking tab page only when the pane's parent is a page named with
		/// this incident's ID. A null parent gives null. A parent of another type throws on the
		/// cast, which is logged, and null is returned.
		/// </summary>
		private C1.Win.C1Command.C1DockingTabPage GetIncidentDTPage()
		{
			C1.Win.C1Command.C1DockingTabPage page = null;
			try
			{
				page = (C1.Win.C1Command.C1DockingTabPage) this.Parent;
				if(page != null && page.Name == myIncidentProfile.incident.incidentId)
				{
					return page;
				}
			}
			catch(Exception ex)
			{
                lblErrorMsg.Visible = true;
                myLog.Error("GetIncidentDTPage failed.", ex);
			}
			return null;
		}

        /// <summary>
        /// The four delete buttons are enabled only when the logged-in user name equals the owner
        /// ID. C# string comparison is ordinal, so the match is case-sensitive.
        /// </summary>
        private void HandleDeleteButton(string ownerId)
        {
            if (CMCFManager.GetInstance().CMM.Username != ownerId)
            {
                cmdDeleteDetails.Enabled = false;
                cmdDeleteInfo.Enabled = false;
                cmdDeleteLocation.Enabled = false;
                cmdDeleteUsers.Enabled = false;
            }
            else
            {
                cmdDeleteDetails.Enabled = true;
                cmdDeleteInfo.Enabled = true;
                cmdDeleteLocation.Enabled = true;
                cmdDeleteUsers.Enabled = true;
            }
        }
		#endregion
	}
}
