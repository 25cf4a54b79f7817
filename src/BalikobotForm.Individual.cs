/*
 * Manages the standalone-shipment tab. It loads records from a per-profile database by date and
 * text filter into a grid. It copies a clicked record into the edit controls, and fills the
 * shipper, service and branch selectors from BBotObj.AllShippersData. It deletes records after
 * cancelling their labels through BBotObj.DropAsync, and copies the settings database to or from a
 * file. ListOfIndividiRecords, keyed by record StringId, and ActualIndividiRecord are the state
 * these handlers share; a null ActualIndividiRecord means the controls hold a new, unsaved entry.
 * On the first visit to the tab, tabControl1_SelectedIndexChanged creates the columns, fills the
 * shippers and creates the database; BtnIndividiGetByFilter_Click then loads records.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using TalneZo;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using GenCode128;
using System.Media;
using System.Net.Http;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        public Balikobot BBotObj;
        /// <summary>
        /// Searchable branch selector; Napln receives a map of branch id to display label plus the
        /// id to preselect, or two nulls to empty it.
        /// </summary>
        private FulltextSamostatnyCombobox HledaniPobockyIndividi;
        public ComboBox CmbProfiles;

        /// <summary>
        /// Keyed by Record.StringId; the value in a grid row's "order_id" cell is used as the key
        /// to find that row's record.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Record> ListOfIndividiRecords;
        /// <summary>
        /// Record currently shown in the edit controls; set by a grid click and cleared by
        /// BtnIndividiNew_Click and BtnIndividiSaveNew_Click.
        /// </summary>
        public Record ActualIndividiRecord = null;
        /// <summary>
        /// Set to true only right before Application.Exit, after a settings file has been copied
        /// over the settings database.
        /// </summary>
        public bool DontSaveSettingsOnFormClose = false;

        /// <summary>
        /// Rebuilds the branch selector for the chosen shipper and service. Each missing piece
        /// falls through to the final Napln(null, null), which empties the selector: no selection
        /// in either combo, a service BBotObj reports as without branches, an unknown shipper, null
        /// branches, or no list for this service.
        /// </summary>
        private void CmbIndividiShipperService_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbIndividiShipper.SelectedValue != null && CmbIndividiShipperService.SelectedValue != null)
            {
                string shipper = CmbIndividiShipper.SelectedValue.ToString(); ;
                string service = CmbIndividiShipperService.SelectedValue.ToString(); ;

                if (BBotObj.MaSluzbaVydejniMista(shipper, service))
                {
                    if (BBotObj.AllShippersData.ContainsKey(shipper))
                    {
                        Shipper s = BBotObj.AllShippersData[shipper];
                        if (s.branches != null)
                        {
                            if (s.branches.ContainsKey(service))
                            {
                                List<Dictionary<string, string>> seznamPobocek = s.branches[service];
                                Dictionary<string, string> pobocky = new Dictionary<string, string>();

                                // For zasilkovna with separate branches enabled, the country
                                // filter below is skipped and every branch with an id is listed.
                                bool zasilkovna_oddelene_pobocky = shipper.Equals("zasilkovna", StringComparison.OrdinalIgnoreCase) && BBotObj.MaZasilkovnaOddelenePobocky();

                                foreach (Dictionary<string, string> pobocka in seznamPobocek)
                                {
                                    string jmeno = "";

                                    // Every branch dictionary must contain an "id" key, since the
                                    // indexer throws KeyNotFoundException otherwise; branches
                                    // whose id is empty are dropped.
                                    if (!string.IsNullOrEmpty(pobocka["id"]))
                                    {

                                        if (!zasilkovna_oddelene_pobocky)
                                        {
                                            //pokud existuje country, nová data pro CP + Balíkovnu, tak zobrazím jen pobočky jen pro danou zemi(v překladu pro cpcz a pošta)
                                            if (pobocka.ContainsKey("country") && !string.IsNullOrEmpty(pobocka["country"]))
                                            {
                                                // Inside the outer check only the country comparison
                                                // decides. A branch whose country differs from the
                                                // address country is skipped unless it is the
                                                // record's saved branch. Example: the address
                                                // country is "CZ" and a branch has "SK"; it is
                                                // hidden unless its id equals
                                                // ActualIndividiRecord.BranchId. Branches with no
                                                // country are always kept.
                                                if (!pobocka.ContainsKey("country") ||  string.IsNullOrEmpty(pobocka["country"]) || !pobocka["country"].Equals(TxtIndividiAddressCountry.Text, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    // With no current record, BranchId is null, Equals
                                                    // returns false, and every foreign-country branch is
                                                    // skipped.
                                                    if (!pobocka["id"].Equals(ActualIndividiRecord?.BranchId, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        continue;
                                                    }                                                   
                                                }
                                            }                                           
                                        }
                                        
                                        // Ulozenka is matched case-sensitively. Its label is the
                                        // branch name or, without one, "city, street", and it gets
                                        // no " (id)" suffix.
                                        if (shipper.Equals("ulozenka"))
                                        {
                                            if (pobocka.ContainsKey("name") && !string.IsNullOrEmpty(pobocka["name"]))
                                            {
                                                jmeno += pobocka["name"];
                                            }
                                            else
                                            {
                                                if (pobocka.ContainsKey("city") && !string.IsNullOrEmpty(pobocka["city"]))
                                                {
                                                    jmeno += pobocka["city"] + ", ";
                                                }

                                                if (pobocka.ContainsKey("street") && !string.IsNullOrEmpty(pobocka["street"]))
                                                {
                                                    jmeno += pobocka["street"];
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(service) && service.Equals("7", StringComparison.OrdinalIgnoreCase)) // ZBOŽÍ.cz Svoz do serice
                                            {
                                                if (pobocka.ContainsKey("zip") && !string.IsNullOrEmpty(pobocka["zip"]))
                                                {
                                                    // This writes into the dictionary held in
                                                    // BBotObj.AllShippersData, so the zip stays as the
                                                    // id on every later rebuild of this list.
                                                    pobocka["id"] = pobocka["zip"]; // pro tuto servis se tam posílá PSČ místo ID pobočky
                                                }
                                            }
                                        }
                                        else if (shipper.Equals("cp") || shipper.Equals("balikovna"))
                                        {
                                            if (pobocka.ContainsKey("address") && !string.IsNullOrEmpty(pobocka["address"]))
                                            {
                                                if (pobocka.ContainsKey("city") && !string.IsNullOrEmpty(pobocka["city"]))
                                                    jmeno += pobocka["city"] + " ";
                                                if (pobocka.ContainsKey("zip") && !string.IsNullOrEmpty(pobocka["zip"]))
                                                    jmeno += "(" + pobocka["zip"] + "), ";
                                                if (pobocka.ContainsKey("address") && !string.IsNullOrEmpty(pobocka["address"]))
                                                    jmeno += pobocka["address"] + ", ";
                                                if (pobocka.ContainsKey("name") && !string.IsNullOrEmpty(pobocka["name"]))
                                                    jmeno += pobocka["name"];
                                            }
                                            else
                                            {
                                                if (pobocka.ContainsKey("city") && !string.IsNullOrEmpty(pobocka["city"]))
                                                    jmeno += pobocka["city"] + " ";
                                                if (pobocka.ContainsKey("zip") && !string.IsNullOrEmpty(pobocka["zip"]))
                                                    jmeno += "(" + pobocka["zip"] + "), ";
                                                if (pobocka.ContainsKey("street") && !string.IsNullOrEmpty(pobocka["street"]))
                                                    jmeno += pobocka["street"] + ", ";
                                                if (pobocka.ContainsKey("name") && !string.IsNullOrEmpty(pobocka["name"]))
                                                    jmeno += pobocka["name"];
                                            }

                                        }
                                        else
                                        {
                                            // Other shippers combine street and address, and
                                            // append " (id)" only if some label text was built.
                                            // Example: city Brno, zip 60200, name Box, id 123
                                            // gives "Brno (60200), Box (123)".
                                            if (pobocka.ContainsKey("city") && !string.IsNullOrEmpty(pobocka["city"]))
                                                jmeno += pobocka["city"] + " ";
                                            if (pobocka.ContainsKey("zip") && !string.IsNullOrEmpty(pobocka["zip"]))
                                                jmeno += "(" + pobocka["zip"] + "), ";
                                            if (pobocka.ContainsKey("street") && !string.IsNullOrEmpty(pobocka["street"]))
                                                jmeno += pobocka["street"] + ", ";
                                            if (pobocka.ContainsKey("address") && !string.IsNullOrEmpty(pobocka["address"]))
                                                jmeno += pobocka["address"] + ", ";
                                            if (pobocka.ContainsKey("name") && !string.IsNullOrEmpty(pobocka["name"]))
                                                jmeno += pobocka["name"];

                                            if (!string.IsNullOrEmpty(jmeno))
                                                jmeno += " (" + pobocka["id"] + ")";
                                        }

                                        // A later branch with the same id, or an ulozenka branch
                                        // whose zip was copied into "id", replaces the earlier
                                        // entry.
                                        // Branches with an empty id never reach this point.
                                        pobocky[pobocka["id"]] = jmeno;
                                    }
                                }

                                // pobocky is never null here; an empty map, for example when every
                                // branch was filtered out by country, empties the selector.
                                // Otherwise the record's BranchId is passed so it is preselected.
                                if (pobocky != null && pobocky.Count() > 0)
                                    this.HledaniPobockyIndividi.Napln(pobocky, this.ActualIndividiRecord?.BranchId);
                                else
                                    this.HledaniPobockyIndividi.Napln(null, null);

                                // Returning here keeps the selector just filled from being emptied
                                // by the fallback call below.
                                return;
                            }
                        }
                    }
                }
            }

            this.HledaniPobockyIndividi.Napln(null, null);
        }

        /// <summary>
        /// Source of IndividualDbDir, the folder every database operation on this tab requires.
        /// </summary>
        public Settings SetObj;
        public Db DbObj;
        private ComboBox CmbIndividiBranch;
        private TabPage individual;
        private Button BtnIndividiSave;
        private ComboBox CmbIndividiShipper;
        private ComboBox CmbIndividiShipperService;
        private TextBox TxtIndividiNumber;
        private NumericUpDown TxtIndividiCodPrice;
        private TextBox TxtIndividiVS;
        private TextBox TxtIndividiAddressMail;
        private TextBox TxtIndividiAddressCountry;
        private TextBox TxtIndividiAddressZIP;
        private TextBox TxtIndividiAddressCity;
        private TextBox TxtIndividiAddressStreet;
        private TextBox TxtIndividiAddressPhone;
        private TextBox TxtIndividiAddressFirm;
        private TextBox TxtIndividiAddressName;
        /// <summary>
        /// Its text is passed to CreateIndividualDb as the database name.
        /// </summary>
        public Label LblIndividualDbName;
        private NumericUpDown TxtIndividiPrice;
        private TextBox TxtIndividiText;
        private DateTimePicker TxtIndividiDate;
        private DateTimePicker TxtIndividiFilterDateTo;
        private DateTimePicker TxtIndividiFilterDateFrom;
        private SaveFileDialog SettingsSaveFileDialog;
        private OpenFileDialog SettingsOpenFileDialog;
        private Button BtnIndividiSaveNew;
        public System.Windows.Forms.DataGridView dgvIndividiTable;
        private TextBox TxtIndividiCreated;
        private TextBox TxtIndividiPackages;
        private TextBox TxtIndividiDelivered;
        private TextBox TxtIndividiSvoz;
        private LinkLabel LinkIndividiWeb;
        public TabControl tabControl1;
        private TextBox TxtIndividiStatus;
        private TextBox TxtIndividiCurrencies;
        public CheckBox ChkNetworkSecurity;
        private CheckBox ChkIndividiSearchInAddress;
        private CheckBox ChkIndividiSearchInNameFirm;
        private TextBox TxtIndividiSearchText;
        private CheckBox ChkIndividiSearchInPackageNr;

        /// <summary>
        /// Binds CmbIndividiShipper to a map of shipper key to shipper_fullname, sorted by full
        /// name. When AllShippersData is null or no shipper has services, both shipper and service
        /// combos are left empty.
        /// </summary>
        private void NaplnDopravceSamostatnychZasilek()
        {
            Dictionary<string, string> dopravci = new Dictionary<string, string>();
            if (BBotObj.AllShippersData != null)
            {
                foreach (KeyValuePair<string, Shipper> d in BBotObj.AllShippersData)
                {
                    Shipper s = d.Value;
                    // Shippers with a null or empty service list are not offered.
                    if (s.services != null && s.services.Count > 0)
                    {
                        dopravci[d.Key] = s.shipper_fullname;
                    }
                }
            }

            // DataSource must be set to null before Items.Clear, because WinForms throws when
            // Items is modified while a data source is bound.
            this.CmbIndividiShipperService.DataSource = null;
            this.CmbIndividiShipperService.Items.Clear();

            this.CmbIndividiShipper.DataSource = null;
            this.CmbIndividiShipper.Items.Clear();
            if (dopravci.Count() > 0)
            {
                this.CmbIndividiShipper.DisplayMember = "Value";
                this.CmbIndividiShipper.ValueMember = "Key";
                this.CmbIndividiShipper.DataSource = new BindingSource(dopravci.OrderBy(i => i.Value).ToList(), null); // Mono: BindingSource resets the enumerator, a LINQ one cannot
            }
        }

        /// <summary>
        /// Runs only for the tab named "individual". When records are already loaded, it rebuilds
        /// the grid, reapplies the row filter and resets the editor to a new entry. Otherwise it
        /// prepares the tab from scratch.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Name.Equals("individual"))
            {
                if (this.ListOfIndividiRecords!=null && ListOfIndividiRecords.Count > 0)
                {
                    using (new HourGlass())
                    {                        
                        FillIndividiTableWithListOfRecords(ListOfIndividiRecords);
                        ShowIndividiRowsBasedOnCriteria();
                    }
                    this.BtnIndividiNew_Click(sender, e);
                }
                else
                {
                    this.ClearIndividiDataGrid(false);
                    this.CreateIndividiColumns();
                    // Default filter covers the last seven days. Example: opened at 10:30 today,
                    // the range runs from 10:30 seven days ago to now.
                    TxtIndividiFilterDateTo.Value = System.DateTime.Now;
                    TxtIndividiFilterDateFrom.Value = TxtIndividiFilterDateTo.Value.AddDays(-7);

                    NaplnDopravceSamostatnychZasilek();

                    // Any exception from creating the database is discarded here;
                    // BtnIndividiGetByFilter_Click calls CreateIndividualDb again and shows its
                    // error.
                    try
                    {
                        if (!string.IsNullOrEmpty(this.SetObj.IndividualDbDir))
                        {
                            this.DbObj.CreateIndividualDb(LblIndividualDbName.Text, this.SetObj.IndividualDbDir);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the "order_check" checkbox into Record.Checked, counting a null cell value as
        /// unchecked.
        /// </summary>
        private void dgvIndividiTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgvid = (DataGridView)sender;
            if (dgvid.Columns[e.ColumnIndex].Name == "order_check")
            {
                DataGridViewCheckBoxCell checkbox = (DataGridViewCheckBoxCell)(dgvid[e.ColumnIndex, e.RowIndex]);
                Record rec = ListOfIndividiRecords[GetIndividiIdOfClickedRow(e.RowIndex)];
                bool stavPuvodni = rec.Checked;
                if (checkbox.Value != null && (bool)checkbox.Value)
                {
                    rec.Checked = true;
                }
                else
                {
                    rec.Checked = false;
                }

                // The database is written only when the state actually changed, so a value set
                // back to what rec.Checked already holds causes no update.
                if (stavPuvodni != rec.Checked)
                {                    
                    if (this.ChkNetworkSecurity.Checked)
                        this.DbObj.UpdateIndividiChecked(rec, rec.Checked);
                    else
                        this.DbObj.UpdateIndividiChecked(rec, rec.Checked);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from nothing: clears it, recreates the columns, then adds one row per
        /// record in dictionary order. A null or empty dictionary leaves an empty grid that still
        /// has its columns.
        /// </summary>
        private void FillIndividiTableWithListOfRecords(Dictionary<string, Record> Records)
        {
            this.ClearIndividiDataGrid(true);
            this.CreateIndividiColumns();

            if (Records != null && Records.Count > 0)
            {
                foreach (KeyValuePair<string, Record> rec in Records)
                {
                    int row = this.dgvIndividiTable.Rows.Add();
                    FillRecordInIndividiTable(rec.Value, row);
                }
            }
            // Clearing CurrentCell leaves no row selected after the rebuild.
            this.dgvIndividiTable.CurrentCell = null;
        }
        /// <summary>
        /// Queries the profile's database by date range, search text and the three search-scope
        /// checkboxes. The current profile comes from the main form's CmbProfiles and is null when
        /// nothing is selected there.
        /// </summary>
        private void BtnIndividiGetByFilter_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.SetObj.IndividualDbDir))
            {
                using (new HourGlass())
                {
                    try
                    {
                        // The old list is cleared before the query, so an empty result rebuilds
                        // the grid from an empty or null dictionary and shows an empty table.
                        if (this.ListOfIndividiRecords != null)
                            this.ListOfIndividiRecords.Clear();
                        this.DbObj.CreateIndividualDb(LblIndividualDbName.Text, this.SetObj.IndividualDbDir);
                        List<Record> recordsFromList = this.DbObj.ReadIndividiRecordsByFilter(this.TxtIndividiFilterDateFrom.Value, this.TxtIndividiFilterDateTo.Value, "", Program.frm1.CmbProfiles.SelectedItem?.ToString(), this.TxtIndividiSearchText.Text, this.ChkIndividiSearchInAddress.Checked, this.ChkIndividiSearchInNameFirm.Checked, this.ChkIndividiSearchInPackageNr.Checked);
                        if (recordsFromList != null && recordsFromList.Count() > 0)
                        {
                            // ToDictionary throws on a duplicate StringId; the catch below then
                            // reports it as a loading error.
                            this.ListOfIndividiRecords = recordsFromList.ToDictionary(x => x.StringId, x => x);
                            FillIndividiTableWithListOfRecords(ListOfIndividiRecords);
                            ShowIndividiRowsBasedOnCriteria();
                        }
                        else
                        {
                            FillIndividiTableWithListOfRecords(ListOfIndividiRecords);
                            // The message names the search text when one was given, and otherwise
                            // blames the date range.
                            if (!string.IsNullOrEmpty(this.TxtIndividiSearchText.Text))
                            {
                                MessageBox.Show("Pro zadaný text '" + this.TxtIndividiSearchText.Text+"' nebylo nic nalezeno.", "Nenalezeno", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                MessageBox.Show("Pro zadaný rozsah datumů nebylo nic nalezeno.", "Nenalezeno", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }                        
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Nastala chyba při načítání samostatných zásilek." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("Nelze načíst zásilky, protože nemáte nastavený datový adresář pro samostatné zásilky.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The current settings are saved through BtnSaveSettingsWrapper first and awaited, so the
        /// copied database file includes them. The settings database is then copied to the chosen
        /// path, overwriting any existing file there.
        /// </summary>
        private async void BtnSaveSettingsToFIle_Click(object sender, EventArgs e)
        {
            string filename = this.DbObj.GetSettingsDbFilename();
            if (this.SettingsSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string settingsNewFileName = this.SettingsSaveFileDialog.FileName;

                try
                {
                    using (new HourGlass())
                    {
                        await BtnSaveSettingsWrapper(false);
                        File.Copy(filename, settingsNewFileName, true);
                    }
                    MessageBox.Show("Soubor s nastavením byl uložen do: " + settingsNewFileName, "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Soubor s nastavením nebyl uložen do: " + settingsNewFileName + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Overwrites the settings database with the chosen file, then ends the program so the next
        /// start reads the new settings.
        /// </summary>
        private void BtnLoadSettingsFromFile_Click(object sender, EventArgs e)
        {
            if (this.SettingsOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filename = this.DbObj.GetSettingsDbFilename();

                try
                {
                    using (new HourGlass())
                    {
                        File.Copy(this.SettingsOpenFileDialog.FileName, filename, true);
                    }
                    MessageBox.Show("Soubor s nastavením byl nahrán a uložen do: " + filename + Environment.NewLine + "Nyní bude program ukončen. Pak spusťte program znovu, tím se do programu automaticky nahraje nové nastavení.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Set before Application.Exit, which closes the open forms, so the flag is
                    // already true while the form closes.
                    this.DontSaveSettingsOnFormClose = true;
                    Application.Exit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Nepodařilo se nahrát soubor s nastavením a uložit ho do: " + filename + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Every click reloads the current row's record from the database, replaces it in
        /// ListOfIndividiRecords, and refreshes both its grid row and the edit controls. Only after
        /// that does the handler check for the delete button.
        /// </summary>
        private async void dgvIndividiTable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvIndividiTable.Rows.Count > 0 && dgvIndividiTable.CurrentRow != null)
            {
                // The record is taken from CurrentRow, not from e.RowIndex, so a header click
                // (RowIndex -1) still reloads the selected row; the delete branch below requires
                // RowIndex >= 0.
                int actRow = dgvIndividiTable.CurrentRow.Index;

                DataGridViewCell cell = dgvIndividiTable["order_id", actRow];
                string id = (string)cell.Value;

                using (new HourGlass())
                {
                    this.ListOfIndividiRecords[id] = DbObj.ReadIndividiRecordById(this.ListOfIndividiRecords[id]);

                    this.BtnIndividiSaveNew.Visible = true;
                    // Switches the editor to update mode and shows the save-as-new button for the
                    // loaded record.
                    this.BtnIndividiSave.Text = "Aktualizovat";

                    this.ActualIndividiRecord = this.ListOfIndividiRecords[id];
                    FillRecordInIndividiTable(this.ActualIndividiRecord, actRow);

                    FillDataFromRecordToControls(this.ActualIndividiRecord);
                }

                if (dgvIndividiTable.Columns[e.ColumnIndex] is DataGridViewDisableButtonColumn && e.RowIndex >= 0)
                {
                    DataGridViewDisableButtonCell buttonCell = (DataGridViewDisableButtonCell)dgvIndividiTable[e.ColumnIndex, e.RowIndex];
                    if (dgvIndividiTable.Columns[e.ColumnIndex].Name == "delete_row")
                    {
                        if (buttonCell.Enabled)
                        {
                            if (MessageBox.Show("Opravdu chcete smazat tuto zásilku? Zásilka se smaže z této tabulky i z databáze. Pokud již zásilka obsahuje štítky, ztratíte čísla štítků a veškerá data o zásilce.", "Potvrzení smazání zásilky", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // stornuji v balikobotu
                                try
                                {
                                    // Labels are cancelled only when packages exist and no pickup
                                    // has happened. If cancellation fails, the error is shown and
                                    // the record is deleted only when the user confirms it.
                                    if (!this.ActualIndividiRecord.IsSvezeno() && this.ActualIndividiRecord.HasPackages())
                                    {
                                        // Shippers listed in SHIPPERS_SINGLE_DROP get one
                                        // DropAsync call per package, last package first; the
                                        // others get a single call with all packages.
                                        if (Balikobot.SHIPPERS_SINGLE_DROP.Contains(this.ActualIndividiRecord.ShipperCode))
                                        {
                                            foreach (Package balik in Enumerable.Reverse(this.ActualIndividiRecord.ListOfPackages))
                                                await this.BBotObj.DropAsync(this.ActualIndividiRecord.ShipperCode, new List<Package>() { balik });
                                        }
                                        else
                                        {
                                            await this.BBotObj.DropAsync(this.ActualIndividiRecord.ShipperCode, this.ActualIndividiRecord.ListOfPackages);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (MessageBox.Show("Nepodařilo se stornovat štítky zásilky." + Environment.NewLine + "Chyba: " + ex.Message + Environment.NewLine + "Chcete zásilku přesto smazat?", "Chyba", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                                    {
                                        return;
                                    }
                                }


                                // This point is reached after cancellation succeeds, is not
                                // needed, or fails and the user still confirms. The record is
                                // removed from the dictionary, the grid and the database.
                                ListOfIndividiRecords.Remove(id);
                                dgvIndividiTable.Rows.RemoveAt(e.RowIndex);
                                dgvIndividiTable.CurrentCell = null;

                                //vymažu z databáze
                                this.DbObj.DeleteIndividiRecord(this.ActualIndividiRecord);

                                // The database delete uses ActualIndividiRecord, so it must come
                                // before BtnIndividiNew_Click sets that field to null.
                                this.BtnIndividiNew_Click(sender, e);
                            }
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Copies a record into the edit controls and sets the status fields from its packages and
        /// pickup data. A null record leaves the controls unchanged.
        /// </summary>
        private void FillDataFromRecordToControls(Record rec)
        {
            if (rec != null)
            {
                // An unset IssueDate (DateTime.MinValue) leaves the picker as is, since
                // DateTimePicker rejects values before its MinDate.
                if (rec.IssueDate > System.DateTime.MinValue)
                {
                    TxtIndividiDate.Value = rec.IssueDate;
                }

                TxtIndividiNumber.Text = rec.PohodaNumber;
                TxtIndividiVS.Text = rec.VarSymb;
                TxtIndividiText.Text = rec.Text;

                TxtIndividiAddressFirm.Text = rec.AddressFirm;
                TxtIndividiAddressName.Text = rec.AddressName;
                TxtIndividiAddressStreet.Text = rec.AddressStreet;
                TxtIndividiAddressCity.Text = rec.AddressCity;
                TxtIndividiAddressZIP.Text = rec.AddressZip;
                TxtIndividiAddressCountry.Text = rec.AddressCountry;
                TxtIndividiAddressPhone.Text = rec.AddressPhone;
                TxtIndividiAddressMail.Text = rec.AddressEmail;

                TxtIndividiCodPrice.Text = rec.CodPrice.ToString();
                TxtIndividiPrice.Text = rec.Options.Price.ToString();
                TxtIndividiCurrencies.Text = rec.Currency;

                if (!string.IsNullOrEmpty(rec.ShipperCode))
                {
                    // A code not found in the combo (index < 0) leaves the previous selection in
                    // place.
                    int i = Functions.FindTextKeyInKeyValueCombobox(CmbIndividiShipper, rec.ShipperCode);
                    if (i >= 0)
                    {
                        CmbIndividiShipper.SelectedIndex = i;
                    }

                    // For zasilkovna the shipper handler is run directly, because setting
                    // SelectedIndex to the index already selected raises no change event.
                    if (rec.ShipperCode == "zasilkovna")
                        CmbIndividiShipper_SelectedIndexChanged(null, null);
                }

                if (!string.IsNullOrEmpty(rec.ShipperService))
                {
                    int i = Functions.FindTextKeyInKeyValueCombobox(CmbIndividiShipperService, rec.ShipperService);
                    if (i >= 0)
                    {
                        CmbIndividiShipperService.SelectedIndex = i;
                    }
                }

                // The branch is selected last, after the shipper and service that the branch lists
                // depend on.
                if (!string.IsNullOrEmpty(rec.BranchId))
                {
                    int i = Functions.FindTextKeyInKeyValueCombobox(CmbIndividiBranch, rec.BranchId);
                    if (i >= 0)
                    {
                        CmbIndividiBranch.SelectedIndex = i;
                    }
                }

                // A record with packages can no longer be saved. Its created date, carrier ids and
                // tracking link are shown instead.
                if (rec.HasPackages())
                {
                    this.BtnIndividiSave.Enabled = false;

                    TxtIndividiCreated.Text = rec.DateCreated.ToShortDateString();
                    TxtIndividiPackages.Text = rec.GetCarrierIds();

                    this.LinkIndividiWeb.Enabled = true;

                    this.LinkIndividiWeb.Links.Clear();
                    string[] listOfUrls = null;
                    string urls = rec.GetCarrierUrls(false);
                    if (!string.IsNullOrEmpty(urls))
                    {
                        // Only the first URL is linked. Example: "u1, u2" splits into "u1" and "
                        // u2", and the link data is "u1".
                        listOfUrls = urls.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (listOfUrls != null && listOfUrls.Count() > 0)
                        {
                            this.LinkIndividiWeb.Links.Add(new LinkLabel.Link() { LinkData = listOfUrls[0]?.Trim() });
                        }
                    }

                    if (rec.IsSvezeno())
                    {
                        // The official pickup date takes priority over the internal one; when
                        // neither is set, the pickup field keeps its earlier text.
                        if (rec.Svoz.date > DateTime.MinValue) //pokud existuje oficiální datum
                        {
                            TxtIndividiSvoz.Text = rec.Svoz.date.ToShortDateString();
                        }
                        else if (rec.Svoz.date_internal > DateTime.MinValue) // pokud není oficiální datum, existuje aspoň interní datum
                        {
                            TxtIndividiSvoz.Text = rec.Svoz.date_internal.ToShortDateString();
                        }

                        if (rec.PackageDelivered)
                        {
                            TxtIndividiDelivered.Text = rec.DateDelivered.ToShortDateString();
                        }
                        else
                        {
                            TxtIndividiDelivered.Text = "Ne";
                        }

                        TxtIndividiStatus.Text = rec.TextStatus;
                    }
                    else
                    {
                        // Labels exist but no pickup has happened yet, so pickup and delivery both
                        // show "Ne" and the status is blank.
                        this.TxtIndividiSvoz.Text = this.TxtIndividiDelivered.Text = "Ne";
                        TxtIndividiStatus.Text = "";
                    }
                }
                else
                {
                    this.BtnIndividiSave.Enabled = true;

                    TxtIndividiCreated.Text = TxtIndividiSvoz.Text = TxtIndividiDelivered.Text = "Ne";
                    TxtIndividiPackages.Text = TxtIndividiStatus.Text = "";
                    this.LinkIndividiWeb.Enabled = false;
                    this.LinkIndividiWeb.Links.Clear();
                }
            }
        }

        /// <summary>
        /// Resets the editor to a new-entry state: no current record, empty texts, zero prices, and
        /// the first item selected in each combo that has items.
        /// </summary>
        private void BtnIndividiNew_Click(object sender, EventArgs e)
        {
            this.ActualIndividiRecord = null;

            BtnIndividiSaveNew.Visible = false;
            this.BtnIndividiSave.Text = "Uložit";
            this.BtnIndividiSave.Enabled = true;
            TxtIndividiNumber.Text = TxtIndividiVS.Text = TxtIndividiText.Text = TxtIndividiAddressFirm.Text = TxtIndividiAddressName.Text = TxtIndividiAddressStreet.Text = TxtIndividiAddressCity.Text = TxtIndividiAddressZIP.Text = TxtIndividiAddressCountry.Text = TxtIndividiAddressPhone.Text = TxtIndividiAddressMail.Text = TxtIndividiCreated.Text = TxtIndividiSvoz.Text = TxtIndividiDelivered.Text = TxtIndividiPackages.Text = TxtIndividiStatus.Text = TxtIndividiCurrencies.Text = "";
            LinkIndividiWeb.Enabled = false;
            LinkIndividiWeb.Links.Clear();
            // The NumericUpDown controls are reset through Text, which the control parses as 0.
            TxtIndividiCodPrice.Text = TxtIndividiPrice.Text = "0";

            if (CmbIndividiShipper.Items?.Count > 0)
            {
                CmbIndividiShipper.SelectedIndex = 0;
            }

            if (CmbIndividiShipperService.Items?.Count > 0)
            {
                CmbIndividiShipperService.SelectedIndex = 0;
            }

            if (CmbIndividiBranch.Items?.Count > 0)
            {
                CmbIndividiBranch.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// ActualIndividiRecord is cleared first, the same state BtnIndividiNew_Click sets for a
        /// new entry, while the controls keep the loaded record's values for IndividiSaveHandler.
        /// </summary>
        private void BtnIndividiSaveNew_Click(object sender, EventArgs e)
        {
            this.ActualIndividiRecord = null;
            this.IndividiSaveHandler(sender, e);
        }
    }
}
