using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using org.fentetix.cmcf;
using org.fentetix.client.lanesconfig.workitems;
using org.fentetix.client.common;
using System.Xml;
using System.IO;
using log4net;
using System.Reflection;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;

namespace org.fentetix.client.lanesconfig
{
	/// <summary>
	/// This class holds various utility functions related to the lane configuration module.
	/// </summary>
	public class LanesConfigUtilities
    {
        #region Members
        //Default lane dimension in pixels
        private const int LANE_DIMENSION_DEFAULT_X = 50;
        /// <summary>
        /// The defaults also cap growth in AlignLanesInternal, where lanes grow only while both
        /// dimensions stay below them.
        /// </summary>
        private const int LANE_DIMENSION_DEFAULT_Y = 150;
        //Zoom in - zoom out step in pixels
        private const int LANE_DIMENSION_ZOOM_STEP = 10;
        //In most situations 15 recursion loops will be sufficient to complete the desired action.
        //100 was selected as the limit just for the sake of comfinrming to the specifications worse-case scenarios
        private const int MAX_RECURSION_NUM = 100;
        //A list of supported lane button colors
        private static System.Drawing.Color myLaneColorGreen = Color.FromArgb(0, 200, 0);
        //Keeps track of zoom mode
        private static LaneConfigEnums.enZoomMode myCurrentZoomMode = LaneConfigEnums.enZoomMode.None;
        //Standard logging method
        private static readonly ILog myLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        //Number of lane resize iterations
        private static int myLastNumberOfResizeIterations = 0;
        #endregion
        #region Public Functions

        public static LaneConfigEnums.enDirectionMode GetRoadFormat(FlowLayoutPanel flowLayoutPanelLanes)
        {
            LaneConfigEnums.enLaneDirection simpleUniDirectionalRoadDirection = LaneConfigEnums.enLaneDirection.None;
            // The direction output is discarded; only the mode is returned.
            return GetRoadFormat(flowLayoutPanelLanes, ref simpleUniDirectionalRoadDirection);
        }

        /// <summary>
        /// This function parses the lanes, determines whether the configuration is bi- or uni directional,
        /// and returns the matching road format.
        /// </summary>
        public static LaneConfigEnums.enDirectionMode GetRoadFormat(FlowLayoutPanel flowLayoutPanelLanes, ref LaneConfigEnums.enLaneDirection simpleUniDirectionalRoadDirection)
        {
            bool bLeftLanesFound = false;
            bool bRightLaneFound = false;
            LaneConfigEnums.enDirectionMode returnDirectionMode = LaneConfigEnums.enDirectionMode.None;

            foreach (LaneButton laneButton in flowLayoutPanelLanes.Controls)
            {
                // Shoulders and medians carry Left or Right in their keys but say nothing about
                // travel direction, so they are left out.
                if (laneButton.LaneType != LaneButton.enLaneTypes.Median && laneButton.LaneType != LaneButton.enLaneTypes.Shoulder)
                {
                    // The ref output takes the side found first, and once both sides are seen it
                    // is reset to None. Left, Left, Right stops at the third lane with
                    // Bidirectional and None.
                    if (GetSimplifiedLaneDirectionByLaneImageName(laneButton) == LaneConfigEnums.enLaneDirection.Left && bLeftLanesFound == false)
                    {
                        simpleUniDirectionalRoadDirection = LaneConfigEnums.enLaneDirection.Left;
                        bLeftLanesFound = true;
                    }
                    else if (GetSimplifiedLaneDirectionByLaneImageName(laneButton) == LaneConfigEnums.enLaneDirection.Right && bRightLaneFound == false)
                    {
                        simpleUniDirectionalRoadDirection = LaneConfigEnums.enLaneDirection.Right;
                        bRightLaneFound = true;
                    }
                    //Once we determine that there are both left side lanes and right side lanes on the same incident
                    //we can stop the iteration.
                    if (bLeftLanesFound && bRightLaneFound)
                    {
                        simpleUniDirectionalRoadDirection = LaneConfigEnums.enLaneDirection.None;
                        break;
                    }
                }
            }

            //Checks if both image array only contain left lanes or right lanes.
            if (bLeftLanesFound == bRightLaneFound && bLeftLanesFound == true)
            {
                // Settings the forcibly specified bi-directional mode
                returnDirectionMode = LaneConfigEnums.enDirectionMode.Bidirectional;
            }
            else
                if (bLeftLanesFound != bRightLaneFound)
            {
                // Settings the forcibly specified uni-directional mode
                returnDirectionMode = LaneConfigEnums.enDirectionMode.Unidirectional;
            }
            // With no directional lane (an empty panel, only shoulders and medians, or keys
            // without a side) the result is None and the ref argument keeps the caller's value.
            return returnDirectionMode;
        }

        /// <summary>
        /// Moves the target shoulder to a new position in the flow layout panel
        /// to assume the correctly oriented position.
        /// </summary>
        public static FlowLayoutPanel AdjustShoulderOrientation(FlowLayoutPanel flowLayoutPanelLanes, int iShoulderIndex, ImageList imageListLaneImages)
        {
            if (flowLayoutPanelLanes != null && iShoulderIndex >= 0)
            {
                LaneButton shoulderLaneButton = ((LaneButton)flowLayoutPanelLanes.Controls[iShoulderIndex]);
                if (shoulderLaneButton.LaneType == LaneButton.enLaneTypes.Shoulder)
                {
                    if (shoulderLaneButton.BackgroundImage != null && shoulderLaneButton.BackgroundImage.Tag != null)
                    {
                        LaneConfigEnums.enShoulderSide originalShoulderSide = LaneConfigEnums.enShoulderSide.None;
                        // The Tag holds the image key. A key with neither "_ShoulderRight" nor
                        // "_ShoulderLeft" leaves the side None.
                        string sOriginalLaneImageKey = shoulderLaneButton.BackgroundImage.Tag.ToString();
                        if (sOriginalLaneImageKey.Contains("_ShoulderRight"))
                        {
                            originalShoulderSide = LaneConfigEnums.enShoulderSide.Right;
                        }
                        else if (sOriginalLaneImageKey.Contains("_ShoulderLeft"))
                        {
                            originalShoulderSide = LaneConfigEnums.enShoulderSide.Left;
                        }

                        LaneConfigEnums.enShoulderSide correctShoulderSide = GetShouldersCorrectRumbleSide(flowLayoutPanelLanes, iShoulderIndex);
                        // Only a mismatch changes the image. For example, "link_ShoulderLeft.GIF"
                        // at the last index becomes "link_ShoulderRight.GIF". If the correct side
                        // is None and the key has no side marker, nothing changes.
                        if (originalShoulderSide != correctShoulderSide)
                        {
                            if (sOriginalLaneImageKey.Contains("Left."))
                            {
                                sOriginalLaneImageKey = sOriginalLaneImageKey.Replace("Left.", "Right.");
                            }
                            else if (sOriginalLaneImageKey.Contains("Right."))
                            {
                                sOriginalLaneImageKey = sOriginalLaneImageKey.Replace("Right.", "Left.");
                            }

                            Image newButtonImage = imageListLaneImages.Images[sOriginalLaneImageKey];
                            // ReplaceLaneButtonInFlowLayoutArray refuses an image without a Tag,
                            // and later direction parsing reads the key from it.
                            newButtonImage.Tag = sOriginalLaneImageKey;
                            flowLayoutPanelLanes = ReplaceLaneButtonInFlowLayoutArray(flowLayoutPanelLanes, iShoulderIndex, newButtonImage, LaneButton.enLaneTypes.Shoulder);
                        }
                    }
                }
            }
            return flowLayoutPanelLanes;
        }

        /// <summary>
        /// Gets shoulder's side based on the position of the target shoulder relative to adjecent elements.
        /// In some cases the shoulder's orientation will be inconsistent with the rest of the lanes (for example on the side of the road that heads in the left direction)
        /// this determines the correct placement of the shoulder per the specifications.
        /// </summary>
        public static LaneConfigEnums.enShoulderSide GetShouldersCorrectRumbleSide(FlowLayoutPanel flowLayoutPanelLanes, int iShoulderIndex)
        {
            LaneConfigEnums.enShoulderSide returnShoulderSide = LaneConfigEnums.enShoulderSide.None;
            if (flowLayoutPanelLanes != null && iShoulderIndex >= 0)
            {
                // The index must be below Controls.Count and every control must be a LaneButton. A
                // control that is not a shoulder returns None.
                LaneButton shoulderButton = ((LaneButton)flowLayoutPanelLanes.Controls[iShoulderIndex]);
                if (shoulderButton.LaneType == LaneButton.enLaneTypes.Shoulder)
                {
                    //Checks if the shoulder is the first child.
                    if (iShoulderIndex == 0)
                    {
                        // A lone shoulder is both first and last, so the last-child test below
                        // overrides this and gives Right.
                        returnShoulderSide = LaneConfigEnums.enShoulderSide.Left;
                    }
                    //Checks if the shoulder is the last child.
                    if (iShoulderIndex ==
                        flowLayoutPanelLanes.Controls.Count - 1)
                    {
                        returnShoulderSide = LaneConfigEnums.enShoulderSide.Right;
                    }
                    //If the position of the shoulder has not been determined yet this section continues.
                    if (returnShoulderSide == LaneConfigEnums.enShoulderSide.None)
                    {
                        // This is reached only for a middle index, so both neighbours exist. A
                        // shoulder after a travel, exit or merge lane sits on its right;
                        // otherwise, one before such a lane sits on its left. [Travel, Shoulder,
                        // Median, Shoulder, Travel] gives Right at 1 and Left at 3. A shoulder
                        // between two medians stays None.
                        LaneButton prevButton =
                            ((LaneButton)flowLayoutPanelLanes.Controls[iShoulderIndex - 1]);
                        LaneButton nextButton =
                            ((LaneButton)flowLayoutPanelLanes.Controls[iShoulderIndex + 1]);
                        if (prevButton.LaneType == LaneButton.enLaneTypes.TravelLane
                            || prevButton.LaneType == LaneButton.enLaneTypes.ExitLane
                            || prevButton.LaneType == LaneButton.enLaneTypes.MergeLane)
                        {
                            returnShoulderSide = LaneConfigEnums.enShoulderSide.Right;
                        }
                        else if (nextButton.LaneType == LaneButton.enLaneTypes.TravelLane
                            || nextButton.LaneType == LaneButton.enLaneTypes.ExitLane
                            || nextButton.LaneType == LaneButton.enLaneTypes.MergeLane)
                        {
                            returnShoulderSide = LaneConfigEnums.enShoulderSide.Left;
                        }
                    }
                }
            }
            return returnShoulderSide;
        }

