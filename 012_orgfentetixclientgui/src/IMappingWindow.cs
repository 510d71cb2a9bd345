/*
 * Exposes a readable and writable integer zoom level for mapping windows.
 */
namespace org.fentetix.client.gui
{
    public interface IMappingWindow
    {
        int ZoomLevel { get; set; }
    }
}
