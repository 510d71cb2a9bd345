/*
 * Sign-in dialog that hands the typed user name and password to LoginManager.SignIn. The user name
 * starts as Config.LastUser, and when that is filled the password box takes the focus once the
 * dialog is shown. A null result closes the dialog with OK; any other result is logged and shown
 * in red, the password is cleared and the focus set so the user can try again. Cancel or Escape
 * closes it with DialogResult.Cancel, which Program.Main treats as the end of the program.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;

namespace org.fentetix.client.main
{
    /// <summary>
    /// The sign-in dialog: user name and password. It stays open with its message while a field
    /// is empty or the server refuses the user; OK once the user is signed in, Cancel to end.
    /// </summary>
    public class frmLogin : frmFenteTix
    {
        #region logging
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label myTitleLabel;
        private System.Windows.Forms.Label myUserNameLabel;
        private System.Windows.Forms.TextBox myUserNameTextBox;
        private System.Windows.Forms.Label myPasswordLabel;
        private System.Windows.Forms.TextBox myPasswordTextBox;
        private System.Windows.Forms.Label myMessageLabel;
        private GraphicalButton mySignInButton;
        private GraphicalButton myCancelButton;
        #endregion

        #region Constructor/Dispose
        public frmLogin()
        {
            InitializeComponent();
            myUserNameTextBox.Text = Config.LastUser;
            frmFenteTix.InitForm(this);
            // the scheme colours the label; its message stays red
            myMessageLabel.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.myTitleLabel = new System.Windows.Forms.Label();
            this.myUserNameLabel = new System.Windows.Forms.Label();
            this.myUserNameTextBox = new System.Windows.Forms.TextBox();
            this.myPasswordLabel = new System.Windows.Forms.Label();
            this.myPasswordTextBox = new System.Windows.Forms.TextBox();
            this.myMessageLabel = new System.Windows.Forms.Label();
            this.mySignInButton = new org.fentetix.client.gui.GraphicalButton();
            this.myCancelButton = new org.fentetix.client.gui.GraphicalButton();
            this.SuspendLayout();
            // 
            // myTitleLabel
            // 
            this.myTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myTitleLabel.Location = new System.Drawing.Point(12, 12);
            this.myTitleLabel.Name = "myTitleLabel";
            this.myTitleLabel.Size = new System.Drawing.Size(336, 30);
            this.myTitleLabel.TabIndex = 0;
            this.myTitleLabel.Text = ClientConfig.APP_TITLE;
            this.myTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myUserNameLabel
            // 
            this.myUserNameLabel.Location = new System.Drawing.Point(12, 58);
            this.myUserNameLabel.Name = "myUserNameLabel";
            this.myUserNameLabel.Size = new System.Drawing.Size(100, 23);
            this.myUserNameLabel.TabIndex = 1;
            this.myUserNameLabel.Text = "User name:";
            this.myUserNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myUserNameTextBox
            // 
            this.myUserNameTextBox.Location = new System.Drawing.Point(118, 58);
            this.myUserNameTextBox.Name = "myUserNameTextBox";
            this.myUserNameTextBox.Size = new System.Drawing.Size(230, 23);
            this.myUserNameTextBox.TabIndex = 2;
            // 
            // myPasswordLabel
            // 
            this.myPasswordLabel.Location = new System.Drawing.Point(12, 92);
            this.myPasswordLabel.Name = "myPasswordLabel";
            this.myPasswordLabel.Size = new System.Drawing.Size(100, 23);
            this.myPasswordLabel.TabIndex = 3;
            this.myPasswordLabel.Text = "Password:";
            this.myPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myPasswordTextBox
            // 
            this.myPasswordTextBox.Location = new System.Drawing.Point(118, 92);
            this.myPasswordTextBox.Name = "myPasswordTextBox";
            this.myPasswordTextBox.PasswordChar = '*';
            this.myPasswordTextBox.Size = new System.Drawing.Size(230, 23);
            this.myPasswordTextBox.TabIndex = 4;
            // 
            // myMessageLabel
            // 
            this.myMessageLabel.Location = new System.Drawing.Point(12, 124);
            this.myMessageLabel.Name = "myMessageLabel";
            this.myMessageLabel.Size = new System.Drawing.Size(336, 40);
            this.myMessageLabel.TabIndex = 5;
            // 
            // mySignInButton
            // 
            this.mySignInButton.Location = new System.Drawing.Point(152, 172);
            this.mySignInButton.Name = "mySignInButton";
            this.mySignInButton.Size = new System.Drawing.Size(95, 32);
            this.mySignInButton.TabIndex = 6;
            this.mySignInButton.Text = "Sign In";
            this.mySignInButton.Click += new System.EventHandler(this.mySignInButton_Click);
            // 
            // myCancelButton
            // 
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Location = new System.Drawing.Point(253, 172);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new System.Drawing.Size(95, 32);
            this.myCancelButton.TabIndex = 7;
            this.myCancelButton.Text = "Cancel";
            // 
            // frmLogin
            // 
            this.AcceptButton = this.mySignInButton;
            this.CancelButton = this.myCancelButton;
            this.ClientSize = new System.Drawing.Size(360, 216);
            this.Controls.Add(this.myTitleLabel);
            this.Controls.Add(this.myUserNameLabel);
            this.Controls.Add(this.myUserNameTextBox);
            this.Controls.Add(this.myPasswordLabel);
            this.Controls.Add(this.myPasswordTextBox);
            this.Controls.Add(this.myMessageLabel);
            this.Controls.Add(this.mySignInButton);
            this.Controls.Add(this.myCancelButton);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FenteTix: Sign In";
            this.Shown += new System.EventHandler(this.frmLogin_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Shown fires once the form is visible, when Focus can take effect; with a remembered name
        /// the cursor goes straight to the password.
        /// </summary>
        private void frmLogin_Shown(object sender, EventArgs e)
        {
            if (myUserNameTextBox.Text.Length > 0)
            {
                myPasswordTextBox.Focus();
            }
        }

        private void mySignInButton_Click(object sender, EventArgs e)
        {
            string message;
            // SignIn runs on the UI thread, so the wait cursor shows during the server calls; the
            // finally restores it even if SignIn throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                message = LoginManager.SignIn(myUserNameTextBox.Text, myPasswordTextBox.Text);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (message == null)
            {
                myMessageLabel.Text = string.Empty;
                // Setting DialogResult to OK is what lets Program.Main go on to start the
                // services.
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            myLog.Info(message);
            myMessageLabel.Text = message;
            // After a refusal the password is cleared; the focus goes to the user name when it is
            // blank after trimming, as SignIn trims it, and otherwise to the password.
            myPasswordTextBox.Clear();
            (myUserNameTextBox.Text.Trim().Length == 0 ? myUserNameTextBox : myPasswordTextBox).Focus();
        }
        #endregion
    }
}
