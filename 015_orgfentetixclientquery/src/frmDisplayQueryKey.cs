using System.Windows.Forms;

namespace org.fentetix.client.query
{
    /// <summary>
    /// Shows a query's key (the form's Text, set by the caller) in a box the user can copy it from.
    /// </summary>
    public class frmDisplayQueryKey : Form
    {
        private TextBox myKeyBox;

        public frmDisplayQueryKey()
        {
            myKeyBox = new TextBox();
            myKeyBox.ReadOnly = true;
            myKeyBox.Dock = DockStyle.Fill;
            Controls.Add(myKeyBox);
            ClientSize = new System.Drawing.Size(360, 24);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            TextChanged += delegate { myKeyBox.Text = Text; };
        }
    }
}
