// Stand-in for the PopupControl library's PopupControl.Popup: a drop-down that shows a control
// (its content, at the content's size) beside the control it is shown for, and closes when the
// user clicks elsewhere.
using System.Windows.Forms;

namespace PopupControl
{
    public class Popup : ToolStripDropDown
    {
        public Popup(Control content)
        {
            AutoSize = false;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            ToolStripControlHost host = new ToolStripControlHost(content);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            Size = content.Size;
            Items.Add(host);
        }
    }
}
