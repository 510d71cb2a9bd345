using System;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.systemWorkItems;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.gps;
using org.fentetix.cmcf.exceptions;
using org.fentetix.cmcf.cmm.connectionProviders;

namespace org.fentetix.cmcf
{
    /// <summary>
    /// Central class in CMCF requests to CMM and executes 
    /// services in the background via a work item queue.
    /// </summary>
    public class CMCFManager : IDisposable
    {
        #region CMCF Component initialization
        #region singleton initialization
        private static CMCFManager myCMCFInstance = null;
        #endregion
        #region CMM
        private CMMController myCmm = null;
        #endregion
        #region GIS
        private GPSManager myGP;
        #endregion
        #region DWM
        private WorkItemQueue myWorkItemQueue;
        #endregion

        #endregion

        #region work items
        private WICheckNetworkConnection myWiCheckNetConn = null;
        private WIGetFentetixSystemTimeOffset myWiGetFentetixSystemTimeOffset = null;
        private WICheckWebServiceConnection myWiCheckWSConn = null;
        private WILoginJabber myWiLoginJabber = null;
        #endregion

        /// <summary>
        /// Milliseconds of Fentetix time ahead of local time. The value is 0 until the time-offset
        /// work item first succeeds.
        /// </summary>
        private int myFenteTixTimeOffset;  // saved as milliseconds

        private string myAVLUserId;
        private string myAVLUserAgency;
        private string myAVLUserDiscipline;
        private string myAVLFullName;

        /// <summary>
        /// Holds the event delegate for firing events back to the client application
        /// Currently CmcfErrorEventHandler is the only event exposed
        /// </summary>
        public delegate void CmcfErrorEventHandler(object sender, CmcfErrorEventArgs e);
        /// <summary>
        /// defines the OnCmcfError event method delegate.
        /// </summary>
        public event CmcfErrorEventHandler OnCmcfError;

        /// <summary>
        /// defines the bool to check for status of the AVL Listening
        /// </summary>
        private bool isAVLListening = false;

        #region logging
        /// <summary>
        /// define the logger
        /// </summary>
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.
           GetCurrentMethod().DeclaringType);
        #endregion

        #region Constructor(s)/Destructor
        /// <summary>
        /// prohibit creation of instances. Use GetInstance when working with 
        /// CMCFManager instance.
        /// </summary>
        private CMCFManager()
        {
            
            //set up logging for the main component
            try
            {
                // Logging is set up first so that the config errors below can be logged. Both
                // failures are only logged, and construction continues.
                log4netConfig.SetLog();
                myLog.Info(@"############### NEW SESSION STARTED ###############");
            }
            catch (ConfigInfoMissingException exc)
            {
                myLog.Error(exc.ErrorMessage);
            }
            
            //Initialize config
            try
            {
                Config.Initialize();
            }
            catch (ConfigInfoMissingException exc)
            {
                myLog.Error(exc.ErrorMessage);
            }
            
            //setup the Control-Message Manager
            myCmm = new CMMController();
            // Reads from Config, so it must run after Config.Initialize.
            ConfigureCmm();

            //setup the WorkItem queue
            myWorkItemQueue = new WorkItemQueue();
            ConfigureWiQueue();

            myFenteTixTimeOffset = 0;
            myGP = GPSManager.getGPSManager();

            myLog.Info(@"CMCF instance created");
        }
        /// <summary>
        /// Clear out everything that was setup
        /// </summary>
        public void Dispose()
        {
            // Only the CMM is released here. The work item queue and the GPS subscription are left
            // as they are.
            if(myCmm!=null)
            {
                myCmm.Dispose();
            }
        }
        #endregion 

        #region Configuration

        /// <summary>
        /// Configures the CMM from the config object
        /// </summary>
        private void ConfigureCmm()
        {
            myCmm.ServerIp = Config.GetInstance().ServerIp;
            myCmm.WebServicesServerIp = Config.GetInstance().WebServicesServerIp;
            myCmm.SlowConnectionThreshold = Config.GetInstance().SlowConnectionThreshold;
            // Any provider name other than exactly "Manual" selects Preset. The comparison is
            // case-sensitive.
            if (Config.GetInstance().DefaultConnectionProvider.ConfigName != "Manual")
                myCmm.ConnectionProviderConnectionType = ConnProviderConnectionType.Preset;
            else
                myCmm.ConnectionProviderConnectionType = ConnProviderConnectionType.Manual;
        }

