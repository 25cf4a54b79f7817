/*
 * Handles the main form's menu and settings actions: choosing database directories, opening the
 * settings database folder, linking grid records into aggregated shipments, unpairing a mobile ID,
 * and unchecking or flagging printed rows. SetObj holds the directory settings and DbObj the open
 * databases. When ChkNetworkSecurity is checked, each handler that changes a record first asks
 * whether another host changed it in the database, and stops with a message if so. The
 * aggregated-shipment handlers read a Tuple<Record, RecordAggregated> from the menu item's Tag
 * through GetTag. They update the record, ListOfAggregatedRecords and the database, then refresh
 * the "spojene_zasilky" cells through UpdateSpojeneZasilkyBtn and the row buttons through
 * UpdateButtons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Picks between one shared directory and separate per-type directories. Empty texts are
        /// dropped and duplicates are removed case-insensitively. Two or more distinct paths keep
        /// separate selection. Otherwise the shared controls are shown and the single path is
        /// written everywhere. Example: orders "C:\Data", invoices "c:\data" and an empty third box
        /// leave one entry, so shared mode uses "C:\Data".
        /// </summary>
        public void EnableGlobalDbDirOrMultipleDbDirs()
        {
            // Distinct keeps the first spelling it meets, so the orders text wins over a
            // differently cased invoices text.
            List<string> ListOfOrdersDirTexts = (new List<string> { TxtOrdersDbDir.Text, TxtInvoicesDbDir.Text, TxtVydejkyDbDir.Text }).Where(x => !string.IsNullOrEmpty(x)).Distinct(StringComparer.CurrentCultureIgnoreCase).ToList();

            if (ListOfOrdersDirTexts != null && ListOfOrdersDirTexts.Count() > 1)
            {
                ShowGlobalDbDirSelection(false);
                ShowIndividiDbDirSelection(true);
            }
            else
            {
                ShowGlobalDbDirSelection(true);
                // Moves the shared-directory label, text box and button onto the orders row, so
                // the shared row takes the place of the first individual row.
                TxtGlobalDbDir.Location = new System.Drawing.Point(TxtGlobalDbDir.Location.X, TxtOrdersDbDir.Location.Y);
                LblGlobalDbDir.Location = new System.Drawing.Point(LblGlobalDbDir.Location.X, LblOrdersDbDir.Location.Y);
                BtnSelectGlobalDbDir.Location = new System.Drawing.Point(BtnSelectGlobalDbDir.Location.X, BtnSelectOrdersDbDir.Location.Y);
                string NewDir = "";
                if (ListOfOrdersDirTexts != null && ListOfOrdersDirTexts.Count() == 1)
                {
                    NewDir = ListOfOrdersDirTexts[0];
                }
                else
                {
                    // Reached only when all three texts are empty; the fallback folder "Talralio"
                    // is created under the common application data folder.
                    NewDir = Functions.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Talralio", true, true, true);
                }
                // This chained assignment writes the same path into every text box and every
                // directory setting, so the stored settings and the screen match.
                SetObj.GlobalDbDir = TxtGlobalDbDir.Text = TxtOrdersDbDir.Text = SetObj.OrdersDbDir = TxtInvoicesDbDir.Text = SetObj.InvoicesDbDir = TxtVydejkyDbDir.Text = SetObj.VydejkyDbDir = NewDir;
                // Passes false here, unlike the folder-dialog path, which can pass true.
                SetIndividiDbDirBasedOnGlobalDbDir(SetObj.GlobalDbDir, false);
            }
        }
        /// <summary>
        /// Lets the user choose a shared directory, which replaces the orders, invoices and vydejky
        /// directories together. If the dialog is cancelled, nothing is changed, but the function
        /// enablement is still refreshed at the end.
        /// </summary>
        private void BtnSelectGlobalDbDir_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(SetObj.GlobalDbDir))
            {
                folderBrowserDialog1.SelectedPath = SetObj.GlobalDbDir;
            }
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Captured before the chained assignment overwrites GlobalDbDir, so the comparison
                // below uses the previous directory.
                string oldDir = SetObj.GlobalDbDir;
                SetObj.GlobalDbDir = TxtGlobalDbDir.Text = TxtOrdersDbDir.Text = SetObj.OrdersDbDir = TxtInvoicesDbDir.Text = SetObj.InvoicesDbDir = TxtVydejkyDbDir.Text = SetObj.VydejkyDbDir = folderBrowserDialog1.SelectedPath;
                // True is passed only when the individual-directory text equalled the old shared
                // directory, compared case-insensitively.
                if (string.Compare(oldDir, TxtInvividualDbDir.Text, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    SetIndividiDbDirBasedOnGlobalDbDir(SetObj.GlobalDbDir, true);
                }
                else
                {
                    SetIndividiDbDirBasedOnGlobalDbDir(SetObj.GlobalDbDir, false);
                }
                DbObj.CloseOrdersDb();//uzavřeme Db, protože se po zadání nového adresáře automaticky vytvoří nová
                DbObj.CloseInvoicesDb();//uzavřeme Db, protože se po zadání nového adresáře automaticky vytvoří nová
                DbObj.CloseVydejkyDb();//uzavřeme Db, protože se po zadání nového adresáře automaticky vytvoří nová
                DbObj.CloseIndividualDb();//uzavřeme Db, protože se po zadání nového adresáře automaticky vytvoří nová
            }
            // Runs after both OK and Cancel, so the enabled features always reflect the
            // directories currently in SetObj.
            EnableFunctionsBasedOnDbDirs(SetObj.OrdersDbDir, SetObj.InvoicesDbDir, SetObj.VydejkyDbDir);
        }
        public void DisplayActualSettingsbFile()
        {
            LinkLblActualSettingsDbFile.Text = DbObj.GetSettingsDbFilename();
        }
        private void LinkLblActualSettingsDbFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the folder that holds the settings database by passing a directory path to
            // Process.Start.
            System.Diagnostics.Process.Start(Path.GetDirectoryName(LinkLblActualSettingsDbFile.Text));
        }



        private void BtnMenuOtherActions_Click(object sender, EventArgs e)
        {
            var btn = (System.Windows.Forms.Button)sender;
            // The point is in the button's coordinates. X = btn.Width - menu.Width right-aligns
            // the menu with the button. A 120 px button and a 200 px menu give X = -80, so the
            // menu extends to the left. The Y offset is 20 here and 30 for the table menu.
            this.ContextMenuStripOtherActions.Show(btn, new System.Drawing.Point(btn.Width - this.ContextMenuStripOtherActions.Width, btn.Height - 20));
        }
        private void BtnMenuTableActions_Click(object sender, EventArgs e)
        {
            var btn = (System.Windows.Forms.Button)sender;
            this.ContextMenuStripTableActions.Show(btn, new System.Drawing.Point(btn.Width - this.ContextMenuStripTableActions.Width, btn.Height - 30));
        }

        /// <summary>
        /// Starts a new aggregated shipment with the tagged record as its only member; only Item1
        /// of the tag is used.
        /// </summary>
        private void TsmAggregAddNew_Click(object sender, EventArgs e)
        {
            var tags = GetTag(( global::System.Windows.Forms. ToolStripMenuItem)sender);
            Record Rec = tags.Item1;
            if (Rec != null)
            {
                if (ChkNetworkSecurity.Checked)
                {
                    if (Rec.CheckIfRecordWasChangedInDatabase(out long timestamp, out string hostname))
                    {
                        MessageBox.Show(Functions.GetMessageIfRecordHasChanged(hostname, timestamp), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // The new aggregate is seeded with the record's ID and Pohoda number and
                // registered in ListOfAggregatedRecords before it is saved.
                RecordAggregated Aggr = new RecordAggregated(Rec);
                Aggr.ChildrenRecordsIDs = new HashSet<string>() { Rec.StringId };
                Aggr.ChildrenRecordsNumbers = new HashSet<string>() { Rec.PohodaNumber };
                ListOfAggregatedRecords.Add(Aggr);//přidám si do evidence mezi Multiple záznamy

                // The record is linked both by ID and by object reference; UpdateSpojeneZasilkyBtn
                // reads the reference.
                Rec.RecordAggregatedMongoId = Aggr.AggregatedId;
                Rec.RecordAggregated = Aggr;
                using (new HourGlass())
                {
                    // The first boolean is true here and false when joining an existing aggregate
                    // in TsmSpojZasAdd_Click.
                    Aggr.SaveAggregatedRecord(DbObj.ActualDatabase, Rec, ChkNetworkSecurity.Checked, true, true);
                }
                // Guid.Empty is passed because no earlier aggregate needs its tooltips refreshed.
                UpdateSpojeneZasilkyBtn(Rec, false, Guid.Empty);
                UpdateButtons(Rec, this.FindRowIndexInGridById(dataGridTable, "order_id", Rec.StringId));
            }
        }
        private void TsmMobilniIdEmpty_Click(object sender, EventArgs e)
        {
            // Unlike the aggregate menu items, this item's Tag holds the Record itself rather than
            // a tuple.
            Record Rec = (Record)((global::System.Windows.Forms.ToolStripMenuItem)sender).Tag;
            if (Rec != null)
            {
                if (ChkNetworkSecurity.Checked)
                {
                    if (Rec.CheckIfRecordWasChangedInDatabase(out long timestamp, out string hostname))
                    {
                        MessageBox.Show(Functions.GetMessageIfRecordHasChanged(hostname, timestamp), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                bool ZrusinouNapojovanim = false;
                // Confirmation is asked only when a mobile ID is present. With an empty ID, the
                // clear-and-save below runs without asking.
                if (!string.IsNullOrEmpty(Rec.MobileId))
                {
                    if (MessageBox.Show($"Doklad je právě zpracováván v mobilní aplikaci '{Rec.MobileId}'. Opravdu chcete mobilní aplikaci odpárovat? Tím se zruší možnost zpětně nahrát data z mobilní aplikace k tomuto dokladu.", "Opravdu odpárovat?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        // odemykáme Mobile_id
                        ZrusinouNapojovanim = true;
                    }
                }
                else
                {
                    // odemykáme Mobile_id
                    ZrusinouNapojovanim = true;
                }

                if (ZrusinouNapojovanim)
                {
                    // The ID is cleared in memory before saving; if the save fails, the method
                    // returns before the grid button is updated.
                    Rec.MobileId = "";
                    using (new HourGlass())
                    {
                        if (!DbObj.SaveRecord(Rec, ChkNetworkSecurity.Checked))
                        {
                            MessageBox.Show("Nepodařilo se uložit odpárování do databáze.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        UpdateMobileIdButton(Rec);
                    }
                }
            }
        }
        /// <summary>
        /// Finds the "mobile_id" cell in the row that GetRowIndexFromRecords gives for the record.
        /// While IsSvezeno is false, the cell is editable and shows the mobile ID or an empty text.
        /// Once it is true, the cell is emptied and disabled.
        /// </summary>
        public void UpdateMobileIdButton(Record ParentRec)
        {
            if (ParentRec != null)
            {
                var btn = (DataGridViewDisableButtonCell)dataGridTable["mobile_id", Functions.GetRowIndexFromRecords(ParentRec)];
                if (btn != null)
                {
                    if (!ParentRec.IsSvezeno())
                    {
                        btn.ReadOnly = false;
                        btn.Enabled = true;
                        if (string.IsNullOrEmpty(ParentRec.MobileId))
                        {
                            btn.Value = "";
                        }
                        else
                        {
                            btn.Value = ParentRec.MobileId;
                            // Alignment is set only when an ID is shown; clearing the value does
                            // not reset it.
                            btn.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        }
                    }
                    else
                    {
                        btn.Value = "";
                        btn.ReadOnly = true;
                        btn.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Adds the tagged record to the existing aggregate in Item2; both tag items must be
        /// present.
        /// </summary>
        private void TsmSpojZasAdd_Click(object sender, EventArgs e)
        {
            var tags = GetTag((ToolStripMenuItem)sender);
            Record Rec = tags.Item1;
            RecordAggregated Aggr = tags.Item2;
            if (Rec != null && Aggr != null)
            {
                if (ChkNetworkSecurity.Checked)
                {
                    if (Rec.CheckIfRecordWasChangedInDatabase(out long timestamp, out string hostname))
                    {
                        MessageBox.Show(Functions.GetMessageIfRecordHasChanged(hostname, timestamp), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // Both sets are HashSets, so adding a record that is already a member leaves them
                // unchanged.
                Aggr.ChildrenRecordsIDs.Add(Rec.StringId);
                Aggr.ChildrenRecordsNumbers.Add(Rec.PohodaNumber);
                Rec.RecordAggregatedMongoId = Aggr.AggregatedId;
                Rec.RecordAggregated = Aggr;
                using (new HourGlass())
                {
                    Aggr.SaveAggregatedRecord(DbObj.ActualDatabase, Rec, ChkNetworkSecurity.Checked, false, true);
                }
                UpdateSpojeneZasilkyBtn(Rec, false, Guid.Empty);
                UpdateButtons(Rec, this.FindRowIndexInGridById(dataGridTable, "order_id", Rec.StringId));
            }
        }
        /// <summary>
        /// Returns (null, null) when the item is null, has no Tag, or its Tag is not a
        /// Tuple&lt;Record, RecordAggregated&gt;. The as cast avoids an exception for other tag
        /// types. Item2 can be null even when Item1 is set.
        /// </summary>
        private (Record, RecordAggregated) GetTag(ToolStripMenuItem item)
        {
            Record Rec = null;
            RecordAggregated Aggr = null;
            if (item != null)
            {
                if (item.Tag != null)
                {
                    var tags = item.Tag as Tuple<Record, RecordAggregated>;
                    if (tags != null)
                    {
                        Rec = tags.Item1;
                        Aggr = tags.Item2;
                    }
                }
            }
            return (Rec, Aggr);
        }
        /// <summary>
        /// Removes the record from its aggregate. Example: an aggregate with members A and B keeps
        /// A after B is removed and stays in the list. Removing A as well empties it, so it is
        /// dropped from ListOfAggregatedRecords.
        /// </summary>
        private void TsmAggregRemove_Click(object sender, EventArgs e)
        {
            var tags = GetTag((ToolStripMenuItem)sender);
            Record Rec = tags.Item1;
            if (Rec != null)
            {
                if (Rec.RecordAggregated != null)
                {
                    if (ChkNetworkSecurity.Checked)
                    {
                        if (Rec.CheckIfRecordWasChangedInDatabase(out long timestamp, out string hostname))
                        {
                            MessageBox.Show(Functions.GetMessageIfRecordHasChanged(hostname, timestamp), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    Rec.RecordAggregated.ChildrenRecordsIDs.Remove(Rec.StringId);
                    Rec.RecordAggregated.ChildrenRecordsNumbers.Remove(Rec.PohodaNumber);
                    // Only the ID set decides emptiness; the number set is not checked.
                    if (Rec.RecordAggregated.ChildrenRecordsIDs.Count() == 0)
                    {
                        ListOfAggregatedRecords.Remove(Rec.RecordAggregated);
                    }
                    using (new HourGlass())
                    {
                        Rec.RecordAggregated.DeleteAggregatedRecord(DbObj.ActualDatabase, Rec, ChkNetworkSecurity.Checked);
                    }
                    // The ID must be read before the reference is nulled two lines below. It lets
                    // UpdateSpojeneZasilkyBtn refresh the tooltips of the members that remain.
                    Guid aggregatedRecordGuid = Rec.RecordAggregated.AggregatedId;
                    Rec.RecordAggregatedMongoId = Guid.Empty;
                    Rec.RecordAggregated = null;
                    UpdateSpojeneZasilkyBtn(Rec, false, aggregatedRecordGuid);
                    UpdateButtons(Rec, this.FindRowIndexInGridById(dataGridTable, "order_id", Rec.StringId));
                }
            }
        }
        /// <summary>
        /// Refreshes the "spojene_zasilky" cell for the record. The cell is disabled once the
        /// record has packages. Aggregated records get a bold label in the aggregate's colour,
        /// "Odeber...", and a summary tooltip that is copied to every member row. Other records get
        /// a plain "Přidej...". When IdOfAggRecord is not empty, the remaining members of that
        /// aggregate get fresh tooltips.
        /// </summary>
        private void UpdateSpojeneZasilkyBtn(Record ParentRec, bool MarkMissing, Guid IdOfAggRecord)
        {
            DataGridViewDisableButtonCell btn = null;
            int RowIndex = Functions.GetRowIndexFromRecords(ParentRec);
            // A row index below zero or a missing column leaves btn null, and the method then does
            // nothing.
            if (RowIndex >= 0 && dataGridTable.Columns.Contains("spojene_zasilky"))
            {
                btn = (DataGridViewDisableButtonCell)dataGridTable["spojene_zasilky", RowIndex];
            }
            if (btn != null)
            {
                if (ParentRec.HasPackages())
                {
                    btn.ReadOnly = true;
                    btn.Enabled = false;
                }
                else
                {
                    btn.ReadOnly = false;
                    btn.Enabled = true;
                }
                if (ParentRec.RecordAggregated != null)
                {
                    btn.Style.ForeColor = ParentRec.RecordAggregated.GetColorFromGuid();
                    btn.Style.Font = new Font(dataGridTable.Font, FontStyle.Bold);
                    btn.Value = "Odeber...";
                    var res = ParentRec.RecordAggregated.GetAggregaredRecordData(ListOfRecords, MarkMissing, false);
                    string NewsStr = res.Item2;
                    btn.ToolTipText = $"Náleží do spojené zásilky: {NewsStr}";
                    // This loop reuses btn and RowIndex and also visits the record's own row. Rows
                    // are found by matching "order_id" to each child ID.
                    foreach (var i in ParentRec.RecordAggregated.ChildrenRecordsIDs)
                    {
                        RowIndex = this.FindRowIndexInGridById(dataGridTable, "order_id", i);
                        if (RowIndex >= 0)
                        {
                            btn = (DataGridViewDisableButtonCell)dataGridTable["spojene_zasilky", RowIndex];
                            if (btn != null)
                            {
                                btn.ToolTipText = $"Náleží do spojené zásilky: {NewsStr}";
                            }
                        }
                    }
                }
                else
                {
                    btn.Style.ForeColor = Color.Black;
                    btn.Style.Font = new Font(dataGridTable.Font, FontStyle.Regular);
                    btn.Value = "Přidej...";
                    btn.ToolTipText = "";
                    if (IdOfAggRecord != Guid.Empty)
                    {
                        // An aggregate emptied by removal is no longer in the list, so nothing is
                        // found and no tooltip is refreshed.
                        if (ListOfAggregatedRecords?.Count() > 0)
                        {
                            var RecAggr = ListOfAggregatedRecords.Where(r => r.AggregatedId.Equals(IdOfAggRecord)).FirstOrDefault();
                            if (RecAggr != null)
                            {
                                if (RecAggr.ChildrenRecordsIDs?.Count() > 0)
                                {
                                    var res = RecAggr.GetAggregaredRecordData(ListOfRecords, MarkMissing, false);
                                    string NewsStr = res.Item2;
                                    foreach (var i in RecAggr.ChildrenRecordsIDs)
                                    {
                                        RowIndex = this.FindRowIndexInGridById(dataGridTable, "order_id", i);
                                        if (RowIndex >= 0)
                                        {
                                            btn = (DataGridViewDisableButtonCell)dataGridTable["spojene_zasilky", RowIndex];
                                            if (btn != null)
                                            {
                                                btn.ToolTipText = $"Náleží do spojené zásilky: {NewsStr}";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a dialog listing all aggregated shipments, keyed by each aggregate's first order
        /// number. If two aggregates return the same first order number, the later one overwrites
        /// the earlier entry. With no aggregates, only a message is shown.
        /// </summary>
        private void TsmOthersSpojeneZasilky_Click(object sender, EventArgs e)
        {
            using (MultipleRecordsShipmentDialog f = new MultipleRecordsShipmentDialog())
            {
                Dictionary<string, string> DictOfAggregIds = new Dictionary<string, string>();
                foreach (var AggRec in this.ListOfAggregatedRecords)
                {
                    var res = AggRec.GetAggregaredRecordData(ListOfRecords, true, true);
                    string FirstOrderNo = res.Item1;
                    string NewsStr = res.Item2;
                    DictOfAggregIds[FirstOrderNo] = NewsStr;
                }
                if (DictOfAggregIds.Count() > 0)
                {
                    // The handler is detached while the list is bound and index 0 is selected, so
                    // binding does not fire it. It is then reattached and called once by hand for
                    // the first entry.
                    f.LsbSpojenePrimary.SelectedIndexChanged -= new EventHandler(f.LsbSpojenePrimary_SelectedIndexChanged);
                    f.LsbSpojenePrimary.DataSource = new BindingSource(DictOfAggregIds, null);
                    f.LsbSpojenePrimary.DisplayMember = "Value";
                    f.LsbSpojenePrimary.ValueMember = "Key";
                    f.LsbSpojenePrimary.SelectedIndex = 0;
                    f.LsbSpojenePrimary.SelectedIndexChanged += new System.EventHandler(f.LsbSpojenePrimary_SelectedIndexChanged);
                    f.LsbSpojenePrimary_SelectedIndexChanged(f.LsbSpojenePrimary, null);
                    f.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Neexistují žádné spojené zásilky.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// RadkyIds holds grid row indexes. Odskrtnout unchecks those rows on screen, in
        /// ListOfRecords and in the database. SetFlagVytisknuto marks the records as printed. Any
        /// exception ends the method with a single error message.
        /// </summary>
        public void OdskrtnutiVytisknutychRadku(HashSet<int> RadkyIds, bool Odskrtnout, bool SetFlagVytisknuto)
        {
            try
            {
                //RadkyIds is the hash set of row indexes in table
                //and for them we need printed Ids for records in those listrows
                if (RadkyIds != null && RadkyIds.Count() > 0)
                {
                    //odškrtnutí checkbox políčka (= u tohoto záznamu ho vyřešíme přímo)
                    if (Odskrtnout)
                    {
                        try
                        {
                            // Detached so that setting cells to false below does not trigger the
                            // cell-change handler for each row.
                            dataGridTable.CellValueChanged -= new DataGridViewCellEventHandler(Program.frm1.dataGridTable_CellValueChanged);
                            List<string> listOfIds = new List<string>();
                            foreach (int Index in RadkyIds)
                            {
                                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dataGridTable["order_check", Index];
                                // Only cells whose value is a bool are reset and collected. A cell
                                // already holding false is still included; a null value is
                                // skipped.
                                if (cell.Value is bool)
                                {
                                    cell.Value = false;
                                    listOfIds.Add(GetIdOfClickedRow(Index));
                                }
                            }
                            if (listOfIds != null && listOfIds.Count() > 0)
                            {
                                // ListOfRecords is indexed by the row's ID string. The database is
                                // updated once for the whole list rather than per row.
                                listOfIds.ForEach(i =>
                                {
                                    //v evidenci na této obrazovce to na false nastavím
                                    ListOfRecords[i].Checked = false;
                                });
                                //v databázi na false nastavím
                                DbObj.UpdateCheckedMany(Functions.GetListOfOrdersFromListOfIds(listOfIds, ListOfRecords), false);
                            }
                        }
                        finally
                        {
                            // Reattached in finally, so the handler is restored even if a cast or
                            // the database update throws.
                            dataGridTable.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridTable_CellValueChanged);
                        }
                        this.dataGridTable.RefreshEdit();//Zátěž UI, ale funguje
                    }
                    //vlajka Vytisknuto
                    if (SetFlagVytisknuto)
                    {
                        if (ChkNetworkSecurity.Checked)
                        {
                            // Called on the same index set before the records are resolved from it
                            // below.
                            this.RemoveListOfChangedRecordsFromList(RadkyIds);
                        }
                        List<Record> listOfRecords = Functions.GetListOfRecordsFromRowIndexes(RadkyIds);
                        if (listOfRecords != null && listOfRecords.Count() > 0)
                        {
                            // One timestamp is used for every record in the batch.
                            Record.SetPrintedMany(listOfRecords, ChkNetworkSecurity.Checked, DateTime.Now);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Nepodařilo se aktualizovat záznamy: {ex.Message}", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
