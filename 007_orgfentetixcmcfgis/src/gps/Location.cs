/*
 * Holds one position fix: longitude and latitude in decimal degrees and accuracy in meters, all
 * fixed at construction, plus a bearing and an ID that can be set afterwards.
 */
using System;

namespace org.fentetix.cmcf.gis.gps
{
    public class Location
    {
      
        /** Decimal degrees**/
        private double myLongitude;
        /** Decimal degrees**/
        private double myLatitude;
        /** In meters **/
        private int myAccuracy;
        private double myBearing;
        private string myId;

        public double Bearing
        {
            get { return myBearing; }
            set { myBearing = value; }
        }

   
        public string Id
        {
            get { return myId; }
            set { myId = value; }
        }

        /// <summary>
        /// Takes longitude first, then latitude.
        /// </summary>
        public Location(double longitude, double latitude, int accuracy)
        {
            myLongitude = longitude;
            myLatitude = latitude;
            myAccuracy = accuracy;
        }

        public double getLontitude()
        {
            return myLongitude;
        }

        public double getLatitude()
        {
            return myLatitude;
        }


        public int getAccuracy()
        {
            return myAccuracy;
        }

    }
}
