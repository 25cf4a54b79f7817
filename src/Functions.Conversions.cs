/*
 * Static helpers used across the program: account-name checks that pick per-account rules, parsing
 * and formatting of numbers, dates, ports and command-line arguments, rewriting of tracking
 * entries inside free-text document notes, WinForms helpers for dialogs, tabs, option controls and
 * grid cells, and lookups that map records and serial numbers to grid rows or stored items. Some
 * methods read or change the main form through Program.frm1 (its API name box, dataGridTable and
 * LoadHistory), so they must run on the UI thread while that form exists. Grid lookups match rows
 * by the order_id column against a record's StringId. String helpers return "" rather than null
 * for missing input, and numeric parsers return 0 on failure.
 */
using CsvHelper;
using MailKit;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using Path = System.IO.Path;

namespace TalneZo
{ 
    public static partial class Functions
    {

        /// <summary>
        /// Returns true when the trimmed name equals either of two fixed account names, ignoring
        /// case; the second name is the first with a trailing "t". Null, empty or whitespace-only
        /// input gives false, and surrounding spaces do not prevent a match.
        /// </summary>
        public static bool IsPritaVioCz(string APIuser)
        {
            bool res = false;

            // Trimming runs before the second emptiness check, so whitespace-only input becomes
            // empty and falls through to false.
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("pritaviocz", StringComparison.OrdinalIgnoreCase) 
                    || APIuser.Equals("pritavioczt", StringComparison.OrdinalIgnoreCase))
                {
                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// Same trim-and-compare pattern as IsPritaVioCz, with a different pair of names.
        /// </summary>
        public static bool IsSoltelorCz(string APIuser)
        {
            bool res = false;

            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("soltelorcz", StringComparison.OrdinalIgnoreCase) 
                    || APIuser.Equals("soltelorczt", StringComparison.OrdinalIgnoreCase))
                {
                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// Same trim-and-compare pattern as IsPritaVioCz, with a different pair of names.
        /// </summary>
        public static bool IsDorsavik(string APIuser)
        {
            bool res = false;

            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();

            if (!string.IsNullOrEmpty(APIuser))
            {
                if (APIuser.Equals("dorsavikcz", StringComparison.OrdinalIgnoreCase) 
                    || APIuser.Equals("dorsavikczt", StringComparison.OrdinalIgnoreCase))
                {
                    res = true;
                }
            }

            return res;
        }


        public static string GetMServerPort(string url)
        {
            string res = "";

            if (!string.IsNullOrEmpty(url))
            {
                Match m = Regex.Match(url, @":(\d+)");

                if (m.Success)
                {
                    res = m.Groups[1].Value;
                }
            }

            return res;
        }

        /// <summary>
        /// Replaces the "Tracking number: " and "URL: " lines of a note with the given values, each
        /// written as its own line ending in Environment.NewLine. Example: for Text "Note", line
        /// break, "Tracking number: 123", line break, where GetStringBetween yields 123, with
        /// CarrierNr "456" and TrackUrl null, the old line is removed, TrimEnd leaves "Note", and
        /// the result is "Note", line break, "Tracking number: 456", line break.
        /// </summary>
        public static string OblerixUpdateDokladSTextWithPackageData(string Text, string CarrierNr, string TrackUrl)
        {
            if (Text == null) Text = "";

            // poslznak holds the last character of the incoming text, taken before old entries are
            // removed and before trimming.
            string poslznak = "";

            if (Text.Length > 0) poslznak = Text.Substring(Text.Length - 1);

            string enter = System.Environment.NewLine;

            string res = Functions.GetStringBetween(Text, "Tracking number: ", enter, false);

            //odstranit jiz naplnene hodnoty ocekavaneho doruceni
            if (!string.IsNullOrEmpty(res))
            {
                // Removes every occurrence of the exact marker, old value and line break.
                // Regex.Escape makes the value literal, so dots or plus signs in a number or URL
                // are not read as pattern syntax. An old entry that is not followed by a line
                // break is not removed.
                Text = Regex.Replace(Text, Regex.Escape("Tracking number: " + res + enter), "", RegexOptions.IgnoreCase);
            }

            res = Functions.GetStringBetween(Text, "URL: ", enter, false);

            //odstranit jiz naplnene hodnoty ocekavaneho doruceni
            if (!string.IsNullOrEmpty(res))
            {
                Text = Regex.Replace(Text, Regex.Escape("URL: " + res + enter), "", RegexOptions.IgnoreCase);
            }

            // Trimming drops the whitespace left where lines were removed, so no blank lines
            // precede the new block.
            Text = Text.TrimEnd();

            string tmpT = "";

            if (!string.IsNullOrEmpty(CarrierNr))
            {
                tmpT = tmpT + "Tracking number: " + CarrierNr + enter;
            }

            if (!string.IsNullOrEmpty(TrackUrl))
            {
                tmpT = tmpT + "URL: " + TrackUrl + enter;
            }

            // The separator is only considered when there is something to append. With both values
            // empty, the old text comes back with its old entries removed and trailing whitespace
            // trimmed.
            if (!string.IsNullOrEmpty(tmpT))
            {
                if (Text.Length > 0 && poslznak != System.Environment.NewLine) Text = Text + System.Environment.NewLine;
            }

            Text = Text + tmpT;

            return Text;
        }

        /// <summary>
        /// Rewrites package tracking data inside a note in one of two formats. The format is chosen
        /// by the API name currently typed in Program.frm1.TxtBbApiName, so the method needs the
        /// main form. Old values are read with GetStringBetween, removed, and replaced by new ones.
        /// A date equal to DateTime.MinValue means no date and is not written. ToShortDateString
        /// makes the date text follow the current culture.
        /// </summary>
        public static string UpdateTextWithPackageData(string Text, 
            string CarrierNr, 
            string TrackUrl, string Status, 
            DateTime DateStatus, DateTime DateDelivered)
        {
            if (Text == null) Text = "";

            string tmpT = "";
            string poslznak = "";

            // In this format only Status and DateDelivered are written, as "Stav: ...; " and
            // "Datum doručení: ...; " entries placed before the rest of the note.
            if (IsOblerixcz(Program.frm1.TxtBbApiName.Text))
            {
                //Status

                string res = Functions.GetStringBetween(Text, "Stav: ", "; ", false);

                //odstranit jiz naplnene hodnoty ocekavaneho doruceni
                if (!string.IsNullOrEmpty(res))
                {
                    // Removal needs the exact marker, value and "; " sequence, including the
                    // trailing space. The value is escaped so it is matched literally.
                    Text = Regex.Replace(Text, Regex.Escape("Stav: " + res + "; "), "", RegexOptions.IgnoreCase);
                }
                //Datum doruceni

                res = Functions.GetStringBetween(Text, "Datum doručení: ", "; ", false);

                //odstranit jiz naplnene hodnoty ocekavaneho doruceni
                if (!string.IsNullOrEmpty(res))
                {
                    Text = Regex.Replace(Text, Regex.Escape("Datum doručení: " + res + "; "), "", RegexOptions.IgnoreCase);
                }


                if (!string.IsNullOrEmpty(Status))
                {
                    //stav
                    tmpT = tmpT + "Stav: " + Status + "; ";
                }
                if (DateDelivered > DateTime.MinValue)
                {
                    //vypocet doruceni
                    tmpT = tmpT + "Datum doručení: " + DateDelivered.ToShortDateString() + "; ";
                }

                // Prepending keeps the status entries at the start of the note, whatever text
                // follows.
                Text = tmpT + Text;
            }
            else
            {
                // In this format entries are "key:value;" pairs appended at the end of the note.
                // poslznak is the last character of the note before the old pairs are removed.
                if (Text.Length > 0) poslznak = Text.Substring(Text.Length - 1);

                string res = Functions.GetStringBetween(Text, "balik:", ";", false);

                //odstranit jiz naplnene hodnoty ocekavaneho doruceni
                if (!string.IsNullOrEmpty(res))
                {
                    // A pair is only removed when it is closed by ";". Regex.Replace removes every
                    // identical occurrence, not just the first.
                    Text = Regex.Replace(Text, Regex.Escape("balik:" + res + ";"), "", RegexOptions.IgnoreCase);
                }

                res = Functions.GetStringBetween(Text, "odkaz:", ";", false);

                //odstranit jiz naplnene hodnoty ocekavaneho doruceni
                if (!string.IsNullOrEmpty(res))
                {
                    Text = Regex.Replace(Text, Regex.Escape("odkaz:" + res + ";"), "", RegexOptions.IgnoreCase);
                }

                res = Functions.GetStringBetween(Text, "stav:", ";", false);

                //odstranit jiz naplnene hodnoty ocekavaneho doruceni
                if (!string.IsNullOrEmpty(res))
                {
                    Text = Regex.Replace(Text, Regex.Escape("stav:" + res + ";"), "", RegexOptions.IgnoreCase);
                }

                res = Functions.GetStringBetween(Text, "datum_stavu:", ";", false);

                //odstranit jiz naplnene hodnoty ocekavaneho doruceni
                if (!string.IsNullOrEmpty(res))
                {
                    Text = Regex.Replace(Text, Regex.Escape("datum_stavu:" + res + ";"), "", RegexOptions.IgnoreCase);
                }

                res = Functions.GetStringBetween(Text, "datum_doruceni:", ";", false);

                //odstranit jiz naplnene hodnoty ocekavaneho doruceni
                if (!string.IsNullOrEmpty(res))
                {
                    Text = Regex.Replace(Text, Regex.Escape("datum_doruceni:" + res + ";"), "", RegexOptions.IgnoreCase);
                }


                // New pairs are written in a fixed order: stav, datum_stavu, datum_doruceni,
                // balik, odkaz. Example: Text "pozn;balik:1;", Status "ok", CarrierNr "2", both
                // dates MinValue and TrackUrl null; the old balik pair is removed, leaving
                // "pozn;", and the result is "pozn;stav:ok;balik:2;".
                if (!string.IsNullOrEmpty(Status))
                {
                    //stav
                    tmpT = tmpT + "stav:" + Status + ";";
                }
                if (DateStatus > DateTime.MinValue)
                {
                    //datum stavu
                    tmpT = tmpT + "datum_stavu:" + DateStatus.ToShortDateString() + ";";
                }
                if (DateDelivered > DateTime.MinValue)
                {
                    //vypocet doruceni
                    tmpT = tmpT + "datum_doruceni:" + DateDelivered.ToShortDateString() + ";";
                }
                if (!string.IsNullOrEmpty(CarrierNr))
                {
                    tmpT = tmpT + "balik:" + CarrierNr + ";";
                }
                if (!string.IsNullOrEmpty(TrackUrl))
                {
                    // A tracking URL that starts with the fixed prefix tested here, in any casing,
                    // is left out of the note.
                    if (!TrackUrl.StartsWith("http://www.google.cz", StringComparison.OrdinalIgnoreCase)) tmpT = tmpT + "odkaz:" + TrackUrl + ";";
                }

                // The check uses the last character of the incoming note. A ";" is added when that
                // character was something else, even if no new pairs follow.
                if (Text.Length > 0 && poslznak != ";") Text = Text + ";";
                Text = Text + tmpT;
            }
            return Text;
        }

        /// <summary>
        /// Returns true only when the company names match, ignoring case under the invariant
        /// culture, and the port is found in PortInDB decoded as UTF-8. The pattern needs
        /// "m_nPort", then any characters on the same line, then PortToFound, then a word boundary
        /// or non-digits. PortToFound is inserted unescaped, so it is read as pattern text.
        /// Example: in "m_nPort=5000;" the port "5000" matches, but "500" does not, because a digit
        /// follows it.
        /// </summary>
        public static bool IsFoundFirmaAndPort(string FirmaToFound, string PortToFound, string FirmaInDB, byte[] PortInDB)
        {
            bool res = false;

            if (!string.IsNullOrEmpty(FirmaToFound)
                && !string.IsNullOrEmpty(PortToFound)
                && !string.IsNullOrEmpty(FirmaInDB)
                && PortInDB != null && PortInDB.Count() > 0)
            {
                Match m = Regex.Match(System.Text.Encoding.UTF8.GetString(PortInDB), @"m_nPort(.*)" + PortToFound + @"(\b|[^\d]+)", RegexOptions.IgnoreCase);

                if (FirmaToFound.Equals(FirmaInDB, StringComparison.InvariantCultureIgnoreCase) && m.Success)
                {
                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// Parses the text with the current culture and returns only the date part as "yyyy-MM-dd".
        /// Null, empty or unparsable input gives "".
        /// </summary>
        public static string ConvertLongDateTimeToShortDate(string longDateTime)
        {
            string res = "";
            DateTime dt;

            if (!string.IsNullOrEmpty(longDateTime))
            {
                if (DateTime.TryParse(longDateTime, out dt))
                {
                    res = dt.ToString("yyyy-MM-dd");
                }
            }
            return res;
        }

        /// <summary>
        /// Parses with cs-CZ number rules, where the comma is the decimal separator, so "12,5"
        /// gives 12.5. On failure TryParse leaves 0, and 0 is returned. NumberStyles.Any also
        /// accepts signs, currency symbols and group separators.
        /// </summary>
        public static float ConvertStringWithCommaToFloat(string str)
        {
            float res = 0;
            CultureInfo CurEN = new CultureInfo("cs-CZ");
            float.TryParse(str, NumberStyles.Any, CurEN.NumberFormat, out res);
            return res;
        }


        /// <summary>
        /// Extension method that parses with en-US rules, so "12.5" gives 12.5. Because
        /// NumberStyles.Any allows group separators, "1,500" gives 1500 rather than 1.5. Null or
        /// unparsable input returns 0.
        /// </summary>
        public static float ConvertStringWithDotToFloat(this string str)
        {
            float res = 0;
            CultureInfo CurEN = new CultureInfo("en-US");
            float.TryParse(str, NumberStyles.Any, CurEN.NumberFormat, out res);
            return res;
        }

        /// <summary>
        /// Formats with "." as the decimal separator, no grouping and NrDecimalDigits decimals,
        /// whatever the current culture. The N format rounds, so 1234.567f with the default of 2
        /// gives "1234.57".
        /// </summary>
        public static string ConvertFloatToString(float number, int NrDecimalDigits=2)
        {
            return string.Format(new NumberFormatInfo() { NumberDecimalSeparator = ".", NumberDecimalDigits = NrDecimalDigits, NumberGroupSeparator = "" }, "{0:N}", number);
        }


        /// <summary>
        /// Finds the first argument that contains ArgumentName followed by "=" anywhere, ignoring
        /// case, and returns the trimmed text after its first "=". Returns "" when no argument
        /// matches or the value is empty. The split is limited to two parts, so the value may
        /// itself contain "=": for "path=a=b" and name "path" the result is "a=b". This is a
        /// substring test, so a longer name that ends in ArgumentName also matches.
        /// </summary>
        public static string FindArgumentByNameAndGetArgumentValue(List<string> ArgumentsList, string ArgumentName)
        {
            string res = "";

            if (ArgumentsList != null && ArgumentsList.Count() > 0)
            {
                //loading arguments from command line
                string ArgumentLine = ArgumentsList.FirstOrDefault(s => s.IndexOf(ArgumentName + "=", StringComparison.OrdinalIgnoreCase) >= 0);

                if (!string.IsNullOrEmpty(ArgumentLine))
                {
                    string[] argumentArray = ArgumentLine.Split(new char[] { '=' }, 2);

                    if (argumentArray != null && argumentArray.Count() == 2 && !string.IsNullOrEmpty(argumentArray[1]))
                    {
                        res = argumentArray[1].Trim();
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Waits the given number of seconds, then closes the form. If the token is cancelled
        /// first, Task.Delay throws TaskCanceledException and the form is not closed.
        /// </summary>
        private static async Task WaitAndClose(Form f, int Seconds, CancellationToken CancelToken)
        {
            await Task.Delay(TimeSpan.FromSeconds(Seconds), CancelToken);
            f?.Close();
        }


        /// <summary>
        /// Shows a small modal window near the mouse pointer that closes itself after Seconds
        /// unless the user closes it first. ShowDialog blocks until the window closes, so nothing
        /// is awaited and the returned task is already complete. Only the OK button, which sets
        /// DialogResult.OK, maximises the main form and reloads its history. Closing by the timer
        /// or the title-bar button gives another result and skips that step.
        /// </summary>
        public static async Task ShowAutoCloseDialog(string header, string text, int Seconds)
        {
            CancellationTokenSource cts = new CancellationTokenSource();

            Form frmDialog = new Form
            {
                Text = header,
                Width = 350,
                Height = 150,
                StartPosition = FormStartPosition.Manual,
                Location = new System.Drawing.Point(Cursor.Position.X + 15, Cursor.Position.Y + 5),
                FormBorderStyle = FormBorderStyle.FixedSingle,
                MaximizeBox = false,
                MinimizeBox = false,
                Owner = Program.frm1
            };

            Label lbl = new Label
            {
                Text = text,
                Dock = DockStyle.Top,
                Height = 60,
                TextAlign = ContentAlignment.MiddleCenter
            };

            Button btnOK = new Button()
            {
                Text = "OK",
            };
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(110, 75);

            frmDialog.Controls.Add(btnOK);
            frmDialog.Controls.Add(lbl);
            frmDialog.AutoSize = true;

            frmDialog.Controls.Add(btnOK);
            

            // Spust oddělený odpočet
            _ = Task.Run(() => WaitAndClose(frmDialog, Seconds, cts.Token));

            var dialogResult = frmDialog.ShowDialog();

            // When the user closed the dialog early, cancelling stops the countdown that is still
            // pending, so Close is not called again.
            cts.Cancel();
           

            if (dialogResult == DialogResult.OK)
            {
                Program.frm1.WindowState = FormWindowState.Maximized;
                Program.frm1.LoadHistory();
            }
        }

        /// <summary>
        /// Asks whether to delete the checked expedition items as well. The question appears only
        /// when the expedition is in use, IsSvezeno is false and at least one item is checked.
        /// Returns true only for Yes; every other case, including when no question is asked,
        /// returns false.
        /// </summary>
        public static bool ConfirmDeleteExpedition(bool IsExpeditionUsed, bool IsSvezeno, List<RecordItem> ListOfCheckedItems)
        {
            if (IsExpeditionUsed && IsSvezeno == false &&  ListOfCheckedItems != null && ListOfCheckedItems.Count() > 0)
            {
                DialogResult dialogResult1 = MessageBox.Show("Smazat také zkontrolované položky v kontrole expedice?", "Smazat i expedici?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogResult1 == DialogResult.Yes) return true;
            }

            return false;

        }

        /// <summary>
        /// Removes every tab whose Name differs from TabToBeDisplayed, ignoring case; tabs with an
        /// empty name are always removed. When no name matches, all tabs are removed.
        /// </summary>
        public static void RemoveAllTabsExceptThis(TabControl.TabPageCollection tabs, string TabToBeDisplayed)
        {

            // The pages are copied to a list first, because removing pages while enumerating the
            // collection itself would break the enumeration.
            foreach (TabPage page in tabs.Cast<TabPage>().ToList())
            {
                if (string.IsNullOrEmpty(page.Name)
                    || !page.Name.Equals(TabToBeDisplayed, StringComparison.OrdinalIgnoreCase)) tabs.Remove(page);
            }
        }

        /// <summary>
        /// Enables and fills the control when OptionName is in ListOfAvailableOptions, otherwise
        /// disables and clears it. List.Contains compares case-sensitively. Only TextBox,
        /// NumericUpDown, CheckBox and ComboBox are handled; other control types are left
        /// unchanged.
        /// </summary>
        public static void SetOptionValue(Control Cntrl, string Value, string OptionName, List<string> ListOfAvailableOptions)
        {
            if (!string.IsNullOrEmpty(OptionName)
                && ListOfAvailableOptions != null
                && ListOfAvailableOptions.Contains(OptionName)
                )
            {
                //TextBox
                if (Cntrl is TextBox txt)
                {
                    txt.Enabled = true;
                    txt.ReadOnly = false;
                    txt.Text = (Value is null) ? "" : Value;
                }

                //NumericUpDown
                else if (Cntrl is NumericUpDown ntxt)
                {
                    ntxt.Enabled = true;
                    ntxt.ReadOnly = false;
                    ntxt.Text = (Value is null) ? "" : Value;
                }
                
                //CheckBox
                else if (Cntrl is CheckBox cb)
                {
                    cb.Enabled = true;
                    // Convert.ToBoolean treats null as false and accepts "true" or "false" in any
                    // casing. Other text, such as "1", throws FormatException.
                    cb.Checked = Convert.ToBoolean(Value);
                }
                // ComboBox
                else if (Cntrl is ComboBox cmb)
                {
                    cmb.Enabled = true;
                    Functions.SetValueInCombobox(cmb, Value, false);
                }
            }
            else
            {

                //TextBox
                if (Cntrl is TextBox txt)
                {
                    txt.Enabled = false;
                    txt.ReadOnly = true;
                    txt.Text = "";
                }
                //NumericUpDown
                else if (Cntrl is NumericUpDown ntxt)
                {
                    ntxt.Enabled = false;
                    ntxt.ReadOnly = true;
                    ntxt.Text = "";
                }
                //CheckBox
                else if (Cntrl is CheckBox cb)
                {
                    cb.Enabled = false;
                    cb.Checked = false;
                }
                // ComboBox
                else if (Cntrl is ComboBox cmb)
                {
                    cmb.Enabled = false;
                    Functions.SetValueInCombobox(cmb, "", false);
                }
            }
        }

        /// <summary>
        /// Extension that replaces every occurrence of oldValue using the given comparison, so it
        /// can replace case-insensitively. A null or empty str or oldValue returns "" rather than
        /// the input. A null or empty newValue deletes the matches. Example: "AbcABC" with "abc",
        /// "x" and OrdinalIgnoreCase finds matches at 0 and 3 and returns "xx" early, once the
        /// search start reaches the end.
        /// </summary>
        public static string Replace(this string str, string oldValue, string newValue, StringComparison comparisonType)
        {

            // Check inputs.
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            if (string.IsNullOrEmpty(oldValue))
            {
                return "";
            }
            

            // The initial capacity equals the input length; the builder grows if replacements are
            // longer.
            StringBuilder resultStringBuilder = new StringBuilder(str.Length);

            bool isReplacementNullOrEmpty = string.IsNullOrEmpty(newValue);

            const int valueNotFound = -1;
            int foundAt;
            int startSearchFromIndex = 0;
            while ((foundAt = str.IndexOf(oldValue, startSearchFromIndex, comparisonType)) != valueNotFound)
            {

                int charsUntilReplacment = foundAt - startSearchFromIndex;
                bool isNothingToAppend = charsUntilReplacment == 0;
                if (!isNothingToAppend)
                {
                    resultStringBuilder.Append(str, startSearchFromIndex, charsUntilReplacment);
                }

                if (!isReplacementNullOrEmpty)
                {
                    resultStringBuilder.Append(newValue);
                }

                // Searching resumes after the whole match, so matches never overlap and inserted
                // text is never searched again. "aaa" with "aa" replaces only the first two
                // characters.
                startSearchFromIndex = foundAt + oldValue.Length;
                if (startSearchFromIndex == str.Length)
                {
                    // It is at the end of the input string: no need to append/copy the remainder
                    return resultStringBuilder.ToString();
                }
            }

            // Put the remainder of the original string into the result.
            int charsUntilStringEnd = str.Length - startSearchFromIndex;
            // The text after the last match is copied unchanged; when nothing matched, that is the
            // whole input.
            resultStringBuilder.Append(str, startSearchFromIndex, charsUntilStringEnd);

            return resultStringBuilder.ToString();
        }

        /// <summary>
        /// Joins the Cislo values with commas, in the set's enumeration order. The runtime type of
        /// the dynamic argument picks the branch. Null, or any type other than the two HashSet
        /// types, returns "".
        /// </summary>
        public static string MakeStringFromSerialNumbers(dynamic ListOfEvicencniCisla)
        {
            string SerialNumbers = "";

            if (ListOfEvicencniCisla != null)
            {
                if (ListOfEvicencniCisla is HashSet<EvidencniCisloPohoda> pohoda)
                {
                    SerialNumbers = String.Join(",", pohoda.Select(x => x.Cislo));
                }
                else if (ListOfEvicencniCisla is HashSet<EvidencniCisloFlexiBee> flexiBee)
                {
                    SerialNumbers = String.Join(",", flexiBee.Select(x => x.Cislo));
                }
            }

            return SerialNumbers;
        }

        /// <summary>
        /// Writes the comma-joined Cislo values into the cell only when the set has items. A null
        /// or empty set leaves the cell's current value in place.
        /// </summary>
        public static void FillCellWithSerialNumbersPohoda(DataGridViewTextBoxCell cell, HashSet<EvidencniCisloPohoda> ListOfEvicencniCisla, string SimpleSerialNumber)
        {
            if (ListOfEvicencniCisla != null && ListOfEvicencniCisla.Count() > 0)
            {
                cell.Value = String.Join(",", ListOfEvicencniCisla.Select(x => x.Cislo));
            }
        }

        /// <summary>
        /// Same as FillCellWithSerialNumbersPohoda, for EvidencniCisloFlexiBee items.
        /// </summary>
        public static void FillCellWithSerialNumbersFlexiBee(DataGridViewTextBoxCell cell, HashSet<EvidencniCisloFlexiBee> ListOfEvicencniCisla, string SimpleSerialNumber)
        {
            if (ListOfEvicencniCisla != null && ListOfEvicencniCisla.Count() > 0)
            {
                cell.Value = String.Join(",", ListOfEvicencniCisla.Select(x => x.Cislo));
            }
        }

        /// <summary>
        /// Sets the cell only for a non-empty value, so null or "" never clears existing content.
        /// </summary>
        public static void FillCellWithValue(DataGridViewTextBoxCell cell, string SimpleSerialNumber)
        {
            if (!string.IsNullOrEmpty(SimpleSerialNumber))
            {
                cell.Value = SimpleSerialNumber;
            }
        }

        /// <summary>
        /// Returns the cell value parsed as a float with the current culture. Returns 0 when the
        /// column is missing or hidden, or the value is empty or unparsable. The cell must be a
        /// DataGridViewTextBoxCell, otherwise the cast throws, and RowIndex must be a valid row.
        /// </summary>
        public static float GetFloatValueFromCell(DataGridView dgw, int RowIndex, string ColumnName)
        {
            float res = 0;

            if (dgw.Columns.Contains(ColumnName) && dgw.Columns[ColumnName].Visible)
            {
                float value;
                string str = ((DataGridViewTextBoxCell)dgw[ColumnName, RowIndex])?.Value?.ToString();

                if (float.TryParse(str, out value))
                {
                    res = value;
                }
            }

            return res;
        }


        /// <summary>
        /// Returns the current local time truncated to whole seconds, keeping its Kind; for example
        /// 12:30:45.678 becomes 12:30:45.000.
        /// </summary>
        public static DateTime GetNowForSQL()
        {
            DateTime Now = DateTime.Now;
            return new DateTime(Now.Year, Now.Month, Now.Day, Now.Hour, Now.Minute, Now.Second, Now.Kind);
        }

        /// <summary>
        /// Returns the first item in the set for StockItemId whose Cislo equals SerialNumber
        /// exactly (ordinal, case-sensitive), or null. An empty serial number or a StockItemId of 0
        /// or less returns null before the dictionary is touched. Past those checks the dictionary
        /// must not be null, because ContainsKey is called on it.
        /// </summary>
        public static EvidencniCisloPohoda GetEvidencniCisloFromListPohoda(Dictionary<int, HashSet<EvidencniCisloPohoda>> ListOfEvidencniCislaPohoda, int StockItemId, string SerialNumber)
        {
            EvidencniCisloPohoda find = null;

            if (!string.IsNullOrEmpty(SerialNumber)
                && StockItemId > 0
                && ListOfEvidencniCislaPohoda.ContainsKey(StockItemId)
                )
            {
                HashSet<EvidencniCisloPohoda> cislaNaSkladu = ListOfEvidencniCislaPohoda[StockItemId];

                if (cislaNaSkladu != null && cislaNaSkladu.Count() > 0)
                {
                    EvidencniCisloPohoda cislo = cislaNaSkladu.FirstOrDefault(d => SerialNumber.Equals(d.Cislo));

                    if (cislo != null)
                    {
                        find = cislo;
                    }
                }
            }

            return find;
        }

        /// <summary>
        /// Same lookup as GetEvidencniCisloFromListPohoda, for EvidencniCisloFlexiBee items.
        /// </summary>
        public static EvidencniCisloFlexiBee GetEvidencniCisloFromListFlexiBee(Dictionary<int, HashSet<EvidencniCisloFlexiBee>> ListOfEvidencniCislaFlexiBee, int StockItemId, string SerialNumber)
        {
            EvidencniCisloFlexiBee find = null;

            if (!string.IsNullOrEmpty(SerialNumber)
                && StockItemId > 0
                && ListOfEvidencniCislaFlexiBee.ContainsKey(StockItemId)
                )
            {
                HashSet<EvidencniCisloFlexiBee> cislaNaSkladu = ListOfEvidencniCislaFlexiBee[StockItemId];

                if (cislaNaSkladu != null && cislaNaSkladu.Count() > 0)
                {
                    EvidencniCisloFlexiBee cislo = cislaNaSkladu.FirstOrDefault(d => SerialNumber.Equals(d.Cislo));

                    if (cislo != null)
                    {
                        find = cislo;
                    }
                }
            }

            return find;
        }

        /// <summary>
        /// True only when IsTormefen accepts the API user and shipper equals an entry of
        /// Balikobot.PobockyTormefenCz, ignoring case. A null shipper never matches.
        /// </summary>
        public static bool IsVydejniPobockaForTormefenCz(string shipper, string APIUser)
        {
            if (IsTormefen(APIUser) && Balikobot.PobockyTormefenCz.Any(s => s.Equals(shipper, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same check as IsVydejniPobockaForTormefenCz, using IsGartevioCompany and
        /// Balikobot.PobockyGartevioCz.
        /// </summary>
        public static bool IsVydejniPobockaForGartevioCompanyCz(string shipper, string APIUser)
        {
            if (IsGartevioCompany(APIUser) && Balikobot.PobockyGartevioCz.Any(s => s.Equals(shipper, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // The own pickup points of the next three accounts are the same lists as above: the two
        // lists are where Balikobot keeps the customers' own pickup-point "shipper" codes.
        public static bool IsVydejniPobockaForDravoLix(string shipper, string APIUser)
        {
            if (IsDravoLix(APIUser) && Balikobot.PobockyTormefenCz.Any(s => s.Equals(shipper, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsVydejniPobockaForRaldeRenCz(string shipper, string APIUser)
        {
            if (IsRaldeRen(APIUser) && Balikobot.PobockyGartevioCz.Any(s => s.Equals(shipper, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsVydejniPobockaForKoralkyCz(string shipper, string APIUser)
        {
            if (IsKoralky(APIUser) && Balikobot.PobockyTormefenCz.Any(s => s.Equals(shipper, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Also correct for negative values: -4 % 2 is 0, while -3 % 2 is -1, so -3 counts as odd.
        /// </summary>
        public static Boolean IsEven(Int32 value)
        {
            return value % 2 == 0;
        }
        /// <summary>
        /// Scans the main grid row by row and returns the index of the first row whose order_id
        /// text equals Rec.StringId exactly, or -1. Every row checked before the match must have a
        /// non-null order_id value, since ToString is called on it directly.
        /// </summary>
        public static int GetRowIndexFromRecords(Record Rec)
        {
            var row = Program.frm1.dataGridTable.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Where(
                    r => r.Cells["order_id"].Value.ToString().Equals(Rec.StringId)).FirstOrDefault();

            // row is null when nothing matched; the lifted comparison with null is false, so -1 is
            // returned.
            if (row?.Index >= 0) return row.Index;

            return -1;
        }

        /// <summary>
        /// Builds a map from order_id text to row index in one pass over the grid. The new-entry
        /// row and rows with empty ids are skipped, and for a duplicated id the first row wins. A
        /// null grid, or one without an order_id column, yields an empty map.
        /// </summary>
        private static Dictionary<string, int> IndexyRadkuPodleIdZaznamu(DataGridView Mrizka)
        {
            Dictionary<string, int> indexy = new Dictionary<string, int>();

            if (Mrizka == null || !Mrizka.Columns.Contains("order_id")) return indexy;

            foreach (DataGridViewRow row in Mrizka.Rows)
            {
                if (row.IsNewRow) continue;

                string id = row.Cells["order_id"].Value?.ToString();

                if (!string.IsNullOrEmpty(id) && !indexy.ContainsKey(id)) indexy[id] = row.Index;
            }

            return indexy;
        }

        /// <summary>
        /// Returns grid row indexes in the order of the records, using one scan of the grid instead
        /// of one per record. Records that are null, have no StringId or are not in the grid are
        /// skipped. A record listed twice gives its index twice.
        /// </summary>
        public static List<int> GetRowIndexesFromListOfRecords(List<Record> Records)
        {
            List<int> rowindexes = [];

            if (Records != null && Records.Count() > 0 && Program.frm1.dataGridTable.Rows.Count > 0)
            {
                Dictionary<string, int> indexy = IndexyRadkuPodleIdZaznamu(Program.frm1.dataGridTable);

                foreach (Record rec in Records)
                {
                    if (rec?.StringId != null && indexy.TryGetValue(rec.StringId, out int index) && index >= 0) rowindexes.Add(index);
                }
            }
            return rowindexes;
        }

        /// <summary>
        /// Same as GetRowIndexesFromListOfRecords, for bare ids. The result follows the set's
        /// enumeration order, not the grid's row order.
        /// </summary>
        public static List<int> GetRowIndexesFromListOfRecordsIds(HashSet<string> RecordsIds)
        {
            List<int> rowindexes = [];

            if (RecordsIds != null && RecordsIds.Count() > 0 && Program.frm1.dataGridTable.Rows.Count > 0)
            {
                Dictionary<string, int> indexy = IndexyRadkuPodleIdZaznamu(Program.frm1.dataGridTable);

                foreach (string rec in RecordsIds)
                {
                    if (rec != null && indexy.TryGetValue(rec, out int index) && index >= 0) rowindexes.Add(index);
                }
            }
            return rowindexes;
        }

        /// <summary>
        /// Scans the whole dictionary and returns the first record, in enumeration order, whose
        /// non-empty PohodaNumber equals dokladnr ignoring case under the current culture. Returns
        /// null when none matches.
        /// </summary>
        public static Record GeRecordByPohodaNumber(string dokladnr, Dictionary<string, Record> ListOfRecords)
        {
            var RecordWithInvoiceNr = ListOfRecords.Where(r => !string.IsNullOrEmpty(r.Value.PohodaNumber)
                                                    && r.Value.PohodaNumber.Equals(dokladnr, StringComparison.CurrentCultureIgnoreCase));

            return RecordWithInvoiceNr?.Select(r => r.Value).FirstOrDefault();
        }
    }
}
