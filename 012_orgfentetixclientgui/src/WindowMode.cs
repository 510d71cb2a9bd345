namespace org.fentetix.client.gui
{
    /// <summary>
    /// How the work panes and the screen are used. The current screen mode is kept in the
    /// session under Session.WINDOW_MODE ("org.fentetix.client.gui.winMode").
    /// </summary>
    public enum WindowMode
    {
        /// <summary>Work panes sit beside the control center.</summary>
        docked = 0,

        /// <summary>Work panes float as windows of their own; as a screen mode, the normal desktop.</summary>
        undocked = 1,

        /// <summary>The active work pane fills the screen and the control center is hidden.</summary>
        fullscreen = 2
    }
}
