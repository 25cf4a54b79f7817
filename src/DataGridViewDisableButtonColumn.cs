/*
 * Draws a grid button column whose buttons can be shown as disabled one cell at a time. An enabled
 * cell paints as a normal button. A disabled cell paints a gray, flat button with gray text.
 * Enabled only changes the painting; click handling stays with the grid's own handlers.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Sloupec tlačítek, která lze jednotlivě zakázat (vlastnost Enabled buňky). Zakázané tlačítko
    /// se vykreslí šedě; obsluhy kliknutí samy kontrolují Enabled.
    /// </summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn()
        {
            // The grid clones this template for each new row, so every cell in the column is a
            // DataGridViewDisableButtonCell.
            this.CellTemplate = new DataGridViewDisableButtonCell();
        }
    }

    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        public bool Enabled { get; set; }

        public DataGridViewDisableButtonCell()
        {
            // A new cell starts enabled.
            this.Enabled = true;
        }

        public override object Clone()
        {
            // base.Clone builds a new cell, which the constructor sets to enabled. Copying Enabled
            // here keeps a disabled template disabled in the cells cloned from it.
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.Enabled = this.Enabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (this.Enabled)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            // Each part is drawn only when the grid asks for it in paintParts.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                {
                    graphics.FillRectangle(cellBackground, cellBounds);
                }
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // The button area is the cell minus its border widths. With a left and top of 0 and a
            // right and bottom of 1, a 100×22 cell gives a 99×21 button at the same origin.
            Rectangle buttonArea = cellBounds;
            Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
            buttonArea.X += buttonAdjustment.X;
            buttonArea.Y += buttonAdjustment.Y;
            buttonArea.Height -= buttonAdjustment.Height;
            buttonArea.Width -= buttonAdjustment.Width;

            using (SolidBrush buttonBackground = new SolidBrush(SystemColors.Control))
            {
                graphics.FillRectangle(buttonBackground, buttonArea);
            }
            ControlPaint.DrawBorder(graphics, buttonArea, SystemColors.ControlDark, ButtonBorderStyle.Solid);

            // No text is drawn if the formatted value is not a string or is empty.
            string text = formattedValue as string;
            if (!string.IsNullOrEmpty(text))
            {
                TextRenderer.DrawText(graphics, text, cellStyle.Font, buttonArea, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }
}