        /// <summary>
        /// Configures the WorkItemQueue from the config.
        /// </summary>
        private void ConfigureWiQueue()
        {
            myWorkItemQueue.MaxQueueCount = Config.GetInstance().MaxQueueCount;
            myWorkItemQueue.MaxConcurrentWorkItemCount = Config.GetInstance().MaxConcurrentWorkItemCount;
            myWorkItemQueue.QueueWakeupInterval = Config.GetInstance().QueueWakeupInterval;
            myWorkItemQueue.Timeout = Config.GetInstance().QueueWorkItemsTimeout;
        }

        #endregion

        #region Public getters/setters
        /// <summary>
        /// Gets a reference to the CMCF instance.
        /// </summary>
        /// <returns>CMCFManager instance</returns>
        public static CMCFManager GetInstance()
        {
            // The instance is created on the first call. That call also sets up logging, config,
            // the CMM, the queue and the GPS manager.
            if (myCMCFInstance == null)
            {
                myCMCFInstance = new CMCFManager();
            }
            return myCMCFInstance;
        }
        /// <summary>
        /// Gets the system time offset between Fentetix time and client time
        /// </summary>
        /// <remarks>
        /// This is offset is important when we communicate time specific information
        /// from client to server.
        /// </remarks>
        public int FenteTixTimeOffset
        {
            get
            {
                return myFenteTixTimeOffset;
            }
        }

        /// <summary>
        /// computes Fentetix system time 
        /// </summary>
        /// <remarks>
        /// This is important when we communicate time specific information
        /// from client to server.
        /// </remarks>
        public DateTime FenteTixTime
        {
            get
            {
                // The offset is in milliseconds. For example, an offset of 1500 puts FenteTixTime
                // 1.5 seconds ahead of the local clock.
                return DateTime.Now.AddMilliseconds(myFenteTixTimeOffset);
            }
        }

        /// <summary>
        /// Gets a reference to the CMM instance used by CMCF.
        /// </summary>
        /// <remarks>some client apps might want to subscribe to connection attempt events,
        /// and messages.</remarks>
        public CMMController CMM
        {
            get
            {
                return myCmm;
            }
        }

        public string AVLUserAgency
        {
            get
            {
                return myAVLUserAgency;
            }
            set
            {
                myAVLUserAgency = value;
            }
        }

        public string AVLUserDiscipline
        {
            get
            {
                return myAVLUserDiscipline;
            }
            set
            {
                myAVLUserDiscipline = value;
            }
        }

        public string AVLFullName
        {
            get
            {
                return myAVLFullName;
            }
            set
            {
                myAVLFullName = value;
            }
        }

        /// <summary>
        /// getter/setter for the isAVLListening status
        /// </summary>
        public Boolean IsAVLListening
        {
            get { return isAVLListening; }
            set { isAVLListening = value; }
        }

        /// <summary>
        /// Gets a reference to the WorkItemQueue instance
        /// </summary>
        public WorkItemQueue WorkItemQueue
        {
            get
            {
                return myWorkItemQueue;
            }
        }

        /// <summary>
        /// If the user is logged into VCIN
        /// </summary>
        private bool myIsLoggedInVCIN = false;
        public bool isLoggedInVCIN
        {
            get
            {
                return myIsLoggedInVCIN;
            }
            set
            {
                myIsLoggedInVCIN=value;
            }
        }


        /// <summary>
        /// If the user is logged into METERS
        /// </summary>
        private bool myIsLoggedInMETERS = false;
        public bool isLoggedInMETERS
        {
            get
            {
                return myIsLoggedInMETERS;
            }
            set
            {
                myIsLoggedInMETERS = value;
            }
        }

        #endregion
        #region System-Work-Items
        //system work-items

        /// <summary>
        /// Checks the web-services connection status every prescribed interval.
        /// </summary>
        /// <see cref="configTest.exe.config, CMCFConfiguration.xml"/>
        public void MonitorWebServicesStatus()
        {
            // The configured interval is divided by 1000 before it becomes the retry interval. For
            // example, 30000 gives 30. Convert.ToUInt32 throws OverflowException on a negative
            // result.
            uint wsCheckInterval = (Convert.ToUInt32(Config.GetInstance().WSCheckInterval / 1000));
            myWiCheckWSConn = new WICheckWebServiceConnection(4, true, wsCheckInterval);
            myWiCheckWSConn.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(myWiCheckWSConn_OnWorkItemFailed);
            myWorkItemQueue.AddWorkItem(myWiCheckWSConn);
        }

