/*
 * Checks the GIS lookups against the shipped county and road shapefiles, and checks the Mapnik
 * tile cache. A county lookup maps a position, given as numbers or as strings, to a FIPS code,
 * state and name. It returns null when the point lies in no shipped county or a string is not a
 * number, and a code maps back to a centre position. The tile test proves caching by overwriting a
 * cached file and seeing that file returned.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.engine;
using Xunit;

namespace FenteTix.Tests.Part007
{
    // Reads the county and road shapefiles shipped in 007_orgfentetixcmcfgis/data/gis.
    public class GisTests
    {
        [Fact]
        public void CountyIsFoundFromPosition()
        {
            FIPS64Location county = GISTools.LookupFIPS64(39.2, -77.2);
            Assert.Equal("24031", county.code);
            Assert.Equal("MD", county.state);
            Assert.Equal("Montgomery", county.name);
            Assert.Equal("51059", GISTools.LookupFIPS64("38.8", "-77.3").code);
            // A point outside every shipped county and a coordinate that does not parse both give
            // null.
            Assert.Null(GISTools.LookupFIPS64(40.5, -75.0));
            Assert.Null(GISTools.LookupFIPS64("north", "-77.2"));
        }

        [Fact]
        public void CountyCentreIsFoundFromFipsCode()
        {
            var tools = new GISTools();
            Location centre = tools.GetLatLonByFipsCode("24033");
            Assert.Equal(38.75, centre.Latitude1, 6);
            Assert.Equal(-76.8, centre.Longitude1, 6);
            // An unknown code gives a position with latitude 1000, a value no real latitude can
            // take.
            Assert.Equal(1000, tools.GetLatLonByFipsCode("99999").Latitude1);
        }

        [Fact]
        public void NearestRoadIsNamed()
        {
            Assert.Equal("MD 355", new GISTools().GetClosestFeature(new Location(39.08, -77.15)));
        }

        [Fact]
        public void NearestRoadSouthWestOfThePointIsNamed()
        {
            // MD 97 ends south and west of the point, with no road north or east of it.
            Assert.Equal("MD 97", new GISTools().GetClosestFeature(new Location(39.4, -77.0)));
        }

        [Fact]
        public void TileCacheStoresReturnsAndEvictsTiles()
        {
            var engine = MapnikRenderingEngine.GetInstance();
            engine.PurgeCache();
            // The cache file is named by the five GetImage arguments in order, so this call's tile
            // lands at this path.
            string file = Path.Combine(Application.StartupPath, "data", "tilecache", "MapnikBase_5_6_4_64_64.png");
            using (Bitmap rendered = (Bitmap)engine.GetImage(5, 6, 4, 64, 64))
                Assert.Equal(64, rendered.Width);
            Assert.True(File.Exists(file));

            // A second request is served from the cache file, not rendered again.
            using (var marked = new Bitmap(64, 64))
            {
                using (Graphics g = Graphics.FromImage(marked)) g.Clear(Color.Red);
                // Overwriting the cached tile with solid red means a red pixel on the next call
                // can only have come from the file.
                marked.Save(file);
            }
            using (Bitmap cached = (Bitmap)engine.GetImage(5, 6, 4, 64, 64))
                Assert.Equal(Color.Red.ToArgb(), cached.GetPixel(10, 10).ToArgb());

            // Purging deletes the file, so the following request must render again and its pixel
            // is no longer red.
            engine.PurgeCache();
            Assert.False(File.Exists(file));
            using (Bitmap fresh = (Bitmap)engine.GetImage(5, 6, 4, 64, 64))
                Assert.NotEqual(Color.Red.ToArgb(), fresh.GetPixel(10, 10).ToArgb());
        }
    }
}
