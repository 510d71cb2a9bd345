namespace org.fentetix.client.gui.GIS.wfs
{
    /// <summary>
    /// Represents a wfs layer
    /// </summary>
    class WFSLayer
    {

    }
}
