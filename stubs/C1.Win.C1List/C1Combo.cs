// Stand-in for ComponentOne's C1.Win.C1List.C1Combo: a ComboBox over a data source or items whose
// SelectedValue is the ValueMember of the selected item, or the item itself without one, and is
// chosen by value (or the value's text, e.g. the number 4 for "4"), by item or by text; filled from
// a data source, it has no choice until one is made; ReadOnly keeps the user from changing the choice.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public class C1Combo : ComboBox, ISupportInitialize
    {
        private ComboStyleEnum myComboStyle;
        private FlatModeEnum myFlatStyle;
        private int myIndexBeforeDropDown = -1;

        public C1Combo()
        {
            RowDivider = new GridLines(null);
            Images = new List<Image>();
            AddItemSeparator = ';';
        }

        public char AddItemSeparator { get; set; }
        /// <summary>
        /// Caption, row styles, heights, images and dividers are only stored here, and the
        /// drop-down draws as a plain ComboBox list, while C1Combo draws them in its grid.
        /// </summary>
        public string Caption { get; set; }
        public int CaptionHeight { get; set; }
        public Style CaptionStyle { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public int ContentHeight { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public int EditorHeight { get; set; }
        public Style EvenRowStyle { get; set; }
        public Style FooterStyle { get; set; }
        public int GapHeight { get; set; }
        public Style HeadingStyle { get; set; }
        public Style HighLightRowStyle { get; set; }
        public List<Image> Images { get; private set; }
        // Kept as set: the drop-down's rows stay as high as the font (Mono draws no text in a lower row).
        public new int ItemHeight { get; set; }
        public long MatchEntryTimeout { get; set; }
        public Style OddRowStyle { get; set; }
        public bool PartialRightColumn { get; set; }
        public string PropBag { get; set; }
        public bool ReadOnly { get; set; }
        public GridLines RowDivider { get; private set; }
        public Color RowSubDividerColor { get; set; }
        public Style SelectedStyle { get; set; }
        public Style Style { get; set; }

        // The edit part's look is the combo's own.
        public Color EditorBackColor { get { return BackColor; } set { BackColor = value; } }

        public Font EditorFont { get { return Font; } set { Font = value; } }

        public Color EditorForeColor { get { return ForeColor; } set { ForeColor = value; } }

        public Cursor MouseCursor { get { return Cursor; } set { Cursor = value; } }

        public new FlatModeEnum FlatStyle
        {
            get { return myFlatStyle; }
            set
            {
                myFlatStyle = value;
                // The mode is only kept and the control always draws with the standard look, where
                // C1Combo draws flat or 3D as set.
                base.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            }
        }

        public ComboStyleEnum ComboStyle
        {
            get { return myComboStyle; }
            set
            {
                myComboStyle = value;
                // The style is only kept and the text stays editable, whereas C1Combo's
                // DropdownList style keeps the user from typing.
                DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        public int ListCount
        {
            get { return Items.Count; }
        }

        public new object SelectedValue
        {
            get { return SelectedIndex < 0 ? null : FilterItemOnProperty(Items[SelectedIndex], ValueMember); }
            set { SelectedIndex = IndexOfValue(value); }
        }

        /// <summary>The edit text; an empty text leaves no item selected.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (string.IsNullOrEmpty(value) && SelectedIndex >= 0)
                    SelectedIndex = -1;
                base.Text = value;
            }
        }

        // The selected item's text, or the edit text when nothing is selected.
        public new string SelectedText
        {
            get { return SelectedIndex < 0 ? Text : GetItemText(Items[SelectedIndex]); }
            set
            {
                int index = FindStringExact(value);
                if (index >= 0)
                    SelectedIndex = index;
                else
                    Text = value;
            }
        }

        // ComponentOne's combo fills from its data source on a page not shown yet too, and picks
        // none of its rows until the user or the code picks one.
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                if (value != null && BindingContext == null)
                    BindingContext = new BindingContext();
                base.DataSource = value;
                SelectedIndex = -1;
            }
        }

        public void ClearItems()
        {
            if (DataSource != null)
                DataSource = null;
            Items.Clear();
        }

        private int IndexOfValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return -1;
            for (int i = 0; i < Items.Count; i++)
            {
                object item = Items[i];
                if (Equals(FilterItemOnProperty(item, ValueMember), value) || Equals(item, value)
                    || Convert.ToString(FilterItemOnProperty(item, ValueMember)) == value.ToString()
                    || GetItemText(item) == value.ToString())
                    return i;
            }
            return -1;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ReadOnly && e.KeyCode != Keys.Tab)
            {
                // Mono's ComboBox moves the choice in its own KeyDown handler, which a handled key still reaches.
                e.SuppressKeyPress = e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (CharacterCasing == CharacterCasing.Upper)
                e.KeyChar = char.ToUpper(e.KeyChar);
            else if (CharacterCasing == CharacterCasing.Lower)
                e.KeyChar = char.ToLower(e.KeyChar);
            base.OnKeyPress(e);
            // Enter ends a pick in the list; Mono's edit box would take it as typing and unselect the item.
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        protected override void OnDropDown(EventArgs e)
        {
            myIndexBeforeDropDown = SelectedIndex;
            base.OnDropDown(e);
        }

        /// <summary>Raised when the drop-down closes.</summary>
        public event EventHandler Close;

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            Close?.Invoke(this, e);
        }

        // A choice made in the drop-down of a read-only combo is undone.
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (ReadOnly)
            {
                SelectedIndex = myIndexBeforeDropDown;
                return;
            }
            base.OnSelectionChangeCommitted(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
