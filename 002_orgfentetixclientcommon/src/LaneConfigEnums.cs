namespace org.fentetix.client.common
{
    /// <summary>
    /// Enumerations of the lane closure editors (part 004) and the incident screen. The callers name
    /// the same value in several ways; every name is a value of one set.
    /// </summary>
    public static class LaneConfigEnums
    {
        /// <summary>
        /// Side a lane's traffic runs on. Left lanes head south or west (the left road orientation box),
        /// right lanes north or east (the right box).
        /// </summary>
        public enum enLaneDirection
        {
            None = 0, Unknown = None, Undefined = None, NOT_SET = None,
            Left = 1, LEFT = Left, South = Left, West = Left,
            Right = 2, RIGHT = Right, North = Right
        }

        /// <summary>Road format: lanes in both directions or in one.</summary>
        public enum enDirectionMode
        {
            None = 0, Undefined = None,
            Bidirectional = 1, BidirectionalRoad = Bidirectional, Dual = Bidirectional, DOUBLE_DIRECTIONAL = Bidirectional, OPPOSING = Bidirectional,
            Unidirectional = 2, SingleDirectionRoad = Unidirectional, Single = Unidirectional, SINGLE = Unidirectional, UNI_DIRECTIONAL = Unidirectional
        }

        /// <summary>How an editor was left: nothing to save, or a changed layout to save.</summary>
        public enum enRequestedAction
        {
            NONE = 0, NoAction = NONE, OK = NONE,
            SAVE_SET = 1, Save = SAVE_SET, Update = SAVE_SET
        }

        /// <summary>Where a lane is added: at the left end, at the right end, or after the others.</summary>
        public enum enRoadSide { None, Left, Right, MIDDLE, LEFT = Left, RIGHT = Right }

        /// <summary>Side of an entrance or exit ramp.</summary>
        public enum enRampSide { None, Left, Right }

        /// <summary>Side of a shoulder's rumble strip.</summary>
        public enum enShoulderSide { None, Left, Right }

        /// <summary>Direction of a lane resize.</summary>
        public enum enZoomMode { None, ZoomIn, ZoomOut }
    }
}
