using System;
using System.IO;
using System.Linq;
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
    /// (each file zipped and hashed), one file entry edited in the file entry control (Overwrite
    /// ticked, priority High) and shown in the section, a backup command entry with its priority, the manifest saved. Closes by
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

            var form = new Form { Text = "Manifest editor", ClientSize = new System.Drawing.Size(648, 450) };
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
                // the first file's entry edited in the file entry control, which writes into the entry, and shown in the section
                DownloadFilesList list = section.getSectionList();
                var editor = new DownloadFileEntry(list.Files[0]) { Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                editor.BringToFront();
                ((CheckBox)editor.Controls.Find("mychkOverwrite", true)[0]).Checked = true;
                ((ComboBox)editor.Controls.Find("mycboPriority", true)[0]).SelectedItem = BG_JOB_PRIORITY.BG_JOB_PRIORITY_HIGH;
                section.loadList(list);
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
    }
}
