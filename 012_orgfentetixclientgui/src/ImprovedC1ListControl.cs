using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// A C1List whose rows are kept by key: the key is the row's first column (usually hidden), and
    /// each row carries an object of its own. With EnableToolTip, a cell whose text does not fit
    /// shows it in a tool tip.
    /// </summary>
    public class ImprovedC1ListControl : C1.Win.C1List.C1List
    {
        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const int KEY_COLUMN = 0;

        private Hashtable myItemsData = new Hashtable();
        private bool myEnableToolTip = false;
        private ToolTip myToolTip;
        private int myLastMouseRow = -1;
        private int myLastMouseCol = -1;
        #endregion

        #region Constructor
        public ImprovedC1ListControl()
        {
            myToolTip = new ToolTip();
            this.MouseMove += new MouseEventHandler(ImprovedC1ListControl_MouseMove);
        }
        #endregion

        #region Public Interface
        /// <summary>Shows the whole text of a cell that does not fit in a tool tip.</summary>
        public bool EnableToolTip
        {
            get { return myEnableToolTip; }
            set
            {
                myEnableToolTip = value;
                if (!value)
                {
                    myToolTip.SetToolTip(this, string.Empty);
                }
            }
        }

        /// <summary>Adds a row: the key, then the columns' texts; the data goes with the row. A row of the same key changes in place.</summary>
        public void AddItem(string key, string[] columns, object data)
        {
            if (ChangedOnOwnThread(() => AddItem(key, columns, data)))
            {
                return;
            }
            string[] fields = new string[columns.Length + 1];
            fields[KEY_COLUMN] = key;
            columns.CopyTo(fields, 1);
            int index = IndexOfKey(key);
            if (index >= 0)
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    SetAddItemData(index, i, fields[i]);
                }
            }
            else
            {
                AddItem(string.Join(AddItemSeparator.ToString(), fields));
            }
            myItemsData[key] = data;
        }

        /// <summary>Whether a row has this key.</summary>
        public bool ContainsItem(string key)
        {
            return IndexOfKey(key) >= 0;
        }

        /// <summary>Removes the row with this key, if there is one.</summary>
        public void RemoveItem(string key)
        {
            if (ChangedOnOwnThread(() => RemoveItem(key)))
            {
                return;
            }
            int index = IndexOfKey(key);
            if (index >= 0)
            {
                RemoveItem(index);
            }
            myItemsData.Remove(key);
        }

        /// <summary>The keys of the rows, in their order.</summary>
        public string[] GetKeys()
        {
            string[] keys = new string[ListCount];
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i] = GetItemText(i, KEY_COLUMN);
            }
            return keys;
        }

        /// <summary>The data of the selected rows, in the rows' order.</summary>
        public object[] SelectedItemsData
        {
            get
            {
                List<object> data = new List<object>();
                foreach (int index in SelectedIndices)
                {
                    data.Add(myItemsData[GetItemText(index, KEY_COLUMN)]);
                }
                return data.ToArray();
            }
        }

        /// <summary>The keys of the selected rows, in the rows' order.</summary>
        public string[] SelectedItemsKeys
        {
            get
            {
                List<string> keys = new List<string>();
                foreach (int index in SelectedIndices)
                {
                    keys.Add(GetItemText(index, KEY_COLUMN));
                }
                return keys.ToArray();
            }
        }

        /// <summary>Removes every row and its data.</summary>
        public void Clear()
        {
            if (ChangedOnOwnThread(Clear))
            {
                return;
            }
            ClearItems();
            myItemsData.Clear();
        }
        #endregion

        #region Private Methods
        // The program changes its lists from its work items' and messaging's threads too; the rows
        // are changed on the list's own thread (a grid changed from another one fails when the mouse
        // moves over it), and the caller waits for it.
        private bool ChangedOnOwnThread(MethodInvoker change)
        {
            if (!InvokeRequired)
            {
                return false;
            }
            Invoke(change);
            return true;
        }

        private int IndexOfKey(string key)
        {
            for (int i = 0; i < ListCount; i++)
            {
                if (GetItemText(i, KEY_COLUMN) == key)
                {
                    return i;
                }
            }
            return -1;
        }

        private void ImprovedC1ListControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (!myEnableToolTip)
            {
                return;
            }
            try
            {
                string toolTipText = string.Empty;
                int row, col;
                if (CellContaining(e.X, e.Y, out row, out col))
                {
                    string cellText = GetItemText(row, col);
                    Size size = TextRenderer.MeasureText(cellText, Font);
                    if (size.Width > Splits[0].DisplayColumns[col].Width)
                    {
                        toolTipText = cellText;
                    }
                }
                if (row != myLastMouseRow || col != myLastMouseCol)
                {
                    myToolTip.SetToolTip(this, toolTipText);
                }
                myLastMouseRow = row;
                myLastMouseCol = col;
            }
            catch (Exception ex)
            {
                myLog.Warn("Exception on mouse move over the list.", ex);
            }
        }
        #endregion
    }
}
