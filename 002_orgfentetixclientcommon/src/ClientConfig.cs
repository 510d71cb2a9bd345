/*
 * Loads the client's settings from XML files and serves them to the rest of the program through a
 * single shared instance. GetConfig drives loading: GUI ratios and system buttons come from
 * guiConfig.xml, agency button layout from agencyConfig.xml, per-user preferences from
 * userConfig.xml, and mode-specific refresh intervals from coreSystemConfig.xml. The button
 * properties put a user value over the agency value, and an empty string, 0 or null counts as "no
 * user value". Most setters change memory only. SaveUserPreferences and SaveMessagingSettings
 * write parts of that state back, while the static ColorScheme reads and writes the stored user
 * setting directly.
 */
using System;
using System.IO;
using System.Windows.Forms;

using org.fentetix.cmcf;

namespace org.fentetix.client.common
{
    #region class ClientConfig
    /// <summary>
    /// Inherits the reading, parsing and writing helpers and the config file locations from Config.
    /// This class chooses which nodes and keys to read and the fallback for each.
    /// </summary>
    public class ClientConfig : Config
    {
        #region Application title
        public const string APP_TITLE = "FenteTix v2";
        #endregion

        #region Color themes config
        /// <summary>
        /// Relative folder ending in a backslash; ColorThemesFilesLocation joins it to the
        /// application's startup directory.
        /// </summary>
        private const string COLOR_THEMES_DIR = "colorThemes\\";
        #endregion

        #region Agencies config
        /// <summary>
        /// Button XML fragments. The plain fields hold the agency file's values (or the built-in
        /// defaults), and the User fields hold userConfig.xml's values, which override them when
        /// non-empty.
        /// </summary>
        private string myMainButtonsConfig      = null;
        private string mySideButtonsConfig      = null;
        private string myUserMainButtonsConfig  = null;
        private string myUserSideButtonsConfig  = null;
        private string myOldUserSideButtonsConfig = null;
        /// <summary>
        /// Agency layout values. They fall back to the DEFAULT_ constants when the agency file
        /// lacks them and are used whenever the matching user override is unset.
        /// </summary>
        private int    myMaxButtonsAcross = 0;
        private int    myMaxButtonsDown   = 0;
        /// <summary>
        /// No initializer, so this is false until GetClientConfig assigns it.
        /// </summary>
        private bool   myFillButtonsAcross;
        private bool   myAutoGenEmptyButtonsDown = false;
        /// <summary>
        /// A user override of 0 means "not set"; MaxButtonsAcross and MaxButtonsDown then return
        /// the agency value.
        /// </summary>
        private int    myUserMaxButtonsAcross = 0;
        private int    myUserMaxButtonsDown   = 0;
        private object myUserFillButtonsAcross = null;
        private object myUserAutoGenEmptyButtonsDown = null;

        #endregion

        /// <summary>
        /// These user preferences are assigned only when UserConfigFilesLocation is non-empty.
        /// Otherwise they keep their C# defaults (false, 0 or null), not the fallbacks
        /// GetClientConfig would pass.
        /// </summary>
        private bool myAlwaysOnTop    = false;
        private bool myShowOfflineContacts;
        private int  myContrCtrTop = 0;
        private int  myContrCtrLeft = 0;
        private bool myTurnOnAnimations;
        private int  myContrCtrSliderHeight;
        private int  myContrCtrSliderPos;
        /// <summary>
        /// Unsigned and read from guiConfig.xml. The fallbacks are CONTROL_CENTER_HEIGH_RATIO and
        /// CONTROL_CENTER_WIDTH_RATIO.
        /// </summary>
        private uint myContrCtrHeightRatio;
        private uint myContrCtrWidthRatio;
        private string myColorScheme = null;
        private string mySystemButtons = null;
        private bool myDockNewIncomingMessagePanes;
        private bool myDockNewOutGoingMessagePanes = false;
        private bool myDockNewChatRoomPanes = false;
        private bool myPlaySoundOnMessage;
        private bool myFlashMessageFormOnMessage;
        private bool myHighlightMessagingButton;
        private bool myAlertOnOneToOneMessage;
        private bool myAlertOnGroupChatMessage = false;
        private bool myAlertOnIncidentChatMessage = false;
        private bool myShowVOIP = false;
        private bool myHighlightVOIPButton;
        /// <summary>
        /// Falls back to DEFAULT_PREFERRED_IAX_CODEC when the user file has no voip/preferredCodec
        /// value.
        /// </summary>
        private string myPreferredCodec;

