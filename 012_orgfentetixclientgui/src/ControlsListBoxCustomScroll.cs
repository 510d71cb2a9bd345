using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// A list of controls stacked top to bottom, each as wide as the list, with a scroll bar of
    /// its own. An item's Parent.Parent.Parent is the list.
    /// </summary>
    public class ControlsListBoxCustomScroll : UserControl
    {
        #region Private Member Variables
        private const int LINE_STEP = 20;
        private Panel myViewport;
        private Panel myStack;
        private VScrollBar myScrollBar;
        private ArrayList myControls;
        // How much the list was scaled with its form (to the form's font): items added later are scaled so too.
        private SizeF myScale = new SizeF(1F, 1F);
        #endregion

        /// <summary>How the list changed (the query pane's details list reports it).</summary>
        public enum enControlListUpdateAction { Add, Remove, Clear }

        #region Constructors
        public ControlsListBoxCustomScroll()
        {
            myControls = new ArrayList();
            myScrollBar = new VScrollBar();
            myScrollBar.Dock = DockStyle.Right;
            myScrollBar.SmallChange = LINE_STEP;
            myScrollBar.Scroll += new ScrollEventHandler(myScrollBar_Scroll);
            myViewport = new Panel();
            myViewport.Dock = DockStyle.Fill;
            myStack = new Panel();
            myStack.Location = new Point(0, 0);
            myViewport.Controls.Add(myStack);
            Controls.Add(myViewport);
            Controls.Add(myScrollBar);
            myViewport.Resize += new EventHandler(myViewport_Resize);
        }
        #endregion

        #region Properties
        /// <summary>The items, top to bottom.</summary>
        public IEnumerable ControlList
        {
            get { return (ArrayList)myControls.Clone(); }
        }

        /// <summary>How far the list is scrolled down, in pixels.</summary>
        public int ScrollValue
        {
            get { return myScrollBar.Value; }
            set
            {
                myScrollBar.Value = Math.Max(myScrollBar.Minimum, Math.Min(value, MaxScrollValue));
                myStack.Top = -myScrollBar.Value;
            }
        }

        private int MaxScrollValue
        {
            get { return Math.Max(0, myScrollBar.Maximum - myScrollBar.LargeChange + 1); }
        }
        #endregion

        #region Public Methods
        /// <summary>Adds the control at the bottom of the list.</summary>
        public void Add(Control control)
        {
            myControls.Add(control);
            myStack.Controls.Add(control);
            control.Scale(myScale);
            LayoutItems();
        }

        /// <summary>Adds the control at the top of the list.</summary>
        public void AddToTop(Control control)
        {
            myControls.Insert(0, control);
            myStack.Controls.Add(control);
            control.Scale(myScale);
            LayoutItems();
        }

        public void Remove(Control control)
        {
            myControls.Remove(control);
            myStack.Controls.Remove(control);
            LayoutItems();
        }

        /// <summary>Removes every item.</summary>
        public void Clear()
        {
            Clear(null);
        }

        /// <summary>Removes every item but the one given (if it is in the list).</summary>
        public void Clear(Control keep)
        {
            foreach (Control control in (ArrayList)myControls.Clone())
            {
                if (control != keep)
                {
                    myControls.Remove(control);
                    myStack.Controls.Remove(control);
                }
            }
            LayoutItems();
        }

        public void ScrollDownOne()
        {
            ScrollValue += myScrollBar.SmallChange;
        }

        public void ScrollUpOne()
        {
            ScrollValue -= myScrollBar.SmallChange;
        }

        public void ScrollPageDownOne()
        {
            ScrollValue += myScrollBar.LargeChange;
        }

        public void ScrollPageUpOne()
        {
            ScrollValue -= myScrollBar.LargeChange;
        }
        #endregion

        #region Overrides
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            myScale = new SizeF(myScale.Width * factor.Width, myScale.Height * factor.Height);
            base.ScaleControl(factor, specified);
        }

        protected override void ScaleCore(float dx, float dy)
        {
            myScale = new SizeF(myScale.Width * dx, myScale.Height * dy);
            base.ScaleCore(dx, dy);
        }
        #endregion

        #region Private Methods
        /// <summary>Stacks the items and fits the scroll bar to their height.</summary>
        private void LayoutItems()
        {
            int width = myViewport.ClientSize.Width;
            int top = 0;
            foreach (Control control in myControls)
            {
                control.SetBounds(0, top, width, control.Height);
                top += control.Height;
            }
            myStack.SetBounds(0, myStack.Top, width, top);
            myScrollBar.LargeChange = Math.Max(1, myViewport.ClientSize.Height);
            myScrollBar.Maximum = Math.Max(0, top - 1);
            myScrollBar.Enabled = top > myViewport.ClientSize.Height;
            ScrollValue = myScrollBar.Value;
        }

        private void myScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            myStack.Top = -e.NewValue;
        }

        private void myViewport_Resize(object sender, EventArgs e)
        {
            LayoutItems();
        }
        #endregion
    }
}
