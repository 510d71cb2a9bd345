using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace FenteTix.Tests.Part012
{
    /// <summary>
    /// The program's UI thread: one STA thread with a message loop, on which the tests create and
    /// drive their forms, as the application would; events posted with BeginInvoke run there.
    /// </summary>
    static class UiThread
    {
        /// <summary>
        /// The type initializer starts the UI thread once, on the first use of UiThread, and every
        /// test in the process shares that thread.
        /// </summary>
        static readonly Control myInvoker = Start();
        /// <summary>
        /// This is set by the ThreadException handler on the UI thread and taken by the waiting
        /// thread in Run.
        /// </summary>
        static Exception myError;

        static Control Start()
        {
            Control invoker = null;
            // Start must not return before the invoker's handle exists, since BeginInvoke and
            // InvokeRequired on it need one.
            var ready = new ManualResetEventSlim();
            // An error in a control's message fails the next step on this thread, and the loop goes
            // on, as the program's user goes on from Mono's error dialog: with no user, Mono ends
            // the loop, and every test after it would wait for good.
            Application.ThreadException += (sender, e) => myError = e.Exception;
            var thread = new Thread(() =>
            {
                invoker = new Control();
                // The handle is created on the new thread, so InvokeRequired is false only there.
                invoker.CreateControl();
                ready.Set();
                Application.Run();
            });
            // Windows Forms needs a single-threaded apartment for its dialogs and controls.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive after the tests end.
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
            return invoker;
        }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        /// <summary>Runs the function on the UI thread and returns its result.</summary>
        public static T Run<T>(Func<T> function)
        {
            // A call made from the UI thread itself runs at once, because waiting there for a
            // posted call would block the loop that has to run it.
            if (!myInvoker.InvokeRequired)
                return function();
            // The call is posted rather than sent, so this thread stays free to look for a dialog
            // while it waits.
            IAsyncResult call = myInvoker.BeginInvoke(function);
            // A dialog the step shows waits for a user who is not there: after a minute it is closed,
            // and the step fails with its message instead of waiting for good.
            while (!call.AsyncWaitHandle.WaitOne(60000))
            {
                // This takes the last modal form, which is the one most recently opened.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                // With no dialog open, the wait goes on; a slow step without a dialog is never cut
                // off.
                if (dialog == null)
                    continue;
                // Only a message box has this field; for any other form it is null and only the
                // title goes into the message.
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // The close is posted to the dialog's own thread, because this is not the UI
                // thread.
                dialog.BeginInvoke(new MethodInvoker(dialog.Close));
                throw new TimeoutException("The step showed a dialog: " + dialog.Text + " " + message?.GetValue(dialog));
            }
            // EndInvoke rethrows an exception that the step threw.
            T result = (T)myInvoker.EndInvoke(call);
            // Exchange takes the error and clears it, so it is reported once. It may come from a
            // message handled before this step.
            Exception error = Interlocked.Exchange(ref myError, null);
            if (error != null)
                throw new InvalidOperationException("A control failed on the UI thread.", error);
            return result;
        }

        /// <summary>Lets the UI thread handle what is queued (paint, timers, posted calls) for a while.</summary>
        public static void Pump(int milliseconds)
        {
            // The sleep comes first so timers can fall due; DoEvents then handles what they
            // queued.
            Thread.Sleep(milliseconds);
            Run(() => Application.DoEvents());
        }

        /// <summary>Waits, letting the UI thread work, until the condition (checked on the UI thread) holds.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // The condition runs on the UI thread, so it can read controls.
                if (Run(condition))
                    return true;
                Thread.Sleep(50);
            }
            // One last check after the deadline lets a condition that became true during the final
            // sleep still count.
            return Run(condition);
        }
    }
}
