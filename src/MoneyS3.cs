namespace TalneZo
{
    using Microsoft.Extensions.Logging;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using RestSharp;
    using RestSharp.Authenticators;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Sockets;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public partial class MoneyS3
    {
        public const string GRAPHQL_ENDPOINT = "graphql/";
        public const string ACCESS_TOKEN_ENDPOINT = "connect/token";
        public const string EVIDENCE_OBJEDNAVKA_PRIJATA = "receivedOrders";
        public const string EVIDENCE_FAKTURA_VYDANA = "issuedInvoices";
        public const string EVIDENCE_VYDEJKA = "skladovy-pohyb";
        public const string EVIDENCE_OBJEDNAVKA_PRIJATA_UPDATE = "updateReceivedOrder";
        public const string EVIDENCE_FAKTURA_VYDANA_UPDATE = "updateIssuedInvoice";
        public const string EVIDENCE_VYDEJKA_UPDATE = "skladovy-pohyb";
        public const string EVIDENCE_OBJEDNAVKA_PRIJATA_UPDATE2 = "receivedOrder";
        public const string EVIDENCE_FAKTURA_VYDANA_UPDATE2 = "issuedInvoice";
        public const string EVIDENCE_VYDEJKA_UPDATE2 = "skladovy-pohyb";
        
        public const string PAGEINFO = "pageInfo {hasNextPage}";
        public const string MAIL_PHONE = "email mobilePrefix mobileNumber phonePrefix phoneNumber";
        public const string ADDRESS = "name street postalCode municipality country";
        public const string CONTACTPERSON = "name surname email mobilePrefix mobileNumber phonePrefix phoneNumber";
        public const string COMMON_FIELDS1 = "phoneNumber email paymentMethod shipping {name shortCut} shippingMethod shippingType {name shortCut} typeOfTransport operation {name}  id currency {code} documentNumber documentType description dateOfIssue variableSymbol ";
        public const string USER_FIELDS1 = "userFields {value1 gValue1 value2 gValue2 value3 gValue3 value4 gValue4 value5 gValue5} ";
        public const string ITEMS_GENERAL_FIELDS = "sequence amount amountUnit shortCut serialNumber barCode description note plu unitPrice unitPriceHc";

        public const string DELIVERY_ADDRESS =
            "deliveryAddress { address {" + ADDRESS + "} branch { " + MAIL_PHONE + " } company { " + MAIL_PHONE +
            " contactPersons {" + CONTACTPERSON + "}} contactPersonName} ";

        public const string PARTNER_ADDRESS =
            "partnerAddress { businessAddress {" + ADDRESS + "} billingAddress {" + ADDRESS + "} company {" +
            MAIL_PHONE + " contactPersons {" + CONTACTPERSON + "}} contactPersonName} ";

        public const string RECEIVED_ORDERS_ITEMS = " " +
            "receivedDocumentNumber " + "note " + DELIVERY_ADDRESS + PARTNER_ADDRESS + COMMON_FIELDS1 + USER_FIELDS1 +
            "totalWithVat " + "totalWithVatHc " +
            "items { " + ITEMS_GENERAL_FIELDS + " article {id weight volume} } ";

        public const string ISSUED_INVOICES_ITEMS = " " +
            "invoiceType " + "orderNumber " + DELIVERY_ADDRESS + PARTNER_ADDRESS + COMMON_FIELDS1 + USER_FIELDS1 +
            "totalWithVatHc " + "amountToPay " + "amountToPayHc " + "amountOfAdvances " + "remainingAmountToPay " +
            "remainingAmountToPayHc " +
            "items {" + ITEMS_GENERAL_FIELDS + " stockItem { article {id weight volume} } } ";


        RestClient _MoneyS3Client;

        public string Server { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string CompanyGuid { get; set; }
        public string CompanyYear { get; set; }
        public bool UseDatesInterval { get; set; }
        public string FilterName { get; set; }
        public string IDVydejnihoMistaUserField { get; set; }
        public bool WriteDataToMoney { get; set; }

        public string PackagesNumbersCustomParamName { get; set; }
        public string TrackUrlsCustomParamName { get; set; }
        public string StatusCustomParamName { get; set; }
        public string StatusDateCustomParamName { get; set; }
        public string DeliveredDateCustomParamName { get; set; }

        public string GlobalField1XML { get; set; }
        public string GlobalField2XML { get; set; }
        public string GlobalField3XML { get; set; }
        public string GlobalField4XML { get; set; }
        public string GlobalField5XML { get; set; }

        public string OrdersField1XML { get; set; }
        public string OrdersField2XML { get; set; }
        public string OrdersField3XML { get; set; }
        public string OrdersField4XML { get; set; }
        public string OrdersField5XML { get; set; }

        public string InvoicesField1XML { get; set; }
        public string InvoicesField2XML { get; set; }
        public string InvoicesField3XML { get; set; }
        public string InvoicesField4XML { get; set; }
        public string InvoicesField5XML { get; set; }


        public string AccessToken { get; set; }
        public int AccessTokenExpireInSeconds { get; set; }
        public DateTime AccessTokenObtainedDate { get; set; }

        public Dictionary<string, string> CompaniesDict { get; set; }


        public string DatesInterval { get; set; }

        public MoneyS3()
        {
            DatesInterval = "0";
        }

        public void SetMoneyS3Params(string Server, string ClientId, string ClientSecret, string Filter,
            bool lUseDatesInterval, string IDVydejMista, bool save = false)
        {
            if (save)
            {
                if (String.IsNullOrEmpty(Server)) throw new Exception("Není zadána adresa Money API serveru.");
                if (String.IsNullOrEmpty(ClientId)) throw new Exception("Není zadáno Client Id do Money.");
                if (String.IsNullOrEmpty(ClientSecret)) throw new Exception("Není zadáno Client Secret do Money.");
            }

            this.Server = Server;
            this.ClientId = ClientId;
            this.ClientSecret = ClientSecret;

            this.CompanyYear = "moneys3_2024";

            this.UseDatesInterval = lUseDatesInterval;
            this.IDVydejnihoMistaUserField = IDVydejMista;
            this.FilterName = Filter;

            if (_MoneyS3Client == null && !String.IsNullOrEmpty(this.Server))
            {
                var options = new RestClientOptions(this.Server)
                {
                    Timeout = TimeSpan.FromMilliseconds(30 * 60 * 1000)
                };

                _MoneyS3Client = new RestClient(options);
                _MoneyS3Client.AddDefaultHeader("Accept-Encoding", "gzip, deflate")
                    .AddDefaultHeader("Accept-Charset", "utf-8");
            }
        }

        public void DisposeMoneyS3Client()
        {
            if (_MoneyS3Client != null)
            {
                _MoneyS3Client.Dispose();
                _MoneyS3Client = null;
            }
        }

        public void ClearParams()
        {
            Server = ClientId = ClientSecret = CompanyGuid = FilterName = "";
        }

        public void ClearAccessToken()
        {
            AccessToken = "";
            AccessTokenExpireInSeconds = 0;
            AccessTokenObtainedDate = DateTime.MinValue;
        }

        public void SetCompanyGuid(string CompanyGuid, bool save = false)
        {
            if (save && String.IsNullOrEmpty(CompanyGuid))
                throw new Exception("Není vybrána firma z Money S3.");

            this.CompanyGuid = CompanyGuid;
        }

        public string GetServer()
        {
            return Server;
        }

        public string GetUser()
        {
            return ClientId;
        }

        public string GetPass()
        {
            return ClientSecret;
        }

        public string GetCompanyGuid()
        {
            return CompanyGuid;
        }

        public async Task<bool> GetAccessToken()
        {
            bool Vysledek = false;
            bool DalsiKontrola = true;

            if (!String.IsNullOrEmpty(AccessToken) && AccessTokenExpireInSeconds > 0)
            {
                if (AccessTokenObtainedDate.AddSeconds(AccessTokenExpireInSeconds) > DateTime.Now.AddMinutes(10))
                {
                    // Není třeba žádat o nový token, je ještě dostatečně dlouho platný
					DalsiKontrola = false;
					Vysledek = true;
				}
			}

            if (DalsiKontrola)
            {
                string RequestResult = await MakeTokenPostRequest(ACCESS_TOKEN_ENDPOINT, ClientId, ClientSecret);
                if (!String.IsNullOrEmpty(RequestResult))
                {
                    JObject MoneyS3response = JObject.Parse(RequestResult);
                    if (MoneyS3response != null && MoneyS3response["access_token"] != null &&
                        MoneyS3response["expires_in"] != null)
                    {
                        AccessToken = (string)MoneyS3response["access_token"];
                        AccessTokenObtainedDate = DateTime.Now;
                        AccessTokenExpireInSeconds = 0;

                        int Seconds;
                        if (Int32.TryParse((string)MoneyS3response["expires_in"], out Seconds))
                        {
                            AccessTokenExpireInSeconds = Seconds;
                        }

                        Vysledek = true;
                    }
                    else if (MoneyS3response != null && MoneyS3response["error"] != null)
                    {
                        throw Functions.CreateException((string)MoneyS3response["error"], "");
                    }
                }

                if (!Vysledek)
                {
                    throw new Exception(
                        "Money S3 nevrátilo přístupový token. Zkontrolujte adresu serveru, Client ID a Client Secret.");
                }
            }

            return Vysledek;
        }

        public async Task<Dictionary<string, string>> GetListOfCompanies()
        {
            Dictionary<string, string> ListOfCompanies = new Dictionary<string, string>();
            try
            {
                JObject dataRequest = new JObject(
                    new JProperty("query", "{agendas {  items {    guid    name  }}}")
                );

                string RequestResult = await MakeQueryRequest(GRAPHQL_ENDPOINT, dataRequest, "");
                if (!String.IsNullOrEmpty(RequestResult))
                {
                    JObject MoneyS3response = JObject.Parse(RequestResult);
                    if (MoneyS3response != null && MoneyS3response["data"] != null &&
                        MoneyS3response["data"]["agendas"] != null &&
                        MoneyS3response["data"]["agendas"]["items"] != null)
                    {
                        if (MoneyS3response["data"]["agendas"]["items"] is JArray arr)
                        {
                            foreach (JObject cur2 in arr)
                            {
                                if (cur2 != null && cur2["guid"] != null && !String.IsNullOrEmpty($"{cur2["guid"]}"))
                                {
                                    ListOfCompanies[$"{cur2["guid"]}"] = $"{cur2["name"]}";
                                }
                            }
                        }
                        else if (MoneyS3response["data"]["agendas"]["items"] is JObject cur2)
                        {
                            if (cur2 != null && cur2["guid"] != null && !String.IsNullOrEmpty($"{cur2["guid"]}"))
                            {
                                ListOfCompanies[$"{cur2["guid"]}"] = $"{cur2["name"]}";
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return ListOfCompanies;
        }

        private async Task<string> MakeTokenPostRequest(string inputRequest, string ClientId, string ClientSecret)
        {
            var Vracena = "";

            string RequestUri = inputRequest;

            var request = new RestRequest(RequestUri, Method.Post);
            request.AddQueryParameter("AppId",
                "YOUR_MONEYS3_APP_ID",
                false);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.RequestFormat = DataFormat.Json;
            request.AddBody("grant_type=client_credentials&scope=s3api", ContentType.FormUrlEncoded);
            
            var basicAuthValue = Convert.ToBase64String(Encoding.GetEncoding("utf-8").GetBytes(ClientId + ":" + ClientSecret));
            if (!String.IsNullOrEmpty(ClientId) && !String.IsNullOrEmpty(ClientSecret))
            {
                request.AddParameter("Authorization", $"Basic {basicAuthValue}", ParameterType.HttpHeader);
            }

            RestResponse restResponse = await _MoneyS3Client.ExecuteAsync(request);
            if (restResponse.StatusCode == HttpStatusCode.OK)
            {
                Vracena = restResponse.Content;
            }
            else
            {
                throw Functions.CreateException("Chyba při komunikaci s Money S3 API. " + Environment.NewLine + ErrorInMoneyS3Response(restResponse.Content), restResponse.StatusCode.ToString());
            }

            return Vracena;
        }

        private async Task<string> MakeQueryRequest(string inputRequest, JObject data, string agendaid)
        {
            var Vracena = "";

            var request = new RestRequest(inputRequest, Method.Post);
            request.AddHeader("Content-Type", "application/json");
            if (!String.IsNullOrEmpty(agendaid))
            {
                request.AddHeader("agendaid", agendaid);
            }

            request.RequestFormat = DataFormat.Json;

            if (!String.IsNullOrEmpty(AccessToken))
            {
                request.AddParameter("Authorization", $"Bearer {AccessToken}", ParameterType.HttpHeader);
            }

            if (data != null)
            {
                request.AddBody(JsonConvert.SerializeObject(data), ContentType.Json);
            }

            RestResponse restResponse = await _MoneyS3Client.ExecuteAsync(request);
            if (restResponse.StatusCode == HttpStatusCode.OK)
            {
                Vracena = restResponse.Content;
            }
            else
            {
                throw Functions.CreateException("Chyba při komunikaci s Money S3 API. " + Environment.NewLine + ErrorInMoneyS3Response(restResponse.Content), restResponse.StatusCode.ToString());
            }

            return Vracena;
        }

        private string ErrorInMoneyS3Response(string ResponseContent)
        {
            string Vracena = "";

            if (!String.IsNullOrEmpty(ResponseContent))
            {
                try
                {
                    JObject MoneyS3response = JObject.Parse(ResponseContent);
                    if (MoneyS3response != null && MoneyS3response["error"] != null)
                    {
                        Vracena = (string)MoneyS3response["error"];
                    }
                }
                catch (Exception ex)
                {
                    Vracena = "Chyba při parsování odpovědi z Money S3 API: " + ex.Message + Environment.NewLine + Functions.TruncateString(ResponseContent, 200);
                }
            }

            return Vracena;
        }



        private string GetEvidenceBasedOnDbType(Db.DbType dbType)
        {
            string Vracena = "";
            switch (dbType)
            {
                case Db.DbType.Orders:
                    Vracena = EVIDENCE_OBJEDNAVKA_PRIJATA;
                    break;
                case Db.DbType.Invoices:
                    Vracena = EVIDENCE_FAKTURA_VYDANA;
                    break;
                case Db.DbType.Vydejky:
                    Vracena = EVIDENCE_VYDEJKA;
                    break;
            }

            return Vracena;
        }

        private string GetUpdateEvidenceBasedOnDbType(Db.DbType dbType)
        {
            string Vracena = "";
            switch (dbType)
            {
                case Db.DbType.Orders:
                    Vracena = EVIDENCE_OBJEDNAVKA_PRIJATA_UPDATE;
                    break;
                case Db.DbType.Invoices:
                    Vracena = EVIDENCE_FAKTURA_VYDANA_UPDATE;
                    break;
                case Db.DbType.Vydejky:
                    Vracena = EVIDENCE_VYDEJKA_UPDATE;
                    break;
            }

            return Vracena;
        }

        private string GetUpdateEvidence2BasedOnDbType(Db.DbType dbType)
        {
            string Vracena = "";
            switch (dbType)
            {
                case Db.DbType.Orders:
                    Vracena = EVIDENCE_OBJEDNAVKA_PRIJATA_UPDATE2;
                    break;
                case Db.DbType.Invoices:
                    Vracena = EVIDENCE_FAKTURA_VYDANA_UPDATE2;
                    break;
                case Db.DbType.Vydejky:
                    Vracena = EVIDENCE_VYDEJKA_UPDATE2;
                    break;
            }

            return Vracena;
        }

        private string GetUpdateShortcutBasedOnDbType(Db.DbType dbType)
        {
            var Vracena = "";
            switch (dbType)
            {
                case Db.DbType.Orders:
                    Vracena = "_O+P+N";
                    break;
                case Db.DbType.Invoices:
                    Vracena = "_FP+FV";
                    break;
                case Db.DbType.Vydejky:
                    Vracena = EVIDENCE_VYDEJKA;
                    break;
            }

            return Vracena;
        }

        private string GetItemsBasedOnDbType(Db.DbType dbType)
        {
            string Vracena = "";
            switch (dbType)
            {
                case Db.DbType.Orders:
                    Vracena = RECEIVED_ORDERS_ITEMS;
                    break;
                case Db.DbType.Invoices:
                    Vracena = ISSUED_INVOICES_ITEMS;
                    break;
            }

            return Vracena;
        }

        public async Task<XDocument> GetDataByFilter(string CompanyGuid, bool UseDateFilter, DateTime DateFrom, DateTime DateTo, Db.DbType dbType, string MoneyDokladNumber, List<string> ListOfDoklady = null, bool FindInvoiceByOrderNumber = false)
        {
            UseDateFilter = true;
            JArray OrdersArray = new JArray();
            JArray ErrorsArray = new JArray();

            string agenda = GetEvidenceBasedOnDbType(dbType);
            string items = GetItemsBasedOnDbType(dbType);

            if (!String.IsNullOrEmpty(MoneyDokladNumber))
            {
                MoneyDokladNumber = MoneyDokladNumber.Trim();
            }

            String requestString = "";
            int requestPoradi = 0;
            if (!String.IsNullOrEmpty(MoneyDokladNumber))
            {
                requestString = $"{{documentNumber: {{eq: \"{EscapeGraphQLString(MoneyDokladNumber)}\"}} }}";
            }
            else if (ListOfDoklady?.Count() > 0)
            {
                requestString = $"{{or: [ {string.Join(", ", ListOfDoklady.Select(x => $"{{documentNumber: {{eq: \"{EscapeGraphQLString(x)}\"}} }}"))} ] }}";
            }
            else if (UseDateFilter)
            {
                requestString =
                    $"{{and: [{{ dateOfIssue: {{gte: \"{DateFrom.ToString("yyyy-MM-dd")}\"}} }}, {{ dateOfIssue: {{lte: \"{DateTo.ToString("yyyy-MM-dd")}\"}} }} ] }}";
            }

            bool KonecSeznamu = false;
            using (new HourGlass())
            {

                while (requestPoradi < 3000)
                {
                    if (await GetAccessToken())
                    {
                        string MoneySkip = $" skip: {requestPoradi} ";
                        JObject dataRequest = new JObject(
                                new JProperty("query",
                                    "{" + agenda + " (take: " +
                                    200 + MoneySkip + " where: " + requestString +
                                    " ) { items { " + items + " } " + PAGEINFO + " }}")
                            );

                        string RequestResult =
                            await MakeQueryRequest(GRAPHQL_ENDPOINT, dataRequest, GetCompanyGuid());
                        if (!String.IsNullOrEmpty(RequestResult))
                        {
                            JObject MoneyS3response = JObject.Parse(RequestResult);
                            if (MoneyS3response["errors"] != null)
                            {
                                if (MoneyS3response["errors"] is JArray arr)
                                {
                                    if (arr != null)
                                    {
                                        ErrorsArray.Merge(arr);
                                        KonecSeznamu = true;
                                        break;
                                    }
                                }
                            }

                            if (MoneyS3response["data"] != null &&
                                MoneyS3response["data"][agenda] != null)
                            {
                                if (MoneyS3response["data"][agenda]["items"] is JArray arr)
                                {
                                    if (arr != null)
                                    {
                                        OrdersArray.Merge(arr);
                                        if (MoneyS3response["data"][agenda]["pageInfo"] != null &&
                                            MoneyS3response["data"][agenda]["pageInfo"]["hasNextPage"] != null &&
                                            bool.TryParse(MoneyS3response["data"][agenda]["pageInfo"]["hasNextPage"]
                                                    .ToString(),
                                                out var HasNextPage) && !HasNextPage)
                                        {
                                            KonecSeznamu = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        requestPoradi += 200;
                    }
                }
            }

            if (!KonecSeznamu)
            {
                ErrorsArray.Add(new JObject(
                    new JProperty("message",
                        "Načítání z Money S3 se zastavilo na limitu " + 3000 +
                        " dokladů, zbytek by se nenačetl. Zužte rozsah data.")
                ));
            }

            JObject root = new JObject();
            if (ErrorsArray.Count() > 0)
            {
                root["errors"] = ErrorsArray;
            }
            else if (OrdersArray.Count() > 0)
            {
                root["data"] = new JObject(new JProperty(agenda, new JObject(new JProperty("items", OrdersArray))));
            }
            else
            {
                root["data"] = new JObject(new JProperty(agenda, new JObject(new JProperty("items", new JArray()))));
            }

            return ConvertJsonToXDoc(root, dbType);
        }

        private (bool, string) GetErrorMessageFromJson(JToken S3Token)
        {
            string Vracena = "";
            bool VracenaJeError = false;

            if (S3Token != null)
            {
                if (S3Token is JArray arr)
                {
                    if (arr != null && arr.Count() > 0)
                    {
                        VracenaJeError = true;
                        foreach (JObject cur3 in arr)
                        {
                            if (cur3["message"] != null)
                            {
                                Vracena += cur3["message"].ToString() + Environment.NewLine;
                            }
                        }
                    }
                }
            }

            return (VracenaJeError, Vracena);
        }

        static string EscapeGraphQLString(string hodnota)
        {
            if (String.IsNullOrEmpty(hodnota))
                return hodnota;

            return hodnota.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        static string UdelejQueryProPole(string NazevPole, string hodnotaPole, string PackagesNumbersCustomParamName, string TrackUrlsCustomParamName, string StatusCustomParamName, string StatusDateCustomParamName, string DeliveredDateCustomParamName)
        {
            string Vracena = "";

            if (!String.IsNullOrEmpty(NazevPole) && !String.IsNullOrEmpty(hodnotaPole) && !JePolePouzitoProTalralio(NazevPole, PackagesNumbersCustomParamName, TrackUrlsCustomParamName, StatusCustomParamName, StatusDateCustomParamName, DeliveredDateCustomParamName))
            {
                Vracena = " {value: \"" + EscapeGraphQLString(hodnotaPole) + "\" xmlName: \"" + EscapeGraphQLString(NazevPole) + "\" } ";
            }
            return Vracena;
        }
        static bool JePolePouzitoProTalralio(string NazevPole, string PackagesNumbersCustomParamName, string TrackUrlsCustomParamName, string StatusCustomParamName, string StatusDateCustomParamName, string DeliveredDateCustomParamName)
        {
            return NazevPole == PackagesNumbersCustomParamName || NazevPole == TrackUrlsCustomParamName || NazevPole == StatusCustomParamName || NazevPole == StatusDateCustomParamName || NazevPole == DeliveredDateCustomParamName;
        }

    }
}
