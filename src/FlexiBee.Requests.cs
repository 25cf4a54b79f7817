/*
 * Sends save requests to the FlexiBee REST API and reads documents back from it. MakeSaveRequest
 * executes a request with an optional JSON body through the shared _FlexiRestClient. It turns
 * error text in the response into exceptions and, when asked, collects numeric ids from
 * winstrom.results. GetDataByFilter builds one or more query URLs: by a single document number, by
 * batches of document codes, or by a stored filter combined with a date range from
 * AddDatesFiltrToCurrentFiltr. It runs them one after another, merges the JSON answers into the
 * first one using GetErrorMessageFromJson to detect failed batches, and converts the merged result
 * to an XDocument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Serializers;

namespace TalneZo
{
    public partial class FlexiBee
    {
        /// <summary>
        /// Returns an empty list unless ReturnListOfIds is set and the status is 201 Created, so
        /// callers that need ids must pass the flag. A null data sends only the header and no body.
        /// </summary>
        public async Task<List<int>> MakeSaveRequest(string inputRequest, JObject data, Method method = Method.Put, bool ReturnListOfIds = false)
        {
            var ListOfIDs = new List<int>();

            var RequestPost = new RestRequest(inputRequest, method);

            RequestPost.AddHeader("Content-Type", "application/json");
            
            if (data!=null)
            {
                // The object is serialized with Newtonsoft and handed to RestSharp as a ready
                // string with the JSON content type.
                RequestPost.RequestFormat = DataFormat.None;
                RequestPost.AddBody(JsonConvert.SerializeObject(data), "application/json");
            }

            var response = await _FlexiRestClient.ExecuteAsync(RequestPost);
            // KontrolaSpojeni gets the raw response before any status code is examined.
            KontrolaSpojeni(response);


            // Only 201 Created counts as a completed save. For any other status the method throws
            // only if ErrorInFlexiBeeResponse finds a message in the content; otherwise it returns
            // the empty list.
            if (response.StatusCode == System.Net.HttpStatusCode.Created)
            {

                var ErrorMsg = ErrorInFlexiBeeResponse(response.Content);
                if (!string.IsNullOrEmpty(ErrorMsg))
                {
                    // Even a Created response can carry error text. Here it is raised as a plain
                    // Exception, while the other paths go through Functions.CreateException with
                    // the status code.
                    throw new Exception(ErrorMsg);
                }

                if (ReturnListOfIds)
                {
                    if (!string.IsNullOrEmpty(response.Content))
                    {
                        try
                        {
                            // Expected shape is {"winstrom":{"results":[{"id":"12"},...]}}. Each
                            // level is null-checked, so a missing winstrom or results node simply
                            // yields no ids.
                            var parsedResponse = JObject.Parse(response.Content);

                            if (parsedResponse != null && parsedResponse["winstrom"] != null)
                            {
                                var winstrom = parsedResponse["winstrom"] as JObject;
                                
                                
                                
                                if (winstrom != null && winstrom != null && winstrom["results"] != null)
                                {
                                    var results = winstrom["results"] as JArray;
                                    
                                    
                                    if (results != null)
                                    {
                                        foreach (JObject result in results)
                                        {
                                            int resultId;
                                            // Results whose id is missing or not an integer are
                                            // skipped silently. For example, ids "12", "x" and
                                            // "15" give the list [12, 15].
                                            if (result != null && result["id"] != null && int.TryParse(result["id"].ToString(), out resultId))
                                            {
                                                ListOfIDs.Add(resultId);
                                            }
                                        }
                                       
                                    }
                                }
                            }
                        }
                        catch (Exception exception) //při parsování narazil na chybu
                        {
                            // A parse failure is not thrown at this point. It becomes ErrorMsg
                            // together with at most the first 200 characters of the body, and is
                            // thrown below with the status code.
                            ErrorMsg = "Chyba při parsování odpovědi z FlexiBee: " + exception.Message;
                            if(response.Content.Length > 200)
                            {
                                ErrorMsg = ErrorMsg + Environment.NewLine + response.Content.Substring(0, 200);
                            }
                            else
                            {
                                ErrorMsg = ErrorMsg + Environment.NewLine + response.Content;
                            }
                        }
                    }
                    else
                    {
                        // When ids are requested, an empty body is treated as an error.
                        ErrorMsg = "Prázdná odpověd při ukládání dat do FlexiBee.";
                    }

                    if (!string.IsNullOrEmpty(ErrorMsg))
                    {
                        throw Functions.CreateException( ErrorMsg, response.StatusCode.ToString());
                    }
                }

            }
            else
            {
                var ErrorMsg = ErrorInFlexiBeeResponse(response.Content);
                if (!string.IsNullOrEmpty(ErrorMsg))
                {
                    throw Functions.CreateException(ErrorMsg, response.StatusCode.ToString()) ;
                }
            }

            return ListOfIDs;
        }

        /// <summary>
        /// Builds a filter on datVyst, where DateTime.MinValue means no bound on that side. With
        /// both bounds A and B and a current filter F, the result is " (F) and (datVyst&gt;=A and
        /// datVyst&lt;=B) ". With only F it returns F unchanged, and with neither it returns an
        /// empty string. Dates are written as yyyy-MM-dd and both bounds are inclusive.
        /// </summary>
        public string AddDatesFiltrToCurrentFiltr(DateTime DateFrom, DateTime DateTo, string currentFiltr)
        {

            var filtr = "";

            var dateFiltr = "";
            if (DateFrom > DateTime.MinValue)
            {
                dateFiltr = $"datVyst>={DateFrom:yyyy-MM-dd}";
            }
            if (DateTo > DateTime.MinValue)
            {
                if (!String.IsNullOrEmpty(dateFiltr))
                {
                    dateFiltr = $"{dateFiltr} and ";
                }

                dateFiltr = $"{dateFiltr}datVyst<={DateTo:yyyy-MM-dd}";
            }

            if (!string.IsNullOrEmpty(currentFiltr))
            {
                if (!string.IsNullOrEmpty(dateFiltr))
                {
                    filtr = $" ({currentFiltr}) and ({dateFiltr}) ";
                }
                else
                {
                    filtr = currentFiltr;
                }
            }
            else if(!string.IsNullOrEmpty(dateFiltr))
            {
                filtr = $" ({dateFiltr}) ";
            }
            else
            {
                filtr = "";
            }

            return filtr;
        }

        /// <summary>
        /// Načte doklady z FlexiBee podle čísla dokladu, seznamu dokladů (po dávkách 100) nebo podle filtru a rozsahu dat a převede je do XDocument.
        /// </summary>
        /// <param name="FindInvoiceByOrderNumber">pokud prohledáváme fakturu na základě odkazu do objednávky, hledá se podle cisObj místo kod</param>
        public async Task<XDocument> GetDataByFilter(string FilterId, string CompanyDbName, DateTime DateFrom, DateTime DateTo, Db.DbType dbType, string FlexiBeeDokladNumber, List<string> ListOfDoklady = null, bool FindInvoiceByOrderNumber = false)
        {
            if (!String.IsNullOrEmpty(FlexiBeeDokladNumber))
            {
                // Trimming keeps stray spaces from ending up inside the quoted kod or cisObj
                // value.
                FlexiBeeDokladNumber = FlexiBeeDokladNumber.Trim();
            }

            bool skipCheckingApiName = false;
            // When Functions.IsExaltedStore accepts the API name typed on the main form, URL
            // building is told to skip its API-name check.
            if (Functions.IsExaltedStore(Program.frm1.TxtBbApiName.Text))
            {
                skipCheckingApiName = true;
            }
            
            var evidence = GetEvidenceBasedOnDbType(dbType);

            var groupFilter = "";
            var urls = new List<string>();
            // Exactly one lookup mode is used, in this priority: a single document number, then a
            // list of document codes, then the stored filter plus the date range.
            if (!string.IsNullOrEmpty(FlexiBeeDokladNumber))
            {
                // For invoices looked up through an order reference, the number is matched against
                // cisObj instead of kod.
                if (dbType == Db.DbType.Invoices & FindInvoiceByOrderNumber)
                {
                    urls.Add(PrepareUrlWithParameters(CompanyDbName, evidence, $"cisObj='{FlexiBeeDokladNumber}'", skipCheckingApiName));
                }
                else
                { 
                    urls.Add(PrepareUrlWithParameters(CompanyDbName, evidence, $"kod='{FlexiBeeDokladNumber}'", skipCheckingApiName));
                }
            }
            else
            {
                if ((ListOfDoklady?.Count ?? 0) > 0)
                {
                    // Codes are sent in batches of 100, joined with " or ", one URL per batch. For
                    // example, 250 codes give the ranges 0–99, 100–199 and 200–249, which means
                    // three requests. This path passes false for skipCheckingApiName whatever the
                    // flag above holds.
                    for (int i = 0; i < ListOfDoklady.Count; i += 100)
                    {
                        // Vezme pouze 100 položek (nebo méně, pokud zbývá méně)
                        var batch = ListOfDoklady.GetRange(i, Math.Min(100, ListOfDoklady.Count - i));
                        urls.Add(PrepareUrlWithParameters(CompanyDbName, evidence,string.Join(" or ", batch?.Select(x => $"kod='{x}'")),false));
                    }
                }
                else
                {
                    // The stored filter text is looked up by FilterId in the dictionary for the
                    // document type. For any other type groupFilter stays empty and only the date
                    // range applies.
                    if (dbType == Db.DbType.Orders)
                    {
                        groupFilter = GetObsahFiltruById(FilterId, CompanyDbName, FlexiBeeOrdersFiltersDict);
                    }
                    else if (dbType == Db.DbType.Invoices)
                    {
                        groupFilter = GetObsahFiltruById(FilterId, CompanyDbName, FlexiBeeInvoicesFiltersDict);
                    }
                    else if (dbType == Db.DbType.Vydejky)
                    {
                        groupFilter = GetObsahFiltruById(FilterId, CompanyDbName, FlexiBeeVydejkyFiltersDict);
                    }

                    groupFilter = AddDatesFiltrToCurrentFiltr(DateFrom, DateTo, groupFilter);


                    urls.Add(PrepareUrlWithParameters(CompanyDbName, evidence, groupFilter, skipCheckingApiName));
                }
            }
           

            
            JObject responseData = null;

            // Requests run one after another. The first non-null answer becomes the base object,
            // and later answers are merged into its winstrom node.
            foreach (var url in urls)
            {
                JObject questionResult =
                    await MakeGetRequest(url,
                        PrepareQueryParams(DataColumnList, evidence, false, true, Program.frm1.ChkExpeditionUseImages.Checked));
                
                if (questionResult is not null)
                {
                    if (responseData == null)
                    {
                        responseData = questionResult;
                    }
                    else
                    {
                        var EvidenceName = GetEvidenceBasedOnDbType(dbType);
                        var WinStromToken = questionResult["winstrom"];
                        var jsonResponseData = (JObject)responseData["winstrom"];

                        var (isFailed, Message) = GetErrorMessageFromJson(WinStromToken);

                        // A failed batch marks the whole merged result as failed. Its success
                        // value is replaced, and the batch message is appended after any existing
                        // message, separated by "; ".
                        if (isFailed)
                        {
                            if (jsonResponseData is not null)
                            {
                                string prePendMessage = "";
                                if (jsonResponseData["message"] != null)
                                {
                                    prePendMessage = $"{jsonResponseData["message"]}; ";
                                }
                                jsonResponseData.Remove("message");
                                jsonResponseData.Remove("success");
                                
                                
                                // Stored as the string "false", which GetErrorMessageFromJson also
                                // recognises because it compares the text without regard to case.
                                jsonResponseData.Add(new JProperty("success", "false"));
                                jsonResponseData.Add(new JProperty("message", prePendMessage + Message));
                            }
                        }
                        else
                        {
                            // On success, the records under the evidence name are appended to the
                            // base array. If the base has no such array, the records from this
                            // batch are not added.
                            var tokenEvConnected = WinStromToken[EvidenceName];
                            if (tokenEvConnected != null)
                            {
                                var evidenceArray = tokenEvConnected as JArray;
                                
                                if (evidenceArray != null && jsonResponseData[EvidenceName] != null)
                                {
                                    var responsejsonArray = jsonResponseData[EvidenceName] as JArray; 
                                    if (responsejsonArray != null)
                                    {
                                        for (int i = 0; i < evidenceArray.Count; i++)
                                        {
                                            responsejsonArray.Add(evidenceArray[i]); 
                                        }
                                    }
                                }
                            }
                        }
                    }
               
                }
            }

            // If every request returned null, responseData is still null here and is passed on as
            // null.
            var xDoc = await ConvertJsonToXDoc(responseData, dbType);

            return xDoc;
        }






        /// <summary>
        /// Reports failure only when the token is an object whose success value reads "false" in
        /// any letter case. A missing success or any other value counts as success, and Message
        /// stays empty when a failure carries no message.
        /// </summary>
        private (bool isFailed, string Message) GetErrorMessageFromJson(JToken WinStromToken)
        {
            var Message = "";
            bool isFailed = false;
            var jObj = WinStromToken as JObject;
            if (jObj is not null && jObj["success"] is not null && jObj["success"].ToString().Equals("false", StringComparison.OrdinalIgnoreCase))
            {
                isFailed = true;
                if (jObj["message"] is not null)
                {
                    Message = jObj["message"].ToString();
                };
            }
            return (isFailed,Message);
        }
    }
}
