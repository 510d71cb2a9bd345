/*
 * Tests the manifest editor's download section, hosted in a form on the UI thread. Loading a
 * folder zips each file into an output folder and records the hash and size of both the zip and
 * the original, and an entry's settings survive a reload. A second test edits a row through its
 * dialog and checks that the row changes only when the dialog is accepted. xUnit makes a fresh
 * instance per test, so the constructor builds a new temporary folder and form for each test and
 * Dispose removes both.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using org.fentetix.cmcf.aum.dm;
using org.fentetix.cmcf.aum.medit.controls;
using org.fentetix.cmcf.bdtm.BITSInterop;
using org.fentetix.lorretix.bdtm.utilities;
using UiThread = FenteTix.Tests.Part012.UiThread;
using Xunit;

namespace FenteTix.Tests.Part010
{
    /// <summary>The manifest editor's download section: a folder's files zipped and hashed, an entry edited.</summary>
    [Collection("CMCF")]
    public class DownloadSectionTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder per instance keeps tests from sharing files.
        /// </summary>
        readonly string myFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly string myIn, myOut;
        readonly DownloadFilesSectionLV mySection;

        public DownloadSectionTests()
        {
            myIn = Directory.CreateDirectory(Path.Combine(myFolder, "in")).FullName;
            myOut = Path.Combine(myFolder, "out");
            Directory.CreateDirectory(Path.Combine(myIn, "bin"));
            // readme.txt is 500 repeats of a 13-character phrase, 6500 characters in all; the
            // assertions expect manifest.xml to get no entry.
            File.WriteAllText(Path.Combine(myIn, "readme.txt"), string.Concat(Enumerable.Repeat("update notes ", 500)));
            File.WriteAllText(Path.Combine(myIn, "bin", "client.dll"), "library");
            File.WriteAllText(Path.Combine(myIn, "manifest.xml"), "<manifest/>");
            // The section is created and shown on the UI thread, with a Form as its parent so that
            // Dispose can reach and close it.
            mySection = UiThread.Run(() =>
            {
                var section = new DownloadFilesSectionLV();
                var form = new Form();
                form.Controls.Add(section);
                form.Show();
                return section;
            });
        }

        public void Dispose()
        {
            // Disposing the parent form takes the section with it, and this happens before the
            // folder is deleted.
            UiThread.Run(() => mySection.ParentForm.Dispose());
            Directory.Delete(myFolder, true);
        }

        [Fact]
        public void EachFileOfTheFolderIsZippedAndHashedAndKeepsItsSettingsOnReload()
        {
            // Record.Exception runs on the UI thread, so the exception for a missing folder is
            // caught there and returned instead of being thrown across threads.
            Assert.IsType<FileNotFoundException>(UiThread.Run(() => Record.Exception(() => mySection.loadFiles(Path.Combine(myFolder, "none"), myOut))));

            UiThread.Run(() => mySection.loadFiles(myIn, myOut));
            DownloadFilesList list = UiThread.Run(() => mySection.getSectionList());
            // Names are paths relative to the input folder with .zip added.
            Assert.Equal(new[] { Path.Combine("bin", "client.dll.zip"), "readme.txt.zip" }, list.Files.Select(f => f.Name).OrderBy(n => n));
            foreach (FileEntry file in list.Files)
            {
                // Name locates the zip in the output folder, and Destination locates the original
                // in the input folder.
                string zip = Path.Combine(myOut, file.Name), original = Path.Combine(myIn, file.Destination);
                Assert.True(FileHasher.compareHash(zip, file.Hash));
                Assert.True(FileHasher.compareHash(original, file.DestinationHash));
                Assert.Equal(new FileInfo(zip).Length, file.Size);
                Assert.Equal(new FileInfo(original).Length, file.DestinationSize);
                // Each zip holds exactly one entry, and its text must equal the original's.
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                using (var reader = new StreamReader(archive.Entries.Single().Open()))
                    Assert.Equal(File.ReadAllText(original), reader.ReadToEnd());
            }

            // a section loaded from a manifest, then rebuilt from the folder, keeps each file's settings
            FileEntry readme = list.Files.Single(f => f.Name == "readme.txt.zip");
            readme.IsTemporary = true;
            readme.DownloadPriority = BG_JOB_PRIORITY.BG_JOB_PRIORITY_LOW;
            UiThread.Run(() => mySection.loadList(list));
            // Changing the file changes its hash, which shows the entry was rebuilt and not simply
            // kept.
            File.AppendAllText(Path.Combine(myIn, "readme.txt"), "more");
            UiThread.Run(() => mySection.loadFiles(myIn, myOut));
            FileEntry reloaded = UiThread.Run(() => mySection.getSectionList()).Files.Single(f => f.Name == "readme.txt.zip");
            Assert.True(reloaded.IsTemporary);
            Assert.Equal(BG_JOB_PRIORITY.BG_JOB_PRIORITY_LOW, reloaded.DownloadPriority);
            Assert.NotEqual(readme.DestinationHash, reloaded.DestinationHash);
        }

        /// <summary>Double-clicks the section's first row and, in the dialog that opens, ticks Temporary and accepts or cancels.</summary>
        string EditFirstRow(bool accept)
        {
            return UiThread.Run(() =>
            {
                var list = (ListView)mySection.Controls.Find("mylvDownloadFiles", true)[0];
                list.Items[0].Selected = true;
                // A Windows Forms timer ticks on the UI thread even while the dialog runs its own
                // message loop, so it can reach into the dialog once it is visible.
                var timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    FileEntryDialog dialog = Application.OpenForms.OfType<FileEntryDialog>().FirstOrDefault();
                    if (dialog == null || !dialog.Visible)
                        return;
                    timer.Stop();
                    ((CheckBox)dialog.Controls.Find("mychkTemporary", true)[0]).Checked = true;
                    ((IButtonControl)(accept ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
                };
                timer.Start();
                // OnDoubleClick is protected, so reflection raises it; the call is expected to
                // return once the dialog has closed, and only then is the timer disposed.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                timer.Dispose();
                // Column 6 shows the Temporary setting: empty when it is off and "temp" when it is
                // on, as the test below asserts.
                return list.Items[0].SubItems[6].Text;
            });
        }

        [Fact]
        public void AFileEntryEditedInItsDialogChangesTheRowOnlyWhenAccepted()
        {
            UiThread.Run(() => mySection.loadFiles(myIn, myOut));
            // The dialog is cancelled first, so neither the row nor the entry may change.
            Assert.Equal("", EditFirstRow(false));
            Assert.False(UiThread.Run(() => mySection.getSectionList()).Files[0].IsTemporary);
            Assert.Equal("temp", EditFirstRow(true));
            Assert.True(UiThread.Run(() => mySection.getSectionList()).Files[0].IsTemporary);
        }
    }
}
