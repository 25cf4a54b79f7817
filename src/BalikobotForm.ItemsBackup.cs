/*
 * Fills order items with product data from external sources and keeps lookup caches on the form,
 * and also runs data-directory backups either by hand or on a timer. Most Read methods collect the
 * item codes or stock ids that are not yet in their form-level dictionary. They fetch only those
 * through ShoptetObj or PohodaObj behind an hourglass cursor and merge the results, so later calls
 * reuse them. The serial-number readers instead query every item and replace their dictionary
 * wholesale. The backup part shares DataFilesBackupTimer, DatafilesBackupBackgroundWorker and
 * AdresarAutomatickeZalohy: StartDatafilesBackupTimer sets the directory and interval, each tick
 * starts the worker if it is idle, and StopDatafilesBackupTimer runs before any manual backup so
 * the two never overlap.
 */
using ClosedXML.Excel;
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using Google.Apis.Auth.OAuth2;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using MimeKit;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Google.Apis.Gmail.v1;

using Task = System.Threading.Tasks.Task;
using System.Timers;
using static Azure.Core.HttpHeader;
using RestSharp.Extensions;
using TalneZo;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Returns a dimensions tuple that is filled only when ListOfItems holds exactly one item
        /// and readOnlyRozmery is set. In every other case the tuple stays (0, 0, 0) and the items
        /// are filled in place instead. Nothing happens unless ActualDataSource is "shoptet" and
        /// UseShoptetProducts is on. Product data is looked up in three tiers: the
        /// ListOfShoptetProducts cache, then the local export file, then an online query for
        /// whatever is still missing. In dimensions mode the item itself is not filled, but fetched
        /// data is still cached.
        /// </summary>
        public async Task<(float, float, float)> ReadShoptetProducts(bool UseShoptetProducts, bool UseShoptetImages, string ActualDataSource, string HoursInterval, string ShoptetProductsExportUrl, DateTime ProductListUpdateTime, List<RecordItem> ListOfItems, bool ShowErrorMessages = true, bool readOnlyRozmery = false)
        {
            float height = 0;
            float width = 0;
            float lenght = 0;
            if (ActualDataSource == "shoptet" && UseShoptetProducts)
            {
                // True when a usable local export file exists; decides whether uncached codes go
                // to the export tier or straight to the online tier.
                bool ExportExists = false;
                // An interval that is not a positive integer ("0", "", "x") skips both the
                // download and the local-file check, so every uncached code is fetched online.
                if (int.TryParse(HoursInterval, out var h) && (h > 0))
                {
                    try
                    {
                        bool Result = false;
                        using (new HourGlass())
                        {
                            Result = await ShoptetObj.DownloadProductList(ProductListUpdateTime, HoursInterval, ShoptetProductsExportUrl);
                        }
                        // Even when DownloadProductList returns false, an existing local file at
                        // GetLocalProductListFilename is still accepted as the export.
                        if (Result)
                        {
                            ExportExists = true;
                        } else
                        {
                            if (File.Exists(Shoptet.GetLocalProductListFilename(ShoptetProductsExportUrl)))
                            {
                                ExportExists = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed download sends all uncached codes online; the message appears
                        // only when ShowErrorMessages is set.
                        ExportExists = false;
                        if (ShowErrorMessages) MessageBox.Show("Chyba při stahování exportu produktů ze Shoptetu: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                // HashSets keep each code once, so an order with the same product on several lines
                // triggers only one lookup per tier.
                HashSet<string> ListOfItemsToReadFromShoptetExport = new();

                HashSet<string> ListOfItemsToReadFromShoptetOnline = new();
                foreach (var item in ListOfItems)
                {
                    // Items without a code, and those whose code starts with SHIPPING or BILLING
                    // in any letter case, are never looked up.
                    if (!string.IsNullOrEmpty(item.Code) && !item.Code.StartsWith("SHIPPING", StringComparison.OrdinalIgnoreCase) && !item.Code.StartsWith("BILLING", StringComparison.OrdinalIgnoreCase))
                    {

                        // Cached codes are applied right away and never re-fetched; only misses
                        // are queued.
                        if (!ListOfShoptetProducts.ContainsKey(item.Code))
                        {
                            if (ExportExists)
                            {
                                ListOfItemsToReadFromShoptetExport.Add(item.Code);
                            }
                            else
                            {
                                ListOfItemsToReadFromShoptetOnline.Add(item.Code);
                            }
                        }
                        else
                        {

                            // Dimensions mode needs exactly one item in the list; with more items
                            // every match is filled normally and the tuple stays zero.
                            if ((ListOfItems?.Count() == 1) && readOnlyRozmery)
                            {
                                (height, width, lenght) = item.ReturnItemDimensionsFromShoptet(ListOfShoptetProducts[item.Code]);
                            }
                            else
                            {

                                item.FillItemDataFromShoptet(ListOfShoptetProducts[item.Code], UseShoptetImages);
                            }
                        }

                    }
                }
                // The count-to-string-to-int round trip is the same as testing Count > 0.
                if (int.Parse(ListOfItemsToReadFromShoptetExport.Count().ToString()) > 0)
                {
                    try
                    {
                        // The whole export is read once as UTF-8 text, and the same string is
                        // searched for every code.
                        string ExportData = File.ReadAllText(Shoptet.GetLocalProductListFilename(ShoptetProductsExportUrl), Encoding.UTF8);

                        foreach (string ProductCode in ListOfItemsToReadFromShoptetExport)
                        {
                            Dictionary<string, string> ProductData = await ShoptetObj.GetProductDataFromXML(ExportData, ProductCode, UseShoptetImages);
                            // A null or empty result means the code was not found in the export,
                            // so it falls through to the online tier.
                            if ((ProductData is not null) && (int.Parse(ProductData.Count().ToString())) > 0)
                            {
                                // Storing before applying lets later calls hit the cache for this
                                // code.
                                ListOfShoptetProducts[ProductCode] = ProductData;

                                // Matching is case-insensitive, so lines with codes "ab1" and
                                // "AB1" both receive the same data.
                                List<RecordItem> ItemsWithOneProduct = ListOfItems.Where(x => (!string.IsNullOrEmpty(x.Code)) && x.Code.Equals(ProductCode, StringComparison.OrdinalIgnoreCase)).ToList();
                                if ((ItemsWithOneProduct != null) && (int.Parse(ItemsWithOneProduct.Count().ToString()) > 0))
                                {
                                    foreach (var ItemWithOneProduct in ItemsWithOneProduct)
                                    {
                                        if (ItemWithOneProduct is not null)
                                        {
                                            if ((ListOfItems?.Count() == 1) && readOnlyRozmery)
                                            {
                                                (height, width, lenght) = ItemWithOneProduct.ReturnItemDimensionsFromShoptet(ProductData);
                                            }
                                            else
                                            {
                                                ItemWithOneProduct.FillItemDataFromShoptet(ProductData, UseShoptetImages);
                                            }
                                        }
                                    }
                                }
                            } else
                            {
                                ListOfItemsToReadFromShoptetOnline.Add(ProductCode);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // If reading or parsing fails part way, codes already cached keep their
                        // data and only the rest move online. For example, with codes A, B and C
                        // and a failure on C, only C is added. Re-adding a code already queued
                        // online is harmless in the HashSet.
                        foreach (string ProductCode in ListOfItemsToReadFromShoptetExport)
                        {
                            if (!ListOfShoptetProducts.ContainsKey(ProductCode))
                            {
                                ListOfItemsToReadFromShoptetOnline.Add(ProductCode);
                            }
                        }
                        if (ShowErrorMessages) MessageBox.Show("Chyba při načítání exportu produktů ze Shoptetu: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                try
                {
                    using (new HourGlass())
                    {
                        // The online query runs even when the online set is empty.
                        Dictionary<string, Dictionary<string, string>> ListOfOneShoptetProductCategory = await ShoptetObj.GetItemsByCodes(ListOfItemsToReadFromShoptetOnline, ShoptetProductsExportUrl, UseShoptetImages);
                        // The cache is replaced by a new dictionary holding both old and new
                        // entries, so online results are reused by later calls.
                        ListOfShoptetProducts = ListOfShoptetProducts.Concat(ListOfOneShoptetProductCategory).ToDictionary(group => group.Key, group => group.Value);
                        foreach (var OneItemFromShoptet in ListOfOneShoptetProductCategory)
                        {
                            // Entries with an empty key or no data still end up in the cache, but
                            // they are not applied to any item.
                            if ((!string.IsNullOrEmpty(OneItemFromShoptet.Key)) && (OneItemFromShoptet.Value) is not null && int.Parse(OneItemFromShoptet.Value.Count().ToString()) > 0)
                            {
                                List<RecordItem> ItemsWithOneProduct = ListOfItems.Where(x => (!string.IsNullOrEmpty(x.Code)) && x.Code.Equals(OneItemFromShoptet.Key, StringComparison.OrdinalIgnoreCase)).ToList();
                                if ((ItemsWithOneProduct is not null) && (int.Parse(ItemsWithOneProduct.Count().ToString())) > 0)
                                {
                                    foreach (var ItemWithOneProduct in ItemsWithOneProduct)
                                    {
                                        if (ItemWithOneProduct is not null)
                                        {

                                            if ((ListOfItems?.Count() == 1) && readOnlyRozmery)
                                            {
                                                (height, width, lenght) = ItemWithOneProduct.ReturnItemDimensionsFromShoptet(OneItemFromShoptet.Value);
                                            }
                                            else
                                            {

                                                ItemWithOneProduct.FillItemDataFromShoptet(OneItemFromShoptet.Value, UseShoptetImages);
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Chyba při online načítání produktů ze Shoptetu: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return (height, width, lenght);
        }

        /// <summary>
        /// precitame kody z XML exportu Pohody zo zoznamu tovarov
        /// </summary>
        public async Task ReadDodavatelCodesFromPohoda(bool ReadDodavatelCodes, bool AllowChangesInExpedition, List<RecordItem> ListOfItems, string AccountUnitIC, bool ShowErrorMessages = true)
        {
            // Unlike the other readers, this one takes the data source from SetObj.OtherSettings
            // instead of a parameter. All three conditions must hold, or the method does nothing.
            if (ReadDodavatelCodes && AllowChangesInExpedition && (SetObj.OtherSettings.ActualDataSource == "pohoda"))
            {
                HashSet<int> listofItemsToRead = new();

                foreach (var item in ListOfItems)
                {
                    // Only positive stock ids that are not yet cached are queried.
                    if (item.StockItemId > 0 && !ListOfDodavatelKodyPohoda.ContainsKey(item.StockItemId))
                    {
                        listofItemsToRead.Add(item.StockItemId);
                    }
                }
                if (int.Parse(listofItemsToRead.Count().ToString()) > 0)
                {
                    try
                    {
                        using (new HourGlass())
                        {
                            // One call fetches the whole id set for the accounting unit IC. The
                            // merge after it keeps existing cache entries and adds only new keys:
                            // cache {5: A} plus result {5: B, 7: C} gives {5: A, 7: C}. Filtering
                            // out existing keys also keeps ToDictionary from meeting a duplicate
                            // key.
                            var ListOfDodavatelskeKodyPohoda2 = await PohodaObj.GetDodavatelskeCodes(listofItemsToRead, AccountUnitIC);


                            // doplnime ho do globalneho zoznamu
                            ListOfDodavatelKodyPohoda = ListOfDodavatelKodyPohoda.Concat(ListOfDodavatelskeKodyPohoda2.Where(x => !ListOfDodavatelKodyPohoda.Keys.Contains(x.Key))).ToDictionary(group => group.Key, group => group.Value);

                        }
                    }
                    catch (Exception ex)
                    {
                        // With ShowErrorMessages off, a failure is silent and the cache stays as
                        // it was.
                        if (ShowErrorMessages)
                        {
                            MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// precitame cisla sarzi z XML exportu FlexiBee zo zoznamu tovarov
        /// </summary>
        private async Task ReadSerialNumbersFromFlexibee(bool ReadSerialNumbers, bool AllowChangesInExpedition, string IDUlozenehoDotazuProSarze, List<RecordItem> ListOfItems)
        {
            // Only the two flags gate this reader; it does not check the active data source.
            if (ReadSerialNumbers && AllowChangesInExpedition)
            {
                HashSet<int> ListOfStockItemsIdsToBeQueried = new();

                foreach (var item in ListOfItems)
                {
                    // Every item's SerialNumber is cleared first, even when no query follows, so
                    // numbers from an earlier run never remain.
                    item.SerialNumber = "";
                    if (item.StockItemId > 0)
                    {
                        // All positive stock ids are queried every time; there is no cache check
                        // here.
                        ListOfStockItemsIdsToBeQueried.Add(item.StockItemId);
                    }
                }
                if (int.Parse(ListOfStockItemsIdsToBeQueried.Count().ToString()) > 0)
                {
                    // Without the saved-query id no request is made, and the user is told to fill
                    // it in under the expedition settings.
                    if (!string.IsNullOrEmpty(IDUlozenehoDotazuProSarze))
                    {
                        try
                        {
                            using (new HourGlass())
                            {
                                // The result replaces ListOfEvidencniCislaFlexiBee entirely, so it
                                // reflects only the current item list; on failure the previous
                                // dictionary stays.
                                ListOfEvidencniCislaFlexiBee = await FlexiBeeObj.GetListOfSarze(ListOfStockItemsIdsToBeQueried, FlexiBeeObj.GetFlexiBeeCompanyDbName(), IDUlozenehoDotazuProSarze);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors are always shown here; this method has no ShowErrorMessages
                            // switch.
                            MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Nelze načíst seznam šarží z FlexiBee, protože není vyplněno ID uživatelského dotazu v Nastavení/Expedice.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// precitame cisla sarzi z XML exportu Pohody zo zoznamu tovarov
        /// </summary>
        private async Task ReadSerialNumbersFromPohoda(bool ReadSerialNumbers, bool UseImages, bool AllowChangesInExpedition, List<RecordItem> ListOfItems, string AccountUnitIC)
        {
            if (ReadSerialNumbers && AllowChangesInExpedition && (SetObj.OtherSettings.ActualDataSource == "pohoda"))
            {
                HashSet<int> listofItemsToRead = new();

                foreach (var item in ListOfItems)
                {
                    // As in the FlexiBee reader, every item loses its old SerialNumber before the
                    // query, and all positive ids are queried regardless of earlier results.
                    item.SerialNumber = "";
                    if (item.StockItemId > 0)
                    {
                        listofItemsToRead.Add(item.StockItemId);
                    }
                }

                if (int.Parse(listofItemsToRead.Count().ToString()) > 0)
                {
                    try
                    {
                        using (new HourGlass())
                        {
                            (Dictionary<int, HashSet<EvidencniCisloPohoda>> ListOfEvidencniCislaPohoda2, Dictionary<int, string> ListOfImages2) = await PohodaObj.GetSerialNumbers(listofItemsToRead, AccountUnitIC, UseImages);

                            // Serial numbers are replaced wholesale. The images returned alongside
                            // them are merged into ListOfImagesPohoda without overwriting existing
                            // ids, because that cache is shared with ReadImagesFromPohoda and
                            // ReadStoragesFromPohoda.
                            ListOfEvidencniCislaPohoda = ListOfEvidencniCislaPohoda2;
                            ListOfImagesPohoda = ListOfImagesPohoda.Concat(ListOfImages2.Where(x => !ListOfImagesPohoda.Keys.Contains(x.Key))).ToDictionary(group => group.Key, group => group.Value);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }


        /// <summary>
        /// Precitame zo ulozeneho XML exportu Pohody zoznam produktov pre prilohy a do zoznamu tovarov prilepime linky na obrazky
        /// </summary>
        public async Task ReadImagesFromPohoda(bool UseImages, string ActualDataSource, List<RecordItem> ListOfItems, string AccountUnitIC, bool ShowErrorMessages = true)
        {
            // Cached stock ids are skipped, so repeated calls for the same order make no request
            // once every id has an entry.
            if (UseImages && ActualDataSource == "pohoda")
            {
                HashSet<int> listofItemsToRead = new();
                foreach (var item in ListOfItems)
                {
                    if (item.StockItemId > 0 && !ListOfImagesPohoda.ContainsKey(item.StockItemId))
                    {
                        listofItemsToRead.Add(item.StockItemId);
                    }
                }

                if (int.Parse(listofItemsToRead.Count().ToString()) > 0)
                {
                    try
                    {
                        using (new HourGlass())
                        {
                            Dictionary<int, string> ListOfAdditionalImagesTooltips = await PohodaObj.GetImages(listofItemsToRead, AccountUnitIC);

                            // New ids are added and existing ones keep the value they already had.
                            // For example, cache {3: x} plus result {3: y, 4: z} gives {3: x, 4:
                            // z}.
                            ListOfImagesPohoda = ListOfImagesPohoda.Concat(ListOfAdditionalImagesTooltips.Where(x => !ListOfImagesPohoda.Keys.Contains(x.Key))).ToDictionary(group => group.Key, group => group.Value);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ShowErrorMessages)
                        {
                            MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads storage info for stock items missing from ListOfStoragesPohoda. Extra entries
        /// returned by the same call go into the shared ListOfImagesPohoda cache. Items are picked
        /// by IsSkladovaPolozka rather than by a positive StockItemId. The result of
        /// Functions.IsZenrelixCz on the TxtBbApiName text is passed to PohodaObj.GetStorages along
        /// with the other switches. Both merges keep existing keys, and errors are shown only when
        /// ShowErrorMessages is set.
        /// </summary>
        public async Task ReadStoragesFromPohoda(bool ReadStorages, string ActualDataSource, List<RecordItem> ListOfItems, string AccountUnitIC, string VPrStorageName, bool UseCleneniSkladuAsPozice, bool UseImages, bool ShowErrorMessages)
        {
            if (ReadStorages && ActualDataSource == "pohoda")
            {
                    HashSet<int> listofItemsToRead = new();
                    foreach (var item in ListOfItems)
                    {
                        if (item.IsSkladovaPolozka() && !ListOfStoragesPohoda.ContainsKey(item.StockItemId))
                        {
                            listofItemsToRead.Add(item.StockItemId);
                        }
                    }
                    if (int.Parse(listofItemsToRead.Count().ToString()) > 0)
                    {
                        try
                        {
                            using (new HourGlass())
                            {
                                (Dictionary<int, string> ListOfStorages2, Dictionary<int, string> ListOfDetails2) = await PohodaObj.GetStorages(listofItemsToRead, AccountUnitIC, VPrStorageName, UseCleneniSkladuAsPozice, Functions.IsZenrelixCz(TxtBbApiName.Text), UseImages);
                                ListOfStoragesPohoda = ListOfStoragesPohoda.Concat(ListOfStorages2.Where(x => !ListOfStoragesPohoda.Keys.Contains(x.Key))).ToDictionary(group => group.Key, group => group.Value);
                                // The second dictionary goes into the image cache, so ids that
                                // already have an image entry keep it.
                                ListOfImagesPohoda = ListOfImagesPohoda.Concat(ListOfDetails2.Where(x => !ListOfImagesPohoda.Keys.Contains(x.Key))).ToDictionary(group => group.Key, group => group.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ShowErrorMessages)
                            {
                                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// The panel is usable only while automatic backup is ticked; the timer itself is not
        /// started or stopped here.
        /// </summary>
        private void ChkDatafilesAutomaticBackup_CheckedChanged(object sender, EventArgs e)
        {
                if (((CheckBox)sender).Checked)
                {
                    PanelDatafilesBackup.Enabled = true;
                }
                else
                {
                    PanelDatafilesBackup.Enabled = false;
                }
        }

        /// <summary>
        /// Runs one backup right away into the chosen directory and, on success, re-arms the
        /// schedule through StartDatafilesBackupTimer using the current checkbox, directory and
        /// interval. The timer is stopped first, which also waits for any running background
        /// backup, so manual and automatic runs never write at the same time. BackupAllDatadirs
        /// reports success with an empty string; any other text is shown as the error. Progress
        /// goes to LblDatadirBackupProgressInfo, which is cleared afterwards in both cases.
        /// </summary>
        private void BtnDatafilesBackupTest_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TxtDatafilesBackupDir.Text))
            {
                string Err = "";

                    LblDatadirBackupTimeInfo.Text = "";

                    StopDatafilesBackupTimer();

                    using (new HourGlass())
                    {
                        Err = Functions.BackupAllDatadirs(SetObj, ListOfProfiles, TxtDatafilesBackupDir.Text, true, LblDatadirBackupProgressInfo);
                    }
                    if (string.IsNullOrEmpty(Err))
                    {
                        StartDatafilesBackupTimer(ChkDatafilesAutomaticBackup.Checked, TxtDatafilesBackupDir.Text, CmbDatafilesBackupInterval.SelectedValue?.ToString());
                        // The info text is built from the current time and the timer's interval in
                        // milliseconds.
                        LblDatadirBackupTimeInfo.Text = Functions.SetDataDirBackupInfo(DateTime.Now, DataFilesBackupTimer.Interval);
                        MessageBox.Show("Záloha dokončena. Pravidelné zálohování nastaveno v intervalu " + CmbDatafilesBackupInterval.Text + ".", "Hotovo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Chyba při zálohování: " + Err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                LblDatadirBackupProgressInfo.Text = "";
            }
            else
            {
                MessageBox.Show("Zvolte adresář, do kterého se bude zálohovat.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// An already typed path opens the dialog at that folder; cancelling the dialog keeps the
        /// old text.
        /// </summary>
        private void BtnSelectDatafilesBackupDIr_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TxtDatafilesBackupDir.Text))
            {
                folderBrowserDialog1.SelectedPath = TxtDatafilesBackupDir.Text;
            }
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                TxtDatafilesBackupDir.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Automaticky backup datafiles
        /// </summary>
        private void DatafilesBackupTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A tick that arrives while the previous backup is still running is dropped, not
            // queued, so backups never overlap.
            if (DatafilesBackupBackgroundWorker is not null && !DatafilesBackupBackgroundWorker.IsBusy)
            {
                DatafilesBackupBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker's thread, so label updates go through Invoke onto the UI thread.
        /// Exceptions from Invoke are ignored, so a failed UI update never stops the backup.
        /// Cancellation is checked only once, before the backup starts; a backup that has begun
        /// runs to the end. The directory comes from AdresarAutomatickeZalohy, set when the timer
        /// was started, so editing the text box takes effect only after the timer is restarted.
        /// </summary>
        private void DatafilesBackupBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (DatafilesBackupBackgroundWorker is not null)
            {
                if (!DatafilesBackupBackgroundWorker.CancellationPending)
                {
                    try
                    {
                        LblDatadirBackupTimeInfo.Invoke((MethodInvoker)delegate { LblDatadirBackupTimeInfo.Text = "Právě zálohuji na pozadí..."; });
                    }
                    catch (Exception)
                    {

                    }
                    // Called without the progress label used by the manual run; an empty return
                    // means success, and anything else is shown in the time-info label.
                    string err = Functions.BackupAllDatadirs(SetObj, ListOfProfiles, AdresarAutomatickeZalohy, false);
                    try
                    {
                        LblDatadirBackupTimeInfo.Invoke((MethodInvoker)delegate
                        {
                            if (!string.IsNullOrEmpty(err))
                            {
                                LblDatadirBackupTimeInfo.Text = err;
                            }
                            else
                            {
                                LblDatadirBackupTimeInfo.Text = Functions.SetDataDirBackupInfo(DateTime.Now, DataFilesBackupTimer.Interval);
                            }
                        });
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    e.Cancel = true;
                    DatafilesBackupBackgroundWorker.Dispose();
                }
            }
        }

        /// <summary>
        /// Stops the schedule and, if a background backup is in progress, requests cancellation and
        /// waits for the worker to finish. The wait pumps messages with Application.DoEvents every
        /// 50 ms. This matters because DoWork calls Invoke on the label, which blocks until the UI
        /// thread runs the delegate; sleeping without pumping would leave both threads waiting on
        /// each other. A backup already under way completes before this returns.
        /// </summary>
        private void StopDatafilesBackupTimer()
        {
            DataFilesBackupTimer?.Stop();
            if (DatafilesBackupBackgroundWorker is not null && DatafilesBackupBackgroundWorker.IsBusy)
            {
                DatafilesBackupBackgroundWorker.CancelAsync();
                while (DatafilesBackupBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Restart datafiles backup timer with current setting
        /// </summary>
        private void StartDatafilesBackupTimer(bool BackupEnabled, string BackupDir, string BackupInterval)
        {

            // Nothing happens unless backup is enabled, the interval text parses as an integer
            // ("30" does, "" or null does not) and the timer exists. If any condition fails, a
            // running timer is left as it is.
            if (BackupEnabled && (int.TryParse(BackupInterval, out int x)) && DataFilesBackupTimer is not null)
            {
                // Stopping first means the new directory and interval apply only to runs that
                // start afterwards.
                StopDatafilesBackupTimer();
                AdresarAutomatickeZalohy = BackupDir;
                // Removing before adding keeps exactly one handler attached however often this is
                // called; removing an absent handler does nothing.
                DataFilesBackupTimer.Elapsed -= new ElapsedEventHandler(DatafilesBackupTimer_Elapsed);
                DataFilesBackupTimer.Elapsed += new ElapsedEventHandler(DatafilesBackupTimer_Elapsed);
                // AutoReset makes the timer fire at every interval instead of only once.
                DataFilesBackupTimer.AutoReset = true;
                DataFilesBackupTimer.Interval = Functions.ConvertMinutesToMiliseconds(x);
                DataFilesBackupTimer.Start();
            }
        }

        private void ChkExpeditionPickingEnabled_CheckedChanged(object sender, EventArgs e)
        {
                if (((CheckBox)sender).Checked)
                {
                    // The expedition list button and the picking panel always follow the checkbox
                    // together.
                    BtnExpeditionList.Visible = PanelPicking.Enabled = true;
                }
                else
                {
                    BtnExpeditionList.Visible = PanelPicking.Enabled = false;
                }
        }

        private void ChkFilterPrintedLabels_CheckedChanged(object sender, EventArgs e)
        {

                if (((CheckBox)sender).Checked)
                {
                    ChkMainGridShowOnlyNotPrinted.Visible = true;
                }
                else
                {
                    // Unchecking clears the dependent option before hiding it, so a hidden
                    // show-only-not-printed filter cannot stay active.
                    ChkMainGridShowOnlyNotPrinted.Checked = false;
                    ChkMainGridShowOnlyNotPrinted.Visible = false;
                }
        }
    }
}
