/*
 * Wraps the Retailys REST API in a partial class that shares one RestSharp client
 * (_RetailysRestClient) and sends the Token value in a "token" header on every call. Public
 * methods build a path from the static route strings, then call MakeGetRequest to read or
 * MakeSaveRequest to write. Both helpers throw exceptions from Functions.CreateException carrying
 * a Czech message and the HTTP status text, and they format error bodies through
 * ErrorInRetailysResponse. The order-state and tracking methods catch these and return an error
 * string, which is empty on success, while the list readers rethrow. Static helpers at the end map
 * Retailys country, shipping and payment strings to local values.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Kiota.Abstractions.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace TalneZo
{
    public partial class Retailys
    {
        // testovací server
        public static bool TestServer = false;

        // ve vyhledávání zadáváme id, shipper_id nebo tracking_number, když je záznam nenalezen, tak acces VRÁTÍ objekt {"message": "NotFound!"}
        public static string NOT_FOUND = "NotFound";

        // operace se stavem objednávky
        public static string ORDERS_REQUEST = "/System/Orders";
        /// <summary>
        /// The "{id}" placeholder is filled by RestSharp's AddUrlSegment using ID_NAME, so it
        /// resolves only when ID_NAME names that placeholder.
        /// </summary>
        public static string ORDER_REQUEST = ORDERS_REQUEST + "/{id}";
        /// <summary>
        /// These suffixes are appended to ORDER_REQUEST, for example "/System/Orders/{id}/sent".
        /// </summary>
        public static string DELIVERED_ORDER_REQUEST = "/delivered";
        public static string SENT_ORDER_REQUEST = "/sent";
        public static string TRACKING_ORDER_REQUEST = "/tracking";

        public static string COMPANIES_REQUEST = "/System/Companies";
        /// <summary>
        /// Resolves to "/System/Orders/Statuses".
        /// </summary>
        public static string STATUSES_REQUEST = ORDERS_REQUEST + "/Statuses";

        /// <summary>
        /// Each key is a day count as text ("0" means today only, "1" means yesterday and today)
        /// and each value is its Czech label.
        /// </summary>
        public static Dictionary<string, string> RetailysDatesIntervalDict = new Dictionary<string, string>()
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
        /// Returns "" unless data is a JObject with a "message" field. For example,
        /// {"message":"NotFound!","detail":"x"} gives "Chyba: NotFound!", a newline, then "Detail:
        /// x". Arrays and plain values also give "".
        /// </summary>
        public string ErrorInRetailysResponse(JToken data)
        {
            if (data != null)
            {
                JObject o = data as JObject;
                if (o != null)
                {
                    if (o["message"] != null)
                    {
                        string message = "Chyba: " + o["message"];
                        if (o["detail"] != null)
                            message += Environment.NewLine + "Detail: " + o["detail"];
                        return message;
                    }
                }
            }
            return "";
        }



        /// <summary>
        /// Returns "" on success and also when nothing is sent: null or empty numbers, numbers that
        /// are only whitespace, or delete set to true. delete never issues a request here.
        /// </summary>
        public async Task<string> WriteTrackingNumberToRetailys(string PackagesNumbers, int RetailysItemId, int RetailysShipperId, bool delete)
        {
            string err = "";
            if (!String.IsNullOrEmpty(PackagesNumbers))
            {
                if (!String.IsNullOrEmpty(PackagesNumbers))
                    PackagesNumbers = PackagesNumbers.Trim();

                // Trimming happens first, so a value like "  " becomes empty and no request is
                // made.
                if ((!String.IsNullOrEmpty(PackagesNumbers)) && (!delete))
                {
                    Dictionary<string, object> orderParams = new Dictionary<string, object>()
                    {
                       { "shipper_id", RetailysShipperId },
                       { "tracking_number", PackagesNumbers }
                    };
                    try
                    {
                        // POSTs the JSON body {"shipper_id":…, "tracking_number":…} to
                        // /System/Orders/{RetailysItemId}/tracking. The returned string is
                        // ignored; only an exception counts as failure.
                        string s = await MakeSaveRequest(ORDER_REQUEST + TRACKING_ORDER_REQUEST, RetailysItemId, orderParams, Method.Post);
                    }
                    catch (Exception ex)
                    {
                        // The message keeps a trailing ", " after the order number is prefixed
                        // below.
                        err = ex.Message + ", ";
                    }
                }

                if (!String.IsNullOrEmpty(err))
                    err = "Nepodařilo se uložit číslo zásilky k objednávce " + RetailysItemId.ToString() + ". " + err;
            }

            return err;
        }


        /// <summary>
        /// PATCH with no body, because null data makes MakeSaveRequest skip AddBody. An id of 0
        /// leaves "{id}" unfilled in the path.
        /// </summary>
        public async Task<string> SetOrderAsDelivered(int RetailysItemId)
        {
            string err = "";
            try
            {
                string s = await MakeSaveRequest(ORDER_REQUEST + DELIVERED_ORDER_REQUEST, RetailysItemId, null, Method.Patch);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }

            if (!String.IsNullOrEmpty(err))
                err = "Nepodařilo se nastavit stav objednávky " + RetailysItemId.ToString() + " na 'Doručeno'. " + err;

            return err;
        }

        /// <summary>
        /// Same flow as SetOrderAsDelivered, but against the "/sent" route, with the 'Odesláno'
        /// wording on failure.
        /// </summary>
        public async Task<string> SetOrderAsSent(int RetailysItemId)
        {
            string err = "";
            try
            {
                string s = await MakeSaveRequest(ORDER_REQUEST + SENT_ORDER_REQUEST, RetailysItemId, null, Method.Patch);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }

            if (!String.IsNullOrEmpty(err))
                err = "Nepodařilo se nastavit stav objednávky " + RetailysItemId.ToString() + " na 'Odesláno'. " + err;

            return err;
        }

        /// <summary>
        /// Sends company_nr=IC as a query filter, then keeps only companies whose company_nr equals
        /// IC, ignoring case. An empty IC is dropped by MakeGetRequest, so the unfiltered first
        /// page comes back and only entries with an empty company_nr pass. A null IC matches
        /// nothing.
        /// </summary>
        public async Task<Dictionary<string, string>> GetListOfCompanies(string IC)
        {
            Dictionary<string, string> ListOfCompanies = new Dictionary<string, string>();
            try
            {
                Dictionary<string, string> dict = new Dictionary<string, string>()
                 {
                   { "company_nr", IC },
                 };
                (JObject data, int PagesCnt) = await MakeGetRequest(COMPANIES_REQUEST, "", "", dict, false);

                if (data != null)
                {
                    JArray companies = data["companies"] as JArray;
                    if ((companies != null) && (companies != null))
                    {
                        // The loop casts each element to JObject, so a non-object element throws,
                        // and the catch below turns that into a plain Exception.
                        foreach (JObject o in companies)
                            if ((o != null) && (o[ID_NAME] != null) && (o["company_nr"] != null) && (o["company_nr"].ToString().Equals(IC, StringComparison.OrdinalIgnoreCase)))
                                ListOfCompanies[o[ID_NAME].ToString()] = o[ID_NAME].ToString() + ": " + o["name"]?.ToString() + ", " + o["street"]?.ToString() + ", " + o["zip"]?.ToString() + " " + o["city"]?.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, so the status code text set by
                // Functions.CreateException and the original stack are lost.
                throw new Exception(ex.Message);
            }
            return ListOfCompanies;
        }


        /// <summary>
        /// Maps status id to name from the first page only; PagesCnt is not used to fetch more
        /// pages.
        /// </summary>
        public async Task<Dictionary<string, string>> GetListOfStatuses()
        {
            Dictionary<string, string> ListOfStatuses = new Dictionary<string, string>();
            try
            {
                (JObject data, int PagesCnt) = await MakeGetRequest(STATUSES_REQUEST, "", "", null, false);

                if (data != null)
                {
                    JArray statuses = data["statuses"] as JArray;
                    if ((statuses != null) && (statuses != null))
                    {
                        foreach (JObject o in statuses)
                            if ((o != null) && (o[ID_NAME] != null) && (o["name"] != null))
                                ListOfStatuses[o[ID_NAME].ToString()] = o["name"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return ListOfStatuses;
        }

        // ParamName je název parametru, ParamValue je jeho hodnota, z důvodu kompatibility ID_NAME je udáno v těle GET-like požadavku jako součást URL místo GET parametru
        // ParamsDict jsou další parametry

        private async Task<(JObject data, int pages)> MakeGetRequest(string inputRequest, string ParamName, string ParamValue, Dictionary<string, string> ParamsDict, bool Expanded)
        {
            // PagesCnt stays 0 unless the response has paginator.pages as parseable text. For
            // example, "pages": 3 gives 3, while a missing value or "abc" gives 0.
            int PagesCnt = 0;
            RestRequest request = new RestRequest(inputRequest);
            if (!String.IsNullOrEmpty(ParamValue))
            {
                // ID_NAME fills the path placeholder, and any other parameter name becomes a query
                // parameter. An empty ParamValue adds neither.
                if (ParamName == ID_NAME)
                {
                    request.AddUrlSegment(ID_NAME, ParamValue);
                }
                else
                {
                    request.AddQueryParameter(ParamName, ParamValue);
                }
            }
            // Every request asks for 250 per page; no page number is sent, so the server's first
            // page is returned.
            request.AddQueryParameter("per_page", "250");
            if (Expanded)
                request.AddQueryParameter("expanded", "true");

            // Entries with a null or empty value are skipped, which is why an empty filter widens
            // the query instead of sending "key=".
            if ((ParamsDict != null) && (ParamsDict.Count() > 0))
                foreach (KeyValuePair<string, string> entry in ParamsDict)
                    if (!String.IsNullOrEmpty(entry.Value))
                        request.AddQueryParameter(entry.Key, entry.Value);

            request.AddHeader("token", Token);

            RestResponse response = await _RetailysRestClient.ExecuteAsync(request);

            // Only 200 OK counts as success; 201, 204 and other statuses take the error branch.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                if (!String.IsNullOrEmpty(response.Content))
                {
                    // JObject.Parse throws on a body that is not a JSON object, such as an array.
                    // That is not caught here, so it reaches the caller as a JSON reader
                    // exception.
                    JObject data = JObject.Parse(response.Content);

                    if (data != null)
                    {
                        if (data["paginator"] is JObject page && page != null)
                        {
                            if (page["pages"] != null)
                                Int32.TryParse(page["pages"].ToString(), out PagesCnt);
                        }
                    }
                    return (data, PagesCnt);
                }

                // A 200 with an empty body returns (null, 0), and callers check data for null.
                return (null, 0);
            }
            else
            {
                // A 404 gets a fixed message and ignores the body, with "NotFound" as the status
                // text.
                if (response.StatusCode == HttpStatusCode.NotFound)          
                    throw Functions.CreateException("Záznam v Retailysu nenalezen.", response.StatusCode.ToString());             
                else
                {
                    string error = "Chyba při komunikaci s Retailysem. " + Environment.NewLine;
                    if (!String.IsNullOrEmpty(response.Content))
                    {
                        try
                        {
                            // Parsing the error body is guarded so a non-JSON error page still
                            // yields an exception with the parse message appended.
                            JObject data = JObject.Parse(response.Content);
                            error += ErrorInRetailysResponse(data);
                        }
                        catch (Exception ex)
                        {
                            error += "Chyba při parsování odpovědi z Retailysu: " + ex.Message;
                        }
                    }
                    throw Functions.CreateException(error, response.StatusCode.ToString());
                }
            }
        }


        /// <summary>
        /// On 200 or 201, returns the response's ID_NAME field, else "data", else "sent", as text,
        /// checked in that order.
        /// </summary>
        private async Task<string> MakeSaveRequest(string inputRequest, int OrderId, Dictionary<string, object> data, Method method)
        {
            RestRequest request = new RestRequest(inputRequest, method);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("token", Token);
            // OrderId 0 adds no segment, so a path containing "{id}" is sent with the placeholder
            // unfilled.
            if (OrderId != 0)
                request.AddUrlSegment(ID_NAME, OrderId);
            if ((data != null) && (data.Count() > 0))
            {
                // The dictionary is serialized with Newtonsoft and passed as a string along with
                // the content type, so the JSON text itself becomes the body.
                request.RequestFormat = DataFormat.None;
                request.AddBody(JsonConvert.SerializeObject(data), "application/json");
            }

            RestResponse response = await _RetailysRestClient.ExecuteAsync(request);

            if ((response.StatusCode == HttpStatusCode.OK) || ((response.StatusCode == HttpStatusCode.Created)))
            {
                if (!String.IsNullOrEmpty(response.Content))
                {
                    try
                    {
                        JObject responseData = JObject.Parse(response.Content);
                        if (responseData != null)
                        {
                            if (responseData[ID_NAME] != null)
                                return responseData[ID_NAME].ToString();
                            else if (responseData["data"] != null)
                                return responseData["data"].ToString();
                            else if (responseData["sent"] != null)
                                return responseData["sent"].ToString();
                            else
                                throw Functions.CreateException("Zřejmě se nepodařilo uložit údaje o balíku do Retailysu.", "");
                        }
                    }
                    catch (Exception ex)
                    {
                        throw Functions.CreateException("Chyba při parsování odpovědi při ukládání dat do Retailysu: " + ex.Message, "");
                    }
                }
                // Reached when a success status has an empty body, so an empty 200 or 201 is
                // reported as a failure.
                throw Functions.CreateException("Prázdná odpověd při ukládání dat do Retailysu.", "");
            }
            else
            {
                // Same error formatting as MakeGetRequest, but a 404 here gets no special message.
                string error = "Chyba při komunikaci s Retailysem. " + Environment.NewLine;
                if (!String.IsNullOrEmpty(response.Content))
                {
                    try
                    {
                        JObject responseData = JObject.Parse(response.Content);
                        error += ErrorInRetailysResponse(responseData);
                    }
                    catch (Exception ex)
                    {
                        error += "Chyba při parsování odpovědi z Retailysu: " + ex.Message;
                    }
                }
                throw Functions.CreateException(error, response.StatusCode.ToString());
            }
        }


        /// <summary>
        /// Strips diacritics with Functions.RemoveDiacritics, then lowercases and trims for the
        /// comparison. For example, " CR " becomes "cr" and maps to "CZ". Any other value is
        /// returned as RemoveDiacritics produced it, neither lowercased nor trimmed, and null or
        /// empty gives "".
        /// </summary>
        private static string ConvertCountryCodeFromRetailys(string RetailysCountry)
        {
            if (!String.IsNullOrEmpty(RetailysCountry))
            {
                RetailysCountry = Functions.RemoveDiacritics(RetailysCountry);
                string RetailysCountry1 = RetailysCountry.ToLowerInvariant().Trim();
                if ((RetailysCountry1 == "cr") || (RetailysCountry1 == "ceska republika"))
                    return "CZ";
                else
                    return RetailysCountry;
            }
            return "";
        }

        /// <summary>
        /// Returns the input unchanged; null or empty gives "".
        /// </summary>
        private static string ConvertShippingNameFromRetailys(string RetailysShipping)
        {
            if (!String.IsNullOrEmpty(RetailysShipping))
            {
                // zatím stejné
                return RetailysShipping;
            }
            return "";
        }

        private static string ConvertPaymentNameFromRetailys(string RetailysPayment)
        {
            if (!String.IsNullOrEmpty(RetailysPayment))
            {
                // Matches the exact phrase "cash on delivery" or one of several substrings, all
                // ignoring case. For example, "Platba dobírkou" contains "dobírk" and becomes
                // "delivery", while non-matching names pass through unchanged.
                if ((RetailysPayment.Equals("cash on delivery", StringComparison.InvariantCultureIgnoreCase)) ||
                    (RetailysPayment.IndexOf("C. O. D. / cash", StringComparison.InvariantCultureIgnoreCase) >= 0) ||
                    (RetailysPayment.IndexOf("C.O.D./cash", StringComparison.InvariantCultureIgnoreCase) >= 0) ||
                    (RetailysPayment.IndexOf("dobírk", StringComparison.InvariantCultureIgnoreCase) >= 0) ||
                    (RetailysPayment.IndexOf("dobirk", StringComparison.InvariantCultureIgnoreCase) >= 0))
                    return "delivery";
                else
                    return RetailysPayment;
            }
            return "";
        }
    }
}
