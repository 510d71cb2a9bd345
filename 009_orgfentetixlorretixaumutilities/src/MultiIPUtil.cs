/*
 * Sends the same web request to every IP address the URL's host resolves to and returns whichever
 * response arrives first. MultiIPGetResponse builds one URL per address, starts all requests
 * asynchronously, and blocks on a shared event until a callback signals it or the timeout passes.
 * ResponseCallback runs once per request on other threads. Under a lock on the event, it records
 * the first response, an HTTP error answer, or the first other failure, and counts finished
 * requests. The waiting thread then returns the response or throws the recorded exception.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using log4net;

namespace org.fentetix.lorretix.aum.utilities
{
    public class MultiIPUtil
    {
        static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public const int    DEFAULT_TIMEOUT_IN_MS   = 10000;
        /// <summary>
        /// Static, so one value applies to every instance; it is read each time MultiIPGetResponse
        /// starts waiting.
        /// </summary>
        private static int  myTimeoutInMS           = DEFAULT_TIMEOUT_IN_MS;
        /// <summary>
        /// Signalled by callbacks to wake the waiting caller; it is also the lock object guarding
        /// the shared fields below.
        /// </summary>
        private ManualResetEvent foundOne   = new ManualResetEvent(false);

        private WebResponse   myFirstBackResponse   = null;
        private int           myIPCount             = 0;

        /// <summary>
        /// First failure that carried no HTTP response, such as a refused connection; it is thrown
        /// only when nothing better was recorded.
        /// </summary>
        private Exception     myFirstException      = null;
        /// <summary>
        /// Latest failure where the server did answer with an HTTP error, or the timeout exception.
        /// </summary>
        private WebException  myActiveException     = null;

        public class ConnectionTimedOutException : WebException
        {
            public ConnectionTimedOutException(string message) : base(message)
            { }
        }

        private static bool myOverrideProxy = false;
        public static bool OverrideProxy {
            get { return myOverrideProxy; }
            set { myOverrideProxy = value; }
        }

        private MultiIPUtil()
        {}

        public static MultiIPUtil getMultiIPInstance()
        {
            return new MultiIPUtil();
        }

        public WebResponse MultiIPGetResponse(string URL)
        {
            Uri targetURI = new Uri(URL);
            myLog.Debug("Looking up IP addresses for " + targetURI.Host);
            IPHostEntry hostEntryInfo = Dns.GetHostEntry(targetURI.Host);
            IPAddress[] addresses = hostEntryInfo.AddressList;
            ArrayList urlList = new ArrayList();
            foreach (IPAddress address in addresses)
            {
                myLog.Debug(" Found IP " + address.ToString() + " for " + targetURI.Host);
                // IPv6 literals need square brackets inside a URL; string.Replace swaps every
                // occurrence of the host text, not just the authority part.
                urlList.Add(URL.Replace(targetURI.Host, address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? "[" + address.ToString() + "]" : address.ToString()));
            }            
                          
            // Reset before any request starts, because a callback can run as soon as
            // BeginGetResponse is called.
            foundOne.Reset();        
            myIPCount               = urlList.Count;
            myFirstBackResponse     = null;                                        

            foreach (string connspec in urlList)
            {
                myLog.Debug("Creating request for " + connspec);
                WebRequest request = WebRequest.Create(connspec);

                myLog.Debug("Sending request for " + connspec);
                request.BeginGetResponse(new AsyncCallback(ResponseCallback), request);
                myLog.Debug("Finished sending request for " + connspec);
            }

            myLog.Debug("Waiting " + myTimeoutInMS + " ms for response from web server.");
            // If the host had no addresses, no callback ever runs, so this waits the full timeout
            // and a ConnectionTimedOutException is thrown.
            bool bWaitOne = foundOne.WaitOne(myTimeoutInMS, false);
            if (!bWaitOne)
            {
                myActiveException = new ConnectionTimedOutException("Attempt to retrieve " + URL + " timed out.");
            }
            // A success wins even after a timeout or error; otherwise an HTTP error or timeout is
            // preferred over a plain connection failure.
            if (myFirstBackResponse != null)
            {
                myLog.Debug("First back response is: " + myFirstBackResponse.ResponseUri.ToString());
            }
            else if (myActiveException != null)
            {
                throw myActiveException;
            }
            else
            {
                throw myFirstException;
            }
            return myFirstBackResponse;
        }

        private void ResponseCallback(IAsyncResult asyncResult)
        {
            try
            {
                WebRequest request  = (WebRequest)asyncResult.AsyncState;
                WebResponse response = request.EndGetResponse(asyncResult);

                lock (foundOne)
                {
                    // A slower success is closed at once so its connection is not left open.
                    if (myFirstBackResponse != null)
                    {
                        response.Close();
                        return;
                    }
                    myFirstBackResponse = response;
                }
                foundOne.Set();                
            }
            catch (WebException webException)
            {
                HttpWebResponse response = webException.Response as HttpWebResponse;
                lock (foundOne)
                {
                    if (response != null)
                    {
                        myActiveException = webException;
                    }
                    else if (myFirstException == null)
                    {
                        myFirstException = webException;
                    }
                }
                // A server that answered, for example with 404, ends the wait at once, so the
                // caller may get that error even if another address would succeed later.
                if (response != null)
                {
                    HttpStatusCode statusCode = response.StatusCode;                    
                    myLog.Info("Got active failure response, code " + statusCode);
                    foundOne.Set();
                }

                myLog.Debug(webException); 
            }
            catch (Exception exception)
            {
                lock (foundOne)
                {
                    if (myFirstException == null)
                    {
                        myFirstException = exception;
                    }
                }
                myLog.Debug(exception.ToString()); 
            }
            // Runs for each request whatever its outcome; when all have failed the count reaches 0
            // and the caller wakes early instead of waiting out the timeout.
            lock (foundOne)
            {
                --myIPCount;
                if (myIPCount == 0)
                {
                    foundOne.Set();
                }
            }
        }

        public static long multiIPHttpGetSize(string URL)
        {
            WebResponse response = getMultiIPInstance().MultiIPGetResponse(URL);
            // WebResponse reports -1 here when the server sent no length, so callers can get -1.
            long contentLength = response.ContentLength;
            response.Close();
            return contentLength;
        }


		/// <summary>
		/// Get/Set the timeout interval for get requests (used in wait loops).
		/// </summary>
        public static int TimeoutInterval
        {
            get
            {
                return myTimeoutInMS;
            }
            set
            {
                myTimeoutInMS   = value;
            }
        }

    }
}
