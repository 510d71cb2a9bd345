// Part of the stand-in for the FenteTix server: the lane closures of the incidents (part 004),
// seeded from data/lanes.xml.
using System.Collections.Generic;
using System.Xml;

namespace FenteTixServer.Store
{
    internal static partial class ServerStore
    {
        /// <summary>Incident id → the lane closure XML saved for it.</summary>
        public static readonly Dictionary<string, string> LaneClosures = LoadLaneClosures();

        /// <summary>Each &lt;incident id="..."&gt; of lanes.xml with the Link element it holds.</summary>
        private static Dictionary<string, string> LoadLaneClosures()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (XmlElement incident in SeedLoader.Children(SeedLoader.Load(SeedLoader.DataFolder(), "lanes.xml"), "incident"))
                result[incident.GetAttribute("id")] = incident.InnerXml;
            return result;
        }
    }
}
