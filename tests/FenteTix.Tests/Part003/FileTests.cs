/*
 * Exercises the client's file jobs end to end through the FileManager singleton and the work item
 * queue, after a sign-in that the constructor does once for the whole class. Upload and Download
 * subscribe a Transfer to the manager's completed and failed events, start the job and block until
 * an event arrives for that same file object, then unsubscribe in finally. Remove queues a removal
 * work item and hands back either its result or its exception. The UI tests run on a shared UI
 * thread and reach dialogs and panes through WorkPaneManager's active pane.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.file;
using org.fentetix.client.file.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.main;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using UiThread = FenteTix.Tests.Part012.UiThread;
using Xunit;

namespace FenteTix.Tests.Part003
{
    /// <summary>Part 003's file jobs as the incident screen calls them, signed in as jsmith, against the server stand-in.</summary>
    [Collection("CMCF")]
    public class FileTests
    {
        /// <summary>
        /// Static so the sign-in outlives xUnit's new instance for each test; tests in one
        /// collection run one at a time, so the flag is not read and written concurrently.
        /// </summary>
        static bool mySignedIn;

        /// <summary>jsmith signed in as the start does it (once for these tests).</summary>
        public FileTests()
        {
            if (mySignedIn)
                return;
            Program.InitializeClient();
            // SignIn returns null on success; any other value fails the test and is shown in the
            // failure.
            Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
            mySignedIn = true;
        }

        /// <summary>A new local file of random bytes with this extension.</summary>
        static string NewFile(int size, string extension, out byte[] bytes)
        {
            bytes = new byte[size];
            new Random().NextBytes(bytes);
            // GetRandomFileName already carries its own random extension, so the chosen extension
            // is appended after it and becomes the last one, as in abc12345.xyz.txt.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        static FenteTixFile ToUpload(string path, string incidentId)
        {
            // A fresh LocalId for each file lets ChunkCompleted handlers pick out this upload's
            // chunks; FileId stays unset until an upload fills it in.
            return new FenteTixFile { FilePath = path, FileName = Path.GetFileName(path), Description = "scene", OwnerResourceId = incidentId, LocalId = Guid.NewGuid().ToString() };
        }

        /// <summary>The end of a file's transfer: FileManager's completed or failed event for that file.</summary>
        sealed class Transfer
        {
            readonly FenteTixFile myFile;
            /// <summary>
            /// Set by the first end event that matches this file; Wait blocks on it.
            /// </summary>
            readonly ManualResetEventSlim myDone = new ManualResetEventSlim();
            bool myCompleted;

            public Transfer(FenteTixFile file) { myFile = file; }
            public void Completed(object sender, FileProfileEventArgs e) { End(e, true); }
            public void Failed(object sender, FileProfileEventArgs e) { End(e, false); }

            void End(FileProfileEventArgs e, bool completed)
            {
                // The manager's events are shared by every transfer, so an event for another file
                // is ignored; files are matched by reference, not by id.
                if (e.File != myFile)
                    return;
                // Written before Set, so the thread released from Wait reads the final outcome.
                myCompleted = completed;
                myDone.Set();
            }

            /// <summary>True when the transfer completed, false when it failed.</summary>
            public bool Wait()
            {
                // Waits ten seconds; on a timeout the test fails with the file name instead of
                // returning a value.
                Assert.True(myDone.Wait(10000), "no end of the transfer of " + myFile.FileName);
                return myCompleted;
            }
        }

        /// <summary>Uploads through FileManager; true when UploadFileCompleted came for the file, false for UploadFileFailed.</summary>
        static bool Upload(FenteTixFile file)
        {
            var manager = FileManager.GetInstance();
            var transfer = new Transfer(file);
            // Handlers are attached before UploadFile runs, so an end event raised quickly, even
            // during the call, is still caught.
            manager.UploadFileCompleted += transfer.Completed;
            manager.UploadFileFailed += transfer.Failed;
            try
            {
                manager.UploadFile(file);
                return transfer.Wait();
            }
            finally
            {
                // Removed in finally, also after a failed assert, so later uploads never call this
                // Transfer.
                manager.UploadFileCompleted -= transfer.Completed;
                manager.UploadFileFailed -= transfer.Failed;
            }
        }

        /// <summary>Downloads through FileManager; true when DownloadFileCompleted came for the file, false for DownloadFileFailed.</summary>
        static bool Download(FenteTixFile file)
        {
            var manager = FileManager.GetInstance();
            var transfer = new Transfer(file);
            // Same order as Upload: subscribe, start, wait, and unsubscribe in finally.
            manager.DownloadFileCompleted += transfer.Completed;
            manager.DownloadFileFailed += transfer.Failed;
            try
            {
                manager.DownloadFile(file);
                return transfer.Wait();
            }
            finally
            {
                manager.DownloadFileCompleted -= transfer.Completed;
                manager.DownloadFileFailed -= transfer.Failed;
            }
        }

        /// <summary>Runs WIRemoveFileFromIncident as the incident screen queues it; its result, or the FileException it failed with.</summary>
        static object Remove(FenteTixFile file)
        {
            // Holds either the work item's result or its exception, so callers check its type to
            // tell success from failure.
            object outcome = null;
            var done = new ManualResetEventSlim();
            var item = new WIRemoveFileFromIncident(file, CMCFManager.GetInstance().CMM, 5, 0, 0);
            item.OnWorkItemComplete += (s, e) => { outcome = e.Result; done.Set(); };
            item.OnWorkItemFailed += (s, e) => { outcome = e.Exception; done.Set(); };
            // Both handlers are attached before the item is queued, so an end that comes quickly
            // is still seen.
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(item);
            Assert.True(done.Wait(10000), "removal did not end");
            return outcome;
        }

        [Fact]
        public void AFileUploadedInChunksIsAttachedToTheIncidentUntilRemoved()
        {
            byte[] bytes;
            FenteTixFile file = ToUpload(NewFile(50000, ".txt", out bytes), "INC1001");
            double progress = 0;
            int chunks = 0;
            // Only chunk events carrying this file's LocalId count; each adds its percentage
            // increase, so a complete upload sums to 100.
            FileManager.ChunkCompletedEventHandler onChunk = (s, increase, id) => { if (id == file.LocalId) { progress += increase; chunks++; } };
            FileManager.GetInstance().ChunkCompleted += onChunk;
            try
            {
                Assert.True(Upload(file));
            }
            finally
            {
                FileManager.GetInstance().ChunkCompleted -= onChunk;
            }
            // 50000 bytes split into chunks of 20480 gives 20480 + 20480 + 9040, which is three
            // chunk events.
            Assert.Equal(3, chunks);        // chunks of 20480 bytes (coreSystemConfig fileChunkSize)
            // Compared to six decimal places, since fractional increases need not add to exactly
            // 100 in floating point.
            Assert.Equal(100, progress, 6);
            Assert.False(string.IsNullOrEmpty(file.FileId));

            // The first removal returns the file's FileId; removing the same file again fails with
            // a FileException that names the file and incident.
            Assert.Equal(file.FileId, Remove(file));
            var notAttached = Assert.IsType<FileException>(Remove(file));
            Assert.Same(file, notAttached.File);
            Assert.Contains("No file '" + file.FileId + "' in incident 'INC1001'", notAttached.ErrorMessage);
        }

        [Fact]
        public void ADownloadGivesBackTheUploadedBytesAndSavingCopiesThem()
        {
            byte[] bytes;
            // Uploaded with no owning incident; the download that follows needs only the FileId.
            FenteTixFile uploaded = ToUpload(NewFile(45000, ".pdf", out bytes), null);
            Assert.True(Upload(uploaded));

            // A separate object with another name, so the asserts show what the download itself
            // sets: FilePath and FileName.
            var file = new FenteTixFile { FileId = uploaded.FileId, FileName = "report.pdf", OwnerResourceId = "INC1001", ActionStatus = FileActionStatus.Download };
            Assert.True(Download(file));
            Assert.Equal(file.FileId + ".pdf", Path.GetFileName(file.FilePath));
            // The download replaces the requested name report.pdf with the name the file was
            // uploaded under.
            Assert.Equal(uploaded.FileName, file.FileName);
            Assert.Equal(bytes, File.ReadAllBytes(file.FilePath));

            // CopyFile writes the downloaded file to SaveFileName; the copy must match the
            // original random bytes.
            file.SaveFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            FileManager.CopyFile(file);
            Assert.Equal(bytes, File.ReadAllBytes(file.SaveFileName));
        }

        [Fact]
        public void AMissingOrTooLargeFileAndAnUnknownIdFailTheirTransfers()
        {
            // A path with nothing behind it: the upload ends in UploadFileFailed and no FileId is
            // assigned.
            var missing = ToUpload(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), "INC1001");
            Assert.False(Upload(missing));
            Assert.Null(missing.FileId);

            byte[] bytes;
            var tooLarge = ToUpload(NewFile(2000001, ".bin", out bytes), "INC1001");
            Assert.False(Upload(tooLarge));

            // A random FileId that no upload produced; after the failed download no FileId.txt
            // file is left in the client temp dir.
            var unknown = new FenteTixFile { FileId = Guid.NewGuid().ToString(), FileName = "x.txt" };
            Assert.False(Download(unknown));
            Assert.False(File.Exists(Path.Combine(Utils.GetTempDir(), unknown.FileId + ".txt")));
        }

        [Fact]
        public void TheUploadDialogsProgressPaneShowsTheUploadsEndOrItsFailure()
        {
            byte[] bytes;
            string path = NewFile(30000, ".txt", out bytes);
            string name = Path.GetFileName(path);
            frmFileDialog dialog = null;
            UiThread.Run(() =>
            {
                // The dialog becomes the active work pane and is read back within the same UI
                // thread call.
                FileManager.GetInstance().ShowUploadFileDialog("INC1001");
                dialog = (frmFileDialog)WorkPaneManager.GetInstance().ActiveWorkPane;
            });
            // Finds a control by name anywhere in the dialog; Single fails the test if the name is
            // missing or appears twice.
            Func<string, Control> control = n => dialog.Controls.Find(n, true).Single();
            FileProgressBar progress = null;
            // Reads whichever progress pane is current, so it follows progress when the second
            // upload reassigns it.
            Func<string> label = () => progress.Controls.Find("FileLabel", true).Single().Text;
            try
            {
                // a missing file: the pane says it failed and the dialog stays for another try
                UiThread.Run(() =>
                {
                    control("txtFile").Text = path + ".missing";
                    ((Button)control("cmdUpload")).PerformClick();
                    progress = (FileProgressBar)WorkPaneManager.GetInstance().ActiveWorkPane;
                });
                // Polled because the upload ends off the UI thread; if the wait fails, the last
                // label text is reported.
                Assert.True(UiThread.WaitFor(() => label() == name + ".missing could not be uploaded."), label());
                Assert.True(UiThread.Run(() => control("cmdUpload").Enabled && !dialog.IsDisposed));
                // The failed pane is closed here so the next click opens a fresh one.
                UiThread.Run(() => progress.Close());

                // the file: the pane's bar fills, it says the file is uploaded and the dialog closes
                UiThread.Run(() =>
                {
                    control("txtFile").Text = path;
                    ((Button)control("cmdUpload")).PerformClick();
                    progress = (FileProgressBar)WorkPaneManager.GetInstance().ActiveWorkPane;
                    Assert.Equal("Uploading " + name, label());
                });
                Assert.True(UiThread.WaitFor(() => label() == name + " uploaded."), label());
                // The bar must be full by the time the success text shows.
                Assert.Equal(100, UiThread.Run(() => ((ProgressBar)progress.Controls.Find("progressBar", true).Single()).Value));
                Assert.True(UiThread.Run(() => dialog.IsDisposed));
            }
            finally
            {
                // progress may still be null if the first step failed before it was set; the
                // dialog is closed only when the upload has not already disposed of it.
                UiThread.Run(() => { progress?.Close(); if (!dialog.IsDisposed) dialog.Close(); });
            }
        }

        /// <summary>
        /// Answers the save dialog once it shows: the path typed in and Save clicked, or Cancel for none.
        /// Returns the file name the dialog offered.
        /// </summary>
        internal static string SaveIn(string picked)
        {
            Form dialog = null;
            // Polls the open forms for the save dialog's window, matched by the name of its
            // runtime type.
            Assert.True(UiThread.WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm")) != null), "no save dialog");
            return UiThread.Run(() =>
            {
                // Reflection takes the private owner field to reach the dialog object behind the
                // window, then reads FileDialog's private file name box and buttons from it.
                object saveDialog = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                Func<string, Control> field = name => (Control)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(saveDialog);
                string offered = field("fileNameComboBox").Text;
                // The offered name is read before it is overwritten; a null pick clears the box
                // and clicks Cancel.
                field("fileNameComboBox").Text = picked ?? "";
                ((Button)field(picked != null ? "openSaveButton" : "cancelButton")).PerformClick();
                return offered;
            });
        }

        [Fact]
        public void OpenWithoutAnOpenerSavesTheFileWherePickedInTheSaveDialog()
        {
            var file = new FenteTixFile { FileId = Guid.NewGuid().ToString(), FileName = "notes.txt" };
            // The file is only placed in the client temp dir as FileId.txt, where a download
            // leaves it, so OpenFile finds it locally.
            File.WriteAllText(Path.Combine(Utils.GetTempDir(), file.FileId + ".txt"), "scene notes");
            string picked = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            // Posted rather than run directly, because the save dialog blocks the UI thread until
            // it is answered; SaveIn answers it from the test thread.
            UiThread.Run(() => SynchronizationContext.Current.Post(state => FileManager.OpenFile(ref file), null));
            SaveIn(picked);
            // Saving may finish after the dialog closes, so the file's existence is polled.
            Assert.True(UiThread.WaitFor(() => File.Exists(picked)), "nothing saved where picked");
            Assert.Equal("scene notes", File.ReadAllText(picked));
        }

        [Fact]
        public void AnImageOpensInOnePictureViewerAndPrintsToAPageShownThereWithoutAPrinter()
        {
            var file = new FenteTixFile { FileId = Guid.NewGuid().ToString(), FileName = "scene.png" };
            string temp = Path.GetFullPath(Utils.GetTempDir());    // GDI+ opens files without Mono's path mapping
            using (var image = new Bitmap(40, 30))
                image.Save(Path.Combine(temp, file.FileId + ".png"));
            try
            {
                frmPictureViewer viewer = UiThread.Run(() =>
                {
                    FileManager.OpenFile(ref file);
                    return (frmPictureViewer)WorkPaneManager.GetInstance().ActiveWorkPane;
                });
                Assert.Equal(file.FileId, viewer.FileId);
                Assert.True(viewer.HasValidFile);
                int panes = WorkPaneManager.GetInstance().WorkPanes.Count;
                // Opening the same file a second time must not add a pane, so the count is
                // compared before and after.
                UiThread.Run(() => FileManager.OpenFile(ref file));
                Assert.Equal(panes, WorkPaneManager.GetInstance().WorkPanes.Count);

                if (PrinterSettings.InstalledPrinters.Count > 0)
                    return;     // a printer asks with its print dialog; the test machine has none
                // PrintFile works from FilePath, so it is pointed at the image just written.
                file.FilePath = Path.Combine(temp, file.FileId + ".png");
                var page = UiThread.Run(() =>
                {
                    FileManager.PrintFile(file);
                    return (frmPictureViewer)WorkPaneManager.GetInstance().ActiveWorkPane;
                });
                // With no printer, the page opens in a new viewer whose FileId is the file's id
                // with -print appended, and its image lies in the same temp dir.
                Assert.Equal(file.FileId + "-print", page.FileId);
                Assert.True(page.HasValidFile);
                using (var printed = new Bitmap(Path.Combine(temp, page.FileId + ".png")))
                    Assert.Equal(new Size(850, 1100), printed.Size);
            }
            finally
            {
                UiThread.Run(() =>
                {
                    // ToList takes a snapshot, so the loop does not enumerate WorkPanes while
                    // Close runs.
                    foreach (var pane in WorkPaneManager.GetInstance().WorkPanes.OfType<frmPictureViewer>().ToList())
                        pane.Close();
                });
            }
        }
    }
}
