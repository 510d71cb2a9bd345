using System.Collections;
using org.fentetix.cmcf.gis;

namespace org.fentetix.client.common
{
    /// <summary>Finds the GPS receivers this machine can use.</summary>
    public class GPSScanner
    {
        /// <summary>
        /// The supported GPS devices that can be used here (id → name): a network receiver
        /// always, a serial one only when the machine has a serial port.
        /// </summary>
        public Hashtable checkGPSChoices()
        {
            GPSManager gps = GPSManager.getGPSManager();
            Hashtable choices = new Hashtable();
            foreach (DictionaryEntry device in gps.GetSupportedGPSDevices())
            {
                GPSConfig config = gps.GetGPSConfigurationData((string)device.Key);
                if (config.gpsValueTypes != GPSConfigValueTypes.GPSValueTypes.BAUD_RATE
                    || (config.Devices != null && config.Devices.Count > 0))
                {
                    choices.Add(device.Key, device.Value);
                }
            }
            return choices;
        }
    }
}
