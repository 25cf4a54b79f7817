/*
 * Handles button clicks in a per-carrier grid. The label button either prints the carrier's
 * standard labels from a stored link, or, for pickup and local-delivery shippers, prints a PDF
 * built from the selected main-window records. The document button sends document IDs to the
 * accounting connector on the main form for printing. Each row holds hidden cells that the handler
 * parses on click: the shipper code, a label link, a JSON array of main-window row IDs and a JSON
 * array of document IDs. After a label print counts as successful, the same row IDs go back to the
 * main form so it can uncheck those rows. The two static helpers either print directly or open a
 * position dialog, depending on a main-form checkbox, and return whether printing succeeded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace TalneZo
{
    public partial class PrintDialog : Form
    {
        /// <summary>
        /// InitializeComponent must run before Vzhled.UpravVsechnyMrizky(this) so that the grid it
        /// reaches through this form already exists.
        /// </summary>
        public PrintDialog()
        {
            InitializeComponent();
            Vzhled.UpravVsechnyMrizky(this);
        }

        /// <summary>
        /// This is async void on the UI thread, so each await resumes on the UI thread. Clicks on
        /// the header row (RowIndex -1) and clicks outside button columns fall through every branch
        /// and do nothing.
        /// </summary>
        private async void dataGridPrint_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            //NAHODENI RADKU NA KTEREM BYL ZMACKUT SYMBOL
            if (senderGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0) //tlacitko = tisk
            {
                // Cells are looked up by designer column name ("label", "shipper_id", "IDradku",
                // "DokladyData"), so renaming a column in the designer breaks these lookups at run
                // time.
                if (senderGrid.Columns[e.ColumnIndex].Name == "labels") //tisk štítků do nastavené tiskárny
                {
                    DataGridViewTextBoxCell labelCell = (DataGridViewTextBoxCell)senderGrid["label", e.RowIndex];
                    bool printedSuccesfully = false;
                    DataGridViewTextBoxCell ShipperCell = (DataGridViewTextBoxCell)senderGrid["shipper_id", e.RowIndex];
                    // Four cases take the record-based route: the two API-name checks and the
                    // literal codes osobni_odber and rozvoz. The null-conditional chain turns an
                    // empty shipper cell into null, which matches neither literal.
                    if (Functions.IsVydejniPobockaForDravoLix(ShipperCell?.Value?.ToString(), Program.frm1.TxtBbApiName.Text) || Functions.IsVydejniPobockaForRaldeRenCz(ShipperCell?.Value?.ToString(), Program.frm1.TxtBbApiName.Text) || (ShipperCell?.Value?.ToString() == "osobni_odber") || (ShipperCell?.Value?.ToString() == "rozvoz")) //limitka pro vytištění samostatného PDF
                    {
                        string err = "";

                        //kontroluju jestli existuje stitkovaci tiskarna 
                        ComboBox printerLabelForDravoLixOrDiana = Program.frm1.CmbListOfPrintersForLabels;
                        // A label printer must be selected in the main form's combo box. Otherwise
                        // err is set and no print is attempted.
                        if (printerLabelForDravoLixOrDiana != null && printerLabelForDravoLixOrDiana.Items.Count > 0 && printerLabelForDravoLixOrDiana.SelectedItem != null) //pokud je vybaraný item NENI null
                        {

                            // The set starts empty, so an empty or null IDradku cell leaves
                            // nothing to print.
                            HashSet<int> idsz = new HashSet<int>();
                            DataGridViewTextBoxCell IDradkuValueCell = (DataGridViewTextBoxCell)senderGrid["IDradku", e.RowIndex];
                            string IDradkuValue = "";
                            if (IDradkuValueCell.Value != null)
                            {
                                IDradkuValue = IDradkuValueCell.Value.ToString();
                            }
                            if (!string.IsNullOrEmpty(IDradkuValue))
                            {
                                // For example, "[3,7,7]" becomes the set {3,7}, so duplicate row
                                // IDs collapse. A JSON literal null yields null, which the next
                                // check handles.
                                idsz = JsonConvert.DeserializeObject<HashSet<int>>(IDradkuValue); // Převedení JSON pole na dočasné pole intů

                            }
                            // Without row IDs no print call runs, and err stays empty.
                            if (idsz != null && idsz.Count() > 0) //kontrola jestli existují ID řádků
                            {
                                using (new HourGlass()) // Shows the wait cursor and resets it to default when leaving using block
                                {
                                    try
                                    {
                                        if (ShipperCell?.Value?.ToString() == "osobni_odber")
                                        {
                                            // Both record-based calls pass the same arguments
                                            // except IsRozvoz, which is false here and true in the
                                            // rozvoz branch. GetListOfRecordsFromRowIndexes turns
                                            // the row IDs into the records that the PDF is built
                                            // from.
                                            printedSuccesfully = await PrintRozvozNeboOsobniOdber(
                                                   Functions.GetListOfRecordsFromRowIndexes(idsz),
                                                   ShipperCell.Value.ToString(),
                                                   Program.frm1.ChkPrintLabelsDisablePositionDialog.Checked,
                                                   labelCell.Value.ToString(),
                                                   Program.frm1.ChkPrintLabelsAutomatically.Checked,
                                                   Program.frm1.CmbListOfPrintersForLabels,
                                                   false,
                                                   true,
                                                   true,
                                                   false,
                                                   Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text)
                                               );
                                        }
                                        else if (ShipperCell?.Value?.ToString() == "rozvoz")
                                        {
                                            printedSuccesfully = await PrintRozvozNeboOsobniOdber(
                                                   Functions.GetListOfRecordsFromRowIndexes(idsz),
                                                   ShipperCell.Value.ToString(),
                                                   Program.frm1.ChkPrintLabelsDisablePositionDialog.Checked,
                                                   labelCell.Value.ToString(),
                                                   Program.frm1.ChkPrintLabelsAutomatically.Checked,
                                                   Program.frm1.CmbListOfPrintersForLabels,
                                                   false,
                                                   true,
                                                   true,
                                                   true,
                                                   Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text)
                                               );
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // The exception text becomes err, so it reaches the error
                                        // box below instead of escaping the async void handler.
                                        err = ex.Message;
                                    }
                                }
                            }
                        }
                        else
                        {
                            err = "Není vybrána výchozí tiskárna pro tisk štítků pro osobní odběr";
                        }
                        // A non-empty err is shown. printedSuccesfully keeps what the print call
                        // returned, so the main-window rows are unchecked below only after a print.
                        if (!string.IsNullOrEmpty(err))
                        {
                            MessageBox.Show("Při tisku nastala chyba: " + err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Other shippers print the label link stored in the row. The returned flag
                        // alone decides whether the rows are unchecked.
                        printedSuccesfully = await PrintCommonLabels(ShipperCell.Value.ToString(), Program.frm1.ChkPrintLabelsDisablePositionDialog.Checked, labelCell.Value.ToString(), Program.frm1.ChkPrintLabelsAutomatically.Checked, Program.frm1.CmbListOfPrintersForLabels, false, true, false, "");
                    }
                    if (printedSuccesfully)
                    { //odškrtnutí vdytisknutych záznamů v hlavním okně
                        try
                        {
                            // IDradku is parsed again here because the earlier set only exists
                            // inside the record-based branch, and the standard-label path also
                            // needs the IDs.
                            HashSet<int> idsz = new HashSet<int>();
                            DataGridViewTextBoxCell IDradkuValueCell = (DataGridViewTextBoxCell)senderGrid["IDradku", e.RowIndex];
                            string IDradkuValue = "";
                            if (IDradkuValueCell.Value != null)
                            {
                                IDradkuValue = IDradkuValueCell.Value.ToString();
                            }
                            if (!string.IsNullOrEmpty(IDradkuValue))
                            {
                                idsz = JsonConvert.DeserializeObject<HashSet<int>>(IDradkuValue); // Převedení JSON pole na dočasné pole intů

                            }
                            // The main form receives the printed row IDs together with the current
                            // states of its two checkboxes, and does the unchecking itself.
                            Program.frm1.OdskrtnutiVytisknutychRadku(idsz, Program.frm1.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Checked, Program.frm1.ChkFilterPrintedLabels.Checked);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                else if (senderGrid.Columns[e.ColumnIndex].Name == "print_doklady") //tisk primarnich dokladu z Pohody
                {
                    // Documents are printed only for the first data-source value checked. Each
                    // other listed value just shows an error box, and unlisted values do nothing.
                    if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "pohoda")
                    {
                        List<int> idFak = new List<int>();
                        // DokladyData holds a JSON array of document IDs. For example, "[101,102]"
                        // becomes the list [101,102], kept in order with duplicates.
                        DataGridViewTextBoxCell IDFakturyValueCell = (DataGridViewTextBoxCell)senderGrid["DokladyData", e.RowIndex];
                        string IDFakturyValue = "";
                        if (IDFakturyValueCell.Value != null)
                        {
                            IDFakturyValue = IDFakturyValueCell.Value.ToString();
                        }
                        if (!string.IsNullOrEmpty(IDFakturyValue))
                        {
                            idFak = JsonConvert.DeserializeObject<List<int>>(IDFakturyValue); // Převedení JSON pole na dočasné pole intů

                        }
                        string keyName = "";
                        // GetReportId returns the report ID configured for the current database
                        // and fills keyName through ref for the error text. A value of 0 or less
                        // means none is set, and printing is refused with a message.
                        int idTiskSestavy = Functions.GetReportId(Program.frm1.DbObj.ActualDatabase, ref keyName);
                        if (idTiskSestavy > 0)
                        {
                            string err = "";

                            List<string> Ids = new List<string>();
                            List<int> emailTiskSestav = new List<int>();
                            // Document IDs are sent as text, for example 101 becomes "101".
                            Ids = idFak.ConvertAll(x => x.ToString());
                            // Only under this API-name check does each main-window row get its own
                            // report ID, chosen from its customer's country, before printing.
                            if (Functions.IsMinovio(Program.frm1.TxtBbApiName.Text))
                            {
                                //ziskani aktualniho nastaveni pro email
                                Program.frm1.SetObj.GetActualEmailSettings(true);
                                //pres id řádků v gridu se dostanu na záznamy a z jejich země zákazníka
                                //získám výchozí tiskovou sestavu, jinak se použije obecná tisková sestava

                                //multiple, id radků v gridu
                                HashSet<int> idsz = new HashSet<int>();
                                DataGridViewTextBoxCell IDradkuValueCell = (DataGridViewTextBoxCell)senderGrid["IDradku", e.RowIndex];
                                string IDradkuValue = "";
                                if (IDradkuValueCell.Value != null)
                                {
                                    IDradkuValue = IDradkuValueCell.Value.ToString();
                                }
                                if (!string.IsNullOrEmpty(IDradkuValue))
                                {
                                    idsz = JsonConvert.DeserializeObject<HashSet<int>>(IDradkuValue); // Převedení JSON pole na dočasné pole intů

                                }
                                // emailTiskSestav gets one entry per row ID, in set enumeration
                                // order. It is not tied to the order of the document IDs in Ids.
                                foreach (int item in idsz)
                                {
                                    // GetIdOfClickedRow maps the row ID to an index into
                                    // ListOfRecords, whose AddressCountry selects the report. For
                                    // example, a country that returns 0 or less adds idTiskSestavy
                                    // instead.
                                    int itemOfEmail = Program.frm1.SetObj.EmailSettings.GetReportIdBasedOnCountry(Program.frm1.DbObj.ActualDatabase, Program.frm1.ListOfRecords[Program.frm1.GetIdOfClickedRow(item)].AddressCountry, -10);
                                    if (itemOfEmail > 0)
                                    {
                                        emailTiskSestav.Add(itemOfEmail);
                                    }
                                    else { emailTiskSestav.Add(idTiskSestavy); }
                                }
                            }
                            using (new HourGlass()) // Shows the wait cursor and resets it to default when leaving using block
                            {
                                try
                                {
                                    // The per-country call passes 0 as the single report ID plus
                                    // the list. The other call passes idTiskSestavy and a null
                                    // list. In both cases the returned string is an error text,
                                    // and empty means success.
                                    if (Functions.IsMinovio(Program.frm1.TxtBbApiName.Text))
                                    {
                                        err = await Program.frm1.PohodaObj.PrintDoklad(Ids, Program.frm1.PohodaObj.AccountUnitIC, Program.frm1.DbObj.ActualDatabase, "", 0, emailTiskSestav);
                                    }
                                    else
                                    {
                                        err = await Program.frm1.PohodaObj.PrintDoklad(Ids, Program.frm1.PohodaObj.AccountUnitIC, Program.frm1.DbObj.ActualDatabase, "", idTiskSestavy, null);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Failures in the connector call become err, so they are shown
                                    // in the same error box as returned errors.
                                    err = ex.Message;
                                }
                            }
                            // After a document print, nothing is unchecked in the main window.
                            // Only the label branch does that.
                            if (!string.IsNullOrEmpty(err))
                            {
                                MessageBox.Show("Při tisku nastala chyba: " + err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // keyName, filled by GetReportId, names which report setting is
                            // missing.
                            MessageBox.Show("Nezadali jste ID tiskové sestavy z Pohody pro " + keyName + ". ID tiskové sestavy musíte zadat v menu Nastavení/Tiskárny.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "retailys")
                    {
                        MessageBox.Show("Pro Retailys zatím nelze vytisknout primární doklady.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "flexibee")
                    {
                        MessageBox.Show("Pro FlexiBee zatím nelze vytisknout primární doklady.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "shoptet")
                    {
                        MessageBox.Show("Pro Shoptet nelze vytisknout primární doklady.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "weby24")
                    {
                        MessageBox.Show("Pro Weby24 nelze vytisknout primární doklady.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "upgates")
                    {
                        MessageBox.Show("Pro Upgates nelze vytisknout primární doklady.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "moneys3")
                    {
                        MessageBox.Show("Pro Money S3 nelze vytisknout primární doklady.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// If NotShowPositionDialog is set, the link goes straight to Functions.PrintDataFromBBot
        /// with the caller's printer, dialog flags and shipper flag. Otherwise a
        /// PrintPositionDialog opens for the shipper, link and printer name, its result is
        /// returned, and the dialog is disposed on leaving the using block.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> PrintCommonLabels(string ShipperCode, bool NotShowPositionDialog, string Link, bool PrintLabelsAutomatically, ComboBox cmb, bool ShowInfoDialog, bool ShowErrorDialog, bool IsStitkyForDravoLixOrRaldeRenCz, string PrinterName)
        {
            if (NotShowPositionDialog)
            {
                return await Functions.PrintDataFromBBot(Link, PrintLabelsAutomatically, cmb, PrinterName, ShowInfoDialog, ShowErrorDialog, IsStitkyForDravoLixOrRaldeRenCz);
            }
            else
            {
                using (PrintPositionDialog frm = new PrintPositionDialog())
                {
                    return frm.ShowPositionDialog(ShipperCode, Link, PrinterName);
                }
            }
        }

        /// <summary>
        /// Works like PrintCommonLabels, except that the printed content is a PDF built from
        /// Records rather than a stored label. The shipper code becomes a display name through
        /// Balikobot.JmenoDopravce.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> PrintRozvozNeboOsobniOdber(List<Record> Records, string ShipperCode, bool NotShowPositionDialog, string Link, bool PrintLabelsAutomatically, ComboBox cmb, bool ShowInfoDialog, bool ShowErrorDialog, bool IsStitkyForDravoLixOrRaldeRenCz, bool IsRozvoz, bool IsDaldeza)
        {
            //stitky pro osobni odber/rozvoz se netisknou jako standardni stitky, PDF se sestavi ze zaznamu
            if (NotShowPositionDialog)
            {
                // OsobniOdberMakePdfFromIds builds the PDF from the records, the shipper name and
                // the two flags. The result goes to PrintDataFromBBot where a link goes in
                // PrintCommonLabels, with an empty printer name.
                return await Functions.PrintDataFromBBot(Functions.OsobniOdberMakePdfFromIds(Records, Balikobot.JmenoDopravce(ShipperCode), IsRozvoz, IsDaldeza), PrintLabelsAutomatically, cmb, "", ShowInfoDialog, ShowErrorDialog, IsStitkyForDravoLixOrRaldeRenCz);
            }
            else
            {
                using (PrintPositionDialog frm = new PrintPositionDialog())
                {
                    // Set some properties or call methods on frm if necessary
                    if (IsRozvoz)
                    {
                        // The records travel to the dialog in the Tag of one of two controls,
                        // chosen by IsRozvoz, and that control's Text holds the shipper name.
                        frm.ShipperForRozvoz.Text = Balikobot.JmenoDopravce(ShipperCode);
                        frm.ShipperForRozvoz.Tag = Records;
                    }
                    else
                    {
                        frm.ShipperForOsobniOdber.Text = Balikobot.JmenoDopravce(ShipperCode);
                        frm.ShipperForOsobniOdber.Tag = Records;
                    }
                    // The dialog gets an empty link and printer name, because its content comes
                    // from the filled control rather than a stored label.
                    return frm.ShowPositionDialog(ShipperCode, "", "");
                }
            }
        }
    }
}
