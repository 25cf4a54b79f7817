/*
 * Runs one unattended pass that sends records to carriers and reports the outcome as a tuple.
 * Records come from DbObj.ReadNonSentRecords for the parsed agenda and day count, can be narrowed
 * to one shipper code, and are grouped by shipper. Each group becomes a row in an
 * OrderTransportDialog grid and is sent through OrderTransportForOneShipper. Every row's outcome
 * is written to a per-shipper CSV text and a per-document CSV text, and ListOfRecords is the
 * shared lookup from StringId to Record for both grouping and the document report. The two texts
 * are saved as temporary files, optionally emailed through the Gmail API, Microsoft Graph or SMTP,
 * and then deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Metoda pro automatické odesílání dat pro dopravce v případě, že je nastaveno v menu Automaty, že se mají odesílat automaticky.
        /// </summary>
        public async Task<(string globErrors, string eMailErrors, string globDetailedErrors, int countOfPackages)> AutomatSendDataOperation(string Agenda, string DatesFrom, string ShipperFromFilter, string Filter, string ProfileName, string MailTo, string MailFrom)
        {
            // These four accumulators form the returned tuple: carrier errors, print and e-mail
            // errors, per-document notices, and the package count. An empty string means no error
            // of that kind.
            string globErrMsg = "";
            string eMailErrMsg = "";
            string globDetailedErrMsg = "";
            int countOfPackages = 0;

            // With the checkbox off, nothing is read or sent, and only the first tuple item
            // receives a message (see the else branch at the end).
            if (ChkAutomatSendData.Checked)
            {
                // If Agenda is not a Db.DbType name or DatesFrom is not an integer, the method
                // returns empty strings and zero without any error text.
                if (Enum.TryParse<Db.DbType>(Agenda, out Db.DbType agend) && int.TryParse(DatesFrom, out int datesFrom))
                {
                    using (HourGlass oHourGlass = new HourGlass())
                    {
                        // Any exception thrown in this block is appended to globErrMsg by the
                        // catch at the end. Messages gathered for earlier shippers stay in the
                        // tuple.
                        try
                        {
                            ClearDataGrid(false);

                            Db.DbType agenda = agend;
                            // The parsed agenda is assigned to DbObj first, ahead of the read
                            // below.
                            DbObj.ActualDatabase = agenda;

                            List<Record> records = DbObj.ReadNonSentRecords(datesFrom, Filter, ProfileName);

                            // An empty filter, or one equal to Consts.AUTOMAT_ALL_SHIPPERS in any
                            // letter case, keeps every record. Any other value keeps only records
                            // whose ShipperCode matches it exactly, with case counting.
                            if (!string.IsNullOrEmpty(ShipperFromFilter) && !ShipperFromFilter.Equals(Consts.AUTOMAT_ALL_SHIPPERS, StringComparison.OrdinalIgnoreCase))
                            {
                                records = records.Where(s => s.ShipperCode == ShipperFromFilter).ToList();
                            }

                            // When no record remains, no report is built, written or mailed, and
                            // the tuple returns with zero packages.
                            if (records != null && records.Count() > 0)
                            {
                                // The per-shipper report has six semicolon-separated columns:
                                // carrier, package count, send date, result, handover sheet and
                                // labels. It gets one row for each grid row.
                                StringBuilder sb = new StringBuilder();
                                var header = new string[] { "Dopravce", "Počet zásilek", "Datum odeslání dat", "Výsledek", "Předávací arch", "Štítky" };
                                sb.AppendLine(string.Join(";", header));

                                StringBuilder sbDoc = new StringBuilder();
                                // The first column title includes the upper-cased
                                // ActualDataSource. If that is null, the interpolation inserts
                                // nothing.
                                var headerDoc = new string[] { $"Číslo dokladu v systému {SetObj.OtherSettings.ActualDataSource?.ToString().ToUpper()}", "Počet zásilek", "Datum odeslání dat", "Výsledek odeslání a uložení dat" };
                                sbDoc.AppendLine(string.Join(";", headerDoc));

                                // ListOfRecords is replaced here and keyed by StringId. A
                                // duplicate StringId makes ToDictionary throw, and the outer catch
                                // then ends the run before anything is sent.
                                ListOfRecords = records.Select((s, i) => new { s, s.StringId }).ToDictionary(x => x.StringId, x => x.s);

                                // seskupení do balíků podle shippera
                                Dictionary<string, List<string>> orderByShippers = new Dictionary<string, List<string>>();
                                foreach (var oRecord in records)
                                {
                                    // A record joins a group only if it has a non-empty shipper
                                    // code listed in Balikobot.SHIPPERS_AVAILABLE, has packages,
                                    // and IsSvezeno() is false. Other records get no report row.
                                    // Example: records A and B for "ppl" plus C for "dpd" with no
                                    // packages give the single group {"ppl": [A, B]}.
                                    if (!string.IsNullOrEmpty(oRecord.ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(oRecord.ShipperCode) && oRecord.HasPackages() && !oRecord.IsSvezeno())
                                    {
                                        // The list for a shipper is created the first time that
                                        // code is seen. Later records with the same code are
                                        // appended to it.
                                        if (!orderByShippers.ContainsKey(oRecord.ShipperCode))
                                        {
                                            orderByShippers[oRecord.ShipperCode] = new List<string>();
                                        }
                                        orderByShippers[oRecord.ShipperCode].Add(oRecord.StringId);
                                    }
                                }

                                using (OrderTransportDialog oShipAllDialog = new OrderTransportDialog())
                                {
                                    oShipAllDialog.dataGridOrder.Rows.Clear();

                                    int orderIndex = 0;
                                    foreach (KeyValuePair<string, List<string>> oItem in orderByShippers)
                                    {
                                        // Given the group's ids and ListOfRecords, this returns
                                        // the Records that are iterated below and attached to the
                                        // row.
                                        var order = Functions.GetListOfOrdersFromListOfIds(oItem.Value, ListOfRecords);

                                        // count is the sum of PackagesCount over the group's
                                        // records that have packages. It is shown in the row and
                                        // later added to the total.
                                        int count = 0;
                                        List<Package> packs = new List<Package>();
                                        foreach (Record oRecord in order)
                                        {
                                            if (oRecord.HasPackages())
                                            {
                                                packs.AddRange(oRecord.ListOfPackages);
                                                count += oRecord.PackagesCount;
                                            }
                                        }

                                        // Rows.Add returns the new row's index. The row holds the
                                        // shipper code, the carrier name from JmenoDopravce, the
                                        // count as text and the current time. The next line
                                        // attaches the group's records as the Tag of that row's
                                        // order cell, so each row carries its own records.
                                        orderIndex = oShipAllDialog.dataGridOrder.Rows.Add(new object[] { oItem.Key, Balikobot.JmenoDopravce(oItem.Key), count.ToString(), DateTime.Now });

                                        ((DataGridViewButtonCell)oShipAllDialog.dataGridOrder["order", orderIndex]).Tag = order;
                                    }

                                    // Rows are processed one at a time, and each send is awaited
                                    // before the next shipper starts.
                                    for (int i=0; i< oShipAllDialog.dataGridOrder.Rows.Count; i++)
                                    {
                                        // The returned dictionary is keyed by record StringId. An
                                        // empty value marks a document as sent, and non-empty text
                                        // is that document's error. Both are used for the document
                                        // report below.
                                        Dictionary<string, string> response = await oShipAllDialog.OrderTransportForOneShipper(oShipAllDialog.dataGridOrder, i, false, false);

                                        // The result, handover sheet, shipper and date values are
                                        // read from the row's cells after the send call has
                                        // finished.
                                        var shippingResult = (oShipAllDialog.dataGridOrder["result", i] as DataGridViewTextBoxCell).Value?.ToString();
                                        
                                        var archId = (oShipAllDialog.dataGridOrder["arch", i] as DataGridViewLinkCell).Value?.ToString();

                                        var shipper = (oShipAllDialog.dataGridOrder["shipper", i] as DataGridViewTextBoxCell).Value?.ToString();
                                        var dateIcz = (oShipAllDialog.dataGridOrder["date", i] as CalendarCell).Value?.ToString();

                                        // A count cell that does not parse leaves countForShipper
                                        // at 0, so that row adds nothing to the total.
                                        int.TryParse((oShipAllDialog.dataGridOrder["count", i] as DataGridViewTextBoxCell).Value?.ToString(), out int countForShipper);

                                        // A row counts as successful when its result is empty or
                                        // equals "Data odeslána" in any letter case. Example:
                                        // result "Data odeslána" with count "12" adds 12 to
                                        // countOfPackages. Any other text adds one line to
                                        // globErrMsg, and that row's packages are not counted.
                                        if (!string.IsNullOrEmpty(shippingResult) && !shippingResult.Equals("Data odeslána", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            globErrMsg += $"Při předání dat pro dopravce {shipper} nastala chyba: {shippingResult}" + Environment.NewLine;
                                        }
                                        else
                                        {
                                            countOfPackages += countForShipper;
                                        }

                                        // The handover sheet is printed only when a sheet id
                                        // exists, automatic printing is checked, and the printer
                                        // combo has items and a selection. A print failure goes to
                                        // eMailErrMsg and is also appended to this row's CSV
                                        // result.
                                        if (!string.IsNullOrEmpty(archId) && ChkPrintProtocolsAutomatically.Checked && CmbListOfPrintersForProtocols.Items.Count > 0 && CmbListOfPrintersForProtocols.SelectedItem != null)
                                        {
                                            if (!await Functions.PrintDataFromBBot(archId, ChkPrintProtocolsAutomatically.Checked, CmbListOfPrintersForProtocols))
                                            {
                                                var errOnPrint = $"Při tisku předávacího archu pro dopravce {shipper} nastala chyba.";
                                                eMailErrMsg += errOnPrint + Environment.NewLine;

                                                // A space is added only when the result already has
                                                // text, so a print error on an empty result does not
                                                // start with a space.
                                                if (!string.IsNullOrEmpty(shippingResult))
                                                {
                                                    shippingResult += " ";
                                                }
                                                shippingResult += errOnPrint;
                                            }
                                        }

                                        var row = new string[] { (oShipAllDialog.dataGridOrder["shipper", i] as DataGridViewTextBoxCell).Value?.ToString(),
                                            (oShipAllDialog.dataGridOrder["count", i] as DataGridViewTextBoxCell).Value?.ToString(),
                                            dateIcz, shippingResult, archId, (oShipAllDialog.dataGridOrder["labels", i] as DataGridViewLinkCell).Value?.ToString() };
                                        // Each shipper's row is appended only after printing, so
                                        // the Výsledek column also holds any print error.
                                        sb.AppendLine(string.Join(";", row));

                                        // This flag is reset for each shipper. It decides whether
                                        // one summary line is added for this shipper, however many
                                        // of its documents failed.
                                        bool anyIndividualErrorForAnyDoc = false;
                                        if (response != null && response.Count() > 0)
                                        {
                                            foreach(var individualResponse in response)
                                            {
                                                // A document whose response text is empty is
                                                // reported as "OK".
                                                var individualResponseStatus = "OK";
                                                if (!string.IsNullOrEmpty(individualResponse.Value))
                                                {
                                                    individualResponseStatus = individualResponse.Value;
                                                    anyIndividualErrorForAnyDoc = true;
                                                }

                                                // The document number and package count come from
                                                // ListOfRecords by the response key. Newlines in the
                                                // error text become spaces, so each document stays
                                                // on one CSV line.
                                                var succIndividualDocResponseRow = new string[] { ListOfRecords[individualResponse.Key]?.PohodaNumber, ListOfRecords[individualResponse.Key]?.PackagesCount.ToString(), dateIcz, individualResponseStatus.Replace(Environment.NewLine, " ") };
                                                sbDoc.AppendLine(string.Join(";", succIndividualDocResponseRow));
                                            }
                                        }
                                        if (anyIndividualErrorForAnyDoc)
                                        {
                                            globDetailedErrMsg += $"U vybraných dokladů pro dopravce {shipper} nastaly chyby, viz report se seznamem chyb." + Environment.NewLine;
                                        }
                                    }
                                }

                                // Both reports are written to temporary files even when no
                                // recipient is given. They are deleted after the e-mail step.
                                var tmpFileReport = Path.GetTempFileName();
                                File.WriteAllText(tmpFileReport, sb.ToString());

                                var tmpFileReportDoc = Path.GetTempFileName();
                                File.WriteAllText(tmpFileReportDoc, sbDoc.ToString());

                                // With an empty MailTo, no e-mail is attempted and no e-mail error
                                // can arise.
                                if (!string.IsNullOrEmpty(MailTo))
                                {
                                    string eMailError = "";

                                    // E-mail settings are loaded again before the checks below.
                                    SetObj.GetActualEmailSettings(false);

                                    // The checks stop at the first missing setting, which becomes
                                    // the e-mail error, and no message is sent. Server and port
                                    // are required only when neither OAuth option is on. User name
                                    // and password are required whenever SmtpAuthNeeded is set.
                                    if (!SetObj.EmailSettings.SmtpGoogleOAuth && !SetObj.EmailSettings.SmtpMS365OAuth && string.IsNullOrEmpty(SetObj.EmailSettings.SmtpServer))
                                    {
                                        eMailError = "Není zadaná adresa SMTP serveru.";
                                    }
                                    else if (!SetObj.EmailSettings.SmtpGoogleOAuth && !SetObj.EmailSettings.SmtpMS365OAuth && SetObj.EmailSettings.SmtpPort <= 0)
                                    {
                                        eMailError = "Není zadaný SMTP port.";
                                    }
                                    else if (SetObj.EmailSettings.SmtpAuthNeeded && string.IsNullOrEmpty(SetObj.EmailSettings.SmtpUsername))
                                    {
                                        eMailError = "Není zadané přihlašovací jméno pro SMTP autentizaci.";
                                    }
                                    else if (SetObj.EmailSettings.SmtpAuthNeeded && string.IsNullOrEmpty(SetObj.EmailSettings.SmtpPassword))
                                    {
                                        eMailError = "Není zadané přihlašovací heslo pro SMTP autentizaci.";
                                    }
                                    else if (string.IsNullOrEmpty(TxtAutomatSendDataMailAddressFrom.Text))
                                    {
                                        eMailError = "Není zadaný odesílatel reportu.";
                                    }
                                    else
                                    {
                                        using (HourGlass oHourGlassAgain = new HourGlass())
                                        {
                                            try
                                            {
                                                // Empty entries from SeparateMails are skipped when
                                                // recipients are added.
                                                var addresses = Functions.SeparateMails(MailTo);

                                                MailMessage msg = new MailMessage();
                                                // If every separated entry is empty, FirstOrDefault
                                                // gives null and the MailAddress constructor throws.
                                                // The outer catch reports this with the "wrong
                                                // address" message.
                                                MailAddress address = new MailAddress(addresses.FirstOrDefault(a => !string.IsNullOrEmpty(a)));
                                                // A MailFrom that is not a valid address also throws
                                                // here and is reported by the outer catch.
                                                msg.From = new MailAddress(MailFrom);
                                                foreach (var add in addresses)
                                                {
                                                    if (!string.IsNullOrEmpty(add))
                                                    {
                                                        msg.To.Add(add);
                                                    }
                                                }
                                                // The subject date uses ToShortDateString, so its
                                                // format follows the current culture.
                                                msg.Subject = "Talralio - prehled odeslanych dat dopravcum ze dne " + DateTime.Now.ToShortDateString();

                                                msg.BodyEncoding = Encoding.UTF8;

                                                msg.IsBodyHtml = false; // text (false), html with resource (true)

                                                // The body starts with the subject. The profile,
                                                // agenda, interval, shipper and filter lines are
                                                // then read from the form's combo boxes rather than
                                                // from the parameters.
                                                msg.Body = msg.Subject;

                                                msg.Body += Environment.NewLine + "Použitý profil: " + CmbProfiles.SelectedItem + Environment.NewLine;
                                                msg.Body += "Použitá agenda: " + CmbAutomatSendDataAgenda.SelectedItem + Environment.NewLine;
                                                msg.Body += "Použitý interval: " + CmbAutomatSendDataDatesInterval.SelectedItem + Environment.NewLine;
                                                msg.Body += "Použitý dopravce: " + CmbAutomatSendDataShipper.SelectedItem + Environment.NewLine;
                                                msg.Body += "Použitý filtr: " + CmbAutomatSendDataFilter.SelectedItem + Environment.NewLine;

                                                // When there are no carrier errors, a success line
                                                // is written. Otherwise the collected carrier errors
                                                // are copied into the body.
                                                if (string.IsNullOrEmpty(globErrMsg))
                                                {
                                                    msg.Body += "Odeslání dat dopravcům proběhlo v pořádku." + Environment.NewLine;
                                                }
                                                else
                                                {
                                                    msg.Body += globErrMsg + Environment.NewLine;
                                                }

                                                msg.Body += "Počet celkem odeslaných zásilek je " + countOfPackages + "." + Environment.NewLine;

                                                if (!string.IsNullOrEmpty(eMailErrMsg))
                                                {
                                                    msg.Body += "Nastaly chyby po odeslání dat: " + eMailErrMsg + Environment.NewLine;
                                                }

                                                if (!string.IsNullOrEmpty(globDetailedErrMsg))
                                                {
                                                    msg.Body += globDetailedErrMsg + Environment.NewLine;
                                                }

                                                // Each temporary file is attached as
                                                // application/octet-stream. A readable name is set
                                                // on both Name and ContentDisposition.FileName.
                                                Attachment at = new Attachment(tmpFileReport, MediaTypeNames.Application.Octet);

                                                ContentDisposition disposition = at.ContentDisposition;
                                                // With a date of 2024-05-03, for example, the name
                                                // is talralio_svoz_2024-05-03.csv.
                                                at.Name = disposition.FileName = "talralio_svoz_" + DateTime.Now.ToString("yyyy-MM-dd") + ".csv"; // nepada ( při . v názvu )
                                                msg.Attachments.Add(at);

                                                Attachment atDoc = new Attachment(tmpFileReportDoc, MediaTypeNames.Application.Octet);

                                                ContentDisposition dispostionDoc = atDoc.ContentDisposition;
                                                // The document report gets the same name with
                                                // "_doklady" added. For the same date, that gives
                                                // talralio_svoz_2024-05-03_doklady.csv.
                                                atDoc.Name = dispostionDoc.FileName = "talralio_svoz_" + DateTime.Now.ToString("yyyy-MM-dd") + "_doklady" + ".csv"; // nepada ( při . v názvu )
                                                msg.Attachments.Add(atDoc);

                                                // MimeKit's explicit conversion turns the
                                                // System.Net.Mail message into a MimeMessage. It is
                                                // done before msg is disposed in the finally block.
                                                MimeKit.MimeMessage mail = (MimeKit.MimeMessage)msg;

                                                // All three transports start null on every call. No
                                                // connection is kept between runs.
                                                MailKit.Net.Smtp.SmtpClient client = null;
                                                Google.Apis.Gmail.v1.GmailService service = null;
                                                Microsoft.Graph.GraphServiceClient graphClient = null;

                                                try
                                                {
                                                    // pokud neni klient vytvoren, vytvori se
                                                    string err = "";
                                                    // A transport is created when the one chosen by the
                                                    // settings is not connected. CreateSmtpClient
                                                    // returns an error text and the clients it built.
                                                    if ((SetObj.EmailSettings.SmtpGoogleOAuth && !Functions.IsGMailServiceConnected(service)) || (SetObj.EmailSettings.SmtpMS365OAuth && !Functions.IsMSGraphClientConnected(graphClient)) || (!SetObj.EmailSettings.SmtpGoogleOAuth && !SetObj.EmailSettings.SmtpMS365OAuth && !Functions.IsSmtpClientConnected(client)))
                                                    {
                                                        (err, client, service, graphClient) = await Functions.CreateSmtpClient(SetObj.EmailSettings, "");
                                                    }
                                                    // A connection error becomes the e-mail error, and
                                                    // no message is sent.
                                                    if (!string.IsNullOrEmpty(err))
                                                    {
                                                        eMailError = "Nepodařilo se připojit k mailserveru. Chyba: " + err;
                                                    }
                                                    else
                                                    {
                                                        // The transport is picked in this order: Gmail API,
                                                        // then Microsoft Graph, then SMTP. "me" is the Gmail
                                                        // API user id for the authenticated account.
                                                        if (SetObj.EmailSettings.SmtpGoogleOAuth && Functions.IsGMailServiceConnected(service))
                                                        {
                                                            var message = Functions.ConvertMimeKitToGmailMessage(mail);
                                                            await service.Users.Messages.Send(message, "me").ExecuteAsync();
                                                        }
                                                        else if (SetObj.EmailSettings.SmtpMS365OAuth && Functions.IsMSGraphClientConnected(graphClient))
                                                        {
                                                            var message = Functions.ConvertMimeKitToMSGraphMessage(mail);
                                                            // SaveToSentItems = true keeps a copy in the sending
                                                            // mailbox's sent items.
                                                            await graphClient.Me.SendMail.PostAsync(new Microsoft.Graph.Me.SendMail.SendMailPostRequestBody { Message = message, SaveToSentItems = true });
                                                        }
                                                        else if (Functions.IsSmtpClientConnected(client))
                                                        {
                                                            await client.SendAsync(mail);
                                                        }

                                                        eMailError = "";
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // The cursor is set back to the default before the
                                                    // send error is recorded.
                                                    Cursor.Current = Cursors.Default;
                                                    eMailError = "Chyba při odeslání e-mailu: " + ex.Message;
                                                }
                                                finally
                                                {
                                                    // Disposing the MailMessage also disposes its
                                                    // attachments, which releases the temporary files
                                                    // before they are deleted below. Each transport is
                                                    // disposed, and its variable takes the value
                                                    // returned by the dispose helper.
                                                    msg?.Dispose();
                                                    client = await Functions.DisposeSmtpClient(client);
                                                    service = Functions.DisposeGMailService(service);
                                                    graphClient = Functions.DisposeMSgraphClient(graphClient);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // This catch handles failures outside the send
                                                // itself, such as building addresses or attachments.
                                                eMailError = "Chyba při odeslání e-mailu, pravděpodobně chybně zadaná e-mailová adresa: " + ex.Message;
                                            }
                                        }
                                    }

                                    // E-mail problems are collected apart from the carrier errors
                                    // and are returned as the second tuple item.
                                    if (!string.IsNullOrEmpty(eMailError))
                                    {
                                        // The e-mail error is appended after any print errors
                                        // already in eMailErrMsg.
                                        eMailErrMsg += eMailError + Environment.NewLine;
                                    }
                                }

                                // Failures while deleting the temporary reports are ignored and do
                                // not change the tuple.
                                try
                                {
                                    File.Delete(tmpFileReport);
                                    File.Delete(tmpFileReportDoc);
                                }
                                catch (Exception) { }
                            }
                        }
                        catch (Exception ex)
                        {
                            // This message is appended to any carrier errors already collected,
                            // with no trailing newline.
                            globErrMsg += "Chyba při automatickém odesílání dat dopravcům: " + ex.Message;
                        }
                    }
                }
            }
            else
            {
                globErrMsg = "Není zaškrtnut checkbox pro automatické odesílání dat dopravcům v menu Nastavení/Automaty";
            }

            // All four values are returned together. Callers can tell carrier, e-mail or print,
            // and per-document problems apart by their position in the tuple.
            return (globErrMsg, eMailErrMsg, globDetailedErrMsg, countOfPackages);
        }
    }
}
