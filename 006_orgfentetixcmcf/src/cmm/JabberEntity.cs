using System;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>
	/// A Jabber address: a user (user@server) or a room (room@conference.server), with an
	/// optional resource (the session of a user, or an occupant's nick in a room).
	/// Two entities are equal when they name the same user (same bare JID) or the same room
	/// (same room name, whatever the domain part); the resource does not count. That way an
	/// entity built from a room occupant's presence finds the room's pane.
	/// </summary>
	public class JabberEntity
	{
		private const string SERVER_ERROR_NAME = "server";

		private string myBare;
		private string myUsername;
		private string myResource;
		private bool myIsGroupChat;
		private bool myIsErrorMessage;

		private JabberEntity(string bare, string username, string resource, bool isGroupChat, bool isErrorMessage)
		{
			myBare           = bare;
			myUsername       = username;
			myResource       = resource;
			myIsGroupChat    = isGroupChat;
			myIsErrorMessage = isErrorMessage;
		}

		/// <summary>Creates the entity of a JID.</summary>
		/// <param name="jid">user@server, room@conference.server, either with /resource, or a plain server name.</param>
		/// <param name="isGroupChat">True for a room.</param>
		public static JabberEntity CreateJabberEntityFromBareJID(string jid, bool isGroupChat)
		{
			string bare     = jid ?? string.Empty;
			string resource = string.Empty;
			int slash       = bare.IndexOf('/');
			if (slash >= 0)
			{
				resource = bare.Substring(slash + 1);
				bare     = bare.Substring(0, slash);
			}
			int at          = bare.IndexOf('@');
			string username = at > 0 ? bare.Substring(0, at) : null;
			return new JabberEntity(bare, username, resource, isGroupChat, false);
		}

		/// <summary>Creates the entity under which the server's error messages are shown.</summary>
		public static JabberEntity CreateServerErrorJabberEntity()
		{
			return new JabberEntity(SERVER_ERROR_NAME, SERVER_ERROR_NAME, string.Empty, false, true);
		}

		/// <summary>Gets the JID without its resource.</summary>
		public string Bare
		{
			get { return myBare; }
		}

		/// <summary>Gets the user's (or room's) name, the part before '@'; null for a plain server name.</summary>
		public string Username
		{
			get { return myUsername; }
		}

		/// <summary>Gets the resource; empty if none.</summary>
		public string Resource
		{
			get { return myResource; }
		}

		/// <summary>Gets the full JID, unique for a session.</summary>
		public string UniqueID
		{
			get { return myResource == string.Empty ? myBare : myBare + "/" + myResource; }
		}

		/// <summary>Gets whether this is a room.</summary>
		public bool IsGroupChat
		{
			get { return myIsGroupChat; }
		}

		/// <summary>Gets whether this is an incident's room: its name starts with "incident" (the server's incident rooms are named so).</summary>
		public bool IsIncidentChat
		{
			get { return myIsGroupChat && myUsername != null && myUsername.StartsWith("incident", StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>Gets whether this is the entity of the server's error messages.</summary>
		public bool IsErrorMessage
		{
			get { return myIsErrorMessage; }
		}

		private string Identity
		{
			get { return (myIsGroupChat && myUsername != null ? myUsername : myBare).ToLowerInvariant(); }
		}

		/// <summary>Same user, or same room.</summary>
		public override bool Equals(object obj)
		{
			JabberEntity other = obj as JabberEntity;
			return other != null
				&& other.myIsGroupChat == myIsGroupChat
				&& other.myIsErrorMessage == myIsErrorMessage
				&& other.Identity == Identity;
		}

		/// <summary>Hash of the identity Equals compares.</summary>
		public override int GetHashCode()
		{
			return Identity.GetHashCode() ^ (myIsGroupChat ? 1 : 0);
		}

		/// <summary>The full JID.</summary>
		public override string ToString()
		{
			return UniqueID;
		}
	}
}
