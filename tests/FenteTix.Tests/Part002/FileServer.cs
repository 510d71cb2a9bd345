using System;
using System.IO;
using System.Net;
using System.Threading;

namespace FenteTix.Tests.Part002
{
    /// <summary>
    /// A static file server on a loopback prefix, as a run serves the web feeds and local web
    /// applications the program reads: each request gets the file its path names, or 404.
    /// </summary>
    sealed class FileServer : IDisposable
    {
        readonly HttpListener myListener = new HttpListener();

        /// <param name="file">The file of a request's path, or null where the server has none.</param>
        public FileServer(string prefix, Func<string, string> file)
        {
            myListener.Prefixes.Add(prefix);
            myListener.Start();
            // One background thread serves requests one at a time. As a background thread it
            // cannot keep the test process alive.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks until a request arrives. Stop and Close make it throw,
                        // which ends the loop through the catches below.
                        HttpListenerContext context = myListener.GetContext();
                        string path = file(context.Request.Url.AbsolutePath);
                        if (path != null && File.Exists(path))
                        {
                            byte[] body = File.ReadAllBytes(path);
                            context.Response.OutputStream.Write(body, 0, body.Length);
                        }
                        else
                        {
                            context.Response.StatusCode = 404;
                        }
                        // Close sends the response, and without it the client keeps waiting.
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // Stopping the listener is what ends the serving thread.
            myListener.Stop();
            myListener.Close();
        }
    }
}
