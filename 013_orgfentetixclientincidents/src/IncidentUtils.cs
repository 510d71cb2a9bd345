/*
 * Static helpers for the incident screens. They look up incident types in a list cached from XML
 * and flatten type/subtype hierarchies into flat ID arrays. They also build and drive a two-level
 * C1FlexGrid tree in which a type row carries its checkbox in column 0, a subtype row carries its
 * checkbox in column 1, and every row keeps its type ID in UserData. Most grid methods find rows
 * through that UserData, so PopulateC1grdWithIncidentTypes has to fill the grid before the
 * preselect, lookup, toggle and selection readers give results. The toggle handlers keep a type
 * checked while any of its subtypes is checked.
 */
#region

using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.client.ws.IncidentWebServiceAPI;

#endregion

namespace org.fentetix.client.incidents;

public class IncidentUtils
{
    #region Member variables

    private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private static bool myLocationBeingRefreshedFlag = false;

    /// <summary>
    /// Set to true by IncidentUtils_LocationsRefreshed once a locations refresh event has arrived.
    /// </summary>
    private static bool myLocationRefreshCompletedFlag = false;
    /// <summary>
    /// Cache filled on the first lookup and kept for the process lifetime; nothing in this class
    /// resets it.
    /// </summary>
    private static IncidentType[] myIncidentTypes = null;

    #endregion

    #region Public static methods

    /// <summary>
    /// Loads the cache if it is still null. If loading yields null, the next call tries again. Does
    /// a linear search with an exact, untrimmed string match and returns the first match, or null
    /// when nothing matches.
    /// </summary>
    public static IncidentType GetIncidentTypeByIncidentTypeID(string sIncidentID)
    {
        IncidentType returnIncidentType = null;

        if (myIncidentTypes == null) myIncidentTypes = IncidentManager.GetInstance().GetIncidentTypesFromXML();

        if (myIncidentTypes != null)
            foreach (IncidentType type in myIncidentTypes)
                if (type.incidentTypeId == sIncidentID)
                {
                    returnIncidentType = type;
                    break;
                }

        return returnIncidentType;
    }

    /// <summary>
    /// Builds web-service type objects that carry only an id. For example, {"A","B"} gives two
    /// objects with ids "A" and "B". A null input returns null and an empty input returns an empty
    /// array.
    /// </summary>
    public static incidentType[] PrimaryIncidentTypeIDsToIncidentTypes(string[] incidentTypeIDs)
    {
        incidentType[] incidentTypes = null;

        if (incidentTypeIDs != null)
        {
            incidentTypes = new incidentType[incidentTypeIDs.Length];

            for (int i = 0; i < incidentTypeIDs.Length; i++)
            {
                incidentTypes[i] = new incidentType();
                incidentTypes[i].id = incidentTypeIDs[i];
            }
        }

        return incidentTypes;
    }

    /// <summary>
    /// Walks the control tree depth-first, handling a control's children before the control itself.
    /// Only controls whose runtime type equals targetControlType exactly are switched; subclasses
    /// are left alone.
    /// </summary>
    public static void ControlStateSwitch(Control.ControlCollection targetControlCollection, Type targetControlType,
        bool bEnabledState)
    {
        if (targetControlCollection != null && targetControlType != null)
            foreach (var control in targetControlCollection)
            {
                var curControl = (Control)control;
                if (curControl.HasChildren) ControlStateSwitch(curControl.Controls, targetControlType, bEnabledState);

                if (curControl.GetType() == targetControlType) curControl.Enabled = bEnabledState;
            }
    }

    /// <summary>
    /// Returns the type name on one line followed by each subtype name on a tab-indented line, or
    /// "" when no type matches. The break sits inside the subtype branch, so a match without
    /// subtypes lets the scan continue, and a later entry with the same ID overwrites the text.
    /// </summary>
    public static string GetTypeToolTipString(string sTypeID, IncidentProfile incidentProfile)
    {
        string retStr = "";
        if (incidentProfile.incidentTypes != null)
            foreach (IncidentType type in incidentProfile.incidentTypes)
                if (type.incidentTypeId == sTypeID)
                {
                    retStr = type.incidentTypeName + "\n";
                    if (type.incidentSubType != null)
                    {
                        foreach (IncidentSubType subType in type.incidentSubType)
                            retStr = retStr + "\t" + subType.incidentTypeName + "\n";
                        break;
                    }
                }

        return retStr;
    }

