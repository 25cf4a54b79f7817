using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
/// <summary>
/// Rozbalovací okno s <b>fulltextovým</b> výběrem pobočky podle zadaného textu
/// </summary>
public class FulltextSamostatnyCombobox
{
readonly ComboBox Nabidka;
Dictionary<string, string> Vsechny = new Dictionary<string, string>();
Dictionary<string, string> Klice;
private readonly ToolTip Napoveda = new ToolTip();
string PuvodniHodnota;
bool NabidkaJeVysledekHledani;

/// <param name="Nabidka">Naplňovaný combobox</param>
private FulltextSamostatnyCombobox(ComboBox Nabidka)
{
this.Nabidka = Nabidka;
}

/// <summary>
/// Zapojí fulltextové chování do comboboxu s pobočkami
/// </summary>
public static FulltextSamostatnyCombobox Zapoj(ComboBox Nabidka)
{
if (Nabidka == null)
{ return null; }

var Napojeni = new FulltextSamostatnyCombobox(Nabidka);

Nabidka.DropDownStyle = ComboBoxStyle.DropDown;
Nabidka.AutoCompleteMode = AutoCompleteMode.None;
Nabidka.AutoCompleteSource = AutoCompleteSource.None;
Nabidka.TextUpdate += Napojeni.Psani;
Nabidka.KeyDown += Napojeni.Klavesa;
Nabidka.Enter += Napojeni.Vstup;
Nabidka.Leave += Napojeni.Odchod;
// Prázdný box ukazuje, že do něj jde psát, až při vykreslení okna (HandleCreated).
Nabidka.HandleCreated += (Odesilatel, e) => ComboboxWin32.NastavNapovedu(Nabidka, "Hledat pobočku…");
// Also applied right away in case the handle already exists; NastavNapovedu does nothing without a
// handle.
ComboboxWin32.NastavNapovedu(Nabidka, "Hledat pobočku…");
Napojeni.Napoveda.SetToolTip(Nabidka, "Do pole se dá psát – pobočku najdete podle města, ulice, PSČ nebo ID.\nŠipkou nebo myší vyberte pobočku, Enter ji potvrdí, Esc vrátí původní.");
return Napojeni;
}

/// <summary>
/// Naplní combobox pobočkami a předvolí zadanou
/// </summary>
public void Napln(Dictionary<string, string> Pobocky, string VybranaPobocka)
{
Vsechny = Pobocky ?? new Dictionary<string, string>();
// The search keys belong to the old set, so they are cleared and rebuilt lazily on the next
// filter.
Klice = null;
Nastav(VybranaPobocka);
// Read back after Nastav, so an unknown preselection falls back to whatever was actually selected.
PuvodniHodnota = Vybrana();
}

/// <summary>
/// Nastaví combobox (nabídku + text položky) na zadanou pobočku
/// </summary>
void Nastav(string Pobocka)
{
NabidkaJeVysledekHledani = false;
// The data source is cleared before Items.Clear because Items cannot be changed while bound.
Nabidka.DataSource = null;
Nabidka.Items.Clear();
// With no branches the box is disabled and emptied, and Vybrana and Filtruj return early.
Nabidka.Enabled = Vsechny.Count > 0;

if (Vsechny.Count == 0)
{
Nabidka.Text = "";
return;
}

bool Nalezeno = !string.IsNullOrEmpty(Pobocka) && Vsechny.ContainsKey(Pobocka);
Nabidka.DisplayMember = "Value";
Nabidka.ValueMember = "Key";
// The list is built by FulltextCombobox.Zuzeny around the preselected key, or with null when the
// key is empty or absent, and index 0 is then selected.
Nabidka.DataSource = new BindingSource(FulltextCombobox.Zuzeny(Vsechny, Nalezeno ? Pobocka : null), null);
Nabidka.SelectedIndex = 0;
}

/// <summary>
/// Aktuálně vybraná pobočka (klíč) nebo null, pokud žádná není vybraná
/// </summary>
public string Vybrana()
{
if (Vsechny.Count == 0)
{ return null; }

string Text = Nabidka.Text;
// The selected item counts only if its display text still matches the field; otherwise the text is
// matched by value, and the first branch with that name wins.
if (Nabidka.SelectedItem is KeyValuePair<string, string> Vybrana && Vybrana.Value == Text)
{ return Vybrana.Key; }
if (!string.IsNullOrEmpty(Text))
{
foreach (var Pobocka in Vsechny)
{
if (Pobocka.Value == Text)
{ return Pobocka.Key; }
}
}
// As a fallback, the remembered branch is returned while it is still in the full set, so typing
// text that matches nothing keeps the previous choice.
if (!string.IsNullOrEmpty(PuvodniHodnota) && Vsechny.ContainsKey(PuvodniHodnota))
{ return PuvodniHodnota; }

return null;
}

/// <summary>
/// Přepočítá nabídku podle toho, co je zadané v comboboxu
/// </summary>
void Psani(object Odesilatel, EventArgs e)
{ Filtruj(Nabidka.Text); }

/// <summary>
/// Zúží nabídku podle zadaného textu a zobrazí ji
/// </summary>
public void Filtruj(string Dotaz)
{
if (Vsechny.Count == 0)
{ return; }

if (Klice == null)
{ Klice = Functions.KliceProHledani(Vsechny); }
int Kurzor = Nabidka.SelectionStart;
Dictionary<string, string> Nalezene = Functions.FiltrujPolozky(Vsechny, Klice, Dotaz, 500);
if (Nalezene.Count > 0)
{
Nabidka.DataSource = new BindingSource(Nalezene.ToList(), null);
Nabidka.DisplayMember = "Value";
Nabidka.ValueMember = "Key";
Nabidka.SelectedIndex = -1;
// SelectedIndex -1 keeps the binding from replacing the typed query with the first match's text;
// the list opens only once a window handle exists.
if (Nabidka.IsHandleCreated)
{ Nabidka.DroppedDown = true; }
}
else
{
// Seznam zůstává ve stavu před psaním; o tom, že pobočka neexistuje, nese zprávu samotný text.
if (Nabidka.IsHandleCreated)
{ Nabidka.DroppedDown = false; }
Nabidka.SelectedIndex = -1;
}
NabidkaJeVysledekHledani = true;

// Text is restored after the data source swap, because rebinding overwrites what the user typed.
Nabidka.Text = Dotaz;
int Konec = Dotaz?.Length ?? 0;
// Kurzor zůstane tam, kde byl, jinak by při psaní skákal na konec řádku.
Nabidka.SelectionStart = Kurzor < 0 ? Konec : Kurzor > Konec ? Konec : Kurzor;
Nabidka.SelectionLength = 0;
}

/// <summary>
/// Zpracuje klávesu potvrzení nebo zrušení výběru
/// </summary>
public void Klavesa(object Odesilatel, KeyEventArgs e)
{
if (e.KeyCode == Keys.Return)
{
// Stisk v otevřeném seznamu má vést k položce, na které je v něm navigace.
if (Nabidka.SelectedIndex < 0
&& Nabidka.DroppedDown)
{
// While the list is open, arrow navigation moves only the list's highlight, so Enter reads the
// highlighted index from the list window; out-of-range values are ignored.
int Zvyraznena = ComboboxWin32.ZvyraznenyIndex(Nabidka);
if (Zvyraznena >= 0 && Zvyraznena < Nabidka.Items.Count)
{ Nabidka.SelectedIndex = Zvyraznena; }
}
if (Nabidka.SelectedItem is KeyValuePair<string, string> Vybrana)
{
Nabidka.DroppedDown = false;
Potvrd(Vybrana.Key);
}
// The key is always swallowed, so Enter never reaches the form's default button, even when nothing
// could be confirmed.
e.Handled = true;
e.SuppressKeyPress = true;
return;
}
if (e.KeyCode == Keys.Escape)
{
Nabidka.DroppedDown = false;
// Esc restores the branch remembered on entry or at the last confirmation.
Potvrd(PuvodniHodnota);
e.Handled = true;
e.SuppressKeyPress = true;
}
}

/// <summary>
/// Zapamatuje si výběr, když uživatel vstoupí do políčka
/// </summary>
void Vstup(object Odesilatel, EventArgs e)
{ PuvodniHodnota = Vybrana(); }

/// <summary>
/// Při odchodu z políčka vrátí nabídku do plného seznamu (jinak by políčko zůstalo filtrované)
/// a převezme aktuální zadání; pobočka, která tam neexistuje, se vyřadí jako neplatný výběr.
/// </summary>
public void Odchod(object Odesilatel, EventArgs e)
{
string Vybrana = this.Vybrana();
bool OdpovidaValue = Nabidka.SelectedItem is KeyValuePair<string, string> Vybrano
&& Vybrano.Key == Vybrana
&& Vybrano.Value == Nabidka.Text;
// Rebinding happens only after a search or when the item and text disagree, so the full list comes
// back and an unknown text falls back to the remembered branch.
if (NabidkaJeVysledekHledani || !OdpovidaValue)
{ Potvrd(Vybrana); }
}

/// <summary>
/// Nastaví potvrzenou hodnotu a odstraní z nabídky filtr
/// </summary>
void Potvrd(string Pobocka)
{
Nastav(Pobocka);
// The remembered value is re-read after rebinding, so Esc returns to what is now shown.
PuvodniHodnota = Vybrana();
}
}

