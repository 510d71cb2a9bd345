/*
 * Drives a single-column C1FlexGrid as a tree that mirrors a query's ResponseNode tree, and uses
 * the selected tree row to choose which responses appear in a QueryDetailsPane. LoadTreeUI stores
 * the query, rebuilds the rows from the response tree, then decorates each row with its count,
 * highlighting and image. The two steps must run in that order because decoration appends to the
 * labels the rebuild sets. Each row's Node.Key holds its ResponseNode, and rows are matched to
 * nodes by ActualTreePath, which lets the selection survive a rebuild. FilterResultList later
 * reads the chosen row's node and lists the responses under it.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.client.query.filter
{
    public class FilterController
    {
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Owned by the caller; the constructor configures it and all later methods read and write
        /// its rows.
        /// </summary>
        private C1FlexGrid myC1FilterFlexGrid = null;
        /// <summary>
        /// Supplies the Query passed with each response added to the details pane, and the tree
        /// used to normalise paths in IsQueryResponseDisplayed.
        /// </summary>
        private Query myLastLoadedQuery = null;

        /// <summary>
        /// The grid is passed by ref, so a null argument is replaced with a new grid that the
        /// caller then also sees. Either way the grid is reset to one column with the tree drawn in
        /// column 0, read-only cells and whole-row selection.
        /// </summary>
        public FilterController(ref C1FlexGrid c1grdFilterItems)
        {
            if (c1grdFilterItems == null)
            {
                c1grdFilterItems = new C1FlexGrid();
            }

            myC1FilterFlexGrid = c1grdFilterItems;
            myC1FilterFlexGrid.Cols.Count = 1;
            myC1FilterFlexGrid.ExtendLastCol = true;

            myC1FilterFlexGrid.Tree.Column = 0;
            myC1FilterFlexGrid.Tree.Style = TreeStyleFlags.Simple | TreeStyleFlags.Leaf;
            myC1FilterFlexGrid.Cols[0].AllowEditing = false;
            myC1FilterFlexGrid.Styles.Normal.Border.Style = BorderStyleEnum.None;
            myC1FilterFlexGrid.Styles.Normal.TextAlign = TextAlignEnum.LeftCenter;
            myC1FilterFlexGrid.Styles.Normal.WordWrap = false;
            myC1FilterFlexGrid.SelectionMode = SelectionModeEnum.Row;

            //I don't know of any reason at this moment to leave this display turned on.  So, until someone complains ...
            //  We will turn it off.
            myC1FilterFlexGrid.FocusRect = FocusRectEnum.None;
        }

        /// <summary>
        /// Throws when the query or its response tree is null, before any state changes, so a
        /// failed call leaves the previous query and rows in place.
        /// </summary>
        public void LoadTreeUI(Query query)
        {
            if (query == null)
            {
                throw new Exception("Query argument must be set and cannot be null");
            }

            if (query.QueryResponseTree == null)
            {
                throw new Exception("QueryResponseTree must be set and cannot be null");
            }

            myLastLoadedQuery = query;
            CreateFilterTree(query.QueryResponseTree.RootTreeNode);
            RefreshTreeUrgenciesAndCounts();
        }

        private void CreateFilterTree(ResponseNode rootResponseNode)
        {
            // Captured before the rows are cleared, because clearing loses the grid's selection.
            ResponseNode SelectNode = null;
            if (SelectedResponseNode != null)
            {
                SelectNode = this.SelectedResponseNode;
            }

            // Clearing all rows means every rebuild starts from bare node names, so the counts
            // appended later do not pile up across loads.
            myC1FilterFlexGrid.Rows.Count = 0;

            Row parentRow = myC1FilterFlexGrid.Rows.Add();
            parentRow.IsNode = true;
            parentRow.StyleNew.BackColor = Color.Empty; //I know that this is a hack, but it works perfectly.
            // The ResponseNode itself is stored as the row key; later lookups cast it back with
            // as.
            parentRow.Node.Key = rootResponseNode;
            parentRow.Node.Data = rootResponseNode.Name;
            parentRow.Node.Level = 0;

            CreateFilterRowByResponseNode(rootResponseNode, parentRow);

            // Restores the prior selection by matching its tree path in the new rows; if the path
            // no longer exists, or nothing was selected, the setter leaves the grid's current
            // selection.
            SelectedResponseNode = SelectNode; //This call should reselect appropriate Node.
        }

        /// <summary>
        /// Adds one row per child in dictionary enumeration order, placing it under the parent row,
        /// and recurses into interior children; throws if the source node is null.
        /// </summary>
        private void CreateFilterRowByResponseNode(ResponseNode sourceResponseNode, Row parentTreeRow)
        {
            if (sourceResponseNode != null)
            {
                foreach (KeyValuePair<string, ResponseNode> childNodeEntry in sourceResponseNode.ChildNodes)
                {
                    string curNodeKey = childNodeEntry.Key;
                    ResponseNode curChildNode = childNodeEntry.Value;

                    //Check to see if the current node exists in the tree
                    Row curTreeFilterNode = GetFilterTreeNodeByResponseNode(curChildNode);
                    // Looks for an existing row with the same path first, so a path already
                    // present is not added twice.
                    if (curTreeFilterNode == null)
                    {
                        curTreeFilterNode = myC1FilterFlexGrid.Rows.Add();
                        curTreeFilterNode.IsNode = true;
                        curTreeFilterNode.StyleNew.BackColor = Color.Empty; //I know that this is a hack, but it works perfectly.
                        curTreeFilterNode.Node.Key = curChildNode;
                        curTreeFilterNode.Node.Data = curChildNode.Name;

                        if (parentTreeRow == null)
                        {
                            curTreeFilterNode.Node.Level = 0;
                        }
                        else
                        {
                            // Moving with ChildOf and then Last nests the row under its parent and
                            // puts it after the siblings already placed, keeping the dictionary
                            // order.
                            bool bNodeMoved = curTreeFilterNode.Node.Move(NodeMoveEnum.ChildOf, parentTreeRow.Node); //Places the child node under its parent node
                            curTreeFilterNode.Node.Move(NodeMoveEnum.Last); //Places the child node last among its siblings
                        }
                    }

                    if (!curChildNode.IsLeaf)
                    {
                        CreateFilterRowByResponseNode(curChildNode, curTreeFilterNode);
                    }
                }
            }
            else
            {
                throw new Exception("sourceResponseNode must be set and cannot be null");
            }
        }

        private Row GetFilterTreeNodeByResponseNode(ResponseNode targetResponseNode)
        {
            Row result = null;

            foreach (Row curRow in myC1FilterFlexGrid.Rows)
            {
                ResponseNode responseNode = curRow.Node.Key as ResponseNode;
                if (responseNode != null)
                {
                    if (responseNode.ActualTreePath == targetResponseNode.ActualTreePath)
                    {
                        result = curRow;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Runs once after each rebuild. Nodes above Normal urgency get bold tomato text, each
        /// label gets its total response count appended, and nodes flagged HasImage get a photo
        /// icon. Rows without a ResponseNode key get a zero count.
        /// </summary>
        private void RefreshTreeUrgenciesAndCounts()
        {
            foreach (Row curRow in myC1FilterFlexGrid.Rows)
            {
                ResponseNode curResponseNode = curRow.Node.Key as ResponseNode;
                if (curResponseNode != null)
                {
                    if (curResponseNode.Urgency > QueryUrgency.Normal)
                    {
                        curRow.StyleNew.ForeColor = Color.Tomato;

                        curRow.StyleNew.Font = new Font(curRow.StyleNew.Font, FontStyle.Bold);
                    }

                    // E.g. a node named NCIC with 3 responses beneath it is shown as NCIC (3).
                    curRow.Node.Data = string.Format("{0} ({1})", curRow.Node.Data, curResponseNode.TotalResponseCount);

                    if (curResponseNode.HasImage)
                    {
                        try
                        {
                            curRow.ImageAndText = true;
                            curRow.ImageAlign = ImageAlignEnum.LeftCenter;
                            // Loads Photo.png from mmedia/images under the application start
                            // folder for each flagged row; a missing file or a failed resize is
                            // logged and the row keeps its text.
                            string myFilePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "mmedia", "images") + System.IO.Path.DirectorySeparatorChar;
                            System.Drawing.Image originalImage = System.Drawing.Image.FromFile(myFilePath + "Photo.png");
                            System.Drawing.Image objectImage = Thumbnail_GetImage(originalImage, 26);
                            curRow.Node.Image = objectImage;
                        }
                        catch (Exception ex)
                        {
                            myLog.Error("Photo image could not be loaded. " + ex.Message, ex);
                        }
                    }
                }
                else
                {
                    curRow.Node.Data = curRow.Node.Data + " (0)";
                }
            }
        }

        private System.Drawing.Image Thumbnail_GetImage(System.Drawing.Image originalImage)
        {
            return Thumbnail_GetImage(originalImage, myC1FilterFlexGrid.Cols[0].WidthDisplay);
        }

        /// <summary>
        /// Scales both sides by the same factor so that the larger side equals iThumbMaxSize. For
        /// example, a 52 by 40 image with maximum 26 gives factor 0.5 and a 26 by 20 thumbnail,
        /// with sizes rounded to whole pixels.
        /// </summary>
        private System.Drawing.Image Thumbnail_GetImage(System.Drawing.Image originalImage, int iThumbMaxSize)
        {
            int iWidth;
            int iHeight;

            System.Drawing.Image objectImage = null;

            float fPercent = Thumbnail_DetermineResizePercentage(iThumbMaxSize, originalImage.Height, originalImage.Width);

            float fNewWidth = originalImage.Width * fPercent;
            float fNewHeight = originalImage.Height * fPercent;

            iWidth = Convert.ToInt32(fNewWidth);
            iHeight = Convert.ToInt32(fNewHeight);
            objectImage = originalImage.GetThumbnailImage(iWidth, iHeight, new System.Drawing.Image.GetThumbnailImageAbort(Thumbnail_Callback), System.IntPtr.Zero);
            return objectImage;
        }

        /// <summary>
        /// Abort callback required by GetThumbnailImage; returning false never requests an abort.
        /// </summary>
        public bool Thumbnail_Callback()
        {
            return false;
        }

        /// <summary>
        /// Divides the maximum size by the image's larger side; e.g. 26 over a 20-pixel side gives
        /// 1.3, which throws, so images smaller than the maximum are not enlarged here.
        /// </summary>
        private float Thumbnail_DetermineResizePercentage(int iThumbMaxSize, int height, int width)
        {
            int iImageMaxSize;

            //Determine which image value is greater height or width
            if (height > width)
                iImageMaxSize = height;
            else
                iImageMaxSize = width;

            //if the return value is equal to 1, then the values should be equal.  And, therefore, a resize isn't required.
            float fPercent = (float)iThumbMaxSize / (float)iImageMaxSize;

            if (fPercent > 1 && fPercent != 0)
                throw new Exception("Percent cannot be greater than 1 or equal to zero");
            return fPercent;
        }

        /// <summary>
        /// Acts only when the row's node key is a ResponseNode. Layout is suspended while the pane
        /// is cleared and refilled, pending messages are processed, and the pane is scrolled to the
        /// top before layout resumes.
        /// </summary>
        internal void FilterResultList(Row row, QueryDetailsPane targetQueryResultDetailsControl)
        {
            if (row.Node != null && row.Node.Key is ResponseNode)
            {
                targetQueryResultDetailsControl.SuspendLayout();

                //First clear all of the data from the current control
                targetQueryResultDetailsControl.Clear();

                ResponseNode curResponseNode = row.Node.Key as ResponseNode;

                //Build the list of Filtered results
                BuildFilteredResultList(curResponseNode, targetQueryResultDetailsControl);

                Application.DoEvents();

                targetQueryResultDetailsControl.ScrollValue = 0;
                targetQueryResultDetailsControl.ResumeLayout();
            }
        }

        /// <summary>
        /// Adds only the responses held by leaves, descending through interior nodes, so selecting
        /// ALL lists every leaf response in the tree.
        /// </summary>
        private void BuildFilteredResultList(ResponseNode curResponseNode, QueryDetailsPane targetQueryResultDetailsControl)
        {
            if (curResponseNode.IsLeaf)
            {
                bool bExpand = false;
                foreach (QueryResponse curQueryResponse in curResponseNode.QueryResponses.Values)
                {
                    bExpand = true;
                    // A response is expanded in the pane unless its urgency is exactly Normal; any
                    // other urgency is shown expanded.
                    if (curQueryResponse.Urgency == QueryUrgency.Normal)
                    {
                        bExpand = false;
                    }

                    targetQueryResultDetailsControl.Add(myLastLoadedQuery, curQueryResponse, bExpand);
                }
            }
            else
            {
                foreach (ResponseNode childNode in curResponseNode.ChildNodes.Values)
                {
                    BuildFilteredResultList(childNode, targetQueryResultDetailsControl);
                }
            }
        }

        public ResponseNode SelectedResponseNode
        {
            get
            {
                ResponseNode result = null;
                // A RowSel below zero means no row is selected, and the result is null.
                if (myC1FilterFlexGrid.RowSel >= 0)
                {
                    Row curRow = myC1FilterFlexGrid.Rows[myC1FilterFlexGrid.RowSel];
                    if (curRow.Node != null)
                    {
                        result = curRow.Node.Key as ResponseNode;
                    }
                }

                return result;
            }

            // Null, and nodes whose path has no row, are ignored, leaving the current selection
            // unchanged.
            set
            {
                //We cannot set to null because there will always be a row selected
                if (value != null)
                {
                    Row tempRow = GetFilterTreeNodeByResponseNode(value);
                    if (tempRow != null)
                    {
                        myC1FilterFlexGrid.Select(tempRow.SafeIndex, 0);
                    }
                }
            }
        }

        public Query LastLoadedQuery
        {
            get
            {
                return myLastLoadedQuery;
            }
            set
            {
                myLastLoadedQuery = value;
            }
        }

        /// <summary>
        /// Normalises the path through the last query's tree, then tests whether it begins with the
        /// selected node's path; e.g. selected ALL/CJIS and a path normalising to ALL/CJIS/NCIC
        /// gives true. With nothing selected, the selected path is empty and every path matches;
        /// with no loaded tree, the target is empty and only an empty selected path matches.
        /// </summary>
        public bool IsQueryResponseDisplayed(string sRawTreePathToCheck)
        {
            bool bResult = false;
            string sTargetResponseNode = "";
            string sSelectedResponseNode = "";

            if (LastLoadedQuery != null && LastLoadedQuery.QueryResponseTree != null)
            {
                sTargetResponseNode = LastLoadedQuery.QueryResponseTree.EnforceTreePathFormatConsistency(sRawTreePathToCheck);
            }

            if (SelectedResponseNode != null)
            {
                sSelectedResponseNode = SelectedResponseNode.ActualTreePath;
            }

            if (sTargetResponseNode.StartsWith(sSelectedResponseNode))
            {
                bResult = true;
            }

            return bResult;
        }
    }
}
