using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.gui {
    /// <summary>
    /// Summary description for BevelledBorderPanel.
    /// </summary>
    public class BevelledBorderPanel : System.Windows.Forms.Panel {
        private System.ComponentModel.Container components = null;


        public BevelledBorderPanel() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            SetStyle(ControlStyles.ResizeRedraw, true);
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
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(300,300);
            this.Text = "BevelledBorderPanel";
        }
        #endregion

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            base.OnPaint (e);

            ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, Border3DStyle.Raised);
        }
    }
}
