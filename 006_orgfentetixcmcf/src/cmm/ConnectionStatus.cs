using System;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>State of a connection of the CMM (network or Jabber).</summary>
	public enum ConnectionStatus
	{
		/// <summary>Not connected.</summary>
		Disconnected,
		/// <summary>Connected.</summary>
		Connected,

		/// <summary>Same as Connected.</summary>
		CONNECTED = Connected,
		/// <summary>Same as Disconnected.</summary>
		DISCONNECTED = Disconnected
	}

	/// <summary>Carries the new state of a connection.</summary>
	public class ConnectionStatusEventArgs : EventArgs
	{
		private ConnectionStatus myStatus;

		/// <summary>Creates the event data.</summary>
		public ConnectionStatusEventArgs(ConnectionStatus status)
		{
			myStatus = status;
		}

		/// <summary>Gets the new state.</summary>
		public ConnectionStatus Status
		{
			get { return myStatus; }
		}
	}
}
