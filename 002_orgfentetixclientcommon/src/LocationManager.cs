/*
 * Provides one shared location service that turns GPS fixes into bearing-annotated events and
 * answers where the user is. After ActivateGPS hooks LocationUpdate to the GPS manager, each fix
 * gets a bearing from the previous fix, is stored as the last known location, and is passed
 * through OnLocation to every Location subscriber. GetUsersCurrentLocation returns that stored fix
 * while it is fresh and accurate. Otherwise it returns coordinates derived from the session's
 * current location id, through its FIPS code or its state. Region lookups map coordinates to a
 * location id.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;

using org.fentetix.cmcf.cmm;

using org.fentetix.cmcf.gis.gps;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.engine;
using Location = org.fentetix.cmcf.gis.engine.Location;

using log4net;

namespace org.fentetix.client.common
{
    public class LocationManager
    {
        new private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set on the first GetInstance call and returned by every later one, so all callers share
        /// one GPS subscription and one last fix.
        /// </summary>
        private static LocationManager myInstance = null;
        private double myBearing = 0.0;
        private GPSManager myGPS = null;

        /// <summary>
        /// Previous fix, null until the first one arrives; it is the origin of the next bearing and
        /// the answer of GetUsersCurrentLocation while isAccurate holds.
        /// </summary>
        private Location myLastKnownGPSLocation = null;

        public static LocationManager GetInstance()
        {
            if (LocationManager.myInstance == null)
            {
                LocationManager.myInstance =  new LocationManager();
            }

            return LocationManager.myInstance;
        }
        protected LocationManager()
        {
            myGPS = GPSManager.getGPSManager();
        }

        /// <summary>
        /// Each string that Double.TryParse rejects is logged on its own, and the lookup runs only
        /// if both parse; ("38.9", "abc") logs the longitude error and returns "".
        /// </summary>
        public String GetRegionByCoordinates(String sLat, String sLong)
        {
            double lat = 0.0;
            double longit = 0.0;
            
            bool isLatConvertible = Double.TryParse(sLat, out lat);
            bool isLonConvertible = Double.TryParse(sLong, out longit);
            
            if (!isLatConvertible)
            {
                myLog.Error("[GetRegionByCoordinates] Cannot convert string latitude '" + sLat + "' to double. ");
            }
            if (!isLonConvertible)
            {
                myLog.Error("[GetRegionByCoordinates] Cannot convert string longitude '" + sLong + "' to double. ");
            }

            String region = "";

            if (isLatConvertible && isLonConvertible )
            {
                region = GetRegionByCoordinates(lat, longit);
            }

            return region;
        }

        /// <summary>
        /// Chains two lookups, coordinates to a FIPS64 location and that to a SearchAPI location
        /// whose locationId is returned; a null at either step is logged at debug level and yields
        /// "".
        /// </summary>
        public String GetRegionByCoordinates(double dLat, double dLong)
        {
            String region = "";

            FIPS64Location fipsLocation = GISTools.LookupFIPS64(dLat, dLong);
            if (fipsLocation != null)
            {
                org.fentetix.client.ws.SearchAPI.Location cllocation;
                cllocation = CommonTasksManager.GetSearchAPILocationByFIPS64Location(fipsLocation);
                if (cllocation != null)
                {
                    region = cllocation.locationId;
                }
                else
                {
                    myLog.Debug("[LocationManager.GetRegionByCoordinates] SearchAPI_Location is null. Can't determine location. " +
                                            "Latitude=" + dLat + ", Longitude=" + dLong);
                }

            }
            else
            {
                myLog.Debug("[LocationManager.GetRegionByCoordinates] fipsLocation is null. Can't determine location. " +
                                              "Latitude=" + dLat + ", Longitude=" + dLong);
            }

            return region;
        }
 
        public event LocationEventHandler Location;
        protected virtual void OnLocation(LocationUpdateEventArgs e)
        {
            try
            {
                if (Location != null)
                {
                    Delegate[] handlers = Location.GetInvocationList();

                    // We want ALL subscribers to receive the notification.
                    // So instead of propagating all the possible exception,
                    // we will inspect each exception seperately and fire the
                    // notification to all subscribers
                    foreach (LocationEventHandler handler in handlers)
                    {
                        try
                        {
                            //  If the subscriber is a GUI object, we want
                            // to ensure that it is not invoked from a different
                            // thread
                            if (handler.Target is Control)
                            {
                                Control subscriber = handler.Target as Control;
                                // We cannot invoke controls that are in the
                                // process of being destroyed or created.
                                // Or controls that have been disposed.
                                if (subscriber.IsHandleCreated)
                                {
                                    // A control without a handle is skipped and not notified. One
                                    // needing a cross-thread call gets the handler queued by
                                    // BeginInvoke, which does not wait for it to run; otherwise
                                    // execution falls through to the direct call.
                                    if (subscriber != null
                                         && !subscriber.IsDisposed
                                         && subscriber.InvokeRequired)
                                    {
                                        subscriber.BeginInvoke(
                                            handler,
                                            new object[] { this, e });
                                        continue;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            handler(this, e); // invoke only if no invoke is required
                        }
                        catch (Exception ex)
                        {
                            myLog.Error("FirePointerMoveEvent delegate failed.", ex);
                        }
                    }
                }

            }
            catch
            {
            }

        }


        /// <summary>
        /// The bearing must be computed before the stored fix is replaced, since it needs the
        /// previous one; the first fix has no predecessor and gets no bearing here.
        /// </summary>
        protected void LocationUpdate(Object sender, LocationUpdateEventArgs e)
        {
            
            if (myLastKnownGPSLocation != null)
            {          
                // Great-circle initial bearing from the new fix to the previous one, with the
                // longitude difference taken as previous minus new; the result is radians in (-π,
                // π].
                myBearing = Math.Atan2(Math.Sin(ConvertToRadians(myLastKnownGPSLocation.Longitude1-e.Location.getLontitude()))*Math.Cos(ConvertToRadians(myLastKnownGPSLocation.Latitude1)), Math.Cos(ConvertToRadians(e.Location.getLatitude()))*Math.Sin(ConvertToRadians(myLastKnownGPSLocation.Latitude1)) - Math.Sin(ConvertToRadians(e.Location.getLatitude()))*Math.Cos(ConvertToRadians(myLastKnownGPSLocation.Latitude1))*Math.Cos(ConvertToRadians(myLastKnownGPSLocation.Longitude1-e.Location.getLontitude())));
                myBearing = (myBearing*180.0)/Math.PI;
                // Adding 180° turns it into the direction from the previous fix to the new one,
                // the direction of travel, and the modulo keeps it in [0, 360). Due north from
                // (0,0) to (1,0): atan2 gives 180°, plus 180 is 360, and 360 mod 360 is 0.
                myBearing = (myBearing + 180.0) % 360.0;

                e.Location.Bearing = myBearing;
            }         

            // A new object is stored instead of e.Location, copying latitude, longitude and
            // accuracy; Time is the local clock at receipt, which isAccurate measures freshness
            // against.
            myLastKnownGPSLocation = new Location();
            myLastKnownGPSLocation.Latitude1 = e.Location.getLatitude();
            myLastKnownGPSLocation.Longitude1 = e.Location.getLontitude();
            myLastKnownGPSLocation.Accuracy = e.Location.getAccuracy();
            myLastKnownGPSLocation.Time = DateTime.Now;


            OnLocation(e);



        }

        private double ConvertToRadians(double degrees)
        {
            return (degrees * (Math.PI / 180.0));
        }

        public void ActivateGPS(string GPSDeviceGUID, string DeviceConfig, string DeviceValue)
        {
            myGPS.ActivateLocalGPSDevice(GPSDeviceGUID, DeviceConfig, DeviceValue);

            myGPS.Location += new LocationEventHandler(LocationUpdate);

        }

        public void stopGPS()
        {                         
            // A newly built delegate still removes the one added in ActivateGPS, since delegate
            // equality compares target and method.
            myGPS.Location -= new LocationEventHandler(LocationUpdate);
            myGPS.stopGPS();
        }

        public bool isGPSActive()
        {
            return myGPS.IsGPSActive;
        }

        public GPSConnectionStrength getGPSSignalStrength()
        {
            return myGPS.GPSConnectionStrength;
        }

        /// <summary>
        /// Returns the stored fix itself when one is present and isAccurate passes. Otherwise the
        /// session location's FIPS code is turned into coordinates, with a coordinate of 1000.0
        /// counting as a failed lookup; that failure, or an empty FIPS code, falls back to the
        /// state-based value.
        /// </summary>
        public Location GetUsersCurrentLocation()
        {           
            if (myLastKnownGPSLocation == null || !isAccurate())
            {
                GISTools gisT = new GISTools();
                string FIPSCode = GetFIPSCode();
                if (FIPSCode != string.Empty)
                {
                    Location location = gisT.GetLatLonByFipsCode(FIPSCode);
                    if (location.Latitude1 == 1000.0 || location.Longitude1 == 1000.0)
                    {
                        location = getLocationForCurrentLocationID();
                    }
                    return location;
                }
                else
                {
                    return getLocationForCurrentLocationID();
                }
            }            
            
            return myLastKnownGPSLocation;
        }

        protected Location getLocationForCurrentLocationID()
        {
            // Kept when the session location is unknown or its stateId is neither "VA" nor "MD";
            // each of those two replaces it with its own fixed coordinate.
            Location location = new Location(38.883333, -77.033333);

            string currentLocationId = (string)Session.GetInstance().Get(Session.CURRENT_LOCATION_ID);
            org.fentetix.client.ws.SearchAPI.Location locInfo = getLocation(currentLocationId);
            if (locInfo != null)
            {
                string state = locInfo.stateId;
                switch (state)
                {
                    case "VA":
                    {
                        location = new Location(37.484167, -78.552222);
                        break;
                    }

                    case "MD":
                    {
                        location = new Location(39.484722, -77.3675);
                        break;
                    }
                }
 
            }

            return location;
        }

        /// <summary>
        /// Requires a stored fix, which GetUsersCurrentLocation checks first. True only if Accuracy
        /// exceeds 2, the fix was stored within the last 30 seconds and its latitude is not 1000.0;
        /// a fix stored 31 seconds ago fails.
        /// </summary>
        protected bool isAccurate()
        {            
            DateTime currentDateTime = DateTime.Now;
            currentDateTime = currentDateTime.AddSeconds(-30);
            return myLastKnownGPSLocation.Accuracy > 2 && myLastKnownGPSLocation.Time.CompareTo(currentDateTime) > -1 && myLastKnownGPSLocation.Latitude1 != 1000.0;
        }

        /// <summary>
        /// Never null: an empty string comes back when the current location is not in the session
        /// table or has no fipsCode, and GetUsersCurrentLocation branches on that.
        /// </summary>
        public string GetFIPSCode() 
        {
            return FindFIPSCodeInLocationsList((String)Session.GetInstance().Get(Session.CURRENT_LOCATION_ID));            
        }
        
        private string FindFIPSCodeInLocationsList(string currentLocationID)
        {

            org.fentetix.client.ws.SearchAPI.Location currentLocation = getLocation(currentLocationID);
            if ((currentLocation != null) && (currentLocation.fipsCode != null))
                return currentLocation.fipsCode;
            else
                return String.Empty;
        }

        /// <summary>
        /// ALL_LOCATIONS must hold a Hashtable of SearchAPI locations keyed by id. Null is returned
        /// when the table is absent or lacks the id; with the table present, a null id makes the
        /// Hashtable indexer throw ArgumentNullException.
        /// </summary>
        protected org.fentetix.client.ws.SearchAPI.Location getLocation(string currentLocationID)
        {
            Hashtable locationsHashtable = (Hashtable)Session.GetInstance().Get(Session.ALL_LOCATIONS);
            if (locationsHashtable == null)
            {
                return null;
            }

            return (org.fentetix.client.ws.SearchAPI.Location)locationsHashtable[currentLocationID];
        }

        public Hashtable GetSupportedGPSDevices()
        { 
            return myGPS.GetSupportedGPSDevices();
        }

        public GPSConfig GetGPSDeviceConfig(string id)
        {
            return myGPS.GetGPSConfigurationData(id);
        }
    }
}
