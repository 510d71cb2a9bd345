/*
 * Uploads a local file to the file web service in fixed-size chunks as a retryable network work
 * item, then links the stored file to an incident. ExecNetworkWorkItem runs UploadFileChunks,
 * which creates the shared myFileApi proxy before prepareForUpload reads the whole file into
 * memory and registers the upload to obtain a FileId. uploadChunks then slices the bytes with
 * getChunk, sends each slice through addChunk and raises UploadChunk with a progress share.
 * attachToIncident runs last because it needs that FileId. Any exception is logged and passed to
 * RetryWorkItem.
 */
using log4net;
using log4net.Config;
using org.fentetix.client.ws.FileAPI;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;


namespace org.fentetix.client.file.workItems
{
    class WIChunkUploader : NetworkWorkItem
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public delegate void UploadChunkEventHandler(object sender, double increase, string fileId);
        /// <summary>
        /// Backing delegate for UploadChunk; the synchronized accessors serialize subscription
        /// changes, and uploadChunks invokes this field directly after each sent chunk.
        /// </summary>
        private UploadChunkEventHandler uploadChunkHandler;
        public event UploadChunkEventHandler UploadChunk
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { uploadChunkHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { uploadChunkHandler -= value; }
        }

        private CMMController myCmm;
        private FenteTixFile myFile;
        private int myChunkSize;

        private FileAPIService myFileApi;

        /// <param name="cmm">The connection broker object which knows security level</param>
        /// <param name="priority">Work item priority level</param>
        /// <param name="maxRetries">Maximum number of retries before the work item is permanently discarded.</param>
        /// <param name="retryInterval">Number of milliseconds between retries.</param>
        public WIChunkUploader(FenteTixFile file, int chunkSize, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm,priority, maxRetries, retryInterval)
        {
            // The broker is kept so that its SecurityToken can be passed on every web service
            // call.
            myCmm = cmm;
            myFile = file;
            myChunkSize = chunkSize;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.UploadFileChunks();
        }

        private object UploadFileChunks()
        {
            try
            {
                myLog.Debug("Uploading with chunk size of:" + Config.GetInstance().FileChunkSize);
                //initalize the fileupload service
                myFileApi = new FileAPIService();
                Util.FixUpWebSvc(myFileApi);

                //prepare the system for upload
                //including settin up the file util and file 
                byte[] file = this.prepareForUpload();

                //upload each file chunk 
                uploadChunks(file);

                //attach it to the incident
                attachToIncident();
                // On success the same file object is returned, now carrying the FileId assigned by
                // the service.
                return this.myFile;
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
                FileException fe = new FileException(myFile, ex.Message);
                // Wraps the failure in a FileException for the base class retry handling; null
                // signals that this attempt produced no file.
                RetryWorkItem(fe, ex.Message);
                return null;
            }
        }

        private void attachToIncident()
        {
            // Only files with an owner resource are attached, and this must follow
            // prepareForUpload, which sets the FileId used here.
            if (myFile.OwnerResourceId != null)
            {
                IncidentAPIService incitf = new IncidentAPIService();
                Util.FixUpWebSvc(incitf);
                myLog.Debug("Assigning File to Incident: " + myFile.FileName);
                incitf.addResourceToIncident(myFile.OwnerResourceId, myFile.FileId, myCmm.SecurityToken);
            }


        }
        //function to prepare for upload 
        //this will include setup file util access
        private byte[] prepareForUpload()
        {
            //get the file
            byte[] file = getFile();
            //tell it to initialize the file for upload
            FileUploadProfile fup = myFileApi.setUpUploadResource(myFile.FileName, myFile.Description, "", "", file.Length, myCmm.SecurityToken);
            //get the file id from the file up process
            myFile.FileId = fup.fileId;

            Util.FixUpWebSvc(myFileApi);
            return file;
        }

        private byte[] getFile()
        {
            //get filepath
            String filePath = myFile.FilePath;
            //create file
            FileInfo fi = new FileInfo(filePath);
            //allocate byte array to file size.
            byte[] file = new byte[fi.Length];
            //create filestream readonly
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);

            // Reads in 1024-byte pieces, with one extra pass for the remainder. For example, 2500
            // bytes takes three passes: 1024, 1024 and 452. For an exact multiple such as 2048,
            // the final pass requests zero bytes.
            for (int i = 0; i < fi.Length / 1024 + 1; i++)
            {
                long packet = fi.Length - (i * 1024);
                if (packet > 1024) packet = 1024;
                fs.Read(file, i * 1024, Convert.ToInt32(packet));
            }
            //close file stream to avoid problems
            fs.Close();

            return file;
        }

        private void uploadChunks(byte[] file)
        {
            // Ceiling division. With 2500 bytes and a chunk size of 1000, this gives 2 full chunks
            // plus 1 for the remaining 500, so 3. An empty file yields zero chunks and raises no
            // progress events.
            int chunks = file.Length / myChunkSize;
            if (file.Length % myChunkSize != 0)
            {
                chunks++;
            }

            for (int i = 0; i < chunks; ++i)
            {
                byte[] chunk = getChunk(file, i, myChunkSize);

                addChunk(chunk, i);
                
                // Each chunk's share of the total as a percentage. With the 2500-byte example this
                // is 40, 40 and 20, which sums to 100.
                double increase = (chunk.Length * 100d) / file.Length;

 
               // Reports this chunk's percentage increment, not a running total, keyed by the
               // file's LocalId.
               uploadChunkHandler(this, increase, myFile.LocalId);

            }
        }

        private void addChunk(byte[] chunk, int chunkId)
        {
            // Holds the most recent failure so that it can be rethrown after the last attempt.
            Exception ux= new Exception();
            // Each chunk gets up to three send attempts, and a success returns at once. After
            // three failures, the last exception propagates to UploadFileChunks and triggers the
            // work item retry.
            for (int count = 0; count < 3; ++count)
                try
                {
                    myFileApi.addChunk(myFile.FileId, chunk, chunkId, myCmm.SecurityToken);
                    return;
                }
                catch (Exception e)
                {
                    myLog.Warn("Unable to get chunk trying again attempt: " + count);
                    ux = e;
                }

            throw ux;
        }

        
        private byte[] getChunk(byte[] file, int chunkNumber, int chunkSize)
        {
            // Rejects a non-positive size, an out-of-range chunk number or a start past the end,
            // and all of these fall through to the FileException below.
            if (chunkSize > 0)
            {
                // How many chunks will there be?  
                int totalChunks = file.Length / chunkSize;
                if (file.Length % chunkSize != 0)
                {
                    totalChunks++;
                }
                if (chunkNumber < totalChunks && chunkNumber >= 0)
                {
                    // How far from the beginning?  
                    int start = chunkSize * chunkNumber;
                    if (start < file.Length)
                    {
                        // How big is it?  
                        int end = start + chunkSize;
                        // Clamps the last chunk, so 2500 bytes with chunk number 2 and size 1000
                        // copies bytes 2000 to 2499, which is 500 bytes.
                        if (end > file.Length)
                        {
                            end = file.Length;
                        }

                        int theSize = end - start;

                        // Extract it.  
                        byte[] tmp = new byte[theSize];
                        // Copies into a new array, so each chunk sent is independent of the file
                        // buffer.
                        for (int i = 0; i < theSize; i++)
                        {
                            tmp[i] = file[start + i];
                        }
                        return tmp;
                    }
                }
            }
            throw new FileException(myFile, "Unable to get File chunk for upload (" + myFile.FileName + " # " + chunkNumber + ").");
        }

    }
}
