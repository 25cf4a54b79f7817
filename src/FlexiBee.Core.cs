/*
 * Wraps a FlexiBee REST server: it holds connection settings and options, lazily builds one
 * authenticated RestSharp client, and builds relative URLs and query strings for the server's
 * evidences. Reads go through MakeGetRequest. It calls KontrolaKlienta so that a client exists,
 * then KontrolaSpojeni to turn transport, 401 and 403 failures into exceptions, and then parses
 * the body as JSON. The list methods then run ErrorInFlexiBeeResponse on that result and fill
 * dictionaries keyed by company name, filter id or invoice type code. The lock methods post unlock
 * and lock actions for one record, and GetPDFInvoice saves a record's PDF to the temp directory. A
 * non-empty Server must be stored through SetFlexiBeeParams before any request, or KontrolaKlienta
 * throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Authenticators;

namespace TalneZo
{
    /// <summary>
    /// Jádro třídy FlexiBee: nastavení (ukládá se v profilu), REST klient, pomocné metody pro URL,
    /// dotazy, zamykání dokladů a převod JSON odpovědi na XML ve tvaru Pohody.
    /// </summary>
    public partial class FlexiBee
    {
        /// <summary>
        /// Each evidence name serves twice: as the path segment after c/{company}/ and as the key
        /// of the record array under "winstrom" in responses. GetEvidenceBasedOnDbType and
        /// GetDbTypeBasedOnEvidence map the first three to and from the document type.
        /// </summary>
        public const string FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA = "objednavka-prijata";
        public const string FLEXIBEE_EVIDENCE_FAKTURA_VYDANA = "faktura-vydana";
        public const string FLEXIBEE_EVIDENCE_VYDEJKA = "skladovy-pohyb";
        public const string FLEXIBEE_EVIDENCE_FILTR = "filtr";
        public const string FLEXIBEE_EVIDENCE_TYP_FAKTURY_VYDANE = "typ-faktury-vydane";
        public const string FLEXIBEE_EVIDENCE_PRILOHA = "priloha";

        /// <summary>
        /// These are the item collections of the three document evidences. PrepareQueryParams
        /// treats a detail column that starts with any of them as an item column and keeps it only
        /// for the matching evidence. CENIK is the nested price-list column into which image
        /// attachment fields are inserted.
        /// </summary>
        public const string POLOZKY_OBCH_DOKLADU = "polozkyObchDokladu";
        public const string POLOZKY_FAKTURY = "polozkyFaktury";
        public const string SKLADOVE_POLOZKY = "skladovePolozky";
        public const string CENIK = "cenik";

        public const string SARZE_IDCENIK = "idcenik";
        public const string SARZE_CODE = "bb_seznam_sarze";
        public const string EPMTY_TYPE = "empty_type";
        /// <summary>
        /// GetObsahFiltruById treats EMPTY_FILTER as "no filter selected" and returns "" for it.
        /// </summary>
        public const string EMPTY_FILTER = "empty_filter";

        /// <summary>
        /// UnlockIfNeccessary and LockIfNeccessary compare against these states. ZAMEK_OTEVRENO
        /// means there is nothing to do. ZAMEK_ZAMCENO_UCETNI is restored with the
        /// "lock-for-ucetni" action, and any other non-empty state with "lock".
        /// </summary>
        public const string ZAMEK_OTEVRENO = "zamek.otevreno";
        public const string ZAMEK_ZAMCENO_UCETNI = "zamek.zamceno.ucetni";

        public const string DOKLAD_ZUSTAL_ODEMCENY = "Doklad ve FlexiBee se nepodařilo znovu zamknout, zůstal odemčený.";

        public const string LABEL_TRACKSTATUS__1 = "BB_NEPREDANO";
        public const string LABEL_TRACKSTATUS_0 = "BB_NEDORUCENO";
        public const string LABEL_TRACKSTATUS_1 = "BB_DORUCENO";
        public const string LABEL_TRACKSTATUS_2 = "BB_DORUCOVANO";
        public const string LABEL_TRACKSTATUS_3 = "BB_STORNO_ZASILKY";
        public const string LABEL_TRACKSTATUS_4 = "BB_ZASILKA_VRACENA";
        public const string LABEL_TRACKSTATUS_5 = "BB_DOBIRKA_PRIPSANA";
        public const string LABEL_TRACKSTATUS_X = "BB_NEDEFINOVAN";
        public const string LABEL_TRACKSTATUS_0_1 = "BB_CHYBA_DOPRAVCE";
        public const string LABEL_TRACKSTATUS_0_2 = "BB_CHYBA_PRIJEMCE";
        public const string LABEL_TRACKSTATUS_0_3 = "BB_CHYBA_ODESILATEL";
        public const string LABEL_TRACKSTATUS_1_1 = "BB_VYZVEDNUTO_VYDEJ";
        public const string LABEL_TRACKSTATUS_1_2 = "BB_DORUCENO_ADRESA";
        public const string LABEL_TRACKSTATUS_2_1 = "BB_PREDANO_DOPRAVCI";
        public const string LABEL_TRACKSTATUS_2_2 = "BB_NA_CESTE";
        public const string LABEL_TRACKSTATUS_2_3 = "BB_K_VYZVEDNUTI";
        public const string LABEL_TRACKSTATUS_2_4 = "BB_ZPET_ODESILATELI";
        public const string LABEL_TRACKSTATUS_2_5 = "BB_PREDANO_KONC_DOPR";
        public const string LABEL_TRACKSTATUS_3_1 = "BB_STORNO_DOPRAVCE";
        public const string LABEL_TRACKSTATUS_3_2 = "BB_STORNO_PRIJEMCE";
        public const string LABEL_TRACKSTATUS_3_3 = "BB_STORNO_ODESILATEL";

        /// <summary>
        /// One client serves every request of this instance. It stays null until SetFlexiBeeParams
        /// gets a non-empty server. It is disposed and set back to null when the server, user or
        /// password changes or ClearParams runs, so the next request rebuilds it with the current
        /// credentials.
        /// </summary>
        private RestClient _FlexiRestClient;

        //PRIHLASENI

        public string Server { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public string PassEncrypted { get; set; }
        public string CompanyDbName { get; set; }
        public string CompanyYear { get; set; }
        public string FilterName { get; set; }

        //SEZNAMY

        public Dictionary<string, string> FlexiBeeCompaniesDict { get; set; }
        /// <summary>
        /// These dictionaries have the same shape as the filtersDict argument of
        /// GetObsahFiltruById: the outer key is a company name and the inner key a filter id, as in
        /// the per-company dictionaries that GetListOfNamedFilters returns.
        /// </summary>
        public Dictionary<string, Dictionary<string, FlexiBeeFilterItem>> FlexiBeeOrdersFiltersDict { get; set; }
        public Dictionary<string, Dictionary<string, FlexiBeeFilterItem>> FlexiBeeInvoicesFiltersDict { get; set; }
        public Dictionary<string, Dictionary<string, FlexiBeeFilterItem>> FlexiBeeVydejkyFiltersDict { get; set; }
        public Dictionary<string, Dictionary<string, string>> FlexiBeeIssuedInvoicesTypesDict { get; set; }
        public string DefaultFilterNameOrders { get; set; }
        public string DefaultFilterNameInvoices { get; set; }
        public string DefaultFilterNameVydejky { get; set; }
        public string DefaultIssuedInvoicesType { get; set; }

        //VOLBY

        public string DatesInterval { get; set; }
        public bool IncludePDFInvoiceInMail { get; set; }
        public bool KontaktniOsobaVzdyVZodpovedneOsobe { get; set; }
        public bool FindInvoiceByOrderNumber { get; set; }
        public bool UseStitkyTrackstatusV2 { get; set; }
        public bool StitkyTrackstatusV2Created { get; set; }
        public bool VydejkyDobirka { get; set; }
        public bool WriteDataToFlexiBee { get; set; }

        public bool FlexiFaZObj { get; set; }
        public bool FlexiFaZObjMakeVSFromNumberOrder { get; set; }
        public bool FlexiFaZObjSetDUZPFromDateObj { get; set; }
        public bool FlexiFaZObjOdpocetZalohy { get; set; }
        public bool FlexiFaZObjMailFaktury { get; set; }

        public bool ExpeditionFlexiBeeUseSerialNumbers { get; set; }
        public bool ExpeditionFlexiBeeUseVyrobniCisla { get; set; }
        public bool ExpeditionFlexibeeUseBaleni { get; set; }
        public bool ExpeditionFlexiBeeReadSerialNumbersFromFlexiBee { get; set; }
        public string ExpeditionFlexiBeeIDUlozenehoDotazuProSarze { get; set; }
        public bool ExpeditionFlexiBeeWriteSerialNumbersBack { get; set; }

        public FlexiBee()
        {
            DatesInterval = "0";
            // All lists start empty rather than null, so callers can index and add to them without
            // null checks.
            FlexiBeeCompaniesDict = new Dictionary<string, string>();
            FlexiBeeOrdersFiltersDict = new Dictionary<string, Dictionary<string, FlexiBeeFilterItem>>();
            FlexiBeeInvoicesFiltersDict = new Dictionary<string, Dictionary<string, FlexiBeeFilterItem>>();
            FlexiBeeVydejkyFiltersDict = new Dictionary<string, Dictionary<string, FlexiBeeFilterItem>>();
            FlexiBeeIssuedInvoicesTypesDict = new Dictionary<string, Dictionary<string, string>>();
        }

        #region "Nastavení a klient"

        /// <summary>
        /// Stores the login settings and creates the client if there is none. With save = true it
        /// first rejects an empty server, user or password. With save = false, as KontrolaKlienta
        /// calls it, empty values are stored as given, and an empty server means no client is made.
        /// A filter change alone keeps the existing client.
        /// </summary>
        public void SetFlexiBeeParams(string Server, string User, string Pass, string Filter, bool save = false)
        {
            // save = kontrola, že jsou zadané všechny údaje (volá se před načtením dat)
            if (save)
            {
                if (string.IsNullOrEmpty(Server)) throw new Exception("Není zadána adresa FlexiBee serveru.");
                if (string.IsNullOrEmpty(User)) throw new Exception("Není zadáno uživatelské jméno do FlexiBee.");
                if (string.IsNullOrEmpty(Pass)) throw new Exception("Není zadáno heslo do FlexiBee.");
            }

            // Změna serveru nebo přihlášení vyžaduje nového klienta.
            if (_FlexiRestClient != null && (this.Server != Server || this.User != User || this.Pass != Pass))
            {
                // The old client is dropped because its authenticator was built with the old
                // credentials.
                DisposeFlexiRestClient();
            }

            // The check above compares the parameters with the stored properties (this.*), which
            // the parameters shadow. It has to run before these assignments, or nothing would ever
            // look changed.
            this.Server = Server;
            this.User = User;
            this.Pass = Pass;
            this.FilterName = Filter;

            // CompanyYear is overwritten with this fixed value on every call, whatever was stored
            // before.
            this.CompanyYear = "flexibee_2020";

            if (_FlexiRestClient == null && !string.IsNullOrEmpty(this.Server))
            {
                // 30 * 60 * 1000 = 1,800,000 ms, a 30-minute limit for each request. A null user
                // or password is sent as an empty string in the Basic authentication header.
                var options = new RestClientOptions(this.Server)
                {
                    Timeout = TimeSpan.FromMilliseconds(30 * 60 * 1000),
                    Authenticator = new HttpBasicAuthenticator(this.User ?? "", this.Pass ?? "")
                };

                _FlexiRestClient = new RestClient(options);
                // The header is set on the client, so every request made through it carries it,
                // and a rebuilt client gets it again here.
                _FlexiRestClient.AddDefaultHeader("Accept-Charset", "utf-8");
            }
        }

        /// <summary>
        /// With save = true an empty or null name throws, matching the server checks in
        /// SetFlexiBeeParams. Otherwise any value, null included, is stored.
        /// </summary>
        public void SetFlexiBeeCompanyDbName(string CompanyDbName, bool save = false)
        {
            if (save && string.IsNullOrEmpty(CompanyDbName))
            {
                throw new Exception("Není vybrána firma z FlexiBee.");
            }

            this.CompanyDbName = CompanyDbName;
        }

        public string GetFlexiBeeCompanyDbName()
        {
            return CompanyDbName;
        }

        public string GetFlexiBeeServer()
        {
            return Server;
        }

        public string GetFlexiBeeUser()
        {
            return User;
        }

        public string GetFlexiBeePass()
        {
            return Pass;
        }

        /// <summary>
        /// Blanks every login field and drops the client. A later request then reaches
        /// KontrolaKlienta with an empty server, so no client is created and it throws.
        /// </summary>
        public void ClearParams()
        {
            Server = User = Pass = CompanyDbName = FilterName = "";
            DisposeFlexiRestClient();
        }

        /// <summary>
        /// Calling this when the client is already null does nothing, so ClearParams and
        /// SetFlexiBeeParams can both call it freely.
        /// </summary>
        public void DisposeFlexiRestClient()
        {
            if (_FlexiRestClient != null)
            {
                _FlexiRestClient.Dispose();
                _FlexiRestClient = null;
            }
        }

        /// <summary>
        /// Rebuilds the client from the stored settings when it is missing, for example after a
        /// credential change disposed it. It throws if there is still no client, which happens only
        /// when Server is null or empty.
        /// </summary>
        private void KontrolaKlienta()
        {
            if (_FlexiRestClient == null)
            {
                SetFlexiBeeParams(Server, User, Pass, FilterName, false);
            }
            if (_FlexiRestClient == null)
            {
                throw new Exception("Není zadána adresa FlexiBee serveru.");
            }
        }

        /// <summary>
        /// Vyhodí výjimku, když se na server nepodařilo spojit nebo neprošlo přihlášení.
        /// </summary>
        private void KontrolaSpojeni(RestResponse response)
        {
            // Only a null response, a transport failure, 401 and 403 throw here. Other statuses
            // such as 400 or 500 pass through, so callers can read winstrom error details from the
            // body. StatusCode 0 is what RestSharp reports when no HTTP response arrived, so the
            // message carries its ErrorMessage or exception text.
            if (response == null)
            {
                throw new Exception("FlexiBee neodpovídá.");
            }
            if (response.StatusCode == 0)
            {
                throw new Exception("Nepodařilo se spojit s FlexiBee serverem " + Server + ". " + (response.ErrorMessage ?? response.ErrorException?.Message ?? ""));
            }
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw Functions.CreateException("Nepodařilo se přihlásit do FlexiBee, zkontrolujte uživatelské jméno a heslo.", response.StatusCode.ToString());
            }
            if (response.StatusCode == HttpStatusCode.Forbidden)
            {
                throw Functions.CreateException("Uživatel nemá ve FlexiBee k této operaci oprávnění. " + ErrorInFlexiBeeResponse(response.Content), response.StatusCode.ToString());
            }
        }

        /// <summary>
        /// Vrací text chyby z odpovědi winstrom (success = false), jinak "".
        /// </summary>
        private string ErrorInFlexiBeeResponse(string content)
        {
            // For example,
            // {"winstrom":{"success":"false","message":"A","results":[{"errors":[{"message":"B"}]}]}}
            // gives "A B". It returns "" when content is null or empty, or when success is missing
            // or anything other than "false" (compared case-insensitively). It returns a fixed
            // text when success is false but no message is found. A body that is not a JSON object
            // does not throw; the parse error plus the content shortened by
            // Functions.TruncateString comes back as the error instead.
            string ret = "";
            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    JObject resp = JObject.Parse(content);
                    JObject winstrom = resp?["winstrom"] as JObject;
                    if (winstrom != null && winstrom["success"] != null && winstrom["success"].ToString().Equals("false", StringComparison.OrdinalIgnoreCase))
                    {
                        List<string> messages = new List<string>();
                        if (winstrom["message"] != null && !string.IsNullOrEmpty(winstrom["message"].ToString()))
                        {
                            messages.Add(winstrom["message"].ToString());
                        }
                        if (winstrom["results"] is JArray results)
                        {
                            foreach (JToken result in results)
                            {
                                if (result?["errors"] is JArray errors)
                                {
                                    foreach (JToken error in errors)
                                    {
                                        string msg = (string)error?["message"];
                                        if (!string.IsNullOrEmpty(msg))
                                        {
                                            messages.Add(msg);
                                        }
                                    }
                                }
                            }
                        }
                        ret = messages.Count > 0 ? string.Join(" ", messages) : "FlexiBee vrátilo chybu bez popisu.";
                    }
                }
                catch (Exception ex)
                {
                    ret = "Chyba při parsování odpovědi z FlexiBee: " + ex.Message + Environment.NewLine + Functions.TruncateString(content, 200);
                }
            }
            return ret;
        }

        #endregion

        #region "URL a dotazy"

        /// <summary>
        /// Any type value not listed here yields "", which PrepareUrlWithParameters then rejects
        /// with an exception.
        /// </summary>
        public string GetEvidenceBasedOnDbType(Db.DbType dbType)
        {
            string ret = "";
            switch (dbType)
            {
                case Db.DbType.Orders:
                    ret = FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA;
                    break;
                case Db.DbType.Invoices:
                    ret = FLEXIBEE_EVIDENCE_FAKTURA_VYDANA;
                    break;
                case Db.DbType.Vydejky:
                    ret = FLEXIBEE_EVIDENCE_VYDEJKA;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// This is the inverse of GetEvidenceBasedOnDbType for the three document evidences. Any
        /// other text, null included, falls to default and gives Individual.
        /// </summary>
        public Db.DbType GetDbTypeBasedOnEvidence(string evidence)
        {
            switch (evidence)
            {
                case FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA:
                    return Db.DbType.Orders;
                case FLEXIBEE_EVIDENCE_FAKTURA_VYDANA:
                    return Db.DbType.Invoices;
                case FLEXIBEE_EVIDENCE_VYDEJKA:
                    return Db.DbType.Vydejky;
                default:
                    return Db.DbType.Individual;
            }
        }

        /// <summary>
        /// Evidence položek dokladu podle evidence dokladu.
        /// </summary>
        private static string GetItemsEvidence(string evidence)
        {
            // An empty result for any other evidence means PrepareQueryParams drops every item
            // column for it.
            switch (evidence)
            {
                case FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA:
                    return POLOZKY_OBCH_DOKLADU;
                case FLEXIBEE_EVIDENCE_FAKTURA_VYDANA:
                    return POLOZKY_FAKTURY;
                case FLEXIBEE_EVIDENCE_VYDEJKA:
                    return SKLADOVE_POLOZKY;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Vrací relativní URL: c/{firma}/{evidence}.json, s filtrem c/{firma}/{evidence}/({filtr}).json.
        /// Evidence může být i cesta (např. uzivatelsky-dotaz/1/call).
        /// </summary>
        public string PrepareUrlWithParameters(string company, string evidence, string filter = "", bool skipCheckingApiName = false)
        {
            // For example, company "demo", evidence "faktura-vydana" and filter " stav = 1 " give
            // "c/demo/faktura-vydana/" + the escaped "(stav = 1)" + ".json", with the spaces sent
            // as %20. Company and filter go through Uri.EscapeDataString, so slashes or spaces in
            // them stay inside one path segment. Evidence is not escaped, which lets it carry a
            // multi-segment path. A null, empty or whitespace-only filter is left out.
            if (string.IsNullOrEmpty(company))
            {
                throw new Exception("Není vybrána firma z FlexiBee.");
            }
            if (string.IsNullOrEmpty(evidence))
            {
                throw new Exception("Není určena evidence FlexiBee.");
            }

            string url = "c/" + Uri.EscapeDataString(company) + "/" + evidence;
            if (!string.IsNullOrEmpty(filter?.Trim()))
            {
                url += "/" + Uri.EscapeDataString("(" + filter.Trim() + ")");
            }
            return url + ".json";
        }

        /// <summary>
        /// Parametry dotazu: detail=custom:sloupce (u dokladů jen položky, které patří k evidenci),
        /// add-row-count, limit=0 (všechny záznamy) a u obrázků přílohy ceníku.
        /// </summary>
        public Dictionary<string, string> PrepareQueryParams(List<string> columns = null, string agenda = "", bool addRowCount = false, bool allRecords = false, bool withImages = false)
        {
            // For example, columns ["kod", "polozkyFaktury(cenik(kod))",
            // "polozkyObchDokladu(kod)"] with agenda "faktura-vydana" and withImages true give
            // detail
            // "custom:kod,polozkyFaktury(cenik(id,prilohy(id,nazSoub,contentType,hlavni),kod))".
            // The order-items column is dropped because it belongs to another evidence. Non-item
            // columns pass unchanged. If every column is skipped, detail is just "custom:", and
            // null or empty columns add no detail parameter at all.
            Dictionary<string, string> query = new Dictionary<string, string>();

            if (columns != null && columns.Count() > 0)
            {
                List<string> usedColumns = new List<string>();
                string itemsEvidence = GetItemsEvidence(agenda);
                List<string> allItemsEvidences = new List<string> { POLOZKY_OBCH_DOKLADU, POLOZKY_FAKTURY, SKLADOVE_POLOZKY };

                foreach (string column in columns)
                {
                    if (string.IsNullOrEmpty(column))
                    {
                        continue;
                    }
                    // The collection name is the text before the first "(", so
                    // "polozkyFaktury(cenik(kod))" is matched as "polozkyFaktury".
                    string columnName = column.Split('(')[0];
                    if (allItemsEvidences.Contains(columnName))
                    {
                        if (columnName != itemsEvidence)
                        {
                            continue;
                        }
                        if (withImages)
                        {
                            // The attachment fields go right after "cenik(" so they sit inside the
                            // existing price-list selection. A matching item column without
                            // "cenik(" is added unchanged.
                            usedColumns.Add(column.Replace(CENIK + "(", CENIK + "(id,prilohy(id,nazSoub,contentType,hlavni),"));
                            continue;
                        }
                    }
                    usedColumns.Add(column);
                }
                query["detail"] = "custom:" + string.Join(",", usedColumns);
            }
            if (addRowCount)
            {
                query["add-row-count"] = "true";
            }
            if (allRecords)
            {
                query["limit"] = "0";
            }
            return query;
        }

        /// <summary>
        /// Each key and value is escaped on its own, and the pairs are joined with "&amp;". The
        /// result is appended after "?", or after "&amp;" if the URL already has a query. For
        /// example, "c/demo/filtr.json" with detail=custom:id and limit=0 becomes
        /// "c/demo/filtr.json?detail=custom%3Aid&amp;limit=0". Null values become empty, and a null
        /// or empty query leaves the URL as it is.
        /// </summary>
        private static string AddQueryToUrl(string url, Dictionary<string, string> query)
        {
            if (query != null && query.Count > 0)
            {
                string q = string.Join("&", query.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
                url += (url.Contains("?") ? "&" : "?") + q;
            }
            return url;
        }

        /// <summary>
        /// GET na FlexiBee, vrací načtený JSON (i s chybou success=false), nebo null při prázdné odpovědi.
        /// </summary>
        public async Task<JObject> MakeGetRequest(string url, Dictionary<string, string> query = null)
        {
            // Any non-empty body is parsed whatever the status, so a 400 carrying a winstrom error
            // still returns an object for ErrorInFlexiBeeResponse. An empty body with 200 returns
            // null. An empty body with any other status throws with the numeric code. A body that
            // is not a JSON object throws with a shortened copy of it.
            KontrolaKlienta();

            var request = new RestRequest(AddQueryToUrl(url, query), Method.Get);
            var response = await _FlexiRestClient.ExecuteAsync(request);
            KontrolaSpojeni(response);

            JObject ret = null;
            if (!string.IsNullOrEmpty(response.Content))
            {
                try
                {
                    ret = JObject.Parse(response.Content);
                }
                catch (Exception ex)
                {
                    throw Functions.CreateException("Chyba při parsování odpovědi z FlexiBee: " + ex.Message + Environment.NewLine + Functions.TruncateString(response.Content, 200), response.StatusCode.ToString());
                }
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                throw Functions.CreateException("FlexiBee vrátilo chybu " + (int)response.StatusCode + " " + response.StatusDescription, response.StatusCode.ToString());
            }
            return ret;
        }

        public JObject PreparePostData(Dictionary<string, object> data)
        {
            JObject winstrom = new JObject(new JProperty("@version", "1.0"));
            if (data != null)
            {
                foreach (KeyValuePair<string, object> pair in data)
                {
                    winstrom[pair.Key] = pair.Value == null ? JValue.CreateNull() : JToken.FromObject(pair.Value);
                }
            }
            return new JObject(new JProperty("winstrom", winstrom));
        }

        /// <summary>
        /// Looks in resp.winstrom[agenda] and returns the first record whose id parses as an int
        /// equal to id. Because ids are compared as numbers, both "42" and 42 match 42, and records
        /// with non-numeric ids are skipped. A missing array or no match gives null.
        /// </summary>
        public JObject GetItemFromFlexiBeeResponse(JObject resp, int id, string agenda)
        {
            if (resp?["winstrom"]?[agenda] is JArray items)
            {
                foreach (JToken item in items)
                {
                    if (item is JObject itemObj && itemObj["id"] != null && int.TryParse(itemObj["id"].ToString(), out int itemId) && itemId == id)
                    {
                        return itemObj;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up the company first and then the filter id, and returns that filter's obsahFiltru
        /// text. A null or empty id, EMPTY_FILTER, an empty company, a null dictionary, a missing
        /// level or a null entry each give "".
        /// </summary>
        public string GetObsahFiltruById(string filterId, string company, Dictionary<string, Dictionary<string, FlexiBeeFilterItem>> filtersDict)
        {
            if (string.IsNullOrEmpty(filterId) || filterId == EMPTY_FILTER || string.IsNullOrEmpty(company) || filtersDict == null)
            {
                return "";
            }
            if (filtersDict.TryGetValue(company, out Dictionary<string, FlexiBeeFilterItem> filters) && filters != null
                && filters.TryGetValue(filterId, out FlexiBeeFilterItem filter) && filter != null)
            {
                return filter.obsahFiltru ?? "";
            }
            return "";
        }

        #endregion

        #region "Zamykání dokladů"

        /// <summary>
        /// Odemkne doklad, pokud je zamčený (zamekK jiný než otevřeno).
        /// </summary>
        public async Task UnlockIfNeccessary(Db.DbType dbType, string company, int id, string lockState)
        {
            // Does nothing for an empty state or ZAMEK_OTEVRENO. Otherwise it posts an "unlock"
            // action for the record to its evidence URL. Exceptions from the save call are not
            // caught here. LockIfNeccessary takes the same lockState and restores the lock.
            if (!string.IsNullOrEmpty(lockState) && lockState != ZAMEK_OTEVRENO)
            {
                string agenda = GetEvidenceBasedOnDbType(dbType);
                Dictionary<string, object> data = new Dictionary<string, object>
                {
                    [agenda] = new Dictionary<string, object>
                    {
                        ["id"] = id.ToString(),
                        ["@action"] = "unlock"
                    }
                };
                await MakeSaveRequest(PrepareUrlWithParameters(company, agenda), PreparePostData(data));
            }
        }

        /// <summary>
        /// Vrátí doklad do původního zamčeného stavu. False, když se zamknutí nepovedlo.
        /// </summary>
        public async Task<bool> LockIfNeccessary(Db.DbType dbType, string company, int id, string lockState)
        {
            // Re-locks with "lock-for-ucetni" for ZAMEK_ZAMCENO_UCETNI and with "lock" for any
            // other locked state. Every exception from the request is caught and reported only as
            // false, so the caller must check the result to learn that the record stayed unlocked.
            // It also returns true when nothing needed locking.
            if (!string.IsNullOrEmpty(lockState) && lockState != ZAMEK_OTEVRENO)
            {
                string agenda = GetEvidenceBasedOnDbType(dbType);
                Dictionary<string, object> data = new Dictionary<string, object>
                {
                    [agenda] = new Dictionary<string, object>
                    {
                        ["id"] = id.ToString(),
                        ["@action"] = lockState == ZAMEK_ZAMCENO_UCETNI ? "lock-for-ucetni" : "lock"
                    }
                };
                try
                {
                    await MakeSaveRequest(PrepareUrlWithParameters(company, agenda), PreparePostData(data));
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region "Seznamy"

        /// <summary>
        /// Seznam firem na serveru: dbNazev -> nazev.
        /// </summary>
        public async Task<Dictionary<string, string>> GetListOfCompanies()
        {
            // "c.json" has no company segment; it asks the server itself for its companies.
            // Winstrom errors in the response are rethrown as exceptions.
            Dictionary<string, string> ret = new Dictionary<string, string>();
            JObject resp = await MakeGetRequest("c.json");
            string err = ErrorInFlexiBeeResponse(resp?.ToString(Formatting.None));
            if (!string.IsNullOrEmpty(err))
            {
                throw new Exception(err);
            }

            // The company node may be a single object instead of an array, so both forms are
            // handled, and anything else yields an empty list. Entries without dbNazev are
            // skipped, a missing nazev falls back to dbNazev, and a repeated dbNazev keeps the
            // last entry.
            JToken companies = resp?["companies"]?["company"];
            IEnumerable<JToken> list = companies is JArray arr ? arr : (companies is JObject ? new[] { companies } : Enumerable.Empty<JToken>());
            foreach (JToken company in list)
            {
                string dbNazev = (string)company?["dbNazev"];
                if (!string.IsNullOrEmpty(dbNazev))
                {
                    ret[dbNazev] = (string)company["nazev"] ?? dbNazev;
                }
            }
            return ret;
        }

        /// <summary>
        /// Uložené filtry firmy rozdělené podle evidence (beanKey): objednávky, faktury, výdejky; klíč je id filtru.
        /// </summary>
        public async Task<(Dictionary<string, FlexiBeeFilterItem> orders, Dictionary<string, FlexiBeeFilterItem> invoices, Dictionary<string, FlexiBeeFilterItem> vydejky)> GetListOfNamedFilters(string company)
        {
            // Loads every saved filter of the company (allRecords sets limit=0) with the columns
            // in FiltrColumnList, then sorts them by beanKey. Filters without an id, or with a
            // beanKey of another evidence, are dropped, and a duplicate id overwrites the earlier
            // entry.
            var orders = new Dictionary<string, FlexiBeeFilterItem>();
            var invoices = new Dictionary<string, FlexiBeeFilterItem>();
            var vydejky = new Dictionary<string, FlexiBeeFilterItem>();

            JObject resp = await MakeGetRequest(PrepareUrlWithParameters(company, FLEXIBEE_EVIDENCE_FILTR), PrepareQueryParams(FiltrColumnList, "", false, true));
            string err = ErrorInFlexiBeeResponse(resp?.ToString(Formatting.None));
            if (!string.IsNullOrEmpty(err))
            {
                throw new Exception(err);
            }

            if (resp?["winstrom"]?[FLEXIBEE_EVIDENCE_FILTR] is JArray filters)
            {
                foreach (JToken f in filters)
                {
                    string id = (string)f?["id"];
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }
                    FlexiBeeFilterItem item = new FlexiBeeFilterItem { id = id, nazev = (string)f["nazev"], obsahFiltru = (string)f["obsahFiltru"] };
                    // beanKey has its hyphens removed and is lower-cased before the suffix test,
                    // so keys ending in "Objednavka-Prijata" or "objednavkaPrijata" both end with
                    // "objednavkaprijata". A missing beanKey becomes "" and matches nothing.
                    string beanKey = ((string)f["beanKey"] ?? "").Replace("-", "").ToLowerInvariant();
                    if (beanKey.EndsWith("objednavkaprijata"))
                    {
                        orders[id] = item;
                    }
                    else if (beanKey.EndsWith("fakturavydana"))
                    {
                        invoices[id] = item;
                    }
                    else if (beanKey.EndsWith("skladovypohyb"))
                    {
                        vydejky[id] = item;
                    }
                }
            }
            return (orders, invoices, vydejky);
        }

        /// <summary>
        /// Typy vydaných faktur firmy: kod -> nazev.
        /// </summary>
        public async Task<Dictionary<string, string>> GetListOfIssuedInvoicesTypes(string company)
        {
            // Loads all invoice types with the columns in IssuedInvoicesTypesColumnList. Each kod
            // goes through RemoveCode before it is used as the key. Entries whose result is empty
            // are skipped, and a missing nazev is stored as "".
            Dictionary<string, string> ret = new Dictionary<string, string>();
            JObject resp = await MakeGetRequest(PrepareUrlWithParameters(company, FLEXIBEE_EVIDENCE_TYP_FAKTURY_VYDANE), PrepareQueryParams(IssuedInvoicesTypesColumnList, "", false, true));
            string err = ErrorInFlexiBeeResponse(resp?.ToString(Formatting.None));
            if (!string.IsNullOrEmpty(err))
            {
                throw new Exception(err);
            }

            if (resp?["winstrom"]?[FLEXIBEE_EVIDENCE_TYP_FAKTURY_VYDANE] is JArray types)
            {
                foreach (JToken t in types)
                {
                    string kod = RemoveCode((string)t?["kod"]);
                    if (!string.IsNullOrEmpty(kod))
                    {
                        ret[kod] = (string)t["nazev"] ?? "";
                    }
                }
            }
            return ret;
        }

        #endregion

        #region "PDF"

        /// <summary>
        /// Stáhne PDF dokladu do dočasného souboru. Jazyk tisku podle země doručení.
        /// </summary>
        public async Task<(string path, string err)> GetPDFInvoice(string company, Db.DbType dbType, int id, string number, string country)
        {
            // Every failure, including those from KontrolaKlienta and KontrolaSpojeni, is caught
            // and returned in err with path left as "". On success err is "" and path names the
            // written file. The URL addresses the record by id under its evidence with a .pdf
            // suffix, and report-lang is set from the country.
            string path = "";
            string err = "";
            try
            {
                KontrolaKlienta();

                string lang = "en";
                // For example, " at " is trimmed and upper-cased to "AT" and gives "de". A null or
                // empty country and "CZ" give "cs", "SK" gives "sk", and any other code keeps
                // "en".
                switch ((country ?? "").Trim().ToUpperInvariant())
                {
                    case "":
                    case "CZ":
                        lang = "cs";
                        break;
                    case "SK":
                        lang = "sk";
                        break;
                    case "DE":
                    case "AT":
                        lang = "de";
                        break;
                }

                string url = "c/" + Uri.EscapeDataString(company ?? "") + "/" + GetEvidenceBasedOnDbType(dbType) + "/" + id.ToString() + ".pdf";
                var request = new RestRequest(AddQueryToUrl(url, new Dictionary<string, string> { ["report-lang"] = lang }), Method.Get);
                request.AddHeader("Accept", "application/pdf");
                var response = await _FlexiRestClient.ExecuteAsync(request);
                KontrolaSpojeni(response);

                if (response.StatusCode == HttpStatusCode.OK && response.RawBytes != null && response.RawBytes.Length > 0)
                {
                    // The file name keeps only letters, digits, '-' and '_' from number, or from
                    // id when number is null, so "FV/0015" becomes "FV0015". If nothing is left,
                    // the id is used. A file with the same name in the temp directory is
                    // overwritten.
                    string name = new string((number ?? id.ToString()).Where(c => char.IsLetterOrDigit(c) || c == '-' || c == '_').ToArray());
                    if (string.IsNullOrEmpty(name))
                    {
                        name = id.ToString();
                    }
                    path = Path.Combine(Path.GetTempPath(), name + ".pdf");
                    File.WriteAllBytes(path, response.RawBytes);
                }
                else
                {
                    // A non-OK status or an empty body is reported with the winstrom error text if
                    // there is one, otherwise with the document number and the numeric status.
                    err = ErrorInFlexiBeeResponse(response.Content);
                    if (string.IsNullOrEmpty(err))
                    {
                        err = "FlexiBee nevrátilo PDF dokladu " + number + " (" + (int)response.StatusCode + ").";
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return (path, err);
        }

        #endregion
    }
}
