/*
 * Talks to a remote order service over REST and turns its JSON order lists into XML order
 * documents. SetCyrilorParams stores the connection settings and builds the shared RestClient.
 * GetAccessToken logs in with the user name and password and caches the bearer token in three
 * properties. MakePostRequest attaches that token to each POST, so GetDataByFilter and
 * SendShipmentInfoToCyrilorWebhook each call GetAccessToken before their own request. Fetched
 * orders pass through ConvertCyrilorJsonToXDoc, which reports unparseable or unsuccessful replies
 * as state and note attributes on the root element instead of throwing. Shipment status goes back
 * through the webhook method, which returns any failure as text of at most 500 characters.
 */
using ClosedXML.Excel;
using Google.Apis.Gmail.v1;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfiumViewer;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using RestSharp;
using RestSharp.Authenticators;
using LiteDB.Engine;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Globalization;

namespace TalneZo
{
    /// <summary>
    /// Holds the connection settings, the cached access token and the one RestClient that all
    /// requests share, so one instance serves one server at a time.
    /// </summary>
    public class Cyrilor
    {

     //ADDRESSES

        public const string ENDPOINT_PREFIX = "api/";
        /// <summary>
        /// These paths are relative: they are joined onto APIServer, which becomes the RestClient
        /// base address. Changing a prefix changes every endpoint built from it.
        /// </summary>
        public const string ENDPOINT2_PREFIX = "services/app/TalralioOrder/";
        /// <summary>
        /// Read only when the RestClient is first built, so setting this later has no effect on an
        /// existing client.
        /// </summary>
        public string APIServer { get; set; }

        public const string ACCESS_TOKEN_ENDPOINT = ENDPOINT_PREFIX + "TokenAuth/Authenticate"; //api/TokenAuth/Authenticate       
        public const string EXPORT_ENDPOINT_POST = ENDPOINT_PREFIX + ENDPOINT2_PREFIX + "GetTalralioOrdersPost"; //api/services/app/TalralioOrder/GetTalralioOrdersPost (metoda POST)
        /// <summary>
        /// Chosen by GetDataByFilter only when no order number or list is given and the date filter
        /// is on.
        /// </summary>
        public const string EXPORT_ENDPOINT_DATERANGE_POST = ENDPOINT_PREFIX + ENDPOINT2_PREFIX + "GetTalralioOrdersDateRangePost";
        /// <summary>
        /// Target of the shipment status POST in SendShipmentInfoToCyrilorWebhook, not of order
        /// fetching.
        /// </summary>
        public const string IMPORT_ENDPOINT = ENDPOINT_PREFIX + ENDPOINT2_PREFIX + "SaveTalralioOrder"; //api/services/app/TalralioOrder/SaveTalralioOrder


     //ACCESS, AUTHORIZATION

        public string AccessToken { get; set; }
        /// <summary>
        /// Zero means no known lifetime, and GetAccessToken then logs in again instead of reusing
        /// AccessToken.
        /// </summary>
        public int AccessTokenExpireInSeconds { get; set; } = 0;
        /// <summary>
        /// Local time (DateTime.Now) when the token arrived. Together with
        /// AccessTokenExpireInSeconds it decides reuse, and it is MinValue after ClearAccessToken.
        /// </summary>
        public DateTime AccessTokenObtainedDate { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Sent as userNameOrEmailAddress in the login body, with APIPass as password.
        /// </summary>
        public string APIUser { get; set; }
        public string APIPass { get; set; }
        /// <summary>
        /// Returned as is by GetPrefix; SetCyrilorParams stores it without any check.
        /// </summary>
        public string OrderNumberPrefix { get; set; } //#

     //DATABASE

        public string DbName { get; set; } = "cyrilor_db";


        public string EshopYear { get; set; } //rok použitý v dokladu

     //OPTIONS

        public bool UseDatesInterval { get; set; } = false; //měsíce, kendy cyklicky načítáme od, do
        public string DatesInterval { get; set; } //měsíce, kendy cyklicky načítáme od, do

        /// <summary>
        /// Created once in SetCyrilorParams and used by MakePostRequest and the webhook method. It
        /// stays null until SetCyrilorParams runs with a non-empty server, and it is null again
        /// after DisposeCyrilorRestClient.
        /// </summary>
        private RestClient _CyrilorRestClient;


        public Cyrilor()
        {
            DbName = "cyrilor_db"; 
        }

        /// <summary>
        /// Resets all three token fields, so the next GetAccessToken logs in again and
        /// MakePostRequest sends no Authorization header until then.
        /// </summary>
        public void ClearAccessToken()
        {
            AccessToken = "";
            AccessTokenExpireInSeconds = 0;
            AccessTokenObtainedDate = DateTime.MinValue;
        }

        public string GetCyrilorServer()
        {
            return APIServer;
        }

        public string GetPrefix()
        {
            return OrderNumberPrefix;
        }

        public string GetDbName()
        {
            return DbName;
        }

        /// <summary>
        /// With save set, an empty server, user, password or database throws before any property is
        /// assigned, so a rejected save leaves the previous settings in place. Prefix is never
        /// checked. With save false, empty values are stored as given.
        /// </summary>
        public void SetCyrilorParams(string Server, string User, string Pass, string Database, string Prefix, bool lUseDatesInterval, bool save = false)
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

                if (string.IsNullOrEmpty(Database))
                {
                    throw new Exception("Není zadán název databáze.");
                }
            }

