/*
 * Holds SMTP connection settings and the after-order mail defaults (sender, copy, subject, body),
 * plus a list of templates that can override those defaults for a recipient country and shipment
 * status. ReplaceMailSettingBasedOnCountry and GetReportIdBasedOnCountry use the same rule: the
 * first template whose country list contains the country, ignoring case, and whose ShipmentId
 * equals the status. ReplaceMailSettingBasedOnCountry writes into this instance's properties, so a
 * later call for another country keeps any fields its template leaves empty.
 * GetMailWithImgMimeMessage is static and rewrites a MimeKit message so that base64 data URI
 * images in the HTML become inline resources. IsEmailDataValid checks the settings and reports one
 * error text through its ref parameter.
 */
using MailKit;
using MimeKit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace TalneZo
{
    /// <summary>
    /// One override entry: empty or null From, CC, Subject and Body keep the default values, and a
    /// template applies only when both CountryList and ShipmentId match.
    /// </summary>
    public class EmailTemplate
    {
        public List<string> CountryList { get; set; }
        public string From { get; set; }
        public string CC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Kept as text and read with int.TryParse, so text that is not a number gives report id 0.
        /// </summary>
        public string PohodaInvoiceTeplateId { get; set; }
        /// <summary>
        /// Compared for equality with the ShipmentStatusId argument of both lookup methods.
        /// </summary>
        public int ShipmentId { get; set; }
    }

    public class Email
    {
        /// <summary>
        /// Maps a code to an order mailbox; the comparer ignores case under invariant culture, so
        /// looking up "aa" finds the "AA" entry.
        /// </summary>
        public static Dictionary<string, string> BrimelinMailBasedOnCinnost = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase){
                { "AA", "orders.aa@customer.example" },
                { "AD", "orders.ad@customer.example" },
                { "AK", "orders.ak@customer.example" },
                { "AM", "orders.am@customer.example" },
                { "EE", "orders.ee@customer.example" },
                { "HM", "orders.hm@customer.example" },
                { "JD", "orders.jd@customer.example" },
                { "MH", "orders.mh@customer.example" },
                { "MZ", "orders.mz@customer.example" },
                { "GH", "orders.gh@customer.example" },
                { "BBTEST", "test@vendor.example" },
            };

        public string SmtpServer { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public string SmtpPasswordEncrypted { get; set; }
        public bool SmtpAuthNeeded { get; set; }
        public int SmtpPort { get; set; }
        /// <summary>
        /// When either OAuth flag is true, IsEmailDataValid does not require SmtpServer or
        /// SmtpPort.
        /// </summary>
        public bool SmtpGoogleOAuth { get; set; }
        public bool SmtpMS365OAuth { get; set; }

        public string MailAfterOrderEmailFrom { get; set; }
        
        /// <summary>
        /// Kopie e-mailu
        /// </summary>
        public string MailAfterOrderEmailCC { get; set; }
        public string MailAfterOrderEmailSubject { get; set; }
        public string MailAfterOrderEmailBody { get; set; }

        /// <summary>
        /// Checked only for address syntax, and only while MailAfterOrderSendMail is true.
        /// </summary>
        public string MailAfterOrderEmailTestAddress { get; set; }

        public string MailAfterOrderEmailCustomHeaders { get; set; }

        /// <summary>
        /// When true, IsEmailDataValid requires a sender and checks the syntax of the sender, copy
        /// and test addresses.
        /// </summary>
        public bool MailAfterOrderSendMail { get; set; }

        /// <summary>
        /// Searched in list order with FirstOrDefault, so when two templates match the same country
        /// and status, the earlier one wins.
        /// </summary>
        public List<EmailTemplate> ListOfEmailTemplates { get; set; }

        public Email()
        {
            ListOfEmailTemplates = new List<EmailTemplate>();
        }

        /// <summary>
        /// Example: a template with CountryList ["CZ"], ShipmentId 3, Subject "S" and an empty
        /// Body, called with "cz" and 3, sets the subject to "S" and leaves the body as it was.
        /// </summary>
        public void ReplaceMailSettingBasedOnCountry(string Country, int ShipmentStatusId)
        {
            // An empty list or an empty country leaves every setting as it is.
            if (ListOfEmailTemplates is object && ListOfEmailTemplates.Count() > 0 && !string.IsNullOrEmpty(Country))
            {
                // Null entries and templates with a null or empty country list are skipped rather
                // than throwing.
                var item = ListOfEmailTemplates.FirstOrDefault(x => x is object && x.CountryList is object && x.CountryList.Count() > 0 && x.CountryList.Contains(Country, StringComparer.OrdinalIgnoreCase) && ShipmentStatusId == x.ShipmentId);
                if (item is object)
                {
                    // změním hodnoty z výchozí šablony
                    if (!string.IsNullOrEmpty(item.From))
                    {
                        MailAfterOrderEmailFrom = item.From;
                    }
                    if (!string.IsNullOrEmpty(item.CC))
                    {
                        MailAfterOrderEmailCC = item.CC;
                    }
                    if (!string.IsNullOrEmpty(item.Subject))
                    {
                        MailAfterOrderEmailSubject = item.Subject;
                    }
                    if (!string.IsNullOrEmpty(item.Body))
                    {
                        MailAfterOrderEmailBody = item.Body;
                    }
                }
            }
        }


        /// <summary>
        /// Pokud existuje v našem nastavení šablona podle země příjemce, tak použít specifické ID dokladu pro jejich generování v aktivní databázi.
        /// </summary>
        /// <param name="Country">Lowercase Country dest. code</param>
        /// <returns></returns>
        public int GetReportIdBasedOnCountry(Db.DbType db, string Country, int ShipmentStatusId)
        {
            // 0 is returned whenever no template-specific id applies.
            int Id = 0;
            // Only the Invoices database type can yield an id; Individual is excluded here, and
            // any other type falls through to 0.
            if (ListOfEmailTemplates is object && ListOfEmailTemplates.Count() > 0 && !string.IsNullOrEmpty(Country) && db != Db.DbType.Individual)
            {
                if (db == Db.DbType.Invoices)
                {
                    var item = ListOfEmailTemplates.FirstOrDefault(x => x is object && x.CountryList is object && x.CountryList.Count() > 0 && x.CountryList.Contains(Country, StringComparer.OrdinalIgnoreCase) && ShipmentStatusId == x.ShipmentId);
                    if (item is object && !string.IsNullOrEmpty(item.PohodaInvoiceTeplateId))
                    {
                        // On a parse failure TryParse sets Id to 0, so "12" gives 12 and "abc"
                        // gives 0, the same as having no template.
                        int.TryParse(item.PohodaInvoiceTeplateId, out Id);
                    }
                }
            }
            return Id;
        }

        /// <summary>
        /// Nahradí obrázky vložené v HTML těle jako data URI za inline přílohy
        /// </summary>
        /// <param name="msg"></param>
        public static void GetMailWithImgMimeMessage(MimeMessage msg)
        {
            // nahradit standard body (TEXT i HTML typ) v emailu za upravený v případě, že je zapnutý obrázek
            if (!string.IsNullOrEmpty(msg.HtmlBody))
            {
                // Any failure in this block is swallowed. Because msg.Body is assigned only as the
                // last step, an error before it leaves the message unchanged.
                try
                {
                    List<MimePart> ListOfInlineAttachments = new List<MimePart>();
                    // Numbers the generated filenames in document order, starting at 1 because of
                    // the pre-increment below.
                    var increment = 0;
                    // HTML agility objekt
                    var htmlDoc = new HtmlAgilityPack.HtmlDocument();
                    htmlDoc.LoadHtml(msg.HtmlBody);
                    // Only img elements whose src begins exactly with "data:image" are converted;
                    // images linked by URL are left alone.
                    htmlDoc.DocumentNode?.Descendants("img")?.Where(z => { string srcValue = z?.GetAttributeValue("src", null) ?? ""; return !string.IsNullOrEmpty(srcValue) && srcValue.StartsWith("data:image"); })?.ToList()?.ForEach(x =>
                    {
                        if (x is object)
                        {
                            try
                            {
                                // For "data:image/png;base64,<payload>", type is "image/png" and
                                // data is the payload; the lazy type group stops at the first
                                // ";base64,".
                                Match m = Regex.Match(x.GetAttributeValue("src", null), "data:(?<type>.+?);base64,(?<data>.+)");
                                if (m.Success && !string.IsNullOrEmpty(m.Groups["data"].Value) && !string.IsNullOrEmpty(m.Groups["type"].Value))
                                {
                                    string hexValue = m.Groups["data"].Value;
                                    string type = m.Groups["type"].Value;
                                    // Invalid base64 throws here; the inner catch then skips only
                                    // this image and the loop moves on to the next one.
                                    byte[] binaryData = Convert.FromBase64String(hexValue);

                                    // ziskat priponu
                                    string ext = "jpeg";
                                    // "image/png" gives extension "png" and filename
                                    // "obrazek1.png"; a type without exactly one slash keeps
                                    // "jpeg".
                                    string[] x1 = type.Split('/');
                                    if (x1 is object && x1.Count() == 2 && !string.IsNullOrEmpty(x1[1]))
                                    {
                                        ext = x1[1];
                                    }

                                    string filename = "obrazek" + (++increment) + "." + ext;

                                    // vytvorit objekt
                                    MimePart attachment = new MimePart(type)
                                    {
                                        Content = new MimeContent(new MemoryStream(binaryData)),
                                        ContentDisposition = new ContentDisposition("inline") { FileName = filename },
                                        ContentTransferEncoding = ContentEncoding.Base64,
                                        ContentId = MimeKit.Utils.MimeUtils.GenerateMessageId(),
                                        FileName = filename,
                                        IsAttachment = false
                                    };

                                    // přidat ho
                                    ListOfInlineAttachments.Add(attachment);

                                    // upravít HTML
                                    x.SetAttributeValue("src", "cid:" + attachment.ContentId);
                                }
                            }
                            // pokud dojde k chybě tak nic nedělat
                            catch (Exception) { }
                        }
                    });


                    // pokud je počet takových objektú > 0 tak úprava msg objektu
                    if (ListOfInlineAttachments is object && ListOfInlineAttachments.Count() > 0)
                    {
                        // Taken before the body is rebuilt, because assigning msg.Body below
                        // replaces the parts these attachments come from.
                        var attachments = msg.Attachments?.ToList();

                        // přepsat body pro koncové odesílání emailu
                        var bodyBuild = new BodyBuilder
                        {
                            HtmlBody = htmlDoc.DocumentNode.OuterHtml,
                            TextBody = HtmlToText.ConvertHtml(htmlDoc.DocumentNode.OuterHtml)
                        };
                        // mozek inline objekty
                        foreach (var attachment in ListOfInlineAttachments)
                        {
                            // Linked resources are placed in a multipart/related part together
                            // with the HTML, which lets the cid references resolve.
                            bodyBuild.LinkedResources.Add(attachment);
                        }
                        // mozek pripojene objekty z db 
                        foreach (var attachment in attachments)
                        {
                            bodyBuild.Attachments.Add(attachment);
                        }

                        // Runs only when at least one image was converted; otherwise the message
                        // body is never reassigned.
                        msg.Body = bodyBuild.ToMessageBody();
                    }
                }
                // pokud dojde k chybě tak nic nedělat
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Validace povinných polí
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool IsEmailDataValid(ref string errMsg)
        {
            bool result = true;
            // min server a port
            if (!SmtpGoogleOAuth && !SmtpMS365OAuth && string.IsNullOrEmpty(SmtpServer))
            {
                errMsg = "Není zadaná adresa SMTP serveru.";
                result = false;
            }
            else if (!SmtpGoogleOAuth && !SmtpMS365OAuth && this.SmtpPort <= 0)
            {
                errMsg = "Není zadaný SMTP port.";
                result = false;
            }
            // autentizace
            else if (this.SmtpAuthNeeded && string.IsNullOrEmpty(this.SmtpUsername))
            {
                errMsg = "Není zadané přihlašovací jméno pro SMTP autentizaci.";
                result = false;
            }
            else if (this.SmtpAuthNeeded && string.IsNullOrEmpty(this.SmtpPassword))
            {
                errMsg = "Není zadané přihlašovací heslo pro SMTP autentizaci.";
                result = false;
            }
            // odesilatel a příjemce
            else if (this.MailAfterOrderSendMail && string.IsNullOrEmpty(this.MailAfterOrderEmailFrom))
            {
                errMsg = "Není zadaný odesílatel e-mailu.";
                result = false;
            }

            // validace e-mailu
            if (result)
            {
                if (MailAfterOrderSendMail)
                {
                    if (!string.IsNullOrEmpty(this.MailAfterOrderEmailFrom))
                    {
                        try
                        {
                            // The MailAddress constructor throws on bad syntax; it is used here
                            // only as a check, and its exception message is appended to errMsg.
                            var test = new System.Net.Mail.MailAddress(this.MailAfterOrderEmailFrom);
                        }
                        catch (Exception ex1)
                        {
                            errMsg = "Není korektně zadaný odesílatel e-mailu. " + ex1.Message;
                            result = false;
                        }
                    }
                    if (!string.IsNullOrEmpty(this.MailAfterOrderEmailCC))
                    {
                        try
                        {
                            var test = new System.Net.Mail.MailAddress(this.MailAfterOrderEmailCC);
                        }
                        catch (Exception ex1)
                        {
                            errMsg = "Není korektně zadaný příjemce kopie e-mailu. " + ex1.Message;
                            result = false;
                        }
                    }
                    // test mail
                    if (!string.IsNullOrEmpty(this.MailAfterOrderEmailTestAddress))
                    {
                        try
                        {
                            var test = new System.Net.Mail.MailAddress(this.MailAfterOrderEmailTestAddress);
                        }
                        catch (Exception ex1)
                        {
                            errMsg = "Není korektně zadaný příjemce testovacího e-mailu. " + ex1.Message;
                            result = false;
                        }
                    }
                }
            }
            return result;
        }
    }
}
