/*
 * Checks GPS input: NMEA sentences parsed into locations by a socket connection fed fixed text, a
 * receiver activated over UDP that raises Location events, and device configurations saved to XML
 * and read back. GPSManager is one instance for the whole process, so the activation test stops it
 * before and after use and removes its handler.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.gps;
using org.fentetix.cmcf.gis.gps.NMEA;
using Xunit;

namespace FenteTix.Tests.Part007
{
    // GPSManager is one per program: these tests share the collection of 002's LocationManager tests, so they never run at the same time.
    [Collection("CMCF")]
    public class GpsTests
    {
        /// <summary>
        /// Device keys passed to the manager; the configuration test shows PINPOINT set up with a
        /// UDP port and SERIAL with a baud rate.
        /// </summary>
        const string PINPOINT = "F78881D9-7F9D-44af-A618-4D8895899074";
        const string SERIAL = "AD7A0278-FC44-44b7-9C34-5B86575103AF";
        /// <summary>
        /// 5412.7153,N is 54 degrees 12.7153 minutes, 54 + 12.7153/60 = 54.21192; 00111.8665,W
        /// gives -(1 + 11.8665/60) = -1.19778, as asserted below.
        /// </summary>
        const string GGA = "$GPGGA,130915.298,5412.7153,N,00111.8665,W,1,05,3.5,,M,,M,,*19\r\n";

        // What an NMEA device connection hands to SocketConnection.getGISData.
        class SentenceConnection : SocketConnection
        {
            public string Data;
            /// <summary>
            /// Returns the set text in place of reading a socket, and polling always reports data,
            /// so getGISData parses Data directly.
            /// </summary>
            protected override string getSocketData() { return Data; }
            public override bool pollSocket() { return true; }
        }

        [Fact]
        public void NmeaSentencesBecomeLocations()
        {
            var connection = new SentenceConnection { Data = GGA };
            Location gga = connection.getGISData();
            Assert.Equal(54.21192, gga.getLatitude(), 4);
            Assert.Equal(-1.19778, gga.getLontitude(), 4);
            Assert.Equal(5, gga.getAccuracy());

            // An RMC sentence: 4807.038,S gives -(48 + 7.038/60) = -48.1173, and 01131.000,E gives
            // 11 + 31/60 = 11.51667.
            connection.Data = "$GPRMC,123519,A,4807.038,S,01131.000,E,022.4,084.4,230394,003.1,W*6A\r\n";
            Location rmc = connection.getGISData();
            Assert.Equal(-48.1173, rmc.getLatitude(), 4);
            Assert.Equal(11.51667, rmc.getLontitude(), 4);
            Assert.Equal(2, rmc.getAccuracy());

            // A sentence garbled on the line (its checksum no longer matches) gives no position.
            connection.Data = "$GPGGA,130915.298,54l2.7153,N,00111.8665,W,1,05,3.5,,M,,M,,*19\r\n";
            Assert.Null(connection.getGISData());
        }

        [Fact]
        public void PinpointPositionOverUdpRaisesLocation()
        {
            var gps = GPSManager.getGPSManager();
            // No serial receiver on this machine: the device is not activated.
            gps.ActivateLocalGPSDevice(SERIAL, "/dev/ttyFENTETIX", "4800");
            Assert.False(gps.IsGPSActive);
            gps.stopGPS();

            int port;
            // Binding to port 0 lets the system pick a free port; the probe is closed at once so
            // the GPS receiver can bind that port.
            using (var probe = new UdpClient(0)) port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            Location received = null;
            var got = new ManualResetEventSlim();
            LocationEventHandler handler = (s, e) => { received = e.Location; got.Set(); };
            gps.Location += handler;
            // The timer sends the GGA sentence every 300 ms from the start, so a datagram arrives
            // whenever the receiver begins listening.
            using (var sender = new UdpClient())
            // A tick may still run while the sender is disposed.
            using (var timer = new Timer(_ => { try { sender.Send(Encoding.ASCII.GetBytes(GGA), GGA.Length, "127.0.0.1", port); } catch (ObjectDisposedException) { } }, null, 0, 300))
            {
                gps.ActivateLocalGPSDevice(PINPOINT, null, port.ToString());
                Assert.True(got.Wait(TimeSpan.FromSeconds(10)));
            }
            Assert.True(gps.IsGPSActive);
            Assert.Equal(GPSConnectionStrength.STRONG_CONNECTION, gps.GPSConnectionStrength);
            Assert.Equal(54.21192, received.getLatitude(), 4);
            // The handler is removed because the manager outlives this test.
            gps.Location -= handler;
            gps.stopGPS();
            Assert.False(gps.IsGPSActive);
        }

        [Fact]
        public void GpsConfigIsSavedAndLoaded()
        {
            var gps = GPSManager.getGPSManager();
            var saved = new SerializableDictionary<string, GPSConfig>();
            // Starts from the manager's own configuration for each device, then adds a device name
            // so the list has something to round-trip.
            saved[PINPOINT] = gps.GetGPSConfigurationData(PINPOINT);
            saved[SERIAL] = gps.GetGPSConfigurationData(SERIAL);
            saved[SERIAL].Devices.Add("/dev/ttyS0");
            string path = Path.GetTempFileName();
            using (XmlWriter w = XmlWriter.Create(path)) saved.WriteXml(w);

            var loaded = new SerializableDictionary<string, GPSConfig>();
            using (XmlReader r = XmlReader.Create(path)) loaded.ReadXml(r);
            File.Delete(path);
            // The defaults and value types come back as the manager supplied them, which shows
            // that WriteXml and ReadXml carry them intact.
            Assert.Equal("21005", loaded[PINPOINT].DefaultValue);
            Assert.Equal(GPSConfigValueTypes.GPSValueTypes.UDP_PORT, loaded[PINPOINT].gpsValueTypes);
            Assert.Equal("4800", loaded[SERIAL].DefaultValue);
            Assert.Equal(GPSConfigValueTypes.GPSValueTypes.BAUD_RATE, loaded[SERIAL].gpsValueTypes);
            Assert.Contains("/dev/ttyS0", loaded[SERIAL].Devices);
        }
    }
}
