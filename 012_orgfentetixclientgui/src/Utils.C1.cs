using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Command;
using C1.Win.C1Input;
using C1.Win.C1List;
using org.fentetix.client.common;

namespace org.fentetix.client.gui
{
    /// <summary>The helpers for the ComponentOne controls: the program's look, filling lists and boxes, anchoring.</summary>
    public static partial class Utils
    {
        #region ComponentOne look
        /// <summary>Gives the combo the program's look (in the colour scheme's colours, if any); a combo without a choice shows no text.</summary>
        public static void SetC1CboLook(C1Combo cbo)
        {
            cbo.ComboStyle = ComboStyleEnum.DropdownCombo;
            cbo.FlatStyle = FlatModeEnum.Standard;
            cbo.EditorBackColor = SystemColors.Window;
            cbo.EditorForeColor = SystemColors.WindowText;
            cbo.MaxDropDownItems = 12;
            if (cbo.SelectedIndex < 0)
            {
                cbo.Text = string.Empty;
            }
            frmFenteTix.InitSingleControl(cbo, false);
        }

        /// <summary>Gives the list the program's look, without column captions.</summary>
        public static void SetC1ListLook(C1List list, SelectionModeEnum selectionMode)
        {
            SetC1ListLook(list, false, selectionMode, ScrollBarStyleEnum.Automatic);
        }

        /// <summary>
        /// Gives the list the program's look: window colours (the colour scheme's, if any), the selection in the highlight colours,
        /// no row lines, column captions if showCaptions, and the selection mode. The vertical scroll
        /// bar shows when the rows need it, whatever the scroll bar style.
        /// </summary>
        public static void SetC1ListLook(C1List list, bool showCaptions, SelectionModeEnum selectionMode, ScrollBarStyleEnum scrollBarStyle = ScrollBarStyleEnum.Automatic)
        {
            list.SelectionMode = selectionMode;
            list.BackgroundColor = SystemColors.Window;
            list.DefaultCellStyle.BackColor = SystemColors.Window;
            list.DefaultCellStyle.ForeColor = SystemColors.WindowText;
            list.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            list.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            list.RowDivider.Style = LineStyleEnum.None;
            list.ScrollBars = ScrollBars.Vertical;
            if (!showCaptions)
            {
                list.ColumnCaptionHeight = 0;
            }
            else if (list.ColumnCaptionHeight == 0)
            {
                list.ColumnCaptionHeight = list.ItemHeight;
            }
            // In the colour scheme's colours, when there is one (a room's user list given its look once shown).
            frmFenteTix.InitSingleControl(list, false);
        }

        /// <summary>Gives the grid the program's look: read only, whole rows selected, no focus rectangle.</summary>
        public static void SetC1GrdLook(C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            grid.AllowEditing = false;
            grid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            grid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
        }
        #endregion

        #region Filling ComponentOne controls
        /// <summary>Lists the items in the combo: their Text shows, their Value is the combo's SelectedValue.</summary>
        public static void PopulateC1Cbo(C1Combo cbo, ListItem[] items)
        {
            cbo.DataSource = null;
            cbo.ClearItems();
            cbo.DisplayMember = "Text";
            cbo.ValueMember = "Value";
            cbo.DataSource = items;
        }

        /// <summary>
        /// Fills the list from an XML file: a row for each element named node, its textName child (or
        /// attribute) in the first column, as wide as the list and in the list's colour, and its
        /// keyName child (or attribute) in the second, hidden one.
        /// A firstItemText that is not empty is a first row with an empty key. A missing file leaves the
        /// list empty.
        /// </summary>
        public static void PopulateC1ListWithXml(C1List list, string xmlPath, string firstItemText, string node, string textName, string keyName)
        {
            list.DataSource = null;
            list.ClearItems();
            list.DataMode = DataModeEnum.AddItem;
            string separator = list.AddItemSeparator.ToString();
            if (!string.IsNullOrEmpty(firstItemText))
            {
                list.AddItem(firstItemText + separator);
            }
            if (System.IO.File.Exists(xmlPath))
            {
                XmlDocument document = new XmlDocument();
                using (System.IO.FileStream stream = System.IO.File.OpenRead(xmlPath))
                {
                    document.Load(stream);
                }
                foreach (XmlElement element in document.GetElementsByTagName(node))
                {
                    list.AddItem(ChildOrAttribute(element, textName) + separator + ChildOrAttribute(element, keyName));
                }
            }
            if (list.ListCount > 0)
            {
                C1DisplayColumn text = list.Splits[0].DisplayColumns[0];
                text.Style.ForeColor = Color.Empty;
                text.Width = list.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 2;
                list.Splits[0].DisplayColumns[1].Visible = false;
            }
            list.ClearSelection();
        }

        /// <summary>
        /// Lists in the combo an item for each element named node of an XML file: its textName child (or
        /// attribute) shows, its keyName child (or attribute) is the value. A firstItemText that is not empty
        /// is a first item with an empty value. A missing file leaves the combo empty.
        /// </summary>
        public static void PopulateC1CboWithXml(C1Combo cbo, string xmlPath, string firstItemText, string node, string textName, string keyName)
        {
            System.Collections.Generic.List<ListItem> items = new System.Collections.Generic.List<ListItem>();
            if (!string.IsNullOrEmpty(firstItemText))
            {
                items.Add(new ListItem(firstItemText, string.Empty));
            }
            if (System.IO.File.Exists(xmlPath))
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlPath);
                foreach (XmlElement element in document.GetElementsByTagName(node))
                {
                    items.Add(new ListItem(ChildOrAttribute(element, textName), ChildOrAttribute(element, keyName)));
                }
            }
            PopulateC1Cbo(cbo, items.ToArray());
        }

        private static string ChildOrAttribute(XmlElement element, string name)
        {
            XmlElement child = element[name];
            return child != null ? child.InnerText : element.GetAttribute(name);
        }

        /// <summary>Puts the value in the box without the given strings (e.g. the separators of a phone number); null empties it.</summary>
        public static void C1TextBox_Set(C1TextBox textBox, string value, params string[] remove)
        {
            if (string.IsNullOrEmpty(value))
            {
                textBox.Value = null;
                return;
            }
            foreach (string part in remove)
            {
                value = value.Replace(part, string.Empty);
            }
            textBox.Value = value;
        }

        /// <summary>Empties the box.</summary>
        public static void C1TextBox_Clear(C1TextBox textBox)
        {
            textBox.Value = null;
        }
        #endregion

        #region Anchoring ComponentOne controls
        /// <summary>Makes the docking tab follow the size of its container on every side.</summary>
        public static void AnchorC1DockingTab(C1DockingTab dockingTab)
        {
            dockingTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }
        #endregion
    }
}
