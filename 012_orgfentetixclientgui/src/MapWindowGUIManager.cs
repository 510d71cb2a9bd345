/*
 * Keeps one shared manager for two map forms, building each window on demand and re-showing it
 * when it is already open. ShowMap and ShowNewGMapMap create their form only when none exists or
 * the previous one was disposed, then restore it from minimized and bring it forward. The incident
 * layer is shared: it is added to the classic map at build time, and either window's closing
 * handler tells it to close its UI elements. Set IncidentLayer before the first ShowMap, since
 * Initialize adds whatever the property holds at that moment.
 */
namespace org.fentetix.client.gui
{
    using org.fentetix.client.gui.AVL;
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using log4net;
    using org.fentetix.client.common;
    using org.fentetix.cmcf.gis.engine;

    public class MapWindowGUIManager
    {
        /// <summary>
        /// Shared by both windows; its Parent points back to this manager.
        /// </summary>
        private org.fentetix.cmcf.gis.engine.PointLayer myIncidentLayer;
        private bool myInitialized;
        private MapWindow myMapWindow;
        private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static MapWindowGUIManager myInstance;
        private NewGMapWindow myNewGMapWindow;


        /// <summary>
        /// Private so that instances come only through GetInstance.
        /// </summary>
        private MapWindowGUIManager()
        {
        }

        public PointLayer IncidentLayer
        {
            get
            {
                return myIncidentLayer;
            }
            // The value must not be null, because its Parent is assigned right after it is stored.
            set
            {
                myIncidentLayer = value;
                myIncidentLayer.Parent = this;
            }
        }

        public MapWindow MapWindow
        {
            get
            {
                return myMapWindow;
            }
        }

        public NewGMapWindow NewGMapWindow
        {
            get
            {
                return myNewGMapWindow;
            }
        }

        /// <summary>
        /// Creates the single instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static MapWindowGUIManager GetInstance()
        {
            if (myInstance == null)
            {
                myInstance = new MapWindowGUIManager();
            }
            return myInstance;
        }

        /// <summary>
        /// Only closes the form; the form's closing handler then detaches itself and closes the
        /// incident layer's UI elements.
        /// </summary>
        public void CloseMap()
        {
            if ((myMapWindow == null) || myMapWindow.IsDisposed)
            {
                return;
            }
            myMapWindow.Close();
        }

        /// <summary>
        /// Does nothing when no window was ever built or it is already disposed.
        /// </summary>
        public void CloseNewGmap()
        {
            if ((myNewGMapWindow == null) || myNewGMapWindow.IsDisposed)
            {
                return;
            }
            myNewGMapWindow.Close();
            myNewGMapWindow.Dispose();
        }

        public void ShowMap()
        {
            try
            {
                // A modeless form that was closed is disposed, so a fresh window is built instead
                // of reusing it.
                if ((myMapWindow == null) || myMapWindow.IsDisposed)
                {
                    Initialize();
                }
                if (myMapWindow.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                {
                    myMapWindow.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                myMapWindow.Show();
                myMapWindow.BringToFront();
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed, so the caller gets no exception and the
                // window may simply not appear.
                myLog.Error("Error showing map window", exception);
            }
        }

        /// <summary>
        /// incidentsHash is used only when a new window is built; if a live window exists, it is
        /// re-shown with the incidents it was created with.
        /// </summary>
        public void ShowNewGMapMap(Hashtable incidentsHash)
        {
            try
            {
                if ((myNewGMapWindow == null) || myNewGMapWindow.IsDisposed)
                {
                    myNewGMapWindow = new NewGMapWindow(LocationManager.GetInstance().GetUsersCurrentLocation(), incidentsHash, false);
                    myNewGMapWindow.FormClosing += new System.Windows.Forms.FormClosingEventHandler(myNewGMapWindow_FormClosing);
                }
                if (myNewGMapWindow.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                {
                    myNewGMapWindow.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                myNewGMapWindow.Show();
                myNewGMapWindow.BringToFront();
            }
            catch (Exception exception)
            {
                myLog.Error("Error showing map window", exception);
            }
        }

        /// <summary>
        /// Layers are added in this order: base map, incidents, GPS, and AVL last, only when AVL is
        /// active.
        /// </summary>
        private void Initialize()
        {
            myMapWindow = new MapWindow(LocationManager.GetInstance().GetUsersCurrentLocation(), false);
            myMapWindow.ZoomLevel = 10;
            myMapWindow.AddLayer(new org.fentetix.cmcf.gis.engine.MapnikBaseLayer("Navteq"));
            myMapWindow.AddLayer(myIncidentLayer);
            myMapWindow.AddLayer(new GPSLayer("GPS Layer"));
            myMapWindow.FormClosing += new System.Windows.Forms.FormClosingEventHandler(myMapWindow_FormClosing);
            if (AVLManager.isAVLActive())
            {
                myMapWindow.AddLayer(new AVLLayer(myMapWindow, "AVL"));
            }
        }

        private void myNewGMapWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Removal matches delegates by target and method, so this new delegate detaches the
            // one added in ShowNewGMapMap.
            myNewGMapWindow.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(myNewGMapWindow_FormClosing);
            myIncidentLayer.CloseUIElements();
        }

        private void myMapWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Detaches the handler added in Initialize before the window goes away.
            myMapWindow.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(myMapWindow_FormClosing);
            myIncidentLayer.CloseUIElements();
        }
    }
}
