using System.ComponentModel;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
	/// <summary>
    /// A special textbox that works like a label
	/// </summary>
    public class ScrollLabel : TextBox
    {
        private System.ComponentModel.IContainer components = null;

        public ScrollLabel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            ReadOnly = true;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
	}
}