            APIServer = Server;
            APIUser = User;
            APIPass = Pass;
            OrderNumberPrefix = Prefix;
            DbName = Database;
            UseDatesInterval = lUseDatesInterval;
            EshopYear = "cyrilor_2021";

            // The client is built only once, on the first call with a server given. Later calls
            // with a different server keep the old client until DisposeCyrilorRestClient is
            // called.
            if (_CyrilorRestClient == null)
            {
                if (!string.IsNullOrEmpty(APIServer))
                {
                    // Timeout of 600000 ms is ten minutes for each request made through this
                    // client.
                    var options = new RestClientOptions(APIServer)
                    {
                        Timeout = TimeSpan.FromMilliseconds(600000),
                        RemoteCertificateValidationCallback = delegate (object sender2, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
                        {
                            // Accepts the server certificate only when the platform's own chain
                            // and host name checks report no errors; any policy error rejects the
                            // connection.
                            return sslPolicyErrors == SslPolicyErrors.None;
                        }
                    };
                    _CyrilorRestClient = new RestClient(options);
                    // Default headers go on every request through this client, including the login
                    // and webhook calls.
                    _CyrilorRestClient.AddDefaultHeader("Accept-Encoding", "gzip, deflate");
                    _CyrilorRestClient.AddDefaultHeader("Accept-Charset", "utf-8");
                }
            }

        }

        /// <summary>
        /// Disposes and nulls the client, so a later SetCyrilorParams with a server builds a new
        /// one; this is the way to switch to another server.
        /// </summary>
        public void DisposeCyrilorRestClient()
        {
            if (_CyrilorRestClient != null)
            {
                _CyrilorRestClient.Dispose();
                _CyrilorRestClient = null;
            }
        }

        /// <summary>
        /// Reuses the cached token only while more than one hour of its lifetime remains. Example:
        /// a token got at 10:00 with expireInSeconds 86400 expires at 10:00 the next day, and it is
        /// reused until 09:00 that day. A token whose lifetime is 3600 seconds or less is never
        /// reused, because obtained plus lifetime is then never later than now plus one hour.
        /// </summary>
        public async Task<bool> GetAccessToken()
        {
            bool ret = false;

            // True means a fresh login is needed; it turns false only when the cached token passes
            // the lifetime check.
            var lGet = true;

            if (!string.IsNullOrEmpty(AccessToken) && AccessTokenExpireInSeconds > 0)
            {
                if (AccessTokenObtainedDate.AddSeconds(AccessTokenExpireInSeconds) > DateTime.Now.AddHours(1))
                {
                    lGet = false;
                    ret = true;
                }
            }

            if (lGet)
            {
                // rememberClient is always sent as true; user and password come from
                // SetCyrilorParams.
                var data = new JObject
                {
                    new JProperty("userNameOrEmailAddress", APIUser),
                    new JProperty("password", APIPass),
                    new JProperty("rememberClient", true)
                };

                // A non-OK status throws inside MakePostRequest, so reaching the next line means
                // HTTP 200.
                var response = await MakePostRequest(ACCESS_TOKEN_ENDPOINT, data);
                // An empty 200 body sets no token fields and leads to a false return.
                if (!string.IsNullOrEmpty(response))
                {
                    var xres = JObject.Parse(response);
                    // All four keys must be present to accept the token. If any is missing and the
                    // reply has an error, that error is thrown; otherwise false is returned and
                    // the old token fields stay as they were.
                    if (xres != null && xres["result"] != null && xres["result"]["accessToken"] != null && xres["result"]["expireInSeconds"] != null)
                    {
                        AccessToken = (string)xres["result"]["accessToken"];
                        AccessTokenObtainedDate = DateTime.Now;
                        ret = true;

                        // A non-integer expireInSeconds leaves the lifetime at 0. The new token
                        // still serves this call, but the next call logs in again.
                        AccessTokenExpireInSeconds = 0;
                        if (int.TryParse((string)xres["result"]["expireInSeconds"], out int iVal))
                        {
                            AccessTokenExpireInSeconds = iVal;
                        }
                    }
                    else if (xres != null && xres["error"] != null)
                    {
                      //server vrátil chybu a lze ji uložit/zobrazit
                        throw Functions.CreateException((string)xres["error"], "");
                    }
                }
            }

            // False tells callers that no usable token exists, and they then skip their own
            // request.
            return ret;
        }