        /// <summary>
        /// Determines whether the ramp is entrance or exit ramp
        /// </summary>
        public static LaneConfigEnums.enRampSide GetRampSide(FlowLayoutPanel flowLayoutPanelLanes, int iRampIndex)
        {
            LaneConfigEnums.enRampSide rampSide = LaneConfigEnums.enRampSide.None;
            if (flowLayoutPanelLanes != null && iRampIndex >= 0)
            {
                LaneButton rampButton = ((LaneButton)flowLayoutPanelLanes.Controls[iRampIndex]);
                LaneConfigEnums.enLaneDirection rampDirection = LaneConfigEnums.enLaneDirection.None;
                // Only exit and merge lanes get a side; any other type returns None. The ramp, and
                // for a middle position both neighbours, must have a BackgroundImage with a Tag.
                if (rampButton.LaneType == LaneButton.enLaneTypes.ExitLane || rampButton.LaneType == LaneButton.enLaneTypes.MergeLane)
                {
                    string laneType = rampButton.BackgroundImage.Tag.ToString();
                    rampDirection = GetSimplifiedLaneDirectionByLaneImageName(laneType);
                    //Checks if the ramp is the first child.
                    if (iRampIndex == 0)
                    {
                        // A ramp that is the only control is also the last child, so the test
                        // below overrides this and gives Right.
                        rampSide = LaneConfigEnums.enRampSide.Left;
                    }
                    //Checks if the ramp is the last child.
                    if (iRampIndex ==
                        flowLayoutPanelLanes.Controls.Count - 1)
                    {
                        rampSide = LaneConfigEnums.enRampSide.Right;
                    }

                    //If the position of the ramp has not been determined yet this section continues.
                    if (rampSide == LaneConfigEnums.enRampSide.None)
                    {
                        LaneButton prevButton =
                            ((LaneButton)flowLayoutPanelLanes.Controls[iRampIndex - 1]);
                        LaneConfigEnums.enLaneDirection prevDirection = LaneConfigEnums.enLaneDirection.None;
                        prevDirection = GetSimplifiedLaneDirectionByLaneImageName((prevButton.BackgroundImage.Tag.ToString()));
                        
                        LaneButton nextButton =
                            ((LaneButton)flowLayoutPanelLanes.Controls[iRampIndex + 1]);
                        LaneConfigEnums.enLaneDirection nextDirection = LaneConfigEnums.enLaneDirection.None;
                        nextDirection = GetSimplifiedLaneDirectionByLaneImageName((nextButton.BackgroundImage.Tag.ToString()));

                        // These checks run in priority order, and each later one applies only
                        // while rampSide is still None: median after, direction change after,
                        // direction change before, shoulder before, shoulder after. A Right ramp
                        // between a Right travel lane and a Left travel lane gets Right from the
                        // second check. A middle ramp with the same direction on both sides and no
                        // median or shoulder next to it stays None.
                        if (nextButton.LaneType == LaneButton.enLaneTypes.Median)
                        {
                            rampSide = LaneConfigEnums.enRampSide.Right;
                        }
                        
                        if (rampDirection != nextDirection && rampSide == LaneConfigEnums.enRampSide.None)
                        {
                            rampSide = LaneConfigEnums.enRampSide.Right;
                        }

                        if (rampDirection != prevDirection && rampSide == LaneConfigEnums.enRampSide.None)
                        {
                            rampSide = LaneConfigEnums.enRampSide.Left;
                        }

                        if (prevButton.LaneType == LaneButton.enLaneTypes.Shoulder && rampSide == LaneConfigEnums.enRampSide.None)
                        {
                            rampSide = LaneConfigEnums.enRampSide.Left;
                        }
                        if (nextButton.LaneType == LaneButton.enLaneTypes.Shoulder && rampSide == LaneConfigEnums.enRampSide.None)
                        {
                            rampSide = LaneConfigEnums.enRampSide.Right;
                        }
                    }
                }
            }
            return rampSide;
        }
        
        /// <summary>
        /// Moves target entrance or exit ramp to the end of the lane array if the ramp is placed incorrectly.
        /// </summary>
        /// <param name="targetFlowLayoutPanel">Lanes flow layout panel</param>
        /// <returns>Modified lanes flow layout panel.</returns>
        public static FlowLayoutPanel AdjustRampPosition(FlowLayoutPanel targetFlowLayoutPanel)
        {
            ArrayList arlRampsList = new ArrayList();
            bool bItemIndexChanged = false;
            int iCurLaneIndex = 0;

            if (targetFlowLayoutPanel.Controls.Count > 0)
            {
                // The step Math.Max(1, Count - 1) visits only the first and last index. With 5
                // controls i is 0, then 4, then 8, which ends the loop; with one control only 0 is
                // visited. Ramps in the middle are never inspected.
                for (int i = 0; i < targetFlowLayoutPanel.Controls.Count; i += Math.Max(1, targetFlowLayoutPanel.Controls.Count - 1))
                {
                    bItemIndexChanged = false;

                    LaneButton CurrentLaneButton = (LaneButton)targetFlowLayoutPanel.Controls[i];

                    if (CurrentLaneButton.LaneType == LaneButton.enLaneTypes.MergeLane ||
                        CurrentLaneButton.LaneType == LaneButton.enLaneTypes.ExitLane)
                    {
                        // A ramp moved from the first to the last position is met again at i ==
                        // Count - 1. The list check keeps it from being moved back.
                        if (!arlRampsList.Contains(CurrentLaneButton))
                        {
                            arlRampsList.Add(CurrentLaneButton);
                            string sOriginalImageKey = CurrentLaneButton.BackgroundImage.Tag.ToString();
                            LaneConfigEnums.enLaneDirection rampDirection = GetSimplifiedLaneDirectionByLaneImageName(CurrentLaneButton);
                            // checks the left ramps
                            if (rampDirection == LaneConfigEnums.enLaneDirection.Left)
                            {
                                // A left ramp whose key ends in "L" belongs at the end, so at
                                // index 0 it moves last. One without the "L" belongs at the start,
                                // so at the last index it moves first. Right ramps use the
                                // opposite suffix at each end.
                                if (i == 0)
                                {
                                    if (sOriginalImageKey == "link_ExitLaneLeftL.GIF" || sOriginalImageKey == "link_MergeLaneLeftL.GIF")
                                    {
                                        targetFlowLayoutPanel.Controls.SetChildIndex(CurrentLaneButton,
                                            targetFlowLayoutPanel.Controls.Count - 1);
                                    }
                                }

                                if (i == targetFlowLayoutPanel.Controls.Count - 1)
                                {
                                    if (sOriginalImageKey == "link_MergeLaneLeft.GIF" ||
                                        sOriginalImageKey == "link_ExitLaneLeft.GIF")
                                    {
                                        targetFlowLayoutPanel.Controls.SetChildIndex(CurrentLaneButton, 0);
                                    }
                                }
                            }
                            if (rampDirection == LaneConfigEnums.enLaneDirection.Right)
                            {
                                // checks the right ramps
                                if (i == 0)
                                {
                                    if (sOriginalImageKey == "link_ExitLaneRight.GIF" ||
                                        sOriginalImageKey == "link_MergeLaneRight.GIF")
                                    {
                                        targetFlowLayoutPanel.Controls.SetChildIndex(CurrentLaneButton,
                                                                                     targetFlowLayoutPanel.Controls.Count - 1);
                                        bItemIndexChanged = true;
                                    }
                                }
                                if (i == targetFlowLayoutPanel.Controls.Count - 1)
                                {
                                    if (sOriginalImageKey == "link_MergeLaneRightL.GIF" ||
                                        sOriginalImageKey == "link_ExitLaneRightL.GIF")
                                    {
                                        targetFlowLayoutPanel.Controls.SetChildIndex(CurrentLaneButton, 0);
                                        bItemIndexChanged = true;
                                    }
                                }
                            }
                        }
                    }
                    if (!bItemIndexChanged)
                    {
                        iCurLaneIndex++;
                    }
                }
                arlRampsList.Clear();
            }

            return targetFlowLayoutPanel;
        }

