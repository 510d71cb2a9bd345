/*
 * Hosts the administration screen: a docked tab control whose Tasks page offers one button per
 * admin task, enabled according to the current user's security level from CommonTasksManager.
 * Clicking a task button checks the level, disables that button and opens a tab page for the task.
 * An already open page with the same AdminTaskId is reused; otherwise a page is built from a
 * temporary frmAdminPane and moved into this form's tabs. Selecting the Tasks tab again closes
 * every task page, hides the profile page and re-runs enableButtons. A separate Admin Profile page
 * queues a WIGetAdminProfile work item and appends its result or failure as text to a report box,
 * and the whole form can be printed as a scaled bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.common;
using org.fentetix.client.directory.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.ws.UserAdminAPI;

using System.Reflection;
using log4net;
using System.Drawing.Printing;

using C1.Win.C1Command;

namespace org.fentetix.client.admin
{
	/// <summary>
	/// Summary description for frmAdmin.
	/// </summary>
	public class frmAdmin : frmWorkPane
	{
        /// <summary>
        /// Holds the fixed Tasks and Admin Profile pages, plus any task pages that
        /// OpenAdminTaskPage adds at run time; pages are matched by their Name.
        /// </summary>
        private C1DockingTab c1DockTabAdmin;
        private C1DockingTabPage c1dtpAdminTasks;
        private GraphicalButton cmdUserAdministrationTask;
        private GraphicalButton cmdResetPasswordTask;
        private CustomToolTip toolTip;
        private GraphicalButton cmdCreateUserTask;
        private GraphicalButton cmdAdminProfileTask;
        private C1DockingTabPage c1dtpGetAdminProfile;
        private Panel panel7;
        private Label label5;
        private Label label25;
        private Label label41;
        private GraphicalButton graphicalButton1;
        private Label label42;
        private GraphicalButton graphicalButton2;
        private Label label43;
        private GraphicalButton graphicalButton3;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private Label label49;
        private Label label50;
        private Label label51;
        private Label label52;
        private Label label53;
        private TextBox textBox1;
        private Label label54;
        private Label label55;
        private Label label56;
        private Panel pnlAdminProfile;
        private GraphicalButton cmdClearAdminProfile;
        private TextBox txtAdminProfileReport;
        private GraphicalButton cmdGetAdminProfile;
        private TextBox txtAdminProfUserID;
        private Label label58;
        private Label label57;
        /// <summary>
        /// Placed at the same spot as label57, so BringToFront and SendToBack decide which of the
        /// two labels the user sees.
        /// </summary>
        private Label lblAdminProfileError;
        private GraphicalButton cmdGroupAdministrationTask;
        private Label lblNotAdmin;
        private GraphicalButton cmdUnitAdministrationTask;
        private GraphicalButton cmdSkillAdministrationTask;
        private GraphicalButton cmdIncidentTypeAdministrationTask;
        private Label lblNotSysAdmin;
        private GraphicalButton cmdAgencyAdministrationTask;
        private GraphicalButton cmdLateHitButton;
        private GraphicalButton cmdMessagesButton;
        private object myLockObject = new object();

        /// <summary>
        /// The logger is named after the declaring type, found by reflection instead of being
        /// written out by hand.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used by the designer; unlike the public constructor, it leaves the Admin Profile tab
        /// visible.
        /// </summary>
        private frmAdmin()
            : base(false, false, false, false, false)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        public frmAdmin(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog)
            : base(doZOrder, showInTaskBar, isDocked, isModalDialog, false)
        {
            InitializeComponent();
            // The profile page stays hidden until cmdAdminProfileTask_Click shows it, and it is
            // hidden again whenever the Tasks tab is reselected.
            c1dtpGetAdminProfile.TabVisible = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }



        //###########################################################################################
        #region Windows Form Designer generated code
        /// <summary>
        /// DO NOT MODIFY Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.c1DockTabAdmin = new C1.Win.C1Command.C1DockingTab();
            this.c1dtpAdminTasks = new C1.Win.C1Command.C1DockingTabPage();
            this.cmdMessagesButton = new org.fentetix.client.gui.GraphicalButton();
            this.cmdLateHitButton = new org.fentetix.client.gui.GraphicalButton();
            this.cmdAgencyAdministrationTask = new org.fentetix.client.gui.GraphicalButton();
            this.lblNotSysAdmin = new System.Windows.Forms.Label();
            this.cmdSkillAdministrationTask = new org.fentetix.client.gui.GraphicalButton();
            this.cmdIncidentTypeAdministrationTask = new org.fentetix.client.gui.GraphicalButton();
            this.cmdUnitAdministrationTask = new org.fentetix.client.gui.GraphicalButton();
            this.lblNotAdmin = new System.Windows.Forms.Label();
            this.cmdGroupAdministrationTask = new org.fentetix.client.gui.GraphicalButton();
            this.cmdAdminProfileTask = new org.fentetix.client.gui.GraphicalButton();
            this.cmdCreateUserTask = new org.fentetix.client.gui.GraphicalButton();
            this.cmdUserAdministrationTask = new org.fentetix.client.gui.GraphicalButton();
            this.cmdResetPasswordTask = new org.fentetix.client.gui.GraphicalButton();
            this.c1dtpGetAdminProfile = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlAdminProfile = new System.Windows.Forms.Panel();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.cmdClearAdminProfile = new org.fentetix.client.gui.GraphicalButton();
            this.txtAdminProfileReport = new System.Windows.Forms.TextBox();
            this.cmdGetAdminProfile = new org.fentetix.client.gui.GraphicalButton();
            this.txtAdminProfUserID = new System.Windows.Forms.TextBox();
            this.lblAdminProfileError = new System.Windows.Forms.Label();
            this.toolTip = new org.fentetix.client.gui.CustomToolTip();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.graphicalButton1 = new org.fentetix.client.gui.GraphicalButton();
            this.label42 = new System.Windows.Forms.Label();
            this.graphicalButton2 = new org.fentetix.client.gui.GraphicalButton();
            this.label43 = new System.Windows.Forms.Label();
            this.graphicalButton3 = new org.fentetix.client.gui.GraphicalButton();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockTabAdmin)).BeginInit();
            this.c1DockTabAdmin.SuspendLayout();
            this.c1dtpAdminTasks.SuspendLayout();
            this.c1dtpGetAdminProfile.SuspendLayout();
            this.pnlAdminProfile.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1DockTabAdmin
            // 
            this.c1DockTabAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.c1DockTabAdmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c1DockTabAdmin.Controls.Add(this.c1dtpAdminTasks);
            this.c1DockTabAdmin.Controls.Add(this.c1dtpGetAdminProfile);
            this.c1DockTabAdmin.Location = new System.Drawing.Point(2, 2);
            this.c1DockTabAdmin.Name = "c1DockTabAdmin";
            this.c1DockTabAdmin.SelectedIndex = 8;
            this.c1DockTabAdmin.Size = new System.Drawing.Size(521, 675);
            this.c1DockTabAdmin.TabIndex = 0;
            this.c1DockTabAdmin.SelectedIndexChanged += new System.EventHandler(this.c1DockTabAdmin_SelectedIndexChanged);
            // 
            // c1dtpAdminTasks
            // 
            this.c1dtpAdminTasks.Controls.Add(this.cmdMessagesButton);
            this.c1dtpAdminTasks.Controls.Add(this.cmdLateHitButton);
            this.c1dtpAdminTasks.Controls.Add(this.cmdAgencyAdministrationTask);
            this.c1dtpAdminTasks.Controls.Add(this.lblNotSysAdmin);
            this.c1dtpAdminTasks.Controls.Add(this.cmdSkillAdministrationTask);
            this.c1dtpAdminTasks.Controls.Add(this.cmdIncidentTypeAdministrationTask);
            this.c1dtpAdminTasks.Controls.Add(this.cmdUnitAdministrationTask);
            this.c1dtpAdminTasks.Controls.Add(this.lblNotAdmin);
            this.c1dtpAdminTasks.Controls.Add(this.cmdGroupAdministrationTask);
            this.c1dtpAdminTasks.Controls.Add(this.cmdAdminProfileTask);
            this.c1dtpAdminTasks.Controls.Add(this.cmdCreateUserTask);
            this.c1dtpAdminTasks.Controls.Add(this.cmdUserAdministrationTask);
            this.c1dtpAdminTasks.Controls.Add(this.cmdResetPasswordTask);
            this.c1dtpAdminTasks.Location = new System.Drawing.Point(1, 34);
            this.c1dtpAdminTasks.Name = "c1dtpAdminTasks";
            this.c1dtpAdminTasks.Size = new System.Drawing.Size(519, 640);
            this.c1dtpAdminTasks.TabIndex = 6;
            this.c1dtpAdminTasks.Text = "Tasks";
            // 
            // cmdMessagesButton
            // 
            this.cmdMessagesButton.AlertColor = System.Drawing.Color.Red;
            this.cmdMessagesButton.AutoClearError = false;
            this.cmdMessagesButton.BackColor = System.Drawing.SystemColors.Control;
            this.cmdMessagesButton.ButtonDownSource = null;
            this.cmdMessagesButton.ButtonHotSource = null;
            this.cmdMessagesButton.ButtonUpSource = null;
            this.cmdMessagesButton.Enabled = false;
            this.cmdMessagesButton.FlashAlert = false;
            this.cmdMessagesButton.FullImageButton = false;
            this.cmdMessagesButton.HotTracking = true;
            this.cmdMessagesButton.Location = new System.Drawing.Point(275, 267);
            this.cmdMessagesButton.Name = "cmdMessagesButton";
            this.cmdMessagesButton.ShowFocusRect = false;
            this.cmdMessagesButton.Size = new System.Drawing.Size(205, 81);
            this.cmdMessagesButton.TabIndex = 12;
            this.cmdMessagesButton.Text = "Messages";
            this.cmdMessagesButton.Click += new System.EventHandler(this.graphicalButton4_Click);
            // 
            // cmdLateHitButton
            // 
            this.cmdLateHitButton.AlertColor = System.Drawing.Color.Red;
            this.cmdLateHitButton.AutoClearError = false;
            this.cmdLateHitButton.BackColor = System.Drawing.SystemColors.Control;
            this.cmdLateHitButton.ButtonDownSource = null;
            this.cmdLateHitButton.ButtonHotSource = null;
            this.cmdLateHitButton.ButtonUpSource = null;
            this.cmdLateHitButton.Enabled = false;
            this.cmdLateHitButton.FlashAlert = false;
            this.cmdLateHitButton.FullImageButton = false;
            this.cmdLateHitButton.HotTracking = true;
            this.cmdLateHitButton.Location = new System.Drawing.Point(37, 267);
            this.cmdLateHitButton.Name = "cmdLateHitButton";
            this.cmdLateHitButton.ShowFocusRect = false;
            this.cmdLateHitButton.Size = new System.Drawing.Size(205, 81);
            this.cmdLateHitButton.TabIndex = 11;
            this.cmdLateHitButton.Text = "Late Hits";
            this.cmdLateHitButton.Click += new System.EventHandler(this.LateHitButton_Click);
            // 
            // cmdAgencyAdministrationTask
            // 
            this.cmdAgencyAdministrationTask.AlertColor = System.Drawing.Color.Red;
            this.cmdAgencyAdministrationTask.AutoClearError = false;
            this.cmdAgencyAdministrationTask.BackColor = System.Drawing.SystemColors.Control;
            this.cmdAgencyAdministrationTask.ButtonDownSource = null;
            this.cmdAgencyAdministrationTask.ButtonHotSource = null;
            this.cmdAgencyAdministrationTask.ButtonUpSource = null;
            this.cmdAgencyAdministrationTask.Enabled = false;
            this.cmdAgencyAdministrationTask.FlashAlert = false;
            this.cmdAgencyAdministrationTask.FullImageButton = false;
            this.cmdAgencyAdministrationTask.HotTracking = true;
            this.cmdAgencyAdministrationTask.Location = new System.Drawing.Point(275, 544);
            this.cmdAgencyAdministrationTask.Name = "cmdAgencyAdministrationTask";
            this.cmdAgencyAdministrationTask.ShowFocusRect = false;
            this.cmdAgencyAdministrationTask.Size = new System.Drawing.Size(207, 81);
            this.cmdAgencyAdministrationTask.TabIndex = 10;
            this.cmdAgencyAdministrationTask.Text = "AgencyAdministration";
            this.cmdAgencyAdministrationTask.Click += new System.EventHandler(this.cmdAgencyAdministrationTask_Click);
            // 
            // lblNotSysAdmin
            // 
            this.lblNotSysAdmin.AutoEllipsis = true;
            this.lblNotSysAdmin.ForeColor = System.Drawing.Color.Red;
            this.lblNotSysAdmin.Location = new System.Drawing.Point(31, 505);
            this.lblNotSysAdmin.Name = "lblNotSysAdmin";
            this.lblNotSysAdmin.Size = new System.Drawing.Size(451, 34);
            this.lblNotSysAdmin.TabIndex = 9;
            this.lblNotSysAdmin.Text = "You do not have System Administrative privileges!";
            this.lblNotSysAdmin.Visible = false;
            // 
            // cmdSkillAdministrationTask
            // 
            this.cmdSkillAdministrationTask.AlertColor = System.Drawing.Color.Red;
            this.cmdSkillAdministrationTask.AutoClearError = false;
            this.cmdSkillAdministrationTask.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSkillAdministrationTask.ButtonDownSource = null;
            this.cmdSkillAdministrationTask.ButtonHotSource = null;
            this.cmdSkillAdministrationTask.ButtonUpSource = null;
            this.cmdSkillAdministrationTask.Enabled = false;
            this.cmdSkillAdministrationTask.FlashAlert = false;
            this.cmdSkillAdministrationTask.FullImageButton = false;
            this.cmdSkillAdministrationTask.HotTracking = true;
            this.cmdSkillAdministrationTask.Location = new System.Drawing.Point(275, 406);
            this.cmdSkillAdministrationTask.Name = "cmdSkillAdministrationTask";
            this.cmdSkillAdministrationTask.ShowFocusRect = false;
            this.cmdSkillAdministrationTask.Size = new System.Drawing.Size(207, 81);
            this.cmdSkillAdministrationTask.TabIndex = 8;
            this.cmdSkillAdministrationTask.Text = "Skill Type Administration";
            this.cmdSkillAdministrationTask.Click += new System.EventHandler(this.cmdSkillAdministrationTask_Click);
            // 
            // cmdIncidentTypeAdministrationTask
            // 
            this.cmdIncidentTypeAdministrationTask.AlertColor = System.Drawing.Color.Red;
            this.cmdIncidentTypeAdministrationTask.AutoClearError = false;
            this.cmdIncidentTypeAdministrationTask.BackColor = System.Drawing.SystemColors.Control;
            this.cmdIncidentTypeAdministrationTask.ButtonDownSource = null;
            this.cmdIncidentTypeAdministrationTask.ButtonHotSource = null;
            this.cmdIncidentTypeAdministrationTask.ButtonUpSource = null;
            this.cmdIncidentTypeAdministrationTask.Enabled = false;
            this.cmdIncidentTypeAdministrationTask.FlashAlert = false;
            this.cmdIncidentTypeAdministrationTask.FullImageButton = false;
            this.cmdIncidentTypeAdministrationTask.HotTracking = true;
            this.cmdIncidentTypeAdministrationTask.Location = new System.Drawing.Point(35, 406);
            this.cmdIncidentTypeAdministrationTask.Name = "cmdIncidentTypeAdministrationTask";
            this.cmdIncidentTypeAdministrationTask.ShowFocusRect = false;
            this.cmdIncidentTypeAdministrationTask.Size = new System.Drawing.Size(207, 81);
            this.cmdIncidentTypeAdministrationTask.TabIndex = 7;
            this.cmdIncidentTypeAdministrationTask.Text = "Incident Type Administration";
            this.cmdIncidentTypeAdministrationTask.Click += new System.EventHandler(this.cmdIncidentTypeAdministrationTask_Click);
            // 
            // cmdUnitAdministrationTask
            // 
            this.cmdUnitAdministrationTask.AlertColor = System.Drawing.Color.Red;
            this.cmdUnitAdministrationTask.AutoClearError = false;
            this.cmdUnitAdministrationTask.BackColor = System.Drawing.SystemColors.Control;
            this.cmdUnitAdministrationTask.ButtonDownSource = null;
            this.cmdUnitAdministrationTask.ButtonHotSource = null;
            this.cmdUnitAdministrationTask.ButtonUpSource = null;
            this.cmdUnitAdministrationTask.Enabled = false;
            this.cmdUnitAdministrationTask.FlashAlert = false;
            this.cmdUnitAdministrationTask.FullImageButton = false;
            this.cmdUnitAdministrationTask.HotTracking = true;
            this.cmdUnitAdministrationTask.Location = new System.Drawing.Point(35, 151);
            this.cmdUnitAdministrationTask.Name = "cmdUnitAdministrationTask";
            this.cmdUnitAdministrationTask.ShowFocusRect = false;
            this.cmdUnitAdministrationTask.Size = new System.Drawing.Size(207, 81);
            this.cmdUnitAdministrationTask.TabIndex = 6;
            this.cmdUnitAdministrationTask.Text = "Unit Administration";
            this.cmdUnitAdministrationTask.Click += new System.EventHandler(this.cmdUnitAdministrationTask_Click);
            // 
            // lblNotAdmin
            // 
            this.lblNotAdmin.AutoEllipsis = true;
            this.lblNotAdmin.ForeColor = System.Drawing.Color.Red;
            this.lblNotAdmin.Location = new System.Drawing.Point(59, 362);
            this.lblNotAdmin.Name = "lblNotAdmin";
            this.lblNotAdmin.Size = new System.Drawing.Size(451, 34);
            this.lblNotAdmin.TabIndex = 5;
            this.lblNotAdmin.Text = "You do not have Administrative privileges!";
            this.lblNotAdmin.Visible = false;
            // 
            // cmdGroupAdministrationTask
            // 
            this.cmdGroupAdministrationTask.AlertColor = System.Drawing.Color.Red;
            this.cmdGroupAdministrationTask.AutoClearError = false;
            this.cmdGroupAdministrationTask.BackColor = System.Drawing.SystemColors.Control;
            this.cmdGroupAdministrationTask.ButtonDownSource = null;
            this.cmdGroupAdministrationTask.ButtonHotSource = null;
            this.cmdGroupAdministrationTask.ButtonUpSource = null;
            this.cmdGroupAdministrationTask.Enabled = false;
            this.cmdGroupAdministrationTask.FlashAlert = false;
            this.cmdGroupAdministrationTask.FullImageButton = false;
            this.cmdGroupAdministrationTask.HotTracking = true;
            this.cmdGroupAdministrationTask.Location = new System.Drawing.Point(275, 151);
            this.cmdGroupAdministrationTask.Name = "cmdGroupAdministrationTask";
            this.cmdGroupAdministrationTask.ShowFocusRect = false;
            this.cmdGroupAdministrationTask.Size = new System.Drawing.Size(207, 81);
            this.cmdGroupAdministrationTask.TabIndex = 4;
            this.cmdGroupAdministrationTask.Text = "Group Administration";
            this.cmdGroupAdministrationTask.Click += new System.EventHandler(this.cmdGroupAdministrationTask_Click);
            // 
            // cmdAdminProfileTask
            // 
            this.cmdAdminProfileTask.AlertColor = System.Drawing.Color.Red;
            this.cmdAdminProfileTask.AutoClearError = false;
            this.cmdAdminProfileTask.BackColor = System.Drawing.SystemColors.Control;
            this.cmdAdminProfileTask.ButtonDownSource = null;
            this.cmdAdminProfileTask.ButtonHotSource = null;
            this.cmdAdminProfileTask.ButtonUpSource = null;
            this.cmdAdminProfileTask.FlashAlert = false;
            this.cmdAdminProfileTask.FullImageButton = false;
            this.cmdAdminProfileTask.HotTracking = true;
            this.cmdAdminProfileTask.Location = new System.Drawing.Point(35, 544);
            this.cmdAdminProfileTask.Name = "cmdAdminProfileTask";
            this.cmdAdminProfileTask.ShowFocusRect = false;
            this.cmdAdminProfileTask.Size = new System.Drawing.Size(207, 81);
            this.cmdAdminProfileTask.TabIndex = 3;
            this.cmdAdminProfileTask.Text = "Get Admin Profile";
            this.cmdAdminProfileTask.Visible = false;
            this.cmdAdminProfileTask.Click += new System.EventHandler(this.cmdAdminProfileTask_Click);
            // 
            // cmdCreateUserTask
            // 
            this.cmdCreateUserTask.AlertColor = System.Drawing.Color.Red;
            this.cmdCreateUserTask.AutoClearError = false;
            this.cmdCreateUserTask.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCreateUserTask.ButtonDownSource = null;
            this.cmdCreateUserTask.ButtonHotSource = null;
            this.cmdCreateUserTask.ButtonUpSource = null;
            this.cmdCreateUserTask.Enabled = false;
            this.cmdCreateUserTask.FlashAlert = false;
            this.cmdCreateUserTask.FullImageButton = false;
            this.cmdCreateUserTask.HotTracking = true;
            this.cmdCreateUserTask.Location = new System.Drawing.Point(275, 41);
            this.cmdCreateUserTask.Name = "cmdCreateUserTask";
            this.cmdCreateUserTask.ShowFocusRect = false;
            this.cmdCreateUserTask.Size = new System.Drawing.Size(207, 81);
            this.cmdCreateUserTask.TabIndex = 2;
            this.cmdCreateUserTask.Text = "Create User";
            this.cmdCreateUserTask.Click += new System.EventHandler(this.cmdCreateUserTask_Click);
            // 
            // cmdUserAdministrationTask
            // 
            this.cmdUserAdministrationTask.AlertColor = System.Drawing.Color.Red;
            this.cmdUserAdministrationTask.AutoClearError = false;
            this.cmdUserAdministrationTask.BackColor = System.Drawing.SystemColors.Control;
            this.cmdUserAdministrationTask.ButtonDownSource = null;
            this.cmdUserAdministrationTask.ButtonHotSource = null;
            this.cmdUserAdministrationTask.ButtonUpSource = null;
            this.cmdUserAdministrationTask.Enabled = false;
            this.cmdUserAdministrationTask.FlashAlert = false;
            this.cmdUserAdministrationTask.FullImageButton = false;
            this.cmdUserAdministrationTask.HotTracking = true;
            this.cmdUserAdministrationTask.Location = new System.Drawing.Point(35, 41);
            this.cmdUserAdministrationTask.Name = "cmdUserAdministrationTask";
            this.cmdUserAdministrationTask.ShowFocusRect = false;
            this.cmdUserAdministrationTask.Size = new System.Drawing.Size(207, 81);
            this.cmdUserAdministrationTask.TabIndex = 1;
            this.cmdUserAdministrationTask.Text = "User Administration";
            this.cmdUserAdministrationTask.Click += new System.EventHandler(this.cmdUserAdministrationTask_Click);
            // 
            // cmdResetPasswordTask
            // 
            this.cmdResetPasswordTask.AlertColor = System.Drawing.Color.Red;
            this.cmdResetPasswordTask.AutoClearError = false;
            this.cmdResetPasswordTask.BackColor = System.Drawing.SystemColors.Control;
            this.cmdResetPasswordTask.ButtonDownSource = null;
            this.cmdResetPasswordTask.ButtonHotSource = null;
            this.cmdResetPasswordTask.ButtonUpSource = null;
            this.cmdResetPasswordTask.FlashAlert = false;
            this.cmdResetPasswordTask.FullImageButton = false;
            this.cmdResetPasswordTask.HotTracking = true;
            this.cmdResetPasswordTask.Location = new System.Drawing.Point(174, 542);
            this.cmdResetPasswordTask.Name = "cmdResetPasswordTask";
            this.cmdResetPasswordTask.ShowFocusRect = false;
            this.cmdResetPasswordTask.Size = new System.Drawing.Size(207, 81);
            this.cmdResetPasswordTask.TabIndex = 0;
            this.cmdResetPasswordTask.Text = "Reset Password";
            this.cmdResetPasswordTask.Visible = false;
            this.cmdResetPasswordTask.Click += new System.EventHandler(this.cmdResetPasswordTask_Click);
            // 
            // c1dtpGetAdminProfile
            // 
            this.c1dtpGetAdminProfile.Controls.Add(this.pnlAdminProfile);
            this.c1dtpGetAdminProfile.Location = new System.Drawing.Point(1, 34);
            this.c1dtpGetAdminProfile.Name = "c1dtpGetAdminProfile";
            this.c1dtpGetAdminProfile.Size = new System.Drawing.Size(519, 640);
            this.c1dtpGetAdminProfile.TabIndex = 7;
            this.c1dtpGetAdminProfile.Text = "Admin Profile";
            // 
            // pnlAdminProfile
            // 
            this.pnlAdminProfile.Controls.Add(this.label58);
            this.pnlAdminProfile.Controls.Add(this.label57);
            this.pnlAdminProfile.Controls.Add(this.cmdClearAdminProfile);
            this.pnlAdminProfile.Controls.Add(this.txtAdminProfileReport);
            this.pnlAdminProfile.Controls.Add(this.cmdGetAdminProfile);
            this.pnlAdminProfile.Controls.Add(this.txtAdminProfUserID);
            this.pnlAdminProfile.Controls.Add(this.lblAdminProfileError);
            this.pnlAdminProfile.Location = new System.Drawing.Point(0, 0);
            this.pnlAdminProfile.Name = "pnlAdminProfile";
            this.pnlAdminProfile.Size = new System.Drawing.Size(518, 639);
            this.pnlAdminProfile.TabIndex = 0;
            // 
            // label58
            // 
            this.label58.AutoEllipsis = true;
            this.label58.Location = new System.Drawing.Point(2, 71);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(141, 26);
            this.label58.TabIndex = 11;
            this.label58.Text = "Profile Report:";
            // 
            // label57
            // 
            this.label57.AutoEllipsis = true;
            this.label57.Location = new System.Drawing.Point(2, 8);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(243, 24);
            this.label57.TabIndex = 10;
            this.label57.Text = "Admin\'s User ID:";
            // 
            // cmdClearAdminProfile
            // 
            this.cmdClearAdminProfile.AlertColor = System.Drawing.Color.Red;
            this.cmdClearAdminProfile.AutoClearError = false;
            this.cmdClearAdminProfile.BackColor = System.Drawing.SystemColors.Control;
            this.cmdClearAdminProfile.ButtonDownSource = null;
            this.cmdClearAdminProfile.ButtonHotSource = null;
            this.cmdClearAdminProfile.ButtonUpSource = null;
            this.cmdClearAdminProfile.FlashAlert = false;
            this.cmdClearAdminProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdClearAdminProfile.FullImageButton = false;
            this.cmdClearAdminProfile.HotTracking = true;
            this.cmdClearAdminProfile.Location = new System.Drawing.Point(396, 12);
            this.cmdClearAdminProfile.Name = "cmdClearAdminProfile";
            this.cmdClearAdminProfile.ShowFocusRect = false;
            this.cmdClearAdminProfile.Size = new System.Drawing.Size(112, 56);
            this.cmdClearAdminProfile.TabIndex = 2;
            this.cmdClearAdminProfile.Text = "Clear";
            this.cmdClearAdminProfile.Click += new System.EventHandler(this.cmdClearAdminProfile_Click);
            // 
            // txtAdminProfileReport
            // 
            this.txtAdminProfileReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdminProfileReport.Location = new System.Drawing.Point(6, 100);
            this.txtAdminProfileReport.Multiline = true;
            this.txtAdminProfileReport.Name = "txtAdminProfileReport";
            this.txtAdminProfileReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAdminProfileReport.Size = new System.Drawing.Size(502, 529);
            this.txtAdminProfileReport.TabIndex = 3;
            // 
            // cmdGetAdminProfile
            // 
            this.cmdGetAdminProfile.AlertColor = System.Drawing.Color.Red;
            this.cmdGetAdminProfile.AutoClearError = false;
            this.cmdGetAdminProfile.BackColor = System.Drawing.SystemColors.Control;
            this.cmdGetAdminProfile.ButtonDownSource = null;
            this.cmdGetAdminProfile.ButtonHotSource = null;
            this.cmdGetAdminProfile.ButtonUpSource = null;
            this.cmdGetAdminProfile.FlashAlert = false;
            this.cmdGetAdminProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdGetAdminProfile.FullImageButton = false;
            this.cmdGetAdminProfile.HotTracking = true;
            this.cmdGetAdminProfile.Location = new System.Drawing.Point(278, 12);
            this.cmdGetAdminProfile.Name = "cmdGetAdminProfile";
            this.cmdGetAdminProfile.ShowFocusRect = false;
            this.cmdGetAdminProfile.Size = new System.Drawing.Size(112, 56);
            this.cmdGetAdminProfile.TabIndex = 1;
            this.cmdGetAdminProfile.Text = "Get Profile";
            this.cmdGetAdminProfile.Click += new System.EventHandler(this.cmdGetAdminProfile_Click);
            // 
            // txtAdminProfUserID
            // 
            this.txtAdminProfUserID.Location = new System.Drawing.Point(6, 35);
            this.txtAdminProfUserID.Name = "txtAdminProfUserID";
            this.txtAdminProfUserID.Size = new System.Drawing.Size(266, 29);
            this.txtAdminProfUserID.TabIndex = 0;
            this.txtAdminProfUserID.TextChanged += new System.EventHandler(this.txtAdminProfUserID_TextChanged);
            this.txtAdminProfUserID.Validating += new System.ComponentModel.CancelEventHandler(this.txtAdminProfUserID_Validating);
            // 
            // lblAdminProfileError
            // 
            this.lblAdminProfileError.AutoEllipsis = true;
            this.lblAdminProfileError.ForeColor = System.Drawing.Color.Red;
            this.lblAdminProfileError.Location = new System.Drawing.Point(2, 8);
            this.lblAdminProfileError.Name = "lblAdminProfileError";
            this.lblAdminProfileError.Size = new System.Drawing.Size(277, 24);
            this.lblAdminProfileError.TabIndex = 12;
            this.lblAdminProfileError.Text = "Please Enter Valid User ID";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 30000;
            this.toolTip.InitialDelay = 0;
            this.toolTip.OwnerDraw = true;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ShowAlways = true;
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.Controls.Add(this.label5);
            this.panel7.Controls.Add(this.label25);
            this.panel7.Controls.Add(this.label41);
            this.panel7.Controls.Add(this.graphicalButton1);
            this.panel7.Controls.Add(this.label42);
            this.panel7.Controls.Add(this.graphicalButton2);
            this.panel7.Controls.Add(this.label43);
            this.panel7.Controls.Add(this.graphicalButton3);
            this.panel7.Controls.Add(this.label44);
            this.panel7.Controls.Add(this.label45);
            this.panel7.Controls.Add(this.label46);
            this.panel7.Controls.Add(this.label47);
            this.panel7.Controls.Add(this.label48);
            this.panel7.Controls.Add(this.label49);
            this.panel7.Controls.Add(this.label50);
            this.panel7.Controls.Add(this.label51);
            this.panel7.Controls.Add(this.label52);
            this.panel7.Controls.Add(this.label53);
            this.panel7.Controls.Add(this.textBox1);
            this.panel7.Controls.Add(this.label54);
            this.panel7.Controls.Add(this.label55);
            this.panel7.Controls.Add(this.label56);
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(517, 668);
            this.panel7.TabIndex = 116;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label5.Location = new System.Drawing.Point(8, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 25);
            this.label5.TabIndex = 98;
            this.label5.Text = "Name:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label25.Location = new System.Drawing.Point(25, 538);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(481, 47);
            this.label25.TabIndex = 115;
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label41
            // 
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label41.Location = new System.Drawing.Point(8, 46);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(95, 25);
            this.label41.TabIndex = 99;
            this.label41.Text = "User ID:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // graphicalButton1
            // 
            this.graphicalButton1.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.graphicalButton1.AutoClearError = false;
            this.graphicalButton1.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton1.ButtonDownSource = null;
            this.graphicalButton1.ButtonHotSource = null;
            this.graphicalButton1.ButtonUpSource = null;
            this.graphicalButton1.FlashAlert = false;
            this.graphicalButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.graphicalButton1.FullImageButton = false;
            this.graphicalButton1.HotTracking = true;
            this.graphicalButton1.Location = new System.Drawing.Point(346, 588);
            this.graphicalButton1.Name = "graphicalButton1";
            this.graphicalButton1.ShowFocusRect = false;
            this.graphicalButton1.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton1.TabIndex = 2;
            this.graphicalButton1.Text = "Cancel";
            // 
            // label42
            // 
            this.label42.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label42.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label42.Location = new System.Drawing.Point(104, 44);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(405, 29);
            this.label42.TabIndex = 97;
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // graphicalButton2
            // 
            this.graphicalButton2.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.graphicalButton2.AutoClearError = false;
            this.graphicalButton2.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton2.ButtonDownSource = null;
            this.graphicalButton2.ButtonHotSource = null;
            this.graphicalButton2.ButtonUpSource = null;
            this.graphicalButton2.FlashAlert = false;
            this.graphicalButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.graphicalButton2.FullImageButton = false;
            this.graphicalButton2.HotTracking = true;
            this.graphicalButton2.Location = new System.Drawing.Point(201, 588);
            this.graphicalButton2.Name = "graphicalButton2";
            this.graphicalButton2.ShowFocusRect = false;
            this.graphicalButton2.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton2.TabIndex = 1;
            this.graphicalButton2.Text = "Edit";
            // 
            // label43
            // 
            this.label43.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label43.Location = new System.Drawing.Point(104, 8);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(405, 29);
            this.label43.TabIndex = 96;
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // graphicalButton3
            // 
            this.graphicalButton3.AlertColor = System.Drawing.Color.Red;
            this.graphicalButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.graphicalButton3.AutoClearError = false;
            this.graphicalButton3.BackColor = System.Drawing.SystemColors.Control;
            this.graphicalButton3.ButtonDownSource = null;
            this.graphicalButton3.ButtonHotSource = null;
            this.graphicalButton3.ButtonUpSource = null;
            this.graphicalButton3.FlashAlert = false;
            this.graphicalButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.graphicalButton3.FullImageButton = false;
            this.graphicalButton3.HotTracking = true;
            this.graphicalButton3.Location = new System.Drawing.Point(58, 588);
            this.graphicalButton3.Name = "graphicalButton3";
            this.graphicalButton3.ShowFocusRect = false;
            this.graphicalButton3.Size = new System.Drawing.Size(112, 56);
            this.graphicalButton3.TabIndex = 0;
            this.graphicalButton3.Text = "Confirm";
            // 
            // label44
            // 
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label44.Location = new System.Drawing.Point(9, 93);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(171, 25);
            this.label44.TabIndex = 100;
            this.label44.Text = "Agency:";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label45
            // 
            this.label45.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label45.AutoEllipsis = true;
            this.label45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label45.Location = new System.Drawing.Point(181, 125);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(328, 29);
            this.label45.TabIndex = 111;
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label46
            // 
            this.label46.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label46.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label46.Location = new System.Drawing.Point(181, 91);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(328, 29);
            this.label46.TabIndex = 101;
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(9, 127);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(171, 25);
            this.label47.TabIndex = 110;
            this.label47.Text = "Role/s:";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(9, 265);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(171, 25);
            this.label48.TabIndex = 102;
            this.label48.Text = "Agency Contact #:";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label49
            // 
            this.label49.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label49.AutoEllipsis = true;
            this.label49.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label49.Location = new System.Drawing.Point(181, 159);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(328, 29);
            this.label49.TabIndex = 109;
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label50
            // 
            this.label50.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label50.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label50.Location = new System.Drawing.Point(181, 263);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(328, 29);
            this.label50.TabIndex = 103;
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(9, 161);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(171, 25);
            this.label51.TabIndex = 108;
            this.label51.Text = "Skill/s:";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(31, 305);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(215, 25);
            this.label52.TabIndex = 104;
            this.label52.Text = "Administrative Memo:";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label53
            // 
            this.label53.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label53.AutoEllipsis = true;
            this.label53.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label53.Location = new System.Drawing.Point(181, 193);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(328, 29);
            this.label53.TabIndex = 107;
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(31, 333);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(468, 194);
            this.textBox1.TabIndex = 105;
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(9, 195);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(171, 25);
            this.label54.TabIndex = 106;
            this.label54.Text = "Group/s:";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label55
            // 
            this.label55.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label55.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label55.Location = new System.Drawing.Point(181, 229);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(328, 29);
            this.label55.TabIndex = 117;
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(9, 231);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(171, 25);
            this.label56.TabIndex = 116;
            this.label56.Text = "Default Location:";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmAdmin
            // 
            this.ClientSize = new System.Drawing.Size(525, 679);
            this.Controls.Add(this.c1DockTabAdmin);
            this.Name = "frmAdmin";
            this.Text = "Administration";
            this.Load += new System.EventHandler(this.frmAdmin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockTabAdmin)).EndInit();
            this.c1DockTabAdmin.ResumeLayout(false);
            this.c1dtpAdminTasks.ResumeLayout(false);
            this.c1dtpGetAdminProfile.ResumeLayout(false);
            this.pnlAdminProfile.ResumeLayout(false);
            this.pnlAdminProfile.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        //###########################################################################################

        #region Resizing The AdminProfile Control

        //*******************************************************************
        #region Resizing The AdminProfile Control and Properties
        //===================================================================
        private void AnchorPanels()
        {
            // Called from frmAdmin_Resize so the profile panel is re-laid out whenever the form
            // changes size.
            Utils.AnchorPanel(pnlAdminProfile);
        }
        //===================================================================
        #endregion
        //*******************************************************************            
        #endregion

		private void frmAdmin_Load(object sender, System.EventArgs e)
		{
            
            // The designer leaves SelectedIndex at 8, so the Tasks page is forced to be the
            // selected page on load.
            c1DockTabAdmin.SelectedIndex = 0;
            // the Tasks page is selected from the start, so no page change enables its buttons
            enableButtons();
        }

        private void c1DockTabAdmin_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a return to the Tasks page resets anything; moving between task pages leaves
            // them all open.
            if (c1DockTabAdmin.SelectedTab == c1dtpAdminTasks)
            {
                // Closing every task page lets the next button click build a fresh page instead of
                // reusing an old one.
                CloseAllAdminTaskPages();
                c1dtpGetAdminProfile.TabVisible = false;
                // Task pages set AcceptButton to their own default button, and the profile page
                // sets both buttons, so these are cleared to stop Enter or Esc reaching a page
                // that is no longer shown.
                this.AcceptButton = null;
                this.CancelButton = null;
                // Task buttons disable themselves when clicked, and this is what turns them back
                // on, according to the current security level.
                enableButtons();
            }
        }

        private void cmdConfirmUserPrint_Click(object sender, EventArgs e)
        {
            // Any printing error is caught and dropped, so a print failure never reaches the user.
            try
            {
                PrintTabPage();
            }
            catch (Exception)
            { }
        }

        private void PrintTabPage()
        {
            // Each call creates a new document that prints one page, drawn by pd_PrintPage.
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
            pd.Print();
        }

		private void cmdResetPasswordTask_Click(object sender, System.EventArgs e)
		{
            try
            {
                // IsAdmin also shows or hides lblNotAdmin, so a refused click leaves the warning
                // visible.
                if (!IsAdmin) return;

                // Disable task buttons here, so as not to start other tasks or allow more than one instance of this task.
                cmdResetPasswordTask.Enabled = false;
                OpenAdminTaskPage(AdminTasks.ResetPassword, true);
            }
            catch (Exception exp)
            {
                myLog.Error("Exception", exp);
            } // end try-catch
		}

		private void cmdUserAdministrationTask_Click(object sender, System.EventArgs e)
		{
            try
            {
                if (CommonTasksManager.UserSecurityLevel < SecurityLevel.None) return;

                // Stays disabled until enableButtons runs again when the Tasks tab is reselected.
                cmdUserAdministrationTask.Enabled = false;
                OpenAdminTaskPage(AdminTasks.UserAdministration, true);
            }
            catch (Exception ex)
            {
                myLog.Error("cmdUserAdministrationTask_Click failed.", ex);
            }  // end try-catch
		}

		private void wiGetAllRoles_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("wiGetAllRoles failed.", e.Exception);
		}

        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            // The scale is the smaller of the width and height ratios, so the whole form fits
            // inside the margins without changing its proportions.
            float widthRatio = (float)e.MarginBounds.Width / (float)this.Size.Width;
            float heightRatio = (float)e.MarginBounds.Height / (float)this.Size.Height;

            // Example: margins 650 by 900 and a form of 530 by 700 give ratios of about 1.226 and
            // 1.286, so 1.226 is kept and the image is about 650 by 858.
            float ratio = widthRatio;
            if (widthRatio > heightRatio)
            {
                ratio = heightRatio;
            }

            float newWidth = this.Size.Width * ratio;
            float newHeight = this.Size.Height * ratio;

            // Centers the scaled image in the margin box; in the example the left edge is 100 +
            // 325 - 325 = 100, and the top is 100 + 450 - 429.25 = 120.75.
            leftMargin = e.MarginBounds.Left + (e.MarginBounds.Width / 2) - (newWidth / 2);
            topMargin = e.MarginBounds.Top + (e.MarginBounds.Height / 2) - (newHeight / 2);

            Bitmap memoryImage;
            memoryImage = new Bitmap(this.Size.Width, this.Size.Height);

            Rectangle srcRect = new Rectangle(new Point(0, 0), this.Size);
            RectangleF destRect = new RectangleF(leftMargin, topMargin, newWidth, newHeight);

            // Renders the whole form, including its border, at screen size into the bitmap, and
            // the bitmap is then scaled into the destination rectangle.
            this.DrawToBitmap(memoryImage, srcRect);
            e.Graphics.DrawImage(memoryImage, destRect, srcRect, GraphicsUnit.Pixel);
        }

		private void label_TextChanged(object sender, System.EventArgs e)
		{
            // Copies the label's text into its tooltip, so the full text can be read when
            // AutoEllipsis cuts the label short.
            toolTip.SetToolTip((Label)sender, ((Label)sender).Text);
		}

		private void cmdCreateUserTask_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Create User maps to the same User page as User Administration, so if that page
                // is already open it is reused rather than a second page being opened.
                if(!IsAdmin) return;

                cmdCreateUserTask.Enabled = false;
                OpenAdminTaskPage(AdminTasks.CreateUser, true);
            }
            catch (Exception ex)
            {
                myLog.Error("Could not initiate user admin search for users.", ex);
            } // end try-catch
            
		}

        private void getAdminProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // Failures are appended rather than replacing the text, so earlier reports stay in the
            // box until Clear is pressed.
            this.txtAdminProfileReport.AppendText("Get failed: ");
            this.txtAdminProfileReport.AppendText(e.Exception.Message);
            this.txtAdminProfileReport.AppendText(Environment.NewLine);
            this.txtAdminProfileReport.AppendText(Environment.NewLine);
        }

        private void getAdminProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                // The work item's result is cast directly; a result that is not a UserAdminProfile
                // throws and ends up in the catch below.
                UserAdminProfile adminProfile = (UserAdminProfile)e.Result;
                if (adminProfile == null)
                {
                    this.txtAdminProfileReport.AppendText("Profile return null." + Environment.NewLine);
                    return;
                }

                // The report is built fully before anything is appended, so an exception part way
                // through adds only the error text and no partial report.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("User ID: "); sb.Append(adminProfile.user.userId); sb.Append(Environment.NewLine);

                sb.Append("Name: "); sb.Append(adminProfile.user.firstName); sb.Append(" ");
                // An empty middle name is skipped, so a name without one gets a single space
                // between first and last name.
                if (adminProfile.user.middleName != string.Empty)
                {
                    sb.Append(adminProfile.user.middleName); sb.Append(" ");
                }
                sb.Append(adminProfile.user.lastName); sb.Append(Environment.NewLine);

                sb.Append("Phone No: "); sb.Append(adminProfile.user.phoneNumber); sb.Append(Environment.NewLine);

                // The date of birth is nullable; if it has no value, reading Value throws and the
                // catch reports the error in place of this profile.
                sb.Append("DoB: "); sb.Append(adminProfile.user.dateOfBirth.Value.ToShortDateString()); sb.Append(Environment.NewLine);

                sb.Append("Memo: "); sb.Append(adminProfile.adminMemo); sb.Append(Environment.NewLine); 

                sb.Append("Affiliations: ");  sb.Append(Environment.NewLine);
                // Each agency association is written as an indented block that lists the agency,
                // the phone number at that agency, and then the roles, skills and groups.
                foreach (UserAgencyAdminProfile associations in adminProfile.associations)
                {
                    sb.Append("    Agency: ");sb.Append(associations.agency.agencyName);sb.Append(Environment.NewLine);
                    sb.Append("        AgencyID: ");sb.Append(associations.agency.agencyId);sb.Append(Environment.NewLine);

                    sb.Append("        Phone No @ Agency: ");
                    sb.Append(associations.userAgencyPhoneNumber);sb.Append(Environment.NewLine);

                    sb.Append("        User Roles: ");sb.Append(Environment.NewLine);
                    // A null roles list writes a blank line in place of the entries.
                    if (associations.roles != null)
                    {
                        foreach (Role role in associations.roles)
                        {
                            sb.Append("            ");sb.Append(role.roleName);sb.Append(Environment.NewLine);
                        }
                    }
                    else
                    {
                        sb.Append(Environment.NewLine);
                    }
                    sb.Append("        User Skills: ");sb.Append(Environment.NewLine);
                    if (associations.skills != null)
                    {
                        foreach (Skill skill in associations.skills)
                        {
                            sb.Append("            ");sb.Append(skill.skillName);sb.Append(Environment.NewLine);
                        }
                    }
                    else
                    {
                        sb.Append(Environment.NewLine);
                    }

                    sb.Append("        Agency Groups: ");sb.Append(Environment.NewLine);
                    // Records whether any group was written, so that an association without a
                    // matching group still ends with a blank line.
                    bool hasGroups = false;
                    if (associations.agencyGroups != null)
                    {
                        foreach (Group group in associations.agencyGroups)
                        {
                            // Only groups whose groupAgencyId matches this association's agency
                            // are listed; groups owned by any other agency are skipped.
                            if (group.groupAgencyId == associations.agency.agencyId)
                            {
                                sb.Append("            Group: ");
                                sb.Append(group.groupName);sb.Append(Environment.NewLine);
                                hasGroups = true;
                            }
                        }
                    }
                    if (!hasGroups)sb.Append(Environment.NewLine);
                }
                sb.Append(Environment.NewLine);
                // A separator line divides one profile from the next, because successive Get
                // Profile results accumulate in the report box.
                sb.Append("====================================");
                sb.Append(Environment.NewLine);

                txtAdminProfileReport.AppendText(sb.ToString());

            }
            catch (Exception exp)
            {
                txtAdminProfileReport.AppendText("Unable to get Admin Profile. \r\nError Description: " + Environment.NewLine);
                txtAdminProfileReport.AppendText(exp.ToString());
                txtAdminProfileReport.AppendText(Environment.NewLine);
            }
        }

        private void cmdGetAdminProfile_Click(object sender, EventArgs e)
        {
            try
            {
                // Surrounding spaces are trimmed, so an ID made only of spaces counts as blank and
                // gets the message box instead of a request.
                string adminUserID = this.txtAdminProfUserID.Text.Trim();
                if (adminUserID != string.Empty)
                {
                    // The request runs through the shared work item queue, and the result comes
                    // back through the two handlers attached here.
                    WIGetAdminProfile wiGetAdminProfile = new WIGetAdminProfile(adminUserID, 5u, 1u, 0u);
                    wiGetAdminProfile.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(getAdminProfile_OnWorkItemComplete);
                    wiGetAdminProfile.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(getAdminProfile_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetAdminProfile);
                }
                else
                {
                    MessageBox.Show("Please enter User ID.");
                }
            }
            catch (Exception exp)
            {
                myLog.Error("cmdGetAdminProfile_Click failed.", exp);
            }  // end try-catch
        }

        private void cmdClearAdminProfile_Click(object sender, EventArgs e)
        {
            this.txtAdminProfileReport.Text = string.Empty;
            // Clearing text that was not already empty fires TextChanged, which shows the error
            // label; the next lines hide it again.
            this.txtAdminProfUserID.Text = string.Empty;
            // Get Profile stays disabled until TextChanged sees a non-blank ID.
            this.cmdGetAdminProfile.Enabled = false;
            this.lblAdminProfileError.Visible = false;
            this.lblAdminProfileError.SendToBack();
            this.txtAdminProfUserID.Focus();
        }

        private void cmdAdminProfileTask_Click(object sender, EventArgs e)
        {
            try
            {
                this.c1dtpGetAdminProfile.TabVisible = true;
                this.c1DockTabAdmin.SelectedTab = this.c1dtpGetAdminProfile;
                this.txtAdminProfileReport.Text = string.Empty;
                // If the box held text, this fires TextChanged and shows the error label, which is
                // then hidden again below.
                this.txtAdminProfUserID.Text = string.Empty;
                // Enter triggers Get Profile and Esc triggers Clear while this page is shown; the
                // Tasks-tab handler removes both again.
                this.AcceptButton = this.cmdGetAdminProfile;
                this.CancelButton = this.cmdClearAdminProfile;

                this.lblAdminProfileError.Visible = false;
                this.lblAdminProfileError.SendToBack();
            }
            catch (Exception exp)
            {
                myLog.Error("cmdAdminProfileTask_Click failed.", exp);
            }  // end try-catch
        }

        private void txtAdminProfUserID_TextChanged(object sender, EventArgs e)
        {
            // A blank ID shows the error in front of label57 but leaves the Get button as it was;
            // the click handler still refuses a blank ID.
            if (txtAdminProfUserID.Text.Trim().Length > 0)
            {
                this.cmdGetAdminProfile.Enabled = true;
                this.lblAdminProfileError.Visible = false;
                this.lblAdminProfileError.SendToBack();
            }
            else
            {
                this.lblAdminProfileError.Visible = true;
                this.lblAdminProfileError.BringToFront();
            }
        }

        private void txtAdminProfUserID_Validating(object sender, CancelEventArgs e)
        {
            // A blank ID changes nothing here, and e.Cancel is never set, so focus can always
            // leave the box.
            if (txtAdminProfUserID.Text.Trim().Length == 0)
            {
            }
            else
            {
                this.cmdGetAdminProfile.Enabled = true;
                this.lblAdminProfileError.Visible = false;
                this.lblAdminProfileError.SendToBack();
            }
        }

        private void cmdConfirmAffilPrint_Click(object sender, EventArgs e)
        {
            // Unlike cmdConfirmUserPrint_Click, no exception is caught here, so a printing error
            // propagates to the caller.
            PrintTabPage();
        }

        private void frmAdmin_Resize(object sender, EventArgs e)
        {
            AnchorPanels();
        }

        private AdminTaskId GetAdminTaskId(AdminTasks adminTask)
        {
            // The three user tasks all map to User, so they share one tab page; any value without
            // a case maps to Unknown.
            switch (adminTask)
            {
                case AdminTasks.ResetPassword:
                case AdminTasks.UserAdministration:
                case AdminTasks.CreateUser: return AdminTaskId.User;

                case AdminTasks.GroupAdministration: return AdminTaskId.Group;

                case AdminTasks.UnitAdministration: return AdminTaskId.Unit;

                case AdminTasks.SkillAdministration: return AdminTaskId.Skill;

                case AdminTasks.IncidentTypeAdministration: return AdminTaskId.IncidentType;

                case AdminTasks.AgencyAdministration: return AdminTaskId.Agency;

                case AdminTasks.LateHit: return AdminTaskId.LateHit;

                case AdminTasks.Messages: return AdminTaskId.Messages;

                default: return AdminTaskId.Unknown;
            } // end switch
        }

        private void OpenAdminTaskPage(AdminTasks adminTask, bool activate)
        {
            try
            {
                // The id's name string is both the lookup key here and the Name that
                // CreateAdminTaskTabFromTempForm gives new pages.
                AdminTaskId adminTaskId = GetAdminTaskId(adminTask);

                // Display the task page, if it's already open
                foreach (C1DockingTabPage page in c1DockTabAdmin.TabPages)
                {
                    // Finding a page with this name means the task, or another task with the same
                    // id, is already open, so it is brought forward instead of being opened again.
                    if (page.Name == adminTaskId.ToString())
                    {
                        c1DockTabAdmin.SelectedTab = page;
                        c1DockTabAdmin.ScrollToSelectedTab();
                        // Each page's Tag holds its pane control, so Enter triggers that pane's
                        // own default button.
                        this.AcceptButton = ((AdminPane)page.Tag).DefaultButton;

                        return;
                    } // end if
                } // end foreach

                // Create new task page, if not already open
                C1DockingTabPage tempPage = CreateAdminTaskTabFromTempForm(adminTask);

                frmFenteTix.InitControl((Control)c1DockTabAdmin);

                if (activate)
                {
                    // With activate false the page is added but left hidden and unselected.
                    tempPage.Show();
                    c1DockTabAdmin.SelectedTab = tempPage;
                } // end if
                c1DockTabAdmin.ScrollToSelectedTab();
                this.AcceptButton = ((AdminPane)tempPage.Tag).DefaultButton;
            }
            catch (Exception exp)
            {
                myLog.Error("OpenAdminTask failed for " + adminTask.ToString() + ".", exp);
            }  // end try-catch
        }

        private C1DockingTabPage CreateAdminTaskTabFromTempForm(AdminTasks adminTask)
        {
            try
            {
                // Create a temp frmAdminPane
                frmAdminPane tempAdminPane = new frmAdminPane(false, false, false, false);
                // Only the tab page of the temporary form is kept; it is hidden while it is filled
                // and moved.
                C1DockingTabPage tempPage = tempAdminPane.c1dtpAdmin;
                tempPage.Visible = false;

                switch (GetAdminTaskId(adminTask))
                {
                    case AdminTaskId.User:
                        // AddAdminPaneCtr returns the pane for this task, and the cast assumes it
                        // matches the id; the pane is stored in the page's Tag for
                        // OpenAdminTaskPage.
                        UserAdminPane userTransCtr = (UserAdminPane)tempAdminPane.AddAdminPaneCtr(adminTask);
                        tempPage.Name = AdminTaskId.User.ToString();
                        tempPage.Text = "User Administration";
                        tempPage.Tag = userTransCtr;
                        break;
                    case AdminTaskId.Group:
                        GroupAdminPane groupTransCtr = (GroupAdminPane)tempAdminPane.AddAdminPaneCtr(adminTask);
                        tempPage.Name = AdminTaskId.Group.ToString();
                        tempPage.Text = "Group Administration";
                        tempPage.Tag = groupTransCtr;
                        break;
                    case AdminTaskId.Unit:
                        UnitAdminPane unitTransCtr = (UnitAdminPane)tempAdminPane.AddAdminPaneCtr(adminTask);
                        tempPage.Name = AdminTaskId.Unit.ToString();
                        tempPage.Text = "Unit Administration";
                        tempPage.Tag = unitTransCtr;
                        break;
                    case AdminTaskId.Skill:
                        SkillAdminPane skillTransCtr = (SkillAdminPane)tempAdminPane.AddAdminPaneCtr(adminTask);
                        tempPage.Name = AdminTaskId.Skill.ToString();
                        tempPage.Text = "Skill Administration";
                        tempPage.Tag = skillTransCtr;
                        break;
                    case AdminTaskId.IncidentType:
                        IncidentTypeAdminPane incidentTypeTransCtr = (IncidentTypeAdminPane)tempAdminPane.AddAdminPaneCtr(adminTask);
                        tempPage.Name = AdminTaskId.IncidentType.ToString();
                        tempPage.Text = "Incident Type Administration";
                        tempPage.Tag = incidentTypeTransCtr;
                        break;
                    case AdminTaskId.Agency:
                        AgencyAdminPane agencyTransCtr = (AgencyAdminPane)tempAdminPane.AddAdminPaneCtr(adminTask);
                        tempPage.Name = AdminTaskId.Agency.ToString();
                        tempPage.Text = "Agency Administration";
                        tempPage.Tag = agencyTransCtr;
                        break;

                    case AdminTaskId.LateHit:
                        LateHitAdminPane LateHitTransCtr = (LateHitAdminPane)tempAdminPane.AddAdminPaneCtr(adminTask);
                        tempPage.Name = AdminTaskId.LateHit.ToString();
                        tempPage.Text = "Late Hits";
                        tempPage.Tag = LateHitTransCtr;
                        break;

                    case AdminTaskId.Messages:
                        MessageEditorPane MessageTransCtr = (MessageEditorPane)tempAdminPane.AddAdminPaneCtr(adminTask);
                        tempPage.Name = AdminTaskId.Messages.ToString();
                        tempPage.Text = "Messages";
                        tempPage.Tag = MessageTransCtr;
                        break;
                } // end switch

                // Records the pane's height and width in the session, keyed by its type name,
                // before the two sizing calls below change them.
                Session.GetInstance().Update("org.fentetix.client.wpDefaultHeight." + tempAdminPane.GetType().ToString(), tempAdminPane.Height);
                Session.GetInstance().Update("org.fentetix.client.wpDefaultWidth." + tempAdminPane.GetType().ToString(), tempAdminPane.Width);

                WorkPaneManager.GetInstance().SizeWorkPaneToScreen(tempAdminPane);
                // After sizing to the screen, the pane takes this form's size so its page content
                // matches the tab area it moves into.
                tempAdminPane.Size = this.Size;
                // Setting the parent moves the page out of the temporary form and into this form's
                // tab control.
                tempPage.Parent = c1DockTabAdmin;

                return tempPage;
            }
            catch (Exception exp)
            {
                myLog.Error("CreateAdminTaskTabFromTempForm failed.", exp);
                return null;
            } // end try-catch
        }

        private void CloseAdminTaskPage(AdminTaskId taskId)
        {
            // Closes at most one page per id, the first one whose Name matches.
            foreach (C1DockingTabPage page in c1DockTabAdmin.TabPages)
            {
                if (page.Name == taskId.ToString())
                {
                    // Close the admin task page
                    c1DockTabAdmin.Close(page);
                    // Returning at once means the loop never goes on over the page collection
                    // after Close has changed it.
                    return;
                } // end if
            } // end foreach
        }

        private void CloseAllAdminTaskPages()
        {
            // Calls CloseAdminTaskPage once for each AdminTaskId value, Unknown included, so every
            // page named after an id is closed; the Tasks and Admin Profile pages have other names
            // and stay.
            foreach (AdminTaskId adminTaskId in System.Enum.GetValues(typeof(AdminTaskId)))
            {
                CloseAdminTaskPage(adminTaskId);
            } // end foreach
        }

        private void cmdGroupAdministrationTask_Click(object sender, System.EventArgs e)
		{
            if (!IsAdmin) return;

            cmdGroupAdministrationTask.Enabled = false;
            OpenAdminTaskPage(AdminTasks.GroupAdministration, true);
		}

        /// <summary>
        /// If security level is greater than User then its true else false
        /// </summary>
        private bool IsAdmin
        {
            get
            {
                // Any level at or above Admin passes; the check also sets lblNotAdmin's visibility
                // as a side effect, so reading this property changes the UI.
                if (CommonTasksManager.UserSecurityLevel < SecurityLevel.Admin)
                {
                    lblNotAdmin.Visible = true;
                    return false;
                }
                else
                {
                    lblNotAdmin.Visible = false;
                    return true;
                }
            }
        }

        /// <summary>
        /// If security level is greater than Admin then its true else false
        /// </summary>
        private bool IsSysAdmin
        {
            get
            {
                // Any level at or above SystemAdmin passes, and lblNotSysAdmin is shown only on
                // failure.
                if (CommonTasksManager.UserSecurityLevel < SecurityLevel.SystemAdmin)
                {
                    lblNotSysAdmin.Visible = true;
                    return false;
                }
                else
                {
                    lblNotSysAdmin.Visible = false;
                    return true;
                }
            }
        }

        private void cmdUnitAdministrationTask_Click(object sender, System.EventArgs e)
		{
            if (!IsAdmin) return;

            cmdUnitAdministrationTask.Enabled = false;
            OpenAdminTaskPage(AdminTasks.UnitAdministration, true);
		}

        private void cmdIncidentTypeAdministrationTask_Click(object sender, System.EventArgs e)
        {
            // Incident type, skill and agency tasks need the system admin level, unlike the
            // Admin-level tasks above.
            if (!IsSysAdmin) return;

            cmdIncidentTypeAdministrationTask.Enabled = false;
            OpenAdminTaskPage(AdminTasks.IncidentTypeAdministration, true);
        }

        private void cmdSkillAdministrationTask_Click(object sender, System.EventArgs e)
        {
            if (!IsSysAdmin) return;

            cmdSkillAdministrationTask.Enabled = false;
            OpenAdminTaskPage(AdminTasks.SkillAdministration, true);
        }

        private void cmdAgencyAdministrationTask_Click(object sender, System.EventArgs e)
        {
            if (!IsSysAdmin) return;

            cmdAgencyAdministrationTask.Enabled = false;
            OpenAdminTaskPage(AdminTasks.AgencyAdministration, true);
        }

        protected void enableButtons()
        {
            SecurityLevel securityLevel = CommonTasksManager.UserSecurityLevel;

            // The levels are compared as ordered values; each tier adds buttons on top of the ones
            // allowed by the tiers below it.
            if (securityLevel > SecurityLevel.None)
            {
                // This method only ever enables buttons and never disables them, so a button
                // turned off by a click comes back only when this runs again.
                cmdUserAdministrationTask.Enabled = true;
            }
            if (securityLevel > SecurityLevel.User)
            {
                cmdCreateUserTask.Enabled = true;
                cmdUnitAdministrationTask.Enabled = true;
                cmdGroupAdministrationTask.Enabled = true;
                this.cmdLateHitButton.Enabled = true;
                this.cmdMessagesButton.Enabled = true;
            }
            // Only levels above Admin reach this tier, which adds incident type, skill and agency
            // administration.
            if (securityLevel > SecurityLevel.Admin)
            {
                cmdIncidentTypeAdministrationTask.Enabled = true;
                cmdSkillAdministrationTask.Enabled = true;
                cmdAgencyAdministrationTask.Enabled = true;
            }
        }

        private void LateHitButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (CommonTasksManager.UserSecurityLevel < SecurityLevel.None) return;

                // The button is not disabled here, so a second click finds the open Late Hits page
                // in OpenAdminTaskPage and selects it again.
                OpenAdminTaskPage(AdminTasks.LateHit, true);
            }
            catch (Exception exp)
            {
                myLog.Error("cmdLateHitAdministrationTask_Click failed.", exp);
            }  // end try-catch
        }

        private void graphicalButton4_Click(object sender, EventArgs e)
        {
            try
            {
                if (CommonTasksManager.UserSecurityLevel < SecurityLevel.None) return;

                // Like Late Hits, the button stays enabled, and a repeat click selects the page
                // that is already open.
                OpenAdminTaskPage(AdminTasks.Messages, true);
            }
            catch (Exception exp)
            {
                myLog.Error("MessagesAdministrationTask_Click failed.", exp);
            }  // end try-catch
        }
    }
}
