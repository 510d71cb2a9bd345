/*
 * Checks the control center's button group for a signed-in user: buttons added to a ControlCenter,
 * which button stays pushed, alert colours and flashing, alerts passed on to the More button and
 * cleared again, and the label setting read from user configuration. All steps run inside one
 * UiThread.Run, so the controls are created and used on the same thread.
 */
using System.Drawing;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using Xunit;

namespace FenteTix.Tests.Part012
{
    [Collection("CMCF")]
    public class ButtonGroupTests
    {
        [Fact]
        public void GroupLoadsItsButtonsAndAlertLevels()
        {
            using (new SignedInUser())
            {
                // The label type is written to the user configuration before the buttons are
                // created.
                Config.WriteConfigInfo("gui", "buttonLabel", "Text", SettingType.User);
                UiThread.Run(() =>
                {
                    using (var controlCenter = new ControlCenter())
                    {
                        ButtonInfo home = controlCenter.AddButton(ButtonTypes.Home, true);
                        ButtonInfo messaging = controlCenter.AddButton(ButtonTypes.Messaging, true);
                        ButtonInfo admin = controlCenter.AddButton(ButtonTypes.Admin, false);
                        ButtonInfo more = controlCenter.AddButton(ButtonTypes.More, true);
                        ButtonGroup group = controlCenter.ButtonGroup;

                        Assert.Equal(ButtonLabel.Text, ButtonInfo.ButtonLabelType);
                        Assert.Equal("Messaging", messaging.Button.Text);
                        Assert.True(group.ContainsType(ButtonTypes.Admin));

                        // Pushing a second button releases the first, so only the one pushed last
                        // stays down.
                        group.ButtonDown(home);
                        group.ButtonDown(messaging);
                        Assert.True(home.IsUp);
                        Assert.False(messaging.IsUp);
                        Assert.True(messaging.Button.Pushed);

                        // A button off the main panel alerts the More button too.
                        group.TurnOnAlert(ButtonTypes.Admin, ButtonAlertLevel.Major);
                        // A major alert shows red, and it shows on More as well because Admin was
                        // added with false.
                        Assert.Equal(Color.Red, admin.Button.CurrentAlertColor);
                        Assert.Equal(Color.Red, more.Button.CurrentAlertColor);
                        Assert.False(home.Button.IsAlertOn);
                        group.TurnOffAlert(ButtonTypes.Admin);
                        Assert.False(admin.Button.IsAlertOn);
                        Assert.False(more.Button.IsAlertOn);

                        // Messaging was added with true, unlike Admin, so its minor flashing alert
                        // leaves More off.
                        group.TurnOnFlashingAlert(ButtonTypes.Messaging, ButtonAlertLevel.Minor);
                        Assert.Equal(Color.Orange, messaging.Button.CurrentAlertColor);
                        Assert.True(messaging.Button.IsAlertFlashing);
                        Assert.False(more.Button.IsAlertOn);

                        // A one-to-one chat read: the work pane manager turns the Messaging alert off.
                        WorkPaneManager.GetInstance().ControlCenterForm = controlCenter;
                        try
                        {
                            // Turning off the one-to-one messages alert clears the Messaging
                            // button's alert.
                            WorkPaneManager.GetInstance().TurnOffAlert(ButtonTypes.OneToOneMessages);
                        }
                        finally
                        {
                            // The singleton is reset so that it does not keep this control center
                            // after the test.
                            WorkPaneManager.GetInstance().ControlCenterForm = null;
                        }
                        Assert.False(messaging.Button.IsAlertOn);

                        // The setting changes while the program runs.
                        Config.WriteConfigInfo("gui", "buttonLabel", "Both", SettingType.User);
                        Assert.Equal(ButtonLabel.Both, ButtonInfo.ButtonLabelType);
                    }
                });
            }
        }
    }
}
