/*
 * Converts Money S3 GraphQL answers into a Pohoda-style responsePack XDocument and writes shipment
 * details back into a document's user fields. ConvertJsonToXDoc walks each returned document and
 * builds a header, detail and summary from it. It uses GetContactPersonFromAddress, GetPhone,
 * AddressElement and Cislo so that missing JSON values become empty strings or "0" instead of
 * nulls. WriteShipmentInfoToMoneyS3 first obtains an access token, then queries the document by
 * its number to get its id and current user fields, and finally sends one mutation carrying the
 * rebuilt field list. The two static dictionaries hold the choices offered in the settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace TalneZo
{
    public partial class MoneyS3
    {
        /// <summary>
        /// Klíče jsou počty dní nazpět (jako text), hodnoty popisky pro výběr v nastavení.
        /// </summary>
        public static Dictionary<string, string> DatesIntervalDict = new Dictionary<string, string>()
            {
                { "0", "Dnešní doklady" },
                { "1", "Včerejší a dnešní doklady" },
                { "2", "Doklady dva dny nazpět" },
                { "3", "Doklady tři dny nazpět" },
                { "7", "Doklady jeden týden nazpět" },
                { "14", "Doklady dva týdny nazpět" },
                { "30", "Doklady 30 dní nazpět" }
            };

        /// <summary>
        /// Uživatelská pole dokladu (value1-5) a globální uživatelská pole (gValue1-5) z dotazu USER_FIELDS1.
        /// Vybrané pole obsahuje ID výdejního místa.
        /// </summary>
        public static Dictionary<string, string> UzivatelskaPoleNamesDict = new Dictionary<string, string>()
            {
                { "", "Nepoužívat" },
                { "value1", "Uživatelské pole 1 dokladu" },
                { "value2", "Uživatelské pole 2 dokladu" },
                { "value3", "Uživatelské pole 3 dokladu" },
                { "value4", "Uživatelské pole 4 dokladu" },
                { "value5", "Uživatelské pole 5 dokladu" },
                { "gValue1", "Globální uživatelské pole 1" },
                { "gValue2", "Globální uživatelské pole 2" },
                { "gValue3", "Globální uživatelské pole 3" },
                { "gValue4", "Globální uživatelské pole 4" },
                { "gValue5", "Globální uživatelské pole 5" }
            };

        /// <summary>
        /// Telefon z kontaktu: mobil (předvolba + číslo), jinak pevná linka.
        /// </summary>
        private string GetPhone(JToken Contact)
        {
            // A null token or one that is not an object yields "", so callers can pass
            // Address.branch or Address.company straight in even when the JSON lacks them.
            if (Contact == null || !(Contact is JObject))
            {
                return "";
            }
            // The mobile number takes priority over the landline. A missing prefix counts as
            // empty, so prefix "+420" with number "777111222" gives "+420777111222", and a prefix
            // with no number is ignored.
            string mobil = (string)Contact["mobileNumber"];
            if (!string.IsNullOrEmpty(mobil))
            {
                return ((string)Contact["mobilePrefix"] ?? "") + mobil;
            }
            // The landline is read only when the mobile number is empty. When both are empty the
            // result is "".
            string phone = (string)Contact["phoneNumber"];
            if (!string.IsNullOrEmpty(phone))
            {
                return ((string)Contact["phonePrefix"] ?? "") + phone;
            }
            return "";
        }

        /// <summary>
        /// Převede odpověď GraphQL ({data:{agenda:{items:[...]}}} nebo {errors:[...]}) na responsePack ve tvaru Pohody.
        /// </summary>
        private XDocument ConvertJsonToXDoc(JObject root, Db.DbType dbType)
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            XNamespace typ = @"http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace rsp = @"http://www.stormware.cz/schema/version_2/response.xsd";
            XNamespace dat = @"http://www.stormware.cz/schema/version_2/data.xsd";
            XNamespace lst = @"http://www.stormware.cz/schema/version_2/list.xsd";

            // Invoices map to "invoice" and Vydejky to "vydejka", and every other type, Orders
            // included, falls to "order". This name also forms the element names, such as
            // invoiceHeader or orderItem.
            string agendaName = dbType == Db.DbType.Invoices ? "invoice" : (dbType == Db.DbType.Vydejky ? "vydejka" : "order");
            XNamespace ns = @"http://www.stormware.cz/schema/version_2/" + agendaName + ".xsd";

            // The agenda namespace prefix is the first three letters of the name ("inv", "vyd" or
            // "ord"). Declaring every prefix on responsePack makes child elements serialize with
            // these prefixes.
            XElement responsePack = new XElement(dat + "responsePack", new XAttribute(XNamespace.Xmlns + "rsp", rsp), new XAttribute(XNamespace.Xmlns + "lst", lst), new XAttribute(XNamespace.Xmlns + agendaName.Substring(0, 3), ns), new XAttribute(XNamespace.Xmlns + "typ", typ));
            doc.Add(responsePack);

            // A null root does not throw. It still returns a document whose responsePack has
            // state="error", a note and no documents.
            if (root == null)
            {
                responsePack.Add(new XAttribute("state", "error"), new XAttribute("note", "Money S3 nevrátilo žádná data."));
                return doc;
            }
            // GraphQL errors take precedence over data. Any reported error gives the error state
            // and no documents, even if the response also carries data.
            var (isError, message) = GetErrorMessageFromJson(root["errors"]);
            if (isError)
            {
                responsePack.Add(new XAttribute("state", "error"), new XAttribute("note", "Chyba při načtení dokladů z Money S3: " + message));
                return doc;
            }
            responsePack.Add(new XAttribute("state", "ok"), new XAttribute("note", ""));

            // The GraphQL data key comes from GetEvidenceBasedOnDbType and can differ from
            // agendaName. The default currency is read once. If the settings are missing it is
            // null, and then no document counts as foreign-currency.
            string agenda = GetEvidenceBasedOnDbType(dbType);
            string defaultCurrency = Program.frm1.SetObj?.OtherSettings?.DefaultCurrency;
            // A missing data, agenda or items node gives an empty sequence, which yields an "ok"
            // pack with no documents. Entries that are not objects are skipped.
            IEnumerable<JObject> items = (root["data"]?[agenda]?["items"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>();

            foreach (JObject jo in items)
            {
                XElement doklad = new XElement(lst + agendaName);
                XElement header = new XElement(ns + (agendaName + "Header"));

                string id = (string)jo["id"];
                // The id element needs an integer, so a non-numeric id is turned into one by
                // Functions.GenerateIntFromString. A null id is passed to it as "".
                if (!int.TryParse(id, out int idInt))
                {
                    idInt = Functions.GenerateIntFromString(id ?? "");
                }
                header.Add(new XElement(ns + "id", idInt));
                header.Add(new XElement(ns + "number", new XElement(typ + "numberRequested", (string)jo["documentNumber"])));
                string date = (string)jo["dateOfIssue"];
                // A missing or empty date adds no date element. A longer timestamp is cut to its
                // first 10 characters, the date part of an ISO value. Shorter strings are kept as
                // they are.
                if (!string.IsNullOrEmpty(date))
                {
                    header.Add(new XElement(ns + "date", date.Length > 10 ? date.Substring(0, 10) : date));
                }
                // The received document number is preferred and orderNumber is the fallback. When
                // both are absent the element is empty.
                header.Add(new XElement(ns + "numberOrder", (string)(jo["receivedDocumentNumber"] ?? jo["orderNumber"]) ?? ""));
                header.Add(new XElement(ns + "symVar", (string)jo["variableSymbol"] ?? ""));
                header.Add(new XElement(ns + "text", (string)jo["description"] ?? ""));
                header.Add(new XElement(ns + "note", (string)jo["note"] ?? ""));

                // ID výdejního místa z vybraného uživatelského pole
                string intNote = "";
                // Only runs when a user field was chosen in settings (a non-empty key of
                // UzivatelskaPoleNamesDict). A value of " 123 " becomes "pobocka:123;". Otherwise
                // intNote is still written, but empty.
                if (!string.IsNullOrEmpty(IDVydejnihoMistaUserField))
                {
                    string pobocka = (string)(jo["userFields"] as JObject)?[IDVydejnihoMistaUserField];
                    if (!string.IsNullOrEmpty(pobocka))
                    {
                        intNote = "pobocka:" + pobocka.Trim() + ";";
                    }
                }
                header.Add(new XElement(ns + "intNote", intNote));

                // adresy
                XElement partnerIdentity = new XElement(ns + "partnerIdentity");
                JObject delivery = jo["deliveryAddress"] as JObject;
                JObject deliveryAdr = delivery?["address"] as JObject;
                // The ship-to address is added only when the delivery address has a name, street
                // or municipality. Otherwise partnerIdentity holds just the billing address.
                if (deliveryAdr != null && (!string.IsNullOrEmpty((string)deliveryAdr["name"]) || !string.IsNullOrEmpty((string)deliveryAdr["street"]) || !string.IsNullOrEmpty((string)deliveryAdr["municipality"])))
                {
                    // Passing false keeps the company's own phone and e-mail out of the delivery
                    // contact; only a matched contact person or the branch can supply them.
                    var (dName, dPhone, dEmail) = GetContactPersonFromAddress(delivery, false);
                    // When the contact lookup finds no phone or e-mail, the document-level
                    // phoneNumber and email are used instead.
                    partnerIdentity.Add(AddressElement(typ, "shipToAddress", deliveryAdr, dName,
                        string.IsNullOrEmpty(dPhone) ? (string)jo["phoneNumber"] : dPhone,
                        string.IsNullOrEmpty(dEmail) ? (string)jo["email"] : dEmail));
                }
                JObject partner = jo["partnerAddress"] as JObject;
                // The billing address is preferred over the business address. The "address"
                // element below is always written, with empty fields when both are missing or the
                // partner is null.
                JObject partnerAdr = (partner?["billingAddress"] as JObject) ?? (partner?["businessAddress"] as JObject);
                var (pName, pPhone, pEmail) = GetContactPersonFromAddress(partner, true);
                partnerIdentity.Add(AddressElement(typ, "address", partnerAdr, pName,
                    string.IsNullOrEmpty(pPhone) ? (string)jo["phoneNumber"] : pPhone,
                    string.IsNullOrEmpty(pEmail) ? (string)jo["email"] : pEmail));
                header.Add(partnerIdentity);

                // úhrada a doprava
                string paymentMethod = (string)jo["paymentMethod"] ?? "";
                // Cash on delivery is recognised by the substring "dobirk" or "dobírk" in the
                // payment method, ignoring case, so "Dobírka" gives "delivery". The raw method
                // name is kept in ids.
                string paymentType = (paymentMethod.IndexOf("dobirk", StringComparison.OrdinalIgnoreCase) >= 0 || paymentMethod.IndexOf("dobírk", StringComparison.OrdinalIgnoreCase) >= 0) ? "delivery" : "";
                header.Add(new XElement(ns + "paymentType", new XElement(typ + "paymentType", paymentType), new XElement(typ + "ids", paymentMethod)));

                // The carrier comes from shipping.shortCut and falls back to shippingMethod. When
                // both are empty no carrier element is written, whereas ms3_service_id below is
                // always written, even if empty.
                string carrier = (string)(jo["shipping"] as JObject)?["shortCut"];
                if (string.IsNullOrEmpty(carrier))
                {
                    carrier = (string)jo["shippingMethod"];
                }
                if (!string.IsNullOrEmpty(carrier))
                {
                    header.Add(new XElement(ns + "carrier", new XElement(typ + "ids", carrier)));
                }
                header.Add(new XElement(ns + "ms3_service_id", (string)(jo["shippingType"] as JObject)?["shortCut"] ?? ""));

                string currency = (string)(jo["currency"] as JObject)?["code"];
                // A document counts as foreign only when both its currency and the default are
                // known and differ, ignoring case. EUR against a CZK default is foreign; a missing
                // document currency is treated as home.
                bool foreignCurrency = !string.IsNullOrEmpty(currency) && !string.IsNullOrEmpty(defaultCurrency) && !currency.Equals(defaultCurrency, StringComparison.OrdinalIgnoreCase);

                string totalHome, totalForeign;
                // Invoices also get a liquidation element holding the remaining amount to pay, in
                // foreign or home currency to match foreignCurrency. Their foreign total is
                // amountToPay, not totalWithVat.
                if (dbType == Db.DbType.Invoices)
                {
                    totalHome = Cislo(jo["totalWithVatHc"]);
                    totalForeign = Cislo(jo["amountToPay"]);
                    header.Add(new XElement(ns + "liquidation", foreignCurrency
                        ? new XElement(typ + "amountForeign", Cislo(jo["remainingAmountToPay"]))
                        : new XElement(typ + "amountHome", Cislo(jo["remainingAmountToPayHc"]))));
                }
                else
                {
                    totalHome = Cislo(jo["totalWithVatHc"]);
                    totalForeign = Cislo(jo["totalWithVat"]);
                }

                // položky
                XElement detail = new XElement(ns + (agendaName + "Detail"));
                // Documents without items get an empty detail element.
                IEnumerable<JObject> polozky = (jo["items"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>();
                foreach (JObject pol in polozky)
                {
                    XElement item = new XElement(ns + (agendaName + "Item"));
                    // The item's sequence number stands in as its id.
                    item.Add(new XElement(ns + "id", (string)pol["sequence"] ?? ""));
                    item.Add(new XElement(ns + "code", (string)pol["shortCut"] ?? ""));
                    item.Add(new XElement(ns + "text", (string)pol["description"] ?? ""));
                    item.Add(new XElement(ns + "note", (string)pol["note"] ?? ""));
                    item.Add(new XElement(ns + "quantity", Cislo(pol["amount"])));
                    item.Add(new XElement(ns + "quantityUnit", (string)pol["amountUnit"] ?? ""));

                    // The article is read directly from the item, or else from its
                    // stockItem.article, whichever is present.
                    JObject article = (pol["article"] as JObject) ?? ((pol["stockItem"] as JObject)?["article"] as JObject);
                    XElement stockItemOuter = new XElement(ns + "stockItem");
                    // The serial number element appears only when the item has one.
                    if (!string.IsNullOrEmpty((string)pol["serialNumber"]))
                    {
                        stockItemOuter.Add(new XElement(typ + "serialNumber", (string)pol["serialNumber"]));
                    }
                    XElement stockItem = new XElement(typ + "stockItem");
                    string articleId = (string)article?["id"];
                    // An article id is converted to an integer the same way as the document id.
                    // Without an article id the typ:id element is left out.
                    if (!string.IsNullOrEmpty(articleId))
                    {
                        if (!int.TryParse(articleId, out int articleIdInt))
                        {
                            articleIdInt = Functions.GenerateIntFromString(articleId);
                        }
                        stockItem.Add(new XElement(typ + "id", articleIdInt));
                    }
                    stockItem.Add(new XElement(typ + "EAN", (string)pol["barCode"] ?? ""));
                    stockItem.Add(new XElement(typ + "PLU", (string)pol["plu"] ?? ""));
                    // Weight (fb_hmotMj) and volume (fb_objem) are written only when an article
                    // was found; a missing value inside it becomes "0".
                    if (article != null)
                    {
                        stockItem.Add(new XElement(typ + "fb_hmotMj", Cislo(article["weight"])));
                        stockItem.Add(new XElement(typ + "fb_objem", Cislo(article["volume"])));
                    }
                    stockItemOuter.Add(stockItem);
                    item.Add(stockItemOuter);

                    // The unit price follows the same currency choice as the summary: unitPrice
                    // for foreign documents and unitPriceHc for home ones.
                    if (foreignCurrency)
                    {
                        item.Add(new XElement(ns + "foreignCurrency", new XElement(typ + "unitPrice", Cislo(pol["unitPrice"]))));
                    }
                    else
                    {
                        item.Add(new XElement(ns + "homeCurrency", new XElement(typ + "unitPrice", Cislo(pol["unitPriceHc"]))));
                    }
                    detail.Add(item);
                }

                // souhrn
                XElement summary = new XElement(ns + (agendaName + "Summary"));
                // Foreign documents carry the currency code and the foreign total as priceSum.
                if (foreignCurrency)
                {
                    summary.Add(new XElement(ns + "foreignCurrency",
                        new XElement(typ + "currency", new XElement(typ + "ids", currency)),
                        new XElement(typ + "priceSum", totalForeign)));
                }
                else
                {
                    // Home documents put the whole total into priceNone and zero the other rate
                    // sums and rounding. The currency code is added only when the document has
                    // one.
                    XElement home = new XElement(ns + "homeCurrency");
                    if (!string.IsNullOrEmpty(currency))
                    {
                        home.Add(new XElement(typ + "currency", new XElement(typ + "ids", currency)));
                    }
                    home.Add(new XElement(typ + "priceNone", totalHome),
                        new XElement(typ + "priceLowSum", "0"),
                        new XElement(typ + "priceHighSum", "0"),
                        new XElement(typ + "price3Sum", "0"),
                        new XElement(typ + "round", new XElement(typ + "priceRound", "0")));
                    summary.Add(home);
                }
                summary.Add(new XElement(ns + "roundingDocument", "none"));

                // Header, detail and summary are added in this order under the list element for
                // each document.
                doklad.Add(header);
                doklad.Add(detail);
                doklad.Add(summary);
                responsePack.Add(doklad);
            }

            return doc;
        }

        /// <summary>
        /// When a contact name exists, the address name goes to company and the contact to name.
        /// Otherwise company is empty and the address name goes to name. For example, address "Alfa
        /// s.r.o." with contact "X" gives company "Alfa s.r.o." and name "X".
        /// </summary>
        private static XElement AddressElement(XNamespace typ, string name, JObject address, string contactName, string phone, string email)
        {
            // A null address is allowed, and every field then becomes "".
            string company = (string)address?["name"] ?? "";
            XElement adr = new XElement(typ + name);
            adr.Add(new XElement(typ + "company", string.IsNullOrEmpty(contactName) ? "" : company));
            adr.Add(new XElement(typ + "name", string.IsNullOrEmpty(contactName) ? company : contactName));
            adr.Add(new XElement(typ + "city", (string)address?["municipality"] ?? ""));
            adr.Add(new XElement(typ + "street", (string)address?["street"] ?? ""));
            adr.Add(new XElement(typ + "zip", (string)address?["postalCode"] ?? ""));
            adr.Add(new XElement(typ + "country", new XElement(typ + "ids", (string)address?["country"] ?? "")));
            adr.Add(new XElement(typ + "phone", phone ?? ""));
            adr.Add(new XElement(typ + "email", email ?? ""));
            return adr;
        }

        private static string Cislo(JToken token)
        {
            // Any token whose text parses as a decimal under the invariant culture is written back
            // in invariant form. For example, "1e2" becomes "100". A missing, null or unparsable
            // value gives "0".
            if (token != null && token.Type != JTokenType.Null && decimal.TryParse(token.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value))
            {
                return value.ToString(CultureInfo.InvariantCulture);
            }
            return "0";
        }

        /// <summary>
        /// Zapíše čísla balíků, odkazy, stav a data do uživatelských polí dokladu v Money S3.
        /// Ostatní uživatelská pole (GlobalField*/OrdersField*/InvoicesField*) se posílají zpět s jejich
        /// současnou hodnotou, protože mutace nahrazuje celý seznam. Vrací "" nebo text chyby.
        /// </summary>
        public async Task<string> WriteShipmentInfoToMoneyS3(Record record, string TextStatus, DateTime StatusDate, DateTime DeliveredDate, Db.DbType dbType,
            string PackagesNumbersParam, string TrackUrlsParam, string StatusParam, string StatusDateParam, string DeliveredDateParam, bool WriteData, bool IsCancel)
        {
            // With WriteData false nothing is sent and "" is returned, the same result as a
            // successful write.
            if (!WriteData)
            {
                return "";
            }

            string err = "";
            // Every failure below, including these checks, ends in the catch. The caller gets the
            // message text instead of an exception.
            try
            {
                // At least one target user field must be configured. Otherwise nothing is written
                // and an error text is returned.
                if (string.IsNullOrEmpty(PackagesNumbersParam) && string.IsNullOrEmpty(TrackUrlsParam) && string.IsNullOrEmpty(StatusParam) && string.IsNullOrEmpty(StatusDateParam) && string.IsNullOrEmpty(DeliveredDateParam))
                {
                    throw new Exception("Nejsou zadána uživatelská pole Money S3 pro zápis údajů o zásilce.");
                }

                string agenda = GetEvidenceBasedOnDbType(dbType);
                string updateEvidence = GetUpdateEvidenceBasedOnDbType(dbType);
                string updateEvidence2 = GetUpdateEvidence2BasedOnDbType(dbType);
                // Only received orders and issued invoices can be written. Any other document type
                // returns an error.
                if (dbType != Db.DbType.Orders && dbType != Db.DbType.Invoices)
                {
                    throw new Exception("Zápis do Money S3 je možný jen u přijatých objednávek a vydaných faktur.");
                }

                // The access token must be obtained before either GraphQL request is sent.
                if (!await GetAccessToken())
                {
                    throw new Exception("Money S3 nevrátilo přístupový token.");
                }

                // současný stav dokladu (id a uživatelská pole)
                JObject dataRequest = new JObject(new JProperty("query",
                    "{" + agenda + " (take: 1 where: {documentNumber: {eq: \"" + EscapeGraphQLString(record.PohodaNumber) + "\"}} ) { items { id documentNumber " + USER_FIELDS1 + " } }}"));
                // Looks up at most one document whose documentNumber equals the record's escaped
                // PohodaNumber. The request asks for its id and the user fields from USER_FIELDS1.
                string RequestResult = await MakeQueryRequest(GRAPHQL_ENDPOINT, dataRequest, GetCompanyGuid());
                JObject response = JObject.Parse(RequestResult);
                var (isError, message) = GetErrorMessageFromJson(response["errors"]);
                if (isError)
                {
                    throw new Exception(message);
                }
                // A missing document or an empty id stops the write, and an error naming the
                // document number is returned.
                JObject doklad = (response["data"]?[agenda]?["items"] as JArray)?.OfType<JObject>().FirstOrDefault();
                if (doklad == null || string.IsNullOrEmpty((string)doklad["id"]))
                {
                    throw new Exception("Doklad " + record.PohodaNumber + " nebyl v Money S3 nalezen.");
                }
                JObject userFields = doklad["userFields"] as JObject;

                string pole = "";
                string[] dokladovaPole = dbType == Db.DbType.Orders
                    ? new[] { OrdersField1XML, OrdersField2XML, OrdersField3XML, OrdersField4XML, OrdersField5XML }
                    : new[] { InvoicesField1XML, InvoicesField2XML, InvoicesField3XML, InvoicesField4XML, InvoicesField5XML };
                string[] globalniPole = new[] { GlobalField1XML, GlobalField2XML, GlobalField3XML, GlobalField4XML, GlobalField5XML };
                // For i from 0 to 4, the configured document field and global field names are
                // paired with the current values value{i+1} and gValue{i+1}. If userFields is
                // absent those values are null.
                for (int i = 0; i < 5; i++)
                {
                    pole += UdelejQueryProPole(dokladovaPole[i], (string)userFields?["value" + (i + 1)], PackagesNumbersParam, TrackUrlsParam, StatusParam, StatusDateParam, DeliveredDateParam);
                    pole += UdelejQueryProPole(globalniPole[i], (string)userFields?["gValue" + (i + 1)], PackagesNumbersParam, TrackUrlsParam, StatusParam, StatusDateParam, DeliveredDateParam);
                }

                // Keys are the configured field names, and a null name becomes "". If two
                // parameters share a name, the later one overwrites the earlier. IsCancel blanks
                // every value. A DateTime.MinValue date also gives an empty value, and other dates
                // are written as "yyyy-MM-dd HH:mm".
                Dictionary<string, string> zasilka = new Dictionary<string, string>
                {
                    [PackagesNumbersParam ?? ""] = IsCancel ? "" : record.GetCarrierIds(),
                    [TrackUrlsParam ?? ""] = IsCancel ? "" : record.GetCarrierUrls(false),
                    [StatusParam ?? ""] = IsCancel ? "" : TextStatus,
                    [StatusDateParam ?? ""] = IsCancel || StatusDate == DateTime.MinValue ? "" : StatusDate.ToString("yyyy-MM-dd HH:mm"),
                    [DeliveredDateParam ?? ""] = IsCancel || DeliveredDate == DateTime.MinValue ? "" : DeliveredDate.ToString("yyyy-MM-dd HH:mm")
                };
                foreach (KeyValuePair<string, string> p in zasilka)
                {
                    // Unconfigured parameters end up under the key "" and are skipped, so they add
                    // no entry to the mutation.
                    if (!string.IsNullOrEmpty(p.Key))
                    {
                        // Both the value and the field name are escaped before they are placed
                        // inside the quoted GraphQL strings.
                        pole += " {value: \"" + EscapeGraphQLString(p.Value ?? "") + "\" xmlName: \"" + EscapeGraphQLString(p.Key) + "\" } ";
                    }
                }

                // The mutation targets the document id found by the query, using the agenda
                // shortcut for this type and the full user field list built above.
                JObject mutation = new JObject(new JProperty("query",
                    "mutation { " + updateEvidence + " (" + updateEvidence2 + ": { id: \"" + EscapeGraphQLString((string)doklad["id"]) + "\" agendaShortCut: \"" + GetUpdateShortcutBasedOnDbType(dbType) + "\" userFields: [" + pole + "] }) { id } }"));
                string MutationResult = await MakeQueryRequest(GRAPHQL_ENDPOINT, mutation, GetCompanyGuid());
                JObject mutationResponse = JObject.Parse(MutationResult);
                // Errors reported by the mutation response become the returned message.
                var (isMutationError, mutationMessage) = GetErrorMessageFromJson(mutationResponse["errors"]);
                if (isMutationError)
                {
                    throw new Exception(mutationMessage);
                }
            }
            catch (Exception ex)
            {
                // An empty err means the write succeeded. Any text is the reason it failed.
                err = ex.Message;
            }
            return err;
        }
    }
}
