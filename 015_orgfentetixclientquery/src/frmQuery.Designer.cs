using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1List;

namespace org.fentetix.client.query
{
    public partial class frmQuery : org.fentetix.client.gui.frmWorkPane
    {



        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.c1cboNLETSRegion = new C1.Win.C1List.C1Combo();
            this.lblNLETSRegion = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.c1TextBox3 = new C1.Win.C1Input.C1TextBox();
            this.toolTip1 = new org.fentetix.client.gui.CustomToolTip();
            this.c1DtpResults = new C1.Win.C1Command.C1DockingTabPage();
            this.c1DockTabResults = new C1.Win.C1Command.C1DockingTab();
            this.c1DtpResultsResults = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlQueryResults = new System.Windows.Forms.Panel();
            this.customQueryResults = new org.fentetix.client.gui.ControlsListBoxCustomScroll();
            this.c1DtpResultsDetails = new C1.Win.C1Command.C1DockingTabPage();
            this.c1DtpVehicle = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlVeh = new System.Windows.Forms.Panel();
            this.lblVehQueryQueued = new System.Windows.Forms.Label();
            this.txtLicPlate = new System.Windows.Forms.TextBox();
            this.c1txtExpYear = new C1.Win.C1Input.C1TextBox();
            this.lblVehErrorMsg = new System.Windows.Forms.Label();
            this.cmdVihClear = new org.fentetix.client.gui.GraphicalButton();
            this.cmdVihSubmit = new org.fentetix.client.gui.GraphicalButton();
            this.cmdVihSubmitClear = new org.fentetix.client.gui.GraphicalButton();
            this.c1cboVehType = new C1.Win.C1List.C1Combo();
            this.c1cboVinState = new C1.Win.C1List.C1Combo();
            this.c1cboLicState = new C1.Win.C1List.C1Combo();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblLicPlate = new System.Windows.Forms.Label();
            this.lblVinState = new System.Windows.Forms.Label();
            this.lblExpYear = new System.Windows.Forms.Label();
            this.lblVehType = new System.Windows.Forms.Label();
            this.txtVin = new System.Windows.Forms.TextBox();
            this.lblVin = new System.Windows.Forms.Label();
            this.lblLicState = new System.Windows.Forms.Label();
            this.c1DtpPerson = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlPerson = new System.Windows.Forms.Panel();
            this.lblPersonQueryQueued = new System.Windows.Forms.Label();
            this.c1dteDob = new C1.Win.C1Input.C1DateEdit();
            this.lblPersonErrorMsg = new System.Windows.Forms.Label();
            this.cmdPersonClear = new org.fentetix.client.gui.GraphicalButton();
            this.cmdPersonSubmit = new org.fentetix.client.gui.GraphicalButton();
            this.cmdPersonSubmitClear = new org.fentetix.client.gui.GraphicalButton();
            this.c1cboPersonSex = new C1.Win.C1List.C1Combo();
            this.c1cboPersonState = new C1.Win.C1List.C1Combo();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblPersonState = new System.Windows.Forms.Label();
            this.lblDob = new System.Windows.Forms.Label();
            this.lblSex = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtMiddleName = new System.Windows.Forms.TextBox();
            this.lblMiddleName = new System.Windows.Forms.Label();
            this.c1cboOlnState = new C1.Win.C1List.C1Combo();
            this.lblOlnState = new System.Windows.Forms.Label();
            this.txtOln = new System.Windows.Forms.TextBox();
            this.lblOln = new System.Windows.Forms.Label();
            this.c1cboPersonRace = new C1.Win.C1List.C1Combo();
            this.lblRace = new System.Windows.Forms.Label();
            this.c1DtpLogin = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.c1DockTabLogin = new C1.Win.C1Command.C1DockingTab();
            this.c1DtpMilesLogin = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlMiliesLogin = new System.Windows.Forms.Panel();
            this.grpMilesLogin = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMilesPassword = new System.Windows.Forms.TextBox();
            this.lblSystemORIq = new System.Windows.Forms.Label();
            this.lblMilesPassword = new System.Windows.Forms.Label();
            this.txtMilesOri = new System.Windows.Forms.TextBox();
            this.lblSystemUserName = new System.Windows.Forms.Label();
            this.txtMilesUserId = new System.Windows.Forms.TextBox();
            this.c1DtpWalesLogin = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlWalesLogin = new System.Windows.Forms.Panel();
            this.grpWalesLogin = new System.Windows.Forms.GroupBox();
            this.txtWalesUserId = new System.Windows.Forms.TextBox();
            this.txtWalesPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.c1DtpVcinLogin = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlVcinLogin = new System.Windows.Forms.Panel();
            this.grpVcinLogin = new System.Windows.Forms.GroupBox();
            this.txtVcinUserId = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdCancel = new org.fentetix.client.gui.GraphicalButton();
            this.cmdLogout = new org.fentetix.client.gui.GraphicalButton();
            this.cmdLogin = new org.fentetix.client.gui.GraphicalButton();
            this.grdQuerySystems = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLoginErrorMsg = new System.Windows.Forms.Label();
            this.c1DockTabQuery = new C1.Win.C1Command.C1DockingTab();
            this.pnlResults = new System.Windows.Forms.Panel();
            this.pnlResultsResults = new System.Windows.Forms.Panel();
            this.pnlResultsDetails = new System.Windows.Forms.Panel();
            this.c1cboMilesOri = new C1.Win.C1List.C1Combo();
            this.c1DtpArticle = new C1.Win.C1Command.C1DockingTabPage();
            this.c1DtpBoat = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlBoat = new System.Windows.Forms.Panel();
            this.txtBoatRegistration = new System.Windows.Forms.TextBox();
            this.lblBoatReg = new System.Windows.Forms.Label();
            this.txtBoatHullNumber = new System.Windows.Forms.TextBox();
            this.lblBoatHullNumber = new System.Windows.Forms.Label();
            this.lblBoatErrorMsg = new System.Windows.Forms.Label();
            this.cmdBoatClear = new org.fentetix.client.gui.GraphicalButton();
            this.cmdBoatSubmit = new org.fentetix.client.gui.GraphicalButton();
            this.cmdBoatSubmitClear = new org.fentetix.client.gui.GraphicalButton();
            this.txtBoatOwnerAppliedNumber = new System.Windows.Forms.TextBox();
            this.lblBoatOwnerAppliedNumber = new System.Windows.Forms.Label();
            this.lblBoatQueryQueued = new System.Windows.Forms.Label();
            this.c1cboBoatState = new C1.Win.C1List.C1Combo();
            this.lblBoatState = new System.Windows.Forms.Label();
            this.chkVinVcinPURC = new System.Windows.Forms.CheckBox();
            this.chkLicVcinPURC = new System.Windows.Forms.CheckBox();
            this.chkOLNPURC = new System.Windows.Forms.CheckBox();
            this.chkPersonVcinPURC = new System.Windows.Forms.CheckBox();
            this.pnlArticles = new System.Windows.Forms.Panel();
            this.c1DtpSubArticle = new C1.Win.C1Command.C1DockingTab();
            this.c1DtpArticles = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlArticle = new System.Windows.Forms.Panel();
            this.lblArtErrorMsg = new System.Windows.Forms.Label();
            this.lblArtQueryQueued = new System.Windows.Forms.Label();
            this.cmdArtClear = new org.fentetix.client.gui.GraphicalButton();
            this.txtOwnerAppliedNumber = new System.Windows.Forms.TextBox();
            this.cmdArtSubmit = new org.fentetix.client.gui.GraphicalButton();
            this.lblOwnerAppliedNumber = new System.Windows.Forms.Label();
            this.cmdArtSubmitClear = new org.fentetix.client.gui.GraphicalButton();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.c1cboArticleType = new C1.Win.C1List.C1Combo();
            this.lblArticleType = new System.Windows.Forms.Label();
            this.c1DtpGuns = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlGuns = new System.Windows.Forms.Panel();
            this.lblGunErrorMsg = new System.Windows.Forms.Label();
            this.lblGunQueryQueued = new System.Windows.Forms.Label();
            this.txtGunSerialNumber = new System.Windows.Forms.TextBox();
            this.cmdGunClear = new org.fentetix.client.gui.GraphicalButton();
            this.lblGunSerialNumber = new System.Windows.Forms.Label();
            this.cmdGunSubmit = new org.fentetix.client.gui.GraphicalButton();
            this.c1cboCaliber = new C1.Win.C1List.C1Combo();
            this.lblGunCaliber = new System.Windows.Forms.Label();
            this.c1cboGunMake = new C1.Win.C1List.C1Combo();
            this.lblGunMake = new System.Windows.Forms.Label();
            this.cmdClearResults = new org.fentetix.client.gui.GraphicalButton();
            this.checkBoxImage = new System.Windows.Forms.CheckBox();
            this.splitQueryDetails = new System.Windows.Forms.SplitContainer();
            this.c1grdFilterItems = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.pnlQueryDetails = new System.Windows.Forms.Panel();
            this.customQueryResultDetails = new QueryDetailsPane();
            this.lblControlListDisplayStat = new System.Windows.Forms.Label();
            this.cmdFilterShowHide = new org.fentetix.client.gui.GraphicalButton();
            this.dbg_PersonCombo = new System.Windows.Forms.ComboBox();
            this.c1DtpVPO = new C1.Win.C1Command.C1DockingTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtVPO_OPN = new C1.Win.C1Input.C1TextBox();
            this.dtVPO_SVD = new C1.Win.C1Input.C1DateEdit();
            this.lblVPOMessage = new System.Windows.Forms.Label();
            this.cmdVPOClear = new org.fentetix.client.gui.GraphicalButton();
            this.cmdVPOSubmit = new org.fentetix.client.gui.GraphicalButton();
            this.lblSVD = new System.Windows.Forms.Label();
            this.lblOPN = new System.Windows.Forms.Label();
            this.txtVPO_OID = new System.Windows.Forms.TextBox();
            this.lblOID = new System.Windows.Forms.Label();
            this.txtVPO_ONAM = new System.Windows.Forms.TextBox();
            this.lblONAM = new System.Windows.Forms.Label();
            this.txtVPO_NAM = new System.Windows.Forms.TextBox();
            this.lblNAM = new System.Windows.Forms.Label();
            this.txtVPO_ORI = new System.Windows.Forms.TextBox();
            this.lblORI = new System.Windows.Forms.Label();
            this.txtVPO_PNO = new System.Windows.Forms.TextBox();
            this.lblPNO = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVPO_SRI = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkOLNTranscript = new System.Windows.Forms.CheckBox();
            this.chkPersonTranscript = new System.Windows.Forms.CheckBox();
            this.btnMaximizeQueryPane = new org.fentetix.client.gui.GraphicalButton();
            this.c1DockingTabLINXNCRPage = new C1.Win.C1Command.C1DockingTabPage();
            this.LINXNCRGroupBox = new System.Windows.Forms.GroupBox();
            this.linxNCRUserTextBox = new System.Windows.Forms.TextBox();
            this.linxNCRPasswordTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.progressBarMILES = new System.Windows.Forms.ProgressBar();
            this.milesTimer = new System.Windows.Forms.Timer(this.components);
            this.progressBarWALES = new System.Windows.Forms.ProgressBar();
            this.progressBarVCIN = new System.Windows.Forms.ProgressBar();
            this.progressBarLINXNCR = new System.Windows.Forms.ProgressBar();
            this.timerWALES = new System.Windows.Forms.Timer(this.components);
            this.timerVCIN = new System.Windows.Forms.Timer(this.components);
            this.timerLINXNCR = new System.Windows.Forms.Timer(this.components);
            this.c1DockingTabLINXVAPage = new C1.Win.C1Command.C1DockingTabPage();
            this.LINXVAGroupBox = new System.Windows.Forms.GroupBox();
            this.progressBarLINXVA = new System.Windows.Forms.ProgressBar();
            this.linxVAUserTextBox = new System.Windows.Forms.TextBox();
            this.linxVAPasswordTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.timerLINXVA = new System.Windows.Forms.Timer(this.components);
            this.c1DtpMVABrowse = new C1.Win.C1Command.C1DockingTabPage();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.MVABrowseForwardButton = new System.Windows.Forms.Button();
            this.MVABrowseBackButton = new System.Windows.Forms.Button();
            this.MVABrowseHomeButton = new System.Windows.Forms.Button();
            this.CJISSearchButton = new System.Windows.Forms.Button();
            this.c1DockTabQuery.TabPages.Add(this.c1DtpLogin);
            this.c1DockTabQuery.TabPages.Add(this.c1DtpPerson);
            this.c1DockTabQuery.TabPages.Add(this.c1DtpArticle);
            this.c1DockTabQuery.TabPages.Add(this.c1DtpBoat);
            this.c1DockTabQuery.TabPages.Add(this.c1DtpVehicle);
            this.c1DockTabQuery.TabPages.Add(this.c1DtpVPO);
            this.c1DockTabQuery.TabPages.Add(this.c1DtpResults);
            this.c1DockTabQuery.TabPages.Add(this.c1DtpMVABrowse);
            this.c1DtpSubArticle.TabPages.Add(this.c1DtpArticles);
            this.c1DtpSubArticle.TabPages.Add(this.c1DtpGuns);
            this.c1DockTabResults.TabPages.Add(this.c1DtpResultsResults);
            this.c1DockTabResults.TabPages.Add(this.c1DtpResultsDetails);
            this.c1DockTabLogin.TabPages.Add(this.c1DtpVcinLogin);
            this.c1DockTabLogin.TabPages.Add(this.c1DtpMilesLogin);
            this.c1DockTabLogin.TabPages.Add(this.c1DtpWalesLogin);
            this.c1DockTabLogin.TabPages.Add(this.c1DockingTabLINXNCRPage);
            this.c1DockTabLogin.TabPages.Add(this.c1DockingTabLINXVAPage);
            // 
            // c1DtpLogin
            // 
            this.c1DtpLogin.Name = "c1DtpLogin";
            this.c1DtpLogin.Location = new System.Drawing.Point(0, 0);
            this.c1DtpLogin.Size = new System.Drawing.Size(0, 0);
            this.c1DtpLogin.Text = "Login";
            this.c1DtpLogin.TabIndex = 0;
            // 
            // c1DtpPerson
            // 
            this.c1DtpPerson.Name = "c1DtpPerson";
            this.c1DtpPerson.Location = new System.Drawing.Point(0, 0);
            this.c1DtpPerson.Size = new System.Drawing.Size(0, 0);
            this.c1DtpPerson.Text = "Person";
            this.c1DtpPerson.TabIndex = 1;
            // 
            // c1DtpArticle
            // 
            this.c1DtpArticle.Name = "c1DtpArticle";
            this.c1DtpArticle.Location = new System.Drawing.Point(0, 0);
            this.c1DtpArticle.Size = new System.Drawing.Size(0, 0);
            this.c1DtpArticle.Text = "Articles";
            this.c1DtpArticle.TabIndex = 2;
            // 
            // c1DtpBoat
            // 
            this.c1DtpBoat.Name = "c1DtpBoat";
            this.c1DtpBoat.Location = new System.Drawing.Point(0, 0);
            this.c1DtpBoat.Size = new System.Drawing.Size(0, 0);
            this.c1DtpBoat.Text = "Boat";
            this.c1DtpBoat.TabIndex = 3;
            // 
            // c1DtpVehicle
            // 
            this.c1DtpVehicle.Name = "c1DtpVehicle";
            this.c1DtpVehicle.Location = new System.Drawing.Point(0, 0);
            this.c1DtpVehicle.Size = new System.Drawing.Size(0, 0);
            this.c1DtpVehicle.Text = "Vehicle";
            this.c1DtpVehicle.TabIndex = 4;
            // 
            // c1DtpVPO
            // 
            this.c1DtpVPO.Name = "c1DtpVPO";
            this.c1DtpVPO.Location = new System.Drawing.Point(0, 0);
            this.c1DtpVPO.Size = new System.Drawing.Size(0, 0);
            this.c1DtpVPO.Text = "VPO";
            this.c1DtpVPO.TabIndex = 5;
            // 
            // c1DtpResults
            // 
            this.c1DtpResults.Name = "c1DtpResults";
            this.c1DtpResults.Location = new System.Drawing.Point(0, 0);
            this.c1DtpResults.Size = new System.Drawing.Size(0, 0);
            this.c1DtpResults.Text = "Results";
            this.c1DtpResults.TabIndex = 6;
            // 
            // c1DtpMVABrowse
            // 
            this.c1DtpMVABrowse.Name = "c1DtpMVABrowse";
            this.c1DtpMVABrowse.Location = new System.Drawing.Point(0, 0);
            this.c1DtpMVABrowse.Size = new System.Drawing.Size(0, 0);
            this.c1DtpMVABrowse.Text = "MVA Browse";
            this.c1DtpMVABrowse.TabIndex = 7;
            // 
            // c1DtpArticles
            // 
            this.c1DtpArticles.Name = "c1DtpArticles";
            this.c1DtpArticles.Location = new System.Drawing.Point(0, 0);
            this.c1DtpArticles.Size = new System.Drawing.Size(0, 0);
            this.c1DtpArticles.Text = "Articles";
            this.c1DtpArticles.TabIndex = 0;
            // 
            // c1DtpGuns
            // 
            this.c1DtpGuns.Name = "c1DtpGuns";
            this.c1DtpGuns.Location = new System.Drawing.Point(0, 0);
            this.c1DtpGuns.Size = new System.Drawing.Size(0, 0);
            this.c1DtpGuns.Text = "Guns";
            this.c1DtpGuns.TabIndex = 1;
            // 
            // c1DtpResultsResults
            // 
            this.c1DtpResultsResults.Name = "c1DtpResultsResults";
            this.c1DtpResultsResults.Location = new System.Drawing.Point(0, 0);
            this.c1DtpResultsResults.Size = new System.Drawing.Size(0, 0);
            this.c1DtpResultsResults.Text = "Results";
            this.c1DtpResultsResults.TabIndex = 0;
            // 
            // c1DtpResultsDetails
            // 
            this.c1DtpResultsDetails.Name = "c1DtpResultsDetails";
            this.c1DtpResultsDetails.Location = new System.Drawing.Point(0, 0);
            this.c1DtpResultsDetails.Size = new System.Drawing.Size(0, 0);
            this.c1DtpResultsDetails.Text = "Query Details";
            this.c1DtpResultsDetails.TabIndex = 1;
            // 
            // c1DtpVcinLogin
            // 
            this.c1DtpVcinLogin.Name = "c1DtpVcinLogin";
            this.c1DtpVcinLogin.Location = new System.Drawing.Point(0, 0);
            this.c1DtpVcinLogin.Size = new System.Drawing.Size(0, 0);
            this.c1DtpVcinLogin.Text = "VCIN";
            this.c1DtpVcinLogin.TabIndex = 0;
            // 
            // c1DtpMilesLogin
            // 
            this.c1DtpMilesLogin.Name = "c1DtpMilesLogin";
            this.c1DtpMilesLogin.Location = new System.Drawing.Point(0, 0);
            this.c1DtpMilesLogin.Size = new System.Drawing.Size(0, 0);
            this.c1DtpMilesLogin.Text = "MILES";
            this.c1DtpMilesLogin.TabIndex = 1;
            // 
            // c1DtpWalesLogin
            // 
            this.c1DtpWalesLogin.Name = "c1DtpWalesLogin";
            this.c1DtpWalesLogin.Location = new System.Drawing.Point(0, 0);
            this.c1DtpWalesLogin.Size = new System.Drawing.Size(0, 0);
            this.c1DtpWalesLogin.Text = "WALES";
            this.c1DtpWalesLogin.TabIndex = 2;
            // 
            // c1DockingTabLINXNCRPage
            // 
            this.c1DockingTabLINXNCRPage.Name = "c1DockingTabLINXNCRPage";
            this.c1DockingTabLINXNCRPage.Location = new System.Drawing.Point(0, 0);
            this.c1DockingTabLINXNCRPage.Size = new System.Drawing.Size(0, 0);
            this.c1DockingTabLINXNCRPage.Text = "LINX NCR";
            this.c1DockingTabLINXNCRPage.TabIndex = 3;
            // 
            // c1DockingTabLINXVAPage
            // 
            this.c1DockingTabLINXVAPage.Name = "c1DockingTabLINXVAPage";
            this.c1DockingTabLINXVAPage.Location = new System.Drawing.Point(0, 0);
            this.c1DockingTabLINXVAPage.Size = new System.Drawing.Size(0, 0);
            this.c1DockingTabLINXVAPage.Text = "LINX VA";
            this.c1DockingTabLINXVAPage.TabIndex = 4;
            this.Controls.Add(this.c1DockTabQuery);
            // 
            // c1DockTabQuery
            // 
            this.c1DockTabQuery.Name = "c1DockTabQuery";
            this.c1DockTabQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpLogin.Controls.Add(this.pnlLogin);
            // 
            // pnlLogin
            // 
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpPerson.Controls.Add(this.pnlPerson);
            // 
            // pnlPerson
            // 
            this.pnlPerson.Name = "pnlPerson";
            this.pnlPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpVehicle.Controls.Add(this.pnlVeh);
            // 
            // pnlVeh
            // 
            this.pnlVeh.Name = "pnlVeh";
            this.pnlVeh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpArticle.Controls.Add(this.pnlArticles);
            // 
            // pnlArticles
            // 
            this.pnlArticles.Name = "pnlArticles";
            this.pnlArticles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlArticles.Controls.Add(this.c1DtpSubArticle);
            // 
            // c1DtpSubArticle
            // 
            this.c1DtpSubArticle.Name = "c1DtpSubArticle";
            this.c1DtpSubArticle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpArticles.Controls.Add(this.pnlArticle);
            // 
            // pnlArticle
            // 
            this.pnlArticle.Name = "pnlArticle";
            this.pnlArticle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpGuns.Controls.Add(this.pnlGuns);
            // 
            // pnlGuns
            // 
            this.pnlGuns.Name = "pnlGuns";
            this.pnlGuns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpBoat.Controls.Add(this.pnlBoat);
            // 
            // pnlBoat
            // 
            this.pnlBoat.Name = "pnlBoat";
            this.pnlBoat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpVPO.Controls.Add(this.panel1);
            // 
            // panel1
            // 
            this.panel1.Name = "panel1";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpResults.Controls.Add(this.pnlResults);
            // 
            // pnlResults
            // 
            this.pnlResults.Name = "pnlResults";
            this.pnlResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResults.Controls.Add(this.c1DockTabResults);
            // 
            // c1DockTabResults
            // 
            this.c1DockTabResults.Name = "c1DockTabResults";
            this.c1DockTabResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpResultsResults.Controls.Add(this.pnlResultsResults);
            // 
            // pnlResultsResults
            // 
            this.pnlResultsResults.Name = "pnlResultsResults";
            this.pnlResultsResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResultsResults.Controls.Add(this.pnlQueryResults);
            // 
            // pnlQueryResults
            // 
            this.pnlQueryResults.Name = "pnlQueryResults";
            this.pnlQueryResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQueryResults.Controls.Add(this.customQueryResults);
            // 
            // customQueryResults
            // 
            this.customQueryResults.Name = "customQueryResults";
            this.customQueryResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpResultsDetails.Controls.Add(this.pnlResultsDetails);
            // 
            // pnlResultsDetails
            // 
            this.pnlResultsDetails.Name = "pnlResultsDetails";
            this.pnlResultsDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResultsDetails.Controls.Add(this.splitQueryDetails);
            // 
            // splitQueryDetails
            // 
            this.splitQueryDetails.Name = "splitQueryDetails";
            this.splitQueryDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitQueryDetails.Panel1.Controls.Add(this.c1grdFilterItems);
            // 
            // c1grdFilterItems
            // 
            this.c1grdFilterItems.Name = "c1grdFilterItems";
            this.c1grdFilterItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitQueryDetails.Panel2.Controls.Add(this.pnlQueryDetails);
            // 
            // pnlQueryDetails
            // 
            this.pnlQueryDetails.Name = "pnlQueryDetails";
            this.pnlQueryDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQueryDetails.Controls.Add(this.customQueryResultDetails);
            // 
            // customQueryResultDetails
            // 
            this.customQueryResultDetails.Name = "customQueryResultDetails";
            this.customQueryResultDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpVcinLogin.Controls.Add(this.pnlVcinLogin);
            // 
            // pnlVcinLogin
            // 
            this.pnlVcinLogin.Name = "pnlVcinLogin";
            this.pnlVcinLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpMilesLogin.Controls.Add(this.pnlMiliesLogin);
            // 
            // pnlMiliesLogin
            // 
            this.pnlMiliesLogin.Name = "pnlMiliesLogin";
            this.pnlMiliesLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DtpWalesLogin.Controls.Add(this.pnlWalesLogin);
            // 
            // pnlWalesLogin
            // 
            this.pnlWalesLogin.Name = "pnlWalesLogin";
            this.pnlWalesLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(this.btnMaximizeQueryPane);
            // 
            // btnMaximizeQueryPane
            // 
            this.btnMaximizeQueryPane.Name = "btnMaximizeQueryPane";
            this.btnMaximizeQueryPane.Location = new System.Drawing.Point(600, 2);
            this.btnMaximizeQueryPane.Size = new System.Drawing.Size(110, 30);
            this.btnMaximizeQueryPane.Text = "Full Screen";
            this.pnlLogin.Controls.Add(this.label2);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(10, 5);
            this.label2.Size = new System.Drawing.Size(300, 25);
            this.label2.Text = "Query Systems";
            this.pnlLogin.Controls.Add(this.grdQuerySystems);
            // 
            // grdQuerySystems
            // 
            this.grdQuerySystems.Name = "grdQuerySystems";
            this.grdQuerySystems.Location = new System.Drawing.Point(10, 32);
            this.grdQuerySystems.Size = new System.Drawing.Size(690, 170);
            this.pnlLogin.Controls.Add(this.c1DockTabLogin);
            // 
            // c1DockTabLogin
            // 
            this.c1DockTabLogin.Name = "c1DockTabLogin";
            this.c1DockTabLogin.Location = new System.Drawing.Point(10, 210);
            this.c1DockTabLogin.Size = new System.Drawing.Size(690, 230);
            this.pnlLogin.Controls.Add(this.cmdLogin);
            // 
            // cmdLogin
            // 
            this.cmdLogin.Name = "cmdLogin";
            this.cmdLogin.Location = new System.Drawing.Point(10, 450);
            this.cmdLogin.Size = new System.Drawing.Size(110, 35);
            this.cmdLogin.Text = "Login";
            this.pnlLogin.Controls.Add(this.cmdLogout);
            // 
            // cmdLogout
            // 
            this.cmdLogout.Name = "cmdLogout";
            this.cmdLogout.Location = new System.Drawing.Point(130, 450);
            this.cmdLogout.Size = new System.Drawing.Size(110, 35);
            this.cmdLogout.Text = "Logout";
            this.pnlLogin.Controls.Add(this.cmdCancel);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Location = new System.Drawing.Point(250, 450);
            this.cmdCancel.Size = new System.Drawing.Size(110, 35);
            this.cmdCancel.Text = "Cancel";
            this.pnlLogin.Controls.Add(this.lblLoginErrorMsg);
            // 
            // lblLoginErrorMsg
            // 
            this.lblLoginErrorMsg.Name = "lblLoginErrorMsg";
            this.lblLoginErrorMsg.Location = new System.Drawing.Point(10, 495);
            this.lblLoginErrorMsg.Size = new System.Drawing.Size(690, 50);
            this.lblLoginErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.pnlLogin.Controls.Add(this.progressBarVCIN);
            // 
            // progressBarVCIN
            // 
            this.progressBarVCIN.Name = "progressBarVCIN";
            this.progressBarVCIN.Location = new System.Drawing.Point(10, 550);
            this.progressBarVCIN.Size = new System.Drawing.Size(690, 12);
            this.pnlLogin.Controls.Add(this.progressBarMILES);
            // 
            // progressBarMILES
            // 
            this.progressBarMILES.Name = "progressBarMILES";
            this.progressBarMILES.Location = new System.Drawing.Point(10, 565);
            this.progressBarMILES.Size = new System.Drawing.Size(690, 12);
            this.pnlLogin.Controls.Add(this.progressBarWALES);
            // 
            // progressBarWALES
            // 
            this.progressBarWALES.Name = "progressBarWALES";
            this.progressBarWALES.Location = new System.Drawing.Point(10, 580);
            this.progressBarWALES.Size = new System.Drawing.Size(690, 12);
            this.pnlLogin.Controls.Add(this.progressBarLINXNCR);
            // 
            // progressBarLINXNCR
            // 
            this.progressBarLINXNCR.Name = "progressBarLINXNCR";
            this.progressBarLINXNCR.Location = new System.Drawing.Point(10, 595);
            this.progressBarLINXNCR.Size = new System.Drawing.Size(690, 12);
            this.pnlLogin.Controls.Add(this.progressBarLINXVA);
            // 
            // progressBarLINXVA
            // 
            this.progressBarLINXVA.Name = "progressBarLINXVA";
            this.progressBarLINXVA.Location = new System.Drawing.Point(10, 610);
            this.progressBarLINXVA.Size = new System.Drawing.Size(690, 12);
            this.pnlVcinLogin.Controls.Add(this.grpVcinLogin);
            // 
            // grpVcinLogin
            // 
            this.grpVcinLogin.Name = "grpVcinLogin";
            this.grpVcinLogin.Location = new System.Drawing.Point(5, 5);
            this.grpVcinLogin.Size = new System.Drawing.Size(660, 180);
            this.grpVcinLogin.Text = "VCIN Login";
            this.pnlMiliesLogin.Controls.Add(this.grpMilesLogin);
            // 
            // grpMilesLogin
            // 
            this.grpMilesLogin.Name = "grpMilesLogin";
            this.grpMilesLogin.Location = new System.Drawing.Point(5, 5);
            this.grpMilesLogin.Size = new System.Drawing.Size(660, 180);
            this.grpMilesLogin.Text = "MILES Login";
            this.pnlWalesLogin.Controls.Add(this.grpWalesLogin);
            // 
            // grpWalesLogin
            // 
            this.grpWalesLogin.Name = "grpWalesLogin";
            this.grpWalesLogin.Location = new System.Drawing.Point(5, 5);
            this.grpWalesLogin.Size = new System.Drawing.Size(660, 180);
            this.grpWalesLogin.Text = "WALES Login";
            this.c1DockingTabLINXNCRPage.Controls.Add(this.LINXNCRGroupBox);
            // 
            // LINXNCRGroupBox
            // 
            this.LINXNCRGroupBox.Name = "LINXNCRGroupBox";
            this.LINXNCRGroupBox.Location = new System.Drawing.Point(5, 5);
            this.LINXNCRGroupBox.Size = new System.Drawing.Size(660, 180);
            this.LINXNCRGroupBox.Text = "LINX NCR Login";
            this.c1DockingTabLINXVAPage.Controls.Add(this.LINXVAGroupBox);
            // 
            // LINXVAGroupBox
            // 
            this.LINXVAGroupBox.Name = "LINXVAGroupBox";
            this.LINXVAGroupBox.Location = new System.Drawing.Point(5, 5);
            this.LINXVAGroupBox.Size = new System.Drawing.Size(660, 180);
            this.LINXVAGroupBox.Text = "LINX VA Login";
            this.pnlResultsResults.Controls.Add(this.cmdClearResults);
            // 
            // cmdClearResults
            // 
            this.cmdClearResults.Name = "cmdClearResults";
            this.cmdClearResults.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdClearResults.Text = "Clear Results";
            this.pnlQueryDetails.Controls.Add(this.lblControlListDisplayStat);
            // 
            // lblControlListDisplayStat
            // 
            this.lblControlListDisplayStat.Name = "lblControlListDisplayStat";
            this.lblControlListDisplayStat.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQueryDetails.Controls.Add(this.cmdFilterShowHide);
            // 
            // cmdFilterShowHide
            // 
            this.cmdFilterShowHide.Name = "cmdFilterShowHide";
            this.cmdFilterShowHide.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmdFilterShowHide.Text = "Hide Filter";
            this.pnlPerson.Controls.Add(this.lblLastName);
            // 
            // lblLastName
            // 
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Location = new System.Drawing.Point(10, 10);
            this.lblLastName.Size = new System.Drawing.Size(150, 25);
            this.lblLastName.Text = "Last Name";
            this.pnlPerson.Controls.Add(this.txtLastName);
            // 
            // txtLastName
            // 
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Location = new System.Drawing.Point(170, 10);
            this.txtLastName.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.lblFirstName);
            // 
            // lblFirstName
            // 
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Location = new System.Drawing.Point(10, 50);
            this.lblFirstName.Size = new System.Drawing.Size(150, 25);
            this.lblFirstName.Text = "First Name";
            this.pnlPerson.Controls.Add(this.txtFirstName);
            // 
            // txtFirstName
            // 
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Location = new System.Drawing.Point(170, 50);
            this.txtFirstName.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.lblMiddleName);
            // 
            // lblMiddleName
            // 
            this.lblMiddleName.Name = "lblMiddleName";
            this.lblMiddleName.Location = new System.Drawing.Point(10, 90);
            this.lblMiddleName.Size = new System.Drawing.Size(150, 25);
            this.lblMiddleName.Text = "Middle Name";
            this.pnlPerson.Controls.Add(this.txtMiddleName);
            // 
            // txtMiddleName
            // 
            this.txtMiddleName.Name = "txtMiddleName";
            this.txtMiddleName.Location = new System.Drawing.Point(170, 90);
            this.txtMiddleName.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.lblDob);
            // 
            // lblDob
            // 
            this.lblDob.Name = "lblDob";
            this.lblDob.Location = new System.Drawing.Point(10, 130);
            this.lblDob.Size = new System.Drawing.Size(150, 25);
            this.lblDob.Text = "Date of Birth";
            this.pnlPerson.Controls.Add(this.c1dteDob);
            // 
            // c1dteDob
            // 
            this.c1dteDob.Name = "c1dteDob";
            this.c1dteDob.Location = new System.Drawing.Point(170, 130);
            this.c1dteDob.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.lblSex);
            // 
            // lblSex
            // 
            this.lblSex.Name = "lblSex";
            this.lblSex.Location = new System.Drawing.Point(10, 170);
            this.lblSex.Size = new System.Drawing.Size(150, 25);
            this.lblSex.Text = "Sex";
            this.pnlPerson.Controls.Add(this.c1cboPersonSex);
            // 
            // c1cboPersonSex
            // 
            this.c1cboPersonSex.Name = "c1cboPersonSex";
            this.c1cboPersonSex.Location = new System.Drawing.Point(170, 170);
            this.c1cboPersonSex.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.lblRace);
            // 
            // lblRace
            // 
            this.lblRace.Name = "lblRace";
            this.lblRace.Location = new System.Drawing.Point(10, 210);
            this.lblRace.Size = new System.Drawing.Size(150, 25);
            this.lblRace.Text = "Race";
            this.pnlPerson.Controls.Add(this.c1cboPersonRace);
            // 
            // c1cboPersonRace
            // 
            this.c1cboPersonRace.Name = "c1cboPersonRace";
            this.c1cboPersonRace.Location = new System.Drawing.Point(170, 210);
            this.c1cboPersonRace.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.lblPersonState);
            // 
            // lblPersonState
            // 
            this.lblPersonState.Name = "lblPersonState";
            this.lblPersonState.Location = new System.Drawing.Point(10, 250);
            this.lblPersonState.Size = new System.Drawing.Size(150, 25);
            this.lblPersonState.Text = "State";
            this.pnlPerson.Controls.Add(this.c1cboPersonState);
            // 
            // c1cboPersonState
            // 
            this.c1cboPersonState.Name = "c1cboPersonState";
            this.c1cboPersonState.Location = new System.Drawing.Point(170, 250);
            this.c1cboPersonState.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.lblNLETSRegion);
            // 
            // lblNLETSRegion
            // 
            this.lblNLETSRegion.Name = "lblNLETSRegion";
            this.lblNLETSRegion.Location = new System.Drawing.Point(10, 290);
            this.lblNLETSRegion.Size = new System.Drawing.Size(150, 25);
            this.lblNLETSRegion.Text = "NLETS Region";
            this.pnlPerson.Controls.Add(this.c1cboNLETSRegion);
            // 
            // c1cboNLETSRegion
            // 
            this.c1cboNLETSRegion.Name = "c1cboNLETSRegion";
            this.c1cboNLETSRegion.Location = new System.Drawing.Point(170, 290);
            this.c1cboNLETSRegion.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.pictureBox1);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Location = new System.Drawing.Point(400, 290);
            this.pictureBox1.Size = new System.Drawing.Size(30, 25);
            this.pnlPerson.Controls.Add(this.label15);
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(10, 330);
            this.label15.Size = new System.Drawing.Size(640, 25);
            this.label15.Text = "(or NLETS region instead of state)";
            this.pnlPerson.Controls.Add(this.chkPersonVcinPURC);
            // 
            // chkPersonVcinPURC
            // 
            this.chkPersonVcinPURC.Name = "chkPersonVcinPURC";
            this.chkPersonVcinPURC.Location = new System.Drawing.Point(10, 370);
            this.chkPersonVcinPURC.Size = new System.Drawing.Size(120, 25);
            this.chkPersonVcinPURC.Text = "PUR/C";
            this.pnlPerson.Controls.Add(this.chkPersonTranscript);
            // 
            // chkPersonTranscript
            // 
            this.chkPersonTranscript.Name = "chkPersonTranscript";
            this.chkPersonTranscript.Location = new System.Drawing.Point(140, 370);
            this.chkPersonTranscript.Size = new System.Drawing.Size(120, 25);
            this.chkPersonTranscript.Text = "Transcript";
            this.pnlPerson.Controls.Add(this.checkBoxImage);
            // 
            // checkBoxImage
            // 
            this.checkBoxImage.Name = "checkBoxImage";
            this.checkBoxImage.Location = new System.Drawing.Point(270, 370);
            this.checkBoxImage.Size = new System.Drawing.Size(120, 25);
            this.checkBoxImage.Text = "Picture";
            this.pnlPerson.Controls.Add(this.label10);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(10, 410);
            this.label10.Size = new System.Drawing.Size(640, 25);
            this.label10.Text = "-- OR --";
            this.pnlPerson.Controls.Add(this.lblOln);
            // 
            // lblOln
            // 
            this.lblOln.Name = "lblOln";
            this.lblOln.Location = new System.Drawing.Point(10, 450);
            this.lblOln.Size = new System.Drawing.Size(150, 25);
            this.lblOln.Text = "OLN";
            this.pnlPerson.Controls.Add(this.txtOln);
            // 
            // txtOln
            // 
            this.txtOln.Name = "txtOln";
            this.txtOln.Location = new System.Drawing.Point(170, 450);
            this.txtOln.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.lblOlnState);
            // 
            // lblOlnState
            // 
            this.lblOlnState.Name = "lblOlnState";
            this.lblOlnState.Location = new System.Drawing.Point(10, 490);
            this.lblOlnState.Size = new System.Drawing.Size(150, 25);
            this.lblOlnState.Text = "OLN State";
            this.pnlPerson.Controls.Add(this.c1cboOlnState);
            // 
            // c1cboOlnState
            // 
            this.c1cboOlnState.Name = "c1cboOlnState";
            this.c1cboOlnState.Location = new System.Drawing.Point(170, 490);
            this.c1cboOlnState.Size = new System.Drawing.Size(220, 25);
            this.pnlPerson.Controls.Add(this.chkOLNPURC);
            // 
            // chkOLNPURC
            // 
            this.chkOLNPURC.Name = "chkOLNPURC";
            this.chkOLNPURC.Location = new System.Drawing.Point(10, 530);
            this.chkOLNPURC.Size = new System.Drawing.Size(120, 25);
            this.chkOLNPURC.Text = "PUR/C";
            this.pnlPerson.Controls.Add(this.chkOLNTranscript);
            // 
            // chkOLNTranscript
            // 
            this.chkOLNTranscript.Name = "chkOLNTranscript";
            this.chkOLNTranscript.Location = new System.Drawing.Point(140, 530);
            this.chkOLNTranscript.Size = new System.Drawing.Size(120, 25);
            this.chkOLNTranscript.Text = "Transcript";
            this.pnlPerson.Controls.Add(this.cmdPersonSubmit);
            // 
            // cmdPersonSubmit
            // 
            this.cmdPersonSubmit.Name = "cmdPersonSubmit";
            this.cmdPersonSubmit.Location = new System.Drawing.Point(10, 570);
            this.cmdPersonSubmit.Size = new System.Drawing.Size(110, 35);
            this.cmdPersonSubmit.Text = "Submit";
            this.pnlPerson.Controls.Add(this.cmdPersonSubmitClear);
            // 
            // cmdPersonSubmitClear
            // 
            this.cmdPersonSubmitClear.Name = "cmdPersonSubmitClear";
            this.cmdPersonSubmitClear.Location = new System.Drawing.Point(130, 570);
            this.cmdPersonSubmitClear.Size = new System.Drawing.Size(110, 35);
            this.cmdPersonSubmitClear.Text = "Submit/Clear";
            this.pnlPerson.Controls.Add(this.cmdPersonClear);
            // 
            // cmdPersonClear
            // 
            this.cmdPersonClear.Name = "cmdPersonClear";
            this.cmdPersonClear.Location = new System.Drawing.Point(250, 570);
            this.cmdPersonClear.Size = new System.Drawing.Size(110, 35);
            this.cmdPersonClear.Text = "Clear";
            this.pnlPerson.Controls.Add(this.lblPersonErrorMsg);
            // 
            // lblPersonErrorMsg
            // 
            this.lblPersonErrorMsg.Name = "lblPersonErrorMsg";
            this.lblPersonErrorMsg.Location = new System.Drawing.Point(10, 610);
            this.lblPersonErrorMsg.Size = new System.Drawing.Size(640, 25);
            this.lblPersonErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.pnlPerson.Controls.Add(this.lblPersonQueryQueued);
            // 
            // lblPersonQueryQueued
            // 
            this.lblPersonQueryQueued.Name = "lblPersonQueryQueued";
            this.lblPersonQueryQueued.Location = new System.Drawing.Point(10, 650);
            this.lblPersonQueryQueued.Size = new System.Drawing.Size(640, 25);
            this.lblPersonQueryQueued.ForeColor = System.Drawing.Color.Red;
            this.pnlPerson.Controls.Add(this.dbg_PersonCombo);
            // 
            // dbg_PersonCombo
            // 
            this.dbg_PersonCombo.Name = "dbg_PersonCombo";
            this.dbg_PersonCombo.Location = new System.Drawing.Point(10, 690);
            this.dbg_PersonCombo.Size = new System.Drawing.Size(640, 25);
            this.pnlVeh.Controls.Add(this.lblLicPlate);
            // 
            // lblLicPlate
            // 
            this.lblLicPlate.Name = "lblLicPlate";
            this.lblLicPlate.Location = new System.Drawing.Point(10, 10);
            this.lblLicPlate.Size = new System.Drawing.Size(150, 25);
            this.lblLicPlate.Text = "License Plate";
            this.pnlVeh.Controls.Add(this.txtLicPlate);
            // 
            // txtLicPlate
            // 
            this.txtLicPlate.Name = "txtLicPlate";
            this.txtLicPlate.Location = new System.Drawing.Point(170, 10);
            this.txtLicPlate.Size = new System.Drawing.Size(220, 25);
            this.pnlVeh.Controls.Add(this.lblLicState);
            // 
            // lblLicState
            // 
            this.lblLicState.Name = "lblLicState";
            this.lblLicState.Location = new System.Drawing.Point(10, 50);
            this.lblLicState.Size = new System.Drawing.Size(150, 25);
            this.lblLicState.Text = "Plate State";
            this.pnlVeh.Controls.Add(this.c1cboLicState);
            // 
            // c1cboLicState
            // 
            this.c1cboLicState.Name = "c1cboLicState";
            this.c1cboLicState.Location = new System.Drawing.Point(170, 50);
            this.c1cboLicState.Size = new System.Drawing.Size(220, 25);
            this.pnlVeh.Controls.Add(this.lblExpYear);
            // 
            // lblExpYear
            // 
            this.lblExpYear.Name = "lblExpYear";
            this.lblExpYear.Location = new System.Drawing.Point(10, 90);
            this.lblExpYear.Size = new System.Drawing.Size(150, 25);
            this.lblExpYear.Text = "Exp. Year";
            this.pnlVeh.Controls.Add(this.c1txtExpYear);
            // 
            // c1txtExpYear
            // 
            this.c1txtExpYear.Name = "c1txtExpYear";
            this.c1txtExpYear.Location = new System.Drawing.Point(170, 90);
            this.c1txtExpYear.Size = new System.Drawing.Size(220, 25);
            this.pnlVeh.Controls.Add(this.lblVehType);
            // 
            // lblVehType
            // 
            this.lblVehType.Name = "lblVehType";
            this.lblVehType.Location = new System.Drawing.Point(10, 130);
            this.lblVehType.Size = new System.Drawing.Size(150, 25);
            this.lblVehType.Text = "Vehicle Type";
            this.pnlVeh.Controls.Add(this.c1cboVehType);
            // 
            // c1cboVehType
            // 
            this.c1cboVehType.Name = "c1cboVehType";
            this.c1cboVehType.Location = new System.Drawing.Point(170, 130);
            this.c1cboVehType.Size = new System.Drawing.Size(220, 25);
            this.pnlVeh.Controls.Add(this.chkLicVcinPURC);
            // 
            // chkLicVcinPURC
            // 
            this.chkLicVcinPURC.Name = "chkLicVcinPURC";
            this.chkLicVcinPURC.Location = new System.Drawing.Point(10, 170);
            this.chkLicVcinPURC.Size = new System.Drawing.Size(120, 25);
            this.chkLicVcinPURC.Text = "PUR/C";
            this.pnlVeh.Controls.Add(this.label8);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(10, 210);
            this.label8.Size = new System.Drawing.Size(640, 25);
            this.label8.Text = "-- OR --";
            this.pnlVeh.Controls.Add(this.lblVin);
            // 
            // lblVin
            // 
            this.lblVin.Name = "lblVin";
            this.lblVin.Location = new System.Drawing.Point(10, 250);
            this.lblVin.Size = new System.Drawing.Size(150, 25);
            this.lblVin.Text = "VIN";
            this.pnlVeh.Controls.Add(this.txtVin);
            // 
            // txtVin
            // 
            this.txtVin.Name = "txtVin";
            this.txtVin.Location = new System.Drawing.Point(170, 250);
            this.txtVin.Size = new System.Drawing.Size(220, 25);
            this.pnlVeh.Controls.Add(this.lblVinState);
            // 
            // lblVinState
            // 
            this.lblVinState.Name = "lblVinState";
            this.lblVinState.Location = new System.Drawing.Point(10, 290);
            this.lblVinState.Size = new System.Drawing.Size(150, 25);
            this.lblVinState.Text = "VIN State";
            this.pnlVeh.Controls.Add(this.c1cboVinState);
            // 
            // c1cboVinState
            // 
            this.c1cboVinState.Name = "c1cboVinState";
            this.c1cboVinState.Location = new System.Drawing.Point(170, 290);
            this.c1cboVinState.Size = new System.Drawing.Size(220, 25);
            this.pnlVeh.Controls.Add(this.chkVinVcinPURC);
            // 
            // chkVinVcinPURC
            // 
            this.chkVinVcinPURC.Name = "chkVinVcinPURC";
            this.chkVinVcinPURC.Location = new System.Drawing.Point(10, 330);
            this.chkVinVcinPURC.Size = new System.Drawing.Size(120, 25);
            this.chkVinVcinPURC.Text = "PUR/C";
            this.pnlVeh.Controls.Add(this.label9);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(10, 370);
            this.label9.Size = new System.Drawing.Size(640, 25);
            this.pnlVeh.Controls.Add(this.cmdVihSubmit);
            // 
            // cmdVihSubmit
            // 
            this.cmdVihSubmit.Name = "cmdVihSubmit";
            this.cmdVihSubmit.Location = new System.Drawing.Point(10, 410);
            this.cmdVihSubmit.Size = new System.Drawing.Size(110, 35);
            this.cmdVihSubmit.Text = "Submit";
            this.pnlVeh.Controls.Add(this.cmdVihSubmitClear);
            // 
            // cmdVihSubmitClear
            // 
            this.cmdVihSubmitClear.Name = "cmdVihSubmitClear";
            this.cmdVihSubmitClear.Location = new System.Drawing.Point(130, 410);
            this.cmdVihSubmitClear.Size = new System.Drawing.Size(110, 35);
            this.cmdVihSubmitClear.Text = "Submit/Clear";
            this.pnlVeh.Controls.Add(this.cmdVihClear);
            // 
            // cmdVihClear
            // 
            this.cmdVihClear.Name = "cmdVihClear";
            this.cmdVihClear.Location = new System.Drawing.Point(250, 410);
            this.cmdVihClear.Size = new System.Drawing.Size(110, 35);
            this.cmdVihClear.Text = "Clear";
            this.pnlVeh.Controls.Add(this.lblVehErrorMsg);
            // 
            // lblVehErrorMsg
            // 
            this.lblVehErrorMsg.Name = "lblVehErrorMsg";
            this.lblVehErrorMsg.Location = new System.Drawing.Point(10, 450);
            this.lblVehErrorMsg.Size = new System.Drawing.Size(640, 25);
            this.lblVehErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.pnlVeh.Controls.Add(this.lblVehQueryQueued);
            // 
            // lblVehQueryQueued
            // 
            this.lblVehQueryQueued.Name = "lblVehQueryQueued";
            this.lblVehQueryQueued.Location = new System.Drawing.Point(10, 490);
            this.lblVehQueryQueued.Size = new System.Drawing.Size(640, 25);
            this.lblVehQueryQueued.ForeColor = System.Drawing.Color.Red;
            this.pnlArticle.Controls.Add(this.lblArticleType);
            // 
            // lblArticleType
            // 
            this.lblArticleType.Name = "lblArticleType";
            this.lblArticleType.Location = new System.Drawing.Point(10, 10);
            this.lblArticleType.Size = new System.Drawing.Size(150, 25);
            this.lblArticleType.Text = "Article Type";
            this.pnlArticle.Controls.Add(this.c1cboArticleType);
            // 
            // c1cboArticleType
            // 
            this.c1cboArticleType.Name = "c1cboArticleType";
            this.c1cboArticleType.Location = new System.Drawing.Point(170, 10);
            this.c1cboArticleType.Size = new System.Drawing.Size(220, 25);
            this.pnlArticle.Controls.Add(this.lblSerialNumber);
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Location = new System.Drawing.Point(10, 50);
            this.lblSerialNumber.Size = new System.Drawing.Size(150, 25);
            this.lblSerialNumber.Text = "Serial Number";
            this.pnlArticle.Controls.Add(this.txtSerialNumber);
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Location = new System.Drawing.Point(170, 50);
            this.txtSerialNumber.Size = new System.Drawing.Size(220, 25);
            this.pnlArticle.Controls.Add(this.lblOwnerAppliedNumber);
            // 
            // lblOwnerAppliedNumber
            // 
            this.lblOwnerAppliedNumber.Name = "lblOwnerAppliedNumber";
            this.lblOwnerAppliedNumber.Location = new System.Drawing.Point(10, 90);
            this.lblOwnerAppliedNumber.Size = new System.Drawing.Size(150, 25);
            this.lblOwnerAppliedNumber.Text = "Owner Applied No.";
            this.pnlArticle.Controls.Add(this.txtOwnerAppliedNumber);
            // 
            // txtOwnerAppliedNumber
            // 
            this.txtOwnerAppliedNumber.Name = "txtOwnerAppliedNumber";
            this.txtOwnerAppliedNumber.Location = new System.Drawing.Point(170, 90);
            this.txtOwnerAppliedNumber.Size = new System.Drawing.Size(220, 25);
            this.pnlArticle.Controls.Add(this.cmdArtSubmit);
            // 
            // cmdArtSubmit
            // 
            this.cmdArtSubmit.Name = "cmdArtSubmit";
            this.cmdArtSubmit.Location = new System.Drawing.Point(10, 130);
            this.cmdArtSubmit.Size = new System.Drawing.Size(110, 35);
            this.cmdArtSubmit.Text = "Submit";
            this.pnlArticle.Controls.Add(this.cmdArtSubmitClear);
            // 
            // cmdArtSubmitClear
            // 
            this.cmdArtSubmitClear.Name = "cmdArtSubmitClear";
            this.cmdArtSubmitClear.Location = new System.Drawing.Point(130, 130);
            this.cmdArtSubmitClear.Size = new System.Drawing.Size(110, 35);
            this.cmdArtSubmitClear.Text = "Submit/Clear";
            this.pnlArticle.Controls.Add(this.cmdArtClear);
            // 
            // cmdArtClear
            // 
            this.cmdArtClear.Name = "cmdArtClear";
            this.cmdArtClear.Location = new System.Drawing.Point(250, 130);
            this.cmdArtClear.Size = new System.Drawing.Size(110, 35);
            this.cmdArtClear.Text = "Clear";
            this.pnlArticle.Controls.Add(this.lblArtErrorMsg);
            // 
            // lblArtErrorMsg
            // 
            this.lblArtErrorMsg.Name = "lblArtErrorMsg";
            this.lblArtErrorMsg.Location = new System.Drawing.Point(10, 170);
            this.lblArtErrorMsg.Size = new System.Drawing.Size(640, 25);
            this.lblArtErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.pnlArticle.Controls.Add(this.lblArtQueryQueued);
            // 
            // lblArtQueryQueued
            // 
            this.lblArtQueryQueued.Name = "lblArtQueryQueued";
            this.lblArtQueryQueued.Location = new System.Drawing.Point(10, 210);
            this.lblArtQueryQueued.Size = new System.Drawing.Size(640, 25);
            this.lblArtQueryQueued.ForeColor = System.Drawing.Color.Red;
            this.pnlGuns.Controls.Add(this.lblGunSerialNumber);
            // 
            // lblGunSerialNumber
            // 
            this.lblGunSerialNumber.Name = "lblGunSerialNumber";
            this.lblGunSerialNumber.Location = new System.Drawing.Point(10, 10);
            this.lblGunSerialNumber.Size = new System.Drawing.Size(150, 25);
            this.lblGunSerialNumber.Text = "Serial Number";
            this.pnlGuns.Controls.Add(this.txtGunSerialNumber);
            // 
            // txtGunSerialNumber
            // 
            this.txtGunSerialNumber.Name = "txtGunSerialNumber";
            this.txtGunSerialNumber.Location = new System.Drawing.Point(170, 10);
            this.txtGunSerialNumber.Size = new System.Drawing.Size(220, 25);
            this.pnlGuns.Controls.Add(this.lblGunMake);
            // 
            // lblGunMake
            // 
            this.lblGunMake.Name = "lblGunMake";
            this.lblGunMake.Location = new System.Drawing.Point(10, 50);
            this.lblGunMake.Size = new System.Drawing.Size(150, 25);
            this.lblGunMake.Text = "Make";
            this.pnlGuns.Controls.Add(this.c1cboGunMake);
            // 
            // c1cboGunMake
            // 
            this.c1cboGunMake.Name = "c1cboGunMake";
            this.c1cboGunMake.Location = new System.Drawing.Point(170, 50);
            this.c1cboGunMake.Size = new System.Drawing.Size(220, 25);
            this.pnlGuns.Controls.Add(this.lblGunCaliber);
            // 
            // lblGunCaliber
            // 
            this.lblGunCaliber.Name = "lblGunCaliber";
            this.lblGunCaliber.Location = new System.Drawing.Point(10, 90);
            this.lblGunCaliber.Size = new System.Drawing.Size(150, 25);
            this.lblGunCaliber.Text = "Caliber";
            this.pnlGuns.Controls.Add(this.c1cboCaliber);
            // 
            // c1cboCaliber
            // 
            this.c1cboCaliber.Name = "c1cboCaliber";
            this.c1cboCaliber.Location = new System.Drawing.Point(170, 90);
            this.c1cboCaliber.Size = new System.Drawing.Size(220, 25);
            this.pnlGuns.Controls.Add(this.cmdGunSubmit);
            // 
            // cmdGunSubmit
            // 
            this.cmdGunSubmit.Name = "cmdGunSubmit";
            this.cmdGunSubmit.Location = new System.Drawing.Point(10, 130);
            this.cmdGunSubmit.Size = new System.Drawing.Size(110, 35);
            this.cmdGunSubmit.Text = "Submit";
            this.pnlGuns.Controls.Add(this.cmdGunClear);
            // 
            // cmdGunClear
            // 
            this.cmdGunClear.Name = "cmdGunClear";
            this.cmdGunClear.Location = new System.Drawing.Point(130, 130);
            this.cmdGunClear.Size = new System.Drawing.Size(110, 35);
            this.cmdGunClear.Text = "Clear";
            this.pnlGuns.Controls.Add(this.lblGunErrorMsg);
            // 
            // lblGunErrorMsg
            // 
            this.lblGunErrorMsg.Name = "lblGunErrorMsg";
            this.lblGunErrorMsg.Location = new System.Drawing.Point(10, 170);
            this.lblGunErrorMsg.Size = new System.Drawing.Size(640, 25);
            this.lblGunErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.pnlGuns.Controls.Add(this.lblGunQueryQueued);
            // 
            // lblGunQueryQueued
            // 
            this.lblGunQueryQueued.Name = "lblGunQueryQueued";
            this.lblGunQueryQueued.Location = new System.Drawing.Point(10, 210);
            this.lblGunQueryQueued.Size = new System.Drawing.Size(640, 25);
            this.lblGunQueryQueued.ForeColor = System.Drawing.Color.Red;
            this.pnlBoat.Controls.Add(this.lblBoatReg);
            // 
            // lblBoatReg
            // 
            this.lblBoatReg.Name = "lblBoatReg";
            this.lblBoatReg.Location = new System.Drawing.Point(10, 10);
            this.lblBoatReg.Size = new System.Drawing.Size(150, 25);
            this.lblBoatReg.Text = "Registration";
            this.pnlBoat.Controls.Add(this.txtBoatRegistration);
            // 
            // txtBoatRegistration
            // 
            this.txtBoatRegistration.Name = "txtBoatRegistration";
            this.txtBoatRegistration.Location = new System.Drawing.Point(170, 10);
            this.txtBoatRegistration.Size = new System.Drawing.Size(220, 25);
            this.pnlBoat.Controls.Add(this.lblBoatHullNumber);
            // 
            // lblBoatHullNumber
            // 
            this.lblBoatHullNumber.Name = "lblBoatHullNumber";
            this.lblBoatHullNumber.Location = new System.Drawing.Point(10, 50);
            this.lblBoatHullNumber.Size = new System.Drawing.Size(150, 25);
            this.lblBoatHullNumber.Text = "Hull Number";
            this.pnlBoat.Controls.Add(this.txtBoatHullNumber);
            // 
            // txtBoatHullNumber
            // 
            this.txtBoatHullNumber.Name = "txtBoatHullNumber";
            this.txtBoatHullNumber.Location = new System.Drawing.Point(170, 50);
            this.txtBoatHullNumber.Size = new System.Drawing.Size(220, 25);
            this.pnlBoat.Controls.Add(this.lblBoatOwnerAppliedNumber);
            // 
            // lblBoatOwnerAppliedNumber
            // 
            this.lblBoatOwnerAppliedNumber.Name = "lblBoatOwnerAppliedNumber";
            this.lblBoatOwnerAppliedNumber.Location = new System.Drawing.Point(10, 90);
            this.lblBoatOwnerAppliedNumber.Size = new System.Drawing.Size(150, 25);
            this.lblBoatOwnerAppliedNumber.Text = "Owner Applied No.";
            this.pnlBoat.Controls.Add(this.txtBoatOwnerAppliedNumber);
            // 
            // txtBoatOwnerAppliedNumber
            // 
            this.txtBoatOwnerAppliedNumber.Name = "txtBoatOwnerAppliedNumber";
            this.txtBoatOwnerAppliedNumber.Location = new System.Drawing.Point(170, 90);
            this.txtBoatOwnerAppliedNumber.Size = new System.Drawing.Size(220, 25);
            this.pnlBoat.Controls.Add(this.lblBoatState);
            // 
            // lblBoatState
            // 
            this.lblBoatState.Name = "lblBoatState";
            this.lblBoatState.Location = new System.Drawing.Point(10, 130);
            this.lblBoatState.Size = new System.Drawing.Size(150, 25);
            this.lblBoatState.Text = "State";
            this.pnlBoat.Controls.Add(this.c1cboBoatState);
            // 
            // c1cboBoatState
            // 
            this.c1cboBoatState.Name = "c1cboBoatState";
            this.c1cboBoatState.Location = new System.Drawing.Point(170, 130);
            this.c1cboBoatState.Size = new System.Drawing.Size(220, 25);
            this.pnlBoat.Controls.Add(this.cmdBoatSubmit);
            // 
            // cmdBoatSubmit
            // 
            this.cmdBoatSubmit.Name = "cmdBoatSubmit";
            this.cmdBoatSubmit.Location = new System.Drawing.Point(10, 170);
            this.cmdBoatSubmit.Size = new System.Drawing.Size(110, 35);
            this.cmdBoatSubmit.Text = "Submit";
            this.pnlBoat.Controls.Add(this.cmdBoatSubmitClear);
            // 
            // cmdBoatSubmitClear
            // 
            this.cmdBoatSubmitClear.Name = "cmdBoatSubmitClear";
            this.cmdBoatSubmitClear.Location = new System.Drawing.Point(130, 170);
            this.cmdBoatSubmitClear.Size = new System.Drawing.Size(110, 35);
            this.cmdBoatSubmitClear.Text = "Submit/Clear";
            this.pnlBoat.Controls.Add(this.cmdBoatClear);
            // 
            // cmdBoatClear
            // 
            this.cmdBoatClear.Name = "cmdBoatClear";
            this.cmdBoatClear.Location = new System.Drawing.Point(250, 170);
            this.cmdBoatClear.Size = new System.Drawing.Size(110, 35);
            this.cmdBoatClear.Text = "Clear";
            this.pnlBoat.Controls.Add(this.lblBoatErrorMsg);
            // 
            // lblBoatErrorMsg
            // 
            this.lblBoatErrorMsg.Name = "lblBoatErrorMsg";
            this.lblBoatErrorMsg.Location = new System.Drawing.Point(10, 210);
            this.lblBoatErrorMsg.Size = new System.Drawing.Size(640, 25);
            this.lblBoatErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.pnlBoat.Controls.Add(this.lblBoatQueryQueued);
            // 
            // lblBoatQueryQueued
            // 
            this.lblBoatQueryQueued.Name = "lblBoatQueryQueued";
            this.lblBoatQueryQueued.Location = new System.Drawing.Point(10, 250);
            this.lblBoatQueryQueued.Size = new System.Drawing.Size(640, 25);
            this.lblBoatQueryQueued.ForeColor = System.Drawing.Color.Red;
            this.panel1.Controls.Add(this.label7);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(10, 10);
            this.label7.Size = new System.Drawing.Size(640, 25);
            this.label7.Text = "Protective order service (MILES)";
            this.panel1.Controls.Add(this.lblPNO);
            // 
            // lblPNO
            // 
            this.lblPNO.Name = "lblPNO";
            this.lblPNO.Location = new System.Drawing.Point(10, 50);
            this.lblPNO.Size = new System.Drawing.Size(150, 25);
            this.lblPNO.Text = "Order Number";
            this.panel1.Controls.Add(this.txtVPO_PNO);
            // 
            // txtVPO_PNO
            // 
            this.txtVPO_PNO.Name = "txtVPO_PNO";
            this.txtVPO_PNO.Location = new System.Drawing.Point(170, 50);
            this.txtVPO_PNO.Size = new System.Drawing.Size(220, 25);
            this.panel1.Controls.Add(this.lblORI);
            // 
            // lblORI
            // 
            this.lblORI.Name = "lblORI";
            this.lblORI.Location = new System.Drawing.Point(10, 90);
            this.lblORI.Size = new System.Drawing.Size(150, 25);
            this.lblORI.Text = "Order ORI";
            this.panel1.Controls.Add(this.txtVPO_ORI);
            // 
            // txtVPO_ORI
            // 
            this.txtVPO_ORI.Name = "txtVPO_ORI";
            this.txtVPO_ORI.Location = new System.Drawing.Point(170, 90);
            this.txtVPO_ORI.Size = new System.Drawing.Size(220, 25);
            this.panel1.Controls.Add(this.lblNAM);
            // 
            // lblNAM
            // 
            this.lblNAM.Name = "lblNAM";
            this.lblNAM.Location = new System.Drawing.Point(10, 130);
            this.lblNAM.Size = new System.Drawing.Size(150, 25);
            this.lblNAM.Text = "Respondent";
            this.panel1.Controls.Add(this.txtVPO_NAM);
            // 
            // txtVPO_NAM
            // 
            this.txtVPO_NAM.Name = "txtVPO_NAM";
            this.txtVPO_NAM.Location = new System.Drawing.Point(170, 130);
            this.txtVPO_NAM.Size = new System.Drawing.Size(220, 25);
            this.panel1.Controls.Add(this.lblONAM);
            // 
            // lblONAM
            // 
            this.lblONAM.Name = "lblONAM";
            this.lblONAM.Location = new System.Drawing.Point(10, 170);
            this.lblONAM.Size = new System.Drawing.Size(150, 25);
            this.lblONAM.Text = "Officer Name";
            this.panel1.Controls.Add(this.txtVPO_ONAM);
            // 
            // txtVPO_ONAM
            // 
            this.txtVPO_ONAM.Name = "txtVPO_ONAM";
            this.txtVPO_ONAM.Location = new System.Drawing.Point(170, 170);
            this.txtVPO_ONAM.Size = new System.Drawing.Size(220, 25);
            this.panel1.Controls.Add(this.lblOID);
            // 
            // lblOID
            // 
            this.lblOID.Name = "lblOID";
            this.lblOID.Location = new System.Drawing.Point(10, 210);
            this.lblOID.Size = new System.Drawing.Size(150, 25);
            this.lblOID.Text = "Officer ID";
            this.panel1.Controls.Add(this.txtVPO_OID);
            // 
            // txtVPO_OID
            // 
            this.txtVPO_OID.Name = "txtVPO_OID";
            this.txtVPO_OID.Location = new System.Drawing.Point(170, 210);
            this.txtVPO_OID.Size = new System.Drawing.Size(220, 25);
            this.panel1.Controls.Add(this.lblOPN);
            // 
            // lblOPN
            // 
            this.lblOPN.Name = "lblOPN";
            this.lblOPN.Location = new System.Drawing.Point(10, 250);
            this.lblOPN.Size = new System.Drawing.Size(150, 25);
            this.lblOPN.Text = "Officer Phone";
            this.panel1.Controls.Add(this.txtVPO_OPN);
            // 
            // txtVPO_OPN
            // 
            this.txtVPO_OPN.Name = "txtVPO_OPN";
            this.txtVPO_OPN.Location = new System.Drawing.Point(170, 250);
            this.txtVPO_OPN.Size = new System.Drawing.Size(220, 25);
            this.panel1.Controls.Add(this.label1);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(10, 290);
            this.label1.Size = new System.Drawing.Size(150, 25);
            this.label1.Text = "Service ORI";
            this.panel1.Controls.Add(this.txtVPO_SRI);
            // 
            // txtVPO_SRI
            // 
            this.txtVPO_SRI.Name = "txtVPO_SRI";
            this.txtVPO_SRI.Location = new System.Drawing.Point(170, 290);
            this.txtVPO_SRI.Size = new System.Drawing.Size(220, 25);
            this.panel1.Controls.Add(this.lblSVD);
            // 
            // lblSVD
            // 
            this.lblSVD.Name = "lblSVD";
            this.lblSVD.Location = new System.Drawing.Point(10, 330);
            this.lblSVD.Size = new System.Drawing.Size(150, 25);
            this.lblSVD.Text = "Service Date";
            this.panel1.Controls.Add(this.dtVPO_SVD);
            // 
            // dtVPO_SVD
            // 
            this.dtVPO_SVD.Name = "dtVPO_SVD";
            this.dtVPO_SVD.Location = new System.Drawing.Point(170, 330);
            this.dtVPO_SVD.Size = new System.Drawing.Size(220, 25);
            this.panel1.Controls.Add(this.cmdVPOSubmit);
            // 
            // cmdVPOSubmit
            // 
            this.cmdVPOSubmit.Name = "cmdVPOSubmit";
            this.cmdVPOSubmit.Location = new System.Drawing.Point(10, 370);
            this.cmdVPOSubmit.Size = new System.Drawing.Size(110, 35);
            this.cmdVPOSubmit.Text = "Submit";
            this.panel1.Controls.Add(this.cmdVPOClear);
            // 
            // cmdVPOClear
            // 
            this.cmdVPOClear.Name = "cmdVPOClear";
            this.cmdVPOClear.Location = new System.Drawing.Point(130, 370);
            this.cmdVPOClear.Size = new System.Drawing.Size(110, 35);
            this.cmdVPOClear.Text = "Clear";
            this.panel1.Controls.Add(this.lblVPOMessage);
            // 
            // lblVPOMessage
            // 
            this.lblVPOMessage.Name = "lblVPOMessage";
            this.lblVPOMessage.Location = new System.Drawing.Point(10, 410);
            this.lblVPOMessage.Size = new System.Drawing.Size(640, 25);
            this.lblVPOMessage.ForeColor = System.Drawing.Color.Red;
            this.grpVcinLogin.Controls.Add(this.label6);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(10, 10);
            this.label6.Size = new System.Drawing.Size(150, 25);
            this.label6.Text = "User ID";
            this.grpVcinLogin.Controls.Add(this.txtVcinUserId);
            // 
            // txtVcinUserId
            // 
            this.txtVcinUserId.Name = "txtVcinUserId";
            this.txtVcinUserId.Location = new System.Drawing.Point(170, 10);
            this.txtVcinUserId.Size = new System.Drawing.Size(220, 25);
            this.grpMilesLogin.Controls.Add(this.lblSystemUserName);
            // 
            // lblSystemUserName
            // 
            this.lblSystemUserName.Name = "lblSystemUserName";
            this.lblSystemUserName.Location = new System.Drawing.Point(10, 10);
            this.lblSystemUserName.Size = new System.Drawing.Size(150, 25);
            this.lblSystemUserName.Text = "User ID";
            this.grpMilesLogin.Controls.Add(this.txtMilesUserId);
            // 
            // txtMilesUserId
            // 
            this.txtMilesUserId.Name = "txtMilesUserId";
            this.txtMilesUserId.Location = new System.Drawing.Point(170, 10);
            this.txtMilesUserId.Size = new System.Drawing.Size(220, 25);
            this.grpMilesLogin.Controls.Add(this.lblMilesPassword);
            // 
            // lblMilesPassword
            // 
            this.lblMilesPassword.Name = "lblMilesPassword";
            this.lblMilesPassword.Location = new System.Drawing.Point(10, 50);
            this.lblMilesPassword.Size = new System.Drawing.Size(150, 25);
            this.lblMilesPassword.Text = "Password";
            this.grpMilesLogin.Controls.Add(this.txtMilesPassword);
            // 
            // txtMilesPassword
            // 
            this.txtMilesPassword.Name = "txtMilesPassword";
            this.txtMilesPassword.Location = new System.Drawing.Point(170, 50);
            this.txtMilesPassword.Size = new System.Drawing.Size(220, 25);
            this.txtMilesPassword.PasswordChar = '*';
            this.grpMilesLogin.Controls.Add(this.lblSystemORIq);
            // 
            // lblSystemORIq
            // 
            this.lblSystemORIq.Name = "lblSystemORIq";
            this.lblSystemORIq.Location = new System.Drawing.Point(10, 90);
            this.lblSystemORIq.Size = new System.Drawing.Size(150, 25);
            this.lblSystemORIq.Text = "ORI";
            this.grpMilesLogin.Controls.Add(this.c1cboMilesOri);
            // 
            // c1cboMilesOri
            // 
            this.c1cboMilesOri.Name = "c1cboMilesOri";
            this.c1cboMilesOri.Location = new System.Drawing.Point(170, 90);
            this.c1cboMilesOri.Size = new System.Drawing.Size(220, 25);
            this.grpMilesLogin.Controls.Add(this.label3);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(10, 130);
            this.label3.Size = new System.Drawing.Size(150, 25);
            this.label3.Text = "Terminal ORI";
            this.grpMilesLogin.Controls.Add(this.txtMilesOri);
            // 
            // txtMilesOri
            // 
            this.txtMilesOri.Name = "txtMilesOri";
            this.txtMilesOri.Location = new System.Drawing.Point(170, 130);
            this.txtMilesOri.Size = new System.Drawing.Size(220, 25);
            this.grpWalesLogin.Controls.Add(this.label4);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(10, 10);
            this.label4.Size = new System.Drawing.Size(150, 25);
            this.label4.Text = "User ID";
            this.grpWalesLogin.Controls.Add(this.txtWalesUserId);
            // 
            // txtWalesUserId
            // 
            this.txtWalesUserId.Name = "txtWalesUserId";
            this.txtWalesUserId.Location = new System.Drawing.Point(170, 10);
            this.txtWalesUserId.Size = new System.Drawing.Size(220, 25);
            this.grpWalesLogin.Controls.Add(this.label5);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(10, 50);
            this.label5.Size = new System.Drawing.Size(150, 25);
            this.label5.Text = "Password";
            this.grpWalesLogin.Controls.Add(this.txtWalesPassword);
            // 
            // txtWalesPassword
            // 
            this.txtWalesPassword.Name = "txtWalesPassword";
            this.txtWalesPassword.Location = new System.Drawing.Point(170, 50);
            this.txtWalesPassword.Size = new System.Drawing.Size(220, 25);
            this.txtWalesPassword.PasswordChar = '*';
            this.LINXNCRGroupBox.Controls.Add(this.label11);
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(10, 10);
            this.label11.Size = new System.Drawing.Size(150, 25);
            this.label11.Text = "User ID";
            this.LINXNCRGroupBox.Controls.Add(this.linxNCRUserTextBox);
            // 
            // linxNCRUserTextBox
            // 
            this.linxNCRUserTextBox.Name = "linxNCRUserTextBox";
            this.linxNCRUserTextBox.Location = new System.Drawing.Point(170, 10);
            this.linxNCRUserTextBox.Size = new System.Drawing.Size(220, 25);
            this.LINXNCRGroupBox.Controls.Add(this.label12);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(10, 50);
            this.label12.Size = new System.Drawing.Size(150, 25);
            this.label12.Text = "Password";
            this.LINXNCRGroupBox.Controls.Add(this.linxNCRPasswordTextBox);
            // 
            // linxNCRPasswordTextBox
            // 
            this.linxNCRPasswordTextBox.Name = "linxNCRPasswordTextBox";
            this.linxNCRPasswordTextBox.Location = new System.Drawing.Point(170, 50);
            this.linxNCRPasswordTextBox.Size = new System.Drawing.Size(220, 25);
            this.linxNCRPasswordTextBox.PasswordChar = '*';
            this.LINXVAGroupBox.Controls.Add(this.label13);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(10, 10);
            this.label13.Size = new System.Drawing.Size(150, 25);
            this.label13.Text = "User ID";
            this.LINXVAGroupBox.Controls.Add(this.linxVAUserTextBox);
            // 
            // linxVAUserTextBox
            // 
            this.linxVAUserTextBox.Name = "linxVAUserTextBox";
            this.linxVAUserTextBox.Location = new System.Drawing.Point(170, 10);
            this.linxVAUserTextBox.Size = new System.Drawing.Size(220, 25);
            this.LINXVAGroupBox.Controls.Add(this.label14);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(10, 50);
            this.label14.Size = new System.Drawing.Size(150, 25);
            this.label14.Text = "Password";
            this.LINXVAGroupBox.Controls.Add(this.linxVAPasswordTextBox);
            // 
            // linxVAPasswordTextBox
            // 
            this.linxVAPasswordTextBox.Name = "linxVAPasswordTextBox";
            this.linxVAPasswordTextBox.Location = new System.Drawing.Point(170, 50);
            this.linxVAPasswordTextBox.Size = new System.Drawing.Size(220, 25);
            this.linxVAPasswordTextBox.PasswordChar = '*';
            this.btnMaximizeQueryPane.BringToFront();
            this.splitQueryDetails.SplitterDistance = 180;
            this.grdQuerySystems.ColumnInfo = "3,0,0,0,0,130,Columns:0{Name:\"system\";Caption:\"System\";}\t1{Name:\"status\";Caption:\"Status\";}\t2{Name:\"msg\";Caption:\"Message\";}\t";
            this.txtVPO_OPN.EditMask = "000-000-0000";
            this.dtVPO_SVD.EditMask = "00/00/0000";
            this.c1txtExpYear.CustomFormat = "yyyy";
            this.c1txtExpYear.EditMask = "0000";
            this.c1txtExpYear.ErrorInfo.ShowErrorMessage = false;
            this.c1dteDob.ErrorInfo.ShowErrorMessage = false;
            this.cmdPersonSubmitClear.Click += new System.EventHandler(this.cmdPersonSubmitClear_Click);
            this.cmdPersonSubmit.Click += new System.EventHandler(this.cmdPersonSubmit_Click);
            this.cmdVihSubmit.Click += new System.EventHandler(this.cmdVihSubmit_Click);
            this.c1DockTabResults.SelectedIndexChanged += new System.EventHandler(this.c1DockTabResults_SelectedIndexChanged);
            this.cmdVihClear.Click += new System.EventHandler(this.cmdVihClear_Click);
            this.cmdPersonClear.Click += new System.EventHandler(this.cmdPersonClear_Click);
            this.c1txtExpYear.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.c1txtExpYear_ValidationError);
            this.c1txtExpYear.Validated += new System.EventHandler(this.c1txtExpYear_Validated);
            this.c1dteDob.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.c1dteDob_ValidationError);
            this.c1dteDob.Validated += new System.EventHandler(this.c1dteDob_Validated);
            this.c1cboPersonRace.SelectedValueChanged += new System.EventHandler(this.c1cboPersonRace_SelectedValueChanged);
            this.c1cboPersonRace.Close += new System.EventHandler(this.c1cboPersonRace_Close);
            this.c1cboPersonSex.Close += new System.EventHandler(this.c1cboPersonSex_Close);
            this.c1cboPersonSex.SelectedValueChanged += new System.EventHandler(this.c1cboPersonSex_SelectedValueChanged);
            this.cmdVihSubmitClear.Click += new System.EventHandler(this.cmdVihSubmitClear_Click);
            this.c1cboLicState.SelectedValueChanged += new System.EventHandler(this.c1cboLicState_SelectedValueChanged);
            this.c1dteDob.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1dteDob_MouseUp);
            this.c1txtExpYear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1txtExpYear_MouseUp);
            this.cmdLogout.Click += new System.EventHandler(this.cmdLogout_Click);
            this.grdQuerySystems.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdQuerySystems_AfterEdit);
            this.grdQuerySystems.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.grdQuerySystems_ValidateEdit);
            this.c1DtpResultsDetails.Click += new System.EventHandler(this.c1DtpResultsDetails_Click);
            this.c1DtpResultsResults.Click += new System.EventHandler(this.c1DtpResultsResults_Click);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            this.txtFirstName.TextChanged += new System.EventHandler(this.txtFirstName_TextChanged);
            this.txtLicPlate.TextChanged += new System.EventHandler(this.txtLicPlate_TextChanged);
            this.txtFirstName.Leave += new System.EventHandler(this.txtFirstName_Leave);
            this.txtLicPlate.Leave += new System.EventHandler(this.txtLicPlate_Leave);
            this.txtOln.Leave += new System.EventHandler(this.txtOln_Leave);
            this.txtVin.Leave += new System.EventHandler(this.txtVin_Leave);
            this.c1cboMilesOri.SelectedValueChanged += new System.EventHandler(this.c1cboMilesOri_SelectedValueChanged);
            this.cmdArtSubmitClear.Click += new System.EventHandler(this.cmdArtSubmitClear_Click);
            this.cmdArtClear.Click += new System.EventHandler(this.cmdArtClear_Click);
            this.cmdArtSubmit.Click += new System.EventHandler(this.cmdArtSubmit_Click);
            this.cmdBoatSubmitClear.Click += new System.EventHandler(this.cmdBoatSubmitClear_Click);
            this.cmdBoatClear.Click += new System.EventHandler(this.cmdBoatClear_Click);
            this.cmdBoatSubmit.Click += new System.EventHandler(this.cmdBoatSubmit_Click);
            this.cmdGunSubmit.Click += new System.EventHandler(this.cmdGunSubmit_Click);
            this.cmdGunClear.Click += new System.EventHandler(this.cmdGunClear_Click);
            this.txtSerialNumber.Leave += new System.EventHandler(this.txtSerialNumber_Leave);
            this.txtOwnerAppliedNumber.Leave += new System.EventHandler(this.txtOwnerAppliedNumber_Leave);
            this.txtGunSerialNumber.Leave += new System.EventHandler(this.txtGunSerialNumber_Leave);
            this.txtBoatRegistration.Leave += new System.EventHandler(this.txtBoatRegistration_Leave);
            this.txtBoatHullNumber.Leave += new System.EventHandler(this.txtBoatHullNumber_Leave);
            this.txtBoatOwnerAppliedNumber.Leave += new System.EventHandler(this.txtBoatOwnerAppliedNumber_Leave);
            this.c1DtpSubArticle.SelectedIndexChanged += new System.EventHandler(this.c1DtpSubArticle_SelectedIndexChanged);
            this.cmdClearResults.Click += new System.EventHandler(this.cmdClearResults_Click);
            this.cmdFilterShowHide.Click += new System.EventHandler(this.cmdFilterShowHide_Click);
            this.splitQueryDetails.Paint += new System.Windows.Forms.PaintEventHandler(this.splitQueryDetails_Paint);
            this.splitQueryDetails.DoubleClick += new System.EventHandler(this.splitQueryDetails_DoubleClick);
            this.txtVPO_OPN.ValidationError += new C1.Win.C1Input.ValidationErrorEventHandler(this.MaskBox_ValidationError);
            this.cmdVPOSubmit.Click += new System.EventHandler(this.cmdVPOSubmit_Click);
            this.cmdVPOClear.Click += new System.EventHandler(this.cmdVPOClear_Click);
            this.c1DtpVPO.TabVisibleChanged += new System.EventHandler(this.c1DtpVPO_TabVisibleChanged);
            this.c1grdFilterItems.SelChange += new System.EventHandler(this.c1grdFilterItems_SelChange);
            this.Load += new System.EventHandler(this.frmQuery_Load);
            this.c1DockTabQuery.SelectedIndexChanged += new System.EventHandler(this.c1DockTabQuery_SelectedIndexChanged);
            this.grdQuerySystems.Click += new System.EventHandler(this.grdQuerySystems_Click);
            this.grdQuerySystems.SelChange += new System.EventHandler(this.grdQuerySystems_SelChange);
            this.cmdLogin.Click += new System.EventHandler(this.cmdLogin_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmQuery_KeyDown);
            this.btnMaximizeQueryPane.Click += new System.EventHandler(this.btnMaximizeQueryPane_Click);
            this.btnMaximizeQueryPane.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnMaximizeQueryPane_PreviewKeyDown);
            this.linxVAUserTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.linxVAUserTextBox_KeyPress);
            this.linxVAPasswordTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.linxVAPasswordTextBox_KeyPress);
            this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            this.c1grdFilterItems.Click += new System.EventHandler(this.c1grdFilterItems_Click);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // frmQuery
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
            this.ClientSize = new System.Drawing.Size(714, 700);
            this.KeyPreview = true;
            this.Name = "frmQuery";
            this.Text = "Query";
        }
        #endregion

        private void InitializeErrorProviders()
        {
            licensePlateErrorProvider = new ErrorProvider();
            licensePlateErrorProvider.SetIconAlignment(this.txtLicPlate, ErrorIconAlignment.MiddleRight);
            licensePlateErrorProvider.SetIconPadding(this.txtLicPlate, 5);
            licensePlateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            licenseStateErrorProvider = new ErrorProvider();
            licenseStateErrorProvider.SetIconAlignment(this.c1cboLicState, ErrorIconAlignment.MiddleRight);
            licenseStateErrorProvider.SetIconPadding(this.c1cboLicState, 5);
            licenseStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            expYearErrorProvider = new ErrorProvider();
            expYearErrorProvider.SetIconAlignment(this.c1txtExpYear, ErrorIconAlignment.MiddleRight);
            expYearErrorProvider.SetIconPadding(this.c1txtExpYear, 5);
            expYearErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            vehicleTypeErrorProvider = new ErrorProvider();
            vehicleTypeErrorProvider.SetIconAlignment(this.c1cboVehType, ErrorIconAlignment.MiddleRight);
            vehicleTypeErrorProvider.SetIconPadding(this.c1cboVehType, 5);
            vehicleTypeErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            vinErrorProvider = new ErrorProvider();
            vinErrorProvider.SetIconAlignment(this.txtVin, ErrorIconAlignment.MiddleRight);
            vinErrorProvider.SetIconPadding(this.txtVin, 5);
            vinErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            vinStateErrorProvider = new ErrorProvider();
            vinStateErrorProvider.SetIconAlignment(this.c1cboVinState, ErrorIconAlignment.MiddleRight);
            vinStateErrorProvider.SetIconPadding(this.c1cboVinState, 5);
            vinStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            olnErrorProvider = new ErrorProvider();
            olnErrorProvider.SetIconAlignment(this.txtOln, ErrorIconAlignment.MiddleRight);
            olnErrorProvider.SetIconPadding(this.txtOln, 5);
            olnErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            olnStateErrorProvider = new ErrorProvider();
            olnStateErrorProvider.SetIconAlignment(this.c1cboOlnState, ErrorIconAlignment.MiddleRight);
            olnStateErrorProvider.SetIconPadding(this.c1cboOlnState, 5);
            olnStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            firstNameErrorProvider = new ErrorProvider();
            firstNameErrorProvider.SetIconAlignment(this.txtFirstName, ErrorIconAlignment.MiddleRight);
            firstNameErrorProvider.SetIconPadding(this.txtFirstName, 5);
            firstNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            lastNameErrorProvider = new ErrorProvider();
            lastNameErrorProvider.SetIconAlignment(this.txtLastName, ErrorIconAlignment.MiddleRight);
            lastNameErrorProvider.SetIconPadding(this.txtLastName, 5);
            lastNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            dobErrorProvider = new ErrorProvider();
            dobErrorProvider.SetIconAlignment(this.c1dteDob, ErrorIconAlignment.MiddleRight);
            dobErrorProvider.SetIconPadding(this.c1dteDob, 5);
            dobErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            personSexErrorProvider = new ErrorProvider();
            personSexErrorProvider.SetIconAlignment(this.c1cboPersonSex, ErrorIconAlignment.MiddleRight);
            personSexErrorProvider.SetIconPadding(this.c1cboPersonSex, 5);
            personSexErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            personRaceErrorProvider = new ErrorProvider();
            personRaceErrorProvider.SetIconAlignment(this.c1cboPersonRace, ErrorIconAlignment.MiddleRight);
            personRaceErrorProvider.SetIconPadding(this.c1cboPersonRace, 5);
            personRaceErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            personStateErrorProvider = new ErrorProvider();
            personStateErrorProvider.SetIconAlignment(this.c1cboPersonState, ErrorIconAlignment.MiddleRight);
            personStateErrorProvider.SetIconPadding(this.c1cboPersonState, 5);
            personStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            articleTypeErrorProvider = new ErrorProvider();
            articleTypeErrorProvider.SetIconAlignment(this.c1cboArticleType, ErrorIconAlignment.MiddleRight);
            articleTypeErrorProvider.SetIconPadding(this.c1cboArticleType, 5);
            articleTypeErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            serialNumberErrorProvider = new ErrorProvider();
            serialNumberErrorProvider.SetIconAlignment(this.txtSerialNumber, ErrorIconAlignment.MiddleRight);
            serialNumberErrorProvider.SetIconPadding(this.txtSerialNumber, 5);
            serialNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            gunSerialNumberErrorProvider = new ErrorProvider();
            gunSerialNumberErrorProvider.SetIconAlignment(this.txtGunSerialNumber, ErrorIconAlignment.MiddleRight);
            gunSerialNumberErrorProvider.SetIconPadding(this.txtGunSerialNumber, 5);
            gunSerialNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            manufacturerErrorProvider = new ErrorProvider();
            manufacturerErrorProvider.SetIconAlignment(this.c1cboGunMake, ErrorIconAlignment.MiddleRight);
            manufacturerErrorProvider.SetIconPadding(this.c1cboGunMake, 5);
            manufacturerErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            caliberErrorProvider = new ErrorProvider();
            caliberErrorProvider.SetIconAlignment(this.c1cboCaliber, ErrorIconAlignment.MiddleRight);
            caliberErrorProvider.SetIconPadding(this.c1cboCaliber, 5);
            caliberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            boatHullNumberErrorProvider = new ErrorProvider();
            boatHullNumberErrorProvider.SetIconAlignment(this.txtBoatHullNumber, ErrorIconAlignment.MiddleRight);
            boatHullNumberErrorProvider.SetIconPadding(this.txtBoatHullNumber, 5);
            boatHullNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            boatRegistrationErrorProvider = new ErrorProvider();
            boatRegistrationErrorProvider.SetIconAlignment(this.txtBoatRegistration, ErrorIconAlignment.MiddleRight);
            boatRegistrationErrorProvider.SetIconPadding(this.txtBoatRegistration, 5);
            boatRegistrationErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            boatOwnerAppliedNumberErrorProvider = new ErrorProvider();
            boatOwnerAppliedNumberErrorProvider.SetIconAlignment(this.txtBoatOwnerAppliedNumber, ErrorIconAlignment.MiddleRight);
            boatOwnerAppliedNumberErrorProvider.SetIconPadding(this.txtBoatOwnerAppliedNumber, 5);
            boatOwnerAppliedNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            ownerAppliedNumberErrorProvider = new ErrorProvider();
            ownerAppliedNumberErrorProvider.SetIconAlignment(this.txtOwnerAppliedNumber, ErrorIconAlignment.MiddleRight);
            ownerAppliedNumberErrorProvider.SetIconPadding(this.txtOwnerAppliedNumber, 5);
            ownerAppliedNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            boatStateErrorProvider = new ErrorProvider();
            boatStateErrorProvider.SetIconAlignment(this.c1cboBoatState, ErrorIconAlignment.MiddleRight);
            boatStateErrorProvider.SetIconPadding(this.c1cboBoatState, 5);
            boatStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            InitializeVPOTextBoxErrorProviders(ref vpoPNOFieldErrorProvider, ref txtVPO_PNO);
            InitializeVPOTextBoxErrorProviders(ref vpoORIFieldErrorProvider, ref txtVPO_ORI);
            InitializeVPOTextBoxErrorProviders(ref vpoNAMFieldErrorProvider, ref txtVPO_NAM);
            InitializeVPOTextBoxErrorProviders(ref vpoONAMFieldErrorProvider, ref txtVPO_ONAM);
            InitializeVPOTextBoxErrorProviders(ref vpoSRIFieldErrorProvider, ref txtVPO_SRI);
            InitializeVPOTextBoxErrorProviders(ref vpoOIDFieldErrorProvider, ref txtVPO_OID);

            vpoOPNFieldErrorProvider = new ErrorProvider();
            vpoOPNFieldErrorProvider.SetIconAlignment(this.txtVPO_OPN, ErrorIconAlignment.MiddleRight);
            vpoOPNFieldErrorProvider.SetIconPadding(this.txtVPO_OPN, 5);
            vpoOPNFieldErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            vpoSVDFieldErrorProvider = new ErrorProvider();
            vpoSVDFieldErrorProvider.SetIconAlignment(this.dtVPO_SVD, ErrorIconAlignment.MiddleRight);
            vpoSVDFieldErrorProvider.SetIconPadding(this.dtVPO_SVD, 5);
            vpoSVDFieldErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        private void InitializeVPOTextBoxErrorProviders(ref ErrorProvider vpoFieldErrorProvider, ref System.Windows.Forms.TextBox txtVPOTextBox)
        {
            vpoFieldErrorProvider = new ErrorProvider();
            vpoFieldErrorProvider.SetIconAlignment(txtVPOTextBox, ErrorIconAlignment.MiddleRight);
            vpoFieldErrorProvider.SetIconPadding(txtVPOTextBox, 5);
            vpoFieldErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        private void ClearAllErrorProviders()
        {
            ClearPersonErrorProviders();
            ClearVehicleErrorProviders();
            ClearArticleErrorProviders();
            ClearGunErrorProviders();
            ClearBoatErrorProviders();
        }

        private void ClearPersonErrorProviders()
        {
            this.lblPersonErrorMsg.Text = "";
            olnErrorProvider.SetError(this.txtOln, "");
            olnStateErrorProvider.SetError(this.c1cboOlnState, "");
            firstNameErrorProvider.SetError(this.txtFirstName, "");
            lastNameErrorProvider.SetError(this.txtLastName, "");
            dobErrorProvider.SetError(this.c1dteDob, "");
            personSexErrorProvider.SetError(this.c1cboPersonSex, "");
            personRaceErrorProvider.SetError(this.c1cboPersonRace, "");
            personStateErrorProvider.SetError(this.c1cboPersonState, "");
        }

        private void ClearVehicleErrorProviders()
        {
            this.lblVehErrorMsg.Text = "";
            licensePlateErrorProvider.SetError(this.txtLicPlate, "");
            licenseStateErrorProvider.SetError(this.c1cboLicState, "");
            expYearErrorProvider.SetError(this.c1txtExpYear, "");
            vehicleTypeErrorProvider.SetError(this.c1cboVehType, "");
            vinErrorProvider.SetError(this.txtVin, "");
            vinStateErrorProvider.SetError(this.c1cboVinState, "");
        }

        private void ClearGunErrorProviders()
        {
            this.lblGunErrorMsg.Text = "";
            gunSerialNumberErrorProvider.SetError(this.txtGunSerialNumber, "");
            manufacturerErrorProvider.SetError(this.c1cboGunMake, "");
            caliberErrorProvider.SetError(this.c1cboCaliber, "");
        }

        private void ClearArticleErrorProviders()
        {
            this.lblArtErrorMsg.Text = "";
            articleTypeErrorProvider.SetError(this.c1cboArticleType, "");
            serialNumberErrorProvider.SetError(this.txtSerialNumber, "");
            ownerAppliedNumberErrorProvider.SetError(this.txtOwnerAppliedNumber, "");
        }

        private void ClearBoatErrorProviders()
        {
            this.lblBoatErrorMsg.Text = "";
            boatHullNumberErrorProvider.SetError(this.txtBoatHullNumber, "");
            boatRegistrationErrorProvider.SetError(this.txtBoatRegistration, "");
            boatOwnerAppliedNumberErrorProvider.SetError(this.txtBoatOwnerAppliedNumber, "");
            boatStateErrorProvider.SetError(this.c1cboBoatState, "");
        }



    }
}
