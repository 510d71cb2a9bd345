using System.ComponentModel;

namespace org.fentetix.client.voip.controls
{
    partial class GlassControl
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlassControl));
            this.myBackingImages = new System.Windows.Forms.ImageList(this.components);
            this.myFlashTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            // 
            // myBackingImages
            // 
            this.myBackingImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("myBackingImages.ImageStream")));
            this.myBackingImages.TransparentColor = System.Drawing.Color.Transparent;
            this.myBackingImages.Images.SetKeyName(0, "gray-oval-button-dark.png");
            this.myBackingImages.Images.SetKeyName(1, "green-oval-button-dark.png");
            this.myBackingImages.Images.SetKeyName(2, "yellow-oval-button-dark.png");
            this.myBackingImages.Images.SetKeyName(3, "red-oval-button-dark.png");
            this.myBackingImages.Images.SetKeyName(4, "orange-oval-button-dark.png");
            this.myBackingImages.Images.SetKeyName(5, "glowing-green-oval-button.png");
            this.myBackingImages.Images.SetKeyName(6, "glowing-yellow-oval-button.png");
            this.myBackingImages.Images.SetKeyName(7, "glowing-red-oval-button.png");
            this.myBackingImages.Images.SetKeyName(8, "glowing-orange-oval-button.png");

            // 
            // myFlashTimer
            // 
            this.myFlashTimer.Interval = 300;
            this.myFlashTimer.Tick += new System.EventHandler(this.myFlashTimer_Tick);

            // 
            // GlassControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "GlassControl";
            this.Size = new System.Drawing.Size(100, 50);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlassControl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GlassControl_MouseMove);
            this.MouseEnter += new System.EventHandler(this.GlassControl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.GlassControl_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlassControl_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
