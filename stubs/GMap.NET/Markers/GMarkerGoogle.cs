// Stand-in for GMap.NET's GMarkerGoogle (namespace GMap.NET.WindowsForms.Markers): a marker drawn
// as a small red pin with its tip on the position, or as a picture centred on it.
using System.Drawing;

namespace GMap.NET.WindowsForms.Markers
{
    public enum GMarkerGoogleType
    {
        red_small
    }

    public class GMarkerGoogle : GMapMarker
    {
        private const int PinWidth = 12;
        private const int PinHeight = 20;
        private readonly Bitmap myImage;

        public GMarkerGoogle(PointLatLng position, GMarkerGoogleType type)
            : base(position)
        {
        }

        /// <summary>A marker drawn as the picture; with no picture it is drawn as the red pin.</summary>
        public GMarkerGoogle(PointLatLng position, Bitmap image)
            : base(position)
        {
            myImage = image;
        }

        internal override Rectangle GetBounds(Point local)
        {
            if (myImage != null)
            {
                return new Rectangle(local.X - myImage.Width / 2, local.Y - myImage.Height / 2, myImage.Width, myImage.Height);
            }
            return new Rectangle(local.X - PinWidth / 2, local.Y - PinHeight, PinWidth, PinHeight);
        }

        internal override void Draw(Graphics g, Rectangle bounds)
        {
            if (myImage != null)
            {
                g.DrawImage(myImage, bounds);
                return;
            }
            Point tip = new Point(bounds.Left + PinWidth / 2, bounds.Bottom);
            Point[] point = { new Point(bounds.Left + 1, bounds.Top + PinWidth / 2 + 2), tip, new Point(bounds.Right - 1, bounds.Top + PinWidth / 2 + 2) };
            Rectangle head = new Rectangle(bounds.Left, bounds.Top, PinWidth, PinWidth);
            using (Brush red = new SolidBrush(Color.FromArgb(230, 40, 40)))
            {
                g.FillPolygon(red, point);
                g.FillEllipse(red, head);
            }
            g.DrawEllipse(Pens.DarkRed, head);
            g.FillEllipse(Brushes.DarkRed, bounds.Left + PinWidth / 2 - 2, bounds.Top + PinWidth / 2 - 2, 4, 4);
        }
    }
}
