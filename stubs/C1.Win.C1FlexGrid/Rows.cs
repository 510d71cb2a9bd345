// Stand-in for ComponentOne C1FlexGrid's rows, columns and outline nodes: the grid's model. Rows
// are numbered from the top, the fixed (header) rows first; a row holds its cells' values,
// checks, images and user data, its style, and, as a node of the outline tree, its level.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public abstract class RowCol
    {
        protected RowCol(C1FlexGrid grid)
        {
            Grid = grid;
            AllowEditing = true;
        }

        internal C1FlexGrid Grid { get; private set; }
        public object UserData { get; set; }
        public bool AllowEditing { get; set; }
    }

    public class Row : RowCol
    {
        private Node myNode;
        private CellStyle myStyleNew;

        internal Row(C1FlexGrid grid)
            : base(grid)
        {
            Values = new Dictionary<int, object>();
            Checks = new Dictionary<int, CheckEnum>();
            Images = new Dictionary<int, Image>();
            CellData = new Dictionary<int, object>();
        }

        internal Dictionary<int, object> Values { get; private set; }
        internal Dictionary<int, CheckEnum> Checks { get; private set; }
        internal Dictionary<int, Image> Images { get; private set; }
        internal Dictionary<int, object> CellData { get; private set; }
        internal int Level { get; set; }
        internal bool Collapsed { get; set; }

        public bool IsNode { get; set; }
        public CellStyle Style { get; set; }
        public bool ImageAndText { get; set; }
        public ImageAlignEnum ImageAlign { get; set; }

        public int Index
        {
            get { return Grid.Rows.IndexOf(this); }
        }

        public int SafeIndex
        {
            get { return Index; }
        }

        public object this[int col]
        {
            get { return Grid[Index, col]; }
        }

        public Node Node
        {
            get
            {
                if (!IsNode)
                    return null;
                return myNode ?? (myNode = new Node(this));
            }
        }

        // The row's own style, made on first use with the grid's font.
        public CellStyle StyleNew
        {
            get
            {
                if (myStyleNew == null)
                    myStyleNew = new CellStyle { Font = Grid.Styles.Normal.Font ?? Grid.Font };
                Grid.Invalidate();
                return myStyleNew;
            }
        }

        internal CellStyle OwnStyle
        {
            get { return myStyleNew; }
        }
    }

    public class Column : RowCol
    {
        internal Column(C1FlexGrid grid)
            : base(grid)
        {
        }

        internal string Name { get; set; }
        public SortFlags Sort { get; set; }

        public int Index
        {
            get { return Grid.Cols.IndexOf(this); }
        }

        public int WidthDisplay
        {
            get { return Grid.Columns[Index].Width; }
        }

        public CellStyle StyleFixedDisplay
        {
            get { return new CellStyle { BackColor = Grid.ColumnHeadersDefaultCellStyle.BackColor }; }
        }
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly C1FlexGrid myGrid;
        private readonly List<Row> myRows = new List<Row>();
        private int myFixed = 1;

        internal RowCollection(C1FlexGrid grid)
        {
            myGrid = grid;
            myRows.Add(new Row(grid));
        }

        public Row this[int index]
        {
            get { return myRows[index]; }
        }

        /// <summary>
        /// This is read-only in this stub: it starts at 1 and drops only when Count is set below
        /// it. In C1FlexGrid the number of fixed rows can be set directly.
        /// </summary>
        public int Fixed
        {
            get { return myFixed; }
        }

        public int DefaultSize
        {
            get { return myGrid.RowTemplate.Height; }
            set { myGrid.RowTemplate.Height = value; }
        }

        // Fewer rows than the fixed ones leave that many fixed rows.
        public int Count
        {
            get { return myRows.Count; }
            set
            {
                while (myRows.Count > value)
                    myRows.RemoveAt(myRows.Count - 1);
                while (myRows.Count < value)
                    myRows.Add(new Row(myGrid));
                if (myFixed > value)
                    myFixed = value;
                myGrid.RowsChanged();
            }
        }

        public Row Add()
        {
            Row row = new Row(myGrid);
            myRows.Add(row);
            myGrid.RowsChanged();
            return row;
        }

        internal int IndexOf(Row row)
        {
            return myRows.IndexOf(row);
        }

        internal void RemoveAt(int index)
        {
            myRows.RemoveAt(index);
            myGrid.RowsChanged();
        }

        // Puts rows in a new order, or moves a block of rows to another place.
        internal void Reorder(List<Row> rows)
        {
            myRows.Clear();
            myRows.AddRange(rows);
            myGrid.RowsChanged();
        }

        internal List<Row> ToList()
        {
            return new List<Row>(myRows);
        }

        public IEnumerator<Row> GetEnumerator()
        {
            return myRows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly C1FlexGrid myGrid;
        private readonly List<Column> myCols = new List<Column>();

        internal ColumnCollection(C1FlexGrid grid)
        {
            myGrid = grid;
        }

        public Column this[int index]
        {
            get { return myCols[index]; }
        }

        internal Column this[string name]
        {
            get { return myCols.Find(c => c.Name == name); }
        }

        public int Count
        {
            get { return myCols.Count; }
            set
            {
                while (myCols.Count > value)
                    myCols.RemoveAt(myCols.Count - 1);
                while (myCols.Count < value)
                    myCols.Add(new Column(myGrid));
                myGrid.ColsChanged();
            }
        }

        internal int IndexOf(Column column)
        {
            return myCols.IndexOf(column);
        }

        public IEnumerator<Column> GetEnumerator()
        {
            return myCols.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    // A row of the outline tree. Its children are the rows below it with a deeper level.
    public class Node
    {
        internal Node(Row row)
        {
            Row = row;
        }

        public Row Row { get; private set; }

        public object Key
        {
            get { return Row.UserData; }
            set { Row.UserData = value; }
        }

        public object Data
        {
            get { return Row.Grid[Row.Index, Row.Grid.Tree.Column]; }
            set { Row.Grid[Row.Index, Row.Grid.Tree.Column] = value; }
        }

        public Image Image
        {
            get { return Row.Grid.GetCellImage(Row.Index, Row.Grid.Tree.Column); }
            set { Row.Grid.SetCellImage(Row.Index, Row.Grid.Tree.Column, value); }
        }

        public int Level
        {
            get { return Row.Level; }
            set
            {
                Row.Level = value;
                Row.Grid.RowsChanged();
            }
        }

        public int Children
        {
            get
            {
                int count = 0;
                RowCollection rows = Row.Grid.Rows;
                for (int i = Row.Index + 1; i < rows.Count && rows[i].Level > Level; i++)
                {
                    if (rows[i].Level == Level + 1)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// The NodeTypeEnum argument is ignored in this stub. It always walks up from the row above
        /// and returns the nearest node row with a lower level, which is the parent, or null when
        /// none lies below the fixed rows. C1FlexGrid instead returns the parent, a child or a
        /// sibling, according to the value passed.
        /// </summary>
        public Node GetNode(NodeTypeEnum type)
        {
            RowCollection rows = Row.Grid.Rows;
            for (int i = Row.Index - 1; i >= rows.Fixed; i--)
            {
                if (rows[i].IsNode && rows[i].Level < Level)
                    return rows[i].Node;
            }
            return null;
        }

        public bool Move(NodeMoveEnum move)
        {
            return Move(move, null);
        }

        // ChildOf puts the node and its subtree first under the given node; Last puts them after
        // the last of their siblings.
        public bool Move(NodeMoveEnum move, Node target)
        {
            List<Row> rows = Row.Grid.Rows.ToList();
            int start = rows.IndexOf(Row);
            int end = SubtreeEnd(rows, start);
            List<Row> block = rows.GetRange(start, end - start);
            rows.RemoveRange(start, end - start);
            int shift = 0;
            int at;
            // Only ChildOf is told apart in this stub. Every other NodeMoveEnum value takes the
            // Last path, putting the node after its last sibling with its level unchanged, whereas
            // C1FlexGrid also moves nodes up, down, in, out or first as the value asks.
            if (move == NodeMoveEnum.ChildOf)
            {
                shift = target.Level + 1 - Level;
                at = rows.IndexOf(target.Row) + 1;
            }
            else
            {
                at = start;
                while (at < rows.Count && rows[at].Level >= Level)
                    at++;
            }
            foreach (Row row in block)
                row.Level += shift;
            rows.InsertRange(at, block);
            Row.Grid.Rows.Reorder(rows);
            return true;
        }

        internal static int SubtreeEnd(List<Row> rows, int start)
        {
            int end = start + 1;
            while (end < rows.Count && rows[end].Level > rows[start].Level)
                end++;
            return end;
        }
    }

    public class GridTree
    {
        private readonly C1FlexGrid myGrid;

        internal GridTree(C1FlexGrid grid)
        {
            myGrid = grid;
        }

        public int Column { get; set; }
        public TreeStyleFlags Style { get; set; }

        // Opens the nodes above the level and closes those at it and below.
        public void Show(int level)
        {
            foreach (Row row in myGrid.Rows)
                row.Collapsed = row.IsNode && row.Level >= level;
            myGrid.RowsChanged();
        }
    }
}
