/*
 * Loads order data into the main grid from whichever source SetObj.OtherSettings.ActualDataSource
 * names, and resets the grids and their caches before each load. ProcessReadingData calls
 * ClearDataGrid first, then CreateColumns, then one source reader, and passes the reader's
 * XDocument to ReadXMLData. ClearDataGrid saves each column's visibility, width and display order
 * into SetObj.OtherSettings, then empties the grid and the per-load lists and dictionaries. The
 * folder-picker handlers store a new database directory, close the orders or invoices database,
 * reopen it for the current source, and then refresh which features are enabled. The
 * Set*DatesInterval helpers fill each source's date pickers, and ProcessReadingData reads those
 * pickers when it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Reloads the main grid: it clears the grid, rebuilds the columns, fetches an XDocument
        /// from the source named in ActualDataSource, and hands it to ReadXMLData. If the option is
        /// on, it then scrolls to the last visible row. ListOfDoklady and CSVAutomat are forwarded
        /// unchanged to the reader and to ReadXMLData. Filter values and dates are read from this
        /// form's controls at call time, so a Set*DatesInterval helper has to run before this if
        /// the pickers should reflect a chosen interval.
        /// </summary>
        private async Task ProcessReadingData(Db.DbType dbType, List<string> ListOfDoklady, bool CSVAutomat = false)
        {
            // Passing true stores the current column visibility, width and order in
            // SetObj.OtherSettings before the columns are removed.
            ClearDataGrid(true);
            CreateColumns();

            // Starts as an empty document. If ActualDataSource matches none of the keys below, no
            // reader runs and ReadXMLData receives this empty document.
            XDocument xDocument = new XDocument();

            // Exactly one branch runs, chosen by comparing the exact lower-case key string. Each
            // branch calls its own reader with ListOfDoklady plus that source's filter, company
            // and date-range values.
            if (SetObj.OtherSettings.ActualDataSource == "pohoda")
            {
                // The last argument is the result of Functions.IsFentaDex applied to the API name
                // text box on Program.frm1.
                xDocument = await PohodaObj.GetDataFromPohodaByFilter(
                                            PohodaObj.FilterName, PohodaObj.AccountUnitIC,
                                            dbType, false, "", ListOfDoklady,
                                            Functions.IsFentaDex(Program.frm1.TxtBbApiName.Text));
            }
            else if (SetObj.OtherSettings.ActualDataSource == "retailys")
            {
                // SelectedValue?.ToString() passes null instead of throwing when no status or
                // company is selected in the combo boxes.
                xDocument = await RetailysObj.GetDataByFilter("",
                                              CmbRetailysStatuses.SelectedValue?.ToString(),
                                              CmbRetailysCompaniesForIc.SelectedValue?.ToString(),
                                              DateRetailysDateFrom.Value,
                                              DateRetailysDateTo.Value, dbType, "", ListOfDoklady);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
            {
                // The two date pickers are passed as they are, including any range a
                // Set*DatesInterval helper wrote into them earlier.
                xDocument = await FlexiBeeObj.GetDataByFilter(FlexiBeeObj.FilterName,
                                              FlexiBeeObj.GetFlexiBeeCompanyDbName(),
                                              DateFlexiBeeDateFrom.Value,
                                              DateFlexiBeeDateTo.Value,
                                              dbType, "", ListOfDoklady, false);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "shoptet")
            {
                // This reader takes no dbType, unlike the other database-backed branches.
                xDocument = await ShoptetObj.GetDataByFilter(ShoptetObj.ExportUrl,
                                             ShoptetObj.UseDatesInterval,
                                             DateShoptetDateFrom.Value,
                                             DateShoptetDateTo.Value, "",
                                             ShoptetObj.OrdersListUpdateInterval, ListOfDoklady);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "weby24")
            {
                xDocument = await Weby24Obj.GetDataByFilter(Weby24Obj.GetWeby24Server(),
                                             Weby24Obj.UseDatesInterval,
                                             DateWeby24DateFrom.Value,
                                             DateWeby24DateTo.Value, "", Weby24Obj.GetPrefix(), ListOfDoklady);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "moneys3")
            {
                xDocument = await MoneyS3Obj.GetDataByFilter(MoneyS3Obj.GetCompanyGuid(),
                                              MoneyS3Obj.UseDatesInterval,
                                              DateMoneyS3DateFrom.Value,
                                              DateMoneyS3DateTo.Value,
                                              dbType, "", ListOfDoklady, false);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "moneys4")
            {
                xDocument = await MoneyS4Obj.GetDataByFilter(MoneyS4Obj.UseDatesInterval, DateMoneyS4DateFrom.Value, DateMoneyS4DateTo.Value,
                                                 MoneyS4Obj.FilterName,
                                                 dbType, "", ListOfDoklady);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "cyrilor")
            {
                xDocument = await CyrilorObj.GetDataByFilter(CyrilorObj.GetDbName(),
                                             CyrilorObj.UseDatesInterval, DateCyrilorDateFrom.Value,
                                             DateCyrilorDateTo.Value, "", CyrilorObj.GetPrefix(), ListOfDoklady);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "csv")
            {
                // The CSV reader takes no dates or filters from the form, only CSVAutomat and the
                // document list.
                xDocument = await PumaObj.GetDataByFilter("", CSVAutomat, ListOfDoklady);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "baselinker")
            {
                // A status combo with no selection passes null as the status.
                xDocument = await BaseLinkerObj.GetDataByFilter(BaseLinkerObj.GetIC(),
                                                BaseLinkerObj.UseDatesInterval, DateBLDateFrom.Value, DateBLDateTo.Value,
                                                CmbBLStatuses.SelectedValue?.ToString(), "", ListOfDoklady);
            }
            else if (SetObj.OtherSettings.ActualDataSource == "upgates")
            {
                // GetCheckedUpgatesLanguageIds is evaluated here, so the language choice in effect
                // at call time is the one used.
                xDocument = await UpgatesObj.GetDataByFilter(UpgatesObj.GetUpgatesServer(),
                                                UpgatesObj.UseDatesInterval, DateUpgatesDateFrom.Value, DateUpgatesDateTo.Value,
                                                CmbUpgatesStatuses.SelectedValue?.ToString(), "", ListOfDoklady, GetCheckedUpgatesLanguageIds());
            }

            // Awaited before the scroll logic below, so the row count and row visibility checked
            // next reflect the newly loaded data.
            await ReadXMLData(xDocument, dbType, true, false, false, -1, CSVAutomat);

            dataGridTable.Focus();

            // Searches from the bottom for the last visible row. For example, with 5 rows where
            // rows 3 and 4 are hidden, the loop stops at i = 2.
            if (ChkOthersMoveToLastRow.Checked && dataGridTable.RowCount > 0)
            {
                int rowIndex = -1;
                for (int i = dataGridTable.RowCount - 1; i >= 0; i--)
                {
                    if (dataGridTable.Rows[i].Visible)
                    {
                        rowIndex = i;
                        break;
                    }
                }

                // rowIndex stays -1 when every row is hidden; in that case the scroll position is
                // left unchanged.
                if (rowIndex > -1)
                {
                    dataGridTable.FirstDisplayedScrollingRowIndex = rowIndex;
                }
            }
        }

        /// <summary>
        /// Empties the main grid and every per-load cache so that a later load starts from nothing.
        /// When SaveActualColumns is true, the current column layout is first written into
        /// SetObj.OtherSettings, keyed by column name.
        /// </summary>
        public void ClearDataGrid(bool SaveActualColumns)
        {
            if (SaveActualColumns)
            {
                // The ?. comparison evaluates to false when Columns is null, so the saved layout
                // is overwritten only when there are real columns to record.
                if (Program.frm1.dataGridTable.Columns?.Count > 0 && SetObj.OtherSettings != null)
                {
                    // New dictionaries replace the old ones, so after this step the settings hold
                    // entries only for columns present now. A column removed since the last save
                    // loses its stored width and visibility.
                    SetObj.OtherSettings.DGViewColumnsVisible = new Dictionary<string, bool>();
                    SetObj.OtherSettings.DGViewColumnsWidth = new Dictionary<string, int>();
                    SetObj.OtherSettings.DGViewColumnsDisplayIndex = new Dictionary<string, int>();
                    foreach (DataGridViewColumn col in Program.frm1.dataGridTable.Columns)
                    {
                        SetObj.OtherSettings.DGViewColumnsVisible[col.Name] = col.Visible;
                        SetObj.OtherSettings.DGViewColumnsWidth[col.Name] = col.Width;
                        SetObj.OtherSettings.DGViewColumnsDisplayIndex[col.Name] = col.DisplayIndex;
                    }
                }
            }

            // Both labels are blanked in one chained assignment.
            LblTimeDb.Text = LblTimePohoda.Text = "";

            // Every row's service_id and branch_id cells are cast to combo cells. Each is detached
            // from its data source, emptied and disposed before the rows themselves are removed.
            dataGridTable.Rows.Cast<DataGridViewRow>()
                         .Select(x => (DataGridViewComboBoxCell)x.Cells["service_id"])
                         .Concat(
                            dataGridTable.Rows.Cast<DataGridViewRow>()
                                              .Select(x => (DataGridViewComboBoxCell)x.Cells["branch_id"])
                          )?.ToList()?
                         .ForEach(comboCell => {
                             comboCell.DataSource = null;
                             comboCell.Items.Clear();
                             comboCell.Value = null;
                             comboCell.Dispose();
                         });

            dataGridTable.DataSource = null;
            dataGridTable.CancelEdit(); dataGridTable.CurrentCell = null; // Mono leaves a removed current cell behind otherwise; CancelEdit: else Mono commits the check box editor into row 0
            dataGridTable.Controls.OfType<HScrollBar>().ToList().ForEach(b => b.Value = 0); // Mono keeps the sideways scroll across Columns.Clear (bar and first painted column)
            typeof(DataGridView).GetField("first_col_index", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(dataGridTable, 0); // and then paints past the removed columns
            // Rows are cleared before Columns, after the current cell has been reset above.
            dataGridTable.Rows.Clear();
            dataGridTable.Columns.Clear();            

            dataGridTable.Refresh();

            // RowHeaderSelect is restored after each clear, whatever selection mode was set during
            // the previous load.
            dataGridTable.ClearSelection();
            dataGridTable.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;

            // Goes backwards because Dispose takes a control out of dgvIndividiTable's Controls
            // collection. A forward index would skip the control that slides into the freed slot.
            for (int i = dataGridTable.Controls.Count - 1; i >= 0; i--)
            {
                if (dataGridTable.Controls[i] is CheckBox)
                {
                    dataGridTable.Controls[i].Dispose();
                }
            }

            // Every per-load cache is emptied here. The ?. calls tolerate lists that were never
            // created.
            ListOfAggregatedRecords.Clear();
            ListOfRecords.Clear();
            // Clear empties the existing dictionary, so any other reference to it also sees it
            // empty. A fresh instance is then assigned to ListOfRecords.
            ListOfRecords = new Dictionary<string, Record>();
            ListOfEvidencniCislaPohoda?.Clear();
            ListOfEvidencniCislaFlexiBee?.Clear();
            ListOfDodavatelKodyPohoda?.Clear();
            ListOfMassesPohoda?.Clear();
            ListOfVolumesPohoda?.Clear();
            ListOfImagesPohoda?.Clear();
            ListOfStoragesPohoda?.Clear();
            ListOfItemsForEan?.Clear();
            ListOfShoptetProducts?.Clear();
            toolStripRowsCnt.Text = toolStripPagesCnt.Text = toolStripActualPage.Text = "";
            GlobalShipperServicesForCombobox?.Clear();
            // Recreated empty, so later code can add to it without a null check.
            GlobalShipperServicesForCombobox = new Dictionary<string, Dictionary<string, string>>();
            // Set to null rather than emptied, so code that reads it after a clear must handle
            // null.
            GlobalShippersForCombobox = null;
        }

        /// <summary>
        /// Same reset for the second grid. The saved layout covers only visibility and width, not
        /// display order, and rows and combo cells are not touched individually.
        /// </summary>
        public void ClearIndividiDataGrid(bool SaveActualColumns)
        {
            if (SaveActualColumns)
            {
                // As in ClearDataGrid, the layout is saved only when there are columns and the
                // settings object exists.
                if (dgvIndividiTable.Columns?.Count > 0 && SetObj.OtherSettings != null)
                {
                    // Fresh dictionaries drop entries for columns that no longer exist.
                    SetObj.OtherSettings.DGIndividiViewColumnsVisible = new Dictionary<string, bool>();
                    SetObj.OtherSettings.DGIndividiViewColumnsWidth = new Dictionary<string, int>();
                    foreach (DataGridViewColumn col in dgvIndividiTable.Columns)
                    {
                        SetObj.OtherSettings.DGIndividiViewColumnsVisible[col.Name] = col.Visible;
                        SetObj.OtherSettings.DGIndividiViewColumnsWidth[col.Name] = col.Width;
                    }
                }
            }

            dgvIndividiTable.DataSource = null;
            dgvIndividiTable.Columns.Clear();

            dgvIndividiTable.Refresh();

            dgvIndividiTable.ClearSelection();

            // Reverse order for the same reason as in ClearDataGrid: disposing removes the control
            // from the collection.
            for (int i = dgvIndividiTable.Controls.Count - 1; i >= 0; i--)
            {
                if (dgvIndividiTable.Controls[i] is CheckBox)
                {
                    dgvIndividiTable.Controls[i].Dispose();
                }
            }
        }

        /// <summary>
        /// Builds a string of size uppercase letters. size 0 gives an empty string.
        /// </summary>
        private string RandomString(int size)
        {
            StringBuilder builder = new StringBuilder(size);

            // A new Random is created on each call, using the default constructor.
            Random random = new Random();
            char ch = 'A';
            for (int i = 0; i < size; i++)
            {
                // Next has an exclusive upper bound, so values run from 'A' to 'Z' (65 to 90). For
                // example, size 3 yields three letters such as "QKD".
                char c = (char)random.Next(ch, ch + 26);
                builder.Append(c);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Fills the orders database with 100 generated records. It sets the Pohoda user data from
        /// the text boxes, opens the orders database, builds each Record by reflection, and saves
        /// the records in batches of ten.
        /// </summary>
        private async void button1_Click(object sender, EventArgs e)
        {
            // Needs an item selected in CmbOrdersFilters, because SelectedItem.ToString() is
            // called without a null check.
            PohodaObj.SetUserData(txtPohodaMserverUrl.Text, txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, CmbOrdersFilters.SelectedItem.ToString());
            // Opens the orders database for the account unit and year just set, before any save is
            // attempted.
            DbObj.CreateOrdersDb(PohodaObj.AccountUnitIC, PohodaObj.AccountUnitYear, SetObj.OrdersDbDir);

            List<Record> RecordsToInsert = new List<Record>();
            for (int i = 0; i < 100; i++)
            {
                // new Package[2] gives a list holding two null entries. The date and id of Svoz
                // are fixed.
                Record rec = new Record() { ListOfPackages = new List<Package>(new Package[2]), Svoz = new Svoz() {date_internal = new DateTime(2022, 4, 1), order_id = 1 } };
                
                // The item lists are built before the property loop below. That loop's default
                // branch handles only simple types, so it leaves these lists as they are.
                rec.ListOfItems = new List<RecordItem>();
                for (int j = 0; j < 3; j++)
                {
                    RecordItem item = new RecordItem();
                    // Only string, int, float and DateTime properties of RecordItem are filled;
                    // properties of any other type keep their default values.
                    PropertyInfo[] infoItem = item.GetType().GetProperties();
                    foreach (var prop in infoItem)
                    {
                        if (prop.PropertyType == typeof(string))
                        {
                            prop.SetValue(item, RandomString(25));
                        }
                        else if (prop.PropertyType == typeof(int))
                        {
                            prop.SetValue(item, int.MaxValue);
                        }
                        else if (prop.PropertyType == typeof(float))
                        {
                            prop.SetValue(item, float.MaxValue);
                        }
                        else if (prop.PropertyType == typeof(DateTime))
                        {
                            prop.SetValue(item, DateTime.Now);
                        }
                    }

                    rec.ListOfItems.Add(item);
                }

                // Built the same way as ListOfItems, with three items each filled by type.
                rec.ListOfCheckedItems = new List<RecordItem>();
                for (int j = 0; j < 3; j++)
                {
                    RecordItem itemChecked = new RecordItem();
                    PropertyInfo[] infoItem = itemChecked.GetType().GetProperties();
                    foreach (var prop in infoItem)
                    {
                        if (prop.PropertyType == typeof(string))
                        {
                            prop.SetValue(itemChecked, RandomString(25));
                        }
                        else if (prop.PropertyType == typeof(int))
                        {
                            prop.SetValue(itemChecked, int.MaxValue);
                        }
                        else if (prop.PropertyType == typeof(float))
                        {
                            prop.SetValue(itemChecked, float.MaxValue);
                        }
                        else if (prop.PropertyType == typeof(DateTime))
                        {
                            prop.SetValue(itemChecked, DateTime.Now);
                        }
                    }

                    rec.ListOfCheckedItems.Add(itemChecked);
                }

                // A GUID's 16 bytes become a 24-character Base64 string. The same value goes into
                // both Hash and PohodaNumber for this record.
                string number = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                PropertyInfo[] info = rec.GetType().GetProperties();
                // Named properties get fixed or specific values. Everything else is filled by its
                // type in the default branch.
                foreach (PropertyInfo prop in info)
                {
                    switch (prop.Name)
                    {
                        case nameof(Record.Id):
                            {
                                prop.SetValue(rec, 0);
                                break;
                            }
                        case nameof(Record.MongoId):
                            {
                                prop.SetValue(rec, "");
                                break;
                            }
                        case nameof(Record.Hash):
                            {
                                // The hash is built from the shared number, the loop index and a
                                // fixed date string, so each of the 100 records gets its own hash
                                // input.
                                prop.SetValue(rec, Record.CreateDbHash(number, i, "2011-12-06"));
                                break;
                            }
                        case nameof(Record.PohodaId):
                            {
                                // The loop index 0 to 99 serves as PohodaId.
                                prop.SetValue(rec, i);
                                break;
                            }
                        case nameof(Record.PohodaNumber):
                            {
                                prop.SetValue(rec, number);
                                break;
                            }
                        // Both properties get the same fixed value.
                        case "ShipperCode":
                        case "ShipperName":
                            {
                                prop.SetValue(rec, "zasilkovna");
                                break;
                            }
                        case "Text":
                        case "BranchId":
                        case "ShipperService":
                        case "ShipperServiceName":
                            {
                                prop.SetValue(rec, RandomString(25));
                                break;
                            }
                        case "UserCreated":
                            {
                                prop.SetValue(rec, RandomString(10));
                                break;
                            }
                        case "Currency":
                            {
                                prop.SetValue(rec, "CZK");
                                break;
                            }
                        case "ProfileName":
                            {
                                prop.SetValue(rec, "Výchozí nastavení");
                                break;
                            }
                        // int and long properties are set to 100 below their maximums, bool to
                        // true, and DateTime to one day before now. Types not listed here stay
                        // untouched.
                        default:
                            {
                                if (prop.PropertyType == typeof(string))
                                {
                                    prop.SetValue(rec, RandomString(50));
                                }
                                else if (prop.PropertyType == typeof(int))
                                {
                                    prop.SetValue(rec, int.MaxValue - 100);
                                }
                                else if (prop.PropertyType == typeof(float))
                                {
                                    prop.SetValue(rec, float.MaxValue);
                                }
                                else if (prop.PropertyType == typeof(long))
                                {
                                    prop.SetValue(rec, long.MaxValue - 100);
                                }
                                else if (prop.PropertyType == typeof(bool))
                                {
                                    prop.SetValue(rec, true);
                                }
                                else if (prop.PropertyType == typeof(DateTime))
                                {
                                    prop.SetValue(rec, DateTime.Now.AddDays(-1));
                                }
                                else if (prop.PropertyType == typeof(Uri))
                                {
                                    prop.SetValue(rec, new Uri("http://www.google.cz"));
                                }
                                break;
                            }
                    }

                }

                RecordsToInsert.Add(rec);

                // 100 records in batches of ten means exactly ten awaited saves, and the list is
                // empty after the last one. A total that is not a multiple of ten would leave the
                // remainder in RecordsToInsert without saving it.
                if (RecordsToInsert.Count == 10)
                {
                    await DbObj.DbMongo.SaveBulkOrders(RecordsToInsert);
                    RecordsToInsert.Clear();
                }
            }

            // Shown only after every batch has been awaited.
            MessageBox.Show("Hotovo");
        }

        /// <summary>
        /// Lets the user choose the orders database folder. After a confirmed choice, the orders
        /// database is reopened for the current source in that folder.
        /// </summary>
        private void BtnSelectOrdersDbDir_Click(object sender, EventArgs e)
        {
            // Starts the dialog at the stored folder when there is one.
            if (!string.IsNullOrEmpty(SetObj.OrdersDbDir))
            {
                folderBrowserDialog1.SelectedPath = SetObj.OrdersDbDir;
            }

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The path is written to settings and to the text box before the database is
                // reopened.
                SetObj.OrdersDbDir = TxtOrdersDbDir.Text = folderBrowserDialog1.SelectedPath;
                // Closed before the reopen attempt. For a source with no branch below, the orders
                // database stays closed.
                DbObj.CloseOrdersDb();
                // An error while opening the database in the new folder is shown. The folder
                // path stays saved, and the enabling step below still runs.
                try
                {
                    // Each source identifies its database by its own key (IC, company database
                    // name, server, GUID or shop name) plus a year.
                    if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                    {
                        DbObj.CreateOrdersDb(PohodaObj.AccountUnitIC, PohodaObj.AccountUnitYear, SetObj.OrdersDbDir);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "retailys")
                    {
                        DbObj.CreateOrdersDb(RetailysObj.GetRetailysIc(), RetailysObj.CompanyYear, SetObj.OrdersDbDir);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                    {
                        DbObj.CreateOrdersDb(FlexiBeeObj.GetFlexiBeeCompanyDbName(), FlexiBeeObj.CompanyYear, SetObj.OrdersDbDir);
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
                    else if (SetObj.OtherSettings.ActualDataSource == "baselinker")
                    {
                        DbObj.CreateOrdersDb(BaseLinkerObj.GetIC(), BaseLinkerObj.EshopYear, SetObj.OrdersDbDir);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    
                }
            }

            // Runs even when the dialog is cancelled, so the enabled features always match the
            // stored folders.
            EnableFunctionsBasedOnDbDirs(SetObj.OrdersDbDir, SetObj.InvoicesDbDir, SetObj.VydejkyDbDir);
        }

        /// <summary>
        /// Same flow as the orders folder picker, but for the invoices database, with only five
        /// source branches.
        /// </summary>
        private void BtnSelectInvoicesDbDir_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(SetObj.InvoicesDbDir))
            {
                folderBrowserDialog1.SelectedPath = SetObj.InvoicesDbDir;
            }

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                SetObj.InvoicesDbDir = TxtInvoicesDbDir.Text = folderBrowserDialog1.SelectedPath;
                // Closed first. Sources other than the five below leave the invoices database
                // closed after a new folder is picked.
                DbObj.CloseInvoicesDb();
                try
                {
                    // Only these sources get an invoices database opened here.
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
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }
            }

            // Runs whether or not a folder was chosen or the database opened.
            EnableFunctionsBasedOnDbDirs(SetObj.OrdersDbDir, SetObj.InvoicesDbDir, SetObj.VydejkyDbDir);
        }

        /// <summary>
        /// Sets the Retailys date range to end now and start a number of days back, where that
        /// number is the interval combo's value.
        /// </summary>
        private void SetRetailysDatesInterval()
        {
            DateRetailysDateTo.Value = DateTime.Now;

            // A missing or non-numeric selection falls back to a zero-length range, with From and
            // To both set to the current time.
            if (CmbRetailysDatesInterval.SelectedValue != null &&
                int.TryParse(CmbRetailysDatesInterval.SelectedValue.ToString(), out int nInterval))
            {
                // For example, a value of "7" sets From to seven days before now. A negative value
                // would put From after To.
                DateRetailysDateFrom.Value = DateTime.Now.AddDays(-1 * nInterval);
            }
            else
            {
                DateRetailysDateFrom.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Same rule as the Retailys helper, applied to the FlexiBee pickers.
        /// </summary>
        private void SetFlexiBeeDatesInterval()
        {
            DateFlexiBeeDateTo.Value = DateTime.Now;

            // TryParse rejects a non-numeric selection, and From then falls back to now.
            if (CmbFlexiBeeDatesInterval.SelectedValue != null &&
                int.TryParse(CmbFlexiBeeDatesInterval.SelectedValue.ToString(), out int nInterval))
            {
                DateFlexiBeeDateFrom.Value = DateTime.Now.AddDays(-1 * nInterval);
            }
            else
            {
                DateFlexiBeeDateFrom.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Same rule, applied to the Money S3 pickers.
        /// </summary>
        private void SetMoneyS3DatesInterval()
        {
            DateMoneyS3DateTo.Value = DateTime.Now;

            if (CmbMoneyS3DatesInterval.SelectedValue != null &&
                int.TryParse(CmbMoneyS3DatesInterval.SelectedValue.ToString(), out int nInterval))
            {
                // For example, a value of "30" sets From to thirty days before the current time.
                DateMoneyS3DateFrom.Value = DateTime.Now.AddDays(-1 * nInterval);
            }
            else
            {
                DateMoneyS3DateFrom.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Same rule, applied to the Money S4 pickers.
        /// </summary>
        private void SetMoneyS4DatesInterval()
        {
            DateMoneyS4DateTo.Value = DateTime.Now;

            if (CmbMoneyS4DatesInterval.SelectedValue != null &&
                int.TryParse(CmbMoneyS4DatesInterval.SelectedValue.ToString(), out int nInterval))
            {
                DateMoneyS4DateFrom.Value = DateTime.Now.AddDays(-1 * nInterval);
            }
            else
            {
                DateMoneyS4DateFrom.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Same rule, applied to the Shoptet pickers.
        /// </summary>
        private void SetShoptetDatesInterval()
        {
            DateShoptetDateTo.Value = DateTime.Now;

            if (CmbShoptetDatesInterval.SelectedValue != null &&
                int.TryParse(CmbShoptetDatesInterval.SelectedValue.ToString(), out int nInterval))
            {
                DateShoptetDateFrom.Value = DateTime.Now.AddDays(-1 * nInterval);
            }
            else
            {
                DateShoptetDateFrom.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Same rule, applied to the Weby24 pickers.
        /// </summary>
        private void SetWeby24DatesInterval()
        {
            DateWeby24DateTo.Value = DateTime.Now;

            if (CmbWeby24DatesInterval.SelectedValue != null &&
                int.TryParse(CmbWeby24DatesInterval.SelectedValue.ToString(), out int nInterval))
            {
                DateWeby24DateFrom.Value = DateTime.Now.AddDays(-1 * nInterval);
            }
            else
            {
                DateWeby24DateFrom.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Same date-range rule, applied to the Cyrilor pickers.
        /// </summary>
        private void SetCyrilorDatesInterval()
        {
            // To is set first, and From is then computed from a separate read of the current time.
            DateCyrilorDateTo.Value = DateTime.Now;

            if (CmbCyrilorDatesInterval.SelectedValue != null &&
                int.TryParse(CmbCyrilorDatesInterval.SelectedValue.ToString(), out int nInterval))
            {
                DateCyrilorDateFrom.Value = DateTime.Now.AddDays(-1 * nInterval);
            }
            else
            {
                DateCyrilorDateFrom.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Same rule, applied to the Upgates pickers.
        /// </summary>
        private void SetUpgatesDatesInterval()
        {
            DateUpgatesDateTo.Value = DateTime.Now;

            if (CmbUpgatesDatesInterval.SelectedValue != null &&
                int.TryParse(CmbUpgatesDatesInterval.SelectedValue.ToString(), out int nInterval))
            {
                DateUpgatesDateFrom.Value = DateTime.Now.AddDays(-1 * nInterval);
            }
            else
            {
                DateUpgatesDateFrom.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Same rule, applied to the BaseLinker pickers.
        /// </summary>
        private void SetBLDatesInterval()
        {
            DateBLDateTo.Value = DateTime.Now;

            if (CmbBLDatesInterval.SelectedValue != null &&
                int.TryParse(CmbBLDatesInterval.SelectedValue.ToString(), out int nInterval))
            {
                DateBLDateFrom.Value = DateTime.Now.AddDays(-1 * nInterval);
            }
            else
            {
                DateBLDateFrom.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Turns the "datadr" tab page on when IsLiteDb reports true and off when IsMongoDb reports
        /// true.
        /// </summary>
        public void EnableFunctionsBasedOnDatabase()
        {
            TabPage tpDatadrToSet = tabControl2.TabPages["datadr"];
            // IsLiteDb is checked first. If neither check is true, the tab keeps whatever Enabled
            // state it already had.
            if (DbObj.IsLiteDb())
            {
                tpDatadrToSet.Enabled = true;
            }
            else if (DbObj.IsMongoDb())
            {
                tpDatadrToSet.Enabled = false;
            }
        }
    }
}
