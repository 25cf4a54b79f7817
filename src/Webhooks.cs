/*
 * Sends order and shipment updates to several online shops over HTTP, each through its own static
 * RestSharp client. InitializeWebhooksRestClients must run for an API user before the matching
 * send method, because each send method uses its shop's static client without creating it; the
 * client targets the shop's address or, when WebhooksServer is set, that server. Each send method
 * builds a JSON or form body from a Record, awaits the request, and turns any failure into a
 * message string, where an empty string means no error was found. DisposeWebhooksRestClients
 * releases the clients and resets the fields, so a later initialization builds fresh ones. The
 * static fields are shared by every caller in the process.
 */
using CsvHelper;
using Microsoft.Win32.TaskScheduler;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Holds one lazily created client per shop together with the shop's fixed base address. Each
    /// send method returns an error text instead of throwing, and the caller reads an empty result
    /// as success.
    /// </summary>
    public class Webhooks
    {
        //RestSharp klienti pro jednotlive eshopy
        private static RestClient _CynenixRestClient = null;
        /// <summary>
        /// Each address constant is only a default base address. It is rewritten by WebhookUrl when
        /// WebhooksServer is configured, and each send method adds its own resource path to it.
        /// </summary>
        private const string CynenixUrl = "https://www.shop-a.example";
        private static RestClient _RalleRoRestClient = null;
        private const string RalleRoUrl = "https://www.shop-b.example";
        private static RestClient _SyririaRestClient = null;
        private const string SyririaUrl = "https://shop-c.platform.example";
        private static RestClient _TalrivoRestClient = null;
        private const string TalrivoUrl = "https://shop-d.platform.example";
        private static RestClient _OblerixRestClient = null;
        private const string OblerixUrl = "https://www.shop-e.example?do=processTracking";
        private static RestClient _MinovioRestClient = null;
        private const string Minovio = "https://shop-f.admin.example/api/v2";
        private static RestClient _SolterelSkRestClient = null;
        private const string SolterelSk = "https://shop-g.admin.example/api/v2";
        private static RestClient _SolterelCzRestClient = null;
        private const string SolterelCz = "https://shop-h.admin.example/api/v2";
        /// <summary>
        /// This field is only released in DisposeWebhooksRestClients; it is never assigned in this
        /// class.
        /// </summary>
        private static RestClient _WelbeDorAtlasRestClient = null;

        /// <summary>
        /// Server that replaces the shops' fixed addresses (appSettings "WebhooksServer" in the
        /// .config file, e.g. http://127.0.0.1:8091). Empty means the shops' own addresses. The
        /// path and query of each fixed address are kept.
        /// </summary>
        public static string WebhooksServer { get; set; } = System.Configuration.ConfigurationManager.AppSettings["WebhooksServer"];

        /// <summary>
        /// Picks the base address for a client, either the shop's own address or the configured
        /// server with the shop's path kept. It is called once per client when the client is
        /// created, so changing WebhooksServer later has no effect on a client that already exists.
        /// </summary>
        private static string WebhookUrl(string FixedUrl)
        {
            // Both null and an empty setting leave the fixed address untouched.
            if (string.IsNullOrEmpty(WebhooksServer))
            {
                return FixedUrl;
            }
            return WebhooksServer.TrimEnd('/') + new Uri(FixedUrl).PathAndQuery;
        }

        /// <summary>
        /// Creates, at most once, the client for the shop the API user belongs to. The checks run
        /// in a fixed order. The method returns right after it creates a client, but when the
        /// matching client already exists, control falls through to the later checks. All clients
        /// get a timeout of 1800000 ms, which is 30 minutes.
        /// </summary>
        public static void InitializeWebhooksRestClients(string APIUser)
        {
            // The Functions.Is* predicates decide which shop the user belongs to; the order of the
            // checks sets which client is built first if more than one of them matches.
            if (Functions.IsCynenix(APIUser))
            {
                // The null test makes a second call for the same user do nothing for this shop, so
                // the headers are not added twice.
                if (_CynenixRestClient == null)
                {
                    // The long timeout applies to every request sent through this client, because
                    // RestClientOptions are fixed when the client is created.
                    _CynenixRestClient = new RestClient(new RestClientOptions(WebhookUrl(CynenixUrl))
                    {
                        Timeout = TimeSpan.FromMilliseconds(1800000)
                    });
                    _CynenixRestClient
                    .AddDefaultHeader("Accept-Encoding", "gzip, deflate")
                    .AddDefaultHeader("Accept-Charset", "utf-8")
                    .AddDefaultHeader("Content-Type", "application/json");
                    // Returning here stops the remaining shop checks from running once a new
                    // client has been built.
                    return;
                }
            }
            // The IsCydeRex check feeds the RalleRo client, so the name of the check and the name
            // of the client do not match here either.
            if (Functions.IsCydeRex(APIUser))
            {
                if (_RalleRoRestClient == null)
                {
                    _RalleRoRestClient = new RestClient(new RestClientOptions(WebhookUrl(RalleRoUrl))
                    {
                        Timeout = TimeSpan.FromMilliseconds(1800000)
                    });
                    _RalleRoRestClient
                    .AddDefaultHeader("Accept-Encoding", "gzip, deflate")
                    .AddDefaultHeader("Accept-Charset", "utf-8")
                    .AddDefaultHeader("Content-Type", "application/json");
                    return;
                }
            }
            // The Syriria client gets the same JSON headers as Cynenix and RalleRo, and its send
            // method adds an extra issueSlip field to the body.
            if (Functions.IsSyriria(APIUser))
            {
                if (_SyririaRestClient == null)
                {
                    _SyririaRestClient = new RestClient(new RestClientOptions(WebhookUrl(SyririaUrl))
                    {
                        Timeout = TimeSpan.FromMilliseconds(1800000)
                    });
                    _SyririaRestClient
                    .AddDefaultHeader("Accept-Encoding", "gzip, deflate")
                    .AddDefaultHeader("Accept-Charset", "utf-8")
                    .AddDefaultHeader("Content-Type", "application/json");
                    return;
                }
            }
            // The IsLorvelinCz check feeds the Talrivo client and URL, so the check name and the
            // client name differ on purpose and must stay paired this way.
            if (Functions.IsLorvelinCz(APIUser))
            {
                // Unlike the first three shops, this client also sends an Accept header asking for
                // JSON. SendShipmentInfoTalrivo parses the response body as JSON.
                if (_TalrivoRestClient == null)
                {
                    _TalrivoRestClient = new RestClient(new RestClientOptions(WebhookUrl(TalrivoUrl))
                    {
                        Timeout = TimeSpan.FromMilliseconds(1800000)
                    });
                    _TalrivoRestClient
                    .AddDefaultHeader("Accept-Encoding", "gzip, deflate")
                    .AddDefaultHeader("Accept-Charset", "utf-8")
                    .AddDefaultHeader("Accept", "application/json")
                    .AddDefaultHeader("Content-Type", "application/json");
                    return;
                }
            }
            // Oblerix is the only shop whose client gets no default headers.
            if (Functions.IsOblerixcz(APIUser))
            {
                if (_OblerixRestClient == null)
                {
                    // The Oblerix URL carries its own query string and the request has no
                    // resource path, so the form parameter is posted straight to that address. No
                    // default headers are set, so the body goes out form-encoded.
                    _OblerixRestClient = new RestClient(new RestClientOptions(WebhookUrl(OblerixUrl))
                    {
                        Timeout = TimeSpan.FromMilliseconds(1800000)
                    });
                    return;
                }
            }
            // The Minovio and both Solterel clients authenticate through a Basic Authorization
            // header on every request instead of a token in the path.
            if (Functions.IsMinovio(APIUser))
            {
                if (_MinovioRestClient == null)
                {
                    _MinovioRestClient = new RestClient(new RestClientOptions(WebhookUrl(Minovio))
                    {
                        Timeout = TimeSpan.FromMilliseconds(1800000)
                    });
                    // The header value is "Basic " followed by the Base64 of the UTF-8 bytes of a
                    // "user:key" pair, in the usual HTTP Basic scheme.
                    _MinovioRestClient
                    .AddDefaultHeader("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("API_USER_PLACEHOLDER:API_KEY_PLACEHOLDER")));
                    return;
                }
            }
            // The Solterel SK client uses its own base address but the same header layout as
            // Minovio.
            if (Functions.IsSolterelSk(APIUser))
            {
                if (_SolterelSkRestClient == null)
                {
                    _SolterelSkRestClient = new RestClient(new RestClientOptions(WebhookUrl(SolterelSk))
                    {
                        Timeout = TimeSpan.FromMilliseconds(1800000)
                    });
                    _SolterelSkRestClient
                    .AddDefaultHeader("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("API_USER_PLACEHOLDER:API_KEY_PLACEHOLDER")));
                    return;
                }
            }
            // This is the last check, so it needs no return after the client is created.
            if (Functions.IsSolterelCz(APIUser))
            {
                if (_SolterelCzRestClient == null)
                {
                    _SolterelCzRestClient = new RestClient(new RestClientOptions(WebhookUrl(SolterelCz))
                    {
                        Timeout = TimeSpan.FromMilliseconds(1800000)
                    });
                    // No return follows, which makes no difference because nothing comes after
                    // this block.
                    _SolterelCzRestClient
                    .AddDefaultHeader("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("API_USER_PLACEHOLDER:API_KEY_PLACEHOLDER")));
                }
            }
        }

        /// <summary>
        /// Releases each client that exists and sets its field back to null. After this call, every
        /// send method fails until InitializeWebhooksRestClients runs again for that shop. Calling
        /// it twice is harmless, because each field is tested for null first.
        /// </summary>
        public static void DisposeWebhooksRestClients()
        {
            // Setting the field to null after Dispose lets the null test in
            // InitializeWebhooksRestClients build a new client instead of reusing one that has
            // been disposed.
            if (_CynenixRestClient != null)
            {
                _CynenixRestClient.Dispose();
                _CynenixRestClient = null;
            }
            if (_RalleRoRestClient != null)
            {
                _RalleRoRestClient.Dispose();
                _RalleRoRestClient = null;
            }
            if (_SyririaRestClient != null)
            {
                _SyririaRestClient.Dispose();
                _SyririaRestClient = null;
            }
            if (_TalrivoRestClient != null)
            {
                _TalrivoRestClient.Dispose();
                _TalrivoRestClient = null;
            }
            if (_OblerixRestClient != null)
            {
                _OblerixRestClient.Dispose();
                _OblerixRestClient = null;
            }
            if (_MinovioRestClient != null)
            {
                _MinovioRestClient.Dispose();
                _MinovioRestClient = null;
            }
            if (_SolterelSkRestClient != null)
            {
                _SolterelSkRestClient.Dispose();
                _SolterelSkRestClient = null;
            }
            if (_SolterelCzRestClient != null)
            {
                _SolterelCzRestClient.Dispose();
                _SolterelCzRestClient = null;
            }
            if (_WelbeDorAtlasRestClient != null)
            {
                _WelbeDorAtlasRestClient.Dispose();
                _WelbeDorAtlasRestClient = null;
            }
        }

        /// <summary>
        /// Posts one order's status and tracking data to Cynenix as {"orders":[{...}]}. It returns
        /// the error text, or an empty string when the shop answered 200 or when a non-200 response
        /// carried no description, error message or body. Any exception, including the
        /// NullReferenceException raised when the client was not initialized, is caught and its
        /// message returned.
        /// </summary>
        public static async Task<string> SendShipmentInfoToCynenix(Record record, string TextStatus, int IntStatusCode, string StringStatusCode)
        {
            // The method starts with no error, so any path that never assigns err reports success.
            string err = "";
            try
            {
                // Every value is sent as a JSON string, so the integer status goes out as text,
                // for example 5 becomes "5". A null StringStatusCode stays null and is written as
                // JSON null.
                var jsonO = new Dictionary<string, string>() {
                    { "order_id", record.NumberOrder },
                    { "order_status_id", IntStatusCode.ToString() },
                    { "order_status_id_v2", StringStatusCode?.ToString() },
                    { "track_id", record.GetCarrierIds() },
                    { "track_url", record.GetCarrierUrls() },
                    { "comment", TextStatus }
                };
                // The resource path is resolved against the client's base address, or against
                // WebhooksServer when that is set.
                var request = new RestRequest("api/theme/talralio-notifications", Method.Post);
                var postA = JObject.FromObject(jsonO);
                // The single order is wrapped in an "orders" array, for example
                // {"orders":[{"order_id":"123","order_status_id":"5",...}]}.
                var post = new JObject { { "orders", new JArray { postA } } };
                if (postA != null)
                {
                    request.RequestFormat = DataFormat.Json;
                    // The body is added as a string that is already serialized, with its content
                    // type given explicitly, so RestSharp sends the text as it is and does not
                    // serialize it again.
                    request.AddBody(JsonConvert.SerializeObject(post), "application/json");
                }
                // Awaiting ExecuteAsync does not throw on HTTP error codes; transport failures
                // show up in ErrorMessage, which is why the fields are checked one after another
                // below.
                var response = await _CynenixRestClient.ExecuteAsync(request);
                // Only status 200 counts as success; any other code, even 201 or 204, goes to the
                // error branches.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    if (!string.IsNullOrEmpty(response.StatusDescription))
                    {
                        err = response.StatusDescription;
                    }
                    else if (!string.IsNullOrEmpty(response.ErrorMessage))
                    {
                        err = response.ErrorMessage;
                    }
                    else if (!string.IsNullOrEmpty(response.Content))
                    {
                        err = response.Content;
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            // The error text is passed through Functions.TruncateString with a limit of 500.
            return Functions.TruncateString(err, 500);
        }

        /// <summary>
        /// Works the same way as the Cynenix method, with the same body and the same order of error
        /// fields; only the client and the resource path differ.
        /// </summary>
        public static async Task<string> SendShipmentInfoToRalleRoShop(Record record, string TextStatus, int IntStatusCode, string StringStatusCode)
        {
            string err = "";
            try
            {
                var jsonO = new Dictionary<string, string>() {
                    { "order_id", record.NumberOrder },
                    { "order_status_id", IntStatusCode.ToString() },
                    { "order_status_id_v2", StringStatusCode?.ToString() },
                    { "track_id", record.GetCarrierIds() },
                    { "track_url", record.GetCarrierUrls() },
                    { "comment", TextStatus }
                };
                // The token is part of the resource path, so this request needs no authentication
                // header.
                var request = new RestRequest("/webhook/talralio/WEBHOOK_TOKEN_PLACEHOLDER/", Method.Post);
                var postA = JObject.FromObject(jsonO);
                var post = new JObject { { "orders", new JArray { postA } } };
                if (postA != null)
                {
                    request.RequestFormat = DataFormat.Json;
                    request.AddBody(JsonConvert.SerializeObject(post), "application/json");
                }
                // The RalleRo client must have been created by InitializeWebhooksRestClients; a
                // null client throws here, and the message is returned from the catch block.
                var response = await _RalleRoRestClient.ExecuteAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    if (!string.IsNullOrEmpty(response.StatusDescription))
                    {
                        err = response.StatusDescription;
                    }
                    else if (!string.IsNullOrEmpty(response.ErrorMessage))
                    {
                        err = response.ErrorMessage;
                    }
                    else if (!string.IsNullOrEmpty(response.Content))
                    {
                        err = response.Content;
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return Functions.TruncateString(err, 500);
        }

        /// <summary>
        /// Reports tracking to Oblerix as a single form field, with no status code or comment. A
        /// non-200 response is turned into an exception so that the shared catch block sets err.
        /// </summary>
        public static async Task<string> SendShipmentInfoToOblerix(Record record)
        {
            string err = "";
            try
            {
                //POST, atribut "data": variabilni symbol:cisla zasilek:odkazy na sledovani

                var request = new RestRequest { Method = Method.Post };
                // The value joins three parts with colons, for example VarSymb "2024001" gives
                // "2024001:<ids>:<urls>". Because the colon is also the separator, the receiver
                // can only split it correctly if the ids and urls contain no colons of their own.
                request.AddParameter(Parameter.CreateParameter("data", record.VarSymb + ":" + record.GetCarrierIds() + ":" + record.GetCarrierUrls(), ParameterType.GetOrPost, true));

                // The request has no resource, so it goes to the base address with its query
                // string.
                var response = await _OblerixRestClient.ExecuteAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    if (!string.IsNullOrEmpty(response.StatusDescription))
                    {
                        // Throwing inside the try hands the message to the catch block below,
                        // which stores it in err. The three sources are tried in the same order as
                        // for Cynenix.
                        throw new Exception(response.StatusDescription);
                    }
                    else if (!string.IsNullOrEmpty(response.ErrorMessage))
                    {
                        throw new Exception(response.ErrorMessage);
                    }
                    else if (!string.IsNullOrEmpty(response.Content))
                    {
                        throw new Exception(response.Content);
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return Functions.TruncateString(err, 500);
        }

        /// <summary>
        /// Posts the same fields as Cynenix, plus "issueSlip" taken from record.PohodaNumber, and
        /// reads errors from the response body first.
        /// </summary>
        public static async Task<string> SendShipmentInfoToSyriria(Record record, string TextStatus, int IntStatusCode, string StringStatusCode)
        {
            string err = "";
            try
            {
                // A null PohodaNumber is written as JSON null, in the same way as a null
                // StringStatusCode.
                var jsonO = new Dictionary<string, string>() {
                    { "order_id", record.NumberOrder },
                    { "order_status_id", IntStatusCode.ToString() },
                    { "order_status_id_v2", StringStatusCode?.ToString() },
                    { "track_id", record.GetCarrierIds() },
                    { "track_url", record.GetCarrierUrls() },
                    { "comment", TextStatus },
                    { "issueSlip", record.PohodaNumber }
                };
                // A leading slash in the resource still resolves under the client's base address,
                // or under WebhooksServer.
                var request = new RestRequest("/api/tracking/site/change-order-status", Method.Post);
                var postA = JObject.FromObject(jsonO);
                var post = new JObject { { "orders", new JArray { postA } } };
                if (postA != null)
                {
                    request.RequestFormat = DataFormat.Json;
                    request.AddBody(JsonConvert.SerializeObject(post), "application/json");
                }
                var response = await _SyririaRestClient.ExecuteAsync(request);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    // The order is reversed from the first two shops. The body is tried first and
                    // parsed for an "error" field. Non-JSON bodies are returned raw. A JSON body
                    // without "error" is returned raw as well.
                    if (!string.IsNullOrEmpty(response.Content))
                    {
                        try
                        {
                            // JObject.Parse also throws when the body is valid JSON but a
                            // top-level array, so an array body also ends up returned raw by the
                            // catch below.
                            var responseContentObj = JObject.Parse(response.Content);
                            if (responseContentObj != null && responseContentObj["error"] != null)
                            {
                                err = responseContentObj["error"].ToString();
                            }
                            else
                            {
                                err = response.Content;
                            }
                        }
                        catch (Exception)
                        {
                            err = response.Content;
                        }
                    }
                    else if (!string.IsNullOrEmpty(response.ErrorMessage))
                    {
                        err = response.ErrorMessage;
                    }
                    else if (!string.IsNullOrEmpty(response.StatusDescription))
                    {
                        err = response.StatusDescription;
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return Functions.TruncateString(err, 500);
        }

        /// <summary>
        /// Marks an order as handled at Talrivo. It sends only the order number and a fixed status
        /// name, whatever the record holds. Unlike the other shops, a 200 response can still carry
        /// a failure, which is read from the body.
        /// </summary>
        public static async Task<string> SendShipmentInfoTalrivo(Record record)
        {
            string err = "";
            try
            {
                // The status name is the same for every call; no status parameter is taken, so
                // this method can only set that one state.
                var jsonO = new Dictionary<string, string>()
                {
                    { "order_number", record.NumberOrder },
                    { "status_name", "Vyřízená" }
                };
                var request = new RestRequest("/api/talralio/order/change-status", Method.Post);
                var postA = JObject.FromObject(jsonO);           
                var post = new JObject { { "orders", new JArray { postA } } }; //konstruuju JSON objekt
                if (postA != null)
                {
                    request.RequestFormat = DataFormat.Json;
                    request.AddBody(JsonConvert.SerializeObject(post), "application/json");
                }
                var response = await _TalrivoRestClient.ExecuteAsync(request);
                // A 200 status with an empty body, or a body without a false "success", leaves err
                // empty.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    if (!string.IsNullOrEmpty(response.Content))
                    {
                        try
                        {
                            var responseContentObj = JObject.Parse(response.Content); //{ "success": "false", "results": [ { "patchResults": [], "error": "Order updating error." } ] }
                            // The (string) cast turns a JSON boolean false into "False", which
                            // bool.TryParse reads as false, so both "false" and false count as a
                            // failure. A success value of true, or one that cannot be parsed, is
                            // taken as success.
                            if (responseContentObj != null && responseContentObj["success"] != null && bool.TryParse((string)responseContentObj["success"], out bool isSuccess) && isSuccess == false)
                            {
                                JToken results = responseContentObj["results"];
                                // Joins the non-empty "error" values from the results with "; ".
                                // For example, results [{"error":"A"},{},{"error":"B"}] give "A;
                                // B". A missing "results" gives an empty string. A result that is
                                // not an object makes the indexer throw, which the catch below
                                // turns into the raw body.
                                err = string.Join("; ", results?.Select(r => r["error"]?.ToString()).Where(e => !string.IsNullOrEmpty(e)) ?? Enumerable.Empty<string>());
                            }
                        }
                        catch (Exception)
                        {
                            // A body that is not a JSON object, or a results array that cannot be
                            // read, is returned whole, so the caller still sees what the shop
                            // sent.
                            err = response.Content; //nevalidní JSON odpověď
                        }
                    }
                }
                else
                {
                    // On non-200 answers the "error" field of a JSON body is preferred, then the
                    // raw body, then the transport error, then the status text.
                    if (!string.IsNullOrEmpty(response.Content)) //{"error":"Invalid authentication"} nebo {"error":"Unexpected amount of orders provided - at least one needed, at most 100 allowed."} nebo {"error":"Required body value \"orders\" is not defined"}
                    {
                        try
                        {
                            var responseContentObj = JObject.Parse(response.Content);
                            if (responseContentObj != null && responseContentObj["error"] != null)
                            {
                                err = responseContentObj["error"].ToString();
                            }
                            else
                            {
                                err = response.Content;
                            }
                        }
                        catch (Exception)
                        {
                            err = response.Content;
                        }
                    }
                    else if (!string.IsNullOrEmpty(response.ErrorMessage))
                    {
                        err = response.ErrorMessage;
                    }
                    else if (!string.IsNullOrEmpty(response.StatusDescription))
                    {
                        err = response.StatusDescription;
                    }
                }            
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return Functions.TruncateString(err, 500);
        }

        /// <summary>
        /// Maps the program's status code to a Minovio status id and sends it with the tracking
        /// numbers by PUT. Codes outside the table send nothing and return an empty string, the
        /// same result as success. A 200 answer is then checked for a per-order confirmation.
        /// </summary>
        public static async Task<string> SendShipmentInfoToMinovio(Record record, string StringStatusCode)
        {
            string err = "";
            try
            {
                // The order number is kept in a local because it is used both in the body and,
                // later, to find this order's entry in the response.
                var orderNumber = record.NumberOrder; 
                int status_id = 0;

                // Mapping, traced: "2.4" gives 19; "-10" gives 21; "2.1", "2.2", "2.3" or "2.5"
                // give 18; "1.1" or "1.2" give 22. The comparison is exact and case-sensitive, so
                // "2.40" or " 2.4" stay at 0.
                if (StringStatusCode == "2.4")
                {
                    status_id = 19;
                }
                else if (StringStatusCode == "-10") 
                {
                    status_id = 21;
                }
                else if (StringStatusCode == "2.1" || StringStatusCode == "2.2" || StringStatusCode == "2.3" || StringStatusCode == "2.5") 
                {
                    status_id = 18;
                }
                else if (StringStatusCode == "1.1" || StringStatusCode == "1.2")
                {
                    status_id = 22;
                }

                // A status_id of 0 means the code is not mapped, and the method returns "" without
                // any HTTP call.
                if (status_id > 0)
                {
                    // The order is sent as an "orders" array holding one entry, which matches the
                    // array the response is searched in later.
                    var orders = new List<Dictionary<string, string>>() {
                        new Dictionary<string, string>() {
                            { "order_number", orderNumber },
                            { "status_id", status_id.ToString() },
                            { "tracking_code", record.GetCarrierIds() }
                        }
                    };
                    var postC = new Dictionary<string, object>();
                    postC["orders"] = orders;
                    // Unlike the POST used by the other shops, this call is a PUT on "orders"
                    // under the client's base address.
                    var request = new RestRequest("orders", Method.Put); //POST/PUT
                    var post = JObject.FromObject(postC);        
                    if (post != null)
                    {
                        request.RequestFormat = DataFormat.Json;
                        request.AddBody(JsonConvert.SerializeObject(post), "application/json");
                    }
                    // Authentication comes from the Authorization header that
                    // InitializeWebhooksRestClients set on this client.
                    var response = await _MinovioRestClient.ExecuteAsync(request);
                    // A 200 answer may still refuse the update; only a confirmation found for this
                    // order can set err in this branch.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            try
                            {
                                JObject responseContentObj = JObject.Parse(response.Content);
                                if (responseContentObj != null && responseContentObj["orders"] != null)
                                {
                                    JArray responseContentArray = responseContentObj["orders"] as JArray;
                                    if (responseContentArray != null && responseContentArray.Count() > 0)
                                    {
                                        // Finds this order's entry by comparing its order_number
                                        // as text with the number that was sent. If no entry
                                        // matches, no error is reported.
                                        JObject confirmation = responseContentArray.Children<JObject>().FirstOrDefault(o => o["order_number"] != null && o["order_number"].ToString() == orderNumber);
                                        // An entry is treated as failed when updated_yn exists and
                                        // does not parse as true. So "false", false, "0" and "no"
                                        // all fail, while a missing updated_yn counts as success.
                                        if (confirmation != null && confirmation["updated_yn"] != null && !(bool.TryParse((string)confirmation["updated_yn"], out var b) && b))
                                        {
                                            // The fixed prefix is set before the messages are
                                            // read, so a failed entry yields at least this text
                                            // even when it has no messages.
                                            err = "Aktualizace objednávky se nezdařila. ";
                                            if (confirmation["messages"] != null)
                                            {
                                                JArray responseMessages = confirmation["messages"] as JArray;
                                                if (responseMessages != null && responseMessages.Count() > 0)
                                                {
                                                    // Each message adds "text; ". For example, messages
                                                    // [{"message":"X"},{"message":"Y"}] give the prefix
                                                    // followed by "X; Y; ". An element that is not an
                                                    // object throws here, and the catch below keeps
                                                    // whatever err held at that point.
                                                    foreach (JObject o in responseMessages)
                                                    {
                                                        if (o != null && o["message"] != null)
                                                        {
                                                            err += o["message"].ToString() + "; ";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                //odpoved neni z API?
                            }
                        }
                    }
                    else
                    {
                        // On non-200 answers the raw body comes first, then the transport error,
                        // then the status text. An answer with all three empty returns "".
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            err = response.Content;
                        }
                        else if (!string.IsNullOrEmpty(response.ErrorMessage))
                        {
                            err = response.ErrorMessage;
                        }
                        else if (!string.IsNullOrEmpty(response.StatusDescription))
                        {
                            err = response.StatusDescription;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return Functions.TruncateString(err, 500);
        }

        /// <summary>
        /// Same flow as the Minovio method, but sent through the Solterel SK client with its own
        /// table of status ids.
        /// </summary>
        public static async Task<string> SendShipmentInfoToSolterelSk(Record record, string StringStatusCode)
        {
            string err = "";
            try
            {
                var orderNumber = record.NumberOrder;
                int status_id = 0;

                // Same input codes as the Minovio mapping but with this shop's own status ids, so
                // the two tables must be kept apart when either shop changes its states.
                if (StringStatusCode == "2.4")
                {
                    status_id = 20; //Zabaleno
                }
                else if (StringStatusCode == "-10")
                {
                    status_id = 17; //Čeká na fakturu
                }
                else if (StringStatusCode == "2.1" || StringStatusCode == "2.2" || StringStatusCode == "2.3" || StringStatusCode == "2.5")
                {
                    status_id = 16; //Přijatá
                }
                else if (StringStatusCode == "1.1" || StringStatusCode == "1.2")
                {
                    status_id = 19; //Odeslaná
                }

                // A code outside the table, for example "3.1", leaves status_id at 0, so no
                // request is made and "" is returned.
                if (status_id > 0)
                {
                    var orders = new List<Dictionary<string, string>>() {
                        new Dictionary<string, string>() {
                            { "order_number", orderNumber },
                            { "status_id", status_id.ToString() },
                            { "tracking_code", record.GetCarrierIds() }
                        }
                    };
                    var postC = new Dictionary<string, object>();
                    postC["orders"] = orders;
                    var request = new RestRequest("orders", Method.Put); //POST/PUT
                    var post = JObject.FromObject(postC);
                    if (post != null)
                    {
                        request.RequestFormat = DataFormat.Json;
                        request.AddBody(JsonConvert.SerializeObject(post), "application/json");
                    }
                    // This uses the SK client, which has its own base address but the same
                    // "orders" resource and body shape.
                    var response = await _SolterelSkRestClient.ExecuteAsync(request);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            try
                            {
                                JObject responseContentObj = JObject.Parse(response.Content);
                                if (responseContentObj != null && responseContentObj["orders"] != null)
                                {
                                    JArray responseContentArray = responseContentObj["orders"] as JArray;
                                    if (responseContentArray != null && responseContentArray.Count() > 0)
                                    {
                                        // The confirmation lookup and the updated_yn rule are the
                                        // same as for Minovio, so a missing entry or a missing
                                        // flag reports success here too.
                                        JObject confirmation = responseContentArray.Children<JObject>().FirstOrDefault(o => o["order_number"] != null && o["order_number"].ToString() == orderNumber);
                                        if (confirmation != null && confirmation["updated_yn"] != null && !(bool.TryParse((string)confirmation["updated_yn"], out var b) && b))
                                        {
                                            err = "Aktualizace objednávky se nezdařila. ";
                                            if (confirmation["messages"] != null)
                                            {
                                                JArray responseMessages = confirmation["messages"] as JArray;
                                                if (responseMessages != null && responseMessages.Count() > 0)
                                                {
                                                    foreach (JObject o in responseMessages)
                                                    {
                                                        if (o != null && o["message"] != null)
                                                        {
                                                            err += o["message"].ToString() + "; ";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                //odpoved neni z API?
                            }
                        }
                    }
                    else
                    {
                        // The order of the error fields matches Minovio: body first, then
                        // transport error, then status text.
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            err = response.Content;
                        }
                        else if (!string.IsNullOrEmpty(response.ErrorMessage))
                        {
                            err = response.ErrorMessage;
                        }
                        else if (!string.IsNullOrEmpty(response.StatusDescription))
                        {
                            err = response.StatusDescription;
                        }
                    }                   
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return Functions.TruncateString(err, 500);
        }

        /// <summary>
        /// Same flow as the Minovio method through the Solterel CZ client, but only two groups of
        /// codes are mapped, so most status changes send nothing.
        /// </summary>
        public static async Task<string> SendShipmentInfoToSolterelCz(Record record, string StringStatusCode)
        {
            string err = "";
            try
            {
                var orderNumber = record.NumberOrder;
                int status_id = 0;

                // Only "-10" giving 21 and "1.1" or "1.2" giving 22 are sent; these are the same
                // ids Minovio uses for those codes. Every other code, including "2.4", returns ""
                // without a request.
                if (StringStatusCode == "-10")
                {
                    status_id = 21;
                }
                else if (StringStatusCode == "1.1" || StringStatusCode == "1.2")
                {
                    status_id = 22;
                }

                // With status_id at 0, no client is touched, so in that case even a CZ client that
                // was never initialized causes no error.
                if (status_id > 0)
                {
                    var orders = new List<Dictionary<string, string>>() {
                        new Dictionary<string, string>() {
                            { "order_number", orderNumber },
                            { "status_id", status_id.ToString() },
                            { "tracking_code", record.GetCarrierIds() }
                        }
                    };
                    var postC = new Dictionary<string, object>();
                    postC["orders"] = orders;
                    var request = new RestRequest("orders", Method.Put); //POST/PUT
                    var post = JObject.FromObject(postC);
                    if (post != null)
                    {
                        request.RequestFormat = DataFormat.Json;
                        request.AddBody(JsonConvert.SerializeObject(post), "application/json");
                    }
                    // This uses the CZ client, which InitializeWebhooksRestClients creates only
                    // when IsSolterelCz matches the API user.
                    var response = await _SolterelCzRestClient.ExecuteAsync(request);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            try
                            {
                                JObject responseContentObj = JObject.Parse(response.Content);
                                if (responseContentObj != null && responseContentObj["orders"] != null)
                                {
                                    JArray responseContentArray = responseContentObj["orders"] as JArray;
                                    if (responseContentArray != null && responseContentArray.Count() > 0)
                                    {
                                        // An entry is matched on order_number as text, so the
                                        // number the shop echoes back must equal the one sent,
                                        // character for character.
                                        JObject confirmation = responseContentArray.Children<JObject>().FirstOrDefault(o => o["order_number"] != null && o["order_number"].ToString() == orderNumber);
                                        if (confirmation != null && confirmation["updated_yn"] != null && !(bool.TryParse((string)confirmation["updated_yn"], out var b) && b))
                                        {
                                            err = "Aktualizace objednávky se nezdařila. ";
                                            if (confirmation["messages"] != null)
                                            {
                                                JArray responseMessages = confirmation["messages"] as JArray;
                                                if (responseMessages != null && responseMessages.Count() > 0)
                                                {
                                                    foreach (JObject o in responseMessages)
                                                    {
                                                        if (o != null && o["message"] != null)
                                                        {
                                                            err += o["message"].ToString() + "; ";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                //odpoved neni z API?
                            }
                        }
                    }
                    else
                    {
                        // Non-200 answers are reported as the raw body first, then the transport
                        // error, then the status text, and the result is passed through the same
                        // 500-character TruncateString call.
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            err = response.Content;
                        }
                        else if (!string.IsNullOrEmpty(response.ErrorMessage))
                        {
                            err = response.ErrorMessage;
                        }
                        else if (!string.IsNullOrEmpty(response.StatusDescription))
                        {
                            err = response.StatusDescription;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return Functions.TruncateString(err, 500);
        }
    }
}
