/*
 * Stores shipment records, aggregated records and settings profiles in MongoDB, taking the server
 * kind, addresses, database name and passwords straight from controls on the shared form
 * Program.frm1. Connection is lazy and cached: record methods reach the database through
 * GetCollectionUsing and the settings methods through their collection getters, which call
 * SetMongoDatabase, which calls ConnectToMongo; both handles stay cached until DisconnectFromMongo
 * clears them. Record collection names join a prefix taken from the active data source with a type
 * name, so one database can hold collections for several data-source identifiers. A record may
 * point to a shared RecordAggregated document through RecordAggregatedMongoId; reads join it back
 * with $lookup, and the date-based readers also pull in every child of a matching aggregate.
 * Secrets in settings profiles are encrypted into their *Encrypted fields on save and decrypted on
 * read.
 */
using System;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web.Security;

namespace TalneZo

{
    /// <summary>
    /// The constructor registers process-wide class maps and a DateTime serializer, and the driver
    /// rejects a second registration for the same type, so only one instance can be constructed per
    /// process; the connection cache in the two fields below belongs to that instance.
    /// </summary>
    public class DbMongo
    {
        /// <summary>
        /// Cached client; null means not connected. ConnectToMongo builds it only while it is null,
        /// and DisconnectFromMongo sets it back to null so the next access reconnects with the
        /// current form values.
        /// </summary>
        private MongoClient MongoClient;
        /// <summary>
        /// Cached database handle, set by SetMongoDatabase. GetAggregatedCollection and the Shrink
        /// methods read it without setting it, so they depend on an earlier call that went through
        /// SetMongoDatabase.
        /// </summary>
        private IMongoDatabase MongoDatabase;

        /// <summary>
        /// Suffixes appended to the literal "Settings" to name the global-profile, user-profile and
        /// helper collections, for example "Settings.Users".
        /// </summary>
        private const string TBL_SETTINGS_GLOBAL_POSTFIX = ".GlobalProfiles";
        private const string TBL_SETTINGS_USER_POSTFIX = ".Users";
        private const string TBL_SETTINGS_HELPER_POSTFIX = ".Helper";
        public const string Server4u = "mongo-host.example";
        /// <summary>
        /// Connection string for the fixed host on MongoDB's default port; GetMongoServerUrl
        /// returns it only when the Server4u checkbox is set.
        /// </summary>
        private const string Server4uUrl = "mongodb://" + Server4u + ":27017";
        /// <summary>
        /// Every generated public database name starts with this prefix plus the separator;
        /// CreateServer4uDbAndUser filters the server's database list by that start to find the
        /// next free index.
        /// </summary>
        private const string MongoDbNamePrefix = "databaze";
        /// <summary>
        /// Joins the parts of a database name. Because GenerateCompleteDatabaseName strips it from
        /// the hash part, a complete generated name splits into three non-empty parts whenever the
        /// hash part is non-empty, which CreateServer4uDbAndUser relies on.
        /// </summary>
        public const char MongoDbNameSeparator = '_';
        public const string AtlasBBClusteName = "BBCluster";
        public const string AtlasBBProjectName = "BBProject";
        /// <summary>
        /// The admin database, used as authentication source for the Atlas login and for both admin
        /// logins, and also as the user name in the Server4u admin login.
        /// </summary>
        public const string MongoSystemDb = "admin";
        /// <summary>
        /// Maps every stored type with AutoMap and tells it to ignore extra elements, so documents
        /// carrying fields the classes do not have still deserialize instead of throwing.
        /// Registration is global to the process.
        /// </summary>
        public DbMongo()
        {
            BsonClassMap.RegisterClassMap<Record>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<RecordAggregated>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<Settings>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<OtherSettings>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<Upgates>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<Package>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<Svoz>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<Mu>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<RecordOptions>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<RecordOptionsMulti>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<FedexAdr>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<TntAdr>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<FedexBaterie>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<AdrUnit>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });
            BsonClassMap.RegisterClassMap<CustomsDeclarant>(cm => { cm.AutoMap(); cm.SetIgnoreExtraElements(true); });

