/*
 * Converts values between the program's records and the remote accounting API, and sends a few
 * requests to that API. The static helpers clean up attachment file names, strip "code:" prefixes
 * and map payment forms, carriers and tracking statuses to label constants. The async instance
 * methods build nested dictionaries, pass them through PreparePostData and
 * PrepareUrlWithParameters, and send them with MakeSaveRequest or MakeGetRequest.
 * MakeInvoiceFromOrder and ConvertTalralioStatusIdToFlexiBeeLabel read controls on Program.frm1,
 * so that form must exist when they run. GetListOfSarze reads the columns idcenik, sarze and
 * evidsarze, which are the output properties that CreateUzivatelskyDotazSeznamSarzi declares for
 * its stored query.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalneZo {
    public partial class FlexiBee {

        //============== UPDATED 28.11.2023 ============================

        /// <summary>
        /// Returns a temp file path for the picture of an item attachment
        /// </summary>
        /// <param name="CenikId"></param>
        /// <param name="PrilohaId"></param>
        /// <param name="NazevSouboru"></param>
        /// <returns></returns>
        public static string CestaObrazkuPrilohy(string CenikId, string PrilohaId, string NazevSouboru) {
            // Keeps only characters for which char.IsLetterOrDigit is true, and turns null into an
            // empty string, so no part of the name can add a directory separator, a dot or a space
            // to the temp path.
            Func<string, string> sanitizeString = s => new string((s ?? "").Where(char.IsLetterOrDigit).ToArray());
            string safeItem = sanitizeString(PrilohaId);
            // Format "N" gives 32 hex digits with no hyphens, so the fallback also passes the
            // letters-and-digits rule. Each call makes a new GUID, so two calls for the same
            // attachment give different paths.
            if (string.IsNullOrEmpty(safeItem)) { // pokud po očištění nic nezbude, dáme unikátní GUID, aby se nepletly objekty
                safeItem = Guid.NewGuid().ToString("N");
            }
            string ext = "";
            // Only the text after the last dot counts: "foto.v2.jpeg" gives "jpeg", "a.JPG!" gives
            // "JPG", and a name with no dot gets no extension. Because idx is at least 0 only when
            // NazevSouboru is non-null, the Substring call below cannot see null.
            int idx = (NazevSouboru ?? "").LastIndexOf('.'); // return last index of '.'
            if (idx >= 0) {
                // The cleaned extension is cut to at most five characters, so "backup" becomes
                // "backu".
                ext = new string(sanitizeString(NazevSouboru.Substring(idx + 1)).Take(5).ToArray());
            }
            // Example: CenikId "12", PrilohaId "a-7" and NazevSouboru "x.png" give the temp folder
            // plus "fb_12_a7.png". An empty or null CenikId leaves "fb__" followed by the item
            // part.
            return Path.Combine(Path.GetTempPath(), "fb_" + sanitizeString(CenikId) + "_" + safeItem + (ext.Length > 0 ? "." + ext : ""));
        } //CestaObrazkuPrilohy()

        /// <summary>
        /// Odstraní z čárového kódu text pro FlexiBee
        /// </summary>
        /// <param name="DataWithCode"></param>
        /// <returns></returns>
        public static string RemoveCodeName(string DataWithCode) {
            // Null or empty input gives an empty string, not null.
            if (!string.IsNullOrEmpty(DataWithCode)) {
                // Splits on every colon: "code:ABC" gives "ABC", "ABC" comes back unchanged, and
                // "a:b:c" has three parts and is also returned whole. Any prefix is dropped, not
                // just "code", and "code:" on its own gives an empty string.
                string[] arr = DataWithCode.Split(':');
                if (arr != null && arr.Count() == 2) {
                    return arr[1];
                } else {
                    return DataWithCode;
                }
            } else {
                return "";
            }
        } //RemoveCodeName()

        /// <summary>
        /// Odstraní ze textu pro FlexiBee
        /// </summary>
        /// <param name="DataWithCode"></param>
        /// <returns></returns>
        public static string RemoveCode(string DataWithCode) {
            if (!string.IsNullOrEmpty(DataWithCode)) {
                // Unlike RemoveCodeName, this targets the literal "code:" without regard to letter
                // case and leaves any other colons in place.
                return Functions.Replace(DataWithCode, "code:", "", StringComparison.OrdinalIgnoreCase);
            } else {
                return "";
            }
        } //RemoveCode()

        /// <summary>
        /// Vrací pohodový kód z FB
        /// </summary>
        /// <param name="FlexiBeeCountry"></param>
        /// <returns></returns>
        private static string ConvertCountryCodeFromFlexiBee(string FlexiBeeCountry) {
            // The country value keeps its code and only the "code:" prefix is removed.
            return RemoveCode(FlexiBeeCountry); //stejné kódování jako v Pohodě
        } //ConvertCountryCodeFromFlexiBee()

        /// <summary>
        /// Add payment name for orders from FB
        /// </summary>
        /// <param name="PaymentType"></param>
        /// <returns></returns>
        private static string ConvertPaymentNameFromFlexiBee(dynamic PaymentType) {
            // Payment form may arrive as a JArray of objects or as a plain string. Only the value
            // "formaUhr.dobirka", compared without regard to case, maps to "delivery". Null input,
            // an empty array and every other form give an empty string.
            string paymentName = "";
            if (PaymentType != null) {
                if ((dynamic)PaymentType is JArray) {
                    JArray PaymentTypeJArray = (JArray)PaymentType;
                    if (PaymentTypeJArray.Count() > 0) {
                        // Only the first array element is checked, and only when it is a JObject
                        // that has a formaUhrK field.
                        if (PaymentTypeJArray[0] != null && PaymentTypeJArray[0] is JObject) {
                            if (PaymentTypeJArray[0]["formaUhrK"] != null && PaymentTypeJArray[0]["formaUhrK"].ToString().Equals("formaUhr.dobirka", StringComparison.OrdinalIgnoreCase)) {
                                paymentName = "delivery";
                            }
                        }
                    }
                } else {
                    // The is-string test runs first and stops the check, so the dynamic Equals
                    // overload with StringComparison is called only on a real string. A JValue
                    // that wraps text is not a string, so it falls through to an empty result.
                    if ((dynamic)PaymentType is string && PaymentType.Equals("formaUhr.dobirka", StringComparison.OrdinalIgnoreCase)) {
                        paymentName = "delivery";
                    }
                }
            }
            return paymentName;
        } //ConvertPaymentNameFromFlexiBee()

        /// <summary>
        /// Převod statusu z kolorek balíkobota na FlexiBee labels
        /// </summary>
        /// <param name="statusId"></param>
        /// <param name="stringStatus"></param>
        /// <returns></returns>
        public string ConvertTalralioStatusIdToFlexiBeeLabel(int statusId, string stringStatus) {
            // When the text status is just the decimal form of statusId (2 and "2"), it is cleared
            // so that the integer mapping below is used instead of the sub-status mapping.
            if (statusId.ToString() == stringStatus) {
                stringStatus = "";
            }
            // Sub-status labels are used only when StitkyTrackstatusV2Created is true, the form's
            // checkbox is ticked and a text status remains. Example: statusId 2 with "2.3" returns
            // LABEL_TRACKSTATUS_2_3, but with the checkbox off it returns LABEL_TRACKSTATUS_2.
            if (StitkyTrackstatusV2Created && Program.frm1.ChkFlexibeeUseStitkyTrackstatusV2.Checked && !string.IsNullOrEmpty(stringStatus)) {
                switch (stringStatus) {
                    case "0.1": { return LABEL_TRACKSTATUS_0_1; }
                    case "0.2": { return LABEL_TRACKSTATUS_0_2; }
                    case "0.3": { return LABEL_TRACKSTATUS_0_3; }

                    case "1.1": { return LABEL_TRACKSTATUS_1_1; }
                    case "1.2": { return LABEL_TRACKSTATUS_1_2; }

                    case "2.1": { return LABEL_TRACKSTATUS_2_1; }
                    case "2.2": { return LABEL_TRACKSTATUS_2_2; }
                    case "2.3": { return LABEL_TRACKSTATUS_2_3; }
                    case "2.4": { return LABEL_TRACKSTATUS_2_4; }
                    case "2.5": { return LABEL_TRACKSTATUS_2_5; }

                    case "3.1": { return LABEL_TRACKSTATUS_3_1; }
                    case "3.2": { return LABEL_TRACKSTATUS_3_2; }
                    case "3.3": { return LABEL_TRACKSTATUS_3_3; }

                    // A sub-status not listed above, such as "1.3", gives LABEL_TRACKSTATUS_X
                    // rather than the coarse label for its main status.
                    default: { return LABEL_TRACKSTATUS_X; }
                }
            } else {
                // Values -1 to 5 have their own labels; any other value, such as 6, gives
                // LABEL_TRACKSTATUS_X.
                switch (statusId) {
                    case -1: { return LABEL_TRACKSTATUS__1; }
                    case 0: { return LABEL_TRACKSTATUS_0; }
                    case 1: { return LABEL_TRACKSTATUS_1; }
                    case 2: { return LABEL_TRACKSTATUS_2; }
                    case 3: { return LABEL_TRACKSTATUS_3; }
                    case 4: { return LABEL_TRACKSTATUS_4; }
                    case 5: { return LABEL_TRACKSTATUS_5; }
                    default: { return LABEL_TRACKSTATUS_X; }
                }
            }
        } //ConvertTalralioStatusIdToFlexiBeeLabel()

        //============== UPDATED 29.12.2023 ============================

        /// <summary>
        /// Create a new report
        /// </summary>
        /// <param name="firma"></param>
        public async Task<List<int>> CreateUzivatelskyDotazSeznamSarzi(string firma) {
            // Declares the single integer input parameter of the stored query. Its kod
            // SARZE_IDCENIK fills the <<idcenik>> placeholder in the SQL below, and its "dotaz"
            // value links it to the query by the same "code:bb_seznam_sarze" id.
            List<Dictionary<string, string>> paramCondition = new List<Dictionary<string, string>> { new Dictionary<string, string> {
                { "id", "code:idcenik" }, // id of modified object! in FB is must with prefx code:
                { "kod", SARZE_IDCENIK },
                { "nazev", "ID ceníkové položky" },
                { "popis", "ID ceníkové položky" },
                { "typParamK", "datazTypParam.integer" },
                { "vychozi", "0" },
                { "mohutnostN", "true" },
                { "povinny", "true" },
                { "dotaz", "code:bb_seznam_sarze" }
            } };
            // Declares the output columns of the query and their types. GetListOfSarze reads
            // SARZE_IDCENIK, sarze and evidsarze from the returned rows, so renaming a kod here
            // also changes what that method must read.
            List<Dictionary<string, string>> paramProperties = new List<Dictionary<string, string>> { new Dictionary<string, string> {
                { "id", "code:pocet" },
                { "kod", "pocet" },
                { "nazev", "pocet" },
                { "typPropK", "datazTypParam.numeric" },
                { "hideColumn", "false" },
                { "dotaz", "code:bb_seznam_sarze" }
            }, new Dictionary<string, string> {
                { "id", "code:idcenik" },
                { "kod", SARZE_IDCENIK },
                { "nazev", SARZE_IDCENIK },
                { "typPropK", "datazTypParam.integer" },
                { "hideColumn", "false" },
                { "dotaz", "code:bb_seznam_sarze" }
            }, new Dictionary<string, string> {
                { "id", "code:sarze" },
                { "kod", "sarze" },
                { "nazev", "sarze" },
                { "typPropK", "datazTypParam.string" },
                { "hideColumn", "false" },
                { "dotaz", "code:bb_seznam_sarze" }
            }, new Dictionary<string, string> {
                { "id", "code:evidsarze" },
                { "kod", "evidsarze" },
                { "nazev", "evidsarze" },
                { "typPropK", "datazTypParam.logic" },
                { "hideColumn", "false" },
                { "dotaz", "code:bb_seznam_sarze" }
            } };

            // The query selects every column of dpolskladf for the item ids passed in. All flag
            // values are sent as strings, including "false".
            Dictionary<string, dynamic> uzivatelskyDotazObj = new Dictionary<string, dynamic> {
                { "uzivatelsky-dotaz", new List<Dictionary<string, dynamic>> { new Dictionary<string, dynamic> {
                    { "id", "code:bb_seznam_sarze" }, // id of modified object! in FB is must with prefx code:
                    { "kod", SARZE_CODE },
                    { "nazev", "Seznam šarží" },
                    { "popis", "Seznam šarží pro ceníkové položky" },
                    { "dotaz", "Select * from dpolskladf " +
                                " where idcenik in (<<idcenik>>)" },
                    { "privatni", "false" },
                    { "params", paramCondition },
                    { "props", paramProperties }
                } } }
            };
            try {
                // The request is a PUT on the uzivatelsky-dotaz evidence, and the object is
                // addressed by its code: id. The method returns whatever id list MakeSaveRequest
                // yields.
                JObject postData = PreparePostData(uzivatelskyDotazObj);
                string url = PrepareUrlWithParameters(firma, "uzivatelsky-dotaz", "", false);
                return await MakeSaveRequest(url, postData, Method.Put, true);
            } catch (Exception er) {
                // Rethrows with only the message, so callers receive a plain Exception without the
                // inner exception or its type.
                throw new Exception(er.Message);
            }
        } //CreateUzivatelskyDotazSeznamSarzi()

        //============== UPDATED 17.02.2024 ============================

        /// <summary>
        /// Create an invoice based on the order
        /// </summary>
        /// <param name="firma"></param>
        /// <param name="order"></param>
        /// <param name="makeVydejka"></param>
        public async Task<string> MakeInvoiceFromOrder(string firma, Record order, bool makeVydejka) {
            // An empty string means success. Otherwise the string holds the error text.
            string lErrors = "";
            List<Dictionary<string, dynamic>> polozkyObchDokladu = new List<Dictionary<string, dynamic>>();
            // For an issue slip (makeVydejka), only stock items are sent, whatever their amount,
            // including zero. For an invoice, every line with a non-zero amount is sent, stock
            // item or not. Each amount is formatted with three decimals by
            // Functions.ConvertFloatToString.
            foreach (RecordItem oi in order.ListOfItems) {
                if (makeVydejka) {
                    if (oi.FB_IsSkladovaPolozka) {
                        polozkyObchDokladu.Add(new Dictionary<string, dynamic> {
                            { "id" , oi.Id },
                            { "mj" , Functions.ConvertFloatToString(oi.Amount, 3) }
                        });
                    }
                } else {
                    if (oi.Amount != 0) {
                        polozkyObchDokladu.Add(new Dictionary<string, dynamic> {
                            { "id" , oi.Id },
                            { "mj" , Functions.ConvertFloatToString(oi.Amount, 3) }
                        });
                    }
                }
            }
            Dictionary<string, dynamic> realizaceObj = new Dictionary<string, dynamic> {
                { POLOZKY_OBCH_DOKLADU , polozkyObchDokladu }
            };
            // An issue slip always gets the document type "code:REKLAMACE". An invoice takes its
            // type from the combo box, and typDokl is left out when nothing is selected or the
            // selection is EPMTY_TYPE.
            if (makeVydejka) {
                realizaceObj.Add("typDokl", "code:REKLAMACE");
            } else {
                if (!string.IsNullOrEmpty(Program.frm1.CmbFlexiBeeIssuedInvoicesTypes.SelectedValue?.ToString()) && Program.frm1.CmbFlexiBeeIssuedInvoicesTypes.SelectedValue.ToString() != EPMTY_TYPE) {
                    realizaceObj.Add("typDokl", "code:" + Program.frm1.CmbFlexiBeeIssuedInvoicesTypes.SelectedValue.ToString());
                }
                if (Program.frm1.ChkFlexiFaZObjSetDUZPFromDateObj.Checked) {
                    // Both DUZP fields are set to the order's issue date as yyyy-MM-dd.
                    realizaceObj.Add("duzpPuv", order.IssueDate.ToString("yyyy-MM-dd"));
                    realizaceObj.Add("duzpUcto", order.IssueDate.ToString("yyyy-MM-dd"));
                }
                if (Program.frm1.ChkFlexiFaZObjOdecistZalohy.Checked) {
                    realizaceObj.Add("odpocetZaloh", true);
                }
            }
            // This applies to both issue slips and invoices, and only when the order has a number.
            if (Program.frm1.ChkFlexiFaZObjMakeVSFromNumberOrder.Checked && !string.IsNullOrEmpty(order.NumberOrder)) {
                realizaceObj.Add("varSym", order.NumberOrder);
            }

            try {
                // A due date is added only for invoices, only when Functions.IsDallavel accepts
                // the API name, and only when the order has a partner code. It is counted from
                // today, not from the order date: with splatDny 14 it is today plus 14 days. A
                // result of 0 or less leaves datSplat out.
                if (!makeVydejka && Functions.IsDallavel(Program.frm1.TxtBbApiName.Text) && !string.IsNullOrEmpty(order.FBFirmaCode)) {
                    int intSplatnost = await GetSplatnostFromAddressbook(order.FBFirmaCode, firma);
                    if (intSplatnost > 0) {
                        realizaceObj.Add("datSplat", DateTime.Now.AddDays(intSplatnost).ToString("yyyy-MM-dd"));
                    }
                }
                // The update targets the received order named by "code:" plus PohodaNumber.
                // realizaceObj@type picks whether an issue slip or an issued invoice is created
                // from it, and realizaceObj carries the lines and options built above.
                Dictionary<string, dynamic> objToUpdate = new Dictionary<string, dynamic> {
                    { FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA, new Dictionary<string, dynamic> {
                        { "id" , "code:"+order.PohodaNumber },
                        { "realizaceObj@type" , (makeVydejka ? FLEXIBEE_EVIDENCE_VYDEJKA : FLEXIBEE_EVIDENCE_FAKTURA_VYDANA) },
                        { "realizaceObj" , realizaceObj },
                    } }
                };
                JObject postData = PreparePostData(objToUpdate);
                string url = PrepareUrlWithParameters(firma, FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA, "", false);
                List<int> returnedIds = await MakeSaveRequest(url, postData, Method.Put, true);
                // Success counts only when exactly one id comes back and it equals order.PohodaId.
                // Any other result gives a fixed error message instead of an exception.
                if (returnedIds == null || returnedIds.Count() != 1 || returnedIds[0] != order.PohodaId) {
                    lErrors = "Faktura k objednávce asi nebyla vytvořena.";
                }
            } catch (Exception er) {
                // Exceptions, including those from GetSplatnostFromAddressbook, end up in the
                // returned string and are not thrown to the caller.
                lErrors = er.Message;
            }
            return lErrors;
        } //MakeInvoiceFromOrder()

        /// <summary>
        /// Prepare ListOfSarze
        /// </summary>
        /// <param name="CenikIds"></param>
        /// <param name="firma"></param>
        public async Task<Dictionary<int, HashSet<EvidencniCisloFlexiBee>>> GetListOfSarze(HashSet<int> CenikIds, string firma, string UzivatelskyDotazId) {
            // ListOfSarze maps an item id to its batches. ItemsInSadyIds maps the id of a set or
            // kit item to the ids of its components.
            Dictionary<int, HashSet<EvidencniCisloFlexiBee>> ListOfSarze = new Dictionary<int, HashSet<EvidencniCisloFlexiBee>>();
            Dictionary<int, HashSet<int>> ItemsInSadyIds = new Dictionary<int, HashSet<int>>();
            try {
                // Kit resolution runs only when Functions.IsNormeRio accepts the API name.
                // Otherwise the ids are queried as given.
                if (Functions.IsNormeRio(Program.frm1.TxtBbApiName.Text)) {
                    string normeRioUrl = PrepareUrlWithParameters(firma, "cenik/(id in (" + string.Join(",", CenikIds) + "))", "", false);
                    // Asks only for id, name and the kit components with their item id.
                    // use-internal-id makes each component return cenik@internalId, and the limit
                    // allows up to 10000 rows.
                    normeRioUrl += "?detail=custom:id,nazev,sady-a-komplety(cenik(id,kod))&use-internal-id=true&limit=10000";
                    JObject jsonReturnedNormeRio = await MakeGetRequest(normeRioUrl, PrepareQueryParams());
                    if (jsonReturnedNormeRio != null && jsonReturnedNormeRio["winstrom"] != null && jsonReturnedNormeRio["winstrom"][CENIK] != null && jsonReturnedNormeRio["winstrom"][CENIK] is JArray) {
                        JArray jsonResultsItemRows = (JArray)jsonReturnedNormeRio["winstrom"][CENIK];
                        if (jsonResultsItemRows != null) {
                            foreach (JObject jsonResultsItemRow in jsonResultsItemRows.Cast<JObject>()) {
                                if (jsonResultsItemRow != null && jsonResultsItemRow["sady-a-komplety"] != null && jsonResultsItemRow["sady-a-komplety"] is JArray) {
                                    JArray jsonResultsViewRows = (JArray)jsonResultsItemRow["sady-a-komplety"];
                                    if (jsonResultsViewRows != null && jsonResultsViewRows?.Count > 0) {
                                        HashSet<int> tmpListOfCenikIds = new HashSet<int>();
                                        foreach (JObject jsonResultsViewRow in jsonResultsViewRows.Cast<JObject>()) {
                                            // Components whose internal id is missing or does not
                                            // parse as an integer are skipped.
                                            if (jsonResultsViewRow != null && jsonResultsViewRow["cenik@internalId"] != null && !string.IsNullOrEmpty(jsonResultsViewRow["cenik@internalId"].ToString()) && int.TryParse(jsonResultsViewRow["cenik@internalId"].ToString(), out int CenikId)) {
                                                tmpListOfCenikIds.Add(CenikId);
                                            }
                                        }
                                        if (tmpListOfCenikIds != null && tmpListOfCenikIds.Count() > 0) {
                                            // The (int) cast of the kit's "id" token throws if the
                                            // token is missing or not numeric, and the outer catch
                                            // then rethrows that error.
                                            ItemsInSadyIds.Add((int)jsonResultsItemRow["id"] , tmpListOfCenikIds);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This changes the caller's set: components are added and the kits themselves
                    // are removed. Example: {10, 20}, where 10 is a kit of 11 and 12, becomes {20,
                    // 11, 12}.
                    CenikIds.UnionWith(ItemsInSadyIds.Values.SelectMany(x => x).ToHashSet());
                    CenikIds.ExceptWith(ItemsInSadyIds.Keys);
                }
                // Each id becomes its own repeated parameter, for example
                // "idcenik=20&idcenik=11&idcenik=12", to fill the query's <<idcenik>> list.
                List<string> l = CenikIds?.Select(c => "idcenik=" + c).ToList();
                string CenikIdsForQueryParam = string.Join("&", l);
                string url = PrepareUrlWithParameters(firma, "uzivatelsky-dotaz/" + UzivatelskyDotazId + "/call", "", false);
                url += "?" + CenikIdsForQueryParam;
                JObject jsonReturned = await MakeGetRequest(url, PrepareQueryParams());
                if (jsonReturned != null && jsonReturned["winstrom"] != null && jsonReturned["winstrom"]["DotazView"] != null && jsonReturned["winstrom"]["DotazView"] is JArray) {
                    JArray resultsViewRows = (JArray)jsonReturned["winstrom"]["DotazView"];
                    if (resultsViewRows != null) {
                        foreach (JObject resultsViewRow in resultsViewRows.Cast<JObject>()) {
                            // A row is used only when it has an item id and evidsarze reads
                            // "true", ignoring case, and the next check also requires a non-empty
                            // batch number.
                            if (resultsViewRow != null && resultsViewRow[SARZE_IDCENIK] != null && !string.IsNullOrEmpty(resultsViewRow[SARZE_IDCENIK].ToString()) && resultsViewRow["evidsarze"] != null && !string.IsNullOrEmpty(resultsViewRow["evidsarze"].ToString()) && resultsViewRow["evidsarze"].ToString().Equals("true", StringComparison.OrdinalIgnoreCase)) {
                                if (resultsViewRow["sarze"] != null && !string.IsNullOrEmpty(resultsViewRow["sarze"].ToString())) {
                                    string Sarze = resultsViewRow["sarze"].ToString();
                                    if(int.TryParse(resultsViewRow[SARZE_IDCENIK].ToString(), out int IdCenikInt)) {
                                        // The batch Id is derived from the batch text by
                                        // Functions.GenerateIntFromString, and StockItemId keeps
                                        // the item the row belongs to.
                                        EvidencniCisloFlexiBee TmpSarze = new EvidencniCisloFlexiBee { Id = Functions.GenerateIntFromString(Sarze), Cislo = Sarze, StockItemId = IdCenikInt };
                                        // A kit component's batch is also filed under its kit.
                                        // FirstOrDefault picks one kit, so a component found in
                                        // several kits is filed under only one of them. The same
                                        // TmpSarze instance is shared by both sets.
                                        if (ItemsInSadyIds.Values.Any(set => set.Contains(IdCenikInt))) {
                                            int mainCenikId = ItemsInSadyIds.Where(kvp => kvp.Value.Contains(IdCenikInt)).Select(kvp => kvp.Key).FirstOrDefault();
                                            if(ListOfSarze.ContainsKey(mainCenikId) && ListOfSarze[mainCenikId] != null && ListOfSarze[mainCenikId].Count() > 0) {
                                                // Duplicates are found by comparing the batch text
                                                // exactly, not through the HashSet, so a batch
                                                // number appears at most once per item.
                                                if(null == ListOfSarze[mainCenikId].Where(x => !string.IsNullOrEmpty(x.Cislo) && x.Cislo.Equals(Sarze)).FirstOrDefault()) {
                                                    ListOfSarze[mainCenikId].Add(TmpSarze);
                                                }
                                            } else {
                                                ListOfSarze[mainCenikId] = new HashSet<EvidencniCisloFlexiBee> { TmpSarze };
                                            }
                                        }
                                        // Example: component 11 with batch "B1" of kit 10 ends up
                                        // in both ListOfSarze[10] and ListOfSarze[11]. Items with
                                        // no matching rows get no key at all.
                                        if (ListOfSarze.ContainsKey(IdCenikInt) && ListOfSarze[IdCenikInt] != null && ListOfSarze[IdCenikInt].Count() > 0) {
                                            if (null == ListOfSarze[IdCenikInt].Where(x => !string.IsNullOrEmpty(x.Cislo) && x.Cislo.Equals(Sarze)).FirstOrDefault()) {
                                                ListOfSarze[IdCenikInt].Add(TmpSarze);
                                            }
                                        } else {
                                            ListOfSarze[IdCenikInt] = new HashSet<EvidencniCisloFlexiBee> { TmpSarze };
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception er) {
                // Rethrows with only the message, as in the other request methods here.
                throw new Exception(er.Message);
            }
            return ListOfSarze;
        } //GetListOfSarze()

        /// <summary>
        /// Load splatnost (days) of the partner from the address book
        /// </summary>
        /// <param name="firmaCode"></param>
        /// <param name="firma"></param>
        /// <returns></returns>
        public async Task<int> GetSplatnostFromAddressbook(string firmaCode, string firma) {
            int splatnost = 0;
            try {
                // Looks up the partner in the address book by its exact code and asks only for the
                // splatDny field.
                string url = PrepareUrlWithParameters(firma, "adresar", "kod='" + firmaCode + "'", false);
                JObject jsonReturned = await MakeGetRequest(url, PrepareQueryParams(new List<string>(){
                    "splatDny"
                }, "", true, false, false));
                if (jsonReturned != null && jsonReturned["winstrom"] != null && jsonReturned["winstrom"]["adresar"] != null && jsonReturned["winstrom"]["adresar"] is JArray) {
                    JArray items = (JArray)jsonReturned["winstrom"]["adresar"];
                    // Exactly one match is needed. No match or several matches leave the result at
                    // 0.
                    if (items != null && items.Count() == 1) {
                        if (items[0]["splatDny"] != null) {
                            // Text that does not parse also gives 0, and MakeInvoiceFromOrder
                            // treats 0 as "no due date".
                            _ = int.TryParse((string)items[0]["splatDny"], out splatnost);
                        }
                    }
                }
            } catch (Exception er) {
                throw new Exception(er.Message);
            }
            return splatnost;
        } //GetSplatnostFromAddressbook()

        /// <summary>
        /// Convert specific shipper to kolorka
        /// </summary>
        /// <param name="shipper"></param>
        /// <param name="actualLabel"></param>
        /// <returns></returns>
        public static string GetKolorkyLabel(string shipper, string actualLabel) {
            // Compares case-sensitively: "osobni_odber" gives LABEL_TRACKSTATUS_2_3 and "rozvoz"
            // gives LABEL_TRACKSTATUS_2_2. Any other value, including null, returns actualLabel
            // unchanged, so a label chosen by ConvertTalralioStatusIdToFlexiBeeLabel is kept.
            if (shipper == "osobni_odber") {
                return LABEL_TRACKSTATUS_2_3;
            } else if (shipper == "rozvoz") {
                return LABEL_TRACKSTATUS_2_2;
            } else {
                return actualLabel;
            }
        } //GetKolorkyLabel()

    }
}
