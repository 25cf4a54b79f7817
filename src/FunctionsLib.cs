/*
 * Sends an order notification e-mail and holds shared helpers for text search, carrier-name codes,
 * money rounding and the WinForms filter, profile, menu and link controls. SendMail builds a
 * System.Net.Mail message and fills order placeholders from a Record. It then converts the message
 * to a MimeKit message and hands it to the transport the Email settings select: the Gmail API,
 * Microsoft Graph or a MailKit SMTP client. It returns the clients as they stand after any
 * reconnect, so the caller can pass them into the next call. The search helpers chain
 * RemoveDiacritics into NormalizujProHledani, which both KliceProHledani and FiltrujPolozky use so
 * that precomputed keys and queries compare in the same form. RoundUp, RoundDown, RoundToFifty and
 * RoundMath all first pass the float through CastkaZFloatu, so they work on a decimal already
 * rounded to two places.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClosedXML.Excel;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using Microsoft.Graph;
using MimeKit;


namespace TalneZo
{
    public static partial class Functions
    {
        /// <summary>
        /// Returns the error text (empty on success), the three transport clients after any
        /// reconnect, and the secured flag. Callers should keep the returned clients, because one
        /// of them may have been replaced by a new instance from CreateSmtpClient. When to is null
        /// or empty, nothing is built or sent, and the result is an empty error, the clients passed
        /// in and false.
        /// </summary>
        public static async Task<(string, MailKit.Net.Smtp.SmtpClient, GmailService?, GraphServiceClient?, bool)> SendMail(Email mailSettings, MailKit.Net.Smtp.SmtpClient MailKitClient, GmailService? GmailService, GraphServiceClient? MSgraphClient, string to, Record record, List<string>? Prilohy = null)
        {
            // Set to true after a Gmail or Graph send. On the SMTP path it is copied from
            // MailKitClient.IsSecure just before the send is attempted.
            bool Secured = false;
            string retErr = "";
            // Collects one sentence for each attachment path whose file does not exist. The text
            // is appended to the returned error even when the mail itself was sent.
            string missingAttachmentsErr = "";
            if (String.IsNullOrEmpty(to) == false)
            {


                // The outer try catches failures while building the recipient lists, such as an
                // address that MailAddress cannot parse, and reports them with the hint about a
                // wrong address.
                try
                {
                    System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage();
                    // to may hold several addresses. SeparateMails splits them, and empty entries
                    // are skipped.
                    foreach (string emailadr in SeparateMails(to))
                    {
                        if (!String.IsNullOrEmpty(emailadr)) { msg.To.Add(emailadr); }
                    }
                    // When IsSylenix is true for the API name in TxtBbApiName, one fixed address
                    // is added as Bcc and the CC list from the settings is ignored. Otherwise each
                    // CC address from the settings goes to Bcc when IsNorravio is true, and to CC
                    // when it is not.
                    if (IsSylenix(Program.frm1.TxtBbApiName.Text)) 
                    {
                        msg.Bcc.Add(new System.Net.Mail.MailAddress("kopie@zakaznik.example")); 
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(mailSettings.MailAfterOrderEmailCC))
                        {
                            foreach (string emailadr in SeparateMails(mailSettings.MailAfterOrderEmailCC))
                            {
                                if (!String.IsNullOrEmpty(emailadr)) { if (IsNorravio(Program.frm1.TxtBbApiName.Text)) { msg.Bcc.Add(emailadr); } else { msg.CC.Add(emailadr); } }
                            }
                        }
                    }
                  
                    // The inner try covers connecting, composing and sending. Its finally resets
                    // the cursor, disposes the message and handles attachment deletion whatever
                    // the outcome.
                    try
                    {
                        string connectErr = "";

                        // Only the transport chosen in the settings is reconnected, and Google
                        // OAuth takes precedence over MS365, which takes precedence over plain
                        // SMTP (with or without auth).
                        if (mailSettings.SmtpGoogleOAuth && !IsGMailServiceConnected(GmailService)) { (connectErr, MailKitClient, GmailService, _) = await CreateSmtpClient(mailSettings); }
                        else if (mailSettings.SmtpMS365OAuth && !IsMSGraphClientConnected(MSgraphClient)) { (connectErr, MailKitClient, _, MSgraphClient) = await CreateSmtpClient(mailSettings); }
                        else if (!mailSettings.SmtpGoogleOAuth && !mailSettings.SmtpMS365OAuth && !IsSmtpClientConnected(MailKitClient)) { (connectErr, MailKitClient, _, _) = await CreateSmtpClient(mailSettings); }

                        // A failed connect is only recorded here and composition continues. If no
                        // client turns out to be connected at send time, this text is what the
                        // caller receives.
                        if (!String.IsNullOrEmpty(connectErr)) { retErr = "Nepodařilo se připojit k mailserveru. Chyba: " + connectErr; }




                        // With either OAuth transport, the sender is forced to the account name in
                        // SmtpUsername. The assignment writes into the mailSettings object itself,
                        // so the caller's settings keep the new sender after the call.
                        if (mailSettings.SmtpGoogleOAuth || mailSettings.SmtpMS365OAuth)
                        {
                            if (mailSettings.MailAfterOrderEmailFrom != mailSettings.SmtpUsername)
                            {
                                mailSettings.MailAfterOrderEmailFrom = mailSettings.SmtpUsername;
                            }
                        }

                        // MailAddress throws on an empty or malformed sender, and that exception
                        // lands in the inner catch as a send error.
                        msg.From = new System.Net.Mail.MailAddress(mailSettings.MailAfterOrderEmailFrom);

                        msg.Subject = mailSettings.MailAfterOrderEmailSubject;
                        msg.BodyEncoding = System.Text.Encoding.UTF8;
                        msg.IsBodyHtml = true;
                        // The body is sent as HTML in UTF-8, so the placeholder values below are
                        // inserted as they are into that HTML.
                        msg.Body = mailSettings.MailAfterOrderEmailBody;


                        // Without a record, the template is sent with its placeholders untouched
                        // and no attachments are added, even when Prilohy is given.
                        if (record != null)
                        {

                            Record r = null;
                            // For a record that is part of a joined shipment, the carrier,
                            // package, price, name and variable-symbol values come from
                            // RecordAggregated. %zakazka%, %doklad% and %objednavka% still come
                            // from the record passed in.
                            if (record.JeSoucastiSpojeneZasilky()) { r = record.RecordAggregated; } else { r = record; }

                            // %dopravce% in the body is replaced whether or not the record has
                            // packages. Every other placeholder, including %dopravce% in the
                            // subject, is replaced only when HasPackages is true.
                            msg.Body = msg.Body.Replace("%dopravce%", Balikobot.JmenoDopravce(r.ShipperCode));
                            if (r.HasPackages())
                            {
                                string carrierId = r.GetCarrierIds();
                                msg.Body = msg.Body.Replace("%cislo%", carrierId);
                                // The COD amount uses the default ToString of CodPrice rather than
                                // the N2 format of FormatCodPrice, followed by the currency text
                                // from ConvertCurrency.
                                string codPriceFormatted = r.CodPrice.ToString() + " " + ConvertCurrency(r.Currency);
                                msg.Body = msg.Body.Replace("%dobirka%", codPriceFormatted);
                                msg.Body = msg.Body.Replace("%jmeno%", r.AddressName);
                                msg.Body = msg.Body.Replace("%zakazka%", record.Contract);
                                msg.Body = msg.Body.Replace("%varsymbol%", r.VarSymb);
                                msg.Body = msg.Body.Replace("%doklad%", record.PohodaNumber);
                                msg.Body = msg.Body.Replace("%objednavka%", record.NumberOrder);
                                // The subject may be null, so each replacement uses ?. and a null
                                // subject stays null. %url% and %sluzba% are filled only in the
                                // body.
                                msg.Subject = msg.Subject?.Replace("%dopravce%", Balikobot.JmenoDopravce(r.ShipperCode));
                                msg.Subject = msg.Subject?.Replace("%cislo%", carrierId);
                                msg.Subject = msg.Subject?.Replace("%dobirka%", codPriceFormatted);
                                msg.Subject = msg.Subject?.Replace("%zakazka%", record.Contract);
                                msg.Subject = msg.Subject?.Replace("%varsymbol%", r.VarSymb);
                                msg.Subject = msg.Subject?.Replace("%doklad%", record.PohodaNumber);
                                msg.Subject = msg.Subject?.Replace("%objednavka%", record.NumberOrder);
                                msg.Subject = msg.Subject?.Replace("%jmeno%", r.AddressName);
                                string urlLink = r.GetCarrierUrls(true);
                                msg.Body = msg.Body.Replace("%url%", urlLink);
                                // The service name is read only when the template actually
                                // contains %sluzba%.
                                if (msg.Body.Contains("%sluzba%"))
                                {
                                    msg.Body = msg.Body.Replace("%sluzba%", r.ShipperServiceName);
                                }
                            }

                            // Each non-empty path is attached if its file exists: a .pdf file (in
                            // any letter case) as application/pdf, and any other extension as
                            // application/octet-stream. Missing files are reported in the returned
                            // text, not thrown.
                            if (Prilohy != null && Prilohy.Count() > 0)
                            {
                                foreach (string priloha in Prilohy)
                                {
                                    if (!String.IsNullOrEmpty(priloha))
                                    {
                                        if (File.Exists(priloha))
                                        {
                                            string prilohaExtension = Path.GetExtension(priloha);
                                            string mimeType = null;
                                            if (!string.IsNullOrEmpty(prilohaExtension) && prilohaExtension.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // Jsme u přílohy, která je PDF souborem
                                                mimeType = "application/pdf";
                                            }
                                            else { mimeType = "application/octet-stream"; }
                                            System.Net.Mail.Attachment att = new System.Net.Mail.Attachment(priloha, mimeType);
                                            msg.Attachments.Add(att);
                                        }
                                        else
                                        {
                                            missingAttachmentsErr = missingAttachmentsErr + "Příloha '" + priloha + "' nebyla přidána do e-mailu, protože soubor neexistuje. ";
                                        }
                                    }
                                }
                            }
                        }

                        // Custom headers come one per line from the settings. Any exception while
                        // adding them is caught and ignored, and sending goes on without the
                        // remaining headers.
                        try
                        {
                            if (!string.IsNullOrEmpty(mailSettings.MailAfterOrderEmailCustomHeaders))
                            {
                                List<string> customHeaders = new List<string>(mailSettings.MailAfterOrderEmailCustomHeaders.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                                if (customHeaders != null && customHeaders.Count() > 0)
                                {
                                    foreach (string customHeader in customHeaders)
                                    {
                                        if (!string.IsNullOrEmpty(customHeader))
                                        {
                                            // Splitting at the first colon only keeps later colons
                                            // in the value: "X-Tag: a:b" gives the name "X-Tag"
                                            // and the value "a:b". Lines without a colon, or with
                                            // nothing before or after it, are skipped.
                                            string[] headerName = customHeader.Split(new[] { ':' }, 2);
                                            if (headerName != null && headerName.Count() == 2)
                                            {
                                                if (!string.IsNullOrEmpty(headerName[0]) && !string.IsNullOrEmpty(headerName[1]))
                                                {
                                                    msg.Headers.Add(headerName[0].Trim(), headerName[1].Trim());
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {

                        }



                        // MimeKit's explicit conversion turns the System.Net.Mail message into a
                        // MimeMessage, which is the form all three transports are fed from.
                        MimeMessage preparedMail = (MimeMessage)msg;
                        // GetMailWithImgMimeMessage is applied to the converted message before any
                        // transport sees it, and its return value is not used.
                        Email.GetMailWithImgMimeMessage(preparedMail);


                        // The transport is chosen again by connection state, in the same order as
                        // the reconnect step. If none of the three checks passes, nothing is sent
                        // and no exception is raised.
                        if (mailSettings.SmtpGoogleOAuth && IsGMailServiceConnected(GmailService))
                        {
                            Google.Apis.Gmail.v1.Data.Message gmailMessage = ConvertMimeKitToGmailMessage(preparedMail);
                            // "me" addresses the account the Gmail service was authorised for.
                            await GmailService.Users.Messages.Send(gmailMessage, "me").ExecuteAsync();
                            Secured = true;
                            await Task.Delay(100);
                            retErr = "";
                        }
                        else if (mailSettings.SmtpMS365OAuth && IsMSGraphClientConnected(MSgraphClient))
                        {
                            Microsoft.Graph.Models.Message ms365Message = ConvertMimeKitToMSGraphMessage(preparedMail);
                            // Graph sends as the signed-in user and also stores the message in
                            // that mailbox's Sent Items.
                            var sendMailPostRequestBody = new Microsoft.Graph.Me.SendMail.SendMailPostRequestBody
                            {
                                Message = ms365Message,
                                SaveToSentItems = true,
                            };
                            await MSgraphClient.Me.SendMail.PostAsync(sendMailPostRequestBody);
                            Secured = true;
                            await Task.Delay(500);
                            retErr = "";
                        }
                        else if (IsSmtpClientConnected(MailKitClient))
                        {
                            Secured = MailKitClient.IsSecure;  // Důležité až po úspěšném připojení
                            // The send is awaited on the already connected client. The client is
                            // not disconnected here and is returned for reuse.
                            await MailKitClient.SendAsync(preparedMail);
                            await Task.Delay(100);
                            retErr = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        // This text replaces any earlier connect error.
                        retErr = "Chyba při odeslání e-mailu: " + ex.Message;
                    }
                    finally
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        // Disposing the message releases its attachment objects and the file
                        // streams they opened. That has to happen before the files are deleted
                        // below.
                        msg?.Dispose();

                        // Each attachment file is deleted after the attempt, whether or not the
                        // mail was sent, unless IsRalsalia, IsSolterelSk or IsGarroRex is true for
                        // the API name. A file with the same name and the .isdoc extension is
                        // deleted too when it exists.
                        if (Prilohy != null && Prilohy.Count() > 0)
                        {
                            foreach (string priloha in Prilohy)
                            {
                                // An error on one path, such as an empty entry, is caught here, so
                                // the remaining files are still processed.
                                try
                                {
                                    if (!IsRalsalia(Program.frm1.TxtBbApiName.Text) && !IsSolterelSk(Program.frm1.TxtBbApiName.Text) && !IsGarroRex(Program.frm1.TxtBbApiName.Text))
                                    {
                                        File.Delete(priloha);

                                        // Path.ChangeExtension maps, for example, "faktura.pdf" to
                                        // "faktura.isdoc".
                                        string fakturaIsdocPriloha = Path.ChangeExtension(priloha, ".isdoc");
                                        if (File.Exists(fakturaIsdocPriloha))
                                        {
                                            try
                                            {
                                                File.Delete(fakturaIsdocPriloha);
                                            }
                                            catch (Exception) { }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {

                                }

                            }
                        }

                    }

                }
                catch (Exception ex)
                {
                    // Reached for exceptions outside the inner try, that is, while adding the To,
                    // CC or Bcc addresses.
                    retErr = "Chyba při odeslání e-mailu, pravděpodobně chybně zadaná e-mailová adresa: " + ex.Message;
                }


            }

            // Missing-attachment notes are appended after a space even when retErr is empty. A
            // sent mail with a missing attachment therefore still returns non-empty text that
            // begins with a space.
            if (!String.IsNullOrEmpty(missingAttachmentsErr)) { retErr = retErr + " " + missingAttachmentsErr; }

            return (retErr, MailKitClient, GmailService, MSgraphClient, Secured);

        }





        /// <summary>
        /// Odstraní diakritiku z textu (nejdříve ho rozloží na znaky a diakritiku jako kombinační znaky, pak diakritiku vynechá). Používá se při vyhledávání.
        /// Příklad: RemoveDiacritics("Žluťoučký kůň") → "Zlutoucky kun" (velikost písmen se zachová).
        /// </summary>
        public static string RemoveDiacritics(string text)
        {
            // FormD splits a letter such as "ů" into "u" plus a combining ring, which is classed
            // as NonSpacingMark and dropped below. A null text throws here.
            string normalized = text.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();
            foreach (char c in normalized)
            {
                UnicodeCategory category = CharUnicodeInfo.GetUnicodeCategory(c);
                if (category != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }
            // FormC recombines whatever composed sequences remain, so characters that carried no
            // removable mark come back unchanged.
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Připraví text pro filtrování/hledání: odstraní diakritiku a převede na malá písmena (bez ohledu na velikost písmen).
        /// Příklad: NormalizujProHledani("Žluťoučký KŮŇ") → "zlutoucky kun".
        /// </summary>
        public static string NormalizujProHledani(string Text)
        {
            // Null or empty input gives "" instead of the exception RemoveDiacritics would throw
            // on null.
            if (String.IsNullOrEmpty(Text)) { return ""; }
            return RemoveDiacritics(Text).ToLowerInvariant();
        }

        /// <summary>
        /// Z lidských hodnot sestaví slovník normalizovaných hledacích klíčů.
        /// Vždy se připojí i jméno položky (key), aby šlo hledat i podle něj.
        /// Příklad: { Value="Žluťoučký kůň", Key="ID-7" } → "zlutoucky kun id-7".
        /// </summary>
        public static Dictionary<string, string> KliceProHledani(Dictionary<string, string>? Polozky)
        {
            Dictionary<string, string> Klice = new Dictionary<string, string>();
            if (Polozky == null) { return Klice; }
            foreach (KeyValuePair<string, string> Polozka in Polozky)
            {
                // A null Value concatenates as empty and leaves just the normalised key. The item
                // keys themselves are kept unchanged in the result.
                Klice[Polozka.Key] = NormalizujProHledani(Polozka.Value + " " + Polozka.Key);
            }
            return Klice;
        }

        /// <summary>
        /// Projde položky a nechá jen ty, které vyhovují dotazu: nerozlišuje se velikost písmen ani diakritika a hledané výrazy
        /// nemusí stát vedle sebe - každý se musí objevit kdekoliv v textu položky nebo v jejím klíči.
        /// Pro hledání se použijí předpřipravené klíče (viz KliceProHledani), pokud pro položku existují. Max omezuje,
        /// kolik položek se má vrátit (0 = bez omezení).
        /// </summary>
        public static Dictionary<string, string> FiltrujPolozky(Dictionary<string, string>? Polozky, Dictionary<string, string>? Klice, string Dotaz, int Max = 0)
        {
            // A null item dictionary gives an empty result. A null or blank query gives no search
            // terms, so every item passes, up to Max.
            Dictionary<string, string> Nalezene = new Dictionary<string, string>();
            if (Polozky == null) { return Nalezene; }
            // Dotaz se normalizuje stejně jako klíče
            string[] HledaneVyrazy = NormalizujProHledani(Dotaz).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (KeyValuePair<string, string> Polozka in Polozky)
            {
                if (HledaneVyrazy.Length > 0)
                {
                    // The precomputed text from Klice is used when it contains the item's key;
                    // otherwise the same text is built on the spot. Results therefore match either
                    // way, as long as Klice was built by KliceProHledani from the same values.
                    string Text = (Klice != null && Klice.ContainsKey(Polozka.Key)) ? Klice[Polozka.Key] : NormalizujProHledani(Polozka.Value + " " + Polozka.Key);
                    bool Vyhovuje = true;
                    foreach (string Vyraz in HledaneVyrazy)
                    {
                        // Every term must occur somewhere in the text, in any order, using an
                        // ordinal comparison on the already normalised strings. For example, the
                        // query "Kůň ZLUT" gives the terms "kun" and "zlut", both found in
                        // "zlutoucky kun id-7", so that item is kept.
                        if (Text.IndexOf(Vyraz, StringComparison.Ordinal) < 0) { Vyhovuje = false; break; }
                    }
                    if (!Vyhovuje) { continue; }
                }
                Nalezene[Polozka.Key] = Polozka.Value;
                // Items are taken in the dictionary's enumeration order. With Max = 2, the loop
                // stops as soon as two matches have been collected.
                if (Max > 0 && Nalezene.Count >= Max) { break; }
            }
            return Nalezene;
        }


        /// <summary>
        /// Turns a free-form carrier name into a short code. Unknown names come back lowercased,
        /// trimmed and without diacritics.
        /// </summary>
        public static string ConvertShipmentCode(string shipper)
        {
            if (!String.IsNullOrEmpty(shipper))
            {
                // After this step and the lowercasing below, "Česká pošta" becomes "ceska posta"
                // and matches the "cp" case. Input made only of spaces trims to "" and is returned
                // as "".
                shipper = RemoveDiacritics(shipper);
                shipper = shipper?.ToLower()?.Trim();
                if (!String.IsNullOrEmpty(shipper))
                {
                    // Cases are tried from top to bottom and the first match wins. The cases using
                    // IndexOf match a substring, so any input that contains one of their search
                    // strings maps to that code, while the Equals cases need the whole name.
                    if (shipper.Equals("in time", StringComparison.OrdinalIgnoreCase)) { shipper = "intime"; }
                    else if (shipper.Equals("posta bez hranic", StringComparison.OrdinalIgnoreCase)) { shipper = "pbh"; }
                    else if (shipper.Equals("ceska posta", StringComparison.OrdinalIgnoreCase)) { shipper = "cp"; }
                    else if (shipper.IndexOf("zasilkovna", StringComparison.OrdinalIgnoreCase) >= 0 || shipper.IndexOf("zasielkovna", StringComparison.OrdinalIgnoreCase) >= 0) { shipper = "zasilkovna"; }
                    else if (shipper.Equals("slovenska posta", StringComparison.OrdinalIgnoreCase)) { shipper = "sp"; }
                    else if (shipper.Equals("dhl de", StringComparison.OrdinalIgnoreCase) || shipper.Equals("dhlde", StringComparison.OrdinalIgnoreCase)) { shipper = "dhlde"; }
                    else if (shipper.Equals("messenger", StringComparison.OrdinalIgnoreCase) || shipper.Equals("mesenger", StringComparison.OrdinalIgnoreCase)) { shipper = "messenger"; }
                    else if (shipper.Equals("dhl parcel", StringComparison.OrdinalIgnoreCase) || shipper.Equals("dhlparcel", StringComparison.OrdinalIgnoreCase)) { shipper = "dhlparcel"; }
                    else if (shipper.IndexOf("Gebrüder Weiss Slovensko",StringComparison.OrdinalIgnoreCase) >= 0 || shipper.IndexOf("Gebruder Weiss Slovensko", StringComparison.OrdinalIgnoreCase) >= 0 || shipper.Equals("gwsk", StringComparison.OrdinalIgnoreCase)) { shipper = "gw"; }
                    else if (shipper.IndexOf("one by allegro", StringComparison.OrdinalIgnoreCase) >= 0 || shipper.IndexOf("onebyallegro",StringComparison.OrdinalIgnoreCase) >= 0) { shipper = "onebyallegro"; }
                    else if (shipper.Equals("DBSchenker", StringComparison.OrdinalIgnoreCase)|| shipper.Equals("DB Schenker", StringComparison.OrdinalIgnoreCase)) { shipper = "dbschenker";}
                    else if (shipper.Equals("japo", StringComparison.OrdinalIgnoreCase)|| shipper.Equals("japo transport", StringComparison.OrdinalIgnoreCase)) { shipper = "japo"; }
                    else if (shipper.Equals("inpost", StringComparison.OrdinalIgnoreCase)) { shipper = "inpost"; }
                    else if (shipper.IndexOf("Gebrüder Weiss Česká republika", StringComparison.CurrentCultureIgnoreCase) >= 0 || shipper.IndexOf("Gebruder Weiss Ceska republika", StringComparison.CurrentCultureIgnoreCase) >= 0 || shipper.Equals("gwcz", StringComparison.OrdinalIgnoreCase)) { shipper = "gwcz"; }
                }
                else { shipper = ""; }
            }
            else { shipper = ""; }
            // Every path returns a string, never null, and null or empty input returns "".
            return shipper;
        }



        /// <summary>
        /// Zaokrouhleni float hodnoty nahoru na požadovaný počet desetinných míst
        /// </summary>
        /// <param name="number">float number</param>
        /// <param name="places">počet desetinných míst: 0, 1, 2 atd</param>
        /// <returns></returns>
        public static float RoundUp(float number, int places)
        {
            // Works on the amount already rounded to two places, then scales it, takes the ceiling
            // and scales back. RoundUp(1.234f, 1) goes 1.23 → 12.3 → 13 → 1.3.
            decimal CastkaBezZaokroulhovaciChyby = CastkaZFloatu(number);
            // With places above 2, the result keeps only the two decimals left by CastkaZFloatu.
            // Places of 0 or less make the factor 1, which rounds to whole numbers.
            decimal mocninaDeseti = MocninaDeseti(places);
            decimal zaokrouhlenaCastka = Math.Ceiling(CastkaBezZaokroulhovaciChyby * mocninaDeseti) / mocninaDeseti;
            return (float)zaokrouhlenaCastka;
        }
        /// <summary>
        /// Zaokrouhleni float hodnoty dolu na požadovaný počet desetinných míst
        /// </summary>
        /// <param name="number">float number</param>
        /// <param name="places">počet desetinných míst: 0, 1, 2 atd</param>
        /// <returns></returns>
        public static float RoundDown(float number, int places)
        {
            // Same steps with Floor. RoundDown(1.27f, 1) goes 1.27 → 12.7 → 12 → 1.2. For negative
            // amounts Floor moves away from zero, so -1.27 gives -1.3.
            decimal CastkaBezZaokroulhovaciChyby = CastkaZFloatu(number);
            decimal mocninaDeseti = MocninaDeseti(places);
            decimal zaokrouhlenaCastka = Math.Floor(CastkaBezZaokroulhovaciChyby * mocninaDeseti) / mocninaDeseti;
            return (float)zaokrouhlenaCastka;
        }

        /// <summary>
        /// Zaokrouhleni na 50 haléřů dolů, nahoru nebo matematicky
        /// </summary>
        /// <param name="number">float number</param>
        /// <param name="direction">0 = dolu, 1=nahoru, jakákoliv jiná hodnota = matematicky (polovina směrem od nuly)</param>
        /// <returns></returns>
        public static float RoundToFifty(float number, byte direction)
        {
            decimal CastkaBezZaokroulhovaciChyby = CastkaZFloatu(number);
            // Doubling turns halves into whole steps, so rounding to an integer and halving snaps
            // the amount to 0.50. For 12.30, the doubled 24.60 gives 12.00 downwards, 12.50
            // upwards and 12.50 by default.
            decimal ZaokrouhleniCastky = CastkaBezZaokroulhovaciChyby * 2;
            decimal ZaokrouhlenaCastkaNa50Haleru = 0;

            switch (direction)
            {
                case 0:
                    ZaokrouhlenaCastkaNa50Haleru = Math.Floor(ZaokrouhleniCastky) / 2;
                    break;

                case 1:
                    ZaokrouhlenaCastkaNa50Haleru = Math.Ceiling(ZaokrouhleniCastky) / 2;
                    break;

                default:
                    // An exact quarter rounds away from zero: 12.25 doubles to 24.5, which becomes
                    // 25 and so 12.50, and -12.25 becomes -12.50.
                    ZaokrouhlenaCastkaNa50Haleru = Math.Round(ZaokrouhleniCastky, 0, MidpointRounding.AwayFromZero) / 2;
                    break;
            }

            return (float)ZaokrouhlenaCastkaNa50Haleru;
        }

        /// <summary>
        /// Sebere z mřížek všechny obrázky uložené v buňkách typu DataGridViewImageCell (každý jen jednou) a vrátí je v jednom seznamu - ten lze předat metodě UvolniObrazky()
        /// </summary>
        /// <param name="Mrizky">libovolný počet mřížek (zpravidla jedna) ze kterých se obrázky sesbírají</param>  
        /// <returns></returns>
        public static List<System.Drawing.Image> ObrazkyVMrizkach(params DataGridView[] Mrizky)
        {
            // A HashSet keeps one entry per Image instance, so an image shared by many cells
            // appears once in the returned list.
            HashSet<System.Drawing.Image> Obrazky = new HashSet<System.Drawing.Image>();
            foreach (DataGridView Mrizka in Mrizky)
            {
                if (Mrizka == null) { continue; }
                foreach (DataGridViewRow Radek in Mrizka.Rows)
                {
                    // The new-row placeholder of an editable grid is skipped. Only values that
                    // really are Image objects are collected, so empty or null image cells add
                    // nothing.
                    if (Radek.IsNewRow) { continue; }
                    foreach (DataGridViewCell Bunka in Radek.Cells)
                    {
                        if (Bunka is DataGridViewImageCell)
                        {
                            System.Drawing.Image? Obrazek = Bunka.Value as System.Drawing.Image;
                            if (Obrazek != null) { Obrazky.Add(Obrazek); }
                        }
                    }
                }
            }
            return Obrazky.ToList();
        }

        /// <summary>
        /// Pokusí se uvolnit všechny obrázky v kolekci dříve získané z mřížek metodou ObrazkyVMrizkach()
        /// </summary>
        /// <param name="Obrazky">list získaný z mřížek</param>
        public static void UvolniObrazky(List<System.Drawing.Image>? Obrazky)
        {
            // Each image is disposed in its own try, so an exception from one does not stop the
            // rest. Null entries are skipped by ?. and a null list does nothing.
            Obrazky?.ForEach(delegate (System.Drawing.Image img) { try { img?.Dispose(); } catch (Exception ex) { } });
        }

        /// <summary>
        /// Matematické zaokrouhlení na zadaný počet desetinných míst.
        /// Zaokrouhlovací funkce MidpointRounding.AwayFromZero zaokrouhlí například 10.145 na 10.15 a ne na 10.14 jako MidpointRounding.ToEven.
        /// </summary>
        /// <param name="number">float number</param>
        /// <param name="places">počet desetinných míst: 0, 1, 2 atd</param>
        /// <returns></returns>
        public static float RoundMath(float number, int places)
        {

            // RoundMath(2.5f, 0) gives 3 and RoundMath(-2.5f, 0) gives -3. Places below 0 or above
            // 28 make Math.Round throw.
            return (float)Math.Round(CastkaZFloatu(number), places, MidpointRounding.AwayFromZero);
        }

        private static decimal CastkaZFloatu(float number)
        {
            // Converts through double to decimal and rounds to two places, away from zero, so
            // every rounding helper here starts from a two-decimal amount.
            return Math.Round((decimal)(double)number, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Returns 10 to the power of places by repeated multiplication. Zero or negative places
        /// give 1, and places above 28 overflow decimal and throw an OverflowException.
        /// </summary>
        private static decimal MocninaDeseti(int places)
        {
            decimal mocninaDeseti = new Decimal(1);
            for (int i = 0; i < places; i++)
            {
                mocninaDeseti = mocninaDeseti * 10;
            }
            return mocninaDeseti;
        }


        /// <summary>
        /// Prevede cenu na string s dvema desetinnými ciframi, pripojí za ní text podle kodu meny
        /// </summary>
        /// <param name="price">prevadena cena</param>
        /// <param name="currency">kod meny</param>
        /// <returns></returns>
        public static string FormatCodPrice(float price, string currency)
        {
            string result = "";
            // "N2" uses the current culture, so 1234.5 shows as "1,234.50" under en-US, but with a
            // space as group separator and a decimal comma under cs-CZ.
            result = price.ToString("N2") + " " + ConvertCurrency(currency);
            return result;
        }


        public static void FillComboboxWithFilters(ComboBox cmb, List<string> listOfFilters, string defaultFilter)
        {
            // An empty list leaves the combo box exactly as it was, including its old items. A
            // null list throws.
            if (listOfFilters.Count > 0)
            {
                // Items cannot be changed while a DataSource is bound, so the binding is dropped
                // before the list is refilled.
                cmb.DataSource = null;
                cmb.Items.Clear();
                cmb.Items.AddRange(listOfFilters.ToArray());
                if (!String.IsNullOrEmpty(defaultFilter))
                {
                    // FindStringExact returns -1 when the default is not in the list, which leaves
                    // nothing selected.
                    cmb.SelectedIndex = cmb.FindStringExact(defaultFilter);
                }
            }
        }

        public static void RemoveItemFromListBox(ListBox lstToRemoveFrom, ComboBox cmbFilters, TextBox txtDefaultFilter)
        {
            if (lstToRemoveFrom.SelectedItem != null)
            {
                // The built-in entry "X = Moje označené" can never be deleted. It is also the
                // default the filter falls back to when the current default is removed.
                if (lstToRemoveFrom.SelectedItem.ToString() != "X = Moje označené")
                {
                    DialogResult dialogResult = MessageBox.Show("Opravdu chcete smazat vybraný filtr " + lstToRemoveFrom.SelectedItem.ToString() + " ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (dialogResult == DialogResult.Yes)
                    {
                        var itemToRemove = lstToRemoveFrom.SelectedItem;
                        lstToRemoveFrom.Items.Remove(itemToRemove);
                        if (itemToRemove.ToString() == txtDefaultFilter.Text) { txtDefaultFilter.Text = "X = Moje označené"; }
                        // The combo box is rebuilt from the list box. If the list box is now
                        // empty, FillComboboxWithFilters does nothing and the combo box keeps its
                        // old items.
                        FillComboboxWithFilters(cmbFilters, lstToRemoveFrom.Items.Cast<string>().ToList(), txtDefaultFilter.Text);
                    }
                }
                else { MessageBox.Show("Tuto položku nelze smazat ani změnit.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }

            }
            else
            {
                MessageBox.Show("Není vybraný žádný filtr.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public static void SetDefaultFilter(ListBox lstBox, ComboBox cmbFilters, TextBox txtDefaultFilter)
        {
            if (lstBox.SelectedItem != null)
            {
                // The chosen entry becomes the default and is selected in the refilled combo box.
                // Nothing is saved here.
                txtDefaultFilter.Text = lstBox.SelectedItem.ToString();
                FillComboboxWithFilters(cmbFilters, lstBox.Items.Cast<string>().ToList(), txtDefaultFilter.Text);
            }
            else
            {
                MessageBox.Show("Není vybraný žádný filtr.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public static void AddItemToListbox(TextBox itemToAdd, ListBox lstBox, ComboBox cmbFilters, TextBox txtDefaultFilter)
        {
            // Blank or whitespace-only input is ignored silently. Otherwise the trimmed text is
            // written back to the box before the duplicate check.
            if (!String.IsNullOrWhiteSpace(itemToAdd.Text))
            {
                itemToAdd.Text = itemToAdd.Text.Trim();
                // The duplicate check is an exact string match against the list items, so names
                // that differ only in case are both accepted.
                if (!lstBox.Items.Contains(itemToAdd.Text))
                {
                    lstBox.Items.Add(itemToAdd.Text);
                    itemToAdd.Text = "";
                    FillComboboxWithFilters(cmbFilters, lstBox.Items.Cast<string>().ToList(), txtDefaultFilter.Text);
                }
                else { MessageBox.Show("Nelze přidat duplicitní název filtru.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
            }
        }

        public static async Task FillComboboxWithProfiles(ComboBox cmb, List<string> listOfProfiles, string defaultProfil)
        {
            // A null or empty profile list leaves the combo box unchanged. With a default name,
            // the form method receives the index from FindStringExact, which is -1 when the name
            // is not listed, together with the name itself.
            if (listOfProfiles?.Count > 0)
            {
                cmb.DataSource = null;
                cmb.Items.Clear();
                cmb.Items.AddRange(listOfProfiles.ToArray());
                if (!String.IsNullOrEmpty(defaultProfil))
                {
                    await Program.frm1.NastaviProfilVComboboxuANahrajeSpravneNastaveni(cmb.FindStringExact(defaultProfil), defaultProfil);
                }
            }
        }

        public static void SetDefaultProfileByName(string profileName)
        {
            // Every profile whose name equals profileName is marked default, and all others are
            // cleared. If no name matches, no profile is default afterwards and the text box keeps
            // its old value. All profiles are then saved through DbObj.
            foreach (Settings varSetting in Program.frm1.ListOfProfiles)
            {
                if (varSetting.ProfileName == profileName)
                {
                    varSetting.IsProfileDefault = true;
                    Program.frm1.TxtDefaultSettingsName.Text = profileName;
                }
                else
                {
                    varSetting.IsProfileDefault = false;
                }

            }

            Program.frm1.DbObj.SaveAllProfiles(Program.frm1.ListOfProfiles, false);
        }

        /// <summary>
        /// Z nabídky odstraní všechny položky a uvolní je z paměti (Dispose).
        /// </summary>
        /// <param name="Polozky">podnabídka jakékoliv rozbalovací nabídky</param>
        public static void VyprazdniPolozkyMenu(System.Windows.Forms.ToolStripItemCollection Polozky)
        {
            if (Polozky == null) { return; }
            // The items are copied to an array first, so the collection can be cleared before each
            // item is disposed and the loop walks a list that no longer changes.
            ToolStripItem[] PolozkyDoUvolneni = Polozky.Cast<ToolStripItem>().ToArray();
            Polozky.Clear();
            foreach (ToolStripItem Polozka in PolozkyDoUvolneni)
            {
                Polozka.Dispose();
            }
        }

        /// <summary>
        /// Ověří, zda je řetězec bezpečný k otevření. Povolena jsou pouze adresy s http/https schématem, aby se neotevřel spustitelný soubor, zástupce nebo jiné schéma (javascript:).
        /// </summary>
        /// <param name="Odkaz">testovaný řetězec</param>
        /// <param name="PovolitLokalniPdf">povolit i existující lokální soubor s příponou .pdf</param>
        public static bool JeBezpecnyOdkaz(string Odkaz, bool PovolitLokalniPdf = false)
        {
            // A blank link returns false. Only absolute URIs with the http or https scheme pass
            // this first test, so mailto:, file: URIs and relative paths fail it.
            if (string.IsNullOrWhiteSpace(Odkaz)) { return false; }
            string Kandidat = Odkaz.Trim();
            if (Uri.TryCreate(Kandidat, UriKind.Absolute, out Uri Adresa))
            {
                if (Adresa.Scheme == Uri.UriSchemeHttp || Adresa.Scheme == Uri.UriSchemeHttps) { return true; }
            }
            // When PovolitLokalniPdf is true, an existing file with a .pdf extension in any letter
            // case is also accepted. Exceptions from bad path characters are caught and give
            // false.
            if (PovolitLokalniPdf)
            {
                try
                {
                    if (System.IO.Path.GetExtension(Kandidat).Equals(".pdf", StringComparison.OrdinalIgnoreCase) && File.Exists(Kandidat))
                    {
                        return true;
                    }
                }
                catch (Exception Chyba) { }
            }
            return false;
        }

        /// <summary>
        /// Otevře odkaz jen tehdy, pokud jde o webovou adresu (http/https). Jinak zobrazí upozornění a odkaz neotevře.
        /// </summary>
        /// <param name="Odkaz">otevíraná adresa</param>
        /// <returns>true = adresa byla otevřena</returns>
        public static bool OtevriOdkaz(string Odkaz)
        {
            // The check runs without PovolitLokalniPdf, so a local PDF path is refused here and
            // the user sees the warning with the rejected text. A null link shows as empty.
            if (!JeBezpecnyOdkaz(Odkaz))
            {
                MessageBox.Show("Odkaz se z bezpečnostních důvodů neotevře, protože to není webová adresa (http/https):" + Environment.NewLine + (Odkaz ?? ""),
                    "Odkaz nelze otevřít", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The trimmed string, the same one that passed the check, is what gets started.
            Process.Start(Odkaz.Trim());
            return true;
        }

        /// <summary>
        /// Porovná verzi nalezenou na serveru s verzí běžící aplikace. Verze se zadávají ve tvaru např. 3.0.16.
        /// Nezadané nebo neplatné verze se považují za nenovější.
        /// </summary>
        /// <param name="NaServeru">verze vracená z aktualizačního skriptu</param>
        /// <param name="Bezici">verze běžící aplikace</param>
        /// <returns>true, pokud je na serveru novější verze</returns>
        public static bool JeNovejsiVerze(string NaServeru, string Bezici)
        {
            // Blank input on either side means no update is reported.
            if (string.IsNullOrWhiteSpace(NaServeru) || string.IsNullOrWhiteSpace(Bezici)) { return false; }
            // Version.TryParse needs at least a major and a minor part, so "3" or "3.x" fails and
            // the result is false.
            if (!System.Version.TryParse(NaServeru.Trim(), out System.Version NoveVerze) || !System.Version.TryParse(Bezici.Trim(), out System.Version StareVerze))
            {
                return false;
            }
            // u verze ve tvaru 3.0.16 je v System.Version nezadaná část -1, proto se nezadané části berou jako 0
            NoveVerze = new System.Version(NoveVerze.Major, NoveVerze.Minor, Math.Max(NoveVerze.Build, 0), Math.Max(NoveVerze.Revision, 0));
            StareVerze = new System.Version(StareVerze.Major, StareVerze.Minor, Math.Max(StareVerze.Build, 0), Math.Max(StareVerze.Revision, 0));
            return NoveVerze > StareVerze;
        }

        /// <summary>
        /// Z adresy vrácené aktualizačním skriptem pro stažení aktualizace zkontroluje, zda odkazuje na vlastní doménu aplikace a
        /// na stažení aktualizace po HTTPS (ochrana proti podvržení aktualizace). Jakýkoliv problém (nevyplněná adresa, jiné schéma,
        /// neplatná adresa nebo jiná doména) se vrací jako false.
        /// </summary>
        /// <param name="Odkaz">adresa vrácená aktualizačním skriptem</param>
        public static bool JeOdkazNaAktualizaci(string Odkaz)
        {
            // Returns true only for an absolute https URI whose host equals DOMENA_AKTUALIZACI as
            // a whole, ignoring case. An http link, another host or a subdomain all give false,
            // and the path is not checked.
            return !string.IsNullOrWhiteSpace(Odkaz)
                && Uri.TryCreate(Odkaz.Trim(), UriKind.Absolute, out Uri? Adresa)
                && Adresa.Scheme == Uri.UriSchemeHttps && Adresa.Host.Equals(DOMENA_AKTUALIZACI, StringComparison.OrdinalIgnoreCase);
        }



    }
}
