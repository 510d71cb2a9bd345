/*
 * Keeps a docking tab whose first page lists IncidentManager's incidents in a grid and whose other
 * pages each hold one IncidentPane, named by incident id. OnLoad subscribes to IncidentsRefreshed,
 * fills the grid from the manager's current Incidents map and asks for a refresh. Each refresh
 * refills the grid and closes every page after the first whose name is no longer a key of that
 * map. Double-clicking a row passes the id in the row's UserData to OpenIncident, which reuses the
 * page with that name or builds one and asks for that incident's details. Dispose unhooks the
 * handler so the manager stops calling into the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using org.fentetix.client.gui;
using org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// The incidents work pane: the active incidents of IncidentManager on its first page; picking one
    /// opens its IncidentPane on a page named by the incident's id. The page of an incident that is no
    /// longer active is closed.
    /// </summary>
    public class frmIncidents : frmWorkPane
    {
        #region Private Member Variables
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Page 0 is the active-incidents list; every page added by OpenIncident has the incident
        /// id as its Name, which FindIncidentPage and the refresh handler match on.
        /// </summary>
        private C1DockingTab c1DockingTabIncidents;
        private C1DockingTabPage c1DtpActiveIncidents;
        private C1FlexGrid c1grdIncidents;
        private Label lblActiveIncidents;
        #endregion

        #region Constructor/Dispose
        public frmIncidents()
            : base(false, false, true, false, false)
        {
            InitializeComponent();
        }

        // Once the pane has its window, IncidentManager's events reach it on its thread.
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Subscribed before RefreshIncidents is asked for, so a refresh it raises reaches the
            // handler; ShowActiveIncidents first shows what the manager already holds.
            IncidentManager.GetInstance().IncidentsRefreshed += new IncidentManager.IncidentsRefreshedEventHandler(IncidentManager_IncidentsRefreshed);
            ShowActiveIncidents();
            IncidentManager.GetInstance().RefreshIncidents();
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a new delegate on the same method unhooks the one added in OnLoad, because
            // delegates on the same target and method compare equal.
            if (disposing)
                IncidentManager.GetInstance().IncidentsRefreshed -= new IncidentManager.IncidentsRefreshedEventHandler(IncidentManager_IncidentsRefreshed);
            base.Dispose(disposing);
        }
        #endregion

        #region Public Methods
        /// <summary>Shows the incident's page, opening its IncidentPane there the first time.</summary>
        public IncidentPane OpenIncident(string incidentId)
        {
            // Returns null when no page has this name and the manager's Incidents map holds no
            // Incident under the id; the as cast also gives null for a value of another type.
            C1DockingTabPage page = FindIncidentPage(incidentId);
            if (page == null)
            {
                Incident incident = IncidentManager.GetInstance().Incidents[incidentId] as Incident;
                if (incident == null)
                    return null;
                IncidentProfile profile = new IncidentProfile();
                profile.incident = incident;
                page = new C1DockingTabPage();
                page.Name = incidentId;
                // The tab caption is the state id followed by the display id, the same text as the
                // grid's first column.
                page.Text = incident.incidentStateId + incident.incidentDisplayId;
                IncidentPane pane = new IncidentPane(profile);
                pane.Dock = DockStyle.Fill;
                page.Controls.Add(pane);
                c1DockingTabIncidents.TabPages.Add(page);
                // shown first: the pane reads its lanes when the refreshed rooms find it visible
                c1DockingTabIncidents.SelectedTab = page;
                // Asked for after the page is added and selected, so the details arrive for a pane
                // that is already shown.
                IncidentManager.GetInstance().RefreshSingleIncidentInfo(incidentId);
            }
            // For an existing page this brings it to the front; Controls[0] is the IncidentPane
            // because it is the only control a page built here is given.
            c1DockingTabIncidents.SelectedTab = page;
            return (IncidentPane)page.Controls[0];
        }
        #endregion

        #region Private Methods
        private C1DockingTabPage FindIncidentPage(string incidentId)
        {
            for (int i = 0; i < c1DockingTabIncidents.TabPages.Count; i++)
            {
                if (c1DockingTabIncidents.TabPages[i].Name == incidentId)
                    return c1DockingTabIncidents.TabPages[i];
            }
            return null;
        }

        private void ShowActiveIncidents()
        {
            try
            {
                // Rows.Count = 1 keeps only the header row and drops the previous list; Redraw
                // stays off while rows are added and the finally turns it back on even when the
                // loop throws.
                c1grdIncidents.Redraw = false;
                c1grdIncidents.Rows.Count = 1;
                foreach (Incident incident in IncidentManager.GetInstance().Incidents.Values)
                {
                    Row row = c1grdIncidents.AddItem(incident.incidentStateId + incident.incidentDisplayId, incident.incidentName, incident.ownerId, incident.status);
                    // The grid shows the display id, but UserData keeps incidentId, the key of the
                    // Incidents map and of the page names, for the double-click.
                    row.UserData = incident.incidentId;
                }
                c1grdIncidents.Sort(SortFlags.Ascending, 0, 0);
                // The header row is not counted: a grid of 4 rows reads "3 active incidents".
                lblActiveIncidents.Text = (c1grdIncidents.Rows.Count - 1) + " active incidents";
            }
            catch (Exception ex)
            {
                myLog.Error("ShowActiveIncidents failed.", ex);
            }
            finally
            {
                c1grdIncidents.Redraw = true;
                c1grdIncidents.AutoSizeCols();
            }
        }

        private void IncidentManager_IncidentsRefreshed(object sender, EventArgs e)
        {
            ShowActiveIncidents();
            try
            {
                // Walks from the last page down to index 1, so closing a page doesn't shift the
                // pages still to visit, and page 0, the list, is never closed.
                for (int i = c1DockingTabIncidents.TabPages.Count - 1; i > 0; i--)
                {
                    C1DockingTabPage page = c1DockingTabIncidents.TabPages[i];
                    if (!IncidentManager.GetInstance().Incidents.ContainsKey(page.Name))
                    {
                        c1DockingTabIncidents.Close(page);
                        page.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error("IncidentManager_IncidentsRefreshed failed.", ex);
            }
        }

        private void c1grdIncidents_DoubleClick(object sender, EventArgs e)
        {
            // Row 0 is the header and -1 means no current row; rows without UserData are skipped.
            if (c1grdIncidents.Row > 0 && c1grdIncidents.Rows[c1grdIncidents.Row].UserData != null)
                OpenIncident(c1grdIncidents.Rows[c1grdIncidents.Row].UserData.ToString());
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            c1grdIncidents = new C1FlexGrid { Name = "c1grdIncidents", Dock = DockStyle.Fill, AllowEditing = false };
            c1grdIncidents.ColumnInfo = "4,1,0,0,0,0,Columns:0{Caption:\"Incident\";}\t1{Caption:\"Name\";}\t2{Caption:\"Originator\";}\t3{Caption:\"Status\";}\t";
            Utils.SetC1GrdLook(c1grdIncidents);
            c1grdIncidents.DoubleClick += new EventHandler(c1grdIncidents_DoubleClick);
            lblActiveIncidents = new Label { Name = "lblActiveIncidents", Dock = DockStyle.Bottom, Height = 28 };
            c1DtpActiveIncidents = new C1DockingTabPage { Name = "c1DtpActiveIncidents", Text = "Active Incidents" };
            c1DtpActiveIncidents.Controls.Add(c1grdIncidents);
            c1DtpActiveIncidents.Controls.Add(lblActiveIncidents);
            c1DockingTabIncidents = new C1DockingTab { Name = "c1DockingTabIncidents", Dock = DockStyle.Fill };
            c1DockingTabIncidents.TabPages.Add(c1DtpActiveIncidents);
            Controls.Add(c1DockingTabIncidents);
            ClientSize = new Size(600, 720);
            Name = "frmIncidents";
            Text = "Incidents";
            ResumeLayout(false);
        }
        #endregion
    }
}
