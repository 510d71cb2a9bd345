/*
 * Reads location text from a serial port that is opened at construction with the given port name
 * and baud rate.
 */
using System;
using System.IO.Ports;
using log4net;

namespace org.fentetix.cmcf.gis.gps.NMEA
{
    class NMEAConnection : SocketConnection
    {
        private readonly ILog myLogger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private SerialPort serialPort = null;

        public NMEAConnection(String port,int rate)
        {
            // An open failure is only logged; serialPort is then null or closed, and getSocketData
            // returns an empty string.
            try
            {
                serialPort = new SerialPort(port, rate);
                serialPort.Open();
            }
            catch (Exception e) {
                myLogger.Error("Failure with NMEA Connection",e);
            }
        }

        protected override string getSocketData()
        {
            String register = "";
            if (serialPort != null && serialPort.IsOpen)
            {
                // ReadExisting returns whatever is buffered without waiting, so one sentence may
                // arrive split across two reads.
                register = serialPort.ReadExisting();
            }
            return register;
        }

        public override bool pollSocket()
        {
            int available;

            // True only when bytes are waiting right now; unlike the UDP poll, this never waits.
            available = serialPort.BytesToRead;

            if (available > 0)
            {
                return true;
            }
            return false;
        }

        public override void Dispose()
        {
            if (serialPort != null)
                serialPort.Close();
        }
    }
}
