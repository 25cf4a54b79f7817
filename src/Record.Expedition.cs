/*
 * Expedition logic for a document (Record), working on its items, checked items, packages and
 * shipper code, and reading settings and services from Program.frm1. IsExpeditionOk copies checked
 * quantities onto the document items and then compares them, so it must run before anything relies
 * on LeftForCheck. FillContentDataFromItems turns the items into customs content lines for two API
 * accounts. The change-detection methods compare each record's last-save ticks with the stored
 * copy, one record at a time or in a batch through NajdiZmeneneZaznamy. The remaining methods
 * resolve the shipper name, read a package count from the items, print or drop labels through the
 * printing and shipping services, and choose the order id sent to the carrier.
 */
using ClosedXML.Excel;
using GenCode128;
using HtmlAgilityPack;
using PdfiumViewer;
using RestSharp;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static TalneZo.Balikobot;

namespace TalneZo

{
    public partial class Record

    {
        /// <summary>
        /// Returns true only when the document has no zero-amount items, every item has
        /// LeftForCheck 0, the positive-amount items match the checked items in count, and each
        /// one's Amount equals that of its checked counterpart. Each of the first three failures
        /// sets a Czech Status message. A per-item Amount mismatch returns false and leaves Status
        /// empty.
        /// </summary>
        public bool IsExpeditionOk(out string Status)

        {
            Status = "";
            bool check = false;
            // Copies the checked quantity onto the matching document item and derives LeftForCheck
            // from it. For example, Amount 5 with Checked 3 gives LeftForCheck 2, which fails the
            // test below. Items with no checked counterpart keep whatever LeftForCheck they
            // already had.
            foreach (RecordItem CheckedItem in ListOfCheckedItems)
            {
                RecordItem item = ListOfItems.Find(x => x.Id == CheckedItem.Id);
                if (item != null)
                {
                    item.Checked = CheckedItem.Checked;
                    item.LeftForCheck = item.Amount - CheckedItem.Checked;
                }
            }

            #region Pokud, doklad obsahuje položky s nulovým množstvím nelze vytvořit štítek


            // A non-zero count from GetPocetPolozekSNulovymMnozstvim skips every other check and
            // ends with the zero-quantity message in the final else branch.
            if (GetPocetPolozekSNulovymMnozstvim() == 0)
            {

                #region Pokud, jsou všechny položky zkontrolovaný začne kontrola obsahu, jinak chyba

                // A single item with quantity still left to check sends control to the "not all
                // items checked" message.
                if (ListOfItems.Where(x => x.LeftForCheck != 0).Count() == 0)

                {
                    // Only items with a strictly positive Amount take part in the comparison, so
                    // items with a negative amount are not compared against the checked list.
                    List<RecordItem> ListOfItemsWithoutZeroAmount = ListOfItems?.Where(x => x.Amount > 0).ToList();
                    // Per the message below, a count difference means items were added or removed
                    // after checking. Without this test, a checked list holding extra items would
                    // still pass the loop.
                    if (ListOfItemsWithoutZeroAmount?.Count() == ListOfCheckedItems.Count())
                    {

                        bool condition_met = true;

                        #region Pokud, se nShoduji Produkty v seznamu Položek a Zaškrtnutých Produktů končím kontrolu, jestliže projdu celé pole bez problému je zadaný doklad ok

                        // Compares Amount with Amount, not with Checked, so the checked item's
                        // recorded Amount must equal the document's. The first difference stops
                        // the loop.
                        for (int i = 0; i < ListOfItemsWithoutZeroAmount.Count(); i++)
                        {
                            RecordItem CheckedItem = ListOfCheckedItems.Find(x => x.Id == ListOfItemsWithoutZeroAmount[i].Id);
                            // CheckedItem is null when an item with a positive amount has no
                            // checked counterpart, so it is treated as a mismatch; the
                            // earlier count match does not rule this out when ListOfCheckedItems
                            // holds duplicate Ids.
                            if (CheckedItem != null && ListOfItemsWithoutZeroAmount[i].Id == CheckedItem.Id && ListOfItemsWithoutZeroAmount[i].Amount == CheckedItem.Amount)
                            {
                                continue;
                            }
                            else
                            {
                                condition_met = false;
                                break;
                            }
                        }

                        #endregion

                        // check stays false unless the loop ran to its end without a mismatch.
                        if (condition_met)
                        {
                            check = true;
                        }
                    }

                    #region Pokud není stejný počet položek na dokladě jako zaškrtnutých vrací chybu

                    else
                    {

                        Status = "Nesouhlasí počet aktuálních položek na dokladu a počet zkontrolovaných položek. Zřejmě jste po kontrole položek provedli změny v položkách na dokladu.";
                    }

                    #endregion

                }

                    #endregion

                    #region Není zaškrtnuto množství položek

                else
                {

                    Status = "Nejsou zkontrolované všechny položky na dokladu.";
                }

                #endregion
            }

            #endregion

            #region Nezkontrolované všechny položky a navíc obsahuje položky s nulovým množstvím

            else
            {
                Status = "Doklad obsahuje položky s nulovým množství, není možné vytvořit štítek.";


            }
            #endregion

            return check;



        }