        /// <summary>
        /// Gets the opposite lane image key
        /// </summary>
        public static string GetOppositeDirectionLaneImageKey(string sTargetLaneImageKey)
        {
            bool bDirectionNeedsChanging = true;
            string returnImageKey;
            
            //These lanes are ALWAYS shoulders and their orientation does not depend on direction
            switch (sTargetLaneImageKey)
            {
                // Shoulder keys are returned unchanged.
                case "link_ShoulderLeft.GIF":
                case "link_ShoulderRight.GIF":
                    bDirectionNeedsChanging = false;
                    break;
            }
            returnImageKey = sTargetLaneImageKey;

            if (bDirectionNeedsChanging)
            {
                // "Left." and "LeftL." do not overlap, because in "LeftL." the character after
                // "Left" is "L", so each branch matches only its own form.
                // "link_ExitLaneLeftL.GIF" becomes "link_ExitLaneRightL.GIF".
                if (sTargetLaneImageKey.Contains("Left."))
                {
                    returnImageKey = sTargetLaneImageKey.Replace("Left.", "Right.");
                }
                else if (sTargetLaneImageKey.Contains("LeftL."))
                {
                    returnImageKey = sTargetLaneImageKey.Replace("LeftL.", "RightL.");
                }
                else if (sTargetLaneImageKey.Contains("Right."))
                {
                    returnImageKey = sTargetLaneImageKey.Replace("Right.", "Left.");
                }
                else if (sTargetLaneImageKey.Contains("RightL."))
                {
                    returnImageKey = sTargetLaneImageKey.Replace("RightL.", "LeftL.");
                }
                else
                {
                    // An unmatched key is logged and returned as given.
                    myLog.Error("[GetOppositeLaneImageKey] The function could not determine " +
                        "an opposite direction image key for '" + sTargetLaneImageKey + "'");
                }
            }
            return returnImageKey;
        }

        /// <summary>
        /// Replaces a specified image in the lanes flow layout panel.
        /// </summary>
        /// <param name="targetFlowLayoutPanel">Target flow layout panel</param>
        /// <param name="iIndexOfLaneButtonToReplace">Index of the button to replace</param>
        /// <param name="newLaneButtonImage">New image to set</param>
        /// <returns>Modified flow layout panel</returns>
        public static FlowLayoutPanel ReplaceLaneButtonInFlowLayoutArray(FlowLayoutPanel targetFlowLayoutPanel, int iIndexOfLaneButtonToReplace, Image newLaneButtonImage, LaneButton.enLaneTypes newLaneButtonType)
        {
            // Every check runs before the decision so that each problem is logged. Any failure
            // returns the panel unchanged.
            bool bAllParametersAreOK = true;
            if (targetFlowLayoutPanel == null)
            {
                myLog.Error("[ReplaceLaneButtonInFlowLayoutArray] targetFlowLayoutPanel is null. Cannot continue");
                bAllParametersAreOK = false;
            }
            if (iIndexOfLaneButtonToReplace < 0)
            {
                myLog.Error("[ReplaceLaneButtonInFlowLayoutArray] iIndexOfLaneButtonToReplace must be greater than zero. Cannot continue");
                bAllParametersAreOK = false;
            }
            if (iIndexOfLaneButtonToReplace >= targetFlowLayoutPanel.Controls.Count)
            {
                myLog.Error("[ReplaceLaneButtonInFlowLayoutArray] iIndexOfLaneButtonToReplace is out of bounds. Cannot continue");
                bAllParametersAreOK = false;
            }
            if (newLaneButtonImage == null)
            {
                myLog.Error("[ReplaceLaneButtonInFlowLayoutArray] newLaneButtonImage must be set. Cannot continue");
                bAllParametersAreOK = false;
            }
            if (newLaneButtonImage.Tag == null)
            {
                myLog.Error("[ReplaceLaneButtonInFlowLayoutArray] newLaneButtonImage.Tag is null. Cannot continue. (The 'Tag' " +
                    "property generally should contain the image file name, which is analyzed and used later in the code.)");
                bAllParametersAreOK = false;
            }

            if (bAllParametersAreOK)
            {
                string sNewImageTag = newLaneButtonImage.Tag.ToString();
                targetFlowLayoutPanel.Controls[iIndexOfLaneButtonToReplace].BackgroundImage = newLaneButtonImage;
                // The Tag is stored as a string, which the direction and type parsing read.
                targetFlowLayoutPanel.Controls[iIndexOfLaneButtonToReplace].BackgroundImage.Tag = sNewImageTag;
            }
            return targetFlowLayoutPanel;
        }

        /// <summary>
        /// Return the list item for a specified ddl text
        /// </summary>
        public static int GetDDLIndexByText(string sDDLItemText, ComboBox TargetDDL)
        {

            //We must always convert the item into TitleCase to avoid mismatch due to case-sensitivity
            sDDLItemText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(sDDLItemText);
            // Items must be stored in title case. ToTitleCase turns "north west" into "North West"
            // but leaves all-uppercase words unchanged. No match returns -1.
            int iOut = TargetDDL.Items.IndexOf(sDDLItemText);
            return iOut;
        }

        /// <summary>
        /// Uses the shared work item queue to store lanes configuration per incident id.
        /// </summary>
        /// <param name="sIncidentID">Target incident ID</param>
        /// <param name="sXMLToSave">XML with the lanes' configuration to save</param>
        public static void SaveLanesXMLPerIncidentID(string sIncidentID, string sXMLToSave)
        {
            try
            {
                // The save runs later on the work item queue. This catch covers only creating and
                // queuing the item; later failures arrive through OnWorkItemFailed. Neither path
                // rethrows.
                WILaneConfigSaver oWILaneConfigSaver = new WILaneConfigSaver(sIncidentID, sXMLToSave,
                    5u, 2u, 3u);
                oWILaneConfigSaver.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiLaneConfigSaver_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(oWILaneConfigSaver);
            }
            catch(Exception ex)
            {
                myLog.Error("An error has occured while adding lanes configuration service object to the work item queue.",ex);
            }
        }
        
        /// <summary>
        /// If the worker fails this worker throws an exception
        /// </summary>
        private static void wiLaneConfigSaver_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            myLog.Error("An error has occured while saving lanes configuration",e.Exception);
        }
        

        /// <summary>
        /// Determines the base direction of the target lane button based on its image key.
        /// </summary>
        public static LaneConfigEnums.enLaneDirection GetSimplifiedLaneDirectionByLaneImageName(LaneButton targetLaneButton)
        {
            string sTargetLaneImageName = "";
            // A missing image or Tag maps to "", which yields None.
            if (targetLaneButton.BackgroundImage != null && targetLaneButton.BackgroundImage.Tag != null)
            {
                sTargetLaneImageName = targetLaneButton.BackgroundImage.Tag.ToString();
            }
            return GetSimplifiedLaneDirectionByLaneImageName(sTargetLaneImageName);
        }

        /// <summary>
        /// Determines the base direction of the target lane button based on its image key.
        /// </summary>
        public static LaneConfigEnums.enLaneDirection GetSimplifiedLaneDirectionByLaneImageName(string sTargetLaneImageName)
        {
            LaneConfigEnums.enLaneDirection returnDirection = LaneConfigEnums.enLaneDirection.None;
            if (sTargetLaneImageName.Contains("Left.") || sTargetLaneImageName.Contains("LeftL."))
            {
                returnDirection = LaneConfigEnums.enLaneDirection.Left;
            }
            else if (sTargetLaneImageName.Contains("Right.")  || sTargetLaneImageName.Contains("RightL."))
            {
                returnDirection = LaneConfigEnums.enLaneDirection.Right;
            }
            // This is checked after Left and Right, so median keys, which contain "Left." or
            // "Right.", still give None. The argument must not be null.
            if (sTargetLaneImageName.Contains("Median"))
            {
                returnDirection = LaneConfigEnums.enLaneDirection.None;
            }
            return returnDirection;
        }