        /// <summary>
        /// Picks the request by priority: a single DokladNumber first, then ListOfDoklady, then the
        /// date range. Prefix is always sent as pobocka_id. Returns null when no token can be
        /// obtained, and exceptions from MakePostRequest pass up to the caller.
        /// </summary>
        public async Task<XDocument> GetDataByFilter(string ServerDbName,  bool UseDateFilter, DateTime DateFrom, DateTime DateTo, string DokladNumber, string Prefix, List<string> ListOfDoklady = null)
        {
            XDocument xdoc = null;

            string EndPoint = "";
            Dictionary<string, string> Params = new Dictionary<string, string> {
                    { POBOCKA_ID, Prefix }
                };

            if (!string.IsNullOrEmpty(DokladNumber))
            {
                // Trimming first lets a whitespace-only number fall through to the list or date
                // branches.
                DokladNumber = DokladNumber.Trim();
            }

            if (!string.IsNullOrEmpty(DokladNumber))
            {
                // A single number replaces any list the caller passed.
                ListOfDoklady = new List<string> { DokladNumber };
                EndPoint = EXPORT_ENDPOINT_POST;
            }
            else if (ListOfDoklady?.Count() > 0)
            {
                EndPoint = EXPORT_ENDPOINT_POST;
            } else if (UseDateFilter)
            {
                // Only the calendar date is sent. For example, 5 March 2024 14:30 becomes
                // "2024-03-05" and the time of day is dropped.
                Params[DATE_FROM] = DateFrom.ToString("yyyy-MM-dd");
                Params[DATE_TO] = DateTo.ToString("yyyy-MM-dd");
                EndPoint = EXPORT_ENDPOINT_DATERANGE_POST;
            }


            // The using block disposes the HourGlass object whether the request finishes or
            // throws.
            using (new HourGlass())
            {
                if (await GetAccessToken())
                {
                    // The body gets one property per Params entry plus orderNumbers when a list
                    // exists. Example: DokladNumber " 123 " with Prefix "A" gives
                    // {"pobocka_id":"A","orderNumbers":["123"]}.
                    var _postdata = new JObject();
                    foreach(KeyValuePair<string, string> kvp in Params)
                    {
                        _postdata.Add(new JProperty(kvp.Key, kvp.Value));
                    }

                    if (ListOfDoklady?.Count() > 0)
                    {
                        _postdata.Add(new JProperty(ORDERS_ID, ListOfDoklady));
                    }

                    string response = await MakePostRequest(EndPoint, _postdata);
                    
                    // Whatever the server returned, including error JSON, is turned into an
                    // XDocument here; failures show up as attributes, not exceptions.
                    xdoc = ConvertCyrilorJsonToXDoc(response);                    
                }
            }

            return xdoc;
        }

        /// <summary>
        /// JSON property names of the fetch request body, shared by both export endpoints.
        /// </summary>
        public const string ORDERS_ID = "orderNumbers";
        public const string DATE_FROM = "date_from";
        public const string DATE_TO = "date_to";
        public const string POBOCKA_ID = "pobocka_id";

        /// <summary>
        /// Builds a declaration and one responsePack root. On success the root gets state "ok" and
        /// one order element per JSON item, each holding an orderHeader and an orderSummary. Empty
        /// input, non-JSON, success not true, or a missing or empty item list each give state
        /// "error", sometimes with a note.
        /// </summary>
        public XDocument ConvertCyrilorJsonToXDoc(string jsonData)
        {
            XDocument xresout = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));

            XNamespace ns1 = "http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace ns2 = "http://www.stormware.cz/schema/version_2/response.xsd";
            XNamespace ns3 = "http://www.stormware.cz/schema/version_2/data.xsd";
            XNamespace ns4 = "http://www.stormware.cz/schema/version_2/list.xsd";
            XNamespace ns5 = "http://www.stormware.cz/schema/version_2/order.xsd";

            // The xmlns attributes make the serializer write the rsp, lst, ord and typ prefixes on
            // the root instead of repeating namespace declarations on child elements.
            XElement responsePack = new XElement(ns3 + "responsePack",
                new XAttribute(XNamespace.Xmlns + "rsp", ns2),
                new XAttribute(XNamespace.Xmlns + "lst", ns4),
                new XAttribute(XNamespace.Xmlns + "ord", ns5),
                new XAttribute(XNamespace.Xmlns + "typ", ns1)
                );

            // The order element lives in the list namespace, while its header and summary live in
            // the order namespace.
            XName xname_order = null; XName xname_orderHeader = null; XName xname_orderSummary = null; XNamespace XmlNamespace = null;
            XmlNamespace = ns4;
            xname_order = XmlNamespace + ("order");
            // XmlNamespace is left as the order namespace, and every header child below is built
            // from it, so changing this assignment moves all those elements.
            XmlNamespace = ns5;
            xname_orderHeader = XmlNamespace + ("orderHeader");
            xname_orderSummary = XmlNamespace + ("orderSummary");

