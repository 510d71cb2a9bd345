namespace org.fentetix.client.gui
{
    public enum ColorSchemeType
    {
        /// <summary>
        /// Day Mode Lighting and Dispaly Intensity  
        /// </summary>
        Day = 0,

        /// <summary>
        ///  Night Mode Lighting and Dispaly Intensity  
        /// </summary>
        Night = 1,
    }
}
