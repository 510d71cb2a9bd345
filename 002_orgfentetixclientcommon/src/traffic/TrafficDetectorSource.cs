/*
 * Describes one source of traffic detector data: a name, two thresholds, the detectors loaded from
 * it keyed by string, and two HTTP pollers, one for the inventory address and one for the data
 * address. The constructor builds both pollers itself from the given addresses, so a source has
 * them as soon as it is created.
 */
using System.Collections.Generic;

namespace org.fentetix.client.common.traffic
{
	public class TrafficDetectorSource
    {
        private int myMinGreen;
        private int myMinYellow;
        private string myInventoryURL;
        private string myDataURL;
        private string myInventoryFileName;
        private string myDataFileName;
        private string myName;
        private Dictionary<string, TrafficDetector> myDetectors;
        private HTTPPoller myInventoryPoller;
        private HTTPPoller myDataPoller;

        /// <summary>
        /// MinGreen and MinYellow hold whatever integers the constructor received; nothing here
        /// checks their order or range.
        /// </summary>
        public int MinGreen
        {
            get { return myMinGreen; }
            set { myMinGreen = value; }
        }

        public int MinYellow
        {
            get { return myMinYellow; }
            set { myMinYellow = value; }
        }

        /// <summary>
        /// Both pollers get the same settings: each is constructed with true as its second
        /// argument, marked as a secured resource and set to decompress responses. Replacing a
        /// poller through its setter later does not change the stored addresses.
        /// </summary>
        public TrafficDetectorSource(string name, string inventoryURL, string dataURL, int minGreen, int minYellow)
        {
            myDetectors = new Dictionary<string, TrafficDetector>();            
            myDataURL = dataURL;
            myInventoryURL = inventoryURL;
            myName = name;
            myDataPoller = new HTTPPoller(dataURL, true);
            myDataPoller.SecuredResource = true;
            myDataPoller.Decompress = true;
            myInventoryPoller = new HTTPPoller(inventoryURL, true);
            myInventoryPoller.SecuredResource = true;
            myInventoryPoller.Decompress = true;
            myMinGreen = minGreen;
            myMinYellow = minYellow;
        }

        public string InventoryFileName
        {
            get { return myInventoryFileName; }
        }

        public string DataFileName
        {
            get { return myDataFileName; }
            set { myDataFileName = value; }
        }

        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        public Dictionary<string, TrafficDetector> Detectors
        {
            get { return myDetectors; }
            set { myDetectors = value; }
        }

        public HTTPPoller InventoryPoller
        {
            get { return myInventoryPoller; }
            set { myInventoryPoller = value; }
        }

        public HTTPPoller DataPoller
        {
            get { return myDataPoller; }
            set { myDataPoller = value; }
        }
    }
}