        /// <summary>
        /// Extracts XML from the LaneConfigData object.
        /// </summary>
        /// <param name="SourceLaneConfigData">LaneConfigData object to use as source</param>
        /// <returns></returns>
        public static string GetLanesInfoXMLByLanesConfigData(LaneConfigData SourceLaneConfigData)
        {
            String returnXmlString = "";

            //Set initial value for buildString
            returnXmlString =
                "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n" +
                "<Link xmlns=\"http://fentetix.net/transportation/1\">\n" +
                "\t<LinkComponents>\n" +
                "\t\t<Segment>\n";

            // Each entry is a one-key collection of image key to UI status, and the lanes are
            // written in LanesLayout order.
            foreach (NameValueCollection nvcLane in SourceLaneConfigData.LanesLayout)
            {
                string sImageKey = nvcLane.GetKey(0);
                string sStatusKey = nvcLane[sImageKey];
                string sCurrentLaneType = GetLaneXmlTypeByLaneImageKey(sImageKey);
                string sCurrentLaneStatus = GetLaneXmlStatusByLaneStatus(sStatusKey);
                
                //NOTE: We have to use the setting we have saved as road orientation in the UI.
                //Here is why:
                //Lets asume that the user is working on a road that heads in the right direction with two 
                //exit ramps on the left side of the picture and one ramp on the right side with medians between them.
                //Since we do not have a way of knowing which lane is first we would have to check the positions 
                //of traffic lanes to determine which direction the road is going. However, this is not possible
                //because we do not know how many lanes are inside the IncidentEditor.xml file for the custom incident type.
                string sCurrentLaneDirection = "";
                if (SourceLaneConfigData.RoadFormat == LaneConfigEnums.enDirectionMode.Unidirectional)
                {
                    sCurrentLaneDirection = SourceLaneConfigData.RoadOrientationSingle;
                }
                else
                {
                    // In bidirectional mode RoadOrientationLeft must hold a left-side name. With
                    // "west", Left keys are written as "west" and Right keys as "east".
                    sCurrentLaneDirection = GetLaneDirectionForXMLByLaneSide(sImageKey, SourceLaneConfigData.RoadOrientationLeft);
                }
                
                string sLaneData = "";
                // Medians are written without a direction or type.
                if (sImageKey == "link_MedianLeft.GIF" || sImageKey == "link_MedianRight.GIF")
                {
                    sLaneData =
                        "\t\t\t\t<Median status=\"" + sCurrentLaneStatus + "\" />\n";
                }
                else if (sImageKey == "link_HOVLeft.GIF" || sImageKey == "link_HOVRight.GIF")
                {
	                // HOV lanes are written as through lanes with the HOV type nested in
	                // AdditionalLaneTypes. Because such a Lane has child nodes, reading uses the
	                // nested type.
	                sLaneData =
                        "\t\t\t\t<Lane direction=\"" + sCurrentLaneDirection + "\" status=\"" + sCurrentLaneStatus + "\" type=\"through lanes \">\n" +
	                    "\t\t\t\t\t<AdditionalLaneTypes>\n" +
	                    "\t\t\t\t\t\t<type>" + sCurrentLaneType + "</type>\n" +
	                    "\t\t\t\t\t</AdditionalLaneTypes>\n" +
	                    "\t\t\t\t</Lane>";
                }
                else
                {
                    // A "link_TravelLaneRight.GIF" lane with "OPEN" and left orientation "west"
                    // gives direction="east" status="open" type="through lanes".
                    sLaneData =
                        "\t\t\t\t<Lane direction=\"" + sCurrentLaneDirection + "\" status=\"" + sCurrentLaneStatus + "\" type=\"" + sCurrentLaneType + "\" />\n";
                }

                returnXmlString += sLaneData;
            }
            
            returnXmlString +=
                "\t\t</Segment>\n" +
                "\t</LinkComponents>\n" +
                "</Link>\n";

            return returnXmlString;
        }

        
        /// <summary>
        /// Gets lane direction by the lane image key. In the process of the conversion
        /// the returned value is converted into a direction specified in the specifications.
        /// </summary>
        public static string GetLaneDirectionForXMLByLaneSide(string sLaneImageKeyFromUI, string sOrientationFromUILeft)
        {
            string returnDirection = "";
            bool bIsLeft = false;
            bool bIsRight = false;
            if (sLaneImageKeyFromUI.IndexOf("Left") > -1) { bIsLeft = true; }
            if (sLaneImageKeyFromUI.IndexOf("Right") > -1) { bIsRight = true; }
            // A key with no side is logged and then treated as the right side, since bIsLeft stays
            // false.
            if ((bIsRight == false && bIsLeft == false) || (bIsRight == true && bIsLeft == true))
            {
                myLog.Error("The lane side could not be determined. " +
                    "Make sure that the lane image key was named properly");
            }
            // Only the five left-side names are accepted, in any case.
            // ("link_TravelLaneRight.GIF", "South") gives "north". Any other orientation,
            // including a right-side name such as "east", returns "".
            switch (sOrientationFromUILeft.ToLower())
            {
                case "west":
                    if (bIsLeft) { returnDirection = "west"; } else { returnDirection = "east"; }
                    break;
                case "south":
                    if (bIsLeft) { returnDirection = "south"; } else { returnDirection = "north"; }
                    break;
                case "inner loop":
                    if (bIsLeft) { returnDirection = "inner loop"; } else { returnDirection = "outer loop"; }
                    break;
                case "southeast":
                    if (bIsLeft) { returnDirection = "southeast"; } else { returnDirection = "northwest"; }
                    break;
                case "southwest":
                    if (bIsLeft) { returnDirection = "southwest"; } else { returnDirection = "northeast"; }
                    break;
            }
            return returnDirection;
        }

        
        /// <summary>
        /// Determines the road side based on the XML value for the lane direction
        /// </summary>
        public static LaneConfigEnums.enRoadSide GetLaneSideByLaneDirectionXml(string sLaneDirection)
        {
            LaneConfigEnums.enRoadSide returnSide = LaneConfigEnums.enRoadSide.None;
            // Compound names must have no space, so "south west" is logged and gives None. The
            // argument must not be null.
            if (sLaneDirection.ToLower() == "west" || sLaneDirection.ToLower() == "south"
                || sLaneDirection.ToLower() == "southeast" || sLaneDirection.ToLower() == "southwest"
                || sLaneDirection.ToLower() == "inner loop"
                )
            {
                returnSide = LaneConfigEnums.enRoadSide.Left;
            }
            else if (sLaneDirection.ToLower() == "east" || sLaneDirection.ToLower() == "north"
                || sLaneDirection.ToLower() == "northeast" || sLaneDirection.ToLower() == "northwest"
                || sLaneDirection.ToLower() == "outer loop"
                )
            {
                returnSide = LaneConfigEnums.enRoadSide.Right;
            }
            else
            {
                myLog.Error("[GetLaneSideByLaneDirectionXml]", new Exception("Lane direction '" + sLaneDirection + "' is not supported."));
            }
            return returnSide;
        }

        // Current possible values:
        // link_ShoulderLeft.GIF, link_ShoulderRight.GIF,link_TravelLaneLeft.GIF, link_TravelLaneRight.GIF

        /// <summary>
        /// Extracts the lanes information from the custom incident type XML into the LaneConfigData object.
        /// </summary>
        /// <param name="sIncidentXML">The custom incident type XML, typically coming from UserInterface module</param>
        /// <returns>LaneConfigData object</returns>
        public static LaneConfigData GetLanesConfigDataByLanesInfoXML(string sIncidentXML)
        {
            LaneConfigData laneConfigDataReturn = new LaneConfigData();
            // Null or empty input returns a new LaneConfigData with no lanes read.
            if (sIncidentXML != null && sIncidentXML != "")
            {
                XmlDocument xmlDoc = null;
                try
                {
                    xmlDoc = new XmlDocument();
                    // With no resolver, external DTDs and entities are not fetched while loading.
                    xmlDoc.XmlResolver = null;
                    // The elements are in a namespace, so the XPath needs a prefix mapped to it;
                    // names without a prefix would match nothing.
                    XmlNamespaceManager nms = new XmlNamespaceManager(xmlDoc.NameTable);
                    nms.AddNamespace("fentetix", "http://fentetix.net/transportation/1");
                    xmlDoc.LoadXml(sIncidentXML);
                    
                    // The union returns nodes in document order, so lanes and medians keep their
                    // left-to-right order.
                    XmlNodeList nodeListLanes = xmlDoc.SelectNodes("//fentetix:Lane|//fentetix:Median", nms);

                    foreach (XmlNode xmlNodeLane in nodeListLanes)
                    {
                        NameValueCollection laneDataPair = new NameValueCollection();
                        
                        XmlAttribute attrDirection = (XmlAttribute)xmlNodeLane.Attributes.GetNamedItem("direction");
                        XmlAttribute attrStatus = (XmlAttribute)xmlNodeLane.Attributes.GetNamedItem("status");
                        XmlAttribute attrType = (XmlAttribute)xmlNodeLane.Attributes.GetNamedItem("type");
                        
                        string sTargetImageName = "";
                        //Special check because medians do not have ms:type property
                        if (xmlNodeLane.Name.ToLower().Trim() == "median")
                        {
                            // Every median maps to the Left key because the XML gives medians no
                            // side.
                            sTargetImageName = "link_MedianLeft.GIF";
                        }
                        else if (xmlNodeLane.Name.ToLower().Trim() == "lane")
                        {
                            // A Lane with child nodes is read through its AdditionalLaneTypes
                            // type, not its type attribute. Without a direction attribute the key
                            // stays "".
                            if (xmlNodeLane.HasChildNodes)
                            {
                                string sAdditionType = GetAdditionalLaneTypeByLaneNode(xmlNodeLane);
                                if (attrDirection != null)
                                {
                                    sTargetImageName = GetLaneImageKeyByXmlType(sAdditionType, attrDirection.Value);
                                }
                            }
                            else
                            {
                                if (attrType != null && attrDirection != null)
                                {
                                    sTargetImageName = GetLaneImageKeyByXmlType(attrType.Value, attrDirection.Value);
                                }
                            }
                        }

                        // A missing status becomes "", which the button builder shows as open. A
                        // status that is present but unsupported, including an empty one, throws
                        // from GetLaneStatusByXmlStatus and leaves this method.
                        string sLaneStatus = "";
                        if (attrStatus != null)
                        {
                            sLaneStatus = GetLaneStatusByXmlStatus(attrStatus.Value);
                        }

                        //For auto suggestion purposes
                        if (laneConfigDataReturn.RoadOrientationLeft == "" || laneConfigDataReturn.RoadOrientationRight == "")
                        {
                            LaneConfigEnums.enRoadSide roadOrientationSide = LaneConfigEnums.enRoadSide.None;
                            //We want to look at only traffic lanes for this purpose
                            if(attrDirection != null)
                            {
                                if (!sTargetImageName.Contains("Shoulder") &&
                                    !sTargetImageName.Contains("Median"))
                                {
                                    roadOrientationSide = GetLaneSideByLaneDirectionXml(attrDirection.Value);
                                }
                            }

                            // A side other than None means attrDirection was present, so it is not
                            // null below.
                            switch(roadOrientationSide)
                            {
                                case LaneConfigEnums.enRoadSide.Left:
                                    laneConfigDataReturn.RoadOrientationLeft = attrDirection.Value;
                                    break;
                                case LaneConfigEnums.enRoadSide.Right:
                                    laneConfigDataReturn.RoadOrientationRight = attrDirection.Value;
                                    break;
                            }
                        }
                        laneDataPair.Add(sTargetImageName, sLaneStatus);
                        laneConfigDataReturn.LanesLayout.Add(laneDataPair);
                    }
                    // If only one side was found the road is unidirectional with that orientation.
                    // Both sides, or none, including no traffic lanes at all, give bidirectional.
                    if (string.IsNullOrEmpty(laneConfigDataReturn.RoadOrientationLeft) && !string.IsNullOrEmpty(laneConfigDataReturn.RoadOrientationRight))
                    {
                        laneConfigDataReturn.RoadOrientationSingle = laneConfigDataReturn.RoadOrientationRight;
                        laneConfigDataReturn.RoadFormat = LaneConfigEnums.enDirectionMode.Unidirectional;
                    }
                    else if (string.IsNullOrEmpty(laneConfigDataReturn.RoadOrientationRight) && !string.IsNullOrEmpty(laneConfigDataReturn.RoadOrientationLeft))
                    {
                        laneConfigDataReturn.RoadOrientationSingle = laneConfigDataReturn.RoadOrientationLeft;
                        laneConfigDataReturn.RoadFormat = LaneConfigEnums.enDirectionMode.Unidirectional;
                    }
                    else
                    {
                        //By default all the incidents coming from the custom incident type are going 
                        //to have 2 directions at this time. In the future the client can relax this rule.
                        laneConfigDataReturn.RoadFormat = LaneConfigEnums.enDirectionMode.Bidirectional;
                    }
                }
                finally
                {
                    xmlDoc.RemoveAll();
                    xmlDoc = null;
                }
            }
            return laneConfigDataReturn;
        }


