/*
 * Renders a small map around a coordinate with the Mapnik engine into a temporary PNG, then loads
 * it as an in-memory bitmap and deletes the file.
 */
using System;
using System.IO;

using org.fentetix.cmcf.gis.engine;
using System.Drawing;
using org.fentetix.client.gui;

namespace org.fentetix.client.incidents {
    class IncidentGISManager {
        public IncidentGISManager() {
        }

        public Image GetMiniMapImage(double latitude, double longitude, int width, int height) {
            Image retval;

            Location loc = new Location();
            // The box reaches 0.004 degrees each way; latitude 50.0 gives 49.996 to 50.004.
            loc.Latitude1 = latitude - 0.004;
            loc.Longitude1 = longitude - 0.004;
            loc.Latitude2 = latitude + 0.004;
            loc.Longitude2 = longitude + 0.004;

            string tempFile = Utils.GetTempDir() + "\\" + Guid.NewGuid().ToString() + ".png";
            MapnikRenderingEngine.GetInstance().RenderMapnik(tempFile, loc, width, height);

            FileStream fs = new FileStream(tempFile, FileMode.Open);
            using (Image img = Image.FromStream(fs)) {
                // Copying into a new Bitmap separates the result from the stream, so the file can
                // then be closed and deleted.
                retval = new Bitmap(img);
            }
            fs.Close();
            File.Delete(tempFile);

            return retval;
        }
    }
}
