/*
 * Tells whether a device setting is a baud rate, UDP port or COM port.
 */
namespace org.fentetix.cmcf.gis
{
    public class GPSConfigValueTypes
    {
        public enum GPSValueTypes
        {
            BAUD_RATE=0,UDP_PORT,COM_PORT
        }

      
   }
}
