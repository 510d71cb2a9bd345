using C1.Win.C1FlexGrid;

namespace org.fentetix.client.gui
{
    /// <summary>The helpers for ComponentOne's grid.</summary>
    public static partial class Utils
    {
        #region ComponentOne grid look
        /// <summary>
        /// Makes the grid a check tree: a check column and a name column that holds the tree, the
        /// last column filling the grid, whole rows selected.
        /// </summary>
        public static void SetC1TreeView(C1FlexGrid grd)
        {
            grd.Cols.Count = 2;
            grd.Tree.Column = 1;
            grd.Tree.Style = TreeStyleFlags.Simple;
            grd.ExtendLastCol = true;
            grd.SelectionMode = SelectionModeEnum.Row;
        }
        #endregion
    }
}
