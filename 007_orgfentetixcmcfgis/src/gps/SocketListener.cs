/*
 * Polls a SocketConnection on its own background thread every two seconds and raises Location for
 * each non-null position, so subscribers run on that thread.
 */
using System.Threading;
using org.fentetix.cmcf.gis.gps.NMEA;

namespace org.fentetix.cmcf.gis.gps
{
    /// <summary>
    /// Listens to a port for NMEA data.
    /// </summary>
    public class SocketListener
    {
        protected bool myIsRunning = true;
        private SocketConnection mySocket;
        public event LocationEventHandler Location;
        private Thread myThread;

        public SocketListener(SocketConnection socket)
        {
            // The thread starts before mySocket is assigned, and getLocation checks for null, so
            // an early pass does nothing. As a background thread, it doesn't keep the process
            // alive.
            myThread = new Thread(new ThreadStart(getData));
            myThread.IsBackground = true;
            myThread.Start();
            mySocket = socket;
        }


        protected virtual void OnLocation(LocationUpdateEventArgs e)
        {
            if (Location != null)
            {
                Location(this, e);
            }
        }

        protected void getData()
        {
            while (myIsRunning)
            {
                getLocation();
                Thread.Sleep(2000);
            }
        }


        public bool pollSocket()
        {
            return mySocket.pollSocket();
        }

        /// <summary>
        /// The loop notices the cleared flag only after its current two-second sleep, while the
        /// connection is disposed at once.
        /// </summary>
        public void stopListener()
        {
            myIsRunning = false;
            mySocket.Dispose();
        }

        protected void getLocation()
        {
            if (mySocket != null)
            {
                Location location = mySocket.getGISData();
                if (location != null)
                {
                    LocationUpdateEventArgs e = new LocationUpdateEventArgs(location);
                    OnLocation(e);
                }
            }
        }
    }
}
