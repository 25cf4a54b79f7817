/*
 * Builds and maintains the shared picking state behind the picking form and the mobile app
 * interface, and writes picked amounts back into the main form's records. PrepareListsForPicking
 * first enriches record lines with supplier codes, positions and images. SestavSeznamPolozek then
 * merges lines of the same stock card from all records into one item that holds amount info per
 * record box, and a text snapshot of the picked counts is taken for ChangeDetected.
 * SaveExpeditionPolozkyIntoOriginalPolozky spreads each box's picked count over the original
 * lines, saves each record and renews that snapshot. The mobile methods serialize items to JSON,
 * rebuild items for single records, apply received counts, pair records with a device and print
 * labels; the static fields carry state between these calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TalneZo
{
    /// <summary>
    /// Společná logika vychystávání (pickingu) více dokladů současně: sestavení seznamu položek
    /// z dokladů, výměna dat s mobilní aplikací (bServer) a uložení napickovaného množství zpět
    /// do dokladů.
    /// </summary>
    public static class ExpeditionPickingCommon
    {
        /// <summary>
        /// Položky všech dokladů, které se právě vychystávají (v pickovacím okně).
        /// </summary>
        public static List<ExpeditionPickingPolozka> ListOfPolozekGlobal = new List<ExpeditionPickingPolozka>();
        public static List<ExpeditionPickingPozice> ListOfPozicSPolozkamiGlobal = new List<ExpeditionPickingPozice>();
        public static List<ExpeditionPickingDoklad> ListOfDokladySPolozkamiGlobal = new List<ExpeditionPickingDoklad>();
        public static List<ExpeditionPickingDoklad> ListOfDokladyBezPolozekGlobal = new List<ExpeditionPickingDoklad>();

        /// <summary>
        /// Všechny doklady posledního sestavení (i ty, které nemají žádnou položku k vychystání).
        /// </summary>
        private static List<ExpeditionPickingDoklad> ListOfDokladuGlobal = new List<ExpeditionPickingDoklad>();

        /// <summary>
        /// Stav napickovaného množství po sestavení seznamu, pro ChangeDetected.
        /// </summary>
        private static string StavPoSestaveni = "";

        /// <summary>
        /// Substring mode for matching non-checkable lines, remembered from the last build so that
        /// later saves use the same rule.
        /// </summary>
        private static bool NekontrolovanePolozkySubstringy = false;

        /// <summary>
        /// Boxes take these colors in turn and wrap after the twelfth, so box 13 is red again, like
        /// box 1.
        /// </summary>
        private static readonly Color[] BarvyKrabic = new Color[]
        {
            Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Brown,
            Color.DeepPink, Color.Teal, Color.Olive, Color.Navy, Color.Maroon, Color.DarkCyan
        };

        #region Sestavení seznamů
        /// <summary>
        /// Must finish before the picking form reads ListOfPolozekGlobal. It replaces that list and
        /// the full document list, and takes the snapshot that ChangeDetected compares against.
        /// </summary>
        public static async Task PrepareListsForPicking(IEnumerable<Record> ListOfRecordsForPicking, bool ShowErrorMessages, bool UseDodavatelCodes, bool ShoptetUseProductExport,
            string ShoptetProductListUpdateInterval, string ShoptetProductsExportUrl, bool UseImages, List<string> ListOfAlreadyChecked, bool CompareSubstrings,
            bool ImagesUsePohodaDir, string ImagesPohodaDir, bool ReadStorages, bool NeukazovatNekontrolovanePolozky, string VPrPoziceName, bool PohodaUseStorages)
        {
            NekontrolovanePolozkySubstringy = CompareSubstrings;
            await NactiDoplnujiciDataAsync(ListOfRecordsForPicking, ShowErrorMessages, UseDodavatelCodes, ShoptetUseProductExport, ShoptetProductListUpdateInterval, ShoptetProductsExportUrl,
                UseImages, ImagesUsePohodaDir, ImagesPohodaDir, ReadStorages, VPrPoziceName, PohodaUseStorages);

            (ListOfPolozekGlobal, ListOfDokladuGlobal) = SestavSeznamPolozek(ListOfRecordsForPicking, ListOfAlreadyChecked, CompareSubstrings, NeukazovatNekontrolovanePolozky, ReadStorages);
            // The snapshot is taken after the build, so counts resumed from earlier checks do not
            // count as a change.
            StavPoSestaveni = StavNapickovani(ListOfPolozekGlobal);
        }

        /// <summary>
        /// Doplní k položkám dokladů dodavatelské kódy, pozice a obrázky (podle zdroje dat).
        /// </summary>
        private static async Task NactiDoplnujiciDataAsync(IEnumerable<Record> Records, bool ShowErrorMessages, bool UseDodavatelCodes, bool ShoptetUseProductExport,
            string ShoptetProductListUpdateInterval, string ShoptetProductsExportUrl, bool UseImages, bool ImagesUsePohodaDir, string ImagesPohodaDir, bool ReadStorages,
            string VPrPoziceName, bool PohodaUseStorages)
        {
            // Every branch uses the main form, which must exist; the data source string selects
            // which loaders run.
            var frm1 = Program.frm1;
            string zdroj = frm1.SetObj.OtherSettings.ActualDataSource;
            // Null records and records without lines are skipped; with no lines at all, nothing is
            // loaded.
            List<RecordItem> polozky = Records.Where(r => r?.ListOfItems != null).SelectMany(r => r.ListOfItems).ToList();
            if (polozky.Count == 0)
                return;

            if (zdroj == "pohoda")
            {
                // Supplier codes, storages and images load in this order; DodavatelskeKody and
                // PoziceZbozi later read the results from the main form's lists.
                if (UseDodavatelCodes)
                    await frm1.ReadDodavatelCodesFromPohoda(true, true, polozky, frm1.PohodaObj.AccountUnitIC, ShowErrorMessages);
                if (ReadStorages)
                    await frm1.ReadStoragesFromPohoda(true, zdroj, polozky, frm1.PohodaObj.AccountUnitIC, VPrPoziceName, PohodaUseStorages, UseImages, ShowErrorMessages);
                if (UseImages)
                {
                    await frm1.ReadImagesFromPohoda(true, zdroj, polozky, frm1.PohodaObj.AccountUnitIC, ShowErrorMessages);
                    string chyby = "";
                    // Images are fetched only for lines whose stock card has an image entry. Each
                    // failure is collected, so one bad image does not stop the rest.
                    foreach (RecordItem item in polozky.Where(x => x.StockItemId > 0 && frm1.ListOfImagesPohoda.ContainsKey(x.StockItemId)))
                    {
                        try
                        {
                            item.ImagePath = await frm1.PohodaObj.GetAndSaveImage(frm1.ListOfImagesPohoda[item.StockItemId], ImagesUsePohodaDir, ImagesPohodaDir);
                        }
                        catch (Exception ex)
                        {
                            chyby += ex.Message + Environment.NewLine;
                        }
                    }
                    // Errors are shown once, cut to 500 characters, and only when requested.
                    if (ShowErrorMessages && !string.IsNullOrEmpty(chyby))
                        MessageBox.Show(Functions.TruncateString(chyby, 500), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (zdroj == "shoptet" && ShoptetUseProductExport)
            {
                // The other source loads product data only when its product export is enabled; any
                // other source gets no extra data.
                await frm1.ReadShoptetProducts(true, UseImages, zdroj, ShoptetProductListUpdateInterval, ShoptetProductsExportUrl, frm1.ShoptetObj.ProductListUpdateTime, polozky, ShowErrorMessages, false);
            }
        }

        /// <summary>
        /// Z položek dokladů sestaví seznam položek pro picking: stejná skladová karta z více dokladů
        /// je jedna položka se seznamem dokladů a množství v každém z nich.
        /// </summary>
        private static (List<ExpeditionPickingPolozka>, List<ExpeditionPickingDoklad>) SestavSeznamPolozek(IEnumerable<Record> Records, List<string> ListOfAlreadyChecked,
            bool CompareSubstrings, bool NeukazovatNekontrolovanePolozky, bool ReadStorages)
        {
            // Returns the items together with every document in input order, including documents
            // whose lines were all skipped, which MakeListOfDokladyBezPolozek relies on.
            var frm1 = Program.frm1;
            List<ExpeditionPickingPolozka> polozky = new List<ExpeditionPickingPolozka>();
            List<ExpeditionPickingDoklad> doklady = new List<ExpeditionPickingDoklad>();
            Dictionary<string, int> nahradniIdPolozek = new Dictionary<string, int>();
            // Box numbers start at 1 and follow record order; null records get no number.
            int cisloKrabice = 0;

            foreach (Record record in Records.Where(r => r != null))
            {
                // The color is taken before the increment, so box 1 gets the first color.
                Color barva = BarvyKrabic[cisloKrabice % BarvyKrabic.Length];
                cisloKrabice++;
                // OriginalRecordDatabaseId prefers the string id. The address joins only the
                // non-blank parts with commas, so an empty firm leaves name, street, and zip with
                // city.
                ExpeditionPickingDoklad doklad = new ExpeditionPickingDoklad()
                {
                    PohodaNumber = record.PohodaNumber,
                    OriginalRecordDatabaseId = !string.IsNullOrEmpty(record.StringId) ? record.StringId : record.Id.ToString(),
                    AddressInfo = string.Join(", ", new[] { record.AddressFirm, record.AddressName, record.AddressStreet, (record.AddressZip + " " + record.AddressCity).Trim() }.Where(x => !string.IsNullOrWhiteSpace(x))),
                    BoxNumber = cisloKrabice,
                    BoxColor = barva,
                    BoxColorForMobile = barva.ToArgb()
                };
                doklady.Add(doklad);

                // Lines with zero or negative amount are not picked. Ordering by Order makes the
                // first line of a stock card set the item's Order in that box.
                foreach (RecordItem item in (record.ListOfItems ?? new List<RecordItem>()).Where(x => x.Amount > 0).OrderBy(x => x.Order))
                {
                    // Non-checkable lines are either left out entirely or counted below as already
                    // checked by hand.
                    bool nekontrolovana = record.PatriTatoPolozkaMeziNekontrolovatelnePolozky(item, ListOfAlreadyChecked, CompareSubstrings);
                    if (nekontrolovana && NeukazovatNekontrolovanePolozky)
                        continue;

                    int id = item.StockItemId;
                    if (id <= 0)
                    {
                        // polozky bez skladove karty se slucuji podle kodu a nazvu
                        string klic = (item.Code ?? "") + "\u0001" + (item.Name ?? "");
                        if (!nahradniIdPolozek.TryGetValue(klic, out id))
                        {
                            id = -(nahradniIdPolozek.Count + 1);
                            nahradniIdPolozek[klic] = id;
                        }
                    }

                    // Lines with the same id in any record share one item, whose descriptive
                    // fields come from the first line seen.
                    ExpeditionPickingPolozka polozka = polozky.Find(x => x.StockItemId == id);
                    if (polozka == null)
                    {
                        polozka = new ExpeditionPickingPolozka()
                        {
                            StockItemId = id,
                            Code = item.Code,
                            EAN = item.EAN,
                            DodavatelEAN = DodavatelskeKody(item),
                            PLU = item.PLU,
                            SerialNumber = item.SerialNumber,
                            Name = item.Name,
                            ImagePath = item.ImagePath,
                            Pozice = PoziceZbozi(item, ReadStorages)
                        };
                        // Positions are split on commas and semicolons, trimmed and deduplicated
                        // ignoring case, so 'A1; a1,B2' gives A1 and B2.
                        foreach (string pozice in (polozka.Pozice ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase))
                        {
                            polozka.ListOfPozice.Add(new ExpeditionPickingPozice() { Position = pozice });
                        }
                        polozka.MakeUniqueImageName();
                        polozky.Add(polozka);
                    }

                    // Several lines of one card in one record add into the same amount info;
                    // ItemIds remembers them so the save can split the count back.
                    if (!polozka.ListOfDoklady.TryGetValue(doklad, out ExpeditionPickingPolozkaAmountInfo info))
                    {
                        info = new ExpeditionPickingPolozkaAmountInfo() { Order = item.Order, CheckDate = DateTime.MinValue, CheckUser = "" };
                        polozka.ListOfDoklady.Add(doklad, info);
                        doklad.ListOfPolozek.Add(polozka);
                    }

                    info.ItemIds.Add(item.Id);
                    info.Amount += item.Amount;
                    // A non-checkable line counts as fully picked by hand, leaving nothing to pick
                    // for it.
                    if (nekontrolovana)
                    {
                        info.Checked += item.Amount;
                        info.CheckedByHand += item.Amount;
                    }
                    else
                    {
                        // pokracuje se od jiz drive zkontrolovaneho mnozstvi
                        RecordItem zkontrolovana = record.ListOfCheckedItems?.Find(x => x.Id == item.Id);
                        // Earlier results for the same line id are added, so picking resumes where
                        // it stopped; the newest check date and its user are kept.
                        if (zkontrolovana != null)
                        {
                            info.Checked += zkontrolovana.Checked;
                            info.CheckedByHand += zkontrolovana.CheckedByHand;
                            info.CheckedByScanner += zkontrolovana.CheckedByScanner;
                            if (zkontrolovana.CheckDate > info.CheckDate)
                            {
                                info.CheckDate = zkontrolovana.CheckDate;
                                info.CheckUser = zkontrolovana.CheckUser;
                            }
                        }
                    }
                    // Example: lines of 3 and 2 with 1 already checked give Amount 5, Checked 1,
                    // LeftForCheck 4.
                    info.LeftForCheck = info.Amount - info.Checked;
                }
            }

            return (polozky, doklady);
        }

        /// <summary>
        /// Joins the non-empty bar codes stored for the stock card with commas, which NajdiPolozku
        /// splits again. Without a card or codes, the line's own supplier EAN is used.
        /// </summary>
        private static string DodavatelskeKody(RecordItem item)
        {
            var kody = Program.frm1.ListOfDodavatelKodyPohoda;
            if (item.StockItemId > 0 && kody != null && kody.ContainsKey(item.StockItemId) && kody[item.StockItemId]?.Count() > 0)
            {
                return string.Join(",", kody[item.StockItemId].Select(x => x.CarKod).Where(x => !string.IsNullOrEmpty(x)));
            }
            return item.DodavatelEAN;
        }

        /// <summary>
        /// Storage positions win only when storages are read and hold a non-empty entry for the
        /// card; otherwise the line's own position is used, or an empty string.
        /// </summary>
        private static string PoziceZbozi(RecordItem item, bool ReadStorages)
        {
            var sklady = Program.frm1.ListOfStoragesPohoda;
            if (ReadStorages && item.StockItemId > 0 && sklady != null && sklady.TryGetValue(item.StockItemId, out string pozice) && !string.IsNullOrEmpty(pozice))
            {
                return pozice;
            }
            return item.Position ?? "";
        }

        /// <summary>
        /// Groups items by position ignoring case. An item with several positions appears in each
        /// group, and one without positions goes into the empty-named group.
        /// </summary>
        public static List<ExpeditionPickingPozice> MakeListOfPozicSPolozkami(List<ExpeditionPickingPolozka> ListOfPolozek)
        {
            List<ExpeditionPickingPozice> ret = new List<ExpeditionPickingPozice>();
            foreach (ExpeditionPickingPolozka polozka in ListOfPolozek ?? new List<ExpeditionPickingPolozka>())
            {
                List<string> pozice = polozka.ListOfPozice?.Select(x => x.Position).ToList() ?? new List<string>();
                if (pozice.Count == 0)
                    pozice.Add("");
                foreach (string nazev in pozice)
                {
                    ExpeditionPickingPozice p = ret.Find(x => string.Equals(x.Position, nazev, StringComparison.OrdinalIgnoreCase));
                    if (p == null)
                    {
                        p = new ExpeditionPickingPozice() { Position = nazev };
                        ret.Add(p);
                    }
                    // Contains keeps the same item from entering a group twice.
                    if (!p.ListOfPolozek.Contains(polozka))
                        p.ListOfPolozek.Add(polozka);
                }
            }
            // pozice bez nazvu az na konec
            return ret.OrderBy(x => string.IsNullOrEmpty(x.Position)).ThenBy(x => x.Position, StringComparer.CurrentCultureIgnoreCase).ToList();
        }

        /// <summary>
        /// Collects the documents referenced by at least one item, without repeats, ordered by box
        /// number.
        /// </summary>
        public static List<ExpeditionPickingDoklad> MakeListOfDokladySPolozkami(List<ExpeditionPickingPolozka> ListOfPolozek)
        {
            List<ExpeditionPickingDoklad> ret = new List<ExpeditionPickingDoklad>();
            foreach (ExpeditionPickingPolozka polozka in ListOfPolozek ?? new List<ExpeditionPickingPolozka>())
            {
                foreach (ExpeditionPickingDoklad doklad in polozka.ListOfDoklady.Keys)
                {
                    if (!ret.Contains(doklad))
                        ret.Add(doklad);
                }
            }
            return ret.OrderBy(x => x.BoxNumber).ToList();
        }

        /// <summary>
        /// Returns documents of the last full build that no item references, such as records whose
        /// lines were all skipped; builds for a single mobile record do not enter this list.
        /// </summary>
        public static List<ExpeditionPickingDoklad> MakeListOfDokladyBezPolozek(List<ExpeditionPickingPolozka> ListOfPolozek)
        {
            List<ExpeditionPickingDoklad> sPolozkami = MakeListOfDokladySPolozkami(ListOfPolozek);
            return ListOfDokladuGlobal.Where(x => !sPolozkami.Contains(x)).ToList();
        }

        /// <summary>
        /// Builds one entry per item and box, holding stock id, document number and the three
        /// picked counts, such as '15|A1|3|2|1', all joined with ';'.
        /// </summary>
        private static string StavNapickovani(List<ExpeditionPickingPolozka> ListOfPolozek)
        {
            return string.Join(";", (ListOfPolozek ?? new List<ExpeditionPickingPolozka>()).SelectMany(p => p.ListOfDoklady.Select(d => p.StockItemId + "|" + d.Key.PohodaNumber + "|" + d.Value.Checked + "|" + d.Value.CheckedByHand + "|" + d.Value.CheckedByScanner)));
        }

        /// <summary>
        /// Změnilo se během pickingu napickované množství?
        /// </summary>
        public static bool ChangeDetected()
        {
            // True after any change in picked counts since the last build or save; a change undone
            // back to the same counts gives false.
            return StavNapickovani(ListOfPolozekGlobal) != StavPoSestaveni;
        }
        #endregion

        #region Uložení do dokladů
        /// <summary>
        /// Looks up a loaded record by document number ignoring case; the first match wins, and
        /// empty input gives null.
        /// </summary>
        private static Record NajdiDoklad(string dokladnr)
        {
            if (string.IsNullOrEmpty(dokladnr) || Program.frm1.ListOfRecords == null)
                return null;
            return Program.frm1.ListOfRecords.Values.FirstOrDefault(r => !string.IsNullOrEmpty(r.PohodaNumber) && r.PohodaNumber.Equals(dokladnr, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Zapíše napickované množství do zkontrolovaných položek původních dokladů a doklady uloží.
        /// Vrací čísla dokladů, které jsou po uložení celé zkontrolované. MobileId je prázdné při
        /// ukládání z pickovacího okna, jinak id mobilní aplikace (uvádí se jako kontrolor).
        /// </summary>
        public static async Task<List<string>> SaveExpeditionPolozkyIntoOriginalPolozky(List<ExpeditionPickingPolozka> ListOfPolozek, string MobileId)
        {
            // Each document is handled on its own: a missing, changed or unsaved record adds a
            // message and the loop moves on to the next one.
            List<string> hotoveDoklady = new List<string>();
            string chyby = "";
            foreach (ExpeditionPickingDoklad doklad in MakeListOfDokladySPolozkami(ListOfPolozek))
            {
                Record record = NajdiDoklad(doklad.PohodaNumber);
                if (record == null)
                {
                    chyby += "Doklad " + doklad.PohodaNumber + " už není v tabulce." + Environment.NewLine;
                    continue;
                }
                // With network security on, a record changed in the database since it was loaded
                // is skipped rather than overwritten.
                if (Program.frm1.ChkNetworkSecurity.Checked && record.CheckIfRecordWasChangedInDatabase(out long nacteno, out string recordStringId))
                {
                    chyby += Functions.GetMessageIfRecordHasChanged(recordStringId, nacteno) + Environment.NewLine;
                    continue;
                }

                if (record.ListOfCheckedItems == null)
                    record.ListOfCheckedItems = new List<RecordItem>();

                foreach (ExpeditionPickingPolozka polozka in ListOfPolozek.Where(x => x.ListOfDoklady.ContainsKey(doklad)))
                {
                    ExpeditionPickingPolozkaAmountInfo info = polozka.ListOfDoklady[doklad];
                    // Date and user are filled only once, on the first save with picked pieces; a
                    // mobile save records the device id as the user.
                    if (info.Checked > 0 && info.CheckDate == DateTime.MinValue)
                        info.CheckDate = DateTime.Now;
                    if (info.Checked > 0 && string.IsNullOrEmpty(info.CheckUser))
                        info.CheckUser = string.IsNullOrEmpty(MobileId) ? Program.frm1.GetActualUserName(false, null) : MobileId;

                    // Only the record lines merged into this box entry are updated, in their
                    // original order.
                    List<RecordItem> polozkyDokladu = record.ListOfItems.Where(x => info.ItemIds.Contains(x.Id)).OrderBy(x => x.Order).ToList();
                    float zbyva = info.Checked;
                    for (int i = 0; i < polozkyDokladu.Count; i++)
                    {
                        RecordItem item = polozkyDokladu[i];
                        // Each line takes up to its own amount and the last line takes whatever is
                        // left, so overpicking lands on the last line. Example: lines of 3 and 2
                        // with 4 picked get 3 and 1; with 6 picked they get 3 and 3.
                        float podil = (i == polozkyDokladu.Count - 1) ? zbyva : Math.Min(item.Amount, zbyva);
                        zbyva -= podil;
                        ExpeditionPickingPolozkaAmountInfo cast = info.CloneForItem(item.Id, item.Amount, podil);
                        RecordItem zkontrolovana = record.ListOfCheckedItems.Find(x => x.Id == item.Id);
                        // A line with a share creates or updates its checked copy; a line with
                        // none loses any checked copy, so removing pieces is saved too.
                        if (podil > 0)
                        {
                            if (zkontrolovana == null)
                            {
                                zkontrolovana = new RecordItem();
                                zkontrolovana.CopyDataFromItemToCheckedItem(item);
                                record.ListOfCheckedItems.Add(zkontrolovana);
                            }
                            zkontrolovana.CopyDataFromPickedItemToCheckedItem(cast);
                        }
                        else if (zkontrolovana != null)
                        {
                            record.ListOfCheckedItems.Remove(zkontrolovana);
                        }
                        // The original line receives the same picked data as its checked copy.
                        item.CopyDataFromPickedItemToCheckedItem(cast);
                    }
                }

                // Non-checkable lines are moved to the checked list using the substring mode of
                // the last build.
                record.MoveNoncheckableItemsToListOfCheckedItems(NekontrolovanePolozkySubstringy);
                if (!Program.frm1.DbObj.SaveRecord(record, Program.frm1.ChkNetworkSecurity.Checked))
                {
                    chyby += "Nepodařilo se uložit doklad " + doklad.PohodaNumber + " do databáze." + Environment.NewLine;
                    continue;
                }
                // Only records that were saved can be reported as complete.
                if (record.IsExpeditionOk(out string _))
                    hotoveDoklady.Add(record.PohodaNumber);
            }

            // The snapshot is renewed even when some documents failed, so ChangeDetected reports
            // only changes made after this call.
            StavPoSestaveni = StavNapickovani(ListOfPolozekGlobal);
            // With a mobile caller, documents saved before the throw stay saved, and the list of
            // completed documents is not returned.
            if (!string.IsNullOrEmpty(chyby))
            {
                // z pickovaciho okna se chyba ukaze uzivateli, z mobilu se vrati do odpovedi
                if (string.IsNullOrEmpty(MobileId))
                    MessageBox.Show(Functions.TruncateString(chyby.Trim(), 1000), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    throw new Exception(chyby.Trim());
            }
            return await Task.FromResult(hotoveDoklady);
        }
        #endregion

        #region Komunikace s mobilní aplikací
        /// <summary>
        /// Položky z otevřeného pickovacího okna pro mobilní aplikaci.
        /// </summary>
        public static (string response, string error) ReturnPickingDataToMobile()
        {
            try
            {
                // Serializes a copy of the shared list as indented JSON; any exception becomes the
                // error element.
                return (JsonConvert.SerializeObject(ListOfPolozekGlobal.ToList(), Formatting.Indented), "");
            }
            catch (Exception ex)
            {
                return ("", ex.Message);
            }
        }

        /// <summary>
        /// Položky jednoho dokladu pro mobilní aplikaci (bez otevřeného pickovacího okna).
        /// Vrací (json, chyba, informace); informace znamená, že se položky neposílají.
        /// </summary>
        public static async Task<(string, string, string)> SendPolozkyForOneDoklad(string MobileId, string dokladnr, bool LoadAlsoFinishedRecords, bool OnlyPrintLabel)
        {
            try
            {
                var frm1 = Program.frm1;
                // Refuses records missing from the table or paired with another device; an
                // unpaired record can be read by any device.
                Record record = NajdiDoklad(dokladnr);
                if (record == null)
                    return ("", "Doklad " + dokladnr + " není načtený v tabulce.", "");
                if (!string.IsNullOrEmpty(record.MobileId) && record.MobileId != MobileId)
                    return ("", "Doklad " + dokladnr + " je spárovaný s jinou mobilní aplikací ('" + record.MobileId + "').", "");

                // Label-only requests skip building items and force printing through
                // UdelejAkceSDoklademPoAktualizaciPolozek.
                if (OnlyPrintLabel)
                {
                    await UdelejAkceSDoklademPoAktualizaciPolozek(record.PohodaNumber, true);
                    return ("", "", "Štítek k dokladu " + dokladnr + " byl odeslán na tiskárnu.");
                }
                // A complete record returns only an info message unless finished records were
                // requested.
                if (!LoadAlsoFinishedRecords && record.IsExpeditionOk(out string _))
                    return ("", "", "Doklad " + dokladnr + " je už celý zkontrolovaný.");

                List<Record> records = new List<Record>() { record };
                List<string> nekontrolovane = frm1.LstExpeditionItemsWithoutCOntrol.Items?.Cast<string>()?.ToList();
                // The substring mode goes into the static field, so a later save uses the value
                // set here.
                NekontrolovanePolozkySubstringy = frm1.ChkExpeditionNekontrolovanePolozkySubstringy.Checked;
                await NactiDoplnujiciDataAsync(records, false, frm1.ChkExpeditionUseDodavatelCodes.Checked, frm1.ChkShoptetUseProductExport.Checked,
                    frm1.CmbShoptetProductListUpdateInterval.SelectedValue?.ToString(), frm1.TxtShoptetProductsExportUrl.Text, frm1.ChkExpeditionUseImages.Checked,
                    frm1.ChkExpeditionImagesUsePohodaDir.Checked, frm1.TxtExpeditionImagesPohodaDir.Text, frm1.WantReadStoragesFromPohoda(),
                    frm1.TxtExpeditionPickingPohodaVPrPoziceName.Text, frm1.ChkExpeditionPickingPohodaUseStorages.Checked);
                // Items are built from the current main form settings for this one record, whose
                // single box is number 1; ListOfPolozekGlobal and the full document list stay
                // untouched.
                var (polozky, _) = SestavSeznamPolozek(records, nekontrolovane, NekontrolovanePolozkySubstringy,
                    frm1.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.Checked, frm1.WantReadStoragesFromPohoda());
                return (JsonConvert.SerializeObject(polozky, Formatting.Indented), "", "");
            }
            catch (Exception ex)
            {
                return ("", ex.Message, "");
            }
        }

        /// <summary>
        /// Zabalí obrázky položek dokladu do zip souboru; názvy souborů jsou MobileImageName položek.
        /// Vrací (cesta k souboru, chyba).
        /// </summary>
        public static (string, string) ReturnImagesToMobile(Record record)
        {
            // A null record yields an error pair instead of an exception.
            if (record == null)
                return ("", "Doklad nebyl nalezen v tabulce.");
            try
            {
                // Takes the distinct paths of existing image files from the record's lines; paths
                // whose file is missing are dropped silently.
                List<string> obrazky = (record.ListOfItems ?? new List<RecordItem>()).Select(x => x.ImagePath)
                    .Where(x => !string.IsNullOrEmpty(x) && File.Exists(x)).Distinct().ToList();
                if (obrazky.Count == 0)
                    return ("", "Doklad " + record.PohodaNumber + " nemá žádné obrázky.");

                // Characters invalid in file names become '_', and a null number becomes 'doklad'.
                string nazev = string.Concat((record.PohodaNumber ?? "doklad").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
                string zip = Path.Combine(Path.GetTempPath(), "picking_obrazky_" + nazev + ".zip");
                // ZipFile.Open in Create mode fails on an existing file, so an earlier zip for the
                // same document is deleted first.
                if (File.Exists(zip))
                    File.Delete(zip);
                using (ZipArchive archiv = ZipFile.Open(zip, ZipArchiveMode.Create))
                {
                    foreach (string obrazek in obrazky)
                    {
                        // Entry names are the path's hash code plus the original extension.
                        archiv.CreateEntryFromFile(obrazek, obrazek.GetHashCode() + Path.GetExtension(obrazek));
                    }
                }
                return (zip, "");
            }
            catch (Exception ex)
            {
                return ("", ex.Message);
            }
        }

        /// <summary>
        /// Zpracuje napickovaná data z mobilní aplikace. Bez MobileId jde o data pro otevřené
        /// pickovací okno; jinak se zapíší do dokladů spárovaných s mobilem. Vrací čísla dokladů,
        /// se kterými se mají provést akce po dokončení (tisk štítku).
        /// </summary>
        public static async Task<(List<string>, string e)> ProcessPickingDataFromMobileAsync(string data, string MobileId, string DokladId, bool FinishPickingNow)
        {
            List<string> ret = new List<string>();
            try
            {
                // A null JSON result is treated as an empty list.
                List<ExpeditionPickingPolozka> mobilniPolozky = JsonConvert.DeserializeObject<List<ExpeditionPickingPolozka>>(data) ?? new List<ExpeditionPickingPolozka>();

                if (string.IsNullOrEmpty(MobileId))
                {
                    // pickovaci okno je otevrene - aktualizuji se jeho polozky
                    foreach (ExpeditionPickingPolozka mobilni in mobilniPolozky)
                    {
                        // Items are matched with Equals against the open window's list; mobile
                        // items without a match are ignored.
                        ListOfPolozekGlobal.Find(x => x.Equals(mobilni))?.ZkopirujDataZMobilniPolozky(mobilni);
                    }
                    // Either form name is accepted; only a form of this class is refreshed.
                    ExpeditionPicking okno = (Application.OpenForms["ExpeditionPicking"] ?? Application.OpenForms["ExpeditionPickingNew"]) as ExpeditionPicking;
                    okno?.SortPickingGrid();
                    okno?.SetVisibleOKLabel(okno.PickingCheckedOK());
                    return (ret, "");
                }

                // Document numbers are collected from every item's boxes without repeats, ignoring
                // case, then narrowed to DokladId when one is given.
                List<string> cislaDokladu = mobilniPolozky.SelectMany(p => p.ListOfDoklady.Keys).Select(d => d.PohodaNumber)
                    .Where(x => !string.IsNullOrEmpty(x)).Distinct(StringComparer.CurrentCultureIgnoreCase).ToList();
                if (!string.IsNullOrEmpty(DokladId))
                    cislaDokladu = cislaDokladu.Where(x => x.Equals(DokladId, StringComparison.CurrentCultureIgnoreCase)).ToList();
                if (cislaDokladu.Count == 0)
                    return (ret, "Data z mobilní aplikace neobsahují žádný doklad.");

                string chyby = "";
                foreach (string dokladnr in cislaDokladu)
                {
                    Record record = NajdiDoklad(dokladnr);
                    if (record == null)
                    {
                        chyby += "Doklad " + dokladnr + " není načtený v tabulce." + Environment.NewLine;
                        continue;
                    }
                    if (!string.IsNullOrEmpty(record.MobileId) && record.MobileId != MobileId)
                    {
                        chyby += "Doklad " + dokladnr + " je spárovaný s jinou mobilní aplikací ('" + record.MobileId + "')." + Environment.NewLine;
                        continue;
                    }

                    // Each record is rebuilt fresh, with all lines shown and no storage reading,
                    // and mobile counts are copied onto matching items before saving; the shared
                    // window list is not used.
                    var (polozky, _) = SestavSeznamPolozek(new List<Record>() { record }, Program.frm1.LstExpeditionItemsWithoutCOntrol.Items?.Cast<string>()?.ToList(),
                        NekontrolovanePolozkySubstringy, false, false);
                    foreach (ExpeditionPickingPolozka polozka in polozky)
                    {
                        ExpeditionPickingPolozka mobilni = mobilniPolozky.Find(x => x.Equals(polozka));
                        if (mobilni != null)
                            polozka.ZkopirujDataZMobilniPolozky(mobilni);
                    }

                    // A failure here throws and ends the loop; the outer catch returns the numbers
                    // gathered so far together with that message.
                    List<string> hotove = await SaveExpeditionPolozkyIntoOriginalPolozky(polozky, MobileId);
                    // Finishing unpairs and saves the record and returns it whether or not it is
                    // complete; otherwise only completed records are returned.
                    if (FinishPickingNow)
                    {
                        // doklad se uzavira - odparuje se od mobilu
                        record.MobileId = "";
                        Program.frm1.DbObj.SaveRecord(record, Program.frm1.ChkNetworkSecurity.Checked);
                        ret.Add(record.PohodaNumber);
                    }
                    else if (hotove.Count > 0)
                    {
                        ret.AddRange(hotove);
                    }
                }

                return (ret, chyby.Trim());
            }
            catch (Exception ex)
            {
                return (ret, ex.Message);
            }
        }

        /// <summary>
        /// Ukončí picking z mobilní aplikace: uloží data, odpáruje doklady a provede akce po dokončení.
        /// </summary>
        public static async Task<(List<string>, string e)> FinishPicking(string data, string MobileId)
        {
            // Label actions run only when no message came back at all, so one skipped document
            // blocks labels for all the others.
            var ret = await ProcessPickingDataFromMobileAsync(data, MobileId, "", true);
            if (string.IsNullOrEmpty(ret.e))
            {
                foreach (string dokladId in ret.Item1)
                {
                    // OnlyPrintLabel false means a label is printed only for completed records.
                    await UdelejAkceSDoklademPoAktualizaciPolozek(dokladId, false);
                }
            }
            return ret;
        }

        /// <summary>
        /// Po aktualizaci položek z mobilu: obarví tlačítko kontroly v tabulce a u celého
        /// zkontrolovaného dokladu (nebo na žádost) vytvoří a vytiskne štítek.
        /// </summary>
        public static async Task UdelejAkceSDoklademPoAktualizaciPolozek(string DokladId, bool OnlyPrintLabel)
        {
            // Does nothing for an unknown document.
            var frm1 = Program.frm1;
            Record record = NajdiDoklad(DokladId);
            if (record == null)
                return;

            int rowIndex = -1;
            // Finds the main grid row whose record is the same object; its index is needed for the
            // label call.
            foreach (DataGridViewRow row in frm1.dataGridTable.Rows)
            {
                if (frm1.ListOfRecords.TryGetValue(frm1.GetIdOfClickedRow(row.Index) ?? "", out Record r) && r == record)
                {
                    rowIndex = row.Index;
                    break;
                }
            }

            bool hotovo = record.IsExpeditionOk(out string _);
            // The button cell in the expedition column turns green and regular when the record is
            // complete, and red and bold otherwise.
            if (rowIndex >= 0 && frm1.dataGridTable.Columns.Contains("expedition") && frm1.dataGridTable["expedition", rowIndex] is DataGridViewDisableButtonCell buttonCheckCell)
            {
                buttonCheckCell.Style.Font = new Font(frm1.dataGridTable.Font.FontFamily, frm1.dataGridTable.Font.Size, hotovo ? FontStyle.Regular : FontStyle.Bold);
                buttonCheckCell.Style.ForeColor = hotovo ? Color.Green : Color.Red;
            }

            // Labels are made only for complete or forced requests, and only when the record has a
            // row in the grid.
            if (!(hotovo || OnlyPrintLabel) || rowIndex < 0)
                return;

            try
            {
                // A label is created only when the record has no packages; printing follows
                // whenever packages exist, including packages just created.
                if (!record.HasPackages())
                {
                    string chyba = await record.AddLabel(rowIndex, false, false, true, false);
                    if (!string.IsNullOrEmpty(chyba))
                        throw new Exception(chyba);
                }
                if (record.HasPackages())
                {
                    await record.PrintLabel(frm1.ChkPrintLabelsDisablePositionDialog.Checked, frm1.ChkPrintLabelsAutomatically.Checked, frm1.CmbListOfPrintersForLabels,
                        Functions.IsDaldeza(frm1.TxtBbApiName.Text), "");
                }
            }
            catch (Exception ex)
            {
                // Errors are shown unless the setting suppresses the dialog; they are never
                // returned to the caller.
                if (!frm1.SetObj.OtherSettings.PickingNezobrazovatChybovyDialogPriChybe)
                    MessageBox.Show("Doklad " + DokladId + ": " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Spáruje (nebo odpáruje) doklad s mobilní aplikací. Vrací chybu nebo "".
        /// </summary>
        public static async Task<string> PairUnpairOneRecordToMobile(string dokladnr, string MobileId, bool Pair)
        {
            // Pairing and unpairing both require the record to be unpaired or paired with this
            // same device.
            Record record = NajdiDoklad(dokladnr);
            if (record == null)
                return "Doklad " + dokladnr + " není načtený v tabulce.";
            if (!string.IsNullOrEmpty(record.MobileId) && record.MobileId != MobileId)
                return "Doklad " + dokladnr + " je spárovaný s jinou mobilní aplikací ('" + record.MobileId + "').";
            // With network security on, a record changed in the database is refused with the
            // standard message.
            if (Program.frm1.ChkNetworkSecurity.Checked && record.CheckIfRecordWasChangedInDatabase(out long nacteno, out string recordStringId))
                return Functions.GetMessageIfRecordHasChanged(recordStringId, nacteno);

            // Unpairing stores an empty id; success returns an empty string.
            record.MobileId = Pair ? MobileId : "";
            if (!Program.frm1.DbObj.SaveRecord(record, Program.frm1.ChkNetworkSecurity.Checked))
                return await Task.FromResult("Nepodařilo se uložit doklad " + dokladnr + " do databáze.");
            return "";
        }
        #endregion
    }
}