/// <summary>
/// Nápověda políčka comboboxu mimo jeho datové kolekce
/// </summary>
static class ComboboxWin32
{
[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
static extern IntPtr FindWindowEx(IntPtr Rodic, IntPtr Za, string Trida, string Titulek);

[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
static extern IntPtr SendMessage(IntPtr Okno, int Zprava, IntPtr wParam, string lParam);

[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
static extern IntPtr SendMessage(IntPtr Okno, int Zprava, System.Text.StringBuilder wParam, IntPtr lParam);

[System.Runtime.InteropServices.DllImport("user32.dll")]
static extern IntPtr SendMessage(IntPtr Okno, int Zprava, IntPtr wParam, IntPtr lParam);

[System.Runtime.InteropServices.DllImport("user32.dll")]
static extern bool GetComboBoxInfo(IntPtr Okno, ref COMBOBOXINFO Info);

const int EM_SETCUEBANNER = 0x1501;
const int EM_GETCUEBANNER = 0x1502;

const int LB_GETCURSEL = 0x0188;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
struct COMBOBOXINFO
{
public int cbSize;
public RECT rcItem;
public RECT rcButton;
public int stateButton;
public IntPtr hwndCombo;
public IntPtr hwndItem;
public IntPtr hwndList;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
struct RECT
{
public int Left;
public int Top;
public int Right;
public int Bottom;
}

static IntPtr EditacniOkno(ComboBox Combobox)
{
if (Combobox == null || !Combobox.IsHandleCreated)
{ return IntPtr.Zero; }
// The first child window of class "Edit" is the text part of a DropDown-style combo box.
return FindWindowEx(Combobox.Handle, IntPtr.Zero, "Edit", null);
}

/// <summary>
/// Nastaví text už v prázdném combo boxu, aby bylo jasné, kde je možné text zadat a hledat
/// </summary>
public static void NastavNapovedu(ComboBox Combobox, string Text)
{
IntPtr Edit = EditacniOkno(Combobox);
if (Edit != IntPtr.Zero && Text != null)
{ SendMessage(Edit, EM_SETCUEBANNER, (IntPtr)1, Text); }
}

/// <summary>
/// Text, který je v combo boxu jako napověda
/// </summary>
public static string PrectiNapovedu(ComboBox Combobox)
{
IntPtr Edit = EditacniOkno(Combobox);
if (Edit == IntPtr.Zero)
{ return null; }

var Text = new System.Text.StringBuilder(256);
// A zero result means the hint could not be read; at most 256 characters are read.
if (SendMessage(Edit, EM_GETCUEBANNER, Text, (IntPtr)Text.Capacity) != IntPtr.Zero)
{ return Text.ToString(); }
return null;
}

/// <summary>
/// Index položky, která je zvýrazněná, když je seznam combo boxu rozbalený.
///
/// Pokud uživatel šipkou prochází seznam, SelectedIndex se nemění, a tak z něj není jasné, co chce uživatel vybrat.
/// </summary>
public static int ZvyraznenyIndex(ComboBox Combobox)
{
if (Combobox == null || !Combobox.IsHandleCreated || !Combobox.DroppedDown)
{ return -1; }

var Info = new COMBOBOXINFO();
// cbSize must be set before GetComboBoxInfo or the call fails.
Info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(Info);
if (!GetComboBoxInfo(Combobox.Handle, ref Info) || Info.hwndList == IntPtr.Zero)
{ return -1; }

return SendMessage(Info.hwndList, LB_GETCURSEL, IntPtr.Zero, IntPtr.Zero).ToInt32();
}
}
}
