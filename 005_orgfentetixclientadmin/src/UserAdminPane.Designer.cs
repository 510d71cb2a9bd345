using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1List;
using C1.Win.C1Input;
using org.fentetix.client.gui;
using org.fentetix.client.directory;
using org.fentetix.client.ws;
using org.fentetix.client.common;
using System.Security.Cryptography;

namespace org.fentetix.client.admin
{
    public partial class UserAdminPane : AdminPane
	{
        public void OnSelect()
        {
        }

        private void InitializeComponent()
        {
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserAdminPane));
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
            this.c1DockTabUserAdmin = new C1.Win.C1Command.C1DockingTab();
            this.c1dtpPasswordReset = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlPasswordReset = new System.Windows.Forms.Panel();
            this.cmdRefreshResetPwd = new org.fentetix.client.gui.GraphicalButton();
            this.cmdCancelResetPassword = new org.fentetix.client.gui.GraphicalButton();
            this.cmdResetPassword = new org.fentetix.client.gui.GraphicalButton();
            this.label59 = new System.Windows.Forms.Label();
            this.c1cboResetPwdAgency = new C1.Win.C1List.C1Combo();
            this.label39 = new System.Windows.Forms.Label();
            this.ctrResetPwdUserListing = new UserAdminListingControl();
            this.lblResetPwdInfo = new System.Windows.Forms.Label();
            this.c1dtpUserSearch = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlUserAdministration = new System.Windows.Forms.Panel();
            this.cmdUserProfile = new org.fentetix.client.gui.GraphicalButton();
            this.label60 = new System.Windows.Forms.Label();
            this.grpFindUser = new System.Windows.Forms.GroupBox();
            this.chkIncludeInactive = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearchUserID = new System.Windows.Forms.TextBox();
            this.cmdUserSearchClear = new org.fentetix.client.gui.GraphicalButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdUserSearch = new org.fentetix.client.gui.GraphicalButton();
            this.label2 = new System.Windows.Forms.Label();
            this.c1cboSearchRole = new C1.Win.C1List.C1Combo();
            this.txtSearchFirstName = new System.Windows.Forms.TextBox();
            this.c1cboSearchAgency = new C1.Win.C1List.C1Combo();
            this.txtSearchLastName = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblUserSearchInfo = new System.Windows.Forms.Label();
            this.ctrUserAdminListing = new UserAdminListingControl();
            this.c1dtpUser = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlModifyUser = new System.Windows.Forms.Panel();
            this.lblMyUserID = new System.Windows.Forms.Label();
            this.lblModifyUserUserIdLbl = new System.Windows.Forms.Label();
            this.c1DockTabAffiliation = new C1.Win.C1Command.C1DockingTab();
            this.c1dtpMain = new C1.Win.C1Command.C1DockingTabPage();
            this.cboMyDefaultLocation = new C1.Win.C1List.C1Combo();
            this.lblUserDefaultLocationLbl = new System.Windows.Forms.Label();
            this.txtMyUserNotes = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cboMyAgency = new C1.Win.C1List.C1Combo();
            this.label20 = new System.Windows.Forms.Label();
            this.cboMyUserRank = new C1.Win.C1List.C1Combo();
            this.txtMyUniqueID = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dtMyUserDob = new C1.Win.C1Input.C1DateEdit();
            this.lblDob = new System.Windows.Forms.Label();
            this.txtMySuffix = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMyMidName = new System.Windows.Forms.TextBox();
            this.txtMyLastName = new System.Windows.Forms.TextBox();
            this.txtMyFirstName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.c1dtpContactInfo = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlContactInfo = new System.Windows.Forms.Panel();
            this.lblLoadingContactInfo = new System.Windows.Forms.Label();
            this.txtMyEmail = new System.Windows.Forms.TextBox();
            this.txtMyPhoneWork = new C1.Win.C1Input.C1TextBox();
            this.txtMyPhoneOtherExt = new C1.Win.C1Input.C1TextBox();
            this.txtMyPhone247Ext = new C1.Win.C1Input.C1TextBox();
            this.txtMyPhoneWorkExt = new C1.Win.C1Input.C1TextBox();
            this.txtMyPhoneIDEN = new C1.Win.C1Input.C1TextBox();
            this.txtMyPhoneOther = new C1.Win.C1Input.C1TextBox();
            this.txtMyPhone247 = new C1.Win.C1Input.C1TextBox();
            this.txtMyPhoneMobile = new C1.Win.C1Input.C1TextBox();
            this.cboMyPhoneCarrierOther = new C1.Win.C1List.C1Combo();
            this.cboMyPhoneCarrier247 = new C1.Win.C1List.C1Combo();
            this.cboMyPhoneCarrierMobile = new C1.Win.C1List.C1Combo();
            this.cboMyPhoneCarrierWork = new C1.Win.C1List.C1Combo();
            this.label44 = new System.Windows.Forms.Label();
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
            this.label25 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.c1dtpRoles = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlRoles = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lstSelRolesList = new System.Windows.Forms.ListBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lblLoadingAvailableRoles = new System.Windows.Forms.Label();
            this.cmdRolesRemove = new org.fentetix.client.gui.GraphicalButton();
            this.label12 = new System.Windows.Forms.Label();
            this.cmdRolesAdd = new org.fentetix.client.gui.GraphicalButton();
            this.lblLoadingSelectedRoles = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lstRolesList = new System.Windows.Forms.ListBox();
            this.c1dtpSkills = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlSkills = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lstSelSkillsList = new System.Windows.Forms.ListBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lstSkillsList = new System.Windows.Forms.ListBox();
            this.lblLoadingAvailableSkills = new System.Windows.Forms.Label();
            this.lblLoadingSelectedSkills = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmdSkillsRemove = new org.fentetix.client.gui.GraphicalButton();
            this.cmdSkillsAdd = new org.fentetix.client.gui.GraphicalButton();
            this.label15 = new System.Windows.Forms.Label();
            this.c1dtpGroups = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlGroups = new System.Windows.Forms.Panel();
            this.lstSelGroupsList = new System.Windows.Forms.ListBox();
            this.lstGroupsList = new System.Windows.Forms.ListBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmdGroupsRemove = new org.fentetix.client.gui.GraphicalButton();
            this.cmdGroupsAdd = new org.fentetix.client.gui.GraphicalButton();
            this.label19 = new System.Windows.Forms.Label();
            this.c1dtpInfo = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.txtAdminMemo = new System.Windows.Forms.TextBox();
            this.cmdCancelUserProfile = new org.fentetix.client.gui.GraphicalButton();
            this.cmdResetPwdUser = new org.fentetix.client.gui.GraphicalButton();
            this.cmdDeactivateUser = new org.fentetix.client.gui.GraphicalButton();
            this.cmdSaveModifyUser = new org.fentetix.client.gui.GraphicalButton();
            this.lblUserProfileInfo = new System.Windows.Forms.Label();
            this.c1dtpConfirmUser = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlConfirmUser = new System.Windows.Forms.Panel();
            this.cmdConfirmUserPrint = new org.fentetix.client.gui.GraphicalButton();
            this.cmdConfirmUserCancel = new org.fentetix.client.gui.GraphicalButton();
            this.cmdConfirmUserEdit = new org.fentetix.client.gui.GraphicalButton();
            this.cmdConfirmUserSubmit = new org.fentetix.client.gui.GraphicalButton();
            this.lblConfirmUserUserID = new System.Windows.Forms.Label();
            this.lblConfirmUserName = new System.Windows.Forms.Label();
            this.lblConfirmUserStatus = new System.Windows.Forms.Label();
            this.lblConfirmUserContactNo = new System.Windows.Forms.Label();
            this.lblConfirmUserUniqueID = new System.Windows.Forms.Label();
            this.lblConfirmUserDOB = new System.Windows.Forms.Label();
            this.txtPwdResetText = new System.Windows.Forms.TextBox();
            this.lblPwdWarning = new System.Windows.Forms.Label();
            this.lblResetPwd = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblConfirmUserError = new System.Windows.Forms.Label();
            this.c1dtpAffiliation = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlModifyAffiliation = new System.Windows.Forms.Panel();
            this.cmdSaveModifyAffiliation = new org.fentetix.client.gui.GraphicalButton();
            this.cmdCancelAffiliation = new org.fentetix.client.gui.GraphicalButton();
            this.lblModifAffilUserId = new System.Windows.Forms.Label();
            this.lblModifyAffiliationInfo = new System.Windows.Forms.Label();
            this.lblModifyAffilUserName = new System.Windows.Forms.Label();
            this.lblModifAffilAgency = new System.Windows.Forms.Label();
            this.lblModifyAffilUserIdLbl = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.c1dtpConfirmAffiliation = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlConfirmAffiliation = new System.Windows.Forms.Panel();
            this.lblConfirmAffAgNo = new System.Windows.Forms.Label();
            this.lblConfirmAffDefLoc = new System.Windows.Forms.Label();
            this.lblConfirmAffSkills = new System.Windows.Forms.Label();
            this.lblConfirmAffRoles = new System.Windows.Forms.Label();
            this.lblConfirmAffAgency = new System.Windows.Forms.Label();
            this.lblConfirmAffUserID = new System.Windows.Forms.Label();
            this.lblConfirmAffName = new System.Windows.Forms.Label();
            this.cmdConfirmAffilPrint = new org.fentetix.client.gui.GraphicalButton();
            this.cmdConfirmAffSubmit = new org.fentetix.client.gui.GraphicalButton();
            this.cmdConfirmAffSimilarUser = new org.fentetix.client.gui.GraphicalButton();
            this.cmdConfirmAffCancel = new org.fentetix.client.gui.GraphicalButton();
            this.txtConfirmAffMemo = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.lblConfirmAffError = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.txtTempPwd = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockTabUserAdmin)).BeginInit();
            this.c1DockTabUserAdmin.SuspendLayout();
            this.c1dtpPasswordReset.SuspendLayout();
            this.pnlPasswordReset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1cboResetPwdAgency)).BeginInit();
            this.c1dtpUserSearch.SuspendLayout();
            this.pnlUserAdministration.SuspendLayout();
            this.grpFindUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1cboSearchRole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).BeginInit();
            this.c1dtpUser.SuspendLayout();
            this.pnlModifyUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockTabAffiliation)).BeginInit();
            this.c1DockTabAffiliation.SuspendLayout();
            this.c1dtpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboMyDefaultLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMyAgency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMyUserRank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtMyUserDob)).BeginInit();
            this.c1dtpContactInfo.SuspendLayout();
            this.pnlContactInfo.SuspendLayout();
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
            this.c1dtpRoles.SuspendLayout();
            this.pnlRoles.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.c1dtpSkills.SuspendLayout();
            this.pnlSkills.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.c1dtpGroups.SuspendLayout();
            this.pnlGroups.SuspendLayout();
            this.c1dtpInfo.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.c1dtpConfirmUser.SuspendLayout();
            this.pnlConfirmUser.SuspendLayout();
            this.c1dtpAffiliation.SuspendLayout();
            this.pnlModifyAffiliation.SuspendLayout();
            this.c1dtpConfirmAffiliation.SuspendLayout();
            this.pnlConfirmAffiliation.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1DockTabUserAdmin
            // 
            this.c1DockTabUserAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.c1DockTabUserAdmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c1DockTabUserAdmin.Controls.Add(this.c1dtpPasswordReset);
            this.c1DockTabUserAdmin.Controls.Add(this.c1dtpUserSearch);
            this.c1DockTabUserAdmin.Controls.Add(this.c1dtpUser);
            this.c1DockTabUserAdmin.Controls.Add(this.c1dtpConfirmUser);
            this.c1DockTabUserAdmin.Controls.Add(this.c1dtpAffiliation);
            this.c1DockTabUserAdmin.Controls.Add(this.c1dtpConfirmAffiliation);
            this.c1DockTabUserAdmin.Location = new System.Drawing.Point(4, 8);
            this.c1DockTabUserAdmin.Name = "c1DockTabUserAdmin";
            this.c1DockTabUserAdmin.SelectedIndex = 8;
            this.c1DockTabUserAdmin.Size = new System.Drawing.Size(505, 622);
            this.c1DockTabUserAdmin.TabIndex = 1;
            this.c1DockTabUserAdmin.SelectedIndexChanged += new System.EventHandler(this.c1DockTabUserAdmin_SelectedIndexChanged);
            // 
            // c1dtpPasswordReset
            // 
            this.c1dtpPasswordReset.Controls.Add(this.pnlPasswordReset);
            this.c1dtpPasswordReset.Location = new System.Drawing.Point(1, 34);
            this.c1dtpPasswordReset.Name = "c1dtpPasswordReset";
            this.c1dtpPasswordReset.Size = new System.Drawing.Size(503, 587);
            this.c1dtpPasswordReset.TabIndex = 1;
            this.c1dtpPasswordReset.Text = "Password Reset";
            // 
            // pnlPasswordReset
            // 
            this.pnlPasswordReset.Controls.Add(this.cmdRefreshResetPwd);
            this.pnlPasswordReset.Controls.Add(this.cmdCancelResetPassword);
            this.pnlPasswordReset.Controls.Add(this.cmdResetPassword);
            this.pnlPasswordReset.Controls.Add(this.label59);
            this.pnlPasswordReset.Controls.Add(this.c1cboResetPwdAgency);
            this.pnlPasswordReset.Controls.Add(this.label39);
            this.pnlPasswordReset.Controls.Add(this.ctrResetPwdUserListing);
            this.pnlPasswordReset.Controls.Add(this.lblResetPwdInfo);
            this.pnlPasswordReset.Location = new System.Drawing.Point(0, 0);
            this.pnlPasswordReset.Name = "pnlPasswordReset";
            this.pnlPasswordReset.Size = new System.Drawing.Size(503, 587);
            this.pnlPasswordReset.TabIndex = 60;
            // 
            // cmdRefreshResetPwd
            // 
            this.cmdRefreshResetPwd.AlertColor = System.Drawing.Color.Red;
            this.cmdRefreshResetPwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRefreshResetPwd.AutoClearError = false;
            this.cmdRefreshResetPwd.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRefreshResetPwd.ButtonDownSource = null;
            this.cmdRefreshResetPwd.ButtonHotSource = null;
            this.cmdRefreshResetPwd.ButtonUpSource = null;
            this.cmdRefreshResetPwd.FlashAlert = false;
            this.cmdRefreshResetPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRefreshResetPwd.FullImageButton = false;
            this.cmdRefreshResetPwd.HotTracking = true;
            this.cmdRefreshResetPwd.Location = new System.Drawing.Point(129, 519);
            this.cmdRefreshResetPwd.Name = "cmdRefreshResetPwd";
            this.cmdRefreshResetPwd.ShowFocusRect = false;
            this.cmdRefreshResetPwd.Size = new System.Drawing.Size(112, 56);
            this.cmdRefreshResetPwd.TabIndex = 102;
            this.cmdRefreshResetPwd.Text = "Refresh Users";
            this.cmdRefreshResetPwd.Click += new System.EventHandler(this.cmdRefreshResetPwd_Click);
            // 
            // cmdCancelResetPassword
            // 
            this.cmdCancelResetPassword.AlertColor = System.Drawing.Color.Red;
            this.cmdCancelResetPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancelResetPassword.AutoClearError = false;
            this.cmdCancelResetPassword.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancelResetPassword.ButtonDownSource = null;
            this.cmdCancelResetPassword.ButtonHotSource = null;
            this.cmdCancelResetPassword.ButtonUpSource = null;
            this.cmdCancelResetPassword.FlashAlert = false;
            this.cmdCancelResetPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancelResetPassword.FullImageButton = false;
            this.cmdCancelResetPassword.HotTracking = true;
            this.cmdCancelResetPassword.Location = new System.Drawing.Point(258, 519);
            this.cmdCancelResetPassword.Name = "cmdCancelResetPassword";
            this.cmdCancelResetPassword.ShowFocusRect = false;
            this.cmdCancelResetPassword.Size = new System.Drawing.Size(112, 56);
            this.cmdCancelResetPassword.TabIndex = 103;
            this.cmdCancelResetPassword.Text = "Cancel";
            this.cmdCancelResetPassword.Click += new System.EventHandler(this.cmdCancelResetPassword_Click);
            // 
            // cmdResetPassword
            // 
            this.cmdResetPassword.AlertColor = System.Drawing.Color.Red;
            this.cmdResetPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdResetPassword.AutoClearError = false;
            this.cmdResetPassword.BackColor = System.Drawing.SystemColors.Control;
            this.cmdResetPassword.ButtonDownSource = null;
            this.cmdResetPassword.ButtonHotSource = null;
            this.cmdResetPassword.ButtonUpSource = null;
            this.cmdResetPassword.FlashAlert = false;
            this.cmdResetPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdResetPassword.FullImageButton = false;
            this.cmdResetPassword.HotTracking = true;
            this.cmdResetPassword.Location = new System.Drawing.Point(384, 519);
            this.cmdResetPassword.Name = "cmdResetPassword";
            this.cmdResetPassword.ShowFocusRect = false;
            this.cmdResetPassword.Size = new System.Drawing.Size(112, 56);
            this.cmdResetPassword.TabIndex = 104;
            this.cmdResetPassword.Text = "Reset Password";
            this.cmdResetPassword.Click += new System.EventHandler(this.cmdResetPassword_Click);
            // 
            // label59
            // 
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(7, 49);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(77, 25);
            this.label59.TabIndex = 101;
            this.label59.Text = "Users:";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // c1cboResetPwdAgency
            // 
            this.c1cboResetPwdAgency.AddItemSeparator = ';';
            this.c1cboResetPwdAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.c1cboResetPwdAgency.Caption = "";
            this.c1cboResetPwdAgency.CaptionHeight = 17;
            this.c1cboResetPwdAgency.CaptionStyle = style1;
            this.c1cboResetPwdAgency.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1cboResetPwdAgency.ColumnCaptionHeight = 17;
            this.c1cboResetPwdAgency.ColumnFooterHeight = 17;
            this.c1cboResetPwdAgency.ContentHeight = 24;
            this.c1cboResetPwdAgency.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1cboResetPwdAgency.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1cboResetPwdAgency.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1cboResetPwdAgency.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1cboResetPwdAgency.EditorHeight = 24;
            this.c1cboResetPwdAgency.EvenRowStyle = style2;
            this.c1cboResetPwdAgency.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1cboResetPwdAgency.FooterStyle = style3;
            this.c1cboResetPwdAgency.GapHeight = 2;
            this.c1cboResetPwdAgency.HeadingStyle = style4;
            this.c1cboResetPwdAgency.HighLightRowStyle = style5;
            this.c1cboResetPwdAgency.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboResetPwdAgency.Images"))));
            this.c1cboResetPwdAgency.ItemHeight = 15;
            this.c1cboResetPwdAgency.Location = new System.Drawing.Point(84, 8);
            this.c1cboResetPwdAgency.MatchEntryTimeout = ((long)(2000));
            this.c1cboResetPwdAgency.MaxDropDownItems = ((short)(5));
            this.c1cboResetPwdAgency.MaxLength = 32767;
            this.c1cboResetPwdAgency.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1cboResetPwdAgency.Name = "c1cboResetPwdAgency";
            this.c1cboResetPwdAgency.OddRowStyle = style6;
            this.c1cboResetPwdAgency.PartialRightColumn = false;
            this.c1cboResetPwdAgency.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1cboResetPwdAgency.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1cboResetPwdAgency.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1cboResetPwdAgency.SelectedStyle = style7;
            this.c1cboResetPwdAgency.Size = new System.Drawing.Size(410, 30);
            this.c1cboResetPwdAgency.Style = style8;
            this.c1cboResetPwdAgency.TabIndex = 0;
            this.c1cboResetPwdAgency.SelectedValueChanged += new System.EventHandler(this.c1cboResetPwdAgency_SelectedValueChanged);
            this.c1cboResetPwdAgency.PropBag = resources.GetString("c1cboResetPwdAgency.PropBag");
            // 
            // label39
            // 
            this.label39.AutoEllipsis = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(2, 11);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(82, 25);
            this.label39.TabIndex = 0;
            this.label39.Text = "Agency:";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctrResetPwdUserListing
            // 
            this.ctrResetPwdUserListing.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrResetPwdUserListing.EnableToolTip = true;
            this.ctrResetPwdUserListing.Location = new System.Drawing.Point(6, 77);
            this.ctrResetPwdUserListing.Name = "ctrResetPwdUserListing";
            this.ctrResetPwdUserListing.Size = new System.Drawing.Size(488, 427);
            this.ctrResetPwdUserListing.TabIndex = 1;
            this.ctrResetPwdUserListing.SelectionChanged += new System.EventHandler(this.ctrResetPwdUserListing_SelectionChanged);
            // 
            // lblResetPwdInfo
            // 
            this.lblResetPwdInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResetPwdInfo.Location = new System.Drawing.Point(84, 49);
            this.lblResetPwdInfo.Name = "lblResetPwdInfo";
            this.lblResetPwdInfo.Size = new System.Drawing.Size(410, 25);
            this.lblResetPwdInfo.TabIndex = 100;
            this.lblResetPwdInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // c1dtpUserSearch
            // 
            this.c1dtpUserSearch.Controls.Add(this.pnlUserAdministration);
            this.c1dtpUserSearch.Location = new System.Drawing.Point(1, 34);
            this.c1dtpUserSearch.Name = "c1dtpUserSearch";
            this.c1dtpUserSearch.Size = new System.Drawing.Size(503, 587);
            this.c1dtpUserSearch.TabIndex = 0;
            this.c1dtpUserSearch.Text = "User Search";
            // 
            // pnlUserAdministration
            // 
            this.pnlUserAdministration.Controls.Add(this.cmdUserProfile);
            this.pnlUserAdministration.Controls.Add(this.label60);
            this.pnlUserAdministration.Controls.Add(this.grpFindUser);
            this.pnlUserAdministration.Controls.Add(this.lblUserSearchInfo);
            this.pnlUserAdministration.Controls.Add(this.ctrUserAdminListing);
            this.pnlUserAdministration.Location = new System.Drawing.Point(0, 0);
            this.pnlUserAdministration.Name = "pnlUserAdministration";
            this.pnlUserAdministration.Size = new System.Drawing.Size(503, 588);
            this.pnlUserAdministration.TabIndex = 2;
            // 
            // cmdUserProfile
            // 
            this.cmdUserProfile.AlertColor = System.Drawing.Color.Red;
            this.cmdUserProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUserProfile.AutoClearError = false;
            this.cmdUserProfile.BackColor = System.Drawing.SystemColors.Control;
            this.cmdUserProfile.ButtonDownSource = null;
            this.cmdUserProfile.ButtonHotSource = null;
            this.cmdUserProfile.ButtonUpSource = null;
            this.cmdUserProfile.FlashAlert = false;
            this.cmdUserProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUserProfile.FullImageButton = false;
            this.cmdUserProfile.HotTracking = true;
            this.cmdUserProfile.Location = new System.Drawing.Point(380, 523);
            this.cmdUserProfile.Name = "cmdUserProfile";
            this.cmdUserProfile.ShowFocusRect = false;
            this.cmdUserProfile.Size = new System.Drawing.Size(112, 56);
            this.cmdUserProfile.TabIndex = 104;
            this.cmdUserProfile.Text = "Show Profile";
            this.cmdUserProfile.Click += new System.EventHandler(this.cmdUserProfile_Click);
            // 
            // label60
            // 
            this.label60.AutoEllipsis = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(5, 287);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(177, 25);
            this.label60.TabIndex = 103;
            this.label60.Text = "Search Results:";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpFindUser
            // 
            this.grpFindUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFindUser.Controls.Add(this.chkIncludeInactive);
            this.grpFindUser.Controls.Add(this.label1);
            this.grpFindUser.Controls.Add(this.txtSearchUserID);
            this.grpFindUser.Controls.Add(this.cmdUserSearchClear);
            this.grpFindUser.Controls.Add(this.label3);
            this.grpFindUser.Controls.Add(this.cmdUserSearch);
            this.grpFindUser.Controls.Add(this.label2);
            this.grpFindUser.Controls.Add(this.c1cboSearchRole);
            this.grpFindUser.Controls.Add(this.txtSearchFirstName);
            this.grpFindUser.Controls.Add(this.c1cboSearchAgency);
            this.grpFindUser.Controls.Add(this.txtSearchLastName);
            this.grpFindUser.Controls.Add(this.label18);
            this.grpFindUser.Controls.Add(this.label16);
            this.grpFindUser.Location = new System.Drawing.Point(5, 0);
            this.grpFindUser.Name = "grpFindUser";
            this.grpFindUser.Size = new System.Drawing.Size(494, 273);
            this.grpFindUser.TabIndex = 102;
            this.grpFindUser.TabStop = false;
            this.grpFindUser.Text = "Find User";
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.AutoEllipsis = true;
            this.chkIncludeInactive.Location = new System.Drawing.Point(10, 222);
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Size = new System.Drawing.Size(188, 30);
            this.chkIncludeInactive.TabIndex = 115;
            this.chkIncludeInactive.Text = "Include Inactive";
            this.chkIncludeInactive.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 25);
            this.label1.TabIndex = 45;
            this.label1.Text = "Last Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSearchUserID
            // 
            this.txtSearchUserID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchUserID.Location = new System.Drawing.Point(118, 24);
            this.txtSearchUserID.Name = "txtSearchUserID";
            this.txtSearchUserID.Size = new System.Drawing.Size(369, 29);
            this.txtSearchUserID.TabIndex = 0;
            this.txtSearchUserID.TextChanged += new System.EventHandler(this.txtSearchUserID_TextChanged);
            // 
            // cmdUserSearchClear
            // 
            this.cmdUserSearchClear.AlertColor = System.Drawing.Color.Red;
            this.cmdUserSearchClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUserSearchClear.AutoClearError = false;
            this.cmdUserSearchClear.BackColor = System.Drawing.SystemColors.Control;
            this.cmdUserSearchClear.ButtonDownSource = null;
            this.cmdUserSearchClear.ButtonHotSource = null;
            this.cmdUserSearchClear.ButtonUpSource = null;
            this.cmdUserSearchClear.FlashAlert = false;
            this.cmdUserSearchClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUserSearchClear.FullImageButton = false;
            this.cmdUserSearchClear.HotTracking = true;
            this.cmdUserSearchClear.Location = new System.Drawing.Point(245, 208);
            this.cmdUserSearchClear.Name = "cmdUserSearchClear";
            this.cmdUserSearchClear.ShowFocusRect = false;
            this.cmdUserSearchClear.Size = new System.Drawing.Size(112, 56);
            this.cmdUserSearchClear.TabIndex = 6;
            this.cmdUserSearchClear.Text = "Clear";
            this.cmdUserSearchClear.Click += new System.EventHandler(this.cmdUserSearchClear_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 25);
            this.label3.TabIndex = 47;
            this.label3.Text = "User ID:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdUserSearch
            // 
            this.cmdUserSearch.AlertColor = System.Drawing.Color.Red;
            this.cmdUserSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUserSearch.AutoClearError = false;
            this.cmdUserSearch.BackColor = System.Drawing.SystemColors.Control;
            this.cmdUserSearch.ButtonDownSource = null;
            this.cmdUserSearch.ButtonHotSource = null;
            this.cmdUserSearch.ButtonUpSource = null;
            this.cmdUserSearch.FlashAlert = false;
            this.cmdUserSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUserSearch.FullImageButton = false;
            this.cmdUserSearch.HotTracking = true;
            this.cmdUserSearch.Location = new System.Drawing.Point(375, 207);
            this.cmdUserSearch.Name = "cmdUserSearch";
            this.cmdUserSearch.ShowFocusRect = false;
            this.cmdUserSearch.Size = new System.Drawing.Size(112, 56);
            this.cmdUserSearch.TabIndex = 5;
            this.cmdUserSearch.Text = "Search";
            this.cmdUserSearch.Click += new System.EventHandler(this.cmdUserSearch_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 25);
            this.label2.TabIndex = 46;
            this.label2.Text = "First Name:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // c1cboSearchRole
            // 
            this.c1cboSearchRole.AddItemSeparator = ';';
            this.c1cboSearchRole.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.c1cboSearchRole.Caption = "";
            this.c1cboSearchRole.CaptionHeight = 17;
            this.c1cboSearchRole.CaptionStyle = style9;
            this.c1cboSearchRole.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1cboSearchRole.ColumnCaptionHeight = 17;
            this.c1cboSearchRole.ColumnFooterHeight = 17;
            this.c1cboSearchRole.ContentHeight = 24;
            this.c1cboSearchRole.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1cboSearchRole.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1cboSearchRole.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1cboSearchRole.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1cboSearchRole.EditorHeight = 24;
            this.c1cboSearchRole.EvenRowStyle = style10;
            this.c1cboSearchRole.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1cboSearchRole.FooterStyle = style11;
            this.c1cboSearchRole.GapHeight = 2;
            this.c1cboSearchRole.HeadingStyle = style12;
            this.c1cboSearchRole.HighLightRowStyle = style13;
            this.c1cboSearchRole.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboSearchRole.Images"))));
            this.c1cboSearchRole.ItemHeight = 15;
            this.c1cboSearchRole.Location = new System.Drawing.Point(118, 171);
            this.c1cboSearchRole.MatchEntryTimeout = ((long)(2000));
            this.c1cboSearchRole.MaxDropDownItems = ((short)(5));
            this.c1cboSearchRole.MaxLength = 32767;
            this.c1cboSearchRole.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1cboSearchRole.Name = "c1cboSearchRole";
            this.c1cboSearchRole.OddRowStyle = style14;
            this.c1cboSearchRole.PartialRightColumn = false;
            this.c1cboSearchRole.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1cboSearchRole.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1cboSearchRole.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1cboSearchRole.SelectedStyle = style15;
            this.c1cboSearchRole.Size = new System.Drawing.Size(369, 30);
            this.c1cboSearchRole.Style = style16;
            this.c1cboSearchRole.TabIndex = 4;
            this.c1cboSearchRole.TextChanged += new System.EventHandler(this.c1cboSearchRole_TextChanged);
            this.c1cboSearchRole.PropBag = resources.GetString("c1cboSearchRole.PropBag");
            // 
            // txtSearchFirstName
            // 
            this.txtSearchFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchFirstName.Location = new System.Drawing.Point(118, 97);
            this.txtSearchFirstName.Name = "txtSearchFirstName";
            this.txtSearchFirstName.Size = new System.Drawing.Size(369, 29);
            this.txtSearchFirstName.TabIndex = 2;
            this.txtSearchFirstName.TextChanged += new System.EventHandler(this.txtSearchFirstName_TextChanged);
            // 
            // c1cboSearchAgency
            // 
            this.c1cboSearchAgency.AddItemSeparator = ';';
            this.c1cboSearchAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.c1cboSearchAgency.Caption = "";
            this.c1cboSearchAgency.CaptionHeight = 17;
            this.c1cboSearchAgency.CaptionStyle = style17;
            this.c1cboSearchAgency.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1cboSearchAgency.ColumnCaptionHeight = 17;
            this.c1cboSearchAgency.ColumnFooterHeight = 17;
            this.c1cboSearchAgency.ContentHeight = 24;
            this.c1cboSearchAgency.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1cboSearchAgency.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1cboSearchAgency.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1cboSearchAgency.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1cboSearchAgency.EditorHeight = 24;
            this.c1cboSearchAgency.EvenRowStyle = style18;
            this.c1cboSearchAgency.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1cboSearchAgency.FooterStyle = style19;
            this.c1cboSearchAgency.GapHeight = 2;
            this.c1cboSearchAgency.HeadingStyle = style20;
            this.c1cboSearchAgency.HighLightRowStyle = style21;
            this.c1cboSearchAgency.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboSearchAgency.Images"))));
            this.c1cboSearchAgency.ItemHeight = 15;
            this.c1cboSearchAgency.Location = new System.Drawing.Point(118, 134);
            this.c1cboSearchAgency.MatchEntryTimeout = ((long)(2000));
            this.c1cboSearchAgency.MaxDropDownItems = ((short)(5));
            this.c1cboSearchAgency.MaxLength = 32767;
            this.c1cboSearchAgency.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1cboSearchAgency.Name = "c1cboSearchAgency";
            this.c1cboSearchAgency.OddRowStyle = style22;
            this.c1cboSearchAgency.PartialRightColumn = false;
            this.c1cboSearchAgency.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1cboSearchAgency.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1cboSearchAgency.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1cboSearchAgency.SelectedStyle = style23;
            this.c1cboSearchAgency.Size = new System.Drawing.Size(369, 30);
            this.c1cboSearchAgency.Style = style24;
            this.c1cboSearchAgency.TabIndex = 3;
            this.c1cboSearchAgency.TextChanged += new System.EventHandler(this.c1cboSearchAgency_TextChanged);
            this.c1cboSearchAgency.PropBag = resources.GetString("c1cboSearchAgency.PropBag");
            // 
            // txtSearchLastName
            // 
            this.txtSearchLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchLastName.Location = new System.Drawing.Point(118, 61);
            this.txtSearchLastName.Name = "txtSearchLastName";
            this.txtSearchLastName.Size = new System.Drawing.Size(369, 29);
            this.txtSearchLastName.TabIndex = 1;
            this.txtSearchLastName.TextChanged += new System.EventHandler(this.txtSearchLastName_TextChanged);
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(6, 174);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(112, 25);
            this.label18.TabIndex = 49;
            this.label18.Text = "Role:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(6, 137);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(112, 25);
            this.label16.TabIndex = 48;
            this.label16.Text = "Agency:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUserSearchInfo
            // 
            this.lblUserSearchInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUserSearchInfo.Location = new System.Drawing.Point(5, 523);
            this.lblUserSearchInfo.Name = "lblUserSearchInfo";
            this.lblUserSearchInfo.Size = new System.Drawing.Size(371, 61);
            this.lblUserSearchInfo.TabIndex = 101;
            this.lblUserSearchInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctrUserAdminListing
            // 
            this.ctrUserAdminListing.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrUserAdminListing.EnableToolTip = true;
            this.ctrUserAdminListing.Location = new System.Drawing.Point(6, 315);
            this.ctrUserAdminListing.Name = "ctrUserAdminListing";
            this.ctrUserAdminListing.Size = new System.Drawing.Size(488, 191);
            this.ctrUserAdminListing.TabIndex = 7;
            this.ctrUserAdminListing.SelectionChanged += new System.EventHandler(this.ctrUserAdminListing_SelectionChanged);
            // 
            // c1dtpUser
            // 
            this.c1dtpUser.Controls.Add(this.pnlModifyUser);
            this.c1dtpUser.Location = new System.Drawing.Point(1, 34);
            this.c1dtpUser.Name = "c1dtpUser";
            this.c1dtpUser.Size = new System.Drawing.Size(503, 587);
            this.c1dtpUser.TabIndex = 2;
            this.c1dtpUser.Text = "User Profile";
            // 
            // pnlModifyUser
            // 
            this.pnlModifyUser.Controls.Add(this.lblMyUserID);
            this.pnlModifyUser.Controls.Add(this.lblModifyUserUserIdLbl);
            this.pnlModifyUser.Controls.Add(this.c1DockTabAffiliation);
            this.pnlModifyUser.Controls.Add(this.cmdCancelUserProfile);
            this.pnlModifyUser.Controls.Add(this.cmdResetPwdUser);
            this.pnlModifyUser.Controls.Add(this.cmdDeactivateUser);
            this.pnlModifyUser.Controls.Add(this.cmdSaveModifyUser);
            this.pnlModifyUser.Controls.Add(this.lblUserProfileInfo);
            this.pnlModifyUser.Location = new System.Drawing.Point(0, 0);
            this.pnlModifyUser.Name = "pnlModifyUser";
            this.pnlModifyUser.Size = new System.Drawing.Size(503, 587);
            this.pnlModifyUser.TabIndex = 102;
            // 
            // lblMyUserID
            // 
            this.lblMyUserID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMyUserID.AutoSize = true;
            this.lblMyUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMyUserID.Location = new System.Drawing.Point(166, 8);
            this.lblMyUserID.Name = "lblMyUserID";
            this.lblMyUserID.Size = new System.Drawing.Size(92, 24);
            this.lblMyUserID.TabIndex = 122;
            this.lblMyUserID.Text = "loading ...";
            // 
            // lblModifyUserUserIdLbl
            // 
            this.lblModifyUserUserIdLbl.AutoSize = true;
            this.lblModifyUserUserIdLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifyUserUserIdLbl.Location = new System.Drawing.Point(9, 8);
            this.lblModifyUserUserIdLbl.Name = "lblModifyUserUserIdLbl";
            this.lblModifyUserUserIdLbl.Size = new System.Drawing.Size(155, 24);
            this.lblModifyUserUserIdLbl.TabIndex = 123;
            this.lblModifyUserUserIdLbl.Text = "Selected User ID:";
            this.lblModifyUserUserIdLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // c1DockTabAffiliation
            // 
            this.c1DockTabAffiliation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.c1DockTabAffiliation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c1DockTabAffiliation.Controls.Add(this.c1dtpMain);
            this.c1DockTabAffiliation.Controls.Add(this.c1dtpContactInfo);
            this.c1DockTabAffiliation.Controls.Add(this.c1dtpRoles);
            this.c1DockTabAffiliation.Controls.Add(this.c1dtpSkills);
            this.c1DockTabAffiliation.Controls.Add(this.c1dtpGroups);
            this.c1DockTabAffiliation.Controls.Add(this.c1dtpInfo);
            this.c1DockTabAffiliation.Location = new System.Drawing.Point(4, 36);
            this.c1DockTabAffiliation.Name = "c1DockTabAffiliation";
            this.c1DockTabAffiliation.SelectedIndex = 5;
            this.c1DockTabAffiliation.Size = new System.Drawing.Size(495, 434);
            this.c1DockTabAffiliation.TabIndex = 53;
            // 
            // c1dtpMain
            // 
            this.c1dtpMain.Controls.Add(this.cboMyDefaultLocation);
            this.c1dtpMain.Controls.Add(this.lblUserDefaultLocationLbl);
            this.c1dtpMain.Controls.Add(this.txtMyUserNotes);
            this.c1dtpMain.Controls.Add(this.label48);
            this.c1dtpMain.Controls.Add(this.label5);
            this.c1dtpMain.Controls.Add(this.cboMyAgency);
            this.c1dtpMain.Controls.Add(this.label20);
            this.c1dtpMain.Controls.Add(this.cboMyUserRank);
            this.c1dtpMain.Controls.Add(this.txtMyUniqueID);
            this.c1dtpMain.Controls.Add(this.label10);
            this.c1dtpMain.Controls.Add(this.dtMyUserDob);
            this.c1dtpMain.Controls.Add(this.lblDob);
            this.c1dtpMain.Controls.Add(this.txtMySuffix);
            this.c1dtpMain.Controls.Add(this.label8);
            this.c1dtpMain.Controls.Add(this.txtMyMidName);
            this.c1dtpMain.Controls.Add(this.txtMyLastName);
            this.c1dtpMain.Controls.Add(this.txtMyFirstName);
            this.c1dtpMain.Controls.Add(this.label7);
            this.c1dtpMain.Controls.Add(this.label6);
            this.c1dtpMain.Controls.Add(this.label4);
            this.c1dtpMain.Location = new System.Drawing.Point(1, 34);
            this.c1dtpMain.Name = "c1dtpMain";
            this.c1dtpMain.Size = new System.Drawing.Size(493, 399);
            this.c1dtpMain.TabIndex = 0;
            this.c1dtpMain.Text = "Main";
            // 
            // cboMyDefaultLocation
            // 
            this.cboMyDefaultLocation.AddItemSeparator = ';';
            this.cboMyDefaultLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMyDefaultLocation.Caption = "";
            this.cboMyDefaultLocation.CaptionHeight = 17;
            this.cboMyDefaultLocation.CaptionStyle = style25;
            this.cboMyDefaultLocation.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboMyDefaultLocation.ColumnCaptionHeight = 17;
            this.cboMyDefaultLocation.ColumnFooterHeight = 17;
            this.cboMyDefaultLocation.ContentHeight = 24;
            this.cboMyDefaultLocation.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboMyDefaultLocation.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboMyDefaultLocation.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMyDefaultLocation.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboMyDefaultLocation.EditorHeight = 24;
            this.cboMyDefaultLocation.EvenRowStyle = style26;
            this.cboMyDefaultLocation.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.cboMyDefaultLocation.FooterStyle = style27;
            this.cboMyDefaultLocation.GapHeight = 2;
            this.cboMyDefaultLocation.HeadingStyle = style28;
            this.cboMyDefaultLocation.HighLightRowStyle = style29;
            this.cboMyDefaultLocation.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyDefaultLocation.Images"))));
            this.cboMyDefaultLocation.ItemHeight = 15;
            this.cboMyDefaultLocation.Location = new System.Drawing.Point(171, 276);
            this.cboMyDefaultLocation.MatchEntryTimeout = ((long)(2000));
            this.cboMyDefaultLocation.MaxDropDownItems = ((short)(5));
            this.cboMyDefaultLocation.MaxLength = 32767;
            this.cboMyDefaultLocation.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboMyDefaultLocation.Name = "cboMyDefaultLocation";
            this.cboMyDefaultLocation.OddRowStyle = style30;
            this.cboMyDefaultLocation.PartialRightColumn = false;
            this.cboMyDefaultLocation.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboMyDefaultLocation.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboMyDefaultLocation.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cboMyDefaultLocation.SelectedStyle = style31;
            this.cboMyDefaultLocation.Size = new System.Drawing.Size(302, 30);
            this.cboMyDefaultLocation.Style = style32;
            this.cboMyDefaultLocation.TabIndex = 9;
            this.cboMyDefaultLocation.PropBag = resources.GetString("cboMyDefaultLocation.PropBag");
            // 
            // lblUserDefaultLocationLbl
            // 
            this.lblUserDefaultLocationLbl.AutoSize = true;
            this.lblUserDefaultLocationLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserDefaultLocationLbl.Location = new System.Drawing.Point(9, 280);
            this.lblUserDefaultLocationLbl.Name = "lblUserDefaultLocationLbl";
            this.lblUserDefaultLocationLbl.Size = new System.Drawing.Size(155, 24);
            this.lblUserDefaultLocationLbl.TabIndex = 137;
            this.lblUserDefaultLocationLbl.Text = "*Default Location:";
            this.lblUserDefaultLocationLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMyUserNotes
            // 
            this.txtMyUserNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMyUserNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMyUserNotes.Location = new System.Drawing.Point(171, 312);
            this.txtMyUserNotes.Multiline = true;
            this.txtMyUserNotes.Name = "txtMyUserNotes";
            this.txtMyUserNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMyUserNotes.Size = new System.Drawing.Size(302, 84);
            this.txtMyUserNotes.TabIndex = 137;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(63, 315);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(108, 24);
            this.label48.TabIndex = 138;
            this.label48.Text = "User Notes:";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(46, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 25);
            this.label5.TabIndex = 132;
            this.label5.Text = "*Agency:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboMyAgency
            // 
            this.cboMyAgency.AddItemSeparator = ';';
            this.cboMyAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMyAgency.Caption = "";
            this.cboMyAgency.CaptionHeight = 17;
            this.cboMyAgency.CaptionStyle = style33;
            this.cboMyAgency.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboMyAgency.ColumnCaptionHeight = 17;
            this.cboMyAgency.ColumnFooterHeight = 17;
            this.cboMyAgency.ContentHeight = 24;
            this.cboMyAgency.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboMyAgency.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboMyAgency.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMyAgency.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboMyAgency.EditorHeight = 24;
            this.cboMyAgency.EvenRowStyle = style34;
            this.cboMyAgency.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.cboMyAgency.FooterStyle = style35;
            this.cboMyAgency.GapHeight = 2;
            this.cboMyAgency.HeadingStyle = style36;
            this.cboMyAgency.HighLightRowStyle = style37;
            this.cboMyAgency.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyAgency.Images"))));
            this.cboMyAgency.ItemHeight = 15;
            this.cboMyAgency.Location = new System.Drawing.Point(171, 11);
            this.cboMyAgency.MatchEntryTimeout = ((long)(2000));
            this.cboMyAgency.MaxDropDownItems = ((short)(5));
            this.cboMyAgency.MaxLength = 32767;
            this.cboMyAgency.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboMyAgency.Name = "cboMyAgency";
            this.cboMyAgency.OddRowStyle = style38;
            this.cboMyAgency.PartialRightColumn = false;
            this.cboMyAgency.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboMyAgency.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboMyAgency.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cboMyAgency.SelectedStyle = style39;
            this.cboMyAgency.Size = new System.Drawing.Size(302, 30);
            this.cboMyAgency.Style = style40;
            this.cboMyAgency.TabIndex = 1;
            this.cboMyAgency.SelectedValueChanged += new System.EventHandler(this.cboMyAgency_SelectedValueChanged);
            this.cboMyAgency.PropBag = resources.GetString("cboMyAgency.PropBag");
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(46, 46);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(125, 25);
            this.label20.TabIndex = 136;
            this.label20.Text = "Rank:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboMyUserRank
            // 
            this.cboMyUserRank.AddItemSeparator = ';';
            this.cboMyUserRank.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMyUserRank.Caption = "";
            this.cboMyUserRank.CaptionHeight = 17;
            this.cboMyUserRank.CaptionStyle = style41;
            this.cboMyUserRank.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboMyUserRank.ColumnCaptionHeight = 17;
            this.cboMyUserRank.ColumnFooterHeight = 17;
            this.cboMyUserRank.ContentHeight = 24;
            this.cboMyUserRank.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboMyUserRank.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboMyUserRank.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMyUserRank.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboMyUserRank.EditorHeight = 24;
            this.cboMyUserRank.EvenRowStyle = style42;
            this.cboMyUserRank.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.cboMyUserRank.FooterStyle = style43;
            this.cboMyUserRank.GapHeight = 2;
            this.cboMyUserRank.HeadingStyle = style44;
            this.cboMyUserRank.HighLightRowStyle = style45;
            this.cboMyUserRank.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyUserRank.Images"))));
            this.cboMyUserRank.ItemHeight = 15;
            this.cboMyUserRank.Location = new System.Drawing.Point(171, 45);
            this.cboMyUserRank.MatchEntryTimeout = ((long)(2000));
            this.cboMyUserRank.MaxDropDownItems = ((short)(5));
            this.cboMyUserRank.MaxLength = 32767;
            this.cboMyUserRank.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboMyUserRank.Name = "cboMyUserRank";
            this.cboMyUserRank.OddRowStyle = style46;
            this.cboMyUserRank.PartialRightColumn = false;
            this.cboMyUserRank.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboMyUserRank.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboMyUserRank.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cboMyUserRank.SelectedStyle = style47;
            this.cboMyUserRank.Size = new System.Drawing.Size(302, 30);
            this.cboMyUserRank.Style = style48;
            this.cboMyUserRank.TabIndex = 0;
            this.cboMyUserRank.PropBag = resources.GetString("cboMyUserRank.PropBag");
            // 
            // txtMyUniqueID
            // 
            this.txtMyUniqueID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMyUniqueID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMyUniqueID.Location = new System.Drawing.Point(171, 243);
            this.txtMyUniqueID.Name = "txtMyUniqueID";
            this.txtMyUniqueID.Size = new System.Drawing.Size(302, 29);
            this.txtMyUniqueID.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(0, 245);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(171, 25);
            this.label10.TabIndex = 125;
            this.label10.Text = "Unique ID:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtMyUserDob
            // 
            this.dtMyUserDob.ButtonWidth = 30;
            this.dtMyUserDob.Calendar.Enabled = false;
            this.dtMyUserDob.Culture = 1033;
            this.dtMyUserDob.CustomFormat = "mm/dd/yyyy";
            this.dtMyUserDob.DisableOnNoData = false;
            this.dtMyUserDob.EditMask = "90/90/0000";
            this.dtMyUserDob.EmptyAsNull = true;
            this.dtMyUserDob.ErrorInfo.ErrorAction = ((C1.Win.C1Input.ErrorActionEnum)(2));
            this.dtMyUserDob.ErrorInfo.ShowErrorMessage = false;
            this.dtMyUserDob.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtMyUserDob.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.dtMyUserDob.Location = new System.Drawing.Point(171, 210);
            this.dtMyUserDob.MaskInfo.AutoTabWhenFilled = true;
            this.dtMyUserDob.MaxLength = 10;
            this.dtMyUserDob.Name = "dtMyUserDob";
            this.dtMyUserDob.Size = new System.Drawing.Size(115, 29);
            this.dtMyUserDob.TabIndex = 7;
            this.dtMyUserDob.Tag = null;
            this.dtMyUserDob.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dtMyUserDob.UserCultureOverride = false;
            this.dtMyUserDob.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.dtMyUserDob.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.c1dteUserDob_ValidationError);
            this.dtMyUserDob.TextChanged += new System.EventHandler(this.c1dteUserDob_TextChanged);
            this.dtMyUserDob.Validated += new System.EventHandler(this.c1dteUserDob_Validated);
            this.dtMyUserDob.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1dteUserDob_MouseUp);
            this.dtMyUserDob.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1dteUserDob_KeyDown);
            // 
            // lblDob
            // 
            this.lblDob.Location = new System.Drawing.Point(0, 212);
            this.lblDob.Name = "lblDob";
            this.lblDob.Size = new System.Drawing.Size(171, 25);
            this.lblDob.TabIndex = 124;
            this.lblDob.Text = "*Date of Birth:";
            this.lblDob.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtMySuffix
            // 
            this.txtMySuffix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMySuffix.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMySuffix.Location = new System.Drawing.Point(171, 178);
            this.txtMySuffix.Name = "txtMySuffix";
            this.txtMySuffix.Size = new System.Drawing.Size(302, 29);
            this.txtMySuffix.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(0, 180);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(171, 25);
            this.label8.TabIndex = 123;
            this.label8.Text = "Suffix:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMyMidName
            // 
            this.txtMyMidName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMyMidName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMyMidName.Location = new System.Drawing.Point(171, 112);
            this.txtMyMidName.Name = "txtMyMidName";
            this.txtMyMidName.Size = new System.Drawing.Size(302, 29);
            this.txtMyMidName.TabIndex = 3;
            // 
            // txtMyLastName
            // 
            this.txtMyLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMyLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMyLastName.Location = new System.Drawing.Point(171, 145);
            this.txtMyLastName.Name = "txtMyLastName";
            this.txtMyLastName.Size = new System.Drawing.Size(302, 29);
            this.txtMyLastName.TabIndex = 4;
            // 
            // txtMyFirstName
            // 
            this.txtMyFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMyFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMyFirstName.Location = new System.Drawing.Point(171, 79);
            this.txtMyFirstName.Name = "txtMyFirstName";
            this.txtMyFirstName.Size = new System.Drawing.Size(302, 29);
            this.txtMyFirstName.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(0, 114);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(171, 25);
            this.label7.TabIndex = 122;
            this.label7.Text = "Middle Name:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(0, 147);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(171, 25);
            this.label6.TabIndex = 119;
            this.label6.Text = "*Last Name:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(0, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(171, 25);
            this.label4.TabIndex = 120;
            this.label4.Text = "*First Name:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // c1dtpContactInfo
            // 
            this.c1dtpContactInfo.Controls.Add(this.pnlContactInfo);
            this.c1dtpContactInfo.Location = new System.Drawing.Point(1, 34);
            this.c1dtpContactInfo.Name = "c1dtpContactInfo";
            this.c1dtpContactInfo.Size = new System.Drawing.Size(493, 399);
            this.c1dtpContactInfo.TabIndex = 5;
            this.c1dtpContactInfo.Text = "Contact Info";
            // 
            // pnlContactInfo
            // 
            this.pnlContactInfo.Controls.Add(this.lblLoadingContactInfo);
            this.pnlContactInfo.Controls.Add(this.txtMyEmail);
            this.pnlContactInfo.Controls.Add(this.txtMyPhoneWork);
            this.pnlContactInfo.Controls.Add(this.txtMyPhoneOtherExt);
            this.pnlContactInfo.Controls.Add(this.txtMyPhone247Ext);
            this.pnlContactInfo.Controls.Add(this.txtMyPhoneWorkExt);
            this.pnlContactInfo.Controls.Add(this.txtMyPhoneIDEN);
            this.pnlContactInfo.Controls.Add(this.txtMyPhoneOther);
            this.pnlContactInfo.Controls.Add(this.txtMyPhone247);
            this.pnlContactInfo.Controls.Add(this.txtMyPhoneMobile);
            this.pnlContactInfo.Controls.Add(this.cboMyPhoneCarrierOther);
            this.pnlContactInfo.Controls.Add(this.cboMyPhoneCarrier247);
            this.pnlContactInfo.Controls.Add(this.cboMyPhoneCarrierMobile);
            this.pnlContactInfo.Controls.Add(this.cboMyPhoneCarrierWork);
            this.pnlContactInfo.Controls.Add(this.label44);
            this.pnlContactInfo.Controls.Add(this.panel4);
            this.pnlContactInfo.Controls.Add(this.label43);
            this.pnlContactInfo.Controls.Add(this.panelPrimaryPhoneSelector);
            this.pnlContactInfo.Controls.Add(this.label41);
            this.pnlContactInfo.Controls.Add(this.label25);
            this.pnlContactInfo.Controls.Add(this.label46);
            this.pnlContactInfo.Controls.Add(this.label47);
            this.pnlContactInfo.Controls.Add(this.label51);
            this.pnlContactInfo.Controls.Add(this.label58);
            this.pnlContactInfo.Controls.Add(this.label57);
            this.pnlContactInfo.Controls.Add(this.label45);
            this.pnlContactInfo.Controls.Add(this.label22);
            this.pnlContactInfo.Controls.Add(this.label11);
            this.pnlContactInfo.Controls.Add(this.label42);
            this.pnlContactInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContactInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlContactInfo.Name = "pnlContactInfo";
            this.pnlContactInfo.Size = new System.Drawing.Size(493, 399);
            this.pnlContactInfo.TabIndex = 0;
            // 
            // lblLoadingContactInfo
            // 
            this.lblLoadingContactInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLoadingContactInfo.AutoSize = true;
            this.lblLoadingContactInfo.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblLoadingContactInfo.Location = new System.Drawing.Point(150, 373);
            this.lblLoadingContactInfo.Name = "lblLoadingContactInfo";
            this.lblLoadingContactInfo.Size = new System.Drawing.Size(206, 24);
            this.lblLoadingContactInfo.TabIndex = 144;
            this.lblLoadingContactInfo.Text = "Loading Contact Info ... ";
            this.lblLoadingContactInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMyEmail
            // 
            this.txtMyEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMyEmail.Location = new System.Drawing.Point(65, 225);
            this.txtMyEmail.MaxLength = 512;
            this.txtMyEmail.Multiline = true;
            this.txtMyEmail.Name = "txtMyEmail";
            this.txtMyEmail.Size = new System.Drawing.Size(427, 141);
            this.txtMyEmail.TabIndex = 20;
            this.txtMyEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMyEmail_KeyDown);
            this.txtMyEmail.Leave += new System.EventHandler(this.txtMyEmail_Leave);
            // 
            // txtMyPhoneWork
            // 
            this.txtMyPhoneWork.EditMask = "(000) 000-0000";
            this.txtMyPhoneWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtMyPhoneWork.Location = new System.Drawing.Point(69, 39);
            this.txtMyPhoneWork.Name = "txtMyPhoneWork";
            this.txtMyPhoneWork.Size = new System.Drawing.Size(134, 29);
            this.txtMyPhoneWork.TabIndex = 0;
            this.txtMyPhoneWork.Tag = null;
            this.txtMyPhoneWork.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhoneField_KeyDown);
            this.txtMyPhoneWork.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
            this.txtMyPhoneWork.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
            this.txtMyPhoneWork.Leave += new System.EventHandler(this.txtPhoneField_Leave);
            this.txtMyPhoneWork.TextChanged += new System.EventHandler(this.PhoneField_TextChanged);
            // 
            // txtMyPhoneOtherExt
            // 
            this.txtMyPhoneOtherExt.EditMask = "####";
            this.txtMyPhoneOtherExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtMyPhoneOtherExt.Location = new System.Drawing.Point(216, 104);
            this.txtMyPhoneOtherExt.Name = "txtMyPhoneOtherExt";
            this.txtMyPhoneOtherExt.Size = new System.Drawing.Size(48, 29);
            this.txtMyPhoneOtherExt.TabIndex = 11;
            this.txtMyPhoneOtherExt.Tag = null;
            this.txtMyPhoneOtherExt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhoneField_KeyDown);
            this.txtMyPhoneOtherExt.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
            this.txtMyPhoneOtherExt.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
            this.txtMyPhoneOtherExt.Leave += new System.EventHandler(this.txtPhoneField_Leave);
            this.txtMyPhoneOtherExt.TextChanged += new System.EventHandler(this.PhoneField_TextChanged);
            // 
            // txtMyPhone247Ext
            // 
            this.txtMyPhone247Ext.EditMask = "####";
            this.txtMyPhone247Ext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtMyPhone247Ext.Location = new System.Drawing.Point(216, 72);
            this.txtMyPhone247Ext.Name = "txtMyPhone247Ext";
            this.txtMyPhone247Ext.Size = new System.Drawing.Size(48, 29);
            this.txtMyPhone247Ext.TabIndex = 6;
            this.txtMyPhone247Ext.Tag = null;
            this.txtMyPhone247Ext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhoneField_KeyDown);
            this.txtMyPhone247Ext.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
            this.txtMyPhone247Ext.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
            this.txtMyPhone247Ext.Leave += new System.EventHandler(this.txtPhoneField_Leave);
            this.txtMyPhone247Ext.TextChanged += new System.EventHandler(this.PhoneField_TextChanged);
            // 
            // txtMyPhoneWorkExt
            // 
            this.txtMyPhoneWorkExt.EditMask = "####";
            this.txtMyPhoneWorkExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtMyPhoneWorkExt.Location = new System.Drawing.Point(216, 40);
            this.txtMyPhoneWorkExt.Name = "txtMyPhoneWorkExt";
            this.txtMyPhoneWorkExt.Size = new System.Drawing.Size(48, 29);
            this.txtMyPhoneWorkExt.TabIndex = 1;
            this.txtMyPhoneWorkExt.Tag = null;
            this.txtMyPhoneWorkExt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhoneField_KeyDown);
            this.txtMyPhoneWorkExt.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
            this.txtMyPhoneWorkExt.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
            this.txtMyPhoneWorkExt.Leave += new System.EventHandler(this.txtPhoneField_Leave);
            this.txtMyPhoneWorkExt.TextChanged += new System.EventHandler(this.PhoneField_TextChanged);
            // 
            // txtMyPhoneIDEN
            // 
            this.txtMyPhoneIDEN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMyPhoneIDEN.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtMyPhoneIDEN.Location = new System.Drawing.Point(140, 168);
            this.txtMyPhoneIDEN.Name = "txtMyPhoneIDEN";
            this.txtMyPhoneIDEN.Size = new System.Drawing.Size(352, 29);
            this.txtMyPhoneIDEN.TabIndex = 19;
            this.txtMyPhoneIDEN.Tag = null;
            this.txtMyPhoneIDEN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhoneField_KeyDown);
            this.txtMyPhoneIDEN.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
            this.txtMyPhoneIDEN.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
            this.txtMyPhoneIDEN.Leave += new System.EventHandler(this.txtPhoneField_Leave);
            this.txtMyPhoneIDEN.TextChanged += new System.EventHandler(this.PhoneField_TextChanged);
            // 
            // txtMyPhoneOther
            // 
            this.txtMyPhoneOther.EditMask = "(000) 000-0000";
            this.txtMyPhoneOther.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtMyPhoneOther.Location = new System.Drawing.Point(69, 104);
            this.txtMyPhoneOther.Name = "txtMyPhoneOther";
            this.txtMyPhoneOther.Size = new System.Drawing.Size(134, 29);
            this.txtMyPhoneOther.TabIndex = 10;
            this.txtMyPhoneOther.Tag = null;
            this.txtMyPhoneOther.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhoneField_KeyDown);
            this.txtMyPhoneOther.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
            this.txtMyPhoneOther.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
            this.txtMyPhoneOther.Leave += new System.EventHandler(this.txtPhoneField_Leave);
            this.txtMyPhoneOther.TextChanged += new System.EventHandler(this.PhoneField_TextChanged);
            // 
            // txtMyPhone247
            // 
            this.txtMyPhone247.EditMask = "(000) 000-0000";
            this.txtMyPhone247.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtMyPhone247.Location = new System.Drawing.Point(69, 72);
            this.txtMyPhone247.Name = "txtMyPhone247";
            this.txtMyPhone247.Size = new System.Drawing.Size(134, 29);
            this.txtMyPhone247.TabIndex = 5;
            this.txtMyPhone247.Tag = null;
            this.txtMyPhone247.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhoneField_KeyDown);
            this.txtMyPhone247.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
            this.txtMyPhone247.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
            this.txtMyPhone247.Leave += new System.EventHandler(this.txtPhoneField_Leave);
            this.txtMyPhone247.TextChanged += new System.EventHandler(this.PhoneField_TextChanged);
            // 
            // txtMyPhoneMobile
            // 
            this.txtMyPhoneMobile.EditMask = "(000) 000-0000";
            this.txtMyPhoneMobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txtMyPhoneMobile.Location = new System.Drawing.Point(69, 136);
            this.txtMyPhoneMobile.Name = "txtMyPhoneMobile";
            this.txtMyPhoneMobile.Size = new System.Drawing.Size(134, 29);
            this.txtMyPhoneMobile.TabIndex = 15;
            this.txtMyPhoneMobile.Tag = null;
            this.txtMyPhoneMobile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhoneField_KeyDown);
            this.txtMyPhoneMobile.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.PhoneNumber_ValidationError);
            this.txtMyPhoneMobile.Parsed += new C1.Win.C1Input.ParseEventHandler(this.txtPhoneField_Parsed);
            this.txtMyPhoneMobile.Leave += new System.EventHandler(this.txtPhoneField_Leave);
            this.txtMyPhoneMobile.TextChanged += new System.EventHandler(this.PhoneField_TextChanged);
            // 
            // cboMyPhoneCarrierOther
            // 
            this.cboMyPhoneCarrierOther.AddItemSeparator = ';';
            this.cboMyPhoneCarrierOther.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMyPhoneCarrierOther.Caption = "";
            this.cboMyPhoneCarrierOther.CaptionHeight = 17;
            this.cboMyPhoneCarrierOther.CaptionStyle = style49;
            this.cboMyPhoneCarrierOther.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboMyPhoneCarrierOther.ColumnCaptionHeight = 17;
            this.cboMyPhoneCarrierOther.ColumnFooterHeight = 17;
            this.cboMyPhoneCarrierOther.ContentHeight = 24;
            this.cboMyPhoneCarrierOther.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboMyPhoneCarrierOther.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboMyPhoneCarrierOther.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMyPhoneCarrierOther.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboMyPhoneCarrierOther.EditorHeight = 24;
            this.cboMyPhoneCarrierOther.Enabled = false;
            this.cboMyPhoneCarrierOther.EvenRowStyle = style50;
            this.cboMyPhoneCarrierOther.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.cboMyPhoneCarrierOther.FooterStyle = style51;
            this.cboMyPhoneCarrierOther.GapHeight = 2;
            this.cboMyPhoneCarrierOther.HeadingStyle = style52;
            this.cboMyPhoneCarrierOther.HighLightRowStyle = style53;
            this.cboMyPhoneCarrierOther.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyPhoneCarrierOther.Images"))));
            this.cboMyPhoneCarrierOther.ItemHeight = 15;
            this.cboMyPhoneCarrierOther.Location = new System.Drawing.Point(351, 104);
            this.cboMyPhoneCarrierOther.MatchEntryTimeout = ((long)(2000));
            this.cboMyPhoneCarrierOther.MaxDropDownItems = ((short)(5));
            this.cboMyPhoneCarrierOther.MaxLength = 32767;
            this.cboMyPhoneCarrierOther.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboMyPhoneCarrierOther.Name = "cboMyPhoneCarrierOther";
            this.cboMyPhoneCarrierOther.OddRowStyle = style54;
            this.cboMyPhoneCarrierOther.PartialRightColumn = false;
            this.cboMyPhoneCarrierOther.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboMyPhoneCarrierOther.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboMyPhoneCarrierOther.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cboMyPhoneCarrierOther.SelectedStyle = style55;
            this.cboMyPhoneCarrierOther.Size = new System.Drawing.Size(141, 30);
            this.cboMyPhoneCarrierOther.Style = style56;
            this.cboMyPhoneCarrierOther.TabIndex = 14;
            this.cboMyPhoneCarrierOther.PropBag = resources.GetString("cboMyPhoneCarrierOther.PropBag");
            // 
            // cboMyPhoneCarrier247
            // 
            this.cboMyPhoneCarrier247.AddItemSeparator = ';';
            this.cboMyPhoneCarrier247.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMyPhoneCarrier247.Caption = "";
            this.cboMyPhoneCarrier247.CaptionHeight = 17;
            this.cboMyPhoneCarrier247.CaptionStyle = style57;
            this.cboMyPhoneCarrier247.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboMyPhoneCarrier247.ColumnCaptionHeight = 17;
            this.cboMyPhoneCarrier247.ColumnFooterHeight = 17;
            this.cboMyPhoneCarrier247.ContentHeight = 24;
            this.cboMyPhoneCarrier247.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboMyPhoneCarrier247.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboMyPhoneCarrier247.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMyPhoneCarrier247.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboMyPhoneCarrier247.EditorHeight = 24;
            this.cboMyPhoneCarrier247.Enabled = false;
            this.cboMyPhoneCarrier247.EvenRowStyle = style58;
            this.cboMyPhoneCarrier247.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.cboMyPhoneCarrier247.FooterStyle = style59;
            this.cboMyPhoneCarrier247.GapHeight = 2;
            this.cboMyPhoneCarrier247.HeadingStyle = style60;
            this.cboMyPhoneCarrier247.HighLightRowStyle = style61;
            this.cboMyPhoneCarrier247.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyPhoneCarrier247.Images"))));
            this.cboMyPhoneCarrier247.ItemHeight = 15;
            this.cboMyPhoneCarrier247.Location = new System.Drawing.Point(351, 71);
            this.cboMyPhoneCarrier247.MatchEntryTimeout = ((long)(2000));
            this.cboMyPhoneCarrier247.MaxDropDownItems = ((short)(5));
            this.cboMyPhoneCarrier247.MaxLength = 32767;
            this.cboMyPhoneCarrier247.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboMyPhoneCarrier247.Name = "cboMyPhoneCarrier247";
            this.cboMyPhoneCarrier247.OddRowStyle = style62;
            this.cboMyPhoneCarrier247.PartialRightColumn = false;
            this.cboMyPhoneCarrier247.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboMyPhoneCarrier247.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboMyPhoneCarrier247.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cboMyPhoneCarrier247.SelectedStyle = style63;
            this.cboMyPhoneCarrier247.Size = new System.Drawing.Size(141, 30);
            this.cboMyPhoneCarrier247.Style = style64;
            this.cboMyPhoneCarrier247.TabIndex = 9;
            this.cboMyPhoneCarrier247.PropBag = resources.GetString("cboMyPhoneCarrier247.PropBag");
            // 
            // cboMyPhoneCarrierMobile
            // 
            this.cboMyPhoneCarrierMobile.AddItemSeparator = ';';
            this.cboMyPhoneCarrierMobile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMyPhoneCarrierMobile.Caption = "";
            this.cboMyPhoneCarrierMobile.CaptionHeight = 17;
            this.cboMyPhoneCarrierMobile.CaptionStyle = style65;
            this.cboMyPhoneCarrierMobile.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboMyPhoneCarrierMobile.ColumnCaptionHeight = 17;
            this.cboMyPhoneCarrierMobile.ColumnFooterHeight = 17;
            this.cboMyPhoneCarrierMobile.ContentHeight = 24;
            this.cboMyPhoneCarrierMobile.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboMyPhoneCarrierMobile.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboMyPhoneCarrierMobile.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMyPhoneCarrierMobile.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboMyPhoneCarrierMobile.EditorHeight = 24;
            this.cboMyPhoneCarrierMobile.Enabled = false;
            this.cboMyPhoneCarrierMobile.EvenRowStyle = style66;
            this.cboMyPhoneCarrierMobile.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.cboMyPhoneCarrierMobile.FooterStyle = style67;
            this.cboMyPhoneCarrierMobile.GapHeight = 2;
            this.cboMyPhoneCarrierMobile.HeadingStyle = style68;
            this.cboMyPhoneCarrierMobile.HighLightRowStyle = style69;
            this.cboMyPhoneCarrierMobile.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyPhoneCarrierMobile.Images"))));
            this.cboMyPhoneCarrierMobile.ItemHeight = 15;
            this.cboMyPhoneCarrierMobile.Location = new System.Drawing.Point(351, 137);
            this.cboMyPhoneCarrierMobile.MatchEntryTimeout = ((long)(2000));
            this.cboMyPhoneCarrierMobile.MaxDropDownItems = ((short)(5));
            this.cboMyPhoneCarrierMobile.MaxLength = 32767;
            this.cboMyPhoneCarrierMobile.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboMyPhoneCarrierMobile.Name = "cboMyPhoneCarrierMobile";
            this.cboMyPhoneCarrierMobile.OddRowStyle = style70;
            this.cboMyPhoneCarrierMobile.PartialRightColumn = false;
            this.cboMyPhoneCarrierMobile.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboMyPhoneCarrierMobile.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboMyPhoneCarrierMobile.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cboMyPhoneCarrierMobile.SelectedStyle = style71;
            this.cboMyPhoneCarrierMobile.Size = new System.Drawing.Size(141, 30);
            this.cboMyPhoneCarrierMobile.Style = style72;
            this.cboMyPhoneCarrierMobile.TabIndex = 18;
            this.cboMyPhoneCarrierMobile.PropBag = resources.GetString("cboMyPhoneCarrierMobile.PropBag");
            // 
            // cboMyPhoneCarrierWork
            // 
            this.cboMyPhoneCarrierWork.AddItemSeparator = ';';
            this.cboMyPhoneCarrierWork.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMyPhoneCarrierWork.Caption = "";
            this.cboMyPhoneCarrierWork.CaptionHeight = 17;
            this.cboMyPhoneCarrierWork.CaptionStyle = style73;
            this.cboMyPhoneCarrierWork.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboMyPhoneCarrierWork.ColumnCaptionHeight = 17;
            this.cboMyPhoneCarrierWork.ColumnFooterHeight = 17;
            this.cboMyPhoneCarrierWork.ContentHeight = 24;
            this.cboMyPhoneCarrierWork.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboMyPhoneCarrierWork.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboMyPhoneCarrierWork.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMyPhoneCarrierWork.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboMyPhoneCarrierWork.EditorHeight = 24;
            this.cboMyPhoneCarrierWork.Enabled = false;
            this.cboMyPhoneCarrierWork.EvenRowStyle = style74;
            this.cboMyPhoneCarrierWork.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.cboMyPhoneCarrierWork.FooterStyle = style75;
            this.cboMyPhoneCarrierWork.GapHeight = 2;
            this.cboMyPhoneCarrierWork.HeadingStyle = style76;
            this.cboMyPhoneCarrierWork.HighLightRowStyle = style77;
            this.cboMyPhoneCarrierWork.Images.Add(((System.Drawing.Image)(resources.GetObject("cboMyPhoneCarrierWork.Images"))));
            this.cboMyPhoneCarrierWork.ItemHeight = 15;
            this.cboMyPhoneCarrierWork.Location = new System.Drawing.Point(351, 38);
            this.cboMyPhoneCarrierWork.MatchEntryTimeout = ((long)(2000));
            this.cboMyPhoneCarrierWork.MaxDropDownItems = ((short)(5));
            this.cboMyPhoneCarrierWork.MaxLength = 32767;
            this.cboMyPhoneCarrierWork.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboMyPhoneCarrierWork.Name = "cboMyPhoneCarrierWork";
            this.cboMyPhoneCarrierWork.OddRowStyle = style78;
            this.cboMyPhoneCarrierWork.PartialRightColumn = false;
            this.cboMyPhoneCarrierWork.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboMyPhoneCarrierWork.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboMyPhoneCarrierWork.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cboMyPhoneCarrierWork.SelectedStyle = style79;
            this.cboMyPhoneCarrierWork.Size = new System.Drawing.Size(141, 30);
            this.cboMyPhoneCarrierWork.Style = style80;
            this.cboMyPhoneCarrierWork.TabIndex = 4;
            this.cboMyPhoneCarrierWork.PropBag = resources.GetString("cboMyPhoneCarrierWork.PropBag");
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(387, 13);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(66, 24);
            this.label44.TabIndex = 135;
            this.label44.Text = "Carrier";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.Controls.Add(this.chkMyOtherText);
            this.panel4.Controls.Add(this.chkMy247Text);
            this.panel4.Controls.Add(this.chkMyMobText);
            this.panel4.Controls.Add(this.chkMyWorkText);
            this.panel4.Location = new System.Drawing.Point(310, 39);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(40, 129);
            this.panel4.TabIndex = 133;
            // 
            // chkMyOtherText
            // 
            this.chkMyOtherText.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMyOtherText.Location = new System.Drawing.Point(6, 71);
            this.chkMyOtherText.Name = "chkMyOtherText";
            this.chkMyOtherText.Size = new System.Drawing.Size(29, 21);
            this.chkMyOtherText.TabIndex = 13;
            this.chkMyOtherText.UseVisualStyleBackColor = true;
            this.chkMyOtherText.CheckedChanged += new System.EventHandler(this.chkContactNumberSupportsText_CheckStateChanged);
            // 
            // chkMy247Text
            // 
            this.chkMy247Text.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMy247Text.Location = new System.Drawing.Point(6, 39);
            this.chkMy247Text.Name = "chkMy247Text";
            this.chkMy247Text.Size = new System.Drawing.Size(29, 21);
            this.chkMy247Text.TabIndex = 8;
            this.chkMy247Text.UseVisualStyleBackColor = true;
            this.chkMy247Text.CheckedChanged += new System.EventHandler(this.chkContactNumberSupportsText_CheckStateChanged);
            // 
            // chkMyMobText
            // 
            this.chkMyMobText.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMyMobText.Location = new System.Drawing.Point(6, 103);
            this.chkMyMobText.Name = "chkMyMobText";
            this.chkMyMobText.Size = new System.Drawing.Size(29, 21);
            this.chkMyMobText.TabIndex = 17;
            this.chkMyMobText.UseVisualStyleBackColor = true;
            this.chkMyMobText.CheckedChanged += new System.EventHandler(this.chkContactNumberSupportsText_CheckStateChanged);
            // 
            // chkMyWorkText
            // 
            this.chkMyWorkText.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMyWorkText.Location = new System.Drawing.Point(6, 6);
            this.chkMyWorkText.Name = "chkMyWorkText";
            this.chkMyWorkText.Size = new System.Drawing.Size(29, 21);
            this.chkMyWorkText.TabIndex = 3;
            this.chkMyWorkText.UseVisualStyleBackColor = true;
            this.chkMyWorkText.CheckedChanged += new System.EventHandler(this.chkContactNumberSupportsText_CheckStateChanged);
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(92, 13);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(83, 24);
            this.label43.TabIndex = 132;
            this.label43.Text = "Number";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelPrimaryPhoneSelector
            // 
            this.panelPrimaryPhoneSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPrimaryPhoneSelector.Controls.Add(this.optMyPrimOther);
            this.panelPrimaryPhoneSelector.Controls.Add(this.optMyPrim247);
            this.panelPrimaryPhoneSelector.Controls.Add(this.optMyPrimMob);
            this.panelPrimaryPhoneSelector.Controls.Add(this.optMyPrimWork);
            this.panelPrimaryPhoneSelector.Location = new System.Drawing.Point(265, 39);
            this.panelPrimaryPhoneSelector.Name = "panelPrimaryPhoneSelector";
            this.panelPrimaryPhoneSelector.Size = new System.Drawing.Size(41, 129);
            this.panelPrimaryPhoneSelector.TabIndex = 130;
            // 
            // optMyPrimOther
            // 
            this.optMyPrimOther.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.optMyPrimOther.Enabled = false;
            this.optMyPrimOther.Location = new System.Drawing.Point(10, 66);
            this.optMyPrimOther.Name = "optMyPrimOther";
            this.optMyPrimOther.Size = new System.Drawing.Size(24, 28);
            this.optMyPrimOther.TabIndex = 12;
            this.optMyPrimOther.TabStop = true;
            this.optMyPrimOther.UseVisualStyleBackColor = true;
            // 
            // optMyPrim247
            // 
            this.optMyPrim247.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.optMyPrim247.Enabled = false;
            this.optMyPrim247.Location = new System.Drawing.Point(10, 34);
            this.optMyPrim247.Name = "optMyPrim247";
            this.optMyPrim247.Size = new System.Drawing.Size(24, 28);
            this.optMyPrim247.TabIndex = 7;
            this.optMyPrim247.TabStop = true;
            this.optMyPrim247.UseVisualStyleBackColor = true;
            // 
            // optMyPrimMob
            // 
            this.optMyPrimMob.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.optMyPrimMob.Enabled = false;
            this.optMyPrimMob.Location = new System.Drawing.Point(10, 98);
            this.optMyPrimMob.Name = "optMyPrimMob";
            this.optMyPrimMob.Size = new System.Drawing.Size(24, 28);
            this.optMyPrimMob.TabIndex = 16;
            this.optMyPrimMob.TabStop = true;
            this.optMyPrimMob.UseVisualStyleBackColor = true;
            // 
            // optMyPrimWork
            // 
            this.optMyPrimWork.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.optMyPrimWork.Enabled = false;
            this.optMyPrimWork.Location = new System.Drawing.Point(10, 1);
            this.optMyPrimWork.Name = "optMyPrimWork";
            this.optMyPrimWork.Size = new System.Drawing.Size(24, 28);
            this.optMyPrimWork.TabIndex = 2;
            this.optMyPrimWork.TabStop = true;
            this.optMyPrimWork.Tag = "work";
            this.optMyPrimWork.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(9, 104);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(62, 24);
            this.label41.TabIndex = 129;
            this.label41.Text = "Other:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(21, 72);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(50, 24);
            this.label25.TabIndex = 128;
            this.label25.Text = "24/7:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(12, 42);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(59, 24);
            this.label46.TabIndex = 112;
            this.label46.Text = "Work:";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(261, 13);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(51, 24);
            this.label47.TabIndex = 131;
            this.label47.Text = "Main";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(200, 43);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(20, 24);
            this.label51.TabIndex = 137;
            this.label51.Text = "x";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(200, 107);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(20, 24);
            this.label58.TabIndex = 140;
            this.label58.Text = "x";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(200, 75);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(20, 24);
            this.label57.TabIndex = 139;
            this.label57.Text = "x";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(-1, 138);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(72, 24);
            this.label45.TabIndex = 127;
            this.label45.Text = "Mobile:";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(306, 13);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(50, 24);
            this.label22.TabIndex = 134;
            this.label22.Text = "SMS";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(-1, 225);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 24);
            this.label11.TabIndex = 143;
            this.label11.Text = "Email:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(-2, 171);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(139, 24);
            this.label42.TabIndex = 136;
            this.label42.Text = "Direct Connect:";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // c1dtpRoles
            // 
            this.c1dtpRoles.Controls.Add(this.pnlRoles);
            this.c1dtpRoles.Location = new System.Drawing.Point(1, 34);
            this.c1dtpRoles.Name = "c1dtpRoles";
            this.c1dtpRoles.Size = new System.Drawing.Size(493, 399);
            this.c1dtpRoles.TabIndex = 1;
            this.c1dtpRoles.Text = "Roles";
            // 
            // pnlRoles
            // 
            this.pnlRoles.Controls.Add(this.panel2);
            this.pnlRoles.Controls.Add(this.label13);
            this.pnlRoles.Controls.Add(this.lblLoadingAvailableRoles);
            this.pnlRoles.Controls.Add(this.cmdRolesRemove);
            this.pnlRoles.Controls.Add(this.label12);
            this.pnlRoles.Controls.Add(this.cmdRolesAdd);
            this.pnlRoles.Controls.Add(this.lblLoadingSelectedRoles);
            this.pnlRoles.Controls.Add(this.panel1);
            this.pnlRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRoles.Location = new System.Drawing.Point(0, 0);
            this.pnlRoles.Name = "pnlRoles";
            this.pnlRoles.Size = new System.Drawing.Size(493, 399);
            this.pnlRoles.TabIndex = 46;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lstSelRolesList);
            this.panel2.Location = new System.Drawing.Point(284, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(205, 332);
            this.panel2.TabIndex = 150;
            // 
            // lstSelRolesList
            // 
            this.lstSelRolesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSelRolesList.HorizontalScrollbar = true;
            this.lstSelRolesList.ItemHeight = 24;
            this.lstSelRolesList.Location = new System.Drawing.Point(0, 0);
            this.lstSelRolesList.Name = "lstSelRolesList";
            this.lstSelRolesList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelRolesList.Size = new System.Drawing.Size(205, 316);
            this.lstSelRolesList.Sorted = true;
            this.lstSelRolesList.TabIndex = 4;
            this.lstSelRolesList.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoEllipsis = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(2, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(190, 24);
            this.label13.TabIndex = 149;
            this.label13.Text = "Available Roles:";
            // 
            // lblLoadingAvailableRoles
            // 
            this.lblLoadingAvailableRoles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLoadingAvailableRoles.AutoSize = true;
            this.lblLoadingAvailableRoles.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblLoadingAvailableRoles.Location = new System.Drawing.Point(3, 370);
            this.lblLoadingAvailableRoles.Name = "lblLoadingAvailableRoles";
            this.lblLoadingAvailableRoles.Size = new System.Drawing.Size(237, 24);
            this.lblLoadingAvailableRoles.TabIndex = 146;
            this.lblLoadingAvailableRoles.Text = "Loading Available Roles ... ";
            this.lblLoadingAvailableRoles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdRolesRemove
            // 
            this.cmdRolesRemove.AlertColor = System.Drawing.Color.Red;
            this.cmdRolesRemove.AutoClearError = false;
            this.cmdRolesRemove.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRolesRemove.ButtonDownSource = null;
            this.cmdRolesRemove.ButtonHotSource = null;
            this.cmdRolesRemove.ButtonUpSource = null;
            this.cmdRolesRemove.FlashAlert = false;
            this.cmdRolesRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRolesRemove.FullImageButton = false;
            this.cmdRolesRemove.HotTracking = true;
            this.cmdRolesRemove.Location = new System.Drawing.Point(216, 195);
            this.cmdRolesRemove.Name = "cmdRolesRemove";
            this.cmdRolesRemove.ShowFocusRect = false;
            this.cmdRolesRemove.Size = new System.Drawing.Size(56, 56);
            this.cmdRolesRemove.TabIndex = 3;
            this.cmdRolesRemove.Text = "<<";
            this.cmdRolesRemove.Click += new System.EventHandler(this.cmdRolesRemove_Click);
            // 
            // label12
            // 
            this.label12.AutoEllipsis = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(270, 8);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(185, 24);
            this.label12.TabIndex = 51;
            this.label12.Text = "Selected Roles:";
            // 
            // cmdRolesAdd
            // 
            this.cmdRolesAdd.AlertColor = System.Drawing.Color.Red;
            this.cmdRolesAdd.AutoClearError = false;
            this.cmdRolesAdd.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRolesAdd.ButtonDownSource = null;
            this.cmdRolesAdd.ButtonHotSource = null;
            this.cmdRolesAdd.ButtonUpSource = null;
            this.cmdRolesAdd.FlashAlert = false;
            this.cmdRolesAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRolesAdd.FullImageButton = false;
            this.cmdRolesAdd.HotTracking = true;
            this.cmdRolesAdd.Location = new System.Drawing.Point(216, 123);
            this.cmdRolesAdd.Name = "cmdRolesAdd";
            this.cmdRolesAdd.ShowFocusRect = false;
            this.cmdRolesAdd.Size = new System.Drawing.Size(56, 56);
            this.cmdRolesAdd.TabIndex = 2;
            this.cmdRolesAdd.Text = ">>";
            this.cmdRolesAdd.Click += new System.EventHandler(this.cmdRolesAdd_Click);
            // 
            // lblLoadingSelectedRoles
            // 
            this.lblLoadingSelectedRoles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLoadingSelectedRoles.AutoSize = true;
            this.lblLoadingSelectedRoles.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblLoadingSelectedRoles.Location = new System.Drawing.Point(270, 370);
            this.lblLoadingSelectedRoles.Name = "lblLoadingSelectedRoles";
            this.lblLoadingSelectedRoles.Size = new System.Drawing.Size(230, 24);
            this.lblLoadingSelectedRoles.TabIndex = 147;
            this.lblLoadingSelectedRoles.Text = "Loading Selected Roles ...";
            this.lblLoadingSelectedRoles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lstRolesList);
            this.panel1.Location = new System.Drawing.Point(3, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(205, 332);
            this.panel1.TabIndex = 148;
            // 
            // lstRolesList
            // 
            this.lstRolesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRolesList.HorizontalScrollbar = true;
            this.lstRolesList.ItemHeight = 24;
            this.lstRolesList.Location = new System.Drawing.Point(0, 0);
            this.lstRolesList.Name = "lstRolesList";
            this.lstRolesList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstRolesList.Size = new System.Drawing.Size(205, 316);
            this.lstRolesList.Sorted = true;
            this.lstRolesList.TabIndex = 1;
            this.lstRolesList.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectedIndexChanged);
            // 
            // c1dtpSkills
            // 
            this.c1dtpSkills.Controls.Add(this.pnlSkills);
            this.c1dtpSkills.Location = new System.Drawing.Point(1, 34);
            this.c1dtpSkills.Name = "c1dtpSkills";
            this.c1dtpSkills.Size = new System.Drawing.Size(493, 399);
            this.c1dtpSkills.TabIndex = 2;
            this.c1dtpSkills.Text = "Skills";
            // 
            // pnlSkills
            // 
            this.pnlSkills.Controls.Add(this.panel5);
            this.pnlSkills.Controls.Add(this.panel3);
            this.pnlSkills.Controls.Add(this.lblLoadingAvailableSkills);
            this.pnlSkills.Controls.Add(this.lblLoadingSelectedSkills);
            this.pnlSkills.Controls.Add(this.label14);
            this.pnlSkills.Controls.Add(this.cmdSkillsRemove);
            this.pnlSkills.Controls.Add(this.cmdSkillsAdd);
            this.pnlSkills.Controls.Add(this.label15);
            this.pnlSkills.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSkills.Location = new System.Drawing.Point(0, 0);
            this.pnlSkills.Name = "pnlSkills";
            this.pnlSkills.Size = new System.Drawing.Size(493, 399);
            this.pnlSkills.TabIndex = 48;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lstSelSkillsList);
            this.panel5.Location = new System.Drawing.Point(284, 35);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(205, 332);
            this.panel5.TabIndex = 151;
            // 
            // lstSelSkillsList
            // 
            this.lstSelSkillsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSelSkillsList.HorizontalScrollbar = true;
            this.lstSelSkillsList.ItemHeight = 24;
            this.lstSelSkillsList.Location = new System.Drawing.Point(0, 0);
            this.lstSelSkillsList.Name = "lstSelSkillsList";
            this.lstSelSkillsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelSkillsList.Size = new System.Drawing.Size(205, 316);
            this.lstSelSkillsList.Sorted = true;
            this.lstSelSkillsList.TabIndex = 4;
            this.lstSelSkillsList.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lstSkillsList);
            this.panel3.Location = new System.Drawing.Point(3, 35);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(205, 332);
            this.panel3.TabIndex = 150;
            // 
            // lstSkillsList
            // 
            this.lstSkillsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSkillsList.HorizontalScrollbar = true;
            this.lstSkillsList.ItemHeight = 24;
            this.lstSkillsList.Location = new System.Drawing.Point(0, 0);
            this.lstSkillsList.Name = "lstSkillsList";
            this.lstSkillsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSkillsList.Size = new System.Drawing.Size(205, 316);
            this.lstSkillsList.Sorted = true;
            this.lstSkillsList.TabIndex = 1;
            this.lstSkillsList.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectedIndexChanged);
            // 
            // lblLoadingAvailableSkills
            // 
            this.lblLoadingAvailableSkills.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLoadingAvailableSkills.AutoSize = true;
            this.lblLoadingAvailableSkills.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblLoadingAvailableSkills.Location = new System.Drawing.Point(3, 370);
            this.lblLoadingAvailableSkills.Name = "lblLoadingAvailableSkills";
            this.lblLoadingAvailableSkills.Size = new System.Drawing.Size(231, 24);
            this.lblLoadingAvailableSkills.TabIndex = 148;
            this.lblLoadingAvailableSkills.Text = "Loading Available Skills ... ";
            this.lblLoadingAvailableSkills.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLoadingSelectedSkills
            // 
            this.lblLoadingSelectedSkills.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLoadingSelectedSkills.AutoSize = true;
            this.lblLoadingSelectedSkills.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblLoadingSelectedSkills.Location = new System.Drawing.Point(270, 370);
            this.lblLoadingSelectedSkills.Name = "lblLoadingSelectedSkills";
            this.lblLoadingSelectedSkills.Size = new System.Drawing.Size(224, 24);
            this.lblLoadingSelectedSkills.TabIndex = 149;
            this.lblLoadingSelectedSkills.Text = "Loading Selected Skills ...";
            this.lblLoadingSelectedSkills.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(2, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(193, 24);
            this.label14.TabIndex = 52;
            this.label14.Text = "Available Skills:";
            // 
            // cmdSkillsRemove
            // 
            this.cmdSkillsRemove.AlertColor = System.Drawing.Color.Red;
            this.cmdSkillsRemove.AutoClearError = false;
            this.cmdSkillsRemove.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSkillsRemove.ButtonDownSource = null;
            this.cmdSkillsRemove.ButtonHotSource = null;
            this.cmdSkillsRemove.ButtonUpSource = null;
            this.cmdSkillsRemove.FlashAlert = false;
            this.cmdSkillsRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSkillsRemove.FullImageButton = false;
            this.cmdSkillsRemove.HotTracking = true;
            this.cmdSkillsRemove.Location = new System.Drawing.Point(216, 195);
            this.cmdSkillsRemove.Name = "cmdSkillsRemove";
            this.cmdSkillsRemove.ShowFocusRect = false;
            this.cmdSkillsRemove.Size = new System.Drawing.Size(56, 56);
            this.cmdSkillsRemove.TabIndex = 3;
            this.cmdSkillsRemove.Text = "<<";
            this.cmdSkillsRemove.Click += new System.EventHandler(this.cmdSkillsRemove_Click);
            // 
            // cmdSkillsAdd
            // 
            this.cmdSkillsAdd.AlertColor = System.Drawing.Color.Red;
            this.cmdSkillsAdd.AutoClearError = false;
            this.cmdSkillsAdd.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSkillsAdd.ButtonDownSource = null;
            this.cmdSkillsAdd.ButtonHotSource = null;
            this.cmdSkillsAdd.ButtonUpSource = null;
            this.cmdSkillsAdd.FlashAlert = false;
            this.cmdSkillsAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSkillsAdd.FullImageButton = false;
            this.cmdSkillsAdd.HotTracking = true;
            this.cmdSkillsAdd.Location = new System.Drawing.Point(216, 123);
            this.cmdSkillsAdd.Name = "cmdSkillsAdd";
            this.cmdSkillsAdd.ShowFocusRect = false;
            this.cmdSkillsAdd.Size = new System.Drawing.Size(56, 56);
            this.cmdSkillsAdd.TabIndex = 2;
            this.cmdSkillsAdd.Text = ">>";
            this.cmdSkillsAdd.Click += new System.EventHandler(this.cmdSkillsAdd_Click);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(270, 8);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(186, 24);
            this.label15.TabIndex = 53;
            this.label15.Text = "Selected Skills:";
            // 
            // c1dtpGroups
            // 
            this.c1dtpGroups.Controls.Add(this.pnlGroups);
            this.c1dtpGroups.Location = new System.Drawing.Point(1, 34);
            this.c1dtpGroups.Name = "c1dtpGroups";
            this.c1dtpGroups.Size = new System.Drawing.Size(493, 399);
            this.c1dtpGroups.TabIndex = 3;
            this.c1dtpGroups.TabVisible = false;
            this.c1dtpGroups.Text = "Groups";
            // 
            // pnlGroups
            // 
            this.pnlGroups.Controls.Add(this.lstSelGroupsList);
            this.pnlGroups.Controls.Add(this.lstGroupsList);
            this.pnlGroups.Controls.Add(this.label17);
            this.pnlGroups.Controls.Add(this.cmdGroupsRemove);
            this.pnlGroups.Controls.Add(this.cmdGroupsAdd);
            this.pnlGroups.Controls.Add(this.label19);
            this.pnlGroups.Location = new System.Drawing.Point(0, 0);
            this.pnlGroups.Name = "pnlGroups";
            this.pnlGroups.Size = new System.Drawing.Size(494, 349);
            this.pnlGroups.TabIndex = 55;
            // 
            // lstSelGroupsList
            // 
            this.lstSelGroupsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSelGroupsList.HorizontalScrollbar = true;
            this.lstSelGroupsList.ItemHeight = 24;
            this.lstSelGroupsList.Location = new System.Drawing.Point(275, 35);
            this.lstSelGroupsList.Name = "lstSelGroupsList";
            this.lstSelGroupsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelGroupsList.Size = new System.Drawing.Size(213, 292);
            this.lstSelGroupsList.Sorted = true;
            this.lstSelGroupsList.TabIndex = 58;
            // 
            // lstGroupsList
            // 
            this.lstGroupsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstGroupsList.HorizontalScrollbar = true;
            this.lstGroupsList.ItemHeight = 24;
            this.lstGroupsList.Location = new System.Drawing.Point(6, 35);
            this.lstGroupsList.Name = "lstGroupsList";
            this.lstGroupsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstGroupsList.Size = new System.Drawing.Size(201, 292);
            this.lstGroupsList.Sorted = true;
            this.lstGroupsList.TabIndex = 55;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(2, 8);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(196, 24);
            this.label17.TabIndex = 59;
            this.label17.Text = "Available Groups:";
            // 
            // cmdGroupsRemove
            // 
            this.cmdGroupsRemove.AlertColor = System.Drawing.Color.Red;
            this.cmdGroupsRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdGroupsRemove.AutoClearError = false;
            this.cmdGroupsRemove.BackColor = System.Drawing.SystemColors.Control;
            this.cmdGroupsRemove.ButtonDownSource = null;
            this.cmdGroupsRemove.ButtonHotSource = null;
            this.cmdGroupsRemove.ButtonUpSource = null;
            this.cmdGroupsRemove.FlashAlert = false;
            this.cmdGroupsRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdGroupsRemove.FullImageButton = false;
            this.cmdGroupsRemove.HotTracking = true;
            this.cmdGroupsRemove.Location = new System.Drawing.Point(213, 195);
            this.cmdGroupsRemove.Name = "cmdGroupsRemove";
            this.cmdGroupsRemove.ShowFocusRect = false;
            this.cmdGroupsRemove.Size = new System.Drawing.Size(56, 56);
            this.cmdGroupsRemove.TabIndex = 57;
            this.cmdGroupsRemove.Text = "<<";
            this.cmdGroupsRemove.Click += new System.EventHandler(this.cmdGroupsRemove_Click);
            // 
            // cmdGroupsAdd
            // 
            this.cmdGroupsAdd.AlertColor = System.Drawing.Color.Red;
            this.cmdGroupsAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdGroupsAdd.AutoClearError = false;
            this.cmdGroupsAdd.BackColor = System.Drawing.SystemColors.Control;
            this.cmdGroupsAdd.ButtonDownSource = null;
            this.cmdGroupsAdd.ButtonHotSource = null;
            this.cmdGroupsAdd.ButtonUpSource = null;
            this.cmdGroupsAdd.FlashAlert = false;
            this.cmdGroupsAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdGroupsAdd.FullImageButton = false;
            this.cmdGroupsAdd.HotTracking = true;
            this.cmdGroupsAdd.Location = new System.Drawing.Point(213, 123);
            this.cmdGroupsAdd.Name = "cmdGroupsAdd";
            this.cmdGroupsAdd.ShowFocusRect = false;
            this.cmdGroupsAdd.Size = new System.Drawing.Size(56, 56);
            this.cmdGroupsAdd.TabIndex = 56;
            this.cmdGroupsAdd.Text = ">>";
            this.cmdGroupsAdd.Click += new System.EventHandler(this.cmdGroupsAdd_Click);
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.Location = new System.Drawing.Point(271, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(186, 24);
            this.label19.TabIndex = 60;
            this.label19.Text = "Selected Groups:";
            // 
            // c1dtpInfo
            // 
            this.c1dtpInfo.Controls.Add(this.pnlInfo);
            this.c1dtpInfo.Location = new System.Drawing.Point(1, 34);
            this.c1dtpInfo.Name = "c1dtpInfo";
            this.c1dtpInfo.Size = new System.Drawing.Size(493, 399);
            this.c1dtpInfo.TabIndex = 4;
            this.c1dtpInfo.Text = "Other Info";
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.label21);
            this.pnlInfo.Controls.Add(this.txtAdminMemo);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(493, 399);
            this.pnlInfo.TabIndex = 59;
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(3, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(215, 25);
            this.label21.TabIndex = 66;
            this.label21.Text = "Administrative Memo:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAdminMemo
            // 
            this.txtAdminMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdminMemo.Location = new System.Drawing.Point(7, 28);
            this.txtAdminMemo.Multiline = true;
            this.txtAdminMemo.Name = "txtAdminMemo";
            this.txtAdminMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAdminMemo.Size = new System.Drawing.Size(480, 365);
            this.txtAdminMemo.TabIndex = 1;
            // 
            // cmdCancelUserProfile
            // 
            this.cmdCancelUserProfile.AlertColor = System.Drawing.Color.Red;
            this.cmdCancelUserProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancelUserProfile.AutoClearError = false;
            this.cmdCancelUserProfile.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancelUserProfile.ButtonDownSource = null;
            this.cmdCancelUserProfile.ButtonHotSource = null;
            this.cmdCancelUserProfile.ButtonUpSource = null;
            this.cmdCancelUserProfile.FlashAlert = false;
            this.cmdCancelUserProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancelUserProfile.FullImageButton = false;
            this.cmdCancelUserProfile.HotTracking = true;
            this.cmdCancelUserProfile.Location = new System.Drawing.Point(259, 523);
            this.cmdCancelUserProfile.Name = "cmdCancelUserProfile";
            this.cmdCancelUserProfile.ShowFocusRect = false;
            this.cmdCancelUserProfile.Size = new System.Drawing.Size(112, 56);
            this.cmdCancelUserProfile.TabIndex = 105;
            this.cmdCancelUserProfile.Text = "Cancel";
            this.cmdCancelUserProfile.Click += new System.EventHandler(this.cmdCancelUserProfile_Click);
            // 
            // cmdResetPwdUser
            // 
            this.cmdResetPwdUser.AlertColor = System.Drawing.Color.Red;
            this.cmdResetPwdUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdResetPwdUser.AutoClearError = false;
            this.cmdResetPwdUser.BackColor = System.Drawing.SystemColors.Control;
            this.cmdResetPwdUser.ButtonDownSource = null;
            this.cmdResetPwdUser.ButtonHotSource = null;
            this.cmdResetPwdUser.ButtonUpSource = null;
            this.cmdResetPwdUser.FlashAlert = false;
            this.cmdResetPwdUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdResetPwdUser.FullImageButton = false;
            this.cmdResetPwdUser.HotTracking = true;
            this.cmdResetPwdUser.Location = new System.Drawing.Point(5, 523);
            this.cmdResetPwdUser.Name = "cmdResetPwdUser";
            this.cmdResetPwdUser.ShowFocusRect = false;
            this.cmdResetPwdUser.Size = new System.Drawing.Size(112, 56);
            this.cmdResetPwdUser.TabIndex = 104;
            this.cmdResetPwdUser.Text = "Reset Password";
            this.cmdResetPwdUser.Click += new System.EventHandler(this.cmdResetPwdUser_Click);
            // 
            // cmdDeactivateUser
            // 
            this.cmdDeactivateUser.AlertColor = System.Drawing.Color.Red;
            this.cmdDeactivateUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeactivateUser.AutoClearError = false;
            this.cmdDeactivateUser.BackColor = System.Drawing.SystemColors.Control;
            this.cmdDeactivateUser.ButtonDownSource = null;
            this.cmdDeactivateUser.ButtonHotSource = null;
            this.cmdDeactivateUser.ButtonUpSource = null;
            this.cmdDeactivateUser.FlashAlert = false;
            this.cmdDeactivateUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDeactivateUser.FullImageButton = false;
            this.cmdDeactivateUser.HotTracking = true;
            this.cmdDeactivateUser.Location = new System.Drawing.Point(132, 523);
            this.cmdDeactivateUser.Name = "cmdDeactivateUser";
            this.cmdDeactivateUser.ShowFocusRect = false;
            this.cmdDeactivateUser.Size = new System.Drawing.Size(112, 56);
            this.cmdDeactivateUser.TabIndex = 103;
            this.cmdDeactivateUser.Text = "Deactivate";
            this.cmdDeactivateUser.Click += new System.EventHandler(this.cmdDeactivateUser_Click);
            // 
            // cmdSaveModifyUser
            // 
            this.cmdSaveModifyUser.AlertColor = System.Drawing.Color.Red;
            this.cmdSaveModifyUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSaveModifyUser.AutoClearError = false;
            this.cmdSaveModifyUser.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSaveModifyUser.ButtonDownSource = null;
            this.cmdSaveModifyUser.ButtonHotSource = null;
            this.cmdSaveModifyUser.ButtonUpSource = null;
            this.cmdSaveModifyUser.FlashAlert = false;
            this.cmdSaveModifyUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSaveModifyUser.FullImageButton = false;
            this.cmdSaveModifyUser.HotTracking = true;
            this.cmdSaveModifyUser.Location = new System.Drawing.Point(386, 523);
            this.cmdSaveModifyUser.Name = "cmdSaveModifyUser";
            this.cmdSaveModifyUser.ShowFocusRect = false;
            this.cmdSaveModifyUser.Size = new System.Drawing.Size(112, 56);
            this.cmdSaveModifyUser.TabIndex = 102;
            this.cmdSaveModifyUser.Text = "Modify";
            this.cmdSaveModifyUser.Click += new System.EventHandler(this.cmdSaveModifyUser_Click);
            // 
            // lblUserProfileInfo
            // 
            this.lblUserProfileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUserProfileInfo.Location = new System.Drawing.Point(3, 473);
            this.lblUserProfileInfo.Name = "lblUserProfileInfo";
            this.lblUserProfileInfo.Size = new System.Drawing.Size(491, 48);
            this.lblUserProfileInfo.TabIndex = 101;
            this.lblUserProfileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // c1dtpConfirmUser
            // 
            this.c1dtpConfirmUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.c1dtpConfirmUser.Controls.Add(this.pnlConfirmUser);
            this.c1dtpConfirmUser.Location = new System.Drawing.Point(1, 34);
            this.c1dtpConfirmUser.Name = "c1dtpConfirmUser";
            this.c1dtpConfirmUser.Size = new System.Drawing.Size(503, 587);
            this.c1dtpConfirmUser.TabIndex = 4;
            this.c1dtpConfirmUser.Text = "Confirm";
            // 
            // pnlConfirmUser
            // 
            this.pnlConfirmUser.Controls.Add(this.cmdConfirmUserPrint);
            this.pnlConfirmUser.Controls.Add(this.cmdConfirmUserCancel);
            this.pnlConfirmUser.Controls.Add(this.cmdConfirmUserEdit);
            this.pnlConfirmUser.Controls.Add(this.cmdConfirmUserSubmit);
            this.pnlConfirmUser.Controls.Add(this.lblConfirmUserUserID);
            this.pnlConfirmUser.Controls.Add(this.lblConfirmUserName);
            this.pnlConfirmUser.Controls.Add(this.lblConfirmUserStatus);
            this.pnlConfirmUser.Controls.Add(this.lblConfirmUserContactNo);
            this.pnlConfirmUser.Controls.Add(this.lblConfirmUserUniqueID);
            this.pnlConfirmUser.Controls.Add(this.lblConfirmUserDOB);
            this.pnlConfirmUser.Controls.Add(this.txtPwdResetText);
            this.pnlConfirmUser.Controls.Add(this.lblPwdWarning);
            this.pnlConfirmUser.Controls.Add(this.lblResetPwd);
            this.pnlConfirmUser.Controls.Add(this.label27);
            this.pnlConfirmUser.Controls.Add(this.label28);
            this.pnlConfirmUser.Controls.Add(this.label30);
            this.pnlConfirmUser.Controls.Add(this.label31);
            this.pnlConfirmUser.Controls.Add(this.label32);
            this.pnlConfirmUser.Controls.Add(this.label34);
            this.pnlConfirmUser.Controls.Add(this.lblConfirmUserError);
            this.pnlConfirmUser.Location = new System.Drawing.Point(0, 0);
            this.pnlConfirmUser.Name = "pnlConfirmUser";
            this.pnlConfirmUser.Size = new System.Drawing.Size(504, 587);
            this.pnlConfirmUser.TabIndex = 100;
            // 
            // cmdConfirmUserPrint
            // 
            this.cmdConfirmUserPrint.AlertColor = System.Drawing.Color.Red;
            this.cmdConfirmUserPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdConfirmUserPrint.AutoClearError = false;
            this.cmdConfirmUserPrint.BackColor = System.Drawing.SystemColors.Control;
            this.cmdConfirmUserPrint.ButtonDownSource = null;
            this.cmdConfirmUserPrint.ButtonHotSource = null;
            this.cmdConfirmUserPrint.ButtonUpSource = null;
            this.cmdConfirmUserPrint.FlashAlert = false;
            this.cmdConfirmUserPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdConfirmUserPrint.FullImageButton = false;
            this.cmdConfirmUserPrint.HotTracking = true;
            this.cmdConfirmUserPrint.Location = new System.Drawing.Point(132, 523);
            this.cmdConfirmUserPrint.Name = "cmdConfirmUserPrint";
            this.cmdConfirmUserPrint.ShowFocusRect = false;
            this.cmdConfirmUserPrint.Size = new System.Drawing.Size(112, 56);
            this.cmdConfirmUserPrint.TabIndex = 120;
            this.cmdConfirmUserPrint.Text = "Print";
            this.cmdConfirmUserPrint.Visible = false;
            this.cmdConfirmUserPrint.Click += new System.EventHandler(this.cmdConfirmUserPrint_Click);
            // 
            // cmdConfirmUserCancel
            // 
            this.cmdConfirmUserCancel.AlertColor = System.Drawing.Color.Red;
            this.cmdConfirmUserCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdConfirmUserCancel.AutoClearError = false;
            this.cmdConfirmUserCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cmdConfirmUserCancel.ButtonDownSource = null;
            this.cmdConfirmUserCancel.ButtonHotSource = null;
            this.cmdConfirmUserCancel.ButtonUpSource = null;
            this.cmdConfirmUserCancel.FlashAlert = false;
            this.cmdConfirmUserCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdConfirmUserCancel.FullImageButton = false;
            this.cmdConfirmUserCancel.HotTracking = true;
            this.cmdConfirmUserCancel.Location = new System.Drawing.Point(259, 523);
            this.cmdConfirmUserCancel.Name = "cmdConfirmUserCancel";
            this.cmdConfirmUserCancel.ShowFocusRect = false;
            this.cmdConfirmUserCancel.Size = new System.Drawing.Size(112, 56);
            this.cmdConfirmUserCancel.TabIndex = 121;
            this.cmdConfirmUserCancel.Text = "Cancel";
            this.cmdConfirmUserCancel.Click += new System.EventHandler(this.cmdConfirmUserCancel_Click);
            // 
            // cmdConfirmUserEdit
            // 
            this.cmdConfirmUserEdit.AlertColor = System.Drawing.Color.Red;
            this.cmdConfirmUserEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdConfirmUserEdit.AutoClearError = false;
            this.cmdConfirmUserEdit.BackColor = System.Drawing.SystemColors.Control;
            this.cmdConfirmUserEdit.ButtonDownSource = null;
            this.cmdConfirmUserEdit.ButtonHotSource = null;
            this.cmdConfirmUserEdit.ButtonUpSource = null;
            this.cmdConfirmUserEdit.FlashAlert = false;
            this.cmdConfirmUserEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdConfirmUserEdit.FullImageButton = false;
            this.cmdConfirmUserEdit.HotTracking = true;
            this.cmdConfirmUserEdit.Location = new System.Drawing.Point(5, 523);
            this.cmdConfirmUserEdit.Name = "cmdConfirmUserEdit";
            this.cmdConfirmUserEdit.ShowFocusRect = false;
            this.cmdConfirmUserEdit.Size = new System.Drawing.Size(112, 56);
            this.cmdConfirmUserEdit.TabIndex = 123;
            this.cmdConfirmUserEdit.Text = "Edit";
            this.cmdConfirmUserEdit.Visible = false;
            this.cmdConfirmUserEdit.Click += new System.EventHandler(this.cmdConfirmUserEdit_Click);
            // 
            // cmdConfirmUserSubmit
            // 
            this.cmdConfirmUserSubmit.AlertColor = System.Drawing.Color.Red;
            this.cmdConfirmUserSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdConfirmUserSubmit.AutoClearError = false;
            this.cmdConfirmUserSubmit.BackColor = System.Drawing.SystemColors.Control;
            this.cmdConfirmUserSubmit.ButtonDownSource = null;
            this.cmdConfirmUserSubmit.ButtonHotSource = null;
            this.cmdConfirmUserSubmit.ButtonUpSource = null;
            this.cmdConfirmUserSubmit.FlashAlert = false;
            this.cmdConfirmUserSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdConfirmUserSubmit.FullImageButton = false;
            this.cmdConfirmUserSubmit.HotTracking = true;
            this.cmdConfirmUserSubmit.Location = new System.Drawing.Point(386, 523);
            this.cmdConfirmUserSubmit.Name = "cmdConfirmUserSubmit";
            this.cmdConfirmUserSubmit.ShowFocusRect = false;
            this.cmdConfirmUserSubmit.Size = new System.Drawing.Size(112, 56);
            this.cmdConfirmUserSubmit.TabIndex = 122;
            this.cmdConfirmUserSubmit.Text = "Submit";
            this.cmdConfirmUserSubmit.Click += new System.EventHandler(this.cmdConfirmUserSubmit_Click);
            // 
            // lblConfirmUserUserID
            // 
            this.lblConfirmUserUserID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmUserUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmUserUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmUserUserID.Location = new System.Drawing.Point(178, 109);
            this.lblConfirmUserUserID.Name = "lblConfirmUserUserID";
            this.lblConfirmUserUserID.Size = new System.Drawing.Size(315, 29);
            this.lblConfirmUserUserID.TabIndex = 77;
            this.lblConfirmUserUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConfirmUserName
            // 
            this.lblConfirmUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmUserName.Location = new System.Drawing.Point(178, 73);
            this.lblConfirmUserName.Name = "lblConfirmUserName";
            this.lblConfirmUserName.Size = new System.Drawing.Size(315, 29);
            this.lblConfirmUserName.TabIndex = 75;
            this.lblConfirmUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmUserName.Click += new System.EventHandler(this.LabelClick);
            // 
            // lblConfirmUserStatus
            // 
            this.lblConfirmUserStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmUserStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmUserStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmUserStatus.Location = new System.Drawing.Point(178, 37);
            this.lblConfirmUserStatus.Name = "lblConfirmUserStatus";
            this.lblConfirmUserStatus.Size = new System.Drawing.Size(315, 29);
            this.lblConfirmUserStatus.TabIndex = 83;
            this.lblConfirmUserStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConfirmUserContactNo
            // 
            this.lblConfirmUserContactNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmUserContactNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmUserContactNo.Location = new System.Drawing.Point(178, 216);
            this.lblConfirmUserContactNo.Name = "lblConfirmUserContactNo";
            this.lblConfirmUserContactNo.Size = new System.Drawing.Size(173, 29);
            this.lblConfirmUserContactNo.TabIndex = 92;
            this.lblConfirmUserContactNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmUserContactNo.Click += new System.EventHandler(this.LabelClick);
            // 
            // lblConfirmUserUniqueID
            // 
            this.lblConfirmUserUniqueID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmUserUniqueID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmUserUniqueID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmUserUniqueID.Location = new System.Drawing.Point(178, 180);
            this.lblConfirmUserUniqueID.Name = "lblConfirmUserUniqueID";
            this.lblConfirmUserUniqueID.Size = new System.Drawing.Size(315, 29);
            this.lblConfirmUserUniqueID.TabIndex = 105;
            this.lblConfirmUserUniqueID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConfirmUserDOB
            // 
            this.lblConfirmUserDOB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmUserDOB.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmUserDOB.Location = new System.Drawing.Point(178, 144);
            this.lblConfirmUserDOB.Name = "lblConfirmUserDOB";
            this.lblConfirmUserDOB.Size = new System.Drawing.Size(124, 29);
            this.lblConfirmUserDOB.TabIndex = 95;
            this.lblConfirmUserDOB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPwdResetText
            // 
            this.txtPwdResetText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPwdResetText.Location = new System.Drawing.Point(8, 380);
            this.txtPwdResetText.Multiline = true;
            this.txtPwdResetText.Name = "txtPwdResetText";
            this.txtPwdResetText.ReadOnly = true;
            this.txtPwdResetText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPwdResetText.Size = new System.Drawing.Size(490, 112);
            this.txtPwdResetText.TabIndex = 119;
            this.txtPwdResetText.TextChanged += new System.EventHandler(this.txtPwdResetText_TextChanged);
            // 
            // lblPwdWarning
            // 
            this.lblPwdWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPwdWarning.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblPwdWarning.Location = new System.Drawing.Point(9, 245);
            this.lblPwdWarning.Name = "lblPwdWarning";
            this.lblPwdWarning.Size = new System.Drawing.Size(486, 132);
            this.lblPwdWarning.TabIndex = 101;
            this.lblPwdWarning.Text = "WARNING:  You have chosen to reset this user's password.\r\n* The user's password will be reset upon confirmation.\r\n* Remember to confirm this user's identity using the user's profile.";
            this.lblPwdWarning.Visible = false;
            // 
            // lblResetPwd
            // 
            this.lblResetPwd.AutoEllipsis = true;
            this.lblResetPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResetPwd.ForeColor = System.Drawing.Color.Red;
            this.lblResetPwd.Location = new System.Drawing.Point(162, 0);
            this.lblResetPwd.Name = "lblResetPwd";
            this.lblResetPwd.Size = new System.Drawing.Size(189, 29);
            this.lblResetPwd.TabIndex = 100;
            this.lblResetPwd.Text = "Reset Password";
            this.lblResetPwd.Visible = false;
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(6, 218);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(171, 25);
            this.label27.TabIndex = 91;
            this.label27.Text = "Main Contact #:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(6, 182);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(171, 25);
            this.label28.TabIndex = 90;
            this.label28.Text = "Unique ID:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(6, 146);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(171, 25);
            this.label30.TabIndex = 86;
            this.label30.Text = "Date of Birth:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label31
            // 
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(6, 39);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(171, 25);
            this.label31.TabIndex = 84;
            this.label31.Text = "Status:";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(6, 111);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(171, 25);
            this.label32.TabIndex = 80;
            this.label32.Text = "User ID:";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(6, 75);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(171, 25);
            this.label34.TabIndex = 78;
            this.label34.Text = "Name:";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConfirmUserError
            // 
            this.lblConfirmUserError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmUserError.Location = new System.Drawing.Point(6, 485);
            this.lblConfirmUserError.Name = "lblConfirmUserError";
            this.lblConfirmUserError.Size = new System.Drawing.Size(486, 35);
            this.lblConfirmUserError.TabIndex = 99;
            this.lblConfirmUserError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // c1dtpAffiliation
            // 
            this.c1dtpAffiliation.Controls.Add(this.pnlModifyAffiliation);
            this.c1dtpAffiliation.Location = new System.Drawing.Point(1, 34);
            this.c1dtpAffiliation.Name = "c1dtpAffiliation";
            this.c1dtpAffiliation.Size = new System.Drawing.Size(503, 587);
            this.c1dtpAffiliation.TabIndex = 3;
            this.c1dtpAffiliation.TabVisible = false;
            this.c1dtpAffiliation.Text = "Affiliation";
            // 
            // pnlModifyAffiliation
            // 
            this.pnlModifyAffiliation.Controls.Add(this.cmdSaveModifyAffiliation);
            this.pnlModifyAffiliation.Controls.Add(this.cmdCancelAffiliation);
            this.pnlModifyAffiliation.Controls.Add(this.lblModifAffilUserId);
            this.pnlModifyAffiliation.Controls.Add(this.lblModifyAffiliationInfo);
            this.pnlModifyAffiliation.Controls.Add(this.lblModifyAffilUserName);
            this.pnlModifyAffiliation.Controls.Add(this.lblModifAffilAgency);
            this.pnlModifyAffiliation.Controls.Add(this.lblModifyAffilUserIdLbl);
            this.pnlModifyAffiliation.Controls.Add(this.label23);
            this.pnlModifyAffiliation.Controls.Add(this.label24);
            this.pnlModifyAffiliation.Location = new System.Drawing.Point(0, 0);
            this.pnlModifyAffiliation.Name = "pnlModifyAffiliation";
            this.pnlModifyAffiliation.Size = new System.Drawing.Size(504, 587);
            this.pnlModifyAffiliation.TabIndex = 61;
            // 
            // cmdSaveModifyAffiliation
            // 
            this.cmdSaveModifyAffiliation.AlertColor = System.Drawing.Color.Red;
            this.cmdSaveModifyAffiliation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSaveModifyAffiliation.AutoClearError = false;
            this.cmdSaveModifyAffiliation.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSaveModifyAffiliation.ButtonDownSource = null;
            this.cmdSaveModifyAffiliation.ButtonHotSource = null;
            this.cmdSaveModifyAffiliation.ButtonUpSource = null;
            this.cmdSaveModifyAffiliation.FlashAlert = false;
            this.cmdSaveModifyAffiliation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSaveModifyAffiliation.FullImageButton = false;
            this.cmdSaveModifyAffiliation.HotTracking = true;
            this.cmdSaveModifyAffiliation.Location = new System.Drawing.Point(386, 523);
            this.cmdSaveModifyAffiliation.Name = "cmdSaveModifyAffiliation";
            this.cmdSaveModifyAffiliation.ShowFocusRect = false;
            this.cmdSaveModifyAffiliation.Size = new System.Drawing.Size(112, 56);
            this.cmdSaveModifyAffiliation.TabIndex = 101;
            this.cmdSaveModifyAffiliation.Text = "Modify";
            this.cmdSaveModifyAffiliation.Click += new System.EventHandler(this.cmdSaveModifyAffiliation_Click);
            // 
            // cmdCancelAffiliation
            // 
            this.cmdCancelAffiliation.AlertColor = System.Drawing.Color.Red;
            this.cmdCancelAffiliation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancelAffiliation.AutoClearError = false;
            this.cmdCancelAffiliation.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancelAffiliation.ButtonDownSource = null;
            this.cmdCancelAffiliation.ButtonHotSource = null;
            this.cmdCancelAffiliation.ButtonUpSource = null;
            this.cmdCancelAffiliation.FlashAlert = false;
            this.cmdCancelAffiliation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancelAffiliation.FullImageButton = false;
            this.cmdCancelAffiliation.HotTracking = true;
            this.cmdCancelAffiliation.Location = new System.Drawing.Point(259, 523);
            this.cmdCancelAffiliation.Name = "cmdCancelAffiliation";
            this.cmdCancelAffiliation.ShowFocusRect = false;
            this.cmdCancelAffiliation.Size = new System.Drawing.Size(112, 56);
            this.cmdCancelAffiliation.TabIndex = 102;
            this.cmdCancelAffiliation.Text = "Cancel";
            this.cmdCancelAffiliation.Click += new System.EventHandler(this.cmdCancelAffiliation_Click);
            // 
            // lblModifAffilUserId
            // 
            this.lblModifAffilUserId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModifAffilUserId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblModifAffilUserId.Location = new System.Drawing.Point(103, 79);
            this.lblModifAffilUserId.Name = "lblModifAffilUserId";
            this.lblModifAffilUserId.Size = new System.Drawing.Size(367, 29);
            this.lblModifAffilUserId.TabIndex = 60;
            // 
            // lblModifyAffiliationInfo
            // 
            this.lblModifyAffiliationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModifyAffiliationInfo.AutoEllipsis = true;
            this.lblModifyAffiliationInfo.Location = new System.Drawing.Point(4, 512);
            this.lblModifyAffiliationInfo.Name = "lblModifyAffiliationInfo";
            this.lblModifyAffiliationInfo.Size = new System.Drawing.Size(249, 67);
            this.lblModifyAffiliationInfo.TabIndex = 100;
            this.lblModifyAffiliationInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModifyAffilUserName
            // 
            this.lblModifyAffilUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModifyAffilUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblModifyAffilUserName.Location = new System.Drawing.Point(103, 8);
            this.lblModifyAffilUserName.Name = "lblModifyAffilUserName";
            this.lblModifyAffilUserName.Size = new System.Drawing.Size(367, 29);
            this.lblModifyAffilUserName.TabIndex = 58;
            // 
            // lblModifAffilAgency
            // 
            this.lblModifAffilAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModifAffilAgency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblModifAffilAgency.Location = new System.Drawing.Point(103, 44);
            this.lblModifAffilAgency.Name = "lblModifAffilAgency";
            this.lblModifAffilAgency.Size = new System.Drawing.Size(367, 29);
            this.lblModifAffilAgency.TabIndex = 56;
            // 
            // lblModifyAffilUserIdLbl
            // 
            this.lblModifyAffilUserIdLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifyAffilUserIdLbl.Location = new System.Drawing.Point(16, 81);
            this.lblModifyAffilUserIdLbl.Name = "lblModifyAffilUserIdLbl";
            this.lblModifyAffilUserIdLbl.Size = new System.Drawing.Size(88, 25);
            this.lblModifyAffilUserIdLbl.TabIndex = 59;
            this.lblModifyAffilUserIdLbl.Text = "User ID:";
            this.lblModifyAffilUserIdLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(13, 46);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 25);
            this.label23.TabIndex = 55;
            this.label23.Text = "Agency:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(16, 10);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(88, 25);
            this.label24.TabIndex = 57;
            this.label24.Text = "Name:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // c1dtpConfirmAffiliation
            // 
            this.c1dtpConfirmAffiliation.Controls.Add(this.pnlConfirmAffiliation);
            this.c1dtpConfirmAffiliation.Location = new System.Drawing.Point(1, 34);
            this.c1dtpConfirmAffiliation.Name = "c1dtpConfirmAffiliation";
            this.c1dtpConfirmAffiliation.Size = new System.Drawing.Size(503, 587);
            this.c1dtpConfirmAffiliation.TabIndex = 5;
            this.c1dtpConfirmAffiliation.Text = "Confirm";
            // 
            // pnlConfirmAffiliation
            // 
            this.pnlConfirmAffiliation.Controls.Add(this.lblConfirmAffAgNo);
            this.pnlConfirmAffiliation.Controls.Add(this.lblConfirmAffDefLoc);
            this.pnlConfirmAffiliation.Controls.Add(this.lblConfirmAffSkills);
            this.pnlConfirmAffiliation.Controls.Add(this.lblConfirmAffRoles);
            this.pnlConfirmAffiliation.Controls.Add(this.lblConfirmAffAgency);
            this.pnlConfirmAffiliation.Controls.Add(this.lblConfirmAffUserID);
            this.pnlConfirmAffiliation.Controls.Add(this.lblConfirmAffName);
            this.pnlConfirmAffiliation.Controls.Add(this.cmdConfirmAffilPrint);
            this.pnlConfirmAffiliation.Controls.Add(this.cmdConfirmAffSubmit);
            this.pnlConfirmAffiliation.Controls.Add(this.cmdConfirmAffSimilarUser);
            this.pnlConfirmAffiliation.Controls.Add(this.cmdConfirmAffCancel);
            this.pnlConfirmAffiliation.Controls.Add(this.txtConfirmAffMemo);
            this.pnlConfirmAffiliation.Controls.Add(this.label36);
            this.pnlConfirmAffiliation.Controls.Add(this.lblConfirmAffError);
            this.pnlConfirmAffiliation.Controls.Add(this.label35);
            this.pnlConfirmAffiliation.Controls.Add(this.label9);
            this.pnlConfirmAffiliation.Controls.Add(this.label38);
            this.pnlConfirmAffiliation.Controls.Add(this.label26);
            this.pnlConfirmAffiliation.Controls.Add(this.label37);
            this.pnlConfirmAffiliation.Controls.Add(this.label29);
            this.pnlConfirmAffiliation.Controls.Add(this.label40);
            this.pnlConfirmAffiliation.Controls.Add(this.txtTempPwd);
            this.pnlConfirmAffiliation.Location = new System.Drawing.Point(0, 0);
            this.pnlConfirmAffiliation.Name = "pnlConfirmAffiliation";
            this.pnlConfirmAffiliation.Size = new System.Drawing.Size(503, 588);
            this.pnlConfirmAffiliation.TabIndex = 116;
            // 
            // lblConfirmAffAgNo
            // 
            this.lblConfirmAffAgNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmAffAgNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmAffAgNo.Location = new System.Drawing.Point(168, 229);
            this.lblConfirmAffAgNo.Name = "lblConfirmAffAgNo";
            this.lblConfirmAffAgNo.Size = new System.Drawing.Size(327, 29);
            this.lblConfirmAffAgNo.TabIndex = 103;
            this.lblConfirmAffAgNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmAffAgNo.Click += new System.EventHandler(this.LabelClick);
            // 
            // lblConfirmAffDefLoc
            // 
            this.lblConfirmAffDefLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmAffDefLoc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmAffDefLoc.Location = new System.Drawing.Point(168, 194);
            this.lblConfirmAffDefLoc.Name = "lblConfirmAffDefLoc";
            this.lblConfirmAffDefLoc.Size = new System.Drawing.Size(327, 29);
            this.lblConfirmAffDefLoc.TabIndex = 117;
            this.lblConfirmAffDefLoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmAffDefLoc.Click += new System.EventHandler(this.LabelClick);
            // 
            // lblConfirmAffSkills
            // 
            this.lblConfirmAffSkills.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmAffSkills.AutoEllipsis = true;
            this.lblConfirmAffSkills.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmAffSkills.Location = new System.Drawing.Point(168, 159);
            this.lblConfirmAffSkills.Name = "lblConfirmAffSkills";
            this.lblConfirmAffSkills.Size = new System.Drawing.Size(327, 29);
            this.lblConfirmAffSkills.TabIndex = 109;
            this.lblConfirmAffSkills.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmAffSkills.Click += new System.EventHandler(this.LabelClick);
            // 
            // lblConfirmAffRoles
            // 
            this.lblConfirmAffRoles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmAffRoles.AutoEllipsis = true;
            this.lblConfirmAffRoles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmAffRoles.Location = new System.Drawing.Point(168, 125);
            this.lblConfirmAffRoles.Name = "lblConfirmAffRoles";
            this.lblConfirmAffRoles.Size = new System.Drawing.Size(327, 29);
            this.lblConfirmAffRoles.TabIndex = 111;
            this.lblConfirmAffRoles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmAffRoles.Click += new System.EventHandler(this.LabelClick);
            // 
            // lblConfirmAffAgency
            // 
            this.lblConfirmAffAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmAffAgency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmAffAgency.Location = new System.Drawing.Point(168, 91);
            this.lblConfirmAffAgency.Name = "lblConfirmAffAgency";
            this.lblConfirmAffAgency.Size = new System.Drawing.Size(327, 29);
            this.lblConfirmAffAgency.TabIndex = 101;
            this.lblConfirmAffAgency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmAffAgency.Click += new System.EventHandler(this.LabelClick);
            // 
            // lblConfirmAffUserID
            // 
            this.lblConfirmAffUserID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmAffUserID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmAffUserID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmAffUserID.Location = new System.Drawing.Point(104, 44);
            this.lblConfirmAffUserID.Name = "lblConfirmAffUserID";
            this.lblConfirmAffUserID.Size = new System.Drawing.Size(391, 29);
            this.lblConfirmAffUserID.TabIndex = 97;
            this.lblConfirmAffUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmAffUserID.Click += new System.EventHandler(this.LabelClick);
            // 
            // lblConfirmAffName
            // 
            this.lblConfirmAffName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmAffName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblConfirmAffName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfirmAffName.Location = new System.Drawing.Point(104, 8);
            this.lblConfirmAffName.Name = "lblConfirmAffName";
            this.lblConfirmAffName.Size = new System.Drawing.Size(391, 29);
            this.lblConfirmAffName.TabIndex = 96;
            this.lblConfirmAffName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmAffName.Click += new System.EventHandler(this.LabelClick);
            // 
            // cmdConfirmAffilPrint
            // 
            this.cmdConfirmAffilPrint.AlertColor = System.Drawing.Color.Red;
            this.cmdConfirmAffilPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdConfirmAffilPrint.AutoClearError = false;
            this.cmdConfirmAffilPrint.BackColor = System.Drawing.SystemColors.Control;
            this.cmdConfirmAffilPrint.ButtonDownSource = null;
            this.cmdConfirmAffilPrint.ButtonHotSource = null;
            this.cmdConfirmAffilPrint.ButtonUpSource = null;
            this.cmdConfirmAffilPrint.FlashAlert = false;
            this.cmdConfirmAffilPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdConfirmAffilPrint.FullImageButton = false;
            this.cmdConfirmAffilPrint.HotTracking = true;
            this.cmdConfirmAffilPrint.Location = new System.Drawing.Point(132, 523);
            this.cmdConfirmAffilPrint.Name = "cmdConfirmAffilPrint";
            this.cmdConfirmAffilPrint.ShowFocusRect = false;
            this.cmdConfirmAffilPrint.Size = new System.Drawing.Size(112, 56);
            this.cmdConfirmAffilPrint.TabIndex = 119;
            this.cmdConfirmAffilPrint.Text = "Print";
            this.cmdConfirmAffilPrint.Click += new System.EventHandler(this.cmdConfirmAffilPrint_Click);
            // 
            // cmdConfirmAffSubmit
            // 
            this.cmdConfirmAffSubmit.AlertColor = System.Drawing.Color.Red;
            this.cmdConfirmAffSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdConfirmAffSubmit.AutoClearError = false;
            this.cmdConfirmAffSubmit.BackColor = System.Drawing.SystemColors.Control;
            this.cmdConfirmAffSubmit.ButtonDownSource = null;
            this.cmdConfirmAffSubmit.ButtonHotSource = null;
            this.cmdConfirmAffSubmit.ButtonUpSource = null;
            this.cmdConfirmAffSubmit.FlashAlert = false;
            this.cmdConfirmAffSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdConfirmAffSubmit.FullImageButton = false;
            this.cmdConfirmAffSubmit.HotTracking = true;
            this.cmdConfirmAffSubmit.Location = new System.Drawing.Point(386, 523);
            this.cmdConfirmAffSubmit.Name = "cmdConfirmAffSubmit";
            this.cmdConfirmAffSubmit.ShowFocusRect = false;
            this.cmdConfirmAffSubmit.Size = new System.Drawing.Size(112, 56);
            this.cmdConfirmAffSubmit.TabIndex = 0;
            this.cmdConfirmAffSubmit.Text = "Submit";
            this.cmdConfirmAffSubmit.Click += new System.EventHandler(this.cmdConfirmAffSubmit_Click);
            // 
            // cmdConfirmAffSimilarUser
            // 
            this.cmdConfirmAffSimilarUser.AlertColor = System.Drawing.Color.Red;
            this.cmdConfirmAffSimilarUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdConfirmAffSimilarUser.AutoClearError = false;
            this.cmdConfirmAffSimilarUser.BackColor = System.Drawing.SystemColors.Control;
            this.cmdConfirmAffSimilarUser.ButtonDownSource = null;
            this.cmdConfirmAffSimilarUser.ButtonHotSource = null;
            this.cmdConfirmAffSimilarUser.ButtonUpSource = null;
            this.cmdConfirmAffSimilarUser.FlashAlert = false;
            this.cmdConfirmAffSimilarUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdConfirmAffSimilarUser.FullImageButton = false;
            this.cmdConfirmAffSimilarUser.HotTracking = true;
            this.cmdConfirmAffSimilarUser.Location = new System.Drawing.Point(5, 523);
            this.cmdConfirmAffSimilarUser.Name = "cmdConfirmAffSimilarUser";
            this.cmdConfirmAffSimilarUser.ShowFocusRect = false;
            this.cmdConfirmAffSimilarUser.Size = new System.Drawing.Size(112, 56);
            this.cmdConfirmAffSimilarUser.TabIndex = 1;
            this.cmdConfirmAffSimilarUser.Text = "Create Similar";
            this.cmdConfirmAffSimilarUser.Click += new System.EventHandler(this.cmdConfirmAffSimilarUser_Click);
            // 
            // cmdConfirmAffCancel
            // 
            this.cmdConfirmAffCancel.AlertColor = System.Drawing.Color.Red;
            this.cmdConfirmAffCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdConfirmAffCancel.AutoClearError = false;
            this.cmdConfirmAffCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cmdConfirmAffCancel.ButtonDownSource = null;
            this.cmdConfirmAffCancel.ButtonHotSource = null;
            this.cmdConfirmAffCancel.ButtonUpSource = null;
            this.cmdConfirmAffCancel.FlashAlert = false;
            this.cmdConfirmAffCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdConfirmAffCancel.FullImageButton = false;
            this.cmdConfirmAffCancel.HotTracking = true;
            this.cmdConfirmAffCancel.Location = new System.Drawing.Point(259, 523);
            this.cmdConfirmAffCancel.Name = "cmdConfirmAffCancel";
            this.cmdConfirmAffCancel.ShowFocusRect = false;
            this.cmdConfirmAffCancel.Size = new System.Drawing.Size(112, 56);
            this.cmdConfirmAffCancel.TabIndex = 2;
            this.cmdConfirmAffCancel.Text = "Cancel";
            this.cmdConfirmAffCancel.Click += new System.EventHandler(this.cmdConfirmAffCancel_Click);
            // 
            // txtConfirmAffMemo
            // 
            this.txtConfirmAffMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfirmAffMemo.Location = new System.Drawing.Point(6, 302);
            this.txtConfirmAffMemo.Multiline = true;
            this.txtConfirmAffMemo.Name = "txtConfirmAffMemo";
            this.txtConfirmAffMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtConfirmAffMemo.Size = new System.Drawing.Size(489, 78);
            this.txtConfirmAffMemo.TabIndex = 105;
            // 
            // label36
            // 
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(8, 10);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(95, 25);
            this.label36.TabIndex = 98;
            this.label36.Text = "Name:";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConfirmAffError
            // 
            this.lblConfirmAffError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfirmAffError.AutoEllipsis = true;
            this.lblConfirmAffError.Location = new System.Drawing.Point(9, 490);
            this.lblConfirmAffError.Name = "lblConfirmAffError";
            this.lblConfirmAffError.Size = new System.Drawing.Size(486, 33);
            this.lblConfirmAffError.TabIndex = 115;
            this.lblConfirmAffError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(5, 46);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(101, 25);
            this.label35.TabIndex = 99;
            this.label35.Text = "Unique ID:";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(2, 93);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(166, 25);
            this.label9.TabIndex = 100;
            this.label9.Text = "Agency:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(2, 127);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(166, 25);
            this.label38.TabIndex = 110;
            this.label38.Text = "Role/s:";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(2, 231);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(166, 25);
            this.label26.TabIndex = 102;
            this.label26.Text = "Main Contact #:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(2, 161);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(166, 25);
            this.label37.TabIndex = 108;
            this.label37.Text = "Skill/s:";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(2, 274);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(215, 25);
            this.label29.TabIndex = 104;
            this.label29.Text = "Administrative Memo:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(2, 196);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(166, 25);
            this.label40.TabIndex = 116;
            this.label40.Text = "Default Location:";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTempPwd
            // 
            this.txtTempPwd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTempPwd.Location = new System.Drawing.Point(6, 390);
            this.txtTempPwd.Multiline = true;
            this.txtTempPwd.Name = "txtTempPwd";
            this.txtTempPwd.ReadOnly = true;
            this.txtTempPwd.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTempPwd.Size = new System.Drawing.Size(489, 97);
            this.txtTempPwd.TabIndex = 118;
            this.txtTempPwd.TextChanged += new System.EventHandler(this.txtTempPwd_TextChanged);
            // 
            // UserAdminPane
            // 
            this.Controls.Add(this.c1DockTabUserAdmin);
            this.Name = "UserAdminPane";
            this.Load += new System.EventHandler(this.UserAdminPane_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockTabUserAdmin)).EndInit();
            this.c1DockTabUserAdmin.ResumeLayout(false);
            this.c1dtpPasswordReset.ResumeLayout(false);
            this.pnlPasswordReset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1cboResetPwdAgency)).EndInit();
            this.c1dtpUserSearch.ResumeLayout(false);
            this.pnlUserAdministration.ResumeLayout(false);
            this.grpFindUser.ResumeLayout(false);
            this.grpFindUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1cboSearchRole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).EndInit();
            this.c1dtpUser.ResumeLayout(false);
            this.pnlModifyUser.ResumeLayout(false);
            this.pnlModifyUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockTabAffiliation)).EndInit();
            this.c1DockTabAffiliation.ResumeLayout(false);
            this.c1dtpMain.ResumeLayout(false);
            this.c1dtpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboMyDefaultLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMyAgency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMyUserRank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtMyUserDob)).EndInit();
            this.c1dtpContactInfo.ResumeLayout(false);
            this.pnlContactInfo.ResumeLayout(false);
            this.pnlContactInfo.PerformLayout();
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
            this.c1dtpRoles.ResumeLayout(false);
            this.pnlRoles.ResumeLayout(false);
            this.pnlRoles.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.c1dtpSkills.ResumeLayout(false);
            this.pnlSkills.ResumeLayout(false);
            this.pnlSkills.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.c1dtpGroups.ResumeLayout(false);
            this.pnlGroups.ResumeLayout(false);
            this.c1dtpInfo.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.c1dtpConfirmUser.ResumeLayout(false);
            this.pnlConfirmUser.ResumeLayout(false);
            this.pnlConfirmUser.PerformLayout();
            this.c1dtpAffiliation.ResumeLayout(false);
            this.pnlModifyAffiliation.ResumeLayout(false);
            this.c1dtpConfirmAffiliation.ResumeLayout(false);
            this.pnlConfirmAffiliation.ResumeLayout(false);
            this.pnlConfirmAffiliation.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