            // Null or whitespace-only input gives the same "no data" error as an empty item list.
            jsonData = jsonData?.Trim();
            if (string.IsNullOrEmpty(jsonData))
            {
                var xatr1 = new XAttribute("state", "error");
                responsePack.Add(xatr1);
                var xatr2 = new XAttribute("note", "Cyrilor API nevrátilo žádná data.");
                responsePack.Add(xatr2);
                xresout.Add(responsePack);
            }
            else
            {
                JObject orderData = null;
                bool IsError = false;
                try
                {
                    orderData = JObject.Parse(jsonData);
                }
                catch (Exception ex)
                {
                    // The note carries the parser's own message so the cause of the bad format can
                    // be seen in the result.
                    var xatr1 = new XAttribute("state", "error");
                    responsePack.Add(xatr1);
                    var xatr2 = new XAttribute("note", "Cyrilor API vrátilo data v chybném formátu, nejedná se o JSON. Chyba: " + ex.Message);
                    responsePack.Add(xatr2);
                    xresout.Add(responsePack);
                    IsError = true;
                }

                if (!IsError)
                {
                    JArray objednavkyData = null;

                    var lSuccess = false;
                    string errorText = "";

                    if (orderData != null)
                    {
                        JToken jtoken = orderData["success"];
                        if (jtoken != null)
                        {
                            // success must be a token whose string form parses as a bool; a JSON
                            // true gives "True" and parses. A missing or non-boolean value leaves
                            // lSuccess false, and the reply is treated as an error.
                            bool.TryParse((string)jtoken, out lSuccess);
                        }
                    }
                    if (!lSuccess)
                    {
                        var xatr1 = new XAttribute("state", "error");
                        responsePack.Add(xatr1);

                        if (orderData!=null)
                        {
                            JToken jerrtoken = orderData["error"];
                            if (jerrtoken != null)
                            {
                                errorText = (string)jerrtoken;
                                // The note is added only when the error text is non-empty;
                                // otherwise the root carries state "error" with no note.
                                if (!string.IsNullOrEmpty(errorText))
                                {
                                    var xatr2 = new XAttribute("note", "Chyba při načtení seznamu objednávek: " + errorText);
                                    responsePack.Add(xatr2);
                                }
                            }
                        }

                        xresout.Add(responsePack);
                    }
                    else
                    {
                        // Items are taken only from the path result.orders.items and only when it
                        // is an array; any other shape ends in the "no data" branch.
                        if (orderData["result"] is JObject dataResult && dataResult["orders"] is JObject dataOrders && dataOrders["items"] is JArray dataItems)
                        {
                            objednavkyData = dataItems;
                        }

                        // An empty array is reported as an error, the same as a missing one.
                        if (objednavkyData != null && objednavkyData.Count() > 0)
                        {
                            var xatr1 = new XAttribute("state", "ok");
                            responsePack.Add(xatr1);

                            // On success the note is an empty string, so the attribute is present
                            // in every outcome.
                            var xatr2 = new XAttribute("note", "");
                            responsePack.Add(xatr2);

                            foreach (JObject jdata in objednavkyData)
                            {
                                if (jdata != null)
                                {
                                    var isForeignCurrency = false;

                                    var DeliveryCurrency = (string)jdata["deliveryPriceCurrency"];
                                    var PriceCurrency = (string)jdata["priceCurrency"];

                                    // Each currency falls back to the other. If both are empty
                                    // they stay empty, and the order is treated as home currency.
                                    if (string.IsNullOrEmpty(DeliveryCurrency) && !string.IsNullOrEmpty(PriceCurrency))
                                    {
                                        DeliveryCurrency = PriceCurrency;
                                    }

                                    if (string.IsNullOrEmpty(PriceCurrency) && !string.IsNullOrEmpty(DeliveryCurrency))
                                    {
                                        PriceCurrency = DeliveryCurrency;
                                    }


                                    // Only the delivery currency decides foreign versus home,
                                    // compared case-insensitively with the application's default
                                    // currency. Example: with a default of "CZK", "eur" is foreign
                                    // and "czk" is home.
                                    if (!string.IsNullOrEmpty(DeliveryCurrency) && !DeliveryCurrency.Equals(Program.frm1.SetObj.OtherSettings.DefaultCurrency, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        isForeignCurrency = true;
                                    }

                                    XElement xorder = new XElement(xname_order);
                                    XElement xorderSummary = new XElement(xname_orderSummary);
                                    XElement xorderHeader = new XElement(xname_orderHeader);

                                    // erpOrderNumber fills both numberRequested and symVar, while
                                    // eshopOrderNumber fills both id and numberOrder.
                                    var orderErpNumber = (string)jdata["erpOrderNumber"];
                                    xorderHeader.Add(new XElement(XmlNamespace + "id", (string)jdata["eshopOrderNumber"]));
                                    xorderHeader.Add(new XElement(XmlNamespace + "number", new XElement(ns1 + "numberRequested", orderErpNumber)));
                                    xorderHeader.Add(new XElement(XmlNamespace + "numberOrder", (string)jdata["eshopOrderNumber"]));
                                    xorderHeader.Add(new XElement(XmlNamespace + "symVar", orderErpNumber));

                                    // The creation time is parsed with the current culture. If
                                    // parsing fails, no date element is written and the rest of
                                    // the order still goes out.
                                    if (DateTime.TryParse((string)jdata["creationTime"], out DateTime dCreated) 
                                        )
                                    {
                                        xorderHeader.Add(new XElement(XmlNamespace + "date", dCreated.ToString("yyyy-MM-dd")));
                                    }

                                    // partnerIdentity is always added to the header, even when
                                    // neither address exists.
                                    XElement xpartnerIdentity = new XElement(XmlNamespace + "partnerIdentity");

                                    JToken jtokenAddress = jdata["deliveryAddress"];
                                    if (jtokenAddress != null)
                                    {
                                        XElement xshipToAddress = new XElement(ns1 + "shipToAddress");

                                        // The name is always written as first and last name joined
                                        // by a space, so a missing part leaves a stray space: only
                                        // lastName "X" gives " X".
                                        xshipToAddress.Add(new XElement(ns1 + "name", ((string)jtokenAddress["firstName"])+" "+ ((string)jtokenAddress["lastName"])));

                                        // Optional fields are written only when the key exists. A
                                        // key holding JSON null still counts as present and gives
                                        // an empty element.
                                        if (jtokenAddress["companyName"] != null)
                                        {
                                            xshipToAddress.Add(new XElement(ns1 + "company", (string)jtokenAddress["companyName"]));
                                        }
                                        if (jtokenAddress["street"] != null)
                                        {
                                            xshipToAddress.Add(new XElement(ns1 + "street", (string)jtokenAddress["street"]));
                                        }
                                        if (jtokenAddress["city"] != null)
                                        {
                                            xshipToAddress.Add(new XElement(ns1 + "city", (string)jtokenAddress["city"]));
                                        }
                                        if (jtokenAddress["zipCode"] != null)
                                        {
                                            xshipToAddress.Add(new XElement(ns1 + "zip", (string)jtokenAddress["zipCode"]));
                                        }
                                        if (jtokenAddress["countryISO"] != null)
                                        {
                                            // The country code is nested inside an ids element
                                            // rather than written as plain text.
                                            xshipToAddress.Add(new XElement(ns1 + "country", new XElement(ns1 + "ids", (string) jtokenAddress["countryISO"])));
                                        }
                                        if (jtokenAddress["phone"] != null)
                                        {
                                            xshipToAddress.Add(new XElement(ns1 + "phone", (string)jtokenAddress["phone"]));
                                        }
                                        if (jtokenAddress["email"] != null)
                                        {
                                            xshipToAddress.Add(new XElement(ns1 + "email", (string)jtokenAddress["email"]));
                                        }

                                        xpartnerIdentity.Add(xshipToAddress);
                                    }

                                    jtokenAddress = jdata["invoiceAddress"];
                                    if (jtokenAddress != null)
                                    {
                                        // The invoice address is written as an address element,
                                        // while the delivery address above becomes shipToAddress;
                                        // both sit side by side in partnerIdentity.
                                        XElement xaddress = new XElement(ns1 + "address");

                                        xaddress.Add(new XElement(ns1 + "name", ((string)jtokenAddress["firstName"]) + " " + ((string)jtokenAddress["lastName"])));

                                        if (jtokenAddress["companyName"] != null)
                                        {
                                            xaddress.Add(new XElement(ns1 + "company", (string)jtokenAddress["companyName"]));
                                        }
                                        if (jtokenAddress["street"] != null)
                                        {
                                            xaddress.Add(new XElement(ns1 + "street", (string)jtokenAddress["street"]));
                                        }
                                        if (jtokenAddress["city"] != null)
                                        {
                                            xaddress.Add(new XElement(ns1 + "city", (string)jtokenAddress["city"]));
                                        }
                                        if (jtokenAddress["zipCode"] != null)
                                        {
                                            xaddress.Add(new XElement(ns1 + "zip", (string)jtokenAddress["zipCode"]));
                                        }
                                        if (jtokenAddress["countryISO"] != null)
                                        {
                                            xaddress.Add(new XElement(ns1 + "country", new XElement(ns1 + "ids", (string)jtokenAddress["countryISO"])));
                                        }
                                        if (jtokenAddress["phone"] != null)
                                        {
                                            xaddress.Add(new XElement(ns1 + "phone", (string)jtokenAddress["phone"]));
                                        }
                                        if (jtokenAddress["email"] != null)
                                        {
                                            xaddress.Add(new XElement(ns1 + "email", (string)jtokenAddress["email"]));
                                        }

                                        xpartnerIdentity.Add(xaddress);
                                    }

                                    xorderHeader.Add(xpartnerIdentity);

                                    // The carrier is written only when deliveryMethodCode exists,
                                    // and its code goes into a nested ids element.
                                    if (jdata["deliveryMethodCode"] != null)
                                    {
                                        XElement xcarrier = new XElement(XmlNamespace + "carrier");

                                        xcarrier.Add(new XElement(ns1 + "ids", (string)jdata["deliveryMethodCode"]));
                                        

                                        xorderHeader.Add(xcarrier);
                                    }

                                    // The value must parse as a bool; a missing or false value
                                    // adds neither the payment type nor the cash-on-delivery
                                    // amount.
                                    if (jdata["paymentOnDelivery"] != null && bool.TryParse((string)jdata["paymentOnDelivery"],out bool lPayOnDelivery))
                                    {
                                        if (lPayOnDelivery)
                                        {
                                            xorderHeader.Add(new XElement(XmlNamespace + "paymentType", new XElement(ns1 + "paymentType", "delivery")));
                                            if (isForeignCurrency)
                                            {
                                                xorderHeader.Add(new XElement(XmlNamespace + "liquidation", new XElement(ns1 + "amountForeign", (string)jdata["paymentOnDeliveryPrice"])));
                                            }
                                            else
                                            {
                                                xorderHeader.Add(new XElement(XmlNamespace + "liquidation", new XElement(ns1 + "amountHome", (string)jdata["paymentOnDeliveryPrice"])));
                                            }
                                        }
                                    }

                                    // The weight is copied as its raw string, with no number
                                    // parsing or unit change.
                                    if (jdata["orderWeight"] != null)
                                    {
                                        xorderHeader.Add(new XElement(XmlNamespace + "cyrilor_vaha", (string)jdata["orderWeight"]));
                                    }

                                    //and currency v ktere jsou zadane ceny z jsonu
                                    xorderHeader.Add(new XElement(XmlNamespace + "cyrilor_ins_currency", PriceCurrency));

                                    // A missing priceWithVat becomes "0" so the summary always
                                    // carries a total.
                                    var valStr = (string)jdata["priceWithVat"];
                                    if (string.IsNullOrEmpty(valStr))
                                    {
                                        valStr = "0";
                                    }

                                    // A foreign summary holds the currency and the total as
                                    // priceSum. A home summary zeroes the VAT-rate sums and
                                    // rounding and puts the total in priceNone.
                                    if (isForeignCurrency)
                                    {
                                        XElement xforeignCurency = new XElement(XmlNamespace + "foreignCurrency");
                                        if (!string.IsNullOrEmpty(DeliveryCurrency))
                                        {
                                            xforeignCurency.Add(new XElement(ns1 + "currency", new XElement(ns1 + "ids", DeliveryCurrency)));
                                        }
                                        xforeignCurency.Add(new XElement(ns1 + "priceSum", valStr));

                                        xorderSummary.Add(xforeignCurency);
                                    }
                                    else
                                    {
                                        XElement xhomeCurency = new XElement(XmlNamespace + "homeCurrency");
                                        if (!string.IsNullOrEmpty(DeliveryCurrency))
                                        {
                                            xhomeCurency.Add(new XElement(ns1 + "currency", new XElement(ns1 + "ids", DeliveryCurrency)));
                                        }
                                        xhomeCurency.Add(new XElement(ns1 + "priceLowSum", "0"));
                                        xhomeCurency.Add(new XElement(ns1 + "priceHighSum", "0"));
                                        xhomeCurency.Add(new XElement(ns1 + "price3Sum", "0"));
                                        xhomeCurency.Add(new XElement(ns1 + "round", new XElement(ns1 + "priceRound", "0")));
                                        xhomeCurency.Add(new XElement(ns1 + "priceNone", valStr));

                                        xorderSummary.Add(xhomeCurency);
                                    }

                                    // Rounding of the document is always set to none, whichever
                                    // currency branch ran.
                                    xorderSummary.Add(new XElement(XmlNamespace + "roundingDocument", "none"));

                                    // A missing delivery price becomes "0".
                                    var deliveryValStr = (string)jdata["deliveryPriceWithVat"];
                                    if (string.IsNullOrEmpty(deliveryValStr))
                                    {
                                        deliveryValStr = "0";
                                    }

                                    // The delivery price is parsed with the invariant culture and
                                    // only a decimal point allowed. "120.50" passes and gives
                                    // 120.5, while "120,50", "-5" or "1e3" fail and add nothing.
                                    if (float.TryParse(deliveryValStr, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out float fDeliverPrice) && fDeliverPrice > 0)
                                    {
                                        xorderHeader.Add(new XElement(XmlNamespace + "paymentType", new XElement(ns1 + "paymentType", "delivery")));
                                    }

                                    if (isForeignCurrency)
                                    {
                                        xorderHeader.Add(new XElement(XmlNamespace + "liquidation", new XElement(ns1 + "amountForeign", deliveryValStr)));
                                    }
                                    else
                                    {
                                        xorderHeader.Add(new XElement(XmlNamespace + "liquidation", new XElement(ns1 + "amountHome", deliveryValStr)));
                                    }

                                    // The header is added before the summary, so it comes first in
                                    // each order element.
                                    xorder.Add(xorderHeader);
                                    xorder.Add(xorderSummary);

                                    responsePack.Add(xorder);
                                }
                            }
                        }
                        else
                        {
                            var xatr1 = new XAttribute("state", "error");
                            responsePack.Add(xatr1);
                            var xatr2 = new XAttribute("note", "Cyrilor API nevrátilo žádná data.");
                            responsePack.Add(xatr2);
                        }
                        // The root is attached here in both the item and the no-item cases, which
                        // is why the else branch above does not add it itself.
                        xresout.Add(responsePack);
                    }
                    
                }
            }

            return xresout;
        }

