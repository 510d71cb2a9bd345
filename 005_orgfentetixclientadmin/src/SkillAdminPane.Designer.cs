namespace org.fentetix.client.admin
{
	partial class SkillAdminPane
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkillAdminPane));
			C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
			this.c1DockTabSkillAdmin = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpSkillSearch = new C1.Win.C1Command.C1DockingTabPage();
			this.pnlGrpSearch = new System.Windows.Forms.Panel();
			this.lblSearchMsg = new System.Windows.Forms.Label();
			this.c1grdResults = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.cmdRefreshSearch = new org.fentetix.client.gui.GraphicalButton();
			this.cmdCancelSearch = new org.fentetix.client.gui.GraphicalButton();
			this.cmdShowProfile = new org.fentetix.client.gui.GraphicalButton();
			this.label60 = new System.Windows.Forms.Label();
			this.grpFind = new System.Windows.Forms.GroupBox();
			this.cmdNew = new org.fentetix.client.gui.GraphicalButton();
			this.chkIncludeInactive = new System.Windows.Forms.CheckBox();
			this.cmdSearch = new org.fentetix.client.gui.GraphicalButton();
			this.cmdClearSearch = new org.fentetix.client.gui.GraphicalButton();
			this.txtSearchGrpName = new System.Windows.Forms.TextBox();
			this.c1cboSearchAgency = new C1.Win.C1List.C1Combo();
			this.label16 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblSearchErr = new System.Windows.Forms.Label();
			this.lblUserAdministrationInfo = new System.Windows.Forms.Label();
			this.c1dtpSkill = new C1.Win.C1Command.C1DockingTabPage();
			this.pnlGrpProfile = new System.Windows.Forms.Panel();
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
			this.lblProfileInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabSkillAdmin)).BeginInit();
			this.c1DockTabSkillAdmin.SuspendLayout();
			this.c1dtpSkillSearch.SuspendLayout();
			this.pnlGrpSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1grdResults)).BeginInit();
			this.grpFind.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).BeginInit();
			this.c1dtpSkill.SuspendLayout();
			this.pnlGrpProfile.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1DockTabSkillAdmin
			// 
			this.c1DockTabSkillAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.c1DockTabSkillAdmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockTabSkillAdmin.Controls.Add(this.c1dtpSkillSearch);
			this.c1DockTabSkillAdmin.Controls.Add(this.c1dtpSkill);
			this.c1DockTabSkillAdmin.Location = new System.Drawing.Point(4, 8);
			this.c1DockTabSkillAdmin.Name = "c1DockTabSkillAdmin";
			this.c1DockTabSkillAdmin.SelectedIndex = 8;
			this.c1DockTabSkillAdmin.Size = new System.Drawing.Size(505, 622);
			this.c1DockTabSkillAdmin.TabIndex = 2;
			this.c1DockTabSkillAdmin.SelectedIndexChanged += new System.EventHandler(this.c1DockTabSkillAdmin_SelectedIndexChanged);
			// 
			// c1dtpSkillSearch
			// 
			this.c1dtpSkillSearch.Controls.Add(this.pnlGrpSearch);
			this.c1dtpSkillSearch.Location = new System.Drawing.Point(1, 34);
			this.c1dtpSkillSearch.Name = "c1dtpSkillSearch";
			this.c1dtpSkillSearch.Size = new System.Drawing.Size(503, 587);
			this.c1dtpSkillSearch.TabIndex = 0;
			this.c1dtpSkillSearch.Text = "Skill Search";
			// 
			// pnlGrpSearch
			// 
			this.pnlGrpSearch.Controls.Add(this.lblSearchMsg);
			this.pnlGrpSearch.Controls.Add(this.c1grdResults);
			this.pnlGrpSearch.Controls.Add(this.cmdRefreshSearch);
			this.pnlGrpSearch.Controls.Add(this.cmdCancelSearch);
			this.pnlGrpSearch.Controls.Add(this.cmdShowProfile);
			this.pnlGrpSearch.Controls.Add(this.label60);
			this.pnlGrpSearch.Controls.Add(this.grpFind);
			this.pnlGrpSearch.Controls.Add(this.lblUserAdministrationInfo);
			this.pnlGrpSearch.Location = new System.Drawing.Point(0, 0);
			this.pnlGrpSearch.Name = "pnlGrpSearch";
			this.pnlGrpSearch.Size = new System.Drawing.Size(503, 588);
			this.pnlGrpSearch.TabIndex = 2;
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
			this.c1grdResults.ColumnInfo = "2,0,0,0,0,130,Columns:0{Name:\"name\";Caption:\"Skill Name\";}\t1{Name:\"status\";Caption:\"Status\";}\t";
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
			this.cmdRefreshSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdRefreshSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdRefreshSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdRefreshSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdRefreshSearch.HotTracking = true;
			this.cmdRefreshSearch.Location = new System.Drawing.Point(123, 523);
			this.cmdRefreshSearch.Name = "cmdRefreshSearch";
			this.cmdRefreshSearch.ShowFocusRect = false;
			this.cmdRefreshSearch.Size = new System.Drawing.Size(112, 56);
			this.cmdRefreshSearch.TabIndex = 6;
			this.cmdRefreshSearch.Text = "Refresh Skills";
			this.cmdRefreshSearch.Visible = false;
			// 
			// cmdCancelSearch
			// 
			this.cmdCancelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancelSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCancelSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdCancelSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.cmdShowProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdShowProfile.BackColor = System.Drawing.SystemColors.Control;
			this.cmdShowProfile.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdShowProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.grpFind.Controls.Add(this.cmdNew);
			this.grpFind.Controls.Add(this.chkIncludeInactive);
			this.grpFind.Controls.Add(this.cmdSearch);
			this.grpFind.Controls.Add(this.cmdClearSearch);
			this.grpFind.Controls.Add(this.txtSearchGrpName);
			this.grpFind.Controls.Add(this.c1cboSearchAgency);
			this.grpFind.Controls.Add(this.label16);
			this.grpFind.Controls.Add(this.label3);
			this.grpFind.Controls.Add(this.lblSearchErr);
			this.grpFind.Location = new System.Drawing.Point(5, 0);
			this.grpFind.Name = "grpFind";
			this.grpFind.Size = new System.Drawing.Size(494, 163);
			this.grpFind.TabIndex = 102;
			this.grpFind.TabStop = false;
			this.grpFind.Text = "Find Skill";
			// 
			// cmdNew
			// 
			this.cmdNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdNew.BackColor = System.Drawing.SystemColors.Control;
			this.cmdNew.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdNew.HotTracking = true;
			this.cmdNew.Location = new System.Drawing.Point(247, 95);
			this.cmdNew.Name = "cmdNew";
			this.cmdNew.ShowFocusRect = false;
			this.cmdNew.Size = new System.Drawing.Size(112, 56);
			this.cmdNew.TabIndex = 2;
			this.cmdNew.Text = "New Skill";
			this.cmdNew.Click += new System.EventHandler(this.cmdNewSkill_Click);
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
			this.cmdSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.cmdClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClearSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdClearSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdClearSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdClearSearch.HotTracking = true;
			this.cmdClearSearch.Location = new System.Drawing.Point(118, 95);
			this.cmdClearSearch.Name = "cmdClearSearch";
			this.cmdClearSearch.ShowFocusRect = false;
			this.cmdClearSearch.Size = new System.Drawing.Size(112, 56);
			this.cmdClearSearch.TabIndex = 1;
			this.cmdClearSearch.Text = "Clear";
			this.cmdClearSearch.Click += new System.EventHandler(this.cmdClearSkillSearch_Click);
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
			// c1dtpSkill
			// 
			this.c1dtpSkill.Controls.Add(this.pnlGrpProfile);
			this.c1dtpSkill.Location = new System.Drawing.Point(1, 34);
			this.c1dtpSkill.Name = "c1dtpSkill";
			this.c1dtpSkill.Size = new System.Drawing.Size(503, 587);
			this.c1dtpSkill.TabIndex = 2;
			this.c1dtpSkill.Text = "Skill Profile";
			// 
			// pnlGrpProfile
			// 
			this.pnlGrpProfile.Controls.Add(this.cmdDeactivate);
			this.pnlGrpProfile.Controls.Add(this.cmdCancelProfile);
			this.pnlGrpProfile.Controls.Add(this.cmdSaveModifyProfile);
			this.pnlGrpProfile.Controls.Add(this.lblProfileAgency);
			this.pnlGrpProfile.Controls.Add(this.txtProfileDescr);
			this.pnlGrpProfile.Controls.Add(this.lblProfileStatus);
			this.pnlGrpProfile.Controls.Add(this.label8);
			this.pnlGrpProfile.Controls.Add(this.txtProfileName);
			this.pnlGrpProfile.Controls.Add(this.label7);
			this.pnlGrpProfile.Controls.Add(this.label6);
			this.pnlGrpProfile.Controls.Add(this.label4);
			this.pnlGrpProfile.Controls.Add(this.lblProfileInfo);
			this.pnlGrpProfile.Location = new System.Drawing.Point(0, 0);
			this.pnlGrpProfile.Name = "pnlGrpProfile";
			this.pnlGrpProfile.Size = new System.Drawing.Size(503, 587);
			this.pnlGrpProfile.TabIndex = 102;
			// 
			// cmdDeactivate
			// 
			this.cmdDeactivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdDeactivate.BackColor = System.Drawing.SystemColors.Control;
			this.cmdDeactivate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdDeactivate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdDeactivate.HotTracking = true;
			this.cmdDeactivate.Location = new System.Drawing.Point(132, 523);
			this.cmdDeactivate.Name = "cmdDeactivate";
			this.cmdDeactivate.ShowFocusRect = false;
			this.cmdDeactivate.Size = new System.Drawing.Size(112, 56);
			this.cmdDeactivate.TabIndex = 7;
			this.cmdDeactivate.Text = "Deactivate";
			this.cmdDeactivate.Click += new System.EventHandler(this.cmdDeactivate_Click);
			// 
			// cmdCancelProfile
			// 
			this.cmdCancelProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancelProfile.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCancelProfile.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdCancelProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.cmdSaveModifyProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSaveModifyProfile.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSaveModifyProfile.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdSaveModifyProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.txtProfileDescr.Size = new System.Drawing.Size(369, 175);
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
			this.txtProfileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtProfileName.Location = new System.Drawing.Point(109, 76);
			this.txtProfileName.Name = "txtProfileName";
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
			// lblProfileInfo
			// 
			this.lblProfileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblProfileInfo.Location = new System.Drawing.Point(3, 450);
			this.lblProfileInfo.Name = "lblProfileInfo";
			this.lblProfileInfo.Size = new System.Drawing.Size(491, 75);
			this.lblProfileInfo.TabIndex = 101;
			this.lblProfileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SkillAdminPane
			// 
			this.Controls.Add(this.c1DockTabSkillAdmin);
			this.Name = "SkillAdminPane";
			this.Load += new System.EventHandler(this.SkillAdminPane_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabSkillAdmin)).EndInit();
			this.c1DockTabSkillAdmin.ResumeLayout(false);
			this.c1dtpSkillSearch.ResumeLayout(false);
			this.pnlGrpSearch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1grdResults)).EndInit();
			this.grpFind.ResumeLayout(false);
			this.grpFind.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).EndInit();
			this.c1dtpSkill.ResumeLayout(false);
			this.pnlGrpProfile.ResumeLayout(false);
			this.pnlGrpProfile.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		internal C1.Win.C1Command.C1DockingTab c1DockTabSkillAdmin;
		private C1.Win.C1Command.C1DockingTabPage c1dtpSkillSearch;
		private System.Windows.Forms.Panel pnlGrpSearch;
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
		private C1.Win.C1Command.C1DockingTabPage c1dtpSkill;
		private System.Windows.Forms.Panel pnlGrpProfile;
		private org.fentetix.client.gui.GraphicalButton cmdCancelProfile;
		private org.fentetix.client.gui.GraphicalButton cmdDeactivate;
		private org.fentetix.client.gui.GraphicalButton cmdSaveModifyProfile;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtProfileName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblProfileInfo;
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
	}
}
