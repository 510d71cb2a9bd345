using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client.common;
using org.fentetix.client.directory;
using org.fentetix.cmcf;
using Xunit;
using Server = FenteTix.Tests.Part002.Server;
using UiThread = FenteTix.Tests.Part012.UiThread;

namespace FenteTix.Tests.Part011
{
    /// <summary>
    /// The directory work pane of the signed-in jsmith on the program's UI thread, opened after the
    /// loads the start makes at sign-in; the user's steps are done on that thread.
    /// </summary>
    sealed class DirectoryPane : IDisposable
    {
        static readonly object myLock = new object();
        /// <summary>
        /// Static, so the loads run once per test process. The session values above them are set
        /// again on every call.
        /// </summary>
        static bool myStarted;

        public frmDirectory Form { get; private set; }

        /// <summary>Opens the pane on the program's UI thread, as the control center's button does.</summary>
        public DirectoryPane()
        {
            StartAsAfterSignIn();
            Form = UiThread.Run(() =>
            {
                var pane = new frmDirectory(false, true, false, false);
                pane.Show();
                return pane;
            });
        }

        /// <summary>The session's values and loads the start makes once jsmith is signed in.</summary>
        public static void StartAsAfterSignIn()
        {
            lock (myLock)
            {
                // Called on every entry, even after the loads have run, before the session values
                // are set again.
                Server.SignedIn();
                Session session = Session.GetInstance();
                session.Update(Session.CURRENT_AGENCY_ID, "FCPD");
                session.Update(Session.CURRENT_UNIT_ID, "FCPD-PATROL");
                session.Update(Session.CURRENT_LOCATION_ID, "VA-FAIRFAX");
                session.Update(Session.CLIENT_VERSION, "1.0.0.0");
                // The session values are reset on every call because tests change them, such as
                // the current location.
                if (myStarted)
                    return;
                // Anything the program writes under LocalAppData goes to a new random temp folder
                // for this run.
                Environment.SetEnvironmentVariable("LocalAppData", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
                CommonTasksManager tasks = CommonTasksManager.GetInstance();
                var agencies = new ManualResetEventSlim();
                var contacts = new ManualResetEventSlim();
                // Handlers are added before the loads start so a quick completion is not missed.
                tasks.AgenciesRefreshed += (s, e) => agencies.Set();
                tasks.ContactsRefreshed += (s, e) => contacts.Set();
                tasks.GetAllAgencies();
                tasks.GetContacts(true);
                Server.Locations();
                // Adding or removing a contact loads the contacts again. One test waits for that
                // reload.
                ContactList.getInstance().AddContactTrigger += id => tasks.GetContacts(true);
                ContactList.getInstance().RemoveContactTrigger += id => tasks.GetContacts(true);
                DirectoryFileManager files = DirectoryFileManager.GetInstance();
                files.GenerateDirectoryFiles();
                // Each wait allows up to 10 s.
                Assert.True(agencies.Wait(10000) && contacts.Wait(10000), "agencies or contacts not loaded");
                Assert.True(SpinWait.SpinUntil(() => files.SkillsDirectoryFilesGenerated && files.DisciplinesDirectoryFilesGenerated, 10000));
                myStarted = true;
            }
        }

        /// <summary>The pane's control of this field name.</summary>
        public T Control<T>(string name)
        {
            // The control is read through reflection from the private field of that name.
            return (T)typeof(frmDirectory).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>Does the step on the pane's thread.</summary>
        public void Do(Action step)
        {
            // Invoke blocks until the step has run on the UI thread, and passes on any exception
            // it throws.
            Form.Invoke(step);
        }

        /// <summary>Reads on the pane's thread.</summary>
        public T Get<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        /// <summary>Clicks the button as a user does (its tab must be showing).</summary>
        public void Click(string button)
        {
            Do(() => Control<Button>(button).PerformClick());
        }

        /// <summary>The rows of a list control of the pane (UserListingControl, UnitListingControl), each row's columns joined by '|'.</summary>
        public string[] Rows(string list)
        {
            return Get(() =>
            {
                C1List rows = InnerList(list);
                return Enumerable.Range(0, rows.ListCount)
                    .Select(r => string.Join("|", Enumerable.Range(0, rows.ColumnCount).Select(c => rows.GetItemText(r, c))))
                    .ToArray();
            });
        }

        /// <summary>Clicks the list's cell that shows this text, as a user does.</summary>
        public void Select(string list, string text)
        {
            Do(() =>
            {
                C1List rows = InnerList(list);
                DataGridViewCell cell = rows.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                    .First(c => Equals(c.Value, text));
                rows.ClearSelection();
                cell.OwningRow.Selected = true;
                rows.CurrentCell = cell;
                // The row is marked selected again after the current cell moves, so it ends up
                // selected.
                cell.OwningRow.Selected = true;
                // Control.OnClick is protected, so it is invoked through reflection to raise the
                // list's Click handling.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows, new object[] { EventArgs.Empty });
            });
        }

        C1List InnerList(string list)
        {
            object control = Control<object>(list);
            Type owner = control is UnitListingControl ? typeof(UnitListingControl) : typeof(UserListingControl);
            // The inner list has a different field name in each of the two control types.
            string field = control is UnitListingControl ? "myUnitList" : "profileList";
            return (C1List)owner.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        /// <summary>Waits until the condition, read on the pane's thread, holds.</summary>
        public void WaitFor(Func<bool> condition, string what)
        {
            // Every check is marshalled to the UI thread, for up to 20 s.
            Assert.True(SpinWait.SpinUntil(() => Get(condition), 20000), what);
        }

        /// <summary>Clicks the button, waits for the message box with this caption and answers it.</summary>
        public void ClickAndAnswer(string button, string caption, string answer)
        {
            // BeginInvoke is used because the modal message box blocks the click until it is
            // answered, so Invoke would never return.
            Form.BeginInvoke(new Action(() => Control<Button>(button).PerformClick()));
            Form box = null;
            Assert.True(SpinWait.SpinUntil(() => (box = Get(() => Application.OpenForms.Cast<Form>()
                .FirstOrDefault(f => f.Text == caption))) != null, 10000), "no message box " + caption);
            // '&' is removed because a button's text may carry a mnemonic marker.
            Do(() => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick());
        }

        public void Dispose()
        {
            Do(() => Form.Close());
        }
    }
}
