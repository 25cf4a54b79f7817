/*
 * Reads orders and products from a Shoptet e-shop and writes shipment data back to its web
 * administration. Reading goes through DownloadExport on a read client without cookies. The order
 * and product exports are saved to files named by a hash of their URL and are downloaded again
 * only after the configured interval. GetDataByFilter then rewraps the matching orders as a
 * Pohoda-style responsePack, and GetProductDataFromXML flattens one product into name/value pairs.
 * Writing needs SetShoptetParams first, which builds the write client that holds cookies;
 * LoginInShoptet fills CsrfToken, and WritePackageDataToShoptet posts the order detail form with
 * it.
 */
using HtmlAgilityPack;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace TalneZo
{
    /// <summary>
    /// Shoptet: objednavky se ctou z exportu objednavek (XML ve formatu Pohody) a produkty z XML
    /// exportu produktu; oba exporty se stahuji do souboru a obnovuji po nastavenem intervalu.
    /// Udaje o zasilce a stav objednavky se zapisuji pres administraci e-shopu (prihlaseni
    /// jmenem a heslem, Csrf token, cookie session), podobne jako u Fastcentriku.
    /// </summary>
    public class Shoptet
    {
        /// <summary>
        /// Admin paths are relative and are resolved against Server, the base address of the write
        /// client.
        /// </summary>
        public const string ADMIN_LOGIN_REQUEST = "/admin/login/";
        public const string ADMIN_ORDERS_LIST_REQUEST = "/admin/prehled-objednavek/";
        public const string ADMIN_ORDER_DETAIL_REQUEST = "/admin/objednavky-detail/";
        /// <summary>
        /// Name of the hidden form field that carries the Csrf token; it is read from admin pages
        /// and sent back in every admin POST, including the login itself.
        /// </summary>
        public const string CSRF_NAME = "__csrf__";
        /// <summary>
        /// Query parameter names the order export takes for a date range; DownloadOrdersList fills
        /// them as yyyy-MM-dd.
        /// </summary>
        public const string EXPORT_DATE_FROM = "dateFrom";
        public const string EXPORT_DATE_TO = "dateUntil";

        /// <summary>
        /// Pohoda-format namespaces: ord and typ are used to read order headers from the export,
        /// and dat, lst, rsp and typ shape the response document GetDataByFilter builds.
        /// </summary>
        public static XNamespace typ = "http://www.stormware.cz/schema/version_2/type.xsd";
        public static XNamespace rsp = "http://www.stormware.cz/schema/version_2/response.xsd";
        public static XNamespace dat = "http://www.stormware.cz/schema/version_2/data.xsd";
        public static XNamespace lst = "http://www.stormware.cz/schema/version_2/list.xsd";
        public static XNamespace ord = "http://www.stormware.cz/schema/version_2/order.xsd";

        /// <summary>
        /// Klice jsou pocty dni nazpet (jako text), hodnoty popisky pro uzivatele.
        /// </summary>
        public static Dictionary<string, string> ShoptetDatesIntervalDict = new Dictionary<string, string>()
        {
            { "0", "Dnešní objednávky" },
            { "1", "Včerejší a dnešní objednávky" },
            { "2", "Objednávky dva dny nazpět" },
            { "3", "Objednávky tři dny nazpět" },
            { "7", "Objednávky jeden týden nazpět" },
            { "14", "Objednávky dva týdny nazpět" },
            { "30", "Objednávky 30 dní nazpět" }
        };

        /// <summary>
        /// Po kolika hodinach se znovu stahne export produktu; 0 = export se nepouziva a produkty se
        /// nacitaji online.
        /// </summary>
        public static Dictionary<string, string> ShoptetProductlistDownloadTimeDict = new Dictionary<string, string>()
        {
            { "0", "Nepoužívat stažený export, načítat online" },
            { "1", "Stahovat export jednou za hodinu" },
            { "6", "Stahovat export jednou za 6 hodin" },
            { "12", "Stahovat export jednou za 12 hodin" },
            { "24", "Stahovat export jednou denně" },
            { "168", "Stahovat export jednou týdně" }
        };

        /// <summary>
        /// Po kolika minutach se znovu stahne export objednavek; 0 = pri kazdem nacteni.
        /// </summary>
        public static Dictionary<string, string> ShoptetOrdersListDownloadTimeDict = new Dictionary<string, string>()
        {
            { "0", "Stahovat export při každém načtení" },
            { "5", "Stahovat export nejvýše jednou za 5 minut" },
            { "15", "Stahovat export nejvýše jednou za 15 minut" },
            { "30", "Stahovat export nejvýše jednou za 30 minut" },
            { "60", "Stahovat export nejvýše jednou za hodinu" }
        };

        // administrace (zapis)
        public string Server { get; set; }
        /// <summary>
        /// User and Pass are sent as the email and password fields of the admin login form;
        /// CsrfToken stays empty until a login finds a token and is cleared again after any failed
        /// write.
        /// </summary>
        public string User { get; set; }
        public string Pass { get; set; }
        public string CsrfToken { get; set; }
        public Dictionary<string, string> AutomatShoptetStatuses { get; set; }

        // exporty (cteni)
        public string ExportUrl { get; set; }
        /// <summary>
        /// When not empty, GetDataByFilter keeps only orders whose number starts with this,
        /// ignoring case, unless specific order numbers are asked for.
        /// </summary>
        public string OrderNumberPrefix { get; set; }
        public string ProductsExportUrl { get; set; }
        public bool UseDatesInterval { get; set; }
        public string DatesInterval { get; set; }
        public bool UseProductsExport { get; set; }
        public string ProductListUpdateInterval { get; set; }
        public string OrdersListUpdateInterval { get; set; }
        /// <summary>
        /// Set to the current time after each download. Starting at MinValue, it makes the first
        /// interval check download when it is passed back as LastUpdateTime, because MinValue plus
        /// any interval lies in the past.
        /// </summary>
        public DateTime ProductListUpdateTime { get; set; } = DateTime.MinValue;
        public DateTime OrdersListUpdateTime { get; set; } = DateTime.MinValue;
        public string EshopName { get; set; }
        public string EshopYear { get; set; }
        /// <summary>
        /// Nastavi se po stazeni exportu objednavek, aby se profil s novym casem stazeni ulozil.
        /// </summary>
        public bool ForGALNENOOrdersExportWasDownloadedAndSettingMustBeSaved { get; set; }

        /// <summary>
        /// The read client has no base address and no cookies; DownloadExport creates it on first
        /// use and calls it with absolute export URLs. The write client keeps the admin session
        /// cookies.
        /// </summary>
        private RestClient _ShoptetRestClientRead;
        private RestClient _ShoptetRestClientWrite;

        // posledni rozparsovany export produktu, aby se pri hledani vice kodu neparsoval znovu
        private string _LastProductsXml;
        /// <summary>
        /// Parsed form of _LastProductsXml; GetProductDataFromXML always replaces the two together.
        /// </summary>
        private XDocument _LastProductsXDoc;

        /// <summary>
        /// Defaults are dictionary keys: today's orders only, the product export every 24 hours,
        /// and the order export on every load.
        /// </summary>
        public Shoptet()
        {
            AutomatShoptetStatuses = new Dictionary<string, string>();
            DatesInterval = "0";
            ProductListUpdateInterval = "24";
            OrdersListUpdateInterval = "0";
        }

        #region Nastaveni

        /// <summary>
        /// Validation runs only with save. A call without save may store empty or invalid values;
        /// in that case no write client is built, and GetWriteClient throws on the first admin
        /// call.
        /// </summary>
        public void SetShoptetParams(string lServer, string lUser, string lPass, bool save = false)
        {
            if (save)
            {
                if (string.IsNullOrEmpty(lServer))
                {
                    throw new Exception("Není zadána adresa Shoptet e-shopu.");
                }
                if (string.IsNullOrEmpty(lUser))
                {
                    throw new Exception("Není zadáno uživatelské jméno do Shoptetu.");
                }
                if (string.IsNullOrEmpty(lPass))
                {
                    throw new Exception("Není zadáno heslo do Shoptetu.");
                }
            }
            // Surrounding spaces and trailing slashes are removed; a null server stays null.
            Server = lServer?.Trim().TrimEnd('/');
            User = lUser;
            Pass = lPass;

            // Klient s cookies drzi prihlaseni, vytvori se jen jednou (novy az po DisposeShoptetRestClientWrite)
            if (_ShoptetRestClientWrite == null && !string.IsNullOrEmpty(Server) && Uri.TryCreate(Server, UriKind.Absolute, out _))
            {
                // The timeout of 600000 ms is 10 minutes. The CookieContainer carries the session
                // cookie from the login request to the later admin requests.
                var options = new RestClientOptions(Server)
                {
                    Timeout = TimeSpan.FromMilliseconds(600000),
                    CookieContainer = new CookieContainer()
                };
                _ShoptetRestClientWrite = new RestClient(options);
                // A new client starts without a session, so any earlier token is dropped and the
                // next write logs in first.
                CsrfToken = "";
            }
        }

        /// <summary>
        /// Nastavi export objednavek; nazev e-shopu (nazev databaze) je host adresy exportu.
        /// </summary>
        public void SetShoptetEshopName(string lExportUrl, bool lUseDatesInterval, string lOrdersListUpdateInterval, string lPrefix)
        {
            // These fields are assigned before the URL is checked, so when the exception below is
            // thrown they already hold the new values.
            ExportUrl = lExportUrl?.Trim();
            UseDatesInterval = lUseDatesInterval;
            OrdersListUpdateInterval = lOrdersListUpdateInterval;
            OrderNumberPrefix = lPrefix;
            EshopYear = "shoptet_2019";

            // Only an absolute URL passes; for example, a host name without a scheme fails
            // TryCreate and throws.
            if (string.IsNullOrEmpty(ExportUrl) || !Uri.TryCreate(ExportUrl, UriKind.Absolute, out Uri uri))
            {
                throw new Exception("Není zadána platná adresa exportu objednávek ze Shoptetu.");
            }
            // Only the host part is kept; the path, query and port are dropped.
            EshopName = uri.Host;
        }

        public void DisposeShoptetRestClientRead()
        {
            if (_ShoptetRestClientRead != null)
            {
                _ShoptetRestClientRead.Dispose();
                _ShoptetRestClientRead = null;
            }
        }

        public void DisposeShoptetRestClientWrite()
        {
            if (_ShoptetRestClientWrite != null)
            {
                _ShoptetRestClientWrite.Dispose();
                _ShoptetRestClientWrite = null;
            }
            // The token is cleared even when no client existed, because a token is valid only with
            // the cookie session it came from.
            CsrfToken = "";
        }

        /// <summary>
        /// The name is the first 8 bytes of the SHA-1 of the URL, written as 16 lowercase hex
        /// digits between the prefix and ".xml". Each export URL gets its own file, and a changed
        /// URL never reuses an old file. A null URL is hashed as empty text.
        /// </summary>
        private static string GetLocalFilename(string Prefix, string Url)
        {
            string hash;
            using (SHA1 sha = SHA1.Create())
            {
                hash = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(Url ?? "")).Take(8).Select(b => b.ToString("x2")));
            }
            // Creates the settings folder when it is missing; when it already exists this does
            // nothing.
            Directory.CreateDirectory(Consts.SETTINGS_DIR);
            return Path.Combine(Consts.SETTINGS_DIR, Prefix + hash + ".xml");
        }

        public static string GetLocalOrdersListFilename(string Url)
        {
            return GetLocalFilename("shoptet_orders_", Url);
        }

        public static string GetLocalProductListFilename(string Url)
        {
            return GetLocalFilename("shoptet_products_", Url);
        }

        #endregion

        #region Exporty (cteni)

        /// <summary>
        /// Shared by both exports. It throws for an invalid URL, for any status other than 200 and
        /// for an empty body. The raw bytes are returned undecoded, so when the file is loaded
        /// later its XML declaration decides the encoding.
        /// </summary>
        private async Task<byte[]> DownloadExport(string Url, Dictionary<string, string> ParamsDict)
        {
            if (string.IsNullOrEmpty(Url) || !Uri.TryCreate(Url, UriKind.Absolute, out _))
            {
                throw new Exception("Není zadána platná adresa exportu ze Shoptetu.");
            }
            if (_ShoptetRestClientRead == null)
            {
                // The timeout of 1800000 ms is 30 minutes, for large exports; the header asks the
                // server for compressed transfer.
                _ShoptetRestClientRead = new RestClient(new RestClientOptions() { Timeout = TimeSpan.FromMilliseconds(1800000) });
                _ShoptetRestClientRead.AddDefaultHeader("Accept-Encoding", "gzip, deflate");
            }
            var request = new RestRequest(Url, Method.Get);
            if (ParamsDict != null)
            {
                foreach (var item in ParamsDict)
                {
                    request.AddQueryParameter(item.Key, item.Value);
                }
            }
            RestResponse response = await _ShoptetRestClientRead.ExecuteAsync(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                // ErrorMessage is preferred over StatusDescription, and the numeric status, for
                // example "404", goes to Functions.CreateException as its second argument.
                string err = !string.IsNullOrEmpty(response.ErrorMessage) ? response.ErrorMessage : response.StatusDescription;
                throw Functions.CreateException("Chyba při stahování exportu ze Shoptetu: " + err, ((int)response.StatusCode).ToString());
            }
            if (response.RawBytes == null || response.RawBytes.Length == 0)
            {
                throw new Exception("Shoptet vrátil prázdný export.");
            }
            return response.RawBytes;
        }

        /// <summary>
        /// Stahne export produktu do souboru, pokud od posledniho stazeni uplynul interval (v
        /// hodinach). Vraci false, kdyz se nestahovalo (pouzije se drive stazeny soubor).
        /// </summary>
        public async Task<bool> DownloadProductList(DateTime LastUpdateTime, string HoursInterval, string Url)
        {
            string FileName = GetLocalProductListFilename(Url);
            // If parsing fails, Hours stays 0 and every call downloads. Example: last download at
            // 8:00 with interval "6" and the time now 13:00 gives 14:00 > 13:00, so the method
            // returns false; at 14:30 it downloads.
            int.TryParse(HoursInterval, out int Hours);
            // A missing file always forces a download, whatever the times are.
            if (File.Exists(FileName) && LastUpdateTime.AddHours(Hours) > DateTime.Now)
            {
                return false;
            }
            byte[] data = await DownloadExport(Url, null);
            File.WriteAllBytes(FileName, data);
            // The method reads only its LastUpdateTime parameter, so the caller has to pass this
            // value back next time.
            ProductListUpdateTime = DateTime.Now;
            return true;
        }

        /// <summary>
        /// Stahne export objednavek do souboru, pokud od posledniho stazeni uplynul interval (v
        /// minutach). S filtrem datumu se stahuje vzdy. Vraci false, kdyz se nestahovalo.
        /// </summary>
        public async Task<bool> DownloadOrdersList(DateTime LastUpdateTime, int MinutesInterval, string Url, bool UseDates, DateTime DateFrom, DateTime DateTo)
        {
            string FileName = GetLocalOrdersListFilename(Url);
            // With dates, the content of the file depends on the requested range, so it is fetched
            // every time. Example: interval 15, last download 10:00, time now 10:10 gives 10:15 >
            // 10:10, so the saved file is reused.
            if (!UseDates && File.Exists(FileName) && LastUpdateTime.AddMinutes(MinutesInterval) > DateTime.Now)
            {
                return false;
            }
            Dictionary<string, string> ParamsDict = null;
            if (UseDates)
            {
                // Only the day goes into the query; times of day are dropped.
                ParamsDict = new Dictionary<string, string>
                {
                    { EXPORT_DATE_FROM, DateFrom.ToString("yyyy-MM-dd") },
                    { EXPORT_DATE_TO, DateTo.ToString("yyyy-MM-dd") }
                };
            }
            byte[] data = await DownloadExport(Url, ParamsDict);
            // Filtered and unfiltered downloads of the same URL share one file, and the newest
            // download overwrites it.
            File.WriteAllBytes(FileName, data);
            OrdersListUpdateTime = DateTime.Now;
            ForGALNENOOrdersExportWasDownloadedAndSettingMustBeSaved = true;
            return true;
        }

        /// <summary>
        /// Nacte objednavky z exportu objednavek (stazeneho nebo drive ulozeneho) a vybere je podle
        /// cisla, seznamu cisel, prefixu a datumu.
        /// </summary>
        public async Task<XDocument> GetDataByFilter(string ExportUrl, bool UseDateFilter, DateTime DateFrom, DateTime DateTo, string DokladNumber, string UpdateInterval, List<string> ListOfDoklady = null)
        {
            // A non-numeric interval gives 0 minutes, which means a download on every load.
            int.TryParse(UpdateInterval, out int Minutes);
            // pri nacitani konkretnich dokladu se export filtrovany datumy nepouzije
            bool UseDates = UseDateFilter && string.IsNullOrEmpty(DokladNumber) && !(ListOfDoklady?.Count() > 0);
            // The result is ignored; either way the file read below is as fresh as the interval
            // requires.
            await DownloadOrdersList(OrdersListUpdateTime, Minutes, ExportUrl, UseDates, DateFrom, DateTo);

            string FileName = GetLocalOrdersListFilename(ExportUrl);
            // kodovani (napr. windows-1250 u exportu pro Pohodu) se bere z XML deklarace
            XDocument exportDoc = XDocument.Load(FileName);

            // numbers stays null when no number filter applies. When a single DokladNumber is
            // given, ListOfDoklady is ignored.
            HashSet<string> numbers = null;
            if (!string.IsNullOrEmpty(DokladNumber))
            {
                numbers = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { DokladNumber.Trim() };
            }
            else if (ListOfDoklady?.Count() > 0)
            {
                // Empty entries are dropped and the rest are trimmed. Comparison ignores case, so
                // "a1" and "A1" collapse into one entry.
                numbers = new HashSet<string>(ListOfDoklady.Where(x => !string.IsNullOrEmpty(x)).Select(x => x.Trim()), StringComparer.OrdinalIgnoreCase);
            }

            // The output is always declared as UTF-8, whatever encoding the export used.
            XDocument result = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            // The root is dat:responsePack with the rsp, lst, ord and typ prefixes declared, so
            // the copied children are written with those prefixes.
            XElement responsePack = new XElement(dat + "responsePack", new XAttribute(XNamespace.Xmlns + "rsp", rsp), new XAttribute(XNamespace.Xmlns + "lst", lst), new XAttribute(XNamespace.Xmlns + "ord", ord), new XAttribute(XNamespace.Xmlns + "typ", typ));

            List<XElement> orders = new List<XElement>();
            foreach (XElement order in exportDoc.Root.Descendants(ord + "order"))
            {
                XElement header = order.Element(ord + "orderHeader");
                if (header == null)
                {
                    continue;
                }
                // The order number is numberOrder, with number/numberRequested as the fallback;
                // orders that have neither are skipped.
                string NumberOrder = (string)header.Element(ord + "numberOrder");
                string NumberRequested = (string)header.Element(ord + "number")?.Element(typ + "numberRequested");
                if (string.IsNullOrEmpty(NumberOrder))
                {
                    NumberOrder = NumberRequested;
                }
                if (string.IsNullOrEmpty(NumberOrder))
                {
                    continue;
                }

                if (numbers != null)
                {
                    // A requested number matches either the order number or numberRequested.
                    // Example: with {"A100"}, an order whose numberOrder is "X5" and whose
                    // numberRequested is "a100" is kept. With numbers given, the prefix and date
                    // filters are skipped.
                    if (!numbers.Contains(NumberOrder) && (string.IsNullOrEmpty(NumberRequested) || !numbers.Contains(NumberRequested)))
                    {
                        continue;
                    }
                }
                else
                {
                    // The prefix check ignores case, so "OBJ" matches "obj123".
                    if (!string.IsNullOrEmpty(OrderNumberPrefix) && !NumberOrder.StartsWith(OrderNumberPrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // Orders whose date is missing or cannot be parsed are kept. Dates are
                    // compared by day and the range is inclusive, so with a range from day 1 to
                    // day 3 an order at 23:59 on day 3 is kept. This local check also runs when
                    // the export was already downloaded with the dates.
                    if (UseDateFilter && DateTime.TryParse((string)header.Element(ord + "date"), out DateTime OrderDate))
                    {
                        if (OrderDate.Date < DateFrom.Date || OrderDate.Date > DateTo.Date)
                        {
                            continue;
                        }
                    }
                }

                // objednavka z exportu je uz ve formatu Pohody, jen se prenese pod lst:order a doplni se id a cislo
                XElement newOrder = new XElement(lst + "order", order.Elements().Select(e => new XElement(e)));
                // The copied elements are deep copies, so the edits below leave exportDoc
                // untouched. The header is present because orders without one were skipped above.
                XElement newHeader = newOrder.Element(ord + "orderHeader");
                // A missing or empty id is replaced by a value that
                // Functions.GenerateIntFromString derives from the order number, and it is placed
                // first in the header.
                if (newHeader.Element(ord + "id") == null || string.IsNullOrEmpty((string)newHeader.Element(ord + "id")))
                {
                    newHeader.Element(ord + "id")?.Remove();
                    newHeader.AddFirst(new XElement(ord + "id", Functions.GenerateIntFromString(NumberOrder).ToString()));
                }
                // When the export had no numberRequested, the number element is rebuilt so that it
                // holds the order number.
                if (string.IsNullOrEmpty(NumberRequested))
                {
                    newHeader.Element(ord + "number")?.Remove();
                    newHeader.Add(new XElement(ord + "number", new XElement(typ + "numberRequested", NumberOrder)));
                }
                // This applies when the number came only from numberRequested; numberOrder then
                // gets the same value.
                if (newHeader.Element(ord + "numberOrder") == null)
                {
                    newHeader.Add(new XElement(ord + "numberOrder", NumberOrder));
                }
                orders.Add(newOrder);
            }

            // No matching order does not throw; the method returns a responsePack with state
            // "error" and a note instead of orders.
            if (orders.Count() > 0)
            {
                responsePack.Add(new XAttribute("state", "ok"));
                responsePack.Add(new XAttribute("note", ""));
                responsePack.Add(orders);
            }
            else
            {
                responsePack.Add(new XAttribute("state", "error"));
                responsePack.Add(new XAttribute("note", "Export ze Shoptetu neobsahuje žádné objednávky pro zadaný filtr. Zkuste změnit kritéria filtru."));
            }
            result.Add(responsePack);
            return result;
        }

        /// <summary>
        /// Najde v XML exportu produktu polozku (SHOPITEM) nebo variantu (VARIANT) s danym kodem a
        /// vrati jeji hodnoty: nazev elementu (a jeho variantu malymi pismeny) -> hodnota. Vnorene
        /// elementy (napr. IMAGES/IMAGE) se berou podle nazvu listoveho elementu, prvni vyskyt vyhrava.
        /// </summary>
        public async Task<Dictionary<string, string>> GetProductDataFromXML(string ExportData, string ProductCode, bool UseImages)
        {
            // An empty dictionary is returned for missing input and also when no item matches.
            Dictionary<string, string> ret = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(ExportData) || string.IsNullOrEmpty(ProductCode))
            {
                return ret;
            }

            // The cache is keyed on the identity of the string, not on its content. The same
            // instance, which GetItemsByCodes passes for every code, is parsed once; an equal but
            // different instance is parsed again.
            if (!ReferenceEquals(ExportData, _LastProductsXml) || _LastProductsXDoc == null)
            {
                _LastProductsXDoc = await Task.Run(() => XDocument.Parse(ExportData));
                _LastProductsXml = ExportData;
            }

            // Element names are matched by local name, ignoring namespace and case.
            foreach (XElement shopItem in _LastProductsXDoc.Descendants().Where(e => e.Name.LocalName.Equals("SHOPITEM", StringComparison.OrdinalIgnoreCase)))
            {
                // A matching VARIANT anywhere under the item takes precedence. Its values are
                // added first, so they win over item values of the same name; for example, a
                // variant PRICE beats the item PRICE.
                XElement variant = shopItem.Descendants().FirstOrDefault(e => e.Name.LocalName.Equals("VARIANT", StringComparison.OrdinalIgnoreCase) && ProductCode.Equals(GetChildValue(e, "CODE"), StringComparison.OrdinalIgnoreCase));
                if (variant == null && !ProductCode.Equals(GetChildValue(shopItem, "CODE"), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (variant != null)
                {
                    AddLeafValues(variant, ret);
                }
                AddLeafValues(shopItem, ret);
                // Only the first matching item is used.
                break;
            }

            if (!UseImages)
            {
                // Only these two keys are removed; image data under any other element name stays.
                ret.Remove("IMAGE");
                ret.Remove("image");
            }
            return ret;
        }

        private static string GetChildValue(XElement el, string name)
        {
            // Looks at direct children only; returns null when no such child exists.
            return el.Elements().FirstOrDefault(e => e.Name.LocalName.Equals(name, StringComparison.OrdinalIgnoreCase))?.Value?.Trim();
        }

        private static void AddLeafValues(XElement el, Dictionary<string, string> values)
        {
            // Leaves are elements without child elements; an empty leaf gives "".
            foreach (XElement leaf in el.Descendants().Where(e => !e.HasElements))
            {
                // hodnoty variant jine nez hledane se neberou
                if (leaf.Ancestors().TakeWhile(a => a != el).Any(a => a.Name.LocalName.Equals("VARIANT", StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }
                string name = leaf.Name.LocalName;
                string value = leaf.Value?.Trim();
                // The first value seen for a name is kept. Each value is stored under its own name
                // and in lower case, so "NAME" gives "NAME" and "name", while a lower-case tag
                // gives one key.
                if (!values.ContainsKey(name)) values[name] = value;
                if (!values.ContainsKey(name.ToLowerInvariant())) values[name.ToLowerInvariant()] = value;
            }
        }

        /// <summary>
        /// Online nacteni produktu: stahne aktualni export produktu a najde v nem zadane kody. Kody,
        /// ktere v exportu nejsou, se vrati s prazdnymi daty.
        /// </summary>
        public async Task<Dictionary<string, Dictionary<string, string>>> GetItemsByCodes(HashSet<string> Codes, string Url, bool UseImages)
        {
            Dictionary<string, Dictionary<string, string>> ret = new Dictionary<string, Dictionary<string, string>>();
            if (Codes == null || Codes.Count() == 0)
            {
                return ret;
            }
            // This always downloads, with no saved file or interval, and the bytes are decoded as
            // UTF-8 whatever the XML declaration says.
            byte[] data = await DownloadExport(Url, null);
            string ExportData = Encoding.UTF8.GetString(data);
            foreach (string Code in Codes)
            {
                if (!string.IsNullOrEmpty(Code))
                {
                    // Every code gets the same string instance, so the export is parsed only once.
                    // The codes are used as keys exactly as given, without trimming.
                    ret[Code] = await GetProductDataFromXML(ExportData, Code, UseImages);
                }
            }
            return ret;
        }

        #endregion

        #region Administrace (zapis)

        /// <summary>
        /// Throws until SetShoptetParams has built a client from a valid absolute Server address.
        /// </summary>
        private RestClient GetWriteClient()
        {
            if (_ShoptetRestClientWrite == null)
            {
                throw new Exception("Není nastaveno připojení do administrace Shoptetu (adresa e-shopu, jméno, heslo).");
            }
            return _ShoptetRestClientWrite;
        }

        private async Task<string> MakeGetRequest(string inputRequest, Dictionary<string, string> ParamsDict)
        {
            // A GET relative to Server that sends the session cookies; any status other than 200
            // throws, with the numeric status code attached.
            var request = new RestRequest(inputRequest, Method.Get);
            if (ParamsDict != null)
            {
                foreach (var item in ParamsDict)
                {
                    request.AddQueryParameter(item.Key, item.Value);
                }
            }
            RestResponse response = await GetWriteClient().ExecuteAsync(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                string err = !string.IsNullOrEmpty(response.ErrorMessage) ? response.ErrorMessage : response.StatusDescription;
                throw Functions.CreateException("Chyba při komunikaci se Shoptetem: " + err, ((int)response.StatusCode).ToString());
            }
            return response.Content;
        }

        private async Task<string> MakePostRequest(string inputRequest, Dictionary<string, string> data)
        {
            var request = new RestRequest(inputRequest, Method.Post);
            foreach (var item in data)
            {
                // Values are sent as form fields, and null values go as empty text.
                request.AddParameter(item.Key, item.Value ?? "", ParameterType.GetOrPost);
            }
            RestResponse response = await GetWriteClient().ExecuteAsync(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                string err = !string.IsNullOrEmpty(response.ErrorMessage) ? response.ErrorMessage : response.StatusDescription;
                throw Functions.CreateException("Chyba při komunikaci se Shoptetem: " + err, ((int)response.StatusCode).ToString());
            }
            return response.Content;
        }

        private static HtmlDocument LoadHtml(string Content)
        {
            HtmlDocument doc = new HtmlDocument();
            // Null content gives an empty document, so the lookups that follow find nothing
            // instead of throwing.
            doc.LoadHtml(Content ?? "");
            return doc;
        }

        private static string GetInputValue(HtmlDocument doc, string Name)
        {
            // Takes the first input with that name; returns "" when there is none or it has no
            // value.
            HtmlNode node = doc.DocumentNode.SelectSingleNode("//input[@name='" + Name + "']");
            return node?.GetAttributeValue("value", "") ?? "";
        }

        private static bool IsLoginPage(HtmlDocument doc)
        {
            // The password input appears only on the login form, so finding it means the session
            // is missing or the login failed.
            return doc.DocumentNode.SelectSingleNode("//input[@name='password']") != null;
        }

        /// <summary>
        /// Vrati text chyby ze stranky administrace (element s tridou obsahujici "error").
        /// </summary>
        private static string GetErrorFromPage(HtmlDocument doc)
        {
            // The class is matched as a whole token: "systemMessage systemMessage--error" matches,
            // but "systemMessage--errorBox" does not. Returns "" when there is no such element.
            HtmlNode node = doc.DocumentNode.SelectSingleNode("//*[contains(concat(' ', normalize-space(@class), ' '), ' systemMessage--error ')]");
            return HtmlEntity.DeEntitize(node?.InnerText ?? "").Trim();
        }

        /// <summary>
        /// Prihlasi se do administrace. Vraci true, kdyz se po prihlaseni podarilo ziskat Csrf
        /// token; chybne prihlaseni vyhodi vyjimku.
        /// </summary>
        public async Task<bool> LoginInShoptet()
        {
            // The token is cleared first, so after a failed login it is empty and the next caller
            // logs in again.
            CsrfToken = "";
            // This GET gets the login form's token and the session cookie; the POST below has to
            // carry that token.
            string LoginPage = await MakeGetRequest(ADMIN_LOGIN_REQUEST, null);
            string LoginToken = GetInputValue(LoadHtml(LoginPage), CSRF_NAME);

            Dictionary<string, string> loginPostData = new Dictionary<string, string>
            {
                { "email", User },
                { "password", Pass },
                { CSRF_NAME, LoginToken }
            };
            string ResultContent = await MakePostRequest(ADMIN_LOGIN_REQUEST, loginPostData);
            HtmlDocument doc = LoadHtml(ResultContent);
            // A login form in the reply means the credentials were rejected; the page's error text
            // is added to the message.
            if (IsLoginPage(doc))
            {
                string err = GetErrorFromPage(doc);
                throw new Exception("Přihlášení se nepodařilo. " + err);
            }

            // The token comes from the hidden field or, failing that, from a csrf-token meta tag.
            // The method returns false when neither holds one.
            CsrfToken = GetInputValue(doc, CSRF_NAME);
            if (string.IsNullOrEmpty(CsrfToken))
            {
                CsrfToken = doc.DocumentNode.SelectSingleNode("//meta[@name='csrf-token']")?.GetAttributeValue("content", "") ?? "";
            }
            return !string.IsNullOrEmpty(CsrfToken);
        }

        /// <summary>
        /// Nacte stavy objednavek z vyberu stavu v prehledu objednavek. Prvni polozka "" = neměnit
        /// stav.
        /// </summary>
        public async Task<Dictionary<string, string>> GetListOfStatuses()
        {
            Dictionary<string, string> statuses = new Dictionary<string, string> { { "", "Neměnit stav objednávky" } };
            // Logs in only when there is no token; this page is not checked for an expired
            // session.
            if (string.IsNullOrEmpty(CsrfToken))
            {
                await LoginInShoptet();
            }
            HtmlDocument doc = LoadHtml(await MakeGetRequest(ADMIN_ORDERS_LIST_REQUEST, null));
            HtmlNodeCollection options = doc.DocumentNode.SelectNodes("//select[@name='statusId']/option");
            if (options != null)
            {
                foreach (HtmlNode option in options)
                {
                    // Options with an empty value are skipped. Labels are decoded and trimmed, and
                    // a repeated value overwrites the earlier label.
                    string value = option.GetAttributeValue("value", "");
                    if (!string.IsNullOrEmpty(value))
                    {
                        statuses[value] = HtmlEntity.DeEntitize(option.InnerText).Trim();
                    }
                }
            }
            return statuses;
        }

        private async Task<HtmlDocument> GetOrderDetailPage(string NumberOrder)
        {
            // The order is looked up by the "code" query parameter, which is the order number.
            HtmlDocument doc = LoadHtml(await MakeGetRequest(ADMIN_ORDER_DETAIL_REQUEST, new Dictionary<string, string> { { "code", NumberOrder } }));
            if (IsLoginPage(doc))
            {
                // session vyprsela, prihlasim se znovu a zkusim to jeste jednou
                await LoginInShoptet();
                // There is only one retry. If the second page is again a login page, it is
                // returned as it is, and WritePackageDataToShoptet then finds no id.
                doc = LoadHtml(await MakeGetRequest(ADMIN_ORDER_DETAIL_REQUEST, new Dictionary<string, string> { { "code", NumberOrder } }));
            }
            return doc;
        }

        /// <summary>
        /// Zapise k objednavce cislo zasilky a odkaz na sledovani a zmeni jeji stav (prazdny StatusId
        /// = stav se nemeni). S UpdateOnlyStatus se meni jen stav. Vraci "" pri uspechu, jinak text
        /// chyby.
        /// </summary>
        public async Task<string> WritePackageDataToShoptet(string NumberOrder, string PackageNumbers, string StatusId, bool UpdateOnlyStatus, Record record)
        {
            // Every failure, including a failed login, ends in the catch below, so this method
            // reports errors as text and does not throw.
            string err = "";
            try
            {
                if (string.IsNullOrEmpty(NumberOrder))
                {
                    throw new Exception("Chybí číslo objednávky pro zápis do Shoptetu.");
                }
                if (string.IsNullOrEmpty(CsrfToken))
                {
                    // A false result means no token was found; rejected credentials throw from
                    // LoginInShoptet itself.
                    if (!await LoginInShoptet())
                    {
                        throw new Exception("Nepodařilo se přihlásit do Shoptetu, nepodařilo se získat Csrf token.");
                    }
                }

                HtmlDocument doc = await GetOrderDetailPage(NumberOrder.Trim());
                string OrderId = GetInputValue(doc, "id");
                if (string.IsNullOrEmpty(OrderId))
                {
                    throw new Exception("Objednávka " + NumberOrder + " nebyla v administraci Shoptetu nalezena.");
                }
                // The token of this page replaces the stored one, so the POST carries the token
                // the form was served with.
                string PageToken = GetInputValue(doc, CSRF_NAME);
                if (!string.IsNullOrEmpty(PageToken))
                {
                    CsrfToken = PageToken;
                }

                // The status currently selected on the page, or "" when none is selected.
                string CurrentStatus = doc.DocumentNode.SelectSingleNode("//select[@name='statusId']/option[@selected]")?.GetAttributeValue("value", "") ?? "";

                // With an empty StatusId, the current status is sent back, so saving the form
                // leaves it unchanged.
                Dictionary<string, string> postData = new Dictionary<string, string>
                {
                    { CSRF_NAME, CsrfToken },
                    { "id", OrderId },
                    { "statusId", string.IsNullOrEmpty(StatusId) ? CurrentStatus : StatusId },
                    { "action", "save" }
                };
                // The existing package number and tracking URL are sent back so that saving the
                // whole form leaves them as they were.
                if (UpdateOnlyStatus)
                {
                    postData["packageNumber"] = GetInputValue(doc, "packageNumber");
                    postData["trackingUrl"] = GetInputValue(doc, "trackingUrl");
                }
                else
                {
                    postData["packageNumber"] = PackageNumbers?.Trim() ?? "";
                    // The tracking URL comes from record.GetCarrierUrls(false) only when there are
                    // package numbers and a record; otherwise the field is sent empty.
                    postData["trackingUrl"] = (!string.IsNullOrEmpty(PackageNumbers) && record != null) ? record.GetCarrierUrls(false) : "";
                }

                // The form is posted to the detail path, with the order id escaped into the query.
                HtmlDocument resultDoc = LoadHtml(await MakePostRequest(ADMIN_ORDER_DETAIL_REQUEST + "?id=" + Uri.EscapeDataString(OrderId), postData));
                if (IsLoginPage(resultDoc))
                {
                    // A login page here means the session was lost between the GET and the POST;
                    // no retry is made.
                    throw new Exception("Uložení se nepodařilo, administrace Shoptetu vyžaduje nové přihlášení.");
                }
                string pageErr = GetErrorFromPage(resultDoc);
                if (!string.IsNullOrEmpty(pageErr))
                {
                    throw new Exception(pageErr);
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
                // The token is cleared on any failure, so the next call logs in again.
                CsrfToken = "";
            }
            // Success returns ""; an error message goes through Functions.TruncateString with a
            // limit of 500.
            return Functions.TruncateString(err, 500);
        }

        #endregion
    }
}
