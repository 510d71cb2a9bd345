/*
 * Draws the user's GPS position as a marker on map tiles. The constructor seeds the point list
 * with the current location and subscribes to location events. Each event replaces the list with
 * the newest fix and increments a generation counter. Render compares that counter with the one
 * stored on each tile image; when they differ, or the tile is dirty, it rebuilds the tile's pixel
 * points under the same lock the handler uses, then draws an image and a ring at each point.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using org.fentetix.cmcf.gis.engine;
using System.Drawing;
using GisSharpBlog.NetTopologySuite.Geometries;
using org.fentetix.cmcf.gis.gps;
using org.fentetix.client.common;
using Point = GisSharpBlog.NetTopologySuite.Geometries.Point;
using Location = org.fentetix.cmcf.gis.engine.Location;
namespace org.fentetix.client.gui
{
    public class GPSLayer : TileLayer
    {
        private int myTrackerImageLevel = 0;
        private Image myGPSTrackerImage;
        private Pen myTrackerPen;
        /// <summary>
        /// Incremented on every change to myData. Each tile image keeps the value it was built
        /// from, so a mismatch tells Render to rebuild that tile.
        /// </summary>
        private int myDataGeneration;
        private List<MapDataPoint> myData;
        public GPSLayer(String name)
            : base(name)
        {
            myImagedBased = false;
            myGPSTrackerImage =
                Image.FromFile(
                    System.IO.Path.Combine(Application.StartupPath, "mmedia", "images", "dot16.png"));
            myTrackerPen = new Pen(Color.LemonChiffon, 2);
            // Dispose removes this handler with a new delegate to the same method, which delegate
            // equality treats as the same subscription.
            LocationManager.GetInstance().Location += new LocationEventHandler(GPSLayer_Location);
           
            myData = new List<MapDataPoint>();
            Location homePosition = LocationManager.GetInstance().GetUsersCurrentLocation();
            MapDataPoint myPoint = new MapDataPoint();
            Point gpsP = new Point(homePosition.Longitude1, homePosition.Latitude1);
            myPoint.GeoPoint = gpsP;
            myPoint.Name = "My Location";
            myData.Add(myPoint);
            myDataGeneration++;
            // The layer starts hidden when GPS is not active.
            if (!LocationManager.GetInstance().isGPSActive())
                IsVisible = false;

        }

        void GPSLayer_Location(Object sender, LocationUpdateEventArgs e)
        {
            MapDataPoint myPoint = new MapDataPoint();
            Point gpsP = new Point(e.Location.getLontitude(), e.Location.getLatitude());
            myPoint.GeoPoint = gpsP;
            myPoint.Name = "My Location";
            // LoadPoints locks the same list, so a rebuild never reads it between Clear and Add.
            lock (myData) 
            {
                myData.Clear();
                myData.Add(myPoint);
                myDataGeneration++;
            }
        }

        private void mapWindow_Animate()
        {
            myTrackerImageLevel++;
            if (myTrackerImageLevel >= 17)
            {
                myTrackerImageLevel = 1;
            }
        }
        private void LoadPoints(TileLayerImage tli, Tile tile)
        {
            lock (myData)
            {
                tli.PointsHelperList.Clear();

                foreach (MapDataPoint dataPoint in myData)
                {
                    // Latitude1 is the tile's top edge and Latitude2 its bottom. The comparisons
                    // are strict, so a point lying exactly on an edge is drawn on no tile.
                    if (dataPoint.GeoPoint.Y < tile.Latitude1 &&
                        dataPoint.GeoPoint.Y > tile.Latitude2 &&
                        dataPoint.GeoPoint.X > tile.Longitude1 &&
                        dataPoint.GeoPoint.X < tile.Longitude2
                        )
                    {
                        // Linear mapping into tile pixels. For example, Longitude1=10,
                        // Longitude2=20, Width=256 and X=15 give 0.5*256=128. Y is measured down
                        // from Latitude1, so the same arithmetic applies in reverse. The cast
                        // truncates toward zero.
                        int pointX = (int)(((dataPoint.GeoPoint.X - tile.Longitude1) / (tile.Longitude2 - tile.Longitude1)) * tile.Width);
                        int pointY = (int)(((tile.Latitude1 - dataPoint.GeoPoint.Y) / (tile.Latitude1 - tile.Latitude2)) * tile.Height);

                        System.Drawing.Point p = new System.Drawing.Point(pointX, pointY);

                        MapGDIPoint gdiHelper = new MapGDIPoint();

                        MapDataPoint md = new MapDataPoint();
                        gdiHelper.MapDataPoint = md;
                        gdiHelper.GDIPoint = p;
                        md.GeoPoint = dataPoint.GeoPoint;


                        tli.PointsHelperList.Add(gdiHelper);
                    }
                }
                // Recording the generation and clearing the dirty flag lets later Render calls
                // skip the rebuild until the data changes again.
                tli.PointsGeneration = myDataGeneration;
                tli.IsTileDirty = false;
            }

        }
        public override void Render(TileLayerImage tli, Tile tile, Graphics g, bool animate)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            if (tli.PointsGeneration != myDataGeneration || tli.IsTileDirty)
            {
                LoadPoints(tli, tile);
            }
            for (int i = 0; i < tli.PointsHelperList.Count; i++)
            {
                MapGDIPoint gdiHelper = (MapGDIPoint)tli.PointsHelperList[i];

                // yOffset holds the horizontal offset and xOffset the vertical one. Subtracting
                // half the image size centres the image on the point.
                int yOffset = Convert.ToInt32(gdiHelper.GDIPoint.X - myGPSTrackerImage.Width / 2);
                int xOffset = Convert.ToInt32(gdiHelper.GDIPoint.Y - myGPSTrackerImage.Height / 2);
                g.DrawImage(myGPSTrackerImage, new Rectangle(tile.Left + yOffset, tile.Top + xOffset,
                    myGPSTrackerImage.Width, myGPSTrackerImage.Height),
                                          0, 0, myGPSTrackerImage.Width, myGPSTrackerImage.Height,
                    GraphicsUnit.Pixel);


                // The ring's diameter is 17 minus myTrackerImageLevel, and it is shifted by half
                // the level. At level 0 it has diameter 17 and starts one pixel up and left of the
                // image corner.
                g.DrawEllipse(myTrackerPen, tile.Left + yOffset + myTrackerImageLevel / 2f - 1, tile.Top + xOffset + myTrackerImageLevel / 2f - 1,
                   17-myTrackerImageLevel, 17-myTrackerImageLevel);

            }

        }
        /// <summary>
        /// Unsubscribing stops the location manager from calling into a disposed layer.
        /// </summary>
        public override void Dispose()
        {
            LocationManager.GetInstance().Location -= new LocationEventHandler(GPSLayer_Location);
            base.Dispose();
        }
    }
}
