/*
 * Serves as the base for a location source. Subclasses supply raw text and a readiness check, and
 * getGISData turns that text into a Location through NMEAConverter.
 */
using System;
using System.Net.Sockets;
using log4net;

namespace org.fentetix.cmcf.gis.gps.NMEA
{
   public abstract class SocketConnection : IDisposable
    {
        private static readonly ILog myLog = LogManager.GetLogger(
                 System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns null if unable to convert.
        /// </summary>
        public Location getGISData()
        {
            // Stays null when reading or conversion throws, and the exception is logged rather
            // than passed on to the listener thread.
            Location myLocation = null;
            try
            {
                String gisData = getSocketData();
                myLocation = NMEAConverter.convertNMEA(gisData);
            }
            catch (Exception e)
            {
                myLog.Error("Unable to read GIS Data", e);
            }
            return myLocation;
        }

        protected abstract string getSocketData();
        public abstract bool pollSocket();
        public virtual void Dispose()
        {
        }
    }
}
