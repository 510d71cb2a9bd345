/*
 * Builds the query work pane: a tabbed form with vehicle, person, boat, article, gun, VPO and
 * login pages, a results area, and an MVA browse tab that is only built when the Windows version
 * read from the registry is above 6. The public constructor runs a fixed order: OS check, designer
 * controls, the optional browser tab, error providers, the filter controller, session defaults,
 * QueryManager event subscription, agency group loading, hit-notification thread creation and the
 * default picture. QueryManager events reach the form through handlers attached in SubscribeEvents
 * and detached again in Dispose. Hit notification state is a per-form Queue, a synchronized
 * wrapper over a static queue and a background worker thread that is created but not started here.
 */
namespace org.fentetix.client.query
{
	using System;
	using System.Threading;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;
	using Microsoft.Win32;
	using C1.Win.C1Command;
	using C1.Win.C1List;
	using C1.Win.C1Input;
	using C1.Win.C1FlexGrid;
	using C1.Win.C1Sizer;

    using org.fentetix.client.gui;
	using org.fentetix.client.common;
	using org.fentetix.cmcf;
	using org.fentetix.client.query.workItems;
	using org.fentetix.client.query.filter;

	using log4net;
    using org.fentetix.client.admin;
    using org.fentetix.client.directory;
    using System.Runtime.InteropServices;


    public partial class frmQuery : org.fentetix.client.gui.frmWorkPane
    {
        /// <summary>
        /// Win32 calls used by the private constructor to bring the process main window forward;
        /// their bool results are ignored there, so a refused foreground request passes silently.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// nCmdShow is a Win32 show command; the private constructor passes 1, the normal-show
        /// command, which also restores a minimized window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        private int myFirstColumnPaddingForCheckbox = 0;

        /// <summary>
        /// Each login work-item id below is a Guid field and holds Guid.Empty until something
        /// assigns it.
        /// </summary>
        private Guid myWiLoginVcinId;    //VCIN
        private Guid myWiLoginMilesId;   //Miles
        private Guid myWiLoginWalesId;   //Wales
        private Guid myWiLoginLinxNCRId;   //LinxNCR
        private Guid myWiLoginLinxVAId;   //LinxVA

        private C1.Win.C1List.C1Combo c1cboNLETSRegion;
        private System.Windows.Forms.Label lblNLETSRegion;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Starts null; the constructors do not create this help form.
        /// </summary>
        private frmNLETSRegionCodeHelp regionCodeHelp = null;

        #region Error Providers variables..
        //error provider for the Licens Plate textbox..
		private System.Windows.Forms.ErrorProvider licensePlateErrorProvider;
		/// <summary>
		/// Like the license plate provider above, each of these pairs one ErrorProvider with one
		/// input; the public constructor calls InitializeErrorProviders only after
		/// InitializeComponent has built the controls.
		/// </summary>
		private System.Windows.Forms.ErrorProvider licenseStateErrorProvider;
		private System.Windows.Forms.ErrorProvider expYearErrorProvider;
		private System.Windows.Forms.ErrorProvider vehicleTypeErrorProvider;
		private System.Windows.Forms.ErrorProvider vinErrorProvider;
		private System.Windows.Forms.ErrorProvider vinStateErrorProvider;
		private System.Windows.Forms.ErrorProvider olnErrorProvider;
		private System.Windows.Forms.ErrorProvider olnStateErrorProvider;
		private System.Windows.Forms.ErrorProvider firstNameErrorProvider;
		private System.Windows.Forms.ErrorProvider lastNameErrorProvider;
		private System.Windows.Forms.ErrorProvider dobErrorProvider;
		private System.Windows.Forms.ErrorProvider personSexErrorProvider;
		private System.Windows.Forms.ErrorProvider personRaceErrorProvider;
		private System.Windows.Forms.ErrorProvider personStateErrorProvider;
		private System.Windows.Forms.ErrorProvider articleTypeErrorProvider;
		private System.Windows.Forms.ErrorProvider serialNumberErrorProvider;
		private System.Windows.Forms.ErrorProvider ownerAppliedNumberErrorProvider;
		private System.Windows.Forms.ErrorProvider gunSerialNumberErrorProvider;
		private System.Windows.Forms.ErrorProvider manufacturerErrorProvider;
		private System.Windows.Forms.ErrorProvider caliberErrorProvider;
		private System.Windows.Forms.ErrorProvider boatHullNumberErrorProvider;
		private System.Windows.Forms.ErrorProvider boatRegistrationErrorProvider;
		private System.Windows.Forms.ErrorProvider boatOwnerAppliedNumberErrorProvider;
		private System.Windows.Forms.ErrorProvider boatStateErrorProvider;
		/// <summary>
		/// One provider per VPO input, matching the txtVPO_ and dtVPO_ fields declared further
		/// down.
		/// </summary>
		private System.Windows.Forms.ErrorProvider vpoPNOFieldErrorProvider;
		private System.Windows.Forms.ErrorProvider vpoORIFieldErrorProvider;
		private System.Windows.Forms.ErrorProvider vpoNAMFieldErrorProvider;
		private System.Windows.Forms.ErrorProvider vpoONAMFieldErrorProvider;
		private System.Windows.Forms.ErrorProvider vpoOIDFieldErrorProvider;
		private System.Windows.Forms.ErrorProvider vpoOPNFieldErrorProvider;
		private System.Windows.Forms.ErrorProvider vpoSRIFieldErrorProvider;
		private System.Windows.Forms.ErrorProvider vpoSVDFieldErrorProvider;
        #endregion

