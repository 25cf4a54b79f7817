/*
 * Sends a B2A shipment request for one or more packages of the configured shipper and turns the
 * per-package results into Package objects plus an optional shared label URL. It reads and changes
 * the shared Data dictionary: the service and customer flags must already be set, the "data"
 * options are edited in place, and Clean runs right after the request is sent. One package is sent
 * as a one-element array. Several packages are built by snapshotting the same options dictionary
 * after each round of edits, so later packages inherit changes made for earlier ones. Top-level
 * status codes map to distinct exception kinds, and per-package failures are gathered into one
 * exception.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json.Linq;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;


namespace TalneZo
{
    public partial class Balikobot
    {
        public async Task<(List<Package> Packages, Uri LabelUrl, string Notification)> B2AAddPacketsAsync(int orderNumber = 1)
        {

            // Both flags must be true, which requires the service and customer calls to have run
            // earlier on this instance.
            if (!this.Data["isService"] || !this.Data["isCustomer"])
            {
                throw new Exception("Call service and customer method before.");
            }

            if (orderNumber < 1)
            {
                throw new Exception("Počet balíků musí být celé číslo větší než 1");
            }
            
            Dictionary<string, dynamic> response = null;
            List<Package> packages = new List<Package>();
            Uri urlLabel = null;

            // The order option, or an empty string when it is null, goes into GetEid with the
            // shipper, and the result is stored as the eid request option.
            string request_id_service = this.Data["data"][OPTION_ORDER] ?? "";

            this.Data["data"]["eid"] = GetEid(this.Data["shipper"], request_id_service, true, "");
            // For this shipper the branch option is blanked, and a missing or empty insurance
            // currency falls back to the cash-on-delivery currency.
            if (this.Data["shipper"] == SHIPPER_ZASILKOVNA)
            {
                this.Data["data"][OPTION_BRANCH] = "";
                if (!this.Data["data"].ContainsKey(OPTION_INS_CURRENCY) || this.Data["data"][OPTION_INS_CURRENCY] == "")
                {
                    this.Data["data"][OPTION_INS_CURRENCY] = this.Data["data"]["cod_currency"];
                }
            }

            if (orderNumber == 1)
            {
                // Serializing and reparsing turns the dynamic dictionary into an independent
                // JObject snapshot for the request array.
                string data = JsonConvert.SerializeObject(this.Data["data"], Formatting.Indented);
                JObject packagesObj = JObject.Parse(data);
                JArray jArray = new JArray() { packagesObj };

                response = await this.OdesliZasilkyAsync(REQUEST_B2A, this.Data["shipper"], (string)this.Data["shipper"], jArray);
                // Clean runs before the response is inspected, so request state is reset even when
                // one of the exceptions below is thrown.
                this.Clean();


                // A top-level status is optional. When present, it is converted to a string, and
                // anything other than 200 throws: 409 gives a not-supported error, 403
                // not-activated, 503 server error, and any other code or a null status an
                // invalid-request error with the response serialized into the message.
                if (response.ContainsKey("status"))
                {
                    if (response["status"] == null)
                    {
                        string errors = JsonConvert.SerializeObject(response);
                        throw Functions.CreateException($"Chybná vstupní data pro přidání balíku. Errors: {errors}", EXCEPTION_INVALID_REQUEST.ToString());
                    }

                    string status_message = this.ConvertStatus(response["status"]);

                    if (status_message == "409")
                    {
                        throw Functions.CreateException(
                            "Konfigurační soubor tohoto dopravce nebo profil není vyplněn. Konflikt mezi přijatými daty u zásilky.",
                               EXCEPTION_NOT_SUPPORTED.ToString()
                        );
                    }
                    else if (status_message == "403")
                    {
                        throw Functions.CreateException(
                            "Přepravce není pro použité API klíče aktivovaný. Prosím ověřte, že máte tohoto přepravce u Balíkobotu aktivovaného.",
                               EXCEPTION_NOT_ACTIVATED.ToString()
                        );
                    }
                    else if (status_message == "503")
                    {
                        throw Functions.CreateException(
                            "Technologie dopravce není momentálně dostupná, zřejmě výpadek na straně dopravce (kód 503).",
                               EXCEPTION_SERVER_ERROR.ToString()
                        );
                    }
                    else if (status_message != "200")
                    {
                        string res = JsonConvert.SerializeObject(response);
                        throw Functions.CreateException($"Chybná vstupní data pro přidání balíku. Errors: {res}", EXCEPTION_INVALID_REQUEST.ToString());
                    }
                }


                // For a single package, the entry under key "0" must have a package_id, and it is
                // marked as not combined.
                if (response["0"]["package_id"] != null)
                {
                    response["0"]["isSdruzObj"] = false;
                }
                else
                {
                    string res_status = JsonConvert.SerializeObject(response["0"]);
                    throw Functions.CreateException($"Chybná vstupní data pro přidání balíku. Errors: {res_status}", EXCEPTION_INVALID_REQUEST.ToString());

                }
            }
            else
            {
                JArray list = new JArray();
                // Example with orderNumber 3: package 1 keeps every option including cash on
                // delivery. At i = 2 the COD price, vs and cod_currency are removed, and they stay
                // removed for package 3. For i = 2 and i = 3 the multi-package option keys are
                // cleared and refilled by SetOptionsMulti from ListOfOptionsMulti at index 0 and
                // index 1.
                for (int i = 1; i <= orderNumber; i++)
                {

                    // Each package gets its 1-based position as its order number before being
                    // snapshotted.
                    this.Data["data"][OPTION_ORDER_NUMBER] = i;

                    // zrušení hodnoty OPTION_COD_PRICE,vs a cod_currency
                    if (i == 2)
                    {
                        this.Data["data"].Remove(OPTION_COD_PRICE);
                        this.Data["data"].Remove("vs");
                        this.Data["data"].Remove("cod_currency");
                        this.Data["isCashOnDelivery"] = false;
                    }

                    if (i > 1)
                    {
                        // Clearing these keys first keeps options from the previous package from
                        // carrying over when SetOptionsMulti does not set them again.
                        RecordOptionsMulti.ListOfOptionsForMulti.ForEach(x => {
                            this.Data["data"].Remove(x);
                        });
                    }

                    if (i > 1)
                    {
                        this.Data["data"] = this.SetOptionsMulti(this.Data["data"], this.ListOfOptionsMulti, i - 2, this.Data["shipper"]);
                    }


                    // The snapshot is taken after this iteration's edits, so each array element
                    // reflects the options at that point in the loop.
                    string data = JsonConvert.SerializeObject(this.Data["data"], Formatting.Indented);
                    JObject packagesObj = JObject.Parse(data);
                  
                    list.Add(packagesObj);

                }

                response = await this.OdesliZasilkyAsync(REQUEST_B2A, this.Data["shipper"], (string)this.Data["shipper"], list);
                this.Clean();

                if (response.ContainsKey("status"))
                {
                    if (response["status"] == null)
                    {
                        string errors = JsonConvert.SerializeObject(response);
                        throw Functions.CreateException($"Chybná vstupní data pro přidání balíku. Errors: {errors}", EXCEPTION_INVALID_REQUEST.ToString());
                    }

                    string status_message = this.ConvertStatus(response["status"]);

                    if (status_message == "409")
                    {
                        throw Functions.CreateException(
                            "Konfigurační soubor tohoto dopravce nebo profil není vyplněn. Konflikt mezi přijatými daty u zásilky.",
                               EXCEPTION_NOT_SUPPORTED.ToString()
                        );
                    }
                    else if (status_message == "403")
                    {
                        throw Functions.CreateException(
                            "Přepravce není pro použité API klíče aktivovaný. Prosím ověřte, že máte tohoto přepravce u Balíkobotu aktivovaného.",
                               EXCEPTION_NOT_ACTIVATED.ToString()
                        );
                    }
                    else if (status_message == "503")
                    {
                        throw Functions.CreateException(
                            "Technologie dopravce není momentálně dostupná, zřejmě výpadek na straně dopravce (kód 503).",
                               EXCEPTION_SERVER_ERROR.ToString()
                        );
                    }
                    else if (status_message != "200")
                    {
                        string res = JsonConvert.SerializeObject(response);
                        throw Functions.CreateException($"Chybná vstupní data pro přidání balíku. Errors: {res}", EXCEPTION_INVALID_REQUEST.ToString());
                    }
                }

                // The first entry is marked as part of a combined shipment. Package ids are read
                // per entry in the loop below.
                response["0"]["isSdruzObj"] = true;
            }


            string errorMessage = "";
            // Numeric keys hold per-package results. Among other keys, only labels_url (matched
            // case-insensitively) is used, and it becomes the shared label URL.
            foreach (KeyValuePair<string, dynamic> data in response)
            {
                int number;
                if (int.TryParse(data.Key, out number))
                {
                    // An entry whose status is not "200" adds its non-empty status_message to the
                    // collected errors and produces no Package.
                    if ((string)data.Value["status"] != "200")
                    {
                        string error = data.Value["status_message"];
                        if (!string.IsNullOrEmpty(error))
                        {
                            errorMessage += error + ". ";
                        }
                        continue;
                    }

                    Package package = new Package();
                    package.carrier_id = data.Value["carrier_id"];
                    this.NastavIdBaliku(package, data.Value["package_id"]);

                    // Label and tracking URLs are optional. A missing token or a null value leaves
                    // the property unset.
                    var label_url = data.Value["label_url"];
                    if (label_url?.Value != null)
                    {
                        package.label_url = new Uri(label_url.Value);
                    }

                    var track_url = data.Value["track_url"];
                    if (track_url?.Value != null)
                    {
                        package.track_url = new Uri(track_url.Value);
                    }

                    packages.Add(package);
                }
                else
                {
                    if (data.Key.Equals("labels_url", StringComparison.OrdinalIgnoreCase))
                    {
                        urlLabel = new Uri(data.Value);
                    }
                }
            }

            // If any package failed, the whole call throws, and the packages that did succeed are
            // not returned.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                throw Functions.CreateException($"Chyba při vytváření B2A zásilky: {errorMessage}", EXCEPTION_INVALID_REQUEST.ToString());
            }

            // The notification text is always empty on success.
            return (Packages: packages, LabelUrl: urlLabel, Notification: "");
        }
    }
}
