/*
 * Holds one zone's reading within a traffic detector: direction, number, type, measured speed,
 * status and collection time, plus an internal link back to its detector.
 */
using System;

namespace org.fentetix.client.common.traffic
{
	public class TrafficDetectorZone
    {
        private DateTime myCollectionTime;
        private string myDirection;
        private string myNumber;
        private double mySpeed;
        private TrafficDetector myTrafficDetector;
        private string myType;
        /// <summary>
        /// Speed and Status start at -1 instead of 0, so a zone whose values were never assigned
        /// reads -1 for both.
        /// </summary>
        private int myStatus = -1;

        public TrafficDetectorZone()
        {            
            mySpeed = -1;
        }

        public DateTime CollectionTime
        {
            get { return myCollectionTime; }
            set { myCollectionTime = value; }
        }    


        public string Direction
        {
            get { return myDirection; }
            set { myDirection = value; }
        }

        public string Number
        {
            get { return myNumber; }
            set { myNumber = value; }
        }

        public double Speed
        {
            get { return mySpeed; }
            set { mySpeed = value; }
        }

        public int Status
        {
            get { return myStatus; }
            set { myStatus = value; }
        }

        public string Type
        {
            get { return myType; }
            set { myType = value; }
        }

        /// <summary>
        /// Internal, so only code in this assembly can set or read the owning detector; nothing in
        /// TrafficDetector fills it in automatically.
        /// </summary>
        internal TrafficDetector TrafficDetector
        {
            get { return myTrafficDetector; }
            set { myTrafficDetector = value; }
        }
    }
}
