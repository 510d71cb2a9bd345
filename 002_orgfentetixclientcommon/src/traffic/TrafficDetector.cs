/*
 * Plain data holder for one traffic detector: its identity, type, position and its zones keyed by
 * string. The constructor creates an empty zone dictionary, so Zones is non-null until a caller
 * replaces it through the setter.
 */
using System;
using System.Collections.Generic;

namespace org.fentetix.client.common.traffic
{
	public class TrafficDetector
    {
        private string myID;
        private string myName;
        private string myDescription;
        /// <summary>
        /// Zones are keyed by a string chosen by whoever fills the dictionary; adding a zone here
        /// does not set that zone's TrafficDetector back-reference.
        /// </summary>
        private Dictionary<string, TrafficDetectorZone> myZones;
        private string myType;
        private double myLatitude;
        private double myLongitude;

        public TrafficDetector()
        {
            myZones = new Dictionary<string, TrafficDetectorZone>();
        }

        public string ID
        {
            get { return myID; }
            set { myID = value; }
        }

        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        public string Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }

        public Dictionary<string, TrafficDetectorZone> Zones
        {
            get { return myZones; }
            set { myZones = value; }
        }

        public string Type
        {
            get { return myType; }
            set { myType = value; }
        }

        public double Latitude
        {
            get { return myLatitude; }
            set { myLatitude = value; }
        }

        public double Longitude
        {
            get { return myLongitude; }
            set { myLongitude = value; }
        }

    }
}
