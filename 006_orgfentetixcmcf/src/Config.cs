using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Reflection;

using org.fentetix.cmcf.cmm.netprov;
using org.fentetix.cmcf.exceptions;

using log4net;

[assembly: log4net.Config.XmlConfigurator(ConfigFile = "log4netConfig.xml", Watch = true)]
namespace org.fentetix.cmcf
{
	public class Config
	{
		#region Static Constants

		/// <summary>
		/// This must stay equal to the ConfigFile in the log4net XmlConfigurator attribute above.
		/// That attribute watches the file and reloads logging settings when it changes.
		/// </summary>
		public const string LOG4NET_CONFIG       = "log4netConfig.xml";
		public const string CORE_SYSTEM_CONFIG   = "coreSystemConfig.xml";
		public const string CONNECTION_CONFIG    = "connectionConfig.xml";
		public const string GUI_CONFIG           = "guiConfig.xml";
		public const string AGENCY_CONFIG        = "agencyConfig.xml";
		public const string USER_CONFIG          = "userConfig.xml";
		public const string MANIFEST             = "manifest.xml";

		/// <summary>
		/// The trailing backslash is relied on wherever ConfigFilesLocation is concatenated with a
		/// file name instead of combined.
		/// </summary>
		private const string CONFIG_DIR          = @"configSettings\";

		private const string      DATA_DIR       = @"data\";
		protected const string    MMEDIA_DIR     = @"mmedia\";
		private const string      TEMP_DIR       = @"temp\";
		private const string USERS_DIR           = @"users\";

		static string myUserConfigLocation       = String.Empty;
		static string myCurrentUserName          = String.Empty;

		private const uint MAX_QUEUE_COUNT       = 100;
		private const uint MAX_CONCURRENT_WI_COUNT   = 25;
		private const uint QUEUE_WAKEUP_INTERVAL = 1000;
		private const uint QUEUE_ITEMS_DEFAULT_TIMEOUT   = 600000;
		private const uint WS_CHECK_INTERVAL             = 10000;
		private const uint NETWORK_CHECK_INTERVAL        = 5000;
		private const uint SLOW_CONNECTION_THRESHOLD     = 2000;
		private const uint JABBER_CHECK_INTETVAL     = 15000;
		private const uint SYSTEM_TIME_OFFSET_INTETVAL       = 1200000;
		private const int              FILE_CHUNK_SIZE = 20480;

		#endregion

		#region Static Fields

		static string myGPSType                  = String.Empty;
		static string myGPSDevice                = String.Empty;
		static string myGPSDeviceConfig          = String.Empty;
		static string myGPSDeviceValue           = String.Empty;
		#endregion
		
		#region Fields

		/// <summary>
		/// These four fields start at their defaults; the others get values only from
		/// GetCoreSystemConfig.
		/// </summary>
		uint myWSCheckInterval                   = WS_CHECK_INTERVAL;
		uint myNetworkCheckInterval              = NETWORK_CHECK_INTERVAL;
		uint myQueueWakeupInterval;
		uint myMaxConcurrentWorkItemCount;
		uint myQueueWorkItemsTimeout;
		uint myMaxQueueCount;
		ConnectionProfile myConnectionProfile;
		uint mySlowConnectionThreshold;
		uint mySystemTimeOffsetRefreshInterval   = SYSTEM_TIME_OFFSET_INTETVAL;
		uint myJabberCheckInterval               = JABBER_CHECK_INTETVAL;
		/// <summary>
		/// Only the two interval setters take this lock; the getters read without it.
		/// </summary>
		object myLockObject                      = new Object();
		int myChunkSize;
		static string myMissingConfigList        = "";

		#endregion

		#region Singleton

		protected Config()
		{
			// GetConfig is virtual and called from this constructor, so an override runs before
			// the derived constructor's body.
			GetConfig();
		}

		private static Config myConfigInstance   = null;
		private readonly static ILog myLog       = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>Gets the singleton instance of Config.</summary>
		/// <returns>The Config singleton instance. </returns>
		public static Config GetInstance()
		{
			// The instance is created on the first call; later calls return it without rereading
			// the files.
			if(myConfigInstance == null)
			{
				myConfigInstance = new Config();
			}
			return myConfigInstance;
		}

		/// <summary>Initializes the singleton instance of Config, reading in the config files.</summary>
		public static void Initialize()
		{
			GetInstance();
		}

		#endregion
		
		#region Properties
		public static string MissingConfigFilesList
		{
			get { return myMissingConfigList; }
			set { myMissingConfigList = value; }
		}

		public static string UserConfigFilesLocation
		{
			get
			{
				// The computed location is cached, and the current user takes precedence over the
				// last user stored in guiConfig.xml. If neither is set, the location stays empty
				// and is recomputed on the next read.
				if (myUserConfigLocation == string.Empty)
				{
					if(myCurrentUserName != string.Empty)
					{
						myUserConfigLocation = Path.Combine(Path.Combine(Application.StartupPath, USERS_DIR), myCurrentUserName);
					}
					else if(LastUser != string.Empty)
					{
						myUserConfigLocation = Path.Combine(Path.Combine(Application.StartupPath, USERS_DIR), LastUser);
					}
				}
				return myUserConfigLocation;
			}
			set
			{
				myUserConfigLocation = value;
			}
		}

		public static string CurrentUserName
		{
			get
			{
				return myCurrentUserName;
			}

			set
			{
				// Null or empty is ignored, so this setter cannot clear the current user. A
				// non-empty name also replaces the cached location and is saved as LastUser.
				if (value != null && value != string.Empty)
				{
					myCurrentUserName = value;
					myUserConfigLocation = Path.Combine(Path.Combine(Application.StartupPath, USERS_DIR), myCurrentUserName);
					LastUser = value;
				}
			}
		}

		public static string ConfigFilesLocation
		{
			get { return Path.Combine(Application.StartupPath, CONFIG_DIR); }
		}

		public static string DataFilesLocation
		{
			get { return Path.Combine(Application.StartupPath, DATA_DIR); }
		}

		public static string MmediaFilesLocation
		{
			get { return Path.Combine(Application.StartupPath, MMEDIA_DIR); }
		}

		public static string TempFilesLocation
		{
			get { return Path.Combine(Application.StartupPath, TEMP_DIR); }
		}

		public int FileChunkSize
		{
			get
			{
				return myChunkSize;
			}
		}

		public static string GPSDevice
		{
			get
			{
				return myGPSDevice;
			}
		}

		public static string GPSType
		{
			get
			{
				return myGPSType;
			}
		}

		public static string GPSDeviceConfig
		{
			get
			{
				return myGPSDeviceConfig;
			}
		}

		public static string GPSDeviceValue
		{
			get
			{
				return myGPSDeviceValue;
			}
		}

		public uint WSCheckInterval
		{
			get { return myWSCheckInterval; }
		}

		public uint NetworkCheckInterval
		{
			get { return myNetworkCheckInterval; }
		}

		public uint MaxConcurrentWorkItemCount
		{
			get { return myMaxConcurrentWorkItemCount; }
		}

		public uint QueueWakeupInterval
		{
			get { return myQueueWakeupInterval; }
		}

		public uint QueueWorkItemsTimeout
		{
			get { return myQueueWorkItemsTimeout; }
		}

		public uint MaxQueueCount
		{
			get { return myMaxQueueCount; }
		}

		public string ServerIp
		{
			get { return myConnectionProfile.ServerIp; }
			set { myConnectionProfile.ServerIp = value; }
		}

