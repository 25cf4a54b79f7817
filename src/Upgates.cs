/*
 * Connects to the Upgates REST API through one shared RestClient that SetUpgatesParams builds and
 * every GET or PUT then reuses, so SetUpgatesParams must run before any API call. Order reads go
 * through a local cache kept per server address: changed orders are pulled since
 * LastOrdersSyncTime, cached orders are served by number, and only the rest are requested, in
 * chunks of 100. The fetched JSON orders are turned into a responsePack XML document in the order
 * schema. Writes send tracking codes, statuses or delivery dates back with PUT orders in batches
 * of 100, only while the main form's write checkbox is ticked, and return error text keyed by
 * order number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace TalneZo
{
    /// <summary>
    /// Napojeni na Upgates API (REST, JSON, Basic autentizace API login + API klic). Objednavky
    /// se ukladaji do cache v lokalni databazi objednavek (Db.GetUpgatesOrderCache).
    /// </summary>
    public class Upgates
    {
        /// <summary>
        /// Resource paths relative to APIServer; PAIRING_REQUEST is instead resolved against the
        /// shop address in VerifyPairingCode.
        /// </summary>
        public const string ORDERS_REQUEST = "orders";
        public const string ORDER_STATUSES_REQUEST = "orders/statuses";
        public const string LANGUAGES_REQUEST = "languages";
        public const string PAIRING_REQUEST = "api/v2/talralio/pairing";

        /// <summary>
        /// Query parameter names for the orders resource; PAGE is set per page by
        /// GetOrdersAllPages.
        /// </summary>
        public const string ORDER_NUMBERS = "order_numbers";
        public const string CREATION_TIME_FROM = "creation_time_from";
        public const string CREATION_TIME_TO = "creation_time_to";
        public const string LAST_UPDATE_TIME_FROM = "last_update_time_from";
        public const string STATUS_ID = "status_id";
        public const string PAGE = "page";

        public string APIServer { get; set; }
        public string APIUser { get; set; }
        public string APIPass { get; set; }
        public string PairingCode { get; set; }
        public string APIUserEncryptedAes { get; set; }
        public string APIPassEncryptedAes { get; set; }
        public string PairingCodeEncryptedAes { get; set; }
        public string EshopUrl { get; set; }
        public string OrderNumberPrefix { get; set; }
        public string EshopYear { get; set; }
        public bool UseDatesInterval { get; set; }
        public bool WriteDataToUpgates { get; set; } = true;
        public string DatesInterval { get; set; }
        /// <summary>
        /// O kolik dni zpet se nacitaji zmenene objednavky pri prvni synchronizaci a pri vynuceném
        /// znovunacteni.
        /// </summary>
        public decimal SeedDaysBack { get; set; } = 7;
        /// <summary>
        /// Cas posledni synchronizace zmenenych objednavek do cache.
        /// </summary>
        public DateTime? LastOrdersSyncTime { get; set; }

        /// <summary>
        /// Status id to name map filled by GetOrderStatuses; its "" key stands for all statuses,
        /// and because MakeGetRequest drops empty values, choosing it sends no status filter.
        /// </summary>
        public Dictionary<string, string> OrderStatusesDict { get; set; }
        public string DefaultOrderStatusId { get; set; }
        public string DefaultOrderStatusName { get; set; }
        public string OrderStatusIdAfterSendData { get; set; }
        /// <summary>
        /// Rebuilt from the language list on every GetLanguages call, keyed by language code.
        /// </summary>
        public Dictionary<string, string> LanguagesDict { get; set; }
        public List<string> DefaultLanguageIds { get; set; }

        /// <summary>
        /// Created once by SetUpgatesParams and shared by every API request except pairing; stays
        /// null until a valid absolute server address has been given.
        /// </summary>
        private RestClient _UpgatesRestClient;

        /// <summary>
        /// Collections start empty rather than null, so the first GetOrderStatuses call goes to the
        /// API instead of returning a held map.
        /// </summary>
        public Upgates()
        {
            OrderStatusesDict = new Dictionary<string, string>();
            LanguagesDict = new Dictionary<string, string>();
            DefaultLanguageIds = new List<string>();
            DatesInterval = "0";
        }

        public string GetUpgatesServer()
        {
            return APIServer;
        }

        /// <summary>
        /// Checks for blank values only when save is true; otherwise a null stays null after the
        /// null-conditional trim. The prefix and interval flag are stored as given, and EshopUrl is
        /// replaced only by a non-empty value, so passing "" keeps the earlier shop address.
        /// </summary>
        public void SetUpgatesParams(string Server, string User, string Pass, string Prefix, bool lUseDatesInterval, bool save = false, string lEshopUrl = "")
        {
            if (save)
            {
                if (string.IsNullOrEmpty(Server))
                {
                    throw new Exception("Není zadána adresa Upgates API.");
                }
                if (string.IsNullOrEmpty(User))
                {
                    throw new Exception("Není zadán API login do Upgates.");
                }
                if (string.IsNullOrEmpty(Pass))
                {
                    throw new Exception("Není zadán API klíč do Upgates.");
                }
            }
            APIServer = Server?.Trim();
            APIUser = User?.Trim();
            APIPass = Pass?.Trim();
            OrderNumberPrefix = Prefix;
            UseDatesInterval = lUseDatesInterval;
            if (!string.IsNullOrEmpty(lEshopUrl))
            {
                EshopUrl = lEshopUrl.Trim();
            }
            EshopYear = "upgates_2025";

            // klient se vytvari jen jednou, zmena serveru se projevi az po DisposeUpgatesRestClient
            if (_UpgatesRestClient == null && !string.IsNullOrEmpty(APIServer) && Uri.TryCreate(APIServer, UriKind.Absolute, out _))
            {
                // Requests may run up to 600000 ms, ten minutes, before RestSharp gives up.
                var options = new RestClientOptions(APIServer)
                {
                    Timeout = TimeSpan.FromMilliseconds(600000)
                };
                // Basic authentication is attached only when both login and key are present;
                // because an existing client is not rebuilt, a later change of APIUser or APIPass
                // keeps the old credentials in use until DisposeUpgatesRestClient runs.
                if (!string.IsNullOrEmpty(APIUser) && !string.IsNullOrEmpty(APIPass))
                {
                    options.Authenticator = new HttpBasicAuthenticator(APIUser, APIPass);
                }
                _UpgatesRestClient = new RestClient(options);
                _UpgatesRestClient.AddDefaultHeader("Accept", "application/json").AddDefaultHeader("Accept-Charset", "utf-8");
            }
        }

        /// <summary>
        /// Clearing the field lets the next SetUpgatesParams build a new client from the current
        /// server and credentials.
        /// </summary>
        public void DisposeUpgatesRestClient()
        {
            if (_UpgatesRestClient != null)
            {
                _UpgatesRestClient.Dispose();
                _UpgatesRestClient = null;
            }
        }

        #region HTTP

        /// <summary>
        /// Every API call except pairing goes through here, so a missing or non-absolute server
        /// address surfaces as this exception rather than as a network error.
        /// </summary>
        private RestClient GetClient()
        {
            if (_UpgatesRestClient == null)
            {
                throw new Exception("Není nastaveno připojení k Upgates API (adresa, login, API klíč).");
            }
            return _UpgatesRestClient;
        }

        /// <summary>
        /// Builds readable error text by precedence: a messages array (objects with message or
        /// plain strings, blanks dropped, joined by "; "), then message, then error; a body that
        /// does not parse as a JSON object is used raw. If that yields nothing, the transport error
        /// message or status description is used, a 401 gets a credentials prefix, and the text is
        /// limited with Functions.TruncateString to 500.
        /// </summary>
        private static string ErrorFromResponse(RestResponse response)
        {
            string err = "";
            if (!string.IsNullOrEmpty(response.Content))
            {
                try
                {
                    JObject o = JObject.Parse(response.Content);
                    if (o["messages"] is JArray messages)
                    {
                        err = string.Join("; ", messages.Select(m => m is JObject mo ? (string)mo["message"] : (string)m).Where(m => !string.IsNullOrEmpty(m)));
                    }
                    else if (o["message"] != null)
                    {
                        err = (string)o["message"];
                    }
                    else if (o["error"] != null)
                    {
                        err = o["error"].ToString();
                    }
                }
                catch (Exception)
                {
                    err = response.Content;
                }
            }
            if (string.IsNullOrEmpty(err))
            {
                err = !string.IsNullOrEmpty(response.ErrorMessage) ? response.ErrorMessage : response.StatusDescription;
            }
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                err = "Chybné přihlašovací údaje k Upgates API. " + err;
            }
            return Functions.TruncateString(err, 500);
        }

        /// <summary>
        /// Sends a GET with the non-empty entries of ParamsDict as query parameters; a null
        /// dictionary means none. Only 200 counts as success; any other status throws with the
        /// numeric code passed as text, e.g. 404 as "404". An empty 200 body becomes an empty
        /// JObject, so the callers' array checks simply find nothing.
        /// </summary>
        private async Task<JObject> MakeGetRequest(string inputRequest, Dictionary<string, string> ParamsDict)
        {
            var request = new RestRequest(inputRequest, Method.Get);
            if (ParamsDict != null)
            {
                foreach (var item in ParamsDict)
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        request.AddQueryParameter(item.Key, item.Value);
                    }
                }
            }
            RestResponse response = await GetClient().ExecuteAsync(request);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                if (string.IsNullOrEmpty(response.Content))
                {
                    return new JObject();
                }
                return JObject.Parse(response.Content);
            }
            throw Functions.CreateException("Chyba při komunikaci s Upgates: " + ErrorFromResponse(response), ((int)response.StatusCode).ToString());
        }

        /// <summary>
        /// Same contract as MakeGetRequest, for a PUT whose body is data serialized to JSON text.
        /// </summary>
        private async Task<JObject> MakePutRequest(string inputRequest, JObject data)
        {
            var request = new RestRequest(inputRequest, Method.Put);
            request.RequestFormat = DataFormat.Json;
            request.AddBody(JsonConvert.SerializeObject(data), "application/json");
            RestResponse response = await GetClient().ExecuteAsync(request);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                if (string.IsNullOrEmpty(response.Content))
                {
                    return new JObject();
                }
                return JObject.Parse(response.Content);
            }
            throw Functions.CreateException("Chyba při zápisu do Upgates: " + ErrorFromResponse(response), ((int)response.StatusCode).ToString());
        }

        /// <summary>
        /// Nacte vsechny stranky objednavek pro zadane parametry.
        /// </summary>
        private async Task<List<JObject>> GetOrdersAllPages(Dictionary<string, string> ParamsDict)
        {
            // Page and NumberOfPages start at 0 and 1 so the loop asks for at least page 1, and
            // each response then replaces the bound. With number_of_pages "3", pages 1, 2 and 3
            // are requested; a missing or unparsable value sets 1 and ends the loop.
            List<JObject> orders = new List<JObject>();
            int Page = 0;
            int NumberOfPages = 1;
            while (Page < NumberOfPages)
            {
                Page++;
                // A copy per page leaves the caller's dictionary unchanged and overwrites any PAGE
                // it already held.
                Dictionary<string, string> pageParams = new Dictionary<string, string>(ParamsDict) { [PAGE] = Page.ToString() };
                JObject data = await MakeGetRequest(ORDERS_REQUEST, pageParams);
                if (data["orders"] is JArray arr)
                {
                    orders.AddRange(arr.OfType<JObject>());
                }
                if (!int.TryParse((string)data["number_of_pages"], out NumberOfPages))
                {
                    NumberOfPages = 1;
                }
            }
            return orders;
        }

        #endregion

        /// <summary>
        /// Overi parovaci kod na adrese e-shopu a vrati prihlasovaci udaje k API
        /// (login, API klic, adresa API).
        /// </summary>
        public async Task<(string, string, string)> VerifyPairingCode(string Code, string lEshopUrl)
        {
            // Inputs are trimmed before validation, so a code made only of spaces is rejected as
            // missing.
            Code = Code?.Trim();
            lEshopUrl = lEshopUrl?.Trim();
            if (string.IsNullOrEmpty(Code))
            {
                throw new Exception("Není zadán párovací kód.");
            }
            if (string.IsNullOrEmpty(lEshopUrl) || !Uri.TryCreate(lEshopUrl, UriKind.Absolute, out _))
            {
                throw new Exception("Není zadána platná adresa e-shopu.");
            }

            // Pairing uses its own short-lived client against the shop address, with a 60 s
            // timeout and no authentication, and disposes it afterwards.
            using (RestClient client = new RestClient(new RestClientOptions(lEshopUrl) { Timeout = TimeSpan.FromMilliseconds(60000) }))
            {
                var request = new RestRequest(PAIRING_REQUEST, Method.Post);
                request.RequestFormat = DataFormat.Json;
                request.AddBody(JsonConvert.SerializeObject(new JObject { { "pairing_code", Code } }), "application/json");
                RestResponse response = await client.ExecuteAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception("Párovací kód se nepodařilo ověřit: " + ErrorFromResponse(response));
                }
                // A body that is not a JSON object throws from JObject.Parse; all three fields
                // must be non-empty or the result is rejected. The tuple order is login, API key,
                // API address.
                JObject data = JObject.Parse(response.Content);
                string login = (string)data["login"];
                string apiKey = (string)data["api_key"];
                string apiUrl = (string)data["api_url"];
                if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(apiKey) || string.IsNullOrEmpty(apiUrl))
                {
                    throw new Exception("Upgates nevrátil přihlašovací údaje k API.");
                }
                return (login, apiKey, apiUrl);
            }
        }

        /// <summary>
        /// Vyhodi vyjimku, pokud se nepodari spojeni s API.
        /// </summary>
        public async Task TestConnection()
        {
            // The language list is requested only for its status; the response itself is
            // discarded.
            await MakeGetRequest(LANGUAGES_REQUEST, null);
        }

        /// <summary>
        /// Vrati ciselnik stavu objednavek (id -> nazev), prvni polozka "" znamena vsechny stavy /
        /// neměnit stav. Bez Force se pouzije uz nacteny ciselnik.
        /// </summary>
        public async Task<Dictionary<string, string>> GetOrderStatuses(bool Force)
        {
            // Returns the held map unless Force is set or the map is null or empty; the returned
            // object is the same instance that is stored in OrderStatusesDict.
            if (!Force && OrderStatusesDict?.Count() > 0)
            {
                return OrderStatusesDict;
            }
            JObject data = await MakeGetRequest(ORDER_STATUSES_REQUEST, null);
            // The "" entry is inserted first so it leads the list; API statuses lacking id or name
            // are skipped, and a repeated id keeps the last name.
            Dictionary<string, string> statuses = new Dictionary<string, string> { { "", "Všechny stavy / neměnit stav" } };
            if (data["statuses"] is JArray arr)
            {
                foreach (JObject o in arr.OfType<JObject>())
                {
                    if (o["id"] != null && o["name"] != null)
                    {
                        statuses[o["id"].ToString()] = o["name"].ToString();
                    }
                }
            }
            OrderStatusesDict = statuses;
            return statuses;
        }

        /// <summary>
        /// Vrati jazyky e-shopu (kod, nazev).
        /// </summary>
        public async Task<List<(string, string)>> GetLanguages()
        {
            JObject data = await MakeGetRequest(LANGUAGES_REQUEST, null);
            List<(string, string)> languages = new List<(string, string)>();
            if (data["languages"] is JArray arr)
            {
                foreach (JObject o in arr.OfType<JObject>())
                {
                    string code = (string)o["code"];
                    // The first entry of each code wins and a missing name falls back to the code,
                    // so the list never holds a duplicate code and ToDictionary below cannot meet
                    // a duplicate key.
                    if (!string.IsNullOrEmpty(code) && !languages.Any(l => l.Item1 == code))
                    {
                        languages.Add((code, (string)o["name"] ?? code));
                    }
                }
            }
            LanguagesDict = languages.ToDictionary(l => l.Item1, l => l.Item2);
            return languages;
        }

        #region Cache objednavek

        /// <summary>
        /// Parses last_update_time with the invariant culture; an absent or unparsable value is
        /// recorded as the current time.
        /// </summary>
        private static DateTime GetOrderLastUpdateTime(JObject order)
        {
            if (DateTime.TryParse((string)order["last_update_time"], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d))
            {
                return d;
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Keys entries by order_number, so orders without a number are not cached and a repeated
        /// number keeps its last occurrence. Each order is stored as compact JSON with its update
        /// time under the current server address; nothing is written when no entry remains.
        /// </summary>
        private void SaveOrdersToCache(List<JObject> orders)
        {
            Dictionary<string, (string, DateTime)> entries = new Dictionary<string, (string, DateTime)>();
            foreach (JObject o in orders)
            {
                string number = (string)o["order_number"];
                if (!string.IsNullOrEmpty(number))
                {
                    entries[number] = (o.ToString(Formatting.None), GetOrderLastUpdateTime(o));
                }
            }
            if (entries.Count() > 0)
            {
                Program.frm1.DbObj.SaveUpgatesOrderCacheMany(GetUpgatesServer(), entries);
            }
        }

        /// <summary>
        /// Stahne do cache objednavky nove nebo zmenene od zadaneho casu.
        /// </summary>
        private async Task<int> SyncChangedOrders(DateTime From)
        {
            // The start time is taken before downloading, so the next sync window begins there and
            // includes orders changed while these pages were loading. LastOrdersSyncTime is set
            // only after fetching and saving succeed; an exception leaves it unchanged.
            DateTime SyncStart = DateTime.Now;
            // The sszzz format sends local time together with its UTC offset, such as +01:00.
            List<JObject> orders = await GetOrdersAllPages(new Dictionary<string, string> { { LAST_UPDATE_TIME_FROM, From.ToString("yyyy-MM-ddTHH:mm:sszzz") } });
            SaveOrdersToCache(orders);
            LastOrdersSyncTime = SyncStart;
            return orders.Count();
        }

        /// <summary>
        /// Znovu stahne vsechny objednavky nove nebo zmenene za poslednich SeedDaysBack dni.
        /// </summary>
        public async Task<(int, DateTime?)> ForceReloadOrders()
        {
            // SeedDaysBack below 1 is raised to 1; the default 7 reloads changes from the last
            // seven days, and 2.5 covers 60 hours. From is returned alongside the number of orders
            // fetched.
            DateTime From = DateTime.Now.AddDays(-1 * (double)Math.Max(1, SeedDaysBack));
            int Count = await SyncChangedOrders(From);
            return (Count, From);
        }

        #endregion

        /// <summary>
        /// Nacte objednavky podle cisla, seznamu cisel, nebo podle datumu a stavu. Objednavky podle
        /// cisel se berou z cache (po synchronizaci zmen), chybejici se stahnou z API.
        /// </summary>
        public async Task<XDocument> GetDataByFilter(string ServerDbName, bool UseDateFilter, DateTime DateFrom, DateTime DateTo, string StatusId, string DokladNumber, List<string> ListOfDoklady = null, List<string> LanguageIds = null)
        {
            List<JObject> orders = new List<JObject>();

            // A single DokladNumber replaces any list that was passed.
            if (!string.IsNullOrEmpty(DokladNumber))
            {
                ListOfDoklady = new List<string> { DokladNumber.Trim() };
            }

            // Lookup by number ignores StatusId, the dates, and the prefix and language filters.
            if (ListOfDoklady?.Count() > 0)
            {
                // Blank entries are dropped and the rest trimmed and deduplicated, e.g. " A1",
                // "A1" and "" become just "A1".
                List<string> numbers = ListOfDoklady.Where(x => !string.IsNullOrEmpty(x)).Select(x => x.Trim()).Distinct().ToList();

                // Changed orders are synced first so cached copies are current; without an earlier
                // sync the window of SeedDaysBack days, at least one, is used.
                await SyncChangedOrders(LastOrdersSyncTime ?? DateTime.Now.AddDays(-1 * (double)Math.Max(1, SeedDaysBack)));

                var cached = Program.frm1.DbObj.GetUpgatesOrderCache(GetUpgatesServer(), numbers);
                List<string> missing = new List<string>();
                foreach (string number in numbers)
                {
                    // Cached orders are added in request order; numbers absent from the cache or
                    // stored with empty JSON are collected for the API.
                    if (cached.TryGetValue(number, out var entry) && !string.IsNullOrEmpty(entry.Item1))
                    {
                        orders.Add(JObject.Parse(entry.Item1));
                    }
                    else
                    {
                        missing.Add(number);
                    }
                }

                // Missing numbers are requested in comma-joined chunks of up to 100, so 250
                // missing numbers go as 100, 100 and 50. Fetched orders are cached and appended
                // after the cached ones; a number the API does not return simply produces no
                // order.
                for (int i = 0; i < missing.Count(); i += 100)
                {
                    List<JObject> fetched = await GetOrdersAllPages(new Dictionary<string, string> { { ORDER_NUMBERS, string.Join(",", missing.GetRange(i, Math.Min(100, missing.Count() - i))) } });
                    SaveOrdersToCache(fetched);
                    orders.AddRange(fetched);
                }
            }
            else
            {
                Dictionary<string, string> ParamsDict = new Dictionary<string, string> { { STATUS_ID, StatusId } };
                if (UseDateFilter)
                {
                    // The date range covers whole days, from 00:00:00 on DateFrom to 23:59:59 on
                    // DateTo, in local time.
                    ParamsDict[CREATION_TIME_FROM] = new DateTime(DateFrom.Year, DateFrom.Month, DateFrom.Day, 0, 0, 0).ToString("yyyy-MM-ddTHH:mm:sszzz");
                    ParamsDict[CREATION_TIME_TO] = new DateTime(DateTo.Year, DateTo.Month, DateTo.Day, 23, 59, 59).ToString("yyyy-MM-ddTHH:mm:sszzz");
                }
                // An empty StatusId is dropped from the query by MakeGetRequest, so orders of all
                // statuses are fetched.
                orders = await GetOrdersAllPages(ParamsDict);
                // All fetched orders are cached before the prefix and language filters run, so the
                // cache also receives orders this call does not return.
                SaveOrdersToCache(orders);

                if (!string.IsNullOrEmpty(OrderNumberPrefix))
                {
                    // The prefix match ignores case; an order without order_number is compared as
                    // "" and is dropped.
                    orders = orders.Where(o => ((string)o["order_number"] ?? "").StartsWith(OrderNumberPrefix, StringComparison.OrdinalIgnoreCase)).ToList();
                }
                if (LanguageIds?.Count() > 0)
                {
                    // Languages match exactly; an order with no language_id is kept only if the
                    // list contains "".
                    orders = orders.Where(o => LanguageIds.Contains((string)o["language_id"] ?? "")).ToList();
                }
            }

            return ConvertUpgatesJsonToXDoc(orders);
        }

        /// <summary>
        /// Builds one lst:order per JSON order under a responsePack root that declares the rsp,
        /// lst, ord and typ prefixes. A null or empty list yields a root with state "error", an
        /// explanatory note and no orders; otherwise state is "ok". orderDetail is appended to each
        /// order before orderHeader and orderSummary, so it comes first among the order's children.
        /// </summary>
        public XDocument ConvertUpgatesJsonToXDoc(List<JObject> orders)
        {
            XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            XNamespace typ = "http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace rsp = "http://www.stormware.cz/schema/version_2/response.xsd";
            XNamespace dat = "http://www.stormware.cz/schema/version_2/data.xsd";
            XNamespace lst = "http://www.stormware.cz/schema/version_2/list.xsd";
            XNamespace ord = "http://www.stormware.cz/schema/version_2/order.xsd";
            XElement responsePack = new XElement(dat + "responsePack", new XAttribute(XNamespace.Xmlns + "rsp", rsp), new XAttribute(XNamespace.Xmlns + "lst", lst), new XAttribute(XNamespace.Xmlns + "ord", ord), new XAttribute(XNamespace.Xmlns + "typ", typ));

            if (orders == null || orders.Count() == 0)
            {
                responsePack.Add(new XAttribute("state", "error"));
                responsePack.Add(new XAttribute("note", "Upgates nevrátil žádná data pro zadaný filtr. Zkuste změnit kritéria filtru."));
                xDoc.Add(responsePack);
                return xDoc;
            }

            responsePack.Add(new XAttribute("state", "ok"));
            responsePack.Add(new XAttribute("note", ""));

            foreach (JObject o in orders)
            {
                string Currency = (string)o["currency_id"] ?? "";
                // Currency counts as foreign only when present and different, ignoring case, from
                // the default currency in the program settings; an order with no currency is
                // treated as home currency.
                bool ForeignCurrency = !string.IsNullOrEmpty(Currency) && !Currency.Equals(Program.frm1.SetObj.OtherSettings.DefaultCurrency, StringComparison.InvariantCultureIgnoreCase);
                string Number = (string)o["order_number"];
                string Id = (string)o["order_id"];
                // A non-integer order_id, including one beyond int range, is replaced by
                // Functions.GenerateIntFromString of the order number, so the id element stays
                // numeric.
                if (!int.TryParse(Id, out _))
                {
                    Id = Functions.GenerateIntFromString(Number ?? "").ToString();
                }

                XElement order = new XElement(lst + "order");
                XElement header = new XElement(ord + "orderHeader");
                header.Add(new XElement(ord + "id", Id));
                header.Add(new XElement(ord + "number", new XElement(typ + "numberRequested", Number)));
                header.Add(new XElement(ord + "numberOrder", Number));
                // variable_symbol falls back to the order number when it is empty.
                header.Add(new XElement(ord + "symVar", string.IsNullOrEmpty((string)o["variable_symbol"]) ? Number : (string)o["variable_symbol"]));
                // The date element is omitted when creation_time is missing or unparsable.
                if (DateTime.TryParse((string)o["creation_time"], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime Created))
                {
                    header.Add(new XElement(ord + "date", Created.ToString("yyyy-MM-dd")));
                }
                header.Add(new XElement(ord + "note", (string)o["customer_note"] ?? ""));

                JObject shipment = o["shipment"] as JObject;
                string IntNote = "";
                // A pickup-point branch is passed on in intNote as "pobocka:", the branch id and a
                // semicolon, e.g. branch 123 gives "pobocka:123;"; otherwise intNote is empty.
                if (!string.IsNullOrEmpty((string)shipment?["branch_id"]))
                {
                    IntNote += "pobocka:" + (string)shipment["branch_id"] + ";";
                }
                header.Add(new XElement(ord + "intNote", IntNote));

                XElement partnerIdentity = new XElement(ord + "partnerIdentity");
                if (o["customer"] is JObject c)
                {
                    // postal_yn true selects the postal_ fields for the delivery address; a JSON
                    // true casts to "True", which bool.TryParse accepts. The billing address
                    // always uses the invoice_ fields.
                    bool postal = c["postal_yn"] != null && bool.TryParse((string)c["postal_yn"], out bool p) && p;
                    partnerIdentity.Add(ConvertUpgatesAddress(c, postal ? "postal" : "invoice", typ + "shipToAddress", typ));
                    partnerIdentity.Add(ConvertUpgatesAddress(c, "invoice", typ + "address", typ));
                }
                header.Add(partnerIdentity);

                if (shipment != null)
                {
                    // The carrier is identified by the shipment code, or by its name when the code
                    // is empty.
                    string carrierCode = !string.IsNullOrEmpty((string)shipment["code"]) ? (string)shipment["code"] : (string)shipment["name"];
                    header.Add(new XElement(ord + "carrier", new XElement(typ + "ids", carrierCode)));
                }

                float ItemsPrice = 0;
                if (o["products"] is JArray products)
                {
                    XElement detail = new XElement(ord + "orderDetail");
                    foreach (JObject item in products.OfType<JObject>())
                    {
                        XElement orderItem = new XElement(ord + "orderItem");
                        string Title = (string)item["title"] ?? "";
                        orderItem.Add(new XElement(ord + "text", Title));
                        if (item["code"] != null) orderItem.Add(new XElement(ord + "code", (string)item["code"]));
                        if (item["order_product_id"] != null) orderItem.Add(new XElement(ord + "id", (string)item["order_product_id"]));
                        // Quantity text is copied unchanged, defaulting to "1"; for the running
                        // sum an unparsable quantity or unit price counts as 0, e.g. quantity 2 at
                        // 149.5 adds 299.
                        string QuantityStr = (string)item["quantity"] ?? "1";
                        orderItem.Add(new XElement(ord + "quantity", QuantityStr));
                        float.TryParse(QuantityStr, NumberStyles.Float, CultureInfo.InvariantCulture, out float Quantity);
                        float.TryParse((string)item["price_per_unit_with_vat"], NumberStyles.Float, CultureInfo.InvariantCulture, out float UnitPrice);
                        ItemsPrice += Quantity * UnitPrice;

                        XElement stockItem = new XElement(typ + "stockItem");
                        string ProductId = (string)item["product_id"];
                        // A numeric product_id is used as is and any other is hashed with
                        // Functions.GenerateIntFromString; without product_id the title is hashed,
                        // and with neither the stockItem carries no id.
                        if (!string.IsNullOrEmpty(ProductId))
                        {
                            stockItem.Add(new XElement(typ + "id", int.TryParse(ProductId, out int pid) ? pid.ToString() : Functions.GenerateIntFromString(ProductId).ToString()));
                        }
                        else if (!string.IsNullOrEmpty(Title))
                        {
                            stockItem.Add(new XElement(typ + "id", Functions.GenerateIntFromString(Title).ToString()));
                        }
                        if (item["ean"] != null) stockItem.Add(new XElement(typ + "EAN", (string)item["ean"]));
                        if (item["weight"] != null) stockItem.Add(new XElement(typ + "fb_hmotMj", (string)item["weight"]));
                        orderItem.Add(new XElement(ord + "stockItem", stockItem));
                        detail.Add(orderItem);
                    }
                    order.Add(detail);
                }

                // order_total wins; only when it is missing or unparsable is the total rebuilt
                // from the item sum plus shipment price_with_vat, e.g. items 299 plus shipping 89
                // gives 388.
                if (!float.TryParse((string)o["order_total"], NumberStyles.Float, CultureInfo.InvariantCulture, out float Total))
                {
                    float.TryParse((string)shipment?["price_with_vat"], NumberStyles.Float, CultureInfo.InvariantCulture, out float ShipmentPrice);
                    Total = ItemsPrice + ShipmentPrice;
                }

                // Cash on delivery adds the payment type and the amount to collect, placed in the
                // foreign or home amount element to match the currency.
                if (o["payment"] is JObject payment && "cash_on_delivery".Equals((string)payment["type"], StringComparison.OrdinalIgnoreCase))
                {
                    header.Add(new XElement(ord + "paymentType", new XElement(typ + "paymentType", "delivery")));
                    header.Add(new XElement(ord + "liquidation", new XElement(typ + (ForeignCurrency ? "amountForeign" : "amountHome"), Functions.ConvertFloatToString(Total, 2))));
                }

                XElement summary = new XElement(ord + "orderSummary");
                // Foreign orders carry the total as priceSum with the currency; home orders put
                // zero in the rate sums and rounding and the whole total in priceNone, with the
                // currency only when one was given.
                if (ForeignCurrency)
                {
                    summary.Add(new XElement(ord + "foreignCurrency", new XElement(typ + "currency", new XElement(typ + "ids", Currency)), new XElement(typ + "priceSum", Functions.ConvertFloatToString(Total, 2))));
                }
                else
                {
                    XElement home = new XElement(ord + "homeCurrency");
                    if (!string.IsNullOrEmpty(Currency)) home.Add(new XElement(typ + "currency", new XElement(typ + "ids", Currency)));
                    home.Add(new XElement(typ + "priceLowSum", "0"));
                    home.Add(new XElement(typ + "priceHighSum", "0"));
                    home.Add(new XElement(typ + "price3Sum", "0"));
                    home.Add(new XElement(typ + "round", new XElement(typ + "priceRound", "0")));
                    home.Add(new XElement(typ + "priceNone", Functions.ConvertFloatToString(Total, 2)));
                    summary.Add(home);
                }
                summary.Add(new XElement(ord + "roundingDocument", "none"));

                order.Add(header);
                order.Add(summary);
                responsePack.Add(order);
            }
            xDoc.Add(responsePack);
            return xDoc;
        }

        /// <summary>
        /// Reads customer fields named with the suffix, e.g. suffix "invoice" reads
        /// firstname_invoice and city_invoice. The name is first and last name trimmed, so two
        /// missing parts give an empty name; company appears only when non-empty, other fields
        /// whenever their key exists. Phone and email have no suffix and repeat in both addresses.
        /// </summary>
        private static XElement ConvertUpgatesAddress(JObject c, string suffix, XName name, XNamespace typ)
        {
            XElement x = new XElement(name);
            x.Add(new XElement(typ + "name", (((string)c["firstname_" + suffix]) + " " + ((string)c["surname_" + suffix])).Trim()));
            if (!string.IsNullOrEmpty((string)c["company_" + suffix])) x.Add(new XElement(typ + "company", (string)c["company_" + suffix]));
            if (c["street_" + suffix] != null) x.Add(new XElement(typ + "street", (string)c["street_" + suffix]));
            if (c["city_" + suffix] != null) x.Add(new XElement(typ + "city", (string)c["city_" + suffix]));
            if (c["postcode_" + suffix] != null) x.Add(new XElement(typ + "zip", (string)c["postcode_" + suffix]));
            if (c["country_id_" + suffix] != null) x.Add(new XElement(typ + "country", new XElement(typ + "ids", (string)c["country_id_" + suffix])));
            if (c["phone"] != null) x.Add(new XElement(typ + "phone", (string)c["phone"]));
            if (c["email"] != null) x.Add(new XElement(typ + "email", (string)c["email"]));
            return x;
        }

        #region Zapis do Upgates

        /// <summary>
        /// Odesle davku objednavek (PUT orders) a vrati chyby podle cisla objednavky.
        /// </summary>
        private async Task<Dictionary<string, string>> PutOrders(List<JObject> OrdersToWrite)
        {
            // Sends up to 100 orders per PUT, so 230 orders go as 100, 100 and 30. An order is
            // reported failed when its confirmation has a number and an updated_yn that does not
            // parse as true; orders missing from the confirmation count as written.
            Dictionary<string, string> errors = new Dictionary<string, string>();
            for (int i = 0; i < OrdersToWrite.Count(); i += 100)
            {
                List<JObject> batch = OrdersToWrite.GetRange(i, Math.Min(100, OrdersToWrite.Count() - i));
                try
                {
                    JObject response = await MakePutRequest(ORDERS_REQUEST, new JObject { { "orders", new JArray(batch) } });
                    if (response["orders"] is JArray arr)
                    {
                        foreach (JObject confirmation in arr.OfType<JObject>())
                        {
                            string number = (string)confirmation["order_number"];
                            if (!string.IsNullOrEmpty(number) && confirmation["updated_yn"] != null && !(bool.TryParse((string)confirmation["updated_yn"], out bool b) && b))
                            {
                                string err = "Aktualizace objednávky se nezdařila. ";
                                if (confirmation["messages"] is JArray messages)
                                {
                                    err += string.Join("; ", messages.Select(m => m is JObject mo ? (string)mo["message"] : (string)m).Where(m => !string.IsNullOrEmpty(m)));
                                }
                                errors[number] = err;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed request marks every order of that batch with the exception message,
                    // and the later batches are still sent.
                    foreach (JObject o in batch)
                    {
                        errors[(string)o["order_number"]] = ex.Message;
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Returns null when the write checkbox on the main form is unchecked and "" otherwise;
        /// callers test only for null.
        /// </summary>
        private string CanWriteData()
        {
            if (!Program.frm1.ChkUpgatesWriteData.Checked)
            {
                return null;
            }
            return "";
        }

        /// <summary>
        /// Zapise k objednavkam cisla zasilek a pripadne zmeni stav. Vraci chyby podle cisla
        /// objednavky.
        /// </summary>
        public async Task<Dictionary<string, string>> WriteTrackingCodesToUpgatesMany(List<(string PohodaNumber, string TrackingCodes, string StatusId)> Orders)
        {
            Dictionary<string, string> errors = new Dictionary<string, string>();
            string allowed = CanWriteData();
            // With writing switched off, or with no orders, nothing is sent and an empty error map
            // is returned, which looks the same to the caller as a fully successful write.
            if (allowed == null || Orders == null || Orders.Count() == 0)
            {
                return errors;
            }

            List<JObject> toWrite = new List<JObject>();
            // Entries without PohodaNumber are skipped; a null tracking code is sent as "" and
            // status_id is included only when given, so no status change is requested for an empty
            // one.
            foreach (var o in Orders.Where(x => !string.IsNullOrEmpty(x.PohodaNumber)))
            {
                JObject jo = new JObject { { "order_number", o.PohodaNumber }, { "tracking_code", o.TrackingCodes ?? "" } };
                if (!string.IsNullOrEmpty(o.StatusId))
                {
                    jo["status_id"] = o.StatusId;
                }
                toWrite.Add(jo);
            }
            return await PutOrders(toWrite);
        }

        /// <summary>
        /// Zapise k objednavkam datum doruceni zasilky. Vraci chyby podle cisla objednavky.
        /// </summary>
        public async Task<Dictionary<string, string>> WriteDeliveredDatesToUpgatesMany(List<(string PohodaNumber, DateTime Value)> Orders)
        {
            Dictionary<string, string> errors = new Dictionary<string, string>();
            string allowed = CanWriteData();
            if (allowed == null || Orders == null || Orders.Count() == 0)
            {
                return errors;
            }

            // Only the calendar date of Value is sent, as yyyy-MM-dd; entries without a number are
            // skipped.
            List<JObject> toWrite = Orders.Where(x => !string.IsNullOrEmpty(x.PohodaNumber))
                .Select(o => new JObject { { "order_number", o.PohodaNumber }, { "delivered_date", o.Value.ToString("yyyy-MM-dd") } }).ToList();
            return await PutOrders(toWrite);
        }

        #endregion
    }
}
