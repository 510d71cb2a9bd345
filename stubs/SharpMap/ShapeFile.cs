// Stand-in for SharpMap.Data.Providers.ShapeFile and SharpMap.Data.FeatureDataRow (SharpMap 0.9):
// reads the shapefile through NetTopologySuite.IO.Esri.Shapefile and its .prj through ProjNET.
// Object IDs are the 0-based record numbers, as in SharpMap.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using NetTopologySuite.Features;
using SharpMap.CoordinateSystems;
using SharpMap.Geometries;
using EsriShapefile = NetTopologySuite.IO.Esri.Shapefile;

namespace SharpMap.Data
{
    public class FeatureDataRow
    {
        private readonly IAttributesTable myAttributes;

        internal FeatureDataRow(IFeature feature)
        {
            myAttributes = feature.Attributes;
            Geometry = Geometry.From(feature.Geometry);
        }

        public object this[string name] { get { return myAttributes[name]; } }

        public Geometry Geometry { get; }
    }
}

namespace SharpMap.Data.Providers
{
    public class ShapeFile
    {
        private readonly string myFileName;
        private Feature[] myFeatures;

        /// <summary>
        /// fileBasedIndex is ignored: no spatial index file is read or written, and Open loads
        /// every feature into memory, unlike SharpMap, which can keep a .sidx index beside the
        /// shapefile.
        /// </summary>
        public ShapeFile(string filename, bool fileBasedIndex)
        {
            myFileName = filename;
            string prj = Path.ChangeExtension(filename, ".prj");
            if (File.Exists(prj))
                CoordinateSystem = new CoordinateSystemRef(new ProjNet.CoordinateSystems.CoordinateSystemFactory().CreateFromWkt(File.ReadAllText(prj)));
        }

        public ICoordinateSystem CoordinateSystem { get; }

        public void Open()
        {
            myFeatures = EsriShapefile.ReadAllFeatures(myFileName);
        }

        public void Close()
        {
            myFeatures = null;
        }

        public int GetFeatureCount()
        {
            return myFeatures.Length;
        }

        public FeatureDataRow GetFeature(uint rowId)
        {
            return new FeatureDataRow(myFeatures[rowId]);
        }

        public Geometry GetGeometryByID(uint oid)
        {
            return Geometry.From(myFeatures[oid].Geometry);
        }

        public Collection<uint> GetObjectIDsInView(BoundingBox bbox)
        {
            Collection<uint> ids = new Collection<uint>();
            for (uint i = 0; i < myFeatures.Length; i++)
            {
                if (myFeatures[i].Geometry.EnvelopeInternal.Intersects(bbox.Envelope))
                    ids.Add(i);
            }
            return ids;
        }
    }
}