		public string WebServicesServerIp
		{
			get { return myConnectionProfile.WebServicesServerIp; }
			set { myConnectionProfile.WebServicesServerIp = value; }
		}

		public NetworkProviderConfig DefaultConnectionProvider
		{
			get { return myConnectionProfile.ConnectionProvider; }
			set { myConnectionProfile.ConnectionProvider = value; }
		}

		public uint SlowConnectionThreshold
		{
			get { return mySlowConnectionThreshold; }
			set { mySlowConnectionThreshold = value; }
		}
        #endregion

        #region constructor
		/// <summary>Reads in settings from the config files in the configSettings folder.</summary>
		public virtual void GetConfig()
		{
			// The connection profile is read first. The core system mode name is then read again
			// from the connection config on disk rather than from myConnectionProfile.
			myConnectionProfile = GetCurrentConnectionProfile();
			GetCurrentCoreSystemConfig();
		}

		/// <summary>Retrieves the currently active connection profile.</summary>
		/// <returns>A ConnectionProfile object defining connection settings. </returns>
		public static ConnectionProfile GetCurrentConnectionProfile()
		{
			return GetConnectionProfile(GetCurrentConnectionProfileName());
		}

		/// <summary>Retrieves a ConnectionProfile object containing connection settings.</summary>
		/// <param name="profileName">The name of the profile whose settings are to be retrieved.</param>
		/// <returns>A ConnectionProfile object defining connection settings.</returns>
		public static ConnectionProfile GetConnectionProfile(string profileName)
		{
			string configFile = Path.Combine(ConfigFilesLocation, CONNECTION_CONFIG);

			string profileAttribute = "profile";
			string parentKeyName    = "connection";
			string configValue      = "";
			string keyName          = null;

			keyName                 = "serverIp";
			// Each key loads the file separately. A profile with no matching element yields empty
			// strings for all five values.
			configValue             = ReadConfigProfile(profileName, profileAttribute, parentKeyName, keyName, configFile);
			configValue             = ParseToString(keyName, configValue, string.Empty, configFile);
			string serverIp         = configValue;

			keyName                 = "webServicesServerIp";
			configValue             = ReadConfigProfile(profileName, profileAttribute, parentKeyName, keyName, configFile);
			configValue             = ParseToString(keyName, configValue, string.Empty, configFile);
			string webSvcsServerIp  = configValue;

			keyName                 = "defaultProvider";
			configValue             = ReadConfigProfile(profileName, profileAttribute, parentKeyName, keyName, configFile);
			configValue             = ParseToString(keyName, configValue, string.Empty, configFile);
			string provider         = configValue;

			keyName                 = "terminalId";
			configValue             = ReadConfigProfile(profileName, profileAttribute, parentKeyName, keyName, configFile);
			configValue             = ParseToString(keyName, configValue, string.Empty, configFile);
			string terminalId       = configValue;

			keyName                 = "coreSystemConfigMode";
			configValue             = ReadConfigProfile(profileName, profileAttribute, parentKeyName, keyName, configFile);
			configValue             = ParseToString(keyName, configValue, string.Empty, configFile);
			string modeName         = configValue;
			
			return new ConnectionProfile(profileName, serverIp, webSvcsServerIp, new NetworkProviderConfig(provider), terminalId, modeName);
		}

		/// <summary>Retrieves core system settings for the currently active core system configuration mode.</summary>
		public void GetCurrentCoreSystemConfig()
		{
			GetCoreSystemConfig(GetCurrentCoreSystemConfigModeName());
		}

		/// <summary>Retrieves core system settings for the specified configuration mode.</summary>
		/// <param name="modeName">Name of the config mode.</param>
		public virtual void GetCoreSystemConfig(string modeName)
		{
			string configFile = Path.Combine(ConfigFilesLocation, CORE_SYSTEM_CONFIG);
			string configValue= string.Empty;

			string defaultModeAttribute = "mode";
			string defaultParentKeyName = "coreSystemConfig";
			string keyName = null;

			keyName         = "maxQueueCount";
			configValue     = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			// Missing, blank, malformed or out-of-range values fall back to the constants above.
			myMaxQueueCount = ParseToUInt32(keyName, configValue, MAX_QUEUE_COUNT, configFile);

			keyName         = "maxConcurrentWorkItemCount";
			configValue     = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			myMaxConcurrentWorkItemCount = ParseToUInt32(keyName, configValue, MAX_CONCURRENT_WI_COUNT, configFile);

			keyName         = "queueWakeupInterval";
			configValue     = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			myQueueWakeupInterval = ParseToUInt32(keyName, configValue, QUEUE_WAKEUP_INTERVAL, configFile);

			keyName         = "wsCheckInterval";
			configValue     = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			myWSCheckInterval = ParseToUInt32(keyName, configValue, WS_CHECK_INTERVAL, configFile);

			keyName         = "networkCheckInterval";
			configValue     = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			myNetworkCheckInterval = ParseToUInt32(keyName, configValue, NETWORK_CHECK_INTERVAL, configFile);

			keyName         = "slowConnectionThreshold";
			configValue     = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			mySlowConnectionThreshold = ParseToUInt32(keyName, configValue, SLOW_CONNECTION_THRESHOLD, configFile);

			keyName                    = "jabberCheckInterval";
			configValue                = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			myJabberCheckInterval      = ParseToUInt32(keyName, configValue, JABBER_CHECK_INTETVAL, configFile);

			keyName                    = "systemTimeOffsetRefresh";
			configValue                = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			mySystemTimeOffsetRefreshInterval = ParseToUInt32(keyName, configValue, SYSTEM_TIME_OFFSET_INTETVAL, configFile);

			keyName                    = "queueWorkItemsTimeout";
			configValue                = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			myQueueWorkItemsTimeout    = ParseToUInt32(keyName, configValue, QUEUE_ITEMS_DEFAULT_TIMEOUT, configFile);
			
			keyName      = "fileChunkSize";
			configValue  = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName, keyName, configFile);
			myChunkSize  = ParseToInt32(keyName, configValue, FILE_CHUNK_SIZE, configFile);

			keyName      = "gpsType";
			// The "/Mapping" suffix makes the section a nested path, so ReadConfigProfile uses
			// XPath even when modeName is empty.
			configValue  = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName + "/Mapping", keyName, configFile);
			myGPSType    = ParseToString(keyName, configValue, string.Empty, configFile);

