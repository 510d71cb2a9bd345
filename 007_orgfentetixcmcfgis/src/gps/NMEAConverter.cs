using System;
using System.Globalization;

namespace org.fentetix.cmcf.gis.gps
{
	/// <summary>
	/// Turns NMEA 0183 GGA and RMC sentences into Location objects. A latitude or longitude of
	/// exactly zero is read as no fix.
	/// </summary>
	class NMEAConverter
	{
		///
		/// <summary>Deal with a line of NMEA 0183 GPS output.
		///  It says "Fix Quality"here, but it's later called "Number of Satellites" in the output, AFAICT</summary>
		///
		/// <returns>       the new position fix, or null if the line holds none</returns>
		///
		/// <param name="nmeaOutput">
		///                    </param>
		///
		public static Location convertNMEA(String nmeaOutput)
		{
			/* Parse the arguments */

			/*  $GPGGA, HHMMSS.SS, Latitude, N, Longitude, E, FS, NoSV, HDOP, msl,  m, Altref, m, DiffAge, DiffStation*cs<CR><LF>
			 *  $GPGGA,130915.298,5412.7153,N,00111.8665,W,1,05,3.5,,M,,M,,*19
			 *
			 *  $GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A
			 *
			 *  Where:
			 *
			 *       RMC          Recommended Minimum sentence C
			 *       123519       Fix taken at 12:35:19 UTC
			 *       A            Status A=active or V=Void.
			 *       4807.038,N   Latitude 48 deg 07.038' N
			 *       01131.000,E  Longitude 11 deg 31.000' E
			 *       022.4        Speed over the ground in knots
			 *       084.4        Track angle in degrees True
			 *       230394       Date - 23rd of March 1994ngs.
			 *       003.1,W      Magnetic Variation*/

            String[] components = nmeaOutput.Split('$');

			Location newLocation = null;

            // One string may hold several sentences. The first GGA with a fix ends the search at
            // once. An RMC fix is kept only until a later sentence gives one, so GGA wins over
            // RMC.
            for (int i = 0; i < components.Length; i++)
            {
                if (components[i].StartsWith("GPGGA"))
                {
                    String lineText = components[i];

                    Location loc = parseGGALine(lineText);

                    if (loc != null)
                    {
                        newLocation = loc;
                        break;
                    }
                }
                else if (components[i].StartsWith("GPRMC"))
                {
                    String lineText = components[i];

                    Location loc = parseRMCLine(lineText);

                    if (loc != null)
                    {
                        newLocation = loc;
                    }
                }
            }
			return newLocation;
		}

		protected static Location parseGGALine(String line)
		{
            String[] components = line.Split(',');

            // Field 0 is the sentence name, so field 7 is the satellite count. int.Parse throws if
            // that field is empty or not a number.
            if (components.Length > 7)
            {
                String latitude = components[2];
                String latDirection = components[3];
                String longitude = components[4];
                String longDirection = components[5];
                String NumOfSats = components[7];

                float lat = parseLatitude(latitude, latDirection);
                float lon = parseLongitude(longitude, longDirection);

                // A position exactly on the equator or the prime meridian is dropped, along with
                // empty fields.
                if (lat != 0.0F && lon != 0.0F)
                {
                    int num = int.Parse(NumOfSats);

                    Location loc = new Location(lon,
                                                        lat,
                                                        num);

                    return loc;
                }
            }

			return null;
		}

		protected static Location parseRMCLine(String line)
		{
			String[] components = line.Split(',');

            /* "2" contains a char saying whether the data is valid or not */

            if (components.Length > 7)
            {
                // The status field at index 2 is not checked, so a void fix is still returned.
                String latitude = components[3];
                String latDirection = components[4];
                String longitude = components[5];
                String longDirection = components[6];

                float lat = parseLatitude(latitude, latDirection);
                float lon = parseLongitude(longitude, longDirection);
                if (
                        (lat != 0.0f)
                        && (lon != 0.0f)
                    )
                {
                    // RMC carries no satellite count, so a fixed value is passed.
                    int thisSatNumber = 2;  /* GGA is better */

                    Location loc = new Location(lon, lat, thisSatNumber);
                    
                    return loc;
                }
            }

			return null;
		}


        protected static float parseLatitude(String nemaLatitude, String direction)
        {
            // Stays 0 for a field of three characters or fewer, or a direction that is not one
            // character; callers treat 0 as no fix.
            float latitude = 0.0f;

            /* ddmmm.mmmmmm
             * 01234567890 */
            /* Aughh! I hate doing this */
            if (nemaLatitude.Length > 3
                && direction.Length == 1)
            {
                // "5412.7153" gives 54 + 12.7153/60 = 54.21192.
                String degrees = nemaLatitude.Substring(0, 2);
                String minutes = nemaLatitude.Substring(2);

                int deg = int.Parse(degrees);
                // m.mmmmmm >=> mm.mmmmm
                float min =  (float)(( float.Parse(minutes, CultureInfo.InvariantCulture)) / 60);

                // Any direction other than "S" counts as north.
                if (direction == "S")
                {
                    latitude = -(deg + min);
                }
                else
                {
                    latitude = deg + min;
                }
            }

            return latitude;
        }


        protected static float parseLongitude(String nemaLongitude, String direction)
        {
            float longitude = 0.0f;

            /* dddmm.mmmmmm
             * 01234567890 */
            if (nemaLongitude.Length > 3
                && direction.Length == 1)
            {
                // "00111.8665" with "W" gives -(1 + 11.8665/60) = -1.197775.
                String degrees = nemaLongitude.Substring(0, 3);
                String minutes = nemaLongitude.Substring(3);

                int deg = int.Parse(degrees);
                // m.mmmmmm >=> mm.mmmmm
                float min = (float)(( float.Parse(minutes, CultureInfo.InvariantCulture)) / 60);

                // Any direction other than "W" counts as east.
                if (direction == "W")
                {
                    longitude = -(deg + min);
                }
                else
                {
                    longitude = deg + min;
                }
            }

            return longitude;
        }

	}
}
