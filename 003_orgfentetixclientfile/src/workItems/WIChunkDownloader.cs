using log4net;
using org.fentetix.client.ws.FileAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;

namespace org.fentetix.client.file.workItems
{
    /// <summary>
    /// Downloads a file chunk by chunk into the temporary folder (&lt;temp&gt;\&lt;fileId&gt;&lt;ext&gt;),
    /// reporting the progress of each chunk; the file is written once all its chunks have arrived.
    /// </summary>
    class WIChunkDownloader : NetworkWorkItem
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public delegate void DownloadChunkEventHandler(object sender, double increase, string fileId);
        /// <summary>
        /// add and remove lock on this instance, so subscriptions from different threads do not
        /// lose each other.
        /// </summary>
        private DownloadChunkEventHandler downloadChunkHandler;
        public event DownloadChunkEventHandler DownloadChunk
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { downloadChunkHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { downloadChunkHandler -= value; }
        }

        private CMMController myCmm;
        private FenteTixFile myFile;
        private int myChunkSize;

        /// <param name="file">The file to download (its FileId).</param>
        /// <param name="chunkSize">Bytes asked for at a time.</param>
        /// <param name="cmm">The connection broker object which knows security level</param>
        /// <param name="priority">Work item priority level</param>
        /// <param name="maxRetries">Maximum number of retries before the work item is permanently discarded.</param>
        /// <param name="retryInterval">Number of milliseconds between retries.</param>
        public WIChunkDownloader(FenteTixFile file, int chunkSize, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myFile = file;
            myChunkSize = chunkSize;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.DownloadFileChunks();
        }

        private object DownloadFileChunks()
        {
            try
            {
                FileAPIService api = new FileAPIService();
                Util.FixUpWebSvc(api);

                ResourceProfile prof = api.getResourceProfile(myFile.FileId, myCmm.SecurityToken);
                // An empty or null server name keeps the file's current name. The name is set
                // before GetTempFilePath, whose path takes the extension from it.
                if (prof.resourceName != null && prof.resourceName != "")
                {
                    myFile.FileName = prof.resourceName;
                }
                string fileName = FileManager.GetTempFilePath(myFile);

                MemoryStream data = new MemoryStream(prof.size);
                // This runs ceil(size / chunkSize) times. For size 2500 and chunk size 1000 it
                // fetches chunks 0, 1 and 2. For size 0 nothing is fetched and an empty file is
                // written.
                for (int i = 0; i * myChunkSize < prof.size; ++i)
                {
                    byte[] chunk = api.getFileChunk(myFile.FileId, i, myChunkSize, myCmm.SecurityToken);
                    data.Write(chunk, 0, chunk.Length);

                    if (downloadChunkHandler != null)
                    {
                        // Each increase is that chunk's share of the whole file. With 1000 of 2500
                        // bytes that is 40, and the final 500 bytes add 20, for 100 in total. A
                        // size of 0 never reaches this division.
                        downloadChunkHandler(this, (chunk.Length * 100d) / prof.size, myFile.FileId);
                    }
                }
                // The file is written only after every chunk has arrived, so a failed chunk leaves
                // no partial file.
                File.WriteAllBytes(fileName, data.ToArray());

                myFile.FilePath = fileName;
                return myFile;
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
                SoapException soapEx = ex as SoapException;
                // When a SOAP fault carries detail text, that text is the error message.
                FileException fe = new FileException(myFile, soapEx != null && soapEx.Detail != null ? soapEx.Detail.InnerText : ex.Message);
                // Nothing from this pass is kept, and the loop always starts at chunk 0, so any
                // rerun fetches the whole file again.
                RetryWorkItem(fe, fe.ErrorMessage);
                return null;
            }
        }
    }
}
