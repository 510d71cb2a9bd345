using System;

namespace org.fentetix.voip
{
    /// <summary>
    /// The state of a call on one line of the IAX phone engine, as it reports it with each line
    /// event: no flag set while the line is free, else the flags of the call.
    /// </summary>
    [Flags]
    public enum IAX_CallState
    {
        /// <summary>The line is free.</summary>
        IAX_STATE_AVAILABLE = 0,
        /// <summary>A call is set up on the line (an incoming one unless OUTGOING is set too).</summary>
        IAX_STATE_STARTED = 1,
        /// <summary>The call was placed from this phone.</summary>
        IAX_STATE_OUTGOING = 2,
        /// <summary>The called phone is ringing.</summary>
        IAX_STATE_RINGINGREMOTE = 4,
        /// <summary>The call is answered: both ends talk.</summary>
        IAX_STATE_TALKING = 8
    }
}
