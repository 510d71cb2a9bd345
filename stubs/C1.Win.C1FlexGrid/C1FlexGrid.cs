// Stand-in for ComponentOne's C1.Win.C1FlexGrid.C1FlexGrid over DataGridView. The grid's rows and
// columns (Rows, Cols) are its own model; the fixed rows show as the column headers (row 0 gives
// the captions) and the other rows as the DataGridView's rows, rebuilt when the model changes
// (after Redraw comes back on when it is off). Cells are painted with their row's style, check,
// image and, in the tree column, the node's indent and open/close box; clicking a box opens or
// closes the node, clicking an editable check or Space on its row toggles it unless ValidateEdit
// refuses (AfterEdit follows either way).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// The stub derives from DataGridView and copies its own row and column model into it, while
    /// ComponentOne's C1FlexGrid draws its cells on a control of its own, so the DataGridView
    /// members inherited here are not members of the real grid.
    /// </summary>
    public class C1FlexGrid : DataGridView
    {
        private const int Indent = 16;
        private bool myRedraw = true;
        private bool myStale;
        private bool myRebuilding;
        private bool myRowsToSize;
        private SelectionModeEnum mySelectionMode;
        private string myColumnInfo;
        private string myStyleInfo;
        private Row myCurrentRow;

        public event EventHandler SelChange;
        public event EventHandler RowColChange;
        public event RowColEventHandler AfterEdit;
        public event ValidateEditEventHandler ValidateEdit;
        public event SortColEventHandler BeforeSort;

        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            Tree = new GridTree(this);
            Styles = new CellStyleCollection();
            Glyphs = new GlyphCollection();
            AllowEditing = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
            MouseRow = -1;
            MouseCol = -1;
            SelectionMode = SelectionModeEnum.Row;
        }

        #region Model

        public new RowCollection Rows { get; private set; }
        public ColumnCollection Cols { get; private set; }
        public GridTree Tree { get; private set; }
        public CellStyleCollection Styles { get; private set; }
        public GlyphCollection Glyphs { get; private set; }
        public bool AllowEditing { get; set; }
        /// <summary>
        /// FocusRect is only kept: cells are painted without their focus part whatever its value,
        /// while ComponentOne's grid draws a focus rectangle unless it is None.
        /// </summary>
        public FocusRectEnum FocusRect { get; set; }

        // "count,fixed,...,Columns:0{Name:"a";Caption:"A";}\t1{...}": the columns' names and captions.
        public string ColumnInfo
        {
            get { return myColumnInfo; }
            // The setter takes only the column count and each column's name, caption and
            // visibility; ComponentOne's ColumnInfo also carries widths, data types and other
            // column settings, which this stub drops.
            set
            {
                myColumnInfo = value;
                if (string.IsNullOrEmpty(value))
                    return;
                int count;
                if (int.TryParse(value.Split(',')[0], out count))
                    Cols.Count = count;
                int start = value.IndexOf("Columns:", StringComparison.Ordinal);
                if (start < 0)
                    return;
                foreach (string item in value.Substring(start + 8).Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int brace = item.IndexOf('{');
                    int index;
                    if (brace < 0 || !int.TryParse(item.Substring(0, brace), out index) || index >= Cols.Count)
                        continue;
                    Cols[index].Name = Setting(item, "Name");
                    Columns[index].Visible = !item.Contains("Visible:False");
                    if (Rows.Fixed > 0)
                        Rows[0].Values[index] = Setting(item, "Caption");
                }
                RowsChanged();
            }
        }

        private static string Setting(string item, string name)
        {
            int start = item.IndexOf(name + ":\"", StringComparison.Ordinal);
            if (start < 0)
                return null;
            start += name.Length + 2;
            return item.Substring(start, item.IndexOf('"', start) - start);
        }

        public string StyleInfo
        {
            get { return myStyleInfo; }
            set
            {
                myStyleInfo = value;
                Styles.Parse(value);
            }
        }

        public object this[int row, int col]
        {
            get
            {
                object value;
                return Rows[row].Values.TryGetValue(col, out value) ? value : null;
            }
            set
            {
                Rows[row].Values[col] = value;
                CellChanged(row, col);
            }
        }

        public object this[int row, string colName]
        {
            get { return this[row, Cols[colName].Index]; }
            set { this[row, Cols[colName].Index] = value; }
        }

        public object GetData(int row, string colName)
        {
            return this[row, colName];
        }

        public void SetData(int row, string colName, object value)
        {
            this[row, colName] = value;
        }

        public CheckEnum GetCellCheck(int row, int col)
        {
            CheckEnum check;
            return Rows[row].Checks.TryGetValue(col, out check) ? check : CheckEnum.None;
        }

        public void SetCellCheck(int row, int col, CheckEnum check)
        {
            Rows[row].Checks[col] = check;
            CellChanged(row, col);
        }

        public void SetCellImage(int row, int col, Image image)
        {
            Rows[row].Images[col] = image;
            CellChanged(row, col);
        }

        internal Image GetCellImage(int row, int col)
        {
            Image image;
            return Rows[row].Images.TryGetValue(col, out image) ? image : null;
        }

        public CellRange GetCellRange(int row, int col)
        {
            return new CellRange(Rows[row], col);
        }

        public Row AddItem(params object[] items)
        {
            if (Cols.Count < items.Length)
                Cols.Count = items.Length;
            Row row = Rows.Add();
            for (int i = 0; i < items.Length; i++)
                row.Values[i] = items[i];
            RowsChanged();
            return row;
        }

        public void RemoveItem(int row)
        {
            Rows.RemoveAt(row);
        }

        // The first row from rowStart on whose cell in the column equals the value.
        public int FindRow(object value, int rowStart, int col, bool wrap)
        {
            for (int i = 0; i < Rows.Count - rowStart; i++)
            {
                int row = rowStart + i;
                if (row >= Rows.Count)
                    break;
                if (Equals(this[row, col], value))
                    return row;
            }
            for (int row = Rows.Fixed; wrap && row < rowStart && row < Rows.Count; row++)
            {
                if (Equals(this[row, col], value))
                    return row;
            }
            return -1;
        }

        // Sorts the rows below the fixed ones by the columns from col1 to col2.
        public void Sort(SortFlags order, int col1, int col2)
        {
            List<Row> rows = Rows.ToList();
            List<Row> body = rows.Skip(Rows.Fixed).ToList();
            Comparison<Row> compare = (a, b) =>
            {
                for (int col = col1; col <= col2; col++)
                {
                    int result = Comparer<object>.Default.Compare(Sortable(a, col), Sortable(b, col));
                    if (result != 0)
                        return order == SortFlags.Descending ? -result : result;
                }
                return 0;
            };
            body = body.OrderBy(r => r, Comparer<Row>.Create(compare)).ToList();
            Rows.Reorder(rows.Take(Rows.Fixed).Concat(body).ToList());
        }

        private static object Sortable(Row row, int col)
        {
            object value;
            row.Values.TryGetValue(col, out value);
            return value is IComparable ? value : Convert.ToString(value);
        }

        #endregion

        #region View

        public bool Redraw
        {
            get { return myRedraw; }
            set
            {
                myRedraw = value;
                if (value && myStale)
                    Rebuild();
            }
        }

        public bool ExtendLastCol
        {
            get { return Columns.Count > 0 && Columns[Columns.Count - 1].AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill; }
            set
            {
                for (int i = 0; i < Columns.Count; i++)
                    Columns[i].AutoSizeMode = value && i == Columns.Count - 1
                        ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
            }
        }

        public new SelectionModeEnum SelectionMode
        {
            get { return mySelectionMode; }
            set
            {
                mySelectionMode = value;
                base.SelectionMode = value == SelectionModeEnum.Row
                    ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            }
        }

        internal void ColsChanged()
        {
            bool extend = ExtendLastCol;
            while (Columns.Count > Cols.Count)
                Columns.RemoveAt(Columns.Count - 1);
            while (Columns.Count < Cols.Count)
                Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.Programmatic });
            ExtendLastCol = extend;
            RowsChanged();
        }

        internal void RowsChanged()
        {
            myStale = true;
            if (myRedraw)
                Rebuild();
        }

        private void CellChanged(int row, int col)
        {
            if (myStale || !myRedraw)
            {
                myStale = true;
                return;
            }
            if (row < Rows.Fixed)
                Columns[col].HeaderText = Convert.ToString(this[row, col]);
            else if (col < Columns.Count)
                base.Rows[row - Rows.Fixed].Cells[col].Value = this[row, col];
            Invalidate();
        }

        // Shows the model: the first fixed row as headers, the other rows below, the rows under
        // closed nodes hidden; the current row stays current, the row picked last wherever it is
        // now (sorted) or one just like it (the grid filled again), else the row at its place.
        private void Rebuild()
        {
            myStale = false;
            myRebuilding = true;
            try
            {
                int current = Row;
                if (Columns.Count != Cols.Count)
                    ColsChanged();
                base.Rows.Clear();
                ColumnHeadersVisible = Rows.Fixed > 0;
                for (int col = 0; col < Columns.Count; col++)
                    Columns[col].HeaderText = Rows.Fixed > 0 ? Convert.ToString(this[0, col]) : "";
                int closedLevel = int.MaxValue;
                for (int i = Rows.Fixed; i < Rows.Count; i++)
                {
                    Row row = Rows[i];
                    object[] values = new object[Columns.Count];
                    for (int col = 0; col < values.Length; col++)
                        values[col] = this[i, col];
                    DataGridViewRow view = base.Rows[base.Rows.Add(values)];
                    if (row.Level <= closedLevel)
                        closedLevel = int.MaxValue;
                    view.Visible = row.Level <= closedLevel;
                    if (view.Visible && row.IsNode && row.Collapsed)
                        closedLevel = row.Level;
                }
                Row picked = myCurrentRow == null ? null : Rows.Skip(Rows.Fixed).OrderBy(r => r != myCurrentRow)
                    .FirstOrDefault(r => r.Values.Count == myCurrentRow.Values.Count && !r.Values.Except(myCurrentRow.Values).Any());
                if (picked != null)
                {
                    Row = picked.Index;
                    myCurrentRow = picked;
                }
                else if (current >= Rows.Fixed && current < Rows.Count)
                    Row = current;
            }
            finally
            {
                myRebuilding = false;
            }
            if (myRowsToSize)
                AutoSizeRows();
            Invalidate();
        }

        public void AutoSizeCols()
        {
            AutoSizeCols(0, Cols.Count - 1, 0);
        }

        public void AutoSizeCols(int extraSpace)
        {
            AutoSizeCols(0, Cols.Count - 1, extraSpace);
        }

        public void AutoSizeCols(int col1, int col2, int extraSpace)
        {
            for (int col = col1; col <= col2 && col < Columns.Count; col++)
            {
                AutoResizeColumn(col, DataGridViewAutoSizeColumnMode.AllCells);
                Columns[col].Width += extraSpace + ContentOffset(col);
            }
        }

        public void AutoSizeCol(int col)
        {
            AutoSizeCols(col, col, 0);
        }

        // A row is as high as its tallest text, word-wrapped as OnCellPainting draws it (while Redraw is off, once it is on).
        public void AutoSizeRows()
        {
            myRowsToSize = myStale;
            if (myStale)
                return;
            AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
            if (!Styles.Normal.WordWrap)
                return;
            for (int i = 0; i < base.Rows.Count; i++)
                for (int col = 0; col < Columns.Count; col++)
                    if (Columns[col].Visible)
                        base.Rows[i].Height = Math.Max(base.Rows[i].Height, TextRenderer.MeasureText(Convert.ToString(this[i + Rows.Fixed, col]),
                            Styles.Normal.Font ?? Font, new Size(Columns[col].Width, int.MaxValue), TextFormatFlags.WordBreak).Height + 4);
        }

        // The room checks and the tree take before a column's text.
        private int ContentOffset(int col)
        {
            int offset = 0;
            foreach (Row row in Rows.Skip(Rows.Fixed))
            {
                int room = (col == Tree.Column && row.IsNode ? (row.Level + 1) * Indent : 0)
                    + (GetCellCheck(row.Index, col) != CheckEnum.None ? GlyphCollection.CheckSize + 4 : 0);
                offset = Math.Max(offset, room);
            }
            return offset;
        }

        #endregion

        #region Selection and mouse

        public int Row
        {
            get { return CurrentCellAddress.Y < 0 ? -1 : CurrentCellAddress.Y + Rows.Fixed; }
            set { Select(value, Math.Max(Col, 0)); }
        }

        /// <summary>
        /// Col has only a getter here; ComponentOne's Col can also be set to move the cursor.
        /// </summary>
        public int Col
        {
            get { return CurrentCellAddress.X; }
        }

        /// <summary>
        /// RowSel and ColSel just repeat Row and Col, so the selection is never a range, unlike
        /// ComponentOne's grid, where they mark the far corner of an extended selection.
        /// </summary>
        public int RowSel
        {
            get { return Row; }
        }

        public int ColSel
        {
            get { return Col; }
        }

        public int MouseRow { get; private set; }
        public int MouseCol { get; private set; }

        public void Select(int row, int col)
        {
            Select(row, col, false);
        }

        public void Select(int row, int col, bool show)
        {
            int index = row - Rows.Fixed;
            if (index < 0 || index >= base.Rows.Count || col < 0 || col >= Columns.Count || !base.Rows[index].Visible)
            {
                ClearSelection();
                CurrentCell = null;
                return;
            }
            CurrentCell = base.Rows[index].Cells[col];
            if (show)
                FirstDisplayedScrollingRowIndex = index;
        }

        // Where the mouse is now, in the grid's rows and columns.
        public C1.Win.C1FlexGrid.HitTestInfo HitTest()
        {
            Point point = PointToClient(MousePosition);
            DataGridView.HitTestInfo hit = HitTest(point.X, point.Y);
            return new C1.Win.C1FlexGrid.HitTestInfo(ModelRow(hit), hit.ColumnIndex, point.X, point.Y);
        }

        private int ModelRow(DataGridView.HitTestInfo hit)
        {
            if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                return 0;
            return hit.RowIndex < 0 ? -1 : hit.RowIndex + Rows.Fixed;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = HitTest(e.X, e.Y);
            MouseRow = ModelRow(hit);
            MouseCol = hit.ColumnIndex;
            base.OnMouseMove(e);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (myRebuilding)
                return;
            myCurrentRow = Row >= Rows.Fixed && Row < Rows.Count ? Rows[Row] : null;
            if (RowColChange != null)
                RowColChange(this, EventArgs.Empty);
        }

        private bool myDisposing;

        protected override void Dispose(bool disposing)
        {
            myDisposing = true;
            base.Dispose(disposing);
        }

        // The selection the grid clears while it is disposed is no user's change.
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!myRebuilding && !myDisposing && SelChange != null)
                SelChange(this, EventArgs.Empty);
        }

        // A click on a node's box opens or closes it; a click on an editable check toggles it.
        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            int row = e.RowIndex + Rows.Fixed;
            Row model = Rows[row];
            int x = e.X;
            if (e.ColumnIndex == Tree.Column && model.IsNode)
            {
                if (x < (model.Level + 1) * Indent && model.Node.Children > 0)
                {
                    model.Collapsed = !model.Collapsed;
                    RowsChanged();
                    return;
                }
                x -= (model.Level + 1) * Indent;
            }
            if (x <= GlyphCollection.CheckSize + 4)
                ToggleCheck(row, e.ColumnIndex);
        }

        // Space toggles the current row's check (in the current column, else its first check).
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && Row >= Rows.Fixed)
            {
                int col = GetCellCheck(Row, Col) != CheckEnum.None ? Col
                    : Enumerable.Range(0, Cols.Count).FirstOrDefault(c => GetCellCheck(Row, c) != CheckEnum.None);
                ToggleCheck(Row, col);
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        // An editable check is toggled unless ValidateEdit refuses; the edit ends (AfterEdit) either way.
        private void ToggleCheck(int row, int col)
        {
            CheckEnum check = GetCellCheck(row, col);
            if (check == CheckEnum.None || !AllowEditing || !Rows[row].AllowEditing || !Cols[col].AllowEditing)
                return;
            ValidateEditEventArgs args = new ValidateEditEventArgs(row, col,
                check == CheckEnum.Checked ? CheckEnum.Unchecked : CheckEnum.Checked);
            if (ValidateEdit != null)
                ValidateEdit(this, args);
            if (!args.Cancel)
                SetCellCheck(row, col, args.Checkbox);
            if (AfterEdit != null)
                AfterEdit(this, new RowColEventArgs(row, col));
        }

        /// <summary>
        /// Every header click sorts that column, switching between ascending and descending;
        /// SortColEventArgs here has no Cancel, so a BeforeSort handler cannot stop or replace the
        /// sort as it can in ComponentOne's grid.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            SortColEventArgs args = new SortColEventArgs(e.ColumnIndex);
            if (BeforeSort != null)
                BeforeSort(this, args);
            Column column = Cols[e.ColumnIndex];
            column.Sort = column.Sort == SortFlags.Ascending ? SortFlags.Descending : SortFlags.Ascending;
            Sort(column.Sort, e.ColumnIndex, e.ColumnIndex);
        }

        #endregion

        #region Painting

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Handled || myStale)
                return;
            int row = e.RowIndex + Rows.Fixed;
            Row model = Rows[row];
            CellStyle normal = Styles.Normal;
            CellStyle own = model.OwnStyle;
            Color back = Pick(own != null ? own.BackColor : Color.Empty,
                model.Style != null ? model.Style.BackColor : Color.Empty, normal.BackColor);
            if (!back.IsEmpty)
                e.CellStyle.BackColor = back;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            DataGridViewPaintParts parts = DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground;
            if (normal.Border.Style != BorderStyleEnum.None)
                parts |= DataGridViewPaintParts.Border;
            e.Paint(e.ClipBounds, parts);
            Rectangle bounds = Rectangle.Inflate(e.CellBounds, -2, 0);
            if (e.ColumnIndex == Tree.Column && model.IsNode)
            {
                if (model.Node.Children > 0)
                    DrawNodeBox(e.Graphics, new Rectangle(bounds.Left + model.Level * Indent + 3, bounds.Top + (bounds.Height - 9) / 2, 9, 9), model.Collapsed);
                bounds = Shrink(bounds, (model.Level + 1) * Indent);
            }
            CheckEnum check = GetCellCheck(row, e.ColumnIndex);
            if (check != CheckEnum.None)
            {
                ControlPaint.DrawCheckBox(e.Graphics, bounds.Left, bounds.Top + (bounds.Height - GlyphCollection.CheckSize) / 2,
                    GlyphCollection.CheckSize, GlyphCollection.CheckSize, check == CheckEnum.Checked ? ButtonState.Checked : ButtonState.Normal);
                bounds = Shrink(bounds, GlyphCollection.CheckSize + 4);
            }
            Image image = GetCellImage(row, e.ColumnIndex);
            if (image != null)
            {
                e.Graphics.DrawImage(image, bounds.Left, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                bounds = Shrink(bounds, image.Width + 2);
            }
            Color fore = selected ? e.CellStyle.SelectionForeColor
                : Pick(own != null ? own.ForeColor : Color.Empty, model.Style != null ? model.Style.ForeColor : Color.Empty,
                    Pick(normal.ForeColor, e.CellStyle.ForeColor, Color.Empty));
            Font font = (own != null ? own.Font : null) ?? (model.Style != null ? model.Style.Font : null) ?? normal.Font ?? e.CellStyle.Font;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                | (normal.WordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(this[row, e.ColumnIndex]), font, bounds, fore, flags);
            e.Handled = true;
        }

        private static Color Pick(Color first, Color second, Color third)
        {
            return !first.IsEmpty ? first : !second.IsEmpty ? second : third;
        }

        private static Rectangle Shrink(Rectangle bounds, int left)
        {
            return new Rectangle(bounds.Left + left, bounds.Top, Math.Max(0, bounds.Width - left), bounds.Height);
        }

        private static void DrawNodeBox(Graphics g, Rectangle box, bool closed)
        {
            g.FillRectangle(SystemBrushes.Window, box);
            g.DrawRectangle(SystemPens.ControlDark, box);
            int middle = box.Top + box.Height / 2;
            g.DrawLine(SystemPens.ControlText, box.Left + 2, middle, box.Right - 2, middle);
            if (closed)
                g.DrawLine(SystemPens.ControlText, box.Left + box.Width / 2, box.Top + 2, box.Left + box.Width / 2, box.Bottom - 2);
        }

        #endregion
    }
}
