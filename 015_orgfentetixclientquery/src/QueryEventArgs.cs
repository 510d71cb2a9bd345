/*
 * Event data that carries the Query a raised event is about; the query is fixed at construction
 * and exposed through a read-only field.
 */
using System;
using System.Reflection;
using log4net;

namespace org.fentetix.client.query
{
    /// <summary>
    /// Holds a query response.
    /// </summary>
    public class QueryEventArgs : EventArgs
    {
        #region Log Methods
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        public readonly Query QueryDetails;

        public QueryEventArgs(Query query)
        {
            QueryDetails = query;
        }

    }
}
