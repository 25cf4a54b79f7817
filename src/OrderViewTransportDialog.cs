/*
 * Shows one row per transport pickup and reacts to clicks in the grid's cells. The "order" button
 * column asks for confirmation, then reruns the post-send actions for that row through
 * OrderTransportDialog. Each link column sends the cell's text to printing. Nothing here fills the
 * grid; the count in the prompt comes from a List<Record> held in the row's "order" cell Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Historie svozů: jeden řádek na objednaný svoz (dopravce, datum, výsledek dotazu, odkazy na předávací
    /// arch, štítky a soubor). Odkaz se vytiskne; tlačítko znovu provede akce po odeslání dat
    /// pro zásilky, jejichž seznam (List&lt;Record&gt;) nese Tag buňky "order".
    /// </summary>
    public partial class OrderViewTransportDialog : Form
    {
        public OrderViewTransportDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the grid it adjusts already exists.
            Vzhled.UpravVsechnyMrizky(this);
        }

        private async void dataGridOrder_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;
            // Header clicks arrive with RowIndex -1; returning here keeps them from indexing a
            // row.
            if (e.RowIndex < 0)
                return;

            if (senderGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && senderGrid.Columns[e.ColumnIndex].Name == "order")
            {
                // A null Tag, or one that is not a List<Record>, gives a count of 0, and the
                // prompt still appears.
                int Pocet = (((DataGridViewButtonCell)senderGrid["order", e.RowIndex]).Tag as List<Record>)?.Count ?? 0;
                // Button2 makes No the default, so pressing Enter does not rerun the actions.
                if (MessageBox.Show("Chcete pro " + Pocet + " zásilek ZNOVU provést akce, které se provádějí po odeslání dat?" + Environment.NewLine + "Tzn. odeslání e-mailů a SMS klientům, zápis dat do Pohody/FlexiBee atd. Neodešlou se žádná data dopravci.", "Pozor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The dialog is disposed only after the awaited call finishes.
                    using (OrderTransportDialog otd = new OrderTransportDialog())
                    {
                        await otd.OrderTransportForOneShipper(senderGrid, e.RowIndex, true, true);
                    }
                }
            }
            else if (senderGrid.Columns[e.ColumnIndex] is DataGridViewLinkColumn)
            {
                string Link = senderGrid[e.ColumnIndex, e.RowIndex].Value?.ToString();
                // Empty link cells do nothing.
                if (string.IsNullOrEmpty(Link))
                    return;
                // Only "labels" uses the label printer settings; "arch" and "file" both go to the
                // protocol printer settings.
                if (senderGrid.Columns[e.ColumnIndex].Name == "labels")
                {
                    await Functions.PrintDataFromBBot(Link, Program.frm1.ChkPrintLabelsAutomatically.Checked, Program.frm1.CmbListOfPrintersForLabels, "", false, true, false);
                }
                else
                {
                    await Functions.PrintDataFromBBot(Link, Program.frm1.ChkPrintProtocolsAutomatically.Checked, Program.frm1.CmbListOfPrintersForProtocols, "", false, true, false);
                }
            }
        }
    }
}
