using System;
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
        static readonly Control myInvoker = Start();

        static Control Start()
        {
            Control invoker = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
            return invoker;
        }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public static void Run(Action action)
        {
            myInvoker.Invoke(action);
        }

        /// <summary>Runs the function on the UI thread and returns its result.</summary>
        public static T Run<T>(Func<T> function)
        {
            return (T)myInvoker.Invoke(function);
        }

        /// <summary>Lets the UI thread handle what is queued (paint, timers, posted calls) for a while.</summary>
        public static void Pump(int milliseconds)
        {
            Thread.Sleep(milliseconds);
            Run(() => Application.DoEvents());
        }

        /// <summary>Waits, letting the UI thread work, until the condition (checked on the UI thread) holds.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                if (Run(condition))
                    return true;
                Thread.Sleep(50);
            }
            return Run(condition);
        }
    }
}
