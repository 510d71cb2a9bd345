// Stand-in for ComponentOne C1List's column objects: the split (the list has one), its display
// columns (width, visibility, style, whether FetchCellStyle is asked) and the data columns
// (caption, cell text), each over one DataGridView column of the C1List.
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public class SplitCollection
    {
        private readonly Split mySplit;

        internal SplitCollection(C1List list)
        {
            mySplit = new Split(list);
        }

        public Split this[int index]
        {
            get { return mySplit; }
        }
    }

    public class Split
    {
        internal Split(C1List list)
        {
            DisplayColumns = new C1DisplayColumnCollection(list);
        }

        public C1DisplayColumnCollection DisplayColumns { get; private set; }
    }

    public class C1DisplayColumnCollection
    {
        private readonly C1List myList;

        internal C1DisplayColumnCollection(C1List list)
        {
            myList = list;
        }

        public C1DisplayColumn this[int index]
        {
            get { return myList.ColumnAt(index); }
        }
    }

    public class C1DataColumnCollection
    {
        private readonly C1List myList;

        internal C1DataColumnCollection(C1List list)
        {
            myList = list;
        }

        public C1DataColumn this[int index]
        {
            get { return myList.ColumnAt(index).DataColumn; }
        }
    }

    public class C1DisplayColumn
    {
        private readonly DataGridViewColumn myColumn;

        internal C1DisplayColumn(C1List list, DataGridViewColumn column)
        {
            myColumn = column;
            Style = new Style { Owner = list };
            DataColumn = new C1DataColumn(list, column);
        }

        public bool FetchStyle { get; set; }
        public Style Style { get; private set; }
        public C1DataColumn DataColumn { get; private set; }

        public int Width { get { return myColumn.Width; } set { myColumn.Width = value; } }

        public bool Visible { get { return myColumn.Visible; } set { myColumn.Visible = value; } }
    }

    public class C1DataColumn
    {
        private readonly C1List myList;
        private readonly DataGridViewColumn myColumn;

        internal C1DataColumn(C1List list, DataGridViewColumn column)
        {
            myList = list;
            myColumn = column;
        }

        public string Caption { get { return myColumn.HeaderText; } set { myColumn.HeaderText = value; } }

        public string CellText(int row)
        {
            return myList.GetItemText(row, myColumn.Index);
        }
    }
}
