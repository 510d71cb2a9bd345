/*
 * Pins down text formats: sizes, speeds and time spans by magnitude, URL joining and parent
 * lookup, and reversible escaping of whitespace.
 */
using System;
using org.fentetix.lorretix.bdtm.utilities;
using Xunit;

namespace FenteTix.Tests.Part001
{
    public class StringFormattingTests
    {
        [Fact]
        public void SizesSpeedsAndIntervalsAreFormattedByMagnitude()
        {
            Assert.Equal("999 B", StringFormatting.formatSize(999));
            // Expected numbers are built with ToString, so the decimal separator follows the
            // current culture. For example, 2048 bytes gives 2.0 KB under one culture and 2,0 KB
            // under another; KB takes one decimal, MB and speeds two.
            Assert.Equal(2.0.ToString("F1") + " KB", StringFormatting.formatSize(2048));
            Assert.Equal(3.0.ToString("F2") + " MB", StringFormatting.formatSize(3 * 1048576));
            Assert.Equal(1.0.ToString("F2") + " kB/Sec", StringFormatting.formatSpeed(1024));
            // When days are present the seconds are dropped, so 2 days 3 h 4 min 5 s shows no
            // seconds; a span under an hour shows minutes and seconds.
            Assert.Equal("2 days 3 hr 4 min", StringFormatting.formatInterval(new TimeSpan(2, 3, 4, 5)));
            Assert.Equal("5 min 6 sec", StringFormatting.formatInterval(new TimeSpan(0, 5, 6)));
        }

        [Fact]
        public void UrlsAreCombinedWithOneSlashAndClimbNoHigherThanTheHost()
        {
            // Exactly one slash joins the parts whether neither, one or both carry one, and a
            // backslash in the second part becomes a slash.
            Assert.Equal("http://h/a/b", StringFormatting.URLCombine("http://h/a/", "/b"));
            Assert.Equal("http://h/a/b", StringFormatting.URLCombine("http://h/a", "b"));
            Assert.Equal("http://h/a/b/c", StringFormatting.URLCombine("http://h/a", @"b\c"));
            Assert.Equal("http://h/a", StringFormatting.URLParent("http://h/a/b"));
            // A trailing slash does not count as a level, and a bare host is its own parent.
            Assert.Equal("http://h/a", StringFormatting.URLParent("http://h/a/b/"));
            Assert.Equal("http://h", StringFormatting.URLParent("http://h"));
        }

        [Fact]
        public void WhitespaceEscapingRoundTrips()
        {
            // The text holds a literal backslash before n as well as real newlines, so escaping
            // must keep the two apart for the round trip to return the same string.
            string text = "a\tb\\n\r\nc";
            string escaped = StringFormatting.escapeWhitespace(text);
            Assert.DoesNotContain("\n", escaped);
            Assert.Equal(text, StringFormatting.unescapeWhitespace(escaped));
        }
    }
}