		private C1.Win.C1Input.C1TextBox c1TextBox3;
		private org.fentetix.client.gui.CustomToolTip toolTip1;
		/// <summary>
		/// The results page holds its own docking tab, c1DockTabResults, with a results list page
		/// and a details page.
		/// </summary>
		private C1.Win.C1Command.C1DockingTabPage c1DtpResults;
        private C1.Win.C1Command.C1DockingTab c1DockTabResults;
        private C1.Win.C1Command.C1DockingTabPage c1DtpResultsResults;
        private System.Windows.Forms.Panel pnlQueryResults;
        private org.fentetix.client.gui.ControlsListBoxCustomScroll customQueryResults;
        private C1.Win.C1Command.C1DockingTabPage c1DtpResultsDetails;
        private C1.Win.C1Command.C1DockingTabPage c1DtpVehicle;

        #region Vehicle Query components
		/// <summary>
		/// Vehicle page inputs: plate, plate state, expiration year, vehicle type, VIN and VIN
		/// state, with clear, submit and submit-and-clear buttons and queued and error labels.
		/// </summary>
		private System.Windows.Forms.Panel pnlVeh;
		private System.Windows.Forms.Label lblVehQueryQueued;
		private System.Windows.Forms.TextBox txtLicPlate;
		private C1.Win.C1Input.C1TextBox c1txtExpYear;
		private System.Windows.Forms.Label lblVehErrorMsg;
		private org.fentetix.client.gui.GraphicalButton cmdVihClear;
		private org.fentetix.client.gui.GraphicalButton cmdVihSubmit;
		private org.fentetix.client.gui.GraphicalButton cmdVihSubmitClear;
		private C1.Win.C1List.C1Combo c1cboVehType;
        private C1.Win.C1List.C1Combo c1cboVinState;
		private C1.Win.C1List.C1Combo c1cboLicState;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblLicPlate;
		private System.Windows.Forms.Label lblVinState;
		private System.Windows.Forms.Label lblExpYear;
		private System.Windows.Forms.Label lblVehType;
		private System.Windows.Forms.TextBox txtVin;
		private System.Windows.Forms.Label lblVin;
        private System.Windows.Forms.Label lblLicState;
        #endregion

        private C1.Win.C1Command.C1DockingTabPage c1DtpPerson;
		
        #region Person Query Components
		/// <summary>
		/// Person page inputs: names, date of birth, sex, race, state, and OLN with its state, plus
		/// the same three buttons and two labels as the vehicle page.
		/// </summary>
		private System.Windows.Forms.Panel pnlPerson;
		private System.Windows.Forms.Label lblPersonQueryQueued;
		private C1.Win.C1Input.C1DateEdit c1dteDob;
		private System.Windows.Forms.Label lblPersonErrorMsg;
		private org.fentetix.client.gui.GraphicalButton cmdPersonClear;
		private org.fentetix.client.gui.GraphicalButton cmdPersonSubmit;
		private org.fentetix.client.gui.GraphicalButton cmdPersonSubmitClear;
		private C1.Win.C1List.C1Combo c1cboPersonSex;
		private C1.Win.C1List.C1Combo c1cboPersonState;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.Label lblPersonState;
		private System.Windows.Forms.Label lblDob;
		private System.Windows.Forms.Label lblSex;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.TextBox txtMiddleName;
		private System.Windows.Forms.Label lblMiddleName;
		private C1.Win.C1List.C1Combo c1cboOlnState;
		private System.Windows.Forms.Label lblOlnState;
		private System.Windows.Forms.TextBox txtOln;
		private System.Windows.Forms.Label lblOln;
		private C1.Win.C1List.C1Combo c1cboPersonRace;
		private System.Windows.Forms.Label lblRace;
        #endregion

