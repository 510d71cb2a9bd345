// Stand-in for ComponentOne's C1.Win.C1Command.C1DockingTabPage: a TabPage whose tab can be
// hidden and shown again (TabVisible), hidden still in its C1DockingTab's font, and painted in its
// own colours by its C1DockingTab.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public class C1DockingTabPage : TabPage
    {
        private bool myTabVisible = true;
        private Color myTabBackColor = Color.Empty;
        private Color myTabBackColorSelected = Color.Empty;

        // The docking tab this page belongs to, kept while the page is hidden.
        internal C1DockingTab Owner { get; set; }

        /// <summary>
        /// CaptionText is kept but never drawn here; ComponentOne's page can show it in a caption
        /// above its controls.
        /// </summary>
        public string CaptionText { get; set; }

        // Set while the docking tab is being scaled: the page then keeps its size until it is scaled
        // itself, so that its controls are scaled from the sizes they were laid out for.
        internal bool AwaitingScale { get; set; }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            AwaitingScale = false;
            base.ScaleControl(factor, specified);
        }

        protected override void ScaleCore(float dx, float dy)
        {
            AwaitingScale = false;
            base.ScaleCore(dx, dy);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (!AwaitingScale)
                base.SetBoundsCore(x, y, width, height, specified);
        }

        // Moved with its window into a docking tab that has none yet (a window not shown), the page
        // would stay under Mono's hidden parking window: it gives its window up and gets a new one
        // inside the docking tab's.
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (IsHandleCreated && Parent != null && !Parent.IsHandleCreated)
                DestroyHandle();
        }

        private bool myFontSet;

        // A page hidden with TabVisible is out of its docking tab's controls; its controls still take
        // the docking tab's font, as they do on ComponentOne's hidden pages.
        public override Font Font
        {
            get { return Parent == null && Owner != null && !myFontSet ? Owner.Font : base.Font; }
            set
            {
                myFontSet = value != null;
                base.Font = value;
            }
        }

        public bool TabVisible
        {
            get { return myTabVisible; }
            set
            {
                if (myTabVisible == value)
                    return;
                myTabVisible = value;
                if (Owner != null && value)
                    Owner.ShowPage(this);
                else if (Owner != null)
                    Owner.HidePage(this);
                TabVisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Raised when TabVisible changes.</summary>
        public event EventHandler TabVisibleChanged;

        // Unless set, the tab takes the page's back colour (the colour scheme's), as its text takes the scheme's colour.
        public Color TabBackColor
        {
            get { return myTabBackColor.IsEmpty ? BackColor : myTabBackColor; }
            set { myTabBackColor = value; RepaintTab(); }
        }

        public Color TabBackColorSelected
        {
            get { return myTabBackColorSelected; }
            set { myTabBackColorSelected = value; RepaintTab(); }
        }

        private void RepaintTab()
        {
            if (Owner != null)
                Owner.Invalidate();
        }

        // The tab's picture: the image at ImageIndex in the docking tab's ImageList.
        public Image Image
        {
            get
            {
                ImageList images = Owner != null ? Owner.ImageList : null;
                if (images == null || ImageIndex < 0 || ImageIndex >= images.Images.Count)
                    return null;
                return images.Images[ImageIndex];
            }
        }
    }
}
