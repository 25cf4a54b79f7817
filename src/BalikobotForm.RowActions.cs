/*
 * Row actions for the main form's grids. They delete the shipment data of checked records, set all
 * check marks from a header box, list pickup orders per shipper in a dialog, track package
 * statuses, read a filter-check response, and start order or invoice reads. Each action walks the
 * grid rows and maps a row index to a record key with GetIdOfClickedRow or
 * GetIndividiIdOfClickedRow. It then works on ListOfRecords or ListOfIndividiRecords, while DbObj
 * stores changes and BBotObj calls the remote service. A row counts as selected only when it is
 * both checked and visible, and long operations run inside an HourGlass using block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Data.Odbc;
using System.Diagnostics.Eventing.Reader;
using System.Threading.Tasks;
namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Deletes the shipment data of checked rows after a Yes/No confirmation, in a fixed order.
        /// First each record's DeleteRecordData runs and any error text is collected. Then DbObj
        /// removes all of them in one call, and finally the grid rows are removed. When
        /// DbObj.IsIndividualDb is true, only a warning is shown.
        /// </summary>
        private async void BtnDeleteRecords_Click(object sender, EventArgs e)
        {
            if (!DbObj.IsIndividualDb())
            {
                // Holds grid row indexes, not record keys, so the same rows can be removed from
                // the grid after the database delete.
                List<int> ListOfDeletedRowsIndexes = new List<int>();

                for (int i = 0; i < dataGridTable.Rows.Count; i++)
                {
                    if (IsChecked(dataGridTable["order_check", i]))
                    {
                        // A checked row is kept when JeSoucastiSpojeneZasilky is false or
                        // RecordAggregated.HasPackages is false. Other checked rows are left out
                        // and are not counted in the confirmation.
                        if (!ListOfRecords[GetIdOfClickedRow(i)].JeSoucastiSpojeneZasilky() || !ListOfRecords[GetIdOfClickedRow(i)].RecordAggregated.HasPackages())
                        {
                            ListOfDeletedRowsIndexes.Add(i);
                        }
                    }
                }

                // Record keys of the same rows are read here, before any grid row is removed,
                // because removing rows shifts the indexes that GetIdOfClickedRow reads.
                List<string> ListOfDeletedIndexes = ListOfDeletedRowsIndexes?.Select(rowIndex => GetIdOfClickedRow(rowIndex))?.ToList();
                int CountOfDeletedRecords = ListOfDeletedRowsIndexes.Count();

                // Button2 (No) is the default, so pressing Enter cancels. The count shown is the
                // number of rows that passed the filter above.
                if (MessageBox.Show("Opravdu chcete přijít o veškerá data o štítcích a svozech u všech označených dokladů?" + Environment.NewLine + Environment.NewLine +
                                    "Budou smazána data u " + CountOfDeletedRecords.ToString() + " dokladů." + Environment.NewLine + Environment.NewLine +
                                    "Smazáním přijdete o vytvořené vazby mezi systémem " + SetObj.OtherSettings.ActualDataSource?.ToUpper() + " a Balíkobotem. Ztratíte existující čísla balíků, nebudete moci později smazat ani sledovat existující balíky v Balíkobotu." + Environment.NewLine + Environment.NewLine +
                                    "Operace je nevratná!", "Potvrzení smazání dat",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Gets one line per record whose DeleteRecordData returned a non-empty
                    // message. It only decides which final message is shown and what it lists.
                    string ChybyStorna = "";

                    // The wait cursor spans the awaited calls below, since the using block
                    // encloses them.
                    using (new HourGlass())
                    {
                        foreach (int RowIndex in ListOfDeletedRowsIndexes)
                        {
                            // Each call is awaited before the next starts, so records are
                            // processed one at a time in row order.
                            string eerr = await ListOfRecords[GetIdOfClickedRow(RowIndex)].DeleteRecordData();

                            if (!string.IsNullOrEmpty(eerr))
                            {
                                ChybyStorna += eerr + Environment.NewLine;
                            }
                        }

                        // Runs after every DeleteRecordData call whether or not errors were
                        // reported, so database rows are removed even for records whose remote
                        // cancellation failed.
                        DbObj.DeleteRecordsMany(Functions.GetListOfOrdersFromListOfIds(ListOfDeletedIndexes, ListOfRecords));

                        // Rows are removed from the highest index down so earlier removals do not
                        // shift later targets. For example, removing row 2 first would move the
                        // old row 5 to index 4.
                        ListOfDeletedRowsIndexes = ListOfDeletedRowsIndexes?.OrderByDescending(x => x)?.ToList();

                        foreach (int rowIndex in ListOfDeletedRowsIndexes)
                        {
                            DeleteRowFromMainGrid(rowIndex);
                        }

                        // Connections are closed only for the save targets whose check boxes are
                        // ticked.
                        if (ChkSaveDataToPohodaMDB.Checked)
                        {
                            PohodaObj.CloseConnectToMdb();
                        }
                        if (ChkSaveDataToPohodaSQLE1.Checked)
                        {
                            PohodaObj.CloseConnectToSQL();
                        }
                    }

                    // An empty error text gives the plain success message. Otherwise the collected
                    // errors are appended, passed through TruncateString with a limit of 2000.
                    if (string.IsNullOrEmpty(ChybyStorna))
                    {
                        MessageBox.Show("Vybrané doklady (" + CountOfDeletedRecords.ToString() + ") byly smazány z tabulky včetně všech svých zásilkových dat.", "Smazáno", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Vybrané doklady (" + CountOfDeletedRecords.ToString() + ") byly smazány z tabulky včetně všech svých zásilkových dat, ale tyto zásilky se nepodařilo stornovat u Balíkobotu. " + Environment.NewLine + Environment.NewLine +
                                        Functions.TruncateString(ChybyStorna, 2000), "Smazáno, zásilky nestornovány", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }

            }
            else
            {
                MessageBox.Show("Pro samostatné zásilky nelze použít tento způsob smazání dat. Prosím smažte zásilky přímo v tabulce samostatných zásilek.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Sets the check cell of every visible row to the header box state, copies that state into
        /// each record's Checked flag, and stores all changes with one DbObj.UpdateCheckedMany
        /// call. The grid's CellValueChanged handler is detached during the loop so per-cell
        /// handling does not run for each row. It is reattached in finally, even after an error.
        /// </summary>
        private void headerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            using (new HourGlass())
            {
                try
                {
                    CheckBox chk = (CheckBox)sender;

                    dataGridTable.CellValueChanged -= dataGridTable_CellValueChanged;

                    List<string> ListOfChangedIndexes = new List<string>();

                    for (int i = 0; i < dataGridTable.Rows.Count; i++)
                    {
                        if (dataGridTable.Rows[i].Visible)
                        {
                            DataGridViewCheckBoxCell chkCell = (DataGridViewCheckBoxCell)dataGridTable["order_check", i];

                            // Only cells that already hold a bool are changed. A cell holding null
                            // or another type is skipped, and its record is neither updated nor
                            // stored.
                            if (chkCell.Value is bool)
                            {
                                chkCell.Value = chk.Checked;

                                ListOfChangedIndexes.Add(GetIdOfClickedRow(i));
                            }
                        }
                    }

                    if (ListOfChangedIndexes is not null && ListOfChangedIndexes.Count() > 0)
                    {
                        ListOfChangedIndexes.ForEach(i =>
                        {
                            ListOfRecords[i].Checked = chk.Checked;
                        });

                        // One database call covers all changed records instead of one call per
                        // row.
                        DbObj.UpdateCheckedMany(Functions.GetListOfOrdersFromListOfIds(ListOfChangedIndexes, ListOfRecords), chk.Checked);
                    }

                    //This is just for GUI refresh
                    dataGridTable.RefreshEdit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Nastala chyba při změně označení dokladů." + Environment.NewLine +
                                        "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Reattached in finally so later manual edits are still handled after an
                    // exception.
                    dataGridTable.CellValueChanged += dataGridTable_CellValueChanged;
                }
            }
        }
        /// <summary>
        /// Same flow as headerCheckBox_CheckedChanged, but for the individual shipments grid. It
        /// uses GetIndividiIdOfClickedRow, ListOfIndividiRecords and
        /// DbObj.UpdateIndividiCheckedMany.
        /// </summary>
        private void IndividiHeaderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            using (new HourGlass())
            {
                try
                {
                    CheckBox chk = (CheckBox)sender;

                    dgvIndividiTable.CellValueChanged -= dgvIndividiTable_CellValueChanged;

                    List<string> ListOfChangedIndexes = new List<string>();

                    for (int i = 0; i < dgvIndividiTable.Rows.Count; i++)
                    {
                        if (dgvIndividiTable.Rows[i].Visible)
                        {
                            DataGridViewCheckBoxCell chkCell = (DataGridViewCheckBoxCell)dgvIndividiTable["order_check", i];

                            if (chkCell.Value is bool)
                            {
                                chkCell.Value = chk.Checked;

                                ListOfChangedIndexes.Add(GetIndividiIdOfClickedRow(i));
                            }
                        }
                    }

                    if (ListOfChangedIndexes is not null && ListOfChangedIndexes.Count() > 0)
                    {
                        ListOfChangedIndexes.ForEach(i =>
                        {
                            ListOfIndividiRecords[i].Checked = chk.Checked;
                        });

                        DbObj.UpdateIndividiCheckedMany(Functions.GetListOfOrdersFromListOfIds(ListOfChangedIndexes, ListOfIndividiRecords), chk.Checked);
                    }

                    //This is just for GUI refresh
                    dgvIndividiTable.RefreshEdit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Nastala chyba při změně označení zásilek." + Environment.NewLine +
                                        "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    dgvIndividiTable.CellValueChanged += dgvIndividiTable_CellValueChanged;
                }
            }
        }

        /// <summary>
        /// Builds one dialog row for a pickup order by awaiting BBotObj.OrderviewAsync. On an
        /// exception the error text fills the result column and the URL columns come from the empty
        /// Svoz created first. That way one failing order does not fault the Task.WhenAll in
        /// BtnOrderView_Click.
        /// </summary>
        private async Task<object[]> AddRowToOrderViewTransportDialog(string ShipperCode, string OrderId, string OrderDate)
        {
            Svoz svozToSettings = new Svoz();
            string lResult = "";
            try
            {
                svozToSettings = await BBotObj.OrderviewAsync(ShipperCode, OrderId);
            }
            catch (Exception ex)
            {
                lResult = Functions.GetExceptionText(ex);
            }

            //Sequence must be same like in columns in ordersOTD dialog
            return new object[] { ShipperCode, Balikobot.JmenoDopravce(ShipperCode), OrderDate, lResult, svozToSettings.handover_url, svozToSettings.labels_url, svozToSettings.file_url };

        }

        /// <summary>
        /// Groups checked records by shipper code. A record is included only if its shipper code is
        /// non-empty and in SHIPPERS_AVAILABLE, HasPackages and IsSvezeno are true, and IsB2A is
        /// false. It then fetches each pickup order's details and shows them in
        /// OrderViewTransportDialog, one row per order id.
        /// </summary>
        private async void BtnOrderView_Click(object sender, EventArgs e)
        {
            // Maps shipper code to (order id to pickup date). Records sharing an order id collapse
            // into one entry, and the last record's date wins.
            Dictionary<string, Dictionary<string, DateTime>> toupdate = new Dictionary<string, Dictionary<string, DateTime>>();
            Dictionary<string, List<string>> MultiLabelsData = new Dictionary<string, List<string>>(); //Key = ShipperCode, Value = list of ids
            using (new HourGlass())
            {
                for (int i = 0; i < dataGridTable.Rows.Count; i++)
                {
                    if (IsChecked(dataGridTable["order_check", i]))
                    {
                        Record record = ListOfRecords[GetIdOfClickedRow(i)];
                        FillParametersOfClickedRecord(record, i);

                        if (!string.IsNullOrEmpty(record.ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(record.ShipperCode) && record.HasPackages() && record.IsSvezeno() && !record.IsB2A)
                        {
                            if (!toupdate.ContainsKey(record.ShipperCode))
                            {
                                toupdate[record.ShipperCode] = new Dictionary<string, DateTime>();
                            }
                            string id = record.Svoz.OrderIdAny;

                            _ = record.Svoz.date;

                            // date is preferred, and date_internal is used only when date is
                            // DateTime.MinValue. When both are unset the order id gets no entry,
                            // though the record's key is still listed below.
                            if (record.Svoz.date > DateTime.MinValue)
                            {
                                toupdate[record.ShipperCode][id] = record.Svoz.date;
                            }
                            else if (record.Svoz.date_internal > DateTime.MinValue)
                            {
                                toupdate[record.ShipperCode][id] = record.Svoz.date_internal;
                            }

                            if (!MultiLabelsData.ContainsKey(record.ShipperCode))
                                MultiLabelsData[record.ShipperCode] = new List<string>();
                            // Record keys are collected per shipper whether or not a date was
                            // found for the record.
                            MultiLabelsData[record.ShipperCode].Add(record.StringId);
                        }
                    }
                }
            }

            try
            {
                using (OrderViewTransportDialog orderDialog = new OrderViewTransportDialog())
                {
                    using (new HourGlass())
                    {
                        orderDialog.dataGridOrder.Rows.Clear();
                        int rr = 0;

                        foreach (var toup in toupdate)
                        {
                            List<Record> ListOfOrdersForOneshipper = new List<Record>();

                            // Every order row of a shipper gets this same list of records as its
                            // button Tag, not only the records of that one order.
                            if (MultiLabelsData.ContainsKey(toup.Key))
                                //Returns lists of orders for one shipper
                                ListOfOrdersForOneshipper = Functions.GetListOfOrdersFromListOfIds(MultiLabelsData[toup.Key], ListOfRecords);

                            // Orders of one shipper are fetched concurrently, while shippers are
                            // handled one after another. Task.WhenAll returns results in input
                            // order, so rows follow the dictionary's enumeration order.
                            object[][] rowValuesArray = await Task.WhenAll(toup.Value?.Select(OneShipperOrder =>
                                AddRowToOrderViewTransportDialog(
                                    ShipperCode: toup.Key,
                                    OrderId: OneShipperOrder.Key,
                                    OrderDate: OneShipperOrder.Value.ToShortDateString()
                                )
                            ));


                            if (rowValuesArray is not null && rowValuesArray.Count() > 0)
                            {
                                foreach (object[] rowValues in rowValuesArray)
                                {
                                    // Rows.Add returns the new row's index, which is used to reach
                                    // that row's order button cell.
                                    rr = orderDialog.dataGridOrder.Rows.Add(rowValues);
                                    ((DataGridViewButtonCell)orderDialog.dataGridOrder["order", rr]).Tag = ListOfOrdersForOneshipper;
                                }
                            }
                        }
                    }

                    // ShowDialog blocks until the dialog closes, and the using block then disposes
                    // it.
                    orderDialog.Owner = this;
                    orderDialog.ShowDialog();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Nastala chyba při zobrazení tabulky se seznamem historie svozů." + Environment.NewLine +
                                        "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }




        /// <summary>
        /// True only when the row's check cell is true and the row is visible. Rows hidden in the
        /// grid are therefore ignored by every action that selects through this method. The cell
        /// value is cast straight to bool.
        /// </summary>
        public bool IsChecked(DataGridViewCell Cell)
        {
            if ((bool)((DataGridViewCheckBoxCell)Cell).Value && dataGridTable.Rows[Cell.RowIndex].Visible)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule as IsChecked, for the individual shipments grid.
        /// </summary>
        private bool IsIndividiChecked(DataGridViewCell Cell)
        {
            if ((bool)((DataGridViewCheckBoxCell)Cell).Value && dgvIndividiTable.Rows[Cell.RowIndex].Visible)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requests tracking statuses for the record's packages that have a carrier_id, at most
        /// four per TrackStatusV2Async call. The batch results are merged into one dictionary and
        /// written as coloured lines of RTF into the row's status cell. FillErrorMessage then
        /// receives the exception message, or an empty string on success.
        /// </summary>
        private async Task TrackStatusesWrapperAsync(Record record, int RowIndex)
        {
            string err = "";

            try
            {
                Dictionary<string, Dictionary<string, string>> statuses = new Dictionary<string, Dictionary<string, string>>();
                List<Package> packagesForBBotMax4 = new List<Package>();

                int index = 0;

                foreach (Package pkg in record.ListOfPackages)
                {
                    if (!string.IsNullOrEmpty(pkg.carrier_id))
                    {
                        index++;
                        packagesForBBotMax4.Add(pkg);

                        // The batch is also sent when index reaches the package count. index
                        // counts only packages that have a carrier_id, so when some packages lack
                        // one, this never matches and the final partial batch is sent after the loop.
                        if (packagesForBBotMax4.Count() == 4 || index == record.ListOfPackages.Count())
                        {
                            Dictionary<string, Dictionary<string, string>> statusestemp = await BBotObj.TrackStatusV2Async(record.ShipperCode, packagesForBBotMax4);
                            // Each batch's results are appended to the entries already collected.
                            statuses = statuses.Concat(statusestemp)
                                               .ToDictionary(x => x.Key, x => x.Value);
                            packagesForBBotMax4.Clear();
                        }
                    }
                }

                // Sends the last partial batch. For example, with 6 packages of which 5 have a
                // carrier_id, the loop sends 4, index stops at 5 rather than 6, and the remaining
                // 1 is sent here.
                if (packagesForBBotMax4.Count() > 0)
                {
                    Dictionary<string, Dictionary<string, string>> statusestemp = await BBotObj.TrackStatusV2Async(record.ShipperCode, packagesForBBotMax4);
                    statuses = statuses.Concat(statusestemp)
                                       .ToDictionary(x => x.Key, x => x.Value);
                    packagesForBBotMax4.Clear();
                }

                DataGridViewRichTextBoxCell statusCell = (DataGridViewRichTextBoxCell)dataGridTable["status", RowIndex];

                statusCell.Value = "";

                // SupportingRTFBox is a shared box used as a scratch buffer for building RTF. No
                // await follows this point, so concurrent calls started from
                // BtnTrackStatuses_Click cannot interleave their use of it on the UI thread.
                SupportingRTFBox.Text = "";

                //Hack to get smallest possible font size
                Font oldFont = SupportingRTFBox.Font;
                // A blank first line in 3-point type keeps the top gap in the cell small, and the
                // old font is restored for the status lines.
                SupportingRTFBox.SelectionFont = new Font("Times New Roman", 3);
                SupportingRTFBox.AppendText(" " + Environment.NewLine);
                SupportingRTFBox.SelectionFont = oldFont;

                int idx = 1;

                foreach (KeyValuePair<string, Dictionary<string, string>> entry in statuses)
                {
                    Color colorOfText = Color.Black;

                    // Entries lacking status_text or status_id are not written.
                    if (entry.Value.ContainsKey("status_text") && entry.Value.ContainsKey("status_id"))
                    {
                        int status_id = int.MinValue;
                        string temp = entry.Value["status_id"];
                        // status_id may arrive as a decimal string. For example, "2.1" fails int
                        // parsing, parses as float 2.1 and truncates to 2, giving Goldenrod. If
                        // both parses fail, status_id stays 0 because int.TryParse sets it to 0 on
                        // failure, so the line is Red.
                        if (!int.TryParse(entry.Value["status_id"], out status_id))
                        {
                            if (float.TryParse(temp, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out float temp2))
                            {
                                status_id = (int)Math.Truncate(temp2);
                            }
                        }
                        // Maps status ids to text colours: 1 and 5 share green, and any id not
                        // listed is black.
                        switch (status_id)
                        {
                            case -1:
                                {
                                    colorOfText = Color.Gray; //Přes Balíkobot nelze zjistit stav zásilky;	
                                }
                                break;
                            case 0:
                                {
                                    colorOfText = Color.Red; //zásilka nebyla nalezena (špatně rozkliknutý checkbox, nebo ke kusovníku k zásilce není přiřazen číslo zásilky]
                                }
                                break;
                            case 1: //doručeno nebo předáno k doručení
                            case 5:
                                {
                                    colorOfText = Color.Green;
                                }
                                break;
                            case 2: //zpoždeno - většinou zpoždění ze strany dopravce
                                {
                                    colorOfText = Color.Goldenrod;
                                }
                                break;
                            case 3: //u doručovatele
                                {
                                    colorOfText = Color.Orange;
                                }
                                break;
                            default:
                                {
                                    colorOfText = Color.Black;
                                }
                                break;
                        }

                        SupportingRTFBox.SelectionColor = colorOfText;
                        SupportingRTFBox.AppendText(entry.Key + ": " + entry.Value["status_text"]);

                        // idx counts only written entries, while statuses.Count() includes skipped
                        // ones. When entries were skipped, the last written line also gets a
                        // newline.
                        if (idx != statuses.Count())
                            SupportingRTFBox.AppendText(Environment.NewLine);

                        // The cell value is reassigned after each line, so it ends up holding the
                        // full RTF. The tooltip gets the trimmed plain text.
                        statusCell.Value = SupportingRTFBox.Rtf;

                        statusCell.ToolTipText = SupportingRTFBox.Text?.Trim();

                        idx++;
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }


            // Reached on both paths, with err left empty when nothing threw.
            FillErrorMessage(RowIndex, err, false);

        }

        /// <summary>
        /// Starts TrackStatusesWrapperAsync at once for every checked, visible row whose record
        /// IsSvezeno, and waits for all of them under the wait cursor.
        /// </summary>
        private async void BtnTrackStatuses_Click(object sender, EventArgs e)
        {
            // Row indexes are read once, before any await.
            List<int> ListOfSelectedRecordsIndexes = dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => IsChecked(dataGridTable["order_check", r.Index])).Select(r => r.Index)?.ToList();

            using (new HourGlass())
            {
                await Task.WhenAll(ListOfSelectedRecordsIndexes.Where(RowIndex => ListOfRecords[GetIdOfClickedRow(RowIndex)].IsSvezeno()).Select(RowIndex => TrackStatusesWrapperAsync(ListOfRecords[GetIdOfClickedRow(RowIndex)], RowIndex)));
            }

        }

        /// <summary>
        /// Has no body, so cell formatting keeps the grid's defaults.
        /// </summary>
        private void dataGridTable_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        /// <summary>
        /// Reads a filter-check response document. A root state other than ok shows the root note.
        /// With state ok, any detail elements mean the filter was not found and their distinct
        /// notes are returned; no detail elements means the filter exists, and an empty string is
        /// returned. showMessages only controls the message boxes, not the returned text.
        /// </summary>
        private string TestIfFilterExists(XDocument xdoc, bool showMessages)
        {
            string detail = "";
            // Detail elements and their children are looked up only in this namespace, so elements
            // in any other namespace are not found.
            XNamespace ns = @"http://www.stormware.cz/schema/version_2/documentresponse.xsd";
            string state = (string)xdoc.Root.Attribute("state");
            string note = (string)xdoc.Root.Attribute("note");

            if (state == "ok")
            {
                string temp = "";
                string state2 = "";
                string errno = "";
                string Xpath = "";
                string Xpath2 = "";

                string errno2 = "";
                string notetemp2 = "";
                string state2prev = "";

                string notes = "";

                IEnumerable<XElement> xdoc_details = xdoc.Root.Descendants(ns + "detail");

                if (xdoc_details is not null && xdoc_details.Count() > 0)
                {

                    foreach (XElement details in xdoc_details)
                    {
                        state2 = (string)details.Element(ns + "state");
                        errno = (string)details.Element(ns + "errno");
                        Xpath = (string)details.Element(ns + "XPath");
                        // Each note gets one newline here and another when appended, so returned
                        // notes are separated by a blank line.
                        temp = (string)details.Element(ns + "note") + Environment.NewLine;

                        // A note is added when any of the four fields differs from the previous
                        // detail. A detail that repeats all of them is skipped.
                        if (state2prev != state2 || errno2 != errno || Xpath2 != Xpath || notetemp2 != temp)
                            notes += temp + Environment.NewLine;

                        state2prev = state2;
                        errno2 = errno;
                        Xpath2 = Xpath;
                        notetemp2 = temp;
                    }

                    detail = notes;

                    if (showMessages)
                        MessageBox.Show("Zadaný filtr v Pohodě neexistuje. Zkontrolujte prosím název filtru." + Environment.NewLine +
                                    "Chyba: " + notes, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (showMessages)
                    MessageBox.Show("Zadaný filtr v Pohodě existuje", "OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (showMessages)
                    MessageBox.Show("Při ověřování filtru nastala chyba: " + note, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return detail;
        }

        /// <summary>
        /// When the data source is upgates, the _isReadingUpgatesOrders flag drops repeated clicks
        /// while a read runs, and the clicked button is disabled. Both are restored in finally even
        /// if btnOrdersReadData throws. For other data sources every click starts a read.
        /// </summary>
        private async void btnReadOrders_Click(object sender, EventArgs e)
        {
            bool IsUpgates = SetObj.OtherSettings.ActualDataSource == "upgates";


            if (IsUpgates)
            {
                if (_isReadingUpgatesOrders)
                    return;

                _isReadingUpgatesOrders = true;

            }

            // sender is taken as a Button only for upgates, so for other sources no button is
            // disabled.
            Button? clickedButton = IsUpgates ? sender as Button : null;

            if (clickedButton is not null)
                clickedButton.Enabled = false;

            try
            {
                await btnOrdersReadData(null, true);

            }
            finally
            {
                if (IsUpgates)
                {
                    _isReadingUpgatesOrders = false;
                }

                if (clickedButton is not null)
                    clickedButton.Enabled = true;

            }
        }

        /// <summary>
        /// Starts an invoice read with the same arguments as the order read, but without the
        /// repeated-click guard.
        /// </summary>
        private async void btnReadInvoices_Click(object sender, EventArgs e)
        {
            await btnInvoisecReadData(null, true);
        }
    }
}
