/*
 * Shows an incident's log in a three-column grid of time, user and entry. The constructor queues a
 * background work item that reads the log, and the form fills the grid only when that item
 * completes. A failed read is only logged, so the grid stays empty. The Join button sets
 * JoinOnClose and closes the form, so the owner must check that flag after the dialog ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using org.fentetix.client.gui;
using org.fentetix.client.incidents.workItems;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using incidentLog = org.fentetix.client.ws.IncidentWebServiceAPI.incidentLog;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// The log of an incident, newest entry first, read from the server when the dialog opens.
    /// Join closes it asking its owner to join the incident (JoinOnClose).
    /// </summary>
    public class frmIncidentLog : frmWorkPane
    {
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private string myIncidentId;
        private bool myJoinOnClose;
        private C1FlexGrid c1grdLog;
        private GraphicalButton cmbJoin;
        private GraphicalButton cmbClose;

        public frmIncidentLog(string incidentId)
        {
            myIncidentId = incidentId;
            InitializeComponent();
            // The id is stored and the controls are built before the read is queued, so the
            // completion handler always has a grid to fill.
            WIIncidentLogReader wiLog = new WIIncidentLogReader(incidentId, CMCFManager.GetInstance().CMM, 3, 1, 2);
            // Both handlers are attached before the item is added to the queue, so a quick
            // completion or failure is not missed.
            wiLog.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiIncidentLogReader_OnWorkItemComplete);
            wiLog.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiIncidentLogReader_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiLog);
        }

        /// <summary>True when the user closed the log with Join.</summary>
        public bool JoinOnClose
        {
            get { return myJoinOnClose; }
        }

        private void wiIncidentLogReader_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("The incident log could not be read: " + e.ErrorDescr, e.Exception);
        }

        private void wiIncidentLogReader_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            IncidentLogProfile logProfile = e.Result as IncidentLogProfile;
            // The read can finish after the user has closed the dialog. A disposed form, or a
            // result of another type, is ignored.
            if (logProfile == null || IsDisposed)
                return;
            try
            {
                // Clearing to the first row means a repeated result replaces the entries instead
                // of duplicating them.
                c1grdLog.Rows.Count = 1;
                if (logProfile.IncidentLogArray != null)
                {
                    foreach (incidentLog entry in logProfile.IncidentLogArray)
                    {
                        c1grdLog.AddItem(entry.insertDate, entry.userId, entry.logEntry);
                    }
                }
                // This sorts column 0, the insert time, in descending order, so the newest entry
                // appears at the top whatever order the server sent.
                c1grdLog.Sort(SortFlags.Descending, 0, 0);
                c1grdLog.AutoSizeCols();
            }
            catch (Exception ex)
            {
                // Grid errors are logged and swallowed, so a bad entry leaves a partly filled grid
                // instead of breaking the queue's callback.
                myLog.Error("wiIncidentLogReader_OnWorkItemComplete failed.", ex);
            }
        }

        private void cmbJoin_Click(object sender, EventArgs e)
        {
            myJoinOnClose = true;
            // Join sets no DialogResult, so the owner must tell a Join close from a plain Close by
            // checking JoinOnClose.
            Close();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            c1grdLog = new C1FlexGrid { Name = "c1grdLog", Location = new Point(8, 8), Size = new Size(584, 380), AllowEditing = false };
            c1grdLog.ColumnInfo = "3,1,0,0,0,0,Columns:0{Caption:\"Time\";}\t1{Caption:\"User\";}\t2{Caption:\"Entry\";}\t";
            cmbJoin = new GraphicalButton { Name = "cmbJoin", Text = "Join", Location = new Point(366, 396), Size = new Size(110, 44) };
            cmbJoin.Click += new EventHandler(cmbJoin_Click);
            cmbClose = new GraphicalButton { Name = "cmbClose", Text = "Close", Location = new Point(482, 396), Size = new Size(110, 44), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { c1grdLog, cmbJoin, cmbClose });
            CancelButton = cmbClose;
            ClientSize = new Size(600, 448);
            Name = "frmIncidentLog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Incident Log";
            ResumeLayout(false);
        }
    }
}