        /// <summary>
        /// Gets the additional lane type from the lane node
        /// </summary>
        public static string GetAdditionalLaneTypeByLaneNode(XmlNode LaneXmlNode)
        {
            string returnType = "";
            XmlNamespaceManager nms = new XmlNamespaceManager(LaneXmlNode.OwnerDocument.NameTable);
            nms.AddNamespace("AdditionalLaneTypes", "http://fentetix.net/transportation/1");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // The lane's inner XML is parsed as a document of its own, so it must form a single
            // root element. The prefix name is arbitrary, but its namespace must match the
            // incoming XML.
            xmlDoc.LoadXml(LaneXmlNode.InnerXml);
            XmlNodeList additionalTypesList = xmlDoc.SelectNodes("//AdditionalLaneTypes:type", nms);
            if (additionalTypesList.Count > 0)
            {
                // Only the first type is used; with none the result is "".
                returnType = additionalTypesList[0].InnerText;
            }
            return returnType;
        }

        /// <summary>
        /// Gets the lane status by the xml status.
        /// </summary>
        /// <param name="sLaneStatusFromXml"></param>
        /// <returns></returns>
        public static string GetLaneStatusByXmlStatus(string sLaneStatusFromXml)
        {
            //Note: We are not going to support out at this time.
            //In the specifications we have the following statement:
            //"Please note that we did not anticipate lanes out of service 
            //but they might be in need depending upon the agency. 
            //So we are just making it available if needed now."
            switch (sLaneStatusFromXml.Trim().ToLower())
            {
                // Matching ignores case and surrounding spaces. Several values collapse to CLOSED,
                // so a "closed" lane is written back as "blocked". Any other value, including "",
                // throws.
                case "open":
                    return "OPEN";
                case "blocked"://Not documented but appears to be the case in a few incident XMLs
                case "closed":
                case "collapse":
                case "out":
                    return "CLOSED";
                case "unknown":
                    return "UNKNOWN";
            }
            throw new Exception("[GetLaneStatusByXmlStatus] Lane status '" + sLaneStatusFromXml + "' is not supported.");
        }

        /// <summary>
        /// Gets the lane status by the ui status.
        /// </summary>
        /// <param name="sLaneStatusFromUI"></param>
        /// <returns></returns>
        public static string GetLaneXmlStatusByLaneStatus(string sLaneStatusFromUI)
        {
            // Matching is exact and case-sensitive. "" counts as open, so a lane without a status
            // saves as open.
            switch (sLaneStatusFromUI)
            {
                case "":
                case "OPEN":
                    return "open";
                case "CLOSED":
                    return "blocked";
                case "UNKNOWN":
                    return "unknown";
            }
            throw new Exception("[GetLaneXmlStatusByLaneStatus] Lane status '" + sLaneStatusFromUI + "' is not supported.");
        }

        /// <summary>
        /// Gets a lane xml type by the lane image key.
        /// </summary>
        public static string GetLaneXmlTypeByLaneImageKey(string sLaneImageKey)
        {
            string sLaneTypeResult = "";
            switch (sLaneImageKey)
            {
                case "link_ShoulderLeft.GIF":
                    sLaneTypeResult = "left shoulder";
                    break;
                case "link_ShoulderRight.GIF":
                    sLaneTypeResult = "right shoulder";
                    break;
                case "link_TravelLaneLeft.GIF":
                case "link_TravelLaneRight.GIF":
                    sLaneTypeResult = "through lanes";
                    break;
                case "link_MedianLeft.GIF":
                case "link_MedianRight.GIF":
                    // Medians are written without a type attribute.
                    sLaneTypeResult = "";
                    break;
                case "link_HOVLeft.GIF":
                case "link_HOVRight.GIF":
                    // On reading this is matched case-insensitively as "hov lanes".
                    sLaneTypeResult = "hOV lanes";
                    break;
                // The "L" suffix, not Left or Right, decides the ramp side in the XML type:
                // MergeLaneLeft and MergeLaneRight both give "right entrance ramp". On reading,
                // the lane direction selects the Left or Right key.
                case "link_MergeLaneLeft.GIF":
                    sLaneTypeResult = "right entrance ramp";
                    break;
                case "link_MergeLaneLeftL.GIF":
                    sLaneTypeResult = "left entrance ramp";
                    break;
                case "link_MergeLaneRight.GIF":
                    sLaneTypeResult = "right entrance ramp";
                    break;
                case "link_MergeLaneRightL.GIF":
                    sLaneTypeResult = "left entrance ramp";
                    break;
                case "link_ExitLaneLeft.GIF":
                    sLaneTypeResult = "right exit ramp";
                    break;
                case "link_ExitLaneLeftL.GIF":
                    sLaneTypeResult = "left exit ramp";
                    break;
                case "link_ExitLaneRight.GIF":
                    sLaneTypeResult = "right exit ramp";
                    break;
                case "link_ExitLaneRightL.GIF":
                    sLaneTypeResult = "left exit ramp";
                    break;
                default:
                    // An unknown key is logged and yields "".
                    myLog.Error("[GetLaneXmlTypeByLaneImageKey] Lane image key '" + sLaneImageKey + "' is not supported.");
                    break;
            }
            return sLaneTypeResult;
        }

        /// <summary>
        /// Gets a lane image key by the lane xml type.
        /// </summary>
        public static string GetLaneImageKeyByXmlType(string sLaneType, string sLaneDirection)
        {
            string sLaneImageKeyResult = "";
            //Convet direction into simple left or right
            LaneConfigEnums.enRoadSide laneCurrentSide = GetLaneSideByLaneDirectionXml(sLaneDirection);
            // An unresolved side is logged but processing continues. Through and HOV lanes then
            // yield "", and ramps fall back to the Right keys.
            if (laneCurrentSide != LaneConfigEnums.enRoadSide.Left && laneCurrentSide != LaneConfigEnums.enRoadSide.Right)
            {
                string errMsg = 
                    "[GetLaneImageKeyByXmlType] Lane side could not be determined by the following road orientation'" + sLaneDirection  + "'.";
                myLog.Error(errMsg);
            }

            switch (sLaneType.Trim().ToLower())
            {
                // Shoulder keys do not depend on the direction.
                case "left shoulder":
                    sLaneImageKeyResult = "link_ShoulderLeft.GIF";
                    break;
                case "right shoulder":
                    sLaneImageKeyResult = "link_ShoulderRight.GIF";
                    break;
                case "through lanes":
                    if (laneCurrentSide == LaneConfigEnums.enRoadSide.Left)
                    {
                        sLaneImageKeyResult = "link_TravelLaneLeft.GIF";
                    }
                    else if (laneCurrentSide == LaneConfigEnums.enRoadSide.Right)
                    {
                        sLaneImageKeyResult = "link_TravelLaneRight.GIF";
                    }
                    break;
                case "carpool lanes":
                case "hov lanes":
                    if (laneCurrentSide == LaneConfigEnums.enRoadSide.Left)
                    {
                        sLaneImageKeyResult = "link_HOVLeft.GIF";
                    }
                    else if (laneCurrentSide == LaneConfigEnums.enRoadSide.Right)
                    {
                        sLaneImageKeyResult = "link_HOVRight.GIF";
                    }
                    break;
                case "left entrance ramp":
                    if (laneCurrentSide == LaneConfigEnums.enRoadSide.Left)
                    {
                        sLaneImageKeyResult = "link_MergeLaneLeftL.GIF";
                    }
                    else
                    {
                        sLaneImageKeyResult = "link_MergeLaneRightL.GIF";
                    }
                    break;
                case "right entrance ramp":
                    if (laneCurrentSide == LaneConfigEnums.enRoadSide.Left)
                    {
                        sLaneImageKeyResult = "link_MergeLaneLeft.GIF";
                    }
                    else
                    {
                        sLaneImageKeyResult = "link_MergeLaneRight.GIF";
                    }
                    break;     
                // "left exit ramp" with direction "west" gives "link_ExitLaneLeftL.GIF", which
                // GetLaneXmlTypeByLaneImageKey maps back to "left exit ramp".
                case "left exit ramp":
                    if (laneCurrentSide == LaneConfigEnums.enRoadSide.Left)
                    {
                        sLaneImageKeyResult = "link_ExitLaneLeftL.GIF";
                    }
                    else
                    {
                        sLaneImageKeyResult = "link_ExitLaneRightL.GIF";
                    }
                    break;
                case "right exit ramp":
                    if (laneCurrentSide == LaneConfigEnums.enRoadSide.Left)
                    {
                        sLaneImageKeyResult = "link_ExitLaneLeft.GIF";
                    }
                    else
                    {
                        sLaneImageKeyResult = "link_ExitLaneRight.GIF";
                    }
                    break;
                default:
                    string errMsg = "[GetLaneImageKeyByXmlType] Lane type '" + sLaneType + "' is not supported.";
                    myLog.Error(errMsg);
                    break;
            }
            return sLaneImageKeyResult;
        }

