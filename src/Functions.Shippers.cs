/*
 * Provides static helpers that link the main form's order grid with the shipper data held in
 * Program.frm1.BBotObj. They map selected grid rows back to records, answer per-shipper capability
 * questions, fill a row's shipper and service comboboxes, and clean strings and images for
 * display. Much of the code handles the "zasilkovna" shipper, whose pickup point may be stored
 * either as the service itself or as a BranchId under a service;
 * NormalizujZasilkovnuDoNovehoModelu rewrites the first form into the second using a
 * country-to-branch index that is built lazily on Program.frm1. FillOneDatagridRowWithData is the
 * per-row entry point: it normalizes the record, writes the cells, and then calls
 * NaplnComboboxSluzeb, which reads the normalized ShipperService. Several lookups are cached in
 * Global* fields of Program.frm1 and reused on later calls.
 */
using ClosedXML.Excel;
using GenCode128;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using PdfSharp.Pdf.Content.Objects;
using RestSharp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Drawing.Imaging;
    using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Security.Policy;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;

// ReSharper disable once CheckNamespace
namespace TalneZo
{
    public static partial class Functions
    {
        /// <summary>
        /// Na zaklade indexu zaznamu v datagridu vraci list recordu ke kazdemu zaznamu v datagridu
        /// </summary>
        /// <param name="RowIndexes"></param>
        /// <returns></returns>
        public static List<Record> GetListOfRecordsFromRowIndexes(HashSet<int> RowIndexes)
        {
            // Starts as an empty list, so an empty index set or an empty grid gives an empty list
            // rather than null.
            List<Record> listOfRecords = new List<Record>();
            if ((RowIndexes?.Count() > 0) && Program.frm1.dataGridTable.Rows.Count > 0)
            {
                // Turns grid indexes into order_id cell values and skips rows whose index is not
                // in RowIndexes; the cast expects each order_id cell to hold a string or null.
                var ListOfDbIDs = Program.frm1.dataGridTable.Rows
                    .Cast<DataGridViewRow>()
                    .Where(r => RowIndexes.Contains(r.Index))
                    .Select(r => (string)r.Cells["order_id"].Value)
                    .ToList();

                if (ListOfDbIDs?.Count() > 0)
                {
                    // Matches the ids against the keys of ListOfRecords, so the result follows
                    // ListOfRecords' enumeration order, not the order of RowIndexes, and an id
                    // with no record is dropped. If ListOfRecords is null, the null-conditional
                    // makes the method return null instead of an empty list.
                    listOfRecords = Program.frm1.ListOfRecords?
                        .Where(r => ListOfDbIDs.Contains(r.Key))
                        .Select(r => r.Value)
                        .ToList();
                }
            }
            return listOfRecords;
        }

