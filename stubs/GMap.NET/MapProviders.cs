// Stand-in for GMap.NET's map providers (namespace GMap.NET.MapProviders): every provider draws
// from the one tile source TileUrl, a tile server on this machine.
using System.Configuration;

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
        /// <summary>
        /// The tile source of every provider: "{z}", "{x}" and "{y}" are replaced by the zoom level
        /// and the tile's column and row. Set by the application setting "GMapTileUrl".
        /// Only a server on this machine is asked; any other address gives blank tiles.
        /// </summary>
        public static string TileUrl { get; set; } =
            ConfigurationManager.AppSettings["GMapTileUrl"] ?? "http://127.0.0.1:8081/{z}/{x}/{y}.png";
    }

    /// <summary>
    /// Unlike GMap.NET's, which asks OpenStreetMap's servers, holds no tile source.
    /// </summary>
    public sealed class OpenStreetMapProvider : GMapProvider
    {
        private OpenStreetMapProvider()
        {
        }

        public static OpenStreetMapProvider Instance { get; } = new OpenStreetMapProvider();
    }

    public sealed class GoogleSatelliteMapProvider : GMapProvider
    {
        private GoogleSatelliteMapProvider()
        {
        }

        public static GoogleSatelliteMapProvider Instance { get; } = new GoogleSatelliteMapProvider();
    }
}
