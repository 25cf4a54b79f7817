/*
 * Small pieces of the main form live here. Thin wrappers forward to LoadOrders, LoadInvoices,
 * ReadRecordsFromXMLAsync and AutomatSendDataOperation, reordering some arguments. Bulk label
 * creation and deletion work on the checked grid rows and save the successful records.
 * Scanner-text cleanup, paging, tray handling, a timed status message and a row-count footer
 * support the table view. The connection-test buttons for Pohoda and Balíkobot write the typed
 * credentials into the shared PohodaObj and BBotObj before testing. A data-source switch clears
 * the grid and saves the settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        #region Nacitani dokladu (stejna prace jako LoadOrders / LoadInvoices / ReadRecordsFromXMLAsync)

        /// <summary>
        /// Načte objednávky do tabulky. CreateSavepoint nemá vlastní význam, načtení je vždy stejné.
        /// </summary>
        private async Task btnOrdersReadData(List<string> ListOfDoklady, bool VolanoZTlacitka, bool CSVAutomat = false, bool CreateSavepoint = false)
        {
            await LoadOrders(VolanoZTlacitka, ListOfDoklady, CSVAutomat);
        }

        private async Task btnInvoisecReadData(List<string> ListOfDoklady, bool VolanoZTlacitka)
        {
            await LoadInvoices(VolanoZTlacitka, ListOfDoklady);
        }

        /// <summary>
        /// Načte doklady z XML do tabulky; volající předávají readAdditonalrecords před příznakem
        /// aktualizace existujícího řádku.
        /// </summary>
        public async Task<List<int>> ReadXMLData(XDocument xdoc, Db.DbType dbType, bool ShowMessageIfNoDataInXML, bool readAdditonalrecords = false,
            bool UpdateExistingRecord = false, int ExistingRecordIndex = -1, bool CSVSpustenoAutomaticky = false)
        {
            // The arguments are passed in the callee's order: the update flag and row index come
            // before readAdditonalrecords.
            return await ReadRecordsFromXMLAsync(xdoc, dbType, ShowMessageIfNoDataInXML, UpdateExistingRecord, ExistingRecordIndex, readAdditonalrecords, CSVSpustenoAutomaticky);
        }

        /// <summary>
        /// Automatické odeslání dat dopravcům; vrací (chyby, chyby po odeslání, informace, počet zásilek).
        /// </summary>
        public async Task<(string errorText, string errorAfterSending, string infoText, int count)> SendDataForPackages(string DatesFrom, string Agenda, string Filter, string ShipperFromFilter, string MailTo, string MailFrom, string ProfileName)
        {
            // The callee takes the arguments in a different order: Agenda before DatesFrom, the
            // shipper before the filter, and ProfileName before the two mail addresses.
            return await AutomatSendDataOperation(Agenda, DatesFrom, ShipperFromFilter, Filter, ProfileName, MailTo, MailFrom);
        }

        #endregion

        #region Stitky hromadne

        private async void BtnLabelsCreate_Click(object sender, EventArgs e)
        {
            // An empty id list is passed, so LabelCreate works from its own selection.
            await LabelCreate(new List<string>());
        }

        private async void BtnLabelsDelete_Click(object sender, EventArgs e)
        {
            // The set of checked row indices comes from the "order_check" column.
            HashSet<int> vybraneRadky = dataGridTable.Rows.Cast<DataGridViewRow>()
                .Where(r => IsChecked(dataGridTable["order_check", r.Index])).Select(r => r.Index)
                .ToHashSet();
            if (vybraneRadky.Count == 0)
            {
                MessageBox.Show("Nejsou označeny žádné řádky.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The confirmation counts every checked row, including rows the filter below later
            // skips.
            if (MessageBox.Show("Opravdu chcete smazat štítky u " + vybraneRadky.Count + " označených záznamů?", "Potvrzení smazání štítků", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            using (new HourGlass())
            {
                // With network security on, this runs on the checked set before the filter is
                // applied.
                if (ChkNetworkSecurity.Checked)
                    RemoveListOfChangedRecordsFromList(vybraneRadky);

                // Only rows with a label that are not yet collected are deleted.
                List<int> mazaneRadky = vybraneRadky.Where(r => ListOfRecords[GetIdOfClickedRow(r)].HasPackages() && !ListOfRecords[GetIdOfClickedRow(r)].IsSvezeno()).ToList();
                // All deletions start together and are awaited by WhenAll. The error box for
                // existing packages is suppressed.
                var storno = mazaneRadky.Select(async radek => await LabelsDeleteWrapperAsync(ListOfRecords[GetIdOfClickedRow(radek)], radek, false));
                var StornoResult = await Task.WhenAll(storno);
                // Only records whose deletion returned an empty error are saved, in a single
                // SaveRecordsMany call.
                DbObj.SaveRecordsMany(StornoResult.Where(r => string.IsNullOrEmpty(r.Item2)).Select(r => r.Item1).ToList(), ChkNetworkSecurity.Checked);
            }
        }

        /// <summary>
        /// Vytvoří štítky pro záznamy jednoho dopravce (postupně) a vrátí záznamy, u kterých se štítek
        /// vytvořil, k uložení do databáze.
        /// </summary>
        private async Task<List<Record>> LabelsCreateWrapperOneShipperAsync(List<Record> Records)
        {
            List<Record> vytvorene = new List<Record>();
            foreach (Record record in Records)
            {
                // A negative index means the record is not shown in the grid. Its grid error and
                // buttons are then left untouched.
                int rowIndex = Functions.GetRowIndexFromRecords(record);
                try
                {
                    string err = await record.AddLabel(rowIndex, false, false, false);
                    if (rowIndex >= 0)
                    {
                        FillErrorMessage(rowIndex, err);
                        UpdateButtons(record, rowIndex);
                    }
                    // A record counts as created only if there is no error and it now has
                    // packages.
                    if (string.IsNullOrEmpty(err) && record.HasPackages())
                    {
                        vytvorene.Add(record);
                    }
                }
                catch (Exception ex)
                {
                    if (rowIndex >= 0)
                        FillErrorMessage(rowIndex, ex.Message, true);
                }
                finally
                {
                    // The record is removed from StitkyVeVytvareni on success, error or exception
                    // alike.
                    StitkyVeVytvareni.Remove(record.StringId);
                }
            }
            return vytvorene;
        }

        /// <summary>
        /// Smaže štítek záznamu u dopravce (bez okamžitého uložení) a vrátí záznam s chybou.
        /// </summary>
        private async Task<(Record, string)> LabelsDeleteWrapperAsync(Record record, int RowIndex, bool showErrorMsgIfPackageExists)
        {
            string err;
            try
            {
                // Any exception becomes the returned error text, so the WhenAll in the caller
                // never faults.
                err = await record.DropLabel(RowIndex, showErrorMsgIfPackageExists, false);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            if (RowIndex >= 0)
            {
                FillErrorMessage(RowIndex, err);
                UpdateButtons(record, RowIndex);
            }
            return (record, err);
        }

        #endregion

        #region Hledani v tabulce

        /// <summary>
        /// Upraví text načtený čtečkou: odstraní řídicí znaky a mezery; Pohoda ID převede na číslo
        /// dokladu (doklad mimo tabulku se dohledá v systému). Prázdný výsledek = nehledat.
        /// </summary>
        private async Task<string> PostSeach(string text, bool TextIsPohodaId)
        {
            // Null becomes "". Unicode category C characters are removed, such as the "\r\n" in
            // "123\r\n", which gives "123". Trim then strips whitespace from both ends only.
            text = Regex.Replace(text ?? "", @"\p{C}+", string.Empty).Trim();
            if (string.IsNullOrEmpty(text) || !TextIsPohodaId)
            {
                return text;
            }

            // Records already in memory are matched by comparing PohodaId as a string.
            Record record = ListOfRecords.Values.FirstOrDefault(r => r.PohodaId.ToString() == text);
            if (record == null)
            {
                // If there is no match in memory, the grid search is the fallback.
                var (success, rowIndex, _) = await FindTextInDataGridView(text, true, true, false);
                if (success && rowIndex >= 0)
                {
                    record = ListOfRecords[GetIdOfClickedRow(rowIndex)];
                }
            }
            // No record found gives "", which callers treat as "do not search".
            return record?.PohodaNumber ?? "";
        }

        /// <summary>
        /// Při stránkování přepočítá počet stránek (Prepocitat) a zobrazí stránku s daným (nebo
        /// aktuálním) řádkem.
        /// </summary>
        private void comboBoxPageSize_SelectedIndexChanged(bool Prepocitat, int rowIndex = -1)
        {
            // A missing or non-positive page size turns paging off entirely.
            int pageSize = SetObj?.OtherSettings?.PageSize ?? 0;
            if (pageSize <= 0)
            {
                return;
            }
            if (Prepocitat)
            {
                // For example, 45 rows with page size 20 give Ceiling(2.25) = 3 pages.
                PagesCount = (int)Math.Ceiling(((double)dataGridTable.Rows.Count) / pageSize);
                toolStripPagesCnt.Text = PagesCount > 0 ? " z " + PagesCount.ToString() : "";
            }
            // With one page or none, there is nothing to navigate.
            if (PagesCount <= 1)
            {
                return;
            }
            // If no row is given, the current cell's row is used. If there is no current cell,
            // nothing is shown.
            int row = rowIndex >= 0 ? rowIndex : (dataGridTable.CurrentCell?.RowIndex ?? -1);
            if (row >= 0)
            {
                // For example, row 45 with page size 20 gives 45 / 20 + 1 = page 3.
                int page = row / pageSize + 1;
                // The page is redrawn only when it differs from the number shown in the toolbar.
                if (page.ToString() != toolStripActualPage.Text)
                {
                    DisplayPage(page);
                }
                // Only a visible row can become the first displayed row.
                if (dataGridTable.Rows[row].Visible)
                {
                    dataGridTable.FirstDisplayedScrollingRowIndex = row;
                }
            }
        }

        private void HideInSystemTray(bool ZobrazitVPanelu)
        {
            ShowInTaskbar = ZobrazitVPanelu;
        }

        private void Show_App_BringToFront()
        {
            // The taskbar entry is restored and a minimized window is reopened before it is
            // activated.
            ShowInTaskbar = true;
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
            BringToFront();
        }

        /// <summary>
        /// Běží ve vlastním vlákně: zobrazí zprávu v okně zpráv a po chvíli ji smaže.
        /// </summary>
        private void MessageDisplayTrailToEmptyMessageInLabel(string Message, Color Barva)
        {
            try
            {
                // Invoke runs the update on the UI thread. If MailStatsWindow is null, the call is
                // skipped.
                MailStatsWindow?.Invoke(new Action(() =>
                {
                    MailStatsWindow.labMailMessage.ForeColor = Barva;
                    MailStatsWindow.labMailMessage.Text = Message;
                }));
                // The 5-second sleep blocks the calling thread, which is why this must run on its
                // own thread.
                Thread.Sleep(5000);
                MailStatsWindow?.Invoke(new Action(() => MailStatsWindow.labMailMessage.Text = ""));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private PatickaTabulky _MyFooter;
        /// <summary>
        /// The footer is created on first use and bound to toolStripRowsCnt.
        /// </summary>
        private PatickaTabulky MyFooter
        {
            get
            {
                if (_MyFooter == null)
                    _MyFooter = new PatickaTabulky(toolStripRowsCnt);
                return _MyFooter;
            }
        }

        /// <summary>
        /// Počet záznamů v tabulce v liště pod tabulkou.
        /// </summary>
        private sealed class PatickaTabulky
        {
            private readonly ToolStripLabel Popisek;

            public PatickaTabulky(ToolStripLabel popisek)
            {
                Popisek = popisek;
            }

            public void ShowRowsCount(int Pocet)
            {
                // For example, 12 gives "12 záznamů".
                Popisek.Text = Pocet.ToString() + " záznamů";
            }
        }

        #endregion

        #region Kontrola stavu zasilek

        /// <summary>
        /// Zjistí u dopravce historii stavů balíků jedné zásilky. Chyba dotazu se vrátí jako zpráva.
        /// </summary>
        private async Task<(string ShipmentId, Dictionary<string, Dictionary<string, JObject>> RouteWithUriList, string Message)> CheckOneNondeliveredPackage(Record shipment)
        {
            try
            {
                var stavy = await BBotObj.TrackV3Async(shipment.ShipperCode, shipment.ListOfPackages);
                // A null result from the carrier is replaced by an empty dictionary, so callers
                // never receive null.
                return (shipment.StringId, stavy ?? new Dictionary<string, Dictionary<string, JObject>>(), "");
            }
            catch (Exception ex)
            {
                // On failure, the shipment id is still returned, with an empty status map and the
                // exception message.
                return (shipment.StringId, new Dictionary<string, Dictionary<string, JObject>>(), ex.Message);
            }
        }

        #endregion

        #region Nastaveni Pohody a Balikobotu

        private void ChkPohodaE1UseCustomParams_CheckedChanged(object sender, EventArgs e)
        {
            PanelPohodaE1CustomParams.Enabled = ((CheckBox)sender).Checked;
        }

        private void RbPohodaSQL_SQLAutentif_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio handlers drive the same panel, enabling it only for SQL authentication.
            PanelPohodaSQLAutentifData.Enabled = RbPohodaSQL_SQLAutentif.Checked;
        }

        private void RbPohodaSQL_NTAutentif_CheckedChanged(object sender, EventArgs e)
        {
            PanelPohodaSQLAutentifData.Enabled = !RbPohodaSQL_NTAutentif.Checked;
        }

        private void ChkSaveDataToPohodaSQLE1_CheckedChanged(object sender, EventArgs e)
        {
            PanelPohodaSQL.Enabled = ((CheckBox)sender).Checked;
        }

        private void ChkSaveDataToPohodaMDB_CheckedChanged(object sender, EventArgs e)
        {
            PanelPohodaMDB.Enabled = ((CheckBox)sender).Checked;
        }

        private async void BtnPohodaSQLTestConnection_Click(object sender, EventArgs e)
        {
            string err;
            using (new HourGlass())
            {
                err = await PohodaObj.ConnectToSQL(TxtPohodaSQLServerAddress.Text, TxtPohodaSQLDatabaseName.Text, RbPohodaSQL_SQLAutentif.Checked,
                    TxtPohodaSQL_SQLAutentifName.Text, TxtPohodaSQL_SQLAutentifPass.Text);
                // The connection is closed right after the test. An empty err means success.
                PohodaObj.CloseConnectToSQL();
            }
            if (string.IsNullOrEmpty(err))
                MessageBox.Show("Spojení s SQL serverem Pohody je v pořádku.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Nepodařilo se připojit k SQL serveru Pohody: " + err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private async void BtnPohodaTestDatafile_Click(object sender, EventArgs e)
        {
            (string retErr, string usedDriver) res;
            using (new HourGlass())
            {
                res = await PohodaObj.ConnectToMdb(TxtPohodaMDBDatabasePath.Text, true);
                // The MDB connection is opened only for the test and is closed immediately.
                PohodaObj.CloseConnectToMdb();
            }
            if (string.IsNullOrEmpty(res.retErr))
                MessageBox.Show("Datový soubor Pohody je v pořádku (ovladač: " + res.usedDriver + ").", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Datový soubor Pohody nelze otevřít: " + res.retErr, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private async void btnPohodaTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                string[] jednotky;
                string databaze;
                using (new HourGlass())
                {
                    // The typed credentials are stored in the shared PohodaObj, so later calls use
                    // them even if the test fails.
                    PohodaObj.SetUserData(txtPohodaMserverUrl.Text, txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, CmbOrdersFilters.SelectedItem?.ToString() ?? "");
                    jednotky = await PohodaObj.GetAccountUnits();
                    databaze = await PohodaObj.GetDatabaseName();
                }
                // The first account unit returned is written back into the account-unit box.
                txtPohodaAccountUnit.Text = jednotky[0];
                MessageBox.Show("Spojení s Pohodou (mServer) je v pořádku." + Environment.NewLine + "IČ účetní jednotky: " + jednotky[0] +
                    (string.IsNullOrEmpty(databaze) ? "" : Environment.NewLine + "Databáze: " + databaze), "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Spojení s Pohodou se nepodařilo: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ChkUseTalralioApiV2_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the API-version box reconfigures BBotObj.
            NastavBBotObjPodleVerzeApi(ChkUseTalralioApiV2.Checked);
        }

        private async void BtnBbTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> dopravci;
                using (new HourGlass())
                {
                    // The typed credentials are stored in the shared BBotObj before the carrier
                    // list is requested.
                    BBotObj.SetUserData(TxtBbApiName.Text, TxtBbApiKey.Text, TxtBbEshopId.Text);
                    dopravci = await BBotObj.CarriersMy();
                }
                // A null list is reported as a credentials problem. Exceptions go to the catch
                // below instead.
                if (dopravci != null)
                    MessageBox.Show("Spojení s Balíkobotem je v pořádku. Počet aktivních dopravců: " + dopravci.Count + (dopravci.Count > 0 ? " (" + string.Join(", ", dopravci) + ")" : ""), "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("Balíkobot nevrátil seznam dopravců. Zkontrolujte přihlašovací údaje.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Spojení s Balíkobotem se nepodařilo: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Potvrdí napojení na zvolený zdroj dat: uloží ho do profilu, vyčistí tabulku a přepne
        /// funkce formuláře.
        /// </summary>
        private void BtnChangeDataSource_Click(object sender, EventArgs e)
        {
            string zdroj = CmbDataSource.SelectedValue?.ToString();
            // Nothing happens when no source is selected or the settings are not loaded.
            if (string.IsNullOrEmpty(zdroj) || SetObj?.OtherSettings == null)
            {
                return;
            }
            if (zdroj == SetObj.OtherSettings.ActualDataSource)
            {
                MessageBox.Show("Tento zdroj dat je již napojen.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("Opravdu chcete změnit napojení na '" + CmbDataSource.Text + "'? Tabulka se vyčistí.", "Změna napojení", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // The new source is recorded first, then the grid is cleared and the form functions
            // are switched, and only then are the settings saved.
            SetObj.OtherSettings.ActualDataSource = zdroj;
            ClearDataGrid(true);
            EnableFunctionsBasedOnDataSource(zdroj);
            DbObj.SaveSettings(SetObj, false);
        }

        #endregion
    }
}
