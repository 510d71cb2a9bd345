using System;
using log4net;

namespace org.fentetix.cmcf.dwm
{
    /// <summary>
    /// Holds the error information for the OnCmcfError event
    /// </summary>
    public class CmcfErrorEventArgs : EventArgs
    {
        public readonly Exception Exception;
        public readonly string ErrorDescr;

        /// <summary>
        /// Default constructor populates the error information
        /// </summary>
        /// <param name="exception">Holds the exceptions</param>
        public CmcfErrorEventArgs(Exception exception, string errorDescription)
        {
            ErrorDescr = errorDescription;
            Exception = exception;
        }
    }
}
