/*
 * Paints a text panel in three layers: an optional backing image stretched over the client area,
 * then the text, then an optional overlay image. Any mouse press shifts the text and overlay by
 * two pixels until the button is released, with no hit testing. Unlike GlassControl, the backing
 * image is set directly rather than picked from an image list. Neither its setter nor the overlay
 * setter repaints.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace org.fentetix.client.voip.controls
{
    public partial class GlassTextControl : UserControl
    {
        private string myText;
        private Image myGlassImage;
        private Image myBackingImage;
        private IContainer components;

        /// <summary>
        /// Set by any press and cleared by any release; OnPaint uses it to offset the text and
        /// overlay.
        /// </summary>
        private bool myDown = false;

        public GlassTextControl()
        {
            InitializeComponent();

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
                // The origin moves in by two pixels and the size shrinks by two, so the right and
                // bottom edges stay where they were.
                myRect = new Rectangle(ClientRectangle.Left + 2, ClientRectangle.Top + 2, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
            }

            if (BackingImage != null)
            {
                e.Graphics.DrawImage(BackingImage, ClientRectangle);
            }



            // Text always uses ForeColor; there is no separate disabled color here.
            TextRenderer.DrawText(e.Graphics, myText, this.Font, myRect, this.ForeColor);

            if (myGlassImage != null)
            {
                e.Graphics.DrawImage(myGlassImage, myRect);
            }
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



        public Image BackingImage
        {
            get
            {
                return myBackingImage;
            }
            // A new image appears on the next repaint, such as after ControlText changes or after
            // a resize.
            set
            {
                myBackingImage = value;
            }
        }
        #endregion

        private void GlassControl_MouseDown(object sender, MouseEventArgs e)
        {
            myDown = true;
            Invalidate();
        }

        private void GlassControl_MouseUp(object sender, MouseEventArgs e)
        {
            myDown = false;
            Invalidate();
        }
    }
}
