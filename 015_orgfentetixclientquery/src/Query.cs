using System;
using System.Collections;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.common;
using org.fentetix.client.query.filter;
using gov.compass.broker.client;
using log4net;
using System.Reflection;


namespace org.fentetix.client.query
{
    /// <summary>
    /// The Query class represents one query. Responses from various servers can be retrieved from the query object.
    /// </summary>
    public class Query
    {
        /// <summary>
        /// Contains all the <c>QueryResponse</c>s from the queryied servers
        /// </summary>
        private ArrayList myQueryResponses;
        /// <summary>
        /// Criteria for this query
        /// </summary>
        private readonly QueryCriteria myQueryCriteria;
        /// <summary>
        /// Status of this query
        /// </summary>
        private QueryStatus myQueryStatus;

        /// <summary>
        /// The urgency level for this database
        /// </summary>
        private QueryUrgency myUrgency;

        private bool myKeep;

        /// <summary>
        /// unique id returned from the coordinator
        /// </summar>
        private string myCoMPASSID;

        /// <summary>
        /// Represents the hierarchy of responses
        /// </summary>
        private ResponseTree myResponseTree;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="queryCriteria"></param>
        public Query(QueryCriteria queryCriteria)
        {
            try
            {
                // create the array list
                myQueryResponses = ArrayList.Synchronized(new ArrayList());
                // set the initial status
                myQueryStatus = QueryStatus.SubmitPending;
                // save the criteria
                myQueryCriteria = queryCriteria;

                // hook up the response tree
                myResponseTree = new ResponseTree(queryCriteria.SourceDB);
            }
            catch (Exception e)
            {
                myLog.Error(e);
                throw e;
            }
        }

        /// <summary>
        /// Hands off a copy of the array list of query results
        /// </summar>
        public ArrayList QueryResponses
        {
            get
            {
                ArrayList tmp = null;

                lock (myQueryResponses.SyncRoot)
                {
                    // make a false copy of the responses so that the caller can iterate 
                    // without worrying about a collection is modified exception
                    tmp = (ArrayList)myQueryResponses.Clone();
                }
                return tmp;
            }
        }

        /// <summary>
        /// unique id returned from the coordinator
        /// </summar>
        public string CoMPASSID
        {
            get
            {
                return myCoMPASSID;
            }
            set
            {
                myCoMPASSID = value;
            }
        }

        /// <summary>
        /// Retrieves the query criteria
        /// </summary>
        public QueryCriteria QueryCriteria
        {
            get
            {
                return myQueryCriteria;
            }
        }


        /// <summary>
        /// Gets or sets the status of the query
        /// </summary>
        public QueryStatus QueryStatus
        {
            get
            {
                return myQueryStatus;
            }
            set
            {
                myQueryStatus = value;
            }
        }

        /// <summary>
        /// Retrieves the query urgency
        /// </summary>
        public QueryUrgency QueryUrgency
        {
            get
            {
                return myUrgency;
            }
        }

        /// <summary>
        /// Gets or sets the keep for the query
        /// </summary>
        public bool Keep
        {
            get
            {
                return myKeep;
            }
            set
            {
                myKeep = value;
            }
        }

        /// <summary>
        /// Gets or sets the response tree for the query
        /// </summary>
        public ResponseTree QueryResponseTree
        {
            get
            {
                return myResponseTree;
            }
            set
            {
                myResponseTree = value;
            }
        }

        /// <summary>
        /// Adds a response to the overall query
        /// </summary>
        /// <param name="responseDetails"></param>
        public void AddQueryResponse(QueryResponse responseDetails)
        {
            lock (myQueryResponses.SyncRoot)
            {
                // add the result to the list
                myQueryResponses.Add(responseDetails);

                // for some types override form the child class
                // for now, this will do for all
                if (myQueryStatus != QueryStatus.Complete)
                {
                    myQueryStatus = responseDetails.Status;
                }

                // this database is no more urgent than the one it
                // already has
                if ((int)responseDetails.Urgency > (int)myUrgency)
                {
                    myUrgency = responseDetails.Urgency;
                }

                // now give it to the response tree
                myResponseTree.ProcessResponseForTree(responseDetails);
            }
        }

        /// <summary>
        /// Logging
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
