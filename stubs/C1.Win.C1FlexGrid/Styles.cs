// Stand-in for ComponentOne C1FlexGrid's cell styles (CellStyle, the named Styles and their
// StyleInfo text), the check box glyphs, CellRange, HitTestInfo, its enums and events' arguments.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum CheckEnum { None, Checked, Unchecked }
    public enum SortFlags { None, Ascending, Descending }
    [Flags]
    public enum TreeStyleFlags { Lines = 1, Simple = 2, Leaf = 4 }
    public enum NodeTypeEnum { Parent }
    public enum NodeMoveEnum { ChildOf, Last }
    public enum TextAlignEnum { General, LeftCenter }
    public enum ImageAlignEnum { LeftCenter }
    public enum BorderStyleEnum { Flat, None }
    public enum SelectionModeEnum { Default, Row }
    public enum FocusRectEnum { None }
    public enum GlyphEnum { Unchecked }

    public class CellStyle
    {
        public CellStyle()
        {
            Border = new CellBorder();
            WordWrap = true;
        }

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public TextAlignEnum TextAlign { get; set; }
        public bool WordWrap { get; set; }
        public CellBorder Border { get; private set; }
    }

    public class CellBorder
    {
        public BorderStyleEnum Style { get; set; }
    }

    // The grid's named styles; StyleInfo gives them as "name{ForeColor:Red;BackColor:...;}" items.
    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> myStyles = new Dictionary<string, CellStyle>();

        /// <summary>
        /// An unknown name adds an empty style here instead of giving null, as ComponentOne's grid
        /// does for a style never added.
        /// </summary>
        public CellStyle this[string name]
        {
            get
            {
                CellStyle style;
                if (!myStyles.TryGetValue(name, out style))
                    myStyles[name] = style = new CellStyle();
                return style;
            }
        }

        public CellStyle Add(string name)
        {
            return this[name];
        }

        public CellStyle Normal
        {
            get { return this["Normal"]; }
        }

        /// <summary>
        /// Only ForeColor and BackColor are read; ComponentOne's StyleInfo also sets fonts,
        /// alignment, borders and more, which are dropped here.
        /// </summary>
        internal void Parse(string styleInfo)
        {
            TypeConverter colors = TypeDescriptor.GetConverter(typeof(Color));
            foreach (string item in (styleInfo ?? "").Split(new[] { '}' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int brace = item.IndexOf('{');
                if (brace < 0)
                    continue;
                CellStyle style = this[item.Substring(0, brace).Trim()];
                foreach (string setting in item.Substring(brace + 1).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = setting.Split(new[] { ':' }, 2);
                    if (pair.Length < 2)
                        continue;
                    if (pair[0].Trim() == "ForeColor")
                        style.ForeColor = (Color)colors.ConvertFromInvariantString(pair[1].Trim());
                    else if (pair[0].Trim() == "BackColor")
                        style.BackColor = (Color)colors.ConvertFromInvariantString(pair[1].Trim());
                }
            }
        }
    }

    // The glyphs the grid draws; check boxes are drawn as the system draws them.
    public class GlyphCollection
    {
        internal const int CheckSize = 13;

        /// <summary>
        /// Each get draws a new unchecked box, and the glyph cannot be set, while ComponentOne's
        /// glyphs can be replaced by images.
        /// </summary>
        public Image this[GlyphEnum glyph]
        {
            get
            {
                Bitmap image = new Bitmap(CheckSize, CheckSize);
                using (Graphics g = Graphics.FromImage(image))
                    ControlPaint.DrawCheckBox(g, 0, 0, CheckSize, CheckSize, ButtonState.Normal);
                return image;
            }
        }
    }

    /// <summary>
    /// Holds only one cell's UserData; ComponentOne's CellRange is a struct covering a block of
    /// cells.
    /// </summary>
    public class CellRange
    {
        private readonly Row myRow;
        private readonly int myCol;

        internal CellRange(Row row, int col)
        {
            myRow = row;
            myCol = col;
        }

        public object UserData
        {
            get
            {
                object data;
                return myRow.CellData.TryGetValue(myCol, out data) ? data : null;
            }
            set { myRow.CellData[myCol] = value; }
        }
    }

    public class HitTestInfo
    {
        internal HitTestInfo(int row, int column, int x, int y)
        {
            Row = row;
            Column = column;
            X = x;
            Y = y;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
    }

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; private set; }
        public int Col { get; private set; }
    }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class ValidateEditEventArgs : RowColEventArgs
    {
        public ValidateEditEventArgs(int row, int col, CheckEnum checkbox)
            : base(row, col)
        {
            Checkbox = checkbox;
        }

        public CheckEnum Checkbox { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);

    public class SortColEventArgs : EventArgs
    {
        public SortColEventArgs(int col)
        {
            Col = col;
        }

        public int Col { get; private set; }
    }

    public delegate void SortColEventHandler(object sender, SortColEventArgs e);
}
