// Stand-in for the native Mapnik renderer behind org.fentetix.gis.mapnik.MapnikWrapper: a plain
// renderer that lets MapnikRenderingEngine run: it keeps the map file it is given and renders every
// tile as a plain land-coloured image of the asked size and format.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace org.fentetix.gis.mapnik
{
    public class MapnikWrapper : IDisposable
    {
        private string myMapFile;

        public void InitializeXMLLayer(string baseDirectory, string mapFile)
        {
            myMapFile = mapFile;
        }

        /// <summary>
        /// Unlike Mapnik, draws no layers; map file and bounds go unused.
        /// </summary>
        public void RenderToFile(string fileName, string format, int width, int height,
            double minLatitude, double minLongitude, double maxLatitude, double maxLongitude)
        {
            using (Bitmap image = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.FromArgb(242, 239, 233));
                using (FileStream file = new FileStream(fileName, FileMode.Create))
                    image.Save(file, format == "png" ? ImageFormat.Png : ImageFormat.Jpeg);
            }
        }

        public void Dispose()
        {
        }
    }
}
