/*
 * Reads location text from UDP datagrams arriving on a given port and decodes it as ASCII for
 * SocketListener.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using log4net;

namespace org.fentetix.cmcf.gis.gps.NMEA.AirLink
{
    class PinpointSocket : SocketConnection
    {
        private static readonly ILog myLog = LogManager.GetLogger(
                 System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected Socket mySocket;

        public PinpointSocket(int port)
        {
            mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, port);
            // ReuseAddress is set before Bind so the port can be bound even while another socket
            // is using it.
            mySocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);

            mySocket.Bind(endPoint);
        }

        /// <summary>
        /// Both the finalizer and Dispose close the socket; the bool argument doesn't change what
        /// happens.
        /// </summary>
        ~PinpointSocket(){
            Dispose(true);
        }

        public override void Dispose()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool b)
        {
            mySocket.Close();
        }

        /// <summary>
        /// Drains every datagram already queued and appends each one, decoded up to 2048 bytes.
        /// With nothing queued, it returns an empty string at once.
        /// </summary>
        protected override string getSocketData()
        {
            String socketData = "";
            byte[] bytes = new byte[2048];
            int read = 0;
            ASCIIEncoding myEncoding = new ASCIIEncoding();

            while (mySocket.Available > 0)
            {
                read = mySocket.Receive(bytes);
                socketData += myEncoding.GetString(bytes, 0, read);
            }

            return socketData;
        }

        public override bool pollSocket()
        {
            // The timeout is in microseconds, so 2,000,000 waits up to two seconds for data to
            // read.
            return mySocket.Poll(2000000, SelectMode.SelectRead);
        }


    }
}
