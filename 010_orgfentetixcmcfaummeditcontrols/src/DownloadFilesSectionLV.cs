/*
 * A WinForms section editor for a list of downloadable files, with a base URL and a BITS job
 * priority. loadFiles scans an input folder tree and zips each file into a matching .zip under the
 * output folder. It hashes both copies and builds one FileEntry per file, keeping the temporary,
 * overwrite and priority settings of any entry with the same Name that was already listed.
 * loadList shows an existing DownloadFilesList instead, and getSectionList reads the section back.
 * Each ListViewItem's Tag holds its FileEntry, and every read goes through the Tag; the text
 * columns are display only. Double-clicking a row edits a clone of its entry in FileEntryDialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using org.fentetix.cmcf.bdtm.BITSInterop;
using org.fentetix.lorretix.bdtm.utilities;
using org.fentetix.cmcf.aum.dm;
using C1.C1Zip;

namespace org.fentetix.cmcf.aum.medit.controls
{
	public class DownloadFilesSectionLV : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds file names that the scan skips at every folder depth; only the keys are used. The
		/// default comparer is case-sensitive, so "Version.xml" would not be skipped.
		/// </summary>
		Hashtable myIgnoreList = new Hashtable();
		/// <summary>
		/// Running totals for the status line; loadFiles resets both before each scan.
		/// </summary>
		private long myTotalUncompressedSize = 0;
		private long myTotalCompressedSize = 0;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox mycboPriority;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox mytxtFileBase;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ColumnHeader mychName;
		private System.Windows.Forms.ColumnHeader mychHash;
		private System.Windows.Forms.ColumnHeader mychDest;
		private System.Windows.Forms.ColumnHeader mychDestHash;
		private System.Windows.Forms.ColumnHeader mychTemp;
		private System.Windows.Forms.ColumnHeader mychOverwrite;
		private System.Windows.Forms.ColumnHeader mychPriority;
		private System.Windows.Forms.ListView mylvDownloadFiles;
		/// <summary>
		/// A snapshot of the listed entries keyed by Name, taken before a rescan so that their
		/// user-set flags carry over.
		/// </summary>
		Hashtable myPreviousFiles = null;
		private System.Windows.Forms.Label mylblStatus;
		private System.Windows.Forms.ImageList myilSmallImages;
        private System.Windows.Forms.ImageList myilLargeImages;
		private System.Windows.Forms.ColumnHeader mychCreation;
		private System.Windows.Forms.ColumnHeader mychModification;
        private System.Windows.Forms.ColumnHeader mychSize;
        private System.Windows.Forms.ColumnHeader mychDestSize;
		public DownloadFilesSectionLV()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Items are added in enum value order, and both the Priority property and this default
			// selection treat the index as the enum value.
			Array arr = Enum.GetValues(typeof(BG_JOB_PRIORITY));
			foreach (BG_JOB_PRIORITY pri in arr)
				mycboPriority.Items.Add(pri);
			mycboPriority.SelectedIndex = (int) BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL;

			myIgnoreList.Add("version.xml", string.Empty);
			myIgnoreList.Add("manifest.xml", string.Empty);
			myIgnoreList.Add("publicKey.xml", string.Empty);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DownloadFilesSectionLV));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mytxtFileBase = new System.Windows.Forms.TextBox();
            this.mycboPriority = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mylvDownloadFiles = new System.Windows.Forms.ListView();
            this.mychName = new System.Windows.Forms.ColumnHeader();
            this.mychHash = new System.Windows.Forms.ColumnHeader();
            this.mychDest = new System.Windows.Forms.ColumnHeader();
            this.mychDestHash = new System.Windows.Forms.ColumnHeader();
            this.mychTemp = new System.Windows.Forms.ColumnHeader();
            this.mychOverwrite = new System.Windows.Forms.ColumnHeader();
            this.mychPriority = new System.Windows.Forms.ColumnHeader();
            this.mychCreation = new System.Windows.Forms.ColumnHeader();
            this.mychModification = new System.Windows.Forms.ColumnHeader();
            this.myilLargeImages = new System.Windows.Forms.ImageList(this.components);
            this.myilSmallImages = new System.Windows.Forms.ImageList(this.components);
            this.mylblStatus = new System.Windows.Forms.Label();
            this.mychSize = new System.Windows.Forms.ColumnHeader();
            this.mychDestSize = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "File Base URL:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Section Priority:";
            // 
            // mytxtFileBase
            // 
            this.mytxtFileBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mytxtFileBase.Location = new System.Drawing.Point(96, 8);
            this.mytxtFileBase.Name = "mytxtFileBase";
            this.mytxtFileBase.Size = new System.Drawing.Size(544, 20);
            this.mytxtFileBase.TabIndex = 2;
            this.mytxtFileBase.Text = "";
            // 
            // mycboPriority
            // 
            this.mycboPriority.Location = new System.Drawing.Point(96, 32);
            this.mycboPriority.Name = "mycboPriority";
            this.mycboPriority.Size = new System.Drawing.Size(320, 21);
            this.mycboPriority.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.mylvDownloadFiles);
            this.panel1.Location = new System.Drawing.Point(8, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 160);
            this.panel1.TabIndex = 5;
            // 
            // mylvDownloadFiles
            // 
            this.mylvDownloadFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mychName,
            this.mychHash,
            this.mychSize,
            this.mychDest,
            this.mychDestHash,
            this.mychDestSize,
            this.mychTemp,
            this.mychOverwrite,
            this.mychPriority,
            this.mychCreation,
            this.mychModification});
            this.mylvDownloadFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mylvDownloadFiles.LargeImageList = this.myilLargeImages;
            this.mylvDownloadFiles.Location = new System.Drawing.Point(0, 0);
            this.mylvDownloadFiles.Name = "mylvDownloadFiles";
            this.mylvDownloadFiles.Size = new System.Drawing.Size(630, 158);
            this.mylvDownloadFiles.SmallImageList = this.myilSmallImages;
            this.mylvDownloadFiles.TabIndex = 0;
            this.mylvDownloadFiles.View = System.Windows.Forms.View.Details;
            this.mylvDownloadFiles.DoubleClick += new System.EventHandler(this.mylvDownloadFiles_DoubleClick);
            // 
            // mychName
            // 
            this.mychName.Text = "Name";
            this.mychName.Width = 141;
            // 
            // mychHash
            // 
            this.mychHash.Text = "Hash";
            // 
            // mychDest
            // 
            this.mychDest.Text = "Destination";
            this.mychDest.Width = 133;
            // 
            // mychDestHash
            // 
            this.mychDestHash.Text = "Dest. Hash";
            this.mychDestHash.Width = 88;
            // 
            // mychTemp
            // 
            this.mychTemp.Text = "Temporary";
            this.mychTemp.Width = 68;
            // 
            // mychOverwrite
            // 
            this.mychOverwrite.Text = "Overwrite";
            // 
            // mychPriority
            // 
            this.mychPriority.Text = "Priority";
            this.mychPriority.Width = 94;
            // 
            // mychCreation
            // 
            this.mychCreation.Text = "Creation Time";
            this.mychCreation.Width = 130;
            // 
            // mychModification
            // 
            this.mychModification.Text = "Last Modification Time";
            this.mychModification.Width = 130;
            // 
            // myilLargeImages
            // 
            this.myilLargeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.myilLargeImages.ImageSize = new System.Drawing.Size(32, 32);
            this.myilLargeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("myilLargeImages.ImageStream")));
            this.myilLargeImages.TransparentColor = System.Drawing.Color.Red;
            // 
            // myilSmallImages
            // 
            this.myilSmallImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.myilSmallImages.ImageSize = new System.Drawing.Size(16, 16);
            this.myilSmallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("myilSmallImages.ImageStream")));
            this.myilSmallImages.TransparentColor = System.Drawing.Color.Red;
            // 
            // mylblStatus
            // 
            this.mylblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mylblStatus.Location = new System.Drawing.Point(8, 216);
            this.mylblStatus.Name = "mylblStatus";
            this.mylblStatus.Size = new System.Drawing.Size(632, 16);
            this.mylblStatus.TabIndex = 6;
            // 
            // mychSize
            // 
            this.mychSize.Text = "Size";
            this.mychSize.Width = 62;
            // 
            // mychDestSize
            // 
            this.mychDestSize.Text = "Dest. Size";
            this.mychDestSize.Width = 63;
            // 
            // DownloadFilesSectionLV
            // 
            this.Controls.Add(this.mylblStatus);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mycboPriority);
            this.Controls.Add(this.mytxtFileBase);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "DownloadFilesSectionLV";
            this.Size = new System.Drawing.Size(648, 232);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Empties only the list; the base URL, the priority and the status text stay as they are.
		/// </summary>
		public void Clear()
		{
			mylvDownloadFiles.Items.Clear();
		}

		/// <summary>
		/// Returns each entry's Name. For scanned files this is the relative archive path, for
		/// example "lib\a.dll.zip".
		/// </summary>
		public string [] getFileList()
		{
			string [] list = new string [mylvDownloadFiles.Items.Count];
			int i = 0;
			foreach (ListViewItem item in mylvDownloadFiles.Items)
			{
				FileEntry file = (FileEntry) item.Tag;
				list[i++] = file.Name;
			}
			return list;
		}

		/// <summary>
		/// Rebuilds the list from a folder scan. The snapshot must come before the list is cleared,
		/// otherwise the earlier settings are lost. The list is already empty when a missing input
		/// folder throws. For example, 250 compressed bytes out of 1000 gives "Ratio: 25.00%"; with
		/// no files the division is 0/0 and the ratio shows NaN.
		/// </summary>
		public void loadFiles(string inputFolderName,
			string outputFolderName)
		{
			myTotalUncompressedSize = 0;
			myTotalCompressedSize = 0;
			// Hashtable.Add throws if two listed entries share a Name.
			myPreviousFiles = getSectionHashtable();
			mylvDownloadFiles.Items.Clear();
			if (!Directory.Exists(inputFolderName))
				throw new FileNotFoundException("Failed to find folder " +inputFolderName);
			recursiveLoadFiles(inputFolderName, outputFolderName, string.Empty);

			// Store the status label
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Files: ");
			sb.Append(mylvDownloadFiles.Items.Count);
			sb.Append("  Size: ");
			sb.Append(StringFormatting.formatSize(myTotalUncompressedSize));
			sb.Append("  Compressed: ");
			sb.Append(StringFormatting.formatSize(myTotalCompressedSize));
			sb.Append("  Ratio: ");
			sb.Append((myTotalCompressedSize / (double)myTotalUncompressedSize * 100).ToString("F2"));
			sb.Append("%");
			mylblStatus.Text = sb.ToString();
		}

		/// <summary>
		/// Recurses depth-first, so the files of subfolders are added before the files of the
		/// folder itself. subPath is relative to inputFolderName and is empty at the root. For
		/// example, C:\in with subPath "lib" and file a.dll gives curSubPath "lib\a.dll" and the
		/// archive &lt;output&gt;\lib\a.dll.zip.
		/// </summary>
		private void recursiveLoadFiles(string inputFolderName,
			string outputFolderName,
			string subPath)
		{
			string fullPath = Path.Combine(inputFolderName, subPath);
			DirectoryInfo directory = new DirectoryInfo(@fullPath);
			foreach(DirectoryInfo curSubDir in directory.GetDirectories())
				recursiveLoadFiles(inputFolderName, outputFolderName,
					Path.Combine(subPath, curSubDir.Name));

			// Now process each file:
			foreach(FileInfo curfile in directory.GetFiles())
			{
				// Don't pick up section XML files
				if (myIgnoreList.Contains(curfile.Name))
					continue;
				string curSubPath = Path.Combine(subPath, curfile.Name);
				string curfilePath = Path.Combine(inputFolderName, curSubPath);
				string outFilePath = Path.Combine(outputFolderName, 
					curSubPath + ".zip");
				// Mirrors the input subfolder in the output tree so the archive has a folder to be
				// created in.
				string outFolderPath = Path.Combine(outputFolderName, subPath);
				if (!Directory.Exists(outFolderPath))
					Directory.CreateDirectory(outFolderPath);

				// Each file gets its own archive holding one entry, named by its relative path, so
				// Entries[0] is always that file.
				C1ZipFile zip = new C1ZipFile();
				zip.Create(outFilePath);
				zip.Entries.Add(curfilePath, curSubPath);
				string newFileName = zip.Entries[0].FileName;
				string ext = Path.GetExtension(newFileName).ToLower();
				int unSize = zip.Entries[0].SizeUncompressed;
				// The entry sizes are ints but are summed into longs for the status line.
				myTotalUncompressedSize += unSize;
				int comSize = zip.Entries[0].SizeCompressed;
				myTotalCompressedSize += comSize;
				uint crc = (uint) zip.Entries[0].CRC32;
				FileAttributes attributes = zip.Entries[0].Attributes;
				// Closing comes before the archive is hashed and measured below, so those steps
				// read the finished file.
				zip.Close();

				string destination = Path.Combine(subPath,
					curfile.Name + ".zip");
				// Hash and Size describe the .zip archive that Name points to. DestinationHash and
				// DestinationSize describe the source file that Destination names, which is the
				// same path without ".zip".
				string hash = FileHasher.hashFile(outFilePath);
				long size = new FileInfo(outFilePath).Length;
				string destinationFileName =
					Path.Combine(subPath, curfile.Name);
				string destinationHash =
					FileHasher.hashFile(curfilePath);
				long destSize = curfile.Length;

				// Build files from here:
				FileEntry entry = new FileEntry();
				entry.Name = destination;
				entry.Hash = hash;
				entry.Size = size;
				entry.Destination = destinationFileName;
				entry.DestinationHash = destinationHash;
				entry.DestinationSize = destSize;
				// The Hashtable indexer returns null for an unknown Name, and in that case the new
				// FileEntry keeps its own defaults for these three settings.
				FileEntry previousentry =
					(FileEntry) myPreviousFiles[entry.Name];
				if (previousentry != null)
				{
					entry.IsTemporary = previousentry.IsTemporary;
					entry.Overwrite = previousentry.Overwrite;
					entry.DownloadPriority = previousentry.DownloadPriority;
				}
				entry.CreationTime = curfile.CreationTime;
				entry.LastModificationTime = curfile.LastWriteTime;
			
				string temporaryString = string.Empty;
				if (entry.IsTemporary)
					temporaryString = "temp";
				string overwriteString = string.Empty;
				if (entry.Overwrite)
					overwriteString = "overwrite";
				string downloadPriorityString =
					entry.DownloadPriority.ToString();
				string creationTime = entry.CreationTime.ToString();
				string lastModifiedTime =
					entry.LastModificationTime.ToString();

				// The order must match the column headers: Name, Hash, Size, Destination, Dest.
				// Hash, Dest. Size, Temporary, Overwrite, Priority, Creation Time, Last
				// Modification Time. The double-click handler writes the subitems by these
				// positions.
				string[] curItemArray = {entry.Name, entry.Hash,
											entry.Size.ToString(),
											entry.Destination,
											entry.DestinationHash,
											entry.DestinationSize.ToString(),
											temporaryString,
											overwriteString,
											downloadPriorityString, 
											creationTime,
											lastModifiedTime};
				ListViewItem item =
					new ListViewItem(curItemArray);
				item.Tag = entry;
				// Image 0 is the default, 1 is for .xml and .txt, and 2 is for .dll and .exe; the
				// extension was lowercased above.
				item.ImageIndex = 0;
				if ((ext == ".xml") || (ext == ".txt"))
					item.ImageIndex = 1;
				if ((ext == ".dll") || (ext == ".exe"))
					item.ImageIndex = 2;

				mylvDownloadFiles.Items.Add(item);
			}
		}

		public string FileBaseURL
		{
			get { return mytxtFileBase.Text; }
			set { mytxtFileBase.Text = value; }
		}

		public BG_JOB_PRIORITY Priority
		{
			// Reads the index as the enum value, matching how the constructor filled the items.
			get { return (BG_JOB_PRIORITY) mycboPriority.SelectedIndex; }
			set { mycboPriority.SelectedIndex = (int) value; }
		}

		/// <summary>
		/// Shows a stored list without touching the disk. A negative size is shown as an empty
		/// cell, and the status line gives only the file count.
		/// </summary>
		public void loadList(org.fentetix.cmcf.aum.dm.DownloadFilesList list)
		{
			mytxtFileBase.Text = list.FileBaseLocation;
			mycboPriority.SelectedIndex = (int) list.DownloadPriority;
			mylvDownloadFiles.Items.Clear();
			foreach (FileEntry file in list.Files)
			{
				string fileSize;
				if (file.Size >= 0)
					fileSize = file.Size.ToString();
				else fileSize = string.Empty;
				string destSize;
				if (file.DestinationSize >= 0)
					destSize = file.DestinationSize.ToString();
				else destSize = string.Empty;
				string temporaryString = string.Empty;
				if (file.IsTemporary)
					temporaryString = "temp";
				string overwriteString = string.Empty;
				if (file.Overwrite)
					overwriteString = "overwrite";
				string downloadPriorityString =
					file.DownloadPriority.ToString();
				string creationTime = file.CreationTime.ToString();
				string lastModifiedTime =
					file.LastModificationTime.ToString();

				string[] curItemArray = {file.Name, file.Hash, fileSize,
											file.Destination,
											file.DestinationHash, destSize,
											temporaryString,
											overwriteString,
											downloadPriorityString,
											creationTime,
											lastModifiedTime
											};
				ListViewItem item =
					new ListViewItem(curItemArray);
				item.Tag = file;
				// This extension is not lowercased, so ".DLL" keeps image 0 here.
				String ext = Path.GetExtension(file.finalName());
				item.ImageIndex = 0;
				if ((ext == ".xml") || (ext == ".txt"))
					item.ImageIndex = 1;
				if ((ext == ".dll") || (ext == ".exe"))
					item.ImageIndex = 2;
				mylvDownloadFiles.Items.Add(item);
			}
			// Store the status label
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Files: ");
			sb.Append(mylvDownloadFiles.Items.Count);
			mylblStatus.Text = sb.ToString();
		}
		
		public DownloadFilesList getSectionList()
		{
			DownloadFilesList list = new DownloadFilesList();
			list.FileBaseLocation = mytxtFileBase.Text;
			// Unboxes SelectedItem, which needs a selected item; the Priority property reads
			// SelectedIndex instead.
			list.DownloadPriority = (BG_JOB_PRIORITY) mycboPriority.SelectedItem;
			foreach (ListViewItem item in mylvDownloadFiles.Items)
			{
				FileEntry file = (FileEntry) item.Tag;
				list.Files.Add(file);
			}
			return list;
		}

		/// <summary>
		/// Builds the previous-entries snapshot for loadFiles, keyed by Name.
		/// </summary>
		private Hashtable getSectionHashtable()
		{
			Hashtable list = new Hashtable();
			foreach (ListViewItem item in mylvDownloadFiles.Items)
			{
				FileEntry file = (FileEntry) item.Tag;
				list.Add(file.Name, file);
			}
			return list;
		}

		/// <summary>
		/// Works on the first selected row. The dialog gets a clone, so Cancel leaves the stored
		/// entry unchanged. On Accept the Tag is replaced and columns 0, 1, 3, 4, 6, 7 and 8 are
		/// refreshed; the size and time columns keep their old text.
		/// </summary>
		private void mylvDownloadFiles_DoubleClick(object sender, System.EventArgs e)
		{
			FileEntry file = (FileEntry) mylvDownloadFiles.SelectedItems[0].Tag;
			FileEntryDialog dialog = new FileEntryDialog((FileEntry) file.Clone());
			FileEntry newFile = dialog.getFileEntry(this.ParentForm);
			if (newFile != null)
			{
				mylvDownloadFiles.SelectedItems[0].Tag = newFile;
				string temporaryString = string.Empty;
				if (newFile.IsTemporary)
					temporaryString = "temp";
				string overwriteString = string.Empty;
				if (newFile.Overwrite)
					overwriteString = "overwrite";
				string downloadPriorityString =
					newFile.DownloadPriority.ToString();
				mylvDownloadFiles.SelectedItems[0].SubItems[0].Text =
					newFile.Name;
				mylvDownloadFiles.SelectedItems[0].SubItems[1].Text =
					newFile.Hash;
				mylvDownloadFiles.SelectedItems[0].SubItems[3].Text =
					newFile.Destination;
				mylvDownloadFiles.SelectedItems[0].SubItems[4].Text =
					newFile.DestinationHash;
				mylvDownloadFiles.SelectedItems[0].SubItems[6].Text =
					temporaryString;
				mylvDownloadFiles.SelectedItems[0].SubItems[7].Text =
					overwriteString;
				mylvDownloadFiles.SelectedItems[0].SubItems[8].Text =
					downloadPriorityString;
			}
		}
	}
}
