namespace org.fentetix.client.gui {
    #region ControlsGroupType

    /// <summary>
    /// The ControlGroupType enumeration indicates the different
    /// handlers available. Data binded here
    /// </summary>
    public enum ControlsGroupType {
        Main_Area = 0,
        Push_Button = 1,
        Scroll_Bar = 2,
        Text_Area = 3,
        Text_Area_Alternate = 4,
        Text_Area_Header = 5,
        Menu = 6,
        Status_Bar = 7
    }

    #endregion
}
