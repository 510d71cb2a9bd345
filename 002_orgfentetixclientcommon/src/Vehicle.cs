/*
 * Tracks one vehicle's current and previous position and derives its speed in miles per hour from
 * them. Callers call SavePosition, then set the new Latitude and Longitude, then call UpdateSpeed.
 * The speed is the distance between the saved and current points over the time since SavePosition.
 */
using System;
using org.fentetix.cmcf.gis.engine;

namespace org.fentetix.client.common
{
    public class Vehicle
    {
        private double myLatitude;
        private double myLongitude;
        private string myVehicleID;
        private double myVehicleSpeed;
        private string myVehicleDirection;
        private double myLastLatitude;
        private double myLastLongitude;
        private DateTime myLastUpdate;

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

        public string VehicleID
        {
            get { return myVehicleID; }
            set { myVehicleID = value; }
        }

        public double VehicleSpeed
        {
            get { return myVehicleSpeed; }
            set { myVehicleSpeed = value; }
        }

        public string VehicleDirection
        {
            get { return myVehicleDirection; }
            set { myVehicleDirection = value; }
        }

        public double LastLatitude
        {
            get { return myLastLatitude; }
            set { myLastLatitude = value; }
        }

        public double LastLongitude
        {
            get { return myLastLongitude; }
            set { myLastLongitude = value; }
        }

        public DateTime LastUpdate
        {
            get { return myLastUpdate; }
            set { myLastUpdate = value; }
        }

        /// <summary>
        /// Snapshots the current coordinates as the origin for the next UpdateSpeed and stamps the
        /// time from which its elapsed time is measured.
        /// </summary>
        public void SavePosition()
        {
            myLastUpdate = DateTime.Now;
            myLastLatitude = myLatitude;
            myLastLongitude = myLongitude;
        }

        /// <summary>
        /// Example: 0.5 miles covered in 60,000 ms gives 60 s, which is 1/60 of an hour, so 30 mph.
        /// Floating-point division does not throw, so a zero elapsed time yields Infinity or NaN
        /// rather than an exception; when computeDistance throws, the catch leaves the previous
        /// speed unchanged.
        /// </summary>
        public void UpdateSpeed()
        {
            //calculate the speed
            try
            {                
                //compute the distance in miles                
                double d = Math.Abs(GISTools.computeDistance(myLastLatitude, myLastLongitude,
                                                  myLatitude, myLongitude));

                //compute the elapsed time in milliseconds                
                double elapsedTime = (DateTime.Now - myLastUpdate).TotalMilliseconds;

                //speed = distance / time, here we need t in hrs, d in miles
                myVehicleSpeed =  d / ((elapsedTime / 1000) / (60 * 60));
            }
            catch
            {
                //who cares, do nothing
            }
        }
    }
}
