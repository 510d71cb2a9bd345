/*
 * Checks the parser for published incident messages and the traffic sensor controller fed from a
 * local HTTP file server. Parser tests build messages from one template: the first format slot
 * takes the items, and the second takes anything placed after the event element. Traffic tests
 * serve the feed files from the test output folder, vary one feed (missing or cut short) and wait
 * for DataUpdated before reading what each source loaded.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using org.fentetix.client.common;
using org.fentetix.client.common.traffic;
using org.fentetix.cmcf.cmm;
using Xunit;

namespace FenteTix.Tests.Part002
{
    public class PubSubMsgParserTests
    {
        /// <summary>
        /// The XML holds no braces of its own, so string.Format only fills the two slots.
        /// </summary>
        const string EVENT = "<message from='pubsub.fentetix.local' to='jsmith@fentetix.local'>"
            + "<event xmlns='http://jabber.org/protocol/pubsub#event'><items node='incidents'>{0}</items></event>{1}</message>";

        /// <summary>
        /// Builds one item per id. Each item carries the record type as an attribute and the id
        /// both as the item id and inside the activity identification.
        /// </summary>
        static string Incident(string recordType, params string[] ids)
        {
            string incidents = string.Concat(ids.Select(id =>
                "<item id='" + id + "'><inc1:FenteTixIncident xmlns:inc1='http://fentetix.net/incident/1' "
                + "xmlns:nc20='http://niem.gov/niem/niem-core/2.0' RecordType='" + recordType + "'>"
                + "<nc20:ActivityIdentification><nc20:IdentificationID>" + id + "</nc20:IdentificationID></nc20:ActivityIdentification>"
                + "</inc1:FenteTixIncident></item>"));
            return string.Format(EVENT, incidents, "");
        }

        /// <summary>
        /// Each known record type maps to its modification type, while Archive maps to NoMod.
        /// </summary>
        [Theory]
        [InlineData("New", PubSubMessageTypes.NewMod)]
        [InlineData("Update", PubSubMessageTypes.UpdateMod)]
        [InlineData("Delete", PubSubMessageTypes.DeleteMod)]
        [InlineData("Archive", PubSubMessageTypes.NoMod)]
        public void PublishedIncidentGivesItsRecordType(string recordType, PubSubMessageTypes expected)
        {
            Assert.Equal(expected, PubSubMsgParser.GetMessageType(Incident(recordType, "INC-7")));
        }

        [Fact]
        public void RetractionDeletesAndTheIncidentsAreNamed()
        {
            // A retract element with no incident payload still counts as a delete.
            string retract = string.Format(EVENT, "<retract id='INC-7'/>", "");
            Assert.Equal(PubSubMessageTypes.DeleteMod, PubSubMsgParser.GetMessageType(retract));

            string update = Incident("Update", "INC-7", "INC-9");
            // The ids come back in the order their items appear in the message.
            Assert.Equal(new object[] { "INC-7", "INC-9" },
                PubSubMsgParser.GetAffectedIncidentIDs(update, PubSubMessageTypes.UpdateMod).ToArray());
        }

        [Fact]
        public void DelayedMessageIsOffline()
        {
            // A jabber:x:delay element after the event marks a message stored while offline.
            string delayed = string.Format(EVENT, "", "<x xmlns='jabber:x:delay' stamp='20240101T10:00:00'/>");
            Assert.True(PubSubMsgParser.IsOfflineMessage(delayed));
            Assert.False(PubSubMsgParser.IsOfflineMessage(Incident("New", "INC-7")));
            // Text that is not XML gives false rather than an exception.
            Assert.False(PubSubMsgParser.IsOfflineMessage("not xml"));
        }
    }

    [Collection("CMCF")]
    public class TrafficSensorTests
    {
        [Fact]
        public void DetectorsAndSpeedsComeFromTheFeeds()
        {
            // The feed files are read from the test's output folder.
            string feeds = Path.Combine(System.Windows.Forms.Application.StartupPath, "Part002", "data", "traffic");
            // The shipped system settings point the feeds at this port of this machine.
            // VDOT's inventory is missing from the server.
            using (new FileServer("http://127.0.0.1:18081/traffic/",
                path => path.Contains("VDOT_NOVASTC_detectorInventory") ? null : Path.Combine(feeds, Path.GetFileName(path))))
            {
                var updated = new ManualResetEventSlim();
                // No start call is made, so the wait relies on the controller loading the feeds on
                // its own after construction.
                using (var controller = new TrafficSensorController())
                {
                    controller.DataUpdated += () => updated.Set();
                    Assert.True(updated.Wait(15000));

                    TrafficDetectorSource navteq = controller.TrafficSources.Single(s => s.Name == "Navteq");
                    TrafficDetector detector = navteq.Detectors["NT-101"];
                    // Coordinates are compared to six decimal places.
                    Assert.Equal(38.883, detector.Latitude, 6);
                    Assert.Equal(-77.266, detector.Longitude, 6);
                    Assert.Equal(48, detector.Zones["2"].Speed);
                    Assert.Equal("Through Lane", detector.Zones["2"].Type);
                    Assert.Equal(new DateTime(2008, 8, 11, 19, 1, 0), detector.Zones["2"].CollectionTime);
                    Assert.Equal(22, controller.TrafficSources.Single(s => s.Name == "MDOT").Detectors["MD-301"].Zones["1"].Speed);
                    // The source whose inventory got a 404 still appears, with no detectors, while
                    // the other sources load normally.
                    Assert.Empty(controller.TrafficSources.Single(s => s.Name == "VDOT").Detectors);
                }
            }
        }

        [Fact]
        public void ATruncatedInventoryDoesNotStopTheFeeds()
        {
            string feeds = Path.Combine(System.Windows.Forms.Application.StartupPath, "Part002", "data", "traffic");
            // SPEEDINFO's inventory breaks off in its first detector.
            string xml;
            // The inventory is gzip-compressed. It is unpacked, cut to half its characters and
            // packed again, so the served file is valid gzip holding broken XML.
            using (var reader = new StreamReader(new GZipStream(File.OpenRead(Path.Combine(feeds, "SPEEDINFO_detectorInventory-RITIS.xml.gz")), CompressionMode.Decompress)))
                xml = reader.ReadToEnd();
            string truncated = Path.GetTempFileName();
            using (var writer = new StreamWriter(new GZipStream(File.Create(truncated), CompressionMode.Compress)))
                writer.Write(xml.Substring(0, xml.Length / 2));
            using (new FileServer("http://127.0.0.1:18081/traffic/",
                path => path.Contains("SPEEDINFO_detectorInventory") ? truncated : Path.Combine(feeds, Path.GetFileName(path))))
            {
                var updated = new ManualResetEventSlim();
                using (var controller = new TrafficSensorController())
                {
                    controller.DataUpdated += () => updated.Set();
                    Assert.True(updated.Wait(15000));
                    // The other sources still report their speeds despite the broken inventory.
                    Assert.Equal(48, controller.TrafficSources.Single(s => s.Name == "Navteq").Detectors["NT-101"].Zones["2"].Speed);
                    Assert.Equal(22, controller.TrafficSources.Single(s => s.Name == "MDOT").Detectors["MD-301"].Zones["1"].Speed);
                }
            }
            // The temp file is deleted only after the server and controller have been disposed.
            File.Delete(truncated);
        }
    }
}
