// Stand-in for GMap.NET's core types (namespace GMap.NET): a latitude/longitude point, the
// global settings object GMaps and the enums the map window sets.
namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; }

        public double Lng { get; }
    }

    public enum AccessMode
    {
        ServerAndCache
    }

    public enum MouseWheelZoomType
    {
        MousePositionAndCenter
    }

    public sealed class GMaps
    {
        private GMaps()
        {
        }

        public static GMaps Instance { get; } = new GMaps();

        public AccessMode Mode { get; set; }
    }
}
