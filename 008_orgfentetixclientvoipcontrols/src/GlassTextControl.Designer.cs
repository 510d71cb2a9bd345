using System.ComponentModel;

namespace org.fentetix.client.voip.controls
{
    partial class GlassTextControl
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
            this.SuspendLayout();
            // 
            // GlassTextControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "GlassTextControl";
            this.Size = new System.Drawing.Size(500, 60);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GlassControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GlassControl_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
