/*
 * A modal dialog that edits a single FileEntry through a DownloadFileEntry control. The entry
 * passed to the constructor is loaded into the control. getFileEntry shows the dialog and returns
 * the control's File only when Accept set the result to OK, and null otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.cmcf.aum.dm;

namespace org.fentetix.cmcf.aum.medit.controls
{
	public class FileEntryDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button mybtnAccept;
		private System.Windows.Forms.Button mybtnCancel;
		private System.ComponentModel.Container components = null;
		private DownloadFileEntry myctlFileEntry;

		public FileEntryDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Esc now triggers the Cancel button and Enter triggers the Accept button.
			CancelButton = mybtnCancel;
			AcceptButton = mybtnAccept;
		}

		public FileEntryDialog(FileEntry initialEntry)
			: this()
		{
			myctlFileEntry.File = initialEntry;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileEntryDialog));
			this.mybtnAccept = new System.Windows.Forms.Button();
			this.mybtnCancel = new System.Windows.Forms.Button();
			this.myctlFileEntry = new DownloadFileEntry();
			this.SuspendLayout();
			// 
			// mybtnAccept
			// 
			this.mybtnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnAccept.Location = new System.Drawing.Point(328, 168);
			this.mybtnAccept.Name = "mybtnAccept";
			this.mybtnAccept.TabIndex = 1;
			this.mybtnAccept.Text = "&Accept";
			this.mybtnAccept.Click += new System.EventHandler(this.mybtnAccept_Click);
			// 
			// mybtnCancel
			// 
			this.mybtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnCancel.Location = new System.Drawing.Point(424, 168);
			this.mybtnCancel.Name = "mybtnCancel";
			this.mybtnCancel.TabIndex = 2;
			this.mybtnCancel.Text = "&Cancel";
			this.mybtnCancel.Click += new System.EventHandler(this.mybtnCancel_Click);
			// 
			// myctlFileEntry
			// 
			this.myctlFileEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.myctlFileEntry.Location = new System.Drawing.Point(0, 0);
			this.myctlFileEntry.Name = "myctlFileEntry";
			this.myctlFileEntry.Selected = false;
			this.myctlFileEntry.Size = new System.Drawing.Size(512, 152);
			this.myctlFileEntry.TabIndex = 3;
			// 
			// FileEntryDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(512, 198);
			this.ControlBox = false;
			this.Controls.Add(this.myctlFileEntry);
			this.Controls.Add(this.mybtnCancel);
			this.Controls.Add(this.mybtnAccept);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(424, 224);
			this.Name = "FileEntryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit File Entry";
			this.ResumeLayout(false);

		}
		#endregion

		public FileEntry getFileEntry(Form parent)
		{
			// Blocks until a button handler sets DialogResult and closes the form.
			DialogResult result = ShowDialog(parent);
			if (result == DialogResult.OK)
				return myctlFileEntry.File;
			return null;
		}

		private void mybtnAccept_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult to OK is what makes getFileEntry return the edited entry.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void mybtnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

	}
}
