namespace org.fentetix.client.admin
{
    partial class IncidentTypeAdminPane
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncidentTypeAdminPane));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.c1DockTabIncidentTypeAdmin = new C1.Win.C1Command.C1DockingTab();
            this.c1dtpIncidentTypeSearch = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.lblSearchMsg = new System.Windows.Forms.Label();
            this.c1grdResults = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.cmdRefreshSearch = new org.fentetix.client.gui.GraphicalButton();
            this.cmdCancelSearch = new org.fentetix.client.gui.GraphicalButton();
            this.cmdShowProfile = new org.fentetix.client.gui.GraphicalButton();
            this.label60 = new System.Windows.Forms.Label();
            this.grpFind = new System.Windows.Forms.GroupBox();
            this.chkIncludeInactive = new System.Windows.Forms.CheckBox();
            this.cmdSearch = new org.fentetix.client.gui.GraphicalButton();
            this.cmdClearSearch = new org.fentetix.client.gui.GraphicalButton();
            this.txtSearchGrpName = new System.Windows.Forms.TextBox();
            this.c1cboSearchAgency = new C1.Win.C1List.C1Combo();
            this.label16 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSearchErr = new System.Windows.Forms.Label();
            this.cmdNew = new org.fentetix.client.gui.GraphicalButton();
            this.lblUserAdministrationInfo = new System.Windows.Forms.Label();
            this.c1dtpIncidentType = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlProfile = new System.Windows.Forms.Panel();
            this.cmdAddNewSubType = new org.fentetix.client.gui.GraphicalButton();
            this.lstSubTypes = new System.Windows.Forms.ListBox();
            this.lblNewSubType = new System.Windows.Forms.Label();
            this.cmdRemoveSubType = new org.fentetix.client.gui.GraphicalButton();
            this.cmdSaveSubType = new org.fentetix.client.gui.GraphicalButton();
            this.txtSubTypeDescr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSubTypeName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdDeactivate = new org.fentetix.client.gui.GraphicalButton();
            this.cmdCancelProfile = new org.fentetix.client.gui.GraphicalButton();
            this.cmdSaveModifyProfile = new org.fentetix.client.gui.GraphicalButton();
            this.lblProfileAgency = new System.Windows.Forms.Label();
            this.txtProfileDescr = new System.Windows.Forms.TextBox();
            this.lblProfileStatus = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtProfileName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblIncidentTypeProfileInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockTabIncidentTypeAdmin)).BeginInit();
            this.c1DockTabIncidentTypeAdmin.SuspendLayout();
            this.c1dtpIncidentTypeSearch.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1grdResults)).BeginInit();
            this.grpFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).BeginInit();
            this.c1dtpIncidentType.SuspendLayout();
            this.pnlProfile.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1DockTabIncidentTypeAdmin
            // 
            this.c1DockTabIncidentTypeAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.c1DockTabIncidentTypeAdmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c1DockTabIncidentTypeAdmin.Controls.Add(this.c1dtpIncidentTypeSearch);
            this.c1DockTabIncidentTypeAdmin.Controls.Add(this.c1dtpIncidentType);
            this.c1DockTabIncidentTypeAdmin.Location = new System.Drawing.Point(4, 8);
            this.c1DockTabIncidentTypeAdmin.Name = "c1DockTabIncidentTypeAdmin";
            this.c1DockTabIncidentTypeAdmin.SelectedIndex = 8;
            this.c1DockTabIncidentTypeAdmin.Size = new System.Drawing.Size(505, 622);
            this.c1DockTabIncidentTypeAdmin.TabIndex = 2;
            this.c1DockTabIncidentTypeAdmin.SelectedIndexChanged += new System.EventHandler(this.c1DockTabIncidentTypeAdmin_SelectedIndexChanged);
            // 
            // c1dtpIncidentTypeSearch
            // 
            this.c1dtpIncidentTypeSearch.Controls.Add(this.pnlSearch);
            this.c1dtpIncidentTypeSearch.Location = new System.Drawing.Point(1, 34);
            this.c1dtpIncidentTypeSearch.Name = "c1dtpIncidentTypeSearch";
            this.c1dtpIncidentTypeSearch.Size = new System.Drawing.Size(503, 587);
            this.c1dtpIncidentTypeSearch.TabIndex = 0;
            this.c1dtpIncidentTypeSearch.Text = "Incident Type Search";
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.lblSearchMsg);
            this.pnlSearch.Controls.Add(this.c1grdResults);
            this.pnlSearch.Controls.Add(this.cmdRefreshSearch);
            this.pnlSearch.Controls.Add(this.cmdCancelSearch);
            this.pnlSearch.Controls.Add(this.cmdShowProfile);
            this.pnlSearch.Controls.Add(this.label60);
            this.pnlSearch.Controls.Add(this.grpFind);
            this.pnlSearch.Controls.Add(this.lblUserAdministrationInfo);
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(503, 588);
            this.pnlSearch.TabIndex = 2;
            // 
            // lblSearchMsg
            // 
            this.lblSearchMsg.AutoEllipsis = true;
            this.lblSearchMsg.Location = new System.Drawing.Point(155, 175);
            this.lblSearchMsg.Name = "lblSearchMsg";
            this.lblSearchMsg.Size = new System.Drawing.Size(339, 25);
            this.lblSearchMsg.TabIndex = 112;
            // 
            // c1grdResults
            // 
            this.c1grdResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.c1grdResults.ColumnInfo = "2,0,0,0,0,130,Columns:0{Name:\"name\";Caption:\"Incident Type Name\";}\t1{Name:\"status\";Caption:\"Status\";}\t";
            this.c1grdResults.Location = new System.Drawing.Point(5, 203);
            this.c1grdResults.Name = "c1grdResults";
            this.c1grdResults.Rows.DefaultSize = 26;
            this.c1grdResults.Size = new System.Drawing.Size(489, 306);
            this.c1grdResults.StyleInfo = resources.GetString("c1grdResults.StyleInfo");
            this.c1grdResults.TabIndex = 0;
            this.c1grdResults.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Lines;
            // 
            // cmdRefreshSearch
            // 
            this.cmdRefreshSearch.AlertColor = System.Drawing.Color.Red;
            this.cmdRefreshSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRefreshSearch.AutoClearError = false;
            this.cmdRefreshSearch.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRefreshSearch.ButtonDownSource = null;
            this.cmdRefreshSearch.ButtonHotSource = null;
            this.cmdRefreshSearch.ButtonUpSource = null;
            this.cmdRefreshSearch.FlashAlert = false;
            this.cmdRefreshSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRefreshSearch.FullImageButton = false;
            this.cmdRefreshSearch.HotTracking = true;
            this.cmdRefreshSearch.Location = new System.Drawing.Point(89, 523);
            this.cmdRefreshSearch.Name = "cmdRefreshSearch";
            this.cmdRefreshSearch.ShowFocusRect = false;
            this.cmdRefreshSearch.Size = new System.Drawing.Size(146, 56);
            this.cmdRefreshSearch.TabIndex = 6;
            this.cmdRefreshSearch.Text = "Refresh Incident Types";
            this.cmdRefreshSearch.Visible = false;
            this.cmdRefreshSearch.Click += new System.EventHandler(this.cmdRefreshSearch_Click);
            // 
            // cmdCancelSearch
            // 
            this.cmdCancelSearch.AlertColor = System.Drawing.Color.Red;
            this.cmdCancelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancelSearch.AutoClearError = false;
            this.cmdCancelSearch.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancelSearch.ButtonDownSource = null;
            this.cmdCancelSearch.ButtonHotSource = null;
            this.cmdCancelSearch.ButtonUpSource = null;
            this.cmdCancelSearch.FlashAlert = false;
            this.cmdCancelSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancelSearch.FullImageButton = false;
            this.cmdCancelSearch.HotTracking = true;
            this.cmdCancelSearch.Location = new System.Drawing.Point(252, 523);
            this.cmdCancelSearch.Name = "cmdCancelSearch";
            this.cmdCancelSearch.ShowFocusRect = false;
            this.cmdCancelSearch.Size = new System.Drawing.Size(112, 56);
            this.cmdCancelSearch.TabIndex = 1;
            this.cmdCancelSearch.Text = "Cancel";
            this.cmdCancelSearch.Click += new System.EventHandler(this.cmdCancelSearch_Click);
            // 
            // cmdShowProfile
            // 
            this.cmdShowProfile.AlertColor = System.Drawing.Color.Red;
            this.cmdShowProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdShowProfile.AutoClearError = false;
            this.cmdShowProfile.BackColor = System.Drawing.SystemColors.Control;
            this.cmdShowProfile.ButtonDownSource = null;
            this.cmdShowProfile.ButtonHotSource = null;
            this.cmdShowProfile.ButtonUpSource = null;
            this.cmdShowProfile.FlashAlert = false;
            this.cmdShowProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdShowProfile.FullImageButton = false;
            this.cmdShowProfile.HotTracking = true;
            this.cmdShowProfile.Location = new System.Drawing.Point(380, 523);
            this.cmdShowProfile.Name = "cmdShowProfile";
            this.cmdShowProfile.ShowFocusRect = false;
            this.cmdShowProfile.Size = new System.Drawing.Size(112, 56);
            this.cmdShowProfile.TabIndex = 2;
            this.cmdShowProfile.Text = "Show Profile";
            this.cmdShowProfile.Click += new System.EventHandler(this.cmdShowProfile_Click);
            // 
            // label60
            // 
            this.label60.AutoEllipsis = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(5, 175);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(150, 25);
            this.label60.TabIndex = 103;
            this.label60.Text = "Search Results:";
            // 
            // grpFind
            // 
            this.grpFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFind.Controls.Add(this.chkIncludeInactive);
            this.grpFind.Controls.Add(this.cmdSearch);
            this.grpFind.Controls.Add(this.cmdClearSearch);
            this.grpFind.Controls.Add(this.txtSearchGrpName);
            this.grpFind.Controls.Add(this.c1cboSearchAgency);
            this.grpFind.Controls.Add(this.label16);
            this.grpFind.Controls.Add(this.label3);
            this.grpFind.Controls.Add(this.lblSearchErr);
            this.grpFind.Controls.Add(this.cmdNew);
            this.grpFind.Location = new System.Drawing.Point(5, 0);
            this.grpFind.Name = "grpFind";
            this.grpFind.Size = new System.Drawing.Size(494, 163);
            this.grpFind.TabIndex = 102;
            this.grpFind.TabStop = false;
            this.grpFind.Text = "Find Incident Type";
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.AutoEllipsis = true;
            this.chkIncludeInactive.Location = new System.Drawing.Point(6, 60);
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Size = new System.Drawing.Size(188, 30);
            this.chkIncludeInactive.TabIndex = 114;
            this.chkIncludeInactive.Text = "Include Inactive";
            this.chkIncludeInactive.UseVisualStyleBackColor = true;
            // 
            // cmdSearch
            // 
            this.cmdSearch.AlertColor = System.Drawing.Color.Red;
            this.cmdSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSearch.AutoClearError = false;
            this.cmdSearch.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSearch.ButtonDownSource = null;
            this.cmdSearch.ButtonHotSource = null;
            this.cmdSearch.ButtonUpSource = null;
            this.cmdSearch.FlashAlert = false;
            this.cmdSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSearch.FullImageButton = false;
            this.cmdSearch.HotTracking = true;
            this.cmdSearch.Location = new System.Drawing.Point(375, 95);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.ShowFocusRect = false;
            this.cmdSearch.Size = new System.Drawing.Size(112, 56);
            this.cmdSearch.TabIndex = 3;
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // cmdClearSearch
            // 
            this.cmdClearSearch.AlertColor = System.Drawing.Color.Red;
            this.cmdClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClearSearch.AutoClearError = false;
            this.cmdClearSearch.BackColor = System.Drawing.SystemColors.Control;
            this.cmdClearSearch.ButtonDownSource = null;
            this.cmdClearSearch.ButtonHotSource = null;
            this.cmdClearSearch.ButtonUpSource = null;
            this.cmdClearSearch.FlashAlert = false;
            this.cmdClearSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClearSearch.FullImageButton = false;
            this.cmdClearSearch.HotTracking = true;
            this.cmdClearSearch.Location = new System.Drawing.Point(247, 95);
            this.cmdClearSearch.Name = "cmdClearSearch";
            this.cmdClearSearch.ShowFocusRect = false;
            this.cmdClearSearch.Size = new System.Drawing.Size(112, 56);
            this.cmdClearSearch.TabIndex = 1;
            this.cmdClearSearch.Text = "Clear";
            this.cmdClearSearch.Click += new System.EventHandler(this.cmdClearSearch_Click);
            // 
            // txtSearchGrpName
            // 
            this.txtSearchGrpName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchGrpName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchGrpName.Location = new System.Drawing.Point(133, 112);
            this.txtSearchGrpName.Name = "txtSearchGrpName";
            this.txtSearchGrpName.Size = new System.Drawing.Size(354, 29);
            this.txtSearchGrpName.TabIndex = 0;
            this.txtSearchGrpName.Visible = false;
            // 
            // c1cboSearchAgency
            // 
            this.c1cboSearchAgency.AddItemSeparator = ';';
            this.c1cboSearchAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.c1cboSearchAgency.Caption = "";
            this.c1cboSearchAgency.CaptionHeight = 17;
            this.c1cboSearchAgency.CaptionStyle = style1;
            this.c1cboSearchAgency.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.c1cboSearchAgency.ColumnCaptionHeight = 17;
            this.c1cboSearchAgency.ColumnFooterHeight = 17;
            this.c1cboSearchAgency.ContentHeight = 24;
            this.c1cboSearchAgency.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.c1cboSearchAgency.EditorBackColor = System.Drawing.SystemColors.Window;
            this.c1cboSearchAgency.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.c1cboSearchAgency.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.c1cboSearchAgency.EditorHeight = 24;
            this.c1cboSearchAgency.EvenRowStyle = style2;
            this.c1cboSearchAgency.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
            this.c1cboSearchAgency.FooterStyle = style3;
            this.c1cboSearchAgency.GapHeight = 2;
            this.c1cboSearchAgency.HeadingStyle = style4;
            this.c1cboSearchAgency.HighLightRowStyle = style5;
            this.c1cboSearchAgency.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboSearchAgency.Images"))));
            this.c1cboSearchAgency.ItemHeight = 15;
            this.c1cboSearchAgency.Location = new System.Drawing.Point(84, 24);
            this.c1cboSearchAgency.MatchEntryTimeout = ((long)(2000));
            this.c1cboSearchAgency.MaxDropDownItems = ((short)(5));
            this.c1cboSearchAgency.MaxLength = 32767;
            this.c1cboSearchAgency.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.c1cboSearchAgency.Name = "c1cboSearchAgency";
            this.c1cboSearchAgency.OddRowStyle = style6;
            this.c1cboSearchAgency.PartialRightColumn = false;
            this.c1cboSearchAgency.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.c1cboSearchAgency.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.c1cboSearchAgency.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1cboSearchAgency.SelectedStyle = style7;
            this.c1cboSearchAgency.Size = new System.Drawing.Size(403, 30);
            this.c1cboSearchAgency.Style = style8;
            this.c1cboSearchAgency.TabIndex = 0;
            this.c1cboSearchAgency.SelectedValueChanged += new System.EventHandler(this.c1cboSearchAgency_SelectedValueChanged);
            this.c1cboSearchAgency.PropBag = resources.GetString("c1cboSearchAgency.PropBag");
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(2, 27);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(82, 25);
            this.label16.TabIndex = 48;
            this.label16.Text = "Agency:";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(127, 25);
            this.label3.TabIndex = 47;
            this.label3.Text = "Name:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Visible = false;
            // 
            // lblSearchErr
            // 
            this.lblSearchErr.AutoEllipsis = true;
            this.lblSearchErr.ForeColor = System.Drawing.Color.Red;
            this.lblSearchErr.Location = new System.Drawing.Point(252, 62);
            this.lblSearchErr.Name = "lblSearchErr";
            this.lblSearchErr.Size = new System.Drawing.Size(235, 25);
            this.lblSearchErr.TabIndex = 113;
            this.lblSearchErr.Text = "Please select Agency.";
            // 
            // cmdNew
            // 
            this.cmdNew.AlertColor = System.Drawing.Color.Red;
            this.cmdNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNew.AutoClearError = false;
            this.cmdNew.BackColor = System.Drawing.SystemColors.Control;
            this.cmdNew.ButtonDownSource = null;
            this.cmdNew.ButtonHotSource = null;
            this.cmdNew.ButtonUpSource = null;
            this.cmdNew.FlashAlert = false;
            this.cmdNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdNew.FullImageButton = false;
            this.cmdNew.HotTracking = true;
            this.cmdNew.Location = new System.Drawing.Point(227, 95);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.ShowFocusRect = false;
            this.cmdNew.Size = new System.Drawing.Size(132, 56);
            this.cmdNew.TabIndex = 2;
            this.cmdNew.Text = "New Incident Type";
            this.cmdNew.Visible = false;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // lblUserAdministrationInfo
            // 
            this.lblUserAdministrationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUserAdministrationInfo.Location = new System.Drawing.Point(5, 523);
            this.lblUserAdministrationInfo.Name = "lblUserAdministrationInfo";
            this.lblUserAdministrationInfo.Size = new System.Drawing.Size(112, 61);
            this.lblUserAdministrationInfo.TabIndex = 101;
            this.lblUserAdministrationInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // c1dtpIncidentType
            // 
            this.c1dtpIncidentType.Controls.Add(this.pnlProfile);
            this.c1dtpIncidentType.Location = new System.Drawing.Point(1, 34);
            this.c1dtpIncidentType.Name = "c1dtpIncidentType";
            this.c1dtpIncidentType.Size = new System.Drawing.Size(503, 587);
            this.c1dtpIncidentType.TabIndex = 2;
            this.c1dtpIncidentType.Text = "Incident Type Profile";
            // 
            // pnlProfile
            // 
            this.pnlProfile.Controls.Add(this.cmdAddNewSubType);
            this.pnlProfile.Controls.Add(this.lstSubTypes);
            this.pnlProfile.Controls.Add(this.lblNewSubType);
            this.pnlProfile.Controls.Add(this.cmdRemoveSubType);
            this.pnlProfile.Controls.Add(this.cmdSaveSubType);
            this.pnlProfile.Controls.Add(this.txtSubTypeDescr);
            this.pnlProfile.Controls.Add(this.label2);
            this.pnlProfile.Controls.Add(this.txtSubTypeName);
            this.pnlProfile.Controls.Add(this.label5);
            this.pnlProfile.Controls.Add(this.label1);
            this.pnlProfile.Controls.Add(this.cmdDeactivate);
            this.pnlProfile.Controls.Add(this.cmdCancelProfile);
            this.pnlProfile.Controls.Add(this.cmdSaveModifyProfile);
            this.pnlProfile.Controls.Add(this.lblProfileAgency);
            this.pnlProfile.Controls.Add(this.txtProfileDescr);
            this.pnlProfile.Controls.Add(this.lblProfileStatus);
            this.pnlProfile.Controls.Add(this.label8);
            this.pnlProfile.Controls.Add(this.txtProfileName);
            this.pnlProfile.Controls.Add(this.label7);
            this.pnlProfile.Controls.Add(this.label6);
            this.pnlProfile.Controls.Add(this.label4);
            this.pnlProfile.Controls.Add(this.lblIncidentTypeProfileInfo);
            this.pnlProfile.Location = new System.Drawing.Point(0, 0);
            this.pnlProfile.Name = "pnlProfile";
            this.pnlProfile.Size = new System.Drawing.Size(503, 587);
            this.pnlProfile.TabIndex = 102;
            // 
            // cmdAddNewSubType
            // 
            this.cmdAddNewSubType.AlertColor = System.Drawing.Color.Red;
            this.cmdAddNewSubType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddNewSubType.AutoClearError = false;
            this.cmdAddNewSubType.BackColor = System.Drawing.SystemColors.Control;
            this.cmdAddNewSubType.ButtonDownSource = null;
            this.cmdAddNewSubType.ButtonHotSource = null;
            this.cmdAddNewSubType.ButtonUpSource = null;
            this.cmdAddNewSubType.FlashAlert = false;
            this.cmdAddNewSubType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAddNewSubType.FullImageButton = false;
            this.cmdAddNewSubType.HotTracking = true;
            this.cmdAddNewSubType.Location = new System.Drawing.Point(386, 201);
            this.cmdAddNewSubType.Name = "cmdAddNewSubType";
            this.cmdAddNewSubType.ShowFocusRect = false;
            this.cmdAddNewSubType.Size = new System.Drawing.Size(112, 56);
            this.cmdAddNewSubType.TabIndex = 138;
            this.cmdAddNewSubType.Text = "Add New";
            this.cmdAddNewSubType.Click += new System.EventHandler(this.cmdAddNewSubType_Click);
            // 
            // lstSubTypes
            // 
            this.lstSubTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lstSubTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstSubTypes.HorizontalScrollbar = true;
            this.lstSubTypes.ItemHeight = 24;
            this.lstSubTypes.Location = new System.Drawing.Point(7, 201);
            this.lstSubTypes.Name = "lstSubTypes";
            this.lstSubTypes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSubTypes.Size = new System.Drawing.Size(364, 148);
            this.lstSubTypes.Sorted = true;
            this.lstSubTypes.TabIndex = 136;
            this.lstSubTypes.SelectedIndexChanged += new System.EventHandler(this.lstSubTypes_SelectedIndexChanged);
            // 
            // lblNewSubType
            // 
            this.lblNewSubType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNewSubType.AutoEllipsis = true;
            this.lblNewSubType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewSubType.ForeColor = System.Drawing.Color.Red;
            this.lblNewSubType.Location = new System.Drawing.Point(99, 352);
            this.lblNewSubType.Name = "lblNewSubType";
            this.lblNewSubType.Size = new System.Drawing.Size(272, 24);
            this.lblNewSubType.TabIndex = 137;
            this.lblNewSubType.Text = "<NEW SUBTYPE>";
            this.lblNewSubType.Visible = false;
            // 
            // cmdRemoveSubType
            // 
            this.cmdRemoveSubType.AlertColor = System.Drawing.Color.Red;
            this.cmdRemoveSubType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemoveSubType.AutoClearError = false;
            this.cmdRemoveSubType.BackColor = System.Drawing.SystemColors.Control;
            this.cmdRemoveSubType.ButtonDownSource = null;
            this.cmdRemoveSubType.ButtonHotSource = null;
            this.cmdRemoveSubType.ButtonUpSource = null;
            this.cmdRemoveSubType.FlashAlert = false;
            this.cmdRemoveSubType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRemoveSubType.FullImageButton = false;
            this.cmdRemoveSubType.HotTracking = true;
            this.cmdRemoveSubType.Location = new System.Drawing.Point(386, 263);
            this.cmdRemoveSubType.Name = "cmdRemoveSubType";
            this.cmdRemoveSubType.ShowFocusRect = false;
            this.cmdRemoveSubType.Size = new System.Drawing.Size(112, 56);
            this.cmdRemoveSubType.TabIndex = 135;
            this.cmdRemoveSubType.Text = "Remove";
            this.cmdRemoveSubType.Click += new System.EventHandler(this.cmdRemoveSubType_Click);
            // 
            // cmdSaveSubType
            // 
            this.cmdSaveSubType.AlertColor = System.Drawing.Color.Red;
            this.cmdSaveSubType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSaveSubType.AutoClearError = false;
            this.cmdSaveSubType.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSaveSubType.ButtonDownSource = null;
            this.cmdSaveSubType.ButtonHotSource = null;
            this.cmdSaveSubType.ButtonUpSource = null;
            this.cmdSaveSubType.FlashAlert = false;
            this.cmdSaveSubType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSaveSubType.FullImageButton = false;
            this.cmdSaveSubType.HotTracking = true;
            this.cmdSaveSubType.Location = new System.Drawing.Point(386, 380);
            this.cmdSaveSubType.Name = "cmdSaveSubType";
            this.cmdSaveSubType.ShowFocusRect = false;
            this.cmdSaveSubType.Size = new System.Drawing.Size(112, 56);
            this.cmdSaveSubType.TabIndex = 134;
            this.cmdSaveSubType.Text = "Save Sub Type";
            this.cmdSaveSubType.Click += new System.EventHandler(this.cmdSaveSubType_Click);
            // 
            // txtSubTypeDescr
            // 
            this.txtSubTypeDescr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubTypeDescr.Location = new System.Drawing.Point(7, 437);
            this.txtSubTypeDescr.Multiline = true;
            this.txtSubTypeDescr.Name = "txtSubTypeDescr";
            this.txtSubTypeDescr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSubTypeDescr.Size = new System.Drawing.Size(364, 58);
            this.txtSubTypeDescr.TabIndex = 131;
            this.txtSubTypeDescr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSubTypeDescr_KeyPress);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 412);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 25);
            this.label2.TabIndex = 133;
            this.label2.Text = "Description:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSubTypeName
            // 
            this.txtSubTypeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubTypeName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubTypeName.Location = new System.Drawing.Point(7, 380);
            this.txtSubTypeName.Name = "txtSubTypeName";
            this.txtSubTypeName.Size = new System.Drawing.Size(364, 29);
            this.txtSubTypeName.TabIndex = 130;
            this.txtSubTypeName.TextChanged += new System.EventHandler(this.txtSubTypeName_TextChanged);
            this.txtSubTypeName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSubTypeName_KeyPress);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 352);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 25);
            this.label5.TabIndex = 132;
            this.label5.Text = "Name:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 173);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(368, 25);
            this.label1.TabIndex = 129;
            this.label1.Text = "Incident Sub Types:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdDeactivate
            // 
            this.cmdDeactivate.AlertColor = System.Drawing.Color.Red;
            this.cmdDeactivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeactivate.AutoClearError = false;
            this.cmdDeactivate.BackColor = System.Drawing.SystemColors.Control;
            this.cmdDeactivate.ButtonDownSource = null;
            this.cmdDeactivate.ButtonHotSource = null;
            this.cmdDeactivate.ButtonUpSource = null;
            this.cmdDeactivate.FlashAlert = false;
            this.cmdDeactivate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDeactivate.FullImageButton = false;
            this.cmdDeactivate.HotTracking = true;
            this.cmdDeactivate.Location = new System.Drawing.Point(132, 523);
            this.cmdDeactivate.Name = "cmdDeactivate";
            this.cmdDeactivate.ShowFocusRect = false;
            this.cmdDeactivate.Size = new System.Drawing.Size(112, 56);
            this.cmdDeactivate.TabIndex = 7;
            this.cmdDeactivate.Text = "Deactivate";
            this.cmdDeactivate.Visible = false;
            this.cmdDeactivate.Click += new System.EventHandler(this.cmdDeactivate_Click);
            // 
            // cmdCancelProfile
            // 
            this.cmdCancelProfile.AlertColor = System.Drawing.Color.Red;
            this.cmdCancelProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancelProfile.AutoClearError = false;
            this.cmdCancelProfile.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancelProfile.ButtonDownSource = null;
            this.cmdCancelProfile.ButtonHotSource = null;
            this.cmdCancelProfile.ButtonUpSource = null;
            this.cmdCancelProfile.FlashAlert = false;
            this.cmdCancelProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancelProfile.FullImageButton = false;
            this.cmdCancelProfile.HotTracking = true;
            this.cmdCancelProfile.Location = new System.Drawing.Point(259, 523);
            this.cmdCancelProfile.Name = "cmdCancelProfile";
            this.cmdCancelProfile.ShowFocusRect = false;
            this.cmdCancelProfile.Size = new System.Drawing.Size(112, 56);
            this.cmdCancelProfile.TabIndex = 8;
            this.cmdCancelProfile.Text = "Cancel";
            this.cmdCancelProfile.Click += new System.EventHandler(this.cmdCancelProfile_Click);
            // 
            // cmdSaveModifyProfile
            // 
            this.cmdSaveModifyProfile.AlertColor = System.Drawing.Color.Red;
            this.cmdSaveModifyProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSaveModifyProfile.AutoClearError = false;
            this.cmdSaveModifyProfile.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSaveModifyProfile.ButtonDownSource = null;
            this.cmdSaveModifyProfile.ButtonHotSource = null;
            this.cmdSaveModifyProfile.ButtonUpSource = null;
            this.cmdSaveModifyProfile.FlashAlert = false;
            this.cmdSaveModifyProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSaveModifyProfile.FullImageButton = false;
            this.cmdSaveModifyProfile.HotTracking = true;
            this.cmdSaveModifyProfile.Location = new System.Drawing.Point(386, 523);
            this.cmdSaveModifyProfile.Name = "cmdSaveModifyProfile";
            this.cmdSaveModifyProfile.ShowFocusRect = false;
            this.cmdSaveModifyProfile.Size = new System.Drawing.Size(112, 56);
            this.cmdSaveModifyProfile.TabIndex = 9;
            this.cmdSaveModifyProfile.Text = "Modify";
            this.cmdSaveModifyProfile.Click += new System.EventHandler(this.cmdSaveModifyProfile_Click);
            // 
            // lblProfileAgency
            // 
            this.lblProfileAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProfileAgency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblProfileAgency.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfileAgency.Location = new System.Drawing.Point(109, 42);
            this.lblProfileAgency.Name = "lblProfileAgency";
            this.lblProfileAgency.Size = new System.Drawing.Size(369, 29);
            this.lblProfileAgency.TabIndex = 128;
            this.lblProfileAgency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtProfileDescr
            // 
            this.txtProfileDescr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProfileDescr.Location = new System.Drawing.Point(109, 109);
            this.txtProfileDescr.Multiline = true;
            this.txtProfileDescr.Name = "txtProfileDescr";
            this.txtProfileDescr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProfileDescr.Size = new System.Drawing.Size(369, 58);
            this.txtProfileDescr.TabIndex = 2;
            // 
            // lblProfileStatus
            // 
            this.lblProfileStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProfileStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblProfileStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfileStatus.Location = new System.Drawing.Point(109, 10);
            this.lblProfileStatus.Name = "lblProfileStatus";
            this.lblProfileStatus.Size = new System.Drawing.Size(369, 29);
            this.lblProfileStatus.TabIndex = 106;
            this.lblProfileStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(-5, 111);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(114, 25);
            this.label8.TabIndex = 57;
            this.label8.Text = "Description:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProfileName
            // 
            this.txtProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProfileName.Enabled = false;
            this.txtProfileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProfileName.Location = new System.Drawing.Point(109, 76);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.ReadOnly = true;
            this.txtProfileName.Size = new System.Drawing.Size(369, 29);
            this.txtProfileName.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(-5, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(114, 25);
            this.label7.TabIndex = 55;
            this.label7.Text = "Agency:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(-5, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(114, 25);
            this.label6.TabIndex = 51;
            this.label6.Text = "Name:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(-5, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 25);
            this.label4.TabIndex = 52;
            this.label4.Text = "Status:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIncidentTypeProfileInfo
            // 
            this.lblIncidentTypeProfileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIncidentTypeProfileInfo.Location = new System.Drawing.Point(3, 494);
            this.lblIncidentTypeProfileInfo.Name = "lblIncidentTypeProfileInfo";
            this.lblIncidentTypeProfileInfo.Size = new System.Drawing.Size(491, 31);
            this.lblIncidentTypeProfileInfo.TabIndex = 101;
            this.lblIncidentTypeProfileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // IncidentTypeAdminPane
            // 
            this.Controls.Add(this.c1DockTabIncidentTypeAdmin);
            this.Name = "IncidentTypeAdminPane";
            this.Load += new System.EventHandler(this.IncidentTypeAdminPane_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockTabIncidentTypeAdmin)).EndInit();
            this.c1DockTabIncidentTypeAdmin.ResumeLayout(false);
            this.c1dtpIncidentTypeSearch.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1grdResults)).EndInit();
            this.grpFind.ResumeLayout(false);
            this.grpFind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).EndInit();
            this.c1dtpIncidentType.ResumeLayout(false);
            this.pnlProfile.ResumeLayout(false);
            this.pnlProfile.PerformLayout();
            this.ResumeLayout(false);

        }

        internal C1.Win.C1Command.C1DockingTab c1DockTabIncidentTypeAdmin;
        private C1.Win.C1Command.C1DockingTabPage c1dtpIncidentTypeSearch;
        private System.Windows.Forms.Panel pnlSearch;
        private org.fentetix.client.gui.GraphicalButton cmdShowProfile;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.GroupBox grpFind;
        private System.Windows.Forms.TextBox txtSearchGrpName;
        private org.fentetix.client.gui.GraphicalButton cmdClearSearch;
        private System.Windows.Forms.Label label3;
        private org.fentetix.client.gui.GraphicalButton cmdSearch;
        private C1.Win.C1List.C1Combo c1cboSearchAgency;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblUserAdministrationInfo;
        private C1.Win.C1Command.C1DockingTabPage c1dtpIncidentType;
        private System.Windows.Forms.Panel pnlProfile;
        private org.fentetix.client.gui.GraphicalButton cmdCancelProfile;
        private org.fentetix.client.gui.GraphicalButton cmdDeactivate;
        private org.fentetix.client.gui.GraphicalButton cmdSaveModifyProfile;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtProfileName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblIncidentTypeProfileInfo;
        private org.fentetix.client.gui.GraphicalButton cmdRefreshSearch;
        private org.fentetix.client.gui.GraphicalButton cmdCancelSearch;
        private System.Windows.Forms.Label lblProfileStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtProfileDescr;
        private C1.Win.C1FlexGrid.C1FlexGrid c1grdResults;
        private System.Windows.Forms.Label lblSearchMsg;
        private System.Windows.Forms.Label lblSearchErr;
        private System.Windows.Forms.CheckBox chkIncludeInactive;
        private org.fentetix.client.gui.GraphicalButton cmdNew;
        private System.Windows.Forms.Label lblProfileAgency;
        private System.Windows.Forms.Label label1;
        private org.fentetix.client.gui.GraphicalButton cmdSaveSubType;
        private System.Windows.Forms.TextBox txtSubTypeDescr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSubTypeName;
        private System.Windows.Forms.Label label5;
        private org.fentetix.client.gui.GraphicalButton cmdRemoveSubType;
        private System.Windows.Forms.ListBox lstSubTypes;
        private System.Windows.Forms.Label lblNewSubType;
        private org.fentetix.client.gui.GraphicalButton cmdAddNewSubType;
    }
}
