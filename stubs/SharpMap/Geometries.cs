// Stand-in for SharpMap.Geometries (SharpMap 0.9): the geometry types GISTools reads, each holding
// a NetTopologySuite 2.6 geometry.
using System.Collections.ObjectModel;
using Nts = NetTopologySuite.Geometries;

namespace SharpMap.Geometries
{
    public class Geometry
    {
        internal readonly Nts.Geometry myGeometry;

        internal Geometry(Nts.Geometry geometry)
        {
            myGeometry = geometry;
        }

        internal static Geometry From(Nts.Geometry geometry)
        {
            if (geometry is Nts.LineString)
                return new LineString((Nts.LineString)geometry);
            if (geometry is Nts.MultiLineString)
                return new MultiLineString((Nts.MultiLineString)geometry);
            return new Geometry(geometry);
        }

        public BoundingBox GetBoundingBox()
        {
            Nts.Envelope e = myGeometry.EnvelopeInternal;
            return new BoundingBox(e.MinX, e.MinY, e.MaxX, e.MaxY);
        }
    }

    public class Point : Geometry
    {
        public Point(double x, double y) : base(new Nts.Point(x, y)) { }

        public double X { get { return ((Nts.Point)myGeometry).X; } }
        public double Y { get { return ((Nts.Point)myGeometry).Y; } }
    }

    public class LineString : Geometry
    {
        internal LineString(Nts.LineString line) : base(line) { }

        public int NumPoints { get { return ((Nts.LineString)myGeometry).NumPoints; } }

        public Point Point(int n)
        {
            Nts.Coordinate c = ((Nts.LineString)myGeometry).GetCoordinateN(n);
            return new Point(c.X, c.Y);
        }
    }

    public class MultiLineString : Geometry
    {
        internal MultiLineString(Nts.MultiLineString lines) : base(lines) { }

        /// <summary>
        /// Each read builds a new collection of new wrappers, so adding to or removing from it
        /// leaves the geometry unchanged, unlike SharpMap, which exposes its stored list.
        /// </summary>
        public Collection<LineString> LineStrings
        {
            get
            {
                Collection<LineString> lines = new Collection<LineString>();
                foreach (Nts.Geometry line in (Nts.MultiLineString)myGeometry)
                    lines.Add(new LineString((Nts.LineString)line));
                return lines;
            }
        }
    }

    public class BoundingBox
    {
        public BoundingBox(double minX, double minY, double maxX, double maxY)
        {
            Envelope = new Nts.Envelope(minX, maxX, minY, maxY);
        }

        internal Nts.Envelope Envelope { get; }

        public Point TopLeft { get { return new Point(Envelope.MinX, Envelope.MaxY); } }
        public Point BottomRight { get { return new Point(Envelope.MaxX, Envelope.MinY); } }
    }
}
