/*
 * Sends a prepared shipment of one or more packages to the Balikobot API, either as a price query
 * or as a real add request. It then turns the reply into package objects with label and tracking
 * URLs, or into a readable cost summary. AddAsync reads shared state in Data: flags set by earlier
 * calls, the shipper code and the "data" option dictionary. It changes Data["data"] for each
 * package, passes the JSON array to OdesliZasilkyAsync and calls Clean after sending. The
 * CheckCosts flag decides both which request is sent and how the reply is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using ClosedXML.Excel.Drawings;
using System.Globalization;
using System.Web;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp;
#nullable disable

namespace TalneZo
{
    public partial class Balikobot
    {
        /// <summary>
        /// Only part of the returned tuple is filled. packages is filled only for add requests,
        /// cost_breakdown only when CheckCosts is true, and labels_url only when the reply contains
        /// a "labels_url" key.
        /// </summary>
        public async Task<(List<Package> packages, Uri labels_url, string cost_breakdown)> AddAsync(int orderNumber, bool ReturnPackagesData)
        {
            // Precondition: both the isService and isCustomer flags in Data must already be true,
            // otherwise nothing is sent.
            if (!Data["isService"] || !Data["isCustomer"])
                throw new Exception("Call service and customer method before.");

            // orderNumber is the number of packages in the shipment. Values below 1 are rejected,
            // and exactly 1 takes the single-package branch below.
            if (orderNumber < 1)
                throw new Exception("Počet balíků musí být celé číslo větší než 1");

            Dictionary<string, dynamic> result = null;
            List<Package> packages = new List<Package>();
            Uri labels_url = null;
            string cost_breakdown = "";

            // A missing order option becomes an empty string before GetEid is called. The
            // resulting eid is written into the data, so it is sent with every package and also
            // quoted in the duplicate-EID error message.
            string order = Data["data"][OPTION_ORDER] ?? "";
            string @eid = GetEid(Data["shipper"], order, false, PrefferedEid);
            Data["data"]["eid"] = @eid;

            var url = "";

            // These five shippers are addressed under a "v2/" prefix, so for example the URL
            // becomes "v2/" followed by the shipper code. All other shippers use the bare code.
            if (Data["shipper"] == SHIPPER_DHL || Data["shipper"] == SHIPPER_UPS || Data["shipper"] == SHIPPER_TNT || Data["shipper"] == SHIPPER_SPS || Data["shipper"] == SHIPPER_TOPTRANS)
            {
                url = "v2/" + Data["shipper"];
            }
            else
            {
                url = Data["shipper"];
            }

            var request = "";
            // Both request types send the same package payload. Only the endpoint differs, and the
            // CheckCosts flag is checked again after the reply to pick how it is read.
            if (CheckCosts)
            {
                request = REQUEST_TRANSPORTCOSTS;
            }
            else
            {
                request = REQUEST_ADD;
            }

            //jedna zásilka
            if (orderNumber == 1)
            {
                // With one package the order number is fixed to 1, and the current data goes out
                // as a one-element array.
                Data["data"][OPTION_ORDER_NUMBER] = orderNumber;

                var jsonData = new JArray()
                {
                    JObject.Parse(JsonConvert.SerializeObject(Data["data"], Formatting.Indented))
                };

                result = await OdesliZasilkyAsync(request, url, (string)Data["shipper"], jsonData);
                // Clean runs right after the call returns and before the reply is checked, so it
                // has already run when any of the exceptions below are thrown.
                Clean();

                if (result.ContainsKey("status"))
                {
                    // Kontrola pokud API klíče a URL není v pořádku; uživatel zadal špatné údaje
                    if (result["status"] == null)
                    {
                        var data = JsonConvert.SerializeObject(result);

                        throw Functions.CreateException("Chybná vstupní data pro přidání balíku. Errors: " + data, EXCEPTION_INVALID_REQUEST.ToString());
                    }

                    // ConvertStatus turns the status into a string for comparison. The codes 409,
                    // 403 and 503, the duplicate-EID code and every other non-200 value each throw
                    // with their own exception code.
                    string status = ConvertStatus(result["status"]);

                    if (status == "409")
                    {
                        throw Functions.CreateException("Konfigurační soubor tohoto dopravce nebo profil není vyplněn. Konflikt mezi přijatými daty u zásilky.", EXCEPTION_NOT_SUPPORTED.ToString());
                    }
                    else if (status == "403")
                    {
                        throw Functions.CreateException("Přepravce není pro použité API klíče aktivovaný. Prosím ověřte, že máte tohoto přepravce u Balíkobotu aktivovaného.", EXCEPTION_NOT_ACTIVATED.ToString());
                    }
                    else if (status == "503")
                    {
                        throw Functions.CreateException("Technologie dopravce není momentálně dostupná, zřejmě výpadek na straně dopravce (kód 503).", EXCEPTION_SERVER_ERROR.ToString());
                    }
                    else if(status == EXCEPTION_DUPLICITY_EID.ToString())
                    {
                        throw Functions.CreateException($"Pravděpodobně se pokoušíte vytvořit duplicitní štítek s již použitým EID {eid}." + (CreateNewEid ? " Zkuste vytvořit štítek znovu, vytvoří se automaticky pod novým EID." : ""), EXCEPTION_DUPLICITY_EID.ToString());
                    }
                    else if(status != "200")
                    {
                        var errors = JsonConvert.SerializeObject(result);
                        throw Functions.CreateException("Chybná vstupní data pro přidání balíku. Errors: " + errors, EXCEPTION_INVALID_REQUEST.ToString());
                    }
                }

                // For add requests the entry under key "0" must carry a package_id. Without one,
                // that entry is serialized into the error message.
                if (!CheckCosts)
                {
                    if (result["0"]["package_id"] == null)
                    {
                        var errors = JsonConvert.SerializeObject(result["0"]);

                        throw Functions.CreateException("Chybná vstupní data pro přidání balíku. Errors: " + errors, EXCEPTION_INVALID_REQUEST.ToString());
                    }
                    else
                    {
                        // The single-package path marks the first entry with isSdruzObj = false,
                        // while the multi-package path sets it to true.
                        result["0"]["isSdruzObj"] = false;
                    }
                }
            }
            else
            {
                var jsonData = new JArray();

                // Cash on delivery is split across packages only for DHL DE shipments that have
                // cash on delivery. The orderNumber > 1 test always holds in this branch.
                bool divideCod = SHIPPER_DHL_DE.Equals((string)Data["shipper"], StringComparison.OrdinalIgnoreCase) && Data["isCashOnDelivery"] == true && orderNumber > 1;
                float codPerPackage = 0.0f;
                float codFirstPackage = 0.0f;

                if (divideCod)
                {
                    float codTotal = Functions.ConvertStringWithDotToFloat(Data["data"][OPTION_COD_PRICE]?.ToString());
                    // The per-package amount is rounded to 2 decimals, and the first package takes
                    // the remainder so the parts add up to the total. Example: a total of 100 over
                    // 3 packages gives 33.33 per package and 100 - 33.33*2 = 33.34 for the first.
                    codPerPackage = (float)Math.Round((double)(codTotal / orderNumber), 2, MidpointRounding.AwayFromZero);
                    codFirstPackage = codTotal - codPerPackage * (orderNumber - 1);
                }

                // The same Data["data"] dictionary is changed in each pass, so removals made for
                // package 2 stay in effect for all later packages.
                for (int i = 1; i <= orderNumber; i++)
                {
                    Data["data"][OPTION_ORDER_NUMBER] = i;

                    if (i == 2)
                    {
                        // From package 2 on, the COD price and "vs" are dropped and Data's
                        // cash-on-delivery flag is cleared, so only the first package carries
                        // them. cod_currency is kept for Zasilkovna, Sameday and split-COD
                        // shipments.
                        Data["data"].Remove(OPTION_COD_PRICE);
                        Data["data"].Remove("vs");

                        if (Data["shipper"] != SHIPPER_ZASILKOVNA && Data["shipper"] != SHIPPER_SAMEDAY && !divideCod)
                            Data["data"].Remove("cod_currency");

                        Data["isCashOnDelivery"] = false;
                    }

                    // Each package after the first first loses the options listed in
                    // RecordOptionsMulti.ListOfOptionsForMulti. It then gets its own values from
                    // ListOfOptionsMulti at index i - 2, so package 2 uses index 0 and package 3
                    // uses index 1.
                    if (i > 1)
                        RecordOptionsMulti.ListOfOptionsForMulti.ForEach(x => Data["data"].Remove(x));

                    if (i > 1)
                        Data["data"] = SetOptionsMulti(Data["data"], ListOfOptionsMulti, i - 2, Data["shipper"]);

                    // When COD is split, the price removed at package 2 is put back in each pass:
                    // the remainder for package 1 and the rounded share for the others.
                    if (divideCod)
                        Data["data"][OPTION_COD_PRICE] = i == 1 ? codFirstPackage : codPerPackage;

                    // Serializing and parsing again makes a separate JObject. Each array element
                    // therefore keeps the data as it was in this pass, even though the dictionary
                    // changes in the next pass.
                    jsonData.Add(JObject.Parse(JsonConvert.SerializeObject(Data["data"], Formatting.Indented)));
                }

                // All packages go in a single request, and its reply is checked with the same
                // status rules as the single-package path.
                result = await OdesliZasilkyAsync(request, url, (string)Data["shipper"], jsonData);
                Clean();

                if (result.ContainsKey("status"))
                {
                    if (result["status"] == null)
                    {
                        var data = JsonConvert.SerializeObject(result);

                        throw Functions.CreateException("Chybná vstupní data pro přidání balíku. Errors: " + data, EXCEPTION_INVALID_REQUEST.ToString());
                    }

                    string status = ConvertStatus(result["status"]);

                    if (status == "409")
                    {
                        throw Functions.CreateException("Konfigurační soubor tohoto dopravce nebo profil není vyplněn. Konflikt mezi přijatými daty u zásilky.", EXCEPTION_NOT_SUPPORTED.ToString());
                    }
                    else if (status == "403")
                    {
                        throw Functions.CreateException("Přepravce není pro použité API klíče aktivovaný. Prosím ověřte, že máte tohoto přepravce u Balíkobotu aktivovaného.", EXCEPTION_NOT_ACTIVATED.ToString());
                    }
                    else if (status == "503")
                    {
                        throw Functions.CreateException("Technologie dopravce není momentálně dostupná, zřejmě výpadek na straně dopravce (kód 503).", EXCEPTION_SERVER_ERROR.ToString());
                    }
                    else if (status == EXCEPTION_DUPLICITY_EID.ToString())
                    {
                        throw Functions.CreateException($"Pravděpodobně se pokoušíte vytvořit duplicitní štítek s již použitým EID {eid}." + (CreateNewEid ? " Zkuste vytvořit štítek znovu, vytvoří se automaticky pod novým EID." : ""), EXCEPTION_DUPLICITY_EID.ToString());
                    }
                    else if (status != "200")
                    {
                        var errors = JsonConvert.SerializeObject(result);
                        throw Functions.CreateException("Chybná vstupní data pro přidání balíku. Errors: " + errors, EXCEPTION_INVALID_REQUEST.ToString());
                    }
                }

                result["0"]["isSdruzObj"] = true;
            }

            // Only reply entries whose key parses as an integer are treated as packages. Other
            // keys such as "status" are skipped.
            if (CheckCosts)
            {
                float totalCosts = 0.0f;
                string currency = "";
                var breakDown = new List<string>();
                var breakDown2 = new List<string>();

                //Přečtu info pro každý balík
                foreach (KeyValuePair<string, dynamic> package in result)
                {
                    bool success = int.TryParse(package.Key, out int b);

                    if (success)
                    {
                        if(package.Value["status"] != null)
                        {
                            //Pokud je CheckCosts true a u jakéhokoliv balíku je chyba 503, končím výjimkou
                            if (ConvertStatus(package.Value["status"]) == "503")
                            {
                                throw Functions.CreateException($"Balíkobotí funkce pro zjištění ceny vrací chybu 503. Pravděpodobně to znamená, že pro zvolenou službu dopravce nelze vypočítat cenu zásilky.", EXCEPTION_SERVER_ERROR.ToString());
                            }
                        }
                        

                        float breakDownCosts = 0.0f;

                        // costs_total is parsed with the invariant culture, so "123.50" gives
                        // 123.5. If parsing fails, TryParse leaves 0, which is still listed for
                        // that package but adds nothing to the total.
                        if (package.Value["costs_total"] != null && float.TryParse((string)package.Value["costs_total"], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out breakDownCosts))
                        {
                            totalCosts += breakDownCosts;
                        }


                        if (package.Value["currency"] != null)
                        {
                            // The last currency seen is used for the grand total. A package
                            // without its own currency is listed with the previous package's
                            // currency.
                            currency = (string)package.Value["currency"];
                        }

                        // Keys are zero-based, so the entry "0" is shown as "1. balík".
                        breakDown.Add((b + 1) + ". balík: " + breakDownCosts + " " + currency);

                        //String pro rozpad nákladů jednoho balíku-------------------------------------
                        string breakDown2String = "";

                        // costs_breakdown is read only when it is a JSON object. Among its
                        // integer-keyed items, those with both a name and a cost add one line
                        // each.
                        if (package.Value["costs_breakdown"] != null && package.Value["costs_breakdown"] is JObject)
                        {
                            //Zde projdu rozpad nákladů
                            JObject costsBreakdown = (JObject)package.Value["costs_breakdown"];

                            foreach (KeyValuePair<string, dynamic> breakDownPackage in costsBreakdown.ToObject<Dictionary<string, dynamic>>())
                            {
                                bool success2 = int.TryParse(breakDownPackage.Key, out int b2);

                                if (success2)
                                {
                                    if (breakDownPackage.Value["name"] != null && breakDownPackage.Value["cost"] != null)
                                    {
                                        breakDown2String += " " + (string)breakDownPackage.Value["name"] + ": " + (string)breakDownPackage.Value["cost"] + Environment.NewLine;
                                    }
                                }
                            }
                        }

                        // An empty string is added when there is no detail, so breakDown2 stays
                        // index-aligned with breakDown for the loop below.
                        if (!string.IsNullOrEmpty(breakDown2String))
                            breakDown2.Add("Rozpad nákladů: " + Environment.NewLine + breakDown2String);
                        else
                            breakDown2.Add("");
                    }
                }

                //vytvořím string pro celkové náklady zásilky                        
                cost_breakdown = "Celková cena všech balíků: " + totalCosts + " " + currency + Environment.NewLine + Environment.NewLine;

                // With one package, only its cost detail follows the total, because the
                // per-package line would just repeat the total. With several packages, each
                // package line is followed by its detail when it has one.
                if (breakDown.Count() == 1)
                {
                    if (breakDown2.Count() == 1)
                        cost_breakdown = cost_breakdown + breakDown2[0] + Environment.NewLine;
                }
                else if (breakDown.Count() > 1)
                {
                    for (int i = 0; i < breakDown.Count(); i++)
                    {
                        cost_breakdown = cost_breakdown + breakDown[i] + Environment.NewLine;

                        if (!string.IsNullOrEmpty(breakDown2[i]))
                            cost_breakdown = cost_breakdown + breakDown2[i] + Environment.NewLine;
                    }
                }
            }
            else
            {
                // Integer keys become Package objects, and the "labels_url" key becomes the
                // combined labels URL that is returned.
                foreach (KeyValuePair<string, dynamic> package in result)
                {
                    bool success = int.TryParse(package.Key, out int b);

                    if (success)
                    {
                        Package pack = new Package();

                        //Vracím finálního dopravce, pokud je parametr nastaven
                        if (ReturnFinalCarrierId)
                        {
                            // When ReturnFinalCarrierId is set, carrier_id_final is used if it is
                            // non-empty, otherwise carrier_id. The tracking URL below follows the
                            // same preference between track_url_final and track_url.
                            if (!string.IsNullOrEmpty((string)package.Value["carrier_id_final"]))
                                pack.carrier_id = package.Value["carrier_id_final"];
                            else
                                pack.carrier_id = package.Value["carrier_id"];
                        }
                        else
                            pack.carrier_id = package.Value["carrier_id"];

                        pack.carrier_id_swap = package.Value["carrier_id_swap"];
                        pack.consign_password = (string)package.Value[OPTION_CONSIGN_PASSWORD];
                        NastavIdBaliku(pack, package.Value["package_id"]);
                        // label_url is read without a check, while track_url is optional and stays
                        // unset when the reply leaves it empty.
                        pack.label_url = new Uri(package.Value["label_url"].Value);

                        if (ReturnFinalCarrierId)
                        {
                            if (!string.IsNullOrEmpty((string)package.Value["track_url_final"]))
                                pack.track_url = new Uri(package.Value["track_url_final"].Value);
                            else
                            {
                                if (!string.IsNullOrEmpty((string)package.Value["track_url"]))
                                    pack.track_url = new Uri(package.Value["track_url"].Value);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty((string)package.Value["track_url"]))
                                pack.track_url = new Uri(package.Value["track_url"].Value);
                        }

                        packages.Add(pack);
                    }
                    else if (package.Key.Equals("labels_url", StringComparison.OrdinalIgnoreCase))
                    {
                        labels_url = new Uri(package.Value);
                    }
                }
            }

            // For price queries packages is empty and labels_url is null. For add requests
            // cost_breakdown stays an empty string.
            return (packages, labels_url, cost_breakdown);
        }
    }
}