        #region incident type ID's
        /// <summary>
        /// Public fixed identifier strings for incident types, exposed for other code; nothing in
        /// this class reads them.
        /// </summary>
        public const string TYPEID_TRAFFIC_TRANSPORT = "ff67088f-cb74-11dd-81a0-dfd31e4afa15";
        public const string TYPEID_HAZMAT = "d3642323-d5f2-11dd-bdec-b8828d5586c7";
        public const string TYPEID_LAW_ENFORCEMENT = "de46d9d7-d5f2-11dd-bdec-b8828d5586c7";
        public const string TYPEID_DISASTER_MANAGEMENT = "09ad3182-85ab-11dd-b0d5-81b444cbee89";
        public const string TYPEID_SPECIAL_EVENT = "c770c07b-d5f2-11dd-bdec-b8828d5586c7";
        public const string TYPEID_FIRE_EMS = "c078aa17-c5f7-11dd-81a0-dfd31e4afa15";
        public const string TYPEID_WEATHER = "00000000-cb74-11dd-81a0-dfd31e4afa15";
        #endregion

        /// <summary>
        /// Refresh intervals in milliseconds, loaded per mode by GetCoreSystemConfig. Only the
        /// setters take myLockObject.
        /// </summary>
        private uint myLocationsRefresh;
        private uint myAgenciesRefresh;
        private const uint AGENCIES_REFRESH_INTERVAL = 3600000;   // 1 hour in milliseconds
        private const uint LOCATIONS_REFRESH_INTERVAL = 3600000;  // 1 hour in milliseconds

        private const uint CONTROL_CENTER_HEIGH_RATIO = 95;
        private const uint CONTROL_CENTER_WIDTH_RATIO = 28;

        /// <summary>
        /// Built-in layout of 3 buttons across and 4 down, used when the agency file gives no
        /// value. With no user override either, MaxButtonsAcross returns 3.
        /// </summary>
        private const int DEFAULT_MAX_BUTTONS_ACROSS = 3;
        private const int DEFAULT_MAX_BUTTONS_DOWN = 4;
        private const bool DEFAULT_FILL_BUTTONS_ACROSS = true;
        private const bool DEFAULT_AUTOGEN_EMPTY_BUTTONS_DOWN = false;

        private const string DEFAULT_PREFERRED_IAX_CODEC = "GSM";

        /// <summary>
        /// Guards only the LocationsRefresh and AgenciesRefresh setters; the getters read without
        /// locking.
        /// </summary>
        private object myLockObject = new object();

 #region DEFAULT buttons config
        /// <summary>
        /// These are readonly instance fields rather than const because Environment.NewLine is not
        /// a compile-time constant. Each button element carries a type and a level attribute, and
        /// some also carry a caption.
        /// </summary>
        private readonly string DEFAULT_MAIN_BUTTONS_CONFIG = "<buttons>" + Environment.NewLine +
                            "<button type=\"Home\" level=\"System\" />" + Environment.NewLine +
                            "<button type=\"Incident\" level=\"System\" />" + Environment.NewLine +
                            "<button type=\"Query\" level=\"System\" />" + Environment.NewLine +
                            "<button type=\"Directory\" level=\"System\" />" + Environment.NewLine +
                            "<button type=\"Messaging\" level=\"System\" />" + Environment.NewLine +
                            "<button type=\"More\" level=\"System\" />" + Environment.NewLine +
                         "</buttons>";


        private readonly string DEFAULT_SIDE_BUTTONS_CONFIG = "<buttons>" + Environment.NewLine +
                            "<button type=\"Night\" level=\"System\" />" + Environment.NewLine +
                            "<button type=\"Links\" level=\"System\" />" + Environment.NewLine +
                            "<button type=\"FullScreen\" caption=\"Full Screen\" level=\"System\" />" + Environment.NewLine +
                            "<button type=\"Minimize\" level=\"System\" />" + Environment.NewLine +
                         "</buttons>";

        /// <summary>
        /// An empty systemButtons element is the fallback, so SystemButtonConfiguration returns
        /// well-formed XML even when guiConfig.xml has no systemButtons node.
        /// </summary>
        private readonly string DEFAULT_SYSTEM_BUTTONS_CONFIG = "<systemButtons>" + Environment.NewLine +
                         "</systemButtons>";
#endregion

        
        #region constructor
        /// <summary>
        /// Private, so the only way to get an instance is GetInstance.
        /// </summary>
        private ClientConfig()
        {
        }
        #endregion

        #region public static methods
        /// <summary>
        /// Creates the instance lazily on the first call and returns that same object on every
        /// later call. It does not load any settings; GetConfig must be called for that.
        /// </summary>
        public static ClientConfig GetInstance()
        {
            if (myClientConfigInstance == null)
            {
                myClientConfigInstance = new ClientConfig();
            }

            return myClientConfigInstance;
        }

        /// <summary>
        /// Only ensures the instance exists; loading still needs GetConfig.
        /// </summary>
        public static void Initialize()
        {
            GetInstance();
        }
        #endregion

