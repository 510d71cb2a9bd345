/*
 * Searches for late hits: the user enters text and a look-back window in hours and minutes, and a
 * search queues a WIGetLateHit work item on the CMCF work-item queue. When the item completes, its
 * QueryReturnProfile array fills the results grid, and the full response of the current row is
 * shown in txtResponse. A failed item only sets the status message. Both clearing and filling the
 * grid happen inside a lock on c1grdResults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.gui;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.ws.LEQueryAPI;

namespace org.fentetix.client.admin
{
	/// <summary>
	/// The task pane of Late Hits (frmAdminPane adds it for AdminTasks.LateHit): the hits the user's
	/// queries got in the last hours and minutes whose text holds the search text.
	/// </summary>
	public partial class LateHitAdminPane : AdminPane
	{
		private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public LateHitAdminPane() : base()
		{
			InitializeComponent();
		}

		#region Standard Pane Events & Dependencies
		protected internal override void AnchorPanels()
		{
			Utils.AnchorPanel(pnlLateHitSearch);
		}

		protected internal override void AnchorAdminPaneCtr()
		{
			c1DockTabLateHit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		private void LateHitAdminPane_Load(object sender, EventArgs e)
		{
			Utils.SetC1GrdLook(c1grdResults);
			ClearSearch();
			this.myDefaultButton = this.cmdSearch;
		}
		#endregion

		#region Searching
		private void cmdCancelSearch_Click(object sender, EventArgs e)
		{
			// Hides the search tab before closing the docking page that holds this pane.
			c1dtpLateHitSearch.TabVisible = false;
			base.CloseParentDockingTabPage();
		}

		private void cmdClearSearch_Click(object sender, EventArgs e)
		{
			ClearSearch();
		}

		private void ClearSearch()
		{
			txtSearch.Text = String.Empty;
			// Resets the look-back window to 24 hours and 0 minutes.
			nudHours.Value = 24;
			nudMinutes.Value = 0;
			lblSearchErr.Visible = false;
			lblSearchMsg.Text = String.Empty;
			ClearSearchResults();
		}

		private void ClearSearchResults()
		{
			try
			{
				lock (c1grdResults)
				{
					// Dropping the count to Rows.Fixed removes every data row but keeps the header
					// rows.
					c1grdResults.Rows.Count = c1grdResults.Rows.Fixed;
					c1grdResults.AutoSizeCols();
				}
				txtResponse.Text = String.Empty;
			}
			catch (Exception exc)
			{
				myLog.Error("ClearSearchResults failed.", exc);
			}
		}

		private void cmdSearch_Click(object sender, EventArgs e)
		{
			try
			{
				// Text that is only whitespace counts as empty: the error label shows and no work
				// item is queued.
				if (txtSearch.Text.Trim().Length == 0)
				{
					lblSearchErr.Visible = true;
					lblSearchErr.ForeColor = Color.Red;
					txtSearch.Focus();
					return;
				}
				lblSearchErr.Visible = false;
				ClearSearchResults();
				lblSearchMsg.ForeColor = Color.DarkBlue;
				lblSearchMsg.Text = "Searching...";

				// The casts drop any fraction of the spinner values.
				WIGetLateHit workItem = new WIGetLateHit(txtSearch.Text.Trim(), (int) nudHours.Value, (int) nudMinutes.Value, 5, 1, 1);
				// The handlers are attached before the item is queued, so a quick completion still
				// reaches them.
				workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetLateHit_OnWorkItemComplete);
				workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetLateHit_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
			}
			catch (Exception exc)
			{
				myLog.Error("cmdSearch_Click failed.", exc);
			}
		}

		private void wiGetLateHit_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			lblSearchMsg.ForeColor = Color.Red;
			lblSearchMsg.Text = "Search failed.";
		}

		private void wiGetLateHit_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				QueryReturnProfile[] hits = (QueryReturnProfile[]) e.Result;
				lblSearchMsg.Text = hits == null || hits.Length == 0 ? "No late hits found." : String.Empty;
				// A null result stops here, while an empty array falls through and adds no rows;
				// both show the no-hits message.
				if (hits == null) return;

				lock (c1grdResults)
				{
					// Turning redraw off during the bulk add gives one repaint at the end instead
					// of one per row.
					c1grdResults.Redraw = false;
					foreach (QueryReturnProfile hit in hits)
					{
						// UserData keeps the full response text so that SelChange can show it
						// without reading the grid cell.
						c1grdResults.AddItem(new object[] { hit.returnTime.ToString(), hit.source, hit.queryKey, hit.responseText }).UserData = hit.responseText;
					}
					c1grdResults.Redraw = true;
					c1grdResults.AutoSizeCols();
				}
				// Fills txtResponse for whichever row is current after the fill.
				c1grdResults_SelChange(this, EventArgs.Empty);
			}
			catch (Exception exc)
			{
				myLog.Error("wiGetLateHit_OnWorkItemComplete failed", exc);
			}
		}

		/// <summary>Shows the whole response of the hit picked.</summary>
		private void c1grdResults_SelChange(object sender, EventArgs e)
		{
			// A current row below Rows.Fixed is a header row or no row, so txtResponse is left as
			// it is.
			if (c1grdResults.Row < c1grdResults.Rows.Fixed) return;

			txtResponse.Text = (string) c1grdResults.Rows[c1grdResults.Row].UserData;
		}
		#endregion
	}
}
