/*
 * Connects to a Money S4 REST API with an OAuth2 client-credentials token that is cached on the
 * instance. It reads received orders or issued invoices and reshapes them into a responsePack XML
 * document, and it writes shipment details back into user columns of a document. SetMoneyS4Params
 * must run with a non-empty server first, because it is the only place the RestClient is created.
 * Every API call then goes through MakeRequest, which obtains or reuses the token through
 * GetAccessToken before sending. GetDataByFilter pages through the agenda endpoint and hands the
 * collected JSON to ConvertJsonToXDoc. WriteShipmentInfoToMoneyS4 finds the document and sends a
 * PATCH, returning error text instead of throwing.
 */
namespace TalneZo
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using RestSharp;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using System.Xml.Linq;

    /// <summary>
    /// Spojení s Money S4 přes jeho REST API (OAuth2 client credentials): skupiny, stavy workflow,
    /// načtení přijatých objednávek a vydaných faktur a zápis údajů o zásilce do uživatelských sloupců.
    /// </summary>
    public class MoneyS4
    {
        /// <summary>
        /// Token endpoint, relative to Server; the other endpoints below are also relative and
        /// share the api/v1.0/ prefix.
        /// </summary>
        public const string ACCESS_TOKEN_ENDPOINT = "connect/token";
        public const string API_PREFIX = "api/v1.0/";
        public const string VERSION_ENDPOINT = API_PREFIX + "version";
        public const string GROUPS_ENDPOINT = API_PREFIX + "Group";
        public const string STAV_WORKFLOW_ENDPOINT = API_PREFIX + "StavWorkflow";
        /// <summary>
        /// Agenda names, used both as the agenda query value and as the resource path after
        /// API_PREFIX.
        /// </summary>
        public const string EVIDENCE_OBJEDNAVKA_PRIJATA = "ObjednavkaPrijata";
        public const string EVIDENCE_FAKTURA_VYDANA = "FakturaVydana";

        /// <summary>
        /// JSON property names in list responses: the record array and the total number of pages.
        /// </summary>
        public const string DATA = "Data";
        public const string PAGE_COUNT = "PageCount";
        /// <summary>
        /// Records requested per page; a page shorter than this is treated as the last one.
        /// </summary>
        public const int PAGE_SIZE = 200;
        /// <summary>
        /// Once at least this many documents are collected and more pages remain, paging stops and
        /// the whole load is reported as an error.
        /// </summary>
        public const int MAX_DOKLADU = 3000;

        /// <summary>
        /// Created by SetMoneyS4Params and released by DisposeMoneyS4Client; while it is null,
        /// KontrolaKlienta makes every request throw.
        /// </summary>
        RestClient _MoneyS4Client;

        public string Server { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string CompanyYear { get; set; }
        public bool UseDatesInterval { get; set; }
        public string DatesInterval { get; set; }
        public string FilterName { get; set; }
        public bool WriteDataToMoney { get; set; }

        public string UzivSloupecIDVydejMista { get; set; }
        public string UzivSloupecPocetBaliku { get; set; }
        public string UzivSloupecVaha { get; set; }

        public bool ObjednavkyPouzitDatumVyrizeni { get; set; }
        public string ObjednavkyStavWorkflow { get; set; }
        public string FakturyExpediceUzivSloupecFiltr { get; set; }
        public bool FakturyUseExpediceParam { get; set; }

        public string PackagesNumbersCustomParamName { get; set; }
        public string TrackUrlsCustomParamName { get; set; }
        public string StatusCustomParamName { get; set; }
        public string StatusDateCustomParamName { get; set; }
        public string DeliveredDateCustomParamName { get; set; }

        public Dictionary<string, string> S4OrdersGroupsDict { get; set; }
        public Dictionary<string, string> S4InvoicesGroupsDict { get; set; }
        public Dictionary<string, string> OrderStavWorkflowDict { get; set; }
        public string DefaultGroupOrders { get; set; }
        public string DefaultGroupInvoices { get; set; }

        /// <summary>
        /// Token cache: reused while more than 10 minutes of validity remain; an empty token or
        /// zero lifetime forces a new token request.
        /// </summary>
        public string AccessToken { get; set; }
        public int AccessTokenExpireInSeconds { get; set; }
        public DateTime AccessTokenObtainedDate { get; set; }

        /// <summary>
        /// Keys are the number of days back as strings, from "0" for today up to "30"; values are
        /// the Czech labels.
        /// </summary>
        public static Dictionary<string, string> DatesIntervalDict = new Dictionary<string, string>()
            {
                { "0", "Dnešní doklady" },
                { "1", "Včerejší a dnešní doklady" },
                { "2", "Doklady dva dny nazpět" },
                { "3", "Doklady tři dny nazpět" },
                { "7", "Doklady jeden týden nazpět" },
                { "14", "Doklady dva týdny nazpět" },
                { "30", "Doklady 30 dní nazpět" }
            };

        /// <summary>
        /// Starts with the today-only interval and empty lookup dictionaries, so callers can fill
        /// them without null checks.
        /// </summary>
        public MoneyS4()
        {
            DatesInterval = "0";
            S4OrdersGroupsDict = new Dictionary<string, string>();
            S4InvoicesGroupsDict = new Dictionary<string, string>();
            OrderStavWorkflowDict = new Dictionary<string, string>();
        }

        /// <summary>
        /// Copies the settings onto the instance. The required-value checks run only when save is
        /// true, so a partial configuration can be loaded without throwing.
        /// </summary>
        public void SetMoneyS4Params(string Server, string ClientId, string ClientSecret, string Filter,
            string IDVydejMistaParam, string PocetBalikuParam, string VahaParam, bool lUseDatesInterval,
            bool lObjednavkyPouzitDatumVyrizeni, string lObjednavkyStavWorkflow, string lFakturyExpediceUzivSloupecFiltr,
            bool lFakturyUseExpediceParam, bool save = false)
        {
            if (save)
            {
                if (String.IsNullOrEmpty(Server)) throw new Exception("Není zadána adresa Money API serveru.");
                if (String.IsNullOrEmpty(ClientId)) throw new Exception("Není zadáno Client Id do Money.");
                if (String.IsNullOrEmpty(ClientSecret)) throw new Exception("Není zadáno Client Secret do Money.");
                // The invoice user-column filter needs a column name whenever it is switched on.
                if (lFakturyUseExpediceParam && String.IsNullOrEmpty(lFakturyExpediceUzivSloupecFiltr)) throw new Exception("Není zadán uživatelský sloupec Money pro načítání faktur.");
            }

            this.Server = Server;
            this.ClientId = ClientId;
            this.ClientSecret = ClientSecret;

            this.CompanyYear = "moneys4_2023";

            this.FilterName = Filter;
            this.UzivSloupecIDVydejMista = IDVydejMistaParam;
            this.UzivSloupecPocetBaliku = PocetBalikuParam;
            this.UzivSloupecVaha = VahaParam;
            this.UseDatesInterval = lUseDatesInterval;
            this.ObjednavkyPouzitDatumVyrizeni = lObjednavkyPouzitDatumVyrizeni;
            this.ObjednavkyStavWorkflow = lObjednavkyStavWorkflow;
            this.FakturyExpediceUzivSloupecFiltr = lFakturyExpediceUzivSloupecFiltr;
            this.FakturyUseExpediceParam = lFakturyUseExpediceParam;

            // The client is built only once; a later call with another Server keeps the old client
            // unless DisposeMoneyS4Client runs first.
            if (_MoneyS4Client == null && !String.IsNullOrEmpty(this.Server))
            {
                var options = new RestClientOptions(this.Server)
                {
                    Timeout = TimeSpan.FromMilliseconds(30 * 60 * 1000)
                };

                _MoneyS4Client = new RestClient(options);
                _MoneyS4Client.AddDefaultHeader("Accept-Encoding", "gzip, deflate")
                    .AddDefaultHeader("Accept-Charset", "utf-8");
            }
        }

        /// <summary>
        /// After this call, any request throws until SetMoneyS4Params creates a new client.
        /// </summary>
        public void DisposeMoneyS4Client()
        {
            if (_MoneyS4Client != null)
            {
                _MoneyS4Client.Dispose();
                _MoneyS4Client = null;
            }
        }

        /// <summary>
        /// Blanks only the connection fields and filter name; the existing client and the cached
        /// token are left as they are.
        /// </summary>
        public void ClearParams()
        {
            Server = ClientId = ClientSecret = FilterName = "";
        }

        /// <summary>
        /// An empty token makes the next GetAccessToken call request a new one.
        /// </summary>
        public void ClearAccessToken()
        {
            AccessToken = "";
            AccessTokenExpireInSeconds = 0;
            AccessTokenObtainedDate = DateTime.MinValue;
        }

        public string GetMoneyS4Server()
        {
            return Server;
        }

        /// <summary>
        /// Returns true, or throws when no token can be obtained, so callers never see false in
        /// practice. A cached token is reused without network traffic.
        /// </summary>
        public async Task<bool> GetAccessToken()
        {
            bool Vysledek = false;
            bool DalsiKontrola = true;

            if (!String.IsNullOrEmpty(AccessToken) && AccessTokenExpireInSeconds > 0)
            {
                // Example: a token obtained at 12:00 with expires_in 3600 is valid until 13:00, so
                // it is reused while the current time is before 12:50.
                if (AccessTokenObtainedDate.AddSeconds(AccessTokenExpireInSeconds) > DateTime.Now.AddMinutes(10))
                {
                    // Není třeba žádat o nový token, je ještě dostatečně dlouho platný
                    DalsiKontrola = false;
                    Vysledek = true;
                }
            }

            if (DalsiKontrola)
            {
                // Throws when SetMoneyS4Params has not created a client.
                KontrolaKlienta();

                var request = new RestRequest(ACCESS_TOKEN_ENDPOINT, Method.Post);
                // Client-credentials grant: the id and secret go in the form body, with null sent
                // as an empty value.
                request.AddParameter("grant_type", "client_credentials", ParameterType.GetOrPost);
                request.AddParameter("client_id", ClientId ?? "", ParameterType.GetOrPost);
                request.AddParameter("client_secret", ClientSecret ?? "", ParameterType.GetOrPost);

                RestResponse restResponse = await _MoneyS4Client.ExecuteAsync(request);
                // Status 0 means RestSharp got no HTTP response at all, such as DNS, connection or
                // timeout failures, so ErrorMessage carries the reason.
                if (restResponse.StatusCode == 0)
                {
                    throw new Exception("Nepodařilo se spojit s Money API serverem " + Server + ". " + restResponse.ErrorMessage);
                }

                JObject MoneyS4response = null;
                try
                {
                    // An empty body gives null rather than a parse error, and ends at the
                    // exception below.
                    MoneyS4response = string.IsNullOrEmpty(restResponse.Content) ? null : JObject.Parse(restResponse.Content);
                }
                catch (Exception ex)
                {
                    throw Functions.CreateException("Chyba při parsování odpovědi z Money S4 API: " + ex.Message + Environment.NewLine + Functions.TruncateString(restResponse.Content, 200), restResponse.StatusCode.ToString());
                }

                if (restResponse.StatusCode == HttpStatusCode.OK && MoneyS4response != null && MoneyS4response["access_token"] != null)
                {
                    AccessToken = (string)MoneyS4response["access_token"];
                    AccessTokenObtainedDate = DateTime.Now;
                    // Reset before parsing, because a missing or non-numeric expires_in leaves the
                    // lifetime at 0, and then every later call requests a new token.
                    AccessTokenExpireInSeconds = 0;

                    if (Int32.TryParse((string)MoneyS4response["expires_in"], out int Seconds))
                    {
                        AccessTokenExpireInSeconds = Seconds;
                    }

                    Vysledek = true;
                }
                else if (MoneyS4response != null && MoneyS4response["error"] != null)
                {
                    throw Functions.CreateException((string)MoneyS4response["error"], restResponse.StatusCode.ToString());
                }

                // Reached when the status is not OK or access_token is absent and no error field
                // is present.
                if (!Vysledek)
                {
                    throw new Exception("Money S4 nevrátilo přístupový token. Zkontrolujte adresu serveru, Client ID a Client Secret.");
                }
            }

            return Vysledek;
        }

        /// <summary>
        /// Accepts a JSON object with Version or version, or a bare JSON string or number. Any
        /// other body, or one that does not parse, is returned as trimmed raw text.
        /// </summary>
        public async Task<string> GetAPIVersion()
        {
            string content = await MakeRequest(Method.Get, VERSION_ENDPOINT, null, null);
            string version = content?.Trim() ?? "";
            try
            {
                JToken token = JToken.Parse(version);
                if (token is JObject obj)
                {
                    version = (string)(obj["Version"] ?? obj["version"]) ?? "";
                }
                else if (token is JValue)
                {
                    version = (string)token;
                }
            }
            catch (Exception)
            {
            }
            return version;
        }

        /// <summary>
        /// Skupiny dokladů agendy (ObjednavkaPrijata, FakturaVydana): ID -> název. První položka "" znamená všechny skupiny.
        /// </summary>
        public async Task<Dictionary<string, string>> GetListOfGroups(string agenda)
        {
            Dictionary<string, string> ret = new Dictionary<string, string> { { "", "Všechny skupiny" } };
            string content = await MakeRequest(Method.Get, GROUPS_ENDPOINT, null, new Dictionary<string, string> { ["agenda"] = agenda });
            // GetDataArray accepts either a top-level array or an object with a Data array;
            // entries without an ID are skipped.
            foreach (JObject group in GetDataArray(content))
            {
                string id = (string)group["ID"];
                if (!string.IsNullOrEmpty(id))
                {
                    string kod = (string)group["Kod"];
                    string nazev = (string)group["Nazev"];
                    // Display text is "Kod - Nazev", falling back to Nazev, then to the ID; a
                    // repeated ID overwrites the earlier entry.
                    ret[id] = string.IsNullOrEmpty(kod) ? (nazev ?? id) : kod + " - " + nazev;
                }
            }
            return ret;
        }

        /// <summary>
        /// Stavy workflow přijatých objednávek: ID -> název. První položka "" znamená všechny stavy.
        /// </summary>
        public async Task<Dictionary<string, string>> GetListOfOrderStatuses()
        {
            Dictionary<string, string> ret = new Dictionary<string, string> { { "", "Všechny stavy" } };
            string content = await MakeRequest(Method.Get, STAV_WORKFLOW_ENDPOINT, null, new Dictionary<string, string> { ["agenda"] = EVIDENCE_OBJEDNAVKA_PRIJATA });
            foreach (JObject stav in GetDataArray(content))
            {
                string id = (string)stav["ID"];
                if (!string.IsNullOrEmpty(id))
                {
                    // A state without a name is shown by its ID.
                    ret[id] = (string)stav["Nazev"] ?? id;
                }
            }
            return ret;
        }

        /// <summary>
        /// Only orders and invoices map to an agenda; any other type gives "", which callers treat
        /// as unsupported.
        /// </summary>
        private string GetEvidenceBasedOnDbType(Db.DbType dbType)
        {
            string Vracena = "";
            switch (dbType)
            {
                case Db.DbType.Orders:
                    Vracena = EVIDENCE_OBJEDNAVKA_PRIJATA;
                    break;
                case Db.DbType.Invoices:
                    Vracena = EVIDENCE_FAKTURA_VYDANA;
                    break;
            }

            return Vracena;
        }

        /// <summary>
        /// Loads documents of one agenda and always returns an XDocument; failures end up in the
        /// responsePack state and note instead of being thrown. MoneyDokladNumber takes precedence
        /// over ListOfDoklady, which takes precedence over the group, date and workflow filter.
        /// </summary>
        public async Task<XDocument> GetDataByFilter(bool UseDateFilter, DateTime DateFrom, DateTime DateTo, string GroupId, Db.DbType dbType, string MoneyDokladNumber, List<string> ListOfDoklady = null)
        {
            JArray DokladyArray = new JArray();
            string Chyba = "";

            string agenda = GetEvidenceBasedOnDbType(dbType);
            if (string.IsNullOrEmpty(agenda))
            {
                // An unsupported type yields an error document, with no request sent.
                return ConvertJsonToXDoc(null, dbType, "Z Money S4 lze načíst jen přijaté objednávky a vydané faktury.");
            }

            if (!String.IsNullOrEmpty(MoneyDokladNumber))
            {
                MoneyDokladNumber = MoneyDokladNumber.Trim();
            }

            // Každý dotaz = sada parametrů filtru; seznam čísel se posílá po 100.
            List<Dictionary<string, string>> dotazy = new List<Dictionary<string, string>>();
            bool filtrovatFaktury = false;
            if (!String.IsNullOrEmpty(MoneyDokladNumber))
            {
                dotazy.Add(new Dictionary<string, string> { ["CisloDokladu"] = MoneyDokladNumber });
            }
            else if (ListOfDoklady?.Count() > 0)
            {
                // Example: 250 numbers give three queries with 100, 100 and 50 comma-joined
                // numbers (i = 0, 100, 200; the last count is Math.Min(100, 250 - 200)).
                for (int i = 0; i < ListOfDoklady.Count; i += 100)
                {
                    dotazy.Add(new Dictionary<string, string> { ["CisloDokladu"] = string.Join(",", ListOfDoklady.GetRange(i, Math.Min(100, ListOfDoklady.Count - i))) });
                }
            }
            else
            {
                Dictionary<string, string> filtr = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(GroupId))
                {
                    filtr["Skupina_ID"] = GroupId;
                }
                if (UseDateFilter)
                {
                    // Orders can be filtered by completion date when that setting is on; invoices,
                    // and orders without it, use the issue date.
                    filtr["DatumPole"] = (dbType == Db.DbType.Orders && ObjednavkyPouzitDatumVyrizeni) ? "DatumVyrizeni" : "DatumVystaveni";
                    filtr["DatumOd"] = DateFrom.ToString("yyyy-MM-dd");
                    // Dates are sent as yyyy-MM-dd with no time, so the time of DateFrom and
                    // DateTo is ignored.
                    filtr["DatumDo"] = DateTo.ToString("yyyy-MM-dd");
                }
                if (dbType == Db.DbType.Orders && !string.IsNullOrEmpty(ObjednavkyStavWorkflow))
                {
                    filtr["StavWorkflow_ID"] = ObjednavkyStavWorkflow;
                }
                // The invoice user-column filter is applied locally after download, and only in
                // filter mode, not when loading by document numbers.
                filtrovatFaktury = dbType == Db.DbType.Invoices && FakturyUseExpediceParam && !string.IsNullOrEmpty(FakturyExpediceUzivSloupecFiltr);
                dotazy.Add(filtr);
            }

            try
            {
                using (new HourGlass())
                {
                    foreach (Dictionary<string, string> dotaz in dotazy)
                    {
                        int page = 1;
                        while (true)
                        {
                            // Each page works on a copy, so Page and PageSize never end up in the
                            // shared query dictionary.
                            Dictionary<string, string> query = new Dictionary<string, string>(dotaz)
                            {
                                ["Page"] = page.ToString(),
                                ["PageSize"] = PAGE_SIZE.ToString()
                            };
                            string content = await MakeRequest(Method.Get, API_PREFIX + agenda, null, query);
                            // A body that is not a JSON object throws here, and the catch turns it
                            // into the error note.
                            JObject response = string.IsNullOrEmpty(content) ? null : JObject.Parse(content);
                            JArray data = response?[DATA] as JArray;
                            if (data == null || data.Count == 0)
                            {
                                break;
                            }
                            DokladyArray.Merge(data);

                            int pageCount = 0;
                            // If PageCount is missing or not numeric, it stays 0 and loading stops
                            // after the first page.
                            int.TryParse((string)response[PAGE_COUNT], out pageCount);
                            // Example: with PageCount 3, pages 1, 2 and 3 are read, then 3 >= 3
                            // ends the loop; a page with fewer than 200 records also ends it.
                            if (page >= pageCount || data.Count < PAGE_SIZE)
                            {
                                break;
                            }
                            // Checked only after the last-page test, so hitting the limit on the
                            // final page is not an error. 3000 is reached after 15 full pages of
                            // 200.
                            if (DokladyArray.Count >= MAX_DOKLADU)
                            {
                                Chyba = "Načítání z Money S4 se zastavilo na limitu " + MAX_DOKLADU + " dokladů, zbytek by se nenačetl. Zužte rozsah data.";
                                // Ends paging only for the current query, but the set Chyba makes
                                // ConvertJsonToXDoc return an error document without any records.
                                break;
                            }
                            page++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a thrown request or parse error, discards the collected
                // documents, because the error note is returned instead of them.
                Chyba = ex.Message;
            }

            if (filtrovatFaktury)
            {
                // jen faktury se zaškrtnutým uživatelským sloupcem
                DokladyArray = new JArray(DokladyArray.OfType<JObject>().Where(x => JsonBool((x["UzivatelskeSloupce"] as JObject)?[FakturyExpediceUzivSloupecFiltr])));
            }

            return ConvertJsonToXDoc(DokladyArray, dbType, Chyba);
        }

        /// <summary>
        /// Převede doklady Money S4 na responsePack ve tvaru Pohody (s money_id, fb_balikPocet a fb_vaha v hlavičce).
        /// </summary>
        private XDocument ConvertJsonToXDoc(JArray doklady, Db.DbType dbType, string Chyba)
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            XNamespace typ = @"http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace rsp = @"http://www.stormware.cz/schema/version_2/response.xsd";
            XNamespace dat = @"http://www.stormware.cz/schema/version_2/data.xsd";
            XNamespace lst = @"http://www.stormware.cz/schema/version_2/list.xsd";

            // Any type other than invoices or Vydejky is written as an order.
            string agendaName = dbType == Db.DbType.Invoices ? "invoice" : (dbType == Db.DbType.Vydejky ? "vydejka" : "order");
            XNamespace ns = @"http://www.stormware.cz/schema/version_2/" + agendaName + ".xsd";

            XElement responsePack = new XElement(dat + "responsePack", new XAttribute(XNamespace.Xmlns + "rsp", rsp), new XAttribute(XNamespace.Xmlns + "lst", lst), new XAttribute(XNamespace.Xmlns + agendaName.Substring(0, 3), ns), new XAttribute(XNamespace.Xmlns + "typ", typ));
            doc.Add(responsePack);

            if (!string.IsNullOrEmpty(Chyba))
            {
                responsePack.Add(new XAttribute("state", "error"), new XAttribute("note", "Chyba při načtení dokladů z Money S4: " + Chyba));
                return doc;
            }
            responsePack.Add(new XAttribute("state", "ok"), new XAttribute("note", ""));

            // May be null; then no document is treated as foreign currency.
            string defaultCurrency = Program.frm1.SetObj?.OtherSettings?.DefaultCurrency;

            foreach (JObject jo in doklady?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
            {
                XElement doklad = new XElement(lst + agendaName);
                XElement header = new XElement(ns + (agendaName + "Header"));
                JObject sloupce = jo["UzivatelskeSloupce"] as JObject;

                string id = (string)jo["ID"] ?? "";
                // The numeric id comes from the Money ID string through
                // Functions.GenerateIntFromString, while the unchanged ID is kept in money_id.
                header.Add(new XElement(ns + "id", Functions.GenerateIntFromString(id)));
                header.Add(new XElement(ns + "money_id", id));
                header.Add(new XElement(ns + "number", new XElement(typ + "numberRequested", (string)jo["CisloDokladu"])));
                string date = (string)jo["DatumVystaveni"];
                if (!string.IsNullOrEmpty(date))
                {
                    // Only the first 10 characters are kept, so a timestamp such as
                    // yyyy-MM-ddTHH:mm:ss becomes yyyy-MM-dd.
                    header.Add(new XElement(ns + "date", date.Length > 10 ? date.Substring(0, 10) : date));
                }
                header.Add(new XElement(ns + "numberOrder", (string)jo["CisloObjednavky"] ?? ""));
                header.Add(new XElement(ns + "symVar", (string)jo["VariabilniSymbol"] ?? ""));
                header.Add(new XElement(ns + "text", (string)jo["Popis"] ?? ""));
                header.Add(new XElement(ns + "note", (string)jo["Poznamka"] ?? ""));

                string intNote = "";
                string pobocka = UzivatelskySloupec(sloupce, UzivSloupecIDVydejMista);
                if (!string.IsNullOrEmpty(pobocka))
                {
                    // Example: a column value of " 123 " gives intNote "pobocka:123;"; an empty
                    // value leaves intNote empty.
                    intNote = "pobocka:" + pobocka.Trim() + ";";
                }
                header.Add(new XElement(ns + "intNote", intNote));
                header.Add(new XElement(ns + "fb_balikPocet", UzivatelskySloupec(sloupce, UzivSloupecPocetBaliku)));
                // A decimal comma becomes a dot, so "1,5" is written as "1.5"; a missing column
                // gives "".
                string vaha = UzivatelskySloupec(sloupce, UzivSloupecVaha).Replace(",", ".");
                header.Add(new XElement(ns + "fb_vaha", vaha));

                XElement partnerIdentity = new XElement(ns + "partnerIdentity");
                // A delivery address is added only if it has at least a name, street or city, so
                // an empty object does not produce a blank shipToAddress.
                if (jo["DodaciAdresa"] is JObject dodaci && (!string.IsNullOrEmpty((string)dodaci["Nazev"]) || !string.IsNullOrEmpty((string)dodaci["Ulice"]) || !string.IsNullOrEmpty((string)dodaci["Misto"])))
                {
                    partnerIdentity.Add(AddressElement(typ, "shipToAddress", dodaci));
                }
                partnerIdentity.Add(AddressElement(typ, "address", jo["Adresa"] as JObject));
                header.Add(partnerIdentity);

                JObject platba = jo["ZpusobPlatby"] as JObject;
                // A payment method flagged as cash on delivery becomes "delivery"; otherwise the
                // type is empty and only the method code is passed.
                string paymentType = JsonBool(platba?["Dobirka"]) ? "delivery" : "";
                header.Add(new XElement(ns + "paymentType", new XElement(typ + "paymentType", paymentType), new XElement(typ + "ids", (string)platba?["Kod"] ?? "")));

                string doprava = (string)(jo["ZpusobDopravy"] as JObject)?["Kod"];
                if (!string.IsNullOrEmpty(doprava))
                {
                    header.Add(new XElement(ns + "carrier", new XElement(typ + "ids", doprava)));
                }

                string currency = (string)(jo["Mena"] as JObject)?["Kod"];
                // Foreign means both codes are known and differ, with case ignored. Example: EUR
                // against a default of CZK uses the CM amounts; a missing code on either side
                // falls back to home currency.
                bool foreignCurrency = !string.IsNullOrEmpty(currency) && !string.IsNullOrEmpty(defaultCurrency) && !currency.Equals(defaultCurrency, StringComparison.OrdinalIgnoreCase);
                // The liquidation element is written only when the remaining amount is present,
                // even though a foreign document reads ZbyvaUhraditCM.
                if (jo["ZbyvaUhradit"] != null)
                {
                    header.Add(new XElement(ns + "liquidation", foreignCurrency
                        ? new XElement(typ + "amountForeign", Cislo(jo["ZbyvaUhraditCM"]))
                        : new XElement(typ + "amountHome", Cislo(jo["ZbyvaUhradit"]))));
                }

                XElement detail = new XElement(ns + (agendaName + "Detail"));
                foreach (JObject pol in (jo["Polozky"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                {
                    XElement item = new XElement(ns + (agendaName + "Item"));
                    string polId = (string)pol["ID"] ?? "";
                    // A numeric item ID is used as is; other IDs go through the same string-to-int
                    // helper as the header.
                    item.Add(new XElement(ns + "id", int.TryParse(polId, out int polIdInt) ? polIdInt : Functions.GenerateIntFromString(polId)));
                    item.Add(new XElement(ns + "code", (string)pol["Kod"] ?? ""));
                    item.Add(new XElement(ns + "text", (string)pol["Nazev"] ?? ""));
                    item.Add(new XElement(ns + "quantity", Cislo(pol["Mnozstvi"])));
                    item.Add(new XElement(ns + "quantityUnit", (string)pol["Jednotka"] ?? ""));

                    JObject artikl = pol["Artikl"] as JObject;
                    XElement stockItemOuter = new XElement(ns + "stockItem");
                    XElement stockItem = new XElement(typ + "stockItem");
                    string artiklId = (string)artikl?["ID"];
                    if (!string.IsNullOrEmpty(artiklId))
                    {
                        stockItem.Add(new XElement(typ + "id", int.TryParse(artiklId, out int artiklIdInt) ? artiklIdInt : Functions.GenerateIntFromString(artiklId)));
                    }
                    stockItem.Add(new XElement(typ + "EAN", (string)artikl?["EAN"] ?? ""));
                    stockItem.Add(new XElement(typ + "PLU", (string)artikl?["PLU"] ?? ""));
                    // Weight and volume are added only when an article object exists; without one,
                    // Cislo would still write "0" for them.
                    if (artikl != null)
                    {
                        stockItem.Add(new XElement(typ + "fb_hmotMj", Cislo(artikl["Hmotnost"])));
                        stockItem.Add(new XElement(typ + "fb_objem", Cislo(artikl["Objem"])));
                    }
                    stockItemOuter.Add(stockItem);
                    item.Add(stockItemOuter);
                    detail.Add(item);
                }

                XElement summary = new XElement(ns + (agendaName + "Summary"));
                if (foreignCurrency)
                {
                    summary.Add(new XElement(ns + "foreignCurrency",
                        new XElement(typ + "currency", new XElement(typ + "ids", currency)),
                        new XElement(typ + "priceSum", Cislo(jo["SumaCelkemCM"]))));
                }
                else
                {
                    XElement home = new XElement(ns + "homeCurrency");
                    if (!string.IsNullOrEmpty(currency))
                    {
                        home.Add(new XElement(typ + "currency", new XElement(typ + "ids", currency)));
                    }
                    // Home-currency totals go entirely into priceNone, with the VAT-rate sums and
                    // rounding fixed at 0.
                    home.Add(new XElement(typ + "priceNone", Cislo(jo["SumaCelkem"])),
                        new XElement(typ + "priceLowSum", "0"),
                        new XElement(typ + "priceHighSum", "0"),
                        new XElement(typ + "price3Sum", "0"),
                        new XElement(typ + "round", new XElement(typ + "priceRound", "0")));
                    summary.Add(home);
                }
                // Document rounding is always reported as none.
                summary.Add(new XElement(ns + "roundingDocument", "none"));

                doklad.Add(header);
                doklad.Add(detail);
                doklad.Add(summary);
                responsePack.Add(doklad);
            }

            return doc;
        }

        /// <summary>
        /// With a contact person, the address name goes to company and the person to name; without
        /// one, company is empty and the address name is the name. A null address yields all-empty
        /// fields.
        /// </summary>
        private static XElement AddressElement(XNamespace typ, string name, JObject adresa)
        {
            string nazev = (string)adresa?["Nazev"] ?? "";
            string osoba = (string)adresa?["KontaktniOsoba"] ?? "";
            XElement adr = new XElement(typ + name);
            adr.Add(new XElement(typ + "company", string.IsNullOrEmpty(osoba) ? "" : nazev));
            adr.Add(new XElement(typ + "name", string.IsNullOrEmpty(osoba) ? nazev : osoba));
            adr.Add(new XElement(typ + "city", (string)adresa?["Misto"] ?? ""));
            adr.Add(new XElement(typ + "street", (string)adresa?["Ulice"] ?? ""));
            adr.Add(new XElement(typ + "zip", (string)adresa?["PSC"] ?? ""));
            adr.Add(new XElement(typ + "country", new XElement(typ + "ids", (string)adresa?["Stat"] ?? "")));
            adr.Add(new XElement(typ + "phone", (string)adresa?["Telefon"] ?? ""));
            adr.Add(new XElement(typ + "email", (string)adresa?["Email"] ?? ""));
            return adr;
        }

        /// <summary>
        /// Returns "" for a missing column object, an empty column name, or an absent or JSON-null
        /// value; any other value is returned as its string form.
        /// </summary>
        private static string UzivatelskySloupec(JObject sloupce, string nazev)
        {
            if (sloupce == null || string.IsNullOrEmpty(nazev) || sloupce[nazev] == null || sloupce[nazev].Type == JTokenType.Null)
            {
                return "";
            }
            return sloupce[nazev].ToString();
        }

        /// <summary>
        /// Numbers are parsed and written with the invariant culture, so output always uses a dot;
        /// null, JSON null or anything that does not parse gives "0".
        /// </summary>
        private static string Cislo(JToken token)
        {
            if (token != null && token.Type != JTokenType.Null && decimal.TryParse(token.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value))
            {
                return value.ToString(CultureInfo.InvariantCulture);
            }
            return "0";
        }

        /// <summary>
        /// Treats JSON true, "true", "1" and "ano" (case ignored for the words) as true; everything
        /// else, including null, is false.
        /// </summary>
        private static bool JsonBool(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null)
            {
                return false;
            }
            string value = token.ToString();
            return value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "1" || value.Equals("ano", StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<JObject> GetDataArray(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return Enumerable.Empty<JObject>();
            }
            // Parse errors are not caught here and propagate to the caller.
            JToken token = JToken.Parse(content);
            JArray data = token is JArray arr ? arr : token[DATA] as JArray;
            return data?.OfType<JObject>() ?? Enumerable.Empty<JObject>();
        }

        /// <summary>
        /// Zapíše čísla balíků, odkazy, stav a data do uživatelských sloupců dokladu (PATCH). Vrací "" nebo text chyby.
        /// </summary>
        public async Task<string> WriteShipmentInfoToMoneyS4(Record record, string TextStatus, DateTime StatusDate, DateTime DeliveredDate, Db.DbType dbType,
            string PackagesNumbersParam, string TrackUrlsParam, string StatusParam, string StatusDateParam, string DeliveredDateParam, bool WriteData, bool IsCancel)
        {
            if (!WriteData)
            {
                return "";
            }

            string err = "";
            try
            {
                string agenda = GetEvidenceBasedOnDbType(dbType);
                if (string.IsNullOrEmpty(agenda))
                {
                    throw new Exception("Zápis do Money S4 je možný jen u přijatých objednávek a vydaných faktur.");
                }

                // Null column names map to the "" key and are dropped below. If two names are the
                // same, the later value overwrites the earlier one in the initializer.
                Dictionary<string, string> sloupce = new Dictionary<string, string>
                {
                    [PackagesNumbersParam ?? ""] = IsCancel ? "" : record.GetCarrierIds(),
                    [TrackUrlsParam ?? ""] = IsCancel ? "" : record.GetCarrierUrls(false),
                    [StatusParam ?? ""] = IsCancel ? "" : TextStatus,
                    [StatusDateParam ?? ""] = IsCancel || StatusDate == DateTime.MinValue ? "" : StatusDate.ToString("yyyy-MM-dd HH:mm"),
                    [DeliveredDateParam ?? ""] = IsCancel || DeliveredDate == DateTime.MinValue ? "" : DeliveredDate.ToString("yyyy-MM-dd HH:mm")
                };
                sloupce.Remove("");
                if (sloupce.Count == 0)
                {
                    // Reached when all five column names are null or empty.
                    throw new Exception("Nejsou zadány uživatelské sloupce Money S4 pro zápis údajů o zásilce.");
                }

                // Doklad se hledá podle ID z Money, u starších záznamů podle čísla dokladu.
                string moneyId = record.MoneyID;
                if (string.IsNullOrEmpty(moneyId))
                {
                    // Falls back to searching by PohodaNumber and takes the first match returned.
                    string content = await MakeRequest(Method.Get, API_PREFIX + agenda, null, new Dictionary<string, string> { ["CisloDokladu"] = record.PohodaNumber });
                    moneyId = (string)GetDataArray(content).FirstOrDefault()?["ID"];
                    if (string.IsNullOrEmpty(moneyId))
                    {
                        throw new Exception("Doklad " + record.PohodaNumber + " nebyl v Money S4 nalezen.");
                    }
                }

                // Only the named user columns are sent, inside a UzivatelskeSloupce object, so
                // other fields of the document are not included in the PATCH.
                JObject data = new JObject(new JProperty("UzivatelskeSloupce", JObject.FromObject(sloupce)));
                // The ID is URL-escaped because it becomes a path segment.
                await MakeRequest(Method.Patch, API_PREFIX + agenda + "/" + Uri.EscapeDataString(moneyId), data, null);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return err;
        }

        private void KontrolaKlienta()
        {
            if (_MoneyS4Client == null)
            {
                throw new Exception("Není zadána adresa Money API serveru.");
            }
        }

        /// <summary>
        /// Runs in this order: client check, token check, request build, then send. 200, 201 and
        /// 204 return the body, which can be empty; any other status throws.
        /// </summary>
        private async Task<string> MakeRequest(Method method, string resource, JObject data, Dictionary<string, string> query)
        {
            KontrolaKlienta();
            if (!await GetAccessToken())
            {
                throw new Exception("Money S4 nevrátilo přístupový token.");
            }

            var request = new RestRequest(resource, method);
            request.AddHeader("Accept", "application/json");
            if (query != null)
            {
                foreach (KeyValuePair<string, string> p in query)
                {
                    // Null query values are sent as empty parameters rather than omitted.
                    request.AddQueryParameter(p.Key, p.Value ?? "");
                }
            }
            if (!String.IsNullOrEmpty(AccessToken))
            {
                request.AddParameter("Authorization", $"Bearer {AccessToken}", ParameterType.HttpHeader);
            }
            if (data != null)
            {
                request.RequestFormat = DataFormat.Json;
                // The body is serialized with Json.NET and passed as a JSON string, so RestSharp
                // does not serialize it again.
                request.AddBody(JsonConvert.SerializeObject(data), ContentType.Json);
            }

            RestResponse restResponse = await _MoneyS4Client.ExecuteAsync(request);
            if (restResponse.StatusCode == HttpStatusCode.OK || restResponse.StatusCode == HttpStatusCode.Created || restResponse.StatusCode == HttpStatusCode.NoContent)
            {
                return restResponse.Content;
            }
            // Status 0 means no HTTP response was received.
            if (restResponse.StatusCode == 0)
            {
                throw new Exception("Nepodařilo se spojit s Money API serverem " + Server + ". " + restResponse.ErrorMessage);
            }
            if (restResponse.StatusCode == HttpStatusCode.Unauthorized)
            {
                // A 401 clears the cached token, so the next call fetches a new one; this call
                // still throws.
                ClearAccessToken();
            }
            throw Functions.CreateException("Chyba při komunikaci s Money S4 API. " + Environment.NewLine + ErrorInMoneyS4Response(restResponse.Content), restResponse.StatusCode.ToString());
        }

        /// <summary>
        /// Extracts Message, message or error, in that order; a body that does not parse returns
        /// the parse error plus the body passed through Functions.TruncateString with 200. An empty
        /// body gives "".
        /// </summary>
        private string ErrorInMoneyS4Response(string ResponseContent)
        {
            string Vracena = "";

            if (!String.IsNullOrEmpty(ResponseContent))
            {
                try
                {
                    JObject MoneyS4response = JObject.Parse(ResponseContent);
                    Vracena = (string)(MoneyS4response["Message"] ?? MoneyS4response["message"] ?? MoneyS4response["error"]) ?? "";
                }
                catch (Exception ex)
                {
                    Vracena = "Chyba při parsování odpovědi z Money S4 API: " + ex.Message + Environment.NewLine + Functions.TruncateString(ResponseContent, 200);
                }
            }

            return Vracena;
        }
    }
}
