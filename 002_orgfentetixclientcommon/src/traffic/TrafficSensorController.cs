// TrafficSensorController.cs
//

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using log4net;


namespace org.fentetix.client.common.traffic
{
	public class TrafficSensorController : IDisposable
	{
		#region Constants
		/// <summary>
		/// 1000 * 60 * 5 = 300000 ms, so the feeds are polled every five minutes.
		/// </summary>
		private const int POLL_INTERVAL = 1000 * 60 * 5;
		#endregion

		#region Instance Variables
		private static readonly ILog myLog =
			LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private System.Threading.Timer myTimer;

		private bool myLoadedInventories = false;

		private List<TrafficDetectorSource> myTrafficSources;
		#endregion

		#region Public Interface
		public event MethodInvoker DataUpdated;

		/// <summary>
		/// The timer fires after 10 ms, so the first fetch can run before any DataUpdated handler
		/// is attached.
		/// </summary>
		public TrafficSensorController()
		{
			// The feeds' server, from the system settings
			string feeds = org.fentetix.cmcf.Config.ReadConfigInfo("coreSystemConfig", "trafficFeedsUrl", org.fentetix.cmcf.SettingType.SYSTEM_PARAM) ?? "http://127.0.0.1";

			// Create the list of traffic sources
			myTrafficSources = new List<TrafficDetectorSource>();

			// NAVTEQ
			myTrafficSources.Add(
				new TrafficDetectorSource(
				"Navteq",
				feeds + "/traffic/NAVTEQ_detectorInventory-RITIS.xml.gz",
				feeds + "/traffic/NAVTEQ_detectorZoneData-RITIS.xml.gz",
				50, 30));
			
			// SPEED INFO
			myTrafficSources.Add(
				new TrafficDetectorSource(
				"Speedinfo",
				feeds + "/traffic/SPEEDINFO_detectorInventory-RITIS.xml.gz",
				feeds + "/traffic/SPEEDINFO_detectorZoneData-RITIS.xml.gz",
				20, 10));
			
			// MDOT
			myTrafficSources.Add(
				new TrafficDetectorSource(
				"MDOT",
				feeds + "/traffic/MDOT_CHART_detectorInventory-RITIS.xml.gz",
				feeds + "/traffic/MDOT_CHART_detectorZoneData-RITIS.xml.gz",
				50, 30));
			
			// NOVASTC
			myTrafficSources.Add(
				new TrafficDetectorSource(
				"VDOT",
				feeds + "/traffic/VDOT_NOVASTC_detectorInventory-RITIS.xml.gz",
				feeds + "/traffic/VDOT_NOVASTC_detectorZoneData-RITIS.xml.gz",
				50, 30));

			// Instantiate the timer
			myTimer = new System.Threading.Timer(new TimerCallback(DataTimerCallback), null, 10, POLL_INTERVAL);
		}


		/// <summary>
		/// Stops future ticks. A callback already running may still finish afterwards.
		/// </summary>
		public void Dispose()
		{
			// Clean up the timer
			myTimer.Dispose();
		}

		public List<TrafficDetectorSource> TrafficSources
		{
			get
			{
				// Returns the live list, and its detectors are updated from the timer thread.
				return myTrafficSources;
			}
		}
		#endregion

		#region Private Interface
		/// <summary>
		/// Runs on a thread-pool thread. The timer does not wait for a previous run, so runs can
		/// overlap. Everything is caught because an unhandled exception on a pool thread ends the
		/// process.
		/// </summary>
		private void DataTimerCallback(object state)
		{
			try
			{
				// Load the inventory if it hasn't been already
				if (!myLoadedInventories)
					LoadInventories();

				// Load the data in the files
				// Do this even if we can't fetch a new copy because we can still
				// lookup diring the time it's old
				LoadData();
			}
			catch (Exception exc)
			{
				myLog.Error("Data timer:", exc);
			}
		}

