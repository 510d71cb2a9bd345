using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.cmcf.gis.engine
{
    public class Tile : IDisposable
    {
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            private int myCol, myRow;

        private double myLatitude1;

        private int myNumber;

        private int myTop;
        public int Top
        {
            get { return myTop; }
            set { myTop = value; }
        }

        private int myLeft;
        public int Left
        {
            get { return myLeft; }
            set { myLeft = value; }
        }

        private int myWidth;
        public int Width
        {
            get { return myWidth; }
            set { myWidth = value; }
        }

        private int myHeight;
        public int Height
        {
            get { return myHeight; }
            set { myHeight = value; }
        }

        private ulong myGeneration = 0;
        public ulong Generation
        {
            get { return myGeneration; }
            set { myGeneration = value; }
        }

        public object ImageSyncRoot = new object();

        /// <summary>
        /// Constructor for Tile - generates all the tile layer images
        /// </summary>
        /// <param name="tileManager">The Tile Manager holding the Tile Layers</param>
        /// <param name="id">The Tile ID</param>
        public Tile(TileManager tileManager, int id)
        {
            myTileManager = tileManager;
            myNumber = id;
            myTileLayerImages = new List<TileLayerImage>();
            for (int i = 0; i < tileManager.TileLayers.Count; i++)
            {
                TileLayerImage newTLC = new TileLayerImage(this, tileManager.TileLayers[i]);
                myTileLayerImages.Add(newTLC);
            }
        }

        /// <summary>
        /// Accessor to the tile number (just an ID, no graphical significance)
        /// </summary>
        public int Number
        {
            get { return myNumber; }
        }

        /// <summary>
        /// Accessor to the tile X coordinate
        /// </summary>
        private int myX;
        public int X
        {
            get { return myX; }
            set { myX = value; }
        }

        /// <summary>
        /// Accessor to the tile Y coordinate
        /// </summary>
        private int myY;
        public int Y
        {
            get { return myY; }
            set { myY = value; }
        }

        /// <summary>
        /// Accessor to the tile's map zoom level
        /// </summary>
        public int ZoomLevel
        {
            get { return myTileManager.ZoomLevel; }
        }


        private static Image myRenderingImage = null;
        public static Image RenderingImage
        {
            get { return myRenderingImage; }
            set { myRenderingImage = value; }
        }


        /// <summary>
        /// The latitude of the top left corner
        /// </summary>
        public double Latitude1
        {
            get { return myLatitude1; }
            set { myLatitude1 = value; }
        }

        private double myLongitude1;
        /// <summary>
        /// The longitude of the top left corner
        /// </summary>
        public double Longitude1
        {
            get { return myLongitude1; }
            set { myLongitude1 = value; }
        }

        private double myLatitude2;
        /// <summary>
        /// The latitude of the bottom right corner
        /// </summary>
        public double Latitude2
        {
            get { return myLatitude2; }
            set { myLatitude2 = value; }
        }

        private double myLongitude2;
        /// <summary>
        /// The longitude of the bottom right corner
        /// </summary>
        public double Longitude2
        {
            get { return myLongitude2; }
            set { myLongitude2 = value; }
        }

        /// <summary>
        /// Accessor to the tile's row within a set of tiles that makes up a map view
        /// </summary>
        public int Row
        {
            get { return myRow; }
            set { myRow = value; }
        }

        /// <summary>
        /// Accessor to the tile's column within a set of tiles that makes up a map view
        /// </summary>
        public int Col
        {
            get { return myCol; }
            set { myCol = value; }
        }

        private int myOldLeft;
        public int OldLeft
        {
            get { return myOldLeft; }
            set { myOldLeft = value; }
        }

        private int myOldTop;
        public int OldTop
        {
            get { return myOldTop; }
            set { myOldTop = value; }
        }


        public void SavePosition()
        {
            myOldLeft = Left;
            myOldTop = Top;
        }

        public void MakeTileDirty()
        {
            foreach (TileLayerImage tci in myTileLayerImages)
            {
                tci.IsTileDirty = true;
            }
        }

        /// <summary>
        /// Tells the Tile to clear all it's images
        /// </summary>
        public void ClearImage()
        {
            Generation++;
            MakeTileDirty();
        }

        /// <summary>
        /// Sets the final image in the tile based on the available tile layers
        /// </summary>
        private void SetImage()
        {
            myTileManager.RefreshPanel(Left, Top, Width, Height);
        }

        /// <summary>
        /// Set the Tile to a cetain map view - based on a top left corner X, Y.
        /// This is called when a new view is requested. It sets the tile X,Y and
        /// the new lat/lon of the four corners. 
        /// </summary>
        /// <param name="x">X integer tile key, so to speak</param>
        /// <param name="y">Y integer tile key</param>
        public void SetTile(int x, int y)
        {
            myX = x;
            myY = y;

            Location location = GISTools.GetLocationFromTileKey(x, y, myTileManager.ZoomLevel);

            myLatitude1 = location.Latitude1;
            myLongitude1 = location.Longitude1;
            myLatitude2 = location.Latitude2;
            myLongitude2 = location.Longitude2;
        }

        /// <summary>
        /// Gets the tile using the -current- set of image layers on the tile.
        /// Use a SetTile function to set the map view first - it sets a top left lat/lon
        /// and bottom right lat/lon
        /// </summary>
        public void GetTile()
        {
            foreach (TileLayerImage myTLC in myTileLayerImages)
            {
                if (myTLC.Layer.ImagedBased)
                {
                    myTLC.Render(this);
                }
            }
            AssembleImage();
        }

        /// <summary>
        /// Draws the visible layers of the tile within the graphics area specified
        /// </summary>
        /// <param name="g">Graphics area to draw it on</param>
        /// <param name="clipArea">Clipping area to use when drawint it</param>
        /// <param name="animate">Should the map layers animate</param>
        public void DrawTileImage(Graphics g, Rectangle clipArea, bool animate)
        {
            try
            {
                for (int i = 0; i < myTileLayerImages.Count; i++)
                {
                    if ((myTileLayerImages[i]).Layer.IsVisible)
                    {
                        myTileLayerImages[i].DrawImage(g, animate, i);
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                Console.WriteLine("Array out of bounds error encountered while assembly map layers");
            }
        }

        public void AssembleImage()
        {
            SetImage();
        }

        private List<TileLayerImage> myTileLayerImages;

        private TileManager myTileManager;

        public MapGDIPoint FindClosestMapPoint(Type layerType, double latitude, double longitude)
        {
            MapGDIPoint point;
            foreach (TileLayerImage tli in myTileLayerImages)
            {
                if (tli.Layer.GetType() == layerType)
                {
                    point = FindClosestMapPointOnTLI(tli, latitude, longitude);
                    if (point != null)
                    {
                        return point;
                    }
                }
            }
            return null;
        }

        public MapGDIPoint FindClosestMapPointOnTLI(TileLayerImage tli, double latitude, double longitude)
        {
            double distance;

            double myMinDistance = GetMinClickDistance();
            MapGDIPoint myHotPoint = null;

            GisSharpBlog.NetTopologySuite.Geometries.Point pt =
                            new GisSharpBlog.NetTopologySuite.Geometries.Point(longitude, latitude, 0);

            foreach (MapGDIPoint point in tli.PointsHelperList)
            {
                distance = pt.Distance(point.MapDataPoint.GeoPoint);
                if (distance < myMinDistance)
                {
                    myHotPoint = point;
                    myMinDistance = distance;
                }
            }
            return myHotPoint;
        }

        private double GetMinClickDistance()
        {
            switch (myTileManager.ZoomLevel)
            {
                case 8:
                    return .0300;
                case 10:
                    return .0275;
                case 11:
                    return .0140;
                case 13:
                    return .0040;
                case 14:
                    return .00175;
                case 16:
                    return .0007;
                default:
                    myLog.Error("Unknown zoom level, setting default");
                    return 0.025;
            }
        }


        #region IDisposable Members

        public void Dispose()
        {
            try
            {
                foreach (TileLayerImage myTLC in myTileLayerImages)
                {
                    myTLC.Dispose();
                }
            }
            catch
            {
            }
        }


        #endregion
    }
}
