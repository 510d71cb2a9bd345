/*
 * Polls a GeoRSS feed on a timer and shows its geotagged entries as points on map tiles. The
 * constructor detects the feed format, so anything other than RSS or Atom throws before polling
 * starts. Each timer tick downloads the feed through HTTPPoller and parses it with ProcessRSS or
 * ProcessAtom. Each of these builds a fresh point list, swaps it into myData under a lock, bumps
 * myDataGeneration and fires the layer update event. LoadPoints reads myData under the same lock
 * to turn the points inside a tile into pixel positions. Clicks then look up the nearest of those
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Xml;
using Argotic.Syndication;
using GisSharpBlog.NetTopologySuite.Geometries;
using System.IO;
using Argotic.Common;
using Argotic.Extensions;
using Argotic.Extensions.Core;
using Point = GisSharpBlog.NetTopologySuite.Geometries.Point;

namespace org.fentetix.cmcf.gis.engine
{
    public class GeoRSS2Layer : PointLayer
    {
        /// <summary>
        /// Feed address read by CheckSyndication in the constructor; the HTTPPoller gets its own
        /// copy of the constructor's url.
        /// </summary>
        private string myURL;
        /// <summary>
        /// Set only by CheckSyndication to Atom or Rss, and chooses which parser the timer handler
        /// runs.
        /// </summary>
        private SyndicationContentFormat myFormat;
        /// <summary>
        /// Current points, replaced as a whole after each successful parse and read under lock by
        /// LoadPoints.
        /// </summary>
        private List<MapDataPoint> myData;
        private HTTPPoller myHTTPPoller;
        /// <summary>
        /// Holds the value passed to System.Timers.Timer, which counts in milliseconds.
        /// </summary>
        private int myRefreshSeconds;
        /// <summary>
        /// Raises Elapsed on a thread-pool thread, so feed loading runs concurrently with tile
        /// rendering and clicks.
        /// </summary>
        private System.Timers.Timer myTimer;

        public string URL
        {
            get { return myURL; }
            set { myURL = value; }
        }

        /// <summary>
        /// Set while a tick is parsing, so overlapping ticks return at once instead of loading the
        /// feed twice.
        /// </summary>
        private bool myProcessing = false;
        

        /// <summary>
        /// CheckSyndication runs first, so an unknown or unsupported feed throws out of the
        /// constructor and no timer is ever created.
        /// </summary>
        public GeoRSS2Layer(string name, string url)
            : base(name)
        {
            myURL = url;
            CheckSyndication();
            myRefreshSeconds = 300;
            myData = new System.Collections.Generic.List<MapDataPoint>();
            myHTTPPoller = new HTTPPoller(url);
            // With this false, LoadPoints ignores the timeline window set below and by
            // UpdateTimeline.
            myIsTimeline = false;

            FiresUpdate = true;
            myTimelineStart = System.DateTime.Now.AddDays(-7);
            myTimelineStop = System.DateTime.Parse("1/1/2009");
            myTimelineStop = myTimelineStop.AddHours(50);
            // 1000 ms gives a first load about one second after construction; myTimer_Elapsed then
            // moves the interval to 300000 ms (five minutes) for later ticks.
            myRefreshSeconds = 1000;
            myTimer = new System.Timers.Timer(myRefreshSeconds);
            myTimer.Elapsed += new System.Timers.ElapsedEventHandler(myTimer_Elapsed);
            myTimer.Start();
        }

        /// <summary>
        /// Asks Argotic's discovery utility for the format of the feed at myURL. None gives
        /// "Unknown format", and any other format except Atom or Rss gives "Unsupported format".
        /// Otherwise the format is stored for the timer handler.
        /// </summary>
        private void CheckSyndication()
        {
            SyndicationContentFormat format = SyndicationDiscoveryUtility.SyndicationContentFormatGet(new Uri(myURL));
            if (format == SyndicationContentFormat.None)
            {
                throw new ApplicationException("Unknown format");
            }

            if (format != SyndicationContentFormat.Atom && format != SyndicationContentFormat.Rss) 
            {
                throw new ApplicationException("Unsupported format");
            }

            myFormat = format;
        }

        /// <summary>
        /// Bumping myDataGeneration marks the points as changed, just as a fresh feed load does,
        /// and the event tells listeners to redraw. The window only filters points while
        /// myIsTimeline is true.
        /// </summary>
        public void UpdateTimeline(DateTime startTime, DateTime endTime)
        {
            myTimelineStart = startTime;
            myTimelineStop = endTime;
            myDataGeneration++;
            FireUpdateLayerEvent();
        }

        void myTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The first tick fires after the constructor's 1000 ms; from then on ticks come every
            // 300000 ms.
            myTimer.Interval = 300000;

            if (myProcessing) //this is not guaranteed since it is not atomic but prevents two threads in sync with eachother to update at once
            {
                return;
            }

            myProcessing = true;
            // Every exception from download or parsing is swallowed here, so a bad poll leaves the
            // previous points on the map until the next tick.
            try
            {
                // Only Rss and Atom can reach here, because CheckSyndication throws for every
                // other format.
                switch (myFormat)
                {
                    case SyndicationContentFormat.Rss: ProcessRSS(); break;
                    case SyndicationContentFormat.Atom: ProcessAtom(); break;
                }
            }
            catch (Exception)
            {
                //nothing to do really
            }
            finally
            {
                // Cleared even after a failure, so the next tick is free to run.
                myProcessing = false;
            }
        }

        /// <summary>
        /// Builds points from an Atom feed. Each entry's position comes from the first basic
        /// geocoding extension of either type, checked first on the entry itself and then on its
        /// content. Entries with no such extension are skipped.
        /// </summary>
        private void ProcessAtom()
        {
            // A failed download returns early and leaves myData as it was.
            if(!myHTTPPoller.Get())
            {
                return;
            }

            FileStream reader = null;
            // Opened outside the try, so a failure to open goes up to the timer handler's catch
            // rather than the log call below.
            reader = new FileStream(myHTTPPoller.FileName, FileMode.Open);

            try
            {
                // Built off to the side, so readers keep the old list until the complete new one
                // is swapped in.
                List<MapDataPoint> newData = new List<MapDataPoint>();
                AtomFeed feed = new AtomFeed();
                feed.Load(reader);
                foreach (AtomEntry entry in feed.Entries)
                {
                    // Any exception for a single entry, such as a null Content or a coordinate
                    // that won't convert, drops only that entry.
                    try
                    {
                        MapDataPoint mapPoint = new MapDataPoint();
                        //lookup geo data
                        bool doneWithThisEntry = false;
                        foreach (ISyndicationExtension ext in entry.Extensions)
                        {
                            if (ext is BasicGeocodingSyndicationExtension)
                            {
                                BasicGeocodingSyndicationExtension basicGeoData = (BasicGeocodingSyndicationExtension)ext;
                                // Longitude goes in X and latitude in Y, with Z fixed at 0;
                                // LoadPoints relies on this order.
                                mapPoint.GeoPoint = new Point(Convert.ToDouble(basicGeoData.Context.Longitude), Convert.ToDouble(basicGeoData.Context.Latitude), 0);
                                doneWithThisEntry = true;
                                break;
                            }
                            else if (ext is BasicGeocodingSyndicationExtension2)
                            {
                                BasicGeocodingSyndicationExtension2 basicGeoData = (BasicGeocodingSyndicationExtension2)ext;
                                mapPoint.GeoPoint = new Point(Convert.ToDouble(basicGeoData.Context.Longitude), Convert.ToDouble(basicGeoData.Context.Latitude), 0);
                                doneWithThisEntry = true;
                                break;
                            }
                        }

                        //No geo data at entry level, lets check content level
                        if (!doneWithThisEntry)
                        {
                            // Reached only when the entry itself has no geocoding extension; for
                            // example, an entry whose geo data sits only on its content gets its
                            // point here.
                            foreach (ISyndicationExtension ext in entry.Content.Extensions)
                            {
                                if (ext is BasicGeocodingSyndicationExtension)
                                {
                                    BasicGeocodingSyndicationExtension basicGeoData = (BasicGeocodingSyndicationExtension)ext;
                                    mapPoint.GeoPoint = new Point(Convert.ToDouble(basicGeoData.Context.Longitude), Convert.ToDouble(basicGeoData.Context.Latitude), 0);
                                    doneWithThisEntry = true;
                                    break;
                                }
                                else if (ext is BasicGeocodingSyndicationExtension2)
                                {
                                    BasicGeocodingSyndicationExtension2 basicGeoData = (BasicGeocodingSyndicationExtension2)ext;
                                    mapPoint.GeoPoint = new Point(Convert.ToDouble(basicGeoData.Context.Longitude), Convert.ToDouble(basicGeoData.Context.Latitude), 0);
                                    doneWithThisEntry = true;
                                    break;
                                }
                            }
                        }
                        
                        
                        if (!doneWithThisEntry)
                        {
                            continue;
                        }
                        
                        //Gather Descriptive items
                        mapPoint.Name = entry.Title.Content;
                        mapPoint.CreateDate = entry.UpdatedOn;
                        // Each category is appended as "Category:<text>"; Atom entries get no
                        // description, link or comments text.
                        foreach (AtomCategory category in entry.Categories)
                        {
                            mapPoint.Description = AddToDescription(mapPoint.Description, "Category", category.ToString());
                        }

                        //summary done - accept this item
                        newData.Add(mapPoint);
                    }
                    catch
                    {
                    }
                }

                //swap data
                lock (myData)
                {
                    myData.Clear();
                    myData = null;
                    myData = newData;

                    myDataGeneration++;
                    FireUpdateLayerEvent();
                }
            }
            catch (Exception e)
            {
                // Load or parse failures of the whole feed are logged with the layer name, and the
                // existing points stay in place.
                myLog.Error("Error loading new GeoRSS data:" + this.Name, e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Works like ProcessAtom but reads RSS items. Only each item's own extensions are searched
        /// for a position, with no fallback to another level.
        /// </summary>
        private void ProcessRSS()
        {
            if(!myHTTPPoller.Get())
            {
                return;
            }

            FileStream reader = null;
            reader = new FileStream(myHTTPPoller.FileName, FileMode.Open);

            try
            {
                List<MapDataPoint> newData = new List<MapDataPoint>();
                RssFeed feed = new RssFeed();
                feed.Load(reader); 
                foreach (RssItem item in feed.Channel.Items)
                {
                    try
                    {
                        MapDataPoint mapPoint = new MapDataPoint();
                        //lookup geo data
                        Boolean doneWithThisEntry = false;
                        foreach (ISyndicationExtension ext in item.Extensions)
                        {
                            if (ext is BasicGeocodingSyndicationExtension)
                            {
                                BasicGeocodingSyndicationExtension basicGeoData = (BasicGeocodingSyndicationExtension)ext;
                                mapPoint.GeoPoint = new Point(Convert.ToDouble(basicGeoData.Context.Longitude), Convert.ToDouble(basicGeoData.Context.Latitude), 0);
                                doneWithThisEntry = true;
                                break;
                            }
                            else if (ext is BasicGeocodingSyndicationExtension2)
                            {
                                BasicGeocodingSyndicationExtension2 basicGeoData = (BasicGeocodingSyndicationExtension2)ext;
                                mapPoint.GeoPoint = new Point(Convert.ToDouble(basicGeoData.Context.Longitude), Convert.ToDouble(basicGeoData.Context.Latitude), 0);
                                doneWithThisEntry = true;
                                break;
                            }
                        }

                        //No geo data in feed
                        if (!doneWithThisEntry)
                        {
                            continue;
                        }

                        //Gather Descriptive items
                        mapPoint.Name = item.Title;
                        // A publication date is copied only if it is later than the cut-off in
                        // this comparison. Otherwise CreateDate keeps whatever MapDataPoint starts
                        // with.
                        if (item.PublicationDate.CompareTo(new DateTime(1900, 1, 1)) > 0)
                        {
                            mapPoint.CreateDate = item.PublicationDate;
                        }

                        foreach (RssCategory category in item.Categories)
                        {
                            mapPoint.Description = AddToDescription(mapPoint.Description, "Category", category.ToString());
                        }
                        // Description, Link and Comments are appended in that order after the
                        // categories. A null Link or Comments becomes "", which AddToDescription
                        // ignores.
                        mapPoint.Description = AddToDescription(mapPoint.Description, "Description", item.Description);
                        mapPoint.Description = AddToDescription(mapPoint.Description, "Link", item.Link==null?"":item.Link.ToString());
                        mapPoint.Description = AddToDescription(mapPoint.Description, "Comments", item.Comments==null?"":item.Comments.ToString());

                        //summary done - accept this item
                        newData.Add(mapPoint);
                    }// get next one
                    catch
                    {
                    }
                }

                //swap data
                lock (myData)
                {
                    myData.Clear();
                    myData = null;
                    myData = newData;

                    myDataGeneration++;
                    FireUpdateLayerEvent();
                }
            }
            catch (Exception e)
            {
                myLog.Error("Error loading new GeoRSS data:" + this.Name, e);
            }
            finally
            {
                // reader is never null here, because it was opened before the try began.
                reader.Close();
            }
        }

        /// <summary>
        /// Appends "label:text" after a blank line, or starts the description if it is still null;
        /// text that is null or only whitespace leaves it unchanged. Example: null plus
        /// ("Category","news") gives "Category:news", then ("Description","  ") changes nothing,
        /// then ("Link","x") gives "Category:news\r\n\r\nLink:x".
        /// </summary>
        private string AddToDescription(string description, string label, string text)
        {
            if (text != null && text.Trim() != "")
            {
                if (description == null)
                {
                    return label + ":" + text;
                }
                else
                {
                    return description + "\r\n\r\n" + label + ":" + text;
                }
            }

            return description;
        }

        private bool ReadToFollowing(XmlReader xmlReader, string name, string URI)
        {
            // Advances the reader only when the current node matches neither the name nor the
            // namespace; otherwise it returns false without moving.
            return ((xmlReader.Name != name) && (xmlReader.NamespaceURI != URI)) ? xmlReader.ReadToFollowing(name, URI) : false;
        }

        /// <summary>
        /// Sorts MapGDIPoint helpers by descending GeoPoint.Y, which holds latitude, so the most
        /// northern points come first. Example: Y 40 against Y 10 returns -1, putting the 40 point
        /// ahead.
        /// </summary>
        class LongitudeCompare : System.Collections.IComparer
        {
            public int Compare(Object x, Object y)
            {
                MapGDIPoint w = (MapGDIPoint)x;
                MapGDIPoint z = (MapGDIPoint)y;
                if (w.MapDataPoint.GeoPoint.Y > z.MapDataPoint.GeoPoint.Y) return -1;
                if (w.MapDataPoint.GeoPoint.Y < z.MapDataPoint.GeoPoint.Y) return 1;
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds the tile's helper list from myData, keeping only points strictly inside the
        /// tile's bounds and, when the timeline is on, inside the timeline window. The tile is then
        /// stamped with the current myDataGeneration and marked clean.
        /// </summary>
        protected override void LoadPoints(TileLayerImage tli, Tile tile)
        {
            //lock the points
            lock (myData)
            {
                tli.PointsHelperList.Clear();
                foreach (MapDataPoint point in myData)
                {
                    double lat = point.GeoPoint.Y;
                    double lon = point.GeoPoint.X;

                    //check if in visible bounding box
                    if (lat < tile.Latitude1 && lat > tile.Latitude2 && lon > tile.Longitude1 && lon < tile.Longitude2)
                    {
                        //bounding, check timeline filter
                        if (this.myIsTimeline)
                        {
                            if ((point.CreateDate < myTimelineStart) || (point.CreateDate > myTimelineStop))
                            {
                                continue;
                            }
                        }
                        
                        //have geo point in the visible bounding box, draw it if intersection
                        int x = (int)((lon - tile.Longitude1) / (tile.Longitude2 - tile.Longitude1) * tile.Width);
                        int y = (int)((tile.Latitude1 - lat) / (tile.Latitude1 - tile.Latitude2) * tile.Height);

                        System.Drawing.Point p = new System.Drawing.Point(x, y);
                        MapGDIPoint helperPoint = new MapGDIPoint();
                        helperPoint.MapDataPoint = point;
                        helperPoint.GDIPoint = p;
                        tli.PointsHelperList.Add((Object)helperPoint);
                    }
                }

                tli.PointsHelperList.Sort(new LongitudeCompare());
                tli.PointsGeneration = myDataGeneration;
                tli.IsTileDirty = false;
            }
        }

        //Click event within map - do stuff if the mouse is "on" a datapoint
        protected override void myTileManager_ClickTile(object sender, double latitude, double longitude, Tile tile)
        {
            // The search is limited to this layer's type. A hit gets its on-screen position, the
            // tile's Left/Top plus its pixel offset within the tile, before listeners are
            // notified.
            MapGDIPoint helperPoint = tile.FindClosestMapPoint(this.GetType(), latitude, longitude);
            if (helperPoint != null)
            {
                helperPoint.ScreenPoint = new System.Drawing.Point(tile.Left + helperPoint.GDIPoint.X, tile.Top + helperPoint.GDIPoint.Y);

                FireMapPointClicked(helperPoint);
            }
        }

        /// <summary>
        /// Stopping the timer prevents new polls from starting, but a tick that is already running
        /// is not waited for.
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
            //So far, nothing to do
        }

    }
}