        /// <summary>
        /// Replaces all lanes in the flow layout panel lanes with an array of new lanes that are to be shown.
        /// </summary>
        public static void ShowLanes(FlowLayoutPanel flowLayoutPanelLanesContainer, ArrayList LanesArrayList)
        {
            // Existing buttons are removed first. Every element must be a LaneButton, since
            // ToArray(typeof(LaneButton)) throws otherwise.
            flowLayoutPanelLanesContainer.Controls.Clear();
            //Once we have built our lanes we will add them to the 
            //flowLayoutPanelLanes so that they are shown in the UI.
            flowLayoutPanelLanesContainer.Controls.AddRange((Control[])LanesArrayList.ToArray(typeof(LaneButton)));
            // Alignment runs after the add so that sizing works on the new buttons.
            AlignLanes(flowLayoutPanelLanesContainer);
        }

        /// <summary>
        /// Converts an array of lane objects into array of namevalue pairs, which represents the current data of the current
        /// lane configuration as needed by the lane configuration interface.
        /// </summary>
        public static ArrayList GetCurLanesSnapshot(FlowLayoutPanel flowLayoutPanelLanes)
        {
            ArrayList resultArleLanes = new ArrayList();
            foreach (LaneButton laneButton in flowLayoutPanelLanes.Controls)
            {
                // Each lane becomes a one-entry collection of image key to status.
                // GetLanesObjectsByLanesSnapshot and GetLanesInfoXMLByLanesConfigData both expect
                // this shape.
                NameValueCollection nvcOutput = new NameValueCollection();
                string sKey = "";
                if (laneButton.BackgroundImage != null && laneButton.BackgroundImage.Tag != null)
                {
                    sKey = laneButton.BackgroundImage.Tag.ToString();
                }
                // A button without a Tag is recorded as UNKNOWN and is rebuilt grey. A missing
                // image gives the key "".
                string sVal = "UNKNOWN";
                if (laneButton.Tag != null)
                {
                    sVal = laneButton.Tag.ToString();
                }
                nvcOutput.Add(sKey, sVal);
                resultArleLanes.Add(nvcOutput);
            }
            return resultArleLanes;
        }

        /// <summary>
        /// Creates an array list of LaneButton objects containing all the lanes needed to render a lane configuraiton on the screen. 
        /// These lane objects can be then added into a flow layout panel using ShowLanes method.
        /// </summary>
        public static ArrayList GetLanesObjectsByLanesSnapshot(ArrayList LanesSnapshotArrayList)
        {
            // A size of 0,0 means the default 50x150.
            return GetLanesObjectsByLanesSnapshot(LanesSnapshotArrayList, null, 0, 0);
        }

        /// <summary>
        /// Creates an array list of LaneButton objects containing all the lanes needed to render a lane configuraiton on the screen. 
        /// These lane objects can be then added into a flow layout panel using ShowLanes method.
        /// This method gives an ability to use an external image list - useful in the report designer where the buttons are not allowed as parents for the rishttextboxes and images.
        /// </summary>
        public static ArrayList GetLanesObjectsByLanesSnapshot(ArrayList LanesSnapshotArrayList, ImageList LanesImageList)
        {
            return GetLanesObjectsByLanesSnapshot(LanesSnapshotArrayList, LanesImageList, 0, 0);
        }

        

        //This overload provides a way to set lane height and width
        /// <summary>
        /// Builds an array of LaneButton objects based on the input snapshot of the current 
        /// lane layout.
        /// </summary>
        public static ArrayList GetLanesObjectsByLanesSnapshot(ArrayList LanesSnapshotArrayList, ImageList LanesImageList, int iLaneX, int iLaneY)
        {
            frmLaneEditor tmpFrm = null;
            ArrayList resultArleLanes = null;
            try
            {
                // The editor form is created even when a list is passed in. The finally block
                // disposes it, including when an unknown status throws.
                tmpFrm = new frmLaneEditor();
                resultArleLanes = new ArrayList();
                foreach (NameValueCollection nvcTemp in LanesSnapshotArrayList)
                {
                    string sLaneImageName = "";
                    if (nvcTemp.Keys.Count > 0)
                    {
                        sLaneImageName = nvcTemp.Keys[0]; ;
                    }
                    if(sLaneImageName == "")
                    {
                        myLog.Warn("[GetLanesObjectsByLanesSnapshot] sLaneImageName variable is empty! Usually means that lane direction was not defined in incoming XML.");
                    }
                    Color laneColor = Color.Empty;
                    // An entry with no key gives the name "". Get("") then returns null, which
                    // matches no case below and throws.
                    string sLaneStatusXMLValue = nvcTemp.Get(sLaneImageName);

                    //The following situations allow us to construct a lane without providing a status: 
                    //1. no "Lane" tag at
                    //2. the "status" property is missing
                    //3. the "status" property is set to ""
                    switch (sLaneStatusXMLValue)
                    {
                        case "":
                        case "OPEN":
                            laneColor = myLaneColorGreen;
                            break;
                        case "CLOSED":
                            laneColor = Color.Red;
                            break;
                        case "UNKNOWN":
                            laneColor = Color.Gray;
                            break;
                        default:
                            throw new Exception("[GetLanesObjectsByLanesSnapshot] Unknown lane status '" 
                                + sLaneStatusXMLValue + "' for the button with key '" + sLaneImageName + "'.");
                    }
                    
                    //Lane button logical type
                    LaneButton.enLaneTypes eLaneButtonTypes = LaneButton.enLaneTypes.Undefined;
                    // Only the merge, shoulder, exit and HOV prefixes get a type, ignoring case.
                    // Travel lanes, medians and "" stay Undefined.
                    if (sLaneImageName.StartsWith("link_MergeLane", StringComparison.CurrentCultureIgnoreCase))
                    {
                        eLaneButtonTypes = LaneButton.enLaneTypes.MergeLane;
                    }
                    else if (sLaneImageName.StartsWith("link_Shoulder", StringComparison.CurrentCultureIgnoreCase))
                    {
                        eLaneButtonTypes = LaneButton.enLaneTypes.Shoulder;
                    }
                    else if (sLaneImageName.StartsWith("link_ExitLane", StringComparison.CurrentCultureIgnoreCase))
                    {
                        eLaneButtonTypes = LaneButton.enLaneTypes.ExitLane;
                    }
                    else if (sLaneImageName.StartsWith("link_HOV", StringComparison.CurrentCultureIgnoreCase))
                    {
                        eLaneButtonTypes = LaneButton.enLaneTypes.HOV;
                    }
                    
                    LaneButton laneButton = new LaneButton(eLaneButtonTypes);
                    //First we check if iLaneX and iLaneY were specified as arguments during the method call
                    if (iLaneX > 0 && iLaneY > 0)
                    {
                        // Both values must be positive; a single positive value is ignored and the
                        // defaults apply.
                        laneButton.Width = iLaneX;
                        laneButton.Height = iLaneY;
                    }
                    else
                    //If the arguments do not contain these values we use the default dimensions
                    {
                        laneButton.Width = LANE_DIMENSION_DEFAULT_X;
                        laneButton.Height = LANE_DIMENSION_DEFAULT_Y;
                    }
                    laneButton.Margin = new System.Windows.Forms.Padding(0);
                    laneButton.FlatStyle = FlatStyle.Flat;

                    //In the case UI the image lands are contained in the imageListLaneImages object, which is available on the in the Form object.
                    if (LanesImageList != null)
                    {
                        laneButton.BackgroundImage = LanesImageList.Images[sLaneImageName];
                    }
                    else
                    {
                        //Otherwise the images are taken from the image list of the lane editor form
                        laneButton.BackgroundImage = tmpFrm.imageListLaneImages.Images[sLaneImageName];
                    }

                    // A key missing from the image list leaves BackgroundImage null and no Tag, so
                    // GetCurLanesSnapshot later records the key as "".
                    if (laneButton.BackgroundImage != null)
                    {
                        laneButton.BackgroundImage.Tag = sLaneImageName;
                        //We want to make sure that the image stretches in proprtion to the laneButton size at all times.
                        laneButton.BackgroundImageLayout = ImageLayout.Stretch;
                    }

                    laneButton.BackColor = laneColor;
                    // The status string is kept in Tag so that GetCurLanesSnapshot can read it
                    // back. A "" status stays "" and saves as open.
                    laneButton.Tag = sLaneStatusXMLValue;
                    laneButton.Enabled = false;
                    resultArleLanes.Add(laneButton);
                }
            }
            finally
            {
                if (tmpFrm != null)
                {
                    tmpFrm.Dispose();
                    tmpFrm = null;
                }
            }
            return resultArleLanes;
        }

        /// <summary>
        /// Centers lanes inside the parent container both horizontally and vertically.
        /// </summary>
        public static int AlignLanes(FlowLayoutPanel flowLayoutPanelLanes)
        {
            // The counter is reset for this chain. The method returns the number of resize steps
            // taken, which is 0 when nothing was resized.
            myLastNumberOfResizeIterations = 0;
            AlignLanesInternal(flowLayoutPanelLanes, 0);
            return myLastNumberOfResizeIterations;
        }