        #region public methods


        /// <summary>
        /// Runs the base class load first, then reads the GUI, agency and user values, and finally
        /// the core-system settings for the mode named by
        /// Config.GetCurrentCoreSystemConfigModeName().
        /// </summary>
        public override void GetConfig()
        {
            base.GetConfig();
            
            // Get gui config needed by FenteTixServices
            GetClientConfig();

            // Get the config for the core services.
            GetCoreSystemConfig(Config.GetCurrentCoreSystemConfigModeName());
        }

        /// <summary>
        /// Reads three files in turn, reusing one path variable and one string buffer. Each raw
        /// value from ReadConfigInfo (plain text) or ReadConfigXML (an XML fragment) passes through
        /// a ParseTo helper with a fallback. The user file is read only when
        /// UserConfigFilesLocation is non-empty, so a second call with an empty location keeps the
        /// earlier user values.
        /// </summary>
        public void GetClientConfig()
        {
            #region hard-coded values
            string fenteTixConfigFile;
            #endregion

            string str = "";

            // ConfigFilesLocation comes from the base class; guiConfig.xml and agencyConfig.xml
            // are both resolved against it.
            fenteTixConfigFile = Path.Combine( ConfigFilesLocation, "guiConfig.xml");

            // get the contrCtrHeightRatio
            str = ReadConfigInfo("guiConfig", "contrCtrHeightRatio", fenteTixConfigFile);
            myContrCtrHeightRatio = ParseToUInt32("contrCtrHeightRatio", str, CONTROL_CENTER_HEIGH_RATIO, fenteTixConfigFile);

            // get the contrCtrWidthRatio
            str = ReadConfigInfo("guiConfig", "contrCtrWidthRatio", fenteTixConfigFile);
            myContrCtrWidthRatio = ParseToUInt32("contrCtrWidthRatio", str, CONTROL_CENTER_WIDTH_RATIO, fenteTixConfigFile);

            //get the systemButtons
            str = ReadConfigXML("guiConfig", "systemButtons", fenteTixConfigFile);
            // Raw XML is kept as a string; parsing it into buttons happens elsewhere.
            mySystemButtons = ParseToString("systemButtons", str, DEFAULT_SYSTEM_BUTTONS_CONFIG, fenteTixConfigFile);

            // get the agency config
            fenteTixConfigFile = Path.Combine( ConfigFilesLocation, "agencyConfig.xml");


            //get the mainButtons
            str = ReadConfigXML("buttonConfig", "mainButtons", fenteTixConfigFile);
            // The agency button layout and its four layout values always load, whether or not a
            // user location exists.
            myMainButtonsConfig = ParseToString("mainButtons", str, DEFAULT_MAIN_BUTTONS_CONFIG, fenteTixConfigFile);

            //get the sideButtons
            str = ReadConfigXML("buttonConfig", "sideButtons", fenteTixConfigFile);
            mySideButtonsConfig = ParseToString("sideButtons", str, DEFAULT_SIDE_BUTTONS_CONFIG, fenteTixConfigFile);

            // get the maxButtonsAcross
            str = ReadConfigInfo("buttonConfig", "maxButtonsAcross", fenteTixConfigFile);
            myMaxButtonsAcross = ParseToInt32("maxButtonsAcross", str, DEFAULT_MAX_BUTTONS_ACROSS, fenteTixConfigFile);

            // get the maxButtonsDown
            str = ReadConfigInfo("buttonConfig", "maxButtonsDown", fenteTixConfigFile);
            myMaxButtonsDown = ParseToInt32("maxButtonsDown", str, DEFAULT_MAX_BUTTONS_DOWN, fenteTixConfigFile);

            // get the fillButtonsAccross
            str = ReadConfigInfo("buttonConfig", "fillButtonsAcross", fenteTixConfigFile);
            myFillButtonsAcross = ParseToBool("fillButtonsAcross", str, DEFAULT_FILL_BUTTONS_ACROSS, fenteTixConfigFile);

            // get the autoGeneratedEmptyButtons
            str = ReadConfigInfo("buttonConfig", "autoGeneratedEmptyButtonsDown", fenteTixConfigFile);
            myAutoGenEmptyButtonsDown = ParseToBool("autoGeneratedEmptyButtonsDown", str, DEFAULT_AUTOGEN_EMPTY_BUTTONS_DOWN, fenteTixConfigFile);

            // When this is true, everything read below comes from userConfig.xml.
            if ( UserConfigFilesLocation != string.Empty )
            {
                // To be configured by the client.
                // Will be fine if not specified.
                fenteTixConfigFile = Path.Combine( UserConfigFilesLocation, "userConfig.xml");

                // get the colorScheme
                str = ReadConfigInfo("gui", "colorScheme", fenteTixConfigFile);
                // Stored in the instance field; the static ColorScheme property reads the stored
                // setting itself instead of this field.
                myColorScheme = ParseToString("colorScheme", str, "Day", fenteTixConfigFile);

                // get the alwaysOnTop
                str = ReadConfigInfo("userConfig", "alwaysOnTop", fenteTixConfigFile);
                myAlwaysOnTop = ParseToBool("alwaysOnTop", str,false, fenteTixConfigFile);

                // get the showOfflineContacts
                str = ReadConfigInfo("userConfig", "showOfflineContacts", fenteTixConfigFile);
                myShowOfflineContacts = ParseToBool("showOfflineContacts", str, true, fenteTixConfigFile);

                // get the contrCtrTop
                str = ReadConfigInfo("userConfig", "contrCtrTop", fenteTixConfigFile);
                myContrCtrTop = ParseToInt32("contrCtrRight", str, 0, fenteTixConfigFile);

                // Values far off-screen (below -5000) reset to 0. For example, a stored -6000
                // loads as 0, while -4800 is kept.
                if (myContrCtrTop < -5000)
                    myContrCtrTop = 0;

                // get the contrCtrLeft
                str = ReadConfigInfo("userConfig", "contrCtrLeft", fenteTixConfigFile);
                myContrCtrLeft = ParseToInt32("contrCtrLeft", str, 0, fenteTixConfigFile);

                if ( myContrCtrLeft < -5000 )
                    myContrCtrLeft = 0;

                // get the ContrCtrSliderHeight
                str = ReadConfigInfo("userConfig", "ContrCtrSliderHeight", fenteTixConfigFile);
                // A missing slider height or position loads as -1.
                myContrCtrSliderHeight = ParseToInt32("ContrCtrSliderHeight", str, -1, fenteTixConfigFile);

                // get the ContrCtrSliderPos
                str = ReadConfigInfo("userConfig", "ContrCtrSliderPos", fenteTixConfigFile);
                myContrCtrSliderPos = ParseToInt32("ContrCtrSliderPos", str, -1, fenteTixConfigFile);

                // get the turnOnAnimations
                str = ReadConfigInfo("userConfig", "turnOnAnimations", fenteTixConfigFile);
                myTurnOnAnimations = ParseToBool("turnOnAnimations", str, true, fenteTixConfigFile);

                // get the dockNewIncomingMessagePanes
                str = ReadConfigInfo("messaging", "dockNewIncomingMessagePanes", fenteTixConfigFile);
                myDockNewIncomingMessagePanes = ParseToBool("dockNewIncomingMessagePanes", str, true, fenteTixConfigFile);

                // get the dockNewOutGoingMessagePanes
                str = ReadConfigInfo("messaging", "dockNewOutGoingMessagePanes", fenteTixConfigFile);
                myDockNewOutGoingMessagePanes = ParseToBool("dockNewOutGoingMessagePanes", str, false, fenteTixConfigFile);

                // get the dockNewChatRoomPanes
                str = ReadConfigInfo("messaging", "dockNewChatRoomPanes", fenteTixConfigFile);
                myDockNewChatRoomPanes = ParseToBool("dockNewChatRoomPanes", str, false, fenteTixConfigFile);

                // get the playSoundOnMessage
                str = ReadConfigInfo("messaging", "playSoundOnMessage", fenteTixConfigFile);
                myPlaySoundOnMessage = ParseToBool("playSoundOnMessage", str, true, fenteTixConfigFile);

                // get the flashMessageFormOnMessage
                str = ReadConfigInfo("messaging", "flashMessageFormOnMessage", fenteTixConfigFile);
                myFlashMessageFormOnMessage = ParseToBool("flashMessageFormOnMessage", str, true, fenteTixConfigFile);

                // get the highlightMessagingButton
                str = ReadConfigInfo("messaging", "highlightMessagingButton", fenteTixConfigFile);
                myHighlightMessagingButton = ParseToBool("highlightMessagingButton", str, true, fenteTixConfigFile);

                // get the alertOnOneToOneMessage
                str = ReadConfigInfo("messaging", "alertOnOneToOneMessage", fenteTixConfigFile);
                myAlertOnOneToOneMessage = ParseToBool("alertOnOneToOneMessage", str, true, fenteTixConfigFile);

                // get the alertOnGroupChatMessage
                str = ReadConfigInfo("messaging", "alertOnGroupChatMessage", fenteTixConfigFile);
                myAlertOnGroupChatMessage = ParseToBool("alertOnGroupChatMessage", str, false, fenteTixConfigFile);

                // get the alertOnIndidentChatMessage
                str = ReadConfigInfo("messaging", "alertOnIncidentChatMessage", fenteTixConfigFile);
                myAlertOnIncidentChatMessage = ParseToBool("alertOnIncidentChatMessage", str, false, fenteTixConfigFile);

                // get the showVOIP
                str = ReadConfigInfo("voip", "showVOIP", fenteTixConfigFile);
                myShowVOIP = ParseToBool("showVOIP", str, false, fenteTixConfigFile);

                // get the highlightVOIPButton
                str = ReadConfigInfo("voip", "highlightVOIPButton", fenteTixConfigFile);
                myHighlightVOIPButton = ParseToBool("highlightVOIPButton", str, true, fenteTixConfigFile);

                // get the preferred IAX codec
                str = ReadConfigInfo("voip", "preferredCodec", fenteTixConfigFile);
                myPreferredCodec = ParseToString("preferredCodec", str, DEFAULT_PREFERRED_IAX_CODEC, fenteTixConfigFile);


                // get the user's mainButtons
                str = ReadConfigXML("buttonConfig", "mainButtons", fenteTixConfigFile);
                // User button fragments fall back to an empty string, which
                // MainButtonsConfiguration and SideButtonsConfiguration treat as "use the agency
                // config".
                myUserMainButtonsConfig = ParseToString("mainButtons", str, string.Empty, fenteTixConfigFile);

                // get the user's sideButtons
                str = ReadConfigXML("buttonConfig", "sideButtons", fenteTixConfigFile);
                myUserSideButtonsConfig = ParseToString("sideButtons", str, string.Empty, fenteTixConfigFile);

                // get the user's maxButtonsAcross
                str = ReadConfigInfo("buttonConfig", "maxButtonsAcross", fenteTixConfigFile);
                // Fallback 0 means "no override" to MaxButtonsAcross and MaxButtonsDown.
                myUserMaxButtonsAcross = ParseToInt32("maxButtonsAcross", str, 0, fenteTixConfigFile);

                // get the user's maxButtonsDown
                str = ReadConfigInfo("buttonConfig", "maxButtonsDown", fenteTixConfigFile);
                myUserMaxButtonsDown = ParseToInt32("maxButtonsDown", str, 0, fenteTixConfigFile);

                // get the user's fillButtonsAccross
                str = ReadConfigInfo("buttonConfig", "fillButtonsAcross", fenteTixConfigFile);
                // The fallback null is the "unset" state that FillButtonsAcross checks before
                // casting.
                myUserFillButtonsAcross = ParseToTernary("fillButtonsAcross", str, null, fenteTixConfigFile);

                // get the user's autoGeneratedEmptyButtons
                str = ReadConfigInfo("buttonConfig", "autoGeneratedEmptyButtonsDown", fenteTixConfigFile);
                myUserAutoGenEmptyButtonsDown = ParseToTernary("autoGeneratedEmptyButtonsDown", str, null, fenteTixConfigFile);

                // get the user's old sideButtons
                str = ReadConfigXML("buttonConfig", "sideButtons", fenteTixConfigFile);
                // Reads the same sideButtons node as myUserSideButtonsConfig, so both start with
                // the same text. Only the user copy is reset by ClearUsersButtonConfiguration, so
                // OldSideButtonsConfiguration still returns the loaded text after a clear.
                myOldUserSideButtonsConfig = ParseToString("sideButtons", str, String.Empty, fenteTixConfigFile);

            }
        }
        #endregion

