using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.gui;

namespace org.fentetix.client.file
{
    /// <summary>
    /// Work pane that shows an image file from the temporary folder (&lt;temp&gt;\&lt;fileId&gt;&lt;ext&gt;),
    /// or a text while the file is not there yet.
    /// </summary>
    public class frmPictureViewer : frmWorkPane
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label lblText;

        private FenteTixFile myFile;
        private string myTextIfFileNotPresent;
        private bool myDisplayFileName = true;
        private bool myHasValidFile;

        /// <param name="file">The image file to show.</param>
        /// <param name="textIfFileNotPresent">Text shown while the file is not in the temporary folder.</param>
        public frmPictureViewer(ref FenteTixFile file, bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog, string textIfFileNotPresent)
            : base(doZOrder, showInTaskBar, isDocked, isModalDialog, false)
        {
            InitializeComponent();
            myFile = file;
            myTextIfFileNotPresent = textIfFileNotPresent;
            ReloadImage();
        }

        #region Properties
        /// <summary>Id of the file shown.</summary>
        public string FileId
        {
            get { return myFile.FileId; }
        }

        /// <summary>True when the image was loaded from its file.</summary>
        public bool HasValidFile
        {
            get { return myHasValidFile; }
        }

        /// <summary>The file shown; ReloadImage shows a new one.</summary>
        public FenteTixFile ImageFile
        {
            get { return myFile; }
            set { myFile = value; }
        }

        /// <summary>True to show the file name under the image.</summary>
        public bool DisplayFileName
        {
            get { return myDisplayFileName; }
            set { myDisplayFileName = value; }
        }
        #endregion

        /// <summary>Loads the image from the file, or shows the text for a missing file.</summary>
        public void ReloadImage()
        {
            Text = myFile.FileName;
            try
            {
                string path = FileManager.GetTempFilePath(myFile);
                myHasValidFile = File.Exists(path);
                if (myHasValidFile)
                {
                    using (Image img = Image.FromFile(path))
                    {
                        picImage.Image = new Bitmap(img);
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error("ReloadImage failed.", ex);
                myHasValidFile = false;
            }
            lblText.Text = myHasValidFile ? (myDisplayFileName ? myFile.FileName : "") : myTextIfFileNotPresent;
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.picImage = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // picImage
            // 
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Name = "picImage";
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImage.TabIndex = 0;
            // 
            // lblText
            // 
            this.lblText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(600, 30);
            this.lblText.TabIndex = 1;
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmPictureViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 480);
            this.Controls.Add(this.picImage);
            this.Controls.Add(this.lblText);
            this.Name = "frmPictureViewer";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