    /// <summary>
    /// Wraps the single type in a one-element array and reuses the array overload.
    /// </summary>
    public static string[] FlattenIncidentTypesHierarchy(IncidentType targetIncidentType)
    {
        var types = new IncidentType[1];
        types[0] = targetIncidentType;

        return FlattenIncidentTypesHierarchy(types);
    }

    /// <summary>
    /// Returns each type ID followed directly by its subtype IDs, in input order, with duplicates
    /// kept. Blank or whitespace IDs are skipped, and a blank parent also drops all its subtypes.
    /// For example, T1 with subtypes S1 and " " gives {"T1","S1"}. A null input gives an empty
    /// array.
    /// </summary>
    public static string[] FlattenIncidentTypesHierarchy(IncidentType[] targetIncidentTypes)
    {
        var typeIDs = new ArrayList();
        if (targetIncidentTypes != null)
            foreach (IncidentType type in targetIncidentTypes)
            {
                if (type.incidentTypeId != null && type.incidentTypeId.Trim() != "")
                {
                    typeIDs.Add(type.incidentTypeId);

                    if (type.incidentSubType != null)
                        foreach (IncidentSubType subType in type.incidentSubType)
                            if (subType.incidentTypeId != null && subType.incidentTypeId.Trim() != "")
                                typeIDs.Add(subType.incidentTypeId);
                }
            }

        var retStrings = new string[typeIDs.Count];
        typeIDs.CopyTo(retStrings);
        typeIDs.Clear();

        return retStrings;
    }

    /// <summary>
    /// Same single-item wrapper, for the web-service incidentType.
    /// </summary>
    public static string[] FlattenIncidentTypesHierarchy(incidentType targetIncidentType)
    {
        var types = new incidentType[1];
        types[0] = targetIncidentType;

        return FlattenIncidentTypesHierarchy(types);
    }

    /// <summary>
    /// Same flattening for web-service types. Unlike the other overload, subTypeIds are added
    /// without a blank check.
    /// </summary>
    public static string[] FlattenIncidentTypesHierarchy(incidentType[] targetIncidentTypes)
    {
        var typeIDs = new ArrayList();
        if (targetIncidentTypes != null)
            foreach (var type in targetIncidentTypes)
            {
                if (type.id != null && type.id.Trim() != "")
                {
                    typeIDs.Add(type.id);

                    if (type.subTypeIds != null)
                        foreach (string subType in type.subTypeIds)
                            typeIDs.Add(subType);
                }
            }

        var retStrings = new string[typeIDs.Count];
        typeIDs.CopyTo(retStrings);
        typeIDs.Clear();

        return retStrings;
    }

    /// <summary>
    /// Returns the index of the first row whose UserData string equals the ID exactly, without
    /// trimming, or -1 when no row matches.
    /// </summary>
    public static int GetRowIDByIncidentType(C1FlexGrid c1grd, string sIncidentType)
    {
        int rowIndex = -1;

        foreach (Row row in c1grd.Rows)
            if (row.UserData != null && row.UserData.ToString() == sIncidentType)
            {
                rowIndex = row.Index;
                break;
            }

        return rowIndex;
    }

    /// <summary>
    /// Counts column 0, the type checkbox column.
    /// </summary>
    public static int GetCheckedPrimaryTypesNum(C1FlexGrid c1grd)
    {
        return GetCheckedPrimaryTypesNum(c1grd, 0);
    }

    /// <summary>
    /// Counts checked cells in the given column across every row, whatever the row's tree level.
    /// </summary>
    public static int GetCheckedPrimaryTypesNum(C1FlexGrid c1grd, int iCheckBoxColumnIndex)
    {
        int retVal = 0;

        for (int i = 0; i < c1grd.Rows.Count; i++)
            if (c1grd.GetCellCheck(i, iCheckBoxColumnIndex) == CheckEnum.Checked)
                retVal++;

        return retVal;
    }

