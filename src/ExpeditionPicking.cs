/*
 * Shows the shared picking list as a grid with one row per item per box, and records picked pieces
 * from a scanner or by hand. The data lives in ExpeditionPickingCommon.ListOfPolozekGlobal. The
 * form only reads and changes that list, and after every change it rebuilds the grid from it
 * through SortPickingGrid. A code typed or scanned into the search box and confirmed with Enter
 * goes to ExpeditionSearchInputKeyDownWrapper, which finds the item, adds one piece to the
 * lowest-numbered box that still needs it, and refreshes the grid and the OK badge. The two lower
 * buttons add or remove one piece on the selected row, and the column layout is restored per sort
 * mode from the main form's settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Expediční list - vychystávání více zásilek současně. Položky jsou v ExpeditionPickingCommon.ListOfPolozekGlobal,
    /// tabulka ukazuje řádek za každou položku v každém dokladu (krabici).
    /// </summary>
    public class ExpeditionPicking : Form
    {
        /// <summary>
        /// Owns the notify icon and its menu, so Dispose releases them together with the form.
        /// </summary>
        private readonly IContainer components = new Container();

        public DataGridView PickingGrid;
        public GroupBox GrpPickingSort;
        public RadioButton RadioPickingSortByName;
        public RadioButton RadioPickingSortByPosition;
        public RadioButton RadioPickingSortByDoklad;
        public TextBox TxtExpeditionSearchInput;
        /// <summary>
        /// Created hidden with its own context menu; nothing in this class changes its Visible.
        /// </summary>
        public NotifyIcon BBPickingNotifyIcon;
        public ContextMenuStrip BBPickingNotifyIconContextMenuStrip;
        public Label LblPickingOK;
        public Label LblPickingInfo;
        public Label LblPickingCheckType;
        public Button BtnPickingAddByHand;
        public Button BtnPickingRemove;
        public Button BtnPickingOk;
        public Button BtnPickingCancel;

        /// <summary>
        /// Passed to SetCheckedAmount as a scanner flag for the next code only, because the search
        /// handler switches it back to HAND after every Enter.
        /// </summary>
        protected string CheckType = Consts.ExpeditionCheckTypes.HAND;

        public ExpeditionPicking()
        {
            Name = "ExpeditionPicking";
            Text = "Expediční list - vychystávání více zásilek současně";
            Size = new Size(1100, 700);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            BBPickingNotifyIconContextMenuStrip = new ContextMenuStrip(components) { Name = "BBPickingNotifyIconContextMenuStrip" };
            BBPickingNotifyIcon = new NotifyIcon(components)
            {
                ContextMenuStrip = BBPickingNotifyIconContextMenuStrip,
                Icon = SystemIcons.Application,
                Text = "bServer",
                Visible = false
            };

            Panel horni = new Panel() { Dock = DockStyle.Top, Height = 90 };
            GrpPickingSort = new GroupBox() { Name = "GrpPickingSort", Text = "Řazení", Location = new Point(8, 4), Size = new Size(360, 80) };
            RadioPickingSortByName = new RadioButton() { Name = "RadioPickingSortByName", Text = "podle názvu", Location = new Point(10, 20), AutoSize = true };
            RadioPickingSortByPosition = new RadioButton() { Name = "RadioPickingSortByPosition", Text = "podle pozice", Location = new Point(10, 45), AutoSize = true };
            RadioPickingSortByDoklad = new RadioButton() { Name = "RadioPickingSortByDoklad", Text = "podle dokladu", Location = new Point(180, 20), AutoSize = true };
            GrpPickingSort.Controls.AddRange(new Control[] { RadioPickingSortByName, RadioPickingSortByPosition, RadioPickingSortByDoklad });
            // Every radio in the group rebuilds the grid. The Checked test matters because
            // CheckedChanged also fires for the button being unchecked, which would otherwise
            // rebuild the grid twice on each switch.
            foreach (RadioButton radio in GrpPickingSort.Controls.OfType<RadioButton>())
            {
                radio.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) SortPickingGrid(); };
            }

            Label lblHledat = new Label() { Text = "Kód / EAN:", Location = new Point(380, 12), AutoSize = true };
            TxtExpeditionSearchInput = new TextBox() { Name = "TxtExpeditionSearchInput", Location = new Point(460, 8), Width = 260 };
            // Only Enter starts processing. SuppressKeyPress keeps the Enter from reaching the
            // text box, so no stray character or beep comes from the box itself.
            TxtExpeditionSearchInput.KeyDown += async (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    await ExpeditionSearchInputKeyDownWrapper(Keys.Enter);
                }
            };
            // Shows the current check type; SetCheckType keeps it in sync.
            LblPickingCheckType = new Label() { Location = new Point(730, 12), AutoSize = true, Text = CheckType };
            LblPickingInfo = new Label() { Location = new Point(380, 40), Size = new Size(560, 44), Font = new Font(Font.FontFamily, 12, FontStyle.Bold) };
            // Large green badge, hidden until PickingCheckedOK reports that every item is done.
            LblPickingOK = new Label() { Text = "OK", Location = new Point(950, 8), Size = new Size(120, 70), Font = new Font(Font.FontFamily, 28, FontStyle.Bold), ForeColor = Color.White, BackColor = Color.Green, TextAlign = ContentAlignment.MiddleCenter, Visible = false };
            horni.Controls.AddRange(new Control[] { GrpPickingSort, lblHledat, TxtExpeditionSearchInput, LblPickingCheckType, LblPickingInfo, LblPickingOK });

            Panel dolni = new Panel() { Dock = DockStyle.Bottom, Height = 44, Width = ClientSize.Width };
            BtnPickingAddByHand = new Button() { Text = "Napickovat ručně", Location = new Point(8, 8), Size = new Size(150, 28) };
            BtnPickingRemove = new Button() { Text = "Vrátit 1 ks", Location = new Point(166, 8), Size = new Size(110, 28) };
            // The DialogResult on these buttons closes a modally shown form with OK or Cancel
            // without a click handler; CancelButton also maps Esc to Cancel.
            BtnPickingOk = new Button() { Name = "BtnPickingOk", Text = "Uložit a zavřít", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(850, 8), Size = new Size(120, 28) };
            BtnPickingCancel = new Button() { Text = "Zrušit", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(976, 8), Size = new Size(100, 28) };
            // Both buttons act on the current grid row and do not depend on the search box.
            BtnPickingAddByHand.Click += (s, e) => ZmenMnozstviVybranehoRadku(true);
            BtnPickingRemove.Click += (s, e) => ZmenMnozstviVybranehoRadku(false);
            dolni.Controls.AddRange(new Control[] { BtnPickingAddByHand, BtnPickingRemove, BtnPickingOk, BtnPickingCancel });
            CancelButton = BtnPickingCancel;

            // The grid is read-only with single full-row selection: it is only a view, and
            // ZmenMnozstviVybranehoRadku needs exactly one current row.
            PickingGrid = new DataGridView()
            {
                Name = "PickingGrid",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false
            };
            // Column names are the keys of the saved visibility, width and order settings read in
            // NastavSloupce, so renaming a column drops its saved layout.
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_box", HeaderText = "Krabice", Width = 60 });
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_doklad", HeaderText = "Doklad", Width = 100 });
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_position", HeaderText = "Pozice", Width = 100 });
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_code", HeaderText = "Kód", Width = 100 });
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_ean", HeaderText = "EAN", Width = 110 });
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_name", HeaderText = "Název", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_amount", HeaderText = "Množství", Width = 70 });
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_checked", HeaderText = "Napickováno", Width = 80 });
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_left", HeaderText = "Zbývá", Width = 60 });
            PickingGrid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "picking_address", HeaderText = "Adresa", Width = 200 });

            // The grid is added before the docked panels, so it is first in the z-order and fills
            // only the space the top and bottom panels leave.
            Controls.Add(PickingGrid);
            Controls.Add(horni);
            Controls.Add(dolni);

            // Focuses the search box on showing, so a scanner can send codes right away.
            Shown += (s, e) => TxtExpeditionSearchInput.Focus();
        }

        /// <summary>
        /// Sets the check type for the next scan only; see CheckType.
        /// </summary>
        public void SetCheckType(string Type)
        {
            CheckType = Type;
            LblPickingCheckType.Text = Type;
        }

        /// <summary>
        /// Název zaškrtnutého přepínače řazení (klíč nastavení sloupců tabulky).
        /// </summary>
        public string GetSortingControlName()
        {
            // Falls back to the name radio's Name when none is checked, so a fresh form sorts, and
            // restores its columns, as if sorted by name.
            return GrpPickingSort.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked)?.Name ?? RadioPickingSortByName.Name;
        }

        public bool PickingCheckedOK()
        {
            // True when each item is fully picked in all its boxes; an empty list also gives true.
            return ExpeditionPickingCommon.ListOfPolozekGlobal.All(x => x.IsPolozkaZkontrolovanaVeVsechDokladech());
        }

        public void SetVisibleOKLabel(bool Visible)
        {
            LblPickingOK.Visible = Visible;
        }

        /// <summary>
        /// Naplní tabulku z ExpeditionPickingCommon.ListOfPolozekGlobal v pořadí podle zvoleného řazení.
        /// </summary>
        public void SortPickingGrid()
        {
            // Flattens items into one tuple per item and box, so an item in three boxes yields
            // three rows sharing the same ExpeditionPickingPolozka.
            List<(ExpeditionPickingPolozka Polozka, ExpeditionPickingDoklad Doklad, ExpeditionPickingPolozkaAmountInfo Info)> radky = ExpeditionPickingCommon.ListOfPolozekGlobal
                .SelectMany(p => p.ListOfDoklady.Select(d => (p, d.Key, d.Value))).ToList();

            // When the setting is on, finished rows (LeftForCheck <= 0) sort after open ones,
            // because false orders before true. Otherwise the key is false for all rows and the
            // later keys decide the order. Missing settings count as off.
            bool hotoveDolu = Program.frm1?.SetObj?.OtherSettings?.PickingSortHotoveDolu ?? false;
            IOrderedEnumerable<(ExpeditionPickingPolozka Polozka, ExpeditionPickingDoklad Doklad, ExpeditionPickingPolozkaAmountInfo Info)> serazene =
                radky.OrderBy(r => hotoveDolu && r.Info.LeftForCheck <= 0);
            string razeni = GetSortingControlName();
            // By position: items without a position go last, then rows order by the joined
            // position text and by name. By document: box number, then the line order within that
            // document. Default: name, then box.
            if (razeni == RadioPickingSortByPosition.Name)
                serazene = serazene.ThenBy(r => string.IsNullOrEmpty(r.Polozka.MakeListOfPozicAsString())).ThenBy(r => r.Polozka.MakeListOfPozicAsString(), StringComparer.CurrentCultureIgnoreCase).ThenBy(r => r.Polozka.Name, StringComparer.CurrentCultureIgnoreCase);
            else if (razeni == RadioPickingSortByDoklad.Name)
                serazene = serazene.ThenBy(r => r.Doklad.BoxNumber).ThenBy(r => r.Info.Order);
            else
                serazene = serazene.ThenBy(r => r.Polozka.Name, StringComparer.CurrentCultureIgnoreCase).ThenBy(r => r.Doklad.BoxNumber);

            // Rows are rebuilt from scratch, so any row state not written below is lost on each
            // refresh.
            PickingGrid.Rows.Clear();
            foreach (var radek in serazene)
            {
                // Cell values follow the column order declared in the constructor.
                int i = PickingGrid.Rows.Add(radek.Doklad.BoxNumber, radek.Doklad.PohodaNumber, radek.Polozka.MakeListOfPozicAsString(), radek.Polozka.Code, radek.Polozka.EAN,
                    radek.Polozka.Name, radek.Info.Amount, radek.Info.Checked, radek.Info.LeftForCheck, radek.Doklad.AddressInfo);
                DataGridViewRow row = PickingGrid.Rows[i];
                // The tag holds the item and box as a value tuple; ZmenMnozstviVybranehoRadku
                // pattern-matches exactly this type.
                row.Tag = (radek.Polozka, radek.Doklad);
                row.Cells["picking_box"].Style.BackColor = radek.Doklad.BoxColor;
                row.Cells["picking_box"].Style.ForeColor = Color.White;
                // Green text marks a finished row and takes precedence over the yellow highlight
                // of the item and box hit by the last scan.
                if (radek.Info.LeftForCheck <= 0)
                    row.DefaultCellStyle.ForeColor = Color.Green;
                else if (radek.Polozka.IsSelected && radek.Doklad.IsSelected)
                    row.DefaultCellStyle.BackColor = Color.LightYellow;
            }
            // Layout is applied after the rows exist.
            NastavSloupce(razeni);
        }

        /// <summary>
        /// Viditelnost, šířka a pořadí sloupců uložené pro dané řazení (OtherSettings.GetColumnsSettingForPickingGrid).
        /// </summary>
        private void NastavSloupce(string razeni)
        {
            // Each of the three settings maps a sort-control name to a per-column dictionary; when
            // any level is missing, that column property stays as it is.
            var nastaveni = Program.frm1?.SetObj?.OtherSettings;
            if (nastaveni == null)
                return;
            foreach (DataGridViewColumn sloupec in PickingGrid.Columns)
            {
                if (nastaveni.DGPickingGridColumnsVisibleOnSort != null && nastaveni.DGPickingGridColumnsVisibleOnSort.TryGetValue(razeni, out var viditelne) && viditelne.TryGetValue(sloupec.Name, out bool v))
                    sloupec.Visible = v;
                // Widths apply only when positive and never to the Fill column, whose width the
                // grid computes itself.
                if (nastaveni.DGPickingGridColumnsWidthOnSort != null && nastaveni.DGPickingGridColumnsWidthOnSort.TryGetValue(razeni, out var sirky) && sirky.TryGetValue(sloupec.Name, out int w) && w > 0 && sloupec.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
                    sloupec.Width = w;
                // Display indexes outside 0..Count-1 are ignored because the grid rejects them.
                if (nastaveni.DGPickingGridColumnsDisplayIndexOnSort != null && nastaveni.DGPickingGridColumnsDisplayIndexOnSort.TryGetValue(razeni, out var poradi) && poradi.TryGetValue(sloupec.Name, out int d) && d >= 0 && d < PickingGrid.Columns.Count)
                    sloupec.DisplayIndex = d;
            }
        }

        /// <summary>
        /// Zpracuje načtený kód: najde položku a napickuje 1 ks do prvního dokladu, kde ještě chybí.
        /// Vrací zbývající množství položky ve všech dokladech (-1 když položka nebyla nalezena).
        /// </summary>
        public async Task<float> ExpeditionSearchInputKeyDownWrapper(Keys Key)
        {
            // Any key other than Enter returns 0 with no side effects.
            if (Key != Keys.Enter)
                return 0;

            // The box is cleared before processing, so the next scan starts empty even when this
            // one fails.
            string hledany = TxtExpeditionSearchInput.Text.Trim();
            TxtExpeditionSearchInput.Text = "";
            // The result stays -1 when the text is empty or no item matches.
            float ret = -1;
            if (!string.IsNullOrEmpty(hledany))
            {
                ExpeditionPickingPolozka polozka = NajdiPolozku(hledany);
                // Clears every selection mark, so only the item and box hit by this scan are
                // highlighted.
                ExpeditionPickingCommon.ListOfPolozekGlobal.ForEach(p => { p.IsSelected = false; foreach (var d in p.ListOfDoklady.Keys) d.IsSelected = false; });
                if (polozka == null)
                {
                    LblPickingInfo.ForeColor = Color.Red;
                    LblPickingInfo.Text = "Položka '" + hledany + "' není v seznamu.";
                    Functions.BeepLoud(Program.frm1?.ChkSerialScannerLoudBeep.Checked ?? false);
                }
                else
                {
                    polozka.SortDokladyVPolozce(false);
                    // Picks the open box with the lowest number. Example: if box 1 needs 2 with
                    // both picked and box 4 needs 3 with 1 picked, box 4 is chosen.
                    ExpeditionPickingDoklad doklad = polozka.ListOfDoklady.Where(x => x.Value.LeftForCheck > 0).OrderBy(x => x.Key.BoxNumber).Select(x => x.Key).FirstOrDefault();
                    polozka.IsSelected = true;
                    // SetCheckedAmount with true adds one piece; the last argument marks it as a
                    // scanner piece when CheckType is SCANNER. No open box, or a false result,
                    // leads to the already-picked-everywhere message.
                    if (doklad != null && polozka.SetCheckedAmount(doklad, 1, true, CheckType == Consts.ExpeditionCheckTypes.SCANNER))
                    {
                        doklad.IsSelected = true;
                        polozka.IsPolozkaZkontrolovanaVJednomDokladu(doklad, true);
                        LblPickingInfo.ForeColor = doklad.BoxColor;
                        LblPickingInfo.Text = "Krabice " + doklad.BoxNumber + " (" + doklad.PohodaNumber + "): " + polozka.Name;
                    }
                    else
                    {
                        LblPickingInfo.ForeColor = Color.Red;
                        LblPickingInfo.Text = "Položka '" + polozka.Name + "' je už napickovaná ve všech dokladech.";
                        Functions.BeepLoud(Program.frm1?.ChkSerialScannerLoudBeep.Checked ?? false);
                    }
                    // Remaining pieces over all boxes after this scan. Example: with 2 and 3
                    // needed and 3 picked in total, the result is 2.
                    ret = polozka.GetCelkoveMnozstviVeVsechDokladech() - polozka.GetZkontrolovaneMnozstviVeVsechDokladech();
                }
                // The grid and the OK badge are refreshed for both found and not-found codes.
                SortPickingGrid();
                SetVisibleOKLabel(PickingCheckedOK());
            }
            // The check type always returns to HAND here, so a caller that wants SCANNER must set
            // it before every Enter.
            SetCheckType(Consts.ExpeditionCheckTypes.HAND);
            TxtExpeditionSearchInput.Focus();
            return await Task.FromResult(ret);
        }

        protected ExpeditionPickingPolozka NajdiPolozku(string hledany)
        {
            // A field matches when any comma-separated part equals the text after trimming,
            // ignoring case. Supplier codes are joined with commas, so each of them is searchable.
            // The name must match as a whole.
            bool Shoda(string hodnota) => !string.IsNullOrEmpty(hodnota) && hodnota.Split(',').Any(x => x.Trim().Equals(hledany, StringComparison.CurrentCultureIgnoreCase));
            List<ExpeditionPickingPolozka> nalezene = ExpeditionPickingCommon.ListOfPolozekGlobal
                .Where(p => Shoda(p.EAN) || Shoda(p.Code) || Shoda(p.DodavatelEAN) || Shoda(p.PLU) || (!string.IsNullOrEmpty(p.Name) && p.Name.Equals(hledany, StringComparison.CurrentCultureIgnoreCase)))
                .ToList();
            // prednost ma polozka, ktera jeste neni cela napickovana
            return nalezene.FirstOrDefault(p => !p.IsPolozkaZkontrolovanaVeVsechDokladech()) ?? nalezene.FirstOrDefault();
        }

        private void ZmenMnozstviVybranehoRadku(bool Pridat)
        {
            // Only rows built by SortPickingGrid carry this tuple tag; with no current row nothing
            // happens.
            if (PickingGrid.CurrentRow?.Tag is ValueTuple<ExpeditionPickingPolozka, ExpeditionPickingDoklad> radek)
            {
                // Adds or removes one piece in that box, counted as a hand pick (last argument
                // false).
                radek.Item1.SetCheckedAmount(radek.Item2, 1, Pridat, false);
                radek.Item1.IsPolozkaZkontrolovanaVJednomDokladu(radek.Item2, true);
                // The row index is kept rather than the item, so after resorting the same position
                // is reselected even if another row moved there, for example when finished rows
                // drop to the bottom.
                int index = PickingGrid.CurrentRow.Index;
                SortPickingGrid();
                // Guards against a shorter grid. The current cell is set on the first visible
                // column because a hidden cell cannot become current.
                if (index < PickingGrid.Rows.Count)
                    PickingGrid.CurrentCell = PickingGrid[PickingGrid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, index];
                SetVisibleOKLabel(PickingCheckedOK());
            }
        }

        /// <summary>
        /// components holds the notify icon and its menu; the base call disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
