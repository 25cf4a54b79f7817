/*
 * Styles WinForms buttons, button columns and DataGridViews: each Akce value maps to a background,
 * text and border color, and grids get fixed header, selection, gridline and alternating-row
 * colors. The class also swaps one font family for another across a control tree and scales grid
 * row heights and column widths by the screen DPI. When ZAPNUTO is false, the color methods fall
 * back to the PuvodniPozadi/PuvodniText palette and most grid and font methods return without
 * changes. Row heights are scaled at most once per grid, tracked in a weak table. ZmensiKdeNestaci
 * only shrinks controls whose font is already NOVE_PISMO, so it does nothing useful before
 * PouzijPismo has run.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TalneZo
{
    public static class Vzhled
    {
        /// <summary>
        /// Master switch. Most public methods return early when it is false. ObarviSloupec and
        /// ObarviTlacitko still run then, but pick up the fallback palette through Pozadi, Text and
        /// Ramecek.
        /// </summary>
        public static readonly bool ZAPNUTO = true;
        public const string PUVODNI_PISMO = "Microsoft Sans Serif";
        /// <summary>
        /// Font size multiplier used by ZmensiKdeNestaci, for example 9 pt becomes 8.1 pt.
        /// </summary>
        public const float POMER_ZMENSENI = 0.9f;
        public const string NOVE_PISMO = "Segoe UI";

        /// <summary>
        /// Records the grids whose row template height has already been scaled.
        /// ConditionalWeakTable does not keep its keys alive, so a disposed grid can still be
        /// collected. The value is never read; only the presence of the key matters.
        /// </summary>
        private static readonly ConditionalWeakTable<DataGridView, object> PrepocteneMrizky =
            new ConditionalWeakTable<DataGridView, object>();

        /// <summary>
        /// Each access parses the hex string again and returns a fresh Color; nothing is cached.
        /// </summary>
        public static Color ZahlaviPozadi => Hex("#F4F5F7");
        public static Color ZahlaviText => Hex("#2B2F36");
        public static Color Cara => Hex("#E1E4E8");
        public static Color VyberPozadi => Hex("#D9E8FB");
        public static Color VyberText => Hex("#1F2328");
        public static Color LichyRadek => Hex("#FAFBFC");
        public static Color ZakazanaBunka => Hex("#E9ECEF");

        /// <summary>
        /// Background color per action. Several actions share a color (Smazat, SmazatData and
        /// StavZbyva; Vytvorit and Hlavni), and Neutralni or any unlisted value gets the default.
        /// </summary>
        public static Color Pozadi(Akce akce)
        {
            if (!ZAPNUTO) return PuvodniPozadi(akce);
            switch (akce)
            {
                case Akce.Vytvorit: return Hex("#9EC5FE");
                case Akce.Smazat: return Hex("#F1AEB5");
                case Akce.Tisk: return Hex("#FFDD73");
                case Akce.Sledovat: return Hex("#A3CFBB");
                case Akce.VytvoritB2A: return Hex("#A8C4E0");
                case Akce.SmazatRadek: return Hex("#FFC894");
                case Akce.SmazatData: return Hex("#F1AEB5");
                case Akce.TiskPrimarni: return Hex("#9EDDE4");
                case Akce.SpojeneZasilky: return Hex("#E9ECEF");
                case Akce.NacistZDb: return Hex("#EDD58A");
                case Akce.Cena: return Hex("#CED4DA");
                case Akce.NacistZeSystemu: return Hex("#FFC894");
                case Akce.MobilniId: return Hex("#CBD6A0");
                case Akce.ExpedicniList: return Hex("#A8D5BC");
                case Akce.Prehledy: return Hex("#D4B3EC");
                case Akce.Vlozit: return Hex("#D2BCF0");
                case Akce.Vyjmout: return Hex("#B9CACA");
                case Akce.VlozitZvyrazneno: return Hex("#FFC400");
                case Akce.StavHotovo: return Hex("#A3CFBB");
                case Akce.StavZbyva: return Hex("#F1AEB5");
                case Akce.Hlavni: return Hex("#9EC5FE");
                case Akce.Potvrdit: return Hex("#A3CFBB");
                default: return Hex("#E4E6EA");
            }
        }

        /// <summary>
        /// Text color paired with Pozadi, using the same case list so every background has a
        /// matching foreground.
        /// </summary>
        public static Color Text(Akce akce)
        {
            if (!ZAPNUTO) return PuvodniText(akce);
            switch (akce)
            {
                case Akce.Vytvorit: return Hex("#052C6E");
                case Akce.Smazat: return Hex("#6E1520");
                case Akce.Tisk: return Hex("#573F00");
                case Akce.Sledovat: return Hex("#0E4D22");
                case Akce.VytvoritB2A: return Hex("#06325A");
                case Akce.SmazatRadek: return Hex("#663812");
                case Akce.SmazatData: return Hex("#6E1520");
                case Akce.TiskPrimarni: return Hex("#084C54");
                case Akce.SpojeneZasilky: return Hex("#212529");
                case Akce.NacistZDb: return Hex("#573F00");
                case Akce.Cena: return Hex("#212529");
                case Akce.NacistZeSystemu: return Hex("#663812");
                case Akce.MobilniId: return Hex("#333D14");
                case Akce.ExpedicniList: return Hex("#124C2C");
                case Akce.Prehledy: return Hex("#4A1A6B");
                case Akce.Vlozit: return Hex("#4B1780");
                case Akce.Vyjmout: return Hex("#22403F");
                case Akce.VlozitZvyrazneno: return Hex("#332600");
                case Akce.StavHotovo: return Hex("#0E4D22");
                case Akce.StavZbyva: return Hex("#6E1520");
                case Akce.Hlavni: return Hex("#052C6E");
                case Akce.Potvrdit: return Hex("#0E4D22");
                default: return Hex("#2B2F36");
            }
        }

        /// <summary>
        /// Border color for flat buttons. When the switch is off it returns the fallback
        /// background, so the border blends into the button face.
        /// </summary>
        public static Color Ramecek(Akce akce)
        {
            if (!ZAPNUTO) return PuvodniPozadi(akce);
            switch (akce)
            {
                case Akce.Vytvorit: return Hex("#4F94ED");
                case Akce.Smazat: return Hex("#DC6B78");
                case Akce.Tisk: return Hex("#E0AE10");
                case Akce.Sledovat: return Hex("#5FA57C");
                case Akce.VytvoritB2A: return Hex("#5E8CB8");
                case Akce.SmazatRadek: return Hex("#E0904A");
                case Akce.SmazatData: return Hex("#DC6B78");
                case Akce.TiskPrimarni: return Hex("#4FB5C0");
                case Akce.SpojeneZasilky: return Hex("#ADB5BD");
                case Akce.NacistZDb: return Hex("#CFAE40");
                case Akce.Cena: return Hex("#98A1AB");
                case Akce.NacistZeSystemu: return Hex("#E0904A");
                case Akce.MobilniId: return Hex("#9AAC66");
                case Akce.ExpedicniList: return Hex("#63A87F");
                case Akce.Prehledy: return Hex("#A96FD4");
                case Akce.Vlozit: return Hex("#9C6FD9");
                case Akce.Vyjmout: return Hex("#7E9797");
                case Akce.VlozitZvyrazneno: return Hex("#C79600");
                case Akce.StavHotovo: return Hex("#5FA57C");
                case Akce.StavZbyva: return Hex("#DC6B78");
                case Akce.Hlavni: return Hex("#4F94ED");
                case Akce.Potvrdit: return Hex("#5FA57C");
                default: return Hex("#BFC4CB");
            }
        }

        /// <summary>
        /// Sets only the column's default cell style and no border. ObarviTlacitkaVRadku later
        /// copies these colors into each cell, so this must run before ZapniStridaveRadky or
        /// ObarviTlacitkaVRadku for the colors to reach the cells.
        /// </summary>
        public static void ObarviSloupec(DataGridViewButtonColumn sloupec, Akce akce)
        {
            if (sloupec == null) return;
            sloupec.FlatStyle = FlatStyle.Flat;
            sloupec.DefaultCellStyle.BackColor = Pozadi(akce);
            sloupec.DefaultCellStyle.ForeColor = Text(akce);
        }

        public static void ObarviTlacitko(Button tlacitko, Akce akce)
        {
            if (tlacitko == null) return;
            // UseVisualStyleBackColor must be false, or the themed renderer ignores BackColor.
            tlacitko.UseVisualStyleBackColor = false;
            tlacitko.FlatStyle = FlatStyle.Flat;
            tlacitko.BackColor = Pozadi(akce);
            tlacitko.ForeColor = Text(akce);
            tlacitko.FlatAppearance.BorderColor = Ramecek(akce);
            tlacitko.FlatAppearance.BorderSize = 1;
        }

        /// <summary>
        /// Applies the grid palette and then scales row heights, which happens only on the first
        /// call for a given grid.
        /// </summary>
        public static void UpravMrizku(DataGridView mrizka)
        {
            if (!ZAPNUTO || mrizka == null) return;
            // With header visual styles enabled, the header colors set below would be ignored.
            mrizka.EnableHeadersVisualStyles = false;
            mrizka.ColumnHeadersDefaultCellStyle.BackColor = ZahlaviPozadi;
            mrizka.ColumnHeadersDefaultCellStyle.ForeColor = ZahlaviText;
            // Header selection colors equal the normal ones, so a selected column's header does
            // not change color.
            mrizka.ColumnHeadersDefaultCellStyle.SelectionBackColor = ZahlaviPozadi;
            mrizka.ColumnHeadersDefaultCellStyle.SelectionForeColor = ZahlaviText;
            mrizka.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            mrizka.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            mrizka.BackgroundColor = Color.White;
            mrizka.GridColor = Cara;
            mrizka.DefaultCellStyle.SelectionBackColor = VyberPozadi;
            mrizka.DefaultCellStyle.SelectionForeColor = VyberText;
            PrepoctiVyskuRadku(mrizka);
        }

        /// <summary>
        /// The grid is registered before the DPI check, so later calls return early even at 96 DPI.
        /// Only RowTemplate is changed, which affects rows created from the template. Example: at
        /// 144 DPI the ratio is 1.5 and a height of 22 becomes 33.
        /// </summary>
        public static void PrepoctiVyskuRadku(DataGridView mrizka)
        {
            if (!ZAPNUTO || mrizka == null) return;
            if (PrepocteneMrizky.TryGetValue(mrizka, out _)) return;
            PrepocteneMrizky.Add(mrizka, mrizka);
            double pomer = PomerDpi();
            if (pomer <= 1.0) return;
            mrizka.RowTemplate.Height = (int) Math.Round(mrizka.RowTemplate.Height * pomer);
        }

        /// <summary>
        /// Unlike row heights, no record of scaled grids is kept, so each call multiplies the
        /// current widths again: 100 at a ratio of 1.25 gives 125, and a second call gives 156.
        /// </summary>
        public static void PrepoctiSirkySloupcu(DataGridView mrizka)
        {
            if (!ZAPNUTO || mrizka == null) return;
            double pomer = PomerDpi();
            if (pomer <= 1.0) return;
            foreach (DataGridViewColumn sloupec in mrizka.Columns)
            {
                // Fill columns get their width from FillWeight, so setting Width on them is
                // skipped.
                if (sloupec.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) continue;
                sloupec.Width = (int) Math.Round(sloupec.Width * pomer);
            }
        }

        /// <summary>
        /// Divides the horizontal DPI of the screen device context by the 96 DPI baseline; for
        /// example 120 DPI gives 1.25. The Graphics object is disposed by the using block.
        /// </summary>
        private static double PomerDpi()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return g.DpiX / 96.0;
            }
        }

        /// <summary>
        /// Sets alternating-row colors and keeps button cells colored in existing rows and in rows
        /// added later.
        /// </summary>
        public static void ZapniStridaveRadky(DataGridView mrizka, bool ObarvitTlacitka = true)
        {
            if (!ZAPNUTO || mrizka == null) return;
            mrizka.AlternatingRowsDefaultCellStyle.BackColor = LichyRadek;
            mrizka.AlternatingRowsDefaultCellStyle.SelectionBackColor = VyberPozadi;
            mrizka.AlternatingRowsDefaultCellStyle.SelectionForeColor = VyberText;
            // The handler is removed before it is added, so repeated calls never attach it twice.
            // With ObarvitTlacitka false, any earlier subscription stays removed and no cells are
            // recolored.
            mrizka.RowsAdded -= StridaveRadkyPridanyRadek;
            if (!ObarvitTlacitka) return;
            mrizka.RowsAdded += StridaveRadkyPridanyRadek;
            foreach (DataGridViewRow radek in mrizka.Rows)
            {
                ObarviTlacitkaVRadku(radek);
            }
        }

        private static void StridaveRadkyPridanyRadek(object odesilatel, DataGridViewRowsAddedEventArgs udalost)
        {
            DataGridView mrizka = odesilatel as DataGridView;
            if (mrizka == null) return;
            // Bounded by both the event range and the current row count, so the loop never indexes
            // past the last row.
            for (int i = udalost.RowIndex; i < udalost.RowIndex + udalost.RowCount && i < mrizka.Rows.Count; i++)
            {
                ObarviTlacitkaVRadku(mrizka.Rows[i]);
            }
        }

        /// <summary>
        /// Marks a cell style as read-only or editable. Color.Empty clears the style's own
        /// background, so the inherited grid or alternating-row color shows through. With the
        /// switch off, editable cells get an explicit white instead.
        /// </summary>
        public static void ObarviBunkuKeCteni(DataGridViewCellStyle styl, bool JenKeCteni)
        {
            if (styl == null) return;
            if (JenKeCteni)
            {
                styl.BackColor = ZAPNUTO ? ZakazanaBunka : Color.LightGray;
                return;
            }
            styl.BackColor = ZAPNUTO ? Color.Empty : Color.White;
        }

        /// <summary>
        /// InheritedStyle resolves the background through the cell, row and grid style chain. Rows
        /// not attached to a grid, and an empty resolved color, both give white.
        /// </summary>
        public static Color PozadiRadku(DataGridViewRow radek)
        {
            if (radek == null || radek.DataGridView == null) return Color.White;
            Color barva = radek.InheritedStyle.BackColor;
            if (!barva.IsEmpty) return barva;
            return Color.White;
        }

        /// <summary>
        /// An alternating row's style takes precedence over a column's default style, so without
        /// these explicit cell styles every other button cell would lose its column color. Because
        /// the colors are copied, later changes to a column's colors do not reach cells that were
        /// already styled.
        /// </summary>
        public static void ObarviTlacitkaVRadku(DataGridViewRow radek)
        {
            if (!ZAPNUTO || radek == null) return;
            foreach (DataGridViewCell bunka in radek.Cells)
            {
                DataGridViewButtonColumn sloupec = bunka.OwningColumn as DataGridViewButtonColumn;
                if (sloupec == null) continue;
                bunka.Style.BackColor = sloupec.DefaultCellStyle.BackColor;
                bunka.Style.ForeColor = sloupec.DefaultCellStyle.ForeColor;
            }
        }

        public static void PouzijPismo(Control koren)
        {
            if (!ZAPNUTO || koren == null) return;
            // Only fonts whose family is exactly PUVODNI_PISMO are replaced; size and style are
            // kept, and any other family is left alone.
            if (koren.Font != null && koren.Font.FontFamily.Name == PUVODNI_PISMO)
            {
                koren.Font = new Font(NOVE_PISMO, koren.Font.Size, koren.Font.Style);
            }
            // Grid cell and header styles carry their own Font objects, separate from the control
            // font, so each style level and each column is switched separately.
            DataGridView mrizka = koren as DataGridView;
            if (mrizka != null)
            {
                PrepniPismoStylu(mrizka.DefaultCellStyle);
                PrepniPismoStylu(mrizka.ColumnHeadersDefaultCellStyle);
                PrepniPismoStylu(mrizka.RowsDefaultCellStyle);
                PrepniPismoStylu(mrizka.AlternatingRowsDefaultCellStyle);
                foreach (DataGridViewColumn sloupec in mrizka.Columns)
                {
                    PrepniPismoStylu(sloupec.DefaultCellStyle);
                    PrepniPismoStylu(sloupec.HeaderCell.Style);
                }
            }
            foreach (Control dite in koren.Controls)
            {
                PouzijPismo(dite);
            }
        }

        /// <summary>
        /// Recurses into the children first, so nested containers are handled before their parent's
        /// direct children. The root control passed in is never shrunk itself.
        /// </summary>
        public static void ZmensiKdeNestaci(Control rodic)
        {
            if (!ZAPNUTO || rodic == null) return;
            foreach (Control dite in rodic.Controls)
            {
                ZmensiKdeNestaci(dite);
            }
            foreach (Control prvek in rodic.Controls)
            {
                if (!PotrebujeZmensit(prvek)) continue;
                prvek.Font = new Font(prvek.Font.FontFamily, prvek.Font.Size * POMER_ZMENSENI, prvek.Font.Style);
            }
        }

        /// <summary>
        /// Decides whether the font switch made a control's text overflow. ComboBoxes always
        /// qualify; forms, tab controls, tab pages and controls without text never do. Both widths
        /// are measured at the same size and style, and a control whose text did not get wider is
        /// left alone.
        /// </summary>
        private static bool PotrebujeZmensit(Control prvek)
        {
            if (prvek == null || prvek.Font == null) return false;
            if (prvek.Font.FontFamily.Name != NOVE_PISMO) return false;
            if (prvek is ComboBox) return true;
            if (string.IsNullOrEmpty(prvek.Text)) return false;
            if (prvek is Form || prvek is TabControl || prvek is TabPage) return false;

            int sirkaNove = TextRenderer.MeasureText(prvek.Text, prvek.Font).Width;
            int sirkaStare;
            using (Font stare = new Font(PUVODNI_PISMO, prvek.Font.Size, prvek.Font.Style))
            {
                sirkaStare = TextRenderer.MeasureText(prvek.Text, stare).Width;
            }
            if (sirkaNove <= sirkaStare) return false;

            // A fixed-size control shrinks only if the old text fitted and the new one does not.
            // For example, with a width of 80, an old text width of 76 and a new one of 84, the
            // result is true.
            if (!prvek.AutoSize)
            {
                return sirkaStare <= prvek.Width && sirkaNove > prvek.Width;
            }

            // An autosized control has grown by rozdil, so the check is whether that growth made
            // it collide with a sibling.
            if (prvek.Parent == null) return false;
            int rozdil = sirkaNove - sirkaStare;
            // Estimated bounds with the old font: the current width minus the growth, never below
            // 1.
            Rectangle noveMisto = new Rectangle(prvek.Left, prvek.Top, Math.Max(1, prvek.Width - rozdil), prvek.Height);
            foreach (Control soused in prvek.Parent.Controls)
            {
                if (soused == prvek) continue;
                Rectangle sousedMisto = soused.Bounds;
                // Autosized siblings with text have grown too, so their old-font bounds are
                // estimated the same way.
                if (soused.AutoSize && !string.IsNullOrEmpty(soused.Text) && soused.Font != null)
                {
                    using (Font sousedStare = new Font(PUVODNI_PISMO, soused.Font.Size, soused.Font.Style))
                    {
                        int sousedRozdil = TextRenderer.MeasureText(soused.Text, soused.Font).Width
                            - TextRenderer.MeasureText(soused.Text, sousedStare).Width;
                        sousedMisto = new Rectangle(soused.Left, soused.Top, Math.Max(1, soused.Width - sousedRozdil), soused.Height);
                    }
                }
                // True only when the current bounds overlap and the estimated old bounds do not,
                // meaning the overlap came from the font switch rather than from the layout
                // itself.
                if (prvek.Bounds.IntersectsWith(soused.Bounds) && !noveMisto.IntersectsWith(sousedMisto))
                {
                    return true;
                }
            }
            return false;
        }

        private static void PrepniPismoStylu(DataGridViewCellStyle styl)
        {
            // A null Font means the style inherits its font, so there is nothing to switch at that
            // level.
            if (styl == null || styl.Font == null) return;
            if (styl.Font.FontFamily.Name != PUVODNI_PISMO) return;
            styl.Font = new Font(NOVE_PISMO, styl.Font.Size, styl.Font.Style);
        }

        /// <summary>
        /// Recursion stops at the first grid on each branch, so child controls inside a grid are
        /// not searched.
        /// </summary>
        public static void UpravVsechnyMrizky(Control koren)
        {
            if (!ZAPNUTO || koren == null) return;
            DataGridView mrizka = koren as DataGridView;
            if (mrizka != null)
            {
                UpravMrizku(mrizka);
                return;
            }
            foreach (Control dite in koren.Controls)
            {
                UpravVsechnyMrizky(dite);
            }
        }

        /// <summary>
        /// Fallback palette used when ZAPNUTO is false; Ramecek also uses it for borders then.
        /// </summary>
        private static Color PuvodniPozadi(Akce akce)
        {
            switch (akce)
            {
                case Akce.Vytvorit: return Hex("#007bff");
                case Akce.Smazat: return Hex("#dc3545");
                case Akce.Tisk: return Hex("#ffc107");
                case Akce.Sledovat: return Hex("#28a745");
                case Akce.VytvoritB2A: return Hex("#0c5099");
                case Akce.SmazatRadek: return Hex("#FFCC99");
                case Akce.SmazatData: return Hex("#ff0000");
                case Akce.TiskPrimarni: return Hex("#CCFFFF");
                case Akce.SpojeneZasilky: return Color.White;
                case Akce.NacistZDb: return Hex("#cc9900");
                case Akce.Cena: return Hex("#6a6a6a");
                case Akce.NacistZeSystemu: return Hex("#ff8c00");
                case Akce.MobilniId: return Color.DarkOliveGreen;
                case Akce.ExpedicniList: return Color.DarkGreen;
                case Akce.Prehledy: return Color.Purple;
                case Akce.Vlozit: return Color.BlueViolet;
                case Akce.Vyjmout: return Color.DarkSlateGray;
                case Akce.VlozitZvyrazneno: return Color.Yellow;
                case Akce.StavHotovo: return Color.Green;
                case Akce.StavZbyva: return Color.Red;
                case Akce.Hlavni: return Hex("#007bff");
                case Akce.Potvrdit: return Color.Green;
                default: return Hex("#6c757d");
            }
        }

        /// <summary>
        /// Fallback text is white except for the actions listed, most of which get black and
        /// SmazatData gets Wheat.
        /// </summary>
        private static Color PuvodniText(Akce akce)
        {
            switch (akce)
            {
                case Akce.Tisk: return Color.Black;
                case Akce.SmazatRadek: return Color.Black;
                case Akce.SmazatData: return Color.Wheat;
                case Akce.TiskPrimarni: return Color.Black;
                case Akce.SpojeneZasilky: return Color.Black;
                case Akce.NacistZeSystemu: return Color.Black;
                case Akce.VlozitZvyrazneno: return Color.Black;
                default: return Color.White;
            }
        }

        /// <summary>
        /// ColorTranslator.FromHtml parses HTML color notation; every caller in this class passes a
        /// "#RRGGBB" literal.
        /// </summary>
        private static Color Hex(string barva)
        {
            return ColorTranslator.FromHtml(barva);
        }

        /// <summary>
        /// Neutralni has no case in any of the switches, so it always takes the default branch.
        /// </summary>
        public enum Akce
        {
            Vytvorit,
            Smazat,
            Tisk,
            Sledovat,
            VytvoritB2A,
            SmazatRadek,
            SmazatData,
            TiskPrimarni,
            SpojeneZasilky,
            NacistZDb,
            Cena,
            NacistZeSystemu,
            MobilniId,
            ExpedicniList,
            Prehledy,
            Vlozit,
            Vyjmout,
            VlozitZvyrazneno,
            StavHotovo,
            StavZbyva,
            Hlavni,
            Potvrdit,
            Neutralni
        }
    }
}
