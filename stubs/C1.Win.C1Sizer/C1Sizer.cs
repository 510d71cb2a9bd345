// Stand-in for ComponentOne's C1.Win.C1Sizer.C1Sizer: a Panel whose children keep the places the
// designer gives them; the grid definition and splitters of the real control are kept unused.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
    public enum AutoSizeEnum { None }

    public class C1Sizer : Panel, ISupportInitialize
    {
        public new AutoSizeEnum AutoSizeMode { get; set; }
        public string GridDefinition { get; set; }
        public int BorderWidth { get; set; }
        public int SplitterWidth { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
