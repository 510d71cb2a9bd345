/*
 * Query kinds with fixed values; default-initialized fields read as Unknown.
 */
namespace org.fentetix.client.query
{
    public enum QueryType
	{
		Unknown = 0,
		Person = 1,
		LicensePlate = 2,
		VIN = 3,
        OLN = 4,
        Article = 5,
        Gun = 6,
        Boat = 7,
        VPO = 8
	}
}
