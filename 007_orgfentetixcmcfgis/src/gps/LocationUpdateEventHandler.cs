/*
 * Signature of handlers for IGPS.LocationUpdate, taking the sender and the update arguments.
 */
namespace org.fentetix.cmcf.gis.gps
{
    public delegate void LocationUpdateEventHandler(object sender, LocationUpdateEventArgs args);
}
