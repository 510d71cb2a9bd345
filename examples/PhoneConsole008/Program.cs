using System;
using System.Threading;
using System.Windows.Forms;
using org.fentetix.client.main;
using org.fentetix.client.voip.controls;
using org.fentetix.cmcf;
using org.fentetix.voip;

namespace FenteTix.Examples
{
    /// <summary>
    /// The phone console's part of part 008: jsmith signed in, a line display whose line the phone
    /// engine drives through ParseLineState (here a script on the engine's own thread): a call from
    /// mjones rings, is picked up and hung up; then a call to agarcia. Prints what the display
    /// shows at each step; closes by itself, exit code 1 if a step is not shown.
    /// </summary>
    static class Program
    {
        static PhoneLineControl myDisplay;
        static bool myAllShown = true;

        [STAThread]
        static int Main()
        {
            StartAndSignIn();
            var line = new PhoneLine(1);
            var form = new Form { Text = "Phone console", ClientSize = new System.Drawing.Size(502, 62) };
            myDisplay = new PhoneLineControl();
            myDisplay.SetPhoneLineObject(line);
            form.Controls.Add(myDisplay);
            form.Shown += delegate { new Thread(() => { RunCalls(line); form.BeginInvoke((Action)form.Close); }) { IsBackground = true }.Start(); };
            Application.Run(form);
            CMCFManager.GetInstance().Dispose();
            return myAllShown ? 0 : 1;
        }

        static void StartAndSignIn()
        {
            org.fentetix.client.main.Program.InitializeClient();
            string refused = LoginManager.SignIn("jsmith", "jsmith1");
            Console.WriteLine(refused ?? "Signed in as jsmith.");
        }

        /// <summary>The phone engine's line events, each followed by what the display shows.</summary>
        static void RunCalls(PhoneLine line)
        {
            Step("Incoming call", () => line.ParseLineState(1, IAX_CallState.IAX_STATE_STARTED, 0, "IAX2/mjones"), "Jones, Mary: Incoming");
            Step("Picked up", () => line.ParseLineState(1, IAX_CallState.IAX_STATE_TALKING, 1, "IAX2/mjones"), "Jones, Mary: Live");
            Step("Hung up", () => line.ParseLineState(1, IAX_CallState.IAX_STATE_AVAILABLE, 1, ""), "");
            Step("Outgoing call", () => line.ParseLineState(1, IAX_CallState.IAX_STATE_STARTED | IAX_CallState.IAX_STATE_OUTGOING, 1, "agarcia"), "Garcia, Ana: Outgoing");
            Step("Ringing there", () => line.ParseLineState(1, IAX_CallState.IAX_STATE_RINGINGREMOTE, 1, "agarcia"), "Garcia, Ana: Busy");
            Step("Answered", () => line.ParseLineState(1, IAX_CallState.IAX_STATE_TALKING, 1, "agarcia"), "Garcia, Ana: Live");
            Step("Hung up", () => line.ParseLineState(1, IAX_CallState.IAX_STATE_AVAILABLE, 1, ""), "");
        }

        /// <summary>Sends the event and waits (up to 10 s) for the display to show the text.</summary>
        static void Step(string what, Action lineEvent, string expected)
        {
            lineEvent();
            string shown = null;
            for (DateTime end = DateTime.Now.AddSeconds(10); DateTime.Now < end && shown != expected; Thread.Sleep(100))
            {
                shown = (string)myDisplay.Invoke((Func<string>)(() => myDisplay.TextDisplay.ControlText ?? ""));
            }
            Console.WriteLine(what.PadRight(15) + "line 1: " + (shown == "" ? "(free)" : shown) + (shown == expected ? "" : "   expected: " + expected));
            myAllShown &= shown == expected;
        }
    }
}
