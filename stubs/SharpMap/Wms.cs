// Stand-in for SharpMap's WMS client (SharpMap.Web.Wms.Client, SharpMap.Layers.WmsLayer) and
// SharpMap.Map (SharpMap 0.9): reads a WMS server's capabilities and draws its GetMap image.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;
using SharpMap.Geometries;

namespace SharpMap
{
    public class Map
    {
        public Size Size { get; set; }

        internal BoundingBox Extent { get; private set; }

        public void ZoomToBox(BoundingBox bbox)
        {
            // The box is stored exactly as given, unlike SharpMap, whose ZoomToBox sets centre and
            // zoom so the extent follows the aspect ratio of Size.
            Extent = bbox;
        }
    }
}

namespace SharpMap.Web.Wms
{
    public class Client
    {
        public struct WmsOnlineResource
        {
            public string OnlineResource;
        }

        public Client(string url)
        {
            string request = url + (url.Contains("?") ? "&" : "?") + "SERVICE=WMS&REQUEST=GetCapabilities";
            XmlDocument doc = new XmlDocument();
            using (WebClient web = new WebClient())
                doc.LoadXml(web.DownloadString(request));

            List<WmsOnlineResource> resources = new List<WmsOnlineResource>();
            GetMapOutputFormats = new Collection<string>();
            foreach (XmlElement getMap in doc.GetElementsByTagName("GetMap"))
            {
                foreach (XmlElement e in getMap.GetElementsByTagName("Format"))
                    GetMapOutputFormats.Add(e.InnerText.Trim());
                foreach (XmlElement e in getMap.GetElementsByTagName("OnlineResource"))
                    resources.Add(new WmsOnlineResource { OnlineResource = e.GetAttribute("href", "http://www.w3.org/1999/xlink") });
            }
            GetMapRequests = resources.ToArray();
        }

        public WmsOnlineResource[] GetMapRequests { get; }

        public Collection<string> GetMapOutputFormats { get; }
    }
}

namespace SharpMap.Layers
{
    public class WmsLayer
    {
        private readonly string myUrl;
        private readonly List<string> myLayers = new List<string>();
        private string myImageFormat = "image/png";

        /// <summary>
        /// layername is ignored here, unlike SharpMap, which keeps it as the layer's name.
        /// </summary>
        public WmsLayer(string layername, string url)
        {
            myUrl = url;
            OutputFormats = new Web.Wms.Client(url).GetMapOutputFormats;
        }

        public string SpatialReferenceSystem { get; set; }

        public List<string> StylesList { get; } = new List<string>();

        public Collection<string> OutputFormats { get; }

        public void AddLayer(string name)
        {
            myLayers.Add(name);
        }

        public void SetImageFormat(string mimeType)
        {
            myImageFormat = mimeType;
        }

        public void Render(Graphics g, Map map)
        {
            var box = map.Extent.Envelope;
            string request = string.Format(CultureInfo.InvariantCulture,
                "{0}{1}SERVICE=WMS&VERSION=1.1.1&REQUEST=GetMap&LAYERS={2}&STYLES={3}&SRS={4}&BBOX={5},{6},{7},{8}&WIDTH={9}&HEIGHT={10}&FORMAT={11}",
                myUrl, myUrl.Contains("?") ? "&" : "?", string.Join(",", myLayers), string.Join(",", StylesList), SpatialReferenceSystem,
                box.MinX, box.MinY, box.MaxX, box.MaxY, map.Size.Width, map.Size.Height, Uri.EscapeDataString(myImageFormat));
            using (WebClient web = new WebClient())
            using (Image image = Image.FromStream(new MemoryStream(web.DownloadData(request))))
                g.DrawImage(image, new Rectangle(0, 0, map.Size.Width, map.Size.Height));
        }
    }
}
