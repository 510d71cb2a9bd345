/*
 * Signs in through LoginManager with seeded users and checks what that sign-in leaves in the CMM,
 * Config and Session. It also checks that blank fields and wrong credentials come back as
 * messages, and that the control center builds its buttons from the button settings in
 * userConfig.xml and changes scheme with Night. Finally it checks that leaving full screen with
 * Esc or Shift+F11 docks the pane back beside the control center. SignInJsmith is the shared first
 * step, and its static flag starts the Jabber monitor only once. Tests that change the settings
 * file or open forms undo those changes in finally blocks, because later tests in the CMCF
 * collection share that state.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.main;
using org.fentetix.client.ws.LoginAPI;
using org.fentetix.cmcf;
using Xunit;

namespace FenteTix.Tests.Part016
{
    /// <summary>The start's sign-in and control center, against the server stand-in's seeded users.</summary>
    [Collection("CMCF")]
    public class StartTests
    {
        /// <summary>
        /// The flag is static so it outlives each test instance, since xUnit builds a new instance
        /// for every test. As a result MonitorLoginJabber is called only on the first sign-in.
        /// </summary>
        static bool myJabberMonitored;

        /// <summary>
        /// The start's first steps, then jsmith signed in with the Jabber session kept up, as the
        /// start does (CMCFManager's CMM stays jsmith's for the other parts' tests).
        /// </summary>
        static void SignInJsmith()
        {
            Program.InitializeClient();
            // SignIn returns null when it succeeds and a message text when it refuses, as the
            // refused cases below show.
            Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
            if (!myJabberMonitored)
            {
                CMCFManager.GetInstance().MonitorLoginJabber();
                myJabberMonitored = true;
            }
        }

        [Fact]
        public void SignInWithASeededUserSetsTheTokenAndTheSessionKeys()
        {
            SignInJsmith();

            var cmm = CMCFManager.GetInstance().CMM;
            Assert.False(string.IsNullOrEmpty(cmm.SecurityToken));
            Assert.Equal("jsmith", cmm.Username);
            Assert.Equal("FCPD", cmm.ResourceName);
            Assert.Equal("jsmith", Config.CurrentUserName);
            var session = Session.GetInstance();
            Assert.Equal("FCPD", session[Session.CURRENT_AGENCY_ID]);
            Assert.Equal("FCPD-PATROL", session[Session.CURRENT_UNIT_ID]);
            Assert.Equal("VA-FAIRFAX", session[Session.CURRENT_LOCATION_ID]);
            Assert.Equal("FCPD-1042", session[Session.USER_UNIQUE_ID]);
            Assert.Equal(SecurityLevel.Agency, CommonTasksManager.UserSecurityLevel);
            // The extended roles are held as a Role array; one of them, in any position, must have
            // roleId "9".
            Assert.Contains((Role[])session[Session.USER_ROLES_EXTENDED], r => r.roleId == "9");
            Assert.Equal("2.0.0.0", session[Session.CLIENT_VERSION]);
        }

        [Fact]
        public void AWrongPasswordAndAnEmptyFieldAreRefusedWithTheirMessages()
        {
            Program.InitializeClient();
            // A blank password and a user name made only of spaces both get the empty-field
            // message, so whitespace counts as empty.
            Assert.Equal(LoginManager.MSG_EMPTY_FIELD, LoginManager.SignIn("jsmith", ""));
            Assert.Equal(LoginManager.MSG_EMPTY_FIELD, LoginManager.SignIn("  ", "jsmith1"));
            // A wrong password and a refused user get the same refusal text, so the message does
            // not say which part was wrong.
            Assert.Equal(LoginManager.MSG_REFUSED + "Unknown user or wrong password.", LoginManager.SignIn("jsmith", "wrong"));
            Assert.Equal(LoginManager.MSG_REFUSED + "Unknown user or wrong password.", LoginManager.SignIn("rtaylor", "rtaylor1"));
        }

        [Fact]
        public void TheControlCenterBuildsItsButtonsFromTheSettingsAndNightSwitchesTheScheme()
        {
            SignInJsmith();
            // The whole file text is saved before the settings are written and is written back in
            // finally, so the 2 by 2 layout does not reach other tests.
            string file = Path.Combine(Config.UserConfigFilesLocation, "userConfig.xml");
            string saved = File.ReadAllText(file);
            try
            {
                // two by two places: Home, Incident, Query and More; Directory, Messaging and Admin behind More
                Config.WriteConfigInfo("buttonConfig", "maxButtonsAcross", "2", file);
                Config.WriteConfigInfo("buttonConfig", "maxButtonsDown", "2", file);
                // The settings are read again after the writes so the control center built below
                // sees the new layout. The same call in finally reloads the restored file.
                ClientConfig.GetInstance().GetClientConfig();
                // Starting from Day makes the Night click below a real change of scheme.
                ClientConfig.ColorScheme = "Day";

                using (var controlCenter = new frmControlCenter())
                {
                    controlCenter.Show();
                    Assert.Same(controlCenter, WorkPaneManager.GetInstance().ControlCenterForm);
                    var buttons = controlCenter.ButtonGroup.ButtonList.Cast<ButtonInfo>().ToList();
                    // The caption order follows the button list: the four main places, then the
                    // three behind More, then the remaining buttons.
                    Assert.Equal(new[] { "Home", "Incident", "Query", "More", "Directory", "Messaging", "Admin", "Night", "Links", "Full Screen", "Minimize" },
                        buttons.Select(b => b.Caption));
                    Assert.Equal(new[] { "Home", "Incident", "Query", "More" },
                        buttons.Where(controlCenter.IsOnMainButtonPanel).Select(b => b.Caption));
                    // The ratio is compared as an exact double, so it must come out as exactly
                    // 0.28.
                    Assert.Equal(0.28, controlCenter.ContrCtrWidthRatio);

                    Color day = controlCenter.BackColor;
                    // The day back colour is taken first. Clicking Night must both set the saved
                    // scheme to Night and give the control center a different back colour.
                    buttons.Single(b => b.ID == ButtonTypes.Night).Button.PerformClick();
                    Assert.Equal("Night", ClientConfig.ColorScheme);
                    Assert.NotEqual(day, controlCenter.BackColor);
                }
            }
            finally
            {
                File.WriteAllText(file, saved);
                ClientConfig.GetInstance().GetClientConfig();
            }
        }
            [Fact]
        public void EscOrShiftF11InAFullScreenPaneBringsBackTheControlCenterWithThePaneDocked()
        {
            SignInJsmith();
            Part011.DirectoryPane.StartAsAfterSignIn();
            frmControlCenter center = Part012.UiThread.Run(() =>
            {
                var form = new frmControlCenter();
                form.Show();
                return form;
            });
            try
            {
                // A local function so that each step can find a control center button by its ID
                // inside the UI thread delegates.
                ButtonInfo Button(ButtonTypes type) => center.ButtonGroup.ButtonList.Cast<ButtonInfo>().Single(b => b.ID == type);
                Part012.UiThread.Run(() => Button(ButtonTypes.Directory).Button.PerformClick());
                frmWorkPane pane = Part012.UiThread.Run(() => WorkPaneManager.GetInstance().ActiveWorkPane);
                // a control anchored on a docked page: placed as the pane was docked, and again there when it is docked back
                var searchPanel = Part012.UiThread.Run(() => pane.Controls.Find("pnlSearchCriteria", true).Single());
                // The search panel's bounds are taken while the pane is still docked, before the
                // first full screen, and every pass of the loop compares against them.
                Rectangle docked = Part012.UiThread.Run(() => searchPanel.Bounds);
                // the key as the pane's KeyDown sees it (the X server here has no window manager to focus a window for SendKeys)
                var onKeyDown = typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // Each key gets a full round: full screen on, then the key, then the checks. The
                // second key therefore starts from the docked state the first key left.
                foreach (var key in new[] { System.Windows.Forms.Keys.Escape, System.Windows.Forms.Keys.F11 | System.Windows.Forms.Keys.Shift })
                {
                    Part012.UiThread.Run(() => Button(ButtonTypes.FullScreen).Button.PerformClick());
                    // In full screen the control center is hidden and the session's window mode
                    // reads fullscreen.
                    Assert.False(Part012.UiThread.Run(() => center.Visible));
                    Assert.Equal(WindowMode.fullscreen, Session.GetInstance()[Session.WINDOW_MODE]);
                    Part012.UiThread.Run(() => onKeyDown.Invoke(pane, new object[] { new System.Windows.Forms.KeyEventArgs(key) }));
                    Assert.True(Part012.UiThread.Run(() => center.Visible), key.ToString());
                    // Docked back means the pane is visible, IsDocked is true, and its left edge
                    // sits at the control center's right edge.
                    Assert.True(Part012.UiThread.Run(() => pane.Visible && pane.IsDocked && pane.Left == center.Right), key.ToString());
                    // The session's window mode reads undocked after the return, even though the
                    // pane itself reports IsDocked.
                    Assert.Equal(WindowMode.undocked, Session.GetInstance()[Session.WINDOW_MODE]);
                    Assert.Equal(docked, Part012.UiThread.Run(() => searchPanel.Bounds));
                }
            }
            finally
            {
                Part012.UiThread.Run(() =>
                {
                    // The null-conditional covers the case where no pane is active when the
                    // finally block runs.
                    WorkPaneManager.GetInstance().ActiveWorkPane?.Close();
                    // disposed, not closed: closing the control center ends CMCF's Jabber session, which the next tests use
                    center.Dispose();
                    WorkPaneManager.GetInstance().ControlCenterForm = null;
                });
            }
        }
    }
}
