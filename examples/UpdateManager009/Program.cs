using System;
using System.IO;
using System.Net;
using System.Threading;
using org.fentetix.lorretix.aum.utilities;
using org.fentetix.lorretix.bdtm.utilities;

namespace FenteTix.Examples
{
    /// <summary>
    /// Part 009 as the update manager uses it: the update profile (AUMConfiguration.conf and
    /// connectionConfig.conf beside the exe), the fastest answering address of the profile's
    /// server, a gzipped file fetched into the staging folder and unpacked. The update server is
    /// a static file server started here on 127.0.0.1, at the port of the profile's addresses.
    /// </summary>
    static class Program
    {
        static int Main()
        {
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            var config = new AUMConfiguration(Path.Combine(exeDir, "AUMConfiguration.conf"));
            AUMUrlConfiguration profile = config.SelectedConfiguration;
            Console.WriteLine("Update profile " + profile.Name + ": manifest " + config.ManifestURL);

            // The install's folders: the updater's folder is <root>/updater.
            string root = Path.Combine(Path.GetTempPath(), "fentetix-example-009");
            var paths = new AUMPathManager(Directory.CreateDirectory(Path.Combine(root, "updater")).FullName, config);
            string staging = Directory.CreateDirectory(paths.StagingDirectory).FullName;

            // The update server's files: the release notes, gzipped, beside the manifest.
            string site = Directory.CreateDirectory(Path.Combine(root, "site", "client", "app")).FullName;
            string notes = Path.Combine(root, "notes.txt");
            File.WriteAllText(notes, "FenteTix 2.0.1: directory fixes.\n");
            var gz = new GZipFile();
            gz.Open(Path.Combine(site, "notes.txt.gz"));
            gz.Compress(notes);
            Uri manifest = new Uri(config.ManifestURL);
            HttpListener server = Serve(Path.Combine(root, "site"), manifest.Port);

            // Every address of the profile's server is asked; the first to answer gives the file.
            Console.WriteLine("Addresses of " + manifest.Host + ": " + string.Join(", ", Array.ConvertAll(Dns.GetHostAddresses(manifest.Host), a => a.ToString())));
            MultiIPUtil.TimeoutInterval = profile.TimeoutIntervalInMS;
            string url = StringFormatting.URLCombine(StringFormatting.URLParent(config.ManifestURL), "notes.txt.gz");
            string fetched = Path.Combine(staging, "notes.txt.gz");
            using (WebResponse response = MultiIPUtil.getMultiIPInstance().MultiIPGetResponse(url))
            using (Stream body = response.GetResponseStream())
            using (FileStream file = File.Create(fetched))
            {
                Console.WriteLine("Fastest: " + response.ResponseUri + " (" + StringFormatting.formatSize(response.ContentLength) + ")");
                body.CopyTo(file);
            }
            server.Stop();

            gz.Open(fetched);
            string unpacked = Path.Combine(staging, "notes.txt");
            gz.Extract(unpacked);
            bool same = FileHasher.compareHash(unpacked, FileHasher.hashFile(notes));
            Console.WriteLine("Unpacked " + unpacked + ": " + File.ReadAllText(unpacked).Trim() + " (same as served: " + same + ")");
            return same ? 0 : 1;
        }

        /// <summary>A static file server for the folder on 127.0.0.1.</summary>
        static HttpListener Serve(string folder, int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    string path = Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/'));
                    if (File.Exists(path))
                    {
                        byte[] data = File.ReadAllBytes(path);
                        context.Response.ContentLength64 = data.Length;
                        context.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
