/*
 * Geographic lookups over shapefiles in the application's data\gis folder: the road nearest a
 * lon/lat point, the centre of a county found by FIPS code, the county (and for DC, the quadrant)
 * containing a point, tile corners from tile keys, and great-circle distance in miles. The road
 * and county-centre methods open a SharpMap ShapeFile and close it within the call. The FIPS
 * lookups stream features through a NetTopologySuite ShapefileDataReader and test polygon
 * containment. Only the static logger is shared between calls, and files are reopened on each
 * call.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using SharpMap.Geometries;
using SharpMap.Data;
using SharpMap.Data.Providers;
using SharpMap.CoordinateSystems.Transformations;
using SharpMap.CoordinateSystems;
using log4net;
using GisSharpBlog.NetTopologySuite.IO;
using NtsPoint = GisSharpBlog.NetTopologySuite.Geometries.Point;
using GeometryFactory = GisSharpBlog.NetTopologySuite.Geometries.GeometryFactory;

namespace org.fentetix.cmcf.gis.engine
{
    public class GISTools
    {

        /// <summary>
        /// Logger named after GISTools; the FIPS lookups write parse and read failures here.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(
                 System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Returns the ROADNAMESH value of the road with the segment nearest the point, or null
        /// when no line feature lies in the search box.
        /// </summary>
        public string GetClosestFeature(Location currentLocation)
        {
            //Setup coordinate systems 
            CoordinateSystemFactory cFac = new CoordinateSystemFactory();
            // WGS 84 ellipsoid and a geographic system with longitude first, matching the order
            // passed to Transform below.
            IEllipsoid egs84 = cFac.CreateFlattenedSphere("WGS 84", 6378137, 298.257223563, LinearUnit.Metre);
            IHorizontalDatum hd84 = cFac.CreateHorizontalDatum("WGS_1984", DatumType.HD_Geocentric, egs84, null);
            IGeographicCoordinateSystem gcsLatLon = cFac.CreateGeographicCoordinateSystem("WGS 84", AngularUnit.Degrees, hd84, PrimeMeridian.Greenwich, new AxisInfo("Lon", AxisOrientationEnum.East), new AxisInfo("Lat", AxisOrientationEnum.North));

            //Loda a Shape file and get features
            ShapeFile roadLayer = new ShapeFile(Application.StartupPath + "\\data\\gis\\street_Merge.shp", true);

            // Create a transformation
            CoordinateTransformationFactory ctFac = new CoordinateTransformationFactory();
            // Maps degrees into the coordinate system the road shapefile declares, so the
            // distances below are in that layer's units.
            ICoordinateTransformation transformation = ctFac.CreateFromCoordinateSystems(gcsLatLon, roadLayer.CoordinateSystem);
            IMathTransform coordTransform = transformation.MathTransform;

            // Transform the coordinate to the layer's coordinate system
            double[] p = coordTransform.Transform(new double[] { currentLocation.Longitude1, currentLocation.Latitude1 });

            // Create a box extending one unit around the poi. This will be used to select all roads that are close to the POI. We do not want all roads in a whole layer.
            BoundingBox bbox = new BoundingBox(p[0] - 1, p[1] - 1, p[0] + 1, p[1] + 1);

            //Query the data 
            roadLayer.Open();
            double prevDist, currDist, dist, dScalar, dPreScalar, dPostScalar, dx;

            // Only features found in the box one layer unit either side of the point are
            // considered, so a point farther than that from every road yields null.
            Collection<uint> InViewCollection = roadLayer.GetObjectIDsInView(bbox);
            bool flag = false;
            // Sentinel larger than any expected distance; flag records whether any segment beat
            // it, since minIndex otherwise keeps its starting value of 1.
            currDist = 9999999;
            Geometry selectedRoad;

            Point poI = new Point(p[0], p[1]);
            uint minIndex = 1;
            foreach (uint OID in InViewCollection)
            {
                selectedRoad = roadLayer.GetGeometryByID(OID);
                Collection<LineString> lineStrings;
                if (selectedRoad is LineString)
                {
                    lineStrings = new Collection<LineString>();
                    lineStrings.Add((LineString)selectedRoad);
                }
                else if (selectedRoad is MultiLineString)
                {
                    lineStrings = ((MultiLineString)selectedRoad).LineStrings;
                }
                else
                {
                    // Features of any other geometry type are skipped.
                    continue;
                }
                    prevDist = 99999;

                    foreach (LineString line in lineStrings)
                    {
                        //Taking each segment at a time from a road(defined by line) and finding the distance between it and the POI
                        for (int ii = 0; ii < line.NumPoints - 1; ii++)
                        {
                            // Point-to-segment distance: v is the segment start, w becomes the
                            // segment vector and p the point relative to v.
                            double v_x = line.Point(ii).X;
                            double v_y = line.Point(ii).Y;
                            double w_x = line.Point(ii + 1).X;
                            double w_y = line.Point(ii + 1).Y;

                            double p_x = poI.X;
                            double p_y = poI.Y;

                            w_x -= v_x;
                            w_y -= v_y;
                            p_x -= v_x;
                            p_y -= v_y;

                            dPreScalar = p_x * w_x + p_y * w_y;
                            // A non-positive dot product means the point projects before the
                            // start, so dScalar stays 0 and dx becomes the squared distance to v.
                            if (dPreScalar <= 0)
                            {
                                dScalar = 0;
                            }
                            else
                            {
                                // p now runs from the point to the segment end; a non-positive dot
                                // product means the point projects past the end, giving the
                                // squared distance to that end.
                                p_x = w_x - p_x;
                                p_y = w_y - p_y;
                                dPostScalar = p_x * w_x + p_y * w_y;

                                if (dPostScalar <= 0)
                                {
                                    dScalar = 0;
                                }
                                else
                                {
                                    // Inside the segment the squared projection length is
                                    // subtracted, leaving the squared perpendicular distance.
                                    // Example: segment (0,0)-(10,0) and point (3,4) give pre 30, p
                                    // becomes (7,-4), post 70, dScalar 4900/100=49, dx
                                    // 49+16-49=16, dist 4.
                                    dScalar = (dPostScalar * dPostScalar) / (w_x * w_x + w_y * w_y);
                                }
                            }
                            dx = p_x * p_x + p_y * p_y - dScalar;
                            // Rounding can make the subtraction slightly negative; clamping keeps
                            // Sqrt from returning NaN.
                            if (dx < 0)
                                dx = 0;
                            dist = Math.Sqrt(dx);
                            // Strict less-than keeps the first feature found when two are equally
                            // close.
                            if (dist < currDist)
                            {
                                minIndex = OID;
                                flag = true;
                                currDist = dist;
                            }
                            if (dist < prevDist)
                            {
                                prevDist = dist;
                            }
                        }
                    }
             }
            String result = null;
            // The road name is read from the winning feature's ROADNAMESH attribute while the
            // layer is still open.
            if (flag == true)
            {
                //get Name of the road having minimum distance from the POI
                result = (String)roadLayer.GetFeature(minIndex)["ROADNAMESH"];
            }
            roadLayer.Close();
            return result;
        }

        /// <summary>
        /// Scans the county layer in feature order and returns the bounding-box centre of the first
        /// feature whose FIPSSTCO text equals the code; with no match the returned Location is a
        /// fresh default one.
        /// </summary>
        public Location GetLatLonByFipsCode(String presenceFIPSCode)
        {
            //Setup coordinate systems 
            CoordinateSystemFactory cFac = new CoordinateSystemFactory();
            IEllipsoid egs84 = cFac.CreateFlattenedSphere("WGS 84", 6378137, 298.257223563, LinearUnit.Metre);
            IHorizontalDatum hd84 = cFac.CreateHorizontalDatum("WGS_1984", DatumType.HD_Geocentric, egs84, null);
            IGeographicCoordinateSystem gcsLatLon = cFac.CreateGeographicCoordinateSystem("WGS 84", AngularUnit.Degrees, hd84, PrimeMeridian.Greenwich, new AxisInfo("Lon", AxisOrientationEnum.East), new AxisInfo("Lat", AxisOrientationEnum.North));

            //Loda a Shape file and get features
            ShapeFile countyLayer = new ShapeFile(Application.StartupPath + "\\data\\gis\\MD_VA_DC_County.shp", true);

            // Create a transformation
            CoordinateTransformationFactory ctFac = new CoordinateTransformationFactory();

            countyLayer.Open();

            int noOfCounty = countyLayer.GetFeatureCount();
            FeatureDataRow featureRow;
            Location locationObj = new Location();
            for (int jj = 0; jj < noOfCounty; jj++)
            {
                featureRow = countyLayer.GetFeature((uint)jj);
                String FIPSSTCO = featureRow["FIPSSTCO"].ToString();
                if (presenceFIPSCode == FIPSSTCO)
                {
                    // The centre is in the county layer's own coordinates, as no transformation is
                    // applied here.
                    locationObj = FindCenterOfBoundingBox(featureRow.Geometry.GetBoundingBox());
                    break;
                }
            }
            countyLayer.Close();

            return locationObj;
        }

        /// <summary>
        /// Midpoint of the box corners, e.g. TopLeft (-77.1, 39.0) and BottomRight (-76.9, 38.8)
        /// give longitude -77.0 and latitude 38.9.
        /// </summary>
        private Location FindCenterOfBoundingBox(BoundingBox bb)
        {
            Location locationObj = new Location();
            Point topLeft = bb.TopLeft;
            Point bottomRight = bb.BottomRight;
            locationObj.Longitude1 = (double)((topLeft.X + bottomRight.X) / 2);
            locationObj.Latitude1 = (double)((topLeft.Y + bottomRight.Y) / 2);
            return locationObj;
        }

        //from the tileKeys, get Lat/Long
        public static Location GetLocationFromTileKey(int x, int y, int zoom)
        {
            Location locationObj = new Location();
            // 360 / sqrt(4^zoom) equals 360 / 2^zoom degrees. Example: zoom 2 gives 90, and x=1,
            // y=1 give Latitude1 90, Longitude1 -90, Latitude2 0, Longitude2 0.
            double TILE_WIDTH = 360 / Math.Sqrt(Math.Pow(4, zoom));
            locationObj.Latitude1 = 180 - (y * TILE_WIDTH);
            locationObj.Longitude1 = -180 + (x * TILE_WIDTH);
            locationObj.Latitude2 = locationObj.Latitude1 - TILE_WIDTH;
            locationObj.Longitude2 = locationObj.Longitude1 + TILE_WIDTH;

            return locationObj;
        }


        // Compute the great circle distance (in miles) between
        // any two spots on the earth's surface.

        // The inputs to computeDistance are in degrees, which will
        // be passed in as arguments for lat1, long1, lat2, and long2.
        // To have it make computations in radians, we multiply by the
        // number of radians in a degree (0.017453293)

        public static double computeDistance(double lat1, double lon1,
            double lat2, double lon2)
        {

            lat2 = lat2 * .017453293;
            lon2 = lon2 * .017453293;
            lat1 = lat1 * .017453293;
            lon1 = lon1 * .017453293;
            // Get the differences of latitude and longitude.

            double dlon = lon2 - lon1;
            double dlat = lat2 - lat1;

            // Haversine formula. Example: from (0,0) to (0,1), c is about 0.0174533 radians and
            // the result about 69.06 miles.
            var a = Math.Sin(dlat / 2) * Math.Sin(dlat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dlon / 2) * Math.Sin(dlon / 2);
            var c = 2 * Math.Asin(Math.Sqrt(a));

            //miles
            var r = 3957.116221255438;

            return c * r;
        }

        /// <summary>
        /// Parses both strings with double.TryParse under the current culture, logs each one that
        /// fails, and calls the numeric overload only when both succeed; otherwise returns null.
        /// </summary>
        public static FIPS64Location LookupFIPS64(string sLat, string sLong)
        {
            double lat = 0;
            double longitude = 0;

            bool latFlag = double.TryParse(sLat, out lat);
            bool longFlag = double.TryParse(sLong, out longitude);

            if (!latFlag)
            {
                myLog.Error("[LookupFIPS64] Cannot convert string latitude '" + sLat + "' to double. ");
            }
            if (!longFlag)
            {
                myLog.Error("[LookupFIPS64] Cannot convert string longitude '" + sLong + "' to double. ");
            }

            FIPS64Location location = null;
            if (latFlag && longFlag)
            {
                location = LookupFIPS64(lat, longitude);
            }

            return location;
        }



        /**
         * @param lat the latitude, decimal degrees.
         * @param longitude the longitude, decimal degrees.
         * @return FIPS5-4 location (future) or null 
         */
        public static FIPS64Location LookupFIPS64(double lat, double longitude)
        {

            // X is longitude and Y latitude; the point is compared directly with the shapefile's
            // coordinates without any transformation.
            NtsPoint wgs84pt = new NtsPoint(longitude, lat);
            GeometryFactory gfact = new GeometryFactory();

            ShapefileDataReader reader = null;

            try
            {
                reader = Shapefile.CreateDataReader(Application.StartupPath + "\\data\\gis\\MD_VA_DC_County", gfact);

                // Features are tested in file order and the first polygon containing the point
                // wins; with no match, null is returned after the loop.
                while (reader.Read())
                {
                    if (reader.Geometry.Contains(wgs84pt))
                    {
                        FIPS64Location location = new FIPS64Location();
                        // Attribute columns are read by position: 1 gives the code, 2 the state
                        // and 3 the name.
                        location.code = reader.GetString(1);
                        location.name = reader.GetString(3);
                        location.state = reader.GetString(2);

                        if (location.code == "11001") // DC
                        {
                            // The quadrant is filled only for DC's code, from a second shapefile;
                            // for other counties it keeps its default.
                            location.quandrant = LookupDCQuadrant(lat, longitude);
                        }

                        return location;
                    }
                }
            }
            catch (Exception e)
            {
                // Any read or geometry error is logged and turned into a null result, the same
                // value as no match, so callers cannot tell the two apart.
                myLog.Error("FIPS 6-4 Lookup failed", e);
                return null;

            }
            finally
            {
                // The finally block closes the reader on every path, including the early return
                // from inside the loop.
                if (reader !=null && !reader.IsClosed)
                    reader.Close();
            }
            return null;
        }

        /// <summary>
        /// Same scan as the county lookup over the DC quadrant shapefile, returning column 6 of the
        /// first polygon containing the point, or null on no match or error.
        /// </summary>
        private static String LookupDCQuadrant(double lat, double longitude)
        {
            NtsPoint wgs84pt = new NtsPoint(longitude, lat);
            GeometryFactory gfact = new GeometryFactory();

            ShapefileDataReader reader = null;

            try
            {
                reader = Shapefile.CreateDataReader(Application.StartupPath + "\\data\\gis\\DCQuadnew", gfact);

                while (reader.Read())
                {
                    if (reader.Geometry.Contains(wgs84pt))
                    {
                        return reader.GetString(6);
                    }
                }
            }
            catch (Exception e)
            {

                myLog.Error("DC Quandrant Lookup failed", e);
                return null;

            }
            finally
            {
                if (reader !=null &&! reader.IsClosed)
                    reader.Close();
            }
            return null;

        }

    }
}
