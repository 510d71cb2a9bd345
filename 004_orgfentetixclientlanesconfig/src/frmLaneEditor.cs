/*
 * Edits a road cross-section as a left-to-right row of LaneButton controls in
 * flowLayoutPanelLanes. Each button holds its link_ image key in BackgroundImage.Tag and its
 * status in Tag. InitWithLanes and AddLane turn LaneConfigData into buttons, and
 * GetCurLanesSnapshot turns the buttons back into the same key/status list; mode switches and save
 * both rely on that round trip. Menu, preset, move and status buttons act through AddLane or the
 * static myLastSelectedLane. Static flags shared by SetOrientationBarMode and the checkbox
 * handlers track single-direction versus bidirectional mode. Save validates the row, writes back
 * into the same LaneConfigData, and hides the form so callers can still read
 * LanesLayoutAndStatusInfo.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.gui;

namespace org.fentetix.client.lanesconfig
{
	/// <summary>
	/// Lane configuration editor form.
	/// </summary>
    public class frmLaneEditor : org.fentetix.client.gui.frmFenteTix
	{
        #region MemberVariables
        
        /// <summary>
        /// Pixels side width of individual lane image under regular zooming conditions
        /// NOTE: Because image is a vertical lane then the image width is 51 pixels (not 143!) and height is 143 pixels. 
        /// </summary>
        private const int LANE_DIMENSION_DEFAULT_X = 51;
    
        /// <summary>
        /// Pixels side height of individual lane image under regular zooming conditions.
        /// You may need to adjust this value when re-incorporating lane images.
        /// </summary>
        private const int LANE_DIMENSION_DEFAULT_Y = 143;
    
        /// <summary>
        /// The multiplier that is used to determine zooming the lane images
        /// </summary>
        private const int LANE_DIMENSION_ZOOM_STEP = 5;
    
        /// <summary>
        /// Maximum number of lanes FHWA suggests editor handles. The number may be set higher than FHWA suggested.
        /// </summary>
        private const int MAX_LANES_SUPPORTED = 25;

        /// <summary>
        /// Preset 2 lane road configuration key name + data string
        /// </summary>
        private const string LANES_PRESET__TWO_LANES = "menu_ShoulderLeft.GIF/menu_TravelLaneRight.GIF/menu_TravelLaneRight.GIF/menu_ShoulderRight.GIF";
        
        /// <summary>
        /// Preset 2 lane road with median configuration key name + data string
        /// </summary>
        private const string LANES_PRESET__TWO_BY_TWO_WITH_MEDIAN = "menu_ShoulderLeft.GIF/menu_TravelLaneLeft.GIF/menu_TravelLaneLeft.GIF/menu_MedianLeft.GIF/menu_TravelLaneRight.GIF/menu_TravelLaneRight.GIF/menu_ShoulderRight.GIF";
        
        /// <summary>
        /// Preset 4 lane road with median configuration key name + data string
        /// </summary>
        private const string LANES_PRESET__FOUR_BY_FOUR_WITH_MEDIAN = "menu_ShoulderLeft.GIF/menu_TravelLaneLeft.GIF/menu_TravelLaneLeft.GIF/menu_TravelLaneLeft.GIF/menu_TravelLaneLeft.GIF/menu_MedianLeft.GIF/menu_TravelLaneRight.GIF/menu_TravelLaneRight.GIF/menu_TravelLaneRight.GIF/menu_TravelLaneRight.GIF/menu_ShoulderRight.GIF";
        
        /// <summary>
        /// Road direction mode. Flag indicating whether road direction is setup to be against (single direction road flag is true) or the road has both directions mode enabled.
        /// </summary>
        private static bool mySingleDirectionRoadFlag = true;
        
        /// <summary>
        /// If in single direction mode this variable stores the simplified information about the road orientation labelled in the direction mode editor map as either North or South. If left
        /// indicates North. If right indicates South.
        /// </summary>
        private static LaneConfigEnums.enLaneDirection mySingleDirectionModeInfo = LaneConfigEnums.enLaneDirection.Unknown;
        
        /// <summary>
        /// Array list of currently multi-selected lanes by 'Control' keyboard key.
        /// </summary>
        private static ArrayList myMultiSelectedLanesArrayList;

        /// <summary>
        /// The last lane selected by the user
        /// </summary>
        private static LaneButton myLastSelectedLane;

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The most recent lane configuration data.
        /// </summary>
        private LaneConfigData myLanesLayoutAndStatusInfo;
        
        /// <summary>
        /// Supplemental dictionary of property values added to the lane buttons
        /// </summary>
        private Hashtable myPropertyBagCache = new Hashtable();
        
        /// <summary>
        /// Supplemental property that caches the form's original width from the designer
        /// </summary>
        private int myOriginalFormWidth = 0;
        
        /// <summary>
        /// Supplemental property that caches the form's original height from the designer
        /// </summary>
        private int myOriginalFormHeight = 0;
        
        /// <summary>
        /// Flag indicating whether control key is pressed.
        /// </summary>
        private bool myControlKeyPressed = false;
        #endregion

        #region UI ControlsVariables
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelLeft;
		private System.Windows.Forms.Button btnLeftShoulder;
		private System.Windows.Forms.ImageList imageListMain;
		private System.Windows.Forms.Button btnRightShoulder;
		private System.Windows.Forms.Button btnTravelLaneLeft;
		private System.Windows.Forms.Button btnTravelLaneRight;
		private System.Windows.Forms.Button btnBidirectionalLaneLeft;
		private System.Windows.Forms.Button btnMedianLeft;
		private System.Windows.Forms.Button btnMedianRight;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRight;
		private System.Windows.Forms.Button btnBidirectionalLaneRight;
		private System.Windows.Forms.Button btnMergeLaneLeft;
		private System.Windows.Forms.Button btnMergeLaneRight;
		/// <summary>
		/// The lane strip. Its child order is the road order from left to right, and it auto-sizes
		/// to the sum of the button widths because margins are zero and contents do not wrap. Its
		/// ControlAdded and ControlRemoved events clear bNoChanges, so every rebuild counts as a
		/// change.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelLanes;
		private System.Windows.Forms.Button btnCloseLane;
		private System.Windows.Forms.Button btnOpenLane;
		/// <summary>
		/// Buttons that act on the selected lane. SetConfigPanelState enables or greys every
		/// control in it and casts each one to Button, so it may contain only buttons.
		/// </summary>
		private System.Windows.Forms.Panel panelSelectedLaneConfig;
		private System.Windows.Forms.Button btnRemoveLane;
		private System.Windows.Forms.Button btnExitLaneLeft;
		private System.Windows.Forms.Button btnExitLaneRight;
		private System.Windows.Forms.Button btnUnknownStateLane;
		private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button btnMoveSelectedLaneRight;
        private System.Windows.Forms.Button btnMoveSelectedLaneLeft;
        private System.Windows.Forms.Button btnPreset2LaneSet;
        private System.Windows.Forms.Panel panelPresetConfig;
        private System.Windows.Forms.Button btnPreset2x2WithMedian;
        private System.Windows.Forms.Button btnPreset4x4WithMedian;
		/// <summary>
		/// Holds the link_ images that AddLane looks up by name. Every menu key menu_X.GIF needs a
		/// matching link_X.GIF here, because the new button's BackgroundImage.Tag is set right
		/// after the lookup.
		/// </summary>
		public System.Windows.Forms.ImageList imageListLaneImages;
		private System.Windows.Forms.Panel panelRoadOrientation;
		/// <summary>
		/// Paired by index with ddlRoadDirectionLeft: South/North, West/East, Inner Loop/Outer
		/// Loop, Southwest/Northeast, Southeast/Northwest. The SelectedIndexChanged handlers copy
		/// the index across, so choosing one side selects the opposite direction on the other.
		/// </summary>
		private System.Windows.Forms.ComboBox ddlRoadDirectionRight;
        private System.Windows.Forms.ComboBox ddlRoadDirectionLeft;
        private System.Windows.Forms.Label lblRoadOrientation;
		private System.Windows.Forms.ImageList imageListOrientationArrows;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// Disabled at the end of load and re-enabled by any edit (add, remove, move, status or
        /// direction list change), so it shows whether anything was touched since the form
        /// appeared.
        /// </summary>
        private org.fentetix.client.gui.GraphicalButton btnSaveAndClose;
        private org.fentetix.client.gui.GraphicalButton btnCloseWithoutSaving;

        #region Single Direction Orientation Controls
        private System.Windows.Forms.Panel panelRoadOrientationSingle;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox4;
		/// <summary>
		/// Lists all ten directions in its own order, so its indexes do not line up with the two
		/// side lists. Values are carried between the lists by text through GetDDLIndexByText.
		/// </summary>
		private System.Windows.Forms.ComboBox ddlRoadDirectionSingle;
        private System.Windows.Forms.Label lblRoadOrientationSingle;
		private System.Windows.Forms.ImageList imageListDirectionFormatImages;
        #endregion

        /// <summary>
        /// Drawn as toggle buttons. Their CheckedChanged handlers switch mode only when
        /// mySingleDirectionRoadFlag says the editor is in the other mode, which is why
        /// SetOrientationBarMode sets the flag before setting Checked.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBidirectionalMode;
        private System.Windows.Forms.CheckBox chkUnidirectionalMode;
        private System.Windows.Forms.Label lblEditorMode;
        private System.Windows.Forms.Panel panelEditorMode;
        #endregion

        #region Handling of Saving Changes

        /// <summary>
        /// Original lane configuration in xml string format to determine whether configuration changes were made.
        /// </summary>
        private string myOriginalLanesConfig = "";

        /// <summary>
        /// General flag that is set to true when no lanes are added or deleted. Used to prevent the user from accidentally closing the editor without saving changes.
        /// </summary>
        private bool bNoChanges = true;
        #endregion

        #region Misc. UI Controls variables
        /// <summary>
        /// Turned on only for the duration of ResizeForm, so the form-size change scales the child
        /// controls, and then turned off again.
        /// </summary>
        private C1.Win.C1Sizer.C1SizerLight c1SizerLight_Main;
        /// <summary>
        /// Owns the image lists and the sizer created in InitializeComponent, and is disposed with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public frmLaneEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Runs after InitializeComponent so InitCommon can read panelBottom. With no data
            // passed, InitCommon supplies an empty LaneConfigData and no lanes are built.
            InitCommon();
		}

        /// <summary>
        /// Determines the road format and sets up the orientation bar on load
        /// </summary>
        private void frmLaneEditor_Load(object sender, System.EventArgs e)
        {
            // Detects the format from the buttons the constructor already built. GetRoadFormat
            // also writes the simplified single direction into the static
            // mySingleDirectionModeInfo through ref.
            LaneConfigEnums.enDirectionMode RoadFormat = LanesConfigUtilities.GetRoadFormat(flowLayoutPanelLanes, ref mySingleDirectionModeInfo);
            myLanesLayoutAndStatusInfo.RoadFormat = RoadFormat;

            if (myLanesLayoutAndStatusInfo.RoadFormat == LaneConfigEnums.enDirectionMode.SingleDirectionRoad)
            {
                // In single-direction mode the stored orientation text decides whether the lanes
                // are shown rotated; only a South result rotates them.
                LaneConfigEnums.enLaneDirection EffectiveDirection = LanesConfigUtilities.GetSimplifiedDirectionFromActualDirection(myLanesLayoutAndStatusInfo.RoadOrientationSingle);

                if (EffectiveDirection == LaneConfigEnums.enLaneDirection.South) // Rotate lanes 180
                {
                    // The helper returns the panel and the field is reassigned with it, as after
                    // the other LanesConfigUtilities calls that take the panel.
                    flowLayoutPanelLanes = LanesConfigUtilities.RotateLaneImages180(flowLayoutPanelLanes);
                }
            }

            // With no lanes there is nothing to detect from, so bidirectional mode is forced.
            // Otherwise the overload without arguments detects the mode from the row.
            if (myLanesLayoutAndStatusInfo.LanesLayout.Count == 0)
            {
                SetOrientationBarMode(LaneConfigEnums.enDirectionMode.BidirectionalRoad);
            }
            else
            {
                SetOrientationBarMode();
            }

            // The form is scaled only if it is taller or wider than the primary screen; otherwise
            // the designer size is kept.
            if (this.Height > Screen.PrimaryScreen.Bounds.Height || this.Width > Screen.PrimaryScreen.Bounds.Width)
            {
                ResizeForm();
            }

            // Animate window effect
            Utils.AnimateWindow(this, 200, AnimateWindowFlags.AW_HOR_POSITIVE | AnimateWindowFlags.AW_CENTER | AnimateWindowFlags.AW_ACTIVATE);

            // Disabled last, because building lanes and setting direction list indexes above both
            // enable it. After this only user edits can turn it on.
            btnSaveAndClose.Enabled = false;
        }

        /// <summary>
        /// Constructor that allows to configure initial lanes configuration on the preview section.
        /// </summary>
        /// <param name="LanesLayoutAndStatusInfo">Lane configuration</param>
        public frmLaneEditor(LaneConfigData LanesLayoutAndStatusInfo) 
		{
			InitializeComponent();

            // Stored before InitCommon so that InitCommon keeps this object instead of creating an
            // empty one. Save later fills in this same object, and LanesLayoutAndStatusInfo
            // returns it.
            myLanesLayoutAndStatusInfo = LanesLayoutAndStatusInfo;

            InitCommon();

            // Builds one button per stored entry. AddLane selects each new lane in turn, so the
            // last one ends up as myLastSelectedLane and the config panel starts enabled when
            // Shown runs.
            InitWithLanes(myLanesLayoutAndStatusInfo.LanesLayout);

            // Saving original lane layout xml string to be able to do comparison check when saving changes
            myOriginalLanesConfig = LanesConfigUtilities.GetLanesInfoXMLByLanesConfigData(LanesLayoutAndStatusInfo);
        }
        #endregion

        #region Common Initializers
        /// <summary>
		/// Loads initial configuration
		/// </summary>
		private void InitCommon()
		{
			// The selection is reset because it is static and shared by every editor instance. The
			// static multi-select list is created once and then kept across instances. An empty
			// LaneConfigData is created only when none was passed. The client height is then
			// raised to panelBottom.Bottom if it is shorter: with designer values 617 + 72 = 689
			// against 688, it becomes 689.
			myLastSelectedLane = null;


			if(myMultiSelectedLanesArrayList == null)
			{
				myMultiSelectedLanesArrayList = new ArrayList();
			}

            if (myLanesLayoutAndStatusInfo == null)
            {
                myLanesLayoutAndStatusInfo = new LaneConfigData();
            }
            // the program's colours over the designer's (its buttons are black)
            InitForm(this);
            // Under Mono, scaled to the substitute font, the client area can end above the bottom buttons: they are kept whole
            ClientSize = new Size(ClientSize.Width, Math.Max(ClientSize.Height, panelBottom.Bottom));
        }

        /// <summary>
        /// Creates lanes by buttons based on lane info obtained from the control panel
        /// </summary>
        /// <param name="LaneInfoArrayList">Lanes layout traffic configuration</param>
        private void InitWithLanes(ArrayList LaneInfoArrayList)
        {
            // Clearing first makes this a full rebuild. The mode switches and MenuButton_Click
            // call it with GetCurLanesSnapshot(), which recreates every button and its image from
            // the stored key in the current order.
            flowLayoutPanelLanes.Controls.Clear();

            // Each entry is a NameValueCollection whose first key is the lane image key and whose
            // value is the status string; only the first key is read.
            foreach (NameValueCollection nvcCurLane in LaneInfoArrayList)
            {
                string sCurKeyValue = "";

                if (nvcCurLane.Keys.Count > 0)
                {
                    sCurKeyValue = nvcCurLane.Keys[0];
                }
                // An empty status counts as open, so a lane stored without a status loads green.
                // Any other unrecognised value, including the null that Get returns for a missing
                // key, throws and stops the load.
                Color newLaneColor = Color.Empty;
                var statusKey = nvcCurLane.Get(sCurKeyValue);
                switch (statusKey)
                {
                    case "":
                    case "OPEN":
                        newLaneColor = Color.Lime;
                        break;
                    case "CLOSED":
                        newLaneColor = Color.Red;
                        break;
                    case "UNKNOWN":
                        newLaneColor = Color.Gray;
                        break;
                    default:
                        throw new Exception($"[InitWithLanes] Unknown lane type '{statusKey}' for the button with key '{sCurKeyValue}'.");
                }

                // MIDDLE appends the lanes in stored order, which keeps the saved left-to-right
                // sequence. The status is passed on so AddLane can store it in Tag.
                bool bLaneAdded = AddLane(sCurKeyValue, LaneConfigEnums.enRoadSide.MIDDLE, newLaneColor, statusKey);

                // A failure (too many lanes, or a key that does not split into two parts on '_')
                // stops the rebuild and keeps the lanes added so far.
                if (!bLaneAdded)
                {
                    myLog.Warn("lanesconfig.frmLaneEditor.InitWithLanes method encountered a problem and ended prematurely. Check log for more details.");
                    ShowError("Lane Editor detected a problem with current lane configuration and could not properly display the lanes.");
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the top panel image that indicates lanes directionality based on the current lanes
        /// </summary>
        private void SetOrientationBarMode()
        {
             // Undefined means the format is detected from the current row rather than forced.
             SetOrientationBarMode(LaneConfigEnums.enDirectionMode.Undefined);
        }

        /// <summary>
        /// Overloaded. Force lane configurator to set up configuration initially in bidirectional or unidirectional road. Used when reconfiguring the table.
        /// </summary>
        /// <param name="forceDirectionMode">Direction mode</param>
        private void SetOrientationBarMode(LaneConfigEnums.enDirectionMode forceDirectionMode)
        {
            // Adjust top bar image if lane orientation is of single direction road format
            LaneConfigEnums.enDirectionMode RoadFormat = LaneConfigEnums.enDirectionMode.Undefined;

            // A forced mode wins. Otherwise detection from the buttons also refreshes
            // mySingleDirectionModeInfo through ref.
            if (forceDirectionMode != LaneConfigEnums.enDirectionMode.Undefined)
            {
                RoadFormat = forceDirectionMode;
            }
            else
            {
                RoadFormat = LanesConfigUtilities.GetRoadFormat(flowLayoutPanelLanes, ref mySingleDirectionModeInfo);
            }

            if (RoadFormat == LaneConfigEnums.enDirectionMode.BidirectionalRoad)
            {
                // 141 is panelRoadOrientation's designer Top. The single-direction panel is moved
                // to the same Top further down, so whichever panel is shown sits in the same
                // place.
                panelRoadOrientation.Top = 141;
                panelRoadOrientation.Show();

                panelRoadOrientationSingle.Hide();

                // Set before chkBidirectionalMode.Checked below, so any CheckedChanged event that
                // follows sees bidirectional mode and does not rebuild the lanes a second time.
                mySingleDirectionRoadFlag = false; // Classic double directional road editor

                chkUnidirectionalMode.BackColor = Color.FromArgb(224, 224, 224);
                chkBidirectionalMode.BackColor = Color.Cyan;

                LaneConfigEnums.enLaneDirection EffectiveDirection = LanesConfigUtilities.GetSimplifiedDirectionFromActualDirection(ddlRoadDirectionSingle.Text);

                // Carries the single-direction choice over to the two side lists. Only one list is
                // set from text; the other follows by index, as the SelectedIndexChanged handlers
                // would also do. For example, if the helper classes 'Northeast' as North,
                // ddlRoadDirectionRight gets index 3 and the left list mirrors to 'Southwest'.
                if (ddlRoadDirectionSingle.Text != "") // Handling traffic orientation from the single direction setting.
                {
                    if (EffectiveDirection == LaneConfigEnums.enLaneDirection.North)
                    {
                        ddlRoadDirectionRight.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(ddlRoadDirectionSingle.Text, ddlRoadDirectionRight);
                        ddlRoadDirectionLeft.SelectedIndex = ddlRoadDirectionRight.SelectedIndex;
                    }
                    else if (EffectiveDirection == LaneConfigEnums.enLaneDirection.South)
                    {
                        ddlRoadDirectionLeft.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(ddlRoadDirectionSingle.Text, ddlRoadDirectionLeft);
                        ddlRoadDirectionRight.SelectedIndex = ddlRoadDirectionLeft.SelectedIndex;
                    }
                }
                else // Revert original road direction settings for both lanes if direction settings in single road mode is not available
                {
                    // Without a single-direction choice, the stored left orientation is restored,
                    // and its SelectedIndexChanged handler copies the index to the right list. The
                    // stored right text is tried only when the left list still has index -1; it
                    // then mirrors back to the left in the same way.
                    ddlRoadDirectionLeft.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationLeft, ddlRoadDirectionLeft);

                    // Just in case
                    if (ddlRoadDirectionLeft.SelectedIndex == -1)
                    {
                        ddlRoadDirectionRight.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationRight, ddlRoadDirectionRight);
                    }
                }

                chkBidirectionalMode.Checked = true;
            }
            else if (RoadFormat == LaneConfigEnums.enDirectionMode.SingleDirectionRoad || RoadFormat == LaneConfigEnums.enDirectionMode.Undefined)
            {
                // Get single road direction from lanes
                LaneConfigEnums.enLaneDirection LaneDirection = LaneConfigEnums.enLaneDirection.Unknown;

                // Single direction, or a format that could not be decided: the first lane that is
                // neither a shoulder nor a median supplies the direction.
                foreach (LaneButton curLane in flowLayoutPanelLanes.Controls)
                {
                    if (curLane.LaneType != LaneButton.enLaneTypes.Shoulder && curLane.LaneType != LaneButton.enLaneTypes.Median)
                    {
                        LaneDirection = LanesConfigUtilities.GetSimplifiedLaneDirectionByLaneImageName(curLane);
                        break;
                    }
                }

                if (LaneDirection != LaneConfigEnums.enLaneDirection.Unknown)
                {
                    // North lanes take their text from the right list and South lanes from the
                    // left list. Each falls back first to the stored single orientation and then
                    // to the stored side orientation, skipping empty values. If every lane is a
                    // shoulder or median, the direction stays Unknown and nothing here runs.
                    if (LaneDirection == LaneConfigEnums.enLaneDirection.North)
                    {
                        if (ddlRoadDirectionRight.Text != "")
                        {
                            ddlRoadDirectionSingle.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(ddlRoadDirectionRight.Text, ddlRoadDirectionSingle);
                        }
                        else if (myLanesLayoutAndStatusInfo.RoadOrientationSingle != "")
                        {
                            ddlRoadDirectionSingle.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationSingle, ddlRoadDirectionSingle);
                        }
                        else if (myLanesLayoutAndStatusInfo.RoadOrientationRight != "")
                        {
                            ddlRoadDirectionSingle.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationRight, ddlRoadDirectionSingle);
                        }
                    }
                    else if (LaneDirection == LaneConfigEnums.enLaneDirection.South)
                    {
                        if (ddlRoadDirectionLeft.Text != "")
                        {
                            ddlRoadDirectionSingle.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(ddlRoadDirectionLeft.Text, ddlRoadDirectionSingle);
                        }
                        else if (myLanesLayoutAndStatusInfo.RoadOrientationSingle != "")
                        {
                            ddlRoadDirectionSingle.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationSingle, ddlRoadDirectionSingle);
                        }
                        else if (myLanesLayoutAndStatusInfo.RoadOrientationLeft != "")
                        {
                            ddlRoadDirectionSingle.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationLeft, ddlRoadDirectionSingle);
                        }
                    }
                }

                // Final fallback when nothing above selected an entry: the stored single
                // orientation text.
                if (ddlRoadDirectionSingle.SelectedIndex == -1)
                {
                    ddlRoadDirectionSingle.SelectedIndex = LanesConfigUtilities.GetDDLIndexByText(myLanesLayoutAndStatusInfo.RoadOrientationSingle, ddlRoadDirectionSingle);
                }

                if (myLanesLayoutAndStatusInfo != null) panelRoadOrientationSingle.Top = 141;
                panelRoadOrientationSingle.Show();

                panelRoadOrientation.Hide();
                
                // Set before chkUnidirectionalMode.Checked, so its CheckedChanged handler, which
                // acts only while the flag is false, does nothing here.
                mySingleDirectionRoadFlag = true; // Single directional road editor
                
                chkBidirectionalMode.BackColor = Color.FromArgb(224, 224, 224);
                chkUnidirectionalMode.BackColor = Color.Cyan;
                
                chkUnidirectionalMode.Checked = true;
            }

            // The left menu is disabled in single-direction mode, so new lanes can only come from
            // the right panel. MenuButton_Click handles that case specially for South.
            flowLayoutPanelLeft.Enabled = !mySingleDirectionRoadFlag;
        }
        #endregion       

        #region Events Handling
        private void frmLaneEditor_Shown(object sender, System.EventArgs e)
        {
            // Runs once the form is visible. If a lane was selected during construction, the panel
            // buttons are enabled and their cached colors restored; otherwise they are greyed and
            // disabled.
            SetConfigPanelState(true, panelSelectedLaneConfig); // Detect button visibility and use 'Off focus' image color
        }
        #endregion

        #region flowLayoutPanelLanes:Event Handling
        /// <summary>
        /// Any add or remove on the lane strip marks the editor as changed, including the
        /// clear-and-rebuild done by InitWithLanes and AddPresetLanes. Status changes and moves do
        /// not touch this flag.
        /// </summary>
        private void flowLayoutPanelLanes_ControlAdded(object sender, ControlEventArgs e) { bNoChanges = false; }
		private void flowLayoutPanelLanes_ControlRemoved(object sender, ControlEventArgs e) { bNoChanges = false; }
        #endregion

        #region ButtonPresetSet:Event Handling
        private void btnPreset2LaneSet_Click(object sender, System.EventArgs e)
        {
            AddPresetLanes(LANES_PRESET__TWO_LANES);
        }

        private void btnPreset2x2WithMedian_Click(object sender, System.EventArgs e)
        {
            // Re-detects the format from the new row so the orientation panels match it.
            AddPresetLanes(LANES_PRESET__TWO_BY_TWO_WITH_MEDIAN);
            SetOrientationBarMode();
        }

        private void btnPreset4x4WithMedian_Click(object sender, System.EventArgs e)
        {
            AddPresetLanes(LANES_PRESET__FOUR_BY_FOUR_WITH_MEDIAN);
            SetOrientationBarMode();
        }
        #endregion

        #region MenuButton:Aligning Lane Buttons
        /// <summary>
        /// Aligns buttons on the flowlayoutpanel based on the ZoomMode
        /// </summary>
        private void AlignLanes(LaneConfigEnums.enZoomMode ZoomMode)
        {
            // Sets every lane to the first lane's size plus or minus 5 percent of that size,
            // re-centres the strip, and recurses while a pass resized something. Zoom out runs
            // while the spare width beside the strip (form width minus strip width) is under 150.
            // Zoom in runs while it is over 170 and the grown size stays strictly below 51 x 143.
            bool laneIsReSized = false;

            if (flowLayoutPanelLanes.Controls.Count > 0)
            {
                //Height and Width parameters for resizing, according to the ZoomFactor
                int zoomFactor = LANE_DIMENSION_ZOOM_STEP;

                int originalLaneImageWidth = flowLayoutPanelLanes.Controls[0].Width;
                int originalLaneImageHeight = flowLayoutPanelLanes.Controls[0].Height;

                // Integer percentages of the current first lane's size: 51 x 143 gives steps of 2
                // and 7 (255/100 and 715/100), so one zoom-out step yields 49 x 136.
                int laneImageWidthStep = originalLaneImageWidth * zoomFactor / 100;
                int laneImageHeightStep = originalLaneImageHeight * zoomFactor / 100;

                // Example with form width 1000: 18 lanes at 51 make a 918 strip with spare 82, so
                // they shrink to 49 (882, spare 118). The next step is 49*5/100 = 2, giving 47
                // (846, spare 154), and shrinking stops.
                if ((this.Width - flowLayoutPanelLanes.Width) < 150 && ZoomMode == LaneConfigEnums.enZoomMode.ZoomOut)
                {
                    int newButtonWidth = flowLayoutPanelLanes.Controls[0].Width - laneImageWidthStep;
                    int newButtonHeight = flowLayoutPanelLanes.Controls[0].Height - laneImageHeightStep;

                    flowLayoutPanelLanes.SuspendLayout();

                    // Every lane gets the first lane's new size, so the lanes stay equal. The cast
                    // assumes the strip holds only buttons.
                    foreach (Button btn in flowLayoutPanelLanes.Controls)
                    {
                        btn.Width = newButtonWidth;
                        btn.Height = newButtonHeight;

                        laneIsReSized = true;
                    }

                    flowLayoutPanelLanes.ResumeLayout();
                }
                else if ((this.Width - flowLayoutPanelLanes.Width) > 170 && ZoomMode == LaneConfigEnums.enZoomMode.ZoomIn)
                {
                    // The grown size must stay below the default image size in both directions.
                    // From 47 x 130 the steps are 2 and 6, giving 49 x 136, which passes; the next
                    // step would reach width 51, which is not below 51, so growth stops at 49 x
                    // 136.
                    int newButtonWidth = flowLayoutPanelLanes.Controls[0].Width + laneImageWidthStep;
                    int newButtonHeight = flowLayoutPanelLanes.Controls[0].Height + laneImageHeightStep;

                    int maxSupportedImageWidth = LANE_DIMENSION_DEFAULT_X;  //Horizonal Pixels from the original image
                    int maxSupportedImageHeight = LANE_DIMENSION_DEFAULT_Y; //Vertical Pixels from the original image

                    if (newButtonWidth < maxSupportedImageWidth && newButtonHeight < maxSupportedImageHeight)
                    {
                        flowLayoutPanelLanes.SuspendLayout();

                        foreach (Button btn in flowLayoutPanelLanes.Controls)
                        {
                            btn.Width = newButtonWidth;
                            btn.Height = newButtonHeight;

                            laneIsReSized = true;
                        }

                        flowLayoutPanelLanes.ResumeLayout();
                    }
                }
            }

            // Centres the strip on every call, even when nothing was resized: form width 1000 and
            // strip width 357 give Left 321.
            flowLayoutPanelLanes.Left = (this.Width - flowLayoutPanelLanes.Width) / 2;

            // Each recursive pass re-reads the first lane's size and the strip width, which
            // changes after ResumeLayout, and stops when a pass resizes nothing.
            if (laneIsReSized)
            {
                AlignLanes(ZoomMode);
            }
        }
        #endregion       

        #region MenuButton:Event Handling
        /// <summary>
        /// Sets lane button back to its own color
        /// </summary>
        private void MenuButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Restores the color that MenuButton_MouseDown saved under the button's Name and
            // removes it from the cache, so the entry exists only while the button is held down.
            if (sender as Button != null)
            {
                Button btn = (Button)sender;
                object oLightColor = GetPropertyValueFromCache(btn.Name, true);
                btn.BackColor = ((Color)oLightColor);
            }
        }

        /// <summary>
        /// Obtains and temporarily stores background color of the button and then changes the button background to cyan color.
        /// </summary>
        private void MenuButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Saves the current color under the button's Name before painting the button cyan;
            // MenuButton_MouseUp expects this entry to exist. The exit-lane menu buttons are wired
            // only to Click, not to these two handlers.
            if (sender as Button != null)
            {
                Button btn = (Button)sender;
                
                // Store color and then change the color of the button
                PutPropertyValueToCache(btn.Name, btn.BackColor);
                btn.BackColor = Color.Cyan;
            }
        }

        /// <summary>
        /// Adds a new lane to the lanes panel 
        /// </summary>
        private void MenuButton_Click(object sender, System.EventArgs e)
        {
            if (sender as Button != null)
            {
                Button btn = (Button)sender;

                // The side comes from the Dock of the menu panel holding the button: Left inserts
                // the lane at index 0 and Right appends it. Any other parent or dock throws.
                if (btn.Parent is FlowLayoutPanel) // Only the left (holding left Menu Lanes) and right (holding right Menu Lanes) panels are expected to be involved
                {
                    FlowLayoutPanel Panel = (FlowLayoutPanel)btn.Parent;

                    if (Panel.Dock == DockStyle.Left)
                    {
                        AddLane(btn.ImageKey, LaneConfigEnums.enRoadSide.LEFT);
                    }
                    else if (Panel.Dock == DockStyle.Right)
                    {
                        if (mySingleDirectionRoadFlag == true) // Single direction.
                        {
                            if (mySingleDirectionModeInfo == LaneConfigEnums.enLaneDirection.South) // Because the opposite lane should be flipped (opposite color codes for respective lane images yet displayed in reverse) we must reconfigure lanes and reproduce them again (similar to what happens when bidir mode can change to single dire mode).
                            {
                                // Single-direction South shows the row rotated. To add a lane, the
                                // row is rebuilt unrotated from the snapshot, the
                                // opposite-direction key is appended (shoulders keep their own
                                // key), and the whole row is laid out and rotated once more.
                                InitWithLanes(GetCurLanesSnapshot());

                                string KeyName = btn.ImageKey;
                                
                                // Adjust colors only if lane is changing from travel to opposite
                                if (!btn.ImageKey.Contains("_Shoulder"))
                                {
                                    // How the check works: 'menu_ShoulderRight.GIF' contains
                                    // '_Shoulder' and is added as is, while
                                    // 'menu_TravelLaneRight.GIF' is replaced by its counterpart
                                    // from GetOppositeDirectionLaneImageKey.
                                    KeyName = LanesConfigUtilities.GetOppositeDirectionLaneImageKey(btn.ImageKey);
                                }

                                AddLane(KeyName, LaneConfigEnums.enRoadSide.RIGHT);
                                // Layout is forced so the new button is positioned before the
                                // rotation is applied to every lane.
                                flowLayoutPanelLanes.PerformLayout();
                                LanesConfigUtilities.RotateLaneImages180(flowLayoutPanelLanes);
                            }
                            else
                            {
                                AddLane(btn.ImageKey, LaneConfigEnums.enRoadSide.RIGHT);
                            }
                        }
                        else
                        {
                            AddLane(btn.ImageKey, LaneConfigEnums.enRoadSide.RIGHT);
                        }
                    }
                    else
                    {
                        throw new Exception("Could not determine the initiating control's side");
                    }
                }
                else
                {
                    throw new Exception("The menu button container expected to be of type 'FlowLayoutPanel'");
                }
            }
        }
        #endregion

        #region LaneButton:Event Handling
        /// <summary>
        /// Selects the clicked lane and marks it as the current lane.
        /// </summary>
        private void LaneButton_Click(object sender, System.EventArgs e)
        {
            if (sender as Button != null)
            {
                // Only lane buttons are wired to this handler, by AddLane, so the cast to
                // LaneButton holds.
                LaneButton laneButton = (LaneButton)sender;

                // Keep track of multi-selected lanes
                if (myControlKeyPressed)
                {
                    // With Ctrl held (tracked by the key handlers, which see keys first because
                    // KeyPreview is on), the lane is appended to the multi-selection and earlier
                    // highlights stay; clicking the same lane twice adds it twice. Without Ctrl,
                    // the selection restarts with this lane and the previous lane's highlight is
                    // cleared.
                    myMultiSelectedLanesArrayList.Add(laneButton);
                }
                else
                {
                    myMultiSelectedLanesArrayList.Clear();
                    myMultiSelectedLanesArrayList.Add(laneButton);

                    // Deselect previously selected lane
                    LaneButton btnLastSelectedLane = myLastSelectedLane;

                    if (btnLastSelectedLane != null)
                    {
                        btnLastSelectedLane.ForeColor = Color.Empty; // Setting full transparency of the font color so it would not look raised on the background
                    }
                }

                // Mark current lane
                laneButton.ForeColor = Color.Cyan;

                // Remember current lane
                myLastSelectedLane = laneButton;

                // Every click enables the selected-lane panel, because myLastSelectedLane is now
                // set.
                SetConfigPanelState(true, panelSelectedLaneConfig);
            }
        }

        /// <summary>
        /// Add a new lane to the Lane storage window
        /// </summary>
        public bool AddLane(string sMenuImageName, LaneConfigEnums.enRoadSide RoadSide)
        {
            // An empty color becomes LimeGreen in the full overload. An empty status leaves Tag
            // unset, which the snapshot and the double-click handler both read as an empty, open
            // status.
            return AddLane(sMenuImageName, RoadSide, Color.Empty,"");
        }

        /// <summary>
        /// Add a new lane with the given color and status to the Lane storage window
        /// </summary>
        public bool AddLane(string sMenuImageName, LaneConfigEnums.enRoadSide RoadSide, Color LaneColor, string sLaneStatus)
        {
            // Returns false, and adds no button, either when MAX_LANES_SUPPORTED (25) lanes
            // already exist, after telling the user, or when the key does not split into exactly
            // two parts on '_', after logging.
            bool bRetCode = true;

            if (flowLayoutPanelLanes.Controls.Count < MAX_LANES_SUPPORTED)
            {
                // Color.Empty from a caller means the default open color.
                if (LaneColor == Color.Empty) LaneColor = Color.LimeGreen;

                // The lane type comes from the key prefix with either menu_ or link_, ignoring
                // case, so keys read back from a snapshot (link_...) classify the same as menu
                // keys. Keys matching none of the prefixes, such as 'menu_CenterTurnLane.GIF',
                // stay Undefined.
                LaneButton.enLaneTypes LaneType = LaneButton.enLaneTypes.Undefined;

                // Determine lane type
                if (sMenuImageName.StartsWith("menu_MergeLane", StringComparison.CurrentCultureIgnoreCase) || sMenuImageName.StartsWith("link_MergeLane", StringComparison.CurrentCultureIgnoreCase))
                {
                    LaneType = LaneButton.enLaneTypes.MergeLane;
                }
                else if (sMenuImageName.StartsWith("menu_Shoulder", StringComparison.CurrentCultureIgnoreCase) || sMenuImageName.StartsWith("link_Shoulder", StringComparison.CurrentCultureIgnoreCase))
                {
                    LaneType = LaneButton.enLaneTypes.Shoulder;
                } 
                else if (sMenuImageName.StartsWith("menu_ExitLane", StringComparison.CurrentCultureIgnoreCase) || sMenuImageName.StartsWith("link_ExitLane", StringComparison.CurrentCultureIgnoreCase))
                {
                    LaneType = LaneButton.enLaneTypes.ExitLane;
                }
                else if (sMenuImageName.StartsWith("menu_Median", StringComparison.CurrentCultureIgnoreCase) || sMenuImageName.StartsWith("link_Median", StringComparison.CurrentCultureIgnoreCase))
                {
                    LaneType = LaneButton.enLaneTypes.Median;
                }
                else if (sMenuImageName.StartsWith("menu_Travel", StringComparison.CurrentCultureIgnoreCase) || sMenuImageName.StartsWith("link_Travel", StringComparison.CurrentCultureIgnoreCase))
                {
                    LaneType = LaneButton.enLaneTypes.TravelLane;
                }
                else if (sMenuImageName.StartsWith("menu_HOV", StringComparison.CurrentCultureIgnoreCase) || sMenuImageName.StartsWith("link_HOV", StringComparison.CurrentCultureIgnoreCase))
                {
                    LaneType = LaneButton.enLaneTypes.HOV;
                }

                // Create a new lane button and add it to the lane container. Then add click event to the new instance.
                LaneButton btnNewLane = new LaneButton(LaneType);

                // 'menu_TravelLaneRight.GIF' splits into 'menu' and 'TravelLaneRight.GIF' and
                // becomes 'link_TravelLaneRight.GIF'. A name with a second underscore gives three
                // parts and is rejected.
                string[] curMenuImageName = sMenuImageName.Split('_');

                if (curMenuImageName.Length == 2)
                {
                    btnNewLane.AutoSize = false;

                    // New lanes copy the current first lane's size so a zoomed row stays uniform;
                    // only a first lane gets the default 51 x 143.
                    if (flowLayoutPanelLanes.Controls.Count > 0) // There is at least one button added, change image of this button
                    {
                        // Register the newly added button with the same size as the lane pannel buttons      
                        btnNewLane.Width = flowLayoutPanelLanes.Controls[0].Width;
                        btnNewLane.Height = flowLayoutPanelLanes.Controls[0].Height;
                    }
                    else // This is the first lane that should have the default size to keep FHWA data values correctly set.
                    {
                        btnNewLane.Width = LANE_DIMENSION_DEFAULT_X;
                        btnNewLane.Height = LANE_DIMENSION_DEFAULT_Y;
                    }

                    btnNewLane.Margin = new Padding(0);

                    string sLaneFileName = "link_" + curMenuImageName[1];
                    btnNewLane.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    btnNewLane.BackgroundImage = imageListLaneImages.Images[sLaneFileName];
                    btnNewLane.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                    btnNewLane.BackColor = LaneColor; // Default lane color initial value
                    // The link_ key is kept on the image's Tag. GetCurLanesSnapshot, the save path
                    // and ddlRoadDirectionSingle_SelectedIndexChanged read it and rewrite it
                    // there.
                    btnNewLane.BackgroundImage.Tag = sLaneFileName;

                    if (sLaneStatus != "")
                    {
                        btnNewLane.Tag = sLaneStatus;
                    }

                    btnNewLane.Click += new EventHandler(this.LaneButton_Click);
                    btnNewLane.DoubleClick += new EventHandler(this.LaneButton_DoubleClick);
                    // The button is added at the end first. SetChildIndex then moves it to the
                    // front for LEFT, while RIGHT and MIDDLE leave it last.
                    flowLayoutPanelLanes.Controls.Add(btnNewLane);

                    if(RoadSide == LaneConfigEnums.enRoadSide.RIGHT)
                    {
                        flowLayoutPanelLanes.Controls.SetChildIndex(btnNewLane, flowLayoutPanelLanes.Controls.Count - 1);
                    }
                    else if(RoadSide == LaneConfigEnums.enRoadSide.LEFT)
                    {
                        flowLayoutPanelLanes.Controls.SetChildIndex(btnNewLane, 0);
                    }

                    // Each added lane may shrink the whole row so it still fits in the form.
                    AlignLanes(LaneConfigEnums.enZoomMode.ZoomOut);

                    // Selecting the new lane sets myLastSelectedLane and, unless Ctrl is held,
                    // resets the multi-selection to this lane. EventArgs is null here, and the
                    // handler does not read it.
                    LaneButton_Click(btnNewLane, null);

                    btnSaveAndClose.Enabled = true;
                }
                else
                {
                    myLog.Error("[frmLaneEditor][AddLane]The menu image name must be constructed as 'menu_ImageName.ImageType' and there must be corresponding 'link_ImageName.ImageType' available.");
                    bRetCode = false;
                }
            }
            else
            {
                bRetCode = false;
                ShowInfo("Maximum number of " + MAX_LANES_SUPPORTED.ToString() + " lanes is reached.");
            }

            return bRetCode;
        }

        /// <summary>
        /// Perform lane status action based on double clicked lane button Tag (which holds current color status)
        /// </summary>
        private void LaneButton_DoubleClick(object sender, System.EventArgs e)
        {
            // Interpolation turns a null Tag into an empty string, so a lane without a status is
            // treated as open. The handlers called below act on myLastSelectedLane, not on sender.
            string strAction = $"{((LaneButton)sender).Tag}";

            // Cycles the status OPEN to CLOSED to UNKNOWN and back to OPEN.
            switch (strAction)
            {
                case "":
                case "OPEN":
                    btnCloseLane_Click(sender, e);
                    break;
                case "CLOSED":
                    btnUnknownStateLane_Click(sender, e);
                    break;
                case "UNKNOWN":
                    btnOpenLane_Click(sender, e);
                    break;
                default:
                    throw new Exception($"Lane status {((Button)sender).Tag.ToString()} is not supported");
            }
        }
        #endregion       

        #region Buttons:Manipulation
        /// <summary>
        /// Sets button state to be used for configuring selected lanes
        /// </summary>
        private void SetConfigPanelState(bool bState, System.Windows.Forms.Panel TargetPanel)
        {
            // The outcome depends on myLastSelectedLane. With no selection, each button's colors
            // are cached under Name_BackColor and Name_ForeColor and the button is greyed and
            // disabled. With a selection, the button is enabled and any cached colors are put
            // back. The suffixes keep these keys apart from the bare-Name entries used by the menu
            // buttons.
            foreach (Button targetButton in TargetPanel.Controls)
            {
                if (myLastSelectedLane == null) // Deactivate control panel buttons if not lanes are available at all
                {
                    PutPropertyValueToCache(targetButton.Name + "_BackColor", targetButton.BackColor); // Persisting due to color change
                    PutPropertyValueToCache(targetButton.Name + "_ForeColor", targetButton.ForeColor); // Persisting due to color change
                    
                    targetButton.BackColor = Color.Gray;
                    targetButton.Enabled = false;
                }
                else
                {
                    targetButton.Enabled = true;

                    object oPropertyValue = GetPropertyValueFromCache(targetButton.Name + "_BackColor");

                    if (oPropertyValue != null)
                    {
                        targetButton.BackColor = (Color)oPropertyValue;
                    }

                    oPropertyValue = GetPropertyValueFromCache(targetButton.Name + "_ForeColor");

                    if (oPropertyValue != null)
                    {
                        targetButton.ForeColor = (Color)oPropertyValue;
                    }
                }
            }
        }

        /// <summary>
        /// Removes a lane from the lanes collection
        /// </summary>
        /// <param name="btnLaneToRemove">Lane button to be removed</param>
        private void RemoveLane(System.Windows.Forms.Button btnLaneToRemove)
        {
            // Removing raises ControlRemoved, which clears bNoChanges. Clearing myLastSelectedLane
            // makes the next SetConfigPanelState grey the panel.
            flowLayoutPanelLanes.Controls.Remove(btnLaneToRemove);
            btnLaneToRemove.Dispose();
            btnLaneToRemove = null;

            myLastSelectedLane = null;
            btnSaveAndClose.Enabled = true;
        }

        /// <summary>
        /// Adds the entry or overwrites it, so the latest value saved under a key wins.
        /// </summary>
        private void PutPropertyValueToCache(object oTargetPropertyKey, object oTargetPropertyValue)
        {
            if (myPropertyBagCache.ContainsKey(oTargetPropertyKey))
            {
                myPropertyBagCache[oTargetPropertyKey] = oTargetPropertyValue;
            }
            else
            {
                myPropertyBagCache.Add(oTargetPropertyKey, oTargetPropertyValue);
            }
        }

        private object GetPropertyValueFromCache(object oTargetPropertyKey)
        {
            return GetPropertyValueFromCache(oTargetPropertyKey, false);
        }

        /// <summary>
        /// Returns null when the key is absent. With bRemoveAfterRetrieval set, the entry is
        /// removed after it is read.
        /// </summary>
        private object GetPropertyValueFromCache(object oTargetPropertyKey, bool bRemoveAfterRetrieval)
        {
            object oReturnValue = null;

            if (myPropertyBagCache != null && myPropertyBagCache.ContainsKey(oTargetPropertyKey))
            {
                oReturnValue = myPropertyBagCache[oTargetPropertyKey];

                if (bRemoveAfterRetrieval)
                {
                    myPropertyBagCache.Remove(oTargetPropertyKey);
                }
            }

            return oReturnValue;
        }
        #endregion

        #region ConfigurationButton: Event Handling
        /// <summary>
        /// The status buttons act only on myLastSelectedLane, not on the multi-selection. Color and
        /// Tag are set together because the Tag string is what the snapshot saves and what the
        /// double-click cycle reads.
        /// </summary>
        private void btnOpenLane_Click(object sender, System.EventArgs e)
        {
            LaneButton btnSelectedLane = myLastSelectedLane;
            if(btnSelectedLane != null)
            {
                btnSelectedLane.BackColor = Color.LimeGreen;
                btnSelectedLane.Tag = "OPEN";
                btnSaveAndClose.Enabled = true;
            }
        }

        private void btnUnknownStateLane_Click(object sender, System.EventArgs e)
        {
            LaneButton btnSelectedLane = myLastSelectedLane;
            if (btnSelectedLane != null)
            {
                btnSelectedLane.BackColor = Color.Silver;
                btnSelectedLane.Tag = "UNKNOWN";
                btnSaveAndClose.Enabled = true;
            }
        }

        /// <summary>
        /// Red with CLOSED, the same color InitWithLanes uses when loading a closed lane.
        /// </summary>
        private void btnCloseLane_Click(object sender, System.EventArgs e)
        {
            LaneButton btnSelectedLane = myLastSelectedLane;
            if (btnSelectedLane != null)
            {
                btnSelectedLane.BackColor = Color.Red;
                btnSelectedLane.Tag = "CLOSED";
                btnSaveAndClose.Enabled = true;
            }
        }

        /// <summary>
        /// Removes lane(s) based on whether indivudual lane or multiple ones are selected
        /// </summary>
        private void btnRemoveLane_Click(object sender, System.EventArgs e)
        {
            LaneButton btnSelectedLane = myLastSelectedLane;

            // Any lane click puts at least the clicked lane into myMultiSelectedLanesArrayList, so
            // removal normally goes through the list; myLastSelectedLane is used only when the
            // list is empty.
            if (myMultiSelectedLanesArrayList.Count > 0)
            {
                foreach (Button multiLaneButton in myMultiSelectedLanesArrayList)
                {
                    RemoveLane(multiLaneButton);
                }
            }
            else
            {
                if (btnSelectedLane != null)
                {
                    RemoveLane(btnSelectedLane);
                }
            }

            // The remaining lanes may grow back toward the default size. The panel is then greyed
            // because RemoveLane cleared the selection.
            AlignLanes(LaneConfigEnums.enZoomMode.ZoomIn);
            SetConfigPanelState(false, panelSelectedLaneConfig);
        }

        /// <summary>
        /// Moves lane to the left in lane configuration workspace
        /// </summary>
        private void btnMoveSelectedLaneLeft_Click(object sender, System.EventArgs e)
        {
            LaneButton btnSelectedLane = myLastSelectedLane;
            
            if (btnSelectedLane != null)
            {
                // A selected lane that is no longer in the strip throws instead of moving.
                if (flowLayoutPanelLanes.Controls.Contains(btnSelectedLane))
                {
                    btnSaveAndClose.Enabled = true;

                    // Moves the lane one place left and wraps at the edge: with four lanes, index
                    // 2 goes to 1 and index 0 goes to 3. The new index is then passed to
                    // AdjustShoulderOrientation, and the panel it returns replaces the field.
                    int laneNewPositionIndex = flowLayoutPanelLanes.Controls.GetChildIndex(btnSelectedLane);
                    int adjustedLaneNewPositionIndex = -1;

                    if (laneNewPositionIndex > 0)
                    {
                        adjustedLaneNewPositionIndex = laneNewPositionIndex = laneNewPositionIndex - 1;
                    }
                    else // The lane is on the left-most position. Move to the right-most instead.
                    {
                        adjustedLaneNewPositionIndex = flowLayoutPanelLanes.Controls.Count - 1;
                    }

                    flowLayoutPanelLanes.Controls.SetChildIndex(btnSelectedLane, adjustedLaneNewPositionIndex);

                    // Raw shoulders shoulder orientation accordingly to their position on the road.
                    flowLayoutPanelLanes = LanesConfigUtilities.AdjustShoulderOrientation(flowLayoutPanelLanes, adjustedLaneNewPositionIndex, imageListLaneImages);
                }
                else
                {
                    throw new Exception("Selected lane button must be a child object of the flowLayoutPanelLanes container");
                }
            }
        }

        /// <summary>
        /// Moves lane to the right in lane configuration workspace
        /// </summary>
        private void btnMoveSelectedLaneRight_Click(object sender, System.EventArgs e)
        {
            LaneButton btnSelectedLane = myLastSelectedLane;

            if (btnSelectedLane != null)
            { 
                if (flowLayoutPanelLanes.Controls.Contains(btnSelectedLane))
                {
                    btnSaveAndClose.Enabled = true;

                    int laneNewPositionIndex = flowLayoutPanelLanes.Controls.GetChildIndex(btnSelectedLane);
                    int adjustedLaneNewPositionIndex = -1;
                    
                    // Mirror of the left move: with four lanes, index 1 goes to 2 and index 3
                    // wraps to 0.
                    if (laneNewPositionIndex < flowLayoutPanelLanes.Controls.Count - 1)
                    {
                        adjustedLaneNewPositionIndex = laneNewPositionIndex = laneNewPositionIndex + 1;
                    }
                    else // The lane is on the right-most position. Move to the left-most instead.
                    {
                        adjustedLaneNewPositionIndex = 0;
                    }

                    flowLayoutPanelLanes.Controls.SetChildIndex(btnSelectedLane, adjustedLaneNewPositionIndex);

                    // Raw shoulders shoulder orientation accordingly to their position on the road.
                    flowLayoutPanelLanes = LanesConfigUtilities.AdjustShoulderOrientation(flowLayoutPanelLanes, adjustedLaneNewPositionIndex, imageListLaneImages);
                }
                else
                {
                    throw new Exception("Selected lane button must be a child object of the flowLayoutPanelLanes container");
                }
            }
        }
        #endregion
       
        #region Form PreviewKeyData handling
        /// <summary>
        /// Captures Control Key behaviour. Should't be used unless multidirection trafffic is in order
        /// </summary>
        private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only the Control key is tracked. The form receives it before the focused control
            // because KeyPreview is set, and LaneButton_Click reads the flag.
            if (e.KeyCode == Keys.ControlKey)
            {
                myControlKeyPressed = true;
            }
        }

        private void frmMain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                myControlKeyPressed = false;
            }
        }
        #endregion

        #region Save_Lanes_Layout
        /// <summary>
        /// Adds a preset lane configuration
        /// </summary>
        /// <param name="sKeyNameWithData">Lane layout load data to be parsed. Key name is path and the rest of the string is the lane data. </param>
        public void AddPresetLanes(string sKeyNameWithData)
        {
            // Defaults to Yes so an empty row is filled without asking. When lanes exist,
            // answering No leaves the row untouched.
            DialogResult dlgRes = DialogResult.Yes;

            if (flowLayoutPanelLanes.Controls.Count > 0)
            {
                string sMessage = "This action will remove existing lanes configuration. Continue?";
                dlgRes = MessageBox.Show(sMessage, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }

            if (dlgRes == DialogResult.Yes)
            {
                // Clear raises ControlRemoved for each lane, so applying a preset marks the editor
                // as changed.
                flowLayoutPanelLanes.Controls.Clear();
                
                // Split presets string into a set of lane image names
                string[] aLaneImageNames = sKeyNameWithData.Split('/');

                // Add lanes by image names
                foreach (string sCurLaneImageName in aLaneImageNames)
                {
                    // Each entry must contain exactly one '.', as in 'menu_MedianLeft.GIF'; any
                    // other count throws, possibly after earlier entries were already added. The
                    // two-lane preset yields four buttons: left shoulder, two right travel lanes,
                    // right shoulder.
                    string[] aCurLaneImageName = sCurLaneImageName.Split('.');

                    // The array will most likely be of 2 elements with 0-index the image name and 1-index the image type
                    if (aCurLaneImageName.Length == 2)
                    {
                        bool bLaneLoadedOK = AddLane(sCurLaneImageName, LaneConfigEnums.enRoadSide.MIDDLE);

                        if (!bLaneLoadedOK)
                        {
                            // AddLane has already reported or logged the problem, so the remaining
                            // entries are skipped.
                            break;
                        }
                    }
                    else
                    {
                        throw new Exception("Bad image name format in '" + sCurLaneImageName + "'. Menu image name must be constructed as 'menu_DescriptiveNameThatEndsWithSideInfo.FileFormatExtension'. Example: menu_MedianLeft.GIF");
                    }
                }
            }
        }

        /// <summary>
        /// Reports critical failure
        /// </summary>
        /// <param name="sMessage"></param>
        private void ShowError(string sMessage)
        {
            MessageBox.Show(sMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Reports informational message
        /// </summary>
        /// <param name="sMessage"></param>
        private void ShowInfo(string sMessage)
        {
            MessageBox.Show(sMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private DialogResult ShowQuestion(string sMessage, MessageBoxButtons MsgBoxButtons)
        {
            return MessageBox.Show(sMessage, Application.ProductName, MsgBoxButtons, MessageBoxIcon.Question);
        }
        #endregion

        #region Save Changes Button
        /// <summary>
        /// Capture data from the UI and return all criticl information to the caller along with the WithResult flag indicating whether it worked out or not.
        /// </summary>
        private void btnSaveAndClose_Click(object sender, System.EventArgs e)
        {
            // Problems are collected into one message; an empty string at the end means the save
            // goes ahead.
            string sErrMsg = "";

            // Validate lane configuration
            if (flowLayoutPanelLanes.Controls.Count > 0)
            {
                LaneButton btnLeftMostLane = flowLayoutPanelLanes.Controls[0] as LaneButton;
                LaneButton btnRightMostLane = flowLayoutPanelLanes.Controls[flowLayoutPanelLanes.Controls.Count - 1] as LaneButton;

                // Both ends of the row must be a merge, exit, shoulder or travel lane, so a
                // median, HOV or Undefined lane at either edge is rejected. The two messages are
                // joined so both can be reported.
                if (btnLeftMostLane != null || btnRightMostLane != null)
                {
                    if (btnLeftMostLane.LaneType != LaneButton.enLaneTypes.MergeLane && btnLeftMostLane.LaneType != LaneButton.enLaneTypes.ExitLane && btnLeftMostLane.LaneType != LaneButton.enLaneTypes.Shoulder && btnLeftMostLane.LaneType != LaneButton.enLaneTypes.TravelLane)
                    {
                        sErrMsg = "The left-most lane must be either merge lane, exit lane, sholder or travel lane.";
                    }

                    if (btnRightMostLane.LaneType != LaneButton.enLaneTypes.MergeLane && btnRightMostLane.LaneType != LaneButton.enLaneTypes.ExitLane && btnRightMostLane.LaneType != LaneButton.enLaneTypes.Shoulder && btnRightMostLane.LaneType != LaneButton.enLaneTypes.TravelLane)
                    {
                        sErrMsg += "\nThe right-most lane must be either merge lane, exit lane, sholder or travel lane.";
                    }
                    
                    // Exit and merge images are adjusted for the side of the road they sit on.
                    // This runs during validation, before any error is known, so it happens even
                    // when the save is refused below.
                    for (int i = 0; i < flowLayoutPanelLanes.Controls.Count; i++)
                    {
                        LaneButton curLaneButton = flowLayoutPanelLanes.Controls[i] as LaneButton;

                        if (curLaneButton != null)
                        {
                            if (curLaneButton.LaneType == LaneButton.enLaneTypes.ExitLane || curLaneButton.LaneType == LaneButton.enLaneTypes.MergeLane)
                            {
                                LaneConfigEnums.enRampSide RampSide = LanesConfigUtilities.GetRampSide(flowLayoutPanelLanes, i);
                                LanesConfigUtilities.AdjustEntranceAndExitRamps(curLaneButton, RampSide, i, imageListLaneImages, ref flowLayoutPanelLanes);
                            }
                        }
                    }
                }
                else
                {
                    sErrMsg = "'flowLayoutPanelLanes' must contain only 'LaneButton' objects";
                }
            }
            else
            {
                sErrMsg = "At least one lane must be created";
            }

            // Single mode needs the single list set, and bidirectional mode needs both side lists
            // set. On failure this assigns its own message and flashes the orientation label three
            // times.
            if (mySingleDirectionRoadFlag == true)
            {
                if (ddlRoadDirectionSingle.Text == "")
                {
                    sErrMsg = "Road orientation must be set.";
                    LanesConfigUtilities.FlashControl(lblRoadOrientation, 3);
                }
            }
            else
            {
                if (ddlRoadDirectionLeft.Text == "" || ddlRoadDirectionRight.Text == "")
                {
                    sErrMsg = "Road orientation must be set.";
                    LanesConfigUtilities.FlashControl(lblRoadOrientation, 3);
                }
            }

            if (sErrMsg != "")
            {
                // The shared suffix is appended once before the error is shown, and the form stays
                // open.
                sErrMsg += "\nPlease correct before saving changes.";
                ShowError(sErrMsg);
            }
            else // Gather lanes info and pass it to the caller
            {
                // Perform last minute type corrections
                LaneConfigEnums.enDirectionMode RoadFormat = LanesConfigUtilities.GetRoadFormat(flowLayoutPanelLanes, ref mySingleDirectionModeInfo);

                // A row whose lanes all run one way while in bidirectional mode is first switched
                // to single-direction mode. That rebuilds the row, and flips it for South, before
                // the snapshot is taken.
                if (RoadFormat == LaneConfigEnums.enDirectionMode.SingleDirectionRoad && mySingleDirectionRoadFlag == false)
                {
                    chkUnidirectionalMode_CheckedChanged(sender, e);
                }

                // Format shoulder directions for correct display
                for (int i = 0; i < flowLayoutPanelLanes.Controls.Count; i++)
                {
                    // Every index is passed, so each shoulder gets the orientation that matches
                    // its final position.
                    flowLayoutPanelLanes = LanesConfigUtilities.AdjustShoulderOrientation(flowLayoutPanelLanes, i, imageListLaneImages);
                }

                // The current row, left to right, replaces the stored layout.
                myLanesLayoutAndStatusInfo.LanesLayout = GetCurLanesSnapshot();

                // Only the chosen format's fields are kept: the other format's orientations are
                // blanked, texts are lower-cased, and RoadOrientationIndex comes from the single
                // list or from the left list.
                if (RoadFormat == LaneConfigEnums.enDirectionMode.SingleDirectionRoad)
                {
                    myLanesLayoutAndStatusInfo.RoadFormat = LaneConfigEnums.enDirectionMode.SingleDirectionRoad;
                    myLanesLayoutAndStatusInfo.RoadOrientationLeft = "";
                    myLanesLayoutAndStatusInfo.RoadOrientationRight = "";

                    myLanesLayoutAndStatusInfo.RoadOrientationSingle = ddlRoadDirectionSingle.Text.ToLower();
                    myLanesLayoutAndStatusInfo.RoadOrientationIndex = ddlRoadDirectionSingle.SelectedIndex;
                }
                else
                {
                    myLanesLayoutAndStatusInfo.RoadFormat = LaneConfigEnums.enDirectionMode.BidirectionalRoad;
                    myLanesLayoutAndStatusInfo.RoadOrientationLeft = ddlRoadDirectionLeft.Text.ToLower();
                    myLanesLayoutAndStatusInfo.RoadOrientationRight = ddlRoadDirectionRight.Text.ToLower();
                    myLanesLayoutAndStatusInfo.RoadOrientationSingle = "";

                    myLanesLayoutAndStatusInfo.RoadOrientationIndex = ddlRoadDirectionLeft.SelectedIndex;
                }

                // Compare initial Lanes Configuration against new Lanes  Configuration
                string sCurConfig = LanesConfigUtilities.GetLanesInfoXMLByLanesConfigData(myLanesLayoutAndStatusInfo);
                

                // Equal XML means nothing new was saved, so the exit state is OK. Any difference,
                // including a status or orientation change, gives Save.
                if (myOriginalLanesConfig == sCurConfig)
                {
                    myLanesLayoutAndStatusInfo.LanesEditorExitState = LaneConfigEnums.enRequestedAction.OK;
                }
                else
                {
                    myLanesLayoutAndStatusInfo.LanesEditorExitState = LaneConfigEnums.enRequestedAction.Save;
                }

                // Close current form while allowing closing without confirmation
                bNoChanges = true;
                // bNoChanges is reset just above. Hide is used rather than Close, which keeps the
                // form and its data readable through LanesLayoutAndStatusInfo.
                this.Hide();
            }
        }

        /// <summary>
        /// Obtains a snapshot of the current lanes layout.
        /// </summary>
        /// <returns>List of lane image key and status pairs</returns>
        private ArrayList GetCurLanesSnapshot()
        {
            // Builds one NameValueCollection per lane in strip order, keyed by the link_ key from
            // BackgroundImage.Tag with the Tag status as value; a null Tag becomes empty. This is
            // the shape InitWithLanes reads, e.g. {'link_ShoulderLeft.GIF': 'OPEN'}, so the two
            // methods can rebuild the row between them. Every child must be a LaneButton.
            ArrayList LanesSnapshot = new ArrayList();
            
            foreach (LaneButton curLaneButton in flowLayoutPanelLanes.Controls)
            {
                NameValueCollection nvcLaneInfo = new NameValueCollection();
                nvcLaneInfo.Add($"{curLaneButton.BackgroundImage.Tag}", $"{curLaneButton.Tag}");
                LanesSnapshot.Add(nvcLaneInfo);
            }

            return LanesSnapshot;
        }
        #endregion

        #region Close Editor Without Saving Changes
        private void btnCloseWithoutSaving_Click(object sender, System.EventArgs e)
        {
            // The layout is emptied and set to null so nothing edited here is returned. The exit
            // state is OK, as after a save with no differences, and no confirmation is asked on
            // this path.
            if (myLanesLayoutAndStatusInfo.LanesLayout != null)
            {
                myLanesLayoutAndStatusInfo.LanesLayout.Clear();
                myLanesLayoutAndStatusInfo.LanesLayout = null;
            }

            myLanesLayoutAndStatusInfo.LanesEditorExitState = LaneConfigEnums.enRequestedAction.OK;

            this.Hide();
        }

        /// <summary>
        /// Do last minute checks before closing lane editor
        /// </summary>
        /// <returns>True if it's OK to close editor</returns>
        private bool ShouldCloseWithoutSaving()
        {
            // Returns true at once when bNoChanges is set; otherwise it asks the user, and only
            // Yes returns true. The flag reflects only lane adds and removes since the last save.
            bool bCloseEditor = bNoChanges;

            if (bNoChanges == false) // Check with the user before closing 
            {
                DialogResult dlgConfirm = ShowQuestion("Do you want to quit without saving changes?", MessageBoxButtons.YesNo);

                if (dlgConfirm == DialogResult.Yes)
                {
                    bCloseEditor = true;
                }
                else
                {
                    bCloseEditor = false;
                }
            }

            return bCloseEditor;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the LaneConfigData given to the constructor, or the one created by InitCommon.
        /// Save fills it in and close-without-saving clears its layout.
        /// </summary>
        public override LaneConfigData LanesLayoutAndStatusInfo
        {
            get
            {
                return myLanesLayoutAndStatusInfo;
            }
        }
        #endregion

        #region ddlRoadDirectionLeft:Event Handling
        private void ddlRoadDirectionLeft_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Copies the index to the other side list. That list's handler copies it back, but the
            // index is already equal, so no further change event follows. Index 1 on the left
            // ('West') selects 'East' on the right.
            ddlRoadDirectionRight.SelectedIndex = ddlRoadDirectionLeft.SelectedIndex;
            btnSaveAndClose.Enabled = true;
        }
        #endregion

        #region ddlRoadDirectionRight:Event Handling
        private void ddlRoadDirectionRight_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The same mirroring in the other direction: index 2 on the right ('Outer Loop')
            // selects 'Inner Loop' on the left.
            ddlRoadDirectionLeft.SelectedIndex = ddlRoadDirectionRight.SelectedIndex;
            btnSaveAndClose.Enabled = true;
        }
        #endregion
        
        #region Checkbox Click Event Handling
        private void chkUnidirectionalMode_Click(object sender, System.EventArgs e)
        {

        }

        private void chkBidirectionalMode_Click(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region Checkbox CheckedState Changed Event Handling
        /// <summary>
        /// Sets the editor to the unidirectional road layout mode
        /// </summary>
        private void chkUnidirectionalMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Acts only when leaving bidirectional mode, so it does nothing when
            // SetOrientationBarMode sets Checked after setting the flag.
            if (mySingleDirectionRoadFlag == false)
            {
                LaneConfigEnums.enDirectionMode RoadFormat = LaneConfigEnums.enDirectionMode.Undefined;

                // GetRoadFormat also refreshes mySingleDirectionModeInfo, which decides the flip
                // below.
                RoadFormat = LanesConfigUtilities.GetRoadFormat(flowLayoutPanelLanes, ref mySingleDirectionModeInfo); // Determine if there are mixed traffic directions

                // If all lanes are in NE or only in one (SW) direction proceed
                if (RoadFormat == LaneConfigEnums.enDirectionMode.SingleDirectionRoad || RoadFormat == LaneConfigEnums.enDirectionMode.Undefined)
                {
                    // The row is rebuilt from the snapshot before flipping, so the flip and
                    // rotation start from freshly loaded images in the current order.
                    InitWithLanes(GetCurLanesSnapshot());

                    if (mySingleDirectionModeInfo == LaneConfigEnums.enLaneDirection.South) // Flip Lanes and then Update Image colors
                    {
                        // For South, the lane order is reversed and every image is rotated.
                        flowLayoutPanelLanes = LanesConfigUtilities.FlipLanes180(flowLayoutPanelLanes);
                        flowLayoutPanelLanes = LanesConfigUtilities.RotateLaneImages180(flowLayoutPanelLanes);
                    }

                    SetOrientationBarMode(LaneConfigEnums.enDirectionMode.SingleDirectionRoad);

                    chkUnidirectionalMode.BackColor = Color.Cyan;
                    chkBidirectionalMode.BackColor = Color.FromArgb(224, 224, 224);
                }
                else if (RoadFormat == LaneConfigEnums.enDirectionMode.BidirectionalRoad)
                {
                    // With mixed directions the editor stays in bidirectional mode, and
                    // mySingleDirectionRoadFlag stays false.
                    ShowError("Cannot switch to unidirectional road format. Lanes with different directions are detected.");
                }
            }
        }


        /// <summary>
        /// Sets the editor to the bidirectional road layout mode
        /// </summary>
        private void chkBidirectionalMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Acts only when leaving single-direction mode. The rebuild restores unrotated images,
            // and for South the order is reversed again, undoing the flip made on entering single
            // mode. SetOrientationBarMode then clears the flag.
            if (mySingleDirectionRoadFlag == true)
            {
                chkUnidirectionalMode.BackColor = Color.FromArgb(224, 224, 224);
                chkBidirectionalMode.BackColor = Color.Cyan;

                InitWithLanes(GetCurLanesSnapshot());

                // Flip back lanes if originally were reversed by the pair of unidir-bidir actions
                if (mySingleDirectionModeInfo == LaneConfigEnums.enLaneDirection.South)
                {
                    flowLayoutPanelLanes = LanesConfigUtilities.FlipLanes180(flowLayoutPanelLanes);
                }

                SetOrientationBarMode(LaneConfigEnums.enDirectionMode.BidirectionalRoad);
            }
        }
        #endregion

        #region dllRoadDirectionSingle:Event Handling
        /// <summary>
        /// On road direction change change colors of the lane 'background.tag' indicating lane images
        /// </summary>
        private void ddlRoadDirectionSingle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no lanes nothing changes, and mySingleDirectionModeInfo keeps its old value.
            if (flowLayoutPanelLanes.Controls.Count > 0)
            {
                LaneConfigEnums.enLaneDirection NewlySelectedRoadOrientationComboBoxInfo = LanesConfigUtilities.GetSimplifiedDirectionFromActualDirection(ddlRoadDirectionSingle.Text);

                if (NewlySelectedRoadOrientationComboBoxInfo != LaneConfigEnums.enLaneDirection.Unknown)
                {
                    // Only a change of simplified direction matters; choosing another text with
                    // the same simplified direction leaves the lanes alone.
                    if (NewlySelectedRoadOrientationComboBoxInfo != mySingleDirectionModeInfo)
                    {
                        for (int i = 0; i < flowLayoutPanelLanes.Controls.Count; i++)
                        {
                            LaneButton curLaneButton = (LaneButton)flowLayoutPanelLanes.Controls[i];
                            string strCurLaneImageKey = curLaneButton.BackgroundImage.Tag.ToString();

                            if (strCurLaneImageKey != "")
                            {

                                // Only the key on BackgroundImage.Tag is swapped, not the
                                // displayed image. The swapped key takes effect when the row is
                                // rebuilt from the snapshot or saved.
                                string strOppositeSideLaneImageKey = LanesConfigUtilities.GetOppositeDirectionLaneImageKey(strCurLaneImageKey);
                                
                                if (strOppositeSideLaneImageKey != "")
                                {
                                    flowLayoutPanelLanes.Controls[i].BackgroundImage.Tag = strOppositeSideLaneImageKey;
                                }
                                else
                                {
                                    myLog.Error("[frmLaneEditor][ddlRoadDirectionSingle_SelectedIndexChanged] Could not determine the counterpart image key for LaneButton '" + strCurLaneImageKey + "'");
                                }
                            }
                            else
                            {
                                myLog.Error("[frmLaneEditor][ddlRoadDirectionSingle_SelectedIndexChanged]. Unexpected condition. curLaneButton.BackgroundImage.Tag is null.");
                            }
                        }

                        // Recorded after all lanes are swapped, so the next change is compared
                        // against this direction.
                        mySingleDirectionModeInfo = NewlySelectedRoadOrientationComboBoxInfo;
                    }
                }
            }
        }
        #endregion

        #region Form Size Initializer
        /// <summary>
        /// Code after looking at http://support.microsoft.com/kb/319059
        /// </summary>
        private void ResizeForm()
        {
            // The sizer is enabled so the size change below scales the child controls with the
            // form. The form size is cached on the first call only, so later calls scale from the
            // same base.
            c1SizerLight_Main.Enabled = true;

            if (myOriginalFormWidth == 0)
            {
                myOriginalFormWidth = this.Width;
            }

            if (myOriginalFormHeight == 0)
            {
                myOriginalFormHeight = this.Height;
            }

            // Integer ratios against 1000 and 700: a 1005 x 700 form gives 100 and 100, so the
            // window fills the working area, while 800 x 560 gives 80 percent of each.
            int iXPercent = (myOriginalFormWidth * 100) / 1000;
            int iYPercent = (myOriginalFormHeight * 100) / 700;

            int windowWidth = Screen.PrimaryScreen.WorkingArea.Width * iXPercent / 100;
            int windowHeight = Screen.PrimaryScreen.WorkingArea.Height * iYPercent / 100;

            // When the target equals the current size, the height is nudged down and back up so a
            // size change still reaches the sizer before the final assignment.
            if (this.Height == windowHeight && this.Width == windowWidth)
            {
                this.Height = this.Height - 1;
                this.Height = this.Height + 1;
            }

            // Force form to redraw in its new position
            this.Height = windowHeight;
            this.Width = windowWidth;

            // Disabled again so later size changes do not rescale the controls.
            c1SizerLight_Main.Enabled = false;


            // Make unidirectional and bidirectional labels fit default new size. Limited support, did not test thouroughly!
            chkBidirectionalMode.Font = btnPreset2LaneSet.Font;
            chkUnidirectionalMode.Font = btnPreset2LaneSet.Font;

            // The mode toggles take the preset button's width and the orientation panel's height
            // so the rows line up after scaling. The unidirectional toggle moves to the left edge
            // of the 4x4 preset button.
            chkBidirectionalMode.Width = btnPreset2LaneSet.Width;
            chkBidirectionalMode.Height = panelRoadOrientation.Height;
            chkUnidirectionalMode.Width = btnPreset2LaneSet.Width;
            chkUnidirectionalMode.Height = panelRoadOrientation.Height;

            chkUnidirectionalMode.Left = btnPreset4x4WithMedian.Left;

            // AutoSize is turned off so the explicit width holds, and SendToBack puts the panel
            // behind overlapping controls.
            panelEditorMode.AutoSize = false;
            panelEditorMode.Width = panelRoadOrientation.Width;

            panelEditorMode.SendToBack();
            // Editor mode label
            lblEditorMode.Font = lblRoadOrientation.Font;
            // Centres the mode label under the orientation label: with designer widths 259 and 203
            // at Left 302, it gets 302 + 28 = 330.
            lblEditorMode.Left = lblRoadOrientation.Left + (lblRoadOrientation.Width - lblEditorMode.Width) / 2;
        }
        #endregion

        #region Generated Initializer and Disposer Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases components (the image lists and the sizer);
			// base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLaneEditor));
			this.flowLayoutPanelLeft = new System.Windows.Forms.FlowLayoutPanel();
			this.btnMedianLeft = new System.Windows.Forms.Button();
			this.imageListMain = new System.Windows.Forms.ImageList(this.components);
			this.btnTravelLaneLeft = new System.Windows.Forms.Button();
			this.btnBidirectionalLaneLeft = new System.Windows.Forms.Button();
			this.btnLeftShoulder = new System.Windows.Forms.Button();
			this.btnMergeLaneLeft = new System.Windows.Forms.Button();
			this.btnExitLaneLeft = new System.Windows.Forms.Button();
			this.btnRightShoulder = new System.Windows.Forms.Button();
			this.btnTravelLaneRight = new System.Windows.Forms.Button();
			this.btnMedianRight = new System.Windows.Forms.Button();
			this.flowLayoutPanelRight = new System.Windows.Forms.FlowLayoutPanel();
			this.btnBidirectionalLaneRight = new System.Windows.Forms.Button();
			this.btnMergeLaneRight = new System.Windows.Forms.Button();
			this.btnExitLaneRight = new System.Windows.Forms.Button();
			this.imageListLaneImages = new System.Windows.Forms.ImageList(this.components);
			this.flowLayoutPanelLanes = new System.Windows.Forms.FlowLayoutPanel();
			this.btnCloseLane = new System.Windows.Forms.Button();
			this.btnOpenLane = new System.Windows.Forms.Button();
			this.panelSelectedLaneConfig = new System.Windows.Forms.Panel();
			this.btnMoveSelectedLaneRight = new System.Windows.Forms.Button();
			this.btnMoveSelectedLaneLeft = new System.Windows.Forms.Button();
			this.btnUnknownStateLane = new System.Windows.Forms.Button();
			this.btnRemoveLane = new System.Windows.Forms.Button();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.btnSaveAndClose = new org.fentetix.client.gui.GraphicalButton();
			this.btnCloseWithoutSaving = new org.fentetix.client.gui.GraphicalButton();
			this.btnPreset2LaneSet = new System.Windows.Forms.Button();
			this.panelPresetConfig = new System.Windows.Forms.Panel();
			this.btnPreset4x4WithMedian = new System.Windows.Forms.Button();
			this.btnPreset2x2WithMedian = new System.Windows.Forms.Button();
			this.panelRoadOrientation = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ddlRoadDirectionLeft = new System.Windows.Forms.ComboBox();
			this.lblRoadOrientation = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.ddlRoadDirectionRight = new System.Windows.Forms.ComboBox();
			this.imageListDirectionFormatImages = new System.Windows.Forms.ImageList(this.components);
			this.imageListOrientationArrows = new System.Windows.Forms.ImageList(this.components);
			this.panelRoadOrientationSingle = new System.Windows.Forms.Panel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.ddlRoadDirectionSingle = new System.Windows.Forms.ComboBox();
			this.lblRoadOrientationSingle = new System.Windows.Forms.Label();
			this.chkBidirectionalMode = new System.Windows.Forms.CheckBox();
			this.chkUnidirectionalMode = new System.Windows.Forms.CheckBox();
			this.lblEditorMode = new System.Windows.Forms.Label();
			this.panelEditorMode = new System.Windows.Forms.Panel();
			this.c1SizerLight_Main = new C1.Win.C1Sizer.C1SizerLight(this.components);
			this.flowLayoutPanelLeft.SuspendLayout();
			this.flowLayoutPanelRight.SuspendLayout();
			this.panelSelectedLaneConfig.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelPresetConfig.SuspendLayout();
			this.panelRoadOrientation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.panelRoadOrientationSingle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.panelEditorMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight_Main)).BeginInit();
			this.SuspendLayout();
			// 
			// flowLayoutPanelLeft
			// 
			this.flowLayoutPanelLeft.Controls.Add(this.btnMedianLeft);
			this.flowLayoutPanelLeft.Controls.Add(this.btnTravelLaneLeft);
			this.flowLayoutPanelLeft.Controls.Add(this.btnBidirectionalLaneLeft);
			this.flowLayoutPanelLeft.Controls.Add(this.btnLeftShoulder);
			this.flowLayoutPanelLeft.Controls.Add(this.btnMergeLaneLeft);
			this.flowLayoutPanelLeft.Controls.Add(this.btnExitLaneLeft);
			this.flowLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.flowLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanelLeft.Name = "flowLayoutPanelLeft";
			this.flowLayoutPanelLeft.Size = new System.Drawing.Size(62, 688);
			this.flowLayoutPanelLeft.TabIndex = 0;
			// 
			// btnMedianLeft
			// 
			this.btnMedianLeft.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnMedianLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnMedianLeft.ImageKey = "menu_MedianLeft.GIF";
			this.btnMedianLeft.ImageList = this.imageListMain;
			this.btnMedianLeft.Location = new System.Drawing.Point(0, 0);
			this.btnMedianLeft.Margin = new System.Windows.Forms.Padding(0);
			this.btnMedianLeft.Name = "btnMedianLeft";
			this.btnMedianLeft.Size = new System.Drawing.Size(61, 115);
			this.btnMedianLeft.TabIndex = 6;
			this.btnMedianLeft.Text = "Median";
			this.btnMedianLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnMedianLeft.UseVisualStyleBackColor = false;
			this.btnMedianLeft.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnMedianLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnMedianLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// imageListMain
			// 
			this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
			this.imageListMain.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageListMain.Images.SetKeyName(0, "roadTexture.jpg");
			this.imageListMain.Images.SetKeyName(1, "menu_TravelLaneRight.GIF");
			this.imageListMain.Images.SetKeyName(2, "menu_BidirectionalLaneLeft.GIF");
			this.imageListMain.Images.SetKeyName(3, "menu_BidirectionalLaneRight.GIF");
			this.imageListMain.Images.SetKeyName(4, "menu_CenterTurnLane.GIF");
			this.imageListMain.Images.SetKeyName(5, "menu_ExitLaneLeft.GIF");
			this.imageListMain.Images.SetKeyName(6, "menu_ExitLaneRight.GIF");
			this.imageListMain.Images.SetKeyName(7, "menu_LeftShoulder.bmp");
			this.imageListMain.Images.SetKeyName(8, "menu_MedianLeft.GIF");
			this.imageListMain.Images.SetKeyName(9, "menu_MedianRight.GIF");
			this.imageListMain.Images.SetKeyName(10, "menu_MergeLaneLeft.GIF");
			this.imageListMain.Images.SetKeyName(11, "menu_MergeLaneRight.GIF");
			this.imageListMain.Images.SetKeyName(12, "menu_ShoulderLeft.GIF");
			this.imageListMain.Images.SetKeyName(13, "menu_ShoulderRight.GIF");
			this.imageListMain.Images.SetKeyName(14, "menu_TravelLaneLeft.GIF");
			this.imageListMain.Images.SetKeyName(15, "menu_SaveAndClose.GIF");
			this.imageListMain.Images.SetKeyName(16, "menu_CloseWithoutSaving.GIF");
			this.imageListMain.Images.SetKeyName(17, "menu_PredefinedTemplates.GIF");
			this.imageListMain.Images.SetKeyName(18, "menu_HOVRight.GIF");
			this.imageListMain.Images.SetKeyName(19, "menu_HOVLeft.GIF");
			// 
			// btnTravelLaneLeft
			// 
			this.btnTravelLaneLeft.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnTravelLaneLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnTravelLaneLeft.ImageKey = "menu_TravelLaneLeft.GIF";
			this.btnTravelLaneLeft.ImageList = this.imageListMain;
			this.btnTravelLaneLeft.Location = new System.Drawing.Point(0, 115);
			this.btnTravelLaneLeft.Margin = new System.Windows.Forms.Padding(0);
			this.btnTravelLaneLeft.Name = "btnTravelLaneLeft";
			this.btnTravelLaneLeft.Size = new System.Drawing.Size(61, 115);
			this.btnTravelLaneLeft.TabIndex = 2;
			this.btnTravelLaneLeft.Text = "Travel Lane";
			this.btnTravelLaneLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnTravelLaneLeft.UseVisualStyleBackColor = false;
			this.btnTravelLaneLeft.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnTravelLaneLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnTravelLaneLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// btnBidirectionalLaneLeft
			// 
			this.btnBidirectionalLaneLeft.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnBidirectionalLaneLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnBidirectionalLaneLeft.ImageKey = "menu_HOVLeft.GIF";
			this.btnBidirectionalLaneLeft.ImageList = this.imageListMain;
			this.btnBidirectionalLaneLeft.Location = new System.Drawing.Point(0, 230);
			this.btnBidirectionalLaneLeft.Margin = new System.Windows.Forms.Padding(0);
			this.btnBidirectionalLaneLeft.Name = "btnBidirectionalLaneLeft";
			this.btnBidirectionalLaneLeft.Size = new System.Drawing.Size(61, 115);
			this.btnBidirectionalLaneLeft.TabIndex = 5;
			this.btnBidirectionalLaneLeft.Text = "HOV Lane";
			this.btnBidirectionalLaneLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnBidirectionalLaneLeft.UseVisualStyleBackColor = false;
			this.btnBidirectionalLaneLeft.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnBidirectionalLaneLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnBidirectionalLaneLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// btnLeftShoulder
			// 
			this.btnLeftShoulder.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnLeftShoulder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnLeftShoulder.ImageKey = "menu_ShoulderLeft.GIF";
			this.btnLeftShoulder.ImageList = this.imageListMain;
			this.btnLeftShoulder.Location = new System.Drawing.Point(0, 345);
			this.btnLeftShoulder.Margin = new System.Windows.Forms.Padding(0);
			this.btnLeftShoulder.Name = "btnLeftShoulder";
			this.btnLeftShoulder.Size = new System.Drawing.Size(61, 115);
			this.btnLeftShoulder.TabIndex = 0;
			this.btnLeftShoulder.Text = "Left Shoulder";
			this.btnLeftShoulder.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnLeftShoulder.UseVisualStyleBackColor = false;
			this.btnLeftShoulder.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnLeftShoulder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnLeftShoulder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// btnMergeLaneLeft
			// 
			this.btnMergeLaneLeft.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnMergeLaneLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnMergeLaneLeft.ImageKey = "menu_MergeLaneLeft.GIF";
			this.btnMergeLaneLeft.ImageList = this.imageListMain;
			this.btnMergeLaneLeft.Location = new System.Drawing.Point(0, 460);
			this.btnMergeLaneLeft.Margin = new System.Windows.Forms.Padding(0);
			this.btnMergeLaneLeft.Name = "btnMergeLaneLeft";
			this.btnMergeLaneLeft.Size = new System.Drawing.Size(61, 115);
			this.btnMergeLaneLeft.TabIndex = 7;
			this.btnMergeLaneLeft.Text = "Merge or Left Exit";
			this.btnMergeLaneLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnMergeLaneLeft.UseVisualStyleBackColor = false;
			this.btnMergeLaneLeft.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnMergeLaneLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnMergeLaneLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// btnExitLaneLeft
			// 
			this.btnExitLaneLeft.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnExitLaneLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnExitLaneLeft.ImageKey = "menu_ExitLaneLeft.GIF";
			this.btnExitLaneLeft.ImageList = this.imageListMain;
			this.btnExitLaneLeft.Location = new System.Drawing.Point(0, 575);
			this.btnExitLaneLeft.Margin = new System.Windows.Forms.Padding(0);
			this.btnExitLaneLeft.Name = "btnExitLaneLeft";
			this.btnExitLaneLeft.Size = new System.Drawing.Size(61, 115);
			this.btnExitLaneLeft.TabIndex = 8;
			this.btnExitLaneLeft.Text = "Exit or Left Merge";
			this.btnExitLaneLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnExitLaneLeft.UseVisualStyleBackColor = false;
			this.btnExitLaneLeft.Click += new System.EventHandler(this.MenuButton_Click);
			// 
			// btnRightShoulder
			// 
			this.btnRightShoulder.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnRightShoulder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnRightShoulder.ImageKey = "menu_ShoulderRight.GIF";
			this.btnRightShoulder.ImageList = this.imageListMain;
			this.btnRightShoulder.Location = new System.Drawing.Point(0, 345);
			this.btnRightShoulder.Margin = new System.Windows.Forms.Padding(0);
			this.btnRightShoulder.Name = "btnRightShoulder";
			this.btnRightShoulder.Size = new System.Drawing.Size(61, 115);
			this.btnRightShoulder.TabIndex = 1;
			this.btnRightShoulder.Text = "Right Shoulder";
			this.btnRightShoulder.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnRightShoulder.UseVisualStyleBackColor = false;
			this.btnRightShoulder.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnRightShoulder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnRightShoulder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// btnTravelLaneRight
			// 
			this.btnTravelLaneRight.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnTravelLaneRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnTravelLaneRight.ImageKey = "menu_TravelLaneRight.GIF";
			this.btnTravelLaneRight.ImageList = this.imageListMain;
			this.btnTravelLaneRight.Location = new System.Drawing.Point(0, 115);
			this.btnTravelLaneRight.Margin = new System.Windows.Forms.Padding(0);
			this.btnTravelLaneRight.Name = "btnTravelLaneRight";
			this.btnTravelLaneRight.Size = new System.Drawing.Size(61, 115);
			this.btnTravelLaneRight.TabIndex = 3;
			this.btnTravelLaneRight.Text = "Travel Lane";
			this.btnTravelLaneRight.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnTravelLaneRight.UseVisualStyleBackColor = false;
			this.btnTravelLaneRight.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnTravelLaneRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnTravelLaneRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// btnMedianRight
			// 
			this.btnMedianRight.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnMedianRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnMedianRight.ImageKey = "menu_MedianRight.GIF";
			this.btnMedianRight.ImageList = this.imageListMain;
			this.btnMedianRight.Location = new System.Drawing.Point(0, 0);
			this.btnMedianRight.Margin = new System.Windows.Forms.Padding(0);
			this.btnMedianRight.Name = "btnMedianRight";
			this.btnMedianRight.Size = new System.Drawing.Size(61, 115);
			this.btnMedianRight.TabIndex = 7;
			this.btnMedianRight.Text = "Median";
			this.btnMedianRight.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnMedianRight.UseVisualStyleBackColor = false;
			this.btnMedianRight.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnMedianRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnMedianRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// flowLayoutPanelRight
			// 
			this.flowLayoutPanelRight.Controls.Add(this.btnMedianRight);
			this.flowLayoutPanelRight.Controls.Add(this.btnTravelLaneRight);
			this.flowLayoutPanelRight.Controls.Add(this.btnBidirectionalLaneRight);
			this.flowLayoutPanelRight.Controls.Add(this.btnRightShoulder);
			this.flowLayoutPanelRight.Controls.Add(this.btnMergeLaneRight);
			this.flowLayoutPanelRight.Controls.Add(this.btnExitLaneRight);
			this.flowLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.flowLayoutPanelRight.Location = new System.Drawing.Point(927, 0);
			this.flowLayoutPanelRight.Name = "flowLayoutPanelRight";
			this.flowLayoutPanelRight.Size = new System.Drawing.Size(62, 688);
			this.flowLayoutPanelRight.TabIndex = 1;
			// 
			// btnBidirectionalLaneRight
			// 
			this.btnBidirectionalLaneRight.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnBidirectionalLaneRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnBidirectionalLaneRight.ImageKey = "menu_HOVRight.GIF";
			this.btnBidirectionalLaneRight.ImageList = this.imageListMain;
			this.btnBidirectionalLaneRight.Location = new System.Drawing.Point(0, 230);
			this.btnBidirectionalLaneRight.Margin = new System.Windows.Forms.Padding(0);
			this.btnBidirectionalLaneRight.Name = "btnBidirectionalLaneRight";
			this.btnBidirectionalLaneRight.Size = new System.Drawing.Size(61, 115);
			this.btnBidirectionalLaneRight.TabIndex = 8;
			this.btnBidirectionalLaneRight.Text = "HOV Lane";
			this.btnBidirectionalLaneRight.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnBidirectionalLaneRight.UseVisualStyleBackColor = false;
			this.btnBidirectionalLaneRight.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnBidirectionalLaneRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnBidirectionalLaneRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// btnMergeLaneRight
			// 
			this.btnMergeLaneRight.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnMergeLaneRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnMergeLaneRight.ImageKey = "menu_MergeLaneRight.GIF";
			this.btnMergeLaneRight.ImageList = this.imageListMain;
			this.btnMergeLaneRight.Location = new System.Drawing.Point(0, 460);
			this.btnMergeLaneRight.Margin = new System.Windows.Forms.Padding(0);
			this.btnMergeLaneRight.Name = "btnMergeLaneRight";
			this.btnMergeLaneRight.Size = new System.Drawing.Size(61, 115);
			this.btnMergeLaneRight.TabIndex = 9;
			this.btnMergeLaneRight.Text = "Merge or Left Exit";
			this.btnMergeLaneRight.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnMergeLaneRight.UseVisualStyleBackColor = false;
			this.btnMergeLaneRight.Click += new System.EventHandler(this.MenuButton_Click);
			this.btnMergeLaneRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseDown);
			this.btnMergeLaneRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuButton_MouseUp);
			// 
			// btnExitLaneRight
			// 
			this.btnExitLaneRight.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnExitLaneRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnExitLaneRight.ImageKey = "menu_ExitLaneRight.GIF";
			this.btnExitLaneRight.ImageList = this.imageListMain;
			this.btnExitLaneRight.Location = new System.Drawing.Point(0, 575);
			this.btnExitLaneRight.Margin = new System.Windows.Forms.Padding(0);
			this.btnExitLaneRight.Name = "btnExitLaneRight";
			this.btnExitLaneRight.Size = new System.Drawing.Size(61, 115);
			this.btnExitLaneRight.TabIndex = 10;
			this.btnExitLaneRight.Text = "Exit or Left Merge";
			this.btnExitLaneRight.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnExitLaneRight.UseVisualStyleBackColor = false;
			this.btnExitLaneRight.Click += new System.EventHandler(this.MenuButton_Click);
			// 
			// imageListLaneImages
			// 
			this.imageListLaneImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLaneImages.ImageStream")));
			this.imageListLaneImages.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageListLaneImages.Images.SetKeyName(0, "link_TravelLaneRight.GIF");
			this.imageListLaneImages.Images.SetKeyName(1, "link_BidirectionalLaneLeft.GIF");
			this.imageListLaneImages.Images.SetKeyName(2, "link_BidirectionalLaneRight.GIF");
			this.imageListLaneImages.Images.SetKeyName(3, "link_CenterTurnLane.GIF");
			this.imageListLaneImages.Images.SetKeyName(4, "link_ShoulderLeft.GIF");
			this.imageListLaneImages.Images.SetKeyName(5, "link_ShoulderRight.GIF");
			this.imageListLaneImages.Images.SetKeyName(6, "link_TravelLaneLeft.GIF");
			this.imageListLaneImages.Images.SetKeyName(7, "link_MedianRight.GIF");
			this.imageListLaneImages.Images.SetKeyName(8, "link_MedianLeft.GIF");
			this.imageListLaneImages.Images.SetKeyName(9, "link_HOVRight.GIF");
			this.imageListLaneImages.Images.SetKeyName(10, "link_HOVLeft.GIF");
			this.imageListLaneImages.Images.SetKeyName(11, "link_MergeLaneRight.GIF");
			this.imageListLaneImages.Images.SetKeyName(12, "link_ExitLaneRightL.GIF");
			this.imageListLaneImages.Images.SetKeyName(13, "link_MergeLaneLeft.GIF");
			this.imageListLaneImages.Images.SetKeyName(14, "link_MergeLaneLeftL.GIF");
			this.imageListLaneImages.Images.SetKeyName(15, "link_MergeLaneRightL.GIF");
			this.imageListLaneImages.Images.SetKeyName(16, "link_ExitLaneLeft.GIF");
			this.imageListLaneImages.Images.SetKeyName(17, "link_ExitLaneLeftL.GIF");
			this.imageListLaneImages.Images.SetKeyName(18, "link_ExitLaneRight.GIF");
			// 
			// flowLayoutPanelLanes
			// 
			this.flowLayoutPanelLanes.AutoSize = true;
			this.flowLayoutPanelLanes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelLanes.Location = new System.Drawing.Point(350, 267);
			this.flowLayoutPanelLanes.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanelLanes.Name = "flowLayoutPanelLanes";
			this.flowLayoutPanelLanes.Size = new System.Drawing.Size(0, 0);
			this.flowLayoutPanelLanes.TabIndex = 2;
			this.flowLayoutPanelLanes.WrapContents = false;
			this.flowLayoutPanelLanes.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.flowLayoutPanelLanes_ControlAdded);
			this.flowLayoutPanelLanes.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.flowLayoutPanelLanes_ControlRemoved);
			// 
			// btnCloseLane
			// 
			this.btnCloseLane.BackColor = System.Drawing.Color.Red;
			this.btnCloseLane.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCloseLane.Location = new System.Drawing.Point(174, 1);
			this.btnCloseLane.Name = "btnCloseLane";
			this.btnCloseLane.Size = new System.Drawing.Size(175, 45);
			this.btnCloseLane.TabIndex = 0;
			this.btnCloseLane.Text = "Close Selected Lane";
			this.btnCloseLane.UseVisualStyleBackColor = false;
			this.btnCloseLane.Click += new System.EventHandler(this.btnCloseLane_Click);
			// 
			// btnOpenLane
			// 
			this.btnOpenLane.BackColor = System.Drawing.Color.LimeGreen;
			this.btnOpenLane.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOpenLane.Location = new System.Drawing.Point(1, 1);
			this.btnOpenLane.Name = "btnOpenLane";
			this.btnOpenLane.Size = new System.Drawing.Size(175, 45);
			this.btnOpenLane.TabIndex = 1;
			this.btnOpenLane.Text = "Open Selected Lane";
			this.btnOpenLane.UseVisualStyleBackColor = false;
			this.btnOpenLane.Click += new System.EventHandler(this.btnOpenLane_Click);
			// 
			// panelSelectedLaneConfig
			// 
			this.panelSelectedLaneConfig.Controls.Add(this.btnMoveSelectedLaneRight);
			this.panelSelectedLaneConfig.Controls.Add(this.btnMoveSelectedLaneLeft);
			this.panelSelectedLaneConfig.Controls.Add(this.btnUnknownStateLane);
			this.panelSelectedLaneConfig.Controls.Add(this.btnRemoveLane);
			this.panelSelectedLaneConfig.Controls.Add(this.btnCloseLane);
			this.panelSelectedLaneConfig.Controls.Add(this.btnOpenLane);
			this.panelSelectedLaneConfig.Location = new System.Drawing.Point(59, 44);
			this.panelSelectedLaneConfig.Name = "panelSelectedLaneConfig";
			this.panelSelectedLaneConfig.Size = new System.Drawing.Size(870, 47);
			this.panelSelectedLaneConfig.TabIndex = 5;
			// 
			// btnMoveSelectedLaneRight
			// 
			this.btnMoveSelectedLaneRight.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnMoveSelectedLaneRight.Font = new System.Drawing.Font("Webdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.btnMoveSelectedLaneRight.ForeColor = System.Drawing.Color.Black;
			this.btnMoveSelectedLaneRight.Location = new System.Drawing.Point(780, 1);
			this.btnMoveSelectedLaneRight.Name = "btnMoveSelectedLaneRight";
			this.btnMoveSelectedLaneRight.Size = new System.Drawing.Size(89, 45);
			this.btnMoveSelectedLaneRight.TabIndex = 8;
			this.btnMoveSelectedLaneRight.Text = "8";
			this.btnMoveSelectedLaneRight.UseVisualStyleBackColor = false;
			this.btnMoveSelectedLaneRight.Click += new System.EventHandler(this.btnMoveSelectedLaneRight_Click);
			// 
			// btnMoveSelectedLaneLeft
			// 
			this.btnMoveSelectedLaneLeft.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnMoveSelectedLaneLeft.Font = new System.Drawing.Font("Webdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.btnMoveSelectedLaneLeft.ForeColor = System.Drawing.Color.Black;
			this.btnMoveSelectedLaneLeft.Location = new System.Drawing.Point(693, 1);
			this.btnMoveSelectedLaneLeft.Name = "btnMoveSelectedLaneLeft";
			this.btnMoveSelectedLaneLeft.Size = new System.Drawing.Size(89, 45);
			this.btnMoveSelectedLaneLeft.TabIndex = 7;
			this.btnMoveSelectedLaneLeft.Text = "7";
			this.btnMoveSelectedLaneLeft.UseVisualStyleBackColor = false;
			this.btnMoveSelectedLaneLeft.Click += new System.EventHandler(this.btnMoveSelectedLaneLeft_Click);
			// 
			// btnUnknownStateLane
			// 
			this.btnUnknownStateLane.BackColor = System.Drawing.Color.Silver;
			this.btnUnknownStateLane.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUnknownStateLane.ForeColor = System.Drawing.Color.Black;
			this.btnUnknownStateLane.Location = new System.Drawing.Point(347, 1);
			this.btnUnknownStateLane.Name = "btnUnknownStateLane";
			this.btnUnknownStateLane.Size = new System.Drawing.Size(175, 45);
			this.btnUnknownStateLane.TabIndex = 7;
			this.btnUnknownStateLane.Text = "Set Selected Lane Status To Unknown";
			this.btnUnknownStateLane.UseVisualStyleBackColor = false;
			this.btnUnknownStateLane.Click += new System.EventHandler(this.btnUnknownStateLane_Click);
			// 
			// btnRemoveLane
			// 
			this.btnRemoveLane.BackColor = System.Drawing.Color.Black;
			this.btnRemoveLane.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRemoveLane.ForeColor = System.Drawing.Color.White;
			this.btnRemoveLane.Location = new System.Drawing.Point(520, 1);
			this.btnRemoveLane.Name = "btnRemoveLane";
			this.btnRemoveLane.Size = new System.Drawing.Size(175, 45);
			this.btnRemoveLane.TabIndex = 2;
			this.btnRemoveLane.Text = "Remove Selected Lane";
			this.btnRemoveLane.UseVisualStyleBackColor = false;
			this.btnRemoveLane.Click += new System.EventHandler(this.btnRemoveLane_Click);
			// 
			// panelBottom
			// 
			this.panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelBottom.Controls.Add(this.btnSaveAndClose);
			this.panelBottom.Controls.Add(this.btnCloseWithoutSaving);
			this.panelBottom.Location = new System.Drawing.Point(57, 617);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(875, 72);
			this.panelBottom.TabIndex = 6;
			// 
			// btnSaveAndClose
			// 
			this.btnSaveAndClose.AlertColor = System.Drawing.Color.Red;
			this.btnSaveAndClose.AutoClearError = false;
			this.btnSaveAndClose.BackColor = System.Drawing.Color.Black;
			this.btnSaveAndClose.ButtonDownSource = null;
			this.btnSaveAndClose.ButtonHotSource = null;
			this.btnSaveAndClose.ButtonUpSource = null;
			this.btnSaveAndClose.FlashAlert = false;
			this.btnSaveAndClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSaveAndClose.FullImageButton = false;
			this.btnSaveAndClose.HotTracking = true;
			this.btnSaveAndClose.Image = global::org.fentetix.client.lanesconfig.Properties.Resources.winok_32_hot;
			this.btnSaveAndClose.Location = new System.Drawing.Point(447, 3);
			this.btnSaveAndClose.Name = "btnSaveAndClose";
			this.btnSaveAndClose.ShowFocusRect = false;
			this.btnSaveAndClose.Size = new System.Drawing.Size(202, 62);
			this.btnSaveAndClose.TabIndex = 21;
			this.btnSaveAndClose.Text = "Save Changes\r\nand Close";
			this.btnSaveAndClose.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnSaveAndClose.Click += new System.EventHandler(this.btnSaveAndClose_Click);
			// 
			// btnCloseWithoutSaving
			// 
			this.btnCloseWithoutSaving.AlertColor = System.Drawing.Color.Red;
			this.btnCloseWithoutSaving.AutoClearError = false;
			this.btnCloseWithoutSaving.BackColor = System.Drawing.Color.Black;
			this.btnCloseWithoutSaving.ButtonDownSource = null;
			this.btnCloseWithoutSaving.ButtonHotSource = null;
			this.btnCloseWithoutSaving.ButtonUpSource = null;
			this.btnCloseWithoutSaving.FlashAlert = false;
			this.btnCloseWithoutSaving.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCloseWithoutSaving.FullImageButton = false;
			this.btnCloseWithoutSaving.HotTracking = true;
			this.btnCloseWithoutSaving.Image = global::org.fentetix.client.lanesconfig.Properties.Resources.winclose_32;
			this.btnCloseWithoutSaving.Location = new System.Drawing.Point(221, 3);
			this.btnCloseWithoutSaving.Name = "btnCloseWithoutSaving";
			this.btnCloseWithoutSaving.ShowFocusRect = false;
			this.btnCloseWithoutSaving.Size = new System.Drawing.Size(202, 62);
			this.btnCloseWithoutSaving.TabIndex = 20;
			this.btnCloseWithoutSaving.Text = "Close Without Saving ";
			this.btnCloseWithoutSaving.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnCloseWithoutSaving.Click += new System.EventHandler(this.btnCloseWithoutSaving_Click);
			// 
			// btnPreset2LaneSet
			// 
			this.btnPreset2LaneSet.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnPreset2LaneSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPreset2LaneSet.ImageKey = "(none)";
			this.btnPreset2LaneSet.ImageList = this.imageListMain;
			this.btnPreset2LaneSet.Location = new System.Drawing.Point(1, 1);
			this.btnPreset2LaneSet.Name = "btnPreset2LaneSet";
			this.btnPreset2LaneSet.Size = new System.Drawing.Size(290, 45);
			this.btnPreset2LaneSet.TabIndex = 9;
			this.btnPreset2LaneSet.Text = "Click To Preset 2 Lanes";
			this.btnPreset2LaneSet.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnPreset2LaneSet.UseVisualStyleBackColor = false;
			this.btnPreset2LaneSet.Click += new System.EventHandler(this.btnPreset2LaneSet_Click);
			// 
			// panelPresetConfig
			// 
			this.panelPresetConfig.Controls.Add(this.btnPreset4x4WithMedian);
			this.panelPresetConfig.Controls.Add(this.btnPreset2x2WithMedian);
			this.panelPresetConfig.Controls.Add(this.btnPreset2LaneSet);
			this.panelPresetConfig.Location = new System.Drawing.Point(59, -1);
			this.panelPresetConfig.Name = "panelPresetConfig";
			this.panelPresetConfig.Size = new System.Drawing.Size(870, 48);
			this.panelPresetConfig.TabIndex = 10;
			// 
			// btnPreset4x4WithMedian
			// 
			this.btnPreset4x4WithMedian.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnPreset4x4WithMedian.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPreset4x4WithMedian.ImageKey = "(none)";
			this.btnPreset4x4WithMedian.ImageList = this.imageListMain;
			this.btnPreset4x4WithMedian.Location = new System.Drawing.Point(579, 1);
			this.btnPreset4x4WithMedian.Name = "btnPreset4x4WithMedian";
			this.btnPreset4x4WithMedian.Size = new System.Drawing.Size(290, 45);
			this.btnPreset4x4WithMedian.TabIndex = 11;
			this.btnPreset4x4WithMedian.Text = "Click To Preset 4x4 with Median";
			this.btnPreset4x4WithMedian.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnPreset4x4WithMedian.UseVisualStyleBackColor = false;
			this.btnPreset4x4WithMedian.Click += new System.EventHandler(this.btnPreset4x4WithMedian_Click);
			// 
			// btnPreset2x2WithMedian
			// 
			this.btnPreset2x2WithMedian.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.btnPreset2x2WithMedian.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPreset2x2WithMedian.ImageKey = "(none)";
			this.btnPreset2x2WithMedian.ImageList = this.imageListMain;
			this.btnPreset2x2WithMedian.Location = new System.Drawing.Point(290, 1);
			this.btnPreset2x2WithMedian.Name = "btnPreset2x2WithMedian";
			this.btnPreset2x2WithMedian.Size = new System.Drawing.Size(290, 45);
			this.btnPreset2x2WithMedian.TabIndex = 10;
			this.btnPreset2x2WithMedian.Text = "Click To Preset 2x2 with Median";
			this.btnPreset2x2WithMedian.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.btnPreset2x2WithMedian.UseVisualStyleBackColor = false;
			this.btnPreset2x2WithMedian.Click += new System.EventHandler(this.btnPreset2x2WithMedian_Click);
			// 
			// panelRoadOrientation
			// 
			this.panelRoadOrientation.AutoSize = true;
			this.panelRoadOrientation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelRoadOrientation.Controls.Add(this.pictureBox1);
			this.panelRoadOrientation.Controls.Add(this.ddlRoadDirectionLeft);
			this.panelRoadOrientation.Controls.Add(this.lblRoadOrientation);
			this.panelRoadOrientation.Controls.Add(this.pictureBox2);
			this.panelRoadOrientation.Controls.Add(this.ddlRoadDirectionRight);
			this.panelRoadOrientation.Location = new System.Drawing.Point(61, 141);
			this.panelRoadOrientation.Name = "panelRoadOrientation";
			this.panelRoadOrientation.Size = new System.Drawing.Size(867, 39);
			this.panelRoadOrientation.TabIndex = 11;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(175, 0);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(20, 37);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// ddlRoadDirectionLeft
			// 
			this.ddlRoadDirectionLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.ddlRoadDirectionLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlRoadDirectionLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ddlRoadDirectionLeft.FormattingEnabled = true;
			this.ddlRoadDirectionLeft.Items.AddRange(new object[] {
            "South",
            "West",
            "Inner Loop",
            "Southwest",
            "Southeast"});
			this.ddlRoadDirectionLeft.Location = new System.Drawing.Point(0, 0);
			this.ddlRoadDirectionLeft.Name = "ddlRoadDirectionLeft";
			this.ddlRoadDirectionLeft.Size = new System.Drawing.Size(175, 37);
			this.ddlRoadDirectionLeft.TabIndex = 0;
			this.ddlRoadDirectionLeft.SelectedIndexChanged += new System.EventHandler(this.ddlRoadDirectionLeft_SelectedIndexChanged);
			// 
			// lblRoadOrientation
			// 
			this.lblRoadOrientation.AutoSize = true;
			this.lblRoadOrientation.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRoadOrientation.Location = new System.Drawing.Point(302, 5);
			this.lblRoadOrientation.Name = "lblRoadOrientation";
			this.lblRoadOrientation.Size = new System.Drawing.Size(259, 29);
			this.lblRoadOrientation.TabIndex = 2;
			this.lblRoadOrientation.Text = "<   Road Orientation   >";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(670, 0);
			this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(20, 37);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 4;
			this.pictureBox2.TabStop = false;
			// 
			// ddlRoadDirectionRight
			// 
			this.ddlRoadDirectionRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.ddlRoadDirectionRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlRoadDirectionRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ddlRoadDirectionRight.FormattingEnabled = true;
			this.ddlRoadDirectionRight.Items.AddRange(new object[] {
            "North",
            "East",
            "Outer Loop",
            "Northeast",
            "Northwest"});
			this.ddlRoadDirectionRight.Location = new System.Drawing.Point(690, 0);
			this.ddlRoadDirectionRight.Name = "ddlRoadDirectionRight";
			this.ddlRoadDirectionRight.Size = new System.Drawing.Size(175, 37);
			this.ddlRoadDirectionRight.TabIndex = 1;
			this.ddlRoadDirectionRight.SelectedIndexChanged += new System.EventHandler(this.ddlRoadDirectionRight_SelectedIndexChanged);
			// 
			// imageListDirectionFormatImages
			// 
			this.imageListDirectionFormatImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDirectionFormatImages.ImageStream")));
			this.imageListDirectionFormatImages.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageListDirectionFormatImages.Images.SetKeyName(0, "unidirectional mode.GIF");
			this.imageListDirectionFormatImages.Images.SetKeyName(1, "bidirectional mode.GIF");
			// 
			// imageListOrientationArrows
			// 
			this.imageListOrientationArrows.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListOrientationArrows.ImageSize = new System.Drawing.Size(20, 25);
			this.imageListOrientationArrows.TransparentColor = System.Drawing.Color.Empty;
			// 
			// panelRoadOrientationSingle
			// 
			this.panelRoadOrientationSingle.AutoSize = true;
			this.panelRoadOrientationSingle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelRoadOrientationSingle.Controls.Add(this.pictureBox3);
			this.panelRoadOrientationSingle.Controls.Add(this.pictureBox4);
			this.panelRoadOrientationSingle.Controls.Add(this.ddlRoadDirectionSingle);
			this.panelRoadOrientationSingle.Controls.Add(this.lblRoadOrientationSingle);
			this.panelRoadOrientationSingle.Location = new System.Drawing.Point(61, 180);
			this.panelRoadOrientationSingle.Name = "panelRoadOrientationSingle";
			this.panelRoadOrientationSingle.Size = new System.Drawing.Size(868, 71);
			this.panelRoadOrientationSingle.TabIndex = 13;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(524, 29);
			this.pictureBox3.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(20, 37);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 5;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(323, 29);
			this.pictureBox4.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(20, 37);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox4.TabIndex = 4;
			this.pictureBox4.TabStop = false;
			// 
			// ddlRoadDirectionSingle
			// 
			this.ddlRoadDirectionSingle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlRoadDirectionSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ddlRoadDirectionSingle.FormattingEnabled = true;
			this.ddlRoadDirectionSingle.Items.AddRange(new object[] {
            "North",
            "East",
            "Outer Loop",
            "South",
            "West",
            "Inner Loop",
            "Northeast",
            "Northwest",
            "Southeast",
            "Southwest"});
			this.ddlRoadDirectionSingle.Location = new System.Drawing.Point(346, 29);
			this.ddlRoadDirectionSingle.Name = "ddlRoadDirectionSingle";
			this.ddlRoadDirectionSingle.Size = new System.Drawing.Size(175, 37);
			this.ddlRoadDirectionSingle.TabIndex = 1;
			this.ddlRoadDirectionSingle.SelectedIndexChanged += new System.EventHandler(this.ddlRoadDirectionSingle_SelectedIndexChanged);
			// 
			// lblRoadOrientationSingle
			// 
			this.lblRoadOrientationSingle.AutoSize = true;
			this.lblRoadOrientationSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRoadOrientationSingle.Location = new System.Drawing.Point(302, 2);
			this.lblRoadOrientationSingle.Name = "lblRoadOrientationSingle";
			this.lblRoadOrientationSingle.Size = new System.Drawing.Size(259, 29);
			this.lblRoadOrientationSingle.TabIndex = 2;
			this.lblRoadOrientationSingle.Text = "<   Road Orientation   >";
			// 
			// chkBidirectionalMode
			// 
			this.chkBidirectionalMode.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkBidirectionalMode.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.chkBidirectionalMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.chkBidirectionalMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkBidirectionalMode.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBidirectionalMode.ImageKey = "bidirectional mode.GIF";
			this.chkBidirectionalMode.ImageList = this.imageListDirectionFormatImages;
			this.chkBidirectionalMode.Location = new System.Drawing.Point(-2, 0);
			this.chkBidirectionalMode.Name = "chkBidirectionalMode";
			this.chkBidirectionalMode.Size = new System.Drawing.Size(189, 49);
			this.chkBidirectionalMode.TabIndex = 7;
			this.chkBidirectionalMode.Text = "Bidirectional";
			this.chkBidirectionalMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkBidirectionalMode.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.chkBidirectionalMode.UseVisualStyleBackColor = false;
			this.chkBidirectionalMode.Click += new System.EventHandler(this.chkBidirectionalMode_Click);
			this.chkBidirectionalMode.CheckedChanged += new System.EventHandler(this.chkBidirectionalMode_CheckedChanged);
			// 
			// chkUnidirectionalMode
			// 
			this.chkUnidirectionalMode.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkUnidirectionalMode.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.chkUnidirectionalMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.chkUnidirectionalMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkUnidirectionalMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.chkUnidirectionalMode.ImageKey = "unidirectional mode.GIF";
			this.chkUnidirectionalMode.ImageList = this.imageListDirectionFormatImages;
			this.chkUnidirectionalMode.Location = new System.Drawing.Point(675, 0);
			this.chkUnidirectionalMode.Name = "chkUnidirectionalMode";
			this.chkUnidirectionalMode.Size = new System.Drawing.Size(189, 49);
			this.chkUnidirectionalMode.TabIndex = 6;
			this.chkUnidirectionalMode.Text = "  Unidirectional";
			this.chkUnidirectionalMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkUnidirectionalMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.chkUnidirectionalMode.UseVisualStyleBackColor = false;
			this.chkUnidirectionalMode.Click += new System.EventHandler(this.chkUnidirectionalMode_Click);
			this.chkUnidirectionalMode.CheckedChanged += new System.EventHandler(this.chkUnidirectionalMode_CheckedChanged);
			// 
			// lblEditorMode
			// 
			this.lblEditorMode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblEditorMode.AutoSize = true;
			this.lblEditorMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEditorMode.Location = new System.Drawing.Point(331, 9);
			this.lblEditorMode.Name = "lblEditorMode";
			this.lblEditorMode.Size = new System.Drawing.Size(203, 29);
			this.lblEditorMode.TabIndex = 15;
			this.lblEditorMode.Text = "<   Editor Mode  >";
			// 
			// panelEditorMode
			// 
			this.panelEditorMode.AutoSize = true;
			this.panelEditorMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEditorMode.Controls.Add(this.chkBidirectionalMode);
			this.panelEditorMode.Controls.Add(this.lblEditorMode);
			this.panelEditorMode.Controls.Add(this.chkUnidirectionalMode);
			this.panelEditorMode.Location = new System.Drawing.Point(62, 90);
			this.panelEditorMode.Name = "panelEditorMode";
			this.panelEditorMode.Size = new System.Drawing.Size(869, 54);
			this.panelEditorMode.TabIndex = 16;
			// 
			// c1SizerLight_Main
			// 
			this.c1SizerLight_Main.SetAutoResize(this, true);
			// 
			// frmLaneEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.ClientSize = new System.Drawing.Size(989, 688);
			this.ControlBox = false;
			this.Controls.Add(this.panelRoadOrientation);
			this.Controls.Add(this.flowLayoutPanelRight);
			this.Controls.Add(this.flowLayoutPanelLeft);
			this.Controls.Add(this.flowLayoutPanelLanes);
			this.Controls.Add(this.panelPresetConfig);
			this.Controls.Add(this.panelSelectedLaneConfig);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelRoadOrientationSingle);
			this.Controls.Add(this.panelEditorMode);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frmLaneEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Lane Configurator";
			this.Load += new System.EventHandler(this.frmLaneEditor_Load);
			this.Shown += new System.EventHandler(this.frmLaneEditor_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
			this.flowLayoutPanelLeft.ResumeLayout(false);
			this.flowLayoutPanelRight.ResumeLayout(false);
			this.panelSelectedLaneConfig.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelPresetConfig.ResumeLayout(false);
			this.panelRoadOrientation.ResumeLayout(false);
			this.panelRoadOrientation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.panelRoadOrientationSingle.ResumeLayout(false);
			this.panelRoadOrientationSingle.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.panelEditorMode.ResumeLayout(false);
			this.panelEditorMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SizerLight_Main)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
        #endregion
    }
}
