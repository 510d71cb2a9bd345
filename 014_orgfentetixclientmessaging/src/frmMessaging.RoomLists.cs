/*
 * Keeps the messaging form's room listings current and turns the user's picks in them into open,
 * joined or deleted rooms. GetAllRooms snapshots the keys of both room lists, clears the two
 * "returned" flags and sets up private and public room fetches. Each fetch handler sets its own
 * flag and files its rooms into the list for their owner, striking their keys from the snapshot.
 * Whichever handler finds the other flag already set adds the incident rooms, removes rooms whose
 * keys are still in the snapshot and re-enables refresh. OpenChatRoom builds each chat tab;
 * CreateNewRoom runs it on the UI thread through Invoke.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using org.fentetix.client.directory;
using org.fentetix.client.gui;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws.ChatRoomAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.messaging.exceptions;
using org.fentetix.client.messaging.workItems;
using log4net;
using C1.Win.C1Command;
using log4net.Core;

namespace org.fentetix.client.messaging
{
	public partial class frmMessaging : frmWorkPane
	{
		/// <summary>
		/// Starts a refresh only when both earlier fetches have answered, so a click during a
		/// refresh does nothing. Both lists' keys go into myPreUpdateRoomList; any key still there
		/// once both fetches are done counts as a room that no longer exists.
		/// </summary>
		private void GetAllRooms()
		{
			try
			{
				if (myGetPrivateRoomsReturned && myGetPublicRoomsReturned)
				{
                    this.InvokeUpdateRoomsMessage("Refreshing...", false);

					myLog.Debug("Saving keys for all rooms currently visible before refresh.");
					// Hashtable.Add throws on a repeated key, so a key listed in both lists ends
					// up in the catch below; the flags are still set then, and no fetch is set up.
					myPreUpdateRoomList = new Hashtable();
					string[] otherAgenRoomKeys = myrlcOtherAgenGeneralList.GetKeys();
					string[] myAgenRoomKeys = myrlcGeneralList.GetKeys();
					string[] concatKeys = new string[myAgenRoomKeys.Length + otherAgenRoomKeys.Length];
					myAgenRoomKeys.CopyTo(concatKeys, 0);
					otherAgenRoomKeys.CopyTo(concatKeys, myAgenRoomKeys.Length);
					foreach (string key in concatKeys)
					{
						myPreUpdateRoomList.Add(key, null);
					}

					myLog.Debug("Getting all rooms...");
					// Each flag is cleared just before its work item is built, so a handler that
					// sets it again marks that fetch as answered.
					myGetPrivateRoomsReturned = false;
					WIGetPrivateRooms indexPrivateRoomsItem = new WIGetPrivateRooms(
						CMCFManager.GetInstance().CMM, 5, false,
						0);
					indexPrivateRoomsItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.WIGetPrivateRooms_OnWorkItemComplete);
					indexPrivateRoomsItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.WIGetPrivateRooms_OnWorkItemFailed);
					myGetPublicRoomsReturned = false;
					// Refresh stays disabled until the handler that finishes second turns it back
					// on.
					mybtnRefreshRooms.Enabled = false;
					WIGetPublicRooms indexPublicRoomsItem = new WIGetPublicRooms(
						CMCFManager.GetInstance().CMM, 5, false, 0);
					indexPublicRoomsItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.WIGetPublicRooms_OnWorkItemComplete);
					indexPublicRoomsItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.WIGetPublicRooms_OnWorkItemFailed);
					// The rooms are split by their owners' agency: they are asked for once my agency's users are known.
					myRoomWorkItems = new WorkItem[] { indexPrivateRoomsItem, indexPublicRoomsItem };
					// The work items are only kept in myRoomWorkItems here and are not added to
					// the work item queue.
					UpdateMyAgencyUsers();
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Failed to get all rooms.", ex);
			}
		}

		/// <summary>
		/// Handles the private room fetch; the public handler below mirrors it with
		/// ChatRoomType.Public.
		/// </summary>
		private void WIGetPrivateRooms_OnWorkItemComplete(Object sender, WorkItemEventArgs e)
		{
			try
			{
				myGetPrivateRoomsReturned = true;
				myLog.Debug("In WIGetPrivateRooms_OnWorkItemComplete");
				// This runs before this batch's rooms are added below, so any of their keys still
				// in the snapshot are removed from the lists now and then added again by the loop.
				if (myGetPublicRoomsReturned)
				{
					GetIncidentRooms();
					RemoveStaleRooms();
					InvokeUpdateRoomsMessage(string.Empty, false);
					myLog.Debug("Got public and private rooms in WIGetPrivateRooms_OnWorkItemComplete.");
                    mybtnRefreshRooms.Enabled = true;
				}
				// A result that is not a ChatRoom array is skipped, leaving every private key in
				// the snapshot for the next pruning.
				ChatRoom[] myRooms = (e.Result) as ChatRoom[];
				if (myRooms != null)
				{
					// Sorting by activation time ascending and then reversing puts the newest room
					// first: times 3, 1, 2 sort to 1, 2, 3 and reverse to 3, 2, 1. A room with no
					// activation time makes Value throw, and the catch ends the whole batch.
					Array.Sort(myRooms, delegate(ChatRoom room1, ChatRoom room2)
					                    {
					                    	return room1.roomActivationTime.Value.CompareTo(room2.roomActivationTime.Value);
					                    });
					Array.Reverse(myRooms);

					foreach (ChatRoom aChatRoom in myRooms)
					{
						aChatRoom.roomName = UnescapeApostrophe(aChatRoom.roomName);

						// roomOwnerCheck on the owner id picks the list: true files the room under
						// myrlcGeneralList, false under myrlcOtherAgenGeneralList.
						if (roomOwnerCheck(aChatRoom.roomOwnerId))
						{
							this.myrlcGeneralList.AddRoom(aChatRoom.roomName, ChatRoomType.Private, aChatRoom.numberOfUser.ToString(), aChatRoom);
						}
						else
						{
							this.myrlcOtherAgenGeneralList.AddRoom(aChatRoom.roomName, ChatRoomType.Private, aChatRoom.numberOfUser.ToString(), aChatRoom);
						}

						// Keys from both lists are struck from the snapshot, so the room is not
						// treated as stale whichever list showed it before the refresh.
						string otherAgenMyAgenKey = myrlcOtherAgenGeneralList.CreateKey(aChatRoom.roomName, ChatRoomType.Private);
						if (this.myPreUpdateRoomList.Contains(otherAgenMyAgenKey))
						{
							this.myPreUpdateRoomList.Remove(otherAgenMyAgenKey);
						}

						string myAgenMyAgenKey = myrlcGeneralList.CreateKey(aChatRoom.roomName, ChatRoomType.Private);
						if (this.myPreUpdateRoomList.Contains(myAgenMyAgenKey))
						{
							this.myPreUpdateRoomList.Remove(myAgenMyAgenKey);
						}
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Exception on get private rooms workitem complete.", ex);
			}
		}

		/// <summary>
		/// A failed fetch still counts as answered, so the other handler can finish the refresh and
		/// re-enable the button.
		/// </summary>
		private void WIGetPrivateRooms_OnWorkItemFailed(Object sender, WorkItemEventArgs e)
		{
			try
			{
				myGetPrivateRoomsReturned = true;
				myLog.Debug("In WIGetPrivateRooms_OnWorkItemFailed");
				// Nothing of this type was struck from the snapshot, so pruning here removes every
				// room of this type that was listed before the refresh.
				if (myGetPublicRoomsReturned)
				{
					GetIncidentRooms();
					RemoveStaleRooms();
                    mybtnRefreshRooms.Enabled = true;
				}
				// The failure text stays shown; unlike the completion path, the message is not
				// cleared.
				InvokeUpdateRoomsMessage("Get private room list failed.", e.Exception, true);
				myLog.Debug("Get private rooms failed: " + e.ErrorDescr, e.Exception);
			}
			catch (Exception ex)
			{
				myLog.Error("Exception on get private rooms workitem failed.", ex);
			}
		}

		private void WIGetPublicRooms_OnWorkItemComplete(Object sender, WorkItemEventArgs e)
		{
			try
			{
				myGetPublicRoomsReturned = true;
				myLog.Debug("In WIGetPublicRooms_OnWorkItemComplete");
				if (myGetPrivateRoomsReturned)
				{
					GetIncidentRooms();
					RemoveStaleRooms();
					InvokeUpdateRoomsMessage(string.Empty, false);
					myLog.Debug("Got public and private rooms in WIGetPublicRooms_OnWorkItemComplete.");
                    mybtnRefreshRooms.Enabled = true;
				}
				ChatRoom[] myRooms = (e.Result) as ChatRoom[];
				if (myRooms != null)
				{
					Array.Sort(myRooms, delegate(ChatRoom room1, ChatRoom room2)
					                    {
					                    	return room1.roomActivationTime.Value.CompareTo(room2.roomActivationTime.Value);
					                    });
					Array.Reverse(myRooms);

					foreach (ChatRoom aChatRoom in myRooms)
					{
                        aChatRoom.roomName = UnescapeApostrophe(aChatRoom.roomName);

						if (roomOwnerCheck(aChatRoom.roomOwnerId))
						{
							this.myrlcGeneralList.AddRoom(aChatRoom.roomName, ChatRoomType.Public, aChatRoom.numberOfUser.ToString(), aChatRoom);
						}
						else
						{
							this.myrlcOtherAgenGeneralList.AddRoom(aChatRoom.roomName, ChatRoomType.Public, aChatRoom.numberOfUser.ToString(), aChatRoom);
						}

						string otherAgenMyAgenKey = myrlcOtherAgenGeneralList.CreateKey(aChatRoom.roomName, ChatRoomType.Public);
						if (this.myPreUpdateRoomList.Contains(otherAgenMyAgenKey))
						{
							this.myPreUpdateRoomList.Remove(otherAgenMyAgenKey);
						}

						string myAgenMyAgenKey = myrlcGeneralList.CreateKey(aChatRoom.roomName, ChatRoomType.Public);
						if (this.myPreUpdateRoomList.Contains(myAgenMyAgenKey))
						{
							this.myPreUpdateRoomList.Remove(myAgenMyAgenKey);
						}
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Exception on get public rooms workitem complete.", ex);
			}
		}

		private void WIGetPublicRooms_OnWorkItemFailed(Object sender, WorkItemEventArgs e)
		{
			try
			{
				myGetPublicRoomsReturned = true;
				myLog.Debug("In WIGetPublicRooms_OnWorkItemFailed");
				if (myGetPrivateRoomsReturned)
				{
					GetIncidentRooms();
					RemoveStaleRooms();
                    mybtnRefreshRooms.Enabled = true;
				}
				InvokeUpdateRoomsMessage("Get public room list failed.", e.Exception, true);
				myLog.Debug("Get public rooms failed: " + e.ErrorDescr, e.Exception);
			}
			catch (Exception ex)
			{
				myLog.Error("Exception on get public rooms workitem failed.", ex);
			}
		}

		/// <summary>
		/// Incident rooms come from MessageManager's cached list rather than a fetch. They only
		/// ever go into myrlcGeneralList, keyed by display id and type.
		/// </summary>
		private void GetIncidentRooms()
		{
			try
			{
				IncidentRoomExtendedProfile[] incidentRooms = MessageManager.GetInstance().incidentRooms;
				if (incidentRooms != null)
				{
					foreach (IncidentRoomExtendedProfile iERP in incidentRooms)
					{
                        ChatRoomType roomType = ChatRoomType.Incident;

                        // The profile's type string is compared with the enum name; any other
                        // string leaves the room as Incident.
                        if (iERP.IncidentRoom.roomType.Equals(ChatRoomType.PrivateIncident.ToString()))
                        {
                            roomType = ChatRoomType.PrivateIncident;
                        }

                        // The profile itself is stored as the list item; selection and join code
                        // tell it apart from a ChatRoom by its type.
                        this.myrlcGeneralList.AddRoom(iERP.IncidentRoomDisplayID, roomType, iERP.IncidentRoom.numberOfUser.ToString(), iERP);

						string myAgenMyAgenKey = myrlcGeneralList.CreateKey(iERP.IncidentRoomDisplayID, roomType);
						if (this.myPreUpdateRoomList.Contains(myAgenMyAgenKey))
						{
							this.myPreUpdateRoomList.Remove(myAgenMyAgenKey);
						}
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Could not pull list of incident rooms and generate listing in myrlcGeneralList.", ex);
			}
		}

        private void mybtnRefreshRooms_Click(object sender, EventArgs e)
        {
            this.GetAllRooms();
        }

        private void mybtnRefreshOtherAgenRooms_Click(object sender, EventArgs e)
        {
            this.GetAllRooms();
        }

		/// <summary>
		/// Removes every snapshot key that no fetch or incident room claimed, from both lists,
		/// because the key does not say which list holds it.
		/// </summary>
		private void RemoveStaleRooms()
		{
			try
			{
				foreach (String roomKey in myPreUpdateRoomList.Keys)
				{
					// Each key has its own try, so one failed removal is logged without stopping
					// the others.
					try
					{
						myrlcGeneralList.RemoveRoomByKey(roomKey);
						myrlcOtherAgenGeneralList.RemoveRoomByKey(roomKey);
					}
					catch (Exception ex)
					{
						myLog.Error("Failed to remove room with key " + roomKey + " from rooms listing.", ex);
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Failed to traverse stale rooms list.", ex);
			}
		}

		/// <summary>
		/// Sets the buttons from the selected item's type and owner. The join button always reads
		/// "Open"; only an empty or unknown selection disables it.
		/// </summary>
		private void myrlcGeneralList_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				object selectedRoom = myrlcGeneralList.SelectedRoom;
				ChatRoom chatRoomSelection = selectedRoom as ChatRoom;
				IncidentRoomExtendedProfile incidentRoomSelection = selectedRoom as IncidentRoomExtendedProfile;
				if (chatRoomSelection != null)
				{
					// Only the owner may delete a chat room, and may invite only when its parsed
					// type is Private; a public room owned by the user can be deleted but not
					// invited to.
					if(chatRoomSelection.roomOwnerId == CMCFManager.GetInstance().CMM.Username)
					{
						mybtnInvite.Enabled = MessageManager.ParseChatRoomType(chatRoomSelection.roomType) == ChatRoomType.Private;
						mybtnDeleteRoom.Enabled = true;
					}
					else
					{
						mybtnInvite.Enabled = false;
						mybtnDeleteRoom.Enabled = false;
					}
					mybtnJoinRoom.Text = "Open";
					mybtnJoinRoom.Enabled = true;
				}
				else if (incidentRoomSelection != null)
				{
					// Incident rooms are never deleted from here. Invite opens only when the user
					// owns the room and its type string names PrivateIncident.
					mybtnDeleteRoom.Enabled = false;
					mybtnInvite.Enabled = false;
					if (incidentRoomSelection.IncidentRoom.roomOwnerId == CMCFManager.GetInstance().CMM.Username)
					{
						mybtnInvite.Enabled = incidentRoomSelection.IncidentRoom.roomType == ChatRoomType.PrivateIncident.ToString();
					}
					mybtnJoinRoom.Text = "Open";
					mybtnJoinRoom.Enabled = true;
				}
				else
				{
					mybtnInvite.Enabled = false;
					mybtnDeleteRoom.Enabled = false;
					mybtnJoinRoom.Text = "Open";
					mybtnJoinRoom.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Error on room listing selection change.", ex);
			}
		}

		/// <summary>
		/// Double-click joins the selection exactly as the join button does.
		/// </summary>
		private void myrlcGeneralList_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				ChatRoom chatRoomSelection = myrlcGeneralList.SelectedRoom as ChatRoom;
				IncidentRoomExtendedProfile incidentRoomSelection = myrlcGeneralList.SelectedRoom as IncidentRoomExtendedProfile;
				if(chatRoomSelection != null)
				{
					JoinChatRoom(chatRoomSelection);
				}
				else if (incidentRoomSelection != null)
				{
					JoinIncidentRoom(incidentRoomSelection);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Error on room list double click.", ex);
			}
		}

		private void getMembers_OnWorkItemFailed(Object sender, WorkItemEventArgs e)
		{
			throw e.Exception;
		}

		/// <summary>
		/// Lists the invitees as plain lines, one id per line after "Invited:", e.g. users a and b
		/// give "Invited:", " a", " b". The cast throws if Result is not a User array, and a null
		/// array makes the loop throw; no catch here.
		/// </summary>
		private void getMembers_OnWorkItemComplete(Object sender, WorkItemEventArgs e)
		{
			StringBuilder htmlBuffer = new StringBuilder();
			htmlBuffer.Append("Invited:");
			htmlBuffer.Append(Environment.NewLine);
			User[] invitees = (User[])e.Result;
			foreach(User invitee in invitees)
			{
				htmlBuffer.Append(" " + invitee.userId);
				htmlBuffer.Append(Environment.NewLine);
			}
			MessageBox.Show(this, htmlBuffer.ToString(), "Room Invitees");
		}

		/// <summary>
		/// The confirmation comes first and defaults to No; for a selection that is not a ChatRoom,
		/// a Yes does nothing, so incident rooms are never deleted.
		/// </summary>
		private void mybtnDeleteRoom_Click(object sender, EventArgs e)
		{
			object selectedRoom = myrlcGeneralList.SelectedRoom;
			ChatRoom chatRoomSelection = selectedRoom as ChatRoom;
			DialogResult deleteMessageQuestion = MessageBox.Show("Are you sure you want to delete room",
			                                                     "Delete Room?", MessageBoxButtons.YesNo,
			                                                     MessageBoxIcon.Question,
			                                                     MessageBoxDefaultButton.Button2);

			if (deleteMessageQuestion == DialogResult.No)
			{
				// Quit if user chooses not to delete
				return;
			}

			if (chatRoomSelection != null)
			{
				WIDeleteRoom deleteRoom = new WIDeleteRoom(chatRoomSelection, CMCFManager.GetInstance().CMM, 5, false, 0);
				deleteRoom.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiDeleteRoom_OnWorkItemComplete);
				deleteRoom.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiDeleteRoom_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(deleteRoom);
				// The list is updated as soon as the delete is queued, before any result.
				// Completion then removes the room by name and type, and failure adds it back.
				myrlcGeneralList.ShowDeletingRoom(chatRoomSelection.roomName, MessageManager.ParseChatRoomType(chatRoomSelection.roomType), chatRoomSelection.numberOfUser.ToString(), chatRoomSelection);
			}
		}

		private void wiDeleteRoom_OnWorkItemComplete(Object sender, WorkItemEventArgs e)
		{
			try
			{
				this.InvokeUpdateRoomsMessage(string.Empty, false);
				myLog.Debug("Delete room workitem completed.");
				// The removal uses the room the work item returns, not the current selection,
				// which may have changed meanwhile.
				ChatRoom deletedRoom = (e.Result) as ChatRoom;
				if (deletedRoom != null)
				{
					ChatRoomType deleteType = MessageManager.ParseChatRoomType(deletedRoom.roomType);
					myrlcGeneralList.RemoveRoom(deletedRoom.roomName, deleteType);
				}
				else
				{
					this.InvokeUpdateRoomsMessage("Room not returned from delete workitem, cannot delete.", true);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Exception on delete room workitem complete.", ex);
			}
		}

		private void wiDeleteRoom_OnWorkItemFailed(Object sender, WorkItemEventArgs e)
		{
			try
			{
				// Only a DeleteRoomWIException carries the room, so other failures leave the list
				// as ShowDeletingRoom left it.
				DeleteRoomWIException deleteRoomEx = (e.Exception as DeleteRoomWIException);
				if (deleteRoomEx != null)
				{
					ChatRoom deleteRoom = deleteRoomEx.ChatRoom;
					if (deleteRoom != null)
					{
						// The room is added back with its parsed type and user count.
						myrlcGeneralList.AddRoom(deleteRoom.roomName, MessageManager.ParseChatRoomType(deleteRoom.roomType), deleteRoom.numberOfUser.ToString(), deleteRoom);
					}
				}
				this.InvokeUpdateRoomsMessage("Delete room failed.", e.Exception, true);
				myLog.Debug("Delete room workitem failed: " + e.ErrorDescr, e.Exception);
			}
			catch (Exception ex)
			{
				myLog.Error("Exception on delete room workitem failed.", ex);
			}
		}

		/// <summary>
		/// Each time the form is shown, the Messaging button's alert is turned off.
		/// </summary>
		private void frmMessaging_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible == true)
			{
				WorkPaneManager.GetInstance().TurnOffAlert(ButtonTypes.Messaging);
			}
		}

		/// <summary>
		/// Opens a blank tab with no room name and type NotSet, then hooks its docking, leave and
		/// archive buttons to MessageManager.
		/// </summary>
		private void cmdTest_Click(object sender, EventArgs e)
		{
			ChatRoomControl chatRoom = OpenChatRoom(null, MessagingTypes.NotSet);
			chatRoom.DockingButtonClicked += MessageManager.GetInstance().chatRoom_DockingButtonClicked;
			chatRoom.LeaveButtonClicked += MessageManager.GetInstance().chatRoom_LeaveButtonClicked;
			chatRoom.ShowArchiveButtonClicked += MessageManager.GetInstance().chatControl_ShowArchiveButtonClicked;
		}

		/// <summary>
		/// Builds a chat tab by creating a frmMessagePane just to take its docking tab page and
		/// chat control, moving the page into this form's dock and then disposing the pane. The
		/// page must be reparented before Close and Dispose, because disposing a form disposes the
		/// controls it still contains. On an exception the catch logs it; the result is null if the
		/// failure came before the control was taken, else the partly set up control.
		/// </summary>
		private ChatRoomControl OpenChatRoom(string roomName, MessagingTypes chatType)
		{
			ChatRoomControl chatRoomCntrl = null;

			try
			{
				myLog.Debug("OpenChatRoom (" + roomName + ")");

				frmMessagePane msgPane = new frmMessagePane(false, true, false, false);
				WorkPaneManager.GetInstance().SizeWorkPaneToScreen(msgPane);
				msgPane.Size = this.Size;
				msgPane.ChatType = chatType;

				C1.Win.C1Command.C1DockingTabPage messagePage = msgPane.c1DtpChat;
				messagePage.Visible = false;

				chatRoomCntrl = msgPane.ChatRoom;
				msgPane.DisownChatRoom();

				// The tab count before adding makes the name suffix: with two tabs open the page
				// and control names get "2" appended, and an unnamed room's tab reads "Page2" with
				// entry box name "Entry_Box_Page2".
				string pageNum = c1DockingTabMessagePanes.TabCount.ToString();
				messagePage.Name = messagePage.Name + pageNum;
				// A null or blank room name falls back to the numbered page text; a real name is
				// trimmed first.
				if (roomName != null && roomName.Trim().Length > 0)
				{
					messagePage.Text = roomName.Trim();
				}
				else
				{
					messagePage.Text = "Page" + pageNum;
				}
				chatRoomCntrl.EntryBoxName = "Entry_Box_" + messagePage.Text;

				// The logged number is one past the current count, i.e. the position the new page
				// will take.
				myLog.Debug("Adding page number " + (this.c1DockingTabMessagePanes.TabPages.Count + 1) + " to messages dock.");

				//This flag is set so that the parent windows docking button doesn't pop up when the page is added.
				myAddingMessageControl = true;
				messagePage.Parent = this.c1DockingTabMessagePanes;
				myAddingMessageControl = false;

				this.CheckIfDockEmpty();

				myLog.Debug("Page added.");

				msgPane.Close();
				msgPane.Dispose();
				chatRoomCntrl.Name = chatRoomCntrl.Name + pageNum;

				// InitControl runs on the whole dock after the new page is in it.
				frmFenteTix.InitControl(c1DockingTabMessagePanes);

				messagePage.Show();

				myLog.Debug("OpenChatRoom created new chat room control with name " + roomName);
			}
			catch (Exception ex)
			{
				myLog.Error("OpenChatRoom failed for room " + roomName + ".", ex);
			}

			return chatRoomCntrl;
		}

		/// <summary>
		/// A non-null entity names the tab after its username and turns on one-to-one mode unless
		/// it is a group chat. A null entity gets a numbered tab and keeps the control's default
		/// mode. ToEntity is set either way, even to null.
		/// </summary>
		private ChatRoomControl OpenOneToOneChatRoom(JabberEntity fromEntity)
		{
			ChatRoomControl chatRoomCntrl = null;

			try
			{
				
				if (fromEntity != null)
				{
					chatRoomCntrl = OpenChatRoom(fromEntity.Username, MessagingTypes.OneToOne);
					chatRoomCntrl.OneToOneMode = !fromEntity.IsGroupChat;
				}
				else
				{
					chatRoomCntrl = OpenChatRoom(null, MessagingTypes.OneToOne);
				}
				chatRoomCntrl.ToEntity = fromEntity;
			}
			catch (Exception ex)
			{
				myLog.Error("OpenOneToOneChatRoom failed. ", ex);
			}

			return chatRoomCntrl;
		}

		/// <summary>
		/// A parsed Private type opens a GroupPrivate tab; any other parsed type opens GroupPublic.
		/// </summary>
		private ChatRoomControl OpenMUChatRoom(JabberEntity roomEntity, ChatRoom chatRoom)
		{
			ChatRoomControl chatRoomCntrl = null;

			try
			{
				ChatRoomType roomType = MessageManager.ParseChatRoomType(chatRoom.roomType);
				if (roomType == ChatRoomType.Private)
				{
					chatRoomCntrl = OpenChatRoom(chatRoom.roomName, MessagingTypes.GroupPrivate);
				}
				else
				{
					chatRoomCntrl = OpenChatRoom(chatRoom.roomName, MessagingTypes.GroupPublic);
				}
				chatRoomCntrl.OneToOneMode = false;
				chatRoomCntrl.ToEntity = roomEntity;
				chatRoomCntrl.ChatRoom = chatRoom;
			}
			catch (Exception ex)
			{
				myLog.Error("OpenMUChatRoom failed. ", ex);
			}

			return chatRoomCntrl;
		}

		/// <summary>
		/// Opens an incident tab and attaches the profile and its incident name to the control.
		/// </summary>
		private ChatRoomControl OpenMUIncidentRoom(JabberEntity roomEntity, IncidentRoomExtendedProfile incidentRoomProfile)
		{
			ChatRoomControl chatRoomCntrl = null;

			try
			{
				string incidentRoomName = incidentRoomProfile.IncidentRoom.incidentRoomName;
				// Names ending in "Main Room" lose their last five characters, " Room": "Feral
				// Kitty Main Room" becomes "Feral Kitty Main"; other names are kept as they are.
				if (incidentRoomName.EndsWith("Main Room")) // format: Feral Kitty Main Room
				{
					incidentRoomName = incidentRoomName.Substring(0, incidentRoomName.Length - " Room".Length);
				}

				ChatRoomType roomType = ChatRoomType.Public;

				if (roomType == ChatRoomType.Private)
				{
					chatRoomCntrl = OpenChatRoom(incidentRoomName, MessagingTypes.IncidentPrivate);
				}
				else
				{
					chatRoomCntrl = OpenChatRoom(incidentRoomName, MessagingTypes.IncidentPublic);
				}
				chatRoomCntrl.OneToOneMode = false;
				chatRoomCntrl.ToEntity = roomEntity;
				chatRoomCntrl.IncidentRoomProfile = incidentRoomProfile;
				chatRoomCntrl.AssociatedIncidentName = incidentRoomProfile.AssociatedIncidentName;
			}
			catch (Exception ex)
			{
				myLog.Error("OpenMUIncidentRoom failed. ", ex);
			}

			return chatRoomCntrl;
		}

		/// <summary>
		/// Each overload runs its opener on the form's UI thread with Control.Invoke, which blocks
		/// until the tab is built and returns the control, or null. Here the entity must be
		/// non-null because its username is logged before the call.
		/// </summary>
		public ChatRoomControl CreateNewRoom(JabberEntity entity)
		{
			myLog.Debug("Invoking create one-to-one create chat room control with " + entity.Username);	
			ChatRoomControl chatRoomCtrl = this.Invoke(new OpenOneToOneChatRoomDelegate(OpenOneToOneChatRoom), new object[] {entity}) as ChatRoomControl;
			return chatRoomCtrl;
		}

		/// <summary>
		/// chatRoom must be non-null here, since its name is logged before the UI-thread call.
		/// </summary>
		public ChatRoomControl CreateNewRoom(JabberEntity entity, ChatRoom chatRoom)
		{
			myLog.Debug("Invoking create multi-user chat room control in " + chatRoom.roomName);	
			ChatRoomControl chatRoomCtrl = this.Invoke(new OpenMUChatRoomDelegate(OpenMUChatRoom), new object[] {entity, chatRoom}) as ChatRoomControl;
			return chatRoomCtrl;
		}

		/// <summary>
		/// incidentRoomProfile must be non-null here, since its display id is logged before the
		/// UI-thread call.
		/// </summary>
		public ChatRoomControl CreateNewRoom(JabberEntity entity, IncidentRoomExtendedProfile incidentRoomProfile)
		{
			myLog.Debug("Invoking create multi-user chat room control in " + incidentRoomProfile.IncidentRoomDisplayID);	
			ChatRoomControl chatRoomCtrl = this.Invoke(new OpenMUIncidentRoomDelegate(OpenMUIncidentRoom), new object[] {entity, incidentRoomProfile}) as ChatRoomControl;
			return chatRoomCtrl;
		}

		/// <summary>
		/// Joins whichever room type is selected; with nothing selected it does nothing.
		/// </summary>
		private void mybtnJoinRoom_Click(object sender, EventArgs e)
		{
			object selectedRoom = myrlcGeneralList.SelectedRoom;
			ChatRoom chatRoomSelection = selectedRoom as ChatRoom;
			IncidentRoomExtendedProfile incidentRoomSelection = selectedRoom as IncidentRoomExtendedProfile;
			if(chatRoomSelection != null)
			{
				JoinChatRoom(chatRoomSelection);
			}
			else if (incidentRoomSelection != null)
			{
				JoinIncidentRoom(incidentRoomSelection);
			}
		}

		/// <summary>
		/// Opens the room's pane through MessageManager and then joins it by its room JID; a null
		/// room does nothing.
		/// </summary>
		private void JoinChatRoom(ChatRoom chatRoom)
		{
			if (chatRoom != null)
			{
				ChatRoomControl chatCntrl = MessageManager.GetInstance().OpenChatRoomPane(chatRoom);

				CMCFManager.GetInstance().CMM.JabberJoinRoom(chatRoom.roomJid);
				this.InvokeUpdateRoomsMessage(string.Empty, false);
				myLog.Debug("Joined chat room " + chatRoom.roomName);
			}
		}

		private void JoinIncidentRoom(IncidentRoomExtendedProfile incidentRoomProfile)
		{
			if (incidentRoomProfile != null)
			{
				ChatRoomControl chatCntrl = MessageManager.GetInstance().OpenIncidentRoomPane(incidentRoomProfile);

				// Incident rooms are joined by their incident room id.
				CMCFManager.GetInstance().CMM.JabberJoinRoom(incidentRoomProfile.IncidentRoom.incidentRoomId);
				this.InvokeUpdateRoomsMessage(string.Empty, false);
				myLog.Debug("Joined incident room " + incidentRoomProfile.IncidentRoomDisplayID);
			}
		}

		/// <summary>
		/// Unlike the room fetches, this work item goes straight onto the shared queue, with
		/// results going to the wiGetRoomProfile handlers.
		/// </summary>
		private void GetRoomProfile(ChatRoom chatRoom)
		{
			WIGetRoomProfile getProfile = new WIGetRoomProfile(
				chatRoom.roomJid, CMCFManager.GetInstance().CMM, 5, false, 0);
			getProfile.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(this.wiGetRoomProfile_OnWorkItemComplete);
			getProfile.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(this.wiGetRoomProfile_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(getProfile);
		}
	}
}
