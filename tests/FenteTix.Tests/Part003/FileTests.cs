using System;
using System.IO;
using System.Linq;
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
        public FileTests()
        {
            Program.InitializeClient();
            Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
        }

        /// <summary>A new local file of random bytes with this extension.</summary>
        static string NewFile(int size, string extension, out byte[] bytes)
        {
            bytes = new byte[size];
            new Random().NextBytes(bytes);
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        static FenteTixFile ToUpload(string path, string incidentId)
        {
            return new FenteTixFile { FilePath = path, FileName = Path.GetFileName(path), Description = "scene", OwnerResourceId = incidentId, LocalId = Guid.NewGuid().ToString() };
        }

        /// <summary>Uploads through FileManager; true when UploadFileCompleted came for the file, false for UploadFileFailed.</summary>
        static bool Upload(FenteTixFile file)
        {
            return Await(file, FileManager.GetInstance().UploadFile,
                h => FileManager.GetInstance().UploadFileCompleted += new FileManager.UploadFileCompletedEventHandler(h),
                h => FileManager.GetInstance().UploadFileFailed += new FileManager.UploadFileFailedEventHandler(h));
        }

        /// <summary>Downloads through FileManager; true when DownloadFileCompleted came for the file, false for DownloadFileFailed.</summary>
        static bool Download(FenteTixFile file)
        {
            return Await(file, FileManager.GetInstance().DownloadFile,
                h => FileManager.GetInstance().DownloadFileCompleted += new FileManager.DownloadFileCompletedEventHandler(h),
                h => FileManager.GetInstance().DownloadFileFailed += new FileManager.DownloadFileFailedEventHandler(h));
        }

        static bool Await(FenteTixFile file, Action<FenteTixFile> start, Action<Action<object, FileProfileEventArgs>> onCompleted, Action<Action<object, FileProfileEventArgs>> onFailed)
        {
            bool? completed = null;
            var done = new ManualResetEventSlim();
            onCompleted((s, e) => { if (e.File == file) { completed = true; done.Set(); } });
            onFailed((s, e) => { if (e.File == file) { completed = false; done.Set(); } });
            start(file);
            Assert.True(done.Wait(10000), "no end of the transfer of " + file.FileName);
            return completed.Value;
        }

        /// <summary>Runs WIRemoveFileFromIncident as the incident screen queues it; its result, or the FileException it failed with.</summary>
        static object Remove(FenteTixFile file)
        {
            object outcome = null;
            var done = new ManualResetEventSlim();
            var item = new WIRemoveFileFromIncident(file, CMCFManager.GetInstance().CMM, 5, 0, 0);
            item.OnWorkItemComplete += (s, e) => { outcome = e.Result; done.Set(); };
            item.OnWorkItemFailed += (s, e) => { outcome = e.Exception; done.Set(); };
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
            Assert.Equal(3, chunks);        // chunks of 20480 bytes (coreSystemConfig fileChunkSize)
            Assert.Equal(100, progress, 6);
            Assert.False(string.IsNullOrEmpty(file.FileId));

            Assert.Equal(file.FileId, Remove(file));
            var notAttached = Assert.IsType<FileException>(Remove(file));
            Assert.Same(file, notAttached.File);
            Assert.Contains("No file '" + file.FileId + "' in incident 'INC1001'", notAttached.ErrorMessage);
        }

        [Fact]
        public void ADownloadGivesBackTheUploadedBytesAndSavingCopiesThem()
        {
            byte[] bytes;
            FenteTixFile uploaded = ToUpload(NewFile(45000, ".pdf", out bytes), null);
            Assert.True(Upload(uploaded));

            var file = new FenteTixFile { FileId = uploaded.FileId, FileName = "report.pdf", OwnerResourceId = "INC1001", ActionStatus = FileActionStatus.Download };
            Assert.True(Download(file));
            Assert.Equal(file.FileId + ".pdf", Path.GetFileName(file.FilePath));
            Assert.Equal(uploaded.FileName, file.FileName);
            Assert.Equal(bytes, File.ReadAllBytes(file.FilePath));

            file.SaveFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            FileManager.CopyFile(file);
            Assert.Equal(bytes, File.ReadAllBytes(file.SaveFileName));
        }

        [Fact]
        public void AMissingOrTooLargeFileAndAnUnknownIdFailTheirTransfers()
        {
            var missing = ToUpload(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), "INC1001");
            Assert.False(Upload(missing));
            Assert.Null(missing.FileId);

            byte[] bytes;
            var tooLarge = ToUpload(NewFile(2000001, ".bin", out bytes), "INC1001");
            Assert.False(Upload(tooLarge));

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
                FileManager.GetInstance().ShowUploadFileDialog("INC1001");
                dialog = (frmFileDialog)WorkPaneManager.GetInstance().ActiveWorkPane;
            });
            Func<string, Control> control = n => dialog.Controls.Find(n, true).Single();
            FileProgressBar progress = null;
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
                Assert.True(UiThread.WaitFor(() => label() == name + ".missing could not be uploaded."), label());
                Assert.True(UiThread.Run(() => control("cmdUpload").Enabled && !dialog.IsDisposed));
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
                Assert.Equal(100, UiThread.Run(() => ((ProgressBar)progress.Controls.Find("progressBar", true).Single()).Value));
                Assert.True(UiThread.Run(() => dialog.IsDisposed));
            }
            finally
            {
                UiThread.Run(() => { progress?.Close(); if (!dialog.IsDisposed) dialog.Close(); });
            }
        }
    }
}
