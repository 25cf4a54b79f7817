/*
 * Sends shipment data for each carrier row in the grid and then runs follow-up work for every
 * record in that row, or runs only the follow-up work for records that already hold a Svoz. A
 * click on a row button, or on the all-rows button, reaches OrderTransportForOneShipper. That
 * method takes the List<Record> stored in the button cell's Tag, gathers the records' packages and
 * gets a Svoz from BBotObj.OrderAsync or builds one locally. It then calls
 * AdditionalActionsOneOrder once per record. Each per-order call writes back to the active data
 * source and e-shops, attaches printed PDFs, and sends e-mail and SMS. It returns its error text
 * together with the mail clients, which the caller passes into the next call and disposes at the
 * end. Records that ask to be saved are stored in one SaveRecordsMany batch, tracking codes for
 * the upgates data source are written in one batch, and errors are collected per StringId and can
 * also be shown on the main form's grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class OrderTransportDialog : Form
    {
        /// <summary>
        /// Designer setup must run first, because the two styling calls below work on the button
        /// and grids it creates.
        /// </summary>
        public OrderTransportDialog()
        {
            InitializeComponent();
            Vzhled.ObarviTlacitko(BtnOrderTransportAll, Vzhled.Akce.Hlavni);
            Vzhled.UpravVsechnyMrizky(this);
        }

        /// <summary>
        /// Runs all follow-up steps for one record in a fixed order. First it attaches or loads the
        /// Svoz. Then come the Pohoda serial numbers and invoice-from-order, the FlexiBee
        /// write-back and links, e-mail with attachments, SMS, webhooks and e-shop writes, and
        /// finally the data-source write. Each failure is turned into text and collected rather
        /// than thrown, so one failing system does not stop the others. The three mail clients come
        /// in and are handed back so one connection can serve many orders. HromadneUlozeni asks the
        /// caller to batch-save the record.
        /// </summary>
        public async Task<(string OrderId, string ErrorMessage, MailKit.Net.Smtp.SmtpClient SmtpClient, Google.Apis.Gmail.v1.GmailService GMailService, Microsoft.Graph.GraphServiceClient MSGraphClient, bool HromadneUlozeni, bool CanProcessActions)> AdditionalActionsOneOrder(Svoz svoz, Record order, MailKit.Net.Smtp.SmtpClient MailKitClient, Google.Apis.Gmail.v1.GmailService GService, Microsoft.Graph.GraphServiceClient MSgraphClient, string ShipperId, bool SaveErrorsToMainGrid = true, bool OnlyActionsAfterOrder = false)
        {
            // b becomes the ErrorMessage of the returned tuple. When actions are skipped for a
            // missing Svoz it stays empty, and that message goes only to the grid.
            string b = "";

            //nastavim si, pokud bude treba, ze se maji hromadne ulozit do DB
            bool lHromadneUlozeni = false;
            // Cleared only in actions-only mode when the record has no stored Svoz. Every later
            // step is gated on this flag, and it is returned so the caller can leave such records
            // out of batch work.
            bool CanProcessActions = true;

            //pokud se budou provadet akce jen po vytvoreni objednavky, pak v nasledujicim nechci pouzit objekt Svoz, ktery se vytvari po odeslani dat dopravci, ale ulozeny svoz ve vlastnosti Record.Svoz tohoto zaznamu
            if (!OnlyActionsAfterOrder)
            {
                // The fresh Svoz is stored on the shared record in Program.frm1.ListOfRecords,
                // found by StringId, so a later actions-only rerun can read it back from there.
                Program.frm1.ListOfRecords[order.StringId].Svoz = svoz;
                // A record that has just received a Svoz has to be persisted, so it is flagged for
                // the caller's batch save, where SetAggSvozMany also applies the Svoz before
                // saving.
                lHromadneUlozeni = true;
            }
            else
            {
                // In actions-only mode the svoz argument is not used as passed. The Svoz stored by
                // an earlier send replaces it, because later steps read svoz.date_internal as the
                // sent date.
                if (Program.frm1.ListOfRecords[order.StringId].Svoz != null)
                {
                    //pokud je Svoz v zaznamu ulozeny, muzu pouzit tento pro dalsi operace
                    svoz = Program.frm1.ListOfRecords[order.StringId].Svoz;
                }
                else
                {
                    if (SaveErrorsToMainGrid)
                    {
                        // Finds the main grid row whose order_id cell text equals the record's
                        // StringId. FirstOrDefault gives null when the record is not listed there,
                        // and then nothing is written.
                        DataGridViewRow row = Program.frm1.dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["order_id"].Value.ToString().Equals(order.StringId)).FirstOrDefault();
                        //Chyba se ulozi jen za predpokladu, ze se objekt nasel
                        if (row != null)
                        {
                            // This message is written only to the grid row. The method still
                            // returns empty error text for this record.
                            Program.frm1.FillErrorMessage(row.Index, "U tohoto dokladu nelze provést akce po odeslání dat, protože tento doklad ještě nemá odeslaná data dopravci.", false);
                        }
                    }

                    CanProcessActions = false;
                }
            }

            // Everything below needs a Svoz. Without one the method returns at once with empty
            // error text, HromadneUlozeni false and CanProcessActions false.
            if (CanProcessActions)
            {
                // Settings are fetched again for every order before any branch below reads
                // SetObj.EmailSettings or SmsSettings. The mail step later changes EmailSettings
                // for the delivery country and the CC list, so this call has to come first for
                // each order.
                Program.frm1.SetObj.GetActualEmailSettings(false);
                // mailErr becomes the combined error text. After the mail step, the invoice,
                // FlexiBee and serial-number errors and every later write-back error are added to
                // it, each on a new line. smsErr is joined on only at the very end.
                string mailErr = "";
                Program.frm1.SetObj.GetActualSmsSettings(false);
                string smsErr = "";
                string errorMessageTmp;
                // FazObjErrMail holds errors from printing attachments. It is reset at the start
                // of each printing block, and the block that filled it merges it into FazObjErr or
                // mailErr.
                string FazObjErrMail = "";

                // Webhook clients and the FastcentrikObj and ShoptetObj parameters are set from
                // the main form's text boxes on every call, before any write-back below uses them.
                Webhooks.InitializeWebhooksRestClients(Program.frm1.TxtBbApiName.Text);
                Program.frm1.FastcentrikObj.SetFCParams(Program.frm1.TxtFastcentrikServer.Text, Program.frm1.TxtFastcentrikName.Text, Program.frm1.TxtFastcentrikPass.Text, false);
                Program.frm1.ShoptetObj.SetShoptetParams(Program.frm1.TxtShoptetServer.Text, Program.frm1.TxtShoptetName.Text, Program.frm1.TxtShoptetPass.Text, false);

                // MailPrilohy collects file paths from both the invoice-from-order printing and
                // the document printing further down. The whole list is handed to
                // Functions.SendMail as attachments.
                System.Collections.Generic.List<string> MailPrilohy = new System.Collections.Generic.List<string>();
                // NormalniVazby starts empty, so within one call the invoice and Vydejky link
                // branches below query GetVazby the first time they run.
                System.Collections.Generic.List<FlexiBeeVazba> NormalniVazby = new System.Collections.Generic.List<FlexiBeeVazba>();

                // Filled only when an invoice is created from the order. The id and number are
                // then used by the print and PDF steps that follow.
                string InvoiceNumberFromOrder = "";
                string InvoiceIdFromOrder = "";
                string FazObjErr = "";
                // PohodaSerNrErr gathers serial-number errors from both the MDB write and the
                // SQL/E1 write, one per line. It is merged into mailErr after the mail step.
                string PohodaSerNrErr = "";

                using (new HourGlass())
                {
                    //bacha, nerad bych zasyoval Program.frm1.PohodaObj.ActualMdbDataFiles[order.PohodaNumber].Close nebo dokonce GC.Collect, protoze po importu do pohody muzou v Talralio prave tisknout tisky, coz by zpusobilo chybu pri volani
                    if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "pohoda" && !Program.frm1.DbObj.IsIndividualDb())
                    {
                        // Serial numbers are written back only when both checkboxes are on. The
                        // MDB and SQL/E1 targets are tried independently, so both can run, and
                        // both can fail, for one order.
                        if (Program.frm1.ChkSaveDataToPohodaMDB.Checked && Program.frm1.ChkExpeditionPohodaWriteSerialNumbersBack.Checked)
                        {
                            try
                            {
                                // A non-empty return value is raised as an exception, so returned
                                // errors and thrown ones share the catch and its message format.
                                errorMessageTmp = await Program.frm1.PohodaObj.WriteSerialNumbersToPohodaMDB(order.ListOfCheckedItems, Program.frm1.DbObj.ActualDatabase, order.PohodaNumber);
                                if (!string.IsNullOrEmpty(errorMessageTmp))
                                {
                                    throw new Exception(errorMessageTmp);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Example: an MDB failure followed by an SQL/E1 failure leaves the
                                // MDB message, a new line, then the SQL/E1 message, both naming
                                // order.PohodaNumber.
                                if (!string.IsNullOrEmpty(PohodaSerNrErr))
                                {
                                    PohodaSerNrErr += Environment.NewLine;
                                }
                                PohodaSerNrErr += "Chyba při ukládání sériových čísel do Pohody k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                            }
                        }

                        if (Program.frm1.ChkSaveDataToPohodaSQLE1.Checked && Program.frm1.ChkExpeditionPohodaWriteSerialNumbersBack.Checked)
                        {
                            try
                            {
                                errorMessageTmp = await Program.frm1.PohodaObj.WriteSerialNumbersToPohodaSQL(order.ListOfCheckedItems, Program.frm1.DbObj.ActualDatabase, order.PohodaNumber);
                                if (!string.IsNullOrEmpty(errorMessageTmp))
                                {
                                    throw new Exception(errorMessageTmp);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!string.IsNullOrEmpty(PohodaSerNrErr))
                                {
                                    PohodaSerNrErr += Environment.NewLine;
                                }
                                PohodaSerNrErr += "Chyba při ukládání sériových čísel do Pohody SQL/E1 k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                            }
                        }

                        //fakturace z objednavek
                        if (Program.frm1.ChkPohodaFaZObj.Checked)
                        {
                            // Invoice-from-order runs for the Orders database. When
                            // Functions.IsDaldeza matches the API name, it also runs for the
                            // Vydejky database.
                            if ((Program.frm1.DbObj.ActualDatabase == Db.DbType.Orders) || (Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text) && (Program.frm1.DbObj.ActualDatabase == Db.DbType.Vydejky)))
                            {
                                // True only in the second case above. It tells
                                // MakeInvoiceFromOrder that the source document is a Vydejka.
                                bool makeInvoiceFromVydejka = Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text) && (Program.frm1.DbObj.ActualDatabase == Db.DbType.Vydejky);

                                (string InvoiceNumber, int InvoiceId, string Err) InvoiceFromOrder = ("", -1, "");

                                // Starts true and is cleared only by the label check below, so any
                                // API name other than the IsDaldeza one always goes on to invoice
                                // creation.
                                bool continueMakeInvoice = true;
                                if (Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text))
                                {
                                    //faktura se nevytvori pro vydejku, ktera ma nektery ze zakazanych stitku
                                    System.Collections.Generic.List<string> ForbiddenLabels = new System.Collections.Generic.List<string>() { "32|", "31|", "25|" };

                                    // A label-reading failure, whether returned or thrown, also
                                    // blocks the invoice. Its text is stored in FazObjErr instead.
                                    try
                                    {
                                        (string Labels, string? Err) = await Program.frm1.PohodaObj.ReadLabelsFromPohodaSQLE1(Db.DbType.Vydejky, order.PohodaNumber);
                                        if (!string.IsNullOrEmpty(Err))
                                        {
                                            continueMakeInvoice = false;
                                            FazObjErr = "Chyba při načtení štítků k výdejce č. " + order.PohodaNumber + ": " + Err;
                                        }
                                        else
                                        {
                                            // Labels is searched case-insensitively for each
                                            // ForbiddenLabels entry as a substring, and one hit
                                            // stops the invoice. An empty Labels string never
                                            // blocks it.
                                            if (!string.IsNullOrEmpty(Labels) && (ForbiddenLabels.Any(s => Functions.ContainsIgnoreCase(Labels, s))))
                                            {
                                                continueMakeInvoice = false;
                                                FazObjErr = "Nevytvořila se faktura k výdejce č. " + order.PohodaNumber + ": výdejka obsahuje jeden ze zakázaných štítků.";
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        continueMakeInvoice = false;
                                        FazObjErr = "Chyba při načtení štítků k výdejce č. " + order.PohodaNumber + ": " + ex.Message;
                                    }
                                }

                                if (continueMakeInvoice)
                                {
                                    // An empty InvoiceNumber is the failure signal checked next.
                                    // Err then carries the reason, which goes into FazObjErr
                                    // together with order.PohodaNumber.
                                    InvoiceFromOrder = await Program.frm1.PohodaObj.MakeInvoiceFromOrder(order, Program.frm1.PohodaObj.AccountUnitIC, makeInvoiceFromVydejka);
                                    if (string.IsNullOrEmpty(InvoiceFromOrder.InvoiceNumber))
                                    {
                                        FazObjErr = "Chyba při vytváření faktury z objednávky č. " + order.PohodaNumber + ": " + InvoiceFromOrder.Err;
                                    }
                                    else
                                    {
                                        // The chained assignment puts the new invoice id and
                                        // number both on the record, so the batch save stores
                                        // them, and into the locals used by printing below.
                                        order.InvoiceIdFromOrder = InvoiceIdFromOrder = InvoiceFromOrder.InvoiceId.ToString();
                                        order.InvoiceNumberFromOrder = InvoiceNumberFromOrder = InvoiceFromOrder.InvoiceNumber;
                                        // A created invoice changes the record, so it is queued
                                        // for the batch save even in actions-only mode.
                                        lHromadneUlozeni = true;

                                        if (Program.frm1.ChkPohodaFaZObjTiskFaktury.Checked)
                                        {
                                            string nazevSestavy = "";
                                            // GetReportId fills nazevSestavy through ref. That
                                            // name is needed only for the error text when no
                                            // positive report id is configured.
                                            int reportId = Functions.GetReportId(Db.DbType.Invoices, ref nazevSestavy);

                                            //special pro Minovio - ma vice sestav podle zeme
                                            if (Functions.IsMinovio(Program.frm1.TxtBbApiName.Text))
                                            {
                                                // Email settings are fetched again right before the
                                                // country lookup that reads them. A positive result
                                                // replaces reportId, and any other result keeps the
                                                // default id from GetReportId.
                                                Program.frm1.SetObj.GetActualEmailSettings(true);
                                                var ReportIdBb = Program.frm1.SetObj.EmailSettings.GetReportIdBasedOnCountry(Db.DbType.Invoices, order.AddressCountry, -10);
                                                //pokud v mailovem nastaveni zastupce k dane zemi existuje, pouzije se ta sestava, jinak plati default ze standardniho nastaveni
                                                if (ReportIdBb > 0)
                                                {
                                                    reportId = ReportIdBb;
                                                }
                                            }

                                            // A report id of 0 or less means nothing is printed.
                                            // An error telling the user to set the id under
                                            // printer settings is stored instead.
                                            if (reportId > 0)
                                            {
                                                string PrintError = "";
                                                // PrintDoklad takes a list of ids, and here the list
                                                // holds only the new invoice id. A non-empty return
                                                // string is the print error.
                                                System.Collections.Generic.List<string> InvoicesIdsToPrint = new System.Collections.Generic.List<string>() { InvoiceIdFromOrder };
                                                using (new HourGlass())
                                                {
                                                    PrintError = await Program.frm1.PohodaObj.PrintDoklad(InvoicesIdsToPrint, Program.frm1.PohodaObj.AccountUnitIC, Db.DbType.Invoices, "", reportId, null);
                                                }

                                                if (!string.IsNullOrEmpty(PrintError))
                                                {
                                                    FazObjErr = "Chyba při tisku faktury vytvořené z objednávky: Při tisku faktury č. " + InvoiceFromOrder.InvoiceNumber + " nastala chyba: " + PrintError;
                                                }
                                            }
                                            else
                                            {
                                                FazObjErr = "Chyba při tisku faktury vytvořené z objednávky: Nezadali jste ID tiskové sestavy z Pohody pro " + nazevSestavy + ". ID tiskové sestavy musíte zadat v menu Nastavení/Tiskárny.";
                                            }
                                        }

                                        if (Program.frm1.ChkPohodaFaZObjMailFaktury.Checked)
                                        {
                                            FazObjErrMail = "";
                                            // zkontroluji adresar pro faktury, PDF faktury se pripoji k mailu

                                            string DirForInvoices = Program.frm1.TxtDirForPDFInvoices.Text;
                                            // A PDF for the mail is made when it goes in as
                                            // Base64, or otherwise when TxtDirForPDFInvoices names
                                            // an existing folder. With neither, this step is
                                            // skipped and no error is recorded.
                                            if (Program.frm1.ChkIncludePDFInvoiceAsBase64.Checked || (!string.IsNullOrEmpty(DirForInvoices) && Directory.Exists(DirForInvoices)))
                                            {
                                                //tisk do souboru a pak pripojeni k mailu.
                                                string nazevSestavy = "";
                                                int reportIdFakValue = Functions.GetReportId(Db.DbType.Invoices, ref nazevSestavy);

                                                // Same country override as above, but for the report
                                                // used for the mailed PDF and for the API name
                                                // matched by Functions.IsSoltelorCz.
                                                if (Functions.IsSoltelorCz(Program.frm1.TxtBbApiName.Text))
                                                {
                                                    Program.frm1.SetObj.GetActualEmailSettings(true);
                                                    int ReportIdSoltelor = Program.frm1.SetObj.EmailSettings.GetReportIdBasedOnCountry(Db.DbType.Invoices, order.AddressCountry, -10);
                                                    //pokud v mailovem nastaveni zastupce k dane zemi existuje, pouzije se ta sestava, jinak plati default ze standardniho nastaveni
                                                    if (ReportIdSoltelor > 0)
                                                    {
                                                        reportIdFakValue = ReportIdSoltelor;
                                                    }
                                                }

                                                if (reportIdFakValue > 0)
                                                {
                                                    (string SavedFilePath, string ErrMessage) PrintResults = await Program.frm1.PohodaObj.PrintDokladToPDF(
                                                    InvoiceIdFromOrder, InvoiceNumberFromOrder, Program.frm1.PohodaObj.AccountUnitIC,
                                                    Db.DbType.Invoices, DirForInvoices, reportIdFakValue, Program.frm1.ChkIncludeISDOCInvoiceInMail.Checked,
                                                    Program.frm1.ChkPohodaInvoicePrintDD.Checked, Program.frm1.ChkIncludePDFInvoiceAsBase64.Checked);

                                                    string PDFFaktura = PrintResults.SavedFilePath;
                                                    string ErrMessage = PrintResults.ErrMessage;

                                                    if (!string.IsNullOrEmpty(ErrMessage))
                                                    {
                                                        FazObjErrMail = "Chyba při tisku PDF faktury vytvořené z objednávky. Při tisku faktury č. " + InvoiceFromOrder.InvoiceNumber + " nastala chyba: " + ErrMessage;
                                                    }
                                                    else
                                                    {
                                                        // The PDF may not exist yet when PrintDokladToPDF
                                                        // returns. So Pohoda.WaitUntilPohodaGeneratesPDF is
                                                        // awaited and the path is checked once more. Only an
                                                        // existing file is attached, and a still-missing
                                                        // file becomes the error.
                                                        if (!File.Exists(PDFFaktura))
                                                        {
                                                            await Pohoda.WaitUntilPohodaGeneratesPDF(PDFFaktura);

                                                            if (!File.Exists(PDFFaktura))
                                                            {
                                                                FazObjErrMail = "Vytisknutá PDF faktura '" + PDFFaktura + "' neexistuje.";
                                                            }
                                                            else
                                                            {
                                                                MailPrilohy.Add(PDFFaktura);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            MailPrilohy.Add(PDFFaktura);
                                                        }
                                                    }

                                                    //nove se da do prilohy i ISDOC
                                                    if (Program.frm1.ChkIncludeISDOCInvoiceInMail.Checked)
                                                    {
                                                        // AddISDOCInvoiceIntoListOfAttachments returns the
                                                        // list to use from now on, which is why its result
                                                        // is assigned back to MailPrilohy.
                                                        MailPrilohy = Pohoda.AddISDOCInvoiceIntoListOfAttachments(PDFFaktura, MailPrilohy);
                                                    }
                                                }
                                                else
                                                {
                                                    FazObjErrMail = "Chyba při tisku PDF faktury vytvořené z objednávky: Nezadali jste ID tiskové sestavy z Pohody pro " + nazevSestavy + ". ID tiskové sestavy musíte zadat v menu Nastavení/Tiskárny.";
                                                }

                                                // Mail-printing errors are folded into FazObjErr on
                                                // a new line, so they are reported with the invoice
                                                // errors even though no mail has been sent yet.
                                                if (!string.IsNullOrEmpty(FazObjErrMail))
                                                {
                                                    if (!string.IsNullOrEmpty(FazObjErr))
                                                    {
                                                        FazObjErr += Environment.NewLine;
                                                    }
                                                    FazObjErr += FazObjErrMail;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                string FlexibeeErr = "";
                using (new HourGlass())
                {
                    // FlexiBee write-back is skipped entirely for an individual database, just as
                    // the Pohoda steps above are.
                    if (!Program.frm1.DbObj.IsIndividualDb())
                    {
                        if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "flexibee")
                        {
                            //flexibee update
                            try
                            {
                                //budu si tu predavat jen vybrana serialni cisla v dokladu, abych nepredaval vsechny a neprepisoval tak necekane cisla na nesouvisejicich polozkach dokladu
                                System.Collections.Generic.List<RecordItem>? SelectedItems = null;
                                // SelectedItems stays null unless both the read and the write
                                // serial-number checkboxes are on. Only then are the checked items
                                // passed, so serial numbers of other items on the document are not
                                // sent.
                                if (Program.frm1.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Checked && Program.frm1.ChkExpeditionFlexiBeeWriteSerialNumbersBack.Checked)
                                {
                                    SelectedItems = order.ListOfCheckedItems;
                                }

                                // Carrier ids and tracking URLs for all of the order's packages
                                // come from the record as two strings and are written together.
                                string AllCarrierIds = order.GetCarrierIds();
                                string AllCarrierUrls = order.GetCarrierUrls();

                                // BB_DATA_PREDANA is the default state or label sent with the
                                // package data. For the API name matched by Functions.IsLanvalia,
                                // FlexiBee.GetLanvaliaLabel picks the value from the shipper code
                                // and receives the default as well.
                                string StateOrRecept = "BB_DATA_PREDANA";
                                if (Functions.IsLanvalia(Program.frm1.TxtBbApiName.Text))
                                {
                                    StateOrRecept = FlexiBee.GetKolorkyLabel(order.ShipperCode, StateOrRecept);
                                }
                                // svoz.date_internal is the date passed here.
                                // OrderTransportForOneShipper sets it from the grid date, or from
                                // the send moment when the grid date is empty.
                                errorMessageTmp = await Program.frm1.FlexiBeeObj.WritePackageDataToFlexiBee(AllCarrierIds, AllCarrierUrls, StateOrRecept, "Odesláno",
                                    svoz.date_internal, DateTime.MinValue, Program.frm1.DbObj.ActualDatabase, Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(),
                                    order.PohodaId, false, SelectedItems, order.UserCreated, Functions.IsIntercut(Program.frm1.TxtBbApiName.Text));
                                if (!string.IsNullOrEmpty(errorMessageTmp))
                                {
                                    throw new Exception(errorMessageTmp);
                                }
                            }
                            catch (Exception ex)
                            {
                                // FlexibeeErr holds only this write's failure. It is merged into
                                // mailErr after the mail step, apart from the other FlexiBee
                                // errors.
                                FlexibeeErr = "Chyba při ukládání dat do FlexiBee k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                            }

                            // Creating documents from an order is allowed only in the Orders
                            // database. For the IsIntercut API name with shipper code
                            // osobni_odber, only the order state is set and no invoice is made.
                            if (Program.frm1.ChkFlexiFaZObj.Checked)
                            {
                                //import je povolen jen pro databazi objednavek
                                if (Program.frm1.DbObj.ActualDatabase == Db.DbType.Orders)
                                {
                                    if (Functions.IsIntercut(Program.frm1.TxtBbApiName.Text) && order.ShipperCode == "osobni_odber") //Pokud jde o osobni odber, nastavi se jen stav objednavky.
                                    {
                                        errorMessageTmp = await Program.frm1.FlexiBeeObj.WriteStavObjToFlexi("PŘIPRAVENO-K-ODBĚRU", Program.frm1.DbObj.ActualDatabase,
                                            Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), order.PohodaId);
                                        if (!string.IsNullOrEmpty(errorMessageTmp))
                                        {
                                            // A state-write error is added on a new line after
                                            // whatever FazObjErr already holds.
                                            FazObjErr += Environment.NewLine + errorMessageTmp;
                                        }
                                    }
                                    else
                                    {
                                        // continueMakeInvoice is true only for IsIntercut orders
                                        // whose FBTypDokladu equals OBP-REKLAMACE, ignoring case.
                                        // It is passed to MakeInvoiceFromOrder and also picks
                                        // which of the two error texts below is used.
                                        bool continueMakeInvoice = false;
                                        if (Functions.IsIntercut(Program.frm1.TxtBbApiName.Text) && !string.IsNullOrEmpty(order.FBTypDokladu) && order.FBTypDokladu.Equals("OBP-REKLAMACE", StringComparison.OrdinalIgnoreCase))
                                        {
                                            continueMakeInvoice = true;
                                        }

                                        errorMessageTmp = await Program.frm1.FlexiBeeObj.MakeInvoiceFromOrder(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), order, continueMakeInvoice);
                                        if (!string.IsNullOrEmpty(errorMessageTmp))
                                        {
                                            if (continueMakeInvoice)
                                            {
                                                FazObjErr = "Chyba při vytváření výdejky z objednávky č. " + order.PohodaNumber + ": " + errorMessageTmp;
                                            }
                                            else
                                            {
                                                FazObjErr = "Chyba při vytváření faktury z objednávky č. " + order.PohodaNumber + ": " + errorMessageTmp;
                                            }
                                        }
                                        else
                                        {
                                            // A successful call changes the order's documents, so
                                            // the record is queued for the batch save.
                                            lHromadneUlozeni = true;

                                            // The invoice link is read back only when
                                            // continueMakeInvoice was false. GetVazby returns the
                                            // order's links, and the first one with evidence type
                                            // faktura-vydana supplies the invoice id and number
                                            // written onto the record.
                                            if (!continueMakeInvoice)
                                            {
                                                //vytahnu si vazby k objednavce a pokud je tam vazba na fakturu, pak, pokud vybrano, pripojim PDF faktury k mailu
                                                (System.Collections.Generic.List<FlexiBeeVazba> ListOfVazby, string ErrorMessage) = await Program.frm1.FlexiBeeObj.GetVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Orders, order.PohodaId, true);
                                                if ((ListOfVazby != null) && (ListOfVazby.Count() > 0))
                                                {
                                                    FlexiBeeVazba vazba = ListOfVazby.Find(x => x.EvidenceType == "faktura-vydana");
                                                    if (vazba != null)
                                                    {
                                                        order.InvoiceIdFromOrder = vazba.ObjectId.ToString();
                                                        order.InvoiceNumberFromOrder = vazba.ObjectKod;
                                                        if (Program.frm1.ChkFlexiFaZObjMailFaktury.Checked)
                                                        {
                                                            (string PdfFilePath, string Err) = await Program.frm1.FlexiBeeObj.GetPDFInvoice(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(),
                                                                Db.DbType.Invoices, vazba.ObjectId, vazba.ObjectKod, order.AddressCountry);
                                                            // A PDF error replaces FazObjErr. A good path is
                                                            // added to the mail attachments.
                                                            if (!string.IsNullOrEmpty(Err))
                                                            {
                                                                FazObjErr = "Chyba při tisku PDF faktury: " + Err;
                                                            }
                                                            else
                                                            {
                                                                MailPrilohy.Add(PdfFilePath);
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (!string.IsNullOrEmpty(ErrorMessage))
                                                {
                                                    // When no links came back, a GetVazby error is
                                                    // reported. An empty list without an error leaves
                                                    // FazObjErr as it was.
                                                    FazObjErr = ErrorMessage;
                                                }
                                            }
                                        }

                                        // For IsIntercut, any collected FazObjErr is also written
                                        // to the FlexiBee document. A failure of that write is
                                        // appended to FazObjErr itself on a new line.
                                        if (!string.IsNullOrEmpty(FazObjErr) && Functions.IsIntercut(Program.frm1.TxtBbApiName.Text))
                                        {
                                            errorMessageTmp = await Program.frm1.FlexiBeeObj.WriteErrorToFlexi(FazObjErr, Program.frm1.DbObj.ActualDatabase, Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), order.PohodaId);
                                            if (!string.IsNullOrEmpty(errorMessageTmp))
                                            {
                                                FazObjErr += Environment.NewLine + errorMessageTmp;
                                            }
                                        }
                                    }
                                }
                            } //konec FaZObj

                            // vazbaPrijObj is shared by the IsLanvalia invoice branch and the
                            // IsTrime Vydejky branch. Each branch resets it before searching.
                            FlexiBeeVazba? vazbaPrijObj;
                            if (Functions.IsLanvalia(Program.frm1.TxtBbApiName.Text) && (Program.frm1.DbObj.ActualDatabase == Db.DbType.Invoices))
                            {
                                //nejdriv se podivam, jestli existuje vazba na prijatou objednavku
                                errorMessageTmp = "";
                                // Links are fetched only while NormalniVazby is null or empty. A
                                // GetVazby error goes straight into mailErr on its own line.
                                if (NormalniVazby == null || (NormalniVazby.Count() == 0))
                                {
                                    (NormalniVazby, errorMessageTmp) = await Program.frm1.FlexiBeeObj.GetVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Invoices, order.PohodaId, false);
                                    if (!string.IsNullOrEmpty(errorMessageTmp))
                                    {
                                        if (!string.IsNullOrEmpty(mailErr))
                                        {
                                            mailErr += Environment.NewLine;
                                        }

                                        mailErr += errorMessageTmp;
                                    }
                                }

                                vazbaPrijObj = null;
                                // With NormalniVazby null, the null-conditional comparison is
                                // false, so no search happens and vazbaPrijObj stays null.
                                if (NormalniVazby?.Count() > 0)
                                {
                                    vazbaPrijObj = NormalniVazby.Where(x => x.EvidenceType == "objednavka-prijata").FirstOrDefault();
                                }

                                // With no objednavka-prijata among the normal links, the
                                // user-defined links from GetUzivatelskeVazby replace
                                // NormalniVazby and are searched for the same evidence type below.
                                if (vazbaPrijObj == null)
                                {
                                    //Zkontroluji jestli máme uživatelskou vazbu z faktury na objednávku přijatou.
                                    (NormalniVazby, errorMessageTmp) = await Program.frm1.FlexiBeeObj.GetUzivatelskeVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Invoices, order.PohodaId);
                                    if (!string.IsNullOrEmpty(errorMessageTmp))
                                    {
                                        if (!string.IsNullOrEmpty(mailErr))
                                        {
                                            mailErr += Environment.NewLine;
                                        }

                                        mailErr += errorMessageTmp;
                                    }
                                }

                                if (NormalniVazby?.Count() > 0)
                                {
                                    vazbaPrijObj = NormalniVazby.Where(x => x.EvidenceType == "objednavka-prijata").FirstOrDefault();

                                    if (vazbaPrijObj != null)
                                    {
                                        string ErrMessage = "";

                                        try
                                        {
                                            string AllCarrierIds = order.GetCarrierIds();
                                            string AllCarrierUrls = order.GetCarrierUrls();

                                            string StateOrRecept = FlexiBee.GetKolorkyLabel(order.ShipperCode, "BB_DATA_PREDANA");

                                            // The package data goes to the linked
                                            // objednavka-prijata document, not to the invoice.
                                            // GetDbTypeBasedOnEvidence gives the database type and
                                            // the link's ObjectId gives the id. No items and an
                                            // empty user are passed.
                                            ErrMessage = await Program.frm1.FlexiBeeObj.WritePackageDataToFlexiBee(AllCarrierIds, AllCarrierUrls, StateOrRecept, "Odesláno",
                                                svoz.date_internal, DateTime.MinValue, Program.frm1.FlexiBeeObj.GetDbTypeBasedOnEvidence("objednavka-prijata"),
                                                Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), vazbaPrijObj.ObjectId, false, null, "", false);
                                            if (!string.IsNullOrEmpty(ErrMessage))
                                            {
                                                throw new Exception(ErrMessage);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (!string.IsNullOrEmpty(mailErr))
                                            {
                                                mailErr += Environment.NewLine;
                                            }

                                            mailErr += "Chyba při ukládání dat do FlexiBee k dokladu č. " + vazbaPrijObj.ObjectKod + " z uživatelské vazby: " + ex.Message;
                                        }
                                    }
                                }
                            }

                            // Same link lookup for the Vydejky database under the IsTrime API
                            // name. There is no user-link fallback here, and the state is always
                            // BB_DATA_PREDANA.
                            if (Functions.IsTrime(Program.frm1.TxtBbApiName.Text) && (Program.frm1.DbObj.ActualDatabase == Db.DbType.Vydejky))
                            {
                                //nejdriv se podivam, jestli existuje vazba na prijatou objednavku
                                if (NormalniVazby == null || (NormalniVazby.Count() == 0))
                                {
                                    errorMessageTmp = "";
                                    (NormalniVazby, errorMessageTmp) = await Program.frm1.FlexiBeeObj.GetVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Vydejky, order.PohodaId, false);
                                    if (!string.IsNullOrEmpty(errorMessageTmp))
                                    {
                                        if (!string.IsNullOrEmpty(mailErr))
                                        {
                                            mailErr += Environment.NewLine;
                                        }

                                        mailErr += errorMessageTmp;
                                    }
                                }

                                vazbaPrijObj = null;
                                if (NormalniVazby?.Count() > 0)
                                {
                                    vazbaPrijObj = NormalniVazby.Where(x => x.EvidenceType == "objednavka-prijata").FirstOrDefault();
                                }

                                if (vazbaPrijObj != null)
                                {
                                    string ErrMessage = "";

                                    try
                                    {
                                        string AllCarrierIds = order.GetCarrierIds();
                                        string AllCarrierUrls = order.GetCarrierUrls();

                                        ErrMessage = await Program.frm1.FlexiBeeObj.WritePackageDataToFlexiBee(AllCarrierIds, AllCarrierUrls, "BB_DATA_PREDANA", "Odesláno",
                                        svoz.date_internal, DateTime.MinValue, Program.frm1.FlexiBeeObj.GetDbTypeBasedOnEvidence("objednavka-prijata"),
                                        Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), vazbaPrijObj.ObjectId, false, null, "", false);
                                        if (!string.IsNullOrEmpty(ErrMessage))
                                        {
                                            throw new Exception(ErrMessage);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (!string.IsNullOrEmpty(mailErr))
                                        {
                                            mailErr += Environment.NewLine;
                                        }

                                        mailErr += "Chyba při ukládání dat do FlexiBee k dokladu č. " + vazbaPrijObj.ObjectKod + " z uživatelské vazby: " + ex.Message;
                                    }
                                }
                            }
                        }
                    }

                    //send mail
                    if (Program.frm1.SetObj.EmailSettings.MailAfterOrderSendMail && Program.frm1.SetObj.EmailSettings.IsEmailDataValid(ref mailErr))
                    {
                        // Reset because this mail branch reuses FazObjErrMail for its own print
                        // errors, which are added to mailErr after sending.
                        FazObjErrMail = "";
                        if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "pohoda")
                        {
                            // For Pohoda, only Invoices and Vydejky documents are printed for the
                            // mail. This needs ChkIncludePDFInvoiceInMail on, plus either Base64
                            // mode or an existing output folder.
                            if ((Program.frm1.DbObj.ActualDatabase == Db.DbType.Invoices) || Program.frm1.DbObj.ActualDatabase == Db.DbType.Vydejky)
                            {
                                string DirForInvoices = Program.frm1.TxtDirForPDFInvoices.Text;
                                if (Program.frm1.ChkIncludePDFInvoiceInMail.Checked && (Program.frm1.ChkIncludePDFInvoiceAsBase64.Checked || (!string.IsNullOrEmpty(DirForInvoices) && Directory.Exists(DirForInvoices))))
                                {
                                    //vytisknu doklad a dam ho do prilohy mailu
                                    string nazevSestavy = "";
                                    // The report id is looked up for the current database type,
                                    // not always for Invoices as in the invoice-from-order step.
                                    int reportIdValue = Functions.GetReportId(Program.frm1.DbObj.ActualDatabase, ref nazevSestavy);
                                    // For the listed API names, a positive country-specific report
                                    // id from the e-mail settings replaces the default.
                                    if (Functions.IsRalsalia(Program.frm1.TxtBbApiName.Text) || Functions.IsVelletraSk(Program.frm1.TxtBbApiName.Text) || 
                                        Functions.IsSolterelSk(Program.frm1.TxtBbApiName.Text) || Functions.IsTorvelio(Program.frm1.TxtBbApiName.Text) || 
                                        Functions.IsMinovio(Program.frm1.TxtBbApiName.Text) || Functions.IsBrasaNiaSk(Program.frm1.TxtBbApiName.Text) ||
                                        Functions.IsDalviRex(Program.frm1.TxtBbApiName.Text) || Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text) ||
                                        Functions.IsNorravio(Program.frm1.TxtBbApiName.Text) || Functions.IsCymeno(Program.frm1.TxtBbApiName.Text))
                                    {
                                        int ReportIdBb = Program.frm1.SetObj.EmailSettings.GetReportIdBasedOnCountry(Program.frm1.DbObj.ActualDatabase, order.AddressCountry, -10);
                                        //pokud v mailovem nastaveni zastupce k dane zemi existuje, pouzije se ta sestava, jinak plati default ze standardniho nastaveni
                                        if (ReportIdBb > 0)
                                        {
                                            reportIdValue = ReportIdBb;
                                        }
                                    }

                                    // For IsBrimelin, a numeric CustomField1 on the record wins
                                    // over both the default and any country report, because it is
                                    // applied last. For example, "17" prints with report 17, while
                                    // text that is not a number leaves reportIdValue unchanged.
                                    if (Functions.IsBrimelin(Program.frm1.TxtBbApiName.Text) && !string.IsNullOrEmpty(order.CustomField1) && int.TryParse(order.CustomField1, out int ReportIDagroad))
                                    {
                                        //pro Brimelin je na doklad predana hodnota sestavy
                                        reportIdValue = ReportIDagroad;
                                    }

                                    if (reportIdValue > 0)
                                    {
                                        string PdfDocument = "";

                                        (string SavedFilePath, string ErrMessage) PrintResults = await Program.frm1.PohodaObj.PrintDokladToPDF(
                                            order.PohodaId.ToString(), order.PohodaNumber, Program.frm1.PohodaObj.AccountUnitIC,
                                            Program.frm1.DbObj.ActualDatabase, DirForInvoices, reportIdValue, 
                                            Program.frm1.ChkIncludeISDOCInvoiceInMail.Checked, Program.frm1.ChkPohodaInvoicePrintDD.Checked,
                                            Program.frm1.ChkIncludePDFInvoiceAsBase64.Checked);

                                        // A print error stays in FazObjErrMail and is reported
                                        // after sending. The mail itself still goes out, without
                                        // this attachment.
                                        PdfDocument = PrintResults.SavedFilePath;
                                        FazObjErrMail = PrintResults.ErrMessage;
                                        
                                        if (!string.IsNullOrEmpty(FazObjErrMail))
                                        {
                                            FazObjErrMail = "Chyba při tisku PDF dokladu: " + FazObjErrMail;
                                        }
                                        else
                                        {
                                            // Same wait-and-recheck as for the invoice PDF. Only
                                            // an existing file is attached.
                                            if (!File.Exists(PdfDocument))
                                            {
                                                await Pohoda.WaitUntilPohodaGeneratesPDF(PdfDocument);

                                                if (!File.Exists(PdfDocument))
                                                {
                                                    FazObjErrMail = "Vytisknutý PDF doklad '" + PdfDocument + "' neexistuje.";
                                                }
                                                else
                                                {
                                                    MailPrilohy.Add(PdfDocument);
                                                }
                                            }
                                            else
                                            {
                                                MailPrilohy.Add(PdfDocument);
                                            }
                                        }

                                        //nove se da do prilohy i ISDOC
                                        if (Program.frm1.ChkIncludeISDOCInvoiceInMail.Checked)
                                        {
                                            MailPrilohy = Pohoda.AddISDOCInvoiceIntoListOfAttachments(PdfDocument, MailPrilohy);
                                        }
                                    }
                                    else
                                    {
                                        FazObjErrMail = "Chyba při tisku PDF dokladu. Nezadali jste ID tiskové sestavy z Pohody pro " + nazevSestavy + ". ID tiskové sestavy musíte zadat v menu Nastavení/Tiskárny.";
                                    }
                                }
                            }
                        }
                        else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "flexibee")
                        {
                            // FlexiBee supplies the PDF directly through GetPDFInvoice, and only
                            // for the Invoices database with the checkbox on. The delivery country
                            // is passed along with the id and number.
                            if ((Program.frm1.DbObj.ActualDatabase == Db.DbType.Invoices) && Program.frm1.ChkFlexibeeIncludePDFInvoiceInMail.Checked)
                            {
                                string FilePdf = "";
                                (FilePdf, FazObjErrMail) = await Program.frm1.FlexiBeeObj.GetPDFInvoice(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(),
                                    Program.frm1.DbObj.ActualDatabase, order.PohodaId, order.PohodaNumber, order.AddressCountry);

                                if (!string.IsNullOrEmpty(FazObjErrMail))
                                {
                                    FazObjErrMail = "Chyba při tisku PDF faktury: " + FazObjErrMail;
                                }
                                else
                                {
                                    MailPrilohy.Add(FilePdf);
                                }
                            }
                        }

                        //zmena mailovych parametru podle zeme dorucení
                        if (Functions.IsRalsalia(Program.frm1.TxtBbApiName.Text) || Functions.IsVelletraSk(Program.frm1.TxtBbApiName.Text) || 
                            Functions.IsSolterelSk(Program.frm1.TxtBbApiName.Text) || Functions.IsTorvelio(Program.frm1.TxtBbApiName.Text) || 
                            Functions.IsMinovio(Program.frm1.TxtBbApiName.Text) || Functions.IsDalviRex(Program.frm1.TxtBbApiName.Text) || 
                            Functions.IsBrasaNiaSk(Program.frm1.TxtBbApiName.Text) || Functions.IsCymeno(Program.frm1.TxtBbApiName.Text) ||
                            Functions.IsSoltelorCz(Program.frm1.TxtBbApiName.Text) || Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text) ||
                            Functions.IsNorravio(Program.frm1.TxtBbApiName.Text) || Functions.IsVelbera(Program.frm1.TxtBbApiName.Text))
                        {
                            // Changes the shared EmailSettings for the delivery country right
                            // before sending, so this order's mail uses that country's settings.
                            // The next order's call fetches the settings again first.
                            Program.frm1.SetObj.EmailSettings.ReplaceMailSettingBasedOnCountry(order.AddressCountry, -10);
                        }

                        //pro Brimelin se prida do kopie mail podle cinnosti
                        if (Functions.IsBrimelin(Program.frm1.TxtBbApiName.Text))
                        {
                            // For IsBrimelin, the record's Cinnost picks a copy address from
                            // Email.BrimelinMailBasedOnCinnost. An unknown or empty Cinnost leaves
                            // CopyEmail empty and the CC list untouched.
                            string CopyEmail = "";
                            if (!string.IsNullOrEmpty(order.Cinnost))
                            {
                                Email.BrimelinMailBasedOnCinnost.TryGetValue(order.Cinnost, out CopyEmail);
                            }

                            // The address is added to an existing CC list with a semicolon, so a
                            // list "A" plus copy "B" gives "A;B". An empty CC list simply becomes
                            // the copy address.
                            if (!string.IsNullOrEmpty(CopyEmail))
                            {
                                if (!string.IsNullOrEmpty(Program.frm1.SetObj.EmailSettings.MailAfterOrderEmailCC))
                                {
                                    Program.frm1.SetObj.EmailSettings.MailAfterOrderEmailCC += ";" + CopyEmail;
                                }
                                else
                                {
                                    Program.frm1.SetObj.EmailSettings.MailAfterOrderEmailCC = CopyEmail;
                                }
                            }
                        }

                        (errorMessageTmp, MailKitClient, GService, MSgraphClient, _) = await Functions.SendMail(Program.frm1.SetObj.EmailSettings, MailKitClient, GService,
                            MSgraphClient, order.AddressEmail, order, MailPrilohy);

                        if (!string.IsNullOrEmpty(errorMessageTmp))
                        {
                            if (!string.IsNullOrEmpty(mailErr))
                            {
                                mailErr += Environment.NewLine;
                            }

                            mailErr += errorMessageTmp;
                        }

                        // Print errors from this mail step come after SendMail's own error text,
                        // on a new line.
                        if (!string.IsNullOrEmpty(FazObjErrMail))
                        {
                            if (!string.IsNullOrEmpty(mailErr))
                            {
                                mailErr += Environment.NewLine;
                            }

                            mailErr += FazObjErrMail;
                        }
                    }
                }

                // The merge order is fixed: mail errors first, then FazObjErr, FlexibeeErr and
                // PohodaSerNrErr, each on its own line, and later write-back errors after those.
                // Example: a mail error "M" and a serial-number error "S" give "M", a new line,
                // then "S".
                if (!string.IsNullOrEmpty(FazObjErr))
                {
                    if (!string.IsNullOrEmpty(mailErr))
                    {
                        mailErr += Environment.NewLine;
                    }

                    mailErr += FazObjErr;
                }

                if (!string.IsNullOrEmpty(FlexibeeErr))
                {
                    if (!string.IsNullOrEmpty(mailErr))
                    {
                        mailErr += Environment.NewLine;
                    }

                    mailErr += FlexibeeErr;
                }

                if (!string.IsNullOrEmpty(PohodaSerNrErr))
                {
                    if (!string.IsNullOrEmpty(mailErr))
                    {
                        mailErr += Environment.NewLine;
                    }

                    mailErr += PohodaSerNrErr;
                }

                using (new HourGlass())
                {
                    // SMS goes out only when it is enabled and IsSmsDataValid passes. A validation
                    // failure is left in smsErr through ref and reported at the end.
                    if (Program.frm1.SetObj.SmsSettings.SMSAfterOrder && Program.frm1.SetObj.SmsSettings.IsSmsDataValid(ref smsErr))
                    {
                        if (Functions.IsKoralky(Program.frm1.TxtBbApiName.Text))
                        {
                            // Under the IsKoralky API name, SMS is sent only for shippers that
                            // IsVydejniPobockaForKoralkyCz accepts, except odber_koralky_brn.
                            // ShipperId comes from the caller's grid row, not from the record.
                            if (Functions.IsVydejniPobockaForKoralkyCz(ShipperId, Program.frm1.TxtBbApiName.Text) && !ShipperId.Equals("odber_koralky_brn"))
                            {
                                smsErr = await (Program.frm1.SetObj.SmsSettings.SendSms(order.AddressPhone, order, Program.frm1.TxtBbApiName.Text));
                            }
                        }
                        else
                        {
                            smsErr = await Program.frm1.SetObj.SmsSettings.SendSms(order.AddressPhone, order, Program.frm1.TxtBbApiName.Text);
                        }
                    }
                }

                // Webhook and e-shop write-backs need a database that is not individual. An
                // individual database reaches only the cyrilor call in the else branch.
                if (!Program.frm1.DbObj.IsIndividualDb())
                {
                    using (new HourGlass())
                    {
                        //specialni cast pro Oblerix
                        if (Functions.IsOblerixcz(Program.frm1.TxtBbApiName.Text))
                        {
                            // This block sits outside the else-if chain below, so it can add an
                            // error on top of one from that chain.
                            errorMessageTmp = await Webhooks.SendShipmentInfoToOblerix(order);

                            if (!string.IsNullOrEmpty(errorMessageTmp))
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při odeslání informací o zásilce na oblerix.cz: " + errorMessageTmp;
                            }
                        }
                    }

                    // Only the first matching branch of this chain runs: the weby24 data source is
                    // checked first, then each API-name check in turn.
                    if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "weby24")
                    {
                        errorMessageTmp = "";
                        try
                        {
                            // PrepareUrlRequest builds the order-status request from the customer
                            // key. A non-empty result is thrown so the catch formats it with the
                            // order number.
                            errorMessageTmp = await Program.frm1.Weby24Obj.SendShipmentInfoToWeby24Webhook(order, Program.frm1.TxtWeby24Server.Text,
                                Weby24.PrepareUrlRequest("order-status", Program.frm1.TxtWeby24CustomerKey.Text), "Odesláno", -10, "");

                            if (!string.IsNullOrEmpty(errorMessageTmp))
                            {
                                throw new Exception(errorMessageTmp);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (!string.IsNullOrEmpty(mailErr))
                            {
                                mailErr += Environment.NewLine;
                            }

                            mailErr = mailErr + "Chyba při ukládání dat do Weby24 k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                        }
                    }
                    else if (Functions.IsCynenix(Program.frm1.TxtBbApiName.Text))
                    {
                        errorMessageTmp = await Webhooks.SendShipmentInfoToCynenix(order, "Odesláno", -10, "");

                        if (!string.IsNullOrEmpty(errorMessageTmp))
                        {
                            if (!string.IsNullOrEmpty(mailErr))
                            {
                                mailErr += Environment.NewLine;
                            }

                            mailErr = mailErr + "Chyba při odeslání informací o zásilce na Cynenix.cz: " + errorMessageTmp;
                        }
                    }
                    else if (Functions.IsCydeRex(Program.frm1.TxtBbApiName.Text))
                    {
                        errorMessageTmp = await Webhooks.SendShipmentInfoToRalleRoShop(order, "Odesláno", -10, "");

                        if (!string.IsNullOrEmpty(errorMessageTmp))
                        {
                            if (!string.IsNullOrEmpty(mailErr))
                            {
                                mailErr += Environment.NewLine;
                            }

                            mailErr = mailErr + "Chyba při odeslání informací o zásilce na cyderex.cz: " + errorMessageTmp;
                        }
                    }
                    else if (Functions.IsSyriria(Program.frm1.TxtBbApiName.Text))
                    {
                        errorMessageTmp = await Webhooks.SendShipmentInfoToSyriria(order, "Odesláno", -10, "");
                        
                        if (!string.IsNullOrEmpty(errorMessageTmp))
                        {
                            if (!string.IsNullOrEmpty(mailErr))
                            {
                                mailErr += Environment.NewLine;
                            }

                            mailErr = mailErr + "Chyba při odeslání informací o zásilce na syriria.cz: " + errorMessageTmp;
                        }
                    }
                    else if (Functions.IsMinovio(Program.frm1.TxtBbApiName.Text))
                    {
                        using (new HourGlass())
                        {
                            errorMessageTmp = await Webhooks.SendShipmentInfoToMinovio(order, (-10).ToString());
                            
                            if (!string.IsNullOrEmpty(errorMessageTmp))
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při odeslání informací o zásilce na Minovio: " + errorMessageTmp;
                            }
                        }
                    }
                    else if (Functions.IsSolterelSk(Program.frm1.TxtBbApiName.Text))
                    {
                        using (new HourGlass())
                        {
                            errorMessageTmp = await Webhooks.SendShipmentInfoToSolterelSk(order, (-10).ToString());
                            
                            if (!string.IsNullOrEmpty(errorMessageTmp))
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při odeslání informací o zásilce na Solterel: " + errorMessageTmp;
                            }
                        }
                    }
                    else if (Functions.IsSolterelCz(Program.frm1.TxtBbApiName.Text))
                    {
                        using (new HourGlass())
                        {
                            errorMessageTmp = await Webhooks.SendShipmentInfoToSolterelCz(order, (-10).ToString());
                            if (!string.IsNullOrEmpty(errorMessageTmp))
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při odeslání informací o zásilce na Solterel: " + errorMessageTmp;
                            }
                        }
                    }

                    using (new HourGlass())
                    {
                        // The Shoptet and Fastcentrik writes depend only on their checkboxes, not
                        // on the data source. They use the order status picked in the main form's
                        // combo, and no selection passes null.
                        if (Program.frm1.ChkAutomatShoptet.Checked)
                        {
                            errorMessageTmp = await Program.frm1.ShoptetObj.WritePackageDataToShoptet(order.NumberOrder, order.GetCarrierIds(), Program.frm1.CmbShoptetSendDataOrderStatus.SelectedValue?.ToString(), false, order);
                            if (!string.IsNullOrEmpty(errorMessageTmp))
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při zápisu dat do Shoptetu: " + errorMessageTmp;
                            }
                        }
                    }

                    using (new HourGlass())
                    {
                        if (Program.frm1.ChkAutomatFastcentrik.Checked)
                        {
                            errorMessageTmp = await Program.frm1.FastcentrikObj.WritePackageDataToFastcentrikAsync(order.NumberOrder, order.GetCarrierIds(), Program.frm1.CmbFastcentrikSendDataOrderStatus.SelectedValue?.ToString(), false, Program.frm1.ChkAutomatFastcentrikSendMail.Checked);

                            if (!string.IsNullOrEmpty(errorMessageTmp))
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při zápisu dat do Fastcentriku: " + errorMessageTmp;
                            }
                        }
                    }

                    using (new HourGlass())
                    {
                        // The final write to the data source. For Pohoda both MDB and SQL/E1 may
                        // run, each with its own catch. The other sources exclude one another by
                        // ActualDataSource.
                        if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "pohoda")
                        {
                            string PohodaErr = "";
                            if (Program.frm1.ChkSaveDataToPohodaMDB.Checked)
                            {
                                try
                                {
                                    string AllCarrierIds = order.GetCarrierIds();
                                    string AllCarrierUrls = order.GetCarrierUrls();

                                    PohodaErr = await Program.frm1.PohodaObj.WriteDataToPohodaMDB(AllCarrierIds, AllCarrierUrls, "Odesláno", svoz.date_internal, DateTime.MinValue,
                                        Program.frm1.DbObj.ActualDatabase, order.PohodaNumber);
                                    if (!string.IsNullOrEmpty(PohodaErr))
                                    {
                                        throw new Exception(PohodaErr);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (!string.IsNullOrEmpty(mailErr))
                                    {
                                        mailErr += Environment.NewLine;
                                    }

                                    mailErr = mailErr + "Chyba při ukládání dat do Pohody k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                                }
                            }

                            if (Program.frm1.ChkSaveDataToPohodaSQLE1.Checked)
                            {
                                try
                                {
                                    string AllCarrierIds = order.GetCarrierIds();
                                    string AllCarrierUrls = order.GetCarrierUrls();

                                    // The custom-parameter flag and the field names typed in the
                                    // main form are passed through together with order.ZFList.
                                    PohodaErr = await Program.frm1.PohodaObj.WriteDataToPohodaSQLE1(
                                        AllCarrierIds, AllCarrierUrls, "Odesláno", svoz.date_internal, DateTime.MinValue,
                                        Program.frm1.DbObj.ActualDatabase, order.PohodaNumber, Program.frm1.ChkPohodaE1UseCustomParams.Checked, 
                                        Program.frm1.TxtPohodaE1CustomParamsCarrierNrField.Text, Program.frm1.TxtPohodaE1CustomParamsTrackUrlField.Text,
                                        Program.frm1.TxtPohodaE1CustomParamsStatusField.Text, Program.frm1.TxtPohodaE1CustomParamsStatusDateField.Text,
                                        Program.frm1.TxtPohodaE1CustomParamsDeliveredDateField.Text, false, order.ZFList);
                                    if (!string.IsNullOrEmpty(PohodaErr))
                                    {
                                        throw new Exception(PohodaErr);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (!string.IsNullOrEmpty(mailErr))
                                    {
                                        mailErr += Environment.NewLine;
                                    }

                                    mailErr = mailErr + "Chyba při ukládání dat do Pohody SQL/E1 k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                                }
                            }
                        }
                        else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "retailys")
                        {
                            // Tracking numbers are written first, and the order is then set as
                            // sent even when the first call returned an error. Both error texts
                            // are combined and thrown together.
                            FazObjErrMail = "";

                            try
                            {
                                string ShipperIds = order.GetCarrierIds();
                                string AllCarrierUrls = order.GetCarrierUrls();

                                FazObjErrMail = await Program.frm1.RetailysObj.WriteTrackingNumberToRetailys(ShipperIds,
                                    order.PohodaId, order.ShipperId, false);

                                string SetOrderAsSentErr = await Program.frm1.RetailysObj.SetOrderAsSent(order.PohodaId);
                                if (!string.IsNullOrEmpty(SetOrderAsSentErr))
                                {
                                    FazObjErrMail += SetOrderAsSentErr;
                                }

                                if (!string.IsNullOrEmpty(FazObjErrMail))
                                {
                                    throw new Exception(FazObjErrMail);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při ukládání dat do Retailysu k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                            }
                        }
                        else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "cyrilor")
                        {
                            errorMessageTmp = "";

                            try
                            {
                                errorMessageTmp = await Program.frm1.CyrilorObj.SendShipmentInfoToCyrilorWebhook(order, "Odesláno",
                                    -10, "", false);

                                if (!string.IsNullOrEmpty(errorMessageTmp))
                                {
                                    throw new Exception(errorMessageTmp);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při ukládání dat do Cyrilor API k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                            }
                        }
                        else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "baselinker")
                        {
                            errorMessageTmp = "";

                            try
                            {
                                errorMessageTmp = await Program.frm1.BaseLinkerObj.SendShipmentInfoToBaselinkerWebhook(order, -10, "",
                                    Program.frm1.CmbBLOrderStatusListAfterSendData.SelectedValue?.ToString());

                                if (!string.IsNullOrEmpty(errorMessageTmp))
                                {
                                    throw new Exception(errorMessageTmp);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při ukládání dat do BaseLinker API k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                            }
                        }
                        else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "moneys3")
                        {
                            errorMessageTmp = "";

                            try
                            {
                                errorMessageTmp = await Program.frm1.MoneyS3Obj.WriteShipmentInfoToMoneyS3(order, "Odesláno",
                                    svoz.date_internal, DateTime.MinValue, Program.frm1.DbObj.ActualDatabase, 
                                    Program.frm1.TxtMoneyS3PackagesNumbersCustomParamName.Text, Program.frm1.TxtMoneyS3TrackUrlsCustomParamName.Text,
                                    Program.frm1.TxtMoneyS3StatusCustomParamName.Text, Program.frm1.TxtMoneyS3StatusDateCustomParamName.Text, 
                                    Program.frm1.TxtMoneyS3DeliveredDateCustomParamName.Text, Program.frm1.ChkMoneyS3WriteData.Checked, false);

                                if (!string.IsNullOrEmpty(errorMessageTmp))
                                {
                                    throw new Exception(errorMessageTmp);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při ukládání dat do Money S3 k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                            }
                        }
                        else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "moneys4")
                        {
                            errorMessageTmp = "";

                            try
                            {
                                errorMessageTmp = await Program.frm1.MoneyS4Obj.WriteShipmentInfoToMoneyS4(order, "Odesláno",
                                    svoz.date_internal, DateTime.MinValue, Program.frm1.DbObj.ActualDatabase,
                                    Program.frm1.TxtMoneyS4PackagesNumbersCustomParamName.Text, Program.frm1.TxtMoneyS4TrackUrlsCustomParamName.Text,
                                    Program.frm1.TxtMoneyS4StatusCustomParamName.Text, Program.frm1.TxtMoneyS4StatusDateCustomParamName.Text,
                                    Program.frm1.TxtMoneyS4DeliveredDateCustomParamName.Text, Program.frm1.ChkMoneyS4WriteData.Checked, false);

                                if (!string.IsNullOrEmpty(errorMessageTmp))
                                {
                                    throw new Exception(errorMessageTmp);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!string.IsNullOrEmpty(mailErr))
                                {
                                    mailErr += Environment.NewLine;
                                }

                                mailErr = mailErr + "Chyba při ukládání dat do Money API k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                            }
                        }
                    }
                }
                else
                {
                    // For an individual database only the cyrilor data source gets a write-back,
                    // and this call passes true where the call above passes false.
                    if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "cyrilor")
                    {
                        errorMessageTmp = "";

                        try
                        {
                            errorMessageTmp = await Program.frm1.CyrilorObj.SendShipmentInfoToCyrilorWebhook(order, "Odesláno",
                                -10, "", true);

                            if (!string.IsNullOrEmpty(errorMessageTmp))
                            {
                                throw new Exception(errorMessageTmp);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (!string.IsNullOrEmpty(mailErr))
                            {
                                mailErr += Environment.NewLine;
                            }

                            mailErr = mailErr + "Chyba při ukládání dat do Cyrilor API k dokladu č. " + order.PohodaNumber + ": " + ex.Message;
                        }
                    }
                }

                // The error text is mailErr and smsErr joined by a new line, or only one of them
                // when the other is empty. It is returned and, if asked, shown on the main grid
                // row.
                if ((!string.IsNullOrEmpty(mailErr) || (!string.IsNullOrEmpty(smsErr))))
                {
                    string Err = mailErr;
                    if (!string.IsNullOrEmpty(Err))
                    {
                        Err += Environment.NewLine;
                    }

                    Err += smsErr;

                    int OrderIndex = -1;
                    b = Err;
                    if (SaveErrorsToMainGrid)
                    {
                        DataGridViewRow errorRow = Program.frm1.dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["order_id"].Value.ToString().Equals(order.StringId)).FirstOrDefault();
                        if (errorRow != null)
                        {
                            OrderIndex = errorRow.Index;
                            Program.frm1.FillErrorMessage(OrderIndex, Err, false);
                        }
                    }
                }
                else
                {
                    // On success the row's error cell is cleared, so text from an earlier run does
                    // not stay after a good rerun.
                    b = "";
                    if (SaveErrorsToMainGrid)
                    {
                        DataGridViewRow row = Program.frm1.dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["order_id"].Value.ToString().Equals(order.StringId)).FirstOrDefault();
                        //Chyba se ulozi jen za predpokladu, ze se objekt nasel
                        if (row != null)
                        {
                            Program.frm1.FillErrorMessage(row.Index, "", false);
                        }
                    }
                }
            }

            // The clients are handed back even when they were created here, so
            // OrderTransportForOneShipper can pass them to the next order and dispose them at the
            // end.
            return (order.StringId, b, MailKitClient, GService, MSgraphClient, lHromadneUlozeni, CanProcessActions);
        }

        /// <summary>
        /// metoda projede vsechny objednavky pro jeden sender/shipper a odesle je vsechny
        /// </summary>
        public async Task<Dictionary<string, string>> OrderTransportForOneShipper(DataGridView senderGrid, int RowIndex, bool SaveErrorsToMainGrid = true, bool OnlyActionsAfterOrder = false)
        {
            // Maps each record's StringId to its error text, which is empty when all went well.
            // Later batch errors are appended to the same entries, and the map is the method's
            // result.
            System.Collections.Generic.Dictionary<string, string> StringIdError = new System.Collections.Generic.Dictionary<string, string>();
            // The order button cell's Tag must hold this carrier's List<Record>. It is cast before
            // the try block, so a wrong Tag is not caught inside this method.
            DataGridViewButtonCell gridButton = (DataGridViewButtonCell)senderGrid["order", RowIndex];

            // The hidden shipper_id cell decides the path below: local PDF for osobni_odber and
            // rozvoz, a carrier call for every other value.
            DataGridViewTextBoxCell gridSenderId = (DataGridViewTextBoxCell)senderGrid["shipper_id", RowIndex];
            CalendarCell? gridDate = null;
            DataGridViewTextBoxCell? gridNote = null;
            // Date and note are read only when data is really sent. Actions-only mode never
            // touches these cells.
            if (!OnlyActionsAfterOrder)
            {
                gridDate = (CalendarCell)senderGrid["date", RowIndex];
                gridNote = (DataGridViewTextBoxCell)senderGrid["note", RowIndex];
            }

            System.Collections.Generic.List<Record> ListOfRecordsTmp = (System.Collections.Generic.List<Record>)gridButton.Tag;
            System.Collections.Generic.List<Package> Packages = new System.Collections.Generic.List<Package>();
            System.Collections.Generic.List<Record> ListOfRecordsWithPackagesForBatchPrinting = new System.Collections.Generic.List<Record>();
            // Only records with a non-null ListOfPackages add packages and go to the batch-print
            // list. Every record in the Tag list still gets its follow-up actions below.
            foreach (Record RecordTalralioKlic in ListOfRecordsTmp)
            {
                if (RecordTalralioKlic.ListOfPackages != null)
                {
                    Packages.AddRange(RecordTalralioKlic.ListOfPackages);
                    ListOfRecordsWithPackagesForBatchPrinting.Add(RecordTalralioKlic);
                }
            }

            //zapsani ok do gridu a ziskani svozu.
            DataGridViewTextBoxCell GridCellOK = (DataGridViewTextBoxCell)senderGrid["result", RowIndex];

            // Start as null and are filled by the per-order calls. They are disposed in the
            // finally block whatever happens.
            MailKit.Net.Smtp.SmtpClient? MailKitClient = null;
            Google.Apis.Gmail.v1.GmailService? GService = null;
            Microsoft.Graph.GraphServiceClient? MSgraphClient = null;

            try
            {
                try
                {
                    Svoz svoz = null;

                    //provadet jen v pripade, ze se opravdu posilaji data
                    if (!OnlyActionsAfterOrder)
                    {
                        DateTime gridDateVal = DateTime.MinValue;
                        // An empty or unparsable date leaves gridDateVal at DateTime.MinValue,
                        // because TryParse gives that value on failure.
                        if ((gridDate?.Value != null) && (!string.IsNullOrEmpty(gridDate.Value.ToString())))
                        {
                            DateTime.TryParse(gridDate.Value.ToString(), out gridDateVal);
                        }

                        string gridNoteVal = (string)gridNote?.Value;

                        // osobni_odber and rozvoz call no carrier. A PDF is made locally from the
                        // records, with the third argument false for osobni_odber and true for
                        // rozvoz.
                        if (((gridSenderId?.Value?.ToString() == "osobni_odber")) || ((gridSenderId?.Value?.ToString() == "rozvoz")))
                        {
                            string PdfFilePath = "";
                            if (gridSenderId?.Value?.ToString() == "osobni_odber")
                            {
                                PdfFilePath = Functions.OsobniOdberMakePdfFromIds(ListOfRecordsWithPackagesForBatchPrinting, Balikobot.JmenoDopravce(gridSenderId.Value.ToString()), false, Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text));
                            }
                            else if (gridSenderId?.Value?.ToString() == "rozvoz")
                            {
                                PdfFilePath = Functions.OsobniOdberMakePdfFromIds(ListOfRecordsWithPackagesForBatchPrinting, Balikobot.JmenoDopravce(gridSenderId.Value.ToString()), true, Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text));
                            }

                            // A Svoz is built locally with fixed values. labels_url points to the
                            // local PDF only when that file exists.
                            svoz = new Svoz
                            {
                                order_id = 12345,
                                file_url = new Uri("http://www.google.cz"),
                                handover_url = new Uri("http://www.google.cz"),
                                labels_url = new Uri("http://www.google.cz")
                            };

                            if (!string.IsNullOrEmpty(PdfFilePath) && File.Exists(PdfFilePath))
                            {
                                svoz.labels_url = new Uri(PdfFilePath);
                            }
                        }
                        else
                        {
                            // Every other shipper sends its packages, date and note through
                            // BBotObj.OrderAsync. An exception here lands in the catch below, so
                            // no follow-up actions run and the result cell shows the error.
                            svoz = await Program.frm1.BBotObj.OrderAsync(gridSenderId.Value.ToString(), gridDateVal, gridNoteVal, Packages);
                        }

                        // date_internal is the grid date when one was given, and the current time
                        // otherwise. For example, an empty date cell gives MinValue, fails the
                        // check, and the send moment is used. Follow-up steps write date_internal
                        // as the sent date.
                        svoz.date = gridDateVal;
                        if (svoz.date > DateTime.MinValue)
                        {
                            svoz.date_internal = svoz.date;
                        }
                        else
                        {
                            svoz.date_internal = DateTime.Now;
                        }
                        svoz.note = gridNoteVal;
                        gridNoteVal = null;
                    }

                    #region V teto oblasti se nachazi veci, ktere je treba udelat po uspesnem odeslani objednavky na server

                    // Collects the records whose follow-up step asked to be saved, so they can be
                    // stored in one call after the loop.
                    System.Collections.Generic.List<Record> ListProHromadneUlozeni = new System.Collections.Generic.List<Record>();

                    // True for the upgates data source. Tracking codes are then collected per
                    // record and written in one batch after the loop.
                    bool DaldezaCloudsSendOrder = (Program.frm1.SetObj.OtherSettings.ActualDataSource == "upgates");

                    // Each entry keeps PohodaNumber for matching the batch result and StringId for
                    // finding the record's error entry.
                    System.Collections.Generic.List<(string PohodaNumber, string CarrierParams, string ChangedStateOrRecept, string StringId)> UpgatesCdatabaseRecords = new System.Collections.Generic.List<(string PohodaNumber, string CarrierParams, string ChangedStateOrRecept, string StringId)>();

                    //pokud se neprovadi jen akce po vytvoreni objednavky, pak se akce provedou pro vsechny objednavky, jinak se provedou jen u objednavek, ktere uz maji odeslana data dopravci
                    foreach (Record RecordTalralioKlic in ListOfRecordsTmp)
                    {
                        // Records are handled one at a time with await, in list order. Each call
                        // receives the mail clients handed back by the previous one.
                        string Key = RecordTalralioKlic.StringId;

                        (string OrderId, string ErrorMessage, MailKit.Net.Smtp.SmtpClient SmtpClient, Google.Apis.Gmail.v1.GmailService GMailService, Microsoft.Graph.GraphServiceClient MSGraphClient, bool HromadneUlozeni, bool CanProcessActions) OneOrderAdditionalActions = await AdditionalActionsOneOrder(svoz, RecordTalralioKlic, MailKitClient, GService, MSgraphClient, gridSenderId.Value.ToString(), SaveErrorsToMainGrid, OnlyActionsAfterOrder);

                        Key = OneOrderAdditionalActions.OrderId;

                        // The indexer overwrites, so a StringId that appears twice keeps the later
                        // error text.
                        StringIdError[Key] = OneOrderAdditionalActions.ErrorMessage;

                        MailKitClient = OneOrderAdditionalActions.SmtpClient;
                        GService = OneOrderAdditionalActions.GMailService;
                        MSgraphClient = OneOrderAdditionalActions.MSGraphClient;
                        bool ChciUlozitHromadne = OneOrderAdditionalActions.HromadneUlozeni;
                        bool CanProcessActions = OneOrderAdditionalActions.CanProcessActions;

                        //pokud bude treba ulozit, pak se provede ulozeni
                        if (ChciUlozitHromadne)
                        {
                            ListProHromadneUlozeni.Add(RecordTalralioKlic);
                        }

                        // Only records whose actions ran join the batch. In actions-only mode a
                        // record without a stored Svoz is left out.
                        if (DaldezaCloudsSendOrder && CanProcessActions)
                        {
                            UpgatesCdatabaseRecords.Add((RecordTalralioKlic.PohodaNumber, RecordTalralioKlic.GetCarrierIds(), Program.frm1.CmbUpgatesOrderStatusAfterSendData.SelectedValue?.ToString(), Key));
                        }

                    }//konec jednotlive objednavky

                    // send multiple orders to upgates
                    if (DaldezaCloudsSendOrder && (UpgatesCdatabaseRecords != null) && (UpgatesCdatabaseRecords.Count() > 0))
                    {
                        // The batch write returns errors keyed by PohodaNumber. Each one gets a
                        // prefix and is appended to that record's error, after a new line when an
                        // error was already there.
                        System.Collections.Generic.Dictionary<string, string?>? UpgatesErrors = await Program.frm1.UpgatesObj.WriteTrackingCodesToUpgatesMany(UpgatesCdatabaseRecords.Select(o => (o.PohodaNumber, o.CarrierParams, o.ChangedStateOrRecept)).ToList());

                        if ((UpgatesErrors != null) &&(UpgatesErrors.Count() > 0))
                        {
                            foreach ((string PohodaNumber, string CarrierParams, string ChangedStateOrRecept, string StringId) o in UpgatesCdatabaseRecords.ToList())
                            {
                                // Records missing from the returned map, or mapped to an empty
                                // message, keep their error text unchanged.
                                if (UpgatesErrors.TryGetValue(o.PohodaNumber, out string? UpgatesErrorMessage) && !string.IsNullOrEmpty(UpgatesErrorMessage))
                                {
                                    UpgatesErrorMessage = "Chyba při ukládání dat do Upgates k dokladu č. " + o.PohodaNumber + ": " + UpgatesErrorMessage;

                                    string PredchoziChyba = StringIdError.TryGetValue(o.StringId, out string? Ch) ? Ch : "";
                                    string NovaChyba = string.IsNullOrEmpty(PredchoziChyba)
                                        ? UpgatesErrorMessage
                                        : (PredchoziChyba + Environment.NewLine + UpgatesErrorMessage);
                                    
                                    StringIdError[o.StringId] = NovaChyba;

                                    if (SaveErrorsToMainGrid)
                                    {
                                        DataGridViewRow row = Program.frm1.dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["order_id"].Value.ToString().Equals(o.StringId)).FirstOrDefault();
                                        //Chyba se ulozi jen za predpokladu, ze se objekt nasel
                                        if (row != null)
                                        {
                                            Program.frm1.FillErrorMessage(row.Index, NovaChyba, false);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //ted bude efektivni to ulozit vsechno pohromade.
                    if ((ListProHromadneUlozeni != null) && (ListProHromadneUlozeni.Count() > 0))
                    {
                        // In send mode, SetAggSvozMany applies the Svoz to the records before
                        // saving, and its returned list is what gets saved. In actions-only mode
                        // the records are saved as they are.
                        if (!OnlyActionsAfterOrder)
                        {
                            //pri klasickem odeslani objednavek se provede aktualizace svozu u dokladu ulozeneho v DB
                            ListProHromadneUlozeni = RecordAggregated.SetAggSvozMany(ListProHromadneUlozeni, svoz, Program.frm1.ChkNetworkSecurity.Checked);
                        }

                        // Returns one flag per record, matched by position with the saved list.
                        System.Collections.Generic.List<bool> ListOfSave = Program.frm1.DbObj.SaveRecordsMany(ListProHromadneUlozeni, Program.frm1.ChkNetworkSecurity.Checked);
                        
                        // The loop stops at the shorter of the two lists. A null ListOfSave skips
                        // it, because the lifted comparison with null is false.
                        for (int i = 0; i < ListProHromadneUlozeni.Count() && i < ListOfSave?.Count(); i++)
                        {
                            if (!ListOfSave[i])
                            {
                                // The wording depends on the mode, and the StringId is added so
                                // the failing record can be found. The text is appended to any
                                // earlier error for that record.
                                string Err = 
                                    (OnlyActionsAfterOrder ? "Nepodařilo se uložit údaje o dokladu do databáze po provedení akcí." 
                                        : "Nepodařilo se uložit údaje o svozu do databáze, po dalším načtení se doklad nabídne k odeslání znovu.") 
                                    + " ID problémového záznamu je: " + ListProHromadneUlozeni[i].StringId;

                                //Ulozi se na hlavni grid, pokud se to ma provest, a zaroven se pak vrati chyba v teto metode
                                string PredchoziChyba = StringIdError.TryGetValue(ListProHromadneUlozeni[i].StringId, out string? Ch) ? Ch : "";
                                string NovaChyba = string.IsNullOrEmpty(PredchoziChyba)
                                        ? Err
                                        : (PredchoziChyba + Environment.NewLine + Err);
                                StringIdError[ListProHromadneUlozeni[i].StringId] = NovaChyba;
                                if (SaveErrorsToMainGrid)
                                {
                                    DataGridViewRow row = Program.frm1.dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["order_id"].Value.ToString().Equals(ListProHromadneUlozeni[i].StringId)).FirstOrDefault();
                                    if (row != null)
                                    {
                                        Program.frm1.FillErrorMessage(row.Index, StringIdError[ListProHromadneUlozeni[i].StringId], false);
                                    }
                                }
                            }
                        }
                    }

                    //close connect to Pohoda if needed
                    if (!Program.frm1.DbObj.IsIndividualDb() && (Program.frm1.SetObj.OtherSettings.ActualDataSource == "pohoda"))
                    {
                        // Pohoda connections are closed once per carrier row, after all orders and
                        // the batch save, not inside the per-order steps.
                        if (Program.frm1.ChkSaveDataToPohodaMDB.Checked)
                        {
                            Program.frm1.PohodaObj.CloseConnectToMdb();
                        }

                        if (Program.frm1.ChkSaveDataToPohodaSQLE1.Checked)
                        {
                            Program.frm1.PohodaObj.CloseConnectToSQL();
                        }
                    }

                    //all is ok, set results to datadridview
                    if (!OnlyActionsAfterOrder)
                    {
                        // This text is what both click handlers compare against to decide whether
                        // to ask before resending. The link cells get the handover and label
                        // addresses.
                        GridCellOK.Value = "Data odeslána";
                        ((DataGridViewLinkCell)senderGrid["arch", RowIndex]).Value = svoz.handover_url;
                        ((DataGridViewLinkCell)senderGrid["labels", RowIndex]).Value = svoz.labels_url;                  
                    }
                    else
                    {
                        // In actions-only mode the grid row is left unchanged and only a
                        // confirmation box is shown.
                        MessageBox.Show("Požadované akce byly provedeny.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    ListProHromadneUlozeni = null;
                    #endregion
                    svoz = null;
                    UpgatesCdatabaseRecords = null;
                }
                catch (Exception exSend)
                {
                    // Any exception from sending, follow-up or saving ends the row's work. Its
                    // text replaces the result cell, which then no longer matches the sent text,
                    // so a later click resends without asking.
                    GridCellOK.Value = Functions.GetExceptionText(exSend);
                }
            }
            finally
            {
                //close connections
                MailKitClient = await Functions.DisposeSmtpClient(MailKitClient);
                // The finally block disposes all three clients, also after an exception. Each
                // dispose helper returns the value that is stored back.
                GService = Functions.DisposeGMailService(GService);
                MSgraphClient = Functions.DisposeMSgraphClient(MSgraphClient);
            }

            // Records reached before an exception keep their entries. Later records have none.
            return StringIdError;
        }

        private async void dataGridPrint_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;
            // The order button sends data for this row. A header click has RowIndex -1 and is
            // ignored.
            if (senderGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && senderGrid.Columns[e.ColumnIndex].Name == "order" && e.RowIndex >= 0)
            {
                bool? Continue = true;


                DataGridViewTextBoxCell GridCellOK = (DataGridViewTextBoxCell)senderGrid["result", e.RowIndex];
                DataGridViewTextBoxCell GridCellShipper = (DataGridViewTextBoxCell)senderGrid["shipper", e.RowIndex];
                DataGridViewLinkCell GridLinkArch = (DataGridViewLinkCell)senderGrid["arch", e.RowIndex];
                DataGridViewLinkCell GridLinkLabels = (DataGridViewLinkCell)senderGrid["labels", e.RowIndex];
                string GridValues = GridCellOK.Value?.ToString();
                string ShipperValues = GridCellShipper.Value?.ToString();
                // A row whose result reads Data odeslána, ignoring case, was already sent. The
                // question defaults to No, and Yes clears the result and both link cells before
                // sending again.
                if (!string.IsNullOrEmpty(GridValues) && GridValues.Equals("Data odeslána", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (MessageBox.Show("U dopravce " + ShipperValues + " už byla data pravděpodobně odeslána. Chcete data odeslat znovu?", "Pozor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        Continue = true;
                        GridCellOK.Value = GridLinkArch.Value = GridLinkLabels.Value = "";
                    }
                    else
                    {
                        Continue = false;
                    }
                }
                if (Continue == true)
                {
                    // The returned errors are not used here. OrderTransportForOneShipper has
                    // already put them on the grids.
                    Dictionary<string, string> errorId = await OrderTransportForOneShipper(senderGrid, e.RowIndex);
                }
            }
            else if (senderGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && senderGrid.Columns[e.ColumnIndex].Name == "order_actions" && e.RowIndex >= 0)
            {
                string? Pocet = ((DataGridViewTextBoxCell)senderGrid["count", e.RowIndex])?.Value?.ToString();
                // The count cell appears in the question. Yes reruns only the follow-up actions,
                // with errors saved to the main grid and each record's stored Svoz used.
                if (MessageBox.Show("Chcete pro " + Pocet + " zásilek ZNOVU provést akce, které se provádějí po odeslání dat?" + Environment.NewLine + "Tzn. odeslání e-mailů a SMS klientům, zápis dat do Pohody/FlexiBee atd. Neodešlou se žádná data dopravci, pouze se provedou tyto akce. " + Environment.NewLine + "Akce se provedou pouze pro zásilky, které již mají odeslaná data, je tedy potřeba toto tlačítko používat až PO odeslání dat, pokud se akce z nějakého důvodu neprovedly již při odeslání dat.", "Pozor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Dictionary<string, string> errorId = await OrderTransportForOneShipper(senderGrid, e.RowIndex, true, true);
                }
            }
            else if (senderGrid.Columns[e.ColumnIndex] is DataGridViewLinkColumn && e.RowIndex >= 0)
            {
                // A link cell prints its value. The arch column uses the protocol printer settings
                // and the labels column uses the label printer settings.
                DataGridViewLinkCell GridLink = (DataGridViewLinkCell)senderGrid[senderGrid.Columns[e.ColumnIndex].Name, e.RowIndex];
                string Link = GridLink.Value.ToString();
                if (senderGrid.Columns[e.ColumnIndex].Name == "arch")
                {
                    await TalneZo.Functions.PrintDataFromBBot(Link, Program.frm1.ChkPrintProtocolsAutomatically.Checked, Program.frm1.CmbListOfPrintersForProtocols, "", false, true, false);
                }
                else if (senderGrid.Columns[e.ColumnIndex].Name == "labels")
                {
                    await TalneZo.Functions.PrintDataFromBBot(Link, Program.frm1.ChkPrintLabelsAutomatically.Checked, Program.frm1.CmbListOfPrintersForLabels, "", false, true, false);
                }
            }
        }

        private async void BtnOrderTransportAll_Click(object sender, EventArgs e)
        {
            // ListOfORderTransportThreads is never filled. The rows are not run in parallel.
            System.Collections.Generic.List<int> ListOfORderTransportThreads = new System.Collections.Generic.List<int>();

            // Rows are handled one after another, each awaited before the next starts. Every
            // already-sent row asks its own question, the same way as the single-row button.
            for (int RowIndex = 0; RowIndex < dataGridOrder.Rows.Count; RowIndex++)
            {
                bool? Continue = true;
                DataGridViewTextBoxCell GridCellOK = (DataGridViewTextBoxCell)dataGridOrder["result", RowIndex];
                DataGridViewTextBoxCell GridCellShipper = (DataGridViewTextBoxCell)dataGridOrder["shipper", RowIndex];
                DataGridViewLinkCell GridLinkArch = (DataGridViewLinkCell)dataGridOrder["arch", RowIndex];
                DataGridViewLinkCell GridLinkLabels = (DataGridViewLinkCell)dataGridOrder["labels", RowIndex];
                string GridValues = GridCellOK.Value?.ToString();
                string ShipperValues = GridCellShipper.Value?.ToString();
                if (!string.IsNullOrEmpty(GridValues) && GridValues.Equals("Data odeslána", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (MessageBox.Show("U dopravce " + ShipperValues + " už byla data pravděpodobně odeslána. Chcete data odeslat znovu?", "Pozor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        Continue = true;
                        GridCellOK.Value = GridLinkArch.Value = GridLinkLabels.Value = "";
                    }
                    else
                    {
                        Continue = false;
                    }
                }
                if (Continue == true)
                {
                    // Runs in send mode with errors saved to the main grid. A failure in one row
                    // shows in that row's result cell and does not stop the next row.
                    Dictionary<string, string> errorId = await OrderTransportForOneShipper(dataGridOrder, RowIndex);
                }
            }
        }

        private void SaveStatsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }
    }
}
