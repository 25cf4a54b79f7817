/*
 * Lets the user confirm printing one shipper's labels and returns whether they printed. Before
 * calling ShowPositionDialog, the caller may put a List<Record> in the Tag of ShipperForRozvoz or
 * ShipperForOsobniOdber. The dialog then shows that label's text and opens modally. BtnPrint_Click
 * builds a PDF from those records, or else prints Link, and sets PrintedSuccessfully, which
 * ShowPositionDialog returns once the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Potvrzení tisku štítků jednoho dopravce před odesláním na tiskárnu (lze vypnout volbou
    /// "Nezobrazovat dialog pro výběr pozice tisku"). Pro osobní odběr / rozvoz nese Tag ovládacího
    /// prvku ShipperForOsobniOdber / ShipperForRozvoz seznam záznamů, ze kterých se sestaví PDF;
    /// jinak se tiskne odkaz na štítky.
    /// </summary>
    public partial class PrintPositionDialog : Form
    {
        private string Link = "";
        private string PrinterName = "";
        private bool PrintedSuccessfully = false;

        public PrintPositionDialog()
        {
            InitializeComponent();
            Vzhled.ObarviTlacitko(BtnPrint, Vzhled.Akce.Hlavni);
        }

        /// <summary>
        /// Zobrazí dialog modálně a vrátí true, pokud se štítky vytiskly.
        /// </summary>
        public bool ShowPositionDialog(string ShipperCode, string Link, string PrinterName)
        {
            this.Link = Link;
            this.PrinterName = PrinterName;
            // Reset on each call, so a reused dialog that is closed with Cancel does not report an
            // earlier print.
            PrintedSuccessfully = false;

            if (ShipperForRozvoz.Tag is List<Record> || ShipperForOsobniOdber.Tag is List<Record>)
            {
                // When both Tags hold records, the rozvoz label is shown, matching the branch
                // order in BtnPrint_Click.
                LblShipper.Text = (ShipperForRozvoz.Tag is List<Record>) ? ShipperForRozvoz.Text : ShipperForOsobniOdber.Text;
            }
            else
            {
                LblShipper.Text = Balikobot.JmenoDopravce(ShipperCode);
            }

            // Blocks until BtnCancel, or the end of BtnPrint_Click, sets DialogResult and closes
            // the form.
            ShowDialog();
            return PrintedSuccessfully;
        }

        private async void BtnPrint_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled while the print is awaited, so a second click cannot
            // start another job and Cancel cannot close the form mid-print. They are not
            // re-enabled because the form closes when the handler ends.
            BtnPrint.Enabled = BtnCancel.Enabled = false;
            try
            {
                string ToPrint = Link;
                bool IsStitkyZeZaznamu = false;
                string Printer = PrinterName;
                if (ShipperForRozvoz.Tag is List<Record> RecordsRozvoz)
                {
                    // The third argument is true for rozvoz and false for osobní odběr. The
                    // returned string replaces Link as the thing sent to PrintDataFromBBot.
                    ToPrint = Functions.OsobniOdberMakePdfFromIds(RecordsRozvoz, ShipperForRozvoz.Text, true, Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text));
                    IsStitkyZeZaznamu = true;
                }
                else if (ShipperForOsobniOdber.Tag is List<Record> RecordsOsobniOdber)
                {
                    ToPrint = Functions.OsobniOdberMakePdfFromIds(RecordsOsobniOdber, ShipperForOsobniOdber.Text, false, Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text));
                    IsStitkyZeZaznamu = true;
                }

                PrintedSuccessfully = await Functions.PrintDataFromBBot(ToPrint, Program.frm1.ChkPrintLabelsAutomatically.Checked, Program.frm1.CmbListOfPrintersForLabels, Printer, false, true, IsStitkyZeZaznamu);
            }
            catch (Exception ex)
            {
                PrintedSuccessfully = false;
                MessageBox.Show("Při tisku nastala chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Setting DialogResult closes the modal form after success and after failure alike, so
            // after an error the caller gets false.
            DialogResult = PrintedSuccessfully ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
