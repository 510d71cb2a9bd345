using System;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>Carries a one-to-one or room message received.</summary>
	public class JabberMessageEventArgs : EventArgs
	{
		private JabberEntity myFromEntity;
		private string myFromUser;
		private bool myIsGroupChat;
		private bool myIsIncidentChat;
		private bool myIsMemberListMessage;
		private string myMessage;
		private DateTime myTimeStamp;

		/// <summary>Creates the event data.</summary>
		public JabberMessageEventArgs(JabberEntity fromEntity, string fromUser, bool isGroupChat, bool isIncidentChat,
			bool isMemberListMessage, string message, DateTime timeStamp)
		{
			myFromEntity          = fromEntity;
			myFromUser            = fromUser;
			myIsGroupChat         = isGroupChat;
			myIsIncidentChat      = isIncidentChat;
			myIsMemberListMessage = isMemberListMessage;
			myMessage             = message;
			myTimeStamp           = timeStamp;
		}

		/// <summary>Gets the sender: the user, or the room for a room message.</summary>
		public JabberEntity FromEntity
		{
			get { return myFromEntity; }
		}

		/// <summary>Gets the sending user's id.</summary>
		public string FromUser
		{
			get { return myFromUser; }
		}

		/// <summary>Gets whether the message came through a room.</summary>
		public bool IsGroupChat
		{
			get { return myIsGroupChat; }
		}

		/// <summary>Gets whether the room is an incident's room.</summary>
		public bool IsIncidentChat
		{
			get { return myIsIncidentChat; }
		}

		/// <summary>Gets whether the message carries a room's member list.</summary>
		public bool IsMemberListMessage
		{
			get { return myIsMemberListMessage; }
		}

		/// <summary>Gets the text.</summary>
		public string Message
		{
			get { return myMessage; }
		}

		/// <summary>Gets when it was sent: DateTime.MinValue for a live message.</summary>
		public DateTime TimeStamp
		{
			get { return myTimeStamp; }
		}
	}
}
