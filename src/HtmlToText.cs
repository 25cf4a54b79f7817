/*
 * Turns an HTML mail body into its plain-text alternative: text of the nodes in document order,
 * script, style and head left out, line breaks for <br> and block elements, entities decoded and
 * runs of spaces collapsed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace TalneZo
{
    public static class HtmlToText
    {
        /// <summary>
        /// Elements whose whole content is dropped. Matching ignores case, and text whose parent is
        /// one of these is also skipped.
        /// </summary>
        private static readonly HashSet<string> Vynechane = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "script", "style", "head", "title" };
        /// <summary>
        /// Elements that get a line break before and after their content, so that neighbouring
        /// blocks land on separate lines.
        /// </summary>
        private static readonly HashSet<string> Blokove = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "p", "div", "table", "tr", "li", "ul", "ol", "h1", "h2", "h3", "h4", "h5", "h6", "blockquote", "pre", "hr" };

        /// <summary>
        /// Null or empty input gives an empty string. Otherwise the parsed tree is walked from the
        /// document node and the raw output is then tidied.
        /// </summary>
        public static string ConvertHtml(string html)
        {
            if (string.IsNullOrEmpty(html))
                return "";

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);

            StringWriter sw = new StringWriter();
            ConvertTo(doc.DocumentNode, sw);

            // Each line is trimmed and at most one empty line is kept between paragraphs.
            string text = Regex.Replace(sw.ToString(), @"[ \t]*\n[ \t]*", "\n");
            // Two adjacent paragraphs write "\n\n" between them, and an extra <br> gives "\n\n\n",
            // which collapses to one empty line.
            text = Regex.Replace(text, @"\n{3,}", "\n\n");
            // Line breaks become Environment.NewLine only at the end, so the patterns above only
            // ever see "\n".
            return text.Trim().Replace("\n", Environment.NewLine);
        }

        private static void ConvertTo(HtmlNode node, TextWriter outText)
        {
            switch (node.NodeType)
            {
                case HtmlNodeType.Comment:
                    break;

                case HtmlNodeType.Document:
                    foreach (HtmlNode child in node.ChildNodes)
                        ConvertTo(child, outText);
                    break;

                case HtmlNodeType.Text:
                    if (node.ParentNode != null && Vynechane.Contains(node.ParentNode.Name))
                        break;
                    string text = ((HtmlTextNode)node).Text;
                    // Text that HtmlAgilityPack reports as an overlapped closing element is
                    // skipped.
                    if (HtmlNode.IsOverlappedClosingElement(text))
                        break;
                    // Entities are decoded before collapsing, so a decoded non-breaking space also
                    // folds into one space, and "a\n   b" becomes "a b".
                    text = Regex.Replace(WebUtility.HtmlDecode(text), @"\s+", " ");
                    outText.Write(text);
                    break;

                case HtmlNodeType.Element:
                    if (Vynechane.Contains(node.Name))
                        break;
                    if (node.Name.Equals("br", StringComparison.OrdinalIgnoreCase))
                    {
                        outText.Write("\n");
                        break;
                    }
                    bool blok = Blokove.Contains(node.Name);
                    if (blok)
                        outText.Write("\n");
                    // Written after the block's leading break, so each list item starts its own
                    // line with "- ".
                    if (node.Name.Equals("li", StringComparison.OrdinalIgnoreCase))
                        outText.Write("- ");
                    foreach (HtmlNode child in node.ChildNodes)
                    {
                        ConvertTo(child, outText);
                        // Cells of a row are separated by tabs. The tab after the last cell is
                        // removed later by the line-trimming pattern in ConvertHtml.
                        if (child.Name.Equals("td", StringComparison.OrdinalIgnoreCase) || child.Name.Equals("th", StringComparison.OrdinalIgnoreCase))
                            outText.Write("\t");
                    }
                    if (blok)
                        outText.Write("\n");
                    break;
            }
        }
    }
}
