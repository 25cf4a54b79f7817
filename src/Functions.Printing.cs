/*
 * Helpers on the shared Functions class for printing reports and labels and for filling and
 * reading WinForms list controls. PrintDataFromBBot takes a report link and either sends its bytes
 * straight to a printer, as raw ZPL or as a PDF rendered through PdfiumViewer, or opens the link
 * with the shell; the outcome is reported in message boxes. The KeyValue combobox and
 * CheckedListBox helpers work on items of type KeyValuePair<string,string>, with Key as
 * ValueMember and Value as DisplayMember, so the Fill methods match the Find, Set and Convert
 * methods. The Fofr methods keep a TextBox, a PrinterSettings and a PrintDocument on Program.frm1:
 * FofrSetPrinter must run first to create them, FofrPrintLabel fills the text and prints, and the
 * PrintPage handler draws the text. OsobniOdberMakePdfFromIds uses PdfSharp to build a PDF with
 * one label per page in the temp folder, and OsobniOdberWriteLabelIntoPdfRectangle draws each
 * label from top to bottom.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace TalneZo
{
    public static partial class Functions
    {
        /// <summary>
        /// Returns true when the job was handed to the printer or, on the fallback path, when a
        /// process was started for the link; otherwise it returns false. The printer is PrinterName
        /// when that is non-empty, else cmb.SelectedItem. Exceptions from loading, printing and
        /// starting the process are caught. They end up in lastErrorMessage, which is shown once at
        /// the end. When IsStitkyForDravoLixOrRaldeRenCz is set, Link may also be a local file path
        /// instead of a download link.
        /// </summary>
        public static async Task<bool> PrintDataFromBBot (string Link, bool PrintLabelsAutomatically, ComboBox cmb, string PrinterName = "", bool ShowInfoDialog = false, bool ShowErrorDialog = true, bool IsStitkyForDravoLixOrRaldeRenCz = false)
        {
            bool retval = false; // pokud se nepodaří vytisknout automaticky, pak metoda vrátí false

            // A null or empty link skips all work and always shows the "no report" error box, even
            // when ShowErrorDialog is false.
            if (!string.IsNullOrEmpty(Link))
            {
                // These two collect the outcome. At most one of them is shown when the method
                // finishes.
                string lastErrorMessage = "";
                string infoMessage = "";
                // Stays false when automatic printing is off or no printer is available. The link
                // is then opened through the shell instead, so a missing printer still shows the
                // report.
                bool labelsHandled = false;
                if (PrintLabelsAutomatically)
                {
                    // A printer is usable when the combo has a selected item or PrinterName is
                    // given. This guarantees that cmb and cmb.SelectedItem are non-null whenever
                    // the printer name below falls back to the combo.
                    if ((cmb != null && cmb.Items.Count > 0 && cmb.SelectedItem != null) || !string.IsNullOrEmpty(PrinterName))
                    {
                        labelsHandled = true;
                        byte[] prijatapdf = null;
                        MemoryStream ms1 = null;
                        // The HourGlass object is disposed at the end of this block, so its scope
                        // covers the download and the whole print.
                        using (new HourGlass())
                        {
                            try
                            {
                                // For these labels the link may be a local file path, which is
                                // read from disk.
                                if (IsStitkyForDravoLixOrRaldeRenCz && File.Exists(Link))
                                {
                                    prijatapdf = File.ReadAllBytes(Link);
                                    ms1 = new MemoryStream(prijatapdf);
                                }
                                else
                                {
                                    // Also reached when the flag is set but no such file exists,
                                    // so a file path is then passed to GetLabelData like a link.
                                    prijatapdf = await Program.frm1.BBotObj.GetLabelData(Link);
                                    ms1 = new MemoryStream(prijatapdf);
                                }
                                // A new PrinterSettings is built on each call. Its name is set
                                // through PrintJobLog.SetPrinterName, and Copies is forced to 1 so
                                // each label prints once, whatever the printer default is.
                                PrinterSettings Printer = new PrinterSettings();
                                PdfiumViewer.PrintJobLog.SetPrinterName(Printer, !string.IsNullOrEmpty(PrinterName) ? PrinterName : cmb.SelectedItem.ToString());
                                Printer.Copies = 1;

                                // Printing continues only if the settings resolve to a valid
                                // printer or the PrintJobLog name check accepts the name.
                                // Otherwise an error naming the printer is recorded and retval
                                // stays false.
                                if (Printer.IsValid || PdfiumViewer.PrintJobLog.IsStandInPrinter(Printer.PrinterName))
                                {
                                    // A link that contains "zpl=1" anywhere, in any letter case,
                                    // sends the received bytes to the printer unchanged. All other
                                    // links are rendered as PDF.
                                    if (Link.IndexOf("zpl=1", StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        try
                                        {
                                            // A null or empty payload is passed with length 0, so
                                            // the array's Length is never read on null here.
                                            int prijatapdf_length = 0;
                                            if(prijatapdf != null && prijatapdf.Length > 0)
                                            {
                                                prijatapdf_length = prijatapdf.Length;
                                            }
                                            // SendBytesToPrinter reports its result as a bool. A
                                            // false result becomes an error message naming the
                                            // printer, not an exception.
                                            if(RawPrinterHelper.SendBytesToPrinter(Printer.PrinterName, prijatapdf, prijatapdf_length))
                                            {
                                                retval = true;
                                                if (ShowInfoDialog)
                                                {
                                                    infoMessage = @"ZPL sestava byla poslána na tiskárnu " + Printer.PrinterName;
                                                }
                                            }
                                            else
                                            {
                                                retval = false;
                                                lastErrorMessage = "Chyba při tisku ZPL sestavy na tiskárnu " + Printer.PrinterName;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            retval = false;
                                            lastErrorMessage = ex.Message;
                                        }
                                    }
                                    else
                                    {
                                        // The PDF is read from the memory stream, so the stream
                                        // must stay open while the document is in use. The finally
                                        // block disposes ms1 only after this using block has
                                        // ended.
                                        using (PdfiumViewer.PdfDocument document = PdfiumViewer.PdfDocument.Load(ms1))
                                        {
                                            using (PrintDocument printDocument = document.CreatePrintDocument())
                                            {
                                                printDocument.PrinterSettings = Printer;
                                                printDocument.DefaultPageSettings = Printer.DefaultPageSettings;
                                                // StandardPrintController prints without the
                                                // progress dialog that PrintDocument's default
                                                // controller shows. The page settings come from the
                                                // printer's defaults, set just above.
                                                printDocument.PrintController = new StandardPrintController();
                                                printDocument.DocumentName = "Tisk štítků";
                                                printDocument.Print();
                                                // Here success means that Print() returned without
                                                // throwing. It does not confirm the physical
                                                // printout.
                                                retval = true;
                                                if (ShowInfoDialog)
                                                {
                                                    infoMessage = @"Sestava byla poslána na tiskárnu " + Printer.PrinterName;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    retval = false;
                                    lastErrorMessage = "Nastavení tiskárny " + Printer.PrinterName + " není v pořádku. Máte vybranou správnou a funkční tiskárnu?";
                                }
                            }
                            catch (Exception ex)
                            {
                                retval = false;
                                // The message includes the link and the printer so the dialog
                                // identifies the failing job. cmb is read with ?. because it may
                                // be null when PrinterName was supplied.
                                lastErrorMessage = ex.Message + "; sestava: " + Link + "; tiskárna: " + (!string.IsNullOrEmpty(PrinterName) ? PrinterName : cmb?.SelectedItem?.ToString());
                            }
                            finally
                            {
                                // The stream is disposed in finally, not in a using, because it is
                                // created inside the branches of the try. It may still be null if
                                // loading failed.
                                ms1?.Dispose();
                            }
                        }
                    }
                }
                // Fallback path. It is reached only when automatic printing was off or no printer
                // was available, never after a failed print.
                if (!labelsHandled)
                {
                    System.Diagnostics.Process proc = null;
                    try
                    {
                        // otevírej v prohlížeči pouze http/https odkazy nebo lokální PDF soubory
                        // nespouštěj libovolné soubory (.exe, .vbs, powershell://, file://)
                        if (JeBezpecnyOdkaz(Link, true))
                        {
                            // The link is trimmed before it is started. Process.Start can return
                            // null when no new process is created, and that case is reported as
                            // false.
                            proc = System.Diagnostics.Process.Start(Link.Trim());
                        }
                        else
                        {
                            lastErrorMessage = @"odkaz na sestavu není webová adresa (http/https) ani PDF soubor, z bezpečnostních důvodů se neotevře; sestava: " + Link;
                        }
                    }
                    catch (Exception ex)
                    {
                        proc = null;
                        lastErrorMessage = ex.Message + @"; sestava: " + Link;
                    }
                    // Here true means the link was opened, not that anything was printed.
                    if (proc != null)
                    {
                        retval = true;
                    }
                    else
                    {
                        retval = false;
                    }
                }

                // An error takes precedence over the info text. With ShowErrorDialog false, the
                // error shows no box and only the false result reports it.
                if (!String.IsNullOrEmpty(lastErrorMessage))
                {
                    if(ShowErrorDialog)
                    {
                        MessageBox.Show(@"Při tisku sestavy nastala chyba: " + lastErrorMessage, @"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if(!String.IsNullOrEmpty(infoMessage))
                {
                    // infoMessage is filled only when ShowInfoDialog is true, so this box appears
                    // only when the caller asks for it.
                    MessageBox.Show(infoMessage, @"OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                retval = false;
                MessageBox.Show(@"Není k dispozici žádná sestava pro tisk.", @"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retval;
        }

        /// <summary>
        /// Returns the report id for the agenda from the main form's field and writes a Czech
        /// agenda name into ActualAgenda for use in messages. Any other DbType returns 0 and leaves
        /// ActualAgenda unchanged.
        /// </summary>
        public static int GetReportId(Db.DbType db, ref string ActualAgenda)
        {
            int reportid = 0;
            if (db == Db.DbType.Orders)
            {
                reportid = (int)Program.frm1.TxtOrdersReportId.Value;
                ActualAgenda = @"přijaté objednávky";
            }
            else if (db == Db.DbType.Invoices)
            {
                reportid = (int)Program.frm1.TxtInvoicesReportId.Value;
                ActualAgenda = @"vydané faktury";
            }
            else if (db == Db.DbType.Vydejky)
            {
                reportid = (int)Program.frm1.TxtVydejkyReportId.Value;
                // For Vydejky the name also depends on the API name text. Db.IsPrevodkyDb chooses
                // between the "převodky" and "výdejky" labels.
                if (Db.IsPrevodkyDb(db, Program.frm1.TxtBbApiName.Text))
                    ActualAgenda = @"převodky";
                else
                    ActualAgenda = @"výdejky";
            }
            return reportid;
        }

        /// <summary>
        /// Reads ticks as 100-nanosecond intervals since DateTime.MinValue and gives a DateTime of
        /// unspecified kind. Values below zero or above DateTime.MaxValue.Ticks throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime ConvertTicksToDateTime(long ticks)
        {
            return new DateTime(ticks);
        }

        /// <summary>
        /// Builds the error text for a record that another user changed in the database. The time
        /// uses the "G" format: short date plus long time in the current culture. The text tells
        /// the user to reload the row with the 'Načti z DB' button.
        /// </summary>
        public static string GetMessageIfRecordHasChanged(string user, long ticks)
        {
            DateTime dt = ConvertTicksToDateTime(ticks);
            return @"Tento záznam byl v databázi změněn uživatelem " + user + @" v čase " + dt.ToString(@"G") + @". Máte zapnutou větší bezpečnost síťového provozu, proto se změněným záznamem nelze pracovat. Prosím načtěte si záznam znovu do balíkobotu, přes tlačítko 'Načti z DB' v tomto řádku.";
        }

        /// <summary>
        /// Same text for a joined shipment. It points the user to the reload button in the main
        /// table instead of the row.
        /// </summary>
        public static string GetMessageIfAggRecordHasChanged(string user, long ticks)
        {
            DateTime dt = ConvertTicksToDateTime(ticks);
            return @"Tato spojená zásilka byl v databázi změněna uživatelem " + user + @" v čase " + dt.ToString(@"G") + @". Máte zapnutou větší bezpečnost síťového provozu, proto se změněnou zásilkou nelze pracovat. Prosím načtěte si spojené záznamy znovu do balíkobotu, přes tlačítko 'Načti z DB' v hlavní tabulce.";
        }

        /// <summary>
        /// Returns "1" for true and "0" for false, which is the encoding ConvertStringToBool reads
        /// back.
        /// </summary>
        public static string ConvertBoolToString(bool boolvar)
        {
            string retval = "";
            if (boolvar == true)
                retval = "1";
            else if (boolvar == false)
                retval = "0";
            return retval;
        }

        /// <summary>
        /// Extension method. Only "1", or "true" in any letter case, gives true. Null, empty, "0",
        /// "yes" and text with surrounding spaces give false. For example, "TRUE" gives true and
        /// "true " gives false.
        /// </summary>
        public static bool ConvertStringToBool(this string strvar)
        {
            bool retval = false;
            if (!string.IsNullOrEmpty(strvar))
            {
                if (strvar.Equals("1") || strvar.Equals("true", StringComparison.OrdinalIgnoreCase))
                    retval = true;
            }
            else
                retval = false;
            return retval;
        }

        /// <summary>
        /// Cuts str to its first maxlen characters when it is longer. Shorter, null or empty input
        /// is returned unchanged. For example, ("Praha", 3) gives "Pra", ("Praha", 10) gives
        /// "Praha", and (null, 3) gives null.
        /// </summary>
        public static string TruncateString(string str, int maxlen)
        {
            string retval = "";
            if (!string.IsNullOrEmpty(str) && str.Length > maxlen)
                retval = str.Substring(0, maxlen);
            else
                retval = str;
            return retval;
        }

        /// <summary>
        /// Funkce převádí datasource předaný do comboboxu na CLR Dictionary, přičemž klíče, které jdou do Dictionary, patří pod výstup selectedItem.
        /// Pomocí Datasource.selectedItem tak získáme vybraný &lt;Key&gt; v Dictionary
        /// </summary>
        /// <param name="cmb">Jméno Comboboxu</param>
        /// <returns>Vrací Dictionary</returns>
        public static System.Collections.Generic.Dictionary<string, string> ConvertComboboxDatasourceToDictionary(ComboBox cmb)
        {
            // Stays the result when the combo is empty. It also stays the result when the
            // conversion throws and the exception is swallowed: an item that is not
            // KeyValuePair<string,string> or two items with the same key both give an empty
            // dictionary.
            System.Collections.Generic.Dictionary<string, string> dict = new Dictionary<string, string>();
            if (cmb.Items?.Count > 0)
            {
                try
                {
                    dict = cmb.Items
                     .Cast<KeyValuePair<string, string>>()
                     .ToDictionary(x => x.Key, x => x.Value);
                }
                catch (Exception)
                {
                }
            }
            return dict;
        }

        /// <summary>
        /// Funkce převádí datový zdroj CheckedListBoxu na slovník (Dictionary) CLR.
        /// </summary>
        /// <param name="lst">CheckedListBox, jehož datový zdroj převádíme.</param>
        /// <returns>Dictionary s klíči a hodnotami z Items CheckedListBoxu.</returns>
        public static System.Collections.Generic.Dictionary<string, string> ConvertCheckedListBoxDatasourceToDictionary(CheckedListBox lst)
        {
            // Same conversion as for the combobox. Foreign item types or duplicate keys leave this
            // empty dictionary as the result.
            System.Collections.Generic.Dictionary<string, string> dict = new System.Collections.Generic.Dictionary<string, string>();
            if (lst.Items?.Count > 0)
            {
                try
                {
                    dict = lst.Items
                     .Cast<KeyValuePair<string, string>>()
                     .ToDictionary(x => x.Key, x => x.Value);
                }
                catch (Exception)
                {
                }
            }
            return dict;
        }

        /// <summary>
        /// Funkce převádí datasource na CLR Dictionary pro ComboBox nacházející se uvnitř buňky
        /// (konkrétně se jedná o buňku, jejíž CellTemplate je DataGridViewComboBoxCell).
        /// Datový zdroj kombo-boxu v buňce je vždy kolekcí KeyValuePair&lt;string,string&gt; (klíč a zobrazovaný text).
        /// Funkce tyto položky převádí na Dictionary, takže následně z dictionary pak získáte vybranou hodnotu (klíč).
        /// </summary>
        /// <param name="cmb">Buňka (DataGridViewComboBoxCell) obsahující ComboBox s datasource.</param>
        /// <returns>Dictionary s klíči a hodnotami z Items ComboBoxu v buňce.</returns>
        public static System.Collections.Generic.Dictionary<string, string> ConvertComboboxCellDatasourceToDictionary(DataGridViewComboBoxCell cmb)
        {
            // Same for a grid combo cell. A cell without items, with foreign item types or with
            // duplicate keys returns an empty dictionary.
            System.Collections.Generic.Dictionary<string, string> dict = new Dictionary<string, string>();
            if (cmb.Items?.Count > 0)
            {
                try
                {
                    dict = cmb.Items
                     .Cast<KeyValuePair<string, string>>()
                     .ToDictionary(x => x.Key, x => x.Value);
                }
                catch (Exception)
                {
                }
            }
            return dict;
        }

        /// <summary>
        /// Funkce plní standardní combobox z dict. Tato metoda může mít null jako dict parametr.
        /// Výsledně nemusí být v poli combobox obsažen nic, pokud je null parametr.
        /// </summary>
        /// <param name="cmb">Vstupní instance comboboxu.</param>
        /// <param name="dict">Datasource pro combobox (nemusí být předán a může být i null).</param>
        public static void FillComboboxFromDict(ComboBox cmb, Dictionary<string, string> dict)
        {
            // A null or empty dict leaves the combobox exactly as it was, old items and selection
            // included. Use ClearCombobox to empty it.
            if (dict != null && dict.Count() > 0)
            {
                // DataSource is cleared first because WinForms does not allow Items to be changed
                // while a DataSource is bound.
                cmb.DataSource = null;
                cmb.Items.Clear();
                // A BindingSource over the dictionary makes each item a
                // KeyValuePair<string,string>, the type the Find, Set and Convert helpers cast to.
                // SelectedValue then returns the Key, and the shown text is the Value.
                cmb.DataSource = new BindingSource(dict, null);
                cmb.DisplayMember = @"Value";
                cmb.ValueMember = @"Key";
            }
        }

        /// <summary>
        /// Unlike FillComboboxFromDict, this always clears the list first, so a null or empty dict
        /// leaves it empty. Check states from before the refill are lost.
        /// </summary>
        public static void FillCheckedListBoxFromDict(CheckedListBox lst, Dictionary<string, string> dict)
        {
            lst.DataSource = null;
            lst.Items.Clear();
            if (dict != null && dict.Count() > 0)
            {
                lst.DataSource = new BindingSource(dict, null);
                lst.DisplayMember = @"Value";
                lst.ValueMember = @"Key";
            }
        }

        /// <summary>
        /// Only sets checks and never clears them, so call it right after
        /// FillCheckedListBoxFromDict when the checked set must be exact. Keys match
        /// case-sensitively, and items that are not KeyValuePair&lt;string,string&gt; are skipped.
        /// For example, keys {"A","b"} against items A and B check only A.
        /// </summary>
        public static void SetCheckedItemsInCheckedListBox(CheckedListBox lst, List<string> keysToCheck)
        {
            if (lst.Items?.Count > 0 && keysToCheck != null && keysToCheck.Count() > 0)
            {
                for (int i = 0; i < lst.Items.Count; i++)
                {
                    var item = lst.Items[i];
                    if (item is KeyValuePair<string, string> kvp)
                    {
                        if (keysToCheck.Contains(kvp.Key))
                        {
                            lst.SetItemChecked(i, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the combo only when CompanyName has an entry in ListOfTypes; otherwise the combo
        /// keeps its content. The first entry, "empty_type", is the default type. Every type after
        /// it shows "key: value", so {"FAK":"Faktura"} becomes "FAK: Faktura". The indexer
        /// overwrites, so a type whose key is "empty_type" would replace the first entry's text.
        /// </summary>
        public static void FillComboboxFromFlexiBeeIssuedInvoicesTypes(ComboBox cmb, Dictionary<string, Dictionary<string, string>> ListOfTypes, string CompanyName)
        {
            if (ListOfTypes != null && ListOfTypes.Count() > 0 && !string.IsNullOrEmpty(CompanyName) && ListOfTypes.ContainsKey(CompanyName))
            {
                Dictionary<string, string> dict = new Dictionary<string, string>() { { @"empty_type", @"Výchozí typ podle Flexi" } };
                Dictionary<string, string> DictTypes = ListOfTypes[CompanyName];
                if (DictTypes != null && DictTypes.Count() > 0)
                {
                    foreach (KeyValuePair<string, string> pair in DictTypes)
                    {
                        dict[pair.Key] = pair.Key + @": " + pair.Value;
                    }
                }

                cmb.DataSource = null;
                cmb.Items.Clear();
                cmb.DataSource = new BindingSource(dict, null);
                cmb.DisplayMember = @"Value";
                cmb.ValueMember = @"Key";
            }
        }

        /// <summary>
        /// Same pattern for the company's saved filters. "empty_filter" means no filter. Each
        /// filter shows its nazev and obsahFiltru joined by ": ", while its dictionary key becomes
        /// the value. A company that is not in the list leaves the combo unchanged.
        /// </summary>
        public static void FillComboboxFromFlexiBeeListOfFilters(ComboBox cmb, Dictionary<string, Dictionary<string, FlexiBeeFilterItem>> ListOfFilters, string CompanyName)
        {
            if (ListOfFilters != null && ListOfFilters.Count() > 0 && !string.IsNullOrEmpty(CompanyName) && ListOfFilters.ContainsKey(CompanyName))
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict[@"empty_filter"] = @"Žádný filtr";
                Dictionary<string, FlexiBeeFilterItem> DictFilters = ListOfFilters[CompanyName];
                if (DictFilters != null && DictFilters.Count() > 0)
                {
                    foreach (KeyValuePair<string, FlexiBeeFilterItem> pair in DictFilters)
                    {
                        dict[pair.Key] = pair.Value.nazev + @": " + pair.Value.obsahFiltru;
                    }
                }

                cmb.DataSource = null;
                cmb.Items.Clear();
                cmb.DataSource = new BindingSource(dict, null);
                cmb.DisplayMember = @"Value";
                cmb.ValueMember = @"Key";
            }
        }

        /// <summary>
        /// Unbinds before clearing, for the same reason as the Fill methods. Use this to empty a
        /// combo, since FillComboboxFromDict leaves it unchanged on empty input.
        /// </summary>
        public static void ClearCombobox(ComboBox cmb)
        {
            cmb.DataSource = null;
            cmb.Items.Clear();
        }

        /// <summary>
        /// For combos with plain items. It compares each item's ToString() with value, ignoring
        /// case under the invariant culture, and returns the first matching index. It returns -1
        /// for a null combo, no items, an empty value or no match.
        /// </summary>
        public static int FindTextValueInSimpleCombobox(ComboBox cmb, string value)
        {
            int valueIndex = -1;
            if (cmb != null && cmb.Items?.Count > 0 && !string.IsNullOrEmpty(value))
            {
                for (int i = 0; i < cmb.Items.Count; i++)
                {
                    if (cmb.Items[i].ToString().Equals(value, StringComparison.InvariantCultureIgnoreCase))
                    {
                        valueIndex = i;
                        break;
                    }
                }
            }
            return valueIndex;
        }

        /// <summary>
        /// Searches by shown text, the pair's Value, ignoring case, and returns the first index or
        /// -1. If the combo holds other item types, the Cast throws InvalidCastException, and
        /// nothing here catches it.
        /// </summary>
        public static int FindTextValueInKeyValueCombobox(ComboBox cmb, string value)
        {
            int valueIndex = -1;
            if (cmb != null && cmb.Items?.Count > 0 && !string.IsNullOrEmpty(value))
            {
                List<KeyValuePair<string, string>> items = cmb.Items.Cast<KeyValuePair<string, string>>().ToList();
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Value.Equals(value, StringComparison.InvariantCultureIgnoreCase))
                    {
                        valueIndex = i;
                        break;
                    }
                }
            }
            return valueIndex;
        }

        /// <summary>
        /// Same as the Value search but on the Key, the ValueMember. For example, items
        /// {("cz","Česko")} with value "CZ" give 0.
        /// </summary>
        public static int FindTextKeyInKeyValueCombobox(ComboBox cmb, string value)
        {
            int valueIndex = -1;
            if (cmb != null && cmb.Items?.Count > 0 && !string.IsNullOrEmpty(value))
            {
                List<KeyValuePair<string, string>> items = cmb.Items.Cast<KeyValuePair<string, string>>().ToList();
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Key.Equals(value, StringComparison.InvariantCultureIgnoreCase))
                    {
                        valueIndex = i;
                        break;
                    }
                }
            }
            return valueIndex;
        }

        /// <summary>
        /// Selects the item whose Key equals value, ignoring case, and returns true only in that
        /// case. When value is empty or not found, SetFirstValue selects index 0; otherwise the
        /// selection is cleared with -1, and either way the result is false. An empty combo is left
        /// untouched. Example: keys "A" and "B", value "c", SetFirstValue true gives index 0 and
        /// false.
        /// </summary>
        public static bool SetValueInCombobox(ComboBox cmb, string value, bool SetFirstValue = true)
        {
            bool res = false;
            if (cmb?.Items?.Count > 0)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (cmb.Items.Cast<KeyValuePair<string, string>>().Any(i => i.Key.Equals(value, StringComparison.OrdinalIgnoreCase)))
                    {
                        // The existence check ignores case, but SelectedValue receives value
                        // exactly as it was passed.
                        cmb.SelectedValue = value;
                        res = true;
                    }
                    else if (SetFirstValue) //nastavit první v pořadí
                    {
                        cmb.SelectedIndex = 0;
                    }
                    else
                    {
                        cmb.SelectedIndex = -1;
                    }
                }
                else if (SetFirstValue) //nastavit první v pořadí
                {
                    cmb.SelectedIndex = 0;
                }
                else
                {
                    cmb.SelectedIndex = -1;
                }
            }
            return res;
        }

        //======================================================================
        #region zadejNaFofr (samotny tisk se nedela, jen se vytvori a naplni komponenta pro tisk)
        public static void FofrPrintLabel(int RowId, string ShipperInLabel)
        {
            try
            {
                // The text is built from lines: the shipper header, then document number, company,
                // name, street, city, ZIP, cash on delivery and variable symbol. The record is
                // looked up again for each field.
                Program.frm1.FofrDummyLabel.Text = @"ZDE NALEP " + 
                    ShipperInLabel.ToUpper() + 
                    @" ŠTÍTEK" + 
                    Environment.NewLine + Environment.NewLine + @"Číslo dokladu: " + 
                    Program.frm1.ListOfRecords[Program.frm1.dataGridTable["order_id", RowId].Value.ToString()].PohodaNumber + 
                    Environment.NewLine + @"Firma: " + 
                    Program.frm1.ListOfRecords[Program.frm1.dataGridTable["order_id", RowId].Value.ToString()].AddressFirm + 
                    Environment.NewLine + @"Jméno: " + 
                    Program.frm1.ListOfRecords[Program.frm1.dataGridTable["order_id", RowId].Value.ToString()].AddressName + 
                    Environment.NewLine + @"Ulice: " + 
                    Program.frm1.ListOfRecords[Program.frm1.dataGridTable["order_id", RowId].Value.ToString()].AddressStreet + 
                    Environment.NewLine + @"Město: " + 
                    Program.frm1.ListOfRecords[Program.frm1.dataGridTable["order_id", RowId].Value.ToString()].AddressCity + 
                    Environment.NewLine + @"PSČ: " + 
                    Program.frm1.ListOfRecords[Program.frm1.dataGridTable["order_id", RowId].Value.ToString()].AddressZip + 
                    Environment.NewLine + @"Dobírka: " + 
                    Program.frm1.ListOfRecords[Program.frm1.dataGridTable["order_id", RowId].Value.ToString()].CodPrice.ToString() + 
                    Environment.NewLine + @"VS: " + 
                    Program.frm1.ListOfRecords[Program.frm1.dataGridTable["order_id", RowId].Value.ToString()].VarSymb;

                // With invalid printer settings the text is still set, but nothing is printed and
                // no error is raised.
                if (Program.frm1.FofrPrinterSettings.IsValid)
                {
                    Program.frm1.FofrDocument.Print();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// PrintPage handler that FofrSetPrinter attaches. It draws the dummy label's text
        /// vertically. The text is measured as horizontal, so width and height swap for the
        /// vertical rectangle, each gets 10 added, and the rectangle is placed at (10,10). For
        /// example, a measured size of 200 × 80 gives a rectangle 90 wide and 210 high.
        /// </summary>
        public static void FofrPrintDocumentOnPrintPage(object sender, PrintPageEventArgs e)
        {
            StringFormat sf = new StringFormat(StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical);
            SizeF size = e.Graphics.MeasureString(Program.frm1.FofrDummyLabel.Text, Program.frm1.FofrDummyLabel.Font);
            RectangleF textRectangle = new RectangleF();
            textRectangle.Height = size.Width + 10;
            textRectangle.Width = size.Height + 10;
            textRectangle.X = 10;
            textRectangle.Y = 10;
            e.Graphics.DrawString(Program.frm1.FofrDummyLabel.Text, Program.frm1.FofrDummyLabel.Font, Brushes.Black, textRectangle, sf);
        }

        /// <summary>
        /// Builds new Fofr printing objects on the main form and replaces any earlier ones, so each
        /// new document gets the PrintPage handler exactly once. The paper is a custom size of 197
        /// × 346 hundredths of an inch, about 1.97 × 3.46 in, with zero margins. Exceptions are
        /// rethrown with only their message.
        /// </summary>
        public static void FofrSetPrinter(string PrinterName, string ShipperName)
        {
            try
            {
                Program.frm1.FofrDummyLabel = new TextBox();
                Program.frm1.FofrPrinterSettings = new PrinterSettings();
                Program.frm1.FofrPrinterSettings.PrinterName = PrinterName;
                Program.frm1.FofrPrinterSettings.Copies = 1;
                PaperSize pkSize = new PaperSize(@"Vlastní", 197, 346);

                Program.frm1.FofrDocument = new PrintDocument();
                Program.frm1.FofrDocument.PrinterSettings = Program.frm1.FofrPrinterSettings;
                Program.frm1.FofrDocument.DefaultPageSettings.PaperSize = pkSize;
                // RawKind 0 is PaperKind.Custom, which marks the paper as a custom size.
                Program.frm1.FofrDocument.DefaultPageSettings.PaperSize.RawKind = 0;
                Program.frm1.FofrDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                Program.frm1.FofrDocument.DefaultPageSettings.Landscape = false;

                // The same paper size and margins are also applied to the printer settings'
                // default page settings, so both objects agree.
                Program.frm1.FofrDocument.PrinterSettings.DefaultPageSettings.PaperSize.RawKind = 0;
                Program.frm1.FofrDocument.PrinterSettings.DefaultPageSettings.PaperSize = pkSize;
                Program.frm1.FofrDocument.PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                Program.frm1.FofrDocument.PrintController = new StandardPrintController();
                Program.frm1.FofrDocument.DocumentName = ShipperName + @" štítky";
                Program.frm1.FofrDocument.PrintPage += FofrPrintDocumentOnPrintPage;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion
        //======================================================================

        #region Osobní odběr - tisk do PDF
        public static string OsobniOdberMakePdfFromIds(List<Record> Records, string ShipperInLabel, bool IsRozvoz, bool IsDaldeza)
        {
            string pdfFile = "";
            try
            {
                if (Records != null && Records.Count() > 0)
                {
                    // These PdfSharp settings are static and shared by the whole process. The
                    // resolver is installed only when none is set yet.
                    GlobalFontSettings.UseWindowsFontsUnderWindows = true;
                    // Elsewhere (Mono on Linux) the fonts are looked up among the installed TTF files.
                    if (GlobalFontSettings.FontResolver == null && Environment.OSVersion.Platform != PlatformID.Win32NT)
                        GlobalFontSettings.FontResolver = new PdfFontResolver();
                    // Each page is 4.9 × 3.5 inches (352.8 × 252 points) in landscape, rotated by
                    // 270 degrees. Every page added later repeats the same values.
                    PdfDocument document = new PdfDocument();   //dokument sestava
                    PdfPage page = new PdfPage()                //nova stranka
                    {
                        Orientation = PdfSharp.PageOrientation.Landscape,
                        Rotate = 270 //pro tisk ve svisle poloze
                    };

                    page.Width = XUnit.FromInch(4.9);
                    page.Height = XUnit.FromInch(3.5);
                    document.AddPage(page);
                    XGraphics gfx = XGraphics.FromPdfPage(page);

                    // rect is computed once from the first page and reused on every page, which
                    // works because all pages get the same size.
                    int padding = 15;
                    double width = page.Width.Point - padding;
                    double height = page.Height.Point - padding;
                    XRect rect = new XRect(padding, padding, width, height);
                    XImage logo = null;

                    // Example with IsDaldeza: records with 3 and 1 packages give three pages for
                    // the first record and one for the second, four in all. A page is added only
                    // when another label follows, so there is no empty last page. A record with 0
                    // packages leaves its page blank.
                    for (int i = 0; i < Records.Count(); i++)
                    {
                        //Pokud se jedná o daldeza - je potřeba pro každý balík vykreslit zvlášť
                        if (IsDaldeza)
                        {
                            for (int j = 0; j < Records[i].PackagesCount; j++)
                            {
                                // j selects which ListOfPackages entry is printed, so
                                // ListOfPackages must hold at least PackagesCount entries.
                                OsobniOdberWriteLabelIntoPdfRectangle(gfx, rect, Records[i], ShipperInLabel, logo, IsRozvoz, j, IsDaldeza);
                                if ((j + 1) < Records[i].PackagesCount)
                                {
                                    //pridam novou stranku do PDF pro tisk dalsiho daldeza stitku pro cislo tisku j
                                    page = new PdfPage()    //nova stranka
                                    {
                                        Orientation = PdfSharp.PageOrientation.Landscape,
                                        Rotate = 270, //pro tisk ve svisle poloze
                                        Width = XUnit.FromInch(4.9),
                                        Height = XUnit.FromInch(3.5)
                                    };
                                    document.AddPage(page);
                                    gfx = XGraphics.FromPdfPage(page);
                                }
                            }
                        }
                        else
                        {
                            // Without IsDaldeza, each record gets one label with package index 0.
                            OsobniOdberWriteLabelIntoPdfRectangle(gfx, rect, Records[i], ShipperInLabel, logo, IsRozvoz, 0, IsDaldeza);
                        }


                        if ((i + 1) < Records.Count()) //pokud se nejedna o posledni kolo v poctu, co je k dispozici k tisku, tak pro dalsi pouzijeme novou stranku sestavy
                        {
                            page = new PdfPage()    //nova stranka
                            {
                                Orientation = PdfSharp.PageOrientation.Landscape,
                                Rotate = 270, //pro tisk ve svisle poloze
                                Width = XUnit.FromInch(4.9),
                                Height = XUnit.FromInch(3.5)
                            };
                            document.AddPage(page);
                            gfx = XGraphics.FromPdfPage(page);
                        }
                    }

                    // A GUID file name keeps files from different runs apart in the shared temp
                    // folder.
                    string pdfFileName = Guid.NewGuid().ToString() + @".pdf";
                    string newFile = System.IO.Path.GetTempPath() + pdfFileName;
                    document.Save(newFile);
                    document.Close();
                    pdfFile = newFile;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return pdfFile;
        }

        /// <summary>
        /// Draws one label at the top left of rect and moves a cursor y down by the font's line
        /// height after each line. IsRozvoz and IsDaldeza choose the header. Optional lines
        /// (customer, order number, company) are skipped when empty, so the lines after them move
        /// up. With IsDaldeza, the package counter, the package's carrier_id and its barcode image
        /// follow the text.
        /// </summary>
        private static void OsobniOdberWriteLabelIntoPdfRectangle(XGraphics gfx, XRect rect, Record rec, string ShipperName, XImage logo, bool IsRozvoz, int packageNumber, bool IsDaldeza)
        {
            if(rec != null)
            {
                XFont normalTextFont = new XFont(@"Times New Roman", 12, XFontStyleEx.Regular);
                XFont normalBoldTextFont = new XFont(@"Times New Roman", 12, XFontStyleEx.Bold);
                XFont headerFont = new XFont(@"Times New Roman", 13, XFontStyleEx.Bold);
                XFont rozvozHeaderFont = new XFont(@"Times New Roman", 18, XFontStyleEx.Bold);
                XBrush brush = XBrushes.Black;
                XSize normalTextSize = gfx.MeasureString(rec.PohodaNumber, normalTextFont);
                XSize normalBoldTextSize = gfx.MeasureString(rec.PohodaNumber, normalBoldTextFont);
                XSize headerFontSize = gfx.MeasureString(ShipperName, headerFont);

                // Text starts 10 points inside rect. With the caller's padding of 15, that is 25
                // points from the page corner.
                double x = rect.Left + 10;
                double y = rect.Top + 10;

                // GetHeight gives each font's line spacing, which is what y advances by.
                double normalFontHeight = normalTextFont.GetHeight();
                double normalBoldFontHeight = normalBoldTextFont.GetHeight();
                double headerFontHeight = headerFont.GetHeight();
                double rozvozHeaderFontHeight = rozvozHeaderFont.GetHeight();

                string AddressFirma = rec.AddressFirm;
                string AddressJmeno = rec.AddressName;

                // Delivery labels show the shipper together with the city in the header, followed
                // by a full address line.
                if (IsRozvoz)
                {
                    // With IsDaldeza, a fixed company line goes above the shipper line, separated
                    // by one normal line of space.
                    if(IsDaldeza)
                    {
                        gfx.DrawString(@"DALDEZA s.r.o.", headerFont, brush, x, y);
                        y += headerFontHeight;
                        y += normalFontHeight;
                        gfx.DrawString(ShipperName.ToUpper() + @" - " + rec.AddressCity, headerFont, brush, x, y);
                        y += normalFontHeight;
                    }
                    else
                    {
                        gfx.DrawString(ShipperName.ToUpper() + @" - " + rec.AddressCity, headerFont, brush, x, y);
                        y += headerFontHeight;
                        y += headerFontHeight;
                    }
                    

                    gfx.DrawString(@"Adresa: " + rec.AddressStreet + @", " + rec.AddressZip + @" " + rec.AddressCity + @" (" + rec.AddressCountry + @")", normalBoldTextFont, brush, x, y);
                    y += normalBoldFontHeight;

                    if(!string.IsNullOrEmpty(AddressJmeno))
                    {
                        gfx.DrawString(@"Zákazník: " + rec.AddressName, normalBoldTextFont, brush, x, y);
                        y += normalBoldFontHeight;
                    }
                }
                else
                {
                    gfx.DrawString(ShipperName.ToUpper(), headerFont, brush, x, y);
                    y += headerFontHeight;
                    y += headerFontHeight;
                    // Pickup labels show only the shipper header and the customer name, without an
                    // address.
                    if (!string.IsNullOrEmpty(AddressJmeno))
                    {
                        gfx.DrawString(@"Zákazník: " + rec.AddressName, normalBoldTextFont, brush, x, y);
                        y += normalBoldFontHeight;
                    }
                }

                if (!string.IsNullOrEmpty(rec.NumberOrder))
                {
                    gfx.DrawString(@"Číslo objednávky: " + rec.NumberOrder, normalBoldTextFont, brush, x, y);
                    y += normalBoldFontHeight;
                }

                // The document number is printed only when it differs from the order number, so
                // the same number is not shown twice. The comparison is ordinal string equality,
                // so a null order number with a set document number still prints it.
                if(rec.PohodaNumber != rec.NumberOrder)
                {
                    gfx.DrawString(@"Číslo dokladu: " + rec.PohodaNumber, normalTextFont, brush, x, y);
                    y += normalFontHeight;
                }

                if(!string.IsNullOrEmpty(AddressFirma))
                {
                    gfx.DrawString(@"Firma: " + rec.AddressFirm, normalBoldTextFont, brush, x, y);
                    y += normalBoldFontHeight;
                }

                // Phone, date, cash on delivery and value lines are always printed, even when
                // their fields are empty.
                gfx.DrawString(@"Telefon: " + rec.AddressPhone, normalTextFont, brush, x, y);
                y += normalFontHeight;

                gfx.DrawString(@"Datum: " + rec.DateCreated.ToShortDateString(), normalTextFont, brush, x, y);
                y += normalFontHeight;

                // Amounts print as the number, then ",-", then the text from ConvertCurrency. For
                // example, 250 gives "Dobírka: 250,- " followed by that currency text.
                gfx.DrawString(@"Dobírka: " + rec.CodPrice.ToString() + @",- " + Functions.ConvertCurrency(rec.Currency), normalBoldTextFont, brush, x, y);
                y += normalFontHeight;

                gfx.DrawString(@"Hodnota zásilky: " + rec.Options.Price.ToString() + @",- " + Functions.ConvertCurrency(rec.Currency), normalTextFont, brush, x, y);
                y += normalFontHeight;

                if (IsDaldeza)
                {
                    // packageNumber is zero-based, so with PackagesCount 3 the first package shows
                    // as "1/3".
                    gfx.DrawString(@"Počet balíků: " + (packageNumber + 1).ToString() + @"/" + rec.PackagesCount.ToString(), normalBoldTextFont, brush, x, y);
                    y += normalFontHeight;

                    gfx.DrawString(@"Číslo zásilky: " + rec.ListOfPackages[packageNumber].carrier_id, normalTextFont, brush, x, y);
                    y += normalFontHeight;

                    // The barcode is rendered as a System.Drawing image, saved as PNG into a
                    // memory stream and loaded from that stream into an XImage so PdfSharp can
                    // draw it. For example, 300 pixels at 96 DPI become 225 points wide.
                    Image bitmap = MakeBarCode(rec.ListOfPackages[packageNumber].carrier_id, 2, true);
                    MemoryStream ms = new MemoryStream();
                    bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    XImage xbitmap = XImage.FromStream(ms);
                    gfx.DrawImage(xbitmap, x, y, xbitmap.PixelWidth * 72.0 / bitmap.HorizontalResolution, xbitmap.PixelHeight * 72.0 / bitmap.VerticalResolution); // size by the bitmap's DPI, which a PNG saved under Mono does not carry
                }

                // When a logo is passed, it is drawn at the cursor and y advances by the large
                // header font's height.
                if (logo != null)
                {
                    gfx.DrawImage(logo, x, y);
                    y += rozvozHeaderFontHeight;
                }
            }
        }
        #endregion
    }
}