        #region Properties
        #region category and constants related
        #region Gui
        public static string ColorScheme
        {
            get
            {
                // Reads the stored user setting on each access, with "Day" when none is set; it
                // does not need the instance.
                return GetStringValue("gui", "colorScheme", SettingType.UserSetting, "Day");
            }
            set
            {
                // Writes only when the new value differs from the stored one, so assigning the
                // current scheme causes no write.
                string oldScheme = GetStringValue("gui", "colorScheme", SettingType.UserSetting, "Day");
                if (oldScheme != value)
                {
                    WriteConfigInfo("gui", "colorScheme", value, SettingType.UserSetting);
                }
            }
        }
        #endregion
        #endregion

        #region ColorThemesFilesLocation
        /// <summary>
        /// Returns the fully qualified path to the directory
        /// where FenteTix color themes info files are stored.
        /// This is determined by the starup path of this application
        /// and the constant value COLOR_THEMES_DIR.
        /// </summary>
        public static string ColorThemesFilesLocation
        {
            get
            {
                return Path.Combine(Application.StartupPath, COLOR_THEMES_DIR);
            }
        }
        #endregion ColorThemesFilesLocation

        #region User Mesage Sounds

        private const string SOUNDS_DIR = "sounds\\";

        public static string UserSoundFilesLocation 
        {
            get 
            {
                // Has a side effect: the sounds folder under the startup path is created on first
                // access if missing. Directory.CreateDirectory can throw if the path is not
                // writable.
                string sounds_dir = Path.Combine(Application.StartupPath, SOUNDS_DIR);
                if (!Directory.Exists(sounds_dir))
                    Directory.CreateDirectory(sounds_dir);

                return sounds_dir;
            }
        }

