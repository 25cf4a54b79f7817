/*
 * Holds connection settings for a remote order API and one shared RestSharp client, fetches orders
 * from that API and turns them into an XML response pack. SetRetailysParams has to run before any
 * request, because it is the only place that creates the client and gives it a base address.
 * DisposeRetailysRestClient clears the client so that the next SetRetailysParams call builds a new
 * one. GetDataByFilter collects order JSON into one array, either one document number at a time or
 * page by page by status, company and date range. It then hands that array to ConvertJsonToXDoc,
 * which builds one lst:order per order and calls ConvertRetailysAddress for each delivery and
 * billing address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using RestSharp;

namespace TalneZo
{
    public partial class Retailys
    {
        /// <summary>
        /// Key of the order id and item id in the JSON. GetDataByFilter also passes it to
        /// MakeGetRequest as the parameter name when it fetches one document.
        /// </summary>
        public const string ID_NAME = "id";
        /// <summary>
        /// Null until SetRetailysParams runs with a non-empty server, and null again after
        /// DisposeRetailysRestClient.
        /// </summary>
        private RestSharp.RestClient _RetailysRestClient = null;

        public string Server { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public string CompanyIc { get; set; }
        public string CompanyId { get; set; }
        public string CompanyYear { get; set; }
        public string FilterName { get; set; }
        public string Token { get; set; }
        public Dictionary<string, string> RetailysStatusesDict { get; set; }
        public Dictionary<string, string> RetailysCompaniesDict { get; set; }
        public string DefaultStatusInFilter { get; set; }
        public string StatusForOrder { get; set; }
        public string StatusForOrderAfterDelivery { get; set; }
        public string DatesInterval { get; set; }

        public Retailys()
        {
            // Has no trailing slash, but no client is ever built from this default, because
            // SetRetailysParams overwrites Server before it creates one.
            Server = "https://api.retailys.com/v1";
            RetailysStatusesDict = new Dictionary<string, string>();
            RetailysCompaniesDict = new Dictionary<string, string>();
            DatesInterval = "0";
        }
        /// <summary>
        /// Stores connection settings. With save set, a missing server or token throws
        /// before anything is stored. The server address always ends with "/" so relative request
        /// paths append to it rather than replacing its last segment.
        /// </summary>
        public void SetRetailysParams(string Server, string User, string Pass, string Token, string Filter, bool save = false)
        {
            // Only a save checks the values. Without it, empty values are stored as they are, and
            // an empty server means no client gets created.
            if (save)
            {
                if (string.IsNullOrEmpty(Server)) 
                {
                    throw new Exception("Není zadána adresa Retailys API serveru.");
                }
                else if (string.IsNullOrEmpty(Token))
                {
                    throw new Exception("Není zadán autentifikační token do API.");
                }
            }
            this.Server = Server;
            this.User = User;
            this.Pass = Pass;
            this.Token = Token;
            this.FilterName = Filter;
            // Every call resets this to the same fixed value, whatever arguments are passed.
            CompanyYear = "retailys_2019";
            if (!string.IsNullOrEmpty(this.Server) && !this.Server.EndsWith("/")) 
            {
                this.Server += "/";
            }

            // The client is built only once. A later call that changes Server updates the property
            // but leaves the client's base address as it was, unless DisposeRetailysRestClient
            // runs first.
            if (_RetailysRestClient == null && !string.IsNullOrEmpty(this.Server))
            {
                RestSharp.RestClientOptions options = new RestSharp.RestClientOptions(this.Server)
                {
                    Timeout = TimeSpan.FromMilliseconds(3000 * 600), // 30 minut timeout budem zatím nastavovat
                };
                _RetailysRestClient = new RestSharp.RestClient(options);

                // These headers go with every request made through this client.
                _RetailysRestClient
                    .AddDefaultHeader("Accept", "application/json")
                    .AddDefaultHeader("Accept-Encoding", "gzip, deflate")
                    .AddDefaultHeader("Accept-Charset", "utf-8");
            }

        }
        public void DisposeRetailysRestClient()
        {
            if (_RetailysRestClient != null)
            {
                _RetailysRestClient.Dispose();
                // Setting the field back to null is what lets the next SetRetailysParams create a
                // new client.
                _RetailysRestClient = null;
            }
        }
        /// <summary>
        /// Only the listed strings are blanked. CompanyId, CompanyYear, the dictionaries and any
        /// existing client stay as they were.
        /// </summary>
        public void ClearParams()
        {
            this.Server = 
            this.User =
            this.Pass =
            this.CompanyIc =
            this.Token =
            this.FilterName = "";
        }

        public void SetRetailysIc(string Ic, bool save = false)
        {
            // As in SetRetailysParams, an empty value is rejected only when save is set.
            if (save && string.IsNullOrEmpty(Ic))
            {
                throw new Exception("Není zadáno IČ firmy.");
            }
            CompanyIc = Ic;
        }
        public void SetRetailysId(string Id)
        {
            CompanyId = Id;
        }
        public string GetRetailysServer()
        {
            return Server;
        }
        public string GetRetailysUser()
        {
            return User;
        }
        public string GetRetailysPass()
        {
            return Pass;
        }
        public string GetRetailysIc()
        {
            return CompanyIc;
        }
        public string GetRetailysId()
        {
            return CompanyId;
        }
        public string GetRetailysToken()
        {
            return Token;
        }
        /// <summary>
        /// Fetches orders and returns them converted by ConvertJsonToXDoc. A document number takes
        /// priority over ListOfDoklady. A non-empty list causes one request per number. With no
        /// list and an empty FilterName, it pages through a query by status, company and dates.
        /// With FilterName set and no list, nothing is fetched and the result is the error pack.
        /// </summary>
        public async Task<XDocument> GetDataByFilter(string FilterName, string StatusId, string CompanyId, DateTime DateFrom,
            DateTime DateTo, Db.DbType dbType, string RetailysDokladNumber, List<string> ListOfDoklady = null)
        {
            JArray OrdersArray = new JArray();
            if (!string.IsNullOrEmpty(RetailysDokladNumber))
            {
                // A number that is only whitespace trims to empty, so it falls through to the list
                // or filter paths below.
                RetailysDokladNumber = RetailysDokladNumber.Trim();
            }
            string request = "";
            // The request path is only chosen for Orders; for any other dbType it stays empty.
            if (dbType == Db.DbType.Orders)
            {
                if (!string.IsNullOrEmpty(RetailysDokladNumber))    // načte se konkrétní objednávka s daným dokladovým číslem
                {
                    request = ORDER_REQUEST;
                    // Replaces any list the caller passed, so only this one number is fetched.
                    ListOfDoklady = new List<string>() { RetailysDokladNumber };
                }
                else
                {
                    if (ListOfDoklady != null && ListOfDoklady.Count() > 0)   // u objednávek neumíme filtrovat pomocí parametrů, tj. získáme ListOfDoklady
                    {
                        request = ORDER_REQUEST;
                    }
                    else
                    {
                        request = ORDERS_REQUEST;
                    }
                }
            }
            JObject responseData = null;
            // This path runs for any dbType whenever the list is non-empty. For a type other than
            // Orders the request path is empty, and ConvertJsonToXDoc then returns the error pack.
            if (ListOfDoklady != null && ListOfDoklady.Count() > 0)
            {
                // zajímají nás objednávky se zadanými doklady
                foreach (string DokladNumber in ListOfDoklady)
                {
                    // Empty entries in the list are skipped without making a request.
                    if (!string.IsNullOrEmpty(DokladNumber))
                    {
                        // The reset matters: after a swallowed not-found error, the previous
                        // number's response would otherwise be added a second time.
                        responseData = null;
                        try
                        {
                            (responseData, _) = await MakeGetRequest(request, ID_NAME, DokladNumber, null, true);
                        }
                        catch (Exception ex)
                        {
                            string errorCode = Functions.GetExceptionCode(ex);
                            // A not-found code is swallowed, so that number just adds nothing. Any
                            // other error, or one without a code, is rethrown with its message and
                            // code and ends the whole fetch.
                            if (string.IsNullOrEmpty(errorCode) || !(errorCode.Equals(NOT_FOUND, StringComparison.OrdinalIgnoreCase)))
                            {
                                throw Functions.CreateException(ex.Message, errorCode);
                            }
                        }
                        // Only a non-null response that ErrorInRetailysResponse reports no error
                        // for is kept.
                        if (string.IsNullOrEmpty(ErrorInRetailysResponse(responseData)) && responseData != null)
                        {
                            // A response either wraps its orders in an "orders" array, whose
                            // elements are appended to OrdersArray by Merge, or is a single order
                            // object that is added whole.
                            if (responseData["orders"] is JArray jArr)
                            {
                                if (jArr != null)
                                {
                                    OrdersArray.Merge(jArr);
                                }
                            }
                            else if (responseData != null)
                            {
                                OrdersArray.Add(responseData);
                            }
                        }
                    }
                }
            }
            else if (string.IsNullOrEmpty(FilterName))    // nemáme nastavený filtr
            {
                // Starting at page 0 with one total page makes sure at least one request is sent.
                // Each response then sets TotalPages. If it reports 3, pages 1, 2 and 3 are
                // fetched; if it reports 0, the loop stops after page 1.
                int Page = 0;
                int TotalPages = 1;

                // Widens the range to whole days, from 00:00:00 on the first day to 23:59:59 on
                // the last. The zzz format then adds the local time zone offset.
                DateFrom = new DateTime(DateFrom.Year, DateFrom.Month, DateFrom.Day, 0, 0, 0);
                DateTo = new DateTime(DateTo.Year, DateTo.Month, DateTo.Day, 23, 59, 59);

                Dictionary<string, string> ParamsDict = new Dictionary<string, string>()
                {
                    { "status_id", StatusId },
                    { "company_id", CompanyId },
                    { "from", DateFrom.ToString("yyyy-MM-ddTHH:mm:sszzz") },
                    { "to", DateTo.ToString("yyyy-MM-ddTHH:mm:sszzz") },
                };

                try
                {
                    while (Page < TotalPages)
                    {
                        Page += 1;
                        // The indexer overwrites the page value on each pass, whereas Add would
                        // throw on the second page because the key already exists.
                        ParamsDict["page"] = Page.ToString();
                        (responseData, TotalPages) = await MakeGetRequest(request, "", "", ParamsDict, true);
                        if (responseData != null)
                        {
                            if (responseData["orders"] is JArray jArr)
                            {
                                if (jArr != null)
                                {
                                    OrdersArray.Merge(jArr);
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // The try block wraps the whole loop, so a not-found error on a later page
                    // stops the paging but keeps the orders merged from earlier pages.
                    string errorCode = Functions.GetExceptionCode(ex);
                    if (string.IsNullOrEmpty(errorCode) || !(errorCode.Equals(NOT_FOUND, StringComparison.OrdinalIgnoreCase)))
                    {
                        throw Functions.CreateException(ex.Message, errorCode);
                    }
                }
            }
            // Conversion runs even when nothing was collected, and an empty array becomes the
            // error pack.
            return ConvertJsonToXDoc(OrdersArray, dbType);
        }

        /// <summary>
        /// Turns the Retailys orders into a responsePack of lst:order elements. Only orders are
        /// converted; for another dbType, or with no orders, the pack is marked as an error.
        /// </summary>
        public XDocument ConvertJsonToXDoc(JArray Orders, Db.DbType dbType)
        {
            XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            XNamespace typ = "http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace rsp = "http://www.stormware.cz/schema/version_2/response.xsd";
            XNamespace dat = "http://www.stormware.cz/schema/version_2/data.xsd";
            XNamespace lst = "http://www.stormware.cz/schema/version_2/list.xsd";
            XNamespace ord = "http://www.stormware.cz/schema/version_2/order.xsd";
            // The prefixes are declared on the root so that every child element written in these
            // namespaces is serialized with its prefix.
            XElement responsePack = new XElement(dat + "responsePack", new XAttribute(XNamespace.Xmlns + "rsp", rsp), new XAttribute(XNamespace.Xmlns + "lst", lst), new XAttribute(XNamespace.Xmlns + "ord", ord), new XAttribute(XNamespace.Xmlns + "typ", typ));

            if (dbType != Db.DbType.Orders || Orders == null || Orders.Count() == 0)
            {
                responsePack.Add(new XAttribute("state", "error"));
                responsePack.Add(new XAttribute("note", "Retailys nevrátil žádná data pro zadaný filtr. Zkuste změnit kritéria filtru."));
                xDoc.Add(responsePack);
                return xDoc;
            }

            responsePack.Add(new XAttribute("state", "ok"));
            responsePack.Add(new XAttribute("note", ""));

            // OfType skips any array entry that is not a JSON object.
            foreach (JObject o in Orders.OfType<JObject>())
            {
                string Currency = (string)o["currency"] ?? "";
                // An order counts as foreign only when its currency is non-empty and differs,
                // ignoring case, from the default currency in the settings. An order with no
                // currency is treated as home currency.
                bool ForeignCurrency = !string.IsNullOrEmpty(Currency) && !Currency.Equals(Program.frm1.SetObj.OtherSettings.DefaultCurrency, StringComparison.InvariantCultureIgnoreCase);

                XElement order = new XElement(lst + "order");
                XElement header = new XElement(ord + "orderHeader");
                string Id = (string)o[ID_NAME];
                string Number = (string)o["number"];
                // The order number falls back to the id, and the variable symbol below falls back
                // to this number in turn.
                if (string.IsNullOrEmpty(Number)) Number = Id;

                // id je cislo objednavky v Retailysu, podle nej se pak zapisuje sledovani zpet
                header.Add(new XElement(ord + "id", Id));
                header.Add(new XElement(ord + "number", new XElement(typ + "numberRequested", Number)));
                header.Add(new XElement(ord + "numberOrder", Number));
                header.Add(new XElement(ord + "symVar", string.IsNullOrEmpty((string)o["variable_symbol"]) ? Number : (string)o["variable_symbol"]));
                // The date element is written only when "created" parses with the current culture;
                // otherwise it is left out.
                if (DateTime.TryParse((string)o["created"], out DateTime Created))
                {
                    header.Add(new XElement(ord + "date", Created.ToString("yyyy-MM-dd")));
                }
                header.Add(new XElement(ord + "text", (string)o["name"]));
                header.Add(new XElement(ord + "note", (string)o["note"]));

                XElement partnerIdentity = new XElement(ord + "partnerIdentity");
                // The delivery address becomes shipToAddress and the billing address becomes
                // address. A missing one is left out, but partnerIdentity is added even when both
                // are missing.
                if (o["delivery_address"] is JObject del)
                {
                    partnerIdentity.Add(ConvertRetailysAddress(del, typ + "shipToAddress", typ, o));
                }
                if (o["billing_address"] is JObject bil)
                {
                    partnerIdentity.Add(ConvertRetailysAddress(bil, typ + "address", typ, o));
                }
                header.Add(partnerIdentity);

                // Payment can be an object with a name or a plain string. The element is written
                // only when the converted name is non-empty.
                string Payment = ConvertPaymentNameFromRetailys(o["payment"] is JObject pay ? (string)pay["name"] : (string)o["payment"]);
                if (!string.IsNullOrEmpty(Payment))
                {
                    header.Add(new XElement(ord + "paymentType", new XElement(typ + "paymentType", Payment)));
                }

                if (o["shipping"] is JObject ship)
                {
                    // The carrier ids come from the converted shipping name. id_retailys is added
                    // only when shipper_id is present.
                    XElement carrier = new XElement(ord + "carrier", new XElement(typ + "ids", ConvertShippingNameFromRetailys((string)ship["name"])));
                    if (ship["shipper_id"] != null)
                    {
                        carrier.Add(new XElement(typ + "id_retailys", (string)ship["shipper_id"]));
                    }
                    header.Add(carrier);
                }

                // Sum of quantity times unit price over all items. It becomes the total when
                // total_price is missing or cannot be parsed.
                float ItemsPrice = 0;
                if (o["items"] is JArray items)
                {
                    XElement detail = new XElement(ord + "orderDetail");
                    foreach (JObject item in items.OfType<JObject>())
                    {
                        XElement orderItem = new XElement(ord + "orderItem");
                        string ItemName = (string)item["name"] ?? "";
                        orderItem.Add(new XElement(ord + "text", ItemName));
                        if (item["code"] != null) orderItem.Add(new XElement(ord + "code", (string)item["code"]));
                        if (item[ID_NAME] != null) orderItem.Add(new XElement(ord + "id", (string)item[ID_NAME]));
                        // A missing quantity defaults to "1". The text is written exactly as
                        // received, before it is parsed.
                        string QuantityStr = (string)item["quantity"] ?? "1";
                        orderItem.Add(new XElement(ord + "quantity", QuantityStr));
                        // Parsing uses the invariant culture, so "2.5" is read with a dot. A
                        // failed parse gives 0, which means that item adds nothing to ItemsPrice.
                        // For example, quantity "2" at price "149.90" adds 299.8.
                        float.TryParse(QuantityStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float Quantity);
                        float.TryParse((string)item["price"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float UnitPrice);
                        ItemsPrice += Quantity * UnitPrice;

                        XElement stockItem = new XElement(typ + "stockItem");
                        string ProductId = (string)item["product_id"];
                        if (!string.IsNullOrEmpty(ProductId))
                        {
                            // A numeric product_id is written back through int parsing, so "007"
                            // becomes "7". Any other value is turned into a number by
                            // GenerateIntFromString. With no product_id the item name is used
                            // instead, and with neither the stockItem gets no id.
                            stockItem.Add(new XElement(typ + "id", int.TryParse(ProductId, out int pid) ? pid.ToString() : Functions.GenerateIntFromString(ProductId).ToString()));
                        }
                        else if (!string.IsNullOrEmpty(ItemName))
                        {
                            stockItem.Add(new XElement(typ + "id", Functions.GenerateIntFromString(ItemName).ToString()));
                        }
                        if (item["ean"] != null) stockItem.Add(new XElement(typ + "EAN", (string)item["ean"]));
                        if (item["weight"] != null) stockItem.Add(new XElement(typ + "fb_hmotMj", (string)item["weight"]));
                        orderItem.Add(new XElement(ord + "stockItem", stockItem));
                        detail.Add(orderItem);
                    }
                    order.Add(detail);
                }

                string TotalStr = (string)o["total_price"];
                // Example: with no total_price and items 2 × 100 and 1 × 50.5, Total becomes
                // 250.5.
                if (!float.TryParse(TotalStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float Total))
                {
                    Total = ItemsPrice;
                }
                // Liquidation is added only when the converted payment name is exactly "delivery".
                // The amount goes into amountForeign or amountHome depending on the currency check
                // above.
                if (Payment == "delivery")
                {
                    header.Add(new XElement(ord + "liquidation", new XElement(typ + (ForeignCurrency ? "amountForeign" : "amountHome"), Functions.ConvertFloatToString(Total, 2))));
                }

                XElement summary = new XElement(ord + "orderSummary");
                // A foreign order carries only its currency and priceSum. A home order sets the
                // three other sums and the rounding to 0 and puts the whole total in priceNone,
                // rounded to two places.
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

                // Children are written in the order they are appended: orderDetail first when
                // there are items, then orderHeader, then orderSummary.
                order.Add(header);
                order.Add(summary);
                responsePack.Add(order);
            }
            xDoc.Add(responsePack);
            return xDoc;
        }

        /// <summary>
        /// Builds one address element. The name is always written, as an empty element if it is
        /// missing. The other fields are written only when their key exists, and the country goes
        /// through ConvertCountryCodeFromRetailys.
        /// </summary>
        private static XElement ConvertRetailysAddress(JObject adr, XName name, XNamespace typ, JObject order)
        {
            XElement x = new XElement(name);
            x.Add(new XElement(typ + "name", (string)adr["name"]));
            if (adr["company"] != null) x.Add(new XElement(typ + "company", (string)adr["company"]));
            if (adr["street"] != null) x.Add(new XElement(typ + "street", (string)adr["street"]));
            if (adr["city"] != null) x.Add(new XElement(typ + "city", (string)adr["city"]));
            if (adr["zip"] != null) x.Add(new XElement(typ + "zip", (string)adr["zip"]));
            if (adr["country"] != null) x.Add(new XElement(typ + "country", new XElement(typ + "ids", ConvertCountryCodeFromRetailys((string)adr["country"]))));
            // Phone and email fall back to the order-level values only when the address value is
            // null. An empty string does not fall back, and below it is simply not written.
            string Phone = (string)adr["phone"] ?? (string)order["phone"];
            string Email = (string)adr["email"] ?? (string)order["email"];
            if (!string.IsNullOrEmpty(Phone)) x.Add(new XElement(typ + "phone", Phone));
            if (!string.IsNullOrEmpty(Email)) x.Add(new XElement(typ + "email", Email));
            return x;
        }
    }
}
