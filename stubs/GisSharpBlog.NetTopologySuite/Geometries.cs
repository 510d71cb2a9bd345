// Stand-in for GisSharpBlog.NetTopologySuite.Geometries (NTS 1.x): the old names over NetTopologySuite 2.6.
namespace GisSharpBlog.NetTopologySuite.Geometries
{
    public class Point : global::NetTopologySuite.Geometries.Point
    {
        public Point(double x, double y) : base(x, y) { }
        public Point(double x, double y, double z) : base(x, y, z) { }
    }

    public class GeometryFactory : global::NetTopologySuite.Geometries.GeometryFactory
    {
    }
}
