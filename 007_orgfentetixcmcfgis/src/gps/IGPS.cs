/*
 * Contract for a GPS source that can be enabled, disabled, queried for status and raises location
 * updates.
 */
namespace org.fentetix.cmcf.gis.gps
{
	public delegate void LocationEventHandler(object sender, LocationUpdateEventArgs e);  

    public interface IGPS
    {
        void Enable();
        void Disable();
        GPSStatus Status { get; }
		event LocationUpdateEventHandler LocationUpdate;
    }
}
