/*
 * Shows a GMap.NET map window with street or satellite tiles and several overlays: incident
 * markers built from a hashtable of Incident objects, camera markers parsed from a KML file, a GPS
 * tracker marker, and a single user-placed marker. In incident mode the user arms marker
 * placement, clicks the map to place it, and confirms, which raises MarkerSet and rebuilds the
 * incident overlay from the current hashtable. GPS following subscribes to LocationManager's
 * Location event and moves the map centre and tracker marker on each update; it is unsubscribed
 * again on toggle or when the form closes. Clicking a camera or incident marker opens a balloon,
 * replacing any earlier one of the same kind. Throughout, a latitude of exactly 0 is treated as
 * "no location".
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using System.Collections;
using System.Collections.Generic;
using org.fentetix.client.common;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf.gis.engine;

namespace org.fentetix.client.gui
{
    public partial class NewGMapWindow : frmFenteTix
    {
        // declare variables
        #region [ Variables ]

        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Balloon for the last clicked camera marker; at most one is kept, and it is closed and
        /// disposed before a new one is shown and when the form closes.
        /// </summary>
        private MapBalloonImage myImageBalloon;
        /// <summary>
        /// Balloon for the last clicked incident marker; it is set back to null when its Open
        /// button fires, so later cleanup skips it.
        /// </summary>
        private MapWindowsBalloon myIncidentBalloon;
        /// <summary>
        /// Only the values are read, each cast to Incident by InitializeIncidentLayer; the keys are
        /// never used here.
        /// </summary>
        private Hashtable myIncidentsHashtable;
        private string myClickedIncidentID;
        private Bitmap myGPSTrackerImage;
        /// <summary>
        /// Decides whether the marker and home buttons are shown and whether incident balloons hide
        /// their Open button.
        /// </summary>
        private bool myIncidentMode;
        /// <summary>
        /// Latitude 0 means no marker has been placed; gmap_MouseClick writes the clicked
        /// coordinates straight into this object's fields.
        /// </summary>
        private Location myMarkerLocation;
        private Location myHomeLocation;
        /// <summary>
        /// Set only when GPS is active at construction.
        /// </summary>
        private Location myCurrentLocation;
        //added delegates 
        public event MethodInvoker MarkerSet;

        /// <summary>
        /// Calls each MarkerSet subscriber. A handler whose target is a live Control on another
        /// thread is queued with BeginInvoke, so it runs later on that control's thread. Any other
        /// handler, including one on a disposed control, runs synchronously. Each handler has its
        /// own try/catch, so one failure is logged and the rest still run.
        /// </summary>
        protected void FireMarkerSet()
        {
            try
            {
                if (MarkerSet != null)
                {
                    // This syntax permits firing multi-cast events 
                    // Handles any anonymous invocations 
                    foreach (MethodInvoker invoker in MarkerSet.GetInvocationList())
                    {
                        try
                        {
                            if (invoker.Target is Control)
                            {
                                Control target = invoker.Target as Control;

                                if (target != null && !target.IsDisposed && target.InvokeRequired)
                                {
                                    target.BeginInvoke(invoker, new object[] { });
                                }
                                else
                                {
                                    invoker();
                                }
                            }
                            else
                            {
                                invoker();
                            }
                        }
                        catch (Exception ex)
                        {
                            myLog.Error("Markerset delegate failed.", ex);
                        }
                    }
                }
            }
            catch { }
        }

        public event MethodInvoker IncidentClicked;

        private GMapOverlay markerLayer = new GMapOverlay("marker overlay");
        private GMapOverlay gpsLayer = new GMapOverlay("GPS overlay");
        /// <summary>
        /// The overlay Ids "Incident Layer" and "MD Camera Layer" are matched literally in
        /// gmap_OnMarkerClick, so renaming them stops the balloons from opening.
        /// </summary>
        private GMapOverlay incidentLayer = new GMapOverlay("Incident Layer");
        private GMapOverlay mdCameraLayer = new GMapOverlay("MD Camera Layer");
        private List<MapDataPoint> mdCameras = new List<MapDataPoint>();
        /// <summary>
        /// True only while NewGmapWindow_Location is subscribed to LocationManager's Location
        /// event.
        /// </summary>
        private bool followingGPS = false;
        private bool incidentLayerOn = false;
        private bool mdCameraLayerOn = false;

        #endregion [ Variables ]

        // start constructor and form load
        #region [ Constructor, Form Load ]

        public NewGMapWindow(Location homeLocation, Hashtable incidentsHash, bool incidentMode)
        {
            // Must run first, because every step below uses gmap and the buttons it creates.
            InitializeComponent();
            myIncidentMode = incidentMode;
            myIncidentsHashtable = incidentsHash;

            // if marker location not set, use the city of residence lat/lon (home) for center, otherwise use marker lat/lon
            if (homeLocation.Latitude1 == 0)
            {
                // The passed location has latitude 0, so it is treated as unset: the map centres
                // on the user's current location, and the marker location stays at 0 so that no
                // marker is drawn.
                myHomeLocation = LocationManager.GetInstance().GetUsersCurrentLocation();
                myMarkerLocation = homeLocation;
            }
            else
            {
                myHomeLocation = homeLocation;
                myMarkerLocation = homeLocation;
            }

            // Both overlays are filled before their visibility is set below.
            InitializeIncidentLayer();
            InitializeCameraLayer();

            // if called via File > Incident Location
            if (myIncidentMode == true)
            {
                incidentLayerOn = true;
                gmap.Zoom = 16;
                // set this overlay to set marker mode
                buttonHome.Visible = true;
                buttonMarker.Visible = true;
                gmap.Overlays.Add(markerLayer);

                // An existing incident location is shown as a marker only if its latitude is
                // nonzero.
                if (myMarkerLocation.Latitude1 != 0)
                {
                    // add the marker as defined by the passed in Location object
                    PointLatLng incidentPoint = new PointLatLng(myMarkerLocation.Latitude1, myMarkerLocation.Longitude1);
                    markerLayer.Markers.Add(new GMarkerGoogle(incidentPoint, GMarkerGoogleType.red_small));
                }

                // The camera overlay starts visible only in incident mode; mdCameraLayerOn is kept
                // in step so the first toggle click hides it.
                mdCameraLayer.IsVisibile = true;
                mdCameraLayerOn = true;
            }
            else
            {
                mdCameraLayer.IsVisibile = false;
            }

            // check for enabled GPS and display the tracker if so
            if (LocationManager.GetInstance().isGPSActive())
            {
                // If dot16.png is missing, the error is logged and the tracker marker is created
                // with a null image.
                buttonTrackLocation.Visible = true;
                gmap.Overlays.Add(gpsLayer);
                string imgPath = Path.Combine(Application.StartupPath, "mmedia", "images", "dot16.png");
                if (File.Exists(imgPath))
                {
                    myGPSTrackerImage = (Bitmap)Image.FromFile(imgPath);
                }
                else
                {
                    myLog.Error("[NewGMapWindow][Initialize] ERROR: File " + imgPath + " not found.");
                }
                myCurrentLocation = LocationManager.GetInstance().GetUsersCurrentLocation();
                PointLatLng gpsLocation = new PointLatLng(myCurrentLocation.Latitude1, myCurrentLocation.Longitude1);
                // This is the only marker in gpsLayer, at index 0, which NewGmapWindow_Location
                // moves on each GPS update.
                gpsLayer.Markers.Add(new GMarkerGoogle(gpsLocation, myGPSTrackerImage));            
            }
            else
            {
                buttonTrackLocation.Visible = false;
            }

            gmap.Overlays.Add(gpsLayer);
            gmap.Overlays.Add(incidentLayer);
            gmap.Overlays.Add(mdCameraLayer);
        }

        /// <summary>
        /// Runs when the form loads, after the constructor: it selects OpenStreetMap tiles, centres
        /// on the home location and sets zoom 14 with a maximum of 22.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // get open street map tiles
            gmap.MapProvider = OpenStreetMapProvider.Instance;
            // GMaps.Instance is a process-wide singleton, so ServerAndCache (fetch from the server
            // and use the tile cache) applies to every map in the application.
            GMaps.Instance.Mode = AccessMode.ServerAndCache;

            // pass in the city of residence lat/lon for centering
            gmap.Position = new PointLatLng(myHomeLocation.Latitude1, myHomeLocation.Longitude1);

            // map can be panned only with left button
            gmap.DragButton = MouseButtons.Left;

            gmap.Zoom = 14;
            gmap.MaxZoom = 22;
        }

        #endregion [ Constructor, Form Load ]

        // start properties
        #region [ Properties ]

        public Location HomeLocation
        {
            get { return myHomeLocation; }
            set { myHomeLocation = value; }
        }

        public Location MarkerLocation
        {
            get { return myMarkerLocation; }
            set { myMarkerLocation = value; }
        }

        public bool IncidentMode
        {
            get { return myIncidentMode; }
            set { myIncidentMode = value; }
        }

        public string ClickedIncidentID
        {
            get { return myClickedIncidentID; }
            set { myClickedIncidentID = value; }
        }

        public Hashtable IncidentLayerHashtable
        {
            get { return myIncidentsHashtable; }
            set { myIncidentsHashtable = value; }
        }

        #endregion [ Prperties ]

        // start control events
        #region [ Controls: Event Handlers ]

        #region " Map "

        private void gmap_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows the cursor's latitude and longitude rounded to six decimals, for example
            // 38.8976763 becomes 38.897676.
            PointLatLng p = gmap.FromLocalToLatLng(e.X, e.Y);
            toolStripStatusLabel1.Text = Convert.ToString(Math.Round(p.Lat, 6));
            toolStripStatusLabel2.Text = Convert.ToString(Math.Round(p.Lng, 6));
            // Calls Focus on any open balloon every time the mouse moves over the map.
            if (myImageBalloon != null)
            {
                myImageBalloon.Focus();
            }
            if (myIncidentBalloon != null)
            {
                myIncidentBalloon.Focus();
            }
        }
        
        #endregion " Map "

        #region " Zoom / Street / Satellite "

        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            // Steps up one level and disables zoom-in once MaxZoom is reached, for example 21
            // becomes 22 and the button is disabled. gmap_MouseDoubleClick also uses this handler.
            if (gmap.Zoom < gmap.MaxZoom)
            {
                gmap.Zoom += 1;
            }
            if (gmap.Zoom != gmap.MaxZoom)
            {
                buttonZoomIn.Enabled = true;
                buttonZoomOut.Enabled = true;
            }
            else
            {
                buttonZoomIn.Enabled = false;
            }
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            // Mirrors zoom-in: steps down one level and disables zoom-out at MinZoom.
            if (gmap.Zoom > gmap.MinZoom)
            {
                gmap.Zoom -= 1;
            }
            if (gmap.Zoom != gmap.MinZoom)
            {
                buttonZoomOut.Enabled = true;
                buttonZoomIn.Enabled = true;
            }
            else
            {
                buttonZoomOut.Enabled = false;
            }
        }

        private void buttonToggleStreet_Click(object sender, EventArgs e)
        {
            // check max zoom
            if (gmap.Zoom > 19)
                gmap.Zoom = 19;

            gmap.MapProvider = OpenStreetMapProvider.Instance;
            this.buttonToggleStreet.Enabled = false;
            this.buttonToggleSatellite.Enabled = true;
        }

        private void buttonToggleSatellite_Click(object sender, EventArgs e)
        {
            gmap.MapProvider = GoogleSatelliteMapProvider.Instance;
            this.buttonToggleStreet.Enabled = true;
            this.buttonToggleSatellite.Enabled = false;
        }

        #endregion " Zoom / Street / Satellite "

        #region " Incident Location "

        /// <summary>
        /// A disabled marker button is the flag gmap_MouseClick checks to decide whether a click
        /// places the marker.
        /// </summary>
        private void buttonMarker_Click(object sender, EventArgs e)
        {
            buttonMarker.Enabled = false;
            buttonConfirm.Visible = true;
            buttonCancel.Visible = true;
        }

        /// <summary>
        /// Only restores the buttons; a marker already placed, and the coordinates written into
        /// myMarkerLocation, stay as they are.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            buttonConfirm.Visible = false;
            buttonCancel.Visible = false;
            buttonMarker.Enabled = true;
        }

        /// <summary>
        /// On Yes, subscribers are notified first, so they can read MarkerLocation and update the
        /// incident hashtable. The incident overlay is then rebuilt from that hashtable. The
        /// buttons are reset whatever the answer.
        /// </summary>
        private void buttonConfirm_Click(object sender, EventArgs e)
        {
            if (myMarkerLocation != null)
            {
                DialogResult dr = MessageBox.Show("Are you sure you want to set the incident location?", "Set incident location", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    FireMarkerSet();
                    // Old incident markers are removed before the rebuild, because
                    // InitializeIncidentLayer only adds markers.
                    incidentLayer.Clear();
                    InitializeIncidentLayer();
                    gmap.Refresh();
                }

            }
            
            buttonConfirm.Visible = false;
            buttonCancel.Visible = false;
            buttonMarker.Enabled = true;
        }

        private void gmap_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks only place a marker while marker mode is armed by buttonMarker_Click.
            if (buttonMarker.Enabled == false)
            {
                // convert from local to latitude and longitude
                PointLatLng incidentPoint = gmap.FromLocalToLatLng(e.X, e.Y);

                // add the incident marker at the clicked location, set the passed-in location object
                if (markerLayer.Markers.Count > 0)
                {
                    // Removing the existing marker first keeps at most one marker in markerLayer.
                    markerLayer.Markers.RemoveAt(0);
                }
                markerLayer.Markers.Add(new GMarkerGoogle(incidentPoint, GMarkerGoogleType.red_small));
                myMarkerLocation.Latitude1 = incidentPoint.Lat;
                myMarkerLocation.Longitude1 = incidentPoint.Lng;
                
            }
        }

        private void gmap_MouseLeave(object sender, EventArgs e)
        {
            // When the mouse leaves the map, the status bar falls back to the marker's coordinates
            // if one is set (latitude nonzero), otherwise to the home coordinates.
            if (myMarkerLocation.Latitude1 != 0)
            {
                toolStripStatusLabel1.Text = Convert.ToString(Math.Round(myMarkerLocation.Latitude1, 6));
                toolStripStatusLabel2.Text = Convert.ToString(Math.Round(myMarkerLocation.Longitude1, 6));
            }
            else
            {
                toolStripStatusLabel1.Text = Convert.ToString(Math.Round(myHomeLocation.Latitude1, 6));
                toolStripStatusLabel2.Text = Convert.ToString(Math.Round(myHomeLocation.Longitude1, 6));
            }

            if (myImageBalloon != null)
            {
                myImageBalloon.Focus();
            }
        }

        private void buttonHome_Click(object sender, EventArgs e)
        {
            // Recentres the map on the home location without changing the zoom.
            gmap.Position = new PointLatLng(myHomeLocation.Latitude1, myHomeLocation.Longitude1);
        }
        #endregion " Incident Location "

        #region " GPS Tracking "

        private void buttonTrackLocation_Click(object sender, EventArgs e)
        {
            // Turning following on centres the map on the current location, raises the zoom to at
            // least 15, locks dragging and subscribes to location updates. Turning it off
            // unsubscribes and unlocks dragging.
            if (!followingGPS)
            {
                Location curLocation = org.fentetix.client.common.LocationManager.GetInstance().GetUsersCurrentLocation();
                gmap.Position = new PointLatLng(curLocation.Latitude1, curLocation.Longitude1);
                if (gmap.Zoom < 15)
                {
                    gmap.Zoom = 15;
                }
                gmap.CanDragMap = false;
                gmap.Refresh();
                followingGPS = true;
                LocationManager.GetInstance().Location += new org.fentetix.cmcf.gis.gps.LocationEventHandler(NewGmapWindow_Location);
                gmap.Refresh();
            }
            else
            {
                // A new delegate instance still unsubscribes, because delegate removal matches on
                // target and method.
                org.fentetix.client.common.LocationManager.GetInstance().Location -= new org.fentetix.cmcf.gis.gps.LocationEventHandler(NewGmapWindow_Location);
                followingGPS = false;
                gmap.CanDragMap = true;
                gmap.Refresh();
            }
            
            

        }

        private void NewGmapWindow_Location(object sender, org.fentetix.cmcf.gis.gps.LocationUpdateEventArgs e)
        {
              // Moves both the map centre and the tracker marker to the reported position.
              gmap.Position = new PointLatLng(e.Location.getLatitude(), e.Location.getLontitude());
              gpsLayer.Markers[0].Position = gmap.Position;
              gmap.Refresh();
            
        }

        private void gmap_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Recentres on the double-clicked point only when not following GPS, then zooms in one
            // step, for example from 14 to 15.
            if (!followingGPS)
            {
                PointLatLng pLL = gmap.FromLocalToLatLng(e.X, e.Y);
                gmap.Position = pLL;
            }

            buttonZoomIn_Click(sender, e);
        }
        
        #endregion " GPS Tracking "

        #region " Close Buttons "

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion " Close Buttons "

        #region " Layers "

        private void buttonIncidentLayer_Click(object sender, EventArgs e)
        {
            // Flips the incident overlay's visibility and keeps incidentLayerOn in step with it.
            if (incidentLayerOn)
            {
                incidentLayer.IsVisibile = false;
                incidentLayerOn = false;
            }
            else
            {
                incidentLayer.IsVisibile = true;
                incidentLayerOn = true;
            }
        }

        private void buttonCameraLayer_Click(object sender, EventArgs e)
        {
            // Flips the camera overlay's visibility and redraws the map.
            if (mdCameraLayerOn)
            {
                mdCameraLayer.IsVisibile = false;
                gmap.Refresh();
                mdCameraLayerOn = false;
            }
            else
            {
                mdCameraLayer.IsVisibile = true;
                gmap.Refresh();
                mdCameraLayerOn = true;
            }
        }

        private void InitializeCameraLayer()
        {
            // A null result from a failed parse is replaced with an empty list, so the camera
            // overlay simply stays empty.
            mdCameras = GetCameraLayerPoints(Application.StartupPath + "\\data\\gis\\md\\mdcam.kml");
            if (mdCameras == null)
            {
                mdCameras = new List<MapDataPoint>();
            }

            foreach(MapDataPoint md in mdCameras)
            {
                // GeoPoint holds X as longitude and Y as latitude, the order used in KML
                // coordinates.
                PointLatLng p = new PointLatLng(md.GeoPoint.Y, md.GeoPoint.X);
                Bitmap camera = new Bitmap(Path.Combine(Application.StartupPath, "mmedia", "images", "cameragreen22.png"));
                GMarkerGoogle mdCamera = new GMarkerGoogle(p, camera);
                // The Tag holds the query-free URL and the tooltip holds the camera name;
                // gmap_OnMarkerClick passes both to MapBalloonImage.
                mdCamera.Tag = md.Description;
                mdCamera.ToolTipText = md.Name;
                mdCamera.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                mdCameraLayer.Markers.Add(mdCamera);
            }
        }

        /// <summary>
        /// Reads each Placemark in turn. The description is split on "&lt;br&gt;": a token
        /// "LOCATION=Main St" gives Name "Main St" (the 9-character prefix is dropped), and "ID=42"
        /// gives ID "42". The url text is cut before "?", so "cam.jpg?t=1" becomes "cam.jpg". The
        /// first two comma-separated coordinates become X and Y. Any exception is logged and null
        /// is returned, so one malformed placemark discards the whole file.
        /// </summary>
        private List<MapDataPoint> GetCameraLayerPoints(string filename)
        {
            XmlTextReader reader = null;
            FileStream fs = null;

            try
            {
                List<MapDataPoint> layer = new List<MapDataPoint>();
                fs = new FileStream(filename, FileMode.Open);
                reader = new XmlTextReader(fs);
                // A null resolver means the reader does not resolve external resources referenced
                // from the document.
                reader.XmlResolver = null;
                reader.Read();

                while (reader.ReadToFollowing("Placemark"))
                {
                    MapDataPoint md = new MapDataPoint();

                    // get the camera name, id, and image
                    reader.ReadToFollowing("description");
                    string description = reader.ReadElementContentAsString();
                    string[] tokens = description.Split(new string[] { "<br>" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        if (tokens[i].IndexOf("LOCATION=") == 0)
                        {
                            md.Name = tokens[i].Substring(9);
                        }

                        if (tokens[i].IndexOf("ID=") == 0)
                        {
                            md.ID = tokens[i].Substring(3);
                        }
                    }
                    // After ReadElementContentAsString the reader may already be positioned on
                    // url, and ReadToFollowing would then skip past it to a later one.
                    if (reader.Name != "url")
                    {
                        reader.ReadToFollowing("url");
                    }
                    md.Description = reader.ReadElementContentAsString();
                    int length = md.Description.IndexOf("?");
                    if (length != -1)
                        md.Description = md.Description.Substring(0, length);

                    // get the location
                    reader.ReadToFollowing("coordinates");
                    description = reader.ReadElementContentAsString();
                    md.GeoPoint = new GisSharpBlog.NetTopologySuite.Geometries.Point(Convert.ToDouble(description.Split(',')[0].Trim()),
                        Convert.ToDouble(description.Split(',')[1].Trim()), 0);

                    layer.Add(md);
                }
                reader.Close();
                fs.Close();
                return layer;
            }
            catch (Exception ex)
            {
                myLog.Error("Error loading new GeoRSS data:" + this.Name, ex);
            }
            return null;
        }

        /// <summary>
        /// Chooses the balloon by the Id of the clicked marker's overlay; markers from any other
        /// overlay are ignored.
        /// </summary>
        private void gmap_OnMarkerClick(GMapMarker item, MouseEventArgs e)
        {
            if (item.Overlay.Id.Equals("MD Camera Layer"))
            {
                if (myImageBalloon != null)
                {
                    myImageBalloon.Close();
                    myImageBalloon.Dispose();
                    myImageBalloon = null;
                }

                // Any earlier camera balloon has been closed and disposed above, so only one is
                // open at a time. Cursor.Position is in screen coordinates, which is where the
                // balloon appears.
                myImageBalloon = new MapBalloonImage(item.ToolTipText, (string)item.Tag, 9000);
                myImageBalloon.Show(new Point(Cursor.Position.X, Cursor.Position.Y));
            }
            if (item.Overlay.Id.Equals("Incident Layer"))
            {
                if (myIncidentBalloon != null)
                {
                    myIncidentBalloon.Close();
                    myIncidentBalloon.Dispose();
                    myIncidentBalloon = null;
                }

                myIncidentBalloon = new MapWindowsBalloon();
                // The Tag holds the incident display id set in InitializeIncidentLayer.
                string incidentId = (string)item.Tag;
                // incidentId is stored in the incident balloon for use later when opening the incident
                myIncidentBalloon.SetGmapIncidentInfo(incidentId, item.ToolTipText);

                if (IncidentMode == true)
                {
                    // In incident mode the balloon hides its Open button.
                    myIncidentBalloon.OpenIncidentButtonVisible = false;
                }
                
                myIncidentBalloon.OpenClicked += new MethodInvoker(myIncidentBalloon_OpenClicked);
                myIncidentBalloon.Show(new Point(Cursor.Position.X, Cursor.Position.Y));
            }
        }

        /// <summary>
        /// Copies the hashtable's values into an array and adds a marker for each incident whose
        /// parsed latitude is nonzero, tagged with its display id and named by its incidentName. It
        /// does not clear existing markers, so a rebuild must call incidentLayer.Clear first, as
        /// buttonConfirm_Click does.
        /// </summary>
        public void InitializeIncidentLayer()
        {
            Incident[] incidentArray = new Incident[myIncidentsHashtable.Count];
            IDictionaryEnumerator dicEnum = myIncidentsHashtable.GetEnumerator();
            int i = 0;

            while (dicEnum.MoveNext())
            {
                incidentArray[i] = (Incident)dicEnum.Value;
                i++;
            }

            foreach (Incident incident in incidentArray)
            {
                PointLatLng pll = new PointLatLng(Convert.ToDouble(incident.latitude), Convert.ToDouble(incident.longitude));

                if (pll.Lat != 0)
                {
                    // A separate bitmap is loaded from sensorred.png for each marker.
                    Bitmap incidentIcon = new Bitmap(Path.Combine(Application.StartupPath, "mmedia", "images", "sensorred.png"));
                    GMarkerGoogle incidentMarker = new GMarkerGoogle(pll, incidentIcon);
                    incidentMarker.ToolTipText = incident.incidentName;
                    // store incidentDisplayId in Tag to use it later
                    incidentMarker.Tag = incident.incidentDisplayId;
                    incidentMarker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                    incidentLayer.Markers.Add(incidentMarker);
                }
            }

            gmap.Overlays.Add(incidentLayer);
            incidentLayerOn = true;
        }

        private void myIncidentBalloon_OpenClicked()
        {
            // Unsubscribing and dropping the reference means neither the next incident click nor
            // FormClosed will close or dispose this balloon.
            myIncidentBalloon.OpenClicked -= new MethodInvoker(myIncidentBalloon_OpenClicked);
            myIncidentBalloon = null;
        }

        protected void FireIncidentClicked(string id)
        {
        }

        #endregion " Layers "

        /// <summary>
        /// Both blocks swallow exceptions so that closing the form cannot fail. The GPS handler is
        /// removed even if it was never added; for an ordinary event, removing a handler that is
        /// not subscribed has no effect.
        /// </summary>
        private void NewGMapWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // catch if the user clicks on a mapballoon and the closes the map
            try
            {
                if (myImageBalloon != null)
                {
                    myImageBalloon.Close();
                    myImageBalloon.Dispose();
                    myImageBalloon = null;
                }
                if (myIncidentBalloon != null)
                {
                    myIncidentBalloon.Close();
                    myIncidentBalloon.Dispose();
                    myIncidentBalloon = null;
                }
            }
            catch { }
            
            // catch if the user has not set the tracker mode to on and then closes the map
            try
            {
                org.fentetix.client.common.LocationManager.GetInstance().Location -= new org.fentetix.cmcf.gis.gps.LocationEventHandler(NewGmapWindow_Location);
            }
            catch { }
        }

        #endregion [ Controls: Event Handlers ]
    }
}