        /// <summary>
        /// Overi zda je dopravce a sluzba umoznuje tisk B2A stitku
        /// </summary>
        /// <param name="shipper"></param>
        /// <param name="service"></param>
        /// <param name="country"></param>
        /// <returns></returns>
        public static bool IsB2AEnabled(string shipper, string service, string country)
        {
            // Both shipper and service must be non-empty, otherwise the result is false without
            // any lookup.
            if (!string.IsNullOrEmpty(shipper) && !string.IsNullOrEmpty(service))
            {
                if (Balikobot.SHIPPERS_B2A_SERVICES.ContainsKey(shipper))
                {
                    // The service is matched case-insensitively against the shipper's B2A list.
                    // The "zasilkovna" code, compared case-sensitively, passes for any service,
                    // but only when its key exists in SHIPPERS_B2A_SERVICES, because this test
                    // sits inside the ContainsKey check.
                    if ((Balikobot.SHIPPERS_B2A_SERVICES[shipper]?.Count() > 0 && Balikobot.SHIPPERS_B2A_SERVICES[shipper].Contains(service, StringComparer.OrdinalIgnoreCase)) ||
                        shipper.Equals("zasilkovna") //Zasilkovna
                        )
                    {
                        //Vsechno ok
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Overi jestli dopravce podporuje zadavani hodnot transportnich nakladu
        /// </summary>
        /// <param name="shipper"></param>
        /// <returns></returns>
        public static bool IsTransportCostsEnabled(string shipper)
        {
            if (!string.IsNullOrEmpty(shipper))
            {
                // Membership in SHIPPERS_TRANSPORTCOSTS is the only criterion; a null or empty
                // shipper code gives false.
                if (Balikobot.SHIPPERS_TRANSPORTCOSTS.Contains(shipper))
                {
                    //Vsechno ok
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Generuje int hodnotu ze stringu, potřebuji pro ikonu u fotky
        /// </summary>
        /// <param name="sCode"></param>
        /// <returns></returns>
        public static int GenerateIntFromString(string sCode)
        {
            // Null or empty input yields 0.
            int result = 0;
            if (!string.IsNullOrEmpty(sCode))
            {
                try
                {
                    // Reads the first four bytes of the MD5 digest of the UTF-8 text as an Int32
                    // in the machine's byte order, so the same text gives the same number on every
                    // run on the same architecture.
                    result = BitConverter.ToInt32(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(sCode)), 0);
                }
                catch (Exception)
                {
                    // If MD5 cannot be created or run, for example where the platform allows only
                    // FIPS algorithms, the string's own hash code is used instead, which can
                    // differ from the MD5 result for the same text.
                    result = sCode.GetHashCode();
                }
            }
            return result;
        }

        /// <summary>
        /// Najde id sluzby (konkretni dopravce) podle nazvu dopravce a id pobocky
        /// </summary>
        /// <param name="BranchId"></param>
        /// <param name="ShipperCode"></param>
        /// <returns></returns>
        public static string FindShipperServiceByShipperBranchId(string BranchId, string ShipperCode)
        {
            // An empty string, not null, is returned when input is missing, when nothing matches,
            // or when any exception occurs in the lookup.
            string ShipperService = "";
            if (!string.IsNullOrEmpty(BranchId) && !string.IsNullOrEmpty(ShipperCode))
            {
                try
                {
                    // AllShippersData is keyed by shipper code. Its branches map each service key
                    // to the list of pickup points offered under that service, and each point is a
                    // string dictionary.
                    if (Program.frm1.BBotObj?.AllShippersData != null && Program.frm1.BBotObj.AllShippersData.ContainsKey(ShipperCode))
                    {
                        var shipper = Program.frm1.BBotObj.AllShippersData[ShipperCode];
                        if (shipper?.branches != null)
                        {
                            //PPL posila posleze pridat KM, odeberu na zacatku
                            if (ShipperCode.Equals("ppl"))
                            {
                                // The pattern is anchored and case-sensitive, so only a leading
                                // uppercase "KM" is removed: "KM12345" becomes "12345", while
                                // "km12345" and "12KM3" are unchanged.
                                BranchId = Regex.Replace(BranchId, "^KM", "");
                            }

                            // The first service, in branches' enumeration order, that lists a
                            // point with this id wins. The id comparison ignores case, and points
                            // without an "id" key are skipped.
                            foreach (var branch in shipper.branches)
                            {
                                if (branch.Value?.Count() > 0)
                                {
                                    if (branch.Value
                                        .Any(x => (x.ContainsKey("id")) &&
                                        x["id"].Equals(BranchId, StringComparison.OrdinalIgnoreCase)))
                                    {
                                        ShipperService = branch.Key;
                                        break;
                                    }
                                }
                            }                            
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return ShipperService;
        }

        /// <summary>
        /// Builds Program.frm1.GlobalZasilkovnaBranchToService, a two-level index of country, then
        /// branch id, then service key, from the "zasilkovna" entry of AllShippersData. Once the
        /// index holds entries it is returned as is, so this method does not refresh it after
        /// AllShippersData changes.
        /// </summary>
        private static void PostavIndexPobocekZasilkovny()
        {
            if (Program.frm1?.BBotObj?.AllShippersData == null)
            {
                return;
            }

            if (Program.frm1.GlobalZasilkovnaBranchToService == null)
            {
                // Uses case-insensitive keys, so country codes such as "cz" and "CZ" share one
                // bucket.
                Program.frm1.GlobalZasilkovnaBranchToService = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            }

            // A non-empty index means an earlier call built it. An empty one, for example because
            // no branches were loaded, is rebuilt on every call until data appears.
            if (Program.frm1.GlobalZasilkovnaBranchToService.Count > 0)
            {
                return;
            }

            if (!Program.frm1.BBotObj.AllShippersData.TryGetValue("zasilkovna", out Shipper shipperData))
            {
                return;
            }

            if (shipperData?.branches == null)
            {
                return;
            }

            // Outer entries are services, and their key becomes the mapped value; inner entries
            // are the pickup points under that service.
            foreach (var oddeleni in shipperData.branches)
            {
                if (oddeleni.Value == null)
                {
                    continue;
                }

                foreach (var pobocka in oddeleni.Value)
                {
                    // Points without a usable id cannot be looked up, so they are skipped.
                    if (pobocka == null || !pobocka.ContainsKey("id") || string.IsNullOrEmpty(pobocka["id"]))
                    {
                        continue;
                    }

                    // A missing or empty country puts the point in the "" bucket, which
                    // NajdiSluzbuProPobockuZasilkovny uses as a fallback for any country.
                    string zeme = pobocka.ContainsKey("country") && !string.IsNullOrEmpty(pobocka["country"])
                        ? pobocka["country"]
                        : "";

                    if (!Program.frm1.GlobalZasilkovnaBranchToService.ContainsKey(zeme))
                    {
                        Program.frm1.GlobalZasilkovnaBranchToService[zeme] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    }

                    // When the same id appears under several services in one country, the first
                    // service enumerated keeps it and later ones do not overwrite it.
                    if (!Program.frm1.GlobalZasilkovnaBranchToService[zeme].ContainsKey(pobocka["id"]))
                    {
                        Program.frm1.GlobalZasilkovnaBranchToService[zeme][pobocka["id"]] = oddeleni.Key;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the service key that owns pickup point BranchId. It returns null when the id is
        /// empty, when MaZasilkovnaOddelenePobocky is false, or when no single answer exists, and
        /// it builds the index before reading it.
        /// </summary>
        public static string NajdiSluzbuProPobockuZasilkovny(string BranchId, string Zeme)
        {
            if (string.IsNullOrEmpty(BranchId))
            {
                return null;
            }

            if (Program.frm1?.BBotObj == null || !Program.frm1.BBotObj.MaZasilkovnaOddelenePobocky())
            {
                return null;
            }

            PostavIndexPobocekZasilkovny();
            if (Program.frm1.GlobalZasilkovnaBranchToService == null)
            {
                return null;
            }

            // With a country, the country's bucket is tried first and the "" bucket second; other
            // countries are not consulted, so a point listed only under "SK" is not found for Zeme
            // "CZ".
            if (!string.IsNullOrEmpty(Zeme))
            {
                if (Program.frm1.GlobalZasilkovnaBranchToService.TryGetValue(Zeme, out var vZemi) && vZemi.TryGetValue(BranchId, out var ciSpecifickaSluzba))
                {
                    return ciSpecifickaSluzba;
                }

                if (Program.frm1.GlobalZasilkovnaBranchToService.TryGetValue("", out var bezZeme) && bezZeme.TryGetValue(BranchId, out var sluzba))
                {
                    return sluzba;
                }

                return null;
            }

            // Without a country, every bucket is searched and all answers must agree. If point
            // "B1" maps to "S1" in one country and "s1" in another, "s1" is returned; if it maps
            // to "S1" and "S2", the id is ambiguous and the result is null.
            string nalezenaSluzba = null;
            foreach (var mapovaniZeme in Program.frm1.GlobalZasilkovnaBranchToService.Values)
            {
                if (mapovaniZeme.TryGetValue(BranchId, out var kandidat))
                {
                    if (nalezenaSluzba != null && !nalezenaSluzba.Equals(kandidat, StringComparison.OrdinalIgnoreCase))
                    {
                        return null;
                    }

                    nalezenaSluzba = kandidat;
                }
            }

            return nalezenaSluzba;
        }

        /// <summary>
        /// Tells whether BranchId names a known pickup point by trying several sources in turn and
        /// stopping at the first that succeeds.
        /// </summary>
        public static bool ExistujePobockaZasilkovny(string BranchId, string Zeme)
        {
            if (string.IsNullOrEmpty(BranchId))
            {
                return false;
            }

            // First source: a service entry whose "branch" field is exactly the string "true" and
            // whose id matches, ignoring case.
            if (Program.frm1?.BBotObj?.AllShippersData != null && Program.frm1.BBotObj.AllShippersData.TryGetValue("zasilkovna", out Shipper zasilkovnaData))
            {
                if (zasilkovnaData?.services != null && zasilkovnaData.services.Any(x => x != null &&
                    x.ContainsKey("branch") && x["branch"] == "true" &&
                    x.ContainsKey("id") &&
                    BranchId.Equals(x["id"], StringComparison.OrdinalIgnoreCase)))
                {
                    return true;
                }
            }

            // When a country is given, the answer is only whether the country-aware lookup finds a
            // service, and the index scan below is not reached.
            if (!string.IsNullOrEmpty(Zeme))
            {
                return !string.IsNullOrEmpty(NajdiSluzbuProPobockuZasilkovny(BranchId, Zeme));
            }

            // Without a country, an unambiguous lookup is enough; an ambiguous id gives null there
            // and falls through to the scan below.
            if (!string.IsNullOrEmpty(NajdiSluzbuProPobockuZasilkovny(BranchId, null)))
            {
                return true;
            }

            if (Program.frm1?.GlobalZasilkovnaBranchToService == null)
            {
                return false;
            }

            // Any bucket containing the id counts. An id mapped to different services in different
            // countries therefore exists here, even though NajdiSluzbuProPobockuZasilkovny returns
            // null for it. The index is filled only when MaZasilkovnaOddelenePobocky is true, so
            // otherwise this scan finds only what an earlier build stored.
            foreach (var mapovaniZeme in Program.frm1.GlobalZasilkovnaBranchToService.Values)
            {
                if (mapovaniZeme.ContainsKey(BranchId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Broader than ExistujePobockaZasilkovny: any service id of the "zasilkovna" shipper
        /// counts as known, whether or not it is a branch.
        /// </summary>
        public static bool JeZnameIdZasilkovny(string Id, string Zeme)
        {
            if (string.IsNullOrEmpty(Id))
            {
                return false;
            }

            // Without loaded data or a "zasilkovna" entry, the id is unknown and the branch checks
            // are not tried.
            var botVm = Program.frm1?.BBotObj;
            if (botVm?.AllShippersData == null || !botVm.AllShippersData.ContainsKey("zasilkovna"))
            {
                return false;
            }

            Shipper zasilkovnaVm = botVm.AllShippersData["zasilkovna"];

            // V novem modelu jsou jako services dostupne vsechny zkratky pobocek i oddeleni.
            if (zasilkovnaVm?.services != null && zasilkovnaVm.services.Any(x => x != null &&
                x.ContainsKey("id") && x["id"] != null && x["id"].Equals(Id, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }

            // Only ids that are not service ids fall back to the branch checks, which take the
            // country into account.
            return ExistujePobockaZasilkovny(Id, Zeme);
        }

        /// <summary>
        /// Returns the pickup-point list of service ServiceId. It returns null for an empty or
        /// "xxx" id, when separate branches are not in use, for an unknown service, or for an empty
        /// list, so callers can treat null as meaning no point has to be chosen.
        /// </summary>
        private static List<Dictionary<string, string>> PobockySluzbyZasilkovny(string ServiceId)
        {
            if (string.IsNullOrEmpty(ServiceId) || ServiceId == "xxx")
            {
                return null;
            }

            if (Program.frm1?.BBotObj?.AllShippersData == null || !Program.frm1.BBotObj.MaZasilkovnaOddelenePobocky())
            {
                return null;
            }

            if (!Program.frm1.BBotObj.AllShippersData.TryGetValue("zasilkovna", out Shipper zasilkovnaData))
            {
                return null;
            }

            if (zasilkovnaData?.branches == null || !zasilkovnaData.branches.TryGetValue(ServiceId, out var seznamPobocek))
            {
                return null;
            }

            if (seznamPobocek == null || seznamPobocek.Count <= 0)
            {
                return null;
            }

            return seznamPobocek;
        }

        /// <summary>
        /// True only for a record with shipper code "zasilkovna", compared ignoring case, that has
        /// no BranchId yet and whose service has pickup points, so a point still has to be picked.
        /// </summary>
        public static bool MaNamapovanouPobockovouSluzbuZasilkovny(Record record)
        {
            if (record == null || !"zasilkovna".Equals(record.ShipperCode, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // A record that already has a BranchId needs no further mapping here.
            if (!string.IsNullOrEmpty(record.BranchId))
            {
                return false;
            }

            return PobockySluzbyZasilkovny(record.ShipperService) != null;
        }

        /// <summary>
        /// A pickup point must be searched for when the service is empty or "xxx", or when the
        /// service has branches and no BranchId is set yet.
        /// </summary>
        public static bool HledatVydejniMistoZasilkovny(Record record)
        {
            if (record == null || !"zasilkovna".Equals(record.ShipperCode, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (string.IsNullOrEmpty(record.ShipperService) || record.ShipperService == "xxx")
            {
                return true;
            }

            return MaNamapovanouPobockovouSluzbuZasilkovny(record);
        }

        /// <summary>
        /// Stores a chosen pickup point on the record. With a null record or an empty BranchId,
        /// nothing changes.
        /// </summary>
        public static void NastavNalezenouPobockuZasilkovny(Record record, string BranchId)
        {
            if (record == null || string.IsNullOrEmpty(BranchId))
            {
                return;
            }

            // If the id belongs to the record's current service, only BranchId changes and the
            // service stays.
            var seznamPobocek = PobockySluzbyZasilkovny(record.ShipperService);
            if (seznamPobocek != null && seznamPobocek.Any(x => x != null &&
                x.ContainsKey("id") &&
                BranchId.Equals(x["id"], StringComparison.OrdinalIgnoreCase)))
            {
                record.BranchId = BranchId;
                return;
            }

            // Otherwise the id is taken as a service id, and BranchId is cleared so no point from
            // the old service remains beside the new service. Example: if service "S1" has points
            // ["B1"], choosing "B1" sets BranchId to "B1", while choosing "S2" sets ShipperService
            // to "S2" and BranchId to null.
            record.BranchId = null;
            record.ShipperService = BranchId;
        }

        /// <summary>
        /// Rewrites a "zasilkovna" record whose ShipperService holds a pickup point id into the
        /// split form: ShipperService becomes the owning service and the point moves to BranchId.
        /// </summary>
        public static void NormalizujZasilkovnuDoNovehoModelu(Record record)
        {
            if (record == null || !"zasilkovna".Equals(record.ShipperCode, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (Program.frm1?.BBotObj == null || !Program.frm1.BBotObj.MaZasilkovnaOddelenePobocky())
            {
                return;
            }

            if (string.IsNullOrEmpty(record.ShipperService))
            {
                return;
            }

            // Looks up the current ShipperService as a point id in the record's country. A value
            // that resolves to no service, or to more than one, gives null, and the record is left
            // unchanged.
            string prepsanaSluzba = NajdiSluzbuProPobockuZasilkovny(record.ShipperService, record.AddressCountry);
            if (string.IsNullOrEmpty(prepsanaSluzba))
            {
                return;
            }

            // An existing BranchId is kept and is filled only when empty. Example: with
            // ShipperService "B1", an empty BranchId, country "CZ" and index entry CZ → {"B1":
            // "S1"}, the result is BranchId "B1" and ShipperService "S1".
            if (string.IsNullOrEmpty(record.BranchId))
            {
                record.BranchId = record.ShipperService;
            }

            record.ShipperService = prepsanaSluzba;
        }

        /// <summary>
        /// Vraci list dopravcu pro combobox v datagridview - pouze dopravce, kteri jsou aktivni/dostupni v aktualnim uctu
        /// </summary>
        /// <returns></returns>
        public static List<string> DopravciProCombobox()
        {
            // The cached list is returned as the same instance, so callers must copy it before
            // adding entries, as NaplnComboboxDopravce does.
            if (Program.frm1.GlobalShippersForCombobox != null)
            {
                return Program.frm1.GlobalShippersForCombobox;
            }

            var ListForCombobox = new List<string>();
            if (Program.frm1.BBotObj?.AllShippersData != null)
            {
                foreach (var shipper in Program.frm1.BBotObj.AllShippersData)
                {
                    // A shipper is offered only if it has at least one loaded service, is in
                    // SHIPPERS_AVAILABLE and has a name in SHIPPERS_AVAILABLE_NAMES. The list
                    // holds these display names, not shipper codes.
                    if (shipper.Value != null && shipper.Value.services?.Count > 0 &&
                        Balikobot.SHIPPERS_AVAILABLE.Contains(shipper.Key))
                    {
                        if (Balikobot.SHIPPERS_AVAILABLE_NAMES.TryGetValue(shipper.Key, out string shipperText))
                        {
                            ListForCombobox.Add(shipperText);
                        }
                    }
                }
            }
            // Sorted with the current culture's rules, so names with diacritics sort by that
            // culture's conventions.
            ListForCombobox.Sort(StringComparer.CurrentCulture);
            // An empty result is not cached, so the next call rebuilds the list, for example once
            // shipper data has loaded.
            if (ListForCombobox.Count > 0)
            {
                Program.frm1.GlobalShippersForCombobox = ListForCombobox; //Ulozim do globalni promenne, aby se dalo pouzit a zrychlila se tim funkce
            }
            return ListForCombobox;
        }

        /// <summary>
        /// Fills a shipper combobox cell with the display names and selects ShipperName.
        /// </summary>
        public static void NaplnComboboxDopravce(DataGridViewComboBoxCell Cell, string ShipperName)
        {
            // Returns early when the cell already shows this name from a list that contains it, so
            // an unchanged row does not have its DataSource reset.
            if (!string.IsNullOrEmpty(ShipperName) && ShipperName.Equals(Cell.Value as string) &&
                Cell.DataSource is List<string> existujiciZdroj && existujiciZdroj.Contains(ShipperName))
            {
                return;
            }

            List<string> dopravci = DopravciProCombobox();
            // A name the account does not offer is added to a copy, so the row still shows its
            // stored shipper while the shared cached list stays unchanged.
            if (!string.IsNullOrEmpty(ShipperName) && !dopravci.Contains(ShipperName))
            {
                dopravci = new List<string>(dopravci) { ShipperName };
            }

            // Clears the value before the new DataSource is bound, so the cell never holds a value
            // missing from the list it is bound to.
            Cell.Value = null;
            Cell.DataSource = dopravci;

            if (!string.IsNullOrEmpty(ShipperName))
            {
                Cell.Value = ShipperName;
            }
        }

        /// <summary>
        /// Writes one record into row RowIndex of the main grid. text fills the "text" column and
        /// heads the tooltip, and dbType only decides whether the document number is added to that
        /// tooltip.
        /// </summary>
        public static void FillOneDatagridRowWithData(Record record, int RowIndex, string text, Db.DbType dbType)
        {
            // Normalization must come first, because it may change ShipperService and BranchId,
            // which the service combobox filled at the end reads.
            NormalizujZasilkovnuDoNovehoModelu(record);
            Program.frm1.dataGridTable["order_id", RowIndex].Value = record.StringId;
            Program.frm1.dataGridTable["order_nr", RowIndex].Value = record.PohodaNumber;
            Program.frm1.dataGridTable["order_doklad", RowIndex].Value = record.NumberOrder;
            Program.frm1.dataGridTable["var_symb", RowIndex].Value = record.VarSymb;
            Program.frm1.dataGridTable["order_check", RowIndex].Value = record.Checked;
            Program.frm1.dataGridTable["order_nr", RowIndex].ToolTipText = text + Environment.NewLine +
                "Firma: " + record.AddressFirm + "; jméno: " + record.AddressName + Environment.NewLine +
                "adresa: " + record.AddressStreet + ", " + record.AddressZip + " " + record.AddressCity + Environment.NewLine +
                "tel.: " + record.AddressPhone + "; e-mail: " + record.AddressEmail + Environment.NewLine +
                "VS: " + record.VarSymb;
            if (dbType == Db.DbType.Invoices)
            {
                Program.frm1.dataGridTable["order_nr", RowIndex].ToolTipText += Environment.NewLine + "Doklad: " + record.NumberOrder;
            }
            Program.frm1.dataGridTable["text", RowIndex].Value = text;
            Program.frm1.dataGridTable["company", RowIndex].Value = record.AddressFirm;
            Program.frm1.dataGridTable["name", RowIndex].Value = record.AddressName;
            // Shows street, zip, city and country in one cell; null parts become empty strings in
            // the concatenation.
            Program.frm1.dataGridTable["address", RowIndex].Value = record.AddressStreet + ", " + record.AddressZip + " " + record.AddressCity + " (" + record.AddressCountry + ")";
            // The address_country column is optional in the grid, so it is written only when
            // present.
            if (Program.frm1.dataGridTable.Columns.Contains("address_country") && Program.frm1.dataGridTable.Columns["address_country"] != null)
            {
                Program.frm1.dataGridTable["address_country", RowIndex].Value = record.AddressCountry;
            }
            Program.frm1.dataGridTable["phone", RowIndex].Value = record.AddressPhone;
            Program.frm1.dataGridTable["mail", RowIndex].Value = record.AddressEmail;
            Program.frm1.dataGridTable["cod_price", RowIndex].Value = FormatCodPrice(record.CodPrice, ConvertCurrency(record.Currency));
            Program.frm1.dataGridTable["weight", RowIndex].Value = ConvertFloatToString(record.Options.Weight, 3);
            Program.frm1.dataGridTable["shipper_id", RowIndex].Value = record.ShipperCode;
            NaplnComboboxDopravce((DataGridViewComboBoxCell)Program.frm1.dataGridTable["shipper_name", RowIndex], record.ShipperName);
            // Tracking-link and package-number cells are filled only for records with packages;
            // otherwise they are not touched.
            if (record.HasPackages())
            {
                //Naplnim datagrid a linkem
                FillTextboxWithLinkText((DataGridViewTextBoxCell)Program.frm1.dataGridTable["track_url", RowIndex], record.ListOfPackages);

                //Naplnim datagrid s balikovymi ID    
                FillComboboxWithPackageNumbers((DataGridViewComboBoxCell)Program.frm1.dataGridTable["packages", RowIndex], record.ListOfPackages, record.IsMuService());
            }

            //Zvyrazneni tlacitka parametru, pokud ma zasilka poznamku a dopravce ji podporuje
            if (!string.IsNullOrEmpty(record.ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(record.ShipperCode))
            {
                //"note" - vkladani poznamky
                try
                {
                    // GetOptions lists the parameters the shipper accepts. The parameters button
                    // turns bold only when the shipper accepts "note" and the record has a note.
                    // Any failure here, including the cell cast, is ignored, so the rest of the
                    // row is still filled.
                    var Options = Program.frm1.BBotObj.GetOptions(record.ShipperCode);
                    if (Options != null && Options.Contains("note"))
                    {
                        var cell = (DataGridViewDisableButtonCell)Program.frm1.dataGridTable["parameters", RowIndex];
                        if (!string.IsNullOrEmpty(record.Options.Note))
                        {
                            cell.Style.Font = new Font(Program.frm1.dataGridTable.Font.FontFamily,
                                                       Program.frm1.dataGridTable.Font.Size,
                                                       FontStyle.Bold);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Runs last, so the service list is built from the normalized record.
            NaplnComboboxSluzeb(record, RowIndex, record.ShipperCode, record.ShipperService);
        }

        /// <summary>
        /// Rebuilds a row's service combobox for ShipperCode and selects ShipperService, a default
        /// service from settings, or nothing.
        /// </summary>
        public static void NaplnComboboxSluzeb(Record record, int RowIndex, string ShipperCode, string ShipperService)
        {
            DataGridViewComboBoxCell ServiceCell = (DataGridViewComboBoxCell)Program.frm1.dataGridTable["service_id", RowIndex];
            // DataSource, items and value are all reset first, so nothing from the previously
            // shown shipper stays bound to the cell.
            ServiceCell.DataSource = null;
            ServiceCell.Items.Clear();
            ServiceCell.Value = null;

            //Combobox pro sluzby, nutno najit pole pro konkretni dopravce, pokud existuje
            Dictionary<string, string> services = new Dictionary<string, string>();
            List<Dictionary<string, string>> destination_services = null;
            // Services are looked up only for codes in SHIPPERS_AVAILABLE that have loaded data;
            // otherwise services stays empty and the cell gets the "no services" tooltip.
            if (!string.IsNullOrEmpty(ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(ShipperCode))
            {
                //Najdu si sluzby pro konkretni dopravce
                if (Program.frm1.BBotObj.AllShippersData != null && Program.frm1.BBotObj.AllShippersData.ContainsKey(ShipperCode) && Program.frm1.BBotObj.AllShippersData[ShipperCode] != null)
                {
                    destination_services = Program.frm1.BBotObj.AllShippersData[ShipperCode].services;
                }
            }

            if (destination_services != null)
            {
                //Uprava services v pripade Zasilkovna pro klasicke Zasilkovny dam do comboboxu bud na vyber Zasilkovna dle vybrane zeme nebo nenastavena
                if (ShipperCode.Equals("zasilkovna") && !Program.frm1.BBotObj.MaZasilkovnaOddelenePobocky())
                {
                    // For "zasilkovna" without separate branches, each service is a pickup point,
                    // and the list is cached per record country in
                    // GlobalZasilkovnaServicesForCombobox. When the cache has no entries for the
                    // country, a service is kept if it has a non-empty id and name, is not the
                    // dashed separator row, and has no country, an empty country, or the record's
                    // country ignoring case. Keys are ids and the text shown is "name (id)", so id
                    // "B1" named "Point" shows as "Point (B1)".
                    if (Program.frm1.GlobalZasilkovnaServicesForCombobox.ContainsKey(record.AddressCountry) &&
                        Program.frm1.GlobalZasilkovnaServicesForCombobox[record.AddressCountry]?.Count() > 0
                       )
                    {
                        // A non-empty cached dictionary for the country is reused as the same
                        // instance, which is why the addition below is made on a copy.
                        services = Program.frm1.GlobalZasilkovnaServicesForCombobox[record.AddressCountry];
                    }
                    else
                    {
                        //Rozdelim pobocky dle zemi a pozadavek pak posilam na konkretni pobocku
                        services = destination_services.Where(service =>
                                    !string.IsNullOrEmpty(service["id"]) && !string.IsNullOrEmpty(service["name"]) &&
                                    !service["name"].Equals("------------") //Separator pro boomove (ppl)
                                    && //Filtruju pobočky dle země
                                    (!service.ContainsKey("country") ||
                                    ((service.ContainsKey("country") && string.IsNullOrEmpty(service["country"])) || //výdejní místa C2C a home (mají země prázdné a nebo oddělené čárkou - nepoužívat!!
                                    (service.ContainsKey("country") && !string.IsNullOrEmpty(service["country"]) && service["country"].Equals(record.AddressCountry, StringComparison.OrdinalIgnoreCase)))
                                    ))
                                .ToDictionary(service => service["id"], service => service["name"] + " (" + service["id"] + ")");

                        //Ulozim do globalni promenne, aby se dalo pouzit a zrychlila se tim funkce, pro combobox nemusim generovat znovu
                        Program.frm1.GlobalZasilkovnaServicesForCombobox[record.AddressCountry] = services;
                    }

                    // A stored service missing from the country list, such as a point from another
                    // country, is added to a new dictionary built from the cached one. The row can
                    // then show it while the per-country cache keeps only the filtered entries.
                    if (!string.IsNullOrEmpty(ShipperService) && !services.ContainsKey(ShipperService))
                    {
                        //ukladani k pracovnimu poli (mozna zbytecny, nenapada me nic rychlejsiho pro full vypis)
                        var matchingService = destination_services.FirstOrDefault(service =>
                            service.ContainsKey("id") && !string.IsNullOrEmpty(service["id"]) &&
                            service["id"].Equals(ShipperService, StringComparison.OrdinalIgnoreCase));

                        // The extra entry uses the same "name (id)" format and is added only when
                        // the full service list has that id with a "name" key.
                        if (matchingService != null && matchingService.ContainsKey("name"))
                        {
                            //Dopisu do aktualniho slovniku
                            services = new Dictionary<string, string>(services) { [matchingService["id"]] = matchingService["name"] + " (" + matchingService["id"] + ")" };
                        }
                    }
                }
                else
                {
                    //Ostatni dopravci (vybrane v seznamu)
                    //Dict - klic je id a hodnota nazev
                    //Doplnuju do preddefinovaneho globalniho seznamu
                    if (Program.frm1.GlobalShipperServicesForCombobox.ContainsKey(ShipperCode) &&
                        Program.frm1.GlobalShipperServicesForCombobox[ShipperCode] != null && Program.frm1.GlobalShipperServicesForCombobox[ShipperCode].Count() > 0)
                    {
                        services = Program.frm1.GlobalShipperServicesForCombobox[ShipperCode];
                    }
                    else
                    {
                        // A missing, null or empty cache entry for another shipper is filled from
                        // all of its services, mapping id to the plain name without an id suffix;
                        // an existing empty dictionary is reused and filled in place.
                        if (!Program.frm1.GlobalShipperServicesForCombobox.ContainsKey(ShipperCode) || Program.frm1.GlobalShipperServicesForCombobox[ShipperCode] == null)
                        {
                            Program.frm1.GlobalShipperServicesForCombobox[ShipperCode] = new Dictionary<string, string>();
                        }
                        foreach (var service in destination_services)
                        {
                            // Entries are added with Add, so service ids must be unique within a
                            // shipper.
                            Program.frm1.GlobalShipperServicesForCombobox[ShipperCode].Add(service["id"], service["name"]);
                        }
                        services = Program.frm1.GlobalShipperServicesForCombobox[ShipperCode];
                    }
                }
            }

            if (services != null && services.Count() > 0)
            {
                ServiceCell.ToolTipText = "";
                // A BindingSource over the dictionary exposes KeyValuePair items, so the Key (the
                // service id) becomes the cell value and the Value is what is displayed.
                ServiceCell.DataSource = new BindingSource(services, null);
                ServiceCell.DisplayMember = "Value";
                ServiceCell.ValueMember = "Key";

                //Zapis
                if (ShipperService != null && services.ContainsKey(ShipperService))
                {
                    // An exact key match selects the stored service.
                    ServiceCell.Value = ShipperService;
                }
                else if (!string.IsNullOrEmpty(ShipperService) && ShipperCode.Equals("zasilkovna") && !services.ContainsKey(ShipperService))
                {
                    //Vyhledam si sluzbu dle nazvu v polozce
                    //Pokud je zeme CZ/SK nedoplnujeme, pokryje to funkce ověření
                    if (record.AddressCountry != "CZ" && record.AddressCountry != "SK")
                    {
                        // For "zasilkovna" outside CZ and SK, a stored value that is not a key is
                        // tried as a suffix: the pattern matches keys ending in "-" plus that
                        // value, ignoring case, and Regex.Escape stops its characters acting as
                        // pattern syntax. Example: stored "HU" with keys "x-HU" and "y-DE" selects
                        // "x-HU"; with keys "x-HU" and "z-hu", both match and nothing is selected.
                        try
                        {
                            // Escapování specifických znaků v hledaném stringu
                            string escapedName = Regex.Escape(ShipperService);

                            // Vytvoření regularniho vyrazu, který hledá klíč končící na "-" + kod_zeme dle preddefinovaného ShipperService (pokud je jiz nastaven)
                            string pattern = @"^.*-" + escapedName + "$";
                            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

                            // Najdu unikátní klíč
                            if (services.Keys.Count(key => regex.IsMatch(key)) == 1)
                            {
                                string existingKey = services.Keys.FirstOrDefault(key => regex.IsMatch(key));
                                if (!string.IsNullOrEmpty(existingKey))
                                {
                                    ServiceCell.Value = existingKey;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    //Pokud jiz neni zadana, tak ji vyplnime tou nastavenou z preferenci
                    if (Program.frm1.SetObj.DefaultServices != null && Program.frm1.SetObj.DefaultServices.ContainsKey(ShipperCode) && services.ContainsKey(Program.frm1.SetObj.DefaultServices[ShipperCode]))
                    {
                        // Reached when no service is stored, or when a shipper other than
                        // "zasilkovna" has an unknown one. The default from settings is used only
                        // if it is in the offered list.
                        ServiceCell.Value = Program.frm1.SetObj.DefaultServices[ShipperCode];
                        return;
                    }
                }
            }
            else
            {
                // Reached when no services were found, including for unknown or unavailable
                // shipper codes; the cell is left with no data source and no value.
                ServiceCell.ToolTipText = "Pro tohoto dopravce nejsou k dispozici žádné služby. Prosím ověřte, zda máte tohoto dopravce u Balíkobotu aktivovaného.";
            }
        }

        /// <summary>
        /// Odstrani z XML escape znaky (pouzito pri XML responsu)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string EscapeXMLChars(string str)
        {
            // Null or empty input returns "". The control characters \r, \n, \a, \b, \f, \t and \v
            // are deleted, not replaced with spaces, so "a\r\nb" becomes "ab".
            string use_str = str;
            if (!string.IsNullOrEmpty(use_str))
            {
                use_str = use_str.Replace("\r", "");
                use_str = use_str.Replace("\n", "");
                use_str = use_str.Replace("\a", "");
                use_str = use_str.Replace("\b", "");
                use_str = use_str.Replace("\f", "");
                use_str = use_str.Replace("\t", "");
                use_str = use_str.Replace("\v", "");
                // Backslashes become forward slashes before the XML escaping.
                use_str = use_str.Replace("\\", "/");
                // SecurityElement.Escape replaces <, >, &, " and ' with XML entities, so "a\\b<c"
                // ends as "a/b&lt;c".
                return SecurityElement.Escape(use_str);
            }
            return "";
        }

        /// <summary>
        /// Odstrani z retezce vse krome cislic
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RemoveNonDigitsFromString(string str)
        {
            // Null and empty strings are returned unchanged. Otherwise char.IsDigit keeps every
            // Unicode decimal digit, not just 0–9, so "+420 123-456" becomes "420123456".
            string result = str;
            if (!string.IsNullOrEmpty(str))
            {
                var digitsOnly = str.Where(char.IsDigit).ToArray();
                result = new string(digitsOnly);
            }
            return result;
        }

        /// <summary>
        /// V datagridu mel pusvodne nastaveny ImageCell a doplnuji obrazek na Cell
        /// </summary>
        /// <param name="Cell"></param>
        /// <param name="ImagePath"></param>
        public static void SetImageToImageCell(DataGridViewImageCell Cell, string ImagePath)
        {
            // An empty path, a missing file or a null cell leaves the cell's current image in
            // place.
            if (!string.IsNullOrEmpty(ImagePath) && File.Exists(ImagePath) && Cell != null)
            {
                // Musi se tady robit copy, jinak dojde k chybe System.Drawing.Image: File is locked
                // https://stackoverflow.com/questions/2762726/losing-image-from-the-datagridview-when-changing-the-image-location
                try
                {
                    using (var fs = new FileStream(ImagePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (Image img = Image.FromStream(fs))
                        {
                            // The Bitmap copy is made while the stream is still open; afterwards
                            // the stream and the decoded image are both disposed, so the file is
                            // released and the cell holds its own bitmap. Read or decode errors
                            // are ignored, and the cell keeps its previous value.
                            Cell.Value = new Bitmap(img);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
