using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Flashes the caption (and so the taskbar entry) of forms that want the user's attention:
    /// the caption is marked and unmarked twice a second until StopFlashing, a few times, or,
    /// if asked, until the form is activated.
    /// </summary>
    public static class FlashManager
    {
        #region Private Types
        private class FlashState
        {
            public Timer Timer;
            public int TicksLeft;
            public bool StopOnActivate;
            public bool Marked;
            public string PlainText;
        }

        private delegate void FormDelegate(Form form);
        private delegate void StartDelegate(Form form, bool untilStopped, bool stopOnActivate);
        #endregion

        #region Private Member Variables
        private const string FLASH_MARK = "*** ";
        private const int FLASH_INTERVAL = 500;
        private const int FLASH_TICKS = 10;
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly Dictionary<Form, FlashState> myFlashingForms = new Dictionary<Form, FlashState>();
        #endregion

        #region Public Methods
        /// <summary>
        /// Starts flashing the form: if untilStopped, until StopFlashing (or, if stopOnActivate, until
        /// the form is activated), else a few times. May be called from any thread.
        /// </summary>
        public static void StartFlashing(Form form, bool untilStopped, bool stopOnActivate)
        {
            if (form == null || form.IsDisposed)
            {
                return;
            }
            if (form.IsHandleCreated && form.InvokeRequired)
            {
                form.BeginInvoke(new StartDelegate(StartFlashing), new object[] { form, untilStopped, stopOnActivate });
                return;
            }
            try
            {
                FlashState state;
                if (!myFlashingForms.TryGetValue(form, out state))
                {
                    state = new FlashState();
                    state.Timer = new Timer();
                    state.Timer.Interval = FLASH_INTERVAL;
                    state.Timer.Tick += delegate { Flash(form); };
                    state.PlainText = form.Text;
                    myFlashingForms.Add(form, state);
                    form.Activated += new EventHandler(Form_Activated);
                    form.FormClosed += new FormClosedEventHandler(Form_FormClosed);
                }
                state.TicksLeft = untilStopped ? -1 : FLASH_TICKS;
                state.StopOnActivate = stopOnActivate;
                state.Timer.Start();
                Flash(form);
            }
            catch (Exception ex)
            {
                myLog.Error("Error starting to flash " + form.Text, ex);
            }
        }

        /// <summary>Stops flashing the form and gives it back its caption. May be called from any thread.</summary>
        public static void StopFlashing(Form form)
        {
            if (form == null)
            {
                return;
            }
            if (form.IsHandleCreated && !form.IsDisposed && form.InvokeRequired)
            {
                form.BeginInvoke(new FormDelegate(StopFlashing), new object[] { form });
                return;
            }
            FlashState state;
            if (!myFlashingForms.TryGetValue(form, out state))
            {
                return;
            }
            myFlashingForms.Remove(form);
            state.Timer.Stop();
            state.Timer.Dispose();
            form.Activated -= new EventHandler(Form_Activated);
            form.FormClosed -= new FormClosedEventHandler(Form_FormClosed);
            if (state.Marked && !form.IsDisposed)
            {
                form.Text = state.PlainText;
            }
        }
        #endregion

        #region Private Methods
        private static void Flash(Form form)
        {
            FlashState state;
            if (!myFlashingForms.TryGetValue(form, out state))
            {
                return;
            }
            if (state.TicksLeft == 0)
            {
                StopFlashing(form);
                return;
            }
            if (state.TicksLeft > 0)
            {
                state.TicksLeft--;
            }
            // The code may have changed the caption since the last flash: that is the new plain caption.
            if (form.Text != (state.Marked ? FLASH_MARK + state.PlainText : state.PlainText))
            {
                state.PlainText = form.Text;
                state.Marked = false;
            }
            state.Marked = !state.Marked;
            form.Text = state.Marked ? FLASH_MARK + state.PlainText : state.PlainText;
        }

        private static void Form_Activated(object sender, EventArgs e)
        {
            FlashState state;
            if (myFlashingForms.TryGetValue((Form)sender, out state) && state.StopOnActivate)
            {
                StopFlashing((Form)sender);
            }
        }

        private static void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopFlashing((Form)sender);
        }
        #endregion
    }
}
