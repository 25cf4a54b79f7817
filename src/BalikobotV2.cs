/*
 * Implements version 2 of the Balikobot REST API on top of the Balikobot base class. It overrides
 * the base hooks for sending shipments, order views, pickup and package ids, services, branches,
 * handling units and batch operations. Every request uses the one RestClient built in the
 * constructor. CallV2Async builds "/shipper/request[/suffix]" paths, adds Basic authorization and
 * the X-Welbedor source header, and wraps any JSON reply in a JObject; SestavChybu turns error
 * bodies into readable text. GetServicesAsync fills SluzbySPobockami, which
 * StahovatPobockyProSluzbu reads later. Branches are streamed rather than loaded whole, and batch
 * operations take the v1 base path unless every package in the batch was created through v2.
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
    public class BalikobotV2 : Balikobot // třída implementující API v2 balikobota
    {
        /// <summary>
        /// Created once in the constructor and shared by CallV2Async and StahniPobockyAsync;
        /// DisposeBBRestClient releases it.
        /// </summary>
        private readonly RestClient _BBRestSharpClientV2; //klient pro rest api balikobota ve verzi v2
        /// <summary>
        /// Resolved once per instance through NactiApiUrl and then built into the client options in
        /// the constructor, so assigning this field afterwards does not change where requests go.
        /// </summary>
        private string apiUrlV2 = NactiApiUrl(API_URL_V2_PROMENNA, "https://apiv2.balikobot.cz");

        // služby jednotlivých dopravců, které mají pobočky
        private readonly Dictionary<string, List<string>> SluzbySPobockami = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        // pole poboček, která se u jednotlivých dopravců neukládají
        private static readonly Dictionary<string, string[]> NEPOUZIVANA_POLE_POBOCKY = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["inpost"] = new string[] { "region", "latitude", "longitude" },
            ["pbh"] = new string[] { "cod_enabled", "district", "latitude", "longitude" },
            ["sp"] = new string[] { "original_id" }
        };

        public BalikobotV2()
        {
            // 1800000 ms gives every request made through this client a 30-minute timeout.
            RestClientOptions BBRestOptionsV2 = new RestClientOptions(apiUrlV2)
            {
                Timeout = TimeSpan.FromMilliseconds(1800000)
            };
            _BBRestSharpClientV2 = new RestClient(BBRestOptionsV2);
            // These default headers go with every request on this client. Authorization is instead
            // added to each RestRequest, because apiUser and apiKey are read at call time.
            _BBRestSharpClientV2.AddDefaultHeader("Accept-Encoding", "gzip, deflate");
            _BBRestSharpClientV2.AddDefaultHeader("Connection", "Keep-Alive");
            _BBRestSharpClientV2.AddDefaultHeader("Accept", "application/json");
            _BBRestSharpClientV2.AddDefaultHeader("BB-Partner", "<BB-PARTNER-ID>");
        }

        public override void DisposeBBRestClient() // Uvolní v1 i v2 klienta
        {
            // The base class releases its own client first; the is-object check keeps a null v2
            // client from throwing.
            base.DisposeBBRestClient();
            if (_BBRestSharpClientV2 is object)
            {
                _BBRestSharpClientV2.Dispose();
            }
        }

        /// <summary>
        /// Sends one request and returns the reply as a JObject: GET when data is null, otherwise
        /// POST with data as the JSON body. The path is "/" + shipper + "/" + req, plus "/" + url
        /// when url is not empty. shipper may also be a fixed segment such as "info" (Whoami) or
        /// "v2/" + shipper (full tracking).
        /// </summary>
        private async Task<JObject> CallV2Async(string req, string shipper, JToken data = null, string url = null)
        {
            // Checked on every call, so missing credentials fail before any network traffic;
            // shopId must be positive even though this method does not put it into the request.
            if (string.IsNullOrEmpty(apiUser) || string.IsNullOrEmpty(apiKey) || (shopId <= 0))
            {
                throw new Exception("Není zadáno API uživatelské jméno nebo API klíč nebo ID obchodu.");
            }

            Method method = data == null ? Method.Get : Method.Post;
            string v2Path = "/" + shipper + "/" + req;
            if (!string.IsNullOrEmpty(url))
            {
                v2Path = v2Path + "/" + url;
            }
            var request = new RestRequest(v2Path, method);
            // Only the two branch request kinds get the gzip=1 query parameter.
            if ((req == REQUEST_BRANCHES) || (req == REQUEST_ALLBRANCHES))
            {
                request.AddQueryParameter("gzip", "1", encode: true);
            }

            // Token je sestaven jako (API_USER + ":" + BB_API_KEY) a zakódován do base64,
            // výsledek je v hlavičce Authorization.
            string accessToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(apiUser + ":" + apiKey));
            request.AddHeader("Authorization", "Basic " + accessToken);

            // Adds X-Welbedor only when a data source is configured.
            PridejHlavickuZdroje(request);

            if (data is object)
            {
                request.AddHeader("Content-Type", "application/json");
                // The body is added as an already formatted JSON string with an explicit content
                // type, so RestSharp has no object of its own to serialize.
                request.RequestFormat = DataFormat.None;
                request.AddBody(data.ToString(Formatting.Indented), "application/json");
            }
            RestResponse response = await _BBRestSharpClientV2.ExecuteAsync(request);
            // Any 2xx status counts as success; the body then decides what is returned.
            if (((int)response.StatusCode) >= 200 && ((int)response.StatusCode) < 300)
            {
                // An empty 2xx body becomes an empty JObject, so callers that read fields get null
                // instead of an exception.
                if (string.IsNullOrWhiteSpace(response.Content))
                {
                    return new JObject();
                }
                try
                {
                    JToken parsed = JToken.Parse(response.Content);
                    // Callers always get an object they can index. An object is returned as is. A
                    // top-level array is stored under "packages", where VytahniBaliky looks for
                    // it. Any other value, e.g. a bare 5, becomes {"value": 5}.
                    if (parsed is JObject po)
                    {
                        return po;
                    }
                    if (parsed is JArray pa)
                    {
                        return new JObject { { "packages", pa } };
                    }
                    return new JObject { { "value", parsed } };
                }
                catch (JsonReaderException ex)
                {
                    // Unparseable JSON on a success status is reported as a server error, with the
                    // parser message appended.
                    throw Functions.CreateException("Balíkobot vrátil odpověď, které program nerozumí. " + ex.Message, EXCEPTION_SERVER_ERROR.ToString());
                }
            }
            else
            {
                // 400 is an invalid request with details from SestavChybu, 401 and 403 are a login
                // failure, and 503 is a temporary outage. In these branches and the fallback
                // below, the status name (e.g. "Unauthorized") is passed as the exception code.
                if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    throw Functions.CreateException(SestavChybu(response.Content), EXCEPTION_INVALID_REQUEST.ToString());
                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw Functions.CreateException("Neplatné přihlášení k Balíkobotu. Patrně jste zadali chybné přihlašovací údaje.", response.StatusCode.ToString());
                }
                else if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    throw Functions.CreateException("Tato služba Balíkobotu není momentálně dostupná. Prosím opakujte požadavek za chvíli.", response.StatusCode.ToString());
                }
                else
                {
                    // For any other status the message falls back from the parsed body to
                    // StatusDescription and then to ErrorMessage. SestavChybu gives "" for an
                    // empty body, so a reply without content ends up with one of the latter two.
                    string chyba = SestavChybu(response.Content);
                    if (string.IsNullOrEmpty(chyba))
                    {
                        chyba = response.StatusDescription;
                    }
                    if (string.IsNullOrEmpty(chyba))
                    {
                        chyba = response.ErrorMessage;
                    }
                    throw Functions.CreateException(chyba, response.StatusCode.ToString());
                }
            }
        }

        // Hlavička X-Welbedor se zdrojem dat
        private static void PridejHlavickuZdroje(RestRequest request)
        {
            // The null-conditional chain makes a missing form or settings object behave like an
            // unset source, so no header is added.
            string zdroj = Program.frm1?.SetObj?.OtherSettings?.ActualDataSource;
            if (string.IsNullOrEmpty(zdroj))
            {
                return;
            }
            // The comparison is case-sensitive: only the exact lowercase values get the fixed
            // capitalisation, and any other value, including "Pohoda", is sent unchanged.
            if (zdroj == "pohoda")
            {
                request.AddHeader("X-Welbedor", "Pohoda");
            }
            else if (zdroj == "flexibee")
            {
                request.AddHeader("X-Welbedor", "Flexibee");
            }
            else
            {
                request.AddHeader("X-Welbedor", zdroj);
            }
        }

        /// <summary>
        /// Builds a readable message from an error body. Errors are collected from each package
        /// record and then from the top-level object. They are de-duplicated and joined with new
        /// lines. If none are found, a top-level message field is used. A body that is not JSON, or
        /// has neither, is returned trimmed and capped at 1000 characters.
        /// </summary>
        private static string SestavChybu(string Content)
        {
            if (string.IsNullOrWhiteSpace(Content))
            {
                return "";
            }
            try
            {
                JToken parsed = JToken.Parse(Content);
                // A top-level array or plain value is wrapped under "packages", so the loop below
                // handles every shape the same way.
                JObject odpoved = parsed as JObject ?? new JObject { { "packages", parsed } };
                List<string> Chyby = new List<string>();
                List<JToken> Zaznamy = new List<JToken>();
                foreach (JToken dilci in RozbalKolekci(odpoved["packages"]))
                {
                    Zaznamy.Add(dilci);
                }
                Zaznamy.Add(odpoved); // na vrcholu mohou být chyby bez vazby na konkrétní zásilku
                // With two or more packages each message gets its eid prefix. For example eid
                // "A1", message "Missing zip" and attribute "rec_zip" give "A1: Missing zip
                // (rec_zip)"; with a single package the same error reads "Missing zip (rec_zip)".
                int PocetZasilek = RozbalKolekci(odpoved["packages"]).Count();
                foreach (JToken zaznam in Zaznamy)
                {
                    // Entries that are not objects, such as a bare string under packages, cannot
                    // hold an errors field and are skipped.
                    if (!(zaznam is JObject))
                    {
                        continue;
                    }
                    string eid = (string)zaznam["eid"];
                    foreach (JToken chyba in RozbalKolekci(zaznam["errors"]))
                    {
                        // An error may be a plain value, which is used as the text directly, or an
                        // object whose text is the first non-empty of several common field names.
                        string zprava = chyba is JValue ? chyba.ToString() : PrvniNeprazdny(chyba, "message", "status_message", "error", "error_message", "description", "text");
                        if (string.IsNullOrWhiteSpace(zprava))
                        {
                            continue;
                        }
                        string attr = chyba is JValue ? null : PrvniNeprazdny(chyba, "attribute", "field", "parameter");
                        if (!string.IsNullOrWhiteSpace(attr))
                        {
                            zprava = zprava + " (" + attr + ")";
                        }
                        if (PocetZasilek > 1 && !string.IsNullOrWhiteSpace(eid))
                        {
                            zprava = eid + ": " + zprava;
                        }
                        // Duplicates are compared after prefixing, so the same text for two
                        // different eids stays as two lines.
                        if (!Chyby.Contains(zprava))
                        {
                            Chyby.Add(zprava);
                        }
                    }
                }
                if (Chyby.Count > 0)
                {
                    return String.Join(Environment.NewLine, Chyby);
                }
                // Reached only when no errors field yielded any text.
                string top = PrvniNeprazdny(odpoved, "message", "status_message", "error", "error_message", "description");
                if (!string.IsNullOrWhiteSpace(top))
                {
                    return top;
                }
            }
            catch (JsonReaderException) { }
            // Reached for bodies that are not JSON and for JSON without a recognised message;
            // anything longer than 1000 characters is cut there and "..." is appended.
            Content = Content.Trim();
            if (Content.Length > 1000)
            {
                return Content.Substring(0, 1000) + "...";
            }
            return Content;
        }

        // Vrátí první neprázdný řetězec z položek Token.Klice (prázdná i nulová se přeskočí).
        private static string PrvniNeprazdny(JToken Token, params string[] Klice)
        {
            // Keys are tried in the order given and the first non-blank text wins, so callers list
            // preferred field names first. Callers avoid passing a JValue, whose string indexer
            // throws.
            if (Token is null)
            {
                return null;
            }
            foreach (string Klic in Klice)
            {
                JToken polozka = Token[Klic];
                if (polozka is object && polozka.Type != JTokenType.Null)
                {
                    // String tokens are read directly; other types use ToString, so the number 42
                    // yields "42" and an object yields its JSON text. The result is trimmed.
                    string text = (polozka.Type == JTokenType.String) ? (string)polozka : polozka.ToString();
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        return text.Trim();
                    }
                }
            }
            return null;
        }

        // Projde prvky, které v odpovědi bývají jednak pole, jednak objekt indexovaný číselnými klíči.
        private static IEnumerable<JToken> RozbalKolekci(JToken Kolekce)
        {
            // A missing token or JSON null gives an empty sequence, so callers can loop over
            // absent fields without checks.
            if (Kolekce is null || (Kolekce.Type == JTokenType.Null))
            {
                return Enumerable.Empty<JToken>();
            }
            if (Kolekce is JArray pole)
            {
                return pole.Children();
            }
            if (Kolekce is JObject objekt)
            {
                // For an object such as {"0": a, "1": b} the values a and b are returned in
                // document order and the keys are ignored.
                return objekt.Properties().Select(x => x.Value);
            }
            // Any other single token is treated as a one-item collection.
            return new List<JToken> { Kolekce };
        }

        // Odpověď v2 je JSON objekt, ale volající očekává slovník typu <string, object>.
        private static Dictionary<string, object> NaSlovnik(JObject Response)
        {
            // Nested objects and arrays are not converted further and stay as JToken values inside
            // the dictionary.
            if (Response is null)
            {
                return new Dictionary<string, object>();
            }
            return Response.ToObject<Dictionary<string, object>>() ?? new Dictionary<string, object>();
        }

        protected override async Task<Dictionary<string, object>> OdesliZasilkyAsync(string req, string ShipperUrl, string shipper, JArray Zasilky)
        {
            // All shipments go in one POST with the body {"packages": [...]}; only JObject
            // children of Zasilky are included. The reply is flattened into a dictionary: packages
            // under "0", "1", ... in VytahniBaliky order, plus labels_url and status when the
            // reply has them.
            JObject response = await CallV2Async(req, shipper, new JObject { { "packages", new JArray(Zasilky.Children<JObject>()) } });
            JArray AktualniZasilky = VytahniBaliky(response);
            Dictionary<string, object> Odpoved = new Dictionary<string, object>();
            for (int i = 0; i < AktualniZasilky.Count; i++)
            {
                Odpoved[i.ToString()] = AktualniZasilky[i];
            }
            if (response["labels_url"] is object)
            {
                Odpoved["labels_url"] = (string)response["labels_url"];
            }
            if (response["status"] is object)
            {
                Odpoved["status"] = response["status"];
            }
            return Odpoved;
        }

        protected override async Task<Dictionary<string, object>> ZavolejOrderviewAsync(string shipper, string orderId)
        {
            // The order id is sent as the last path segment of a GET request.
            return NaSlovnik(await CallV2Async(REQUEST_ORDERVIEW, shipper, null, orderId));
        }

        protected override void NastavIdSvozu(Svoz svoz, Dictionary<string, object> response)
        {
            // A missing or blank order_id leaves order_id_v2 unchanged; a present one is stored
            // trimmed.
            if (!response.ContainsKey("order_id"))
            {
                return;
            }
            string o = response["order_id"]?.ToString();
            if (!string.IsNullOrWhiteSpace(o))
            {
                svoz.order_id_v2 = o.Trim();
            }
        }

        protected override void NastavIdBaliku(Package Pack, object PackageId)
        {
            // package_id may arrive as a number or a string, and ToString handles both. A missing
            // or blank id is a server error, because the v2 batch operations below address
            // packages by package_id_v2.
            string PackageId2Text = PackageId?.ToString();
            if (string.IsNullOrWhiteSpace(PackageId2Text))
            {
                throw Functions.CreateException("Balíkobot nevrátil ID zásilky (package_id).", EXCEPTION_SERVER_ERROR.ToString());
            }
            Pack.package_id_v2 = PackageId2Text.Trim();
        }

        // Vytáhne z odpovědi seznam zásilek, ať je pole, objekt s číselnými klíči nebo jediná zásilka.
        private static JArray VytahniBaliky(JObject Odpoved)
        {
            // Reply shapes are tried in this order: packages as an array, packages as an object
            // with numbered keys, a single package with package_id at the top level, and top-level
            // numbered keys holding objects. Anything else throws.
            JToken Baliky = Odpoved?["packages"];
            if (Baliky is JArray Pole)
            {
                return Pole;
            }
            if (Baliky is JObject Mapa)
            {
                JArray Seznam = new JArray();
                // Numeric keys sort by value and other keys go last through int.MaxValue. OrderBy
                // is stable, so keys "10", "2", "x" come out as 2, 10, x.
                foreach (JProperty J in Mapa.Properties().OrderBy(x => { return int.TryParse(x.Name, out int I) ? I : int.MaxValue; }))
                {
                    Seznam.Add(J.Value);
                }
                // An empty packages object falls through. Since Baliky is then not null, both
                // top-level checks below are skipped and the method throws.
                if (Seznam.Count > 0)
                {
                    return Seznam;
                }
            }
            // A reply that is itself one package is wrapped as a one-item array.
            if (Baliky is null && (Odpoved?["package_id"] is object))
            {
                return new JArray { Odpoved };
            }
            if ((Baliky is null) && (Odpoved is object))
            {
                JArray Seznam = new JArray();
                foreach (JProperty J in Odpoved.Properties().OrderBy(x => { return int.TryParse(x.Name, out int I) ? I : int.MaxValue; }))
                {
                    // Non-numeric keys such as status or labels_url are skipped here, as are
                    // numbered keys whose value is not an object.
                    if (int.TryParse(J.Name, out int I) && (J.Value is JObject))
                    {
                        Seznam.Add(J.Value);
                    }
                }
                if (Seznam.Count > 0)
                {
                    return Seznam;
                }
            }
            throw Functions.CreateException("Neočekávaná odpověď Balíkobotu: v odpovědi chybí seznam zásilek.", EXCEPTION_SERVER_ERROR.ToString());
        }

        public async override Task<Dictionary<string, object>> Whoami()
        {
            // "info" takes the shipper position in the path. A status other than 200 throws, but a
            // missing or empty status is accepted.
            Dictionary<string, object> response = NaSlovnik(await CallV2Async(REQUEST_WHOAMI, "info"));
            string status = response.ContainsKey("status") ? (string)ConvertStatus((dynamic)response["status"]) : null;
            if (!string.IsNullOrEmpty(status) && status != "200")
            {
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code = " + status, EXCEPTION_SERVER_ERROR.ToString());
            }
            return response;
        }

        protected override bool ZasilkovnaMaSluzbyAPobockyDohromady()
        {
            return false;
        }

        protected override bool StahovatPobockyProSluzbu(string shipper, string service)
        {
            // The base class decision is checked first. Otherwise the service counts only if
            // GetServicesAsync has already recorded it for this shipper, so before that call this
            // adds nothing. The shipper lookup ignores case; the service match does not.
            if (base.StahovatPobockyProSluzbu(shipper, service))
            {
                return true;
            }
            if (SluzbySPobockami.TryGetValue(shipper, out List<string> sluzby) && (sluzby is object))
            {
                return sluzby.Contains(service);
            }
            return false;
        }

        public async override Task<(Dictionary<string, string> ret, bool IsParcelActivated, bool IsCargoActivated)> GetServicesAsync(string shipper)
        {
            // An empty or unknown shipper code is rejected before any request is sent.
            if (string.IsNullOrEmpty(shipper) || (!GetShippers().Contains(shipper)))
            {
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            }
            var Sluzby = new Dictionary<string, string>();
            bool IsParcelActivated = false;
            bool IsCargoActivated = false;
            var Result = await CallV2Async(REQUEST_ACTIVATED_SERVICES, shipper, null);
            // A missing or unparseable flag leaves it false. bool.TryParse accepts "True", the
            // ToString form of a JSON true, but not "1".
            if (Result["active_parcel"] is object)
            {
                bool.TryParse(Result["active_parcel"].ToString(), out IsParcelActivated);
            }
            if (Result["active_cargo"] is object)
            {
                bool.TryParse(Result["active_cargo"].ToString(), out IsCargoActivated);
            }
            List<string> SluzbySPobockamiTohoDopravce = new List<string>();
            // service_types may be an array or an object with numbered keys; both are handled by
            // RozbalKolekci.
            foreach (JToken Sluzba in RozbalKolekci(Result["service_types"]))
            {
                if (PrectiSluzbu(Sluzba, out string Id, out string Nazev))
                {
                    Sluzby[Id] = Nazev;
                    JToken BoxDelivery = Sluzba["box_delivery"];
                    JToken PickupDelivery = Sluzba["pickup_points_delivery"];
                    // When a service has neither delivery flag, only Zasilkovna services are
                    // counted as branch services. Otherwise a service counts when either flag is a
                    // JSON boolean true; a string "true" or the number 1 does not count.
                    if ((BoxDelivery is null) && (PickupDelivery is null))
                    {
                        if (shipper.Equals(SHIPPER_ZASILKOVNA, StringComparison.OrdinalIgnoreCase))
                        {
                            SluzbySPobockamiTohoDopravce.Add(Id);
                        }
                    }
                    else
                    {
                        bool Box = (BoxDelivery is object) && (BoxDelivery.Type == JTokenType.Boolean) && (bool)BoxDelivery;
                        bool Pickup = (PickupDelivery is object) && (PickupDelivery.Type == JTokenType.Boolean) && (bool)PickupDelivery;
                        if (Box || Pickup)
                        {
                            SluzbySPobockamiTohoDopravce.Add(Id);
                        }
                    }
                }
            }
            // Each call replaces this shipper's list rather than merging it, so services missing
            // from the latest reply stop counting as branch services.
            SluzbySPobockami[shipper] = SluzbySPobockamiTohoDopravce;
            return (Sluzby, IsParcelActivated, IsCargoActivated);
        }

        // Přečte kód a název služby; název může být text nebo objekt s kódem a názvem služby.
        private static bool PrectiSluzbu(JToken Sluzba, out string Id, out string Nazev)
        {
            // Two shapes are read. Either name is an object holding service_type and its display
            // name, or service_type sits on the item and name is its label. For example
            // {"service_type":"1","name":"Standard"} gives Id "1" and Nazev "Standard". Returns
            // false when no id is found, and the caller then skips the item.
            Id = null;
            Nazev = "";
            if (Sluzba is null)
            {
                return false;
            }
            JToken Jmeno = Sluzba["name"];
            if ((Jmeno is JObject) && (Jmeno["service_type"] is object))
            {
                Id = PrvniNeprazdny(Jmeno, "service_type");
                Nazev = PrvniNeprazdny(Jmeno, "service_type_name", "name") ?? "";
            }
            else
            {
                Id = PrvniNeprazdny(Sluzba, "service_type");
                Nazev = (Jmeno is object) && (Jmeno.Type != JTokenType.Null) ? Jmeno.ToString() : "";
            }
            return !string.IsNullOrEmpty(Id);
        }

        public async override Task<List<Dictionary<string, string>>> GetBranchesAsync(string shipper, string service = null)
        {
            if (string.IsNullOrEmpty(shipper) || (!GetShippers().Contains(shipper)))
            {
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            }
            if (string.IsNullOrEmpty(service))
            {
                throw Functions.CreateException("Pobočky se ve verzi API v2 stahují vždy pro konkrétní službu.", EXCEPTION_INVALID_REQUEST.ToString());
            }
            // For Zasilkovna and Spring, only the reduced field set built by ZmensPobocku is kept.
            bool JenZakladniPole = shipper.Equals(SHIPPER_ZASILKOVNA, StringComparison.OrdinalIgnoreCase) || shipper.Equals(SHIPPER_SPRING, StringComparison.OrdinalIgnoreCase);
            return await StahniPobockyAsync(shipper, service, JenZakladniPole);
        }

        // Pobočky se čtou přímo z proudu odpovědi, aby se velký seznam nenačítal celý do paměti.
        private async Task<List<Dictionary<string, string>>> StahniPobockyAsync(string shipper, string service, bool JenZakladniPole)
        {
            // Zasilkovna uses REQUEST_ALLBRANCHES and the others use REQUEST_BRANCHES, and the
            // path ends with "/service/" + service. If the shipper has no entry in
            // NEPOUZIVANA_POLE_POBOCKY, TryGetValue leaves Zahodit null and every field is kept.
            var Pobocky = new List<Dictionary<string, string>>();
            string req = shipper.Equals(SHIPPER_ZASILKOVNA, StringComparison.OrdinalIgnoreCase) ? REQUEST_ALLBRANCHES : REQUEST_BRANCHES;
            NEPOUZIVANA_POLE_POBOCKY.TryGetValue(shipper, out string[] Zahodit);
            var request = new RestRequest("/" + shipper + "/" + req + "/service/" + service, Method.Get);
            request.AddQueryParameter("gzip", "1", encode: true);
            // This request does not go through CallV2Async, so the same Basic token and source
            // header are added here directly.
            request.AddHeader("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(apiUser + ":" + apiKey)));
            PridejHlavickuZdroje(request);
            string status = null;
            // The stream is read as it arrives, so the HTTP status is not checked here; a failed
            // request gives no stream, other errors show up through the "status" field below.
            using (Stream proud = await _BBRestSharpClientV2.DownloadStreamAsync(request))
            using (StreamReader ctecka = new StreamReader(proud ?? throw Functions.CreateException("Balíkobot nevrátil seznam poboček. Zkontrolujte přihlašovací údaje nebo opakujte požadavek za chvíli.", EXCEPTION_SERVER_ERROR.ToString()), Encoding.UTF8))
            using (JsonTextReader json = new JsonTextReader(ctecka))
            {
                // Skip consumes a property's whole value, so normally only top-level properties
                // are examined. status is recorded, and a property named REQUEST_BRANCHES whose
                // value is an array is parsed into branches.
                while (json.Read())
                {
                    if (json.TokenType == JsonToken.PropertyName)
                    {
                        string nazev = (string)json.Value;
                        if (nazev == "status")
                        {
                            json.Read();
                            status = json.Value?.ToString();
                        }
                        else if ((nazev == REQUEST_BRANCHES) && json.Read() && (json.TokenType == JsonToken.StartArray))
                        {
                            CtiPobocky(json, Pobocky, JenZakladniPole, Zahodit);
                        }
                        else
                        {
                            json.Skip();
                        }
                    }
                }
            }
            // status is checked only after the whole stream has been read. Missing means an
            // unexpected reply, 409 an unsupported carrier, and anything but 200 a server error.
            // In each of these cases the branches already parsed are discarded.
            if (status == null)
            {
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu", EXCEPTION_SERVER_ERROR.ToString());
            }
            if (status == "409")
            {
                throw Functions.CreateException("Dopravce " + shipper + " není podporován.", EXCEPTION_NOT_SUPPORTED.ToString());
            }
            if (status != "200")
            {
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code = " + status, EXCEPTION_SERVER_ERROR.ToString());
            }
            return Pobocky;
        }

        private static void CtiPobocky(JsonTextReader Reader, List<Dictionary<string, string>> Pobocky, bool JenZakladniPole = false, string[] Zahodit = null)
        {
            // Expects the reader positioned on the array start and reads branch objects up to the
            // matching EndArray. Nested objects and arrays inside a branch are skipped, so only
            // scalar fields are kept, as strings, with JSON null stored as null.
            while (Reader.Read() && (Reader.TokenType != JsonToken.EndArray))
            {
                if (Reader.TokenType == JsonToken.StartObject)
                {
                    var Pobocka = new Dictionary<string, string>();
                    while (Reader.Read() && (Reader.TokenType != JsonToken.EndObject))
                    {
                        // The reader is on a property name here; the next Read moves it to that
                        // property's value.
                        string Klic = (string)Reader.Value;
                        Reader.Read();
                        if ((Reader.TokenType == JsonToken.StartObject) || (Reader.TokenType == JsonToken.StartArray))
                        {
                            Reader.Skip();
                        }
                        else if ((Zahodit == null) || (Array.IndexOf(Zahodit, Klic) < 0))
                        {
                            Pobocka[Klic] = Reader.Value?.ToString();
                        }
                    }
                    // When there is no id, the value under OPTION_BRANCH becomes the id.
                    // OPTION_BRANCH and branch_uid are then removed, so each branch is identified
                    // under "id".
                    if (!Pobocka.ContainsKey("id") && Pobocka.ContainsKey(OPTION_BRANCH))
                    {
                        Pobocka["id"] = Pobocka[OPTION_BRANCH];
                    }
                    Pobocka.Remove(OPTION_BRANCH);
                    Pobocka.Remove("branch_uid");
                    Pobocky.Add(JenZakladniPole ? ZmensPobocku(Pobocka) : Pobocka);
                }
            }
        }

        // Ponechá jen základní pole pobočky; ulici a město připojí k názvu, pokud v něm nejsou.
        private static Dictionary<string, string> ZmensPobocku(Dictionary<string, string> Pobocka)
        {
            // Street and city are appended only when the name does not already contain them,
            // ignoring case. Name "Shop", street "Main 5" and city "Brno" give "Shop, Main 5,
            // Brno", while the name "Brno Main 5" stays as it is.
            string Nazev = Pobocka.ContainsKey("name") ? (Pobocka["name"] ?? "") : "";
            string Ulice = Pobocka.ContainsKey("street") ? (Pobocka["street"] ?? "") : "";
            string Mesto = Pobocka.ContainsKey("city") ? (Pobocka["city"] ?? "") : "";
            if (!string.IsNullOrEmpty(Ulice) && (Nazev.IndexOf(Ulice, StringComparison.OrdinalIgnoreCase) == -1))
            {
                Nazev = Nazev + ", " + Ulice;
            }
            if (!string.IsNullOrEmpty(Mesto) && (Nazev.IndexOf(Mesto, StringComparison.OrdinalIgnoreCase) == -1))
            {
                Nazev = Nazev + ", " + Mesto;
            }
            var Vysledek = new Dictionary<string, string>();
            // The result always has exactly six keys: id, name, city, street, country and type.
            // Missing values become empty strings, and country is upper-cased.
            Vysledek["id"] = Pobocka.ContainsKey("id") ? (Pobocka["id"] ?? "") : "";
            Vysledek["name"] = Nazev;
            Vysledek["city"] = Mesto;
            Vysledek["street"] = Ulice;
            Vysledek["country"] = (Pobocka.ContainsKey("country") && !string.IsNullOrEmpty(Pobocka["country"])) ? Pobocka["country"].ToUpperInvariant() : "";
            Vysledek["type"] = Pobocka.ContainsKey("type") ? (Pobocka["type"] ?? "") : "";
            return Vysledek;
        }

        public async override Task<List<Dictionary<string, string>>> GetManipulationUnitsAsync(string shipper)
        {
            // For SHIPPER_DHL_FREIGHT_EC (exact, case-sensitive match) the ADR units are appended
            // after the normal ones, with Mu.ADR_MU_PREFIX put before each non-empty code. If
            // loading them fails, the normal list is still returned.
            List<Dictionary<string, string>> Jednotky = await StahniJednotkyAsync(shipper, REQUEST_ACTIVATED_MANIPULATIONUNITS);
            if (shipper == SHIPPER_DHL_FREIGHT_EC)
            {
                try
                {
                    // Pokud tam bude chyba, nemělo by to vlivat na ostatní.
                    List<Dictionary<string, string>> adrmes = await StahniJednotkyAsync(shipper, REQUEST_ADR_MANIPULATIONUNITS);
                    foreach (Dictionary<string, string> adrme in adrmes)
                    {
                        if (adrme.ContainsKey("code") && (!string.IsNullOrEmpty(adrme["code"])))
                        {
                            adrme["code"] = Mu.ADR_MU_PREFIX + adrme["code"];
                        }
                        Jednotky.Add(adrme);
                    }
                }
                catch (Exception){}
            }
            return Jednotky;
        }

        public async override Task<List<Dictionary<string, string>>> GetAdrUnits(string shipper)
        {
            return await StahniJednotkyAsync(shipper, REQUEST_ADR_UNITS);
        }

        /// <summary>
        /// Unit lists require a status field. ConvertStatus of it must be "200", and "409" is
        /// reported as an unsupported carrier.
        /// </summary>
        private async Task<List<Dictionary<string, string>>> StahniJednotkyAsync(string shipper, string req)
        {
            if (string.IsNullOrEmpty(shipper) || (!GetShippers().Contains(shipper)))
            {
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            }
            var Jednotky = new List<Dictionary<string, string>>();
            JObject response = await CallV2Async(req, shipper);
            string status = ConvertStatus(response["status"]);
            if (status == "409")
            {
                throw Functions.CreateException("Dopravce " + shipper + " není podporován.", EXCEPTION_NOT_SUPPORTED.ToString());
            }
            else if (status != "200")
            {
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code = " + status, EXCEPTION_SERVER_ERROR.ToString());
            }
            // Units may be an array or an object with numbered keys. Every property of a unit
            // becomes a string, with JSON null becoming "", and unit objects without properties
            // are dropped.
            foreach (JToken polozka in RozbalKolekci(response["units"]))
            {
                if (polozka is JObject jednotka)
                {
                    Dictionary<string, string> Jednotka = new Dictionary<string, string>();
                    foreach (JProperty vlastnost in jednotka.Properties())
                    {
                        Jednotka[vlastnost.Name] = vlastnost.Value?.ToString();
                    }
                    if (Jednotka.Count > 0)
                    {
                        Jednotky.Add(Jednotka);
                    }
                }
            }
            return Jednotky;
        }

        // Zjistí, zda jde o dávku zásilek vytvořených přes API v2; smíšenou dávku odmítne.
        private static bool JeDavkaV2(List<Package> packages)
        {
            // A null or empty list counts as v1, so it goes to the base implementation. With 3
            // packages: 1 flagged IsApiV2 throws, 3 flagged returns true, and none flagged returns
            // false.
            if ((packages is null) || (packages.Count() == 0))
            {
                return false;
            }
            int PocetV2 = packages.Count(x => x.IsApiV2);
            if ((PocetV2 > 0) && (PocetV2 < packages.Count()))
            {
                throw Functions.CreateException("V jedné dávce jsou zásilky vytvořené přes API v1 i v2. Zpracujte je odděleně.", EXCEPTION_INVALID_REQUEST.ToString());
            }
            return PocetV2 > 0;
        }

        protected override async Task<Dictionary<string, dynamic>> ZavolejOperaciAsync(string req, string CestaV1, string shipper, List<Package> packages, JToken TeloV1)
        {
            // Batches that are not v2 keep the v1 path, CestaV1 and TeloV1 unchanged.
            if (!JeDavkaV2(packages))
            {
                return await base.ZavolejOperaciAsync(req, CestaV1, shipper, packages, TeloV1);
            }
            if ((req == REQUEST_DROP) || (req == REQUEST_LABELS) || (req == REQUEST_ORDER))
            {
                // Drop, labels and order send the v2 package ids in one POST body {"package_ids":
                // [...]}, and the reply is returned without reshaping.
                JObject telo = new JObject { { "package_ids", new JArray(packages.Select(x => x.package_id_v2)) } };
                return NaSlovnik(await CallV2Async(req, shipper, telo));
            }
            if ((req == REQUEST_TRACK) || (req == REQUEST_TRACKSTATUS))
            {
                // Tracking sends carrier ids, and packages without one are left out of the body.
                // Full tracking goes to "v2/" + shipper and status tracking to the shipper path.
                JObject telo = new JObject { { "carrier_ids", new JArray(packages.Where(x => !string.IsNullOrEmpty(x.carrier_id)).Select(x => x.carrier_id)) } };
                string cesta = (req == REQUEST_TRACK) ? ("v2/" + shipper) : shipper;
                // Full tracking keeps state objects when the v1 path starts with "v3/"; otherwise
                // each state becomes a text line from StavJakoText.
                bool ChceObjekty = (req == REQUEST_TRACK) && CestaV1.StartsWith("v3/");
                JObject odpoved = await CallV2Async(req, cesta, telo);
                // Only REQUEST_TRACK replaces packages with their states; REQUEST_TRACKSTATUS
                // returns each package as received.
                return NormalizujBaliky(odpoved, RozbalStavy: req == REQUEST_TRACK, StavyJakoText: (req == REQUEST_TRACK) && !ChceObjekty);
            }
            throw Functions.CreateException("Operace \"" + req + "\" zatím není pro zásilky vytvořené přes API v2 hotová.", EXCEPTION_NOT_SUPPORTED.ToString());
        }

        // Převede stav zásilky na text ve tvaru "datum - název stavu".
        private static string StavJakoText(JToken Stav)
        {
            // A plain value is returned as is. For an object, the text is the first of name,
            // name_balikobot or status_text. A date that parses with the invariant culture is
            // reformatted as day without padding, two-digit month, four-digit year and 24-hour
            // time; an unparseable date is kept as it was.
            if (Stav is null)
            {
                return "";
            }
            if (Stav is JValue)
            {
                return Stav.ToString();
            }
            string text = PrvniNeprazdny(Stav, "name", "name_balikobot", "status_text");
            string datum = PrvniNeprazdny(Stav, "date");
            if (!string.IsNullOrEmpty(datum) && DateTime.TryParse(datum, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime D))
            {
                datum = D.ToString("d.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            if (string.IsNullOrEmpty(text))
            {
                // Without a name only the date is returned, or "" when there is no date either.
                return datum ?? "";
            }
            return string.IsNullOrEmpty(datum) ? text : (datum + " - " + text);
        }

        private static Dictionary<string, object> NormalizujBaliky(JObject Odpoved, bool RozbalStavy, bool StavyJakoText = false)
        {
            // Packages are stored under "0", "1", ... in VytahniBaliky order. When states are
            // unpacked, each entry is replaced by its states renumbered from "0", whether they
            // came as an array or a keyed object. A package without states becomes an empty
            // object.
            JArray Baliky = VytahniBaliky(Odpoved);
            var balicky = new Dictionary<string, object>();
            for (int i = 0; i < Baliky.Count; i++)
            {
                if (!RozbalStavy)
                {
                    balicky[i.ToString()] = Baliky[i];
                    continue;
                }
                JToken states = Baliky[i]["states"];
                var st = new JObject();
                if (states is JArray pole)
                {
                    for (int j = 0; j < pole.Count; j++)
                    {
                        st[j.ToString()] = StavyJakoText ? new JValue(StavJakoText(pole[j])) : pole[j];
                    }
                }
                else if (states is JObject mapa)
                {
                    int j = 0;
                    foreach (JProperty J in mapa.Properties())
                    {
                        st[j++.ToString()] = StavyJakoText ? new JValue(StavJakoText(J.Value)) : J.Value;
                    }
                }
                balicky[i.ToString()] = st;
            }
            // The reply status is copied under "status" only when it is present and is neither 200
            // nor 208.
            string status = (Odpoved["status"] is object) ? Odpoved["status"].ToString().Trim() : null;
            if (!string.IsNullOrEmpty(status) && (status != "200") && (status != "208"))
            {
                balicky["status"] = Odpoved["status"];
            }
            return balicky;
        }
    }
}
