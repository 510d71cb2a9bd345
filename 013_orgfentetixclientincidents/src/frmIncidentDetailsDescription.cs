/*
 * Edits an incident description in a form that the caller reads after it hides. The constructor
 * fills the text box, putting in a placeholder when the given text is blank, and records that
 * starting text. Save is enabled only while the text differs from the starting text. Clicking Save
 * hides the form with DialogResult.Yes and exposes the new text through IncidentDescription, or
 * with Cancel if nothing changed. Load and save errors are logged and shown in a label that hides
 * when clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.gui;
namespace org.fentetix.client.incidents
{
	public class frmIncidentDetailsDescription : frmWorkPane
	{
		private int myOriginalFormWidth;

		private int myOriginalFormHeight;

		/// <summary>
		/// Stays empty unless Save is clicked with changed text, so read IncidentDescription only
		/// after a Yes result.
		/// </summary>
		private string myIncidentDescription = "";

		/// <summary>
		/// Both the Save button state and the save decision compare against this text, placeholder
		/// included.
		/// </summary>
		private string myOriginalDescription = "";

		private const string DETAILS_MORE_INFO_MSG = "<Type description here>";

		private JoinStatus myCurJoinStatus;

		private IncidentPane myIncidentPane;

		private IContainer components;

		private C1.Win.C1Sizer.C1SizerLight c1SizerLight1;

		private Label label6;

		private GraphicalButton cmbCancel;

		private GraphicalButton cmbSave;

		private Label lblErrorMsg;

		private Keyoti.RapidSpell.AYTTextBox txtCurrentDescription;

		private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public string IncidentDescription => myIncidentDescription;

		public frmIncidentDetailsDescription(string sCurDescription, JoinStatus CurJoinStatus, IncidentPane ownerIncidentPane)
		{
			InitializeComponent();
			txtCurrentDescription.Text = sCurDescription;
			// Whitespace-only input counts as blank, so "  " is replaced by the placeholder.
			if (txtCurrentDescription.Text.Trim() == "")
			{
				txtCurrentDescription.Text = "<Type description here>";
			}
			myCurJoinStatus = CurJoinStatus;
			myIncidentPane = ownerIncidentPane;
			// Taken after the placeholder is put in, so an untouched placeholder never counts as a
			// change.
			myOriginalDescription = txtCurrentDescription.Text;
		}

		private void frmIncidentDetailsDescription_Load(object sender, EventArgs e)
		{
			try
			{
				if (base.Height > Screen.PrimaryScreen.Bounds.Height)
				{
					base.Height = Screen.PrimaryScreen.Bounds.Height;
				}
				if (base.Width > Screen.PrimaryScreen.Bounds.Width)
				{
					base.Width = Screen.PrimaryScreen.Bounds.Width;
				}
				Utils.AnimateWindow(this, 200, AnimateWindowFlags.AW_ACTIVATE | AnimateWindowFlags.AW_CENTER | AnimateWindowFlags.AW_HOR_POSITIVE);
				// Stays disabled until TextChanged sees text that differs from the original.
				cmbSave.Enabled = false;
			}
			catch (Exception ex)
			{
				lblErrorMsg.Text = "Initialization failed. See the log for details.";
				myLog.Error("frmIncidentDetailsDescription_Load failed.", ex);
			}
		}

		private void cmbCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Hide();
		}

		private void cmbSave_Click(object sender, EventArgs e)
		{
			try
			{
				// Entering the box clears the placeholder, so saving right after focusing it
				// returns Yes with an empty description.
				if (myOriginalDescription != txtCurrentDescription.Text)
				{
					myIncidentDescription = txtCurrentDescription.Text;
					base.DialogResult = DialogResult.Yes;
				}
				else
				{
					base.DialogResult = DialogResult.Cancel;
				}
				Hide();
			}
			catch (Exception ex)
			{
				myLog.Error("cmbSave_Click failed." + ex.Message, ex);
				lblErrorMsg.Text = "Save operation failed. See the log for details.";
			}
		}

		private void ResizeForm()
		{
			// The sizer is enabled only around this resize, so it rescales the child controls only
			// here.
			c1SizerLight1.Enabled = true;
			if (myOriginalFormWidth == 0)
			{
				myOriginalFormWidth = base.Width;
			}
			if (myOriginalFormHeight == 0)
			{
				myOriginalFormHeight = base.Height;
			}
			// Sizes are scaled from a 1280x1024 reference with truncating integer math: a width of
			// 640 gives 50, which becomes 960 on a 1920-wide working area.
			int widthPercent = myOriginalFormWidth * 100 / 1280;
			int heightPercent = myOriginalFormHeight * 100 / 1024;
			int width = Screen.PrimaryScreen.WorkingArea.Width * widthPercent / 100;
			int height = Screen.PrimaryScreen.WorkingArea.Height * heightPercent / 100;
			// When the target equals the current size, the height is nudged so a resize still
			// happens while the sizer is on.
			if (base.Height == height && base.Width == width)
			{
				base.Height -= 1;
				base.Height += 1;
			}
			base.Height = height;
			base.Width = width;
			c1SizerLight1.Enabled = false;
		}

		private void lblErrorMsg_Click(object sender, EventArgs e)
		{
			lblErrorMsg.Hide();
		}

		private void lblErrorMsg_TextChanged(object sender, EventArgs e)
		{
			// Any new error text shows the label again after a click hid it.
			lblErrorMsg.Show();
		}

		private void txtCurrentDescription_Enter(object sender, EventArgs e)
		{
			// Clears the placeholder on focus so the user types into an empty box.
			if (txtCurrentDescription.Text == "<Type description here>")
			{
				txtCurrentDescription.Text = "";
			}
		}

		private void txtCurrentDescription_TextChanged(object sender, EventArgs e)
		{
			if (txtCurrentDescription.Text == myOriginalDescription)
			{
				cmbSave.Enabled = false;
			}
			else
			{
				cmbSave.Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// components owns c1SizerLight1, so it is disposed here.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.c1SizerLight1 = new C1.Win.C1Sizer.C1SizerLight(this.components);
			this.label6 = new System.Windows.Forms.Label();
			this.cmbCancel = new org.fentetix.client.gui.GraphicalButton();
			this.cmbSave = new org.fentetix.client.gui.GraphicalButton();
			this.lblErrorMsg = new System.Windows.Forms.Label();
			this.txtCurrentDescription = new Keyoti.RapidSpell.AYTTextBox();
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).BeginInit();
			this.SuspendLayout();
			// 
			// label6
			// 
			this.label6.AutoEllipsis = true;
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new System.Drawing.Point(4, 7);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(159, 24);
			this.label6.TabIndex = 80;
			this.label6.Text = "Enter Description:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbCancel
			// 
			this.cmbCancel.AlertColor = System.Drawing.Color.Red;
			this.cmbCancel.AutoClearError = false;
			this.cmbCancel.BackColor = System.Drawing.Color.Black;
			this.cmbCancel.ButtonDownSource = null;
			this.cmbCancel.ButtonHotSource = null;
			this.cmbCancel.ButtonUpSource = null;
			this.cmbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmbCancel.FlashAlert = false;
			this.cmbCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbCancel.FullImageButton = false;
			this.cmbCancel.HotTracking = true;
			this.cmbCancel.Image = global::org.fentetix.client.incidents.Properties.Resources.winclose_32;
			this.cmbCancel.Location = new System.Drawing.Point(325, 468);
			this.cmbCancel.Margin = new System.Windows.Forms.Padding(4);
			this.cmbCancel.Name = "cmbCancel";
			this.cmbCancel.ShowFocusRect = false;
			this.cmbCancel.Size = new System.Drawing.Size(114, 57);
			this.cmbCancel.TabIndex = 82;
			this.cmbCancel.Text = "Cancel";
			this.cmbCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.cmbCancel.Click += new System.EventHandler(this.cmbCancel_Click);
			// 
			// cmbSave
			// 
			this.cmbSave.AlertColor = System.Drawing.Color.Red;
			this.cmbSave.AutoClearError = false;
			this.cmbSave.BackColor = System.Drawing.Color.Black;
			this.cmbSave.ButtonDownSource = null;
			this.cmbSave.ButtonHotSource = null;
			this.cmbSave.ButtonUpSource = null;
			this.cmbSave.FlashAlert = false;
			this.cmbSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbSave.FullImageButton = false;
			this.cmbSave.HotTracking = true;
			this.cmbSave.Image = global::org.fentetix.client.incidents.Properties.Resources.winok_32_hot;
			this.cmbSave.Location = new System.Drawing.Point(457, 468);
			this.cmbSave.Margin = new System.Windows.Forms.Padding(4);
			this.cmbSave.Name = "cmbSave";
			this.cmbSave.ShowFocusRect = false;
			this.cmbSave.Size = new System.Drawing.Size(114, 57);
			this.cmbSave.TabIndex = 81;
			this.cmbSave.Text = "Save";
			this.cmbSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.cmbSave.Click += new System.EventHandler(this.cmbSave_Click);
			// 
			// lblErrorMsg
			// 
			this.lblErrorMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.lblErrorMsg.AutoEllipsis = true;
			this.lblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.lblErrorMsg.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblErrorMsg.Font = new System.Drawing.Font("Arial Narrow", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblErrorMsg.ForeColor = System.Drawing.Color.Red;
			this.lblErrorMsg.Location = new System.Drawing.Point(1, 441);
			this.lblErrorMsg.Name = "lblErrorMsg";
			this.lblErrorMsg.Size = new System.Drawing.Size(572, 24);
			this.lblErrorMsg.TabIndex = 323;
			this.lblErrorMsg.Text = "Error";
			this.lblErrorMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblErrorMsg.Visible = false;
			this.lblErrorMsg.Click += new System.EventHandler(this.lblErrorMsg_Click);
			this.lblErrorMsg.TextChanged += new System.EventHandler(this.lblErrorMsg_TextChanged);
			// 
			// txtCurrentDescription
			// 
			this.txtCurrentDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtCurrentDescription.Location = new System.Drawing.Point(0, 0);
			this.txtCurrentDescription.Multiline = true;
			this.txtCurrentDescription.Name = "txtCurrentDescription";
			this.txtCurrentDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCurrentDescription.ShowCutCopyPasteContextMenu = true;
			this.txtCurrentDescription.Size = new System.Drawing.Size(575, 439);
			this.txtCurrentDescription.TabIndex = 324;
			this.txtCurrentDescription.UnderlineYOffset = 0;
			this.txtCurrentDescription.Enter += new System.EventHandler(this.txtCurrentDescription_Enter);
			this.txtCurrentDescription.TextChanged += new System.EventHandler(this.txtCurrentDescription_TextChanged);
			// 
			// frmIncidentDetailsDescription
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.c1SizerLight1.SetAutoResize(this, true);
			this.CancelButton = this.cmbCancel;
			this.ClientSize = new System.Drawing.Size(575, 539);
			this.Controls.Add(this.txtCurrentDescription);
			this.Controls.Add(this.lblErrorMsg);
			this.Controls.Add(this.cmbCancel);
			this.Controls.Add(this.cmbSave);
			this.Controls.Add(this.label6);
			this.Margin = new System.Windows.Forms.Padding(6);
			this.Name = "frmIncidentDetailsDescription";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Enter or Modify Description";
			this.Load += new System.EventHandler(this.frmIncidentDetailsDescription_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
