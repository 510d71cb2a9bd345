/*
 * Checks the Administration work pane's task launcher, the control center's way into it and the
 * admin profile report. Most tests go through AdminScreen, which signs a seeded user in, shows
 * frmAdmin on the UI thread and runs every read and step there. Opening a task adds a page beside
 * Tasks in c1DockTabAdmin, and selecting Tasks again closes that page; the first two tests count
 * pages to check this. The tests share the "CMCF" collection, so they run one after another on one
 * client, and each signs jsmith in again before it ends.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Command;
using org.fentetix.client.admin;
using org.fentetix.client.gui;
using org.fentetix.client.main;
using Xunit;
using UiThread = FenteTix.Tests.Part012.UiThread;

namespace FenteTix.Tests.Part005
{
    /// <summary>The control center's Admin button, the Administration work pane's task launcher and its admin profile report.</summary>
    [Collection("CMCF")]
    public class AdminTests
    {
        /// <summary>
        /// The task buttons that jsmith, the agency administrator, must find enabled; sysadmin must
        /// find them enabled too.
        /// </summary>
        static readonly string[] AgencyTasks = { "cmdUserAdministrationTask", "cmdCreateUserTask", "cmdUnitAdministrationTask",
            "cmdGroupAdministrationTask", "cmdLateHitButton", "cmdMessagesButton" };
        /// <summary>
        /// The task buttons that are disabled for jsmith and enabled for sysadmin.
        /// </summary>
        static readonly string[] SystemTasks = { "cmdIncidentTypeAdministrationTask", "cmdSkillAdministrationTask", "cmdAgencyAdministrationTask" };

        [Fact]
        public void AnAgencyAdministratorGetsTheAgencyTasksAndASystemAdministratorAllOfThem()
        {
            // Disposing this screen signs nobody in again, because jsmith is already the user the
            // other tests expect.
            using (var admin = new AdminScreen("jsmith"))
            {
                Assert.All(AgencyTasks, b => Assert.True(admin.Get(() => admin.Control<Button>(b).Enabled), b));
                Assert.All(SystemTasks, b => Assert.False(admin.Get(() => admin.Control<Button>(b).Enabled), b));
                C1DockingTab tabs = admin.Control<C1DockingTab>("c1DockTabAdmin");
                // Reads every page caption on the UI thread; while Unit Administration is open it
                // returns { "Tasks", "Unit Administration" }.
                Func<string[]> pages = () => admin.Get(() => Enumerable.Range(0, tabs.TabPages.Count).Select(i => tabs.TabPages[i].Text).ToArray());
                foreach (var task in new[] { Tuple.Create("cmdUnitAdministrationTask", "Unit Administration", typeof(UnitAdminPane)),
                    Tuple.Create("cmdGroupAdministrationTask", "Group Administration", typeof(GroupAdminPane)),
                    Tuple.Create("cmdLateHitButton", "Late Hits", typeof(LateHitAdminPane)) })
                {
                    // OpenTask waits until the selected page's Tag is an AdminPane, and the test
                    // then checks the pane's concrete type.
                    Assert.IsType(task.Item3, admin.OpenTask<AdminPane>(task.Item1));
                    Assert.Equal(new[] { "Tasks", task.Item2 }, pages());
                    admin.Do(() => tabs.SelectedIndex = 0); // back on Tasks, the task's page closes
                    Assert.Equal(new[] { "Tasks" }, pages());
                    Assert.True(admin.Get(() => admin.Control<Button>(task.Item1).Enabled)); // the task opens again, and looks so
                    // cmdCreateUserTask is never opened here, so an equal ForeColor shows the
                    // reopened task's button is drawn like an untouched one.
                    Assert.Equal(admin.Get(() => admin.Control<Button>("cmdCreateUserTask").ForeColor), admin.Get(() => admin.Control<Button>(task.Item1).ForeColor));
                }
            }
            // Disposing this screen signs jsmith in again.
            using (var admin = new AdminScreen("sysadmin"))
            {
                Assert.All(AgencyTasks.Concat(SystemTasks), b => Assert.True(admin.Get(() => admin.Control<Button>(b).Enabled), b));
            }
        }

        /// <summary>The control center of the signed-in user on the UI thread, and its main buttons (those behind More too).</summary>
        static ButtonInfo[] ControlCenterButtons(out frmControlCenter center)
        {
            // The form is created and shown on the UI thread, because WinForms controls belong to
            // the thread that creates them.
            center = UiThread.Run(() =>
            {
                var form = new frmControlCenter();
                form.Show();
                return form;
            });
            // An out parameter can't be captured by a lambda, so the form is copied to a local
            // first.
            frmControlCenter shown = center;
            return UiThread.Run(() => shown.ButtonGroup.ButtonList.Cast<ButtonInfo>().ToArray());
        }

        [Fact]
        public void CancelOnATasksSearchPageClosesTheTaskAndTheOthersStillOpen()
        {
            using (var admin = new AdminScreen("sysadmin"))
            {
                C1DockingTab tabs = admin.Control<C1DockingTab>("c1DockTabAdmin");
                // Each task is paired with the cancel button of its search page; only the agency
                // pane names that button differently.
                foreach (var (task, cancel) in new[] { ("cmdGroupAdministrationTask", "cmdCancelSearch"), ("cmdLateHitButton", "cmdCancelSearch"),
                    ("cmdUnitAdministrationTask", "cmdCancelSearch"), ("cmdAgencyAdministrationTask", "cmdCancelAgencySearch"),
                    ("cmdSkillAdministrationTask", "cmdCancelSearch"), ("cmdIncidentTypeAdministrationTask", "cmdCancelSearch") })
                {
                    // Three of these tasks are enabled only for the system administrator, so this
                    // test runs as sysadmin.
                    admin.Click(admin.OpenTask<AdminPane>(task), cancel);
                    // The captions are joined with "|" so any page left open shows in the failure,
                    // for example "Tasks|Skill Administration".
                    Assert.Equal("Tasks", admin.Get(() => string.Join("|", Enumerable.Range(0, tabs.TabPages.Count).Select(i => tabs.TabPages[i].Text))));
                }
            }
        }

        [Fact]
        public void TheControlCenterOffersAdministrationToAdministratorsOnlyAndItsButtonOpensTheAdministrationPane()
        {
            // This test signs users in itself rather than through AdminScreen, so it initializes
            // the client first.
            Program.InitializeClient();
            frmControlCenter center;
            try
            {
                Assert.Null(LoginManager.SignIn("agarcia", "agarcia1"));
                // agarcia stands for a user who isn't an administrator, so the buttons must not
                // include Admin.
                Assert.DoesNotContain(ControlCenterButtons(out center), b => b.ID == ButtonTypes.Admin);
                UiThread.Run(() => center.Dispose()); // closing it would end CMCF, which the other tests use

                Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
                // Single fails if the Admin button is missing or appears more than once.
                ButtonInfo admin = ControlCenterButtons(out center).Single(b => b.ID == ButtonTypes.Admin);
                Assert.True(UiThread.Run(() => admin.Button.Enabled));
                UiThread.Run(() => admin.Button.PerformClick());
                // The Admin click must make frmAdmin the active work pane, shown and docked.
                frmWorkPane pane = UiThread.Run(() => WorkPaneManager.GetInstance().ActiveWorkPane);
                Assert.IsType<frmAdmin>(pane);
                Assert.True(UiThread.Run(() => pane.Visible && pane.IsDocked));
                UiThread.Run(() =>
                {
                    pane.Close();
                    center.Dispose();
                });
            }
            finally
            {
                // finally signs jsmith in again even after a failed assertion, because the rest of
                // the collection expects him.
                Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
            }
        }

        [Fact]
        public void TheAdminProfileReportListsAUsersAffiliationsAndRefusesAnEmptyUserId()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                // the task button is hidden in frmAdmin's designer; its Click handler opens the report's page
                admin.Do(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(admin.Control<Button>("cmdAdminProfileTask"), new object[] { EventArgs.Empty }));
                // The report's page must be the selected page of the admin tab.
                Assert.Equal("Admin Profile", admin.Get(() => admin.Control<C1DockingTab>("c1DockTabAdmin").SelectedTab.Text));
                // ClickLater queues the click with BeginInvoke, so the modal message box it raises
                // doesn't block this thread, which answers it next.
                admin.ClickLater(admin.Form, "cmdGetAdminProfile");
                // With no User ID entered, a message box with an empty caption shows this text; OK
                // closes it.
                Assert.Equal("Please enter User ID.", admin.Answer("", "OK"));

                admin.Do(() => admin.Control<TextBox>("txtAdminProfUserID").Text = "mjones");
                admin.Click(admin.Form, "cmdGetAdminProfile");
                // "====" in the report is taken as the sign that the report has been written.
                admin.WaitFor(() => admin.Control<TextBox>("txtAdminProfileReport").Text.Contains("===="), "the report");
                string report = admin.Get(() => admin.Control<TextBox>("txtAdminProfileReport").Text);
                Assert.Contains("User ID: mjones", report);
                Assert.Contains("Name: Mary Jones", report);
                // ToShortDateString uses the current culture, so the expected date follows the
                // machine's date format.
                Assert.Contains("DoB: " + new DateTime(1980, 3, 21).ToShortDateString(), report);
                // The leading spaces check how deep each line is indented: an agency at four
                // spaces, its roles at twelve.
                Assert.Contains("    Agency: Fairfax County Police Department", report);
                Assert.Contains("            Law Enforcement Query", report);
            }
        }
    }
}