		private void FireDataUpdatedEvent()
		{
			if (DataUpdated != null)
			{
				foreach (MethodInvoker invoker in DataUpdated.GetInvocationList())
				{
					// Each handler has its own try, so one failing subscriber does not stop the
					// rest.
					try
					{
						if (invoker.Target is Control)
						{
							Control targetControl = invoker.Target as Control;
							// Invoke needs a window handle, so controls that have none yet are
							// skipped rather than called on the wrong thread.
							if (!targetControl.IsHandleCreated) continue;
							if (targetControl != null && !targetControl.IsDisposed && targetControl.InvokeRequired)
							{
								targetControl.Invoke(invoker);
								continue;
							}
						}
						invoker();
					}
					catch (Exception exc)
					{
						myLog.Error("Data updated event failed", exc);
					}
				}
			}
		}

		/// <summary>
		/// Returns true when the element was consumed, which already advances the reader. On false,
		/// the caller must Read itself or it would loop on the same node.
		/// </summary>
		private bool HandleCollectionPeriodSection(XmlReader xmlReader, ref DateTime collectionTimestamp)
		{
			// Look in collection-period section
			if (xmlReader.NodeType != XmlNodeType.Element)
				return false;

			switch (xmlReader.Name)
			{
				case "detection-time-stamp":	// detection-time-stamp
					// "2008-08-11T19:01:00"
					collectionTimestamp = xmlReader.ReadElementContentAsDateTime();

					break;
				default:
					return false;
			}
			return true;
		}

