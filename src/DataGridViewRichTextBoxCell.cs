using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Sloupec, jehož buňky drží text ve formátu RTF (barevné stavy zásilek).
    /// </summary>
    public class DataGridViewRichTextBoxColumn : DataGridViewColumn
    {
        public DataGridViewRichTextBoxColumn() : base(new DataGridViewRichTextBoxCell())
        {
        }
    }

    /// <summary>
    /// Buňka s hodnotou RTF. Vykreslí text RTF po řádcích, každý řádek barvou svého prvního znaku.
    /// </summary>
    public class DataGridViewRichTextBoxCell : DataGridViewTextBoxCell
    {
        [ThreadStatic]
        private static RichTextBox _rtfBox;

        private static RichTextBox RtfBox
        {
            get
            {
                if (_rtfBox == null || _rtfBox.IsDisposed)
                {
                    _rtfBox = new RichTextBox();
                }
                return _rtfBox;
            }
        }

        public override Type ValueType => typeof(string);

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return PlainText(value as string);
        }

        private static string PlainText(string rtf)
        {
            if (string.IsNullOrEmpty(rtf) || !rtf.StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                return rtf ?? "";
            }
            try
            {
                RtfBox.Rtf = rtf;
                return RtfBox.Text.Trim();
            }
            catch (ArgumentException)
            {
                return rtf;
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            string rtf = value as string;
            if (string.IsNullOrEmpty(rtf) || !rtf.StartsWith(@"{\rtf", StringComparison.Ordinal))
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            // pozadí a rámeček jako u textové buňky, text po řádcích v barvách z RTF
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            if ((paintParts & DataGridViewPaintParts.ContentForeground) == 0)
            {
                return;
            }

            RichTextBox box = RtfBox;
            try
            {
                box.Rtf = rtf;
            }
            catch (ArgumentException)
            {
                return;
            }

            Rectangle area = cellBounds;
            area.Inflate(-2, -1);
            int y = area.Top;
            int start = 0;
            foreach (string line in box.Text.Split('\n'))
            {
                if (!string.IsNullOrWhiteSpace(line))
                {
                    box.Select(start, 1);
                    Color color = (cellState & DataGridViewElementStates.Selected) != 0 ? cellStyle.SelectionForeColor : box.SelectionColor;
                    TextRenderer.DrawText(graphics, line, cellStyle.Font, new Rectangle(area.Left, y, area.Width, area.Bottom - y), color, TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                    y += cellStyle.Font.Height;
                    if (y > area.Bottom)
                    {
                        break;
                    }
                }
                start += line.Length + 1;
            }
        }
    }
}
