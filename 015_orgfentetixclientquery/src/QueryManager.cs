/*
 * Keeps one shared, synchronized table of queries keyed by client query id, submits new queries as
 * work items, and merges the Jabber IQ replies back into that table. A Run*Query method builds the
 * criteria and stores the Query through AddQuery, which may first evict old, fully viewed queries.
 * It then queues a work item: on completion the query is marked Submitted, and on failure a
 * synthetic error response is recorded. Replies arrive through CMM_OnJabberIQ. Detail messages are
 * parsed, saved to disk and attached to their Query, and they raise the alert level; notification
 * messages report completion or a query-system logoff. Each change is announced through an event,
 * marshalled to the UI thread when the handler's target is a Windows Forms control, and logged-in
 * query systems are tracked in the Session under fixed keys.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.file;
using org.fentetix.client.gui;
using org.fentetix.client.query.workItems;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using gov.compass.broker.client;

namespace org.fentetix.client.query
{
	/// <summary>
	/// This is the starting point for the querying functionality.  This class is
	/// a singleton and the GetInstance method should be used to retrieve a reference
	/// to the single instance.
	/// 
	/// It is designed to make a query.  It also contains the code to track the
	/// query replies.
	/// </summary>
	public class QueryManager
	{
		#region Member Variables

		/// <summary>
		/// The single instance, created on the first GetInstance call and returned on every later
		/// one.
		/// </summary>
		private static QueryManager myInstance = null;
		/// <summary>
		/// One logger for the whole class, named after the declaring type.
		/// </summary>
		private static readonly ILog myLog = LogManager.GetLogger( MethodInfo.GetCurrentMethod().DeclaringType );

		/// <summary>
		/// Maximum viewed queries that can be kept in memory, before removing old
		/// previously viewed queries will start occuring.
		/// This can be configuered in the guiConfig.xml ("maxViewedQueries").  If it does not
		/// exist or is set to 0, this constant defines the max.
		/// </summary>
		private const uint MAX_VIEWED_QUERIES = 40;

		/// <summary>
		/// This is the maximum number of queries that can be in memory in "MyQueries" before
		/// the query manager starts to remove previously viewed queries oldest to newest.
		/// </summary>
		private uint myMaxViewedQueries = 0;

		/// <summary>
		/// This stores the Query Summary and Query Response objects, keyed on the clinetQueryId.
		/// </summary>
		private Hashtable myQueries;

		/// <summary>
		/// This is the default button back color.
		/// </summary>
		private Color myDefaultButtonBackColor = Color.Empty;

		/// <summary>
		/// Maps each QueryUrgency to a button back colour. BuildAlertBackColorTable fills it once
		/// in the constructor, with Unknown mapped to Color.Empty so that no alert colour is shown.
		/// </summary>
		private Hashtable myAlertBackColorTable;

		/// <summary>
		/// Highest urgency seen among stored responses. AddQueryResponse only ever raises it;
		/// RemoveAllQueries and the AlertLevel setter are the only ways to lower it.
		/// </summary>
		private QueryUrgency myAlertLevel = QueryUrgency.Unknown;

		/// <summary>
		/// Stays null when the broker is not installed or its construction throws. AddQueryResponse
		/// calls it only when the Session's compass flag is true.
		/// </summary>
		private QueryCoMPASSGateway myQueryCoMPASSGateway;
		
		#endregion

		#region QueryManager Events

		/// <summary>
		/// Raised by AddQueryResponse for each stored response. The criteria in the args may have
		/// been built from the reply's id alone, when no local query matched.
		/// </summary>
		public delegate void QueryResponseEventHandler( object sender, QueryResponseEventArgs e );
		public event QueryResponseEventHandler OnQueryResponse;

		/// <summary>
		/// Raised for a querynotification whose status is QUERY_COMPLETE. The criteria argument is
		/// null when the id is not in the table.
		/// </summary>
		public delegate void QueryCompleteEventHandler( object sender, QueryResponseEventArgs e );
		public event QueryCompleteEventHandler OnQueryComplete;

		/// <summary>
		/// Raised by AddQuery after the new query is in the table, so handlers can already look it
		/// up.
		/// </summary>
		public delegate void QueryCreatedEventHandler( object sender, QueryEventArgs e );
		public event QueryCreatedEventHandler OnQueryCreated;

		/// <summary>
		/// Raised by UpdateQueryStatus once a submission work item completes and the query is
		/// marked Submitted.
		/// </summary>
		public delegate void QuerySubmittedEventHandler( object sender, QueryEventArgs e );
		public event QuerySubmittedEventHandler OnQuerySubmitted;
		/// <summary>
		/// Raised just before an entry is removed, while myQueries.SyncRoot is still held, so
		/// handlers can still read the query from the table.
		/// </summary>
		public delegate void QueryRemovedEventHandler( object sender, QueryEventArgs e );
		public event QueryRemovedEventHandler OnQueryRemoved;

		/// <summary>
		/// Raised by RegisterStartQueryFailed after the synthetic error response has been stored.
		/// </summary>
		public delegate void QueryErrorEventHandler( object sender, QueryEventArgs e );
		public event QueryErrorEventHandler OnQueryError;

		/// <summary>
		/// Raised when a QUERY_LOGGEDOFF notification matches an entry in the Session's logged-in
		/// systems list.
		/// </summary>
		public delegate void QuerySystemLoginTimeoutEventHandler( object sender, QuerySystemLoginEventArgs e );
		public event QuerySystemLoginTimeoutEventHandler QuerySystemLoginTimeout;		

		#endregion

		#region Constructors

		/// <summary>
		/// Private, so GetInstance is the only way in. The table and the config limit are set up
		/// before subscribing to CMM, because an IQ reply can arrive as soon as the handler is
		/// attached. The gateway is built inside a try, so a broker failure only logs and leaves
		/// the gateway null. BuildAlertBackColorTable uses Hashtable.Add, which rejects duplicate
		/// keys, so it must run once per instance.
		/// </summary>
		private QueryManager()
		{
			// The synchronized wrapper guards only single calls. Multi-step work such as Add after
			// a Count check, or Clone, still takes SyncRoot explicitly.
			myQueries = Hashtable.Synchronized( new Hashtable() );

			myAlertBackColorTable = new Hashtable();
			myDefaultButtonBackColor = Color.Empty;
			myAlertLevel = QueryUrgency.Unknown;
			myMaxViewedQueries = ReadMaxViewedQueriesConfig();
			
			// The handler runs on whatever thread CMM raises the IQ event on, which is why every
			// Fire* method checks for a Control target.
			CMCFManager.GetInstance().CMM.OnJabberIQ += new org.fentetix.cmcf.cmm.CMMController.JabberIQEventHandler( CMM_OnJabberIQ );

			try
			{
				if ( BrokerConnectionManager.GetInstance().Installed)
				{
					myQueryCoMPASSGateway =
						new QueryCoMPASSGateway( this );
				} else
				{
					myQueryCoMPASSGateway = null;
				}
			}
			catch ( Exception ex )
			{
				myLog.Error( "Error intializing CoMPASS", ex );
			}


			BuildAlertBackColorTable();
		}

		/// <summary>
		/// Lazily creates the instance, which also reads config and subscribes to CMM, on the first
		/// call.
		/// </summary>
		static public QueryManager GetInstance()
		{
			if ( myInstance == null )
			{
				myInstance = new QueryManager();
			}

			return myInstance;
		}

		/// <summary>
		/// Reads maxViewedQueries from guiConfig.xml in the config folder and passes
		/// MAX_VIEWED_QUERIES (40) as the fallback to ParseToUInt32.
		/// </summary>
		private uint ReadMaxViewedQueriesConfig()
		{
			string configProfileFile = Path.Combine( Config.ConfigFilesLocation, "guiConfig.xml" );

			string maxViewedQueriesConfig = Config.ReadConfigInfo( "guiConfig", "maxViewedQueries", configProfileFile );

			return ( Config.ParseToUInt32( "maxViewedQueries", maxViewedQueriesConfig, MAX_VIEWED_QUERIES, configProfileFile ) );
		}

		#endregion

		#region Queries

		/// <summary>
		/// Drops every query at once without raising OnQueryRemoved, and resets the alert level,
		/// because no stored response remains to justify it.
		/// </summary>
		public void RemoveAllQueries()
		{
			myQueries.Clear();
			myAlertLevel = QueryUrgency.Unknown;
		}

		/// <summary>
		/// The urgencies go from no colour through green and yellow to red, matching the order used
		/// when the alert level is raised.
		/// </summary>
		private void BuildAlertBackColorTable()
		{
			myAlertBackColorTable.Add( QueryUrgency.Unknown, Color.Empty );
			myAlertBackColorTable.Add( QueryUrgency.Normal, Color.Green );
			myAlertBackColorTable.Add( QueryUrgency.Warning, Color.Yellow );
			myAlertBackColorTable.Add( QueryUrgency.High, Color.Red );
		}

		public Hashtable AlertBackColorTable
		{
			get
			{
				return myAlertBackColorTable;
			}
		}

		/// <summary>
		/// The alert level can be set from outside. Inside this class it only moves up, in
		/// AddQueryResponse.
		/// </summary>
		public QueryUrgency AlertLevel
		{
			get
			{
				return myAlertLevel;
			}
			set
			{
				myAlertLevel = value;
			}
		}

		/// <summary>
		/// Starts as Color.Empty. The class only stores it for callers.
		/// </summary>
		public Color DefaultButtonBackColor
		{
			get
			{
				return myDefaultButtonBackColor;
			}

			set
			{
				myDefaultButtonBackColor = value;
			}
		}			

		/// <summary>
		/// The eviction check runs before the insert and uses '&gt;', so with the default limit of
		/// 40 the table may reach 41 entries. The next add then evicts until the count is below 40.
		/// A duplicate id makes Hashtable.Add throw out of this method before OnQueryCreated fires,
		/// and the Run*Query callers catch that and skip queueing the work item.
		/// </summary>
		public void AddQuery( Query query )
		{
			if ( myQueries.Count > myMaxViewedQueries )
			{
				RemoveOldViewedQueries( );
			}

			lock ( myQueries.SyncRoot )
			{
				myQueries.Add( ( string ) query.QueryCriteria.ClientQueryId, query );
			}

			// Logging and the event happen after the lock is released, so handlers that read the
			// table do not wait on it.
			myLog.Info( "QUERY CREATED: " + (string)query.QueryCriteria.ClientQueryId );
			
			FireQueryCreatedEvent( query );
		}

		/// <summary>
		/// This method is used to retrieve the summary for a particular query.
		/// This would be used to list the queries that have been issued.  
		/// The clientQueryId will uniquely identify a query.  This key is
		/// generated by the client.
		/// </summary>
		public QuerySummary GetQuerySummaryByQueryKey( string queryID )
		{
			// Builds a new QuerySummary on every call rather than caching one, and returns null
			// for an unknown id.
			if ( myQueries.Contains( queryID ) )
			{
				Query query = ( Query ) myQueries[ queryID ];
				QuerySummary querySummary = new QuerySummary( query );

				return querySummary;
			}
			else
			{
				return null;
			}
		}	
			
		/// <summary>
		/// Compares by QueryUrgency's declared order, the same ordering AddQueryResponse uses with
		/// '&gt;'. On a tie urgency1 is returned.
		/// </summary>
		public QueryUrgency GetHigherQueryUrgency( QueryUrgency urgency1, QueryUrgency urgency2 )
		{
			QueryUrgency higherURgency = urgency1;

			if ( urgency1 < urgency2 )
			{
				higherURgency = urgency2;
			}

			return higherURgency;			
		}

		/// <summary>
		/// A plain lookup with no side effects, unlike GetQueryDetailsByQueryKey, which also marks
		/// the responses viewed.
		/// </summary>
		public Query GetQuery( string clientQueryId )
		{
			if ( myQueries.Contains( clientQueryId ) )
			{
				Query query = ( Query ) myQueries[ clientQueryId ];

				return query;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Marks every response as viewed, which can make the query eligible for removal by
		/// RemoveOldViewedQueries and RemoveCompletedViewedQueries. It locks the Query object
		/// itself, the same lock GetQueryResponsesByQueryKey takes.
		/// </summary>
		public Query GetQueryDetailsByQueryKey( string clientQueryID )
		{
			if ( myQueries.Contains( clientQueryID ) )
			{
				Query query = ( Query ) myQueries[ clientQueryID ];

				lock ( query )
				{
					foreach( QueryResponse queryResponse in query.QueryResponses )
					{
						queryResponse.UserViewed = true;
					}
				}

				return query;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// This method is used to return the list of queryResponses based on a clientQueryID.
		/// The clientQueryId should be used as a unique value for a particular
		/// query.
		/// 
		/// A queryResponse can contain both a criteria and the queryResponses, if the response
		/// for this query has been seen.
		/// </summary>
		public ArrayList GetQueryResponsesByQueryKey( string queryID )
		{
			// Using an array list to avoid the issues with
			// a collection being synchronized, but at the wrong
			// level.  IQ responses could be coming in and
			// this method could be returning the collection before
			// this response could be added to the collection.
			ArrayList arrayList = new ArrayList();

			// An unknown id yields an empty list rather than null.
			if ( myQueries.Contains( queryID ) )
			{
				Query query = ( Query ) myQueries[ queryID ];

				lock ( query )
				{
					foreach( QueryResponse queryResponse in query.QueryResponses )
					{
						arrayList.Add( queryResponse );
					}
				}
			}

			return arrayList;
		}

		/// <summary>
		/// A query with criteria contributes its own id. One without criteria contributes one id
		/// per response, so the same id can appear several times. Values is enumerated without
		/// taking SyncRoot.
		/// </summary>
		public ArrayList GetAllQueryKeys()
		{
			ArrayList queryIDs = new ArrayList();

			foreach ( Query query in myQueries.Values )
			{
				if ( query.QueryCriteria != null )
				{
					queryIDs.Add( query.QueryCriteria.ClientQueryId );
				}
				else
				{
					foreach ( QueryResponse response in query.QueryResponses )
					{
						queryIDs.Add( response.ClientQueryId );
					}
				}
			}

			return queryIDs;
		}

		/// <summary>
		/// Return all the query reponses sorted so that
		/// unviewed query responses are at the topest
		/// </summary>
		public ArrayList GetAllQuerysSorted()
		{
			// The table is cloned under SyncRoot so that sorting and the removal loops walk a
			// snapshot. Removing from myQueries during those loops then cannot break their
			// iteration.
			Hashtable clonedQueries;

			lock ( myQueries.SyncRoot )
			{
				clonedQueries = ( Hashtable ) myQueries.Clone();
			}

			ArrayList queryValues = new ArrayList( clonedQueries.Values );

			// The order comes from QueryOrderComparer, and the two removal methods consider
			// queries in exactly this order.
			queryValues.Sort( new QueryOrderComparer() );

			return queryValues;
		}

		/// <summary>
		/// This method is used to return only the response objects
		/// that have not yet been viewed by the user.
		/// </summary>
		public ArrayList GetQueryUnviewedPortion( string queryId )
		{
			// The id is used directly as a key, so the query must already be in the table.
			ArrayList queryResponses = new ArrayList();

			Query query = ( Query ) myQueries[ queryId ];

			foreach ( QueryResponse response in query.QueryResponses )
			{
				if ( response.UserViewed == false )
				{
					queryResponses.Add( response );
				}
			}

			return queryResponses;
		}

		/// <summary>
		/// This method is used to remove the old queries that have been
		/// viewed when the point is reached that there are too many.
		/// 
		/// This method will working from the oldest query to the newest
		/// to look for any query that has all its response portions
		/// viewed.
		/// </summary>
		private void RemoveOldViewedQueries()
		{
			// A query qualifies when Keep is false, its status is neither Submitted nor
			// Processing, and every response has been viewed. The id is set at each viewed
			// response and cleared at the first unviewed one, so a query with no responses never
			// qualifies. Example with limit 40 and 41 entries: the first removal leaves 40, which
			// is not below 40, so it goes on; the second leaves 39 and stops.
			string queryIdToRemove = "";

			try
			{
				ArrayList allQueries = GetAllQuerysSorted();
			
				// This walks the cloned list, so removing entries from myQueries below does not
				// disturb the loop.
				for ( int count = 0; count < allQueries.Count; count++ )
				{
					Query query = ( Query ) allQueries[ count ];

					if ( query.Keep ||
						( query.QueryStatus == QueryStatus.Submitted ) ||
						( query.QueryStatus == QueryStatus.Processing ) 
					)
					{
						continue;
					}

					foreach ( QueryResponse queryResponse in query.QueryResponses )
					{
						if ( queryResponse.UserViewed == false )
						{
							queryIdToRemove = "";
							break;
						}

						queryIdToRemove = query.QueryCriteria.ClientQueryId;
					}

					if ( queryIdToRemove != "" )
					{
						lock ( myQueries.SyncRoot )
						{
							// OnQueryRemoved fires while the lock is held. A Control target makes
							// Invoke block here until the UI thread runs the handlers.
							FireQueryRemovedEvent( query );
							myQueries.Remove( queryIdToRemove );
						}

						queryIdToRemove = "";

						if ( myQueries.Count < myMaxViewedQueries )
						{
							break;
						}
					}
				}
			}
			catch ( Exception ex )
			{
				myLog.Error( "RemoveOldViewedQueries failed.", ex );
			}
		}


		/// <summary>
		/// Uses the same eligibility test as RemoveOldViewedQueries but has no count limit, so it
		/// removes every qualifying query in one pass.
		/// </summary>
		public void RemoveCompletedViewedQueries()
		{
			try
			{
				string queryIdToRemove = string.Empty;

				ArrayList allQueries = GetAllQuerysSorted();
			
				for ( int count = 0; count < allQueries.Count; count++ )
				{
					Query query = ( Query ) allQueries[ count ];

					if ( query.Keep ||
						( query.QueryStatus == QueryStatus.Submitted ) ||
						( query.QueryStatus == QueryStatus.Processing ) 
					)
					{
						continue;
					}

					foreach ( QueryResponse queryResponse in query.QueryResponses )
					{
						if ( queryResponse.UserViewed == false )
						{
							queryIdToRemove = "";
							break;
						}

						queryIdToRemove = query.QueryCriteria.ClientQueryId;
					}

					if ( queryIdToRemove != "" )
					{
						lock ( myQueries.SyncRoot )
						{
							FireQueryRemovedEvent( query );
							myQueries.Remove( queryIdToRemove );
						}

						queryIdToRemove = "";
					}
				}
			}
			catch ( Exception ex )
			{
				myLog.Error( "RemoveCompletedViewedQueries failed.", ex );
			}
		}


		/// <summary>
		/// Ids that are blank or whitespace are ignored. Any exception, including a null id failing
		/// in Trim, is logged rather than thrown.
		/// </summary>
		public void RemoveQuery( string clientQueryId )
		{
			try
			{
				if ( clientQueryId.Trim() != string.Empty )
				{
					Query queryToRemove = GetQuery( clientQueryId );

					if ( queryToRemove != null)
					{
						lock ( myQueries.SyncRoot )
						{
							FireQueryRemovedEvent( queryToRemove );
							myQueries.Remove( clientQueryId );
						}
					}
				}
			}
			catch ( Exception ex )
			{
				myLog.Error( "RemoveQuery failed.", ex );
			}
		}


		#endregion

		#region Event Generators

		/// <summary>
		/// Picks the thread from the last handler's target only. If that is a live control that
		/// needs marshalling, the whole multicast delegate runs on its thread; otherwise every
		/// handler runs on the calling thread, usually the IQ thread.
		/// </summary>
		private void FireQueryResultEvent( QueryCriteria queryCriteria, QueryResponse queryResponse )
		{
			if ( OnQueryResponse != null )
			{
				QueryResponseEventArgs e = new QueryResponseEventArgs( queryCriteria, queryResponse );
				// the last handler's target (Mono gives a delegate of several handlers no Target)
				Delegate[] handlers = OnQueryResponse.GetInvocationList();

				if ( handlers[ handlers.Length - 1 ].Target is System.Windows.Forms.Control )
				{
					Control targetControl = handlers[ handlers.Length - 1 ].Target as System.Windows.Forms.Control;

					if ( targetControl.IsDisposed == false && targetControl.InvokeRequired == true )
					{
						targetControl.Invoke( OnQueryResponse, new object[] { this, e } );
					}
					else
					{
						OnQueryResponse( this, e );
					}
				}
				else
				{
					OnQueryResponse( this, e );
				}
			}
		}

		private void FireQueryCreatedEvent( Query query )
		{
			if ( OnQueryCreated != null )
			{
				QueryEventArgs args = new QueryEventArgs( query );

				// Uses the delegate's Target directly. When it is a Control, Invoke is called
				// without checking InvokeRequired or IsDisposed, so the call blocks until that
				// control's thread has run all handlers.
				if ( OnQueryCreated.Target is System.Windows.Forms.Control )
				{
					Control targetControl = OnQueryCreated.Target as System.Windows.Forms.Control;

					targetControl.Invoke( OnQueryCreated, new object[] { this, args } );
				}
				else
				{
					OnQueryCreated( this, args );
				}
			}
		}

		private void FireQuerySubmittedEvent( Query query )
		{
			if ( OnQuerySubmitted != null )
			{
				QueryEventArgs args = new QueryEventArgs( query );

				// Same dispatch as FireQueryCreatedEvent. It is reached from the work-item
				// completion callback.
				if ( OnQuerySubmitted.Target is System.Windows.Forms.Control )
				{
					Control targetControl = OnQuerySubmitted.Target as System.Windows.Forms.Control;
					targetControl.Invoke(
						OnQuerySubmitted,
						new object[] { this, args }
						);
				}
				else
				{
					OnQuerySubmitted( this, args );
				}
			}
		}

		private void FireQueryErrorEvent( Query query )
		{
			if ( OnQueryError != null )
			{
				QueryEventArgs args = new QueryEventArgs( query );

				// Same dispatch as FireQueryCreatedEvent. It is reached from the work-item failure
				// path.
				if ( OnQueryError.Target is System.Windows.Forms.Control )
				{
					Control targetControl = OnQueryError.Target as System.Windows.Forms.Control;
					targetControl.Invoke( OnQueryError, new object[] { this, args } );
				}
				else
				{
					OnQueryError( this, args );
				}
			}
		}

		/// <summary>
		/// Same disposal and InvokeRequired checks as FireQueryResultEvent, but it reads Target
		/// from the delegate itself rather than from its last handler.
		/// </summary>
		private void FireQuerySystemLoginTimeoutEvent( LoggedinQuerySystem querySystem )
		{
			if ( QuerySystemLoginTimeout != null )
			{
				QuerySystemLoginEventArgs args = new QuerySystemLoginEventArgs( querySystem );

				if ( QuerySystemLoginTimeout.Target is Control )
				{
					Control targetControl = QuerySystemLoginTimeout.Target as System.Windows.Forms.Control;

					if ( targetControl.IsDisposed == false &&
						targetControl.InvokeRequired == true )
					{
						targetControl.Invoke(
							QuerySystemLoginTimeout,
							new object[] { this, args }
							);
					}
					else
					{
						QuerySystemLoginTimeout( this, args );
					}
				}
				else
				{
					QuerySystemLoginTimeout( this, args );
				}
			}
		}

		private void FireQueryRemovedEvent( Query query )
		{
			if ( OnQueryRemoved != null )
			{
				QueryEventArgs args = new QueryEventArgs( query );

				// Always called with myQueries.SyncRoot held, so a Control target runs the
				// handlers while this thread keeps that lock.
				if ( OnQueryRemoved.Target is System.Windows.Forms.Control )
				{
					Control targetControl = OnQueryRemoved.Target as System.Windows.Forms.Control;

					targetControl.Invoke(
						OnQueryRemoved,
						new object[] { this, args }
						);
				}
				else
				{
					OnQueryRemoved( this, args );
				}
			}
		}

		private void FireQueryCompleteEvent( QueryCriteria queryCriteria, QueryResponse queryResponse )
		{
			if ( OnQueryComplete != null )
			{
				QueryResponseEventArgs e = new QueryResponseEventArgs( queryCriteria, queryResponse );

				// Same dispatch as FireQueryCreatedEvent. It is reached from the QUERY_COMPLETE
				// notification branch.
				if ( OnQueryComplete.Target is System.Windows.Forms.Control )
				{
					Control targetControl = OnQueryComplete.Target as System.Windows.Forms.Control;
					targetControl.Invoke( OnQueryComplete, new object[] { this, e } );
				}
				else
				{
					OnQueryComplete( this, e );
				}
			}
		}
		
		#endregion

		#region Jabber Callbacks

		/// <summary>
		/// Routes by the namespace URI of the IQ query element. The two checks are independent ifs,
		/// and any other namespace is ignored. Every exception is caught and logged, so a malformed
		/// message never reaches CMM's event loop.
		/// </summary>
		private void CMM_OnJabberIQ( object sender, JabberIQEventArgs e )
		{
			try
			{
				if ( e.IQMsgQueryXml.NamespaceURI == "org:fentetix:jabber:querydetail" )
				{
					QueryCriteria queryCriteria = null;
					// A single querydetail IQ can carry several queryDetail elements, and each is
					// stored in document order.
					ArrayList queryResponses = GetQueryResponses( e.IQMsgQueryXml );

					foreach ( QueryResponse queryResponse in queryResponses )
					{
						queryCriteria = AddQueryResponse( queryResponse ).QueryCriteria;
					}
				}

				if ( e.IQMsgQueryXml.NamespaceURI == "org:fentetix:jabber:querynotification" )
				{
					QueryCriteria queryCriteria = null;
					// A notification is parsed by the same routine as a detail, but only its
					// status and queryKey are used here.
					QueryResponse queryResponse = ParseQueryResponseDetails( e.IQMsgQueryXml );

					myLog.Debug( "LOGOUT DEBUG INFO: queryResponse.Status = " + queryResponse.Status );

					// Only Complete and LoggedOff act; Processing and Error notifications are
					// logged and dropped.
					switch ( queryResponse.Status )
					{
						case QueryStatus.Complete:
							// A completion for an id not in the table still raises
							// OnQueryComplete, with null criteria.
							if ( myQueries.Contains( queryResponse.ClientQueryId ) )
							{
								Query query = ( Query ) myQueries[ queryResponse.ClientQueryId ];

								// The status comes from the notification itself, so the query
								// leaves Submitted or Processing and becomes eligible for removal
								// once it has been viewed.
								query.QueryStatus = queryResponse.Status;

								queryCriteria = query.QueryCriteria;
							}

							myLog.Info( "QUERY COMPLETE: " + queryResponse.ClientQueryId );

							FireQueryCompleteEvent( queryCriteria, queryResponse );
							break;
						case QueryStatus.LoggedOff:
							myLog.Info( "QUERY LOGGED OFF: " + queryResponse.ClientQueryId );

							// For a logoff, the notification's queryKey is compared with each
							// logged-in system's QueryLoginId, not with a query id.
							ArrayList loggedInSystemsList = 
								(ArrayList) Session.GetInstance()[ "org.fentetix.client.query.loggedInQuerySystems" ];

							LoggedinQuerySystem loggedOffQuerySystem = null;

							foreach ( LoggedinQuerySystem system in loggedInSystemsList )
							{
								if ( system.QueryLoginId == queryResponse.ClientQueryId )
								{
									loggedOffQuerySystem = system;
									break;
								}
							}

							// Listeners hear of the timeout before the system leaves the Session
							// list, so they can still read the current system.
							FireQuerySystemLoginTimeoutEvent( loggedOffQuerySystem );
							RemoveLoggedInQuerySystem( loggedOffQuerySystem.QuerySystem );
							break;
					}
				}
			}
			catch ( Exception ex )
			{
				myLog.Error( "CMM_OnJabberIQ failed.", ex );
			}
		}

		/// <summary>
		/// Picks the next numbered .qdr name in the save folder and writes the text there, doing
		/// nothing when no folder is configured. If the last name returned parses as a number
		/// larger than the file count, that number plus one is used; otherwise the count itself.
		/// Example: 00000.qdr, 00001.qdr and 00002.qdr give count 3 and last number 2, so 00003.qdr
		/// is used. A lone 00005.qdr gives 00006.qdr.
		/// </summary>
		private void WriteResponseToDisk( string responseText )
		{
			try
			{
				FileInfo responseSaveFile = null;

				string responseSaveDirectory = Utils.GetQueryResponseSaveDir();

				if ( responseSaveDirectory == null || responseSaveDirectory == string.Empty ) return;

				string[] filenames = System.IO.Directory.GetFiles(  responseSaveDirectory, "*.qdr", System.IO.SearchOption.TopDirectoryOnly );

				int fileCounter = 0;
				string resultCount = string.Empty;

				if ( filenames.Length > 0 )
				{
					try
					{
						// A non-numeric last name leaves fileCounter at 0, so the file count
						// decides the name.
						fileCounter = Convert.ToInt32( Path.GetFileNameWithoutExtension( filenames[ filenames.Length - 1 ] ) );
					}
					catch ( FormatException err)
					{
						myLog.Info( "File name is not numeric.", err );
					}
				}

				if ( filenames.Length < fileCounter )
				{
					resultCount = Convert.ToString( fileCounter + 1 );
				}
				else
				{
					resultCount = filenames.Length.ToString();
				}

				// Pads to five digits: 3 becomes 00003.qdr, while numbers above 99999 keep all
				// their digits.
				resultCount = resultCount.PadLeft( 5, '0' );
				resultCount += ".qdr";

				responseSaveFile =
					new FileInfo( Path.Combine( responseSaveDirectory, resultCount ) );

				int counter = 0;

				// When the chosen name is taken, count+1, count+2 and so on are tried. After more
				// than 10000 tries the loop stops and the last candidate is used.
				while ( responseSaveFile.Exists )
				{
					counter = counter + 1;
					resultCount = ( filenames.Length + counter ).ToString();
					resultCount = resultCount.PadLeft( 5, '0' );
					resultCount += ".qdr";

					responseSaveFile =
						new FileInfo( Path.Combine( responseSaveDirectory, resultCount ) );

					if ( counter > 10000 )
					{
						break;
					}
				}

				using ( StreamWriter outStream = responseSaveFile.CreateText() )
				{
					outStream.Write( responseText );
					outStream.Close();
				}
			}
			catch ( Exception ex )
			{
				myLog.Error( "WriteResponseToDisk failed.", ex );
			}
		}

		/// <summary>
		/// Order matters here. The raw XML is written to disk, the response is attached to its
		/// Query, and only then are the alert level, sound, CoMPASS forwarding and OnQueryResponse
		/// handled, so listeners always find the response stored. It returns the Query it used, or
		/// null if an exception came before one was found or made.
		/// </summary>
		private Query AddQueryResponse( QueryResponse queryResponse )
		{
			Query query = null;
			QueryCriteria queryCriteria = null;

			try
			{
				WriteResponseToDisk( queryResponse.ResponseXml.OuterXml );

				if ( myQueries.Contains( queryResponse.ClientQueryId ) )
				{
					query = ( Query ) myQueries[ queryResponse.ClientQueryId ];
					query.AddQueryResponse( queryResponse );
					queryCriteria = query.QueryCriteria;

				}
				else
				{
					// A reply with no matching local query, such as one arriving after
					// RemoveAllQueries, gets a new Query whose criteria hold only the id.
					queryCriteria = new QueryCriteria( queryResponse.ClientQueryId );
					query = new Query( queryCriteria );
					query.AddQueryResponse( queryResponse );

					myQueries.Add( ( string ) queryResponse.ClientQueryId, query );
				}

				// The alert level only rises. Example: Warning held and a Normal reply arrives, so
				// it stays Warning.
				if ( queryResponse.Urgency > myAlertLevel )
				{
					myAlertLevel = queryResponse.Urgency;
				}

				// High gets the hit sound; every other urgency, including Unknown, gets the normal
				// response sound.
				if ( queryResponse.Urgency == QueryUrgency.High )
				{
					SoundManager.PlayQueryHitSound();
				}
				else
				{
					SoundManager.PlayQueryResponseSound();
				}

				// The gateway call has its own try, so a CoMPASS failure is logged but does not
				// stop OnQueryResponse from firing.
				if ( (bool) Session.GetInstance()[ "org.fentetix.client.compass.enabled" ] )
				{
					try
					{
						myQueryCoMPASSGateway.SendQueryResponseToCoMPASS(
							query.CoMPASSID,
							queryResponse
							);
					}
					catch ( Exception ex )
					{
						myLog.Error( "Error sending to compass", ex );
					}
				}

				FireQueryResultEvent( queryCriteria, queryResponse );
			}
			catch ( Exception ex )
			{
				myLog.Error( "AddQueryResponse failed.", ex );
			}

			return query;
		}
		#endregion

		#region QueryResponse Parsing

		/// <summary>
		/// Iterates through all the query that were included in the xml, creates and adds QueryResponse
		/// object to the arraylist and returns the ArrayList.
		/// </summary>
		private ArrayList GetQueryResponses( XmlElement queryXmlElement )
		{
			// Every queryDetail element at any depth becomes one response, in document order, and
			// an empty list means nothing is stored.
			ArrayList queryResponses = new ArrayList();

			XmlNodeList queryDetailNodes = queryXmlElement.GetElementsByTagName( "queryDetail" );

			foreach ( XmlNode queryDetailXmlNode in queryDetailNodes )
			{
				QueryResponse queryResponse =
					ParseQueryResponseDetails( ( XmlElement ) queryDetailXmlNode );

				queryResponses.Add( queryResponse );
			}

			return queryResponses;
		}

		/// <summary>
		/// Parse the xml node representing the query and create a new QueryResponse object.
		/// </summary>
		private QueryResponse ParseQueryResponseDetails( XmlElement queryDetailXmlNode )
		{
			string clientQueryId = "";
			string detailKey = "";
			string subSource = "";
			QuerySource querySource = QuerySource.Unknown;
			QueryResponseFlag responseFlag = QueryResponseFlag.Unknown;
			QueryActivityType activityType = QueryActivityType.Unknown;
			QueryUrgency urgency = QueryUrgency.Unknown;
			QueryStatus status = QueryStatus.Processing;
			QueryResponse queryResponse = null;
			ArrayList imageFileList = new ArrayList();

			string treePath = "";
			
			try 
			{
				// The element is copied into its own document so that the '//' XPath searches
				// below stay inside this one detail. Setting XmlResolver to null stops LoadXml
				// from fetching any external resources.
				XmlDocument queryDocument = new XmlDocument();
				queryDocument.XmlResolver = null;
				queryDocument.LoadXml( queryDetailXmlNode.OuterXml );

				XPathNodeIterator nodeIterator;
				XPathNavigator nav = queryDocument.CreateNavigator();

				// Each attribute is searched at any depth. When it appears more than once, the
				// last match in document order wins, because the loop overwrites the value.
				nodeIterator = nav.Select( "//@queryKey" );
				
				while ( nodeIterator.MoveNext() )
				{
					clientQueryId = nodeIterator.Current.Value;
				}

				nodeIterator = nav.Select( "//@urgency" );
								
				while ( nodeIterator.MoveNext() )
				{
					// Urgency strings are matched case-sensitively; any other value, or a later
					// unrecognised one, gives Unknown.
					switch ( nodeIterator.Current.Value )
					{
						case "QUERY_URGENCY_NORMAL":
							urgency = QueryUrgency.Normal;
							break;
						case "QUERY_URGENCY_HIGH":
							urgency = QueryUrgency.High;
							break;
						case "QUERY_URGENCY_WARNING":
							urgency = QueryUrgency.Warning;
							break;
						default:
							urgency = QueryUrgency.Unknown;
							break; 
					}
				}

				nodeIterator = nav.Select( "//@detailKey" );
								
				while ( nodeIterator.MoveNext() )
				{
					detailKey = nodeIterator.Current.Value;
				}

				nodeIterator = nav.Select( "//@sourcesubtype" );

				while ( nodeIterator.MoveNext() )
				{
					// Only the one mapped code is expanded; any other subtype is kept verbatim.
					switch ( nodeIterator.Current.Value )
					{
						case "PANDP":
							subSource = "PAROLE AND PROBATION";
							break;
						default:
							subSource = nodeIterator.Current.Value;
							break;
					}
				}

				nodeIterator = nav.Select( "//@source" );
								
				while ( nodeIterator.MoveNext() )
				{
					// Sources are matched after ToUpper, so case does not matter. MILES is mapped
					// to METERS, and anything unlisted becomes Unknown.
					switch ( nodeIterator.Current.Value.ToUpper() )
					{
						case "VCIN":
							querySource = QuerySource.VCIN;
							break;
						case "WALES":
							querySource = QuerySource.WALES;
							break;
						case "MILES":
							querySource = QuerySource.METERS;
							break;
						case "NLETS":
							querySource = QuerySource.NLETS;
							break;
						case "NCIC":
							querySource = QuerySource.NCIC;
							break;
						case "MVA":
							querySource = QuerySource.MVA;
							break;
						case "LINX":
							querySource = QuerySource.LINXNCR;
							break;
						case "MD":
							querySource = QuerySource.MD;
							break;
						case "VA":
							querySource = QuerySource.VA;
							break;
						case "DC":
							querySource = QuerySource.DC;
							break;
						default:
							querySource = QuerySource.Unknown;
							break; 
					}
				}

				nodeIterator = nav.Select( "//@responseflag" );
								
				while ( nodeIterator.MoveNext() )
				{
					// An unlisted or misspelled flag becomes Unknown rather than failing the
					// parse.
					switch ( nodeIterator.Current.Value.ToUpper() )
					{
						case "HIT":
							responseFlag = QueryResponseFlag.Hit;
							break;
						case "NORECORD":
							responseFlag = QueryResponseFlag.NoRecord;
							break;
						case "RECORDFOUND":
							responseFlag = QueryResponseFlag.RecordFound;
							break;
						default:
							responseFlag = QueryResponseFlag.Unknown;
							break; 
					}
				}

				nodeIterator = nav.Select( "//@activitytype" );
								
				while ( nodeIterator.MoveNext() )
				{
					// Values match the upper-cased attribute text exactly, including the slash in
					// the gang/terrorist case.
					switch ( nodeIterator.Current.Value.ToUpper() )
					{
						case "ABANDONEDVEHICLE":
							activityType = QueryActivityType.AbandonedVehicle;
							break;
						case "CONCEALEDWEAPONPERMIT":
							activityType = QueryActivityType.ConcealedWeaponPermit;
							break;
						case "DEPORTEDFELON":
							activityType = QueryActivityType.DeportedFelon;
							break;
						case "DRIVERSLICENSE":
							activityType = QueryActivityType.DriversLicense;
							break;
						case "MISSINGPERSON":
							activityType = QueryActivityType.MissingPerson;
							break;
						case "PAROLE":
							activityType = QueryActivityType.Parole;
							break;
						case "RESTRAININGORDER":
							activityType = QueryActivityType.RestrainingOrder;
							break;
						case "SEXUALOFFENDER":
							activityType = QueryActivityType.SexualOffender;
							break;
						case "STOLENVEHICLE":
							activityType = QueryActivityType.StolenVehicle;
							break;
						case "VIOLENTGANG/TERRORISTORGANIZATION":
							activityType = QueryActivityType.ViolentGang_TerroristOrganization;
							break;
						case "WANTEDVEHICLE":
							activityType = QueryActivityType.WantedVehicle;
							break;
						case "STOLENLICENSEPLATE":
							activityType = QueryActivityType.StolenLicensePlate;
							break;
						case "VEHICLEREGISTRATION":
							activityType = QueryActivityType.VehicleRegistration;
							break;
						case "WARRANT":
							activityType = QueryActivityType.Warrant;
							break;
						case "IMAGE":
							activityType = QueryActivityType.Image;
							break;
						case "OTHER":
							activityType = QueryActivityType.Other;
							break;
						case "NCIC":
							activityType = QueryActivityType.NCIC;
							break;
						default:
							activityType = QueryActivityType.Unknown;
							break; 
					}
				}

				nodeIterator = nav.Select( "//@status" );
				while ( nodeIterator.MoveNext() )
				{
					// With no status attribute, or an unlisted one, the response stays Processing.
					switch ( nodeIterator.Current.Value.ToUpper() )
					{
						case "QUERY_COMPLETE":
							status = QueryStatus.Complete;
							myLog.Debug( "LOGOUT DEBUG INFO: queryStatus = " + status );
							break;
						case "QUERY_LOGGEDOFF":
							status = QueryStatus.LoggedOff;
							myLog.Debug( "LOGOUT DEBUG INFO: queryStatus = " + status );
							break;
						default:
							status = QueryStatus.Processing;
							myLog.Debug( "LOGOUT DEBUG INFO: queryStatus = " + status );
							break;
					}
				}

				// store image ids in an arraylist
				bool complete = false;
				int counter = 0;

				// Probes image0, image1 and so on, and stops at the first index with no attribute.
				// Example: image0 and image1 give image0.jpg and image1.jpg, and the loop ends at
				// image2. An image2 after a missing image1 would never be read.
				while ( complete == false )
				{
					nodeIterator = nav.Select( "//@image" + counter );
					complete = true;

					while ( nodeIterator.MoveNext() )
					{
						string imageId = nodeIterator.Current.Value;
						complete = false;
					
						imageFileList.Add( createImageFile( imageId, "image" + counter ) );
					}

					counter++;
				}

				// add tree path to response
				if (status != QueryStatus.Complete)
				{
					nodeIterator = nav.Select("//@treepath");

					if (nodeIterator != null && nodeIterator.MoveNext())
					{
						treePath = nodeIterator.Current.Value;
					}
				}
				
			}
			catch ( Exception ex )
			{
				// On a parse failure the status becomes Error. Fields read before the failure keep
				// their values and a response is still built.
				myLog.Error( ex.Message, ex );
				status = QueryStatus.Error;
			}

			// A response is always returned, carrying the original element and its inner text
			// together with the current CMCF time.
			queryResponse =
				new QueryResponse(
					clientQueryId,
					detailKey,
					urgency,
					querySource,
					subSource,
					responseFlag,
					activityType,
					status,
					queryDetailXmlNode.InnerText,
					queryDetailXmlNode,
					CMCFManager.GetInstance().FenteTixTime,
					false,
					imageFileList,
					treePath );

			return queryResponse;
		}

		/// <summary>
		/// Builds a Pending file record in the temp folder named after its attribute, such as
		/// image0.jpg. FileId carries the server's image id and both owner ids are left null.
		/// </summary>
		private FenteTixFile createImageFile( string imageId, string fileName )
		{
			FenteTixFile imageFile =
				new FenteTixFile();

			imageFile.FileName = fileName + ".jpg";
			imageFile.FilePath = Utils.GetTempDir();
			imageFile.ActionStatus = FileActionStatus.Pending;
			imageFile.OwnerResourceId = null;
			imageFile.FileId = imageId;
			imageFile.Description = "Query result image.";
			imageFile.OwnerUserId = null;
			
			return imageFile;
		}

		#endregion

		#region Parsing Functions

		/// <summary>
		/// Converts a query type to its query summary display text.
		/// </summary>
		public static string ParseQueryType( QueryType type )
		{
			// Only LicensePlate gets a custom label, "Tag"; every other type shows its enum name.
			switch ( type )
			{
				case QueryType.LicensePlate:
					return "Tag";
				default:
					return type.ToString();
			}
		}

		/// <summary>
		/// Converts a query system to a user state.
		/// </summary>
		public static string ParseQuerySystemToUserState( QuerySource sourceDB )
		{
			// Only these five sources map to a state label; any other source gives an empty
			// string.
			string userState;

			switch ( sourceDB )
			{
				case QuerySource.VCIN:
					userState = "VA";
					break;
				case QuerySource.METERS:
					userState = "MD";
					break;
				case QuerySource.WALES:
					userState = "DC";
					break;
				case QuerySource.LINXNCR:
					userState = "LINX";
					break;
				case QuerySource.LINXVA:
					userState = "LINXVA";
					break;
				default:
					userState = "";
					break;
			}

			return userState;
		}

		/// <summary>
		/// Only VA, MD and DC map back. The LINX labels have no reverse mapping and give Unknown.
		/// </summary>
		public static QuerySource ParseUserStateToQuerySystem( string userState )
		{
			QuerySource querySystem;

			switch ( userState )
			{
				case "VA":
					querySystem = QuerySource.VCIN;
					break;
				case "MD":
					querySystem = QuerySource.METERS;
					break;
				case "DC":
					querySystem = QuerySource.WALES;
					break;
				default:
					querySystem = QuerySource.Unknown;
					break;
			}

			return querySystem;
		}

		/// <summary>
		/// Takes source names as sent by the server, so MILES maps to MD, just as
		/// ParseQueryResponseDetails maps it to METERS.
		/// </summary>
		public static string ParseQuerySystemToUserState( string sourceDB )
		{
			string userState;
			
			switch ( sourceDB )
			{
				case "VCIN":
					userState = "VA";
					break;
				case "MILES":
					userState = "MD";
					break;
				case "WALES":
					userState = "DC";
					break;
				default:
					userState = "";
					break;
			}

			return userState;
		}

		/// <summary>
		/// SubmitPending gets a readable two-word label; every other status shows its enum name.
		/// </summary>
		public static string ParseQueryStatus( QueryStatus status )
		{
			switch ( status )
			{
				case QueryStatus.SubmitPending:
					return "Submission Pending";
				default:
					return status.ToString();
			}
		}

		#endregion

		#region Query Submissions

		/// <summary>
		/// The query is stored through AddQuery before the work item is queued, so the completion
		/// callback can find it by id. Any exception, including a duplicate id from AddQuery, is
		/// logged and the caller is not told.
		/// </summary>
		public void RunPersonQuery(
			string lastName,
			string firstName,
			string middleName,
			string dobYear,
			string dobMonth,
			string dobDay,
			string sex,
			string race,
			string personState,
			string purposeCode,
			QuerySource querySource,
			string coMPASSID,
			bool bIsTranscript,
			bool isLinxNCR,
			bool isLinxVA,
			string justification
			)
		{
			try
			{
				QueryCriteria queryCriteria =
					new QueryCriteria(
					lastName,
					firstName,
					middleName,
					dobYear,
					dobMonth,
					dobDay,
					sex,
					race,
					personState,
					purposeCode,
					querySource,
					bIsTranscript,
					isLinxNCR,
					isLinxVA,
					justification
					);

				Query query = new Query( queryCriteria );
				query.CoMPASSID = coMPASSID;
				
				AddQuery( query );

				myLog.Debug( "SUBMITTING PERSON QUERY" );

				WIStartPersonQuery wiStartPersonQuery =
					new WIStartPersonQuery(
						queryCriteria,
						CMCFManager.GetInstance().CMM,
						7,
						2,
						3
						);

				wiStartPersonQuery.OnWorkItemComplete += 
					new WorkItem.WorkItemCompleteEventHandler( wiStartPersonQuery_OnWorkItemComplete );
				wiStartPersonQuery.OnWorkItemFailed += 
					new WorkItem.WorkItemFailedEventHandler( wiStartPersonQuery_OnWorkItemFailed );

				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wiStartPersonQuery );
			}
			catch ( Exception ex )
			{
				myLog.Error( ex.Message, ex );
			}
		}

		/// <summary>
		/// Same flow as RunPersonQuery. The criteria use the typed constructor with QueryType.VIN,
		/// and the transcript flag is fixed to false.
		/// </summary>
		public void RunVinQuery(
			string vin,
			string carState,
			string purposeCode,
			QuerySource querySource,
			string coMPASSID,
			bool isLinxNCR,
			bool isLinxVA,
			string justification
			)
		{
			try
			{
				QueryCriteria queryCriteria =
					new QueryCriteria(
					QueryType.VIN,
					vin,
					carState,
					purposeCode,
					querySource,
					false,
					isLinxNCR,
					isLinxVA,
					justification
					);

				Query query = new Query( queryCriteria );
				query.CoMPASSID = coMPASSID;
				AddQuery( query );

				myLog.Debug( "SUBMITTING PLATE QUERY" );

				WIVINQuery wiVINQuery =
					new WIVINQuery(
					queryCriteria,
					CMCFManager.GetInstance().CMM,
					7,
					2,
					3
					);

				wiVINQuery.OnWorkItemComplete += 
					new WorkItem.WorkItemCompleteEventHandler( wiStartVinQuery_OnWorkItemComplete );
				wiVINQuery.OnWorkItemFailed += 
					new WorkItem.WorkItemFailedEventHandler( wiStartVinQuery_OnWorkItemFailed );

				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wiVINQuery );
			}
			catch ( Exception ex )
			{
				myLog.Error( ex.Message, ex );
			}
		}

		/// <summary>
		/// Same flow as RunPersonQuery. The OLN criteria also carry whether a picture was
		/// requested, which ties in with the image attributes parsed from replies.
		/// </summary>
		public void RunOlnQuery(
			string oln,
			string carState,
			string purposeCode,
			bool requestPicture,
			QuerySource querySource,
			string coMPASSID,
			bool bIsTranscript,
			bool isLinxNCR,
			bool isLinxVA,
			string justification
			)
		{
			try
			{
				QueryCriteria queryCriteria =
					new QueryCriteria(
					oln,
					carState,
					purposeCode,
					requestPicture,
					querySource,
					bIsTranscript,
					isLinxNCR,
					isLinxVA,
					justification
					);

				Query query = new Query( queryCriteria );
				query.CoMPASSID = coMPASSID;
				AddQuery( query );

				myLog.Debug( "SUBMITTING OLN QUERY" );

				WIOlnQuery wiOlnQuery =
					new WIOlnQuery(
					queryCriteria,
					CMCFManager.GetInstance().CMM,
					7,
					2,
					3
					);

				wiOlnQuery.OnWorkItemComplete += 
					new WorkItem.WorkItemCompleteEventHandler( wiStartOlnQuery_OnWorkItemComplete );
				wiOlnQuery.OnWorkItemFailed += 
					new WorkItem.WorkItemFailedEventHandler( wiStartOlnQuery_OnWorkItemFailed );

				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wiOlnQuery );
			}
			catch ( Exception ex )
			{
				myLog.Error( ex.Message, ex );
			}
		}

		/// <summary>
		/// Uses the general ten-argument criteria constructor with QueryType.Article. Only the
		/// article type, serial number and OAN slots are set; the rest are null, and there are no
		/// LINX or justification arguments.
		/// </summary>
		public void RunArticleQuery(
			string articleType,
			string serialNumber,
			string oan,
			QuerySource querySource,
			string coMPASSID )
		{
			try
			{
				QueryCriteria queryCriteria =
					new QueryCriteria(
					QueryType.Article,
					articleType,
					serialNumber,
					oan,
					null,
					null,
					null,
					null,
					null,
					querySource
					);

				Query query = new Query( queryCriteria );
				query.CoMPASSID = coMPASSID;
				AddQuery( query );

				myLog.Debug( "SUBMITTING ARTICLE QUERY" );

				WIStartArticleQuery wiStartArticleQuery =
					new WIStartArticleQuery(
					queryCriteria,
					CMCFManager.GetInstance().CMM,
					7,
					2,
					3
					);

				wiStartArticleQuery.OnWorkItemComplete += 
					new WorkItem.WorkItemCompleteEventHandler( wiStartArticleQuery_OnWorkItemComplete );
				wiStartArticleQuery.OnWorkItemFailed += 
					new WorkItem.WorkItemFailedEventHandler( wiStartArticleQuery_OnWorkItemFailed );

				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wiStartArticleQuery );
			}
			catch ( Exception ex )
			{
				myLog.Error( ex.Message, ex );
			}
		}

		/// <summary>
		/// Same constructor as RunArticleQuery. For boats the OAN, hull number, registration and
		/// state slots are set and the other slots are null.
		/// </summary>
		public void RunBoatQuery(
			string registration,
			string boatHullNum,
			string oan,
			string state,
			QuerySource querySource,
			string coMPASSID )
		{
			try
			{
				QueryCriteria queryCriteria =
					new QueryCriteria(
					QueryType.Boat,
					null,
					null,
					oan,
					null,
					null,
					boatHullNum,
					registration,
					state,
					querySource
					);

				Query query = new Query( queryCriteria );
				query.CoMPASSID = coMPASSID;
				AddQuery( query );

				myLog.Debug( "SUBMITTING BOAT QUERY" );

				WIStartBoatQuery wiStartBoatQuery =
					new WIStartBoatQuery(
					queryCriteria,
					CMCFManager.GetInstance().CMM,
					7,
					2,
					3
					);

				wiStartBoatQuery.OnWorkItemComplete += 
					new WorkItem.WorkItemCompleteEventHandler( wiStartBoatQuery_OnWorkItemComplete );
				wiStartBoatQuery.OnWorkItemFailed += 
					new WorkItem.WorkItemFailedEventHandler( wiStartBoatQuery_OnWorkItemFailed );

				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wiStartBoatQuery );
			}
			catch ( Exception ex )
			{
				myLog.Error( ex.Message, ex );
			}
		}

		/// <summary>
		/// Same constructor as RunArticleQuery. For guns the serial number, manufacturer and
		/// caliber slots are set and the other slots are null.
		/// </summary>
		public void RunGunQuery(
			string serialNum,
			string manufacturer,
			string caliber,
			QuerySource querySource,
			string coMPASSID )
		{
			try
			{
				QueryCriteria queryCriteria =
					new QueryCriteria(
					QueryType.Gun,
					null,
					serialNum,
					null,
					manufacturer,
					caliber,
					null,
					null,
					null,
					querySource
					);

				Query query = new Query( queryCriteria );
				query.CoMPASSID = coMPASSID;
				AddQuery( query );

				myLog.Debug( "SUBMITTING GUN QUERY" );

				WIStartGunQuery wiStartGunQuery =
					new WIStartGunQuery(
					queryCriteria,
					CMCFManager.GetInstance().CMM,
					7,
					2,
					3
					);

				wiStartGunQuery.OnWorkItemComplete += 
					new WorkItem.WorkItemCompleteEventHandler( wiStartGunQuery_OnWorkItemComplete );
				wiStartGunQuery.OnWorkItemFailed += 
					new WorkItem.WorkItemFailedEventHandler( wiStartGunQuery_OnWorkItemFailed );

				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wiStartGunQuery );
			}
			catch ( Exception ex )
			{
				myLog.Error( ex.Message, ex );
			}
		}

		/// <summary>
		/// Same flow as RunPersonQuery, with plate number, expiration year, car type and state as
		/// the criteria.
		/// </summary>
		public void RunPlateQuery(
			string licensePlate,
			string expirationYear,
			string carType,
			string carState,
			string purposeCode,
			QuerySource querySource,
			string coMPASSID,
			bool isLinxNCR,
			bool isLinxVA,
			string justification
			)
		{
			try
			{
				QueryCriteria queryCriteria =
					new QueryCriteria(
					licensePlate,
					expirationYear,
					carType,
					carState,
					purposeCode,
					querySource,
					isLinxNCR,
					isLinxVA,
					justification
					);

				Query query = new Query( queryCriteria );
				query.CoMPASSID = coMPASSID;

				AddQuery( query );

				myLog.Debug( "SUBMITTING PLATE QUERY" );

				WIStartPlateQuery wiStartPlateQuery =
					new WIStartPlateQuery(
					queryCriteria,
					CMCFManager.GetInstance().CMM,
					7,
					2,
					3
					);

				wiStartPlateQuery.OnWorkItemComplete += 
					new WorkItem.WorkItemCompleteEventHandler( wiStartPlateQuery_OnWorkItemComplete );
				wiStartPlateQuery.OnWorkItemFailed += 
					new WorkItem.WorkItemFailedEventHandler( wiStartPlateQuery_OnWorkItemFailed );

				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wiStartPlateQuery );
			}
			catch ( Exception ex )
			{
				myLog.Error( ex.Message, ex );
			}
		}

		#endregion

		#region Query Submission Callbacks

		/// <summary>
		/// Each completion handler treats the trimmed work-item result as the client query id, and
		/// each failure handler delegates to RegisterStartQueryFailed.
		/// </summary>
		private void wiStartVinQuery_OnWorkItemComplete( object sender, WorkItemEventArgs e )
		{
			UpdateQueryStatus( e.Result.ToString().Trim() );
		}

		private void wiStartVinQuery_OnWorkItemFailed( object sender, WorkItemEventArgs e )
		{
			RegisterStartQueryFailed( e );
		}

		private void wiStartOlnQuery_OnWorkItemComplete( object sender, WorkItemEventArgs e )
		{
			UpdateQueryStatus( e.Result.ToString().Trim() );
		}

		private void wiStartOlnQuery_OnWorkItemFailed( object sender, WorkItemEventArgs e )
		{
			RegisterStartQueryFailed( e );
		}

		private void wiStartPersonQuery_OnWorkItemComplete( object sender, WorkItemEventArgs e )
		{
			UpdateQueryStatus( e.Result.ToString().Trim() );
		}

		private void wiStartPersonQuery_OnWorkItemFailed( object sender, WorkItemEventArgs e )
		{
			RegisterStartQueryFailed( e );
		}

		private void wiStartPlateQuery_OnWorkItemComplete( object sender, WorkItemEventArgs e )
		{
			UpdateQueryStatus( e.Result.ToString().Trim() );
		}

		private void wiStartPlateQuery_OnWorkItemFailed( object sender, WorkItemEventArgs e )
		{
			RegisterStartQueryFailed( e );
		}

		private void wiStartArticleQuery_OnWorkItemComplete( object sender, WorkItemEventArgs e )
		{
			UpdateQueryStatus( e.Result.ToString().Trim() );
		}

		private void wiStartArticleQuery_OnWorkItemFailed( object sender, WorkItemEventArgs e )
		{
			RegisterStartQueryFailed( e );
		}

		private void wiStartBoatQuery_OnWorkItemComplete( object sender, WorkItemEventArgs e )
		{
			UpdateQueryStatus( e.Result.ToString().Trim() );
		}

		private void wiStartBoatQuery_OnWorkItemFailed( object sender, WorkItemEventArgs e )
		{
			RegisterStartQueryFailed( e );
		}

		private void wiStartGunQuery_OnWorkItemComplete( object sender, WorkItemEventArgs e )
		{
			UpdateQueryStatus( e.Result.ToString().Trim() );
		}

		private void wiStartGunQuery_OnWorkItemFailed( object sender, WorkItemEventArgs e )
		{
			RegisterStartQueryFailed( e );
		}

		/// <summary>
		/// The failure is always logged. Only an exception whose exact type is QueryStartException,
		/// not a subclass, adds a High-urgency Error response for its criteria through
		/// AddQueryResponse and raises OnQueryError.
		/// </summary>
		private void RegisterStartQueryFailed( WorkItemEventArgs e )
		{
			myLog.Error( e.ErrorDescr, e.Exception );

			try
			{
				if ( e.Exception.GetType().Equals( typeof( QueryStartException ) ) )
				{
					string errorInfo = "*****QUERY SUBMISSION FAILED*****.\r\nFenteTix server response is:\r\n" + e.ErrorDescr;
					QueryCriteria queryCriteria = ( ( QueryStartException ) e.Exception ).QueryCriteria;
					QueryResponse queryResponse =
						new QueryResponse(
						queryCriteria.ClientQueryId,
						null,
						QueryUrgency.High,
						QuerySource.Unknown,
						"",
						QueryResponseFlag.Unknown,
						QueryActivityType.Unknown,
						QueryStatus.Error,
						errorInfo,
						null,
						CMCFManager.GetInstance().FenteTixTime,
						false,
						null,
						"");

					Query query = AddQueryResponse( queryResponse );

					FireQueryErrorEvent( query );
				}
			}
			catch ( Exception ex )
			{
				myLog.Error( "wiStartPlateQuery_OnWorkItemFailed failed. ", ex );
			}
		}

		/// <summary>
		/// An id not in the table is ignored. The status change happens under SyncRoot, and
		/// OnQuerySubmitted fires after the lock is released.
		/// </summary>
		private void UpdateQueryStatus( string queryId )
		{
			try
			{
				if ( myQueries.ContainsKey( queryId ) )
				{
					Query query = null;

					lock ( myQueries.SyncRoot )
					{
						query = ( Query ) myQueries[ queryId ];
						query.QueryStatus = QueryStatus.Submitted;
					}

					myLog.Debug( "QUERY SUBMITTED: " + queryId );

					FireQuerySubmittedEvent( query );
				}
			}
			catch( Exception ex )
			{
				myLog.Error( ex.Message, ex );
			}
		}

		#endregion

		#region Misc

		/// <summary>
		/// Reads terminalId from connectionConfig.xml in the config folder, with an empty string as
		/// the fallback.
		/// </summary>
		public static string GetCurrentTerminalId()
		{
			string terminalId =
				Config.ReadConfigProfile(
				"serverProfile",
				"profileName",
				"profile",
				"connection",
				"terminalId",
				Config.ConfigFilesLocation + "connectionConfig.xml" );

			terminalId =
				Config.ParseToString(
				"terminalId",
				terminalId,
				"",
				Config.ConfigFilesLocation + "connectionConfig.xml" );

			return terminalId;
		}

		/// <summary>
		/// The new system is appended only when the Session already holds the list. It then becomes
		/// the current system unless the current one is VCIN or METERS, and a LINX source never
		/// becomes current. Example: current Unknown, add WALES and the current becomes WALES; add
		/// VCIN and it becomes VCIN; add WALES again and it stays VCIN.
		/// </summary>
		public void AddLoggedInQuerySystem( QuerySource querySystem, string queryLoginId )
		{
			try
			{
				if ( Session.GetInstance().ContainsKey( "org.fentetix.client.query.loggedInQuerySystems" ) )
				{
					ArrayList loggedInSystemsList = 
						( ArrayList ) Session.GetInstance().Get( "org.fentetix.client.query.loggedInQuerySystems" );
					loggedInSystemsList.Add( new LoggedinQuerySystem( querySystem, queryLoginId ) );
				}

				QuerySource currentQuerySystem =
					( QuerySource ) Session.GetInstance().Get( "org.fentetix.client.query.currentQuerySystem" );

				switch ( currentQuerySystem )
				{
					case QuerySource.VCIN:
					case QuerySource.METERS:
						break;
					default:
						if ( querySystem != QuerySource.LINXNCR && querySystem != QuerySource.LINXVA )
						{
							Session.GetInstance().Update( "org.fentetix.client.query.currentQuerySystem", querySystem);
						}
						break;
				}
			}
			catch ( Exception ex )
			{
				myLog.Error( "AddLoggedInQuerySystem failed.", ex );
			}
		}

		/// <summary>
		/// Removes the first list entry for this source. If that source was current, the first
		/// remaining entry becomes current, or Unknown when the list is empty.
		/// </summary>
		public void RemoveLoggedInQuerySystem( QuerySource querySystem )
		{
			try
			{
				if ( Session.GetInstance().ContainsKey( "org.fentetix.client.query.loggedInQuerySystems" ) )
				{
					ArrayList loggedInSystemsList = 
						( ArrayList ) Session.GetInstance().Get( "org.fentetix.client.query.loggedInQuerySystems" );

					foreach ( LoggedinQuerySystem system in loggedInSystemsList )
					{
						if ( system.QuerySystem == querySystem )
						{
							lock ( loggedInSystemsList.SyncRoot )
							{
								loggedInSystemsList.Remove( system );
							}

							// Breaking right after the removal matters, because changing an
							// ArrayList during foreach makes the next MoveNext throw.
							break;
						}
					}

					QuerySource currentQuerySystem =
						( QuerySource ) Session.GetInstance().Get( "org.fentetix.client.query.currentQuerySystem" );

					if ( currentQuerySystem == querySystem )
					{
						if ( loggedInSystemsList.Count > 0)
						{
							Session.GetInstance().Update( "org.fentetix.client.query.currentQuerySystem",
								((LoggedinQuerySystem) loggedInSystemsList[0]).QuerySystem);
						} else
						{
							Session.GetInstance().Update( "org.fentetix.client.query.currentQuerySystem", QuerySource.Unknown);
						}
					}
				}
			}
			catch ( Exception ex )
			{
				myLog.Error( "RemoveLoggedInQuerySystem failed.", ex );
			}
		}

		#endregion
	}
}
