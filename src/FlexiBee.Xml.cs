/*
 * Converts a FlexiBee JSON reply for one document type into an XML responsePack that uses the
 * version_2 schema namespaces. ConvertJsonToXDoc builds, for each document under "winstrom", a
 * header, a detail and a summary; it calls ItemElement once per item that is not cancelled.
 * ItemElement reads the first price-list record of an item, turns weights into kilograms and picks
 * a stock position. It may also fetch an image through GetObrazekPrilohy, which caches the file on
 * disk. Form checkboxes and the API name are read at call time and change the output. A bad reply
 * gives a pack with state "error" rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace TalneZo
{
    public partial class FlexiBee
    {
        /// <summary>
        /// Převede odpověď FlexiBee ({"winstrom":{evidence:[...]}}) na responsePack ve tvaru Pohody
        /// (objednávky, faktury nebo výdejky) s rozšířeními fb_* pro hlavičku a položky.
        /// </summary>
        public async Task<XDocument> ConvertJsonToXDoc(JObject root, Db.DbType dbType)
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            // These four namespaces are the same for every agenda; only the agenda namespace built
            // below changes with the document type.
            XNamespace typ = @"http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace rsp = @"http://www.stormware.cz/schema/version_2/response.xsd";
            XNamespace dat = @"http://www.stormware.cz/schema/version_2/data.xsd";
            XNamespace lst = @"http://www.stormware.cz/schema/version_2/list.xsd";

            string agendaName;
            // agendaName sets every document-level element name: Invoices gives "invoice", Vydejky
            // gives "prevodka" or "vydejka" depending on Db.IsPrevodkyDb and the API name, and any
            // other type gives "order".
            if (dbType == Db.DbType.Invoices)
            {
                agendaName = "invoice";
            }
            else if (dbType == Db.DbType.Vydejky)
            {
                agendaName = Db.IsPrevodkyDb(dbType, Program.frm1.TxtBbApiName.Text) ? "prevodka" : "vydejka";
            }
            else
            {
                agendaName = "order";
            }
            // For example, "invoice" gives the namespace ".../invoice.xsd", the document element
            // lst:invoice and the child names invoiceHeader, invoiceDetail, invoiceItem and
            // invoiceSummary.
            XNamespace ns = @"http://www.stormware.cz/schema/version_2/" + agendaName + ".xsd";
            XName dokladName = lst + agendaName;
            XName headerName = ns + (agendaName + "Header");
            XName detailName = ns + (agendaName + "Detail");
            XName itemName = ns + (agendaName + "Item");
            XName summaryName = ns + (agendaName + "Summary");

            // The agenda prefix is the first three letters of agendaName, so "invoice" becomes
            // "inv" and "vydejka" becomes "vyd"; all four possible names are long enough for
            // Substring(0, 3).
            XElement responsePack = new XElement(dat + "responsePack", new XAttribute(XNamespace.Xmlns + "rsp", rsp), new XAttribute(XNamespace.Xmlns + "lst", lst), new XAttribute(XNamespace.Xmlns + agendaName.Substring(0, 3), ns), new XAttribute(XNamespace.Xmlns + "typ", typ));
            doc.Add(responsePack);

            string evidence = GetEvidenceBasedOnDbType(dbType);
            // When "winstrom" is missing or is not an object, the root element is still present,
            // so callers can read the state and note attributes instead of handling a null
            // document.
            JObject winstrom = root?["winstrom"] as JObject;
            if (winstrom == null)
            {
                responsePack.Add(new XAttribute("state", "error"), new XAttribute("note", "FlexiBee nevrátilo žádná data."));
                return doc;
            }
            // A failure reported inside the reply stops the conversion with state "error" and the
            // message in the note; no documents are added.
            var (isFailed, message) = GetErrorMessageFromJson(winstrom);
            if (isFailed)
            {
                responsePack.Add(new XAttribute("state", "error"), new XAttribute("note", "Chyba při načtení dokladů z FlexiBee: " + message));
                return doc;
            }
            responsePack.Add(new XAttribute("state", "ok"), new XAttribute("note", ""));

            string itemsEvidence = GetItemsEvidence(evidence);
            string apiName = Program.frm1.TxtBbApiName.Text;
            // When the settings or the default currency are missing, defaultCurrency is null and
            // every document is treated as home currency.
            string defaultCurrency = Program.frm1.SetObj?.OtherSettings?.DefaultCurrency;

            // When the evidence property is missing or is not an array, the loop does not run and
            // the pack stays "ok" with no documents; array entries that are not objects are
            // skipped.
            IEnumerable<JObject> doklady = (winstrom[evidence] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>();
            foreach (JObject jo in doklady)
            {
                XElement doklad = new XElement(dokladName);
                XElement header = new XElement(headerName);

                string kod = (string)jo["kod"];
                header.Add(new XElement(ns + "id", (string)jo["id"]));
                header.Add(new XElement(ns + "number", new XElement(typ + "numberRequested", kod)));
                string datVyst = (string)jo["datVyst"];
                if (!string.IsNullOrEmpty(datVyst))
                {
                    // Only the first ten characters are kept, which drops anything after a
                    // yyyy-MM-dd date part.
                    header.Add(new XElement(ns + "date", datVyst.Length > 10 ? datVyst.Substring(0, 10) : datVyst));
                }
                // The order number comes from cisObj, and from cisDosle only when cisObj is null
                // or empty.
                string numberOrder = (string)jo["cisObj"];
                if (string.IsNullOrEmpty(numberOrder))
                {
                    numberOrder = (string)jo["cisDosle"];
                }
                header.Add(new XElement(ns + "numberOrder", numberOrder ?? ""));
                header.Add(new XElement(ns + "symVar", (string)jo["varSym"] ?? ""));
                header.Add(new XElement(ns + "text", (string)jo["popis"] ?? ""));
                header.Add(new XElement(ns + "note", (string)jo["uvodTxt"] ?? ""));
                // The internal note joins poznam and doprava with a line break and leaves out the
                // empty ones, so it is empty when both are empty.
                header.Add(new XElement(ns + "intNote", string.Join(Environment.NewLine, new[] { (string)jo["poznam"], (string)jo["doprava"] }.Where(x => !string.IsNullOrEmpty(x)))));

                // adresy
                XElement partnerIdentity = new XElement(ns + "partnerIdentity");
                string kontaktJmeno = (string)jo["kontaktJmeno"];
                string kontaktTel = (string)jo["kontaktTel"];
                string kontaktEmail = (string)jo["kontaktEmail"];
                string nazFirmy = (string)jo["nazFirmy"];

                // The delivery place can arrive as an array or as a single object; from an array
                // only the first object is used.
                JObject mistUrc = (jo["mistUrc"] as JArray)?.OfType<JObject>().FirstOrDefault() ?? jo["mistUrc"] as JObject;
                if (mistUrc != null)
                {
                    JObject osoba = (mistUrc["kontaktOsoba"] as JArray)?.OfType<JObject>().FirstOrDefault() ?? mistUrc["kontaktOsoba"] as JObject;
                    // The person's name is jmeno and prijmeni joined with a space. The phone is
                    // the mobile number, or tel when no mobile is given, and the document-level
                    // contact is used when the person has no phone or email.
                    string osobaJmeno = string.Join(" ", new[] { (string)osoba?["jmeno"], (string)osoba?["prijmeni"] }.Where(x => !string.IsNullOrEmpty(x)));
                    string osobaTel = (string)osoba?["mobil"];
                    if (string.IsNullOrEmpty(osobaTel))
                    {
                        osobaTel = (string)osoba?["tel"];
                    }
                    string osobaEmail = (string)osoba?["email"];
                    // With a person name, the place name goes into company and the person into
                    // name; without one, the place name becomes the name and company stays empty.
                    partnerIdentity.Add(AddressElement(typ, "shipToAddress",
                        string.IsNullOrEmpty(osobaJmeno) ? "" : (string)mistUrc["nazev"],
                        string.IsNullOrEmpty(osobaJmeno) ? (string)mistUrc["nazev"] : osobaJmeno,
                        (string)mistUrc["ulice"], (string)mistUrc["mesto"], (string)mistUrc["psc"], ConvertCountryCodeFromFlexiBee((string)mistUrc["stat"]),
                        string.IsNullOrEmpty(osobaTel) ? kontaktTel : osobaTel, string.IsNullOrEmpty(osobaEmail) ? kontaktEmail : osobaEmail));
                }
                else if (!JsonBool(jo["postovniShodna"], true) && (!string.IsNullOrEmpty((string)jo["faNazev"]) || !string.IsNullOrEmpty((string)jo["faUlice"]) || !string.IsNullOrEmpty((string)jo["faMesto"])))
                {
                    // Without a delivery place, the invoice address becomes the ship-to address
                    // only when postovniShodna is explicitly false and at least one of name,
                    // street or city is filled. A missing postovniShodna counts as true, and then
                    // no shipToAddress is written.
                    partnerIdentity.Add(AddressElement(typ, "shipToAddress",
                        "", (string)jo["faNazev"],
                        (string)jo["faUlice"], (string)jo["faMesto"], (string)jo["faPsc"], ConvertCountryCodeFromFlexiBee((string)jo["faStat"]),
                        kontaktTel, kontaktEmail));
                }

                string adrCompany = "";
                string adrName = nazFirmy;
                // When this checkbox is on and a contact name exists, the firm name moves to
                // company and the contact becomes the name; otherwise the firm name is the name
                // and company is empty.
                if (Program.frm1.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.Checked && !string.IsNullOrEmpty(kontaktJmeno))
                {
                    adrCompany = nazFirmy;
                    adrName = kontaktJmeno;
                }
                partnerIdentity.Add(AddressElement(typ, "address", adrCompany, adrName,
                    (string)jo["ulice"], (string)jo["mesto"], (string)jo["psc"], ConvertCountryCodeFromFlexiBee((string)jo["stat"]), kontaktTel, kontaktEmail));
                header.Add(partnerIdentity);

                // úhrada a doprava
                JToken formaUhrady = jo["formaUhradyCis"];
                string paymentName = ConvertPaymentNameFromFlexiBee(formaUhrady);
                // When formaUhradyCis is a plain value, its own code is used as the payment id;
                // otherwise the id comes from the "@showAs" companion field.
                string paymentIds = formaUhrady is JValue ? RemoveCode((string)formaUhrady) : RemoveCode((string)jo["formaUhradyCis@showAs"]);
                // For issue notes this checkbox replaces any mapped payment with "delivery".
                if (dbType == Db.DbType.Vydejky && Program.frm1.ChkFlexibeeVydejkyDobirka.Checked)
                {
                    paymentName = "delivery";
                }
                // For this API name, documents that are not issue notes get
                // "exalted_empty_payment" when the payment is missing, null, an empty array or an
                // empty string; this overrides the mapped name.
                if (Functions.IsExaltedStore(apiName) && dbType != Db.DbType.Vydejky && (formaUhrady == null || formaUhrady.Type == JTokenType.Null || (formaUhrady is JArray fu && fu.Count == 0) || (formaUhrady is JValue && string.IsNullOrEmpty((string)formaUhrady))))
                {
                    paymentName = "exalted_empty_payment";
                }
                header.Add(new XElement(ns + "paymentType", new XElement(typ + "paymentType", paymentName), new XElement(typ + "ids", paymentIds ?? "")));

                // The carrier element is written only when the transport code is not empty.
                string formaDopravy = RemoveCode((string)jo["formaDopravy"]);
                if (!string.IsNullOrEmpty(formaDopravy))
                {
                    header.Add(new XElement(ns + "carrier", new XElement(typ + "ids", formaDopravy)));
                }

                string currency = RemoveCode((string)jo["mena"]);
                // Currencies are compared without regard to case: mena "EUR" against default "CZK"
                // is foreign, while "czk" against "CZK" is home.
                bool foreignCurrency = !string.IsNullOrEmpty(currency) && !string.IsNullOrEmpty(defaultCurrency) && !currency.Equals(defaultCurrency, StringComparison.OrdinalIgnoreCase);

                // The remaining amount comes from zbyvaUhradit, or from sumCelkemBezZaloh when
                // that is absent; with neither field no liquidation is written. Foreign documents
                // read the "Men" variant, for example "zbyvaUhraditMen".
                string liquidationField = jo["zbyvaUhradit"] != null ? "zbyvaUhradit" : (jo["sumCelkemBezZaloh"] != null ? "sumCelkemBezZaloh" : "");
                if (!string.IsNullOrEmpty(liquidationField))
                {
                    if (foreignCurrency)
                    {
                        header.Add(new XElement(ns + "liquidation", new XElement(typ + "amountForeign", JsonNumber(jo[liquidationField + "Men"]))));
                    }
                    else
                    {
                        header.Add(new XElement(ns + "liquidation", new XElement(typ + "amountHome", JsonNumber(jo[liquidationField]))));
                    }
                }

                string zakazka = RemoveCode((string)jo["zakazka"]);
                if (!string.IsNullOrEmpty(zakazka))
                {
                    header.Add(new XElement(ns + "contract", new XElement(typ + "ids", zakazka)));
                }

                // The fb_* elements carry FlexiBee values that the schema has no place for, and
                // they are always written, even when empty.
                header.Add(new XElement(ns + "fb_typDokl", RemoveCode((string)jo["typDokl"])));
                header.Add(new XElement(ns + "fb_firmaCode", RemoveCode((string)jo["firma"])));
                header.Add(new XElement(ns + "fb_balikPocet", (string)jo["balikPocet"] ?? ""));
                header.Add(new XElement(ns + "fb_branchId", (string)jo["branchId"] ?? ""));
                header.Add(new XElement(ns + "fb_stitky", (string)jo["stitky"] ?? ""));

                // položky
                XElement detail = new XElement(detailName);
                // Items whose stornoPol is true are skipped, and a missing stornoPol counts as not
                // cancelled. Each item is awaited in turn, so image downloads run one at a time.
                IEnumerable<JObject> polozky = (jo[itemsEvidence] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>();
                foreach (JObject pol in polozky)
                {
                    if (JsonBool(pol["stornoPol"], false))
                    {
                        continue;
                    }
                    detail.Add(await ItemElement(ns, typ, itemName, pol));
                }

                // souhrn
                XElement summary = new XElement(summaryName);
                // A foreign document writes its currency and sumCelkemMen. A home document puts
                // sumCelkem into priceNone and writes the other rate sums and the rounding as
                // fixed zeros.
                if (foreignCurrency)
                {
                    summary.Add(new XElement(ns + "foreignCurrency",
                        new XElement(typ + "currency", new XElement(typ + "ids", currency)),
                        new XElement(typ + "priceSum", JsonNumber(jo["sumCelkemMen"]))));
                }
                else
                {
                    XElement home = new XElement(ns + "homeCurrency");
                    // The home currency code is written only when the document has one.
                    if (!string.IsNullOrEmpty(currency))
                    {
                        home.Add(new XElement(typ + "currency", new XElement(typ + "ids", currency)));
                    }
                    home.Add(new XElement(typ + "priceNone", JsonNumber(jo["sumCelkem"])),
                        new XElement(typ + "priceLowSum", "0"),
                        new XElement(typ + "priceHighSum", "0"),
                        new XElement(typ + "price3Sum", "0"),
                        new XElement(typ + "round", new XElement(typ + "priceRound", "0")));
                    summary.Add(home);
                }
                summary.Add(new XElement(ns + "roundingDocument", "none"));

                doklad.Add(header);
                doklad.Add(detail);
                doklad.Add(summary);
                responsePack.Add(doklad);
            }

            return doc;
        }

        /// <summary>
        /// Null values become empty elements, so every address has the same eight children, with
        /// the country code wrapped in an ids element.
        /// </summary>
        private static XElement AddressElement(XNamespace typ, string name, string company, string personName, string street, string city, string zip, string country, string phone, string email)
        {
            XElement adr = new XElement(typ + name);
            adr.Add(new XElement(typ + "company", company ?? ""));
            adr.Add(new XElement(typ + "name", personName ?? ""));
            adr.Add(new XElement(typ + "city", city ?? ""));
            adr.Add(new XElement(typ + "street", street ?? ""));
            adr.Add(new XElement(typ + "zip", zip ?? ""));
            adr.Add(new XElement(typ + "country", new XElement(typ + "ids", country ?? "")));
            adr.Add(new XElement(typ + "phone", phone ?? ""));
            adr.Add(new XElement(typ + "email", email ?? ""));
            return adr;
        }

        /// <summary>
        /// Builds one item from its basic fields, an outer stockItem that may hold the serial
        /// number, and an inner stockItem filled from the first price-list record when there is
        /// one.
        /// </summary>
        private async Task<XElement> ItemElement(XNamespace ns, XNamespace typ, XName itemName, JObject pol)
        {
            XElement item = new XElement(itemName);
            item.Add(new XElement(ns + "id", (string)pol["id"]));
            item.Add(new XElement(ns + "code", RemoveCode((string)pol["kod"])));
            item.Add(new XElement(ns + "text", (string)pol["nazev"] ?? ""));
            item.Add(new XElement(ns + "textEN", (string)pol["nazevA"] ?? ""));
            item.Add(new XElement(ns + "quantity", JsonNumber(pol["mnozMj"])));
            item.Add(new XElement(ns + "quantityUnit", RemoveCode((string)pol["mj"])));
            item.Add(new XElement(ns + "sumCelkem", JsonNumber(pol["sumCelkem"])));
            item.Add(new XElement(ns + "sumCelkemMen", JsonNumber(pol["sumCelkemMen"])));

            // Like the delivery place, the price-list link can be an array or a single object;
            // only the first object is used.
            JObject cenik = (pol[CENIK] as JArray)?.OfType<JObject>().FirstOrDefault() ?? pol[CENIK] as JObject;

            XElement stockItemOuter = new XElement(ns + "stockItem");
            string serialNumber = "";
            // Production numbers are used when their checkbox is on and the item has the array.
            // Each entry may be an object with kod or a plain string; entries are joined with
            // commas and empty ones are dropped. Without the array, the batch checkbox decides
            // whether sarze is used.
            if (Program.frm1.ChkExpeditionFlexibeeUseVyrobniCisla.Checked && pol["vyrobniCislaVydana"] is JArray vyrobniCisla)
            {
                serialNumber = string.Join(",", vyrobniCisla.Select(v => v is JObject ? (string)v["kod"] : (string)v).Where(v => !string.IsNullOrEmpty(v)));
            }
            else if (Program.frm1.ChkExpeditionFlexibeeUseSarze.Checked)
            {
                serialNumber = (string)pol["sarze"] ?? "";
            }
            if (!string.IsNullOrEmpty(serialNumber))
            {
                stockItemOuter.Add(new XElement(typ + "serialNumber", serialNumber));
            }

            XElement stockItem = new XElement(typ + "stockItem");
            string cenikId = (string)cenik?["id"];
            // When the price-list link is a plain value and not an expanded object, the id comes
            // from the "@internalId" companion field.
            if (string.IsNullOrEmpty(cenikId) && pol[CENIK] is JValue)
            {
                cenikId = (string)pol[CENIK + "@internalId"];
            }
            if (!string.IsNullOrEmpty(cenikId))
            {
                stockItem.Add(new XElement(typ + "id", cenikId));
            }
            stockItem.Add(new XElement(typ + "EAN", (string)pol["eanKod"] ?? ""));
            // Without a price-list record, only fb_skladove "false" is written; PLU, weights,
            // position, image, origin and customs code are left out.
            if (cenik != null)
            {
                stockItem.Add(new XElement(typ + "PLU", (string)cenik["kodPlu"] ?? ""));

                // Weights become kilograms according to the unit name. A gram unit is divided by
                // 1000, so 250 becomes 0.25, and a ton unit is multiplied by 1000, so 2 becomes
                // 2000. A kilogram unit contains both "gram" and "kilo", so it stays unchanged.
                decimal hmotMj = JsonFloatDecimal(cenik["hmotMj"]);
                decimal hmotObal = JsonFloatDecimal(cenik["hmotObal"]);
                string jednotkaHmotnosti = ((string)((cenik["mjHmot"] as JArray)?.OfType<JObject>().FirstOrDefault()?["normalMjK"]) ?? "").ToLowerInvariant();
                if (jednotkaHmotnosti.Contains("gram") && !jednotkaHmotnosti.Contains("kilo"))
                {
                    hmotMj = hmotMj / 1000;
                    hmotObal = hmotObal / 1000;
                }
                else if (jednotkaHmotnosti.Contains("tun"))
                {
                    hmotMj = hmotMj * 1000;
                    hmotObal = hmotObal * 1000;
                }
                stockItem.Add(new XElement(typ + "fb_hmotMj", hmotMj.ToString(CultureInfo.InvariantCulture)));
                stockItem.Add(new XElement(typ + "fb_hmotObal", hmotObal.ToString(CultureInfo.InvariantCulture)));
                stockItem.Add(new XElement(typ + "fb_objem", JsonNumber(cenik["objem"])));
                // The flag is written in lower case, "true" or "false", and a missing value counts
                // as false.
                stockItem.Add(new XElement(typ + "fb_skladove", JsonBool(cenik["skladove"], false).ToString().ToLowerInvariant()));
                if (Program.frm1.ChkExpeditionFlexibeeUseBaleni.Checked)
                {
                    stockItem.Add(new XElement(typ + "fb_KsVBaleni", JsonNumber(cenik["baleniMj1"])));
                }

                // umístění na skladě podle skladové karty skladu položky
                List<JObject> karty = (cenik["sklad-karty"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
                // The stock card whose warehouse matches the item's warehouse is used; otherwise
                // the first card is used; with no cards no position is written.
                string sklad = RemoveCode((string)pol["sklad"]);
                JObject karta = karty.FirstOrDefault(k => RemoveCode((string)k["sklad"]) == sklad) ?? karty.FirstOrDefault();
                if (karta != null)
                {
                    // The position joins the room, rack and shelf codes with "-" and skips the
                    // empty ones, so "A", "" and "3" give "A-3".
                    string pozice = string.Join("-", new[] { "mistnost", "regal", "police" }.Select(p => RemoveCode((string)karta[p])).Where(p => !string.IsNullOrEmpty(p)));
                    if (!string.IsNullOrEmpty(pozice))
                    {
                        stockItem.Add(new XElement(typ + "fb_pozice", pozice));
                    }
                }

                // obrázek z příloh ceníku
                if (cenik["prilohy"] is JArray prilohy && !string.IsNullOrEmpty(cenikId))
                {
                    // A main image attachment is preferred, and otherwise the first attachment
                    // whose content type starts with "image". The price-list id is required
                    // because the cache path uses it.
                    JObject priloha = prilohy.OfType<JObject>().FirstOrDefault(p => JsonBool(p["hlavni"], false) && ((string)p["contentType"] ?? "").StartsWith("image", StringComparison.OrdinalIgnoreCase))
                                      ?? prilohy.OfType<JObject>().FirstOrDefault(p => ((string)p["contentType"] ?? "").StartsWith("image", StringComparison.OrdinalIgnoreCase));
                    if (priloha != null)
                    {
                        // An empty path means the download failed, and then no fb_image element is
                        // added.
                        string cesta = await GetObrazekPrilohy(cenikId, (string)priloha["id"], (string)priloha["nazSoub"]);
                        if (!string.IsNullOrEmpty(cesta))
                        {
                            stockItem.Add(new XElement(typ + "fb_image", cesta));
                        }
                    }
                }

                // The country of origin and the customs code are written only when a price-list
                // record exists.
                item.Add(new XElement(ns + "countryOfOrigin", RemoveCode((string)cenik["stat"])));
                item.Add(new XElement(ns + "customsCode", RemoveCode((string)cenik["nomen"])));
            }
            else
            {
                stockItem.Add(new XElement(typ + "fb_skladove", "false"));
            }
            stockItemOuter.Add(stockItem);
            item.Add(stockItemOuter);
            return item;
        }

        /// <summary>
        /// Stáhne obsah přílohy ceníku do dočasného souboru (jen jednou). Vrací cestu, nebo "" při chybě.
        /// </summary>
        private async Task<string> GetObrazekPrilohy(string cenikId, string prilohaId, string nazevSouboru)
        {
            // When a file already exists at the computed path, it is returned with no request, so
            // repeated items and later runs reuse it and it is not downloaded again.
            string cesta = CestaObrazkuPrilohy(cenikId, prilohaId, nazevSouboru);
            try
            {
                if (File.Exists(cesta))
                {
                    return cesta;
                }
                KontrolaKlienta();
                // The URL is relative to the REST client's base in the form
                // c/{company}/{attachment evidence}/{id}/content; both variable parts are escaped,
                // and null becomes empty.
                string url = "c/" + Uri.EscapeDataString(GetFlexiBeeCompanyDbName() ?? "") + "/" + FLEXIBEE_EVIDENCE_PRILOHA + "/" + Uri.EscapeDataString(prilohaId ?? "") + "/content";
                var response = await _FlexiRestClient.ExecuteAsync(new RestRequest(url, Method.Get));
                // Only a 200 response with a non-empty body is saved; any other response falls
                // through to the empty result.
                if (response.StatusCode == System.Net.HttpStatusCode.OK && response.RawBytes != null && response.RawBytes.Length > 0)
                {
                    File.WriteAllBytes(cesta, response.RawBytes);
                    return cesta;
                }
            }
            catch (Exception)
            {
            }
            // Any exception, including a failed file write, is swallowed and gives "", which
            // callers read as "no image".
            return "";
        }

        /// <summary>
        /// Formats with the invariant culture, so the decimal separator is always "."; a missing or
        /// unreadable value gives "0".
        /// </summary>
        private static string JsonNumber(JToken token)
        {
            return JsonFloatDecimal(token).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null token, a JSON null or text that does not parse with the invariant culture gives
        /// 0. NumberStyles.Float accepts exponents, so "1.5E2" gives 150.
        /// </summary>
        private static decimal JsonFloatDecimal(JToken token)
        {
            if (token != null && token.Type != JTokenType.Null && decimal.TryParse(token.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value))
            {
                return value;
            }
            return 0;
        }

        /// <summary>
        /// The token text is parsed as "true" or "false" without regard to case; anything else, a
        /// null or a missing token returns defaultValue.
        /// </summary>
        private static bool JsonBool(JToken token, bool defaultValue)
        {
            if (token != null && token.Type != JTokenType.Null && bool.TryParse(token.ToString(), out bool value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
