using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using org.fentetix.cmcf.gis.engine;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// The tile map window: a TileManager showing the map's layers around a home location.
    /// </summary>
    public class MapWindow : frmFenteTix, IMappingWindow
    {
        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private TileManager myTileManager;
        private List<TileLayer> myLayers;
        private Location myHomeLocation;
        private int myZoomLevel = 10;
        private bool myLoaded;
        #endregion

        #region Constructors
        /// <param name="homeLocation">The map is centred on it.</param>
        /// <param name="showMarker">True to show the marker at the home location.</param>
        public MapWindow(Location homeLocation, bool showMarker)
        {
            myHomeLocation = homeLocation ?? new Location();
            myLayers = new List<TileLayer>();

            Text = "FenteTix: Map Window";
            ClientSize = new System.Drawing.Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;

            myTileManager = new TileManager();
            myTileManager.Dock = DockStyle.Fill;
            myTileManager.MarkerLocation = myHomeLocation;
            myTileManager.MarkerVisible = showMarker;
            Controls.Add(myTileManager);

            Load += new EventHandler(MapWindow_Load);
        }
        #endregion

        #region Properties
        /// <summary>The map's zoom level (as TileManager counts it).</summary>
        public int ZoomLevel
        {
            get { return myZoomLevel; }
            set
            {
                myZoomLevel = value;
                if (myLoaded)
                {
                    myTileManager.Zoom(value);
                }
            }
        }

        /// <summary>The layers of the map, bottom first.</summary>
        public List<TileLayer> Layers
        {
            get { return myLayers; }
        }
        #endregion

        #region Public Methods
        /// <summary>Adds a layer on top of the others.</summary>
        public void AddLayer(TileLayer layer)
        {
            if (layer == null)
            {
                return;
            }
            myLayers.Add(layer);
            if (myLoaded)
            {
                ShowLayers();
            }
        }

        /// <summary>Draws the map again (a layer's data changed).</summary>
        public void RefreshMap()
        {
            if (myLoaded && !IsDisposed)
            {
                myTileManager.RefreshPanel();
            }
        }
        #endregion

        #region Private Methods
        private void ShowLayers()
        {
            myTileManager.Configure(myLayers);
            myTileManager.LoadView(myHomeLocation.Latitude1, myHomeLocation.Longitude1, myZoomLevel);
        }

        private void MapWindow_Load(object sender, EventArgs e)
        {
            try
            {
                myLoaded = true;
                ShowLayers();
            }
            catch (Exception ex)
            {
                myLog.Error("Error loading the map", ex);
            }
        }
        #endregion
    }
}
