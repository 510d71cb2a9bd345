using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using org.fentetix.client.gui;
using org.fentetix.client.lanesconfig.workitems;
using org.fentetix.client.main;
using org.fentetix.cmcf;
using Xunit;
using UiThread = FenteTix.Tests.Part012.UiThread;

namespace FenteTix.Tests.Part004
{
    /// <summary>
    /// A lane editor dialog shown modally on the program's UI thread over an owner window, as the
    /// incident screen shows it; the user's steps are done on that thread.
    /// </summary>
    sealed class LaneEditor : IDisposable
    {
        readonly Form myOwner;
        readonly ManualResetEventSlim myReturned = new ManualResetEventSlim();

        /// <summary>The dialog, as the caller holds it.</summary>
        public frmFenteTix Dialog { get; }

        /// <summary>Signs jsmith in, creates the dialog on the UI thread and shows it modally.</summary>
        public LaneEditor(Func<frmFenteTix> create)
        {
            Program.InitializeClient();
            Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
            // A shown owner, whose Enabled state Returned uses to tell that the modal loop has
            // ended.
            myOwner = UiThread.Run(() => { var owner = new Form(); owner.Show(); return owner; });
            Dialog = UiThread.Run(create);
            // ShowDialog blocks in a modal loop, so it is queued with BeginInvoke. Inside
            // UiThread.Run it would never return.
            UiThread.Run(() => myOwner.BeginInvoke((Action)(() => { Dialog.ShowDialog(myOwner); myReturned.Set(); })));
            Assert.True(UiThread.WaitFor(() => Dialog.Visible), "dialog not shown");
        }

        /// <summary>Whether ShowDialog has returned to the caller (the dialog hid itself) and the owner takes input again.</summary>
        public bool Returned => myReturned.Wait(5000) && UiThread.Run(() => myOwner.Enabled);

        /// <summary>The dialog's control of this field name.</summary>
        public T Control<T>(string name) => Control<T>(Dialog, name);

        public static T Control<T>(Form form, string name)
        {
            // The designer fields are private, so they are looked up by name. A renamed field
            // fails here.
            return UiThread.Run(() => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form));
        }

        /// <summary>Clicks the dialog's button as a user does.</summary>
        public void Click(string button) => Click(Dialog, button);

        public static void Click(Form form, string button) => UiThread.Run(() =>
        {
            // Focused first, so the control that had focus loses it as it does on a real click.
            Control<Button>(form, button).Focus();
            Control<Button>(form, button).PerformClick();
        });

        /// <summary>Double-clicks the lane as a user does.</summary>
        public static void DoubleClick(Control lane)
        {
            // OnDoubleClick is protected; calling it raises DoubleClick as a user's double-click
            // does.
            UiThread.Run(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lane, new object[] { EventArgs.Empty }));
        }

        /// <summary>
        /// Does the step with it posted to the UI thread, as it opens a message box, and returns the
        /// message box's text once it shows, closing it.
        /// </summary>
        public string MessageAfter(Action step)
        {
            Form box = null;
            // Queued, because the message box is modal and a blocking call would not return until
            // it closed.
            UiThread.Run(() => Dialog.BeginInvoke(step));
            // MessageBoxForm and msgbox_text are runtime-internal names, reached by type name and
            // reflection.
            Assert.True(UiThread.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null), "no message");
            return UiThread.Run(() =>
            {
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
                return text;
            });
        }

        /// <summary>The message a click on the dialog's button shows.</summary>
        public string MessageAfterClick(string button) => MessageAfter(() => Control<Button>(button).PerformClick());

        /// <summary>The lane closure XML of the incident, read as the incident screen reads it.</summary>
        public static string Read(string incidentId)
        {
            var done = new ManualResetEventSlim();
            object result = null;
            var reader = new WILaneConfigReader(incidentId, 5u, 2u, 3u);
            reader.OnWorkItemComplete += (s, e) => { result = e.Result; done.Set(); };
            reader.OnWorkItemFailed += (s, e) => { result = e.Exception; done.Set(); };
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(reader);
            Assert.True(done.Wait(10000), "lanes not read");
            // When the read fails, the result is the exception, and IsType fails showing it.
            return Assert.IsType<string>(result);
        }

        public void Dispose()
        {
            // ShowDialog hides the dialog rather than disposing it, so it is disposed here, and
            // the owner is closed.
            UiThread.Run(() => { Dialog.Dispose(); myOwner.Close(); });
        }
    }
}
