using System.Windows.Forms;

namespace org.fentetix.client.lanesconfig
{
    public class LaneButton : System.Windows.Forms.Button
    {
        //Member Variables
        private enLaneTypes myLaneType;

        //Constructors
        public LaneButton(enLaneTypes LaneType)
        {
            // Button turns these styles off by default. With them on, this button raises
            // DoubleClick and MouseDoubleClick.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true);
            myLaneType = LaneType;
        }
        #region Properties

        //Properties
        public enLaneTypes LaneType
        {
            get { return myLaneType; }
        }

        /// <summary>
        /// Shoulder, ShoulderLeft and ShoulderRight are the same value, 2. A comparison cannot tell
        /// the side, and ToString of 2 may return any of the three names.
        /// </summary>
        public enum enLaneTypes
        {
            Undefined = 0,
            TravelLane = 1,
            Shoulder = 2,
            BidirectionalLane = 3,
            CenterTurnLane = 4,
            Median = 5,
            MergeLane = 6,
            ExitLane = 7,
            HOV = 8,
            // the incident screen's names: a shoulder of either side, and two kinds it never gets from the editors
            ShoulderLeft = Shoulder,
            ShoulderRight = Shoulder,
            LANE_SEPARATOR = 9,
            SPACE_BETWEEN_LANES = 10
        };
        #endregion Properties
    }
}
