/*
 * Tests the update utilities: a gzip file compressed and extracted, the transfer-rate boxes
 * averaging bytes over time, and MultiIPUtil fetching from a loopback HTTP server. The server
 * answers by path, so one listener covers a good response, a 404 and a request left unanswered
 * long enough to time out.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using org.fentetix.lorretix.aum.utilities;
using Xunit;

namespace FenteTix.Tests.Part009
{
    public class TransferTests
    {
        [Fact]
        public void GZipCompressesAndExtractsAFile()
        {
            string src = Path.GetTempFileName(), gz = src + ".gz", back = src + ".out";
            // 100000 identical characters compress far below their size, and the known length
            // serves the checks that follow.
            File.WriteAllText(src, new string('x', 100000));
            var file = new GZipFile();
            file.Open(gz);
            file.Compress(src);
            Assert.True(file.Length < 100000);
            // Reopened so that UncompressedLength is read from the file just written.
            file.Open(gz);
            Assert.Equal(100000, file.UncompressedLength);
            file.Extract(back);
            Assert.Equal(File.ReadAllText(src), File.ReadAllText(back));
            foreach (string f in new[] { src, gz, back }) File.Delete(f);
        }

        [Fact]
        public void TransferRateIsBytesPerSecondOverTheBoxes()
        {
            DateTime start = DateTime.Now;
            var boxes = new Boxes(4, 1000000, start);   // four boxes of one second
            boxes.updateBoxes(1000, start.AddSeconds(0.5));
            boxes.updateBoxes(3000, start.AddSeconds(1.5));
            Assert.True(boxes.verify());
            // 4000 bytes over the 1.5 seconds from start to the last update gives 4000 / 1.5 ≈
            // 2666.67 bytes per second.
            Assert.Equal(4000 / 1.5, boxes.boxesAvg(), 0);
            boxes.updateBoxes(0, start.AddSeconds(6));    // the old boxes have rolled out
            Assert.True(boxes.verify());
            Assert.True(boxes.boxesAvg() < 1000);
        }

        /// <summary>A loopback HTTP server answering 200 with a body on /file, 404 elsewhere, or never on /slow.</summary>
        static TcpListener Serve()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // Blocks until a client connects; Stop in the test's finally makes it
                        // throw SocketException, which ends the loop.
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() =>
                        {
                            var stream = client.GetStream();
                            string request = new StreamReader(stream).ReadLine() ?? "";
                            // /slow sleeps 3 seconds and then closes with no reply, which outlasts
                            // the 500 ms timeout the test sets.
                            if (request.Contains("/slow")) { Thread.Sleep(3000); client.Close(); return; }
                            string body = request.Contains("/file") ? "0123456789" : "";
                            string status = body.Length > 0 ? "200 OK" : "404 Not Found";
                            // Content-Length and Connection: close tell the client where the body
                            // ends; the body is 10 bytes, the size multiIPHttpGetSize is expected
                            // to report.
                            byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                            stream.Write(reply, 0, reply.Length);
                            client.Close();
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void TheFirstAnsweringAddressGivesTheResponseAndFailuresAreReported()
        {
            TcpListener server = Serve();
            string url = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port;
            // TimeoutInterval is static and shared, so it is saved here and restored in finally
            // for the tests that follow.
            int saved = MultiIPUtil.TimeoutInterval;
            try
            {
                Assert.Equal(10, MultiIPUtil.multiIPHttpGetSize(url + "/file"));
                var notFound = Assert.Throws<WebException>(() => MultiIPUtil.getMultiIPInstance().MultiIPGetResponse(url + "/missing"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)notFound.Response).StatusCode);
                MultiIPUtil.TimeoutInterval = 500;
                Assert.Throws<MultiIPUtil.ConnectionTimedOutException>(() => MultiIPUtil.getMultiIPInstance().MultiIPGetResponse(url + "/slow"));
            }
            finally
            {
                MultiIPUtil.TimeoutInterval = saved;
                server.Stop();
            }
        }
    }
}