		private C1.Win.C1Command.C1DockingTabPage c1DtpLogin;
		
        #region Login Components
		/// <summary>
		/// Login page: a nested docking tab with one page per query system, the grdQuerySystems
		/// grid and login, logout and cancel buttons shared by all systems.
		/// </summary>
		private System.Windows.Forms.Panel pnlLogin;
		private C1.Win.C1Command.C1DockingTab c1DockTabLogin;
		private C1.Win.C1Command.C1DockingTabPage c1DtpMilesLogin;
		private System.Windows.Forms.Panel pnlMiliesLogin;
		private System.Windows.Forms.GroupBox grpMilesLogin;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtMilesPassword;
		private System.Windows.Forms.Label lblSystemORIq;
		private System.Windows.Forms.Label lblMilesPassword;
		private System.Windows.Forms.TextBox txtMilesOri;
		private System.Windows.Forms.Label lblSystemUserName;
		private System.Windows.Forms.TextBox txtMilesUserId;
		private C1.Win.C1Command.C1DockingTabPage c1DtpWalesLogin;
		private System.Windows.Forms.Panel pnlWalesLogin;
		private System.Windows.Forms.GroupBox grpWalesLogin;
		private System.Windows.Forms.TextBox txtWalesUserId;
		private System.Windows.Forms.TextBox txtWalesPassword;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private C1.Win.C1Command.C1DockingTabPage c1DtpVcinLogin;
		private System.Windows.Forms.Panel pnlVcinLogin;
		private System.Windows.Forms.GroupBox grpVcinLogin;
		private System.Windows.Forms.TextBox txtVcinUserId;
		private System.Windows.Forms.Label label6;
		private org.fentetix.client.gui.GraphicalButton cmdCancel;
		private org.fentetix.client.gui.GraphicalButton cmdLogout;
        private org.fentetix.client.gui.GraphicalButton cmdLogin;
		private C1.Win.C1FlexGrid.C1FlexGrid grdQuerySystems;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblLoginErrorMsg;
        #endregion

        #region Query Variables
        /// <summary>
        /// Starts null, so no query tab is recorded when the form is built.
        /// </summary>
        private C1.Win.C1Command.C1DockingTabPage myLastTabQueryTab = null; 
        #endregion

		private C1.Win.C1Command.C1DockingTab c1DockTabQuery;
        private System.Windows.Forms.Panel pnlResults;
        private System.Windows.Forms.Panel pnlResultsResults;
        private System.Windows.Forms.Panel pnlResultsDetails;
        private C1.Win.C1List.C1Combo c1cboMilesOri;
		private C1.Win.C1Command.C1DockingTabPage c1DtpArticle;
		private C1.Win.C1Command.C1DockingTabPage c1DtpBoat;
        #region Boat Query Components
		/// <summary>
		/// Boat page inputs: registration, hull number, owner applied number and state.
		/// </summary>
		private System.Windows.Forms.Panel pnlBoat;
		private System.Windows.Forms.TextBox txtBoatRegistration;
		private System.Windows.Forms.Label lblBoatReg;
		private System.Windows.Forms.TextBox txtBoatHullNumber;
		private System.Windows.Forms.Label lblBoatHullNumber;
		private System.Windows.Forms.Label lblBoatErrorMsg;
		private org.fentetix.client.gui.GraphicalButton cmdBoatClear;
		private org.fentetix.client.gui.GraphicalButton cmdBoatSubmit;
		private org.fentetix.client.gui.GraphicalButton cmdBoatSubmitClear;
		private System.Windows.Forms.TextBox txtBoatOwnerAppliedNumber;
		private System.Windows.Forms.Label lblBoatOwnerAppliedNumber;
		private System.Windows.Forms.Label lblBoatQueryQueued;
		private C1.Win.C1List.C1Combo c1cboBoatState;
		private System.Windows.Forms.Label lblBoatState;