        public static string DefaultSoundFilesLocation
        {
            // Resolves to mmedia\sounds\ under the startup path. Unlike UserSoundFilesLocation, it
            // does not check for or create the folder.
            get { return Path.Combine(Application.StartupPath, Path.Combine("mmedia\\", SOUNDS_DIR)); }
        }
        #endregion

        #region ContrCtrSlider properties

        /// <summary>
        /// The slider and position properties change memory only; SaveUserPreferences writes them
        /// to userConfig.xml.
        /// </summary>
        public int ContrCtrSliderPos
        {
            get { return myContrCtrSliderPos; }
            set { myContrCtrSliderPos = value; }
        }

        public int ContrCtrSliderHeight
        {
            get { return myContrCtrSliderHeight; }
            set { myContrCtrSliderHeight = value; }
        }

        #endregion

        #region Position

        public int ControlCenterTop
        {
            get { return myContrCtrTop; }
            set { myContrCtrTop = value; }
        }

        public int ControlCenterLeft
        {
            get { return myContrCtrLeft; }
            set { myContrCtrLeft = value;}
        }
        #endregion

        #region Animations

        public bool TurnOnAnimations
        {
            get { return myTurnOnAnimations; }
            set { myTurnOnAnimations = value; }
        }

        #endregion

        public bool ShowOfflineContacts
        {
            get { return myShowOfflineContacts; }
            set { myShowOfflineContacts = value;}
        }

