/*
 * Adds type-to-filter search to one named combo-box column of a DataGridView. NaplnBunku gives
 * each cell its full item dictionary and a capped BindingSource, both kept in static weak tables
 * keyed by the cell. When editing starts, the full list is read back, search keys are built, the
 * original value is saved and the editing control's events are hooked. Typing refilters the
 * drop-down, a chosen item missing from the cell's short list is appended to its BindingSource,
 * and parsing maps the shown text back to a key, with the original value as fallback. An
 * owner-drawn tooltip shows usage help until the first search.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TalneZo
{
    public class FulltextCombobox
    {
        /// <summary>
        /// Cap on items bound to a cell and on filter results.
        /// </summary>
        public const int POLOZEK_V_BUNCE = 500;
        public const string NAPOVEDA_POLE = "Hledat pobočku…";
        public const string NAPOVEDA = "Do pole se dá psát – pobočku najdete podle města, ulice, PSČ nebo ID.\nŠipkou nebo myší vyberte pobočku, Enter ji potvrdí, Esc vrátí původní.";
        private readonly DataGridView Mrizka;
        private readonly string JmenoSloupce;
        /// <summary>
        /// Full key→display dictionary of the cell being edited. It is null outside an edit, which
        /// makes Psani, Filtruj, Prevod and KonecEditace do nothing.
        /// </summary>
        private Dictionary<string, string> PuvodniPolozky;
        /// <summary>
        /// Search keys built from PuvodniPolozky when editing starts and passed to FiltrujPolozky
        /// on each keystroke.
        /// </summary>
        private Dictionary<string, string> Klice;
        /// <summary>
        /// Key the cell held when editing started. Escape, KonecEditace and Prevod fall back to it
        /// when the new key is not in the full list.
        /// </summary>
        private string PuvodniHodnota;
        /// <summary>
        /// Weak keys let an entry go away with its cell. Add throws on an existing key, so every
        /// Add here is preceded by Remove.
        /// </summary>
        private static readonly ConditionalWeakTable<DataGridViewCell, Dictionary<string, string>> VsechnyPolozky = new ConditionalWeakTable<DataGridViewCell, Dictionary<string, string>>();
        private static readonly ConditionalWeakTable<DataGridViewCell, BindingSource> VazbaBunky = new ConditionalWeakTable<DataGridViewCell, BindingSource>();
        private readonly ToolTip Bublina = new ToolTip();
        /// <summary>
        /// Combo box the tooltip is currently shown on, kept so SchovejNapovedu can hide it.
        /// </summary>
        private ComboBox NapovedaNa = null;
        private const int OKRAJ_NAPOVEDY = 8;
        private const TextFormatFlags PRIZNAKY_NAPOVEDY = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding;
        public static readonly Color BarvaPozadiNapovedy = Color.FromArgb(232, 243, 255);
        public static readonly Color BarvaRamuNapovedy = Color.FromArgb(0, 102, 204);
        public static readonly Color BarvaTextuNapovedy = Color.FromArgb(0, 51, 102);
        public static readonly Font PismoNapovedy = new Font("Segoe UI", 11.0f, FontStyle.Regular);
        public static readonly Font PismoNadpisuNapovedy = new Font("Segoe UI", 11.0f, FontStyle.Bold);
        /// <summary>
        /// Static, so it is shared by every wired grid. Once any filter has run, the help tooltip
        /// is not offered again for the rest of the process.
        /// </summary>
        public static bool UzHledal { get; private set; }
        public static Size VelikostNapovedy(string Text)
        {
            string[] Radky = (Text ?? "").Split('\n');
            int Sirka = 0;
            int Vyska = 0;
            for (int i = 0; i < Radky.Length; i++)
            {
                Font Pismo = (i == 0) ? PismoNadpisuNapovedy : PismoNapovedy;
                Size Rozmer = TextRenderer.MeasureText(Radky[i], Pismo, Size.Empty, PRIZNAKY_NAPOVEDY);
                if (Rozmer.Width > Sirka)
                {
                    Sirka = Rozmer.Width;
                }
                Vyska += Rozmer.Height;
            }
            return new Size(Sirka + (OKRAJ_NAPOVEDY * 2), Vyska + (OKRAJ_NAPOVEDY * 2));
        }
        public static void NakresliNapovedu(Graphics G, Rectangle Plocha, string Text)
        {
            using (var Stetec = new SolidBrush(BarvaPozadiNapovedy))
            {
                G.FillRectangle(Stetec, Plocha);
            }
            using (var Pero = new Pen(BarvaRamuNapovedy))
            {
                // Width and height are reduced by one so the right and bottom edges of the frame
                // fall inside the area.
                G.DrawRectangle(Pero, Plocha.X, Plocha.Y, Plocha.Width - 1, Plocha.Height - 1);
            }
            string[] Radky = (Text ?? "").Split('\n');
            int Y = Plocha.Y + OKRAJ_NAPOVEDY;
            for (int i = 0; i < Radky.Length; i++)
            {
                Font Pismo = (i == 0) ? PismoNadpisuNapovedy : PismoNapovedy;
                TextRenderer.DrawText(G, Radky[i], Pismo, new Point(Plocha.X + OKRAJ_NAPOVEDY, Y), BarvaTextuNapovedy, PRIZNAKY_NAPOVEDY);
                Y += TextRenderer.MeasureText(Radky[i], Pismo, Size.Empty, PRIZNAKY_NAPOVEDY).Height;
            }
        }
        /// <summary>
        /// Binds a cell to a short list while remembering the full dictionary for later searching.
        /// Null Vsechny leaves no full list, so ZacatekEditace will rebuild one from the cell's
        /// items.
        /// </summary>
        public static void NaplnBunku(DataGridViewComboBoxCell Bunka, Dictionary<string, string> Vsechny, string Vybrana)
        {
            if (Bunka == null)
            {
                return;
            }
            VsechnyPolozky.Remove(Bunka);
            if (Vsechny != null)
            {
                VsechnyPolozky.Add(Bunka, Vsechny);
            }
            // DataSource is cleared first so that Items can be cleared and the value reset before
            // the new source is bound.
            Bunka.DataSource = null;
            Bunka.Items.Clear();
            Bunka.Value = null;
            BindingSource Vazba = new BindingSource(Zuzeny(Vsechny, Vybrana), null);
            VazbaBunky.Remove(Bunka);
            VazbaBunky.Add(Bunka, Vazba);
            Bunka.DataSource = Vazba;
            Bunka.DisplayMember = "Value";
            Bunka.ValueMember = "Key";
        }
        /// <summary>
        /// Keeps the selected key first so the cell can still show its current value, then adds
        /// items in dictionary order until the cap is reached, skipping duplicates. With {A, B, C}
        /// and B selected, the result is B, A, C. With 1000 items, the result is the selected one
        /// plus the first 499 others.
        /// </summary>
        internal static List<KeyValuePair<string, string>> Zuzeny(Dictionary<string, string> Vsechny, string Vybrana)
        {
            var Vyber = new List<KeyValuePair<string, string>>();
            var Videne = new HashSet<string>();
            if (Vsechny == null)
            {
                return Vyber;
            }
            if (!string.IsNullOrEmpty(Vybrana) && Vsechny.ContainsKey(Vybrana))
            {
                Vyber.Add(new KeyValuePair<string, string>(Vybrana, Vsechny[Vybrana]));
                Videne.Add(Vybrana);
            }
            foreach (KeyValuePair<string, string> Polozka in Vsechny)
            {
                if (Vyber.Count >= POLOZEK_V_BUNCE)
                {
                    break;
                }
                if (Videne.Add(Polozka.Key))
                {
                    Vyber.Add(Polozka);
                }
            }
            return Vyber;
        }
        private FulltextCombobox(DataGridView Mrizka, string JmenoSloupce)
        {
            this.Mrizka = Mrizka;
            this.JmenoSloupce = JmenoSloupce;
            Bublina.OwnerDraw = true;
            Bublina.Popup += (Odesilatel, e) => { e.ToolTipSize = VelikostNapovedy(NAPOVEDA); };
            Bublina.Draw += (Odesilatel, e) => { NakresliNapovedu(e.Graphics, e.Bounds, e.ToolTipText); };
        }
        /// <summary>
        /// Returns null for a missing grid or empty column name. Otherwise it returns an instance
        /// whose handlers stay subscribed to the grid.
        /// </summary>
        public static FulltextCombobox Zapoj(DataGridView Mrizka, string JmenoSloupce)
        {
            if (Mrizka == null || string.IsNullOrEmpty(JmenoSloupce))
            {
                return null;
            }
            var Raci = new FulltextCombobox(Mrizka, JmenoSloupce);
            Mrizka.EditingControlShowing += Raci.ZacatekEditace;
            Mrizka.CellEndEdit += Raci.KonecEditace;
            Mrizka.DataError += Raci.Chyba;
            Mrizka.CellParsing += Raci.Prevod;
            return Raci;
        }
        private bool JeToNasSloupec(int Index)
        {
            return Index >= 0 && Index < Mrizka.Columns.Count && Mrizka.Columns[Index].Name == JmenoSloupce;
        }
        /// <summary>
        /// Runs for every editing control the grid shows and ignores anything outside the column.
        /// </summary>
        private void ZacatekEditace(object Odesilatel, DataGridViewEditingControlShowingEventArgs e)
        {
            if (Mrizka.CurrentCell == null || !JeToNasSloupec(Mrizka.CurrentCell.ColumnIndex))
            {
                return;
            }
            if (!(e.Control is ComboBox Nabidka))
            {
                return;
            }
            if (!(Mrizka[Mrizka.CurrentCell.ColumnIndex, Mrizka.CurrentCell.RowIndex] is DataGridViewComboBoxCell Bunka))
            {
                return;
            }
            // TryGetValue sets PuvodniPolozky to null when no entry exists. Whenever the cell was
            // not bound through NaplnBunku, or its DataSource has since been replaced, the stale
            // entries are dropped and the full list is rebuilt from the cell's current items.
            if (!(VazbaBunky.TryGetValue(Bunka, out BindingSource Vazba) && Vazba != null && Bunka.DataSource == Vazba)
                || !VsechnyPolozky.TryGetValue(Bunka, out PuvodniPolozky)
                || PuvodniPolozky == null)
            {
                VsechnyPolozky.Remove(Bunka);
                VazbaBunky.Remove(Bunka);
                PuvodniPolozky = PolozkyBunky(Bunka);
            }
            Klice = Functions.KliceProHledani(PuvodniPolozky);
            PuvodniHodnota = Bunka.Value?.ToString();
            Nabidka.DropDownStyle = ComboBoxStyle.DropDown;
            Nabidka.AutoCompleteMode = AutoCompleteMode.None;
            Nabidka.AutoCompleteSource = AutoCompleteSource.None;
            if (Nabidka is FulltextComboBoxEditingControl Rozsireny)
            {
                Rozsireny.Napoveda = NAPOVEDA_POLE;
            }
            // Hides a tooltip left over from a previous edit before possibly showing a new one.
            SchovejNapovedu();
            if (!UzHledal)
            {
                UkazNapovedu(Nabidka);
            }
            // The grid can reuse one editing control across edits, so each handler is removed
            // before it is added to avoid firing twice.
            Nabidka.TextUpdate -= Psani;
            Nabidka.TextUpdate += Psani;
            Nabidka.SelectionChangeCommitted -= Vybrano;
            Nabidka.SelectionChangeCommitted += Vybrano;
            Nabidka.KeyDown -= Klavesa;
            Nabidka.KeyDown += Klavesa;
        }
        public bool NapovedaUkazana { get; private set; } = false;
        /// <summary>
        /// Deferred with BeginInvoke so the control is placed and visible first. Inside the
        /// callback, it gives up if a search happened, the control is gone or hidden, or the grid
        /// is now editing with another control. The tooltip appears just above the box for eight
        /// seconds.
        /// </summary>
        private void UkazNapovedu(ComboBox Nabidka)
        {
            if (!Mrizka.IsHandleCreated)
            {
                return;
            }
            Mrizka.BeginInvoke((MethodInvoker)delegate
            {
                if (UzHledal || Nabidka.IsDisposed || !Nabidka.Visible || !ReferenceEquals(Mrizka.EditingControl, Nabidka))
                {
                    return;
                }
                Bublina.Show(NAPOVEDA, Nabidka, 0, -VelikostNapovedy(NAPOVEDA).Height - 4, 8000);
                NapovedaNa = Nabidka;
                NapovedaUkazana = true;
            });
        }
        private void SchovejNapovedu()
        {
            if (NapovedaNa != null && !NapovedaNa.IsDisposed)
            {
                Bublina.Hide(NapovedaNa);
            }
            NapovedaNa = null;
            NapovedaUkazana = false;
        }
        /// <summary>
        /// Fires on user typing and skips filtering when the edit has no items.
        /// </summary>
        private void Psani(object Odesilatel, EventArgs e)
        {
            if (PuvodniPolozky == null || PuvodniPolozky.Count == 0)
            {
                return;
            }
            ComboBox Nabidka = (ComboBox)Odesilatel;
            Filtruj(Nabidka, Nabidka.Text);
        }
        /// <summary>
        /// Filters the full list by the query, binds up to POLOZEK_V_BUNCE matches and opens the
        /// drop-down. On no match it closes the list. Rebinding resets the text, so the query is
        /// written back and the caret restored, clamped to the query length. For example, caret 7
        /// with the query "Brno" puts it at 4.
        /// </summary>
        public void Filtruj(ComboBox Nabidka, string Dotaz)
        {
            if (PuvodniPolozky == null)
            {
                return;
            }
            // Marks that the user has searched, which stops further automatic tooltips.
            UzHledal = true;
            SchovejNapovedu();
            int Misto = Nabidka.SelectionStart;
            Dictionary<string, string> Hotovo = Functions.FiltrujPolozky(PuvodniPolozky, Klice, Dotaz, POLOZEK_V_BUNCE);
            if (Hotovo.Count > 0)
            {
                Nabidka.DataSource = new BindingSource(Hotovo, null);
                Nabidka.DisplayMember = "Value";
                Nabidka.ValueMember = "Key";
                Nabidka.SelectedIndex = -1;
                Nabidka.DroppedDown = true;
            }
            else
            {
                Nabidka.DroppedDown = false;
                Nabidka.SelectedIndex = -1;
            }
            Nabidka.Text = Dotaz;
            int Delka = Dotaz?.Length ?? 0;
            Nabidka.SelectionStart = Misto < 0 ? Delka : (Misto > Delka ? Delka : Misto);
            Nabidka.SelectionLength = 0;
        }
        /// <summary>
        /// The grid rejects a value that is not among the cell's items. A chosen entry found only
        /// by filtering is therefore appended to the cell's BindingSource before it becomes the
        /// value. The source is then set to null and back so the cell rereads the list.
        /// </summary>
        private void Vybrano(object Odesilatel, EventArgs e)
        {
            if (!(((ComboBox)Odesilatel).SelectedItem is KeyValuePair<string, string> Polozka))
            {
                return;
            }
            if (Mrizka.CurrentCell == null || !JeToNasSloupec(Mrizka.CurrentCell.ColumnIndex))
            {
                return;
            }
            if (!(Mrizka.CurrentCell is DataGridViewComboBoxCell Bunka))
            {
                return;
            }
            if (Bunka.Items.OfType<KeyValuePair<string, string>>().Any(X => X.Key == Polozka.Key))
            {
                return;
            }
            if (!VazbaBunky.TryGetValue(Bunka, out BindingSource Vazba) || Vazba == null)
            {
                return;
            }
            Vazba.Add(Polozka);
            Bunka.Value = Polozka.Key;
            Bunka.DataSource = null;
            Bunka.DataSource = Vazba;
            Bunka.DisplayMember = "Value";
            Bunka.ValueMember = "Key";
        }
        /// <summary>
        /// Enter commits the selected entry and ends the edit. Escape restores the original value
        /// and list and cancels. Both keys are always swallowed so the grid does not act on them
        /// too.
        /// </summary>
        public void Klavesa(object Odesilatel, KeyEventArgs e)
        {
            ComboBox Nabidka = (ComboBox)Odesilatel;
            if (e.KeyCode == Keys.Return)
            {
                // With the list open and nothing selected, the highlighted row from the editing
                // control is taken as the choice, provided it is within range.
                if (Nabidka.SelectedIndex < 0 && Nabidka.DroppedDown)
                {
                    int Index = Nabidka is FulltextComboBoxEditingControl Pole ? Pole.ZvyraznenyIndex() : -1;
                    if (Index >= 0 && Index < Nabidka.Items.Count)
                    {
                        Nabidka.SelectedIndex = Index;
                    }
                }
                if (Nabidka.SelectedItem is KeyValuePair<string, string> Polozka)
                {
                    // Called directly so the entry is first added to the cell's list, then set as
                    // the value.
                    Vybrano(Nabidka, EventArgs.Empty);
                    Nabidka.DroppedDown = false;
                    if (Mrizka.CurrentCell is DataGridViewComboBoxCell Bunka)
                    {
                        Bunka.Value = Polozka.Key;
                    }
                    Nabidka.Text = Polozka.Value;
                    Mrizka.EndEdit();
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                Nabidka.DroppedDown = false;
                if (Mrizka.CurrentCell is DataGridViewComboBoxCell Aktualni && JeToNasSloupec(Aktualni.ColumnIndex) && PuvodniPolozky != null)
                {
                    string Rozpracovana = Aktualni.Value?.ToString() ?? "";
                    if (Rozpracovana != (PuvodniHodnota ?? ""))
                    {
                        // An original key no longer in the full list becomes null instead.
                        Aktualni.Value = !string.IsNullOrEmpty(PuvodniHodnota) && PuvodniPolozky.ContainsKey(PuvodniHodnota) ? (object)PuvodniHodnota : null;
                    }
                }
                // Puts the cell's own list back in place of the filtered one.
                ObnovNabidku(Nabidka);
                Mrizka.CancelEdit();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
        /// <summary>
        /// Builds a dictionary from key/value items already in the cell. Other item types and null
        /// keys are skipped, and for duplicate keys the first one wins.
        /// </summary>
        private static Dictionary<string, string> PolozkyBunky(DataGridViewComboBoxCell Bunka)
        {
            var Slovnik = new Dictionary<string, string>();
            if (Bunka?.Items == null)
            {
                return Slovnik;
            }
            foreach (KeyValuePair<string, string> Polozka in Bunka.Items.OfType<KeyValuePair<string, string>>())
            {
                if (Polozka.Key != null && !Slovnik.ContainsKey(Polozka.Key))
                {
                    Slovnik[Polozka.Key] = Polozka.Value;
                }
            }
            return Slovnik;
        }
        /// <summary>
        /// Copies the cell's binding settings when it has a data source. Otherwise it copies its
        /// loose items one by one.
        /// </summary>
        private void ObnovNabidku(ComboBox Nabidka)
        {
            if (!(Mrizka.CurrentCell is DataGridViewComboBoxCell Bunka) || !JeToNasSloupec(Bunka.ColumnIndex))
            {
                return;
            }
            if (Bunka.DataSource != null)
            {
                Nabidka.DataSource = Bunka.DataSource;
                Nabidka.DisplayMember = Bunka.DisplayMember;
                Nabidka.ValueMember = Bunka.ValueMember;
                return;
            }
            Nabidka.DataSource = null;
            Nabidka.Items.Clear();
            foreach (object Polozka in Bunka.Items)
            {
                Nabidka.Items.Add(Polozka);
            }
        }
        /// <summary>
        /// Replaces an empty or unknown key with the original one, or null when that is also
        /// unknown. The finally block clears the per-edit state and hides the tooltip even when it
        /// returns early.
        /// </summary>
        public void KonecEditace(object Odesilatel, DataGridViewCellEventArgs e)
        {
            if (PuvodniPolozky == null || !JeToNasSloupec(e.ColumnIndex))
            {
                return;
            }
            try
            {
                if (!(Mrizka[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell Bunka))
                {
                    return;
                }
                string Klic = Bunka.Value?.ToString();
                if (string.IsNullOrEmpty(Klic) || !PuvodniPolozky.ContainsKey(Klic))
                {
                    Klic = !string.IsNullOrEmpty(PuvodniHodnota) && PuvodniPolozky.ContainsKey(PuvodniHodnota) ? PuvodniHodnota : null;
                    Bunka.Value = Klic;
                }
            }
            finally
            {
                PuvodniPolozky = null;
                Klice = null;
                PuvodniHodnota = null;
                SchovejNapovedu();
            }
        }
        /// <summary>
        /// Turns the edited display text into a key. A selected entry whose text matches wins.
        /// Otherwise the first entry in the full list with that text is used, so duplicate display
        /// texts resolve to whichever comes first. Anything else falls back to the original key, or
        /// null. ParsingApplied stops the grid from parsing the value again.
        /// </summary>
        public void Prevod(object Odesilatel, DataGridViewCellParsingEventArgs e)
        {
            if (PuvodniPolozky == null || !JeToNasSloupec(e.ColumnIndex))
            {
                return;
            }
            if (!(Mrizka[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell Bunka))
            {
                return;
            }
            string Klic = null;
            var Rozpracovana = Mrizka.EditingControl as ComboBox;
            string Text = e.Value?.ToString();
            if (Rozpracovana?.SelectedItem is KeyValuePair<string, string> Vybrana && Vybrana.Value == Text)
            {
                Klic = Vybrana.Key;
            }
            else if (!string.IsNullOrEmpty(Text))
            {
                foreach (KeyValuePair<string, string> Polozka in PuvodniPolozky)
                {
                    if (Polozka.Value == Text)
                    {
                        Klic = Polozka.Key;
                        break;
                    }
                }
            }
            if (Klic == null || !PuvodniPolozky.ContainsKey(Klic))
            {
                Klic = !string.IsNullOrEmpty(PuvodniHodnota) && PuvodniPolozky.ContainsKey(PuvodniHodnota) ? PuvodniHodnota : null;
            }
            // A key outside the cell's short list is added first, so the grid accepts the value.
            if (Klic != null && !Bunka.Items.OfType<KeyValuePair<string, string>>().Any(X => X.Key == Klic))
            {
                DoplnPoEditaci(Bunka, new KeyValuePair<string, string>(Klic, PuvodniPolozky[Klic]));
            }
            e.Value = Klic;
            e.ParsingApplied = true;
        }
        /// <summary>
        /// Appends the entry to the cell's BindingSource at once, then rebinds later on the grid's
        /// message loop. The rebind is skipped if the cell has left the grid or is bound elsewhere
        /// by then. The value is captured before the rebind and set again afterwards.
        /// </summary>
        private void DoplnPoEditaci(DataGridViewComboBoxCell Bunka, KeyValuePair<string, string> Polozka)
        {
            if (!VazbaBunky.TryGetValue(Bunka, out BindingSource Vazba) || Vazba == null)
            {
                return;
            }
            if (!Vazba.List.OfType<KeyValuePair<string, string>>().Any(X => X.Key == Polozka.Key))
            {
                Vazba.Add(Polozka);
            }
            if (!Mrizka.IsHandleCreated)
            {
                return;
            }
            Mrizka.BeginInvoke((MethodInvoker)delegate
            {
                if (Bunka.DataGridView == null || !ReferenceEquals(Bunka.DataSource, Vazba))
                {
                    return;
                }
                object Hodnota = Bunka.Value;
                Bunka.DataSource = null;
                Bunka.DataSource = Vazba;
                Bunka.DisplayMember = "Value";
                Bunka.ValueMember = "Key";
                Bunka.Value = Hodnota;
            });
        }
        /// <summary>
        /// For this column only, the grid's invalid-value error is cancelled and not thrown when
        /// the exception message matches one of the two texts. Other errors pass through unchanged.
        /// </summary>
        public void Chyba(object Odesilatel, DataGridViewDataErrorEventArgs e)
        {
            if (!JeToNasSloupec(e.ColumnIndex))
            {
                return;
            }
            if (e.Exception != null)
            {
                if (e.Exception.Message == "DataGridViewComboBoxCell value is not valid." || e.Exception.Message == "Hodnota DataGridViewComboBoxCell není platná.")
                {
                    e.ThrowException = false;
                    e.Cancel = true;
                }
            }
        }
    }
    /// <summary>
    /// Editing control that can show a cue text and keeps caret keys for typing.
    /// </summary>
    public class FulltextComboBoxEditingControl : DataGridViewComboBoxEditingControl
    {
        private string napoveda;
        /// <summary>
        /// Klavesa uses this on Enter when nothing is selected yet.
        /// </summary>
        public int ZvyraznenyIndex()
        {
            return ComboboxWin32.ZvyraznenyIndex(this);
        }
        public string Napoveda
        {
            get { return napoveda; }
            // Sent right away and again in OnHandleCreated, so a value set before the window
            // handle exists still reaches it.
            set
            {
                napoveda = value;
                PosliNapovedu();
            }
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PosliNapovedu();
        }
        private void PosliNapovedu()
        {
            // A null hint is never sent.
            if (napoveda != null)
            {
                ComboboxWin32.NastavNapovedu(this, napoveda);
            }
        }
        public string PrectiNapovedu()
        {
            return ComboboxWin32.PrectiNapovedu(this);
        }
        /// <summary>
        /// Modifier bits are masked off, so Shift+Left also counts. In DropDown style, Left, Right,
        /// Home and End move the caret in the text instead of letting the grid change cells.
        /// </summary>
        public override bool EditingControlWantsInputKey(Keys Klavesa, bool MrizkaJiChce)
        {
            Keys Osa = Klavesa & Keys.KeyCode;
            if ((Osa == Keys.Left || Osa == Keys.Right || Osa == Keys.Home || Osa == Keys.End) && this.DropDownStyle == ComboBoxStyle.DropDown)
            {
                return true;
            }
            return base.EditingControlWantsInputKey(Klavesa, MrizkaJiChce);
        }
    }
    /// <summary>
    /// Cell type that makes the grid create FulltextComboBoxEditingControl for editing.
    /// </summary>
    public class FulltextComboBoxCell : DataGridViewKeyComboBoxCell
    {
        public override Type EditType
        {
            get { return typeof(FulltextComboBoxEditingControl); }
        }
    }
    public class FulltextComboBoxColumn : DataGridViewComboBoxColumn
    {
        /// <summary>
        /// The template makes each new cell in the column a FulltextComboBoxCell, and the column
        /// header tooltip shows the usage help.
        /// </summary>
        public FulltextComboBoxColumn()
        {
            this.CellTemplate = new FulltextComboBoxCell();
            this.ToolTipText = FulltextCombobox.NAPOVEDA;
        }
    }
}
