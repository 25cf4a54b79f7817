/*
 * Stands in for LiveSwitch.TextControl (an HTML editor control; not served here). A plain
 * UserControl around a multi-line TextBox that shows and edits the HTML source: Html and
 * DocumentText are the whole document, BodyHtml the part inside <body>, BodyText that part
 * without tags. Only the members the main form designer and code use.
 */
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LiveSwitch.TextControl
{
    /// <summary>HTML font sizes 1 to 7.</summary>
    public enum FontSize
    {
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7
    }

    public class Editor : UserControl
    {
        private static readonly Regex BodyRegex = new Regex(@"<body[^>]*>(.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly float[] PointSizes = { 7.5f, 10f, 12f, 13.5f, 18f, 24f, 36f };

        private readonly TextBox _text;
        private FontSize _fontSize = FontSize.Three;

        public Editor()
        {
            _text = new TextBox
            {
                Multiline = true,
                AcceptsReturn = true,
                AcceptsTab = true,
                ScrollBars = ScrollBars.Both,
                WordWrap = true,
                BorderStyle = BorderStyle.None,
                Dock = DockStyle.Fill
            };
            Controls.Add(_text);
        }

        /// <summary>The whole HTML document. Null leaves the text as it is.</summary>
        public string Html
        {
            get { return _text.Text; }
            set { if (value != null) _text.Text = value; }
        }

        public string DocumentText
        {
            get { return Html; }
            set { Html = value; }
        }

        /// <summary>The content of the body element (the whole text when there is none).</summary>
        public string BodyHtml
        {
            get
            {
                Match m = BodyRegex.Match(_text.Text);
                return m.Success ? m.Groups[1].Value : _text.Text;
            }
            set
            {
                if (value == null)
                    return;
                Match m = BodyRegex.Match(_text.Text);
                if (m.Success)
                    _text.Text = _text.Text.Substring(0, m.Groups[1].Index) + value + _text.Text.Substring(m.Groups[1].Index + m.Groups[1].Length);
                else
                    _text.Text = value;
            }
        }

        /// <summary>The body as plain text: tags dropped, entities decoded.</summary>
        public string BodyText
        {
            get
            {
                string body = Regex.Replace(BodyHtml, @"<br\s*/?>|</p\s*>|</div\s*>", Environment.NewLine, RegexOptions.IgnoreCase);
                return WebUtility.HtmlDecode(Regex.Replace(body, "<[^>]*>", "")).Trim();
            }
            set
            {
                if (value != null)
                    BodyHtml = WebUtility.HtmlEncode(value).Replace("\r\n", "<br>").Replace("\n", "<br>");
            }
        }

        public Color BodyBackgroundColor
        {
            get { return _text.BackColor; }
            set { _text.BackColor = value; }
        }

        public Color EditorBackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public Color EditorForeColor
        {
            get { return _text.ForeColor; }
            set { _text.ForeColor = value; }
        }

        public FontSize FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                int i = Math.Max(1, Math.Min(7, (int)value)) - 1;
                _text.Font = new Font(_text.Font.FontFamily, PointSizes[i]);
            }
        }
    }
}