			keyName      = "gpsDevice";
			configValue  = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName + "/Mapping", keyName, configFile);
			myGPSDevice  = ParseToString(keyName, configValue, string.Empty, configFile);

			keyName      = "gpsDeviceConfig";
			configValue  = ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName + "/Mapping", keyName, configFile);
			myGPSDeviceConfig  = ParseToString(keyName, configValue, string.Empty, configFile);
			
			keyName			    = "gpsDeviceValue";
			configValue			= ReadConfigProfile(modeName, defaultModeAttribute, defaultParentKeyName + "/Mapping", keyName, configFile);
			myGPSDeviceValue	= ParseToString(keyName, configValue, string.Empty, configFile);
		}

		/// <summary>Gets and sets the system time offset refresh interval.</summary>
		public uint SystemTimeOffsetRefreshInterval
		{
			get
			{
				return mySystemTimeOffsetRefreshInterval;
			}
			set
			{
				lock (myLockObject)
				{
					mySystemTimeOffsetRefreshInterval = value;
				}
			}
		}

		/// <summary>Gets and sets the jabber check interval.</summary>
		public uint JabberCheckInterval
		{
			get
			{
				return myJabberCheckInterval;
			}
			set
			{
				lock (myLockObject)
				{
					myJabberCheckInterval = value;
				}
			}
		}
		#endregion
		#region Methods

		/// <summary>Retrieves a list of all connection profile names.</summary>
		/// <returns>An ArrayList containing all connection profile names.</returns>
		public static ArrayList GetConnectionProfileNames()
		{
			ArrayList cxnProfileList = new ArrayList();
			string configFile        = Path.Combine(ConfigFilesLocation, CONNECTION_CONFIG);

			try
			{
				XmlDocument configDocument = new XmlDocument();
				configDocument.XmlResolver = null;
				configDocument.Load(configFile);

				// Returns attribute values in document order with duplicates kept, or an empty
				// list if the file cannot be read.
				XmlNodeList profileNodes = configDocument.SelectNodes("//connection/@profile");

				foreach (XmlNode nextNode in profileNodes)
				{
					cxnProfileList.Add(nextNode.Value.ToString());
				}
			}catch(Exception e)
			{
				myLog.Error("GetConnectionProfiles failed.", e);
			}
			return cxnProfileList;
		}

		/// <summary>Retrieves a list of all core system config mode names.</summary>
		/// <returns>An ArrayList containing all core system configuration mode names.</returns>
		public static ArrayList GetCoreSystemConfigModeNames()
		{
			ArrayList coreSystemConfigList = new ArrayList();
			string configFile              = Path.Combine(ConfigFilesLocation, CORE_SYSTEM_CONFIG);

			try
			{
				XmlDocument configDocument = new XmlDocument();
				configDocument.XmlResolver = null;
				configDocument.Load(configFile);

				XmlNodeList configNodes = configDocument.SelectNodes("//coreSystemConfig/@mode");

				foreach (XmlNode nextNode in configNodes)
				{
					coreSystemConfigList.Add(nextNode.Value.ToString());
				}
			}catch(Exception e)
			{
				myLog.Error("GetCoreSystemConfigModeNames failed.", e);
			}
			return coreSystemConfigList;
		}

		/// <summary>Retrieves the name of the currently active connection profile.</summary>
		/// <returns>The name of the currently active connection profile.</returns>
		public static string GetCurrentConnectionProfileName()
		{
			string configFile = Path.Combine(ConfigFilesLocation, CONNECTION_CONFIG);
			string profileName= ReadConfigInfo("serverProfile", "profileName", configFile);
			
			profileName       = ParseToString("profileName", profileName, "", configFile);

			return profileName;
		}

		/// <summary>Retrieves the name of the currently active core system configuration mode.</summary>
		/// <returns>The name of the currently active core system configuration mode.</returns>
		public static string GetCurrentCoreSystemConfigModeName()
		{
			string modeName          = string.Empty;
			// The mode name lives in the connection config under the current connection profile,
			// not in the core system config.
			string configFile        = Path.Combine(ConfigFilesLocation, CONNECTION_CONFIG);
			string profileName       = GetCurrentConnectionProfileName();

			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(configFile);

				XmlNode node = doc.SelectSingleNode("/configuration/connection[@profile='" + profileName + "']/coreSystemConfigMode");
				if(node != null)
				{
					modeName = node.InnerText.ToString();
				}
			}catch(Exception e)
			{
				myLog.Error("GetCurrentCoreSystemConfigMode failed.", e);
			}

			// Empty when the profile element or its coreSystemConfigMode child is missing, or when
			// loading fails.
			return modeName;
		}

		/// <summary>Changes the current connection profile name.</summary>
		/// <param name="profileName">Name of the new connection profile.</param>
		public static void ChangeCurrentConnectionProfileName(string profileName)
		{
			string configFile = Path.Combine(ConfigFilesLocation, CONNECTION_CONFIG);

			if(profileName == null)
				profileName = string.Empty;

			try
			{
				XmlDocument cxnConfig = new XmlDocument();
				cxnConfig.XmlResolver = null;
				cxnConfig.Load(configFile);

				XmlNode profileNode   = cxnConfig.SelectSingleNode("/configuration/serverProfile/profileName");
				if(profileNode != null)
				{
					profileNode.InnerText = profileName;
				}else
				{
					XmlElement serverProfileElem = cxnConfig.CreateElement("serverProfile");
					XmlElement profileNameElem   = cxnConfig.CreateElement("profileName");

					profileNameElem.InnerText = profileName;
					serverProfileElem.AppendChild(profileNameElem);
					// The new serverProfile becomes the first child of the root. Only the file
					// changes; a live Config instance keeps the profile it loaded until GetConfig
					// runs again.
					cxnConfig.DocumentElement.InsertBefore(serverProfileElem, cxnConfig.DocumentElement.FirstChild);
				}
				cxnConfig.Save(configFile);
			}catch(Exception e)
			{
				myLog.Error("ChangeCurrentConnectionProfileName failed.", e);
			}
		}

		/// <summary>Changes the current core system configuration mode.</summary>
		/// <param name="modeName">Name of the new configuration mode.</param>
		public static void ChangeCurrentCoreSystemConfigMode(string modeName)
		{
			string configFile = Path.Combine(ConfigFilesLocation, CONNECTION_CONFIG);
			string profileName= GetCurrentConnectionProfileName();

			if(modeName == null)
				modeName = string.Empty;

			try
			{
				// With a blank current profile this writes into the unattributed connection
				// element. InvalidOperationException is rethrown; any other failure is logged and
				// swallowed.
				WriteConfigProfile(profileName, 
					"profile",
					"connection", 
					"coreSystemConfigMode", 
					modeName, 
					configFile);
			}catch(InvalidOperationException e)
			{
				myLog.Error(e);
				throw;
			}
			catch(Exception e)
			{
				myLog.Error("ChangeCurrentCoreSystemConfigMode failed.", e);
			}
		}

		/// <summary>Reads in a config value from either a user configuration file or a connection config file in the user config location.
		/// Parses the return result to insure that a valid string is returned.</summary>
		/// <param name="sectionName">Name of the section.</param>
		/// <param name="keyName">Name of the key.</param>
		/// <param name="settingType">Type of the setting.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>A string containing the specified config value.</returns>
		public static string GetStringValue(string sectionName, string keyName, SettingType settingType, string defaultValue)
		{
			string configValue;
			string configFile = null;

			switch(settingType)
			{
				case SettingType.User:
					configFile = USER_CONFIG;
					break;
				case SettingType.Connection:
					// Connection settings are read here from the per-user copy. The SettingType
					// overloads of ParseToString and ReadConfigInfo use the shared configSettings
					// folder instead. Only User and Connection are mapped.
					configFile = CONNECTION_CONFIG;
					break;
			}

			// With no user location, the default is returned without touching any file.
			if(UserConfigFilesLocation != string.Empty)
			{
				configValue = ReadConfigInfo(sectionName, keyName, Path.Combine(UserConfigFilesLocation, configFile));
			}else
			{
				configValue = string.Empty;
			}
			return ParseToString(keyName, configValue, defaultValue, configFile);
		}

		/// <summary>Parses a config value into a boolean. If the config value is invalid, returns the specified default value.</summary>
		/// <param name="keyName">Name of the config key.</param>
		/// <param name="keyValue">Key Value.</param>
		/// <param name="defaultValue">Fallback value, if keyValue is invalid.</param>
		/// <param name="fileName">Name of the config file.</param>
		/// <returns>A boolean containing the specified config value.</returns>
		public bool ParseToBool(string keyName, string keyValue, bool defaultValue, string fileName)
		{
			// GetFullPath runs before the value is checked, so an invalid or null file name throws
			// even when keyValue is blank. The full path is used only in the log text.
			fileName        = Path.GetFullPath(fileName);
			
			if(keyValue != null && keyValue.Trim() != "")
			{
				try
				{
					// Convert.ToBoolean accepts "true" or "false" in any case, with surrounding
					// whitespace. "1" or "yes" raises FormatException and yields the default.
					return Convert.ToBoolean(keyValue);
				}catch(FormatException)
				{
					myLog.Error("PTB '" + keyName + "' value '" + keyValue + "' is not in a correct format in " + fileName + ". Using default value '" + defaultValue + "'");
					return defaultValue;
				}
			}
			else 
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Returns a boxed bool, or defaultValue as given. defaultValue may be null, which gives a
		/// third state beside true and false.
		/// </summary>
		public object ParseToTernary(string keyName, string keyValue, object defaultValue, string fileName)
		{
			fileName        = Path.GetFullPath(fileName);

			if(keyValue != null && keyValue.Trim() != "")
			{
				try
				{
					return Convert.ToBoolean(keyValue);
				}catch(FormatException)
				{
					myLog.Error("PTT '" + keyName + "' value '" + keyValue + "' is not in a correct format in " + fileName + ". Using default value '" + defaultValue + "'");
					return defaultValue;
				}
			}
			else
			{
				return defaultValue;
			}
		}

		/// <summary>Parses a config value into an unsigned 32-bit integer. If the config value is invalid, returns the specified default value.</summary>
		/// <param name="keyName">Name of the config key.</param>
		/// <param name="keyValue">Key Value.</param>
		/// <param name="defaultValue">Fallback value, if keyValue is invalid.</param>
		/// <param name="fileName">Name of the config file.</param>
		/// <returns>An unsigned 32-bit integer containing the specified config value.</returns>
		public static uint ParseToUInt32(string keyName, string keyValue, uint defaultValue, string fileName)
		{
			fileName        = Path.GetFullPath(fileName);
			if(keyValue != null && keyValue.Trim() != "")
			{
				try
				{
					// "-1" and "4294967296" raise OverflowException, and "12ms" raises
					// FormatException; all three yield the default.
					return Convert.ToUInt32(keyValue);
				}catch(OverflowException)
				{
					myLog.Error("PTUI '" + keyName + "' value '" + keyValue + "' is out of range in " + fileName + ". Using default value '" + defaultValue + "'");
					return defaultValue;
				}catch(FormatException)
				{
					myLog.Error("PTUI '" + keyName + "' value '" + keyValue + "' is not in a correct format in " + fileName + ". Using default value '" + defaultValue + "'");
					return defaultValue;
				}
			}
			else 
			{
				return defaultValue;
			}
		}

		/// <summary>Parses a config value into an integer. If the config value is invalid, returns the specified default value.</summary>
		/// <param name="keyName">Name of the config key.</param>
		/// <param name="keyValue">Key Value.</param>
		/// <param name="defaultValue">Fallback value, if keyValue is invalid.</param>
		/// <param name="fileName">Name of the config file.</param>
		/// <returns>An integer containing the specified config value.</returns>
		public static int ParseToInt32(string keyName, string keyValue, int defaultValue, string fileName)
		{
			fileName        = Path.GetFullPath(fileName);
			if(keyValue != null && keyValue.Trim() != "")
			{
				try
				{
					return Convert.ToInt32(keyValue);
				}catch(OverflowException)
				{
					myLog.Error("PTI '" + keyName + "' value '" + keyValue + "' is out of range in " + fileName + ". Using default value '" + defaultValue + "'");
					return defaultValue;
				}catch(FormatException)
				{
					myLog.Error("PTI '" + keyName + "' value '" + keyValue + "' is not in a correct format in " + fileName + ". Using default value '" + defaultValue + "'");
					return defaultValue;
				}
			}
			else 
			{
				return defaultValue;
			}
		}

		/// <summary>Parses a config value into a string. If the config value is invalid, returns the specified default value.</summary>
		/// <param name="keyName">Name of the config key.</param>
		/// <param name="keyValue">Key Value.</param>
		/// <param name="defaultValue">Fallback value, if keyValue is invalid.</param>
		/// <param name="settingType">Name of the enumerated setting type: User, Connection, or Core System.</param>
		/// <returns>A string containing the specified config value.</returns>
		public static string ParseToString(string keyName, string keyValue, string defaultValue, SettingType settingType)
		{
			try
			{
				string configFile = null;
				string parentPath = null;

				switch(settingType)
				{
					case SettingType.User:
						configFile = USER_CONFIG;
						parentPath = UserConfigFilesLocation;
						break;
					case SettingType.Connection:
						configFile = CONNECTION_CONFIG;
						parentPath = ConfigFilesLocation;
						break;
					case SettingType.CoreSystem:
						configFile = CORE_SYSTEM_CONFIG;
						parentPath = ConfigFilesLocation;
						break;
				}

				return ParseToString(keyName, keyValue, defaultValue, Path.Combine(parentPath, configFile));
			}catch(Exception e)
			{
				myLog.Error("ParseToString failed.", e);
				// Unlike the string overload, this one returns null if building the path throws.
				return null;
			}
		}

		public static string ParseToString(string keyName, string keyValue, string defaultValue, string fileName)
		{
			if(keyValue != null && keyValue.Trim() != "")
			{
				return keyValue.Trim();
			}
			else if(defaultValue != null)
			{
				return defaultValue.Trim();
			}else
			{
				return "";
			}
		}

		/// <summary>Reads in a config value from a config file. Parses the return result to insure that a valid string is returned.</summary>
		/// <param name="section">Name of the section.</param>
		/// <param name="key">Name of the key.</param>
		/// <param name="settingType">Name of the enumerated setting type: User, Connection, or Core System.</param>
		/// <returns>A string containing the specified config value.</returns>
		public static string ReadConfigInfo(string section, string key, SettingType settingType)
		{
			try
			{
				string configFile = null;
				string parentPath = null;

				switch(settingType)
				{
					case SettingType.User:
						configFile = USER_CONFIG;
						parentPath = UserConfigFilesLocation;
						break;
					case SettingType.Connection:
						configFile = CONNECTION_CONFIG;
						parentPath = ConfigFilesLocation;
						break;
					case SettingType.CoreSystem:
						configFile = CORE_SYSTEM_CONFIG;
						parentPath = ConfigFilesLocation;
						break;
				}

				return ReadConfigInfo(section, key, Path.Combine(parentPath, configFile));
			}catch(Exception e)
			{
				myLog.Error("ReadConfigInfo failed.", e);
				return null;
			}
		}

		/// <summary>Reads in a list of config values from a config file. </summary>
		/// <param name="section">Parent element of the config element(s).</param>
		/// <param name="key">Name of the config element.</param>
		/// <param name="fileName">Name of the config file.</param>
		/// <returns>An ArrayList containing the specified config values.</returns>
		public static ArrayList ReadConfigInfoList(string section, string key, string fileName)
		{
			ArrayList keyValueList = new ArrayList();
			if(section.Trim() == "" || key.Trim() == "" || fileName.Trim() == "")
			{
				myLog.Error("All parameters: section, key, and file name are required to read configuration information.");
				throw new ConfigInfoMissingException("All parameters: section, key, and file name are required to read configuration information.");
			}

			try
			{
				XPathDocument doc         = CreateXPathDocument(fileName);
				XPathNavigator nav        = doc.CreateNavigator();
				XPathNodeIterator iter    = nav.Select("//" + section + "/" + key);

				// Collects all matches in document order; the list is empty on any failure.
				while(iter.MoveNext())
				{
					keyValueList.Add(iter.Current.Value);
				}
			}
			catch(System.IO.DirectoryNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(System.IO.FileNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(XmlException xmle)
			{
				myLog.Error(xmle.Message, xmle);
				AddToMissingConfigList(xmle.Message + " in " + fileName );
			}
			catch(Exception ex)
			{
				myLog.Error(ex.Message, ex);
				AddToMissingConfigList("Error in: " + fileName);
			}

			return keyValueList;
		}

		/// <summary>Reads in a config value from a config file. </summary>
		/// <param name="section">Name of the section.</param>
		/// <param name="key">Name of the key.</param>
		/// <param name="fileName">Name of the config file.</param>
		/// <returns>A string containing the specified config value.</returns>
		public static string ReadConfigInfo(string section, string key, string fileName)
		{
			string returnVar = null;

			// A blank argument throws ConfigInfoMissingException, and a null one throws
			// NullReferenceException from Trim. Both happen before the try, so they reach the
			// caller.
			if(section.Trim() == "" || key.Trim() == "" || fileName.Trim() == "")
			{
				myLog.Error("All parameters: section, key, and file name are required to read configuration information.");
				throw new ConfigInfoMissingException("All parameters: section, key, and file name are required to read configuration information.");
			}

			try
			{
				XPathDocument doc         = CreateXPathDocument(fileName);
				XPathNavigator nav        = doc.CreateNavigator();
				XPathNodeIterator iter    = nav.Select("//" + section + "/" + key);

				// "//" matches the section at any depth, and if several nodes match, the last
				// one's value is returned. The result is null when nothing matches or the read
				// fails; failures are logged and recorded in MissingConfigFilesList rather than
				// thrown.
				while(iter.MoveNext())
				{
					returnVar = iter.Current.Value;
				}
			}
			catch(System.IO.DirectoryNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(System.IO.FileNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(XmlException xmle)
			{
				myLog.Error(xmle.Message, xmle);
				AddToMissingConfigList(xmle.Message + " in " + fileName );
			}
			catch(Exception ex)
			{
				myLog.Error(ex.Message, ex);
				AddToMissingConfigList("Error in: " + fileName);
			}

			return returnVar;
		}

		public static string ReadConfigXML(string section, string key, string fileName)
		{
			string returnVar = null;

			if(section.Trim() == "" || key.Trim() == "" || fileName.Trim() == "")
			{
				myLog.Error("All parameters: section, key, and file name are required to read configuration information.");
				throw new ConfigInfoMissingException("All parameters: section, key, and file name are required to read configuration information.");
			}

			try
			{
				XPathDocument doc         = CreateXPathDocument(fileName);
				XPathNavigator nav        = doc.CreateNavigator();
				XPathNodeIterator iter    = nav.Select("//" + section + "/" + key);

				while(iter.MoveNext())
				{
					// OuterXml includes the element's own tags, not only its content.
					returnVar = iter.Current.OuterXml;
				}
			}
			catch(System.IO.DirectoryNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(System.IO.FileNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(XmlException xmle)
			{
				myLog.Error(xmle.Message, xmle);
				AddToMissingConfigList(xmle.Message + " in " + fileName );
			}
			catch(Exception ex)
			{
				myLog.Error(ex.Message, ex);
				AddToMissingConfigList("Error in: " + fileName);
			}

			return returnVar;
		}

		private static XPathDocument CreateXPathDocument(string fileName)
		{
			// With no resolver and DTDs ignored, reading never loads external resources or entity
			// definitions named in the file. XPathDocument reads the whole input in its
			// constructor, so the reader can be disposed as soon as it returns.
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.XmlResolver       = null;
			settings.DtdProcessing     = DtdProcessing.Ignore;

			using(XmlReader reader = XmlReader.Create(fileName, settings))
			{
				return new XPathDocument(reader);
			}
		}

		private static void AddToMissingConfigList(string fileName)
		{
			// Entries are deduplicated by substring match and joined with "\r\n". Anything naming
			// userConfig.xml is never recorded, so a missing or broken per-user file does not
			// appear in the list.
			if(myMissingConfigList.IndexOf(fileName) < 0 && fileName.IndexOf(USER_CONFIG) < 0)
			{
				myMissingConfigList += fileName + "\r\n";
			}
		}

		private static void RemoveFromMissingConfigList(string fileName)
		{
			fileName = "Missing: " + fileName + "\r\n";
			if(myMissingConfigList.IndexOf(fileName) >= 0)
			{
				myMissingConfigList = myMissingConfigList.Replace(fileName, "");
			}
		}

		public void DeleteNetworkProfile(string profileName)
		{
			string configFile = Path.Combine(ConfigFilesLocation, CONNECTION_CONFIG);
			DeleteConfigProfile(profileName, "connection", "profile", configFile);
		}

		public static void DeleteConfigProfile(string profileName, string sectionName, string profileAttributeName, string fileName)
		{
			try
			{
				XmlDocument configDocument = new XmlDocument();
				configDocument.XmlResolver = null;
				configDocument.Load(fileName);
				
				string path               = "//" + sectionName + "[@" + profileAttributeName + "='" + profileName + "']";
					XmlNode node          = configDocument.SelectSingleNode(path);
				if(node != null)
				{
					// RemoveChild needs the node to be a direct child of the root. A deeper match
					// throws, is logged, and the file is left unsaved. The file is saved even when
					// no profile matched, and only the first match is removed.
					configDocument.DocumentElement.RemoveChild(node);
				}

				configDocument.Save(fileName);

			}catch(Exception e)
			{
				myLog.Error("DeleteConfigProfile failed.", e);
			}
		}

		/// <summary>Reads in a config value from a profile residing inside a config file.</summary>
		/// <param name="profileName">Name of the profile.</param>
		/// <param name="profileAttributeName">Name of the profile attribute.</param>
		/// <param name="sectionName">Name of the section.</param>
		/// <param name="keyName">Name of the key.</param>
		/// <param name="fileName">Name of the config file.</param>
		/// <returns>A string containing the specified config value.</returns>
		public static string ReadConfigProfile(string profileName, string profileAttributeName, string sectionName, string keyName, string fileName)
		{
			string configValue = null;
			try
			{
				// The XPath branch runs when a profile name is given or when the section is a
				// nested path such as "coreSystemConfig/Mapping". With a nested path and an empty
				// profile, no attribute filter is added. The key then comes from whichever mode's
				// element matches last in the document.
				if(profileName.Trim().Length != 0 || sectionName.Contains("/"))
				{
					XPathDocument doc         = CreateXPathDocument(fileName);
					XPathNavigator nav        = doc.CreateNavigator();
					string selectStr          = "//" + sectionName;
					// The filter is added only when profileName is exactly non-empty. A
					// whitespace-only name with a nested section still produces a predicate that
					// compares against that whitespace.
					if(profileName != "")
						selectStr += "[@" + profileAttributeName + " = '" + profileName + "']";
					selectStr = selectStr + "/" + keyName;
					XPathNodeIterator iter    = nav.Select(selectStr);

					while(iter.MoveNext())
					{
						configValue = iter.Current.Value;
					}
				}else if(profileName.Trim().Length == 0)
				{
					XmlDocument doc           = new XmlDocument();
					doc.XmlResolver           = null;
					doc.Load(fileName);

					XmlNodeList matchingNodes = doc.GetElementsByTagName(sectionName);

					foreach(XmlElement node in matchingNodes)
					{
						if(!node.HasAttributes)
						{
							if(node.GetElementsByTagName(keyName).Count > 0)
							{
								configValue = node.GetElementsByTagName(keyName)[0].InnerText;
							}
						}else if(node.GetAttribute(profileAttributeName) == "")
						{
							configValue = node.GetElementsByTagName(keyName)[0].InnerText;
						}
					}
				}
			}
			catch(System.IO.DirectoryNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(System.IO.FileNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(XmlException xmle)
			{
				myLog.Error(xmle.Message, xmle);
				AddToMissingConfigList(xmle.Message + " in " + fileName );
			}
			catch(Exception ex)
			{
				myLog.Error(ex.Message, ex);
				AddToMissingConfigList("Error in: " + fileName);
			}

			return configValue;
		}

		/// <summary>Reads in a config value from a profile residing inside a config file. Used with the core system config file.</summary>
		/// <param name="profileSectionName">Name of the profile section.</param>
		/// <param name="profileKeyName">Name of the profile key.</param>
		/// <param name="profileAttributeName">Name of the profile attribute.</param>
		/// <param name="sectionName">Name of the section.</param>
		/// <param name="keyName">Name of the key.</param>
		/// <param name="fileName">Name of the config file.</param>
		/// <returns>A string containing the specified config value.</returns>
		public static string ReadConfigProfile(string profileSectionName, string profileKeyName, string profileAttributeName, string sectionName, string keyName, string fileName)
		{
			// The profile name itself is read from profileSectionName/profileKeyName in the same
			// file. A blank result falls through to the unattributed-element lookup.
			if(sectionName == null || keyName == null || fileName == null
				|| sectionName.Trim() == "" || keyName.Trim() == "" || fileName.Trim() == "")
			{
				myLog.Error("All parameters: profile, section, key, and file name are required to read configuration information.");
				throw new ConfigInfoMissingException("All parameters: profileName, profileValue, sectionName, keyName, fileName are required to read configuration information.");
			}
			
			string configValue = null;
			
			try
			{
				string selectedProfileName = ReadConfigInfo(profileSectionName, profileKeyName, fileName);
				selectedProfileName        = ParseToString(profileKeyName, selectedProfileName, "", fileName);

				configValue                = ReadConfigProfile(selectedProfileName, profileAttributeName, sectionName, keyName, fileName);

			}catch(System.IO.DirectoryNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(System.IO.FileNotFoundException e)
			{
				myLog.Error(e.Message, e);
				AddToMissingConfigList("Missing: " + fileName);
			}
			catch(XmlException xmle)
			{
				myLog.Error(xmle.Message, xmle);
				AddToMissingConfigList(xmle.Message + " in " + fileName );
			}
			catch(Exception ex)
			{
				myLog.Error(ex.Message, ex);
				AddToMissingConfigList("Error in: " + fileName);
			}
			
			return configValue;
		}

		/// <summary>Writes in a config value to a config file. </summary>
		/// <param name="section">Name of the section.</param>
		/// <param name="key">Name of the key.</param>
		/// <param name="configValue">Config value to write.</param>
		/// <param name="settingType">Name of the enumerated setting type: User, Connection, or Core System.</param>
		public static void WriteConfigInfo(string section, string key, string configValue, SettingType settingType)
		{
			string configFile = null;
			string configPath = null;

			switch(settingType)
			{
				case SettingType.User:
					configFile = USER_CONFIG;
                    myLog.Debug("[WriteConfigInfo] Config.UserConfigFilesLocation=" + Config.UserConfigFilesLocation + ", fileName=" + configFile);
            		configPath = Path.Combine(UserConfigFilesLocation, configFile);
                    myLog.Debug("[WriteConfigInfo] Combined path=" + configPath);
					break;
				case SettingType.Connection:
					configFile = CONNECTION_CONFIG;
					// Connection writes also go to the per-user folder; only CoreSystem writes to
					// the shared folder.
					configPath = Path.Combine(UserConfigFilesLocation, configFile);
					break;
				case SettingType.CoreSystem:
					configFile = CORE_SYSTEM_CONFIG;
					configPath = Path.Combine(ConfigFilesLocation, configFile);
					break;
			}
			// The value is written as text, not markup.
			WriteConfigInfo(section, key, configValue, configPath, false);
		}

		/// <summary>Writes in a config value as XML to a config file in the user config location. </summary>
		/// <param name="section">Name of the section.</param>
		/// <param name="key">Name of the key.</param>
		/// <param name="configValue">Config value to write.</param>
		/// <param name="settingType">Name of the enumerated setting type: User or Connection.</param>
		public static void WriteConfigXML(string section, string key, string configValue, SettingType settingType)
		{
            string configFile = null;

			switch(settingType)
			{
				case SettingType.User:
					configFile = USER_CONFIG;
					break;
				case SettingType.Connection:
					configFile = CONNECTION_CONFIG;
					break;
			}
			WriteConfigInfo(section, key, configValue, Path.Combine(UserConfigFilesLocation, configFile), true);
		}

		/// <summary>Writes in a config value to a config file. </summary>
		/// <param name="section">Name of the section.</param>
		/// <param name="key">Name of the key.</param>
		/// <param name="configValue">Config value to write.</param>
		/// <param name="fileName">Name of the config file.</param>
		public static void WriteConfigInfo(string section, string key, string configValue, string fileName)
		{
			WriteConfigInfo(section, key, configValue, fileName, false);
		}

        // this is a private helper function so don't do any error/sanity checking
        static private string XMLPathWalker(string path, int sectionNumber,bool sectionOnly)
        {
            // Returns the first sectionNumber+1 segments of path joined by "/", or only segment
            // sectionNumber when sectionOnly is true. For "a/b/c" and 1 that is "a/b", or "b" with
            // sectionOnly. Callers pass an index below the segment count.
            string[] sections  = path.Split('/');
            string tmpString  = "";
            try
            {
                for (int i = 0; i <= sectionNumber; i++ )
                {
                    tmpString += sections[i];
                    if (i < sectionNumber)
                        tmpString +=  "/";
                }
            }
            catch(Exception e)
            {
                myLog.Error("XMLPathWalker error: Unknown error parsing path",e);
            }
            if(!sectionOnly)
                return tmpString;
            else
                return sections[sectionNumber];
        }

        /// <summary>Writes in a config value to a config file. </summary>
		/// <param name="section">Name of the section.</param>
		/// <param name="key">Name of the key.</param>
		/// <param name="configValue">Config value to write.</param>
		/// <param name="fileName">Name of the config file.</param>
		/// <param name="writeXML">True to write the value as inner XML, false to write it as text.</param>
		public static void WriteConfigInfo(string section, string key, string configValue, string fileName, bool writeXML)
		{
            if(section.Trim() == "" || key.Trim() == "" || fileName.Trim() == "")
			{
                myLog.Error("All parameters: profile, section, key, and file name are required to read configuration information.");
                throw new ConfigInfoMissingException("All parameters: section, key, and file name are required to read configuration information.");
			}

            try
            {
                myLog.Debug("[WriteConfigInfo] section=" + section + ": key=" + key + ": configValue=" + configValue + "fileName=" + fileName + "writeXML=" + writeXML);
                // Both WriteConfigInfo and WriteConfigProfile take this lock, so two writers in
                // this process cannot interleave the load and save of a file. Reads do not take
                // it.
                lock (typeof(Config))
                {
                    myLog.Debug("[WriteConfigInfo] Step 1");
                    FileInfo fi           = new FileInfo(fileName);

                    XmlDocument doc       = new XmlDocument(); // new doc
                    doc.XmlResolver       = null;

                    if(fi.Exists == false)
                    {
                        myLog.Debug("[WriteConfigInfo] Step 2");
                        if(fi.Directory.Exists == false)
                        {
                            fi.Directory.Create();
                        }
                        // A new file is seeded with a single configuration root element, because
                        // every lookup below is rooted at /configuration/.
                        doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><!--Copyright 2005 Sample Institute All Rights Reserved--><configuration></configuration>");
						myLog.Debug("[WriteConfigInfo] Step 2.1");
						
						// The file now exists, so any earlier "Missing:" entry for it is cleared.
						RemoveFromMissingConfigList(fileName);
						
						myLog.Debug("[WriteConfigInfo] Step 2.2");
                    }
                    else
                    {
                        myLog.Debug("[WriteConfigInfo] Step 3");
                        try
                        {
                            doc.Load(fileName);
                        }
                        catch(XmlException xmle)
                        {
                            myLog.Error("WriteConfigInfo error: Not an XML file. Creating XML file...", xmle);
                            // A file that fails to parse is replaced by an empty configuration
                            // root. The Save below then overwrites the old content with only the
                            // key being written.
                            doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><!--Copyright 2005 Sample Institute All Rights Reserved--><configuration></configuration>");
                        }
                        
						myLog.Debug("[WriteConfigInfo] Step 3.1");
                    }
                    myLog.Debug("[WriteConfigInfo] Step 4");
                    string path   = "/configuration/";
                    XmlNode node  = doc.SelectSingleNode(path + section); // select the section node
                    
                    if(node == null)
                    { // create the nodes for this entry, including attributes
                        myLog.Debug("[WriteConfigInfo] Step 5");
                        // Creates each missing level of a slash-separated section in turn. For
                        // "a/b/c", i=0 checks "a", i=1 "a/b" and i=2 "a/b/c". A missing level is
                        // appended under the first node found for the level above.
                        for(int i=0;i<section.Split('/').Length;i++)
                        { // we need to do n checks (n=number of sections this entry has)
                            node  = doc.SelectSingleNode(path+XMLPathWalker(section,i,false)); // select the section node
                            if(node == null)
                            {
                                XmlNode child = doc.CreateElement(XMLPathWalker(section,i,true));
                                if(i == 0)
                                    doc.DocumentElement.AppendChild(child); // append the new section to the doc
                                else
                                {
                                    node  = doc.SelectSingleNode(path+XMLPathWalker(section,i-1,false)); // select the section node
                                    node.AppendChild(child);
                                }
                            }
                        }
                        myLog.Debug("[WriteConfigInfo] Step 6");
                        node  = doc.SelectSingleNode(path+section); // select the section node
                    }
                    myLog.Debug("[WriteConfigInfo] Step 7");
                    // Only a direct child of the section node counts as the key; a same-named
                    // element further down is not reused.
                    XmlNode keyNode = node.SelectSingleNode("./"+key);

                    if(keyNode == null)
                    {
						myLog.Debug("[WriteConfigInfo] Step 7.1");
                        keyNode = doc.CreateElement(key);
                        node.AppendChild(keyNode);
                    }
					myLog.Debug("[WriteConfigInfo] Step 8");
                    
					if(writeXML == false)
					{
						myLog.Debug("[WriteConfigInfo] Step 8.1");
						keyNode.InnerText = configValue;
					}else
					{
						myLog.Debug("[WriteConfigInfo] Step 8.2");
						// InnerXml parses configValue as markup, so it must be a well-formed
						// fragment, and a parse failure propagates through the rethrow below.
						// InnerText escapes the value instead.
						keyNode.InnerXml = configValue;
					}

                    // The file is saved before handlers run, so a SettingChanged handler that
                    // rereads the file sees the new value.
                    doc.Save(fileName);

					myLog.Debug("[WriteConfigInfo] Step 9");
					OnSettingChanged(section, key, configValue);

					myLog.Debug("[WriteConfigInfo] Step 10");
				}
			}catch(Exception ex)
			{
				myLog.Debug("[WriteConfigInfo] Step E");
				myLog.Error(ex.Message, ex);
				// Unlike the read methods, write failures are logged and rethrown.
				throw;
			}
		}

		/// <summary>Writes in a config value to a profile residing inside a config file.</summary>
		/// <param name="profileName">Name of the profile.</param>
		/// <param name="profileAttribute">The profile attribute.</param>
		/// <param name="sectionName">Name of the section.</param>
		/// <param name="keyName">Name of the key.</param>
		/// <param name="configValue">Config value to write.</param>
		/// <param name="fileName">Name of the config file.</param>
		private static void WriteConfigProfile(string profileName, string profileAttribute, string sectionName, string keyName, string configValue, string fileName)
		{
			if(sectionName == null || keyName == null || fileName == null
				|| sectionName.Trim() == "" || keyName.Trim() == "" || fileName.Trim() == "")
			{
				myLog.Error("All parameters: profile, section, key, and file name are required to write configuration information.");
				throw new ConfigInfoMissingException("All parameters: profileName, profileValue, sectionName, keyName, fileName are required to write configuration information.");
			}

			try
			{
				string profileValue = profileName;

                lock (typeof(Config))
				{
                    FileInfo fi = new FileInfo(fileName);
		
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    if(fi.Exists == false)
                    {
                        if(fi.Directory.Exists == false)
                        {
                            fi.Directory.Create();
                        }
                        doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><!--Copyright 2005 Sample Institute All Rights Reserved--><configuration></configuration>");
						RemoveFromMissingConfigList(fileName);
                    }
                    else
                    {
                        try
                        {
                            doc.Load(fileName);
                        }
                        catch(XmlException xmle)
                        {
                            myLog.Error("WriteConfigProfile error: Not an XML file. Creating XML file...", xmle);
                            doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><!--Copyright 2005 Sample Institute All Rights Reserved--><configuration></configuration>");
                        }
                    }

                    // For a named profile, the section element carrying that attribute value is
                    // found or created, and the key is set inside it.
                    if(profileValue.Trim().Length > 0)
					{
						string path       = "/configuration/"+sectionName+"[@"+profileAttribute+" = \""+profileValue+"\"]";
                        XmlNode node      = doc.SelectSingleNode(path);
                        
						if(node == null)
						{ // create the nodes for this entry, including attributes
							node = doc.CreateElement(sectionName);
							XmlAttribute attribute = doc.CreateAttribute(profileAttribute);
							attribute.Value   = profileValue;
							node.Attributes.Append(attribute);

                            doc.DocumentElement.AppendChild(node); // append the new section to the doc
						}

						XmlNode keyNode = node.SelectSingleNode("./"+keyName);

						if(keyNode == null)
						{
							keyNode = doc.CreateElement(keyName);
							node.AppendChild(keyNode);
						}

						keyNode.InnerText = configValue;
					}
					else
					{
						// For a blank profile, an element whose attribute is explicitly empty is
						// tried first. Next, every section element with no attributes at all is
						// updated. An unattributed element is created only if neither exists.
						string path       = "/configuration/"+sectionName+"[@"+profileAttribute+" = \""+profileValue+"\"]";
                        XmlNode node      = doc.SelectSingleNode(path);
                        
                        if(node != null)
						{
							XmlNode keyNode = node.SelectSingleNode("./"+keyName);

							if(keyNode == null)
							{
								keyNode = doc.CreateElement(keyName);
								node.AppendChild(keyNode);
							}

							keyNode.InnerText = configValue;
						}else
						{
							bool found   = false;
							XmlNodeList matchingNodes   = doc.GetElementsByTagName(sectionName);

							foreach(XmlElement matchingNode in matchingNodes)
							{
                                if(!matchingNode.HasAttributes)
								{
									found = true;

									XmlNode keyNode = matchingNode.SelectSingleNode("./"+keyName);

									if(keyNode == null)
									{
										keyNode = doc.CreateElement(keyName);
										matchingNode.AppendChild(keyNode);
									}

									keyNode.InnerText = configValue;
								}
							}

							if(!found)
							{ // create the nodes for this entry, including attributes
								node = doc.CreateElement(sectionName);
								doc.DocumentElement.AppendChild(node); // append the new section to the doc
								XmlNode keyNode = doc.CreateElement(keyName);
								node.AppendChild(keyNode);
								keyNode.InnerText = configValue;
							}
						}
					}

					doc.Save(fileName);
					OnSettingChanged(sectionName, keyName, profileValue);
				}
			}
			catch(Exception ex)
			{
				myLog.Error(ex.Message, ex);
				throw;
			}
		}

		/// <summary>Writes in a config value to a profile residing inside a config file.</summary>
		/// <param name="profileSection">Name of the profile section.</param>
		/// <param name="profileKey">Name of the profile key.</param>
		/// <param name="profileAttribute">The profile attribute.</param>
		/// <param name="sectionName">Name of the section.</param>
		/// <param name="keyName">Name of the key.</param>
		/// <param name="configValue">Config value to write.</param>
		/// <param name="fileName">Name of the config file.</param>
		public static void WriteConfigProfile(string profileSection, string profileKey, string profileAttribute, string sectionName, string keyName, string configValue, string fileName)
		{
			if(sectionName == null || keyName == null || fileName == null
				|| sectionName.Trim() == "" || keyName.Trim() == "" || fileName.Trim() == "")
			{
				myLog.Error("All parameters: profile, section, key, and file name are required to write configuration information.");
				throw new ConfigInfoMissingException("All parameters: profileName, profileValue, sectionName, keyName, fileName are required to write configuration information.");
			}
			
			
			try
			{
				string selectedProfileName = ReadConfigInfo(profileSection, profileKey, fileName);
				// ParseToString ignores its key name, so "profileName" here does not affect the
				// result.
				selectedProfileName        = ParseToString("profileName", selectedProfileName, "", fileName);

				WriteConfigProfile(selectedProfileName, profileAttribute, sectionName, keyName, configValue, fileName);

			}catch(Exception e)
			{
				myLog.Error(e.Message, e);
				throw;
			}
		}
		#region Network 
		/// <summary>Gets and writes the name of the last user.</summary>
		public static string LastUser
		{
			get
			{
				string configFile  = Path.Combine(ConfigFilesLocation, GUI_CONFIG);
				string lastUser    = ReadConfigInfo("guiConfig", "lastUser", configFile);
				
				lastUser           = ParseToString("lastUser", lastUser, string.Empty, configFile);

				return lastUser;
			}

			set
			{
				string configFile  = Path.Combine(ConfigFilesLocation, GUI_CONFIG);
				// This goes through WriteConfigInfo, so it raises SettingChanged and rethrows on
				// failure.
				WriteConfigInfo("guiConfig", "lastUser", value, configFile);
			}
		}

		/// <summary>Writes the network settings to network config location.</summary>
		/// <param name="profileName">Name of the profile.</param>
		/// <param name="serverIp">IP address of central hub.</param>
		/// <param name="webSvcsServerIp">IP address of central web services.</param>
		/// <param name="connProvider">Connection provider to use.</param>
		public void SaveNetworkSettings(string profileName, string serverIp, string webSvcsServerIp, string connProvider)
		{
			try
			{
				string profileAttrName = "connection";
				string configFile     = Path.Combine(ConfigFilesLocation, CONNECTION_CONFIG);

				// These calls use the private overload, where "profile" is the attribute and
				// profileAttrName holds the section name "connection". Each call loads and saves
				// the file, so a failure after the first call leaves the earlier values written.
				// Errors are logged here, not thrown. terminalId and coreSystemConfigMode are not
				// written.
				WriteConfigProfile(profileName, "profile", profileAttrName, "serverIp",           serverIp,        configFile);
				WriteConfigProfile(profileName, "profile", profileAttrName, "webServicesServerIp",webSvcsServerIp, configFile);
				WriteConfigProfile(profileName, "profile", profileAttrName, "defaultProvider",    connProvider,    configFile);
			}catch(Exception e)
			{
				myLog.Error("SaveNetworkSettings failed. ", e);
			}
		}
		#endregion
		#endregion // Methods

  		#region Section Names

		/// <summary>
		/// Appends the current connection profile name, capitalized, to the section name.
		/// </summary>
		/// <param name="sectionName">Name of the section.</param>
		/// <returns>The section name for the current connection profile.</returns>
		public static string ParseSectionNameByProfile(string sectionName)
		{
			// Plain concatenation works here because CONFIG_DIR ends with a backslash. For
			// example, section "server" with profile "test" gives "serverTest"; a blank or
			// unreadable profile leaves the name unchanged.
			string profileName = ReadConfigInfo("serverProfile", "profileName", ConfigFilesLocation + CONNECTION_CONFIG);
			
			if(profileName != null && profileName.Trim().Length > 0)
			{
				string initial = profileName.Substring(0,1);
				profileName    = initial.ToUpper() + profileName.Substring(1);
				sectionName   += profileName;
			}

			return sectionName;
		}
#endregion
		#region Event Support 

		/// <summary>Determines if an event with the specifed config section, and key name has been raised.</summary>
		/// <param name="e">SettingChangeEventArgs object containing event information.</param>
		/// <param name="sectionName">Name of the section.</param>
		/// <param name="keyName">Name of the key.</param>
		/// <returns>Boolean value indicating true if the event matches the query, false if not.</returns>
		public static bool CheckEvent(SettingChangeEventArgs e, string sectionName, string keyName)
		{
			// Both names are compared ordinally and case-sensitively.
			if(e.sectionName == sectionName && e.keyName == keyName)
				return true;
			return false;
		}

		private static void OnSettingChanged(string sectionName, string keyName, string settingValue)
		{
			// SettingChanged is static, so each subscriber stays referenced until it unsubscribes.
			if(SettingChanged != null)
			{
                SettingChangeEventArgs e = new SettingChangeEventArgs(sectionName, keyName, settingValue);
				// Handlers are called one by one, so a handler that throws is logged and the rest
				// still run.
				Delegate[] delegateArray = SettingChanged.GetInvocationList();

				foreach(SettingChangeEventHandler settingChange in delegateArray)
				{
					try
					{
						// A live control that needs marshaling gets its handler run synchronously
						// on its own thread through Invoke. A disposed control's handler is called
						// directly on the current thread. The sender is always null.
						if(settingChange.Target is System.Windows.Forms.Control)
						{
							System.Windows.Forms.Control target = settingChange.Target as System.Windows.Forms.Control;
							if(!target.IsDisposed && target.InvokeRequired)
							{
								target.Invoke(settingChange, new Object[]{null, e});
							}else
							{
								settingChange(null, e);
							}
						}else
						{
							settingChange(null, e);
						}
					}catch(Exception ex)
					{
						myLog.Warn("An OnSettingChanged delegate failed.", ex);
					}
				}
			}
		}

		/// <summary>Delegate defining how setting change events are to be raised.</summary>
		public delegate void SettingChangeEventHandler(object sender, SettingChangeEventArgs e);
		
		/// <summary>Raised when a config value changes. Handlers on a Control are invoked on that control's thread.</summary>
		public static event SettingChangeEventHandler SettingChanged;

		#endregion
	}
}
