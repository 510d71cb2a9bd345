/*
 * Shows an incident's address in one label filling the control: the street on the first line, then
 * city, state and zip.
 */
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>The incident's address as it reads, for a pop-up beside the incident screen.</summary>
    public class DisplayAddressControl : UserControl
    {
        private Label lblAddress;

        public DisplayAddressControl(ref IncidentProfile incidentProfile)
        {
            // A profile with no address still gets a label, built from an empty Address.
            Address address = incidentProfile.address ?? new Address();
            lblAddress = new Label();
            lblAddress.Name = "lblAddress";
            lblAddress.Dock = DockStyle.Fill;
            // A zero street number is left out, and blank street parts at either end leave no
            // spaces: number 12, name Main, type St gives "12 Main St".
            lblAddress.Text = (address.streetNumber != 0 ? address.streetNumber + " " : "")
                + string.Join(" ", new string[] { address.streetPrefix, address.streetName, address.streetType, address.streetSuffix }).Trim()
                + "\n" + address.city + " " + address.state + " " + address.zip;
            Controls.Add(lblAddress);
            Size = new Size(260, 48);
        }
    }
}
