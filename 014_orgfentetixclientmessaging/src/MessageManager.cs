/*
 * Routes incoming Jabber traffic from the CMCF messaging controller into chat panes, keeping one
 * pane per conversation in a synchronized table keyed by JabberEntity. An incoming message goes
 * from CMM_OnJabberMessage through OnMessageReceived and DirectMessage to GetPane. GetPane reuses
 * a registered pane, or creates a floating window on the main form's thread or a pane docked in
 * the messaging form. When neither can be made, the message is queued until SetMessagingForm
 * starts a work item that drains the queue. The public Open*Pane methods use the same GetPane
 * overloads for one-to-one, chat room and incident panes, and CloseChatRoom is the shared path
 * that leaves the room, unregisters the pane and closes its window. Archive windows live in a
 * second table keyed by room JID or incident room ID and are filled when archive replies arrive.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.ws;
using org.fentetix.client.messaginghelper;
using ChatRoomAPI = org.fentetix.client.ws.ChatRoomAPI;
using IncidentAPI = org.fentetix.client.ws.IncidentAPI;

using org.fentetix.client.directory.workItems;
using org.fentetix.client.messaging.workItems;

using C1.Win.C1Command;

using log4net;

namespace org.fentetix.client.messaging
{
	/// <summary>
	/// Its constructor is private, so instances come only from GetInstance.
	/// </summary>
	public class MessageManager
	{
		/// <summary>
		/// One logger shared by all members, named after the declaring type.
		/// </summary>
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Passed as the server name to every UpdateOnlineStatus call made here, so status lines
		/// written into panes all name this one fixed source.
		/// </summary>
		private const string ONLINE_NOTIFICATION_SERVER_NAME = "FenteTix";

		/// <summary>
		/// Created lazily by GetInstance and never reset in this class.
		/// </summary>
		private static MessageManager myInstance = null;

        #region Event Handlers

		/// <summary>
		/// Raised from OnMessageReceived for messages that are neither incident nor group chat;
		/// handlers get the raw event args with no sender.
		/// </summary>
		public event MessageReceivedEventHandler OneToOneMessageReceived;
		/// <summary>
		/// Raised for group chat messages that are not incident chat, after any pane work for the
		/// message is done.
		/// </summary>
		public event MessageReceivedEventHandler GroupChatMessageReceived;
		/// <summary>
		/// Raised for incident chat messages; incident is tested before group chat, so such a
		/// message never also raises GroupChatMessageReceived.
		/// </summary>
		public event MessageReceivedEventHandler IncidenChatMessageReceived;

        /// <summary>
        /// Relays every CMM connection status change, after open rooms are rejoined on Connected.
        /// </summary>
        public event JabberConnectionMsgMgrStatusChanged OnJabberConnectionMsgMgrStatusChanged;

        #endregion

		/// <summary>
		/// One message that could not be shown because no pane was available; instances go into
		/// myQueuedMessages and are consumed by the enqueued-messages work item.
		/// </summary>
		internal class MessageContainer
		{
			public MessageContainer(JabberEntity fromEntity, string message, DateTime timeStamp)
			{
				myFromEntity = fromEntity;
				myMessage = message;
				myTimeStamp = timeStamp;
			}

			private JabberEntity myFromEntity;

			/// <summary>
			/// Gets the from entity.
			/// </summary>
			/// <value>The from.</value>
			public JabberEntity FromEntity
			{
				get { return myFromEntity; }
			}

			private string myMessage;

			/// <summary>
			/// Gets the message.
			/// </summary>
			/// <value>the message.</value>
			public string Message
			{
				get { return myMessage; }
			}

			private DateTime myTimeStamp;

			/// <summary>
			/// Gets the time stamp.
			/// </summary>
			/// <value>The time stamp.</value>
			public DateTime TimeStamp
			{
				get { return myTimeStamp; }
			}
		}

		/// <summary>
		/// Docked host; null while the messaging form is not open. Set by SetMessagingForm and
		/// cleared in messagingForm_Closing, and while it is null no docked pane can be created, so
		/// those messages are queued.
		/// </summary>
		private frmMessaging myMessagingForm = null;

		/// <summary>
		/// Synchronized because it is filled here and also handed to the WIProcessEnqueuedMessages
		/// work item, which drains it from the work item queue.
		/// </summary>
		private Queue myQueuedMessages = Queue.Synchronized(new Queue());

		/// <summary>
		/// Bare JID of the community chat room: text from it never goes through DirectMessage but
		/// still raises events, and CloseChatRoom never leaves it.
		/// </summary>
		private string myCommunityChatroomJID;

		/// <summary>
		/// Contains instant messaging panes indexed by the sender's JabberEntity.
		/// </summary>
		private Hashtable myMessagingPanes = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// Holds instance of class that responds to global messaging
		/// event activation requests.
		/// </summary>
        private MessageActivator myMessageActivator = null;

        /// <summary>
        /// Archive windows keyed by room JID for chat rooms and by incident room ID for incident
        /// rooms; entries are removed when the window closes or is found disposed.
        /// </summary>
        private Hashtable myArchivePanes = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// This is the main FenteTix form
        /// </summary>
        private System.Windows.Forms.Form myMainForm = null; 

        private IncidentRoomExtendedProfile[] myRooms = null;

		/// <summary>
		/// Subscribes to the CMM message, presence, archive and connection events; nothing in this
		/// class unsubscribes them.
		/// </summary>
		private MessageManager()
		{
			CMCFManager.GetInstance().CMM.OnJabberMessage += new CMMController.JabberMessageEventHandler(CMM_OnJabberMessage);
			CMCFManager.GetInstance().CMM.ContactOnlineStatusChanged += new CMMController.ContactOnlineStatusEventHandler(CMM_ContactOnlineStatusChanged);
			CMCFManager.GetInstance().CMM.OnJabberArchiveMessage +=new CMMController.JabberArchiveMessageEventHandler(CMM_OnJabberArchiveMessage);
			CMCFManager.GetInstance().CMM.OnJabberConnectionStatusChanged += new CMMController.JabberConnectionStatusEventHandler(CMM_OnJabberConnectionStatusChanged);

			myMessageActivator = new MessageActivator();
		}

		private void requester_MessageActivationRequested(string userID)
		{
			ChatRoomControl openChatPane = OpenOneToOneMessagingPane(userID);
			
			if (openChatPane != null)
			{
				if (!openChatPane.IsDocked)
				{
					if (openChatPane.ParentForm != null)
						openChatPane.ParentForm.Focus();
				}
			}
		}

		/// <summary>
		/// Returns the singleton instance for this class.
		/// </summary>
		public static MessageManager GetInstance()
		{
			// Created on the first call; later calls return the same object.
			if (myInstance == null)
				myInstance = new MessageManager();
			return myInstance;
		}

        public org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile[] incidentRooms
        {
            get
            {
                return this.myRooms;
            }
            set
            {
                this.myRooms = value;
            }
        }

		/// <summary>
		/// Forwards each raw CMM message to OnMessageReceived, which does all filtering.
		/// </summary>
		private void CMM_OnJabberMessage(object sender, JabberMessageEventArgs e)
		{

            OnMessageReceived(e);
		}

		/// <summary>
		/// Forwards archive batches to OnArchiveMessageReceived, which matches them to an open
		/// archive window.
		/// </summary>
		private void CMM_OnJabberArchiveMessage(object sender, JabberArchiveMessageEventArgs e)
		{
			OnArchiveMessageReceived(e);
		}

		/// <summary>
		/// On Connected, room panes are rejoined first and subscribers are told afterwards; other
		/// statuses are only relayed.
		/// </summary>
		private void CMM_OnJabberConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
		{
			if (e.Status == ConnectionStatus.Connected)
			{
				RejoinOpenChatRooms();
			}

            if (OnJabberConnectionMsgMgrStatusChanged != null)
                OnJabberConnectionMsgMgrStatusChanged(this, e);
		}

		/// <summary>
		/// Handles jabber incoming message events.
		/// </summary>
		/// <param name="e"></param>
		private void OnMessageReceived(JabberMessageEventArgs e)
		{
            // Messages with no username are dropped before any pane or event work.
            if (e.FromEntity.Username == null)
            {
                return;
            }

            // A group chat message is accepted only when a pane for its sender entity is already
            // registered or it comes from the community room; one-to-one messages always pass and
            // get a pane later in DirectMessage.
            if (!myMessagingPanes.Contains(e.FromEntity))
            {
                if (e.FromEntity.Bare != myCommunityChatroomJID)
                {
                    if (e.FromEntity.IsGroupChat)
                    {
                        return;
                    }
                }
            }


			// Member-list messages go to a work item instead of being shown as chat text.
			if (e.IsMemberListMessage)
			{
				processMemberListMessage(e);
			}
            else
            {
                // A MinValue timestamp means the message carried none, so the CMCFManager clock
                // value is used; otherwise the sender's timestamp is kept. Community room text is
                // never written to a pane here.
                if (e.TimeStamp == DateTime.MinValue)
                {
                    if (e.FromEntity.Bare != myCommunityChatroomJID)
                    {
                        DirectMessage(e.FromEntity,
                            e.Message,
                            CMCFManager.GetInstance().FenteTixTime);
                    }
                }
                else
                {
                    if (e.FromEntity.Bare != myCommunityChatroomJID)
                    {
                        DirectMessage(e.FromEntity,
                            e.Message,
                            e.TimeStamp);
                    }
                }
            }

            // Events are suppressed only for a group chat message whose FromUser is the logged-in
            // user outside the community room. For example, one's own message arriving from an
            // ordinary room raises nothing, while the same message in the community room, or any
            // one-to-one message, still raises an event.
            if (!e.IsGroupChat ||
                e.FromUser != CMCFManager.GetInstance().CMM.Username ||
                (
                    (e.IsGroupChat) && 
                    (e.FromEntity.Bare == myCommunityChatroomJID)
                ))
            {
                // Exceptions thrown by event handlers are logged at debug level and do not
                // propagate back to the CMM event.
                try
                {
                    if (e.IsIncidentChat)
                    {
                        if (IncidenChatMessageReceived != null)
                        {
                            IncidenChatMessageReceived(e);
                        }
                    }
                    else if (e.IsGroupChat)
                    {
                        if (GroupChatMessageReceived != null)
                        {
                            GroupChatMessageReceived(e);
                        }
                    }
                    else
                    {
                        if (OneToOneMessageReceived != null)
                        {
                            OneToOneMessageReceived(e);
                        }
                    }
                }
                catch (Exception ex)
                {
                    myLog.Debug(ex.Message, ex);
                }
            }
		}

		/// <summary>
		/// Queues a WIGetMemberListRoom work item carrying the sender, text and timestamp; only
		/// failure is observed here, and creation errors are logged as warnings.
		/// </summary>
		private void processMemberListMessage(JabberMessageEventArgs e)
		{
			try
			{
				WIGetMemberListRoom wiMemberListRoom = new WIGetMemberListRoom(
					e.FromEntity,
					e.Message,
					e.TimeStamp,
					CMCFManager.GetInstance().CMM,
					5, 
					10);

				wiMemberListRoom.OnWorkItemFailed +=new WorkItem.WorkItemFailedEventHandler(wiGetMemberListRoom_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiMemberListRoom);
			}
			catch (Exception exc)
			{
				myLog.Warn("Exception creating get user name workitem.", exc);
			}
		}

		/// <summary>
		/// Fills the archive window registered for e.RoomJID with every message in the batch, then
		/// calls ArchiveUpdateFinished once. A batch for a room with no live archive window is
		/// discarded.
		/// </summary>
		private void OnArchiveMessageReceived(JabberArchiveMessageEventArgs e)
		{
			try
			{
				frmArchivePane archivePane = GetArchivePane(e.RoomJID);
				if (archivePane != null)
				{
					foreach (JabberArchiveMessageEventArgs.ArchiveMessage msg in e.Messages)
					{
						archivePane.AddMessage(msg.MessageIndex, msg.FromUser, msg.Message, msg.TimeStamp);
					}

					archivePane.ArchiveUpdateFinished();
				}
			}
			catch (Exception exc)
			{
				myLog.Error("Error on Jabber archive message recieved event.", exc);
			}
		}

		/// <summary>
		/// Shows a message in the sender's pane, creating the pane if allowed, or queues it. Error
		/// messages from an entity that has no pane are redirected to the shared server-error
		/// entity, so such errors collect in one pane.
		/// </summary>
		internal void DirectMessage(JabberEntity fromEntity, string message, DateTime timeStamp)
        {
            if (fromEntity.IsErrorMessage)
            {
                if (!myMessagingPanes.Contains(fromEntity))
                {
                    fromEntity = JabberEntity.CreateServerErrorJabberEntity();
                }
            }

            // Opened minimized and treated as incoming, so DockNewIncomingMessagePanes decides
            // between docked and floating.
            ChatRoomControl chatControl = GetPane(fromEntity, true, true);
                
            if (chatControl != null)
            {
                AddMessage(chatControl, fromEntity, message, timeStamp);
            }
            else
            {
                // Null comes back when docking is configured but the messaging form is closed, or
                // when window creation failed; the queued message waits for SetMessagingForm.
                EnqueueMessage(fromEntity, message, timeStamp);
            }
        }

		/// <summary>
		/// Returns the registered pane for the entity or creates one. incoming picks the dock
		/// setting: incoming=true with DockNewIncomingMessagePanes false opens a floating window,
		/// while incoming=false reads DockNewOutGoingMessagePanes instead. A docked pane needs
		/// myMessagingForm, and without it null is returned; any exception also yields null.
		/// </summary>
		private ChatRoomControl GetPane(JabberEntity fromEntity, bool openMinimized, bool incoming)
		{
			try
			{
                // Existing panes are returned as they are, so the presence setup below runs only
                // for newly created panes.
                if (myMessagingPanes.Contains(fromEntity))
                {
                    return myMessagingPanes[fromEntity] as ChatRoomControl;
                }

				ChatRoomControl chatControl = null;

				if ( (incoming && !ClientConfig.GetInstance().DockNewIncomingMessagePanes) ||
					(!incoming && !ClientConfig.GetInstance().DockNewOutGoingMessagePanes))
				{
					myLog.Debug("Opening new floating chat window for " + fromEntity.UniqueID);
                    chatControl = InvokeOpenMessagingWindow(fromEntity, openMinimized);
				}
				else
				{
                    if (myMessagingForm != null)
                    {
                        myLog.Debug("Opening new docked chat window for " + fromEntity.UniqueID);
                        chatControl = OpenNewDockedPane(fromEntity);
                    }
                    else
                    {
                        myLog.Debug("Not creating new docked window because frmMessaging is not open.");
                    }
				}
				// Presence setup has its own catch so that a newly created pane is still returned
				// when it fails.
				try
				{
					if (chatControl != null)
					{
						// Presence applies only to one-to-one panes; group chat and error panes
						// skip it.
						if (!fromEntity.IsGroupChat && !fromEntity.IsErrorMessage)
						{
                            // For another user, presence is subscribed. If the presence manager
                            // already reports Online, the pane shows it at once; otherwise the
                            // check is repeated with its flag set to true.
                            if (fromEntity.Username != CMCFManager.GetInstance().CMM.Username)
                            {
                                CMCFManager.GetInstance().CMM.JabberSubscribe(fromEntity.Bare);

                                if (CMCFManager.GetInstance().CMM.JabberCheckContactPresenceInPresenceManager(fromEntity.Bare, false) == ContactOnlineStatus.Online)
                                    chatControl.UpdateOnlineStatus(ONLINE_NOTIFICATION_SERVER_NAME, fromEntity.Username, fromEntity.Resource, CMCFManager.GetInstance().FenteTixTime, ContactOnlineStatus.Online);
                                else
                                    CMCFManager.GetInstance().CMM.JabberCheckContactPresenceInPresenceManager(fromEntity.Bare, true);
                            }
                            else
                            {
                                // When the pane's username is the logged-in user's own, status
                                // comes from the session contact list. A missing session entry
                                // leads to a NullReferenceException, which the catch below logs.
                                Hashtable hsBuddyList = (Hashtable)Session.GetInstance()["org.fentetix.client.myContactList"];
                                // Locked on SyncRoot because the contact table is shared through
                                // the session.
                                lock (hsBuddyList.SyncRoot)
                                {
                                    if (hsBuddyList.Contains(fromEntity.Username))
                                    {
                                        ContactProfile contact = hsBuddyList[fromEntity.Username] as ContactProfile;
                                        if (contact != null)
                                        {
                                            // When the contact's profile has a JID, the status
                                            // line uses the username and resource parsed from it;
                                            // otherwise the sender entity's own values are used.
                                            if (contact.Profile != null && contact.Profile.user.jid != null)
                                            {
                                                JabberEntity userentity = JabberEntity.CreateJabberEntityFromBareJID(contact.Profile.user.jid, false);
                                                chatControl.UpdateOnlineStatus(ONLINE_NOTIFICATION_SERVER_NAME, userentity.Username, userentity.Resource, CMCFManager.GetInstance().FenteTixTime, contact.ContactStatus);
                                            }
                                            else
                                            {
                                                chatControl.UpdateOnlineStatus(ONLINE_NOTIFICATION_SERVER_NAME, fromEntity.Username, fromEntity.Resource, CMCFManager.GetInstance().FenteTixTime, contact.ContactStatus);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A username missing from the contact list is shown as
                                        // Online.
                                        chatControl.UpdateOnlineStatus(ONLINE_NOTIFICATION_SERVER_NAME, fromEntity.Username, fromEntity.Resource, CMCFManager.GetInstance().FenteTixTime, ContactOnlineStatus.Online);
                                    }
                                }
                            }
						}
					}
				}
				catch (Exception exc)
				{
					myLog.Error("Exception subscribing to one to one user presence.", exc);
				}
				return chatControl;
			}
			catch (Exception exc)
			{
                myLog.Debug(exc.Message, exc);
				return null;
			}
		}

		public void JoinFenteTixCommunityChatroom()
		{
		}

		/// <summary>
		/// Sends text to the community room JID as a group chat entity; any failure is logged, not
		/// thrown.
		/// </summary>
		public void SendToFenteTixCommunity(string message)
		{
			try
			{
				SendMessage(JabberEntity.CreateJabberEntityFromBareJID(myCommunityChatroomJID, true), message);
			}
			catch (Exception ex)
			{
				myLog.Error("Can't send to community", ex);
			}
		}

		private void wiGetPublicRooms_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Get room failed to setup community chat", e.Exception);
		}

		private void wiGetPublicRooms_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			ChatRoomAPI.ChatRoom[] rooms = e.Result as ChatRoomAPI.ChatRoom[];
			if (rooms != null)
			{
				foreach (ChatRoomAPI.ChatRoom room in rooms)
				{
					if (room.roomName.ToLower() == "fentetix community")
					{
						myLog.Debug("Found fentetix community room");
						myCommunityChatroomJID = room.roomJid;
						CMCFManager.GetInstance().CMM.JabberJoinRoom(room.roomJid, 1800);
						break;
					}
				}
			}
		}


		/// <summary>
		/// Chat room variant of GetPane. It reuses a registered pane or opens one according to
		/// DockNewChatRoomPanes, does no presence setup and never reads incoming.
		/// </summary>
		private ChatRoomControl GetPane(JabberEntity fromEntity, ChatRoomAPI.ChatRoom chatRoom, bool openMinimized, bool incoming)
		{
			try
			{
                if (myMessagingPanes.Contains(fromEntity))
                {
                    return myMessagingPanes[fromEntity] as ChatRoomControl;
                }

				if (!ClientConfig.GetInstance().DockNewChatRoomPanes)
				{
					myLog.Debug("Opening new floating chat window for " + fromEntity.UniqueID);
                    return InvokeOpenChatRoomWindow(fromEntity, chatRoom, openMinimized);
				}
				else
				{
                    if (myMessagingForm != null)
                    {
                        myLog.Debug("Opening new docked chat window for " + fromEntity.UniqueID);
                        return OpenNewDockedPane(fromEntity, chatRoom);
                    }
                    else
                    {
                        myLog.Debug("Not creating new docked window because frmMessaging is not open.");
                        return null;
                    }
				}
			}
			catch (Exception exc)
			{
				myLog.Debug("GetPane failed.", exc);
				return null;
			}
		}

        /// <summary>
        /// Incident room variant with the same rules as the chat room one, opening through the
        /// incident overloads.
        /// </summary>
        private ChatRoomControl GetPane(JabberEntity fromEntity, IncidentRoomExtendedProfile incidentRoomProfile, bool openMinimized, bool incoming)
		{
			try
			{
                if (myMessagingPanes.Contains(fromEntity))
                {
                    return myMessagingPanes[fromEntity] as ChatRoomControl;
                }

                if (!ClientConfig.GetInstance().DockNewChatRoomPanes)
                {
                    myLog.Debug("Opening new floating chat window for " + fromEntity.UniqueID);
                    return InvokeOpenIncidentRoomWindow(fromEntity, incidentRoomProfile, openMinimized);
                }
                else
                {
                    if (myMessagingForm != null)
                    {
                        myLog.Debug("Opening new docked chat window for " + fromEntity.UniqueID);
                        return OpenNewDockedPane(fromEntity, incidentRoomProfile);
                    }
                    else
                    {
                        myLog.Debug("Not creating new docked window because frmMessaging is not open.");
                        return null;
                    }
                }

			}
			catch (Exception exc)
			{
				myLog.Debug("GetPane(JabberEntity, IncidentRoomExtendedProfile, bool, bool) failed.", exc);
				return null;
			}
		}
		
        /// <summary>
        /// Group chat lines are credited to the entity's resource, which is the room occupant name,
        /// and one-to-one lines to the username.
        /// </summary>
        private void AddMessage(ChatRoomControl chatControl,
			JabberEntity fromEntity,
			string message,
			DateTime timeStamp)
		{
			try
			{
                chatControl.AddMessage(fromEntity.IsGroupChat ? fromEntity.Resource : fromEntity.Username,
                    timeStamp,
                    message);

                // A docked pane is highlighted in the messaging form. If that form is gone, the
                // message is queued again and the pane mapping removed, so the next message for
                // this entity creates a new pane.
                if (chatControl.DockState == MessagePaneDockState.Docked)
                {
                    if (myMessagingForm != null)
                    {
                        myMessagingForm.HighlightMessagePane(chatControl);
                    }
                    else
                    {
                        myLog.Debug("Found docked pane with myMessagingForm null (docked pane and nowhere to dock)");
                        EnqueueMessage(fromEntity, message, timeStamp);
                        if (myMessagingPanes.Contains(fromEntity))
                        {
                            myMessagingPanes.Remove(fromEntity);
                        }
                    }
                }
			}
			catch (Exception exc)
			{
				myLog.Error(exc.Message, exc);
			}
		}

		/// <summary>
		/// Starts an asynchronous user search whose pattern is userName. The completion handler
		/// finds the pane again by rebuilding the entity from that pattern, so the name must map
		/// back to the same key through CreateJabberEntityFromUserID.
		/// </summary>
		internal void GetChatUsersFullName(string userName, ChatRoomControl chatControl)
		{
			try
			{
                org.fentetix.client.ws.SearchAPI.UserSearchCriteria criteria = new org.fentetix.client.ws.SearchAPI.UserSearchCriteria();
                criteria.userIdPattern = userName;
				WIUserSearchReturnCriteria wiUserSearch = new WIUserSearchReturnCriteria(criteria,
                    null,
                    null,
					CMCFManager.GetInstance().CMM,
					5,
					2,
					10);

				wiUserSearch.OnWorkItemComplete +=new WorkItem.WorkItemCompleteEventHandler(wiUserSearch_OnWorkItemComplete);
				wiUserSearch.OnWorkItemFailed +=new WorkItem.WorkItemFailedEventHandler(wiUserSearch_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiUserSearch);
			}
			catch (Exception exc)
			{
				myLog.Warn("Exception creating get user name workitem.", exc);
			}
		}

		/// <summary>
		/// Member-list failures are only logged; the chat pane is left as it is.
		/// </summary>
		private void wiGetMemberListRoom_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Get Member List Room Workitem failed on setting full user name display on chat control." + Environment.NewLine + e.ErrorDescr);
		}

		private void wiUserSearch_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Search for user Workitem failed on setting full user name display on chat control." + Environment.NewLine + e.ErrorDescr);
		}

		private void wiUserSearch_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				// Only the first returned profile is used, as last name, comma, first name:
				// lastName Doe and firstName Jane give "Doe, Jane". An empty result or a pane no
				// longer registered leaves the title unchanged.
				WIUserSearchReturnCriteria.UserSearchReturn searchResult = e.Result as WIUserSearchReturnCriteria.UserSearchReturn;
				if (searchResult != null)
				{
					if (searchResult.UsersReturned.Length > 0)
					{
						org.fentetix.client.ws.SearchAPI.UserSearchProfile profile = searchResult.UsersReturned[0];
						string fullName = profile.lastName + ", " + profile.firstName;
						JabberEntity jabberEntity = CreateJabberEntityFromUserID(searchResult.SearchCriteria.userIdPattern);
						if (myMessagingPanes.Contains(jabberEntity))
						{
                            ChatRoomControl roomControl = myMessagingPanes[jabberEntity] as ChatRoomControl;
							// Control.Invoke runs the assignment on the thread that owns the
							// pane's window handle and waits until it finishes.
							roomControl.Invoke(new MethodInvoker(
								delegate()
								{
									roomControl.AssociatedUserName = fullName;
								}));
						}
					}
				}
			}
			catch (Exception exc)
			{
				myLog.Error("Exception on setting full user name display on chat control.", exc);
			}
		}

		/// <summary>
		/// Matches the one-to-one OpenChatWindow overload so it can be handed to Control.Invoke.
		/// </summary>
		private delegate ChatRoomControl OpenMessagingWindowDelegate(JabberEntity fromEntity, bool openMinimized);

		/// <summary>
		/// Creates a floating one-to-one window on the main form's thread, starts the full-name
		/// lookup, wires the pane's dock, leave and archive buttons, then registers it. myMainForm
		/// must be set; if it is null, or creation returns null, the resulting exception is logged
		/// and null is returned.
		/// </summary>
		private ChatRoomControl InvokeOpenMessagingWindow(JabberEntity fromEntity, bool openMinimized)
		{
			try
			{
				ChatRoomControl openedChatControl;
				if (!myMessagingPanes.Contains(fromEntity))
				{
					OpenMessagingWindowDelegate openChatDelegate =
						new OpenMessagingWindowDelegate(OpenChatWindow);

					openedChatControl = myMainForm.Invoke(
						openChatDelegate, 
						new object[]
						{
							fromEntity,
							openMinimized
						}) as ChatRoomControl;

					GetChatUsersFullName(fromEntity.Username, openedChatControl);
					openedChatControl.DockingButtonClicked += new DockingButtonClickedDelegate(chatRoom_DockingButtonClicked);
					openedChatControl.LeaveButtonClicked +=new LeaveButtonClickedDelegate(chatRoom_LeaveButtonClicked);
                    openedChatControl.ShowArchiveButtonClicked += new ChatRoomControl.ShowArchiveButtonClickedDelegate(chatControl_ShowArchiveButtonClicked);

					if (fromEntity.IsGroupChat)
					{
						openedChatControl.UserListing.UserDoubleClicked +=new ChatUsersListing.UserListingClickEventHandler(UserListing_UserDoubleClicked);
					}
					// Hashtable.Add throws on an existing key, so registration follows the
					// Contains check and comes only after the handlers are wired.
					myMessagingPanes.Add(fromEntity, openedChatControl);
					return openedChatControl;
				}
				else
				{
                    ChatRoomControl chatControl = myMessagingPanes[fromEntity] as ChatRoomControl;
					return chatControl;
				}
			}
			catch (Exception exc)
			{
				myLog.Error(exc.Message, exc);
				return null;
			}
		}

        private delegate ChatRoomControl OpenChatRoomWindowDelegate(JabberEntity fromEntity, ChatRoomAPI.ChatRoom chatRoom, bool openMinimized);

        /// <summary>
        /// Same flow for a chat room window, without the full-name lookup.
        /// </summary>
        private ChatRoomControl InvokeOpenChatRoomWindow(JabberEntity fromEntity, ChatRoomAPI.ChatRoom chatRoom, bool openMinimized)
        {
            try
            {
                ChatRoomControl openedChatControl;
                if (!myMessagingPanes.Contains(fromEntity))
                {
                    OpenChatRoomWindowDelegate openChatDelegate =
                        new OpenChatRoomWindowDelegate(OpenChatWindow);

                    openedChatControl = myMainForm.Invoke(
                        openChatDelegate,
                        new object[]
						{
							fromEntity,
                            chatRoom,
							openMinimized
						}) as ChatRoomControl;

                    openedChatControl.DockingButtonClicked += new DockingButtonClickedDelegate(chatRoom_DockingButtonClicked);
                    openedChatControl.LeaveButtonClicked += new LeaveButtonClickedDelegate(chatRoom_LeaveButtonClicked);
                    openedChatControl.ShowArchiveButtonClicked += new ChatRoomControl.ShowArchiveButtonClickedDelegate(chatControl_ShowArchiveButtonClicked);

                    if (fromEntity.IsGroupChat)
                    {
                        openedChatControl.UserListing.UserDoubleClicked += new ChatUsersListing.UserListingClickEventHandler(UserListing_UserDoubleClicked);
                    }
                    myMessagingPanes.Add(fromEntity, openedChatControl);
                    return openedChatControl;
                }
                else
                {
                    ChatRoomControl chatControl = myMessagingPanes[fromEntity] as ChatRoomControl;
                    return chatControl;
                }
            }
            catch (Exception exc)
            {
                myLog.Error(exc.Message, exc);
                return null;
            }
        }

        private delegate ChatRoomControl OpenIncidentRoomWindowDelegate(JabberEntity fromEntity, IncidentRoomExtendedProfile incidentRoomProfile, bool openMinimized);

        /// <summary>
        /// Same flow for an incident room window, also without the full-name lookup.
        /// </summary>
        private ChatRoomControl InvokeOpenIncidentRoomWindow(JabberEntity fromEntity, IncidentRoomExtendedProfile incidentRoomProfile, bool openMinimized)
        {
            try
            {
                ChatRoomControl openedChatControl;
                if (!myMessagingPanes.Contains(fromEntity))
                {
                    OpenIncidentRoomWindowDelegate openChatDelegate =
                        new OpenIncidentRoomWindowDelegate(OpenChatWindow);

                    openedChatControl = myMainForm.Invoke(
                        openChatDelegate,
                        new object[]
						{
							fromEntity,
                            incidentRoomProfile,
							openMinimized
						}) as ChatRoomControl;

                    openedChatControl.DockingButtonClicked += new DockingButtonClickedDelegate(chatRoom_DockingButtonClicked);
                    openedChatControl.LeaveButtonClicked += new LeaveButtonClickedDelegate(chatRoom_LeaveButtonClicked);
                    openedChatControl.ShowArchiveButtonClicked += new ChatRoomControl.ShowArchiveButtonClickedDelegate(chatControl_ShowArchiveButtonClicked);

                    if (fromEntity.IsGroupChat)
                    {
                        openedChatControl.UserListing.UserDoubleClicked += new ChatUsersListing.UserListingClickEventHandler(UserListing_UserDoubleClicked);
                    }
                    myMessagingPanes.Add(fromEntity, openedChatControl);
                    return openedChatControl;
                }
                else
                {
                    ChatRoomControl chatControl = myMessagingPanes[fromEntity] as ChatRoomControl;
                    return chatControl;
                }
            }
            catch (Exception exc)
            {
                myLog.Error(exc.Message, exc);
                return null;
            }
        }

		
        /// <summary>
        /// The three OpenChatWindow overloads only adapt the delegate signatures to
        /// OpenOneToOneChatRoom and the two OpenMUChatRoom creators.
        /// </summary>
        private ChatRoomControl OpenChatWindow(JabberEntity entity,
			bool openMinimized)
		{
            ChatRoomControl roomControl = OpenOneToOneChatRoom(entity,
                openMinimized);

            return roomControl;
        }

        private ChatRoomControl OpenChatWindow(JabberEntity entity,
            org.fentetix.client.ws.ChatRoomAPI.ChatRoom chatRoom,
            bool openMinimized)
        {
            ChatRoomControl roomControl = OpenMUChatRoom(entity,
                chatRoom,
                openMinimized);

            return roomControl;
        }

        private ChatRoomControl OpenChatWindow(JabberEntity entity,
            IncidentRoomExtendedProfile incidentRoomProfile,
            bool openMinimized)
        {
            ChatRoomControl roomControl = OpenMUChatRoom(entity,
                incidentRoomProfile,
                openMinimized);

            return roomControl;
        }

		/// <summary>
		/// Builds a floating frmMessagePane around its single chat tab, marks the pane undocked and
		/// returns the tab's ChatRoomControl.
		/// </summary>
		private ChatRoomControl CreateNewChatWindow(string roomName, MessagingTypes chatType, bool openMinimized)
		{
            frmMessagePane chatWindow = new frmMessagePane(false, true, false, false);
			chatWindow.ChatType = chatType;

			C1DockingTabPage tabPage = chatWindow.c1DtpChat;
			tabPage.Tag = myMessagingForm; //may be null if not chat type that can be docked.

			// Pages are cleared and the chat tab reattached, leaving it as the only page.
			chatWindow.c1DockingTab.TabPages.Clear();
			tabPage.Parent = chatWindow.c1DockingTab;

			chatWindow.ChatRoom.DockState = MessagePaneDockState.Undocked;
			frmFenteTix.InitControl(chatWindow);

			// A null or blank name keeps the tab's existing text; otherwise the name is trimmed,
			// so " team " sets the tab text and window title to "team" and EntryBoxName to
			// "Entry_Box_team".
			if (roomName != null && roomName.Trim().Length > 0)
			{
				tabPage.Text = roomName.Trim();
			}

			chatWindow.ChatRoom.EntryBoxName = "Entry_Box_" + tabPage.Text;
			chatWindow.Text = tabPage.Text;
			WorkPaneManager.GetInstance().DisplayWorkPane(chatWindow);

			// Minimizing happens after DisplayWorkPane has shown the window.
			if (openMinimized)
			{
				chatWindow.WindowState = FormWindowState.Minimized;
			}
			return chatWindow.ChatRoom;
		}

		/// <summary>
		/// OneToOneMode is false when the entity is a group chat. A null entity gives an untitled
		/// window with a null ToEntity. Exceptions are logged, and null may be returned.
		/// </summary>
		private ChatRoomControl OpenOneToOneChatRoom(JabberEntity fromEntity, bool openMinimized)
		{
            ChatRoomControl room = null;
			try
			{
				if (fromEntity != null)
				{
					room = CreateNewChatWindow(fromEntity.Username, MessagingTypes.OneToOne, openMinimized);
					room.OneToOneMode = !fromEntity.IsGroupChat;
				}
				else
				{
					room = CreateNewChatWindow(null, MessagingTypes.OneToOne, openMinimized);
				}
				room.ToEntity = fromEntity;
			}
			catch (Exception exc)
			{
                myLog.Error("OpenOneToOneChatRoom failed. ", exc);
			}
			return room;
        }

        /// <summary>
        /// Private rooms become GroupPrivate windows; Public and any unrecognised type become
        /// GroupPublic. The ChatRoom is attached because RejoinOpenChatRooms and the archive button
        /// read it.
        /// </summary>
        private ChatRoomControl OpenMUChatRoom(JabberEntity roomEntity, ChatRoomAPI.ChatRoom chatRoom, bool openMinimized)
        {
            ChatRoomControl room = null;
            try
            {
                ChatRoomType type = ParseChatRoomType(chatRoom.roomType);
                if (type == ChatRoomType.Private)
                {
                    room = CreateNewChatWindow(chatRoom.roomName, MessagingTypes.GroupPrivate, openMinimized);
                }
                else
                {
                    room = CreateNewChatWindow(chatRoom.roomName, MessagingTypes.GroupPublic, openMinimized);
                }

                room.OneToOneMode = false;
                room.ToEntity = roomEntity;
                room.ChatRoom = chatRoom;

            }
            catch (Exception exc)
            {
                myLog.Error("OpenMUChatRoom failed. ", exc);
            }
            return room;
        }

        /// <summary>
        /// Titles ending in "Main Room" lose the five characters of " Room", so "Flood Main Room"
        /// becomes "Flood Main". The type is IncidentPrivate only when roomType equals
        /// "PrivateIncident" exactly, case included; anything else is IncidentPublic.
        /// </summary>
        private ChatRoomControl OpenMUChatRoom(JabberEntity roomEntity, IncidentRoomExtendedProfile incidentRoomProfile, bool openMinimized)
        {
            ChatRoomControl room = null;
            try
            {
                string chatName = incidentRoomProfile.IncidentRoom.incidentRoomName;
                if (chatName.EndsWith("Main Room"))
                {
                    //remove trailing "Room"
                    chatName = chatName.Substring(0, chatName.Length - " Room".Length);
                }

                MessagingTypes type = MessagingTypes.IncidentPublic;
                if (incidentRoomProfile.IncidentRoom.roomType.Equals(ChatRoomType.PrivateIncident.ToString()))
                {
                    type = MessagingTypes.IncidentPrivate;
                }

                room = CreateNewChatWindow(chatName, type, openMinimized);
                room.OneToOneMode = false;
                room.ToEntity = roomEntity;
                // The profile is attached because RejoinOpenChatRooms and the archive button read
                // it.
                room.IncidentRoomProfile = incidentRoomProfile;
                room.AssociatedIncidentName = incidentRoomProfile.AssociatedIncidentName;

            }
            catch (Exception exc)
            {
                myLog.Error("OpenMUChatRoom failed. ", exc);
            }
            return room;
        }

		#region Public Private Chat Room Invitation Form
		/// <summary>
		/// Launch frmMessaging form with the Invite User tab activated.
		/// The roomName parameter(s) used to set the frmMessaging title bar info.
		/// </summary>
		/// <param name="targetIncidentRoom">IncidentRoom object do not pass in null object.</param>
		public void OpenPrivateChatRoomInvitationForm(org.fentetix.client.ws.IncidentAPI.IncidentRoom targetIncidentRoom)
		{
			// Null rooms are ignored; the incident room's ID goes into the JID slot.
			if (targetIncidentRoom != null)
			{
				OpenPrivateChatRoomInvitationForm(targetIncidentRoom.incidentRoomName, targetIncidentRoom.roomOwnerId, targetIncidentRoom.roomType, targetIncidentRoom.incidentRoomId);
			}
		}

		/// <summary>
		/// Launch frmMessaging form with the Invite User tab activated.
		/// The roomName parameter(s) used to set the frmMessaging title bar info.
		/// </summary>
		/// <param name="targetChatRoom">Chat Room</param>
		public void OpenPrivateChatRoomInvitationForm(org.fentetix.client.ws.ChatRoomAPI.ChatRoom targetChatRoom)
		{
			// Null rooms are ignored; the room's JID is passed through.
			if (targetChatRoom != null)
			{
				OpenPrivateChatRoomInvitationForm(targetChatRoom.roomName, targetChatRoom.roomOwnerId, targetChatRoom.roomType, targetChatRoom.roomJid);
			}
		}

		/// <summary>
		/// Launch frmMessaging form with the Invite User tab activated.
		/// The roomName parameter(s) used to set the frmMessaging title bar info.
		/// </summary>
		/// <param name="sRoomName">Chat Room Name</param>
		/// <param name="sRoomOwnerId">Chat Room Owner ID</param>
		/// <param name="sChatRoomType">Chat Room Type (PrivateIncident, Public, Private)</param>
		/// <param name="sRoomJid">Chat Room ID</param>
		private void OpenPrivateChatRoomInvitationForm(string sRoomName, string sRoomOwnerId, string sChatRoomType, string sRoomJid)
		{
			// Only PrivateIncident, matched with exact case, and Private, matched in any case,
			// open the dialog: "private" opens it, while "privateincident" and "Public" do
			// nothing. A ChatRoom record is built from the strings so that both room kinds use the
			// same invite tab.
			if ((sChatRoomType.Equals(ChatRoomType.PrivateIncident.ToString())) ||
				(sChatRoomType.Equals(ChatRoomType.Private.ToString(), StringComparison.InvariantCultureIgnoreCase)))
			{
				ChatRoomAPI.ChatRoom cr = new ChatRoomAPI.ChatRoom();
				cr.roomName = sRoomName;
				cr.roomOwnerId = sRoomOwnerId;
				cr.roomType = sChatRoomType;
				cr.roomJid = sRoomJid;

				//launch the frmMessaging window with the control box and with the invite tab customization
				frmMessaging messenger = new frmMessaging(true, true, false, true);
				// Its window made now (CreateControl makes none for a form not shown), the status messages of its invite tab can be invoked on it.
				IntPtr handle = messenger.Handle;
				// Height is cut to 84 percent and rounded to an integer: 500 becomes 420.
				int newHeight = Convert.ToInt32(messenger.Height * 0.84);
				messenger.Height = newHeight;
				messenger.ActivateInviteTab(cr);
				messenger.ControlBox = true;
				messenger.MaximizeBox = false;
				messenger.FormBorderStyle = FormBorderStyle.FixedSingle;
				messenger.TopMost = true;
				messenger.StartPosition = FormStartPosition.CenterScreen;
				// ShowDialog blocks the caller until the invite dialog closes.
				messenger.ShowDialog();
			}
		}
		#endregion Public Private Chat Room Invitation Form

        /// <summary>
        /// Creates a pane inside the messaging form for a one-to-one entity. If myMessagingForm is
        /// null, the NullReferenceException is logged and null is returned; wiring and registration
        /// match the floating path.
        /// </summary>
        private ChatRoomControl OpenNewDockedPane(JabberEntity fromEntity)
		{
			try
			{
				if (!myMessagingPanes.Contains(fromEntity))
				{
					ChatRoomControl chatRoom = myMessagingForm.CreateNewRoom(fromEntity);

					GetChatUsersFullName(fromEntity.Username, chatRoom);
					chatRoom.DockingButtonClicked += new DockingButtonClickedDelegate(chatRoom_DockingButtonClicked);
					chatRoom.LeaveButtonClicked +=	new LeaveButtonClickedDelegate(chatRoom_LeaveButtonClicked);
                    chatRoom.ShowArchiveButtonClicked += new ChatRoomControl.ShowArchiveButtonClickedDelegate(chatControl_ShowArchiveButtonClicked);

					if (fromEntity.IsGroupChat)
					{
						chatRoom.UserListing.UserDoubleClicked +=new ChatUsersListing.UserListingClickEventHandler(UserListing_UserDoubleClicked);						
					}
					myMessagingPanes.Add(fromEntity, chatRoom);
                    return chatRoom;
				}
				else
				{
                    ChatRoomControl chatControl = myMessagingPanes[fromEntity] as ChatRoomControl;
					return chatControl;
				}
			}
			catch (Exception exc)
			{
				myLog.Error(exc.Message, exc);
                return null;
			}
        }

        /// <summary>
        /// Docked chat room pane; same rules as the one-to-one version, without the full-name
        /// lookup.
        /// </summary>
        private ChatRoomControl OpenNewDockedPane(JabberEntity fromEntity, ChatRoomAPI.ChatRoom chatRoom)
        {
            try
            {
                if (!myMessagingPanes.Contains(fromEntity))
                {
                    ChatRoomControl chatControl = myMessagingForm.CreateNewRoom(fromEntity, chatRoom);

                    chatControl.DockingButtonClicked += new DockingButtonClickedDelegate(chatRoom_DockingButtonClicked);
                    chatControl.LeaveButtonClicked += new LeaveButtonClickedDelegate(chatRoom_LeaveButtonClicked);
                    chatControl.ShowArchiveButtonClicked += new ChatRoomControl.ShowArchiveButtonClickedDelegate(chatControl_ShowArchiveButtonClicked);

                    if (fromEntity.IsGroupChat)
                    {
                        chatControl.UserListing.UserDoubleClicked += new ChatUsersListing.UserListingClickEventHandler(UserListing_UserDoubleClicked);
                    }

                    myMessagingPanes.Add(fromEntity, chatControl);
                    return chatControl;
                }
                else
                {
                    ChatRoomControl chatControl = myMessagingPanes[fromEntity] as ChatRoomControl;
                    return chatControl;
                }
            }
            catch (Exception exc)
            {
                myLog.Error(exc.Message, exc);
                return null;
            }
        }

        /// <summary>
        /// Docked incident room pane; same rules as the chat room version.
        /// </summary>
        private ChatRoomControl OpenNewDockedPane(JabberEntity fromEntity, IncidentRoomExtendedProfile incidentRoomProfile)
        {
            try
            {
                if (!myMessagingPanes.Contains(fromEntity))
                {
                    ChatRoomControl chatControl = myMessagingForm.CreateNewRoom(fromEntity, incidentRoomProfile);

                    chatControl.DockingButtonClicked += new DockingButtonClickedDelegate(chatRoom_DockingButtonClicked);
                    chatControl.LeaveButtonClicked += new LeaveButtonClickedDelegate(chatRoom_LeaveButtonClicked);
                    chatControl.ShowArchiveButtonClicked += new ChatRoomControl.ShowArchiveButtonClickedDelegate(chatControl_ShowArchiveButtonClicked);

                    if (fromEntity.IsGroupChat)
                    {
                        chatControl.UserListing.UserDoubleClicked += new ChatUsersListing.UserListingClickEventHandler(UserListing_UserDoubleClicked);
                    }

                    myMessagingPanes.Add(fromEntity, chatControl);
                    return chatControl;
                }
                else
                {
                    ChatRoomControl chatControl = myMessagingPanes[fromEntity] as ChatRoomControl;
                    return chatControl;
                }
            }
            catch (Exception exc)
            {
                myLog.Error(exc.Message, exc);
                return null;
            }
        }

        /// <summary>
        /// True when a pane, docked or floating, is registered for an equal entity.
        /// </summary>
        public bool PaneExists(JabberEntity entity)
		{
			return myMessagingPanes.Contains(entity);
		}

		/// <summary>
		/// Only adds to the shared queue; draining happens in the work item started by
		/// SetMessagingForm.
		/// </summary>
		private void EnqueueMessage(JabberEntity fromEntity,
			string message,
			DateTime timeStamp)
		{
			myQueuedMessages.Enqueue(new MessageContainer(fromEntity, message, timeStamp));
		}

		/// <summary>
		/// Sends straight through CMM; no pane is opened or updated here.
		/// </summary>
		public void SendMessage(JabberEntity toUser,
			string message)
		{
			CMCFManager.GetInstance().CMM.JabberSendMessage(toUser, message);
		}

		/// <summary>
		/// Must be called before any floating chat or archive window is opened, since those are
		/// created through this form's Invoke; the form is also handed to
		/// MessageActivationRequester.
		/// </summary>
		public void SetMainForm(System.Windows.Forms.Form mainForm)
		{
			this.myMainForm = mainForm;
			MessageActivationRequester.Form = mainForm;
		}

		/// <summary>
		/// Registers the docked host, hooks its Closing event and starts a work item over
		/// myQueuedMessages, so messages queued while no form existed get delivered. Each call adds
		/// another Closing handler to the given form.
		/// </summary>
		public void SetMessagingForm(frmMessaging form)
		{
			this.myMessagingForm = form;
			form.Closing +=new CancelEventHandler(messagingForm_Closing);

			WIProcessEnqueuedMessages wiProcessEnqueuedMessages =
				new WIProcessEnqueuedMessages(myQueuedMessages, 
				CMCFManager.GetInstance().CMM,
				5, 
				false, 
				0);

			wiProcessEnqueuedMessages.OnWorkItemComplete +=new WorkItem.WorkItemCompleteEventHandler(wiProcessEnqueuedMessages_OnWorkItemComplete);
			wiProcessEnqueuedMessages.OnWorkItemFailed +=new WorkItem.WorkItemFailedEventHandler(wiProcessEnqueuedMessages_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiProcessEnqueuedMessages);
		}

		private void wiProcessEnqueuedMessages_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			// The result is unboxed as bool; false is logged as an error, just as a failed work
			// item is.
			bool rc = (bool)e.Result;
			if (rc)
			{
				myLog.Debug("Successfully processed enqueued messages.");
			}
			else
			{
				myLog.Error("Failed to process enqueued messages.");
			}
		}

		private void wiProcessEnqueuedMessages_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Failed to process enqueued messages.");
		}

		/// <summary>
		/// Values are copied under the lock first, because CloseChatRoom removes table entries
		/// during the loop. Only docked panes whose parent is exactly frmMessaging are closed;
		/// floating windows stay open. Clearing myMessagingForm afterwards stops later messages
		/// from targeting the closed form.
		/// </summary>
		private void messagingForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            ChatRoomControl[] chatPaneArray;
            lock (myMessagingPanes)
            {
                chatPaneArray = new ChatRoomControl[myMessagingPanes.Values.Count];
                myMessagingPanes.Values.CopyTo(chatPaneArray, 0);
            }

			foreach (ChatRoomControl chatPane in chatPaneArray)
			{
                if (chatPane.IsDocked)
                {
                    if (chatPane.ParentForm != null)
                    {
                        // GetType equality does not match subclasses of frmMessaging.
                        if (chatPane.ParentForm.GetType() == typeof(frmMessaging))
                        {
                            CloseChatRoom(chatPane);
                        }
                    }
                }
			}

			myMessagingForm = null;
		}

        /// <summary>
        /// Returns a registered pane or a new docked one; unlike OpenChatRoomPane it never opens a
        /// floating window or brings the pane forward.
        /// </summary>
        public ChatRoomControl GetMUChatPane(JabberEntity roomEntity, ChatRoomAPI.ChatRoom chatRoom)
        {
            if (myMessagingPanes.Contains(roomEntity))
            {
                return myMessagingPanes[roomEntity] as ChatRoomControl;
            }
            else
                return OpenNewDockedPane(roomEntity, chatRoom);
        }

		/// <summary>
		/// Adopts a control created elsewhere, keyed by its ToEntity; a duplicate entity is
		/// ignored, so handlers are never attached twice. A null ToEntity makes Hashtable.Contains
		/// throw, and that is logged.
		/// </summary>
		public void RegisterChatControl(ChatRoomControl chatRoomControl) //Logic to create/open chat control
		{
			try
			{
				JabberEntity jEntity = chatRoomControl.ToEntity;
                if (!myMessagingPanes.Contains(jEntity))
                {
                    chatRoomControl.DockingButtonClicked += new DockingButtonClickedDelegate(chatRoom_DockingButtonClicked);
                    chatRoomControl.LeaveButtonClicked += new LeaveButtonClickedDelegate(chatRoom_LeaveButtonClicked);
                    chatRoomControl.ShowArchiveButtonClicked += new ChatRoomControl.ShowArchiveButtonClickedDelegate(chatControl_ShowArchiveButtonClicked);

                    if (jEntity.IsGroupChat)
                    {
                        chatRoomControl.UserListing.UserDoubleClicked += new ChatUsersListing.UserListingClickEventHandler(UserListing_UserDoubleClicked);
                    }

                    myMessagingPanes.Add(jEntity, chatRoomControl);
                }
                else
                {//already has this chatControl, we do not need to do anything.
                    return;
                }
			}
			catch (Exception exc)
			{
				myLog.Error(exc.Message, exc);
			}
        }

		/// <summary>
		/// Opens a one to one messing panel by creating new or brign to forefront the already
		/// exisiting panel.
		/// And if the window is docked then opens the docked window.
		/// </summary>
		/// <param name="userID">UserID for the primary userName.</param>
		public ChatRoomControl OpenOneToOneMessagingPane(string userID)
		{
			JabberEntity jabberEntity = CreateJabberEntityFromUserID(userID);
			ChatRoomControl chatRoomControl = GetPane(jabberEntity, false, false);
			
			if (chatRoomControl == null)
			{
				WorkPaneControlRequester.RequestActivation(ButtonTypes.OneToOneMessages);
				chatRoomControl = OpenNewDockedPane(jabberEntity);
			}
			else
			{
				if(chatRoomControl.IsDocked) 
				{
					WorkPaneControlRequester.RequestActivation(ButtonTypes.OneToOneMessages);
					if (myMessagingForm != null)
					{
                        myMessagingForm.ActivateMessagePane(chatRoomControl);
					}
				}

				this.BringChatRoomToFront(chatRoomControl);
			}
			return chatRoomControl;
		}

        /// <summary>
        /// Same steps as OpenOneToOneMessagingPane, for a chat room entity built from the room JID.
        /// </summary>
        public ChatRoomControl OpenChatRoomPane(org.fentetix.client.ws.ChatRoomAPI.ChatRoom chatRoom)
        {
            JabberEntity jabberEntity = CreateJabberEntityFromChatRoom(chatRoom);
            ChatRoomControl chatRoomControl = GetPane(jabberEntity, chatRoom, false, false);

            if (chatRoomControl == null)
            {
                WorkPaneControlRequester.RequestActivation(ButtonTypes.OneToOneMessages);
                chatRoomControl = OpenNewDockedPane(jabberEntity, chatRoom);
            }
            else
            {
                if (chatRoomControl.IsDocked)
                {
                    WorkPaneControlRequester.RequestActivation(ButtonTypes.OneToOneMessages);
                    if (myMessagingForm != null)
                    {
                        myMessagingForm.ActivateMessagePane(chatRoomControl);
                    }
                }

                this.BringChatRoomToFront(chatRoomControl);
            }
            return chatRoomControl;

        }

        /// <summary>
        /// Same steps for an incident room; any exception, including a null profile, is logged and
        /// the pane found so far is returned.
        /// </summary>
        public ChatRoomControl OpenIncidentRoomPane(IncidentRoomExtendedProfile incidentRoomProfile)
        {
            ChatRoomControl chatRoomControl = null;
            try
            {
                JabberEntity jabberEntity = CreateJabberEntityFromIncidentRoom(incidentRoomProfile.IncidentRoom);

                chatRoomControl = GetPane(jabberEntity, incidentRoomProfile, false, false);

                if (chatRoomControl == null)
                {
                    WorkPaneControlRequester.RequestActivation(ButtonTypes.OneToOneMessages);
                    chatRoomControl = OpenNewDockedPane(jabberEntity, incidentRoomProfile);
                }
                else
                {
                    if (chatRoomControl.IsDocked)
                    {
                        WorkPaneControlRequester.RequestActivation(ButtonTypes.OneToOneMessages);
                        if (myMessagingForm != null)
                        {
                            myMessagingForm.ActivateMessagePane(chatRoomControl);
                        }
                    }

                    this.BringChatRoomToFront(chatRoomControl);
                }
            }
            catch (Exception exc)
            {
                myLog.Error("OpenIncidentRoomPane failed.", exc);
            }
            return chatRoomControl;
        }

		/// <summary>
		/// e.DockState is the target state. Undocked asks the messaging form to move the pane out;
		/// any other state activates the work pane and docks it. Docking with no messaging form
		/// throws, which is logged, and the pane is brought to the front after either move.
		/// </summary>
		internal void chatRoom_DockingButtonClicked(IMessageControl control, 
			MessagePaneDockStateEventArgs e)
		{
			try
			{
				if (e.DockState == MessagePaneDockState.Undocked)
				{
					if (myMessagingForm != null)
					{
						myMessagingForm.UndockChatRoom( (ChatRoomControl) control);
					}
					else
					{
						myLog.Debug("Messsaging form null but docked control's undock button clicked clicked.");
					}
				}
				else
				{
					WorkPaneControlRequester.RequestActivation(ButtonTypes.OneToOneMessages);
					myMessagingForm.DockChatRoom( (ChatRoomControl) control);
				}

				BringChatRoomToFront((ChatRoomControl) control);
			}
			catch (Exception exc) 
			{
				myLog.Error("chatRoom_DockingButtonClicked failed. ", exc);
			}
		}

		/// <summary>
		/// Docked panes are raised through the messaging form. Floating ones are restored from
		/// minimized and activated through BeginInvoke, which queues the work to the form's thread
		/// and returns before the window is activated.
		/// </summary>
		public void BringChatRoomToFront(ChatRoomControl chatRoomControl)
		{
			try
			{
				if (chatRoomControl.DockState == MessagePaneDockState.Docked)
				{
					if (myMessagingForm != null)
					{
                        myMessagingForm.BringDockedChatRoomToFront(chatRoomControl);
					}
				}
				else
				{
					if (chatRoomControl.ParentForm != null)
					{
						frmMessagePane form = chatRoomControl.ParentForm as frmMessagePane;
                        if (form != null)
                        {
                            form.BeginInvoke(new MethodInvoker(delegate()
                                {
                                    if (form.WindowState == FormWindowState.Minimized)
                                    {
                                        form.WindowState = FormWindowState.Normal;
                                    }
                                    form.Activate();
                                }
                            ));
                        }
					}
				}
			}
			catch (Exception exc)
			{
				myLog.Error("BringChatRoomToFront failed.", exc);
			}
		}

		/// <summary>
		/// Leave goes through CloseChatRoom like every other close; errors are logged at debug
		/// level.
		/// </summary>
		internal void chatRoom_LeaveButtonClicked(IMessageControl control)
		{
			try
			{
				CloseChatRoom((ChatRoomControl) control);
			}
			catch (Exception exc) 
			{
				myLog.Debug(exc.Message, exc);
			}
		}

        /// <summary>
        /// A pane can carry both a ChatRoom and an incident profile; each one present opens or
        /// reuses its own archive window and focuses it.
        /// </summary>
        internal void chatControl_ShowArchiveButtonClicked(IMessageControl control)
        {
            ChatRoomControl chatControl = control as ChatRoomControl;
            if (chatControl != null)
            {
                if (chatControl.ChatRoom != null)
                {
                    frmArchivePane archivePane = OpenArchivePane(chatControl.ChatRoom);
                    if (archivePane != null)
                    {
                        archivePane.Focus();
                    }
                }
            }

            if (chatControl != null)
            {
                if (chatControl.IncidentRoomProfile != null)
                {
                    frmArchivePane archivePane = OpenArchivePane(chatControl.IncidentRoomProfile.IncidentRoom);
                    if (archivePane != null)
                    {
                        archivePane.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Lookup used when archive batches arrive. Empty JIDs return null, and an entry whose
        /// window was disposed is removed, so later batches for that room are dropped until the
        /// window is reopened.
        /// </summary>
        private frmArchivePane GetArchivePane(string roomJid)
        {
            if (roomJid != string.Empty)
            {
                if (myArchivePanes.Contains(roomJid))
                {
                    frmArchivePane archivePane = myArchivePanes[roomJid] as frmArchivePane;
                    if (archivePane != null && !archivePane.IsDisposed)
                    { 
                        return archivePane;
                    }
                    else
                    {
                        myArchivePanes.Remove(roomJid);
                    }
                }
            }

            return null;
        }

        private delegate frmArchivePane OpenChatRoomArchivePaneDelegate(ChatRoomAPI.ChatRoom chatRoom);

        /// <summary>
        /// Creation is marshalled onto the main form's thread, so myMainForm must be set; failures
        /// are logged and give null.
        /// </summary>
        private frmArchivePane OpenArchivePane(ChatRoomAPI.ChatRoom chatRoom)
        {
            try
            {
                return myMainForm.Invoke(new OpenChatRoomArchivePaneDelegate(InvokedOpenArchivePane), 
                    new object[]{chatRoom}) as frmArchivePane;
            }
            catch (Exception exc)
            {
                myLog.Error(exc.Message, exc);
                return null;
            }
        }

        private delegate frmArchivePane OpenIncidentRoomArchivePaneDelegate(IncidentAPI.IncidentRoom incidentRoom);

        private frmArchivePane OpenArchivePane(IncidentAPI.IncidentRoom incidentRoom)
        {
            try
            {
                return myMainForm.Invoke(new OpenIncidentRoomArchivePaneDelegate(InvokedOpenArchivePane), 
                    new object[] { incidentRoom }) as frmArchivePane;
            }
            catch (Exception exc)
            {
                myLog.Error(exc.Message, exc);
                return null;
            }
        }

        /// <summary>
        /// Reuses the window registered under the room JID. Otherwise it creates one and registers
        /// it before Show and before requesting the archive from message index 1, so the reply
        /// routed through OnArchiveMessageReceived finds it.
        /// </summary>
        private frmArchivePane InvokedOpenArchivePane(ChatRoomAPI.ChatRoom chatRoom)
        {
            if (chatRoom != null)
            {
                if (myArchivePanes.Contains(chatRoom.roomJid))
                {
                    frmArchivePane archivePane = myArchivePanes[chatRoom.roomJid] as frmArchivePane;
                    if (archivePane != null)
                    {
                        return archivePane;
                    }
                    else
                    {
                        myArchivePanes.Remove(chatRoom.roomJid);
                    }
                }

                try
                {
                    frmArchivePane newArchivePane = new frmArchivePane();
                    newArchivePane.ChatRoom = chatRoom;
                    myArchivePanes.Add(chatRoom.roomJid, newArchivePane);
                    frmFenteTix.InitForm(newArchivePane);
                    newArchivePane.Show();
                    CMCFManager.GetInstance().CMM.JabberGetArchiveMessages(1, chatRoom.roomJid);
                    return newArchivePane;
                }
                catch (Exception exc)
                {
                    myLog.Error(exc.Message, exc);
                }
            }
            return null;
        }

        /// <summary>
        /// The incident room ID is both the registry key and the archive target, so a reply must
        /// carry that same ID as its RoomJID to reach this window.
        /// </summary>
        private frmArchivePane InvokedOpenArchivePane(IncidentAPI.IncidentRoom incidentRoom)
        {
            if (incidentRoom != null)
            {
                if (myArchivePanes.Contains(incidentRoom.incidentRoomId))
                {
                    frmArchivePane archivePane = myArchivePanes[incidentRoom.incidentRoomId] as frmArchivePane;
                    if (archivePane != null)
                    {
                        return archivePane;
                    }
                    else
                    {
                        myArchivePanes.Remove(incidentRoom.incidentRoomId);
                    }
                }

                try
                {
                    frmArchivePane newArchivePane = new frmArchivePane();
                    newArchivePane.IncidentRoom = incidentRoom;
                    myArchivePanes.Add(incidentRoom.incidentRoomId, newArchivePane);
                    frmFenteTix.InitForm(newArchivePane);
                    newArchivePane.Show();
                    CMCFManager.GetInstance().CMM.JabberGetArchiveMessages(1, incidentRoom.incidentRoomId);
                    return newArchivePane;
                }
                catch (Exception exc)
                {
                    myLog.Error(exc.Message, exc);
                }
            }
            return null;
        }

        /// <summary>
        /// Re-requests the archive from the given index; replies land in whatever window is
        /// registered under the same key.
        /// </summary>
        internal void RefreshArchiveMessage(int startingArchiveMessage, ChatRoomAPI.ChatRoom chatRoom)
        {
            if (chatRoom != null)
            {
                CMCFManager.GetInstance().CMM.JabberGetArchiveMessages(startingArchiveMessage, chatRoom.roomJid);
            }
        }

        /// <summary>
        /// Incident variant, keyed by incidentRoomId in the same way.
        /// </summary>
        internal void RefreshArchiveMessage(int startingArchiveMessage, IncidentAPI.IncidentRoom incidentRoom)
        {
            if (incidentRoom != null)
            {
                CMCFManager.GetInstance().CMM.JabberGetArchiveMessages(startingArchiveMessage, incidentRoom.incidentRoomId);
            }
        }
		
        /// <summary>
        /// The ID is used as a bare JID exactly as given, without the server suffix that
        /// CreateJabberEntityFromIncidentRoom may add, so it matches an open pane only when it
        /// yields an equal JabberEntity.
        /// </summary>
        internal void CloseIncidentRoom(string incidentRoomID)
		{
            JabberEntity roomEntity = CreateJabberEntityFromIncidentRoomID(incidentRoomID);
            if (myMessagingPanes.Contains(roomEntity))
            {
                myLog.Debug("Processing request to close incident room " + incidentRoomID);
                ChatRoomControl roomControl = myMessagingPanes[roomEntity] as ChatRoomControl;
                CloseChatRoom(roomControl);
            }
            else
            {
                myLog.Debug("Could not close incident room " + incidentRoomID + ": Room not found.");
            }
		}

		/// <summary>
		/// Leaves the room, unregisters the pane, clears its ToEntity, runs the speller check, then
		/// closes the window that holds it; the steps run in this order.
		/// </summary>
		private void CloseChatRoom(ChatRoomControl chatRmControl)
		{
			// Group rooms are left on the server, except the community room, which stays joined.
			if (chatRmControl.ToEntity != null && chatRmControl.ToEntity.IsGroupChat)
			{
                if (myCommunityChatroomJID != chatRmControl.ToEntity.Bare)
                {
                    CMCFManager.GetInstance().CMM.JabberLeaveRoom(chatRmControl.ToEntity.Bare);
                }
			}

			if (chatRmControl.ToEntity != null)
			{
                if (myMessagingPanes.Contains(chatRmControl.ToEntity))
                {
                    myMessagingPanes.Remove(chatRmControl.ToEntity);
                }
                // With ToEntity null, a later CleanUpManualClosedMessageForm call for this control
                // does nothing.
                chatRmControl.ToEntity = null;
			}

			chatRmControl.CheckForSpellerTargetOnClose();

			// A floating pane has a frmMessagePane ancestor and that window is closed and
			// disposed; otherwise the pane counts as docked and is removed from the messaging
			// form.
			frmMessagePane containerWindow = GetControlContainerForm(chatRmControl);
			if (containerWindow != null)
			{
				containerWindow.Close();
				containerWindow.Dispose();
			}
			else
			{
				if (myMessagingForm != null)
				{
                    myMessagingForm.RemoveMessagePane(chatRmControl);
				}
				else
				{
					myLog.Error("Got close chat room call on docked window with myMessagingForm null.  Room control or MessagingManager in bad state.");
				}
			}
		}

		/// <summary>
		/// Logic to clean up MessagePane when cross button is clicked
		/// </summary>
		public void CleanUpManualClosedMessageForm(ChatRoomControl chatRmControl)
		{
            // Panes already closed through CloseChatRoom have a null ToEntity and are skipped.
            if (chatRmControl.ToEntity != null)
			{
                CloseChatRoom(chatRmControl);
			}
		}

        public void CleanUpManualClosedArchiveForm(frmArchivePane archivePane)
        {
            // Only drops the registry entry; the window itself is not closed here.
            CloseArchivePane(archivePane);
        }

        /// <summary>
        /// Removes the entry under whichever key the window was opened with, room JID or incident
        /// room ID.
        /// </summary>
        private void CloseArchivePane(frmArchivePane archivePane)
        {
            try
            {
                if (archivePane.ChatRoom != null)
                {
                    if (myArchivePanes.Contains(archivePane.ChatRoom.roomJid))
                    {
                        myArchivePanes.Remove(archivePane.ChatRoom.roomJid);
                    }
                }

                if (archivePane.IncidentRoom != null)
                {
                    if (myArchivePanes.Contains(archivePane.IncidentRoom.incidentRoomId))
                    {
                        myArchivePanes.Remove(archivePane.IncidentRoom.incidentRoomId);
                    }
                }
            }
            catch (Exception exc)
            {
                myLog.Error(exc.Message, exc);
            }
        }

		/// <summary>
		/// Check to see if chat pane associated with this JabberEntity is docked or not.
		/// </summary>
		/// <param name="fromEntity"></param>
		/// <returns></returns>
		public bool IsPaneDocked(JabberEntity fromEntity)
		{
			// No registered pane, or a stored value that is not a ChatRoomControl, counts as
			// docked.
			if (!myMessagingPanes.Contains(fromEntity))
			{
				return true;
			}
			else
			{
				ChatRoomControl chatControl = myMessagingPanes[fromEntity] as ChatRoomControl;
				if (chatControl != null)
				{
					return chatControl.DockState == MessagePaneDockState.Docked;
				}
				return true;
			}
		}

		/// <summary>
		/// Check to see if the user of this entity should be alerted 
		/// when a new message is recieved in this chat window.
		/// </summary>
		/// <param name="fromEntity"></param>
		/// <returns></returns>
		public bool AlertOnNewMessage(JabberEntity fromEntity)
		{
			// A registered pane's own AlertOnNewMessage setting wins; otherwise the configured
			// default for the entity's kind applies.
			if (!myMessagingPanes.Contains(fromEntity))
			{
				return GetInstance().GetAlertOnMessageDefault(fromEntity);
			}
			else
			{
				ChatRoomControl chatRoomControl = myMessagingPanes[fromEntity] as ChatRoomControl;
				if (chatRoomControl != null)
				{
					return chatRoomControl.AlertOnNewMessage;
				}
				else
				{
					return GetInstance().GetAlertOnMessageDefault(fromEntity);
				}
			}
		}

		/// <summary>
		/// Flashes the undocked chat pane associated with this JabberEntity if one exists
		/// and this chat pane is undocked.
		/// </summary>
		/// <param name="fromEntity"></param>
		public void FlashUndockedMessagePane(JabberEntity fromEntity)
		{
			// Unknown entities are ignored.
			if (!myMessagingPanes.Contains(fromEntity))
			{
			}
			else
			{
				ChatRoomControl chatRoomControl = myMessagingPanes[fromEntity] as ChatRoomControl;
				if (chatRoomControl == null)
				{
					return;
				}
				if (chatRoomControl.DockState == MessagePaneDockState.Undocked)
				{
					// Only an undocked pane whose parent form is set and whose control is not
					// activated flashes. The parent is cast directly, so a parent of another form
					// type throws InvalidCastException, which nothing here catches.
					if (chatRoomControl.ParentForm != null && !chatRoomControl.Activated)
					{
						frmFenteTix form = (frmFenteTix) chatRoomControl.ParentForm;
						form.StartFlashingUntilStopped(true);
					}
				}
			}
		}

		/// <summary>
		/// Returns the default alert on new message preference for the user of this jabber entity.
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public bool GetAlertOnMessageDefault(JabberEntity entity)
		{
			// Incident takes precedence over group chat, and group chat over one-to-one; a null
			// entity gives false.
			if (entity != null)
			{
				if (entity.IsIncidentChat)
				{
					return ClientConfig.GetInstance().AlertOnIncidentChatMessage;
				}
				else if (entity.IsGroupChat)
				{
					return ClientConfig.GetInstance().AlertOnGroupChatMessage;
				}
				else
				{
					return ClientConfig.GetInstance().AlertOnOneToOneMessage;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the container form for this chat room control.  Returns
		/// null if no container form is found.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public frmMessagePane GetControlContainerForm(Control control)
		{
			frmMessagePane roomControlContainer = null;
			try
			{
				// Walks up Parent links at most 1000 levels and returns the first frmMessagePane.
				// Docked panes hosted in frmMessaging yield null, which CloseChatRoom uses to tell
				// docked panes from floating ones.
				Control curControl = control.Parent;
				for (int x = 0; x < 1000; x++)
				{
					if (curControl == null)
					{
						break;
					}
					roomControlContainer = curControl as frmMessagePane;

					if (roomControlContainer != null)
					{
						break;
					}

					curControl = curControl.Parent;
				}
			}
			catch (Exception exc)
			{
				myLog.Error("GetControlContainerForm failed. ", exc);
			}
			return roomControlContainer;
		}

		#region CMM On Status Changed Handling

		private void CMM_ContactOnlineStatusChanged(
			object sender, 
			ContactOnlineStatusEventArgs e)
		{
			try
			{
				// With a resource, the event is treated as a room occupant: user@ServerIp/resource
				// is built as a group chat entity and matched against registered panes.
				if (e.Resource != null && e.Resource != string.Empty)
				{
					JabberEntity jabberEntity = JabberEntity.CreateJabberEntityFromBareJID(e.UserId + "@" + CMCFManager.GetInstance().CMM.ServerIp + "/" + e.Resource, true);
					if (myMessagingPanes.Contains(jabberEntity))
					{
                        ChatRoomControl chatRoomControl = myMessagingPanes[jabberEntity] as ChatRoomControl;

                        if (chatRoomControl != null)
                        {
                            // Room panes add the occupant on Online and remove it on Offline,
                            // keyed by resource, and other statuses change nothing there. A
                            // one-to-one pane registered under that full JID gets a status line
                            // instead.
                            if (!chatRoomControl.OneToOneMode)
                            {
                                if (e.OnlineStatus == ContactOnlineStatus.Online)
                                {
                                    if (e.ExtraUserInfo != string.Empty)
                                    {
                                        chatRoomControl.AddUser(e.Resource, e.ExtraUserInfo);
                                    }
                                    else
                                    {
                                        chatRoomControl.AddUser(e.Resource, string.Empty);
                                    }
                                }
                                else if (e.OnlineStatus == ContactOnlineStatus.Offline)
                                {
                                    if (e.ExtraUserInfo != string.Empty)
                                    {
                                        chatRoomControl.RemoveUser(e.Resource);
                                    }
                                    else
                                    {
                                        chatRoomControl.RemoveUser(e.Resource);
                                    }
                                }
                            }
                            else
                            {
                                chatRoomControl.UpdateOnlineStatus(ONLINE_NOTIFICATION_SERVER_NAME, e.UserId, e.Resource, CMCFManager.GetInstance().FenteTixTime, e.OnlineStatus);
                            }
                        }
					}
				}
				else
				{
					// Without a resource, the status goes to the one-to-one pane for
					// user@JabberServerName, with an empty resource.
					JabberEntity jabberEntity = CreateJabberEntityFromUserID(e.UserId);
					if (myMessagingPanes.Contains(jabberEntity))
					{
						ChatRoomControl chatRoomControl = myMessagingPanes[jabberEntity] as ChatRoomControl;
						chatRoomControl.UpdateOnlineStatus(ONLINE_NOTIFICATION_SERVER_NAME, e.UserId, string.Empty, CMCFManager.GetInstance().FenteTixTime, e.OnlineStatus);
					}
				}
			}
			catch (Exception exc)
			{
				myLog.Error("CMM_ContactOnlineStatusChanged failed.", exc);
			}
		}
	
		#endregion

		#region User Listing Events

		private void UserListing_UserDoubleClicked(string userID)
		{
			// Strips any resource: "user7/desk" requests activation of "user7", and an ID with no
			// slash is passed through as it is.
			int index = userID.IndexOf('/');
			if (index >= 0)
			{
				MessageActivationRequester.RequestActivation(userID.Substring(0, index));
			}
			else
			{
				MessageActivationRequester.RequestActivation(userID);
			}
		}

		#endregion

		internal JabberEntity CreateJabberEntityFromUserID(string userID)
		{
			// Builds user@JabberServerName as a non-group entity; userID user7 on server S gives
			// user7@S. One-to-one pane keys depend on this exact form.
			string toUserID = userID + "@" + CMCFManager.GetInstance().CMM.JabberServerName;
			return JabberEntity.CreateJabberEntityFromBareJID(toUserID, false);
		}

		public JabberEntity CreateJabberEntityFromChatRoom(ChatRoomAPI.ChatRoom chatRoom)
		{
			// The room JID is used exactly as given, as a group chat entity.
			JabberEntity roomEntity = JabberEntity.CreateJabberEntityFromBareJID(chatRoom.roomJid, true);
			return roomEntity;
        }

        public JabberEntity CreateJabberEntityFromIncidentRoom(IncidentAPI.IncidentRoom incidentRoom)
        {
            string server = CMCFManager.GetInstance().CMM.JabberServerName;
            JabberEntity roomEntity = null;
            // Appends @server unless the ID already contains the server name: ID room42 with
            // server S gives room42@S, while room42@S stays unchanged. The test is a plain
            // substring match.
            if (incidentRoom.incidentRoomId.Contains(server))
            {
                roomEntity = JabberEntity.CreateJabberEntityFromBareJID(incidentRoom.incidentRoomId, true);
            }
            else
            {
                roomEntity = JabberEntity.CreateJabberEntityFromBareJID(incidentRoom.incidentRoomId + "@" + server, true);
            }
            return roomEntity;
        }

        public JabberEntity CreateJabberEntityFromIncidentRoomID(string incidentRoomID)
        {
            // The ID is used exactly as given, with no server suffix added.
            JabberEntity roomEntity = JabberEntity.CreateJabberEntityFromBareJID(incidentRoomID, true); 
            return roomEntity;
        }

		internal static ChatRoomType ParseChatRoomType(string roomType)
		{
            // Comparison ignores case through ToUpper, so "public" and "Public" both parse;
            // anything other than PUBLIC or PRIVATE is logged and treated as Public. roomType must
            // not be null.
            string roomTypeUpper = roomType.ToUpper();
            if (roomTypeUpper == "PUBLIC")
			{
				return ChatRoomType.Public;
            }
            else if (roomTypeUpper == "PRIVATE")
            {
                return ChatRoomType.Private;
            }
            else
			{
                myLog.Error("Failed to parse room, room of unknown type.  Defaulting to Public.");
				return ChatRoomType.Public;
			}
        }

        /// <summary>
        /// Runs on every Connected status: each room pane is cleared, shows a wait line and sends a
        /// join request.
        /// </summary>
        public void RejoinOpenChatRooms()
        {
            foreach (ChatRoomControl chatRmControl in myMessagingPanes.Values)
            {
                ChatRoomAPI.ChatRoom chatRoom = chatRmControl.ChatRoom;
                IncidentRoomExtendedProfile incidentRoomProfile = chatRmControl.IncidentRoomProfile;

                // ChatRoom takes precedence over the incident profile; one-to-one panes have
                // neither and are left as they are.
                if (chatRoom != null)
                {
                    chatRmControl.Clear();
                    chatRmControl.AddInfoLine("**Please wait, rejoining chat room.**");
                    myLog.Debug("Attempting to rejoin chat room " + chatRoom.roomName + " on reconnect.");
                    CMCFManager.GetInstance().CMM.JabberJoinRoom(chatRoom.roomJid);
                }
                else if (incidentRoomProfile != null && incidentRoomProfile.IncidentRoom != null)
                {
                    chatRmControl.Clear();
                    chatRmControl.AddInfoLine("**Please wait, rejoining incident room.**");
                    myLog.Debug("Attempting to rejoin incident room " + incidentRoomProfile.IncidentRoom.incidentRoomName + " on reconnect.");
                    CMCFManager.GetInstance().CMM.JabberJoinRoom(incidentRoomProfile.IncidentRoom.incidentRoomId);
                }
            } 
        }
		
        /// <summary>
        /// Signature of the three message events; only the args are passed, not the sender.
        /// </summary>
        public delegate void MessageReceivedEventHandler(JabberMessageEventArgs e);

        /// <summary>
        /// Signature used to relay CMM connection status with this manager as the sender.
        /// </summary>
        public delegate void JabberConnectionMsgMgrStatusChanged(object sender, ConnectionStatusEventArgs e);

        public delegate void IncidentRoomEventHandler(ChatRoomControl chatRoomControl);
	}
}