        /// <summary>
        /// An empty or null Currency counts as domestic. Any other value is foreign unless it
        /// equals the configured default currency, ignoring case, so "eur" and "EUR" are treated as
        /// the same currency.
        /// </summary>
        public bool IsForeignCurrency()

        {
            if (!String.IsNullOrEmpty(Currency) && !Currency.Equals(Program.frm1.SetObj.OtherSettings.DefaultCurrency, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;

            }

            return false;
        }
        /// <summary>
        /// Rebuilds ListOfContentData from ListOfItems. It does this only when the caller asks to
        /// overwrite or when no content data exists yet, so existing lines are kept otherwise. When
        /// the API name matches neither account branch, the list is still created or cleared and
        /// then left empty.
        /// </summary>
        public void FillContentDataFromItems(bool OverwriteExistingContentData)
        {
            // A null ListOfItems yields null here, which fails the == true test, so nothing
            // changes, not even with the overwrite flag set.
            if (ListOfItems?.Count() > 0 == true)
            {
                if (OverwriteExistingContentData || (ListOfContentData == null || (ListOfContentData?.Count() == 0)))
                {
                    // An existing list instance is cleared and reused rather than replaced, so any
                    // other holder of the same list sees the rebuilt content.
                    if (ListOfContentData == null)
                    {
                        ListOfContentData = new List<ContentData>();
                    }
                    else
                    {
                        ListOfContentData.Clear();
                    }

                    foreach (RecordItem item in ListOfItems)
                    {
                        // BranoTia specifická nastavení
                        if (Functions.IsBranoTia(Program.frm1.TxtBbApiName.Text))
                        {
                            // For BranoTia, items with zero price and the listed service or payment
                            // codes are not goods, so they never become customs lines. A null Code
                            // does not match any of the codes.
                            if (item.Price == 0 || (item.Code?.Equals("UPS", StringComparison.OrdinalIgnoreCase) == true ||
                                item.Code?.Equals("UPSES", StringComparison.OrdinalIgnoreCase) == true ||
                                item.Code?.Equals("GLS", StringComparison.OrdinalIgnoreCase) == true ||
                                item.Code?.Equals("PAYPAL", StringComparison.OrdinalIgnoreCase) == true ||
                                item.Code?.Equals("KARTA", StringComparison.OrdinalIgnoreCase) == true ||
                                item.Code?.Equals("POJISTENI_ZASILKY", StringComparison.OrdinalIgnoreCase) == true ||
                                item.Code?.Equals("PREVOD", StringComparison.OrdinalIgnoreCase) == true))
                            {
                                continue;
                            }

                            // Weight covers goods and packaging for the whole line. For example,
                            // Amount 3 with a unit weight of 0.5 and a packaging weight of 0.1
                            // gives 3 × 0.6 = 1.8.
                            var CD = new ContentData()
                            {
                                Country = item.CountryOfOrigin,
                                Currency = Currency,
                                CustomCode = item.FB_nomenklatura,
                                Description = item.Note,
                                Ean = item.EAN,
                                Name = item.Name,
                                NameEn = item.NameEn,
                                Pieces = item.Amount,
                                Price = item.Price,
                                PriceEur = item.PriceEUR,
                                Weight = item.Amount * (item.FB_hmotMj + item.FB_hmotObal), // hmotnost produktu package.content_data.product.weight : FB_MJhmot * number + FB_OBALhmot * number
                                InvoiceNumber = PohodaNumber
                            };

                            // The issue date is copied only when it has been set, so
                            // DateTime.MinValue is never sent as an invoice date.
                            if (IssueDate > DateTime.MinValue)
                            {
                                CD.InvoiceIssueDate = IssueDate;
                            }

                            ListOfContentData.Add(CD);




                        }
                        #region NormeRio
                        // This branch skips items whose Name, Code, EAN or PLU matches an entry in
                        // the list box LstExpeditionItemsWithoutCOntrol; empty entries are
                        // ignored. Zero-price items are skipped only when the list has at least
                        // one entry, so with an empty list they become content lines.
                        if (Functions.IsNormeRio(Program.frm1.TxtBbApiName.Text))
                        {
                            List<string> arrValue = Program.frm1.LstExpeditionItemsWithoutCOntrol?.Items?.Cast<string>()?.ToList();
                            arrValue = arrValue?.Where(x => !String.IsNullOrEmpty(x))?.ToList();
                            if (arrValue?.Count() > 0)
                            {
                                // The checkbox switches between substring matching and whole-value
                                // matching, both ignoring case. With substring matching, the entry
                                // "doprav" excludes an item named "Doprava zdarma"; with
                                // whole-value matching it does not.
                                if (Program.frm1.ChkExpeditionNekontrolovanePolozkySubstringy.Checked)
                                {
                                    if (item.Price == 0 || arrValue?.Any(x => (!String.IsNullOrEmpty(item.Name)
                                       && item.Name.IndexOf(x, StringComparison.InvariantCultureIgnoreCase) >= 0)
                                       || (!String.IsNullOrEmpty(item.Code) && item.Code.IndexOf(x, StringComparison.InvariantCultureIgnoreCase) >= 0)
                                       || (!String.IsNullOrEmpty(item.EAN) && item.EAN.IndexOf(x, StringComparison.InvariantCultureIgnoreCase) >= 0)
                                        || (!String.IsNullOrEmpty(item.PLU) && item.PLU.IndexOf(x, StringComparison.InvariantCultureIgnoreCase) >= 0)) == true)
                                    {
                                        continue;
                                    }

                                }
                                else
                                {
                                    if (item.Price == 0 || (arrValue?.Any(x => ((!String.IsNullOrEmpty(item.Name) && item.Name.Equals(x, StringComparison.InvariantCultureIgnoreCase))
                                      || (!String.IsNullOrEmpty(item.Code) && item.Code.Equals(x, StringComparison.InvariantCultureIgnoreCase))
                                      || (!String.IsNullOrEmpty(item.EAN) && item.EAN.Equals(x, StringComparison.InvariantCultureIgnoreCase))
                                       || (!String.IsNullOrEmpty(item.PLU) && item.PLU.Equals(x, StringComparison.InvariantCultureIgnoreCase)))) == true))
                                    {
                                        continue;
                                    }
                                }


                            }


                            // A missing customs code becomes an empty string and a missing country
                            // of origin defaults to "CZ". Weight uses the same Amount × (unit +
                            // packaging) formula as the first branch.
                            var coData = new ContentData()
                            {
                                Weight = item.Amount * (item.FB_hmotMj + item.FB_hmotObal),
                                CustomCode = !String.IsNullOrEmpty(item.FB_nomenklatura) ? item.FB_nomenklatura : String.Empty,
                                Country = !String.IsNullOrEmpty(item.CountryOfOrigin) ? item.CountryOfOrigin : "CZ",
                                Currency = Currency
                            };

                            // A positive EUR price wins, with the English name as the description
                            // or Name when NameEn is empty. Otherwise a positive local price is
                            // used with Name. If both prices are zero or below, Price and
                            // Description stay unset on the line.
                            if (item.PriceEUR > 0)
                            {
                                coData.Price = item.PriceEUR;
                                coData.Description = !String.IsNullOrEmpty(item.NameEn) ? item.NameEn : item.Name;
                            }
                            else if (item.Price > 0)
                            {
                                coData.Price = item.Price;
                                coData.Description = item.Name;
                            }



                            // Length, area and volume units send the measured amount as Quantity
                            // with a single piece. For example, 12.5 "m" gives QuantityUnit "M",
                            // Quantity 12.5 and Pieces 1. Any other unit, or none, sends Amount as
                            // Pieces.
                            if (!String.IsNullOrEmpty(item.QuantityUnit))
                            {
                                switch (item.QuantityUnit.ToLowerInvariant())
                                {
                                    case "m":
                                        coData.QuantityUnit = "M";
                                        coData.Quantity = item.Amount;
                                        coData.Pieces = 1;
                                        break;
                                    case "m2":
                                        coData.QuantityUnit = "M2";
                                        coData.Quantity = item.Amount;
                                        coData.Pieces = 1;
                                        break;
                                    case "m3":
                                        coData.QuantityUnit = "M3";
                                        coData.Quantity = item.Amount;
                                        coData.Pieces = 1;
                                        break;
                                    default:
                                        coData.Pieces = item.Amount;
                                        break;
                                }
                            }
                            else
                            {
                                coData.Pieces = item.Amount;
                            }



                            ListOfContentData.Add(coData);


                        }
                        #endregion

                    }




                }
            }
        }

        /// <summary>
        /// Fills the weight only when Options exists, its weight is not yet positive and the
        /// argument is positive. A weight already set is never overwritten, and a zero or negative
        /// argument is ignored.
        /// </summary>
        public void SetWeightForDefaultMU(float weight)
        {
            if (this.Options != null && this.Options.Weight <= 0 && weight > 0)
            {
                this.Options.Weight = weight;
            }
        }

        /// <summary>
        /// Funkce nastavi celkovy objem podle soucasti
        /// </summary>
        /// <param name="volume"></param>
        public void SetVolumeForDefaultMU(float volume)
        {
            // Follows the same rule as the weight setter: a positive volume already in Options is
            // kept, and a non-positive argument does nothing.
            if (this.Options != null && this.Options.Volume <= 0 && volume > 0)
            {
                this.Options.Volume = volume;
            }
        }

        /// <summary>
        /// Metoda prohleda DB a vrátí zda, se na databázi aktuální zpracovávaný záznam byl změněn proti uloženému stavu
        /// </summary>
        /// <returns></returns>
        public bool CheckIfRecordWasChangedInDatabase(out long LastSaveDateTimeTicks, out string LastSaveUser)
        {
            // A record missing from the database counts as unchanged, and the out values stay 0
            // and "".
            bool WasChanged = false;
            LastSaveDateTimeTicks = 0;
            LastSaveUser = "";
            Record TmpRecord = null;
            // Individual databases look the record up by its own id; otherwise it is found by
            // Hash.
            if (Program.frm1.DbObj.IsIndividualDb())
            {
                TmpRecord = Program.frm1.DbObj?.ReadIndividiRecordById(this);
            }
            else
            {
                TmpRecord = Program.frm1.DbObj?.ReadRecordByPohodaHash(this.Hash);
            }


            // Pokud byl záznam nalezen a je záznam starší než nalezený v databázi
            if (TmpRecord != null && TmpRecord.LastSaveDateTimeTicks > 0 && TmpRecord.LastSaveDateTimeTicks != this.LastSaveDateTimeTicks)
            {
                WasChanged = true;
                LastSaveDateTimeTicks = TmpRecord.LastSaveDateTimeTicks;
                LastSaveUser = TmpRecord.LastSaveUser;
            }


            return WasChanged;

        }

        /// <summary>
        /// Batch form of the single-record check. One database read covers all records, and a key
        /// function is chosen to pair local and stored records. That key is the numeric Id as a
        /// string for LiteDB, MongoId for the other individual database, and Hash otherwise.
        /// </summary>
        public static List<(string StringId, long LastSaveDateTimeTicks, string LastSaveUser)> CheckIfRecordsWereChangedInDatabaseMany(
            List<Record> ListOfRecordsToBeChecked)
        {
            // Dotaz do DB dle typu režimu
            List<Record> TmpList;
            Func<Record, string> Klic;

            if (Program.frm1.DbObj.IsIndividualDb())
            {
                TmpList = Program.frm1.DbObj?.ReadIndividiRecordByIdMany(ListOfRecordsToBeChecked);
                if (Program.frm1.DbObj.IsLiteDb())
                {
                    Klic = r => r.Id.ToString();
                }
                else
                {
                    Klic = r => r.MongoId;
                }
            }
            else
            {
                var Pohoda_hashList = ListOfRecordsToBeChecked.Select(x => x.Hash).ToList();
                TmpList = Program.frm1.DbObj?.ReadRecordByPohodaHashMany(Pohoda_hashList);
                Klic = r => r.Hash;
            }

            // Delegát pro porovnání (hledání změn)
            return NajdiZmeneneZaznamy(ListOfRecordsToBeChecked, TmpList, Klic);

        }

        // Obecná funkce pro porovnání
        public static List<(string StringId, long LastSaveDateTimeTicks, string LastSaveUser)> NajdiZmeneneZaznamy(
            List<Record> ListOfRecordsToBeChecked,
            List<Record> RecordsInDb,
            Func<Record, string> Klic)
        {
            // Returns an empty list when either input list is null. Only records found in both
            // lists with differing, positive stored ticks are reported, and the reported StringId,
            // ticks and user come from the stored copy.
            var ListOfChanges = new List<(string StringId, long LastSaveDateTimeTicks, string LastSaveUser)>();

            if (ListOfRecordsToBeChecked == null || RecordsInDb == null)
                return ListOfChanges;

            // Slovník: klic -> prvni záznam v DB

            var DictionaryRecordsFromDataBase = new Dictionary<string, Record>();
            // Null records and empty keys are skipped. For duplicate keys the first stored record
            // wins, so later duplicates are never compared.
            foreach (var r in RecordsInDb)
            {
                var key = r == null ? null : Klic(r);
                if (string.IsNullOrEmpty(key))
                    continue;

                if (!DictionaryRecordsFromDataBase.ContainsKey(key))
                {
                    DictionaryRecordsFromDataBase.Add(key, r);
                }
            }

            // Each local record is looked up by the same key function. A local list containing the
            // same record twice yields two identical entries in the result.
            foreach (var LocalRecord in ListOfRecordsToBeChecked)
            {
                var key = LocalRecord == null ? null : Klic(LocalRecord);
                if (string.IsNullOrEmpty(key))
                    continue;

                if (DictionaryRecordsFromDataBase.TryGetValue(key, out var recordInDataBase))
                {
                    if (recordInDataBase.LastSaveDateTimeTicks > 0 &&
                        recordInDataBase.LastSaveDateTimeTicks != LocalRecord.LastSaveDateTimeTicks)
                    {
                        ListOfChanges.Add((recordInDataBase.StringId, recordInDataBase.LastSaveDateTimeTicks, recordInDataBase.LastSaveUser));
                    }
                }
            }

            return ListOfChanges;
        }

        /// <summary>
        /// Funkce nastavi uzivatelsky jmeno dopravce
        /// </summary>
        /// <param name="SpecialErrorMessage"></param>

        public void SetShipperName(string SpecialErrorMessage)
        {

            #region Pokud, je vystaven constant a nejsou ještě balíky - vytvoří se jmeno dopravce, které obsahuje chybu

            // While the record has no packages, a special error message replaces the shipper name
            // and the shipper code is cleared. Once packages exist, the message is ignored and the
            // normal lookup runs.
            if (!String.IsNullOrEmpty(SpecialErrorMessage) && !HasPackages())
            {
                ShipperName = SpecialErrorMessage;
                ShipperCode = "";
                return;
            }

            #endregion

            string FoundedName;

            // A known code keeps ShipperCode and takes its display name. An unknown code such as
            // "xyz" gives "Dopravce xyz není podporován.", and an empty code gives "Dopravce není
            // vybrán."; in both of those cases ShipperCode is cleared at the end.
            if (!string.IsNullOrEmpty(ShipperCode) && Balikobot.SHIPPERS_AVAILABLE_NAMES.TryGetValue(ShipperCode, out FoundedName))
            {
                ShipperName = FoundedName;
                return;
            }
            else if (!string.IsNullOrEmpty(ShipperCode))
            { ShipperName = $"Dopravce {ShipperCode} není podporován."; }
            else
            { ShipperName = "Dopravce není vybrán."; }

            ShipperCode = "";
        }

        /// <summary>
        /// Metoda ziská pole idček položek objednávky
        /// </summary>
        /// <returns></returns>

        public List<int> ZiskejIDckaPolozekObjednavky()
        {
            // Ids come back in ListOfItems order, with duplicates kept.
            return (from RecordItem item in this.ListOfItems select item.Id).ToList();
        }

        /// <summary>
        /// Metoda získá celočíselný počet balíků ze seznamu položek dokladu.
        /// </summary>
        /// <param name="PackageCountPolozkaName"> Nazev produktu, podle ktereho se najde produkt obsahujici pocet baliku v cele jednotce</param>
        /// <returns></returns>

        public int GetPackageCountFromItems(string PackageCountPolozkaName)
        {
            // Returns the Amount of the first item, in ListOfItems order, whose Name or Code
            // equals one of the given product names (ignoring case in the current culture) and
            // whose Amount is a positive whole number. If no item qualifies, it returns 0.
            int FoundIntPackage = 0;

            #region Pokud, je více produktů pro balíky v zadaném textu více produktů, vloží se do seznamu a pak se provede každý naráz

            List<string> NazevProduktu = new List<string>();
            // Several product names may be given separated by semicolons; each is trimmed and
            // empty parts are dropped. For example, "Balíky; BAL" matches an item with Code "bal"
            // and Amount 3, giving 3. A matching item with Amount 2.5 is skipped and the search
            // continues.
            if (!String.IsNullOrEmpty(PackageCountPolozkaName) && PackageCountPolozkaName.Contains(';'))
            {
                NazevProduktu = PackageCountPolozkaName.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x?.Trim())
                    .ToList();
            }
            else
            {
                NazevProduktu.Add(PackageCountPolozkaName?.Trim());
            }

            #endregion

            if (ListOfItems?.Count() > 0)
            {
                bool IsIntGoodFoundedProductByNazevProduktu = false;
                foreach (var RecordItemValue in ListOfItems)
                {

                    // Once a count is found, the remaining items are still iterated but no longer
                    // compared.
                    if (!IsIntGoodFoundedProductByNazevProduktu)
                    {
                        foreach (string x in NazevProduktu)
                        {
                            if (!String.IsNullOrEmpty(x))
                            {
                                if ((!String.IsNullOrEmpty(RecordItemValue.Name) &&
                                    RecordItemValue.Name.Equals(x, StringComparison.CurrentCultureIgnoreCase))
                                    || (!String.IsNullOrEmpty(RecordItemValue.Code) &&
                                    RecordItemValue.Code.Equals(x, StringComparison.CurrentCultureIgnoreCase)))
                                {
                                    // Kontrola zda vůbec nebude integer

                                    if (RecordItemValue.Amount > 0 && RecordItemValue.Amount % 1 == 0)
                                    {
                                        IsIntGoodFoundedProductByNazevProduktu = true;
                                        FoundIntPackage = (int)RecordItemValue.Amount;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return FoundIntPackage;
        }

        /// <summary>
        /// Metoda vraci true, pokud "objednavka" je soucasti spojene zasilky
        /// </summary>
        /// <returns></returns>
        public bool JeSoucastiSpojeneZasilky()
        {
            // True whenever RecordAggregated is set, whatever its contents.
            return RecordAggregated == null ? false : true;
        }

        /// <summary>
        /// Metoda vytiskne štítek do zvoleného formátu
        /// </summary>
        /// <param name="PrintLabelsDisablePositionDialog"></param>
        /// <param name="PrintLabelsAutomatically"></param>
        /// <param name="CmbListOfPrintersForLabels"></param>
        /// <param name="IsDaldeza"></param>
        /// <returns></returns>

        public async Task<bool> PrintLabel(bool PrintLabelsDisablePositionDialog, bool PrintLabelsAutomatically, ComboBox CmbListOfPrintersForLabels, bool IsDaldeza, string PrinterName)
        {
            bool VytiskOk = false;


            #region Pokud, jde o osobní odběr

            // Personal pickup and local delivery print through PrintRozvozNeboOsobniOdber, and
            // their calls differ only in the tenth argument. All other shippers print the
            // downloaded label from LabelsUrl, which is passed as null when unset, and only that
            // path uses PrinterName.
            if (this.ShipperCode == "osobni_odber")
            {
                VytiskOk = await PrintDialog.PrintRozvozNeboOsobniOdber(new List<Record>() { this }, this.ShipperCode, PrintLabelsDisablePositionDialog, "", PrintLabelsAutomatically, CmbListOfPrintersForLabels, false, true, true, false, IsDaldeza);
            }

            #endregion

            #region Pokud, jde o rozvoz


            else if (this.ShipperCode == "rozvoz")
            {
                VytiskOk = await PrintDialog.PrintRozvozNeboOsobniOdber(new List<Record>() { this }, this.ShipperCode, PrintLabelsDisablePositionDialog, "", PrintLabelsAutomatically, CmbListOfPrintersForLabels, false, true, true, true, IsDaldeza);
            }

            #endregion

            #region Pokud, jinak

            else
            {
                VytiskOk = await PrintDialog.PrintCommonLabels(this.ShipperCode, PrintLabelsDisablePositionDialog, this.LabelsUrl?.ToString(), PrintLabelsAutomatically, CmbListOfPrintersForLabels, false, true, false, PrinterName);
            }

            #endregion

            return VytiskOk;
        }

        /// <summary>
        /// Metoda pro automatické storno štítků zásilky. Provede, pokud je to možné, zrušení štítků v rámci skupiny - více balíků v rámci jedné zásilky, u dopravců bez skupinového storna se štítky ruší jednotlivě.
        /// </summary>
        /// <returns></returns>
        public async Task<string> DropLabelsIfPossible()
{
            // Cancels labels only when IsSvezeno() is false and the record has packages; otherwise
            // it returns an empty string. It returns an empty string on success, or a message
            // naming the packages it could not cancel.
            if (!IsSvezeno() && HasPackages())
            {

                #region Podmínky pro nestorno

                #region Nelze stornovat osobní odběr, rozvoz a výdejní místa.

                // These shippers and branch pickup codes are never cancelled, and the empty string
                // returned is the same as for a successful cancel.
                if (ShipperCode == "osobni_odber" ||
                    ShipperCode == "rozvoz" ||
                    Functions.IsVydejniPobockaForTormefenCz(ShipperCode, Program.frm1.TxtBbApiName.Text) ||
                    Functions.IsVydejniPobockaForGartevioCompanyCz(ShipperCode, Program.frm1.TxtBbApiName.Text))

                {
                    return "";
                }
                #endregion

                #endregion

                List<Package> Nestornovane = new List<Package>();

                List<String> Chyby = new List<String>();

                #region Pokud, dopravce neumožňuje skupinové storno, stornují se balíky jednotlivě, jinak se zavolá skupinové storno
                // Shippers listed in SHIPPERS_SINGLE_DROP get one DropAsync call per package. A
                // failed package is recorded and the loop goes on with the rest.
                if (SHIPPERS_SINGLE_DROP.Contains(this.ShipperCode))
                {
                    // The reversed copy cancels the last package first and leaves ListOfPackages
                    // itself in its original order.
                    var SwappedList = this.ListOfPackages.Select(x => x).Reverse().ToList();
                    foreach(var package in SwappedList)
                    {
                        try
                        {
                            await Program.frm1.BBotObj.DropAsync(this.ShipperCode, new List<Package>() { package });
                        }
                        catch(Exception ex)
                        {
                            Nestornovane.Add(package);
                            Chyby.Add(Functions.ParseBalikobotErrors(Functions.GetExceptionText(ex)));
                        }
                    }
                }
                else
                {
                    try
                    {

                            // A group cancel is a single call, so one exception marks every
                            // package as not cancelled.
                            await Program.frm1.BBotObj.DropAsync(this.ShipperCode, this.ListOfPackages);

                    }
                    catch(Exception ex)
                    {
                        Nestornovane.AddRange(this.ListOfPackages);
                        Chyby.Add(Functions.ParseBalikobotErrors(Functions.GetExceptionText(ex)));
                    }
                }

                #endregion


                #region Pokud, se nepodařilo stornovat všechny balíky

                if (Nestornovane.Count > 0)
                {
                    // Each package is identified by carrier_id, then package_id_v2, then
                    // package_id, whichever is found first.
                    string Nestornpovaneidcka = String.Join(", ", Nestornovane.Select(p =>
                {
                    if (string.IsNullOrEmpty(p.carrier_id))
                    {
                        // pokud nemá ani package_id_v2 → vrať package_id
                        return String.IsNullOrEmpty(p.package_id_v2) ? p.package_id.ToString() : p.package_id_v2;
                    }

                    // pokud má carrier_id → vrať ho
                    return p.carrier_id;
                }));

                    // Produces text such as "Doklad 123: <shipper name>, balíky A1, A2 -
                    // <errors>". The document prefix is left out when PohodaNumber is empty, and
                    // repeated error texts are listed once, joined by "; ".
                    return $"{(!String.IsNullOrEmpty(this.PohodaNumber) ? $"Doklad {this.PohodaNumber}: " : "")}{JmenoDopravce(this.ShipperCode)}, balíky {Nestornpovaneidcka} - {String.Join("; ", Chyby.Distinct())}";
                }

                #endregion

                else
                {
                    #region Požadavek Solveto pro maznutí etiket v hbmenu
                    // Only after every package was cancelled, one specific API account also
                    // deletes the saved label file for this document number from the database file
                    // directory.
                    if (Functions.IsSolveto(Program.frm1.TxtBbApiName.Text))
                    {
                        Functions.DeleteLabelFromDirectory(Program.frm1.DbObj.GetActualDbFileDirectory(), PohodaNumber);
                    }
                    #endregion

                }
            }

            return "";
        }

        /// <summary>
        /// Metoda vrací data projektu ApiUser požadene pro RealOrderId package.address
        /// </summary>

        public string GetRealOrderIdData(string ApiUser)
        {
            // Chooses the order reference per API account; the first matching branch wins and all
            // others fall back to PohodaNumber.
            if (Functions.IsGoatlecz(ApiUser))
            {
                // Joins Text and NumberOrder with a hyphen, so Text "E" and NumberOrder "123" give
                // "E-123".
                return this.Text + "-" + this.NumberOrder;
            }
            else if (Functions.IsPrireRa(ApiUser) || Functions.IsJkstylcz(ApiUser))
            {
                return this.NumberOrder;
            }
            else if (Functions.IsCalnoTraCz(ApiUser) || Functions.IsSoltelorCz(ApiUser) || Functions.IsSyriria(ApiUser) || Functions.IsEllaren(ApiUser) || Functions.IsNorravio(ApiUser) || Functions.IsPritaVioCz(ApiUser))
            {
                return NumberOrder;
            }
            else if ((Functions.IsIxtavo(ApiUser) && ShipperCode.Equals("intime")) || Functions.IsIxleTo(ApiUser) || Functions.IsGaldevex(ApiUser))
            {
                return VarSymb;
            }
            else if (Functions.IsDalviRex(ApiUser))
            {
                // For DalviRex an empty CustomField1 falls through to PohodaNumber, which is also
                // the default for all other users.
                if (!String.IsNullOrEmpty(CustomField1))
                {
                    return CustomField1;
                }

            }
            // This default also covers an empty CustomField1 in the branch above.
            return PohodaNumber;
        }
    }
}
