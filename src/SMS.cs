/*
 * Holds the SMS gateway settings and sends one transactional text message over HTTP. SendSms
 * lazily creates two RestSharp clients, one for sending form-encoded messages and one for JSON
 * link shortening. It fills placeholders in SmsText from a shipment record, optionally shortens
 * the tracking link, posts the message and turns the gateway reply into a Czech error string. An
 * empty return means success. The clients are shared instance state that lives until
 * DisposeSMSRestClient; after that, the next send creates them again.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Web;

namespace TalneZo
{
    public class SMS
    {
        /// <summary>
        /// Defaults give an empty message, the "gSystem" sender type (which sends no
        /// sender_id_value), no automatic SMS after an order and non-Unicode text.
        /// </summary>
        public SMS()
        {
            SmsText = "";
            SenderIdentificationType = "gSystem";
            SMSAfterOrder = false;
            SmsUnicode = false;
        }

        // Adresu brány lze nahradit proměnnou prostředí SMS_URL_PROMENNA (např. místní zástupnou bránou).
        public const string SMS_URL_PROMENNA = "TALNEZO_SMS_URL";
        /// <summary>
        /// The environment variable is read again on every access, but each client keeps the URL it
        /// was built with. A changed variable takes effect only after DisposeSMSRestClient, when
        /// the clients are rebuilt.
        /// </summary>
        public static string SmsServer => AdresaBrany() + "/api/1.0/simple/transactional";
        public static string SmsServerShort => AdresaBrany() + "/api/1.0/shortener/shorten";

        private static string AdresaBrany()
        {
            string url = Environment.GetEnvironmentVariable(SMS_URL_PROMENNA);
            return string.IsNullOrWhiteSpace(url) ? "https://portal.bulkgate.com" : url.Trim().TrimEnd('/');
        }

        public string ApplicationId { get; set; }
        public string ApplicationToken { get; set; }
        public string ApplicationTokenEncrypted { get; set; }
        public string SenderOwnNumberIdentification { get; set; }
        public string SenderTextIdentification { get; set; }
        /// <summary>
        /// SendSms acts on "gText" and "gOwn" to add a sender_id_value. Any other value, including
        /// the default "gSystem", is passed through as sender_id alone.
        /// </summary>
        public string SenderIdentificationType { get; set; }        
        
        public bool SMSAfterOrder { get; set; }
        public string SmsText { get; set; }

        public string SmsTestNumber { get; set; }

        /// <summary>
        /// Sent to the gateway as the lowercase text "true" or "false".
        /// </summary>
        public bool SmsUnicode { get; set; }
        
        /// <summary>
        /// Both clients are created by InitializeSMSRestClient, used by SendSms, and released and
        /// reset to null by DisposeSMSRestClient.
        /// </summary>
        private RestSharp.RestClient _SMSRestSharpClient = null;
        private RestSharp.RestClient _SMSShortRestSharpClient = null;

        /// <summary>
        /// Can be called repeatedly, because each client is created only if it is still null.
        /// SendSms calls this before every send.
        /// </summary>
        public void InitializeSMSRestClient()
        {
            if (_SMSRestSharpClient == null)
            {
                // The client-level timeout of 1800000 ms is 30 minutes. SendSms overrides it per
                // request with 5 s for sending and 3 s for shortening.
                RestClientOptions options = new(SmsServer) { 
                    Timeout = TimeSpan.FromMilliseconds(1800000)
                };
                _SMSRestSharpClient = new RestSharp.RestClient(options);
                _SMSRestSharpClient
                    .AddDefaultHeader("Content-Type", "application/x-www-form-urlencoded")
                    .AddDefaultHeader("Accept", "application/json")
                    .AddDefaultHeader("Accept-Charset", "utf-8");
            }
            if (_SMSShortRestSharpClient == null)
            {
                RestClientOptions options = new(SmsServerShort)
                {
                    Timeout = TimeSpan.FromMilliseconds(1800000)
                };
                _SMSShortRestSharpClient = new RestSharp.RestClient(options);
                _SMSShortRestSharpClient
                    .AddDefaultHeader("Content-Type", "application/json")
                    .AddDefaultHeader("Accept", "application/json")
                    .AddDefaultHeader("Accept-Charset", "utf-8");
            }
        }
        /// <summary>
        /// Setting the fields back to null lets a later InitializeSMSRestClient build fresh
        /// clients, for example with a new gateway URL.
        /// </summary>
        public void DisposeSMSRestClient()
        {
            if (_SMSRestSharpClient != null)
            {
                _SMSRestSharpClient.Dispose();
                _SMSRestSharpClient = null;
            }
            if (_SMSShortRestSharpClient != null)
            {
                _SMSShortRestSharpClient.Dispose();
                _SMSShortRestSharpClient = null;
            }
        }

        /// <summary>
        /// Reads a JSON reply such as {"error":"x","code":"10"}. Without an "error" key, with empty
        /// content, or when parsing fails (for example a nested JSON value or a literal null), it
        /// returns "", which callers treat as success.
        /// </summary>
        public string GetErrorMessage(string retContent)
        {
            string err = "";
            if (!string.IsNullOrEmpty(retContent))
            {
                try
                {
                    var parsedJson = JsonConvert.DeserializeObject<Dictionary<string, string>>(retContent);
                    if (parsedJson.ContainsKey("error"))
                    {
                        string desc = parsedJson["error"];
                        if (parsedJson.ContainsKey("code"))
                        {
                            // A code that does not parse leaves code at 0, which lands in the
                            // default branch.
                            int.TryParse(parsedJson["code"], out int code);
                            switch (code)
                            {
                                case 9:
                                    desc = "Špatné číslo příjemce nebo nedostupná síť - " + desc;
                                    break;
                                case 10:
                                    desc = "Nízký kreditní zůstatek - " + desc;
                                    break;
                                case 15:
                                    desc = "Neověřené telefonní číslo odesílatele, vaše číslo si musíte nejdříve ověřit na BulkGate.com - " + desc;
                                    break;
                                case 22:
                                    desc = "Diakritika není podporována - " + desc;
                                    break;
                                case 23:
                                    desc = "Duplicitní zpráva - " + desc;
                                    break;
                                case 400:
                                    desc = "Není vyplněno číslo odesílatele nebo textová identifikace odesílatele - " + desc;
                                    break;
                                case 401:
                                    desc = "Neplatné přihlášení k SMS bráně. Patrně jste zadali chybnou hodnotu Application ID nebo Application token - " + desc;
                                    break;
                                default:
                                    desc = "Jiná chyba - text SMS nebo číslo není vyplněno - " + parsedJson["error"];
                                    break;
                            }
                            // For example, error "x" with code "10" gives "Chyba: Nízký kreditní
                            // zůstatek - x, kód: 10".
                            err = "Chyba: " + desc + ", kód: " + parsedJson["code"];
                        } else
                        {
                            err = "Chyba: " + desc;
                        }
                    }
                } catch(Exception)
                {
                    // chyba pri parsovani - nevadi, vrati se prazdny string
                }
            }
            return err;
        }

        /// <summary>
        /// Checks the Id first, so at most one message is reported. errMsg is left untouched when
        /// both values are present.
        /// </summary>
        public bool IsSmsDataValid(ref string errMsg)
        {
            bool valid = true;
            if (string.IsNullOrEmpty(ApplicationId))
            {
                errMsg = "Není zadaný údaj Application Id.";
                valid = false;
            }
            else if (string.IsNullOrEmpty(ApplicationToken))
            {
                errMsg = "Není zadaný údaj Application Token.";
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Returns "" on success, otherwise a Czech message. Every exception is caught and returned
        /// as text, so callers must check the string rather than catch errors.
        /// </summary>
        public async Task<string> SendSms(string to, Record record = null, string BBAPiUser = null)
        {
            string retErr = "";
            try
            {
                InitializeSMSRestClient(); // GetActualSmsSettings() builds a new object without clients
                var request = new RestRequest();
                request.Method = Method.Post;
                // The true argument asks RestSharp to URL-encode each value in the form body.
                request.AddParameter("application_id", ApplicationId, true);
                request.AddParameter("application_token", ApplicationToken, true);
                request.AddParameter("application_product", "welbedor", true);
                request.AddParameter("number", this.ConvertPhoneNumberForSms(to), true);
                string textToParse = SmsText;
                // Placeholders are filled only when a record is given and the chosen record has
                // packages; otherwise SmsText is sent with its placeholders unchanged. %zakazka%,
                // %doklad% and %objednavka% always come from the passed record, even when it
                // belongs to an aggregated shipment.
                if (record != null)
                {
                    // pokud je zasilka soucasti spojene, tak se pouziji informace o celkove spojene zasilce
                    Record recToGetDataFrom;
                    if (record.JeSoucastiSpojeneZasilky())
                    {
                        recToGetDataFrom = record.RecordAggregated;
                    } else
                    {
                        recToGetDataFrom = record;
                    }
                    textToParse = textToParse.Replace("%dopravce%", Balikobot.JmenoDopravce(recToGetDataFrom.ShipperCode));
                    if (recToGetDataFrom.HasPackages())
                    {
                        string carIds = recToGetDataFrom.GetCarrierIds();
                        textToParse = textToParse.Replace("%cislo%", carIds);
                        string dobirka = recToGetDataFrom.CodPrice.ToString() + " " + Functions.ConvertCurrency(recToGetDataFrom.Currency);
                        textToParse = textToParse.Replace("%dobirka%", dobirka);
                        textToParse = textToParse.Replace("%zakazka%", record.Contract);
                        textToParse = textToParse.Replace("%varsymbol%", recToGetDataFrom.VarSymb);
                        textToParse = textToParse.Replace("%doklad%", record.PohodaNumber);
                        textToParse = textToParse.Replace("%objednavka%", record.NumberOrder);
                        // In this branch the whole template, including values already substituted,
                        // is replaced by a fixed pickup text, and %url% is not used.
                        if (Functions.IsTalmero(BBAPiUser) && recToGetDataFrom.ShipperCode == "osobni_odber")
                        {
                            textToParse = "Objednavka " + record.NumberOrder + " je pripravena k osobnimu odberu. Jak se k nam dostat: https://talmero.cz/kontaktni-stranka\r\nOteviraci doba Po–Pa 9–16 hod.\r\nvas talmero";
                        }
                        else
                        {
                            string carUrls = recToGetDataFrom.GetCarrierUrls(false);
                            // krátký odkaz dělat jen pro talmero
                            if (!string.IsNullOrEmpty(carUrls) && Functions.IsTalmero(BBAPiUser))
                            {
                                string shortUrl = "";
                                try
                                {
                                    // When there are several comma-separated tracking links, only
                                    // the first one is shortened and inserted. For example, "a,b"
                                    // becomes "a", or its short form.
                                    string[] urls = carUrls.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    if (urls.Length > 0)
                                    {
                                        carUrls = urls[0];
                                    }
                                    // request na vytvoreni krátkého odkazu
                                    var request2 = new RestRequest();
                                    request2.Method = Method.Post;
                                    // Any failure, timeout, non-200 reply or missing
                                    // data.short_url leaves shortUrl empty, so the original first
                                    // link is inserted instead.
                                    request2.Timeout = TimeSpan.FromMilliseconds(3000);
                                    request2.RequestFormat = DataFormat.Json;
                                    var dict = new Dictionary<string, string>
                                    {
                                        ["application_id"] = this.ApplicationId,
                                        ["application_token"] = this.ApplicationToken,
                                        ["target_url"] = carUrls
                                    };
                                    request2.AddBody(JsonConvert.SerializeObject(dict), "application/json");
                                    var response2 = await _SMSShortRestSharpClient.ExecuteAsync(request2);
                                    if (response2.StatusCode == HttpStatusCode.OK)
                                    {
                                        JObject o = JObject.Parse(response2.Content);
                                        if (o["data"] != null && (o["data"])["short_url"] != null)
                                        {
                                            shortUrl = (o["data"])["short_url"].ToString();
                                        }
                                    }
                                } catch (Exception)
                                {
                                    // chyba pri parsovani nebo odeslani - vlozi se puvodni URL, tak to nevadi
                                }
                                if (!string.IsNullOrEmpty(shortUrl))
                                {
                                    carUrls = shortUrl;
                                }
                            }
                            textToParse = textToParse.Replace("%url%", carUrls);
                        }
                        // Runs after the %url% step, so it applies in both branches, including the
                        // fixed pickup text.
                        if (textToParse.Contains("%sluzba%"))
                        {
                            textToParse = textToParse.Replace("%sluzba%", recToGetDataFrom.ShipperServiceName);
                        }
                    }
                }
                request.AddParameter("text", textToParse, true);
                // For example, true is sent as "true", matching the form value the gateway
                // expects.
                request.AddParameter("unicode", SmsUnicode.ToString().ToLowerInvariant(), true);
                request.AddParameter("sender_id", SenderIdentificationType, true);
                // sender_id_value is added only for "gText", using the text identification, and
                // for "gOwn", using the own number normalised as for recipients.
                switch (SenderIdentificationType)
                {
                    case "gText":
                        request.AddParameter("sender_id_value", SenderTextIdentification, true);
                        break;
                    case "gOwn":
                        request.AddParameter("sender_id_value", this.ConvertPhoneNumberForSms(SenderOwnNumberIdentification), true);
                        break;
                }
                // Each send waits 100 ms and then allows the request 5 s.
                request.Timeout = TimeSpan.FromMilliseconds(5000);
                await Task.Delay(100);
                var response = await _SMSRestSharpClient.ExecuteAsync(request);
                // A 200 reply can still carry an "error" body, which is why it is parsed too. 401
                // falls back to a login message, and other statuses fall back to the HTTP status
                // description.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // chyba ctu ze zpravy
                    retErr = GetErrorMessage(response.Content);
                } else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    retErr = GetErrorMessage(response.Content);
                    if (string.IsNullOrEmpty(retErr))
                    {
                        retErr = "Neplatné přihlášení k SMS bráně. Patrně jste zadali chybnou hodnotu Application ID nebo Application token. ";
                    }
                } else if (!string.IsNullOrEmpty(response.Content))
                {
                    retErr = GetErrorMessage(response.Content);
                    if (string.IsNullOrEmpty(retErr))
                    {
                        retErr = "Chyba: " + response.StatusDescription;
                    }
                }
                else
                {
                    retErr += "Chyba: " + response.StatusDescription;
                }
                // The common prefix is added only when there is an error, so success stays an
                // empty string.
                if (!string.IsNullOrEmpty(retErr))
                {
                    retErr = "Chyba při odeslání SMS. " + retErr;
                }
            }
            catch (Exception e)
            {
                retErr = "Chyba při odeslání SMS: " + e.Message;
            }
            return retErr;
        }

        /// <summary>
        /// Strips leading '+' and '0' characters and then all spaces, and adds 420 to 9-digit
        /// results. For example, "777 123 456" becomes "420777123456", and "+420 777 123 456"
        /// becomes "420777123456" unchanged in length. Null or empty input gives "".
        /// </summary>
        public string ConvertPhoneNumberForSms(string number)
        {
            string num = "";
            if (!string.IsNullOrEmpty(number))
            {
                num = number.TrimStart('0', '+').Trim(); // + se neodesila
                num = num.Replace(" ", string.Empty);
                if (num.Length == 9)
                {
                    num = "420" + num; // predvolba by se mela odsilat
                }
            }
            return num;
        }

    }
}
