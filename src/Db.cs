/*
 * Routes every record operation to one of two storage backends: a local LiteDB one held in DbLite,
 * or a cloud one held in DbMongo. The choice is made again on each call by IsMongoDb, which reads
 * checkboxes on the main form, so changing those checkboxes moves the next call to the other
 * backend without any reconnect. Settings profiles use a separate switch,
 * SettingsCloudPouzivamNastaveniZCloudu on the form, while local settings and the settings file
 * location always come from LiteDB. Record database files are closed through
 * ZavriDatabazePriZmeneProfilu before a profile or path changes. The class also tracks which
 * database type is being viewed and builds display names and codebook file paths.
 */
using LiteDB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime.Hosting;
using System.Text;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Obstarava veskere funkce spojene s db
    /// </summary>
    public class Db
    {
        /// <summary>
        /// Local backend, created in the constructor. It is used whenever IsLiteDb is true, and
        /// always for local settings and the settings file name.
        /// </summary>
        public DbLite DbLite;
        /// <summary>
        /// Cloud backend, created in the constructor. It is used when IsMongoDb is true, or for
        /// profiles when cloud settings are switched on.
        /// </summary>
        public DbMongo DbMongo;
        /// <summary>
        /// Created in the constructor alongside the two backends; no method of this class calls it.
        /// </summary>
        public DbMongoLicense DbMongoLicense;
        /// <summary>
        /// Selects which of the four record databases an operation targets. No explicit values are
        /// given, so Orders is 0, Invoices 1, Vydejky 2 and Individual 3.
        /// </summary>
        public enum DbType
        {
            Orders,
            Invoices,
            Vydejky,
            Individual,
        }
        /// <summary>
        /// Database currently being viewed. It has no initializer, so until something assigns it,
        /// it holds the enum default Orders and IsIndividualDb returns false.
        /// </summary>
        public DbType ActualDatabase;
        /// <summary>
        /// These four paths start as empty strings; no method of this class assigns or reads them.
        /// </summary>
        public string ActualOrdersDbFile = "";
        public string ActualInvoicesDbFile = "";
        public string ActualVydejkyDbFile = "";
        public string ActualIndividualDbFile = "";

        /// <summary>
        /// All three backend objects are created up front, so the fields are non-null even when
        /// only one backend is ever used.
        /// </summary>
        public Db()
        {
            DbLite = new DbLite();
            DbMongo = new DbMongo();
            DbMongoLicense = new DbMongoLicense();
        }

        /// <summary>
        /// Uvolnuje a uzavira soubory, pokud je to nutne.
        /// </summary>
        public void Dispose()
        {
            // Only the LiteDB side is released here; the cloud connection is closed through the
            // Close methods. The check reads the form at call time, so if the form has switched to
            // the cloud since the files were opened, DbLite is not disposed by this call.
            if (this.IsLiteDb())
            {
                DbLite.Dispose();
            }
        }
        /// <summary>
        /// Runs on the garbage collector's finalizer thread and repeats the Dispose logic,
        /// including the form checkbox reads done by IsLiteDb.
        /// </summary>
        ~Db()
        {
            if (this.IsLiteDb())
            {
                DbLite.Dispose();
            }
        }

        /// <summary>
        /// Evaluated fresh on every call; no flag is cached.
        /// </summary>
        public bool IsMongoDb()
        {
            bool Checked = false;
            // Cloud data needs both a chosen cloud provider (any of the three provider checkboxes)
            // and the ChkDataInCloud switch. For example, with Atlas checked and ChkDataInCloud
            // unchecked this returns false, so LiteDB is used.
            if ((Program.frm1.ChkCloudWelbeDor.Checked || Program.frm1.ChkCloudAtlas.Checked || Program.frm1.ChkCloudPrivat.Checked)
                && Program.frm1.ChkDataInCloud.Checked)
            {
                Checked = true;
            }
            return Checked;
        }
        public bool IsLiteDb()
        {
            // Exact negation of IsMongoDb, so at any moment exactly one of the two is true.
            if (IsMongoDb())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Key names kept as public constants; nothing in this class reads them.
        /// </summary>
        public const string POHODA_PASS_ENCRYPTED = "pohoda_pass_encrypted";
        public const string BB_KEY_ENCRYPTED = "bb_key_encrypted";

        /// <summary>
        /// Only LiteDB keeps this cache. Under the cloud backend an empty dictionary comes back, so
        /// callers see every order as uncached.
        /// </summary>
        public Dictionary<string, (string UpdatesSyncDate, DateTime StoredAt)> GetUpgatesOrderCache(string InstallationScope, List<string> OrderNumbers)
        {
            if (IsLiteDb())
                return DbLite.GetUpgatesOrderCache(InstallationScope, OrderNumbers);
            return new Dictionary<string, (string, DateTime)>();
        }

        /// <summary>
        /// Under the cloud backend the entries are dropped without any error, which matches the
        /// always-empty read above.
        /// </summary>
        public void SaveUpgatesOrderCacheMany(string InstallationScope, Dictionary<string, (string UpdatesSyncDate, DateTime StoredAt)> Entries)
        {
            if (IsLiteDb())
                DbLite.SaveUpgatesOrderCacheMany(InstallationScope, Entries);
        }

        /// <summary>
        /// Collection names. The item collections are built by appending TBL_ITEMS_SUFFIX, so
        /// TBL_ORDERS_ITEM is "Orders" + "_item" = "Orders_item"; changing either part changes the
        /// stored collection name.
        /// </summary>
        public const string TBL_SETTINGS = "Settings";
        public const string TBL_SETTINGS_LOCAL = "SettingsLocal";
        public const string TBL_USERS = "Users";
        public const string TBL_ORDERS = "Orders";
        public const string TBL_INVOICES = "Invoices";
        public const string TBL_VYDEJKY = "Vydejky";
        public const string TBL_INDIVIDUAL = "Individual";
        public const string TBL_AGGREGATED = "Aggregated";
        public const string TBL_UPGATES_ORDER_CACHE = "UpgatesOrderCache";
        public const string TBL_ITEMS_SUFFIX = "_item";
        public const string TBL_ORDERS_ITEM = TBL_ORDERS + TBL_ITEMS_SUFFIX;
        public const string TBL_INVOICES_ITEM = TBL_INVOICES + TBL_ITEMS_SUFFIX;
        public const string TBL_VYDEJKY_ITEM = TBL_VYDEJKY + TBL_ITEMS_SUFFIX;
        /// <summary>
        /// Vytvori novou DB pro faktury 
        /// </summary>
        /// <param name="IC">IC</param>
        /// <param name="Year">Rok</param>       
        public void CreateInvoicesDb(string IC, string Year, string SelectedDbDir)
        {
            // The else-if reads the form a second time. Because the two checks are complementary,
            // one branch runs unless the checkboxes change between the two reads. Under the cloud
            // backend SelectedDbDir is not passed on; the cloud call takes only IC and Year.
            if (IsLiteDb())
            {
                DbLite.CreateInvoicesDb(IC, Year, SelectedDbDir);
            }
            else if (IsMongoDb())
            {
                DbMongo.CreateInvoicesDb(IC, Year);
            }
        }

        /// <summary>
        /// Vytvori novou DB pro objednavky
        /// </summary>
        /// <param name="IC">IC</param>
        /// <param name="Year">Rok</param>       
        public void CreateOrdersDb(string IC, string Year, string SelectedDbDir)
        {
            // Same routing as CreateInvoicesDb: the directory is used by LiteDB only.
            if (IsLiteDb())
            {
                DbLite.CreateOrdersDb(IC, Year, SelectedDbDir);
            }
            else if (IsMongoDb())
            {
                DbMongo.CreateOrdersDb(IC, Year);
            }
        }

        /// <summary>
        /// Vytvori novou DB pro vydejky
        /// </summary>
        /// <param name="IC">IC</param>
        /// <param name="Year">Rok</param>       
        public void CreateVydejkyDb(string IC, string Year, string SelectedDbDir)
        {
            if (IsLiteDb())
            {
                DbLite.CreateVydejkyDb(IC, Year, SelectedDbDir);
            }
            else if (IsMongoDb())
            {
                DbMongo.CreateVydejkyDb(IC, Year);
            }
        }
        
        /// <summary>
        /// Individual databases are addressed by name rather than by IC and Year; the directory
        /// again matters only to LiteDB.
        /// </summary>
        public void CreateIndividualDb(string DbName, string SelectedDbDir)
        {
            if (IsLiteDb())
            {
                DbLite.CreateIndividualDb(DbName, SelectedDbDir);
            }
            else if (IsMongoDb())
            {
                DbMongo.CreateIndividualDb(DbName);
            }
        }

        /// <summary>
        /// Closes all four record databases before the profile, settings or path changes, then, for
        /// LiteDB only, forgets the connections tied to the old profile. Forgetting runs last, so
        /// the files are closed first. Under the cloud backend each of the four Close calls invokes
        /// DisconnectFromMongo, so it is called four times.
        /// </summary>
        public void ZavriDatabazePriZmeneProfilu()
        {
            //Zavre DB soubory predtim, nez dojde ke zmene nastaveni/profilu/cesty
            CloseOrdersDb();
            CloseInvoicesDb();
            CloseVydejkyDb();
            CloseIndividualDb();
            if(IsLiteDb())
            {
                DbLite.ZapomenPripojeniKDatabazimProfilu();
            }
        }

        /// <summary>
        /// Uzavre connection na DB soubor s fakturami
        /// </summary>      
        public void CloseInvoicesDb()
        {
            // Under the cloud backend every Close method makes the same DisconnectFromMongo call,
            // with no argument naming which database is meant.
            if (this.IsLiteDb())
            {
                DbLite.CloseInvoicesDb();
            }
            else if (this.IsMongoDb())
            {
                DbMongo.DisconnectFromMongo();
            }
        }

        /// <summary>
        /// Uzavre connection na DB soubor s objednavkami
        /// </summary>      
        public void CloseOrdersDb()
        {
            if (this.IsLiteDb())
            {
                DbLite.CloseOrdersDb();
            }
            else if (this.IsMongoDb())
            {
                DbMongo.DisconnectFromMongo();
            }
        }              

        /// <summary>
        /// Uzavre connection na DB soubor s vydejkami
        /// </summary>      
        public void CloseVydejkyDb()
        {
            if (this.IsLiteDb())
            {
                DbLite.CloseVydejkyDb();
            }
            else if (this.IsMongoDb())
            {
                DbMongo.DisconnectFromMongo();
            }
        }
        public void CloseIndividualDb()
        {
            if (this.IsLiteDb())
            {
                DbLite.CloseIndividualDb();
            }
            else if (this.IsMongoDb())
            {
                DbMongo.DisconnectFromMongo();
            }
        }
        /// <summary>
        /// Shrinkne LiteDB
        /// </summary>      
        public void ShrinkInvoicesDb()
        {
            // Compaction goes to whichever backend is active; both backends expose one shrink per
            // database type.
            if (this.IsLiteDb())
            {
                DbLite.ShrinkInvoicesDb();
            }
            else if (this.IsMongoDb())
            {
                DbMongo.ShrinkInvoicesDb();
            }
        }

        public void ShrinkOrdersDb()
        {
            if (this.IsLiteDb())
            {
                DbLite.ShrinkOrdersDb();
            }
            else if (this.IsMongoDb())
            {
                DbMongo.ShrinkOrdersDb();
            }
        }

        /// <summary>
        /// Shrinkne LiteDB
        /// </summary>      
        public void ShrinkVydejkyDb()
        {
            if (this.IsLiteDb())
            {
                DbLite.ShrinkVydejkyDb();
            }
            else if (this.IsMongoDb())
            {
                DbMongo.ShrinkVydejkyDb();
            }
        }
        public void ShrinkIndividualDb()
        {
            if (this.IsLiteDb())
            {
                DbLite.ShrinkIndividualDb();
            }
            else if (this.IsMongoDb())
            {
                DbMongo.ShrinkIndividualDb();
            }
        }

        /// <summary>
        /// Unlike the settings read and save methods, this shrink follows the data backend switch
        /// (IsLiteDb), not the cloud settings switch.
        /// </summary>
        public void ShrinkSettingsDbUsing()
        {
            if (this.IsLiteDb())
            {
                DbLite.ShrinkSettingsDbUsing();
            }
            else if (this.IsMongoDb())
            {
                DbMongo.ShrinkSettingsDbUsing();
            }
        }

        /// <summary>
        /// Returns false without touching storage only if neither branch runs.
        /// </summary>
        public bool DeleteRecord(Record o)
        {
            if (this.IsLiteDb())
            {
                return DbLite.DeleteRecord(o);
            }
            else if (this.IsMongoDb())
            {
                return DbMongo.DeleteRecord(o);
            }
            return false;
        }

        /// <summary>
        /// Returns the count reported by the backend. The fallback is also 0, so a 0 result alone
        /// does not show whether a delete was attempted.
        /// </summary>
        public long DeleteRecordsMany(List<Record> records)
        {
            if (this.IsLiteDb())
            {
                return DbLite.DeleteRecordsMany(records);
            }
            else if (this.IsMongoDb())
            {
                return DbMongo.DeleteRecordsMany(records);
            }
            return 0;
        }

        /// <summary>
        /// DateInterval goes unchanged to both backends; the cloud call adds a third argument fixed
        /// to false.
        /// </summary>
        public long DeleteRecordsFromDbByDate(int DateInterval, Db.DbType database)
        {
            if (this.IsLiteDb())
            {
                return DbLite.DeleteRecordsFromDbByDate(DateInterval, database);
            }
            else if (this.IsMongoDb())
            {
                return DbMongo.DeleteRecordsFromDbByDate(DateInterval, database, false);
            }
            return 0;
        }

        /// <summary>
        /// SaveActualDatetime is forwarded unchanged; each backend decides how it affects stored
        /// timestamps.
        /// </summary>
        public bool SaveRecord(Record o, bool SaveActualDatetime)
        {
            if (IsLiteDb())
            {
                return DbLite.SaveRecord(o, SaveActualDatetime);
            }
            else if (IsMongoDb())
            {
                return DbMongo.SaveRecord(o, SaveActualDatetime);
            }
            return false;
        }

        /// <summary>
        /// The fallback is null rather than an empty list, so callers that iterate or index the
        /// result must handle null.
        /// </summary>
        public List<bool> SaveRecordsMany(List<Record> Records, bool SaveActualDatetime)
        {
            if (IsLiteDb())
            {
                return DbLite.SaveRecordsMany(Records, SaveActualDatetime);
            }
            else if (IsMongoDb())
            {
                return DbMongo.SaveRecordsMany(Records, SaveActualDatetime);
            }
            return null;
        }

        /// <summary>
        /// Vraci zaznam dle id
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public Record ReadRecordById(Record r)
        {
            // Each backend looks records up by its own key: LiteDB by Id, the cloud by MongoId. A
            // record loaded from one backend and passed here after a switch is looked up by the
            // other field.
            if (IsLiteDb())
            {
                return DbLite.ReadRecordById(r.Id);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadRecordById(r.MongoId);
            }
            return null;
        }

        /// <summary>
        /// Vraci zaznam dle hash kodu z Pohody
        /// </summary>
        public Record ReadRecordByPohodaHash(string hash)
        {
            // Lookup by the hash string from Pohoda, which both backends take directly, so no key
            // selection is needed.
            if (IsLiteDb())
            {
                return DbLite.ReadRecordByPohodaHash(hash);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadRecordByPohodaHash(hash);
            }
            return null;
        }

        public List<Record> ReadRecordByPohodaHashMany(List<string> ListOfHash)
        {
            if (IsLiteDb())
            {
                return DbLite.ReadRecordByPohodaHashMany(ListOfHash);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadRecordByPohodaHashMany(ListOfHash);
            }
            return null;
        }

        /// <summary>
        /// Vraci individi zaznam dle id
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public Record ReadIndividiRecordById(Record r)
        {
            // Same key selection as ReadRecordById, applied to the individual-shipment store.
            if (IsLiteDb())
            {
                return DbLite.ReadIndividiRecordById(r.Id);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadIndividiRecordById(r.MongoId);
            }
            return null;
        }
        public List<Record> ReadIndividiRecordByIdMany(List<Record> records)
        {
            if (IsLiteDb())
            {
                // The whole list is projected to keys before the call. A null list makes Select
                // throw ArgumentNullException, and a null element makes the lambda throw
                // NullReferenceException when ToList runs.
                return DbLite.ReadIndividiRecordByIdMany(records.Select(x => x.Id).ToList());
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadIndividiRecordByIdMany(records.Select(x => x.MongoId).ToList());
            }
            return null;
        }
        public bool SaveIndividiRecord(Record o, bool SaveActualDatetime)
        {
            if (this.IsLiteDb())
            {
                return DbLite.SaveIndividiRecord(o, SaveActualDatetime);
            }
            else if (this.IsMongoDb())
            {
                return DbMongo.SaveIndividiRecord(o, SaveActualDatetime);
            }
            return false;
        }

        public List<bool> SaveIndividiRecordMany(List<Record> records, bool SaveActualDatetime)
        {
            if (IsLiteDb())
            {
                return DbLite.SaveIndividiRecordMany(records, SaveActualDatetime);
            }
            else if (IsMongoDb())
            {
                return DbMongo.SaveIndividiRecordMany(records, SaveActualDatetime);
            }
            return null;
        }

        public bool DeleteIndividiRecord(Record o)
        {
            if (this.IsLiteDb())
            {
                return DbLite.DeleteIndividiRecord(o);
            }
            else if (IsMongoDb())
            {
                return DbMongo.DeleteIndividiRecord(o);
            }
            return false;
        }

        /// <summary>
        /// All search options are passed to the backend unchanged; this wrapper adds no filtering
        /// of its own.
        /// </summary>
        public List<Record> ReadIndividiRecordsByFilter(DateTime dateFrom, DateTime dateTo, string filter, string ProfileName, string text, bool SearchInAddress, bool SearchInNameAndFirm, bool SearchInPackageId)
        {
            if (IsLiteDb())
            {
                return DbLite.ReadIndividiRecordsByFilter(dateFrom, dateTo, filter, ProfileName, text, SearchInAddress, SearchInNameAndFirm, SearchInPackageId);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadIndividiRecordsByFilter(dateFrom, dateTo, filter, ProfileName, text, SearchInAddress, SearchInNameAndFirm, SearchInPackageId);
            }
            return null;
        }

        public List<Record> ReadIndividiRecordsByListOfIds(List<Record> ListofIds, string ProfileName)
        {
            if (IsLiteDb())
            {
                // Only the keys of the passed records are sent, with ProfileName alongside; the
                // records returned are the ones read back from storage.
                return DbLite.ReadIndividiRecordsByListOfIds(ListofIds.Select(x => x.Id).ToList(), ProfileName);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadIndividiRecordsByListOfIds(ListofIds.Select(x => x.MongoId).ToList(), ProfileName);
            }
            return null;
        }

        /// <summary>
        /// The parameter named RecordId is a whole Record; only its Id or MongoId is used,
        /// depending on the active backend.
        /// </summary>
        public bool UpdateIndividiChecked(Record RecordId, bool IsChecked)
        {
            if (IsLiteDb())
            {
                return DbLite.UpdateIndividiChecked(RecordId.Id, IsChecked);
            }
            else if (IsMongoDb())
            {
                return DbMongo.UpdateIndividiChecked(RecordId.MongoId, IsChecked);
            }
            return false;
        }

        /// <summary>
        /// Returns the backend's count, or 0 when neither branch runs.
        /// </summary>
        public long UpdateIndividiCheckedMany(List<Record> Records, bool IsChecked)
        {
            if (IsLiteDb())
            {
                return DbLite.UpdateIndividiCheckedMany(Records.Select(x => x.Id).ToList(), IsChecked);
            }
            else if (IsMongoDb())
            {
                return DbMongo.UpdateIndividiCheckedMany(Records.Select(x => x.MongoId).ToList(), IsChecked);
            }
            return 0;
        }

        /// <summary>
        /// Same as UpdateIndividiChecked, but against the main record store.
        /// </summary>
        public bool UpdateChecked(Record RecordId, bool IsChecked)
        {
            if (IsLiteDb())
            {
                return DbLite.UpdateChecked(RecordId.Id, IsChecked);
            }
            else if (IsMongoDb())
            {
                return DbMongo.UpdateChecked(RecordId.MongoId, IsChecked);
            }
            return false;
        }
        /// <summary>
        /// Aktualizuje u jednoho recordu Checked u Records. Slouzi k urychleni zobrazeni.
        /// </summary>
        /// <param name="RecordId"></param>
        /// <param name="IsChecked"></param>
        /// <returns></returns>
        public long UpdateCheckedMany(List<Record> Records, bool IsChecked)
        {
            // Keys are projected the same way as in the individual variant, with the same
            // exceptions on a null list or a null element.
            if (IsLiteDb())
            {
                return DbLite.UpdateCheckedMany(Records.Select(x => x.Id).ToList(), IsChecked);
            }
            else if (IsMongoDb())
            {
                return DbMongo.UpdateCheckedMany(Records.Select(x => x.MongoId).ToList(), IsChecked);
            }
            return 0;
        }

        /// <summary>
        /// True when the record's destination country is given as a two-letter ISO code, the
        /// form the grid search with a country limit can compare.
        /// </summary>
        public bool AllowedCountryIsSpecifed(string countryIso)
        {
            // Trims first, then requires exactly two letters. Examples: " cz " becomes "cz" and
            // passes; "C1" fails on the digit; "CZE" fails on length; null stays null through ?.
            // and fails the empty check. char.IsLetter accepts any Unicode letter, so two
            // non-Latin letters also pass.
            string iso = countryIso?.Trim();
            return !string.IsNullOrEmpty(iso) && iso.Length == 2 && iso.All(char.IsLetter);
        }

        public bool UpdateWeight(Record RecordId, float Weight, bool SaveActualDatetime)
        {
            if (IsLiteDb())
            {
                // The weight is a float passed through as is; only the record's key for the active
                // backend is used.
                return DbLite.UpdateWeight(RecordId.Id, Weight, SaveActualDatetime);
            }
            else if (IsMongoDb())
            {
                return DbMongo.UpdateWeight(RecordId.MongoId, Weight, SaveActualDatetime);
            }
            return false;
        }
        /// <summary>
        /// Aktualizuje u vsech Records Status a DateTimeLastStatus. Slouzi k pomalejsi synchronizaci statusu pri kazdem behu.
        /// </summary>
        /// <param name="RecordId"></param>
        /// <param name="Status"></param>
        public long UpdateShipmentStatusMany(List<Record> ListOfRecordsWithStatuses, bool SaveActualDatetime)
        {
            // Each record in the list carries its own new status, and the whole list goes to the
            // backend in one call.
            if (IsLiteDb())
            {
                return DbLite.UpdateShipmentStatusMany(ListOfRecordsWithStatuses, SaveActualDatetime);
            }
            else if (IsMongoDb())
            {
                return DbMongo.UpdateShipmentStatusMany(ListOfRecordsWithStatuses, SaveActualDatetime);
            }
            return 0;
        }

        /// <summary>
        /// Cte nedokoncene zaznamy. To jsou zaznamy, ktere mame ulozene v db, nemaji status=COMPLETED a nemaji datum doruceni starsi nez fromDateDiff
        /// </summary>
        /// <param name="fromDateDiff"></param>
        /// <returns></returns>
        public List<Record> ReadNonDeliveredRecords(int fromDateDiff, string ProfileName)
        {
            // fromDateDiff is an integer passed through unchanged; the backend works out the date
            // window from it.
            if (IsLiteDb())
            {
                return DbLite.ReadNonDeliveredRecords(fromDateDiff, ProfileName);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadNonDeliveredRecords(fromDateDiff, ProfileName);
            }
            return null;
        }

        /// <summary>
        /// Cte neodeslane zaznamy. To jsou zaznamy, ktere mame ulozene v db, nemaji status=COMPLETED a nemaji datum doruceni starsi nez fromDateDiff
        /// </summary>
        /// <param name="fromDateDiff"></param>
        /// <returns></returns>
        public List<Record> ReadNonSentRecords(int fromDateDiff, string filter, string ProfileName)
        {
            if (IsLiteDb())
            {
                return DbLite.ReadNonSentRecords(fromDateDiff, filter, ProfileName);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadNonSentRecords(fromDateDiff, filter, ProfileName);
            }
            return null;
        }

        /// <summary>
        /// The optional flag is forwarded unchanged to both backends; when omitted it is false.
        /// </summary>
        public List<Record> ReadCreatedRecordsByDates(DateTime fromDate, DateTime toDate, string ProfileName, DbType Database, bool ThrowExceptionIfDbNotExists = false)
        {
            if (IsLiteDb())
            {
                return DbLite.ReadCreatedRecordsByDates(fromDate, toDate, ProfileName, Database, ThrowExceptionIfDbNotExists);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadCreatedRecordsByDates(fromDate, toDate, ProfileName, Database, ThrowExceptionIfDbNotExists);
            }
            return null;
        }

        public List<Record> ReadSentRecordsByDate(DateTime fromDate, DateTime toDate, string ProfileName, Db.DbType database)
        {
            if (IsLiteDb())
            {
                return DbLite.ReadSentRecordsByDate(fromDate, toDate, ProfileName, database);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadSentRecordsByDate(fromDate, toDate, ProfileName, database);
            }
            return null;
        }

        public List<Record> ReadPrintedRecordsByDate(DateTime fromDate, DateTime toDate, string ProfileName, Db.DbType database)
        {
            if (IsLiteDb())
            {
                return DbLite.ReadPrintedRecordsByDate(fromDate, toDate, ProfileName, database);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadPrintedRecordsByDate(fromDate, toDate, ProfileName, database);
            }
            return null;
        }









        /// <summary>
        /// Aggregated records use a Guid key in both backends, so no choice between Id and MongoId
        /// is made here.
        /// </summary>
        public RecordAggregated ReadAggRecordById(Guid id)
        {
            if (IsLiteDb())
            {
                return DbLite.ReadAggRecordById(id);
            }
            else if (IsMongoDb())
            {
                return DbMongo.ReadAggRecordById(id);
            }
            return null;
        }
        public bool InsertAggregatedRecord(DbType dbType, Record RecordWithAggregated, RecordAggregated RecordAggregated, bool SaveActualDatetime)
        {
            // Starts false, which is also the result when neither branch runs.
            bool SuccessAggregating = false;
            if (IsLiteDb())
            {
                SuccessAggregating = DbLite.InsertAggregatedRecord(dbType, RecordWithAggregated, RecordAggregated, SaveActualDatetime);
            }
            else if (IsMongoDb())
            {
                SuccessAggregating = DbMongo.InsertAggregatedRecord(dbType, RecordWithAggregated, RecordAggregated, SaveActualDatetime);
            }
            return SuccessAggregating;
        }
        /// <summary>
        /// UpdateListOfChildren and SaveActualDatetime are forwarded unchanged; the result stays
        /// false if neither branch runs.
        /// </summary>
        public bool UpdateAggregatedRecord(DbType dbType, Record RecordWithAggregated, RecordAggregated RecordAggregated, bool SaveActualDatetime, bool UpdateListOfChildren)
        {

            bool SuccessAggregating = false;
            if (IsLiteDb())
            {
                SuccessAggregating = DbLite.UpdateAggregatedRecord(dbType, RecordWithAggregated, RecordAggregated, SaveActualDatetime, UpdateListOfChildren);
            }
            else if (IsMongoDb())
            {
                SuccessAggregating = DbMongo.UpdateAggregatedRecord(dbType, RecordWithAggregated, RecordAggregated, SaveActualDatetime, UpdateListOfChildren);
            }
            return SuccessAggregating;


        }

        /// <summary>
        /// Returns an int count, unlike the long counts of the other Many methods.
        /// </summary>
        public int UpdateAggregatedRecordsMany(List<RecordAggregated> ListOfAggr, DbType dbType, bool SaveActualDatetime, bool OnlySaveDateTime)
        {
            int updatedCnt = 0;
            if (IsLiteDb())
            {
                updatedCnt = DbLite.UpdateAggregatedRecordsMany(ListOfAggr, dbType, SaveActualDatetime, OnlySaveDateTime);
            }
            else if (IsMongoDb())
            {
                updatedCnt = DbMongo.UpdateAggregatedRecordsMany(ListOfAggr, dbType, SaveActualDatetime, OnlySaveDateTime);
            }
            return updatedCnt;

        }

        /// <summary>
        /// UpdateParent is forwarded unchanged to the backend.
        /// </summary>
        public bool DeleteAggregatedRecord(DbType dbType, Record RecordWithAggregated, bool SaveActualDatetime, bool UpdateParent)
        {
            bool SuccessAggregating = false;

            if (IsLiteDb())
            {
                SuccessAggregating = DbLite.DeleteAggregatedRecord(dbType, RecordWithAggregated, SaveActualDatetime, UpdateParent);
            }
            else if (IsMongoDb())
            {
                SuccessAggregating = DbMongo.DeleteAggregatedRecord(dbType, RecordWithAggregated, SaveActualDatetime, UpdateParent);
            }
            return SuccessAggregating;
        }








        /// <summary>
        /// Vytvori novou DB pro nastaveni
        /// </summary>      
        public void CreateSettingsDbUsing(bool CreateCollection)
        {
            // The local settings database is always created, whatever the cloud switches say. The
            // using block is empty, so the returned LiteDatabase is disposed at once and this call
            // does not keep the file open.
            using (LiteDatabase DbLiteTemp = DbLite.CreateSettingsDbUsing(CreateCollection))
            {
            }
            // The cloud settings collections are created in a fixed order: global, users, helper.
            // An exception from any of them skips the rest and is shown in an error dialog. It is
            // not rethrown, so the caller carries on with whatever was created.
            if (Program.frm1.SettingsCloudPouzivamNastaveniZCloudu())
            {
                try
                {
                    DbMongo.CreateGlobalSettingsDbUsing();
                    DbMongo.CreateUsersSettingsDbUsing();
                    DbMongo.CreateHelperSettingsDbUsing();
                }
                catch (Exception e)
                {
                    MessageBox.Show("Nepodařilo se připojit do cloudu. Chyba: " + e.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Cte lokalni nastaveni
        /// </summary>
        /// <returns></returns>
        public SettingsLocal ReadLocalSettings()
        {
            // Always read from LiteDB; local settings never come from the cloud.
            return DbLite.ReadSettingsLocal();
        }

        public List<Settings> ReadAllProfiles(int UserId)
        {
            // Starts as an empty list, so if the cloud read throws, the caller gets an empty list
            // after the error dialog.
            List<Settings> sets = new List<Settings>();
            if (Program.frm1.SettingsCloudPouzivamNastaveniZCloudu())
            {
                try
                {
                    // Global profiles are read with an empty string argument and user profiles
                    // with the form's cloud user id. The global list is passed to
                    // MergeGlobalAndUserProfiles, and that same list object is returned. The
                    // UserId parameter is not used on this path.
                    List<Settings> GlobalResult = DbMongo.ReadAllGlobalProfiles("");
                    List<SettingsUser> UserResult = DbMongo.ReadAllUsersProfiles(Program.frm1.GetCloudSettingsUserId());
                    SettingsUser.MergeGlobalAndUserProfiles(GlobalResult, UserResult);
                    sets = GlobalResult;

                }
                catch (Exception e)
                {
                    MessageBox.Show("Nepodařilo se načíst nastavení z cloudu. Chyba: " + e.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                sets = DbLite.ReadAllProfiles(UserId);
            }
            // Runs on both paths; ?. covers a null list from the LiteDB read.
            sets?.ForEach(x => x.UpdateStringIdWithId());
            return sets;
        }

        public Settings ReadProfileByName(string name)
        {
            Settings sets = new Settings();
            if (Program.frm1.SettingsCloudPouzivamNastaveniZCloudu())
            {
                // There is no try here, so a cloud failure reaches the caller, unlike in
                // ReadAllProfiles. The global and user results are wrapped in one-element lists so
                // that the list-based merge serves a single profile.
                Settings GlobalResult = DbMongo.ReadGlobalProfileByName(name, "");
                SettingsUser UserResult = DbMongo.ReadUserProfileByName(name, Program.frm1.GetCloudSettingsUserId());
                SettingsUser.MergeGlobalAndUserProfiles(new List<Settings>() { GlobalResult }, new List<SettingsUser>() { UserResult });
                sets = GlobalResult;
            }
            else
            {
                sets = DbLite.ReadProfileByName(name);
            }
            // If the backend returned null, sets is null and ?. skips the id update.
            sets?.UpdateStringIdWithId();
            return sets;
        }

        public string DeleteProfile(Settings set)
        {
            // An empty return means the profile was deleted; otherwise the text says why not. The
            // primary-settings check comes first, so a user with primary cloud settings deletes in
            // the cloud. Any other cloud user gets the read-only message, which for a profile
            // named A reads "Profil 'A' nebude smazán z cloudové databáze, protože vaše nastavení
            // je pouze pro čtení." Without cloud settings the profile is deleted from LiteDB.
            string text = "Profil '" + set.ProfileName + "' nebude smazán";
            if (Program.frm1.SettingsCloudMamZaskrtnutyCheckboxPrimarniNastaveni())
            {
                DbMongo.DeleteProfile(set);
                return "";
            }
            if (Program.frm1.SettingsCloudPouzivamNastaveniZCloudu())
            {
                text += " z cloudové databáze,";
                text += " protože vaše nastavení je pouze pro čtení.";
                return text;
            }
            DbLite.DeleteProfile(set);
            return "";
        }

        /// <summary>
        /// Local settings are first refreshed from the GUI and saved, always to LiteDB through the
        /// form's Db object rather than this instance's DbLite. Only after that is the profile
        /// itself saved, to the cloud or to LiteDB according to the cloud settings switch.
        /// </summary>
        public void SaveSettings(Settings sett, bool ForceInsert = false)
        {
            //skladou sa z roznych zdrojov
            Program.frm1.SetLocalObj.GetSettingsFromGUI();
            Program.frm1.DbObj.DbLite.SaveSettingsLocal(Program.frm1.SetLocalObj);
            if (Program.frm1.SettingsCloudPouzivamNastaveniZCloudu())
            {
                DbMongo.SaveSettings(sett, ForceInsert);
            }
            else
            {
                DbLite.SaveSettings(sett, ForceInsert);
            }
        }

        /// <summary>
        /// Shrink is passed to whichever store the cloud settings switch selects, not the data
        /// backend switch.
        /// </summary>
        public void SaveAllProfiles(List<Settings> sets, bool Shrink)
        {
            if (Program.frm1.SettingsCloudPouzivamNastaveniZCloudu())
            {
                DbMongo.SaveAllProfiles(sets, Shrink);
            }
            else
            {
                DbLite.SaveAllProfiles(sets, Shrink);

            }
        }







        /// <summary>
        /// Only the Vydejky type can be a Prevodky database, and only for the API users that
        /// Functions.IsSolsaNiacz accepts.
        /// </summary>
        public static bool IsPrevodkyDb(Db.DbType db, string BBApiUser)
        {
            if (db == DbType.Vydejky && Functions.IsSolsaNiacz(BBApiUser))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An enum value outside the four falls through every branch and yields an empty string;
        /// DbGetHumanName returns the same four names.
        /// </summary>
        public static string ConvertDbTypeToDbName(DbType dbType)
        {
            string DbName = "";
            if (dbType == DbType.Orders)
            {
                DbName = "Objednávky";
            }
            else if (dbType == DbType.Invoices)
            {
                DbName = "Faktury";
            }
            else if (dbType == DbType.Vydejky)
            {
                DbName = "Výdejky";
            }
            else if (dbType == DbType.Individual)
            {
                DbName = "Samostatné zásilky";
            }
            return DbName;
        }





        #region BB ciselniky
        /// <summary>
        /// Example: if ConvertStringToFilename returns abc, the name is abc.v2.json with ApiV2 true
        /// and abc.json otherwise.
        /// </summary>
        private string GetBBCiselnikFileName(string BBApi, bool ApiV2)
        {
            return Functions.ConvertStringToFilename(BBApi) + ((ApiV2) ? ".v2" : "") + ".json";
        }
        /// <summary>
        /// Tahle metoda vraci i s koncovkou .mdb
        /// </summary>
        /// <returns></returns>
        public string GetSettingsDbFilename()
        {
            return DbLite.GetSettingsDbFilename();
        }
        /// <summary>
        /// Tohle je cesta k ciselnikum z BB. Umistuji se vedle databaze s nastavenim.
        /// </summary>
        /// <param name="BBApi"></param>
        /// <returns></returns>
        public string GetBBCiselnikFilePathComplete(string BBApi, bool ApiV2 = false)
        {
            string BBCiselnikLocation = GetBBCiselnikFileName(BBApi, ApiV2);

            // The codebook file sits in the settings database's directory. If the settings file
            // name has no directory part, GetDirectoryName yields an empty string and Combine
            // returns just the codebook file name.
            string SettingsDir = Path.GetDirectoryName(GetSettingsDbFilename());
            return Path.Combine(SettingsDir, BBCiselnikLocation);
        }

        public string GetBBCiselnikFilePathCompleteZKlice(string KlicCiselniku)
        {
            // The codebook key supplies both the API name and the V2 flag, each through its own
            // Functions helper.
            return GetBBCiselnikFilePathComplete(Functions.ApiZKliceCiselniku(KlicCiselniku), Functions.JeKlicCiselnikuV2(KlicCiselniku));
        }
        #endregion

        /// <summary>
        /// Vraci, zda se prohlizeji samostatne zasilky
        /// </summary>
        /// <returns></returns>
        public bool IsIndividualDb()
        {
            // Depends on ActualDatabase being assigned by the caller; with its default value
            // Orders this is false.
            return ActualDatabase == DbType.Individual;
        }
        /// <summary>
        /// Tahle metoda vraci jen cestu k dir, nikoli nazev souboru, v pripade, ze db lezi ve slozce
        /// </summary>
        /// <returns></returns>
        public string GetActualDbFileDirectory()
        {
            string path = "";
            if (this.IsLiteDb())
            {
                // LiteDB reports its own directory. Under the cloud backend the configured
                // directory for the current database type is read from the form's settings object
                // instead.
                path = DbLite.GetActualDbFileDirectory();
            }
            else if (this.IsMongoDb())
            {
                // This branch reads ActualDatabase from the form's Db object, not from this
                // instance; a type outside the four leaves the empty string.
                if (Program.frm1.DbObj.ActualDatabase == DbType.Orders)
                {
                    path = Program.frm1.SetObj.OrdersDbDir;
                }
                else if (Program.frm1.DbObj.ActualDatabase == DbType.Invoices)
                {
                    path = Program.frm1.SetObj.InvoicesDbDir;
                }
                else if (Program.frm1.DbObj.ActualDatabase == DbType.Vydejky)
                {
                    path = Program.frm1.SetObj.VydejkyDbDir;
                }
                else if (Program.frm1.DbObj.ActualDatabase == DbType.Individual)
                {
                    path = Program.frm1.SetObj.IndividualDbDir;
                }
            }
            return path;
        }

        public static string DbGetHumanName(DbType dbType)
        {
            string DbName = "";
            // Same mapping as ConvertDbTypeToDbName, written as a switch; the default case leaves
            // the empty string.
            switch (dbType)
            {
                case DbType.Orders:
                    DbName = "Objednávky";
                    break;
                case DbType.Invoices:
                    DbName = "Faktury";
                    break;
                case DbType.Vydejky:
                    DbName = "Výdejky";
                    break;
                case DbType.Individual:
                    DbName = "Samostatné zásilky";
                    break;
                default:
                    break;
            }
            return DbName;
        }

        public static Expression<Func<RecordAggregated, bool>> ConvertExpressionToRecordAggregated(Expression<Func<Record, bool>> expression)
        {
            // The original body and parameter list are reused. Only the delegate type changes, to
            // a predicate over RecordAggregated, and the body is wrapped in a conversion to bool.
            return Expression.Lambda<Func<RecordAggregated, bool>>(Expression.Convert(expression.Body, typeof(bool)), expression.Parameters);
        }

    }
}
