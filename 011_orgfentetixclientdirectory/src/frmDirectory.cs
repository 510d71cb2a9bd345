/*
 * Implements a directory work pane whose code builds its controls, hides the profile and results
 * tabs at start, subscribes to events and keeps a contacts-tab caption showing the current contact
 * count. When the connection status changes, every cached online user is redrawn as offline, or
 * the online list is refreshed once the connection is back. When the contact list is refreshed,
 * the contacts control is rebuilt from a locked snapshot of the shared contact table. Disposal
 * unsubscribes the form from the directory-file singleton's events and the other subscriptions
 * before releasing the designer container.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1Command;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.ws;
using SearchAPI = org.fentetix.client.ws.SearchAPI;
using UserAdminAPI = org.fentetix.client.ws.UserAdminAPI;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.ws.UserServices;
using org.fentetix.client.ws.UserAdminAPI;
using System.ComponentModel;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.gui;
using log4net;

namespace org.fentetix.client.directory {
	/// <summary>
	/// Summary description for frmDirectory.
	/// </summary>
	public partial class frmDirectory : frmWorkPane {
		/// <summary>
		/// One logger shared by every instance of the form; failures such as a contact refresh
		/// error are written here rather than shown to the user.
		/// </summary>
		private static readonly ILog myLog = LogManager.GetLogger(typeof(frmDirectory));
		/// <summary>
		/// Tab captions as they were before any count was appended, so a count can be added to the
		/// base text on each update instead of piling up; UpdateContactsCount fills the contacts
		/// one lazily on first use.
		/// </summary>
		private string myResultsTabOrigText;
		private string myMyContactsTabOrigText;
		private string myOnlineHelpTabOrigText;
		private string myOnlineUsersTabOrigText;
		private string myUnitTabOrigText;
		private bool myUpdatingUsersOnline = false;
		private bool myUpdatingHelpOnline = false;
		private bool myUpdatingUnit = false;
		/// <summary>
		/// Starts null, unlike the two discipline arrays below, which start as empty arrays.
		/// </summary>
		private SearchAPI.Skill[] myAllSkillsList = null;
		private SearchAPI.Discipline[] myAllDisciplinesList = new Discipline[0];
		private string[] myAllDisciplineIDsList = new string[0];
		private bool myLoadedSkillsDirectoryFiles = false;
		private bool myLoadedDisciplinesDirectoryFiles = false;
		private UserData myProfileUserData = null;
		private user myUserData = null;
		private string myProfileAgencyID = string.Empty;
		/// <summary>
		/// The Synchronized wrapper makes single reads and writes thread-safe, but enumerating it
		/// still needs a lock on its SyncRoot.
		/// </summary>
		private System.Collections.Hashtable myUnitNameCache = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
		private string myLastRequestedStateID = null;
		/// <summary>
		/// Last online-user list received; null until one arrives, which
		/// SetAllUsersOnlineStatusUnknown treats as nothing to redraw.
		/// </summary>
		private SearchAPI.UserSearchProfile[] myOnlineUsers = null;
		private string myInitialContactNo;
		private bool myUpdatedContactNo = false;
		private bool myUpdatedAgencyContactNo = false;
		private System.Windows.Forms.ErrorProvider emailErrorProvider;
		private bool myUpdatedCurrentStatus = false;
		private bool myUpdatedDefaults = false;
		private ProfileWrapper myUserProfileStore;
		private UserAdminAPI.UserAdminProfile myUserAdminProfileStore;
		/// <summary>
		/// Both last-valid values start as empty strings held as object.
		/// </summary>
		private object myLastValidLocation="";
		private object myLastValidDefLocation="";
		private C1.Win.C1Command.C1DockingTab c1DockingTabSearch;
		private C1.Win.C1Command.C1DockingTabPage c1dtpSearch;
		private C1.Win.C1Command.C1DockingTabPage c1dtpResults;
		private C1.Win.C1Command.C1DockingTabPage c1dtpProfile;
		private C1.Win.C1Sizer.C1Sizer c1Sizer1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private C1.Win.C1Command.C1DockingTab c1DockingTabMain;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel myProfilePanel;
		private C1.Win.C1Command.C1DockingTabPage c1dtpUsers;
		private C1.Win.C1Command.C1DockingTabPage c1dtpMyContacts;
		private C1.Win.C1Command.C1DockingTab c1DockingTabContacts;
		private C1.Win.C1Command.C1DockingTabPage c1dtpContacts;
		private org.fentetix.client.gui.GraphicalButton cmdContactsIM;
		private org.fentetix.client.gui.GraphicalButton cmdContactsProfile;
		private org.fentetix.client.gui.GraphicalButton cmdProfileIM;
		private org.fentetix.client.gui.GraphicalButton cmdProfileAddToContacts;
		private org.fentetix.client.gui.GraphicalButton cmdContactsRemove;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label mylblSearchStatus;
		private System.Windows.Forms.CheckBox mychkOnlineOnly;
		private System.Windows.Forms.TextBox mytxtLastName;
		private System.Windows.Forms.TextBox mytxtFirstName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox mytxtUserID;
		private System.Windows.Forms.Label label1;
		private org.fentetix.client.gui.GraphicalButton mybtnSearch;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label12;
		private org.fentetix.client.gui.GraphicalButton mybtnOnlineProfile;
		private org.fentetix.client.gui.GraphicalButton mybtnOnlineIM;
		private C1.Win.C1Command.C1DockingTab c1DockingTabOnlineUsers;
		private C1.Win.C1Command.C1DockingTabPage c1dtpUsersOnline;
		private C1.Win.C1Command.C1DockingTabPage c1dtpOnlineUsers;
		private System.Windows.Forms.Label mylblOnlineUsersInfo;
		private org.fentetix.client.gui.CustomToolTip myToolTip;
		private org.fentetix.client.gui.GraphicalButton cmdOnlineRefresh;
		private org.fentetix.client.gui.GraphicalButton cmdAddToContacts;
		private org.fentetix.client.gui.GraphicalButton cmdIm;
		private org.fentetix.client.gui.GraphicalButton cmdProfile;
		private System.Windows.Forms.Panel pnlContacts;
		private System.Windows.Forms.Panel pnlOnlineUsersUsers;
		private System.Windows.Forms.Panel pnlSearchResults;
		private UserListingControl ctrUserSearchListing;
		private ContactsListControl ctrMyContactsList;
		private UserListingControl ctrOnlineUsersList;
		private C1.Win.C1Command.C1DockingTabPage c1dtpOnlineHelp;
		private C1.Win.C1Command.C1DockingTabPage c1dtpAvailableHelp;
		private System.Windows.Forms.Panel pnlHelpStaff;
		private C1.Win.C1Command.C1DockingTab c1DockingTabHelp;
		private UserListingControl ctrOnlineHelpList;
		private System.Windows.Forms.Label mylblOnlineHelpInfo;
		private org.fentetix.client.gui.GraphicalButton mybtnHelpIM;
		private org.fentetix.client.gui.GraphicalButton mybtnHelpProfile;
		private org.fentetix.client.gui.GraphicalButton mybtnHelpRefresh;
		private C1.Win.C1List.C1Combo cboLocation;
		private C1.Win.C1List.C1Combo cboState;
		private C1.Win.C1List.C1Combo cboUnit;
		private C1.Win.C1List.C1Combo cboAgency;
		private C1.Win.C1List.C1List c1LstSkills;
		private C1.Win.C1List.C1List c1LstDisciplines;
		private org.fentetix.client.gui.GraphicalButton mybtnClear;
		private C1.Win.C1Command.C1DockingTabPage c1dtpUnits;
		private C1.Win.C1Command.C1DockingTab c1DockingTabUnits;
		private C1.Win.C1Command.C1DockingTabPage c1dtpUnitMembers;
		private int myUnitMemberQueryCounter;
		private org.fentetix.client.gui.GraphicalButton mybtnUnitsRefresh;
		private System.Windows.Forms.Label lblUnitInfo;
		private System.Windows.Forms.Panel pnlAgencyUnits;
		private org.fentetix.client.gui.GraphicalButton mybtnUnitsIM;
		private org.fentetix.client.gui.GraphicalButton mybtnUnitsProfile;
		private UnitListingControl ctrUnitList;		
		private System.Windows.Forms.Label mylblDisciplinesSelected;
		private System.Windows.Forms.Label mylblSkillsSelected;
		private C1.Win.C1Command.C1DockingTabPage c1dtpMyProfile;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label lblMyProfName;
		private System.Windows.Forms.Label lblMyProfUserID;
		private C1.Win.C1List.C1Combo cboMyProfCurUnit;
		private C1.Win.C1List.C1Combo cboMyProfCurLoc;
		private org.fentetix.client.gui.GraphicalButton btnMyProfSubmit;
		private org.fentetix.client.gui.GraphicalButton mybtnMyProfCancel;
		private System.Windows.Forms.Label mylblMyProfileInfo;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox txtMyEmail;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Panel panelPrimaryPhoneSelector;
		private System.Windows.Forms.RadioButton optMyPrimOther;
		private System.Windows.Forms.RadioButton optMyPrim247;
		private System.Windows.Forms.RadioButton optMyPrimMob;
		private System.Windows.Forms.RadioButton optMyPrimWork;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.CheckBox chkMyOtherText;
		private System.Windows.Forms.CheckBox chkMy247Text;
		private System.Windows.Forms.CheckBox chkMyMobText;
		private System.Windows.Forms.CheckBox chkMyWorkText;
		private System.Windows.Forms.Label label44;
		private C1.Win.C1List.C1Combo cboMyPhoneCarrier247;
		private C1.Win.C1List.C1Combo cboMyPhoneCarrierMobile;
		private C1.Win.C1List.C1Combo cboMyPhoneCarrierWork;
		private C1.Win.C1List.C1Combo cboMyPhoneCarrierOther;
		private C1.Win.C1Command.C1DockingTab c1DockingTabProfile;
		private C1.Win.C1Command.C1DockingTabPage c1dtpProfileUser;
		private C1.Win.C1Command.C1DockingTabPage c1dtpProfileAgency;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label lblProfileName;
		private System.Windows.Forms.Label lblProfileSkills;
		private System.Windows.Forms.Label lblProfileCurLocation;
		private System.Windows.Forms.Label lblProfileUserID;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblGroups;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label lblProfileAgencyAffiliation;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label lblProfileAgencyShortName;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label lblProfileUserRank;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label lblProfilePhoneWork;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox chkProfileOtherText;
		private System.Windows.Forms.CheckBox chkProfile247Text;
		private System.Windows.Forms.CheckBox chkProfileMobileText;
		private System.Windows.Forms.CheckBox chkProfileWorkText;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton optProfilePrimOther;
		private System.Windows.Forms.RadioButton optProfilePrim247;
		private System.Windows.Forms.RadioButton optProfilePrimMobile;
		private System.Windows.Forms.RadioButton optProfilePrimWork;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label lblProfilePhoneOtherCarrier;
		private System.Windows.Forms.Label lblProfilePhone247Carrier;
		private System.Windows.Forms.Label lblProfilePhoneMobileCarrier;
		private System.Windows.Forms.Label lblProfilePhoneWorkCarrier;
		private System.Windows.Forms.Label lblProfilePhoneOther;
		private System.Windows.Forms.Label lblProfilePhone247;
		private System.Windows.Forms.Label lblProfilePhoneMobile;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblProfileEmail;
		private System.Windows.Forms.Label lblProfileCurUnit;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label lblProfilePhoneIDEN;
		private System.Windows.Forms.Label label47;
		private C1.Win.C1Input.C1TextBox txtMyPhoneIDEN;
		private C1.Win.C1Input.C1TextBox txtMyPhoneOther;
		private C1.Win.C1Input.C1TextBox txtMyPhone247;
		private C1.Win.C1Input.C1TextBox txtMyPhoneMobile;
		private C1.Win.C1Input.C1TextBox txtMyPhoneOtherExt;
		private System.Windows.Forms.Label label58;
		private C1.Win.C1Input.C1TextBox txtMyPhone247Ext;
		private System.Windows.Forms.Label label57;
		private C1.Win.C1Input.C1TextBox txtMyPhoneWorkExt;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label lblProfilePhoneOtherExt;
		private System.Windows.Forms.Label lblProfilePhone247Ext;
		private System.Windows.Forms.Label lblProfilePhoneWorkExt;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label lblMyProfAgency;
		private System.Windows.Forms.Panel pnlMyProfSubmit;
		private C1.Win.C1Input.C1TextBox txtMyPhoneWork;
		private System.Windows.Forms.Label label26;
		private C1.Win.C1List.C1Combo cboMyProfRank;
		private C1.Win.C1Command.C1DockingTab c1dtMyProfileTab;
		private C1.Win.C1Command.C1DockingTabPage c1dtpMyProfileInfo;
		private C1.Win.C1Command.C1DockingTabPage c1dtpMyProfileNotes;
		private System.Windows.Forms.TextBox txtMyProfileNotes;
		private C1.Win.C1List.C1Combo cboMyProfDefUnit;
		private C1.Win.C1List.C1Combo cboMyProfDefLoc;
		private System.Windows.Forms.Panel pnlSearchCriteria;
		/// <summary>
		/// Designer container for components; Dispose releases it when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		
		public frmDirectory(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog)
			:base(doZOrder, showInTaskBar, isDocked, isModalDialog, false) {
			// Must run first, because every following line of the constructor reads or changes
			// controls created here.
			InitializeComponent();
			
			// Both tabs start hidden; nothing in this constructor shows them again.
			this.c1dtpProfile.TabVisible = false;
			this.c1dtpResults.TabVisible = false;
			
			// Runs after InitializeComponent so that handlers are attached to controls that
			// already exist.
			SubscribeEvents();

			// Lets several contacts be selected at once in the contacts list.
			ctrMyContactsList.MultiSelectMode = true;
			// Sets the initial caption, for example base text "X" and an empty list give "X (0)".
			UpdateContactsCount();
		}

		/// <summary>
		/// The two tests are exclusive, so exactly one branch runs for each status change: any
		/// status other than CONNECTED marks users offline, and CONNECTED asks for a fresh online
		/// list.
		/// </summary>
		void CMM_ConnectionProviderConnectionStatusChanged(object sender, ConnectionStatusEventArgs e) {
			if(e.Status != ConnectionStatus.CONNECTED) {
				SetAllUsersOnlineStatusUnknown();
			}
			
			if(e.Status == ConnectionStatus.CONNECTED) {
				this.UpdateOnlineUsers();
			}
		}

		/// <summary>
		/// Shows every known user as offline by redrawing the cached list with each profile's
		/// online flag cleared.
		/// </summary>
		private void SetAllUsersOnlineStatusUnknown() {
			// Nothing has been received yet, so there is nothing to redraw.
			if(myOnlineUsers == null)
				return;
			// CopyTo makes a new array that holds the same profile objects, so clearing the flags
			// below also changes the objects in myOnlineUsers; only the array itself is separate.
			org.fentetix.client.ws.SearchAPI.UserSearchProfile[] users = new UserSearchProfile[myOnlineUsers.Length];
			myOnlineUsers.CopyTo(users, 0);

			// Assigning to p.online inside foreach compiles only because UserSearchProfile is a
			// reference type, so each assignment reaches the shared object.
			foreach(UserSearchProfile p in users) {
				p.online = false;
			}

			// Cleared first so PopulateOnlineUsers refills the control from the changed copy
			// rather than adding to what is already shown.
			ctrOnlineUsersList.Clear();
			PopulateOnlineUsers(users);
		}

		/// <summary>
		/// Handler for a contacts refresh; it passes straight to PopulateRefreshedContacts.
		/// </summary>
		private void frmDirectory_ContactsRefreshed(object sender, ContactsEventArgs e) {
			PopulateRefreshedContacts();
		}
		
		/// <summary>
		/// Rebuilds the contacts control from the singleton's contact table.
		/// </summary>
		private void PopulateRefreshedContacts() {
			try {
				// Emptying the control first means contacts removed from the table do not linger
				// on screen.
				ctrMyContactsList.Clear();
				ctrMyContactsList.Refresh();

				ContactProfile[] cpArray;
				
				Hashtable hTbl = ContactList.getInstance().Contacts;
				
				// Count and CopyTo run under the same lock, so the array size matches the number
				// of values copied even if another thread changes the table; for example, with 3
				// contacts the array has length 3 and is filled completely.
				lock(hTbl.SyncRoot) {
					cpArray = new ContactProfile[hTbl.Count];
					hTbl.Values.CopyTo(cpArray, 0);
				}
				
				// Called after the lock is released, so the table is not held while the control
				// adds users; an empty table gives a zero-length array and an empty list.
				ctrMyContactsList.AddUsers(cpArray);
			}
			catch(Exception e) {
				myLog.Error("PopulateRefreshedContacts failed.", e);
			}
		}

		/// <summary>
		/// Invoke runs UpdateContactsCount on the thread that owns the form and blocks the caller
		/// until it finishes, so the caption is never set from another thread.
		/// </summary>
		private void ctrMyContactsList_DisplayUpdated() {
			this.Invoke(new MethodInvoker(UpdateContactsCount));
		}

		/// <summary>
		/// Caption is always rebuilt from the saved base text; for example base "X" with 3 contacts
		/// gives "X (3)", and a later count of 4 gives "X (4)", not "X (3) (4)".
		/// </summary>
		private void UpdateContactsCount() {
			if(this.myMyContactsTabOrigText == null)
				this.myMyContactsTabOrigText = this.c1dtpContacts.Text;

			this.c1dtpContacts.Text = this.myMyContactsTabOrigText + " (" + this.ctrMyContactsList.Count + ")";
		}


#region Memory Cleanup


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {

			// Managed cleanup only runs when disposing is true; a finalizer call skips straight to
			// the base.
			if(disposing) {
				// Removing with a new delegate works because delegates compare equal by target and
				// method; this drops the singleton's reference to the form so the form can be
				// collected.
				DirectoryFileManager.GetInstance().FinishedGeneratingSkillsDirectoryFile -= new DirectoryFileManager.FilesGeneratedEventHandler(frmDirectory_FinishedGeneratingSkillsDirectoryFile);
				DirectoryFileManager.GetInstance().FinishedGeneratingDisciplinesDirectoryFile -= new DirectoryFileManager.FilesGeneratedEventHandler(frmDirectory_FinishedGeneratingDisciplinesDirectoryFile);

				// remove static event handlers
				UnsubscribeEvents();
				if( components != null )
					components.Dispose();
			}
			// Called on both paths so the base form always releases its own resources.
			base.Dispose( disposing );
		}
		#endregion

	}
}
