using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1Command;
using org.fentetix.client.admin;
using org.fentetix.client.main;
using Xunit;
using DirectoryPane = FenteTix.Tests.Part011.DirectoryPane;
using UiThread = FenteTix.Tests.Part012.UiThread;

namespace FenteTix.Tests.Part005
{
    /// <summary>
    /// The Administration work pane of a seeded administrator on the program's UI thread, after the
    /// start's sign-in and loads; the user's steps are done on that thread. Disposing closes it and,
    /// for another user, signs jsmith in again (the other parts' tests expect jsmith).
    /// </summary>
    sealed class AdminScreen : IDisposable
    {
        readonly string myUser;

        public frmAdmin Form { get; private set; }

        public AdminScreen(string user)
        {
            // The start runs before this user signs in, so its sign-in comes first and this user's
            // replaces it.
            DirectoryPane.StartAsAfterSignIn();
            myUser = user;
            Program.InitializeClient();
            // Each seeded password is the user name followed by "1", e.g. sysadmin1. The test
            // expects a null result from SignIn.
            Assert.Null(LoginManager.SignIn(user, user + "1"));
            // The pane is created and shown on the UI thread, so Do, Get and every Invoke below
            // run there.
            Form = UiThread.Run(() =>
            {
                var pane = new frmAdmin(false, true, false, false);
                pane.Show();
                return pane;
            });
        }

        /// <summary>The control of this field name of the owner (the form or a task pane).</summary>
        public static T Control<T>(object owner, string name)
        {
            // Walks up the base types because GetField on a derived type does not return private
            // fields declared in a base class.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new ArgumentException("no field " + name);
        }

        public T Control<T>(string name)
        {
            return Control<T>(Form, name);
        }

        public void Do(Action step)
        {
            // Invoke blocks until the step has run on the form's thread, and an exception thrown
            // there surfaces here.
            Form.Invoke(step);
        }

        public T Get<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        /// <summary>Clicks the button of the owner as a user does: it takes the focus, and only a visible, enabled one reacts.</summary>
        public void Click(object owner, string button)
        {
            Do(() =>
            {
                // Taking the focus first makes the previously focused control leave and validate,
                // as a mouse click would.
                Control<Button>(owner, button).Focus();
                Control<Button>(owner, button).PerformClick();
            });
        }

        /// <summary>Clicks the task button on the Tasks page and returns the task pane of the page it opens.</summary>
        public T OpenTask<T>(string button) where T : AdminPane
        {
            Click(Form, button);
            T pane = null;
            // The selected page's Tag holds its pane. "as T" gives null until a page of that type
            // is selected, so the wait keeps polling.
            WaitFor(() => (pane = Control<C1DockingTab>("c1DockTabAdmin").SelectedTab.Tag as T) != null, "task page of " + button);
            return pane;
        }

        /// <summary>Waits until the condition, read on the pane's thread, holds.</summary>
        public void WaitFor(Func<bool> condition, string what)
        {
            // Each poll is a blocking Invoke. After 20 s SpinUntil returns false and the assert
            // fails with the description.
            Assert.True(SpinWait.SpinUntil(() => Get(condition), 20000), what);
        }

        /// <summary>Clicks the button; the message boxes it shows are answered with Answer.</summary>
        public void ClickLater(object owner, string button)
        {
            // BeginInvoke returns at once. A modal message box would keep a blocking Invoke from
            // returning until it was answered.
            Form.BeginInvoke(new Action(() => Control<Button>(owner, button).PerformClick()));
        }

        /// <summary>Waits for the message box with this caption, answers it and returns its text.</summary>
        public string Answer(string caption, string answer)
        {
            Form box = null;
            // The modal box's message loop still processes Get's invokes. The box is matched by
            // type name and caption, and the wait gives up after 10 s.
            Assert.True(SpinWait.SpinUntil(() => (box = Get(() => Application.OpenForms.Cast<Form>()
                .FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Text == caption))) != null, 10000), "no message box " + caption);
            string text = Get(() => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            // Ampersands are removed so a mnemonic caption such as "&Yes" matches "Yes".
            Do(() => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick());
            return text;
        }

        public void Dispose()
        {
            Do(() => Form.Close());
            if (myUser != "jsmith")
                Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
        }
    }
}