        /// <summary>
        /// Recursively resizes elements inside a flow layout panel based on the current size 
        /// of the flow layout panel.
        /// </summary>
        private static void AlignLanesInternal(FlowLayoutPanel flowLayoutPanelLanes, int iRecursionNum)
        {
            //This if condition protects against recurrence outside the main UI
            //and alignment failure when the flayout layout panel is not initialized.
            if (flowLayoutPanelLanes.Parent != null)
            {
                // Without a parent there is nothing to fit against, so nothing is resized or moved
                // and AlignLanes returns 0.
                bool bNewSizeSet = false;
                
                //Determine the controls to use for heigh calculations
                int iRoadOrientationPanelHeight = 0;
                if (flowLayoutPanelLanes.Parent.Controls["panelRoadOrientation"] != null)
                {
                    iRoadOrientationPanelHeight = flowLayoutPanelLanes.Parent.Controls["panelRoadOrientation"].Height;
                }
                if (flowLayoutPanelLanes.Controls.Count > 0)
                {
                    //These variables represent the magnitude of the alteration in the width and height of the laneButtons inside the flow layout panel.
                    int iZoomDimSteps = LANE_DIMENSION_ZOOM_STEP;
                    // Every button is resized to the first button's size plus or minus the step,
                    // so the first control's size stands for all lanes.
                    int iLaneButtonWidth = flowLayoutPanelLanes.Controls[0].Width;
                    int iLaneButtonHeight = flowLayoutPanelLanes.Controls[0].Height;
                    // MAX_RECURSION_NUM (100) also serves as the divisor here, so each step is
                    // LANE_DIMENSION_ZOOM_STEP (10) hundredths, i.e. a tenth, of the current size,
                    // and changing either constant changes the step. The division is on integers:
                    // 50x150 gives steps of 5 and 15. Below 10 pixels the step becomes 0, so the
                    // size stops changing while bNewSizeSet keeps the recursion going up to the
                    // limit.
                    int iCurWidthStep = iLaneButtonWidth * iZoomDimSteps / LanesConfigUtilities.MAX_RECURSION_NUM;
                    int iCurHeightStep = iLaneButtonHeight * iZoomDimSteps / LanesConfigUtilities.MAX_RECURSION_NUM;
                        //Here we try to determine the zoom mode.
                        //In the example below the first condition is targeted at dimensions that
                        //are a little bigger than the ones we need.
                        if ((((flowLayoutPanelLanes.Width + LanesConfigUtilities.LANE_DIMENSION_ZOOM_STEP) > flowLayoutPanelLanes.Parent.Width)
                            || ((iLaneButtonHeight + iRoadOrientationPanelHeight) > flowLayoutPanelLanes.Parent.Height))
                            && (myCurrentZoomMode == LaneConfigEnums.enZoomMode.ZoomIn
                            ||
                            myCurrentZoomMode == LaneConfigEnums.enZoomMode.None))
                        {
                            // The mode stays ZoomIn for the rest of the recursion chain, which
                            // keeps the grow branch from firing on the next level. A size that
                            // sits between the two thresholds therefore cannot switch back and
                            // forth between shrinking and growing.
                            myCurrentZoomMode = LaneConfigEnums.enZoomMode.ZoomIn;

                            int iNewWidth = flowLayoutPanelLanes.Controls[0].Width - iCurWidthStep;
                            int iNewHeight = flowLayoutPanelLanes.Controls[0].Height - iCurHeightStep;
                            flowLayoutPanelLanes.SuspendLayout();
                            foreach (LaneButton lbTmp in flowLayoutPanelLanes.Controls)
                            {
                                lbTmp.Width = iNewWidth;
                                lbTmp.Height = iNewHeight;
                                bNewSizeSet = true;
                            }
                            flowLayoutPanelLanes.ResumeLayout();
                        }
                        //This condition will apply only with a width change because
                        //the height of the lanes will never grow in a zoom out situation.
                        else if ((((flowLayoutPanelLanes.Parent.Width - flowLayoutPanelLanes.Width) > iLaneButtonWidth)
                             && ((myCurrentZoomMode == LaneConfigEnums.enZoomMode.ZoomOut)
                            || (myCurrentZoomMode == LaneConfigEnums.enZoomMode.None))
                            ))
                        {
                            myCurrentZoomMode = LaneConfigEnums.enZoomMode.ZoomOut;

                            int iNewWidth = flowLayoutPanelLanes.Controls[0].Width + iCurWidthStep;
                            int iNewHeight = flowLayoutPanelLanes.Controls[0].Height + iCurHeightStep;
                            int iWidthDefault = LanesConfigUtilities.LANE_DIMENSION_DEFAULT_X;
                            int iHeightDefault = LanesConfigUtilities.LANE_DIMENSION_DEFAULT_Y;
                            //We must make sure that we do not grow the lanes past the initial size and then zoom out.
                            //The reason is that zooming out works based on a calculation related to the size of the parent control
                            // and might be significantly larger than we need.
                            if ((iNewWidth < iWidthDefault) && (iNewHeight < iHeightDefault))
                            {
                                flowLayoutPanelLanes.SuspendLayout();
                                foreach (LaneButton lbTmp in flowLayoutPanelLanes.Controls)
                                {
                                    lbTmp.Width = iNewWidth;
                                    lbTmp.Height = iNewHeight;
                                    bNewSizeSet = true;
                                }
                                flowLayoutPanelLanes.ResumeLayout();
                            }
                        }
                }
                //Now we continue recursion iterations until we find the sutiable size.
                if (bNewSizeSet && iRecursionNum < LanesConfigUtilities.MAX_RECURSION_NUM)
                {
                    // The recursion continues only when this call applied a size. The count lives
                    // in a static field so that AlignLanes can return it after the chain ends.
                    // Because the state is static, alignment calls must not overlap.
                    ++iRecursionNum;
                    myLastNumberOfResizeIterations = iRecursionNum;
                    AlignLanesInternal(flowLayoutPanelLanes, iRecursionNum);
                }
                //Restoring default zoom mode
                myCurrentZoomMode = LaneConfigEnums.enZoomMode.None;
                // The zoom mode reset runs only after the recursive call returns, so the mode
                // holds for the whole chain and clears while unwinding. Top centers the lanes in
                // the area below the orientation panel: a parent of 400, an orientation panel of
                // 40 and a lanes panel of 150 give (400-40-150)/2+40 = 145.
                flowLayoutPanelLanes.Top = (flowLayoutPanelLanes.Parent.Height - iRoadOrientationPanelHeight - flowLayoutPanelLanes.Height) / 2 + iRoadOrientationPanelHeight;
                // Math.Abs keeps Left non-negative. With a parent of 300 and a panel of 340 the
                // offset is 20, not -20.
                flowLayoutPanelLanes.Left = Math.Abs((flowLayoutPanelLanes.Parent.Width - flowLayoutPanelLanes.Width) / 2);
            }
        }

