/*
 * Carries the LoggedinQuerySystem of a login event to its handlers; the readonly field is set once
 * in the constructor and cannot change afterwards.
 */
using System;

namespace org.fentetix.client.query
{
    public class QuerySystemLoginEventArgs : EventArgs
    {
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public readonly LoggedinQuerySystem LoggedQuerySystem;

        public QuerySystemLoginEventArgs(LoggedinQuerySystem loggedQuerySystem)
        {
            LoggedQuerySystem = loggedQuerySystem;
        }
    }
}
