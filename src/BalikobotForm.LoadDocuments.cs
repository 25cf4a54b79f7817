/*
 * Loads invoices or orders from the data source named in SetObj.OtherSettings.ActualDataSource
 * into a local database and then reads the documents into it. Each method first checks that the
 * target directory is set. It then copies the form's field values into the connector object for
 * that source and takes an identifier and a year from that connector. It opens the database with
 * those through DbObj and finally awaits ProcessReadingData on DbObj.ActualDatabase. When the call
 * comes from a button and the API name passes one of two checks, a modal wait form is shown and
 * ReadingLongData is raised for the length of the read. Any exception ends as a message box rather
 * than reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RestSharp;
using Newtonsoft.Json;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// VolanoZTlacitka selects the wait-form path, and ListOfDoklady is handed unchanged to
        /// ProcessReadingData. Returns after a message, with nothing loaded, when no invoices
        /// directory is configured.
        /// </summary>
        private async Task LoadInvoices(bool VolanoZTlacitka, List<string> ListOfDoklady)
        {
            // This check runs before the HourGlass is created, so the early return leaves the
            // cursor untouched and opens no database.
            if (string.IsNullOrEmpty(SetObj.InvoicesDbDir))
            {
                MessageBox.Show("Nelze načíst faktury, protože nemáte nastavený datový adresář pro faktury. Nastavíte v menu Nastavení/Datové adresáře.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Disposing the HourGlass at the end of the using block covers every exit: normal
            // completion, an exception caught below, and an exception thrown from inside the
            // finally.
            using (new HourGlass())
            {
                try
                {
                    // If the source string matches no branch, both values stay empty and are still
                    // passed to CreateInvoicesDb.
                    string text = "";
                    string accountUnitYear = "";
                    // The comparison is ordinal and case-sensitive, so a stored source name must
                    // match these lowercase strings exactly.
                    if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                    {
                        // SelectedItem.ToString() throws when no filter is selected, and the catch
                        // at the end reports that as a load error.
                        PohodaObj.SetUserData(txtPohodaMserverUrl.Text, txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, CmbInvoicesFilters.SelectedItem.ToString());

                        // Both values are read after SetUserData, so they reflect the input just
                        // applied.
                        text = PohodaObj.AccountUnitIC;
                        accountUnitYear = PohodaObj.AccountUnitYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "retailys")
                    {
                        RetailysObj.SetRetailysParams(TxtRetailysAPIServer.Text, TxtRetailysAPIUser.Text, TxtRetailysAPIPass.Text, TxtRetailysToken.Text, CmbInvoicesFilters.SelectedItem.ToString(), save: true);

                        RetailysObj.SetRetailysIc(TxtRetailysIC.Text, save: true);

                        text = RetailysObj.GetRetailysIc();
                        accountUnitYear = RetailysObj.CompanyYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                    {
                        // SelectedValue?.ToString() passes null instead of throwing when nothing
                        // is selected, unlike the SelectedItem calls in other branches.
                        FlexiBeeObj.SetFlexiBeeParams(txtFBServer.Text, txtFBUser.Text, txtFBPass.Text, CmbFlexiBeeFiltersInvoicesGrid.SelectedValue?.ToString(), save: true);

                        FlexiBeeObj.SetFlexiBeeCompanyDbName(cmbFBUcetniJednotky.SelectedValue?.ToString(), save: true);

                        text = FlexiBeeObj.GetFlexiBeeCompanyDbName();
                        accountUnitYear = FlexiBeeObj.CompanyYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "moneys3")
                    {
                        MoneyS3Obj.SetMoneyS3Params(TxtMoneyS3Server.Text, TxtMoneyS3ClientId.Text, TxtMoneyS3ClientSecret.Text, "", ChkMoneyS3UseDatesInterval2.Checked, CmbMoneyS3UserFields.SelectedValue?.ToString(), save: true);

                        MoneyS3Obj.SetCompanyGuid(CmbMoneyS3UcetniJednotky.SelectedValue?.ToString(), save: true);

                        text = MoneyS3Obj.GetCompanyGuid();
                        accountUnitYear = MoneyS3Obj.CompanyYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "moneys4")
                    {
                        // Most of these arguments come from controls on Program.frm1 rather than
                        // this form, so those fields must already hold the wanted settings.
                        MoneyS4Obj.SetMoneyS4Params(TxtMoneyS4Server.Text, TxtMoneyS4ClientId.Text, TxtMoneyS4ClientSecret.Text, CmbMoneyS4GroupsInvoicesGrid.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4IDVydejniMistoParamName.Text, Program.frm1.TxtMoneyS4PocetBalikuParamName.Text, Program.frm1.TxtMoneyS4VahaParamName.Text, ChkMoneyS4UseDatesInterval2.Checked, Program.frm1.ChkMoneyS4ObjednavkyPouzitDatumVyrizeni2.Checked, Program.frm1.CmbMoneyS4OrdersStates2.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4FakturyExpediceParamName.Text, Program.frm1.ChkMoneyS4FakturyUseExpediceParam2.Checked, save: true);

                        // For this source, the server address is the identifier that selects the
                        // invoices database.
                        text = MoneyS4Obj.GetMoneyS4Server();
                        accountUnitYear = MoneyS4Obj.CompanyYear;
                    }

                    // This must run before the read, because ProcessReadingData is given
                    // DbObj.ActualDatabase, which this call sets up from the identifier, the year
                    // and the directory.
                    DbObj.CreateInvoicesDb(text, accountUnitYear, SetObj.InvoicesDbDir);

                    // The wait-form path needs both a button-triggered call and a true result from
                    // one of the two checks on the API name. Any other combination reads the data
                    // directly with no dialog.
                    if (VolanoZTlacitka && (Functions.IsLanriVia(TxtBbApiName.Text) || Functions.IsIxleTo(TxtBbApiName.Text)))
                    {
                        WaitForm waitForm = new WaitForm();

                        waitForm.SetText("Načítají se data, prosím čekejte...");

                        // Stays null in command-line runs, which is why it is awaited only inside
                        // the matching non-command-line branch of the finally.
                        Task<DialogResult> dialogTask = null;

                        try
                        {
                            // Set inside the try so that the finally resets it even when the read
                            // throws.
                            ReadingLongData = true;

                            if (!IsRunFromCommandLine)
                            {
                                // The dialog's task is not awaited here, so the read below runs
                                // while the wait form is displayed.
                                dialogTask = DialogExt.ShowDialogAsync(waitForm);
                            }

                            // Invoices always pass false as the third argument.
                            await ProcessReadingData(DbObj.ActualDatabase, ListOfDoklady, false);
                        }
                        finally
                        {
                            if (!IsRunFromCommandLine)
                            {
                                // Close comes before awaiting dialogTask, because that task was
                                // started by showing this same form.
                                waitForm?.Close();

                                waitForm?.Dispose();

                                await dialogTask;
                            }
                            else
                            {
                                // In command-line runs the form was never shown, so it only needs
                                // disposing.
                                waitForm?.Dispose();
                            }

                            ReadingLongData = false;
                        }
                    }
                    else
                    {
                        await ProcessReadingData(DbObj.ActualDatabase, ListOfDoklady, false);
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception's Message reaches the user. The method still completes
                    // normally, so callers cannot tell a failed load from a successful one.
                    MessageBox.Show("Nastala chyba při načítání faktur." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as LoadInvoices but targets the orders directory and database and
        /// supports more sources. CSVAutomat reaches ProcessReadingData only on the path without
        /// the wait form.
        /// </summary>
        internal async Task LoadOrders(bool VolanoZTlacitka, List<string> ListOfDoklady, bool CSVAutomat)
        {
            // Checked before the HourGlass, so a missing directory yields just a message and an
            // early return.
            if (string.IsNullOrEmpty(SetObj.OrdersDbDir))
            {
                MessageBox.Show("Nelze načíst objednávky, protože nemáte nastavený datový adresář pro objednávky. Nastavíte v menu Nastavení/Datové adresáře.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            using (new HourGlass())
            {
                try
                {
                    string text = "";
                    string accountUnitYear = "";
                    if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                    {
                        // Uses the orders filter combo instead of the invoices one, and it throws
                        // into the catch when nothing is selected.
                        PohodaObj.SetUserData(txtPohodaMserverUrl.Text, txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, CmbOrdersFilters.SelectedItem.ToString());

                        text = PohodaObj.AccountUnitIC;
                        accountUnitYear = PohodaObj.AccountUnitYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "retailys")
                    {
                        RetailysObj.SetRetailysParams(TxtRetailysAPIServer.Text, TxtRetailysAPIUser.Text, TxtRetailysAPIPass.Text, TxtRetailysToken.Text, CmbOrdersFilters.SelectedItem.ToString(), save: true);

                        RetailysObj.SetRetailysIc(TxtRetailysIC.Text, save: true);

                        text = RetailysObj.GetRetailysIc();
                        accountUnitYear = RetailysObj.CompanyYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                    {
                        // Same connector call as for invoices, except the filter comes from the
                        // orders grid combo.
                        FlexiBeeObj.SetFlexiBeeParams(txtFBServer.Text, txtFBUser.Text, txtFBPass.Text, CmbFlexiBeeFiltersOrdersGrid.SelectedValue?.ToString(), save: true);

                        FlexiBeeObj.SetFlexiBeeCompanyDbName(cmbFBUcetniJednotky.SelectedValue?.ToString(), save: true);

                        text = FlexiBeeObj.GetFlexiBeeCompanyDbName();
                        accountUnitYear = FlexiBeeObj.CompanyYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "shoptet")
                    {
                        // Unlike most connector calls here, this one passes no save argument. The
                        // identifier is the e-shop name and the year is the e-shop year.
                        ShoptetObj.SetShoptetEshopName(TxtShoptetExportUrl.Text, ChkShoptetUseDatesInterval2.Checked, CmbShoptetOrdersListUpdateInterval.SelectedValue?.ToString(), TxtShoptetCisRadaPrefix.Text);

                        text = ShoptetObj.EshopName;
                        accountUnitYear = ShoptetObj.EshopYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "weby24")
                    {
                        // For this source, the server address doubles as the database identifier.
                        Weby24Obj.SetWeby24Params(TxtWeby24Server.Text, TxtWeby24User.Text, TxtWeby24Pass.Text, TxtWeby24CustomerKey.Text, TxtWeby24CisRadaPrefix.Text, ChkWeby24UseDatesInterval2.Checked, save: true);

                        text = Weby24Obj.GetWeby24Server();
                        accountUnitYear = Weby24Obj.EshopYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "moneys3")
                    {
                        MoneyS3Obj.SetMoneyS3Params(TxtMoneyS3Server.Text, TxtMoneyS3ClientId.Text, TxtMoneyS3ClientSecret.Text, "", ChkMoneyS3UseDatesInterval2.Checked, CmbMoneyS3UserFields.SelectedValue?.ToString(), save: true);

                        MoneyS3Obj.SetCompanyGuid(CmbMoneyS3UcetniJednotky.SelectedValue?.ToString(), save: true);

                        text = MoneyS3Obj.GetCompanyGuid();
                        accountUnitYear = MoneyS3Obj.CompanyYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "moneys4")
                    {
                        MoneyS4Obj.SetMoneyS4Params(TxtMoneyS4Server.Text, TxtMoneyS4ClientId.Text, TxtMoneyS4ClientSecret.Text, CmbMoneyS4GroupsOrdersGrid.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4IDVydejniMistoParamName.Text, Program.frm1.TxtMoneyS4PocetBalikuParamName.Text, Program.frm1.TxtMoneyS4VahaParamName.Text, ChkMoneyS4UseDatesInterval2.Checked, Program.frm1.ChkMoneyS4ObjednavkyPouzitDatumVyrizeni2.Checked, Program.frm1.CmbMoneyS4OrdersStates2.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4FakturyExpediceParamName.Text, Program.frm1.ChkMoneyS4FakturyUseExpediceParam2.Checked, save: true);

                        text = MoneyS4Obj.GetMoneyS4Server();
                        accountUnitYear = MoneyS4Obj.CompanyYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "cyrilor")
                    {
                        // The database name read back after setting the parameters becomes the
                        // orders database identifier.
                        CyrilorObj.SetCyrilorParams(TxtCyrilorAPIServer.Text, TxtCyrilorAPIUser.Text, TxtCyrilorAPIPass.Text, TxtCyrilorDbName.Text, TxtCyrilorCisRadaPrefix.Text, ChkCyrilorUseDatesInterval2.Checked, save: true);

                        text = CyrilorObj.GetDbName();
                        accountUnitYear = CyrilorObj.EshopYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "csv")
                    {
                        // Parameters are set through Program.frm1's PumaObj, while the identifier
                        // and year on the next lines are read from this form's PumaObj.
                        Program.frm1.PumaObj.SetCSVParams(Program.frm1.TxtCSVSourcePath.Text, Program.frm1.TxtCSVDbName.Text, save: true);

                        text = PumaObj.GetDbName();
                        accountUnitYear = PumaObj.EshopYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "baselinker")
                    {
                        // The IC returned after this call becomes the database identifier.
                        BaseLinkerObj.SetBLParams(TxtBLAPIServer.Text, TxtBLToken.Text, TxtBLIC.Text, ChkBLUseDatesInterval2.Checked, save: true);

                        text = BaseLinkerObj.GetIC();
                        accountUnitYear = BaseLinkerObj.EshopYear;
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "upgates")
                    {
                        // The e-shop URL follows the named save argument positionally. This
                        // compiles only because save stays in its own parameter position.
                        UpgatesObj.SetUpgatesParams(TxtUpgatesServer.Text, TxtUpgatesUser.Text, TxtUpgatesPass.Text, TxtUpgatesCisRadaPrefix.Text, ChkUpgatesUseDatesInterval2.Checked, save: true, TxtUpgatesEshopUrl.Text);

                        text = UpgatesObj.GetUpgatesServer();
                        accountUnitYear = UpgatesObj.EshopYear;
                    }

                    // Opens or creates the orders database that ProcessReadingData fills through
                    // DbObj.ActualDatabase, so it has to run first.
                    DbObj.CreateOrdersDb(text, accountUnitYear, SetObj.OrdersDbDir);

                    // Uses the same two API-name checks as the invoices path, so both loaders show
                    // the wait form under identical conditions.
                    if (VolanoZTlacitka && (Functions.IsLanriVia(TxtBbApiName.Text) || Functions.IsIxleTo(TxtBbApiName.Text)))
                    {
                        WaitForm waitForm = new WaitForm();

                        waitForm.SetText("Načítají se data, prosím čekejte...");

                        Task<DialogResult> dialogTask = null;

                        try
                        {
                            ReadingLongData = true;

                            if (!IsRunFromCommandLine)
                            {
                                dialogTask = DialogExt.ShowDialogAsync(waitForm);
                            }

                            // This path passes false as the third argument, so CSVAutomat has no
                            // effect when the wait form is used.
                            await ProcessReadingData(DbObj.ActualDatabase, ListOfDoklady, false);
                        }
                        finally
                        {
                            if (!IsRunFromCommandLine)
                            {
                                waitForm?.Close();

                                waitForm?.Dispose();

                                // Awaited only after Close, so the method does not finish while
                                // the dialog task is still pending.
                                await dialogTask;
                            }
                            else
                            {
                                waitForm?.Dispose();
                            }

                            // Cleared in the finally so a failed read does not leave the flag set.
                            ReadingLongData = false;
                        }
                    }
                    else
                    {
                        // This is the only call that forwards CSVAutomat.
                        await ProcessReadingData(DbObj.ActualDatabase, ListOfDoklady, CSVAutomat);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in connector setup, database creation or reading is shown here
                    // and not rethrown.
                    MessageBox.Show("Nastala chyba při načítání objednávek." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
