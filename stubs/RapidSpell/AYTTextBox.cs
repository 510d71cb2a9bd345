// Stand-in for Keyoti RapidSpell's AYTTextBox and IAYTTextBox (namespace Keyoti.RapidSpell): a
// TextBox that a RapidSpellAsYouType can check; it draws the checker's wavy underlines over its
// text and has a context menu with the checker's suggestions and, if asked, cut, copy and paste.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Keyoti.RapidSpell
{
    public interface IAYTTextBox
    {
        bool IsDisposed { get; }
    }

    public class AYTTextBox : TextBox, IAYTTextBox
    {
        private const int WmPaint = 0x000F;
        private Point myMenuPoint;

        public AYTTextBox()
        {
            // Mono's TextBox has its own ContextMenu, which it would show instead of this strip.
            ContextMenu = null;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += ContextMenuStrip_Opening;
        }

        public bool ShowCutCopyPasteContextMenu { get; set; } = true;

        /// <summary>Pixels the underlines are moved down by.</summary>
        public int UnderlineYOffset { get; set; }

        /// <summary>The checker whose TextComponent this box is.</summary>
        internal RapidSpellAsYouType Speller { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WmPaint && Speller != null && Speller.Misspellings.Count > 0)
            {
                using (Graphics g = CreateGraphics())
                using (Pen pen = new Pen(Speller.UnderlineColor))
                {
                    foreach ((int start, int length) in Speller.Misspellings)
                    {
                        DrawWave(g, pen, start, length);
                    }
                }
            }
        }

        private void DrawWave(Graphics g, Pen pen, int start, int length)
        {
            Point from = GetPositionFromCharIndex(start);
            int width = TextRenderer.MeasureText(g, Text.Substring(start, length), Font, Size.Empty, TextFormatFlags.NoPadding).Width;
            int y = from.Y + Font.Height - 1 + UnderlineYOffset;
            List<Point> wave = new List<Point>();
            for (int x = from.X; x <= from.X + width; x += 2)
            {
                wave.Add(new Point(x, wave.Count % 2 == 0 ? y : y - 2));
            }
            if (wave.Count > 1)
            {
                g.DrawLines(pen, wave.ToArray());
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                myMenuPoint = e.Location;
            }
            base.OnMouseDown(e);
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ToolStripItemCollection items = ContextMenuStrip.Items;
            items.Clear();
            Speller?.AddMenuItems(items, GetCharIndexFromPosition(myMenuPoint));
            if (ShowCutCopyPasteContextMenu)
            {
                if (items.Count > 0)
                {
                    items.Add(new ToolStripSeparator());
                }
                items.Add("Cut", null, (s, a) => Cut()).Enabled = SelectionLength > 0 && !ReadOnly;
                items.Add("Copy", null, (s, a) => Copy()).Enabled = SelectionLength > 0;
                items.Add("Paste", null, (s, a) => Paste()).Enabled = !ReadOnly && Clipboard.ContainsText();
            }
            e.Cancel = items.Count == 0;
        }
    }
}
