using System.Windows.Forms;
using GeoAPI.Geometries;
using log4net;
using SharpMap;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using org.fentetix.cmcf.gis.engine;
using Point=System.Drawing.Point;
using org.fentetix.cmcf.gis.gps;
using ErrorEventArgs=System.ComponentModel.ErrorEventArgs;

namespace org.fentetix.cmcf.gis.engine
{
    public enum MapMode { Pan, Placement, Tracking }
}
