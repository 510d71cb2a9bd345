/*
 * Keyboard handling, the result-count banner, full-screen switching and embedded-browser actions
 * for the query work pane, all working on controls and fields declared in the rest of the form.
 * frmQuery_KeyDown receives key presses and either switches tabs or calls the same click handlers
 * as the on-screen buttons, while arrow and page keys reach the result list through
 * HandleKeyPresses. Full-screen switching reads the current window mode from the shared session
 * and drives the work pane manager singleton. The CJIS search copies person fields from the loaded
 * page into the person tab and submits them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;


using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.query.filter;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using gov.compass.broker.client;
using C1.Win.C1Command;
using log4net;


namespace org.fentetix.client.query
{
	public partial class frmQuery : org.fentetix.client.gui.frmWorkPane
    {
		private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private static Queue dummyQueue = new Queue();

		/// <summary>
		/// Updates the control list display status based on the item that was updated
		/// </summary>
		/// <param name="selectedControl"></param>
		/// <param name="controlListUpdateAction"></param>
		private void customQueryResultDetails_ControlListUpdated(SelectableControl selectedControl, ControlsListBoxCustomScroll.enControlListUpdateAction controlListUpdateAction)
		{
			// The difference between all responses of the last loaded query and those under the
			// selected tree node decides whether the banner shows; for example 12 responses with 5
			// under the node gives 7, so the label reads VIEWING 5 out of 12 results.
			try
			{
				int totalResponsesCount = myFilterController.LastLoadedQuery.QueryResponses.Count;
				int totalResponsesDisplayedCount = myFilterController.SelectedResponseNode.TotalResponseCount;
				int totalScrollLines = totalResponsesCount - totalResponsesDisplayedCount;

				if (totalScrollLines > 0)
				{
					lblControlListDisplayStat.BackColor = Color.Yellow;
					lblControlListDisplayStat.ForeColor = Color.Black;
					lblControlListDisplayStat.TextAlign = ContentAlignment.MiddleCenter;
					lblControlListDisplayStat.Text = "VIEWING " + totalResponsesDisplayedCount + " out of " + totalResponsesCount + " results.";
				}
				else
					lblControlListDisplayStat.Text = "";
			}
			catch (Exception ex)
			{
				// Any failure while reading the counts is logged and shown as unknown counts
				// instead of propagating to the list control.
				myLog.Error("customQueryResultDetails_ControlListUpdated: " + ex);
				lblControlListDisplayStat.Text = "VIEWING ?? out of ?? results.";	
			}
		}

		/// <summary>
		/// Allows the use of various portions of the query GUI using key combinations
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmQuery_KeyDown(object sender, KeyEventArgs e)
		{
			// Only an unmodified U matches, because KeyData includes modifiers; it writes the name
			// of each focused control in the form tree to the console.
			if (e.KeyData == Keys.U)
			{
				PrintFocused(this);
			}

			// These checks sit outside the switch and run first; Escape only has an effect when
			// already in full screen, as GoFullScreenQuery decides.
			if (e.KeyData == (Keys.F11 | Keys.Shift) || e.KeyData == Keys.Escape)
			{
				GoFullScreenQuery(e.KeyData);
			}

			// Control plus F1 to F7 pick a tab directly, while the letter shortcuts reuse the
			// button click handlers of whichever tab, and on the article tab whichever sub-tab, is
			// selected; with no matching tab the key does nothing.
			switch (e.KeyData)
			{
				case (Keys.Control | Keys.F1): //tab1
					c1DockTabQuery.SelectedTab = c1DtpLogin;
					break;
				case (Keys.Control | Keys.F2): //tab2
					c1DockTabQuery.SelectedTab = c1DtpPerson;
					break;
				case (Keys.Control | Keys.F3): //tab3
					c1DockTabQuery.SelectedTab = c1DtpArticle;
					break;
				case (Keys.Control | Keys.F4): //tab4
					c1DockTabQuery.SelectedTab = c1DtpBoat;
					break;
				case (Keys.Control | Keys.F5): //tab5
					c1DockTabQuery.SelectedTab = c1DtpVehicle;
					break;
				case (Keys.Control | Keys.F6): //tab6
					c1DockTabQuery.SelectedTab = c1DtpVPO;
					break;
				case (Keys.Control | Keys.F7): //tab7
					c1DockTabQuery.SelectedTab = c1DtpResults;
					break;
				// Logout, login and cancel shortcuts act only while the login tab is shown.
				case (Keys.Control | Keys.O): //O
					if (c1DockTabQuery.SelectedTab == c1DtpLogin)
					{
						cmdLogout_Click(sender, e);
					}
					break;
				case (Keys.Control | Keys.L): //L
					if (c1DockTabQuery.SelectedTab == c1DtpLogin)
					{
						cmdLogin_Click(sender, e);
					}
					break;
				case (Keys.Control | Keys.C): //C
					if (c1DockTabQuery.SelectedTab == c1DtpLogin)
					{
						cmdCancel_Click(sender, e);
					}
					break;
				case (Keys.Control | Keys.R): //R
					if (c1DockTabQuery.SelectedTab == c1DtpPerson)
					{
						cmdPersonClear_Click(sender, e);
					}
					if (c1DockTabQuery.SelectedTab == c1DtpArticle)
					{
						if (c1DtpSubArticle.SelectedTab == c1DtpArticles)
						{
							cmdArtClear_Click(sender, e);
						}
						if (c1DtpSubArticle.SelectedTab == c1DtpGuns)
						{
							cmdGunClear_Click(sender, e);
						}
					}
					if (c1DockTabQuery.SelectedTab == c1DtpBoat)
					{
						cmdBoatClear_Click(sender, e);
					}
					if (c1DockTabQuery.SelectedTab == c1DtpVehicle)
					{
						cmdVihClear_Click(sender, e);
					}
					if (c1DockTabQuery.SelectedTab == c1DtpVPO)
					{
						cmdVPOClear_Click(sender, e);
					}
					break;
				// Submit-and-clear covers the person, article, gun, boat and vehicle tabs; on the
				// VPO tab this shortcut does nothing.
				case (Keys.Control | Keys.E): //E
					if (c1DockTabQuery.SelectedTab == c1DtpPerson)
					{
						cmdPersonSubmitClear_Click(sender, e);
					}
					if (c1DockTabQuery.SelectedTab == c1DtpArticle)
					{
						if (c1DtpSubArticle.SelectedTab == c1DtpArticles)
						{
							cmdArtSubmitClear_Click(sender, e);
						}
						if (c1DtpSubArticle.SelectedTab == c1DtpGuns)
						{
							cmdGunSubmitClear_Click(sender, e);
						}
					}
					if (c1DockTabQuery.SelectedTab == c1DtpBoat)
					{
						cmdBoatSubmitClear_Click(sender, e);
					}
					if (c1DockTabQuery.SelectedTab == c1DtpVehicle)
					{
						cmdVihSubmitClear_Click(sender, e);
					}
					break;
				case (Keys.Control | Keys.S): //S
					if (c1DockTabQuery.SelectedTab == c1DtpPerson)
					{
						cmdPersonSubmit_Click(sender, e);
					}
					if (c1DockTabQuery.SelectedTab == c1DtpArticle)
					{
						if (c1DtpSubArticle.SelectedTab == c1DtpArticles)
						{
							cmdArtSubmit_Click(sender, e);
						}
						if (c1DtpSubArticle.SelectedTab == c1DtpGuns)
						{
							cmdGunSubmit_Click(sender, e);
						}
					}
					if (c1DockTabQuery.SelectedTab == c1DtpBoat)
					{
						cmdBoatSubmit_Click(sender, e);
					}
					if (c1DockTabQuery.SelectedTab == c1DtpVehicle)
					{
						cmdVihSubmit_Click(sender, e);
					}
					if (c1DockTabQuery.SelectedTab == c1DtpVPO)
					{
						cmdVPOSubmit_Click(sender, e);
					}
					break;
			}
		}

		/// <summary>
		/// Walks the control tree depth first from c, so focused controls nested at any level are
		/// reported, not only direct children.
		/// </summary>
		private void PrintFocused(Control c)
		{
			if(c.Focused)
			{
				Console.WriteLine(c.Name + " is focused");
			}

			foreach(Control c2 in c.Controls)
			{
				PrintFocused(c2);
			}
		}

		/// <summary>
		/// Maximizes a query window when docked with the control center
		/// </summary>
		public void GoFullScreenQuery()
		{
			// Builds the Shift+F11 combination so the button goes through the same toggle as the
			// keyboard shortcut.
			Keys keyData = Keys.F11 | Keys.Shift;
			GoFullScreenQuery(keyData);
		}


		/// <summary>
		/// Maximizes the query window from selected keypresses or through reasponsive buttons
		/// </summary>
		/// <param name="keyData"></param>
		public void GoFullScreenQuery(Keys keyData)
		{
			// The window mode lives in the shared session under this key; full screen is the only
			// mode that is left below, and every other mode is one that full screen can be entered
			// from.
			WindowMode myWM = (WindowMode)org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.gui.winMode");
			//check if it is in full screen mode first.

			if (myWM == WindowMode.fullscreen)
			{
				// Leaving full screen accepts Shift+F11 or Escape and restores the docked layout:
				// the control center is shown again, and the pane returns to normal state, is
				// marked docked, hidden from the taskbar, retitled and moved with the control
				// center.
				if (keyData == (Keys.F11 | Keys.Shift) || keyData == Keys.Escape)
				{
					gui.WorkPaneManager.GetInstance().ControlCenterForm.Visible = true;
					((System.Windows.Forms.Form)org.fentetix.client.gui.WorkPaneManager.GetInstance().ActiveWorkPane).WindowState = FormWindowState.Normal;
					org.fentetix.client.gui.WorkPaneManager.GetInstance().SetWindowMode(WindowMode.docked, WindowMode.undocked);
					org.fentetix.client.gui.WorkPaneManager.GetInstance().BringActiveWorkPaneToTop();
					org.fentetix.client.gui.WorkPaneManager.GetInstance().ActiveWorkPane.IsDocked = true;
					((System.Windows.Forms.Form)org.fentetix.client.gui.WorkPaneManager.GetInstance().ActiveWorkPane).ShowInTaskbar = false;
					((System.Windows.Forms.Form)org.fentetix.client.gui.WorkPaneManager.GetInstance().ActiveWorkPane).Text = "Query";
					org.fentetix.client.gui.WorkPaneManager.GetInstance().MoveActiveDockedWorkPaneAlongWithControlCenter();
					// The button image shows the next action, so after restoring it offers
					// maximize again.
					btnMaximizeQueryPane.Image = org.fentetix.client.query.Properties.Resources.MaximizeQ;
				}
			}
			else
			{
				// Escape is ignored outside full screen, so only Shift+F11 can enter it; the
				// button then takes the minimize image so its next click runs the restore branch.
				if (keyData == (Keys.F11 | Keys.Shift))
				{
					org.fentetix.client.gui.WorkPaneManager.GetInstance().SetWindowMode(WindowMode.docked, WindowMode.fullscreen);
					((System.Windows.Forms.Form)org.fentetix.client.gui.WorkPaneManager.GetInstance().ActiveWorkPane).FormBorderStyle = FormBorderStyle.SizableToolWindow;
					((System.Windows.Forms.Form)org.fentetix.client.gui.WorkPaneManager.GetInstance().ActiveWorkPane).Text = "FenteTix Query";
					((System.Windows.Forms.Form)org.fentetix.client.gui.WorkPaneManager.GetInstance().ActiveWorkPane).ControlBox = false;
					btnMaximizeQueryPane.Image = org.fentetix.client.query.Properties.Resources.MinimizeQ;
				}
			}
		}

		/// <summary>
		/// Click event handler to allow maximizing of the query window
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnMaximizeQueryPane_Click(object sender, EventArgs e)
		{
			GoFullScreenQuery();
		}

		/// <summary>
		/// Handles arrow, PageUp, and PageDown key press events
		/// </summary>
		/// <param name="e"></param>
		private void HandleKeyPresses(PreviewKeyDownEventArgs e)
		{
			// Each key is tested on its own, and a scrolling failure is only logged, so it never
			// escapes the key event.
			try
			{
				if (e.KeyCode == Keys.Down)
				{
					customQueryResultDetails.ScrollDownOne();
				}
				if (e.KeyCode == Keys.Up)
				{
					customQueryResultDetails.ScrollUpOne();
				}
				if (e.KeyCode == Keys.PageUp)
				{
					customQueryResultDetails.ScrollPageUpOne();
				}
				if (e.KeyCode == Keys.PageDown)
				{
					customQueryResultDetails.ScrollPageDownOne();
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Error scrolling", ex);
			}
		}

		/// <summary>
		/// Preview key down event to allow the use of arrow keys and page up/down to scroll query result lists items and panes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnMaximizeQueryPane_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			// Routing through the button's preview event lets arrow and page keys scroll the
			// results while the maximize button holds focus.
			HandleKeyPresses(e);
		}

		/// <summary>
		/// Event handler for the response tree
		/// </summary>
		public void NCICQueryResultButtonClicked()
		{
			// Each grid row's node key is read as a ResponseNode; the first row whose upper-cased
			// name matches is selected whatever its response count, and with no match the current
			// row stays.
			for (int i = 0; i < this.c1grdFilterItems.Rows.Count; i++)
			{
				ResponseNode currentNode = this.c1grdFilterItems.Rows[i].Node.Key as ResponseNode;
				string dbName = currentNode.Name.ToUpper();

				if (dbName == "NCIC")
				{
					this.c1grdFilterItems.Row = i;
					break;
				}
			}
		}

		/// <summary>
		/// Event handler for the response tree
		/// </summary>
		public void DMVQueryResultButtonClicked()
		{
			for (int i = 0; i < this.c1grdFilterItems.Rows.Count; i++)
			{
				ResponseNode currentNode = this.c1grdFilterItems.Rows[i].Node.Key as ResponseNode;
				string dbName = currentNode.Name.ToUpper();
				int responseCount = currentNode.TotalResponseCount;
				// Rows are scanned in grid order, so whichever of the three names with at least
				// one response comes first is selected, with no fixed preference among them; rows
				// with zero responses are passed over.
				if ((dbName == "DMV") && (responseCount > 0))
				{
					this.c1grdFilterItems.Row = i;
					break;
				}
				else if ((dbName == "MVA") && (responseCount > 0))
				{
					this.c1grdFilterItems.Row = i;
					break;
				}
				else if ((dbName == "NLETS") && (responseCount > 0))
				{
					this.c1grdFilterItems.Row = i;
					break;
				}
			}
		}

		/// <summary>
		/// Event handler for the response tree
		/// </summary>
		public void LocalQueryResultButtonClicked()
		{
			for (int i = 0; i < this.c1grdFilterItems.Rows.Count; i++)
			{
				ResponseNode currentNode = this.c1grdFilterItems.Rows[i].Node.Key as ResponseNode;
				string dbName = currentNode.Name.ToUpper();
				int responseCount = currentNode.TotalResponseCount;
				// Either local name is selected on first match, with no check on response count.
				if (((dbName == "METERS") || (dbName == "VCIN")))
				{
					this.c1grdFilterItems.Row = i;
					break;
				}
			}
		}

		private void linxVAUserTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPress(sender, e);
		}

		private void linxVAPasswordTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPress(sender, e);
		}

		private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{

		}

		private void webKitBrowser1_Load_1(object sender, EventArgs e)
		{
			// The current user name is appended as the userID query value, and the resulting
			// address is kept in mvaBrowseUrl for the Home button.
			String queryUserName = org.fentetix.cmcf.CMCFManager.GetInstance().CMM.Username;
			mvaBrowseUrl = "http://127.0.0.1:50013/MVABrowser/index.html?userID=" + queryUserName;
			webKitBrowser1.Navigate(mvaBrowseUrl);
			// After navigating, the back handler runs, which also moves focus to the browser.
			MVABrowseBackButton_Click(sender, e);
		}

		private void MVABrowseBackButton_Click(object sender, EventArgs e)
		{
			webKitBrowser1.GoBack();
			webKitBrowser1.Focus();
		}
		private void MVABrowseHomeButton_Click(object sender, EventArgs e)
		{
			webKitBrowser1.Navigate(mvaBrowseUrl);
			webKitBrowser1.Focus();
		}
		private void MVABrowseForwardButton_Click_1(object sender, EventArgs e)
		{
			webKitBrowser1.GoForward();
			webKitBrowser1.Focus();
		}

		private void tryCJISSearch(object sender, WebBrowserDocumentCompletedEventArgs e)
		{

		}

		private void CJISSearchButton_Click(object sender, EventArgs e)
		{
			webKitBrowser1.Focus();
			try 
			{
				// Reads the text of the page elements with ids name, dob, race, sex and state; any
				// exception here or later while filling and submitting ends in the catch below.
				String full = webKitBrowser1.Document.GetElementById("name").TextContent;
                String dob = webKitBrowser1.Document.GetElementById("dob").TextContent;
                String race = webKitBrowser1.Document.GetElementById("race").TextContent;
                String sex = webKitBrowser1.Document.GetElementById("sex").TextContent;
                String state = webKitBrowser1.Document.GetElementById("state").TextContent;

                // When the suffix pattern matches, the four-part pattern is used so the trailing
                // word lands in group 4 and is dropped: FIRST MID LAST JR gives first FIRST,
                // middle MID, last LAST. Otherwise the three-part pattern takes the final word as
                // the last name, and FIRST LAST leaves the middle name empty.
                String pattern = @"^(\w+)(.*) (\w+) (\w+)$";
                String altPattern = @"^(\w+)(.*) (\w+)$";
                String suffixPattern = @"(\.*) (\d+\w{2}||JR)$";

                MatchCollection matches;
                if (Regex.IsMatch(full, suffixPattern))
                {
                    matches = Regex.Matches(full, pattern);
                }
                else
                {
                    matches = Regex.Matches(full, altPattern);
                }

                // Both patterns are anchored at start and end, so there is at most one match; with
                // none, the name boxes keep their earlier values.
                foreach (Match m in matches)
                {
                    txtFirstName.Text = m.Groups[1].Value;
                    txtMiddleName.Text = m.Groups[2].Value.Trim();
                    txtLastName.Text = m.Groups[3].Value;
                }

                // Date of birth, race, sex and state are copied into the person tab before
                // personSubmit is called with the filled fields.
                c1dteDob.Value = dob;
                c1cboPersonRace.SelectedValue = race;
                c1cboPersonSex.SelectedValue = sex;
                c1cboPersonState.SelectedValue = state;

                personSubmit();
            }
			catch(Exception)
			{
				// Every failure, including one raised during submission, is shown as this single
				// message and not logged.
				MessageBox.Show("You must be on the detailed result page before using CJIS Search.");
			}
		}

		private void c1grdFilterItems_Click(object sender, EventArgs e)
		{
			// Clicking a grid row hands keyboard focus to the result list, so later key presses go
			// there rather than to the grid.
			customQueryResultDetails.Focus();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Any earlier region code help window is closed before a new one opens, so repeated
            // clicks do not stack windows.
            if (regionCodeHelp != null)
            {
                regionCodeHelp.Close();
            }
            regionCodeHelp = new frmNLETSRegionCodeHelp();
            regionCodeHelp.Show();
        }

	}

	/// <summary>
	/// Data structure for holding information about Query Servers
	/// </summary>
	public class LoggedinQuerySystem
	{
		/// <summary>
		/// Holds a query source with the login id used for it; both fields are readonly and fixed
		/// by the constructor.
		/// </summary>
		public readonly QuerySource QuerySystem;
		public readonly String QueryLoginId;
		public LoggedinQuerySystem(QuerySource querySystem, String queryLoginId)
		{
			QuerySystem = querySystem;
			QueryLoginId = queryLoginId;
		}
	}
}
