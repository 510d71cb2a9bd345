/*
 * Edits one FileEntry through text boxes, two check boxes and a priority combo box. Each control's
 * change handler writes straight into the held FileEntry, so File always reflects the UI without a
 * separate save step. The File setter runs the other way: it swaps in a new entry and pushes its
 * fields into the controls. Those pushes fire the same handlers, which write the values back into
 * the new entry. The priority list is filled from the BITS priority enum, and the code treats each
 * enum value as its combo index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using org.fentetix.client.gui;
using org.fentetix.cmcf.aum.dm;


namespace org.fentetix.cmcf.aum.medit.controls
{

public class DownloadFileEntry : SelectableControl
{
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.ComboBox mycboPriority;
	private System.Windows.Forms.TextBox mytxtName;
	private System.Windows.Forms.TextBox mytxtHash;
	private System.Windows.Forms.TextBox mytxtDestination;
	private System.Windows.Forms.TextBox mytxtDestinationHash;
	private System.Windows.Forms.CheckBox mychkTemporary;
	private System.Windows.Forms.CheckBox mychkOverwrite;
	private System.Windows.Forms.Panel panel1;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// A default instance gives the change handlers a target even when the parameterless
	/// constructor is used.
	/// </summary>
	private FileEntry myFileEntry = new FileEntry();

	public DownloadFileEntry()
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();

		// Load up the pRity list
		foreach(org.fentetix.cmcf.bdtm.BITSInterop.BG_JOB_PRIORITY p in Enum.GetValues(typeof(org.fentetix.cmcf.bdtm.BITSInterop.BG_JOB_PRIORITY)))
			mycboPriority.Items.Add(p);

		// The enum value is cast straight to a combo index, so it selects the right item only when
		// the values run 0, 1, 2… in GetValues order. Setting the index also fires
		// mycboPriority_SelectedIndexChanged, which writes NORMAL into the default entry.
		mycboPriority.SelectedIndex = (int) org.fentetix.cmcf.bdtm.BITSInterop.BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL;
	}

	public DownloadFileEntry(FileEntry initialEntry):this()
	{
		// Goes through the setter so the controls show the entry's values.
		File = initialEntry;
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
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.mytxtName = new System.Windows.Forms.TextBox();
			this.mytxtHash = new System.Windows.Forms.TextBox();
			this.mytxtDestination = new System.Windows.Forms.TextBox();
			this.mytxtDestinationHash = new System.Windows.Forms.TextBox();
			this.mychkTemporary = new System.Windows.Forms.CheckBox();
			this.mychkOverwrite = new System.Windows.Forms.CheckBox();
			this.mycboPriority = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Filename:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Hash:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Destination:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 78);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Destination Hash:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 102);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Temporary:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(152, 102);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "Overwrite:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 126);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 16);
			this.label7.TabIndex = 6;
			this.label7.Text = "Priority:";
			// 
			// mytxtName
			// 
			this.mytxtName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mytxtName.Location = new System.Drawing.Point(112, 4);
			this.mytxtName.Name = "mytxtName";
			this.mytxtName.Size = new System.Drawing.Size(496, 20);
			this.mytxtName.TabIndex = 7;
			this.mytxtName.Text = "";
			this.mytxtName.TextChanged += new System.EventHandler(this.mytxtName_TextChanged);
			// 
			// mytxtHash
			// 
			this.mytxtHash.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mytxtHash.Location = new System.Drawing.Point(112, 28);
			this.mytxtHash.Name = "mytxtHash";
			this.mytxtHash.Size = new System.Drawing.Size(496, 20);
			this.mytxtHash.TabIndex = 8;
			this.mytxtHash.Text = "";
			this.mytxtHash.TextChanged += new System.EventHandler(this.mytxtHash_TextChanged);
			// 
			// mytxtDestination
			// 
			this.mytxtDestination.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mytxtDestination.Location = new System.Drawing.Point(112, 52);
			this.mytxtDestination.Name = "mytxtDestination";
			this.mytxtDestination.Size = new System.Drawing.Size(496, 20);
			this.mytxtDestination.TabIndex = 9;
			this.mytxtDestination.Text = "";
			this.mytxtDestination.TextChanged += new System.EventHandler(this.mytxtDestination_TextChanged);
			// 
			// mytxtDestinationHash
			// 
			this.mytxtDestinationHash.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mytxtDestinationHash.Location = new System.Drawing.Point(112, 76);
			this.mytxtDestinationHash.Name = "mytxtDestinationHash";
			this.mytxtDestinationHash.Size = new System.Drawing.Size(496, 20);
			this.mytxtDestinationHash.TabIndex = 10;
			this.mytxtDestinationHash.Text = "";
			this.mytxtDestinationHash.TextChanged += new System.EventHandler(this.mytxtDestinationHash_TextChanged);
			// 
			// mychkTemporary
			// 
			this.mychkTemporary.Location = new System.Drawing.Point(88, 102);
			this.mychkTemporary.Name = "mychkTemporary";
			this.mychkTemporary.Size = new System.Drawing.Size(16, 16);
			this.mychkTemporary.TabIndex = 11;
			this.mychkTemporary.CheckedChanged += new System.EventHandler(this.mychkTemporary_CheckedChanged);

			// 
			// mychkOverwrite
			// 
			this.mychkOverwrite.Location = new System.Drawing.Point(224, 102);
			this.mychkOverwrite.Name = "mychkOverwrite";
			this.mychkOverwrite.Size = new System.Drawing.Size(16, 16);
			this.mychkOverwrite.TabIndex = 12;
			this.mychkOverwrite.CheckedChanged += new System.EventHandler(this.mychkOverwrite_CheckedChanged);

			// 
			// mycboPriority
			// 
			this.mycboPriority.Location = new System.Drawing.Point(112, 124);
			this.mycboPriority.Name = "mycboPriority";
			this.mycboPriority.Size = new System.Drawing.Size(296, 21);
			this.mycboPriority.TabIndex = 13;
			this.mycboPriority.SelectedIndexChanged += new System.EventHandler(this.mycboPriority_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.mytxtName);
			this.panel1.Controls.Add(this.mytxtDestination);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.mytxtDestinationHash);
			this.panel1.Controls.Add(this.mychkTemporary);
			this.panel1.Controls.Add(this.mytxtHash);
			this.panel1.Controls.Add(this.mychkOverwrite);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.mycboPriority);

			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(616, 152);
			this.panel1.TabIndex = 14;

			this.Controls.Add(this.panel1);
			this.Name = "DownloadFileEntry";
			this.Size = new System.Drawing.Size(616, 152);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

			}
    #endregion


	private void mytxtName_TextChanged(object sender, System.EventArgs e)
	{
		myFileEntry.Name = mytxtName.Text;
	}


	private void mytxtHash_TextChanged(object sender, System.EventArgs e)
	{
		myFileEntry.Hash = mytxtHash.Text;
	}


	private void mytxtDestination_TextChanged(object sender, System.EventArgs e)
	{
		myFileEntry.Destination = mytxtDestination.Text;
	}


	private void mytxtDestinationHash_TextChanged(object sender, System.EventArgs e)
	{
		myFileEntry.DestinationHash = mytxtDestinationHash.Text;
	}

	private void mycboPriority_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// SelectedItem is the boxed enum value added in the constructor, so the cast unboxes it
		// directly.
		myFileEntry.DownloadPriority = (org.fentetix.cmcf.bdtm.BITSInterop.BG_JOB_PRIORITY) mycboPriority.SelectedItem;
	}

	private void mychkTemporary_CheckedChanged(object sender, System.EventArgs e)
	{
		myFileEntry.IsTemporary = mychkTemporary.Checked;
	}

	private void mychkOverwrite_CheckedChanged(object sender, System.EventArgs e)
	{
		myFileEntry.Overwrite = mychkOverwrite.Checked;
	}

	public FileEntry File
	{
		get{return myFileEntry;}
		set
		{
			// The new entry must be stored first. The control updates below fire the change
			// handlers, and doing it in this order makes them write into the new entry rather than
			// the replaced one.
			myFileEntry = value;
			mytxtName.Text = myFileEntry.Name;
			mytxtHash.Text = myFileEntry.Hash;
			mytxtDestination.Text = myFileEntry.Destination;
			mytxtDestinationHash.Text = myFileEntry.DestinationHash;
			mychkTemporary.Checked = myFileEntry.IsTemporary;
			mychkOverwrite.Checked = myFileEntry.Overwrite;
			// This relies on the same value-equals-index mapping as the constructor; for example,
			// a priority value of 2 selects the third item.
			mycboPriority.SelectedIndex = (int) myFileEntry.DownloadPriority;
		}
	}
}
}
