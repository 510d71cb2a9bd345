/*
 * Empty scrollable window titled Images. The designer setup only sets font scaling, client size,
 * auto-scroll and the title, and adds no child controls here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.client.query
{
    /// <summary>
    /// Summary description for PictureDisplayer.
    /// </summary>
    public class PictureDisplayer : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        public PictureDisplayer()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the designer container; a finalizer pass skips it and
            // goes straight to the base cleanup.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PictureDisplayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(756, 469);
            this.Name = "PictureDisplayer";
            this.Text = "Images";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
