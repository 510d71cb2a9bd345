/*
 * A WinForms entry control that edits the priority of a BackupApplication deployment command. Each
 * constructor fills the combobox with every DeploymentPriority value and selects the one matching
 * the command's current priority. After that, any change of selection is written straight back to
 * the inherited myCommand, so the command always holds what the combobox shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.cmcf.aum.dm;
using org.fentetix.lorretix.bdtm.utilities;

namespace org.fentetix.cmcf.aum.medit.controls
{
	public class BackupApplicationCommandEntry : CommandEntry
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox mycboPriority;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public BackupApplicationCommandEntry()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// The parameterless constructor starts from a fresh BackupApplication, so the combobox
			// opens on its default priority.
			myCommand = new BackupApplication();
			// Set the choices for the priority combobox
			foreach (DeploymentPriority priority in Enum.GetValues(typeof(DeploymentPriority)))
			{
				mycboPriority.Items.Add(priority);
			}
			// Enum.GetValues returns the values sorted by value, so casting the priority to an
			// index only selects the right item if the values run 0, 1, 2 and so on. Setting
			// SelectedIndex here also fires the change handler, which writes the same value back.
			mycboPriority.SelectedIndex = (int) myCommand.Priority;
			makeSelectable();
		}
		/// <summary>
		/// Edits an existing command passed to the base class, then fills the combobox the same way
		/// as the parameterless constructor.
		/// </summary>
		public BackupApplicationCommandEntry(DeploymentCommand command) 
			: base(command)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set the choices for the priority combobox
			foreach (DeploymentPriority priority in Enum.GetValues(typeof(DeploymentPriority)))
				mycboPriority.Items.Add(priority);
			mycboPriority.SelectedIndex = (int) myCommand.Priority;
			makeSelectable();
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.mycboPriority = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(428, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Type: BackupApplication";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.mycboPriority);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(448, 56);
            this.panel1.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Priority:";
            // 
            // mycboPriority
            // 
            this.mycboPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mycboPriority.Location = new System.Drawing.Point(64, 30);
            this.mycboPriority.Name = "mycboPriority";
            this.mycboPriority.Size = new System.Drawing.Size(376, 21);
            this.mycboPriority.TabIndex = 7;
            this.mycboPriority.SelectedIndexChanged += new System.EventHandler(this.mycboPriority_SelectedIndexChanged);
            // 
            // BackupApplicationCommandEntry
            // 
            this.Controls.Add(this.panel1);
            this.Name = "BackupApplicationCommandEntry";
            this.Size = new System.Drawing.Size(448, 56);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		private void mycboPriority_SelectedIndexChanged(object sender,
			System.EventArgs e)
		{
			// The items are boxed DeploymentPriority values, so SelectedItem unboxes directly into
			// the command's Priority.
			myCommand.Priority =
				(DeploymentPriority) mycboPriority.SelectedItem;
		}
	}
}
