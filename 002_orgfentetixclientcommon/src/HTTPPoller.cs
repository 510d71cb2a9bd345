using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;

namespace org.fentetix.client.common
{
    /// <summary>
    /// Fetches one web resource, again on every Get, into its own file in the
    /// application's temp folder; the last good copy stays when a fetch fails.
    /// </summary>
    public class HTTPPoller
    {
        #region Instance Variables
        private static readonly log4net.ILog myLog =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Uri myUri;
        private readonly bool myConditional;
        private readonly string myFileName;
        private DateTime? myLastModified;
        private bool mySecuredResource;
        private bool myDecompress;
        #endregion

        #region Public Interface
        /// <param name="url">The resource.</param>
        /// <param name="conditional">True to fetch it only when the server has a newer copy than the last one (If-Modified-Since).</param>
        public HTTPPoller(string url, bool conditional = false)
        {
            myUri = new Uri(url);
            myConditional = conditional;
            // Each poller gets a new GUID file name, so two pollers of the same URL never share a
            // file. Nothing is written there until the first successful Get.
            myFileName = Path.Combine(Path.Combine(Application.StartupPath, "temp"), Guid.NewGuid() + ".tmp");
        }

        /// <summary>The file holding the last copy fetched.</summary>
        public string FileName
        {
            get { return myFileName; }
        }

        /// <summary>True if the server wants the user's credentials for the resource.</summary>
        public bool SecuredResource
        {
            set { mySecuredResource = value; }
        }

        /// <summary>True if the resource is gzip-compressed and the file should hold it uncompressed.</summary>
        public bool Decompress
        {
            set { myDecompress = value; }
        }

        /// <summary>Fetches the resource into FileName.</summary>
        /// <returns>True if a new copy was fetched; false if the fetch failed or the server had nothing newer.</returns>
        public bool Get()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(myUri);
            request.UseDefaultCredentials = mySecuredResource;
            // The header is only sent after a successful fetch, so the first Get always fetches
            // the whole resource.
            if (myConditional && myLastModified.HasValue)
            {
                request.IfModifiedSince = myLastModified.Value;
            }
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream body = response.GetResponseStream())
                using (Stream content = myDecompress ? new GZipStream(body, CompressionMode.Decompress) : body)
                {
                    // The body goes to a ".part" file first and only then over FileName. A fetch
                    // that breaks mid-stream leaves the last good copy intact.
                    string temp = myFileName + ".part";
                    Directory.CreateDirectory(Path.GetDirectoryName(myFileName));
                    using (FileStream file = new FileStream(temp, FileMode.Create))
                    {
                        content.CopyTo(file);
                    }
                    File.Copy(temp, myFileName, true);
                    File.Delete(temp);
                    // The server's own Last-Modified value is kept, and the next conditional
                    // request sends it back.
                    myLastModified = response.LastModified;
                }
                return true;
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                // HttpWebRequest reports a 304 as a WebException. It is the usual "nothing newer"
                // answer, so it is not logged.
                if (response == null || response.StatusCode != HttpStatusCode.NotModified)
                {
                    myLog.Warn("Fetching " + myUri + " failed.", ex);
                }
                if (ex.Response != null)
                {
                    // The error response is closed so that its connection is released.
                    ex.Response.Close();
                }
                return false;
            }
            catch (IOException ex)
            {
                myLog.Warn("Storing " + myUri + " failed.", ex);
                return false;
            }
        }
        #endregion
    }
}
