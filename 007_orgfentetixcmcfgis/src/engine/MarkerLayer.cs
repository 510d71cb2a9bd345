/*
 * Draws one marker image on map tiles. SetMarker replaces the shared point list and bumps a
 * generation counter under a lock on that list. Render reloads a tile image's pixel points through
 * LoadPoints when its stored generation is stale or it is marked dirty. It then draws the marker
 * at each point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms; //needed just to find the Application.StartupPath
using GisSharpBlog.NetTopologySuite.Geometries;

namespace org.fentetix.cmcf.gis.engine
{
    public class MarkerLayer : TileLayer
    {
        private Image myMarkerImage;

        List<MapDataPoint> myData;
        int myDataGeneration = 0;

        public MarkerLayer(string name)
            : base(name)
        {
            myImagedBased = false;

            // Image.FromFile throws if the file is missing, so construction fails without it.
            myMarkerImage = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "mmedia", "images", "marker.png"));

            IsVisible = false;
            myData = new List<MapDataPoint>();
            // Points up to this many pixels outside a tile are still kept, so a marker near a tile
            // edge is drawn partly on the neighbouring tile.
            myGutter = 50; //Width of marker...
        }

        public void SetMarker(double latitude, double longitude)
        {
            try
            {
                MapDataPoint data = new MapDataPoint();
                GisSharpBlog.NetTopologySuite.Geometries.Point geo = new GisSharpBlog.NetTopologySuite.Geometries.Point(longitude,latitude);
                data.GeoPoint = geo;

                lock (myData)
                {
                    // Clearing first keeps at most one marker on the layer.
                    myData.Clear();
                    myData.Add(data);
                    // Every tile image's stored generation now differs, so each reloads on its
                    // next Render.
                    myDataGeneration++;
                }
            }
            catch
            {
            }
        }

        private void LoadPoints(TileLayerImage tli, Tile tile)
        {
            MapGDIPoint plateHelper;
            int x, y;

            lock (myData)
            {
                tli.PointsHelperList.Clear();
                foreach (MapDataPoint data in myData)
                {
                    // Linear mapping inside the tile: Longitude1 10, Longitude2 20, Width 256 and
                    // X 15 give x = 128. Latitude1 is the top edge, so y grows southward.
                    x = (int)((data.GeoPoint.X - tile.Longitude1) / (tile.Longitude2 - tile.Longitude1) * tile.Width);
                    y = (int)((tile.Latitude1 - data.GeoPoint.Y) / (tile.Latitude1 - tile.Latitude2) * tile.Height);

                    if (x >= (Gutter) * -1 && x <= tile.Width + Gutter
                        && y >= (Gutter) * -1 && y <= tile.Height + Gutter)
                    {
                        System.Drawing.Point p = new System.Drawing.Point(x, y);

                        // The copy carries only GeoPoint, which FindClosestMapPointOnTLI measures
                        // distance against.
                        MapDataPoint platePoint = new MapDataPoint();
                        plateHelper = new MapGDIPoint();
                        plateHelper.GDIPoint = p;
                        plateHelper.MapDataPoint = platePoint;

                        platePoint.GeoPoint = data.GeoPoint;

                        tli.PointsHelperList.Add(plateHelper);
                    }
                }

                // Storing the generation and clearing the dirty flag lets later Renders skip
                // reloading until the data or tile changes.
                tli.PointsGeneration = myDataGeneration;
                tli.IsTileDirty = false;
            }
        }

        public override void Render(TileLayerImage tli, Tile tile, Graphics g, bool animate)
        {
            // The clip keeps gutter markers from drawing outside this tile.
            g.Clip = new Region(new Rectangle(tile.Left, tile.Top, tile.Width, tile.Height));
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            if (tli.PointsGeneration != myDataGeneration || tli.IsTileDirty)
            {
                LoadPoints(tli, tile);
            }

            MapGDIPoint plateHelper;

            int x, y;
            for (int i = 0; i < tli.PointsHelperList.Count; i++)
            {
                plateHelper = (MapGDIPoint)tli.PointsHelperList[i];
                // The point marks the image's bottom centre. For a 20x34 image at (128, 128),
                // drawing starts at (118, 94).
                x = Convert.ToInt32(plateHelper.GDIPoint.X - myMarkerImage.Width / 2);
                y = Convert.ToInt32(plateHelper.GDIPoint.Y - myMarkerImage.Height);

                g.DrawImage(myMarkerImage,
                  new Rectangle(tile.Left + x, tile.Top + y,myMarkerImage.Width,myMarkerImage.Height),
                  0, 0,
                  myMarkerImage.Width, myMarkerImage.Height, 
                  GraphicsUnit.Pixel);
            }

            // An empty Region is unbounded, so this removes the clip.
            g.Clip = new Region();
        }

    }
}
