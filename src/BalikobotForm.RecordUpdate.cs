/*
 * Re-reads one record from whichever external data source is active and rebuilds its grid row,
 * removes grid rows, keeps a few settings controls consistent, and opens the picking window for
 * checked records. UpdateRecordFromSystem copies the current GUI connection values into the active
 * source object, fetches XML filtered to the record's number, drops cached per-stock-item data for
 * that record's items, and hands the XML to ReadXMLData for the same row index.
 * BtnExpeditionList_Click turns checked rows into a set of Record objects through ListOfRecords
 * and caps how many there can be. It has ExpeditionPickingCommon prepare its static lists, builds
 * groupings from them, and shows the picking dialog modally. Picking changes are saved only when
 * the dialog returns OK and a change was detected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;


namespace TalneZo
{
    public partial class BalikobotForm : Form
    {

       

        /// <summary>
        /// Načte data ze systému a aktualizuje jeden vybraný řádek
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <param name="ShowInfoMessages"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        private async Task UpdateRecordFromSystem(int RowIndex, bool ShowInfoMessages, Record record)
        {

            // In individual-shipment database mode the method stops here, before any source object
            // is configured or any data is fetched.
            if (DbObj.IsIndividualDb())
            {
                MessageBox.Show("Pro samostatné zásilky není tato funkce dostupná.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Pokud systém je Pohoda
            if (SetObj.OtherSettings.ActualDataSource == "pohoda")
            {
                // Each branch pushes the values currently typed in the settings tabs into the
                // matching source object, so a re-read uses what is on screen rather than only
                // what was saved earlier. Only the branch equal to ActualDataSource runs. An
                // unknown source name configures nothing.
                PohodaObj.SetUserData(txtPohodaMserverUrl.Text, txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, "");
            }
            // Pokud systém je Retailys
            else if (SetObj.OtherSettings.ActualDataSource == "retailys")
            {
                RetailysObj.SetRetailysParams(TxtRetailysAPIServer.Text, TxtRetailysAPIUser.Text, TxtRetailysAPIPass.Text, TxtRetailysToken.Text, CmbOrdersFilters.SelectedItem.ToString(), true);
                RetailysObj.SetRetailysIc(TxtRetailysIC.Text, true);

            }
            else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
            {
                // SelectedValue?.ToString() passes null rather than throwing when the combo box
                // has no selection, and the same pattern is used in the other branches.
                FlexiBeeObj.SetFlexiBeeParams(txtFBServer.Text, txtFBUser.Text, txtFBPass.Text, CmbFlexiBeeFiltersOrdersGrid.SelectedValue?.ToString(), true);
                FlexiBeeObj.SetFlexiBeeCompanyDbName(cmbFBUcetniJednotky.SelectedValue?.ToString(), true);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "shoptet")
            {
                ShoptetObj.SetShoptetEshopName(TxtShoptetExportUrl.Text, ChkShoptetUseDatesInterval2.Checked, CmbShoptetOrdersListUpdateInterval.SelectedValue?.ToString(), TxtShoptetCisRadaPrefix.Text);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "weby24")
            {
                Weby24Obj.SetWeby24Params(TxtWeby24Server.Text, TxtWeby24User.Text, TxtWeby24Pass.Text, TxtWeby24CustomerKey.Text, TxtWeby24CisRadaPrefix.Text, ChkWeby24UseDatesInterval2.Checked, true);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "upgates")
            {
                UpgatesObj.SetUpgatesParams(TxtUpgatesServer.Text, TxtUpgatesUser.Text, TxtUpgatesPass.Text, TxtUpgatesCisRadaPrefix.Text, ChkUpgatesUseDatesInterval2.Checked, true, TxtUpgatesEshopUrl.Text);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "moneys3")
            {
                MoneyS3Obj.SetMoneyS3Params(TxtMoneyS3Server.Text, TxtMoneyS3ClientId.Text, TxtMoneyS3ClientSecret.Text, "", ChkMoneyS3UseDatesInterval2.Checked, CmbMoneyS3UserFields.SelectedValue?.ToString(), true);
                MoneyS3Obj.SetCompanyGuid(CmbMoneyS3UcetniJednotky.SelectedValue?.ToString(), true);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "moneys4")
            {
                MoneyS4Obj.SetMoneyS4Params(TxtMoneyS4Server.Text, TxtMoneyS4ClientId.Text, TxtMoneyS4ClientSecret.Text, CmbMoneyS4GroupsOrdersGrid.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4IDVydejniMistoParamName.Text, Program.frm1.TxtMoneyS4PocetBalikuParamName.Text, Program.frm1.TxtMoneyS4VahaParamName.Text, ChkMoneyS4UseDatesInterval2.Checked, Program.frm1.ChkMoneyS4ObjednavkyPouzitDatumVyrizeni2.Checked, Program.frm1.CmbMoneyS4OrdersStates2.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4FakturyExpediceParamName.Text, Program.frm1.ChkMoneyS4FakturyUseExpediceParam2.Checked, true);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "cyrilor")
            {
                CyrilorObj.SetCyrilorParams(TxtCyrilorAPIServer.Text, TxtCyrilorAPIUser.Text, TxtCyrilorAPIPass.Text, TxtCyrilorDbName.Text, TxtCyrilorCisRadaPrefix.Text, ChkCyrilorUseDatesInterval2.Checked, true);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "csv")
            {
                Program.frm1.PumaObj.SetCSVParams(Program.frm1.TxtCSVSourcePath.Text, Program.frm1.TxtCSVDbName.Text, true);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "baselinker")
            {
                BaseLinkerObj.SetBLParams(Program.frm1.TxtBLAPIServer.Text, Program.frm1.TxtBLToken.Text, Program.frm1.TxtBLIC.Text, Program.frm1.ChkBLUseDatesInterval2.Checked, true);
            }



            // Uložíme si číslo pohoda z vrácených dat do proměnné
            String PohodaNumber = record.PohodaNumber;

            // The HourGlass object lives only for the fetch and parse, and the using block
            // disposes it on every exit, including the returns inside try and catch.
            using (new HourGlass())
            {

                try
                {
                    // If ActualDataSource matches none of the branches below, data stays null and
                    // is still passed on to ReadXMLData.
                    XDocument data = null;

                    // Pokud systém je Pohoda
                    if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                    {
                        // The fetch branches read properties such as FilterName, AccountUnitIC,
                        // ExportUrl, UseDatesInterval and GetPrefix() back from the source
                        // objects. These were filled from the GUI in the setter block above, so
                        // that block must run first. The record's number goes in as the filter
                        // value so the result is expected to hold only this one document.
                        data = await PohodaObj.GetDataFromPohodaByFilter(PohodaObj.FilterName, PohodaObj.AccountUnitIC, DbObj.ActualDatabase, false, PohodaNumber, null, Functions.IsFentaDex(Program.frm1.TxtBbApiName.Text));
                    }
                    // Pokud systém je Retailys
                    else if (SetObj.OtherSettings.ActualDataSource == "retailys")
                    {
                        // Retailys, FlexiBee, Shoptet and most other sources also receive the date
                        // range from their own date pickers. The document number is passed
                        // alongside it, so the record must match both.
                        data = await RetailysObj.GetDataByFilter("", "", "", DateRetailysDateFrom.Value, DateRetailysDateTo.Value, DbObj.ActualDatabase, PohodaNumber, null);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                    {
                        data = await FlexiBeeObj.GetDataByFilter("", FlexiBeeObj.GetFlexiBeeCompanyDbName(), DateFlexiBeeDateFrom.Value, DateFlexiBeeDateTo.Value, DbObj.ActualDatabase, PohodaNumber, null, false);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "shoptet")
                    {
                        data = await ShoptetObj.GetDataByFilter(ShoptetObj.ExportUrl, ShoptetObj.UseDatesInterval, DateShoptetDateFrom.Value, DateShoptetDateTo.Value, PohodaNumber, ShoptetObj.OrdersListUpdateInterval, null);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "weby24")
                    {
                        data = await Weby24Obj.GetDataByFilter(Weby24Obj.GetWeby24Server(), Weby24Obj.UseDatesInterval, DateWeby24DateFrom.Value, DateWeby24DateTo.Value, PohodaNumber, Weby24Obj.GetPrefix(), null);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "upgates")
                    {
                        data = await UpgatesObj.GetDataByFilter(UpgatesObj.GetUpgatesServer(), UpgatesObj.UseDatesInterval, DateUpgatesDateFrom.Value, DateUpgatesDateTo.Value, CmbUpgatesStatuses.SelectedValue?.ToString(), PohodaNumber, null, null);

                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "moneys3")
                    {
                        data = await MoneyS3Obj.GetDataByFilter(MoneyS3Obj.GetCompanyGuid(), MoneyS3Obj.UseDatesInterval, DateMoneyS3DateFrom.Value, DateMoneyS3DateTo.Value, DbObj.ActualDatabase, PohodaNumber, null, false);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "moneys4")
                    {
                        data = await MoneyS4Obj.GetDataByFilter(MoneyS4Obj.UseDatesInterval, DateMoneyS4DateFrom.Value, DateMoneyS4DateTo.Value, MoneyS4Obj.FilterName, DbObj.ActualDatabase, PohodaNumber, null);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "cyrilor")
                    {
                        data = await CyrilorObj.GetDataByFilter(CyrilorObj.GetDbName(), CyrilorObj.UseDatesInterval, DateCyrilorDateFrom.Value, DateCyrilorDateTo.Value, PohodaNumber, CyrilorObj.GetPrefix(), null);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "csv")
                    {
                        // The CSV source is queried by document number alone, with no date range
                        // or server parameters.
                        data = await PumaObj.GetDataByFilter(PohodaNumber, false, null);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "baselinker")
                    {
                        data = await BaseLinkerObj.GetDataByFilter(Program.frm1.BaseLinkerObj.GetIC(), BaseLinkerObj.UseDatesInterval, DateBLDateFrom.Value, DateBLDateTo.Value, CmbBLStatuses.SelectedValue?.ToString(), PohodaNumber, null);
                    }



                    // Z dokladu musím před přenačtením z pohody/retailysu smazat všechny dodavatelské kódy (pokud se používají)
                    // a všechny výrobní čísla (pokud se používají)
                    // Důvod je ten, že pokud zjistíme, že se dodavatelský kód/výrobní číslo přiřadí do lístků
                    // položek, které už něco mají, resetujeme všechny doklady a znovu načteme data
                    // Pokud nejsou dodavatelské kódy/výrobní čísla smazány, nikdy se nepodaří takovou situaci vyřešit načtením dokladu znovu.

                    foreach (RecordItem item in record.ListOfItems)
                    {
                        // Cached data for each of the record's stock items is removed before
                        // re-reading, so ReadXMLData has to obtain it again. The null checks let
                        // the loop run when a cache was never created. An item id that is not in a
                        // cache is simply not found there.
                        if (ListOfVolumesPohoda != null) ListOfVolumesPohoda.Remove(item.StockItemId);
                        if (ListOfImagesPohoda != null) ListOfImagesPohoda.Remove(item.StockItemId);
                        if (ListOfStoragesPohoda != null) ListOfStoragesPohoda.Remove(item.StockItemId);
                        if (ListOfMassesPohoda != null) ListOfMassesPohoda.Remove(item.StockItemId);
                        if (ListOfDodavatelKodyPohoda != null) ListOfDodavatelKodyPohoda.Remove(item.StockItemId);
                        if (ListOfEvidencniCislaPohoda != null) ListOfEvidencniCislaPohoda.Remove(item.StockItemId);
                        if (ListOfEvidencniCislaFlexiBee != null) ListOfEvidencniCislaFlexiBee.Remove(item.StockItemId);
                    }



                    // ReadXMLData gets the row index so the parsed document goes into the existing
                    // grid row. Success means exactly one record came back. For example, zero
                    // records (number not found) or two records (ambiguous number) both fall into
                    // the warning branch.
                    if (((await ReadXMLData(data, DbObj.ActualDatabase, false, true, true, RowIndex /*pozice v DataGridu*/, false))).Count == 1)
                    { // Nemělo by udělat nic, ale pro definitivní načtení
                        // Clears any error text previously shown on this row now that the document
                        // was read successfully.
                        FillErrorMessage(RowIndex, "", false);

                        // The success message is optional, so callers updating many rows can
                        // suppress it. The failure warning in the else branch is shown regardless
                        // of ShowInfoMessages.
                        if (ShowInfoMessages)
                        {
                            MessageBox.Show("Doklad číslo " + record.PohodaNumber + " byl aktualizován ze systému " + SetObj.OtherSettings.ActualDataSource?.ToUpper() + ".", "OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Doklad číslo " + record.PohodaNumber + " nebyl aktualizován ze systému " + SetObj.OtherSettings.ActualDataSource?.ToUpper() + ", doklad pod tímto číslem zřejmě nebyl v systému nalezen.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                   
                    return;

                }
                catch (Exception ex)
                {
                    // Any exception from fetching or parsing ends up here. The source name is
                    // upper-cased through ?. so a null source name yields an empty name instead of
                    // a second exception.
                    MessageBox.Show("Nastala chyba při načítání dat ze systému " + (SetObj.OtherSettings.ActualDataSource?.ToUpper()) + "." + System.Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;

                }
            }
        }




        /// <summary>
        /// Smaže řádek z hlavnío gridu a patřičnou položku ze seznamu Listu objektů Record.
        /// </summary>
        /// <param name="RowIndex"></param>
        public void DeleteRowFromMainGrid(int RowIndex)
        {
            // The guard only checks that the index is below the row count. The record is removed
            // from ListOfRecords first because GetIdOfClickedRow reads the id from the row itself.
            // After RemoveAt the same index would point at the next row, or past the end.
            if (dataGridTable.Rows.Count > RowIndex)
            {
                ListOfRecords.Remove(GetIdOfClickedRow(RowIndex));
                dataGridTable.Rows.RemoveAt(RowIndex);
            }
        }


        /// <summary>
        /// Mirrors the chosen delivery-note filter into the grid's filter combo box. Nothing is
        /// copied while the source combo box has no selected value.
        /// </summary>
        private void CmbFlexiBeeFiltersVydejky_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbFlexiBeeFiltersVydejky.SelectedValue != null)
            {
                Functions.SetValueInCombobox(CmbFlexiBeeFiltersVydejkyGrid, CmbFlexiBeeFiltersVydejky.SelectedValue.ToString(), true);
            }
        }

        /// <summary>
        /// openFileDialog1 is shared by the start and stop program buttons. An existing path is
        /// preselected, and otherwise FileName is cleared so the path last chosen by the other
        /// button does not appear.
        /// </summary>
        private void BtnBBStartSelectProgram_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(TxtBBStartRunProgram.Text) && System.IO.File.Exists(TxtBBStartRunProgram.Text))
            {
                openFileDialog1.FileName = TxtBBStartRunProgram.Text;
            }
            else
            {
                openFileDialog1.FileName = "";
            }
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The text box changes only on OK; cancelling keeps the previous value.
                TxtBBStartRunProgram.Text = openFileDialog1.FileName;
            }
        }


        /// <summary>
        /// Same pattern as the start-program button, applied to the stop-program path. A missing
        /// file clears the dialog's preselected name.
        /// </summary>
        private void BtnBBStopSelectProgram_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(TxtBBStopRunProgram.Text) && System.IO.File.Exists(TxtBBStopRunProgram.Text))
            {
                openFileDialog1.FileName = TxtBBStopRunProgram.Text;
            }
            else
            {
                openFileDialog1.FileName = "";
            }

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                TxtBBStopRunProgram.Text = openFileDialog1.FileName;
            }
        }

       


        /// <summary>
        /// The button caption and tooltip follow the API name as it is typed. When
        /// Functions.IsRalneRex is true the button reads "převodky", and otherwise "výdejky".
        /// Nothing else on the form is changed here.
        /// </summary>
        private void TxtBbApiName_TextChanged(object sender, EventArgs e)
        {

            if (Functions.IsRalneRex(TxtBbApiName.Text))
            {
                btnReadVydejky.Text = "Načíst převodky";
                toolTip1.SetToolTip(btnReadVydejky, "Načíst převodky z Pohody podle zadaného filtru");
            }
            else
            {
                btnReadVydejky.Text = "Načíst výdejky";
                toolTip1.SetToolTip(btnReadVydejky, "Načíst výdejky z Pohody podle zadaného filtru");
            }

        }

        /// <summary>
        /// Batches (šarže) and production numbers (výrobní čísla) are kept mutually exclusive.
        /// Checking batches disables and unchecks the production-number box and enables reading
        /// serial numbers from FlexiBee. Unchecking batches unchecks and disables that read option,
        /// which also raises its CheckedChanged handler below.
        /// </summary>
        private void ChkExpeditionFlexibeeUseSarze_CheckedChanged(object sender, EventArgs e)
        {
            var checkBoxSender = (CheckBox)sender;
            if (checkBoxSender.Checked)
            {
                ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Enabled = true;
                // The chained assignment runs right to left: Enabled becomes false first, then
                // Checked gets the same false value.
                ChkExpeditionFlexibeeUseVyrobniCisla.Checked = ChkExpeditionFlexibeeUseVyrobniCisla.Enabled = false;
            
            }
            else
            {
                ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Checked = ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Enabled = false;
                ChkExpeditionFlexibeeUseVyrobniCisla.Enabled = true;
            
            }
        }

        /// <summary>
        /// The saved-query panel and the write-back option only make sense while serial numbers are
        /// read from FlexiBee. Unchecking disables both and also clears write-back, so it cannot
        /// stay on while hidden behind a disabled control.
        /// </summary>
        private void ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee_CheckedChanged(object sender, EventArgs e)
        {
            var checkBoxSender = (CheckBox)sender;
            if (checkBoxSender.Checked)
            {
                PanelExpeditionFlexiBeeUlozenyDotaz.Enabled = ChkExpeditionFlexiBeeWriteSerialNumbersBack.Enabled = true;
            }
            else
            {
                PanelExpeditionFlexiBeeUlozenyDotaz.Enabled = ChkExpeditionFlexiBeeWriteSerialNumbersBack.Enabled = ChkExpeditionFlexiBeeWriteSerialNumbersBack.Checked = false;
            }
        }

        /// <summary>
        /// The try/catch wraps the whole body so no exception escapes this async void event
        /// handler. The connection and company database are taken from the GUI before the query is
        /// created.
        /// </summary>
        private async void BtnExpeditionFlexibeeCreateDotazSarze_Click(object sender, EventArgs e)
        {
            try
            {
                // Nastavím si univerzální parametry FlexiBee
                FlexiBeeObj.SetFlexiBeeParams(txtFBServer.Text, txtFBUser.Text, txtFBPass.Text, "", true);
                // Nastavím si univerzální nastavení FlexiBee z GUI
                FlexiBeeObj.SetFlexiBeeCompanyDbName(cmbFBUcetniJednotky.SelectedValue?.ToString(), true);

                // The returned list decides the outcome. With exactly one id, e.g. [17], the text
                // box receives "17". A null or empty list shows an error. With several ids, e.g.
                // [17, 18], the message lists "17, 18" and the text box is left unchanged.
                List<int> flexiBeeID = await FlexiBeeObj.CreateUzivatelskyDotazSeznamSarzi(FlexiBeeObj.GetFlexiBeeCompanyDbName());
                if (flexiBeeID != null && flexiBeeID.Count() == 1)
                {
                    
                    TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.Text = flexiBeeID[0].ToString();
                    MessageBox.Show("Dotaz byl vytvořen, ID uloženého dotazu je: " + TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.Text, "OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if ( flexiBeeID == null || flexiBeeID != null && flexiBeeID.Count()==0 )
                {
                    MessageBox.Show("Z FlexiBee nebylo vráceno žádné ID uloženého dotazu.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (flexiBeeID != null && flexiBeeID.Count() > 1)
                {
                    MessageBox.Show("Ve FlexiBee bylo vytvořeno více uživatelských dotazů s ID: " + String.Join(", ", flexiBeeID), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("Vytvoření uživatelského dotazu se nezdařilo. Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// A HashSet holds the records for picking, so each record is added once even if a record
        /// were reached twice.
        /// </summary>
        private async void BtnExpeditionList_Click(object sender, EventArgs e)
        {
            HashSet<Record> ListOfRecordsForPicking = new HashSet<Record>();

            // Item names listed as not requiring a check are passed to the preparation step as
            // plain strings.
            List<string> ListOfAlreadyChecked = LstExpeditionItemsWithoutCOntrol.Items?.Cast<string>()?.ToList();

            // The number of checked rows is compared against a limit: 999 when IsLanriVia matches
            // the API name, else 99 when IsTalmero matches, else 12. For example, with neither
            // match, 12 checked rows proceed and 13 show the error below. Zero checked rows also
            // pass and continue with an empty set.
            if (dataGridTable.Rows.Cast<DataGridViewRow>().Count(r => IsChecked(dataGridTable["order_check", r.Index])) <= (Functions.IsLanriVia(TxtBbApiName.Text) ? 999 : Functions.IsTalmero(TxtBbApiName.Text) ? 99 : 12))
            {
                dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => IsChecked(dataGridTable["order_check", r.Index])).ToList().ForEach(r =>
                {
                    // Each checked row's id is looked up in ListOfRecords to obtain the Record
                    // object that is handed to picking.
                    ListOfRecordsForPicking.Add(ListOfRecords[GetIdOfClickedRow(r.Index)]);
                });


                // Pokud chceme provádět rezervaci zásilek, nelze ke zpracování použít ty, které už rezervovány jsou
                if (ChkNetworkSecurity.Checked)
                    RemoveListOfChangedRecordsFromList(ListOfRecordsForPicking);

                using (new HourGlass())
                {
                    // The flags and paths are read from the settings controls at the moment of the
                    // click. The lines after this call build groupings from
                    // ExpeditionPickingCommon.ListOfPolozekGlobal, so they must run only after
                    // this await has completed.
                    await ExpeditionPickingCommon.PrepareListsForPicking(
                        ListOfRecordsForPicking,
                        true,
                        ChkExpeditionUseDodavatelCodes.Checked,
                        ChkShoptetUseProductExport.Checked,
                        CmbShoptetProductListUpdateInterval.SelectedValue?.ToString(),
                        TxtShoptetProductsExportUrl.Text,
                        ChkExpeditionUseImages.Checked,
                        ListOfAlreadyChecked,
                        ChkExpeditionNekontrolovanePolozkySubstringy.Checked,
                        ChkExpeditionImagesUsePohodaDir.Checked,
                        TxtExpeditionImagesPohodaDir.Text,
                        WantReadStoragesFromPohoda(),
                        ChkExpeditionPickingNeukazovatNekontrolovanePolozky.Checked,
                        TxtExpeditionPickingPohodaVPrPoziceName.Text,
                        ChkExpeditionPickingPohodaUseStorages.Checked
                        );
                }
                

                // Three groupings are derived from the same global item list and replace the
                // previous ones, so the picking window never sees groupings from an earlier run.
                ExpeditionPickingCommon.ListOfPozicSPolozkamiGlobal = ExpeditionPickingCommon.MakeListOfPozicSPolozkami(ExpeditionPickingCommon.ListOfPolozekGlobal);
                ExpeditionPickingCommon.ListOfDokladySPolozkamiGlobal = ExpeditionPickingCommon.MakeListOfDokladySPolozkami(ExpeditionPickingCommon.ListOfPolozekGlobal);
                ExpeditionPickingCommon.ListOfDokladyBezPolozekGlobal = ExpeditionPickingCommon.MakeListOfDokladyBezPolozek(ExpeditionPickingCommon.ListOfPolozekGlobal);


                // With PickingUseNewPicking the new picking window (this local, shadowing the field) is filled and opened.
                ExpeditionPicking ExpeditionPicking = SetObj.OtherSettings.PickingUseNewPicking ? ExpeditionPickingNew : this.ExpeditionPicking;

                // When none of the sort radio buttons is checked, sorting by name is selected.
                // Otherwise the grid is re-sorted with the order already chosen, so the freshly
                // loaded items follow it.
                if (ExpeditionPicking.GrpPickingSort.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked) == null)
                    ExpeditionPicking.RadioPickingSortByName.Checked = true;
                else
                    ExpeditionPicking.SortPickingGrid();

                // The OK label is set from the current picking state before the window opens, so
                // it matches the lists just loaded.
                ExpeditionPicking.SetVisibleOKLabel(ExpeditionPicking.PickingCheckedOK());

                // Spuštění sériové čtečky
                if (ChkExpeditionUseSerialScanner.Checked && ChkUseSerialScanner.Checked)
                {
                    // The serial scanner starts only when both scanner checkboxes are on. If it
                    // fails to start, the error is shown and picking still opens.
                    try
                    {
                        ActivateSerialScanner(true);
                    }
                    catch (Exception ex)
                    {

                        MessageBox.Show("Nepodařilo se zahájit komunikaci se sériovou čtečkou." + System.Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                }

                // The form is set as owner before ShowDialog, so the picking window is tied to it
                // while it is open.
                ExpeditionPicking.Owner = this;

                // ShowDialog blocks until the window closes. Edits made while picking, such as a
                // changed batch, are written back only on OK and only when ChangeDetected reports
                // something to save.
                if (ExpeditionPicking.ShowDialog() == DialogResult.OK)
                { // pokud se zobrazil dialog s OK, uložím případné změny, které byly provedeny při vychystávání zboží (změna sarže a pod.)

                    if (ExpeditionPickingCommon.ChangeDetected())
                        await ExpeditionPickingCommon.SaveExpeditionPolozkyIntoOriginalPolozky(ExpeditionPickingCommon.ListOfPolozekGlobal,"");
                }

   

                // Column settings for the picking grid are refreshed for the sort control in use,
                // whether or not the dialog ended with OK.
                SetObj.OtherSettings.GetColumnsSettingForPickingGrid(ExpeditionPicking.GetSortingControlName());
            }
            else
            {
                // The message recomputes the same limit expression and checked-row count as the
                // condition above, so both always agree. For example, 15 checked rows with the
                // default limit show limit 12 and 15 selected.
                MessageBox.Show("Maximální počet současně vychystávaných zásilek je " + (Functions.IsLanriVia(TxtBbApiName.Text) ? 999 : Functions.IsTalmero(TxtBbApiName.Text) ? 99 : 12).ToString() + "." + System.Environment.NewLine + "Vy máte vybráno " + dataGridTable.Rows.Cast<DataGridViewRow>().Count(r => IsChecked(dataGridTable["order_check", r.Index])).ToString() + " zásilek.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



    }
}
