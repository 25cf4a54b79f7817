/*
 * Turns a CSV export of orders into an order-list XDocument built from responsePack and lst:order
 * elements. SetCSVParams stores the file path and the database name. ReadCSVRows parses the file
 * with CsvHelper into PumaCsvRow objects and drops rows without an order number. GetDataByFilter
 * narrows the rows to one or several order numbers. ConvertCSVRowsToXDoc then groups the rows per
 * order, takes header data from the first row and makes one item from each row.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace TalneZo
{
    /// <summary>
    /// Jeden radek CSV souboru = jedna polozka objednavky. Radky se stejnym cislem objednavky
    /// tvori jednu objednavku, hlavicka se bere z prvniho z nich.
    /// </summary>
    public class PumaCsvRow
    {
        /// <summary>
        /// Rows where this is empty or whitespace are dropped in ReadCSVRows. Its trimmed value is
        /// the key that groups rows into one order and that the filters match against.
        /// </summary>
        [Name("cislo_objednavky")]
        public string CisloObjednavky { get; set; }
        /// <summary>
        /// File headers are trimmed and lower-cased before they are matched to these names, so '
        /// DATUM' still matches. An absent Optional column leaves the property null, which the
        /// converter treats like an empty cell.
        /// </summary>
        [Name("datum"), Optional]
        public string Datum { get; set; }
        [Name("jmeno"), Optional]
        public string Jmeno { get; set; }
        [Name("firma"), Optional]
        public string Firma { get; set; }
        [Name("ulice"), Optional]
        public string Ulice { get; set; }
        [Name("mesto"), Optional]
        public string Mesto { get; set; }
        [Name("psc"), Optional]
        public string Psc { get; set; }
        [Name("zeme"), Optional]
        public string Zeme { get; set; }
        [Name("telefon"), Optional]
        public string Telefon { get; set; }
        [Name("email"), Optional]
        public string Email { get; set; }
        [Name("doprava"), Optional]
        public string Doprava { get; set; }
        [Name("dobirka"), Optional]
        public string Dobirka { get; set; }
        [Name("mena"), Optional]
        public string Mena { get; set; }
        [Name("cena"), Optional]
        public string Cena { get; set; }
        [Name("poznamka"), Optional]
        public string Poznamka { get; set; }
        [Name("kod_polozky"), Optional]
        public string KodPolozky { get; set; }
        [Name("nazev_polozky"), Optional]
        public string NazevPolozky { get; set; }
        /// <summary>
        /// Quantity and weight stay strings and are copied into the XML with commas turned into
        /// dots, without numeric checks.
        /// </summary>
        [Name("mnozstvi"), Optional]
        public string Mnozstvi { get; set; }
        [Name("hmotnost_polozky"), Optional]
        public string HmotnostPolozky { get; set; }
    }

    /// <summary>
    /// Zdroj objednavek z CSV souboru (Puma).
    /// </summary>
    public class Puma
    {
        public string CsvFile { get; set; }
        public string DbName { get; set; } = "csv_db";
        public int RepeatInSeconds { get; set; } = 60;
        public string EshopYear { get; set; }

        public Puma()
        {
        }

        public string GetDbName()
        {
            return DbName;
        }

        /// <summary>
        /// With save true, the path must name an existing file and DbName must be non-empty,
        /// otherwise an Exception is thrown before anything is stored. With save false nothing is
        /// checked. An empty DbName keeps the current name, e.g. SetCSVParams(path, "") keeps
        /// "csv_db".
        /// </summary>
        public void SetCSVParams(string CsvFile, string DbName, bool save = false)
        {
            if (save)
            {
                if (string.IsNullOrEmpty(CsvFile))
                {
                    throw new Exception("Není zadána cesta k CSV souboru.");
                }
                if (!File.Exists(CsvFile))
                {
                    throw new Exception("CSV soubor " + CsvFile + " neexistuje.");
                }
                if (string.IsNullOrEmpty(DbName))
                {
                    throw new Exception("Není zadán název databáze pro CSV.");
                }
            }
            this.CsvFile = CsvFile;
            if (!string.IsNullOrEmpty(DbName))
            {
                this.DbName = DbName;
            }
            EshopYear = "csv_2021";
        }

        private List<PumaCsvRow> ReadCSVRows()
        {
            if (string.IsNullOrEmpty(CsvFile) || !File.Exists(CsvFile))
            {
                throw new Exception("CSV soubor " + CsvFile + " neexistuje.");
            }

            // DetectDelimiter lets CsvHelper pick the separator from the file. Setting
            // HeaderValidated and MissingFieldFound to null stops it throwing when columns are
            // absent.
            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                DetectDelimiter = true,
                HeaderValidated = null,
                MissingFieldFound = null,
                PrepareHeaderForMatch = args => args.Header?.Trim().ToLowerInvariant()
            };

            // soubor muze mit otevreny jiny program, proto cteni se sdilenim
            using (var stream = new FileStream(CsvFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream, Encoding.UTF8, true))
            using (var csv = new CsvReader(reader, config))
            {
                // ToList is needed here because GetRecords reads lazily, and the reader and stream
                // are disposed when the using blocks end.
                return csv.GetRecords<PumaCsvRow>().Where(r => !string.IsNullOrWhiteSpace(r.CisloObjednavky)).ToList();
            }
        }

        /// <summary>
        /// Counts item rows, not orders, and rereads the whole file: an order spread over three
        /// rows counts as three.
        /// </summary>
        public int ReadCountOfCSVRows()
        {
            return ReadCSVRows().Count();
        }

        /// <summary>
        /// Automaticke nacteni objednavek z CSV do tabulky (tlacitko automatu CSV).
        /// </summary>
        public async Task ReadOrdersFromPumaCSV()
        {
            // Completes when LoadOrders on the main form completes.
            await Program.frm1.LoadOrders(false, null, true);
        }

        public async Task<XDocument> GetDataByFilter(string DokladNumber, bool CSVAutomat, List<string> ListOfDoklady = null)
        {
            // Parsing runs on a thread-pool thread, so the caller's thread is free while the file
            // is read.
            List<PumaCsvRow> rows = await Task.Run(() => ReadCSVRows());

            // A single DokladNumber takes precedence over ListOfDoklady, and with neither, every
            // row is converted. Matching trims and ignores case, so ' obj1 ' finds rows numbered
            // 'OBJ1'.
            if (!string.IsNullOrEmpty(DokladNumber))
            {
                DokladNumber = DokladNumber.Trim();
                rows = rows.Where(r => r.CisloObjednavky.Trim().Equals(DokladNumber, StringComparison.OrdinalIgnoreCase)).ToList();
            }
            else if (ListOfDoklady?.Count() > 0)
            {
                // Null or empty entries are skipped. A null list makes the ?. test false, so no
                // filter is applied.
                HashSet<string> numbers = new HashSet<string>(ListOfDoklady.Where(x => !string.IsNullOrEmpty(x)).Select(x => x.Trim()), StringComparer.OrdinalIgnoreCase);
                rows = rows.Where(r => numbers.Contains(r.CisloObjednavky.Trim())).ToList();
            }

            return ConvertCSVRowsToXDoc(rows);
        }

        public XDocument ConvertCSVRowsToXDoc(List<PumaCsvRow> rows)
        {
            XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            XNamespace typ = "http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace rsp = "http://www.stormware.cz/schema/version_2/response.xsd";
            XNamespace dat = "http://www.stormware.cz/schema/version_2/data.xsd";
            XNamespace lst = "http://www.stormware.cz/schema/version_2/list.xsd";
            XNamespace ord = "http://www.stormware.cz/schema/version_2/order.xsd";
            XElement responsePack = new XElement(dat + "responsePack", new XAttribute(XNamespace.Xmlns + "rsp", rsp), new XAttribute(XNamespace.Xmlns + "lst", lst), new XAttribute(XNamespace.Xmlns + "ord", ord), new XAttribute(XNamespace.Xmlns + "typ", typ));

            // An empty result, including a filter that matched nothing, still returns a document,
            // with state error and a note instead of orders.
            if (rows == null || rows.Count() == 0)
            {
                responsePack.Add(new XAttribute("state", "error"));
                responsePack.Add(new XAttribute("note", "CSV soubor neobsahuje žádná data pro zadaný filtr."));
                xDoc.Add(responsePack);
                return xDoc;
            }

            responsePack.Add(new XAttribute("state", "ok"));
            responsePack.Add(new XAttribute("note", ""));

            // Grouping uses the trimmed number with case-sensitive comparison, so 'A1' and 'a1'
            // become two orders even though the filters above treat them as one number.
            foreach (var group in rows.GroupBy(r => r.CisloObjednavky.Trim()))
            {
                // Date, address, carrier, COD, currency and price come only from the first row of
                // a group, and these columns on later rows are ignored.
                PumaCsvRow first = group.First();
                string Number = group.Key;
                string Currency = first.Mena ?? "";
                // Example: Mena 'EUR' with a default currency of 'CZK' is foreign, while 'czk' or
                // an empty Mena counts as home currency.
                bool ForeignCurrency = !string.IsNullOrEmpty(Currency) && !Currency.Equals(Program.frm1.SetObj.OtherSettings.DefaultCurrency, StringComparison.InvariantCultureIgnoreCase);

                XElement order = new XElement(lst + "order");
                XElement header = new XElement(ord + "orderHeader");
                // The order id, and later the item and stock ids, come from GenerateIntFromString.
                // The order number itself fills number, numberOrder and symVar.
                header.Add(new XElement(ord + "id", Functions.GenerateIntFromString(Number).ToString()));
                header.Add(new XElement(ord + "number", new XElement(typ + "numberRequested", Number)));
                header.Add(new XElement(ord + "numberOrder", Number));
                header.Add(new XElement(ord + "symVar", Number));
                // The date is tried in the current culture first and then in cs-CZ. If both fail,
                // the date element is left out and the order is still built.
                if (DateTime.TryParse(first.Datum, out DateTime Datum) || DateTime.TryParse(first.Datum, CultureInfo.GetCultureInfo("cs-CZ"), DateTimeStyles.None, out Datum))
                {
                    header.Add(new XElement(ord + "date", Datum.ToString("yyyy-MM-dd")));
                }
                header.Add(new XElement(ord + "note", first.Poznamka ?? ""));

                XElement adr = new XElement(typ + "shipToAddress");
                // name is always written, empty when jmeno is missing. The other address parts
                // appear only when they have text.
                adr.Add(new XElement(typ + "name", first.Jmeno ?? ""));
                if (!string.IsNullOrEmpty(first.Firma)) adr.Add(new XElement(typ + "company", first.Firma));
                if (!string.IsNullOrEmpty(first.Ulice)) adr.Add(new XElement(typ + "street", first.Ulice));
                if (!string.IsNullOrEmpty(first.Mesto)) adr.Add(new XElement(typ + "city", first.Mesto));
                if (!string.IsNullOrEmpty(first.Psc)) adr.Add(new XElement(typ + "zip", first.Psc));
                // Country, like the carrier below, is written as an ids code taken verbatim from
                // the CSV.
                if (!string.IsNullOrEmpty(first.Zeme)) adr.Add(new XElement(typ + "country", new XElement(typ + "ids", first.Zeme)));
                if (!string.IsNullOrEmpty(first.Telefon)) adr.Add(new XElement(typ + "phone", first.Telefon));
                if (!string.IsNullOrEmpty(first.Email)) adr.Add(new XElement(typ + "email", first.Email));
                header.Add(new XElement(ord + "partnerIdentity", adr));

                if (!string.IsNullOrEmpty(first.Doprava))
                {
                    header.Add(new XElement(ord + "carrier", new XElement(typ + "ids", first.Doprava)));
                }

                // dobirka je castka k vybrani, prazdna nebo nulova znamena bez dobirky
                if (float.TryParse(first.Dobirka?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out float Cod) && Cod > 0)
                {
                    // Example: dobirka '150,50' parses as 150.5, adds paymentType delivery and
                    // writes ConvertFloatToString(150.5, 2) into amountForeign or amountHome
                    // depending on ForeignCurrency. Values '0', '-5' or 'abc' add neither element.
                    header.Add(new XElement(ord + "paymentType", new XElement(typ + "paymentType", "delivery")));
                    header.Add(new XElement(ord + "liquidation", new XElement(typ + (ForeignCurrency ? "amountForeign" : "amountHome"), Functions.ConvertFloatToString(Cod, 2))));
                }

                XElement detail = new XElement(ord + "orderDetail");
                foreach (PumaCsvRow row in group)
                {
                    // A row with neither item code nor name adds no item, though as the first row
                    // it still supplies the header.
                    if (string.IsNullOrEmpty(row.KodPolozky) && string.IsNullOrEmpty(row.NazevPolozky))
                    {
                        continue;
                    }
                    XElement item = new XElement(ord + "orderItem");
                    item.Add(new XElement(ord + "text", row.NazevPolozky ?? ""));
                    if (!string.IsNullOrEmpty(row.KodPolozky)) item.Add(new XElement(ord + "code", row.KodPolozky));
                    // The id is derived from the code, or from the name when the code is empty,
                    // and the stock item id gets the same value.
                    item.Add(new XElement(ord + "id", Functions.GenerateIntFromString(!string.IsNullOrEmpty(row.KodPolozky) ? row.KodPolozky : row.NazevPolozky).ToString()));
                    // An empty quantity becomes '1', and '2,5' is written as '2.5'.
                    item.Add(new XElement(ord + "quantity", string.IsNullOrEmpty(row.Mnozstvi) ? "1" : row.Mnozstvi.Replace(',', '.')));
                    XElement stockItem = new XElement(typ + "stockItem", new XElement(typ + "id", Functions.GenerateIntFromString(!string.IsNullOrEmpty(row.KodPolozky) ? row.KodPolozky : row.NazevPolozky).ToString()));
                    if (!string.IsNullOrEmpty(row.HmotnostPolozky)) stockItem.Add(new XElement(typ + "fb_hmotMj", row.HmotnostPolozky.Replace(',', '.')));
                    item.Add(new XElement(ord + "stockItem", stockItem));
                    detail.Add(item);
                }
                if (detail.HasElements)
                {
                    // orderDetail is added before header and summary, so it is the order's first
                    // child. An order whose rows all lack code and name gets no orderDetail.
                    order.Add(detail);
                }

                // The total is taken from the first row's cena and is not summed from the items.
                // An empty value becomes '0'.
                string Price = string.IsNullOrEmpty(first.Cena) ? "0" : first.Cena.Replace(',', '.');
                XElement summary = new XElement(ord + "orderSummary");
                // Foreign orders carry only the currency code and priceSum. Home orders put the
                // whole total into priceNone, with the other price sums and the rounding at zero
                // and the currency code written only when given.
                if (ForeignCurrency)
                {
                    summary.Add(new XElement(ord + "foreignCurrency", new XElement(typ + "currency", new XElement(typ + "ids", Currency)), new XElement(typ + "priceSum", Price)));
                }
                else
                {
                    XElement home = new XElement(ord + "homeCurrency");
                    if (!string.IsNullOrEmpty(Currency)) home.Add(new XElement(typ + "currency", new XElement(typ + "ids", Currency)));
                    home.Add(new XElement(typ + "priceLowSum", "0"));
                    home.Add(new XElement(typ + "priceHighSum", "0"));
                    home.Add(new XElement(typ + "price3Sum", "0"));
                    home.Add(new XElement(typ + "round", new XElement(typ + "priceRound", "0")));
                    home.Add(new XElement(typ + "priceNone", Price));
                    summary.Add(home);
                }
                summary.Add(new XElement(ord + "roundingDocument", "none"));

                order.Add(header);
                order.Add(summary);
                responsePack.Add(order);
            }
            xDoc.Add(responsePack);
            return xDoc;
        }
    }
}