        public bool AlwaysOnTop
        {
            get { return myAlwaysOnTop; }
            set { myAlwaysOnTop = value; }
        }

        public uint ContrCtrHeightRatio
        {
            get { return myContrCtrHeightRatio; }
            set { myContrCtrHeightRatio = value; }
        }

        public uint ContrCtrWidthRatio
        {
            get { return myContrCtrWidthRatio; }
            set { myContrCtrWidthRatio = value; }
        }

        public string SystemButtonConfiguration
        {
            get
            {
                // Maps a null field, as before GetClientConfig runs, to an empty string.
                if (mySystemButtons != null)
                    return mySystemButtons;
                else
                    return string.Empty;
            }
        }

        public string MainButtonsConfiguration
        {
            get
            {
                
                // User XML wins only when non-null and non-empty; otherwise the agency value is
                // returned, which is the built-in default if the agency file had none.
                if (myUserMainButtonsConfig != null && myUserMainButtonsConfig != string.Empty)
                    return myUserMainButtonsConfig;
                else
                    return myMainButtonsConfig;
            }
        }

        public string OldSideButtonsConfiguration
        {
            // Returns the sideButtons text as loaded from the user file. It can be null if
            // GetClientConfig never read the user file.
            get { return myOldUserSideButtonsConfig; }
        }

        public string UserSideButtonConfig
        {
            // Same as the user field but never null.
            get { return myUserSideButtonsConfig == null ? string.Empty : myUserSideButtonsConfig; }
        }

        public string DefaultSideButtonConfig
        {
            // Only the agency or built-in side buttons, ignoring any user override.
            get { return mySideButtonsConfig; }
        }

        public string SideButtonsConfiguration
        {
            get
            {
                // Same precedence as MainButtonsConfiguration: a non-empty user fragment,
                // otherwise the agency fragment.
                if (myUserSideButtonsConfig != null && myUserSideButtonsConfig != string.Empty)
                    return myUserSideButtonsConfig;
                else
                    return mySideButtonsConfig;
            }
        }

        public int MaxButtonsAcross
        {
            get
            {
                // 0 is the only "unset" marker. For example, user 0 and agency 3 give 3, and user
                // 5 gives 5. Any non-zero user value, negative included, is returned as is.
                return myUserMaxButtonsAcross == 0 ? myMaxButtonsAcross : myUserMaxButtonsAcross;
            }
        }

        public int MaxButtonsDown
        {
            get 
            {
                // Same rule as MaxButtonsAcross: user 0 falls back to the agency value, such as
                // the default 4.
                return (myUserMaxButtonsDown == 0 ? myMaxButtonsDown : myUserMaxButtonsDown);
            }
        }

        public bool FillButtonsAcross
        {
            get
            {
                // A null override falls back to the agency flag; otherwise the stored object is
                // unboxed, so it must hold a bool or the cast throws.
                return myUserFillButtonsAcross == null ? myFillButtonsAcross : (bool)myUserFillButtonsAcross;
            }
        }