        #endregion
		/// <summary>
		/// Four PURC check boxes, one each beside the VIN, plate, OLN and person inputs.
		/// </summary>
		private System.Windows.Forms.CheckBox chkVinVcinPURC;
		private System.Windows.Forms.CheckBox chkLicVcinPURC;
		private System.Windows.Forms.CheckBox chkOLNPURC;
		private System.Windows.Forms.CheckBox chkPersonVcinPURC;
        private System.Windows.Forms.Panel pnlArticles;
        private C1.Win.C1Command.C1DockingTab c1DtpSubArticle;
        private C1.Win.C1Command.C1DockingTabPage c1DtpArticles;
        private System.Windows.Forms.Panel pnlArticle;
        #region Article Query Components
        /// <summary>
        /// Article page inputs: type, serial number and owner applied number.
        /// </summary>
        private System.Windows.Forms.Label lblArtErrorMsg;
        private System.Windows.Forms.Label lblArtQueryQueued;
		private org.fentetix.client.gui.GraphicalButton cmdArtClear;
		private System.Windows.Forms.TextBox txtOwnerAppliedNumber;
		private org.fentetix.client.gui.GraphicalButton cmdArtSubmit;
		private System.Windows.Forms.Label lblOwnerAppliedNumber;
        private org.fentetix.client.gui.GraphicalButton cmdArtSubmitClear;
		private System.Windows.Forms.TextBox txtSerialNumber;
		private System.Windows.Forms.Label lblSerialNumber;
		private C1.Win.C1List.C1Combo c1cboArticleType;
		private System.Windows.Forms.Label lblArticleType;
        #endregion

		private C1.Win.C1Command.C1DockingTabPage c1DtpGuns;
		#region Article Gun Query Componenets
		/// <summary>
		/// Gun page inputs: serial number, caliber and make; unlike the other pages it has no
		/// submit-and-clear button.
		/// </summary>
		private System.Windows.Forms.Panel pnlGuns;
        private System.Windows.Forms.Label lblGunErrorMsg;
        private System.Windows.Forms.Label lblGunQueryQueued;
		private System.Windows.Forms.TextBox txtGunSerialNumber;
		private org.fentetix.client.gui.GraphicalButton cmdGunClear;
		private System.Windows.Forms.Label lblGunSerialNumber;
		private org.fentetix.client.gui.GraphicalButton cmdGunSubmit;
		private C1.Win.C1List.C1Combo c1cboCaliber;
		private System.Windows.Forms.Label lblGunCaliber;
		private C1.Win.C1List.C1Combo c1cboGunMake;
		private System.Windows.Forms.Label lblGunMake;
		#endregion
		private org.fentetix.client.gui.GraphicalButton cmdClearResults;
		private System.Windows.Forms.CheckBox checkBoxImage;
		/// <summary>
		/// Split container that holds the details pane and the c1grdFilterItems grid handed to
		/// FilterController by the constructor.
		/// </summary>
		private System.Windows.Forms.SplitContainer splitQueryDetails;
		private C1.Win.C1FlexGrid.C1FlexGrid c1grdFilterItems;
		private System.Windows.Forms.Panel pnlQueryDetails;
		private QueryDetailsPane customQueryResultDetails;
        private System.Windows.Forms.Label lblControlListDisplayStat;
        private org.fentetix.client.gui.GraphicalButton cmdFilterShowHide;
        private System.Windows.Forms.ComboBox dbg_PersonCombo;
		/// <summary>
		/// VPO page: OPN is a C1TextBox and SVD a C1DateEdit, the remaining VPO inputs are plain
		/// TextBoxes.
		/// </summary>
		private C1.Win.C1Command.C1DockingTabPage c1DtpVPO;
        private System.Windows.Forms.Panel panel1;
        private C1.Win.C1Input.C1TextBox txtVPO_OPN;
        private C1.Win.C1Input.C1DateEdit dtVPO_SVD;
        private System.Windows.Forms.Label lblVPOMessage;
        private org.fentetix.client.gui.GraphicalButton cmdVPOClear;
        private org.fentetix.client.gui.GraphicalButton cmdVPOSubmit;
        private System.Windows.Forms.Label lblSVD;
        private System.Windows.Forms.Label lblOPN;
        private System.Windows.Forms.TextBox txtVPO_OID;
        private System.Windows.Forms.Label lblOID;
        private System.Windows.Forms.TextBox txtVPO_ONAM;
        private System.Windows.Forms.Label lblONAM;
        private System.Windows.Forms.TextBox txtVPO_NAM;
        private System.Windows.Forms.Label lblNAM;
        private System.Windows.Forms.TextBox txtVPO_ORI;
        private System.Windows.Forms.Label lblORI;
        private System.Windows.Forms.TextBox txtVPO_PNO;
        private System.Windows.Forms.Label lblPNO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtVPO_SRI;
        private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox chkOLNTranscript;
		private System.Windows.Forms.CheckBox chkPersonTranscript;
		/// <summary>
		/// Built in the public constructor with c1grdFilterItems passed by ref, so the controller
		/// receives the field variable itself, not a copy of its value.
		/// </summary>
		private org.fentetix.client.query.filter.FilterController myFilterController;
        private org.fentetix.client.gui.GraphicalButton btnMaximizeQueryPane;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabLINXNCRPage;
        private System.Windows.Forms.GroupBox LINXNCRGroupBox;
        private System.Windows.Forms.TextBox linxNCRUserTextBox;
        private System.Windows.Forms.TextBox linxNCRPasswordTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Each of the five login systems (MILES, WALES, VCIN, LINX NCR, LINX VA) has one
        /// ProgressBar and one Timer field in this group.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBarMILES;
        private System.Windows.Forms.Timer milesTimer;
        private System.Windows.Forms.ProgressBar progressBarWALES;
        private System.Windows.Forms.ProgressBar progressBarVCIN;
        private System.Windows.Forms.ProgressBar progressBarLINXNCR;
        private System.Windows.Forms.Timer timerWALES;
        private System.Windows.Forms.Timer timerVCIN;
        private System.Windows.Forms.Timer timerLINXNCR;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabLINXVAPage;
        private System.Windows.Forms.GroupBox LINXVAGroupBox;
        private System.Windows.Forms.ProgressBar progressBarLINXVA;
        private System.Windows.Forms.TextBox linxVAUserTextBox;
        private System.Windows.Forms.TextBox linxVAPasswordTextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Timer timerLINXVA;
        /// <summary>
        /// Filled by InitializeMVABrowseTab on newer Windows versions; otherwise the constructor
        /// hides it with TabVisible = false.
        /// </summary>
        private C1.Win.C1Command.C1DockingTabPage c1DtpMVABrowse;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolTip toolTip2;
		private System.Windows.Forms.ToolTip toolTip3;

