// Stand-in for Argotic.Syndication's Atom and RSS feed reading (AtomFeed, AtomEntry, AtomCategory,
// RssFeed, RssItem, RssCategory): the members GeoRSS2Layer reads, loaded with System.Xml.Linq.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Argotic.Common;
using Argotic.Extensions.Core;

namespace Argotic.Syndication
{
    public class AtomFeed
    {
        internal static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";

        public List<AtomEntry> Entries { get; } = new List<AtomEntry>();

        public void Load(Stream stream)
        {
            foreach (XElement e in XDocument.Load(stream).Root.Elements(Atom + "entry"))
                Entries.Add(new AtomEntry(e));
        }
    }

    public class AtomTextConstruct
    {
        public string Content { get; internal set; }
    }

    public class AtomContent
    {
        public List<ISyndicationExtension> Extensions { get; internal set; }
    }

    public class AtomCategory
    {
        public string Term { get; internal set; }
        public override string ToString() { return Term; }
    }

    public class AtomEntry
    {
        internal AtomEntry(XElement e)
        {
            XNamespace atom = AtomFeed.Atom;
            Extensions = GeoExtensions.Read(e);
            Content = new AtomContent { Extensions = GeoExtensions.Read(e.Element(atom + "content")) };
            Title = new AtomTextConstruct { Content = (string)e.Element(atom + "title") };
            UpdatedOn = (DateTime?)e.Element(atom + "updated") ?? DateTime.MinValue;
            Categories = e.Elements(atom + "category").Select(c => new AtomCategory { Term = (string)c.Attribute("term") }).ToList();
        }

        public List<ISyndicationExtension> Extensions { get; }
        public AtomContent Content { get; }
        public AtomTextConstruct Title { get; }
        public DateTime UpdatedOn { get; }
        public List<AtomCategory> Categories { get; }
    }

    public class RssFeed
    {
        public RssChannel Channel { get; } = new RssChannel();

        public void Load(Stream stream)
        {
            foreach (XElement e in XDocument.Load(stream).Root.Element("channel").Elements("item"))
                Channel.Items.Add(new RssItem(e));
        }
    }

    public class RssChannel
    {
        public List<RssItem> Items { get; } = new List<RssItem>();
    }

    public class RssCategory
    {
        public string Value { get; internal set; }
        public override string ToString() { return Value; }
    }

    public class RssItem
    {
        internal RssItem(XElement e)
        {
            Extensions = GeoExtensions.Read(e);
            Title = (string)e.Element("title");
            Description = (string)e.Element("description");
            Link = ToUri((string)e.Element("link"));
            Comments = ToUri((string)e.Element("comments"));
            DateTime date;
            // The date is read with DateTime.TryParse under the current culture, not as the RFC
            // 822 date RSS 2.0 specifies and Argotic parses. Some RFC 822 forms, such as a zone
            // name like EST, therefore give DateTime.MinValue here.
            PublicationDate = DateTime.TryParse((string)e.Element("pubDate"), out date) ? date : DateTime.MinValue;
            Categories = e.Elements("category").Select(c => new RssCategory { Value = c.Value }).ToList();
        }

        private static Uri ToUri(string text)
        {
            return string.IsNullOrEmpty(text) ? null : new Uri(text.Trim(), UriKind.RelativeOrAbsolute);
        }

        public List<ISyndicationExtension> Extensions { get; }
        public string Title { get; }
        public DateTime PublicationDate { get; }
        public List<RssCategory> Categories { get; }
        public string Description { get; }
        public Uri Link { get; }
        public Uri Comments { get; }
    }
}
