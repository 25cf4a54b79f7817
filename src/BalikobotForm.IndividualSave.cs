/*
 * Event handlers for a Windows Forms window that talks to the FlexiBee accounting service and to a
 * local database of standalone ("individual") shipments. The filter button reads the connection
 * settings from the main form and fetches named filters and issued-document types for the chosen
 * company. It caches them in both the settings object and the FlexiBee object, refills the
 * comboboxes while keeping earlier selections, and then PUTs a label group with its labels. The
 * save handler checks the required address fields and opens the individual database, optionally
 * checks for concurrent edits, copies the form fields into a Record and saves it.
 * FillRecordInIndividiTable then writes that Record into a grid row. The remaining handlers keep
 * paired comboboxes in step and rebuild the service list when the shipper changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TalneZo
{
	public partial class BalikobotForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Because this is an async void handler, its outer try is the only place that catches
        /// failures from the code before and after the awaits. Inner try blocks turn FlexiBee
        /// failures into text, so one failed step does not stop the next.
        /// </summary>
        private async void BtnFBGetFilters_Click(object sender, EventArgs e)
        {
            // Both strings collect text across the whole handler. At the end, any error text wins:
            // a run where filters loaded but labels failed shows only the errors.
            var messages = "";
            var errors = "";

            try
            {
                string FBServer = Program.frm1.txtFBServer.Text;
                string FBUser = Program.frm1.txtFBUser.Text;
                string FBPass = Program.frm1.txtFBPass.Text;

                // Connection values are taken from the main form's text boxes on every click, so
                // edits made there apply without reopening this window.
                FlexiBeeObj.SetFlexiBeeParams(FBServer, FBUser, FBPass, "", true);
                // When nothing is selected, SelectedValue is null and null is passed on; the
                // company is then read back from FlexiBeeObj below.
                FlexiBeeObj.SetFlexiBeeCompanyDbName(cmbFBUcetniJednotky.SelectedValue?.ToString(), false);

                // The company is read from FlexiBeeObj rather than from the combobox. An empty
                // result sends control to the "no company selected" error.
                var selectedCompany = FlexiBeeObj.GetFlexiBeeCompanyDbName();
                // The current selections are captured before the comboboxes are cleared, so they
                // can be restored after the lists are refilled.
                var SelectedFilterForOrders = CmbFlexiBeeFiltersOrders.SelectedValue?.ToString();
                var SelectedFilterForInvoices = CmbFlexiBeeFiltersInvoices.SelectedValue?.ToString();
                var SelectedFilterForVydejky = CmbFlexiBeeFiltersVydejky.SelectedValue?.ToString();
                var SelectedFilterForIssuedInvoicesTypes = CmbFlexiBeeIssuedInvoicesTypes.SelectedValue?.ToString();

                if (!string.IsNullOrEmpty(selectedCompany))
                {
                    // The HourGlass is disposed when the using block ends, even on an exception,
                    // and its scope covers both the filter fetch and the label creation.
                    using (HourGlass HG = new HourGlass())
                    {
                        try
                        {
                            // The tuple holds the order, invoice and vydejky filter lists, in that
                            // order.
                            var r = await FlexiBeeObj.GetListOfNamedFilters(selectedCompany);
                            var FiltersForOrders = r.Item1;
                            var FiltersForInvoices = r.Item2;
                            var FiltersForVydejky = r.Item3;

                            // A second request fetches the issued-invoice types. If it fails, the
                            // four dictionaries below are not updated and all the cached lists
                            // keep their old entries for this company.
                            var FiltersForIssuedInvoicesTypes = await FlexiBeeObj.GetListOfIssuedInvoicesTypes(selectedCompany);

                            // Each chained assignment stores the same value in the settings
                            // dictionary and in FlexiBeeObj's dictionary under the company key,
                            // replacing any entry fetched earlier for that company.
                            SetObj.FlexiBee.FlexiBeeOrdersFiltersDict[selectedCompany] = FlexiBeeObj.FlexiBeeOrdersFiltersDict[selectedCompany] = FiltersForOrders;
                            SetObj.FlexiBee.FlexiBeeInvoicesFiltersDict[selectedCompany] = FlexiBeeObj.FlexiBeeInvoicesFiltersDict[selectedCompany] = FiltersForInvoices;
                            SetObj.FlexiBee.FlexiBeeVydejkyFiltersDict[selectedCompany] = FlexiBeeObj.FlexiBeeVydejkyFiltersDict[selectedCompany] = FiltersForVydejky;
                            SetObj.FlexiBee.FlexiBeeIssuedInvoicesTypesDict[selectedCompany] = FlexiBeeObj.FlexiBeeIssuedInvoicesTypesDict[selectedCompany] = FiltersForIssuedInvoicesTypes;

                            // Plnění filtru pro zakázky
                            Functions.ClearCombobox(CmbFlexiBeeFiltersOrders);
                            // The grid combobox is filled from the same dictionary but gets no
                            // restored selection. CmbFlexiBeeFiltersOrders_SelectedIndexChanged
                            // copies the main combobox's value into it when that selection
                            // changes.
                            Functions.ClearCombobox(CmbFlexiBeeFiltersOrdersGrid);

                            Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersOrdersGrid, FlexiBeeObj.FlexiBeeOrdersFiltersDict, selectedCompany);
                            Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersOrders, FlexiBeeObj.FlexiBeeOrdersFiltersDict, selectedCompany);
                            // The restored value is the one captured before clearing. Passing it
                            // again lets a reload keep the user's choice when that filter still
                            // exists.
                            Functions.SetValueInCombobox(CmbFlexiBeeFiltersOrders, SelectedFilterForOrders, true);

                            // Plnění filtru pro faktury
                            Functions.ClearCombobox(CmbFlexiBeeFiltersInvoices);
                            // Invoices follow the same clear, fill twice, restore sequence as
                            // orders, with CmbFlexiBeeFiltersInvoices_SelectedIndexChanged
                            // mirroring into the grid copy.
                            Functions.ClearCombobox(CmbFlexiBeeFiltersInvoicesGrid);

                            Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersInvoicesGrid, FlexiBeeObj.FlexiBeeInvoicesFiltersDict, selectedCompany);
                            Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersInvoices, FlexiBeeObj.FlexiBeeInvoicesFiltersDict, selectedCompany);
                            Functions.SetValueInCombobox(CmbFlexiBeeFiltersInvoices, SelectedFilterForInvoices, true);

                            // Plnění filtru pro výdejky
                            Functions.ClearCombobox(CmbFlexiBeeFiltersVydejky);
                            // Vydejky use the same sequence. No handler for this pair appears
                            // here, so the grid copy is only filled, not mirrored.
                            Functions.ClearCombobox(CmbFlexiBeeFiltersVydejkyGrid);

                            Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersVydejkyGrid, FlexiBeeObj.FlexiBeeVydejkyFiltersDict, selectedCompany);
                            Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersVydejky, FlexiBeeObj.FlexiBeeVydejkyFiltersDict, selectedCompany);
                            Functions.SetValueInCombobox(CmbFlexiBeeFiltersVydejky, SelectedFilterForVydejky, true);


                            // Plnění filtru pro typy vystavených dok.
                            Functions.ClearCombobox(CmbFlexiBeeIssuedInvoicesTypes);

                            // Issued-invoice types have their own fill routine and no grid copy.
                            Functions.FillComboboxFromFlexiBeeIssuedInvoicesTypes(CmbFlexiBeeIssuedInvoicesTypes, FlexiBeeObj.FlexiBeeIssuedInvoicesTypesDict, selectedCompany);
                            Functions.SetValueInCombobox(CmbFlexiBeeIssuedInvoicesTypes, SelectedFilterForIssuedInvoicesTypes, true);

                            messages += "Podařilo se načíst filtry. ";
                        }
                        catch (Exception ex)
                        {
                            // The error is recorded and execution continues, so the label group is
                            // still sent even when the filters could not be read.
                            errors += "Komunikace s FlexiBee se nezdařila. " + ex.Message;
                        }

                        // The request body has two top-level keys: "skupina-stitku" holds one
                        // group object, and "stitek" holds the list of labels.
                        Dictionary<string, object> data = new Dictionary<string, object>();

                        // The group's code is the same one every label refers to through
                        // skupVybKlic, so the labels are attached to this group.
                        var group = new Dictionary<string, string>()
                        {
                            { "id", "code:TALRALIO_STITKY" },
                            { "kod", "TALRALIO_STITKY" },
                            { "nazev", "Štítky pro Balíkobot" },
                            { "pouzeJeden", "true" }
                        };

                        data["skupina-stitku"] = group;

                        var list = new List<Dictionary<string, string>>();

                        // One label is built per entry. The key becomes the code and the
                        // "code:"-prefixed id, and the value becomes the name. For example, a key
                        // K with value V gives id "code:K", kod "K", nazev "V".
                        foreach (var item in FlexiBee.ArrOfTalralioLabels)
                        {
                            var label = new Dictionary<string, string>()
                            {
                                { "id", "code:" + item.Key },
                                { "kod", item.Key },
                                { "nazev", item.Value },
                                { "skupVybKlic", "code:TALRALIO_STITKY" },
                                { "vsbObp", "true" },
                                { "vsbFav", "true" },
                            };

                            list.Add(label);
                        }

                        // The second label set is appended only when the V2 checkbox is ticked.
                        // The list is not deduplicated, so a key present in both sets appears
                        // twice.
                        if (ChkFlexibeeUseStitkyTrackstatusV2.Checked)
                        {
                            foreach (var item in FlexiBee.ArrOfTalralioLabelsV2)
                            {
                                var label = new Dictionary<string, string>()
                                {
                                    { "id", "code:" + item.Key },
                                    { "kod", item.Key },
                                    { "nazev", item.Value },
                                    { "skupVybKlic", "code:TALRALIO_STITKY" },
                                    { "vsbObp", "true" },
                                    { "vsbFav", "true" },
                                };

                                list.Add(label);
                            }
                        }

                        data["stitek"] = list;

                        try
                        {
                            // PreparePostData turns the dictionary into a JObject. The body is
                            // then sent with HTTP PUT to the URL built for the selected company
                            // and the "skupina-stitku" evidence.
                            Newtonsoft.Json.Linq.JObject JD = FlexiBeeObj.PreparePostData(data);

                            await FlexiBeeObj.MakeSaveRequest(FlexiBeeObj.PrepareUrlWithParameters(selectedCompany, "skupina-stitku"), JD, RestSharp.Method.Put, false);
                            messages += "Podařilo se vytvořit štítky. ";

                            // The V2 flag on FlexiBeeObj records the outcome only while the V2
                            // checkbox is ticked: true after a successful request, false after a
                            // failure. When the box is unticked, the flag keeps its earlier value.
                            if (ChkFlexibeeUseStitkyTrackstatusV2.Checked)
                            {
                                FlexiBeeObj.StitkyTrackstatusV2Created = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            errors += "Vytvoření štítků se nezdařilo. " + ex.Message;

                            if (ChkFlexibeeUseStitkyTrackstatusV2.Checked)
                            {
                                FlexiBeeObj.StitkyTrackstatusV2Created = false;
                            }
                        }
                    }
                }
                else
                {
                    errors += "Není vybraná žádná firma. ";
                }

                // Only one message box is shown. Errors take precedence, and the success text
                // appears only when nothing failed.
                if (!string.IsNullOrEmpty(errors))
                {
                    System.Windows.Forms.MessageBox.Show(errors, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                else if (!string.IsNullOrEmpty(messages))
                {
                    System.Windows.Forms.MessageBox.Show(messages, "OK", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // An unexpected exception clears the connection parameters set at the start, so a
                // later action cannot reuse a half-configured FlexiBee object.
                FlexiBeeObj.ClearParams();
                Functions.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Recomputing the date interval is left to SetFlexiBeeDatesInterval, which runs on every
        /// selection change.
        /// </summary>
        private void CmbFlexiBeeDatesInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFlexiBeeDatesInterval();
        }

        /// <summary>
        /// SetValueInCombobox CmbFlexiBeeFiltersOrdersGrid
        /// </summary>
        private void CmbFlexiBeeFiltersOrders_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while the combobox is being cleared or rebound. Without this
            // check, ToString would throw during a refill.
            if (CmbFlexiBeeFiltersOrders.SelectedValue != null)
            {
                Functions.SetValueInCombobox(CmbFlexiBeeFiltersOrdersGrid, CmbFlexiBeeFiltersOrders.SelectedValue.ToString(), true);
            }
        }

        /// <summary>
        /// SetValueInCombobox CmbFlexiBeeFiltersInvoicesGrid
        /// </summary>
        private void CmbFlexiBeeFiltersInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same null guard as for orders. It keeps the invoices grid combobox on the value
            // chosen here.
            if (CmbFlexiBeeFiltersInvoices.SelectedValue != null)
            {
                Functions.SetValueInCombobox(CmbFlexiBeeFiltersInvoicesGrid, CmbFlexiBeeFiltersInvoices.SelectedValue.ToString(), true);
            }
        }

        private void ChkExpeditionPohodaUseSerialNumbers_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes the handler is wired only to a CheckBox.
            var chk = (System.Windows.Forms.CheckBox)sender;

            if (chk.Checked == true)
            {
                // The two dependent options are available only while serial numbers are in use.
                ChkExpeditionPohodaReadSerialNumbersFromPohoda.Enabled = ChkExpeditionPohodaWriteSerialNumbersBack.Enabled = true;
            }
            else
            {
                // Turning serial numbers off also unticks both dependent options, so neither stays
                // active while hidden behind a disabled control.
                ChkExpeditionPohodaReadSerialNumbersFromPohoda.Enabled = ChkExpeditionPohodaWriteSerialNumbersBack.Enabled = false;
                ChkExpeditionPohodaReadSerialNumbersFromPohoda.Checked = ChkExpeditionPohodaWriteSerialNumbersBack.Checked = false;
            }
        }

        private void CmbMiscLoadRecordFromDefaultAgenda_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The two agenda comboboxes mirror each other's index. The Items.Count check avoids
            // setting an index on an empty list, which would throw.
            if (CmbMiscLoadRecordFromDefaultAgenda2.Items.Count > 0)
            {
                CmbMiscLoadRecordFromDefaultAgenda2.SelectedIndex = CmbMiscLoadRecordFromDefaultAgenda.SelectedIndex;
            }
        }

        private void CmbMiscLoadRecordFromDefaultAgenda2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only this combobox clears the data grid. A change made in the first combobox reaches
            // this handler through the mirrored index when that index actually changes.
            ClearDataGrid(true);

            if (CmbMiscLoadRecordFromDefaultAgenda.Items.Count > 0)
            {
                CmbMiscLoadRecordFromDefaultAgenda.SelectedIndex = CmbMiscLoadRecordFromDefaultAgenda2.SelectedIndex;
            }
        }

        private void BtnSelectDirForPDFInvoices_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current directory when one is set. Cancelling leaves the
            // text box unchanged.
            if (!string.IsNullOrEmpty(TxtDirForPDFInvoices.Text))
            {
                folderBrowserDialog1.SelectedPath = TxtDirForPDFInvoices.Text;
            }

            if (System.Windows.Forms.DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                TxtDirForPDFInvoices.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void BtnSelectIndividualDbDir_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(SetObj.IndividualDbDir))
            {
                folderBrowserDialog1.SelectedPath = SetObj.IndividualDbDir;
            }

            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The settings and the text box are updated before the database is reopened. If
                // creation fails, the new directory stays stored and the error is only shown.
                SetObj.IndividualDbDir = TxtInvividualDbDir.Text = folderBrowserDialog1.SelectedPath;

                // The open individual database is closed before a new one is created in the chosen
                // directory, so the old file is no longer in use.
                DbObj.CloseIndividualDb();

                try
                {
                    DbObj.CreateIndividualDb(LblIndividualDbName.Text, SetObj.IndividualDbDir);
                }
                catch (Exception ex)
                {
                    Functions.ShowExceptionMessage(ex);
                }
            }
        }

        /// <summary>
        /// Writes one Record into an existing grid row by column name. The record first goes
        /// through Functions.NormalizujZasilkovnuDoNovehoModelu, so the row shows the record as
        /// that call leaves it.
        /// </summary>
        private void FillRecordInIndividiTable(Record record, int RowIndex)
        {
            Functions.NormalizujZasilkovnuDoNovehoModelu(record);

            dgvIndividiTable["order_id", RowIndex].Value = record.StringId;
            dgvIndividiTable["issue_date", RowIndex].Value = record.IssueDate.ToShortDateString();
            dgvIndividiTable["order_nr", RowIndex].Value = record.PohodaNumber;
            dgvIndividiTable["var_symb", RowIndex].Value = record.VarSymb;
            dgvIndividiTable["order_check", RowIndex].Value = record.Checked;
            dgvIndividiTable["text", RowIndex].Value = record.Text;
            dgvIndividiTable["company", RowIndex].Value = record.AddressFirm;
            dgvIndividiTable["name", RowIndex].Value = record.AddressName;
            // The address is built as "street, zip city". For example, street "Main 1", zip
            // "11000", city "Town" gives "Main 1, 11000 Town". Empty parts still leave the
            // separators.
            dgvIndividiTable["address", RowIndex].Value = record.AddressStreet + ", " + record.AddressZip + " " + record.AddressCity;
            dgvIndividiTable["phone", RowIndex].Value = record.AddressPhone;
            dgvIndividiTable["mail", RowIndex].Value = record.AddressEmail;
            // The COD amount is formatted together with the currency returned by ConvertCurrency
            // for the record's currency text.
            dgvIndividiTable["cod_price", RowIndex].Value = Functions.FormatCodPrice(record.CodPrice, Functions.ConvertCurrency(record.Currency));
            dgvIndividiTable["shipper_name", RowIndex].Value = record.ShipperName;
            dgvIndividiTable["service_id", RowIndex].Value = record.ShipperServiceName;


            // Creation, carrier ids and passwords are shown only for records that have packages.
            // Otherwise the date columns read "Ne" and the other cells are blanked.
            if (record.HasPackages())
            {
                dgvIndividiTable["created", RowIndex].Value = record.DateCreated.ToShortDateString();
                dgvIndividiTable["user_created", RowIndex].Value = record.UserCreated;
                dgvIndividiTable["packages", RowIndex].Value = record.GetCarrierIds();
                dgvIndividiTable["consign_password", RowIndex].Value = record.GetConsignPasswords();

                if (record.IsSvezeno())
                {
                    // The transport date prefers Svoz.date and falls back to Svoz.date_internal.
                    // If neither is later than DateTime.MinValue, the transport cell is not
                    // written at all.
                    if (record.Svoz.date > DateTime.MinValue)
                    {
                        dgvIndividiTable["transport", RowIndex].Value = record.Svoz.date.ToShortDateString();
                    }
                    else if (record.Svoz.date_internal > DateTime.MinValue)
                    {
                        dgvIndividiTable["transport", RowIndex].Value = record.Svoz.date_internal.ToShortDateString();
                    }

                    dgvIndividiTable["status", RowIndex].Value = record.TextStatus;

                    // The delivered column shows the delivery date, or "Ne" when the package is
                    // not marked delivered.
                    if (record.PackageDelivered)
                    {
                        dgvIndividiTable["delivered", RowIndex].Value = record.DateDelivered.ToShortDateString();
                    }
                    else
                    {
                        dgvIndividiTable["delivered", RowIndex].Value = "Ne";
                    }
                }
                else
                {
                    // Packages exist but have not been collected, so transport and delivered both
                    // read "Ne" and the status is empty.
                    dgvIndividiTable["transport", RowIndex].Value = dgvIndividiTable["delivered", RowIndex].Value = "Ne";
                    dgvIndividiTable["status", RowIndex].Value = "";
                }
            }
            else
            {
                dgvIndividiTable["created", RowIndex].Value = dgvIndividiTable["transport", RowIndex].Value = dgvIndividiTable["delivered", RowIndex].Value = "Ne";
                dgvIndividiTable["packages", RowIndex].Value = dgvIndividiTable["status", RowIndex].Value = dgvIndividiTable["user_created", RowIndex].Value = "";
                dgvIndividiTable["consign_password", RowIndex].Value = "";
            }

            //Přiřazuji název pobočky
            if (!string.IsNullOrEmpty(record.ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(record.ShipperCode) && !string.IsNullOrEmpty(record.ShipperService))
            {
                // A branch name is shown only when every step resolves. The shipper code must be
                // in SHIPPERS_AVAILABLE and a service must be set. The shipper data must be loaded
                // with branches for that service, and a branch id must be set. If any step fails,
                // the branch_id cell is left untouched.
                if (BBotObj.AllShippersData.ContainsKey(record.ShipperCode) && BBotObj.AllShippersData[record.ShipperCode] != null)
                {
                    Shipper shipper = BBotObj.AllShippersData[record.ShipperCode];

                    if (!string.IsNullOrEmpty(record.BranchId))
                    {
                        if (shipper.branches != null && shipper.branches.ContainsKey(record.ShipperService))
                        {
                            List<Dictionary<string, string>> branches_list = shipper.branches[record.ShipperService];

                            if (branches_list != null)
                            {
                                // The branch is matched when any of its values equals BranchId,
                                // not only an id field, and the first match in list order is used.
                                var branch_obj = branches_list.FirstOrDefault(x => x.ContainsValue(record.BranchId));

                                if (branch_obj != null && branch_obj.ContainsKey("name"))
                                {
                                    dgvIndividiTable["branch_id", RowIndex].Value = branch_obj["name"];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A record counts as valid when street, city and ZIP are non-empty. Whitespace-only text
        /// passes this check.
        /// </summary>
        private bool IsIndividiRecordValid()
        {
            if (string.IsNullOrEmpty(TxtIndividiAddressStreet.Text) || string.IsNullOrEmpty(TxtIndividiAddressCity.Text)
                    || string.IsNullOrEmpty(TxtIndividiAddressZIP.Text))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save order: require a database directory, validate the fields, open the database, check
        /// for concurrent changes on an existing record, copy the form into the record, save, then
        /// refresh the grid and the cache.
        /// </summary>
        private void IndividiSaveHandler(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(SetObj.IndividualDbDir))
            {
                if (IsIndividiRecordValid())
                {
                    try
                    {
                        // CreateIndividualDb is called on every save, so saving works even if the
                        // database was closed after the directory was chosen.
                        DbObj.CreateIndividualDb(LblIndividualDbName.Text, SetObj.IndividualDbDir);

                        Record record = null;

                        if (ActualIndividiRecord != null)
                        {
                            record = ActualIndividiRecord;

                            // The concurrency check must run against the individual database. The
                            // active database is switched for the check and restored in the
                            // finally block, which covers the early return and any exception.
                            var originalActualDatabase = DbObj.ActualDatabase;

                            DbObj.ActualDatabase = Db.DbType.Individual;

                            try
                            {
                                // The change check runs only with network security ticked. If
                                // another user changed the record, their name and change time are
                                // shown and the save is abandoned without writing anything.
                                if (ChkNetworkSecurity.Checked == true && record.CheckIfRecordWasChangedInDatabase(out long dateLastChange, out string whoLastChange))
                                {
                                    DbObj.ActualDatabase = originalActualDatabase;
                                    System.Windows.Forms.MessageBox.Show(Functions.GetMessageIfRecordHasChanged(whoLastChange, dateLastChange), "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            finally
                            {
                                DbObj.ActualDatabase = originalActualDatabase;
                            }

                            DbObj.ActualDatabase = originalActualDatabase;
                        }
                        else
                        {
                            record = new Record();
                        }

                        if (record != null)
                        {
                            // Every editable field is overwritten from the form, so an existing
                            // record takes the form's current values in full.
                            record.IssueDate = TxtIndividiDate.Value;
                            record.PohodaNumber = TxtIndividiNumber.Text;
                            record.VarSymb = TxtIndividiVS.Text;
                            record.ShipperCode = CmbIndividiShipper.SelectedValue?.ToString();
                            record.ShipperService = CmbIndividiShipperService.SelectedValue?.ToString();
                            record.ShipperName = CmbIndividiShipper.Text;
                            record.ShipperServiceName = CmbIndividiShipperService.Text;
                            record.BranchId = HledaniPobockyIndividi.Vybrana();
                            record.Currency = TxtIndividiCurrencies.Text;
                            record.Text = TxtIndividiText.Text;

                            record.AddressFirm = TxtIndividiAddressFirm.Text;
                            record.AddressName = TxtIndividiAddressName.Text;
                            record.AddressStreet = TxtIndividiAddressStreet.Text;
                            record.AddressCity = TxtIndividiAddressCity.Text;
                            record.AddressZip = TxtIndividiAddressZIP.Text;
                            record.AddressCountry = TxtIndividiAddressCountry.Text;
                            record.AddressPhone = TxtIndividiAddressPhone.Text;
                            record.AddressEmail = TxtIndividiAddressMail.Text;

                            // The parse uses the current culture. A valid number or blank text is
                            // stored, and blank stores 0. For example, "abc" fails both checks, so
                            // CodPrice keeps its earlier value on an edited record.
                            float codprice = 0;

                            if (float.TryParse(TxtIndividiCodPrice.Text, out codprice) || string.IsNullOrWhiteSpace(TxtIndividiCodPrice.Text))
                            {
                                record.CodPrice = codprice;
                            }

                            // The total price follows the same rule and is stored in
                            // record.Options.Price.
                            float totalprice = 0;

                            if (float.TryParse(TxtIndividiPrice.Text, out totalprice) || string.IsNullOrWhiteSpace(TxtIndividiPrice.Text))
                            {
                                record.Options.Price = totalprice;
                            }

                            // The network-security flag is passed on to the save. A false result
                            // becomes an exception and is reported by the catch below.
                            if (!DbObj.SaveIndividiRecord(record, ChkNetworkSecurity.Checked))
                            {
                                throw new Exception("Nepodařilo se uložit záznam do databáze.");
                            }
                            else
                            {
                                // After a successful save, an empty number is replaced by the
                                // record's StringId in both the record and the text box.
                                if (string.IsNullOrEmpty(record.PohodaNumber))
                                {
                                    record.PohodaNumber = TxtIndividiNumber.Text = record.StringId;
                                }

                                // The cache is keyed by StringId, so saving an existing record
                                // replaces its entry instead of adding a second one.
                                ListOfIndividiRecords[record.StringId] = record;

                                // An edited record refreshes the grid's current row, which is
                                // taken to be the row being edited. A new record gets a fresh row,
                                // the grid selection is cleared, and the form is reset through
                                // BtnIndividiNew_Click for the next entry.
                                if (ActualIndividiRecord != null)
                                {
                                    FillRecordInIndividiTable(record, dgvIndividiTable.CurrentRow.Index);
                                }
                                else
                                {
                                    var index = dgvIndividiTable.Rows.Add();
                                    FillRecordInIndividiTable(record, index);
                                    dgvIndividiTable.CurrentCell = null;
                                    BtnIndividiNew_Click(sender, e);
                                }

                                System.Windows.Forms.MessageBox.Show("Uloženo.", "OK", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // This catch covers failures from database creation, the change check and
                        // the save alike, and all of them are shown with the same prefix.
                        System.Windows.Forms.MessageBox.Show("Nastala chyba při ukládání samostatné zásilky." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Nelze uložit zásilku, protože nejsou vyplněná všechna povinná pole.", "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Nelze uložit zásilku, protože nemáte nastavený datový adresář pro samostatné zásilky.", "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        ///  Individual
        /// </summary>
        private void BtnIndividiSave_Click(object sender, EventArgs e)
        {
            IndividiSaveHandler(sender, e);
        }

        /// <summary>
        /// Rebuilds the service combobox for the selected shipper. Nothing changes when the shipper
        /// is unknown or has no services.
        /// </summary>
        private void CmbIndividiShipper_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbIndividiShipper.SelectedValue != null)
            {
                if (BBotObj.AllShippersData.ContainsKey(CmbIndividiShipper.SelectedValue.ToString()))
                {
                    Shipper shipper = BBotObj.AllShippersData[CmbIndividiShipper.SelectedValue.ToString()];

                    if (shipper.services != null && shipper.services.Count > 0)
                    {
                        using (HourGlass HG = new HourGlass())
                        {
                            Dictionary<string, string> services = new Dictionary<string, string>();

                            // An empty country is filled from the main form's country combobox, so
                            // the zasilkovna filter below has a country to compare against.
                            if (string.IsNullOrEmpty(TxtIndividiAddressCountry.Text))
                            {
                                if (!string.IsNullOrEmpty(Program.frm1.CmbCountries.SelectedItem?.ToString()))
                                {
                                    TxtIndividiAddressCountry.Text = Program.frm1.CmbCountries.SelectedItem?.ToString();
                                }
                            }

                            // For zasilkovna with a known country, a service is kept when its id
                            // and name are set and its name is not the dashed separator. It must
                            // also have no country, match the country case-insensitively, or be
                            // the service already stored on the edited record, so an existing
                            // choice stays selectable. Each entry is shown as "name (id)".
                            if (!string.IsNullOrEmpty(TxtIndividiAddressCountry.Text) && CmbIndividiShipper.SelectedValue.ToString() == "zasilkovna")
                            {
                                services = shipper.services
                                    .Where(service => 
                                        !string.IsNullOrEmpty(service["id"]) &&
                                        !string.IsNullOrEmpty(service["name"]) &&
                                        !service["name"].Equals("------------") &&
                                        (!service.ContainsKey("country") || string.IsNullOrEmpty(service["country"]) || service["country"].Equals(TxtIndividiAddressCountry.Text, StringComparison.OrdinalIgnoreCase) ||
                                        service["id"].Equals(ActualIndividiRecord?.ShipperService, StringComparison.OrdinalIgnoreCase))
                                        )
                                        .ToDictionary(service => service["id"], service => service["name"] + " (" + service["id"] + ")");
                            }
                            else
                            {
                                // Other shippers list every service with its name only. A
                                // duplicate id makes Add throw, just as ToDictionary does in the
                                // zasilkovna branch.
                                foreach (var service in shipper.services)
                                {
                                    services.Add(service["id"], service["name"]);
                                }
                            }

                            // When filtering leaves no services, the combobox keeps its previous
                            // list.
                            if (services.Count() > 0)
                            {
                                // DataSource is cleared first because Windows Forms does not allow
                                // Items to be modified while a data source is bound.
                                CmbIndividiShipperService.DataSource = null;
                                CmbIndividiShipperService.Items.Clear();
                                CmbIndividiShipperService.DisplayMember = "Value";
                                CmbIndividiShipperService.ValueMember = "Key";

                                if (CmbIndividiShipper.SelectedValue.ToString().Equals("zasilkovna"))
                                {
                                    // Zasilkovna services keep their source order. Other shippers
                                    // are sorted by display name.
                                    CmbIndividiShipperService.DataSource = new System.Windows.Forms.BindingSource(services, null);
                                }
                                else
                                {
                                    CmbIndividiShipperService.DataSource = new System.Windows.Forms.BindingSource(services.OrderBy(x => x.Value), null);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
