using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using System.Drawing.Imaging;

using log4net;
using log4net.Config;

namespace org.fentetix.client.lanesconfig
{
    public partial class frmLaneEditorLight : frmFenteTix
    {
        #region Data Elements
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private LaneConfigData myLanesLayoutAndStatusInfo = null;
        private Color myDefaultDropDownBGColor = Color.Empty;
        private string myOriginalLanesConfig = "";

        #endregion

        #region Constructors and Initializers
        public frmLaneEditorLight(LaneConfigData LanesLayoutAndStatusInfo)
        {
            InitializeComponent();
            // the program's colours over the designer's (its buttons are black)
            InitForm(this);

            myLanesLayoutAndStatusInfo = LanesLayoutAndStatusInfo;
            myOriginalLanesConfig = LanesConfigUtilities.GetLanesInfoXMLByLanesConfigData(LanesLayoutAndStatusInfo);
        }
        #endregion

        #region GUI Events
        private void frmLaneEditorLight_Load(object sender, EventArgs e)
        {
            // Under Mono, scaled to the substitute font, the client area can end above the bottom buttons: they are kept whole
            ClientSize = new Size(ClientSize.Width, Math.Max(ClientSize.Height, panelButtons.Bottom + panelButtons.Margin.Bottom));
            ArrayList myLanes = LanesConfigUtilities.GetLanesObjectsByLanesSnapshot(myLanesLayoutAndStatusInfo.LanesLayout);
            LanesConfigUtilities.ShowLanes(flowLayoutPanelLanes, myLanes);

            int curIndexLeft, curIndexRight, curIndexByText, newWidth, shift;

            if (myLanesLayoutAndStatusInfo.RoadFormat == LaneConfigEnums.enDirectionMode.Dual)
            {
                curIndexLeft = -1; curIndexRight = -1;

                if (myLanesLayoutAndStatusInfo.RoadOrientationIndex != -1)
                {
                    curIndexLeft = myLanesLayoutAndStatusInfo.RoadOrientationIndex;
                    curIndexRight = myLanesLayoutAndStatusInfo.RoadOrientationIndex;
                }
                else
                {
                    curIndexLeft = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationLeft, ddlRoadDirectionLeft);
                    curIndexRight = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationRight, ddlRoadDirectionRight);
                }

                if (curIndexLeft != -1)
                {
                    // select left-side dropdown box
                    ddlRoadDirectionLeft.SelectedIndex = curIndexLeft;
                    if (myLanesLayoutAndStatusInfo.RoadOrientationIndex == -1)
                    {
                        myLanesLayoutAndStatusInfo.RoadOrientationIndex = curIndexLeft;
                    }
                }
                else if (curIndexRight != -1)
                {
                    // select right-side dropdown box
                    ddlRoadDirectionRight.SelectedIndex = curIndexRight;
                    if (myLanesLayoutAndStatusInfo.RoadOrientationIndex == -1)
                    {
                        myLanesLayoutAndStatusInfo.RoadOrientationIndex = curIndexRight;
                    }
                }
                else
                {
                    // yell for because one of the four directions (NESW) must remain constant across lanes config
                    myLog.Warn("[frmLaneEditorLight ..ctor] Unknown directions '" + myLanesLayoutAndStatusInfo.RoadOrientationLeft + "' and '" + myLanesLayoutAndStatusInfo.RoadOrientationRight + "'");
                }

                // done with processing road orientation
                panelRoadOrientationSingle.Visible = false;
                panelRoadOrientation.Visible = true;
            }
            else if (myLanesLayoutAndStatusInfo.RoadFormat == LaneConfigEnums.enDirectionMode.Single)
            {
                curIndexLeft = -1;

                if (myLanesLayoutAndStatusInfo.RoadOrientationIndex != -1)
                {
                    curIndexLeft = myLanesLayoutAndStatusInfo.RoadOrientationIndex;
                }
                else
                {

                    curIndexLeft = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationSingle, ddlRoadDirectionSingle);
                }

