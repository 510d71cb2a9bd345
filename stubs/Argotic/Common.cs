// Stand-in for Argotic.Common (Argotic syndication framework): feed-format discovery and the
// extension interface, as GeoRSS2Layer calls them.
using System;
using System.Xml;

namespace Argotic.Common
{
    public enum SyndicationContentFormat { None, Atom, Rss }

    public interface ISyndicationExtension { }

    public static class SyndicationDiscoveryUtility
    {
        /// <summary>Reads the document at the address and names its format by its root element.</summary>
        public static SyndicationContentFormat SyndicationContentFormatGet(Uri source)
        {
            using (XmlReader reader = XmlReader.Create(source.ToString()))
            {
                reader.MoveToContent();
                if (reader.LocalName == "rss")
                    return SyndicationContentFormat.Rss;
                if (reader.LocalName == "feed" && reader.NamespaceURI == "http://www.w3.org/2005/Atom")
                    return SyndicationContentFormat.Atom;
                return SyndicationContentFormat.None;
            }
        }
    }
}
