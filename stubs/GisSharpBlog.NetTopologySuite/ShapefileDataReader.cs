// Stand-in for GisSharpBlog.NetTopologySuite.IO.Shapefile and ShapefileDataReader (NTS 1.x):
// reads the shapefile through NetTopologySuite.IO.Esri.Shapefile. As in the old reader, column 0
// is the geometry and column i is the dBase field i-1.
using System;
using EsriShapefile = global::NetTopologySuite.IO.Esri.Shapefile;
using global::NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NtsGeometry = global::NetTopologySuite.Geometries.Geometry;

namespace GisSharpBlog.NetTopologySuite.IO
{
    public class Shapefile
    {
        /// <param name="filename">the shapefile's path without the .shp extension</param>
        public static ShapefileDataReader CreateDataReader(string filename, Geometries.GeometryFactory geometryFactory)
        {
            return new ShapefileDataReader(EsriShapefile.OpenRead(filename + ".shp",
                new ShapefileReaderOptions { Factory = geometryFactory }));
        }
    }

    public class ShapefileDataReader
    {
        private readonly ShapefileReader myReader;

        internal ShapefileDataReader(ShapefileReader reader)
        {
            myReader = reader;
        }

        public bool IsClosed { get; private set; }

        public NtsGeometry Geometry
        {
            get { return myReader.Geometry; }
        }

        public bool Read()
        {
            return myReader.Read();
        }

        public string GetString(int i)
        {
            return i == 0 ? myReader.Geometry.AsText() : Convert.ToString(myReader.Fields[i - 1].Value);
        }

        public void Close()
        {
            myReader.Dispose();
            IsClosed = true;
        }
    }
}
