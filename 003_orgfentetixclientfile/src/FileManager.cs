using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using log4net;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.gui;
using org.fentetix.client.file.workItems;

namespace org.fentetix.client.file
{
    /// <summary>
    /// Singleton class that manages upload/downloading of files between the server and
    /// client.  Chunks should not be longer then <code>MAX_FILE_SIZE</code>.  If user chooses
    /// to overwrite existing file, then FileManager should delete the existing file.  
    /// </summary>
    public class FileManager
    {
        /// <summary>
        /// Maximum file size in bytes.
        /// </summary>
        internal const long MAX_FILE_SIZE = 2000000;

        /// <summary>
        /// Singleton instance of FileManager class.
        /// </summary>
        private static FileManager myFileManagerInstance = null;
        /// <summary> 
        /// Logging framework.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region EventHandlers

        public delegate void UploadFileCompletedEventHandler(object sender, FileProfileEventArgs e);
        private UploadFileCompletedEventHandler uploadFileComplete;
        public event UploadFileCompletedEventHandler UploadFileCompleted
        {
            add
            {
                lock (this)
                {
                    uploadFileComplete += value;
                }
            }
            remove
            {
                lock (this)
                {
                    uploadFileComplete -= value;
                }
            }
        }

        public delegate void UploadFileFailedEventHandler(object sender, FileProfileEventArgs e);
        private UploadFileFailedEventHandler uploadFileFailed;
        public event UploadFileFailedEventHandler UploadFileFailed
        {
            add
            {
                lock (this)
                {
                    uploadFileFailed += value;
                }
            }
            remove
            {
                lock (this)
                {
                    uploadFileFailed -= value;
                }
            }
        }

        public delegate void DownloadFileCompletedEventHandler(object sender, FileProfileEventArgs e);
        private DownloadFileCompletedEventHandler downloadFileComplete;
        public event DownloadFileCompletedEventHandler DownloadFileCompleted
        {
            add
            {
                lock (this)
                {
                    downloadFileComplete += value;
                }
            }
            remove
            {
                lock (this)
                {
                    downloadFileComplete -= value;
                }
            }
        }

        public delegate void DownloadFileFailedEventHandler(object sender, FileProfileEventArgs e);
        private DownloadFileFailedEventHandler downloadFileFailed;
        public event DownloadFileFailedEventHandler DownloadFileFailed
        {
            add
            {
                lock (this)
                {
                    downloadFileFailed += value;
                }
            }
            remove
            {
                lock (this)
                {
                    downloadFileFailed -= value;
                }
            }
        }

        public delegate void UploadFileStartedEventHandler(object sender, FileProfileEventArgs e);
        private UploadFileStartedEventHandler uploadFileStarted;
        public event UploadFileStartedEventHandler UploadFileStarted
        {
            add
            {
                lock (this)
                {
                    uploadFileStarted += value;
                }
            }
            remove
            {
                lock (this)
                {
                    uploadFileStarted -= value;
                }
            }
        }

        public delegate void DownloadFileStartedEventHandler(object sender, FileProfileEventArgs e);
        private DownloadFileStartedEventHandler downloadFileStarted;

        public event DownloadFileStartedEventHandler DownloadFileStarted
        {
            add
            {
                lock (this)
                {
                    downloadFileStarted += value;
                }
            }
            remove
            {
                lock (this)
                {
                    downloadFileStarted -= value;
                }
            }
        }

        public delegate void ChunkCompletedEventHandler(object sender, double increase, string fileId);
        private ChunkCompletedEventHandler chunkComplete;

        public event ChunkCompletedEventHandler ChunkCompleted
        {
            add
            {
                lock (this)
                {
                    chunkComplete += value;
                }
            }
            remove
            {
                lock (this)
                {
                    chunkComplete -= value;
                }
            }
        }

        public delegate void UploadChunkCompletedEventHandler(object sender, int increase, string fileId);
        private UploadChunkCompletedEventHandler uploadChunkCompleted;