        /// <summary>
        /// Shows general error in the message box.
        /// </summary>
        public static void ShowError(string sMessage)
        {
            // The caption is the application's product name.
            System.Windows.Forms.MessageBox.Show(sMessage, System.Windows.Forms.Application.ProductName ,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows general info in the message box.
        /// </summary>
        public static void ShowInfo(string sMessage)
        {
            System.Windows.Forms.MessageBox.Show(sMessage, System.Windows.Forms.Application.ProductName ,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows general question message in the message box.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowQuestion(string sMessage, System.Windows.Forms.MessageBoxButtons MsgBoxButtons)
        {
            return System.Windows.Forms.MessageBox.Show(sMessage, System.Windows.Forms.Application.ProductName ,MsgBoxButtons, System.Windows.Forms.MessageBoxIcon.Question);
        }

        /// <summary>
        /// Returns a property from the class of semantic colors that define the open lane cell in this module.
        /// </summary>
        public static Color OpenLaneColor
        {
            get
            {
                // This is the same colour the snapshot builder gives to open lanes.
                return myLaneColorGreen;
            }
        }

        /// <summary>
        /// Flashes target control to draw attention to it on the screen.
        /// </summary>
        /// <param name="TargetControl">Target control to flash.</param>
        public static void FlashControl(Control TargetControl, int iNumberOfFlashes)
        {
            Color CurForeColorFreeze = TargetControl.ForeColor;
            Color CurBackColorFreeze = TargetControl.BackColor;
            bool bIsHighLighted = false;
            
            for (int i = 0; i < iNumberOfFlashes; i++)
            {
                // i / 2 is integer division, done before the cast, so the exact half is compared
                // with the truncated half. Even i is plain and odd i is highlighted; for i = 3,
                // 1.5 is compared with 1.
                if ((((decimal)i) / 2) == Math.Round((decimal)(i / 2)))
                {
                    bIsHighLighted = false;
                }
                else
                {
                    bIsHighLighted = true;
                }

                Type objectType = TargetControl.GetType();
                // Only a control whose runtime type name is "Label" flashes. Other controls,
                // including subclasses with other names, run through the loop without delay and
                // just get their colours restored.
                switch(objectType.Name.ToLower())
                {
                    case "label":
                        if (bIsHighLighted)
                        {
                            TargetControl.BackColor = System.Drawing.Color.Red;
                            TargetControl.ForeColor = System.Drawing.Color.Yellow; ;
                        }
                        else
                        {
                            TargetControl.BackColor = System.Drawing.Color.Yellow;
                            TargetControl.ForeColor = System.Drawing.Color.Red;;
                        }

                        //Pumps the events queue to stimulate the redrawing on the main menu
                        System.Windows.Forms.Application.DoEvents();
                        // Each step sleeps iNumberOfFlashes * 20 ms on the calling thread, so n
                        // flashes block for about n*n*20 ms; 5 flashes take 500 ms.
                        System.Threading.Thread.Sleep(iNumberOfFlashes * 20);
                        break;
                    default:
                        break;
                }
            }
            // The colours captured before the loop are put back after the last step.
            TargetControl.ForeColor = CurForeColorFreeze;
            TargetControl.BackColor = CurBackColorFreeze;
        }

        /// <summary>
        /// Builds the path of a temp debug log file on the desktop and passes the string on.
        /// </summary>
        public static void LogToFile(string sStringToSave)
        {
            //Saves to Desktop
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            string fileName = "FenteTixClient.Temp.log";
            // The final overload has an empty body, so no file is written.
            LogToFile(sStringToSave, folder + @"\" + fileName);
        }

        /// <summary>
        /// Passes the string on for the specified log path without appending.
        /// </summary>
        public static void LogToFile(string sStringToSave, string sLogPath)
        {
            LogToFile(sStringToSave, sLogPath, false);
        }

        /// <summary>
        /// Writing to the debug log file is disabled; this method does nothing.
        /// </summary>
        public static void LogToFile(string sStringToSave, string sLogPath, bool bAppend)
        {
        }

        /// <summary>
        /// Flips the target flow layout panel 180 degrees.
        /// </summary>
        public static FlowLayoutPanel FlipLanes180(FlowLayoutPanel flowLayoutPanel)
        {
            int iIndex = flowLayoutPanel.Controls.Count - 1;
            // iIndex stays at the last position, so each pass takes whatever control is currently
            // last and inserts it at iIndex - i. For [A,B,C], C moves to 0 giving [C,A,B], then B
            // moves to 1 giving [C,B,A], then A stays at 2. An empty panel skips the loop.
            for (int i = flowLayoutPanel.Controls.Count - 1; i >= 0; i -= 1)
            {
                LaneButton currentLaneButton = ((LaneButton)flowLayoutPanel.Controls[iIndex]);
                flowLayoutPanel.Controls.SetChildIndex(currentLaneButton, iIndex - i);
                if (currentLaneButton.LaneType == LaneButton.enLaneTypes.Shoulder)
                {
                    // Only shoulder images are rotated here; RotateLaneImages180 covers the other
                    // lanes. RotateFlip changes the Image object itself.
                    currentLaneButton.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
            }
            return flowLayoutPanel;
        }

        /// <summary>
        /// Loops and rotates 180 degrees all the images in the flow layout panel non shoulder lane definitions
        /// </summary>
        public static FlowLayoutPanel RotateLaneImages180(FlowLayoutPanel flowLayoutPanel)
        {
            // Shoulders are left out by default.
            return RotateLaneImages180(flowLayoutPanel, false);
        }

        /// <summary>
        /// Loops and rotates 180 degrees all the images in the flow layout panel including shoulder images.
        /// </summary>
        public static FlowLayoutPanel RotateLaneImages180(FlowLayoutPanel flowLayoutPanel, bool bRotateShoulders)
        {
            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                LaneButton currentLaneButton = ((LaneButton)flowLayoutPanel.Controls[i]);
                if (currentLaneButton.BackgroundImage != null)
                {
                    if (bRotateShoulders || currentLaneButton.LaneType != LaneButton.enLaneTypes.Shoulder)
                    {
                        currentLaneButton.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                }
            }
            // RotateFlip changes the image without notifying the control, so Invalidate forces a
            // repaint.
            flowLayoutPanel.Invalidate();
            return flowLayoutPanel;
        }

        /// <summary>
        /// Printing of the lanes is not supported; this method does nothing.
        /// </summary>
        public static void PrintOutLanes(FlowLayoutPanel flowLayoutPanel)
        {
        }

        /// <summary>
        /// This function gets the simplified direction from a long description.
        /// </summary>
        public static LaneConfigEnums.enLaneDirection GetSimplifiedDirectionFromActualDirection(string sDirection)
        {
            LaneConfigEnums.enLaneDirection returnDirection = LaneConfigEnums.enLaneDirection.None;
            // Both spaced and unspaced compound names are accepted; anything else gives None.
            switch (sDirection.ToLower())
            {
                case "south":
                case "west":
                case "inner loop":
                case "south west":
                case "southwest":
                case "south east":
                case "southeast":
                    returnDirection = LaneConfigEnums.enLaneDirection.Left;
                    break;

                case "north":
                case "east":
                case "outer loop":
                case "north east":
                case "northeast":
                case "north west":
                case "northwest":
                    returnDirection = LaneConfigEnums.enLaneDirection.Right;
                    break;
                default:
                    returnDirection = LaneConfigEnums.enLaneDirection.None;
                    break;
            }
            return returnDirection;
        }

        /// <summary>
        /// Adjusts all the merge and exit ramps to the new road orientation in the flow layout panel
        /// so that the ramps are facing the exact opposite direction to the new road orientation.
        /// </summary>
        public static void AdjustEntranceAndExitRamps(LaneButton targetLaneButton, LaneConfigEnums.enRampSide rampSide, int iRampIndex, ImageList imageListLaneImages, ref FlowLayoutPanel flowLayoutPanelLanes)
        {
            // The cases swap exit and merge and toggle the "L" suffix:
            // ExitLaneRight/MergeLaneRightL, ExitLaneLeft/MergeLaneLeftL,
            // MergeLaneLeft/ExitLaneLeftL and MergeLaneRight/ExitLaneRightL, with rampSide
            // choosing which way. BackgroundImage must not be null.
            if (targetLaneButton.BackgroundImage.Tag != null)
            {
                // No key produced by one case is the source key of a later case with the same
                // rampSide. So even when targetLaneButton is the control being replaced, at most
                // one replacement happens per call.
                if (targetLaneButton.BackgroundImage.Tag.ToString() == "link_ExitLaneRight.GIF" && rampSide == LaneConfigEnums.enRampSide.Left)
                {
                    string imageKey = "link_MergeLaneRightL.GIF";
                    Image imageToSave = imageListLaneImages.Images[imageKey];
                    // ReplaceLaneButtonInFlowLayoutArray rejects an image without a Tag, so the
                    // key is set first.
                    imageToSave.Tag = imageKey;
                    flowLayoutPanelLanes = ReplaceLaneButtonInFlowLayoutArray(flowLayoutPanelLanes, iRampIndex, imageToSave, LaneButton.enLaneTypes.MergeLane);
                }

                if (targetLaneButton.BackgroundImage.Tag.ToString() == "link_MergeLaneRightL.GIF" && rampSide == LaneConfigEnums.enRampSide.Right)
                {
                    string imageKey = "link_ExitLaneRight.GIF";
                    Image imageToSave = imageListLaneImages.Images[imageKey];
                    imageToSave.Tag = imageKey;
                    flowLayoutPanelLanes = ReplaceLaneButtonInFlowLayoutArray(flowLayoutPanelLanes, iRampIndex, imageToSave, LaneButton.enLaneTypes.MergeLane);
                }

                if (targetLaneButton.BackgroundImage.Tag.ToString() == "link_ExitLaneLeft.GIF" && rampSide == LaneConfigEnums.enRampSide.Right)
                {
                    string imageKey = "link_MergeLaneLeftL.GIF";
                    Image imageToSave = imageListLaneImages.Images[imageKey];
                    imageToSave.Tag = imageKey;
                    flowLayoutPanelLanes = ReplaceLaneButtonInFlowLayoutArray(flowLayoutPanelLanes, iRampIndex, imageToSave, LaneButton.enLaneTypes.MergeLane);
                }

                if (targetLaneButton.BackgroundImage.Tag.ToString() == "link_MergeLaneLeftL.GIF" && rampSide == LaneConfigEnums.enRampSide.Left)
                {
                    string imageKey = "link_ExitLaneLeft.GIF";
                    Image imageToSave = imageListLaneImages.Images[imageKey];
                    imageToSave.Tag = imageKey;
                    flowLayoutPanelLanes = ReplaceLaneButtonInFlowLayoutArray(flowLayoutPanelLanes, iRampIndex, imageToSave, LaneButton.enLaneTypes.MergeLane);
                }

                if (targetLaneButton.BackgroundImage.Tag.ToString() == "link_MergeLaneLeft.GIF" && rampSide == LaneConfigEnums.enRampSide.Right)
                {
                    string imageKey = "link_ExitLaneLeftL.GIF";
                    Image imageToSave = imageListLaneImages.Images[imageKey];
                    imageToSave.Tag = imageKey;
                    flowLayoutPanelLanes = ReplaceLaneButtonInFlowLayoutArray(flowLayoutPanelLanes, iRampIndex, imageToSave, LaneButton.enLaneTypes.MergeLane);
                }

                if (targetLaneButton.BackgroundImage.Tag.ToString() == "link_MergeLaneRight.GIF" && rampSide == LaneConfigEnums.enRampSide.Left)
                {
                    string imageKey = "link_ExitLaneRightL.GIF";
                    Image imageToSave = imageListLaneImages.Images[imageKey];
                    imageToSave.Tag = imageKey;
                    flowLayoutPanelLanes = ReplaceLaneButtonInFlowLayoutArray(flowLayoutPanelLanes, iRampIndex, imageToSave, LaneButton.enLaneTypes.MergeLane);
                }

                if (targetLaneButton.BackgroundImage.Tag.ToString() == "link_ExitLaneLeftL.GIF" && rampSide == LaneConfigEnums.enRampSide.Left)
                {
                    string imageKey = "link_MergeLaneLeft.GIF";
                    Image imageToSave = imageListLaneImages.Images[imageKey];
                    imageToSave.Tag = imageKey;
                    flowLayoutPanelLanes = ReplaceLaneButtonInFlowLayoutArray(flowLayoutPanelLanes, iRampIndex, imageToSave, LaneButton.enLaneTypes.MergeLane);
                }

                if (targetLaneButton.BackgroundImage.Tag.ToString() == "link_ExitLaneRightL.GIF" && rampSide == LaneConfigEnums.enRampSide.Right)
                {
                    string imageKey = "link_MergeLaneRight.GIF";
                    Image imageToSave = imageListLaneImages.Images[imageKey];
                    imageToSave.Tag = imageKey;
                    flowLayoutPanelLanes = ReplaceLaneButtonInFlowLayoutArray(flowLayoutPanelLanes, iRampIndex, imageToSave, LaneButton.enLaneTypes.MergeLane);
                }
            }
        }

        /// <summary>
        /// Make a deep copy of an object
        /// </summary>
        /// <param name="objToClone">The object to make a clone of</param>
        /// <returns>The cloned object</returns>
        public static object Clone(object objToClone)
        {
            MemoryStream mem = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            // Every object in the graph must be serializable, or Serialize throws.
            bf.Serialize(mem, objToClone);
            //reset the memory stream for reading
            mem.Position = 0;
            // Serialize leaves the stream position at the end, so the reset above is needed before
            // reading.
            object result = bf.Deserialize(mem);
            mem.Close();
            return result;
        }
        #endregion

    }
}
