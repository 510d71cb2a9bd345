/*
 * Exception that carries the criteria of a query that failed to start, with its error text held in
 * its own field rather than the base Message.
 */
using System;

namespace org.fentetix.client.query
{
    public class QueryStartException : Exception
    {
        public readonly string ErrorMessage = "";

        public readonly QueryCriteria QueryCriteria;

        public QueryStartException(QueryCriteria queryCriteria, string errorMessage)
        {
            QueryCriteria = queryCriteria;
            ErrorMessage = errorMessage;
        }
    }
}
