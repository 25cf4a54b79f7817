/*
 * Core of the Balikobot client: it keeps the API credentials, one RestSharp client for API v1, the
 * data of the shipment being prepared, and the shared request helper. CallAsync is the single path
 * to the API. It needs SetUserData first, sends GET or POST with Basic authentication, and returns
 * the parsed JSON body. Callers then read the status with ConvertStatus and raise their own errors
 * for codes such as 409 or 403. GetBalbotDataOneShipper builds a carrier's code list from
 * GetServicesAsync, GetBranchesAsync, GetManipulationUnitsAsync and GetAdrUnits, collecting
 * failures as text instead of throwing. AddAsync and AddB2AAsync store their parameters in public
 * fields before delegating, so those fields keep the values of the last call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace TalneZo
{
    /// <summary>
    /// Jádro třídy pro práci s Balíkobotem přes API v1: přihlašovací údaje, REST klient, data připravované zásilky a volání API.
    /// </summary>
    public partial class Balikobot
    {
        /// <summary>
        /// Data zásilky; čtení chybějícího klíče vrací null (např. Data["data"][OPTION_ORDER] ?? "").
        /// </summary>
        public class DataZasilky : Dictionary<string, object>
        {
            /// <summary>
            /// Hides the Dictionary indexer, so a missing key reads as null instead of throwing
            /// KeyNotFoundException. It applies only when the object is accessed as DataZasilky or
            /// through dynamic; through a Dictionary&lt;string, object&gt; reference, the base
            /// indexer throws as usual.
            /// </summary>
            public new object this[string key]
            {
                get { return TryGetValue(key, out object value) ? value : null; }
                set { base[key] = value; }
            }
        }

        // Adresy API lze přesměrovat proměnnými prostředí (např. na lokální náhradu API).
        public const string API_URL_PROMENNA = "TALNEZO_BB_API_URL";
        public const string API_URL_V2_PROMENNA = "TALNEZO_BB_API_URL_V2";

        /// <summary>
        /// Created once in the constructor with apiUrl as its base address and shared by CallAsync
        /// and GetLabelData; DisposeBBRestClient releases it.
        /// </summary>
        protected readonly RestClient _BBRestSharpClient; //klient pro rest api balikobota ve verzi v1
        /// <summary>
        /// A field initializer runs before the constructor body, so the environment variable is
        /// read when each instance is created, and the constructor already sees the resolved URL.
        /// </summary>
        private string apiUrl = NactiApiUrl(API_URL_PROMENNA, "https://api.balikobot.cz");

        /// <summary>
        /// apiUser and apiKey stay null or empty until SetUserData runs, and CallAsync throws in
        /// that state.
        /// </summary>
        protected string apiUser;
        protected string apiKey;
        /// <summary>
        /// Left as 0 when the shop id text is null or not an integer.
        /// </summary>
        protected int shopId;

        /// <summary>
        /// Klíče: "data" (DataZasilky), "shipper" (string), "isService", "isCustomer", "isCashOnDelivery" (bool).
        /// </summary>
        public Dictionary<string, dynamic> Data;

        // číselník dopravců (služby, pobočky, manipulační jednotky)
        public Dictionary<string, Shipper> AllShippersData { get; set; }

        // parametry vytváření zásilek, nastavuje AddAsync / AddB2AAsync
        public bool CheckCosts;
        /// <summary>
        /// These four fields and ListOfOptionsMulti are overwritten on every AddAsync call with the
        /// full argument list and are not reset by Clean.
        /// </summary>
        public bool ReturnFinalCarrierId;
        public bool CreateNewEid;
        public string PrefferedEid;
        public List<RecordOptionsMulti> ListOfOptionsMulti;

        public Balikobot()
        {
            // The timeout is 30 minutes and applies to every request sent through this client,
            // including label downloads.
            RestClientOptions BBRestOptions = new RestClientOptions(apiUrl)
            {
                Timeout = TimeSpan.FromMilliseconds(1800000)
            };
            _BBRestSharpClient = new RestClient(BBRestOptions);
            // Called so Data is never null after construction.
            Clean();
        }

        /// <summary>
        /// Adresa API z proměnné prostředí Promenna, jinak Vychozi.
        /// </summary>
        public static string NactiApiUrl(string Promenna, string Vychozi)
        {
            string url = Environment.GetEnvironmentVariable(Promenna);
            // Whitespace around the value is removed, and so are all trailing slashes, so
            // CallAsync's "/" + path cannot produce a double slash. An unset or blank variable
            // falls back to Vychozi.
            return string.IsNullOrWhiteSpace(url) ? Vychozi : url.Trim().TrimEnd('/');
        }

        public virtual void DisposeBBRestClient()
        {
            if (_BBRestSharpClient is object)
            {
                _BBRestSharpClient.Dispose();
            }
        }

        /// <summary>
        /// Both credentials are trimmed, and null stays null. int.TryParse writes 0 into shopId on
        /// failure, so a bad ShopId silently becomes 0.
        /// </summary>
        public void SetUserData(string ApiUser, string ApiKey, string ShopId)
        {
            apiUser = ApiUser?.Trim();
            apiKey = ApiKey?.Trim();
            int.TryParse(ShopId?.Trim(), out shopId);
        }

        /// <summary>
        /// Vymaže data připravované zásilky.
        /// </summary>
        public void Clean()
        {
            // A new dictionary replaces the old one instead of clearing it, so code still holding
            // the previous Data or DataZasilky keeps its contents.
            Data = new Dictionary<string, dynamic>
            {
                { "data", new DataZasilky() },
                { "shipper", null },
                { "isService", false },
                { "isCustomer", false },
                { "isCashOnDelivery", false }
            };
        }

        /// <summary>
        /// Zavolá operaci req API v1 na cestě /{path}/{req}[/{url}]; bez dat GET, s daty POST s JSON tělem.
        /// </summary>
        protected async Task<Dictionary<string, object>> CallAsync(string req, string path, JToken data = null, string url = null)
        {
            if (string.IsNullOrEmpty(apiUser) || string.IsNullOrEmpty(apiKey))
            {
                throw new Exception("Není zadáno API uživatelské jméno nebo API klíč.");
            }

            // The HTTP method follows only from whether data is given: no data means GET, and any
            // JToken, even an empty object, means POST.
            Method method = data == null ? Method.Get : Method.Post;
            // The carrier code comes first in the path. For example, CallAsync(REQUEST_ADR_UNITS,
            // shipper) requests /{shipper}/{REQUEST_ADR_UNITS}, and a non-empty url adds one more
            // segment.
            string resource = "/" + path + "/" + req;
            if (!string.IsNullOrEmpty(url))
            {
                resource = resource + "/" + url;
            }
            var request = new RestRequest(resource, method);
            // Standard HTTP Basic authentication: the UTF-8 bytes of "user:key", Base64-encoded.
            request.AddHeader("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(apiUser + ":" + apiKey)));

            // Every link is null-conditional, so a missing form or settings object gives null and
            // no header. Two known source names are sent with fixed capitalization, and any other
            // non-empty value is sent as it is.
            string zdroj = Program.frm1?.SetObj?.OtherSettings?.ActualDataSource;
            if (zdroj == "pohoda")
            {
                request.AddHeader("X-Welbedor", "Pohoda");
            }
            else if (zdroj == "flexibee")
            {
                request.AddHeader("X-Welbedor", "Flexibee");
            }
            else if (!string.IsNullOrEmpty(zdroj))
            {
                request.AddHeader("X-Welbedor", zdroj);
            }

            if (data is object)
            {
                request.AddHeader("Content-Type", "application/json");
                // The body is serialized here by Newtonsoft and handed over as ready JSON text,
                // with the content type given explicitly.
                request.RequestFormat = DataFormat.None;
                request.AddBody(data.ToString(Formatting.Indented), "application/json");
            }

            RestResponse response = await _BBRestSharpClient.ExecuteAsync(request);
            // Only the HTTP 401 and 403 codes are treated as bad credentials here. Status codes
            // inside the JSON body, such as "403" for an inactive carrier, are left to the
            // callers.
            if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
            {
                throw Functions.CreateException("Neplatné přihlášení k Balíkobotu. Patrně jste zadali chybné přihlašovací údaje.", response.StatusCode.ToString());
            }
            // An empty body covers both transport failures and empty replies. The RestSharp error
            // message is preferred, and the HTTP status description is used otherwise.
            if (string.IsNullOrWhiteSpace(response.Content))
            {
                string chyba = !string.IsNullOrEmpty(response.ErrorMessage) ? response.ErrorMessage : response.StatusDescription;
                throw Functions.CreateException("Balíkobot nevrátil žádnou odpověď. " + chyba, EXCEPTION_SERVER_ERROR.ToString());
            }
            try
            {
                // Nested objects and arrays come back as JObject and JArray values, which is why
                // callers cast fields such as "service_types" or "units". A body of literal JSON
                // null gives an empty dictionary.
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(response.Content) ?? new Dictionary<string, object>();
            }
            catch (JsonException ex)
            {
                throw Functions.CreateException("Balíkobot vrátil odpověď, které program nerozumí. " + ex.Message, EXCEPTION_SERVER_ERROR.ToString());
            }
        }

        /// <summary>
        /// Status z odpovědi jako text, např. 200, "200" i 200.0 dají "200"; null zůstane null.
        /// </summary>
        public string ConvertStatus(object status)
        {
            // A JValue is unwrapped first, so a status taken straight from a JObject and one taken
            // from the top-level dictionary are handled the same way.
            if (status is JValue jv)
            {
                status = jv.Value;
            }
            if (status == null)
            {
                return null;
            }
            // Floating values are rounded to a whole number. For example, 200.0 gives "200", and
            // 200.6 would give "201". Integers and strings go through ToString and Trim, so " 200
            // " gives "200".
            if (status is double || status is float || status is decimal)
            {
                return Convert.ToInt64(status).ToString();
            }
            return status.ToString().Trim();
        }

        /// <summary>
        /// Parametry zásilky, které lze u dopravce zadat.
        /// </summary>
        public List<string> GetOptions(string shipper)
        {
            // For a known carrier, the list stored in OPTIONS_PODLE_DOPRAVCE itself is returned,
            // so changing it changes the table. An unknown, null or empty code gets a fresh empty
            // list.
            if (!string.IsNullOrEmpty(shipper) && OPTIONS_PODLE_DOPRAVCE.TryGetValue(shipper, out List<string> options))
            {
                return options;
            }
            return new List<string>();
        }

        /// <summary>
        /// EID zásilky: zadané preferované EID (zabraňuje duplicitním štítkům), jinak nové jedinečné EID z čísla objednávky a času.
        /// </summary>
        public string GetEid(string shipper, string order, bool isB2A, string prefferedEid)
        {
            if (!string.IsNullOrEmpty(prefferedEid))
            {
                // A preferred EID is used as given, only cut to its first 40 characters.
                return prefferedEid.Length > MAX_DELKA_EID ? prefferedEid.Substring(0, MAX_DELKA_EID) : prefferedEid;
            }
            // Only letters, digits, '-' and '_' are kept from the order number. For example, "OBJ
            // 12/3" becomes "OBJ123", and a null order becomes empty.
            string zaklad = new string((order ?? "").Where(c => char.IsLetterOrDigit(c) || c == '-' || c == '_').ToArray());
            // A 15-character local timestamp with millisecond resolution.
            string cas = DateTime.Now.ToString("yyMMddHHmmssfff");
            string predpona = isB2A ? "B2A" : "";
            // Room for the order part is 40 - 0 - 15 - 1 = 24 characters, or 21 with the "B2A"
            // prefix. The result therefore never exceeds 40: for example, B2A with order "ABC"
            // gives "B2AABC_" followed by the 15 digits.
            int mistoProZaklad = MAX_DELKA_EID - predpona.Length - cas.Length - 1;
            if (zaklad.Length > mistoProZaklad)
            {
                zaklad = zaklad.Substring(0, mistoProZaklad);
            }
            // With no usable order characters, the underscore is left out, and the EID is just the
            // optional prefix and the timestamp.
            return predpona + (zaklad.Length > 0 ? zaklad + "_" : "") + cas;
        }

        private const int MAX_DELKA_EID = 40;

        /// <summary>
        /// Popis podtypu manipulační jednotky: název z číselníku dopravce a služby, jinak kód.
        /// </summary>
        public string PopisMuSubType(string shipper, string service, string MuSubType)
        {
            // A null carrier is passed on as "", while service goes through unchanged.
            var jednotky = Functions.GetMUDictionary(shipper ?? "", service, AllShippersData);
            // When a name is found, the result is code plus name in parentheses. For example, code
            // "X" named "Y" gives "X (Y)". An unknown, empty or null code is returned unchanged.
            if (!string.IsNullOrEmpty(MuSubType) && jednotky.TryGetValue(MuSubType, out string nazev) && !string.IsNullOrEmpty(nazev))
            {
                return MuSubType + " (" + nazev + ")";
            }
            return MuSubType;
        }

        public static string JmenoDopravce(string shipper)
        {
            // Falls back to the code itself, so an unknown code shows as it is and null stays
            // null.
            if (!string.IsNullOrEmpty(shipper) && SHIPPERS_AVAILABLE_NAMES.TryGetValue(shipper, out string jmeno))
            {
                return jmeno;
            }
            return shipper;
        }

        /// <summary>
        /// Kód dopravce podle jeho názvu (bez ohledu na velikost písmen); neznámý název vrátí "".
        /// </summary>
        public static string KodDopravcePodleJmena(string jmeno)
        {
            if (string.IsNullOrEmpty(jmeno))
            {
                return "";
            }
            foreach (var dopravce in SHIPPERS_AVAILABLE_NAMES)
            {
                // Only the input is trimmed, and the comparison uses the current culture. The
                // first name that matches in the dictionary's enumeration order wins.
                if (dopravce.Value.Equals(jmeno.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    return dopravce.Key;
                }
            }
            return "";
        }

        /// <summary>
        /// Spojí text stavu dopravce a text stavu Balíkobotu; stejný nebo už obsažený text se neopakuje.
        /// </summary>
        public static string JoinTwoTextStatuses(string Status1, string Status2)
        {
            if (string.IsNullOrWhiteSpace(Status2))
            {
                return Status1 ?? "";
            }
            if (string.IsNullOrWhiteSpace(Status1))
            {
                return Status2;
            }
            // Status2 is trimmed but Status1 is not. For example, ("Doručeno", "doručeno") gives
            // "Doručeno", and ("Na cestě", "Předáno") gives "Na cestě (Předáno)".
            if (Status1.IndexOf(Status2.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                return Status1;
            }
            return Status1 + " (" + Status2.Trim() + ")";
        }

        /// <summary>
        /// Vytvoří zásilku o PackagesCount balících (nebo jen zjistí cenu, když checkCosts).
        /// </summary>
        public async Task<(List<Package> packages, Uri labels_url, string cost_breakdown)> AddAsync(int PackagesCount, List<RecordOptionsMulti> ListOfOptionsMulti, bool returnFinalCarrierId, bool checkCosts, string preferredEid, bool createNewEid)
        {
            // The parameters are stored in the public fields before the two-argument overload is
            // called, and they stay set after it returns.
            this.ListOfOptionsMulti = ListOfOptionsMulti;
            ReturnFinalCarrierId = returnFinalCarrierId;
            CheckCosts = checkCosts;
            PrefferedEid = preferredEid;
            CreateNewEid = createNewEid;
            return await AddAsync(PackagesCount, true);
        }

        /// <summary>
        /// Vytvoří B2A zásilku o PackagesCount balících.
        /// </summary>
        public async Task<(List<Package> Packages, Uri LabelUrl, string Notification)> AddB2AAsync(int PackagesCount, List<RecordOptionsMulti> ListOfOptionsMulti)
        {
            // Only ListOfOptionsMulti is replaced. CheckCosts, PrefferedEid and the other fields
            // keep whatever the last AddAsync call left in them.
            this.ListOfOptionsMulti = ListOfOptionsMulti;
            return await B2AAddPacketsAsync(PackagesCount);
        }

        /// <summary>
        /// Stáhne štítek (PDF nebo ZPL) z adresy, kterou vrátilo API; adresa souboru se načte z disku.
        /// </summary>
        public async Task<byte[]> GetLabelData(string url)
        {
            // The Uri constructor throws on a relative or malformed address. A file URI is read
            // synchronously from the local disk.
            Uri adresa = new Uri(url);
            if (adresa.IsFile)
            {
                return File.ReadAllBytes(adresa.LocalPath);
            }
            // The absolute address is sent through the shared client, and no Authorization header
            // is added here, unlike in CallAsync.
            RestResponse response = await _BBRestSharpClient.ExecuteAsync(new RestRequest(adresa, Method.Get));
            if (!response.IsSuccessful || response.RawBytes == null)
            {
                string chyba = !string.IsNullOrEmpty(response.ErrorMessage) ? response.ErrorMessage : response.StatusDescription;
                throw Functions.CreateException("Štítek se nepodařilo stáhnout z adresy " + url + ". " + chyba, EXCEPTION_SERVER_ERROR.ToString());
            }
            return response.RawBytes;
        }

        /// <summary>
        /// ADR jednotky (čísla UN) dopravce.
        /// </summary>
        public virtual async Task<List<Dictionary<string, string>>> GetAdrUnits(string shipper)
        {
            // The membership test is case-sensitive, so the code must match GetShippers exactly.
            if (string.IsNullOrEmpty(shipper) || !GetShippers().Contains(shipper))
            {
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            }
            var units = new List<Dictionary<string, string>>();
            var response = await CallAsync(REQUEST_ADR_UNITS, shipper);
            // A missing status becomes null, which fails the "200" test below and is reported as
            // "code = " with nothing after it.
            string status = response.ContainsKey("status") ? ConvertStatus(response["status"]) : null;
            if (status == "409")
                throw Functions.CreateException("Dopravce " + shipper + " není podporován.", EXCEPTION_NOT_SUPPORTED.ToString());
            if (status != "200")
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code = " + status, EXCEPTION_SERVER_ERROR.ToString());
            if (response.ContainsKey("units") && response["units"] is JContainer jednotky)
            {
                // The API may send "units" as an object keyed by id or as an array. Both become a
                // sequence of entries, and any entry that is not an object is skipped.
                IEnumerable<JToken> polozky = jednotky is JObject o ? o.Properties().Select(x => x.Value) : jednotky.Children();
                foreach (JObject unit in polozky.OfType<JObject>())
                {
                    // JSON null values become C# null, and every other value becomes its text.
                    units.Add(unit.Properties().ToDictionary(x => x.Name, x => x.Value?.Type == JTokenType.Null ? null : x.Value?.ToString()));
                }
            }
            return units;
        }

        /// <summary>
        /// Stáhne číselník jednoho dopravce: služby, pobočky služeb, manipulační jednotky služeb a ADR jednotky.
        /// Chyby se sbírají do seznamu, dopravce se vrátí s tím, co se podařilo načíst.
        /// </summary>
        public async Task<(Shipper, List<string>)> GetBalbotDataOneShipper(string shipper, bool WithBranches, bool WithManipulationUnits)
        {
            var errors = new List<string>();
            var data = new Shipper
            {
                code = shipper,
                shipper_fullname = JmenoDopravce(shipper),
                services = new List<Dictionary<string, string>>(),
                branches = new Dictionary<string, List<Dictionary<string, string>>>(),
                mu = new Dictionary<string, List<Dictionary<string, string>>>()
            };

            // vlastní doprava se u Balíkobotu nestahuje
            if (shipper == SHIPPER_OSOBNI_ODBER || shipper == SHIPPER_ROZVOZ)
            {
                // Carriers handled outside the API get their services from SERVICES_AVAILABLE,
                // each named after the carrier, and no request is made.
                data.services = ConvertServicesArray(shipper, SERVICES_AVAILABLE[shipper].ToDictionary(x => x, x => JmenoDopravce(shipper)), false);
                return (data, errors);
            }

            try
            {
                // In this mode each branch becomes a service keyed by its id, with the id as the
                // name when the name is empty. Branches without an id are skipped, a repeated id
                // overwrites the earlier one, and countries are kept separately.
                if (shipper == SHIPPER_ZASILKOVNA && ZasilkovnaMaSluzbyAPobockyDohromady())
                {
                    // pobočky Zásilkovny jsou zároveň jejími službami
                    var sluzby = new Dictionary<string, string>();
                    var zeme = new Dictionary<string, string>();
                    foreach (var pobocka in await GetBranchesAsync(shipper))
                    {
                        if (pobocka.TryGetValue("id", out string id) && !string.IsNullOrEmpty(id))
                        {
                            sluzby[id] = pobocka.TryGetValue("name", out string nazev) && !string.IsNullOrEmpty(nazev) ? nazev : id;
                            if (pobocka.TryGetValue("country", out string stat) && !string.IsNullOrEmpty(stat))
                            {
                                zeme[id] = stat;
                            }
                        }
                    }
                    data.services = ConvertServicesArray(shipper, sluzby, true, zeme);
                }
                else
                {
                    var (sluzby, IsParcelActivated, IsCargoActivated) = await GetServicesAsync(shipper);
                    data.active_parcel = IsParcelActivated;
                    data.active_cargo = IsCargoActivated;
                    data.services = ConvertServicesArray(shipper, sluzby, false);
                }
            }
            catch (Exception ex)
            {
                // A failure while loading services ends the method early, so branches,
                // manipulation units and ADR units are not requested at all.
                errors.Add(JmenoDopravce(shipper) + ": " + Functions.GetExceptionText(ex));
                return (data, errors);
            }

            if (WithBranches)
            {
                // Branches are loaded only for services flagged with SLUZBA_KLIC_POBOCKY = "true"
                // whose own "branch" value is not "true". A failure for one service is recorded,
                // and the loop continues.
                foreach (var sluzba in data.services.Where(x => x.ContainsKey(SLUZBA_KLIC_POBOCKY) && x[SLUZBA_KLIC_POBOCKY] == "true" && x["branch"] != "true"))
                {
                    try
                    {
                        data.branches[sluzba["id"]] = await GetBranchesAsync(shipper, sluzba["id"]);
                    }
                    catch (Exception ex)
                    {
                        errors.Add(JmenoDopravce(shipper) + ", pobočky služby " + sluzba["id"] + ": " + Functions.GetExceptionText(ex));
                    }
                }
            }

            if (WithManipulationUnits && (SHIPPERS_PALETTE_SERVICES.ContainsKey(shipper) || SHIPPERS_MU_WITHOUT_PALETTE.Contains(shipper)))
            {
                try
                {
                    // The units are fetched once per carrier, and the same list instance is
                    // assigned to every service that qualifies.
                    var jednotky = await GetManipulationUnitsAsync(shipper);
                    foreach (var sluzba in data.services)
                    {
                        // Carriers in SHIPPERS_MU_WITHOUT_PALETTE get units for all services. The
                        // others get them only for services listed in SHIPPERS_PALETTE_SERVICES.
                        if (SHIPPERS_MU_WITHOUT_PALETTE.Contains(shipper) || SHIPPERS_PALETTE_SERVICES[shipper].Contains(sluzba["id"]))
                        {
                            data.mu[sluzba["id"]] = jednotky;
                        }
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(JmenoDopravce(shipper) + ", manipulační jednotky: " + Functions.GetExceptionText(ex));
                }
            }

            // ADR units are requested only for carriers that have an entry in
            // AdrUnit.ListOfAdrUnitProperties, whatever the WithBranches and WithManipulationUnits
            // flags say.
            if (AdrUnit.ListOfAdrUnitProperties.ContainsKey(shipper))
            {
                try
                {
                    data.AdrUnits = await GetAdrUnits(shipper);
                }
                catch (Exception ex)
                {
                    errors.Add(JmenoDopravce(shipper) + ", ADR jednotky: " + Functions.GetExceptionText(ex));
                }
            }

            return (data, errors);
        }
    }
}
