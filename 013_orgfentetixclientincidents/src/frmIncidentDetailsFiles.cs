/*
 * A dialog that lists the incident's file names in a one-column grid and offers Add File and Close
 * buttons. When the user is joined, Add File opens the shared upload dialog for the incident. When
 * not, Add File sets JoinRequired and closes the form, so the owner must read JoinRequired after
 * the dialog returns to decide whether to join.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using org.fentetix.client.file;
using org.fentetix.client.gui;
using org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// The incident's files. Adding one needs the user joined: when not, Add closes the dialog asking
    /// its owner to join (JoinRequired).
    /// </summary>
    public class frmIncidentDetailsFiles : frmWorkPane
    {
        private IncidentProfile myIncidentProfile;
        private bool myIsJoined;
        private bool myJoinRequired;
        private C1FlexGrid c1grdFiles;
        private GraphicalButton cmbAddFile;
        private GraphicalButton cmbClose;

        public frmIncidentDetailsFiles(JoinStatus joinStatus, IncidentProfile incidentProfile)
        {
            InitializeComponent();
            // Both Joined and Join count as joined; any other status makes Add File close the
            // dialog instead of uploading.
            IsJoined = joinStatus == JoinStatus.Joined || joinStatus == JoinStatus.Join;
            // This must come after InitializeComponent, because the setter writes into the grid.
            IncidentProfile = incidentProfile;
        }

        #region Properties
        public IncidentProfile IncidentProfile
        {
            get { return myIncidentProfile; }
            set
            {
                myIncidentProfile = value;
                // This drops every row but the first, so setting a new profile replaces the old
                // list instead of appending to it.
                c1grdFiles.Rows.Count = 1;
                if (value.resourceProfiles != null)
                {
                    foreach (org.fentetix.client.ws.FileAPI.ResourceProfile resource in value.resourceProfiles)
                    {
                        c1grdFiles.AddItem(resource.resourceName);
                    }
                }
            }
        }

        public bool IsJoined
        {
            set { myIsJoined = value; }
        }

        /// <summary>True when the user asked for something that needs the incident joined.</summary>
        public bool JoinRequired
        {
            get { return myJoinRequired; }
        }
        #endregion

        private void cmbAddFile_Click(object sender, EventArgs e)
        {
            if (!myIsJoined)
            {
                // The flag stays true for the life of the form; nothing resets it.
                myJoinRequired = true;
                Close();
                return;
            }
            FileManager.GetInstance().ShowUploadFileDialog(myIncidentProfile.incident.incidentId);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            c1grdFiles = new C1FlexGrid { Name = "c1grdFiles", Location = new Point(8, 8), Size = new Size(484, 240), AllowEditing = false };
            c1grdFiles.ColumnInfo = "1,1,0,0,0,0,Columns:0{Name:\"fileName\";Caption:\"File\";}\t";
            cmbAddFile = new GraphicalButton { Name = "cmbAddFile", Text = "Add File", Location = new Point(266, 256), Size = new Size(110, 44) };
            cmbAddFile.Click += new EventHandler(cmbAddFile_Click);
            cmbClose = new GraphicalButton { Name = "cmbClose", Text = "Close", Location = new Point(382, 256), Size = new Size(110, 44), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { c1grdFiles, cmbAddFile, cmbClose });
            CancelButton = cmbClose;
            ClientSize = new Size(500, 308);
            Name = "frmIncidentDetailsFiles";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Incident Files";
            ResumeLayout(false);
        }
    }
}
