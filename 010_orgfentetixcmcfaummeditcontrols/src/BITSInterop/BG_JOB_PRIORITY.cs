namespace org.fentetix.cmcf.bdtm.BITSInterop
{
    /// <summary>
    /// The priority of a Windows BITS transfer job (BG_JOB_PRIORITY of bits.h), highest first.
    /// </summary>
    public enum BG_JOB_PRIORITY
    {
        BG_JOB_PRIORITY_FOREGROUND = 0,
        BG_JOB_PRIORITY_HIGH = 1,
        BG_JOB_PRIORITY_NORMAL = 2,
        BG_JOB_PRIORITY_LOW = 3
    }
}
