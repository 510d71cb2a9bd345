/*
 * A read-only dialog titled with the incident name, listing each of the incident's chat rooms with
 * its user count. A null room array leaves the grid empty.
 */
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using org.fentetix.client.gui;
using org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>The incident's chat rooms with the number of users in each.</summary>
    public class frmIncidentDetailsUsers : frmWorkPane
    {
        private C1FlexGrid c1grdRooms;
        private GraphicalButton cmbClose;

        public frmIncidentDetailsUsers(JoinStatus joinStatus, IncidentProfile incidentProfile, IncidentRoom[] incidentRooms)
        {
            InitializeComponent();
            Text = "Rooms of " + incidentProfile.incident.incidentName;
            if (incidentRooms != null)
            {
                foreach (IncidentRoom room in incidentRooms)
                {
                    // One row per room: the room name, then its numberOfUser count.
                    c1grdRooms.AddItem(room.incidentRoomName, room.numberOfUser);
                }
            }
            c1grdRooms.AutoSizeCols();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            c1grdRooms = new C1FlexGrid { Name = "c1grdRooms", Location = new Point(8, 8), Size = new Size(384, 240), AllowEditing = false };
            c1grdRooms.ColumnInfo = "2,1,0,0,0,0,Columns:0{Name:\"room\";Caption:\"Room\";}\t1{Name:\"users\";Caption:\"Users\";}\t";
            cmbClose = new GraphicalButton { Name = "cmbClose", Text = "Close", Location = new Point(282, 256), Size = new Size(110, 44), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { c1grdRooms, cmbClose });
            CancelButton = cmbClose;
            ClientSize = new Size(400, 308);
            Name = "frmIncidentDetailsUsers";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
