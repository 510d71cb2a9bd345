using System;
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// A small window a map shows beside a clicked marker: a tool window, always on top and out
    /// of the taskbar, placed at a screen point.
    /// </summary>
    public class MapBalloon : Form
    {
        #region Constructors
        public MapBalloon()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
        }
        #endregion

        #region Public Methods
        /// <summary>Shows the balloon with its top left corner at the screen point, kept on the screen.</summary>
        public void Show(Point screenPoint)
        {
            Rectangle screen = Screen.FromPoint(screenPoint).WorkingArea;
            Location = new Point(
                Math.Max(screen.Left, Math.Min(screenPoint.X, screen.Right - Width)),
                Math.Max(screen.Top, Math.Min(screenPoint.Y, screen.Bottom - Height)));
            Show();
        }
        #endregion
    }
}
