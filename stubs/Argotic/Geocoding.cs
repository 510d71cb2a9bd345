// Stand-in for Argotic.Extensions.Core's geocoding extensions: BasicGeocodingSyndicationExtension
// reads W3C Basic Geo (geo:lat, geo:long); BasicGeocodingSyndicationExtension2 reads GeoRSS Simple
// (georss:point "lat long").
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Argotic.Common;

namespace Argotic.Extensions.Core
{
    public class BasicGeocodingSyndicationExtensionContext
    {
        public decimal Latitude { get; internal set; }
        public decimal Longitude { get; internal set; }
    }

    public class BasicGeocodingSyndicationExtension : ISyndicationExtension
    {
        public BasicGeocodingSyndicationExtensionContext Context { get; } = new BasicGeocodingSyndicationExtensionContext();
    }

    public class BasicGeocodingSyndicationExtension2 : ISyndicationExtension
    {
        public BasicGeocodingSyndicationExtensionContext Context { get; } = new BasicGeocodingSyndicationExtensionContext();
    }

    internal static class GeoExtensions
    {
        private static readonly XNamespace Geo = "http://www.w3.org/2003/01/geo/wgs84_pos#";
        private static readonly XNamespace GeoRss = "http://www.georss.org/georss";

        /// <summary>The geocoding extensions found in the element's children.</summary>
        internal static List<ISyndicationExtension> Read(XElement element)
        {
            List<ISyndicationExtension> found = new List<ISyndicationExtension>();
            if (element == null)
                return found;
            XElement lat = element.Element(Geo + "lat"), lon = element.Element(Geo + "long");
            if (lat != null && lon != null)
            {
                BasicGeocodingSyndicationExtension geo = new BasicGeocodingSyndicationExtension();
                geo.Context.Latitude = decimal.Parse(lat.Value.Trim(), CultureInfo.InvariantCulture);
                geo.Context.Longitude = decimal.Parse(lon.Value.Trim(), CultureInfo.InvariantCulture);
                found.Add(geo);
            }
            XElement point = element.Element(GeoRss + "point");
            if (point != null)
            {
                string[] parts = point.Value.Trim().Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                BasicGeocodingSyndicationExtension2 geo = new BasicGeocodingSyndicationExtension2();
                geo.Context.Latitude = decimal.Parse(parts[0], CultureInfo.InvariantCulture);
                geo.Context.Longitude = decimal.Parse(parts[1], CultureInfo.InvariantCulture);
                found.Add(geo);
            }
            return found;
        }
    }
}
