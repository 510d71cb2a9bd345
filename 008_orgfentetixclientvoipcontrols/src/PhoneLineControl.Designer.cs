using System.ComponentModel;

namespace org.fentetix.client.voip.controls
{
    partial class PhoneLineControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneLineControl));
            this.glassTextControl1 = new org.fentetix.client.voip.controls.GlassTextControl();
            this.glassControl2 = new org.fentetix.client.voip.controls.GlassControl();
            this.glassControl1 = new org.fentetix.client.voip.controls.GlassControl();
            this.SuspendLayout();
            // 
            // glassTextControl1
            // 
            this.glassTextControl1.BackingImage = ((System.Drawing.Image)(resources.GetObject("glassTextControl1.BackingImage")));
            this.glassTextControl1.ControlText = "";
            this.glassTextControl1.GlassImage = ((System.Drawing.Image)(resources.GetObject("glassTextControl1.GlassImage")));
            this.glassTextControl1.Location = new System.Drawing.Point(108, 13);
            this.glassTextControl1.Name = "glassTextControl1";
            this.glassTextControl1.Size = new System.Drawing.Size(313, 36);
            this.glassTextControl1.TabIndex = 2;
            // 
            // glassControl2
            // 
            this.glassControl2.BackColor = System.Drawing.Color.Transparent;
            this.glassControl2.ControlText = "End";
            this.glassControl2.Flashing = false;
            this.glassControl2.FlashInterval = 550;
            this.glassControl2.GlassImage = global::org.fentetix.client.voip.controls.Properties.Resources.oval_button_glass2;
            this.glassControl2.Location = new System.Drawing.Point(427, 6);
            this.glassControl2.Name = "glassControl2";
            this.glassControl2.SelectedBacking = org.fentetix.client.voip.controls.GlassControl.BackingColors.Gray;
            this.glassControl2.Size = new System.Drawing.Size(71, 50);
            this.glassControl2.TabIndex = 1;
            // 
            // glassControl1
            // 
            this.glassControl1.BackColor = System.Drawing.Color.Transparent;
            this.glassControl1.ControlText = "";
            this.glassControl1.Flashing = false;
            this.glassControl1.FlashInterval = 550;
            this.glassControl1.GlassImage = global::org.fentetix.client.voip.controls.Properties.Resources.oval_button_glass2;
            this.glassControl1.Location = new System.Drawing.Point(3, 6);
            this.glassControl1.Name = "glassControl1";
            this.glassControl1.SelectedBacking = org.fentetix.client.voip.controls.GlassControl.BackingColors.Gray;
            this.glassControl1.Size = new System.Drawing.Size(100, 50);
            this.glassControl1.TabIndex = 0;
            // 
            // PhoneLineControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.glassTextControl1);
            this.Controls.Add(this.glassControl2);
            this.Controls.Add(this.glassControl1);
            this.DoubleBuffered = true;
            this.Name = "PhoneLineControl";
            this.Size = new System.Drawing.Size(502, 62);
            this.ResumeLayout(false);

        }

        #endregion

        private GlassControl glassControl1;
        private GlassControl glassControl2;
        private GlassTextControl glassTextControl1;
    }
}
