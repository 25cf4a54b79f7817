/*
 * Event handlers for the Retailys settings tab. The orders list and the invoices list each have
 * add, remove, set-default and test buttons. The first three pass their own group of controls to
 * shared Functions helpers. Both the filter test and the connection test reset the shared
 * RetailysObj from the server, user, password and token currently typed in before making any
 * request, so a test never runs with an earlier configuration.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        private void BtnRetailysFilterOrdersAdd_Click(object sender, EventArgs e)
        {
            // The name textbox, filter list, filters combo and default-filter textbox are passed
            // as one group; the invoice handlers repeat this pattern with their own four controls.
            Functions.AddItemToListbox(TxtRetailysOrderFilterNameToAdd, LstRetailysFilterListOrders, CmbOrdersFilters, TxtRetailysDefaultFilterOrders);
        }

        private void BtnRetailysFilterOrdersRemove_Click(object sender, EventArgs e)
        {
            Functions.RemoveItemFromListBox(LstRetailysFilterListOrders, CmbOrdersFilters, TxtRetailysDefaultFilterOrders);
        }

        private void BtnRetailysFilterOrdersSetDefault_Click(object sender, EventArgs e)
        {
            Functions.SetDefaultFilter(LstRetailysFilterListOrders, CmbOrdersFilters, TxtRetailysDefaultFilterOrders);
        }

        private void BtnRetailysFilterOrdersTest_Click(object sender, EventArgs e)
        {
            // The DbType alone decides whether orders or invoices are read; the filter name comes
            // from the list item selected when the test runs.
            RetailysFilterTest(LstRetailysFilterListOrders, Db.DbType.Orders);
        }

        private void BtnRetailysFilterInvoicesAdd_Click(object sender, EventArgs e)
        {
            Functions.AddItemToListbox(TxtRetailysInvoiceFilterNameToAdd, LstRetailysFilterListInvoices, CmbInvoicesFilters, TxtRetailysDefaultFilterInvoices);
        }

        private void BtnRetailysFilterInvoicesRemove_Click(object sender, EventArgs e)
        {
            Functions.RemoveItemFromListBox(LstRetailysFilterListInvoices, CmbInvoicesFilters, TxtRetailysDefaultFilterInvoices);
        }

        private void BtnRetailysFilterInvoicesSetDefault_Click(object sender, EventArgs e)
        {
            Functions.SetDefaultFilter(LstRetailysFilterListInvoices, CmbInvoicesFilters, TxtRetailysDefaultFilterInvoices);
        }

        private void BtnRetailysFilterInvoicesTest_Click(object sender, EventArgs e)
        {
            RetailysFilterTest(LstRetailysFilterListInvoices, Db.DbType.Invoices);
        }

        /// <summary>
        /// Loads the documents of the selected filter with the connection details currently typed in,
        /// as the Pohoda filter test does, and reports on the result.
        /// </summary>
        private async void RetailysFilterTest(ListBox lstFilters, Db.DbType dbType)
        {
            if (lstFilters.SelectedItem != null)
            {
                using (new HourGlass())
                {
                    try
                    {
                        // The old REST client is disposed before the new parameters are set, so
                        // the request cannot reuse a client built from earlier settings.
                        RetailysObj.DisposeRetailysRestClient();
                        // The selected filter name is stored here and read back as
                        // RetailysObj.FilterName in the next call, so this setter must run first.
                        RetailysObj.SetRetailysParams(TxtRetailysAPIServer.Text, TxtRetailysAPIUser.Text, TxtRetailysAPIPass.Text, TxtRetailysToken.Text, lstFilters.SelectedItem.ToString());
                        // When the status or company combo has nothing selected, ?. passes null
                        // for that argument instead of throwing.
                        var xdoc = await RetailysObj.GetDataByFilter(RetailysObj.FilterName, CmbRetailysStatuses.SelectedValue?.ToString(), CmbRetailysCompaniesForIc.SelectedValue?.ToString(),
                                                                     DateRetailysDateFrom.Value, DateRetailysDateTo.Value, dbType, "");
                        // The returned notes are discarded; with showMessages set to true, the
                        // outcome is reported only through message boxes.
                        TestIfFilterExists(xdoc, true);
                    }
                    catch (Exception ex)
                    {
                        // Because this method is async void, this catch is the only place its
                        // errors are reported; without it, a failed request would escape to the UI
                        // thread.
                        MessageBox.Show("Nastala chyba při ověřování filtru." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("Není vybraný žádný filtr", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void CmbRetailysDatesInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetRetailysDatesInterval();
        }

        private void CmbRetailysDefaultStatusInFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard skips the copy when the default-status combo has no selected value.
            if (CmbRetailysDefaultStatusInFilter.SelectedValue != null)
            {
                Functions.SetValueInCombobox(CmbRetailysStatuses, CmbRetailysDefaultStatusInFilter.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Tests the connection with the typed-in server and token: loads the companies registered under
        /// the IČ and the order statuses into their combos.
        /// </summary>
        private async void BtnRetailysTestConnection_Click(object sender, EventArgs e)
        {
            using (new HourGlass())
            {
                try
                {
                    RetailysObj.DisposeRetailysRestClient();
                    // No filter name is needed to test the connection, so an empty one is passed.
                    RetailysObj.SetRetailysParams(TxtRetailysAPIServer.Text, TxtRetailysAPIUser.Text, TxtRetailysAPIPass.Text, TxtRetailysToken.Text, "", true);
                    // The IČ is stored before the requests below, which read it back through
                    // GetRetailysIc.
                    RetailysObj.SetRetailysIc(TxtRetailysIC.Text, true);

                    // Companies are loaded before statuses, and both are awaited before any combo
                    // is touched.
                    RetailysObj.RetailysCompaniesDict = await RetailysObj.GetListOfCompanies(RetailysObj.GetRetailysIc());
                    RetailysObj.RetailysStatusesDict = await RetailysObj.GetListOfStatuses();

                    // The combos are cleared only after both requests succeed, so a failed
                    // connection leaves their earlier contents in place.
                    Functions.ClearCombobox(CmbRetailysCompaniesForIc);
                    Functions.ClearCombobox(CmbRetailysStatuses);
                    Functions.ClearCombobox(CmbRetailysDefaultStatusInFilter);
                    if (RetailysObj.RetailysCompaniesDict.Count() > 0)
                    {
                        Functions.FillComboboxFromDict(CmbRetailysCompaniesForIc, RetailysObj.RetailysCompaniesDict);
                        // After the combo is filled, the stored Retailys id is preselected in it.
                        Functions.SetValueInCombobox(CmbRetailysCompaniesForIc, RetailysObj.GetRetailysId(), true);
                    }
                    if (RetailysObj.RetailysStatusesDict.Count() > 0)
                    {
                        Functions.FillComboboxFromDict(CmbRetailysStatuses, RetailysObj.RetailysStatusesDict);
                        Functions.FillComboboxFromDict(CmbRetailysDefaultStatusInFilter, RetailysObj.RetailysStatusesDict);
                        Functions.SetValueInCombobox(CmbRetailysDefaultStatusInFilter, RetailysObj.DefaultStatusInFilter, true);
                    }

                    // The message depends only on the company count. For example, with 3 companies
                    // and 0 statuses it still reports success, with "3 firem a 0 stavů".
                    if (RetailysObj.RetailysCompaniesDict.Count() == 0)
                    {
                        MessageBox.Show("Spojení s Retailysem funguje, ale pro zadané IČ " + RetailysObj.GetRetailysIc() + " nebyla nalezena žádná firma.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Spojení s Retailysem funguje, bylo načteno " + RetailysObj.RetailysCompaniesDict.Count() + " firem a " + RetailysObj.RetailysStatusesDict.Count() + " stavů objednávek.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the setters and from both requests land here; the combos are
                    // not changed in that case.
                    MessageBox.Show("Spojení s Retailysem nefunguje. " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
