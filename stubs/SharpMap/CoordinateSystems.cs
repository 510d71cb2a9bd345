// Stand-in for SharpMap.CoordinateSystems and .Transformations (SharpMap 0.9): the factory, units,
// axes and transformation GISTools calls, each handing on to ProjNET 2.0.
using P = ProjNet.CoordinateSystems;
using PT = ProjNet.CoordinateSystems.Transformations;

namespace SharpMap.CoordinateSystems
{
    public enum DatumType { HD_Geocentric = P.DatumType.HD_Geocentric }

    public enum AxisOrientationEnum { North = P.AxisOrientationEnum.North, East = P.AxisOrientationEnum.East }

    public interface IEllipsoid { }
    public interface IHorizontalDatum { }
    public interface ICoordinateSystem { }
    public interface IGeographicCoordinateSystem : ICoordinateSystem { }

    public class LinearUnit
    {
        internal P.LinearUnit Unit;
        public static LinearUnit Metre { get { return new LinearUnit { Unit = P.LinearUnit.Metre }; } }
    }

    public class AngularUnit
    {
        internal P.AngularUnit Unit;
        public static AngularUnit Degrees { get { return new AngularUnit { Unit = P.AngularUnit.Degrees }; } }
    }

    public class PrimeMeridian
    {
        internal P.PrimeMeridian Meridian;
        public static PrimeMeridian Greenwich { get { return new PrimeMeridian { Meridian = P.PrimeMeridian.Greenwich }; } }
    }

    public class AxisInfo
    {
        internal readonly P.AxisInfo Axis;
        public AxisInfo(string name, AxisOrientationEnum orientation)
        {
            Axis = new P.AxisInfo(name, (P.AxisOrientationEnum)orientation);
        }
    }

    /// <summary>
    /// Empty in this stub, unlike SharpMap's class, which carries the datum shift parameters to WGS
    /// 84.
    /// </summary>
    public class Wgs84ConversionInfo { }

    internal class Ellipsoid : IEllipsoid { internal P.Ellipsoid Value; }
    internal class HorizontalDatum : IHorizontalDatum { internal P.HorizontalDatum Value; }

    internal class CoordinateSystemRef : IGeographicCoordinateSystem
    {
        internal readonly P.CoordinateSystem Value;
        internal CoordinateSystemRef(P.CoordinateSystem value) { Value = value; }
    }

    public class CoordinateSystemFactory
    {
        private readonly P.CoordinateSystemFactory myFactory = new P.CoordinateSystemFactory();

        public IEllipsoid CreateFlattenedSphere(string name, double semiMajorAxis, double inverseFlattening, LinearUnit linearUnit)
        {
            return new Ellipsoid { Value = myFactory.CreateFlattenedSphere(name, semiMajorAxis, inverseFlattening, linearUnit.Unit) };
        }

        public IHorizontalDatum CreateHorizontalDatum(string name, DatumType datumType, IEllipsoid ellipsoid, Wgs84ConversionInfo toWgs84)
        {
            // The toWgs84 argument is ignored and null is passed to ProjNET, so shift parameters
            // given by the caller never reach the datum, unlike SharpMap, which keeps them.
            return new HorizontalDatum { Value = myFactory.CreateHorizontalDatum(name, (P.DatumType)datumType, ((Ellipsoid)ellipsoid).Value, null) };
        }

        public IGeographicCoordinateSystem CreateGeographicCoordinateSystem(string name, AngularUnit angularUnit, IHorizontalDatum datum,
            PrimeMeridian primeMeridian, AxisInfo axis0, AxisInfo axis1)
        {
            return new CoordinateSystemRef(myFactory.CreateGeographicCoordinateSystem(name, angularUnit.Unit, ((HorizontalDatum)datum).Value,
                primeMeridian.Meridian, axis0.Axis, axis1.Axis));
        }
    }
}

namespace SharpMap.CoordinateSystems.Transformations
{
    public interface IMathTransform
    {
        double[] Transform(double[] point);
    }

    public interface ICoordinateTransformation
    {
        IMathTransform MathTransform { get; }
    }

    internal class Transformation : ICoordinateTransformation, IMathTransform
    {
        internal PT.ICoordinateTransformation Value;
        public IMathTransform MathTransform { get { return this; } }
        public double[] Transform(double[] point) { return Value.MathTransform.Transform(point); }
    }

    public class CoordinateTransformationFactory
    {
        public ICoordinateTransformation CreateFromCoordinateSystems(ICoordinateSystem sourceCS, ICoordinateSystem targetCS)
        {
            return new Transformation
            {
                Value = new PT.CoordinateTransformationFactory().CreateFromCoordinateSystems(
                    ((CoordinateSystemRef)sourceCS).Value, ((CoordinateSystemRef)targetCS).Value)
            };
        }
    }
}
