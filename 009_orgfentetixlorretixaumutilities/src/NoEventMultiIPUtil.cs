/*
 * Fetches a URL by resolving its host to every IP address and requesting each address at once on
 * thread-pool workers, returning the first HTTP response that arrives. MultiIPGetResponse builds
 * the list of URLs, queues RequestWorkItem for each one, then polls every 100 ms until the shared
 * outstanding count reaches zero or MultiIPUtil.TimeoutInterval passes. Workers record the first
 * response, the first HTTP error and the first connection failure in instance fields under
 * lock(this), so each instance serves one call. multiIPHttpGetSize wraps this to read
 * ContentLength.
 */
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System;
using System.Threading;
using System.IO;
using log4net;
using org.fentetix.lorretix.bdtm.utilities;


namespace org.fentetix.lorretix.aum.utilities {
	/// <summary>
	/// Class that does the process intensive IP requests.
	/// </summary>
	public class NoEventMultiIPUtil {
		public class WebRequestInfo {			
			public WebRequest Request;
			public IAsyncResult asyncResult;
		}

		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		
		private HttpWebResponse myFirstBackResponse=null;
		/// <summary>
		/// Requests still outstanding. A success or an HTTP error sets it to 0, and that worker's
		/// final decrement then takes it to -1, which the &lt;= 0 test still accepts.
		/// </summary>
		private volatile int myIPCount= 0 ;
		private Exception myFirstException=null;	
		private WebException myActiveException=null;
		
		private NoEventMultiIPUtil() {
		}

		public static NoEventMultiIPUtil getMultiIPInstance() {
			return new NoEventMultiIPUtil();
		}

