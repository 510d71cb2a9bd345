using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using org.fentetix.client.common;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.ws;

using C1.Win.C1List;
using C1.Win.C1Command;

namespace org.fentetix.client.directory
{
	public partial class frmDirectory : org.fentetix.client.gui.frmWorkPane
	{
		private void InitializeComponent()
		{
			C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDirectory));
			C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style25 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style26 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style27 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style28 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style29 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style30 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style31 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style32 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style33 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style34 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style35 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style36 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style37 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style38 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style39 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style40 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style41 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style42 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style43 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style44 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style45 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style46 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style47 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style48 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style49 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style50 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style51 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style52 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style53 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style54 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style55 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style56 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style57 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style58 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style59 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style60 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style61 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style62 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style63 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style64 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style65 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style66 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style67 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style68 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style69 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style70 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style71 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style72 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style73 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style74 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style75 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style76 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style77 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style78 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style79 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style80 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style81 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style82 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style83 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style84 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style85 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style86 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style87 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style88 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style89 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style90 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style91 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style92 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style93 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style94 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style95 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style96 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style97 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style98 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style99 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style100 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style101 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style102 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style103 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style104 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style105 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style106 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style107 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style108 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style109 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style110 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style111 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style112 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style113 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style114 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style115 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style116 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style117 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style118 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style119 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style120 = new C1.Win.C1List.Style();
			this.c1DockingTabSearch = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpSearch = new C1.Win.C1Command.C1DockingTabPage();
			this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
			this.pnlSearchCriteria = new System.Windows.Forms.Panel();
			this.mylblDisciplinesSelected = new System.Windows.Forms.Label();
			this.mylblSkillsSelected = new System.Windows.Forms.Label();
			this.mybtnClear = new org.fentetix.client.gui.GraphicalButton();
			this.c1LstDisciplines = new C1.Win.C1List.C1List();
			this.c1LstSkills = new C1.Win.C1List.C1List();
			this.cboLocation = new C1.Win.C1List.C1Combo();
			this.cboState = new C1.Win.C1List.C1Combo();
			this.cboUnit = new C1.Win.C1List.C1Combo();
			this.cboAgency = new C1.Win.C1List.C1Combo();
			this.label22 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.mychkOnlineOnly = new System.Windows.Forms.CheckBox();
			this.mytxtLastName = new System.Windows.Forms.TextBox();
			this.mytxtFirstName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.mytxtUserID = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mybtnSearch = new org.fentetix.client.gui.GraphicalButton();
			this.label10 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.mylblSearchStatus = new System.Windows.Forms.Label();
			this.c1dtpResults = new C1.Win.C1Command.C1DockingTabPage();
			this.cmdAddToContacts = new org.fentetix.client.gui.GraphicalButton();
			this.cmdIm = new org.fentetix.client.gui.GraphicalButton();
			this.cmdProfile = new org.fentetix.client.gui.GraphicalButton();
			this.pnlSearchResults = new System.Windows.Forms.Panel();
			this.ctrUserSearchListing = new UserListingControl();
			this.c1dtpProfile = new C1.Win.C1Command.C1DockingTabPage();
			this.myProfilePanel = new System.Windows.Forms.Panel();
			this.c1DockingTabProfile = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpProfileUser = new C1.Win.C1Command.C1DockingTabPage();
			this.lblProfilePhoneOtherExt = new System.Windows.Forms.Label();
			this.lblProfilePhone247Ext = new System.Windows.Forms.Label();
			this.lblProfilePhoneWorkExt = new System.Windows.Forms.Label();
			this.lblProfilePhoneIDEN = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.lblProfileCurUnit = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblProfileEmail = new System.Windows.Forms.Label();
			this.lblProfilePhoneOtherCarrier = new System.Windows.Forms.Label();
			this.lblProfilePhone247Carrier = new System.Windows.Forms.Label();
			this.lblProfilePhoneMobileCarrier = new System.Windows.Forms.Label();
			this.lblProfilePhoneWorkCarrier = new System.Windows.Forms.Label();
			this.lblProfilePhoneOther = new System.Windows.Forms.Label();
			this.lblProfilePhone247 = new System.Windows.Forms.Label();
			this.lblProfilePhoneMobile = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkProfileOtherText = new System.Windows.Forms.CheckBox();
			this.chkProfile247Text = new System.Windows.Forms.CheckBox();
			this.chkProfileMobileText = new System.Windows.Forms.CheckBox();
			this.chkProfileWorkText = new System.Windows.Forms.CheckBox();
			this.label54 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.optProfilePrimOther = new System.Windows.Forms.RadioButton();
			this.optProfilePrim247 = new System.Windows.Forms.RadioButton();
			this.optProfilePrimMobile = new System.Windows.Forms.RadioButton();
			this.optProfilePrimWork = new System.Windows.Forms.RadioButton();
			this.label55 = new System.Windows.Forms.Label();
			this.lblProfilePhoneWork = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.lblProfileUserRank = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.lblProfileName = new System.Windows.Forms.Label();
			this.lblProfileSkills = new System.Windows.Forms.Label();
			this.lblProfileCurLocation = new System.Windows.Forms.Label();
			this.lblProfileUserID = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label63 = new System.Windows.Forms.Label();
			this.label64 = new System.Windows.Forms.Label();
			this.label65 = new System.Windows.Forms.Label();
			this.c1dtpProfileAgency = new C1.Win.C1Command.C1DockingTabPage();
			this.lblGroups = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.lblProfileAgencyAffiliation = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.lblProfileAgencyShortName = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.cmdProfileIM = new org.fentetix.client.gui.GraphicalButton();
			this.cmdProfileAddToContacts = new org.fentetix.client.gui.GraphicalButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.c1DockingTabMain = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpUsers = new C1.Win.C1Command.C1DockingTabPage();
			this.c1dtpMyContacts = new C1.Win.C1Command.C1DockingTabPage();
			this.c1DockingTabContacts = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpContacts = new C1.Win.C1Command.C1DockingTabPage();
			this.pnlContacts = new System.Windows.Forms.Panel();
			this.ctrMyContactsList = new ContactsListControl();
			this.cmdContactsRemove = new org.fentetix.client.gui.GraphicalButton();
			this.cmdContactsIM = new org.fentetix.client.gui.GraphicalButton();
			this.cmdContactsProfile = new org.fentetix.client.gui.GraphicalButton();
			this.c1dtpOnlineUsers = new C1.Win.C1Command.C1DockingTabPage();
			this.c1DockingTabOnlineUsers = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpUsersOnline = new C1.Win.C1Command.C1DockingTabPage();
			this.cmdOnlineRefresh = new org.fentetix.client.gui.GraphicalButton();
			this.pnlOnlineUsersUsers = new System.Windows.Forms.Panel();
			this.ctrOnlineUsersList = new UserListingControl();
			this.mybtnOnlineIM = new org.fentetix.client.gui.GraphicalButton();
			this.mybtnOnlineProfile = new org.fentetix.client.gui.GraphicalButton();
			this.mylblOnlineUsersInfo = new System.Windows.Forms.Label();
			this.c1dtpOnlineHelp = new C1.Win.C1Command.C1DockingTabPage();
			this.c1DockingTabHelp = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpAvailableHelp = new C1.Win.C1Command.C1DockingTabPage();
			this.mybtnHelpRefresh = new org.fentetix.client.gui.GraphicalButton();
			this.mylblOnlineHelpInfo = new System.Windows.Forms.Label();
			this.pnlHelpStaff = new System.Windows.Forms.Panel();
			this.ctrOnlineHelpList = new UserListingControl();
			this.mybtnHelpIM = new org.fentetix.client.gui.GraphicalButton();
			this.mybtnHelpProfile = new org.fentetix.client.gui.GraphicalButton();
			this.c1dtpUnits = new C1.Win.C1Command.C1DockingTabPage();
			this.c1DockingTabUnits = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpUnitMembers = new C1.Win.C1Command.C1DockingTabPage();
			this.mybtnUnitsRefresh = new org.fentetix.client.gui.GraphicalButton();
			this.lblUnitInfo = new System.Windows.Forms.Label();
			this.pnlAgencyUnits = new System.Windows.Forms.Panel();
			this.ctrUnitList = new UnitListingControl();
			this.mybtnUnitsIM = new org.fentetix.client.gui.GraphicalButton();
			this.mybtnUnitsProfile = new org.fentetix.client.gui.GraphicalButton();
			this.c1dtpMyProfile = new C1.Win.C1Command.C1DockingTabPage();
			this.c1dtMyProfileTab = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpMyProfileInfo = new C1.Win.C1Command.C1DockingTabPage();
			this.cboMyProfDefUnit = new C1.Win.C1List.C1Combo();
			this.cboMyProfDefLoc = new C1.Win.C1List.C1Combo();
			this.label26 = new System.Windows.Forms.Label();
			this.cboMyProfRank = new C1.Win.C1List.C1Combo();
			this.txtMyPhoneWork = new C1.Win.C1Input.C1TextBox();
			this.lblMyProfAgency = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.txtMyPhoneOtherExt = new C1.Win.C1Input.C1TextBox();
			this.txtMyPhone247Ext = new C1.Win.C1Input.C1TextBox();
			this.txtMyPhoneWorkExt = new C1.Win.C1Input.C1TextBox();
			this.txtMyPhoneIDEN = new C1.Win.C1Input.C1TextBox();
			this.txtMyPhoneOther = new C1.Win.C1Input.C1TextBox();
			this.txtMyPhone247 = new C1.Win.C1Input.C1TextBox();
			this.txtMyPhoneMobile = new C1.Win.C1Input.C1TextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.cboMyPhoneCarrierOther = new C1.Win.C1List.C1Combo();
			this.cboMyPhoneCarrier247 = new C1.Win.C1List.C1Combo();
			this.cboMyPhoneCarrierMobile = new C1.Win.C1List.C1Combo();
			this.cboMyPhoneCarrierWork = new C1.Win.C1List.C1Combo();
			this.label44 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.chkMyOtherText = new System.Windows.Forms.CheckBox();
			this.chkMy247Text = new System.Windows.Forms.CheckBox();
			this.chkMyMobText = new System.Windows.Forms.CheckBox();
			this.chkMyWorkText = new System.Windows.Forms.CheckBox();
			this.label43 = new System.Windows.Forms.Label();
			this.panelPrimaryPhoneSelector = new System.Windows.Forms.Panel();
			this.optMyPrimOther = new System.Windows.Forms.RadioButton();
			this.optMyPrim247 = new System.Windows.Forms.RadioButton();
			this.optMyPrimMob = new System.Windows.Forms.RadioButton();
			this.optMyPrimWork = new System.Windows.Forms.RadioButton();
			this.label41 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.txtMyEmail = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.mylblMyProfileInfo = new System.Windows.Forms.Label();
			this.mybtnMyProfCancel = new org.fentetix.client.gui.GraphicalButton();
			this.cboMyProfCurUnit = new C1.Win.C1List.C1Combo();
			this.cboMyProfCurLoc = new C1.Win.C1List.C1Combo();
			this.lblMyProfUserID = new System.Windows.Forms.Label();
			this.lblMyProfName = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.label57 = new System.Windows.Forms.Label();
			this.c1dtpMyProfileNotes = new C1.Win.C1Command.C1DockingTabPage();
			this.txtMyProfileNotes = new System.Windows.Forms.TextBox();
			this.pnlMyProfSubmit = new System.Windows.Forms.Panel();
			this.btnMyProfSubmit = new org.fentetix.client.gui.GraphicalButton();
			this.myToolTip = new org.fentetix.client.gui.CustomToolTip();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabSearch)).BeginInit();
			this.c1DockingTabSearch.SuspendLayout();
			this.c1dtpSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
			this.c1Sizer1.SuspendLayout();
			this.pnlSearchCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1LstDisciplines)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1LstSkills)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLocation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboUnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboAgency)).BeginInit();
			this.c1dtpResults.SuspendLayout();
			this.pnlSearchResults.SuspendLayout();
			this.c1dtpProfile.SuspendLayout();
			this.myProfilePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabProfile)).BeginInit();
			this.c1DockingTabProfile.SuspendLayout();
			this.c1dtpProfileUser.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.c1dtpProfileAgency.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabMain)).BeginInit();
			this.c1DockingTabMain.SuspendLayout();
			this.c1dtpUsers.SuspendLayout();
			this.c1dtpMyContacts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabContacts)).BeginInit();
			this.c1DockingTabContacts.SuspendLayout();
			this.c1dtpContacts.SuspendLayout();
			this.pnlContacts.SuspendLayout();
			this.c1dtpOnlineUsers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabOnlineUsers)).BeginInit();
			this.c1DockingTabOnlineUsers.SuspendLayout();
			this.c1dtpUsersOnline.SuspendLayout();
			this.pnlOnlineUsersUsers.SuspendLayout();
			this.c1dtpOnlineHelp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabHelp)).BeginInit();
			this.c1DockingTabHelp.SuspendLayout();
			this.c1dtpAvailableHelp.SuspendLayout();
			this.pnlHelpStaff.SuspendLayout();
			this.c1dtpUnits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabUnits)).BeginInit();
			this.c1DockingTabUnits.SuspendLayout();
			this.c1dtpUnitMembers.SuspendLayout();
			this.pnlAgencyUnits.SuspendLayout();
			this.c1dtpMyProfile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1dtMyProfileTab)).BeginInit();
			this.c1dtMyProfileTab.SuspendLayout();
			this.c1dtpMyProfileInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfDefUnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfDefLoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfRank)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneWork)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneOtherExt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhone247Ext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneWorkExt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneIDEN)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneOther)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhone247)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneMobile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyPhoneCarrierOther)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyPhoneCarrier247)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyPhoneCarrierMobile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyPhoneCarrierWork)).BeginInit();
			this.panel4.SuspendLayout();
			this.panelPrimaryPhoneSelector.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfCurUnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfCurLoc)).BeginInit();
			this.c1dtpMyProfileNotes.SuspendLayout();
			this.pnlMyProfSubmit.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1DockingTabSearch
			// 
			this.c1DockingTabSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabSearch.Controls.Add(this.c1dtpSearch);
			this.c1DockingTabSearch.Controls.Add(this.c1dtpResults);
			this.c1DockingTabSearch.Controls.Add(this.c1dtpProfile);
			this.c1DockingTabSearch.Location = new System.Drawing.Point(4, 8);
			this.c1DockingTabSearch.Name = "c1DockingTabSearch";
			this.c1DockingTabSearch.SelectedIndex = 0;
			this.c1DockingTabSearch.Size = new System.Drawing.Size(508, 623);
			this.c1DockingTabSearch.TabAreaBackColor = System.Drawing.Color.Transparent;
			this.c1DockingTabSearch.TabIndex = 0;
			this.c1DockingTabSearch.SelectedIndexChanged += new System.EventHandler(this.myDockingTabSearch_SelectedIndexChanged);
			// 
			// c1dtpSearch
			// 
			this.c1dtpSearch.Controls.Add(this.c1Sizer1);
			this.c1dtpSearch.Location = new System.Drawing.Point(1, 34);
			this.c1dtpSearch.Name = "c1dtpSearch";
			this.c1dtpSearch.Size = new System.Drawing.Size(506, 588);
			this.c1dtpSearch.TabIndex = 0;
			this.c1dtpSearch.Text = "Search";
			// 
			// c1Sizer1
			// 
			this.c1Sizer1.AutoSizeMode = C1.Win.C1Sizer.AutoSizeEnum.None;
			this.c1Sizer1.BorderWidth = 0;
			this.c1Sizer1.Controls.Add(this.pnlSearchCriteria);
			this.c1Sizer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1Sizer1.GridDefinition = "100:False:False;" + "\t" + "100:False:False;";
			this.c1Sizer1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.c1Sizer1.Location = new System.Drawing.Point(0, 0);
			this.c1Sizer1.Name = "c1Sizer1";
			this.c1Sizer1.Size = new System.Drawing.Size(506, 588);
			this.c1Sizer1.TabIndex = 7;
			this.c1Sizer1.TabStop = false;
			// 
			// pnlSearchCriteria
			// 
			this.pnlSearchCriteria.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.pnlSearchCriteria.Controls.Add(this.mylblDisciplinesSelected);
			this.pnlSearchCriteria.Controls.Add(this.mylblSkillsSelected);
			this.pnlSearchCriteria.Controls.Add(this.mybtnClear);
			this.pnlSearchCriteria.Controls.Add(this.c1LstDisciplines);
			this.pnlSearchCriteria.Controls.Add(this.c1LstSkills);
			this.pnlSearchCriteria.Controls.Add(this.cboLocation);
			this.pnlSearchCriteria.Controls.Add(this.cboState);
			this.pnlSearchCriteria.Controls.Add(this.cboUnit);
			this.pnlSearchCriteria.Controls.Add(this.cboAgency);
			this.pnlSearchCriteria.Controls.Add(this.label22);
			this.pnlSearchCriteria.Controls.Add(this.label20);
			this.pnlSearchCriteria.Controls.Add(this.label18);
			this.pnlSearchCriteria.Controls.Add(this.label16);
			this.pnlSearchCriteria.Controls.Add(this.mychkOnlineOnly);
			this.pnlSearchCriteria.Controls.Add(this.mytxtLastName);
			this.pnlSearchCriteria.Controls.Add(this.mytxtFirstName);
			this.pnlSearchCriteria.Controls.Add(this.label2);
			this.pnlSearchCriteria.Controls.Add(this.label3);
			this.pnlSearchCriteria.Controls.Add(this.mytxtUserID);
			this.pnlSearchCriteria.Controls.Add(this.label1);
			this.pnlSearchCriteria.Controls.Add(this.mybtnSearch);
			this.pnlSearchCriteria.Controls.Add(this.label10);
			this.pnlSearchCriteria.Controls.Add(this.label14);
			this.pnlSearchCriteria.Controls.Add(this.label12);
			this.pnlSearchCriteria.Controls.Add(this.mylblSearchStatus);
			this.pnlSearchCriteria.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pnlSearchCriteria.Location = new System.Drawing.Point(0, 0);
			this.pnlSearchCriteria.Name = "pnlSearchCriteria";
			this.pnlSearchCriteria.Size = new System.Drawing.Size(506, 589);
			this.pnlSearchCriteria.TabIndex = 12;
			// 
			// mylblDisciplinesSelected
			// 
			this.mylblDisciplinesSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mylblDisciplinesSelected.Location = new System.Drawing.Point(-2, 395);
			this.mylblDisciplinesSelected.Name = "mylblDisciplinesSelected";
			this.mylblDisciplinesSelected.Size = new System.Drawing.Size(112, 25);
			this.mylblDisciplinesSelected.TabIndex = 46;
			this.mylblDisciplinesSelected.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mylblSkillsSelected
			// 
			this.mylblSkillsSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mylblSkillsSelected.Location = new System.Drawing.Point(0, 292);
			this.mylblSkillsSelected.Name = "mylblSkillsSelected";
			this.mylblSkillsSelected.Size = new System.Drawing.Size(112, 25);
			this.mylblSkillsSelected.TabIndex = 45;
			this.mylblSkillsSelected.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mybtnClear
			// 
			this.mybtnClear.AlertColor = System.Drawing.Color.Red;
			this.mybtnClear.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnClear.AutoClearError = false;
			this.mybtnClear.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnClear.ButtonDownSource = null;
			this.mybtnClear.ButtonHotSource = null;
			this.mybtnClear.ButtonUpSource = null;
			this.mybtnClear.FlashAlert = false;
			this.mybtnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnClear.FullImageButton = false;
			this.mybtnClear.HotTracking = true;
			this.mybtnClear.Location = new System.Drawing.Point(266, 520);
			this.mybtnClear.Name = "mybtnClear";
			this.mybtnClear.ShowFocusRect = false;
			this.mybtnClear.Size = new System.Drawing.Size(112, 56);
			this.mybtnClear.TabIndex = 44;
			this.mybtnClear.Text = "Clear";
			this.mybtnClear.Click += new System.EventHandler(this.mybtnClear_Click);
			// 
			// c1LstDisciplines
			// 
			this.c1LstDisciplines.AddItemSeparator = ';';
			this.c1LstDisciplines.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.c1LstDisciplines.CaptionHeight = 17;
			this.c1LstDisciplines.CaptionStyle = style1;
			this.c1LstDisciplines.ColumnCaptionHeight = 17;
			this.c1LstDisciplines.ColumnFooterHeight = 17;
			this.c1LstDisciplines.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
			this.c1LstDisciplines.EvenRowStyle = style2;
			this.c1LstDisciplines.FooterStyle = style3;
			this.c1LstDisciplines.HeadingStyle = style4;
			this.c1LstDisciplines.HighLightRowStyle = style5;
			this.c1LstDisciplines.Images.Add(((System.Drawing.Image)(resources.GetObject("c1LstDisciplines.Images"))));
			this.c1LstDisciplines.ItemHeight = 15;
			this.c1LstDisciplines.Location = new System.Drawing.Point(112, 370);
			this.c1LstDisciplines.MatchEntryTimeout = ((long)(2000));
			this.c1LstDisciplines.Name = "c1LstDisciplines";
			this.c1LstDisciplines.OddRowStyle = style6;
			this.c1LstDisciplines.PartialRightColumn = false;
			this.c1LstDisciplines.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.c1LstDisciplines.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.c1LstDisciplines.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.c1LstDisciplines.SelectedStyle = style7;
			this.c1LstDisciplines.Size = new System.Drawing.Size(386, 74);
			this.c1LstDisciplines.Style = style8;
			this.c1LstDisciplines.TabIndex = 43;
			this.c1LstDisciplines.Text = "c1List1";
			this.c1LstDisciplines.SelChange += new System.ComponentModel.CancelEventHandler(this.c1LstDisciplines_SelChange);
			this.c1LstDisciplines.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1Lst_MouseMove);
			this.c1LstDisciplines.PropBag = resources.GetString("c1LstDisciplines.PropBag");
			// 
			// c1LstSkills
			// 
			this.c1LstSkills.AddItemSeparator = ';';
			this.c1LstSkills.AllowSort = false;
			this.c1LstSkills.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.c1LstSkills.CaptionHeight = 17;
			this.c1LstSkills.CaptionStyle = style9;
			this.c1LstSkills.ColumnCaptionHeight = 17;
			this.c1LstSkills.ColumnFooterHeight = 17;
			this.c1LstSkills.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
			this.c1LstSkills.EvenRowStyle = style10;
			this.c1LstSkills.FooterStyle = style11;
			this.c1LstSkills.HeadingStyle = style12;
			this.c1LstSkills.HighLightRowStyle = style13;
			this.c1LstSkills.Images.Add(((System.Drawing.Image)(resources.GetObject("c1LstSkills.Images"))));
			this.c1LstSkills.ItemHeight = 15;
			this.c1LstSkills.Location = new System.Drawing.Point(112, 266);
			this.c1LstSkills.MatchEntryTimeout = ((long)(2000));
			this.c1LstSkills.Name = "c1LstSkills";
			this.c1LstSkills.OddRowStyle = style14;
			this.c1LstSkills.PartialRightColumn = false;
			this.c1LstSkills.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.c1LstSkills.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.c1LstSkills.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.c1LstSkills.SelectedStyle = style15;
			this.c1LstSkills.Size = new System.Drawing.Size(386, 98);
			this.c1LstSkills.Style = style16;
			this.c1LstSkills.TabIndex = 42;
			this.c1LstSkills.Text = "c1List1";
			this.c1LstSkills.SelChange += new System.ComponentModel.CancelEventHandler(this.c1LstSkills_SelChange);
			this.c1LstSkills.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1Lst_MouseMove);
			this.c1LstSkills.PropBag = resources.GetString("c1LstSkills.PropBag");
			// 
			// cboLocation
			// 
			this.cboLocation.AddItemSeparator = ';';
			this.cboLocation.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboLocation.Caption = "";
			this.cboLocation.CaptionHeight = 17;
			this.cboLocation.CaptionStyle = style17;
			this.cboLocation.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboLocation.ColumnCaptionHeight = 17;
			this.cboLocation.ColumnFooterHeight = 17;
			this.cboLocation.ContentHeight = 24;
			this.cboLocation.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboLocation.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboLocation.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboLocation.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboLocation.EditorHeight = 24;
			this.cboLocation.EvenRowStyle = style18;
			this.cboLocation.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboLocation.FooterStyle = style19;
			this.cboLocation.GapHeight = 2;
			this.cboLocation.HeadingStyle = style20;
			this.cboLocation.HighLightRowStyle = style21;
			this.cboLocation.Images.Add(((System.Drawing.Image)(resources.GetObject("cboLocation.Images"))));
			this.cboLocation.ItemHeight = 15;
			this.cboLocation.Location = new System.Drawing.Point(112, 227);
			this.cboLocation.MatchEntryTimeout = ((long)(2000));
			this.cboLocation.MaxDropDownItems = ((short)(5));
			this.cboLocation.MaxLength = 32767;
			this.cboLocation.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboLocation.Name = "cboLocation";
			this.cboLocation.OddRowStyle = style22;
			this.cboLocation.PartialRightColumn = false;
			this.cboLocation.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboLocation.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboLocation.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboLocation.SelectedStyle = style23;
			this.cboLocation.Size = new System.Drawing.Size(384, 30);
			this.cboLocation.Style = style24;
			this.cboLocation.TabIndex = 6;
			this.cboLocation.PropBag = resources.GetString("cboLocation.PropBag");
			// 
			// cboState
			// 
			this.cboState.AddItemSeparator = ';';
			this.cboState.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboState.Caption = "";
			this.cboState.CaptionHeight = 17;
			this.cboState.CaptionStyle = style25;
			this.cboState.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboState.ColumnCaptionHeight = 17;
			this.cboState.ColumnFooterHeight = 17;
			this.cboState.ContentHeight = 24;
			this.cboState.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboState.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboState.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboState.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboState.EditorHeight = 24;
			this.cboState.EvenRowStyle = style26;
			this.cboState.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboState.FooterStyle = style27;
			this.cboState.GapHeight = 2;
			this.cboState.HeadingStyle = style28;
			this.cboState.HighLightRowStyle = style29;
			this.cboState.Images.Add(((System.Drawing.Image)(resources.GetObject("cboState.Images"))));
			this.cboState.ItemHeight = 15;
			this.cboState.Location = new System.Drawing.Point(112, 190);
			this.cboState.MatchEntryTimeout = ((long)(2000));
			this.cboState.MaxDropDownItems = ((short)(5));
			this.cboState.MaxLength = 32767;
			this.cboState.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboState.Name = "cboState";
			this.cboState.OddRowStyle = style30;
			this.cboState.PartialRightColumn = false;
			this.cboState.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboState.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboState.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboState.SelectedStyle = style31;
			this.cboState.Size = new System.Drawing.Size(384, 30);
			this.cboState.Style = style32;
			this.cboState.TabIndex = 5;
			this.cboState.SelectedValueChanged += new System.EventHandler(this.mycboState_SelectedIndexChanged);
			this.cboState.PropBag = resources.GetString("cboState.PropBag");
			// 
			// cboUnit
			// 
			this.cboUnit.AddItemSeparator = ';';
			this.cboUnit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboUnit.Caption = "";
			this.cboUnit.CaptionHeight = 17;
			this.cboUnit.CaptionStyle = style33;
			this.cboUnit.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboUnit.ColumnCaptionHeight = 17;
			this.cboUnit.ColumnFooterHeight = 17;
			this.cboUnit.ContentHeight = 24;
			this.cboUnit.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboUnit.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboUnit.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboUnit.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboUnit.EditorHeight = 24;
			this.cboUnit.EvenRowStyle = style34;
			this.cboUnit.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboUnit.FooterStyle = style35;
			this.cboUnit.GapHeight = 2;
			this.cboUnit.HeadingStyle = style36;
			this.cboUnit.HighLightRowStyle = style37;
			this.cboUnit.Images.Add(((System.Drawing.Image)(resources.GetObject("cboUnit.Images"))));
			this.cboUnit.ItemHeight = 15;
			this.cboUnit.Location = new System.Drawing.Point(112, 153);
			this.cboUnit.MatchEntryTimeout = ((long)(2000));
			this.cboUnit.MaxDropDownItems = ((short)(5));
			this.cboUnit.MaxLength = 32767;
			this.cboUnit.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboUnit.Name = "cboUnit";
			this.cboUnit.OddRowStyle = style38;
			this.cboUnit.PartialRightColumn = false;
			this.cboUnit.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboUnit.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboUnit.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboUnit.SelectedStyle = style39;
			this.cboUnit.Size = new System.Drawing.Size(384, 30);
			this.cboUnit.Style = style40;
			this.cboUnit.TabIndex = 4;
			this.cboUnit.PropBag = resources.GetString("cboUnit.PropBag");
			// 
			// cboAgency
			// 
			this.cboAgency.AddItemSeparator = ';';
			this.cboAgency.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.cboAgency.Caption = "";
			this.cboAgency.CaptionHeight = 17;
			this.cboAgency.CaptionStyle = style41;
			this.cboAgency.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboAgency.ColumnCaptionHeight = 17;
			this.cboAgency.ColumnFooterHeight = 17;
			this.cboAgency.ContentHeight = 24;
			this.cboAgency.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboAgency.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboAgency.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboAgency.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboAgency.EditorHeight = 24;
			this.cboAgency.EvenRowStyle = style42;
			this.cboAgency.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboAgency.FooterStyle = style43;
			this.cboAgency.GapHeight = 2;
			this.cboAgency.HeadingStyle = style44;
			this.cboAgency.HighLightRowStyle = style45;
			this.cboAgency.Images.Add(((System.Drawing.Image)(resources.GetObject("cboAgency.Images"))));
			this.cboAgency.ItemHeight = 15;
			this.cboAgency.Location = new System.Drawing.Point(112, 116);
			this.cboAgency.MatchEntryTimeout = ((long)(2000));
			this.cboAgency.MaxDropDownItems = ((short)(5));
			this.cboAgency.MaxLength = 32767;
			this.cboAgency.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboAgency.Name = "cboAgency";
			this.cboAgency.OddRowStyle = style46;
			this.cboAgency.PartialRightColumn = false;
			this.cboAgency.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboAgency.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboAgency.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboAgency.SelectedStyle = style47;
			this.cboAgency.Size = new System.Drawing.Size(384, 30);
			this.cboAgency.Style = style48;
			this.cboAgency.TabIndex = 3;
			this.cboAgency.SelectedValueChanged += new System.EventHandler(this.mycboAgency_SelectedIndexChanged);
			this.cboAgency.PropBag = resources.GetString("cboAgency.PropBag");
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label22.Location = new System.Drawing.Point(0, 230);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(112, 25);
			this.label22.TabIndex = 41;
			this.label22.Text = "Location:";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label20
			// 
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label20.Location = new System.Drawing.Point(0, 193);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(112, 25);
			this.label20.TabIndex = 40;
			this.label20.Text = "State:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label18.Location = new System.Drawing.Point(0, 156);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(112, 25);
			this.label18.TabIndex = 39;
			this.label18.Text = "Unit:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(0, 119);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(112, 25);
			this.label16.TabIndex = 38;
			this.label16.Text = "Agency:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mychkOnlineOnly
			// 
			this.mychkOnlineOnly.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.mychkOnlineOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mychkOnlineOnly.Location = new System.Drawing.Point(16, 524);
			this.mychkOnlineOnly.Name = "mychkOnlineOnly";
			this.mychkOnlineOnly.Size = new System.Drawing.Size(248, 40);
			this.mychkOnlineOnly.TabIndex = 9;
			this.mychkOnlineOnly.Text = "Show online users only";
			// 
			// mytxtLastName
			// 
			this.mytxtLastName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mytxtLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mytxtLastName.Location = new System.Drawing.Point(112, 8);
			this.mytxtLastName.Name = "mytxtLastName";
			this.mytxtLastName.Size = new System.Drawing.Size(384, 29);
			this.mytxtLastName.TabIndex = 0;
			// 
			// mytxtFirstName
			// 
			this.mytxtFirstName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mytxtFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mytxtFirstName.Location = new System.Drawing.Point(112, 44);
			this.mytxtFirstName.Name = "mytxtFirstName";
			this.mytxtFirstName.Size = new System.Drawing.Size(384, 29);
			this.mytxtFirstName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(0, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 25);
			this.label2.TabIndex = 16;
			this.label2.Text = "First Name:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(0, 82);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 25);
			this.label3.TabIndex = 17;
			this.label3.Text = "User ID:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mytxtUserID
			// 
			this.mytxtUserID.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mytxtUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mytxtUserID.Location = new System.Drawing.Point(112, 80);
			this.mytxtUserID.Name = "mytxtUserID";
			this.mytxtUserID.Size = new System.Drawing.Size(384, 29);
			this.mytxtUserID.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 25);
			this.label1.TabIndex = 14;
			this.label1.Text = "Last Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mybtnSearch
			// 
			this.mybtnSearch.AlertColor = System.Drawing.Color.Red;
			this.mybtnSearch.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnSearch.AutoClearError = false;
			this.mybtnSearch.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnSearch.ButtonDownSource = null;
			this.mybtnSearch.ButtonHotSource = null;
			this.mybtnSearch.ButtonUpSource = null;
			this.mybtnSearch.FlashAlert = false;
			this.mybtnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnSearch.FullImageButton = false;
			this.mybtnSearch.HotTracking = true;
			this.mybtnSearch.Location = new System.Drawing.Point(384, 520);
			this.mybtnSearch.Name = "mybtnSearch";
			this.mybtnSearch.ShowFocusRect = false;
			this.mybtnSearch.Size = new System.Drawing.Size(112, 56);
			this.mybtnSearch.TabIndex = 10;
			this.mybtnSearch.Text = "Search";
			this.mybtnSearch.Click += new System.EventHandler(this.mybtnSearch_Click);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(-2, 370);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(112, 25);
			this.label10.TabIndex = 36;
			this.label10.Text = "Discipline:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(0, 267);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(112, 25);
			this.label14.TabIndex = 37;
			this.label14.Text = "Skill:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(8, 272);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(489, 32);
			this.label12.TabIndex = 3;
			this.label12.Text = "Hold down control key to select multiple skills or disciplines.";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label12.Visible = false;
			// 
			// mylblSearchStatus
			// 
			this.mylblSearchStatus.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.mylblSearchStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mylblSearchStatus.Location = new System.Drawing.Point(16, 470);
			this.mylblSearchStatus.Name = "mylblSearchStatus";
			this.mylblSearchStatus.Size = new System.Drawing.Size(482, 37);
			this.mylblSearchStatus.TabIndex = 27;
			this.mylblSearchStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// c1dtpResults
			// 
			this.c1dtpResults.CaptionText = "Results";
			this.c1dtpResults.Controls.Add(this.cmdAddToContacts);
			this.c1dtpResults.Controls.Add(this.cmdIm);
			this.c1dtpResults.Controls.Add(this.cmdProfile);
			this.c1dtpResults.Controls.Add(this.pnlSearchResults);
			this.c1dtpResults.Location = new System.Drawing.Point(1, 34);
			this.c1dtpResults.Name = "c1dtpResults";
			this.c1dtpResults.Size = new System.Drawing.Size(506, 588);
			this.c1dtpResults.TabIndex = 1;
			this.c1dtpResults.Text = "Results";
			this.c1dtpResults.Leave += new System.EventHandler(this.c1dtpResults_Leave);
			// 
			// cmdAddToContacts
			// 
			this.cmdAddToContacts.AlertColor = System.Drawing.Color.Red;
			this.cmdAddToContacts.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdAddToContacts.AutoClearError = false;
			this.cmdAddToContacts.BackColor = System.Drawing.SystemColors.Control;
			this.cmdAddToContacts.ButtonDownSource = null;
			this.cmdAddToContacts.ButtonHotSource = null;
			this.cmdAddToContacts.ButtonUpSource = null;
			this.cmdAddToContacts.Enabled = false;
			this.cmdAddToContacts.FlashAlert = false;
			this.cmdAddToContacts.FullImageButton = false;
			this.cmdAddToContacts.HotTracking = true;
			this.cmdAddToContacts.Location = new System.Drawing.Point(341, 439);
			this.cmdAddToContacts.Name = "cmdAddToContacts";
			this.cmdAddToContacts.ShowFocusRect = false;
			this.cmdAddToContacts.Size = new System.Drawing.Size(112, 56);
			this.cmdAddToContacts.TabIndex = 5;
			this.cmdAddToContacts.Text = "Add To Contacts";
			this.cmdAddToContacts.Click += new System.EventHandler(this.cmdAddToContacts_Click);
			// 
			// cmdIm
			// 
			this.cmdIm.AlertColor = System.Drawing.Color.Red;
			this.cmdIm.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdIm.AutoClearError = false;
			this.cmdIm.BackColor = System.Drawing.SystemColors.Control;
			this.cmdIm.ButtonDownSource = null;
			this.cmdIm.ButtonHotSource = null;
			this.cmdIm.ButtonUpSource = null;
			this.cmdIm.Enabled = false;
			this.cmdIm.FlashAlert = false;
			this.cmdIm.FullImageButton = false;
			this.cmdIm.HotTracking = true;
			this.cmdIm.Location = new System.Drawing.Point(61, 439);
			this.cmdIm.Name = "cmdIm";
			this.cmdIm.ShowFocusRect = false;
			this.cmdIm.Size = new System.Drawing.Size(112, 56);
			this.cmdIm.TabIndex = 3;
			this.cmdIm.Text = "IM";
			this.cmdIm.Click += new System.EventHandler(this.cmdIm_Click);
			// 
			// cmdProfile
			// 
			this.cmdProfile.AlertColor = System.Drawing.Color.Red;
			this.cmdProfile.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdProfile.AutoClearError = false;
			this.cmdProfile.BackColor = System.Drawing.SystemColors.Control;
			this.cmdProfile.ButtonDownSource = null;
			this.cmdProfile.ButtonHotSource = null;
			this.cmdProfile.ButtonUpSource = null;
			this.cmdProfile.Enabled = false;
			this.cmdProfile.FlashAlert = false;
			this.cmdProfile.FullImageButton = false;
			this.cmdProfile.HotTracking = true;
			this.cmdProfile.Location = new System.Drawing.Point(201, 439);
			this.cmdProfile.Name = "cmdProfile";
			this.cmdProfile.ShowFocusRect = false;
			this.cmdProfile.Size = new System.Drawing.Size(112, 56);
			this.cmdProfile.TabIndex = 4;
			this.cmdProfile.Text = "Profile";
			this.cmdProfile.Click += new System.EventHandler(this.cmdProfile_Click);
			// 
			// pnlSearchResults
			// 
			this.pnlSearchResults.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pnlSearchResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlSearchResults.Controls.Add(this.ctrUserSearchListing);
			this.pnlSearchResults.Location = new System.Drawing.Point(8, 8);
			this.pnlSearchResults.Name = "pnlSearchResults";
			this.pnlSearchResults.Size = new System.Drawing.Size(489, 410);
			this.pnlSearchResults.TabIndex = 6;
			// 
			// ctrUserSearchListing
			// 
			this.ctrUserSearchListing.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.ctrUserSearchListing.EnableToolTip = true;
			this.ctrUserSearchListing.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrUserSearchListing.IncludeLocation = false;
			this.ctrUserSearchListing.Location = new System.Drawing.Point(0, 0);
			this.ctrUserSearchListing.MultiSelectMode = true;
			this.ctrUserSearchListing.Name = "ctrUserSearchListing";
			this.ctrUserSearchListing.ShowOfflineUsers = true;
			this.ctrUserSearchListing.SideBarStyle = false;
			this.ctrUserSearchListing.Size = new System.Drawing.Size(485, 408);
			this.ctrUserSearchListing.TabIndex = 0;
			this.ctrUserSearchListing.PresenceFieldClicked += new UserListingControl.PresenceFieldClickedEventHandler(this.ctrUserSearchListing_PresenceFieldClicked);
			this.ctrUserSearchListing.ProfileFieldDoubleClicked += new UserListingControl.ProfileFieldDoubleClickedEventHandler(this.ctrUserSearchListing_ProfileFieldDoubleClicked);
			// 
			// c1dtpProfile
			// 
			this.c1dtpProfile.CaptionText = "Profile";
			this.c1dtpProfile.Controls.Add(this.myProfilePanel);
			this.c1dtpProfile.Location = new System.Drawing.Point(1, 34);
			this.c1dtpProfile.Name = "c1dtpProfile";
			this.c1dtpProfile.Size = new System.Drawing.Size(506, 588);
			this.c1dtpProfile.TabIndex = 2;
			this.c1dtpProfile.Text = "Profile";
			// 
			// myProfilePanel
			// 
			this.myProfilePanel.Controls.Add(this.c1DockingTabProfile);
			this.myProfilePanel.Controls.Add(this.cmdProfileIM);
			this.myProfilePanel.Controls.Add(this.cmdProfileAddToContacts);
			this.myProfilePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myProfilePanel.Location = new System.Drawing.Point(0, 0);
			this.myProfilePanel.Name = "myProfilePanel";
			this.myProfilePanel.Size = new System.Drawing.Size(506, 588);
			this.myProfilePanel.TabIndex = 26;
			// 
			// c1DockingTabProfile
			// 
			this.c1DockingTabProfile.Controls.Add(this.c1dtpProfileUser);
			this.c1DockingTabProfile.Controls.Add(this.c1dtpProfileAgency);
			this.c1DockingTabProfile.Location = new System.Drawing.Point(3, 3);
			this.c1DockingTabProfile.Name = "c1DockingTabProfile";
			this.c1DockingTabProfile.SelectedIndex = 0;
			this.c1DockingTabProfile.Size = new System.Drawing.Size(500, 494);
			this.c1DockingTabProfile.TabIndex = 30;
			// 
			// c1dtpProfileUser
			// 
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhoneOtherExt);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhone247Ext);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhoneWorkExt);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhoneIDEN);
			this.c1dtpProfileUser.Controls.Add(this.label47);
			this.c1dtpProfileUser.Controls.Add(this.lblProfileCurUnit);
			this.c1dtpProfileUser.Controls.Add(this.label66);
			this.c1dtpProfileUser.Controls.Add(this.label9);
			this.c1dtpProfileUser.Controls.Add(this.lblProfileEmail);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhoneOtherCarrier);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhone247Carrier);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhoneMobileCarrier);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhoneWorkCarrier);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhoneOther);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhone247);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhoneMobile);
			this.c1dtpProfileUser.Controls.Add(this.label52);
			this.c1dtpProfileUser.Controls.Add(this.label53);
			this.c1dtpProfileUser.Controls.Add(this.panel1);
			this.c1dtpProfileUser.Controls.Add(this.label54);
			this.c1dtpProfileUser.Controls.Add(this.panel2);
			this.c1dtpProfileUser.Controls.Add(this.label55);
			this.c1dtpProfileUser.Controls.Add(this.lblProfilePhoneWork);
			this.c1dtpProfileUser.Controls.Add(this.label46);
			this.c1dtpProfileUser.Controls.Add(this.label48);
			this.c1dtpProfileUser.Controls.Add(this.label49);
			this.c1dtpProfileUser.Controls.Add(this.label50);
			this.c1dtpProfileUser.Controls.Add(this.label45);
			this.c1dtpProfileUser.Controls.Add(this.lblProfileUserRank);
			this.c1dtpProfileUser.Controls.Add(this.label28);
			this.c1dtpProfileUser.Controls.Add(this.label27);
			this.c1dtpProfileUser.Controls.Add(this.lblProfileName);
			this.c1dtpProfileUser.Controls.Add(this.lblProfileSkills);
			this.c1dtpProfileUser.Controls.Add(this.lblProfileCurLocation);
			this.c1dtpProfileUser.Controls.Add(this.lblProfileUserID);
			this.c1dtpProfileUser.Controls.Add(this.label13);
			this.c1dtpProfileUser.Controls.Add(this.label11);
			this.c1dtpProfileUser.Controls.Add(this.label63);
			this.c1dtpProfileUser.Controls.Add(this.label64);
			this.c1dtpProfileUser.Controls.Add(this.label65);
			this.c1dtpProfileUser.Location = new System.Drawing.Point(1, 34);
			this.c1dtpProfileUser.Name = "c1dtpProfileUser";
			this.c1dtpProfileUser.Size = new System.Drawing.Size(498, 459);
			this.c1dtpProfileUser.TabIndex = 0;
			this.c1dtpProfileUser.Text = "User Profile";
			// 
			// lblProfilePhoneOtherExt
			// 
			this.lblProfilePhoneOtherExt.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhoneOtherExt.AutoEllipsis = true;
			this.lblProfilePhoneOtherExt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhoneOtherExt.Location = new System.Drawing.Point(234, 192);
			this.lblProfilePhoneOtherExt.Name = "lblProfilePhoneOtherExt";
			this.lblProfilePhoneOtherExt.Size = new System.Drawing.Size(56, 26);
			this.lblProfilePhoneOtherExt.TabIndex = 98;
			this.lblProfilePhoneOtherExt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhoneOtherExt.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhone247Ext
			// 
			this.lblProfilePhone247Ext.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhone247Ext.AutoEllipsis = true;
			this.lblProfilePhone247Ext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhone247Ext.Location = new System.Drawing.Point(234, 161);
			this.lblProfilePhone247Ext.Name = "lblProfilePhone247Ext";
			this.lblProfilePhone247Ext.Size = new System.Drawing.Size(56, 26);
			this.lblProfilePhone247Ext.TabIndex = 97;
			this.lblProfilePhone247Ext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhone247Ext.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhoneWorkExt
			// 
			this.lblProfilePhoneWorkExt.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhoneWorkExt.AutoEllipsis = true;
			this.lblProfilePhoneWorkExt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhoneWorkExt.Location = new System.Drawing.Point(234, 130);
			this.lblProfilePhoneWorkExt.Name = "lblProfilePhoneWorkExt";
			this.lblProfilePhoneWorkExt.Size = new System.Drawing.Size(56, 26);
			this.lblProfilePhoneWorkExt.TabIndex = 95;
			this.lblProfilePhoneWorkExt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhoneWorkExt.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhoneIDEN
			// 
			this.lblProfilePhoneIDEN.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhoneIDEN.AutoEllipsis = true;
			this.lblProfilePhoneIDEN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhoneIDEN.Location = new System.Drawing.Point(64, 254);
			this.lblProfilePhoneIDEN.Name = "lblProfilePhoneIDEN";
			this.lblProfilePhoneIDEN.Size = new System.Drawing.Size(430, 25);
			this.lblProfilePhoneIDEN.TabIndex = 93;
			this.lblProfilePhoneIDEN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhoneIDEN.Click += new System.EventHandler(this.LabelClick);
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(5, 255);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(63, 24);
			this.label47.TabIndex = 92;
			this.label47.Text = "Direct:";
			this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProfileCurUnit
			// 
			this.lblProfileCurUnit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfileCurUnit.AutoEllipsis = true;
			this.lblProfileCurUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileCurUnit.Location = new System.Drawing.Point(136, 366);
			this.lblProfileCurUnit.Name = "lblProfileCurUnit";
			this.lblProfileCurUnit.Size = new System.Drawing.Size(358, 25);
			this.lblProfileCurUnit.TabIndex = 91;
			this.lblProfileCurUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfileCurUnit.Click += new System.EventHandler(this.LabelClick);
			// 
			// label66
			// 
			this.label66.AutoSize = true;
			this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label66.Location = new System.Drawing.Point(15, 366);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(114, 24);
			this.label66.TabIndex = 90;
			this.label66.Text = "Current Unit:";
			this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(6, 292);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(62, 24);
			this.label9.TabIndex = 89;
			this.label9.Text = "Email:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblProfileEmail
			// 
			this.lblProfileEmail.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfileEmail.AutoEllipsis = true;
			this.lblProfileEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileEmail.Location = new System.Drawing.Point(136, 292);
			this.lblProfileEmail.Name = "lblProfileEmail";
			this.lblProfileEmail.Size = new System.Drawing.Size(358, 25);
			this.lblProfileEmail.TabIndex = 88;
			this.lblProfileEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfileEmail.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhoneOtherCarrier
			// 
			this.lblProfilePhoneOtherCarrier.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhoneOtherCarrier.AutoEllipsis = true;
			this.lblProfilePhoneOtherCarrier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhoneOtherCarrier.Location = new System.Drawing.Point(374, 193);
			this.lblProfilePhoneOtherCarrier.Name = "lblProfilePhoneOtherCarrier";
			this.lblProfilePhoneOtherCarrier.Size = new System.Drawing.Size(120, 25);
			this.lblProfilePhoneOtherCarrier.TabIndex = 87;
			this.lblProfilePhoneOtherCarrier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhoneOtherCarrier.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhone247Carrier
			// 
			this.lblProfilePhone247Carrier.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhone247Carrier.AutoEllipsis = true;
			this.lblProfilePhone247Carrier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhone247Carrier.Location = new System.Drawing.Point(374, 162);
			this.lblProfilePhone247Carrier.Name = "lblProfilePhone247Carrier";
			this.lblProfilePhone247Carrier.Size = new System.Drawing.Size(120, 25);
			this.lblProfilePhone247Carrier.TabIndex = 85;
			this.lblProfilePhone247Carrier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhone247Carrier.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhoneMobileCarrier
			// 
			this.lblProfilePhoneMobileCarrier.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhoneMobileCarrier.AutoEllipsis = true;
			this.lblProfilePhoneMobileCarrier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhoneMobileCarrier.Location = new System.Drawing.Point(374, 223);
			this.lblProfilePhoneMobileCarrier.Name = "lblProfilePhoneMobileCarrier";
			this.lblProfilePhoneMobileCarrier.Size = new System.Drawing.Size(120, 25);
			this.lblProfilePhoneMobileCarrier.TabIndex = 84;
			this.lblProfilePhoneMobileCarrier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhoneMobileCarrier.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhoneWorkCarrier
			// 
			this.lblProfilePhoneWorkCarrier.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhoneWorkCarrier.AutoEllipsis = true;
			this.lblProfilePhoneWorkCarrier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhoneWorkCarrier.Location = new System.Drawing.Point(374, 131);
			this.lblProfilePhoneWorkCarrier.Name = "lblProfilePhoneWorkCarrier";
			this.lblProfilePhoneWorkCarrier.Size = new System.Drawing.Size(120, 25);
			this.lblProfilePhoneWorkCarrier.TabIndex = 83;
			this.lblProfilePhoneWorkCarrier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhoneWorkCarrier.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhoneOther
			// 
			this.lblProfilePhoneOther.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhoneOther.AutoEllipsis = true;
			this.lblProfilePhoneOther.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhoneOther.Location = new System.Drawing.Point(64, 193);
			this.lblProfilePhoneOther.Name = "lblProfilePhoneOther";
			this.lblProfilePhoneOther.Size = new System.Drawing.Size(154, 25);
			this.lblProfilePhoneOther.TabIndex = 82;
			this.lblProfilePhoneOther.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhoneOther.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhone247
			// 
			this.lblProfilePhone247.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhone247.AutoEllipsis = true;
			this.lblProfilePhone247.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhone247.Location = new System.Drawing.Point(64, 162);
			this.lblProfilePhone247.Name = "lblProfilePhone247";
			this.lblProfilePhone247.Size = new System.Drawing.Size(154, 25);
			this.lblProfilePhone247.TabIndex = 80;
			this.lblProfilePhone247.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhone247.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfilePhoneMobile
			// 
			this.lblProfilePhoneMobile.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhoneMobile.AutoEllipsis = true;
			this.lblProfilePhoneMobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhoneMobile.Location = new System.Drawing.Point(64, 223);
			this.lblProfilePhoneMobile.Name = "lblProfilePhoneMobile";
			this.lblProfilePhoneMobile.Size = new System.Drawing.Size(154, 25);
			this.lblProfilePhoneMobile.TabIndex = 79;
			this.lblProfilePhoneMobile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhoneMobile.Click += new System.EventHandler(this.LabelClick);
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(397, 103);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(66, 24);
			this.label52.TabIndex = 78;
			this.label52.Text = "Carrier";
			this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(332, 103);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(50, 24);
			this.label53.TabIndex = 77;
			this.label53.Text = "SMS";
			this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel1
			// 
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panel1.Controls.Add(this.chkProfileOtherText);
			this.panel1.Controls.Add(this.chkProfile247Text);
			this.panel1.Controls.Add(this.chkProfileMobileText);
			this.panel1.Controls.Add(this.chkProfileWorkText);
			this.panel1.Enabled = false;
			this.panel1.Location = new System.Drawing.Point(336, 129);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(26, 120);
			this.panel1.TabIndex = 76;
			// 
			// chkProfileOtherText
			// 
			this.chkProfileOtherText.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkProfileOtherText.Location = new System.Drawing.Point(6, 66);
			this.chkProfileOtherText.Name = "chkProfileOtherText";
			this.chkProfileOtherText.Size = new System.Drawing.Size(17, 21);
			this.chkProfileOtherText.TabIndex = 4;
			this.chkProfileOtherText.UseVisualStyleBackColor = true;
			// 
			// chkProfile247Text
			// 
			this.chkProfile247Text.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkProfile247Text.Location = new System.Drawing.Point(6, 36);
			this.chkProfile247Text.Name = "chkProfile247Text";
			this.chkProfile247Text.Size = new System.Drawing.Size(17, 21);
			this.chkProfile247Text.TabIndex = 2;
			this.chkProfile247Text.UseVisualStyleBackColor = true;
			// 
			// chkProfileMobileText
			// 
			this.chkProfileMobileText.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkProfileMobileText.Location = new System.Drawing.Point(6, 96);
			this.chkProfileMobileText.Name = "chkProfileMobileText";
			this.chkProfileMobileText.Size = new System.Drawing.Size(17, 21);
			this.chkProfileMobileText.TabIndex = 1;
			this.chkProfileMobileText.UseVisualStyleBackColor = true;
			// 
			// chkProfileWorkText
			// 
			this.chkProfileWorkText.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkProfileWorkText.Location = new System.Drawing.Point(6, 6);
			this.chkProfileWorkText.Name = "chkProfileWorkText";
			this.chkProfileWorkText.Size = new System.Drawing.Size(17, 21);
			this.chkProfileWorkText.TabIndex = 0;
			this.chkProfileWorkText.UseVisualStyleBackColor = true;
			// 
			// label54
			// 
			this.label54.Location = new System.Drawing.Point(90, 103);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(83, 24);
			this.label54.TabIndex = 75;
			this.label54.Text = "Number";
			this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel2
			// 
			this.panel2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panel2.Controls.Add(this.optProfilePrimOther);
			this.panel2.Controls.Add(this.optProfilePrim247);
			this.panel2.Controls.Add(this.optProfilePrimMobile);
			this.panel2.Controls.Add(this.optProfilePrimWork);
			this.panel2.Enabled = false;
			this.panel2.Location = new System.Drawing.Point(295, 129);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(24, 120);
			this.panel2.TabIndex = 73;
			// 
			// optProfilePrimOther
			// 
			this.optProfilePrimOther.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.optProfilePrimOther.Location = new System.Drawing.Point(3, 61);
			this.optProfilePrimOther.Name = "optProfilePrimOther";
			this.optProfilePrimOther.Size = new System.Drawing.Size(17, 28);
			this.optProfilePrimOther.TabIndex = 4;
			this.optProfilePrimOther.TabStop = true;
			this.optProfilePrimOther.UseVisualStyleBackColor = true;
			// 
			// optProfilePrim247
			// 
			this.optProfilePrim247.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.optProfilePrim247.Location = new System.Drawing.Point(3, 32);
			this.optProfilePrim247.Name = "optProfilePrim247";
			this.optProfilePrim247.Size = new System.Drawing.Size(17, 28);
			this.optProfilePrim247.TabIndex = 2;
			this.optProfilePrim247.TabStop = true;
			this.optProfilePrim247.UseVisualStyleBackColor = true;
			// 
			// optProfilePrimMobile
			// 
			this.optProfilePrimMobile.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.optProfilePrimMobile.Location = new System.Drawing.Point(3, 91);
			this.optProfilePrimMobile.Name = "optProfilePrimMobile";
			this.optProfilePrimMobile.Size = new System.Drawing.Size(17, 28);
			this.optProfilePrimMobile.TabIndex = 1;
			this.optProfilePrimMobile.TabStop = true;
			this.optProfilePrimMobile.UseVisualStyleBackColor = true;
			// 
			// optProfilePrimWork
			// 
			this.optProfilePrimWork.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.optProfilePrimWork.Location = new System.Drawing.Point(3, 1);
			this.optProfilePrimWork.Name = "optProfilePrimWork";
			this.optProfilePrimWork.Size = new System.Drawing.Size(17, 28);
			this.optProfilePrimWork.TabIndex = 0;
			this.optProfilePrimWork.TabStop = true;
			this.optProfilePrimWork.Tag = "work";
			this.optProfilePrimWork.UseVisualStyleBackColor = true;
			// 
			// label55
			// 
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(287, 103);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(51, 24);
			this.label55.TabIndex = 74;
			this.label55.Text = "Main";
			this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProfilePhoneWork
			// 
			this.lblProfilePhoneWork.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfilePhoneWork.AutoEllipsis = true;
			this.lblProfilePhoneWork.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfilePhoneWork.Location = new System.Drawing.Point(64, 131);
			this.lblProfilePhoneWork.Name = "lblProfilePhoneWork";
			this.lblProfilePhoneWork.Size = new System.Drawing.Size(154, 25);
			this.lblProfilePhoneWork.TabIndex = 72;
			this.lblProfilePhoneWork.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfilePhoneWork.Click += new System.EventHandler(this.LabelClick);
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(6, 194);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(62, 24);
			this.label46.TabIndex = 71;
			this.label46.Text = "Other:";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(18, 163);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(50, 24);
			this.label48.TabIndex = 69;
			this.label48.Text = "24/7:";
			this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(-4, 223);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(72, 24);
			this.label49.TabIndex = 68;
			this.label49.Text = "Mobile:";
			this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(9, 131);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(59, 24);
			this.label50.TabIndex = 67;
			this.label50.Text = "Work:";
			this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label45.Location = new System.Drawing.Point(71, 73);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(58, 24);
			this.label45.TabIndex = 66;
			this.label45.Text = "Rank:";
			this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProfileUserRank
			// 
			this.lblProfileUserRank.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfileUserRank.AutoEllipsis = true;
			this.lblProfileUserRank.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileUserRank.Location = new System.Drawing.Point(136, 72);
			this.lblProfileUserRank.Name = "lblProfileUserRank";
			this.lblProfileUserRank.Size = new System.Drawing.Size(358, 25);
			this.lblProfileUserRank.TabIndex = 65;
			this.lblProfileUserRank.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfileUserRank.Click += new System.EventHandler(this.LabelClick);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label28.Location = new System.Drawing.Point(53, 43);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(76, 24);
			this.label28.TabIndex = 64;
			this.label28.Text = "User ID:";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label27.Location = new System.Drawing.Point(63, 13);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(66, 24);
			this.label27.TabIndex = 63;
			this.label27.Text = "Name:";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProfileName
			// 
			this.lblProfileName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfileName.AutoEllipsis = true;
			this.lblProfileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileName.Location = new System.Drawing.Point(136, 12);
			this.lblProfileName.Name = "lblProfileName";
			this.lblProfileName.Size = new System.Drawing.Size(358, 25);
			this.lblProfileName.TabIndex = 58;
			this.lblProfileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfileName.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfileSkills
			// 
			this.lblProfileSkills.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfileSkills.AutoEllipsis = true;
			this.lblProfileSkills.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileSkills.Location = new System.Drawing.Point(136, 398);
			this.lblProfileSkills.Name = "lblProfileSkills";
			this.lblProfileSkills.Size = new System.Drawing.Size(358, 56);
			this.lblProfileSkills.TabIndex = 61;
			this.lblProfileSkills.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfileSkills.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfileCurLocation
			// 
			this.lblProfileCurLocation.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfileCurLocation.AutoEllipsis = true;
			this.lblProfileCurLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileCurLocation.Location = new System.Drawing.Point(136, 334);
			this.lblProfileCurLocation.Name = "lblProfileCurLocation";
			this.lblProfileCurLocation.Size = new System.Drawing.Size(358, 25);
			this.lblProfileCurLocation.TabIndex = 60;
			this.lblProfileCurLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfileCurLocation.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblProfileUserID
			// 
			this.lblProfileUserID.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfileUserID.AutoEllipsis = true;
			this.lblProfileUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileUserID.Location = new System.Drawing.Point(136, 42);
			this.lblProfileUserID.Name = "lblProfileUserID";
			this.lblProfileUserID.Size = new System.Drawing.Size(358, 25);
			this.lblProfileUserID.TabIndex = 57;
			this.lblProfileUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProfileUserID.Click += new System.EventHandler(this.LabelClick);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(72, 399);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(57, 24);
			this.label13.TabIndex = 55;
			this.label13.Text = "Skills:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(3, 334);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(126, 24);
			this.label11.TabIndex = 54;
			this.label11.Text = "Cur. Location:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label63
			// 
			this.label63.AutoSize = true;
			this.label63.Location = new System.Drawing.Point(217, 130);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(20, 24);
			this.label63.TabIndex = 141;
			this.label63.Text = "x";
			this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label64
			// 
			this.label64.AutoSize = true;
			this.label64.Location = new System.Drawing.Point(217, 192);
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size(20, 24);
			this.label64.TabIndex = 143;
			this.label64.Text = "x";
			this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label65
			// 
			this.label65.AutoSize = true;
			this.label65.Location = new System.Drawing.Point(217, 161);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(20, 24);
			this.label65.TabIndex = 142;
			this.label65.Text = "x";
			this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// c1dtpProfileAgency
			// 
			this.c1dtpProfileAgency.Controls.Add(this.lblGroups);
			this.c1dtpProfileAgency.Controls.Add(this.label23);
			this.c1dtpProfileAgency.Controls.Add(this.lblProfileAgencyAffiliation);
			this.c1dtpProfileAgency.Controls.Add(this.label19);
			this.c1dtpProfileAgency.Controls.Add(this.lblProfileAgencyShortName);
			this.c1dtpProfileAgency.Controls.Add(this.label17);
			this.c1dtpProfileAgency.Location = new System.Drawing.Point(1, 34);
			this.c1dtpProfileAgency.Name = "c1dtpProfileAgency";
			this.c1dtpProfileAgency.Size = new System.Drawing.Size(498, 459);
			this.c1dtpProfileAgency.TabIndex = 1;
			this.c1dtpProfileAgency.Text = "Agency";
			// 
			// lblGroups
			// 
			this.lblGroups.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblGroups.AutoEllipsis = true;
			this.lblGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblGroups.Location = new System.Drawing.Point(239, 100);
			this.lblGroups.Name = "lblGroups";
			this.lblGroups.Size = new System.Drawing.Size(249, 89);
			this.lblGroups.TabIndex = 51;
			this.lblGroups.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblGroups.Visible = false;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(12, 100);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(228, 25);
			this.label23.TabIndex = 50;
			this.label23.Text = "Groups:";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label23.Visible = false;
			// 
			// lblProfileAgencyAffiliation
			// 
			this.lblProfileAgencyAffiliation.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfileAgencyAffiliation.AutoEllipsis = true;
			this.lblProfileAgencyAffiliation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileAgencyAffiliation.Location = new System.Drawing.Point(239, 21);
			this.lblProfileAgencyAffiliation.Name = "lblProfileAgencyAffiliation";
			this.lblProfileAgencyAffiliation.Size = new System.Drawing.Size(249, 25);
			this.lblProfileAgencyAffiliation.TabIndex = 47;
			this.lblProfileAgencyAffiliation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(12, 21);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(228, 25);
			this.label19.TabIndex = 46;
			this.label19.Text = "Agency Affiliation:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProfileAgencyShortName
			// 
			this.lblProfileAgencyShortName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblProfileAgencyShortName.AutoEllipsis = true;
			this.lblProfileAgencyShortName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblProfileAgencyShortName.Location = new System.Drawing.Point(239, 61);
			this.lblProfileAgencyShortName.Name = "lblProfileAgencyShortName";
			this.lblProfileAgencyShortName.Size = new System.Drawing.Size(249, 25);
			this.lblProfileAgencyShortName.TabIndex = 45;
			this.lblProfileAgencyShortName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(12, 61);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(228, 25);
			this.label17.TabIndex = 44;
			this.label17.Text = "Agency Short Name:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmdProfileIM
			// 
			this.cmdProfileIM.AlertColor = System.Drawing.Color.Red;
			this.cmdProfileIM.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdProfileIM.AutoClearError = false;
			this.cmdProfileIM.BackColor = System.Drawing.SystemColors.Control;
			this.cmdProfileIM.ButtonDownSource = null;
			this.cmdProfileIM.ButtonHotSource = null;
			this.cmdProfileIM.ButtonUpSource = null;
			this.cmdProfileIM.FlashAlert = false;
			this.cmdProfileIM.FullImageButton = false;
			this.cmdProfileIM.HotTracking = true;
			this.cmdProfileIM.Location = new System.Drawing.Point(172, 529);
			this.cmdProfileIM.Name = "cmdProfileIM";
			this.cmdProfileIM.ShowFocusRect = false;
			this.cmdProfileIM.Size = new System.Drawing.Size(112, 56);
			this.cmdProfileIM.TabIndex = 29;
			this.cmdProfileIM.Text = "IM";
			this.cmdProfileIM.Click += new System.EventHandler(this.mybtnProfileIM_Click);
			// 
			// cmdProfileAddToContacts
			// 
			this.cmdProfileAddToContacts.AlertColor = System.Drawing.Color.Red;
			this.cmdProfileAddToContacts.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdProfileAddToContacts.AutoClearError = false;
			this.cmdProfileAddToContacts.BackColor = System.Drawing.SystemColors.Control;
			this.cmdProfileAddToContacts.ButtonDownSource = null;
			this.cmdProfileAddToContacts.ButtonHotSource = null;
			this.cmdProfileAddToContacts.ButtonUpSource = null;
			this.cmdProfileAddToContacts.FlashAlert = false;
			this.cmdProfileAddToContacts.FullImageButton = false;
			this.cmdProfileAddToContacts.HotTracking = true;
			this.cmdProfileAddToContacts.Location = new System.Drawing.Point(355, 529);
			this.cmdProfileAddToContacts.Name = "cmdProfileAddToContacts";
			this.cmdProfileAddToContacts.ShowFocusRect = false;
			this.cmdProfileAddToContacts.Size = new System.Drawing.Size(112, 56);
			this.cmdProfileAddToContacts.TabIndex = 28;
			this.cmdProfileAddToContacts.Text = "Add to Contacts";
			this.cmdProfileAddToContacts.Click += new System.EventHandler(this.cmdProfileAddToContacts_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 23);
			this.label5.TabIndex = 0;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(0, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 23);
			this.label8.TabIndex = 0;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(0, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 23);
			this.label7.TabIndex = 0;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 23);
			this.label4.TabIndex = 0;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(0, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 0;
			// 
			// c1DockingTabMain
			// 
			this.c1DockingTabMain.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.c1DockingTabMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabMain.Controls.Add(this.c1dtpUsers);
			this.c1DockingTabMain.Controls.Add(this.c1dtpMyContacts);
			this.c1DockingTabMain.Controls.Add(this.c1dtpOnlineUsers);
			this.c1DockingTabMain.Controls.Add(this.c1dtpOnlineHelp);
			this.c1DockingTabMain.Controls.Add(this.c1dtpUnits);
			this.c1DockingTabMain.Controls.Add(this.c1dtpMyProfile);
			this.c1DockingTabMain.Location = new System.Drawing.Point(4, 4);
			this.c1DockingTabMain.Name = "c1DockingTabMain";
			this.c1DockingTabMain.Padding = new System.Drawing.Point(2, 2);
			this.c1DockingTabMain.SelectedIndex = 6;
			this.c1DockingTabMain.Size = new System.Drawing.Size(518, 669);
			this.c1DockingTabMain.TabIndex = 8;
			this.c1DockingTabMain.SelectedIndexChanging += new C1.Win.C1Command.SelectedIndexChangingEventHandler(this.myDockingTabMain_SelectedIndexChanging);
			this.c1DockingTabMain.SelectedIndexChanged += new System.EventHandler(this.myDockingTabMain_SelectedIndexChanged);
			// 
			// c1dtpUsers
			// 
			this.c1dtpUsers.Controls.Add(this.c1DockingTabSearch);
			this.c1dtpUsers.Location = new System.Drawing.Point(1, 32);
			this.c1dtpUsers.Name = "c1dtpUsers";
			this.c1dtpUsers.Size = new System.Drawing.Size(516, 636);
			this.c1dtpUsers.TabIndex = 0;
			this.c1dtpUsers.Text = "Users";
			// 
			// c1dtpMyContacts
			// 
			this.c1dtpMyContacts.Controls.Add(this.c1DockingTabContacts);
			this.c1dtpMyContacts.Location = new System.Drawing.Point(1, 32);
			this.c1dtpMyContacts.Name = "c1dtpMyContacts";
			this.c1dtpMyContacts.Size = new System.Drawing.Size(516, 636);
			this.c1dtpMyContacts.TabIndex = 1;
			this.c1dtpMyContacts.Text = "My Contacts";
			// 
			// c1DockingTabContacts
			// 
			this.c1DockingTabContacts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabContacts.Controls.Add(this.c1dtpContacts);
			this.c1DockingTabContacts.Location = new System.Drawing.Point(4, 8);
			this.c1DockingTabContacts.Name = "c1DockingTabContacts";
			this.c1DockingTabContacts.SelectedIndex = 0;
			this.c1DockingTabContacts.Size = new System.Drawing.Size(508, 623);
			this.c1DockingTabContacts.TabIndex = 1;
			this.c1DockingTabContacts.SelectedIndexChanged += new System.EventHandler(this.myDockingTabContacts_SelectedIndexChanged);
			// 
			// c1dtpContacts
			// 
			this.c1dtpContacts.Controls.Add(this.pnlContacts);
			this.c1dtpContacts.Controls.Add(this.cmdContactsRemove);
			this.c1dtpContacts.Controls.Add(this.cmdContactsIM);
			this.c1dtpContacts.Controls.Add(this.cmdContactsProfile);
			this.c1dtpContacts.Location = new System.Drawing.Point(1, 34);
			this.c1dtpContacts.Name = "c1dtpContacts";
			this.c1dtpContacts.Size = new System.Drawing.Size(506, 588);
			this.c1dtpContacts.TabIndex = 0;
			this.c1dtpContacts.Text = "Contacts";
			// 
			// pnlContacts
			// 
			this.pnlContacts.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pnlContacts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlContacts.Controls.Add(this.ctrMyContactsList);
			this.pnlContacts.Location = new System.Drawing.Point(8, 8);
			this.pnlContacts.Name = "pnlContacts";
			this.pnlContacts.Size = new System.Drawing.Size(489, 406);
			this.pnlContacts.TabIndex = 33;
			// 
			// ctrMyContactsList
			// 
			this.ctrMyContactsList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.ctrMyContactsList.EnableToolTip = true;
			this.ctrMyContactsList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrMyContactsList.IncludeLocation = false;
			this.ctrMyContactsList.Location = new System.Drawing.Point(0, 0);
			this.ctrMyContactsList.MultiSelectMode = false;
			this.ctrMyContactsList.Name = "ctrMyContactsList";
			this.ctrMyContactsList.ShowOfflineUsers = true;
			this.ctrMyContactsList.SideBarStyle = false;
			this.ctrMyContactsList.Size = new System.Drawing.Size(485, 402);
			this.ctrMyContactsList.TabIndex = 0;
			this.ctrMyContactsList.PresenceFieldClicked += new UserListingControl.PresenceFieldClickedEventHandler(this.ctrMyContactsList_PresenceFieldClicked);
			this.ctrMyContactsList.ProfileFieldDoubleClicked += new UserListingControl.ProfileFieldDoubleClickedEventHandler(this.ctrMyContactsList_ProfileFieldDoubleClicked);
			// 
			// cmdContactsRemove
			// 
			this.cmdContactsRemove.AlertColor = System.Drawing.Color.Red;
			this.cmdContactsRemove.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdContactsRemove.AutoClearError = false;
			this.cmdContactsRemove.BackColor = System.Drawing.SystemColors.Control;
			this.cmdContactsRemove.ButtonDownSource = null;
			this.cmdContactsRemove.ButtonHotSource = null;
			this.cmdContactsRemove.ButtonUpSource = null;
			this.cmdContactsRemove.Enabled = false;
			this.cmdContactsRemove.FlashAlert = false;
			this.cmdContactsRemove.FullImageButton = false;
			this.cmdContactsRemove.HotTracking = true;
			this.cmdContactsRemove.Location = new System.Drawing.Point(332, 439);
			this.cmdContactsRemove.Name = "cmdContactsRemove";
			this.cmdContactsRemove.ShowFocusRect = false;
			this.cmdContactsRemove.Size = new System.Drawing.Size(112, 56);
			this.cmdContactsRemove.TabIndex = 2;
			this.cmdContactsRemove.Text = "Remove";
			this.cmdContactsRemove.Click += new System.EventHandler(this.mybtnContactsRemove_Click);
			// 
			// cmdContactsIM
			// 
			this.cmdContactsIM.AlertColor = System.Drawing.Color.Red;
			this.cmdContactsIM.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdContactsIM.AutoClearError = false;
			this.cmdContactsIM.BackColor = System.Drawing.SystemColors.Control;
			this.cmdContactsIM.ButtonDownSource = null;
			this.cmdContactsIM.ButtonHotSource = null;
			this.cmdContactsIM.ButtonUpSource = null;
			this.cmdContactsIM.Enabled = false;
			this.cmdContactsIM.FlashAlert = false;
			this.cmdContactsIM.FullImageButton = false;
			this.cmdContactsIM.HotTracking = true;
			this.cmdContactsIM.Location = new System.Drawing.Point(56, 439);
			this.cmdContactsIM.Name = "cmdContactsIM";
			this.cmdContactsIM.ShowFocusRect = false;
			this.cmdContactsIM.Size = new System.Drawing.Size(112, 56);
			this.cmdContactsIM.TabIndex = 0;
			this.cmdContactsIM.Text = "IM";
			this.cmdContactsIM.Click += new System.EventHandler(this.mybtnContactsIM_Click);
			// 
			// cmdContactsProfile
			// 
			this.cmdContactsProfile.AlertColor = System.Drawing.Color.Red;
			this.cmdContactsProfile.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdContactsProfile.AutoClearError = false;
			this.cmdContactsProfile.BackColor = System.Drawing.SystemColors.Control;
			this.cmdContactsProfile.ButtonDownSource = null;
			this.cmdContactsProfile.ButtonHotSource = null;
			this.cmdContactsProfile.ButtonUpSource = null;
			this.cmdContactsProfile.Enabled = false;
			this.cmdContactsProfile.FlashAlert = false;
			this.cmdContactsProfile.FullImageButton = false;
			this.cmdContactsProfile.HotTracking = true;
			this.cmdContactsProfile.Location = new System.Drawing.Point(192, 439);
			this.cmdContactsProfile.Name = "cmdContactsProfile";
			this.cmdContactsProfile.ShowFocusRect = false;
			this.cmdContactsProfile.Size = new System.Drawing.Size(112, 56);
			this.cmdContactsProfile.TabIndex = 1;
			this.cmdContactsProfile.Text = "Profile";
			this.cmdContactsProfile.Click += new System.EventHandler(this.mybtnContactsProfile_Click);
			// 
			// c1dtpOnlineUsers
			// 
			this.c1dtpOnlineUsers.Controls.Add(this.c1DockingTabOnlineUsers);
			this.c1dtpOnlineUsers.Location = new System.Drawing.Point(1, 32);
			this.c1dtpOnlineUsers.Name = "c1dtpOnlineUsers";
			this.c1dtpOnlineUsers.Size = new System.Drawing.Size(516, 636);
			this.c1dtpOnlineUsers.TabIndex = 2;
			this.c1dtpOnlineUsers.Text = "Online Users";
			// 
			// c1DockingTabOnlineUsers
			// 
			this.c1DockingTabOnlineUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabOnlineUsers.Controls.Add(this.c1dtpUsersOnline);
			this.c1DockingTabOnlineUsers.Location = new System.Drawing.Point(4, 8);
			this.c1DockingTabOnlineUsers.Name = "c1DockingTabOnlineUsers";
			this.c1DockingTabOnlineUsers.SelectedIndex = 0;
			this.c1DockingTabOnlineUsers.Size = new System.Drawing.Size(508, 623);
			this.c1DockingTabOnlineUsers.TabIndex = 35;
			this.c1DockingTabOnlineUsers.SelectedIndexChanged += new System.EventHandler(this.myDockingTabOnline_SelectedIndexChanged);
			// 
			// c1dtpUsersOnline
			// 
			this.c1dtpUsersOnline.Controls.Add(this.cmdOnlineRefresh);
			this.c1dtpUsersOnline.Controls.Add(this.pnlOnlineUsersUsers);
			this.c1dtpUsersOnline.Controls.Add(this.mybtnOnlineIM);
			this.c1dtpUsersOnline.Controls.Add(this.mybtnOnlineProfile);
			this.c1dtpUsersOnline.Controls.Add(this.mylblOnlineUsersInfo);
			this.c1dtpUsersOnline.Location = new System.Drawing.Point(1, 34);
			this.c1dtpUsersOnline.Name = "c1dtpUsersOnline";
			this.c1dtpUsersOnline.Size = new System.Drawing.Size(506, 588);
			this.c1dtpUsersOnline.TabIndex = 0;
			this.c1dtpUsersOnline.Text = "Users";
			// 
			// cmdOnlineRefresh
			// 
			this.cmdOnlineRefresh.AlertColor = System.Drawing.Color.Red;
			this.cmdOnlineRefresh.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOnlineRefresh.AutoClearError = false;
			this.cmdOnlineRefresh.BackColor = System.Drawing.SystemColors.Control;
			this.cmdOnlineRefresh.ButtonDownSource = null;
			this.cmdOnlineRefresh.ButtonHotSource = null;
			this.cmdOnlineRefresh.ButtonUpSource = null;
			this.cmdOnlineRefresh.FlashAlert = false;
			this.cmdOnlineRefresh.FullImageButton = false;
			this.cmdOnlineRefresh.HotTracking = true;
			this.cmdOnlineRefresh.Location = new System.Drawing.Point(329, 439);
			this.cmdOnlineRefresh.Name = "cmdOnlineRefresh";
			this.cmdOnlineRefresh.ShowFocusRect = false;
			this.cmdOnlineRefresh.Size = new System.Drawing.Size(112, 56);
			this.cmdOnlineRefresh.TabIndex = 35;
			this.cmdOnlineRefresh.Text = "Refresh";
			this.cmdOnlineRefresh.Click += new System.EventHandler(this.cmdOnlineRefresh_Click);
			// 
			// pnlOnlineUsersUsers
			// 
			this.pnlOnlineUsersUsers.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pnlOnlineUsersUsers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlOnlineUsersUsers.Controls.Add(this.ctrOnlineUsersList);
			this.pnlOnlineUsersUsers.Location = new System.Drawing.Point(8, 8);
			this.pnlOnlineUsersUsers.Name = "pnlOnlineUsersUsers";
			this.pnlOnlineUsersUsers.Size = new System.Drawing.Size(489, 393);
			this.pnlOnlineUsersUsers.TabIndex = 33;
			// 
			// ctrOnlineUsersList
			// 
			this.ctrOnlineUsersList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.ctrOnlineUsersList.EnableToolTip = true;
			this.ctrOnlineUsersList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrOnlineUsersList.IncludeLocation = true;
			this.ctrOnlineUsersList.Location = new System.Drawing.Point(0, 0);
			this.ctrOnlineUsersList.MultiSelectMode = false;
			this.ctrOnlineUsersList.Name = "ctrOnlineUsersList";
			this.ctrOnlineUsersList.ShowOfflineUsers = true;
			this.ctrOnlineUsersList.SideBarStyle = false;
			this.ctrOnlineUsersList.Size = new System.Drawing.Size(485, 391);
			this.ctrOnlineUsersList.TabIndex = 0;
			this.ctrOnlineUsersList.PresenceFieldClicked += new UserListingControl.PresenceFieldClickedEventHandler(this.ctrOnlineUsersList_PresenceFieldClicked);
			this.ctrOnlineUsersList.ProfileFieldDoubleClicked += new UserListingControl.ProfileFieldDoubleClickedEventHandler(this.ctrOnlineUsersList_ProfileFieldDoubleClicked);
			// 
			// mybtnOnlineIM
			// 
			this.mybtnOnlineIM.AlertColor = System.Drawing.Color.Red;
			this.mybtnOnlineIM.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnOnlineIM.AutoClearError = false;
			this.mybtnOnlineIM.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnOnlineIM.ButtonDownSource = null;
			this.mybtnOnlineIM.ButtonHotSource = null;
			this.mybtnOnlineIM.ButtonUpSource = null;
			this.mybtnOnlineIM.Enabled = false;
			this.mybtnOnlineIM.FlashAlert = false;
			this.mybtnOnlineIM.FullImageButton = false;
			this.mybtnOnlineIM.HotTracking = true;
			this.mybtnOnlineIM.Location = new System.Drawing.Point(53, 439);
			this.mybtnOnlineIM.Name = "mybtnOnlineIM";
			this.mybtnOnlineIM.ShowFocusRect = false;
			this.mybtnOnlineIM.Size = new System.Drawing.Size(112, 56);
			this.mybtnOnlineIM.TabIndex = 0;
			this.mybtnOnlineIM.Text = "IM";
			this.mybtnOnlineIM.Click += new System.EventHandler(this.mybtnOnlineIM_Click);
			// 
			// mybtnOnlineProfile
			// 
			this.mybtnOnlineProfile.AlertColor = System.Drawing.Color.Red;
			this.mybtnOnlineProfile.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnOnlineProfile.AutoClearError = false;
			this.mybtnOnlineProfile.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnOnlineProfile.ButtonDownSource = null;
			this.mybtnOnlineProfile.ButtonHotSource = null;
			this.mybtnOnlineProfile.ButtonUpSource = null;
			this.mybtnOnlineProfile.Enabled = false;
			this.mybtnOnlineProfile.FlashAlert = false;
			this.mybtnOnlineProfile.FullImageButton = false;
			this.mybtnOnlineProfile.HotTracking = true;
			this.mybtnOnlineProfile.Location = new System.Drawing.Point(190, 439);
			this.mybtnOnlineProfile.Name = "mybtnOnlineProfile";
			this.mybtnOnlineProfile.ShowFocusRect = false;
			this.mybtnOnlineProfile.Size = new System.Drawing.Size(112, 56);
			this.mybtnOnlineProfile.TabIndex = 1;
			this.mybtnOnlineProfile.Text = "Profile";
			this.mybtnOnlineProfile.Click += new System.EventHandler(this.mybtnOnlineProfile_Click);
			// 
			// mylblOnlineUsersInfo
			// 
			this.mylblOnlineUsersInfo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.mylblOnlineUsersInfo.Location = new System.Drawing.Point(10, 404);
			this.mylblOnlineUsersInfo.Name = "mylblOnlineUsersInfo";
			this.mylblOnlineUsersInfo.Size = new System.Drawing.Size(487, 32);
			this.mylblOnlineUsersInfo.TabIndex = 34;
			this.mylblOnlineUsersInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// c1dtpOnlineHelp
			// 
			this.c1dtpOnlineHelp.Controls.Add(this.c1DockingTabHelp);
			this.c1dtpOnlineHelp.Location = new System.Drawing.Point(1, 32);
			this.c1dtpOnlineHelp.Name = "c1dtpOnlineHelp";
			this.c1dtpOnlineHelp.Size = new System.Drawing.Size(516, 636);
			this.c1dtpOnlineHelp.TabIndex = 3;
			this.c1dtpOnlineHelp.Text = "Online Help";
			// 
			// c1DockingTabHelp
			// 
			this.c1DockingTabHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabHelp.Controls.Add(this.c1dtpAvailableHelp);
			this.c1DockingTabHelp.Location = new System.Drawing.Point(4, 8);
			this.c1DockingTabHelp.Name = "c1DockingTabHelp";
			this.c1DockingTabHelp.SelectedIndex = 0;
			this.c1DockingTabHelp.Size = new System.Drawing.Size(508, 623);
			this.c1DockingTabHelp.TabIndex = 36;
			this.c1DockingTabHelp.SelectedIndexChanged += new System.EventHandler(this.myDockingTabHelp_SelectedIndexChanged);
			// 
			// c1dtpAvailableHelp
			// 
			this.c1dtpAvailableHelp.Controls.Add(this.mybtnHelpRefresh);
			this.c1dtpAvailableHelp.Controls.Add(this.mylblOnlineHelpInfo);
			this.c1dtpAvailableHelp.Controls.Add(this.pnlHelpStaff);
			this.c1dtpAvailableHelp.Controls.Add(this.mybtnHelpIM);
			this.c1dtpAvailableHelp.Controls.Add(this.mybtnHelpProfile);
			this.c1dtpAvailableHelp.Location = new System.Drawing.Point(1, 34);
			this.c1dtpAvailableHelp.Name = "c1dtpAvailableHelp";
			this.c1dtpAvailableHelp.Size = new System.Drawing.Size(506, 588);
			this.c1dtpAvailableHelp.TabIndex = 0;
			this.c1dtpAvailableHelp.Text = "Available Help Staff";
			// 
			// mybtnHelpRefresh
			// 
			this.mybtnHelpRefresh.AlertColor = System.Drawing.Color.Red;
			this.mybtnHelpRefresh.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnHelpRefresh.AutoClearError = false;
			this.mybtnHelpRefresh.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnHelpRefresh.ButtonDownSource = null;
			this.mybtnHelpRefresh.ButtonHotSource = null;
			this.mybtnHelpRefresh.ButtonUpSource = null;
			this.mybtnHelpRefresh.FlashAlert = false;
			this.mybtnHelpRefresh.FullImageButton = false;
			this.mybtnHelpRefresh.HotTracking = true;
			this.mybtnHelpRefresh.Location = new System.Drawing.Point(332, 443);
			this.mybtnHelpRefresh.Name = "mybtnHelpRefresh";
			this.mybtnHelpRefresh.ShowFocusRect = false;
			this.mybtnHelpRefresh.Size = new System.Drawing.Size(112, 56);
			this.mybtnHelpRefresh.TabIndex = 35;
			this.mybtnHelpRefresh.Text = "Refresh";
			this.mybtnHelpRefresh.Click += new System.EventHandler(this.mybtnHelpRefresh_Click);
			// 
			// mylblOnlineHelpInfo
			// 
			this.mylblOnlineHelpInfo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.mylblOnlineHelpInfo.Location = new System.Drawing.Point(12, 356);
			this.mylblOnlineHelpInfo.Name = "mylblOnlineHelpInfo";
			this.mylblOnlineHelpInfo.Size = new System.Drawing.Size(483, 84);
			this.mylblOnlineHelpInfo.TabIndex = 34;
			this.mylblOnlineHelpInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlHelpStaff
			// 
			this.pnlHelpStaff.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pnlHelpStaff.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlHelpStaff.Controls.Add(this.ctrOnlineHelpList);
			this.pnlHelpStaff.Location = new System.Drawing.Point(8, 8);
			this.pnlHelpStaff.Name = "pnlHelpStaff";
			this.pnlHelpStaff.Size = new System.Drawing.Size(489, 345);
			this.pnlHelpStaff.TabIndex = 33;
			// 
			// ctrOnlineHelpList
			// 
			this.ctrOnlineHelpList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.ctrOnlineHelpList.EnableToolTip = true;
			this.ctrOnlineHelpList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrOnlineHelpList.IncludeLocation = false;
			this.ctrOnlineHelpList.Location = new System.Drawing.Point(0, 0);
			this.ctrOnlineHelpList.MultiSelectMode = false;
			this.ctrOnlineHelpList.Name = "ctrOnlineHelpList";
			this.ctrOnlineHelpList.ShowOfflineUsers = true;
			this.ctrOnlineHelpList.SideBarStyle = false;
			this.ctrOnlineHelpList.Size = new System.Drawing.Size(485, 343);
			this.ctrOnlineHelpList.TabIndex = 0;
			this.ctrOnlineHelpList.PresenceFieldClicked += new UserListingControl.PresenceFieldClickedEventHandler(this.ctrOnlineHelpList_PresenceFieldClicked);
			this.ctrOnlineHelpList.ProfileFieldDoubleClicked += new UserListingControl.ProfileFieldDoubleClickedEventHandler(this.ctrOnlineHelpList_ProfileFieldDoubleClicked);
			// 
			// mybtnHelpIM
			// 
			this.mybtnHelpIM.AlertColor = System.Drawing.Color.Red;
			this.mybtnHelpIM.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnHelpIM.AutoClearError = false;
			this.mybtnHelpIM.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnHelpIM.ButtonDownSource = null;
			this.mybtnHelpIM.ButtonHotSource = null;
			this.mybtnHelpIM.ButtonUpSource = null;
			this.mybtnHelpIM.Enabled = false;
			this.mybtnHelpIM.FlashAlert = false;
			this.mybtnHelpIM.FullImageButton = false;
			this.mybtnHelpIM.HotTracking = true;
			this.mybtnHelpIM.Location = new System.Drawing.Point(56, 443);
			this.mybtnHelpIM.Name = "mybtnHelpIM";
			this.mybtnHelpIM.ShowFocusRect = false;
			this.mybtnHelpIM.Size = new System.Drawing.Size(112, 56);
			this.mybtnHelpIM.TabIndex = 0;
			this.mybtnHelpIM.Text = "IM";
			this.mybtnHelpIM.Click += new System.EventHandler(this.mybtnHelpIM_Click);
			// 
			// mybtnHelpProfile
			// 
			this.mybtnHelpProfile.AlertColor = System.Drawing.Color.Red;
			this.mybtnHelpProfile.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnHelpProfile.AutoClearError = false;
			this.mybtnHelpProfile.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnHelpProfile.ButtonDownSource = null;
			this.mybtnHelpProfile.ButtonHotSource = null;
			this.mybtnHelpProfile.ButtonUpSource = null;
			this.mybtnHelpProfile.Enabled = false;
			this.mybtnHelpProfile.FlashAlert = false;
			this.mybtnHelpProfile.FullImageButton = false;
			this.mybtnHelpProfile.HotTracking = true;
			this.mybtnHelpProfile.Location = new System.Drawing.Point(193, 443);
			this.mybtnHelpProfile.Name = "mybtnHelpProfile";
			this.mybtnHelpProfile.ShowFocusRect = false;
			this.mybtnHelpProfile.Size = new System.Drawing.Size(112, 56);
			this.mybtnHelpProfile.TabIndex = 1;
			this.mybtnHelpProfile.Text = "Profile";
			this.mybtnHelpProfile.Click += new System.EventHandler(this.mybtnHelpProfile_Click);
			// 
			// c1dtpUnits
			// 
			this.c1dtpUnits.Controls.Add(this.c1DockingTabUnits);
			this.c1dtpUnits.Location = new System.Drawing.Point(1, 32);
			this.c1dtpUnits.Name = "c1dtpUnits";
			this.c1dtpUnits.Size = new System.Drawing.Size(516, 636);
			this.c1dtpUnits.TabIndex = 4;
			this.c1dtpUnits.Text = "Units";
			// 
			// c1DockingTabUnits
			// 
			this.c1DockingTabUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabUnits.Controls.Add(this.c1dtpUnitMembers);
			this.c1DockingTabUnits.Location = new System.Drawing.Point(4, 8);
			this.c1DockingTabUnits.Name = "c1DockingTabUnits";
			this.c1DockingTabUnits.SelectedIndex = 0;
			this.c1DockingTabUnits.Size = new System.Drawing.Size(508, 623);
			this.c1DockingTabUnits.TabIndex = 37;
			this.c1DockingTabUnits.SelectedIndexChanged += new System.EventHandler(this.myDockingTabUnits_SelectedIndexChanged);
			// 
			// c1dtpUnitMembers
			// 
			this.c1dtpUnitMembers.Controls.Add(this.mybtnUnitsRefresh);
			this.c1dtpUnitMembers.Controls.Add(this.lblUnitInfo);
			this.c1dtpUnitMembers.Controls.Add(this.pnlAgencyUnits);
			this.c1dtpUnitMembers.Controls.Add(this.mybtnUnitsIM);
			this.c1dtpUnitMembers.Controls.Add(this.mybtnUnitsProfile);
			this.c1dtpUnitMembers.Location = new System.Drawing.Point(1, 34);
			this.c1dtpUnitMembers.Name = "c1dtpUnitMembers";
			this.c1dtpUnitMembers.Size = new System.Drawing.Size(506, 588);
			this.c1dtpUnitMembers.TabIndex = 0;
			this.c1dtpUnitMembers.Text = "My Agency\'s Units";
			// 
			// mybtnUnitsRefresh
			// 
			this.mybtnUnitsRefresh.AlertColor = System.Drawing.Color.Red;
			this.mybtnUnitsRefresh.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnUnitsRefresh.AutoClearError = false;
			this.mybtnUnitsRefresh.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnUnitsRefresh.ButtonDownSource = null;
			this.mybtnUnitsRefresh.ButtonHotSource = null;
			this.mybtnUnitsRefresh.ButtonUpSource = null;
			this.mybtnUnitsRefresh.FlashAlert = false;
			this.mybtnUnitsRefresh.FullImageButton = false;
			this.mybtnUnitsRefresh.HotTracking = true;
			this.mybtnUnitsRefresh.Location = new System.Drawing.Point(329, 440);
			this.mybtnUnitsRefresh.Name = "mybtnUnitsRefresh";
			this.mybtnUnitsRefresh.ShowFocusRect = false;
			this.mybtnUnitsRefresh.Size = new System.Drawing.Size(112, 56);
			this.mybtnUnitsRefresh.TabIndex = 35;
			this.mybtnUnitsRefresh.Text = "Refresh";
			this.mybtnUnitsRefresh.Click += new System.EventHandler(this.mybtnUnitsRefresh_Click);
			// 
			// lblUnitInfo
			// 
			this.lblUnitInfo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.lblUnitInfo.Location = new System.Drawing.Point(9, 408);
			this.lblUnitInfo.Name = "lblUnitInfo";
			this.lblUnitInfo.Size = new System.Drawing.Size(487, 29);
			this.lblUnitInfo.TabIndex = 34;
			this.lblUnitInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlAgencyUnits
			// 
			this.pnlAgencyUnits.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pnlAgencyUnits.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlAgencyUnits.Controls.Add(this.ctrUnitList);
			this.pnlAgencyUnits.Location = new System.Drawing.Point(8, 8);
			this.pnlAgencyUnits.Name = "pnlAgencyUnits";
			this.pnlAgencyUnits.Size = new System.Drawing.Size(489, 397);
			this.pnlAgencyUnits.TabIndex = 33;
			// 
			// ctrUnitList
			// 
			this.ctrUnitList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.ctrUnitList.EnableToolTip = true;
			this.ctrUnitList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrUnitList.Location = new System.Drawing.Point(0, 0);
			this.ctrUnitList.Name = "ctrUnitList";
			this.ctrUnitList.Size = new System.Drawing.Size(485, 395);
			this.ctrUnitList.TabIndex = 0;
			this.ctrUnitList.PresenceFieldClicked += new UnitListingControl.PresenceFieldClickedEventHandler(this.ctrUnitList_PresenceFieldClicked);
			this.ctrUnitList.ProfileFieldDoubleClicked += new UnitListingControl.ProfileFieldDoubleClickedEventHandler(this.ctrUnitList_ProfileFieldDoubleClicked);
			// 
			// mybtnUnitsIM
			// 
			this.mybtnUnitsIM.AlertColor = System.Drawing.Color.Red;
			this.mybtnUnitsIM.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnUnitsIM.AutoClearError = false;
			this.mybtnUnitsIM.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnUnitsIM.ButtonDownSource = null;
			this.mybtnUnitsIM.ButtonHotSource = null;
			this.mybtnUnitsIM.ButtonUpSource = null;
			this.mybtnUnitsIM.Enabled = false;
			this.mybtnUnitsIM.FlashAlert = false;
			this.mybtnUnitsIM.FullImageButton = false;
			this.mybtnUnitsIM.HotTracking = true;
			this.mybtnUnitsIM.Location = new System.Drawing.Point(53, 440);
			this.mybtnUnitsIM.Name = "mybtnUnitsIM";
			this.mybtnUnitsIM.ShowFocusRect = false;
			this.mybtnUnitsIM.Size = new System.Drawing.Size(112, 56);
			this.mybtnUnitsIM.TabIndex = 0;
			this.mybtnUnitsIM.Text = "IM";
			this.mybtnUnitsIM.Click += new System.EventHandler(this.mybtnUnitsIM_Click);
			// 
			// mybtnUnitsProfile
			// 
			this.mybtnUnitsProfile.AlertColor = System.Drawing.Color.Red;
			this.mybtnUnitsProfile.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnUnitsProfile.AutoClearError = false;
			this.mybtnUnitsProfile.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnUnitsProfile.ButtonDownSource = null;
			this.mybtnUnitsProfile.ButtonHotSource = null;
			this.mybtnUnitsProfile.ButtonUpSource = null;
			this.mybtnUnitsProfile.Enabled = false;
			this.mybtnUnitsProfile.FlashAlert = false;
			this.mybtnUnitsProfile.FullImageButton = false;
			this.mybtnUnitsProfile.HotTracking = true;
			this.mybtnUnitsProfile.Location = new System.Drawing.Point(190, 440);
			this.mybtnUnitsProfile.Name = "mybtnUnitsProfile";
			this.mybtnUnitsProfile.ShowFocusRect = false;
			this.mybtnUnitsProfile.Size = new System.Drawing.Size(112, 56);
			this.mybtnUnitsProfile.TabIndex = 1;
			this.mybtnUnitsProfile.Text = "Profile";
			this.mybtnUnitsProfile.Click += new System.EventHandler(this.mybtnUnitsProfile_Click);
			// 
			// c1dtpMyProfile
			// 
			this.c1dtpMyProfile.Controls.Add(this.c1dtMyProfileTab);
			this.c1dtpMyProfile.Controls.Add(this.pnlMyProfSubmit);
			this.c1dtpMyProfile.Location = new System.Drawing.Point(1, 32);
			this.c1dtpMyProfile.Name = "c1dtpMyProfile";
			this.c1dtpMyProfile.Size = new System.Drawing.Size(516, 636);
			this.c1dtpMyProfile.TabIndex = 5;
			this.c1dtpMyProfile.Text = "My Profile";
			// 
			// c1dtMyProfileTab
			// 
			this.c1dtMyProfileTab.Controls.Add(this.c1dtpMyProfileInfo);
			this.c1dtMyProfileTab.Controls.Add(this.c1dtpMyProfileNotes);
			this.c1dtMyProfileTab.Location = new System.Drawing.Point(2, 3);
			this.c1dtMyProfileTab.Name = "c1dtMyProfileTab";
			this.c1dtMyProfileTab.SelectedIndex = 1;
			this.c1dtMyProfileTab.Size = new System.Drawing.Size(514, 546);
			this.c1dtMyProfileTab.TabIndex = 10;
			// 
			// c1dtpMyProfileInfo
			// 
			this.c1dtpMyProfileInfo.Controls.Add(this.cboMyProfDefUnit);
			this.c1dtpMyProfileInfo.Controls.Add(this.cboMyProfDefLoc);
			this.c1dtpMyProfileInfo.Controls.Add(this.label26);
			this.c1dtpMyProfileInfo.Controls.Add(this.cboMyProfRank);
			this.c1dtpMyProfileInfo.Controls.Add(this.txtMyPhoneWork);
			this.c1dtpMyProfileInfo.Controls.Add(this.lblMyProfAgency);
			this.c1dtpMyProfileInfo.Controls.Add(this.label34);
			this.c1dtpMyProfileInfo.Controls.Add(this.txtMyPhoneOtherExt);
			this.c1dtpMyProfileInfo.Controls.Add(this.txtMyPhone247Ext);
			this.c1dtpMyProfileInfo.Controls.Add(this.txtMyPhoneWorkExt);
			this.c1dtpMyProfileInfo.Controls.Add(this.txtMyPhoneIDEN);
			this.c1dtpMyProfileInfo.Controls.Add(this.txtMyPhoneOther);
			this.c1dtpMyProfileInfo.Controls.Add(this.txtMyPhone247);
			this.c1dtpMyProfileInfo.Controls.Add(this.txtMyPhoneMobile);
			this.c1dtpMyProfileInfo.Controls.Add(this.label42);
			this.c1dtpMyProfileInfo.Controls.Add(this.cboMyPhoneCarrierOther);
			this.c1dtpMyProfileInfo.Controls.Add(this.cboMyPhoneCarrier247);
			this.c1dtpMyProfileInfo.Controls.Add(this.cboMyPhoneCarrierMobile);
			this.c1dtpMyProfileInfo.Controls.Add(this.cboMyPhoneCarrierWork);
			this.c1dtpMyProfileInfo.Controls.Add(this.label44);
			this.c1dtpMyProfileInfo.Controls.Add(this.label32);
			this.c1dtpMyProfileInfo.Controls.Add(this.panel4);
			this.c1dtpMyProfileInfo.Controls.Add(this.label43);
			this.c1dtpMyProfileInfo.Controls.Add(this.panelPrimaryPhoneSelector);
			this.c1dtpMyProfileInfo.Controls.Add(this.label41);
			this.c1dtpMyProfileInfo.Controls.Add(this.label39);
			this.c1dtpMyProfileInfo.Controls.Add(this.txtMyEmail);
			this.c1dtpMyProfileInfo.Controls.Add(this.label37);
			this.c1dtpMyProfileInfo.Controls.Add(this.label33);
			this.c1dtpMyProfileInfo.Controls.Add(this.mylblMyProfileInfo);
			this.c1dtpMyProfileInfo.Controls.Add(this.mybtnMyProfCancel);
			this.c1dtpMyProfileInfo.Controls.Add(this.cboMyProfCurUnit);
			this.c1dtpMyProfileInfo.Controls.Add(this.cboMyProfCurLoc);
			this.c1dtpMyProfileInfo.Controls.Add(this.lblMyProfUserID);
			this.c1dtpMyProfileInfo.Controls.Add(this.lblMyProfName);
			this.c1dtpMyProfileInfo.Controls.Add(this.label36);
			this.c1dtpMyProfileInfo.Controls.Add(this.label35);
			this.c1dtpMyProfileInfo.Controls.Add(this.label31);
			this.c1dtpMyProfileInfo.Controls.Add(this.label30);
			this.c1dtpMyProfileInfo.Controls.Add(this.label29);
			this.c1dtpMyProfileInfo.Controls.Add(this.label25);
			this.c1dtpMyProfileInfo.Controls.Add(this.label24);
			this.c1dtpMyProfileInfo.Controls.Add(this.label40);
			this.c1dtpMyProfileInfo.Controls.Add(this.label51);
			this.c1dtpMyProfileInfo.Controls.Add(this.label58);
			this.c1dtpMyProfileInfo.Controls.Add(this.label57);
			this.c1dtpMyProfileInfo.Location = new System.Drawing.Point(1, 34);
			this.c1dtpMyProfileInfo.Name = "c1dtpMyProfileInfo";
			this.c1dtpMyProfileInfo.Size = new System.Drawing.Size(512, 511);
			this.c1dtpMyProfileInfo.TabIndex = 0;
			this.c1dtpMyProfileInfo.Text = "Information";
			// 
			// cboMyProfDefUnit
			// 
			this.cboMyProfDefUnit.AddItemSeparator = ';';
			this.cboMyProfDefUnit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboMyProfDefUnit.Caption = "";
			this.cboMyProfDefUnit.CaptionHeight = 17;
			this.cboMyProfDefUnit.CaptionStyle = style49;
			this.cboMyProfDefUnit.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboMyProfDefUnit.ColumnCaptionHeight = 17;
			this.cboMyProfDefUnit.ColumnFooterHeight = 17;
			this.cboMyProfDefUnit.ContentHeight = 24;
			this.cboMyProfDefUnit.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboMyProfDefUnit.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboMyProfDefUnit.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboMyProfDefUnit.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboMyProfDefUnit.EditorHeight = 24;
			this.cboMyProfDefUnit.EvenRowStyle = style50;
			this.cboMyProfDefUnit.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboMyProfDefUnit.FooterStyle = style51;
			this.cboMyProfDefUnit.GapHeight = 2;
			this.cboMyProfDefUnit.HeadingStyle = style52;
			this.cboMyProfDefUnit.HighLightRowStyle = style53;
			this.cboMyProfDefUnit.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyProfDefUnit.Images"))));
			this.cboMyProfDefUnit.ItemHeight = 15;
			this.cboMyProfDefUnit.Location = new System.Drawing.Point(124, 399);
			this.cboMyProfDefUnit.MatchEntryTimeout = ((long)(2000));
			this.cboMyProfDefUnit.MaxDropDownItems = ((short)(5));
			this.cboMyProfDefUnit.MaxLength = 32767;
			this.cboMyProfDefUnit.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboMyProfDefUnit.Name = "cboMyProfDefUnit";
			this.cboMyProfDefUnit.OddRowStyle = style54;
			this.cboMyProfDefUnit.PartialRightColumn = false;
			this.cboMyProfDefUnit.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboMyProfDefUnit.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboMyProfDefUnit.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboMyProfDefUnit.SelectedStyle = style55;
			this.cboMyProfDefUnit.Size = new System.Drawing.Size(378, 30);
			this.cboMyProfDefUnit.Style = style56;
			this.cboMyProfDefUnit.TabIndex = 24;
			this.cboMyProfDefUnit.SelectedValueChanged += new System.EventHandler(this.cboMyProfDef_SelectedValueChanged);
			this.cboMyProfDefUnit.PropBag = resources.GetString("cboMyProfDefUnit.PropBag");
			// 
			// cboMyProfDefLoc
			// 
			this.cboMyProfDefLoc.AddItemSeparator = ';';
			this.cboMyProfDefLoc.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboMyProfDefLoc.Caption = "";
			this.cboMyProfDefLoc.CaptionHeight = 17;
			this.cboMyProfDefLoc.CaptionStyle = style57;
			this.cboMyProfDefLoc.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboMyProfDefLoc.ColumnCaptionHeight = 17;
			this.cboMyProfDefLoc.ColumnFooterHeight = 17;
			this.cboMyProfDefLoc.ContentHeight = 24;
			this.cboMyProfDefLoc.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboMyProfDefLoc.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboMyProfDefLoc.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboMyProfDefLoc.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboMyProfDefLoc.EditorHeight = 24;
			this.cboMyProfDefLoc.Enabled = false;
			this.cboMyProfDefLoc.EvenRowStyle = style58;
			this.cboMyProfDefLoc.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboMyProfDefLoc.FooterStyle = style59;
			this.cboMyProfDefLoc.GapHeight = 2;
			this.cboMyProfDefLoc.HeadingStyle = style60;
			this.cboMyProfDefLoc.HighLightRowStyle = style61;
			this.cboMyProfDefLoc.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyProfDefLoc.Images"))));
			this.cboMyProfDefLoc.ItemHeight = 15;
			this.cboMyProfDefLoc.Location = new System.Drawing.Point(124, 367);
			this.cboMyProfDefLoc.MatchEntryTimeout = ((long)(2000));
			this.cboMyProfDefLoc.MaxDropDownItems = ((short)(5));
			this.cboMyProfDefLoc.MaxLength = 32767;
			this.cboMyProfDefLoc.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboMyProfDefLoc.Name = "cboMyProfDefLoc";
			this.cboMyProfDefLoc.OddRowStyle = style62;
			this.cboMyProfDefLoc.PartialRightColumn = false;
			this.cboMyProfDefLoc.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboMyProfDefLoc.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboMyProfDefLoc.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboMyProfDefLoc.SelectedStyle = style63;
			this.cboMyProfDefLoc.Size = new System.Drawing.Size(378, 30);
			this.cboMyProfDefLoc.Style = style64;
			this.cboMyProfDefLoc.TabIndex = 23;
			this.cboMyProfDefLoc.SelectedValueChanged += new System.EventHandler(this.cboMyProfDef_SelectedValueChanged);
			this.cboMyProfDefLoc.PropBag = resources.GetString("cboMyProfDefLoc.PropBag");
			// 
			// label26
			// 
			this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label26.Location = new System.Drawing.Point(-1, 83);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(125, 25);
			this.label26.TabIndex = 138;
			this.label26.Text = "Rank:";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboMyProfRank
			// 
			this.cboMyProfRank.AddItemSeparator = ';';
			this.cboMyProfRank.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.cboMyProfRank.Caption = "";
			this.cboMyProfRank.CaptionHeight = 17;
			this.cboMyProfRank.CaptionStyle = style65;
			this.cboMyProfRank.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboMyProfRank.ColumnCaptionHeight = 17;
			this.cboMyProfRank.ColumnFooterHeight = 17;
			this.cboMyProfRank.ContentHeight = 24;
			this.cboMyProfRank.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboMyProfRank.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboMyProfRank.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboMyProfRank.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboMyProfRank.EditorHeight = 24;
			this.cboMyProfRank.EvenRowStyle = style66;
			this.cboMyProfRank.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboMyProfRank.FooterStyle = style67;
			this.cboMyProfRank.GapHeight = 2;
			this.cboMyProfRank.HeadingStyle = style68;
			this.cboMyProfRank.HighLightRowStyle = style69;
			this.cboMyProfRank.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyProfRank.Images"))));
			this.cboMyProfRank.ItemHeight = 15;
			this.cboMyProfRank.Location = new System.Drawing.Point(124, 82);
			this.cboMyProfRank.MatchEntryTimeout = ((long)(2000));
			this.cboMyProfRank.MaxDropDownItems = ((short)(5));
			this.cboMyProfRank.MaxLength = 32767;
			this.cboMyProfRank.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboMyProfRank.Name = "cboMyProfRank";
			this.cboMyProfRank.OddRowStyle = style70;
			this.cboMyProfRank.PartialRightColumn = false;
			this.cboMyProfRank.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboMyProfRank.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboMyProfRank.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboMyProfRank.SelectedStyle = style71;
			this.cboMyProfRank.Size = new System.Drawing.Size(381, 30);
			this.cboMyProfRank.Style = style72;
			this.cboMyProfRank.TabIndex = 1;
			this.cboMyProfRank.PropBag = resources.GetString("cboMyProfRank.PropBag");
			// 
			// txtMyPhoneWork
			// 
			this.txtMyPhoneWork.EditMask = "(000) 000-0000";
			this.txtMyPhoneWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.txtMyPhoneWork.Location = new System.Drawing.Point(66, 153);
			this.txtMyPhoneWork.Name = "txtMyPhoneWork";
			this.txtMyPhoneWork.Size = new System.Drawing.Size(134, 29);
			this.txtMyPhoneWork.TabIndex = 2;
			this.txtMyPhoneWork.Tag = null;
			this.txtMyPhoneWork.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
			this.txtMyPhoneWork.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
			this.txtMyPhoneWork.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.txtMyPhoneWork.Leave += new System.EventHandler(this.txtPhoneField_Leave);
			// 
			// lblMyProfAgency
			// 
			this.lblMyProfAgency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblMyProfAgency.Location = new System.Drawing.Point(124, 55);
			this.lblMyProfAgency.Name = "lblMyProfAgency";
			this.lblMyProfAgency.Size = new System.Drawing.Size(379, 24);
			this.lblMyProfAgency.TabIndex = 114;
			this.lblMyProfAgency.Click += new System.EventHandler(this.LabelClick);
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(-6, 53);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(130, 24);
			this.label34.TabIndex = 112;
			this.label34.Text = "Agency:";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMyPhoneOtherExt
			// 
			this.txtMyPhoneOtherExt.EditMask = "####";
			this.txtMyPhoneOtherExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.txtMyPhoneOtherExt.Location = new System.Drawing.Point(216, 213);
			this.txtMyPhoneOtherExt.Name = "txtMyPhoneOtherExt";
			this.txtMyPhoneOtherExt.Size = new System.Drawing.Size(48, 29);
			this.txtMyPhoneOtherExt.TabIndex = 13;
			this.txtMyPhoneOtherExt.Tag = null;
			this.txtMyPhoneOtherExt.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
			this.txtMyPhoneOtherExt.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.txtMyPhoneOtherExt.Leave += new System.EventHandler(this.txtPhoneField_Leave);
			// 
			// txtMyPhone247Ext
			// 
			this.txtMyPhone247Ext.EditMask = "####";
			this.txtMyPhone247Ext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.txtMyPhone247Ext.Location = new System.Drawing.Point(216, 183);
			this.txtMyPhone247Ext.Name = "txtMyPhone247Ext";
			this.txtMyPhone247Ext.Size = new System.Drawing.Size(48, 29);
			this.txtMyPhone247Ext.TabIndex = 8;
			this.txtMyPhone247Ext.Tag = null;
			this.txtMyPhone247Ext.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
			this.txtMyPhone247Ext.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.txtMyPhone247Ext.Leave += new System.EventHandler(this.txtPhoneField_Leave);
			// 
			// txtMyPhoneWorkExt
			// 
			this.txtMyPhoneWorkExt.EditMask = "####";
			this.txtMyPhoneWorkExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.txtMyPhoneWorkExt.Location = new System.Drawing.Point(216, 153);
			this.txtMyPhoneWorkExt.Name = "txtMyPhoneWorkExt";
			this.txtMyPhoneWorkExt.Size = new System.Drawing.Size(48, 29);
			this.txtMyPhoneWorkExt.TabIndex = 3;
			this.txtMyPhoneWorkExt.Tag = null;
			this.txtMyPhoneWorkExt.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
			this.txtMyPhoneWorkExt.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.txtMyPhoneWorkExt.Leave += new System.EventHandler(this.txtPhoneField_Leave);
			// 
			// txtMyPhoneIDEN
			// 
			this.txtMyPhoneIDEN.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.txtMyPhoneIDEN.Location = new System.Drawing.Point(66, 273);
			this.txtMyPhoneIDEN.Name = "txtMyPhoneIDEN";
			this.txtMyPhoneIDEN.Size = new System.Drawing.Size(437, 29);
			this.txtMyPhoneIDEN.TabIndex = 21;
			this.txtMyPhoneIDEN.Tag = null;
			this.txtMyPhoneIDEN.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
			this.txtMyPhoneIDEN.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
			this.txtMyPhoneIDEN.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.txtMyPhoneIDEN.Leave += new System.EventHandler(this.txtPhoneField_Leave);
			// 
			// txtMyPhoneOther
			// 
			this.txtMyPhoneOther.EditMask = "(000) 000-0000";
			this.txtMyPhoneOther.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.txtMyPhoneOther.Location = new System.Drawing.Point(66, 213);
			this.txtMyPhoneOther.Name = "txtMyPhoneOther";
			this.txtMyPhoneOther.Size = new System.Drawing.Size(134, 29);
			this.txtMyPhoneOther.TabIndex = 12;
			this.txtMyPhoneOther.Tag = null;
			this.txtMyPhoneOther.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
			this.txtMyPhoneOther.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
			this.txtMyPhoneOther.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.txtMyPhoneOther.Leave += new System.EventHandler(this.txtPhoneField_Leave);
			// 
			// txtMyPhone247
			// 
			this.txtMyPhone247.EditMask = "(000) 000-0000";
			this.txtMyPhone247.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.txtMyPhone247.Location = new System.Drawing.Point(66, 183);
			this.txtMyPhone247.Name = "txtMyPhone247";
			this.txtMyPhone247.Size = new System.Drawing.Size(134, 29);
			this.txtMyPhone247.TabIndex = 7;
			this.txtMyPhone247.Tag = null;
			this.txtMyPhone247.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
			this.txtMyPhone247.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
			this.txtMyPhone247.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.txtMyPhone247.Leave += new System.EventHandler(this.txtPhoneField_Leave);
			// 
			// txtMyPhoneMobile
			// 
			this.txtMyPhoneMobile.EditMask = "(000) 000-0000";
			this.txtMyPhoneMobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.txtMyPhoneMobile.Location = new System.Drawing.Point(66, 243);
			this.txtMyPhoneMobile.Name = "txtMyPhoneMobile";
			this.txtMyPhoneMobile.Size = new System.Drawing.Size(134, 29);
			this.txtMyPhoneMobile.TabIndex = 17;
			this.txtMyPhoneMobile.Tag = null;
			this.txtMyPhoneMobile.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
			this.txtMyPhoneMobile.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
			this.txtMyPhoneMobile.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.txtMyPhoneMobile.Leave += new System.EventHandler(this.txtPhoneField_Leave);
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(3, 276);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(63, 24);
			this.label42.TabIndex = 73;
			this.label42.Text = "Direct:";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboMyPhoneCarrierOther
			// 
			this.cboMyPhoneCarrierOther.AddItemSeparator = ';';
			this.cboMyPhoneCarrierOther.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboMyPhoneCarrierOther.Caption = "";
			this.cboMyPhoneCarrierOther.CaptionHeight = 17;
			this.cboMyPhoneCarrierOther.CaptionStyle = style73;
			this.cboMyPhoneCarrierOther.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboMyPhoneCarrierOther.ColumnCaptionHeight = 17;
			this.cboMyPhoneCarrierOther.ColumnFooterHeight = 17;
			this.cboMyPhoneCarrierOther.ContentHeight = 24;
			this.cboMyPhoneCarrierOther.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboMyPhoneCarrierOther.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboMyPhoneCarrierOther.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboMyPhoneCarrierOther.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboMyPhoneCarrierOther.EditorHeight = 24;
			this.cboMyPhoneCarrierOther.Enabled = false;
			this.cboMyPhoneCarrierOther.EvenRowStyle = style74;
			this.cboMyPhoneCarrierOther.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboMyPhoneCarrierOther.FooterStyle = style75;
			this.cboMyPhoneCarrierOther.GapHeight = 2;
			this.cboMyPhoneCarrierOther.HeadingStyle = style76;
			this.cboMyPhoneCarrierOther.HighLightRowStyle = style77;
			this.cboMyPhoneCarrierOther.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyPhoneCarrierOther.Images"))));
			this.cboMyPhoneCarrierOther.ItemHeight = 15;
			this.cboMyPhoneCarrierOther.Location = new System.Drawing.Point(357, 212);
			this.cboMyPhoneCarrierOther.MatchEntryTimeout = ((long)(2000));
			this.cboMyPhoneCarrierOther.MaxDropDownItems = ((short)(5));
			this.cboMyPhoneCarrierOther.MaxLength = 32767;
			this.cboMyPhoneCarrierOther.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboMyPhoneCarrierOther.Name = "cboMyPhoneCarrierOther";
			this.cboMyPhoneCarrierOther.OddRowStyle = style78;
			this.cboMyPhoneCarrierOther.PartialRightColumn = false;
			this.cboMyPhoneCarrierOther.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboMyPhoneCarrierOther.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboMyPhoneCarrierOther.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboMyPhoneCarrierOther.SelectedStyle = style79;
			this.cboMyPhoneCarrierOther.Size = new System.Drawing.Size(148, 30);
			this.cboMyPhoneCarrierOther.Style = style80;
			this.cboMyPhoneCarrierOther.TabIndex = 16;
			this.cboMyPhoneCarrierOther.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.cboMyPhoneCarrierOther.PropBag = resources.GetString("cboMyPhoneCarrierOther.PropBag");
			// 
			// cboMyPhoneCarrier247
			// 
			this.cboMyPhoneCarrier247.AddItemSeparator = ';';
			this.cboMyPhoneCarrier247.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboMyPhoneCarrier247.Caption = "";
			this.cboMyPhoneCarrier247.CaptionHeight = 17;
			this.cboMyPhoneCarrier247.CaptionStyle = style81;
			this.cboMyPhoneCarrier247.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboMyPhoneCarrier247.ColumnCaptionHeight = 17;
			this.cboMyPhoneCarrier247.ColumnFooterHeight = 17;
			this.cboMyPhoneCarrier247.ContentHeight = 24;
			this.cboMyPhoneCarrier247.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboMyPhoneCarrier247.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboMyPhoneCarrier247.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboMyPhoneCarrier247.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboMyPhoneCarrier247.EditorHeight = 24;
			this.cboMyPhoneCarrier247.Enabled = false;
			this.cboMyPhoneCarrier247.EvenRowStyle = style82;
			this.cboMyPhoneCarrier247.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboMyPhoneCarrier247.FooterStyle = style83;
			this.cboMyPhoneCarrier247.GapHeight = 2;
			this.cboMyPhoneCarrier247.HeadingStyle = style84;
			this.cboMyPhoneCarrier247.HighLightRowStyle = style85;
			this.cboMyPhoneCarrier247.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyPhoneCarrier247.Images"))));
			this.cboMyPhoneCarrier247.ItemHeight = 15;
			this.cboMyPhoneCarrier247.Location = new System.Drawing.Point(357, 180);
			this.cboMyPhoneCarrier247.MatchEntryTimeout = ((long)(2000));
			this.cboMyPhoneCarrier247.MaxDropDownItems = ((short)(5));
			this.cboMyPhoneCarrier247.MaxLength = 32767;
			this.cboMyPhoneCarrier247.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboMyPhoneCarrier247.Name = "cboMyPhoneCarrier247";
			this.cboMyPhoneCarrier247.OddRowStyle = style86;
			this.cboMyPhoneCarrier247.PartialRightColumn = false;
			this.cboMyPhoneCarrier247.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboMyPhoneCarrier247.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboMyPhoneCarrier247.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboMyPhoneCarrier247.SelectedStyle = style87;
			this.cboMyPhoneCarrier247.Size = new System.Drawing.Size(148, 30);
			this.cboMyPhoneCarrier247.Style = style88;
			this.cboMyPhoneCarrier247.TabIndex = 11;
			this.cboMyPhoneCarrier247.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.cboMyPhoneCarrier247.PropBag = resources.GetString("cboMyPhoneCarrier247.PropBag");
			// 
			// cboMyPhoneCarrierMobile
			// 
			this.cboMyPhoneCarrierMobile.AddItemSeparator = ';';
			this.cboMyPhoneCarrierMobile.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboMyPhoneCarrierMobile.Caption = "";
			this.cboMyPhoneCarrierMobile.CaptionHeight = 17;
			this.cboMyPhoneCarrierMobile.CaptionStyle = style89;
			this.cboMyPhoneCarrierMobile.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboMyPhoneCarrierMobile.ColumnCaptionHeight = 17;
			this.cboMyPhoneCarrierMobile.ColumnFooterHeight = 17;
			this.cboMyPhoneCarrierMobile.ContentHeight = 24;
			this.cboMyPhoneCarrierMobile.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboMyPhoneCarrierMobile.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboMyPhoneCarrierMobile.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboMyPhoneCarrierMobile.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboMyPhoneCarrierMobile.EditorHeight = 24;
			this.cboMyPhoneCarrierMobile.Enabled = false;
			this.cboMyPhoneCarrierMobile.EvenRowStyle = style90;
			this.cboMyPhoneCarrierMobile.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboMyPhoneCarrierMobile.FooterStyle = style91;
			this.cboMyPhoneCarrierMobile.GapHeight = 2;
			this.cboMyPhoneCarrierMobile.HeadingStyle = style92;
			this.cboMyPhoneCarrierMobile.HighLightRowStyle = style93;
			this.cboMyPhoneCarrierMobile.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyPhoneCarrierMobile.Images"))));
			this.cboMyPhoneCarrierMobile.ItemHeight = 15;
			this.cboMyPhoneCarrierMobile.Location = new System.Drawing.Point(357, 243);
			this.cboMyPhoneCarrierMobile.MatchEntryTimeout = ((long)(2000));
			this.cboMyPhoneCarrierMobile.MaxDropDownItems = ((short)(5));
			this.cboMyPhoneCarrierMobile.MaxLength = 32767;
			this.cboMyPhoneCarrierMobile.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboMyPhoneCarrierMobile.Name = "cboMyPhoneCarrierMobile";
			this.cboMyPhoneCarrierMobile.OddRowStyle = style94;
			this.cboMyPhoneCarrierMobile.PartialRightColumn = false;
			this.cboMyPhoneCarrierMobile.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboMyPhoneCarrierMobile.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboMyPhoneCarrierMobile.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboMyPhoneCarrierMobile.SelectedStyle = style95;
			this.cboMyPhoneCarrierMobile.Size = new System.Drawing.Size(148, 30);
			this.cboMyPhoneCarrierMobile.Style = style96;
			this.cboMyPhoneCarrierMobile.TabIndex = 20;
			this.cboMyPhoneCarrierMobile.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.cboMyPhoneCarrierMobile.PropBag = resources.GetString("cboMyPhoneCarrierMobile.PropBag");
			// 
			// cboMyPhoneCarrierWork
			// 
			this.cboMyPhoneCarrierWork.AddItemSeparator = ';';
			this.cboMyPhoneCarrierWork.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboMyPhoneCarrierWork.Caption = "";
			this.cboMyPhoneCarrierWork.CaptionHeight = 17;
			this.cboMyPhoneCarrierWork.CaptionStyle = style97;
			this.cboMyPhoneCarrierWork.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboMyPhoneCarrierWork.ColumnCaptionHeight = 17;
			this.cboMyPhoneCarrierWork.ColumnFooterHeight = 17;
			this.cboMyPhoneCarrierWork.ContentHeight = 24;
			this.cboMyPhoneCarrierWork.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboMyPhoneCarrierWork.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboMyPhoneCarrierWork.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboMyPhoneCarrierWork.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboMyPhoneCarrierWork.EditorHeight = 24;
			this.cboMyPhoneCarrierWork.Enabled = false;
			this.cboMyPhoneCarrierWork.EvenRowStyle = style98;
			this.cboMyPhoneCarrierWork.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboMyPhoneCarrierWork.FooterStyle = style99;
			this.cboMyPhoneCarrierWork.GapHeight = 2;
			this.cboMyPhoneCarrierWork.HeadingStyle = style100;
			this.cboMyPhoneCarrierWork.HighLightRowStyle = style101;
			this.cboMyPhoneCarrierWork.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyPhoneCarrierWork.Images"))));
			this.cboMyPhoneCarrierWork.ItemHeight = 15;
			this.cboMyPhoneCarrierWork.Location = new System.Drawing.Point(357, 150);
			this.cboMyPhoneCarrierWork.MatchEntryTimeout = ((long)(2000));
			this.cboMyPhoneCarrierWork.MaxDropDownItems = ((short)(5));
			this.cboMyPhoneCarrierWork.MaxLength = 32767;
			this.cboMyPhoneCarrierWork.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboMyPhoneCarrierWork.Name = "cboMyPhoneCarrierWork";
			this.cboMyPhoneCarrierWork.OddRowStyle = style102;
			this.cboMyPhoneCarrierWork.PartialRightColumn = false;
			this.cboMyPhoneCarrierWork.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboMyPhoneCarrierWork.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboMyPhoneCarrierWork.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboMyPhoneCarrierWork.SelectedStyle = style103;
			this.cboMyPhoneCarrierWork.Size = new System.Drawing.Size(148, 30);
			this.cboMyPhoneCarrierWork.Style = style104;
			this.cboMyPhoneCarrierWork.TabIndex = 6;
			this.cboMyPhoneCarrierWork.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.cboMyPhoneCarrierWork.PropBag = resources.GetString("cboMyPhoneCarrierWork.PropBag");
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(395, 126);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(66, 24);
			this.label44.TabIndex = 67;
			this.label44.Text = "Carrier";
			this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(310, 126);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(50, 24);
			this.label32.TabIndex = 66;
			this.label32.Text = "SMS";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel4
			// 
			this.panel4.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panel4.Controls.Add(this.chkMyOtherText);
			this.panel4.Controls.Add(this.chkMy247Text);
			this.panel4.Controls.Add(this.chkMyMobText);
			this.panel4.Controls.Add(this.chkMyWorkText);
			this.panel4.Location = new System.Drawing.Point(314, 152);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(40, 122);
			this.panel4.TabIndex = 65;
			// 
			// chkMyOtherText
			// 
			this.chkMyOtherText.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkMyOtherText.Location = new System.Drawing.Point(6, 68);
			this.chkMyOtherText.Name = "chkMyOtherText";
			this.chkMyOtherText.Size = new System.Drawing.Size(29, 21);
			this.chkMyOtherText.TabIndex = 15;
			this.chkMyOtherText.UseVisualStyleBackColor = true;
			this.chkMyOtherText.CheckStateChanged += new System.EventHandler(this.chkContactNumberSupportsText_CheckStateChanged);
			// 
			// chkMy247Text
			// 
			this.chkMy247Text.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkMy247Text.Location = new System.Drawing.Point(6, 37);
			this.chkMy247Text.Name = "chkMy247Text";
			this.chkMy247Text.Size = new System.Drawing.Size(29, 21);
			this.chkMy247Text.TabIndex = 10;
			this.chkMy247Text.UseVisualStyleBackColor = true;
			this.chkMy247Text.CheckStateChanged += new System.EventHandler(this.chkContactNumberSupportsText_CheckStateChanged);
			// 
			// chkMyMobText
			// 
			this.chkMyMobText.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkMyMobText.Location = new System.Drawing.Point(6, 98);
			this.chkMyMobText.Name = "chkMyMobText";
			this.chkMyMobText.Size = new System.Drawing.Size(29, 21);
			this.chkMyMobText.TabIndex = 19;
			this.chkMyMobText.UseVisualStyleBackColor = true;
			this.chkMyMobText.CheckStateChanged += new System.EventHandler(this.chkContactNumberSupportsText_CheckStateChanged);
			// 
			// chkMyWorkText
			// 
			this.chkMyWorkText.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkMyWorkText.Location = new System.Drawing.Point(6, 6);
			this.chkMyWorkText.Name = "chkMyWorkText";
			this.chkMyWorkText.Size = new System.Drawing.Size(29, 21);
			this.chkMyWorkText.TabIndex = 5;
			this.chkMyWorkText.UseVisualStyleBackColor = true;
			this.chkMyWorkText.CheckStateChanged += new System.EventHandler(this.chkContactNumberSupportsText_CheckStateChanged);
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(89, 126);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(83, 24);
			this.label43.TabIndex = 64;
			this.label43.Text = "Number";
			this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelPrimaryPhoneSelector
			// 
			this.panelPrimaryPhoneSelector.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panelPrimaryPhoneSelector.Controls.Add(this.optMyPrimOther);
			this.panelPrimaryPhoneSelector.Controls.Add(this.optMyPrim247);
			this.panelPrimaryPhoneSelector.Controls.Add(this.optMyPrimMob);
			this.panelPrimaryPhoneSelector.Controls.Add(this.optMyPrimWork);
			this.panelPrimaryPhoneSelector.Location = new System.Drawing.Point(268, 152);
			this.panelPrimaryPhoneSelector.Name = "panelPrimaryPhoneSelector";
			this.panelPrimaryPhoneSelector.Size = new System.Drawing.Size(41, 122);
			this.panelPrimaryPhoneSelector.TabIndex = 62;
			// 
			// optMyPrimOther
			// 
			this.optMyPrimOther.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.optMyPrimOther.Enabled = false;
			this.optMyPrimOther.Location = new System.Drawing.Point(10, 63);
			this.optMyPrimOther.Name = "optMyPrimOther";
			this.optMyPrimOther.Size = new System.Drawing.Size(24, 28);
			this.optMyPrimOther.TabIndex = 14;
			this.optMyPrimOther.TabStop = true;
			this.optMyPrimOther.UseVisualStyleBackColor = true;
			this.optMyPrimOther.CheckedChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.optMyPrimOther.Click += new System.EventHandler(this.optPrimaryContact_Click);
			// 
			// optMyPrim247
			// 
			this.optMyPrim247.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.optMyPrim247.Enabled = false;
			this.optMyPrim247.Location = new System.Drawing.Point(10, 32);
			this.optMyPrim247.Name = "optMyPrim247";
			this.optMyPrim247.Size = new System.Drawing.Size(24, 28);
			this.optMyPrim247.TabIndex = 9;
			this.optMyPrim247.TabStop = true;
			this.optMyPrim247.UseVisualStyleBackColor = true;
			this.optMyPrim247.CheckedChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.optMyPrim247.Click += new System.EventHandler(this.optPrimaryContact_Click);
			// 
			// optMyPrimMob
			// 
			this.optMyPrimMob.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.optMyPrimMob.Enabled = false;
			this.optMyPrimMob.Location = new System.Drawing.Point(10, 93);
			this.optMyPrimMob.Name = "optMyPrimMob";
			this.optMyPrimMob.Size = new System.Drawing.Size(24, 28);
			this.optMyPrimMob.TabIndex = 18;
			this.optMyPrimMob.TabStop = true;
			this.optMyPrimMob.UseVisualStyleBackColor = true;
			this.optMyPrimMob.CheckedChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.optMyPrimMob.Click += new System.EventHandler(this.optPrimaryContact_Click);
			// 
			// optMyPrimWork
			// 
			this.optMyPrimWork.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.optMyPrimWork.Enabled = false;
			this.optMyPrimWork.Location = new System.Drawing.Point(10, 1);
			this.optMyPrimWork.Name = "optMyPrimWork";
			this.optMyPrimWork.Size = new System.Drawing.Size(24, 28);
			this.optMyPrimWork.TabIndex = 4;
			this.optMyPrimWork.TabStop = true;
			this.optMyPrimWork.Tag = "work";
			this.optMyPrimWork.UseVisualStyleBackColor = true;
			this.optMyPrimWork.CheckedChanged += new System.EventHandler(this.PhoneNumberChanged);
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(-1, 213);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(66, 24);
			this.label41.TabIndex = 60;
			this.label41.Text = "Other:";
			this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(4, 183);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(62, 24);
			this.label39.TabIndex = 54;
			this.label39.Text = "24/7:";
			this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMyEmail
			// 
			this.txtMyEmail.Location = new System.Drawing.Point(124, 320);
			this.txtMyEmail.Name = "txtMyEmail";
			this.txtMyEmail.Size = new System.Drawing.Size(379, 29);
			this.txtMyEmail.TabIndex = 22;
			this.txtMyEmail.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.txtMyEmail.Leave += new System.EventHandler(this.txtMyEmail_Leave);
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(63, 323);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(62, 24);
			this.label37.TabIndex = 50;
			this.label37.Text = "Email:";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(-6, 245);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(72, 24);
			this.label33.TabIndex = 48;
			this.label33.Text = "Mobile:";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mylblMyProfileInfo
			// 
			this.mylblMyProfileInfo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.mylblMyProfileInfo.Location = new System.Drawing.Point(12, 2028);
			this.mylblMyProfileInfo.Name = "mylblMyProfileInfo";
			this.mylblMyProfileInfo.Size = new System.Drawing.Size(487, 40);
			this.mylblMyProfileInfo.TabIndex = 47;
			this.mylblMyProfileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// mybtnMyProfCancel
			// 
			this.mybtnMyProfCancel.AlertColor = System.Drawing.Color.Red;
			this.mybtnMyProfCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.mybtnMyProfCancel.AutoClearError = false;
			this.mybtnMyProfCancel.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnMyProfCancel.ButtonDownSource = null;
			this.mybtnMyProfCancel.ButtonHotSource = null;
			this.mybtnMyProfCancel.ButtonUpSource = null;
			this.mybtnMyProfCancel.Enabled = false;
			this.mybtnMyProfCancel.FlashAlert = false;
			this.mybtnMyProfCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnMyProfCancel.FullImageButton = false;
			this.mybtnMyProfCancel.HotTracking = true;
			this.mybtnMyProfCancel.Location = new System.Drawing.Point(357, 1829);
			this.mybtnMyProfCancel.Name = "mybtnMyProfCancel";
			this.mybtnMyProfCancel.ShowFocusRect = false;
			this.mybtnMyProfCancel.Size = new System.Drawing.Size(112, 56);
			this.mybtnMyProfCancel.TabIndex = 45;
			this.mybtnMyProfCancel.Text = "Cancel";
			this.mybtnMyProfCancel.Visible = false;
			this.mybtnMyProfCancel.Click += new System.EventHandler(this.mybtnMyProfCancel_Click);
			// 
			// cboMyProfCurUnit
			// 
			this.cboMyProfCurUnit.AddItemSeparator = ';';
			this.cboMyProfCurUnit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboMyProfCurUnit.Caption = "";
			this.cboMyProfCurUnit.CaptionHeight = 17;
			this.cboMyProfCurUnit.CaptionStyle = style105;
			this.cboMyProfCurUnit.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboMyProfCurUnit.ColumnCaptionHeight = 17;
			this.cboMyProfCurUnit.ColumnFooterHeight = 17;
			this.cboMyProfCurUnit.ContentHeight = 24;
			this.cboMyProfCurUnit.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboMyProfCurUnit.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboMyProfCurUnit.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboMyProfCurUnit.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboMyProfCurUnit.EditorHeight = 24;
			this.cboMyProfCurUnit.EvenRowStyle = style106;
			this.cboMyProfCurUnit.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboMyProfCurUnit.FooterStyle = style107;
			this.cboMyProfCurUnit.GapHeight = 2;
			this.cboMyProfCurUnit.HeadingStyle = style108;
			this.cboMyProfCurUnit.HighLightRowStyle = style109;
			this.cboMyProfCurUnit.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyProfCurUnit.Images"))));
			this.cboMyProfCurUnit.ItemHeight = 15;
			this.cboMyProfCurUnit.Location = new System.Drawing.Point(124, 479);
			this.cboMyProfCurUnit.MatchEntryTimeout = ((long)(2000));
			this.cboMyProfCurUnit.MaxDropDownItems = ((short)(5));
			this.cboMyProfCurUnit.MaxLength = 32767;
			this.cboMyProfCurUnit.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboMyProfCurUnit.Name = "cboMyProfCurUnit";
			this.cboMyProfCurUnit.OddRowStyle = style110;
			this.cboMyProfCurUnit.PartialRightColumn = false;
			this.cboMyProfCurUnit.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboMyProfCurUnit.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboMyProfCurUnit.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboMyProfCurUnit.SelectedStyle = style111;
			this.cboMyProfCurUnit.Size = new System.Drawing.Size(378, 30);
			this.cboMyProfCurUnit.Style = style112;
			this.cboMyProfCurUnit.TabIndex = 26;
			this.cboMyProfCurUnit.SelectedValueChanged += new System.EventHandler(this.mycboMyProfCur_SelectedValueChanged);
			this.cboMyProfCurUnit.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.cboMyProfCurUnit.PropBag = resources.GetString("cboMyProfCurUnit.PropBag");
			// 
			// cboMyProfCurLoc
			// 
			this.cboMyProfCurLoc.AddItemSeparator = ';';
			this.cboMyProfCurLoc.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cboMyProfCurLoc.Caption = "";
			this.cboMyProfCurLoc.CaptionHeight = 17;
			this.cboMyProfCurLoc.CaptionStyle = style113;
			this.cboMyProfCurLoc.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboMyProfCurLoc.ColumnCaptionHeight = 17;
			this.cboMyProfCurLoc.ColumnFooterHeight = 17;
			this.cboMyProfCurLoc.ContentHeight = 24;
			this.cboMyProfCurLoc.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboMyProfCurLoc.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboMyProfCurLoc.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboMyProfCurLoc.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboMyProfCurLoc.EditorHeight = 24;
			this.cboMyProfCurLoc.Enabled = false;
			this.cboMyProfCurLoc.EvenRowStyle = style114;
			this.cboMyProfCurLoc.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboMyProfCurLoc.FooterStyle = style115;
			this.cboMyProfCurLoc.GapHeight = 2;
			this.cboMyProfCurLoc.HeadingStyle = style116;
			this.cboMyProfCurLoc.HighLightRowStyle = style117;
			this.cboMyProfCurLoc.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyProfCurLoc.Images"))));
			this.cboMyProfCurLoc.ItemHeight = 15;
			this.cboMyProfCurLoc.Location = new System.Drawing.Point(124, 447);
			this.cboMyProfCurLoc.MatchEntryTimeout = ((long)(2000));
			this.cboMyProfCurLoc.MaxDropDownItems = ((short)(5));
			this.cboMyProfCurLoc.MaxLength = 32767;
			this.cboMyProfCurLoc.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboMyProfCurLoc.Name = "cboMyProfCurLoc";
			this.cboMyProfCurLoc.OddRowStyle = style118;
			this.cboMyProfCurLoc.PartialRightColumn = false;
			this.cboMyProfCurLoc.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboMyProfCurLoc.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboMyProfCurLoc.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboMyProfCurLoc.SelectedStyle = style119;
			this.cboMyProfCurLoc.Size = new System.Drawing.Size(378, 30);
			this.cboMyProfCurLoc.Style = style120;
			this.cboMyProfCurLoc.TabIndex = 25;
			this.cboMyProfCurLoc.SelectedValueChanged += new System.EventHandler(this.mycboMyProfCur_SelectedValueChanged);
			this.cboMyProfCurLoc.TextChanged += new System.EventHandler(this.PhoneNumberChanged);
			this.cboMyProfCurLoc.PropBag = resources.GetString("cboMyProfCurLoc.PropBag");
			// 
			// lblMyProfUserID
			// 
			this.lblMyProfUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblMyProfUserID.Location = new System.Drawing.Point(124, 29);
			this.lblMyProfUserID.Name = "lblMyProfUserID";
			this.lblMyProfUserID.Size = new System.Drawing.Size(379, 24);
			this.lblMyProfUserID.TabIndex = 1;
			this.lblMyProfUserID.Click += new System.EventHandler(this.LabelClick);
			// 
			// lblMyProfName
			// 
			this.lblMyProfName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblMyProfName.Location = new System.Drawing.Point(124, 3);
			this.lblMyProfName.Name = "lblMyProfName";
			this.lblMyProfName.Size = new System.Drawing.Size(379, 24);
			this.lblMyProfName.TabIndex = 0;
			this.lblMyProfName.Click += new System.EventHandler(this.LabelClick);
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(5, 400);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(120, 24);
			this.label36.TabIndex = 9;
			this.label36.Text = "Default Unit:";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(-3, 370);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(128, 24);
			this.label35.TabIndex = 8;
			this.label35.Text = "Def. Location:";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(4, 482);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(120, 24);
			this.label31.TabIndex = 4;
			this.label31.Text = "Current Unit:";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(-34, 450);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(158, 24);
			this.label30.TabIndex = 3;
			this.label30.Text = "Cur. Location:";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(4, 155);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(62, 24);
			this.label29.TabIndex = 2;
			this.label29.Text = "Work:";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(4, 29);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(120, 24);
			this.label25.TabIndex = 1;
			this.label25.Text = "User ID:";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(4, 3);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(120, 24);
			this.label24.TabIndex = 0;
			this.label24.Text = "Name:";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(264, 126);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(51, 24);
			this.label40.TabIndex = 63;
			this.label40.Text = "Main";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(199, 156);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(20, 24);
			this.label51.TabIndex = 103;
			this.label51.Text = "x";
			this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(199, 216);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(20, 24);
			this.label58.TabIndex = 109;
			this.label58.Text = "x";
			this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(199, 186);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(20, 24);
			this.label57.TabIndex = 107;
			this.label57.Text = "x";
			this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// c1dtpMyProfileNotes
			// 
			this.c1dtpMyProfileNotes.Controls.Add(this.txtMyProfileNotes);
			this.c1dtpMyProfileNotes.Location = new System.Drawing.Point(1, 34);
			this.c1dtpMyProfileNotes.Name = "c1dtpMyProfileNotes";
			this.c1dtpMyProfileNotes.Size = new System.Drawing.Size(512, 511);
			this.c1dtpMyProfileNotes.TabIndex = 1;
			this.c1dtpMyProfileNotes.Text = "User Notes";
			// 
			// txtMyProfileNotes
			// 
			this.txtMyProfileNotes.AcceptsReturn = true;
			this.txtMyProfileNotes.AcceptsTab = true;
			this.txtMyProfileNotes.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtMyProfileNotes.HideSelection = false;
			this.txtMyProfileNotes.Location = new System.Drawing.Point(1, 3);
			this.txtMyProfileNotes.Multiline = true;
			this.txtMyProfileNotes.Name = "txtMyProfileNotes";
			this.txtMyProfileNotes.ReadOnly = true;
			this.txtMyProfileNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMyProfileNotes.Size = new System.Drawing.Size(509, 504);
			this.txtMyProfileNotes.TabIndex = 0;
			// 
			// pnlMyProfSubmit
			// 
			this.pnlMyProfSubmit.Controls.Add(this.btnMyProfSubmit);
			this.pnlMyProfSubmit.Location = new System.Drawing.Point(377, 561);
			this.pnlMyProfSubmit.Name = "pnlMyProfSubmit";
			this.pnlMyProfSubmit.Size = new System.Drawing.Size(131, 62);
			this.pnlMyProfSubmit.TabIndex = 115;
			// 
			// btnMyProfSubmit
			// 
			this.btnMyProfSubmit.AlertColor = System.Drawing.Color.Red;
			this.btnMyProfSubmit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnMyProfSubmit.AutoClearError = false;
			this.btnMyProfSubmit.BackColor = System.Drawing.SystemColors.Control;
			this.btnMyProfSubmit.ButtonDownSource = null;
			this.btnMyProfSubmit.ButtonHotSource = null;
			this.btnMyProfSubmit.ButtonUpSource = null;
			this.btnMyProfSubmit.Enabled = false;
			this.btnMyProfSubmit.FlashAlert = false;
			this.btnMyProfSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnMyProfSubmit.FullImageButton = false;
			this.btnMyProfSubmit.HotTracking = true;
			this.btnMyProfSubmit.Location = new System.Drawing.Point(19, 0);
			this.btnMyProfSubmit.Name = "btnMyProfSubmit";
			this.btnMyProfSubmit.ShowFocusRect = false;
			this.btnMyProfSubmit.Size = new System.Drawing.Size(112, 56);
			this.btnMyProfSubmit.TabIndex = 46;
			this.btnMyProfSubmit.Text = "Submit";
			this.btnMyProfSubmit.Click += new System.EventHandler(this.btnMyProfSubmit_Click);
			// 
			// myToolTip
			// 
			this.myToolTip.AutoPopDelay = 30000;
			this.myToolTip.InitialDelay = 0;
			this.myToolTip.OwnerDraw = true;
			this.myToolTip.ReshowDelay = 0;
			this.myToolTip.ShowAlways = true;
			// 
			// frmDirectory
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
			this.ClientSize = new System.Drawing.Size(525, 679);
			this.Controls.Add(this.c1DockingTabMain);
			this.Name = "frmDirectory";
			this.Text = "Directory";
			this.ResizeEnd += new System.EventHandler(this.frmDirectory_ResizeEnd);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabSearch)).EndInit();
			this.c1DockingTabSearch.ResumeLayout(false);
			this.c1dtpSearch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
			this.c1Sizer1.ResumeLayout(false);
			this.pnlSearchCriteria.ResumeLayout(false);
			this.pnlSearchCriteria.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1LstDisciplines)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1LstSkills)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLocation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboUnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboAgency)).EndInit();
			this.c1dtpResults.ResumeLayout(false);
			this.pnlSearchResults.ResumeLayout(false);
			this.c1dtpProfile.ResumeLayout(false);
			this.myProfilePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabProfile)).EndInit();
			this.c1DockingTabProfile.ResumeLayout(false);
			this.c1dtpProfileUser.ResumeLayout(false);
			this.c1dtpProfileUser.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.c1dtpProfileAgency.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabMain)).EndInit();
			this.c1DockingTabMain.ResumeLayout(false);
			this.c1dtpUsers.ResumeLayout(false);
			this.c1dtpMyContacts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabContacts)).EndInit();
			this.c1DockingTabContacts.ResumeLayout(false);
			this.c1dtpContacts.ResumeLayout(false);
			this.pnlContacts.ResumeLayout(false);
			this.c1dtpOnlineUsers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabOnlineUsers)).EndInit();
			this.c1DockingTabOnlineUsers.ResumeLayout(false);
			this.c1dtpUsersOnline.ResumeLayout(false);
			this.pnlOnlineUsersUsers.ResumeLayout(false);
			this.c1dtpOnlineHelp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabHelp)).EndInit();
			this.c1DockingTabHelp.ResumeLayout(false);
			this.c1dtpAvailableHelp.ResumeLayout(false);
			this.pnlHelpStaff.ResumeLayout(false);
			this.c1dtpUnits.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabUnits)).EndInit();
			this.c1DockingTabUnits.ResumeLayout(false);
			this.c1dtpUnitMembers.ResumeLayout(false);
			this.pnlAgencyUnits.ResumeLayout(false);
			this.c1dtpMyProfile.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1dtMyProfileTab)).EndInit();
			this.c1dtMyProfileTab.ResumeLayout(false);
			this.c1dtpMyProfileInfo.ResumeLayout(false);
			this.c1dtpMyProfileInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfDefUnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfDefLoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfRank)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneWork)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneOtherExt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhone247Ext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneWorkExt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneIDEN)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneOther)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhone247)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMyPhoneMobile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyPhoneCarrierOther)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyPhoneCarrier247)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyPhoneCarrierMobile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyPhoneCarrierWork)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panelPrimaryPhoneSelector.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfCurUnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMyProfCurLoc)).EndInit();
			this.c1dtpMyProfileNotes.ResumeLayout(false);
			this.c1dtpMyProfileNotes.PerformLayout();
			this.pnlMyProfSubmit.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