        public event UploadChunkCompletedEventHandler UploadChunkCompleted
        {
            add
            {
                lock (this)
                {
                    uploadChunkCompleted += value;
                }
            }
            remove
            {
                lock (this)
                {
                    uploadChunkCompleted -= value;
                }
            }
        }


        #endregion

        #region Accessors

        /// <summary> 
        /// Return the instance of FileManager.  Singleton can only downloading and uploading
        /// of files at a time.
        /// </summary>
        private FileManager()
        {
        }

        public static FileManager GetInstance()
        {
            if (myFileManagerInstance == null)
            {
                myFileManagerInstance = new FileManager();
            }
            return myFileManagerInstance;
        }

        #endregion

        #region File Methods

        /// <summary>
        /// Displays a frmFileDialog work pane, which is used to upload files.
        /// </summary>
        /// <param name="ownerResourceId">Owner of resource.</param>
        public void ShowUploadFileDialog(String ownerResourceId)
        {
            frmFileDialog frmFiles = new frmFileDialog(ownerResourceId, true, false, false, true);
            WorkPaneManager.GetInstance().DisplayWorkPane(frmFiles);
        }

        /// <summary>
        ///  Handles the uploading of files to server.
        /// </summary>
        /// <param name="file">FenteTixFile to upload to server.</param>
        public void UploadFile(FenteTixFile file)
        {
            try
            {
                OnUploadFileStarted(file);
                WIChunkUploader wiUploadFile = new WIChunkUploader(
                    file,
                    Config.GetInstance().FileChunkSize,
                    CMCFManager.GetInstance().CMM,
                    5,
                    0,
                    0);
                wiUploadFile.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUploadFile_OnWorkItemComplete);
                wiUploadFile.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUploadFile_OnWorkItemFailed);
                wiUploadFile.UploadChunk += new WIChunkUploader.UploadChunkEventHandler(downloadChunkComplete);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiUploadFile);
            }
            catch (Exception e)
            {
                myLog.Error(e);
            }
        }

        /// <summary>
        /// Called when a file upload fails.  Invokes the associated uploadFileFailed event.
        /// </summary>
        /// <param name="sender">object that sent this event.</param>
        /// <param name="e">arguments associated with this event.</param>
        private void wiUploadFile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            try
            {
                //get the associated exception and extract information from it
                FileException ex = (FileException)e.Exception;
                FenteTixFile cFile = ex.File;

                OnUploadFileFailed(cFile);
            }
            catch (Exception wiUploadFileEx)
            {
                myLog.Error("wiUploadFile_OnWorkItemFailed failed.", wiUploadFileEx);
            }
        }

        /// <summary>
        /// Called when a file upload is finished successfully.  Invokes the associated
        /// uploadFileComplete event.
        /// </summary>
        /// <param name="sender">object that sent this event.</param>
        /// <param name="e">arguments associated with this event.</param>
        private void wiUploadFile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            //be sure the result is not null
            FenteTixFile upFile = (FenteTixFile)e.Result;
            if (upFile != null)
            {
                OnUploadFileCompleted(upFile);
            }
        }

        /// <summary>
        /// Gets the FenteTixFile object with this fileId.  Will download the file and put it in the 
        /// SaveFileDialog (if accepted) or opened.
        /// </summary>
        /// <param name="fentetixFile">FenteTixFile object which contains relevant information for the download.</param>
        public void DownloadFile(FenteTixFile fentetixFile)
        {
            try
            {
                OnDownloadFileStarted(fentetixFile);
                WIChunkDownloader wiDownloadFile = new WIChunkDownloader(
                    fentetixFile,
                    Config.GetInstance().FileChunkSize,
                    CMCFManager.GetInstance().CMM,
                    5,
                    0,
                    0);
                wiDownloadFile.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiDownloadFile_OnWorkItemComplete);
                wiDownloadFile.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiDownloadFile_OnWorkItemFailed);
                if (fentetixFile.OwnerResourceId != null)
                {
                    wiDownloadFile.DownloadChunk += new WIChunkDownloader.DownloadChunkEventHandler(downloadChunkComplete);
                }
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiDownloadFile);
            }
            catch (Exception e)
            {
                myLog.Error("DownloadFile failed.", e);
            }
        }

        /// <summary>
        /// Called when a file download fails.  Invokes the associated downloadFileFailed event.
        /// </summary>
        /// <param name="sender">object that sent this event.</param>
        /// <param name="e">arguments associated with this event.</param>
        private void wiDownloadFile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            try
            {
                //get the associated exceptionn and extract information from it
                FileException ex = (FileException)e.Exception;
                FenteTixFile cFile = ex.File;

                OnDownloadFileFailed(cFile);
            }
            catch (Exception wiDownloadFileEx)
            {
                myLog.Error("wiDownloadFile_OnWorkItemFailed failed.", wiDownloadFileEx);
                myLog.Error("Original error", e.Exception);
            }
        }

        /// <summary>
        /// Called when a file downloads completes successfully.  Invokes the associated
        /// downloadFileComplete event.
        /// </summary>
        /// <param name="sender">object that sent this event.</param>
        /// <param name="e">arguments associated with this event.</param>
        private void wiDownloadFile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            //be sure the result is not null
            FenteTixFile dwnFile = (FenteTixFile)e.Result;
            if (dwnFile != null)
            {
                OnDownloadFileCompleted(dwnFile);
            }
        }

        /// <summary>
        /// Called when a file download increases by one chunk.  Invokes the associated
        /// chunkCompleted event (if listeners exist).
        /// </summary>
        /// <param name="sender">object that sent this event.</param>
        /// <param name="increase">progress increase.</param>
        /// <param name="fileId">id of the file.</param>
        private void downloadChunkComplete(object sender, double increase, string fileId)
        {
            try
            {
                if (chunkComplete != null)
                {
                    Control target;
                    //Get a list of all listeners
                    Delegate[] delegates;
                    delegates = chunkComplete.GetInvocationList();
                    //Loop through each listener...
                    foreach (ChunkCompletedEventHandler chunkCompleteDelegate in delegates)
                    {
                        try
                        {
                            //if it is a windows control, and it still exists in memory...
                            if (chunkCompleteDelegate.Target is Control)
                            {
                                target = chunkCompleteDelegate.Target as Control;
                                if (target != null && target.IsDisposed == false)
                                {
                                    if (target.InvokeRequired == true)
                                    {
                                        //invoke the delegate/target
                                        target.BeginInvoke(chunkCompleteDelegate, this, increase, fileId);
                                        continue;
                                    }
                                }
                            }
                            chunkCompleteDelegate.Invoke(this, increase, fileId);
                        }
                        catch (Exception ex)
                        {
                            myLog.Error("downloadChunkComplete delegate failed.", ex);
                        }

                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Called when a file upload increases by one chunk.  Invokes the associated
        /// uploadChunkCompletes event (if listeners exist).
        /// </summary>
        /// <param name="sender">object that sent this event.</param>
        /// <param name="increase">progress increase.</param>
        /// <param name="fileId">id of the file.</param>
        private void uploadChunkComplete(object sender, int increase, string fileId)
        {
            try
            {
                if (uploadChunkCompleted != null)
                {
                    //Get a list of all listeners
                    Delegate[] delegates;
                    delegates = uploadChunkCompleted.GetInvocationList();
                    //Loop through each listener...
                    foreach (UploadChunkCompletedEventHandler chunkCompleteDelegate in delegates)
                    {
                        try
                        {
                            Control target;
                            //if it is a windows control, and it still exists in memory...
                            if (chunkCompleteDelegate.Target is Control)
                            {
                                target = chunkCompleteDelegate.Target as Control;
                                if (target != null && target.IsDisposed == false)
                                {
                                    if (target.InvokeRequired == true)
                                    {
                                        //invoke the delegate/target
                                        target.BeginInvoke(chunkCompleteDelegate, this, increase, fileId);
                                        continue;
                                    }
                                }
                            }
                            chunkCompleteDelegate.Invoke(this, increase, fileId);
                        }
                        catch (Exception ex)
                        {
                            myLog.Error("UploadChunkCompleted delegate failed.", ex);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Called when a file is uploaded, it calls the listeners that are registered with the
        /// uploadFileCompletes event.  
        /// </summary>
        /// <param name="file">The file that was uploaded.</param>
        private void OnUploadFileCompleted(FenteTixFile file)
        {
            if (uploadFileComplete != null)
            {
                //package out fentetix file into an event argument object.
                FileProfileEventArgs fpe = new FileProfileEventArgs(file);

                if (uploadFileComplete.Target is Control)
                {
                    Control target = uploadFileComplete.Target as Control;
                    if (target.IsDisposed == false && target.InvokeRequired == true)
                    {
                        target.Invoke(uploadFileComplete, this, fpe);
                    }
                    else
                    {
                        uploadFileComplete.Invoke(this, fpe);
                    }
                }
                else
                {
                    uploadFileComplete.Invoke(this, fpe);
                }
            }
        }

        /// <summary>
        /// Called when a file upload fails, it calls the listeners that are registered with the
        /// uploadFileFaileds event.
        /// </summary>
        /// <param name="file">FenteTixFile that was failed to uploaded.</param>
        private void OnUploadFileFailed(FenteTixFile file)
        {
            if (uploadFileFailed != null)
            {
                //package out fentetix file into an event argument object.
                FileProfileEventArgs fpe = new FileProfileEventArgs(file);

                if (uploadFileFailed.Target is Control)
                {
                    Control target = uploadFileFailed.Target as Control;
                    if (target.IsDisposed == false && target.InvokeRequired == true)
                    {
                        target.Invoke(uploadFileFailed, this, fpe);
                    }
                    else
                    {
                        uploadFileFailed.Invoke(this, fpe);
                    }
                }
                else
                {
                    uploadFileFailed.Invoke(this, fpe);
                }
            }
        }

        /// <summary>
        /// Called when a file download fails, it calls the listeners that are registered with the
        /// downloadFileFaileds event.
        /// </summary>
        /// <param name="file">FenteTixFile that was failed to uploaded.</param>
        private void OnDownloadFileFailed(FenteTixFile file)
        {
            if (downloadFileFailed != null)
            {
                //package out fentetix file into an event argument object.
                FileProfileEventArgs fpe = new FileProfileEventArgs(file);

                if (downloadFileFailed.Target is Control)
                {
                    Control target = downloadFileFailed.Target as Control;
                    if (target.IsDisposed == false && target.InvokeRequired == true)
                    {
                        target.Invoke(downloadFileFailed, this, fpe);
                    }
                    else
                    {
                        downloadFileFailed.Invoke(this, fpe);
                    }
                }
                else
                {
                    downloadFileFailed.Invoke(this, fpe);
                }
            }
        }

        /// <summary>
        /// Called when a file download completes, it calls the listeners that are registered with the
        /// downloadFileComplete event.
        /// </summary>
        /// <param name="file">FenteTixFile that was successfully downloaded.</param>
        private void OnDownloadFileCompleted(FenteTixFile file)
        {
            if (downloadFileComplete != null)
            {
                //package out fentetix file into an event argument object.
                FileProfileEventArgs fpe = new FileProfileEventArgs(file);

                //Get a list of all listeners
                Delegate[] delegates;
                delegates = downloadFileComplete.GetInvocationList();
                //Loop through each listener...
                foreach (DownloadFileCompletedEventHandler downloadFileCompDelegate in delegates)
                {
                    try
                    {

                        //if it is a windows control, and it still exists in memory...
                        if (downloadFileCompDelegate.Target is Control)
                        {
                            Control target = downloadFileCompDelegate.Target as Control;
                            if (target != null && target.IsDisposed == false)
                            {
                                if (target.InvokeRequired == true)
                                {
                                    //invoke the delegate/target
                                    target.Invoke(downloadFileCompDelegate, this, fpe);
                                    continue;
                                }
                            }
                        }
                        downloadFileCompDelegate.Invoke(this, fpe);
                    }
                    catch (Exception ex)
                    {
                        myLog.Error("DownloadFileCompleted delegate failed.", ex);
                    }

                }
            }
        }

        /// <summary>
        /// Called when a file upload starts, it calls the listeners that are registered with the
        /// uploadFileStarted event.
        /// </summary>
        /// <param name="file">FenteTixFile that is starting to uploaded.</param>
        private void OnUploadFileStarted(FenteTixFile file)
        {
            if (uploadFileStarted != null)
            {
                //package out fentetix file into an event argument object.
                FileProfileEventArgs fpe = new FileProfileEventArgs(file);

                if (uploadFileStarted.Target is Control)
                {
                    Control target = uploadFileStarted.Target as Control;
                    if (target.IsDisposed == false && target.InvokeRequired == true)
                    {
                        target.Invoke(uploadFileStarted, this, fpe);
                    }
                    else
                    {
                        uploadFileStarted.Invoke(this, fpe);
                    }
                }
                else
                {
                    uploadFileStarted.Invoke(this, fpe);
                }
            }
        }

        /// <summary>
        /// Called when a file download starts, it calls the listeners that are registered with the
        /// downloadFileStarted event.
        /// </summary>
        /// <param name="file">FenteTixFile that is starting the download.</param>
        private void OnDownloadFileStarted(FenteTixFile file)
        {
            if (downloadFileStarted != null)
            {
                //package out fentetix file into an event argument object.
                FileProfileEventArgs fpe = new FileProfileEventArgs(file);

                if (downloadFileStarted.Target is Control)
                {
                    Control target = downloadFileStarted.Target as Control;
                    if (target.IsDisposed == false && target.InvokeRequired == true)
                    {
                        target.Invoke(downloadFileStarted, this, fpe);
                    }
                    else
                    {
                        downloadFileStarted.Invoke(this, fpe);
                    }
                }
                else
                {
                    downloadFileStarted.Invoke(this, fpe);
                }
            }
        }

        /// <summary>
        /// Saves a FenteTixFile object to the local hard disk.  This method is a utility method, because 
        /// it is publicly accessible and doesn't require instantiating the FileManager class.
        /// </summary>
        /// <param name="file">The FenteTixFile to save.</param>
        /// <returns>The same FenteTixFile object passed or null if the save failed.</returns>
        public static FenteTixFile SaveFile(FenteTixFile file)
        {
            try
            {
                //set up a save file dialog
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.OverwritePrompt = true;
                sfd.FileName = file.FileName;
                sfd.DefaultExt = Path.GetExtension(file.FileName);
                sfd.Filter = "*" + Path.GetExtension(file.FileName) + "|*" + Path.GetExtension(file.FileName);
                DialogResult dr = sfd.ShowDialog();

                //see if the user cancelled the operation
                if (dr == DialogResult.Cancel)
                {
                    return file;
                }

                //get the file name chosen and save it
                file.SaveFileName = sfd.FileName;
                file.FileName = Path.GetFileName(file.SaveFileName);

                return file;
            }
            catch (Exception ex)
            {
                myLog.Error("SaveFile failed.", ex);
                return null;
            }
        }

        /// <summary>
        /// Prints the FenteTixFile object to the printer.  This method is a utility method, because
        /// it is publicly accessible and doesn't require instantiating the FileManager class.
        /// </summary>
        /// <param name="file">The FenteTixFile to print.</param>
        public static void PrintFile(FenteTixFile file)
        {
            FilePrinter.GetInstance().PrintFile(file);
        }

        /// <summary>
        /// Opens the file.  If the file is an image file, it opens in a picture viewer window.
        /// If it cannot be opened by another process, it prompts for a place to save the file.
        /// Assume that original file is still loaded in memory, but not yet saved to disk.
        /// </summary>
        /// <param name="file">FenteTixFile to open.</param>
        public static void OpenFile(ref FenteTixFile file)
        {
            //Call with an empty text.
            OpenFile(ref file, "");
        }

        /// <summary>
        /// Opens the file.  If the file is an image file, it opens in a picture viewer window.
        /// If it cannot be opened by another process, it prompts for a place to save the file.
        /// Assume that original file is still loaded in memory, but not yet saved to disk.
        /// </summary>
        /// <param name="file">FenteTixFile to open.</param>
        /// <param name="textIfFileNotPresent">text to display if the file isn't found.</param>
        public static void OpenFile(ref FenteTixFile file, string textIfFileNotPresent)
        {
            try
            {
                String ext = Path.GetExtension(file.FileName).ToUpper();

                //Open jpeg, png, bmp, gif in our viewer
                if (ext == ".BMP" || ext == ".JPG" || ext == ".GIF" || ext == ".PNG")
                {
                    //see if the file is already open in a pane
                    frmPictureViewer pv = null;
                    bool foundCurPane = false;

                    //loop through work panes to see if we already have the file open
                    foreach (frmWorkPane wp in WorkPaneManager.GetInstance().WorkPanes)
                    {
                        if (wp.GetType() == typeof(frmPictureViewer))
                        {
                            pv = (frmPictureViewer)wp;
                            if (pv.FileId == file.FileId)
                            {
                                foundCurPane = true;
                                break;
                            }
                        }
                    }

                    if (!foundCurPane)
                    {
                        //create a new picture viewer and make it full size
                        pv = new frmPictureViewer(ref file, false, true, false, false, textIfFileNotPresent);
                        pv.StartPosition = FormStartPosition.WindowsDefaultLocation;
                    }
                    else
                    {
                        //make sure the file is not set already
                        if (pv.HasValidFile == false)
                        {
                            //load the file and make it reload, remember to remove the file name from the picture viewer
                            pv.ImageFile = file;
                            pv.DisplayFileName = false;
                            pv.ReloadImage();
                        }
                    }
                    //add the picture viewer
                    WorkPaneManager.GetInstance().DisplayWorkPane(pv);
                }
                else
                {
                    //leverage shellexec to open the file based upon the application registered on the local machine
                    System.Diagnostics.Process.Start(GetTempFilePath(file));

                }
            }
            catch (Exception ex)
            {
                myLog.Error("OpenFile failed.", ex);

                //if the shellexec fails, the file will be missing and opening the file will fail,
                //call the saving dialog to the disk
                file.SaveFileName = null;
                if (FileManager.SaveFile(file) != null && file.SaveFileName != null)
                    CopyFile(file);
            }
        }

        /// <summary>
        /// Copies the file onto the machine's local disk.
        /// </summary>
        /// <param name="file">The file to be saved.</param>
        public static void CopyFile(FenteTixFile file)
        {
            try
            {
                File.Copy(GetTempFilePath(file),
                   file.SaveFileName, true);

            }
            catch (Exception ex)
            {
                myLog.Error("CopyFile failed.", ex);
            }
        }

        /// <summary>
        /// Builds the full path of the local copy of the file in the temporary folder and makes
        /// sure that it lies within that folder.
        /// </summary>
        /// <param name="file">The file whose local path is wanted.</param>
        /// <returns>The full path of the local copy.</returns>
        internal static string GetTempFilePath(FenteTixFile file)
        {
            string tempDir = Utils.GetTempDir();
            string baseDir = String.IsNullOrEmpty(tempDir) ? Directory.GetCurrentDirectory() : Path.GetFullPath(tempDir);
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, file.FileId + Path.GetExtension(file.FileName)));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new FileException(file, "The file path lies outside the temporary folder.");
            }
            return fullPath;
        }

        #endregion
    }
}
