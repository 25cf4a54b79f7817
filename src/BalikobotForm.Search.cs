/*
 * Handles the main order grid: printing primary documents for checked rows, free-text and scanner
 * search, paging by hiding rows, the shipper-service mapping grid, and weight readings from a
 * scale. Scanner input enters through SearchGridKeyDownWrapper. It may switch the active profile
 * by order-number prefix, then calls SearchGrid, then runs expedition, parameter and label actions
 * on the found row by passing synthetic cell-click arguments to dgtCellContentClickHandlerAsync.
 * Paging state is PagesCount, SetObj.OtherSettings.PageSize and the toolStripActualPage text;
 * DisplayPage hides every row and then shows only the requested page's range. Scale data is
 * marshalled by GetDataFromScale onto the UI thread before GetDataFromScaleAsync writes the weight
 * into the current row's record and saves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Prints primary documents for every row whose "order_check" cell is checked, after a
        /// Yes/No confirmation. Each distinct PohodaId is sent once. A general report id is
        /// required; without one, an error naming repName is shown and nothing prints.
        /// </summary>
        private async void BtnPrintDoklady_Click(object sender, EventArgs e)
        {
            // Row indexes are collected before any await, so later changes to the check boxes do
            // not affect this print run.
            List<int> SelectedRowIndexes = dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => IsChecked(dataGridTable["order_check", r.Index])).Select(r => r.Index).ToList();

            // Counts checked rows, not distinct documents; two rows with the same PohodaId count
            // twice here but print once.
            int PocetBaliku = SelectedRowIndexes.Count();

            if (MessageBox.Show($"Chcete vytisknout primární doklady z Pohody pro {PocetBaliku} označených řádků?",
                    "Potvrzení tisku primárních dokladů", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string repName = "";
                //Сначала ищем индивидуальные для страны идентификаторы табличных отчётов.
                //Если их нет, то нужно использовать универсальный идентификатор из главного поля.
                int reportId = Functions.GetReportId(DbObj.ActualDatabase, ref repName);

                // Zero or a negative id means no report is configured, which leads to the else
                // branch.
                if (reportId > 0)
                {
                    string err = "";

                    // Distinct document ids as strings; the Contains check below keeps each id
                    // once, in first-seen row order.
                    List<string> PohodaIds = new List<string>();

                    // Filled only on the IsMinovio path, one entry per id added to PohodaIds, so
                    // position k in both lists refers to the same document.
                    List<int> ForCountryReportIds = new List<int>();

                    // The wait cursor stays up until the awaited PrintDoklad call has finished,
                    // because the using block ends after it.
                    using (HourGlass SpinningCursor = new HourGlass() { })
                    {
                        foreach (int rowIndex in SelectedRowIndexes)
                        {
                            // Maps the grid row to its record through GetIdOfClickedRow rather
                            // than using the row index directly.
                            Record ActualRecord = ListOfRecords[GetIdOfClickedRow(rowIndex)];
                            // Duplicate rows for the same document are skipped, and so is the
                            // per-country lookup for them, keeping both lists the same length.
                            if (!PohodaIds.Contains(ActualRecord.PohodaId.ToString()))
                            {
                                PohodaIds.Add(ActualRecord.PohodaId.ToString());

                                //Сначала ищем индивидуальные для страны идентификаторы табличных отчётов.
                                if (Functions.IsMinovio(TxtBbApiName.Text))
                                {
                                    // Reloads the e-mail settings before each lookup, so the
                                    // country mapping read below reflects the current settings.
                                    Program.frm1.SetObj.GetActualEmailSettings(true);
                                    // Looks up a report id for the record's AddressCountry; the
                                    // -10 is passed as given.
                                    int countryReportId = SetObj.EmailSettings.GetReportIdBasedOnCountry(DbObj.ActualDatabase, ActualRecord.AddressCountry, -10);

                                    // Only a positive country id is used; otherwise the general
                                    // reportId fills the slot, so the list never has gaps.
                                    if (countryReportId > 0)
                                    {
                                        ForCountryReportIds.Add(countryReportId);
                                    }
                                    else
                                    {
                                        ForCountryReportIds.Add(reportId);
                                    }
                                }
                            }
                        }

                        //Сначала ищем индивидуальные для страны идентификаторы табличных отчётов.
                        if (Functions.IsMinovio(TxtBbApiName.Text))
                        {
                            // On this path the per-document ids in ForCountryReportIds are passed,
                            // and -1 goes in the single-report argument.
                            err = await PohodaObj.PrintDoklad(PohodaIds, PohodaObj.AccountUnitIC, DbObj.ActualDatabase, "", -1, ForCountryReportIds);
                        }
                        else
                        {
                            // Every other path prints all documents with the one general reportId
                            // and no per-document list.
                            err = await PohodaObj.PrintDoklad(PohodaIds, PohodaObj.AccountUnitIC, DbObj.ActualDatabase, "", reportId, null);
                        }
                    }

                    // PrintDoklad reports failure through a non-empty string rather than an
                    // exception; empty means success.
                    if (!string.IsNullOrEmpty(err))
                    {
                        MessageBox.Show($"Při tisku nastala chyba: {err}", "Chyba", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Reached when no report id is set, so the user is told where to enter it.
                    MessageBox.Show(
                        $"Nezadali jste ID tiskové sestavy z Pohody pro {repName}. ID tiskové sestavy musíte zadat v menu Nastavení/Tiskárny.",
                        "Chyba",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Enables the panel with the order-item parcel-shop options only while this check box is
        /// checked.
        /// </summary>
        private void ChkUseOrderItemToFindParcelShop_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            if (cb.Checked)
            {
                PanelUseOrderItemToFindParcelShop.Enabled = true;
            }
            else
            {
                PanelUseOrderItemToFindParcelShop.Enabled = false;
            }
        }
        /// <summary>
        /// Same pattern for the shipping-address parcel-shop panel: the panel's Enabled state
        /// mirrors the check box.
        /// </summary>
        private void ChkUseShippingAddressToFindParcelShop_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            if (cb.Checked)
            {
                PanelUseShippingAddressToFindParcelShop.Enabled = true;
            }
            else
            {
                PanelUseShippingAddressToFindParcelShop.Enabled = false;
            }
        }
        /// <summary>
        /// Searches the DataGridView for a cell containing the specified text and scrolls to its location.
        /// </summary>
        /// <param name="text">The text to search for.</param>
        /// <returns>Whether the text was found, the index of the found row and an error message.</returns>
        public async Task<(bool success, int rowIndex, string err)> SearchGrid(string text, bool TextIsPohodaId,
            bool HledamCteckou, bool ShowMessageIfNotFound = true)
        {
            // Starts at -1, so the allowed-country test below is skipped and a text match is
            // accepted as found.
            int CountryLimit = -1;
            string alert = "";
            bool found = false;
            int FoundRowIndex = -1;
            try
            {
                if (HledamCteckou)
                {
                    // Scanner input is first passed through PostSeach, which may replace the text;
                    // an empty result ends the search at once with no toast and no paging.
                    text = await PostSeach(text, TextIsPohodaId);
                    if (string.IsNullOrEmpty(text))
                    {
                        // Returns an empty error string so callers treat this as a silent miss
                        // rather than a failure.
                        return (false, -1, "");
                    }
                }

                // The whole grid is searched (the page number is no row index: from page 2 rows 0 and 1
                // were skipped); the page of the found row is shown below.
                int StartOfSearch = 0;
                //Pokud užíváme skenování čárového kódu compackem nebo sečtečkou, tak nepotřebuji vyhledávat v určitých konkrétních sloupcích...
                //Odebírám proto poslední sloupec "parameters" i "checkbox" se zaškrtávátkem...
                int EndOfSearch = this.dataGridTable.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible) - 2; // Mono counts no column by GetColumnCount(Visible)

                // Scans row by row, and within a row by column index, so the first match in that
                // order wins, even on a hidden page.
                for (int i = StartOfSearch; i < this.dataGridTable.Rows.Count; i++)
                {
                    // Column indexes 0 through EndOfSearch are checked regardless of each column's
                    // own Visible flag; with 10 visible columns, EndOfSearch is 8 and indexes 0 to
                    // 8 are searched.
                    for (int j = 0; j <= EndOfSearch; j++)
                    {
                        // Cells with a null Value are skipped before ToString is called.
                        if (this.dataGridTable.Rows[i].Cells[j].Value != null)
                        {
                            //Hledám zcela konkrétní text v buňce, nebo část textu. Pokud hledám zcela konkrétní text, pak nesmí ve VS10 existovat prázdný řádek, protože správný metodou je dataGridView1.Rows[i].Cells[j].Value.ToString().Equals(text)
                            if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(this.dataGridTable.Rows[i].Cells[j].Value?.ToString()) && this.dataGridTable.Rows[i].Cells[j].Value.ToString()
                                    .IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                // The match is a case-insensitive substring test, so scanning
                                // "123" also matches a cell holding "A1234". Selection is cleared
                                // first so only the found row ends up selected.
                                dataGridTable.ClearSelection();
                                // The current cell is placed in the "parameters" column, which
                                // must exist or an exception is caught below as alert.
                                this.dataGridTable.CurrentCell = this.dataGridTable.Rows[i].Cells["parameters"];
                                this.dataGridTable.Rows[i].Selected = true;
                                // Called with false here and again with true and the row index
                                // after the loops; what each call does is decided inside that
                                // method.
                                comboBoxPageSize_SelectedIndexChanged(false);
                                found = true;
                                FoundRowIndex = i;
                                // Leaves the column loop; the row loop is left by the checks
                                // below.
                                break;
                            }
                        }
                    }

                    // The country filter can turn a match back into a miss and continue with the
                    // next row; otherwise the row loop stops.
                    if (found)
                    {
                        int CountryIsoColIndex = dataGridTable.Columns["country_iso"].Index;
                        if (CountryLimit >= 0 &&
                            dataGridTable.CurrentRow != null &&
                            dataGridTable.CurrentRow.Cells != null &&
                            dataGridTable.CurrentRow.Cells[CountryIsoColIndex] != null &&
                            !DbObj.AllowedCountryIsSpecifed(dataGridTable.CurrentRow.Cells[CountryIsoColIndex]
                                .Value.ToString()))
                        {
                            found = false;
                            continue;
                        }

                        break;
                    }

                    if (found) break;
                }

                // Runs whether or not a row was found; on a miss, FoundRowIndex is still -1.
                comboBoxPageSize_SelectedIndexChanged(true, FoundRowIndex);

                // Callers can turn off the not-found toast; the scanner path passes its own flag
                // through.
                if (found == false && ShowMessageIfNotFound)
                {
                    // A modal toast that the ToastWindow closes itself after two seconds.
                    var toast = new ToastWindow()
                    {
                        Message = "Záznam nenalezen.",
                        Duration = TimeSpan.FromSeconds(2)
                    };
                    // When minimized, the form is hidden to the tray and the toast is shown
                    // ownerless at a rectangle from GetToastRect, so it appears without restoring
                    // the window.
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        toast.ToastRect = Functions.GetToastRect(this);
                        this.Hide();
                        HideInSystemTray(false);

                        // InPostSearch is true only while the modal toast is open, so other code
                        // can tell the form is hidden for this reason.
                        InPostSearch = true;
                        toast.ShowDialog();
                        InPostSearch = false;

                        // After the toast closes, the form is shown again and brought to the
                        // front.
                        this.Show();
                        Show_App_BringToFront();
                    }
                    else
                    {
                        toast.ShowDialog(this);
                    }

                    // If the mail-stats window exists, its label is updated through Invoke, and a
                    // trail thread is started to show the message with the searched text.
                    if (MailStatsWindow != null)
                    {
                        MailStatsWindow.Invoke(new Action(() => MailStatsWindow.labMailMessage.Text = "Záznam nenalezen."));
                        if (MessageDisplayTrail != null)
                        {
                            // Waits for the previous trail thread to finish, so at most one such
                            // thread runs at a time.
                            MessageDisplayTrail.Join();
                        }

                        MessageDisplayTrail = new Thread(()
                            => MessageDisplayTrailToEmptyMessageInLabel(
                                $"Záznam nenalezen. Hledaný '{text}'.", Color.Red));
                        MessageDisplayTrail.Start();
                    }
                }

                // Refreshes the footer row count after every search that completes without an
                // exception.
                MyFooter.ShowRowsCount(dataGridTable.Rows.Count);
            }
            catch (Exception ex)
            {
                // Any exception becomes the returned error text; found and FoundRowIndex keep
                // whatever values they had reached.
                alert = ex.Message;
            }

            return (found, FoundRowIndex, alert);
        }
        /// <summary>
        /// Button-driven search: the text box value is trimmed, and empty or whitespace-only input
        /// does nothing. The result tuple is not used, so feedback comes only from the toast inside
        /// SearchGrid.
        /// </summary>
        private async Task SearchGridClickHandler()
        {
            string Text = TxtSearchGrid.Text;
            if (!string.IsNullOrEmpty(Text))
            {
                Text = Text.Trim();
            }

            if (!string.IsNullOrEmpty(Text))
            {
                var (success, rowIndex, err) = await SearchGrid(Text, false, false);
            }
        }
        private async void BtnSearchGrid_Click(object sender, EventArgs e)
        {
            await SearchGridClickHandler();
        }

        /// <summary>
        /// Resets the grid to full-row selection, clears the selection and empties the search box;
        /// it does not change paging or row visibility.
        /// </summary>
        private void BtnSearchCancel_Click(object sender, EventArgs e)
        {
            dataGridTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridTable.ClearSelection();
            TxtSearchGrid.Text = "";
        }
        /// <summary>
        /// Opens the parameters window for a row by passing a synthetic click on its "parameters"
        /// cell to the shared cell-click handler.
        /// </summary>
        public async Task OtevriOknoSParametry(int rowIndex)
        {
            int colParametersIndex = dataGridTable.Columns["parameters"].Index;

            DataGridViewDisableButtonCell parametersCell =
                (DataGridViewDisableButtonCell)dataGridTable[colParametersIndex, rowIndex];
            // A disabled parameters button blocks the action, matching what a mouse click on that
            // cell could do.
            if (parametersCell.Enabled)
            {
                // When ChkCheckIfLabelAlreadyExists is on, rows whose record already has packages
                // are skipped; when it is off, the window opens either way.
                if (!ListOfRecords[GetIdOfClickedRow(rowIndex)].HasPackages() ||
                    !ChkCheckIfLabelAlreadyExists.Checked)
                {
                    DataGridViewCellEventArgs eParameters =
                        new DataGridViewCellEventArgs(colParametersIndex, rowIndex);
                    await dgtCellContentClickHandlerAsync(dataGridTable, eParameters, false, "");
                }
            }
        }
        /// <summary>
        /// Creates and then prints the label for a row by sending synthetic clicks on
        /// "create_label" and "print_label" to the shared cell-click handler; PrinterName is
        /// forwarded only with the print click.
        /// </summary>
        public async Task TiskniStitek(int rowIndex, string PrinterName)
        {
            int colPrintIndex = dataGridTable.Columns["print_label"].Index;
            int colCreateIndex = dataGridTable.Columns["create_label"].Index;

            DataGridViewDisableButtonCell createCell =
                (DataGridViewDisableButtonCell)dataGridTable[colCreateIndex, rowIndex];

            // With ChkSerialScannerNetiskniJizVytisknutyStitek on, a record that already has
            // packages is neither created nor printed again.
            if (!ChkSerialScannerNetiskniJizVytisknutyStitek.Checked ||
                !ListOfRecords[GetIdOfClickedRow(rowIndex)].HasPackages())
            {
                // Create runs only if its button cell is enabled; print is still tried even when
                // create was skipped.
                if (createCell.Enabled)
                {
                    DataGridViewCellEventArgs eCreate =
                        new DataGridViewCellEventArgs(colCreateIndex, rowIndex);

                    await dgtCellContentClickHandlerAsync(dataGridTable, eCreate, false, "");
                }

                // The print cell's Enabled state is read after the create handler has finished, so
                // any change that handler made to it is seen here.
                if (((DataGridViewDisableButtonCell)dataGridTable[colPrintIndex, rowIndex]).Enabled)
                {
                    DataGridViewCellEventArgs ePrint =
                        new DataGridViewCellEventArgs(colPrintIndex, rowIndex);

                    await dgtCellContentClickHandlerAsync(dataGridTable, ePrint, false, PrinterName);
                }
            }
        }
        /// <summary>
        /// Returns the tooltip text of the row's "errors" cell, or an empty string when there is
        /// none. It reads the grid of Program.frm1, not this instance's grid.
        /// </summary>
        public string GetMessageFromErrorCell(int rowIndex)
        {
            string Vystup = "";
            string ToolTipText = Program.frm1.dataGridTable.Rows[rowIndex].Cells["errors"]?.ToolTipText;
            if (!string.IsNullOrEmpty(ToolTipText))
            {
                Vystup = ToolTipText;
            }

            return Vystup;
        }
        /// <summary>
        /// Handles a key from the search box or an outside scanner request. With the scanner on and
        /// Enter pressed, it may switch the profile, searches, and runs follow-up actions on the
        /// found row. It returns search errors and the row's error tooltip joined by new lines.
        /// </summary>
        async Task<string> SearchGridKeyDownWrapper(Keys KeyCode, string InputSearchString, string PrinterName = "",
            bool InputSearchStringIsPohodaId = false, bool ShowErrorMessageIfNotFound = true, int PocetBaliku = 0)
        {
            string err = "";
            // With the scanner off, only Return triggers the plain button-style search, and no
            // error text is returned.
            if (ChkActivateScanner.Checked)
            {
                // Keys.Enter and Keys.Return have the same value in WinForms, so this is a
                // single-key test.
                if (KeyCode == Keys.Enter || KeyCode == Keys.Return)
                {
                    string searchString = InputSearchString;
                    if (!string.IsNullOrEmpty(searchString))
                    {
                        // Trimming can leave an empty string; then no search is done, but the box
                        // is still cleared and focused below.
                        searchString = searchString.Trim();
                    }
                    if (!string.IsNullOrEmpty(searchString))
                    {
                        //Zákazníci nezadávají do pole "Vaše poznámka" žádnou poznámku, která by se posílala do ERP.
                        //Místo toho najdu profil Shoptetu, který ma v prefixu objednacího čísla tento prefix a nastavím ho v comboboxu.
                        if (Functions.IsGALNENO(TxtBbApiName.Text))
                        {
                            Settings? setObj = null;
                            using (HourGlass SpinningCursor = new HourGlass() { })
                            {
                                // Picks the first profile whose Shoptet settings have an ExportUrl
                                // and an OrderNumberPrefix that starts the scanned text
                                // case-insensitively; with prefix "AB", scanning "ab123" matches.
                                setObj = ListOfProfiles.Find(x => x.Shoptet != null && !string.IsNullOrEmpty(x.Shoptet.ExportUrl) && !string.IsNullOrEmpty(x.Shoptet.OrderNumberPrefix) && searchString.StartsWith(x.Shoptet.OrderNumberPrefix, StringComparison.OrdinalIgnoreCase));
                            }

                            if (setObj != null)
                            {
                                int StartSelectedIndex = CmbProfiles.SelectedIndex;
                                int newSelectedIndex = Functions.FindTextValueInSimpleCombobox(CmbProfiles, setObj.ProfileName);

                                // The profile is switched only if it is listed in CmbProfiles and
                                // differs from the selected one, so repeated scans of one profile
                                // do not reload its settings.
                                if (newSelectedIndex >= 0 && StartSelectedIndex != newSelectedIndex)
                                {
                                    // A pending save flag on the current profile is cleared and
                                    // the commit wrapper is run before switching, so that state is
                                    // handled before the new profile loads.
                                    if (SetObj.Shoptet?.ForGALNENOOrdersExportWasDownloadedAndSettingMustBeSaved == true)
                                    {
                                        SetObj.Shoptet.ForGALNENOOrdersExportWasDownloadedAndSettingMustBeSaved = false;
                                        CmbProfilesSelectionChangeCommittedWrapper();
                                    }

                                    // Switches the combo box and loads that profile's settings
                                    // before the grid is searched, so the search runs against the
                                    // chosen profile's data.
                                    await NastaviProfilVComboboxuANahrajeSpravneNastaveni(newSelectedIndex, setObj.ProfileName);
                                }
                            }

                        }//Konec  if (Functions.IsGALNENO(TxtBbApiName.Text))
                        else if (Functions.IsSolnetiask(TxtBbApiName.Text))
                        {
                            Settings? setObj = null;
                            using (HourGlass SpinningCursor = new HourGlass() { })
                            {
                                // Same prefix rule using Weby24 settings, which need a Server, a
                                // CustomerKey and an OrderNumberPrefix to qualify.
                                setObj = ListOfProfiles.Find(x => x.Weby24 != null && !string.IsNullOrEmpty(x.Weby24.Server) && !string.IsNullOrEmpty(x.Weby24.CustomerKey) && !string.IsNullOrEmpty(x.Weby24.OrderNumberPrefix) && searchString.StartsWith(x.Weby24.OrderNumberPrefix, StringComparison.OrdinalIgnoreCase));
                            }

                            if (setObj != null)
                            {
                                int StartSelectedIndex = CmbProfiles.SelectedIndex;
                                int newSelectedIndex = Functions.FindTextValueInSimpleCombobox(CmbProfiles, setObj.ProfileName);

                                if (newSelectedIndex >= 0 && StartSelectedIndex != newSelectedIndex)
                                {
                                    await NastaviProfilVComboboxuANahrajeSpravneNastaveni(newSelectedIndex, setObj.ProfileName);
                                }
                            }

                        }//Konec  else if (Functions.IsSolnetiask(TxtBbApiName.Text))

                        else
                        {
                            if (Functions.IsCalberioCz(TxtBbApiName.Text))
                            {
                                Settings? setObj = null;
                                using (HourGlass SpinningCursor = new HourGlass() { })
                                {
                                    // Here the match uses OtherSettings.PohodaCisRadaPrefix;
                                    // profiles without that prefix are never chosen.
                                    setObj = ListOfProfiles.Find(x => x.OtherSettings != null && !string.IsNullOrEmpty(x.OtherSettings.PohodaCisRadaPrefix) && searchString.StartsWith(x.OtherSettings.PohodaCisRadaPrefix, StringComparison.OrdinalIgnoreCase));
                                }

                                if (setObj != null)
                                {
                                    int StartSelectedIndex = CmbProfiles.SelectedIndex;
                                    int newSelectedIndex = Functions.FindTextValueInSimpleCombobox(CmbProfiles, setObj.ProfileName);

                                    if (newSelectedIndex >= 0 && StartSelectedIndex != newSelectedIndex)
                                    {
                                        await NastaviProfilVComboboxuANahrajeSpravneNastaveni(newSelectedIndex, setObj.ProfileName);
                                    }
                                }
                            }
                        }

                        // The user list is shown before the search when ChkUsersShowUserDialog is
                        // checked.
                        if (ChkUsersShowUserDialog.Checked)
                        {
                            UkazSeznamUzivatelu();
                        }

                        //Vlastní vyhledávání
                        var (found, rowIndex, err_TMP) = await SearchGrid(searchString, InputSearchStringIsPohodaId, true, ShowErrorMessageIfNotFound);
                        // The search error becomes the base of the returned text; row errors are
                        // appended to it later.
                        err = err_TMP;

                        // A positive PocetBaliku from the caller overwrites the record's
                        // PackagesCount; 0 leaves it unchanged.
                        if (found && rowIndex >= 0 && PocetBaliku > 0)
                        {
                            ListOfRecords[GetIdOfClickedRow(rowIndex)].PackagesCount = PocetBaliku;
                        }

                        // The expedition window opens only when expedition is enabled, auto-open
                        // is enabled and the record's IsExpeditionOk returns false; the out
                        // message is not used here.
                        if (found && rowIndex >= 0 && ChkUseExpedition.Checked && ChkOpenExpeditionFormAfterRecordLoad.Checked && (!ListOfRecords[GetIdOfClickedRow(rowIndex)].IsExpeditionOk(out string s)))
                        {
                            int colExpeditionIndex = dataGridTable.Columns["expedition"].Index;

                            DataGridViewDisableButtonCell expeditionCell = (DataGridViewDisableButtonCell)dataGridTable[colExpeditionIndex, rowIndex];
                            if (expeditionCell.Enabled)
                            {
                                DataGridViewCellEventArgs eExpedition = new DataGridViewCellEventArgs(colExpeditionIndex, rowIndex);
                                // Unlike the other synthetic clicks, this one passes true as the
                                // third argument.
                                await dgtCellContentClickHandlerAsync(dataGridTable, eExpedition, true, "");
                            }
                        }

                        // Order of follow-up actions is expedition, then parameters, then label,
                        // each awaited before the next starts.
                        if (found && rowIndex >= 0 && ChkSerialScannerOtevriParametry.Checked)
                        {
                            await OtevriOknoSParametry(rowIndex);
                        }

                        if (found && rowIndex >= 0 && ChkCreateLabelUsingScanner.Checked)
                        {
                            await TiskniStitek(rowIndex, PrinterName);
                        }

                        if (found && rowIndex >= 0)
                        {
                            // WinForms refuses to make a cell in an invisible row current, so a
                            // hidden row is shown briefly, made current and hidden again, keeping
                            // the page view unchanged.
                            if (!dataGridTable.Rows[rowIndex].Visible)
                            {
                                dataGridTable.Rows[rowIndex].Visible = true;
                                //This operation selects the cell and puts the focus on it, it allows editing of the cell
                                dataGridTable.CurrentCell = dataGridTable.Rows[rowIndex].Cells["order_check"];
                                dataGridTable.Rows[rowIndex].Visible = false;
                            }
                            else
                            {
                                this.dataGridTable.CurrentCell =
                                    this.dataGridTable.Rows[rowIndex].Cells["order_check"];
                            }

                            // The row's error tooltip is read after all actions have run, so
                            // errors those actions set on the row are included.
                            string? RowError = GetMessageFromErrorCell(rowIndex);
                            if (!string.IsNullOrEmpty(RowError))
                            {
                                if (!string.IsNullOrEmpty(err))
                                {
                                    err += Environment.NewLine;
                                }

                                err += RowError;
                            }
                        }
                    }

                    // Clears the search box and returns focus to it whenever the scanner branch
                    // handles Enter, ready for the next scan.
                    TxtSearchGrid.Clear();
                    TxtSearchGrid.Focus();
                }
            }
            else if (KeyCode == Keys.Return)
            {
                await SearchGridClickHandler();
            }

            return err;
        }
        /// <summary>
        /// Only Return is handled; the text is searched while holding FrontaVnejsichPozadavku, so
        /// it cannot run at the same time as other code that waits on it first.
        /// </summary>
        private async void TxtSearchGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return; // Pokud není stisknutá klávesa Enter, nechám metodu volající pokračovat dále.
            }

            // The text is read before waiting, so the value searched is the one present when
            // Return was pressed.
            string Text = ((TextBox)sender).Text;

            await FrontaVnejsichPozadavku.WaitAsync();
            try
            {
                await SearchGridKeyDownWrapper(e.KeyCode, Text, "", false, true, 0);
            }
            finally
            {
                // Released in finally so an exception in the search cannot leave the queue
                // blocked.
                FrontaVnejsichPozadavku.Release();
            }
        }
        /// <summary>
        /// Reads the current page from the toolbar text; anything that is not a positive integer
        /// gives 0.
        /// </summary>
        private int GetActualPage()
        {
            int Vystup = 0;
            if (int.TryParse(toolStripActualPage.Text, out int cislo) && cislo > 0)
            {
                Vystup = cislo;
            }

            return Vystup;
        }
        /// <summary>
        /// Shows one page by hiding every real row and then making visible those whose index falls
        /// in the page range; the new-row placeholder is left untouched.
        /// </summary>
        private void DisplayPage(int Page)
        {
            //Nejprve skryji všechny řádky, v dalších krocích zobrazím řádky požadované stránky
            dataGridTable.Rows.OfType<DataGridViewRow>().ToList().ForEach(row =>
            {
                if (!row.IsNewRow)
                {
                    row.Visible = false;
                }
            });

            // Page 0 or below leaves every row hidden and the page label unchanged.
            if (Page > 0)
            {
                try
                {
                    using (HourGlass SpinningCursor = new HourGlass() { })
                    {
                        // For PageSize 20 and Page 3, Od is 40 and Do is 59, so rows 40 to 59 are
                        // candidates.
                        int Od = SetObj.OtherSettings.PageSize * (Page - 1);
                        int Do = (SetObj.OtherSettings.PageSize * Page) - 1;

                        foreach (DataGridViewRow row in dataGridTable.Rows)
                        {
                            if ((row.Index >= Od) && (row.Index <= Do))
                            {
                                // Rows for which HasRowATag returns true stay hidden even inside
                                // the range.
                                if (HasRowATag(row) == false)
                                {
                                    dataGridTable.Rows[row.Index].Visible = true;
                                }
                            }
                        }

                        // The page label is updated only after the rows have been shown, so
                        // GetActualPage then reads the new page.
                        toolStripActualPage.Text = Page.ToString();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Nastala chyba při stránkování: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void toolStripNextBtn_Click(object sender, EventArgs e)
        {
            // When the label is unreadable, GetActualPage gives 0 and Next goes to page 1 if any
            // pages exist.
            int ActualPage = GetActualPage();
            ActualPage++;
            // Pages past PagesCount are ignored, so Next on the last page does nothing.
            if (ActualPage <= PagesCount)
            {
                DisplayPage(ActualPage);
            }
        }
        private void toolStripPrevBtn_Click(object sender, EventArgs e)
        {
            // Going below page 1 is ignored, so Previous on the first page does nothing.
            int ActualPage = GetActualPage();
            ActualPage--;
            if (ActualPage >= 1)
            {
                DisplayPage(ActualPage);
            }
        }
        /// <summary>
        /// Does nothing when there are no pages, for example when the grid is empty.
        /// </summary>
        private void toolStripFirstBtn_Click(object sender, EventArgs e)
        {
            if (PagesCount >= 1)
            {
                DisplayPage(1);
            }
        }
        /// <summary>
        /// Jumps to page PagesCount, which RecountPagesCnt sets.
        /// </summary>
        private void toolStripLastBtn_Click(object sender, EventArgs e)
        {
            if (PagesCount >= 1)
            {
                DisplayPage(PagesCount);
            }
        }
        /// <summary>
        /// Keyboard shortcuts for paging: Ctrl+N next, Ctrl+P previous, Ctrl+F first, Ctrl+L last;
        /// other keys pass through.
        /// </summary>
        private void BalikobotForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
            {
                toolStripNextBtn_Click(sender, new EventArgs());
                return;
            }

            if (e.Control && e.KeyCode == Keys.P)
            {
                toolStripPrevBtn_Click(sender, new EventArgs());
                return;
            }

            if (e.Control && e.KeyCode == Keys.F)
            {
                toolStripFirstBtn_Click(sender, new EventArgs());
                return;
            }

            if (e.Control && e.KeyCode == Keys.L)
            {
                toolStripLastBtn_Click(sender, new EventArgs());
                return;
            }
        }
        /// <summary>
        /// Lazily yields grid rows whose Tag is null; the filter runs each time the result is
        /// enumerated.
        /// </summary>
        private IEnumerable<DataGridViewRow> GetRowsWithoutTag()
        {
            return dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => r.Tag == null);
        }
        /// <summary>
        /// Přepočítá počet stránek podle velikosti stránky a zobrazí první stránku.
        /// </summary>
        /// <param name="pageSize"></param>
        private void RecountPagesCnt(int pageSize)
        {
            // Uses every grid row, tagged or not; 45 rows with page size 20 give
            // Math.Ceiling(2.25) = 3 pages.
            PagesCount = (int)Math.Ceiling(((double)this.dataGridTable.Rows.Count) / pageSize);
            // With no rows, PagesCount becomes 0 and neither the page-count label nor the visible
            // rows are updated.
            if (PagesCount > 0)
            {
                toolStripPagesCnt.Text = " z " + PagesCount.ToString();
                DisplayPage(1);
            }
        }
        /// <summary>
        /// Stores a new numeric page size in the settings and recounts pages, which also jumps to
        /// page 1; items that are not numbers are ignored.
        /// </summary>
        private void toolStripCmbPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cmb = (ToolStripComboBox)sender;
            if (cmb.SelectedItem != null)
            {
                if (int.TryParse(cmb.SelectedItem.ToString(), out int cislo))
                {
                    SetObj.OtherSettings.PageSize = cislo;
                    RecountPagesCnt(SetObj.OtherSettings.PageSize);
                }
            }
        }
        /// <summary>
        /// Fills the service-mapping grid with one row per service of every shipper in
        /// BBotObj.AllShippersData, in key order, and then overlays each row with the saved mapping
        /// from SetObj.ServicesMapping.
        /// </summary>
        private void BtnReadShippersServicesForMapping_Click(object sender, EventArgs e)
        {
            // The grid is unbound and emptied first, so repeated clicks do not duplicate rows.
            dgvServicesMapping.DataSource = null;
            dgvServicesMapping.Rows.Clear();
            dgvServicesMapping.Refresh();

            //Ve SetObj.Ble.Shippers je jen aktivní vybraný dopravce. V Program.frm1.BBotObj.AllShippersData je celý číselník dopravců.
            if (BBotObj.AllShippersData != null && BBotObj.AllShippersData.Count() > 0)
            {
                //Order by dictionary
                var sortedDictionaryOfShippers = new SortedDictionary<string, Shipper>(BBotObj.AllShippersData);

                // The SortedDictionary copy orders the shippers by key without changing the source
                // dictionary.
                foreach (KeyValuePair<string, Shipper> shipperItem in sortedDictionaryOfShippers)
                {
                    Shipper shipper = shipperItem.Value;

                    if (shipper.services != null && shipper.services.Count > 0)
                    {
                        foreach (Dictionary<string, string> service in shipper.services)
                        {
                            //Zásilkovna jako jediná rozlišuje dva produkty pro různé zasílání dle doručovací adresy a to jestli je
                            //směřováno na výdejní místo v rámci "branch": "true".
                            //Pokud je dopravcem Zásilkovna tak spárovat jen dvojici  služba a výdejní místo.
                            if (((shipperItem.Key == "zasilkovna") && service.ContainsKey("branch") && service["branch"] != "true") || (shipperItem.Key != "zasilkovna"))
                            {
                                // Column order is shipper key, full name, service id, service
                                // name; these fill the cells read below as col_shipper_id and
                                // col_service_id.
                                dgvServicesMapping.Rows.Add(shipperItem.Key, shipper.shipper_fullname,
                                    service["id"], service["name"]);
                            }
                        }
                    }

                    // Tests shipper.code rather than the dictionary key and adds one extra row
                    // with service id "xxx" for that shipper.
                    if (shipper.code.Equals("zasilkovna"))
                    {
                        dgvServicesMapping.Rows.Add(shipperItem.Key, shipper.shipper_fullname,
                            "xxx", "Výdejní pobočka");
                    }
                }

                // Walks the rows of Program.frm1's mapping grid, the same rows added above when
                // this form is that instance.
                foreach (DataGridViewRow row in Program.frm1.dgvServicesMapping.Rows)
                {
                    string ShipperId = (string)row.Cells["col_shipper_id"].Value;
                    string ServiceId = (string)row.Cells["col_service_id"].Value;

                    DataGridViewTextBoxCell cellCode = (DataGridViewTextBoxCell)row.Cells["col_item_code"];
                    DataGridViewTextBoxCell cellName = (DataGridViewTextBoxCell)row.Cells["col_service_custom_name"];
                    DataGridViewCheckBoxCell cellActive = (DataGridViewCheckBoxCell)row.Cells["col_is_active"];
                    DataGridViewComboBoxCell cellServicePlacement = (DataGridViewComboBoxCell)row.Cells["col_service_place"];
                    // The placement combo is unbound and reset before being rebound to
                    // Consts.ShipperServiceNamesPlacement, showing Value and storing Key.
                    cellServicePlacement.DataSource = null;
                    cellServicePlacement.Items.Clear();
                    cellServicePlacement.Value = null;
                    cellServicePlacement.DataSource = new BindingSource(Consts.ShipperServiceNamesPlacement, null);
                    cellServicePlacement.DisplayMember = "Value";
                    cellServicePlacement.ValueMember = "Key";

                    // Defaults each row to the first placement key, so rows without a saved
                    // mapping still get a valid selection.
                    if (cellServicePlacement.Items?.Count > 0)
                    {
                        KeyValuePair<string, string> firstItem = (KeyValuePair<string, string>)cellServicePlacement.Items[0];
                        cellServicePlacement.Value = firstItem.Key;
                    }

                    // Saved mappings are matched on both shipper id and service id, and the first
                    // match is used.
                    ServiceMapping? service = SetObj.ServicesMapping.ServicesMappingList.Where(service =>
                        service.ShipperId == ShipperId && service.ServiceId == ServiceId).FirstOrDefault();

                    if (service != null)
                    {
                        cellActive.Value = service.IsActive;

                        if (service.ListCustomShippingNames?.Count() > 0)
                        {
                            // Lists are joined with "; " for display; codes ["A","B"] show as "A;
                            // B". Empty lists leave the cell unchanged.
                            cellName.Value = string.Join("; ", service.ListCustomShippingNames);
                        }

                        if (service.ListDocumentItemCodes?.Count() > 0)
                        {
                            cellCode.Value = string.Join("; ", service.ListDocumentItemCodes);
                        }

                        // A saved placement is applied only if it is a known key, otherwise the
                        // first-item default stays.
                        if (!string.IsNullOrEmpty(service.ServicePlacement) && Consts.ShipperServiceNamesPlacement.ContainsKey(service.ServicePlacement))
                        {
                            cellServicePlacement.Value = service.ServicePlacement;
                        }
                    }
                }
            }
            else
            {
                // The full shipper list is needed first; the message names the settings button
                // that loads it.
                MessageBox.Show($"Není načtený číselník dopravců. Záložka 'Nastavení/Balíkobot' a tlačíko '{BtnBbSaveBBotData.Text}'.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The mapping panel is enabled exactly while the check box is checked.
        /// </summary>
        private void ChkAllowServiceMapping_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = (CheckBox)sender;
            if (checkbox.Checked)
            {
                PanelServiceMapping.Enabled = true;
            }
            else
            {
                PanelServiceMapping.Enabled = false;
            }

        }
        /// <summary>
        /// Commits a placement combo change as soon as it is made, so CellValueChanged fires at
        /// once rather than when the cell loses focus.
        /// </summary>
        private void dgvServicesMapping_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[grid.CurrentCell.ColumnIndex].Name == "col_service_place" && grid.IsCurrentCellDirty)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                grid.EndEdit();
            }
        }
        /// <summary>
        /// When a row's placement changes, the placement decides which text cell is editable:
        /// "gDocumentItems" opens the item-code cell and locks the custom-name cell, and
        /// "gShipperName" does the reverse.
        /// </summary>
        private void dgvServicesMapping_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex].Name == "col_service_place")
            {
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)grid["col_service_place", e.RowIndex];
                if (cell.Value != null)
                {
                    DataGridViewTextBoxCell cellCode = (DataGridViewTextBoxCell)grid["col_item_code", e.RowIndex];
                    DataGridViewTextBoxCell cellName = (DataGridViewTextBoxCell)grid["col_service_custom_name", e.RowIndex];
                    // Any other placement value leaves both cells' read-only state as it was.
                    switch (cell.Value.ToString())
                    {
                        case "gDocumentItems":
                            Functions.SetReadOnlyTextboxCell(ref cellCode, false);
                            Functions.SetReadOnlyTextboxCell(ref cellName, true);
                            break;
                        case "gShipperName":
                            Functions.SetReadOnlyTextboxCell(ref cellCode, true);
                            Functions.SetReadOnlyTextboxCell(ref cellName, false);
                            break;
                    }

                    // Invalidates dataGridTable, the main order grid, rather than the mapping grid
                    // whose cells changed.
                    dataGridTable.Invalidate();
                }
            }
        }
        /// <summary>
        /// Handles one block of raw scale bytes. In test mode it shows the bytes and the parsed
        /// weight. Otherwise it writes a positive weight into the current row's record, saves it,
        /// and can create and print the label. Any error is shown unless running from the command
        /// line.
        /// </summary>
        public async Task GetDataFromScaleAsync(List<byte> data)
        {
            string err = "";
            if (data != null && data.Count() > 0)
            {
                try
                {
                    string? comboValue = CmbScaleType.SelectedValue?.ToString();
                    string Mezivysledek = "";
                    if (ChkScaleReadTestData.Checked)
                    {
                        // Each byte becomes a two-digit hex pair, so bytes 0x0A and 0xFF show as
                        // "0A FF".
                        var hexArray = data.Select(b => BitConverter.ToString(new byte[] { b })).ToList();
                        TxtScaleTestData.Text = String.Join(" ", hexArray);

                        float weight = Functions.ParseWeightFromScaleData(data, comboValue, out Mezivysledek);
                        // A new positive weight replaces the displayed one and beeps only when the
                        // text actually changes, so repeated identical readings stay quiet.
                        if (weight > 0)
                        {
                            if (TxtScaleTestWeight.Text != weight.ToString())
                            {
                                TxtScaleTestWeight.Text = weight.ToString();
                                Functions.Beep();
                            }
                        }
                        else if (weight == -1)
                        {
                            err = Mezivysledek;
                        }
                        else
                        {
                            TxtScaleTestWeight.Text = "";
                            err = Mezivysledek;
                        }
                    }
                    else
                    {
                        float weight = Functions.ParseWeightFromScaleData(data, comboValue, out Mezivysledek);
                        if (weight > 0)
                        {
                            // With an empty grid, a valid weight is dropped without any message.
                            if (dataGridTable.Rows.Count > 0)
                            {
                                if (dataGridTable.CurrentCell != null && dataGridTable.CurrentCell.RowIndex >= 0)
                                {
                                    Record ActualRecord = ListOfRecords[GetIdOfClickedRow(dataGridTable.CurrentCell.RowIndex)];
                                    // The weight is not written for records where IsSvezeno
                                    // returns true, or when it equals the stored weight, which
                                    // also skips saving and label creation.
                                    if (!ActualRecord.IsSvezeno() && ActualRecord.Options.Weight != weight)
                                    {
                                        ActualRecord.Options.Weight = weight;
                                        Functions.UpdateWeightInDatagridRow(dataGridTable, ActualRecord); // the row shows the new weight

                                        // With ChkNetworkSecurity on, only the weight is updated
                                        // through UpdateWeight; otherwise the whole record is
                                        // saved through SaveRecord.
                                        if (ChkNetworkSecurity.Checked)
                                        {
                                            if (!DbObj.UpdateWeight(ActualRecord, ActualRecord.Options.Weight, ChkNetworkSecurity.Checked))
                                            {
                                                err = $"Váha se načetla v pořádku, ale nepodařilo se uložit parametry zásilky do databáze. Zkuste restartovat aplikaci.";
                                            }
                                        }
                                        else
                                        {
                                            if (!DbObj.SaveRecord(ActualRecord, ChkNetworkSecurity.Checked))
                                            {
                                                err = $"Váha se načetla v pořádku, ale nepodařilo se uložit parametry zásilky do databáze. Zkuste restartovat aplikaci.";
                                            }
                                        }

                                        if (string.IsNullOrEmpty(err))
                                        {
                                            // A 1500 Hz beep lasting 500 ms confirms a stored
                                            // weight; it sounds only when saving succeeded.
                                            Console.Beep(1500, 500);
                                            if (ChkScaleCreateLabelAfterScaling.Checked)
                                            {
                                                // Uses the same create-then-print sequence as
                                                // TiskniStitek, but with an empty printer name and
                                                // without the existing-package check.
                                                int rowIndex = dataGridTable.CurrentCell.RowIndex;
                                                int colPrintIndex = dataGridTable.Columns["print_label"].Index;
                                                int colCreateIndex = dataGridTable.Columns["create_label"].Index;
                                                DataGridViewDisableButtonCell createCell =
                                                    (DataGridViewDisableButtonCell)dataGridTable[colCreateIndex, rowIndex];
                                                if (createCell.Enabled)
                                                {
                                                    DataGridViewCellEventArgs eCreate =
                                                        new DataGridViewCellEventArgs(colCreateIndex, rowIndex);
                                                    await dgtCellContentClickHandlerAsync(dataGridTable, eCreate, false, "");
                                                }

                                                if (((DataGridViewDisableButtonCell)dataGridTable[colPrintIndex, rowIndex]).Enabled)
                                                {
                                                    DataGridViewCellEventArgs ePrint =
                                                        new DataGridViewCellEventArgs(colPrintIndex, rowIndex);
                                                    await dgtCellContentClickHandlerAsync(dataGridTable, ePrint, false,"");
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A valid weight with no current row tells the user to click
                                    // the row that should receive it.
                                    err = $"V hlavní tabulce není žádný aktivní řádek, není kam zapsat načtenou váhu. Klikněte na řádek, do kterého chcete načíst váhu.";
                                }
                            }
                        }
                        else
                        {
                            // A zero or negative parse result shows the parser's intermediate
                            // message as the error.
                            err = Mezivysledek;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from parsing, saving or the click handlers become the displayed
                    // error.
                    err = ex.Message;
                }
            }
            else
            {
                err = $"Z váhy dorazila prázdná data. Zkontrolujte funkčnost váhy.";
            }

            // When running from the command line, errors are not shown in a message box.
            if (!string.IsNullOrEmpty(err)  && !IsRunFromCommandLine)
            {
                MessageBox.Show(err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Entry point for scale data from another thread; the async handler is queued onto the UI
        /// thread with BeginInvoke and its Task is not awaited, so this method returns immediately.
        /// </summary>
        public void GetDataFromScale(List<byte> data)
        {
            if (InvokeRequired)
            {
                Func<Task> argAction = async () => 
                {
                    await GetDataFromScaleAsync(data);
                    return;
                };


                // BeginInvoke returns at once; errors inside GetDataFromScaleAsync are caught and
                // shown by that method.
                this.BeginInvoke(argAction);
            }
        }
    }/*Konec public partial class BalikobotForm : System.Windows.Forms.Form*/
}/*Konec namespace TalneZo*/
