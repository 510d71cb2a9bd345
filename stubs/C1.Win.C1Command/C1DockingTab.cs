// Stand-in for ComponentOne's C1.Win.C1Command.C1DockingTab: a TabControl that keeps every page
// in its order, so that pages hidden with TabVisible come back at their place; it asks before
// the selected page changes (SelectedIndexChanging) and paints each tab in its page's colour. As
// ComponentOne's, it creates the controls of all its pages, hidden or not shown, with itself.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public enum TabSizeModeEnum { Fit, FitTabs }

    public class SelectedIndexChangingEventArgs : EventArgs
    {
        public SelectedIndexChangingEventArgs(int newIndex)
        {
            NewIndex = newIndex;
        }

        public int NewIndex { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void SelectedIndexChangingEventHandler(object sender, SelectedIndexChangingEventArgs e);

    public class C1DockingTab : TabControl, ISupportInitialize
    {
        // Every page of this tab in order, those with TabVisible false too.
        private readonly List<C1DockingTabPage> myPages = new List<C1DockingTabPage>();
        private bool myHiding;
        private TabSizeModeEnum myTabSizeMode;

        public event SelectedIndexChangingEventHandler SelectedIndexChanging;

        public C1DockingTab()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public new C1DockingTabPage SelectedTab
        {
            get { return base.SelectedTab as C1DockingTabPage; }
            set
            {
                if (value == null || TabPages.Contains(value))
                    base.SelectedTab = value;
            }
        }

        // An index with no page (a designer may keep one of a page since removed) is ignored.
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (value < TabPages.Count)
                    base.SelectedIndex = value;
            }
        }

        public BorderStyle BorderStyle { get; set; }
        public bool CanMoveTabs { get; set; }
        public Color TabAreaBackColor { get; set; }

        public bool MultiLine { get { return Multiline; } set { Multiline = value; } }

        public bool TabsCanFocus { get { return TabStop; } set { TabStop = value; } }

        public TabSizeModeEnum TabSizeMode
        {
            get { return myTabSizeMode; }
            set
            {
                myTabSizeMode = value;
                SizeMode = value == TabSizeModeEnum.FitTabs
                    ? System.Windows.Forms.TabSizeMode.FillToRight : System.Windows.Forms.TabSizeMode.Normal;
            }
        }

        public void Close(C1DockingTabPage page)
        {
            myPages.Remove(page);
            TabPages.Remove(page);
            // The page may be closing itself from one of its own handlers: dispose of it afterwards.
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)page.Dispose);
            else
                page.Dispose();
        }

        public void ScrollToSelectedTab()
        {
            // The tab strip scrolls to the selected tab by itself; only repaint it.
            Invalidate();
        }

        internal void ShowPage(C1DockingTabPage page)
        {
            if (TabPages.Contains(page) || !myPages.Contains(page))
                return;
            int index = 0;
            foreach (C1DockingTabPage other in myPages)
            {
                if (other == page)
                    break;
                if (TabPages.Contains(other))
                    index++;
            }
            TabPages.Insert(index, page);
        }

        internal void HidePage(C1DockingTabPage page)
        {
            myHiding = true;
            try
            {
                TabPages.Remove(page);
            }
            finally
            {
                myHiding = false;
            }
        }

        internal void ForgetPage(C1DockingTabPage page)
        {
            myPages.Remove(page);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            C1DockingTabPage page = e.Control as C1DockingTabPage;
            if (page == null || myPages.Contains(page))
                return;
            if (page.Owner != null && page.Owner != this)
                page.Owner.ForgetPage(page);
            page.Owner = this;
            myPages.Add(page);
            if (!page.TabVisible)
                HidePage(page);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            C1DockingTabPage page = e.Control as C1DockingTabPage;
            if (page != null && !myHiding)
            {
                myPages.Remove(page);
                if (page.Owner == this)
                    page.Owner = null;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (C1DockingTabPage page in myPages)
                CreateHandles(page);
        }

        private static void CreateHandles(Control control)
        {
            if (!control.IsHandleCreated)
            {
                IntPtr handle = control.Handle;
            }
            foreach (Control child in control.Controls)
                CreateHandles(child);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (!myHiding && SelectedIndexChanging != null)
            {
                SelectedIndexChangingEventArgs args = new SelectedIndexChangingEventArgs(e.TabPageIndex);
                SelectedIndexChanging(this, args);
                e.Cancel = args.Cancel;
            }
            base.OnSelecting(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= TabPages.Count)
                return;
            C1DockingTabPage page = TabPages[e.Index] as C1DockingTabPage;
            Rectangle bounds = e.Bounds;
            Color back = SystemColors.Control;
            if (page != null)
                back = e.Index == SelectedIndex && !page.TabBackColorSelected.IsEmpty
                    ? page.TabBackColorSelected : page.TabBackColor;
            using (Brush brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, bounds);
            Image image = page != null ? page.Image : null;
            if (image != null)
            {
                e.Graphics.DrawImage(image, bounds.Left + 2, bounds.Top + (bounds.Height - image.Height) / 2);
                bounds = new Rectangle(bounds.Left + image.Width + 2, bounds.Top, bounds.Width - image.Width - 2, bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, bounds, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            base.OnDrawItem(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
