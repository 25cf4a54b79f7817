/*
 * Fetches orders and order statuses from the BaseLinker API and converts the orders into an XML
 * response document with an order header, items, addresses and price summary for each order. It
 * can also report a shipment back by creating a manual package and changing the order status.
 * Every API call goes through MakePostRequest, which uses the RestClient that SetBLParams builds,
 * so SetBLParams must run before any request. GetDataByFilter gathers orders in one of three modes
 * and always passes the JSON to ConvertBaselinkerJsonToXDoc. API failures in that path become a
 * state="error" attribute in the XML rather than an exception, unless MakePostRequest itself
 * throws.
 */
namespace TalneZo
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System;
    using System.Data;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Forms;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Net;
    using static Program;
    using System.Media;
    using RestSharp;
    using System.Net.Http;
    using System.Globalization;
    using System.Net.Http.Headers;
    using LiteDB;

    /// <summary>
    /// Holds the connection settings and the shared RestClient for one BaseLinker account; an
    /// instance is configured through SetBLParams and can be reset with DisposeBLRestClient.
    /// </summary>
    public class BaseLinker
    {
        /// <summary>
        /// Passed as the resource path of every request made by this class; the real address comes
        /// from the RestClient base URL set in SetBLParams.
        /// </summary>
        public const string ENDPOINT_PREFIX = "";

        public const string TEST_METHOD = "getExternalStoragesList";
        public const string ORDERS_METHOD = "getOrders";
        public const string ORDERS_STATUS_METHOD = "getOrderStatusList";
        public const string SETORDERSTATUS_METHOD = "setOrderStatus";
        public const string CREATEPACKAGEMANUAL_METHOD = "createPackageManual";

        /// <summary>
        /// Field names used inside the JSON "parameters" form value and in returned orders; STATUS
        /// names the filter field, while the lowercase status constant below names the result field
        /// of every response.
        /// </summary>
        public const string ORDERS_ID = "order_id";
        public const string DATE_FROM = "date_confirmed_from";
        public const string STATUS = "status_id";
        /// <summary>
        /// Key of the top-level result field in every API response, whose value is compared against
        /// SUCCESS and ERROR.
        /// </summary>
        public const string status = "status";

        public const string SUCCESS = "SUCCESS";
        public const string ERROR = "ERROR";
        /// <summary>
        /// Pseudo status id meaning "no status filter"; GetListofOrderStatuses adds it as the first
        /// entry and GetDataByFilter skips the status_id filter when it is passed.
        /// </summary>
        public const string STATUS_ALL = "ALL";

        public string APIServer { get; set; }
        public string AccessToken { get; set; }
        public string IC { get; set; }

        public string EshopYear { get; set; }
        public bool WriteDataToBaseLinker { get; set; } = true;
        public bool UseDatesInterval { get; set; }
        public string DatesInterval { get; set; }

        public Dictionary<string, string> OrderStatusesDict { get; set; }

        public string DefaultOrderStatusInFilter { get; set; }

        public string DefaultOrderStatusAfterSendData { get; set; }
        public string DefaultOrderStatusListAfterDelivery { get; set; }
        /// <summary>
        /// Created once, lazily, by SetBLParams and shared by every MakePostRequest call; it is
        /// null before configuration and after DisposeBLRestClient.
        /// </summary>
        private RestClient _BLRestClient;


        /// <summary>
        /// The default server is the public connector URL, but SetBLParams overwrites APIServer
        /// with whatever Server it is given.
        /// </summary>
        public BaseLinker()
        {
            APIServer = "https://api.baselinker.com/connector.php";
            OrderStatusesDict = new Dictionary<string, string>();
            DatesInterval = "0";
        }

        public string GetBLServer()
        {
            return APIServer;
        }

        public string GetIC()
        {
            return IC;
        }

        /// <summary>
        /// With save set to true, an empty server, token or IC throws before any field changes;
        /// with save false, empty values are stored as given, so a later request may run without a
        /// token header.
        /// </summary>
        public void SetBLParams(string Server, string Token, string IC, bool lUseDatesInterval, bool save = false)
        {
            // The checks run in a fixed order, so if several values are empty only the message for
            // the first one (server, then token, then IC) is thrown.
            if (save)
            {
                if (string.IsNullOrEmpty(Server))
                {
                    throw new Exception("Není zadána adresa API serveru.");
                }

                if (string.IsNullOrEmpty(Token))
                {
                    throw new Exception("Není zadán API token.");
                }

                if (string.IsNullOrEmpty(IC))
                {
                    throw new Exception("Není zadáno IČ.");
                }
            }
            this.AccessToken = Token;
            this.APIServer = Server;
            this.IC = IC;
            UseDatesInterval = lUseDatesInterval;
            // EshopYear is always overwritten with the same fixed value, whatever was stored
            // before.
            EshopYear = "baselinker_2023";

            // The client is built only when none exists, so a later call with a different Server
            // changes APIServer but keeps sending requests to the old address until
            // DisposeBLRestClient clears the client.
            if (_BLRestClient == null && !string.IsNullOrEmpty(APIServer))
            {
                // 600000 ms is a ten-minute timeout per request, which covers slow order lists in
                // the paging loop of GetDataByFilter.
                RestClientOptions BLClientOptions = new RestClientOptions(APIServer) { Timeout = TimeSpan.FromMilliseconds(600000) };

                _BLRestClient = new RestClient(BLClientOptions, null, null, false);
                // The default headers ask for a compressed response and declare a URL-encoded
                // UTF-8 form body, matching how MakePostRequest adds its parameters.
                _BLRestClient.AddDefaultHeader("Accept-Encoding", "gzip, deflate").AddDefaultHeader("Content-Type", "application/x-www-form-urlencoded").AddDefaultHeader("Accept-Charset", "utf-8");
            }
        }

        /// <summary>
        /// After disposal, MakePostRequest cannot be used until SetBLParams runs again and rebuilds
        /// the client.
        /// </summary>
        public void DisposeBLRestClient()
        {
            if (_BLRestClient != null)
            {
                _BLRestClient.Dispose();
                _BLRestClient = null;
            }
        }

        //BaseLinker
        public async Task<Dictionary<string, string>> GetListofOrderStatuses()
        {
            // Returns an id-to-label map; it stays empty when the response is empty, when its
            // status is neither SUCCESS nor ERROR, or when the statuses array is missing or empty.
            Dictionary<string, string> listOfStats = new Dictionary<string, string>();
            Dictionary<string, string> postparams = new Dictionary<string, string>()
            {
                ["method"] = BaseLinker.ORDERS_STATUS_METHOD,
                ["parameters"] = "[]"
            };

            // MakePostRequest throws on any non-200 HTTP reply, so this method only sees bodies
            // that came with HTTP 200, whose JSON status can still be ERROR.
            string returnString = await MakePostRequest(ENDPOINT_PREFIX, postparams);

            if (!string.IsNullOrEmpty(returnString))
            {
                JObject json = JObject.Parse(returnString);
                if (json != null && json[BaseLinker.status] != null)
                {
                    if (json[BaseLinker.status].ToString() == BaseLinker.SUCCESS)
                    {
                        if (json["statuses"] != null)
                        {
                            JArray statuses = json["statuses"] as JArray;
                            if (statuses != null && statuses != null && statuses.Count() > 0)
                            {
                                // The ALL entry is added only when at least one status came back,
                                // and it is added first so that it is the first key when the map
                                // is enumerated.
                                listOfStats[BaseLinker.STATUS_ALL] = "-----";
                                foreach (JObject status in statuses)
                                {
                                    if (status["id"] != null)
                                    {
                                        // The label joins both names with a slash, for example id
                                        // 1234 with name New and customer name Received gives
                                        // "New/Received"; a missing name leaves that side empty,
                                        // as in "New/". A repeated id overwrites the earlier
                                        // label.
                                        listOfStats[status["id"].ToString()] = status["name"]?.ToString()+"/"+status["name_for_customer"]?.ToString();
                                    }
                                }
                            }
                        }
                    }
                    else if (json[BaseLinker.status].ToString() == BaseLinker.ERROR)
                    {
                        (bool valid, string messageExcept) = GetErrorMessageFromJson(json);
                        // An ERROR reply with an error_code throws with the text from
                        // GetErrorMessageFromJson; an ERROR reply without an error_code returns
                        // the empty map instead.
                        if (valid)
                        {
                            throw new Exception(messageExcept);
                        }
                    }
                }
            }

            return listOfStats;
        }

        /// <summary>
        /// Reads error_code and error_message from an API reply; valid is true only when the token
        /// is a JSON object that has error_code. For example, code E1 with message "not found"
        /// gives "E1; not found", and code E1 alone gives "E1; ".
        /// </summary>
        private (bool valid, string messageExcept) GetErrorMessageFromJson(JToken WinStromToken)
        {
            string messageExcept = "";
            bool valid = false;

            JObject json = WinStromToken as JObject;
            if (json != null && json["error_code"] != null)
            {
                valid = true;
                messageExcept = json["error_code"].ToString() + "; ";
                if (json["error_message"] != null)
                {
                    messageExcept += json["error_message"].ToString();
                }
            }

            return (valid, messageExcept);
        }

        //BaseLinker
        public async Task<XDocument> GetDataByFilter(string ServerDbName, bool UseDateFilter, DateTime DateFrom, DateTime DateTo, string StatusId, string DokladNumber, List<string> ListOfDoklady = null)
        {
            // The returned XDocument comes from ConvertBaselinkerJsonToXDoc in every mode, so
            // callers check the state attribute of responsePack for errors instead of catching
            // exceptions; only MakePostRequest failures and unparsable JSON in the list and paging
            // modes escape as exceptions.
            XDocument BalikobotXDokladyDoc = null;
            string EndPoint = "";
            Dictionary<string, string> Params = new Dictionary<string, string>()
            {
                ["method"] = ORDERS_METHOD
            };
            JObject BLFilterParams = new JObject();
            // The status filter stays in BLFilterParams for every request in every mode below, so
            // each mode returns only orders in that status unless StatusId is ALL.
            if (StatusId != STATUS_ALL)
            {
                BLFilterParams[STATUS] = StatusId;
            }
            if (!string.IsNullOrEmpty(DokladNumber))
            {
                DokladNumber = DokladNumber.Trim();
            }

            // A number made only of spaces is empty after trimming and falls through to the list
            // or paging mode.
            if (!string.IsNullOrEmpty(DokladNumber))
            {
                //Specifické párování
                BLFilterParams[ORDERS_ID] = DokladNumber;
                Params["parameters"] = BLFilterParams.ToString();
                // In single-order mode the raw response, including an ERROR reply, goes straight
                // to the converter, which turns it into a state="error" document.
                BalikobotXDokladyDoc = ConvertBaselinkerJsonToXDoc(await MakePostRequest(EndPoint, Params));
            }
            else
            {
                // List mode sends one getOrders request per order id, reusing the same filter
                // object and parameter map, whose order_id and parameters entries are overwritten
                // on each pass.
                if (ListOfDoklady != null && ListOfDoklady.Count() > 0)
                {
                    //Specifická množina
                    JObject AllResponses = new JObject();
                    JArray AllOrders = new JArray();
                    string AllErrors = "";
                    foreach (string Doklad in ListOfDoklady)
                    {
                        BLFilterParams[ORDERS_ID] = Doklad;
                        Params["parameters"] = BLFilterParams.ToString();
                        string Response = await MakePostRequest(EndPoint, Params);
                        if (!string.IsNullOrEmpty(Response))
                        {
                            
                            JObject tmpOrdersBL = JObject.Parse(Response);
                            if (tmpOrdersBL != null && tmpOrdersBL[BaseLinker.status] != null)
                            {
                                if (tmpOrdersBL[BaseLinker.status].ToString() == BaseLinker.SUCCESS)
                                {
                                    JArray orders = tmpOrdersBL["orders"] as JArray;
                                    if (orders != null && orders != null)
                                    {
                                        // Merge appends the orders of each reply into AllOrders;
                                        // the same order returned for two ids would appear twice
                                        // here, since this mode does no de-duplication.
                                        AllOrders.Merge(orders);
                                    }
                                }
                                else if (tmpOrdersBL[BaseLinker.status].ToString() == BaseLinker.ERROR)
                                {
                                    (bool valid, string messageExcept) = GetErrorMessageFromJson(tmpOrdersBL);
                                    if (valid)
                                    {
                                        // Only ERROR replies that have an error_code add text; an
                                        // ERROR reply without one, or an empty response, is
                                        // silently skipped.
                                        AllErrors += messageExcept + "; ";
                                    }
                                }
                            }
                        }
                        // The 700 ms pause runs after every id, including the last, so a list of
                        // 10 ids takes at least 7 seconds.
                        await Task.Delay(700);
                    }

                    // A single failed id discards all orders gathered so far and returns an ERROR
                    // document whose error_code holds every collected message.
                    if (!string.IsNullOrEmpty(AllErrors))
                    {
                        AllResponses.Add(new JProperty("orders", new JArray()));
                        AllResponses.Add(new JProperty(BaseLinker.status, BaseLinker.ERROR));
                        AllResponses.Add(new JProperty("error_code", AllErrors));
                    }
                    else
                    {
                        AllResponses.Add(new JProperty("orders", AllOrders));
                        AllResponses.Add(new JProperty(BaseLinker.status, BaseLinker.SUCCESS));
                    }

                    BalikobotXDokladyDoc = ConvertBaselinkerJsonToXDoc(AllResponses.ToString());
                }
                else
                {
                    //Celá množina 
                    JObject AllResponses = new JObject();
                    JArray AllOrders = new JArray();
                    string AllErrors = "";
                    // Paging starts at midnight of DateFrom in Unix seconds, converted with the
                    // local offset unless DateFrom has UTC kind; without the date filter it starts
                    // at 0, so all confirmed orders are read.
                    long ActualConfirmedTimespamp = UseDateFilter ? ((DateTimeOffset)DateFrom.Date).ToUnixTimeSeconds() : 0;
                    while (true)
                    {
                        // Each pass asks for orders confirmed from ActualConfirmedTimespamp
                        // onward; the value is moved forward after each reply below.
                        BLFilterParams[DATE_FROM] = ActualConfirmedTimespamp;
                        Params["parameters"] = BLFilterParams.ToString();
                        string Response = await MakePostRequest(EndPoint, Params);
                        if (!string.IsNullOrEmpty(Response))
                        {
                            JObject tmpOrdersBL = JObject.Parse(Response);
                            //Nejdříve načtu odpověď
                            if (tmpOrdersBL != null && tmpOrdersBL[BaseLinker.status] != null)
                            {
                                if (tmpOrdersBL[BaseLinker.status].ToString() == BaseLinker.SUCCESS)
                                {
                                    //Status SUCCESS
                                    JArray orders = tmpOrdersBL["orders"] as JArray;
                                    if (orders != null && orders != null)
                                    {
                                        //Data načtena
                                        //Pokud se nějak opakují informace řeším to tímto:
                                        foreach (JObject order in orders)
                                        {
                                            // Pages overlap because the next page starts at the
                                            // last confirmed time already seen, so an order whose
                                            // order_id is already in AllOrders is skipped;
                                            // order_id must be readable as an int for this cast.
                                            if (AllOrders.FirstOrDefault(x => (int)x[ORDERS_ID] == (int)order[ORDERS_ID]) == null)
                                            {
                                                AllOrders.Add(order);
                                            }
                                        }
                                        // Fewer than two orders in a reply ends the loop; with two
                                        // or more, another request is made from the newest
                                        // confirmation time, and the loop stops only when a page
                                        // gives back fewer than two orders or an error occurs.
                                        if (orders.Count() >= 2)//V Baselinkeru se načítáme maximálně 1000...pokud je počet => 2 pak budeme zjišťovat, jestli je potřeba ještě zavolat API
                                        {
                                            // Only orders whose date_confirmed parses as a whole
                                            // number count towards the next starting point.
                                            List<long> Confirmeddates = orders.Where(x => x["date_confirmed"] != null && long.TryParse((string)x["date_confirmed"], out _)).Select(x => (long)x["date_confirmed"]).ToList();
                                            // A page with orders but no usable confirmation time
                                            // cannot advance the cursor, so the loop stops with an
                                            // error to avoid repeating the same request forever.
                                            if (Confirmeddates.Count() == 0)
                                            {
                                                AllErrors += "BaseLinker vrátil objednávky bez data potvrzení; ";
                                                break;
                                            }
                                            long maxConfirmed = Confirmeddates.Max();
                                            // For example, starting at 1700000000 with orders
                                            // confirmed at 1700000100 and 1700000500, the next
                                            // request starts at 1700000500; if every order was
                                            // confirmed at exactly 1700000000, the next start is
                                            // 1700000001 so the loop still moves forward.
                                            ActualConfirmedTimespamp = maxConfirmed > ActualConfirmedTimespamp ? maxConfirmed : ActualConfirmedTimespamp + 1;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        AllErrors += "BaseLinker vrátil odpověď bez seznamu objednávek; ";
                                        break;
                                    }
                                }
                                else if (tmpOrdersBL[BaseLinker.status].ToString() == BaseLinker.ERROR)
                                {
                                    //Status ERROR
                                    (bool valid, string messageExcept) = GetErrorMessageFromJson(tmpOrdersBL);
                                    // Every non-success exit from the loop adds a message and
                                    // breaks, so the loop always ends on an error or on a short
                                    // page.
                                    AllErrors += (valid ? messageExcept : "BaseLinker vrátil chybu bez popisu") + "; ";
                                    break;
                                }
                                else
                                {
                                    AllErrors += "BaseLinker vrátil neočekávaný stav " + tmpOrdersBL[BaseLinker.status].ToString() + "; ";
                                    break;
                                }
                            }
                            else
                            {
                                AllErrors += "BaseLinker vrátil neočekávanou odpověď; ";
                                break;
                            }
                        }
                        else
                        {
                            AllErrors += "BaseLinker vrátil prázdnou odpověď; ";
                            break;
                        }
                    }

                    // As in list mode, any collected error replaces all gathered orders with an
                    // empty array and an ERROR status.
                    if (!string.IsNullOrEmpty(AllErrors))
                    {
                        AllResponses.Add(new JProperty("orders", new JArray()));
                        AllResponses.Add(new JProperty(BaseLinker.status, BaseLinker.ERROR));
                        AllResponses.Add(new JProperty("error_code", AllErrors));
                    }
                    else
                    {
                        AllResponses.Add(new JProperty("orders", AllOrders));
                        AllResponses.Add(new JProperty(BaseLinker.status, BaseLinker.SUCCESS));
                    }

                    BalikobotXDokladyDoc = ConvertBaselinkerJsonToXDoc(AllResponses.ToString());
                }
            }
            return BalikobotXDokladyDoc;
        }


        /// <summary>
        /// Builds a responsePack root with a state attribute of ok or error and a note; on success
        /// each order becomes an order element whose children are added in the order orderDetail
        /// (when products exist), orderHeader and orderSummary.
        /// </summary>
        public XDocument ConvertBaselinkerJsonToXDoc(string jsonData)
        {
            // The XML declaration fixes version 1.0, UTF-8 and standalone=yes for the whole
            // document.
            XDocument BalikobotXDoklady = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            XNamespace typ = @"http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace rsp = @"http://www.stormware.cz/schema/version_2/response.xsd";
            XNamespace dat = @"http://www.stormware.cz/schema/version_2/data.xsd";
            XNamespace lst = @"http://www.stormware.cz/schema/version_2/list.xsd";
            XNamespace ord = @"http://www.stormware.cz/schema/version_2/order.xsd";
            // The root element is in the dat namespace and declares the other four prefixes, so
            // child elements built from those namespaces are written with the prefixes declared
            // here.
            XElement ResponsePack = new XElement(dat + "responsePack", new XAttribute(XNamespace.Xmlns + "rsp", rsp), new XAttribute(XNamespace.Xmlns + "lst", lst), new XAttribute(XNamespace.Xmlns + "ord", ord), new XAttribute(XNamespace.Xmlns + "typ", typ));
            XName order = null, orderHeader = null, orderDetail = null, orderItem = null, orderSummary = null;
            XNamespace orderNs = null;
            {
                order = lst + "order";
                orderNs = ord;
                orderHeader = orderNs + "orderHeader";
                orderDetail = orderNs + "orderDetail";
                orderItem = orderNs + "orderItem";
                orderSummary = orderNs + "orderSummary";
            }
            // Null or whitespace-only input yields an error document with a note rather than a
            // parse exception.
            jsonData = jsonData?.Trim();
            if (string.IsNullOrEmpty(jsonData))
            {
                XAttribute state = new XAttribute("state", "error");
                ResponsePack.Add(state);
                XAttribute yaml = new XAttribute("note", "BaseLinker API nevrátilo žádná data.");
                ResponsePack.Add(yaml);
                BalikobotXDoklady.Add(ResponsePack);
            }
            else
            {
                JObject jsonOb = null;
                bool ErrorFilter = false;
                try
                {
                    jsonOb = JObject.Parse(jsonData);
                }
                catch (Exception ex)
                {
                    // Text that is not a JSON object is caught here and reported in the note
                    // together with the parser message, and ErrorFilter stops the code below from
                    // running.
                    XAttribute state = new XAttribute("state", "error");
                    ResponsePack.Add(state);
                    XAttribute yaml = new XAttribute("note", "BaseLinker API vrátilo data v chybném formátu, nejedná se o JSON. Chyba: "+ex.Message);
                    ResponsePack.Add(yaml);
                    BalikobotXDoklady.Add(ResponsePack);
                    ErrorFilter = true;    
                }
                if (!ErrorFilter)
                {
                    bool isError = false;
                    // Any JSON object whose status is not exactly SUCCESS, including one with no
                    // status field, is treated as an error.
                    if (jsonOb != null && jsonOb[BaseLinker.status] != null && jsonOb[BaseLinker.status].ToString() == BaseLinker.SUCCESS)
                    {
                        isError = false;
                    }
                    else
                    {
                        isError = true;
                    }
                    if (isError)
                    {
                        XAttribute state = new XAttribute("state", "error");
                        ResponsePack.Add(state);
                        // A note is added only for ERROR replies that carry an error_code, so
                        // other failures produce state="error" with no note.
                        if (jsonOb != null && jsonOb[BaseLinker.status] != null && jsonOb[BaseLinker.status].ToString() == BaseLinker.ERROR)
                        {
                            (bool valid, string messageExcept) = GetErrorMessageFromJson(jsonOb);
                            if (valid && !string.IsNullOrEmpty(messageExcept))
                            {
                                ResponsePack.Add(new XAttribute("note", "Chyba při načtení seznamu objednávek: " + messageExcept));
                            }
                        }
                        BalikobotXDoklady.Add(ResponsePack);
                    }
                    else
                    {
                        // A successful reply without an orders array, or with orders that are not
                        // an array, gets state="error" in the else branch below.
                        JArray jsonorder = jsonOb["orders"] as JArray;
                        if (jsonorder != null && jsonorder != null)
                        {
                            // The empty note attribute is still written so that successful
                            // documents always carry a note.
                            XAttribute state = new XAttribute("state", "ok");
                            ResponsePack.Add(state);
                            XAttribute yaml = new XAttribute("note", "");
                            ResponsePack.Add(yaml);
                            foreach (JObject jo in jsonorder)
                            {
                                if (jo != null)
                                {
                                    // An order counts as foreign only when it has a currency that
                                    // differs, ignoring case, from the default currency in the
                                    // application settings; a missing currency is treated as home
                                    // currency.
                                    bool ForeignCurrency = false;
                                    string Currency = jo["currency"] != null ? (string)jo["currency"] : "";
                                    if (!string.IsNullOrEmpty(Currency))
                                    {
                                        if (!Currency.Equals(Program.frm1.SetObj.OtherSettings.DefaultCurrency, StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            ForeignCurrency = true;
                                        }
                                    }
                                    XElement doklad = new XElement(order);
                                    XElement homeCurrency = new XElement(orderSummary);
                                    XElement header = new XElement(orderHeader);
                                    string Id = (string)jo[ORDERS_ID];
                                    // The BaseLinker order_id fills id, the requested number and
                                    // the variable symbol alike, while external_order_id goes into
                                    // numberOrder.
                                    header.Add(new XElement(orderNs + "id", Id));  //Sparovací parametr
                                    header.Add(new XElement(orderNs + "number", new XElement(typ + "numberRequested", Id)));
                                    header.Add(new XElement(orderNs + "numberOrder", (string)jo["external_order_id"]));
                                    header.Add(new XElement(orderNs + "symVar", Id));
                                    header.Add(new XElement(orderNs + "note", (string)jo["user_comments"]));
                                    string IntNote = "";
                                    if (jo["delivery_point_id"] != null)
                                    {
                                        IntNote += "pobocka:" + ((string)jo["delivery_point_id"]) + ";";
                                    }
                                    header.Add(new XElement(orderNs + "intNote", IntNote));
                                    // date_add is first read as Unix seconds and shown as a local
                                    // date, so 1700000000 gives a date in mid-November 2023;
                                    // otherwise it is parsed as a date string with the current
                                    // culture, and if both fail no date element is written.
                                    if (long.TryParse((string)jo["date_add"], out long DateAdd) && DateAdd > 0)
                                    {
                                        header.Add(new XElement(orderNs + "date", DateTimeOffset.FromUnixTimeSeconds(DateAdd).LocalDateTime.ToString("yyyy-MM-dd")));
                                    }
                                    else
                                    {
                                        if (DateTime.TryParse((string)jo["date_add"], out DateTime DateAdd2))
                                        {
                                            header.Add(new XElement(orderNs + "date", DateAdd2.ToString("yyyy-MM-dd")));
                                        }
                                    }

                                    XElement partnerIdentity = new XElement(orderNs + "partnerIdentity");
                                    // The shipping address is written only when delivery_fullname
                                    // exists; the invoice address below is always added, even when
                                    // all its fields are missing and the element is empty.
                                    if (jo["delivery_fullname"] != null)
                                    {
                                        XElement shipAdr = new XElement(typ + "shipToAddress");
                                        if (jo["delivery_fullname"] != null)
                                        {
                                            shipAdr.Add(new XElement(typ + "name", (string)jo["delivery_fullname"]));
                                        }
                                        if (jo["delivery_company"] != null)
                                        {
                                            shipAdr.Add(new XElement(typ + "company", (string)jo["delivery_company"]));
                                        }
                                        if (jo["delivery_address"] != null)
                                        {
                                            shipAdr.Add(new XElement(typ + "street", (string)jo["delivery_address"]));
                                        }
                                        if (jo["delivery_city"] != null)
                                        {
                                            shipAdr.Add(new XElement(typ + "city", (string)jo["delivery_city"]));
                                        }
                                        if (jo["delivery_postcode"] != null)
                                        {
                                            shipAdr.Add(new XElement(typ + "zip", (string)jo["delivery_postcode"]));
                                        }
                                        if (jo["delivery_country_code"] != null)
                                        {
                                            shipAdr.Add(new XElement(typ + "country", new XElement(typ + "ids", (string)jo["delivery_country_code"])));
                                        }
                                        if (jo["phone"] != null)
                                        {
                                            shipAdr.Add(new XElement(typ + "phone", (string)jo["phone"]));
                                        }
                                        if (jo["email"] != null)
                                        {
                                            shipAdr.Add(new XElement(typ + "email", (string)jo["email"]));
                                        }

                                        partnerIdentity.Add(shipAdr);
                                    }
                                    XElement adr = new XElement(typ + "address");
                                    if (jo["invoice_fullname"] != null)
                                    {
                                        adr.Add(new XElement(typ + "name", (string)jo["invoice_fullname"]));
                                    }
                                    if (jo["invoice_company"] != null)
                                    {
                                        adr.Add(new XElement(typ + "company", (string)jo["invoice_company"]));
                                    }
                                    if (jo["invoice_address"] != null)
                                    {
                                        adr.Add(new XElement(typ + "street", (string)jo["invoice_address"]));
                                    }
                                    if (jo["invoice_city"] != null)
                                    {
                                        adr.Add(new XElement(typ + "city", (string)jo["invoice_city"]));
                                    }
                                    if (jo["invoice_postcode"] != null)
                                    {
                                        adr.Add(new XElement(typ + "zip", (string)jo["invoice_postcode"]));
                                    }
                                    if (jo["invoice_country_code"] != null)
                                    {
                                        adr.Add(new XElement(typ + "country", new XElement(typ + "ids", (string)jo["invoice_country_code"])));
                                    }
                                    // Phone and email are copied into both the shipping and the
                                    // invoice address.
                                    if (jo["phone"] != null)
                                    {
                                        adr.Add(new XElement(typ + "phone", (string)jo["phone"]));
                                    }
                                    if (jo["email"] != null)
                                    {
                                        adr.Add(new XElement(typ + "email", (string)jo["email"]));
                                    }
                                    partnerIdentity.Add(adr);
                                    header.Add(partnerIdentity);
                                    // DetailsPrice accumulates the gross item total of this order
                                    // and later feeds both the cash-on-delivery amount and the
                                    // summary price.
                                    float DetailsPrice = 0;
                                    if (jo["products"] != null)
                                    {
                                        JArray items = jo["products"] as JArray;
                                        if (items != null)
                                        {
                                            XElement details = new XElement(orderDetail);                                          
                                            foreach (JObject item in items)
                                            {
                                                if (item != null)
                                                {
                                                    XElement orderChild = new XElement(orderItem);
                                                    XElement stockItemChild = new XElement(orderNs + "stockItem");
                                                    XElement stockItem = new XElement(typ + "stockItem");
                                                    string TextItemName = "";
                                                    string QuantityStr = "";
                                                    float Quantity = 0;

                                                    if (item["name"] != null)
                                                    {
                                                        TextItemName = item["name"].ToString();
                                                        orderChild.Add(new XElement(orderNs + "text", TextItemName));
                                                    }
                                                    if (item["sku"] != null)
                                                    {
                                                        orderChild.Add(new XElement(orderNs + "code", item["sku"].ToString()));
                                                    }
                                                    if (item["order_product_id"] != null)
                                                    {
                                                        orderChild.Add(new XElement(orderNs + "id", (string)item["order_product_id"]));
                                                    }
                                                    if (item["ean"] != null)
                                                    {
                                                        stockItem.Add(new XElement(typ + "EAN", item["ean"].ToString()));
                                                    }
                                                    if (item["weight"] != null)
                                                    {
                                                        stockItem.Add(new XElement(typ + "fb_hmotMj", (string)item["weight"]));
                                                    }
                                                    // The stock id is the numeric product_id when it
                                                    // parses as an int, otherwise a number that
                                                    // Functions.GenerateIntFromString derives from the
                                                    // product_id text.
                                                    int TmpId = 0;
                                                    if (item["product_id"] != null)
                                                    {
                                                        if (!int.TryParse((string)item["product_id"], out TmpId))
                                                        {
                                                            //Převedeno na int, porovnávat jen jako int
                                                            TmpId = Functions.GenerateIntFromString((string)item["product_id"]);
                                                        }
                                                    }

                                                    // When no nonzero id came from product_id, an id
                                                    // derived from the item name is used; an item with
                                                    // neither gets no id element.
                                                    if (TmpId==0)
                                                    {
                                                        if (!string.IsNullOrEmpty(TextItemName))
                                                        {
                                                            stockItem.Add(new XElement(typ + "id", Functions.GenerateIntFromString(TextItemName).ToString()));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        stockItem.Add(new XElement(typ + "id", TmpId.ToString()));
                                                    }
                                                    


                                                    // Quantity and price count towards the total only
                                                    // when quantity exists; an item with a price but no
                                                    // quantity adds nothing.
                                                    if (item["quantity"] != null)
                                                    {
                                                        QuantityStr = (string)item["quantity"];
                                                        orderChild.Add(new XElement(orderNs + "quantity", QuantityStr));
                                                        // Numbers are parsed with the invariant culture, so
                                                        // a dot is the decimal separator; text that does not
                                                        // parse leaves the value at 0.
                                                        float.TryParse(QuantityStr, NumberStyles.Float, CultureInfo.InvariantCulture, out Quantity);
                                                        if (item["price_brutto"] != null)
                                                        {
                                                            float unitPrice = 0;
                                                            float.TryParse((string)item["price_brutto"], NumberStyles.Float, CultureInfo.InvariantCulture, out unitPrice);
                                                            // For example, 2 × 149.90 plus 1 × 50 gives a
                                                            // DetailsPrice of 349.80.
                                                            DetailsPrice += Quantity * unitPrice;
                                                        }
                                                    }
                                                    stockItemChild.Add(stockItem);
                                                    orderChild.Add(stockItemChild);
                                                    details.Add(orderChild);
                                                }
                                            }
                                            // orderDetail is added to the order before the header,
                                            // so it becomes the first child element of the order.
                                            doklad.Add(details);
                                        }
                                    }
                                    if (jo["delivery_method"] != null)
                                    {
                                        XElement carrier = new XElement(orderNs + "carrier");
                                        carrier.Add(new XElement(typ + "ids", (string)jo["delivery_method"]));
                                        header.Add(carrier);
                                    }

                                    // AllowDecimalPoint alone rejects signs, thousands separators
                                    // and exponents, so values such as -5 or 1e3, and missing
                                    // fields, become 0.
                                    float.TryParse((string)jo["delivery_price"], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out float DeliveryPrice);
                                    float.TryParse((string)jo["payment_done"], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out float PaymentDone);
                                    // The amount still due is delivery plus items minus what was
                                    // already paid, for example 89 + 349.80 − 0 = 438.80.
                                    float DueTotal = DeliveryPrice + DetailsPrice - PaymentDone;
                                    if (jo["payment_method_cod"] != null)
                                    {
                                        // Cash on delivery is recognised when the field reads as
                                        // true (any letter case) or as the integer 1; values such
                                        // as 0 or false add no payment type and no liquidation
                                        // amount.
                                        if ((bool.TryParse((string)jo["payment_method_cod"], out bool PayMetCod) && PayMetCod != false) || (int.TryParse((string)jo["payment_method_cod"], out int PayMetCodInt) && PayMetCodInt == 1))
                                        {
                                            header.Add(new XElement(orderNs + "paymentType", new XElement(typ + "paymentType", "delivery")));

                                            // The due amount is written as a foreign or a home
                                            // amount depending on the currency check made at the
                                            // top of the order, rounded to two decimals by
                                            // Functions.ConvertFloatToString.
                                            if (ForeignCurrency)
                                            {
                                                header.Add(new XElement(orderNs + "liquidation", new XElement(typ + "amountForeign", Functions.ConvertFloatToString(DueTotal, 2))));
                                            }
                                            else
                                            {
                                                header.Add(new XElement(orderNs + "liquidation", new XElement(typ + "amountHome", Functions.ConvertFloatToString(DueTotal, 2))));
                                            }
                                        }
                                    }

                                    // The summary price covers items only; delivery price is not
                                    // included, unlike the cash-on-delivery amount above.
                                    float priceNone = DetailsPrice;

                                    // Foreign orders get a foreignCurrency block with the item
                                    // total as priceSum.
                                    if (ForeignCurrency)
                                    {
                                        XElement orderCurrency = new XElement(orderNs + "foreignCurrency");
                                        if (!string.IsNullOrEmpty(Currency))
                                        {
                                            orderCurrency.Add(new XElement(typ + "currency", new XElement(typ + "ids", Currency)));
                                        }
                                        orderCurrency.Add(new XElement(typ + "priceSum", Functions.ConvertFloatToString(priceNone, 2)));
                                        homeCurrency.Add(orderCurrency);
                                    }
                                    else
                                    {
                                        XElement orderCurrency = new XElement(orderNs + "homeCurrency");
                                        if (!string.IsNullOrEmpty(Currency))
                                        {
                                            orderCurrency.Add(new XElement(typ + "currency", new XElement(typ + "ids", Currency)));
                                        }
                                        // Home-currency orders put the whole item total into
                                        // priceNone and write zeros for the other rate sums and
                                        // the rounding.
                                        orderCurrency.Add(new XElement(typ + "priceLowSum", "0"));
                                        orderCurrency.Add(new XElement(typ + "priceHighSum", "0"));
                                        orderCurrency.Add(new XElement(typ + "price3Sum", "0"));
                                        orderCurrency.Add(new XElement(typ + "round", new XElement(typ + "priceRound", "0")));
                                        orderCurrency.Add(new XElement(typ + "priceNone", Functions.ConvertFloatToString(priceNone, 2)));
                                        homeCurrency.Add(orderCurrency);
                                    }

                                    // Rounding is switched off for the document in both currency
                                    // branches.
                                    homeCurrency.Add(new XElement(orderNs + "roundingDocument", "none")); 
                                    doklad.Add(header);
                                    doklad.Add(homeCurrency);
                                    ResponsePack.Add(doklad);
                                }
                            }
                        }
                        else
                        {
                            // This branch adds state and note, and the responsePack is then
                            // attached once by the line below for both outcomes.
                            XAttribute state = new XAttribute("state", "error");
                            ResponsePack.Add(state);
                            XAttribute yaml = new XAttribute("note", "BaseLinker API nevrátilo žádná data.");
                            ResponsePack.Add(yaml);
                        }
                        BalikobotXDoklady.Add(ResponsePack);
                    }
                }
            }
           
            return BalikobotXDoklady;
        }

        /// <summary>
        /// Returns the name of the first entry whose code matches MuType, ignoring case under the
        /// current culture; it returns an empty string when the list is null or nothing matches,
        /// and a matching entry must contain a name key or the dictionary indexer throws.
        /// </summary>
        private static string GetMuName(List<Dictionary<string, string>> SeznamMuProSluzbu, string MuType)
        {
            string MuName = "";
            Dictionary<string, string> targetDict = SeznamMuProSluzbu != null ? SeznamMuProSluzbu.Where(xmu => xmu != null && xmu.ContainsKey("code") && !string.IsNullOrEmpty(xmu["code"]) && xmu["code"].Equals(MuType, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault() : null;
            if (targetDict != null)
            {
                MuName = targetDict["name"];
            }
            return MuName;
        }

        /// <summary>
        /// Returns an empty string on success or when writing is switched off, otherwise a message
        /// of at most 500 characters; only IntStatusCode -10 and 1 trigger API calls, and any other
        /// code returns an empty string without a request.
        /// </summary>
        public async Task<string> SendShipmentInfoToBaselinkerWebhook(Record record, int IntStatusCode, string StringStatusCode, string StatusId)
        {
            // The checkbox on the main form decides whether anything is written back, and is
            // checked before the licence.
            if (!Program.frm1.ChkBLWriteData.Checked)
            {
                return "";
            }
            if (!License.IsAllowedWriteDataToOtherSystems())
            {
                return "Pro tuto funkci nemáte zakoupenou licenci. Prosím kontaktujte mě na info@vendor.example pro další informace.";
            }
            string err = "";
            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                JObject XmlParametersObject = new JObject();

                // Code -10 first registers a manual package with the carrier code, the tracking
                // numbers from the record and the pickup time in Unix seconds, taken from
                // record.Svoz.date_internal.
                if (IntStatusCode == -10)
                {
                    //Vytvoření tisku etikety
                    parameters = new Dictionary<string, string>()
                    {
                        ["method"] = BaseLinker.CREATEPACKAGEMANUAL_METHOD
                    };
                    XmlParametersObject = new JObject()
                    {
                        [BaseLinker.ORDERS_ID] = record.PohodaNumber,
                        ["courier_code"] = record.ShipperCode,
                        ["package_number"] = record.GetCarrierIds(),
                        ["pickup_date"] = ((DateTimeOffset)record.Svoz.date_internal).ToUnixTimeSeconds(),
                    };
                    parameters["parameters"] = XmlParametersObject.ToString();
                    string returnString = await MakePostRequest(ENDPOINT_PREFIX, parameters);
                    if (!string.IsNullOrEmpty(returnString))
                    {
                        JObject json = JObject.Parse(returnString);
                        if (json != null && json[BaseLinker.status] != null)
                        {
                            if (json[BaseLinker.status].ToString() == BaseLinker.SUCCESS)
                            {
                                
                            }
                            else if (json[BaseLinker.status].ToString() == BaseLinker.ERROR)
                            {
                                (bool valid, string messageExcept) = GetErrorMessageFromJson(json);
                                if (valid)
                                {
                                    err = messageExcept;
                                }
                            }
                        }
                    }
                }
                // The status change runs only when the package step was skipped or succeeded, and
                // only with a real status id (not empty and not ALL) for code -10 or 1.
                if (string.IsNullOrEmpty(err)) //Pouze pokud neproběhla chyba v předchozím
                {
                    //Nastavení stavu
                    if (StatusId != BaseLinker.STATUS_ALL && !string.IsNullOrEmpty(StatusId) && (IntStatusCode == -10 || IntStatusCode == 1))
                    {
                        // parameters is rebuilt here rather than reused, so nothing from the
                        // package request leaks into the setOrderStatus call.
                        parameters.Clear();
                        parameters = new Dictionary<string, string>()
                        {
                            ["method"] = BaseLinker.SETORDERSTATUS_METHOD
                        };
                        XmlParametersObject = new JObject()
                        {
                            [BaseLinker.ORDERS_ID] = record.PohodaNumber,
                            [BaseLinker.STATUS] = StatusId,
                        };
                        parameters["parameters"] = XmlParametersObject.ToString();
                        // An ERROR reply without an error_code leaves err empty, so the method
                        // then reports success.
                        string returnString = await MakePostRequest(ENDPOINT_PREFIX, parameters);
                        if (!string.IsNullOrEmpty(returnString))
                        {
                            JObject json = JObject.Parse(returnString);
                            if (json != null && json[BaseLinker.status] != null)
                            {
                                if (json[BaseLinker.status].ToString() == BaseLinker.SUCCESS)
                                {
                                    //Je to v pohodě
                                }
                                else if (json[BaseLinker.status].ToString() == BaseLinker.ERROR)
                                {
                                    (bool valid, string messageExcept) = GetErrorMessageFromJson(json);
                                    if (valid)
                                    {
                                        err = messageExcept;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exx)
            {
                // Exceptions from MakePostRequest, JSON parsing or reading the record are turned
                // into the returned message instead of propagating.
                err = exx.Message;
            }
            // Functions.TruncateString receives a limit of 500 characters for every message
            // returned from here.
            return Functions.TruncateString(err, 500);
        }

        /// <summary>
        /// Sends a form POST through the shared RestClient and returns the body only for HTTP 200;
        /// callers then inspect the JSON status field themselves, because a 200 reply can still
        /// report ERROR.
        /// </summary>
        public async Task<string> MakePostRequest(string inputRequest, Dictionary<string, string> data)
        {
            var request = new RestRequest(inputRequest, Method.Post);
            // The token goes in the X-BLToken header and is left out entirely when AccessToken is
            // empty.
            if (!string.IsNullOrEmpty(AccessToken))
            {
                request.AddParameter("X-BLToken", AccessToken, ParameterType.HttpHeader, true);
            }
            if (data != null)
            {
                foreach (KeyValuePair<string, string> object2 in data)
                {
                    // Each map entry becomes one form field, so callers pass the method name and a
                    // JSON string under parameters.
                    request.AddParameter(object2.Key, object2.Value, true);
                }
                // application/x-www-form-urlencoded is normal HTTP POST
                request.RequestFormat = DataFormat.None;
            }
            // _BLRestClient must have been created by SetBLParams; after DisposeBLRestClient or
            // before configuration it is null.
            var response = await _BLRestClient.ExecuteAsync(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response.Content;
            }

            // A status code of 0 means no HTTP reply was received, so the transport error text is
            // used; otherwise the numeric code and its description are shown, for example "500
            // Internal Server Error".
            string messageExcept = "Chyba při komunikaci s BaseLinker API. " + Environment.NewLine + ((int)response.StatusCode == 0 ? (response.ErrorMessage) : (((int)response.StatusCode).ToString() + " " + (response.StatusDescription)));

            // When the error body is JSON with an error_code, its text is appended; a non-JSON or
            // empty body makes the parse throw, which is ignored so the HTTP message alone is
            // used.
            try
            {
                (bool valid, string JsonMessageExcept) = GetErrorMessageFromJson(JToken.Parse(response.Content));
                if (valid)
                {
                    messageExcept += "; " + JsonMessageExcept;
                }
            }
            catch (Exception)
            {
            }

            // The status name, such as Unauthorized, is passed to Functions.CreateException along
            // with the message.
            throw Functions.CreateException(messageExcept, response.StatusCode.ToString());
        }

    }
}
