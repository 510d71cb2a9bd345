/*
 * Shows a 400 by 120 window, centred on its parent, with the given source id in a label and a
 * Close button. Controls are placed by hand with fixed points and sizes, all inside that client
 * area.
 */
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.gui;

namespace org.fentetix.client.incidents
{
    /// <summary>The timeline of the incident of an outside source, by that source's id.</summary>
    public class frmIncidentTimeline : frmWorkPane
    {
        private Label lblSourceId;
        private GraphicalButton cmbClose;

        public frmIncidentTimeline(string sourceId)
        {
            lblSourceId = new Label { Name = "lblSourceId", Location = new Point(8, 8), Size = new Size(384, 56), Text = "Source id: " + sourceId };
            // DialogResult Cancel makes a click close a modal showing of the form and return
            // Cancel.
            cmbClose = new GraphicalButton { Name = "cmbClose", Text = "Close", Location = new Point(282, 68), Size = new Size(110, 44), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblSourceId, cmbClose });
            // Lets Escape act like the Close button.
            CancelButton = cmbClose;
            ClientSize = new Size(400, 120);
            Name = "frmIncidentTimeline";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Incident Timeline";
        }
    }
}
