/*
 * Sends the carrier IDs of the given packages to the v3 tracking operation for one shipper and
 * returns their tracking states, keyed by carrier ID and then by state index. The request holds
 * only packages that have a carrier ID. The response's top-level status and its first package
 * entry are checked before it is read. Numeric response keys are mapped back to packages by
 * position. Failures are raised through Functions.CreateException with a numeric error code passed
 * as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace TalneZo
{
    public partial class Balikobot
    {

        public async Task<Dictionary<string, Dictionary<string, JObject>>> TrackV3Async(string shipper, List<Package> packages)
        {
            // Throws when the shipper code is null or empty; the double negation reduces to that
            // test.
            if (!string.IsNullOrEmpty(shipper) == false) throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            if (packages == null || packages.Count() == 0) throw new Exception("Bylo zadáno prázdné ID balíku.");
            var resp = new Dictionary<string, Dictionary<string, JObject>>();
            JArray invoice = new JArray();
            foreach (var p in packages)
            {
                // Packages without a carrier ID are skipped here, so the request array can be
                // shorter than the input list.
                if (string.IsNullOrEmpty(p.carrier_id)) continue;
                JObject package = new JObject
                {
                    { "id", p.carrier_id }
                };
                invoice.Add(package);
            }

            int ugconv;
            if (invoice.Count() > 0)
            {
                // The shipper code is used twice: once in the "v3/" path and once as its own
                // argument.
                var parsed = await ZavolejOperaciAsync(REQUEST_TRACK, "v3/" + shipper, shipper, packages, invoice);
                if (parsed.ContainsKey("status"))
                {
                    string status = ConvertStatus(parsed["status"]);
                    // Both 404 and 503 count as "package not found or not yet in the carrier's
                    // tracking system", not as a server error.
                    if (status == "404" || status == "503")
                    {
                        ugconv = EXCEPTION_PACKAGE_NOT_EXISTS_OR_TRANSPORTED;
                        throw Functions.CreateException("Zásilka nebyla u dopravce " + shipper + " nalezena, buďto neexistuje a nebo ještě nebyla propsaná do sledovacího systému dopravce.", Convert.ToString(ugconv));
                    }
                    // Any other top-level status except "200" is treated as an unexpected server
                    // reply.
                    if (status != "200")
                    {
                        ugconv = EXCEPTION_SERVER_ERROR;
                        throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + status + "}.", Convert.ToString(ugconv));
                    }
                        
                }
                // Only the first package entry is checked for the not-found codes; other entries
                // are handled in the loop below.
                if (parsed.ContainsKey("0") && parsed["0"] != null && parsed["0"].ContainsKey("status"))
                {
                    string packageStatus = ConvertStatus(parsed["0"]["status"]);
                    if (packageStatus == "404" || packageStatus == "503")
                    {
                        ugconv = EXCEPTION_PACKAGE_NOT_EXISTS_OR_TRANSPORTED;
                        throw Functions.CreateException("Zásilka nebyla u dopravce " + shipper + " nalezena, buďto neexistuje a nebo ještě nebyla propsaná do sledovacího systému dopravce.", Convert.ToString(ugconv));
                    }
                }
                // A reply without a non-null entry "0" is rejected, so at least one package result
                // must be present.
                if (!parsed.ContainsKey("0") || parsed["0"] == null)
                {
                    ugconv = EXCEPTION_SERVER_ERROR;
                    throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu.", Convert.ToString(ugconv));
                }
                // This uses the same filter as the request, so response key n points to the nth
                // package that has a carrier ID. For example, input [A, no ID, B] gives request
                // [A, B], and key "1" maps to B.
                var packages_list = packages.Where(p => !string.IsNullOrEmpty(p.carrier_id)).ToList();
                foreach (var parsed_package in parsed)
                {
                    int indexPackage;
                    // Only numeric keys are package results. Non-numeric keys other than "status"
                    // are ignored.
                    if (int.TryParse(parsed_package.Key, out indexPackage))
                    {
                        var states_of_package = new Dictionary<string, JObject>();
                        foreach (var states in (JObject)parsed_package.Value)
                        {
                            int tmp;
                            // Numeric keys are state entries. Re-formatting the parsed int
                            // normalises the key, so "01" is stored as "1". Values that are not
                            // objects are dropped.
                            if (int.TryParse(states.Key, out tmp))
                            {
                                JObject tmp2 = states.Value as JObject;
                                if (tmp2 != null)
                                {
                                    states_of_package[Convert.ToString(tmp)] = tmp2;
                                }
                            }
                            else if (states.Key.Equals("status", StringComparison.OrdinalIgnoreCase))
                            {
                                ugconv = EXCEPTION_SERVER_ERROR;
                                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + states.Value + "}.", Convert.ToString(ugconv));
                            }
                        }
                        // An index outside the filtered list refers to no package that was sent.
                        if (indexPackage < 0 || indexPackage >= packages_list.Count)
                        {
                            ugconv = EXCEPTION_SERVER_ERROR;
                            throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu - stav k balíku, který se nesledoval.", Convert.ToString(ugconv));
                        }

                        string balicekID = packages_list[indexPackage].carrier_id;
                        // If two packages share a carrier ID, the later entry replaces the earlier
                        // one.
                        resp[balicekID] = states_of_package;
                    }
                    else if (parsed_package.Key.Equals("status", StringComparison.OrdinalIgnoreCase))
                    {
                        ugconv = EXCEPTION_SERVER_ERROR;
                        throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code={" + parsed_package.Value?.ToString() + "}.", Convert.ToString(ugconv));
                    }
                }
            }
            else
            {
                // Reached when no package had a carrier ID, so no request is sent.
                ugconv = EXCEPTION_EMPTY_PACKAGES;
                throw Functions.CreateException("Nejsou zadaná žádná čísla balíků ke sledování.", Convert.ToString(ugconv));
            }
            return resp;
        }

    }

}
