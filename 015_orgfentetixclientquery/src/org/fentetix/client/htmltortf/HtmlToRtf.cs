/*
 * Turns query-response HTML into an RTF document by scanning it once with a regex that matches
 * either a tag or a run of text. Text is HTML-decoded and escaped, br becomes a line break, a font
 * with a color switches to that colour and its closing tag returns to the default one; other tags
 * are dropped. Colours are numbered in first-seen order and written as the colour table in front
 * of the body.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace org.fentetix.client.htmltortf
{
    /// <summary>
    /// Converts the small HTML of query responses (pre, br, font color) to RTF.
    /// </summary>
    public class HtmlToRtf
    {
        /// <summary>RTF of the HTML: line breaks kept, fonts in their colours, other tags dropped.</summary>
        public static string convertToRTF(string html)
        {
            List<string> colors = new List<string>();
            StringBuilder body = new StringBuilder();
            // Group 1 is the closing slash, group 2 the tag name, group 3 the attributes and group
            // 4 a run of text; each match fills either the tag groups or the text group.
            foreach (Match m in Regex.Matches(html, @"<(/?)(\w+)([^>]*)>|([^<]+)", RegexOptions.Singleline))
            {
                string tag = m.Groups[2].Value.ToLowerInvariant();
                if (m.Groups[4].Success)
                    body.Append(Escape(WebUtility.HtmlDecode(m.Groups[4].Value)));
                else if (tag == "br")
                    body.Append("\\line ");
                else if (tag == "font" && m.Groups[1].Value == "/")
                    body.Append("\\cf0 ");
                else if (tag == "font")
                {
                    // The captured value keeps a leading # when present, so "#FF0000" and "red"
                    // are separate table entries.
                    Match color = Regex.Match(m.Groups[3].Value, @"color\s*=\s*[""']?(#?\w+)", RegexOptions.IgnoreCase);
                    if (color.Success)
                    {
                        if (!colors.Contains(color.Groups[1].Value))
                            colors.Add(color.Groups[1].Value);
                        // Entry 0 of the colour table is the empty default before the first ';',
                        // so the first colour is \cf1; red, blue, red gives \cf1, \cf2, \cf1.
                        body.Append("\\cf").Append(colors.IndexOf(color.Groups[1].Value) + 1).Append(' ');
                    }
                }
            }
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fmodern Courier New;}}{\\colortbl;");
            foreach (string name in colors)
            {
                System.Drawing.Color c = System.Drawing.ColorTranslator.FromHtml(name);
                rtf.Append("\\red").Append(c.R).Append("\\green").Append(c.G).Append("\\blue").Append(c.B).Append(';');
            }
            // \f0 sets Courier New for the whole body.
            return rtf.Append("}\\f0 ").Append(body).Append('}').ToString();
        }

        private static string Escape(string text)
        {
            StringBuilder result = new StringBuilder();
            // CRLF is first folded to one \n so it yields a single \line.
            foreach (char c in text.Replace("\r\n", "\n"))
            {
                if (c == '\\' || c == '{' || c == '}')
                    result.Append('\\').Append(c);
                else if (c == '\n')
                    result.Append("\\line ");
                else if (c > 127)
                    result.Append("\\u").Append((int)c).Append('?');
                else
                    result.Append(c);
            }
            return result.ToString();
        }
    }
}
