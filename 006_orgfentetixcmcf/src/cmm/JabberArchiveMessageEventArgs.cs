using System;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>Carries messages of a room's archive.</summary>
	public class JabberArchiveMessageEventArgs : EventArgs
	{
		/// <summary>One archived room message.</summary>
		public class ArchiveMessage
		{
			private int myMessageIndex;
			private string myFromUser;
			private string myMessage;
			private DateTime myTimeStamp;

			/// <summary>Creates an archived message.</summary>
			public ArchiveMessage(int messageIndex, string fromUser, string message, DateTime timeStamp)
			{
				myMessageIndex = messageIndex;
				myFromUser     = fromUser;
				myMessage      = message;
				myTimeStamp    = timeStamp;
			}

			/// <summary>Gets the message's place in the archive.</summary>
			public int MessageIndex
			{
				get { return myMessageIndex; }
			}

			/// <summary>Gets the sender's user id.</summary>
			public string FromUser
			{
				get { return myFromUser; }
			}

			/// <summary>Gets the text.</summary>
			public string Message
			{
				get { return myMessage; }
			}

			/// <summary>Gets when it was sent.</summary>
			public DateTime TimeStamp
			{
				get { return myTimeStamp; }
			}
		}

		private string myRoomJID;
		private ArchiveMessage[] myMessages;

		/// <summary>Creates the event data.</summary>
		public JabberArchiveMessageEventArgs(string roomJid, ArchiveMessage[] messages)
		{
			myRoomJID  = roomJid;
			myMessages = messages;
		}

		/// <summary>Gets the room's JID.</summary>
		public string RoomJID
		{
			get { return myRoomJID; }
		}

		/// <summary>Gets the messages, oldest first.</summary>
		public ArchiveMessage[] Messages
		{
			get { return myMessages; }
		}
	}
}
