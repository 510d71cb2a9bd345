namespace org.fentetix.client.gui {
    #region ControlCenterPosition

    public enum ControlCenterPosition {
        /// <summary>
        /// Don't know what it is, if this comes through, we'll default to left
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Indicate that the Control Center must be placed on the left of the form
        /// </summary>
        Left = 1,

        /// <summary>
        /// Indicate that the Control Center must be placed on the right of the form
        /// </summary>
        Right = 2,

        /// <summary>
        /// Used for child forms, or window that will be able to move on the desktop universe
        /// </summary>
        Free = 3,
    }

    #endregion
}
