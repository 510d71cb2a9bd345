/*
 * Declares the two mirroring axes; with no modifier, the enum is internal to this assembly.
 */
namespace org.fentetix.cmcf.gis.engine
{
    enum Flip
    {
        Vertical,
        Horizontal
    }
}
