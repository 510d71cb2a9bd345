/*
 * Builds a docked work pane that hosts one admin editor at a time on a single tab page. Both
 * constructors run InitializeComponent, which creates the tab control and its page c1dtpAdmin.
 * AddAdminPaneCtr chooses a pane subclass from the AdminTasks value, stamps the task on it, sizes
 * it to the page, adds it to c1dtpAdmin and anchors it. Failures inside that method are logged
 * rather than thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using org.fentetix.client.gui;

namespace org.fentetix.client.admin
{
    public partial class frmAdminPane : frmWorkPane
    {
        /// <summary>
        /// The logger is named after the declaring type, and its only caller here is the catch in
        /// AddAdminPaneCtr.
        /// </summary>
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public frmAdminPane()
        {
            // This must run before AddAdminPaneCtr, because c1dtpAdmin only exists once
            // InitializeComponent has built it.
            this.InitializeComponent();
        }

        public frmAdminPane(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog)
            : base(doZOrder, showInTaskBar, isDocked, isModalDialog, false)
        {
            this.InitializeComponent();
        }

        #region ** Misc. **

        internal AdminPane         AddAdminPaneCtr(AdminTasks adminTask)
        {
            AdminPane adminPane = null;

            try
            {
                switch (adminTask)
                {
                    // These three tasks share UserAdminPane, and only CurrentAdminTask tells them
                    // apart.
                    case AdminTasks.ResetPassword:
                    case AdminTasks.UserAdministration:
                    case AdminTasks.CreateUser:
                        adminPane                   = new UserAdminPane();
                        adminPane.CurrentAdminTask  = adminTask;
                        break;

                    case AdminTasks.GroupAdministration:
                        adminPane                   = new GroupAdminPane();
                        adminPane.CurrentAdminTask  = adminTask;
                        break;

                    case AdminTasks.UnitAdministration:
                        adminPane                   = new UnitAdminPane();
                        adminPane.CurrentAdminTask  = adminTask;
                        break;

                    case AdminTasks.SkillAdministration:
                        adminPane                   = new SkillAdminPane();
                        adminPane.CurrentAdminTask  = adminTask;
                        break;

                    case AdminTasks.IncidentTypeAdministration:
                        adminPane                   = new IncidentTypeAdminPane();
                        adminPane.CurrentAdminTask  = adminTask;
                        break;

                    case AdminTasks.AgencyAdministration:
                        adminPane                   = new AgencyAdminPane();
                        adminPane.CurrentAdminTask  = adminTask;
                        break;

                    case AdminTasks.LateHit:
                        adminPane                   = new LateHitAdminPane();
                        adminPane.CurrentAdminTask  = adminTask;
                        break;

                    case AdminTasks.Messages:
                        adminPane                   = new MessageEditorPane();
                        adminPane.CurrentAdminTask  = adminTask;
                        break;

                    default:
                        // An unlisted task returns null at once, so nothing is styled or added to
                        // the page.
                        return null;
                }

                adminPane.Font              = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
                adminPane.Location          = new Point(0, 0);
                adminPane.Margin            = new Padding(6);
                // For example, AdminTasks.CreateUser gives the name "ctrCreateUserAdminPane".
                adminPane.Name              = "ctr" + adminTask.ToString() + "AdminPane";
                // This matches the 514x636 size of c1dtpAdmin, so the pane fills the page.
                adminPane.Size              = new Size(514, 636);
                adminPane.TabIndex          = 0;

                c1dtpAdmin.Controls.Add(adminPane);

                adminPane.AnchorAdminPaneCtr();
            }
            catch (Exception e)
            {
                // If a later step throws, the pane built so far is still returned, and it may not
                // be on the page.
                myLog.Error("AddAdminPaneCtr failed.", e);
            }

            return adminPane;
        }

        #endregion

        #region ** Methods **

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, and the base class
            // is always called afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// BeginInit and SuspendLayout pair with EndInit and ResumeLayout, so layout is held off
        /// until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.c1DockingTab   = new C1.Win.C1Command.C1DockingTab();
            this.c1dtpAdmin     = new C1.Win.C1Command.C1DockingTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab)).BeginInit();
            this.c1DockingTab.SuspendLayout();
            this.SuspendLayout();

            this.c1DockingTab.BorderStyle   = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c1DockingTab.Controls.Add(this.c1dtpAdmin);
            this.c1DockingTab.Location      = new System.Drawing.Point(4, 4);
            this.c1DockingTab.Name          = "c1DockingTab";
            this.c1DockingTab.SelectedIndex = 0;
            this.c1DockingTab.Size          = new System.Drawing.Size(516, 671);
            this.c1DockingTab.TabIndex      = 0;
            this.c1DockingTab.TabSizeMode   = C1.Win.C1Command.TabSizeModeEnum.Fit;

            this.c1dtpAdmin.Location        = new System.Drawing.Point(1, 34);
            this.c1dtpAdmin.Name            = "c1dtpAdmin";
            this.c1dtpAdmin.Size            = new System.Drawing.Size(514, 636);
            this.c1dtpAdmin.TabIndex        = 0;
            this.c1dtpAdmin.Text            = "Page1";

            this.ClientSize                 = new System.Drawing.Size(525, 679);
            this.Controls.Add(this.c1DockingTab);
            this.Name                       = "frmAdminPane";
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab)).EndInit();
            this.c1DockingTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
