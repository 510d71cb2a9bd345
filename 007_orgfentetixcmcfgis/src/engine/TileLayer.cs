/*
 * Defines the map engine's tile layers and the small data types they share. TileLayer is the
 * abstract base: it keeps a layer's name, visibility and flags, hooks the TileManager's click and
 * animate events, and raises layer events on the UI thread of any Control subscriber. KMLLayer and
 * GeoRSSLayer parse XML files into a list of MapDataPoint objects, then swap that list in under a
 * lock and increase a generation counter. Their LoadPoints methods project the points into one
 * tile's pixel space and stamp the tile with that generation. MapnikBaseLayer fills a tile image
 * from MapnikRenderingEngine, and HTTPPoller and CacheEntry support downloading and caching.
 */
#region

using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Net;
using System.IO;
using System.Runtime.CompilerServices;

#endregion

namespace org.fentetix.cmcf.gis.engine
{
    #region

    /// <summary>
    /// Downloads one URL into its own temp file, sending If-Modified-Since on later calls so the
    /// server can skip unchanged content.
    /// </summary>
    internal class HTTPPoller
    {
        #region Member Variables

        private Uri myUri;
        private string myFileName;
        /// <summary>
        /// Raw Last-Modified header from the last successful response. It is null until the first
        /// success, so the first request is always unconditional.
        /// </summary>
        private string myLastModified;

        #endregion

        #region Properties

        public string FileName
        {
            get { return myFileName; }
        }

        #endregion

        #region Methods

        public HTTPPoller(string url)
        {
            myUri = new Uri(url);
            // A new GUID per instance gives each poller its own file under the startup folder's
            // temp directory. Only WebException is caught in Get, so an IOException from creating
            // this file reaches the caller.
            myFileName = Application.StartupPath + "\\temp\\" + Guid.NewGuid() + ".tmp";
        }


        /// <summary>
        /// Returns true once the whole body has been written to FileName. It returns false on any
        /// WebException. HttpWebRequest raises one for non-success statuses such as 304 Not
        /// Modified, so false can also mean nothing changed.
        /// </summary>
        public bool Get()
        {
            var myRequest = (HttpWebRequest) WebRequest.Create(myUri);

            if (myLastModified != null)
            {
                DateTime lm;
                // If the stored header does not parse, the request is sent without a condition and
                // downloads the full body.
                bool ok = DateTime.TryParse(myLastModified, out lm);
                if (ok)
                {
                    myRequest.IfModifiedSince = lm;
                }
            }

            WebResponse resp = null;
            try
            {
                resp = myRequest.GetResponse();
                // The header is stored before the body is copied, so it is already updated if the
                // copy then fails with a WebException.
                myLastModified = resp.Headers.Get("Last-Modified");
                Stream instream = resp.GetResponseStream();

                // FileMode.Create truncates the previous download, so FileName only ever holds the
                // latest body.
                var fs = new FileStream(myFileName, FileMode.Create);
                var buff = new byte[1024];
                // Copies in 1024-byte chunks until Read returns 0, which marks the end of the
                // response stream.
                int len = instream.Read(buff, 0, 1024);
                while (len != 0)
                {
                    fs.Write(buff, 0, len);
                    len = instream.Read(buff, 0, 1024);
                }
                fs.Close();
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    // The error response holds a connection and must be closed even though its
                    // body is not read.
                    ex.Response.Close();
                }
                return false;
            }
            finally
            {
                if (resp != null)
                {
                    resp.Close();
                }
            }
            return true;
        }

