/*
 * Lists the three map interaction modes; Pan has value 0, so an unset MapMode field starts in Pan.
 */
using System.Windows.Forms;
using log4net;
using SharpMap;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using org.fentetix.cmcf.gis.engine;
using Point=System.Drawing.Point;
using org.fentetix.cmcf.gis.gps;

namespace org.fentetix.cmcf.gis.engine
{
    public enum MapMode { Pan, Placement, Tracking }
}
