namespace org.fentetix.client.gui
{
    partial class NewGMapWindow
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewGMapWindow));
            this.buttonCameraLayer = new System.Windows.Forms.Button();
            this.buttonTrackLocation = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.gmap = new GMap.NET.WindowsForms.GMapControl();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonIncidentLayer = new System.Windows.Forms.Button();
            this.buttonConfirm = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHome = new System.Windows.Forms.Button();
            this.buttonMarker = new System.Windows.Forms.Button();
            this.buttonToggleSatellite = new System.Windows.Forms.Button();
            this.buttonZoomOut = new System.Windows.Forms.Button();
            this.buttonZoomIn = new System.Windows.Forms.Button();
            this.buttonToggleStreet = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCameraLayer
            // 
            this.buttonCameraLayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCameraLayer.Image = global::org.fentetix.client.gui.Properties.Resources.cameragreen22;
            this.buttonCameraLayer.Location = new System.Drawing.Point(12, 204);
            this.buttonCameraLayer.Name = "buttonCameraLayer";
            this.buttonCameraLayer.Size = new System.Drawing.Size(42, 42);
            this.buttonCameraLayer.TabIndex = 13;
            this.buttonCameraLayer.UseVisualStyleBackColor = true;
            this.buttonCameraLayer.Click += new System.EventHandler(this.buttonCameraLayer_Click);
            // 
            // buttonTrackLocation
            // 
            this.buttonTrackLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTrackLocation.Location = new System.Drawing.Point(12, 108);
            this.buttonTrackLocation.Name = "buttonTrackLocation";
            this.buttonTrackLocation.Size = new System.Drawing.Size(42, 42);
            this.buttonTrackLocation.TabIndex = 11;
            this.buttonTrackLocation.Text = "GPS";
            this.buttonTrackLocation.UseVisualStyleBackColor = true;
            this.buttonTrackLocation.Click += new System.EventHandler(this.buttonTrackLocation_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 442);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(700, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(327, 17);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(327, 17);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // gmap
            // 
            this.gmap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gmap.Bearing = 0F;
            this.gmap.CanDragMap = true;
            this.gmap.EmptyTileColor = System.Drawing.Color.Navy;
            this.gmap.GrayScaleMode = false;
            this.gmap.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.gmap.LevelsKeepInMemmory = 5;
            this.gmap.Location = new System.Drawing.Point(0, -1);
            this.gmap.Margin = new System.Windows.Forms.Padding(0);
            this.gmap.MarkersEnabled = true;
            this.gmap.MaxZoom = 18;
            this.gmap.MinZoom = 2;
            this.gmap.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.gmap.Name = "gmap";
            this.gmap.NegativeMode = false;
            this.gmap.PolygonsEnabled = true;
            this.gmap.RetryLoadTile = 0;
            this.gmap.RoutesEnabled = true;
            this.gmap.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.gmap.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.gmap.ShowTileGridLines = false;
            this.gmap.Size = new System.Drawing.Size(700, 443);
            this.gmap.TabIndex = 2;
            this.gmap.Zoom = 10D;
            this.gmap.OnMarkerClick += new GMap.NET.WindowsForms.MarkerClick(this.gmap_OnMarkerClick);
            this.gmap.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gmap_MouseClick);
            this.gmap.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gmap_MouseDoubleClick);
            this.gmap.MouseLeave += new System.EventHandler(this.gmap_MouseLeave);
            this.gmap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gmap_MouseMove);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Image = global::org.fentetix.client.gui.Properties.Resources.close_24_hot;
            this.buttonClose.Location = new System.Drawing.Point(646, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(42, 42);
            this.buttonClose.TabIndex = 14;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonIncidentLayer
            // 
            this.buttonIncidentLayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonIncidentLayer.Image = global::org.fentetix.client.gui.Properties.Resources.Incidentsmall;
            this.buttonIncidentLayer.Location = new System.Drawing.Point(12, 156);
            this.buttonIncidentLayer.Name = "buttonIncidentLayer";
            this.buttonIncidentLayer.Size = new System.Drawing.Size(42, 42);
            this.buttonIncidentLayer.TabIndex = 12;
            this.buttonIncidentLayer.UseVisualStyleBackColor = true;
            this.buttonIncidentLayer.Click += new System.EventHandler(this.buttonIncidentLayer_Click);
            // 
            // buttonConfirm
            // 
            this.buttonConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfirm.Image = global::org.fentetix.client.gui.Properties.Resources.check_24;
            this.buttonConfirm.Location = new System.Drawing.Point(550, 156);
            this.buttonConfirm.Name = "buttonConfirm";
            this.buttonConfirm.Size = new System.Drawing.Size(42, 42);
            this.buttonConfirm.TabIndex = 10;
            this.buttonConfirm.UseVisualStyleBackColor = true;
            this.buttonConfirm.Visible = false;
            this.buttonConfirm.Click += new System.EventHandler(this.buttonConfirm_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Image = global::org.fentetix.client.gui.Properties.Resources.close_24_hot;
            this.buttonCancel.Location = new System.Drawing.Point(598, 156);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(42, 42);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHome
            // 
            this.buttonHome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHome.Image = global::org.fentetix.client.gui.Properties.Resources.Home2;
            this.buttonHome.Location = new System.Drawing.Point(646, 204);
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.Size = new System.Drawing.Size(42, 42);
            this.buttonHome.TabIndex = 8;
            this.buttonHome.UseVisualStyleBackColor = true;
            this.buttonHome.Visible = false;
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            // 
            // buttonMarker
            // 
            this.buttonMarker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMarker.Image = global::org.fentetix.client.gui.Properties.Resources.marker;
            this.buttonMarker.Location = new System.Drawing.Point(646, 156);
            this.buttonMarker.Name = "buttonMarker";
            this.buttonMarker.Size = new System.Drawing.Size(42, 42);
            this.buttonMarker.TabIndex = 7;
            this.buttonMarker.UseVisualStyleBackColor = true;
            this.buttonMarker.Visible = false;
            this.buttonMarker.Click += new System.EventHandler(this.buttonMarker_Click);
            // 
            // buttonToggleSatellite
            // 
            this.buttonToggleSatellite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonToggleSatellite.Image = global::org.fentetix.client.gui.Properties.Resources.sat32;
            this.buttonToggleSatellite.Location = new System.Drawing.Point(646, 108);
            this.buttonToggleSatellite.Name = "buttonToggleSatellite";
            this.buttonToggleSatellite.Size = new System.Drawing.Size(42, 42);
            this.buttonToggleSatellite.TabIndex = 6;
            this.buttonToggleSatellite.UseVisualStyleBackColor = true;
            this.buttonToggleSatellite.Click += new System.EventHandler(this.buttonToggleSatellite_Click);
            // 
            // buttonZoomOut
            // 
            this.buttonZoomOut.Image = global::org.fentetix.client.gui.Properties.Resources.zoomout_32;
            this.buttonZoomOut.Location = new System.Drawing.Point(12, 60);
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Size = new System.Drawing.Size(42, 42);
            this.buttonZoomOut.TabIndex = 5;
            this.buttonZoomOut.UseVisualStyleBackColor = true;
            this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
            // 
            // buttonZoomIn
            // 
            this.buttonZoomIn.Image = global::org.fentetix.client.gui.Properties.Resources.zoomin_32;
            this.buttonZoomIn.Location = new System.Drawing.Point(12, 12);
            this.buttonZoomIn.Name = "buttonZoomIn";
            this.buttonZoomIn.Size = new System.Drawing.Size(42, 42);
            this.buttonZoomIn.TabIndex = 4;
            this.buttonZoomIn.UseVisualStyleBackColor = true;
            this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
            // 
            // buttonToggleStreet
            // 
            this.buttonToggleStreet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonToggleStreet.Image = global::org.fentetix.client.gui.Properties.Resources.earth32;
            this.buttonToggleStreet.Location = new System.Drawing.Point(646, 60);
            this.buttonToggleStreet.Name = "buttonToggleStreet";
            this.buttonToggleStreet.Size = new System.Drawing.Size(42, 42);
            this.buttonToggleStreet.TabIndex = 3;
            this.buttonToggleStreet.UseVisualStyleBackColor = true;
            this.buttonToggleStreet.Click += new System.EventHandler(this.buttonToggleStreet_Click);
            // 
            // NewGMapWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 464);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonCameraLayer);
            this.Controls.Add(this.buttonIncidentLayer);
            this.Controls.Add(this.buttonTrackLocation);
            this.Controls.Add(this.buttonConfirm);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHome);
            this.Controls.Add(this.buttonMarker);
            this.Controls.Add(this.buttonToggleSatellite);
            this.Controls.Add(this.buttonZoomOut);
            this.Controls.Add(this.buttonZoomIn);
            this.Controls.Add(this.buttonToggleStreet);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gmap);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NewGMapWindow";
            this.Text = "FenteTix: Map Window";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewGMapWindow_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GMap.NET.WindowsForms.GMapControl gmap;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.Button buttonToggleStreet;
        private System.Windows.Forms.Button buttonZoomIn;
        private System.Windows.Forms.Button buttonZoomOut;
        private System.Windows.Forms.Button buttonToggleSatellite;
        private System.Windows.Forms.Button buttonMarker;
        private System.Windows.Forms.Button buttonHome;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonConfirm;
        private System.Windows.Forms.Button buttonTrackLocation;
        private System.Windows.Forms.Button buttonIncidentLayer;
        private System.Windows.Forms.Button buttonCameraLayer;
        private System.Windows.Forms.Button buttonClose;
    }
}