        public void MonitorLoginJabber()
        {
            uint jabberCheckInterval = (Convert.ToUInt32(Config.GetInstance().JabberCheckInterval / 1000));
            // The CMM field is passed by ref, so the work item can replace the instance this class
            // holds.
            myWiLoginJabber = new WILoginJabber(ref myCmm, 9, true, jabberCheckInterval);
            myWorkItemQueue.AddWorkItem(myWiLoginJabber);
        }

        /// <summary>
        /// Checks for the existence of a connection to the client site's network every prescribed interval.
        /// </summary>
        /// <see cref="configTest.exe.config, CMCFConfiguration.xml"/>
        public void MonitorNetworkStatus()
        {
            uint networkCheckInterval = (Convert.ToUInt32(Config.GetInstance().NetworkCheckInterval / 1000));
            myWiCheckNetConn = new WICheckNetworkConnection(ref myCmm, 10, true, networkCheckInterval);
            myWorkItemQueue.AddWorkItem(myWiCheckNetConn);
        }

        /// <summary>
        /// Checks the offset between the fentetix system and local system time every
        /// prescribed interval.
        /// Directly affects the value returned by FenteTixTime.
        /// </summary>
        /// <see cref="configTest.exe.config, CMCFConfiguration.xml"/>
        public void MonitorFentetixSystemTimeOffset()
        {
            // Resets the offset so FenteTixTime equals local time until the first result arrives.
            myFenteTixTimeOffset = 0;
            // Starts with a retry interval of 3. The complete and failed handlers below switch it
            // between that and the configured refresh interval.
            myWiGetFentetixSystemTimeOffset = new WIGetFentetixSystemTimeOffset(myCmm, 4, true, 3);
            myWiGetFentetixSystemTimeOffset.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(myWiGetFentetixSystemTimeOffset_OnWorkItemComplete);
            myWiGetFentetixSystemTimeOffset.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(myWiGetFentetixSystemTimeOffset_OnWorkItemFailed);
            myWorkItemQueue.AddWorkItem(myWiGetFentetixSystemTimeOffset);
        }
        private void myWiGetFentetixSystemTimeOffset_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // Stores the offset reported by the work item. It then stretches the retry interval
            // from the quick 3 used until the first success to the configured refresh interval.
            // The work item keeps running and re-reads the offset periodically.
            myFenteTixTimeOffset = (int)e.Result;
            uint systemTimeOffsetRefreshInterval = (Convert.ToUInt32(Config.GetInstance().SystemTimeOffsetRefreshInterval / 1000));
            myWiGetFentetixSystemTimeOffset.RetryInterval = systemTimeOffsetRefreshInterval;
        }
        private void myWiGetFentetixSystemTimeOffset_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // Any failure drops back to the quick retry of 3. The last good offset stays in place
            // until a later success replaces it.
            myWiGetFentetixSystemTimeOffset.RetryInterval = 3;
        }        
        #endregion

        #region Configuration
        /// <summary>
        /// Refreshes the work items based on the new client configuration settings
        /// Refreshes the work item queue
        /// </summary>
        public void UpdateConfig()
        {
            try
            {
                // Reloads the config and then pushes it into the CMM, the queue and each running
                // work item. If one step throws, the steps after it are not applied.
                Config.GetInstance().GetConfig();
                ConfigureCmm();
                ConfigureWiQueue();

                uint networkCheckInterval = (Convert.ToUInt32(Config.GetInstance().NetworkCheckInterval / 1000));
                // The Set* methods skip work items whose Monitor* method has not been called yet.
                // New intervals only reach monitors that are already running.
                SetNetworkCheckInterval(networkCheckInterval);

                uint wsCheckInterval = (Convert.ToUInt32(Config.GetInstance().WSCheckInterval / 1000));
                SetWsCheckInterval(wsCheckInterval);

                uint jabberCheckInterval = (Convert.ToUInt32(Config.GetInstance().JabberCheckInterval / 1000));
                SetJabberCheckInterval(jabberCheckInterval);

                uint systemTimeOffsetRefreshInterval = (Convert.ToUInt32(Config.GetInstance().SystemTimeOffsetRefreshInterval / 1000));
                // This overwrites the quick retry that a failed offset lookup set. The next
                // failure sets it back to 3.
                SetSystemTimeOffsetRefresh(systemTimeOffsetRefreshInterval);

            }
            catch (Exception exc)
            {
                // Swallowed so that a bad reload leaves the previous settings in effect instead of
                // failing the caller.
                myLog.Error(@"UpdateConfig failed.", exc);
                // don't throw an exception here since this is not a control-flow issue even though it could disrupt
                // other aspects of CMCF
            }
        }

        public void SetNetworkCheckInterval(uint networkCheckInterval)
        {
            if (myWiCheckNetConn != null)
            {
                myWiCheckNetConn.RetryInterval = networkCheckInterval;
            }
        }

        public void SetSystemTimeOffsetRefresh(uint systemTimeOffsetRefresh)
        {
            if (myWiGetFentetixSystemTimeOffset != null)
            {
                myWiGetFentetixSystemTimeOffset.RetryInterval = systemTimeOffsetRefresh;
            }
        }

        public void SetWsCheckInterval(uint wsCheckInterval)
        {
            if (myWiCheckWSConn != null)
            {
                myWiCheckWSConn.RetryInterval = wsCheckInterval;
            }
        }

        public void SetJabberCheckInterval(uint jabberCheckInterval)
        {
            if (myWiLoginJabber != null)
            {
                myWiLoginJabber.RetryInterval = jabberCheckInterval;
            }
        }
        #endregion 

        /// <summary>
        /// Fires the OnCmcfError event to the client applicaiton that instantiated CMCF
        /// </summary>
        /// <param name="ex">exception to be passed to the client</param>
        /// <remarks>
        /// The worker thread that raises the error should first package any information
        /// needed by the client application into an exception class.  Then call FireCmcfErrorEvent
        /// using the exception class to the client application.</remarks>
        private void FireCmcfErrorEvent(Exception ex, string errorDescr)
        {

            // The CMCF errors need to be dispatched to the client application.  Check to ensure
            // there are subscribers to the OnCmcfError event
            if (OnCmcfError != null)
            {
                // Populate the e parameter in the OnCmcfError Event
                CmcfErrorEventArgs e = new CmcfErrorEventArgs(ex, errorDescr);

                // Check to see if the client application is a controll (from which event was created and sent)
                if (OnCmcfError.Target is System.Windows.Forms.Control)
                {
                    // The application is a Windows Forms Control
                    // InvokeRequired is needed because the alerts are being thrown on the worker thread
                    System.Windows.Forms.Control target = OnCmcfError.Target as System.Windows.Forms.Control;
                    // Control.Invoke runs the handlers on the control's UI thread. It blocks the
                    // calling worker thread until they return.
                    target.Invoke(OnCmcfError, new object[] { this, e });
                }
                else
                {
                    // The application is a Console application
                    OnCmcfError(this, e);
                }
            }

        }

        private void myWiCheckWSConn_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Debug(@"wiCheckWSConn failed ", e.Exception);
        }

        /// <summary>
        /// Starts a thread to listen to your AVL before it gets turned off to begin sending
        /// your location to the server
        /// </summary>
        public void startAVLListening()
        {

            // The guard keeps LocationUpdate from being subscribed twice, which would send every
            // location twice.
            if (!isAVLListening)
            {
                // The user id is assigned only here. Until listening starts, LocationUpdate sends
                // nothing.
                myAVLUserId = "tracker@positions.example";

                myGP.Location += new LocationEventHandler(LocationUpdate);
                isAVLListening = true;
            }
        }

        /// <summary>
        /// Stops the AVL Listening thread and stops sending your location to the server
        /// </summary>
        public void stopAVLListening()
        {
            // A new delegate removes the earlier one because delegates compare equal when they
            // share target and method.
            myGP.Location -= new LocationEventHandler(LocationUpdate);

            // Sends a "remove" message with empty coordinates. "remove" goes in the fifth
            // argument, where LocationUpdate passes the discipline.
            myCmm.sendLocation(myAVLUserId, "", "", "", "remove", "");
            isAVLListening = false;
        }

        /// <summary>
        /// This listens for AVL updates and packages it with an Agency and Discipline to send to the server
        /// </summary>
        /// <param name="sender">The object that called this event (the AVL)</param>
        /// <param name="e">Contains the EventArgs needed to determline our location</param>
        protected void LocationUpdate(Object sender, LocationUpdateEventArgs e)
        {
            myLog.Debug("Got AVL Location to send to user " + myAVLUserId);
            // Skips sending while no user id is set, so no location goes out without an owner.
            if (myAVLUserId != null && myAVLUserId != String.Empty)
            {
                string sLatt = e.Location.getLatitude().ToString();
                // Longitude is passed before latitude, in the order sendLocation takes them.
                string sLont = e.Location.getLontitude().ToString();
                //dispatch the avl message
                myCmm.sendLocation(myAVLUserId, sLont, sLatt, myAVLUserAgency, myAVLUserDiscipline, myAVLFullName);
            }
        }
    }
}