    /// <summary>
    /// Checks column 0 of the row found for each type's ID and counts how many IDs were found. IDs
    /// that are not in the grid are ignored. The array itself must not be null because it is
    /// enumerated directly.
    /// </summary>
    public static int PreSelectIncidentTypesInC1grd(C1FlexGrid c1grd, IncidentType[] IncidentTypeArray)
    {
        var retVal = 0;

        foreach (IncidentType type in IncidentTypeArray)
        {
            int iRowIndex = GetRowIDByIncidentType(c1grd, type.incidentTypeId);
            if (iRowIndex != -1)
            {
                c1grd.SetCellCheck(iRowIndex, 0, CheckEnum.Checked);
                retVal += 1;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Walks from the bottom row up so that removing a row does not shift the indexes still to be
    /// visited. A row is removed when neither column 0 nor column 1 is checked.
    /// </summary>
    public static void RemoveUncheckedTypes(ref C1FlexGrid c1grd)
    {
        for (int i = c1grd.Rows.Count - 1; i >= 0; i--)
            if (c1grd.GetCellCheck(i, 0) != CheckEnum.Checked && c1grd.GetCellCheck(i, 1) != CheckEnum.Checked)
                c1grd.RemoveItem(i);
    }

    /// <summary>
    /// Matches each ID against the trimmed UserData of every row, and checks both columns of a
    /// matching row. Only cells that are currently Unchecked are switched and counted, so cells
    /// without a checkbox stay untouched. One row can add 2 to the count: a row with both boxes
    /// unchecked adds 2, and one with column 0 already checked adds 1.
    /// </summary>
    public static int PreSelectIncidentTypesInC1grd(C1FlexGrid c1grd, string[] typeIds)
    {
        var retVal = 0;

        foreach (string incidentTypeId in typeIds)
            for (int i = 0; i < c1grd.Rows.Count; i++)
                if (c1grd.Rows[i].UserData != null)
                {
                    string thisType = c1grd.Rows[i].UserData.ToString().Trim();
                    if (thisType == incidentTypeId)
                    {
                        if (c1grd.GetCellCheck(i, 0) == CheckEnum.Unchecked)
                        {
                            c1grd.SetCellCheck(i, 0, CheckEnum.Checked);
                            retVal += 1;
                        }

                        if (c1grd.GetCellCheck(i, 1) == CheckEnum.Unchecked)
                        {
                            c1grd.SetCellCheck(i, 1, CheckEnum.Checked);
                            retVal += 1;
                        }
                    }
                }

        return retVal;
    }

    /// <summary>
    /// Returns, in grid order, the UserData of rows with either box checked. If an exception
    /// occurs, the error is logged and null is returned, so callers must handle null as well as an
    /// empty array.
    /// </summary>
    public static string[] GetSelectedIncidentTypesFromC1grd(C1FlexGrid c1grd)
    {
        string[] retVal = null;
        try
        {
            var incidentTypesSelected = new ArrayList();
            for (int i = 0; i < c1grd.Rows.Count; i++)
                if (c1grd.Rows[i].UserData != null)
                    if (c1grd.GetCellCheck(i, 0) == CheckEnum.Checked || c1grd.GetCellCheck(i, 1) == CheckEnum.Checked)
                        incidentTypesSelected.Add(c1grd.Rows[i].UserData.ToString());
            retVal = new string[incidentTypesSelected.Count];
            incidentTypesSelected.CopyTo(retVal);
        }
        catch (Exception ex)
        {
            myLog.Error("GetSelectedIncidentTypesFromC1grd failed.", ex);
        }

        return retVal;
    }

    /// <summary>
    /// Writes a debug trace of one row's UserData and its column 0 check state. The prefix tells
    /// rows deeper than level 1 apart from the others.
    /// </summary>
    private static void PrintIncidentTypesDetails(C1FlexGrid c1grd, int i)
    {
        string strLevel;
        if (c1grd.Rows[i].Node.Level > 1)
            strLevel = "------------------------------";
        else
            strLevel = "&&&&&&&&&&&&&&&&&&&&&&";

        if (c1grd.Rows[i].UserData != null)
            myLog.Debug(strLevel + "-> " + i + " " + c1grd.Rows[i].UserData.ToString());
        else
            myLog.Debug(strLevel + "-> " + i + " UserData is NULL");

        myLog.Debug(strLevel + "-> " + i + " " + c1grd.GetCellCheck(i, 0));
    }

    /// <summary>
    /// Setting Rows.Count to 0 clears the grid before the rebuild, and Redraw stays off while rows
    /// are added. Only types with a non-null ID and a status of exactly "active" are added;
    /// subtypes are added without any status check.
    /// </summary>
    public static void PopulateC1grdWithIncidentTypes(C1FlexGrid c1grdIncidentType, IncidentType[] incidentTypes,
        bool includeSubtypes, bool showCheckBoxes, bool checkBoxesChecked)
    {
        try
        {
            c1grdIncidentType.Redraw = false;
            Utils.SetC1TreeView(c1grdIncidentType);
            c1grdIncidentType.Rows.Count = 0;
            for (int i = 0; i < incidentTypes.Length; i++)
            {
                IncidentType incidentType = incidentTypes[i];
                if (incidentType.incidentTypeId != null && incidentType.incidentTypeStatus == "active")
                {
                    // A type row is added only when FindRow returns a negative index. Subtypes are
                    // appended either way, at the end of the grid.
                    int index = c1grdIncidentType.FindRow(incidentType.incidentTypeId, 0, 0, true);

                    if (index < 0)
                    {
                        index = c1grdIncidentType.Rows.Count; // index is the row Count
                        c1grdIncidentType.Rows.Add();
                        c1grdIncidentType[index, 1] = incidentType.incidentTypeName;
                        c1grdIncidentType.Rows[index].UserData = incidentType.incidentTypeId;

                        if (showCheckBoxes)
                            if (checkBoxesChecked)
                                c1grdIncidentType.SetCellCheck(index, 0, CheckEnum.Checked);
                            else
                                c1grdIncidentType.SetCellCheck(index, 0, CheckEnum.Unchecked);

                        // Level 0 marks a type row. Its checkbox lives in column 0, while the name
                        // goes in column 1.
                        c1grdIncidentType.Rows[index].IsNode = true;
                        c1grdIncidentType.Rows[index].Node.Level = 0; // The top-level row is at level 0
                    }

                    if (includeSubtypes)
                        if (incidentType.incidentSubType != null)
                            foreach (IncidentSubType incidentSubType in incidentType.incidentSubType)
                            {
                                // A subtype row goes directly after its parent. Its checkbox lives
                                // in column 1 and it sits at node level 1. HandleSubTypes and
                                // HandleTypes rely on this layout when they scan the rows that
                                // follow a parent.
                                index = c1grdIncidentType.Rows.Count;
                                c1grdIncidentType.Rows.Add();
                                c1grdIncidentType[index, 1] = incidentSubType.incidentTypeName;
                                c1grdIncidentType.Rows[index].UserData = incidentSubType.incidentTypeId;
                                if (showCheckBoxes)
                                    if (checkBoxesChecked)
                                        c1grdIncidentType.SetCellCheck(index, 1, CheckEnum.Checked);
                                    else
                                        c1grdIncidentType.SetCellCheck(index, 1, CheckEnum.Unchecked);

                                c1grdIncidentType.Rows[index].IsNode = true;
                                c1grdIncidentType.Rows[index].Node.Level = 1;
                            }
                }
            }

            c1grdIncidentType.AutoSizeCol(1);
            // Expands the tree so that both levels are visible, then turns redrawing back on.
            // Editing is switched off so that check changes go only through the toggle helpers.
            c1grdIncidentType.Tree.Show(2);
            c1grdIncidentType.Redraw = true;

            c1grdIncidentType.AllowEditing = false;
        }
        catch (Exception ex)
        {
            myLog.Error("PopulateC1grdWithAllIncidentTypes failed.", ex);
        }

        return;
    }

    /// <summary>
    /// Unchecks every checked cell in every column. Cells in any other state are left as they are.
    /// </summary>
    public static void ClearAllC1grdCheckBoxes(C1FlexGrid c1grd)
    {
        try
        {
            c1grd.Redraw = false;

            foreach (Column col in c1grd.Cols)
            foreach (Row row in c1grd.Rows)
                if (c1grd.GetCellCheck(row.Index, col.Index) == CheckEnum.Checked)
                    c1grd.SetCellCheck(row.Index, col.Index, CheckEnum.Unchecked);
            c1grd.Redraw = true;
        }
        catch (Exception ex)
        {
            myLog.Error("ClearAllC1grdCheckBoxes failed.", ex);
        }

        return;
    }

    /// <summary>
    /// Acts on the grid's current cell and does nothing in Read mode. If column 1 of the current
    /// row holds a checkbox, the row is treated as a subtype whichever column was clicked.
    /// Otherwise a click in column 0 toggles the type. After handling, the current row is reset to
    /// -1.
    /// </summary>
    public static void ToggleIncidentTypeNodeState(C1FlexGrid c1grd, IncidentDisplayStatus displayStatus)
    {
        try
        {
            Row row = c1grd.Rows[c1grd.Row];
            Column col = c1grd.Cols[c1grd.Col];

            if (!(displayStatus == IncidentDisplayStatus.Read )) //Do nothing if in read only mode
            {
                if (c1grd.GetCellCheck(row.Index, 1) == CheckEnum.Checked ||
                    c1grd.GetCellCheck(row.Index, 1) == CheckEnum.Unchecked)
                {
                    HandleSubTypes(c1grd);
                    c1grd.Row = -1;
                }
                else if (c1grd.Col == 0)
                {
                    HandleTypes(c1grd);
                    c1grd.Row = -1;
                }
            }
        }
        catch (Exception ex)
        {
            myLog.Error("ToggleIncidentTypeNodeState failed.", ex);
        }
    }

    /// <summary>
    /// Checking a subtype also checks its parent type in column 0. Unchecking a subtype scans the
    /// rows directly after the parent, one per child, and clears the parent only if none of them is
    /// still anything other than Unchecked. For example, if parent row 3 has children at rows 4 and
    /// 5 and row 4 is still checked, unchecking row 5 leaves row 3 checked.
    /// </summary>
    private static void HandleSubTypes(C1FlexGrid c1grd)
    {
        Row row = c1grd.Rows[c1grd.Row];
        Node parentNode = null;
        if (c1grd.GetCellCheck(row.Index, 1) == CheckEnum.Unchecked)
        {
            c1grd.SetCellCheck(row.Index, 1, CheckEnum.Checked);
            parentNode = row.Node.GetNode(NodeTypeEnum.Parent);
            if (parentNode != null) c1grd.SetCellCheck(parentNode.Row.Index, 0, CheckEnum.Checked);
        }
        else
        {
            c1grd.SetCellCheck(row.Index, 1, CheckEnum.Unchecked);
            parentNode = row.Node.GetNode(NodeTypeEnum.Parent);
            if (parentNode != null)
            {
                int i = parentNode.Row.Index;
                var clearStaffParentBox = true;
                for (int j = 1; j <= parentNode.Children; j++)
                    if (c1grd.GetCellCheck(i + j, 1) != CheckEnum.Unchecked)
                        clearStaffParentBox = false;

                if (clearStaffParentBox) c1grd.SetCellCheck(i, 0, CheckEnum.Unchecked);
            }
        }
    }

    /// <summary>
    /// An unchecked type becomes checked. A checked type is unchecked only when column 1 of every
    /// child row that follows it is Unchecked. A type with no children is unchecked at once,
    /// because the loop does not run.
    /// </summary>
    private static void HandleTypes(C1FlexGrid c1grd)
    {
        Row row = c1grd.Rows[c1grd.Row];
        Node node1 = null;
        if (c1grd.GetCellCheck(row.Index, 0) == CheckEnum.Unchecked)
        {
            c1grd.SetCellCheck(row.Index, 0, CheckEnum.Checked);
        }
        else
        {
            node1 = row.Node;
            if (node1 != null)
            {
                int i = node1.Row.Index;
                var clearStaffParentBox = true;
                for (int j = 1; j <= node1.Children; j++)
                    if (c1grd.GetCellCheck(i + j, 1) != CheckEnum.Unchecked)
                        clearStaffParentBox = false;

                if (clearStaffParentBox) c1grd.SetCellCheck(i, 0, CheckEnum.Unchecked);
            }
        }
    }

    /// <summary>
    /// If the location list is null or empty, the combo is emptied, shows a placeholder and is
    /// disabled. Otherwise it is filled and enabled. The returned flag is false on every path here.
    /// </summary>
    public static bool PopulateC1cboWithAllFentetixLocations(C1Combo c1cboLocations)
    {
        bool bRefreshedNow = false;

        try
        {
            Utils.SetC1CboLook(c1cboLocations);
            ListItem[] FentetixLocationListItems = CommonTasksManager.GetGroupedByStateLocationsListItemArray();
            if (FentetixLocationListItems == null || FentetixLocationListItems.Length == 0)
            {
                c1cboLocations.DataSource = null;
                c1cboLocations.ClearItems();

                c1cboLocations.Text = "Retrieving data...";
                c1cboLocations.Enabled = false;
            }
            else
            {
                c1cboLocations.Text = "";
                Utils.PopulateC1Cbo(c1cboLocations, FentetixLocationListItems);
                c1cboLocations.Enabled = true;
            }
        }
        catch (Exception ex)
        {
            myLog.Error("PopulateC1cboWithAllFentetixLocations failed.", ex);
        }

        return bRefreshedNow;
    }

    /// <summary>
    /// Unsubscribes itself before setting the flag, so one subscription is handled only once.
    /// </summary>
    private static void IncidentUtils_LocationsRefreshed(object sender, EventArgs e)
    {
        CommonTasksManager.GetInstance().LocationsRefreshed -= IncidentUtils_LocationsRefreshed;
        myLocationRefreshCompletedFlag = true;
    }

    #endregion
}
