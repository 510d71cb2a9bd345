/*
 * Urgency levels valued 0 to 3, from Unknown through Normal and Warning to High.
 */
namespace org.fentetix.client.query
{
    public enum QueryUrgency
	{
		Unknown = 0,
        Normal = 1,
		Warning = 2,
		High = 3
	}
}