        /// <summary>
        /// Set once in the public constructor from GetOSVersion() &gt; 6; the private constructor
        /// leaves it false.
        /// </summary>
        private bool isGreaterThanWinXP = false;

        private string mvaBrowseUrl;

        /// <summary>
        /// This panel, its four buttons and statusStrip1 are placed on the MVA tab only by
        /// InitializeMVABrowseTab.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button MVABrowseForwardButton;
        private System.Windows.Forms.Button MVABrowseBackButton;
        private System.Windows.Forms.Button MVABrowseHomeButton;

        /// <summary>
        /// Created only inside InitializeMVABrowseTab, so it stays null when the OS check fails and
        /// on the private constructor path.
        /// </summary>
        private WebKit.WebKitBrowser webKitBrowser1;
        private System.Windows.Forms.Button CJISSearchButton;
		/// <summary>
		/// Static, so one image is shared by every frmQuery instance; the public constructor ends
		/// with SetDefaultPictureImage.
		/// </summary>
		private static Image myGenericPictureAvailImage = null;
        private int numOfLoopsLeft = 0;
        
        private int allGroupProfilesIndex = 0;



        //hit notification related variables
        private GroupLocalProfile allGroupProfiles = null;
        /// <summary>
        /// Field initializers run before the base constructor and both constructor bodies; if Get
        /// returns null the cast gives null, while any non-string value throws InvalidCastException
        /// while the form is being constructed. The value feeds GetAgencyGroups in the public
        /// constructor.
        /// </summary>
        private string userAgency =
            (string) org.fentetix.client.common.Session.GetInstance().
                         Get("org.fentetix.client.agencyId");
        
        /// <summary>
        /// A plain Queue with no synchronized wrapper, unlike the message queue below.
        /// </summary>
        private Queue hitNotificationGroupUsers = new Queue();
        /// <summary>
        /// An instance field initializer can only reference static members, so dummyQueue is static
        /// and every form's synchronized wrapper shares one underlying queue. The wrapper locks on
        /// each single call, but a Count check followed by Dequeue is two calls and not atomic.
        /// </summary>
        private Queue hitNotificationMessageQueue =
            Queue.Synchronized(dummyQueue);

        /// <summary>
        /// Created in the public constructor but not started there; IsBackground lets the process
        /// exit while it is still running.
        /// </summary>
        private Thread workerThread;

        private bool currentUserInHitNotifGroup = false;

        /// <summary>
        /// Starts null until a response node is selected.
        /// </summary>
        private ResponseNode myLastSelectedResponseNode = null;

		/// <summary>
		/// Only builds the designer controls and raises the window: it skips the OS check, the MVA
		/// tab, error providers, filter controller, session defaults, event subscription and the
		/// hit-notification thread.
		/// </summary>
		private frmQuery()
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // MainWindowHandle is IntPtr.Zero when the process has no main window yet; both calls
            // then fail and return false, which nothing checks.
            System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();
            IntPtr ptr = current.MainWindowHandle;
            ShowWindowAsync(ptr, 1);
            SetForegroundWindow(ptr);
		}

