/*
 * Three actions on the checked rows of the main table live here: editing one shipment's
 * parameters, printing labels in bulk, and sending shipment data to carriers. Each grid row is
 * mapped to its record through GetIdOfClickedRow into ListOfRecords. The two bulk actions first
 * group the qualifying rows by ShipperCode. Each then fills one dialog row per shipper. Printing
 * fetches merged labels from BBotObj one shipper at a time and collects the failures. Sending
 * stores the shipper's records in the Tag of the row's button cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Otevře dialog parametrů zásilky pro řádek hlavní tabulky. Zásilka s vytvořeným štítkem se
        /// zobrazí jen pro čtení. Po OK (a ne v režimu jen pro čtení) se parametry načtou zpět do
        /// záznamu, záznam se uloží (UlozitDoDb) a řádek se obnoví.
        /// </summary>
        public void HandleParamsDialog(int rowIndex, Record record, bool UlozitDoDb)
        {
            // dialog čte záznam přes Program.frm1.ActualRecord (počet balíků, obsah z položek)
            ActualRecord = record;
            // The using block disposes the dialog on every path, including when the user cancels.
            using (OptionsDialog dlg = new OptionsDialog())
            {
                using (new HourGlass())
                {
                    // The dialog is filled from the record before any read-only switches are
                    // applied, so the controls already hold the record's values when they are
                    // disabled.
                    dlg.NaplnZeZaznamu(record);
                }

                // HasPackages is treated as "label already created". In that case editing is
                // blocked, but the dialog still opens so the values can be viewed.
                if (record.HasPackages())
                {
                    dlg.DisableParameters();
                    dlg.AktualizujTlacitkaPresunuCelnichDat();
                    dlg.LblOptionsWarningLabelExists.Visible = true;
                }

                // Setting Owner keeps the modal dialog tied to this form.
                dlg.Owner = this;
                // naskenované "ok" vrací OK i v režimu jen pro čtení
                if (dlg.ShowDialog() == DialogResult.OK && !dlg.JenProCteni)
                {
                    // The edited values are written into the in-memory record first. The database
                    // save and the row refresh below both read from it.
                    dlg.UlozDoZaznamu(record);
                    if (UlozitDoDb)
                    {
                        // Standalone-shipment databases use a separate save method. Both save
                        // paths receive the network-security checkbox state.
                        bool ulozeno = DbObj.IsIndividualDb() ? DbObj.SaveIndividiRecord(record, ChkNetworkSecurity.Checked) : DbObj.SaveRecord(record, ChkNetworkSecurity.Checked);
                        // A failed save only shows a message. The record in memory keeps the
                        // edits, and the row is still refreshed from it.
                        if (!ulozeno)
                        {
                            MessageBox.Show("Nepodařilo se uložit parametry zásilky do databáze.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The row is redrawn with the current content of its "text" cell. The
                    // null-conditionals pass null when the cell or its value is empty.
                    Functions.FillOneDatagridRowWithData(record, rowIndex, dataGridTable["text", rowIndex]?.Value?.ToString(), DbObj.ActualDatabase);
                    UpdateButtons(record, rowIndex);
                }
            }
        }

        /// <summary>
        /// Hromadný tisk štítků pro zaškrtnuté záznamy: jeden řádek dialogu tisku na dopravce
        /// (odkaz na sloučené štítky, ID dokladů, počet zásilek a indexy řádků hlavní tabulky).
        /// </summary>
        private async void BtnLabelsPrint_Click(object sender, EventArgs e)
        {
            // Maps each shipper code to the grid row indices of its checked records.
            Dictionary<string, List<int>> radkyPodleDopravce = new Dictionary<string, List<int>>();
            for (int i = 0; i < dataGridTable.Rows.Count; i++)
            {
                if (IsChecked(dataGridTable["order_check", i]))
                {
                    // The grid row index is translated to the record key, because grid order and
                    // ListOfRecords keys differ.
                    Record record = ListOfRecords[GetIdOfClickedRow(i)];
                    // Checked rows with no shipper or no packages are skipped without any message.
                    if (!string.IsNullOrEmpty(record.ShipperCode) && record.HasPackages())
                    {
                        if (!radkyPodleDopravce.ContainsKey(record.ShipperCode))
                            radkyPodleDopravce[record.ShipperCode] = new List<int>();
                        radkyPodleDopravce[record.ShipperCode].Add(i);
                    }
                }
            }

            // No qualifying rows means no dialog at all.
            if (radkyPodleDopravce.Count == 0)
            {
                MessageBox.Show("Mezi zaškrtnutými záznamy není žádný s vytvořeným štítkem.", "Tisk štítků", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (PrintDialog dlg = new PrintDialog())
            {
                // Failures are collected per shipper and reported together after the busy cursor
                // ends.
                List<string> chyby = new List<string>();
                using (new HourGlass())
                {
                    dlg.dataGridPrint.Rows.Clear();
                    foreach (KeyValuePair<string, List<int>> dopravce in radkyPodleDopravce)
                    {
                        List<Record> zaznamy = dopravce.Value.Select(r => ListOfRecords[GetIdOfClickedRow(r)]).ToList();
                        // spojené zásilky sdílejí balíky, každý balík se pošle jen jednou
                        List<Package> baliky = zaznamy.SelectMany(r => r.ListOfPackages).GroupBy(p => p.PackageIdAny).Select(g => g.First()).ToList();
                        string odkaz = "";
                        try
                        {
                            // The await sits inside the loop, so shippers are queried one after
                            // another, not in parallel.
                            odkaz = await BBotObj.GetLabelsAsync(dopravce.Key, baliky);
                        }
                        catch (Exception ex)
                        {
                            chyby.Add(Balikobot.JmenoDopravce(dopravce.Key) + ": " + Functions.GetExceptionText(ex));
                            // A failed shipper gets no dialog row. The remaining shippers are
                            // still processed.
                            continue;
                        }
                        // Column order: shipper code, label link, JSON list of PohodaIds, shipper
                        // name, record count (not package count), and JSON set of grid row
                        // indices. For example, rows 2 and 5 give "[2,5]".
                        dlg.dataGridPrint.Rows.Add(new object[]
                        {
                            dopravce.Key,
                            odkaz,
                            JsonConvert.SerializeObject(zaznamy.Select(r => r.PohodaId).ToList()),
                            Balikobot.JmenoDopravce(dopravce.Key),
                            zaznamy.Count.ToString(),
                            JsonConvert.SerializeObject(new HashSet<int>(dopravce.Value)),
                        });
                    }
                }

                if (chyby.Count > 0)
                {
                    MessageBox.Show("Štítky se nepodařilo získat:" + Environment.NewLine + string.Join(Environment.NewLine, chyby), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // If every shipper failed, only the error box appears.
                if (dlg.dataGridPrint.Rows.Count > 0)
                {
                    dlg.Owner = this;
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Odeslání dat dopravcům (objednání svozu) pro zaškrtnuté záznamy se štítkem, které ještě
        /// nebyly svezeny; jeden řádek dialogu na dopravce. Po zavření se obnoví tlačítka řádků.
        /// </summary>
        private void BtnOrderTransport_Click(object sender, EventArgs e)
        {
            // Maps each shipper to the StringIds of its records. radkyZaznamu maps each StringId
            // to its grid row, so the buttons can be refreshed after the dialog closes.
            Dictionary<string, List<string>> orderByShippers = new Dictionary<string, List<string>>();
            Dictionary<string, int> radkyZaznamu = new Dictionary<string, int>();
            for (int i = 0; i < dataGridTable.Rows.Count; i++)
            {
                if (IsChecked(dataGridTable["order_check", i]))
                {
                    Record record = ListOfRecords[GetIdOfClickedRow(i)];
                    // Parameters are filled for every checked row, even for rows the filter below
                    // then rejects.
                    FillParametersOfClickedRecord(record, i);
                    // A record qualifies only if its shipper is in SHIPPERS_AVAILABLE, it has
                    // packages and it is not yet collected.
                    if (!string.IsNullOrEmpty(record.ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(record.ShipperCode) && record.HasPackages() && !record.IsSvezeno())
                    {
                        if (!orderByShippers.ContainsKey(record.ShipperCode))
                            orderByShippers[record.ShipperCode] = new List<string>();
                        orderByShippers[record.ShipperCode].Add(record.StringId);
                        // If the same StringId appears on two checked rows, the later row index
                        // wins.
                        radkyZaznamu[record.StringId] = i;
                    }
                }
            }

            if (orderByShippers.Count == 0)
            {
                MessageBox.Show("Mezi zaškrtnutými záznamy není žádný s vytvořeným štítkem, pro který by ještě nebyla odeslána data.", "Odeslání dat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (OrderTransportDialog dlg = new OrderTransportDialog())
            {
                dlg.dataGridOrder.Rows.Clear();
                foreach (KeyValuePair<string, List<string>> oItem in orderByShippers)
                {
                    List<Record> order = Functions.GetListOfOrdersFromListOfIds(oItem.Value, ListOfRecords);
                    int count = 0;
                    foreach (Record oRecord in order)
                    {
                        if (oRecord.HasPackages())
                            count += oRecord.PackagesCount;
                    }
                    int orderIndex = dlg.dataGridOrder.Rows.Add(new object[] { oItem.Key, Balikobot.JmenoDopravce(oItem.Key), count.ToString(), DateTime.Now });
                    ((DataGridViewButtonCell)dlg.dataGridOrder["order", orderIndex]).Tag = order;
                }

                dlg.Owner = this;
                dlg.ShowDialog();
            }

            // Buttons are refreshed after the dialog closes, whatever the dialog result. Records
            // that have left ListOfRecords are skipped by TryGetValue.
            foreach (KeyValuePair<string, int> radek in radkyZaznamu)
            {
                if (ListOfRecords.TryGetValue(radek.Key, out Record record))
                    UpdateButtons(record, radek.Value);
            }
        }
    }
}
