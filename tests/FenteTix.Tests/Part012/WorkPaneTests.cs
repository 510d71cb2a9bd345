/*
 * Tests how WorkPaneManager places work panes next to a ControlCenter form. A docked pane fills
 * the space from the control center's right edge to the working area's right edge, at the control
 * center's height, and follows it when it moves. One docked pane shows at a time. An undocked pane
 * gets back the bounds it had before docking. SetWindowMode stores the mode in the Session, shows
 * or hides the control center, and raises WindowModeChanged. All steps run in one UiThread.Run.
 * The finally block clears the singleton's links to this test's forms.
 */
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using Xunit;

namespace FenteTix.Tests.Part012
{
    [Collection("CMCF")]
    public class WorkPaneTests
    {
        [Fact]
        public void PaneIsDisplayedDockedUndockedAndTheWindowModeSwitched()
        {
            // The manager is a singleton, so its control center and handler are set back in
            // finally.
            WorkPaneManager manager = WorkPaneManager.GetInstance();
            WindowModeEventArgs changed = null;
            WorkPaneManager.WindowModeEventHandler onChanged = (s, e) => changed = e;
            UiThread.Run(() =>
            {
                var controlCenter = new ControlCenter { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 200, 400) };
                var pane = new frmWorkPane(false, true, true, false, false) { Text = "Pane", StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(300, 300, 320, 240) };
                var other = new frmWorkPane(false, true, true, false, false) { Text = "Other" };
                try
                {
                    controlCenter.Show();
                    manager.ControlCenterForm = controlCenter;
                    manager.WindowModeChanged += onChanged;
                    // The expected docked bounds start at x 200, the control center's right edge,
                    // and end at the working area's right edge. With a right edge of 1920 they are
                    // (200, 0, 1720, 400).
                    int screenRight = Screen.FromControl(controlCenter).WorkingArea.Right;
                    var besideControlCenter = new Rectangle(200, 0, screenRight - 200, 400);

                    manager.DisplayWorkPane(pane);
                    Assert.Same(pane, manager.ActiveWorkPane);
                    Assert.True(manager.WorkPanes.Contains(pane));
                    Assert.True(pane.Visible);
                    Assert.Equal(besideControlCenter, pane.Bounds);
                    // Docked panes have no border.
                    Assert.Equal(FormBorderStyle.None, pane.FormBorderStyle);

                    // Another docked pane takes the place; the first is hidden, not closed.
                    manager.DisplayWorkPane(other);
                    Assert.Same(other, manager.ActiveWorkPane);
                    Assert.False(pane.Visible);
                    manager.DisplayWorkPane(pane);
                    Assert.False(other.Visible);

                    // Undocking restores the bounds the pane had before it was first docked, with
                    // a sizable border and a taskbar entry.
                    pane.IsDocked = false;
                    Assert.Equal(new Rectangle(300, 300, 320, 240), pane.Bounds);
                    Assert.Equal(FormBorderStyle.Sizable, pane.FormBorderStyle);
                    Assert.True(pane.ShowInTaskbar);

                    pane.IsDocked = true;
                    // A docked pane moves with the control center: 50 down, at the same size.
                    controlCenter.Location = new Point(0, 50);
                    Assert.Equal(new Rectangle(200, 50, screenRight - 200, 400), pane.Bounds);

                    // Fullscreen hides the control center and records the mode in the Session; the
                    // event reports it as the screen mode.
                    manager.SetWindowMode(WindowMode.docked, WindowMode.fullscreen);
                    Assert.Equal(WindowMode.fullscreen, (WindowMode)Session.GetInstance().Get(Session.WINDOW_MODE));
                    Assert.False(controlCenter.Visible);
                    Assert.Equal(WindowMode.fullscreen, changed.ScreenMode);

                    // Going back to undocked shows the control center again and puts the pane back
                    // to normal state, at the docked bounds.
                    manager.SetWindowMode(WindowMode.docked, WindowMode.undocked);
                    Assert.Equal(WindowMode.undocked, (WindowMode)Session.GetInstance().Get(Session.WINDOW_MODE));
                    Assert.True(controlCenter.Visible);
                    Assert.Equal(FormWindowState.Normal, pane.WindowState);
                    Assert.Equal(new Rectangle(200, 50, screenRight - 200, 400), pane.Bounds);
                    Assert.Equal(WindowMode.docked, changed.DockMode);

                    // A closed pane leaves the manager's list, and the remaining pane becomes the
                    // active one.
                    pane.Close();
                    Assert.False(manager.WorkPanes.Contains(pane));
                    Assert.Same(other, manager.ActiveWorkPane);
                }
                finally
                {
                    // The manager outlives the test, so the handler and the form reference are
                    // removed before the forms are disposed.
                    manager.WindowModeChanged -= onChanged;
                    manager.ControlCenterForm = null;
                    pane.Dispose();
                    other.Close();
                    other.Dispose();
                    controlCenter.Close();
                }
            });
        }
    }
}
