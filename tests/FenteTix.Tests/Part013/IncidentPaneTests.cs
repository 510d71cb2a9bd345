/*
 * Drives the incident screen end to end through the client's own forms: each test signs in with
 * SignIn, opens the control center's incident list and then an incident's pane, acts on private
 * controls reached by reflection, and checks both the pane and the server's record through the web
 * service clients. Every touch of a control goes through UiThread.Run or UiThread.WaitFor. Buttons
 * that open a modal form or message box are clicked with a posted BeginInvoke, so the test thread
 * can go on to find and answer that form. The static myJabberMonitored and the IncidentManager
 * singleton outlive single tests, so SignIn checks both against the current CMCF before each test.
 * Tests that change data work on a fresh incident from NewIncident, while read-only tests rely on
 * INC1001 and its known values.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.incidents;
using org.fentetix.client.main;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.client.ws.IncidentWebServiceAPI;
using org.fentetix.cmcf;
using UiThread = FenteTix.Tests.Part012.UiThread;
using Xunit;

namespace FenteTix.Tests.Part013
{
    /// <summary>The incident screen's jobs, run from the control center's Incident button, signed in as jsmith.</summary>
    [Collection("CMCF")]
    public class IncidentPaneTests : IDisposable
    {
        /// <summary>
        /// The CMCF instance whose Jabber login is already monitored. It is static so it outlives
        /// the per-test instances xUnit creates, and it is compared by reference so that each
        /// renewed CMCF gets its own MonitorLoginJabber call.
        /// </summary>
        static CMCFManager myJabberMonitored;
        /// <summary>
        /// Created on first use by OpenIncidents and reused for later clicks within the same test;
        /// Dispose disposes it.
        /// </summary>
        frmControlCenter myCenter;

        /// <summary>jsmith signed in as the start does it.</summary>
        static void SignIn()
        {
            Program.InitializeClient();
            CMCFManager cmcf = CMCFManager.GetInstance();
            // a new sign-in renews the Jabber session: once is enough while jsmith's lasts
            if (cmcf.CMM.Username != "jsmith" || cmcf.CMM.SecurityToken == null || Session.GetInstance()[Session.USER_ROLES] == null)
                Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
            // A CMCF ended by another test comes back here as a new instance, which needs the
            // Jabber monitor started again; the same instance is not monitored a second time.
            if (myJabberMonitored != cmcf)
            {
                cmcf.MonitorLoginJabber();
                myJabberMonitored = cmcf;
            }
            // Other tests close their control centers, which ends CMCF; the program's IncidentManager lives with the first CMCF only.
            FieldInfo incidents = typeof(IncidentManager).GetField("myInstance", BindingFlags.Static | BindingFlags.NonPublic);
            // The private static singleton is read and, when stale, cleared by reflection.
            // Clearing it leaves the next IncidentManager.GetInstance without the manager that was
            // built on an earlier CMM.
            object manager = incidents.GetValue(null);
            // A null field means no manager exists yet, so nothing is reset; a manager whose
            // private CMM is the current one is kept.
            if (manager != null && Get<object>(manager, "myCmm") != cmcf.CMM)
                incidents.SetValue(null, null);
            Part011.DirectoryPane.StartAsAfterSignIn();
        }

        /// <summary>jsmith signed in, the control center up and its Incident button clicked.</summary>
        frmIncidents OpenIncidents()
        {
            SignIn();
            // The control center is built and clicked on the UI thread, since WinForms controls
            // belong to the thread that created them.
            return UiThread.Run(() =>
            {
                if (myCenter == null)
                {
                    myCenter = new frmControlCenter();
                    myCenter.Show();
                }
                // Single fails the test early if the button group has no Incident button or more
                // than one.
                myCenter.ButtonGroup.ButtonList.Cast<ButtonInfo>().Single(b => b.ID == ButtonTypes.Incident).Button.PerformClick();
                // The click makes the incident list the active work pane; the cast fails if any
                // other pane is active at that point.
                return (frmIncidents)WorkPaneManager.GetInstance().ActiveWorkPane;
            });
        }

        /// <summary>
        /// xUnit calls this after every test on that test's instance. It closes the active pane and
        /// any incident lists still open, so the next test builds its control center from scratch.
        /// </summary>
        public void Dispose()
        {
            UiThread.Run(() =>
            {
                WorkPaneManager.GetInstance().ActiveWorkPane?.Close();
                // ToList copies the forms first, because closing a form removes it from
                // Application.OpenForms while the loop would still be enumerating it.
                foreach (Form pane in Application.OpenForms.OfType<frmIncidents>().ToList())
                    pane.Close();
                // disposed, not closed: closing the control center ends CMCF, as the program's end
                myCenter?.Dispose();
                // Cleared so the work pane manager holds no reference to the disposed control
                // center.
                WorkPaneManager.GetInstance().ControlCenterForm = null;
            });
        }

        /// <summary>The incident's pane, opened as a pick in the list opens it, once it shows the incident.</summary>
        IncidentPane OpenPane(string incidentId)
        {
            frmIncidents incidents = OpenIncidents();
            // The list fills asynchronously, so the pane is opened only once IncidentManager holds
            // the id. A new incident gets there through NewIncident's RefreshIncidents.
            Assert.True(UiThread.WaitFor(() => IncidentManager.GetInstance().Incidents.ContainsKey(incidentId)), incidentId + " not listed");
            IncidentPane pane = UiThread.Run(() => incidents.OpenIncident(incidentId));
            // An empty name label means the incident's details have not reached the pane yet.
            Assert.True(UiThread.WaitFor(() => Get<Label>(pane, "lblIncidentName").Text != ""), "incident not shown");
            return pane;
        }

        /// <summary>
        /// Reads a private instance field declared on the owner's own runtime type; a private field
        /// declared only on a base class is not found, and an unknown name ends in a
        /// NullReferenceException. Reading the field needs no UI thread, but using the returned
        /// control does.
        /// </summary>
        static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Fetches the field on the UI thread; a property read on the result, such as Enabled,
        /// happens on the caller's thread.
        /// </summary>
        static T On<T>(object owner, string field)
        {
            return UiThread.Run(() => Get<T>(owner, field));
        }

        /// <summary>
        /// PerformClick runs the handler synchronously, so this returns only after the handler has.
        /// A handler that shows a modal form would block here, which is why such buttons go through
        /// ClickToForm or a posted BeginInvoke.
        /// </summary>
        static void Click(Control owner, string button)
        {
            UiThread.Run(() => Get<Button>(owner, button).PerformClick());
        }

        /// <summary>Clicks the button with the click posted, as it opens a modal form, and returns the form once it shows.</summary>
        static TForm ClickToForm<TForm>(Control owner, string button) where TForm : Form
        {
            // Posting the click lets UiThread.Run return at once. A direct PerformClick would not
            // return until the modal form closed, and the test could then never find or close it.
            UiThread.Run(() => owner.BeginInvoke((Action)(() => Get<Button>(owner, button).PerformClick())));
            Assert.True(UiThread.WaitFor(() => Application.OpenForms.OfType<TForm>().Any()), typeof(TForm).Name + " not shown");
            // Last takes the most recently opened form of the type in case an earlier one is still
            // open.
            return UiThread.Run(() => Application.OpenForms.OfType<TForm>().Last());
        }

        /// <summary>The text of the message box that shows, answered with the result.</summary>
        static string Answer(DialogResult result = DialogResult.OK)
        {
            // box is assigned inside the wait's predicate, so it holds the found message box once
            // WaitFor succeeds.
            Form box = null;
            // Matched by type name, since the message box's form type is not referenced here.
            Assert.True(UiThread.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null), "no message");
            string text = UiThread.Run(() =>
            {
                string message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // The DialogResult set before Close is what the code that showed the box gets
                // back; for example, Yes confirms a delete.
                box.DialogResult = result;
                box.Close();
                return message;
            });
            // Waiting until the box has left OpenForms ensures a later Answer call cannot find
            // this same box again.
            Assert.True(UiThread.WaitFor(() => !Application.OpenForms.Cast<Form>().Contains(box)), "message not closed");
            return text;
        }

        static void ShowTab(IncidentPane pane, string page)
        {
            // Tests select a page before using the buttons and fields on it.
            UiThread.Run(() => Get<C1DockingTab>(pane, "c1DockingTabIncidentDetails").SelectedTab = Get<C1DockingTabPage>(pane, page));
        }

        /// <summary>
        /// Read again on every use, so it always carries the security token of the latest sign-in.
        /// </summary>
        static string Token => CMCFManager.GetInstance().CMM.SecurityToken;

        /// <summary>A new incident of jsmith, who has left it again, listed by IncidentManager.</summary>
        static string NewIncident(string name)
        {
            SignIn();
            var fragment = new incidentFragment { incidentName = name, agencyId = "FCPD", incidentTypes = new[] { new incidentType { id = "2" } } };
            string id = new IncidentServices().createIncident(fragment, Token).incidentId;
            // Leaving straight after creation puts the incident in the not-joined state that Join
            // asserts before it clicks.
            new IncidentAPIService().leaveIncident(id, Token);
            // Updates the client's list so that OpenPane's wait on Incidents can see the new id.
            IncidentManager.GetInstance().RefreshIncidents();
            return id;
        }

        /// <summary>Joins with the pane's Join button (the originator's).</summary>
        static void Join(IncidentPane pane)
        {
            // Fails at once if the pane already thinks the incident is joined.
            Assert.Equal(JoinStatus.NotJoined, UiThread.Run(() => pane.IncidentJoinStatus));
            // One button both joins and leaves. The wait therefore checks that its label has
            // turned to Leave as well as the status.
            Click(pane, "cmbJoinOrLeaveAdminMode");
            Assert.True(UiThread.WaitFor(() => pane.IncidentJoinStatus == JoinStatus.Joined && Get<Label>(pane, "lblJoinOrLeaveAdminMode").Text == "Leave"), "not joined");
        }

        static IncidentProfile Server(string incidentId) => new IncidentAPIService().getIncident(incidentId, Token);

        static string[] Log(string incidentId) => new IncidentServices().getIncidentLog(incidentId, Token).Select(l => l.logEntry).ToArray();

        /// <summary>
        /// Membership is read from the server rather than the pane, so a pane that changed only its
        /// own state would fail the test.
        /// </summary>
        static bool Joined(string incidentId) => new IncidentAPIService().getIncidentMembers2(incidentId, true, false, Token).Any(u => u.user.userId == "jsmith");

        /// <summary>
        /// Row 0 is the header, so rows 1 to Count-1 are searched. A null cell counts as empty text
        /// and the match is a substring match. With only the header row, Range(1, 0) is empty and
        /// the result is false.
        /// </summary>
        static bool GridHas(C1FlexGrid grid, int col, string text) =>
            UiThread.Run(() => Enumerable.Range(1, grid.Rows.Count - 1).Any(r => (grid[r, col] ?? "").ToString().Contains(text)));

        /// <summary>Whether the pane's log shows the entry in its Entry column (wrapped there to lines); on the UI thread.</summary>
        static bool LogShows(IncidentPane pane, string entry)
        {
            C1FlexGrid log = Get<C1FlexGrid>(pane, "c1grdIncidentLog");
            // Column 3 holds the entry text and the match is exact. Line breaks from wrapping
            // become spaces, so "Tow truck" + NewLine + "on scene" compares equal to "Tow truck on
            // scene".
            return Enumerable.Range(1, log.Rows.Count - 1).Any(r => (log[r, 3] ?? "").ToString().Replace(Environment.NewLine, " ") == entry);
        }

        /// <summary>
        /// Uses the list's double-click path rather than OpenIncident, and checks the page title,
        /// city and admin panel for INC1001.
        /// </summary>
        [Fact]
        public void TheIncidentButtonListsTheActiveIncidentsAndAPickOpensTheIncidentOnItsPage()
        {
            frmIncidents incidents = OpenIncidents();
            C1FlexGrid list = Get<C1FlexGrid>(incidents, "c1grdIncidents");
            // INC1002 being listed is taken as the list having been filled before INC1001's row is
            // looked up; rows carry the incident id in UserData.
            Assert.True(UiThread.WaitFor(() => Enumerable.Range(1, list.Rows.Count - 1).Any(r => (string)list.Rows[r].UserData == "INC1002")));
            int row = UiThread.Run(() => Enumerable.Range(1, list.Rows.Count - 1).Single(r => (string)list.Rows[r].UserData == "INC1001"));
            // Column 1 of the list shows the incident name.
            Assert.Equal("Route 50 crash", UiThread.Run(() => list[row, 1]));

            UiThread.Run(() =>
            {
                list.Select(row, 0);
                // OnDoubleClick is protected, so it is invoked by reflection to raise the grid's
                // DoubleClick on the row just selected, as a user's double-click would.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            });
            C1DockingTabPage page = UiThread.Run(() => Get<C1DockingTab>(incidents, "c1DockingTabIncidents").SelectedTab);
            // The opened page is named by incident id and titled with the display id, as the later
            // assert on page.Text shows.
            Assert.Equal("INC1001", page.Name);
            // The pane is the page's first control.
            IncidentPane pane = UiThread.Run(() => (IncidentPane)page.Controls[0]);
            Assert.True(UiThread.WaitFor(() => Get<Label>(pane, "lblIncidentName").Text == "Route 50 crash"));
            Assert.Equal("VA1001", UiThread.Run(() => page.Text));
            Assert.Equal("Falls Church", UiThread.Run(() => Get<TextBox>(pane, "txtCity").Text));
            // the originator gets the admin panel, with Delete
            Assert.True(UiThread.Run(() => Get<Panel>(pane, "panelAdminMode").Visible && !Get<Panel>(pane, "panelUserMode").Visible));
        }

        [Fact]
        public void JoinAndLeaveFollowTheServerAndSwitchTheButton()
        {
            string id = NewIncident("Join test");
            IncidentPane pane = OpenPane(id);
            // A new, left incident shows Join and keeps Modify disabled until it is joined.
            Assert.True(UiThread.WaitFor(() => Get<Label>(pane, "lblJoinOrLeaveAdminMode").Text == "Join"));
            Assert.False(On<Button>(pane, "cmdModifyInfo").Enabled);

            Join(pane);
            Assert.True(Joined(id));
            Assert.True(On<Button>(pane, "cmdModifyInfo").Enabled);
            // All four tab buttons agree, so Distinct leaves a single text.
            Assert.Equal(new[] { "Leave" }, JoinButtonTexts(pane));

            ShowTab(pane, "c1DtpLocation");
            // Leaving through the Location tab's button, after joining with the top button, shows
            // that all join buttons act on one shared state.
            Click(pane, "cmdJoinLocation");
            Assert.True(UiThread.WaitFor(() => pane.IncidentJoinStatus == JoinStatus.NotJoined && Get<Label>(pane, "lblJoinOrLeaveAdminMode").Text == "Join"));
            Assert.False(Joined(id));
            Assert.False(On<Button>(pane, "cmdModifyInfo").Enabled);
            Assert.Equal(new[] { "Join" }, JoinButtonTexts(pane));
        }

        /// <summary>The texts the Join buttons of the Info, Details, Location and Users tabs show ("-" for a disabled one), once each.</summary>
        static string[] JoinButtonTexts(IncidentPane pane) =>
            UiThread.Run(() => new[] { "cmdJoinInfo", "cmdJoinDetails", "cmdJoinLocation", "cmdJoinUsers" }.Select(b => Get<Button>(pane, b))
                .Select(b => b.Enabled ? b.Text : "-").Distinct().ToArray());

        [Fact]
        public void TheLocationTabShowsTheAddressesStreetTypesAndState()
        {
            IncidentPane pane = OpenPane("INC1001");
            ShowTab(pane, "c1DtpLocation");
            // The combos on the Location tab are expected to show INC1001's stored street types
            // and state.
            Assert.Equal(new[] { "Hwy", "Rd", "VA" }, UiThread.Run(() =>
                new[] { "c1cboStreetType", "c1cboCrossStreetType", "c1cboState" }.Select(c => Get<C1.Win.C1List.C1Combo>(pane, c).Text).ToArray()));
        }

        [Fact]
        public void ACommentIsAddedToTheLogAnEmptyOneIsNotAndTheLogShowsIt()
        {
            string id = NewIncident("Log test");
            IncidentPane pane = OpenPane(id);
            // Counted first so the test can show that the blank comment adds no entry.
            int entries = Log(id).Length;

            // Whitespace only: no entry is added, and the button stays enabled right after the
            // click.
            UiThread.Run(() => Get<TextBox>(pane, "txtNewComment").Text = "   ");
            Click(pane, "cmbAddComment");
            Assert.True(On<Button>(pane, "cmbAddComment").Enabled);
            Assert.Equal(entries, Log(id).Length);

            UiThread.Run(() => Get<TextBox>(pane, "txtNewComment").Text = "Tow truck on scene");
            Click(pane, "cmbAddComment");
            // The text box clears and the button re-enables once the add has finished, so the
            // server log is read only after that.
            Assert.True(UiThread.WaitFor(() => Get<TextBox>(pane, "txtNewComment").Text == "" && Get<Button>(pane, "cmbAddComment").Enabled));
            Assert.Contains("Tow truck on scene", Log(id));
            Assert.True(UiThread.WaitFor(() => LogShows(pane, "Tow truck on scene")), "not in the pane's log");

            // The log dialog opens modally, hence ClickToForm.
            frmIncidentLog log = ClickToForm<frmIncidentLog>(pane, "cmbIncidentLog");
            // In the log dialog, column 2 holds the entry text.
            Assert.True(UiThread.WaitFor(() => GridHas(Get<C1FlexGrid>(log, "c1grdLog"), 2, "Tow truck on scene")), "not in the log dialog");
            Click(log, "cmbClose");
            Assert.True(UiThread.WaitFor(() => log.IsDisposed));
        }

        [Fact]
        public void TheLogShowsEachEntrysTextNotItsSummary()
        {
            IncidentPane pane = OpenPane("INC1001");
            // LogShows compares with the full entry text, so this fails if the pane shows a
            // shorter summary instead.
            Assert.True(UiThread.WaitFor(() => LogShows(pane, "Incident created by jsmith/FCPD.")), "entry not shown");
        }

        [Fact]
        public void OnSceneIsLoggedAndToggledOff()
        {
            string id = NewIncident("On scene test");
            IncidentPane pane = OpenPane(id);
            Click(pane, "cmbOnScene");
            // The entry is matched by its ending only, whatever text precedes it.
            Assert.True(UiThread.WaitFor(() => Log(id).Any(e => e.EndsWith("is ON SCENE of the Incident"))));
            // A red inner border marks the user as on scene; toggling off restores black.
            Assert.Equal(System.Drawing.Color.Red, On<GraphicalButton>(pane, "cmbOnScene").InnerBorderColor);

            // The second click waits until Add Comment is enabled again after the first toggle.
            Assert.True(UiThread.WaitFor(() => Get<Button>(pane, "cmbAddComment").Enabled));
            Click(pane, "cmbOnScene");
            Assert.True(UiThread.WaitFor(() => Log(id).Any(e => e.EndsWith("is NO LONGER ON SCENE of the Incident"))));
            Assert.Equal(System.Drawing.Color.Black, On<GraphicalButton>(pane, "cmbOnScene").InnerBorderColor);
        }

        [Fact]
        public void ModifyEditsTheInfoAndSaveStoresIt()
        {
            string id = NewIncident("Modify test");
            IncidentPane pane = OpenPane(id);
            Join(pane);
            ShowTab(pane, "c1DtpInfo");
            Assert.True(UiThread.WaitFor(() => Get<Button>(pane, "cmdModifyInfo").Enabled));
            Click(pane, "cmdModifyInfo");
            // Modify turns the button into Save and makes the fields editable.
            Assert.Equal("Save", On<Button>(pane, "cmdModifyInfo").Text);
            Assert.False(On<TextBox>(pane, "txtName").ReadOnly);

            // typed and saved in one step of the UI thread: an incident update queued in between refills the name
            UiThread.Run(() =>
            {
                Get<TextBox>(pane, "txtName").Text = "Modify test renamed";
                Get<Button>(pane, "cmdModifyInfo").PerformClick();
            });
            // The confirmation names the incident's display id, read back from the server for the
            // expected text.
            Assert.Equal("Incident '" + Server(id).incident.incidentDisplayId + "' saved.", Answer());
            Assert.Equal("Modify test renamed", Server(id).incident.incidentName);
            // After the save, the button returns to Modify and the pane's header shows the new
            // name.
            Assert.True(UiThread.WaitFor(() => Get<Button>(pane, "cmdModifyInfo").Text == "Modify" && Get<Label>(pane, "lblIncidentName").Text == "Modify test renamed"));
        }

        [Fact]
        public void ModifyEditsTheLocationAndSaveStoresIt()
        {
            string id = NewIncident("Location tab test");
            IncidentPane pane = OpenPane(id);
            Join(pane);
            ShowTab(pane, "c1DtpLocation");
            Assert.True(UiThread.WaitFor(() => Get<Button>(pane, "cmdModifyLocation").Enabled));
            Click(pane, "cmdModifyLocation");
            Assert.Equal("Save", On<Button>(pane, "cmdModifyLocation").Text);

            UiThread.Run(() =>
            {
                Get<TextBox>(pane, "txtStreetNumber").Text = "4100";
                Get<TextBox>(pane, "txtStreetName").Text = "Chain Bridge";
                Get<TextBox>(pane, "txtCity").Text = "Fairfax";
                Get<Button>(pane, "cmdModifyLocation").PerformClick();
            });
            Assert.Equal("Incident '" + Server(id).incident.incidentDisplayId + "' saved.", Answer());
            IncidentProfile saved = Server(id);
            // The street number is stored as a number, so the typed "4100" comes back as 4100.
            Assert.Equal(4100, saved.address.streetNumber);
            Assert.Equal("Chain Bridge", saved.address.streetName);
            Assert.Equal("Fairfax", saved.address.city);
        }

        [Fact]
        public void TheAddressDialogSavesTheEditedAddress()
        {
            string id = NewIncident("Address test");
            IncidentPane pane = OpenPane(id);
            Join(pane);
            // The address dialog opens modally from the pane's Location button.
            var dialog = ClickToForm<frmIncidentDetailsLocation>(pane, "cmbLocation");
            UiThread.Run(() =>
            {
                Get<TextBox>(dialog, "txtStreetNumber").Text = "4100";
                Get<TextBox>(dialog, "txtStreetName").Text = "Chain Bridge";
                Get<TextBox>(dialog, "txtStreetType").Text = "Rd";
                Get<TextBox>(dialog, "txtCity").Text = "Fairfax";
            });
            Click(dialog, "cmbSave");
            // Only the ending is checked, since the message includes the incident's display id.
            Assert.Contains("saved.", Answer());
            IncidentProfile saved = Server(id);
            Assert.Equal(4100, saved.address.streetNumber);
            Assert.Equal("Chain Bridge", saved.address.streetName);
            Assert.Equal("Fairfax", saved.address.city);
            // The pane's own City field follows the saved address once it is refreshed.
            Assert.True(UiThread.WaitFor(() => Get<TextBox>(pane, "txtCity").Text == "Fairfax"));
        }

        [Fact]
        public void TheDescriptionDialogSavesTheNewDescription()
        {
            string id = NewIncident("Description test");
            IncidentPane pane = OpenPane(id);
            Join(pane);
            var dialog = ClickToForm<frmIncidentDetailsDescription>(pane, "cmbDescription");
            // The description box is a spell-checking text box, so it is read from its own field
            // type.
            UiThread.Run(() => Get<Keyoti.RapidSpell.AYTTextBox>(dialog, "txtCurrentDescription").Text = "Debris on the shoulder");
            Click(dialog, "cmbSave");
            Assert.Contains("saved.", Answer());
            Assert.Equal("Debris on the shoulder", Server(id).incidentDescription);
        }

        [Fact]
        public void TheTimelineButtonShowsTheIncidentsTimeline()
        {
            IncidentPane pane = OpenPane("INC1001");
            frmIncidentTimeline timeline = ClickToForm<frmIncidentTimeline>(pane, "cmbTimeline");
            // The timeline of INC1001 shows its source id in a label.
            Assert.Equal("Source id: CAD-2026-1001", On<Label>(timeline, "lblSourceId").Text);
            UiThread.Run(() => timeline.Close());
            Assert.True(UiThread.WaitFor(() => timeline.IsDisposed));
        }

        [Fact]
        public void TheLanesEditedFromTheLanesButtonAreSavedAndDrawn()
        {
            string id = NewIncident("Lanes test");
            IncidentPane pane = OpenPane(id);
            Join(pane);
            // For this new incident the Lanes button opens the full editor directly; INC1001,
            // which has lanes drawn, opens the quick editor first in the next test.
            var editor = ClickToForm<org.fentetix.client.lanesconfig.frmLaneEditor>(pane, "cmbLaneStatus");
            // Clicked twice, which is why both later checks ask for at least two lanes.
            Click(editor, "btnTravelLaneRight");
            Click(editor, "btnTravelLaneRight");
            UiThread.Run(() =>
            {
                // Index 1 picks the second entry of each direction list before the save.
                Get<ComboBox>(editor, "ddlRoadDirectionLeft").SelectedIndex = 1;
                Get<ComboBox>(editor, "ddlRoadDirectionRight").SelectedIndex = 1;
                // Save and Close is posted because the save shows its message box modally.
                editor.BeginInvoke((Action)(() => Get<Button>(editor, "btnSaveAndClose").PerformClick()));
            });
            Assert.Contains("saved.", Answer());
            // At least two lane controls must now be drawn in the pane itself.
            Assert.True(UiThread.Run(() => Get<FlowLayoutPanel>(pane, "flowLayoutPanelLanes").Controls.Count) >= 2, "lanes not drawn");
            // The lanes XML stored for the incident is read back and parsed, so the stored copy is
            // checked and not only the pane.
            Assert.True(org.fentetix.client.lanesconfig.LanesConfigUtilities.GetLanesConfigDataByLanesInfoXML(Part004.LaneEditor.Read(id)).LanesLayout.Count >= 2, "lanes not saved");
        }

        [Fact]
        public void TheFullLaneEditorOpenedFromTheQuickOneShowsTheIncidentsLanes()
        {
            IncidentPane pane = OpenPane("INC1001");
            Assert.True(UiThread.WaitFor(() => Get<FlowLayoutPanel>(pane, "flowLayoutPanelLanes").Controls.Count > 0), "lanes not drawn");
            var quick = ClickToForm<org.fentetix.client.lanesconfig.frmLaneEditorLight>(pane, "cmbLaneStatus");
            var full = ClickToForm<org.fentetix.client.lanesconfig.frmLaneEditor>(quick, "btnFullEditor");
            // The full editor draws as many lane controls as the pane does.
            Assert.Equal(On<FlowLayoutPanel>(pane, "flowLayoutPanelLanes").Controls.Count, On<FlowLayoutPanel>(full, "flowLayoutPanelLanes").Controls.Count);
            Click(full, "btnCloseWithoutSaving");
            // Closing the full editor without saving also closes the quick editor it was opened
            // from.
            Assert.True(UiThread.WaitFor(() => quick.IsDisposed), "editors not closed");
        }

        [Fact]
        public void ARoomIsCreatedWithANameOnlyAndDeletedFromTheRoomList()
        {
            string id = NewIncident("Rooms test");
            IncidentPane pane = OpenPane(id);
            Join(pane);
            ShowTab(pane, "c1DtpResources");
            // Create with an empty name only shows a message in the room label.
            Click(pane, "cmdCreateRoom");
            Assert.Equal("Please enter a room name.", On<Label>(pane, "lblMsgRoom").Text);

            UiThread.Run(() => Get<TextBox>(pane, "txtNewRoomName").Text = "Staging");
            Click(pane, "cmdCreateRoom");
            var rooms = Get<org.fentetix.client.messaging.RoomListingControl>(pane, "myRoomList");
            // Calling this moves the list's selection through the rooms by index, stopping on the
            // first one named Staging if one is listed; the selection is the side effect the
            // delete step relies on.
            Func<int> staging = () => Enumerable.Range(0, rooms.GetKeys().Length).FirstOrDefault(i =>
            {
                rooms.SelectedRoomIndex = i;
                return ((org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile)rooms.SelectedRoom).IncidentRoom.incidentRoomName == "Staging";
            }) + 1;
            // Two rooms once Staging is listed, so the new incident starts with one room; the
            // delete below expects the count to drop back to one.
            Assert.True(UiThread.WaitFor(() => rooms.GetKeys().Length == 2 && staging() > 0), "room not listed");
            Assert.Contains(new IncidentAPIService().getIncidentRooms(id, Token), r => r.incidentRoomName == "Staging");

            // the room picked in the list (again, should a refresh of the rooms have renewed the list)
            Assert.True(UiThread.WaitFor(() => staging() > 0 && Get<Button>(pane, "cmdDeleteRoom").Enabled), "room not picked");
            // picked and deleted in one step of the UI thread, so no refresh of the rooms comes between
            UiThread.Run(() => pane.BeginInvoke((Action)(() => { staging(); Get<Button>(pane, "cmdDeleteRoom").PerformClick(); })));
            // The delete asks for confirmation, and Yes lets it go ahead.
            Assert.Equal("Are you sure you want to delete room?", Answer(DialogResult.Yes));
            Assert.True(UiThread.WaitFor(() => rooms.GetKeys().Length == 1), "room still listed");
            Assert.DoesNotContain(new IncidentAPIService().getIncidentRooms(id, Token), r => r.incidentRoomName == "Staging");
        }

        /// <summary>A new local file with this extension: a small image for .png, else a text.</summary>
        static string NewFile(string extension)
        {
            // A random name in the temp directory keeps each test's files distinct, which Pick's
            // Single depends on.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + extension);
            // A blank 40 by 30 bitmap gives a real PNG for the picture viewer. Text files hold
            // "scene notes", which the download checks compare against.
            if (extension == ".png")
                using (var image = new System.Drawing.Bitmap(40, 30))
                    image.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            else
                System.IO.File.WriteAllText(path, "scene notes");
            return path;
        }

        /// <summary>A new incident's pane, joined, on its Resources tab.</summary>
        IncidentPane OpenResources(string name, out string id)
        {
            id = NewIncident(name);
            IncidentPane pane = OpenPane(id);
            Join(pane);
            ShowTab(pane, "c1DtpResources");
            return pane;
        }

        /// <summary>Uploads the file with the Resources tab's Add, as a user does; the files grid once it lists the file.</summary>
        static C1FlexGrid AddFile(IncidentPane pane, string path)
        {
            // Add opens the upload form as the active work pane without blocking, so a plain click
            // returns and the form can be filled.
            Click(pane, "cmdAddFile");
            Form dialog = UiThread.Run(() => WorkPaneManager.GetInstance().ActiveWorkPane);
            UiThread.Run(() =>
            {
                // Controls.Find with true searches nested controls, since the upload form's fields
                // are looked up by control name here.
                dialog.Controls.Find("txtFile", true).Single().Text = path;
                ((Button)dialog.Controls.Find("cmdUpload", true).Single()).PerformClick();
            });
            C1FlexGrid files = Get<C1FlexGrid>(pane, "c1grdFiles");
            // Column 0 of the files grid shows the file name.
            Assert.True(UiThread.WaitFor(() => GridHas(files, 0, System.IO.Path.GetFileName(path))), "file not listed");
            // The upload form is closed once the file is listed.
            UiThread.Run(() => WorkPaneManager.GetInstance().ActiveWorkPane.Close());
            return files;
        }

        /// <summary>The files grid's row of the file, picked as a click does it.</summary>
        static int Pick(C1FlexGrid files, string path) => UiThread.Run(() =>
        {
            // Single is safe only because every uploaded file has a distinct random name.
            int row = Enumerable.Range(1, files.Rows.Count - 1).Single(r => (string)files[r, 0] == System.IO.Path.GetFileName(path));
            // The point is 6 pixels in from the cell's left edge, at its vertical middle.
            System.Drawing.Rectangle cell = files.GetCellDisplayRectangle(0, row - 1, false);
            System.Drawing.Point at = new System.Drawing.Point(cell.Left + 6, cell.Top + cell.Height / 2);
            // 0x201 and 0x202 are the Win32 left-button down and up messages; the press carries 1
            // and the release 0, so the grid sees a real click.
            Part005.UserAdminTests.Send(files, 0x201, 1, at);
            Part005.UserAdminTests.Send(files, 0x202, 0, at);
            return row;
        });

        [Fact]
        public void AFileIsAddedOpenedAndRemovedFromTheResourcesTab()
        {
            string id;
            IncidentPane pane = OpenResources("Files test", out id);
            string path = NewFile(".txt");
            C1FlexGrid files = AddFile(pane, path);
            // The files button shows the number of files, here one.
            Assert.True(UiThread.WaitFor(() => Get<Button>(pane, "cmbIncidentFiles").Text == "1"), "file not counted");

            // Row 1 is the only data row; its UserData holds the file id, which names the
            // downloaded copy.
            string fileId = UiThread.Run(() => { files.Select(1, 0); return (string)files.Rows[1].UserData; });
            // as a click on Open does it: the focus goes from the grid to the button, then it is clicked
            UiThread.Run(() =>
            {
                files.Focus();
                Get<Button>(pane, "cmdOpenFile").Focus();
                Get<Button>(pane, "cmdOpenFile").PerformClick();
            });
            // Open downloads to the client's temp directory under the file id plus the original
            // extension.
            string local = System.IO.Path.Combine(org.fentetix.client.gui.Utils.GetTempDir(), fileId + ".txt");
            Assert.True(UiThread.WaitFor(() => System.IO.File.Exists(local) && System.IO.File.ReadAllText(local) == "scene notes"), "file not downloaded");
            Part003.FileTests.SaveIn(null);     // no opener for a text here: Open offers to save it

            Click(pane, "cmdRemoveFile");
            Assert.True(UiThread.WaitFor(() => files.Rows.Count == 1), "file still listed");
            // The server keeps no resource entry once the file is removed.
            Assert.Empty(Server(id).resourceProfiles);
        }

        [Fact]
        public void OneOpenShowsAFileNotFetchedYetAndOneSaveWritesAnotherWherePicked()
        {
            IncidentPane pane = OpenResources("Open test", out _);
            string image = NewFile(".png"), text = NewFile(".txt");
            AddFile(pane, image);
            C1FlexGrid files = AddFile(pane, text);

            // The row that Pick returns gives the file id the viewer is expected to show.
            string imageId = UiThread.Run(() => (string)files.Rows[Pick(files, image)].UserData);
            Click(pane, "cmdOpenFile");
            Func<org.fentetix.client.file.frmPictureViewer[]> viewers = () => WorkPaneManager.GetInstance().WorkPanes.OfType<org.fentetix.client.file.frmPictureViewer>().ToArray();
            // The picture viewer opens as a work pane and carries the id of the file it shows.
            Assert.True(UiThread.WaitFor(() => viewers().Any(v => v.FileId == imageId)), "image not shown");
            UiThread.Run(() => { foreach (Form viewer in viewers()) viewer.Close(); });

            Pick(files, text);
            string picked = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".txt");
            // Save is posted because it opens a modal save dialog.
            UiThread.Run(() => pane.BeginInvoke((Action)(() => Get<Button>(pane, "cmdSaveFile").PerformClick())));
            Part003.FileTests.SaveIn(picked);
            Assert.True(UiThread.WaitFor(() => System.IO.File.Exists(picked)), "file not saved where picked");
            // The saved copy holds exactly the uploaded text.
            Assert.Equal("scene notes", System.IO.File.ReadAllText(picked));
        }

        [Fact]
        public void SaveActsOnTheFilePickedThoughTheGridIsFilledAgain()
        {
            string id;
            IncidentPane pane = OpenResources("Pick test", out id);
            AddFile(pane, NewFile(".txt"));
            string second = NewFile(".txt");
            C1FlexGrid files = AddFile(pane, second);
            // The Row object itself is kept, so Contains tells whether the grid has since been
            // rebuilt with new rows.
            Row picked = UiThread.Run(() => files.Rows[Pick(files, second)]);

            // the grid filled again, as the incident's refresh every minute does
            IncidentManager.GetInstance().RefreshSingleIncidentInfo(id);
            // The pick survives only as the pane's own state once the old row object is gone.
            Assert.True(UiThread.WaitFor(() => !files.Rows.Contains(picked)), "grid not filled again");
            UiThread.Run(() => pane.BeginInvoke((Action)(() => Get<Button>(pane, "cmdSaveFile").PerformClick())));
            // The save must still offer the second file's name, not whatever now sits at the
            // picked row's position.
            Assert.Equal(System.IO.Path.GetFileName(second), Part003.FileTests.SaveIn(null));
        }

        [Fact]
        public void AMarkerSetOnTheMapIsSavedAsTheIncidentsLocation()
        {
            string id = NewIncident("Map test");
            IncidentPane pane = OpenPane(id);
            Join(pane);
            NewGMapWindow map = OpenMap(pane);
            // Marker mode is turned on before the map click.
            Click(map, "buttonMarker");
            UiThread.Run(() =>
            {
                // OnMouseClick is protected and invoked by reflection 40 pixels right of the map's
                // centre. Confirm is posted because it asks a modal question.
                Control gmap = Get<Control>(map, "gmap");
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(gmap, new object[] { new MouseEventArgs(MouseButtons.Left, 1, gmap.Width / 2 + 40, gmap.Height / 2, 0) });
                map.BeginInvoke((Action)(() => Get<Button>(map, "buttonConfirm").PerformClick()));
            });
            Assert.Equal("Are you sure you want to set the incident location?", Answer(DialogResult.Yes));
            string latitude = null;
            // latitude is captured inside the predicate, so it holds the pane's value once a
            // marker position has reached the pane.
            Assert.True(UiThread.WaitFor(() => (latitude = Get<TextBox>(pane, "txtLatitude").Text) != ""), "marker not taken");
            // The save's message is answered only after the map is closed.
            UiThread.Run(() => map.Close());
            Assert.Contains("saved.", Answer());
            // The server's latitude must equal, as text, what the pane showed.
            Assert.Equal(latitude, Server(id).latitude);
            Assert.False(string.IsNullOrEmpty(Server(id).longitude));
        }

        /// <summary>The map window, opened with a click on the pane's mini-map.</summary>
        static NewGMapWindow OpenMap(IncidentPane pane)
        {
            // OnClick is protected, so the mini-map's Click is raised by reflection; the call is
            // posted, so the test thread is not held up while the map window opens.
            UiThread.Run(() => pane.BeginInvoke((Action)(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Get<PictureBox>(pane, "pictureBoxMiniMap"), new object[] { EventArgs.Empty }))));
            Assert.True(UiThread.WaitFor(() => Application.OpenForms.OfType<NewGMapWindow>().Any()), "map not shown");
            // Single fails if an earlier map window is still open.
            return UiThread.Run(() => Application.OpenForms.OfType<NewGMapWindow>().Single());
        }

        [Fact]
        public void TheMapShowsTheCamerasAndAClickOnOneShowsItsSnapshot()
        {
            NewGMapWindow map = OpenMap(OpenPane("INC1001"));
            try
            {
                var cameras = On<GMap.NET.WindowsForms.GMapOverlay>(map, "mdCameraLayer");
                Assert.True(UiThread.Run(() => cameras.IsVisibile && cameras.Markers.Count > 0), "no cameras shown");
                UiThread.Run(() =>
                {
                    Control gmap = Get<Control>(map, "gmap");
                    // The private FromLatLngToLocal turns the first camera's position into control
                    // pixels, so the click lands on its marker.
                    var at = (System.Drawing.Point)gmap.GetType().GetMethod("FromLatLngToLocal", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gmap, new object[] { cameras.Markers[0].Position });
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(gmap, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
                });
                // The balloon counts only once its picture box has an image loaded.
                Assert.True(UiThread.WaitFor(() => Application.OpenForms.OfType<MapBalloonImage>().Any(b => Get<PictureBox>(b, "myPictureBox").Image != null)), "no snapshot shown");
            }
            finally
            {
                // In finally, so a failed assertion still closes the balloons and the map before
                // the next test.
                UiThread.Run(() => { foreach (Form form in Application.OpenForms.OfType<MapBalloonImage>().ToList<Form>()) form.Close(); map.Close(); });
            }
        }

        [Fact]
        public void MyLocationTakesThePositionOfTheGpsDeviceOfTheShippedSettings()
        {
            string id = NewIncident("GPS test");
            IncidentPane pane = OpenPane(id);
            Join(pane);
            // as Program.StartServices does (not run here: it would start the monitors and loads a second time)
            UiThread.Run(() => LocationManager.GetInstance().ActivateGPS(Config.GPSDevice, Config.GPSDeviceConfig, Config.GPSDeviceValue));
            try
            {
                // An NMEA GGA fix in degrees and minutes: 3851.000 N is 38° 51', which is 38.85,
                // and 07718.000 W is 77° 18' west, which is -77.30. These are the values checked
                // after the save.
                byte[] gga = System.Text.Encoding.ASCII.GetBytes("$GPGGA,120000,3851.000,N,07718.000,W,1,05,1.0,100,M,,M,,*50\r\n");
                using (var device = new System.Net.Sockets.UdpClient())
                    device.Send(gga, gga.Length, "127.0.0.1", int.Parse(Config.GPSDeviceValue));
                // The wait lasts until the GPS is active and the parsed latitude is within 0.001
                // of 38.85, with a 10000 timeout passed to WaitFor.
                Assert.True(UiThread.WaitFor(() => LocationManager.GetInstance().isGPSActive()
                    && Math.Abs(LocationManager.GetInstance().GetUsersCurrentLocation().Latitude1 - 38.85) < 0.001, 10000), "no GPS position");
                // Posted because setting the location shows the saved message modally.
                UiThread.Run(() => pane.BeginInvoke((Action)(() => Get<Button>(pane, "cmdSetToMyLocation").PerformClick())));
                Assert.Contains("saved.", Answer());
                // Compared to 3 decimal places, since the server returns the coordinates as text.
                Assert.Equal(38.85, double.Parse(Server(id).latitude), 3);
                Assert.Equal(-77.30, double.Parse(Server(id).longitude), 3);
            }
            finally
            {
                // Stopped in finally, so the GPS listener ends even when an assertion fails.
                LocationManager.GetInstance().stopGPS();
            }
        }

        [Fact]
        public void TheMiniMapShowsTheRenderedSurroundingsOfTheIncident()
        {
            IncidentPane pane = OpenPane("INC1001");
            Assert.True(UiThread.WaitFor(() => Get<PictureBox>(pane, "pictureBoxMiniMap").Image != null), "mini-map not rendered");
        }

        [Fact]
        public void TheResourcesTabDrawsTheRoomListOnTheScreen()
        {
            IncidentPane pane = OpenPane("INC1001");
            ShowTab(pane, "c1DtpResources");
            var rooms = Get<org.fentetix.client.messaging.RoomListingControl>(pane, "myRoomList");
            Assert.True(UiThread.WaitFor(() => rooms.GetKeys().Length > 0), "no rooms listed");
            // Pumps messages for 500 ms so the list has painted before the screen is captured.
            UiThread.Pump(500);
            // what the screen shows there: the list's white rows, not the bare page behind it
            bool drawn = UiThread.Run(() =>
            {
                // The list's bounds are in its parent's coordinates, hence the parent's
                // RectangleToScreen.
                System.Drawing.Rectangle area = rooms.Parent.RectangleToScreen(rooms.Bounds);
                using (var shot = new System.Drawing.Bitmap(area.Width, area.Height))
                {
                    using (var graphics = System.Drawing.Graphics.FromImage(shot))
                        graphics.CopyFromScreen(area.Location, System.Drawing.Point.Empty, area.Size);
                    // The pixels are scanned row by row, with index i at x = i % width and y = i /
                    // width; for example, width 200 puts i = 405 at (5, 2). A single white pixel
                    // is enough.
                    return Enumerable.Range(0, area.Width * area.Height).Any(i => shot.GetPixel(i % area.Width, i / area.Width).ToArgb() == System.Drawing.Color.White.ToArgb());
                }
            });
            Assert.True(drawn, "room list not drawn");
        }

        [Fact]
        public void TheParticipantsAndUsersDialogsListTheJoinedUsersAndTheRooms()
        {
            IncidentPane pane = OpenPane("INC1001");
            // The participants button shows a non-zero count once the members have loaded.
            Assert.True(UiThread.WaitFor(() => Get<Button>(pane, "cmbIncidentParticipants").Text != "0"));
            var participants = ClickToForm<frmIncidentDetailsParticipants>(pane, "cmbIncidentParticipants");
            Assert.True(GridHas(Get<C1FlexGrid>(participants, "c1grdParticipants"), 0, "jsmith"));
            Click(participants, "cmbClose");

            var users = ClickToForm<frmIncidentDetailsUsers>(pane, "cmbIncidentChat");
            // INC1001's main room is listed by its name in column 0.
            Assert.True(GridHas(Get<C1FlexGrid>(users, "c1grdRooms"), 0, "Route 50 crash Main Room"));
            Click(users, "cmbClose");
        }

        [Fact]
        public void DeleteNeedsTheIncidentJoinedAndNobodyElseThenRemovesItAndItsPage()
        {
            string id = NewIncident("Delete test");
            IncidentPane pane = OpenPane(id);
            // Posted because the refusal appears in a modal message box.
            UiThread.Run(() => pane.BeginInvoke((Action)(() => Get<Button>(pane, "cmbDeleteIncident").PerformClick())));
            Assert.Equal("Unable to Delete: You have to join the incident to make any modifications or to delete it.", Answer());

            Join(pane);
            // A count of 1 means the signed-in user is the only member.
            Assert.True(UiThread.WaitFor(() => Get<Button>(pane, "cmbIncidentParticipants").Text == "1"));
            UiThread.Run(() => pane.BeginInvoke((Action)(() => Get<Button>(pane, "cmbDeleteIncident").PerformClick())));
            Assert.StartsWith("Do you really want to delete this incident", Answer(DialogResult.Yes));
            // A successful delete disposes the pane together with its page.
            Assert.True(UiThread.WaitFor(() => pane.IsDisposed), "page not closed");
            Assert.False(IncidentManager.GetInstance().Incidents.ContainsKey(id));
        }

        [Fact]
        public void DeleteIsRefusedWhileAnotherUserIsJoined()
        {
            string id = NewIncident("Delete refused test");
            // A separate CMM controller signs in as a second user, so its token joins the incident
            // under another name.
            var agarcia = new org.fentetix.cmcf.cmm.CMMController { ServerIp = "127.0.0.1", WebServicesServerIp = "127.0.0.1" };
            agarcia.SignIn("agarcia", "agarcia1");
            new IncidentAPIService().joinIncident(id, agarcia.SecurityToken);
            IncidentPane pane = OpenPane(id);
            Join(pane);
            // Both members must be counted before Delete is tried.
            Assert.True(UiThread.WaitFor(() => Get<Button>(pane, "cmbIncidentParticipants").Text == "2"));
            UiThread.Run(() => pane.BeginInvoke((Action)(() => Get<Button>(pane, "cmbDeleteIncident").PerformClick())));
            Assert.Equal("Unable to Delete: Joined users present.", Answer());
            // After the refusal the incident is still in the client's list.
            Assert.True(IncidentManager.GetInstance().Incidents.ContainsKey(id));
        }
    }
}