		/// <summary>
		/// Steps depend on order: the OS flag is needed before the tab decision, the designer
		/// controls before the MVA tab, error providers and filter controller, and the session
		/// defaults are written before events are subscribed.
		/// </summary>
		public frmQuery(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog) : base (doZOrder, showInTaskBar, isDocked, isModalDialog, false)
		{
            // Worked values: a registry version of "6.1" gives 6.1 > 6, so the browser tab is
            // built; "6.0" gives false, and the 1.1 fallback on any failure also gives false, so
            // the tab is hidden.
            isGreaterThanWinXP = GetOSVersion() > 6;

			// Required for Windows Form Designer support
			//
			InitializeComponent();

            if (isGreaterThanWinXP)
            {
                // Runs after InitializeComponent because it lays out tableLayoutPanel1,
                // statusStrip1 and the buttons without creating them.
                InitializeMVABrowseTab();
            }
            else
            {
                // The tab page still exists but is not shown, and webKitBrowser1 stays null.
                c1DtpMVABrowse.TabVisible = false;
            }

            InitializeErrorProviders();
            // The grid only exists after InitializeComponent, so the controller cannot be created
            // earlier.
            myFilterController = new FilterController(ref c1grdFilterItems);
            // Written only when absent, so a second form keeps the current query system instead of
            // resetting it to Unknown.
            if (!org.fentetix.client.common.Session.GetInstance().ContainsKey("org.fentetix.client.query.currentQuerySystem"))
			    org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.query.currentQuerySystem", QuerySource.Unknown);
			// Likewise, an existing list of logged-in systems survives; only the first form stores
			// a new empty ArrayList in the session.
			if (!org.fentetix.client.common.Session.GetInstance().ContainsKey("org.fentetix.client.query.loggedInQuerySystems"))
				org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.query.loggedInQuerySystems", new ArrayList());
			// Dispose reverses this with UnsubscribeEvents; calling it twice would attach every
			// handler twice.
			SubscribeEvents();


            GetAgencyGroups(userAgency, true);

            // The delegate target must match a ThreadStart or ParameterizedThreadStart signature;
            // the thread is only created here, not started.
            workerThread = new Thread(sendHitNotificationMessageToGroup);
            workerThread.IsBackground = true;
            SetDefaultPictureImage();
        }

        /// <summary>
        /// Returns the Windows NT CurrentVersion registry value as a double, or 1.1 after logging
        /// an error when the value is missing or any step throws, so the fallback always fails the
        /// &gt; 6 check.
        /// </summary>
        public static double GetOSVersion()
        {
            try 
            { 
                // OpenSubKey returns null for a missing key; the next GetValue call then throws
                // NullReferenceException, which the catch below turns into 1.1.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion");
                Object value;
                value = rk.GetValue("CurrentVersion");
                rk.Close(); 
                // Key present but no CurrentVersion value: GetValue returns null here rather than
                // throwing.
                if (value == null)
                {
                    myLog.Error("Cannot find Windows OS Version Number");
                    return 1.1;
                }
                return Convert.ToDouble(value);
            }
            catch (Exception e) 
            { 
                // Covers registry access errors and parse failures alike; callers cannot tell them
                // apart from the return value.
                myLog.Error("OS Version check failed: " + e.Message);
                return 1.1;
            } 
        }

