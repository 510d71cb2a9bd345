/*
 * Holds a device ID, a configuration string and a value string. These mirror the three arguments
 * that GPSManager.ActivateLocalGPSDevice takes.
 */
using System;

namespace org.fentetix.cmcf.gis
{
    public class GPSDevice
    {
        protected String myGPSDeviceGUID;
        protected String myDeviceConfig;
        protected String myDeviceValue;
        /// <summary>
        /// Stores the strings as given, with no checks, and each one can be replaced later through
        /// its property.
        /// </summary>
        public GPSDevice(String deviceId,String deviceConfig,String deviceValue) {
            myGPSDeviceGUID = deviceId;
            myDeviceConfig = deviceConfig;
            myDeviceValue = deviceValue;
        }

        public String GPSDeviceGUID
        {
            get { return myGPSDeviceGUID; }
            set { myGPSDeviceGUID = value; }
        }

       
        public String DeviceConfig
        {
            get { return myDeviceConfig; }
            set { myDeviceConfig = value; }
        }

        public String DeviceValue
        {
            get { return myDeviceValue; }
            set { myDeviceValue = value; }
        }
    }
}
