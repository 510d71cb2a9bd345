using System;
using System.Collections.Generic;
using System.Xml;
using FenteTixServer.Jabber;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.gis.gps;
using org.fentetix.client.ws.LoginAPI;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>
	/// The CMM's sign-in and its Jabber session: roster and presence cache, one-to-one and room
	/// messages, room membership, room archives, IQ stanzas and AVL positions. It talks to the
	/// Jabber service through IJabberConnection, whose session delivers what the service sends in
	/// order on its own thread; the CMM raises it to subscribers (a Control's handlers on its UI thread).
	/// </summary>
	public partial class CMMController
	{
		#region Delegates and events
		/// <summary>Handles a one-to-one or room message.</summary>
		public delegate void JabberMessageEventHandler(object sender, JabberMessageEventArgs e);
		/// <summary>Handles messages of a room's archive.</summary>
		public delegate void JabberArchiveMessageEventHandler(object sender, JabberArchiveMessageEventArgs e);
		/// <summary>Handles an IQ stanza.</summary>
		public delegate void JabberIQEventHandler(object sender, JabberIQEventArgs e);
		/// <summary>Handles a presence change of a contact or a room occupant.</summary>
		public delegate void ContactOnlineStatusEventHandler(object sender, ContactOnlineStatusEventArgs e);

		/// <summary>Raised for every one-to-one or room message received.</summary>
		public event JabberMessageEventHandler OnJabberMessage;
		/// <summary>Raised with the messages JabberGetArchiveMessages asked for.</summary>
		public event JabberArchiveMessageEventHandler OnJabberArchiveMessage;
		/// <summary>Raised for every IQ stanza received.</summary>
		public event JabberIQEventHandler OnJabberIQ;
		/// <summary>Raised when a contact or a room occupant comes online or goes offline.</summary>
		public event ContactOnlineStatusEventHandler ContactOnlineStatusChanged;
		/// <summary>Raised for every AVL position received; the location's Id is its sender.</summary>
		public event LocationEventHandler Location;
		#endregion

		#region Fields
		private const string DEFAULT_RESOURCE = "FenteTix";
		private const string CONFERENCE_PREFIX = "conference.";
		/// <summary>The name of an incident's room starts with this (the server's incident rooms are named so).</summary>
		private const string INCIDENT_ROOM_PREFIX = "incident";

		private string myPassword;
		private IJabberConnection myJabber;
		private bool myIsRosterInitialized;
		private readonly Dictionary<string, ContactOnlineStatus> myPresence = new Dictionary<string, ContactOnlineStatus>(StringComparer.OrdinalIgnoreCase);
		private readonly HashSet<string> myJoinedRooms = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		#endregion

		#region Sign-in
		/// <summary>
		/// Signs the user in to the FenteTix server: keeps the security token it gives, the user's
		/// id, and the credentials WILoginJabber signs in to the Jabber service with.
		/// </summary>
		/// <param name="username">The user's id.</param>
		/// <param name="password">The user's password.</param>
		/// <exception cref="System.Web.Services.Protocols.SoapException">The server refused the user (fault AuthenticationException).</exception>
		public void SignIn(string username, string password)
		{
			LoginAPIService loginService = new LoginAPIService();
			Util.FixUpWebSvc(loginService);
			string token = loginService.login(username, password);
			lock (myLock)
			{
				mySecurityToken = token;
				myUsername      = username;
				myPassword      = password;
			}
			myLog.Info("Signed in as " + username);
		}

		/// <summary>Gets the domain of the Jabber service (user@JabberServerName); the server's address until connected.</summary>
		public string JabberServerName
		{
			get
			{
				IJabberConnection jabber = myJabber;
				return jabber != null ? jabber.ServerName : myServerIp;
			}
		}

		/// <summary>
		/// Opens the Jabber session of the signed-in user (WILoginJabber calls it).
		/// </summary>
		/// <exception cref="InvalidOperationException">No user is signed in.</exception>
		/// <exception cref="JabberAuthenticationException">The Jabber service refused the user.</exception>
		internal void JabberLogin()
		{
			if (myUsername == null)
			{
				throw new InvalidOperationException("No user is signed in.");
			}
			IJabberConnection jabber = JabberServer.Connect(myServerIp);
			lock (myLock)
			{
				myIsRosterInitialized = false;
				myPresence.Clear();
				myJoinedRooms.Clear();
			}
			jabber.StanzaReceived += (sender, stanza) => Dispatch(stanza);
			jabber.Disconnected   += (sender, e) => JabberDropped(jabber);
			try
			{
				jabber.Login(myUsername, myPassword, string.IsNullOrEmpty(myResourceName) ? DEFAULT_RESOURCE : myResourceName);
			}
			catch
			{
				jabber.Dispose();
				throw;
			}
			lock (myLock)
			{
				myJabber = jabber;
			}
			SetJabberConnectionStatus(ConnectionStatus.Connected);
		}

		/// <summary>Closes the Jabber session and forgets the signed-in user.</summary>
		public void Dispose()
		{
			IJabberConnection jabber = CloseJabber();
			if (jabber != null)
			{
				try
				{
					jabber.Logout();
					jabber.Dispose();
				}
				catch (Exception ex)
				{
					myLog.Warn("Jabber logout failed.", ex);
				}
				SetJabberConnectionStatus(ConnectionStatus.Disconnected);
			}
			lock (myLock)
			{
				mySecurityToken = null;
				myUsername      = null;
				myPassword      = null;
			}
		}

		private IJabberConnection CloseJabber()
		{
			lock (myLock)
			{
				IJabberConnection jabber = myJabber;
				myJabber                 = null;
				myIsRosterInitialized    = false;
				myJoinedRooms.Clear();
				return jabber;
			}
		}

		private void JabberDropped(IJabberConnection jabber)
		{
			if (myJabber != jabber)
			{
				return;
			}
			myLog.Warn("The Jabber service dropped the session.");
			CloseJabber();
			SetJabberConnectionStatus(ConnectionStatus.Disconnected);
		}

		private IJabberConnection Jabber
		{
			get
			{
				IJabberConnection jabber = myJabber;
				if (jabber == null)
				{
					throw new InvalidOperationException("Not connected to the Jabber service.");
				}
				return jabber;
			}
		}
		#endregion

		#region Roster and presence
		/// <summary>Gets whether the roster has been fetched in this session.</summary>
		public bool IsRosterInitialized
		{
			get { return myIsRosterInitialized; }
		}

		/// <summary>Fetches the roster and fills the presence cache from it.</summary>
		public void JabberGetRoster()
		{
			RosterItem[] roster = Jabber.GetRoster();
			lock (myLock)
			{
				foreach (RosterItem item in roster)
				{
					myPresence[item.Jid] = item.Online ? ContactOnlineStatus.Online : ContactOnlineStatus.Offline;
				}
				myIsRosterInitialized = true;
			}
		}

		/// <summary>Adds a user to the roster; the user's presence follows through ContactOnlineStatusChanged.</summary>
		/// <param name="bareJid">user@server.</param>
		public void JabberSubscribe(string bareJid)
		{
			Jabber.Subscribe(bareJid);
		}

		/// <summary>Gets a user's presence from the cache.</summary>
		/// <param name="jid">user@server.</param>
		/// <param name="probeIfUnknown">True to ask the service when the cache doesn't know; the answer comes through ContactOnlineStatusChanged.</param>
		/// <returns>The cached presence; Unknown if there is none.</returns>
		public ContactOnlineStatus JabberCheckContactPresenceInPresenceManager(string jid, bool probeIfUnknown)
		{
			string bare = JabberEntity.CreateJabberEntityFromBareJID(jid, false).Bare;
			ContactOnlineStatus status;
			lock (myLock)
			{
				if (myPresence.TryGetValue(bare, out status))
				{
					return status;
				}
			}
			if (probeIfUnknown)
			{
				Jabber.ProbePresence(bare);
			}
			return ContactOnlineStatus.Unknown;
		}
		#endregion

		#region Messages and rooms
		/// <summary>Sends a message to a user, or to a room's occupants.</summary>
		public void JabberSendMessage(JabberEntity to, string message)
		{
			if (to.IsGroupChat)
			{
				Jabber.SendRoomMessage(RoomJid(to.Bare), message);
			}
			else
			{
				Jabber.SendMessage(to.Bare, message);
			}
		}

		/// <summary>Joins a room, under the user's id as nick.</summary>
		/// <param name="roomJid">room@conference.server, or the room's name alone.</param>
		public void JabberJoinRoom(string roomJid)
		{
			JabberJoinRoom(roomJid, 0);
		}

		/// <summary>Joins a room and receives its messages of the last seconds as delayed messages.</summary>
		/// <param name="roomJid">room@conference.server, or the room's name alone.</param>
		/// <param name="historySeconds">How many seconds of the room's past messages to receive.</param>
		public void JabberJoinRoom(string roomJid, int historySeconds)
		{
			string room = RoomJid(roomJid);
			Jabber.JoinRoom(room, myUsername, historySeconds);
			lock (myLock)
			{
				myJoinedRooms.Add(room);
			}
		}

		/// <summary>Leaves a room joined before.</summary>
		public void JabberLeaveRoom(string roomJid)
		{
			string room = RoomJid(roomJid);
			lock (myLock)
			{
				if (!myJoinedRooms.Remove(room))
				{
					return;
				}
			}
			Jabber.LeaveRoom(room);
		}

		/// <summary>Asks for a room's archived messages from startIndex on; they come through OnJabberArchiveMessage.</summary>
		public void JabberGetArchiveMessages(int startIndex, string roomJid)
		{
			ArchivedMessage[] archive = Jabber.GetArchive(RoomJid(roomJid), startIndex);
			JabberArchiveMessageEventArgs.ArchiveMessage[] messages = new JabberArchiveMessageEventArgs.ArchiveMessage[archive.Length];
			for (int i = 0; i < archive.Length; i++)
			{
				messages[i] = new JabberArchiveMessageEventArgs.ArchiveMessage(archive[i].Index, archive[i].FromUser, archive[i].Body, archive[i].TimeStamp);
			}
			ControlEventInvoker.Fire(OnJabberArchiveMessage, this, new JabberArchiveMessageEventArgs(roomJid, messages));
		}

		/// <summary>Publishes an AVL position; empty longitude and latitude take it off.</summary>
		public void sendLocation(string userId, string longitude, string latitude, string agency, string discipline, string fullName)
		{
			Jabber.SendLocation(userId, longitude, latitude, agency, discipline, fullName);
		}

		/// <summary>The full JID of a room: a bare name gets the service's conference domain.</summary>
		private string RoomJid(string roomJid)
		{
			return roomJid.IndexOf('@') >= 0 ? roomJid : roomJid + "@" + CONFERENCE_PREFIX + JabberServerName;
		}

		private static bool IsRoom(JabberEntity entity)
		{
			int at = entity.Bare.IndexOf('@');
			return at >= 0 && entity.Bare.Substring(at + 1).StartsWith(CONFERENCE_PREFIX, StringComparison.OrdinalIgnoreCase);
		}

		private static bool IsIncidentRoom(JabberEntity room)
		{
			return room.Username != null && room.Username.StartsWith(INCIDENT_ROOM_PREFIX, StringComparison.OrdinalIgnoreCase);
		}
		#endregion

		#region Receiving
		private void Dispatch(Stanza stanza)
		{
			switch (stanza.Kind)
			{
				case StanzaKind.Chat:
				{
					JabberEntity from = JabberEntity.CreateJabberEntityFromBareJID(stanza.From, false);
					ControlEventInvoker.Fire(OnJabberMessage, this,
						new JabberMessageEventArgs(from, from.Username, false, false, false, stanza.Body, stanza.TimeStamp));
					break;
				}
				case StanzaKind.GroupChat:
				{
					JabberEntity room = JabberEntity.CreateJabberEntityFromBareJID(stanza.From, true);
					ControlEventInvoker.Fire(OnJabberMessage, this,
						new JabberMessageEventArgs(room, room.Resource, true, IsIncidentRoom(room), false, stanza.Body, stanza.TimeStamp));
					break;
				}
				case StanzaKind.Presence:
				{
					JabberEntity from = JabberEntity.CreateJabberEntityFromBareJID(stanza.From, false);
					ContactOnlineStatus status = stanza.Available ? ContactOnlineStatus.Online : ContactOnlineStatus.Offline;
					if (IsRoom(from))
					{
						ControlEventInvoker.Fire(ContactOnlineStatusChanged, this, new ContactOnlineStatusEventArgs(from.Username, from.Resource, status, string.Empty));
					}
					else
					{
						lock (myLock)
						{
							myPresence[from.Bare] = status;
						}
						ControlEventInvoker.Fire(ContactOnlineStatusChanged, this, new ContactOnlineStatusEventArgs(from.Username, string.Empty, status, string.Empty));
					}
					break;
				}
				case StanzaKind.IQ:
					ControlEventInvoker.Fire(OnJabberIQ, this, new JabberIQEventArgs(stanza.Query));
					break;
				case StanzaKind.PubSub:
					ControlEventInvoker.Fire(OnJabberPubSubMessage, this, new JabberPubSubMessageEventArgs(stanza.Body));
					break;
				case StanzaKind.Location:
				{
					org.fentetix.cmcf.gis.gps.Location location = new org.fentetix.cmcf.gis.gps.Location(stanza.Longitude, stanza.Latitude, 0);
					location.Id = stanza.From;
					ControlEventInvoker.Fire(Location, this, new LocationUpdateEventArgs(location));
					break;
				}
			}
		}
		#endregion
	}
}