        public bool AutoGeneratedEmptyButtonsDown
        {
            get
            {
                // Same null-or-unbox rule as FillButtonsAcross.
                return myUserAutoGenEmptyButtonsDown == null ? myAutoGenEmptyButtonsDown : (bool)myUserAutoGenEmptyButtonsDown;
            }
        }

        #region Messaging related properties
        /// <summary>
        /// The messaging setters change memory only; SaveMessagingSettings writes all nine
        /// messaging flags under the messaging node.
        /// </summary>
        public bool DockNewIncomingMessagePanes
        {
            get { return myDockNewIncomingMessagePanes; }
            set { myDockNewIncomingMessagePanes = value; }
        }

        public bool DockNewOutGoingMessagePanes
        {
            get { return myDockNewOutGoingMessagePanes; }
            set { myDockNewOutGoingMessagePanes = value; }
        }

        public bool DockNewChatRoomPanes
        {
            get { return myDockNewChatRoomPanes; }
            set { myDockNewChatRoomPanes = value; }
        }

        public bool PlaySoundOnMessage
        {
            get { return myPlaySoundOnMessage; }
            set { myPlaySoundOnMessage = value; }
        }

        public bool FlashMessageFormOnMessage
        {
            get { return myFlashMessageFormOnMessage; }
            set { myFlashMessageFormOnMessage = value; }
        }

        public bool HighlightMessagingButton
        {
            get { return myHighlightMessagingButton; }
            set { myHighlightMessagingButton = value; }
        }

        /// <summary>
        /// Loaded from the voip node, but neither save method in this class writes it, nor ShowVOIP
        /// or PreferredCodec.
        /// </summary>
        public bool HighlightVOIPButton
        {
            get { return myHighlightVOIPButton; }
            set { myHighlightVOIPButton = value; }
        }

        public bool AlertOnOneToOneMessage
        {
            get { return myAlertOnOneToOneMessage; }
            set { myAlertOnOneToOneMessage = value; }
        }

        public bool AlertOnGroupChatMessage
        {
            get { return myAlertOnGroupChatMessage; }
            set { myAlertOnGroupChatMessage = value; }
        }

        public bool AlertOnIncidentChatMessage
        {
            get { return myAlertOnIncidentChatMessage; }
            set { myAlertOnIncidentChatMessage = value; }
        }
        #endregion

        #region VOIP related properties
        public bool ShowVOIP
        {
            get { return myShowVOIP; }
            set { myShowVOIP = value; }
        }
        public string PreferredCodec
        {
            get { return myPreferredCodec; }
            set { myPreferredCodec = value; }
        }
        #endregion

        /// <summary>
        /// Writes window and animation preferences to userConfig.xml, and does nothing when
        /// UserConfigFilesLocation is empty. Messaging flags are saved separately by
        /// SaveMessagingSettings.
        /// </summary>
        public void SaveUserPreferences()
        {
            if(UserConfigFilesLocation != string.Empty)
            {
                string  fenteTixConfigFile = Path.Combine( UserConfigFilesLocation, "userConfig.xml");

                // store alwaysOnTop
                WriteConfigInfo("userConfig", "alwaysOnTop", myAlwaysOnTop.ToString(), fenteTixConfigFile);

                // store the showOfflineContacts
                WriteConfigInfo("userConfig", "showOfflineContacts", myShowOfflineContacts.ToString(), fenteTixConfigFile);

                // store the contrCtrLeft and contrCtrTop                
                if (myContrCtrLeft > -4000 && myContrCtrTop > -4000)
                {
                    // Left and top are written together, and only when both exceed -4000. For
                    // example, left -4500 is skipped and the previously stored values remain in
                    // the file.
                    WriteConfigInfo("userConfig", "contrCtrLeft", myContrCtrLeft.ToString(), fenteTixConfigFile);
                    WriteConfigInfo("userConfig", "contrCtrTop", myContrCtrTop.ToString(), fenteTixConfigFile);
                }

                // store the turnOnAnimations
                WriteConfigInfo("userConfig", "turnOnAnimations", myTurnOnAnimations.ToString(), fenteTixConfigFile);

                // store the ContrCtrSliderHeight
                WriteConfigInfo("userConfig", "ContrCtrSliderHeight", myContrCtrSliderHeight.ToString(), fenteTixConfigFile);

                // store the ContrCtrSliderPosition
                WriteConfigInfo("userConfig", "ContrCtrSliderPos", myContrCtrSliderPos.ToString(), fenteTixConfigFile);
            }
        }

