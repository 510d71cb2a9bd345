using System.Collections;
using org.fentetix.client.gui;

namespace org.fentetix.cmcf.aum.controls
{
    /// <summary>The list of controls of 012 (ControlsListBoxCustomScroll), counted and enumerated as a collection.</summary>
    public class ControlsListBox : ControlsListBoxCustomScroll, IEnumerable
    {
        public int Count
        {
            get { return ((ICollection)ControlList).Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return ControlList.GetEnumerator();
        }
    }
}