        /// <summary>
        /// Creates the browser and adds it with the button row and status strip to the MVA tab,
        /// then sets sizes, colors and click handlers; it is called once, from the public
        /// constructor.
        /// </summary>
        private void InitializeMVABrowseTab()
        {
            // Only the browser is instantiated here; the other controls it touches already exist.
            webKitBrowser1 = new WebKit.WebKitBrowser();
            this.c1DtpMVABrowse.Controls.Add(webKitBrowser1);
            this.c1DtpMVABrowse.Controls.Add(tableLayoutPanel1);
            this.c1DtpMVABrowse.Controls.Add(statusStrip1);
            // 
            // c1DtpMVABrowse
            // 
            this.c1DtpMVABrowse.Location = new System.Drawing.Point(1, 34);
            this.c1DtpMVABrowse.Name = "c1DtpMVABrowse";
            // The tab page is 636 high; the browser below fills 565 of that starting at y 47.
            this.c1DtpMVABrowse.Size = new System.Drawing.Size(711, 636);
            this.c1DtpMVABrowse.TabIndex = 6;
            this.c1DtpMVABrowse.TabStop = false;
            this.c1DtpMVABrowse.Text = "MVA Browse";
            // 
            // webKitBrowser1
            // 
            this.webKitBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webKitBrowser1.BackColor = System.Drawing.Color.White;
            // Anchored on all four sides, so it keeps its margins and grows with the tab; starting
            // at y 47 puts it just under the 45-pixel button row placed at y 3.
            this.webKitBrowser1.Location = new System.Drawing.Point(-1, 47);
            this.webKitBrowser1.Name = "webKitBrowser1";
            this.webKitBrowser1.Size = new System.Drawing.Size(705, 565);
            this.webKitBrowser1.TabIndex = 1;
            // No page is loaded at construction.
            this.webKitBrowser1.Url = null;
            // Load is wired to webKitBrowser1_Load_1, which is where any start-up page handling
            // happens.
            this.webKitBrowser1.Load += new System.EventHandler(this.webKitBrowser1_Load_1);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(201)))), ((int)(((byte)(169)))));
            // Four equal 25% columns: with the panel 508 wide each column gets about 127 pixels.
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            // TableLayoutPanel positions children by cell, here column 3 of row 0, so the Location
            // values set on the buttons below are overridden by the layout.
            this.tableLayoutPanel1.Controls.Add(this.CJISSearchButton, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.MVABrowseBackButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.MVABrowseHomeButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.MVABrowseForwardButton, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            // A single row taking 100% of the panel's 45-pixel height.
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(508, 45);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // MVABrowseBackButton
            // 
            this.MVABrowseBackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            // Anchored Left and Right only, so inside its cell the button stretches to the column
            // width instead of its 166-pixel Size and is centered vertically.
            this.MVABrowseBackButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(166)))), ((int)(((byte)(139)))));
            this.MVABrowseBackButton.ForeColor = System.Drawing.ColorTranslator.FromHtml("#ecfa69");
            this.MVABrowseBackButton.Location = new System.Drawing.Point(3, 5);
            this.MVABrowseBackButton.Name = "MVABrowseBackButton";
            this.MVABrowseBackButton.Size = new System.Drawing.Size(166, 35);
            this.MVABrowseBackButton.TabIndex = 2;
            this.MVABrowseBackButton.Text = "Back";
            this.MVABrowseBackButton.UseVisualStyleBackColor = false;
            // Back, Home, Forward and Run CJIS each get one Click handler; Forward's handler is
            // the _Click_1 variant.
            this.MVABrowseBackButton.Click += new System.EventHandler(this.MVABrowseBackButton_Click);
            // 
            // MVABrowseHomeButton
            // 
            this.MVABrowseHomeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.MVABrowseHomeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(166)))), ((int)(((byte)(139)))));
            this.MVABrowseHomeButton.ForeColor = System.Drawing.ColorTranslator.FromHtml("#ecfa69");
            this.MVABrowseHomeButton.Location = new System.Drawing.Point(175, 5);
            this.MVABrowseHomeButton.Name = "MVABrowseHomeButton";
            this.MVABrowseHomeButton.Size = new System.Drawing.Size(166, 35);
            this.MVABrowseHomeButton.TabIndex = 3;
            this.MVABrowseHomeButton.Text = "Home";
            this.MVABrowseHomeButton.UseVisualStyleBackColor = false;
            this.MVABrowseHomeButton.Click += new System.EventHandler(this.MVABrowseHomeButton_Click);
            // 
            // MVABrowseForwardButton
            // 
            this.MVABrowseForwardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.MVABrowseForwardButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(166)))), ((int)(((byte)(139)))));
            this.MVABrowseForwardButton.ForeColor = System.Drawing.ColorTranslator.FromHtml("#ecfa69");
            this.MVABrowseForwardButton.Location = new System.Drawing.Point(347, 5);
            this.MVABrowseForwardButton.Name = "MVABrowseForwardButton";
            this.MVABrowseForwardButton.Size = new System.Drawing.Size(168, 35);
            this.MVABrowseForwardButton.TabIndex = 4;
            this.MVABrowseForwardButton.Text = "Forward";
            this.MVABrowseForwardButton.UseVisualStyleBackColor = false;
            this.MVABrowseForwardButton.Click += new System.EventHandler(this.MVABrowseForwardButton_Click_1);
            // 
            // CJISSearchButton
            // 
            this.CJISSearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.CJISSearchButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(166)))), ((int)(((byte)(139)))));
            this.CJISSearchButton.ForeColor = System.Drawing.ColorTranslator.FromHtml("#ecfa69");
            // This x of 384 would overlap the Forward button at 347, but cell placement in column
            // 3 decides the real position.
            this.CJISSearchButton.Location = new System.Drawing.Point(384, 5);
            this.CJISSearchButton.Name = "CJISSearchButton";
            this.CJISSearchButton.Size = new System.Drawing.Size(121, 35);
            this.CJISSearchButton.TabIndex = 5;
            this.CJISSearchButton.Text = "Run CJIS";
            this.CJISSearchButton.UseVisualStyleBackColor = false;
            this.CJISSearchButton.Click += new System.EventHandler(this.CJISSearchButton_Click);
        }

		/// <summary>
		/// Attaches seven handlers to the QueryManager singleton, which then holds references to
		/// this form until UnsubscribeEvents runs.
		/// </summary>
		private void SubscribeEvents()
		{
			QueryManager.GetInstance().OnQueryResponse += new org.fentetix.client.query.QueryManager.QueryResponseEventHandler(myQueryManager_OnQueryResponse);
			QueryManager.GetInstance().OnQueryComplete += new org.fentetix.client.query.QueryManager.QueryCompleteEventHandler(myQueryManager_OnQueryComplete);
			QueryManager.GetInstance().OnQueryCreated += new org.fentetix.client.query.QueryManager.QueryCreatedEventHandler(myQueryManager_OnQueryCreated);
			QueryManager.GetInstance().OnQueryRemoved += new org.fentetix.client.query.QueryManager.QueryRemovedEventHandler(myQueryManager_OnQueryRemoved);
			QueryManager.GetInstance().OnQuerySubmitted+= new org.fentetix.client.query.QueryManager.QuerySubmittedEventHandler(myQueryManager_OnQuerySubmitted);
			QueryManager.GetInstance().OnQueryError+= new org.fentetix.client.query.QueryManager.QueryErrorEventHandler(myQueryManager_OnQueryError);
			QueryManager.GetInstance().QuerySystemLoginTimeout +=new org.fentetix.client.query.QueryManager.QuerySystemLoginTimeoutEventHandler(myQueryManager_QuerySystemLoginTimeout);
		}

		/// <summary>
		/// Removing a fresh delegate works because delegates compare equal by target and method;
		/// removing one that was never added, as after the private constructor, is a no-op.
		/// </summary>
		private void UnsubscribeEvents()
		{
			QueryManager.GetInstance().OnQueryResponse -= new org.fentetix.client.query.QueryManager.QueryResponseEventHandler(myQueryManager_OnQueryResponse);
			QueryManager.GetInstance().OnQueryComplete -= new org.fentetix.client.query.QueryManager.QueryCompleteEventHandler(myQueryManager_OnQueryComplete);
			QueryManager.GetInstance().OnQueryCreated -= new org.fentetix.client.query.QueryManager.QueryCreatedEventHandler(myQueryManager_OnQueryCreated);
			QueryManager.GetInstance().OnQueryRemoved -= new org.fentetix.client.query.QueryManager.QueryRemovedEventHandler(myQueryManager_OnQueryRemoved);
			QueryManager.GetInstance().OnQuerySubmitted -= new org.fentetix.client.query.QueryManager.QuerySubmittedEventHandler(myQueryManager_OnQuerySubmitted);
			QueryManager.GetInstance().OnQueryError -= new org.fentetix.client.query.QueryManager.QueryErrorEventHandler(myQueryManager_OnQueryError);
			QueryManager.GetInstance().QuerySystemLoginTimeout -=new org.fentetix.client.query.QueryManager.QuerySystemLoginTimeoutEventHandler(myQueryManager_QuerySystemLoginTimeout);
		}

		/// <summary>
		/// A login timeout is recorded through the same path as a logout, with "Login Timeout" as
		/// the reason.
		/// </summary>
		private void myQueryManager_QuerySystemLoginTimeout(object sender, QuerySystemLoginEventArgs e)
		{
			RegisterSuccessfulLogout(e.LoggedQuerySystem.QuerySystem, "Login Timeout");
		}

		/// <summary>
		/// Designer components are disposed only when disposing is true, but UnsubscribeEvents runs
		/// on both paths, after base.Dispose, so QueryManager stops calling handlers on this form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			UnsubscribeEvents();
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Disposed in Dispose only when it is non-null.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Starts as Transparent until assigned elsewhere.
		/// </summary>
		Color myDefaultVPOTextBoxBGColor = Color.Transparent;

        /// <summary>
        /// Starts null; neither constructor creates this work item.
        /// </summary>
        private org.fentetix.client.query.workItems.WIStartVictimNotifcationQuery myWIStartVictimNotifcationQuery = null;
 #endregion
   
    }
}
