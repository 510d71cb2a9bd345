/*
 * Wraps one Location for the Location events of SocketListener and GPSManager; the wrapped
 * Location cannot be replaced after construction.
 */
using System;

namespace org.fentetix.cmcf.gis.gps
{
    public class LocationUpdateEventArgs : EventArgs
    {
        private Location myLocation;

        public Location Location
        {
            get { return myLocation; }
        }

        public LocationUpdateEventArgs(Location location)
        {
            myLocation = location;
        }
    }
}
