/*
 * Fetches branch lists and manipulation-unit lists for a shipper from the Balíkobot API. Branch
 * data is read token by token from a downloaded stream rather than parsed as a whole, while unit
 * data comes from CallAsync as a JSON object. Both paths check the response's status field the
 * same way: a missing status or any value other than "200" raises a server error, and "409" raises
 * a not-supported error. For the DHL freight shipper, ADR units are fetched afterwards, given a
 * prefix and appended, and any failure in that extra call is ignored.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class Balikobot
    {
        /// <summary>
        /// Builds the resource path from the shipper, the request name and, if it is non-empty, the
        /// service. For example, shipper "a", req "b" and service "c" give "/a/b/c". Without a
        /// service the path is "/a/b".
        /// </summary>
        private async Task<List<Dictionary<string, string>>> GetBranchesStreamedAsync(string shipper, string req, string service = null)
        {
            var branches = new List<Dictionary<string, string>>();
            var resource = "/" + shipper + "/" + req;
            if (!string.IsNullOrEmpty(service))
                resource += "/" + service;

            var request = new RestRequest(resource, Method.Get);
            // Asks the API for gzip output; the stream reader below receives it already readable.
            request.AddQueryParameter("gzip", "1", true);
            // Basic authentication is added by hand as base64 of "apiUser:apiKey" rather than
            // through a RestSharp authenticator.
            request.AddHeader("Authorization", "Basic " +
                Convert.ToBase64String(Encoding.UTF8.GetBytes(apiUser + ":" + apiKey)));

            // Data source "pohoda" maps to header value "Pohoda" and "flexibee" maps to
            // "Flexibee". Any other non-empty value is sent unchanged. A null or empty source adds
            // no header. The comparisons are case-sensitive.
            if (Program.frm1.SetObj?.OtherSettings?.ActualDataSource == "pohoda")
            {
                request.AddHeader("X-Welbedor", "Pohoda");
            }
            else if (Program.frm1.SetObj?.OtherSettings?.ActualDataSource == "flexibee")
            {
                request.AddHeader("X-Welbedor", "Flexibee");
            }
            else if (!string.IsNullOrEmpty(Program.frm1.SetObj?.OtherSettings?.ActualDataSource))
            {
                request.AddHeader("X-Welbedor", Program.frm1.SetObj.OtherSettings.ActualDataSource);
            }

            // Stays null unless a top-level "status" property is read. A null status is reported
            // as an unexpected response after parsing.
            string status = null;

            // A null stream throws the credentials/retry message before any parsing. The using
            // blocks dispose the JSON reader, the stream reader and the stream in reverse order.
            using (var stream = await _BBRestSharpClient.DownloadStreamAsync(request))
            using (var sReader = new StreamReader(stream ?? throw Functions.CreateException("Balíkobot nevrátil seznam poboček. Zkontrolujte přihlašovací údaje nebo opakujte požadavek za chvíli.", EXCEPTION_SERVER_ERROR.ToString()), Encoding.UTF8))
            using (var jsonTextReader = new JsonTextReader(sReader))
            {
                while (jsonTextReader.Read())
                {
                    if (jsonTextReader.TokenType == JsonToken.PropertyName)
                    {
                        var value = (string)jsonTextReader.Value;
                        if (value == "status")
                        {
                            // Moves to the status value. ToString turns a numeric 200 into "200",
                            // so the later string comparisons work for both number and string
                            // forms.
                            jsonTextReader.Read();
                            status = jsonTextReader.Value?.ToString();
                        }
                        else if (value == REQUEST_BRANCHES && jsonTextReader.Read() && jsonTextReader.TokenType == JsonToken.StartObject)
                        {
                            // The branches object is keyed per branch. Each pass reads a key here,
                            // then the next Read moves to that key's value. The loop ends at the
                            // object's closing token.
                            while (jsonTextReader.Read() && jsonTextReader.TokenType != JsonToken.EndObject)
                            {
                                jsonTextReader.Read();
                                if (jsonTextReader.TokenType == JsonToken.StartObject)
                                {
                                    var branch = new Dictionary<string, string>();
                                    // Each branch is flattened into field-name/value pairs read in
                                    // alternating steps.
                                    while (jsonTextReader.Read() && jsonTextReader.TokenType != JsonToken.EndObject)
                                    {
                                        value = (string)jsonTextReader.Value;
                                        jsonTextReader.Read();
                                        if (jsonTextReader.TokenType == JsonToken.StartArray || jsonTextReader.TokenType == JsonToken.StartObject)
                                        {
                                            // Skip leaves the reader on the closing token of the
                                            // nested array or object. The next Read then lands on
                                            // the following field name, so nested data is dropped
                                            // without breaking the pairing.
                                            jsonTextReader.Skip();
                                            continue;
                                        }
                                        // A JSON null is stored as a null string. If a field name
                                        // repeats, the later value overwrites the earlier one.
                                        branch[value] = jsonTextReader.Value?.ToString();
                                    }
                                    branches.Add(branch);
                                }
                            }
                        }
                        else
                        {
                            // Skip on a property name also consumes its value, so unrelated
                            // top-level properties and their nested content are passed over whole.
                            jsonTextReader.Skip();
                        }
                    }
                }
            }

            // Status is checked only after the whole stream is read. On any error the branches
            // collected so far are discarded.
            if (status == null)
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu", EXCEPTION_SERVER_ERROR.ToString());

            if (status == "409")
                throw Functions.CreateException("Dopravce " + shipper + " není podporován.", EXCEPTION_NOT_SUPPORTED.ToString());
            if (status != "200")
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code = " + status, EXCEPTION_SERVER_ERROR.ToString());

            return branches;
        }

        /// <summary>
        /// Validates the shipper against GetShippers, so a null, empty or unknown code fails before
        /// any request is sent.
        /// </summary>
        public virtual async Task<List<Dictionary<string, string>>> GetManipulationUnitsAsync(string shipper)
        {
            var units = new List<Dictionary<string, string>>();

            if (string.IsNullOrEmpty(shipper) || !GetShippers().Contains(shipper))
            {
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            }

            var response = await CallAsync(REQUEST_ACTIVATED_MANIPULATIONUNITS, shipper);
            if (response["status"] == null)
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu", EXCEPTION_SERVER_ERROR.ToString());

            // Status is compared as a string after ConvertStatus, matching the checks used in the
            // streamed branch reader.
            string status = ConvertStatus(response["status"]);

            if (status == "409")
                throw Functions.CreateException("Dopravce " + shipper + " není podporován.", EXCEPTION_NOT_SUPPORTED.ToString());
            if (status != "200")
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code = " + status, EXCEPTION_SERVER_ERROR.ToString());

            // get data
            if (response["units"] != null)
            {
                // The array form keeps only entries that have both "code" and "name", and reduces
                // each one to just those two keys.
                if (response["units"] is JArray)
                {
                    var tmpUnits = (JArray)response["units"];
                    foreach (JObject unit in tmpUnits)
                    {
                        if (unit != null && unit["code"] != null && unit["name"] != null)
                        {
                            var reqDict = new Dictionary<string, string>()
                            {
                                {"code", (string)unit["code"]},
                                {"name", (string)unit["name"]}
                            };
                            units.Add(reqDict);
                        }
                    }
                }
                else
                {
                    // The object form drops the outer property names. It copies every property of
                    // each inner object as a string, so these records may carry more keys than the
                    // array form.
                    foreach (var mu in (JObject)response["units"])
                    {
                        var rec = ((JObject)mu.Value).ToDictionary<KeyValuePair<string, JToken>, string, string>(pair => pair.Key, pair => (string)pair.Value);
                        units.Add(rec);
                    }
                }
            }

            // ADR units are appended after the regular units, so the regular units always come
            // first in the result.
            if (shipper == SHIPPER_DHL_FREIGHT_EC)
            {
                // load ADR MUs
                try
                {
                    var adrUnits = await GetAdrManipulationUnitsAsync(shipper);
                    if (adrUnits != null && adrUnits.Count() > 0)
                    {
                        foreach (var adrUnit in adrUnits)
                        {
                            if (adrUnit.ContainsKey("code") && !string.IsNullOrEmpty(adrUnit["code"]))
                            {
                                // The code becomes Mu.ADR_MU_PREFIX followed by the original code,
                                // which keeps ADR units apart from regular ones with the same
                                // code. A missing or empty code is left as it is.
                                adrUnit["code"] = Mu.ADR_MU_PREFIX + adrUnit["code"];
                            }

                            units.Add(adrUnit);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // ignore error loading ADR MUs (service DHLa is not certainly launched for the user)
                }
            }

            return units;
        }

        /// <summary>
        /// Performs the same validation, status checks and two-form parsing as
        /// GetManipulationUnitsAsync, using the ADR unit request instead. It applies no prefix;
        /// that is added by the caller, which also swallows any exception thrown here.
        /// </summary>
        private async Task<List<Dictionary<string, string>>> GetAdrManipulationUnitsAsync(string shipper)
        {
            var units = new List<Dictionary<string, string>>();

            if (string.IsNullOrEmpty(shipper) || !GetShippers().Contains(shipper))
            {
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            }

            var response = await CallAsync(REQUEST_ADR_MANIPULATIONUNITS, shipper);
            if (response["status"] == null)
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu", EXCEPTION_SERVER_ERROR.ToString());

            string status = ConvertStatus(response["status"]);

            if (status == "409")
                throw Functions.CreateException("Dopravce " + shipper + " není podporován.", EXCEPTION_NOT_SUPPORTED.ToString());
            if (status != "200")
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code = " + status, EXCEPTION_SERVER_ERROR.ToString());

            // get data
            if (response["units"] != null)
            {
                if (response["units"] is JArray)
                {
                    var tmpUnits = (JArray)response["units"];
                    foreach (JObject unit in tmpUnits)
                    {
                        if (unit != null && unit["code"] != null && unit["name"] != null)
                        {
                            var reqDict = new Dictionary<string, string>()
                            {
                                {"code", (string)unit["code"]},
                                {"name", (string)unit["name"]}
                            };
                            units.Add(reqDict);
                        }
                    }
                }
                else
                {
                    foreach (var mu in (JObject)response["units"])
                    {
                        var rec = ((JObject)mu.Value).ToDictionary<KeyValuePair<string, JToken>, string, string>(pair => pair.Key, pair => (string)pair.Value);
                        units.Add(rec);
                    }
                }
            }

            return units;
        }
    }
}
