using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace org.fentetix.client.gui
{
    public static partial class Utils
    {
        #region ComponentOne grids of the incident screen
        /// <summary>
        /// Shows in the column's cells the images of the list that their values name (an index or a key).
        /// </summary>
        public static void AddC1GridImageList(C1FlexGrid grid, ImageList images, int col)
        {
            for (int row = grid.Rows.Fixed; row < grid.Rows.Count; row++)
            {
                object value = grid[row, col];
                if (value is int && (int)value >= 0 && (int)value < images.Images.Count)
                    grid.SetCellImage(row, col, images.Images[(int)value]);
                else if (value != null && images.Images.ContainsKey(value.ToString()))
                    grid.SetCellImage(row, col, images.Images[value.ToString()]);
            }
        }

        /// <summary>The row whose UserData is the given value (e.g. a file's id), or -1.</summary>
        public static int FindRowInC1Grid(C1FlexGrid grid, string value)
        {
            for (int row = grid.Rows.Fixed; row < grid.Rows.Count; row++)
            {
                if (grid.Rows[row].UserData != null && grid.Rows[row].UserData.ToString() == value)
                    return row;
            }
            return -1;
        }
        #endregion
    }
}
