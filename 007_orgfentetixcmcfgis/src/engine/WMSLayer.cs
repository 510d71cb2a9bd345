/*
 * Draws tiles from a WMS server using SharpMap. The constructor reads the server's capabilities
 * and sets up a layer on the first GetMap endpoint, in EPSG:4326, using PNG output when offered.
 * Render then draws each tile's bounding box into the tile's bitmap.
 */
using System;
using org.fentetix.cmcf.gis.engine;
using System.Drawing;
using SharpMap.Web.Wms;
using SharpMap.Layers;
using SharpMap;

namespace org.fentetix.cmcf.gis.engine
{
    public class WMSLayer : org.fentetix.cmcf.gis.engine.TileLayer
    {
        /// <summary>
        /// Leaves myLayer and myMap null, so Render's calls fail and are caught and printed there.
        /// </summary>
        public WMSLayer(string name)
            : base(name)
        {
        }

        public WMSLayer(string url, string layerName, string name, bool transparent)
            : base(name)
        {
            try
            {
                SharpMap.Web.Wms.Client myWmsClient = new SharpMap.Web.Wms.Client(url);
                

                // The first GetMap request's OnlineResource becomes the endpoint; appending ""
                // turns it into a string.
                myLayer = new WmsLayer("WMS", myWmsClient.GetMapRequests[0].OnlineResource + "");
                myLayer.SpatialReferenceSystem = "EPSG:4326";
                if (transparent)
                {
                    // Transparency is passed through the styles list as a raw query fragment.
                    myLayer.StylesList.Add("&Transparent=true");
                }
                myLayer.AddLayer(layerName);
                // Picks the first output format equal to image/png, ignoring case; if the server
                // lists none, the layer keeps its default format.
                foreach (string format in myLayer.OutputFormats)
                {
                    if (format.ToUpper() == "IMAGE/PNG")
                    {
                        myLayer.SetImageFormat(format);
                        break;
                    }
                }
                myMap = new Map();
            }
            catch (Exception e)
            {
                // A failure anywhere above is only printed, which can leave myLayer or myMap null
                // for Render.
                Console.WriteLine(e.Message);
            }
            
        }

        public override void Render(TileLayerImage tli, Tile tile)
        {
            try
            {
                // The map's size is set to the tile's pixel size, so one tile maps onto one full
                // image.
                myMap.Size = new Size(tile.Width, tile.Height);

                Graphics g;
                // Holding ImageSyncRoot keeps other users of tli.Image out while the bitmap is
                // created, cleared and drawn.
                lock (tli.ImageSyncRoot)
                {
                    if (tli.Image == null)
                    {
                        tli.Image = new Bitmap(tile.Width, tile.Height);
                    }

                    g = Graphics.FromImage(tli.Image);

                    g.Clear(Color.Transparent);

                    // The tile's longitudes are the X range and its latitudes the Y range,
                    // matching the EPSG:4326 set in the constructor.
                    myMap.ZoomToBox(new SharpMap.Geometries.BoundingBox(tile.Longitude1, tile.Latitude1, tile.Longitude2, tile.Latitude2));
                    myLayer.Render(g, myMap);
                    g.Dispose();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public override void Render(TileLayerImage tli, Tile tile, Graphics g, bool animate)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        private WmsLayer myLayer;
        private SharpMap.Map myMap;
    }
}
