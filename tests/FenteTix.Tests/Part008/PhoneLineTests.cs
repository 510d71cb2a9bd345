using org.fentetix.client.main;
using org.fentetix.client.voip.controls;
using org.fentetix.voip;
using UiThread = FenteTix.Tests.Part012.UiThread;
using Xunit;

namespace FenteTix.Tests.Part008
{
    /// <summary>A phone line shown by its control, driven through the phone engine's call states.</summary>
    [Collection("CMCF")]
    public class PhoneLineTests
    {
        [Fact]
        public void AnIncomingAndAnOutgoingCallGoThroughTheLinesStatesWithTheCallersName()
        {
            Program.InitializeClient();
            // SignIn returns null on success. The callers' full names shown below come from this
            // signed-in server.
            Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
            var line = new PhoneLine(1);
            var control = UiThread.Run(() =>
            {
                var c = new PhoneLineControl();
                c.CreateControl();
                c.SetPhoneLineObject(line);
                return c;
            });
            try
            {
                // an incoming call rings on line 1 while line 2 is selected; the caller's name comes from the server
                line.ParseLineState(1, IAX_CallState.IAX_STATE_STARTED, 2, "IAX2/mjones");
                Assert.True(line.NewIncomingCallDetected);
                // The control updates after the line does, so the text is polled on the UI thread.
                Assert.True(UiThread.WaitFor(() => control.TextDisplay.ControlText == "Jones, Mary: Incoming"));
                Assert.True(UiThread.Run(() => control.PickUpButton.Enabled && control.PickUpButton.Flashing));
                Assert.Equal("mjones", line.RemoteName);

                // picked up: the line is selected and talking
                line.ParseLineState(1, IAX_CallState.IAX_STATE_TALKING, 1, "IAX2/mjones");
                Assert.True(line.Talking);
                Assert.True(UiThread.WaitFor(() => control.TextDisplay.ControlText == "Jones, Mary: Live"));
                Assert.Equal("Active", UiThread.Run(() => control.PickUpButton.ControlText));

                // put on hold by selecting another line: it can be picked up again
                line.ParseLineState(2, IAX_CallState.IAX_STATE_AVAILABLE, 2, "");
                Assert.True(line.CanBePickedUp);
                Assert.True(UiThread.WaitFor(() => control.TextDisplay.ControlText == "Jones, Mary: On Hold"));

                // hung up: free, with no name left
                line.ParseLineState(1, IAX_CallState.IAX_STATE_AVAILABLE, 1, "");
                Assert.Equal(PhoneLineState.Free, line.LineState);
                Assert.Null(line.RemoteFullname);
                Assert.True(UiThread.WaitFor(() => control.TextDisplay.ControlText == "" && !control.HangUpButton.Enabled));

                // an outgoing call: calling, the other phone rings, answered, hung up
                line.ParseLineState(1, IAX_CallState.IAX_STATE_STARTED | IAX_CallState.IAX_STATE_OUTGOING, 1, "agarcia");
                Assert.Equal(PhoneLineState.Calling, line.LineState);
                Assert.True(UiThread.WaitFor(() => control.TextDisplay.ControlText == "Garcia, Ana: Outgoing"));
                line.ParseLineState(1, IAX_CallState.IAX_STATE_RINGINGREMOTE, 1, "agarcia");
                Assert.True(UiThread.WaitFor(() => control.TextDisplay.ControlText == "Garcia, Ana: Busy"));
                line.ParseLineState(1, IAX_CallState.IAX_STATE_TALKING, 1, "agarcia");
                Assert.True(UiThread.WaitFor(() => control.TextDisplay.ControlText == "Garcia, Ana: Live"));
                // Hung up through the control on the UI thread. The line then can no longer be
                // hung up.
                UiThread.Run(() => control.SetLineToFree());
                Assert.True(UiThread.WaitFor(() => control.TextDisplay.ControlText == ""));
                Assert.False(line.CanBeHungUp);
            }
            finally
            {
                UiThread.Run(() => control.Dispose());
            }
        }
    }
}
