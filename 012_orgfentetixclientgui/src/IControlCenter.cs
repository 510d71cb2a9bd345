namespace org.fentetix.client.gui {
    /// <summary>
    /// ControlCenter abstraction.
    /// </summary>
    public interface IControlCenter {
        #region Properties

        /// <summary>
        /// Returns the button group associated with the control center
        /// </summary>
        ButtonGroup ButtonGroup { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Check if the specified button is on the main button panel.
        /// </summary>
        /// <param name="button">Button to analyze</param>
        /// <returns>True, if the button is on the main panel, false, if it is not</returns>
        bool IsOnMainButtonPanel(ButtonInfo button);

        /// <summary>
        /// Define the width of the caption ratio to the control center width
        /// </summary>
        double ContrCtrWidthRatio { get; }

        #endregion
    }
}
