/*
 * Plain holder for one map point: a geographic point plus an ID, name, description, creation date
 * and a MaxLine string, each exposed through a get/set property with no checks.
 */
using System;
using GisSharpBlog.NetTopologySuite.Geometries;

namespace org.fentetix.cmcf.gis.engine
{
    public class MapDataPoint
    {
        /// <summary>
        /// MarkerLayer builds this point as (longitude, latitude), so X holds the longitude and Y
        /// the latitude.
        /// </summary>
        private Point myGeoPoint;
        private string myID;
        private string myName;
        private string myDescription;
        private DateTime myCreateDate;
        private string myMaxLine;

        public Point GeoPoint
        {
            get { return myGeoPoint; }
            set { myGeoPoint = value; }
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

        public DateTime CreateDate
        {
            get { return myCreateDate; }
            set { myCreateDate = value; }
        }

        public string MaxLine
        {
            get { return myMaxLine; }
            set { myMaxLine = value; }
        }
    }
}
