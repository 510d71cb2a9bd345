// Stand-in for ComponentOne's C1.Win.C1Command.C1DockingTab: a TabControl that keeps every page
// in its order, so that pages hidden with TabVisible come back at their place; it asks before
// the selected page changes (SelectedIndexChanging), paints each tab in its page's colour with edges in
// its fore colour, the selected one open onto its page, and the rest of its tab strip in its own back colour. As
// ComponentOne's, it creates the controls of all its pages, hidden or not shown, with itself and
// gives them all its page area.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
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
            TabPages = new C1DockingTabPageCollection(this);
        }

        // The pages as ComponentOne's docking tab holds them: hidden pages are in it too.
        public new C1DockingTabPageCollection TabPages { get; private set; }

        internal bool HasPage(C1DockingTabPage page)
        {
            return myPages.Contains(page);
        }

        public new C1DockingTabPage SelectedTab
        {
            get { return base.SelectedTab as C1DockingTabPage; }
            set
            {
                if (value == null || base.TabPages.Contains(value))
                    base.SelectedTab = value;
            }
        }

        // An index with no page (a designer may keep one of a page since removed) is ignored.
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (value < base.TabPages.Count)
                    base.SelectedIndex = value;
            }
        }

        private Color myBackColor = Color.Empty;

        // Mono's TabControl keeps no back colour: the docking tab keeps the one it is given (the
        // colour scheme's) and paints with it what no tab or page covers, the whole tab when it has no page.
        public override Color BackColor
        {
            get { return myBackColor.IsEmpty ? base.BackColor : myBackColor; }
            set
            {
                myBackColor = value;
                Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != 0x000F || myBackColor.IsEmpty || !IsHandleCreated)
                return;
            using (Region empty = new Region(ClientRectangle))
            using (Graphics g = CreateGraphics())
            using (Brush brush = new SolidBrush(myBackColor))
            {
                int strip = 0;
                for (int i = 0; i < base.TabPages.Count; i++)
                {
                    Rectangle tab = GetTabRect(i);
                    empty.Exclude(tab);
                    strip = Math.Max(strip, tab.Bottom);
                }
                if (base.TabPages.Count > 0)
                    empty.Exclude(Rectangle.FromLTRB(0, strip, Width, Height));
                g.FillRegion(brush, empty);
            }
        }

        /// <summary>
        /// BorderStyle is kept but never drawn here; ComponentOne's docking tab draws a border of
        /// that style.
        /// </summary>
        public BorderStyle BorderStyle { get; set; }
        /// <summary>
        /// Here the user can't drag tabs to new places, whatever CanMoveTabs says; ComponentOne's
        /// docking tab lets them do so when it is true.
        /// </summary>
        public bool CanMoveTabs { get; set; }
        /// <summary>
        /// TabAreaBackColor is kept but unused: the rest of the tab strip is painted with BackColor
        /// (see WndProc), while ComponentOne's docking tab paints it in TabAreaBackColor.
        /// </summary>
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

        // A height of 0 leaves the tabs their own size (as ComponentOne takes it), not tabs of no height.
        public new Size ItemSize
        {
            get { return base.ItemSize; }
            set
            {
                if (value.Height > 0)
                    base.ItemSize = value;
            }
        }

        public void Close(C1DockingTabPage page)
        {
            SelectOtherPage(page);
            myPages.Remove(page);
            base.TabPages.Remove(page);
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

        // Mono's TabControl keeps its selected index when a page is put in before the selected one, so
        // that the index names the new page while the selected one stays shown: it follows its page.
        private static readonly FieldInfo mySelectedIndexField =
            typeof(TabControl).GetField("selected_index", BindingFlags.NonPublic | BindingFlags.Instance);

        internal void ShowPage(C1DockingTabPage page)
        {
            if (base.TabPages.Contains(page) || !myPages.Contains(page))
                return;
            int index = 0;
            foreach (C1DockingTabPage other in myPages)
            {
                if (other == page)
                    break;
                if (base.TabPages.Contains(other))
                    index++;
            }
            int selected = SelectedIndex;
            base.TabPages.Insert(index, page);
            if (selected >= index)
                mySelectedIndexField.SetValue(this, selected + 1);
        }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new PageControls(this);
        }

        // Mono's TabControl, removing its selected page when it is not the last, keeps the index without
        // showing the page that comes to it (a blank page whose tab can't be selected): that page is
        // selected, as Mono does after removing a page before the selected one.
        private class PageControls : TabControl.ControlCollection
        {
            private readonly C1DockingTab myOwner;

            public PageControls(C1DockingTab owner) : base(owner)
            {
                myOwner = owner;
            }

            public override void Remove(Control value)
            {
                int index = myOwner.SelectedIndex;
                bool selected = index >= 0 && IndexOf(value) == index;
                base.Remove(value);
                if (selected && index < Count && myOwner.SelectedIndex == index)
                {
                    mySelectedIndexField.SetValue(myOwner, -1);
                    myOwner.SelectedIndex = index;
                }
            }
        }

        internal void HidePage(C1DockingTabPage page)
        {
            myHiding = true;
            try
            {
                SelectOtherPage(page);
                base.TabPages.Remove(page);
            }
            finally
            {
                myHiding = false;
            }
        }

        // Mono's TabControl, removing its selected last page, keeps pointing at that index while it
        // moves the focus off the page and fails there: the page before it is selected first, as
        // Mono does after the removal, or none when it is the only page.
        private void SelectOtherPage(C1DockingTabPage page)
        {
            int index = base.TabPages.IndexOf(page);
            if (index >= 0 && index == SelectedIndex && index == base.TabPages.Count - 1)
                SelectedIndex = index - 1;
        }

        internal void ForgetPages()
        {
            foreach (C1DockingTabPage page in myPages.ToArray())
                ForgetPage(page);
        }

        internal void ForgetPage(C1DockingTabPage page)
        {
            myPages.Remove(page);
            if (page.Owner == this)
                page.Owner = null;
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
                ForgetPage(page);
        }

        // Every page, hidden or not shown, has the page area, so that the controls anchored on it
        // follow the docking tab's size.
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle area = DisplayRectangle;
            foreach (C1DockingTabPage page in myPages)
            {
                if (page.Bounds != area)
                    page.Bounds = area;
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            AwaitPagesScale();
            base.ScaleControl(factor, specified);
        }

        protected override void ScaleCore(float dx, float dy)
        {
            AwaitPagesScale();
            base.ScaleCore(dx, dy);
        }

        // A page hidden with TabVisible is not among the controls scaled: it waits for nothing.
        private void AwaitPagesScale()
        {
            foreach (C1DockingTabPage page in myPages)
                page.AwaitingScale = Controls.Contains(page);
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
                // Under Mono a child that made its handle before this one (as for CreateGraphics in its
                // constructor) stays out of this one's window: it is put in again, at its place.
                List<Control> early = new List<Control>();
                foreach (Control child in control.Controls)
                    if (child.IsHandleCreated)
                        early.Add(child);
                IntPtr handle = control.Handle;
                foreach (Control child in early)
                {
                    int index = control.Controls.GetChildIndex(child);
                    control.Controls.Remove(child);
                    control.Controls.Add(child);
                    control.Controls.SetChildIndex(child, index);
                }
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
            if (e.Index < 0 || e.Index >= base.TabPages.Count)
                return;
            C1DockingTabPage page = base.TabPages[e.Index] as C1DockingTabPage;
            bool selected = e.Index == SelectedIndex;
            // Each tab has edges in the fore colour; the selected one stands higher and open onto its page,
            // the others lower, closed by the line they stand on.
            Rectangle bounds = selected ? e.Bounds : Rectangle.FromLTRB(e.Bounds.Left, e.Bounds.Top + 3, e.Bounds.Right, e.Bounds.Bottom);
            Color back = SystemColors.Control;
            if (page != null)
                back = selected && !page.TabBackColorSelected.IsEmpty
                    ? page.TabBackColorSelected : page.TabBackColor;
            using (Brush strip = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(strip, e.Bounds);
            using (Brush brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, bounds);
            using (Pen edge = new Pen(ForeColor))
                e.Graphics.DrawLines(edge, new[] { new Point(bounds.Left, bounds.Bottom - 1), bounds.Location,
                    new Point(bounds.Right - 1, bounds.Top), new Point(bounds.Right - 1, bounds.Bottom - 1), new Point(selected ? bounds.Right - 1 : bounds.Left, bounds.Bottom - 1) });
            Image image = page != null ? page.Image : null;
            if (image != null)
            {
                e.Graphics.DrawImage(image, bounds.Left + 2, bounds.Top + (bounds.Height - image.Height) / 2);
                bounds = new Rectangle(bounds.Left + image.Width + 2, bounds.Top, bounds.Width - image.Width - 2, bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, base.TabPages[e.Index].Text, Font, bounds, ForeColor,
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

    // The pages of a docking tab: Contains, Add and Remove know the hidden pages as well; Count and
    // the indexer go over the pages whose tabs show, as the selected index does.
    public class C1DockingTabPageCollection
    {
        private readonly C1DockingTab myOwner;

        internal C1DockingTabPageCollection(C1DockingTab owner)
        {
            myOwner = owner;
        }

        private TabControl.TabPageCollection Shown
        {
            get { return ((TabControl)myOwner).TabPages; }
        }

        public int Count
        {
            get { return Shown.Count; }
        }

        public C1DockingTabPage this[int index]
        {
            get { return (C1DockingTabPage)Shown[index]; }
        }

        public bool Contains(C1DockingTabPage page)
        {
            return myOwner.HasPage(page);
        }

        // The shown pages, as Count and the indexer.
        public System.Collections.IEnumerator GetEnumerator()
        {
            return Shown.GetEnumerator();
        }

        // A page hidden with TabVisible stays hidden in its new docking tab.
        public void Add(C1DockingTabPage page)
        {
            Shown.Add(page);
        }

        // Every page goes, the hidden ones too.
        public void Clear()
        {
            Shown.Clear();
            myOwner.ForgetPages();
        }

        public void Remove(C1DockingTabPage page)
        {
            if (Shown.Contains(page))
                Shown.Remove(page);
            else if (myOwner.HasPage(page))
                myOwner.ForgetPage(page);
        }
    }
}
