using System.Collections;

namespace org.fentetix.client.common
{
    /// <summary>
    /// A road's lanes as the lane editors (part 004) and the incident screen pass them on: each lane a
    /// NameValueCollection of its image key and status, the road format, the orientations, and how
    /// the editor was left.
    /// </summary>
    public class LaneConfigData
    {
        /// <summary>The lanes from left to right: NameValueCollection {image key: "OPEN", "CLOSED" or "UNKNOWN"}.</summary>
        public ArrayList LanesLayout { get; set; } = new ArrayList();
        public LaneConfigEnums.enDirectionMode RoadFormat { get; set; }
        /// <summary>Orientation of the left lanes (e.g. "south") of a road in both directions.</summary>
        public string RoadOrientationLeft { get; set; } = "";
        /// <summary>Orientation of the right lanes (e.g. "north") of a road in both directions.</summary>
        public string RoadOrientationRight { get; set; } = "";
        /// <summary>Orientation of a road in one direction.</summary>
        public string RoadOrientationSingle { get; set; } = "";
        /// <summary>Index of the chosen orientation in the editor's box; -1 when not chosen there.</summary>
        public int RoadOrientationIndex { get; set; } = -1;
        public LaneConfigEnums.enRequestedAction LanesEditorExitState { get; set; }
    }
}
