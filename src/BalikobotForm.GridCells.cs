/*
 * Sets up the columns of the individual-shipments grid (dgvIndividiTable) and handles edits in the
 * main shipment grid (dataGridTable). Each grid row maps to a record in ListOfRecords through its
 * hidden order_id cell, which GetIdOfClickedRow reads. Picking a carrier name rewrites the hidden
 * carrier code and reloads the service list. Picking a service rebuilds the pick-up point combo
 * box from BBotObj carrier data, cached per carrier, service and country in
 * GlobalShipperBranchesForCombobox, then updates row buttons and the record's content and Mu
 * defaults. A checkbox change is written to the database through DbObj, and
 * FillParametersOfClickedRecord copies the row's carrier, service and branch cells back into a
 * record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalneZo
{
  public partial class BalikobotForm : Form
  {
    /// <summary>
    /// Adds all columns of dgvIndividiTable in a fixed order, then overrides visibility and width
    /// from saved settings. The column Name values are the keys used by the saved dictionaries and
    /// by lookups such as GetIndividiIdOfClickedRow, so renaming a column breaks both. Columns are
    /// added without checking for existing ones.
    /// </summary>
    private void CreateIndividiColumns()
    {
      // Frozen so the check column stays in view when the grid scrolls horizontally. Its width of
      // 25 also frames the header checkbox placed below.
      var SelectCol = new DataGridViewCheckBoxColumn
      {
                HeaderText = "",
                Name = "order_check",
                Width = 25,
                ReadOnly = false,
                Frozen = true,
      };
      dgvIndividiTable.Columns.Add(SelectCol);

      // A separate CheckBox control is laid over the grid at pixel (16, 10) to act as a select-all
      // box in the check column header. It is not part of the column, so moving or resizing the
      // first column does not move it.
      var HeaderCheckBox = new CheckBox
      {
                Size = new Size(15, 15),
                BackColor = Color.Transparent,
                Padding = new Padding(0),
                Margin = new Padding(0),
                Location = new Point(16, 10),
                Checked = true,
                Text = "",
      };

      dgvIndividiTable.Controls.Add(HeaderCheckBox);
      toolTip1.SetToolTip(HeaderCheckBox, "Zaškrtnout/odškrtnout všechny řádky");
      // The handler is attached after Checked = true is set in the initializer, so setting that
      // initial state does not trigger it.
      HeaderCheckBox.CheckedChanged += IndividiHeaderCheckBox_CheckedChanged;

            // Hidden key column; GetIndividiIdOfClickedRow reads it by name and casts its value to
            // string, so it must stay in the grid even though it is not shown.
            DataGridViewTextBoxColumn dgIndividiId = new DataGridViewTextBoxColumn
            {
                HeaderText = "Id",
                Width = 25,
                Name = "order_id",
                ReadOnly = true,
                Visible = false
            };
            dgvIndividiTable.Columns.Add(dgIndividiId);
            DataGridViewTextBoxColumn dgIndividiIssueDateCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Datum",
                Width = 80,
                Name = "issue_date",
                ReadOnly = true
            };
            dgIndividiIssueDateCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvIndividiTable.Columns.Add(dgIndividiIssueDateCol);
            DataGridViewTextBoxColumn dgIndividiOrderNrCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Číslo",
                Width = 70,
                Name = "order_nr",
                ReadOnly = true,
                Visible = true
            };
            dgIndividiOrderNrCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvIndividiTable.Columns.Add(dgIndividiOrderNrCol);
            DataGridViewTextBoxColumn dgIndividiVarSymbolCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Var. symbol",
                Width = 90,
                Name = "var_symb",
                ReadOnly = true,
                Visible = true
            };
            dgvIndividiTable.Columns.Add(dgIndividiVarSymbolCol);
            DataGridViewTextBoxColumn dgIndividiTextCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Text",
                Width = 120,
                Name = "text",
                ReadOnly = true,
                Visible = true
            };
            dgvIndividiTable.Columns.Add(dgIndividiTextCol);
            DataGridViewTextBoxColumn dgIndividiCompaniCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Firma",
                Width = 110,
                Name = "company",
                ReadOnly = true,
                Visible = true
            };
            dgvIndividiTable.Columns.Add(dgIndividiCompaniCol);
            DataGridViewTextBoxColumn dgIndividiCustomerNameCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Jméno",
                Width = 100,
                Name = "name",
                ReadOnly = true,
                Visible = true
            };
            dgvIndividiTable.Columns.Add(dgIndividiCustomerNameCol);
            DataGridViewTextBoxColumn dgIndividiCustomerAddressCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Adresa",
                Width = 110,
                Name = "address",
                ReadOnly = true,
                Visible = true
            };
            dgvIndividiTable.Columns.Add(dgIndividiCustomerAddressCol);
            DataGridViewTextBoxColumn dgIndividiCustomerPhoneCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Telefon",
                Width = 100,
                Name = "phone",
                ReadOnly = true,
                Visible = true
            };
            dgvIndividiTable.Columns.Add(dgIndividiCustomerPhoneCol);
            DataGridViewTextBoxColumn dgIndividiCustomerMailCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "E-mail",
                Width = 110,
                Name = "mail",
                ReadOnly = true,
                Visible = true
            };
            dgvIndividiTable.Columns.Add(dgIndividiCustomerMailCol);
            DataGridViewTextBoxColumn dgIndividiCodPriceCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Dobírka",
                Width = 80,
                Name = "cod_price",
                ReadOnly = true,
                Visible = true
            };
            dgIndividiCodPriceCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvIndividiTable.Columns.Add(dgIndividiCodPriceCol);
            DataGridViewTextBoxColumn dgIndividiShipperCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Dopravce",
                Width = 80,
                Name = "shipper_name",
                ReadOnly = true,
                Visible = true,
            };
            dgvIndividiTable.Columns.Add(dgIndividiShipperCol);
            DataGridViewTextBoxColumn dgIndividiShipperServiceCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Služba",
                Name = "service_id",
                Width = 150,
                ReadOnly = true,
                Visible = true
            };
            dgvIndividiTable.Columns.Add(dgIndividiShipperServiceCol);
            DataGridViewTextBoxColumn dgIndividiBranchIdCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Pobočka",
                Name = "branch_id",
                Width = 150,
                ReadOnly = true,
                Visible = true,
            };
            dgvIndividiTable.Columns.Add(dgIndividiBranchIdCol);
            DataGridViewTextBoxColumn dgIndividiCreationDate = new DataGridViewTextBoxColumn
            {
                HeaderText = "Vytvořeno",
                Width = 80,
                Name = "created",
                ReadOnly = true
            };
            dgIndividiCreationDate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvIndividiTable.Columns.Add(dgIndividiCreationDate);
            DataGridViewTextBoxColumn dgIndividiTransportDateCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Svoz",
                Width = 70,
                Name = "transport",
                ReadOnly = true
            };
            dgIndividiTransportDateCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvIndividiTable.Columns.Add(dgIndividiTransportDateCol);

            DataGridViewTextBoxColumn dgIndividiStatusCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Stav",
                Width = 90,
                Name = "status",
                ReadOnly = true
            };
            dgvIndividiTable.Columns.Add(dgIndividiStatusCol);
            DataGridViewTextBoxColumn dgIndividiDeliverDateCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Doručeno",
                Width = 70,
                Name = "delivered",
                ReadOnly = true
            };
            dgIndividiDeliverDateCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvIndividiTable.Columns.Add(dgIndividiDeliverDateCol);
            DataGridViewTextBoxColumn dgCodeCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Balíky",
                Width = 100,
                Name = "packages",
                ReadOnly = true
            };
            dgvIndividiTable.Columns.Add(dgCodeCol);

      // Hidden by default; the saved visibility settings applied below can still turn it on,
      // because they match columns by Name.
      var dgIndividiConsignPasswordCol = new DataGridViewTextBoxColumn
      {
                HeaderText = "Heslo do Z-BOXu",
                Width = 100,
                Name = "consign_password",
                ReadOnly = true,
                Visible = false,
                ToolTipText = "Heslo, kterým se zásilka podává do Z-BOXu Zásilkovny"
      };
      dgIndividiConsignPasswordCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      dgvIndividiTable.Columns.Add(dgIndividiConsignPasswordCol);

      // UseColumnTextForButtonValue makes every cell in the column show the same Text instead of a
      // per-row value.
      var DeleteButtonIndividiCol = new DataGridViewDisableButtonColumn
      {
                HeaderText = "Smazat",
                Text = "Smaž zásilku",
                Width = 90,
                Name = "delete_row",
                FlatStyle = FlatStyle.Flat,
                Visible = true,
                ToolTipText = "Smaže vybranou zásilku z tabulky a z databáze",
                UseColumnTextForButtonValue = true
      };
      Vzhled.ObarviSloupec(DeleteButtonIndividiCol, Vzhled.Akce.Smazat);
      DeleteButtonIndividiCol.DefaultCellStyle.Padding = new Padding(0);
      dgvIndividiTable.Columns.Add(DeleteButtonIndividiCol);

            DataGridViewTextBoxColumn dgUserCreatedCol = new DataGridViewTextBoxColumn
            {
                HeaderText = "Vytvořil",
                Width = 70,
                Name = "user_created",
                ReadOnly = true
            };
            dgvIndividiTable.Columns.Add(dgUserCreatedCol);

            // Widths are recalculated before the saved widths are applied, so a width stored in
            // settings wins over the computed one.
            Vzhled.PrepoctiSirkySloupcu(dgvIndividiTable);

      // The name indexer of the column collection returns null for an unknown name, so saved keys
      // for columns that no longer exist are skipped instead of throwing.
      if (SetObj?.OtherSettings?.DGIndividiViewColumnsVisible != null)
      {
        foreach (var item in SetObj.OtherSettings.DGIndividiViewColumnsVisible)
        {
          if (dgvIndividiTable.Columns[item.Key] != null)
          {
            dgvIndividiTable.Columns[item.Key].Visible = item.Value;
          }
        }
      }

      if (SetObj?.OtherSettings?.DGIndividiViewColumnsWidth != null)
      {
        foreach (var item in SetObj.OtherSettings.DGIndividiViewColumnsWidth)
        {
          if (dgvIndividiTable.Columns[item.Key] != null)
          {
            dgvIndividiTable.Columns[item.Key].Width = item.Value;
          }
        }
      }

      Vzhled.UpravMrizku(dgvIndividiTable);
      Vzhled.ZapniStridaveRadky(dgvIndividiTable, true);
    }

    /// <summary>
    /// The event needs a void signature, so this async void wrapper awaits the real handler. The UI
    /// thread stays free while it runs.
    /// </summary>
    private async void dataGridTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      await dgtCellContentClickHandlerAsync(sender, e);
    }

    /// <summary>
    /// For the carrier and service columns, commits the pending edit at once so CellValueChanged
    /// fires as soon as an item is picked, not when the cell loses focus. Other columns keep the
    /// normal commit-on-leave behaviour.
    /// </summary>
    private void dataGridTable_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      var dg = (DataGridView)sender;
      string ColName = dg.Columns[dg.CurrentCell.ColumnIndex].Name;
      if (ColName == "service_id" || ColName == "shipper_name")
      {
        if (dataGridTable.IsCurrentCellDirty)
        {
          dataGridTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
          dataGridTable.EndEdit();
        }
      }
    }

    /// <summary>
    /// Routes a committed cell change by column name: a carrier change reloads services, a service
    /// change rebuilds branches and row state, and the check column syncs the record and the
    /// database. Changes in other columns do nothing here.
    /// </summary>
    public void dataGridTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      var dg = (DataGridView)sender;
      string ColName = dg.Columns[e.ColumnIndex].Name;

      switch (ColName)
      {
        case "shipper_name":
          {
            ZmenDopravceVRadku(e.RowIndex);
            break;
          }

        case "service_id":
          {
            // The "------------" entry in the service list is treated like no selection, so none
            // of the branch, button or Mu updates run for it.
            var celkasluzby = (DataGridViewComboBoxCell)dataGridTable["service_id", e.RowIndex];
            if (celkasluzby.Value != null && celkasluzby.FormattedValue.ToString() != "------------")
            {
              var celkavydejnimista = (DataGridViewComboBoxCell)dataGridTable["branch_id", e.RowIndex];
              var celkadopravce = (DataGridViewTextBoxCell)dataGridTable["shipper_id", e.RowIndex];
              string ShipperId = celkadopravce.Value.ToString();
              string ServiceId = celkasluzby.Value.ToString();
              // Builds the text shown for one branch, in a layout chosen by the row's carrier
              // code. Example for the default layout: city "Praha", zip "11000", street "Dlouhá
              // 1", name "Depo", id "42" gives "Praha (11000), Dlouhá 1, Depo (42)". For
              // zasilkovna, name "Box" and id "7" give "Box (7)".
              string BuildBranchText(Dictionary<string, string> Branch)
              {
                string VysledkovyText = "";
                if (ShipperId.Equals("zasilkovna"))
                {
                  if (Branch.ContainsKey("name"))
                  {
                    if (!string.IsNullOrEmpty(Branch["name"]))
                    {
                      VysledkovyText += Branch["name"];
                    }
                  }

                  // The id suffix is added only after a name produced some text, so a branch
                  // without a name yields an empty string.
                  if ((!string.IsNullOrEmpty(VysledkovyText)) && Branch.ContainsKey("id"))
                  {
                    if (!string.IsNullOrEmpty(Branch["id"]))
                    {
                      VysledkovyText += " (" + Branch["id"] + ")";
                    }
                  }
                }
                else if (ShipperId.Equals("ulozenka"))
                {
                  if (Branch.ContainsKey("name") && !string.IsNullOrEmpty(Branch["name"]))
                  {
                    VysledkovyText += Branch["name"];
                  }
                  else
                  {
                    if (Branch.ContainsKey("city"))
                    {
                      if (!string.IsNullOrEmpty(Branch["city"]))
                      {
                        VysledkovyText += Branch["city"] + ", ";
                      }
                    }

                    if (Branch.ContainsKey("street"))
                    {
                      if (!string.IsNullOrEmpty(Branch["street"]))
                      {
                        VysledkovyText += Branch["street"];
                      }
                    }
                  }

                  // For ulozenka service "7", the branch dictionary's own "id" entry is
                  // overwritten with its zip, so the branch data itself changes. At the call site
                  // the list key is evaluated before this call runs, so the text is stored under
                  // the original id, while later reads of that branch see the zip.
                  if (!string.IsNullOrEmpty(ServiceId) && ServiceId.Equals("7", StringComparison.OrdinalIgnoreCase))
                  {
                    if (Branch.ContainsKey("zip") && (!string.IsNullOrEmpty(Branch["zip"])))
                    {
                      Branch["id"] = Branch["zip"];
                    }
                  }
                }
                else if (ShipperId.Equals("cp") || ShipperId.Equals("balikovna"))
                {
                  // For cp and balikovna, a non-empty "address" field selects the address layout;
                  // otherwise "street" is used. No id suffix is added in either layout.
                  if (Branch.ContainsKey("address") && !string.IsNullOrEmpty(Branch["address"]))
                  {
                    if (Branch.ContainsKey("city") && (!string.IsNullOrEmpty(Branch["city"])))
                    {
                      VysledkovyText += Branch["city"] + " ";
                    }

                    if (Branch.ContainsKey("zip") && (!string.IsNullOrEmpty(Branch["zip"])))
                    {
                      VysledkovyText += "(" + Branch["zip"] + "), ";
                    }

                    if (Branch.ContainsKey("address") && (!string.IsNullOrEmpty(Branch["address"])))
                    {
                      VysledkovyText += Branch["address"] + ", ";
                    }

                    if (Branch.ContainsKey("name") && (!string.IsNullOrEmpty(Branch["name"])))
                    {
                      VysledkovyText += Branch["name"];
                    }
                  }
                  else
                  {
                    if (Branch.ContainsKey("city") && (!string.IsNullOrEmpty(Branch["city"])))
                    {
                      VysledkovyText += Branch["city"] + " ";
                    }

                    if (Branch.ContainsKey("zip") && (!string.IsNullOrEmpty(Branch["zip"])))
                    {
                      VysledkovyText += "(" + Branch["zip"] + "), ";
                    }

                    if (Branch.ContainsKey("street") && (!string.IsNullOrEmpty(Branch["street"])))
                    {
                      VysledkovyText += Branch["street"] + ", ";
                    }

                    if (Branch.ContainsKey("name") && (!string.IsNullOrEmpty(Branch["name"])))
                    {
                      VysledkovyText += Branch["name"];
                    }
                  }
                }
                else
                {
                  if (Branch.ContainsKey("city") && (!string.IsNullOrEmpty(Branch["city"])))
                  {
                    VysledkovyText += Branch["city"] + " ";
                  }

                  if (Branch.ContainsKey("zip") && (!string.IsNullOrEmpty(Branch["zip"])))
                  {
                    VysledkovyText += "(" + Branch["zip"] + "), ";
                  }

                  if (Branch.ContainsKey("street") && (!string.IsNullOrEmpty(Branch["street"])))
                  {
                    VysledkovyText += Branch["street"] + ", ";
                  }

                  if (Branch.ContainsKey("address") && (!string.IsNullOrEmpty(Branch["address"])))
                  {
                    VysledkovyText += Branch["address"] + ", ";
                  }

                  if (Branch.ContainsKey("name") && (!string.IsNullOrEmpty(Branch["name"])))
                  {
                    VysledkovyText += Branch["name"];
                  }

                  // In the default layout the id is appended only when some text was built, so a
                  // branch with no city, zip, street, address or name shows as empty.
                  if (!string.IsNullOrEmpty(VysledkovyText))
                  {
                    VysledkovyText += " (" + Branch["id"] + ")";
                  }
                }

                return VysledkovyText;
              }

              // The row's record is found through the hidden order_id cell; the rest of this case
              // updates that record in place.
              var record = ListOfRecords[GetIdOfClickedRow(e.RowIndex)];

              // Branches are offered only when BBotObj says the service has pick-up points and the
              // carrier's data is loaded. Every failing case below empties the branch cell and
              // makes it read-only, so no stale branch from another service remains selectable.
              if (BBotObj != null && BBotObj.MaSluzbaVydejniMista(ShipperId, ServiceId) && BBotObj.AllShippersData != null && BBotObj.AllShippersData.ContainsKey(ShipperId))
              {
                  var TmpShipper = BBotObj.AllShippersData[ShipperId];
                  if (TmpShipper.branches != null && TmpShipper.branches.ContainsKey(ServiceId))
                  {
                    var ZakladniSeznamPobocek = TmpShipper.branches[ServiceId];
                    string ZemeVRadku = record.AddressCountry;
                    // The record's saved branch is preselected only when the row's carrier equals
                    // the record's carrier, so a branch id from a different carrier is never
                    // carried over.
                    string PobockaZaznamu = ShipperId.Equals(record.ShipperCode ?? "") ? record.BranchId : "";

                    // The cache is keyed carrier → service → country → (branch id → text), and
                    // each level is created on demand before use.
                    if (GlobalShipperBranchesForCombobox == null)
                    {
                      GlobalShipperBranchesForCombobox = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>>();
                    }

                    if (GlobalShipperBranchesForCombobox.ContainsKey(ShipperId) == false || GlobalShipperBranchesForCombobox[ShipperId] == null)
                    {
                      GlobalShipperBranchesForCombobox[ShipperId] = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
                    }

                    if (GlobalShipperBranchesForCombobox[ShipperId].ContainsKey(ServiceId) == false || GlobalShipperBranchesForCombobox[ShipperId][ServiceId] == null)
                    {
                      GlobalShipperBranchesForCombobox[ShipperId][ServiceId] = new Dictionary<string, Dictionary<string, string>>();
                    }

                    Dictionary<string, string> SeznamPobockVeZvolenemStatu;

                    // A missing or empty country entry is rebuilt from the carrier data; a
                    // non-empty one is reused as is. Changes to the carrier data after the first
                    // build are therefore not picked up here.
                    if (GlobalShipperBranchesForCombobox[ShipperId][ServiceId].ContainsKey(ZemeVRadku) == false || (GlobalShipperBranchesForCombobox[ShipperId][ServiceId][ZemeVRadku]?.Count() ?? 0) == 0)
                    {
                      SeznamPobockVeZvolenemStatu = new Dictionary<string, string>();
                      foreach (var branch in ZakladniSeznamPobocek)
                      {
                        if (!string.IsNullOrEmpty(branch["id"]))
                        {
                          // Keeps a branch that has no country, has an empty country, or matches
                          // the row country ignoring case. Example: row "CZ" keeps branches with
                          // "cz" or no country and drops "SK".
                          if (branch.ContainsKey("country") == false || branch.ContainsKey("country") && string.IsNullOrEmpty(branch["country"]) || (branch.ContainsKey("country") && !string.IsNullOrEmpty(branch["country"]) && branch["country"].Equals(ZemeVRadku, StringComparison.OrdinalIgnoreCase)))
                          {
                            // Branches sharing an id overwrite one another, so the last one in the
                            // list wins.
                            SeznamPobockVeZvolenemStatu[branch["id"]] = BuildBranchText(branch);
                          }
                        }
                      }

                      GlobalShipperBranchesForCombobox[ShipperId][ServiceId][ZemeVRadku] = SeznamPobockVeZvolenemStatu;
                    }
                    else
                    {
                      SeznamPobockVeZvolenemStatu = GlobalShipperBranchesForCombobox[ShipperId][ServiceId][ZemeVRadku];
                    }

                    // If the record's saved branch was filtered out, for example because it lies
                    // in another country, a copy of the list with that branch added is used. This
                    // keeps the cached list unchanged while the saved value can still be shown and
                    // selected.
                    if (!string.IsNullOrEmpty(PobockaZaznamu) && !SeznamPobockVeZvolenemStatu.ContainsKey(PobockaZaznamu))
                    {
                      var ChybejiciPobocka = ZakladniSeznamPobocek.FirstOrDefault((Dictionary<string, string> b) => !string.IsNullOrEmpty(b["id"]) && b["id"].Equals(PobockaZaznamu, StringComparison.OrdinalIgnoreCase));
                      if (ChybejiciPobocka != null)
                      {
                        SeznamPobockVeZvolenemStatu = new Dictionary<string, string>(SeznamPobockVeZvolenemStatu)
                        {
                          [ChybejiciPobocka["id"]] = BuildBranchText(ChybejiciPobocka),
                        };
                      }
                    }

                    if (SeznamPobockVeZvolenemStatu != null && SeznamPobockVeZvolenemStatu.Count() > 0)
                    {
                      Functions.SetReadOnlyComboboxCell(ref celkavydejnimista, false);
                      string PobockaKNastaveni = PobockaZaznamu;
                      // For cp, balikovna and sp, the branch key is normalized with
                      // RemoveLeadingZeroFromZIP. When the record has no saved branch, its address
                      // zip is used as the default choice.
                      if (ShipperId.Equals("cp", StringComparison.OrdinalIgnoreCase)
                          || ShipperId.Equals("balikovna", StringComparison.OrdinalIgnoreCase)
                          || ShipperId.Equals("sp", StringComparison.OrdinalIgnoreCase))
                      {
                        if (string.IsNullOrEmpty(PobockaKNastaveni))
                        {
                          PobockaKNastaveni = Functions.RemoveLeadingZeroFromZIP(record.AddressZip, ShipperId);
                        }
                        else
                        {
                          PobockaKNastaveni = Functions.RemoveLeadingZeroFromZIP(PobockaKNastaveni, ShipperId);
                        }
                      }

                      if (ShipperId.Equals("ppl", StringComparison.OrdinalIgnoreCase))
                      {
                        if (!string.IsNullOrEmpty(PobockaKNastaveni))
                        {
                          // For ppl, a leading "KM" is stripped from the saved branch, e.g.
                          // "KM1234" becomes "1234", before it is matched against the list keys.
                          PobockaKNastaveni = Regex.Replace(PobockaKNastaveni, @"^KM", "");
                        }
                      }

                      FulltextCombobox.NaplnBunku(celkavydejnimista, SeznamPobockVeZvolenemStatu, PobockaKNastaveni);

                      // The value is set only if it is one of the list keys. A combo box cell
                      // raises a DataError for values that are not among its items.
                      if (!string.IsNullOrEmpty(PobockaKNastaveni) && SeznamPobockVeZvolenemStatu.ContainsKey(PobockaKNastaveni))
                      {
                        celkavydejnimista.Value = PobockaKNastaveni;
                      }
                    }
                    else
                    {
                      celkavydejnimista.DataSource = null;
                      celkavydejnimista.Items.Clear();
                      celkavydejnimista.Value = null;
                      Functions.SetReadOnlyComboboxCell(ref celkavydejnimista, true);
                    }
                  }
                  else
                  {
                    celkavydejnimista.DataSource = null;
                    celkavydejnimista.Items.Clear();
                    celkavydejnimista.Value = null;
                    Functions.SetReadOnlyComboboxCell(ref celkavydejnimista, true);
                  }
              }
              else
              {
                celkavydejnimista.DataSource = null;
                celkavydejnimista.Items.Clear();
                celkavydejnimista.Value = null;
                Functions.SetReadOnlyComboboxCell(ref celkavydejnimista, true);
              }

              // The create_b2a_label button is enabled only when B2A is allowed for this carrier,
              // service and country and the record has no packages yet. The null checks allow rows
              // where the cell is not a disable-button cell.
              var DeleteButtonCellCol1 = (DataGridViewDisableButtonCell)dataGridTable["create_b2a_label", e.RowIndex];
              if (Functions.IsB2AEnabled(ShipperId, ServiceId, record.AddressCountry) && !record.HasPackages())
              {
                if (DeleteButtonCellCol1 != null)
                {
                  DeleteButtonCellCol1.ReadOnly = false;
                  DeleteButtonCellCol1.Enabled = true;
                }
              }
              else
              {
                if (DeleteButtonCellCol1 != null)
                {
                  DeleteButtonCellCol1.ReadOnly = true;
                  DeleteButtonCellCol1.Enabled = false;
                }
              }

              // The package_price button depends only on the carrier code.
              var DeleteButtonCellCol2 = (DataGridViewDisableButtonCell)dataGridTable["package_price", e.RowIndex];
              if (Functions.IsTransportCostsEnabled(ShipperId))
              {
                if (DeleteButtonCellCol2 != null)
                {
                  DeleteButtonCellCol2.ReadOnly = false;
                  DeleteButtonCellCol2.Enabled = true;
                }
              }
              else
              {
                if (DeleteButtonCellCol2 != null)
                {
                  DeleteButtonCellCol2.ReadOnly = true;
                  DeleteButtonCellCol2.Enabled = false;
                }
              }                   

              // For accounts matched by IsBranoTia with ups, content data is filled from the
              // items. The overwrite flag is true only when the record has no content data yet;
              // otherwise existing data is passed with the flag false.
              if (Functions.IsBranoTia(TxtBbApiName.Text) && record.ShipperCode == "ups" && ContentData.ListOfShipperContentProperties.ContainsKey(record.ShipperCode))
              {
                bool PrepsatContentData = false;
                if (record.ListOfContentData == null || record.ListOfContentData.Count() == 0)
                {
                  PrepsatContentData = true;
                }
                record.FillContentDataFromItems(PrepsatContentData);
              }

              if (Functions.IsNormeRio(TxtBbApiName.Text) && record.ShipperCode == "fedex" && ContentData.ListOfShipperContentProperties.ContainsKey(record.ShipperCode))
              {
                bool PrepsatContentData = false;
                if (record.ListOfContentData == null || record.ListOfContentData.Count() == 0)
                {
                  PrepsatContentData = true;
                }
                record.FillContentDataFromItems(PrepsatContentData);
              }

              // A default Mu is applied only for Mu services and only while the record has neither
              // packages nor Mus, so Mus the user already entered are not replaced. The first
              // SetObj.DefaultMus entry for the carrier serves as the template.
              if (record.IsMuService(ShipperId, ServiceId) && (!record.HasPackages() && !record.HasMus()))
              {
                if (SetObj != null && SetObj.DefaultMus != null && SetObj.DefaultMus.ContainsKey(ShipperId))
                {
                  var SeznamMusRowShipper = SetObj.DefaultMus[ShipperId];
                  if (SeznamMusRowShipper != null && SeznamMusRowShipper.Count() > 0 && SetObj.DefaultMus[ShipperId][0] != null)
                  {
                    Mu CholeraMu = new Mu()
                    {
                      MuType = SetObj.DefaultMus[ShipperId][0].MuType,
                      PiecesCount = SetObj.DefaultMus[ShipperId][0].PiecesCount,
                    };
                    // When ChciNastavitMnozstviMUPodlePoctuZasilek is true, the piece count comes
                    // from the items, using the code in TxtPackagesCountCode. Otherwise, records
                    // with more than one package get per-package OptionsMulti entries, and each
                    // copies the template's type and count.
                    if (Functions.ChciNastavitMnozstviMUPodlePoctuZasilek(TxtBbApiName.Text, record.ShipperCode))
                    {
                      int SpravnyPocet = 0;
                      if (!string.IsNullOrEmpty(TxtPackagesCountCode.Text))
                      {
                        SpravnyPocet = record.GetPackageCountFromItems(TxtPackagesCountCode.Text);
                        if (SpravnyPocet > 0)
                        {
                          CholeraMu.PiecesCount = SpravnyPocet;                          
                        }
                      }
                      // Example: items give 0 and AmountOfDefaultMu is 4, so PiecesCount becomes
                      // 4. Items giving 2 set 2 whatever AmountOfDefaultMu is. When both are 0,
                      // the template count stays.
                      if (SpravnyPocet == 0 && record.AmountOfDefaultMu > 0)
                      {
                        CholeraMu.PiecesCount = record.AmountOfDefaultMu;
                      }
                    }
                    else
                    {
                      if (record.PackagesCount > 1)
                      {
                        record.CreateOptionsMultiBasedOnRecordCount();
                        foreach (var OptionsMulti in record.OptionsMulti)
                        {
                          OptionsMulti.Mu.MuType = CholeraMu.MuType;
                          OptionsMulti.Mu.PiecesCount = CholeraMu.PiecesCount;
                        }
                      }
                    }
                    // The main option's Mu is updated in both branches. Weight and volume for the
                    // default Mu are then recomputed from the record's current options.
                    record.Options.Mu.MuType = CholeraMu.MuType;
                    record.Options.Mu.PiecesCount = CholeraMu.PiecesCount;

                    record.SetWeightForDefaultMU(record.Options.Weight);
                    record.SetVolumeForDefaultMU(record.Options.Volume);
                  }
                }
              }

              // Repaints the grid so the changed button states and the branch cell show at once.
              dataGridTable.Invalidate();
            }

            break;
          }

        case "order_check":
          {
            // A null cell value counts as unchecked. The database is updated only when the
            // record's Checked flag actually changes, so repeated events with the same value write
            // nothing.
            DataGridViewCheckBoxCell CellCheckBox = (DataGridViewCheckBoxCell)dg[e.ColumnIndex, e.RowIndex];

            var CelkyRadek = ListOfRecords[GetIdOfClickedRow(e.RowIndex)];
            var StareChecked = CelkyRadek.Checked;

            // Zaskrtnuti CheckBox aktualizuje DB.
            if (CellCheckBox.Value != null && (bool)CellCheckBox.Value)
            {
              CelkyRadek.Checked = true;
            }
            else
            {
              CelkyRadek.Checked = false;
            }

            if (StareChecked != CelkyRadek.Checked)
            {
              if (ChkNetworkSecurity.Checked)
              {
                DbObj.UpdateChecked(CelkyRadek, CelkyRadek.Checked);

              }
              else
              {
                //Aktualizuje zaskrtnuti v DB pro konkretni zaznam
                DbObj.UpdateChecked(CelkyRadek, CelkyRadek.Checked);
              }
            }

            break;
          }
      }
    }

    /// <summary>
    /// Returns early for a negative row index, an empty carrier name, an unknown record, or a
    /// carrier code equal to the one already in the row. That last check stops repeated value
    /// events from reloading services needlessly.
    /// </summary>
    private void ZmenDopravceVRadku(int RowIndex)
    {
      if (RowIndex < 0)
      {
        return;
      }

      // The "as string" cast yields null for a non-string value, which is then treated as no
      // carrier selected.
      var shipperName = dataGridTable["shipper_name", RowIndex].Value as string;
      string id = GetIdOfClickedRow(RowIndex);
      if (string.IsNullOrEmpty(shipperName) || string.IsNullOrEmpty(id) || !ListOfRecords.TryGetValue(id, out var record) || record == null)
      {
        return;
      }

      string newShipperCode = Balikobot.KodDopravcePodleJmena(shipperName);

      var shipperCodeCell = dataGridTable["shipper_id", RowIndex];
      if (newShipperCode == (shipperCodeCell.Value?.ToString() ?? ""))
      {
        return;
      }

      shipperCodeCell.Value = newShipperCode;

      // The branch cell is emptied before services reload, because branches of the previous
      // carrier do not apply to the new one.
      var branchCell = (DataGridViewComboBoxCell)dataGridTable["branch_id", RowIndex];
      branchCell.DataSource = null;
      branchCell.Items.Clear();
      branchCell.Value = null;

      // The record's saved service is preselected only when switching back to the record's own
      // carrier; any other carrier starts with no service chosen.
      bool isOriginalShipper = newShipperCode == (record.ShipperCode ?? "");
      Functions.NaplnComboboxSluzeb(record, RowIndex, newShipperCode, isOriginalShipper ? record.ShipperService : "");
      UpdateButtons(record, RowIndex);
      dataGridTable.InvalidateRow(RowIndex);
    }

    private string GetIndividiIdOfClickedRow(int RowIndex)
    {
      // Casts the hidden key to string; a null value returns null, but a non-string value throws
      // InvalidCastException.
      return (string)dgvIndividiTable["order_id", RowIndex].Value;
    }

    public string GetIdOfClickedRow(int RowIndex)
    {
      return (string)dataGridTable["order_id", RowIndex].Value;
    }

    /// <summary>
    /// Returns the index of the first row whose cell in ColName equals id (ordinal,
    /// case-sensitive), or -1 when the column is missing or no row matches. Each row's cell in that
    /// column is expected to hold a value, since ToString is called on it.
    /// </summary>
    public int FindRowIndexInGridById(DataGridView dgv, string ColName, string id)
    {
      int VysledekIndex = -1;
      if (dgv.Columns.Contains(ColName))
      {
        var TmpRow = dgv.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[ColName].Value.ToString().Equals(id)).FirstOrDefault();
        if (TmpRow != null && TmpRow.Index >= 0)
        {
          VysledekIndex = TmpRow.Index;
        }
      }

      return VysledekIndex;
    }

    /// <summary>
    /// Carrier code and name are copied only when the code in the row differs, so an unchanged
    /// carrier keeps the record's existing ShipperName. The service name is taken from
    /// EditedFormattedValue, i.e. the text shown in the combo box, while the service and branch ids
    /// come from the cell values.
    /// </summary>
    public void FillParametersOfClickedRecord(Record record, int RowIndex)
    {
      string NoveSpravceKod = dataGridTable["shipper_id", RowIndex].Value?.ToString() ?? "";
      if (NoveSpravceKod != (record.ShipperCode ?? ""))
      {
        record.ShipperCode = NoveSpravceKod;
        record.ShipperName = dataGridTable["shipper_name", RowIndex].Value?.ToString();
      }

      record.ShipperService = ((DataGridViewComboBoxCell)dataGridTable["service_id", RowIndex]).Value?.ToString();
      record.ShipperServiceName = ((DataGridViewComboBoxCell)dataGridTable["service_id", RowIndex]).EditedFormattedValue?.ToString();
      record.BranchId = ((DataGridViewComboBoxCell)dataGridTable["branch_id", RowIndex]).Value?.ToString();
    }

    /// <summary>
    /// Clears the cell first so an earlier message never remains. A non-empty Error shows "Pozor!"
    /// when IsProblem is true and "Chyba!" otherwise, with the full text as tooltip. Example:
    /// ("timeout", true) shows "Pozor!" with tooltip "timeout"; an empty or null Error leaves both
    /// blank.
    /// </summary>
    public void FillErrorMessage(int RowIndex, string Error, bool IsProblem = false)
    {
      var cell = dataGridTable["errors", RowIndex];
      cell.Value = cell.ToolTipText = "";
      if (!string.IsNullOrEmpty(Error))
      {
        if (IsProblem)
        {
          cell.Value = "Pozor!";
        }
        else
        {
          cell.Value = "Chyba!";
        }
        cell.ToolTipText = Error;
      }
      else
      {
        cell.Value = cell.ToolTipText = "";
      }
    }
  }
}
