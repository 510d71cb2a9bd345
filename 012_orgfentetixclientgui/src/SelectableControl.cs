using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// A user control the user selects by clicking it (or any control in it); it raises
    /// ControlSelected and ControlDeselected as its Selected state changes.
    /// </summary>
    public class SelectableControl : UserControl
    {
        #region Delegates and Events
        public delegate void ControlSelectedEventHandler(SelectableControl selectedControl);
        public delegate void ControlDeselectedEventHandler(SelectableControl deselectedControl);

        public event ControlSelectedEventHandler ControlSelected;
        public event ControlDeselectedEventHandler ControlDeselected;
        #endregion

        #region Private Member Variables
        private bool mySelected;
        #endregion

        #region Properties
        /// <summary>True while the control is selected; setting it raises ControlSelected or ControlDeselected.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Selected
        {
            get { return mySelected; }
            set
            {
                if (mySelected == value)
                {
                    return;
                }
                mySelected = value;
                if (mySelected)
                {
                    ControlSelectedEventHandler handler = ControlSelected;
                    if (handler != null)
                    {
                        handler(this);
                    }
                }
                else
                {
                    ControlDeselectedEventHandler handler = ControlDeselected;
                    if (handler != null)
                    {
                        handler(this);
                    }
                }
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Makes a click on the control, or on any control within it, a click on this control,
        /// which selects it.
        /// </summary>
        protected void makeClickEventPropigateUp(Control control)
        {
            if (control != this)
            {
                control.Click += new EventHandler(Child_Click);
            }
            foreach (Control child in control.Controls)
            {
                makeClickEventPropigateUp(child);
            }
        }
        #endregion

        #region Overrides
        protected override void OnClick(EventArgs e)
        {
            Selected = true;
            base.OnClick(e);
        }
        #endregion

        #region Private Methods
        private void Child_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }
        #endregion
    }
}
