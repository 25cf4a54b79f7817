/*
 * Fetches e-shop orders over HTTP, rewrites them into a response-pack XML document in the order,
 * list and data namespaces declared below, and posts shipment status back to the shop.
 * SetWeby24Params stores the connection settings and builds one shared RestClient, which every
 * request method uses, so it must run with a non-empty Server before any request. GetDataByFilter
 * turns its filter arguments into one or more query dictionaries and sends each through
 * MakeGetRequest to the path from PrepareUrlRequest. Each XML reply then passes through
 * ConvertWebyXMLToXDoc, and the orders are merged into the first resulting document.
 * SendShipmentInfoToWeby24Webhook posts one order's tracking data as JSON and reports problems as
 * a returned string rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RestSharp;
using RestSharp.Authenticators;

namespace TalneZo
{
    /// <summary>
    /// One instance holds one set of connection settings and at most one RestClient in
    /// _Weby24RestSharpClient, and every instance method that sends a request goes through that
    /// field.
    /// </summary>
    public class Weby24
    {
        /// <summary>
        /// Namespace of the source order elements and of the header, detail, item and summary tags
        /// that ConvertWebyXMLToXDoc writes.
        /// </summary>
        public static XNamespace ord = "http://www.stormware.cz/schema/version_2/order.xsd";
        /// <summary>
        /// Namespace of the order wrapper that ConvertWebyXMLToXDoc creates for each order, which
        /// GetDataByFilter also looks for when merging later replies.
        /// </summary>
        public static XNamespace lst = "http://www.stormware.cz/schema/version_2/list.xsd";
        /// <summary>
        /// Namespace of the responsePack root. GetDataByFilter finds its merge target by this name,
        /// so it has to match what ConvertWebyXMLToXDoc writes.
        /// </summary>
        public static XNamespace dat = "http://www.stormware.cz/schema/version_2/data.xsd";

        /// <summary>
        /// Path segment passed to PrepareUrlRequest for the order export, used by both
        /// TestConnectionToExportUrl and GetDataByFilter.
        /// </summary>
        public const string EXPORT_REQUEST = "xml-pohoda-order";
        public const string ORDER_STATUS_REQUEST = "order-status";
        /// <summary>
        /// Leading segment of every path built by PrepareUrlRequest.
        /// </summary>
        public const string WELBEDOR_REQUEST_PREFIX = "balikobot-welbedorcz";
        /// <summary>
        /// Query keys for a date range in yyyy-MM-dd form and for a single order number. ORDER_ID
        /// is also a field name in the webhook JSON body.
        /// </summary>
        public const string DATE_FROM = "date_from";
        public const string DATE_TO = "date_to";
        public const string ORDER_ID = "order_id";
        /// <summary>
        /// Used both as the query key for a comma-joined batch of order numbers and as the JSON key
        /// of the array wrapping the webhook payload.
        /// </summary>
        public const string ORDERS_ID = "orders";    //od verze 3.0.16.2
        /// <summary>
        /// Query key sent only in the date-filter case and the no-filter case of GetDataByFilter.
        /// </summary>
        public const string PREFIX = "prefix";

        public bool WriteDataToWeby24 { get; set; } = true;

        public string Server { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public string OrderNumberPrefix { get; set; } //specialni filtrovani prefixu cisla dokladu
        /// <summary>
        /// Whatever is set here is overwritten with a fixed value each time SetWeby24Params runs.
        /// </summary>
        public string EshopYear { get; set; } //rok cislovani dokladu
        public bool UseDatesInterval { get; set; }
        public string CustomerKey { get; set; } //zaknicky klic (token)
        public string DatesInterval { get; set; }
        public bool OthersPolskoZasilkovnaUdanaCena { get; set; } //tohle se typycky aplikuje iba pro Weby24

        /// <summary>
        /// Shared client, null until SetWeby24Params runs with a non-empty Server, and null again
        /// after DisposeWeby24RestSharpClient.
        /// </summary>
        RestClient _Weby24RestSharpClient;

        public Weby24()
        {
        }

        #region Obecne podpurne funkce

        public string GetWeby24Server()
        {
            return Server;
        }

        public string GetPrefix()
        {
            return OrderNumberPrefix;
        }

        /// <summary>
        /// The empty-value checks run only when save is true. Otherwise empty values
        /// are stored as they are.
        /// </summary>
        public void SetWeby24Params(string Server, string User, string Pass, string CustomerKey, string Prefix, bool lUseDatesInterval, bool save = false)
        {
            if (save)
            {
                if (string.IsNullOrEmpty(Server))
                {
                    throw new Exception("Není zadána adresa serveru.");
                }
                if (string.IsNullOrEmpty(User))
                {
                    throw new Exception("Není zadáno uživatelské jméno.");
                }
                if (string.IsNullOrEmpty(Pass))
                {
                    throw new Exception("Není zadáno heslo.");
                }
                if (string.IsNullOrEmpty(CustomerKey))
                {
                    throw new Exception("Není zadán zákaznický klíč (token).");
                }
            }
            // The properties are overwritten on every call. The client below, however, is built
            // only when none exists yet and Server is non-empty, so a changed server or changed
            // credentials reach the requests only after DisposeWeby24RestSharpClient has cleared
            // the old client.
            this.Server = Server;
            this.User = User;
            this.Pass = Pass;
            this.OrderNumberPrefix = Prefix;
            this.CustomerKey = CustomerKey;
            this.UseDatesInterval = lUseDatesInterval;
            // Set to the same fixed value on every call, whatever arguments are passed.
            this.EshopYear = "weby24_2020";

            //Start RestSharp
            if (_Weby24RestSharpClient == null && !string.IsNullOrEmpty(this.Server))
            {
                //inicializace
                var options = new RestClientOptions(this.Server)
                {
                    Timeout = TimeSpan.FromMilliseconds(1800000)
                };
                // The options above carry a timeout of 1800000 ms, which is 30 minutes. Basic
                // authentication is attached only when both user and password are non-empty;
                // otherwise requests go out without credentials.
                if (!string.IsNullOrEmpty(this.User) && !string.IsNullOrEmpty(this.Pass))
                {
                    options.Authenticator = new HttpBasicAuthenticator(this.User, this.Pass);
                }

                _Weby24RestSharpClient = new RestClient(options);
                // Default headers go with every request from this client, including the webhook
                // POST.
                _Weby24RestSharpClient.AddDefaultHeader("Accept-Encoding", "gzip, deflate");
                _Weby24RestSharpClient.AddDefaultHeader("Accept-Charset", "utf-8"); //aby vracelo diakritiku decka
            }
            //Konec inicializace RestSharp
        }

        /// <summary>
        /// Clears only the five string settings. The existing client, EshopYear and
        /// UseDatesInterval stay as they were.
        /// </summary>
        public void ClearParams()
        {
            Server = User = Pass = OrderNumberPrefix = CustomerKey = "";
        }

        /// <summary>
        /// Setting the field to null lets the next SetWeby24Params call with a non-empty Server
        /// build a new client with the current settings.
        /// </summary>
        public void DisposeWeby24RestSharpClient()
        {
            if(_Weby24RestSharpClient != null)
            {
                _Weby24RestSharpClient.Dispose();
                _Weby24RestSharpClient = null;
            }
        }
        #endregion

        #region HTTP Requests

        public static string PrepareUrlRequest(string Request, string CustomerKey)
        {
            // Builds a relative path such as "balikobot-welbedorcz/xml-pohoda-order/KEY". The
            // customer key is appended only when a request name is given. With no request name,
            // only the prefix and a slash remain.
            string vystup = WELBEDOR_REQUEST_PREFIX + "/";
            if (!string.IsNullOrEmpty(Request))
            {
                vystup += Request + "/";
                if (!string.IsNullOrEmpty(CustomerKey))
                {
                    vystup += CustomerKey;
                }
            }
            return vystup;
        }

        /// <summary>
        /// Sends a GET for the relative path against the client's base address and returns the body
        /// only for HTTP 200. A null dictionary, an empty dictionary and entries with null or empty
        /// values all add no query parameter, so a null Prefix simply drops the prefix key. Every
        /// other status ends in an exception from Functions.CreateException, with a Czech message
        /// chosen by status.
        /// </summary>
        private async Task<string> MakeGetRequest(string inputRequest, Dictionary<string, string> ParamsDict)
        {
            var _request = new RestRequest(inputRequest, Method.Get);
            if (ParamsDict != null)
            {
                if (ParamsDict.Count() >0)
                {
                    foreach (var item in ParamsDict)
                    {
                        if (!string.IsNullOrEmpty(item.Value))//nulove parametry necham kvuli strankovani
                        {
                            _request.AddQueryParameter(item.Key, item.Value, true);
                        }
                    }
                }
            }
            // Asks for XML, which ConvertWebyXMLToXDoc later parses.
            _request.AddHeader("Accept", "application/xml");

            var result = await _Weby24RestSharpClient.ExecuteAsync(_request);
            if (result.StatusCode == System.Net.HttpStatusCode.OK)
            {
                return result.Content;
            }
            else if (result.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                throw Functions.CreateException("Chyba při komunikaci s Weby24: Chybné přihlašovací údaje.", result.StatusCode.ToString());

            }
            else if (result.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                // Reports the URI that was actually requested, or an empty tail when the response
                // carries none.
                throw Functions.CreateException("Požadovaná adresa nebyla nalezena: " + result.ResponseUri?.ToString(), "");
            }
            else if (result.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                string errMessage = "Chybný vstupní požadavek při komunikaci s Weby24.";
                // The hint reads the main form's checkbox directly rather than this instance's
                // UseDatesInterval property, so this branch depends on Program.frm1 being
                // available.
                if (!Program.frm1.ChkWeby24UseDatesInterval2.Checked)
                {
                    errMessage += " Pravděpodobně nemáte zaškrtnuto 'Použít filtr datumů'.";
                }
                throw Functions.CreateException(errMessage, result.StatusCode.ToString());
            }
            else
            {
                string errMessage = "Chyba při komunikaci s Weby24. " + System.Environment.NewLine;
                if (!string.IsNullOrEmpty(errMessage))
                {
                    throw Functions.CreateException(errMessage, result.StatusCode.ToString());
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Sends an export request limited to today, with date_from and date_to both set to today's
        /// date in yyyy-MM-dd, and discards the body. It returns true on HTTP 200; any other status
        /// throws from MakeGetRequest, so the result is never false.
        /// </summary>
        public async Task<bool> TestConnectionToExportUrl()
        {
            var dictionaryData = new Dictionary<string, string>
            {
                { DATE_FROM, DateTime.Now.ToString("yyyy-MM-dd") },
                { DATE_TO, DateTime.Now.ToString("yyyy-MM-dd") }
            };

            await MakeGetRequest(PrepareUrlRequest(EXPORT_REQUEST, this.CustomerKey), dictionaryData);
            return true;
        }


        #region Transfer dat do aplikace

        /// <summary>
        /// Chooses one filter mode in this order: a non-blank single order number, then a non-empty
        /// ListOfDoklady, then the date range with prefix, and otherwise the prefix alone. Each
        /// resulting dictionary becomes one request. The method returns null when every reply is
        /// empty. Otherwise it returns the document built from the first non-empty reply, with the
        /// orders of later replies appended.
        /// </summary>
        public async Task<XDocument> GetDataByFilter(string ServerDbName, bool UseDateFilter, DateTime DateFrom, DateTime DateTo, string Weby24DokladNumber, string Prefix, List<string> ListOfDoklady = null)
        {
            XDocument xDoc = null;

            XDocument tmpDocResult = null;

            // Trimming first means a number made only of spaces counts as absent and falls through
            // to the other modes.
            if (!string.IsNullOrEmpty(Weby24DokladNumber)) Weby24DokladNumber = Weby24DokladNumber.Trim();

            List<Dictionary<string, string>> listOfDictsForIntervalsItems = new List<Dictionary<string, string>>();

            if (!string.IsNullOrEmpty(Weby24DokladNumber))
            {
                listOfDictsForIntervalsItems.Add(new Dictionary<string, string> { { ORDER_ID, Weby24DokladNumber } });
            }
            else if (ListOfDoklady?.Count() > 0)
            {
                // Example: 650 order numbers give i = 0 taking 300, i = 300 taking 300 and i = 600
                // taking Min(300, 50) = 50. That makes three requests, each with a comma-joined
                // orders value.
                for (int i = 0; i < ListOfDoklady.Count(); i += 300) //po 300-ti
                {
                    List<string> itemsBatch = ListOfDoklady.GetRange(i, Math.Min(300, ListOfDoklady.Count() - i));
                    listOfDictsForIntervalsItems.Add(new Dictionary<string, string> { { ORDERS_ID, string.Join(",",itemsBatch) } });
                }
            }
            else if (UseDateFilter)
            {
                // DateFrom and DateTo are sent as dates only, so any time part is dropped.
                listOfDictsForIntervalsItems.Add(new Dictionary<string, string>
                    {
                        { DATE_FROM, DateFrom.ToString("yyyy-MM-dd") },
                        { DATE_TO, DateTo.ToString("yyyy-MM-dd") },
                        { PREFIX, Prefix }
                    });
            }
            else
            {
                // With no filter only the prefix goes out. If Prefix is null or empty,
                // MakeGetRequest drops it and the request carries no query at all.
                listOfDictsForIntervalsItems.Add(new Dictionary<string, string>
                    {
                        { PREFIX, Prefix }
                    });
            }

            int lpocet = listOfDictsForIntervalsItems.Count();

            if (lpocet > 0)
            {
                foreach (var filterInterval in listOfDictsForIntervalsItems)
                {
                    string delkaOdpovedi = null;

                    // Requests run one after another, so orders are merged in batch order. An
                    // exception from any request ends the whole call, and the batches fetched so
                    // far are discarded.
                    delkaOdpovedi = await MakeGetRequest(PrepareUrlRequest(EXPORT_REQUEST, this.CustomerKey), filterInterval);

                    if (!String.IsNullOrEmpty(delkaOdpovedi))
                    {
                        // The first non-empty reply becomes the base document, and its state and
                        // note attributes are kept as they are. Later replies contribute only
                        // their order wrapper elements.
                        if (xDoc == null)
                        {
                            xDoc = ConvertWebyXMLToXDoc(delkaOdpovedi);
                        }
                        else
                        {
                            tmpDocResult = ConvertWebyXMLToXDoc(delkaOdpovedi);

                            List<XElement> lstDoc = tmpDocResult?.Root?.Descendants(lst + "order")?.ToList<XElement>();
                            if (lstDoc != null)
                            {
                                if (lstDoc.Count() > 0 && xDoc != null)
                                {
                                    // A converted document's root is dat:responsePack, so this
                                    // finds the root itself. Orders from later replies are added
                                    // after the earlier ones.
                                    XElement parent = xDoc?.Element(dat + "responsePack");
                                    if (parent != null)
                                    {
                                        for (int j = 0; j < lstDoc.Count(); j++)
                                        {
                                            parent.Add(lstDoc[j]);
                                        }
                                    }
                                }
                            }
                        } //konec else
                          //konec naplneni xDoc                        
                    }
                } //konec foreach
            }
            return xDoc;
        }

        /// <summary>
        /// Builds a fresh document whose dat:responsePack root declares the rsp, lst, ord and typ
        /// prefixes and carries state and note attributes. Each ord:order found in the parsed reply
        /// becomes one list-namespace order. It holds the orderDetail when present, then a rebuilt
        /// orderSummary when the source has one, then a rebuilt orderHeader, which is added even
        /// when the source had none. Malformed XML makes XDocument.Parse throw to the caller. Empty
        /// input, or XML without orders, gives a root with state error and a note instead.
        /// </summary>
        public XDocument ConvertWebyXMLToXDoc(string xmlData)
        {
            XDocument result = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));

            XNamespace typ = "http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace rsp = "http://www.stormware.cz/schema/version_2/response.xsd";
            XElement rootTag = new XElement(dat + "responsePack",
                    new XAttribute(XNamespace.Xmlns + "rsp", rsp),
                    new XAttribute(XNamespace.Xmlns + "lst", lst),
                    new XAttribute(XNamespace.Xmlns + "ord", ord),
                    new XAttribute(XNamespace.Xmlns + "typ", typ)
                    );

            XName lstOrderTag = null;
            XName ordHeaderTag = null;
            XName ordDetailTag = null;
            XName ordItemTag = null;
            XName ordSummaryTag = null;

            XNamespace currentNS = null;

            //custom by weby24 funkcionalita
            lstOrderTag = lst + "order";
            currentNS = ord;

            ordHeaderTag = currentNS + "orderHeader";
            ordDetailTag = currentNS + "orderDetail";
            ordItemTag = currentNS + "orderItem";
            ordSummaryTag = currentNS + "orderSummary";

            // After trimming, input made only of whitespace counts as empty.
            xmlData = xmlData?.Trim();
            if (string.IsNullOrEmpty(xmlData))
            {
                XAttribute attr = new XAttribute("state", "error");
                rootTag.Add(attr);

                attr = new XAttribute("note", "Eshop nevrátil žádná data pro zadaný filtr. Zkuste změnit kritéria filtru.");
                rootTag.Add(attr);

                result.Add(rootTag);
            }
            else
            {
                // Descendants finds ord:order elements at any depth, not only directly under the
                // root.
                IEnumerable<XElement> listOfOrders = XDocument.Parse(xmlData).Root.Descendants(ord + "order");
                if (listOfOrders != null && listOfOrders.Count() > 0)
                {
                    XAttribute attr = new XAttribute("state", "ok");
                    rootTag.Add(attr);

                    attr = new XAttribute("note", "");
                    rootTag.Add(attr);

                    foreach (XElement order in listOfOrders)
                    {
                        if (order != null)
                        {
                            //naplnim data pro vystup
                            XElement vystupCompleteOrderTag = new XElement(lstOrderTag);
                            XElement vystupOrderSummaryTag = new XElement(ordSummaryTag);
                            XElement vystupOrderHeaderTag = new XElement(ordHeaderTag);
                            //konec naplnim data pro vystup

                            //Hlavicka objednavky
                            XElement orderXmlEl = order.Element(currentNS + "orderHeader");
                            if (orderXmlEl != null)
                            {
                                // The order number is written three times: inside
                                // typ:numberRequested, as numberOrder and as symVar. A missing
                                // source element casts to null, so the output still gets empty id,
                                // date, text and intNote elements rather than omitting them.
                                string currentOrderNumber = (string)orderXmlEl.Element(currentNS + "numberOrder");
                                vystupOrderHeaderTag.Add(new XElement(currentNS + "id", (string)orderXmlEl.Element(currentNS + "id")));
                                vystupOrderHeaderTag.Add(new XElement(currentNS + "number", new XElement(typ + "numberRequested", currentOrderNumber))); //je to pozadavek na cislo dokladu v Pohode
                                vystupOrderHeaderTag.Add(new XElement(currentNS + "numberOrder", currentOrderNumber));
                                vystupOrderHeaderTag.Add(new XElement(currentNS + "symVar", currentOrderNumber));
                                vystupOrderHeaderTag.Add(new XElement(currentNS + "date", (string)orderXmlEl.Element(currentNS + "date")));
                                vystupOrderHeaderTag.Add(new XElement(currentNS + "text", (string)orderXmlEl.Element(currentNS + "text")));
                                vystupOrderHeaderTag.Add(new XElement(currentNS + "intNote", (string)orderXmlEl.Element(currentNS + "intNote")));

                                XElement tmpOrderTag2 = orderXmlEl.Element(currentNS + "partnerIdentity");
                                // partnerIdentity, paymentType and carrier are copied whole when
                                // present. LINQ to XML clones an element that already has a
                                // parent, so the source document keeps its own copy.
                                if (tmpOrderTag2 != null) vystupOrderHeaderTag.Add(tmpOrderTag2);

                                XElement tmpOrderTag3 = orderXmlEl.Element(currentNS + "paymentType");
                                if (tmpOrderTag3 != null) vystupOrderHeaderTag.Add(tmpOrderTag3);

                                XElement tmpOrderTag4 = orderXmlEl.Element(currentNS + "carrier");
                                if (tmpOrderTag4 != null) vystupOrderHeaderTag.Add(tmpOrderTag4);
                            }

                            //tady postupne jde nacitani objednavky - definice identifikace objednavky atd.

                            //orderDetail a v ni orderItem tag
                            XElement orderDetailVystupTagXmlEl = order.Element(currentNS + "orderDetail");
                            // Item ids are added to the source items before the whole orderDetail
                            // is attached below, so the copy placed in the output already contains
                            // them.
                            if (orderDetailVystupTagXmlEl != null)
                            {
                                var itemsDataBag = orderDetailVystupTagXmlEl.Elements(currentNS + "orderItem");
                                if (itemsDataBag != null && itemsDataBag.Count() > 0)
                                {
                                    foreach (var ordItemNode in itemsDataBag)
                                    {
                                        // Items that already have an id keep it. Otherwise the id
                                        // comes from Functions.GenerateIntFromString of the code,
                                        // falling back to the text; an item with neither stays
                                        // without an id.
                                        if (ordItemNode != null && ordItemNode.Element(currentNS + "id") == null)
                                        {
                                            string kod = ordItemNode.Element(currentNS + "code")?.Value;
                                            if (!string.IsNullOrEmpty(kod)) //preferuji podle kodu, protoze name muze mit duplicity
                                            {
                                                ordItemNode.Add(new XElement(currentNS + "id", Functions.GenerateIntFromString(kod).ToString()));
                                            }
                                            else
                                            {
                                                string popisek = ordItemNode.Element(currentNS + "text")?.Value; //popisek
                                                if (!string.IsNullOrEmpty(popisek))
                                                {
                                                    ordItemNode.Add(new XElement(currentNS + "id", Functions.GenerateIntFromString(popisek).ToString()));
                                                }
                                            }
                                        }
                                    }
                                }

                                //priradim orderItem tag do vystupTag elementu
                                vystupCompleteOrderTag.Add(orderDetailVystupTagXmlEl);
                            }

                            //naplnime orderSummary
                            XElement orderSummaryXmlEl = order.Element(currentNS + "orderSummary");
                            if (orderSummaryXmlEl != null)
                            {
                                bool ChangeCurrency = false;

                                string tmpOrderSummaryCurrencyEl = (string)orderSummaryXmlEl.Element(currentNS + "currency");

                                if (!string.IsNullOrEmpty(tmpOrderSummaryCurrencyEl))
                                {
                                    // A currency that differs, ignoring case, from the default
                                    // currency in Program.frm1.SetObj.OtherSettings selects the
                                    // foreign branch. An empty or missing currency stays in the
                                    // home branch. Example: with a default of CZK, an order in eur
                                    // takes the foreign branch, while an order in czk takes the
                                    // home branch.
                                    if (!tmpOrderSummaryCurrencyEl.Equals(Program.frm1.SetObj.OtherSettings.DefaultCurrency, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        ChangeCurrency = true;
                                    }
                                }

                                if (ChangeCurrency) //prevod do cizi meny
                                {
                                    // In the foreign branch the whole order price goes into
                                    // typ:priceSum, or 0 when the price is missing.
                                    XElement ForeignCurrencyXEl = new XElement(currentNS + "foreignCurrency", new XElement(typ + "currency", new XElement(typ + "ids", tmpOrderSummaryCurrencyEl)));

                                    string tmpOrderSummaryPriceEl = (string)orderSummaryXmlEl.Element(currentNS + "price");

                                    if (!string.IsNullOrEmpty(tmpOrderSummaryPriceEl))
                                    {
                                        ForeignCurrencyXEl.Add(new XElement(typ + "priceSum", tmpOrderSummaryPriceEl));
                                    }
                                    else
                                    {
                                        ForeignCurrencyXEl.Add(new XElement(typ + "priceSum", "0"));
                                    }

                                    vystupOrderSummaryTag.Add(ForeignCurrencyXEl);
                                }
                                else //domaci mena
                                {
                                    // In the home branch the low, high and third sums and the
                                    // rounding are written as 0, and the whole price goes into
                                    // typ:priceNone alone, or 0 when missing.
                                    XElement homeCurrencyEl = new XElement(currentNS + "homeCurrency");

                                    if (!string.IsNullOrEmpty(tmpOrderSummaryCurrencyEl))
                                    {
                                        homeCurrencyEl.Add(new XElement(typ + "currency", new XElement(typ + "ids", tmpOrderSummaryCurrencyEl)));
                                    }
                                    homeCurrencyEl.Add(new XElement(typ + "priceLowSum", "0"));
                                    homeCurrencyEl.Add(new XElement(typ + "priceHighSum", "0"));
                                    homeCurrencyEl.Add(new XElement(typ + "price3Sum", "0"));
                                    homeCurrencyEl.Add(new XElement(typ + "round", new XElement(typ + "priceRound", "0")));

                                    string tmpOrderSummaryPriceEl = (string)orderSummaryXmlEl.Element(currentNS + "price");

                                    if (!string.IsNullOrEmpty(tmpOrderSummaryPriceEl))
                                    {
                                        homeCurrencyEl.Add(new XElement(typ + "priceNone", tmpOrderSummaryPriceEl));
                                    }
                                    else
                                    {
                                        homeCurrencyEl.Add(new XElement(typ + "priceNone", "0"));
                                    }

                                    vystupOrderSummaryTag.Add(homeCurrencyEl);
                                }

                                //priradim orderSummary tag do vystupTag elementu
                                vystupCompleteOrderTag.Add(vystupOrderSummaryTag);

                                // codPrice becomes the header's liquidation amount, 0 when
                                // missing. It is written as amountForeign or amountHome to match
                                // the currency branch chosen above.
                                string tmpOrderSummaryCodEl = (string)orderSummaryXmlEl.Element(currentNS + "codPrice");
                                if (string.IsNullOrEmpty(tmpOrderSummaryCodEl))
                                {
                                    tmpOrderSummaryCodEl = "0";
                                }

                                if (ChangeCurrency)
                                {
                                    vystupOrderHeaderTag.Add(new XElement(currentNS + "liquidation", new XElement(typ + "amountForeign", tmpOrderSummaryCodEl)));
                                }
                                else
                                {
                                    vystupOrderHeaderTag.Add(new XElement(currentNS + "liquidation", new XElement(typ + "amountHome", tmpOrderSummaryCodEl)));
                                }
                            }

                            // The header is attached last, after the summary step may have added
                            // liquidation to it. Orders without an orderSummary get a header
                            // without liquidation.
                            vystupCompleteOrderTag.Add(vystupOrderHeaderTag);

                            rootTag.Add(vystupCompleteOrderTag);
                        } //konec if (order != null)                        
                    } //konec foreach
                }
                else //bylo vraceno xml, but no proper contents
                {
                    // XML that parses but has no ord:order gets the same error state and note as
                    // empty input.
                    XAttribute attr = new XAttribute("state", "error");
                    rootTag.Add(attr);

                    attr = new XAttribute("note", "Eshop nevrátil žádná data pro zadaný filtr. Zkuste změnit kritéria filtru.");
                    rootTag.Add(attr);
                }
                result.Add(rootTag);
            }
            return result;
        } //konec ConvertWebyXMLToXDoc

        #endregion

        /// <summary>
        /// Posts one order's status and tracking data to the relative path StrRequest on the shared
        /// client and returns an error text, which is empty on success. It returns empty text at
        /// once when the main form's write checkbox is off, and a fixed message when License
        /// disallows writing; in neither case is anything sent.
        /// </summary>
        public async Task<string> SendShipmentInfoToWeby24Webhook(Record record, string Domain, string StrRequest, string TextStatus, int IntStatusCode, string StringStatusCode)
        {
            string err = "";

            if (!Program.frm1.ChkWeby24WriteData.Checked)
            {
                return err;
            }

            if (!License.IsAllowedWriteDataToOtherSystems())
            {
                return "Pro tuto funkci nemáte zakoupenou licenci. Prosím kontaktujte mě na info@vendor.example pro další informace.";
            }

            try
            {
                // Validation failures are thrown only to be caught below, so they reach the caller
                // as returned text like any other error.
                if (string.IsNullOrEmpty(Domain))
                {
                    throw new Exception("Není zadaná doména pro Weby24 pro zápis dat do e-shopu.");
                }

                if (string.IsNullOrEmpty(StrRequest))
                {
                    throw new Exception("Není zadané správné URL pro zápis dat do e-shopu.");
                }

                // Null values, such as a null StringStatusCode or TextStatus, become JSON nulls in
                // the body.
                var dictionary = new Dictionary<string, string>
                {
                    { ORDER_ID, record.NumberOrder },
                    { "order_status_id", IntStatusCode.ToString() },
                    { "order_status_id_v2", StringStatusCode?.ToString() },
                    { "track_id", record.GetCarrierIds() },
                    { "track_url", record.GetCarrierUrls(false) },
                    { "comment", TextStatus },
                    { "user", record.UserCreated }
                };

                var _request = new RestRequest(StrRequest, Method.Post);
                _request.AddHeader("Content-Type", "application/json");
                JObject jObject = JObject.FromObject(dictionary);
                //od 3.0.16.2 doplnovani do objektu orders
                JObject jArrayMainClass = new JObject();
                // The single order is wrapped as {"orders":[{...}]}, so the body carries an array
                // of one.
                var jArray2 = new JArray() { jObject };
                jArrayMainClass.Add(ORDERS_ID, jArray2);

                if (jObject != null)
                {
                    _request.RequestFormat = DataFormat.Json;
                    // The object is serialized here with Newtonsoft, and the resulting string is
                    // handed to AddBody together with the JSON content type.
                    _request.AddBody(JsonConvert.SerializeObject(jArrayMainClass), "application/json");
                }

                // This needs a client from SetWeby24Params. Without one the call throws, and the
                // exception message is returned through the catch below.
                var result = await _Weby24RestSharpClient.ExecuteAsync(_request);
                // Only HTTP 200 counts as success. For any other outcome the first non-empty of
                // StatusDescription, ErrorMessage and Content becomes the message; if all three
                // are empty, the method returns empty text just as on success.
                if(result.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    if(!string.IsNullOrEmpty(result.StatusDescription))
                    {
                        err = result.StatusDescription;
                    }
                    else if (!string.IsNullOrEmpty(result.ErrorMessage))
                    {
                        err = result.ErrorMessage;
                    }
                    else if (!string.IsNullOrEmpty(result.Content))
                    {
                        err = result.Content;
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            // Every returned message, including exception text, goes through
            // Functions.TruncateString with 500.
            return Functions.TruncateString(err, 500);
        }
    }
}
