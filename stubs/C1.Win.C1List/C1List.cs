// Stand-in for ComponentOne's C1.Win.C1List.C1List: a multi-column list over DataGridView. Rows
// come from AddItem strings split at AddItemSeparator (columns are made as rows need them and
// inserts keep the order of the last Sort), or from a bound list of objects whose properties are
// the columns. Cells are painted with the styles FetchCellStyle and FetchRowStyle give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public class C1List : DataGridView
    {
        private object myDataSource;
        private SelectionModeEnum mySelectionMode;
        private bool myAllowSort = true;
        private int mySortCol = -1;
        private SortDirEnum mySortDir;
        private int myCurrentRow = -1;
        private List<int> mySelection = new List<int>();
        private bool myRestoring;
        private bool myRowChangePending;

        public event FetchCellStyleEventHandler FetchCellStyle;
        public event FetchRowStyleEventHandler FetchRowStyle;
        public event CancelEventHandler SelChange;
        public event EventHandler RowChange;
        public event EventHandler SelectedValueChanged;

        public C1List()
        {
            Splits = new SplitCollection(this);
            Columns = new C1DataColumnCollection(this);
            RowDivider = new GridLines(this);
            Images = new List<Image>();
            AddItemSeparator = ';';
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoGenerateColumns = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            MultiSelect = false;
            base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
        }

        #region Columns and settings

        public SplitCollection Splits { get; private set; }
        public new C1DataColumnCollection Columns { get; private set; }
        public GridLines RowDivider { get; private set; }
        public List<Image> Images { get; private set; }
        public char AddItemSeparator { get; set; }
        public DataModeEnum DataMode { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public int DefColWidth { get; set; }
        /// <summary>
        /// ExtendRightColumn is only stored here, so the rightmost column keeps its width; C1List
        /// stretches that column to fill the free space on its right when this is set.
        /// </summary>
        public bool ExtendRightColumn { get; set; }
        public bool PartialRightColumn { get; set; }
        public bool AllowColSelect { get; set; }
        public bool ScrollTips { get; set; }
        /// <summary>
        /// Caption is only stored and no caption bar is drawn above the column headers, whereas
        /// C1List shows a caption bar holding this text when it is not empty.
        /// </summary>
        public string Caption { get; set; }
        public int CaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public long MatchEntryTimeout { get; set; }
        public Color RowSubDividerColor { get; set; }
        /// <summary>
        /// PropBag is only kept as a string: the layout it holds is never read back, while C1List
        /// restores its splits, columns and styles from it.
        /// </summary>
        public string PropBag { get; set; }
        public Style Style { get; set; }
        public Style CaptionStyle { get; set; }
        public Style HeadingStyle { get; set; }
        public Style FooterStyle { get; set; }
        /// <summary>
        /// EvenRowStyle and OddRowStyle, like the other Style properties here, are only stored:
        /// OnCellPainting takes its colours from the grid's cell style and the column's style, not
        /// from these. C1List paints alternating rows, the caption, headings and footers with them.
        /// </summary>
        public Style EvenRowStyle { get; set; }
        public Style OddRowStyle { get; set; }
        public Style SelectedStyle { get; set; }
        public Style HighLightRowStyle { get; set; }

        public bool AllowColMove { get { return AllowUserToOrderColumns; } set { AllowUserToOrderColumns = value; } }

        public bool AllowSort
        {
            get { return myAllowSort; }
            set
            {
                myAllowSort = value;
                foreach (DataGridViewColumn column in base.Columns)
                    column.SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        public Color DeadAreaBackColor
        {
            get { return BackgroundColor; }
            set
            {
                if (!value.IsEmpty)
                    BackgroundColor = value;
            }
        }

        public int ColumnCaptionHeight
        {
            get { return ColumnHeadersVisible ? ColumnHeadersHeight : 0; }
            set
            {
                ColumnHeadersVisible = value > 0;
                if (value < 4)
                    return;
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                ColumnHeadersHeight = value;
            }
        }

        public int ItemHeight
        {
            get { return RowTemplate.Height; }
            set
            {
                RowTemplate.Height = value;
                foreach (DataGridViewRow row in Rows)
                    row.Height = value;
            }
        }

        public ScrollBar VScrollBar
        {
            get { return VerticalScrollBar; }
        }

        internal C1DisplayColumn ColumnAt(int index)
        {
            EnsureColumns(index + 1);
            return (C1DisplayColumn)base.Columns[index].Tag;
        }

        private void EnsureColumns(int count)
        {
            while (base.Columns.Count < count)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.SortMode = myAllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                if (DefColWidth > 0)
                    column.Width = DefColWidth;
                column.Tag = new C1DisplayColumn(this, column);
                base.Columns.Add(column);
            }
        }

        #endregion

        #region Rows

        public int ListCount
        {
            get { return Rows.Count; }
        }

        // Binds the list's objects: one row each, one column for each of their properties; only
        // the DisplayMember column shows when there is one.
        public new object DataSource
        {
            get { return myDataSource; }
            set
            {
                myDataSource = value;
                Rows.Clear();
                // Only an IList is bound, and its columns come from the properties of its first
                // item. Any other source, such as a DataTable, which is an IListSource and not an
                // IList, leaves the list empty; C1List binds data tables and other IListSource
                // objects as well.
                IList items = value as IList;
                if (items == null || items.Count == 0)
                    return;
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(items[0]);
                EnsureColumns(properties.Count);
                for (int i = 0; i < base.Columns.Count; i++)
                {
                    base.Columns[i].Visible = i < properties.Count
                        && (string.IsNullOrEmpty(DisplayMember) || properties[i].Name == DisplayMember);
                    if (i < properties.Count)
                        base.Columns[i].HeaderText = properties[i].Name;
                }
                bool hadCurrentRow = CurrentCell != null;
                foreach (object item in items)
                {
                    object[] values = new object[properties.Count];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = properties[i].GetValue(item);
                    Rows[Rows.Add(values)].Tag = item;
                }
                KeepWithoutCurrentRow(hadCurrentRow);
            }
        }

        public void AddItem(string item)
        {
            string[] fields = item.Split(AddItemSeparator);
            EnsureColumns(fields.Length);
            int index = Rows.Count;
            if (mySortCol >= 0)
            {
                string key = mySortCol < fields.Length ? fields[mySortCol] : "";
                index = 0;
                while (index < Rows.Count && Compare(GetItemText(index, mySortCol), key) <= 0)
                    index++;
            }
            bool hadCurrentRow = CurrentCell != null;
            Rows.Insert(index, fields);
            KeepWithoutCurrentRow(hadCurrentRow);
        }

        // Rows added to a list without a current row leave it so, unselected (the grid would make
        // the first one current): the user's click picks the current row.
        private void KeepWithoutCurrentRow(bool hadCurrentRow)
        {
            if (!hadCurrentRow && CurrentCell != null)
            {
                CurrentCell = null;
                ClearSelection();
            }
        }

        public void SetAddItemData(int row, int col, string text)
        {
            EnsureColumns(col + 1);
            Rows[row].Cells[col].Value = text;
        }

        public string GetItemText(int row, int col)
        {
            if (col >= base.Columns.Count || row >= Rows.Count)
                return "";
            object value = Rows[row].Cells[col].Value;
            return value == null ? "" : value.ToString();
        }

        public void RemoveItem(int index)
        {
            Rows.RemoveAt(index);
        }

        public void ClearItems()
        {
            Rows.Clear();
        }

        // Sorts the rows by a column; the rows added afterwards are put in that order too.
        public void Sort(int col, SortDirEnum direction)
        {
            mySortCol = col;
            mySortDir = direction;
            List<KeyValuePair<object[], object>> rows = new List<KeyValuePair<object[], object>>();
            foreach (DataGridViewRow row in Rows)
                rows.Add(new KeyValuePair<object[], object>(row.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray(), row.Tag));
            rows = rows.OrderBy(r => col < r.Key.Length ? Convert.ToString(r.Key[col]) : "",
                Comparer<string>.Create(Compare)).ToList();
            Rows.Clear();
            foreach (KeyValuePair<object[], object> row in rows)
                Rows[Rows.Add(row.Key)].Tag = row.Value;
        }

        private int Compare(string a, string b)
        {
            int order = string.Compare(a, b, StringComparison.CurrentCulture);
            return mySortDir == SortDirEnum.Descending ? -order : order;
        }

        #endregion

        #region Selection

        public new SelectionModeEnum SelectionMode
        {
            get { return mySelectionMode; }
            set
            {
                mySelectionMode = value;
                MultiSelect = value != SelectionModeEnum.Single;
            }
        }

        public int Row
        {
            get { return CurrentCellAddress.Y; }
        }

        public int Col
        {
            get { return CurrentCellAddress.X; }
        }

        public int SelectedIndex
        {
            get { return CurrentCellAddress.Y; }
            set
            {
                ClearSelection();
                if (value < 0 || value >= Rows.Count)
                {
                    CurrentCell = null;
                    return;
                }
                DataGridViewCell cell = Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null)
                    CurrentCell = cell;
                Rows[value].Selected = true;
            }
        }

        public SelectedRowCollection SelectedIndices
        {
            get { return new SelectedRowCollection(this); }
        }

        // The current row's ValueMember value, or its bound object, or its first column's text.
        public object SelectedValue
        {
            get
            {
                int row = SelectedIndex;
                if (row < 0)
                    return null;
                object item = Rows[row].Tag;
                if (item == null)
                    return GetItemText(row, 0);
                if (string.IsNullOrEmpty(ValueMember))
                    return item;
                return TypeDescriptor.GetProperties(item)[ValueMember].GetValue(item);
            }
        }

        public string SelectedText
        {
            get
            {
                int row = SelectedIndex;
                if (row < 0)
                    return "";
                object item = Rows[row].Tag;
                if (item == null || string.IsNullOrEmpty(DisplayMember))
                    return GetItemText(row, 0);
                return Convert.ToString(TypeDescriptor.GetProperties(item)[DisplayMember].GetValue(item));
            }
        }

        public bool CellContaining(int x, int y, out int row, out int col)
        {
            HitTestInfo hit = HitTest(x, y);
            row = hit.RowIndex;
            col = hit.ColumnIndex;
            return hit.Type == DataGridViewHitTestType.Cell;
        }

        // RowChange comes once the new current row is selected, so that its handlers see the selection.
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (CurrentCellAddress.Y == myCurrentRow)
                return;
            myCurrentRow = CurrentCellAddress.Y;
            myRowChangePending = myCurrentRow >= 0 && !Rows[myCurrentRow].Selected;
            if (!myRowChangePending)
                OnRowChange();
        }

        private void OnRowChange()
        {
            if (RowChange != null)
                RowChange(this, EventArgs.Empty);
            // Only a bound list has a selected value to change; AddItem rows have none.
            if (SelectedValueChanged != null && myDataSource != null)
                SelectedValueChanged(this, EventArgs.Empty);
        }

        // SelChange can refuse a new selection: the former one comes back.
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (myRestoring)
                return;
            CancelEventArgs args = new CancelEventArgs();
            if (SelChange != null)
                SelChange(this, args);
            if (!args.Cancel)
            {
                mySelection = SelectedIndices.ToList();
                if (myRowChangePending)
                {
                    myRowChangePending = false;
                    OnRowChange();
                }
                return;
            }
            myRestoring = true;
            ClearSelection();
            foreach (int index in mySelection.Where(i => i < Rows.Count))
                Rows[index].Selected = true;
            myRestoring = false;
        }

        #endregion

        #region Painting

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Handled)
                return;
            C1DisplayColumn column = ColumnAt(e.ColumnIndex);
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            // The style starts in the cell's colours, the selected rows' in the selection colours (the grid's
            // own background painting may not show them), so that a handler can hide a text in the back colour.
            Style style = new Style { Owner = this, Font = column.Style.Font,
                ForeColor = selected ? e.CellStyle.SelectionForeColor : column.Style.ForeColor.IsEmpty ? e.CellStyle.ForeColor : column.Style.ForeColor,
                BackColor = selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor };
            if (FetchRowStyle != null)
                FetchRowStyle(this, new FetchRowStyleEventArgs(style));
            if (column.FetchStyle && FetchCellStyle != null)
                FetchCellStyle(this, new FetchCellStyleEventArgs(e.RowIndex, e.ColumnIndex, style));
            using (Brush back = new SolidBrush(style.BackColor))
                e.Graphics.FillRectangle(back, e.CellBounds);
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
            Rectangle bounds = Rectangle.Inflate(e.CellBounds, -2, 0);
            Image image = style.ForegroundImage;
            bool pictureOnly = style.ForeGroundPicturePosition == ForeGroundPicturePositionEnum.PictureOnly;
            if (image != null)
            {
                int x = pictureOnly && style.HorizontalAlignment == AlignHorzEnum.Center
                    ? bounds.Left + (bounds.Width - image.Width) / 2 : bounds.Left;
                e.Graphics.DrawImage(image, x, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                bounds = new Rectangle(bounds.Left + image.Width + 2, bounds.Top, bounds.Width - image.Width - 2, bounds.Height);
            }
            if (!pictureOnly)
            {
                TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis
                    | TextFormatFlags.VerticalCenter
                    | (style.HorizontalAlignment == AlignHorzEnum.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), style.Font, bounds, style.ForeColor, flags);
            }
            e.Handled = true;
        }

        #endregion
    }

    public class SelectedRowCollection : IEnumerable<int>
    {
        private readonly C1List myList;

        internal SelectedRowCollection(C1List list)
        {
            myList = list;
        }

        public int Count
        {
            get { return myList.SelectedRows.Count; }
        }

        public void Clear()
        {
            myList.ClearSelection();
        }

        public IEnumerator<int> GetEnumerator()
        {
            return myList.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
