/*
 * Wraps one cookie-keeping RestSharp client that talks to the shop's web administration. It logs
 * in through the HTML login form, finds an order's internal id by searching the order list for its
 * number, loads the order's detail JSON, edits the package number and status fields in it and
 * posts it back. SetFCParams must run before any request, because it creates the shared client
 * that every request helper uses. The cookie container on that client carries the login session
 * from one call to the next. WritePackageDataToFastcentrikAsync chains FindOrderId and
 * SavePackageNumberAsync and turns every failure into a returned message, where an empty string
 * means success.
 */
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace TalneZo
{
    /// <summary>
    /// All state lives in the properties and the private client, so one instance serves one shop
    /// address and one login session at a time.
    /// </summary>
    public class Fastcentrik
    {
        /// <summary>
        /// Status id that SavePackageNumberAsync compares the caller's Status against; on a match
        /// it also sets the items' status, the code "closed" and CanEdit false.
        /// </summary>
        public const int ORDER_STATUS_VYRIZENA = 641; // fastcentrik stav objednávky ID=6 zobrazuje se "Vyřízená"
        /// <summary>
        /// Status id written to every basket item and child item, but only when the order status
        /// equals ORDER_STATUS_VYRIZENA; any other order status gives items 0.
        /// </summary>
        public const int ORDER_ITEM_STATUS_VYRIZENA = 646; // fastcentrik stav položky objednávky ID=11 zobrazuje se "Vyřízená"
        /// <summary>
        /// Created once by SetFCParams and kept until DisposeFCRestClient. Its CookieContainer
        /// holds the session cookie, so every request must go through this same instance to stay
        /// logged in.
        /// </summary>
        private RestClient _FastCentrikRestClient;

        public string Server { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        /// <summary>
        /// Filled by LoginInFCAsync from the login page and posted back with the login form.
        /// </summary>
        public string RequestVerificationToken { get; set; }

        /// <summary>
        /// Maps a status value to its display text. The empty key leaves the order status
        /// unchanged, because an empty Status fails int.TryParse in SavePackageNumberAsync and
        /// leaves StatusInt at 0.
        /// </summary>
        public Dictionary<string, string> AutomatFastcentrikStatuses { get; set; }

        public Fastcentrik()
        {
            // stavy pro automat v Talraliou
            AutomatFastcentrikStatuses = new Dictionary<string, string>
            {
                { "", "Neměnit stav objednávky" },
                { ORDER_STATUS_VYRIZENA.ToString(), "Vyřízená" }
            };
        }

        /// <summary>
        /// Stores the connection settings and creates the REST client if none exists yet. With
        /// ControlEmptyValue false, empty values are accepted and stored, and no client is created
        /// when Server is empty or not an absolute URI.
        /// </summary>
        public void SetFCParams(string lServer, string lUser, string lPass, bool ControlEmptyValue)
        {
            if (ControlEmptyValue)
            {
                if (string.IsNullOrEmpty(lServer))
                {
                    throw new Exception("Není zadána adresa Fastcentrik e-shopu.");
                }

                if (string.IsNullOrEmpty(lUser))
                {
                    throw new Exception("Není zadáno uživatelské jméno do Fastcentriku.");
                }

                if (string.IsNullOrEmpty(lPass))
                {
                    throw new Exception("Není zadáno heslo do Fastcentriku.");
                }
            }

            // All trailing slashes are removed so that request paths beginning with a slash join
            // the base address with a single slash; a value ending in "//" loses both.
            Server = lServer?.TrimEnd('/');
            User = lUser;
            Pass = lPass;

            // Because the client is built only when none exists, a later call with a different
            // Server keeps the old client and its base address until DisposeFCRestClient has run.
            if (_FastCentrikRestClient == null && !string.IsNullOrEmpty(Server) && Uri.TryCreate(Server, UriKind.Absolute, out _))
            { // Vytvoření restClienta jen pokud se předtím nevytvořil
                // The timeout is 1,800,000 ms, which is 30 minutes. Each new client starts with an
                // empty CookieContainer and so without a session.
                var options = new RestClientOptions(Server)
                {
                    Timeout = TimeSpan.FromMilliseconds(1800000),
                    CookieContainer = new CookieContainer()
                };
                _FastCentrikRestClient = new RestClient(options);
            }
        }

        /// <summary>
        /// Je potřeba klienta znovu přegenerovat z důvodu přihlášení
        /// </summary>
        public void DisposeFCRestClient()
        {
            // Dropping the client also drops its cookies, so the next SetFCParams call builds a
            // new client with an empty session.
            if (this._FastCentrikRestClient != null)
            {
                this._FastCentrikRestClient.Dispose();
                this._FastCentrikRestClient = null;
            }
        }

        /// <summary>
        /// Vytáhne hodnotu ze Content podle jména/klíče.
        /// </summary>
        public static string GetSelectedValueFromTextboxName(string Content, string TextboxName)
        {
            // Returns an empty string when Content is empty or when no input with that name is
            // found.
            string ret = "";

            if (!string.IsNullOrEmpty(Content))
            {// zjištění RequestVerificationToken
                HtmlDocument doc1 = new HtmlDocument();
                doc1.LoadHtml(Content);
                // XPath picks the first input element whose name attribute equals TextboxName
                // exactly.
                HtmlNode node2 = doc1?.DocumentNode.SelectSingleNode("//input[@name='" + TextboxName + "']");
                if (node2 != null)
                {
                    ret = node2.Attributes["value"].Value;
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads the hidden __RequestVerificationToken input from an HTML page, or returns an empty
        /// string when the page has none.
        /// </summary>
        public static string GetRequestVerificationTokenFromContent(string Content)
        {
            string ret = "";

            if (!string.IsNullOrEmpty(Content))
            {
                ret = GetSelectedValueFromTextboxName(Content, "__RequestVerificationToken");
            }

            return ret;
        }

        /// <summary>
        /// Provede přihlášení do Fastcentriku.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> LoginInFCAsync()
        {
            // Returns true or throws; every failure path ends in an exception, including non-200
            // replies, which MakeGetRequest and MakePostRequest throw.
            bool ret = false;

            // Aktuální token je třeba zjistit vždy i pra přihlášení, bez toho to padá.
            string GetLoginPageResult = await this.MakeGetRequest("/Auth/login");
            // The token comes from a GET made through the shared client, so the cookie set by that
            // response belongs with the token posted next.
            this.RequestVerificationToken = GetRequestVerificationTokenFromContent(GetLoginPageResult);

            Dictionary<string, string> loginPostData = new Dictionary<string, string>
            {
                { "Login",this.User },
                { "Password", this.Pass },
                { "__RequestVerificationToken", this.RequestVerificationToken }
            };

            // The form is sent URL-encoded. The reply is either JSON with a boolean result field
            // or an HTML page.
            string resultContent = await this.MakePostRequest("/Auth/login", loginPostData);
            if (!string.IsNullOrEmpty(resultContent))
            {
                try
                {
                    // When the JSON says result true, the login page is fetched again. With the
                    // session now in place, that request returns the page whose title is checked
                    // below. Parse errors are swallowed and the first reply is inspected instead.
                    JObject loginResult = JObject.Parse(resultContent);
                    if (loginResult != null && loginResult["result"] != null && bool.TryParse(loginResult["result"].ToString(), out bool success) && success)
                    {
                        resultContent = await this.MakeGetRequest("/Auth/login");
                    }
                }
                catch (Exception)
                {
                }


                string ResultContentTitle;
                HtmlDocument doc = new HtmlDocument();

                doc.LoadHtml(resultContent);
                // Success is decided from the page title. Any non-empty title counts as logged in,
                // except the title "Administrace" on a page that still shows the login button
                // text, which means the login form came back.
                HtmlNode titleNode = doc?.DocumentNode.SelectSingleNode("//head/title");
                if (titleNode != null && !string.IsNullOrEmpty(titleNode.InnerHtml))
                {
                    ResultContentTitle = titleNode.InnerHtml;

                    if (ResultContentTitle.Equals("Administrace", StringComparison.CurrentCultureIgnoreCase))
                    { // 25.2.2019 - Při selhání přihlášení už nevypisuji chybu, ale vrátím login ve formuláři, takže se mi sem nikdy nedostane. Tímhle zabráním falešným pozitivním hláškám.
                        // The button text is searched both as plain text and with the letter á
                        // written as an HTML entity, since the page may use either form.
                        if (resultContent.IndexOf("Přihlásit", StringComparison.CurrentCultureIgnoreCase) >= 0 || resultContent.IndexOf("Přihl&#225;sit", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            throw new Exception("Přihlášení se asi nepodařilo");
                        }
                    }

                    ret = true;

                }
                else
                {
                    // Without a title, the reply is read as JSON and its msg field becomes the
                    // exception text. Non-JSON content, or JSON without msg, gives a generic
                    // message.
                    string msg = "";

                    // 10.12.2016 - Pokus o získání informací o chybě
                    try
                    {
                        JObject jsobject = JObject.Parse(resultContent);
                        if (jsobject != null && jsobject["msg"] != null)
                        {
                            msg = (string)jsobject["msg"];
                        }
                        else
                        {
                            msg = "Prázdný titulek po přihlášení";
                        }
                    }
                    catch (Exception)
                    {
                        msg = "Prázdný titulek po přihlášení";
                    }

                    throw new Exception(msg);
                }
            }
            else
            {
                throw new Exception("Prázdná odpověď po přihlášení");
            }

            return ret;
        }

        // ==============================================================
        public async Task<(JObject ObjData, string Error)> GetOrderDetailPageAsync(string OrderId)
        {
            // Returns either a parsed order or an error text. An empty OrderId returns (null, ""),
            // and so does an empty reply.
            string err = "";
            JObject ObjData = null;

            if (!string.IsNullOrEmpty(OrderId))
            {
                OrderId = OrderId.Trim();

                // The query asks for OrderDetailSection and FlagsBaseSection`1, with the backtick
                // URL-encoded as %60.
                string ContentPage = await this.MakeGetRequest("/api/order/" + OrderId + "?sections=OrderDetailSection,FlagsBaseSection%601");

                if (!string.IsNullOrEmpty(ContentPage))
                {
                    // The bracket check separates JSON from HTML or plain-text replies, which are
                    // returned whole as the error. A reply starting with "[" passes the check, but
                    // JObject.Parse rejects arrays, so it ends in the catch with the message and
                    // the content.
                    if ((ContentPage.StartsWith("{") && ContentPage.EndsWith("}")) || (ContentPage.StartsWith("[") && ContentPage.EndsWith("]")))
                    {
                        try
                        {
                            JObject obj = JObject.Parse(ContentPage);
                            if (obj != null)
                            {
                                ObjData = obj;
                            }
                        }
                        catch (Exception exp)
                        {
                            err = exp.Message + " (" + ContentPage + ")";
                        }
                    }
                    else
                    {
                        err = ContentPage;
                    }
                }
                else
                {
                    err = ContentPage;
                }
            }

            return (ObjData, err);
        }
        // ==============================================================    

        public async Task<string> SavePackageNumberAsync(string OrderId, string PackageNumber, string Status, bool UpdateOnlyStatus, bool ActionSendMail)
        {
            // Returns an empty string on success, otherwise a message. With Status equal to
            // ORDER_STATUS_VYRIZENA, e.g. "641", the order gets code "closed" and CanEdit false,
            // and items get ORDER_ITEM_STATUS_VYRIZENA. Any other positive number, e.g. "5", is
            // written as StatusId with empty code and name and CanEdit true, and items get
            // StatusId 0.
            string ret = "";
            int OrderItemsStatus = 0;
            string StatusCode = "";
            string StatusName = "";
            bool CanEdit = true;

            // A non-numeric or empty Status leaves StatusInt at 0, and the check at StatusInt > 0
            // then leaves every status field as it was loaded.
            if (int.TryParse(Status, out int StatusInt))
            {
                if (StatusInt == ORDER_STATUS_VYRIZENA)
                {
                    OrderItemsStatus = ORDER_ITEM_STATUS_VYRIZENA;
                    StatusCode = "closed";
                    StatusName = "vyřízená";
                    CanEdit = false;
                }
            }

            // 1.8.2019 Dotažení načítání objednávky do nového formátu fastcentriku vč. následného uložení.
            var (ObjData, Err) = await GetOrderDetailPageAsync(OrderId);
            // The Model object read from the server is sent back as a whole, so every field not
            // set here keeps its loaded value.
            if (ObjData != null)
            {
                JObject Result = new JObject();

                // ==========================================================
                if (ObjData.ContainsKey("Sections"))
                {
                    JObject Sections = ObjData["Sections"] as JObject;
                    if (Sections != null)
                    {
                        if (Sections is JObject && Sections.ContainsKey("OrderDetailSection") && Sections["OrderDetailSection"]["Model"] != null)
                        {
                            JObject Model = Sections["OrderDetailSection"]["Model"] as JObject;
                            if (Model != null)
                            {
                                // With UpdateOnlyStatus the loaded package number stays as it is.
                                if (!UpdateOnlyStatus)
                                {
                                    Model["PackageNumber"] = PackageNumber;
                                }

                                if (StatusInt > 0)
                                {
                                    Model["StatusId"] = Status;
                                    Model["StatusCode"] = StatusCode;
                                    Model["StatusName"] = StatusName;
                                    Model["CanEdit"] = CanEdit;

                                    // u objednávek, které měly netisknutá oznámení standardně, nedocházelo k automatickému nastavování Vyřízených položek.
                                    if (Model.ContainsKey("BasketItems"))
                                    {
                                        // Tohle je normalní řazení prvků
                                        if (Model["BasketItems"] is JArray BasketItemsArray)
                                        {
                                            // Items and their Children entries get the same item
                                            // status. Only entries that already carry a StatusId
                                            // are changed.
                                            foreach (JObject itItem in BasketItemsArray)
                                            {
                                                if (itItem != null && itItem.ContainsKey("StatusId"))
                                                {
                                                    itItem["StatusId"] = OrderItemsStatus;
                                                    itItem["StatusCode"] = StatusCode;
                                                    itItem["StatusName"] = StatusName;
                                                }

                                                // U balíčků musím upravit ještě child položky.
                                                if (itItem.ContainsKey("Children"))
                                                {
                                                    if (itItem["Children"] is JArray ItemsChildren)
                                                    { // Tohle je normalní řazení prvků
                                                        foreach (JObject itSubItem in ItemsChildren)
                                                        {
                                                            if (itSubItem != null && itSubItem.ContainsKey("StatusId"))
                                                            {
                                                                itSubItem["StatusId"] = OrderItemsStatus;
                                                                itSubItem["StatusCode"] = StatusCode;
                                                                itSubItem["StatusName"] = StatusName;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The SendEmail action is always sent. ActionSendMail only decides
                                // its DoIt flag, so false sends the action with DoIt false.
                                JObject tmp = new JObject(new JProperty("DoIt", ActionSendMail), new JProperty("Code", "SendEmail"), new JProperty("Disabled", false), new JProperty("AllEnabledOrderStatuses", null));
                                // Result takes the shape {OrderDetailSection: {Model, Actions:
                                // [action]}}, which is what gets posted back.
                                Result.Add("OrderDetailSection", new JObject { { "Model", Model }, { "Actions", new JArray { tmp } } });
                            }
                        }
                    }
                }
                // ==========================================================
                if (Result.Count == 0)
                {
                    // Reached when the reply lacks Sections.OrderDetailSection.Model as an object,
                    // so nothing is posted.
                    ret = "Detail objednávky z Fastcentriku nemá očekávaný tvar (chybí Model), data se nezapsala.";
                }
                else
                {
                    if (!string.IsNullOrEmpty(OrderId))
                    {
                        (string PostContent, bool NotLogged) = await this.MakePostRequestJson("/api/order/" + OrderId + "?sections=FlagsBaseSection%601,OrderDetailSection", Result);
                        // A non-empty reply that looks like JSON counts as success and leaves ret
                        // empty. HTML or text replies become the message, and an empty reply gets
                        // a generic one. A 401 comes back as empty content with NotLogged true, so
                        // it is reported as not confirmed, without a login retry.
                        if (string.IsNullOrEmpty(PostContent) || (!(PostContent.StartsWith("{") && PostContent.EndsWith("}")) && !(PostContent.StartsWith("[") && PostContent.EndsWith("]"))))
                        {
                            if (!string.IsNullOrEmpty(PostContent))
                            {
                                ret = PostContent;
                            }
                            else
                            {
                                ret = "Fastcentrik nepotvrdil uložení dat.";
                            }
                        }
                    }
                }
            }
            else
            {
                // The load error is passed through Functions.TruncateString with 300 before it is
                // appended.
                ret = "Nepodařilo se načíst detail objednávky z Fastcentriku, data se nezapsala." + (!string.IsNullOrEmpty(Err) ? " " + Functions.TruncateString(Err, 300) : "");
            }

            return ret;
        }

        /// <summary>
        /// Returns the order's internal Id, or an empty Id with an error text. Unlike the other
        /// request paths, a 401 here leads to one login followed by a single repeat of the search.
        /// If the reply has items but none matches, both Id and error come back empty.
        /// </summary>
        public async Task<(string ID, string Error)> FindOrderId(string OrderNumber)
        {
            string err = "";
            string ret = "";

            if (!string.IsNullOrEmpty(OrderNumber))
            {
                // Trimming matters twice: once for the filter value and once for the exact
                // comparison against each result's OrderNumber.
                OrderNumber = OrderNumber.Trim();

                // Načtení ID objednávky z OrderNumber
                string content = @"
                    {
                        from: 1,
                        to: 20,
                        sortBy: 'DateOrder',
                        desc: true,
                        fulltext: '',
                        conditions: [
                            [
                                {
                                    type: 'date',
                                    From: null,
                                    To: null,
                                    Condition: '',
                                    $type: 'Gaia.Admin.WebApi.Contracts.DateIntervalFilterCondition, Gaia.Admin.WebApi',
                                    Operator: 'after',
                                    from: '2018-06-02T22:00:00.000Z'
                                }
                            ],
                            [
                                {
                                    type: 'ordernumber',
                                    From: null,
                                    To: null,
                                    Condition: '',
                                    $type: 'Gaia.Admin.WebApi.Contracts.LikeFilterCondition, Gaia.Admin.WebApi',
                                    Operator: 'is',
                                    from: '2018-06-02T22:00:00.000Z',
                                    Value: '" + OrderNumber + @"'
                                }
                            ]
                        ],
                        categories: []
                    }";

                // JObject.Parse accepts the relaxed syntax above, with unquoted property names and
                // single-quoted strings. The order number is inserted before parsing, so it
                // becomes part of the JSON text.
                JObject data = JObject.Parse(content);
                (string postContent, bool NotLogged) = await this.MakePostRequestJson("/api/orderlist/list", data);
                string resultContent = postContent;
                // After a successful login the same data is posted again. A second 401 gives empty
                // content, which the checks below report as the error.
                if (NotLogged)
                {
                    if (await LoginInFCAsync())
                    {
                        (postContent, _) = await this.MakePostRequestJson("/api/orderlist/list", data);
                        resultContent = postContent;
                    }
                    else
                    {
                        throw new Exception("Nepodařilo se přihlásit do Fastcentriku.");
                    }
                }

                if (!string.IsNullOrEmpty(resultContent))
                {
                    if ((resultContent.StartsWith("{") && resultContent.EndsWith("}")) || (resultContent.StartsWith("[") && resultContent.EndsWith("]")))
                    {
                        try
                        {
                            JToken token = JToken.Parse(resultContent);
                            if (token != null && token["items"] != null)
                            {
                                JArray TokenItems = token["items"] as JArray;
                                if (TokenItems != null)
                                {
                                    // Results are filtered again on this side: an item's
                                    // OrderNumber must equal the trimmed input, ignoring case, and
                                    // the first such item with a non-empty Id wins.
                                    foreach (JObject itItem in TokenItems)
                                    {
                                        if (itItem != null && itItem["Id"] != null && itItem["OrderNumber"] != null)
                                        {
                                            string Token = (string)itItem["Id"];
                                            string TokenOrderNumber = (string)itItem["OrderNumber"];
                                            if (!string.IsNullOrEmpty(TokenOrderNumber) && TokenOrderNumber.Equals(OrderNumber, StringComparison.OrdinalIgnoreCase))
                                            {
                                                if (!string.IsNullOrEmpty(Token))
                                                {
                                                    ret = Token;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A reply without an items array is returned whole as the
                                    // error text.
                                    err = resultContent;
                                }
                            }
                            else
                            {
                                err = resultContent;
                            }
                        }
                        catch (Exception exp)
                        {
                            err = exp.Message + " (" + resultContent + ")";
                        }
                    }
                    else
                    {
                        err = resultContent;
                    }
                }
                else
                {
                    err = resultContent;
                }
            }

            return (ret, err);
        }

        // ***********************************************

        private async Task<string> MakeGetRequest(string inputRequest)
        {
            // Requires the client from SetFCParams. Any status other than 200 throws an exception
            // built by Functions.CreateException from the status description, error message and
            // code, so callers never get a 401 as a return value.
            RestRequest request = new RestRequest(inputRequest, Method.Get);
            request.AddHeader("Accept-Encoding", "gzip, deflate");
            request.AddHeader("Accept-Charset", "utf-8");
            request.AddHeader("Accept", "*/*");
            request.AddHeader("Cache-Control", "no-cache");
            request.AddHeader("Connection", "keep-alive");

            RestResponse response = await _FastCentrikRestClient.ExecuteAsync(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response.Content;
            }
            else
            {
                throw Functions.CreateException(response.StatusDescription + "; " + response.ErrorMessage, response.StatusCode.ToString());
            }
        }

        /// <summary>
        /// A 200 returns the body with NotLogged false, and a 401 returns ("", true) so FindOrderId
        /// can log in and retry. Every other status throws.
        /// </summary>
        private async Task<(string Content, bool NotLogged)> MakePostRequestJson(string inputRequest, JObject data)
        {
            RestRequest request = new RestRequest(inputRequest, Method.Post);

            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Accept-Encoding", "gzip, deflate");
            request.AddHeader("Accept-Charset", "utf-8");

            if (data != null)
            {
                // The object is serialized here and added as a JSON string body, so RestSharp
                // sends that text without serializing it again.
                request.RequestFormat = DataFormat.None;
                request.AddBody(JsonConvert.SerializeObject(data), "application/json");
            }

            RestResponse response = await _FastCentrikRestClient.ExecuteAsync(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return (response.Content, false);
            }
            else
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return ("", true);
                }
                else
                {
                    throw Functions.CreateException("Chyba při komunikaci s Fastcentrikem: " + response.StatusDescription, response.StatusCode.ToString());

                }
            }
        }

        /// <summary>
        /// For a POST, RestSharp puts parameters added with AddParameter into the URL-encoded body.
        /// The method argument allows another verb, but the login call here uses the default POST.
        /// Any status other than 200 throws.
        /// </summary>
        private async Task<string> MakePostRequest(string inputRequest, Dictionary<string, string> PostData, Method method = Method.Post)
        {
            // Bylo potřeba změnit metodu na POST.
            RestRequest request = new RestRequest(inputRequest, method);

            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddHeader("Accept-Encoding", "gzip, deflate");
            request.AddHeader("Accept-Charset", "utf-8");
            request.AddHeader("Accept", "*/*");
            request.AddHeader("Cache-Control", "no-cache");
            request.AddHeader("Connection", "keep-alive");

            if (PostData != null && PostData.Count() > 0)
            {
                foreach (KeyValuePair<string, string> it in PostData)
                {
                    // Each dictionary entry becomes one form field, so a null value such as an
                    // unset User or Pass is sent as it is.
                    request.AddParameter(it.Key, it.Value);
                }
            }

            RestResponse response = await _FastCentrikRestClient.ExecuteAsync(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response.Content;
            }
            else
            {
                throw Functions.CreateException("Chyba při komunikaci s Fastcentrikem: " + response.StatusDescription, response.StatusCode.ToString());
            }
        }

        /// <summary>
        /// Returns an empty string when the order was found and saved. Exceptions from lookup,
        /// login or save are caught and returned as a message, so callers only need to check the
        /// string.
        /// </summary>
        public async Task<string> WritePackageDataToFastcentrikAsync(string NumberOrder, string PackagesNumbers, string Status, bool UpdateOnlystatus, bool ActionSendMail)
        {
            string retError = "";

            if (!string.IsNullOrEmpty(NumberOrder))
            {
                try
                {
                    (string Id, string ErrFind) = await FindOrderId(NumberOrder);
                    if (!string.IsNullOrEmpty(Id))
                    {
                        retError = await SavePackageNumberAsync(Id, PackagesNumbers, Status, UpdateOnlystatus, ActionSendMail);
                    }
                    else
                    {
                        // With an empty ErrFind, the search replied but no item matched the number
                        // exactly.
                        retError = "Nepodařilo se získat ID objednávky z čísla objednávky " + NumberOrder + ". Možná objednávka " + NumberOrder + " ve Fastcentriku neexistuje.";
                        if (!string.IsNullOrEmpty(ErrFind))
                        {
                            retError += " Chyba: " + ErrFind;
                        }
                    }
                }
                catch (Exception e)
                {
                    retError = "Chyba při komunikaci s Fastcentrikem: " + e.Message;
                }
            }
            else
            {
                retError = "Nelze zapsat data do Fastcentriku, protože číslo objednávky z Fastcentriku je prázdné.";
            }
            return retError;
        }

    }
}
