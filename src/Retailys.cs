using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace TalneZo
{
    public partial class Retailys
    {
        public const string ID_NAME = "id";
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
            Server = "https://api.retailys.com/v1";
            RetailysStatusesDict = new Dictionary<string, string>();
            RetailysCompaniesDict = new Dictionary<string, string>();
            DatesInterval = "0";
        }
        /// <summary>
        /// Stores connection settings. With ControlEmptyValue set, a missing server or token throws
        /// before anything is stored. The server address always ends with "/" so relative request
        /// paths append to it rather than replacing its last segment.
        /// </summary>
        public void SetRetailysParams(string Server, string User, string Pass, string Token, string Filter, bool ControlEmptyValue)
        {
            if (ControlEmptyValue)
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
            CompanyYear = "retailys_2019";
            if (!string.IsNullOrEmpty(this.Server) && !this.Server.EndsWith("/")) 
            {
                this.Server += "/";
            }

            // The client is created only once; later calls with a different server address keep
            // the existing client until DisposeRetailysRestClient clears it.
            if (_RetailysRestClient == null && !string.IsNullOrEmpty(this.Server))
            {
                RestSharp.RestClientOptions options = new RestSharp.RestClientOptions(this.Server)
                {
                    Timeout = TimeSpan.FromMilliseconds(3000 * 600), // 30 minut timeout budem zatím nastavovat
                };
                _RetailysRestClient = new RestSharp.RestClient(options);

                ((RestSharp.IRestClient)_RetailysRestClient)
                    .AddDefaultHeader("Accept", "application/json")
                    .AddDefaultHeader("Accept-Encoding", "gzip, deflate")
                    .AddDefaultHeader("Accept-Charset", "utf-8");
            }

        }
        /// <summary>
        /// Setting the field to null lets the next SetRetailysParams call build a fresh client for
        /// the current server.
        /// </summary>
        public void DisposeRetailysRestClient()
        {
            if (_RetailysRestClient != null)
            {
                _RetailysRestClient.Dispose();
                _RetailysRestClient = null;
            }
        }
        /// <summary>
        /// CompanyId, CompanyYear and the dictionaries are left unchanged.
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

        public void SetRetailysIc(string Ic, bool ControlEmptyValue)
        {
            if (ControlEmptyValue && string.IsNullOrEmpty(Ic))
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
        /// Loads orders either by document number or by status, company and date range across
        /// pages, and returns them converted to XML for the given dbType.
        /// </summary>
        public async Task<XDocument> GetDataByFilter(string FilterName, string StatusId, string CompanyId, DateTime DateFrom,
            DateTime DateTo, Db.DbType dbType, string RetailysDokladNumber, List<string> ListOfDoklady = null)
        {
            JArray OrdersArray = new JArray();
            if (!string.IsNullOrEmpty(RetailysDokladNumber))
            {
                RetailysDokladNumber = RetailysDokladNumber.Trim();
            }
            string request = "";
            // The request path is only chosen for Objednavky; for any other dbType it stays empty.
            if (dbType == Db.DbType.Objednavky)
            {
                if (!string.IsNullOrEmpty(RetailysDokladNumber))    // načte se konkrétní objednávka s daným dokladovým číslem
                {
                    request = ORDER_REQUEST;
                    // A single document number replaces any list passed in, so only that one order
                    // is loaded.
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
            // Document numbers take priority: when any are given, status, company and date
            // parameters are ignored and each order is fetched by id. Empty numbers in the list
            // are skipped.
            if (ListOfDoklady != null && ListOfDoklady.Count() > 0)
            {
                // zajímají nás objednávky se zadanými doklady
                foreach (string DokladNumber in ListOfDoklady)
                {
                    if (!string.IsNullOrEmpty(DokladNumber))
                    {
                        // Reset for each number so a failed or not-found request never re-adds the
                        // previous number's order.
                        responseData = null;
                        try
                        {
                            (responseData, _) = await MakeGetRequest(request, ID_NAME, DokladNumber, null, true);
                        }
                        catch (Exception ex)
                        {
                            // A not-found answer for one document number is skipped and the loop
                            // moves on to the next; any other failure aborts the whole load.
                            string errorCode = Functions.GetExceptionCode(ex);
                            if (string.IsNullOrEmpty(errorCode) || !(errorCode.Equals(NOT_FOUND, StringComparison.OrdinalIgnoreCase)))
                            {
                                throw Functions.CreateException(ex.Message, errorCode);
                            }
                        }
                        // The response either wraps its orders in an "orders" array, which is
                        // merged in, or is the single order object itself, which is added as one
                        // element.
                        if (string.IsNullOrEmpty(ErrorInRetailysResponse(responseData)) && responseData != null)
                        {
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
                int Page = 0;
                int TotalPages = 1;

                // Both dates are widened to whole days, from 00:00:00 on the first day to 23:59:59
                // on the last, so a range given as 2024-03-05 14:30 to 2024-03-07 09:00 queries
                // 2024-03-05 00:00:00 through 2024-03-07 23:59:59.
                DateFrom = new DateTime(DateFrom.Year, DateFrom.Month, DateFrom.Day, 0, 0, 0);
                DateTo = new DateTime(DateTo.Year, DateTo.Month, DateTo.Day, 23, 59, 59);

                Dictionary<string, string> ParamsDict = new Dictionary<string, string>()
                {
                    { "status_id", StatusId },
                    { "company_id", CompanyId },
                    { "from", DateFrom.ToString("yyyy-MM-ddTHH:mm:sszzz") },
                    { "to", DateTo.ToString("yyyy-MM-ddTHH:mm:sszzz") },
                };

                // A not-found error on any page ends paging silently and keeps the orders already
                // merged; every other error is rethrown with its code.
                try
                {
                    // TotalPages starts at 1 so the first page is always requested; each response
                    // then replaces it with the page count the server reports, and the loop stops
                    // once Page reaches that count. If the server reports 0, only page 1 is
                    // fetched.
                    while (Page < TotalPages)
                    {
                        Page += 1;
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
                    string errorCode = Functions.GetExceptionCode(ex);
                    if (string.IsNullOrEmpty(errorCode) || !(errorCode.Equals(NOT_FOUND, StringComparison.OrdinalIgnoreCase)))
                    {
                        throw Functions.CreateException(ex.Message, errorCode);
                    }
                }
            }
            return ConvertJsonToXDoc(OrdersArray, dbType);
        }
    }
}
