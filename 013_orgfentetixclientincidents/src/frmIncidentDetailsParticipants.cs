/*
 * A read-only dialog showing one grid row per participant: user id, "last, first" name, and
 * current agency. A null array leaves the grid empty.
 */
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using org.fentetix.client.gui;
using org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>The users joined to the incident, with their agencies.</summary>
    public class frmIncidentDetailsParticipants : frmWorkPane
    {
        private C1FlexGrid c1grdParticipants;
        private GraphicalButton cmbClose;

        public frmIncidentDetailsParticipants(UserActiveProfile[] participants)
        {
            InitializeComponent();
            if (participants != null)
            {
                foreach (UserActiveProfile participant in participants)
                {
                    // A participant with no current agency gets an empty agency cell instead of
                    // failing.
                    c1grdParticipants.AddItem(participant.user.userId, participant.user.lastName + ", " + participant.user.firstName,
                        participant.currentAgency != null ? participant.currentAgency.agencyName : "");
                }
            }
            // This runs after the rows are added, so the column widths fit the loaded text.
            c1grdParticipants.AutoSizeCols();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            c1grdParticipants = new C1FlexGrid { Name = "c1grdParticipants", Location = new Point(8, 8), Size = new Size(484, 280), AllowEditing = false };
            c1grdParticipants.ColumnInfo = "3,1,0,0,0,0,Columns:0{Name:\"userId\";Caption:\"User\";}\t1{Name:\"name\";Caption:\"Name\";}\t2{Name:\"agency\";Caption:\"Agency\";}\t";
            cmbClose = new GraphicalButton { Name = "cmbClose", Text = "Close", Location = new Point(382, 296), Size = new Size(110, 44), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { c1grdParticipants, cmbClose });
            CancelButton = cmbClose;
            ClientSize = new Size(500, 348);
            Name = "frmIncidentDetailsParticipants";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Incident Participants";
            ResumeLayout(false);
        }
    }
}
