/*
 * Tests the map code. A GMap.NET window shows incidents as markers and turns a confirmed click
 * into a location. The map window manager builds a map with a fixed stack of layers. A WFS client
 * reads layer names from a server's capabilities. The UI tests run on UiThread. A modal
 * confirmation is answered by a timer that fires inside the dialog's own message loop. The WFS
 * tests point the wfsServer setting at a one-request HttpListener, or at a port with no listener,
 * and put the setting back afterwards.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using org.fentetix.client.gui;
using org.fentetix.client.gui.GIS.wfs;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.gis.engine;
using Xunit;

namespace FenteTix.Tests.Part012
{
    /// <summary>
    /// Shares the CMCF collection with the other UI tests because the map manager is a singleton.
    /// </summary>
    [Collection("CMCF")]
    public class MapTests
    {
        /// <summary>The incident layer 013 hands the map window manager, reduced to what the map needs.</summary>
        class IncidentLayer : PointLayer
        {
            /// <summary>
            /// Set by CloseUIElements below, so the test can see that closing the map closes the
            /// layer's UI.
            /// </summary>
            public bool UIElementsClosed;
            public IncidentLayer() : base("Incidents") { }
            /// <summary>
            /// Loads no points, so the layer stays empty whatever tiles the map asks for.
            /// </summary>
            protected override void LoadPoints(TileLayerImage tli, Tile tile) { }
            public override void CloseUIElements() { UIElementsClosed = true; }
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls. Single throws when the name matches no control or more
            // than one, so a bad name fails loudly.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The user answers Yes to the message box with this caption once it shows.</summary>
        static System.Windows.Forms.Timer AnswerYes(string caption)
        {
            // A Windows Forms timer ticks on the UI thread's message loop, and that includes the
            // modal loop of a message box. So it keeps running while PerformClick is blocked
            // inside the box.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption);
                // Strips the '&' that marks a button's access key before comparing the text. Until
                // the box and its Yes button show up, the tick does nothing and the timer keeps
                // going.
                Button yes = box?.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                if (yes != null)
                {
                    timer.Stop();
                    yes.PerformClick();
                }
            };
            timer.Start();
            // The caller disposes the timer, which stops it even if no matching box ever appeared.
            return timer;
        }

        [Fact]
        public void GMapWindowPlacesTheIncidentMarkerAndReturnsTheClickedPosition()
        {
            // Keyed by incident id, with latitude and longitude given as strings that the window
            // has to parse.
            var incidents = new Hashtable
            {
                ["i1"] = new Incident { incidentId = "i1", incidentName = "Crash on I-66", incidentDisplayId = "FCPD-0001", latitude = "38.89", longitude = "-77.05" }
            };
            UiThread.Run(() =>
            {
                var window = new NewGMapWindow(new Location(38.9, -77.03), incidents, true);
                try
                {
                    bool markerSet = false;
                    window.MarkerSet += () => markerSet = true;
                    window.Show();
                    var map = Find<GMapControl>(window, "gmap");
                    // Incident markers sit in an overlay of their own, apart from the overlay the
                    // click marker goes into.
                    GMapOverlay incidentLayer = map.Overlays.First(o => o.Id == "Incident Layer");
                    GMapMarker incident = incidentLayer.Markers.Single();
                    Assert.Equal("Crash on I-66", incident.ToolTipText);
                    Assert.Equal("FCPD-0001", incident.Tag);
                    // Compares to 6 decimal places, because the marker's position comes from
                    // parsing the string "38.89".
                    Assert.Equal(38.89, incident.Position.Lat, 6);

                    // Set incident location: arm the marker, click the map, confirm.
                    Find<Button>(window, "buttonMarker").PerformClick();
                    var click = new MouseEventArgs(MouseButtons.Left, 1, 120, 80, 0);
                    // OnMouseClick is protected on Control, so it is called through reflection.
                    // The map then handles a left click at client point (120, 80) as if the user
                    // had made it.
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(map, new object[] { click });
                    // Converts the same pixel with the map's own projection, so the expected
                    // position matches what the click handler computes, to 9 places.
                    PointLatLng clicked = map.FromLocalToLatLng(120, 80);
                    GMapOverlay markerLayer = map.Overlays.First(o => o.Id == "marker overlay");
                    Assert.Equal(clicked.Lat, markerLayer.Markers.Single().Position.Lat, 9);

                    // The confirm button shows a modal box with this caption and blocks until it
                    // is answered. The timer answers Yes, and the using stops the timer
                    // afterwards.
                    using (AnswerYes("Set incident location"))
                    {
                        Find<Button>(window, "buttonConfirm").PerformClick();
                    }
                    Assert.True(markerSet);
                    // After the Yes answer, MarkerLocation holds the clicked point, and MarkerSet
                    // has fired.
                    Assert.Equal(clicked.Lat, window.MarkerLocation.Latitude1, 9);
                    Assert.Equal(clicked.Lng, window.MarkerLocation.Longitude1, 9);
                }
                finally
                {
                    window.Close();
                    window.Dispose();
                }
            });
        }

        [Fact]
        public void MapWindowManagerShowsTheMapWithItsLayers()
        {
            // The manager is a process-wide singleton, so what this test sets on it stays for
            // later tests.
            MapWindowGUIManager manager = MapWindowGUIManager.GetInstance();
            var incidents = new IncidentLayer();
            UiThread.Run(() =>
            {
                manager.IncidentLayer = incidents;
                manager.ShowMap();
                try
                {
                    MapWindow map = manager.MapWindow;
                    Assert.True(map.Visible);
                    // A newly shown map starts at zoom level 10.
                    Assert.Equal(10, map.ZoomLevel);
                    // The order is base map, the incident layer passed in, then the GPS layer, and
                    // there are exactly three layers.
                    Assert.IsType<MapnikBaseLayer>(map.Layers[0]);
                    Assert.Same(incidents, map.Layers[1]);
                    Assert.IsType<GPSLayer>(map.Layers[2]);
                    Assert.Equal(3, map.Layers.Count);
                    TileManager tiles = map.Controls.OfType<TileManager>().Single();
                    // The tile manager holds the map's own layer list, not a copy, so layer
                    // changes reach it.
                    Assert.Same(map.Layers, tiles.TileLayers);
                }
                finally
                {
                    manager.CloseMap();
                }
                // CloseMap must call CloseUIElements on the incident layer and hide or dispose the
                // window.
                Assert.True(incidents.UIElementsClosed);
                Assert.True(manager.MapWindow.IsDisposed || !manager.MapWindow.Visible);
            });
        }

        static int FreePort()
        {
            // Binding to port 0 lets the system choose a free port. The listener is stopped right
            // away, and only the port number is kept.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A WFS 1.0.0 capabilities document listing two feature types; the client must return
        /// their names in document order.
        /// </summary>
        const string Capabilities = @"<?xml version=""1.0""?>
<WFS_Capabilities version=""1.0.0"" xmlns=""http://www.opengis.net/wfs"">
  <FeatureTypeList>
    <Operations><Query/></Operations>
    <FeatureType><Name>fentetix:counties</Name><Title>Counties</Title></FeatureType>
    <FeatureType><Name>fentetix:cameras</Name><Title>Traffic cameras</Title></FeatureType>
  </FeatureTypeList>
</WFS_Capabilities>";

        /// <summary>Points the setting wfsServer at the address while the action runs.</summary>
        static void WithWfsServer(string address, Action action)
        {
            // Keeps the earlier value, or an empty string when there is none, so the finally block
            // can write it back whatever the action does.
            string before = Config.ReadConfigInfo("coreSystemConfig", "wfsServer", SettingType.SYSTEM_PARAM) ?? string.Empty;
            Config.WriteConfigInfo("coreSystemConfig", "wfsServer", address, SettingType.CoreSystem);
            try
            {
                action();
            }
            finally
            {
                Config.WriteConfigInfo("coreSystemConfig", "wfsServer", before, SettingType.CoreSystem);
            }
        }

        [Fact]
        public void WfsCapabilitiesNameTheServersLayers()
        {
            // HttpListener only accepts prefixes that end with '/', so the root and the WFS path
            // are kept apart.
            string root = "http://127.0.0.1:" + FreePort() + "/";
            string address = root + "geoserver/wfs";
            string asked = null;
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(root);
                server.Start();
                // Serves exactly one request. It is a background thread, so it cannot keep the
                // test process alive if no request ever comes.
                var serving = new Thread(() =>
                {
                    HttpListenerContext context = server.GetContext();
                    // Records the path and query of the request the client made, for the check
                    // after the call.
                    asked = context.Request.Url.PathAndQuery;
                    byte[] body = Encoding.UTF8.GetBytes(Capabilities);
                    context.Response.ContentType = "text/xml";
                    // The length is set before the body is written, so the response goes out with
                    // a fixed length.
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }) { IsBackground = true };
                serving.Start();

                WithWfsServer(address, () =>
                {
                    var layers = new WFSGetCapabilities().GetCapabilities();
                    Assert.Equal(new[] { "fentetix:counties", "fentetix:cameras" }, layers.Select(l => l.FullLayerName));
                });
                // The client adds request=getcapabilities as the query to the configured address.
                Assert.Equal("/geoserver/wfs?request=getcapabilities", asked);
            }
        }

        [Fact]
        public void UnreachableWfsServerGivesNoLayers()
        {
            // Nothing listens on the freed port, so the connection fails; GetCapabilities must
            // then return an empty list and not throw.
            WithWfsServer("http://127.0.0.1:" + FreePort() + "/geoserver/wfs", () =>
            {
                Assert.Empty(new WFSGetCapabilities().GetCapabilities());
            });
        }
    }
}
