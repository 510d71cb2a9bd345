using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.gui;

namespace org.fentetix.client.incidents
{
    /// <summary>The timeline of the incident of an outside source, by that source's id.</summary>
    public class frmIncidentTimeline : frmWorkPane
    {
        private Label lblSourceId;

        public frmIncidentTimeline(string sourceId)
        {
            lblSourceId = new Label { Name = "lblSourceId", Dock = DockStyle.Fill, Text = "Source id: " + sourceId };
            Controls.Add(lblSourceId);
            ClientSize = new Size(400, 120);
            Name = "frmIncidentTimeline";
            Text = "Incident Timeline";
        }
    }
}
