namespace org.fentetix.client.admin
{
	partial class LateHitAdminPane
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
			this.c1DockTabLateHit = new C1.Win.C1Command.C1DockingTab();
			this.c1dtpLateHitSearch = new C1.Win.C1Command.C1DockingTabPage();
			this.pnlLateHitSearch = new System.Windows.Forms.Panel();
			this.lblSearchMsg = new System.Windows.Forms.Label();
			this.c1grdResults = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.txtResponse = new System.Windows.Forms.TextBox();
			this.cmdCancelSearch = new org.fentetix.client.gui.GraphicalButton();
			this.label60 = new System.Windows.Forms.Label();
			this.grpFind = new System.Windows.Forms.GroupBox();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.nudHours = new System.Windows.Forms.NumericUpDown();
			this.nudMinutes = new System.Windows.Forms.NumericUpDown();
			this.cmdSearch = new org.fentetix.client.gui.GraphicalButton();
			this.cmdClearSearch = new org.fentetix.client.gui.GraphicalButton();
			this.label16 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblSearchErr = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabLateHit)).BeginInit();
			this.c1DockTabLateHit.SuspendLayout();
			this.c1dtpLateHitSearch.SuspendLayout();
			this.pnlLateHitSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1grdResults)).BeginInit();
			this.grpFind.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).BeginInit();
			this.SuspendLayout();
			// 
			// c1DockTabLateHit
			// 
			this.c1DockTabLateHit.Controls.Add(this.c1dtpLateHitSearch);
			this.c1DockTabLateHit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.c1DockTabLateHit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockTabLateHit.Location = new System.Drawing.Point(4, 8);
			this.c1DockTabLateHit.Name = "c1DockTabLateHit";
			this.c1DockTabLateHit.Size = new System.Drawing.Size(505, 622);
			this.c1DockTabLateHit.TabIndex = 2;
			// 
			// c1dtpLateHitSearch
			// 
			this.c1dtpLateHitSearch.Controls.Add(this.pnlLateHitSearch);
			this.c1dtpLateHitSearch.Location = new System.Drawing.Point(1, 34);
			this.c1dtpLateHitSearch.Name = "c1dtpLateHitSearch";
			this.c1dtpLateHitSearch.Size = new System.Drawing.Size(503, 587);
			this.c1dtpLateHitSearch.TabIndex = 0;
			this.c1dtpLateHitSearch.Text = "Late Hit Search";
			// 
			// pnlLateHitSearch
			// 
			this.pnlLateHitSearch.Controls.Add(this.lblSearchMsg);
			this.pnlLateHitSearch.Controls.Add(this.c1grdResults);
			this.pnlLateHitSearch.Controls.Add(this.txtResponse);
			this.pnlLateHitSearch.Controls.Add(this.cmdCancelSearch);
			this.pnlLateHitSearch.Controls.Add(this.label60);
			this.pnlLateHitSearch.Controls.Add(this.grpFind);
			this.pnlLateHitSearch.Location = new System.Drawing.Point(0, 0);
			this.pnlLateHitSearch.Name = "pnlLateHitSearch";
			this.pnlLateHitSearch.Size = new System.Drawing.Size(503, 588);
			this.pnlLateHitSearch.TabIndex = 2;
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
			this.c1grdResults.ColumnInfo = "4,0,0,0,0,130,Columns:0{Name:\"time\";Caption:\"Time\";}\t1{Name:\"source\";Caption:\"Source\";}\t2{Name:\"queryKey\";Caption:\"Query Key\";}\t3{Name:\"response\";Caption:\"Response\";}\t";
			this.c1grdResults.Location = new System.Drawing.Point(5, 203);
			this.c1grdResults.Name = "c1grdResults";
			this.c1grdResults.Rows.DefaultSize = 26;
			this.c1grdResults.Size = new System.Drawing.Size(489, 200);
			this.c1grdResults.TabIndex = 0;
			this.c1grdResults.SelChange += new System.EventHandler(this.c1grdResults_SelChange);
			// 
			// txtResponse
			// 
			this.txtResponse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtResponse.Location = new System.Drawing.Point(5, 410);
			this.txtResponse.Multiline = true;
			this.txtResponse.Name = "txtResponse";
			this.txtResponse.ReadOnly = true;
			this.txtResponse.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtResponse.Size = new System.Drawing.Size(489, 105);
			this.txtResponse.TabIndex = 3;
			// 
			// cmdCancelSearch
			// 
			this.cmdCancelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancelSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCancelSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
			this.cmdCancelSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdCancelSearch.HotTracking = true;
			this.cmdCancelSearch.Location = new System.Drawing.Point(380, 523);
			this.cmdCancelSearch.Name = "cmdCancelSearch";
			this.cmdCancelSearch.ShowFocusRect = false;
			this.cmdCancelSearch.Size = new System.Drawing.Size(112, 56);
			this.cmdCancelSearch.TabIndex = 1;
			this.cmdCancelSearch.Text = "Cancel";
			this.cmdCancelSearch.Click += new System.EventHandler(this.cmdCancelSearch_Click);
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
			this.grpFind.Controls.Add(this.txtSearch);
			this.grpFind.Controls.Add(this.nudHours);
			this.grpFind.Controls.Add(this.nudMinutes);
			this.grpFind.Controls.Add(this.cmdSearch);
			this.grpFind.Controls.Add(this.cmdClearSearch);
			this.grpFind.Controls.Add(this.label16);
			this.grpFind.Controls.Add(this.label3);
			this.grpFind.Controls.Add(this.label4);
			this.grpFind.Controls.Add(this.lblSearchErr);
			this.grpFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpFind.Location = new System.Drawing.Point(5, 0);
			this.grpFind.Name = "grpFind";
			this.grpFind.Size = new System.Drawing.Size(494, 163);
			this.grpFind.TabIndex = 102;
			this.grpFind.TabStop = false;
			this.grpFind.Text = "Find Late Hits";
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSearch.Location = new System.Drawing.Point(84, 24);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(403, 29);
			this.txtSearch.TabIndex = 0;
			// 
			// nudHours
			// 
			this.nudHours.Location = new System.Drawing.Point(84, 60);
			this.nudHours.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.nudHours.Name = "nudHours";
			this.nudHours.Size = new System.Drawing.Size(70, 29);
			this.nudHours.TabIndex = 1;
			// 
			// nudMinutes
			// 
			this.nudMinutes.Location = new System.Drawing.Point(255, 60);
			this.nudMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			this.nudMinutes.Name = "nudMinutes";
			this.nudMinutes.Size = new System.Drawing.Size(70, 29);
			this.nudMinutes.TabIndex = 2;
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
			this.cmdSearch.TabIndex = 4;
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
			this.cmdClearSearch.Location = new System.Drawing.Point(247, 95);
			this.cmdClearSearch.Name = "cmdClearSearch";
			this.cmdClearSearch.ShowFocusRect = false;
			this.cmdClearSearch.Size = new System.Drawing.Size(112, 56);
			this.cmdClearSearch.TabIndex = 3;
			this.cmdClearSearch.Text = "Clear";
			this.cmdClearSearch.Click += new System.EventHandler(this.cmdClearSearch_Click);
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.Location = new System.Drawing.Point(2, 27);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(82, 25);
			this.label16.TabIndex = 48;
			this.label16.Text = "Search:";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(2, 62);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(82, 25);
			this.label3.TabIndex = 47;
			this.label3.Text = "Hours:";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(165, 62);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 25);
			this.label4.TabIndex = 49;
			this.label4.Text = "Minutes:";
			// 
			// lblSearchErr
			// 
			this.lblSearchErr.ForeColor = System.Drawing.Color.Red;
			this.lblSearchErr.Location = new System.Drawing.Point(6, 97);
			this.lblSearchErr.Name = "lblSearchErr";
			this.lblSearchErr.Size = new System.Drawing.Size(235, 56);
			this.lblSearchErr.TabIndex = 113;
			this.lblSearchErr.Text = "Please enter search text.";
			// 
			// LateHitAdminPane
			// 
			this.Controls.Add(this.c1DockTabLateHit);
			this.Name = "LateHitAdminPane";
			this.Load += new System.EventHandler(this.LateHitAdminPane_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabLateHit)).EndInit();
			this.c1DockTabLateHit.ResumeLayout(false);
			this.c1dtpLateHitSearch.ResumeLayout(false);
			this.pnlLateHitSearch.ResumeLayout(false);
			this.pnlLateHitSearch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1grdResults)).EndInit();
			this.grpFind.ResumeLayout(false);
			this.grpFind.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		internal C1.Win.C1Command.C1DockingTab c1DockTabLateHit;
		private C1.Win.C1Command.C1DockingTabPage c1dtpLateHitSearch;
		private System.Windows.Forms.Panel pnlLateHitSearch;
		private System.Windows.Forms.Label lblSearchMsg;
		private C1.Win.C1FlexGrid.C1FlexGrid c1grdResults;
		private System.Windows.Forms.TextBox txtResponse;
		private org.fentetix.client.gui.GraphicalButton cmdCancelSearch;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.GroupBox grpFind;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.NumericUpDown nudHours;
		private System.Windows.Forms.NumericUpDown nudMinutes;
		private org.fentetix.client.gui.GraphicalButton cmdSearch;
		private org.fentetix.client.gui.GraphicalButton cmdClearSearch;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblSearchErr;
	}
}
