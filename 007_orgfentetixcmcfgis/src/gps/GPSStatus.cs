/*
 * Four GPS status values numbered 0 to 3; an uninitialised GPSStatus reads as OK, not Unknow.
 */
namespace org.fentetix.cmcf.gis.gps
{
    public enum GPSStatus
    {
        OK
        , Good
        , Bad
        , Unknow
    }
}