        /// <summary>
        /// Writes every messaging flag as bool.ToString() text ("True"/"False") to userConfig.xml
        /// in the user location.
        /// </summary>
        public void SaveMessagingSettings()
        {
            try
            {
                string nodeName = "messaging";
                // Unlike SaveUserPreferences, this path is built without checking
                // UserConfigFilesLocation for emptiness.
                string userCfgFile = Path.Combine(Config.UserConfigFilesLocation, "userConfig.xml");

                WriteConfigInfo(nodeName, "dockNewIncomingMessagePanes", myDockNewIncomingMessagePanes.ToString(), userCfgFile);
                WriteConfigInfo(nodeName, "dockNewOutGoingMessagePanes", myDockNewOutGoingMessagePanes.ToString(), userCfgFile);
                WriteConfigInfo(nodeName, "dockNewChatRoomPanes", myDockNewChatRoomPanes.ToString(), userCfgFile);
                WriteConfigInfo(nodeName, "playSoundOnMessage", myPlaySoundOnMessage.ToString(), userCfgFile);
                WriteConfigInfo(nodeName, "flashMessageFormOnMessage", myFlashMessageFormOnMessage.ToString(), userCfgFile);
                WriteConfigInfo(nodeName, "highlightMessagingButton", myHighlightMessagingButton.ToString(), userCfgFile);
                WriteConfigInfo(nodeName, "alertOnOneToOneMessage", myAlertOnOneToOneMessage.ToString(), userCfgFile);
                WriteConfigInfo(nodeName, "alertOnGroupChatMessage", myAlertOnGroupChatMessage.ToString(), userCfgFile);
                WriteConfigInfo(nodeName, "alertOnIncidentChatMessage", myAlertOnIncidentChatMessage.ToString(), userCfgFile);
            }
            catch (Exception ex)
            {
                // Any exception from building the path or from a write is logged here and not
                // rethrown, so callers cannot tell the save failed.
                myLog.Error("SaveMessagingSettings failed.", ex);
            }
        }

        /// <summary>
        /// Resets the user overrides in memory so the button properties fall back to agency values.
        /// It writes nothing to disk and leaves myOldUserSideButtonsConfig untouched.
        /// </summary>
        public void ClearUsersButtonConfiguration()
        {
            myUserMainButtonsConfig = null;
            myUserSideButtonsConfig = null;
            myUserMaxButtonsAcross = 0;
            myUserMaxButtonsDown = 0;
            myUserFillButtonsAcross = null;
            myUserAutoGenEmptyButtonsDown = null;
        }

        #region ConfigMode

        /// <summary>
        /// Runs the base class mode handling first, then reads this class's two refresh intervals
        /// from the profile matching modeName under the coreSystemConfig node.
        /// </summary>
        public override void GetCoreSystemConfig(string modeName)
        {
            #region hard-coded values
            string coreSystemConfigFile;
            #endregion

            base.GetCoreSystemConfig(modeName);

            coreSystemConfigFile = Path.Combine(ConfigFilesLocation, "coreSystemConfig.xml");

            string str = string.Empty;
            string modeParamName = "mode";
            string coreSystemConfigParentNode = "coreSystemConfig";

            // get the locationsRefresh
            str = ReadConfigProfile(modeName, modeParamName, coreSystemConfigParentNode, "locationsRefresh", coreSystemConfigFile);
            // A missing or unparsable value falls back to LOCATIONS_REFRESH_INTERVAL, which is 60
            // × 60 × 1000 = 3600000 ms.
            myLocationsRefresh = ParseToUInt32("locationsRefresh", str, (uint)LOCATIONS_REFRESH_INTERVAL,coreSystemConfigFile);

            // get the agenciesRefresh
            str = ReadConfigProfile(modeName, modeParamName, coreSystemConfigParentNode, "agenciesRefresh", coreSystemConfigFile);
            myAgenciesRefresh = ParseToUInt32("agenciesRefresh", str, (uint)AGENCIES_REFRESH_INTERVAL, coreSystemConfigFile);
        }

        public uint LocationsRefresh
        {
            get
            {
                return myLocationsRefresh;
            }
            set
            {
                // Only the write is locked; the unlocked getter relies on single 32-bit reads and
                // writes being atomic.
                lock (myLockObject)
                {
                    myLocationsRefresh = value;
                }
            } 
        }

        /// <summary>
        /// Same pattern as LocationsRefresh: value from the mode profile, with the setter locked on
        /// myLockObject.
        /// </summary>
        public uint AgenciesRefresh
        {
            get
            {
                return myAgenciesRefresh;
            }
            set
            {
                lock (myLockObject)
                {
                    myAgenciesRefresh = value;
                }
            } 
        }

        #endregion


        #endregion

        #region member variables
        //The Singleton instance
        static ClientConfig myClientConfigInstance = null;

        /// <summary>
        /// Get an instance of the Log4Net logger
        /// </summary>
        static private readonly log4net.ILog myLog =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
    #endregion
}
