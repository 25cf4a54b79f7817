/*
 * Runs an automatic status check over the records that the database reports as not yet delivered
 * for a given agenda, day range and profile. Tracking data for all records is fetched at once
 * through CheckOneNondeliveredPackage. The results are then handled one at a time: an event row is
 * picked for each route, the record's status fields are updated, status-keyed rules send SMS, mail
 * or an order status, and the status is pushed to the configured webhook and data source. One CSV
 * row keyed by the record's id is built per parcel. After the loop the code runs an optional
 * batched delivery-date write, saves all updated records in one call, mails the CSV to the report
 * recipients and closes data-source connections. The mail clients are created on first use, shared
 * by every mail of the run and released in the outermost finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        #region "Automatic Functions"

        /// <summary>
        /// Checks every parcel that is not yet delivered and returns the joined error text plus the
        /// number of checked and delivered parcels. Per-parcel failures are collected into the
        /// report rather than thrown, so one bad parcel does not stop the others. If the
        /// automatic-check checkbox is off, only a fixed message is returned.
        /// </summary>
        public async Task<(string ret, int NrOfCheckedPackages, int NrOfDeliveredPackages)> CheckNondeliveredPackages(string DatesFrom, string Agenda, string MailTo, string MailFrom, string ProfileName)
        {
            // Collects all error text returned to the caller. Each parcel row contributes its
            // error column, the batched write can extend a row's error, and a failed report mail
            // or an outer exception is appended afterwards. The whole string is trimmed just
            // before the return.
            string ret = "";
            // Incremented once for each route whose chosen event has numeric status 1. A parcel
            // whose several routes each yield such an event therefore adds more than one to this
            // count.
            int NrOfDeliveredPackages = 0;
            // Set once from the size of the list read from the database, so it counts every record
            // queued for checking, including those whose check later failed. It stays zero when
            // the checkbox is off, when the agenda or day count does not parse, or when no records
            // are read.
            int NrOfCheckedPackages = 0;
            // When this checkbox is off, no database read, tracking call, mail or write happens.
            // The else branch at the end supplies a fixed message, and both counts stay zero.
            if (ChkAutomatCheckStatuses.Checked)
            {
                // If the agenda or the day count does not parse, nothing runs and an empty result
                // with zero counts is returned.
                if (Enum.TryParse(Agenda, out Db.DbType DefaultDbEnum) && int.TryParse(DatesFrom, out int TempNumberOfDays))
                {
                    // The HourGlass object is disposed when this block ends, whether normally or
                    // through an exception. Its scope therefore spans the whole run, including the
                    // parcel loop, the database save and the report mail. Further HourGlass blocks
                    // are nested inside it.
                    using (new HourGlass())
                    {
                        // These three clients start as null and are shared by every mail of the
                        // run. Each per-parcel SendMail call receives the current clients and
                        // returns the ones to keep, so a connection opened for one parcel is
                        // reused for the next parcel and for the report mail. The outer finally
                        // disposes whichever of them is set.
                        MailKit.Net.Smtp.SmtpClient MailKitClient = null;
                        Google.Apis.Gmail.v1.GmailService GmailService = null;
                        Microsoft.Graph.GraphServiceClient MSgraphClient = null;

                        // SMS settings are loaded once for the whole run. The rule loop below then
                        // overwrites only SmsText on this shared object for each parcel, so every
                        // other SMS value used by IsSmsDataValid and SendSms comes from this
                        // single load.
                        SetObj.GetActualSmsSettings();
                        // Webhook clients are prepared once from the API name on the main form,
                        // before any parcel is processed. The webhook calls further down pass only
                        // the record and status values, so this call must come before the loop.
                        Webhooks.InitializeWebhooksRestClients(Program.frm1.TxtBbApiName.Text);

                        // ShoptetObj receives the server, name and password from the form once.
                        // Its per-parcel write call later passes only the order number, the target
                        // status and the record, so these parameters must already be set at that
                        // point.
                        ShoptetObj.SetShoptetParams(TxtShoptetServer.Text, TxtShoptetName.Text, TxtShoptetPass.Text);
                        // This try covers everything outside the per-parcel try: reading records,
                        // matching a result to its record, the batched delivery-date write, the
                        // bulk save, writing the CSV and the report mail. An exception in any of
                        // these skips the remaining steps, and the catch at the end appends one
                        // line to ret. The finally still releases the mail clients.
                        try
                        {
                            // The header names the current data source in upper case. The same
                            // string is also used as the key in the row dictionaries.
                            string cvs_header_cislo_system = "Číslo dokladu v systému " + SetObj.OtherSettings.ActualDataSource?.ToString().ToUpper();
                            // ActualDatabase is shared state on DbObj. It is set before the read
                            // so that ReadNonDeliveredRecords and every later test of the agenda,
                            // such as PDF printing and the linked-order writes, see the agenda
                            // parsed from the Agenda argument.
                            DbObj.ActualDatabase = DefaultDbEnum;
                            // Reads the records that are not yet delivered, limited by the day
                            // count parsed from DatesFrom and by the profile name. A null or empty
                            // list skips the whole block below. In that case no CSV is built, no
                            // report mail is sent, no connection is closed and ret stays empty.
                            List<Record> ListOfNondeliveredPackages = DbObj.ReadNonDeliveredRecords(TempNumberOfDays, ProfileName);
                            // Receives a record each time a route yields an event row, so the same
                            // record can appear more than once. Only these records reach
                            // UpdateShipmentStatusMany after the loop. A parcel whose routes
                            // produced no event keeps its stored status in the database.
                            List<Record> ListOfRecordsToSaveToDb = new List<Record>();
                            // Holds delivered parcels for the batched delivery-date write. Each
                            // entry keeps the document number, which is the key of the error map
                            // the batch returns, and the record id, which is the key of
                            // CsvRowsDict. This lets each batch error be routed back to the right
                            // report row.
                            List<(string PohodaNumber, DateTime Value, string ShipmentID)> UpgatesDeliveredDatesToWrite = new List<(string PohodaNumber, DateTime Value, string ShipmentID)>();
                            if (ListOfNondeliveredPackages != null && ListOfNondeliveredPackages.Count() > 0)
                            {
                                // Maps a record's StringId to the report columns of that parcel.
                                // Rows are written in the per-parcel finally, may later be amended
                                // by the batched write, and are turned into CSV text only after
                                // the bulk save.
                                Dictionary<string, Dictionary<string, string>> CsvRowsDict = new Dictionary<string, Dictionary<string, string>>();
                                NrOfCheckedPackages = ListOfNondeliveredPackages.Count();
                                // The CSV text is built in memory and written to a temporary file
                                // only after all rows, including the appended batch errors, are
                                // final.
                                StringBuilder csv = new StringBuilder();
                                // The column order here must match the order used when rows are
                                // appended near the end. The second column's name depends on the
                                // data source, so the row lookup uses the same variable rather
                                // than a fixed key.
                                var newLine = $"Číslo zásilky;{cvs_header_cislo_system};Datum zjištění stavu;Stav;Interní ID stavu;Interní ID stavu v2;Odkaz na balík;Chyba";
                                csv.AppendLine(newLine);

                                // All parcels are queried at once. Their results are then walked
                                // one by one below, so the actions, writes and the shared mail
                                // clients are never used by two parcels at the same time.
                                var tasks = ListOfNondeliveredPackages.Select(async shipment =>
                                {
                                    // Select is lazy, so no check starts until Task.WhenAll
                                    // enumerates the sequence, which starts one check per record
                                    // without waiting for the previous one. Each check returns a
                                    // tuple of shipment id, route data and message.
                                    return await CheckOneNondeliveredPackage(shipment);
                                });

                                // Počkejte na dokončení všech úloh
                                List<(string ShipmentId, Dictionary<string, Dictionary<string, Newtonsoft.Json.Linq.JObject>> RouteWithUriList, string Message)> UrlStatusesDictList = (await Task.WhenAll(tasks))?.ToList(); ;
                                // Every await inside this loop completes before the next result is
                                // handled, so SMS, mail, webhook and data-source calls for two
                                // parcels never overlap.
                                foreach (var oneFutureResult in UrlStatusesDictList)
                                {
                                    string ShipmentId = oneFutureResult.ShipmentId;
                                    // Route data is keyed by route. Each value maps row keys to
                                    // JSON objects from the tracking response. A null inner map is
                                    // skipped below, while a null outer map throws at the route
                                    // loop inside the per-parcel try and is reported for this
                                    // parcel only.
                                    Dictionary<string, Dictionary<string, Newtonsoft.Json.Linq.JObject>> UrlStatusesDict = oneFutureResult.RouteWithUriList;
                                    // Message from the fetch step. It becomes the initial status
                                    // text when it is not empty, so it survives into the report
                                    // when no route overwrites it.
                                    string message = oneFutureResult.Message;

                                    // This lookup sits outside the per-parcel try. First throws
                                    // when no record has a matching StringId, and that exception
                                    // ends the whole run in the outer catch instead of producing a
                                    // row for this parcel.
                                    Record shipment = ListOfNondeliveredPackages.Where(x => x.StringId == ShipmentId).First();

                                    // Errors for this parcel are appended here, each followed by a
                                    // new line. The text is trimmed when it is stored in the CSV
                                    // row, and from there it also reaches the returned ret.
                                    string OnePackageError = "";

                                    // int.MinValue marks that no status_id was parsed. In that
                                    // case the delivered branch does not run, and the numeric rule
                                    // key becomes "-2147483648". The stored text then ends with
                                    // "(kód -2147483648, kódv2 …)", unless the v2 check below
                                    // forces the value to 0.
                                    int intStatus = int.MinValue;
                                    string stringStatus = "";
                                    // MinValue means that no date was read. dateDelivered keeps
                                    // this value unless an event with status 1 is found, and the
                                    // data-source writes below receive it as it is.
                                    DateTime dateStatus = DateTime.MinValue, dateDelivered = DateTime.MinValue;
                                    // textStatus is the text that is stored and reported, and it
                                    // gets the code suffix. OriginalTextStatus holds only the
                                    // event name parts and is what the webhooks receive.
                                    string textStatus = "";
                                    string OriginalTextStatus = "";
                                    // Carrier ids and tracking links are read before the try so
                                    // that the catch message and the CSV row in finally can use
                                    // them even when the status handling throws.
                                    string carrierIds = shipment?.GetCarrierIds();
                                    string carrierUrls = shipment?.GetCarrierUrls();

                                    // Any exception from here on affects only this parcel. It is
                                    // caught below, appended to this parcel's errors, and the loop
                                    // moves on to the next result.
                                    try
                                    {
                                        // A nested HourGlass disposed at the end of this parcel's
                                        // processing. The outer one remains active until the whole
                                        // run ends.
                                        using (new HourGlass())
                                        {
                                            // The fetch message is the default status text. A
                                            // found event overwrites it, and a route without an
                                            // event replaces it with the "unable to determine"
                                            // text.
                                            if (!string.IsNullOrEmpty(message))
                                            {
                                                // With an empty message, textStatus stays empty
                                                // unless a route's event supplies a name or a route
                                                // without an event sets the failure text.
                                                textStatus = message;
                                            }

                                            // A parcel can have several routes, and each route
                                            // that yields an event repeats the whole update and
                                            // rule processing. The status variables are not reset
                                            // between routes, so a later event without a field
                                            // keeps the earlier route's value. After the loop, the
                                            // values from the last route that set them are the
                                            // ones sent, written and reported.
                                            foreach (KeyValuePair<string, Dictionary<string, Newtonsoft.Json.Linq.JObject>> route in UrlStatusesDict)
                                            {
                                                // Reset for every route, so a route without an event
                                                // takes the failure branch below even when an
                                                // earlier route of the same parcel had one.
                                                Newtonsoft.Json.Linq.JObject newRow = null;
                                                // A route whose value is null is skipped completely.
                                                // It neither sets a status nor replaces the text
                                                // with the failure message.
                                                if (route.Value == null)
                                                {
                                                    continue;
                                                }
                                                // Routes are sorted by key so that the first row of
                                                // type "event" in key order becomes the status.
                                                // Without the sort, the chosen event would depend on
                                                // the order the API returned them in.
                                                var orderedDict = route.Value?.OrderBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value);
                                                foreach (KeyValuePair<string, Newtonsoft.Json.Linq.JObject> row in orderedDict)
                                                {
                                                    // The type comparison ignores case, so "Event" and
                                                    // "EVENT" also match. Rows with a null value,
                                                    // without a type key or with a null type are passed
                                                    // over.
                                                    if (row.Value != null && row.Value.ContainsKey("type") && row.Value["type"] != null && row.Value["type"].ToString().Equals("event", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        // Only the first matching row in key order is used.
                                                        // Later event rows of the same route are ignored.
                                                        newRow = row.Value;
                                                        break; // Nalezeno, můžeme přestat hledat
                                                    }
                                                }

                                                if (newRow != null)
                                                {
                                                    // The token is cast to text and parsed as an
                                                    // integer. A value such as "1.0" or "abc" does not
                                                    // parse, and intStatus then keeps its previous
                                                    // value, which is int.MinValue for the first route.
                                                    if (newRow.ContainsKey("status_id") && newRow["status_id"] != null && int.TryParse((string)newRow["status_id"], out int TempStatus))
                                                    {
                                                        intStatus = TempStatus;
                                                    }
                                                    if (newRow.ContainsKey("status_id_v2") && newRow["status_id_v2"] != null)
                                                    {
                                                        // The v2 id is kept as text. It is used as the first
                                                        // rule key, stored in IDStatus, sent to the webhooks
                                                        // and written to the report column.
                                                        stringStatus = newRow["status_id_v2"].Value<string>();
                                                    }
                                                    // DateTime.TryParse uses the current culture. A
                                                    // missing or unparseable date leaves dateStatus at
                                                    // its previous value, which is MinValue for the
                                                    // first route. With status 1, that same value
                                                    // becomes the delivery date.
                                                    if (newRow.ContainsKey("date") && newRow["date"] != null && DateTime.TryParse((string)newRow["date"], out DateTime TempStatusDate))
                                                    {
                                                        dateStatus = TempStatusDate;
                                                    }
                                                    if (newRow.ContainsKey("name") && newRow["name"] != null)
                                                    {
                                                        // Both texts start from the event name. Without a
                                                        // name key they keep their previous values, which
                                                        // for textStatus may be the fetch message or text
                                                        // from an earlier route.
                                                        OriginalTextStatus = newRow["name"].ToString();
                                                        textStatus = newRow["name"].ToString();
                                                    }
                                                    if (newRow.ContainsKey("name_balikobot") && newRow["name_balikobot"] != null)
                                                    {
                                                        // The name_balikobot text is joined onto each of the
                                                        // two texts through JoinTwoTextStatuses, so the
                                                        // webhook text and the stored text carry the same
                                                        // combined name. The stored text differs only by the
                                                        // code suffix added below.
                                                        OriginalTextStatus = Balikobot.JoinTwoTextStatuses(OriginalTextStatus, (newRow["name_balikobot"].ToString()));
                                                        textStatus = Balikobot.JoinTwoTextStatuses(textStatus, (newRow["name_balikobot"].ToString()));
                                                    }
                                                    if (!string.IsNullOrEmpty(stringStatus))
                                                    {
                                                        // The conversion result is only compared with the
                                                        // open range from 0 to 1. Any other value, including
                                                        // one above 1, leaves intStatus as status_id set it.
                                                        float TmpStatusFloat = Functions.ConvertStringWithDotToFloat(stringStatus);
                                                        // A v2 status strictly between 0 and 1 forces the
                                                        // numeric status to 0. For example, "0.5" parses to
                                                        // 0.5, so intStatus becomes 0 whatever status_id
                                                        // said. This runs after status_id is read so that it
                                                        // overrides it.
                                                        if (TmpStatusFloat > 0 && TmpStatusFloat < 1 && intStatus != 0)
                                                        {
                                                            intStatus = 0;
                                                        }
                                                    }

                                                    // The codes are appended to the text that gets
                                                    // stored and reported. OriginalTextStatus stays
                                                    // without them for the e-shop webhooks.
                                                    textStatus += " (kód " + intStatus + ", kódv2 " + stringStatus + ")";
                                                    // The previous v2 id is captured before the new one
                                                    // is assigned. The "once" check below compares it
                                                    // with the value now on the record.
                                                    var OldStringStatus = shipment.IDStatus;
                                                    if (shipment.JeSoucastiSpojeneZasilky())
                                                    {
                                                        shipment.RecordAggregated.IDStatus = stringStatus;
                                                    }
                                                    else
                                                    {
                                                        shipment.IDStatus = stringStatus;
                                                    }
                                                    // For an individual database the text goes on the
                                                    // parcel record. Otherwise it is set only on the
                                                    // aggregated record of a joined shipment, and a
                                                    // standalone parcel keeps its previous TextStatus.
                                                    if (DbObj.IsIndividualDb())
                                                    {
                                                        shipment.TextStatus = textStatus;
                                                    }
                                                    else
                                                    {
                                                        if (shipment.JeSoucastiSpojeneZasilky())
                                                        {
                                                            shipment.RecordAggregated.TextStatus = textStatus;
                                                        }
                                                    }
                                                    // The shipment is queued for the database update
                                                    // below only when an event row was found.
                                                    ListOfRecordsToSaveToDb.Add(shipment);

                                                    // Status 1 is treated as delivered. It sets the
                                                    // delivery date and flag on the aggregated record
                                                    // when the parcel is part of a joined shipment, and
                                                    // otherwise on the parcel itself.
                                                    if (intStatus == 1)
                                                    {
                                                        // dateDelivered takes the event date and feeds the
                                                        // data-source writes and the delivery-date batch.
                                                        // For other statuses it keeps its previous value.
                                                        dateDelivered = dateStatus;
                                                        if (shipment.JeSoucastiSpojeneZasilky())
                                                        {
                                                            shipment.RecordAggregated.DateDelivered = dateStatus;
                                                            shipment.RecordAggregated.PackageDelivered = true;
                                                        }
                                                        else
                                                        {
                                                            shipment.DateDelivered = dateStatus;
                                                            shipment.PackageDelivered = true;
                                                        }
                                                        NrOfDeliveredPackages++;
                                                    }

                                                    // Rules are looked up in a dictionary keyed by
                                                    // status text. For example, an event with status_id
                                                    // 3 and an empty v2 id looks up the key "3". An
                                                    // empty v2 id is never used as a key.
                                                    Automaty2Settings Auto2Set = null;
                                                    // A null rule dictionary disables all automatic
                                                    // actions. Both lookups then leave Auto2Set null,
                                                    // and only status storage, webhooks and writes take
                                                    // place.
                                                    if (!string.IsNullOrEmpty(stringStatus) && SetObj.OtherSettings.Automaty2SettingsDict != null && SetObj.OtherSettings.Automaty2SettingsDict.ContainsKey(stringStatus))
                                                    {
                                                        Auto2Set = SetObj.OtherSettings.Automaty2SettingsDict[stringStatus];
                                                    }

                                                    // The v2 status key takes precedence. The numeric
                                                    // status is used as a key only when no rule exists
                                                    // for v2.
                                                    if (Auto2Set == null && SetObj.OtherSettings.Automaty2SettingsDict != null && SetObj.OtherSettings.Automaty2SettingsDict.ContainsKey(intStatus.ToString()))
                                                    {
                                                        // The numeric key is tried only as a fallback. When
                                                        // a rule exists for the v2 id, a rule for the
                                                        // numeric id is ignored for this route.
                                                        Auto2Set = SetObj.OtherSettings.Automaty2SettingsDict[intStatus.ToString()];
                                                    }

                                                    // With interval "once", the action is dropped when
                                                    // the v2 status read from the database equals the
                                                    // one just stored on the shipment. A status that has
                                                    // not changed since the last run therefore triggers
                                                    // no second SMS, mail or Shoptet write.
                                                    if (Auto2Set != null && Auto2Set.ActionInterval == "once") // #Ceb636# Akce je jen jednou opakovatelná.
                                                    {
                                                        if (OldStringStatus == shipment.IDStatus)
                                                        {
                                                            Auto2Set = null; //#REH637# kdybych zpracoval automatickou akci nad tímto stavem, tak ji znovu neprovedu, protože je nastaveno "pouze jednou"
                                                        }
                                                    }

                                                    // The SMS, mail and order-status actions below run
                                                    // independently of each other. An error in one is
                                                    // recorded, and the next action still runs for the
                                                    // same parcel.
                                                    if (Auto2Set != null)
                                                    {
                                                        //Odeslani SMS
                                                        if (Auto2Set.SendSMS)
                                                        {
                                                            // The shared SMS settings take this rule's text
                                                            // before validation, so each status sends its own
                                                            // configured text.
                                                            SetObj.SmsSettings.SmsText = Auto2Set.SMSText;
                                                            // SmsErr is filled by reference when IsSmsDataValid
                                                            // finds the settings incomplete. In that case no SMS
                                                            // is sent and the validation text is reported. When
                                                            // the data is valid, SendSms's return replaces it,
                                                            // and only non-empty text counts as an error.
                                                            var SmsErr = "";
                                                            if (SetObj.SmsSettings.IsSmsDataValid(ref SmsErr))
                                                            {
                                                                // The number comes from the parcel's address phone.
                                                                // The record and the API name are passed along with
                                                                // it.
                                                                SmsErr = await SetObj.SmsSettings.SendSms(shipment.AddressPhone, shipment, TxtBbApiName.Text);
                                                            }
                                                            if (!string.IsNullOrEmpty(SmsErr))
                                                            {
                                                                OnePackageError += SmsErr + Environment.NewLine;
                                                            }                                                        
                                                        }

                                                        //Odeslani mailu
                                                        if (Auto2Set.SendMail)
                                                        {
                                                            // Email settings are reloaded for every parcel. The
                                                            // lines below and the country-based replacement
                                                            // overwrite sender, CC, subject and body, so values
                                                            // from the previous parcel's rule must not carry
                                                            // over.
                                                            SetObj.GetActualEmailSettings();
                                                            // Sender, CC, subject and body come from the matched
                                                            // rule and replace the values just reloaded, so each
                                                            // status rule mails its own configured content.
                                                            SetObj.EmailSettings.MailAfterOrderEmailFrom = Auto2Set.MailFrom;
                                                            SetObj.EmailSettings.MailAfterOrderEmailCC = Auto2Set.MailCC;
                                                            SetObj.EmailSettings.MailAfterOrderEmailSubject = Auto2Set.MailSubject;
                                                            SetObj.EmailSettings.MailAfterOrderEmailBody = Auto2Set.MailBody;
                                                            // MailErr is filled by reference when
                                                            // IsEmailDataValid rejects the settings. When it is
                                                            // filled, no PDF is printed, no mail is sent, and
                                                            // the validation text is reported for the parcel.
                                                            var MailErr = "";

                                                            // Attachment paths collected for this parcel's mail.
                                                            // When the list stays empty, the mail is sent
                                                            // without attachments.
                                                            List<string> MailPrilohy = new List<string> { };
                                                            if (SetObj.EmailSettings.IsEmailDataValid(ref MailErr))
                                                            {
                                                                // Declared per mail, so a print or fetch error of
                                                                // one parcel cannot appear in another parcel's
                                                                // report. A filled value does not stop the send.
                                                                string mailErrPDF = "";

                                                                if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                                                                {
                                                                    // IsDaldeza is true only when that API-name check
                                                                    // passes and the agenda is dispatch notes. Such
                                                                    // dispatch notes are then handled like orders: only
                                                                    // an invoice linked through InvoiceIdFromOrder is
                                                                    // printed.
                                                                    bool IsDaldeza = (Functions.IsDaldeza(TxtBbApiName.Text) && DbObj.ActualDatabase == Db.DbType.Vydejky);
                                                                    // Three cases reach printing: invoices, dispatch
                                                                    // notes outside the IsDaldeza case, and orders or
                                                                    // IsDaldeza dispatch notes that have a linked
                                                                    // invoice id. Any other agenda, or an order without
                                                                    // a linked invoice, sends the mail without a PDF and
                                                                    // without an error.
                                                                    if (DbObj.ActualDatabase == Db.DbType.Invoices ||
                                                                        (DbObj.ActualDatabase == Db.DbType.Vydejky && !IsDaldeza) ||
                                                                        ((DbObj.ActualDatabase == Db.DbType.Orders || IsDaldeza) && !string.IsNullOrEmpty(shipment.InvoiceIdFromOrder)))
                                                                    {
                                                                        // The folder from the form is also passed to the
                                                                        // print calls, so its text is used even when base64
                                                                        // inclusion is on and the folder does not exist.
                                                                        string TempInvoiceFolder = TxtDirForPDFInvoices.Text;
                                                                        // A PDF is attached only if the rule asks for it and
                                                                        // either base64 inclusion is on or the PDF folder
                                                                        // exists.
                                                                        if (Auto2Set.ActionPohodaAttachPDFInvoice && (ChkIncludePDFInvoiceAsBase64.Checked || (!string.IsNullOrEmpty(TempInvoiceFolder) && Directory.Exists(TempInvoiceFolder))))
                                                                        {
                                                                            // Declared without a value, so each print branch
                                                                            // must assign it before it is used as an attachment
                                                                            // path.
                                                                            string PDFFaktura;
                                                                            string ErrTitle = "";
                                                                            // Zero means that no report id is configured.
                                                                            // ErrTitle is filled by GetReportId and inserted
                                                                            // into the missing-report message, which is reported
                                                                            // instead of printing.
                                                                            int TisknoutExcelovuSestavu = 0;
                                                                            if (DbObj.ActualDatabase == Db.DbType.Invoices ||
                                                                                (DbObj.ActualDatabase == Db.DbType.Vydejky && !IsDaldeza))
                                                                            {
                                                                                TisknoutExcelovuSestavu = Functions.GetReportId(DbObj.ActualDatabase, ref ErrTitle);
                                                                                // For these three API names, a report id chosen by
                                                                                // country and status replaces the agenda default
                                                                                // when it is positive. For example, a default of 5
                                                                                // and a country result of 0 print with 5, while a
                                                                                // country result of 8 prints with 8.
                                                                                if (Functions.IsSylenix(Program.frm1.TxtBbApiName.Text) ||
                                                                                    Functions.IsNorravio(Program.frm1.TxtBbApiName.Text) ||
                                                                                    Functions.IsPitbull(Program.frm1.TxtBbApiName.Text))
                                                                                {
                                                                                    int ReportIdFromJson = Program.frm1.SetObj.EmailSettings.GetReportIdBasedOnCountry(Program.frm1.DbObj.ActualDatabase, shipment.AddressCountry, intStatus);
                                                                                    if (ReportIdFromJson > 0)
                                                                                    {
                                                                                        TisknoutExcelovuSestavu = ReportIdFromJson;
                                                                                    }
                                                                                }

                                                                                if (TisknoutExcelovuSestavu > 0)
                                                                                {
                                                                                    // The print call returns the PDF path and an error
                                                                                    // text. The ISDOC step below runs with whatever path
                                                                                    // came back, whether or not printing reported an
                                                                                    // error.
                                                                                    PDFFaktura = "";
                                                                                    (PDFFaktura, mailErrPDF) = await PohodaObj.PrintDokladToPDF(shipment.PohodaId.ToString(), shipment.PohodaNumber, PohodaObj.AccountUnitIC, DbObj.ActualDatabase,
                                                                                                                                                 TempInvoiceFolder, TisknoutExcelovuSestavu, ChkIncludeISDOCInvoiceInMail.Checked, ChkPohodaInvoicePrintDD.Checked, ChkIncludePDFInvoiceAsBase64.Checked);

                                                                                    // A print error is prefixed here, and no attachment
                                                                                    // is added. The mail is still sent, and this text is
                                                                                    // appended to the send error afterwards.
                                                                                    if (!string.IsNullOrEmpty(mailErrPDF))
                                                                                    {
                                                                                        mailErrPDF = "Chyba při tisku PDF dokladu: " + mailErrPDF;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // The printed PDF may appear later than the print
                                                                                        // call returns, so the code waits once and then
                                                                                        // checks again before attaching it.
                                                                                        if (!File.Exists(PDFFaktura))
                                                                                        {
                                                                                            await Pohoda.WaitUntilPohodaGeneratesPDF(PDFFaktura);
                                                                                            if (!File.Exists(PDFFaktura))
                                                                                            {
                                                                                                mailErrPDF = "Vytisknutý PDF doklad '" + PDFFaktura + "' neexistuje.";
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

                                                                                    // AddISDOCInvoiceIntoListOfAttachments returns the
                                                                                    // list to use from now on, so its result replaces
                                                                                    // MailPrilohy instead of the list being changed in
                                                                                    // place.
                                                                                    if (ChkIncludeISDOCInvoiceInMail.Checked)
                                                                                    {
                                                                                        MailPrilohy = Pohoda.AddISDOCInvoiceIntoListOfAttachments(PDFFaktura, MailPrilohy);
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Without a report id nothing is printed, and this
                                                                                    // message tells the user where to enter the id. The
                                                                                    // mail is still sent without an attachment.
                                                                                    mailErrPDF = "Chyba při tisku PDF dokladu. Nezadali jste ID tiskové sestavy z Pohody pro " + ErrTitle + ". ID tiskové sestavy musíte zadat v menu Nastavení/Tiskárny.";
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // From an order, only the invoice made from it is
                                                                                // printed, never the order itself. That is why the
                                                                                // invoice type and the invoice id from the order are
                                                                                // used here.
                                                                                if ((DbObj.ActualDatabase == Db.DbType.Orders || IsDaldeza) &&
                                                                                     !string.IsNullOrEmpty(shipment.InvoiceIdFromOrder))//když se vyprintuje PDF já chci jen Fakturu a ne i objednavku
                                                                                {
                                                                                    // The report id is taken for the invoice agenda,
                                                                                    // because the document printed here is the invoice
                                                                                    // made from the order. Only the IsNorravio check
                                                                                    // applies the country override in this branch, while
                                                                                    // the branch above also checks the other two names.
                                                                                    TisknoutExcelovuSestavu = Functions.GetReportId(Db.DbType.Invoices, ref ErrTitle);
                                                                                    if (Functions.IsNorravio(Program.frm1.TxtBbApiName.Text))
                                                                                    {
                                                                                        int ReportIdFromJson = Program.frm1.SetObj.EmailSettings.GetReportIdBasedOnCountry(Db.DbType.Invoices, shipment.AddressCountry, intStatus);
                                                                                        if (ReportIdFromJson > 0)
                                                                                        {
                                                                                            TisknoutExcelovuSestavu = ReportIdFromJson;
                                                                                        }
                                                                                    }
                                                                                    if (TisknoutExcelovuSestavu > 0)
                                                                                    {
                                                                                        // Prints with the invoice id and number taken from
                                                                                        // the order record and the invoice agenda type, not
                                                                                        // with the order's own PohodaId and PohodaNumber.
                                                                                        PDFFaktura = "";
                                                                                        (PDFFaktura, mailErrPDF) = await PohodaObj.PrintDokladToPDF(shipment.InvoiceIdFromOrder, shipment.InvoiceNumberFromOrder, PohodaObj.AccountUnitIC, Db.DbType.Invoices,
                                                                                                                                                     TempInvoiceFolder, TisknoutExcelovuSestavu, ChkIncludeISDOCInvoiceInMail.Checked, ChkPohodaInvoicePrintDD.Checked, ChkIncludePDFInvoiceAsBase64.Checked);

                                                                                        if (!string.IsNullOrEmpty(mailErrPDF))
                                                                                        {
                                                                                            // The message names the invoice number from the
                                                                                            // order, so the report shows which linked invoice
                                                                                            // failed to print.
                                                                                            mailErrPDF = "Chyba při tisku PDF faktury vytvořené z objednávky. Při tisku faktury č. " + shipment.InvoiceNumberFromOrder + " nastala chyba: " + mailErrPDF;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (!File.Exists(PDFFaktura))
                                                                                            {
                                                                                                await Pohoda.WaitUntilPohodaGeneratesPDF(PDFFaktura);
                                                                                                if (!File.Exists(PDFFaktura))
                                                                                                {
                                                                                                    mailErrPDF = "Vytisknutá PDF faktura '" + PDFFaktura + "' neexistuje.";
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

                                                                                        if (ChkIncludeISDOCInvoiceInMail.Checked)
                                                                                        {//Do mailu se ma priloha pridat
                                                                                            MailPrilohy = Pohoda.AddISDOCInvoiceIntoListOfAttachments(PDFFaktura, MailPrilohy);
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        mailErrPDF = "Chyba při tisku PDF dokladu. Nezadali jste ID tiskové sestavy z Pohody pro " + ErrTitle + ". ID tiskové sestavy musíte zadat v menu Nastavení/Tiskárny.";
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                                                                {
                                                                    // This source has its own rule flag. It does not
                                                                    // check the PDF folder or the base64 option, and a
                                                                    // fetched file is attached from the path returned by
                                                                    // GetPDFInvoice.
                                                                    if (Auto2Set.ActionFlexiBeeAttachPDFInvoice)//Pokud me povolil flexibee
                                                                    {
                                                                        // Invoices fetch the PDF of the document itself.
                                                                        // Orders fetch the linked invoice only when they
                                                                        // have an invoice id. Every other agenda attaches
                                                                        // nothing and reports no error.
                                                                        if (DbObj.ActualDatabase == Db.DbType.Invoices ||
                                                                            (DbObj.ActualDatabase == Db.DbType.Orders && !string.IsNullOrEmpty(shipment.InvoiceIdFromOrder)))
                                                                        {
                                                                            // Stays empty when the invoice id of an order does
                                                                            // not parse. No fetch then happens and mailErrPDF
                                                                            // stays empty.
                                                                            string FilePathAndName = "";

                                                                            if (DbObj.ActualDatabase == Db.DbType.Orders && !string.IsNullOrEmpty(shipment.InvoiceIdFromOrder))
                                                                            {
                                                                                // If the invoice id is not an integer, nothing is
                                                                                // fetched and no error is recorded, so the mail is
                                                                                // sent without an invoice.
                                                                                if (int.TryParse(shipment.InvoiceIdFromOrder, out int TempInvoiceId))
                                                                                {
                                                                                    (FilePathAndName, mailErrPDF) = await FlexiBeeObj.GetPDFInvoice(FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Invoices, TempInvoiceId, shipment.InvoiceNumberFromOrder, shipment.AddressCountry);
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                (FilePathAndName, mailErrPDF) = await FlexiBeeObj.GetPDFInvoice(FlexiBeeObj.GetFlexiBeeCompanyDbName(), DbObj.ActualDatabase, shipment.PohodaId, shipment.PohodaNumber, shipment.AddressCountry);
                                                                            }

                                                                            // An error text from GetPDFInvoice is prefixed and
                                                                            // later appended to the mail error. The mail goes
                                                                            // out without the invoice.
                                                                            if (!string.IsNullOrEmpty(mailErrPDF))
                                                                            {
                                                                                mailErrPDF = "Chyba při tisku PDF faktury: " + mailErrPDF;
                                                                            }
                                                                            else
                                                                            {
                                                                                MailPrilohy.Add(FilePathAndName);
                                                                            }
                                                                        }
                                                                    }
                                                                }

                                                                // Runs after the attachments are collected and just
                                                                // before sending, so the replacement chosen by
                                                                // country and status overrides the rule's sender,
                                                                // subject and body set above for these three API
                                                                // names.
                                                                if (Functions.IsSylenix(Program.frm1.TxtBbApiName.Text) ||
                                                                    Functions.IsNorravio(Program.frm1.TxtBbApiName.Text) ||
                                                                    Functions.IsPitbull(Program.frm1.TxtBbApiName.Text))
                                                                {
                                                                    // The replacement is chosen from the parcel's
                                                                    // address country and the numeric status of the
                                                                    // current route.
                                                                    Program.frm1.SetObj.EmailSettings.ReplaceMailSettingBasedOnCountry(shipment.AddressCountry, intStatus);
                                                                }

                                                                (MailErr, MailKitClient, GmailService, MSgraphClient, _) = await Functions.SendMail(Program.frm1.SetObj.EmailSettings,
                                                                                                            MailKitClient,
                                                                                                            GmailService,
                                                                                                            MSgraphClient,
                                                                                                            shipment.AddressEmail, shipment, MailPrilohy);
                                                                // A PDF printing error does not stop the mail. The
                                                                // mail goes out without that attachment, and the PDF
                                                                // error is appended after any send error.
                                                                if (!string.IsNullOrEmpty(mailErrPDF))
                                                                {
                                                                    // A new line separates the two errors only when both
                                                                    // exist. For example, a send error "X" and a print
                                                                    // error "Y" give "X", a new line, then "Y". With no
                                                                    // send error, the print error stands alone.
                                                                    if (!string.IsNullOrEmpty(MailErr))
                                                                    {
                                                                        MailErr += Environment.NewLine;
                                                                    }
                                                                    MailErr += mailErrPDF;
                                                                }
                                                            }

                                                            // This catches the validation text, the send error
                                                            // and the appended print error in one place. It is
                                                            // added to the parcel's errors with a trailing new
                                                            // line.
                                                            if (!string.IsNullOrEmpty(MailErr))
                                                            {
                                                                OnePackageError += MailErr + Environment.NewLine;
                                                            }
                                                        }

                                                        //Odeslani stavu do shoptetu
                                                        if (Auto2Set.Actions) //automaticky ukol nastaven jako aktivni
                                                        {
                                                            // Three conditions must all hold before an order
                                                            // status is written: the rule's Actions flag, the
                                                            // form checkbox, and a non-empty target status in
                                                            // the rule.
                                                            if (ChkAutomatShoptet.Checked) //checkbox pro automaticky zapis do shoptetu nastaven jako aktivni
                                                            {
                                                                if (!string.IsNullOrEmpty(Auto2Set.AutomatShoptetOrderStatus)) // Nastavil jsem, meni se stav, jinak ne
                                                                {
                                                                    string tmp = "";
                                                                    try
                                                                    {
                                                                        // Writes the target order status for the parcel's
                                                                        // order number. A non-empty return is turned into an
                                                                        // exception, so returned errors and thrown errors
                                                                        // share the same message with the document number.
                                                                        tmp = await ShoptetObj.WritePackageDataToShoptet(shipment.NumberOrder, "", Auto2Set.AutomatShoptetOrderStatus, true, shipment);
                                                                        if (!string.IsNullOrEmpty(tmp))
                                                                        {
                                                                            throw new Exception(tmp);
                                                                        }
                                                                    }
                                                                    catch (Exception e)
                                                                    {
                                                                        // The catch message already ends with a new line,
                                                                        // and another is added below, so this error is
                                                                        // followed by an empty line until the final trim.
                                                                        tmp = "Chyba při ukládání stavu objednávky do Shoptetu k dokladu č. " + shipment.PohodaNumber + ": " + e.Message + Environment.NewLine;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(tmp))
                                                                    {
                                                                        OnePackageError += tmp + Environment.NewLine;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }
                                                    // The rule is cleared so that the next route of the
                                                    // same parcel looks up its own rule.
                                                    Auto2Set = null;
                                                }
                                                else
                                                {
                                                    // Only the text is replaced. intStatus, stringStatus
                                                    // and the dates keep their earlier values, so the
                                                    // report row can show this text next to codes set by
                                                    // a previous route.
                                                    textStatus = "Nepodařilo se zjistit aktuální stav zásilky č. " + carrierIds + ".";
                                                }
                                            }



                                            // Odeslani stavu do e-shopu
                                            if (!DbObj.IsIndividualDb())
                                            {
                                                // These webhook branches run once per parcel after
                                                // all routes, with the final status values. The
                                                // API-name checks are tried first and only the first
                                                // match sends. For the two that also require status
                                                // 1, any other status falls through to the
                                                // data-source checks that follow. For an individual
                                                // database, only the final webhook branch at the end
                                                // runs.
                                                if (Functions.IsCynenix(Program.frm1.TxtBbApiName.Text))
                                                {
                                                    // The webhook receives the name text without the
                                                    // code suffix, together with the numeric and v2
                                                    // codes.
                                                    var ret11 = await Webhooks.SendShipmentInfoToCynenix(shipment, OriginalTextStatus, intStatus, stringStatus);
                                                    if (!string.IsNullOrEmpty(ret11))
                                                    {
                                                        OnePackageError += "Chyba při aktualizaci stavu zásilky na Cynenix.cz: " + ret11 + Environment.NewLine;
                                                    }
                                                }
                                                else if (Functions.IsCydeRex(Program.frm1.TxtBbApiName.Text))
                                                {
                                                    var ret11 = await Webhooks.SendShipmentInfoToRalleRoShop(shipment, OriginalTextStatus, intStatus, stringStatus);
                                                    if (!string.IsNullOrEmpty(ret11))
                                                    {
                                                        OnePackageError += "Chyba při aktualizaci stavu zásilky na cyderex.cz: " + ret11 + Environment.NewLine;
                                                    }
                                                }
                                                else if (Functions.IsMinovio(Program.frm1.TxtBbApiName.Text))
                                                {
                                                    // A further nested HourGlass around this single
                                                    // webhook call. It is disposed as soon as the call
                                                    // returns or throws.
                                                    using (new HourGlass())
                                                    {
                                                        // This webhook receives only the record and the v2
                                                        // id, not the text or the numeric status.
                                                        var ret11 = await Webhooks.SendShipmentInfoToMinovio(shipment, stringStatus);
                                                        if (!string.IsNullOrEmpty(ret11))
                                                        {
                                                            OnePackageError += "Chyba při aktualizaci stavu zásilky na Minovio: " + ret11 + Environment.NewLine;
                                                        }
                                                    }
                                                }
                                                else if (Functions.IsSolterelSk(Program.frm1.TxtBbApiName.Text))
                                                {
                                                    using (new HourGlass())
                                                    {
                                                        var ret11 = await Webhooks.SendShipmentInfoToSolterelSk(shipment, stringStatus);
                                                        if (!string.IsNullOrEmpty(ret11))
                                                        {
                                                            OnePackageError += "Chyba při aktualizaci stavu zásilky na Solterel: " + ret11 + Environment.NewLine;
                                                        }
                                                    }
                                                }
                                                else if (Functions.IsSolterelCz(Program.frm1.TxtBbApiName.Text))
                                                {
                                                    using (new HourGlass())
                                                    {
                                                        var ret11 = await Webhooks.SendShipmentInfoToSolterelCz(shipment, stringStatus);
                                                        if (!string.IsNullOrEmpty(ret11))
                                                        {
                                                            OnePackageError += "Chyba při aktualizaci stavu zásilky na Solterel: " + ret11 + Environment.NewLine;
                                                        }
                                                    }
                                                }
                                                else if (Functions.IsLorvelinCz(Program.frm1.TxtBbApiName.Text) && intStatus == 1)
                                                {
                                                    // This branch is taken only for delivered parcels.
                                                    // The webhook then receives the record alone.
                                                    using (new HourGlass())
                                                    {
                                                        var ret11 = await Webhooks.SendShipmentInfoTalrivo(shipment);
                                                        if (!string.IsNullOrEmpty(ret11))
                                                        {
                                                            OnePackageError += "Chyba při aktualizaci stavu zásilky na Piccolino: " + ret11 + Environment.NewLine;
                                                        }
                                                    }
                                                }
                                                else if (Functions.IsSyriria(Program.frm1.TxtBbApiName.Text) && intStatus == 1)
                                                {
                                                    using (new HourGlass())
                                                    {
                                                        // Taken only for status 1, like the branch above,
                                                        // but this call also passes the name text and both
                                                        // codes.
                                                        var ret11 = await Webhooks.SendShipmentInfoToSyriria(shipment, OriginalTextStatus, intStatus, stringStatus);
                                                        if (!string.IsNullOrEmpty(ret11))
                                                        {
                                                            OnePackageError += "Chyba při aktualizaci stavu zásilky na syriria.cz: " + ret11 + Environment.NewLine;
                                                        }
                                                    }
                                                }
                                                else if (SetObj.OtherSettings.ActualDataSource == "weby24")
                                                {
                                                    // The request for the "order-status" endpoint is
                                                    // prepared from the customer key. The server address
                                                    // from the form is passed separately.
                                                    var ret11 = await Weby24Obj.SendShipmentInfoToWeby24Webhook(shipment, Program.frm1.TxtWeby24Server.Text, Weby24.PrepareUrlRequest("order-status", Program.frm1.TxtWeby24CustomerKey.Text), OriginalTextStatus, intStatus, stringStatus);
                                                    if (!string.IsNullOrEmpty(ret11))
                                                    {
                                                        OnePackageError += "Chyba při aktualizaci stavu zásilky na Weby24.cz: " + ret11 + Environment.NewLine;
                                                    }
                                                }
                                                else if (SetObj.OtherSettings.ActualDataSource == "cyrilor")
                                                {
                                                    // The false passed here and the true passed in the
                                                    // individual-database branch at the end are the only
                                                    // difference between the two calls to this webhook.
                                                    var ret11 = await CyrilorObj.SendShipmentInfoToCyrilorWebhook(shipment, OriginalTextStatus, intStatus, stringStatus, false);
                                                    if (!string.IsNullOrEmpty(ret11))
                                                    {
                                                        OnePackageError += "Chyba při aktualizaci stavu zásilky na Cyrilor API: " + ret11 + Environment.NewLine;
                                                    }
                                                }
                                                else if (SetObj.OtherSettings.ActualDataSource == "baselinker")
                                                {
                                                    // The order status to set after delivery comes from
                                                    // the combo box selection. With nothing selected,
                                                    // the null-conditional passes null.
                                                    var ret11 = await BaseLinkerObj.SendShipmentInfoToBaselinkerWebhook(shipment, intStatus, stringStatus,
                                                                                                                        Program.frm1.CmbBLOrderStatusListAfterDelivery.SelectedValue?.ToString());
                                                    if (!string.IsNullOrEmpty(ret11))
                                                    {
                                                        OnePackageError += "Chyba při aktualizaci stavu zásilky na BaseLinker API: " + ret11 + Environment.NewLine;
                                                    }
                                                }
                                                else if (SetObj.OtherSettings.ActualDataSource == "upgates")
                                                {
                                                    // Only delivered parcels are queued for the Upgates
                                                    // batch, together with their delivery date.
                                                    if (intStatus == 1)
                                                    {
                                                        // Stores dateDelivered. For status 1 this is the
                                                        // event date, or MinValue when the date did not
                                                        // parse.
                                                        UpgatesDeliveredDatesToWrite.Add((shipment.PohodaNumber, dateDelivered, shipment.StringId));
                                                    }
                                                }

                                                // Odeslani stavu do systemu 
                                                if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                                                {
                                                    // Writes to the data source form a separate chain
                                                    // from the webhook chain above. Each branch is
                                                    // chosen by the same ActualDataSource text, so a
                                                    // source can receive both a webhook and a write only
                                                    // where both chains have a branch for it.
                                                    var tmp = "";
                                                    // The MDB write and the SQL/E1 write are
                                                    // independent. Both run when both checkboxes are
                                                    // set, and a failure in one does not skip the other.
                                                    if (ChkSaveDataToPohodaMDB.Checked)
                                                    {
                                                        try
                                                        {
                                                            // Writes carrier ids, tracking links, the stored
                                                            // text with codes, and both dates for the document
                                                            // number, using the agenda parsed from the argument
                                                            // at the start.
                                                            tmp = await PohodaObj.WriteDataToPohodaMDB(carrierIds, carrierUrls, textStatus, dateStatus, dateDelivered, DefaultDbEnum, shipment.PohodaNumber);
                                                            if (!string.IsNullOrEmpty(tmp))
                                                            {
                                                                throw new Exception(tmp);
                                                            }
                                                        }
                                                        catch (Exception e)
                                                        {
                                                            OnePackageError += "Chyba při ukládání stavu balíku do Pohody k dokladu č. " + shipment.PohodaNumber + ": " + e.Message + Environment.NewLine;
                                                        }
                                                    }

                                                    // Holds the SQL/E1 write result separately from the
                                                    // MDB result above. Each error is reported with its
                                                    // own prefix.
                                                    var pohodaE1Error = "";
                                                    if (ChkSaveDataToPohodaSQLE1.Checked)
                                                    {
                                                        try
                                                        {
                                                            // With the custom-params checkbox set, the five text
                                                            // boxes name the target fields for carrier number,
                                                            // tracking link, status, status date and delivery
                                                            // date. The record's ZFList is passed through as it
                                                            // is.
                                                            pohodaE1Error = await PohodaObj.WriteDataToPohodaSQLE1(carrierIds, carrierUrls, textStatus, dateStatus, dateDelivered, DefaultDbEnum, shipment.PohodaNumber,
                                                                                                          ChkPohodaE1UseCustomParams.Checked,
                                                                                                          TxtPohodaE1CustomParamsCarrierNrField.Text,
                                                                                                          TxtPohodaE1CustomParamsTrackUrlField.Text,
                                                                                                          TxtPohodaE1CustomParamsStatusField.Text,
                                                                                                          TxtPohodaE1CustomParamsStatusDateField.Text,
                                                                                                          TxtPohodaE1CustomParamsDeliveredDateField.Text,
                                                                                                          false, shipment.ZFList);
                                                            if (!string.IsNullOrEmpty(pohodaE1Error))
                                                            {
                                                                throw new Exception(pohodaE1Error);
                                                            }
                                                        }
                                                        catch (Exception e)
                                                        {
                                                            OnePackageError += "Chyba při ukládání stavu balíku do Pohody SQL/E1 k dokladu č. " + shipment.PohodaNumber + ": " + e.Message + Environment.NewLine;
                                                        }
                                                    }
                                                }
                                                else if (SetObj.OtherSettings.ActualDataSource == "retailys")
                                                {
                                                    // Errors from this source are reported only when the
                                                    // record is marked delivered and the call returns
                                                    // text or throws. Other statuses make no call.
                                                    var tmp = "";
                                                    try
                                                    {
                                                        // Retailys is called only to mark an order
                                                        // delivered. Other statuses are not written there.
                                                        if (shipment.PackageDelivered)
                                                        {
                                                            // The flag checked here is the one on the parcel
                                                            // record. For a joined shipment, the delivered
                                                            // branch sets the flag on the aggregated record
                                                            // instead.
                                                            tmp = await RetailysObj.SetOrderAsDelivered(shipment.PohodaId);
                                                            if (!string.IsNullOrEmpty(tmp))
                                                            {
                                                                throw new Exception(tmp);
                                                            }
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        OnePackageError += "Chyba při ukládání stavu balíku do Retailysu k dokladu č. " + shipment.PohodaNumber + ": " + e.Message + Environment.NewLine;
                                                    }
                                                }
                                                else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "moneys3")
                                                {
                                                    var tmp = "";
                                                    try
                                                    {
                                                        // The five text boxes name the custom fields for
                                                        // parcel numbers, tracking links, status, status
                                                        // date and delivery date. The write-data checkbox is
                                                        // passed as a flag, together with a fixed false.
                                                        tmp = await Program.frm1.MoneyS3Obj.WriteShipmentInfoToMoneyS3(shipment, textStatus, dateStatus, dateDelivered, DefaultDbEnum,
                                                                                                                       TxtMoneyS3PackagesNumbersCustomParamName.Text,
                                                                                                                       TxtMoneyS3TrackUrlsCustomParamName.Text,
                                                                                                                       TxtMoneyS3StatusCustomParamName.Text,
                                                                                                                       TxtMoneyS3StatusDateCustomParamName.Text,
                                                                                                                       TxtMoneyS3DeliveredDateCustomParamName.Text,
                                                                                                                       ChkMoneyS3WriteData.Checked, false);
                                                        if (!string.IsNullOrEmpty(tmp))
                                                        {
                                                            throw new Exception(tmp);
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        OnePackageError += "Chyba při ukládání stavu balíku do Money S3 k dokladu č. " + shipment.PohodaNumber + ": " + e.Message + Environment.NewLine;
                                                    }
                                                }
                                                else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "moneys4")
                                                {
                                                    var tmp = "";
                                                    try
                                                    {
                                                        // Same argument order as the branch above, but with
                                                        // this source's own text boxes and checkbox.
                                                        tmp = await Program.frm1.MoneyS4Obj.WriteShipmentInfoToMoneyS4(shipment, textStatus, dateStatus, dateDelivered, DefaultDbEnum,
                                                                                                                       TxtMoneyS4PackagesNumbersCustomParamName.Text,
                                                                                                                       TxtMoneyS4TrackUrlsCustomParamName.Text,
                                                                                                                       TxtMoneyS4StatusCustomParamName.Text,
                                                                                                                       TxtMoneyS4StatusDateCustomParamName.Text,
                                                                                                                       TxtMoneyS4DeliveredDateCustomParamName.Text,
                                                                                                                       ChkMoneyS4WriteData.Checked, false);
                                                        if (!string.IsNullOrEmpty(tmp))
                                                        {
                                                            throw new Exception(tmp);
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        OnePackageError += "Chyba při ukládání stavu balíku do Money ERP k dokladu č. " + shipment.PohodaNumber + ": " + e.Message + Environment.NewLine;
                                                    }
                                                }
                                                else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                                                {
                                                    var tmp = "";
                                                    // Despite its name, this variable holds the FlexiBee
                                                    // label derived from the status, and it is passed on
                                                    // as the label.
                                                    string mailErrPDF = FlexiBeeObj.ConvertTalralioStatusIdToFlexiBeeLabel(intStatus, stringStatus);
                                                    if (Functions.IsLanvalia(Program.frm1.TxtBbApiName.Text))
                                                    {
                                                        // For this API name the label is replaced with the
                                                        // result of GetKolorkyLabel, which receives the
                                                        // shipper code and the status label as input.
                                                        mailErrPDF = FlexiBee.GetKolorkyLabel(shipment.ShipperCode, mailErrPDF);
                                                    }
                                                    try
                                                    {
                                                        // Writes to the record's own document under the
                                                        // agenda from the start. The user who created the
                                                        // record and the result of the IsIntercut check for
                                                        // the API name are passed too.
                                                        tmp = await FlexiBeeObj.WritePackageDataToFlexiBee(carrierIds, carrierUrls, mailErrPDF, textStatus, dateStatus, dateDelivered, DefaultDbEnum, FlexiBeeObj.GetFlexiBeeCompanyDbName(), shipment.PohodaId, false, null,
                                                                                                           shipment.UserCreated, Functions.IsIntercut(TxtBbApiName.Text));
                                                        if (!string.IsNullOrEmpty(tmp))
                                                        {
                                                            throw new Exception(tmp);
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        OnePackageError += "Chyba při ukládání dat o zásilce do FlexiBee k dokladu č. " + shipment.PohodaNumber + ": " + e.Message + Environment.NewLine;
                                                    }


                                                    // For invoices, the status is also written to the
                                                    // linked received order. The order is looked up in
                                                    // the regular links first and in the user links only
                                                    // if none is found.
                                                    if (Functions.IsLanvalia(Program.frm1.TxtBbApiName.Text)
                                                        && Program.frm1.DbObj.ActualDatabase == Db.DbType.Invoices)
                                                    {
                                                        //když je to faktura vystavena z objednávek: cislo dokladu ve flexibee uložím do pohoda id uživatelské vazby
                                                        tmp = "";
                                                        // The error text of this first lookup is reported
                                                        // even when the user-link lookup below then finds
                                                        // the order.
                                                        List<FlexiBeeVazba> VazbyList = new List<FlexiBeeVazba>();
                                                        (VazbyList, tmp) = await Program.frm1.FlexiBeeObj.GetVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Invoices, shipment.PohodaId);
                                                        if (!string.IsNullOrEmpty(tmp))
                                                        {
                                                            OnePackageError += tmp + Environment.NewLine;
                                                        }

                                                        // Stays null when the first lookup returns no links
                                                        // or no received order, which triggers the user-link
                                                        // lookup.
                                                        FlexiBeeVazba vazbaPrijObj = null;
                                                        if (VazbyList != null && VazbyList.Count() > 0)
                                                        {
                                                            vazbaPrijObj = VazbyList.Where(x => x.EvidenceType == "objednavka-prijata").FirstOrDefault();
                                                        }

                                                        // The user-link lookup runs only when the regular
                                                        // links contain no received order. Its result
                                                        // replaces VazbyList, and its error text is also
                                                        // reported.
                                                        if (vazbaPrijObj == null)
                                                        {
                                                            (VazbyList, tmp) = await Program.frm1.FlexiBeeObj.GetUzivatelskeVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Invoices, shipment.PohodaId);
                                                            if (!string.IsNullOrEmpty(tmp))
                                                            {
                                                                OnePackageError += tmp + Environment.NewLine;
                                                            }
                                                        }


                                                        // The search runs again over whichever list is
                                                        // current, so an order found in the regular links is
                                                        // simply found again here.
                                                        if (VazbyList != null && VazbyList.Count() > 0)
                                                        {
                                                            vazbaPrijObj = VazbyList.Where(x => x.EvidenceType == "objednavka-prijata").FirstOrDefault();

                                                            if (vazbaPrijObj != null)
                                                            {
                                                                tmp = "";
                                                                try
                                                                {
                                                                    // The linked order is written under the agenda
                                                                    // mapped from its evidence type and with its own
                                                                    // object id. The creating user is passed as empty
                                                                    // and the last flag as false, unlike the main write
                                                                    // above.
                                                                    tmp = await Program.frm1.FlexiBeeObj.WritePackageDataToFlexiBee(carrierIds, carrierUrls, mailErrPDF, textStatus, dateStatus, dateDelivered, FlexiBeeObj.GetDbTypeBasedOnEvidence("objednavka-prijata"), FlexiBeeObj.GetFlexiBeeCompanyDbName(),
                                                                                           vazbaPrijObj.ObjectId, false, null, "", false);
                                                                    if (!string.IsNullOrEmpty(tmp))
                                                                    {
                                                                        throw new Exception(tmp);
                                                                    }
                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    // The error names the linked order's code, not the
                                                                    // invoice number, so the report shows which linked
                                                                    // document failed.
                                                                    OnePackageError += "Chyba při ukládání dat do FlexiBee k dokladu č. " + vazbaPrijObj.ObjectKod + " z uživatelské vazby: " + e.Message + Environment.NewLine;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // For dispatch notes, the same write goes to the
                                                    // linked received order. A lookup error is reported
                                                    // only when no links came back.
                                                    if (Functions.IsDorvetia(Program.frm1.TxtBbApiName.Text) &&
                                                        Program.frm1.DbObj.ActualDatabase == Db.DbType.Vydejky)
                                                    {
                                                        // Unlike the invoice case above, only the regular
                                                        // links are searched here. There is no fallback to
                                                        // user links.
                                                        List<FlexiBeeVazba> VazbyList = new List<FlexiBeeVazba>();
                                                        (VazbyList, tmp) = await Program.frm1.FlexiBeeObj.GetVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Vydejky, shipment.PohodaId);
                                                        if (VazbyList != null && VazbyList.Count() > 0)
                                                        {
                                                            // Only the first received order in the links is
                                                            // written. Further received orders are ignored.
                                                            FlexiBeeVazba vazbaPrijObj = VazbyList.Where(x => x.EvidenceType == "objednavka-prijata").FirstOrDefault();

                                                            if (vazbaPrijObj != null)
                                                            {
                                                                tmp = "";
                                                                try
                                                                {
                                                                    tmp = await Program.frm1.FlexiBeeObj.WritePackageDataToFlexiBee(carrierIds, carrierUrls, mailErrPDF, textStatus, dateStatus, dateDelivered, FlexiBeeObj.GetDbTypeBasedOnEvidence("objednavka-prijata"), FlexiBeeObj.GetFlexiBeeCompanyDbName(),
                                                                                           vazbaPrijObj.ObjectId, false, null, "", false);
                                                                    if (!string.IsNullOrEmpty(tmp))
                                                                    {
                                                                        throw new Exception(tmp);
                                                                    }
                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    OnePackageError += "Chyba při ukládání dat do FlexiBee k dokladu č. " + vazbaPrijObj.ObjectKod + " z uživatelské vazby: " + e.Message + Environment.NewLine;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (!string.IsNullOrEmpty(tmp))
                                                            {
                                                                OnePackageError += tmp + Environment.NewLine;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (SetObj.OtherSettings.ActualDataSource == "cyrilor")
                                            {
                                                // For an individual database this is the only
                                                // webhook or data-source call. Every branch of the
                                                // non-individual chain above is skipped.
                                                var ret11 = await CyrilorObj.SendShipmentInfoToCyrilorWebhook(shipment, OriginalTextStatus, intStatus, stringStatus, true);
                                                if (!string.IsNullOrEmpty(ret11))
                                                {
                                                    OnePackageError += "Chyba při aktualizaci stavu zásilky na Cyrilor API: " + ret11 + Environment.NewLine;
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception e2)
                                    {
                                        // Ends this parcel's remaining steps only. Errors
                                        // collected so far stay in OnePackageError, and the
                                        // finally below still stores the row with the status
                                        // values reached before the exception.
                                        OnePackageError += "Chyba při kontrole stavu zásilky č. " + carrierIds + " u dokladu č. " + shipment.PohodaNumber + ": " + e2.Message + Environment.NewLine;
                                    }
                                    finally
                                    {
                                        // This sits in finally so that every parcel gets a report
                                        // row, even when the checks above threw. Rows are keyed by
                                        // StringId, so a repeated id keeps only its last row.
                                        CsvRowsDict[shipment.StringId] = new Dictionary<string, string>
                                        {
                                            { "Číslo zásilky", carrierIds},
                                            { cvs_header_cislo_system, shipment.PohodaNumber},
                                            { "Datum zjištění stavu",dateStatus.ToString() },
                                            { "Stav",textStatus },
                                            { "Interní ID stavu", intStatus.ToString() },
                                            { "Interní ID stavu v2", stringStatus },
                                            { "Odkaz na balík", carrierUrls },
                                             { "Chyba", OnePackageError ?. Trim () }
                                        };
                                    }
                                }

                                // Upgates delivery dates are sent in one batch only after every
                                // parcel is processed. Its per-order errors are then merged into
                                // the already built CSV rows by ShipmentID, with a new line if the
                                // row already has an error.
                                if (UpgatesDeliveredDatesToWrite?.Count() > 0)
                                {
                                    //to se sem musi dat hned, aby se zapsalo
                                    Dictionary<string, string> UpGatesErrors = await UpgatesObj.WriteDeliveredDatesToUpgatesMany(UpgatesDeliveredDatesToWrite.Select(o => (o.PohodaNumber, o.Value)).ToList());
                                    if (UpGatesErrors != null && UpGatesErrors.Count() > 0)
                                    {
                                        // Walks the queued parcels rather than the error map, so
                                        // each error is matched to a parcel through its document
                                        // number.
                                        foreach (var oneShipmentId in UpgatesDeliveredDatesToWrite)
                                        {
                                            // A document number that is missing from the map or
                                            // has an empty message adds nothing to the report.
                                            if (UpGatesErrors.TryGetValue(oneShipmentId.PohodaNumber, out string UpGatesError) && !string.IsNullOrEmpty(UpGatesError))
                                            {
                                                // A shipment id without a CSV row is skipped
                                                // silently. Normally every processed parcel has a
                                                // row from the finally above.
                                                if (CsvRowsDict.TryGetValue(oneShipmentId.ShipmentID, out Dictionary<string, string> oneCvsRow))
                                                {
                                                    string ToAppend = "Chyba při aktualizaci stavu zásilky na Upgates API: " + UpGatesError;
                                                    // For example, a row with error "A" and a batch
                                                    // error "B" ends as "A", a new line, then the
                                                    // prefixed "B". An empty error cell takes the
                                                    // prefixed text alone.
                                                    oneCvsRow["Chyba"] = string.IsNullOrEmpty(oneCvsRow["Chyba"]) ? ToAppend : (oneCvsRow["Chyba"] + Environment.NewLine + ToAppend);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The save list can contain the same record more than once when
                                // several routes produced events. All of them are passed together
                                // with the network-security checkbox value.
                                using (new HourGlass())
                                {
                                    // All statuses are saved in one call after the loop, so a
                                    // failure here loses the updates for all parcels at once. It
                                    // is caught by the outer catch.
                                    DbObj.UpdateShipmentStatusMany(ListOfRecordsToSaveToDb, ChkNetworkSecurity.Checked);
                                }

                                // Fields that may contain text are quoted and fields are separated
                                // by semicolons. The return value collects only the error column
                                // of each row.
                                foreach (var cvsRow in CsvRowsDict)
                                {
                                    // Text columns are wrapped in double quotes, while the
                                    // document number, date and code columns are written bare. The
                                    // date uses DateTime.ToString in the current culture, and
                                    // MinValue appears in that same format.
                                    csv.AppendLine($"\"{cvsRow.Value["Číslo zásilky"]}\"" +
                                        $";{cvsRow.Value[cvs_header_cislo_system]}" +
                                        $";{cvsRow.Value["Datum zjištění stavu"]}" +
                                        $";\"{cvsRow.Value["Stav"]}\"" +
                                        $";{cvsRow.Value["Interní ID stavu"]}" +
                                        $";{cvsRow.Value["Interní ID stavu v2"]}" +
                                        $";\"{cvsRow.Value["Odkaz na balík"]}\"" +
                                        $";\"{cvsRow.Value["Chyba"]}\"");
                                    // ret receives only the error column. Rows without errors add
                                    // an empty string.
                                    ret += cvsRow.Value["Chyba"];
                                }
                                // The temporary CSV file exists only to be attached to the mail.
                                // It is deleted further below whether or not the mail was sent.
                                var CsvFileName = Path.GetTempFileName();
                                // GetTempFileName creates an empty file with a unique name, and
                                // WriteAllText replaces its content with the CSV text encoded as
                                // UTF-8.
                                File.WriteAllText(CsvFileName, csv.ToString());

                                // An empty MailTo skips the report mail. The CSV file is still
                                // written and then deleted below.
                                if (!string.IsNullOrEmpty(MailTo))
                                {
                                    string MailErr = "";
                                    // Reloading the settings here drops any rule-specific sender,
                                    // CC, subject or body and any country replacement from the
                                    // parcel loop, so the report uses the stored transport
                                    // settings.
                                    SetObj.GetActualEmailSettings();
                                    // SMTP server and port are required only when neither Google
                                    // nor Microsoft 365 OAuth is used.
                                    if (!SetObj.EmailSettings.SmtpGoogleOAuth && !SetObj.EmailSettings.SmtpMS365OAuth && string.IsNullOrEmpty(SetObj.EmailSettings.SmtpServer))
                                    {
                                        // The checks run in order and the first failing one sets
                                        // the error. In that case no client is opened and nothing
                                        // is sent.
                                        MailErr = "Není zadaná adresa SMTP serveru.";
                                    }
                                    else if (!SetObj.EmailSettings.SmtpGoogleOAuth && !SetObj.EmailSettings.SmtpMS365OAuth && SetObj.EmailSettings.SmtpPort <= 0)
                                    {
                                        MailErr = "Není zadaný SMTP port.";
                                    }
                                    else if (SetObj.EmailSettings.SmtpAuthNeeded && string.IsNullOrEmpty(SetObj.EmailSettings.SmtpUsername))
                                    {
                                        MailErr = "Není zadané přihlašovací jméno pro SMTP autentizaci.";
                                    }
                                    else if (SetObj.EmailSettings.SmtpAuthNeeded && string.IsNullOrEmpty(SetObj.EmailSettings.SmtpPassword))
                                    {
                                        MailErr = "Není zadané přihlašovací heslo pro SMTP autentizaci.";
                                    }
                                    else if (string.IsNullOrEmpty(TxtAutomatCheckStatusesMailAddressFrom.Text))
                                    {
                                        // The sender check reads the form field, while the message
                                        // itself takes its sender from the MailFrom argument.
                                        MailErr = "Není zadaný odesílatel reportu.";
                                    }
                                    else
                                    {
                                        try
                                        {
                                            using (new HourGlass())
                                            {
                                                // SeparateMails splits the recipient text into a
                                                // list. Empty entries are skipped when recipients
                                                // are added below.
                                                List<string> MailArray = Functions.SeparateMails(MailTo);

                                                // The message is disposed in the inner finally after
                                                // the send attempt, whether the send succeeded or
                                                // failed.
                                                System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage();
                                                // This constructor throws on an invalid first
                                                // address. The outer catch turns that into the
                                                // "probably wrong address" error.
                                                System.Net.Mail.MailAddress addr = new System.Net.Mail.MailAddress(MailArray.FirstOrDefault(m => !string.IsNullOrEmpty(m)));
                                                // An invalid MailFrom throws here, outside the inner
                                                // try, and ends in the outer catch with the
                                                // wrong-address message.
                                                msg.From = new System.Net.Mail.MailAddress(MailFrom);
                                                foreach (string oneMailAddress in MailArray)
                                                {
                                                    if (!string.IsNullOrEmpty(oneMailAddress))
                                                    {
                                                        msg.To.Add(oneMailAddress);
                                                    }
                                                }
                                                // The subject carries the current date in the short
                                                // date format of the current culture, and the body
                                                // starts with the same text.
                                                msg.Subject = "Balikobot - prehled stavu baliku ze dne " + DateTime.Now.ToShortDateString();
                                                msg.BodyEncoding = Encoding.UTF8;
                                                msg.IsBodyHtml = false;

                                                // The body names the selected profile, agenda and
                                                // interval from the combo boxes. A missing selection
                                                // prints as empty because of the null-conditional.
                                                msg.Body = msg.Subject +
                                                    Environment.NewLine +
                                                    "Použitý profil: " + CmbProfiles.SelectedItem?.ToString() + "; " +
                                                    "použitá agenda: " + CmbAutomatCheckStatusesAgenda.SelectedItem?.ToString() + "; " +
                                                    "použitý interval: " + CmbAutomatCheckStatusesDatesInterval.SelectedItem?.ToString() +
                                                    Environment.NewLine;

                                                // The counts in the body are the same values that
                                                // the method returns to its caller.
                                                msg.Body += "Zjištění stavů zásilek proběhlo v pořádku." + Environment.NewLine;
                                                msg.Body += "Pokud máte nastaveno ukládání stavů do systému " + SetObj.OtherSettings.ActualDataSource?.ToUpper() + ", tak se stavy zásilek v pořádku uložily." + Environment.NewLine;
                                                msg.Body += "Počet zkontrolovaných zásilek je " + NrOfCheckedPackages.ToString() + "." + Environment.NewLine;
                                                msg.Body += "Počet doručených zásilek je " + NrOfDeliveredPackages.ToString() + ".";
                                                // The temporary file is attached under a fixed name,
                                                // set both in the content disposition and as the
                                                // attachment name, so recipients see
                                                // balikobot_report.csv instead of the temporary file
                                                // name.
                                                System.Net.Mail.Attachment data = new System.Net.Mail.Attachment(CsvFileName, "application/octet-stream");
                                                System.Net.Mime.ContentDisposition disposition = data.ContentDisposition;
                                                disposition.FileName = "balikobot_report.csv";
                                                data.Name = "balikobot_report.csv";
                                                msg.Attachments.Add(data);

                                                // Uses MimeKit's explicit conversion so that the
                                                // same message can go through Gmail, Graph or
                                                // MailKit.
                                                MimeKit.MimeMessage msg2 = (MimeKit.MimeMessage)msg;
                                                try
                                                {
                                                    // Stays empty when an already connected client is
                                                    // reused, so the send branches below run with that
                                                    // client.
                                                    string ConnectOk = "";
                                                    // A new client is created only when the configured
                                                    // transport is not already connected from the
                                                    // per-parcel mails.
                                                    if ((SetObj.EmailSettings.SmtpGoogleOAuth && !Functions.IsGMailServiceConnected(GmailService)) ||
                                                        (SetObj.EmailSettings.SmtpMS365OAuth && !Functions.IsMSGraphClientConnected(MSgraphClient)) ||
                                                        (!SetObj.EmailSettings.SmtpGoogleOAuth && !SetObj.EmailSettings.SmtpMS365OAuth && !Functions.IsSmtpClientConnected(MailKitClient)))
                                                    {
                                                        (ConnectOk, MailKitClient, GmailService, MSgraphClient) = await Functions.CreateSmtpClient(SetObj.EmailSettings, "");
                                                    }

                                                    // A connection error replaces any send. The mail
                                                    // error then carries the text returned by
                                                    // CreateSmtpClient.
                                                    if (!string.IsNullOrEmpty(ConnectOk))
                                                    {
                                                        MailErr = "Nepodařilo se připojit k mailserveru. Chyba: " + ConnectOk;
                                                    }
                                                    else
                                                    {
                                                        // Gmail and Graph are checked independently. Only
                                                        // Graph and SMTP are alternatives to each other.
                                                        if (SetObj.EmailSettings.SmtpGoogleOAuth && Functions.IsGMailServiceConnected(GmailService))
                                                        {
                                                            // The "me" user id sends as the account that the
                                                            // Gmail service is authorised for.
                                                            var gmailMessage = Functions.ConvertMimeKitToGmailMessage(msg2);
                                                            await GmailService.Users.Messages.Send(gmailMessage, "me").ExecuteAsync();
                                                        }

                                                        if (SetObj.EmailSettings.SmtpMS365OAuth && Functions.IsMSGraphClientConnected(MSgraphClient))
                                                        {
                                                            Microsoft.Graph.Models.Message mymsg = Functions.ConvertMimeKitToMSGraphMessage(msg2);
                                                            // SaveToSentItems keeps a copy of the report in the
                                                            // sending account's sent items.
                                                            var requestBody = new Microsoft.Graph.Me.SendMail.SendMailPostRequestBody
                                                            {
                                                                Message = mymsg,
                                                                SaveToSentItems = true
                                                            };
                                                            // https://learn.microsoft.com/en-us/graph/api/user-sendmail?view=graph-rest-1.0&tabs=http
                                                            await MSgraphClient.Me.SendMail.PostAsync(requestBody);
                                                        }
                                                        else if (Functions.IsSmtpClientConnected(MailKitClient))
                                                        {
                                                            // Sends the converted message over the shared SMTP
                                                            // client. That client stays connected until the
                                                            // outer finally disposes it.
                                                            await MailKitClient.SendAsync(msg2);
                                                            MailErr = "";
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    // Resets the wait cursor, because the enclosing
                                                    // HourGlass is still active at this point.
                                                    Cursor.Current = Cursors.Default;
                                                    MailErr = "Chyba při odeslání e-mailu: " + e.Message;
                                                }
                                                finally
                                                {
                                                    // Disposing the message also disposes its
                                                    // attachments, which releases the handle on the
                                                    // temporary file before the delete below.
                                                    msg?.Dispose();
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            MailErr = "Chyba při odeslání e-mailu, pravděpodobně chybně zadaná e-mailová adresa: " + e.Message;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(MailErr))
                                    {
                                        // The report mail error is added after all parcel errors,
                                        // with a trailing new line that the final trim removes.
                                        ret += MailErr + Environment.NewLine;
                                    }
                                }

                                try
                                {
                                    // Failing to delete the temporary file is ignored, so it never
                                    // adds to the returned errors.
                                    File.Delete(CsvFileName);
                                }
                                catch (Exception)
                                {
                                }

                                //zavření spojení v MDB
                                if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                                {
                                    // Connections are closed according to the checkboxes as they
                                    // are now. When the run ended in the outer catch or found no
                                    // records, this step is not reached.
                                    if (ChkSaveDataToPohodaMDB.Checked)
                                    {
                                        PohodaObj.CloseConnectToMdb();
                                    }
                                    if (ChkSaveDataToPohodaSQLE1.Checked)
                                    {
                                        PohodaObj.CloseConnectToSQL();
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // The outer error is appended after any parcel errors already in ret.
                            // The returned counts keep the values they had reached when the
                            // exception was thrown.
                            ret += "Chyba při kontrole stavů balíků: " + e.Message + Environment.NewLine;
                        }
                        finally
                        {
                            // Runs even after errors, so any client opened by the per-parcel mails
                            // or the report is released.
                            MailKitClient = await Functions.DisposeSmtpClient(MailKitClient);
                            // Each dispose helper's return value is stored back into the local, so
                            // the locals hold that result once the run ends.
                            GmailService = Functions.DisposeGMailService(GmailService);
                            MSgraphClient = Functions.DisposeMSgraphClient(MSgraphClient);
                        }
                    }
                }
            }
            else
            {
                // Returned with both counts at zero and no other work done.
                ret = "Není zaškrtnut checkbox pro automatickou kontrolu stavů v menu Nastavení/Automaty";
            }
            // Trimming removes the trailing new lines left by the error joins.
            ret = ret.Trim();
            // Returns the trimmed text with both counts. An empty text means that no parcel,
            // batch, save or mail error was recorded.
            return (ret, NrOfCheckedPackages, NrOfDeliveredPackages);
        }
        #endregion

    }
}
