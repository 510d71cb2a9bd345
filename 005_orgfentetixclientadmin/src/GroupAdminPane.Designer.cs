namespace org.fentetix.client.admin
{
	partial class GroupAdminPane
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
			this.c1DockTabGroupAdmin = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpGroupSearch = new C1.Win.C1Command.C1DockingTabPage();
			this.pnlGrpSearch = new System.Windows.Forms.Panel();
			this.lblSearchMsg = new System.Windows.Forms.Label();
			this.c1grdResults = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.cmdCancelSearch = new org.fentetix.client.gui.GraphicalButton();
			this.cmdShowProfile = new org.fentetix.client.gui.GraphicalButton();
			this.label60 = new System.Windows.Forms.Label();
			this.grpFind = new System.Windows.Forms.GroupBox();
			this.cmdNew = new org.fentetix.client.gui.GraphicalButton();
			this.chkIncludeInactive = new System.Windows.Forms.CheckBox();
			this.cmdSearch = new org.fentetix.client.gui.GraphicalButton();
			this.cmdClearSearch = new org.fentetix.client.gui.GraphicalButton();
			this.c1cboSearchAgency = new C1.Win.C1List.C1Combo();
			this.label16 = new System.Windows.Forms.Label();
			this.lblSearchErr = new System.Windows.Forms.Label();
			this.c1dtpGroup = new C1.Win.C1Command.C1DockingTabPage();
			this.pnlGrpProfile = new System.Windows.Forms.Panel();
			this.cmdDeactivate = new org.fentetix.client.gui.GraphicalButton();
			this.cmdCancelProfile = new org.fentetix.client.gui.GraphicalButton();
			this.cmdSaveModifyProfile = new org.fentetix.client.gui.GraphicalButton();
			this.lblProfileAgency = new System.Windows.Forms.Label();
			this.txtProfileDescr = new System.Windows.Forms.TextBox();
			this.lblProfileStatus = new System.Windows.Forms.Label();
			this.txtProfileName = new System.Windows.Forms.TextBox();
			this.lstAvailableUsers = new System.Windows.Forms.ListBox();
			this.lstMembers = new System.Windows.Forms.ListBox();
			this.cmdAddMember = new org.fentetix.client.gui.GraphicalButton();
			this.cmdRemoveMember = new org.fentetix.client.gui.GraphicalButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblProfileInfo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabGroupAdmin)).BeginInit();
			this.c1DockTabGroupAdmin.SuspendLayout();
			this.c1dtpGroupSearch.SuspendLayout();
			this.pnlGrpSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1grdResults)).BeginInit();
			this.grpFind.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).BeginInit();
			this.c1dtpGroup.SuspendLayout();
			this.pnlGrpProfile.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1DockTabGroupAdmin
			// 
			this.c1DockTabGroupAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.c1DockTabGroupAdmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockTabGroupAdmin.Controls.Add(this.c1dtpGroupSearch);
			this.c1DockTabGroupAdmin.Controls.Add(this.c1dtpGroup);
			this.c1DockTabGroupAdmin.Location = new System.Drawing.Point(4, 8);
			this.c1DockTabGroupAdmin.Name = "c1DockTabGroupAdmin";
			this.c1DockTabGroupAdmin.Size = new System.Drawing.Size(505, 622);
			this.c1DockTabGroupAdmin.TabIndex = 2;
			this.c1DockTabGroupAdmin.SelectedIndexChanged += new System.EventHandler(this.c1DockTabGroupAdmin_SelectedIndexChanged);
			// 
			// c1dtpGroupSearch
			// 
			this.c1dtpGroupSearch.Controls.Add(this.pnlGrpSearch);
			this.c1dtpGroupSearch.Location = new System.Drawing.Point(1, 34);
			this.c1dtpGroupSearch.Name = "c1dtpGroupSearch";
			this.c1dtpGroupSearch.Size = new System.Drawing.Size(503, 587);
			this.c1dtpGroupSearch.TabIndex = 0;
			this.c1dtpGroupSearch.Text = "Group Search";
			// 
			// pnlGrpSearch
			// 
			this.pnlGrpSearch.Controls.Add(this.lblSearchMsg);
			this.pnlGrpSearch.Controls.Add(this.c1grdResults);
			this.pnlGrpSearch.Controls.Add(this.cmdCancelSearch);
			this.pnlGrpSearch.Controls.Add(this.cmdShowProfile);
			this.pnlGrpSearch.Controls.Add(this.label60);
			this.pnlGrpSearch.Controls.Add(this.grpFind);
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
			this.c1grdResults.ColumnInfo = "2,0,0,0,0,130,Columns:0{Name:\"name\";Caption:\"Group Name\";}\t1{Name:\"status\";Caption:\"Status\";}\t";
			this.c1grdResults.Location = new System.Drawing.Point(5, 203);
			this.c1grdResults.Name = "c1grdResults";
			this.c1grdResults.Rows.DefaultSize = 26;
			this.c1grdResults.Size = new System.Drawing.Size(489, 306);
			this.c1grdResults.TabIndex = 0;
			this.c1grdResults.SelChange += new System.EventHandler(this.c1grdResults_SelChange);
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
			this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label60.Location = new System.Drawing.Point(5, 175);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(150, 25);
			this.label60.TabIndex = 103;
			this.label60.Text = "Search Results:";
			// 
			// grpFind
			// 
			this.grpFind.Controls.Add(this.cmdNew);
			this.grpFind.Controls.Add(this.chkIncludeInactive);
			this.grpFind.Controls.Add(this.cmdSearch);
			this.grpFind.Controls.Add(this.cmdClearSearch);
			this.grpFind.Controls.Add(this.c1cboSearchAgency);
			this.grpFind.Controls.Add(this.label16);
			this.grpFind.Controls.Add(this.lblSearchErr);
			this.grpFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpFind.Location = new System.Drawing.Point(5, 0);
			this.grpFind.Name = "grpFind";
			this.grpFind.Size = new System.Drawing.Size(494, 163);
			this.grpFind.TabIndex = 102;
			this.grpFind.TabStop = false;
			this.grpFind.Text = "Find Group";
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
			this.cmdNew.Text = "New Group";
			this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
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
			this.cmdClearSearch.Click += new System.EventHandler(this.cmdClearSearch_Click);
			// 
			// c1cboSearchAgency
			// 
			this.c1cboSearchAgency.AddItemSeparator = ';';
			this.c1cboSearchAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.c1cboSearchAgency.Caption = "";
			this.c1cboSearchAgency.ContentHeight = 24;
			this.c1cboSearchAgency.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c1cboSearchAgency.EditorHeight = 24;
			this.c1cboSearchAgency.Location = new System.Drawing.Point(84, 24);
			this.c1cboSearchAgency.Name = "c1cboSearchAgency";
			this.c1cboSearchAgency.Size = new System.Drawing.Size(403, 30);
			this.c1cboSearchAgency.TabIndex = 0;
			this.c1cboSearchAgency.SelectedValueChanged += new System.EventHandler(this.c1cboSearchAgency_SelectedValueChanged);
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
			// lblSearchErr
			// 
			this.lblSearchErr.AutoEllipsis = true;
			this.lblSearchErr.ForeColor = System.Drawing.Color.Red;
			this.lblSearchErr.Location = new System.Drawing.Point(200, 62);
			this.lblSearchErr.Name = "lblSearchErr";
			this.lblSearchErr.Size = new System.Drawing.Size(287, 25);
			this.lblSearchErr.TabIndex = 113;
			this.lblSearchErr.Text = "Please select Agency.";
			// 
			// c1dtpGroup
			// 
			this.c1dtpGroup.Controls.Add(this.pnlGrpProfile);
			this.c1dtpGroup.Location = new System.Drawing.Point(1, 34);
			this.c1dtpGroup.Name = "c1dtpGroup";
			this.c1dtpGroup.Size = new System.Drawing.Size(503, 587);
			this.c1dtpGroup.TabIndex = 2;
			this.c1dtpGroup.Text = "Group Profile";
			// 
			// pnlGrpProfile
			// 
			this.pnlGrpProfile.Controls.Add(this.cmdDeactivate);
			this.pnlGrpProfile.Controls.Add(this.cmdCancelProfile);
			this.pnlGrpProfile.Controls.Add(this.cmdSaveModifyProfile);
			this.pnlGrpProfile.Controls.Add(this.lblProfileAgency);
			this.pnlGrpProfile.Controls.Add(this.txtProfileDescr);
			this.pnlGrpProfile.Controls.Add(this.lblProfileStatus);
			this.pnlGrpProfile.Controls.Add(this.txtProfileName);
			this.pnlGrpProfile.Controls.Add(this.lstAvailableUsers);
			this.pnlGrpProfile.Controls.Add(this.lstMembers);
			this.pnlGrpProfile.Controls.Add(this.cmdAddMember);
			this.pnlGrpProfile.Controls.Add(this.cmdRemoveMember);
			this.pnlGrpProfile.Controls.Add(this.label4);
			this.pnlGrpProfile.Controls.Add(this.label7);
			this.pnlGrpProfile.Controls.Add(this.label6);
			this.pnlGrpProfile.Controls.Add(this.label8);
			this.pnlGrpProfile.Controls.Add(this.label9);
			this.pnlGrpProfile.Controls.Add(this.label10);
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
			this.txtProfileDescr.Size = new System.Drawing.Size(369, 60);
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
			// lstAvailableUsers
			// 
			this.lstAvailableUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.lstAvailableUsers.HorizontalScrollbar = true;
			this.lstAvailableUsers.ItemHeight = 24;
			this.lstAvailableUsers.Location = new System.Drawing.Point(5, 205);
			this.lstAvailableUsers.Name = "lstAvailableUsers";
			this.lstAvailableUsers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAvailableUsers.Size = new System.Drawing.Size(185, 244);
			this.lstAvailableUsers.Sorted = true;
			this.lstAvailableUsers.TabIndex = 3;
			// 
			// lstMembers
			// 
			this.lstMembers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.lstMembers.HorizontalScrollbar = true;
			this.lstMembers.ItemHeight = 24;
			this.lstMembers.Location = new System.Drawing.Point(312, 205);
			this.lstMembers.Name = "lstMembers";
			this.lstMembers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstMembers.Size = new System.Drawing.Size(185, 244);
			this.lstMembers.Sorted = true;
			this.lstMembers.TabIndex = 6;
			// 
			// cmdAddMember
			// 
			this.cmdAddMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdAddMember.BackColor = System.Drawing.SystemColors.Control;
			this.cmdAddMember.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdAddMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdAddMember.HotTracking = true;
			this.cmdAddMember.Location = new System.Drawing.Point(195, 250);
			this.cmdAddMember.Name = "cmdAddMember";
			this.cmdAddMember.ShowFocusRect = false;
			this.cmdAddMember.Size = new System.Drawing.Size(112, 56);
			this.cmdAddMember.TabIndex = 4;
			this.cmdAddMember.Text = "Add >";
			this.cmdAddMember.Click += new System.EventHandler(this.cmdAddMember_Click);
			// 
			// cmdRemoveMember
			// 
			this.cmdRemoveMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdRemoveMember.BackColor = System.Drawing.SystemColors.Control;
			this.cmdRemoveMember.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdRemoveMember.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdRemoveMember.HotTracking = true;
			this.cmdRemoveMember.Location = new System.Drawing.Point(195, 330);
			this.cmdRemoveMember.Name = "cmdRemoveMember";
			this.cmdRemoveMember.ShowFocusRect = false;
			this.cmdRemoveMember.Size = new System.Drawing.Size(112, 56);
			this.cmdRemoveMember.TabIndex = 5;
			this.cmdRemoveMember.Text = "< Remove";
			this.cmdRemoveMember.Click += new System.EventHandler(this.cmdRemoveMember_Click);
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
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(5, 177);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(185, 25);
			this.label9.TabIndex = 58;
			this.label9.Text = "Users:";
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(312, 177);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(185, 25);
			this.label10.TabIndex = 59;
			this.label10.Text = "Members:";
			// 
			// lblProfileInfo
			// 
			this.lblProfileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblProfileInfo.Location = new System.Drawing.Point(3, 452);
			this.lblProfileInfo.Name = "lblProfileInfo";
			this.lblProfileInfo.Size = new System.Drawing.Size(491, 68);
			this.lblProfileInfo.TabIndex = 101;
			this.lblProfileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// GroupAdminPane
			// 
			this.Controls.Add(this.c1DockTabGroupAdmin);
			this.Name = "GroupAdminPane";
			this.Load += new System.EventHandler(this.GroupAdminPane_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabGroupAdmin)).EndInit();
			this.c1DockTabGroupAdmin.ResumeLayout(false);
			this.c1dtpGroupSearch.ResumeLayout(false);
			this.pnlGrpSearch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1grdResults)).EndInit();
			this.grpFind.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1cboSearchAgency)).EndInit();
			this.c1dtpGroup.ResumeLayout(false);
			this.pnlGrpProfile.ResumeLayout(false);
			this.pnlGrpProfile.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		internal C1.Win.C1Command.C1DockingTab c1DockTabGroupAdmin;
		private C1.Win.C1Command.C1DockingTabPage c1dtpGroupSearch;
		private System.Windows.Forms.Panel pnlGrpSearch;
		private System.Windows.Forms.Label lblSearchMsg;
		private C1.Win.C1FlexGrid.C1FlexGrid c1grdResults;
		private org.fentetix.client.gui.GraphicalButton cmdCancelSearch;
		private org.fentetix.client.gui.GraphicalButton cmdShowProfile;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.GroupBox grpFind;
		private org.fentetix.client.gui.GraphicalButton cmdNew;
		private System.Windows.Forms.CheckBox chkIncludeInactive;
		private org.fentetix.client.gui.GraphicalButton cmdSearch;
		private org.fentetix.client.gui.GraphicalButton cmdClearSearch;
		private C1.Win.C1List.C1Combo c1cboSearchAgency;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label lblSearchErr;
		private C1.Win.C1Command.C1DockingTabPage c1dtpGroup;
		private System.Windows.Forms.Panel pnlGrpProfile;
		private org.fentetix.client.gui.GraphicalButton cmdDeactivate;
		private org.fentetix.client.gui.GraphicalButton cmdCancelProfile;
		private org.fentetix.client.gui.GraphicalButton cmdSaveModifyProfile;
		private System.Windows.Forms.Label lblProfileAgency;
		private System.Windows.Forms.TextBox txtProfileDescr;
		private System.Windows.Forms.Label lblProfileStatus;
		private System.Windows.Forms.TextBox txtProfileName;
		private System.Windows.Forms.ListBox lstAvailableUsers;
		private System.Windows.Forms.ListBox lstMembers;
		private org.fentetix.client.gui.GraphicalButton cmdAddMember;
		private org.fentetix.client.gui.GraphicalButton cmdRemoveMember;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblProfileInfo;
	}
}
