using System;
using System.Reflection;
using log4net;
using org.fentetix.cmcf.cmm.connectionProviders;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>
	/// The Control-Message Manager: the client's session with the FenteTix server. It holds the
	/// server settings, the signed-in identity and the state of the network and Jabber
	/// connections, and raises their events on a subscribing control's UI thread.
	/// </summary>
	public partial class CMMController : IDisposable
	{
		#region logging
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion

		#region Delegates and events
		/// <summary>Handles a change of the network connection's state.</summary>
		public delegate void ConnProviderConnectionStatusEventHandler(object sender, ConnectionStatusEventArgs e);
		/// <summary>Handles a change of the Jabber connection's state.</summary>
		public delegate void JabberConnectionStatusEventHandler(object sender, ConnectionStatusEventArgs e);

		/// <summary>Raised when the network connection to the server comes up or goes down.</summary>
		public event ConnProviderConnectionStatusEventHandler ConnectionProviderConnectionStatusChanged;
		/// <summary>Raised when the Jabber session comes up or goes down.</summary>
		public event JabberConnectionStatusEventHandler OnJabberConnectionStatusChanged;
		#endregion

		#region Fields
		private readonly object myLock = new object();
		private string myServerIp            = string.Empty;
		private string myWebServicesServerIp = string.Empty;
		private uint mySlowConnectionThreshold = 2000;
		private ConnProviderConnectionType myConnectionProviderConnectionType = ConnProviderConnectionType.Preset;

		private string mySecurityToken;
		private string myUsername;
		private string myResourceName;

		private bool myNetworkStatusKnown;
		private ConnectionStatus myNetworkStatus = ConnectionStatus.Disconnected;
		private ConnectionStatus myJabberStatus  = ConnectionStatus.Disconnected;
		#endregion

		#region Constructor/Dispose
		/// <summary>Creates the CMM; it connects to nothing until it is told to.</summary>
		public CMMController()
		{
		}
		#endregion

		#region Settings
		/// <summary>Gets or sets the address of the FenteTix server (its Jabber service).</summary>
		public string ServerIp
		{
			get { return myServerIp; }
			set { myServerIp = value ?? string.Empty; }
		}

		/// <summary>Gets or sets the address of the FenteTix web-services server (host, or host:port).</summary>
		public string WebServicesServerIp
		{
			get { return myWebServicesServerIp; }
			set { myWebServicesServerIp = value ?? string.Empty; }
		}

		/// <summary>Gets or sets the milliseconds past which the server counts as unreachable.</summary>
		public uint SlowConnectionThreshold
		{
			get { return mySlowConnectionThreshold; }
			set { mySlowConnectionThreshold = value; }
		}

		/// <summary>Gets or sets how the network connection is opened.</summary>
		public ConnProviderConnectionType ConnectionProviderConnectionType
		{
			get { return myConnectionProviderConnectionType; }
			set { myConnectionProviderConnectionType = value; }
		}
		#endregion

		#region Identity
		/// <summary>Gets the token the server gave at sign-in; null before.</summary>
		public string SecurityToken
		{
			get { return mySecurityToken; }
		}

		/// <summary>Gets the signed-in user's id; null before sign-in.</summary>
		public string Username
		{
			get { return myUsername; }
		}

		/// <summary>Gets or sets the Jabber resource of the session, which is the user's current agency id (set by the start after sign-in).</summary>
		public string ResourceName
		{
			get { return myResourceName; }
			set { myResourceName = value; }
		}
		#endregion

		#region Connection status
		/// <summary>Gets the last known state of the network connection to the server.</summary>
		public ConnectionStatus ConnectionProviderConnectionStatus
		{
			get { return myNetworkStatus; }
		}

		/// <summary>Gets the state of the Jabber session.</summary>
		public ConnectionStatus JabberConnectionStatus
		{
			get { return myJabberStatus; }
		}

		/// <summary>Records the network connection's state; raises ConnectionProviderConnectionStatusChanged when it changed.</summary>
		internal void SetConnectionProviderConnectionStatus(ConnectionStatus status)
		{
			lock (myLock)
			{
				if (myNetworkStatusKnown && myNetworkStatus == status)
				{
					return;
				}
				myNetworkStatusKnown = true;
				myNetworkStatus      = status;
			}
			myLog.Info("Network connection " + status);
			ControlEventInvoker.Fire(ConnectionProviderConnectionStatusChanged, this, new ConnectionStatusEventArgs(status));
		}

		/// <summary>Records the Jabber session's state; raises OnJabberConnectionStatusChanged when it changed.</summary>
		private void SetJabberConnectionStatus(ConnectionStatus status)
		{
			lock (myLock)
			{
				if (myJabberStatus == status)
				{
					return;
				}
				myJabberStatus = status;
			}
			myLog.Info("Jabber connection " + status);
			ControlEventInvoker.Fire(OnJabberConnectionStatusChanged, this, new ConnectionStatusEventArgs(status));
		}
		#endregion
	}
}
