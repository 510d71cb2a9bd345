/*
 * Lists three layer kinds; Raster, value 0, is what an unset field holds.
 */
using System.Security.Cryptography;

namespace org.fentetix.cmcf.gis.engine
{
    public enum LayerType { Raster, GISData, Data }
}
