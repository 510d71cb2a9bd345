/*
 * Holds one named connection profile's settings. The full constructor fixes the name, terminal id
 * and config mode, which have no setters, while the server addresses and the network provider can
 * be changed afterwards.
 */
using org.fentetix.cmcf.cmm.netprov;

namespace org.fentetix.cmcf
{
	/// <summary>Connection settings of a named connection profile.</summary>
	public class ConnectionProfile
	{
		#region Member Variables

		private string   myName;
		private string   myServerIp;
		private string   myTerminalId;
		private string   myWebServicesServerIp;
		private string   myConfigMode;
		private NetworkProviderConfig myConnectionProvider;
		#endregion

		#region Properties

		public string CoreSystemConfigMode
		{
			get
			{
				return myConfigMode;
			}	
		}

		public string Name
		{
			get
			{
				return myName;
			}
		}

		public NetworkProviderConfig ConnectionProvider
		{
			get { return myConnectionProvider; }
			set { myConnectionProvider = value; }
		}

		public string TerminalId
		{
			get { return myTerminalId; }
		}

		public string ServerIp
		{
			get { return myServerIp; }
			set { myServerIp = value; }
		}

		public string WebServicesServerIp
		{
			get { return myWebServicesServerIp; }
			set { myWebServicesServerIp = value; }
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Leaves every field null, so Name, TerminalId and CoreSystemConfigMode stay null for the
		/// object's life.
		/// </summary>
		public ConnectionProfile()
		{}

		public ConnectionProfile(string name, string serverIp, string webSvcsServerIp, NetworkProviderConfig provider, string terminalId, string configMode)
		{
			myName                   = name;
			myConfigMode             = configMode;

			// A null server address becomes string.Empty, and so do a null web-services address
			// and a null terminal id below. The name, config mode and provider are stored as
			// given, even when null.
			if(serverIp != null)
				myServerIp               = serverIp;
			else
				myServerIp               = string.Empty;

			if(webSvcsServerIp != null)
				myWebServicesServerIp    = webSvcsServerIp;
			else
				myWebServicesServerIp    = string.Empty;

			myConnectionProvider     = provider;

			if(terminalId != null)
				myTerminalId             = terminalId;
			else
				myTerminalId             = string.Empty;
		}
		#endregion
	}
}
