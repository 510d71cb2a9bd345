/*
 * Wraps calls to the chat room and agency administration web services as NetworkWorkItem
 * subclasses. Each constructor hands the controller, priority and retry settings to the base and
 * keeps the request arguments in fields. When the item runs, ExecNetworkWorkItem calls a private
 * method that, in all but the queue-draining class, builds a new service proxy, prepares it with
 * Util.FixUpWebSvc, makes one remote call with the controller's SecurityToken and returns the
 * reply as an object. Two classes also hand messages to MessageManager.DirectMessage: one after
 * resolving a room name, the other while draining a queue.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Diagnostics;
using log4net;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

using org.fentetix.client.messaging;
using org.fentetix.client.messaging.workItems;
using org.fentetix.client.messaging.exceptions;

namespace org.fentetix.client.messaging.workItems
{
	/// <summary>
	/// Finds the private room whose JID matches a given entity and sends a message to an address
	/// built from that room's name; the item's result is the room name, or null when no private
	/// room matches.
	/// </summary>
	public class WIGetMemberListRoom : NetworkWorkItem
	{
		CMMController	myCmm;

		JabberEntity	myJabberEntity;
		string			myMessage;
		DateTime		myTimeStamp;

		/// <summary>
		/// The base gets a fixed 2 where the agency items pass maxRetries. myKey joins the type
		/// name, the entity's UniqueID and the message text with '|': entity id r1 and message hi
		/// give 'org.fentetix.client.messaging.workItems.WIGetMemberListRoom|r1|hi', so two items
		/// for the same entity and text share a key.
		/// </summary>
		public WIGetMemberListRoom(JabberEntity fromEntity, string message, DateTime timeStamp, CMMController cmm, uint priority, uint retryInterval) : base(ref cmm, priority, 2, retryInterval)
		{
			myCmm = cmm;
			myKey = MethodInfo.GetCurrentMethod().DeclaringType.ToString() + "|" + fromEntity.UniqueID + "|" + message;

			myJabberEntity = fromEntity;
			myMessage = message;
			myTimeStamp = timeStamp;
		}

		override protected object ExecNetworkWorkItem()
		{
			return GetMemberListRoomName();
		}

		private string GetMemberListRoomName()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);
			// Lists the private rooms visible to the token; the loop compares each roomJid with
			// the entity's bare JID and skips null entries.
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoom[] rooms = ws.getPrivateRooms(myCmm.SecurityToken);
			// get all private rooms
			foreach (global::org.fentetix.client.ws.ChatRoomAPI.ChatRoom roomItor in rooms)
			{
				if ((roomItor != null) && roomItor.roomJid.Equals(myJabberEntity.Bare))
				{
					string tmpRoomJid					= roomItor.roomJid;
					int    indexOfStrOfAt				= tmpRoomJid.IndexOf('@');
					string shortendRoomJid				= tmpRoomJid.Substring(indexOfStrOfAt);
					string memberListRoomJid			= roomItor.roomName + shortendRoomJid;
					JabberEntity memberListEntity		= JabberEntity.CreateJabberEntityFromBareJID(memberListRoomJid, false);

					// The message keeps its original timestamp, and delivery happens inside the
					// work item, so the room name is returned only after DirectMessage has been
					// called.
					MessageManager.GetInstance().DirectMessage(memberListEntity, myMessage, myTimeStamp);
					return roomItor.roomName;
				}
			}
			// When no room matches, nothing is sent.
			return null;
		}
	}
	//---------------------------------------------------------------------

	public class WIDeleteRoom : NetworkWorkItem
	{
		org.fentetix.cmcf.cmm.CMMController myCmm;

		global::org.fentetix.client.ws.ChatRoomAPI.ChatRoom  myRoom;

		/// <summary>
		/// Keeps the ChatRoom object itself so the same instance can be returned on success and
		/// attached to a failure.
		/// </summary>
		public WIDeleteRoom(global::org.fentetix.client.ws.ChatRoomAPI.ChatRoom room, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;

			myRoom = room;
		}

		override protected object ExecNetworkWorkItem()
		{
			return DeleteRoom();
		}

		private global::org.fentetix.client.ws.ChatRoomAPI.ChatRoom DeleteRoom()
		{
			try
			{
				global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
				Util.FixUpWebSvc(ws);
				ws.removeRoom(myRoom.roomJid, myCmm.SecurityToken);
			}
			catch (Exception ex)
			{
				// Any failure, from building the proxy through removeRoom, is wrapped in
				// DeleteRoomWIException together with the room, so the handler can tell which room
				// was not removed.
				throw new DeleteRoomWIException(myRoom, ex);
			}
			// On success the item's result is the room object it was given, not a reply from the
			// service.
			return myRoom;
		}
	}
	//---------------------------------------------------------------------


	public class WIGetPrivateRoomMembers : NetworkWorkItem
	{
		CMMController myCmm;
		string myRoomID;

		public WIGetPrivateRoomMembers(string roomID, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomID = roomID;
		}

		override protected object ExecNetworkWorkItem()
		{
			return GetUsersForRoom();
		}
        
		private global::org.fentetix.client.ws.ChatRoomAPI.User[] GetUsersForRoom()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);
			// The second argument is fixed to false; the array is returned as received, with no
			// filtering.
			global::org.fentetix.client.ws.ChatRoomAPI.User[] users = ws.getPrivateRoomMembers(myRoomID, false, myCmm.SecurityToken);
			return users;
		}
	}
	//---------------------------------------------------------------------
	public class WIGetPrivateAgencyGroupRoomMembers : NetworkWorkItem
	{
		CMMController myCmm;
		string myRoomID;

		public WIGetPrivateAgencyGroupRoomMembers(string roomID, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomID = roomID;
		}

		override protected object ExecNetworkWorkItem()
		{
			return GetPrivateAgencyGroupRoomMembers();
		}
        
		private global::org.fentetix.client.ws.ChatRoomAPI.Group[] GetPrivateAgencyGroupRoomMembers()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);
			// Asks for the agency groups attached to the room rather than individual users; the
			// array is returned unfiltered.
			global::org.fentetix.client.ws.ChatRoomAPI.Group[] groups = ws.getPrivateRoomGroups(myRoomID, myCmm.SecurityToken);
			return groups;
		}
	}
	//---------------------------------------------------------------------
	public class WIGetPrivateGlobalGroupRoomMembers : NetworkWorkItem
	{
		CMMController myCmm;
		string myRoomID;

		public WIGetPrivateGlobalGroupRoomMembers(string roomID, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomID = roomID;
		}

		override protected object ExecNetworkWorkItem()
		{
			return GetPrivateGlobalGroupRoomMembers();
		}
        
		private global::org.fentetix.client.ws.ChatRoomAPI.GlobalGroup[] GetPrivateGlobalGroupRoomMembers()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);
			// Same pattern as the agency group lookup, but for global groups.
			global::org.fentetix.client.ws.ChatRoomAPI.GlobalGroup[] gGroups = ws.getPrivateRoomGlobalGroups(myRoomID, myCmm.SecurityToken);
			return gGroups;
		}
	}
	//---------------------------------------------------------------------

	public class WIGetRoomProfile : NetworkWorkItem
	{
		CMMController myCmm;
		string myRoomID;

		public WIGetRoomProfile(string roomID, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomID = roomID;
		}

		override protected object ExecNetworkWorkItem()
		{
			return GetRoomProfile();
		}
        
		private global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomProfile GetRoomProfile()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomProfile profile = ws.getRoomProfile(myRoomID, myCmm.SecurityToken);
			return profile;
		}
	}
	//---------------------------------------------------------------------

	public class WIGetAgencyGroupProfile:NetworkWorkItem
	{
		CMMController myCmm;
		string myGroupId;
		string myAgencyId;

		/// <summary>
		/// Unlike most chat room items, the agency admin items take a maximum retry count instead
		/// of a retry-infinitely flag.
		/// </summary>
		public WIGetAgencyGroupProfile(string groupId, string agencyId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) : base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myGroupId = groupId;
			myAgencyId = agencyId;
		}

		override protected object ExecNetworkWorkItem()
		{
			return GetAgencyGroupProfile();
		}

		private global::org.fentetix.client.ws.AgencyAdminAPI.GroupProfile GetAgencyGroupProfile()
		{
			global::org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService ws = new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();
			Util.FixUpWebSvc(ws);
			// The group ID is passed before the agency ID; swapping them would still compile,
			// since both are strings.
			global::org.fentetix.client.ws.AgencyAdminAPI.GroupProfile returnValue = ws.getAgencyGroup(myGroupId, myAgencyId, myCmm.SecurityToken);
			return returnValue;
		}
	}
	//---------------------------------------------------------------------
	public class WIGetAgencyGroups:NetworkWorkItem
	{
		CMMController myCmm;
		string myAgencyId;
		bool myIncludeInactive;

		public WIGetAgencyGroups(string agencyId, bool includeInactive, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) : base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myAgencyId = agencyId;
			myIncludeInactive = includeInactive;
		}

		override protected object ExecNetworkWorkItem()
		{
			return  GetAgencyGroups();
		}

		private global::org.fentetix.client.ws.AgencyAdminAPI.Group[] GetAgencyGroups()
		{
			global::org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService ws = new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();
			Util.FixUpWebSvc(ws);
			// includeInactive is passed straight through, so the service decides whether inactive
			// groups are listed.
			global::org.fentetix.client.ws.AgencyAdminAPI.Group[] groups = ws.getAgencyGroups(myAgencyId, myIncludeInactive, myCmm.SecurityToken);
			return groups;
		}
	}
	//---------------------------------------------------------------------

	public class WIGetGlobalGroupProfile:NetworkWorkItem
	{
		CMMController myCmm;
		string myGlobalGroupId;

		public WIGetGlobalGroupProfile(string globalGroupId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) : base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myGlobalGroupId = globalGroupId;
		}

		override protected object ExecNetworkWorkItem()
		{
			return GetGlobalGroupProfile();
		}

		private global::org.fentetix.client.ws.AgencyAdminAPI.GlobalGroupProfile GetGlobalGroupProfile()
		{
			global::org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService ws = new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();
			Util.FixUpWebSvc(ws);
			global::org.fentetix.client.ws.AgencyAdminAPI.GlobalGroupProfile returnValue = ws.getGlobalGroup(myGlobalGroupId, myCmm.SecurityToken);
			return returnValue;
		}
	}
	//---------------------------------------------------------------------
	public class WIGetGlobalGroups:NetworkWorkItem
	{
		CMMController myCmm;
		bool myIncludeInactive;

		public WIGetGlobalGroups(bool includeInactive, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) : base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myIncludeInactive = includeInactive; 
		}
			
		override protected object ExecNetworkWorkItem()
		{
			return  GetGlobalGroups();
		}

		private global::org.fentetix.client.ws.AgencyAdminAPI.GlobalGroup[] GetGlobalGroups()
		{
			global::org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService ws = new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();
			Util.FixUpWebSvc(ws);
			global::org.fentetix.client.ws.AgencyAdminAPI.GlobalGroup[] globalGroups = ws.getGlobalGroups(myIncludeInactive, myCmm.SecurityToken);
			return globalGroups;
		}
		
	}
	//---------------------------------------------------------------------

	public class WIProcessEnqueuedMessages:NetworkWorkItem
	{
		/// <summary>
		/// Total number of passes after which the queue was no smaller that one run tolerates
		/// before giving up; the counter is not reset when later passes make progress.
		/// </summary>
		private const int MAX_FAILED_ENQUEUES = 100;
		/// <summary>
		/// Pause after each such pass, so at most 99 sleeps, about 9.9 seconds in all, happen
		/// before the limit is reached.
		/// </summary>
		private const int NO_PROGRESS_RETRY_WAIT_MS = 100;

		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);	// for logging

		private CMMController myCmm;
		/// <summary>
		/// The caller's queue itself, not a copy: items are removed from it in place, and whatever
		/// is left when the run gives up stays in it.
		/// </summary>
		private Queue myMessageQueue;

		public WIProcessEnqueuedMessages(Queue messageQueue, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval) : base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myMessageQueue = messageQueue;
		}

		override protected object ExecNetworkWorkItem()
		{
			return  ProcessMessages();
		}

		/// <summary>
		/// Returns true once the queue is empty, or false after 100 passes that left the count
		/// unchanged.
		/// </summary>
		private bool ProcessMessages()
		{
			int failedEnqueues = 0;
			while(myMessageQueue.Count > 0)
			{
				// Taking the count before Dequeue lets the check below see whether delivery put an
				// item back: Dequeue lowers the count by one, so an equal count means something
				// was enqueued during DirectMessage.
				int origCount = myMessageQueue.Count;

				MessageManager.MessageContainer currItem = myMessageQueue.Dequeue() as MessageManager.MessageContainer;
				// Entries that are not MessageContainer objects are removed without being sent,
				// and count as progress.
				if (currItem != null)
				{
					MessageManager.GetInstance().DirectMessage(currItem.FromEntity, currItem.Message, currItem.TimeStamp);
				}

				if (origCount == myMessageQueue.Count)
				{
					myLog.Debug("No progress on attempt to process enqueued message.");
					failedEnqueues++;
					if (failedEnqueues >= MAX_FAILED_ENQUEUES)
					{
						myLog.Error("Too many no progresses on attempts to process enqueued messages, giving up.");
						return false;
					}
					else
					{
						myLog.Error("Sleeping " + NO_PROGRESS_RETRY_WAIT_MS + " ms.");
						System.Threading.Thread.Sleep(NO_PROGRESS_RETRY_WAIT_MS);	// lets some other thread have the resource so we can make progress
					}
				}

			}
			return true;
		}
	}
	//---------------------------------------------------------------------

	public class WIGetPrivateRooms : NetworkWorkItem
	{
		CMMController myCmm;

		/// <summary>
		/// retryInfinitely is not forwarded; the base receives a fixed 2. myKey is only the type
		/// name, so every instance of this class has the same key.
		/// </summary>
		public WIGetPrivateRooms(CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, 2, retryInterval)
		{
			myCmm = cmm;
			myKey = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
		}

		override protected object ExecNetworkWorkItem()
		{
			return GetAllPrivateRooms();
		}

		private global::org.fentetix.client.ws.ChatRoomAPI.ChatRoom[] GetAllPrivateRooms()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoom[] privateRooms = ws.getPrivateRooms(myCmm.SecurityToken);
			return privateRooms;
		}
	}
	//---------------------------------------------------------------------

	public class WIGetPublicRooms : NetworkWorkItem
	{
		CMMController myCmm;

		/// <summary>
		/// Same shape as WIGetPrivateRooms: a fixed 2 to the base and a key shared by every
		/// instance.
		/// </summary>
		public WIGetPublicRooms(CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, 2, retryInterval)
		{
			myCmm = cmm;
			myKey = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
		}

		override protected object ExecNetworkWorkItem()
		{
			return GetAllPublicRooms();
		}
        
		private global::org.fentetix.client.ws.ChatRoomAPI.ChatRoom[] GetAllPublicRooms()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoom[] publicRooms = ws.getPublicRooms(myCmm.SecurityToken);
			return publicRooms;
		}
	}
	//---------------------------------------------------------------------

	public class WISetRoomMembers : NetworkWorkItem
	{
		CMMController myCmm;
		string myRoomID;
		string[] myUserIDs;

		/// <summary>
		/// userIDs must not be null, since Clone is called without a check; the shallow copy means
		/// later edits to the caller's array do not change what is sent.
		/// </summary>
		public WISetRoomMembers(string roomID, string[] userIDs, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomID = roomID;
            myUserIDs=(string[])userIDs.Clone();
		}

		override protected object ExecNetworkWorkItem()
		{
			return InviteUsersToRoom();
		}

		private string[] InviteUsersToRoom()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);

			// setRoomMembers takes the ID list first and the room ID second, while the setRoom...2
			// calls take the list last; the copy that was sent is returned.
			ws.setRoomMembers(myUserIDs, myRoomID, myCmm.SecurityToken);
			return myUserIDs;
		}
	}
	//---------------------------------------------------------------------
	public class WISetGlobalGroupsRoomMembers : NetworkWorkItem
	{
		CMMController myCmm;
		string myRoomID;
		string[] myGlobalGroupIDs;

		public WISetGlobalGroupsRoomMembers(string roomID, string[] globalGroupIDs, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomID = roomID;
			// A null list is allowed and leaves the field null, which is then passed to the
			// service as is.
			if (globalGroupIDs != null)
			{
                myGlobalGroupIDs=(string[])globalGroupIDs.Clone();
			}
		}

		override protected object ExecNetworkWorkItem()
		{
			return InviteUsersToRoom();
		}

		private string[] InviteUsersToRoom()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);

			// Argument order here is room ID, token, then the ID list.
			ws.setRoomGlobalGroups2(myRoomID, myCmm.SecurityToken, myGlobalGroupIDs);
			return myGlobalGroupIDs;
		}
	}
	//---------------------------------------------------------------------
	public class WISetAgencyGroupsRoomMembers : NetworkWorkItem
	{
		CMMController myCmm;
		string myRoomID;
		string[] myGroupIDs;

		public WISetAgencyGroupsRoomMembers(string roomID, string[] groupIDs, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomID = roomID;
			// Null is kept as null and sent as is; otherwise a shallow copy isolates the caller's
			// array.
			if (groupIDs != null)
			{
				myGroupIDs=(string[])groupIDs.Clone();
			}
			else
			{
				myGroupIDs = null;
			}
		}

		override protected object ExecNetworkWorkItem()
		{
			return InviteUsersToRoom();
		}

		private string[] InviteUsersToRoom()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);

			ws.setRoomGroups(myGroupIDs, myRoomID, myCmm.SecurityToken);
			return myGroupIDs;
		}
	}
	//---------------------------------------------------------------------

	public class WISetAgencyGroupsRoomMembersFromLVObj : NetworkWorkItem
	{
		CMMController myCmm;
		string myRoomID;
		frmMessaging.ListViewGroup[] myGroups;

		/// <summary>
		/// Clone copies only the array; the ListViewGroup objects are shared with the caller, so a
		/// GroupID changed before the item runs changes what is sent.
		/// </summary>
		internal WISetAgencyGroupsRoomMembersFromLVObj(string roomID, frmMessaging.ListViewGroup[] groups, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomID = roomID;
			if (groups != null)
			{
				myGroups =(frmMessaging.ListViewGroup[])groups.Clone();
			}
			else
			{
				myGroups = null;
			}
		}

		override protected object ExecNetworkWorkItem()
		{
			return InviteUsersToRoom();
		}

		private frmMessaging.ListViewGroup[] InviteUsersToRoom()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);

			// Stays null when no groups were given, and null is then sent to setRoomGroups2.
			string[] groupIds = null;

			if (myGroups != null)
			{
				// Builds a parallel array of GroupID values in the same order, e.g. two groups
				// with IDs g1 and g2 become {g1, g2}.
				groupIds = new string[myGroups.Length];
				
				int index = 0;
				foreach (frmMessaging.ListViewGroup item in myGroups)
				{
					groupIds[index] = item.GroupID;
					index++;
				}
			}

			ws.setRoomGroups2(myRoomID, myCmm.SecurityToken, groupIds);
			// The result is the group objects, not the IDs that were sent.
			return myGroups;
		}
	}
	//---------------------------------------------------------------------
	public class WIModifyRoom : NetworkWorkItem
	{
		CMMController myCmm;
		string myRoomId;
		bool myKeepAlive;

		public WIModifyRoom(string roomId, bool keepAlive, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval):base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomId = roomId;
			myKeepAlive = keepAlive;
		}

		override protected object ExecNetworkWorkItem()
		{
			return modifyRoom();
		}
        
		/// <summary>
		/// Returns true whenever modifyChatRoom returns; any exception from the proxy or the call
		/// is not caught here and leaves the method.
		/// </summary>
		private bool modifyRoom()
		{
			global::org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService ws = new org.fentetix.client.ws.ChatRoomAPI.ChatRoomAPIService();
			Util.FixUpWebSvc(ws);
			ws.modifyChatRoom(myRoomId, myKeepAlive, myCmm.SecurityToken);
			return true;
		}
	}
	//---------------------------------------------------------------------
}
