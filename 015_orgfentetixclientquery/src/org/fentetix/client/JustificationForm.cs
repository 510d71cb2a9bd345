/*
 * Modal choice of a justification text that the caller reads from JustficationText after the
 * dialog closes. The Traffic Inquiry and Traffic Stop buttons carry DialogResult OK, so a click
 * stores its fixed text and ends the dialog at once. The other button instead reveals a text box
 * and an initially disabled OK button, and OK, also reached by pressing Return, accepts the
 * trimmed entry only when it is not blank.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1Sizer;
using org.fentetix.client.gui;
using log4net;
using System.Reflection;

namespace org.fentetix.client
{
    public class JustificationForm : frmFenteTix
    {

        // for logging
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private C1.Win.C1Sizer.C1SizerLight c1SizerLight1;
        private System.Windows.Forms.Button TrafficStopButton;
        private System.Windows.Forms.Button InquiryButton;
        private System.Windows.Forms.Button OtherButton;
        private System.Windows.Forms.Label JustificationLabel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox OtherTextBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Label lblJustificationErrorMsg;

        private string myJustficationText;

        public string JustficationText
        {
            get { return myJustficationText; }
            set { myJustficationText = value; }
        }

        public JustificationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JustificationForm));
            this.c1SizerLight1 = new C1.Win.C1Sizer.C1SizerLight(this.components);
            this.TrafficStopButton = new System.Windows.Forms.Button();
            this.InquiryButton = new System.Windows.Forms.Button();
            this.OtherButton = new System.Windows.Forms.Button();
            this.JustificationLabel = new System.Windows.Forms.Label();
            this.OtherTextBox = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.lblJustificationErrorMsg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).BeginInit();
            this.SuspendLayout();
            // 
            // TrafficStopButton
            // 
            this.TrafficStopButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.TrafficStopButton.Location = new System.Drawing.Point(211, 76);
            this.TrafficStopButton.Name = "TrafficStopButton";
            this.TrafficStopButton.Size = new System.Drawing.Size(161, 64);
            this.TrafficStopButton.TabIndex = 0;
            this.TrafficStopButton.Text = "Traffic Stop";
            this.TrafficStopButton.UseVisualStyleBackColor = true;
            this.TrafficStopButton.Click += new System.EventHandler(this.TrafficStopButton_Click);
            // 
            // InquiryButton
            // 
            this.InquiryButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.InquiryButton.Location = new System.Drawing.Point(39, 76);
            this.InquiryButton.Name = "InquiryButton";
            this.InquiryButton.Size = new System.Drawing.Size(154, 64);
            this.InquiryButton.TabIndex = 2;
            this.InquiryButton.Text = "Traffic Inquiry";
            this.InquiryButton.UseVisualStyleBackColor = true;
            this.InquiryButton.Click += new System.EventHandler(this.InquiryButton_Click);
            // 
            // OtherButton
            // 
            this.OtherButton.Location = new System.Drawing.Point(397, 76);
            this.OtherButton.Name = "OtherButton";
            this.OtherButton.Size = new System.Drawing.Size(148, 64);
            this.OtherButton.TabIndex = 3;
            this.OtherButton.Text = "Other Button";
            this.OtherButton.UseVisualStyleBackColor = true;
            this.OtherButton.Click += new System.EventHandler(this.OtherButton_Click);
            // 
            // JustificationLabel
            // 
            this.JustificationLabel.AutoSize = true;
            this.JustificationLabel.Location = new System.Drawing.Point(153, 23);
            this.JustificationLabel.Name = "JustificationLabel";
            this.JustificationLabel.Size = new System.Drawing.Size(310, 24);
            this.JustificationLabel.TabIndex = 4;
            this.JustificationLabel.Text = "Please Enter a Justification for LINX.";
            this.JustificationLabel.Click += new System.EventHandler(this.JustificationLabel_Click);
            // 
            // OtherTextBox
            // 
            this.OtherTextBox.Location = new System.Drawing.Point(385, 157);
            this.OtherTextBox.Name = "OtherTextBox";
            this.OtherTextBox.Size = new System.Drawing.Size(177, 29);
            this.OtherTextBox.TabIndex = 5;
            this.OtherTextBox.Visible = false;
            this.OtherTextBox.TextChanged += new System.EventHandler(this.OtherTextBox_TextChanged);
            this.OtherTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OtherTextBox_KeyDown);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Enabled = false;
            this.OKButton.Location = new System.Drawing.Point(568, 155);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(53, 35);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "Ok";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Visible = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // lblJustificationErrorMsg
            // 
            this.lblJustificationErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.lblJustificationErrorMsg.Location = new System.Drawing.Point(12, 157);
            this.lblJustificationErrorMsg.Name = "lblJustificationErrorMsg";
            this.lblJustificationErrorMsg.Size = new System.Drawing.Size(367, 30);
            this.lblJustificationErrorMsg.TabIndex = 7;
            this.lblJustificationErrorMsg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblJustificationErrorMsg.Visible = false;
            // 
            // JustificationForm
            // 
            this.c1SizerLight1.SetAutoResize(this, true);
            this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
            this.ClientSize = new System.Drawing.Size(633, 198);
            this.Controls.Add(this.lblJustificationErrorMsg);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.OtherTextBox);
            this.Controls.Add(this.JustificationLabel);
            this.Controls.Add(this.OtherButton);
            this.Controls.Add(this.InquiryButton);
            this.Controls.Add(this.TrafficStopButton);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JustificationForm";
            this.Text = "Justification";
            ((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void JustificationLabel_Click(object sender, EventArgs e)
        {

        }

        private void InquiryButton_Click(object sender, EventArgs e)
        {
            myJustficationText = "Inquiry";
        }

        private void TrafficStopButton_Click(object sender, EventArgs e)
        {
            myJustficationText = "Traffic Stop";
        }

        private void InvestigationButton_Click(object sender, EventArgs e)
        {
            myJustficationText = "Investigation";
        }

        private void OtherButton_Click(object sender, EventArgs e)
        {
            // Reveals the free-text entry; OK stays disabled until the box's text first changes.
            OKButton.Visible = true;
            OtherTextBox.Visible = true;
            OtherTextBox.Focus();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if(ValidateJustification())
            {
                lblJustificationErrorMsg.Visible = false;
                myJustficationText = OtherTextBox.Text.Trim();
                DialogResult = DialogResult.OK;        
            }
        }


        /// <summary>
        /// Return in the box performs the OK click, so the same validation runs as for a mouse
        /// click.
        /// </summary>
        private void OtherTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // allow for Return key
            if (e.KeyCode == Keys.Return)
            {
                // write the text 
                OKButton.PerformClick();
            }


        }
        private bool ValidateJustification()
        {
            // The trimmed text is stored before the check, so a rejected entry leaves the property
            // empty; blank or whitespace-only input fails.
            myJustficationText = OtherTextBox.Text.Trim();
            if (myJustficationText == "")
            {
                lblJustificationErrorMsg.Text = "Cannot enter a blank justification";
                lblJustificationErrorMsg.Visible = true;
                OtherTextBox.Focus();
                // A blank entry sets both the button's and the form's result to Retry rather than
                // OK; a valid entry sets the form back to OK in OKButton_Click.
                OKButton.DialogResult = DialogResult.Retry;
                DialogResult = DialogResult.Retry;
                return false;

            }
            return true; // we found no errors

        }

        private void OtherTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any change enables OK, even a change back to empty; blank text is caught by
            // ValidateJustification instead.
            OKButton.Enabled = true;
        }

    }
}
