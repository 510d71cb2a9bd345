using System;

namespace org.fentetix.client.query
{
    /// <summary>
    /// This exception should be thrown by the query system whenever attempts to
    /// externally send queries to a query system fails due to a login error.
    /// 
    /// This exception is to be thrown when the queryManager is not currently logged into
    /// a query database, and when a logout occurs in the middle of a querying session,
    /// instead of crashing the program. Errors regarding bad password should be handled
    /// by LoginWindow and should not resolve into this exception.
    /// </summary>
    
    public class QueryLoginException : Exception
    {
        public readonly string ErrorMessage;
        public readonly string QuerySystem;

        public QueryLoginException( string querySystem, string errorMessage )
        {
            QuerySystem = querySystem;
            ErrorMessage = errorMessage;
        }
    }
}
