/*
 * Wraps Balíkobot API calls on the partial Balikobot class: tracking shipment status, downloading
 * labels, ordering a pickup and viewing a pickup order. The public methods follow one path. They
 * check the shipper code and package list, build a JSON body from the packages and send it through
 * ZavolejOperaciAsync. ConvertStatus then turns the returned status into a string code. When that
 * code is not accepted, Functions.CreateException is raised with a server-error, invalid-request
 * or empty-packages category. Successful replies are reshaped into nested string dictionaries, a
 * URL string or a Svoz object for the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalneZo
{
    public partial class Balikobot
    {

        /// <summary>
        /// Poskytuje informace o nejnovějším stavu vybraných objednávek. POZOR!!! namísto statusu delivered nebo returned dostanete Ready for pickup nejdřív na pobočce, pak taky na pobočce dostanete z Balíkobotu delivered ale na pobočce ještě zákazník nevyzvedl balík.
        /// </summary>
        public async Task<Dictionary<string, Dictionary<string, string>>> TrackStatusV2Async(string shipper, List<Package> packages)
        {
            // The result is keyed by carrier_id, and each value holds the flattened fields
            // returned for that package. If a carrier_id appears twice, only the row that comes
            // later in the reply is kept.
            var response = new Dictionary<string, Dictionary<string, string>>();

            if (string.IsNullOrEmpty(shipper))
            {
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            }

            if (packages is null || packages.Count() == 0)
            {
                throw new Exception("Bylo zadáno prázdné ID balíku.");
            }

            JArray carrierIds;

            carrierIds = new JArray();

            // Packages without a carrier_id are skipped here, so the request array can be shorter
            // than packages. The reply is then matched by position in this array, not in packages.
            foreach (Package p in packages)
            {
                if (!string.IsNullOrEmpty(p.carrier_id))
                {
                    var jsonRequestPackage = new JObject { { "id", p.carrier_id } };
                    carrierIds.Add(jsonRequestPackage);
                }
            }

            if (carrierIds.Count() > 0)
            {

                // The operation path gets the "v2/" prefix, while shipper is also passed on its
                // own. The packages list is sent along with the id array.
                Dictionary<string, dynamic> responseZavol = await ZavolejOperaciAsync(REQUEST_TRACKSTATUS, "v2/" + shipper, shipper, packages, carrierIds);


                // A missing status key is accepted here; only a present code other than "200"
                // stops the call.
                if (responseZavol.ContainsKey("status"))
                {
                    string code = ConvertStatus(responseZavol["status"]);

                    if (code != "200")
                    {
                        throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + code + "}.", EXCEPTION_SERVER_ERROR.ToString());
                    }
                }

                // Row "0" must exist and be non-null; a reply without a first package row is
                // treated as a server error.
                if (!responseZavol.ContainsKey("0") || responseZavol["0"] == null)
                {
                    throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu.", EXCEPTION_SERVER_ERROR.ToString());
                }


                // This list is filtered with the same condition as the request loop, so position i
                // here matches position i in carrierIds. For example, packages A ("X1"), B (empty)
                // and C ("X3") send [X1, X3]; reply key "1" then maps to C and is stored under
                // "X3".
                List<Package> balikoPackages = packages
                                .Where(p => !string.IsNullOrEmpty(p.carrier_id))
                                .ToList();


                foreach (var responseRow in responseZavol)
                {
                    int index;
                    string carrierId;
                    if (int.TryParse(responseRow.Key, out index))
                    {
                        Dictionary<string, string> package;

                        package = new Dictionary<string, string>();

                        // Flattens one row: fields of an object nested under a numeric key are
                        // copied into the same dictionary, and other fields are copied directly. A
                        // later key with the same name overwrites an earlier one, so {"0": {"a":
                        // "1"}, "b": "2"} becomes {a: "1", b: "2"}. Values are read as strings,
                        // and a JSON null gives null.
                        foreach (var p in (JObject)responseRow.Value)
                        {
                            int subIndex;
                            if (int.TryParse(p.Key, out subIndex))
                            {
                                foreach (var s in (JObject)p.Value)
                                {
                                    package[s.Key.ToString()] = s.Value?.Value<string>();
                                }
                                continue;
                            }

                            package[p.Key.ToString()] = p.Value?.Value<string>();
                        }

                        // A numeric key outside the range of tracked packages means the reply
                        // refers to a package that was not sent.
                        if (index < 0 || index >= balikoPackages.Count())
                        {
                            throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu - stav k balíku, který se nesledoval.", EXCEPTION_SERVER_ERROR.ToString());
                        }

                        carrierId = balikoPackages[index].carrier_id;

                        response[carrierId] = package;
                    }
                    else if (responseRow.Key.Equals("status", StringComparison.OrdinalIgnoreCase))
                    {
                        string code = responseRow.Value?.ToString();

                        throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + code + "}.", EXCEPTION_SERVER_ERROR.ToString());
                    }
                }
            }
            else
            {
                // Reached when every package lacks a carrier_id, so no request is sent at all.
                throw Functions.CreateException("Nejsou zadaná žádná čísla balíků ke sledování.", EXCEPTION_EMPTY_PACKAGES.ToString());
            }

            return response;
        }






        /// <summary>
        ///  Vrací URL adresu a povoluje stažení štítků vybraných balíků. Lze stahovat štítky ze všech dopravců, kteří jsou v účtu aktivovaní.
        /// </summary>

        public async Task<string> GetLabelsAsync(string shipper, List<Package> packages)
        {
            // Unlike tracking, the shipper must also be one of those returned by GetShippers.
            if (string.IsNullOrEmpty(shipper) || !GetShippers().Contains(shipper))
            {
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            }

            if (packages is null || packages.Count() == 0)
            {
                throw new Exception("Byla zadána prázdná čísla balíků.");
            }

            // Personal pickup, own delivery and the shippers in the two branch lists get an empty
            // string without any API call.
            if (shipper == SHIPPER_OSOBNI_ODBER || shipper == SHIPPER_ROZVOZ
                || PobockyTormefenCz.Contains(shipper) || PobockyGartevioCz.Contains(shipper))
            {
                return "";
            }


            // Labels are requested by package_id, not carrier_id, and every package is included
            // with no filtering.
            List<int> packageIds = new List<int>();
            foreach (Package p in packages)
            {
                packageIds.Add(p.package_id);
            }

            var response = await ZavolejOperaciAsync(REQUEST_LABELS, shipper, shipper, packages, new JObject { { "package_ids", JArray.FromObject(packageIds) } });

            // This catches a status entry that is present but null; ConvertStatus then turns the
            // value into a comparable string.
            if (response["status"] == null)
            {
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu.", EXCEPTION_SERVER_ERROR.ToString());
            }

            // z nullable do string
            string code = ConvertStatus(response["status"]);

            // Any code other than "200" is raised with the code itself as the exception category
            // instead of the server-error constant.
            if (code != "200")
            {
                throw Functions.CreateException("Chybná data nebo chybná čísla balíků", code);
            }

            // The labels_url value is returned as the response gives it, with no URL parsing.
            return response["labels_url"];
        }




        /// <summary>
        /// Objedná svoz kuriérské zásilky. Po změně svozu je potřeba objednat svoz samostatně
        /// </summary>
        public async Task<Svoz> OrderAsync(string shipper, DateTime date, string note, List<Package> packages)
        {
            if (string.IsNullOrEmpty(shipper) || !GetShippers().Contains(shipper))
            {
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            }


            if (packages is null || packages.Count() == 0)
            {
                throw new Exception("Byla zadána prázdná čísla balíků.");
            }


            List<int> packageIds = new List<int>();
            foreach (Package p in packages)
            {
                packageIds.Add(p.package_id);
            }

            // Sends the same package_ids body as GetLabelsAsync, but with the order request type.
            var responseKoralky = await ZavolejOperaciAsync(REQUEST_ORDER, shipper, shipper, packages, new JObject { { "package_ids", JArray.FromObject(packageIds) } });

            if (responseKoralky["status"] == null)
            {
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu.", EXCEPTION_SERVER_ERROR.ToString());
            }

            // z nullable do string
            string code = ConvertStatus(responseKoralky["status"]);

            // Codes 406 and 503 get their own messages. A 406 is classed as an invalid request,
            // while a 503 is classed as a server error.
            if (code == "406")
            {
                throw Functions.CreateException("Chcete objednat svoz, ale v systému nejsou žádné balíky ke svozu.", EXCEPTION_INVALID_REQUEST.ToString());
            }

            if (code == "503")
            {
                throw Functions.CreateException("Technologie dopravce není momentálně dostupná, zřejmě výpadek na straně dopravce (kód 503).", EXCEPTION_SERVER_ERROR.ToString());
            }

            // Code 208 is accepted alongside 200, so both lead to a Svoz being built.
            if (code != "200" && code != "208")
            {
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + code + "}.", EXCEPTION_SERVER_ERROR.ToString());
            }

            Svoz svoz = new Svoz();

            NastavIdSvozu(svoz, responseKoralky);

            // The three URLs are optional. Each one present goes through new Uri, which throws
            // UriFormatException for text that is not an absolute URI, whereas UrlZOdpovedi
            // returns null in that case.
            if (responseKoralky.ContainsKey("file_url"))
            {
                svoz.file_url = new Uri(responseKoralky["file_url"]);
            }

            if (responseKoralky.ContainsKey("handover_url"))
            {
                svoz.handover_url = new Uri(responseKoralky["handover_url"]);
            }

            if (responseKoralky.ContainsKey("labels_url"))
            {
                svoz.labels_url = new Uri(responseKoralky["labels_url"]);
            }

            return svoz;

        }



        /// <summary>
        /// Prohlížení objednávky svozu
        /// </summary>
        /// <param name="orderId">ID svozu.</param>
        /// 
        public async Task<Svoz> OrderviewAsync(string shipper, long orderId)
        {
            // Zero and negative ids are rejected before the string overload is called with the
            // decimal text of the id.
            if (orderId <= 0)
            {
                throw new Exception("Bylo zadáno prázdné ID svozu.");
            }

            return await OrderviewAsync(shipper, orderId.ToString());
        }


        /// <summary>
        /// Returns null rather than throwing for a null dictionary, a missing key, a null value or
        /// text that does not parse as an absolute URI.
        /// </summary>
        private static Uri UrlZOdpovedi(Dictionary<string, object> response, string Klic)
        {
            if (response is null || !response.ContainsKey(Klic))
                return null;

            // načti surovou textovou hodnotu (pokud by hodnota byla null -> prázdný string)
            string rawValue = response[Klic]?.ToString() ?? string.Empty;

            // Whitespace around the value is trimmed before parsing, so a padded absolute URL
            // still parses. A relative path such as "labels/1.pdf" yields null.
            string normalized = rawValue.Trim();

            // zkontroluj platnost jako absolutní URL
            if (!Uri.TryCreate(normalized, UriKind.Absolute, out Uri parsedUri))
                return null;

            return parsedUri;
        }



        /// <summary>
        /// Declared virtual so a derived class can replace the orderview call. It passes null as
        /// the third argument of CallAsync and the order id as text.
        /// </summary>
        protected virtual async Task<Dictionary<string, object>> ZavolejOrderviewAsync(string shipper, string orderId)
        {
            return await CallAsync(REQUEST_ORDERVIEW, shipper, null, orderId);

        } 
    }
}
