/*
 * Builds and keeps up the main shipment grid. CreateColumns adds a frozen tick column with a
 * select-all check box over it, then text, combo box, button and rich-text columns in a fixed
 * order, and finally applies the visibility, widths and display order saved in SetObj.
 * UpdateButtons reads a Record's label, pickup and joined-shipment state, turns each button cell
 * on or off by column name through SetButtonEnabled, and fills the created, pickup and delivery
 * cells. The two RemoveListOfChangedRecordsFromList overloads drop, from a caller's set, the rows
 * or records changed in the database and flag those rows through FillErrorMessage.
 * KliknutoNaSpojeneZasilky builds and shows the menu for joined shipments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Vytvoří sloupce hlavní tabulky (dvojče CreateIndividiColumns). Uložená viditelnost, šířky
        /// a pořadí sloupců z profilu se použijí na nové sloupce.
        /// </summary>
        private void CreateColumns()
        {
            // With AutoGenerateColumns off, only the columns added below exist, and binding cannot
            // add more. With AllowUserToAddRows off, the grid has no trailing blank row, which
            // would have no order_id for GetIdOfClickedRow to read.
            dataGridTable.AutoGenerateColumns = false;
            dataGridTable.AllowUserToAddRows = false;

            var SelectCol = new DataGridViewCheckBoxColumn
            {
                HeaderText = "",
                Name = "order_check",
                Width = Consts.COL_WIDTH_FOR_PERSISTENT_COLUMNS,
                ReadOnly = false,
                Frozen = true,
            };
            // Added first, so this column has index 0. Because it is Frozen, it stays in view when
            // the grid scrolls sideways.
            dataGridTable.Columns.Add(SelectCol);

            // zaškrtávátko v záhlaví pro označení všech řádků
            var HeaderCheckBox = new CheckBox
            {
                Size = new Size(15, 15),
                BackColor = Color.Transparent,
                Padding = new Padding(0),
                Margin = new Padding(0),
                Location = new Point(5, 5),
                Checked = true,
                Text = "",
            };
            // The check box is a child control of the grid at a fixed point over the tick column
            // header, not a cell. It starts checked.
            dataGridTable.Controls.Add(HeaderCheckBox);
            toolTip1.SetToolTip(HeaderCheckBox, "Zaškrtnout/odškrtnout všechny řádky");
            // The handler is attached after Checked is set to true, so that initial value does not
            // raise CheckedChanged.
            HeaderCheckBox.CheckedChanged += headerCheckBox_CheckedChanged;

            // The hidden columns order_id, shipper_id and country_iso hold values that code reads
            // by name. For example, GetIdOfClickedRow reads order_id to find the row's record in
            // ListOfRecords.
            AddTextColumn("order_id", "Id", 25, false);
            AddTextColumn("order_nr", "Číslo", 70, true, DataGridViewContentAlignment.MiddleRight);
            AddTextColumn("order_doklad", "Doklad", 80, true);
            AddTextColumn("var_symb", "Var. symbol", 90, true);
            AddTextColumn("text", "Text", 120, true);
            AddTextColumn("company", "Firma", 110, true);
            AddTextColumn("name", "Jméno", 100, true);
            AddTextColumn("address", "Adresa", 150, true);
            AddTextColumn("address_country", "Země", 40, false, DataGridViewContentAlignment.MiddleCenter);
            AddTextColumn("phone", "Telefon", 100, true);
            AddTextColumn("mail", "E-mail", 110, true);
            AddTextColumn("cod_price", "Dobírka", 80, true, DataGridViewContentAlignment.MiddleRight);
            AddTextColumn("weight", "Hmotnost", 60, true, DataGridViewContentAlignment.MiddleRight);
            AddTextColumn("shipper_id", "Kód dopravce", 60, false);

            // No DisplayMember or ValueMember is set here. ZmenDopravceVRadku reads the cell Value
            // as the carrier name string and converts it to a carrier code.
            dataGridTable.Columns.Add(new DataGridViewComboBoxColumn
            {
                HeaderText = "Dopravce",
                Name = "shipper_name",
                Width = 110,
                CellTemplate = new DataGridViewKeyComboBoxCell(),
                FlatStyle = FlatStyle.Flat,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
            });
            // Items are key/value pairs: the cell Value holds the service key and the cell shows
            // its text. The CellValueChanged handler compares FormattedValue against the separator
            // text.
            dataGridTable.Columns.Add(new DataGridViewComboBoxColumn
            {
                HeaderText = "Služba",
                Name = "service_id",
                CellTemplate = new DataGridViewKeyComboBoxCell(),
                Width = 150,
                FlatStyle = FlatStyle.Flat,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
                DisplayMember = "Value",
                ValueMember = "Key",
            });
            // The branch list is filled separately for each row, through
            // FulltextCombobox.NaplnBunku, when the row's service changes.
            dataGridTable.Columns.Add(new FulltextComboBoxColumn
            {
                HeaderText = "Pobočka",
                Name = "branch_id",
                Width = 150,
                FlatStyle = FlatStyle.Flat,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
                DisplayMember = "Value",
                ValueMember = "Key",
            });

            // The column names given here are the keys that UpdateButtons and SetButtonEnabled
            // use, so a renamed column silently stops being updated.
            AddButtonColumn("parameters", "Parametry", "Parametry", 75, "Parametry zásilky (hmotnost, rozměry, dobírka, poznámka...)", Vzhled.Akce.Prehledy);
            AddButtonColumn("expedition", "Expedice", "Expedice", 70, "Kontrola expedice položek dokladu", Vzhled.Akce.ExpedicniList);
            AddButtonColumn("create_label", "Vytvořit", "Vytvořit", 65, "Vytvoří štítek u Balíkobotu", Vzhled.Akce.Vytvorit);
            AddButtonColumn("print_label", "Tisk", "Tisk", 55, "Vytiskne štítek", Vzhled.Akce.Tisk);
            AddButtonColumn("delete_label", "Smazat", "Smazat", 60, "Smaže štítek u Balíkobotu", Vzhled.Akce.Smazat);
            AddButtonColumn("track_label", "Sledovat", "Sledovat", 65, "Sledování zásilky", Vzhled.Akce.Sledovat);
            AddButtonColumn("create_b2a_label", "B2A", "B2A", 45, "Vytvoří štítek pro vrácení zásilky (B2A)", Vzhled.Akce.VytvoritB2A);

            AddTextColumn("errors", "Chyby", 150, true);

            // This combo box gets no items here. UpdateButtons empties it for rows without a
            // label.
            dataGridTable.Columns.Add(new DataGridViewComboBoxColumn
            {
                HeaderText = "Balíky",
                Name = "packages",
                Width = 120,
                FlatStyle = FlatStyle.Flat,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
            });

            AddTextColumn("track_url", "Sledování", 120, true);

            dataGridTable.Columns.Add(new DataGridViewRichTextBoxColumn
            {
                HeaderText = "Stav",
                Name = "status",
                Width = 150,
                ReadOnly = true,
            });

            AddTextColumn("created", "Vytvořeno", 75, true, DataGridViewContentAlignment.MiddleCenter);
            AddTextColumn("user_created", "Vytvořil", 70, true);
            AddTextColumn("transport", "Svoz", 70, true, DataGridViewContentAlignment.MiddleCenter);
            AddTextColumn("delivered", "Doručeno", 70, true, DataGridViewContentAlignment.MiddleCenter);
            AddTextColumn("consign_password", "Heslo do Z-BOXu", 80, true, DataGridViewContentAlignment.MiddleCenter);

            AddButtonColumn("package_price", "Cena", "Cena", 50, "Zjistí cenu přepravy zásilky", Vzhled.Akce.Cena);
            AddButtonColumn("read_record_from_system", "Ze systému", "Načíst", 70, "Znovu načte doklad ze zdrojového systému", Vzhled.Akce.NacistZeSystemu);
            AddButtonColumn("read_record_from_db", "Z databáze", "Načíst", 70, "Znovu načte doklad z databáze", Vzhled.Akce.NacistZDb);
            AddButtonColumn("print_primary", "Doklad", "Tisk", 55, "Vytiskne primární doklad", Vzhled.Akce.TiskPrimarni);
            AddButtonColumn("delete_data", "Smazat data", "Smazat", 70, "Smaže zásilková data dokladu (štítek, dopravce, parametry)", Vzhled.Akce.SmazatData);
            AddButtonColumn("delete_row", "Řádek", "Odebrat", 60, "Odebere řádek z tabulky, data zůstanou", Vzhled.Akce.SmazatRadek);

            // This column is built directly rather than with AddButtonColumn. It leaves
            // UseColumnTextForButtonValue off, so each cell shows its own Value instead of one
            // fixed caption.
            var SpojeneCol = new DataGridViewDisableButtonColumn
            {
                HeaderText = "Spojené",
                Name = "spojene_zasilky",
                Width = 65,
                FlatStyle = FlatStyle.Flat,
                ToolTipText = "Spojení více dokladů do jedné zásilky",
            };
            Vzhled.ObarviSloupec(SpojeneCol, Vzhled.Akce.SpojeneZasilky);
            dataGridTable.Columns.Add(SpojeneCol);

            var MobileCol = new DataGridViewDisableButtonColumn
            {
                HeaderText = "Mobil",
                Name = "mobile_id",
                Width = 70,
                FlatStyle = FlatStyle.Flat,
                ToolTipText = "Mobilní aplikace, která doklad zpracovává",
            };
            Vzhled.ObarviSloupec(MobileCol, Vzhled.Akce.MobilniId);
            dataGridTable.Columns.Add(MobileCol);

            AddTextColumn("country_iso", "ISO země", 40, false);

            // Widths are recalculated before the saved profile is applied, so saved widths take
            // precedence.
            Vzhled.PrepoctiSirkySloupcu(dataGridTable);

            // uložené rozvržení sloupců z profilu má přednost
            if (SetObj?.OtherSettings?.DGViewColumnsVisible != null)
            {
                foreach (var item in SetObj.OtherSettings.DGViewColumnsVisible)
                {
                    // The three internal columns are skipped, so a saved profile can never make
                    // them visible.
                    if (dataGridTable.Columns[item.Key] != null && item.Key != "order_id" && item.Key != "shipper_id" && item.Key != "country_iso")
                    {
                        dataGridTable.Columns[item.Key].Visible = item.Value;
                    }
                }
            }
            if (SetObj?.OtherSettings?.DGViewColumnsWidth != null)
            {
                foreach (var item in SetObj.OtherSettings.DGViewColumnsWidth)
                {
                    // Zero or negative saved widths are ignored, and the width set above is kept.
                    if (dataGridTable.Columns[item.Key] != null && item.Value > 0)
                    {
                        dataGridTable.Columns[item.Key].Width = item.Value;
                    }
                }
            }
            if (SetObj?.OtherSettings?.DGViewColumnsDisplayIndex != null)
            {
                // Targets are assigned from the lowest index up. Setting a DisplayIndex shifts
                // other columns, and this order keeps earlier moves from being pushed aside. For
                // example, saved {status: 2, errors: 0} sets errors to 0 first, then status to 2.
                // Indexes outside 0..Count-1 are skipped, because DisplayIndex throws for them.
                foreach (var item in SetObj.OtherSettings.DGViewColumnsDisplayIndex.OrderBy(x => x.Value))
                {
                    if (dataGridTable.Columns[item.Key] != null && item.Value >= 0 && item.Value < dataGridTable.Columns.Count)
                    {
                        dataGridTable.Columns[item.Key].DisplayIndex = item.Value;
                    }
                }
            }

            // Grid styling runs last, so it covers every column, including ones just moved or
            // shown.
            Vzhled.UpravMrizku(dataGridTable);
            Vzhled.ZapniStridaveRadky(dataGridTable, true);
        }

        /// <summary>
        /// Every text column is read-only. Visible is only the starting state, and the saved
        /// profile may change it.
        /// </summary>
        private void AddTextColumn(string Name, string HeaderText, int Width, bool Visible, DataGridViewContentAlignment Alignment = DataGridViewContentAlignment.MiddleLeft)
        {
            var col = new DataGridViewTextBoxColumn
            {
                HeaderText = HeaderText,
                Name = Name,
                Width = Width,
                ReadOnly = true,
                Visible = Visible,
            };
            col.DefaultCellStyle.Alignment = Alignment;
            dataGridTable.Columns.Add(col);
        }

        /// <summary>
        /// UseColumnTextForButtonValue makes every cell show the column Text. Whether a single cell
        /// is enabled is decided later, row by row, through SetButtonEnabled.
        /// </summary>
        private void AddButtonColumn(string Name, string HeaderText, string Text, int Width, string ToolTip, Vzhled.Akce Akce)
        {
            var col = new DataGridViewDisableButtonColumn
            {
                HeaderText = HeaderText,
                Text = Text,
                Name = Name,
                Width = Width,
                FlatStyle = FlatStyle.Flat,
                Visible = true,
                ToolTipText = ToolTip,
                UseColumnTextForButtonValue = true,
            };
            Vzhled.ObarviSloupec(col, Akce);
            col.DefaultCellStyle.Padding = new Padding(0);
            dataGridTable.Columns.Add(col);
        }

        /// <summary>
        /// Does nothing when the column is missing or the cell is not a
        /// DataGridViewDisableButtonCell. ReadOnly mirrors Enabled, so a disabled button also
        /// cannot be edited.
        /// </summary>
        private void SetButtonEnabled(int RowIndex, string ColName, bool Enabled)
        {
            if (dataGridTable.Columns.Contains(ColName) && dataGridTable[ColName, RowIndex] is DataGridViewDisableButtonCell cell)
            {
                cell.Enabled = Enabled;
                cell.ReadOnly = !Enabled;
            }
        }

        /// <summary>
        /// Obnoví stav tlačítek v řádku (povolená/zakázaná podle stavu zásilky) a informační buňky
        /// vytvoření, svozu a doručení.
        /// </summary>
        public void UpdateButtons(Record record, int RowIndex)
        {
            // A null record, or an index outside the current rows, leaves the grid untouched.
            if (record == null || RowIndex < 0 || RowIndex >= dataGridTable.Rows.Count)
            {
                return;
            }

            bool maStitek = record.HasPackages();
            bool svezeno = record.IsSvezeno();
            bool spojena = record.JeSoucastiSpojeneZasilky();

            SetButtonEnabled(RowIndex, "parameters", !svezeno);
            // ListOfItems?.Count() is null when there is no list, and null > 0 is false, so the
            // button is then disabled.
            SetButtonEnabled(RowIndex, "expedition", ChkUseExpedition.Checked && record.ListOfItems?.Count() > 0);
            // Enabled only when all four conditions hold. For example, a record without packages
            // that was not picked up, is not B2A and is not part of a joined shipment gets an
            // active button. Any one of them being true disables it.
            SetButtonEnabled(RowIndex, "create_label", !maStitek && !svezeno && !record.IsB2A && !spojena);
            SetButtonEnabled(RowIndex, "print_label", maStitek);
            SetButtonEnabled(RowIndex, "delete_label", maStitek && !svezeno);
            SetButtonEnabled(RowIndex, "track_label", maStitek);
            // A return (B2A) label can only be made from an existing label, and never from a
            // record that is already B2A.
            SetButtonEnabled(RowIndex, "create_b2a_label", maStitek && !record.IsB2A && Functions.IsB2AEnabled(record.ShipperCode, record.ShipperService, record.AddressCountry));
            // The price can be asked for only before a label exists, and only once the row has a
            // carrier code.
            SetButtonEnabled(RowIndex, "package_price", !maStitek && !string.IsNullOrEmpty(record.ShipperCode));
            SetButtonEnabled(RowIndex, "read_record_from_system", !svezeno);
            // These four actions are enabled in every record state.
            SetButtonEnabled(RowIndex, "read_record_from_db", true);
            SetButtonEnabled(RowIndex, "print_primary", true);
            SetButtonEnabled(RowIndex, "delete_data", true);
            SetButtonEnabled(RowIndex, "delete_row", true);

            // výběr dopravce, služby a pobočky nelze měnit, když štítek existuje
            foreach (string col in new[] { "shipper_name", "service_id", "branch_id" })
            {
                if (dataGridTable.Columns.Contains(col))
                {
                    dataGridTable[col, RowIndex].ReadOnly = maStitek;
                }
            }

            // Only "created" is checked here. The other information cells written below are
            // assumed to exist, because CreateColumns adds all of them.
            if (dataGridTable.Columns.Contains("created"))
            {
                if (maStitek)
                {
                    dataGridTable["created", RowIndex].Value = record.DateCreated.ToShortDateString();
                    dataGridTable["user_created", RowIndex].Value = record.UserCreated;
                    dataGridTable["consign_password", RowIndex].Value = record.GetConsignPasswords();
                    if (svezeno)
                    {
                        // The pickup date comes from Svoz.date, or else from Svoz.date_internal.
                        // If both are DateTime.MinValue, the transport cell keeps whatever it
                        // showed before.
                        if (record.Svoz.date > DateTime.MinValue)
                            dataGridTable["transport", RowIndex].Value = record.Svoz.date.ToShortDateString();
                        else if (record.Svoz.date_internal > DateTime.MinValue)
                            dataGridTable["transport", RowIndex].Value = record.Svoz.date_internal.ToShortDateString();
                        dataGridTable["delivered", RowIndex].Value = record.PackageDelivered ? record.DateDelivered.ToShortDateString() : "Ne";
                    }
                    else
                    {
                        // The label exists but has not been picked up, so both pickup and delivery
                        // show "Ne".
                        dataGridTable["transport", RowIndex].Value = dataGridTable["delivered", RowIndex].Value = "Ne";
                    }
                }
                else
                {
                    // Without a label, every information cell is reset, so nothing is left over
                    // from a label deleted earlier.
                    dataGridTable["created", RowIndex].Value = dataGridTable["transport", RowIndex].Value = dataGridTable["delivered", RowIndex].Value = "Ne";
                    dataGridTable["user_created", RowIndex].Value = dataGridTable["consign_password", RowIndex].Value = "";
                    dataGridTable["track_url", RowIndex].Value = "";
                    if (dataGridTable["packages", RowIndex] is DataGridViewComboBoxCell balikyCell)
                    {
                        // DataSource is cleared first, because Items cannot be changed while the
                        // cell is bound to a data source.
                        balikyCell.DataSource = null;
                        balikyCell.Items.Clear();
                        balikyCell.Value = null;
                    }
                }
            }

            if (dataGridTable.Columns.Contains("country_iso"))
            {
                dataGridTable["country_iso", RowIndex].Value = record.AddressCountry;
            }

            if (dataGridTable.Columns.Contains("spojene_zasilky"))
            {
                UpdateSpojeneZasilkyBtn(record, false, Guid.Empty);
            }
            if (dataGridTable.Columns.Contains("mobile_id"))
            {
                UpdateMobileIdButton(record);
            }

            // Colouring runs after all enabled states are set, so the colours match them.
            Vzhled.ObarviTlacitkaVRadku(dataGridTable.Rows[RowIndex]);
        }

        /// <summary>
        /// Odebere ze seznamu řádků ty, jejichž záznam mezitím změnil jiný počítač, a u řádku
        /// zobrazí chybu.
        /// </summary>
        public void RemoveListOfChangedRecordsFromList(HashSet<int> RowIndexes)
        {
            // The loop goes over a ToList copy, because removing from the HashSet while
            // enumerating it directly would throw. Afterwards the caller's set holds only rows
            // whose record did not change. IsProblem true makes the flagged rows show "Pozor!".
            foreach (int rowIndex in RowIndexes.ToList())
            {
                // The ListOfRecords indexer expects the row's order_id to be present as a key.
                Record record = ListOfRecords[GetIdOfClickedRow(rowIndex)];
                if (record.CheckIfRecordWasChangedInDatabase(out long timestamp, out string hostname))
                {
                    RowIndexes.Remove(rowIndex);
                    FillErrorMessage(rowIndex, Functions.GetMessageIfRecordHasChanged(hostname, timestamp), true);
                }
            }
        }

        public void RemoveListOfChangedRecordsFromList(HashSet<Record> Records)
        {
            foreach (Record record in Records.ToList())
            {
                if (record.CheckIfRecordWasChangedInDatabase(out long timestamp, out string hostname))
                {
                    Records.Remove(record);
                    // A negative index means the record has no row in the grid. It is then only
                    // removed from the set, and no message is shown.
                    int rowIndex = Functions.GetRowIndexFromRecords(record);
                    if (rowIndex >= 0)
                    {
                        FillErrorMessage(rowIndex, Functions.GetMessageIfRecordHasChanged(hostname, timestamp), true);
                    }
                }
            }
        }

        /// <summary>
        /// Nabídka u tlačítka spojených zásilek: odebrat ze spojené zásilky, nebo založit novou
        /// spojenou zásilku či přidat doklad k existující.
        /// </summary>
        private void KliknutoNaSpojeneZasilky(DataGridViewCellEventArgs e, Record record)
        {
            // The cast assumes this handler is used only for the spojene_zasilky button column.
            DataGridViewDisableButtonCell buttonCell = (DataGridViewDisableButtonCell)dataGridTable[e.ColumnIndex, e.RowIndex];
            if (!buttonCell.Enabled || record == null)
            {
                return;
            }

            // Old entries are cleared before the submenu is rebuilt, so repeated clicks do not
            // pile up items.
            Functions.VyprazdniPolozkyMenu(TmsAggregAddExisting.DropDownItems);

            // A record already in a joined shipment is offered only removal. Any other record is
            // offered a new joined shipment or one of the existing ones.
            bool jeVeSpojene = record.RecordAggregated != null;
            TsmAggregRemove.Visible = TsmAggregRemove.Enabled = jeVeSpojene;
            TsmAggregAddNew.Visible = TsmAggregAddNew.Enabled = !jeVeSpojene;
            TmsAggregAddExisting.Visible = !jeVeSpojene;
            // The Tag carries the record and its current joined shipment (null when it has none)
            // to the menu click handlers.
            TsmAggregRemove.Tag = TsmAggregAddNew.Tag = new Tuple<Record, RecordAggregated>(record, record.RecordAggregated);

            if (!jeVeSpojene)
            {
                foreach (RecordAggregated aggr in ListOfAggregatedRecords)
                {
                    // Item2 of the returned data becomes the menu item text.
                    var res = aggr.GetAggregaredRecordData(ListOfRecords, false, true);
                    var polozka = new ToolStripMenuItem
                    {
                        Text = res.Item2,
                        Tag = new Tuple<Record, RecordAggregated>(record, aggr),
                    };
                    polozka.Click += this.TsmSpojZasAdd_Click;
                    TmsAggregAddExisting.DropDownItems.Add(polozka);
                }
            }
            // Left empty, and so disabled, when no joined shipments exist or when the record is
            // already in one.
            TmsAggregAddExisting.Enabled = TmsAggregAddExisting.DropDownItems.Count > 0;

            Rectangle r = dataGridTable.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // The menu opens to the left of the cell: x is the cell's left edge minus the menu
            // width, and y is 10 px above the cell top.
            ContextMenuStripSpojeneZasilky.Show(dataGridTable, new Point(r.Left - ContextMenuStripSpojeneZasilky.Width, r.Top - 10));
        }
    }
}
