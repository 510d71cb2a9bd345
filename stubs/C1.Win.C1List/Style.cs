// Stand-in for ComponentOne C1List's Style, GridLines, enums and the style events' arguments:
// the settings of one cell, row or column as the FetchCellStyle handlers and designers give them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public enum AlignHorzEnum { General, Center }
    public enum AlignVertEnum { Center }
    public enum ForeGroundPicturePositionEnum { LeftMiddle, PictureOnly }
    public enum LineStyleEnum { None, Single }
    public enum FlatModeEnum { Standard }
    public enum ComboStyleEnum { DropdownCombo }
    public enum DataModeEnum { Normal, AddItem, Display }
    public enum ScrollBarStyleEnum { Desktop, Automatic, Continuous }
    public enum SelectionModeEnum { Single, Multiple, ExtendedMulti, Simple }
    public enum SortDirEnum { Ascending, Descending }

    public class Style
    {
        private Font myFont;

        // The control whose font a style without its own font shows.
        internal Control Owner { get; set; }

        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Image ForegroundImage { get; set; }
        public ForeGroundPicturePositionEnum ForeGroundPicturePosition { get; set; }
        public AlignHorzEnum HorizontalAlignment { get; set; }
        public AlignVertEnum VerticalAlignment { get; set; }

        public Font Font { get { return myFont ?? (Owner != null ? Owner.Font : null); } set { myFont = value; } }
    }

    // The lines between rows; on a list they are its grid lines.
    public class GridLines
    {
        private readonly DataGridView myGrid;
        private Color myColor = SystemColors.ControlDark;
        private LineStyleEnum myStyle = LineStyleEnum.Single;

        internal GridLines(DataGridView grid)
        {
            myGrid = grid;
        }

        public Color Color
        {
            get { return myColor; }
            set
            {
                myColor = value;
                if (myGrid != null)
                    myGrid.GridColor = value;
            }
        }

        public LineStyleEnum Style
        {
            get { return myStyle; }
            set
            {
                myStyle = value;
                if (myGrid != null)
                    myGrid.CellBorderStyle = value == LineStyleEnum.None
                        ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.SingleHorizontal;
            }
        }
    }

    public class FetchCellStyleEventArgs : EventArgs
    {
        public FetchCellStyleEventArgs(int row, int col, Style cellStyle)
        {
            Row = row;
            Col = col;
            CellStyle = cellStyle;
        }

        public int Row { get; private set; }
        public int Col { get; private set; }
        public Style CellStyle { get; private set; }
    }

    public delegate void FetchCellStyleEventHandler(object sender, FetchCellStyleEventArgs e);

    public class FetchRowStyleEventArgs : EventArgs
    {
        public FetchRowStyleEventArgs(Style cellStyle)
        {
            CellStyle = cellStyle;
        }

        public Style CellStyle { get; private set; }
    }

    public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);
}
