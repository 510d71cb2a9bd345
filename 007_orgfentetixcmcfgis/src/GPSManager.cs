/*
 * Acts as the single process-wide GPS manager. When a device is activated, it builds a
 * SocketListener over a UDP or serial connection and relays each location the listener reports to
 * its own Location subscribers. Activation, LocationUpdate and stopGPS share isGPSActive, the
 * connection strength and the current listener. Activation is refused while isGPSActive is set, so
 * stopGPS must run before another device is started. Location updates arrive on the listener's
 * background thread and are passed to Windows Forms controls through BeginInvoke.
 * GetGPSConfigurationData supplies the defaults a caller needs to fill in the activation
 * arguments.
 */
using System;
using System.Collections;
using org.fentetix.cmcf.gis.gps.NMEA;
using org.fentetix.cmcf.gis.gps.NMEA.AirLink;
using org.fentetix.cmcf.gis.gps;
using System.IO.Ports;
using log4net;
using System.Collections.Generic;

namespace org.fentetix.cmcf.gis
{
    public class GPSManager
    {

        private static readonly ILog myLog = LogManager.GetLogger(
                 System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Maps device ID to display name. It is shared by all instances and filled by the
        /// constructor, and it is also the set of IDs that activation accepts.
        /// </summary>
        private static Hashtable supportedGPSDevices = new Hashtable();
        public event LocationEventHandler Location;

        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static GPSManager getGPSManager()
        {
            if (myInstance == null)
            {
                myInstance = new GPSManager();
            }
            return myInstance;
        }
        private static GPSManager myInstance = null;

        private SocketListener mySocketListener = null;
        private bool isGPSActive = false;

        protected GPSManager()
        {
            loadGPSDevices();
        }

        /// <summary>
        /// Hashtable.Add throws on a key that is already present, so this can run only once per
        /// process; a second construction would throw from the constructor.
        /// </summary>
        protected void loadGPSDevices()
        {
            supportedGPSDevices.Add("F78881D9-7F9D-44af-A618-4D8895899074", "Airlink Pinpoint UDP");
            supportedGPSDevices.Add("AD7A0278-FC44-44b7-9C34-5B86575103AF", "NMEA Serial Port");
        }

        public bool IsGPSActive
        {
            get { return isGPSActive; }
        }

	    protected GPSConnectionStrength myGPSConnectionStrength;

        public GPSConnectionStrength GPSConnectionStrength
        {
            get { return myGPSConnectionStrength; }
        }

   
	    /// <summary>
	    /// Clears the active flag before detaching LocationUpdate and stopping the listener, so
	    /// ActivateLocalGPSDevice accepts a new device afterwards.
	    /// </summary>
	    public void stopGPS(){
            isGPSActive = false;
            if (mySocketListener != null) {
		        mySocketListener.Location-=new LocationEventHandler(LocationUpdate);
		        mySocketListener.stopListener();
	        }
        }

        /// <summary>
        /// For the Pinpoint ID, DeviceValue is the UDP port; for the NMEA ID, DeviceConfig is the
        /// serial port name and DeviceValue the baud rate. Calls made while active or with an
        /// unknown ID do nothing. A non-numeric DeviceValue makes Convert.ToInt32 throw, which is
        /// logged and leaves the manager inactive.
        /// </summary>
        public void ActivateLocalGPSDevice(String myGPSDeviceGUID, String DeviceConfig, String DeviceValue)
        {
            if (!isGPSActive && supportedGPSDevices.ContainsKey(myGPSDeviceGUID))
            {
                // Strength starts at NO_CONNECTION and is raised to WEAK below or to STRONG by
                // LocationUpdate.
                this.myGPSConnectionStrength = GPSConnectionStrength.NO_CONNECTION;
                try
                {
                    switch (myGPSDeviceGUID)
                    {
                        case "F78881D9-7F9D-44af-A618-4D8895899074":
                            int port = Convert.ToInt32(DeviceValue);
                            mySocketListener = new SocketListener(new PinpointSocket(port));
                            myLog.Info("New Pinpoint socket on port: " + port);
                            mySocketListener.Location += new LocationEventHandler(LocationUpdate);
                            break;
		            /** NON-existant **/
                        case "6D17B627-1F85-4ba4-87EF-7C9D4885B8FA":
                            break;
                        case "425DF1DA-77E2-4ca4-BA93-D021233A0814":
                        case "AD7A0278-FC44-44b7-9C34-5B86575103AF":
                            // Both strings must be non-empty, otherwise no listener is built.
                            if (DeviceConfig != null && DeviceConfig != String.Empty && DeviceValue != null && DeviceValue != String.Empty)
                            {
                                int port2 = Convert.ToInt32(DeviceValue);
                                mySocketListener = new SocketListener(new NMEAConnection(DeviceConfig, port2));
                                mySocketListener.Location += new LocationEventHandler(LocationUpdate);
                            }
                            break;
                    }

                    // The Pinpoint poll waits up to two seconds for a datagram, while the NMEA
                    // poll only checks for bytes already buffered. If the poll fails, the listener
                    // keeps running and the first location received through LocationUpdate sets
                    // isGPSActive.
                    if (mySocketListener != null && mySocketListener.pollSocket())
                    {
                        this.isGPSActive = true;
                        this.myGPSConnectionStrength = GPSConnectionStrength.WEAK_CONNECTION;
                    }
                }
                catch (Exception e)
                {
                    myLog.Error("Unable to activate GPS", e);
                }
            }
        }

        /// <summary>
        /// Calls each subscriber separately. A Control whose handle isn't created yet is skipped,
        /// one that needs another thread is invoked asynchronously through BeginInvoke, and all
        /// others are called directly on this thread. A subscriber that throws is logged and the
        /// remaining subscribers still run.
        /// </summary>
        protected virtual void OnLocation(LocationUpdateEventArgs e)
        {
             try
             {
                 if (Location != null)
                 {
                     System.Delegate[] targetListeners = Location.GetInvocationList();
                     foreach (System.Delegate d in targetListeners)
                     {
                         LocationEventHandler de = (LocationEventHandler)d;
                         try
                         {
                             if (de.Target is System.Windows.Forms.Control)
                             {
                                 // Late bounding on a delegate -- using the component's invoke method.
                                 System.Windows.Forms.Control target = de.Target as System.Windows.Forms.Control;
                                 if (!target.IsHandleCreated)
                                     continue;

                                 if (target != null && !target.IsDisposed && target.InvokeRequired)
                                     target.BeginInvoke(de, new Object[] { this, e });
                                 else // iso-thread, so late bind and call the method
                                     de(this, e);
                             }
                             else // de.Target is not a control
                             {
                                 // early binding on an abstract delegate - can call the method directly.
                                 de(this, e);
                             }
                         }
                         catch (Exception ex)
                         {
                             myLog.Error("FirePointerMoveEvent delegate failed.", ex);
                             continue;
                         }
                     }
                 }
             }
             catch
             {
             }
            
        }


	    /// <summary>
	    /// Holds the ticks of the last forwarded update; it starts at 0, so the first update is
	    /// always forwarded.
	    /// </summary>
	    private long locationSendTime;

	    /// <summary>
	    /// Runs on the listener's background thread. Any update with a non-null location marks the
	    /// manager active, and an accuracy above 3 also sets the strength to STRONG_CONNECTION.
	    /// </summary>
	    protected void LocationUpdate(Object sender, LocationUpdateEventArgs e){
            if (e.Location != null){
                // a device that sends only after its activation is active from its first position
                isGPSActive = true;
                if(e.Location.getAccuracy()>3){
                    this.myGPSConnectionStrength=GPSConnectionStrength.STRONG_CONNECTION;
                }
            }
            // A tick is 100 ns, so 10000 ticks is one millisecond, and an update within 1 ms of
            // the last forwarded one is dropped. Example: if the last send was at tick 50,000, a
            // call at tick 55,000 tests 45,000 > 50,000, which is false, so nothing is sent.
            if(DateTime.Now.Ticks-10000>locationSendTime){
                locationSendTime=DateTime.Now.Ticks;
                OnLocation (e);
            }
        }

         /// <summary>
         /// Returns the static table itself, so any change a caller makes alters the IDs that
         /// activation accepts.
         /// </summary>
         public Hashtable GetSupportedGPSDevices()
         {
             return supportedGPSDevices;
         }

        /// <summary>
        /// For the Pinpoint ID it gives a default UDP port of 21005 and no Devices list. For the
        /// NMEA ID it gives a default baud rate of 4800 and fills Devices with the machine's serial
        /// port names. An unknown ID, or an exception from GetPortNames, returns a config with null
        /// Devices and DefaultValue and with gpsValueTypes left at its default, BAUD_RATE.
        /// </summary>
        public GPSConfig GetGPSConfigurationData(String id)
        {
            GPSConfig config = new GPSConfig();
            try
            {
                String[] ports = SerialPort.GetPortNames();
                List<String> comPorts = new List<String>();
                switch (id)
                {
                    case "F78881D9-7F9D-44af-A618-4D8895899074":
                        config.DefaultValue = "21005";
                        config.gpsValueTypes = GPSConfigValueTypes.GPSValueTypes.UDP_PORT;
                        break;
                    case "425DF1DA-77E2-4ca4-BA93-D021233A0814":
                    case "AD7A0278-FC44-44b7-9C34-5B86575103AF":
                        config.DefaultValue = "4800";
                        for (int ii = 0; ii < ports.Length; ii++)
                        {
                            comPorts.Add(ports[ii]);
                        }
                        config.Devices = comPorts;
                        config.gpsValueTypes = GPSConfigValueTypes.GPSValueTypes.BAUD_RATE;
                        break;
                }

            }
            catch (Exception e)
            {
                myLog.Error("GPS Configs:", e);
            }
            return config;
        }

       
    }
}
