/*
 * A work pane that pairs a text label with a progress bar, which callers fill by adding increases
 * toward a fixed maximum of 100.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.gui;
using org.fentetix.client.file;
using org.fentetix.client.ws;

namespace org.fentetix.client.file
{
    /// <summary>
    /// Represents a progress bar of file upload/download activiy.
    /// </summary>
    public class FileProgressBar : frmWorkPane
    {
        private System.Windows.Forms.Label FileLabel;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar;

        public FileProgressBar()
        {
            InitializeComponent();
            // With a maximum of 100 and the bar's default minimum of 0, each increase counts as a
            // percentage point, so ten calls of updateProgress(10) fill the bar.
            this.progressBar.Maximum = 100;
            this.progressBar.Step = 1;
        }

        public void setText(String text)
        {
            FileLabel.Text = text;
        }

        public void updateProgress(int increase)
        {
            // The value adds up across calls, so the increases must sum to at most 100; for
            // example, 60 and then 40 fills the bar.
            progressBar.Value += increase;
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only base.Dispose
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize components.
        /// </summary>
        private void InitializeComponent()
        {
            this.FileLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // FileLabel
            // 
            this.FileLabel.AutoSize = true;
            this.FileLabel.Location = new System.Drawing.Point(208, 20);
            this.FileLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.FileLabel.Name = "FileLabel";
            this.FileLabel.Size = new System.Drawing.Size(41, 24);
            this.FileLabel.TabIndex = 0;
            this.FileLabel.Text = "File";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(6, 50);
            this.progressBar.Margin = new System.Windows.Forms.Padding(6);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(448, 41);
            this.progressBar.TabIndex = 1;
            // 
            // FileProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 131);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.FileLabel);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "FileProgressBar";
            this.Text = "FileProgressBar";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
