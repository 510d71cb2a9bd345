using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using org.fentetix.cmcf.aum.dm;
using org.fentetix.cmcf.aum.medit.controls;
using org.fentetix.cmcf.bdtm.BITSInterop;
using org.fentetix.lorretix.bdtm.utilities;

namespace FenteTix.Examples
{
    /// <summary>The manifest's parts this example edits, saved as XML.</summary>
    public class EditedManifest
    {
        public DownloadFilesList Download;
        public BackupApplication Backup;
    }

    /// <summary>
    /// Part 010 as the manifest editor uses it: a download section filled from a release folder
    /// (each file zipped and hashed), one file entry edited in its dialog (double-click, Overwrite
    /// ticked, Accept), a backup command entry with its priority, the manifest saved. Closes by
    /// itself; exit code 1 if the saved manifest does not hold the edits.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main()
        {
            string root = Path.Combine(Path.GetTempPath(), "fentetix-example-010");
            if (Directory.Exists(root))
                Directory.Delete(root, true);
            string release = Directory.CreateDirectory(Path.Combine(root, "release", "bin")).Parent.FullName;
            File.WriteAllText(Path.Combine(release, "readme.txt"), string.Concat(Enumerable.Repeat("FenteTix 2.0.1 release notes. ", 200)));
            File.WriteAllText(Path.Combine(release, "bin", "client.dll"), "client library");
            File.WriteAllText(Path.Combine(release, "manifest.xml"), "<manifest/>");

            var form = new Form { Text = "Manifest editor", ClientSize = new System.Drawing.Size(648, 300) };
            var section = new DownloadFilesSectionLV { Dock = DockStyle.Top };
            var backup = new BackupApplicationCommandEntry { Dock = DockStyle.Bottom };
            form.Controls.Add(section);
            form.Controls.Add(backup);
            string saved = Path.Combine(root, "manifest.xml");
            form.Shown += delegate
            {
                section.FileBaseURL = "http://127.0.0.1:18093/client/app";
                section.loadFiles(release, Path.Combine(root, "upload"));
                Console.WriteLine(form.Controls.Find("mylblStatus", true)[0].Text);
                EditFirstFile(section);
                ((ComboBox)backup.Controls.Find("mycboPriority", true)[0]).SelectedItem = DeploymentPriority.High;
                var manifest = new EditedManifest { Download = section.getSectionList(), Backup = (BackupApplication)backup.Command };
                Serializer.SerializeObj(manifest, saved, SerializationMethod.AsXML);
                form.Close();
            };
            Application.Run(form);

            var loaded = (EditedManifest)Serializer.DeSerializeObj(saved, typeof(EditedManifest), SerializationMethod.AsXML);
            foreach (FileEntry file in loaded.Download.Files)
                Console.WriteLine(file.Name + " -> " + file.Destination + "  " + file.Size + "/" + file.DestinationSize + " B  hash " + file.Hash
                    + (file.Overwrite ? "  overwrite, " + file.DownloadPriority : ""));
            Console.WriteLine("Backup command priority: " + loaded.Backup.Priority + "; saved " + saved);
            bool edited = loaded.Download.Files.Count == 2 && loaded.Download.Files[0].Overwrite
                && loaded.Download.Files[0].DownloadPriority == BG_JOB_PRIORITY.BG_JOB_PRIORITY_HIGH
                && loaded.Backup.Priority == DeploymentPriority.High;
            return edited ? 0 : 1;
        }

        /// <summary>Double-clicks the first file; in the dialog that opens, ticks Overwrite, sets the priority High and accepts.</summary>
        static void EditFirstFile(DownloadFilesSectionLV section)
        {
            var list = (ListView)section.Controls.Find("mylvDownloadFiles", true)[0];
            list.Items[0].Selected = true;
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                FileEntryDialog dialog = Application.OpenForms.OfType<FileEntryDialog>().FirstOrDefault();
                if (dialog == null || !dialog.Visible)
                    return;
                timer.Stop();
                ((CheckBox)dialog.Controls.Find("mychkOverwrite", true)[0]).Checked = true;
                ((ComboBox)dialog.Controls.Find("mycboPriority", true)[0]).SelectedItem = BG_JOB_PRIORITY.BG_JOB_PRIORITY_HIGH;
                dialog.AcceptButton.PerformClick();
            };
            timer.Start();
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            timer.Dispose();
        }
    }
}
