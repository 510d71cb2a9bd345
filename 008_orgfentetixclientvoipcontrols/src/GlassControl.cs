/*
 * Draws a clickable glass-style button whose face comes from an image list indexed by a backing
 * color, with text and an optional overlay image painted on top. OnPaint stretches the backing
 * image over the client area and also caches a copy of it in a hit bitmap. Contains then tests
 * that bitmap's alpha, so only opaque pixels count as part of the button. The mouse handlers use
 * Contains to switch to the hand cursor and to toggle a pressed state that shifts the text and
 * overlay. While Flashing is on, a timer toggles a highlight flag, so painting alternates between
 * the plain and glowing image of the same color.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace org.fentetix.client.voip.controls
{
    public partial class GlassControl : UserControl
    {
        private string myText;
        /// <summary>
        /// Overlay drawn last, over the text; its setter does not repaint, so a new image shows on
        /// the next paint.
        /// </summary>
        private Image myGlassImage;
        /// <summary>
        /// Copy of the plain backing image at the current client size, used only for hit testing;
        /// it stays null until the first paint that finds a backing image.
        /// </summary>
        private Bitmap myHitBitmap;
        /// <summary>
        /// Read by the numeric BackingColors value; HighlightedBackingImage reads the entry four
        /// places further on.
        /// </summary>
        private ImageList myBackingImages;
        private IContainer components;
        private Timer myFlashTimer;

        /// <summary>
        /// Set by a press on an opaque pixel and cleared by a release on one; while set, OnPaint
        /// offsets the text and overlay.
        /// </summary>
        private bool myDown = false;

        private BackingColors mySelectedBacking = BackingColors.Gray;

        private bool myFlashingOn = false;
        /// <summary>
        /// Flipped on each timer tick and read only while Flashing is true, so whatever value it
        /// holds after the timer stops has no effect.
        /// </summary>
        private bool myFlashingHighlighted = false;

        /// <summary>
        /// Values 1 to 4 are plain colors and 5 to 8 are their glowing forms, each exactly four
        /// apart, which HighlightedBackingImage relies on.
        /// </summary>
        public enum BackingColors
        {
            Gray = 0,
            Green = 1, 
            Yellow = 2,
            Red = 3,
            Orange=4,
            GreenGlowing=5,
            YellowGlowing=6,
            RedGlowing=7,
            OrangeGlowing=8
        }

        public GlassControl()
        {
            InitializeComponent();
            
            // Repaints the whole control on every resize, so the stretched backing image and the
            // size check on the hit bitmap follow the new size.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle myRect;
            if (!myDown)
            {
                myRect = ClientRectangle;
            }
            else
            {
                // Pressed look: left and top move in by two pixels while width and height shrink
                // by two, so the right and bottom edges stay put; a 100 by 40 client becomes the
                // box from 2,2 to 100,40.
                myRect = new Rectangle(ClientRectangle.Left + 2, ClientRectangle.Top + 2, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
            }

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            if (BackingImage != null)
            {
                // The hit bitmap is rebuilt only when it is missing or the client size differs,
                // and it always holds the plain backing image, never the highlighted one.
                if ((myHitBitmap == null) || (myHitBitmap.Size != ClientRectangle.Size))
                {
                    myHitBitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
                    Graphics g = Graphics.FromImage(myHitBitmap);
                    g.Clear(Color.Transparent);
                    g.DrawImage(BackingImage, ClientRectangle);
                    g = null;
                }
                // While flashing, every other tick draws the glowing image instead of the plain
                // one.
                if ((Flashing) && (myFlashingHighlighted))
                {
                    e.Graphics.DrawImage(HighlightedBackingImage, ClientRectangle);
                }
                else
                {
                    e.Graphics.DrawImage(BackingImage, ClientRectangle);
                }

            }



            Color myColor = ForeColor;
            // A disabled control draws its text in the system gray text color instead of
            // ForeColor.
            if (!Enabled)
            {
                myColor = System.Drawing.SystemColors.GrayText;
            }
            TextRenderer.DrawText(e.Graphics, myText, this.Font, myRect, myColor);

            // Drawn after the text, so the overlay lies on top of it and moves with the pressed
            // offset.
            if (myGlassImage != null)
            {
                e.Graphics.DrawImage(myGlassImage, myRect);
            }
        }

        /// <summary>
        /// Hit test in client coordinates: returns true only if the point lies inside the control
        /// and the cached bitmap pixel there has nonzero alpha. Before the first paint builds the
        /// bitmap, or if any step throws, the answer is false.
        /// </summary>
        public bool Contains(Point pt)
        {
            try
            {
                Rectangle controlRect = new Rectangle(Point.Empty, Size);
                if (controlRect.Contains(pt))
                {
                    if (myHitBitmap != null)
                    {
                        Color myColor = myHitBitmap.GetPixel(pt.X, pt.Y);
                        if (myColor.A > 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
            }
                return false;
        }

        #region "Public Properties."

        public string ControlText
        {
            get
            {
                return myText;
            }
            set
            {
                myText = value;
                Invalidate();
            }
        }

        public Image GlassImage
        {
            get
            {
                return myGlassImage;
            }
            set
            {
                myGlassImage = value;
            }
        }

        private Image HighlightedBackingImage
        {
            get
            {
                // Picks the glowing entry of the selected color; for example Red (3) reads index
                // 7, RedGlowing.
                return myBackingImages.Images[((int)mySelectedBacking) + 4];
            }
        }
            

        /// <summary>
        /// Read-only; the color is chosen through SelectedBacking.
        /// </summary>
        public Image BackingImage
        {
            get
            {
                return myBackingImages.Images[(int)mySelectedBacking]; 
            }
        }

        public BackingColors SelectedBacking
        {
            get { return mySelectedBacking; }
            // Repaints so the new color shows at once.
            set { mySelectedBacking = value; Invalidate(); }
        }

        // Hide Enabled and rewrite it to call Invalidate.  This helps so
        // that the text will be painted in a disabled color rather than
        // always in the ForeColor.
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            // Because new hides rather than overrides, this setter runs only when it is called
            // through a GlassControl reference; a call through a Control reference skips the
            // repaint.
            set
            {
                base.Enabled = value;
                Invalidate();
            }
        }

        public bool Flashing
        {
            get
            {
                return myFlashingOn;
            }
            set
            {
                // Starting or stopping the timer is what drives the highlight toggling;
                // FlashInterval sets its period in milliseconds.
                myFlashingOn = value;
                if (value)
                {
                    myFlashTimer.Start();
                }
                else
                {
                    myFlashTimer.Stop();
                }
            }
        }

        public int FlashInterval
        {
            get
            {
                return myFlashTimer.Interval;
            }
            set
            {
                myFlashTimer.Interval = value;
            }
        }
        #endregion

        private void GlassControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only presses on opaque pixels count, and the repaint happens once per press even if
            // the event repeats.
            if (Contains(e.Location))
            {
                if (!myDown)
                {
                    myDown = true;
                    Invalidate();
                }
            }
        }

        private void GlassControl_MouseUp(object sender, MouseEventArgs e)
        {
            // The pressed state is cleared only when the release lands on an opaque pixel.
            if (Contains(e.Location))
            {
                if (myDown)
                {
                    myDown = false;
                    Invalidate();
                }
            }
        }

        private void GlassControl_MouseLeave(object sender, EventArgs e)
        {
            Cursor = DefaultCursor;
        }

        private void GlassControl_MouseEnter(object sender, EventArgs e)
        {
            // MouseEnter carries no location, so the screen mouse position is converted to client
            // coordinates before the hit test.
            if (Contains(PointToClient(MousePosition)))
                Cursor = Cursors.Hand;
            else
                Cursor = DefaultCursor;
        }

        private void GlassControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (Contains(e.Location))
                Cursor = Cursors.Hand;
            else
                Cursor = DefaultCursor;
        }

        private void myFlashTimer_Tick(object sender, EventArgs e)
        {
            // Each tick flips the highlight and repaints, so one full plain-to-glowing cycle takes
            // two intervals.
            myFlashingHighlighted = !myFlashingHighlighted;
            Invalidate();
        }
    }
}
