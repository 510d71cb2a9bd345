namespace org.fentetix.client.gui.GIS.wfs
{
    /// <summary>
    /// A feature type a WFS server offers, as its capabilities name it.
    /// </summary>
    public class RemoteWFSLayer
    {
        #region Private Member Variables
        private string myFullLayerName;
        #endregion

        #region Properties
        /// <summary>The feature type's name with its prefix, e.g. "topp:states".</summary>
        public string FullLayerName
        {
            get { return myFullLayerName; }
            set { myFullLayerName = value; }
        }
        #endregion
    }
}