        /// <summary>
        /// Returns the name of the first entry whose code equals MuType, ignoring case under the
        /// current culture. It returns an empty string when the list is null or nothing matches,
        /// and it throws KeyNotFoundException when the matched entry has no name key.
        /// </summary>
        static string GetMuName(List<Dictionary<string, string>> SeznamMuProSluzbu, string MuType)
        {
            string ret = "";
            var mu = SeznamMuProSluzbu != null ? SeznamMuProSluzbu.Where(xmu => xmu != null && xmu.ContainsKey("code") && !string.IsNullOrEmpty(xmu["code"]) && xmu["code"].Equals(MuType, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault() : null;
            if (mu != null)
            {
                ret = mu["name"];
            }

            return ret;
        }

        /// <summary>
        /// Returns an empty string on success and otherwise an error text of at most 500
        /// characters. Every exception, including the ones thrown for 401 and 404, is caught and
        /// returned as text, so this method does not throw to its caller.
        /// </summary>
        public async Task<string> SendShipmentInfoToCyrilorWebhook(Record record, string TextStatus, int IntStatusCode, string StringStatusCode, bool IsIndividi)
        {
            string err = "";

            try
            {
                // Every value is sent as a string or a raw object: status is the number as text,
                // IsSeparate becomes "True" or "False", and a null StringStatusCode is serialized
                // as JSON null.
                Dictionary<string, object> DataDict = new Dictionary<string, object>()
                {
                    { "erpOrderNumber", record.PohodaNumber },
                    { "status", IntStatusCode.ToString() },
                    { "status_v2", StringStatusCode?.ToString() },
                    { "track_id", record.GetCarrierIds() },
                    { "track_url", record.GetCarrierUrls(false) },
                    { "comment", TextStatus },
                    { "user", record.UserCreated },
                    { "IsSeparate", IsIndividi.ToString() }
                };

                if (record.IsMuService() && record.HasMus())
                {
                    JArray jData = new JArray();

                    List<Dictionary<string, string>> SeznamMuProSluzbu = null;
                    //získání seznamu MU pro danou službu
                    Shipper shipper = Program.frm1.BBotObj?.AllShippersData[record.ShipperCode];
                    if (shipper?.mu != null&& !string.IsNullOrEmpty(record.ShipperService) &&shipper.mu.ContainsKey(record.ShipperService))
                    {
                        SeznamMuProSluzbu = shipper.mu[record.ShipperService];
                    }

                    var jsonItem = new JObject
                    {
                        {  "MuName", GetMuName(SeznamMuProSluzbu, record.Options.Mu.MuType) }   ,
                        { "PiecesCount", record.Options.Mu.PiecesCount },
                        { "Weight", record.Options.Weight },
                        { "Height", record.Options.Height },
                        { "Length", record.Options.Length },
                        { "Width", record.Options.Width },
                    };
                    jData.Add(jsonItem);

                    foreach(var optMulti in record.OptionsMulti)
                    {
                        jsonItem = new JObject
                    {
                        {  "MuName",  GetMuName(SeznamMuProSluzbu, optMulti.Mu.MuType) }   ,
                        { "PiecesCount", optMulti.Mu.PiecesCount },
                        { "Weight", optMulti.Weight },
                        { "Height", optMulti.Height },
                        { "Length", optMulti.Length },
                        { "Width", optMulti.Width }
                    };
                        jData.Add(jsonItem);
                    }

                }
                else
                {
                    JArray jData = new JArray();

                    var jsonItem = new JObject
                    {
                        { "Weight", record.Options.Weight },
                        { "Height", record.Options.Height },
                        { "Length", record.Options.Length },
                        { "Width", record.Options.Width },
                    };
                    jData.Add(jsonItem);

                    foreach (var optMulti in record.OptionsMulti)
                    {
                        jsonItem = new JObject
                    {
                        { "Weight", optMulti.Weight },
                        { "Height", optMulti.Height },
                        { "Length", optMulti.Length },
                        { "Width", optMulti.Width }
                    };
                        jData.Add(jsonItem);
                    }
                }

                // The status request is built and sent only when a token is available.
                if (await GetAccessToken())
                {
                    var request = new RestRequest(IMPORT_ENDPOINT, Method.Post);
                    // The content type header says json-patch+json, while AddBody below marks the
                    // pre-serialized body as application/json.
                    request.AddHeader("Content-Type", "application/json-patch+json");

                    if (!string.IsNullOrEmpty(AccessToken))
                    {
                        request.AddParameter("Authorization", "Bearer " + AccessToken, ParameterType.HttpHeader);
                    }

                    if (DataDict != null)
                    {
                        request.RequestFormat = DataFormat.Json;
                        // The dictionary is serialized to a JSON string first and passed to
                        // AddBody as that text.
                        request.AddBody(JsonConvert.SerializeObject(DataDict), "application/json");
                    }


                    // Only HTTP 200 counts as success. The 401 and 404 cases throw and are caught
                    // below, while other statuses put the parsed server error into err.
                    var response = await _CyrilorRestClient.ExecuteAsync(request);

                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw Functions.CreateException("Chyba při komunikaci s Cyrilor API: Chybné přihlašovací údaje.", response.StatusCode.ToString());
                        }
                        else if (response.StatusCode == HttpStatusCode.NotFound)
                        {
                            throw Functions.CreateException("Požadovaná adresa nebyla nalezena: " + response.ResponseUri?.ToString(), "");
                        }
                        else if (response.StatusCode == HttpStatusCode.BadRequest)
                        {
                            err = "Chybný vstupní požadavek při komunikaci s Cyrilor API." + Environment.NewLine + ErrorInCyrilorResponse(response.Content);
                        }
                        else
                        {
                            err = "Chyba při komunikaci se Cyrilor API. " + Environment.NewLine + ErrorInCyrilorResponse(response.Content);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }

            // Caps the returned message at 500 characters, whichever branch produced it.
            return Functions.TruncateString(err, 500);
        }


        /// <summary>
        /// Extracts the server's error text. It returns an empty string when the content is empty,
        /// when success is missing or true, or when error is absent. Example:
        /// {"success":false,"error":{"message":"Bad","details":"x"}} gives "Bad; x; " followed by a
        /// new line. Content that is not JSON gives a parse message plus the first 200 characters
        /// of the raw text.
        /// </summary>
        public string ErrorInCyrilorResponse(string ResponseContent)
        {
            string err = "";

            if (!string.IsNullOrEmpty(ResponseContent))
            {
                try
                {
                    JObject jobj = JObject.Parse(ResponseContent);
                    if (jobj != null)
                    {
                        var lSuccess = false;
                        JToken jtoken = jobj["success"];
                        if (jtoken != null)
                        {
                            // A success value that cannot be parsed as a bool leaves lSuccess
                            // false, and the reply is read as a failure.
                            bool.TryParse((string)jtoken, out lSuccess);

                            if (!lSuccess)
                            {
                                if (jobj["error"] != null)
                                {
                                    var errV = jobj["error"] as JObject;
                                    if (errV != null)
                                    {
                                        if (errV["message"] != null)
                                        {
                                            err += (string)errV["message"] + "; ";
                                        }

                                        if (errV["details"] != null)
                                        {
                                            // details is capped at 300 characters so a long server
                                            // trace does not crowd out the message.
                                            err += Functions.TruncateString((string)errV["details"], 300) + "; ";
                                        }

                                        err += Environment.NewLine;
                                    }
                                    else if (jobj["error"] is JValue)
                                    {
                                        err += (string)jobj["error"] + Environment.NewLine;
                                    }
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    err = "Chyba při parsování odpovědi z Cyrilor API: " + ex.Message + Environment.NewLine + Functions.TruncateString(ResponseContent, 200);
                }

            }

            return err;
        }

        /// <summary>
        /// POSTs the serialized JSON body to a path relative to the client base address, adding a
        /// Bearer header whenever AccessToken is non-empty. It returns the raw content only on HTTP
        /// 200. Any other status, including other 2xx codes, throws with the parsed server error
        /// and the status code as the second argument.
        /// </summary>
        private async Task<string> MakePostRequest(string inputRequest, JObject data)
        {
            var request = new RestRequest(inputRequest, Method.Post);

            if (request.Parameters != null && request.Parameters.Count() > 0)
            {
                foreach (var par in request.Parameters.ToList())
                {
                    request.Parameters.RemoveParameter(par);
                }
            }

            // Content type, accept, no-cache and keep-alive are set on each request, on top of the
            // client's default encoding headers.
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Accept", "*/*");
            request.AddHeader("Cache-Control", "no-cache");
            request.AddHeader("Connection", "keep-alive");

            if (data != null)
            {
                request.RequestFormat = DataFormat.Json;
                // The body is sent as already serialized text, so the JSON property names stay
                // exactly as built in the JObject.
                request.AddBody(JsonConvert.SerializeObject(data), "application/json");
            }

            if (!string.IsNullOrEmpty(AccessToken))
            {
                request.AddParameter("Authorization", "Bearer " + AccessToken, ParameterType.HttpHeader);
            }

            var response = await _CyrilorRestClient.ExecuteAsync(request);

            // The thrown message appends whatever ErrorInCyrilorResponse finds in the body, which
            // may be empty.
            if (response.StatusCode != HttpStatusCode.OK)
            {
               //chybová hláška v result
              
                throw Functions.CreateException("Chyba při komunikaci se Cyrilor API. " + Environment.NewLine + ErrorInCyrilorResponse(response.Content), response.StatusCode.ToString());
            }
            else
            {
                return response.Content;
            }

        }

    }
}
