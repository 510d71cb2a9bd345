/*
 * Source systems a query can target, each pinned to a fixed number.
 */
namespace org.fentetix.client.query
{
    public enum QuerySource
	{
		Unknown = 0,
		VCIN = 1,
		WALES = 2,
		METERS = 3,
		NLETS = 4,
		NCIC = 5,
		MVA = 6,
		LINXNCR = 7,
		LINXVA = 8,
        MD = 9,
        VA = 10,
        DC = 11
	}
}
