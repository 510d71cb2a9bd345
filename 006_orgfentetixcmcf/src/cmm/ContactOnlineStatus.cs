using System;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>Presence of a contact as the CMM knows it.</summary>
	public enum ContactOnlineStatus
	{
		/// <summary>Signed out.</summary>
		Offline,
		/// <summary>Signed in.</summary>
		Online,
		/// <summary>Being added to the roster.</summary>
		PendingAdd,
		/// <summary>Being removed from the roster.</summary>
		PendingRemove,
		/// <summary>Not known.</summary>
		Unknown,
		/// <summary>The signed-in user himself.</summary>
		Current,

		/// <summary>Same as Online.</summary>
		ONLINE = Online,
		/// <summary>Same as Offline.</summary>
		OFFLINE = Offline,
		/// <summary>Same as Unknown.</summary>
		UNKNOWN = Unknown
	}

	/// <summary>
	/// Carries a presence change: of a user (Resource empty) or of a room occupant
	/// (UserId = the room's name, Resource = the occupant's nick).
	/// </summary>
	public class ContactOnlineStatusEventArgs : EventArgs
	{
		private string myUserId;
		private string myResource;
		private ContactOnlineStatus myOnlineStatus;
		private string myExtraUserInfo;

		/// <summary>Creates the event data.</summary>
		public ContactOnlineStatusEventArgs(string userId, string resource, ContactOnlineStatus onlineStatus, string extraUserInfo)
		{
			myUserId        = userId;
			myResource      = resource ?? string.Empty;
			myOnlineStatus  = onlineStatus;
			myExtraUserInfo = extraUserInfo ?? string.Empty;
		}

		/// <summary>Gets the user's id (the room's name for a room occupant).</summary>
		public string UserId
		{
			get { return myUserId; }
		}

		/// <summary>Gets the occupant's nick for a room occupant; empty for a user.</summary>
		public string Resource
		{
			get { return myResource; }
		}

		/// <summary>Gets the new presence.</summary>
		public ContactOnlineStatus OnlineStatus
		{
			get { return myOnlineStatus; }
		}

		/// <summary>Gets more about the user; empty if nothing.</summary>
		public string ExtraUserInfo
		{
			get { return myExtraUserInfo; }
		}
	}
}
