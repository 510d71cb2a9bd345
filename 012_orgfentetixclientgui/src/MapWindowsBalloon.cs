using System;
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// The small window a map shows beside a clicked incident: the incident's display id, name
    /// and creation date, and a button that opens the incident.
    /// </summary>
    public class MapWindowsBalloon : MapBalloon
    {
        #region Events
        /// <summary>Raised when the user clicks Open.</summary>
        public event MethodInvoker OpenClicked;
        #endregion

        #region Private Member Variables
        private Label myTitleLabel;
        private Label myInfoLabel;
        private Button myOpenButton;
        private Button myCloseButton;
        private string myIncidentId;
        private Image myIncidentIcon;
        #endregion

        #region Constructors
        public MapWindowsBalloon()
        {
            ClientSize = new Size(260, 110);
            BackColor = SystemColors.Info;
            Text = "Incident";

            myTitleLabel = new Label();
            myTitleLabel.Font = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Bold);
            myTitleLabel.SetBounds(8, 6, 244, 22);
            myTitleLabel.ImageAlign = ContentAlignment.MiddleLeft;
            myTitleLabel.TextAlign = ContentAlignment.MiddleLeft;

            myInfoLabel = new Label();
            myInfoLabel.SetBounds(8, 30, 244, 40);

            myOpenButton = new Button();
            myOpenButton.Text = "Open";
            myOpenButton.SetBounds(96, 76, 75, 26);
            myOpenButton.Click += new EventHandler(myOpenButton_Click);

            myCloseButton = new Button();
            myCloseButton.Text = "Close";
            myCloseButton.SetBounds(177, 76, 75, 26);
            myCloseButton.Click += new EventHandler(myCloseButton_Click);

            Controls.AddRange(new Control[] { myTitleLabel, myInfoLabel, myOpenButton, myCloseButton });
        }
        #endregion

        #region Properties
        /// <summary>Whether the Open button shows.</summary>
        public bool OpenIncidentButtonVisible
        {
            get { return myOpenButton.Visible; }
            set { myOpenButton.Visible = value; }
        }

        /// <summary>The id of the incident shown.</summary>
        public string IncidentId
        {
            get { return myIncidentId; }
        }
        #endregion

        #region Public Methods
        /// <summary>Shows an incident of the tile map.</summary>
        /// <param name="incidentIcon">The icon of the incident's type, or null.</param>
        public void SetIncidentInfo(string incidentId, string displayId, string createDate, string name, Image incidentIcon)
        {
            myIncidentId = incidentId;
            myIncidentIcon = incidentIcon;
            myTitleLabel.Image = incidentIcon;
            myTitleLabel.Text = (incidentIcon != null ? "      " : string.Empty) + displayId;
            myInfoLabel.Text = name + Environment.NewLine + "Created " + createDate;
        }

        /// <summary>Shows an incident of the GMap window: its display id and its marker's tooltip (the incident's name).</summary>
        public void SetGmapIncidentInfo(string incidentId, string toolTipText)
        {
            myIncidentId = incidentId;
            myTitleLabel.Image = null;
            myTitleLabel.Text = incidentId;
            myInfoLabel.Text = toolTipText;
        }
        #endregion

        #region Private Methods
        private void myOpenButton_Click(object sender, EventArgs e)
        {
            MethodInvoker handler = OpenClicked;
            if (handler != null)
            {
                handler();
            }
            Close();
        }

        private void myCloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
