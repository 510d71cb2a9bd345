/*
 * Uploads one user-chosen file with its description and attaches it to the owner id given at
 * construction. The upload button builds a FenteTixFile from the text boxes, opens a
 * FileProgressBar pane, subscribes to the shared FileManager's chunk, completion and failure
 * events, and then starts the upload. Chunk events move the bar forward; completion or failure
 * unsubscribes, updates the file's status and the pane's text. Completion closes the dialog, while
 * failure re-enables Upload for another try. Dispose also unsubscribes, so the manager stops
 * calling a disposed form.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;

namespace org.fentetix.client.file
{
    /// <summary>
    /// Work pane that uploads a file chosen by the user, with its description, and attaches it to
    /// its owner (an incident); a FileProgressBar pane shows the upload's progress and its end.
    /// </summary>
    public class frmFileDialog : frmWorkPane
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Button cmdUpload;
        private System.Windows.Forms.Button cmdCancel;

        private string myOwnerResourceId;
        /// <summary>
        /// The upload in progress; the handlers compare each event against it so that events for
        /// other uploads through the same FileManager are ignored.
        /// </summary>
        private FenteTixFile myFile;
        private FileProgressBar myProgress;
        /// <summary>
        /// The percentage reached so far, kept as a double so that fractional chunk increases add
        /// up without rounding loss.
        /// </summary>
        private double myProgressDone;
        /// <summary>
        /// The whole percentage already given to the bar; updateProgress takes an increase, so only
        /// the difference from this value is passed on.
        /// </summary>
        private int myProgressShown;

        /// <param name="ownerResourceId">The incident the file is attached to.</param>
        public frmFileDialog(string ownerResourceId, bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog)
            : base(doZOrder, showInTaskBar, isDocked, isModalDialog, false)
        {
            InitializeComponent();
            myOwnerResourceId = ownerResourceId;
        }

        #region Event handlers
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = ofd.FileName;
            }
        }

        /// <summary>Starts the upload and shows its progress pane.</summary>
        private void cmdUpload_Click(object sender, EventArgs e)
        {
            try
            {
                myFile = new FenteTixFile();
                myFile.FilePath = txtFile.Text;
                myFile.FileName = Path.GetFileName(txtFile.Text);
                myFile.Description = txtDescription.Text;
                myFile.OwnerResourceId = myOwnerResourceId;
                myFile.OwnerUserId = CMCFManager.GetInstance().CMM.Username;
                // A new id for each upload; ChunkCompleted reports progress under this id, which
                // is how manager_ChunkCompleted picks out this upload's chunks.
                myFile.LocalId = Guid.NewGuid().ToString();
                myFile.ActionStatus = FileActionStatus.Uploading;

                myProgress = new FileProgressBar();
                myProgress.setText("Uploading " + myFile.FileName);
                // Reset for every attempt, so a retry after a failure starts its bar from zero.
                myProgressDone = 0;
                myProgressShown = 0;
                WorkPaneManager.GetInstance().DisplayWorkPane(myProgress);

                // Disabled so that a second click cannot start another upload while this one's
                // handlers are subscribed; both failure paths enable it again.
                cmdUpload.Enabled = false;
                FileManager manager = FileManager.GetInstance();
                // Subscribing before UploadFile means no event is missed if the manager raises one
                // during the call.
                manager.ChunkCompleted += new FileManager.ChunkCompletedEventHandler(manager_ChunkCompleted);
                manager.UploadFileCompleted += new FileManager.UploadFileCompletedEventHandler(manager_UploadFileCompleted);
                manager.UploadFileFailed += new FileManager.UploadFileFailedEventHandler(manager_UploadFileFailed);
                manager.UploadFile(myFile);
            }
            catch (Exception ex)
            {
                myLog.Error("cmdUpload_Click failed.", ex);
                // Removes whichever handlers were added before the exception, so a later attempt
                // does not subscribe them twice.
                StopListening();
                if (myFile != null)
                {
                    myFile.ActionStatus = FileActionStatus.UploadFailed;
                }
                // A null pane means the failure came before the pane was created, so a message box
                // reports it instead.
                if (myProgress != null)
                {
                    myProgress.setText(txtFile.Text + " could not be uploaded.");
                }
                else
                {
                    MessageBox.Show(this, txtFile.Text + " could not be uploaded.");
                }
                cmdUpload.Enabled = true;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void manager_ChunkCompleted(object sender, double increase, string fileId)
        {
            if (myFile != null && fileId == myFile.LocalId)
            {
                ShowProgress(myProgressDone + increase);
            }
        }

        /// <summary>The file is uploaded and attached: the progress pane says so and the dialog closes.</summary>
        private void manager_UploadFileCompleted(object sender, FileProfileEventArgs e)
        {
            // A reference comparison, so only the FenteTixFile object built by this dialog counts.
            if (e.File != myFile)
            {
                return;
            }
            StopListening();
            myFile.ActionStatus = FileActionStatus.NoAction;
            // Fills the bar to the end even if rounding or missing chunk events left it short.
            ShowProgress(100);
            myProgress.setText(myFile.FileName + " uploaded.");
            Close();
        }

        /// <summary>The upload failed: the progress pane says so and the dialog stays to try again.</summary>
        private void manager_UploadFileFailed(object sender, FileProfileEventArgs e)
        {
            if (e.File != myFile)
            {
                return;
            }
            StopListening();
            myFile.ActionStatus = FileActionStatus.UploadFailed;
            myProgress.setText(myFile.FileName + " could not be uploaded.");
            cmdUpload.Enabled = true;
        }
        #endregion

        #region Private methods
        /// <summary>Moves the progress pane's bar to the percentage done.</summary>
        private void ShowProgress(double done)
        {
            // Capped at 100 so that chunk increases adding up past the total cannot overshoot the
            // bar. For example, done 33.4 shows 33 and passes 33; done 66.8 then shows 67 and
            // passes 34.
            myProgressDone = Math.Min(done, 100);
            int shown = (int)Math.Round(myProgressDone);
            myProgress.updateProgress(shown - myProgressShown);
            myProgressShown = shown;
        }

        private void StopListening()
        {
            FileManager manager = FileManager.GetInstance();
            // A new delegate for the same method and target compares equal to the one that was
            // added, so this removes it.
            manager.ChunkCompleted -= new FileManager.ChunkCompletedEventHandler(manager_ChunkCompleted);
            manager.UploadFileCompleted -= new FileManager.UploadFileCompletedEventHandler(manager_UploadFileCompleted);
            manager.UploadFileFailed -= new FileManager.UploadFileFailedEventHandler(manager_UploadFileFailed);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The FileManager singleton's events hold references to this form; unsubscribing
                // here stops it from calling into a disposed form.
                StopListening();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize components.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.cmdUpload = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(12, 15);
            this.lblFile.Name = "lblFile";
            this.lblFile.TabIndex = 0;
            this.lblFile.Text = "File";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(140, 12);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(330, 29);
            this.txtFile.TabIndex = 1;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(480, 10);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(110, 34);
            this.cmdBrowse.TabIndex = 2;
            this.cmdBrowse.Text = "Browse...";
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 60);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(140, 57);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(450, 29);
            this.txtDescription.TabIndex = 4;
            // 
            // cmdUpload
            // 
            this.cmdUpload.Location = new System.Drawing.Point(360, 105);
            this.cmdUpload.Name = "cmdUpload";
            this.cmdUpload.Size = new System.Drawing.Size(110, 34);
            this.cmdUpload.TabIndex = 5;
            this.cmdUpload.Text = "Upload";
            this.cmdUpload.Click += new System.EventHandler(this.cmdUpload_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(480, 105);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(110, 34);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 152);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.cmdUpload);
            this.Controls.Add(this.cmdCancel);
            this.Name = "frmFileDialog";
            this.Text = "Upload File";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
