/*
 * Response flags with fixed values; a default-initialized flag is Unknown.
 */
namespace org.fentetix.client.query
{
    public enum QueryResponseFlag
	{
		Unknown = 0,
		Hit = 1,
        RecordFound = 2,
        NoRecord = 3
	}
}
