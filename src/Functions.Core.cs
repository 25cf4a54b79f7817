/*
 * Shared static helpers for a desktop shipping application. They cover WinForms control and
 * grid-cell setters, directory creation with read and write probes, and exceptions that carry an
 * error code in their Data dictionary. They also parse carrier API error text into readable lines,
 * normalize phone numbers and postal codes, wrap string and byte encryption, build codelist cache
 * keys, load and save the carrier codelist as JSON, and archive data files. Error codes travel
 * inside exceptions: CreateException stores the code as the only Data key, and GetExceptionCode,
 * GetExceptionText and ShowExceptionMessage read it back. The codelist reader is a set of nested
 * methods that advance one JsonTextReader in step and share one string pool, so each must leave
 * the reader on the closing token of what it consumed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace TalneZo
{
    public static partial class Functions
    {
        /// <summary>
        /// Suffix added to a codelist key when the V2 endpoint is used; KlicCiselniku adds it and
        /// ApiZKliceCiselniku strips it, so both must keep using this same constant.
        /// </summary>
        public const string CISELNIK_KLIC_V2_PRIPONA = "|v2";
        public const string DOMENA_AKTUALIZACI = "aktualizace.example";
        public const int CEKAT_NA_EXTERNI_PROGRAM_SEKUND = 120;

        public const long LITEDB_ZAMEK_ZAPISU_POZICE = 0x1000; // 4096
        public const long LITEDB_ZAMEK_ZAPISU_DELKA = 0xBB8;   // 3000
        public const long MAX_VELIKOST_SOUBORU_CHYB = 1048576; // 1 MB

        /// <summary>
        /// Copies Dict[KeyName] into Text only for text box, masked text box and numeric up-down
        /// controls; any other control type or a missing key leaves the control unchanged. Dict
        /// must not be null when the control type matches, since TryGetValue is called on it.
        /// </summary>
        public static void SetTextboxValue(Control Txt, Dictionary<string, string> Dict, string KeyName)
        {
            if (Txt is TextBox || Txt is MaskedTextBox || Txt is NumericUpDown)
            {
                if (Dict.TryGetValue(KeyName, out string text))
                {
                    Txt.Text = text;
                }
            }
        }

        /// <summary>
        /// Creates dirPath/dirName (a no-op if it already exists) and returns the full path, or an
        /// empty string when creation or one of the requested probes fails. With exitApp set, a
        /// failure shows an error box and ends the process with exit code 1, so the caller never
        /// receives the empty result.
        /// </summary>
        public static string CreateDirectory(string dirPath, string dirName, bool testWritable, bool testReadable, bool exitApp)
        {
            string dirCreated = "";
            string dir = Path.Combine(dirPath, dirName);
            try
            {
                Directory.CreateDirectory(dir);
                dirCreated = dir;

                // Each probe can only clear the result, so a directory that fails the write test
                // stays rejected even if the read test passes.
                if (testWritable)
                {
                    if (IsDirectoryWritable(dir) == false)
                    {
                        dirCreated = "";
                    }
                }

                if (testReadable)
                {
                    if (IsDirectoryReadable(dir) == false)
                    {
                        dirCreated = "";
                    }
                }

            }
            catch (Exception)
            {
                // Exceptions from CreateDirectory or the probes become the empty result;
                // Path.Combine runs before the try, so an invalid path there still throws to the
                // caller.
                dirCreated = "";
            }

            if (dirCreated == "" & exitApp == true)
            {
                // dir, not dirCreated, goes into the message because dirCreated has already been
                // cleared at this point.
                MessageBox.Show("Adresář " + dir + " nebylo možné založit nebo nemá oprávnění pro čtení nebo pro zápis. Aplikace bude nyní ukončena.", "Chyba při vytváření adresáře", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
            return dirCreated;

        }

        /// <summary>
        /// Tests writability by actually creating a randomly named file in the directory; a null or
        /// empty path, a missing directory or any exception while creating gives false.
        /// </summary>
        private static bool IsDirectoryWritable(string dirPath)
        {
            bool writable = false;
            if (dirPath != null && dirPath != "")
            {
                DirectoryInfo d = new DirectoryInfo(dirPath);
                if (d.Exists)
                {
                    try
                    {
                        // DeleteOnClose removes the probe file when the empty using block disposes
                        // the stream, so a successful test leaves nothing behind.
                        using (FileStream fs = System.IO.File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                        {
                        }
                        writable = true;
                    }
                    catch (Exception)
                    {
                        writable = false;
                    }
                }
                else
                {
                    writable = false;
                }
            }
            else
            {
                writable = false;
            }
            return writable;
        }

        /// <summary>
        /// Treats a directory as readable if its access-control list can be read. An
        /// UnauthorizedAccessException counts as readable only when its message mentions read-only,
        /// and every other exception, including PlatformNotSupportedException, is taken as
        /// readable. False therefore comes only from a null, empty or missing path or that access
        /// denial.
        /// </summary>
        public static bool IsDirectoryReadable(string dirPath)
        {
            bool readable = false;

            if (dirPath != null && dirPath != "")
            {
                DirectoryInfo d = new DirectoryInfo(dirPath);

                if (d.Exists)
                {
                    try
                    {
                        d.GetAccessControl();
                        readable = true;
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        // A case-sensitive substring test on the exception message, so the outcome
                        // depends on the exact wording of that message.
                        if (ex.Message.Contains("read-only"))
                        {
                            readable = true;
                        }
                        else
                        {
                            readable = false;
                        }
                    }
                    catch (PlatformNotSupportedException)
                    {
                        readable = true;
                    }
                    catch (Exception)
                    {
                        readable = true;
                    }
                }
                else
                {
                    readable = false;
                }
            }
            else
            {
                readable = false;
            }
            return readable;
        }

        /// <summary>
        /// Builds an exception whose message is "text - code". When a code is given, it also stores
        /// the code as the only Data key with text as its value, which GetExceptionCode and
        /// GetExceptionText rely on. Example: text "Not found" and code "E12" give the message "Not
        /// found - E12" and Data {E12: "Not found"}; an empty code gives just "Not found" and empty
        /// Data.
        /// </summary>
        public static Exception CreateException(string text, string code)
        {
            Exception ex;

            if (!String.IsNullOrEmpty(code))
            {
                ex = new Exception(String.Format("{0} - {1}", text, code));
                ex.Data.Add(code, text);
            }
            else
            {
                ex = new Exception(text);
            }

            return ex;
        }

        /// <summary>
        /// Returns the single Data key as the code, or an empty string when Data is empty. Single()
        /// throws if Data holds more than one entry, and the cast throws for a non-string key, so
        /// callers should pass exceptions from CreateException or ones with empty Data.
        /// </summary>
        public static string GetExceptionCode(Exception ex)
        {
            string code = "";
            if (ex.Data.Count > 0)
            {
                code = ex.Data.Keys.Cast<string>().Single();
            }
            return code;
        }

        /// <summary>
        /// For coded exceptions this returns the stored text without the " - code" tail; other
        /// exceptions give their Message unchanged.
        /// </summary>
        public static string GetExceptionText(Exception ex)
        {
            string text = "";
            if (ex.Data.Count > 0)
            {
                string code = Functions.GetExceptionCode(ex);
                text = (string)ex.Data[code];
            }
            else
            {
                text = ex.Message;

            }
            return text;
        }

        /// <summary>
        /// Shows the bare text with " Kód: " and the code appended, rather than the combined
        /// message, so the code appears only once in the box.
        /// </summary>
        public static void ShowExceptionMessage(Exception ex)
        {
            string code = Functions.GetExceptionCode(ex);
            string text = Functions.GetExceptionText(ex);

            if (!String.IsNullOrEmpty(code))
            {
                text = text + " Kód: " + code;
            }

            MessageBox.Show(text, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Turns a carrier API error string into readable lines. The input is expected as free
        /// text, then " Errors:", then a JSON object; only the first marker splits it, and without
        /// a marker the whole input is returned unchanged. An object holding only an errors key is
        /// read entry by entry with package number 0. Any other shape is walked per top-level
        /// property, and its errors object, errors string or non-status fields are appended.
        /// </summary>
        public static string ParseBalikobotErrors(string errors)
        {
            string text = "";
            if (!String.IsNullOrEmpty(errors))
            {
                string[] separator = new[] { " Errors:" };
                string[] subs = errors.Split(separator, 2, StringSplitOptions.None);
                if (subs.Length == 2)  // pokud je alespoň 1 řádek s chybou
                {

                    // The cast expects the text after the marker to be a JSON object; invalid JSON
                    // or an array throws, and nothing here catches it.
                    JObject json = (JObject)JsonConvert.DeserializeObject(subs[1].Trim());

                    // In this branch every entry under errors must itself be an object, since each
                    // value is cast to JObject.
                    if (json.Count == 1 && json["errors"] != null)
                    {
                        foreach (KeyValuePair<string, JToken> error in (JObject)json["errors"])
                        {
                            text += ParseErrorsData((JObject)error.Value, 0);
                        }
                    }
                    else // u SPS má errors 2 subobjekty, jeden je "errors", druhý "consignment"
                    {

                        // i counts every top-level property, not only those carrying errors, so
                        // the package number shown is the property's position; ParseErrorsData
                        // prints it only when above 1.
                        int i = 0;
                        foreach (KeyValuePair<string, JToken> pair in json)
                        {
                            i++;
                            JToken pvalue = pair.Value;
                            if (pvalue is JObject && pvalue["errors"] != null)
                            {
                                JObject jo = pvalue["errors"] as JObject;
                                if (jo != null)
                                {
                                    foreach (KeyValuePair<string, JToken> error in jo)
                                    {
                                        if (error.Value is JObject)
                                        {
                                            text += ParseErrorsData((JObject)error.Value, i);
                                        }
                                        else
                                        {
                                            // Non-object entries are appended through the token's
                                            // ToString, without the line break that
                                            // ParseErrorsData adds.
                                            text += error.Value;
                                        }
                                    }
                                }
                                else // u Zásilkovny je errors string
                                      if (pvalue["errors"] is JValue)
                                {
                                    // Here errors is a scalar value and is appended as plain text.
                                    text += (string)pvalue["errors"];
                                }

                            }
                            else if (pvalue is JObject)  // u Zásilkovny je errors string a je to mimo pole errors        
                            {
                                // A property without an errors key is scanned directly, and every
                                // field except status is treated as an error.
                                foreach (KeyValuePair<string, JToken> obj in (JObject)pvalue)
                                {
                                    if (obj.Key != "status") // jen pokud není status, je to chyba
                                    {
                                        if (obj.Value is JObject)
                                        {
                                            text += ParseErrorsData((JObject)obj.Value, i);
                                        }
                                        else
                                        {
                                            text += obj.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    text = errors;
                }
            }
            return text;
        }

        /// <summary>
        /// Formats one error object as "message; pole: attribute; typ: type" followed by a line
        /// break. The object must contain message, attribute and type, or the lookups throw
        /// KeyNotFoundException. Every value is cast to string, so a nested object in any field
        /// also throws.
        /// </summary>
        private static string ParseErrorsData(JObject ErrorData, int PackageNr)
        {
            string text = "";
            Dictionary<string, string> dic = ErrorData.ToDictionary<KeyValuePair<string, JToken>, string, string>(pair => pair.Key, pair => (string)pair.Value);
            // Type 413 on the rec_zip or d12_service field gets an extra hint that the chosen
            // carrier service is not available for that postal code.
            if (dic["type"] == "413")
            {
                if (dic["attribute"].Equals("rec_zip", StringComparison.OrdinalIgnoreCase) || dic["attribute"].Equals("d12_service", StringComparison.OrdinalIgnoreCase))
                {
                    dic["message"] += " Zřejmě jste vybrali službu přepravce, která není pro dané PSČ dostupná.";
                }
            }

            text = dic["message"] + "; pole: " + dic["attribute"] + "; typ: " + dic["type"];
            // Package numbers 0 and 1 add no suffix; 2 adds " (2. balík)".
            if (PackageNr > 1)
            {
                text = text + " (" + PackageNr + ". balík)";
            }
            text += Environment.NewLine;
            return text;
        }

        /// <summary>
        /// Returns the first address SeparateMails yields, or an empty string for null or empty
        /// input or when no address comes back.
        /// </summary>
        public static string SelectFirstMail(string Mails)
        {
            string mail = "";
            if (!string.IsNullOrEmpty(Mails))
            {
                var rec_mail = SeparateMails(Mails);
                if (rec_mail != null && rec_mail.Count() > 0)
                {
                    mail = rec_mail[0];
                }
            }

            return mail;
        }

        /// <summary>
        /// Trims and removes every space. For two carrier codes only, it prefixes the default
        /// country's dialling code when the number has neither the +420 nor the +421 prefix.
        /// Example: "603 123 456" with default country CZ becomes "+420603123456", and with SK it
        /// becomes "+421603123456". Those two codes read the main form's settings, so Program.frm1
        /// must be set when they are passed.
        /// </summary>
        public static string FormatPhone(string Phone, string shipperCode)
        {
            string str = "";
            if (!string.IsNullOrEmpty(Phone))
            {
                str = Phone.Trim().Replace(" ", "");
                if (shipperCode == "qdl" || shipperCode == "onebyallegro")
                {
                    if ((!str.StartsWith("+420", StringComparison.OrdinalIgnoreCase)) && (!str.StartsWith("+421", StringComparison.OrdinalIgnoreCase)) && (Program.frm1.SetObj.OtherSettings.DefaultCountry == "CZ"))
                    {
                        str = "+420" + str;
                    }
                    // After the CZ branch has added +420, this test fails on the +420 check, so at
                    // most one prefix is ever added.
                    if ((!str.StartsWith("+421", StringComparison.OrdinalIgnoreCase)) && (!str.StartsWith("+420", StringComparison.OrdinalIgnoreCase)) && (Program.frm1.SetObj.OtherSettings.DefaultCountry == "SK"))
                    {
                        str = "+421" + str;
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Trims and removes spaces; null or empty input gives an empty string, so the result is
        /// never null.
        /// </summary>
        public static string formatZIP(string psc)
        {
            string str = "";
            if (!string.IsNullOrEmpty(psc))
            {
                return psc.Trim().Replace(" ", "");
            }
            return str;
        }

        /// <summary>
        /// True only for exactly five digits after trimming; a spaced form such as "110 00" fails,
        /// so run it through formatZIP first.
        /// </summary>
        public static bool IsZIP(string psc)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(psc) && (Regex.IsMatch(psc.Trim(), "^\\d{5}$")))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// For carrier code sp in any case, pads a four-character code with a leading zero, e.g.
        /// "1234" becomes "01234". Other lengths, codes already starting with 0, other carriers,
        /// and null or empty input are returned unchanged.
        /// </summary>
        public static string AddLeadingZeroToZIP(string psc, string shipper)
        {
            string str;
            if (!string.IsNullOrEmpty(psc))
            {
                str = psc;
            }
            else
            {
                return psc;
            }
            if (!(string.IsNullOrEmpty(shipper)))
            {
                if (shipper.Equals("sp", StringComparison.OrdinalIgnoreCase))
                {
                    if (str.Length == 4)
                    {
                        if (!str.StartsWith("0"))
                        {
                            str = "0" + str;
                        }
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Inverse of AddLeadingZeroToZIP for carrier code sp: a five-character code starting with
        /// 0 loses it, e.g. "01234" becomes "1234". All other input is returned unchanged.
        /// </summary>
        public static string RemoveLeadingZeroFromZIP(string psc, string shipper)
        {
            string str;
            if (!string.IsNullOrEmpty(psc))
            {
                str = psc;
            }
            else
            {
                return psc;
            }
            if (!(string.IsNullOrEmpty(shipper)))
            {
                if (shipper.Equals("sp", StringComparison.OrdinalIgnoreCase))
                {
                    if (str.Length == 5)
                    {
                        if (str.StartsWith("0"))
                        {
                            str = str.Substring(1); 
                        }
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Deep copy through a JSON round trip, so only what the serializer writes under this
        /// contract resolver is copied. Object identity is not kept, so an object referenced twice
        /// becomes two separate copies.
        /// </summary>
        public static T Clone<T>(T source)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings() { ContractResolver = IgnoreShouldSerializeContractResolver };
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source, settings));
        }

        public static List<Record> GetListOfOrdersFromListOfIds(List<string> listOfIds, Dictionary<string, Record> listOfOrders)
        {
            // A null id list yields an empty result; the HashSet also makes duplicate ids count
            // once and keeps each lookup constant time.
            HashSet<string> Ids = listOfIds == null ? new HashSet<string>() : new HashSet<string>(listOfIds);
            // Results follow the enumeration order of listOfOrders, not the order of listOfIds,
            // and ids without a matching record are ignored.
            return listOfOrders
            .Where(x => Ids.Contains(x.Key))
            .Select(x => x.Value)
            .ToList();
        }

        /// <summary>
        /// Encrypts through a SimplerAES instance; on any exception the original string is returned
        /// instead of an error.
        /// </summary>
        public static string EncryptString(string str)
        {
            try
            {
                SimplerAES encr = new SimplerAES();
                return (encr.Encrypt(str));
            }
            catch (Exception)
            {
                return str;
            }
        }

        /// <summary>
        /// Decrypts through a SimplerAES instance; on any exception, e.g. for text that was never
        /// encrypted, the input is returned as is.
        /// </summary>
        public static string DecryptString(string str)
        {
            try
            {
                SimplerAES encr = new SimplerAES();
                return (encr.Decrypt(str));
            }
            catch (Exception)
            {
                return str;
            }
        }

        // DPAPI wrapper pro binární data.
        // Vázáno na aktuální Windows uživatelský profil (CurrentUser scope).
        public static byte[] EncryptBytesDpapi(byte[] data)
        {
            try
            {
                // Null or empty data is returned without calling DPAPI, and a failed protect
                // returns the plain input.
                if (data == null || data.Length == 0) return data;
                return System.Security.Cryptography.ProtectedData.Protect(
                    data, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
            }
            catch (Exception)
            {
                return data;
            }
        }

        public static byte[] DecryptBytesDpapi(byte[] data)
        {
            try
            {
                // Unlike the encrypt side, a failed unprotect returns null. This happens, e.g.,
                // for data protected under another user profile or never protected, so callers
                // must check for null.
                if (data == null || data.Length == 0) return data;
                return System.Security.Cryptography.ProtectedData.Unprotect(
                    data, null, System.Security.Cryptography.DataProtectionScope.CurrentUser);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same pattern as EncryptString, but the helper is built with name; any failure returns
        /// the input.
        /// </summary>
        public static string EncryptStringMongo(string str, string name)
        {
            try
            {
                SimplerAESMongo encr = new SimplerAESMongo(name);
                return (encr.Encrypt(str));
            }
            catch (Exception)
            {
                return str;
            }
        }

        /// <summary>
        /// Same pattern as DecryptString with the helper built from name; any failure returns the
        /// input unchanged.
        /// </summary>
        public static string DecryptStringMongo(string str, string name)
        {
            try
            {
                SimplerAESMongo encr = new SimplerAESMongo(name);
                return (encr.Decrypt(str));
            }
            catch (Exception)
            {
                return str;
            }
        }

        // Doplní klíč číselníku příponou |v2, pokud jde o V2 endpoint.
        public static string KlicCiselniku(string BBApi, bool ApiV2)
        {
            // Example: key "abc" with ApiV2 gives "abc|v2"; a null or empty key is returned
            // unchanged even when ApiV2 is set.
            return ApiV2 && !string.IsNullOrEmpty(BBApi)
                ? BBApi + CISELNIK_KLIC_V2_PRIPONA
                : BBApi;
        }

        public static bool JeKlicCiselnikuV2(string KlicCiselniku)
        {
            // Null and empty keys give false, and a key counts as V2 only when it ends with the
            // suffix.
            return !string.IsNullOrEmpty(KlicCiselniku) && KlicCiselniku.EndsWith(CISELNIK_KLIC_V2_PRIPONA);
        }

        // Vrátí konfigurovaný endpoint z klíče číselníku (odřízne příponu v2, pokud tam je).
        public static string ApiZKliceCiselniku(string KlicCiselniku)
        {
            // Example: "abc|v2" returns "abc"; a key without the suffix comes back unchanged, so
            // this also works on V1 keys.
            return JeKlicCiselnikuV2(KlicCiselniku)
                ? KlicCiselniku.Substring(0, KlicCiselniku.Length - CISELNIK_KLIC_V2_PRIPONA.Length)
                : KlicCiselniku;
        }

        /// <summary>
        /// Writes the codelist as JSON and returns the api value with an error text, empty on
        /// success. A null dictionary writes nothing, and an empty one is written only when the
        /// file does not exist yet, so it never replaces an existing codelist. On failure the
        /// partly written file is deleted, so later loads do not meet truncated JSON.
        /// </summary>
        public static async System.Threading.Tasks.Task<(string api, string chyba)> SaveBBDataToFile(Dictionary<string, Shipper> BBData, string file, string api)
        {
            if (BBData == null)
            {
                return (api, "");
            }

            if (BBData.Count == 0 && File.Exists(file))
            {
                return (api, "");
            }

            try
            {
                using (TextWriter tw = File.CreateText(file))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(tw, BBData);
                }
                return (api, "");
            }
            catch (Exception ex)
            {
                try { File.Delete(file); } catch (Exception) { }
                return (api, $"Chyba při ukládání číselníku dopravců do souboru '{file}': {ex.Message}");
            }
        }

        /// <summary>
        /// Streams the codelist JSON into a dictionary keyed by carrier code without building a
        /// JSON tree. The top level must be an object, or an empty dictionary is returned. A null
        /// value keeps its key with a null entry. One string pool is shared by all nested reads, so
        /// repeated keys and values share a single instance.
        /// </summary>
        private static Dictionary<string, Shipper> StreamLoadShippersFromJson(Stream stream)
        {
            var BBData = new Dictionary<string, Shipper>();
            // String pool znovu používá identická slova v číselníku místo opakované alokace.
            var stringPool = new Dictionary<string, string>(StringComparer.Ordinal);

            using StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            using JsonTextReader jsonReader = new JsonTextReader(sr);
            // Disposing the StreamReader at the end also closes the stream passed in.
            if (!jsonReader.Read() || jsonReader.TokenType != JsonToken.StartObject) return BBData;

            while (jsonReader.Read() && jsonReader.TokenType != JsonToken.EndObject)
            {
                // Inside the top-level object the current token is a property name; the following
                // Read moves onto its value.
                string code = (string)jsonReader.Value;
                jsonReader.Read();
                if (jsonReader.TokenType == JsonToken.Null)
                {
                    BBData[code] = null;
                    continue;
                }
                // ReadShipperFromJson returns with the reader on the carrier object's EndObject,
                // so the next loop Read lands on the next carrier code.
                BBData[code] = ReadShipperFromJson(jsonReader, stringPool);
            }
            return BBData;
        }

        /// <summary>
        /// Returns the pooled instance equal to text and adds text on first sight; null passes
        /// through. Example: a key such as "name" read a thousand times is kept as one string.
        /// </summary>
        private static string SharedString(Dictionary<string, string> stringPool, string text)
        {
            if (text == null) return null;
            if (stringPool.TryGetValue(text, out string existing)) return existing;
            stringPool[text] = text;
            return text;
        }

        /// <summary>
        /// Reads one carrier object, entering on its StartObject and leaving on the matching
        /// EndObject. Known properties fill Shipper fields, and unknown objects or arrays are
        /// skipped whole so the property loop stays aligned.
        /// </summary>
        private static Shipper ReadShipperFromJson(
            JsonTextReader jsonReader,
            Dictionary<string, string> stringPool)
        {
            var s = new Shipper();
            while (jsonReader.Read() && jsonReader.TokenType != JsonToken.EndObject)
            {
                string prop = (string)jsonReader.Value;
                jsonReader.Read();
                switch (prop)
                {
                    case "code": s.code = (string)jsonReader.Value; break;
                    case "shipper_fullname": s.shipper_fullname = (string)jsonReader.Value; break;
                    // A null value gives false; other values go through Convert.ToBoolean, so JSON
                    // true/false, non-zero numbers and "true"/"false" strings work, while any
                    // other string throws FormatException.
                    case "active_parcel": s.active_parcel = jsonReader.Value != null && Convert.ToBoolean(jsonReader.Value); break;
                    case "active_cargo": s.active_cargo = jsonReader.Value != null && Convert.ToBoolean(jsonReader.Value); break;
                    case "services": s.services = ReadListOfStringDictFromJson(jsonReader, stringPool); break;
                    case "branches": s.branches = ReadDictOfListOfStringDictFromJson(jsonReader, stringPool); break;
                    case "mu": s.mu = ReadDictOfListOfStringDictFromJson(jsonReader, stringPool); break;
                    case "AdrUnits": s.AdrUnits = ReadListOfStringDictFromJson(jsonReader, stringPool); break;
                    default:
                        // Unknown scalar values need no skip, because the reader already sits on
                        // them and the loop's next Read moves past.
                        if (jsonReader.TokenType == JsonToken.StartObject || jsonReader.TokenType == JsonToken.StartArray)
                            jsonReader.Skip();
                        break;
                }
            }
            return s;
        }

        // Čte JSON pole objektů do List<Dictionary<string,string>>.
        private static List<Dictionary<string, string>> ReadListOfStringDictFromJson(
            JsonTextReader jsonReader,
            Dictionary<string, string> stringPool)
        {
            // The reader enters on the value token. Null maps to null, a non-array value is
            // skipped and gives an empty list, and an array is read element by element.
            if (jsonReader.TokenType == JsonToken.Null) return null;
            if (jsonReader.TokenType != JsonToken.StartArray)
            {
                jsonReader.Skip();
                return new List<Dictionary<string, string>>();
            }

            var list = new List<Dictionary<string, string>>();
            while (jsonReader.Read() && jsonReader.TokenType != JsonToken.EndArray)
            {
                // Each element is read as an object, and ReadStringDictFromJson returns on that
                // element's EndObject.
                list.Add(ReadStringDictFromJson(jsonReader, stringPool));
            }
            return list;
        }

        // Čte JSON objekt do Dictionary<string,string> s string interningem.
        private static Dictionary<string, string> ReadStringDictFromJson(
            JsonTextReader jsonReader,
            Dictionary<string, string> stringPool)
        {
            // Nested objects and arrays inside an entry are skipped and their key is dropped.
            // Scalars are stored as text through the pool, and a JSON null becomes a null value.
            var dict = new Dictionary<string, string>();
            while (jsonReader.Read() && jsonReader.TokenType != JsonToken.EndObject)
            {
                string prop = SharedString(stringPool, (string)jsonReader.Value);
                jsonReader.Read();
                if (jsonReader.TokenType == JsonToken.StartObject ||
                    jsonReader.TokenType == JsonToken.StartArray)
                {
                    jsonReader.Skip();
                }
                else
                {
                    dict[prop] = SharedString(stringPool, jsonReader.Value?.ToString());
                }
            }
            return dict;
        }

        /// <summary>
        /// Reads an object whose values are arrays of string dictionaries; null gives null, and any
        /// other non-object value is skipped and gives an empty dictionary.
        /// </summary>
        private static Dictionary<string, List<Dictionary<string, string>>> ReadDictOfListOfStringDictFromJson(
            JsonTextReader jsonReader,
            Dictionary<string, string> stringPool)
        {
            if (jsonReader.TokenType == JsonToken.Null) return null;
            if (jsonReader.TokenType != JsonToken.StartObject)
            {
                jsonReader.Skip();
                return new Dictionary<string, List<Dictionary<string, string>>>();
            }

            var dict = new Dictionary<string, List<Dictionary<string, string>>>();
            while (jsonReader.Read() && jsonReader.TokenType != JsonToken.EndObject)
            {
                string key = SharedString(stringPool, (string)jsonReader.Value);
                jsonReader.Read();
                // ReadListOfStringDictFromJson starts on the value token the previous Read reached
                // and returns on its EndArray, keeping this loop aligned.
                dict[key] = ReadListOfStringDictFromJson(jsonReader, stringPool);
            }
            return dict;
        }
        public static string RemoveSpecialCharacters(string str)
        {
            // Only collapses runs of three or more whitespace characters into one space, e.g. "a
            // b" becomes "a b" while "a  b" stays. A null input throws.
            return Regex.Replace(str, "\\s{3,}", " ");
        }

        public static string ConvertCurrency(string curr)
        {
            // Only CZK is mapped to its local symbol; any other code, including null, is returned
            // as is.
            if (curr == "CZK")
            {
                return "Kč";
            }
            return curr;
        }

        public static void SetReadOnlyComboboxCell(ref DataGridViewComboBoxCell Cell, bool ReadOnly)
        {
            // Colors the cell style by read-only state before setting the flag, so the look and
            // the editability change together.
            Vzhled.ObarviBunkuKeCteni(Cell.Style, ReadOnly);
            Cell.ReadOnly = ReadOnly;
        }

        public static void SetReadOnlyTextboxCell(ref DataGridViewTextBoxCell Cell, bool ReadOnly)
        {
            Vzhled.ObarviBunkuKeCteni(Cell.Style, ReadOnly);
            Cell.ReadOnly = ReadOnly;
        }

        /// <summary>
        /// Hex-encodes the MD5 hash of the UTF-8 bytes as 32 lowercase characters, two per byte via
        /// "x2". Null text throws.
        /// </summary>
        public static string GetStringHash(string text)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                result.Append(hash[i].ToString("x2"));
            }
            return result.ToString();
        }

        public static string GetFileSize(string filename)
        {

            string ret = "0";
            try
            {
                if (System.IO.File.Exists(filename))
                {
                    // Example: 1572864 bytes gives 1.5 before " MB" is appended; the decimal
                    // separator follows the current culture.
                    ret = (Math.Round(new FileInfo(filename).Length / 1024.0f / 1024.0f, 2)).ToString() + " MB";
                }
                else
                {
                    throw new Exception("Soubor neexistuje.");
                }
            }
            catch (Exception ex)
            {
                // A missing file or any other error is rethrown as a new plain Exception carrying
                // only the message, so the original exception type is not passed on.
                throw new Exception(ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Moves the file into an Archiv subfolder as archive_NNNN_name, using the first free
        /// four-digit counter, e.g. archive_0001_x.db and then archive_0002_x.db. It first opens
        /// the file exclusively; if that fails, the matching database is closed through the main
        /// form. The move then runs in finally, and on success the form's current file path for
        /// that database type is cleared. One message box reports the outcome, and an error takes
        /// precedence.
        /// </summary>
        public static void ArchiveFile(string fileName, Db.DbType dbType)
        {
            string error = "";
            string ok = "";
            if (System.IO.File.Exists(fileName))
            {
                string folder = Path.GetDirectoryName(fileName);
                string shortFileName = Path.GetFileName(fileName);

                string dirName = Path.Combine(folder, "Archiv");
                try
                {
                    System.IO.Directory.CreateDirectory(dirName);

                    int counter = 1;
                    while (true)
                    {
                        string newFileName = Path.Combine(dirName, "archive_" + counter.ToString("0000") + "_" + shortFileName);
                        if (!System.IO.File.Exists(newFileName))
                        {
                            try
                            {
                                FileInfo fi = new FileInfo(fileName);
                                FileStream fs = null;
                                try
                                {
                                    // FileShare.None throws IOException while another handle is
                                    // open, which is the cue to close the database that holds the
                                    // file.
                                    fs = fi.Open(FileMode.Open, FileAccess.Read, FileShare.None);
                                }
                                catch (IOException)
                                {
                                    if (dbType == Db.DbType.Orders)
                                    {
                                        Program.frm1.DbObj.CloseOrdersDb();
                                    }
                                    else if (dbType == Db.DbType.Invoices)
                                    {
                                        Program.frm1.DbObj.CloseInvoicesDb();
                                    }
                                    else if (dbType == Db.DbType.Vydejky)
                                    {
                                        Program.frm1.DbObj.CloseVydejkyDb();
                                    }
                                }
                                finally
                                {
                                    if (fs != null)
                                        fs.Close();
                                    // The move runs even if closing did not release the file; a
                                    // failing move throws to the catch below and is reported as an
                                    // error.
                                    System.IO.File.Move(fileName, newFileName);
                                    ok = "Soubor " + fileName + " byl úspěšně archivován do souboru " + newFileName;
                                    if (dbType == Db.DbType.Orders)
                                    {
                                        Program.frm1.DbObj.ActualOrdersDbFile = "";
                                    }
                                    else if (dbType == Db.DbType.Invoices)
                                    {
                                        Program.frm1.DbObj.ActualInvoicesDbFile = "";
                                    }
                                    else if (dbType == Db.DbType.Vydejky)
                                    {
                                        Program.frm1.DbObj.ActualVydejkyDbFile = "";
                                    }
                                }
                                // Ends the counter loop after one attempt, so a failed move is not
                                // retried under the next number.
                                break;
                            }
                            catch (Exception ex)
                            {
                                error = "Nepodařilo se přesunout soubor " + fileName + " do adresáře " + dirName + Environment.NewLine + "Chyba: " + ex.Message;
                                break;
                            }
                        }
                        // Reached only when the candidate name already exists, so the counter
                        // climbs until a free name is found.
                        counter++;
                    }
                }
                catch (Exception ex)
                {
                    // Failures creating the Archiv folder or reading existing names land here and
                    // leave ok empty, so only the error is shown.
                    error = "Nepodařilo se založit nebo otevřít podadresář Archiv v adresáři " + folder + ". " + Environment.NewLine + "Chyba: " + ex.Message;

                }
            }
            else
            {
                error = "Datový soubor " + fileName + " neexistuje.";

            }


            if (!String.IsNullOrEmpty(error))
            {
                MessageBox.Show(error, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            if (!String.IsNullOrEmpty(ok))
            {
                MessageBox.Show(ok, "", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
        /// <summary>
        /// Returns the text between the first case-insensitive occurrence of start and the next
        /// occurrence of end after it, trimmed by default. A missing start or end, or nothing in
        /// between, gives an empty string. The end search is culture-sensitive and case-sensitive,
        /// unlike the start search. Example: "ID: [42]" with start "[" and end "]" gives "42".
        /// </summary>
        public static string GetStringBetween(string str, string start, string end, bool trim = true)
        {
            string ret = "";
            int indexStart = str.IndexOf(start, StringComparison.OrdinalIgnoreCase);
            if (indexStart != -1)
            {
                // Adding start.Length moves past the marker, so neither marker appears in the
                // result.
                indexStart = str.IndexOf(start, StringComparison.OrdinalIgnoreCase) + start.Length;
                int indexEnd = str.IndexOf(end, indexStart);
                if (indexEnd != -1)
                {

                    int windowSize = indexEnd - indexStart;
                    // An end marker right after start gives a zero window, which yields the empty
                    // string instead of an empty substring call.
                    if (windowSize > 0)
                    {
                        ret = str.Substring(indexStart, windowSize);
                        if (trim)
                        {
                            ret = ret?.Trim();
                        }
                    }

                }
            }

            return ret;

        }
    }
}
