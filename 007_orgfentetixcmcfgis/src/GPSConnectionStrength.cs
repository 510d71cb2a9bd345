/*
 * Defines three GPS link levels, valued 0 to 2 from none to strong.
 */
namespace org.fentetix.cmcf.gis
{
    public enum GPSConnectionStrength {
        NO_CONNECTION
        , WEAK_CONNECTION
        , STRONG_CONNECTION
    }
}
