using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using org.fentetix.cmcf.aum.dm;
using org.fentetix.cmcf.aum.controls;
using org.fentetix.lorretix.bdtm.utilities;


namespace org.fentetix.cmcf.aum.medit.controls
{

/// <summary>
/// This contains information about what file should be downloaded from what
/// location, as well as the verifications checks that should be done after the
/// download is complete.
///
/// There are a few special file names that need to be left alone.  These are 
/// version.xml, manifest.xml, and publicKey.xml.  When they're loaded, they're
/// intentionally skipped, because these three are taken care of automatically at
/// the installation section.
/// </summary>

public class DownloadFilesSection : System.Windows.Forms.UserControl
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.ComboBox mycboPriority;
	private org.fentetix.cmcf.aum.controls.ControlsListBox myctlDownloadFiles;
	private System.Windows.Forms.TextBox mytxtFileBase;
	private System.Windows.Forms.Panel panel1;


	// These are files we don't want to add to our list of items we want to 
	// check for download.
	Hashtable myIgnoreList = new Hashtable();


	public DownloadFilesSection()
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();

		// Load up the pRity list
		foreach(org.fentetix.cmcf.bdtm.BITSInterop.BG_JOB_PRIORITY p in Enum.GetValues(typeof(org.fentetix.cmcf.bdtm.BITSInterop.BG_JOB_PRIORITY)))
			mycboPriority.Items.Add(p);

		mycboPriority.SelectedIndex = (int) org.fentetix.cmcf.bdtm.BITSInterop.BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL;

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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.mytxtFileBase = new System.Windows.Forms.TextBox();
			this.mycboPriority = new System.Windows.Forms.ComboBox();
			this.myctlDownloadFiles = new org.fentetix.cmcf.aum.controls.ControlsListBox();
			this.panel1 = new System.Windows.Forms.Panel();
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
			this.mytxtFileBase.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mytxtFileBase.Location = new System.Drawing.Point(96, 8);
			this.mytxtFileBase.Name = "mytxtFileBase";
			this.mytxtFileBase.Size = new System.Drawing.Size(416, 20);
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
			// myctlDownloadFiles
			// 
			this.myctlDownloadFiles.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.myctlDownloadFiles.Location = new System.Drawing.Point(0, 0);
			this.myctlDownloadFiles.Name = "myctlDownloadFiles";
			this.myctlDownloadFiles.Size = new System.Drawing.Size(504, 168);
			this.myctlDownloadFiles.TabIndex = 4;
			// 
			// panel1
			// 
			this.panel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.myctlDownloadFiles);
			this.panel1.Location = new System.Drawing.Point(8, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(504, 168);
			this.panel1.TabIndex = 5;

			// 
			// DownloadFilesSection
			// 
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.mycboPriority);
			this.Controls.Add(this.mytxtFileBase);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "DownloadFilesSection";
			this.Size = new System.Drawing.Size(520, 232);

			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
	}
	#endregion


	/// <summary>
	/// Remove all download files entries from this section.
	/// </summary>
	public void Clear()
	{
		myctlDownloadFiles.Clear();
	}


	public string[] getFileList()
	{
		string[] ret = new string[myctlDownloadFiles.Count];

		int i = 0;
		foreach(DownloadFileEntry f in myctlDownloadFiles)
		{
			ret[i] = f.File.Name;
			i++;
		}

		return ret;
	}


	/// <summary>
	/// Load a list of files into this download section, .
	/// </summary>
	/// <param name="folderName">Folder to look in to find files.</param>
	public void loadFiles(string folderName)
	{
		if(!Directory.Exists(folderName))
        {
            throw new FileNotFoundException("Failed to find folder " + folderName);
        }

		myctlDownloadFiles.Clear();

		string subPath = "";

		recursiveLoadFiles(folderName, subPath);
	}


	/// <summary>
	/// Used to recursively walk a directory tree, each item that's a directory is looked into as
	/// well in addition to the outer path.
	/// </summary>
	/// <param name="folderName">Folder to recursively look into.</param>
	/// <param name="subPath">Sub folder we're at currently in the path.</param>
	private void recursiveLoadFiles(string folderName, string subPath)
	{
		DirectoryInfo dir = new DirectoryInfo(folderName);

		// Go recursive into each successive directory.
		foreach(DirectoryInfo d in dir.GetDirectories())
			recursiveLoadFiles(d.FullName, Path.Combine(subPath, d.Name));

		// Go through and add each file to the files list, while taking
		// each file's hash into account.
		foreach(FileInfo f in dir.GetFiles())
		{
			// Only add things if we don't consider it something on the ignore list
			// check.
			if(!myIgnoreList.Contains(f.Name))
			{
				string filename = Path.Combine(subPath, f.Name);
				string filehash = FileHasher.hashFile(f.FullName);

				// Create a file entry item to add to the list.
				FileEntry thisFile = new FileEntry();
				thisFile.Name = filename;
				thisFile.Hash = filehash;
	
				DownloadFileEntry item = new DownloadFileEntry(thisFile);

				myctlDownloadFiles.Add(item);
			}
		}
	}


	/// <summary>
	/// Set the state of the UI to match the loaded information.
	/// </summary>
	/// <param name="list">List to load into the UI.</param>
	public void loadList(DownloadFilesList list)
	{
		mytxtFileBase.Text = list.FileBaseLocation;
		mycboPriority.SelectedIndex = (int) list.DownloadPriority;
		myctlDownloadFiles.Clear();

		DownloadFileEntry dfe;

		foreach(FileEntry rawItem in list.Files)
		{
			dfe = new DownloadFileEntry(rawItem);
			myctlDownloadFiles.Add(dfe);
		}
	}


	/// <summary>
	/// Take a current view of the UI and pull out the current list to use from it.
	/// </summary>
	/// <returns>The current section list in the UI.</returns>
	public DownloadFilesList getSectionList()
	{
		DownloadFilesList ret = new DownloadFilesList();

		ret.FileBaseLocation = mytxtFileBase.Text;
		ret.DownloadPriority = (org.fentetix.cmcf.bdtm.BITSInterop.BG_JOB_PRIORITY) mycboPriority.SelectedItem;

		foreach(DownloadFileEntry i in myctlDownloadFiles)
			ret.Files.Add(i.File);

		return ret;
	}
}
}
