using System.ComponentModel;
using System.Windows.Forms;
using org.fentetix.client.gui;

namespace org.fentetix.client.admin
{
    public partial class frmAdminPane
    {
        internal C1.Win.C1Command.C1DockingTab  c1DockingTab;
        internal C1.Win.C1Command.C1DockingTabPage c1dtpAdmin;

        private IContainer components = null;
    }
}