        #endregion
    }

    #endregion

    #region

    internal class Enums
    {
    }

    #endregion

    #region

    /// <summary>
    /// Event data carrying a feature name in a public field.
    /// </summary>
    public class FeatureFoundEventArgs : EventArgs
    {
        public string name;
    }

    #endregion

    #region

    /// <summary>
    /// Describes one cached file: its key, path, size, version and last-use time. It serializes to
    /// XML by hand so that the time is stored as ticks.
    /// </summary>
    public class CacheEntry : IXmlSerializable
    {
        #region Member Variables

        private DateTime myLastUsed;
        private string myFileName;
        private string myKey;
        private Int64 myFileSize;
        private Int64 myVersion;

        #endregion

        #region Properties

        public DateTime LastUsed
        {
            get { return myLastUsed; }
            set { myLastUsed = value; }
        }

        public string FileName
        {
            get { return myFileName; }
            set { myFileName = value; }
        }

        public string Key
        {
            get { return myKey; }
            set { myKey = value; }
        }

        public Int64 FileSize
        {
            get { return myFileSize; }
            set { myFileSize = value; }
        }

        public Int64 Version
        {
            get { return myVersion; }
            set { myVersion = value; }
        }

        #endregion

        #region Methods

        public CacheEntry()
        {
            // A new entry counts as used at the moment it is created.
            LastUsed = DateTime.Now;
        }

        /// <summary>
        /// Returning null is the usual IXmlSerializable answer when no schema is provided.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the child elements in a fixed order: lastused, filename, key, filesize, version. A
        /// file with any other order fails here, because ReadElementString expects each named
        /// element in turn.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            //Assume that the reader is initially positioned on the element that represents this object.
            reader.ReadStartElement("CacheEntry");

            string time = reader.ReadElementString("lastused");
            // The value is a tick count, for example 633000000000000000. It is converted back with
            // new DateTime(ticks), which gives an Unspecified Kind.
            myLastUsed = new DateTime(Convert.ToInt64(time));
            myFileName = reader.ReadElementString("filename");
            myKey = reader.ReadElementString("key");
            time = reader.ReadElementString("filesize");
            myFileSize = Convert.ToInt64(time);
            time = reader.ReadElementString("version");
            myVersion = Convert.ToInt64(time);
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the child elements. The serializer writes the surrounding CacheEntry element
        /// that ReadXml expects to consume.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("lastused", myLastUsed.Ticks.ToString());
            writer.WriteElementString("filename", myFileName);
            writer.WriteElementString("key", myKey);
            writer.WriteElementString("filesize", myFileSize.ToString());
            writer.WriteElementString("version", myVersion.ToString());
        }

        #endregion
    }

    #endregion

    #region

    /// <summary>
    /// Point layer built from a KML file of Placemarks. Each placemark becomes one MapDataPoint
    /// with an ID, a location name, an image address and a coordinate.
    /// </summary>
    public class KMLLayer : PointLayer
    {
        #region Member Variables

        private string myURL;
        private string myFileName;
        /// <summary>
        /// The current point list. It is replaced as a whole on each reload, never edited in place.
        /// </summary>
        private List<MapDataPoint> myData;
        private System.Timers.Timer myTimer;
        #endregion

        #region Properties

        public string URL
        {
            get { return myURL; }
            set { myURL = value; }
        }

        #endregion

        #region Methods

        public KMLLayer(string name, string url, string fileName)
            : base(name)
        {
            myFileName = fileName;
            myURL = url;
            myData = new List<MapDataPoint>();
            myIsTimeline = false;
            FiresUpdate = false;
            // The marker bitmap is loaded from the startup folder, so the constructor throws if
            // the file is absent.
            myMarkerImage = new Bitmap(System.IO.Path.Combine(Application.StartupPath, "mmedia", "images", "cameragreen22.png"));      

            // Runs the loader once, synchronously, so the layer has points as soon as it is
            // constructed.
            myTimer_Elapsed(null, null);
        }


        /// <summary>
        /// Parses myFileName into a fresh list and swaps it in only if every placemark parsed. Any
        /// exception is logged and the previous points stay in use.
        /// </summary>
        private void myTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            List<MapDataPoint> tempData;
            XmlTextReader reader = null;
            FileStream f = null;
            try
            {
                tempData = new List<MapDataPoint>();
                f = new FileStream(myFileName, FileMode.Open);
                string lat = "";
                reader = new XmlTextReader(f);
                reader.Read();
                while (reader.ReadToFollowing("Placemark"))
                {
                    var mdp = new MapDataPoint();
                    reader.ReadToFollowing("description");
                    string desc = reader.ReadElementContentAsString();
                    string[] separator = {"<br>"};
                    // The description is split on "<br>" tags. For example,
                    // "ID=42<br>LOCATION=Main St" yields ID "42" and Name "Main St". The prefix
                    // must start the piece, because IndexOf must return 0.
                    string[] parsedDesc = desc.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < parsedDesc.Length; i++)
                    {
                        if (parsedDesc[i].IndexOf("LOCATION=") == 0)
                        {
                            mdp.Name = parsedDesc[i].Substring(9);
                        }
                        if (parsedDesc[i].IndexOf("ID=") == 0)
                        {
                            mdp.ID = parsedDesc[i].Substring(3);
                        }
                    }
                    // ReadElementContentAsString leaves the reader on the next node, which may
                    // already be the url element. Seeking again in that case would skip it.
                    if (reader.Name != "url")
                        reader.ReadToFollowing("url");
                    mdp.Description = reader.ReadElementContentAsString();
                    // Drops the query part, so "cam.jpg?size=2" becomes "cam.jpg".
                    int seperatorPos = mdp.Description.IndexOf("?");
                    if (seperatorPos != -1)
                    {
                        mdp.Description = mdp.Description.Substring(0, seperatorPos);
                    }

                    reader.ReadToFollowing("coordinates");
                    lat = reader.ReadElementContentAsString();
                    // KML coordinates are "lon,lat[,alt]". The first value becomes X (longitude)
                    // and the second becomes Y (latitude); for example, "-77.03,38.89,0" gives
                    // X=-77.03 and Y=38.89.
                    mdp.GeoPoint = new GisSharpBlog.NetTopologySuite.Geometries.Point(
                        Convert.ToDouble(lat.Split(',')[0].Trim()),
                        Convert.ToDouble(lat.Split(',')[1].Trim()), 0);
                    tempData.Add(mdp);
                }
                // The whole list is replaced, and myDataGeneration is increased so tiles built
                // from the old list can be recognised as out of date.
                lock (myData)
                {
                    myData.Clear();
                    myData = tempData;
                    myDataGeneration++;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error loading new GeoRSS data:" + Name, ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (f != null)
                {
                    f.Close();
                }
            }
        }


        /// <summary>
        /// Rebuilds the tile's point list from myData in tile-local pixel coordinates, sorted, and
        /// marks the tile clean at the current generation.
        /// </summary>
        protected override void LoadPoints(TileLayerImage tli, Tile tile)
        {
            Point drawLocation;
            int screenX;
            int screenY;
            double lat;
            double lon;
            MapGDIPoint mp;
            lock (myData)
            {
                tli.PointsHelperList.Clear();
                foreach (MapDataPoint mdp in myData)
                {
                    lat = mdp.GeoPoint.Y;
                    lon = mdp.GeoPoint.X;
                    // Linear projection, with Latitude1 as the top edge. For a tile from lon -78
                    // to -77 and lat 39 to 38, 256 pixels square, the point (-77.5, 38.75) maps to
                    // x=128 and y=64.
                    screenX = (int) ((lon - tile.Longitude1)/(tile.Longitude2 - tile.Longitude1)*tile.Width);
                    screenY = (int) ((tile.Latitude1 - lat)/(tile.Latitude1 - tile.Latitude2)*tile.Height);
                    // Points up to Gutter pixels outside the tile are kept, so a marker centred
                    // just past an edge is still drawn on this tile.
                    if ((screenX >= -Gutter && screenX <= tile.Width + Gutter) &&
                        (screenY >= -Gutter && screenY <= tile.Height + Gutter))
                    {
                        if (myIsTimeline)
                        {
                            // When a timeline is active, points whose CreateDate lies outside the
                            // start–stop window are dropped. The check runs after the bounds test.
                            if (mdp.CreateDate < myTimelineStart || mdp.CreateDate > myTimelineStop)
                                continue;
                        }
                        drawLocation = new Point(screenX, screenY);
                        mp = new MapGDIPoint();
                        mp.MapDataPoint = mdp;
                        mp.GDIPoint = drawLocation;
                        tli.PointsHelperList.Add(mp);
                    }
                }
                // Sorts by latitude, north first, so markers lower on the tile are drawn later.
                tli.PointsHelperList.Sort(new LongitudeCompare());
                // Records which data generation this tile reflects, so a later reload can be told
                // apart.
                tli.PointsGeneration = myDataGeneration;
                tli.IsTileDirty = false;
            }
        }

        /// <summary>
        /// Finds the nearest point of this layer on the clicked tile. It converts the point's
        /// tile-local pixel to screen space by adding the tile's Left and Top, then raises the
        /// click event.
        /// </summary>
        protected override void myTileManager_ClickTile(object sender, double latitude, double longitude, Tile tile)
        {
            MapGDIPoint mapPoint = tile.FindClosestMapPoint(typeof (KMLLayer), latitude, longitude);
            if (mapPoint != null)
            {
                mapPoint.ScreenPoint = new Point(tile.Left + mapPoint.GDIPoint.X, tile.Top + mapPoint.GDIPoint.Y);
                FireMapPointClicked(mapPoint);
            }
        }

        /// <summary>
        /// Stops the timer if one exists and drops the data. A later LoadPoints would then fail on
        /// the null list.
        /// </summary>
        public override void Dispose()
        {
            if (myTimer != null)
            {
                myTimer.Stop();
                myTimer = null;
            }
            myData = null;
        }

        public override void CloseUIElements()
        {
        }

        #endregion

        #region Nested type: LongitudeCompare

        /// <summary>
        /// Orders points by GeoPoint.Y in descending order, so a larger latitude comes first. Equal
        /// latitudes compare as 0.
        /// </summary>
        private class LongitudeCompare : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                var a = (MapGDIPoint) x;
                var b = (MapGDIPoint) y;
                if (a.MapDataPoint.GeoPoint.Y > b.MapDataPoint.GeoPoint.Y)
                {
                    return -1;
                }
                if (a.MapDataPoint.GeoPoint.Y < b.MapDataPoint.GeoPoint.Y)
                {
                    return 1;
                }
                return 0;
            }

            #endregion
        }

        #endregion
    }

    #endregion

    #region

    /// <summary>
    /// Timeline-enabled point layer loaded from an Atom feed of reported incidents. It reloads on a
    /// timer and raises an update event when its timeline window changes.
    /// </summary>
    public class GeoRSSLayer : PointLayer
    {
        public GeoRSSLayer(string name, string url): base(name)
        {
            myURL = url;
            // This value is overwritten further down before it is used.
            myRefreshSeconds = 300;
            myData = new System.Collections.Generic.List<MapDataPoint>();
            myIsTimeline = true;
            FiresUpdate = true;
            // Ticks every 1000 ms. The handler attached to it has an empty body.
            myTempTimelineTimer = new System.Timers.Timer(1000);
            myTempTimelineTimer.Elapsed += new System.Timers.ElapsedEventHandler(myTempTimelineTimer_Elapsed);
            myTempTimelineTimer.Start();
            // The initial timeline runs from seven days ago to a fixed parsed date plus 50 hours.
            // UpdateTimeline replaces both ends.
            myTimelineStart = DateTime.Now.AddDays(-7);
            myTimelineStop = DateTime.Parse("1/1/2009");
            myTimelineStop = myTimelineStop.AddHours(50);
            myRefreshSeconds = 1000;
            // System.Timers.Timer takes milliseconds, so 1000 means the first load runs about one
            // second after construction, on a thread-pool thread.
            myTimer = new System.Timers.Timer(myRefreshSeconds);
            myTimer.Elapsed += new System.Timers.ElapsedEventHandler(myTimer_Elapsed);
            myTimer.Start();
        }

        #region MEmber Variables

        private string myURL;
        private List<MapDataPoint> myData;
        private int myRefreshSeconds;
        private System.Timers.Timer myTimer;
        private System.Timers.Timer myTempTimelineTimer;
        #endregion

        #region Properties

        public string URL
        {
            get { return myURL; }
            set { myURL = value; }
        }

        #endregion

        #region Methods


        /// <summary>
        /// Sets a new visible time window. It increases the generation so tiles rebuild their point
        /// lists, then notifies listeners through OnUpdateLayer.
        /// </summary>
        public void UpdateTimeline(DateTime startTime, DateTime endTime)
        {
            
            myTimelineStart = startTime;
            myTimelineStop = endTime;
            myDataGeneration++;
            FireUpdateLayerEvent();
            
        }


        private void myTempTimelineTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }

        private void myTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // After the first load, the refresh interval becomes 300000 ms, which is five minutes.
            myTimer.Interval = 300000;
            List<MapDataPoint> tempData;
            XmlTextReader reader = null;
            FileStream f = null;
            try
            {
                tempData = new List<MapDataPoint>();
                // Reads a fixed file under the application startup path, opened read-only.
                f = new FileStream(Application.StartupPath + "\\data\\gis\\dc\\crime_incidents_current.xml",
                                   FileMode.Open,
                                   FileAccess.Read);
                string lon = "";
                reader = new XmlTextReader(f);
                reader.Read();
                // Each Atom entry becomes one point. A missing element or a value that cannot be
                // parsed in any entry throws, and then the whole reload is abandoned.
                while (reader.ReadToFollowing("entry"))
                {
                    var mdp = new MapDataPoint();
                    // Uses the local helper instead of XmlReader.ReadToFollowing, so a reader
                    // already sitting on the target is not moved past it.
                    ReadToFollowing(reader, "content", "http://www.w3.org/2005/Atom");
                    reader.ReadToFollowing("ReportedCrime", "http://dc.gov/dcstat/types/1.0/");
                    reader.ReadToFollowing("nid", "http://dc.gov/dcstat/types/1.0/");
                    mdp.ID = reader.ReadElementContentAsString(); reader.ReadToFollowing("reportdatetime", "http://dc.gov/dcstat/types/1.0/");
                    var item = reader.ReadElementContentAsString();
                    // DateTime.Parse uses the current culture, so the feed's date format must
                    // match it.
                    mdp.CreateDate = DateTime.Parse(item);
                    reader.ReadToFollowing("offense", "http://dc.gov/dcstat/types/1.0/");
                    mdp.Name = reader.ReadElementContentAsString();
                    ReadToFollowing(reader, "blocksiteaddress", "http://dc.gov/dcstat/types/1.0/");
                    // Address and narrative are joined with a CRLF to form the description shown
                    // for the point.
                    mdp.Description = reader.ReadElementContentAsString() + "\r\n";
                    ReadToFollowing(reader, "narrative", "http://dc.gov/dcstat/types/1.0/");
                    mdp.Description += reader.ReadElementContentAsString();

                    ReadToFollowing(reader, "lat", "http://www.w3.org/2003/01/geo/wgs84_pos#");
                    var lat = reader.ReadElementContentAsString();

                    ReadToFollowing(reader, "long", "http://www.w3.org/2003/01/geo/wgs84_pos#");
                    // lon is declared outside the loop, so if the reader is not on geo:long here,
                    // the longitude from the previous entry is used.
                    if (reader.Name == "geo:long")
                    {
                        lon = reader.ReadElementContentAsString();
                    }
                    // The point is built as X = longitude and Y = latitude, matching the KML layer
                    // and the LoadPoints projection.
                    mdp.GeoPoint = new GisSharpBlog.NetTopologySuite.Geometries.Point(Convert.ToDouble(lon),
                                                                                      Convert.ToDouble(lat), 0);
                    tempData.Add(mdp);
                }
                reader.Close();
                f.Close();
                // The parsed list replaces the old one in a single step, and the generation
                // increases so tiles rebuild.
                lock (myData)
                {
                    myData.Clear();
                    myData = tempData;
                    myDataGeneration++;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error loading new GeoRSS data:" + Name, ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (f != null)
                {
                    f.Close();
                }
            }
        }

        /// <summary>
        /// Moves the reader to the next element with this local name and namespace unless it is
        /// already on it. In that case it returns false without moving, because the preceding
        /// ReadElementContentAsString often stops exactly on the wanted element.
        /// </summary>
        private bool ReadToFollowing(XmlReader xmlReader, string name, string URI)
        {
            if (xmlReader.LocalName != name || xmlReader.NamespaceURI != URI)
            {
                return xmlReader.ReadToFollowing(name, URI);
            }
            return false;
        }

        /// <summary>
        /// Like the KML projection, but points must lie strictly inside the tile, with no gutter.
        /// The timeline filter is applied before any pixels are computed.
        /// </summary>
        protected override void LoadPoints(TileLayerImage tli, Tile tile)
        {
            Point drawLocation;
            int screenX;
            int screenY;
            double lat;
            double lon;
            MapGDIPoint mp;
            lock (myData)
            {
                tli.PointsHelperList.Clear();
                foreach (MapDataPoint mdp in myData)
                {
                    lat = mdp.GeoPoint.Y;
                    lon = mdp.GeoPoint.X;
                    if (lat < tile.Latitude1 &&
                        lat > tile.Latitude2 &&
                        lon > tile.Longitude1 && lon < tile.Longitude2)
                    {
                        if (myIsTimeline)
                        {
                            if (mdp.CreateDate < myTimelineStart || mdp.CreateDate > myTimelineStop)
                                continue;
                        }
                        screenX = (int) ((lon - tile.Longitude1)/(tile.Longitude2 - tile.Longitude1)*tile.Width);
                        screenY = (int) ((tile.Latitude1 - lat)/(tile.Latitude1 - tile.Latitude2)*tile.Height);
                        drawLocation = new Point(screenX, screenY);
                        mp = new MapGDIPoint();
                        mp.MapDataPoint = mdp;
                        mp.GDIPoint = drawLocation;
                        tli.PointsHelperList.Add(mp);
                    }
                }
                tli.PointsHelperList.Sort(new LongitudeCompare());
                tli.PointsGeneration = myDataGeneration;
                tli.IsTileDirty = false;
            }
        }


        protected override void myTileManager_ClickTile(object sender, double latitude, double longitude, Tile tile)
        {
            MapGDIPoint mapPoint = tile.FindClosestMapPoint(typeof (GeoRSSLayer), latitude, longitude);
            if (mapPoint != null)
            {
                mapPoint.ScreenPoint = new Point(tile.Left + mapPoint.GDIPoint.X, tile.Top + mapPoint.GDIPoint.Y);
                FireMapPointClicked(mapPoint);
            }
        }


        /// <summary>
        /// Stops the refresh timer, drops the data, and stops the one-second timer.
        /// </summary>
        public override void Dispose()
        {
            if (myTimer != null)
            {
                myTimer.Stop();
                myTimer = null;
            }
            myData = null;
            myTempTimelineTimer.Stop();
        }

        public override void CloseUIElements()
        {
        }

        #endregion

        #region Nested type: LongitudeCompare

        private class LongitudeCompare : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                var a = (MapGDIPoint) x;
                var b = (MapGDIPoint) y;
                if (a.MapDataPoint.GeoPoint.Y > b.MapDataPoint.GeoPoint.Y)
                {
                    return -1;
                }
                if (a.MapDataPoint.GeoPoint.Y < b.MapDataPoint.GeoPoint.Y)
                {
                    return 1;
                }
                return 0;
            }

            #endregion
        }

        #endregion
    }

    #endregion

    #region

    /// <summary>
    /// Base map layer whose tiles are whole bitmaps rendered by MapnikRenderingEngine.
    /// </summary>
    public class MapnikBaseLayer: TileLayer
    {
        public MapnikBaseLayer(string name): base(name)
        {
            // Marks the layer as image based, so callers use the two-argument Render overload.
            myImagedBased = true;
        }
        #region Member Variables
        #endregion
        #region Properties
        #endregion

        #region Methods

        public override void Render(TileLayerImage tli,Tile tile)
        {
            Image renderedImage = null;
            // Takes the tile's generation before the slow render, to detect whether the tile
            // changed while the image was being produced.
            ulong gen = tile.Generation;

            renderedImage = MapnikRenderingEngine.GetInstance().GetImage(tile.X, tile.Y, tile.ZoomLevel, tile.Width, tile.Height);

            // If the tile moved on during rendering, the image belongs to stale coordinates. The
            // tile image is cleared instead.
            if (gen < tile.Generation)
            {
                tli.Image = null;
                return;
            }
            // The old image is disposed and replaced under ImageSyncRoot, so any code that takes
            // that lock never sees a disposed image.
            lock (tli.ImageSyncRoot)
            {
                if (tli.Image != null)
                {
                    tli.Image.Dispose();
                    tli.Image = null;
                }


                tli.Image = renderedImage;
            }
        }
  
        public override void Render(TileLayerImage tli, Tile tile, Graphics g, bool animate)
        {
            // The drawing overload is not supported for this image-based layer.
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }

    #endregion

    #region

    /// <summary>
    /// Base for all map layers. It holds shared flags and wiring to the TileManager, and it raises
    /// layer events, marshalling them to Control subscribers.
    /// </summary>
    public abstract class TileLayer: IDisposable
    {
        #region Member Variables

        /// <summary>
        /// Selects which Render overload a layer implements: true for Render(tli, tile), false for
        /// the Graphics overload.
        /// </summary>
        protected bool myImagedBased = false;
        /// <summary>
        /// Extra pixels around a tile within which point layers still keep points. It has only a
        /// getter, so only subclasses can change it.
        /// </summary>
        protected int myGutter = 0;
        private bool myFiresUpdate = false;

        private bool myAnimation = false;
        private bool myIsVisible = true;
        private string myName;
        private object myParent;
        private TileManager myTileManager;

        /// <summary>
        /// Initialized in a static field of TileLayer, so the logger is named after TileLayer for
        /// every subclass.
        /// </summary>
        protected static readonly log4net.ILog myLog =
                log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Properties

        public bool Animation
        {
            get { return myAnimation; }
            set
            {
                myAnimation = value;
            }
        }


        public bool FiresUpdate
        {
            get { return myFiresUpdate; }
            set { myFiresUpdate = value; }
        }

        public int Gutter
        {
            get { return myGutter; }
        }

        public bool ImagedBased
        {
            get { return myImagedBased; }
        }

        public bool IsVisible
        {
            get { return myIsVisible; }
            set
            {
                myIsVisible = value;
            }
        }

        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        public object Parent {
            get { return myParent; }
            set 
            { 
                myParent = value; 
            }
        }

        /// <summary>
        /// Assigning subscribes ClickTile, and subscribes Animate only if Animation is already
        /// true. Animation must therefore be set before TileManager, and left unchanged afterwards,
        /// for Dispose to unsubscribe the same handler.
        /// </summary>
        public TileManager TileManager
        {
            get { return myTileManager; }
            set
            {
                myTileManager = value;
                myTileManager.ClickTile += new TileManager.ClickEventHandler(myTileManager_ClickTile);
                if (myAnimation)
                {
                    myTileManager.Animate += new System.Windows.Forms.MethodInvoker(myTileManager_Animate);
                }
            }
        }

        #endregion

        #region Methods

        public TileLayer(string name)
        {
            myName = name;
        }
        public event AnimationEventHandler OnAnimation;
        public event UpdateLayerEventHandler OnUpdateLayer;

        protected virtual void myTileManager_Animate()
        {
        }

        /// <summary>
        /// Removes the Animate handler. A newly built delegate with the same target and method
        /// matches the one that was added.
        /// </summary>
        public virtual void  Dispose()
        {
            if (myAnimation)
            {
                myTileManager.Animate -= new System.Windows.Forms.MethodInvoker(myTileManager_Animate);
            }
        }

        public delegate void AnimationEventHandler(object sender);
        public delegate void UpdateLayerEventHandler(object sender);

        /// <summary>
        /// Called for layers that are not image based. Subclasses that draw through Graphics must
        /// override it.
        /// </summary>
        public virtual void Render(TileLayerImage tli, Tile tile, Graphics g, bool animate)
        {
            throw new ApplicationException("Must be overridden if myImageBased is false");
        }

        /// <summary>
        /// Called for image-based layers. Subclasses must override it to set the tile image.
        /// </summary>
        public virtual void Render(TileLayerImage tli, Tile tile)
        {
            throw new ApplicationException("Must be overridden if myImageBased is true");
        }

        /// <summary>
        /// Calls each subscriber separately. A handler whose target is a live Control on another
        /// thread is posted to its UI thread with BeginInvoke, and other handlers run inline. One
        /// failing handler is logged and does not stop the rest.
        /// </summary>
        protected void FireAnimationEvent()
        {
            try
            {
                if (OnAnimation != null)
                {
                    foreach (AnimationEventHandler eh in OnAnimation.GetInvocationList())
                    {
                        try
                        {
                            if (eh.Target is System.Windows.Forms.Control)
                            {
                                var ctrl = eh.Target as System.Windows.Forms.Control;
                                if (ctrl != null && (!ctrl.IsDisposed && ctrl.InvokeRequired))
                                {
                                    ctrl.BeginInvoke(eh, new object[] { this });
                                    continue;
                                }
                            }
                            eh(this);
                        }
                        catch (Exception eee)
                        {
                            myLog.Error("OnAnimation delegate failed.", eee);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same dispatch as FireAnimationEvent, for OnUpdateLayer. The outer catch swallows errors
        /// raised while reading the invocation list.
        /// </summary>
        protected void FireUpdateLayerEvent()
        {
            try
            {
                if (OnUpdateLayer != null)
                {
                    foreach (UpdateLayerEventHandler eh in OnUpdateLayer.GetInvocationList())
                    {
                        try
                        {
                            if (eh.Target is System.Windows.Forms.Control)
                            {
                                var ctrl = eh.Target as System.Windows.Forms.Control;
                                if (ctrl != null && (!ctrl.IsDisposed && ctrl.InvokeRequired))
                                {
                                    ctrl.BeginInvoke(eh, new object[] { this });
                                    continue;
                                }
                            }
                            eh(this);
                        }
                        catch (Exception eee)
                        {
                            myLog.Error("FireUpdateLayerEvent delegate failed.", eee);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        protected virtual void myTileManager_ClickTile(Object sender, double latitude, double longitude, Tile tile)
        {
        }

        #endregion
    }

    #endregion

    #region

    /// <summary>
    /// A coordinate or a pair of corner coordinates, with accuracy and time.
    /// </summary>
    public class Location
    {
        public Location()
        {
            // All four values start at 1000, which lies outside any valid latitude or longitude.
            myLatitude1 = 1000;
            myLatitude2 = 1000;
            myLongitude1 = 1000;
            myLongitude2 = 1000;
        }
        /// <summary>
        /// Sets only the first corner. Latitude2 and Longitude2 stay at 0.
        /// </summary>
        public Location(double latitude, double longitude)
        {
            myLatitude1 = latitude;
            myLongitude1 = longitude;
        }

        #region Member Variables

        private double myLatitude1;
        private double myLongitude1;
        private double myLatitude2;
        private double myLongitude2;
        private int myAccuracy;
        private DateTime myTime;

        #endregion

        #region Properties

        public double Latitude1
        {
            get { return myLatitude1; }
            set { myLatitude1 = value; }
        }

        public double Longitude1
        {
            get { return myLongitude1; }
            set { myLongitude1 = value; }
        }

        public double Latitude2
        {
            get { return myLatitude2; }
            set { myLatitude2 = value; }
        }

        public double Longitude2
        {
            get { return myLongitude2; }
            set { myLongitude2 = value; }
        }

        public int Accuracy
        {
            get { return myAccuracy; }
            set { myAccuracy = value; }
        }

        public DateTime Time
        {
            get { return myTime; }
            set { myTime = value; }
        }

        public override string ToString()
        {
            // Joins the four coordinates with colons, so a default instance prints
            // "1000:1000:1000:1000".
            return myLatitude1 + ":" + myLongitude1 + ":" + myLatitude2 + ":" + myLongitude2;
        }

        #endregion
    }

    #endregion

    #region

    /// <summary>
    /// Links one data point to where it is drawn.
    /// </summary>
    public class MapGDIPoint
    {
        #region Member Variables

        private MapDataPoint myDataPoint;
        /// <summary>
        /// Pixel position within the tile image, as computed by LoadPoints.
        /// </summary>
        private Point myGDIPoint;
        /// <summary>
        /// Absolute position, set only when the point is clicked, from the tile's Left and Top plus
        /// GDIPoint.
        /// </summary>
        private Point myScreenPoint;
        private Image myMarkerImage;

        #endregion

        #region Properties

        public Image MarkerImage
        {
            get { return myMarkerImage; }
            set { myMarkerImage = value; }
        }

        public Point ScreenPoint
        {
            get { return myScreenPoint; }
            set { myScreenPoint = value; }
        }

        public Point GDIPoint
        {
            get { return myGDIPoint; }
            set { myGDIPoint = value; }
        }

        public MapDataPoint MapDataPoint
        {
            get { return myDataPoint; }
            set { myDataPoint = value; }
        }

        #endregion
    }

    #endregion
}
