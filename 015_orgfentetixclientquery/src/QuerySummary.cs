/*
 * Takes a one-time snapshot of a query's criteria, status, urgency, submission time and response
 * totals, so the counts and status stay fixed after construction. The constructor walks the
 * responses once. It counts the unviewed ones, tracks the highest urgency among them, and sorts
 * each response into one of three source buckets through ParseSourceSubType. Because every
 * response lands in exactly one bucket, the NCIC, DMV/NLETS and local counts add up to
 * ResponseCount.
 */
using C1.Win.C1FlexGrid;
using System;

namespace org.fentetix.client.query
{
    public class QuerySummary
    {
        private readonly string myClientQueryId;

        private readonly QueryCriteria myQueryCriteria;
        private readonly QueryUrgency myResponseUrgency;
        private readonly QueryStatus myQueryStatus;
        private readonly DateTime mySubmissionTime;
        private readonly int myResponseCount;
        /// <summary>
        /// Count of responses whose UserViewed flag was false at construction; ViewedResponseCount
        /// is derived from it rather than stored.
        /// </summary>
        private readonly int myUnviewedResponses;
        /// <summary>
        /// Starts at QueryUrgency.Unknown and only rises; it stays Unknown when every response has
        /// been viewed or there are none.
        /// </summary>
        private readonly QueryUrgency myUnviewedResponsesUrgency;
        private readonly bool m_keep;

        /// <summary>
        /// Initialised to zero and incremented by reference from the constructor; readonly fields
        /// can be passed by ref only inside a constructor, which is why the counting cannot move
        /// into a later method.
        /// </summary>
        private readonly int myNCICCount = 0;
        private readonly int myDMV_NLETSCount = 0; //NLETS OR DMV SOURCE TYPE
        private readonly int myLocalCount = 0;

        public QuerySummary(Query query)
        {
            m_keep = query.Keep;

            myClientQueryId = query.QueryCriteria.ClientQueryId;
            myQueryCriteria = query.QueryCriteria;
            myResponseUrgency = query.QueryUrgency;
            myQueryStatus = query.QueryStatus;
            mySubmissionTime = query.QueryCriteria.SubmissionTime;
            myResponseCount = query.QueryResponses.Count;
            myUnviewedResponses = 0;
            myUnviewedResponsesUrgency = QueryUrgency.Unknown;

            foreach (QueryResponse curResponse in query.QueryResponses)
            {
                if (!curResponse.UserViewed)
                {
                    myUnviewedResponses++;

                    // Keeps the maximum by enum order, so a later response with a lower urgency
                    // never lowers it; e.g. unviewed urgencies Normal and then a higher one yield
                    // the higher one.
                    if (myUnviewedResponsesUrgency < curResponse.Urgency)
                        myUnviewedResponsesUrgency = curResponse.Urgency;
                }

                // Called for viewed and unviewed responses alike, so the source counts cover all
                // responses, not just the unviewed ones.
                ParseSourceSubType(curResponse, ref myNCICCount, ref myDMV_NLETSCount, ref myLocalCount);
            }
        }

        /// <summary>
        /// Adds one to exactly one of the three counters per call, chosen by an exact,
        /// case-sensitive match on SourceSubtype; callers supply and own the running totals. A null
        /// subtype matches no case and falls to default, so it counts as local.
        /// </summary>
        public static void ParseSourceSubType(QueryResponse response, ref int ncicCount, ref int dmvCount, ref int localCount)
        {
            switch (response.SourceSubtype)
            {
                case "NCIC":
                    ncicCount++;
                    break;

                // NLETS, DMV and MVA share one counter.
                case "NLETS":
                case "DMV":
                case "MVA":
                    dmvCount++;
                    break;

                // COMPAS and any unrecognised subtype are both counted as local.
                case "COMPAS":
                default:
                    localCount++;
                    break;
            }
        }

        public bool Keep
        {
            get { return m_keep; }
        }

        public string ClientQueryID
        {
            get
            {
                return myClientQueryId.ToString();
            }
        }

        public QueryCriteria QueryCriteria
        {
            get
            {
                return myQueryCriteria;
            }
        }

        public QueryUrgency Urgency
        {
            get
            {
                return myResponseUrgency;
            }
        }

        public QueryStatus QueryStatus
        {
            get
            {
                return myQueryStatus;
            }
        }

        public DateTime SubmissionTime
        {
            get
            {
                return mySubmissionTime;
            }
        }

        public int ResponseCount
        {
            get
            {
                return myResponseCount;
            }
        }

        public int UnviewedResponseCount
        {
            get
            {
                return myUnviewedResponses;
            }
        }

        /// <summary>
        /// Derived as total minus unviewed; e.g. 5 responses with 2 unviewed gives 3.
        /// </summary>
        public int ViewedResponseCount
        {
            get
            {
                return myResponseCount - myUnviewedResponses;
            }
        }

        public QueryUrgency UnviewedResponsesUrgency
        {
            get
            {
                return myUnviewedResponsesUrgency;
            }
        }

        public int NCICResponseCount
        {
            get
            {
                return myNCICCount;
            }
        }

        public int LocalResponseCount
        {
            get
            {
                return myLocalCount;
            }
        }

        public int DMV_NLETSResponseCount
        {
            get
            {
                return myDMV_NLETSCount;
            }
        }
    }
}