                if (curIndexLeft != -1)
                {
                    ddlRoadDirectionSingle.SelectedIndex = curIndexLeft;
                }
                else
                {
                    // yell for because one of the four main directions (NESW) must remain constant across lanes config
                    myLog.Warn("[frmLaneEditorLight ..ctor] Unknown direction '" + myLanesLayoutAndStatusInfo.RoadOrientationSingle + "'");
                }

                panelRoadOrientationSingle.Visible = true;
                panelRoadOrientation.Visible = false;
            }

            // fit as much as possible
            // INFO set width to 2x width of the action buttons (based on empirical formula observation)
            newWidth = ((btnSaveAndReturn.Width + btnSaveAndReturn.Padding.Horizontal + btnCloseWithoutSaving.Width + btnCloseWithoutSaving.Padding.Horizontal + btnFullEditor.Width + btnFullEditor.Padding.Horizontal) * 2);
            Width = newWidth;

            if (Width - flowLayoutPanelLanes.Width < 1)
            {
                // cut plenty of clearance space
                int extraclearance = flowLayoutPanelLanes.Width/flowLayoutPanelLanes.Controls.Count;
                Width = flowLayoutPanelLanes.Width + extraclearance;
            }

            if (Owner != null)
            {
                // move myself to owner's direction
                shift = Owner.Width - Width;
                if (shift > 0)
                {
                    Left = Owner.Left + Math.Abs(shift);
                }
                else
                {
                    Left = Owner.Left - Math.Abs(shift);
                }
            }

            if (Left < 0) Left = 0;
            if ((flowLayoutPanelLanes.Left + flowLayoutPanelLanes.Width) > flowLayoutPanelLanes.Parent.Width)
            {
                // shift lanes to the left edge
                flowLayoutPanelLanes.Left = 2;
            }
            lblHint.Left = (Width - lblHint.Width) / 2;

            // hook up Lane-related Events
            foreach (LaneButton curButton in flowLayoutPanelLanes.Controls)
            {
                curButton.DoubleClick += new EventHandler(LaneButton_DoubleClick);
                curButton.Enabled = true;
            }

            myDefaultDropDownBGColor = ddlRoadDirectionLeft.BackColor;

            LaneConfigEnums.enLaneDirection targetLaneDir;
            if (myLanesLayoutAndStatusInfo.RoadFormat == LaneConfigEnums.enDirectionMode.Single)
            {
                targetLaneDir = LanesConfigUtilities.GetSimplifiedDirectionFromActualDirection(ddlRoadDirectionSingle.Text);

                if (targetLaneDir == LaneConfigEnums.enLaneDirection.West)
                {
                    flowLayoutPanelLanes = LanesConfigUtilities.RotateLaneImages180(flowLayoutPanelLanes);
                }

                myLanesLayoutAndStatusInfo.RoadOrientationSingle = ddlRoadDirectionSingle.Text.ToLower();
            }

            flowLayoutPanelLanes.Left = Math.Abs((Width - flowLayoutPanelLanes.Width) / 2);

            // flowLayoutPanelLane do not consider any lblHint, which needs 21 in height, so we take it into account
            int previousMarker = lblHint.Top + lblHint.Height + lblHint.Margin.Vertical;
            flowLayoutPanelLanes.Top = previousMarker + 10;

            Utils.AnimateWindow(this, 200, AnimateWindowFlags.AW_HOR_POSITIVE | AnimateWindowFlags.AW_CENTER | AnimateWindowFlags.AW_ACTIVATE);

            // trick: turn off because We're allowing the user to do full editing action anyway!
            btnSaveAndReturn.Enabled = false;
        }

        private void btnCloseWithoutSaving_Click(object sender, EventArgs e)
        {
            myLanesLayoutAndStatusInfo.LanesEditorExitState = LaneConfigEnums.enRequestedAction.NoAction;
            myLanesLayoutAndStatusInfo.LanesLayout = null;

            Hide();
        }

        public override LaneConfigData LanesLayoutAndStatusInfo
        {
            get
            {
                return myLanesLayoutAndStatusInfo;
            }
        }

        private void btnSaveAndReturn_Click(object sender, EventArgs e)
        {
            string curLanesConfig;

            if (myLanesLayoutAndStatusInfo.RoadFormat == LaneConfigEnums.enDirectionMode.Dual)
            {
                if (ddlRoadDirectionLeft.SelectedIndex != -1)
                {
                    myLanesLayoutAndStatusInfo.LanesLayout = LanesConfigUtilities.GetCurLanesSnapshot(flowLayoutPanelLanes);
                    myLanesLayoutAndStatusInfo.RoadOrientationLeft = ddlRoadDirectionLeft.Text.ToLower();
                    myLanesLayoutAndStatusInfo.RoadOrientationRight = ddlRoadDirectionRight.Text.ToLower();
                    myLanesLayoutAndStatusInfo.RoadOrientationIndex = ddlRoadDirectionLeft.SelectedIndex;

                    // close editor, save lanes config only if it has been changed from original
                    curLanesConfig = LanesConfigUtilities.GetLanesInfoXMLByLanesConfigData(myLanesLayoutAndStatusInfo);
                    if (myOriginalLanesConfig == curLanesConfig)
                    {
                        myLanesLayoutAndStatusInfo.LanesEditorExitState = LaneConfigEnums.enRequestedAction.NoAction;
                    }
                    else
                    {
                        myLanesLayoutAndStatusInfo.LanesEditorExitState = LaneConfigEnums.enRequestedAction.Update;
                    }
                    Hide();
                }
                else
                {
                    // Attract user's attention by flashing
                    timer.Start();
                    MessageBox.Show("Please define road orientation by clicking on one of the flashing dropdown boxes.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (myLanesLayoutAndStatusInfo.RoadFormat == LaneConfigEnums.enDirectionMode.Single)
            {
                if (ddlRoadDirectionSingle.SelectedIndex != -1)
                {
                    LaneConfigEnums.enLaneDirection targetLaneDir = LanesConfigUtilities.GetSimplifiedDirectionFromActualDirection(myLanesLayoutAndStatusInfo.RoadOrientationSingle);
                    myLanesLayoutAndStatusInfo.LanesLayout = LanesConfigUtilities.GetCurLanesSnapshot(flowLayoutPanelLanes);
                    myLanesLayoutAndStatusInfo.RoadOrientationSingle = ddlRoadDirectionSingle.Text.ToLower();
                    myLanesLayoutAndStatusInfo.RoadOrientationIndex = ddlRoadDirectionSingle.SelectedIndex;

                    // close editor, save lanes config only if it has been changed from original
                    curLanesConfig = LanesConfigUtilities.GetLanesInfoXMLByLanesConfigData(myLanesLayoutAndStatusInfo);
                    if (myOriginalLanesConfig == curLanesConfig)
                    {
                        myLanesLayoutAndStatusInfo.LanesEditorExitState = LaneConfigEnums.enRequestedAction.NoAction;
                    }
                    else
                    {
                        myLanesLayoutAndStatusInfo.LanesEditorExitState = LaneConfigEnums.enRequestedAction.Update;
                    }
                    Hide();
                }
                else
                {
                    // Attract user's attention by flashing
                    timer.Start();
                    MessageBox.Show("Please define road orientation by clicking on the flashing dropdown box.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Show Full Lane Editor 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFullEditor_Click(object sender, EventArgs e)
        {
            myLanesLayoutAndStatusInfo.LanesLayout = LanesConfigUtilities.GetCurLanesSnapshot(flowLayoutPanelLanes);

            frmLaneEditor dlg = new frmLaneEditor(myLanesLayoutAndStatusInfo);
            // align the full editor with the bottom-left corner of the owner
            dlg.Top = Owner.Top + Owner.Height - dlg.Height;
            dlg.Left = Owner.Left;
            dlg.ShowDialog(this);

            myLanesLayoutAndStatusInfo = dlg.LanesLayoutAndStatusInfo;
            Hide();
        }

        private void frmLaneEditorLight_SizeChanged(object sender, EventArgs e)
        {
            // position center before action buttons and recenter the road orientation caption
            lblRoadOrientation.Left = (lblRoadOrientation.Parent.Width - lblRoadOrientation.Width) / 2;

            // position center before action buttons and recenter the road orientation caption
            lblRoadOrientationSingle.Left = (lblRoadOrientationSingle.Parent.Width - lblRoadOrientationSingle.Width) / 2;

            // position right before margin
            panelButtons.Left = panelButtons.Parent.Width - panelButtons.Width - panelButtons.Parent.Margin.Horizontal;

            // position center
            btnFullEditor.Left = (btnFullEditor.FindForm().Width - btnFullEditor.Width - btnFullEditor.Margin.Horizontal) / 2;
        }

        /// <summary>
        /// Handles DoubleClick Event of Lane Button
        /// Switch Information by double clicking current Lane Info Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LaneButton_DoubleClick(object sender, EventArgs e)
        {
            SwitchStatus((LaneButton)sender);

            btnSaveAndReturn.Enabled = true;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Switch Lane Status
        /// </summary>
        /// <param name="targetLaneButton"></param>
        private void SwitchStatus(LaneButton targetLaneButton)
        {
            if (targetLaneButton != null)
            {
                string curLaneTag = targetLaneButton.Tag.ToString();

                switch (curLaneTag)
                {
                    case "":
                    case "OPEN":
                        targetLaneButton.BackColor = Color.Red;
                        targetLaneButton.Tag = "CLOSED";
                        break;
                    case "CLOSED":
                        targetLaneButton.BackColor = Color.Gray;
                        targetLaneButton.Tag = "UNKNOWN";
                        break;
                    case "UNKNOWN":
                        targetLaneButton.BackColor = LanesConfigUtilities.OpenLaneColor;
                        targetLaneButton.Tag = "OPEN";
                        break;
                }
            }
        }


        private void ddlRoadDirectionLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            // force select the right box to contain the value of left box. this would also enables user to use Save button
            ddlRoadDirectionRight.SelectedIndex = ddlRoadDirectionLeft.SelectedIndex;
            btnSaveAndReturn.Enabled = true;
        }

        private void ddlRoadDirectionRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            // force select the left box to contain the value of right box. this would also enables user to use Save button
            ddlRoadDirectionLeft.SelectedIndex = ddlRoadDirectionRight.SelectedIndex;
            btnSaveAndReturn.Enabled = true;
        }

        /// <summary>
        /// Flashing the dropdown boxes to highlight to user to select its value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (ddlRoadDirectionLeft.BackColor == Color.Red)
            {
                ddlRoadDirectionLeft.BackColor = myDefaultDropDownBGColor;
            }
            else
            {
                ddlRoadDirectionLeft.BackColor = Color.Red;
            }

            if (ddlRoadDirectionRight.BackColor == Color.Red)
            {
                ddlRoadDirectionRight.BackColor = myDefaultDropDownBGColor;
            }
            else
            {
                ddlRoadDirectionRight.BackColor = Color.Red;
            }

            if (ddlRoadDirectionSingle.BackColor == Color.Red)
            {
                ddlRoadDirectionSingle.BackColor = myDefaultDropDownBGColor;
            }
            else
            {
                ddlRoadDirectionSingle.BackColor = Color.Red;
            }
        }


        private void ddlRoadDirectionLeft_Click(object sender, EventArgs e)
        {
            // attention attraction (flashing) relies on timer, which must be turned off after the 1st user interaction
            timer.Stop();

            // after the user has switched interaction with any of the direction boxes, reset color to default
            ddlRoadDirectionLeft.BackColor = myDefaultDropDownBGColor;
            ddlRoadDirectionRight.BackColor = myDefaultDropDownBGColor;

            ddlRoadDirectionLeft.Invalidate(true);
            ddlRoadDirectionRight.Invalidate(true);
        }

        private void ddlRoadDirectionSingle_Click(object sender, EventArgs e)
        {
            // attention attraction (flashing) relies on timer, which must be turned off after the 1st user interaction
            timer.Stop();

            // after the user has switched interaction with any of the direction boxes, reset color to default
            ddlRoadDirectionSingle.BackColor = myDefaultDropDownBGColor;
        }


        private void ddlRoadDirectionSingle_SelectedIndexChanged(object sender, EventArgs e)
        {
            LaneConfigEnums.enLaneDirection targetLaneAssumedBaseDirection = LaneConfigEnums.enLaneDirection.Undefined;
            foreach (Control topLaneButton in flowLayoutPanelLanes.Controls)
            {
                LaneButton curLaneButton = (LaneButton)topLaneButton;
                if (curLaneButton.LaneType == LaneButton.enLaneTypes.Shoulder || curLaneButton.LaneType == LaneButton.enLaneTypes.Median) continue;

                targetLaneAssumedBaseDirection = LanesConfigUtilities.GetSimplifiedLaneDirectionByLaneImageName(curLaneButton);
                break;
            }

            if (flowLayoutPanelLanes.Controls.Count > 0)
            {
                LaneConfigEnums.enLaneDirection selectedLaneDirection = LanesConfigUtilities.GetSimplifiedDirectionFromActualDirection(ddlRoadDirectionSingle.Text);

                // only need to refresh (flip-flop) images if lanes are not identical to drop-box's direction value and
                // the assumption is that the lane diretion cardinal must be one of NS-EW for Single direction.
                if (selectedLaneDirection != LaneConfigEnums.enLaneDirection.Undefined && selectedLaneDirection != targetLaneAssumedBaseDirection)
                {
                    for (int indexer = 0; indexer < flowLayoutPanelLanes.Controls.Count; indexer++)
                    {
                        LaneButton curLaneButton = (LaneButton)flowLayoutPanelLanes.Controls[indexer];

                        if (curLaneButton.BackgroundImage != null)
                        {
                            if (curLaneButton.BackgroundImage.Tag != null)
                            {
                                string curLaneImageName = curLaneButton.BackgroundImage.Tag.ToString();
                                if (curLaneImageName != "")
                                {
                                    string oppositeLaneImageName = LanesConfigUtilities.GetOppositeDirectionLaneImageKey(curLaneImageName);
                                    if (oppositeLaneImageName != "")
                                    {
                                        flowLayoutPanelLanes.Controls[indexer].BackgroundImage.Tag = oppositeLaneImageName;
                                    }
                                    else
                                    {
                                        myLog.Error("[frmLaneEditorLight][ddlRoadDirectionSingle_SelectedIndexChanged] Could not determine the counterpart image key for LaneButton '" + curLaneImageName + "'");
                                    }
                                }
                                else
                                {
                                    myLog.Error("[frmLaneEditorLight][ddlRoadDirectionSingle_SelectedIndexChanged]. Unexpected condition. curLaneButton.BackgroundImage.Tag is empty");
                                }
                            }
                            else
                            {
                                myLog.Error("[frmLaneEditorLight][ddlRoadDirectionSingle_SelectedIndexChanged]. Unexpected condition. curLaneButton.BackgroundImage.Tag is null.");
                            }
                        }
                        else
                        {
                            myLog.Error("[frmLaneEditorLight][ddlRoadDirectionSingle_SelectedIndexChanged]. Unexpected condition. curLaneButton.BackgroundImage is null.");
                        }

                    }// end for

                    // Do to tag-only swapping, we need a full refresh
                    this.Refresh();
                }// end if
            }


            btnSaveAndReturn.Enabled = true;
        }

        #endregion
    }
}
