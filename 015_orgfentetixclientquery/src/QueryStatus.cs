/*
 * Query progress states valued 0 to 6; the default value is Unknown.
 */
namespace org.fentetix.client.query
{
    public enum QueryStatus
    {
        Unknown = 0,
        SubmitPending = 1,
        Submitted = 2,
        Processing = 3,
        Complete = 4,
        Error = 5,
        LoggedOff = 6
    }
}
