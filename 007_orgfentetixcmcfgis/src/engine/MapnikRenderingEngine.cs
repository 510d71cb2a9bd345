/*
 * Produces PNG map tiles for a tile grid position through one shared Mapnik wrapper, and keeps the
 * rendered files in a disk cache. On first GetInstance the constructor opens the tile cache under
 * the startup directory, creates the wrapper, writes a temp map.xml with directory placeholders
 * filled in, and loads that file into the wrapper. GetImage builds a key from position, zoom and
 * size and reuses a cached file when one is valid and debug maps are off. Otherwise it renders to
 * a new cache file through RenderMapnik and registers it. Either way it returns a fresh in-memory
 * copy of the file's pixels.
 */
using System;
using System.IO;
using System.Drawing;
using GisSharpBlog.NetTopologySuite.IO;
using GisSharpBlog.NetTopologySuite.Geometries;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace org.fentetix.cmcf.gis.engine
{
    /// <summary>
    /// Renders map tiles through Mapnik and keeps them in a tile cache.
    /// </summary>
    public class MapnikRenderingEngine
    {

        private org.fentetix.gis.mapnik.MapnikWrapper myMapnikWrapper;
        private TileCache myCache;
        /// <summary>
        /// Stamped onto every new cache entry; TileCache.GetTile drops entries with a lower
        /// version, so raising this value makes existing tiles on disk render again.
        /// </summary>
        private const Int64 TILE_VERSION = 5;
        /// <summary>
        /// Extra pixels of map rendered around each tile edge and cropped away afterwards; at 0 the
        /// render bounds equal the tile bounds and the crop copies the whole image.
        /// </summary>
        private const int TILE_GUTTER_PIXELS = 0;

        /// <summary>
        /// Serialises calls to the wrapper's RenderToFile so that only one render runs at a time.
        /// </summary>
        private object myRenderSyncObject;
        /// <summary>
        /// When true, GetImage neither reads nor stores cache entries, and RenderMapnik rebuilds
        /// the wrapper and map.xml before every render.
        /// </summary>
        private bool myDebugMaps = false;

        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(
System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reached only through GetInstance. FixupMapXML must write temp\map.xml before
        /// InitializeXMLLayer reads it. Any error is logged and rethrown, so myEngine stays null
        /// and the next GetInstance call tries again.
        /// </summary>
        private MapnikRenderingEngine()
        {
            try
            {
                this.myRenderSyncObject = new object();
                this.myCache = new TileCache(Application.StartupPath + @"\data\tilecache", "MapnikBase", "png", TILE_VERSION);

                myLog.Debug("Instantiating Mapnik wrapper");
                myMapnikWrapper = new org.fentetix.gis.mapnik.MapnikWrapper();
                myLog.Debug("Finished instantiation of mapnik");

                FixupMapXML();

                myMapnikWrapper.InitializeXMLLayer(Application.StartupPath, Application.StartupPath + @"\temp\map.xml");

            }
            catch (Exception e)
            {
                myLog.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Copies configSettings\mapConfig.xml line by line into temp\map.xml. [UAPPDIR] becomes
        /// the startup path without its first two characters and with forward slashes, so
        /// "C:\Apps\Gis" gives "/Apps/Gis". [APPDIR] becomes the raw path. Errors are only logged,
        /// so the constructor goes on to load whatever map.xml is present.
        /// </summary>
        private void FixupMapXML()
        {
            try
            {
                string UAppDır = Application.StartupPath.Substring(2);
                UAppDır = UAppDır.Replace("\\", "/");
                FileStream fileStream = new FileStream(Application.StartupPath + @"\configSettings\mapConfig.xml", FileMode.Open);
                StreamReader streamReader = new StreamReader(fileStream);
                FileStream newMapFile = new FileStream(Application.StartupPath + @"\temp\map.xml", FileMode.Create);
                StreamWriter streamWriter = new StreamWriter(newMapFile);
                string line = streamReader.ReadLine();
                do
                {
                    line = line.Replace("[UAPPDIR]", UAppDır);
                    line = line.Replace("[APPDIR]", Application.StartupPath);
                    streamWriter.WriteLine(line);
                    line = streamReader.ReadLine();
                } while (line != null);
                streamWriter.Close();
                streamReader.Close();
            }
            catch (Exception e)
            {
                myLog.Error(e);
            }
        }

        private static MapnikRenderingEngine myEngine;

        /// <summary>
        /// Double-checked lock on the type object, so concurrent first callers create only one
        /// engine.
        /// </summary>
        public static MapnikRenderingEngine GetInstance()
        {
            if (myEngine == null)
            {
                lock (typeof(MapnikRenderingEngine))
                {
                    if (myEngine == null)
                    {
                        myEngine = new MapnikRenderingEngine();
                    }
                }
            }
            return myEngine;
        }

        public Image GetImage(int x, int y, int zoom, int width, int height)
        {
            string fileName;
            string key;

            // Example: x=3, y=5, zoom=10 and 256×256 give "3_5_10_256_256", which GetNewEntry
            // turns into the file name "MapnikBase_3_5_10_256_256.png".
            key = x + "_" + y + "_" + zoom + "_" + width + "_" + height;

            try
            {
                Bitmap realImage;

                CacheEntry entry = myCache.GetTile(key);
                // GetTile has already removed entries that are outdated or whose file is missing
                // and returned null for them, so a non-null entry points at a current file.
                if (entry != null && !myDebugMaps)
                {
                    myLog.Debug("Found tile in cache:" + key);

                    fileName = myCache.CacheDirectory + @"\" + entry.FileName;
                }
                else
                {
                    entry = myCache.GetNewEntry(key);
                    fileName = myCache.CacheDirectory + @"\" + entry.FileName;

                    DateTime startTime = DateTime.Now;
                    RenderMapnik(fileName,GISTools.GetLocationFromTileKey(x,y,zoom),width,height);
                    myLog.Debug("Rendered " + x + "," + y + "(" + zoom + "):" + (DateTime.Now - startTime).TotalSeconds);

                    if (!myDebugMaps)
                    {
                        // AddToCache reads the file length from disk, so it has to run after
                        // RenderMapnik has written the file.
                        myCache.AddToCache(entry);
                    }
                }

                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                using (realImage = (Bitmap)Image.FromStream(fs))
                {
                    //Need to copy image into new bitmap, otherwise we get stream errors
                    Bitmap renderBitmap = new Bitmap(realImage.Width, realImage.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                    // The returned bitmap has no link to fs or realImage, which are both released
                    // when the using blocks end, so the cache file is not held open by the
                    // caller's image.
                    Graphics g = Graphics.FromImage(renderBitmap);

                    g.DrawImage(realImage, 0, 0);
                    g.Dispose();

                    fs.Close();

                    return renderBitmap;
                }
            }
            catch (Exception e)
            {
                myLog.Error("Get imaged failed", e);
                throw e;
            }
        }

        public void PurgeCache()
        {
            myCache.Purge();
        }

        /// <summary>
        /// Converts the tile bounds to degrees per pixel and widens them by the gutter. It renders
        /// under the lock, then reopens the file, crops width×height starting at the gutter offset
        /// and saves the result back to the same path. Example: a tile spanning 0.1° of latitude
        /// over 256 rows gives about 0.00039° per pixel.
        /// </summary>
        public void RenderMapnik(string fileName, Location location, int width, int height)
        {
            // Debug mode throws away the wrapper and reloads a freshly generated map.xml, so each
            // render picks up the current configuration.
            if (myDebugMaps)
            {
                myMapnikWrapper.Dispose();
                myMapnikWrapper = null;
                myMapnikWrapper = new org.fentetix.gis.mapnik.MapnikWrapper();
                FixupMapXML();
                myMapnikWrapper.InitializeXMLLayer(Application.StartupPath, Application.StartupPath + @"\temp\map.xml");
            }
            
            int actualPixelWidth = width;
            int actualPixelHeight = height;
            double latitudePerPixel = Math.Abs(location.Latitude1 - location.Latitude2) / (double)height;
            double longitudePerPixel = Math.Abs(location.Longitude1 - location.Longitude2) / (double)width;

            double gutterLatitude = latitudePerPixel * TILE_GUTTER_PIXELS;
            double gutterLongitude = longitudePerPixel * TILE_GUTTER_PIXELS;
            Location renderLocation = new Location();

            // Moves Latitude1 and Longitude2 up and Latitude2 and Longitude1 down by the gutter;
            // with TILE_GUTTER_PIXELS at 0 all four stay equal to the input.
            renderLocation.Latitude1 = location.Latitude1 + gutterLatitude;
            renderLocation.Latitude2 = location.Latitude2 - gutterLatitude;

            renderLocation.Longitude1 = location.Longitude1 - gutterLongitude;
            renderLocation.Longitude2 = location.Longitude2 + gutterLongitude;

            lock (this.myRenderSyncObject)
            {
                DateTime startTime = DateTime.Now;
                // The wrapper receives the second corner (Latitude2, Longitude2) before the first.
                myMapnikWrapper.RenderToFile(fileName, "png", actualPixelWidth, actualPixelHeight,
                    renderLocation.Latitude2, renderLocation.Longitude2,
                    renderLocation.Latitude1, renderLocation.Longitude1);
                myLog.Debug(@"Rendered (" + (DateTime.Now - startTime).TotalMilliseconds.ToString() + "):"
                                    + location.Latitude1 + ' ' + location.Longitude1 + ' '
                                    + location.Latitude2 + ' ' + location.Longitude2);
                
            }

            FileStream fs = new FileStream(fileName, FileMode.Open);

            Bitmap realImage = (Bitmap)Image.FromStream(fs);

            Bitmap subSectionImage;

            subSectionImage = new Bitmap(width, height);

            Graphics g = Graphics.FromImage(subSectionImage);
            g.DrawImage(realImage, 0, 0,
                new Rectangle(TILE_GUTTER_PIXELS, TILE_GUTTER_PIXELS, width, height),
                GraphicsUnit.Pixel);
            g.Dispose();
            
            // Closing fs releases the file handle so that Save can overwrite the same path.
            fs.Close();

            subSectionImage.Save(fileName);
            subSectionImage.Dispose();
            realImage.Dispose();
        }
    }
}