		private bool HandleDetectorSection(XmlReader xmlReader, TrafficDetector detector)
		{
			// Look in the detector-section
			if (xmlReader.NodeType != XmlNodeType.Element)
				return false;

			switch (xmlReader.Name)
			{
				case "detector-id":
					detector.ID = xmlReader.ReadElementContentAsString();

					break;
				case "detector-name":
					detector.Name = xmlReader.ReadElementContentAsString();

					break;
				case "detector-type":
					detector.Type = xmlReader.ReadElementContentAsString();

					break;
				case "latitude":
					{
						// They send 5 extra 0's as the decimal place, so we'll need to do a little
						// bit of fix up like this
						string value = xmlReader.ReadElementContentAsString();
						// The last six digits are treated as the fraction, e.g. "38987654" becomes
						// 38.987654 and "-77123456" becomes -77.123456. A value shorter than six
						// characters makes Insert throw, which drops this detector through the
						// catch in LoadInventory.
						detector.Latitude = Convert.ToDouble(value.Insert(value.Length - 6, "."), System.Globalization.CultureInfo.InvariantCulture);
						break;
					}
				case "longitude":
					{
						// They send 5 extra 0's as the decimal place, so we'll need to do a little
						// bit of fix up like this
						string value = xmlReader.ReadElementContentAsString();
						detector.Longitude = Convert.ToDouble(value.Insert(value.Length - 6, "."), System.Globalization.CultureInfo.InvariantCulture);
						break;
					}
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// For inventories
		/// </summary>
		private bool HandleDetectorZoneSection(XmlReader xmlReader, TrafficDetectorZone zone)
		{
			// Look in the detection-zone-item section
			if (xmlReader.NodeType != XmlNodeType.Element)
				return false;

			switch (xmlReader.Name)
			{
				case "zone-number":
					zone.Number = xmlReader.ReadElementContentAsString();

					break;
				case "zone-type":
					// ToTitleCase leaves all-uppercase words unchanged, e.g. "northbound" becomes
					// "Northbound" but "EAST" stays "EAST".
					zone.Type = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(xmlReader.ReadElementContentAsString());

					break;
				case "zone-direction":
					zone.Direction = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(xmlReader.ReadElementContentAsString());

					break;
				default:
					return false;
			}
			return true;
		}

		private bool HandleZoneDataSection(XmlReader xmlReader, ref string detectorID)
		{
			// Look in the zone-data section
			if (xmlReader.NodeType != XmlNodeType.Element)
				return false;

			switch (xmlReader.Name)
			{
				case "detector-id":
					detectorID = xmlReader.ReadElementContentAsString();

					break;
				default:
					return false;
			}
			return true;
		}

		private bool HandleDetectorZoneDataSection(XmlReader xmlReader, TrafficDetectorZone zone)
		{
			// Look in the zone-data-item section
			if (xmlReader.NodeType != XmlNodeType.Element) return false;

			switch (xmlReader.Name)
			{
				case "zone-vehicle-speed":
					zone.Speed = xmlReader.ReadElementContentAsDouble();

					break;
				case "zone-status":
					zone.Status = xmlReader.ReadElementContentAsInt();

					break;
				case "zone-number":
					zone.Number = xmlReader.ReadElementContentAsString();

					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Only updates zones of detectors already loaded from the inventory. Data for unknown
		/// detectors or zones is dropped. DataUpdated always fires, even when every source fails.
		/// </summary>
		private void LoadData()
		{
			// This is a pretty mean file. The bulk of it is the unprocessed XML.

			XmlReader reader = null;
			FileStream input = null;

			bool matchedElement;
			// Declared outside the source loop, so the detector ID and timestamp carry over from
			// the previous source until this file sets them. Before any detection-time-stamp is
			// read, the timestamp is default(DateTime).
			string detectorID = null;
			// This will be empty if the beginning of the file wasn't read
			DateTime collectionTimestamp = new DateTime();
			try
			{
				foreach (TrafficDetectorSource source in myTrafficSources)
				{
					try
					{
						// Get the feed from the server
						source.DataPoller.Get();

						input = new FileStream(source.DataPoller.FileName, FileMode.Open, FileAccess.Read);

						reader = XmlReader.Create(input);

						// Read to the start of the ritis data
						while (reader.Name != "collection-period" && !reader.EOF)
						{
							reader.Read();
						}

						while (!reader.EOF)
						{
							// Read the collection period up to the zone reports
							while ((reader.Name != "zone-reports" || reader.NodeType != XmlNodeType.Element)
								&& !reader.EOF)
							{
								matchedElement = HandleCollectionPeriodSection(reader, ref collectionTimestamp);

								// If we didn't find it, continue...this shouldn't really happen
								if (!matchedElement)
									reader.Read();
							}
							reader.ReadToDescendant("zone-report");

							while ((reader.Name != "zone-reports" || reader.NodeType != XmlNodeType.EndElement)
								&& !reader.EOF)
							{
								// Find the detector the zone data belongs to
								while ((reader.Name != "zone-data" || reader.NodeType != XmlNodeType.Element) && !reader.EOF)
								{
									matchedElement = HandleZoneDataSection(reader, ref detectorID);

									// If we didn't find it, continue...this shouldn't really happen
									if (!matchedElement)
										reader.Read();
								}

								while ((reader.Name != "zone-data" || reader.NodeType != XmlNodeType.EndElement) && !reader.EOF)
								{
									TrafficDetectorZone tempZone = new TrafficDetectorZone();

									while ((reader.Name != "zone-data-item" || reader.NodeType != XmlNodeType.EndElement) && !reader.EOF)
									{
										matchedElement = HandleDetectorZoneDataSection(reader, tempZone);

										// If the element is not an expected tag, continue on, 
										// let the next iteration throw the error (if its an unexp. tag)
										if (!matchedElement)
											reader.Read();
									}
									if (source.Detectors.ContainsKey(detectorID))
									{
										TrafficDetector d = source.Detectors[detectorID];
										if (tempZone.Number != null && d.Zones.ContainsKey(tempZone.Number))
										{
											// Only the live values are copied. Name, type and
											// direction stay as read from the inventory.
											d.Zones[tempZone.Number].Speed = tempZone.Speed;
											d.Zones[tempZone.Number].CollectionTime = collectionTimestamp;
											d.Zones[tempZone.Number].Status = tempZone.Status;
										}
										else
										{
											// zone not found
										}
									}
									else
									{
										//detector ID is not in the list
									}
									// Steps past the closing zone-data-item tag, so the next item
									// starts with a fresh zone.
									reader.Read();
								}
								// Steps past the closing zone-data tag and the node after it,
								// before looking for the next detector-id.
								reader.Read();
								reader.Read();
							}

							reader.Read(); // Continue to next tag
						}
					}
					catch (Exception exc)
					{
						// Could not find the XML lines
						myLog.Error("Error processing data", exc);
					}
					finally
					{
						if (input != null)
							input.Close();
					}
				}
			}
			catch (Exception exc)
			{

			}
			finally
			{
				FireDataUpdatedEvent();

			}
		}

		private void LoadInventories()
		{
			// Set before loading so later ticks skip this step. LoadInventory resets it to false
			// when a source fails, and the next tick reloads every source.
			myLoadedInventories = true;

			foreach (TrafficDetectorSource source in myTrafficSources)
			{
				// Load the document from the URL
				LoadInventory(source);
			}
		}

		private void LoadInventory(TrafficDetectorSource source)
		{
			//////////////
			// Get the data if the feed should get it now
			source.InventoryPoller.Get();

			XmlReader reader = null;
			FileStream input = null;

			bool matchedElement;
			TrafficDetector newDetector;
			TrafficDetectorZone newZone = null;
			try
			{
				input = new FileStream(source.InventoryPoller.FileName, FileMode.Open, FileAccess.Read);

				reader = XmlReader.Create(input);

				// Read to the beginning of the inventory list
				while (reader.Name != "detector" && !reader.EOF)
				{
					reader.Read();
				}

				// Expecting list of detectors
				while (!reader.EOF)
				{
					// found the element, Put all data:
					try
					{
						newDetector = new TrafficDetector();

						while ((reader.Name != "detection-zone" || reader.NodeType != XmlNodeType.Element) && !reader.EOF)
						{
							matchedElement = HandleDetectorSection(reader, newDetector);

							// If the XML didn't match what we were looking for, continue on
							if (!matchedElement)
								reader.Read();
						}

						// Now read in the detection-zones in this detector
						reader.ReadToDescendant("detection-zone-item");

						while ((reader.Name != "detection-zone" || reader.NodeType != XmlNodeType.EndElement) && !reader.EOF)
						{
							newZone = new TrafficDetectorZone();

							while ((reader.Name != "detection-zone-item" || reader.NodeType != XmlNodeType.EndElement) && !reader.EOF)
							{
								matchedElement = HandleDetectorZoneSection(reader, newZone);

								// If XML didn't match what we're expecting, continue on..
								if (!matchedElement)
									reader.Read();
							}
							// Any exception here skips the rest of this detector.
							newDetector.Zones.Add(newZone.Number, newZone);

							// continue to next tag
							reader.Read();
						}

						// Detectors without an ID are skipped, and the first detector wins on a
						// duplicate ID. This also keeps a retried inventory load from adding
						// detectors twice.
						if (newDetector.ID != null && !source.Detectors.ContainsKey(newDetector.ID))
							// Add the detector to the source IF it has an ID.
							source.Detectors.Add(newDetector.ID, newDetector);

						// continue to next tag
						reader.Read();
					}
					catch(Exception exc)
					{
						// not sure what else can be stopping us... but just in case
						myLog.Error("Error parsing xml", exc);
						// A reader in the Error state cannot advance, so the loop would never
						// reach EOF. Rethrowing ends this source, and the outer catch schedules a
						// retry. Other errors only lose the current detector.
						if (reader.ReadState == ReadState.Error)
							throw;
					}
				}
			}
			catch(Exception exc)
			{
				myLog.Error("Error loading inventory", exc);
				myLoadedInventories = false;
			}
			finally
			{
				if (input != null)
					input.Close();
			}
		}


		// For dealing with default namespace, ignore them
		private void Read(XmlReader xmlReader)
		{
			xmlReader.Read();
		}

		/// <summary>
		/// Returns true without moving when already on the element. XmlReader.ReadToDescendant
		/// would instead search inside it.
		/// </summary>
		private bool ReadToDescendant(XmlReader xmlReader, string name, string URI)
		{
			if (xmlReader.Name == name && xmlReader.NamespaceURI == URI)
				return true;

			return xmlReader.ReadToDescendant(name, URI);
		}

		private bool ReadToFollowing(XmlReader xmlReader, string name, string URI)
		{
			if (xmlReader.Name == name && xmlReader.NamespaceURI == URI)
				return true;

			return xmlReader.ReadToFollowing(name, URI);
		}

		private bool ReadToNextSibling(XmlReader xmlReader, string name, string URI)
		{
			if (xmlReader.Name == name && xmlReader.NamespaceURI == URI)
				return true;

			return xmlReader.ReadToNextSibling(name, URI);
		}
		#endregion
	}
}
