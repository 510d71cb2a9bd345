namespace org.fentetix.client.lanesconfig
{
    partial class frmLaneEditorLight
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLaneEditorLight));
            this.panelLanesContainer = new System.Windows.Forms.Panel();
            this.lblHint = new System.Windows.Forms.Label();
            this.flowLayoutPanelLanes = new System.Windows.Forms.FlowLayoutPanel();
            this.panelRoadOrientation = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ddlRoadDirectionLeft = new System.Windows.Forms.ComboBox();
            this.ddlRoadDirectionRight = new System.Windows.Forms.ComboBox();
            this.lblRoadOrientation = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnSaveAndReturn = new org.fentetix.client.gui.GraphicalButton();
            this.btnCloseWithoutSaving = new org.fentetix.client.gui.GraphicalButton();
            this.timer = new System.Windows.Forms.Timer();
            this.btnFullEditor = new org.fentetix.client.gui.GraphicalButton();
            this.panelRoadOrientationSingle = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.ddlRoadDirectionSingle = new System.Windows.Forms.ComboBox();
            this.lblRoadOrientationSingle = new System.Windows.Forms.Label();
            this.panelLanesContainer.SuspendLayout();
            this.panelRoadOrientation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panelRoadOrientationSingle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLanesContainer
            // 
            this.panelLanesContainer.Controls.Add(this.lblHint);
            this.panelLanesContainer.Controls.Add(this.flowLayoutPanelLanes);
            this.panelLanesContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLanesContainer.Location = new System.Drawing.Point(0, 115);
            this.panelLanesContainer.Margin = new System.Windows.Forms.Padding(4);
            this.panelLanesContainer.Name = "panelLanesContainer";
            this.panelLanesContainer.Size = new System.Drawing.Size(814, 194);
            this.panelLanesContainer.TabIndex = 1;
            // 
            // lblHint
            // 
            this.lblHint.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHint.AutoSize = true;
            this.lblHint.Location = new System.Drawing.Point(252, 7);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(310, 24);
            this.lblHint.TabIndex = 5;
            this.lblHint.Text = "Double click a lane to change status";
            // 
            // flowLayoutPanelLanes
            // 
            this.flowLayoutPanelLanes.AutoSize = true;
            this.flowLayoutPanelLanes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelLanes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelLanes.Location = new System.Drawing.Point(373, 111);
            this.flowLayoutPanelLanes.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelLanes.Name = "flowLayoutPanelLanes";
            this.flowLayoutPanelLanes.Size = new System.Drawing.Size(2, 2);
            this.flowLayoutPanelLanes.TabIndex = 4;
            this.flowLayoutPanelLanes.WrapContents = false;
            // 
            // panelRoadOrientation
            // 
            this.panelRoadOrientation.AutoSize = true;
            this.panelRoadOrientation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRoadOrientation.Controls.Add(this.pictureBox1);
            this.panelRoadOrientation.Controls.Add(this.pictureBox2);
            this.panelRoadOrientation.Controls.Add(this.ddlRoadDirectionLeft);
            this.panelRoadOrientation.Controls.Add(this.ddlRoadDirectionRight);
            this.panelRoadOrientation.Controls.Add(this.lblRoadOrientation);
            this.panelRoadOrientation.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRoadOrientation.Location = new System.Drawing.Point(0, 0);
            this.panelRoadOrientation.Name = "panelRoadOrientation";
            this.panelRoadOrientation.Size = new System.Drawing.Size(814, 35);
            this.panelRoadOrientation.TabIndex = 13;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(175, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 33);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(617, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 33);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // ddlRoadDirectionLeft
            // 
            this.ddlRoadDirectionLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.ddlRoadDirectionLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlRoadDirectionLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlRoadDirectionLeft.FormattingEnabled = true;
            this.ddlRoadDirectionLeft.Items.AddRange(new object[] {
            "South",
            "West",
            "Inner Loop",
            "Southwest",
            "Southeast"});
            this.ddlRoadDirectionLeft.Location = new System.Drawing.Point(0, 0);
            this.ddlRoadDirectionLeft.Name = "ddlRoadDirectionLeft";
            this.ddlRoadDirectionLeft.Size = new System.Drawing.Size(175, 37);
            this.ddlRoadDirectionLeft.TabIndex = 3;
            this.ddlRoadDirectionLeft.SelectedIndexChanged += new System.EventHandler(this.ddlRoadDirectionLeft_SelectedIndexChanged);
            this.ddlRoadDirectionLeft.Click += new System.EventHandler(this.ddlRoadDirectionLeft_Click);
            // 
            // ddlRoadDirectionRight
            // 
            this.ddlRoadDirectionRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.ddlRoadDirectionRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlRoadDirectionRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlRoadDirectionRight.FormattingEnabled = true;
            this.ddlRoadDirectionRight.Items.AddRange(new object[] {
            "North",
            "East",
            "Outer Loop",
            "Northeast",
            "Northwest"});
            this.ddlRoadDirectionRight.Location = new System.Drawing.Point(637, 0);
            this.ddlRoadDirectionRight.Name = "ddlRoadDirectionRight";
            this.ddlRoadDirectionRight.Size = new System.Drawing.Size(175, 37);
            this.ddlRoadDirectionRight.TabIndex = 4;
            this.ddlRoadDirectionRight.SelectedIndexChanged += new System.EventHandler(this.ddlRoadDirectionRight_SelectedIndexChanged);
            // 
            // lblRoadOrientation
            // 
            this.lblRoadOrientation.AutoSize = true;
            this.lblRoadOrientation.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoadOrientation.Location = new System.Drawing.Point(275, 4);
            this.lblRoadOrientation.Name = "lblRoadOrientation";
            this.lblRoadOrientation.Size = new System.Drawing.Size(259, 29);
            this.lblRoadOrientation.TabIndex = 2;
            this.lblRoadOrientation.Text = "<   Road Orientation   >";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnSaveAndReturn);
            this.panelButtons.Controls.Add(this.btnCloseWithoutSaving);
            this.panelButtons.Location = new System.Drawing.Point(612, 316);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(198, 62);
            this.panelButtons.TabIndex = 17;
            // 
            // btnSaveAndReturn
            // 
            this.btnSaveAndReturn.AlertColor = System.Drawing.Color.Red;
            this.btnSaveAndReturn.AutoClearError = false;
            this.btnSaveAndReturn.BackColor = System.Drawing.Color.Black;
            this.btnSaveAndReturn.ButtonDownSource = null;
            this.btnSaveAndReturn.ButtonHotSource = null;
            this.btnSaveAndReturn.ButtonUpSource = null;
            this.btnSaveAndReturn.FlashAlert = false;
            this.btnSaveAndReturn.FullImageButton = false;
            this.btnSaveAndReturn.HotTracking = true;
            this.btnSaveAndReturn.Image = global::org.fentetix.client.lanesconfig.Properties.Resources.winok_32_hot;
            this.btnSaveAndReturn.Location = new System.Drawing.Point(103, 0);
            this.btnSaveAndReturn.Name = "btnSaveAndReturn";
            this.btnSaveAndReturn.ShowFocusRect = false;
            this.btnSaveAndReturn.Size = new System.Drawing.Size(95, 62);
            this.btnSaveAndReturn.TabIndex = 19;
            this.btnSaveAndReturn.Text = "Save";
            this.btnSaveAndReturn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSaveAndReturn.Click += new System.EventHandler(this.btnSaveAndReturn_Click);
            // 
            // btnCloseWithoutSaving
            // 
            this.btnCloseWithoutSaving.AlertColor = System.Drawing.Color.Red;
            this.btnCloseWithoutSaving.AutoClearError = false;
            this.btnCloseWithoutSaving.BackColor = System.Drawing.Color.Black;
            this.btnCloseWithoutSaving.ButtonDownSource = null;
            this.btnCloseWithoutSaving.ButtonHotSource = null;
            this.btnCloseWithoutSaving.ButtonUpSource = null;
            this.btnCloseWithoutSaving.FlashAlert = false;
            this.btnCloseWithoutSaving.FullImageButton = false;
            this.btnCloseWithoutSaving.HotTracking = true;
            this.btnCloseWithoutSaving.Image = global::org.fentetix.client.lanesconfig.Properties.Resources.winclose_32;
            this.btnCloseWithoutSaving.Location = new System.Drawing.Point(2, 0);
            this.btnCloseWithoutSaving.Name = "btnCloseWithoutSaving";
            this.btnCloseWithoutSaving.ShowFocusRect = false;
            this.btnCloseWithoutSaving.Size = new System.Drawing.Size(95, 62);
            this.btnCloseWithoutSaving.TabIndex = 18;
            this.btnCloseWithoutSaving.Text = "Cancel";
            this.btnCloseWithoutSaving.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCloseWithoutSaving.Click += new System.EventHandler(this.btnCloseWithoutSaving_Click);
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // btnFullEditor
            // 
            this.btnFullEditor.AlertColor = System.Drawing.Color.Red;
            this.btnFullEditor.AutoClearError = false;
            this.btnFullEditor.BackColor = System.Drawing.Color.Black;
            this.btnFullEditor.ButtonDownSource = null;
            this.btnFullEditor.ButtonHotSource = null;
            this.btnFullEditor.ButtonUpSource = null;
            this.btnFullEditor.FlashAlert = false;
            this.btnFullEditor.FullImageButton = false;
            this.btnFullEditor.HotTracking = true;
            this.btnFullEditor.Image = global::org.fentetix.client.lanesconfig.Properties.Resources.tools_32_hot;
            this.btnFullEditor.Location = new System.Drawing.Point(304, 316);
            this.btnFullEditor.Name = "btnFullEditor";
            this.btnFullEditor.ShowFocusRect = false;
            this.btnFullEditor.Size = new System.Drawing.Size(180, 62);
            this.btnFullEditor.TabIndex = 17;
            this.btnFullEditor.Text = "Open Editor";
            this.btnFullEditor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFullEditor.Click += new System.EventHandler(this.btnFullEditor_Click);
            // 
            // panelRoadOrientationSingle
            // 
            this.panelRoadOrientationSingle.AutoSize = true;
            this.panelRoadOrientationSingle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRoadOrientationSingle.Controls.Add(this.pictureBox3);
            this.panelRoadOrientationSingle.Controls.Add(this.pictureBox4);
            this.panelRoadOrientationSingle.Controls.Add(this.ddlRoadDirectionSingle);
            this.panelRoadOrientationSingle.Controls.Add(this.lblRoadOrientationSingle);
            this.panelRoadOrientationSingle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRoadOrientationSingle.Location = new System.Drawing.Point(0, 35);
            this.panelRoadOrientationSingle.Name = "panelRoadOrientationSingle";
            this.panelRoadOrientationSingle.Size = new System.Drawing.Size(814, 80);
            this.panelRoadOrientationSingle.TabIndex = 18;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(493, 37);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 37);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 5;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(292, 37);
            this.pictureBox4.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 37);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.TabStop = false;
            // 
            // ddlRoadDirectionSingle
            // 
            this.ddlRoadDirectionSingle.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ddlRoadDirectionSingle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlRoadDirectionSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlRoadDirectionSingle.FormattingEnabled = true;
            this.ddlRoadDirectionSingle.Items.AddRange(new object[] {
            "North",
            "East",
            "Outer Loop",
            "South",
            "West",
            "Inner Loop",
            "Northeast",
            "Northwest",
            "Southeast",
            "Southwest"});
            this.ddlRoadDirectionSingle.Location = new System.Drawing.Point(315, 37);
            this.ddlRoadDirectionSingle.Name = "ddlRoadDirectionSingle";
            this.ddlRoadDirectionSingle.Size = new System.Drawing.Size(175, 37);
            this.ddlRoadDirectionSingle.TabIndex = 1;
            this.ddlRoadDirectionSingle.SelectedIndexChanged += new System.EventHandler(this.ddlRoadDirectionSingle_SelectedIndexChanged);
            this.ddlRoadDirectionSingle.Click += new System.EventHandler(this.ddlRoadDirectionSingle_Click);
            // 
            // lblRoadOrientationSingle
            // 
            this.lblRoadOrientationSingle.AutoSize = true;
            this.lblRoadOrientationSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoadOrientationSingle.Location = new System.Drawing.Point(275, 2);
            this.lblRoadOrientationSingle.Name = "lblRoadOrientationSingle";
            this.lblRoadOrientationSingle.Size = new System.Drawing.Size(259, 29);
            this.lblRoadOrientationSingle.TabIndex = 2;
            this.lblRoadOrientationSingle.Text = "<   Road Orientation   >";
            // 
            // frmLaneEditorLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 384);
            this.ControlBox = false;
            this.Controls.Add(this.panelLanesContainer);
            this.Controls.Add(this.panelRoadOrientationSingle);
            this.Controls.Add(this.panelRoadOrientation);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.btnFullEditor);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmLaneEditorLight";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lane Status Editor";
            this.Load += new System.EventHandler(this.frmLaneEditorLight_Load);
            this.SizeChanged += new System.EventHandler(this.frmLaneEditorLight_SizeChanged);
            this.panelLanesContainer.ResumeLayout(false);
            this.panelLanesContainer.PerformLayout();
            this.panelRoadOrientation.ResumeLayout(false);
            this.panelRoadOrientation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelRoadOrientationSingle.ResumeLayout(false);
            this.panelRoadOrientationSingle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelLanesContainer;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelLanes;
        private System.Windows.Forms.Panel panelRoadOrientation;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ComboBox ddlRoadDirectionLeft;
        private System.Windows.Forms.ComboBox ddlRoadDirectionRight;
        private System.Windows.Forms.Label lblRoadOrientation;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Panel panelButtons;
        private org.fentetix.client.gui.GraphicalButton btnSaveAndReturn;
        private org.fentetix.client.gui.GraphicalButton btnCloseWithoutSaving;
        private gui.GraphicalButton btnFullEditor;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel panelRoadOrientationSingle;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.ComboBox ddlRoadDirectionSingle;
        private System.Windows.Forms.Label lblRoadOrientationSingle;
    }
}