		public HttpWebResponse MultiIPGetResponse(string URL) {
			Uri url = new Uri(URL);
			ArrayList workItems=new ArrayList();
			myLog.Debug("IsBypassed:" + URL + "=" + WebRequest.DefaultWebProxy.IsBypassed(url).ToString() );
			// A bypassed proxy or OverrideProxy means the host is swapped for each resolved
			// address; otherwise the URL goes to the proxy unchanged as the only item.
			if ( WebRequest.DefaultWebProxy.IsBypassed(url) || MultiIPUtil.OverrideProxy ) {
				myLog.Debug("Looking up IP addresses for " + url.Host);
			
				IPHostEntry ipHostEntry = Dns.GetHostEntry( url.Host );
				IPAddress[] ips=ipHostEntry.AddressList;
			
				foreach ( IPAddress ip in ips ) {
					myLog.Debug(" Found IP " + ip.ToString() + " for " + url.Host );
					if ( url.Host != ip.ToString() )
						workItems.Add( URL.Replace(url.Host, ip.AddressFamily == AddressFamily.InterNetworkV6 ? "[" + ip.ToString() + "]" : ip.ToString() ) );
				}
				if ( workItems.Count == 0 )
					workItems.Add( URL );
			} else {
				myLog.Debug("Proxy detected adding:" + URL);
				workItems.Add( URL );
			}

			// Set before queuing, so worker decrements count down from the total.
			myIPCount = workItems.Count;
			myFirstBackResponse=null;

			foreach( string wi in workItems ) {
				myLog.Debug("Enqueuing workitem to request " + wi );
				int test,test2;
				ThreadPool.GetAvailableThreads(out test,out test2);
				myLog.Debug("Worker threads = " + test + ", completion port threads = " + test2);
				if ( ThreadPool.QueueUserWorkItem( new WaitCallback(RequestWorkItem), wi ) ) {
					myLog.Debug("Finished enqueuing workitem to request " + wi );
				} else {
					myLog.Debug("Failed to enqueuing workitem");
				}
			}
			
			myLog.Debug("Waiting " + MultiIPUtil.TimeoutInterval + " ms for response from web server.");
			DateTime start = DateTime.Now;
			bool webAnswered=false;
			while ( !webAnswered && ( (DateTime.Now - start) < TimeSpan.FromMilliseconds( MultiIPUtil.TimeoutInterval ) ) ) {
				System.Threading.Thread.Sleep( 100 );
				lock(this) {
					if ( myIPCount <= 0 ) {
						webAnswered=true;
					}
				}
			}
			
			// Time ran out with requests pending; the timeout exception replaces any HTTP error
			// stored so far.
			if (myIPCount > 0 ) {
				// Either got back error or didn't get ip back.
				myLog.Debug("Attempt to retrieve " + URL + " timed out.");
				myActiveException = new MultiIPUtil.ConnectionTimedOutException("Attempt to retrieve " + URL + " timed out." );
			}
			
			// A response wins; otherwise an HTTP error or timeout is thrown before a connection
			// failure.
			if ( myFirstBackResponse != null ) {
				myLog.Debug("First back response is: " + myFirstBackResponse.ResponseUri.ToString() );
			} else {
				if ( myActiveException != null ) {
					throw myActiveException;
				} else {
					throw myFirstException;
				}
			}
			
			return myFirstBackResponse;
		}
		
		
		/// <summary>
		/// Requests one address-substituted URL and reports into the shared fields; myIPCount is
		/// decremented at the end of every path except the late-response return.
		/// </summary>
		private void RequestWorkItem( object asyncObject ) {
			int test,test2;
			try {
				myLog.Debug("Entering Requester WorkItem.");
				ThreadPool.GetAvailableThreads(out test,out test2);
				myLog.Debug("Worker threads = " + test + ", completion port threads = " + test2);
				string ip = (string)asyncObject;
				myLog.Debug("Creating request for " + ip );
				HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create( ip );
				if ( MultiIPUtil.OverrideProxy ) {
					myLog.Debug("Bypassing proxy");
					// A WebProxy with a null address sends the request directly, not through the
					// default proxy.
					WebProxy proxy = new WebProxy();
					proxy.Address=null;
					webRequest.Proxy=proxy;
				}
	
				myLog.Debug("Getting response for " + ip );
				HttpWebResponse fresponse =(HttpWebResponse)webRequest.GetResponse();
				
				myLog.Debug("Recieved response for " + webRequest.RequestUri );
				
				// Only the first response is kept open; later ones are closed, and zeroing the
				// count ends the caller's wait.
				lock ( this ) {
					if ( myFirstBackResponse != null ) {
						myLog.Debug("Already have response for " + webRequest.RequestUri + ", returning." );
						fresponse.Close();
						return;
					}
					myLog.Debug("Setting first back response." );
					myFirstBackResponse=fresponse;
					myIPCount=0; // Now all others are useless.
				}
			} catch ( WebException webE ) {
				// A response on the exception means the server answered with an error status; none
				// means it could not be reached.
				HttpWebResponse errorResponse = webE.Response as HttpWebResponse;
				if ( errorResponse!=null) {
					lock(this) {
						if ( myActiveException == null )
							myActiveException = webE;
					    myLog.Debug("Got error directly from web server.");
					}
				}  else {
					myLog.Debug("Got error on attempting to contact web server.");
					lock(this) {
						if ( myFirstException==null) {
							myLog.Debug("Setting my first exception.");
							myFirstException=webE;
						}
					}
				}
				if ( errorResponse != null ) {
					System.Net.HttpStatusCode errorCode =  errorResponse.StatusCode;
					myLog.Info("Got active failure response, code " + errorCode );
					lock(this) {
						// The error response stays open only when it is the stored exception and
						// no success exists, so the caller can still read it.
						if ( myActiveException != webE || myFirstBackResponse != null )
							errorResponse.Close();
						myIPCount = 0;
					}
				}
				myLog.Debug( webE );
			} catch (Exception e ) {
				lock ( this ) {
					myLog.Debug("Got unexpected exception on attempting to contact web server.");
					if ( myFirstException==null ) {
						myLog.Debug("Setting my first exception.");
						myFirstException=e;
					}
				}
				myLog.Debug( e.ToString() );
			}
			lock ( this ) {
				myIPCount--;
			}
		}
		
		
		/// <summary>
		/// Method that returns the ContentLength field value in the HTTP headers
		/// of the provided URL.  It does this by doing a pseudo lookup on all the
		/// IP addresses that the provided URL's domain name resolves to.  It then
		/// enqueues work items to do a lookup on the other actual IP addresses.  It
		/// returns the value that the first webserver responds with.
		/// </summary>
		/// <param name="URL">The URL to question</param>
		/// <returns>Value of ContentLength from first webserver to respond.</returns>
		public static long multiIPHttpGetSize( string URL ) {	
			// Exceptions from MultiIPGetResponse propagate; the response is closed once its length
			// is read.
			HttpWebResponse fresponse = NoEventMultiIPUtil.getMultiIPInstance().MultiIPGetResponse( URL );
			long contentLength = fresponse.ContentLength;

			fresponse.Close();
			
			return contentLength; 
		}
		
		
	
		/// <summary>
		/// Reads and writes MultiIPUtil's static setting, so a change affects every caller.
		/// </summary>
		public static int TimeoutInterval {
			get {
				return MultiIPUtil.TimeoutInterval;
			}
			set {
				MultiIPUtil.TimeoutInterval = value;
			}
		}

	}


}
