using System;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Carries the window mode set with WorkPaneManager.SetWindowMode.
    /// </summary>
    public class WindowModeEventArgs : EventArgs
    {
        #region Private Member Variables
        private WindowMode myDockMode;
        private WindowMode myScreenMode;
        #endregion

        #region Constructors
        /// <param name="dockMode">How work panes sit: docked or undocked.</param>
        /// <param name="screenMode">How the screen is used: undocked (normal) or fullscreen.</param>
        public WindowModeEventArgs(WindowMode dockMode, WindowMode screenMode)
        {
            myDockMode = dockMode;
            myScreenMode = screenMode;
        }
        #endregion

        #region Properties
        /// <summary>How work panes sit: docked or undocked.</summary>
        public WindowMode DockMode
        {
            get { return myDockMode; }
        }

        /// <summary>How the screen is used: undocked (normal) or fullscreen.</summary>
        public WindowMode ScreenMode
        {
            get { return myScreenMode; }
        }
        #endregion
    }
}