            // Replaces the serializer for every DateTime member of every mapped class; the driver
            // throws if a DateTime serializer is already registered.
            BsonSerializer.RegisterSerializer(typeof(DateTime), new BsonUtcDateTimeSerializer());
        }
        /// <summary>
        /// The URL and the credentials are chosen by separate if-chains in different order (URL:
        /// Server4u, Atlas, Privat; credentials: Atlas first), so only with exactly one of these
        /// three checkboxes set do both pick the same server kind.
        /// </summary>
        private bool IsMongoServer4u()
        {
            return Program.frm1.ChkCloudWelbeDor.Checked;
        }
        public bool IsMongoAtlas()
        {
            return Program.frm1.ChkCloudAtlas.Checked;
        }
        private bool IsMongoPrivat()
        {
            return Program.frm1.ChkCloudPrivat.Checked;
        }
        /// <summary>
        /// Atlas and Privat take the address from text boxes as a full connection string, because
        /// ConnectToMongo passes the result to MongoUrl; with no checkbox set the result is an
        /// empty string.
        /// </summary>
        private string GetMongoServerUrl()
        {
            if (IsMongoServer4u())
            {
                return Server4uUrl;
            }
            else if (IsMongoAtlas())
            {
                return Program.frm1.TxtMongoDbServerAddress.Text;
            }
            else if (IsMongoPrivat())
            {
                return Program.frm1.TxtMongoDbPrivatServerAddress.Text;
            }
            return "";
        }
        /// <summary>
        /// Fixed login name used both when ConnectToMongo authenticates against the complete
        /// database and when the createUser command creates that login.
        /// </summary>
        public string GetMongoUserName()
        {
            return "bb_admin";
        }
        public string GetMongoUserPass()
        {
            // Read from the text box on every call, so CreateServer4uDbAndUser fills the text box
            // before it builds the createUser command that calls this.
            return Program.frm1.TxtCloudUserPass.Text;
        }
        public string GetPublicMongoDatabaseName()
        {
            // Only the public part typed into the form; GenerateCompleteDatabaseName adds the hash
            // suffix that forms the real database name.
            return Program.frm1.TxtCloudDbName.Text;
        }
        public string GenerateMongoUserPass()
        {
            // Fifteen characters with at least one non-alphanumeric character, as the Membership
            // API defines its two arguments.
            return Membership.GeneratePassword(15, 1);
        }
        public string GeneratePublicPartOfMongoDatabaseName(int Index)
        {
            // Index 7 gives "databaze_00007". D5 pads to five digits, so names sort by index up to
            // 99999; larger indexes grow to six digits and no longer sort after shorter ones.
            return MongoDbNamePrefix + MongoDbNameSeparator + string.Format("{0:D5}", Index);
        }
        public string GenerateCompleteDatabaseName(string PublicPartOfMongoDatabaseName)
        {
            // Appends the separator and the first ten characters of the string hash of the public
            // part, with separator characters removed from those ten, so the suffix can be shorter
            // than ten. "databaze_00007" becomes "databaze_00007_" plus that suffix. Substring
            // throws if the hash has fewer than ten characters.
            return PublicPartOfMongoDatabaseName + MongoDbNameSeparator + Functions.GetStringHash(PublicPartOfMongoDatabaseName).Substring(0, 10).Replace(MongoDbNameSeparator.ToString(), string.Empty);
        }

        /// <summary>
        /// Returns the identifier reported by the active data-source object followed by a dot.
        /// Every record and aggregated collection name starts with it, so changing the data source
        /// or its identifier switches to a different set of collections in the same database.
        /// </summary>
        private string GetCollectionNamePrefix()
        {
            string rs = "";
            // Each branch asks the matching data-source object for its identifier; a data-source
            // string not listed here leaves rs empty.
            if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "pohoda")
            {
                rs = Program.frm1.PohodaObj.AccountUnitIC;
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "retailys")
            {
                rs = Program.frm1.RetailysObj.GetRetailysIc();
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "flexibee")
            {
                rs = Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName();
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "moneys3")
            {
                rs = Program.frm1.MoneyS3Obj.GetCompanyGuid();
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "moneys4")
            {
                rs = Program.frm1.MoneyS4Obj.GetMoneyS4Server();
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "shoptet")
            {
                rs = Program.frm1.ShoptetObj.EshopName;
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "weby24")
            {
                rs = Program.frm1.Weby24Obj.GetWeby24Server();
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "upgates")
            {
                rs = Program.frm1.UpgatesObj.GetUpgatesServer();
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "cyrilor")
            {
                rs = Program.frm1.CyrilorObj.GetDbName();
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "baselinker")
            {
                rs = Program.frm1.BaseLinkerObj.GetIC();
            }

            // An empty identifier or an unlisted source throws here, before any collection with a
            // bare type name could be created.
            if (!String.IsNullOrEmpty(rs))
            {
                // With identifier "ABC" the prefix is "ABC.", giving collection names such as
                // "ABC.Orders" and "ABC.Aggregated".
                return rs + ".";
            }
            else
            {
                throw new Exception("Není zadaný profix databáze.");
            }
        }
        /// <summary>
        /// Maps the type to its collection name under the current prefix. A Db.DbType value not
        /// listed gives the prefix alone, for example "ABC.".
        /// </summary>
        private string GetCollectionName(Db.DbType dbType)
        {
            string rs = "";
            if (dbType == Db.DbType.Orders)
            {
                rs = "Orders";
            }
            else if (dbType == Db.DbType.Invoices)
            {
                rs = "Invoices";
            }
            else if (dbType == Db.DbType.Vydejky)
            {
                rs = "Vydejky";
            }
            else if (dbType == Db.DbType.Individual)
            {
                rs = "Individual";
            }
            // The prefix is read on every call, not cached, so a change of data source takes
            // effect on the next collection access.
            rs = GetCollectionNamePrefix() + rs;
            return rs;
        }


        /// <summary>
        /// The record filter for the aggregated collection: the driver does not translate a lambda whose
        /// parameter has the base type (Db.ConvertExpressionToRecordAggregated), so it is rendered as a Record
        /// filter and applied as a document.
        /// </summary>
        private static FilterDefinition<RecordAggregated> ConvertExpressionToRecordAggregated(Expression<Func<Record, bool>> expression)
        {
            // The filter is rendered with the registered Record serializer, so element names come
            // from the Record class map; the resulting BSON is applied unchanged to
            // RecordAggregated documents, which matches only for members both classes store under
            // the same element names.
            return new BsonDocumentFilterDefinition<RecordAggregated>(Builders<Record>.Filter.Where(expression).Render(new RenderArgs<Record>(BsonSerializer.SerializerRegistry.GetSerializer<Record>(), BsonSerializer.SerializerRegistry)));
        }

        /// <summary>
        /// Only drops the references; the next SetMongoDatabase or ConnectToMongo call rebuilds
        /// both from the current form values. GetCollectionUsing calls this after an authentication
        /// failure.
        /// </summary>
        public void DisconnectFromMongo()
        {
            MongoClient = null;
            MongoDatabase = null;
        }
        /// <summary>
        /// Does work only while MongoDatabase is null: connects if needed, computes the complete
        /// name from the public name text box and takes the handle. Taking the handle does not
        /// contact the server, so login errors appear on the first command, where
        /// GetCollectionUsing handles them.
        /// </summary>
        public void SetMongoDatabase()
        {
            if (MongoDatabase == null)
            {
                ConnectToMongo();
                string db = GenerateCompleteDatabaseName(GetPublicMongoDatabaseName());

                try
                {
                    MongoDatabase = MongoClient.GetDatabase(db);
                }
                catch (Exception e)
                {
                    throw new Exception("Nepodařilo se nastavit MongoDB databázi. Chyba:" + e.Message);
                }
            }
        }

        /// <summary>
        /// CloudPrivatAdmin selects admin credentials for the Privat and Server4u kinds. The flag
        /// matters only while no client is cached: an existing client is kept and true returned, so
        /// switching to admin credentials needs DisconnectFromMongo first.
        /// </summary>
        public bool ConnectToMongo(bool CloudPrivatAdmin = false)
        {
            MongoClientSettings MongoSettings;

            if (MongoClient == null)
            {
                try
                {
                    // Parse errors for the URL, including the empty URL when no kind is checked,
                    // land in the catch below and are rethrown with the original message appended.
                    MongoSettings = MongoClientSettings.FromUrl(new MongoUrl(GetMongoServerUrl()));
                    // The application name is sent to the server in the connection handshake,
                    // where it shows up in server logs and current-operation listings.
                    MongoSettings.ApplicationName = "Talralio";

                    // Atlas always uses the fixed login against the admin database, whatever
                    // CloudPrivatAdmin says.
                    if (IsMongoAtlas())
                    {
                        MongoSettings.Credential = MongoCredential.CreateCredential(MongoSystemDb, GetMongoUserName(), GetMongoUserPass());
                    }
                    else if (IsMongoPrivat() & CloudPrivatAdmin)
                    {
                        // Privat admin login: user and password from the admin text boxes,
                        // authenticated against the admin database.
                        MongoSettings.Credential = MongoCredential.CreateCredential(MongoSystemDb, Program.frm1.TxtMongoCloudPrivatAdminUser.Text, Program.frm1.TxtMongoCloudPrivatAdminPass.Text);
                    }
                    else if (IsMongoServer4u() & CloudPrivatAdmin)
                    {
                        // Server4u admin login: the user name is the admin database's name and the
                        // password comes from the TxtCloudSShPass box.
                        MongoSettings.Credential = MongoCredential.CreateCredential(MongoSystemDb, MongoSystemDb, Program.frm1.TxtCloudSShPass.Text);
                    }
                    else
                    {
                        // Normal login: the fixed user authenticated against the complete database
                        // itself, which is where CreateServer4uDbAndUser and
                        // CreatePrivatServerUser create users.
                        MongoSettings.Credential = MongoCredential.CreateCredential(GenerateCompleteDatabaseName(GetPublicMongoDatabaseName()), GetMongoUserName(), GetMongoUserPass());
                    }

                    if (IsMongoPrivat())
                    {
                        // Only Privat lets the user turn TLS off through a checkbox; Server4u and
                        // Atlas always connect with TLS.
                        MongoSettings.UseTls = Program.frm1.ChkMongoCloudPrivatUseSSL.Checked;
                    }
                    else
                    {
                        MongoSettings.UseTls = true;
                    }

                    // The client is cached and reused for every later call until
                    // DisconnectFromMongo clears it.
                    MongoClient = new MongoClient(MongoSettings);
                    return true;
                }
                catch (Exception e)
                {
                    throw new Exception("Nepodařilo se připojit k MongoDB serveru. Chyba:" + e.Message);
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Creates a database and the fixed user on the server the cached client points to;
        /// MongoClient is used directly, so ConnectToMongo must have run first. An empty DbName, or
        /// one whose complete name is not on the server, makes it generate the next numbered
        /// database instead; otherwise the existing database is reused and only the user is
        /// created.
        /// </summary>
        public async Task<bool> CreateServer4uDbAndUser(string DbName, string pass)
        {
            bool CreateDatabase = false;
            string NewDbNameComplete = "";
            if (string.IsNullOrEmpty(DbName))
            {
                CreateDatabase = true;
            }
            else
            {
                string NewDatabasePublicPart = DbName;
                NewDbNameComplete = GenerateCompleteDatabaseName(NewDatabasePublicPart);
                // First listing only checks whether the complete name for the given public part
                // already exists on the server.
                using (var cursor = await MongoClient.ListDatabasesAsync())
                {
                    List<BsonDocument> dbs = await cursor.ToListAsync();
                    var dbExists = dbs.Find(d => ((string)d["name"]).Equals(NewDbNameComplete)) != null;
                    if (!dbExists)
                    {
                        CreateDatabase = true;
                    }
                }
            }

            if (CreateDatabase)
            {
                List<string> databaseNames = new List<string>();
                // Second listing keeps only names with the generated prefix and separator, the
                // ones GeneratePublicPartOfMongoDatabaseName produces.
                using (var cursor = await MongoClient.ListDatabasesAsync())
                {
                    databaseNames = (await cursor.ToListAsync())
                    .Select(d => (string)d["name"])
                    .Where(x => !String.IsNullOrEmpty(x) && x.StartsWith(MongoDbNamePrefix + MongoDbNameSeparator))
                    .ToList();
                }
                int Index = 0;

                if (databaseNames != null && databaseNames.Count() > 0)
                {
                    // List.Sort uses culture string comparison; since the index part has fixed
                    // width, the last element holds the highest index. With names for 00003 and
                    // 00012, the last one is the 00012 name.
                    databaseNames?.Sort();
                    string lastDbName = databaseNames[databaseNames.Count() - 1];
                    string[] split = lastDbName.Split(new char[] { MongoDbNameSeparator }, StringSplitOptions.RemoveEmptyEntries);
                    // A generated complete name splits into three parts and part 1 is the index:
                    // "databaze_00012_x" gives "00012", parsed to 12 and raised to 13. If parsing
                    // fails, TryParse leaves Index at 0 and the new name uses index 0; a last name
                    // not in three parts restarts at 1.
                    if (split != null && split.Count() == 3)
                    {
                        if (int.TryParse(split[1], out Index))
                        {
                            Index++;
                        }
                    }
                    else
                    {
                        Index = 1;
                    }
                }
                else
                {
                    Index = 1;
                }

                string NewDatabasePublicPart = GeneratePublicPartOfMongoDatabaseName(Index);
                NewDbNameComplete = GenerateCompleteDatabaseName(NewDatabasePublicPart);
                // Throws when the generated name is already taken, which can happen when Index
                // restarts at 1 or 0 while such a database exists.
                var dbExists = databaseNames.Find(x => x == NewDbNameComplete) != null;

                if (dbExists)
                {
                    throw new Exception("Databáze " + NewDbNameComplete + " už existuje.");
                }

                // Puts the new public part into the text box, which GetPublicMongoDatabaseName and
                // every later connection read.
                Program.frm1.TxtCloudDbName.Text = NewDatabasePublicPart;
                // MongoDB creates a database only on its first write, so a placeholder Record is
                // inserted into a "test" collection to make the new database exist before its user
                // is created.
                var collection = MongoClient.GetDatabase(NewDbNameComplete).GetCollection<Record>("test");
                await collection.InsertOneAsync(new Record());
            }

            var db = MongoClient.GetDatabase(NewDbNameComplete);
            // A non-empty pass overrides the text box, and an empty box after that gets a
            // generated password. GetMongoUserPass reads the box, so these steps must come before
            // the command is built.
            if (!string.IsNullOrEmpty(pass))
            {
                Program.frm1.TxtCloudUserPass.Text = pass;
            }
            if (string.IsNullOrEmpty(Program.frm1.TxtCloudUserPass.Text))
            {
                Program.frm1.TxtCloudUserPass.Text = GenerateMongoUserPass();
            }
            try
            {
                // Creates the fixed user inside the target database with readWrite and dbAdmin on
                // that database only, which matches the authentication source ConnectToMongo uses
                // for the normal login.
                await db.RunCommandAsync<BsonDocument>(new BsonDocument{
                      { "createUser", GetMongoUserName() },
                      { "pwd", GetMongoUserPass() },
                      { "roles", new BsonArray{ new BsonDocument{ { "role", "readWrite" },{ "db", NewDbNameComplete } }, new BsonDocument{ { "role", "dbAdmin" }, { "db", NewDbNameComplete } } } }
                    });
                return true;
            }
            catch (Exception e)
            {
                // A user that already exists counts as success, so the method can run again on the
                // same database.
                if (e.Message.IndexOf("already exists", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                else if (IsMongoAtlas() && e.Message.IndexOf("CMD_NOT_ALLOWED: createUser", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // user was perhaps created manually via Atlas
                    return true;
                }
                // Rethrows with the message only, so callers see a plain Exception rather than the
                // driver's exception type.
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Checks that the configured complete database has at least one collection and that
        /// usersInfo finds exactly one fixed user in it; returns true or throws with a message.
        /// Uses MongoClient directly, so a connection must exist.
        /// </summary>
        public async Task<bool> CheckServer4uUser()
        {
            string db = GenerateCompleteDatabaseName(GetPublicMongoDatabaseName());
            IMongoDatabase d = MongoClient.GetDatabase(db);

            using (IAsyncCursor<string> cursor = await d.ListCollectionNamesAsync())
            {
                List<string> ListOfCollections = await cursor.ToListAsync();
                // An empty collection list is taken as a missing database; listing the collections
                // of a database that does not exist returns an empty list rather than an error.
                if (ListOfCollections == null || ListOfCollections.Count() == 0)
                {
                    throw new Exception("Pravděpodobně neexistuje databáze '" + db + "'");
                }
            }

            var runCommand = await d.RunCommandAsync<BsonDocument>(new BsonDocument{
                { "usersInfo", new BsonDocument{ { "user", GetMongoUserName() }, { "db", db } } }
            });

            // usersInfo answers with a users array; exactly one element means the user exists,
            // while zero falls through to the throw below.
            if (runCommand != null && runCommand["users"] != null)
            {
                BsonArray array = runCommand["users"] as BsonArray;
                if (array != null && array.Count() == 1)
                {
                    return true;
                }
            }

            throw new Exception("Pravděpodobně neexistuje uživatel '" + GetMongoUserName() + "'");
        }
        /// <summary>
        /// Creates a given user in the configured complete database, then inserts a placeholder
        /// Record into "test" so the database holds data. An "already exists" error counts as
        /// success, but createUser raises it before the insert, so no placeholder is written in
        /// that case.
        /// </summary>
        public async Task<bool> CreatePrivatServerUser(string user, string pass)
        {
            try
            {
                string NewDbNameComplete = GenerateCompleteDatabaseName(GetPublicMongoDatabaseName());

                var db = MongoClient.GetDatabase(NewDbNameComplete);

                await db.RunCommandAsync<BsonDocument>(new BsonDocument{
                              { "createUser",user },
                              { "pwd", pass },
                              { "roles", new BsonArray{ new BsonDocument{ { "role", "readWrite" },{ "db", NewDbNameComplete } }, new BsonDocument{ { "role", "dbAdmin" }, { "db", NewDbNameComplete } } } }
                         });


                var collection = db.GetCollection<Record>("test");
                await collection.InsertOneAsync(new Record());
                return true;
            }
            catch (Exception e)
            {
                if (e.Message.IndexOf("already exists", System.StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Deletes records whose Svoz.date_internal is set and older than DateInterval plus one
        /// day, together with aggregates matching the same filter and all their children. With
        /// OnlyReturnNumbers it only counts matching documents in the main collection and writes
        /// nothing.
        /// </summary>
        public long DeleteRecordsFromDbByDate(int DateInterval, Db.DbType database, bool OnlyReturnNumbers)
        {
            try
            {
                IMongoCollection<Record> col = GetCollectionUsing(database);
                if (col == null)
                {
                    throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");
                }

                // DateInterval 30 gives now minus 31 days, time of day included; only dates
                // strictly before that are matched.
                DateTime LimitDate = DateTime.Now.AddDays(-1 * DateInterval - 1);

                // The MinValue test skips records whose date was left at its default, and the null
                // test skips records with no Svoz at all.
                Expression<Func<Record, bool>> Expression = (x => x.Svoz != null && x.Svoz.date_internal > DateTime.MinValue && x.Svoz.date_internal < LimitDate);

                long DeletedCount = 0;
                if (OnlyReturnNumbers)
                {
                    DeletedCount = col.CountDocuments(Expression);
                }
                else
                {
                    // The matches are read in full rather than counted, because their MongoIds
                    // drive the delete and aggregate children are merged into the same list.
                    var deleteResultRecords = col.Find(Expression)?.ToList();
                    IMongoCollection<RecordAggregated> aggr = GetAggregatedCollection(database);
                    if (aggr != null)
                    {
                        var listAgg = aggr.Find(ConvertExpressionToRecordAggregated(Expression))?.ToList();

                        // Children of every matching aggregate are added even when they do not
                        // match the date filter themselves, so an aggregate and all its members
                        // are removed together.
                        deleteResultRecords = ReadChildrenRecordsAndMergeWithMainList(deleteResultRecords, listAgg, col);

                        List<Guid> agglist = listAgg.Select(y => y.AggregatedId).ToList();

                        if (listAgg != null && listAgg.Count() > 0)
                        {
                            // Aggregates are deleted by AggregatedId before the record documents
                            // are deleted by MongoId.
                            aggr.DeleteMany(x => agglist.Contains(x.AggregatedId));
                        }
                    }

                    List<string> rlist = deleteResultRecords.Select(y => y.MongoId).ToList();
                    // The returned count covers only the main collection; deleted aggregates are
                    // not included.
                    DeletedCount = col.DeleteMany(x => rlist.Contains(x.MongoId)).DeletedCount;
                }
                return DeletedCount;
            }
            catch (Exception)
            {
                // Every exception, including connection and permission failures, is replaced by
                // the same does-not-exist message.
                throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");
            }
        }
        /// <summary>
        /// The Shrink methods run the server's compact command on one collection through
        /// MongoDatabase, which must already be set; GetCollectionName also throws here when the
        /// data-source prefix is empty.
        /// </summary>
        public void ShrinkInvoicesDb()
        {
            MongoDatabase.RunCommand<BsonDocument>(new BsonDocument
            {
                { "compact", GetCollectionName(Db.DbType.Invoices) },
            });
        }
        public void ShrinkOrdersDb()
        {
            MongoDatabase.RunCommand<BsonDocument>(new BsonDocument
            {
                { "compact", GetCollectionName(Db.DbType.Orders) },
            });
        }
        public void ShrinkVydejkyDb()
        {
            MongoDatabase.RunCommand<BsonDocument>(new BsonDocument
            {
                { "compact", GetCollectionName(Db.DbType.Vydejky) },
            });
        }
        public void ShrinkIndividualDb()
        {
            MongoDatabase.RunCommand<BsonDocument>(new BsonDocument
            {
                { "compact", GetCollectionName(Db.DbType.Individual) },
            });
        }
        /// <summary>
        /// Compacts the collection named literally "Settings", with no data-source prefix.
        /// </summary>
        public void ShrinkSettingsDbUsing()
        {
            MongoDatabase.RunCommand<BsonDocument>(new BsonDocument
            {
                { "compact", "Settings" },
            });
        }
        /// <summary>
        /// IC and Year are only checked for being non-empty; neither enters the collection name.
        /// Sets the shared ActualDatabase before ensuring the collection and its indexes, so later
        /// record calls target Invoices.
        /// </summary>
        public void CreateInvoicesDb(string IC, string Year)
        {
            if (string.IsNullOrEmpty(IC))
            {
                throw new Exception("Není zadáno IČ účetní jednotky.");
            }
            if (string.IsNullOrEmpty(Year))
            {
                throw new Exception("Není zadán rok jednotky.");
            }
            Program.frm1.DbObj.ActualDatabase = Db.DbType.Invoices;
            CreateCollectionsUsing(Program.frm1.DbObj.ActualDatabase);
        }
        /// <summary>
        /// Same pattern as CreateInvoicesDb, switching the shared ActualDatabase to Orders.
        /// </summary>
        public void CreateOrdersDb(string IC, string Year)
        {
            if (string.IsNullOrEmpty(IC))
            {
                throw new Exception("Není zadáno IČ účetní jednotky.");
            }
            if (string.IsNullOrEmpty(Year))
            {
                throw new Exception("Není zadán rok jednotky.");
            }
            Program.frm1.DbObj.ActualDatabase = Db.DbType.Orders;
            CreateCollectionsUsing(Program.frm1.DbObj.ActualDatabase);
        }
        /// <summary>
        /// Same pattern as CreateInvoicesDb, switching the shared ActualDatabase to Vydejky.
        /// </summary>
        public void CreateVydejkyDb(string IC, string Year)
        {
            if (string.IsNullOrEmpty(IC))
            {
                throw new Exception("Není zadáno IČ účetní jednotky.");
            }
            if (string.IsNullOrEmpty(Year))
            {
                throw new Exception("Není zadán rok jednotky.");
            }
            Program.frm1.DbObj.ActualDatabase = Db.DbType.Vydejky;
            CreateCollectionsUsing(Program.frm1.DbObj.ActualDatabase);
        }
        /// <summary>
        /// Unlike the three methods above, leaves ActualDatabase unchanged; the Individi methods
        /// address Db.DbType.Individual directly.
        /// </summary>
        public void CreateIndividualDb(string DbName)
        {
            if (string.IsNullOrEmpty(DbName))
            {
                throw new Exception("Není zadán název databáze.");
            }
            CreateCollectionsUsing(Db.DbType.Individual);
        }
        /// <summary>
        /// Ensures the record collection exists and adds only the indexes whose names are missing,
        /// so once all exist repeated calls add nothing. Non-Individual collections get a unique
        /// Hash index, which makes inserting a second record with the same Hash fail; Individual
        /// gets ProfileName plus IssueDate instead. Non-Individual types also get the aggregated
        /// collection indexed.
        /// </summary>
        private void CreateCollectionsUsing(Db.DbType dbType)
        {
            IMongoCollection<Record> recs = GetCollectionUsing(dbType);

            CreateIndexModel<Record> createHashIndex = null;
            CreateIndexModel<Record> createProfileNameAndIssueDateIndex = null;

            if (dbType != Db.DbType.Individual)
            {
                createHashIndex = new CreateIndexModel<Record>(
                Builders<Record>.IndexKeys.Ascending(x => x.Hash),
                new CreateIndexOptions() { Name = "Hash", Unique = true });
            }
            else
            {
                createProfileNameAndIssueDateIndex = new CreateIndexModel<Record>(
                Builders<Record>.IndexKeys.Ascending(x => x.ProfileName).Ascending(x => x.IssueDate),
                new CreateIndexOptions() { Name = "ProfileNameIssueDate" });
            }

            var createUserIdIndex = new CreateIndexModel<Record>(
               Builders<Record>.IndexKeys.Ascending(x => x.UserId),
               new CreateIndexOptions() { Name = "UserId" });

            var createPackageDeliveredIndex = new CreateIndexModel<Record>(
              Builders<Record>.IndexKeys.Ascending(x => x.PackageDelivered),
              new CreateIndexOptions() { Name = "PackageDelivered" });

            var createProfileNameAndDateCreatedIndex = new CreateIndexModel<Record>(
              Builders<Record>.IndexKeys.Ascending(x => x.ProfileName).Ascending(x => x.DateCreated),
              new CreateIndexOptions() { Name = "ProfileNameDateCreated" });

            var createProfileNameAndDatePrintedIndex = new CreateIndexModel<Record>(
              Builders<Record>.IndexKeys.Ascending(x => x.ProfileName).Ascending(x => x.DatePrinted),
              new CreateIndexOptions() { Name = "ProfileNameDatePrinted" });

            var createProfileNameAndSvoz = new CreateIndexModel<Record>(
              Builders<Record>.IndexKeys.Ascending(x => x.Svoz.date_internal).Ascending(x => x.ProfileName),
              new CreateIndexOptions() { Name = "ProfileNameSvoz" });

            var createRecordAggregatedMongoId = new CreateIndexModel<Record>(
              Builders<Record>.IndexKeys.Ascending(x => x.RecordAggregatedMongoId),
              new CreateIndexOptions() { Name = "RecordAggregatedMongoId" });

            List<CreateIndexModel<Record>> createForIndex = new List<CreateIndexModel<Record>>();
            // Existing index names as strings; matching below is by name only, so an index with
            // the same keys under another name is not recognised.
            var recIndexes = recs.Indexes.List().ToList().Select(a => $"{a.GetElement("name").Value}").ToList();


            if (dbType != Db.DbType.Individual)
            {
                if (recIndexes.Where(a => a.Equals("Hash")).Count() == 0)
                {
                    createForIndex.Add(createHashIndex);
                }
            }
            else
            {
                if (recIndexes.Where(a => a.Equals("ProfileNameIssueDate")).Count() == 0)
                {
                    createForIndex.Add(createProfileNameAndIssueDateIndex);
                }
            }

            if (recIndexes.Where(a => a.Equals("PackageDelivered")).Count() == 0)
            {
                createForIndex.Add(createPackageDeliveredIndex);
            }
            if (recIndexes.Where(a => a.Equals("ProfileNameDateCreated")).Count() == 0)
            {
                createForIndex.Add(createProfileNameAndDateCreatedIndex);
            }
            if (recIndexes.Where(a => a.Equals("ProfileNameDatePrinted")).Count() == 0)
            {
                createForIndex.Add(createProfileNameAndDatePrintedIndex);
            }
            if (recIndexes.Where(a => a.Equals("ProfileNameSvoz")).Count() == 0)
            {
                createForIndex.Add(createProfileNameAndSvoz);
            }
            if (recIndexes.Where(a => a.Equals("RecordAggregatedMongoId")).Count() == 0)
            {
                createForIndex.Add(createRecordAggregatedMongoId);
            }

            if (createForIndex.Count() > 0)
            {
                // All missing record indexes are created in one CreateMany call.
                recs.Indexes.CreateMany(createForIndex);
            }


            // Runs for every non-Individual type, but GetAggregatedCollection returns the same
            // collection for all of them, so later calls find these indexes already present.
            if (dbType != Db.DbType.Individual)
            {
                // now aggregated records

                var recAggs = GetAggregatedCollection(dbType);
                List<CreateIndexModel<RecordAggregated>> createForIndex1 = new List<CreateIndexModel<RecordAggregated>>();
                var createSvozIndexAgg = new CreateIndexModel<RecordAggregated>(
                Builders<RecordAggregated>.IndexKeys.Ascending(x => x.Svoz.date_internal),
                new CreateIndexOptions() { Name = "date_internal" });

                var createPackageDeliveredIndexAgg = new CreateIndexModel<RecordAggregated>(
                 Builders<RecordAggregated>.IndexKeys.Ascending(x => x.PackageDelivered),
                 new CreateIndexOptions() { Name = "PackageDelivered" });

                var createProfileNameAndDateCreatedIndexAgg = new CreateIndexModel<RecordAggregated>(
                  Builders<RecordAggregated>.IndexKeys.Ascending(x => x.DateCreated),
                  new CreateIndexOptions() { Name = "DateCreated" });

                var createProfileNameIndexAgg = new CreateIndexModel<RecordAggregated>(
                  Builders<RecordAggregated>.IndexKeys.Ascending(x => x.ProfileName),
                  new CreateIndexOptions() { Name = "ProfileName" });

                var createAggregatedIdIndex = new CreateIndexModel<RecordAggregated>(
                   Builders<RecordAggregated>.IndexKeys.Ascending(x => x.AggregatedId),
                   new CreateIndexOptions() { Name = "AggregatedId" });


                // Same name check as for records; the index named DateCreated covers only
                // DateCreated, not ProfileName.
                var recAggIndexes = recAggs.Indexes.List().ToList().Select(a => $"{a.GetElement("name").Value}").ToList();
                if (recAggIndexes.Where(a => a.Equals("date_internal")).Count() == 0)
                {
                    createForIndex1.Add(createSvozIndexAgg);
                }
                if (recAggIndexes.Where(a => a.Equals("PackageDelivered")).Count() == 0)
                {
                    createForIndex1.Add(createPackageDeliveredIndexAgg);
                }
                if (recAggIndexes.Where(a => a.Equals("DateCreated")).Count() == 0)
                {
                    createForIndex1.Add(createProfileNameAndDateCreatedIndexAgg);
                }
                if (recAggIndexes.Where(a => a.Equals("ProfileName")).Count() == 0)
                {
                    createForIndex1.Add(createProfileNameIndexAgg);
                }
                if (recAggIndexes.Where(a => a.Equals("AggregatedId")).Count() == 0)
                {
                    createForIndex1.Add(createAggregatedIdIndex);
                }
                if (createForIndex1.Count() > 0)
                {
                    recAggs.Indexes.CreateMany(createForIndex1);
                }
            }
        }

        /// <summary>
        /// Unique ProfileName index: a second global profile with the same name cannot be inserted,
        /// and SaveSettings reports that failure in its message box.
        /// </summary>
        private void CreateGlobalSettingsCollectionsUsing()
        {
            IMongoCollection<Settings> recs = GetGlobalSettingsCollectionUsing();

            var createProfileNameIndex = new CreateIndexModel<Settings>(
              Builders<Settings>.IndexKeys.Ascending(x => x.ProfileName),
              new CreateIndexOptions() { Name = "ProfileName", Unique = true });

            var recsIndexes = recs.Indexes.List().ToList().Select(a => $"{a.GetElement("name").Value}").ToList();

            if (recsIndexes.Where(a => a.Equals("ProfileName")).Count() == 0)
            {
                recs.Indexes.CreateOne(createProfileNameIndex);
            }
        }
        /// <summary>
        /// Unique on ProfileName plus MongoUserId, so each user has at most one private copy of
        /// each profile, which SaveSettings relies on when it finds and replaces that copy.
        /// </summary>
        private void CreateUsersSettingsCollectionsUsing()
        {
            IMongoCollection<SettingsUser> recs = GetUserSettingsCollectionUsing();

            var createProfileNameAndUserIdIndex = new CreateIndexModel<SettingsUser>(
              Builders<SettingsUser>.IndexKeys.Ascending(x => x.ProfileName).Ascending(x => x.MongoUserId),
              new CreateIndexOptions() { Name = "ProfileNameMongoUserId", Unique = true });

            var recsIndexes = recs.Indexes.List().ToList().Select(a => $"{a.GetElement("name").Value}").ToList();

            if (recsIndexes.Where(a => a.Equals("ProfileNameMongoUserId")).Count() == 0)
            {
                recs.Indexes.CreateOne(createProfileNameAndUserIdIndex);
            }
        }

        /// <summary>
        /// Has its effect through the getter, which creates and seeds the helper collection on
        /// first use.
        /// </summary>
        private void CreateHelperSettingsCollectionsUsing()
        {
            IMongoCollection<SettingsHelper> recs = GetHelperSettingsCollectionUsing();
        }
        #region Users
        /// <summary>
        /// Every settings getter calls SetMongoDatabase first, so any of them can be the first
        /// database access after start or after DisconnectFromMongo. Settings collections carry no
        /// data-source prefix and are shared by all sources in the database.
        /// </summary>
        private IMongoCollection<Settings> GetGlobalSettingsCollectionUsing()
        {
            SetMongoDatabase();
            return MongoDatabase.GetCollection<Settings>("Settings" + TBL_SETTINGS_GLOBAL_POSTFIX);
        }
        private IMongoCollection<SettingsUser> GetUserSettingsCollectionUsing()
        {
            SetMongoDatabase();
            return MongoDatabase.GetCollection<SettingsUser>("Settings" + TBL_SETTINGS_USER_POSTFIX);
        }
        /// <summary>
        /// Creates the helper collection on first use as capped to one document and 10 KB, seeded
        /// with a document whose admin id is 100 spaces. With a one-document cap any later insert
        /// would evict that document, so SetAdmin only updates it in place.
        /// </summary>
        private IMongoCollection<SettingsHelper> GetHelperSettingsCollectionUsing()
        {
            SetMongoDatabase();
            IMongoCollection<SettingsHelper> col;
            string colname = "Settings" + TBL_SETTINGS_HELPER_POSTFIX;
            var filter = new BsonDocument("name", colname);
            if (!MongoDatabase.ListCollections(new ListCollectionsOptions { Filter = filter }).Any())
            {
                CreateCollectionOptions options = new CreateCollectionOptions { Capped = true, MaxSize = 1024 * 10, MaxDocuments = 1 };
                MongoDatabase.CreateCollection(colname, options);
                col = MongoDatabase.GetCollection<SettingsHelper>(colname);
                // The admin id is padded to a fixed length because MongoDB rejects updates that
                // change a document's size in a capped collection; SetAdmin writes ids padded to
                // the same length.
                col.InsertOne(new SettingsHelper { ActualAdminInCloudSettings = DoplnUserIdNaPocetZnaku("") });
            }
            else
            {
                col = MongoDatabase.GetCollection<SettingsHelper>(colname);
            }
            return col;
        }

        public void CreateGlobalSettingsDbUsing()
        {
            CreateGlobalSettingsCollectionsUsing();
        }
        public void CreateUsersSettingsDbUsing()
        {
            CreateUsersSettingsCollectionsUsing();
        }
        public void CreateHelperSettingsDbUsing()
        {
            CreateHelperSettingsCollectionsUsing();
        }

        /// <summary>
        /// Writes the padded admin id into the single helper document; with IsUpsert false nothing
        /// is written if that document is gone. An id longer than 100 characters is not padded and
        /// so changes the document size.
        /// </summary>
        public void SetAdmin(string adminId)
        {
            var col = GetHelperSettingsCollectionUsing();
            col.UpdateOne(Builders<SettingsHelper>.Filter.Empty, Builders<SettingsHelper>.Update.Set(x => x.ActualAdminInCloudSettings, DoplnUserIdNaPocetZnaku(adminId)), new UpdateOptions() { IsUpsert = false });
            col.UpdateOne(Builders<SettingsHelper>.Filter.Empty, Builders<SettingsHelper>.Update.Set(x => x.ActualAdminInCloudSettings, DoplnUserIdNaPocetZnaku(adminId)), new UpdateOptions() { IsUpsert = false });
        }
        /// <summary>
        /// Saves one settings profile. The global profile is written only when the helper names
        /// this user as admin and the primary-settings checkbox is set; a private copy is written
        /// when the local option asks for it. Secrets are encrypted into their *Encrypted fields
        /// and blanked and the code list detached, and the finally block puts them back. Errors are
        /// shown in a message box unless running from the command line.
        /// </summary>
        public bool SaveSettings(Settings sett, bool ForceInsert = false)
        {
            bool rs = false;

            bool SetJakoGlo = false;
            bool IsAdmin = false;

            (bool adm, string tmp) = JsemNastavenJakoAdminProSettings(Program.frm1.GetCloudSettingsUserId());
            IsAdmin = adm;

            if (IsAdmin && Program.frm1.SettingsCloudMamZaskrtnutyCheckboxPrimarniNastaveni())
            {
                SetJakoGlo = true;
            }

            bool SaveToPrivateProfile = Program.frm1.SetLocalObj.SettingsCloudChciUkladatDoSoukromehoProfilu();

            SettingsUser settUser = new SettingsUser();
            string talralioPass = "";
            string pohodaPass = "";
            string smtpPassword = "";
            string smsApplicationToken = "";
            string flexiBeePass = "";
            string automatShoptetPass = "";
            string automatFastcentrikPass = "";
            string powspassword = "";




            // The API key and password live in string dictionaries keyed by text-box names, so
            // they are encrypted only when the key is present; the other secrets are plain fields
            // and always go through encrypt and blank.
            if (sett.BalikobotSettings.ContainsKey(Program.frm1.TxtBbApiKey.Name))
            {
                // The second argument is a key name; the readers pass the same string to
                // DecryptStringMongo, so both sides must change together.
                sett.BalikobotSettings["bb_key_encrypted"] = Functions.EncryptStringMongo(sett.BalikobotSettings[Program.frm1.TxtBbApiKey.Name], "BB_KEY_ENCRYPTED");
                talralioPass = sett.BalikobotSettings[Program.frm1.TxtBbApiKey.Name];
                sett.BalikobotSettings[Program.frm1.TxtBbApiKey.Name] = "";
            }
            if (sett.PohodaSettings.ContainsKey(Program.frm1.txtPohodaPass.Name))
            {
                sett.PohodaSettings["pohoda_pass_encrypted"] = Functions.EncryptStringMongo(sett.PohodaSettings[Program.frm1.txtPohodaPass.Name], "POHODA_PASS_ENCRYPTED");
                pohodaPass = sett.PohodaSettings[Program.frm1.txtPohodaPass.Name];
                sett.PohodaSettings[Program.frm1.txtPohodaPass.Name] = "";
            }

            sett.EmailSettings.SmtpPasswordEncrypted = Functions.EncryptStringMongo(sett.EmailSettings.SmtpPassword, "SmtpPasswordEncrypted");
            smtpPassword = sett.EmailSettings.SmtpPassword;
            sett.EmailSettings.SmtpPassword = "";

            sett.SmsSettings.ApplicationTokenEncrypted = Functions.EncryptStringMongo(sett.SmsSettings.ApplicationToken, "ApplicationTokenEncrypted");
            smsApplicationToken = sett.SmsSettings.ApplicationToken;
            sett.SmsSettings.ApplicationToken = "";

            sett.FlexiBee.PassEncrypted = Functions.EncryptStringMongo(sett.FlexiBee.Pass, "PassEncrypted");
            flexiBeePass = sett.FlexiBee.Pass;
            sett.FlexiBee.Pass = "";

            sett.OtherSettings.AutomatShoptetPassEncrypted = Functions.EncryptStringMongo(sett.OtherSettings.AutomatShoptetPass, "AutomatShoptetPassEncrypted");
            automatShoptetPass = sett.OtherSettings.AutomatShoptetPass;
            sett.OtherSettings.AutomatShoptetPass = "";

            // Shoptet.Pass receives the value just blanked above, so it is not stored in plaintext
            // either.
            if (sett.Shoptet != null)
            {
                sett.Shoptet.Pass = sett.OtherSettings.AutomatShoptetPass;
            }

            sett.OtherSettings.AutomatFastcentrikPassEncrypted = Functions.EncryptStringMongo(sett.OtherSettings.AutomatFastcentrikPass, "AutomatFastcentrikPassEncrypted");
            automatFastcentrikPass = sett.OtherSettings.AutomatFastcentrikPass;
            sett.OtherSettings.AutomatFastcentrikPass = "";

            sett.OtherSettings.PohodaSQL_SQLAutentifPassEncrypted = Functions.EncryptStringMongo(sett.OtherSettings.PohodaSQL_SQLAutentifPass, "PohodaSQL_SQLAutentifPassEncrypted");
            powspassword = sett.OtherSettings.PohodaSQL_SQLAutentifPass;
            sett.OtherSettings.PohodaSQL_SQLAutentifPass = "";

            // BalikobotData (the carrier code list) is not stored; it is put back in finally, so
            // the caller's object keeps it.
            Dictionary<string, Shipper> bbData = sett.BalikobotData;
            sett.BalikobotData = null;

            try
            {
                // Global profile: insert when there is no MongoId or ForceInsert is set, otherwise
                // replace by MongoId.
                if (SetJakoGlo)
                {
                    var col = GetGlobalSettingsCollectionUsing();
                    if (SaveToPrivateProfile)
                    {
                        settUser.ExtractUserProfileFromGlobalProfile(sett, true);
                    }

                    // InsertOne is relied on to fill sett.MongoId; an empty id after the insert is
                    // reported as false.
                    if (ForceInsert || (string.IsNullOrEmpty(sett.MongoId)))
                    {
                        col.InsertOne(sett);
                        if (!string.IsNullOrEmpty(sett.MongoId))
                        {
                            sett.MongoId = sett.MongoId;
                            sett.UpdateStringIdWithId();
                            rs = true;
                        }
                        else
                        {
                            rs = false;
                        }
                    }
                    else
                    {
                        // IsAcknowledged is true even when no document had that MongoId, so
                        // replacing a deleted profile still returns true.
                        rs = col.ReplaceOne(x => x.MongoId == sett.MongoId, sett).IsAcknowledged;
                    }
                }
                else
                {
                    // Non-admin path: nothing goes to the global collection and rs stays false
                    // even when the private copy is saved.
                    if (SaveToPrivateProfile)
                    {
                        settUser.ExtractUserProfileFromGlobalProfile(sett, false);
                    }
                }

                if (SaveToPrivateProfile)
                {
                    var colUser = GetUserSettingsCollectionUsing();
                    // Manual upsert keyed by the unique ProfileName and MongoUserId pair: replace
                    // the existing private copy under its own id, otherwise insert a new one.
                    SettingsUser OrigUserSettings = colUser.Find(x => x.ProfileName == settUser.ProfileName && x.MongoUserId == settUser.MongoUserId).FirstOrDefault();
                    if (OrigUserSettings != null)
                    {
                        settUser.MongoId = OrigUserSettings.MongoId;
                        colUser.ReplaceOne(x => x.MongoId == settUser.MongoId, settUser);
                    }
                    else
                    {
                        colUser.InsertOne(settUser);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is swallowed after being shown; the caller sees only rs, which is
                // false when the failure came before it was set.
                if (!Program.frm1.IsRunFromCommandLine)
                {
                    System.Windows.Forms.MessageBox.Show("Chyba při ukládání nastavení do cloudu: " + e.Message, "OK", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Runs whether or not the save succeeded, so the caller's object gets its secrets
                // and code list back even after an exception.
                if (SaveToPrivateProfile)
                {
                    sett.CopyErasedDataBackFromUserProfileToGlobalProfile(settUser);
                }

                // These two dictionary entries are written unconditionally, so after the call both
                // keys exist, holding an empty string when they were absent before.
                sett.BalikobotSettings[Program.frm1.TxtBbApiKey.Name] = talralioPass;
                sett.PohodaSettings[Program.frm1.txtPohodaPass.Name] = pohodaPass;
                sett.EmailSettings.SmtpPassword = smtpPassword;
                sett.SmsSettings.ApplicationToken = smsApplicationToken;
                sett.BalikobotData = bbData;
                sett.FlexiBee.Pass = flexiBeePass;
                sett.OtherSettings.AutomatShoptetPass = automatShoptetPass;

                if (sett.Shoptet != null)
                {
                    sett.Shoptet.Pass = sett.OtherSettings.AutomatShoptetPass;
                }

                sett.OtherSettings.AutomatFastcentrikPass = automatFastcentrikPass;
                sett.OtherSettings.PohodaSQL_SQLAutentifPass = powspassword;
            }
            return rs;
        }

        /// <summary>
        /// Returns the part before the first underscore of the trimmed id: "  user1_host" gives
        /// "user1". Null gives null, and an id made only of underscores comes back trimmed and
        /// unsplit.
        /// </summary>
        private string OrizniAdminJmeno(string admin)
        {
            string rs = admin?.Trim();
            if (!string.IsNullOrEmpty(rs))
            {
                string[] split = rs.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                if (split != null && split.Count() > 0)
                {
                    rs = split[0];
                }

            }
            return rs;
        }
        /// <summary>
        /// Reads the single helper document and compares its trimmed admin id with ActualUserId
        /// ignoring case; returns whether they match plus the shortened admin name for display. Any
        /// failure, including a missing helper document, returns (false, "").
        /// </summary>
        public (bool, string) JsemNastavenJakoAdminProSettings(string ActualUserId)
        {
            try
            {
                var col = GetHelperSettingsCollectionUsing();
                SettingsHelper helper = col.Find(Builders<SettingsHelper>.Filter.Empty).Limit(1).SingleOrDefault();

                if (helper != null && !string.IsNullOrEmpty(helper.ActualAdminInCloudSettings))
                {
                    // The stored id is left-padded with spaces, hence the Trim before comparing.
                    if (helper.ActualAdminInCloudSettings.Trim().Equals(ActualUserId, StringComparison.OrdinalIgnoreCase))
                    {
                        return (true, OrizniAdminJmeno(helper.ActualAdminInCloudSettings));
                    }
                    else
                    {
                        return (false, OrizniAdminJmeno(helper.ActualAdminInCloudSettings));
                    }
                }
                return (false, OrizniAdminJmeno(helper.ActualAdminInCloudSettings));
            }
            catch (Exception)
            {
                return (false, "");
            }
        }

        /// <summary>
        /// Reads every global profile and decrypts each stored secret into its plaintext field; a
        /// secret with no encrypted value keeps the blank plaintext it was stored with.
        /// </summary>
        public List<Settings> ReadAllGlobalProfiles(string UserId)
        {
            List<Settings> ListOfSets = new List<Settings>();
            var sets = GetGlobalSettingsCollectionUsing().Find(Builders<Settings>.Filter.Empty).ToList();

            if (sets != null)
            {
                foreach (Settings sett in sets)
                {
                    if (sett.BalikobotSettings.ContainsKey("bb_key_encrypted"))
                    {
                        sett.BalikobotSettings[Program.frm1.TxtBbApiKey.Name] = Functions.DecryptStringMongo(sett.BalikobotSettings["bb_key_encrypted"], "BB_KEY_ENCRYPTED");
                    }
                    if (sett.PohodaSettings.ContainsKey("pohoda_pass_encrypted"))
                    {
                        sett.PohodaSettings[Program.frm1.txtPohodaPass.Name] = Functions.DecryptStringMongo(sett.PohodaSettings["pohoda_pass_encrypted"], "POHODA_PASS_ENCRYPTED");
                    }
                    if (!string.IsNullOrEmpty(sett.EmailSettings.SmtpPasswordEncrypted))
                    {
                        sett.EmailSettings.SmtpPassword = Functions.DecryptStringMongo(sett.EmailSettings.SmtpPasswordEncrypted, "SmtpPasswordEncrypted");
                    }
                    if (!string.IsNullOrEmpty(sett.SmsSettings.ApplicationTokenEncrypted))
                    {
                        sett.SmsSettings.ApplicationToken = Functions.DecryptStringMongo(sett.SmsSettings.ApplicationTokenEncrypted, "ApplicationTokenEncrypted");
                    }
                    if (!string.IsNullOrEmpty(sett.FlexiBee.PassEncrypted))
                    {
                        sett.FlexiBee.Pass = Functions.DecryptStringMongo(sett.FlexiBee.PassEncrypted, "PassEncrypted");
                    }
                    if (!string.IsNullOrEmpty(sett.OtherSettings.AutomatShoptetPassEncrypted))
                    {
                        sett.OtherSettings.AutomatShoptetPass = Functions.DecryptStringMongo(sett.OtherSettings.AutomatShoptetPassEncrypted, "AutomatShoptetPassEncrypted");
                    }
                    if (!string.IsNullOrEmpty(sett.OtherSettings.AutomatFastcentrikPassEncrypted))
                    {
                        sett.OtherSettings.AutomatFastcentrikPass = Functions.DecryptStringMongo(sett.OtherSettings.AutomatFastcentrikPassEncrypted, "AutomatFastcentrikPassEncrypted");
                    }
                    if (!string.IsNullOrEmpty(sett.OtherSettings.PohodaSQL_SQLAutentifPassEncrypted))
                    {
                        sett.OtherSettings.PohodaSQL_SQLAutentifPass = Functions.DecryptStringMongo(sett.OtherSettings.PohodaSQL_SQLAutentifPassEncrypted, "PohodaSQL_SQLAutentifPassEncrypted");
                    }

                    ListOfSets.Add(sett);
                }
            }
            return ListOfSets;
        }

        /// <summary>
        /// Reads one user's private copies; only the two secrets kept in user profiles are
        /// decrypted.
        /// </summary>
        public List<SettingsUser> ReadAllUsersProfiles(string UserId)
        {
            List<SettingsUser> ListOfSets = new List<SettingsUser>();
            var sets = GetUserSettingsCollectionUsing().Find(x => x.MongoUserId == UserId).ToList();

            if (sets != null)
            {
                foreach (SettingsUser sett in sets)
                {
                    if (sett.PohodaSettings.ContainsKey("pohoda_pass_encrypted"))
                    {
                        sett.PohodaSettings[Program.frm1.txtPohodaPass.Name] = Functions.DecryptStringMongo(sett.PohodaSettings["pohoda_pass_encrypted"], "POHODA_PASS_ENCRYPTED");
                    }
                    if (!string.IsNullOrEmpty(sett.FlexiBee.PassEncrypted))
                    {
                        sett.FlexiBee.Pass = Functions.DecryptStringMongo(sett.FlexiBee.PassEncrypted, "PassEncrypted");
                    }
                    ListOfSets.Add(sett);
                }
            }
            return ListOfSets;
        }

        /// <summary>
        /// First global profile with that name, decrypted as in ReadAllGlobalProfiles, or null when
        /// none; the unique index allows at most one.
        /// </summary>
        public Settings ReadGlobalProfileByName(string name, string UserId)
        {
            var set = GetGlobalSettingsCollectionUsing().Find(x => x.ProfileName == name).FirstOrDefault();

            if (set != null)
            {
                if (set.BalikobotSettings.ContainsKey("bb_key_encrypted"))
                {
                    set.BalikobotSettings[Program.frm1.TxtBbApiKey.Name] = Functions.DecryptStringMongo(set.BalikobotSettings["bb_key_encrypted"], "BB_KEY_ENCRYPTED");
                }
                if (set.PohodaSettings.ContainsKey("pohoda_pass_encrypted"))
                {
                    set.PohodaSettings[Program.frm1.txtPohodaPass.Name] = Functions.DecryptStringMongo(set.PohodaSettings["pohoda_pass_encrypted"], "POHODA_PASS_ENCRYPTED");
                }
                if (!string.IsNullOrEmpty(set.EmailSettings.SmtpPasswordEncrypted))
                {
                    set.EmailSettings.SmtpPassword = Functions.DecryptStringMongo(set.EmailSettings.SmtpPasswordEncrypted, "SmtpPasswordEncrypted");
                }
                if (!string.IsNullOrEmpty(set.SmsSettings.ApplicationTokenEncrypted))
                {
                    set.SmsSettings.ApplicationToken = Functions.DecryptStringMongo(set.SmsSettings.ApplicationTokenEncrypted, "ApplicationTokenEncrypted");
                }
                if (!string.IsNullOrEmpty(set.FlexiBee.PassEncrypted))
                {
                    set.FlexiBee.Pass = Functions.DecryptStringMongo(set.FlexiBee.PassEncrypted, "PassEncrypted");
                }

                if (!string.IsNullOrEmpty(set.OtherSettings.AutomatShoptetPassEncrypted))
                {
                    set.OtherSettings.AutomatShoptetPass = Functions.DecryptStringMongo(set.OtherSettings.AutomatShoptetPassEncrypted, "AutomatShoptetPassEncrypted");
                }
                if (!string.IsNullOrEmpty(set.OtherSettings.AutomatFastcentrikPassEncrypted))
                {
                    set.OtherSettings.AutomatFastcentrikPass = Functions.DecryptStringMongo(set.OtherSettings.AutomatFastcentrikPassEncrypted, "AutomatFastcentrikPassEncrypted");
                }
                if (!string.IsNullOrEmpty(set.OtherSettings.PohodaSQL_SQLAutentifPassEncrypted))
                {
                    set.OtherSettings.PohodaSQL_SQLAutentifPass = Functions.DecryptStringMongo(set.OtherSettings.PohodaSQL_SQLAutentifPassEncrypted, "PohodaSQL_SQLAutentifPassEncrypted");
                }
            }
            return set;
        }

        /// <summary>
        /// Matches both name and user, so one user's private copy is never returned for another.
        /// </summary>
        public SettingsUser ReadUserProfileByName(string name, string UserId)
        {
            var set = GetUserSettingsCollectionUsing().Find(x => x.ProfileName == name && x.MongoUserId == UserId).FirstOrDefault();

            if (set != null)
            {
                if (set.PohodaSettings.ContainsKey("pohoda_pass_encrypted"))
                {
                    set.PohodaSettings[Program.frm1.txtPohodaPass.Name] = Functions.DecryptStringMongo(set.PohodaSettings["pohoda_pass_encrypted"], "POHODA_PASS_ENCRYPTED");
                }
                if (!string.IsNullOrEmpty(set.FlexiBee.PassEncrypted))
                {
                    set.FlexiBee.Pass = Functions.DecryptStringMongo(set.FlexiBee.PassEncrypted, "PassEncrypted");
                }
            }
            return set;
        }


        /// <summary>
        /// The user-profile delete matches on name and the current user and removes at most one
        /// such document.
        /// </summary>
        public bool DeleteProfile(Settings set)
        {
            string userId = Program.frm1.GetCloudSettingsUserId();
            GetUserSettingsCollectionUsing().DeleteOne(x => x.ProfileName == set.ProfileName && x.MongoUserId == userId);
            // The result reflects only the global delete; IsAcknowledged is true even when no
            // document matched.
            return GetGlobalSettingsCollectionUsing().DeleteOne(x => x.MongoId == set.MongoId).IsAcknowledged;
        }

        /// <summary>
        /// Each profile goes through SaveSettings, which catches its own errors, so one failing
        /// profile does not stop the rest; compaction errors are ignored.
        /// </summary>
        public void SaveAllProfiles(List<Settings> sets, bool Shrink)
        {

            foreach (var set in sets)
            {
                SaveSettings(set);
            }

            if (Shrink)
            {
                try
                {
                    ShrinkSettingsDbUsing();
                }
                catch (Exception) { }
            }



        }
        #endregion

        #region Records
        /// <summary>
        /// Reads one record and joins its aggregate: $match then $limit 1 so $lookup runs once,
        /// $lookup puts matches from the aggregated collection into RecordAggregated as an array,
        /// and $unwind turns that back into one object. PreserveNullAndEmptyArrays keeps records
        /// without an aggregate instead of dropping them.
        /// </summary>
        public Record ReadRecordById(string id)
        {
            Record pn = null;
            IMongoCollection<Record> recs = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);
            IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(Program.frm1.DbObj.ActualDatabase);
            AggregateUnwindOptions<Record> unwindOptions = new AggregateUnwindOptions<Record> { PreserveNullAndEmptyArrays = true };

            pn = recs.Aggregate()
             .Match(document => document.MongoId == id).Limit(1)
            .Lookup<Record, RecordAggregated, Record>(aggs, r => r.RecordAggregatedMongoId,
                        aggr => aggr.AggregatedId,
                        r => r.RecordAggregated).As<Record>().Unwind(r => r.RecordAggregated, unwindOptions).FirstOrDefault();

            if (pn != null)
            {
                // A found record gets UpdateStringIdWithId before it is returned; no match returns
                // null.
                pn.UpdateStringIdWithId();
            }
            return pn;

        }
        /// <summary>
        /// Reads records by id with the aggregate joined, ordered by each id's position in the
        /// set's enumeration through the index map. ReadChildrenRecordsAndMergeWithMainList uses it
        /// to load aggregate children.
        /// </summary>
        private List<Record> ReadRecordsByIdMany(IMongoCollection<Record> col, HashSet<string> ListOfIds)
        {
            List<Record> dp = null;
            IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(Program.frm1.DbObj.ActualDatabase);
            var idMap = ListOfIds.Select((x, i) => new { Value = x, Index = i })
                     .ToDictionary(x => x.Value, x => x.Index);

            AggregateUnwindOptions<Record> unwindOptions = new AggregateUnwindOptions<Record> { PreserveNullAndEmptyArrays = true };

            dp = col.Aggregate()
            .Match(Builders<Record>.Filter.In(x => x.MongoId, ListOfIds))
            .Lookup<Record, RecordAggregated, Record>(aggs, r => r.RecordAggregatedMongoId,
                        aggr => aggr.AggregatedId,
                        r => r.RecordAggregated).As<Record>().Unwind(r => r.RecordAggregated, unwindOptions).ToList().OrderBy(x => idMap[x.MongoId]).ToList();

            return Record.UpdateStringIdWithId(dp);

        }

        /// <summary>
        /// Same pipeline as ReadRecordById, matched on Hash; the unique Hash index allows at most
        /// one match outside Individual.
        /// </summary>
        public Record ReadRecordByPohodaHash(string hash)
        {
            Record pn = null;
            IMongoCollection<Record> recs = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);
            IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(Program.frm1.DbObj.ActualDatabase);
            AggregateUnwindOptions<Record> unwindOptions = new AggregateUnwindOptions<Record> { PreserveNullAndEmptyArrays = true };

            pn = recs.Aggregate()
            .Match(document => document.Hash == hash).Limit(1)
            .Lookup<Record, RecordAggregated, Record>(aggs, r => r.RecordAggregatedMongoId,
                        aggr => aggr.AggregatedId,
                        r => r.RecordAggregated).As<Record>().Unwind(r => r.RecordAggregated, unwindOptions).FirstOrDefault();

            if (pn != null)
            {
                pn.UpdateStringIdWithId();
            }
            return pn;
        }
        /// <summary>
        /// Returns records in the order of ListOfHash; hashes with no record are simply absent, so
        /// result positions need not line up with the input. A duplicate hash in the input makes
        /// ToDictionary throw.
        /// </summary>
        public List<Record> ReadRecordByPohodaHashMany(List<string> ListOfHash)
        {
            List<Record> dp = null;
            var idMap = ListOfHash.Select((x, i) => new { Value = x, Index = i })
                     .ToDictionary(x => x.Value, x => x.Index);

            IMongoCollection<Record> recs = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);
            IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(Program.frm1.DbObj.ActualDatabase);
            AggregateUnwindOptions<Record> unwindOptions = new AggregateUnwindOptions<Record> { PreserveNullAndEmptyArrays = true };

            dp = recs.Aggregate()
            .Match(Builders<Record>.Filter.In(x => x.Hash, ListOfHash))
            .Lookup<Record, RecordAggregated, Record>(aggs, r => r.RecordAggregatedMongoId,
                        aggr => aggr.AggregatedId,
                        r => r.RecordAggregated).As<Record>().Unwind(r => r.RecordAggregated, unwindOptions).ToList().OrderBy(x => idMap[x.Hash]).ToList();

            return Record.UpdateStringIdWithId(dp);
        }


        /// <summary>
        /// Individual records go to SaveIndividiRecord. Others are cloned and DeleteAddressData
        /// runs on the clone only, so the caller's object keeps what that method removes from the
        /// stored copy. Timestamp and user are set on both objects so they stay equal.
        /// </summary>
        public bool SaveRecord(Record o, bool SaveActualDatetime)
        {
            if (Program.frm1.DbObj.ActualDatabase == Db.DbType.Individual)
            {
                return SaveIndividiRecord(o, SaveActualDatetime);
            }
            else
            {
                Record oToSave = Functions.Clone(o);
                oToSave.DeleteAddressData();
                if (SaveActualDatetime)
                {
                    oToSave.LastSaveDateTimeTicks = o.LastSaveDateTimeTicks = DateTime.Now.Ticks;
                    oToSave.LastSaveUser = o.LastSaveUser = Program.frm1.GetActualUserName();
                }
                IMongoCollection<Record> col = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);
                // No MongoId means new: insert, then copy the id set during the insert back to the
                // caller's object. Otherwise replace by id, where IsAcknowledged does not say
                // whether a document matched.
                if (string.IsNullOrEmpty(oToSave.MongoId))
                {
                    col.InsertOne(oToSave);
                    if (!string.IsNullOrEmpty(oToSave.MongoId))
                    {
                        o.MongoId = oToSave.MongoId;
                        o.UpdateStringIdWithId();
                        return true;
                    }
                    return false;
                }
                else
                {
                    return col.ReplaceOne(x => x.MongoId == oToSave.MongoId, oToSave).IsAcknowledged;
                }
            }
        }
        /// <summary>
        /// Batch form of SaveRecord; the result holds one flag per input record by position. New
        /// records are inserted together and matched back by Hash to receive their ids; records
        /// with ids are replaced in one bulk write and all marked true once it returns.
        /// </summary>
        public List<bool> SaveRecordsMany(List<Record> Records, bool SaveActualDatetime)
        {
            if (Program.frm1.DbObj.ActualDatabase == Db.DbType.Individual)
            {
                return SaveIndividiRecordMany(Records, SaveActualDatetime);
            }
            else
            {
                bool[] rs = new bool[Records.Count()];
                List<Record> ListOfRecordsToSave = Records.Select(x => Functions.Clone(x)).ToList();

                if (ListOfRecordsToSave != null && ListOfRecordsToSave.Count() > 0)
                {
                    ListOfRecordsToSave.ForEach(x =>
                    {
                        x.DeleteAddressData();
                    });

                    if (SaveActualDatetime)
                    {
                        // One timestamp for the whole batch, so records saved together carry the
                        // same tick.
                        DateTime Now = DateTime.Now;
                        long NowTicks = Now.Ticks;
                        ListOfRecordsToSave.ForEach(oToSave =>
                        {
                            oToSave.LastSaveDateTimeTicks = NowTicks;
                            oToSave.LastSaveUser = Program.frm1.GetActualUserName();
                        });

                        Records.ForEach(o =>
                        {
                            o.LastSaveDateTimeTicks = NowTicks;
                            o.LastSaveUser = Program.frm1.GetActualUserName();
                        });
                    }

                    List<Record> listWithoutId = ListOfRecordsToSave.Where(oToSave => string.IsNullOrEmpty(oToSave.MongoId))?.ToList();
                    List<Record> ListWithId = ListOfRecordsToSave.Where(o => !string.IsNullOrEmpty(o.MongoId))?.ToList();

                    IMongoCollection<Record> col = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);

                    if (listWithoutId != null && listWithoutId.Count() > 0)
                    {
                        if (col != null)
                        {
                            // InsertMany stops at the first error, such as a duplicate Hash, and
                            // the exception leaves this method without a result.
                            col.InsertMany(listWithoutId);
                        }

                        foreach (var rec in listWithoutId)
                        {
                            if (!string.IsNullOrEmpty(rec.MongoId))
                            {
                                // Matching by Hash takes the first input record with that Hash.
                                // With Records [A new, B existing], a successful call returns
                                // [true, true] and A receives its new id.
                                var orig = Records.Find(x => x.Hash == rec.Hash);
                                var index = Records.FindIndex(x => x.Hash == rec.Hash);
                                if (orig != null)
                                {
                                    orig.MongoId = rec.MongoId;
                                    orig.UpdateStringIdWithId();
                                    rs[index] = true;
                                }
                            }
                        }
                    }

                    if (ListWithId != null && ListWithId.Count() > 0)
                    {
                        var ListOfWrites = new List<WriteModel<Record>>();

                        foreach (var pn in ListWithId)
                        {
                            ListOfWrites.Add(new ReplaceOneModel<Record>(Builders<Record>.Filter.Eq(p => p.MongoId, pn.MongoId), pn));
                        }
                        // BulkWrite throws on failure; when it returns, every record with an id is
                        // marked true without checking how many matched.
                        col.BulkWrite(ListOfWrites);

                        foreach (var rec in ListWithId)
                        {
                            var orig = Records.Find(x => x.Hash == rec.Hash);
                            var index = Records.FindIndex(x => x.Hash == rec.Hash);
                            if (orig != null)
                            {
                                rs[index] = true;
                            }
                        }
                    }
                }
                return rs.ToList();
            }

        }
        /// <summary>
        /// Every record reader and writer gets its collection here. It ensures the database handle
        /// and, when the collection is missing, creates it with the "cs" collation at primary
        /// strength, so string comparisons and indexes on it ignore case and diacritics. The
        /// collation is applied only at creation; an existing collection keeps its own.
        /// </summary>
        private IMongoCollection<Record> GetCollectionUsing(Db.DbType dbType)
        {
            IMongoCollection<Record> col = null;
            SetMongoDatabase();

            Collation coll = new Collation("cs", false, CollationCaseFirst.Upper, CollationStrength.Primary);
            CreateCollectionOptions options = new CreateCollectionOptions { Collation = coll };
            string colname = GetCollectionName(dbType);

            var filter = new BsonDocument("name", colname);
            try
            {
                // The name-filtered ListCollections is a server round trip on every call.
                if (!MongoDatabase.ListCollections(new ListCollectionsOptions { Filter = filter }).Any())
                {
                    MongoDatabase.CreateCollection(colname, options);
                }
                col = MongoDatabase.GetCollection<Record>(colname);
            }
            catch (Exception e)
            {
                string Message = e.Message;
                // Authentication errors and command errors with code 13 clear the cached
                // connection, so the next call reconnects with current form values, and get a
                // message naming the database and the user.
                if (e is MongoAuthenticationException || (e is MongoCommandException mce && mce.Code == 13))
                {
                    Message = "Chyba při přístupu do Mongo databáze - nelze se přihlásit. Buď neexistuje databáze " + GetPublicMongoDatabaseName() + " nebo neexistuje uživatel " + GetMongoUserName() + ". " + e.Message;
                    DisconnectFromMongo();
                }
                throw new Exception(Message);
            }

            return col;
        }

        /// <summary>
        /// Guid.Empty is the link value of a record with no aggregate, so it returns null without a
        /// query.
        /// </summary>
        public RecordAggregated ReadAggRecordById(Guid id)
        {
            IMongoCollection<RecordAggregated> col = GetAggregatedCollection(Program.frm1.DbObj.ActualDatabase);

            if (id != Guid.Empty)
            {
                if (col == null)
                {
                    return null;
                }
                else
                {
                    return col.Find(document => document.AggregatedId == id).FirstOrDefault();
                }
            }
            return null;
        }
        /// <summary>
        /// Re-reads the aggregate from the database by the id of the given in-memory one; null in
        /// gives null.
        /// </summary>
        private RecordAggregated ReadAggRecordByWHoleRecordAgg(RecordAggregated aggR)
        {
            if (aggR != null)
            {
                Guid recid = aggR.AggregatedId;
                return ReadAggRecordById(recid);
            }
            return null;
        }
        /// <summary>
        /// Inserts the aggregate as given, then points the stored parent record at it. The parent
        /// is re-read from the database, so the in-memory RecordWithAggregated supplies only its
        /// MongoId and receives the timestamp.
        /// </summary>
        public bool InsertAggregatedRecord(Db.DbType dbType, Record RecordWithAggregated, RecordAggregated RecordAggregated, bool SaveActualDatetime)
        {
            IMongoCollection<RecordAggregated> col = GetAggregatedCollection(dbType);

            if (SaveActualDatetime)
            {
                RecordAggregated.LastSaveDateTimeTicks = DateTime.Now.Ticks;
                RecordAggregated.LastSaveUser = Program.frm1.GetActualUserName();
            }

            col.InsertOne(RecordAggregated);
            return UpdateParentRecordWithAggregatedRecord(dbType, RecordWithAggregated, RecordAggregated, SaveActualDatetime);
        }
        /// <summary>
        /// If the aggregate exists, LoadDataFromRecord copies from the given object into the stored
        /// one, which is then replaced; otherwise the given object is inserted. Only with
        /// UpdateListOfChildren is the record added to the stored children lists and linked as
        /// parent, and only then can the method return true.
        /// </summary>
        public bool UpdateAggregatedRecord(Db.DbType dbType, Record RecordWithAggregated, RecordAggregated RecordAggregated, bool SaveActualDatetime, bool UpdateListOfChildren)
        {
            bool rs = false;
            IMongoCollection<RecordAggregated> col = GetAggregatedCollection(dbType);

            var ExistingAggr = col.Find(document => document.AggregatedId == RecordAggregated.AggregatedId).FirstOrDefault();
            if (ExistingAggr != null)
            {
                ExistingAggr.LoadDataFromRecord(RecordAggregated, false, true);

                if (SaveActualDatetime)
                {
                    RecordAggregated.LastSaveDateTimeTicks = ExistingAggr.LastSaveDateTimeTicks = DateTime.Now.Ticks;
                    RecordAggregated.LastSaveUser = ExistingAggr.LastSaveUser = Program.frm1.GetActualUserName();
                }

                if (UpdateListOfChildren)
                {
                    // Children are stored by StringId and PohodaNumber;
                    // ReadChildrenRecordsAndMergeWithMainList later reads records by these ids.
                    ExistingAggr.ChildrenRecordsIDs.Add(RecordWithAggregated.StringId);
                    ExistingAggr.ChildrenRecordsNumbers.Add(RecordWithAggregated.PohodaNumber);
                }
                col.ReplaceOne(x => x.AggregatedId == ExistingAggr.AggregatedId, ExistingAggr);
            }
            else
            {
                col.InsertOne(RecordAggregated);
            }
            if (UpdateListOfChildren)
            {
                rs = UpdateParentRecordWithAggregatedRecord(dbType, RecordWithAggregated, RecordAggregated, SaveActualDatetime);
            }

            return rs;
        }

        /// <summary>
        /// Loads stored aggregates for the given ids in one query, merges each given one into its
        /// stored copy unless OnlySaveDateTime, stamps time when asked, and replaces every loaded
        /// aggregate in one bulk write. Given aggregates with no stored copy are skipped, never
        /// inserted. Returns the matched count: 3 given with 2 stored gives 2.
        /// </summary>
        private int UpdateAggregatedRecordsManyInDB(List<RecordAggregated> ListOfAggr, Db.DbType dbType, bool SaveActualDatetime, bool OnlySaveDateTime)
        {
            int rs = 0;
            if (ListOfAggr != null && ListOfAggr.Count() > 0)
            {
                IMongoCollection<RecordAggregated> col = GetAggregatedCollection(dbType);
                IEnumerable<Guid> listofmongoids = ListOfAggr.Select(y => y.AggregatedId);
                List<RecordAggregated> existingAggr = col == null ? null : col.Find(x => listofmongoids.Contains(x.AggregatedId))?.ToList();

                if (existingAggr != null && existingAggr.Count() > 0)
                {
                    foreach (RecordAggregated agg in ListOfAggr)
                    {
                        RecordAggregated existing = existingAggr.Find(r => r.AggregatedId == agg.AggregatedId);

                        if (!OnlySaveDateTime)
                        {
                            existing?.LoadDataFromRecord(agg, false, false);
                        }
                        if (SaveActualDatetime && existing != null)
                        {
                            agg.LastSaveDateTimeTicks = existing.LastSaveDateTimeTicks = DateTime.Now.Ticks;
                            agg.LastSaveUser = existing.LastSaveUser = Program.frm1.GetActualUserName();
                        }
                    }

                    var ListOfWrites = new List<WriteModel<RecordAggregated>>();

                    foreach (var aggr in existingAggr)
                    {
                        ListOfWrites.Add(new ReplaceOneModel<RecordAggregated>(Builders<RecordAggregated>.Filter.Eq(p => p.AggregatedId, aggr.AggregatedId), aggr));
                    }
                    // Every loaded aggregate is replaced, even one that was not changed.
                    rs = (int)col.BulkWrite(ListOfWrites).MatchedCount;

                }

            }
            return rs;
        }
        /// <summary>
        /// Returns 0 without touching the database for a null or empty list.
        /// </summary>
        public int UpdateAggregatedRecordsMany(List<RecordAggregated> ListOfAggr, Db.DbType dbType, bool SaveActualDatetime, bool OnlySaveDateTime)
        {
            int rs = 0;
            if (ListOfAggr != null && ListOfAggr.Count() > 0)
            {
                rs = UpdateAggregatedRecordsManyInDB(ListOfAggr, dbType, SaveActualDatetime, OnlySaveDateTime);
            }
            return rs;
        }

        /// <summary>
        /// Removes the record from its aggregate's children; an aggregate left without children is
        /// deleted, otherwise it is replaced with the shorter lists. With UpdateParent the stored
        /// record's link is reset to Guid.Empty and that result is returned; without it, the
        /// deleted-aggregate case returns false.
        /// </summary>
        private bool DeleteAggregatedRecordFromDb(Db.DbType dbType, Record RecordWithAggregated, bool SaveActualDatetime, bool UpdateParent)
        {
            bool rs = false;
            if (RecordWithAggregated != null && RecordWithAggregated.RecordAggregated != null)
            {

                IMongoCollection<RecordAggregated> aggr = GetAggregatedCollection(dbType);

                // The aggregate is located through the record's in-memory RecordAggregated; a
                // record whose RecordAggregated is null was already left alone by the check above.
                var ExistingAggr = aggr.Find(document => document.AggregatedId == RecordWithAggregated.RecordAggregated.AggregatedId).FirstOrDefault();
                if (ExistingAggr != null)
                {
                    ExistingAggr.ChildrenRecordsIDs.Remove(RecordWithAggregated.StringId);
                    ExistingAggr.ChildrenRecordsNumbers.Remove(RecordWithAggregated.PohodaNumber);
                    if (ExistingAggr.ChildrenRecordsIDs.Count() == 0)
                    {
                        aggr.DeleteOne(x => x.AggregatedId == ExistingAggr.AggregatedId);
                    }
                    else
                    {
                        if (SaveActualDatetime)
                        {
                            RecordWithAggregated.RecordAggregated.LastSaveDateTimeTicks = ExistingAggr.LastSaveDateTimeTicks = DateTime.Now.Ticks;
                            RecordWithAggregated.RecordAggregated.LastSaveUser = ExistingAggr.LastSaveUser = Program.frm1.GetActualUserName();
                        }
                        rs = aggr.ReplaceOne(x => x.AggregatedId == ExistingAggr.AggregatedId, ExistingAggr).IsAcknowledged;
                    }
                }

                if (UpdateParent)
                {
                    rs = UpdateParentRecordWithAggregatedRecord(dbType, RecordWithAggregated, null, SaveActualDatetime);
                }
            }
            return rs;

        }
        public bool DeleteAggregatedRecord(Db.DbType dbType, Record RecordWithAggregated, bool SaveActualDatetime, bool UpdateParent)
        {
            bool rs = false;
            if (RecordWithAggregated != null && RecordWithAggregated.RecordAggregated != null)
            {
                rs = DeleteAggregatedRecordFromDb(dbType, RecordWithAggregated, SaveActualDatetime, UpdateParent);
            }
            return rs;
        }
        /// <summary>
        /// Re-reads the stored record, sets only its aggregate link and optional timestamp, and
        /// replaces it, so other fields stay as stored rather than taking the caller's in-memory
        /// values. A null aggregate writes Guid.Empty; a record not found returns false.
        /// </summary>
        private bool UpdateParentRecordWithAggregatedRecord(Db.DbType dbType, Record RecordWithAggregated, RecordAggregated RecordAggregated, bool SaveActualDatetime)
        {
            bool rs = false;
            IMongoCollection<Record> recs = GetCollectionUsing(dbType);

            var RecordToBeUpdated = recs.Find(document => document.MongoId == RecordWithAggregated.MongoId).FirstOrDefault();
            if (RecordToBeUpdated != null)
            {
                if (RecordAggregated == null)
                {
                    RecordToBeUpdated.RecordAggregatedMongoId = Guid.Empty;
                }
                else
                {
                    RecordToBeUpdated.RecordAggregatedMongoId = RecordAggregated.AggregatedId;
                }

                if (SaveActualDatetime)
                {
                    RecordWithAggregated.LastSaveDateTimeTicks = RecordToBeUpdated.LastSaveDateTimeTicks = DateTime.Now.Ticks;
                    RecordWithAggregated.LastSaveUser = RecordToBeUpdated.LastSaveUser = Program.frm1.GetActualUserName();
                }

                rs = recs.ReplaceOne(x => x.MongoId == RecordToBeUpdated.MongoId, RecordToBeUpdated).IsAcknowledged;
            }
            return rs;
        }
        /// <summary>
        /// All record types under one prefix share a single aggregated collection, since dbType
        /// does not enter the name. Returns null while MongoDatabase is unset because it does not
        /// call SetMongoDatabase; callers reach it after GetCollectionUsing has set the handle.
        /// </summary>
        private IMongoCollection<RecordAggregated> GetAggregatedCollection(Db.DbType dbType)
        {
            return MongoDatabase?.GetCollection<RecordAggregated>(GetCollectionNamePrefix() + "Aggregated");
        }

        /// <summary>
        /// No upsert: an unknown id writes nothing, and IsAcknowledged is still true.
        /// </summary>
        public bool UpdateChecked(string RecordId, bool IsChecked)
        {
            UpdateResult ur = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase).UpdateOne(x => x.MongoId == RecordId, Builders<Record>.Update.Set(x => x.Checked, IsChecked), new UpdateOptions() { IsUpsert = false });

            return ur.IsAcknowledged;
        }
        /// <summary>
        /// Returns ModifiedCount, which leaves out documents that already had the value: 5 ids with
        /// 2 already checked return 3.
        /// </summary>
        public long UpdateCheckedMany(List<string> Records, bool IsChecked)
        {
            UpdateResult ur = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase).UpdateMany(x => Records.Contains(x.MongoId), Builders<Record>.Update.Set(x => x.Checked, IsChecked), new UpdateOptions() { IsUpsert = false });

            return ur.ModifiedCount;
        }
        /// <summary>
        /// Uses $set on the nested weight and the optional timestamp only, leaving the rest of the
        /// stored document as it is.
        /// </summary>
        public bool UpdateWeight(string RecordId, float Weight, bool SaveActualDatetime)
        {
            var upd = Builders<Record>.Update;
            List<UpdateDefinition<Record>> listUpdates = new List<UpdateDefinition<Record>>()
            {
                upd.Set(x => x.Options.Weight, Weight)

            };

            if (SaveActualDatetime)
            {
                listUpdates.Add(upd.Set(x => x.LastSaveDateTimeTicks, DateTime.Now.Ticks));
                listUpdates.Add(upd.Set(x => x.LastSaveUser, Program.frm1.GetActualUserName()));
            }

            UpdateResult ur = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase).UpdateOne(x => x.MongoId == RecordId, upd.Combine(listUpdates), new UpdateOptions() { IsUpsert = false });

            return ur.IsAcknowledged;

        }
        /// <summary>
        /// Writes delivery status for a batch. Stored records are read with their aggregates and
        /// ordered to line up with the input; if any input id is missing the counts differ and
        /// nothing is written. Members of an aggregate get the status on the aggregate, written
        /// through UpdateAggregatedRecordsManyInDB; others get a $set on their own status fields,
        /// and only those are counted in the result.
        /// </summary>
        public long UpdateShipmentStatusMany(List<Record> ListOfRecordsWithStatuses, bool SaveActualDatetime)
        {
            long ModifiedCount = 0;

            IMongoCollection<Record> recs = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);

            List<WriteModel<Record>> ListOfWrites = new List<WriteModel<Record>>();

            HashSet<RecordAggregated> LstAgg = new HashSet<RecordAggregated>(); ;

            // A duplicate or null MongoId in the input makes ToDictionary throw.
            var idMap = ListOfRecordsWithStatuses.Select((x, i) => new { Value = x.MongoId, Index = i })
                  .ToDictionary(x => x.Value, x => x.Index);

            List<string> Ids = ListOfRecordsWithStatuses.Select(y => y.MongoId).ToList();

            IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(Program.frm1.DbObj.ActualDatabase);
            AggregateUnwindOptions<Record> unwindOptions = new AggregateUnwindOptions<Record> { PreserveNullAndEmptyArrays = true };

            List<Record> dp = recs.Aggregate()
            .Match(Builders<Record>.Filter.In(x => x.MongoId, Ids))
            .Lookup<Record, RecordAggregated, Record>(aggs, r => r.RecordAggregatedMongoId,
                        aggr => aggr.AggregatedId,
                        r => r.RecordAggregated).As<Record>().Unwind(r => r.RecordAggregated, unwindOptions).ToList().OrderBy(x => idMap[x.MongoId]).ToList();



            // Equal counts are what lets index cid address the same record in both lists.
            if (dp != null && ListOfRecordsWithStatuses?.Count() == dp.Count())
            {
                for (int cid = 0; cid < ListOfRecordsWithStatuses.Count(); cid++)
                {
                    if (ListOfRecordsWithStatuses[cid].JeSoucastiSpojeneZasilky())
                    {
                        dp[cid].RecordAggregated.PackageDelivered = ListOfRecordsWithStatuses[cid].RecordAggregated.PackageDelivered;
                        dp[cid].RecordAggregated.IDStatus = ListOfRecordsWithStatuses[cid].RecordAggregated.IDStatus;
                        dp[cid].RecordAggregated.TextStatus = ListOfRecordsWithStatuses[cid].RecordAggregated.TextStatus;
                        dp[cid].RecordAggregated.DateDelivered = ListOfRecordsWithStatuses[cid].RecordAggregated.DateDelivered;
                        LstAgg.Add(dp[cid].RecordAggregated);
                    }
                    else
                    {
                        var upd = Builders<Record>.Update;
                        List<UpdateDefinition<Record>> listUpdates = new List<UpdateDefinition<Record>>()
                        {
                            upd.Set(x => x.PackageDelivered, ListOfRecordsWithStatuses[cid].PackageDelivered),
                            upd.Set(x => x.IDStatus, ListOfRecordsWithStatuses[cid].IDStatus),
                            upd.Set(x => x.TextStatus, ListOfRecordsWithStatuses[cid].TextStatus),
                            upd.Set(x => x.DateDelivered, ListOfRecordsWithStatuses[cid].DateDelivered),
                        };

                        if (SaveActualDatetime)
                        {
                            listUpdates.Add(upd.Set(x => x.LastSaveDateTimeTicks, DateTime.Now.Ticks));
                            listUpdates.Add(upd.Set(x => x.LastSaveUser, Program.frm1.GetActualUserName()));
                        }


                        UpdateOneModel<Record> one = new UpdateOneModel<Record>(Builders<Record>.Filter.Eq(p => p.MongoId, ListOfRecordsWithStatuses[cid].MongoId), upd.Combine(listUpdates)) { IsUpsert = false };
                        ListOfWrites.Add(one);
                    }
                }

                if (LstAgg != null && LstAgg.Count() > 0)
                {
                    UpdateAggregatedRecordsManyInDB(LstAgg.ToList(), Program.frm1.DbObj.ActualDatabase, SaveActualDatetime, false);
                }


                if (ListOfWrites != null && ListOfWrites.Count() > 0)
                {
                    ModifiedCount = recs.BulkWrite(ListOfWrites).ModifiedCount;
                }
            }
            return ModifiedCount;
        }

        /// <summary>
        /// Same as UpdateChecked, but always on the Individual collection regardless of
        /// ActualDatabase.
        /// </summary>
        public bool UpdateIndividiChecked(string RecordId, bool IsChecked)
        {
            UpdateResult ur = GetCollectionUsing(Db.DbType.Individual).UpdateOne(x => x.MongoId == RecordId, Builders<Record>.Update.Set(x => x.Checked, IsChecked), new UpdateOptions() { IsUpsert = false });

            return ur.IsAcknowledged;
        }
        public long UpdateIndividiCheckedMany(List<string> Records, bool IsChecked)
        {
            UpdateResult ur = GetCollectionUsing(Db.DbType.Individual).UpdateMany(x => Records.Contains(x.MongoId), Builders<Record>.Update.Set(x => x.Checked, IsChecked), new UpdateOptions() { IsUpsert = false });

            return ur.ModifiedCount;
        }
        /// <summary>
        /// Detaches the record from its aggregate first, without updating the parent since it is
        /// about to be deleted; the result reflects only the record delete.
        /// </summary>
        public bool DeleteRecord(Record o)
        {
            IMongoCollection<Record> recs = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);
            DeleteAggregatedRecordFromDb(Program.frm1.DbObj.ActualDatabase, o, false, false);
            return recs.DeleteOne(x => x.MongoId == o.MongoId).IsAcknowledged;
        }

        /// <summary>
        /// One aggregate read and write per record, then a single DeleteMany; returns the number of
        /// records deleted.
        /// </summary>
        public long DeleteRecordsMany(List<Record> records)
        {
            IMongoCollection<Record> recs = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);

            foreach (Record r in records)
            {
                DeleteAggregatedRecordFromDb(Program.frm1.DbObj.ActualDatabase, r, false, false);
            }
            List<string> ListOfRecordsIds = records.Select(y => y.MongoId).ToList();

            return recs.DeleteMany(x => ListOfRecordsIds.Contains(x.MongoId)).DeletedCount;
        }
        /// <summary>
        /// Records of one profile whose Svoz.date_internal is at or after midnight fromDateDiff
        /// days ago, not delivered, and not of the two excluded shipper codes; fromDateDiff 7
        /// starts at midnight seven days back. PackageDelivered != true matches false and null too.
        /// Aggregates matching the same filter add all their children.
        /// </summary>
        public List<Record> ReadNonDeliveredRecords(int fromDateDiff, string ProfileName)
        {
            List<Record> ListOfRecords = new List<Record>();
            IMongoCollection<Record> recs = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);
            DateTime StartDate = DateTime.Now.AddDays(-1 * fromDateDiff).Date;
            Expression<Func<Record, bool>> query = (x => x.Svoz != null && x.Svoz.date_internal >= StartDate && x.ProfileName == ProfileName && x.PackageDelivered != true && x.ShipperCode != "osobni_odber" && x.ShipperCode != "rozvoz");
            ListOfRecords = recs.Find(query)?.ToList();
            IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(Program.frm1.DbObj.ActualDatabase);
            if (aggs != null)
            {
                var listAgg = aggs.Find(ConvertExpressionToRecordAggregated(query))?.ToList();
                ListOfRecords = ReadChildrenRecordsAndMergeWithMainList(ListOfRecords, listAgg, recs);
            }
            return Record.UpdateStringIdWithId(ListOfRecords);
        }
        public List<Record> ReadNonSentRecords(int fromDateDiff, string filter, string ProfileName)
        {
            List<Record> ListOfRecords = new List<Record>();
            Expression<Func<Record, bool>> query;
            DateTime StartDate = DateTime.Now.AddDays(-1 * fromDateDiff).Date;
            // Filter "1" adds Checked == true; any other value uses the filter without it. Not
            // sent means no Svoz, or an order_id at or below zero with an empty or null
            // order_id_v2.
            switch (filter)
            {
                case "1":
                    query = x => x.ProfileName == ProfileName && x.DateCreated >= StartDate && (x.Svoz == null || (x.Svoz.order_id <= 0 && (x.Svoz.order_id_v2 == null || x.Svoz.order_id_v2 == ""))) && x.IsB2A == false && x.Checked == true;
                    break;
                case "0":
                default:
                    query = x => x.ProfileName == ProfileName && x.DateCreated >= StartDate && (x.Svoz == null || (x.Svoz.order_id <= 0 && (x.Svoz.order_id_v2 == null || x.Svoz.order_id_v2 == ""))) && x.IsB2A == false;
                    break;
            }

            IMongoCollection<Record> recs = GetCollectionUsing(Program.frm1.DbObj.ActualDatabase);
            ListOfRecords = recs.Find(query)?.ToList();

            IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(Program.frm1.DbObj.ActualDatabase);
            if (aggs != null)
            {
                var listAgg = aggs.Find(ConvertExpressionToRecordAggregated(query))?.ToList();
                ListOfRecords = ReadChildrenRecordsAndMergeWithMainList(ListOfRecords, listAgg, recs);
            }
            return Record.UpdateStringIdWithId(ListOfRecords);
        }
        /// <summary>
        /// Inclusive day range on DateCreated. With ThrowExceptionIfDbNotExists false every error
        /// is swallowed and the list read so far, often empty, is returned.
        /// </summary>
        public List<Record> ReadCreatedRecordsByDates(DateTime fromDate, DateTime toDate, string ProfileName, Db.DbType Database, bool ThrowExceptionIfDbNotExists)
        {
            List<Record> ListOfRecords = new List<Record>();
            try
            {
                IMongoCollection<Record> recs = GetCollectionUsing(Database);
                if (recs == null)
                {
                    if (ThrowExceptionIfDbNotExists)
                    {
                        throw new Exception("Databáze '" + Database.ToString() + "' pravděpodobně neexistuje.");
                    }
                }
                else
                {
                    DateTime StartDate = fromDate.Date;
                    // End of toDate's day: midnight of the next day minus one tick, so any time on
                    // toDate is inside the range.
                    DateTime StopDate = toDate.Date.AddDays(1).AddTicks(-1);

                    Expression<Func<Record, bool>> query;
                    query = (x => x.ProfileName == ProfileName && x.DateCreated >= StartDate && x.DateCreated <= StopDate);
                    ListOfRecords = recs.Find(query)?.ToList();
                    IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(Program.frm1.DbObj.ActualDatabase);
                    if (aggs != null)
                    {
                        var listAgg = aggs.Find(ConvertExpressionToRecordAggregated(query))?.ToList();
                        ListOfRecords = ReadChildrenRecordsAndMergeWithMainList(ListOfRecords, listAgg, recs);
                    }
                }
            }
            catch (Exception)
            {
                if (ThrowExceptionIfDbNotExists)
                {
                    throw new Exception("Databáze '" + Database.ToString() + "' pravděpodobně neexistuje.");
                }
            }
            return Record.UpdateStringIdWithId(ListOfRecords);
        }
        /// <summary>
        /// Collects the children ids of all given aggregates into a set, reads those records with
        /// ReadRecordsByIdMany and appends each child not already in the list by StringId. A null
        /// main list becomes an empty one, so aggregates alone can fill it.
        /// </summary>
        private List<Record> ReadChildrenRecordsAndMergeWithMainList(List<Record> ExistingRecords, List<RecordAggregated> AggregatedRecords, IMongoCollection<Record> col)
        {
            HashSet<string> ListOfChildrensIds = new HashSet<string>();
            if (ExistingRecords == null)
            {
                ExistingRecords = new List<Record>();
            }
            if (AggregatedRecords != null && AggregatedRecords.Count() > 0)
            {
                AggregatedRecords.ForEach(r =>
                {
                    if (r.ChildrenRecordsIDs?.Count() > 0)
                        ListOfChildrensIds.UnionWith(r.ChildrenRecordsIDs);
                });
                if (ListOfChildrensIds?.Count() > 0)
                {
                    List<Record> ChildRecords = ReadRecordsByIdMany(col, ListOfChildrensIds);
                    if (ChildRecords != null && ChildRecords.Count() > 0)
                    {
                        ChildRecords.ForEach(child =>
                        {
                            if (ExistingRecords.Find(r => r.StringId == child.StringId) == null)
                            {
                                ExistingRecords.Add(child);
                            }
                        });
                    }
                }
            }
            return ExistingRecords;
        }
        /// <summary>
        /// Inclusive day range on Svoz.date_internal, excluding B2A records; any error is rethrown
        /// with the does-not-exist message.
        /// </summary>
        public List<Record> ReadSentRecordsByDate(DateTime fromDate, DateTime toDate, string ProfileName, Db.DbType database)
        {
            try
            {
                IMongoCollection<Record> recs = GetCollectionUsing(database);
                if (recs == null)
                {
                    throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");
                }
                else
                {
                    DateTime StartDate = fromDate.Date;
                    DateTime StopDate = toDate.Date.AddDays(1).AddTicks(-1);

                    Expression<Func<Record, bool>> query;
                    query = (x => x.Svoz != null && x.Svoz.date_internal >= StartDate && x.Svoz.date_internal <= StopDate && x.ProfileName == ProfileName && x.IsB2A == false);
                    var pc = recs.Find(query)?.ToList();
                    IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(database);
                    if (aggs != null)
                    {
                        var listAgg = aggs.Find(ConvertExpressionToRecordAggregated(query))?.ToList();
                        pc = ReadChildrenRecordsAndMergeWithMainList(pc, listAgg, recs);
                    }
                    return Record.UpdateStringIdWithId(pc);
                }
            }
            catch (Exception)
            {
                throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");
            }
        }
        /// <summary>
        /// Inclusive day range on DatePrinted; aggregates and errors are handled as in
        /// ReadSentRecordsByDate.
        /// </summary>
        public List<Record> ReadPrintedRecordsByDate(DateTime fromDate, DateTime toDate, string ProfileName, Db.DbType database)
        {
            try
            {
                IMongoCollection<Record> recs = GetCollectionUsing(database);
                if (recs == null)
                {
                    throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");
                }
                else
                {
                    DateTime StartDate = fromDate.Date;
                    DateTime StopDate = toDate.Date.AddDays(1).AddTicks(-1);

                    Expression<Func<Record, bool>> query;
                    query = (x => x.ProfileName == ProfileName && x.DatePrinted >= StartDate && x.DatePrinted <= StopDate);
                    var pc = recs.Find(query)?.ToList();
                    IMongoCollection<RecordAggregated> aggs = GetAggregatedCollection(database);
                    if (aggs != null)
                    {
                        var listAgg = aggs.Find(ConvertExpressionToRecordAggregated(query))?.ToList();
                        pc = ReadChildrenRecordsAndMergeWithMainList(pc, listAgg, recs);
                    }
                    return Record.UpdateStringIdWithId(pc);
                }
            }
            catch (Exception)
            {
                throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");
            }
        }

        #endregion


        #region Individi
        /// <summary>
        /// A plain find on the Individual collection, without the aggregate lookup the other
        /// readers use.
        /// </summary>
        public Record ReadIndividiRecordById(string id)
        {
            Record pn = GetCollectionUsing(Db.DbType.Individual).Find(document => document.MongoId == id).FirstOrDefault();

            if (pn != null)
            {
                pn.UpdateStringIdWithId();
            }
            return pn;
        }
        /// <summary>
        /// Ordered as ListOfIds; a duplicate id in the list makes ToDictionary throw.
        /// </summary>
        public List<Record> ReadIndividiRecordByIdMany(List<string> ListOfIds)
        {
            IMongoCollection<Record> recs = GetCollectionUsing(Db.DbType.Individual);
            var idMap = ListOfIds.Select((x, i) => new { Value = x, Index = i })
                     .ToDictionary(x => x.Value, x => x.Index);

            return Record.UpdateStringIdWithId(recs.Find(x => ListOfIds.Contains(x.MongoId)).ToList().OrderBy(x => idMap[x.MongoId]).ToList());
        }
        /// <summary>
        /// ZasifrujData runs on a clone, so the caller's object is not changed by it and the clone
        /// is what gets stored. Insert and replace then follow SaveRecord.
        /// </summary>
        public bool SaveIndividiRecord(Record o, bool SaveActualDatetime)
        {
            Record oToSave = Functions.Clone(o);
            oToSave.ZasifrujData();

            if (SaveActualDatetime)
            {
                oToSave.LastSaveDateTimeTicks = o.LastSaveDateTimeTicks = DateTime.Now.Ticks;
                oToSave.LastSaveUser = o.LastSaveUser = Program.frm1.GetActualUserName();
            }
            IMongoCollection<Record> col = GetCollectionUsing(Db.DbType.Individual);
            if (string.IsNullOrEmpty(oToSave.MongoId))
            {
                col.InsertOne(oToSave);
                if (!string.IsNullOrEmpty(oToSave.MongoId))
                {
                    o.MongoId = oToSave.MongoId;
                    o.UpdateStringIdWithId();
                    return true;
                }
                return false;
            }
            else
            {
                return col.ReplaceOne(x => x.MongoId == oToSave.MongoId, oToSave).IsAcknowledged;
            }
        }
        /// <summary>
        /// Only records that already have a MongoId are written, replaced in one bulk write and
        /// matched back by MongoId; records without one are not inserted and keep false in the
        /// result.
        /// </summary>
        public List<bool> SaveIndividiRecordMany(List<Record> records, bool SaveActualDatetime)
        {
            bool[] rs = new bool[records.Count()];
            List<Record> ListOfPackagesToSave = records.Select(x => Functions.Clone(x)).ToList();

            if (ListOfPackagesToSave != null && ListOfPackagesToSave.Count() > 0)
            {
                ListOfPackagesToSave.ForEach(x =>
                {
                    x.ZasifrujData();
                });

                if (SaveActualDatetime)
                {
                    long NowTicks = DateTime.Now.Ticks;
                    ListOfPackagesToSave.ForEach(oToSave =>
                    {
                        oToSave.LastSaveDateTimeTicks = NowTicks;
                        oToSave.LastSaveUser = Program.frm1.GetActualUserName();
                    });

                    records.ForEach(o =>
                    {
                        o.LastSaveDateTimeTicks = NowTicks;
                        o.LastSaveUser = Program.frm1.GetActualUserName();
                    });
                }

                List<Record> ListWithId = ListOfPackagesToSave.Where(o => !string.IsNullOrEmpty(o.MongoId))?.ToList();

                IMongoCollection<Record> col = GetCollectionUsing(Db.DbType.Individual);

                if (ListWithId != null && ListWithId.Count() > 0)
                {
                    var ListOfWrites = new List<WriteModel<Record>>();

                    foreach (var pn in ListWithId)
                    {
                        ListOfWrites.Add(new ReplaceOneModel<Record>(Builders<Record>.Filter.Eq(p => p.MongoId, pn.MongoId), pn));
                    }
                    col.BulkWrite(ListOfWrites);

                    foreach (var rec in ListWithId)
                    {
                        var orig = records.Find(x => x.MongoId == rec.MongoId);
                        var index = records.FindIndex(x => x.MongoId == rec.MongoId);
                        if (orig != null)
                        {
                            rs[index] = true;
                        }
                    }
                }
            }
            return rs.ToList();
        }

        public bool DeleteIndividiRecord(Record o)
        {
            return GetCollectionUsing(Db.DbType.Individual).DeleteOne(x => x.MongoId == o.MongoId).IsAcknowledged;
        }

        public List<Record> ReadIndividiRecordsByFilter(DateTime dateFrom, DateTime dateTo, string filter, string ProfileName, string text, bool SearchInAddress, bool SearchInNameAndFirm, bool SearchInPackageId)
        {
            List<Record> recs = new List<Record>();
            DateTime StartDate = dateFrom.Date;
            DateTime StopDate = dateTo.Date.AddDays(1).AddTicks(-1);
            IMongoCollection<Record> col = GetCollectionUsing(Db.DbType.Individual);
            // Records with no ProfileName are included for every profile; the day range on
            // IssueDate is inclusive.
            Expression<Func<Record, bool>> query = (x => (string.IsNullOrEmpty(x.ProfileName) || x.ProfileName == ProfileName) && x.IssueDate >= StartDate && x.IssueDate <= StopDate);
            List<Record> lr = col == null ? null : col.Find(query)?.ToList();
            Record.UpdateStringIdWithId(lr);
            // The text is searched in memory on the decrypted records, as in DbLite: an empty text
            // keeps all, text with no search flag searches every field, otherwise only the selected groups.
            bool AllFields = !SearchInPackageId && !SearchInNameAndFirm && !SearchInAddress;
            // Case-insensitive under the current culture; the package id test uses an ordinal
            // case-insensitive comparison instead.
            Func<string, bool> Matches = s => !string.IsNullOrEmpty(s) && s.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
            return string.IsNullOrEmpty(text) ? lr : lr?.Where(r =>
                ((AllFields || SearchInPackageId) && ((r.ListOfPackages != null && r.ListOfPackages.Any(p => !string.IsNullOrEmpty(p.carrier_id) && p.carrier_id.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)) || Matches(r.VarSymb))) ||
                ((AllFields || SearchInNameAndFirm) && (Matches(r.AddressFirm) || Matches(r.AddressEmail) || Matches(r.AddressPhone) || Matches(r.AddressName))) ||
                ((AllFields || SearchInAddress) && (Matches(r.AddressCity) || Matches(r.AddressStreet) || Matches(r.AddressZip)))).ToList();
        }
        /// <summary>
        /// A null or empty id list returns an empty list without a query; results come in server
        /// order, not the order of the ids.
        /// </summary>
        public List<Record> ReadIndividiRecordsByListOfIds(List<string> ListofIds, string ProfileName)
        {
            List<Record> lr = new List<Record>();
            if (ListofIds != null && ListofIds.Count() > 0)
            {
                IMongoCollection<Record> col = GetCollectionUsing(Db.DbType.Individual);
                FilterDefinition<Record> filter = Builders<Record>.Filter.In(x => x.MongoId, ListofIds);
                filter = filter & (Builders<Record>.Filter.Where(x => string.IsNullOrEmpty(x.ProfileName)) | Builders<Record>.Filter.Where(x => x.ProfileName == ProfileName));
                lr = col == null ? null : col.Find(filter)?.ToList();
                Record.UpdateStringIdWithId(lr);
            }
            return lr;
        }
        #endregion




        /// <summary>
        /// Inserts the same list into the Orders collection and then into the Invoices collection.
        /// </summary>
        public async Task SaveBulkOrders(List<Record> ListToSave)
        {
            var collection = GetCollectionUsing(Db.DbType.Orders);
            await collection.InsertManyAsync(ListToSave);
            var collectionTrashInvoices = GetCollectionUsing(Db.DbType.Invoices);
            await collectionTrashInvoices.InsertManyAsync(ListToSave);
        }


        /// <summary>
        /// GetCollectionUsing is called for its side effects: connecting, selecting the database
        /// and creating the collection if missing. collstats reports size in bytes, divided twice
        /// by 1024, so 3,145,728 bytes gives 3.0; a size that fails to parse leaves 0.
        /// </summary>
        public async Task<float> GetCollectionSize(Db.DbType dbType)
        {


            float size = 0;
            GetCollectionUsing(dbType);
            var db = MongoClient.GetDatabase(GenerateCompleteDatabaseName(GetPublicMongoDatabaseName()));

            var b = await db.RunCommandAsync<BsonDocument>(new BsonDocument
            {
                { "collstats", GetCollectionName(dbType) },
            });
            if (b != null && b["size"] != null && float.TryParse(b["size"].ToString(), out float rs))
            {
                size = rs / 1024f / 1024f;
            }
            return size;
        }

        /// <summary>
        /// Left-pads with spaces to 100 characters: "user1" becomes 95 spaces followed by "user1".
        /// Longer ids are returned unchanged, and null throws.
        /// </summary>
        private static string DoplnUserIdNaPocetZnaku(string UserId)
        {
            return UserId.PadLeft(100);
        }

    }
}
