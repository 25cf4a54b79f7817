/*
 * Searches the grid for a piece of text and, when it is not there, can fetch matching records from
 * the configured data source into the grid. The flags decide which columns are searched: a scanner
 * search looks only at the order number and document columns, a manual search looks at fourteen
 * display columns, and an ID search looks only at the record's stored ID, compared exactly.
 * Matching rows are selected, can be refreshed from the source, and the page holding the first
 * match is displayed. The fallback path configures the active source from form controls, may
 * recreate the local database for the default agenda, loads the fetched XML through ReadXMLData
 * and selects the rows it returns. The returned tuple tells the caller whether anything was found,
 * gives a row index and, when the source was queried without a hit, carries the explanatory text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;
using EmbedIO;
using RestSharp;
using System.Data;
using System.Security.Cryptography;

namespace TalneZo
{
    public partial class BalikobotForm
    {
        /// <summary>
        /// rowIndexVal stays -1 when nothing is found. After an in-grid hit it is the last matching
        /// row, and after a hit loaded from the source it is the first returned row. errorMessage
        /// is filled only when the source was queried successfully and still had no match, whether
        /// or not a message box is shown. Exceptions are caught at the end and shown, and the tuple
        /// then carries whatever was set before the failure, so success can be true even if a later
        /// refresh threw.
        /// </summary>
        public async Task<(bool success, int rowIndexVal, string errorMessage)> FindTextInDataGridView(string text, bool HledamCteckou, bool TextIsPohodaId, bool ShowMessageIfNotFound)
        {
            // These defaults are what the caller receives when nothing matches or an exception
            // occurs before a match.
            bool success = false;
            int rowIndexVal = -1;
            string errorMessage = "";
            // These are the names of the grid columns whose values are compared with the text. A
            // cell in any other column leaves value empty and can never match.
            List<string> listOfAvailableColumns = new List<string>();

            // With the scanner flag only the two number columns are searched, so a scanned code
            // cannot match text in addresses, phones or notes.
            if (HledamCteckou)
            {
                listOfAvailableColumns = new List<string>();
                listOfAvailableColumns.Add("order_nr");
                listOfAvailableColumns.Add("order_doklad");
            }
            else
            {
                listOfAvailableColumns = new List<string>();
                listOfAvailableColumns.Add("order_nr");
                listOfAvailableColumns.Add("order_doklad");
                listOfAvailableColumns.Add("var_symb");
                listOfAvailableColumns.Add("text");
                listOfAvailableColumns.Add("company");
                listOfAvailableColumns.Add("name");
                listOfAvailableColumns.Add("address");
                listOfAvailableColumns.Add("phone");
                listOfAvailableColumns.Add("mail");
                listOfAvailableColumns.Add("cod_price");
                listOfAvailableColumns.Add("shipper_name");
                listOfAvailableColumns.Add("packages");
                listOfAvailableColumns.Add("parameters");
                listOfAvailableColumns.Add("status");
            }

            // The ID flag replaces whichever list was built above, so with both flags set only
            // order_id is searched.
            if (TextIsPohodaId)
            {
                listOfAvailableColumns = new List<string>();
                listOfAvailableColumns.Add("order_id");
            }

            try
            {
                // The previous selection is cleared, so the rows selected afterwards come only
                // from this call.
                dataGridTable.ClearSelection();

                // The grid stays in cell selection if nothing matches. It switches to full-row
                // selection only when a match is selected further down.
                dataGridTable.SelectionMode = DataGridViewSelectionMode.CellSelect;

                // This holds the index of the first accepted match and is used at the end to
                // choose which page to display; -1 means none yet.
                int firstFoundedRowIndex = -1;
                // This is set when a row matched the text but was rejected by the additional
                // filter, so the not-found branch can warn that the hit exists but is hidden.
                bool rowsHidden = false;

                //Je treba odstranit rich tooltip, kdyby se sem dostal pri aktivnim scanneru - kdyby se uzivatel prepnul z retezance na jeden Pohoda Id
                GetRowsWithoutTag();

                // Every row is scanned, not just up to the first hit. After a match the inner loop
                // breaks and the next row is checked, so several rows can end up selected.
                foreach (DataGridViewRow row in dataGridTable.Rows)
                {
                    for (int col = 0; col < row.Cells.Count; col++)
                    {
                        string value = "";

                        // The name is taken from the grid's column at the same index, so the
                        // checks below work by column name rather than by position.
                        string colName = dataGridTable.Columns[col].Name;

                        if (listOfAvailableColumns.Contains(colName))
                        {
                            // Cells with a null Value are skipped entirely. The record lookups for
                            // order_id and parameters and the tooltip read for status therefore
                            // also need the cell to hold some value.
                            if (row.Cells[col]?.Value != null)
                            {
                                switch (colName)
                                {
                                    case "order_id":
                                        // The record key comes from GetIdOfClickedRow for this
                                        // row, and the PohodaId of the matching ListOfRecords
                                        // entry is turned into text. If no entry has that key, the
                                        // value is null and the row cannot match.
                                        value = ListOfRecords.Where(kvp => kvp.Key == GetIdOfClickedRow(row.Index)).Select(r => r.Value).FirstOrDefault()?.PohodaId.ToString();
                                        break;
                                    case "order_nr":
                                        // A scanned code is compared only with the cell value. A
                                        // manual search also appends the cell tooltip, so tooltip
                                        // text can match too: value "1001" with tooltip "sent"
                                        // becomes "1001, sent".
                                        if (HledamCteckou)
                                        {
                                            DataGridViewCell cell = row.Cells[col];
                                            value = (cell != null) ? value = cell.Value.ToString() : null;
                                        }
                                        else
                                        {
                                            value = row.Cells[col]?.Value.ToString() + ", " + row.Cells[col]?.ToolTipText;
                                        }
                                        break;
                                    case "var_symb":
                                    case "order_doklad":
                                    case "text":
                                    case "company":
                                    case "name":
                                    case "address":
                                    case "phone":
                                    case "mail":
                                    case "cod_price":
                                    case "shipper_name":
                                        // These columns compare their cell value converted to
                                        // text.
                                        value = row.Cells[col]?.Value.ToString();
                                        break;
                                    case "status":
                                        // For status, the tooltip text is searched rather than the
                                        // cell value.
                                        value = row.Cells[col].ToolTipText;
                                        break;
                                    case "parameters":
                                        // The note in the record's Options is searched instead of
                                        // the cell content. A missing record, Options or note
                                        // leaves value null, which never matches.
                                        value = ListOfRecords[GetIdOfClickedRow(row.Index)]?.Options?.Note;
                                        break;
                                    case "packages":
                                        // The packages cell is a combo box whose items are
                                        // key/value pairs. All item values are joined with ", "
                                        // into one string, so the text can match any package. A
                                        // cell without items leaves value empty.
                                        DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)(row.Cells[col]);

                                        var itemList = "";
                                        List<string> packagesList = new List<string>() { };

                                        if (comboBoxCell != null && comboBoxCell.Items.Count > 0)
                                        {
                                            // Iterate through the Items collection of the ComboBoxCell
                                            foreach (KeyValuePair<string, string> item in comboBoxCell.Items)
                                            {
                                                packagesList.Add(item.Value?.ToString());
                                            }

                                            itemList = String.Join(", ", packagesList);
                                        }

                                        value = itemList;
                                        break;
                                }
                            }
                        }

                        // Non-ID searches match a case-insensitive substring, so "ab12" matches
                        // "XAB123". ID searches need exact, case-sensitive equality, so "12" does
                        // not match "123".
                        if (!string.IsNullOrEmpty(value) && ((!TextIsPohodaId && (value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)) || (TextIsPohodaId && (value == text))))
                        {
                            // Provided IsAdditionalFilterApplied gives the same answer on both
                            // calls, this rejects a row only when an additional filter is applied
                            // and the row's Tag is not null. With no filter, every matching row is
                            // accepted.
                            if (!(IsAdditionalFilterApplied() == true && (!IsAdditionalFilterApplied() || dataGridTable.Rows[row.Index].Tag != null)))
                            {
                                rowIndexVal = row.Index;

                                dataGridTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                                dataGridTable.Rows[row.Index].Selected = true;

                                success = true;

                                // Only the first match is kept here. rowIndexVal is overwritten on
                                // each hit, so with several matching rows it ends at the last one.
                                if (firstFoundedRowIndex == -1)
                                {
                                    firstFoundedRowIndex = row.Index;
                                }

                                // When the option is checked and the row's read_record_from_system
                                // button is enabled, the row is refreshed from the source before
                                // scanning continues. The refresh is awaited, so each matched row
                                // waits for its own update.
                                if (ChkSerialScannerUpdateDataFromSystem.Checked &&
                                    ((DataGridViewDisableButtonCell)(dataGridTable[dataGridTable.Columns["read_record_from_system"].Index, row.Index])).Enabled)
                                {
                                    await UpdateRecordFromSystem(row.Index, false, ListOfRecords[GetIdOfClickedRow(row.Index)]);

                                }

                                // This ends the column loop only: one hit per row is enough, and
                                // the row loop carries on with the next row.
                                break;
                            }
                            else
                            {
                                // The column loop is not left here, so other columns of the same
                                // rejected row are still checked, which can only set the flag
                                // again.
                                rowsHidden = true;
                            }
                        }

                    }
                }

                // This is set only after the source query and ReadXMLData both succeed, and it
                // later decides which not-found message is used.
                bool dataLoadedFromSystem = false;
                // This is filled only in the first source branch, which takes a filter name, and
                // is reused in that source's not-found message.
                string filterName = "";

                // The source is consulted only when the grid search found nothing.
                if (!success)
                {
                    // Provided the filter state is stable, this is true when an additional filter
                    // is applied and some matching row was hidden by it. In that case the source
                    // is not queried at all.
                    if (IsAdditionalFilterApplied() && (!IsAdditionalFilterApplied() || rowsHidden))
                    {
                        if (ShowMessageIfNotFound)
                        {
                            // Clearing the flag stops the generic not-found box further down from
                            // appearing as a second message for the same search.
                            ShowMessageIfNotFound = false;
                            MessageBox.Show("Zadaný text " + text + " byl nalezen v řádku, který je skrytý, protože nesplňuje podmínky, které jste si nastavili pomocí zaškrtávátek nad tabulkou.", "Nalezeno ve skrytém řádku", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if ((ChkActivateScanner.Checked && ChkMiscLoadRecordFromPohodaAfterScannerSearch.Checked) || (!ChkActivateScanner.Checked && ChkMiscLoadRecordFromPohodaAfterManualSearch.Checked))
                    {
                        // This branch runs when the load option for the current mode is checked,
                        // and the mode comes from ChkActivateScanner rather than the HledamCteckou
                        // argument. With an individual database the grid is cleared first.
                        if (DbObj.IsIndividualDb())
                        {
                            ClearDataGrid(true);
                        }

                        // This stays false unless a database case below finishes or the grid
                        // already has rows. While it is false, nothing is fetched from the source.
                        bool dbReady = false;

                        // With an empty grid, the source and local database are set up from
                        // scratch. Otherwise the database already in use is kept.
                        if (dataGridTable.Rows.Count == 0)
                        {
                            // The agenda comes from the default-agenda combo on the main form. A
                            // null or unknown value fails TryParse and leaves dbReady false, so no
                            // source query happens.
                            string agenda = Program.frm1.CmbMiscLoadRecordFromDefaultAgenda.SelectedValue?.ToString();

                            if (Enum.TryParse<Db.DbType>(agenda, out Db.DbType dbType))
                            {
                                // Each branch pushes the current form settings into the matching
                                // source object, so the later fetch uses what is on screen now.
                                // Only this first branch picks a filter name, from the filter
                                // combo that belongs to the parsed agenda.
                                if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                                {
                                    switch (dbType)
                                    {
                                        case Db.DbType.Invoices:
                                            filterName = CmbInvoicesFilters.SelectedItem.ToString();
                                            break;
                                        case Db.DbType.Orders:
                                            filterName = CmbOrdersFilters.SelectedItem.ToString();
                                            break;
                                        case Db.DbType.Vydejky:
                                            filterName = CmbVydejkyFilters.SelectedItem.ToString();
                                            break;
                                    }

                                    PohodaObj.SetUserData(txtPohodaMserverUrl.Text, txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, filterName);
                                }
                                else if (SetObj.OtherSettings.ActualDataSource == "retailys")
                                {
                                    RetailysObj.SetRetailysParams(TxtRetailysAPIServer.Text, TxtRetailysAPIUser.Text, TxtRetailysAPIPass.Text, TxtRetailysToken.Text, CmbOrdersFilters.SelectedItem.ToString(), true);
                                    RetailysObj.SetRetailysIc(TxtRetailysIC.Text, true);
                                }
                                else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                                {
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

                                // The grid is cleared and its columns are rebuilt before the
                                // database is created and data is loaded into it.
                                ClearDataGrid(true);
                                CreateColumns();

                                try
                                {
                                    // The local database for the agenda is created from the
                                    // configured source's company, shop or server identifier and
                                    // its year, in the directory set for that agenda type.
                                    switch (dbType)
                                    {
                                        case Db.DbType.Invoices:
                                            if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                                            {
                                                DbObj.CreateInvoicesDb(PohodaObj.AccountUnitIC, PohodaObj.AccountUnitYear, SetObj.InvoicesDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "retailys")
                                            {
                                                DbObj.CreateInvoicesDb(RetailysObj.GetRetailysIc(), RetailysObj.CompanyYear, SetObj.InvoicesDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                                            {
                                                DbObj.CreateInvoicesDb(FlexiBeeObj.GetFlexiBeeCompanyDbName(), FlexiBeeObj.CompanyYear, SetObj.InvoicesDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "moneys3")
                                            {
                                                DbObj.CreateInvoicesDb(MoneyS3Obj.GetCompanyGuid(), MoneyS3Obj.CompanyYear, SetObj.InvoicesDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "moneys4")
                                            {
                                                DbObj.CreateInvoicesDb(MoneyS4Obj.GetMoneyS4Server(), MoneyS4Obj.CompanyYear, SetObj.InvoicesDbDir);
                                            }
                                            // dbReady becomes true once a case finishes, whether
                                            // or not one of its source branches ran. An agenda
                                            // outside these three cases leaves it false.
                                            dbReady = true;
                                            break;
                                        case Db.DbType.Orders:
                                            if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                                            {
                                                DbObj.CreateOrdersDb(PohodaObj.AccountUnitIC, PohodaObj.AccountUnitYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "retailys")
                                            {
                                                DbObj.CreateOrdersDb(RetailysObj.GetRetailysIc(), RetailysObj.CompanyYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "shoptet")
                                            {
                                                DbObj.CreateOrdersDb(ShoptetObj.EshopName, ShoptetObj.EshopYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "weby24")
                                            {
                                                DbObj.CreateOrdersDb(Weby24Obj.GetWeby24Server(), Weby24Obj.EshopYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "upgates")
                                            {
                                                DbObj.CreateOrdersDb(UpgatesObj.GetUpgatesServer(), UpgatesObj.EshopYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "moneys3")
                                            {
                                                DbObj.CreateOrdersDb(MoneyS3Obj.GetCompanyGuid(), MoneyS3Obj.CompanyYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "moneys4")
                                            {
                                                DbObj.CreateOrdersDb(MoneyS4Obj.GetMoneyS4Server(), MoneyS4Obj.CompanyYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "cyrilor")
                                            {
                                                DbObj.CreateOrdersDb(CyrilorObj.GetDbName(), CyrilorObj.EshopYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "csv")
                                            {
                                                DbObj.CreateOrdersDb(PumaObj.GetDbName(), PumaObj.EshopYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                                            {
                                                DbObj.CreateOrdersDb(FlexiBeeObj.GetFlexiBeeCompanyDbName(), FlexiBeeObj.CompanyYear, SetObj.OrdersDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "baselinker")
                                            {
                                                DbObj.CreateOrdersDb(BaseLinkerObj.GetIC(), BaseLinkerObj.EshopYear, SetObj.OrdersDbDir);
                                            }
                                            dbReady = true;
                                            break;
                                        case Db.DbType.Vydejky:
                                            if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                                            {
                                                DbObj.CreateVydejkyDb(PohodaObj.AccountUnitIC, PohodaObj.AccountUnitYear, SetObj.VydejkyDbDir);
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                                            {
                                                DbObj.CreateVydejkyDb(FlexiBeeObj.GetFlexiBeeCompanyDbName(), FlexiBeeObj.CompanyYear, SetObj.VydejkyDbDir);
                                            }
                                            dbReady = true;
                                            break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure while creating the database is reported with the
                                    // agenda name, and the source query is skipped.
                                    dbReady = false;
                                    MessageBox.Show("Nastala chyba při vytváření databáze pro " + agenda + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        else
                        {
                            // The grid already has rows, so no source setup or database creation
                            // happens. The source objects keep the settings they had before.
                            dbReady = true;
                        }

                        if (dbReady)
                        {
                            // The list starts empty, so a failed fetch counts as nothing found.
                            List<int> foundRows = new List<int>();

                            // HourGlass wraps only the fetch and load, and it is disposed before
                            // the found rows are selected.
                            using (new HourGlass())
                            {
                                try
                                {
                                    XDocument xmlData = null;

                                    // Each source is asked for records matching the text, using
                                    // its current settings and date range. Only this first branch
                                    // also passes TextIsPohodaId, so the ID flag changes the query
                                    // only here.
                                    if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                                    {
                                        xmlData = await PohodaObj.GetDataFromPohodaByFilter(PohodaObj.FilterName, PohodaObj.AccountUnitIC, DbObj.ActualDatabase, TextIsPohodaId, text, null, Functions.IsFentaDex(Program.frm1.TxtBbApiName.Text));
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "retailys")
                                    {
                                        xmlData = await RetailysObj.GetDataByFilter("", "", "", DateRetailysDateFrom.Value, DateRetailysDateTo.Value, DbObj.ActualDatabase, text, null);
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                                    {
                                        xmlData = await FlexiBeeObj.GetDataByFilter("", FlexiBeeObj.GetFlexiBeeCompanyDbName(), DateFlexiBeeDateFrom.Value, DateFlexiBeeDateTo.Value, DbObj.ActualDatabase, text, null, ChkFlexibeeFindInvoiceByOrderNumber.Checked);
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "shoptet")
                                    {
                                        xmlData = await ShoptetObj.GetDataByFilter(ShoptetObj.ExportUrl, ShoptetObj.UseDatesInterval, DateShoptetDateFrom.Value, DateShoptetDateTo.Value, text, ShoptetObj.OrdersListUpdateInterval, null);
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "weby24")
                                    {
                                        xmlData = await Weby24Obj.GetDataByFilter(Weby24Obj.GetWeby24Server(), Weby24Obj.UseDatesInterval, DateWeby24DateFrom.Value, DateWeby24DateTo.Value, text, Weby24Obj.GetPrefix(), null);
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "upgates")
                                    {
                                        xmlData = await UpgatesObj.GetDataByFilter(UpgatesObj.GetUpgatesServer(), UpgatesObj.UseDatesInterval, DateUpgatesDateFrom.Value, DateUpgatesDateTo.Value, CmbUpgatesStatuses.SelectedValue?.ToString(), text, null, null);
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "moneys3")
                                    {
                                        xmlData = await MoneyS3Obj.GetDataByFilter(MoneyS3Obj.GetCompanyGuid(), MoneyS3Obj.UseDatesInterval, DateMoneyS3DateFrom.Value, DateMoneyS3DateTo.Value, DbObj.ActualDatabase, text, null, false);
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "moneys4")
                                    {
                                        xmlData = await MoneyS4Obj.GetDataByFilter(MoneyS4Obj.UseDatesInterval, DateMoneyS4DateFrom.Value, DateMoneyS4DateTo.Value, MoneyS4Obj.FilterName, DbObj.ActualDatabase, text, null);
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "cyrilor")
                                    {
                                        xmlData = await CyrilorObj.GetDataByFilter(CyrilorObj.GetDbName(), CyrilorObj.UseDatesInterval, DateCyrilorDateFrom.Value, DateCyrilorDateTo.Value, text, CyrilorObj.GetPrefix(), null);
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "csv")
                                    {
                                        xmlData = await PumaObj.GetDataByFilter(text, false, null);
                                    }
                                    else if (SetObj.OtherSettings.ActualDataSource == "baselinker")
                                    {
                                        xmlData = await BaseLinkerObj.GetDataByFilter(BaseLinkerObj.GetIC(), BaseLinkerObj.UseDatesInterval, DateBLDateFrom.Value, DateBLDateTo.Value, CmbBLStatuses.SelectedValue?.ToString(), text, null);
                                    }

                                    // ReadXMLData takes the fetched XML for the current database
                                    // type and returns grid row indexes, which are selected below.
                                    foundRows = await ReadXMLData(xmlData, DbObj.ActualDatabase, SetObj.OtherSettings.ActualDataSource == "moneys4", true, false, -1, false);
                                    // This is set whenever no exception occurred, even if the
                                    // returned list is empty. An empty list then leads to the
                                    // detailed not-found message.
                                    dataLoadedFromSystem = true;
                                }
                                catch (Exception ex)
                                {
                                    // A failed fetch leaves foundRows empty and
                                    // dataLoadedFromSystem false, so only the generic not-found
                                    // box can follow.
                                    MessageBox.Show("Nastala chyba při načítání dat ze systému " + SetObj.OtherSettings.ActualDataSource?.ToString().ToUpper() + "." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                            // Every returned row is selected. Here rowIndexVal is the first of
                            // them, unlike the in-grid search, where it ends at the last match.
                            if (foundRows.Count() > 0)
                            {
                                success = true;
                                dataGridTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                                Functions.Beep();
                                rowIndexVal = foundRows[0];

                                foreach (int foundRowIndex in foundRows)
                                {
                                    dataGridTable.Rows[foundRowIndex].Selected = true;

                                    // firstFoundedRowIndex is still -1 on this path, because it is
                                    // only set together with success, so it becomes foundRows[0].
                                    if (firstFoundedRowIndex == -1)
                                    {
                                        firstFoundedRowIndex = foundRowIndex;
                                    }
                                }
                            }
                        }
                    }
                }

                // Reporting depends on whether the source answered. After a successful query the
                // message lists likely causes and is also returned in errorMessage. Otherwise only
                // a short box can appear and errorMessage stays empty.
                if (!success)
                {
                    string message = "";

                    if (dataLoadedFromSystem)
                    {
                        if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                        {
                            message = "Zadaný doklad '" + text + "' nebyl v systému " + SetObj.OtherSettings.ActualDataSource.ToUpper() + " nalezen. Důvod může být:" + Environment.NewLine;
                            message = message + " - špatně zadané nebo načtené číslo dokladu" + Environment.NewLine;

                            // The filter line is added only when searching inside the filter is
                            // checked and a filter name was picked during this call's setup. On
                            // the path that reused existing rows, filterName is empty and the line
                            // is left out.
                            if (ChkPohodaSearchItemsInFilter.Checked && !string.IsNullOrEmpty(filterName))
                            {
                                message = message + " - číslo dokladu neexistuje v množině dokladů definované vybraným filtrem '" + filterName + "'" + Environment.NewLine;
                            }

                            message = message + " - doklad s tímto číslem ve zvolené agendě '" + Db.ConvertDbTypeToDbName(DbObj.ActualDatabase) + "' vůbec neexistuje";
                        }
                        else if (SetObj.OtherSettings.ActualDataSource == "shoptet")
                        {
                            message = "Objednávka s číslem '" + text + "' nebyla v Shoptetu nalezena. Důvod může být:" + Environment.NewLine;
                            message = message + " - špatně zadané nebo načtené číslo objednávky" + Environment.NewLine;

                            // The date line appears only when the date interval option is checked,
                            // showing the from and to dates in short date format.
                            if (ChkShoptetUseDatesInterval2.Checked)
                            {
                                message = message + " - objednávka s tímto číslem neexistuje v exportu definovaném datumy " + DateShoptetDateFrom.Value.ToShortDateString() + " - " + DateShoptetDateTo.Value.ToShortDateString() + Environment.NewLine;
                            }

                            message += " - objednávka s tímto číslem v Shoptetu vůbec neexistuje";
                        }
                        else
                        {
                            message = "Zadaný doklad '" + text + "' nebyl v systému " + SetObj.OtherSettings.ActualDataSource.ToUpper() + " nalezen. Buďto je špatně zadané/načtené číslo dokladu nebo doklad s tímto číslem v systému " + SetObj.OtherSettings.ActualDataSource.ToUpper() + " ve zvolené agendě '" + Db.ConvertDbTypeToDbName(DbObj.ActualDatabase) + "' vůbec neexistuje.";
                        }

                        // The message is copied before the box is shown, so the caller gets the
                        // text even when ShowMessageIfNotFound is false.
                        errorMessage = message;

                        if (ShowMessageIfNotFound)
                        {
                            // The beep is loud only when the loud-beep option is checked, and it
                            // sounds before the warning box.
                            Functions.BeepLoud(ChkSerialScannerLoudBeep.Checked);
                            MessageBox.Show(message, "Nenalezeno", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (ShowMessageIfNotFound)
                    {
                        // This is used when the source was not queried or its query failed. It is
                        // also silent after the hidden-row warning, because that branch cleared
                        // the flag.
                        MessageBox.Show("Zadaný text " + text + " nebyl v tabulce nalezen.", "Nenalezeno", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (firstFoundedRowIndex >= 0 && PagesCount > 0 && SetObj.OtherSettings.PageSize > 0)
                {
                    // This is the 1-based page of the first match. With PageSize 50, rows 0 and 49
                    // give page 1, and row 50 gives ceil(51/50) = 2. Paging is skipped when there
                    // are no pages or the page size is zero.
                    int page = (int)Math.Ceiling((double)(firstFoundedRowIndex + 1) / (double)SetObj.OtherSettings.PageSize);

                    if (page > 0)
                    {
                        DisplayPage(page);

                        // Scrolling is attempted only for a row that is visible after DisplayPage,
                        // so the first match is brought into view only when it can be shown.
                        if (dataGridTable.Rows[firstFoundedRowIndex].Visible)
                        {
                            dataGridTable.FirstDisplayedScrollingRowIndex = firstFoundedRowIndex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the search, setup, refresh or paging ends here as a plain
                // error box, and the method still returns normally with the values gathered so
                // far.
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return (success, rowIndexVal, errorMessage);
        }
    }
}
