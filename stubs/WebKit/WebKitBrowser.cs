// Stand-in for WebKit.NET's WebKitBrowser: a plain browser control that fetches a page over HTTP,
// shows its text, keeps back/forward history and finds elements by id in the page's HTML.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WebKit
{
    /// <summary>The browser control.</summary>
    public class WebKitBrowser : Control
    {
        private readonly List<Uri> myHistory = new List<Uri>();
        private int myIndex = -1;
        private readonly TextBox myView = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public WebKitBrowser()
        {
            Controls.Add(myView);
            Document = new WebKitDocument(string.Empty);
        }

        /// <summary>Raised when the control is first shown.</summary>
        public event EventHandler Load;

        /// <summary>The page shown, or null.</summary>
        public Uri Url { get; set; }

        /// <summary>The page's document.</summary>
        public WebKitDocument Document { get; private set; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Opens the page; later pages of the history are forgotten.</summary>
        public void Navigate(string url)
        {
            myHistory.RemoveRange(myIndex + 1, myHistory.Count - myIndex - 1);
            myHistory.Add(new Uri(url));
            myIndex = myHistory.Count - 1;
            Show(myHistory[myIndex]);
        }

        public void GoBack()
        {
            if (myIndex > 0)
                Show(myHistory[--myIndex]);
        }

        public void GoForward()
        {
            if (myIndex < myHistory.Count - 1)
                Show(myHistory[++myIndex]);
        }

        private void Show(Uri url)
        {
            Url = url;
            string html;
            try
            {
                using (WebClient client = new WebClient())
                    html = client.DownloadString(url);
            }
            catch (WebException ex)
            {
                html = "<html><body>" + WebUtility.HtmlEncode(ex.Message) + "</body></html>";
            }
            Document = new WebKitDocument(html);
            myView.Text = Document.Text;
        }
    }

    /// <summary>A page's HTML.</summary>
    public class WebKitDocument
    {
        private readonly string myHtml;

        public WebKitDocument(string html)
        {
            myHtml = html;
        }

        /// <summary>The page's text without its tags.</summary>
        public string Text
        {
            get { return WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(myHtml, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]+>", " ")).Trim(); }
        }

        /// <summary>The element with this id, or null.</summary>
        public WebKitElement GetElementById(string id)
        {
            Match m = Regex.Match(myHtml, @"<(\w+)[^>]*\bid\s*=\s*[""']" + Regex.Escape(id) + @"[""'][^>]*>(.*?)</\1>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            return m.Success ? new WebKitElement(WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]+>", ""))) : null;
        }
    }

    /// <summary>An element of a page.</summary>
    public class WebKitElement
    {
        public WebKitElement(string text)
        {
            TextContent = text;
        }

        /// <summary>The element's text.</summary>
        public string TextContent { get; private set; }
    }
}
