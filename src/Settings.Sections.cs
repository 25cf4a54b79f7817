/*
 * Copies profile settings between the Settings object and the controls of the main window, which
 * is reached through Program.frm1. Each Fill method replaces a null argument with a default object
 * and writes every value into a control. Most GetActual methods build a fresh object from the
 * controls. OtherSettings, and EmailSettings when NewObject is false, are refilled in place
 * instead, so values without a control survive. Status, company and filter lists that only exist
 * in combo boxes or in the form's connector objects are written back only when those lists hold
 * items, so the matching Fill or load must run first. Several connector methods end by disposing
 * the REST client of the object they just configured.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// The remaining Fill*Settings (profile into the main window's controls) and
    /// GetActual*Settings (controls back into the profile) pairs; each GetActual is the mirror of
    /// its Fill. Lists that the controls only show (companies, statuses, filters of a connector)
    /// are taken back from the form's connector object, which the Fill handed them to.
    /// </summary>
    public partial class Settings
    {
        /// <summary>
        /// Names the static price settings used by the carrier functions (using static only).
        /// </summary>
        public static class CenyWSettings
        {
        }

        /// <summary>
        /// Id of the stored profile as text; null for a profile that was never stored or loaded.
        /// </summary>
        [LiteDB.BsonIgnore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string IDsettings
        {
            // Derived from StringId on every read. The three ignore attributes keep this computed
            // value out of LiteDB, MongoDB and Json.NET serialization, so it is not written as a
            // field of its own.
            get { return StringId; }
        }

        /// <summary>
        /// The profile writes the Pohoda data (CON) into the Pohoda MDB file.
        /// </summary>
        [LiteDB.BsonIgnore]
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public bool SavePohodaCONtoMDB
        {
            // A profile without OtherSettings makes the null-conditional yield null. Comparing
            // with true turns that null into false instead of throwing.
            get { return OtherSettings?.PohodaSaveDataToMDB == true; }
        }

        /// <summary>
        /// A value outside the control's range would throw when assigned, so it is clamped.
        /// </summary>
        private static void SetNumericValue(NumericUpDown Num, decimal Value)
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // the value is capped at Maximum first and then raised to Minimum. Example with range
            // 0..100: a stored 250 becomes 100, and -5 becomes 0.
            Num.Value = Math.Max(Num.Minimum, Math.Min(Num.Maximum, Value));
        }

        /// <summary>
        /// Shows a printer name stored in the profile even before the printer list is read.
        /// </summary>
        private static void SetPrinterInCombobox(ComboBox Cmb, string PrinterName)
        {
            // A null or empty name changes nothing, so the combo box keeps whatever selection it
            // already had.
            if (!string.IsNullOrEmpty(PrinterName))
            {
                // The name is added only when it is missing, which prevents duplicate entries when
                // the printer list was already read or Fill runs twice. Contains compares strings
                // by value.
                if (!Cmb.Items.Contains(PrinterName))
                {
                    Cmb.Items.Add(PrinterName);
                }
                Cmb.SelectedItem = PrinterName;
            }
        }

        /// <summary>
        /// Unlike SetPrinterInCombobox, an unknown value is never added. The selection changes only
        /// for a value that is already an item; otherwise the current selection stays and is what
        /// GetActualOtherSettings reads back.
        /// </summary>
        private static void SetStringItemInCombobox(ComboBox Cmb, string Value)
        {
            if (!string.IsNullOrEmpty(Value) && Cmb.Items.Contains(Value))
            {
                Cmb.SelectedItem = Value;
            }
        }

        private static Dictionary<string, string> ComboboxItemsToDict(ComboBox Cmb)
        {
            // Only KeyValuePair<string, string> items pass OfType; other item types are skipped.
            // Grouping by key keeps the first value of a repeated key, so ToDictionary cannot
            // throw on duplicates. Example: items (A,x), (B,y), (A,z) give {A: x, B: y}. An empty
            // combo box gives an empty dictionary, which is why callers test Items.Count first.
            return Cmb.Items?.OfType<KeyValuePair<string, string>>().GroupBy(x => x.Key).ToDictionary(x => x.Key, x => x.First().Value);
        }

        #region Pohoda, carrier API, e-mail, SMS, mapping, branches

        public void GetActualPohodaSettings()
        {
            // The whole dictionary is replaced. Its keys are the controls' Name values, so
            // renaming one of these text boxes also changes the key under which its value is
            // stored.
            PohodaSettings = new Dictionary<string, string>
            {
                [Program.frm1.txtPohodaMserverUrl.Name] = Program.frm1.txtPohodaMserverUrl.Text,
                [Program.frm1.txtPohodaName.Name] = Program.frm1.txtPohodaName.Text,
                [Program.frm1.txtPohodaPass.Name] = Program.frm1.txtPohodaPass.Text,
                [Program.frm1.txtPohodaAccountUnit.Name] = Program.frm1.txtPohodaAccountUnit.Text
            };
        }

        public void GetActualBalikobotSettings()
        {
            // Built the same way as the Pohoda dictionary: a new dictionary keyed by control Name,
            // with each text box's current Text as the value.
            BalikobotSettings = new Dictionary<string, string>
            {
                [Program.frm1.TxtBbApiName.Name] = Program.frm1.TxtBbApiName.Text,
                [Program.frm1.TxtBbApiKey.Name] = Program.frm1.TxtBbApiKey.Text,
                [Program.frm1.TxtBbEshopId.Name] = Program.frm1.TxtBbEshopId.Text
            };
        }

        public void FillEmailSettings(Email Email)
        {
            // Only the local parameter is replaced; the profile's EmailSettings field stays as it
            // was. The defaults of a new Email fill the controls.
            if (Email == null)
            {
                Email = new Email();
            }

            Program.frm1.TxtSmtpServer.Text = Email.SmtpServer;
            Program.frm1.TxtSmtpUsername.Text = Email.SmtpUsername;
            Program.frm1.TxtSmtpPass.Text = Email.SmtpPassword;
            // The port goes through SetNumericValue, so a stored port outside the control's range
            // shows as the nearest limit.
            SetNumericValue(Program.frm1.TxtSmtpPort, Email.SmtpPort);
            // Exactly one of the three radio buttons is set. Google wins when both OAuth flags are
            // true, and password login is used when neither is. Example: Google false and MS365
            // true check only radioMS365.
            Program.frm1.radioGoogle.Checked = Email.SmtpGoogleOAuth;
            Program.frm1.radioMS365.Checked = !Email.SmtpGoogleOAuth && Email.SmtpMS365OAuth;
            Program.frm1.radioPass.Checked = !Email.SmtpGoogleOAuth && !Email.SmtpMS365OAuth;

            Program.frm1.ChkSendMails.Checked = Email.MailAfterOrderSendMail;
            Program.frm1.TxtEmailFrom.Text = Email.MailAfterOrderEmailFrom;
            Program.frm1.TxtEmailCC.Text = Email.MailAfterOrderEmailCC;
            Program.frm1.TxtEmailSubject.Text = Email.MailAfterOrderEmailSubject;
            // The body editor exposes its content through BodyHtml rather than Text;
            // GetActualEmailSettings reads the same property back.
            Program.frm1.TxtEmailBodyHtml.BodyHtml = Email.MailAfterOrderEmailBody;
            Program.frm1.TxtEmailTestAddress.Text = Email.MailAfterOrderEmailTestAddress;
            Program.frm1.TxtEmailCustomHeaders.Text = Email.MailAfterOrderEmailCustomHeaders;
        }

        /// <summary>
        /// Mirror of GetActualSmsSettings: with true a new e-mail settings object is built, with
        /// false the existing one is refilled. The country templates are not in the form and are
        /// kept in both cases.
        /// </summary>
        public void GetActualEmailSettings(bool NewObject = true)
        {
            // The template list is captured before the object may be replaced, because a new Email
            // would otherwise lose it.
            List<EmailTemplate> templates = EmailSettings?.ListOfEmailTemplates;
            // With NewObject false but no existing object there is nothing to refill, so a new one
            // is built anyway.
            if (NewObject || EmailSettings == null)
            {
                EmailSettings = new Email();
            }
            // When the old object had no template list, the new object's own default list is left
            // in place.
            if (templates != null)
            {
                EmailSettings.ListOfEmailTemplates = templates;
            }

            EmailSettings.SmtpServer = Program.frm1.TxtSmtpServer.Text;
            EmailSettings.SmtpUsername = Program.frm1.TxtSmtpUsername.Text;
            EmailSettings.SmtpPassword = Program.frm1.TxtSmtpPass.Text;
            // The decimal from the control is cast to int, which drops any fraction; the value
            // already lies within the control's range.
            EmailSettings.SmtpPort = (int)Program.frm1.TxtSmtpPort.Value;
            EmailSettings.SmtpGoogleOAuth = Program.frm1.radioGoogle.Checked;
            EmailSettings.SmtpMS365OAuth = Program.frm1.radioMS365.Checked;
            // SmtpAuthNeeded is true only with the password radio button; either OAuth choice
            // stores false.
            EmailSettings.SmtpAuthNeeded = Program.frm1.radioPass.Checked;

            EmailSettings.MailAfterOrderSendMail = Program.frm1.ChkSendMails.Checked;
            EmailSettings.MailAfterOrderEmailFrom = Program.frm1.TxtEmailFrom.Text;
            EmailSettings.MailAfterOrderEmailCC = Program.frm1.TxtEmailCC.Text;
            EmailSettings.MailAfterOrderEmailSubject = Program.frm1.TxtEmailSubject.Text;
            // Read from BodyHtml, the same property FillEmailSettings wrote, so the HTML body
            // round-trips unchanged.
            EmailSettings.MailAfterOrderEmailBody = Program.frm1.TxtEmailBodyHtml.BodyHtml;
            EmailSettings.MailAfterOrderEmailTestAddress = Program.frm1.TxtEmailTestAddress.Text;
            EmailSettings.MailAfterOrderEmailCustomHeaders = Program.frm1.TxtEmailCustomHeaders.Text;
        }

        public void FillSmsSettings(SMS Sms)
        {
            // As in the other Fill methods, only the parameter is replaced; the defaults of a new
            // SMS fill the controls.
            if (Sms == null)
            {
                Sms = new SMS();
            }

            Program.frm1.TxtSmsAppId.Text = Sms.ApplicationId;
            Program.frm1.TxtSmsAppToken.Text = Sms.ApplicationToken;
            Program.frm1.TxtSmsSenderTextIdentification.Text = Sms.SenderTextIdentification;
            Program.frm1.TxtSmsSenderNumberIdentification.Text = Sms.SenderOwnNumberIdentification;
            // The sender identification type is selected through Functions.SetValueInCombobox, the
            // helper used for every value-backed combo box in this file.
            Functions.SetValueInCombobox(Program.frm1.CmbSmsSenderIdentification, Sms.SenderIdentificationType, true);
            Program.frm1.ChkSendSmsAfterOrder.Checked = Sms.SMSAfterOrder;
            Program.frm1.ChkSmsUnicode.Checked = Sms.SmsUnicode;
            Program.frm1.TxtSmsText.Text = Sms.SmsText;
            Program.frm1.TxtSmsTestNumber.Text = Sms.SmsTestNumber;

            // Called after every value has been copied into the controls, so nothing is read from
            // this object once its client is disposed. It also runs on the fresh default object
            // when null was passed.
            Sms.DisposeSMSRestClient();
        }

        /// <summary>
        /// The mapping grid itself is filled on demand (button in the form); an empty grid keeps
        /// the stored mapping list (see GetActualMappingSettings).
        /// </summary>
        public void FillMappingSettings(ServicesMapping Mapping)
        {
            // A null mapping shows the default AllowMapping of a new ServicesMapping.
            if (Mapping == null)
            {
                Mapping = new ServicesMapping();
            }

            // Only the enable checkbox is set here; the mapping grid is left untouched.
            Program.frm1.ChkAllowServiceMapping.Checked = Mapping.AllowMapping;
        }

        public void GetActualBranchesSettings()
        {
            // A new Branches object replaces the old one, so any Branches field not read below
            // returns to its constructor default.
            BranchesSettings = new Branches();
            // One order item code per carrier, each from its own text box. An empty text box
            // stores an empty string.
            BranchesSettings.CpOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeCP.Text;
            BranchesSettings.DpdOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeDPD.Text;
            BranchesSettings.GeisOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeGeis.Text;
            BranchesSettings.GlsOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeGLS.Text;
            BranchesSettings.PbhOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodePBH.Text;
            BranchesSettings.DhlOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeDHL.Text;
            BranchesSettings.SpsOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeSPS.Text;
            BranchesSettings.UpsOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeUPS.Text;
            BranchesSettings.PplOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodePPL.Text;
            BranchesSettings.UlozenkaOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeUlozenka.Text;
            BranchesSettings.ZasilkovnaOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeZasilkovna.Text;
            BranchesSettings.SpOrderItemCodeToFindParcelShop = Program.frm1.TxtItemCodeSP.Text;
            // The two search switches are independent checkboxes; both, one or neither may be on.
            BranchesSettings.UseOrderItemToFindParcelShop = Program.frm1.ChkUseOrderItemToFindParcelShop.Checked;
            BranchesSettings.UseShippingAddressToFindParcelShop = Program.frm1.ChkUseShippingAddressToFindParcelShop.Checked;
        }

        #endregion

        #region Printing, licence, filters

        public void FillPrinterSettings(Printer PrinterSettings)
        {
            // Only the parameter is replaced; a null argument shows the defaults of a new Printer.
            if (PrinterSettings == null)
            {
                PrinterSettings = new Printer();
            }

            // Goes through SetPrinterInCombobox, so a stored printer appears and is selected even
            // when the installed printer list has not been read yet.
            SetPrinterInCombobox(Program.frm1.CmbListOfPrintersForLabels, PrinterSettings.LabelsPrinterName);
            Program.frm1.ChkPrintLabelsAutomatically.Checked = PrinterSettings.PrintLabelsAutomatically;
            Program.frm1.ChkPrintLabelsDisablePositionDialog.Checked = PrinterSettings.PrintLabelsDisablePositionDialog;
            Program.frm1.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels.Checked = PrinterSettings.PrintLabelsDetectPrinterOnRemoteDesktop;
            Program.frm1.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Checked = PrinterSettings.PrintLabelsUncheckRowsAfterLabelsPrinted;
            Program.frm1.ChkFilterPrintedLabels.Checked = PrinterSettings.FilterPrintedLabels;

            // The protocol printer combo box is handled the same way as the label printer combo
            // box.
            SetPrinterInCombobox(Program.frm1.CmbListOfPrintersForProtocols, PrinterSettings.ProtocolsPrinterName);
            Program.frm1.ChkPrintProtocolsAutomatically.Checked = PrinterSettings.PrintProtocolsAutomatically;

            // All three report ids are clamped to their controls' ranges before being shown.
            SetNumericValue(Program.frm1.TxtOrdersReportId, PrinterSettings.OrdersReportId);
            SetNumericValue(Program.frm1.TxtInvoicesReportId, PrinterSettings.InvoicesReportId);
            SetNumericValue(Program.frm1.TxtVydejkyReportId, PrinterSettings.VydejkyReportId);
            Program.frm1.ChkPohodaInvoicePrintDD.Checked = PrinterSettings.PohodaInvoicePrintDD;
            Program.frm1.ChkIncludePDFInvoiceInMail.Checked = PrinterSettings.IncludePDFInvoiceInMail;
            Program.frm1.ChkIncludeISDOCInvoiceInMail.Checked = PrinterSettings.IncludeISDOCInvoiceInMail;
            Program.frm1.ChkIncludePDFInvoiceAsBase64.Checked = PrinterSettings.IncludePDFInvoiceAsBase64;
            Program.frm1.TxtDirForPDFInvoices.Text = PrinterSettings.DirForPDFInvoices;
        }

        public void GetActualPrinterSettings()
        {
            PrinterSettings = new Printer();
            // SelectedItem?.ToString() yields null when nothing is selected, so a combo box
            // without a selection stores null rather than the previous printer name.
            PrinterSettings.LabelsPrinterName = Program.frm1.CmbListOfPrintersForLabels.SelectedItem?.ToString();
            PrinterSettings.PrintLabelsAutomatically = Program.frm1.ChkPrintLabelsAutomatically.Checked;
            PrinterSettings.PrintLabelsDisablePositionDialog = Program.frm1.ChkPrintLabelsDisablePositionDialog.Checked;
            PrinterSettings.PrintLabelsDetectPrinterOnRemoteDesktop = Program.frm1.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels.Checked;
            PrinterSettings.PrintLabelsUncheckRowsAfterLabelsPrinted = Program.frm1.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Checked;
            PrinterSettings.FilterPrintedLabels = Program.frm1.ChkFilterPrintedLabels.Checked;

            PrinterSettings.ProtocolsPrinterName = Program.frm1.CmbListOfPrintersForProtocols.SelectedItem?.ToString();
            PrinterSettings.PrintProtocolsAutomatically = Program.frm1.ChkPrintProtocolsAutomatically.Checked;

            // Each report id is cast from decimal to int; values are already inside the control's
            // range.
            PrinterSettings.OrdersReportId = (int)Program.frm1.TxtOrdersReportId.Value;
            PrinterSettings.InvoicesReportId = (int)Program.frm1.TxtInvoicesReportId.Value;
            PrinterSettings.VydejkyReportId = (int)Program.frm1.TxtVydejkyReportId.Value;
            PrinterSettings.PohodaInvoicePrintDD = Program.frm1.ChkPohodaInvoicePrintDD.Checked;
            PrinterSettings.IncludePDFInvoiceInMail = Program.frm1.ChkIncludePDFInvoiceInMail.Checked;
            PrinterSettings.IncludeISDOCInvoiceInMail = Program.frm1.ChkIncludeISDOCInvoiceInMail.Checked;
            PrinterSettings.IncludePDFInvoiceAsBase64 = Program.frm1.ChkIncludePDFInvoiceAsBase64.Checked;
            // The PDF directory is stored exactly as typed, without any check that the folder
            // exists.
            PrinterSettings.DirForPDFInvoices = Program.frm1.TxtDirForPDFInvoices.Text;
        }

        /// <summary>
        /// Shows the stored licence. The premium functions are ticked only for a licence that the
        /// licence authority confirmed in this run.
        /// </summary>
        public void FillLicenseSettings(License LicenseSettings)
        {
            if (LicenseSettings == null)
            {
                // Only the parameter is replaced; a null licence shows empty text boxes and the
                // placeholder labels.
                LicenseSettings = new License();
            }

            // The dash placeholder is shown in the three read-only labels whenever the licence is
            // not both verified and valid.
            string pomlcky = "-----";
            Program.frm1.txtLicNumber.Text = LicenseSettings.LicenseNumber;
            Program.frm1.txtLicOwner.Text = LicenseSettings.LicenseOwner;
            Program.frm1.ChkLicenseCheckExpiration.Checked = LicenseSettings.CheckExpiration;
            Functions.SetValueInCombobox(Program.frm1.CmbLicenseCheckExpirationInterval, LicenseSettings.CheckExpirationInterval, true);

            // A null verdict means no confirmed licence in this run. Every premium checkbox below
            // then ends up unchecked.
            LicenseAuthority.Verdict verdict = License.GetVerifiedLicense();
            // Both conditions are needed: a verdict from this run and the stored IsLicenseValid
            // flag. Example: a stored valid licence with no verdict yet shows dashes.
            if (verdict != null && LicenseSettings.IsLicenseValid)
            {
                Program.frm1.lblLicNumber.Text = LicenseSettings.LicenseNumber;
                Program.frm1.lblLicOwner.Text = LicenseSettings.LicenseOwner;
                Program.frm1.lblLicExpiredDate.Text = LicenseSettings.ExpirationDate.ToShortDateString();
            }
            else
            {
                // A chained assignment writes the same placeholder into all three labels.
                Program.frm1.lblLicNumber.Text = Program.frm1.lblLicOwner.Text = Program.frm1.lblLicExpiredDate.Text = pomlcky;
            }
            // The verdict's flags are compared with true, so a null verdict gives false instead of
            // a NullReferenceException. The same pattern is used for all seven flags.
            Program.frm1.ChkLicenseAllowedBarcodeReader.Checked = verdict?.AllowBarcodeReader == true;
            Program.frm1.ChkLicenseAllowedFasterPrinting.Checked = verdict?.AllowFasterPrinting == true;
            Program.frm1.ChkLicenseAllowedAutomaticWeight.Checked = verdict?.AllowAutomaticWeight == true;
            Program.frm1.ChkLicenseAllowedExpeditionCheck.Checked = verdict?.AllowExpeditionCheck == true;
            Program.frm1.ChkLicenseWriteDataToPohoda.Checked = verdict?.AllowWriteDataToOtherSystems == true;
            Program.frm1.ChkLicenseAutomat.Checked = verdict?.AllowAutomat == true;
            Program.frm1.ChkLicenseIndividual.Checked = verdict?.AllowIndividual == true;
        }

        /// <summary>
        /// Number and owner come from the text boxes; validity and expiry only ever from
        /// CheckLicense, so they are carried over from the current licence object.
        /// </summary>
        public void GetActualLicenseSettings()
        {
            // The previous licence is kept only to carry its validity and expiry over; a missing
            // one counts as an invalid default licence.
            License old = LicenseSettings ?? new License();
            LicenseSettings = new License();
            LicenseSettings.LicenseNumber = Program.frm1.txtLicNumber.Text;
            LicenseSettings.LicenseOwner = Program.frm1.txtLicOwner.Text;
            // Validity survives only when number and owner are unchanged. Example: old licence
            // valid for number A, user types B, so IsLicenseValid becomes false until validity is
            // set again by the licence check.
            LicenseSettings.IsLicenseValid = old.IsLicenseValid && old.LicenseNumber == LicenseSettings.LicenseNumber && old.LicenseOwner == LicenseSettings.LicenseOwner;
            // The expiry date is copied even when validity was just dropped.
            LicenseSettings.ExpirationDate = old.ExpirationDate;
            LicenseSettings.CheckExpiration = Program.frm1.ChkLicenseCheckExpiration.Checked;
            // SelectedValue?.ToString() stores null when no interval is selected.
            LicenseSettings.CheckExpirationInterval = Program.frm1.CmbLicenseCheckExpirationInterval.SelectedValue?.ToString();
        }

        public void FillLicenseBaseSettings(LicenseBase LicenseBaseSettings)
        {
            if (LicenseBaseSettings == null)
            {
                // A null argument shows an empty number and the placeholder date.
                LicenseBaseSettings = new LicenseBase();
            }

            Program.frm1.txtBaseLicNumber.Text = LicenseBaseSettings.LicenseNumber;
            // DateTime.MinValue, the default of an unset date, is shown as the dash placeholder
            // instead of a date. Any later date is shown in short form.
            Program.frm1.lblBaseLicExpiredDate.Text = LicenseBaseSettings.ExpirationDate > DateTime.MinValue ? LicenseBaseSettings.ExpirationDate.ToShortDateString() : "-----";
        }

        private static void FillFilterSettings(Filter Filter, ListBox LstFilters, TextBox TxtDefaultFilter, ComboBox CmbFilters)
        {
            // The list is cleared first, so a second Fill replaces the entries instead of
            // appending to them.
            LstFilters.Items.Clear();
            if (Filter?.FilterNames?.Count > 0)
            {
                // Null names are dropped because a ListBox throws ArgumentNullException when a
                // null item is added.
                LstFilters.Items.AddRange(Filter.FilterNames.Where(x => x != null).Cast<object>().ToArray());
            }
            // A null Filter sets the text to null, which a TextBox shows as empty.
            TxtDefaultFilter.Text = Filter?.DefaultFilter;
            // The grid's filter combo box is rebuilt from the list box after nulls were removed,
            // with the default filter text passed along. Cast<string> holds because only strings
            // were added.
            Functions.FillComboboxWithFilters(CmbFilters, LstFilters.Items.Cast<string>().ToList(), TxtDefaultFilter.Text);
        }

        private static Filter ReadFilterSettings(ListBox LstFilters, TextBox TxtDefaultFilter)
        {
            // Always returns a new Filter. An empty list box gives an empty FilterNames list,
            // never null.
            return new Filter
            {
                FilterNames = LstFilters.Items.Cast<object>().Select(x => x.ToString()).ToList(),
                DefaultFilter = TxtDefaultFilter.Text
            };
        }

        public void FillOrderFilterSettings(Filter Filter)
        {
            // Orders, invoices and Vydejky share FillFilterSettings, each with its own list box,
            // default text box and grid combo box.
            FillFilterSettings(Filter, Program.frm1.lstFilterListOrders, Program.frm1.txtDefaultFilterOrders, Program.frm1.CmbOrdersFilters);
        }

        public void FillInvoiceFilterSettings(Filter Filter)
        {
            FillFilterSettings(Filter, Program.frm1.lstFilterListInvoices, Program.frm1.txtDefaultFilterInvoices, Program.frm1.CmbInvoicesFilters);
        }

        public void FillVydejkyFilterSettings(Filter Filter)
        {
            FillFilterSettings(Filter, Program.frm1.lstFilterListVydejky, Program.frm1.txtDefaultFilterVydejky, Program.frm1.CmbVydejkyFilters);
        }

        public void GetActualFilterSettings()
        {
            // All three agendas are read on every call, each into a new Filter object.
            PohodaOrderFilters = ReadFilterSettings(Program.frm1.lstFilterListOrders, Program.frm1.txtDefaultFilterOrders);
            PohodaInvoiceFilters = ReadFilterSettings(Program.frm1.lstFilterListInvoices, Program.frm1.txtDefaultFilterInvoices);
            PohodaVydejkyFilters = ReadFilterSettings(Program.frm1.lstFilterListVydejky, Program.frm1.txtDefaultFilterVydejky);
        }

        public void FillRetailysFilterSettings(FilterRetailys OrderFilters, FilterRetailys InvoiceFilters)
        {
            // Same steps as FillFilterSettings but without a grid combo box: clear, add the
            // non-null names, set the default text.
            Program.frm1.LstRetailysFilterListOrders.Items.Clear();
            if (OrderFilters?.FilterNames?.Count > 0)
            {
                Program.frm1.LstRetailysFilterListOrders.Items.AddRange(OrderFilters.FilterNames.Where(x => x != null).Cast<object>().ToArray());
            }
            Program.frm1.TxtRetailysDefaultFilterOrders.Text = OrderFilters?.DefaultFilter;

            // The invoice filters are filled independently, so a null OrderFilters does not affect
            // them.
            Program.frm1.LstRetailysFilterListInvoices.Items.Clear();
            if (InvoiceFilters?.FilterNames?.Count > 0)
            {
                Program.frm1.LstRetailysFilterListInvoices.Items.AddRange(InvoiceFilters.FilterNames.Where(x => x != null).Cast<object>().ToArray());
            }
            Program.frm1.TxtRetailysDefaultFilterInvoices.Text = InvoiceFilters?.DefaultFilter;
        }

        public void GetActualRetailysFilterSettings()
        {
            // Mirror of FillRetailysFilterSettings. Both objects are rebuilt from the list boxes,
            // so empty list boxes store empty lists.
            RetailysOrderFilters = new FilterRetailys
            {
                FilterNames = Program.frm1.LstRetailysFilterListOrders.Items.Cast<object>().Select(x => x.ToString()).ToList(),
                DefaultFilter = Program.frm1.TxtRetailysDefaultFilterOrders.Text
            };
            RetailysInvoiceFilters = new FilterRetailys
            {
                FilterNames = Program.frm1.LstRetailysFilterListInvoices.Items.Cast<object>().Select(x => x.ToString()).ToList(),
                DefaultFilter = Program.frm1.TxtRetailysDefaultFilterInvoices.Text
            };
        }

        #endregion

        #region Other settings

        public void FillOtherSettings(OtherSettings OtherSettings)
        {
            // Only the parameter is replaced; the profile's OtherSettings field is untouched by
            // this method.
            if (OtherSettings == null)
            {
                OtherSettings = new OtherSettings();
            }
            // Short aliases for the settings and the form, used in the many assignments that
            // follow.
            OtherSettings o = OtherSettings;
            BalikobotForm f = Program.frm1;

            // The data source is selected through Functions.SetValueInCombobox with the stored
            // value.
            Functions.SetValueInCombobox(f.CmbDataSource, o.ActualDataSource, true);
            f.ChkUseTalralioApiV2.Checked = o.UseTalralioApiV2;
            f.ChkCheckIfLabelAlreadyExists.Checked = o.CheckIfLabelAlreadyExists;
            // Currency and country are selected only when the stored value is already an item of
            // the list.
            SetStringItemInCombobox(f.CmbCurrencies, o.DefaultCurrency);
            SetStringItemInCombobox(f.CmbCountries, o.DefaultCountry);
            f.ChkNetworkSecurity.Checked = o.NetworkSecurity;
            f.ChkCheckLabelsInManyProfiles.Checked = o.CheckLabelsInManyProfiles;
            f.TxtPackagesCountCode.Text = o.OptionPackagesCountCode;
            f.ChkOthersMoveToLastRow.Checked = o.OthersMoveToLastRow;
            f.ChkAvoidDuplicity.Checked = o.OthersAvoidDuplicity;
            f.TxtBBStartRunProgram.Text = o.BBStartProgram;
            f.TxtBBStopRunProgram.Text = o.BBStopProgram;

            // Scanner and scale controls are filled by their own helpers. Their GetActual
            // counterparts are public and are also used on their own.
            FillOtherSettingsScanner(o);
            FillOtherSettingsScale(o);

            f.ChkUseExpedition.Checked = o.UseExpedition;
            f.ChkExpeditionUseSerialScanner.Checked = o.ExpeditionUseSerialScanner;
            f.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.Checked = o.ExpeditionCheckExpeditionBeforePrintLabel;
            f.ChkOpenExpeditionFormAfterRecordLoad.Checked = o.OpenExpeditionFormAfterRecordLoad;
            f.ChkExpeditionUseDodavatelCodes.Checked = o.ExpeditionUseDodavatelCodes;
            // The expedition list box is cleared, then refilled with the stored items minus nulls,
            // which a ListBox rejects.
            f.LstExpeditionItemsWithoutCOntrol.Items.Clear();
            if (o.ExpeditionListOfItemsNotToBeChecked?.Count > 0)
            {
                f.LstExpeditionItemsWithoutCOntrol.Items.AddRange(o.ExpeditionListOfItemsNotToBeChecked.Where(x => x != null).Cast<object>().ToArray());
            }
            f.ChkExpeditionPohodaUseSerialNumbers.Checked = o.ExpeditionPohodaUseSerialNumbers;
            f.ChkExpeditionPohodaReadSerialNumbersFromPohoda.Checked = o.ExpeditionPohodaReadSerialNumbersFromPohoda;
            f.ChkExpeditionPohodaWriteSerialNumbersBack.Checked = o.ExpeditionPohodaWriteSerialNumbersBack;
            f.ChkExpeditionReadItemsOnlineFromPohoda.Checked = o.ExpeditionReadItemsOnlineFromPohoda;
            f.ChkExpeditionUseImages.Checked = o.ExpeditionUseImages;
            f.ChkExpeditionPohodaPrintPrimaryDoklad.Checked = o.ExpeditionPohodaPrintPrimaryDoklad;
            f.ChkExpeditionImagesUsePohodaDir.Checked = o.ExpeditionImagesUsePohodaDir;
            f.TxtExpeditionImagesPohodaDir.Text = o.ExpeditionImagesPohodaDir;
            f.ChkExpeditionSaveCheckedItemsPrubezne.Checked = o.ExpeditionSaveCheckedItemsPrubezne;
            f.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.Checked = o.ExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky;
            f.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek.Checked = o.kExpeditionZkontrolovanePolozkyNaPrvniRadek;
            f.ChkExpeditionWrapProductName.Checked = o.ExpeditionWrapProductName;
            // Row height and, below, the webserver port are clamped to their controls' ranges.
            SetNumericValue(f.TxtExpeditionRowHeight, o.ExpeditionRowHeight);
            f.ChkExpeditionNekontrolovanePolozkySubstringy.Checked = o.ExpeditionNekontrolovanePolozkySubstringy;

            f.ChkExpeditionPickingEnabled.Checked = o.UsePicking;
            f.ChkExpeditionPickingPohodaUseStorages.Checked = o.PickingPohodaUseStorage;
            f.ChkExpeditionPickingPohodaPrintPrimaryDoklad.Checked = o.PickingPohodaPrintPrimaryDoklad;
            f.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.Checked = o.PickingNezobrazovatNekontrolovanePolozky;
            f.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog.Checked = o.PickingMobileZobrazovatPotvrzovaciDialog;
            f.TxtExpeditionPickingPohodaVPrPoziceName.Text = o.PickingE1VPrPoziceName;
            f.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe.Checked = o.PickingNezobrazovatChybovyDialogPriChybe;
            f.ChkExpeditionPickingSortHotoveDolu.Checked = o.PickingSortHotoveDolu;
            f.ChkExpeditionPickingSortDokladyPodleTabulky.Checked = o.PickingSortDokladyPodleTabulky;
            f.ChkExpeditionPickingNewSortByPosition.Checked = o.PickingNewSortByPosition;
            SetNumericValue(f.TxtExpeditionWebserverPort, o.ExpeditionWebserverPort);
            f.ChkExpeditionWebserverLogging.Checked = o.ExpeditionWebserverLogging;
            f.ChkExpeditionPickingMobilePoPrijetiDatZMobilu.Checked = o.ExpeditionWebserverPoPrijetiDatZMobiluSeChovatJakoPriCtecce;

            f.ChkMiscLoadRecordFromPohodaAfterScannerSearch.Checked = o.LoadRecordFromPohodaAfterScannerSearch;
            f.ChkMiscLoadRecordFromPohodaAfterManualSearch.Checked = o.LoadRecordFromPohodaAfterManualSearch;
            // The same stored agenda is shown in two combo boxes. GetActualOtherSettings reads
            // only the first one back.
            Functions.SetValueInCombobox(f.CmbMiscLoadRecordFromDefaultAgenda, o.LoadRecordFromDefaultAgenda, true);
            Functions.SetValueInCombobox(f.CmbMiscLoadRecordFromDefaultAgenda2, o.LoadRecordFromDefaultAgenda, true);

            f.ChkAutomaticDownloadShippersData.Checked = o.EnableAutomaticDownloadShippersData;
            Functions.SetValueInCombobox(f.CmbAutomaticDownloadShippersDataInterval, o.AutomaticDownloadShippersDataInterval, true);

            f.ChkSaveDataToPohodaMDB.Checked = o.PohodaSaveDataToMDB;
            f.TxtPohodaMDBDatabasePath.Text = o.PohodaMDBDatabasePath;
            f.ChkPohodaMDBSetVyrizenoAfterSvoz.Checked = o.PohodaMDBSetVyrizenoAfterSvoz;
            f.ChkSaveDataToPohodaSQLE1.Checked = o.PohodaSaveDataToSQLE1;
            f.TxtPohodaSQLServerAddress.Text = o.PohodaSQLServerAddress;
            f.TxtPohodaSQLDatabaseName.Text = o.PohodaSQLDatabaseName;
            f.RbPohodaSQL_NTAutentif.Checked = o.PohodaSQL_NTAutentif;
            f.RbPohodaSQL_SQLAutentif.Checked = o.PohodaSQL_SQLAutentif;
            f.TxtPohodaSQL_SQLAutentifName.Text = o.PohodaSQL_SQLAutentifName;
            f.TxtPohodaSQL_SQLAutentifPass.Text = o.PohodaSQL_SQLAutentifPass;
            f.ChkPohodaE1SetVyrizenoAfterSvoz.Checked = o.PohodaE1SetVyrizenoAfterSvoz;
            f.ChkPohodaE1UseCustomParams.Checked = o.PohodaE1UseCustomParams;
            f.TxtPohodaE1CustomParamsCarrierNrField.Text = o.PohodaE1CustomParamsCarrierNrField;
            f.TxtPohodaE1CustomParamsTrackUrlField.Text = o.PohodaE1CustomParamsTrackUrlField;
            f.TxtPohodaE1CustomParamsStatusField.Text = o.PohodaE1CustomParamsStatusField;
            f.TxtPohodaE1CustomParamsStatusDateField.Text = o.PohodaE1CustomParamsStatusDateField;
            f.TxtPohodaE1CustomParamsDeliveredDateField.Text = o.PohodaE1CustomParamsDeliveredDateField;
            f.ChkPohodaSearchItemsInFilter.Checked = o.PohodaSearchItemsInFilter;
            f.ChkPohodaOrderVSFromNumberOrder.Checked = o.PohodaOrderVSFromNumberOrder;
            f.TxtPohodaE1IDVydejniMistoParamName.Text = o.PohodaE1IDVydejniMistoParamName;
            f.TxtPohodaE1PocetBalikuParamName.Text = o.PohodaE1PocetBalikuParamName;
            f.TxtPohodaE1VahaParamName.Text = o.PohodaE1VahaParamName;
            f.TxtPohodaE1DopravceParamName.Text = o.PohodaE1DopravceParamName;
            f.TxtPohodaE1PoznamkaParamName.Text = o.PohodaE1PoznamkaParamName;
            Functions.SetValueInCombobox(f.CmbPohodaIntNoteDataSources, o.PohodaIntNoteDatasource, true);
            f.TxtPohodaCisRadaPrefix.Text = o.PohodaCisRadaPrefix;

            f.ChkPohodaFaZObj.Checked = o.PohodaFaZObj;
            f.TxtPohodaFaZObjDefaultPredkontace.Text = o.PohodaFaZObjDefaultPredkontace;
            f.TxtPohodaFaZObjDefaultCleneniDPH.Text = o.PohodaFaZObjDefaultCleneniDPH;
            f.TxtPohodaFaZObjFaText.Text = o.PohodaFaZObjFaText;
            f.ChkPohodaFaZObjTiskFaktury.Checked = o.PohodaFaZObjTiskFaktury;
            f.ChkPohodaFaZObjMailFaktury.Checked = o.PohodaFaZObjMailFaktury;
            f.ChkPohodaFaZObjMakeVSFromNumberOrder.Checked = o.PohodaFaZObjMakeVSFromNumberOrder;
            f.ChkPohodaFaZObjMakeVSFromCisloObj.Checked = o.PohodaFaZObjMakeVSFromCisloObjednavky;
            f.ChkPohodaFaZObjSetDUZPFromDateObj.Checked = o.PohodaFaZObjSetDUZPFromDateObj;

            f.ChkAutomatCheckStatuses.Checked = o.AutomatCheckStatuses;
            Functions.SetValueInCombobox(f.CmbAutomatCheckStatusesAgenda, o.AutomatCheckStatusesInAgenda, true);
            Functions.SetValueInCombobox(f.CmbAutomatCheckStatusesDatesInterval, o.AutomatCheckStatusesDatesInterval, true);
            f.TxtAutomatCheckStatusesMailAddressTo.Text = o.AutomatCheckStatusesMailAddressTo;
            f.TxtAutomatCheckStatusesMailAddressFrom.Text = o.AutomatCheckStatusesMailAddressFrom;

            f.ChkAutomatSendData.Checked = o.AutomatSendData;
            Functions.SetValueInCombobox(f.CmbAutomatSendDataAgenda, o.AutomatSendDataInAgenda, true);
            Functions.SetValueInCombobox(f.CmbAutomatSendDataFilter, o.AutomatSendDataInFilter, true);
            Functions.SetValueInCombobox(f.CmbAutomatSendDataDatesInterval, o.AutomatSendDataDatesInterval, true);
            f.TxtAutomatSendDataMailAddressTo.Text = o.AutomatSendDataMailAddressTo;
            f.TxtAutomatSendDataMailAddressFrom.Text = o.AutomatSendDataMailAddressFrom;
            Functions.SetValueInCombobox(f.CmbAutomatSendDataShipper, o.AutomatSendDataShipper, true);

            f.ChkAutomatShoptet.Checked = o.AutomatShoptet;
            f.TxtShoptetServer.Text = o.AutomatShoptetServer;
            f.TxtShoptetName.Text = o.AutomatShoptetName;
            f.TxtShoptetPass.Text = o.AutomatShoptetPass;
            // The Shoptet status list fills the status combo box before its stored selection is
            // set.
            Functions.FillComboboxFromDict(f.CmbShoptetSendDataOrderStatus, o.AutomatShoptetStatuses);
            Functions.SetValueInCombobox(f.CmbShoptetSendDataOrderStatus, o.AutomatShoptetSendDataSelectedStatus, true);
            // The same status list also fills the per-state Shoptet combo box.
            // FillAutomaty2Settings, called at the end, selects from that combo box, so this step
            // must come first.
            Functions.FillComboboxFromDict(f.CmbAutomaty2ActionsShoptetOrderStatus, o.AutomatShoptetStatuses);

            f.ChkAutomatFastcentrik.Checked = o.AutomatFastcentrik;
            f.TxtFastcentrikServer.Text = o.AutomatFastcentrikServer;
            f.TxtFastcentrikName.Text = o.AutomatFastcentrikName;
            f.TxtFastcentrikPass.Text = o.AutomatFastcentrikPass;
            // The Fastcentrik combo box is filled from its own status list before its stored
            // selection is set, as with Shoptet.
            Functions.FillComboboxFromDict(f.CmbFastcentrikSendDataOrderStatus, o.AutomatFastcentrikStatuses);
            Functions.SetValueInCombobox(f.CmbFastcentrikSendDataOrderStatus, o.AutomatFastcentrikSendDataSelectedStatus, true);
            f.ChkAutomatFastcentrikSendMail.Checked = o.AutomatFastcentrikSendMail;

            // The controls of the per-state rules show the state selected in the form (its key
            // is kept in the combo box Tag).
            string state = f.CmbAutomaty2ShipmentState.Tag as string;
            // The key stored in Tag wins. The selected pair's key is used only when Tag is null or
            // empty. With neither, state stays null and FillAutomaty2Settings shows an empty rule.
            if (string.IsNullOrEmpty(state) && f.CmbAutomaty2ShipmentState.SelectedItem is KeyValuePair<string, string> selectedState)
            {
                state = selectedState.Key;
            }
            // Runs last, after the Shoptet status combo boxes were filled, so the rule's stored
            // status can be selected.
            FillAutomaty2Settings(state);
        }

        /// <summary>
        /// Reads the form into the profile's OtherSettings in place: grid layouts, page size,
        /// status lists and the per-state rules are not in these controls and stay as they are.
        /// </summary>
        public void GetActualOtherSettings()
        {
            if (OtherSettings == null)
            {
                // Unlike the other GetActual methods, the existing object is updated in place. A
                // new one is created only when there is none.
                OtherSettings = new OtherSettings();
            }
            OtherSettings o = OtherSettings;
            BalikobotForm f = Program.frm1;

            o.UseTalralioApiV2 = f.ChkUseTalralioApiV2.Checked;
            o.CheckIfLabelAlreadyExists = f.ChkCheckIfLabelAlreadyExists.Checked;
            // With no selection the old currency or country is kept instead of being set to null.
            o.DefaultCurrency = f.CmbCurrencies.SelectedItem?.ToString() ?? o.DefaultCurrency;
            o.DefaultCountry = f.CmbCountries.SelectedItem?.ToString() ?? o.DefaultCountry;
            o.NetworkSecurity = f.ChkNetworkSecurity.Checked;
            o.CheckLabelsInManyProfiles = f.ChkCheckLabelsInManyProfiles.Checked;
            o.OptionPackagesCountCode = f.TxtPackagesCountCode.Text;
            o.OthersMoveToLastRow = f.ChkOthersMoveToLastRow.Checked;
            o.OthersAvoidDuplicity = f.ChkAvoidDuplicity.Checked;
            o.BBStartProgram = f.TxtBBStartRunProgram.Text;
            o.BBStopProgram = f.TxtBBStopRunProgram.Text;

            // Scanner and scale values go through the same helpers that are called on their own
            // before the ports open.
            GetActualOtherSettingsScanner(o);
            GetActualOtherSettingsScale(o);

            o.UseExpedition = f.ChkUseExpedition.Checked;
            o.ExpeditionUseSerialScanner = f.ChkExpeditionUseSerialScanner.Checked;
            o.ExpeditionCheckExpeditionBeforePrintLabel = f.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.Checked;
            o.OpenExpeditionFormAfterRecordLoad = f.ChkOpenExpeditionFormAfterRecordLoad.Checked;
            o.ExpeditionUseDodavatelCodes = f.ChkExpeditionUseDodavatelCodes.Checked;
            // The list is rebuilt from the list box items via ToString. An empty list box stores
            // an empty list.
            o.ExpeditionListOfItemsNotToBeChecked = f.LstExpeditionItemsWithoutCOntrol.Items.Cast<object>().Select(x => x.ToString()).ToList();
            o.ExpeditionPohodaUseSerialNumbers = f.ChkExpeditionPohodaUseSerialNumbers.Checked;
            o.ExpeditionPohodaReadSerialNumbersFromPohoda = f.ChkExpeditionPohodaReadSerialNumbersFromPohoda.Checked;
            o.ExpeditionPohodaWriteSerialNumbersBack = f.ChkExpeditionPohodaWriteSerialNumbersBack.Checked;
            o.ExpeditionReadItemsOnlineFromPohoda = f.ChkExpeditionReadItemsOnlineFromPohoda.Checked;
            o.ExpeditionUseImages = f.ChkExpeditionUseImages.Checked;
            o.ExpeditionPohodaPrintPrimaryDoklad = f.ChkExpeditionPohodaPrintPrimaryDoklad.Checked;
            o.ExpeditionImagesUsePohodaDir = f.ChkExpeditionImagesUsePohodaDir.Checked;
            o.ExpeditionImagesPohodaDir = f.TxtExpeditionImagesPohodaDir.Text;
            o.ExpeditionSaveCheckedItemsPrubezne = f.ChkExpeditionSaveCheckedItemsPrubezne.Checked;
            o.ExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky = f.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.Checked;
            o.kExpeditionZkontrolovanePolozkyNaPrvniRadek = f.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek.Checked;
            o.ExpeditionWrapProductName = f.ChkExpeditionWrapProductName.Checked;
            // The decimal control values for row height and, below, the webserver port are cast to
            // int.
            o.ExpeditionRowHeight = (int)f.TxtExpeditionRowHeight.Value;
            o.ExpeditionNekontrolovanePolozkySubstringy = f.ChkExpeditionNekontrolovanePolozkySubstringy.Checked;

            o.UsePicking = f.ChkExpeditionPickingEnabled.Checked;
            o.PickingPohodaUseStorage = f.ChkExpeditionPickingPohodaUseStorages.Checked;
            o.PickingPohodaPrintPrimaryDoklad = f.ChkExpeditionPickingPohodaPrintPrimaryDoklad.Checked;
            o.PickingNezobrazovatNekontrolovanePolozky = f.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.Checked;
            o.PickingMobileZobrazovatPotvrzovaciDialog = f.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog.Checked;
            o.PickingE1VPrPoziceName = f.TxtExpeditionPickingPohodaVPrPoziceName.Text;
            o.PickingNezobrazovatChybovyDialogPriChybe = f.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe.Checked;
            o.PickingSortHotoveDolu = f.ChkExpeditionPickingSortHotoveDolu.Checked;
            o.PickingSortDokladyPodleTabulky = f.ChkExpeditionPickingSortDokladyPodleTabulky.Checked;
            o.PickingNewSortByPosition = f.ChkExpeditionPickingNewSortByPosition.Checked;
            o.ExpeditionWebserverPort = (int)f.TxtExpeditionWebserverPort.Value;
            o.ExpeditionWebserverLogging = f.ChkExpeditionWebserverLogging.Checked;
            o.ExpeditionWebserverPoPrijetiDatZMobiluSeChovatJakoPriCtecce = f.ChkExpeditionPickingMobilePoPrijetiDatZMobilu.Checked;

            o.LoadRecordFromPohodaAfterScannerSearch = f.ChkMiscLoadRecordFromPohodaAfterScannerSearch.Checked;
            o.LoadRecordFromPohodaAfterManualSearch = f.ChkMiscLoadRecordFromPohodaAfterManualSearch.Checked;
            // Only the first agenda combo box is read. With no selection, null is stored.
            o.LoadRecordFromDefaultAgenda = f.CmbMiscLoadRecordFromDefaultAgenda.SelectedValue?.ToString();

            o.EnableAutomaticDownloadShippersData = f.ChkAutomaticDownloadShippersData.Checked;
            // With no interval selected, the previous interval is kept rather than cleared.
            o.AutomaticDownloadShippersDataInterval = f.CmbAutomaticDownloadShippersDataInterval.SelectedValue?.ToString() ?? o.AutomaticDownloadShippersDataInterval;

            o.PohodaSaveDataToMDB = f.ChkSaveDataToPohodaMDB.Checked;
            o.PohodaMDBDatabasePath = f.TxtPohodaMDBDatabasePath.Text;
            o.PohodaMDBSetVyrizenoAfterSvoz = f.ChkPohodaMDBSetVyrizenoAfterSvoz.Checked;
            o.PohodaSaveDataToSQLE1 = f.ChkSaveDataToPohodaSQLE1.Checked;
            o.PohodaSQLServerAddress = f.TxtPohodaSQLServerAddress.Text;
            o.PohodaSQLDatabaseName = f.TxtPohodaSQLDatabaseName.Text;
            o.PohodaSQL_NTAutentif = f.RbPohodaSQL_NTAutentif.Checked;
            o.PohodaSQL_SQLAutentif = f.RbPohodaSQL_SQLAutentif.Checked;
            o.PohodaSQL_SQLAutentifName = f.TxtPohodaSQL_SQLAutentifName.Text;
            o.PohodaSQL_SQLAutentifPass = f.TxtPohodaSQL_SQLAutentifPass.Text;
            o.PohodaE1SetVyrizenoAfterSvoz = f.ChkPohodaE1SetVyrizenoAfterSvoz.Checked;
            o.PohodaE1UseCustomParams = f.ChkPohodaE1UseCustomParams.Checked;
            o.PohodaE1CustomParamsCarrierNrField = f.TxtPohodaE1CustomParamsCarrierNrField.Text;
            o.PohodaE1CustomParamsTrackUrlField = f.TxtPohodaE1CustomParamsTrackUrlField.Text;
            o.PohodaE1CustomParamsStatusField = f.TxtPohodaE1CustomParamsStatusField.Text;
            o.PohodaE1CustomParamsStatusDateField = f.TxtPohodaE1CustomParamsStatusDateField.Text;
            o.PohodaE1CustomParamsDeliveredDateField = f.TxtPohodaE1CustomParamsDeliveredDateField.Text;
            o.PohodaSearchItemsInFilter = f.ChkPohodaSearchItemsInFilter.Checked;
            o.PohodaOrderVSFromNumberOrder = f.ChkPohodaOrderVSFromNumberOrder.Checked;
            o.PohodaE1IDVydejniMistoParamName = f.TxtPohodaE1IDVydejniMistoParamName.Text;
            o.PohodaE1PocetBalikuParamName = f.TxtPohodaE1PocetBalikuParamName.Text;
            o.PohodaE1VahaParamName = f.TxtPohodaE1VahaParamName.Text;
            o.PohodaE1DopravceParamName = f.TxtPohodaE1DopravceParamName.Text;
            o.PohodaE1PoznamkaParamName = f.TxtPohodaE1PoznamkaParamName.Text;
            // Like the other value-backed combo boxes without a fallback, no selection stores
            // null.
            o.PohodaIntNoteDatasource = f.CmbPohodaIntNoteDataSources.SelectedValue?.ToString();
            o.PohodaCisRadaPrefix = f.TxtPohodaCisRadaPrefix.Text;

            o.PohodaFaZObj = f.ChkPohodaFaZObj.Checked;
            o.PohodaFaZObjDefaultPredkontace = f.TxtPohodaFaZObjDefaultPredkontace.Text;
            o.PohodaFaZObjDefaultCleneniDPH = f.TxtPohodaFaZObjDefaultCleneniDPH.Text;
            o.PohodaFaZObjFaText = f.TxtPohodaFaZObjFaText.Text;
            o.PohodaFaZObjTiskFaktury = f.ChkPohodaFaZObjTiskFaktury.Checked;
            o.PohodaFaZObjMailFaktury = f.ChkPohodaFaZObjMailFaktury.Checked;
            o.PohodaFaZObjMakeVSFromNumberOrder = f.ChkPohodaFaZObjMakeVSFromNumberOrder.Checked;
            o.PohodaFaZObjMakeVSFromCisloObjednavky = f.ChkPohodaFaZObjMakeVSFromCisloObj.Checked;
            o.PohodaFaZObjSetDUZPFromDateObj = f.ChkPohodaFaZObjSetDUZPFromDateObj.Checked;

            o.AutomatCheckStatuses = f.ChkAutomatCheckStatuses.Checked;
            // The agenda and the interval are read through SelectedValue, so no selection stores
            // null for either.
            o.AutomatCheckStatusesInAgenda = f.CmbAutomatCheckStatusesAgenda.SelectedValue?.ToString();
            o.AutomatCheckStatusesDatesInterval = f.CmbAutomatCheckStatusesDatesInterval.SelectedValue?.ToString();
            o.AutomatCheckStatusesMailAddressTo = f.TxtAutomatCheckStatusesMailAddressTo.Text;
            o.AutomatCheckStatusesMailAddressFrom = f.TxtAutomatCheckStatusesMailAddressFrom.Text;

            o.AutomatSendData = f.ChkAutomatSendData.Checked;
            o.AutomatSendDataInAgenda = f.CmbAutomatSendDataAgenda.SelectedValue?.ToString();
            // The send-data filter is read through SelectedValue like the other combo boxes of
            // this group, so no selection stores null.
            o.AutomatSendDataInFilter = f.CmbAutomatSendDataFilter.SelectedValue?.ToString();
            o.AutomatSendDataDatesInterval = f.CmbAutomatSendDataDatesInterval.SelectedValue?.ToString();
            o.AutomatSendDataMailAddressTo = f.TxtAutomatSendDataMailAddressTo.Text;
            o.AutomatSendDataMailAddressFrom = f.TxtAutomatSendDataMailAddressFrom.Text;
            o.AutomatSendDataShipper = f.CmbAutomatSendDataShipper.SelectedValue?.ToString();

            o.AutomatShoptet = f.ChkAutomatShoptet.Checked;
            o.AutomatShoptetServer = f.TxtShoptetServer.Text;
            o.AutomatShoptetName = f.TxtShoptetName.Text;
            o.AutomatShoptetPass = f.TxtShoptetPass.Text;
            // The status dictionary is rebuilt only when the combo box holds items, so a status
            // list that was never loaded does not wipe the stored statuses.
            if (f.CmbShoptetSendDataOrderStatus.Items.Count > 0)
            {
                o.AutomatShoptetStatuses = ComboboxItemsToDict(f.CmbShoptetSendDataOrderStatus);
            }
            // The selected status is stored even when the list is empty, in which case it becomes
            // null.
            o.AutomatShoptetSendDataSelectedStatus = f.CmbShoptetSendDataOrderStatus.SelectedValue?.ToString();

            o.AutomatFastcentrik = f.ChkAutomatFastcentrik.Checked;
            o.AutomatFastcentrikServer = f.TxtFastcentrikServer.Text;
            o.AutomatFastcentrikName = f.TxtFastcentrikName.Text;
            o.AutomatFastcentrikPass = f.TxtFastcentrikPass.Text;
            if (f.CmbFastcentrikSendDataOrderStatus.Items.Count > 0)
            {
                // Same guard as for Shoptet: an empty Fastcentrik combo box keeps the stored
                // statuses.
                o.AutomatFastcentrikStatuses = ComboboxItemsToDict(f.CmbFastcentrikSendDataOrderStatus);
            }
            // The selected Fastcentrik status is read through SelectedValue; with no selection it
            // becomes null.
            o.AutomatFastcentrikSendDataSelectedStatus = f.CmbFastcentrikSendDataOrderStatus.SelectedValue?.ToString();
            o.AutomatFastcentrikSendMail = f.ChkAutomatFastcentrikSendMail.Checked;
        }

        private void FillOtherSettingsScanner(OtherSettings o)
        {
            BalikobotForm f = Program.frm1;
            // The same form alias pattern is used; every scanner setting is written to one
            // control.
            f.ChkUseSerialScanner.Checked = o.UseSerialScanner;
            f.ChkCreateLabelUsingScanner.Checked = o.CreateLabelUsingScanner;
            Functions.SetValueInCombobox(f.CmbSerialScannerPort, o.ScannerComPort, true);
            // Enum values are shown by their names, for example Parity.None as "None".
            // GetActualOtherSettingsScanner parses those names back.
            Functions.SetValueInCombobox(f.CmbSerialScannerParity, o.ScannerParity.ToString(), true);
            Functions.SetValueInCombobox(f.CmbSerialScannerDataBits, o.ScannerDataBits, true);
            Functions.SetValueInCombobox(f.CmbSerialScannerStopBits, o.ScannerStopBits.ToString(), true);
            Functions.SetValueInCombobox(f.CmbSerialScannerBaudRates, o.ScannerBaudRate, true);
            Functions.SetValueInCombobox(f.CmbLineEndingsSerialport, o.LineEndingsSerialport, true);
            f.ChkSerialScannerAlternative.Checked = o.SerialScannerAlternative;
            f.ChkSerialScannerDTR.Checked = o.SerialScannerDTR;
            // The activation flag is set like the other checkboxes.
            f.ChkActivateScanner.Checked = o.IsScannerActivated;
            f.ChkSerialScannerLoudBeep.Checked = o.SerialScannerLoudBeep;
            f.ChkSerialScannerOtevriParametry.Checked = o.SerialScannerOtevriParametry;
            f.ChkSerialScannerNetiskniJizVytisknutyStitek.Checked = o.NetiskniJizVytisknutyStitek;
            f.ChkSerialScannerUpdateDataFromSystem.Checked = o.SerialScannerUpdateDataFromSystem;
        }

        /// <summary>
        /// Reads the serial scanner controls into the given settings (used before the port is
        /// opened, so it sees unsaved changes).
        /// </summary>
        public void GetActualOtherSettingsScanner(OtherSettings o)
        {
            BalikobotForm f = Program.frm1;
            o.UseSerialScanner = f.ChkUseSerialScanner.Checked;
            o.CreateLabelUsingScanner = f.ChkCreateLabelUsingScanner.Checked;
            // With no port selected, null is stored.
            o.ScannerComPort = f.CmbSerialScannerPort.SelectedValue?.ToString();
            // Enum.TryParse fails on null or unknown text, and then the old parity stays. Example:
            // "Even" parses to Parity.Even; a numeric string such as "2" is also accepted by
            // Enum.TryParse.
            if (Enum.TryParse(f.CmbSerialScannerParity.SelectedValue?.ToString(), out Parity parity))
            {
                o.ScannerParity = parity;
            }
            // Data bits and baud rate keep their old values when nothing is selected, unlike the
            // port and line ending, which become null.
            o.ScannerDataBits = f.CmbSerialScannerDataBits.SelectedValue?.ToString() ?? o.ScannerDataBits;
            // Stop bits use the same TryParse rule as parity: an unparsable selection leaves the
            // old value.
            if (Enum.TryParse(f.CmbSerialScannerStopBits.SelectedValue?.ToString(), out StopBits stopBits))
            {
                o.ScannerStopBits = stopBits;
            }
            o.ScannerBaudRate = f.CmbSerialScannerBaudRates.SelectedValue?.ToString() ?? o.ScannerBaudRate;
            // The line ending has no fallback, so no selection stores null.
            o.LineEndingsSerialport = f.CmbLineEndingsSerialport.SelectedValue?.ToString();
            o.SerialScannerAlternative = f.ChkSerialScannerAlternative.Checked;
            o.SerialScannerDTR = f.ChkSerialScannerDTR.Checked;
            o.IsScannerActivated = f.ChkActivateScanner.Checked;
            o.SerialScannerLoudBeep = f.ChkSerialScannerLoudBeep.Checked;
            o.SerialScannerOtevriParametry = f.ChkSerialScannerOtevriParametry.Checked;
            o.NetiskniJizVytisknutyStitek = f.ChkSerialScannerNetiskniJizVytisknutyStitek.Checked;
            o.SerialScannerUpdateDataFromSystem = f.ChkSerialScannerUpdateDataFromSystem.Checked;
        }

        private void FillOtherSettingsScale(OtherSettings o)
        {
            BalikobotForm f = Program.frm1;
            // Mirror of the scanner helper for the scale. Parity and stop bits are shown by their
            // enum names.
            Functions.SetValueInCombobox(f.CmbScaleType, o.ScaleType, true);
            Functions.SetValueInCombobox(f.CmbScalePort, o.ScaleComPort, true);
            Functions.SetValueInCombobox(f.CmbScaleParity, o.ScaleParity.ToString(), true);
            Functions.SetValueInCombobox(f.CmbScaleDataBits, o.ScaleDataBits, true);
            Functions.SetValueInCombobox(f.CmbScaleStopBits, o.ScaleStopBits.ToString(), true);
            Functions.SetValueInCombobox(f.CmbScaleBaudRates, o.ScaleBaudRate, true);
            // The stored interval is clamped to the control's range.
            SetNumericValue(f.TxtScaleInterval, o.ScaleInterval);
            f.ChkScaleRequireWeightBeforePrintLabel.Checked = o.ScaleRequireWeightBeforePrintLabel;
            f.ChkScaleCreateLabelAfterScaling.Checked = o.ScaleCreateLabelAfterScaling;
            f.ChkComputeWeightFromItems.Checked = o.ComputeWeightFromItems;
            f.ChkComputeVolumeFromItems.Checked = o.ComputeVolumeFromItems;
            // The master scale switch is set after the port and behaviour controls.
            f.ChkUseScale.Checked = o.UseScale;
        }

        /// <summary>
        /// Reads the scale controls into the given settings (used before the scale port is
        /// opened).
        /// </summary>
        public void GetActualOtherSettingsScale(OtherSettings o)
        {
            BalikobotForm f = Program.frm1;
            o.UseScale = f.ChkUseScale.Checked;
            // Type and port have no fallback and become null when nothing is selected.
            o.ScaleType = f.CmbScaleType.SelectedValue?.ToString();
            o.ScaleComPort = f.CmbScalePort.SelectedValue?.ToString();
            // Parity and stop bits use Enum.TryParse and keep the old value when the selection
            // does not parse.
            if (Enum.TryParse(f.CmbScaleParity.SelectedValue?.ToString(), out Parity parity))
            {
                o.ScaleParity = parity;
            }
            // Data bits and baud rate keep their old values when nothing is selected.
            o.ScaleDataBits = f.CmbScaleDataBits.SelectedValue?.ToString() ?? o.ScaleDataBits;
            if (Enum.TryParse(f.CmbScaleStopBits.SelectedValue?.ToString(), out StopBits stopBits))
            {
                o.ScaleStopBits = stopBits;
            }
            o.ScaleBaudRate = f.CmbScaleBaudRates.SelectedValue?.ToString() ?? o.ScaleBaudRate;
            // The decimal interval is cast to int; it is within the control's range.
            o.ScaleInterval = (int)f.TxtScaleInterval.Value;
            o.ScaleRequireWeightBeforePrintLabel = f.ChkScaleRequireWeightBeforePrintLabel.Checked;
            o.ScaleCreateLabelAfterScaling = f.ChkScaleCreateLabelAfterScaling.Checked;
            o.ComputeWeightFromItems = f.ChkComputeWeightFromItems.Checked;
            o.ComputeVolumeFromItems = f.ChkComputeVolumeFromItems.Checked;
        }

        /// <summary>
        /// Shows the rule of one shipment state (key of Balikobot.ShipmentStatusDict); a state
        /// without a rule shows empty controls. ChkAutomaty2DoActions is on when the rule does
        /// anything.
        /// </summary>
        public void FillAutomaty2Settings(string state)
        {
            Automaty2Settings a = null;
            // A null or empty state, or no rule dictionary at all, skips the lookup.
            if (!string.IsNullOrEmpty(state) && OtherSettings?.Automaty2SettingsDict != null)
            {
                // On a miss, TryGetValue sets a to null, which the next check catches.
                OtherSettings.Automaty2SettingsDict.TryGetValue(state, out a);
            }
            if (a == null)
            {
                // The blank rule only feeds the controls. It is not added to the dictionary, so
                // merely viewing a state stores nothing.
                a = new Automaty2Settings { ShipmentState = state };
            }
            BalikobotForm f = Program.frm1;

            // The master checkbox is derived from the three action flags. Example: only SendMail
            // true turns it on; all three false turn it off.
            f.ChkAutomaty2DoActions.Checked = a.SendSMS || a.SendMail || a.Actions;
            Functions.SetValueInCombobox(f.CmbAutomaty2Interval, a.ActionInterval, true);
            f.ChkAutomaty2SendSMS.Checked = a.SendSMS;
            f.TxtAutomaty2SMSText.Text = a.SMSText;
            f.ChkAutomaty2SendMail.Checked = a.SendMail;
            f.TxtAutomaty2MailFrom.Text = a.MailFrom;
            f.TxtAutomaty2MailCC.Text = a.MailCC;
            f.TxtAutomaty2MailSubject.Text = a.MailSubject;
            // The mail body goes through BodyHtml, as in the e-mail settings.
            f.TxtAutomaty2MailBody.BodyHtml = a.MailBody;
            f.ChkAutomaty2Actions.Checked = a.Actions;
            f.CHkAutomaty2ActionPohodaAttachPDFInvoice.Checked = a.ActionPohodaAttachPDFInvoice;
            f.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice.Checked = a.ActionFlexiBeeAttachPDFInvoice;
            // The rule's Shoptet status is selected in the combo box that FillOtherSettings filled
            // from the Shoptet status list.
            Functions.SetValueInCombobox(f.CmbAutomaty2ActionsShoptetOrderStatus, a.AutomatShoptetOrderStatus, false);
        }

        /// <summary>
        /// Stores the controls as the rule of one shipment state. With doActions off (the
        /// state's automation switched off) the rule is kept but sends and does nothing.
        /// </summary>
        public void GetActualAutomaty2Settings(string state, bool doActions)
        {
            // Without a state key there is nothing to store under, so the call does nothing.
            if (string.IsNullOrEmpty(state))
            {
                return;
            }
            if (OtherSettings == null)
            {
                OtherSettings = new OtherSettings();
            }
            // The rule dictionary is created on first use.
            if (OtherSettings.Automaty2SettingsDict == null)
            {
                OtherSettings.Automaty2SettingsDict = new Dictionary<string, Automaty2Settings>();
            }
            BalikobotForm f = Program.frm1;

            // Any earlier rule for this state is replaced as a whole. Texts, interval and invoice
            // options are stored even when doActions is false; only SendSMS, SendMail and Actions
            // are forced to false. Example: doActions false with SMS checked stores SendSMS false,
            // and a later FillAutomaty2Settings shows both the master and SMS checkboxes off while
            // keeping the SMS text.
            OtherSettings.Automaty2SettingsDict[state] = new Automaty2Settings
            {
                ShipmentState = state,
                ActionInterval = f.CmbAutomaty2Interval.SelectedValue?.ToString(),
                SendSMS = doActions && f.ChkAutomaty2SendSMS.Checked,
                SMSText = f.TxtAutomaty2SMSText.Text,
                SendMail = doActions && f.ChkAutomaty2SendMail.Checked,
                MailFrom = f.TxtAutomaty2MailFrom.Text,
                MailCC = f.TxtAutomaty2MailCC.Text,
                MailSubject = f.TxtAutomaty2MailSubject.Text,
                MailBody = f.TxtAutomaty2MailBody.BodyHtml,
                Actions = doActions && f.ChkAutomaty2Actions.Checked,
                ActionPohodaAttachPDFInvoice = f.CHkAutomaty2ActionPohodaAttachPDFInvoice.Checked,
                ActionFlexiBeeAttachPDFInvoice = f.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice.Checked,
                AutomatShoptetOrderStatus = f.CmbAutomaty2ActionsShoptetOrderStatus.SelectedValue?.ToString()
            };
        }

        #endregion

        #region Connectors (mirrors of the Fill methods in Settings.cs)

        public void GetActualFlexiBeeSettings()
        {
            // A new connector object replaces the old one. The form's controls provide server,
            // user, password, selected grid filter and company.
            FlexiBee = new FlexiBee();
            FlexiBee.SetFlexiBeeParams(Program.frm1.txtFBServer.Text, Program.frm1.txtFBUser.Text, Program.frm1.txtFBPass.Text, Program.frm1.CmbFlexiBeeFiltersOrdersGrid.SelectedValue?.ToString(), false);
            FlexiBee.SetFlexiBeeCompanyDbName(Program.frm1.cmbFBUcetniJednotky.SelectedValue?.ToString(), false);

            // Filter dictionaries, default filter names, invoice types and the label flag come
            // from the form's FlexiBee object. Without one, the new object's defaults stay.
            FlexiBee FormFlexiBee = Program.frm1.FlexiBeeObj;
            if (FormFlexiBee != null)
            {
                FlexiBee.FlexiBeeOrdersFiltersDict = FormFlexiBee.FlexiBeeOrdersFiltersDict;
                FlexiBee.DefaultFilterNameOrders = FormFlexiBee.DefaultFilterNameOrders;
                FlexiBee.FlexiBeeInvoicesFiltersDict = FormFlexiBee.FlexiBeeInvoicesFiltersDict;
                FlexiBee.DefaultFilterNameInvoices = FormFlexiBee.DefaultFilterNameInvoices;
                FlexiBee.FlexiBeeVydejkyFiltersDict = FormFlexiBee.FlexiBeeVydejkyFiltersDict;
                FlexiBee.DefaultFilterNameVydejky = FormFlexiBee.DefaultFilterNameVydejky;
                FlexiBee.FlexiBeeIssuedInvoicesTypesDict = FormFlexiBee.FlexiBeeIssuedInvoicesTypesDict;
                FlexiBee.DefaultIssuedInvoicesType = FormFlexiBee.DefaultIssuedInvoicesType;
                FlexiBee.StitkyTrackstatusV2Created = FormFlexiBee.StitkyTrackstatusV2Created;
            }
            // The company list is rebuilt only when the combo box has items, so an unloaded list
            // leaves the new object's default.
            if (Program.frm1.cmbFBUcetniJednotky.Items.Count > 0)
            {
                FlexiBee.FlexiBeeCompaniesDict = ComboboxItemsToDict(Program.frm1.cmbFBUcetniJednotky);
            }
            // The dates interval is read through SelectedValue and becomes null with no selection.
            FlexiBee.DatesInterval = Program.frm1.CmbFlexiBeeDatesInterval.SelectedValue?.ToString();

            FlexiBee.IncludePDFInvoiceInMail = Program.frm1.ChkFlexibeeIncludePDFInvoiceInMail.Checked;
            FlexiBee.KontaktniOsobaVzdyVZodpovedneOsobe = Program.frm1.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.Checked;
            FlexiBee.FindInvoiceByOrderNumber = Program.frm1.ChkFlexibeeFindInvoiceByOrderNumber.Checked;
            FlexiBee.UseStitkyTrackstatusV2 = Program.frm1.ChkFlexibeeUseStitkyTrackstatusV2.Checked;
            FlexiBee.VydejkyDobirka = Program.frm1.ChkFlexibeeVydejkyDobirka.Checked;

            // The invoice-from-order options are plain checkbox values.
            FlexiBee.FlexiFaZObj = Program.frm1.ChkFlexiFaZObj.Checked;
            FlexiBee.FlexiFaZObjMakeVSFromNumberOrder = Program.frm1.ChkFlexiFaZObjMakeVSFromNumberOrder.Checked;
            FlexiBee.FlexiFaZObjSetDUZPFromDateObj = Program.frm1.ChkFlexiFaZObjSetDUZPFromDateObj.Checked;
            FlexiBee.FlexiFaZObjOdpocetZalohy = Program.frm1.ChkFlexiFaZObjOdecistZalohy.Checked;
            FlexiBee.FlexiFaZObjMailFaktury = Program.frm1.ChkFlexiFaZObjMailFaktury.Checked;

            // The expedition options for FlexiBee, including the saved-query id text, come
            // straight from their controls.
            FlexiBee.ExpeditionFlexiBeeUseSerialNumbers = Program.frm1.ChkExpeditionFlexibeeUseSarze.Checked;
            FlexiBee.ExpeditionFlexiBeeUseVyrobniCisla = Program.frm1.ChkExpeditionFlexibeeUseVyrobniCisla.Checked;
            FlexiBee.ExpeditionFlexibeeUseBaleni = Program.frm1.ChkExpeditionFlexibeeUseBaleni.Checked;
            FlexiBee.ExpeditionFlexiBeeReadSerialNumbersFromFlexiBee = Program.frm1.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Checked;
            FlexiBee.ExpeditionFlexiBeeIDUlozenehoDotazuProSarze = Program.frm1.TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.Text;
            FlexiBee.ExpeditionFlexiBeeWriteSerialNumbersBack = Program.frm1.ChkExpeditionFlexiBeeWriteSerialNumbersBack.Checked;

            FlexiBee.WriteDataToFlexiBee = Program.frm1.ChkFlexiBeeWriteData.Checked;

            // Called after every property is set, so configuring is finished before the client is
            // disposed.
            FlexiBee.DisposeFlexiRestClient();
        }

        public void GetActualShoptetSettings()
        {
            // A new Shoptet object replaces the old one. Its defaults serve as fallbacks for the
            // combo boxes below.
            Shoptet = new Shoptet();
            try
            {
                // Also names the e-shop (the host of the export address), which names the orders
                // database; an export address that is not valid leaves the name empty.
                Shoptet.SetShoptetEshopName(Program.frm1.TxtShoptetExportUrl.Text, Program.frm1.ChkShoptetUseDatesInterval.Checked, Program.frm1.CmbShoptetOrdersListUpdateInterval.SelectedValue?.ToString() ?? Shoptet.OrdersListUpdateInterval, Program.frm1.TxtShoptetCisRadaPrefix.Text);
            }
            catch (Exception)
            {
            }
            // The products export address is stored as typed, also when SetShoptetEshopName threw.
            Shoptet.ProductsExportUrl = Program.frm1.TxtShoptetProductsExportUrl.Text;
            // Both the dates interval and the product list interval fall back to the new object's
            // defaults when nothing is selected.
            Shoptet.DatesInterval = Program.frm1.CmbShoptetDatesInterval.SelectedValue?.ToString() ?? Shoptet.DatesInterval;
            Shoptet.UseProductsExport = Program.frm1.ChkShoptetUseProductExport.Checked;
            Shoptet.ProductListUpdateInterval = Program.frm1.CmbShoptetProductListUpdateInterval.SelectedValue?.ToString() ?? Shoptet.ProductListUpdateInterval;
        }

        public void GetActualWeby24Settings()
        {
            // A new Weby24 object is configured from the server, user, password, customer key,
            // prefix and dates-interval checkbox.
            Weby24 = new Weby24();
            Weby24.SetWeby24Params(Program.frm1.TxtWeby24Server.Text, Program.frm1.TxtWeby24User.Text, Program.frm1.TxtWeby24Pass.Text, Program.frm1.TxtWeby24CustomerKey.Text, Program.frm1.TxtWeby24CisRadaPrefix.Text, Program.frm1.ChkWeby24UseDatesInterval.Checked, false);
            Weby24.OthersPolskoZasilkovnaUdanaCena = Program.frm1.ChkWeby24OthersPolskoZasilkovnaUdanaCena.Checked;
            Weby24.WriteDataToWeby24 = Program.frm1.ChkWeby24WriteData.Checked;
            // No fallback here: no selection stores null, unlike the Shoptet intervals.
            Weby24.DatesInterval = Program.frm1.CmbWeby24DatesInterval.SelectedValue?.ToString();

            // The client is disposed after configuration, as with the other connectors.
            Weby24.DisposeWeby24RestSharpClient();
        }

        public void GetActualUpgatesSettings()
        {
            // A new Upgates object is configured from the connection text boxes, the prefix, the
            // dates-interval checkbox and the e-shop address.
            Upgates = new Upgates();
            Upgates.SetUpgatesParams(Program.frm1.TxtUpgatesServer.Text, Program.frm1.TxtUpgatesUser.Text, Program.frm1.TxtUpgatesPass.Text, Program.frm1.TxtUpgatesCisRadaPrefix.Text, Program.frm1.ChkUpgatesUseDatesInterval.Checked, false, Program.frm1.TxtUpgatesEshopUrl.Text);
            Upgates.PairingCode = Program.frm1.TxtUpgatesPairingCode.Text;
            Upgates.WriteDataToUpgates = Program.frm1.ChkUpgatesWriteData.Checked;
            Upgates.DatesInterval = Program.frm1.CmbUpgatesDatesInterval.SelectedValue?.ToString();
            // The seed day count is cast from decimal to int.
            Upgates.SeedDaysBack = (int)Program.frm1.NumUpgatesSeedDaysBack.Value;

            // Status and language dictionaries come from the form's Upgates object. Without one,
            // the new object's defaults stay.
            Upgates FormUpgates = Program.frm1.UpgatesObj;
            if (FormUpgates != null)
            {
                Upgates.OrderStatusesDict = FormUpgates.OrderStatusesDict;
                Upgates.LanguagesDict = FormUpgates.LanguagesDict;
            }
            // The default status is taken only when the selected item is a KeyValuePair<string,
            // string>. Otherwise the new object's defaults remain.
            if (Program.frm1.CmbUpgatesStatuses.SelectedItem is KeyValuePair<string, string> status)
            {
                Upgates.DefaultOrderStatusId = status.Key;
                Upgates.DefaultOrderStatusName = status.Value;
            }
            Upgates.OrderStatusIdAfterSendData = Program.frm1.CmbUpgatesOrderStatusAfterSendData.SelectedValue?.ToString();
            // The keys of all checked languages are collected. No checked language gives an empty
            // list.
            Upgates.DefaultLanguageIds = Program.frm1.ChkListUpgatesLanguages.CheckedItems.OfType<KeyValuePair<string, string>>().Select(x => x.Key).ToList();

            Upgates.DisposeUpgatesRestClient();
        }

        public void GetActualMoneyS3Settings()
        {
            // A new MoneyS3 object is configured from the connection text boxes, the
            // dates-interval checkbox and the selected user field.
            MoneyS3 = new MoneyS3();
            MoneyS3.SetMoneyS3Params(Program.frm1.TxtMoneyS3Server.Text, Program.frm1.TxtMoneyS3ClientId.Text, Program.frm1.TxtMoneyS3ClientSecret.Text, "", Program.frm1.ChkMoneyS3UseDatesInterval.Checked, Program.frm1.CmbMoneyS3UserFields.SelectedValue?.ToString(), false);
            // The company is set from the selected value of the companies combo box, or null when
            // nothing is selected.
            MoneyS3.SetCompanyGuid(Program.frm1.CmbMoneyS3UcetniJednotky.SelectedValue?.ToString(), false);
            // The company list is rebuilt only when the combo box has items.
            if (Program.frm1.CmbMoneyS3UcetniJednotky.Items.Count > 0)
            {
                MoneyS3.CompaniesDict = ComboboxItemsToDict(Program.frm1.CmbMoneyS3UcetniJednotky);
            }
            MoneyS3.WriteDataToMoney = Program.frm1.ChkMoneyS3WriteData.Checked;
            MoneyS3.PackagesNumbersCustomParamName = Program.frm1.TxtMoneyS3PackagesNumbersCustomParamName.Text;
            MoneyS3.TrackUrlsCustomParamName = Program.frm1.TxtMoneyS3TrackUrlsCustomParamName.Text;
            MoneyS3.StatusCustomParamName = Program.frm1.TxtMoneyS3StatusCustomParamName.Text;
            MoneyS3.StatusDateCustomParamName = Program.frm1.TxtMoneyS3StatusDateCustomParamName.Text;
            MoneyS3.DeliveredDateCustomParamName = Program.frm1.TxtMoneyS3DeliveredDateCustomParamName.Text;
            // Each of the fifteen XML fields comes from its own text box. Empty text boxes store
            // empty strings.
            MoneyS3.GlobalField1XML = Program.frm1.TxtMoneyS3GlobalField1XML.Text;
            MoneyS3.GlobalField2XML = Program.frm1.TxtMoneyS3GlobalField2XML.Text;
            MoneyS3.GlobalField3XML = Program.frm1.TxtMoneyS3GlobalField3XML.Text;
            MoneyS3.GlobalField4XML = Program.frm1.TxtMoneyS3GlobalField4XML.Text;
            MoneyS3.GlobalField5XML = Program.frm1.TxtMoneyS3GlobalField5XML.Text;
            MoneyS3.OrdersField1XML = Program.frm1.TxtMoneyS3OrdersField1XML.Text;
            MoneyS3.OrdersField2XML = Program.frm1.TxtMoneyS3OrdersField2XML.Text;
            MoneyS3.OrdersField3XML = Program.frm1.TxtMoneyS3OrdersField3XML.Text;
            MoneyS3.OrdersField4XML = Program.frm1.TxtMoneyS3OrdersField4XML.Text;
            MoneyS3.OrdersField5XML = Program.frm1.TxtMoneyS3OrdersField5XML.Text;
            MoneyS3.InvoicesField1XML = Program.frm1.TxtMoneyS3InvoicesField1XML.Text;
            MoneyS3.InvoicesField2XML = Program.frm1.TxtMoneyS3InvoicesField2XML.Text;
            MoneyS3.InvoicesField3XML = Program.frm1.TxtMoneyS3InvoicesField3XML.Text;
            MoneyS3.InvoicesField4XML = Program.frm1.TxtMoneyS3InvoicesField4XML.Text;
            MoneyS3.InvoicesField5XML = Program.frm1.TxtMoneyS3InvoicesField5XML.Text;
            MoneyS3.DatesInterval = Program.frm1.CmbMoneyS3DatesInterval.SelectedValue?.ToString();

            // The client is disposed after configuration, as with the other connectors.
            MoneyS3.DisposeMoneyS3Client();
        }

        public void GetActualMoneyS4Settings()
        {
            // A new MoneyS4 object is configured in one call from many controls, among them the
            // selected order group and order state.
            MoneyS4 = new MoneyS4();
            MoneyS4.SetMoneyS4Params(Program.frm1.TxtMoneyS4Server.Text, Program.frm1.TxtMoneyS4ClientId.Text, Program.frm1.TxtMoneyS4ClientSecret.Text, Program.frm1.CmbMoneyS4GroupsOrders.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4IDVydejniMistoParamName.Text, Program.frm1.TxtMoneyS4PocetBalikuParamName.Text, Program.frm1.TxtMoneyS4VahaParamName.Text, Program.frm1.ChkMoneyS4UseDatesInterval.Checked, Program.frm1.ChkMoneyS4ObjednavkyPouzitDatumVyrizeni.Checked, Program.frm1.CmbMoneyS4OrdersStates.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4FakturyExpediceParamName.Text, Program.frm1.ChkMoneyS4FakturyUseExpediceParam.Checked, false);
            MoneyS4.WriteDataToMoney = Program.frm1.ChkMoneyS4WriteData.Checked;
            MoneyS4.PackagesNumbersCustomParamName = Program.frm1.TxtMoneyS4PackagesNumbersCustomParamName.Text;
            MoneyS4.TrackUrlsCustomParamName = Program.frm1.TxtMoneyS4TrackUrlsCustomParamName.Text;
            MoneyS4.StatusCustomParamName = Program.frm1.TxtMoneyS4StatusCustomParamName.Text;
            MoneyS4.StatusDateCustomParamName = Program.frm1.TxtMoneyS4StatusDateCustomParamName.Text;
            MoneyS4.DeliveredDateCustomParamName = Program.frm1.TxtMoneyS4DeliveredDateCustomParamName.Text;
            MoneyS4.DatesInterval = Program.frm1.CmbMoneyS4DatesInterval.SelectedValue?.ToString();

            // The workflow-state and group dictionaries come from the form's MoneyS4 object.
            // Without one, the new object's defaults stay.
            MoneyS4 FormMoneyS4 = Program.frm1.MoneyS4Obj;
            if (FormMoneyS4 != null)
            {
                MoneyS4.OrderStavWorkflowDict = FormMoneyS4.OrderStavWorkflowDict;
                MoneyS4.S4OrdersGroupsDict = FormMoneyS4.S4OrdersGroupsDict;
                MoneyS4.S4InvoicesGroupsDict = FormMoneyS4.S4InvoicesGroupsDict;
            }
            // The order group combo box was already passed to SetMoneyS4Params and is stored here
            // again as the default order group.
            MoneyS4.DefaultGroupOrders = Program.frm1.CmbMoneyS4GroupsOrders.SelectedValue?.ToString();
            MoneyS4.DefaultGroupInvoices = Program.frm1.CmbMoneyS4GroupsInvoices.SelectedValue?.ToString();

            // The client is disposed after configuration, as with the other connectors.
            MoneyS4.DisposeMoneyS4Client();
        }

        public void GetActualPumaSettings()
        {
            // A new Puma object takes the CSV source path and database name.
            Puma = new Puma();
            Puma.SetCSVParams(Program.frm1.TxtCSVSourcePath.Text, Program.frm1.TxtCSVDbName.Text, false);
            // The repeat interval in seconds is cast from decimal to int.
            Puma.RepeatInSeconds = (int)Program.frm1.TxtCSVRepeatInterval.Value;
        }

        /// <summary>
        /// The form takes over this instance, as with Upgates and Weby24.
        /// </summary>
        public void FillCyrilorSettings(Cyrilor Cyrilor)
        {
            if (Cyrilor == null)
            {
                // A null argument is replaced, and that fresh object is what the form then takes
                // over.
                Cyrilor = new Cyrilor();
            }

            // The form receives the instance before any value is read from it.
            Program.frm1.CyrilorObj = Cyrilor;

            Program.frm1.TxtCyrilorAPIServer.Text = Cyrilor.APIServer;
            Program.frm1.TxtCyrilorAPIUser.Text = Cyrilor.APIUser;
            Program.frm1.TxtCyrilorAPIPass.Text = Cyrilor.APIPass;
            // The database name comes from GetDbName rather than from a property.
            Program.frm1.TxtCyrilorDbName.Text = Cyrilor.GetDbName();
            Program.frm1.TxtCyrilorCisRadaPrefix.Text = Cyrilor.OrderNumberPrefix;
            Program.frm1.ChkCyrilorUseDatesInterval.Checked = Cyrilor.UseDatesInterval;
            Functions.SetValueInCombobox(Program.frm1.CmbCyrilorDatesInterval, Cyrilor.DatesInterval, true);

            // Called after all values have been copied into the controls.
            Cyrilor.DisposeCyrilorRestClient();
        }

        public void GetActualCyrilorSettings()
        {
            // Mirror of FillCyrilorSettings. A new object is configured from the text boxes and
            // the checkbox.
            Cyrilor = new Cyrilor();
            Cyrilor.SetCyrilorParams(Program.frm1.TxtCyrilorAPIServer.Text, Program.frm1.TxtCyrilorAPIUser.Text, Program.frm1.TxtCyrilorAPIPass.Text, Program.frm1.TxtCyrilorDbName.Text, Program.frm1.TxtCyrilorCisRadaPrefix.Text, Program.frm1.ChkCyrilorUseDatesInterval.Checked, false);
            // The dates interval becomes null when nothing is selected.
            Cyrilor.DatesInterval = Program.frm1.CmbCyrilorDatesInterval.SelectedValue?.ToString();

            Cyrilor.DisposeCyrilorRestClient();
        }

        /// <summary>
        /// The form takes over this instance; the status list fills the filter combo boxes of the
        /// settings and of the grid.
        /// </summary>
        public void FillBaseLinkerSettings(BaseLinker BaseLinker)
        {
            if (BaseLinker == null)
            {
                // A null argument is replaced, and that fresh object is what the form takes over.
                BaseLinker = new BaseLinker();
            }

            Program.frm1.BaseLinkerObj = BaseLinker;

            Program.frm1.TxtBLAPIServer.Text = BaseLinker.APIServer;
            Program.frm1.TxtBLToken.Text = BaseLinker.AccessToken;
            // The IC field is filled through GetIC rather than from a property.
            Program.frm1.TxtBLIC.Text = BaseLinker.GetIC();
            Program.frm1.ChkBLUseDatesInterval.Checked = BaseLinker.UseDatesInterval;
            Program.frm1.ChkBLWriteData.Checked = BaseLinker.WriteDataToBaseLinker;
            Functions.SetValueInCombobox(Program.frm1.CmbBLDatesInterval, BaseLinker.DatesInterval, true);

            // One status dictionary fills four combo boxes. GetActualBaselinkerSettings later
            // reads the list back from CmbBLDefaultStatusList.
            Functions.FillComboboxFromDict(Program.frm1.CmbBLStatuses, BaseLinker.OrderStatusesDict);
            Functions.FillComboboxFromDict(Program.frm1.CmbBLDefaultStatusList, BaseLinker.OrderStatusesDict);
            Functions.FillComboboxFromDict(Program.frm1.CmbBLOrderStatusListAfterSendData, BaseLinker.OrderStatusesDict);
            Functions.FillComboboxFromDict(Program.frm1.CmbBLOrderStatusListAfterDelivery, BaseLinker.OrderStatusesDict);
            // The default filter status is selected in two combo boxes; the settings copy is the
            // one read back.
            Functions.SetValueInCombobox(Program.frm1.CmbBLStatuses, BaseLinker.DefaultOrderStatusInFilter, true);
            Functions.SetValueInCombobox(Program.frm1.CmbBLDefaultStatusList, BaseLinker.DefaultOrderStatusInFilter, true);
            Functions.SetValueInCombobox(Program.frm1.CmbBLOrderStatusListAfterSendData, BaseLinker.DefaultOrderStatusAfterSendData, false);
            Functions.SetValueInCombobox(Program.frm1.CmbBLOrderStatusListAfterDelivery, BaseLinker.DefaultOrderStatusListAfterDelivery, false);

            // Called after all values have been copied into the controls.
            BaseLinker.DisposeBLRestClient();
        }

        public void GetActualBaselinkerSettings()
        {
            BaseLinker = new BaseLinker();
            // A new BaseLinker object is configured from the server, token, IC and the
            // dates-interval checkbox.
            BaseLinker.SetBLParams(Program.frm1.TxtBLAPIServer.Text, Program.frm1.TxtBLToken.Text, Program.frm1.TxtBLIC.Text, Program.frm1.ChkBLUseDatesInterval.Checked, false);
            BaseLinker.WriteDataToBaseLinker = Program.frm1.ChkBLWriteData.Checked;
            // With no interval selected, the new object's own default is kept.
            BaseLinker.DatesInterval = Program.frm1.CmbBLDatesInterval.SelectedValue?.ToString() ?? BaseLinker.DatesInterval;
            // The status list is rebuilt only when the combo box has items, so an unloaded list
            // does not overwrite the new object's default.
            if (Program.frm1.CmbBLDefaultStatusList.Items.Count > 0)
            {
                BaseLinker.OrderStatusesDict = ComboboxItemsToDict(Program.frm1.CmbBLDefaultStatusList);
            }
            // The three selected statuses are read through SelectedValue and become null with no
            // selection.
            BaseLinker.DefaultOrderStatusInFilter = Program.frm1.CmbBLDefaultStatusList.SelectedValue?.ToString();
            BaseLinker.DefaultOrderStatusAfterSendData = Program.frm1.CmbBLOrderStatusListAfterSendData.SelectedValue?.ToString();
            BaseLinker.DefaultOrderStatusListAfterDelivery = Program.frm1.CmbBLOrderStatusListAfterDelivery.SelectedValue?.ToString();

            // The client is disposed after configuration, as with the other connectors.
            BaseLinker.DisposeBLRestClient();
        }

        #endregion

        /// <summary>
        /// After a cloud save the private parts that were erased from this (global) profile for
        /// the write are put back from the user profile (see SettingsUser).
        /// </summary>
        public void CopyErasedDataBackFromUserProfileToGlobalProfile(SettingsUser UserProfile)
        {
            // A null user profile makes this a no-op. Otherwise the user profile applies its data
            // to this object.
            UserProfile?.ApplyToGlobalProfile(this);
        }
    }
}
