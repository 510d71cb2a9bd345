using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm;


namespace org.fentetix.client.gui {
    /// <summary>
    /// Summary description for AlertLabel.
    /// </summary>
	public class AlertLabel : System.Windows.Forms.Label{
        private System.ComponentModel.Container components = null;


        public AlertLabel() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();            
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// This function is required by the Windows.Forms Class Composition Designer
        /// support. The body must be modified using the Windows.Forms code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.Name = "AlertLabel";
		    this.Size = new System.Drawing.Size(232, 48);
		}
		#endregion
    }
}
