/*
 * A location editor that fills its text boxes and county combo from an IncidentProfile and hands
 * the edited values back through trimmed read-only properties. The caller opens it modally and
 * reads those properties only when the result is DialogResult.Yes. Save checks only that a
 * non-empty street number parses as an integer. Every other field goes back as typed, apart from
 * trimming. The layout is built in rows by AddField, each 36 pixels below the last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.gui;
using org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Edits the incident's address, county and coordinates; Save closes it with DialogResult.Yes and
    /// the edited values in its properties.
    /// </summary>
    public class frmIncidentDetailsLocation : frmWorkPane
    {
        #region Controls
        private TextBox txtStreetNumber;
        private TextBox txtStreetPrefix;
        private TextBox txtStreetName;
        private TextBox txtStreetType;
        private TextBox txtStreetSuffix;
        private TextBox txtCrossStreetPrefix;
        private TextBox txtCrossStreetName;
        private TextBox txtCrossStreetType;
        private TextBox txtCrossStreetSuffix;
        private TextBox txtCity;
        private TextBox txtState;
        private TextBox txtZip;
        private TextBox txtLatitude;
        private TextBox txtLongitude;
        private C1.Win.C1List.C1Combo c1cboCounty;
        private GraphicalButton cmbSave;
        private GraphicalButton cmbCancel;
        #endregion

        public frmIncidentDetailsLocation(IncidentProfile incidentProfile)
        {
            InitializeComponent();
            // The combo is filled before SelectedValue is set below, so the incident's location id
            // can match an item that already exists.
            IncidentUtils.PopulateC1cboWithAllFentetixLocations(c1cboCounty);
            // A profile with no address is shown as an empty form, not treated as an error.
            Address address = incidentProfile.address ?? new Address();
            // A street number of 0 is shown as an empty box, so 0 and "no number" look the same.
            // For example, 0 shows "" and 12 shows "12".
            txtStreetNumber.Text = address.streetNumber != 0 ? address.streetNumber.ToString() : "";
            txtStreetPrefix.Text = address.streetPrefix;
            txtStreetName.Text = address.streetName;
            txtStreetType.Text = address.streetType;
            txtStreetSuffix.Text = address.streetSuffix;
            txtCrossStreetPrefix.Text = address.crossStreetPrefix;
            txtCrossStreetName.Text = address.crossStreetName;
            txtCrossStreetType.Text = address.crossStreetType;
            txtCrossStreetSuffix.Text = address.crossStreetSuffix;
            txtCity.Text = address.city;
            txtState.Text = address.state;
            txtZip.Text = address.zip;
            txtLatitude.Text = incidentProfile.latitude;
            txtLongitude.Text = incidentProfile.longitude;
            c1cboCounty.SelectedValue = incidentProfile.incident.incidentLocationId;
        }

        #region Properties
        /// <summary>
        /// Each property reads the live control and trims it, so it is only meaningful while the
        /// form and its controls exist.
        /// </summary>
        public string IncidentStreetNumber { get { return txtStreetNumber.Text.Trim(); } }
        public string IncidentStreetPrefix { get { return txtStreetPrefix.Text.Trim(); } }
        public string IncidentStreetName { get { return txtStreetName.Text.Trim(); } }
        public string IncidentStreetType { get { return txtStreetType.Text.Trim(); } }
        public string IncidentStreetSuffix { get { return txtStreetSuffix.Text.Trim(); } }
        public string IncidentCrossStreetPrefix { get { return txtCrossStreetPrefix.Text.Trim(); } }
        public string IncidentCrossStreetName { get { return txtCrossStreetName.Text.Trim(); } }
        public string IncidentCrossStreetType { get { return txtCrossStreetType.Text.Trim(); } }
        public string IncidentCrossStreetSuffix { get { return txtCrossStreetSuffix.Text.Trim(); } }
        public string IncidentCity { get { return txtCity.Text.Trim(); } }
        public string IncidentState { get { return txtState.Text.Trim(); } }
        public string IncidentZip { get { return txtZip.Text.Trim(); } }
        public string IncidentLatitude { get { return txtLatitude.Text.Trim(); } }
        public string IncidentLongitude { get { return txtLongitude.Text.Trim(); } }
        /// <summary>The location id of the county picked.</summary>
        public object IncidentCounty { get { return c1cboCounty.SelectedValue; } }
        #endregion

        private void cmbSave_Click(object sender, EventArgs e)
        {
            int streetNumber;
            // An empty number is accepted. " 12 " is trimmed to "12" and passes, while "12A" shows
            // the error and keeps the dialog open. The parsed integer is discarded, and callers
            // still receive the string.
            if (IncidentStreetNumber != "" && !Int32.TryParse(IncidentStreetNumber, out streetNumber))
            {
                MessageBox.Show(this, "The street number must be a number.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult on a modal form closes it. Yes, rather than OK, is the value
            // the caller must test for.
            DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Places one text box on layout row `row` at x = `left`, with an optional caption label at
        /// the left edge. The label sits 2 pixels lower than the box. For row 2 the label is at y
        /// 82 and the box at y 80. A null caption adds only the box, for fields that share a row
        /// with a captioned one.
        /// </summary>
        private TextBox AddField(string caption, int row, int left, int width)
        {
            if (caption != null)
                Controls.Add(new Label { Text = caption, Location = new Point(8, 10 + row * 36), Size = new Size(140, 28) });
            TextBox textBox = new TextBox { Location = new Point(left, 8 + row * 36), Width = width };
            Controls.Add(textBox);
            return textBox;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            txtStreetNumber = AddField("Street:", 0, 150, 60);
            txtStreetPrefix = AddField(null, 0, 214, 50);
            txtStreetName = AddField(null, 0, 268, 180);
            txtStreetType = AddField(null, 0, 452, 60);
            txtStreetSuffix = AddField(null, 0, 516, 50);
            txtCrossStreetPrefix = AddField("Cross street:", 1, 214, 50);
            txtCrossStreetName = AddField(null, 1, 268, 180);
            txtCrossStreetType = AddField(null, 1, 452, 60);
            txtCrossStreetSuffix = AddField(null, 1, 516, 50);
            txtCity = AddField("City, state, zip:", 2, 150, 200);
            txtState = AddField(null, 2, 354, 50);
            txtZip = AddField(null, 2, 408, 90);
            txtLatitude = AddField("Lat., long.:", 3, 150, 140);
            txtLongitude = AddField(null, 3, 294, 140);
            Controls.Add(new Label { Text = "County:", Location = new Point(8, 154), Size = new Size(140, 28) });
            c1cboCounty = new C1.Win.C1List.C1Combo { Name = "c1cboCounty", Location = new Point(150, 152), Width = 300 };
            Controls.Add(c1cboCounty);
            cmbSave = new GraphicalButton { Name = "cmbSave", Text = "Save", Location = new Point(340, 200), Size = new Size(110, 44) };
            cmbSave.Click += new EventHandler(cmbSave_Click);
            cmbCancel = new GraphicalButton { Name = "cmbCancel", Text = "Cancel", Location = new Point(456, 200), Size = new Size(110, 44), DialogResult = DialogResult.Cancel };
            Controls.Add(cmbSave);
            Controls.Add(cmbCancel);
            CancelButton = cmbCancel;
            ClientSize = new Size(576, 254);
            Name = "frmIncidentDetailsLocation";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Incident Location";
            ResumeLayout(false);
        }
    }
}
