/*
 * A ToolTip that, when owner-drawn, uses a 12-point sans-serif font. Popup sizes the tip to the
 * measured text, and Draw paints the background, border and text, both using the same margin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// The program's tooltip: when OwnerDraw is set it draws itself, in a large font on the
    /// tooltip colours with a border, so it can be read on the program's large screens.
    /// </summary>
    public class CustomToolTip : ToolTip
    {
        #region Private Member Variables
        private const int TEXT_MARGIN = 4;
        private const int MAX_WIDTH = 600;
        private Font myFont;
        #endregion

        #region Constructors
        public CustomToolTip()
        {
            myFont = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Regular);
            Popup += new PopupEventHandler(CustomToolTip_Popup);
            Draw += new DrawToolTipEventHandler(CustomToolTip_Draw);
        }
        #endregion

        #region Private Methods
        private void CustomToolTip_Popup(object sender, PopupEventArgs e)
        {
            // With OwnerDraw off, the default size is kept.
            if (!OwnerDraw || e.AssociatedControl == null)
            {
                return;
            }
            // The text wraps at 600 pixels, and a 4-pixel margin is added on each side. For
            // example, text measuring 200 by 20 gives a tip of 208 by 28.
            Size text = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl), myFont, new Size(MAX_WIDTH, 0), TextFormatFlags.WordBreak);
            e.ToolTipSize = new Size(text.Width + 2 * TEXT_MARGIN, text.Height + 2 * TEXT_MARGIN);
        }

        private void CustomToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Info, e.Bounds);
            ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.InfoText, ButtonBorderStyle.Solid);
            // The text rectangle is the bounds shrunk by the same margin that Popup added.
            Rectangle text = Rectangle.Inflate(e.Bounds, -TEXT_MARGIN, -TEXT_MARGIN);
            TextRenderer.DrawText(e.Graphics, e.ToolTipText, myFont, text, SystemColors.InfoText, TextFormatFlags.WordBreak);
        }
        #endregion

        #region Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The font was created in the constructor and belongs to this tooltip.
                myFont.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
