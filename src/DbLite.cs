/*
 * Stores and queries shipment records and profile settings in LiteDB files. There are four record
 * databases (orders, invoices, vydejky and individual), and each lives in its own file whose name
 * and password come from the IC plus year, or from a database name. The matching Create*Db call
 * has to run first, because it builds the read-write and read-only connection strings that every
 * later read or write fetches through DbGetConnectionString. Most record methods pick their
 * database from the shared frm1.DbObj.ActualDatabase, open a short-lived connection and dispose it
 * before returning. A record that belongs to a joined shipment points to a RecordAggregated
 * document in the "Aggregated" collection, and the date queries add that aggregate's other
 * children to their results. Settings live in a separate file, and their secrets are encrypted
 * before each save and decrypted after each read.
 */
using ClosedXML.Excel;
using LiteDB;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Windows.Forms;
using System.Linq.Expressions;
using static TalneZo.Program;
using static TalneZo.Functions;


namespace TalneZo
{
	/// <summary>
	/// Holds the connection strings of the current profile's record databases and the path of the
	/// settings file. Every public operation opens its own connection from these, so no LiteDB
	/// connection stays open between calls.
	/// </summary>
	public class DbLite
	{
		/// <summary>
		/// Read-write connection strings, one per record database. Each stays empty until its
		/// Create*Db method fills it, and DbGetConnectionString throws while it is empty.
		/// </summary>
		private string OrdersConnectionString = "";
		private string InvoicesConnectionString = "";
		private string VydejkyConnectionString = "";
		private string IndividualConnectionString = "";

		/// <summary>
		/// Read-only twins of the strings above, for the same file but ending in
		/// ";Connection=shared;ReadOnly=true". The read methods open through these so they do not
		/// take write access.
		/// </summary>
		private string OrdersConnectionStringReadonly = "";
		private string InvoicesConnectionStringReadonly = "";
		private string VydejkyConnectionStringReadonly = "";
		private string IndividualConnectionStringReadonly = "";

		/// <summary>
		/// Name of the subfolder under Consts.SETTINGS_DIR that holds the local settings file.
		/// </summary>
		private const string DB_DIR = "Database";
        /// <summary>
        /// File name suffix. DbGetFile puts a hash of the IC and year, or of the database name, and
        /// an underscore in front of it.
        /// </summary>
        private const string ORDERS_DB_FILE_NAME = "orders_bb.db";
		private const string INVOICES_DB_FILE_NAME = "invoices_bb.db";
		private const string VYDEJKY_DB_FILE_NAME = "vydejky_bb.db";
		private const string INDIVIDUAL_DB_FILE_NAME = "individual_bb.db";
		private const string SETTINGS_FILE_NAME = "Settings.db";

		/// <summary>
		/// Settings file currently in use. Null means none has been chosen yet, so
		/// GetSettingsDbFilename falls back to the local file.
		/// </summary>
		private string SettingsFile;
		private string LocalSettingsDir;
		
		/// <summary>
		/// One fixed password for the settings file. The record databases instead get a password
		/// derived from the IC or database name in CreateDbPass.
		/// </summary>
		private const string DB_PASS = ";Password=<SETTINGS_DB_PASSWORD>";
        private const string SHARED_MODE = ";Connection=shared"; // LiteDB 5: the v4 key Mode=Shared is ignored
		private const string READONLY_MODE = ";Connection=shared;ReadOnly=true"; // LiteDB 5: the v4 key Mode=ReadOnly is ignored
		/// <summary>
		/// Number of days an Upgates cache entry is kept after its order's pickup date
		/// (Svoz.date_internal) before DeleteFinishedUpgatesOrderCache may remove it.
		/// </summary>
		private const int UPGATES_CACHE_KEEP_DAYS_AFTER_SVOZ = 7;

		public DbLite()
		{
			// The returned path is kept as the directory of the local Settings.db and is used by
			// GetLocalSettingsDbDir.
			LocalSettingsDir = CreateDirectory(Consts.SETTINGS_DIR, DB_DIR, true, true, true);
			// Makes LiteDB store Record.RecordAggregated as a reference into the "Aggregated"
			// collection instead of an embedded copy. This is why reads must call Include(x =>
			// x.RecordAggregated) to get the full aggregate, and why saving a record does not
			// write the aggregate's own fields.
			BsonMapper.Global.Entity<Record>().DbRef(x => x.RecordAggregated, "Aggregated");
		}


		#region PRIPOJENI K DB

		// Uzavření databází profilu
		public void Dispose()
		{
			// Only clears the four database file paths kept on frm1.DbObj. Any exception from
			// these calls is discarded.
			try
			{
				CloseOrdersDb();
				CloseInvoicesDb();
				CloseVydejkyDb();
				CloseIndividualDb();
			}
			catch (Exception) { }
		}

		// finalizační destruktor - připojení se uzavře při destrukci
		~DbLite()
		{
			// Does the same clearing as Dispose when the garbage collector finalizes the object.
			try
			{
				CloseOrdersDb();
				CloseInvoicesDb();
				CloseVydejkyDb();
				CloseIndividualDb();
			}
			catch (Exception) { }
		}


		/// <summary>
		/// Disposes a settings connection opened by CreateSettingsDbUsing. A null argument is
		/// allowed and does nothing.
		/// </summary>
		private void CloseSettingsDbUsing(LiteDatabase SettDb)
		{
			SettDb?.Dispose();
			SettDb = null;
		}

		// Zavře soubor databaze (do profilu)
		public void CloseInvoicesDb()
		{
			// Closing only forgets the file path. The next CreateInvoicesDb sees the empty path
			// and builds the connection strings again. The same holds for the three methods below.
			if (frm1.DbObj != null)
				frm1.DbObj.ActualInvoicesDbFile = null;
		}

		public void CloseOrdersDb()
		{
			if (frm1.DbObj != null)
				frm1.DbObj.ActualOrdersDbFile = null;
		}

		public void CloseVydejkyDb()
		{
			if (frm1.DbObj != null)
				frm1.DbObj.ActualVydejkyDbFile = null;
		}

		public void CloseIndividualDb()
		{
			if (frm1.DbObj != null)
				frm1.DbObj.ActualIndividualDbFile = null;
		}


		/// <summary>
		/// Vymaže připojovací řetězce k databázím profilu
		/// </summary>
		public void ZapomenPripojeniKDatabazimProfilu()
		{
			// Each chained assignment empties both the read-write and read-only string. Later
			// reads and writes throw in DbGetConnectionString until a Create*Db rebuilds them.
			// Create*Db only rebuilds when the matching Actual*DbFile is also empty, so the
			// Close*Db methods have to run as well.
			OrdersConnectionString = OrdersConnectionStringReadonly = "";
			InvoicesConnectionString = InvoicesConnectionStringReadonly = "";
			VydejkyConnectionString = VydejkyConnectionStringReadonly = "";
			IndividualConnectionString = IndividualConnectionStringReadonly = "";
		}


		#endregion PRIPOJENI K DB


		#region FUNKCE DB


		/// <summary>
		/// Deletes picked-up records whose pickup date is older than DateInterval days, together
		/// with the aggregates that match the same filter and those aggregates' child records. It
		/// returns the number of deleted records. Any failure, including a missing database,
		/// becomes one "probably does not exist" exception.
		/// </summary>
		public int DeleteRecordsFromDbByDate(int DateInterval, Db.DbType database)
		{
			try
			{
				using (var OrdDb = CreateDb(DbGetConnectionString(database, false)))
				{
					ILiteCollection<Record> OrdCol = GetCollectionUsing(database, OrdDb)
						?? throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");

					// One extra day is subtracted. For example, DateInterval 30 removes pickups
					// more than 31 days before now.
					DateTime LimitDate = DateTime.Now.AddDays(-1 * DateInterval - 1);
					// LiteDB 5 cannot translate DateTime.MinValue inside the expression; a captured local works.
					DateTime MinDate = DateTime.MinValue;

					// A record counts as picked up when it has a Svoz with a positive order_id or
					// a non-empty order_id_v2, and a real pickup date that is later than
					// DateTime.MinValue and earlier than LimitDate.
					System.Linq.Expressions.Expression<Func<Record, bool>> Exp = x => x.Svoz != null && (x.Svoz.order_id > 0 || (x.Svoz.order_id_v2 != null && x.Svoz.order_id_v2 != "")) && x.Svoz.date_internal != null && x.Svoz.date_internal > MinDate && x.Svoz.date_internal < LimitDate;
					// Skip 0 and limit Int32.MaxValue return every match in one list.
					List<Record> RecordsToDelete = OrdCol.Find(Exp, 0, Int32.MaxValue)?.ToList();

					ILiteCollection<RecordAggregated> AggregatedCol = GetAggregatedCollection(database, OrdDb);
					if (AggregatedCol != null)
					{
						// The same filter, passed through Db.ConvertExpressionToRecordAggregated,
						// selects aggregates. Their children are added to the delete list, so a
						// joined shipment's records are removed with it even when they do not
						// match the filter themselves.
						List<RecordAggregated> ListOfAggr = AggregatedCol.Find(Db.ConvertExpressionToRecordAggregated(Exp), 0, Int32.MaxValue)?.ToList();
						RecordsToDelete = ReadChildrenRecordsAndMergeWithMainList(RecordsToDelete, ListOfAggr, OrdCol);

						// The aggregates are deleted by their AggregatedId keys in one DeleteMany
						// call, before the records that referenced them.
						if (ListOfAggr != null && ListOfAggr.Count() > 0)
							AggregatedCol.DeleteMany(Query.In("_id", ListOfAggr.Select(x => new BsonValue(x.AggregatedId)).ToArray()));
					}

					// The return value counts only the deleted records, not the deleted
					// aggregates.
					return OrdCol.DeleteMany(Query.In("_id", RecordsToDelete?.Select(x => new BsonValue(x.Id))?.ToArray()));
				}
			}
			catch (Exception) { throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje."); }
		}

		/// <summary>
		/// LiteDB's Rebuild rewrites the file and gives up free pages, so the file shrinks after
		/// mass deletes. It needs the read-write connection string. The three methods below do the
		/// same for the other databases.
		/// </summary>
		public void ShrinkInvoicesDb()
		{
			using (var InvDb = CreateDb(DbGetConnectionString(Db.DbType.Invoices, false)))
			{
				if (InvDb == null) return;

				InvDb.Rebuild();
			}
		}

		public void ShrinkOrdersDb()
		{
			using (var OrdDb = CreateDb(DbGetConnectionString(Db.DbType.Orders, false)))
			{
				if (OrdDb == null) return;

				OrdDb.Rebuild();
			}
		}

		public void ShrinkVydejkyDb()
		{
			using (var VydejDb = CreateDb(DbGetConnectionString(Db.DbType.Vydejky, false)))
			{
				if (VydejDb == null) return;

				VydejDb.Rebuild();
			}
		}

		public void ShrinkIndividualDb()
		{
			using (var IndivDb = CreateDb(DbGetConnectionString(Db.DbType.Individual, false)))
			{
				if (IndivDb == null) return;

				IndivDb.Rebuild();
			}
		}

		public void ShrinkSettingsDbUsing()
		{
			// Opens the settings file without creating its collections and rebuilds it through the
			// private overload.
			using (var SetDb = CreateSettingsDbUsing(false))
				ShrinkSettingsDbUsing(SetDb);
		}

		/// <summary>
		/// Only a DbLiteSoubor instance is rebuilt. For any other LiteDatabase, or for null,
		/// nothing happens.
		/// </summary>
		private void ShrinkSettingsDbUsing(LiteDatabase db)
		{
			(db as DbLiteSoubor)?.Rebuild();
		}

		/// <summary>
		/// The password is the SimplerAES encryption of the input, so the same IC or database name
		/// gives the same password each time a file is opened. An empty or null input gives an
		/// empty string, which means a connection string with no password.
		/// </summary>
		private string CreateDbPass(string input)
		{
			string pass = "";
			if (!string.IsNullOrEmpty(input))
			{
				SimplerAES IcEncrypt = new SimplerAES();
				pass = ";Password=" + IcEncrypt.Encrypt(input);
			}
			return pass;
		}

		/// <summary>
		/// Returns the stored connection string for one database. It throws a user-facing message
		/// naming that database when Create*Db has not filled the string yet, for example after
		/// ZapomenPripojeniKDatabazimProfilu.
		/// </summary>
		private string DbGetConnectionString(Db.DbType dbType, bool OpenDbReadonly)
		{
            string con = "";
			switch (dbType)
            {
                case Db.DbType.Orders:
                    con = OpenDbReadonly ? OrdersConnectionStringReadonly : OrdersConnectionString;
                    break;

                case Db.DbType.Invoices:
                    con = OpenDbReadonly? InvoicesConnectionStringReadonly : InvoicesConnectionString;
                    break;

                case Db.DbType.Vydejky:
                    con = OpenDbReadonly ? VydejkyConnectionStringReadonly : VydejkyConnectionString;
                    break;

                case Db.DbType.Individual:
                    con = OpenDbReadonly ? IndividualConnectionStringReadonly : IndividualConnectionString;
                    break;
            }
            if (string.IsNullOrEmpty(con))
            {
				// Picks the Czech label for the message. Any type other than the first three gets
				// the individual-shipments label.
				string StrDbType = dbType == Db.DbType.Vydejky ? "výdejek" :
					(dbType == Db.DbType.Invoices ? "faktur" :
					(dbType == Db.DbType.Orders ? "objednávek" : "samostatných zásilek"));

                throw new Exception("Databáze " + StrDbType + " není založená. Zkontrolujte v nastavení profilu napojení na datový zdroj (IČ, název atd.) a datový adresář.");
            }

            return con;
		}

		/// <summary>
		/// Builds the file path as SelectedDbDir plus GetStringHash(DbName), an underscore and the
		/// type's file name, which gives a path of the form
		/// "&lt;dir&gt;\&lt;hash&gt;_orders_bb.db". A type outside the four known ones leaves only
		/// the hash and the underscore.
		/// </summary>
		private string DbGetFile(string DbName, string SelectedDbDir, Db.DbType dbType)
		{
			string Dir = "";
			
			if (dbType == Db.DbType.Orders)
				Dir = ORDERS_DB_FILE_NAME;
			else if (dbType == Db.DbType.Invoices)
				Dir = INVOICES_DB_FILE_NAME;
			else if (dbType == Db.DbType.Vydejky)
				Dir = VYDEJKY_DB_FILE_NAME;
			else if (dbType == Db.DbType.Individual)
				Dir = INDIVIDUAL_DB_FILE_NAME;

			return System.IO.Path.Combine(SelectedDbDir, Functions.GetStringHash(DbName) + "_" + Dir);
		}

		/// <summary>
		/// Gives the read-write and read-only forms of one connection string. For a file F and IC X
		/// both start with "Filename=F;Password=&lt;encrypted X&gt;". The first ends in
		/// ";Connection=shared" and the second in ";Connection=shared;ReadOnly=true".
		/// </summary>
		private (string, string) DbMakeConnectionString(string IC, string File)
		{
			string ConnectionString = "Filename=" + File + CreateDbPass(IC);
			return (ConnectionString + SHARED_MODE, ConnectionString + READONLY_MODE);
		}
		
		/// <summary>
		/// Every record and settings connection in this class is opened here through
		/// DbLiteSoubor.Otevri. The result is used as a LiteDatabase throughout.
		/// </summary>
		private DbLiteSoubor CreateDb(string ConnectionString)
		{
			return DbLiteSoubor.Otevri(ConnectionString); // Mono: one stream per file, see DbLiteSoubor
		}

		/// <summary>
		/// The IC and year are joined with an underscore before encryption. The file name therefore
		/// changes with the year while the password, which uses the IC alone, does not.
		/// </summary>
		private string EncryptIcAndYear(string IC, string Year)
		{
			SimplerAES IcEncrypt = new SimplerAES();
			return IcEncrypt.Encrypt(IC + "_" + Year);
		}

		public void CreateInvoicesDb(string IC, string Year, string SelectedDbDir)
		{
			if (string.IsNullOrEmpty(IC))
				throw new Exception("Není zadáno IČ účetní jednotky.");

			if (string.IsNullOrEmpty(Year))
				throw new Exception("Není zadán rok jednotky.");

			if (string.IsNullOrEmpty(SelectedDbDir))
				throw new Exception("Není vybraný datový adresář pro faktury.");

			// ActualDatabase is switched to invoices even when the file is already known, so later
			// calls that read ActualDatabase target invoices after this method.
			frm1.DbObj.ActualDatabase = Db.DbType.Invoices;
			// Runs only the first time for a profile. While ActualInvoicesDbFile is set, the
			// existing connection strings are kept and nothing is opened.
			if (string.IsNullOrEmpty(frm1.DbObj.ActualInvoicesDbFile))
			{
				string file = DbGetFile(EncryptIcAndYear(IC, Year), SelectedDbDir, frm1.DbObj.ActualDatabase);
				(InvoicesConnectionString, InvoicesConnectionStringReadonly) = DbMakeConnectionString(IC, file);
				// Opening the connection creates the file if it does not exist.
				// CreateCollectionsUsing then ensures the indexes, which LiteDB skips when they
				// already exist.
				using (var Db = CreateDb(InvoicesConnectionString))
				{
					CreateCollectionsUsing(Db, frm1.DbObj.ActualDatabase);
				}
				// The path is stored only after the file was opened without an exception. The
				// existence check below then reports a file that still did not appear on disk.
				frm1.DbObj.ActualInvoicesDbFile = file;

				if (!(System.IO.File.Exists(frm1.DbObj.ActualInvoicesDbFile)))
					throw new Exception("Nepodařilo se založit datový soubor pro faktury.");
			}
		}

		/// <summary>
		/// Same steps as CreateInvoicesDb, for the orders file and with ActualDatabase set to
		/// Orders.
		/// </summary>
		public void CreateOrdersDb(string IC, string Year, string SelectedDbDir)
		{
			if (string.IsNullOrEmpty(IC))
				throw new Exception("Není zadáno IČ účetní jednotky.");

			if (string.IsNullOrEmpty(Year))
				throw new Exception("Není zadán rok jednotky.");

			if (string.IsNullOrEmpty(SelectedDbDir))
				throw new Exception("Není vybraný datový adresář pro objednávky.");

			frm1.DbObj.ActualDatabase = Db.DbType.Orders;
			if (string.IsNullOrEmpty(frm1.DbObj.ActualOrdersDbFile))
			{
				string file = DbGetFile(EncryptIcAndYear(IC, Year), SelectedDbDir, frm1.DbObj.ActualDatabase);
				(OrdersConnectionString, OrdersConnectionStringReadonly) = DbMakeConnectionString(IC, file);
				using (var Db = CreateDb(OrdersConnectionString))
				{
					CreateCollectionsUsing(Db, frm1.DbObj.ActualDatabase);
				}
				frm1.DbObj.ActualOrdersDbFile = file;

				if (!(System.IO.File.Exists(frm1.DbObj.ActualOrdersDbFile)))
					throw new Exception("Nepodařilo se založit datový soubor pro objednávky.");
			}
		}

		/// <summary>
		/// Same steps as CreateInvoicesDb, for the vydejky file and with ActualDatabase set to
		/// Vydejky.
		/// </summary>
		public void CreateVydejkyDb(string IC, string Year, string SelectedDbDir)
        {
			if (string.IsNullOrEmpty(IC))
				throw new Exception("Není zadáno IČ účetní jednotky.");

			if (string.IsNullOrEmpty(Year))
				throw new Exception("Není zadán rok jednotky.");

			if (string.IsNullOrEmpty(SelectedDbDir))
				throw new Exception("Není vybraný datový adresář pro výdejky.");

			frm1.DbObj.ActualDatabase = Db.DbType.Vydejky;
			if (string.IsNullOrEmpty(frm1.DbObj.ActualVydejkyDbFile))
			{
				string file = DbGetFile(EncryptIcAndYear(IC, Year), SelectedDbDir, frm1.DbObj.ActualDatabase);
				(VydejkyConnectionString, VydejkyConnectionStringReadonly) = DbMakeConnectionString(IC, file);
				using (var Db = CreateDb(VydejkyConnectionString))
				{
					CreateCollectionsUsing(Db, frm1.DbObj.ActualDatabase);
				}
				frm1.DbObj.ActualVydejkyDbFile = file;

				if (!(System.IO.File.Exists(frm1.DbObj.ActualVydejkyDbFile)))
					throw new Exception("Nepodařilo se založit datový soubor pro výdejky.");
			}
		}

		/// <summary>
		/// Unlike the three methods above, this one leaves ActualDatabase unchanged. It derives
		/// both the file name and the password from DbName alone, without a year. The individual
		/// read and write methods name their database directly, so they do not depend on
		/// ActualDatabase.
		/// </summary>
		public void CreateIndividualDb(string DbName, string SelectedDbDir)
		{
			if (string.IsNullOrEmpty(DbName))
				throw new Exception("Není zadán název databáze.");

			if (string.IsNullOrEmpty(SelectedDbDir))
				throw new Exception("Není vybraný datový adresář pro individuální zásilky.");

			if (string.IsNullOrEmpty(frm1.DbObj.ActualIndividualDbFile))
			{
				string file = DbGetFile(DbName, SelectedDbDir, Db.DbType.Individual);
				(IndividualConnectionString, IndividualConnectionStringReadonly) = DbMakeConnectionString(DbName, file);
				using (var db = CreateDb(IndividualConnectionString))
				{
					CreateCollectionsUsing(db, Db.DbType.Individual);
				}
				frm1.DbObj.ActualIndividualDbFile = file;

				if (!(System.IO.File.Exists(frm1.DbObj.ActualIndividualDbFile)))
					throw new Exception("Nepodařilo se založit datový soubor pro individuální zásilky.");
			}
		}

		/// <summary>
		/// Ensures the query indexes on the record collection and on the shared "Aggregated"
		/// collection of one database file.
		/// </summary>
		private void CreateCollectionsUsing(LiteDatabase db, Db.DbType dbType)
		{
			var col = GetCollectionUsing(dbType, db);
			// Hash is a unique index everywhere except in the individual database. Inserting a
			// second record with the same Hash into orders, invoices or vydejky makes LiteDB
			// throw.
			if (dbType != Db.DbType.Individual)
				col.EnsureIndex(x => x.Hash, true);
			col.EnsureIndex(x => x.UserId);
            col.EnsureIndex(x => x.Svoz.date_internal);
            col.EnsureIndex(x => x.PackageDelivered);
            col.EnsureIndex(x => x.DateCreated);
			col.EnsureIndex(x => x.ProfileName);

			var colAggr = GetAggregatedCollection(dbType, db);
			colAggr.EnsureIndex(x => x.Svoz.date_internal);
			colAggr.EnsureIndex(x => x.PackageDelivered);
			colAggr.EnsureIndex(x => x.DateCreated);
			colAggr.EnsureIndex(x => x.ProfileName);
		}

		/// <summary>
		/// GetCollection&lt;Settings&gt;() without a name uses the type name, so this is the same
		/// "Settings" collection that GetSettingsCollectionUsing opens by name.
		/// </summary>
		private void CreateSettingsCollectionsUsing(LiteDatabase SetDb)
		{
			var cols = SetDb.GetCollection<Settings>();
			// After the UserId index is dropped, ReadAllProfiles' query by UserId scans the
			// collection.
			cols.DropIndex("UserId");
			// ProfileName is unique, so inserting a second profile with the same name throws.
			cols.EnsureIndex(x => x.ProfileName, true);
		}

		private ILiteCollection<Settings> GetSettingsCollectionUsing(LiteDatabase SetDb)
		{
			return SetDb.GetCollection<Settings>("Settings");
		}

		private ILiteCollection<SettingsLocal> GetSettingsLocalCollection(LiteDatabase SetDb)
		{
			return SetDb.GetCollection<SettingsLocal>("SettingsLocal");
		}

		public string GetLocalSettingsDbDir()
		{
			return LocalSettingsDir;
		}

		/// <summary>
		/// The local settings file is always Settings.db inside the directory chosen in the
		/// constructor.
		/// </summary>
		public string GetLocalSettingsDbFilename()
		{
			return System.IO.Path.Combine(GetLocalSettingsDbDir(), SETTINGS_FILE_NAME);
		}

		public void EmptySettingsDbFilename()
		{
			SettingsFile = null;
		}

		/// <summary>
		/// Vraci cestu a nazev souboru na disku, kde je ulozen soubor s nastavenim (Settings.db).
		/// Pokud uz je nazev souboru nastaveny, vrati ho, jinak vrati lokalni soubor.
		/// </summary>
		public string GetSettingsDbFilename()
		{
			// Once a file has been set, through SetSettingsDbFilename or any CreateSettingsDbUsing
			// call, it is returned until EmptySettingsDbFilename clears it.
			if (SettingsFile != null)
				return SettingsFile;

			return GetLocalSettingsDbFilename();
		}


		/// <summary>
		/// Pins the current answer of GetSettingsDbFilename, which is the local file when none has
		/// been set. Later calls do not change a path that is already set.
		/// </summary>
		public void SetSettingsDbFilename()
		{
			if (SettingsFile == null)
				SettingsFile= GetSettingsDbFilename();
		}

		/// <summary>
		/// Joins the path, the fixed password and shared mode, in the form
		/// "Filename=&lt;path&gt;;Password=...;Connection=shared".
		/// </summary>
		private string SettingDbGetConnectionString(string SetFile)
		{
			return "Filename=" + SetFile + DB_PASS + SHARED_MODE;
		}

		/// <summary>
		/// Vraci pripojeni do souboru s nastavenim (Settings.db).
		/// </summary>
		/// <returns></returns>
		public LiteDatabase CreateSettingsDbUsing(bool CreateCollection)
		{
			// Opens the settings file, optionally creating its collections. When opening fails, it
			// asks the user whether to start over. Yes renames the broken file and opens a fresh
			// one, and No ends the process. The path is pinned here, so every later settings call
			// uses the same file until EmptySettingsDbFilename.
			SettingsFile = GetSettingsDbFilename();

			LiteDatabase SetDb = null;
			try
			{
				// An exception from opening or from creating collections lands in the catch below.
				// In that case SetDb is either still null or holds a connection that
				// CreateSettingsCollectionsUsing failed on.
				SetDb = CreateDb(SettingDbGetConnectionString(SettingsFile));
				if (CreateCollection)
					CreateSettingsCollectionsUsing(SetDb);
			}
			catch (Exception ex)
			{
				// Button2 (No) is the default button, so pressing Enter does not wipe the
				// settings.
				var res = MessageBox.Show("Nepodařilo se nahrát soubor '" + SettingsFile + "' s uloženým nastavením." + Environment.NewLine
					+ "Chyba:  " + ex.Message + Environment.NewLine + Environment.NewLine + "Chcete pokračovat s prázdným nastavením?"
					+ Environment.NewLine + Environment.NewLine + "Ano - vymaže se veškeré původní nastavení a všechno budete muset nastavovat znovu." + Environment.NewLine
					+ "Ne - program se ukončí a při příštím spuštění bude pravděpodobně hlásit stejnou chybu." + Environment.NewLine + Environment.NewLine
					+ "Pro možné řešení této chyby mě prosím kontaktujte na tel. 000000000 nebo e-mail podpora@support.example",
					"Chyba při načtení nastavení", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2);

				// On Yes, the broken file is kept under a new name rather than deleted, and a new
				// empty file with collections is opened in its place.
				if (res == DialogResult.Yes)
				{
					try
					{
						CloseSettingsDbUsing(SetDb);
						// The suffix is ".error" plus a number from 100 to 998 (the upper bound of
						// Next is exclusive), for example "Settings.db.error417". An existing file
						// with the same name makes Move throw, which shows the second dialog.
						System.IO.File.Move(SettingsFile, SettingsFile + ".error" + new Random().Next(100, 999).ToString());

						// The nested call opens the new file with collections created and its
						// connection is returned to the caller.
						SetDb = CreateSettingsDbUsing(true);
					}
					catch (Exception)
					{
						MessageBox.Show("Nepodařilo se vytvořit nový soubor '" + SettingsFile + "' s nastavením.", "Chyba při vytvoření souboru",  MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				else if (res == DialogResult.No)
				{
					// On No, the connection is closed before the process is killed. Kill does not
					// return, so the code after the dialog does not run.
					CloseSettingsDbUsing(SetDb);
					System.Diagnostics.Process.GetCurrentProcess().Kill();
				}
			}
			// The returned connection is owned by the caller, which disposes it in its using
			// block. It is null when the file could not be opened and no new one was created.
			return SetDb;
		}


		/// <summary>
		/// Ulozi do databaze nastaveni.
		/// </summary>
		public bool SaveSettingsLocal(SettingsLocal sett)
		{
			// Inserts the local settings when they have no Id yet and writes the new Id back to
			// the object. Otherwise it upserts by the existing Id. It returns false when the
			// insert returns an Id of zero or less.
			bool b = false;

			using (LiteDatabase db = CreateSettingsDbUsing(false))
			{
				ILiteCollection<SettingsLocal> col = GetSettingsLocalCollection(db);

				// Id 0 or a negative Id counts as new. LiteDB assigns an automatic Id on insert.
				if (sett.Id <= 0)
				{
					int i = col.Insert(sett);
					if (i > 0)
					{
						sett.Id = i;
						b = true;
					}
					else
						b = false;
				}
				else
				{
					b = col.Upsert(sett);
				}
			}
			return b;
		}

		/// <summary>
		/// Nacte lokalni nastaveni z kolekce SettingsLocal v souboru s nastavenim
		/// </summary>
		public SettingsLocal ReadSettingsLocal()
		{
			// Returns the first document of "SettingsLocal", or null when the collection is empty.
			// The new SettingsLocal created first is replaced by that result in every case.
			SettingsLocal s = new SettingsLocal();
			using (LiteDatabase db = CreateSettingsDbUsing(false))
			{
				// The file is expected to hold at most one local settings document, because only
				// the first is read.
				s = GetSettingsLocalCollection(db)?.FindAll()?.FirstOrDefault();
			}
			return s;
		}

		/// <summary>
		/// Ulozi do databaze nastaveni.
		/// </summary>
		public bool SaveSettings(Settings sett, bool ForceInsert = false)
		{
			// Saves one profile with its secrets stored only in encrypted fields. The plain values
			// are blanked on the object before writing and restored in finally, so the caller's
			// object keeps usable values even when the write throws.
			string s1 = "", s2 = "", passSmtp = "", appToken = "";

			// balikobot API klouc
			if (sett.BalikobotSettings.ContainsKey(frm1.TxtBbApiKey.Name))
			{
				// udelam sifrovani klice, aby nebyl viditelny v settings.db
				sett.BalikobotSettings["bb_key_encrypted"] = Functions.EncryptString(sett.BalikobotSettings[frm1.TxtBbApiKey.Name]);
				// The plain key is kept in s1, then set to an empty string so that only
				// "bb_key_encrypted" carries the key in the file.
				s1 = sett.BalikobotSettings[frm1.TxtBbApiKey.Name];
				sett.BalikobotSettings[frm1.TxtBbApiKey.Name] = "";
			}

			// heslo do pohody
			if (sett.PohodaSettings.ContainsKey(frm1.txtPohodaPass.Name))
			{
				// udelam sifrovani hesla do pohody
				sett.PohodaSettings["pohoda_pass_encrypted"] = Functions.EncryptString(sett.PohodaSettings[frm1.txtPohodaPass.Name]);
				s2 = sett.PohodaSettings[frm1.txtPohodaPass.Name];
				sett.PohodaSettings[frm1.txtPohodaPass.Name] = "";
			}

			// SMTP heslo pro odesilani emailu
			sett.EmailSettings.SmtpPasswordEncrypted = Functions.EncryptString(sett.EmailSettings.SmtpPassword);
			// The SMTP password and SMS token are encrypted unconditionally, so EmailSettings and
			// SmsSettings must not be null.
			passSmtp = sett.EmailSettings.SmtpPassword;
			sett.EmailSettings.SmtpPassword = "";
			
			// Token SMS hostingu
			sett.SmsSettings.ApplicationTokenEncrypted = Functions.EncryptString(sett.SmsSettings.ApplicationToken);
			appToken = sett.SmsSettings.ApplicationToken;
			sett.SmsSettings.ApplicationToken = "";

			// Upgates nastaveni
			string sUser = "", sPass = "", sCode = "";
			// A profile without Upgates settings skips this block, and the finally block skips
			// restoring it in the same way.
			if (sett.Upgates != null)
			{
				sett.Upgates.APIUserEncryptedAes = Functions.EncryptString(sett.Upgates.APIUser);
				sUser = sett.Upgates.APIUser;
				sett.Upgates.APIUser = "";

				sett.Upgates.APIPassEncryptedAes = Functions.EncryptString(sett.Upgates.APIPass);
				sPass = sett.Upgates.APIPass;
				sett.Upgates.APIPass = "";

				sett.Upgates.PairingCodeEncryptedAes = Functions.EncryptString(sett.Upgates.PairingCode);
				sCode = sett.Upgates.PairingCode;
				sett.Upgates.PairingCode = "";
			}

			// BalikobotData (the carrier code list, kept in its own file) is not written into the
			// settings file; it is put back in finally, so the caller's object keeps it.
			Dictionary<string, Shipper> bbData = sett.BalikobotData;
			// Set to null so the serializer leaves it out of the document. The local reference
			// brings it back afterwards.
			sett.BalikobotData = null;

			// The try block covers only the write, while the finally block runs on every path out
			// of it, including the early returns in the ForceInsert branch.
			try
			{
				using (LiteDatabase db = CreateSettingsDbUsing(false))
				{
					ILiteCollection<Settings> col = GetSettingsCollectionUsing(db);

					// ForceInsert always adds a new document and then writes the assigned Id,
					// including its string form, back to the profile. A duplicate ProfileName
					// makes the unique index throw.
					if (ForceInsert)
					{
						int i = col.Insert(sett);
						if (i > 0)
						{
							sett.Id = i;
							sett.UpdateStringIdWithId();
							return true;
						}
						else
							return false;
					}
					// Without ForceInsert, the profile replaces the document with the same Id or
					// is inserted when none exists.
					return col.Upsert(sett);
				}
			}
			finally
			{
				// vratim puvodni nastaveni, aby zustaly sifrovany jen v db
				sett.BalikobotSettings[frm1.TxtBbApiKey.Name] = s1;
				// These indexer assignments add the key with an empty value when the dictionary
				// did not have it before the save.
				sett.PohodaSettings[frm1.txtPohodaPass.Name] = s2;
				sett.EmailSettings.SmtpPassword = passSmtp;
				sett.SmsSettings.ApplicationToken = appToken;
				sett.BalikobotData = bbData;
				if (sett.Upgates != null)
				{
					sett.Upgates.APIUser = sUser;
					sett.Upgates.APIPass = sPass;
					sett.Upgates.PairingCode = sCode;	
				}
			}
		}

		/// <summary>
		/// Vrati ze souboru databaze nastaveni vsechny profily
		/// </summary>
		public List<Settings> ReadAllProfiles(int UserId)
		{
			// Loads every profile with the given UserId and decrypts its secrets in place, so the
			// returned objects carry plain values ready for the form.
			List<Settings> Sets = new List<Settings>();

			using (LiteDatabase db = CreateSettingsDbUsing(false))
			{
				IEnumerable<Settings> t = GetSettingsCollectionUsing(db)?.Find(Query.EQ("UserId", UserId), 0, int.MaxValue);

				if (t != null)
				{
					foreach (Settings sett in t)
					{
						// The "bb_key_encrypted" entry takes priority. When it is missing, the
						// value stored under the plain key is itself passed through DecryptString.
						if (sett.BalikobotSettings.ContainsKey("bb_key_encrypted"))
							sett.BalikobotSettings[frm1.TxtBbApiKey.Name] = Functions.DecryptString(sett.BalikobotSettings["bb_key_encrypted"]);
						else if (sett.BalikobotSettings.ContainsKey(frm1.TxtBbApiKey.Name))
							sett.BalikobotSettings[frm1.TxtBbApiKey.Name] = Functions.DecryptString(sett.BalikobotSettings[frm1.TxtBbApiKey.Name]);

						if (sett.PohodaSettings.ContainsKey("pohoda_pass_encrypted"))
							sett.PohodaSettings[frm1.txtPohodaPass.Name] = Functions.DecryptString(sett.PohodaSettings["pohoda_pass_encrypted"]);
						else if (sett.PohodaSettings.ContainsKey(frm1.txtPohodaPass.Name))
							sett.PohodaSettings[frm1.txtPohodaPass.Name] = Functions.DecryptString(sett.PohodaSettings[frm1.txtPohodaPass.Name]);

						// An empty encrypted field falls back to decrypting the plain SmtpPassword
						// field. The SMS token below follows the same rule.
						if (!string.IsNullOrEmpty(sett.EmailSettings.SmtpPasswordEncrypted))
							sett.EmailSettings.SmtpPassword = Functions.DecryptString(sett.EmailSettings.SmtpPasswordEncrypted);
						else
							sett.EmailSettings.SmtpPassword = Functions.DecryptString(sett.EmailSettings.SmtpPassword);

						if (!string.IsNullOrEmpty(sett.SmsSettings.ApplicationTokenEncrypted))
							sett.SmsSettings.ApplicationToken = Functions.DecryptString(sett.SmsSettings.ApplicationTokenEncrypted);
						else
							sett.SmsSettings.ApplicationToken = Functions.DecryptString(sett.SmsSettings.ApplicationToken);

						// Upgates fields are decrypted only when their encrypted counterpart is
						// non-empty, and only when the profile has Upgates settings.
						DecryptUpgatesFields(sett);

						Sets.Add(sett);
					}
				}
			}
			return Sets;
		}


		/// <summary>
		/// Vrati ze souboru databaze nastaveni jeden konkretni profil
		/// </summary>
		public Settings ReadProfileByName(string name)
		{
			// Loads one profile by name with the same decryption as ReadAllProfiles. It returns
			// null when no profile has that name.
			Settings sett = null;
			
			using (LiteDatabase db = CreateSettingsDbUsing(false))
			{
				// ProfileName has a unique index, so at most one document matches.
				sett = GetSettingsCollectionUsing(db)?.FindOne(Query.EQ("ProfileName", name));

				if (sett != null)
				{
					if (sett.BalikobotSettings.ContainsKey("bb_key_encrypted"))
						sett.BalikobotSettings[frm1.TxtBbApiKey.Name] = Functions.DecryptString(sett.BalikobotSettings["bb_key_encrypted"]);
					else if (sett.BalikobotSettings.ContainsKey(frm1.TxtBbApiKey.Name))
						sett.BalikobotSettings[frm1.TxtBbApiKey.Name] = Functions.DecryptString(sett.BalikobotSettings[frm1.TxtBbApiKey.Name]);

					if (sett.PohodaSettings.ContainsKey("pohoda_pass_encrypted"))
						sett.PohodaSettings[frm1.txtPohodaPass.Name] = Functions.DecryptString(sett.PohodaSettings["pohoda_pass_encrypted"]);
					else if (sett.PohodaSettings.ContainsKey(frm1.txtPohodaPass.Name))
						sett.PohodaSettings[frm1.txtPohodaPass.Name] = Functions.DecryptString(sett.PohodaSettings[frm1.txtPohodaPass.Name]);

					if (!string.IsNullOrEmpty(sett.EmailSettings.SmtpPasswordEncrypted))
						sett.EmailSettings.SmtpPassword = Functions.DecryptString(sett.EmailSettings.SmtpPasswordEncrypted);
					else
						sett.EmailSettings.SmtpPassword = Functions.DecryptString(sett.EmailSettings.SmtpPassword);

					if (!string.IsNullOrEmpty(sett.SmsSettings.ApplicationTokenEncrypted))
						sett.SmsSettings.ApplicationToken = Functions.DecryptString(sett.SmsSettings.ApplicationTokenEncrypted);
					else
						sett.SmsSettings.ApplicationToken = Functions.DecryptString(sett.SmsSettings.ApplicationToken);

					DecryptUpgatesFields(sett);
				}
			}

			return sett;
		}


		/// <summary>
		/// Vrati true, pokud se podarilo smazat zvoleny profil (nastaveni) z databaze.
		/// </summary>
		public bool DeleteProfile(Settings set)
		{
			// Deletes the profile by Id and then rebuilds the settings file on the same connection
			// to shrink it. It returns whether the delete found the document, and rebuild errors
			// do not change that result.
			bool b = false;
			using (LiteDatabase db = CreateSettingsDbUsing(false))
			{
                b = GetSettingsCollectionUsing(db).Delete(set.Id);
				try
				{
					ShrinkSettingsDbUsing(db);
				}
				catch (Exception) { }
			}
            return b;
        }


		/// <summary>
		/// Ulozi veskeri nastaveni do DB.
		/// </summary>
        public void SaveAllProfiles(List<Settings> sets, bool Shrink)
        {
            // Each profile goes through SaveSettings, which opens and closes the settings file for
            // every item. The optional shrink runs once at the end, and its errors are discarded.
            foreach (var s in sets)
            {
                SaveSettings(s);
            }
            if (Shrink)
            {
                try { ShrinkSettingsDbUsing(); } catch (Exception) { }
            }
        }

		/// <summary>
		/// Nacte z DB zaznam podle ID.
		/// </summary>
		public Record ReadRecordById(int id)
		{
			// Reads one record from the current database over the read-only connection, with its
			// aggregate loaded. It returns null when no record has that Id.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, true)))
			{
				var o = GetCollectionUsing(frm1.DbObj.ActualDatabase, db)?.Include(x => x.RecordAggregated)?.FindById(id) ;
				// The string form of the Id is filled from the numeric Id after loading, so
				// StringId matches the stored record.
				o?.UpdateStringIdWithId();
				return o;
			}
		}

		/// <summary>
		/// Loads all records whose Ids are in the set, with their aggregates, and fills their
		/// string Ids. It uses the caller's already open collection instead of opening a
		/// connection.
		/// </summary>
		private List<Record> ReadRecordsByIdMany(ILiteCollection<Record> col, HashSet<int> ListOfIds)
		{
			return Record.UpdateStringIdWithId(col?.Include(x => x.RecordAggregated)?.Find(Query.In("_id", ListOfIds?.Select(x => new BsonValue(x))?.ToArray()), 0, Int32.MaxValue)?.ToList());
		}


		/// <summary>
		/// Nacte z DB zaznam podle hashe dokladu z Pohody.
		/// </summary>
		public Record ReadRecordByPohodaHash(string hash)
		{
			// Finds a record by its Hash in the current database. In the non-individual databases
			// the unique index allows at most one match.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, true)))
			{
				var o = GetCollectionUsing(frm1.DbObj.ActualDatabase, db)?.Include(x => x.RecordAggregated)?.FindOne(Query.EQ("Hash", hash));
				o?.UpdateStringIdWithId();
				return o;
			}
		}


		public List<Record> ReadRecordByPohodaHashMany(List<string> ListOfHash)
		{
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, true)))
			{
				// One In query fetches all requested hashes. Hashes with no record are simply
				// absent from the result, so the result can be shorter than the input list.
				return Record.UpdateStringIdWithId(GetCollectionUsing(frm1.DbObj.ActualDatabase, db)?.Include(x => x.RecordAggregated)?.Find(Query.In("Hash", ListOfHash?.Select(x => new BsonValue(x))?.ToArray()), 0, Int32.MaxValue)?.ToList());
				
			}
		}


		/// <summary>
		/// Each Upgates secret is restored from its encrypted field. An empty encrypted field
		/// leaves the plain field as it was loaded.
		/// </summary>
		private void DecryptUpgatesFields(Settings set)
		{
			if (set?.Upgates == null)
				return;
			if (!string.IsNullOrEmpty(set.Upgates.APIUserEncryptedAes))
				set.Upgates.APIUser = Functions.DecryptString(set.Upgates.APIUserEncryptedAes);
			if (!string.IsNullOrEmpty(set.Upgates.APIPassEncryptedAes))
				set.Upgates.APIPass = Functions.DecryptString(set.Upgates.APIPassEncryptedAes);
			if (!string.IsNullOrEmpty(set.Upgates.PairingCodeEncryptedAes))
				set.Upgates.PairingCode = Functions.DecryptString(set.Upgates.PairingCodeEncryptedAes);
		}

		/// <summary>
		/// The cache key joins the installation scope and the order number, so the same order
		/// number can be cached separately per installation. For example, scope "s1" and order
		/// "1001" give "s1_1001".
		/// </summary>
		private static string UpgatesOrderCacheId(string InstallationScope, string OrderNumber)
		{
			return InstallationScope + "_" + OrderNumber;
		}

		/// <summary>
		/// Nacte z lokalni databaze ulozenou cache objednavek Upgates pro zadana cisla objednavek.
		/// </summary>
		public Dictionary<string, (string Data, DateTime LastUpdateTime)> GetUpgatesOrderCache(string InstallationScope, List<string> OrderNumbers)
		{
			// Returns the cached order JSON and its update time, keyed by order number. Orders
			// without a cache entry, and entries that fail to decrypt or decompress, are left out.
			var result = new Dictionary<string, (string, DateTime)>();

			// An empty or null list returns before any connection is opened, so it needs no orders
			// connection string.
			if (OrderNumbers == null || OrderNumbers.Count() <= 0)
				return result;

			using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Orders, true)))
			{
				// The cache lives in the orders database file as its own collection and is opened
				// here read-only.
				ILiteCollection<UpgatesOrderCacheEntry> col = db.GetCollection<UpgatesOrderCacheEntry>("UpgatesOrderCache");

				// Cache Ids are built with the same scope rule as SaveUpgatesOrderCacheMany, so
				// lookups find what was saved.
				var ids = OrderNumbers.Select(x => new BsonValue(UpgatesOrderCacheId(InstallationScope, x))).ToArray();
				List<UpgatesOrderCacheEntry> cached = col.Find(Query.In("_id", ids), 0, Int32.MaxValue)?.ToList();

				if (cached != null && cached.Count() > 0)
				{
					foreach (var entry in cached)
					{
						try
						{
							// Entries are DPAPI-protected gzip bytes. Decryption comes first, then
							// decompression, which is the reverse of how they are saved.
							byte[] compressed = Functions.DecryptBytesDpapi(entry.CompressedJson);
							if (compressed != null)
								result[entry.OrderNumber] = (DecompressString(compressed), entry.LastUpdateTime);
						}
						catch (Exception)
						{
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Ulozi data objednavek ziskana z Upgates API do cache v databazi objednavek.
		/// </summary>
		public void SaveUpgatesOrderCacheMany(string InstallationScope, Dictionary<string, (string Data, DateTime LastUpdateTime)> Entries)
		{
			// Compresses, encrypts and upserts each entry under its scope-prefixed Id, then prunes
			// old entries on the same connection. Null or empty input does nothing and opens no
			// connection.
			if (Entries != null && Entries.Count() > 0)
			{
				using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Orders, false)))
				{
					ILiteCollection<UpgatesOrderCacheEntry> col = db.GetCollection<UpgatesOrderCacheEntry>("UpgatesOrderCache");

					foreach (var item in Entries)
					{
						// A whole new entry replaces any existing one with the same Id, so the
						// stored LastUpdateTime is always the one passed in.
						var entry = new UpgatesOrderCacheEntry()
						{
							Id = UpgatesOrderCacheId(InstallationScope, item.Key),
							InstallationScope = InstallationScope,
							OrderNumber = item.Key,
							CompressedJson = Functions.EncryptBytesDpapi(CompressString(item.Value.Data)),
							LastUpdateTime = item.Value.LastUpdateTime,
						};
						// Upsert inserts new order numbers and overwrites ones already cached.
						col.Upsert(entry);
					}

					try
					{
						// Aby nerostla cache do nekonecna: po zapisu smazu zaznamy objednavek svezenych pred vice nez 7 dny
						DeleteFinishedUpgatesOrderCache(db, InstallationScope);
					}
					catch (Exception) { }
				}
			}
		}

		/// <summary>
		/// Smaže z Upgates cache záznamy objednávek, které byly svezeny před více než 7 dny a mají číslo dokladu z Pohody.
		/// Volá se nad už otevřeným připojením k db.
		/// </summary>
		private void DeleteFinishedUpgatesOrderCache(LiteDatabase db, string InstallationScope)
		{
			// Example: with 7 kept days, the cutoff is now minus 7 days, and only orders whose
			// pickup date is before it are examined.
			DateTime cutoff = DateTime.Now.AddDays(-1 * UPGATES_CACHE_KEEP_DAYS_AFTER_SVOZ);

			// Nejdřív najdu objednávky staré více než 7 dní
			var ordersCol = db.GetCollection<Record>("Orders");
			// The query reads the "Orders" collection of the same file, whatever the current
			// ActualDatabase is.
			List<Record> candidateOrders = ordersCol?
				.Find(Query.LT("Svoz.date_internal", new BsonValue(cutoff)), 0, Int32.MaxValue)?
				.ToList();

			if (candidateOrders == null || candidateOrders.Count() <= 0)
				return;

			// Vyberu jen svezené, které mají číslo dokladu z Pohody
			List<string> allCreatedOrderNumbers = candidateOrders
				.Where(r => r.Svoz != null && r.Svoz.date_internal > DateTime.MinValue && r.IsSvezeno() && !string.IsNullOrEmpty(r.PohodaNumber))
				.Select(r => r.PohodaNumber)
				.Distinct()
				.ToList();

			// An empty list ends here without opening the cache collection.
			if (allCreatedOrderNumbers.Count() == 0)
				return;

			// Nakonec jejich záznamy smažu z cache
			var cacheCol= db.GetCollection<UpgatesOrderCacheEntry>("UpgatesOrderCache");
			// Cache Ids are built from each record's PohodaNumber under the given scope. Deleting
			// an Id that is not present does nothing.
			foreach (var i in allCreatedOrderNumbers)
				cacheCol.Delete(UpgatesOrderCacheId(InstallationScope, i));
		}

		/// <summary>
		/// Zkomprimuje text
		/// </summary>
		private static byte[] CompressString(string text)
		{
			// A null text is treated as an empty string.
			byte[] data = System.Text.Encoding.UTF8.GetBytes(text ?? "");
			using (var outputStream = new System.IO.MemoryStream())
			{
				// leaveOpen is true so that disposing the gzip stream flushes its last block while
				// the memory stream stays readable. ToArray after the inner using then returns the
				// complete compressed data.
				using (var gzipStream = new System.IO.Compression.GZipStream(outputStream, System.IO.Compression.CompressionMode.Compress, true))
				{
					gzipStream.Write(data, 0, data.Length);
				}
				// The result is the full gzip stream, header included, so DecompressString can
				// read it back.
				return outputStream.ToArray();
			}
		}

		/// <summary>
		/// Zkomprimovaný text rozkomprimuje
		/// </summary>
		private static string DecompressString(byte[] compressed)
		{
			// A null or empty array gives an empty string instead of a gzip format error.
			if (compressed == null || compressed.Length == 0)
				return "";

			using (var inputStream = new System.IO.MemoryStream(compressed))
			using (var gzipStream = new System.IO.Compression.GZipStream(inputStream, System.IO.Compression.CompressionMode.Decompress))
			using (var resultStream = new System.IO.MemoryStream())
			{
				// The whole decompressed stream is copied to memory and decoded as UTF-8, matching
				// CompressString.
				gzipStream.CopyTo(resultStream);
				return System.Text.Encoding.UTF8.GetString(resultStream.ToArray());
			}
		}


		/// <summary>
		/// Fills the current database with sample data. It takes records that have packages but no
		/// creation date, and overwrites every second one with three empty package slots, a new
		/// Svoz, the current time for the creation, print and delivery dates, and the default
		/// profile name.
		/// </summary>
		public void UpdateTestDb()
		{
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, false)))
			{
				ILiteCollection<Record> Col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
				DateTime MinDate = DateTime.MinValue;
				// DateTime.MinValue is captured in a local because LiteDB 5 cannot translate it
				// inside the expression, as in DeleteRecordsFromDbByDate.
				Expression<Func<Record, bool>> Exp1 = x => x.ListOfPackages != null && (x.DateCreated == null || x.DateCreated == MinDate);
				List<Record> TestItems = Col.Find(Exp1, 0, Int32.MaxValue)?.ToList();
				// Keeps odd positions only. From five matches, indexes 1 and 3 are changed.
				List<Record> TestItems2 = TestItems.Where((item, index) => index % 2 != 0).ToList();

				foreach (var i in TestItems2)
				{
					// new Package[3] gives a list of three null entries.
					i.ListOfPackages = new List<Package>(new Package[3]);
					i.Svoz = new Svoz();
					i.DateCreated = DateTime.Now;
					i.DatePrinted = DateTime.Now;
					i.DateDelivered = DateTime.Now;
					i.ProfileName = "Výchozí nastavení";
				}
				Col.Update(TestItems2);
			}
		}

		#endregion FUNKCE DB



		#region ORDERS (element Record == objednávka | zásilka)


		/// <summary>
		/// Vrati true pokud se objednavku podarilo ulozit do databaze.
		/// </summary>
		public bool SaveRecord(Record o, bool SaveActualDatetime)
		{
			// Individual records are saved through SaveIndividiRecord with their address data.
			// Every other database stores a copy without it.
			if (frm1.DbObj.ActualDatabase == Db.DbType.Individual)
				return SaveIndividiRecord(o, SaveActualDatetime);

            // The record is cloned so that DeleteAddressData strips the address only from the copy
            // that is written. The caller's object keeps its address.
            Record oNoAddress = Functions.Clone(o);
            oNoAddress.DeleteAddressData();
            
            // The timestamp and user are set on both the caller's object and the copy, so the
            // object in memory matches what was stored.
            if (SaveActualDatetime)
			{
				// cas posledniho ulozeni Record do databaze
				o.LastSaveDateTimeTicks = oNoAddress.LastSaveDateTimeTicks = DateTime.Now.Ticks;
				o.LastSaveUser = oNoAddress.LastSaveUser = frm1.GetActualUserName(false, null);
			}

			// The read-write connection of the current database is used, so Create*Db must have
			// run for it.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
				// The copy's Id decides between insert and update. Id 0 means the record was never
				// saved.
				if (oNoAddress.Id == 0)
				{
                    int i = col.Insert(oNoAddress);
					if (i > 0)
					{
						// Only the caller's object gets the new Id and string Id, because the
						// stored copy is discarded after the call.
						o.Id = i;
						o.UpdateStringIdWithId();
						return true;
					}
					else
						return false;
				}
				else
					return col.Update(oNoAddress);
			}
		}


		/// <summary>
		/// Ulozi do databaze seznam zaznamu, pro kazdy vrati, zda se ho podarilo ulozit.
		/// </summary>
		/// <returns></returns>
		public List<bool> SaveRecordsMany(List<Record> Records, bool SaveActualDatetime)
		{
			// Saves a list without address data and returns one flag per input record, in input
			// order. Inserts and updates are done as two batches on one connection.
			if (frm1.DbObj.ActualDatabase == Db.DbType.Individual)
				return SaveIndividiRecordMany(Records, SaveActualDatetime);

			// Flags start false, so a record that fails or is not matched back reports false.
			bool[] TmpResult = new bool[Records.Count()];

            // kopie zaznamu, ze kterych se pred ulozenim odstrani adresni udaje
            IEnumerable<Record> te1 = Records.Select(x => Functions.Clone(x));
            // The clones are the objects sent to LiteDB, and the input list is only updated with
            // the new Ids and save stamps.
            List<Record> RecordsNoAddress = te1?.ToList();

            if (RecordsNoAddress != null && RecordsNoAddress.Count() > 0)
			{
				// Address data is removed from every clone before saving, the same as in
				// SaveRecord.
				RecordsNoAddress.ForEach(x => x.DeleteAddressData());

				if (SaveActualDatetime)
				{
					// cas posledniho ulozeni Record do databaze
					long NowTicks = DateTime.Now.Ticks;
					// One tick value is shared by the whole batch so that all records saved
					// together carry the same save time.
					RecordsNoAddress.ForEach(oToSave => 
					{
						oToSave.LastSaveDateTimeTicks = NowTicks; 
						oToSave.LastSaveUser = frm1.GetActualUserName(false, null); 
					});

					Records.ForEach(o =>
					{
						o.LastSaveDateTimeTicks = NowTicks;
						o.LastSaveUser = frm1.GetActualUserName(false, null);
					});
				}


				// The clones are split by Id. Id 0 is inserted and any other Id is updated.
				IEnumerable<Record> tt = RecordsNoAddress.Where(oToSave => oToSave.Id == 0);
				List<Record> RecordsToInsert = tt?.ToList();

				IEnumerable<Record> te2 = RecordsNoAddress.Where(oToSave => oToSave.Id != 0);
				List<Record> RecordsToBeUpdated = te2?.ToList();

				using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, false)))
				{
					ILiteCollection<Record> Col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
					if (RecordsToInsert != null && RecordsToInsert.Count() > 0)
					{
						// LiteDB's bulk insert writes the generated Id into each clone, which is
						// what the loop below reads.
						Col?.Insert(RecordsToInsert);
						foreach (Record rec in RecordsToInsert)
						{
							if (rec.Id > 0)
							{
								// The clone is matched back to its input record by Hash. When
								// several inputs share a Hash, the first of them receives the Id
								// and the flag.
								var tesRec = Records.Find(x => x.Hash == rec.Hash);
								var tesRecInd = Records.FindIndex(x => x.Hash == rec.Hash);

								if (tesRec != null)
								{
									tesRec.Id = rec.Id;
									tesRec.UpdateStringIdWithId();
									// The flag index comes from the input list, so the result
									// stays aligned with the caller's order.
									TmpResult[tesRecInd] = true;
								}
							}
						}
					}
					
					// The update flags are set only when the bulk update reports exactly as many
					// changed documents as were sent. With a lower count, all update flags stay
					// false.
					if (RecordsToBeUpdated != null && RecordsToBeUpdated.Count() > 0 && Col.Update(RecordsToBeUpdated) == RecordsToBeUpdated.Count())
					{
						foreach (Record rec in RecordsToBeUpdated)
						{
							Record t = Records.Find(x => x.Hash == rec.Hash);
							int tInd = Records.FindIndex(x => x.Hash == rec.Hash);
							if (t != null)
							{
								TmpResult[tInd] = true;
							}
						}
					}
				}
			}
			// The flag array length equals the input count, including when there was nothing to
			// save.
			return TmpResult.ToList();
		}

		#endregion ORDERS



		#region AGREGOVANE ZASILKY

		/// <summary>
		/// Reads one aggregate by its Guid key over the read-only connection of the current
		/// database. It returns null when none exists.
		/// </summary>
		public RecordAggregated ReadAggRecordById(Guid id)
		{
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, true)))
			{
				return GetAggregatedCollection(frm1.DbObj.ActualDatabase, db)?.FindById(id);
			}
		}

		/// <summary>
		/// Vrati true pokud se objednavku podarilo ulozit do databaze.
		/// </summary>
		public bool InsertAggregatedRecord(Db.DbType dbType, Record RecordWithAggregated, RecordAggregated RecordAggregated, bool SaveActualDatetime)
		{
			// Inserts a new aggregate and then points the parent record at it on the same
			// connection. The result reports only whether the parent record was updated, not the
			// insert.
			bool TmpResult = false;

			using (LiteDatabase db = CreateDb(DbGetConnectionString(dbType, false)))
			{
				ILiteCollection<RecordAggregated> col = GetAggregatedCollection(dbType, db);
				
				if (SaveActualDatetime)
				{
					// cas posledniho ulozeni Record do databaze
					RecordAggregated.LastSaveDateTimeTicks = DateTime.Now.Ticks;
					RecordAggregated.LastSaveUser = frm1.GetActualUserName(false, null);
				}

				// The aggregate is stored as given. Its key and ChildrenRecordsIDs are expected to
				// be filled by the caller.
				col.Insert(RecordAggregated);

				// aktualizace odkazu na agregat v zaznamu v databazi
				TmpResult= UpdateParentRecordWithAggregatedRecord(dbType, db, RecordWithAggregated, RecordAggregated, SaveActualDatetime);
			}

			return TmpResult;
		}


		/// <summary>
		/// Vrati true pokud se objednavku podarilo ulozit do databaze.
		/// </summary>
		public bool UpdateAggregatedRecord(Db.DbType dbType, Record RecordWithAggregated, RecordAggregated RecordAggregated, bool SaveActualDatetime, bool UpdateListOfChildren)
		{
			// Merges the given aggregate into the stored one, or inserts it when none exists. When
			// UpdateListOfChildren is set, it also adds the parent record as a child and links it.
			// The result is false whenever UpdateListOfChildren is false.
			bool TmpResult = false;
			using (LiteDatabase db = CreateDb(DbGetConnectionString(dbType, false)))
			{
				ILiteCollection<RecordAggregated> col = GetAggregatedCollection(dbType, db);
				// The stored aggregate is the object that gets updated, so fields that
				// LoadDataFromRecord does not copy keep their stored values.
				RecordAggregated ExistingAggrRecord = col.FindById(RecordAggregated.AggregatedId);
				if (ExistingAggrRecord != null)
				{
					// The stored and given aggregates get the same save time, so the caller's copy
					// matches the database.
					ExistingAggrRecord.LoadDataFromRecord(RecordAggregated, false, true);

					if (SaveActualDatetime)
					{
						// cas posledniho ulozeni Record do databaze
						RecordAggregated.LastSaveDateTimeTicks = ExistingAggrRecord.LastSaveDateTimeTicks = DateTime.Now.Ticks;
						RecordAggregated.LastSaveUser = ExistingAggrRecord.LastSaveUser = frm1.GetActualUserName(false, null);
					}

					// The child is added by its StringId and PohodaNumber. These are the values
					// DeleteAggregatedRecordFromDb later removes.
					if (UpdateListOfChildren)
					{
						ExistingAggrRecord.ChildrenRecordsIDs.Add(RecordWithAggregated.StringId);
						ExistingAggrRecord.ChildrenRecordsNumbers.Add(RecordWithAggregated.PohodaNumber);
					}
					
					col.Update(ExistingAggrRecord);
				}
				else
				{
					// When no stored aggregate exists, the given one is inserted as it is, without
					// a save stamp and without adding the child to its lists.
					col.Insert(RecordAggregated);
				}

				if (UpdateListOfChildren)
				{
					// aktualizace agregatu v radku v databazi
					TmpResult = UpdateParentRecordWithAggregatedRecord(dbType, db, RecordWithAggregated, RecordAggregated, SaveActualDatetime);
				}
			}
			return TmpResult;
		}


		/// <summary>
		/// Updates many aggregates on an open connection. It loads the stored versions in one
		/// query, copies the given data into them, or only stamps them when OnlySaveDateTime is
		/// set, and writes them back. It returns the number of documents LiteDB updated, or 0 when
		/// none were found.
		/// </summary>
		private int UpdateAggregatedRecordsManyInDB(List<RecordAggregated> ListOfAggr, LiteDatabase db, Db.DbType dbType, bool SaveActualDatetime, bool OnlySaveDateTime)
		{
			int changedAggregated = 0;

			if (ListOfAggr != null && ListOfAggr.Count() > 0)
			{
				var ColAggr = GetAggregatedCollection(dbType, db);
				// Aggregates are looked up by their Guid keys. Ones that no longer exist are
				// absent from ExistingAggr and are not recreated.
				List<RecordAggregated> ExistingAggr = ColAggr?.Find(Query.In("_id", ListOfAggr.Select(x => new BsonValue(x.AggregatedId)).ToArray()), 0, Int32.MaxValue)?.ToList();

				if (ExistingAggr != null && ExistingAggr.Count() > 0)
				{
					// agregaty nactene z DB aktualizuju daty z dodaneho listu
					foreach (RecordAggregated agg in ListOfAggr)
					{
						RecordAggregated dbRecordAggregated = ExistingAggr.Find(r => r.AggregatedId == agg.AggregatedId);

						// With OnlySaveDateTime, the stored data is kept and only the save time
						// and user below change.
						if (!OnlySaveDateTime)
							dbRecordAggregated?.LoadDataFromRecord(agg, false, false);

						if (SaveActualDatetime)
						{
							// cas posledniho ulozeni Record do databaze
							agg.LastSaveDateTimeTicks = dbRecordAggregated.LastSaveDateTimeTicks = DateTime.Now.Ticks;
							agg.LastSaveUser = dbRecordAggregated.LastSaveUser = frm1.GetActualUserName(false, null);
						}
					}
					// Only the aggregates loaded from the database are written, and the input
					// objects just receive the stamps.
					changedAggregated = ColAggr.Update(ExistingAggr);
				}
			}
			return changedAggregated;
		}

		/// <summary>
		/// Opens a read-write connection only when the list has items, so an empty or null list
		/// returns 0 without needing the connection string.
		/// </summary>
		public int UpdateAggregatedRecordsMany(List<RecordAggregated> ListOfAggr, Db.DbType dbType, bool SaveActualDatetime, bool OnlySaveDateTime)
		{
			int TmpResult = 0;
			if (ListOfAggr != null && ListOfAggr.Count() > 0)
			{
				using (LiteDatabase db = CreateDb(DbGetConnectionString(dbType, false)))
				{
					TmpResult = UpdateAggregatedRecordsManyInDB(ListOfAggr, db, dbType, SaveActualDatetime, OnlySaveDateTime);
				}
			}
			return TmpResult;
		}


		/// <summary>
		/// Odebere zaznam ze spojene zasilky. Pokud spojena zasilka uz nema zadny dalsi zaznam, smaze ji.
		/// </summary>
		private bool DeleteAggregatedRecordFromDb(LiteDatabase db, Db.DbType dbType, Record RecordWithAggregated, bool SaveActualDatetime, bool UpdateParent)
		{
			// Removes one record from its stored aggregate and deletes the aggregate once it has
			// no children left. With UpdateParent, it also clears the record's link. Without
			// UpdateParent, the result stays false even when the aggregate changed.
			bool TmpResult = false;
			if (RecordWithAggregated != null && RecordWithAggregated.RecordAggregated != null)
			{
				ILiteCollection<RecordAggregated> col = GetAggregatedCollection(dbType, db);
				RecordAggregated ExistingAggrRecord = col.FindById(RecordWithAggregated.RecordAggregated.AggregatedId);

				if (ExistingAggrRecord != null)
				{
					// Removal matches the StringId and PohodaNumber values that were added when
					// the child joined.
					ExistingAggrRecord.ChildrenRecordsIDs.Remove(RecordWithAggregated.StringId);
					ExistingAggrRecord.ChildrenRecordsNumbers.Remove(RecordWithAggregated.PohodaNumber);

					// Example: an aggregate with children "5" and "7" loses "7" and is updated,
					// and a later removal of "5" deletes it.
					if (ExistingAggrRecord.ChildrenRecordsIDs.Count() == 0)
					{
						col.Delete(ExistingAggrRecord.AggregatedId);
					}
					else
					{
						if (SaveActualDatetime)
						{
							// cas posledniho ulozeni Record do databaze
							RecordWithAggregated.RecordAggregated.LastSaveDateTimeTicks = ExistingAggrRecord.LastSaveDateTimeTicks = DateTime.Now.Ticks;
							RecordWithAggregated.RecordAggregated.LastSaveUser = ExistingAggrRecord.LastSaveUser = frm1.GetActualUserName(false, null);
						}
						col.Update(ExistingAggrRecord);
					}
				}

				// UpdateParent is false when the record itself is about to be deleted, as in
				// DeleteRecord, so the record is not rewritten first.
				if (UpdateParent)
				{
					// zruseni odkazu na agregat v zaznamu v databazi
					TmpResult = UpdateParentRecordWithAggregatedRecord(dbType, db, RecordWithAggregated, null, SaveActualDatetime);
				}
			}

			return TmpResult;
		}


		/// <summary>
		/// Odebere zaznam ze spojene zasilky. Pokud spojena zasilka uz nema zadny dalsi zaznam, smaze ji.
		/// </summary>
		public bool DeleteAggregatedRecord(Db.DbType dbType, Record RecordWithAggregated, bool SaveActualDatetime, bool UpdateParent)
		{
			// Opens a read-write connection only when the record has an aggregate, and otherwise
			// returns false.
			bool TmpResult = false;
			if (RecordWithAggregated != null && RecordWithAggregated.RecordAggregated != null)
			{
				using (LiteDatabase db = CreateDb(DbGetConnectionString(dbType, false)))
				{
					TmpResult = DeleteAggregatedRecordFromDb(db, dbType, RecordWithAggregated, SaveActualDatetime, UpdateParent);
				}
			}
			return TmpResult;
		}



		/// <summary>
		/// Vrati true pokud se objednavku podarilo ulozit do databaze.
		/// </summary>
		private bool UpdateParentRecordWithAggregatedRecord(Db.DbType dbType, LiteDatabase db, Record RecordWithAggregated, RecordAggregated RecordAggregated, bool SaveActualDatetime)
		{
			// Loads the stored record and replaces its aggregate reference, stamping the save time
			// on both the stored and the caller's record. It returns false when the record is not
			// in the database.
			bool TmpResult = false;
			ILiteCollection<Record> ColWithAgg = GetCollectionUsing(dbType, db);
			Record ExistingRecord = ColWithAgg.FindById(RecordWithAggregated.Id);
			if (ExistingRecord != null)
			{
				// Passing null removes the link. Because of the DbRef mapping, only the
				// aggregate's key is stored in the record.
				ExistingRecord.RecordAggregated = RecordAggregated;
				if (SaveActualDatetime)
				{
					// cas posledniho ulozeni Record do databaze
					ExistingRecord.LastSaveDateTimeTicks = RecordWithAggregated.LastSaveDateTimeTicks = DateTime.Now.Ticks;
					ExistingRecord.LastSaveUser = RecordWithAggregated.LastSaveUser = frm1.GetActualUserName(false, null);
				}
				TmpResult = ColWithAgg.Update(ExistingRecord);
			}
			return TmpResult;
		}

		#endregion AGREGOVANE ZASILKY




		#region ORDER


		/// <summary>
		/// vrati collection spojenych (agregovanych) zasilek
		/// </summary>
		private ILiteCollection<RecordAggregated> GetAggregatedCollection(Db.DbType dbType, LiteDatabase db)
		{
			// Every record database keeps its joined shipments in a collection named "Aggregated".
			// A null connection gives null.
			return db?.GetCollection<RecordAggregated>("Aggregated");
		}

		/// <summary>
		/// vrati collection bud zasilek, nebo jen objednavek (NEAGREGOVYCH)
		/// </summary>
		private ILiteCollection<Record> GetCollectionUsing(Db.DbType dbType, LiteDatabase db)
		{
			// Each database type maps to its own collection name. A null connection, or a type
			// that is not one of the four, returns null, which several callers treat as a missing
			// database.
			ILiteCollection<Record> col = null;
			if (dbType == Db.DbType.Orders)
			{
				col = db?.GetCollection<Record>("Orders");
			}
			else if (dbType == Db.DbType.Invoices)
			{
				col = db?.GetCollection<Record>("Invoices");
			}
			else if (dbType == Db.DbType.Vydejky)
			{
				col = db?.GetCollection<Record>("Vydejky");
			}
			else if (dbType == Db.DbType.Individual)
			{
				col = db?.GetCollection<Record>("Individual");
			}
			return col;
		}

		/// <summary>
		/// Vrati true pokud bylo uspesne updatovano
		/// </summary>
		public bool UpdateChecked(int RecordId, bool IsChecked)
		{
			// Sets the Checked flag on one record of the current database. It returns false when
			// the record does not exist.
			bool TmpResult = false;
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
				Record ToUpdate = col.FindById(RecordId);
				if (ToUpdate != null)
				{
					ToUpdate.Checked = IsChecked;
					// The update is keyed explicitly by RecordId.
					TmpResult = col.Update(RecordId, ToUpdate);
				}
			}
			return TmpResult;
		}


		/// <summary>
		/// Vrati pocet uspesne updatovanych zaznamu
		/// </summary>
		public int UpdateCheckedMany(List<int> Records, bool IsChecked)
		{
			// Sets Checked on all listed records in one query and one bulk update. Ids that do not
			// exist are skipped, and the result is the count LiteDB reports.
			int TmpResult = 0;
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
				List<Record> ToUpdate = col?.Find(Query.In("_id", Records?.Select(x => new BsonValue(x))?.ToArray()), 0, Int32.MaxValue)?.ToList();
				if (ToUpdate != null)
				{
					ToUpdate.ForEach(x => x.Checked = IsChecked);
					TmpResult = col.Update(ToUpdate);
				}
			}
			return TmpResult;
		}

		/// <summary>
		/// Vrati true pokud bylo uspesne updatovano
		/// </summary>
		public bool UpdateWeight(int RecordId, float Weight, bool SaveActualDatetime)
		{
			// Changes only the weight in the record's Options. A record without Options, or one
			// that is missing, is left alone and gives false.
			bool TmpResult = false;
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
				Record ToUpdate = col.FindById(RecordId);
				if (ToUpdate != null && ToUpdate.Options != null)
				{
					ToUpdate.Options.Weight = Weight;
					if (SaveActualDatetime)
					{
						// cas posledniho ulozeni Record do databaze
						ToUpdate.LastSaveDateTimeTicks = DateTime.Now.Ticks;
						ToUpdate.LastSaveUser = frm1.GetActualUserName(false, null); 
					}
					TmpResult = col.Update(ToUpdate);
				}
			}
			return TmpResult;
		}

		/// <summary>
		/// Vrati pocet uspesne updatovanych zaznamu
		/// </summary>
		public int UpdateShipmentStatusMany(List<Record> ListOfRecordsWithStatuses, bool SaveActualDatetime)
		{
			// Copies delivery status fields from the given records into the stored ones. Records
			// that belong to a joined shipment update their aggregate instead. It returns how many
			// plain records were written.
			int TmpResult = 0;
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
				// The stored records are loaded with their aggregates so that the aggregate
				// objects can be changed and saved below.
				List<Record> RecordsToBeUpdated = col?.Include(x => x.RecordAggregated)?.Find(Query.In("_id", ListOfRecordsWithStatuses?.Select(x => new BsonValue(x.Id))?.ToArray()), 0, Int32.MaxValue)?.ToList();
				HashSet<RecordAggregated> AggregatedToUpdate = new HashSet<RecordAggregated>();

				// LiteDB returns the records in _id order, so they are put into the order of the
				// input list first; the pairing below is by position. Nothing is changed unless
				// both lists have the same length.
				if (RecordsToBeUpdated != null && ListOfRecordsWithStatuses != null)
				{
					// The _id values are unique, so ToDictionary cannot meet a duplicate key here.
					Dictionary<int, Record> RecordsById = RecordsToBeUpdated.ToDictionary(x => x.Id);
					if (ListOfRecordsWithStatuses.All(x => RecordsById.ContainsKey(x.Id)))
						RecordsToBeUpdated = ListOfRecordsWithStatuses.Select(x => RecordsById[x.Id]).ToList();
				}
				if (RecordsToBeUpdated != null && ListOfRecordsWithStatuses?.Count() == RecordsToBeUpdated.Count())
				{
					for (int i = 0; i < ListOfRecordsWithStatuses.Count(); i++)
					{
						// Whether the status belongs on the aggregate is decided by the incoming
						// record, not the stored one.
						if (ListOfRecordsWithStatuses[i].JeSoucastiSpojeneZasilky())
						{
							// Only the four status fields are copied onto the stored aggregate,
							// and it is collected for one bulk aggregate update afterwards.
							RecordsToBeUpdated[i].RecordAggregated.PackageDelivered = ListOfRecordsWithStatuses[i].RecordAggregated.PackageDelivered;
							RecordsToBeUpdated[i].RecordAggregated.IDStatus = ListOfRecordsWithStatuses[i].RecordAggregated.IDStatus;
							RecordsToBeUpdated[i].RecordAggregated.TextStatus = ListOfRecordsWithStatuses[i].RecordAggregated.TextStatus;
							RecordsToBeUpdated[i].RecordAggregated.DateDelivered = ListOfRecordsWithStatuses[i].RecordAggregated.DateDelivered;
							AggregatedToUpdate.Add(RecordsToBeUpdated[i].RecordAggregated);
						}
						else
						{
							RecordsToBeUpdated[i].PackageDelivered = ListOfRecordsWithStatuses[i].PackageDelivered;
							RecordsToBeUpdated[i].IDStatus = ListOfRecordsWithStatuses[i].IDStatus;
							RecordsToBeUpdated[i].TextStatus = ListOfRecordsWithStatuses[i].TextStatus;
							RecordsToBeUpdated[i].DateDelivered = ListOfRecordsWithStatuses[i].DateDelivered;
							if (SaveActualDatetime)
							{
								RecordsToBeUpdated[i].LastSaveDateTimeTicks = DateTime.Now.Ticks;
								RecordsToBeUpdated[i].LastSaveUser = frm1.GetActualUserName(false, null);
							}
						}
					}

					if (AggregatedToUpdate != null && AggregatedToUpdate.Count() > 0)
					{
						// The aggregates are written on the same connection through the
						// many-update path. Their save stamps are applied there, because this loop
						// stamps only plain records.
						var t = UpdateAggregatedRecordsManyInDB(AggregatedToUpdate.ToList(), db, frm1.DbObj.ActualDatabase, SaveActualDatetime, false);
						// Records that the aggregate helper reports as having an aggregate are
						// dropped from the list, so only plain records go into the update below
						// and into the returned count.
						RecordsToBeUpdated.RemoveAll(r => RecordAggregated.GetListOfRecordsWithAggregated(RecordsToBeUpdated).Contains(r));
					}

					TmpResult = col.Update(RecordsToBeUpdated);
				}
			}
			return TmpResult;
		}

		/// <summary>
		/// Smaze zaznam z DB vcetne jeho vazby na spojenou zasilku
		/// </summary>
		public bool DeleteRecord(Record o)
		{
			// Unlinks the record from its aggregate on the same connection, deleting an aggregate
			// left without children, and then deletes the record by Id.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
				// The parent is not updated because the record is deleted right after.
				DeleteAggregatedRecordFromDb(db, frm1.DbObj.ActualDatabase, o, false, false);
				return col.Delete(o.Id);
			}
		}

		/// <summary>
		/// Smaze zaznamy z DB vcetne jejich vazeb na spojene zasilky, vrati pocet smazanych
		/// </summary>
		public int DeleteRecordsMany(List<Record> records)
		{
			// Unlinks each record from its aggregate one by one, then deletes all of them with one
			// DeleteMany. It returns the number of deleted records.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
				foreach (Record rec in records)
				{
					DeleteAggregatedRecordFromDb(db, frm1.DbObj.ActualDatabase, rec, false, false);
				}
				return col.DeleteMany(Query.In("_id", records?.Select(x => new BsonValue(x.Id))?.ToArray()));
			}
		}

		#endregion ORDER




		#region INDIVIDUAL

		/// <summary>
		/// Vrati true pokud se objednavku podarilo ulozit do databaze.
		/// </summary>
		public bool UpdateIndividiChecked(int RecordId, bool IsChecked)
		{
			// Sets Checked on one record in the individual database, whatever ActualDatabase is.
			// It returns false when the record is missing.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Individual, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(Db.DbType.Individual, db);
				Record o = col?.FindById(RecordId);
				if (o != null)
				{
					o.Checked = IsChecked;
					return col.Update(o);
				}
				else
					return false;
			}
		}


		public int UpdateIndividiCheckedMany(List<int> Records, bool IsChecked)
		{
			int TmpResult = 0;

			// The individual variant of UpdateCheckedMany. It uses one query and one bulk update
			// and returns LiteDB's count.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Individual, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(Db.DbType.Individual, db);
				List<Record> ToUpdate = col?.Find(Query.In("_id", Records?.Select(x => new BsonValue(x))?.ToArray()), 0, Int32.MaxValue)?.ToList();
				if (ToUpdate != null)
				{
					ToUpdate.ForEach(x => x.Checked = IsChecked);
					TmpResult = col.Update(ToUpdate);
				}
			}
			return TmpResult;
		}


		public Record ReadIndividiRecordById(int id)
		{
			// Reads one individual record over the read-only connection. Individual records are
			// read without Include, because this path does not load aggregates.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Individual, true)))
			{
				var o = GetCollectionUsing(Db.DbType.Individual, db)?.FindById(id);
				o?.UpdateStringIdWithId();
				return o;
			}
		}


		public List<Record> ReadIndividiRecordByIdMany(List<int> ListOfIds)
		{
			using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Individual, true)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(Db.DbType.Individual, db);
				// ListOfIds must not be null here, because the Select runs before the query
				// without a null check.
				return Record.UpdateStringIdWithId(col?.Find(Query.In("_id", ListOfIds.Select(x => new BsonValue(x)).ToArray()), 0, Int32.MaxValue)?.ToList());
			}
		}


		/// <summary>
		/// Vrati true pokud se objednavku podarilo ulozit do databaze.
		/// </summary>
		public bool SaveIndividiRecord(Record o, bool SaveActualDatetime)
		{
			// Unlike SaveRecord, the individual record is stored as it is, address data included.
			// The save stamp goes directly onto the caller's object.
			if (SaveActualDatetime)
			{
				// cas posledniho ulozeni Record do databaze
				o.LastSaveDateTimeTicks = DateTime.Now.Ticks;
				o.LastSaveUser = frm1.GetActualUserName(false, null);
			}

			// Id 0 means a new record. LiteDB's Id is copied back, together with its string form.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Individual, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(Db.DbType.Individual, db);
				if (o.Id == 0)
				{
					int i = col.Insert(o);
					if (i > 0)
					{
						o.Id = i;
						o.UpdateStringIdWithId();
						return true;
					}
					else
						return false;
				}
				else
					return col.Update(o);
			}
		}


		/// <summary>
		/// Vrati true pokud se objednavku podarilo ulozit do databaze.
		/// </summary>
		public List<bool> SaveIndividiRecordMany(List<Record> records, bool SaveActualDatetime)
		{
			// Returns one flag per input record. Only records that already have an Id are written,
			// so records with Id 0 keep false.
			bool[] TmpResult = new bool[records.Count()];

            if (SaveActualDatetime)
            {
                // cas posledniho ulozeni Record do databaze
                records.ForEach(o =>
                {
                    o.LastSaveDateTimeTicks = DateTime.Now.Ticks;
                    o.LastSaveUser = frm1.GetActualUserName(false, null);
                });
            }

            // The save stamps above are set on the caller's objects, which are also the objects
            // sent to the update.
            IEnumerable<Record> te2 = records?.Where(o => o.Id != 0);
			List<Record> RecordsToBeUpdated = te2?.ToList();

			using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Individual, false)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(Db.DbType.Individual, db);

				// As in SaveRecordsMany, the flags become true only when the bulk update count
				// equals the batch size.
				if (RecordsToBeUpdated != null && RecordsToBeUpdated.Count() > 0 && col.Update(RecordsToBeUpdated) == RecordsToBeUpdated.Count())
				{
					foreach (Record rec in RecordsToBeUpdated)
					{
						// Individual records are matched back by Id, not by Hash, because the
						// individual collection has no unique Hash.
						var t = records.Find(x => x.Id == rec.Id);
						var tInd = records.FindIndex(x => x.Id == rec.Id);
						if (t != null)
						{
							TmpResult[tInd] = true;
						}
					}
				}
			}
			return TmpResult.ToList();
		}

		public bool DeleteIndividiRecord(Record o)
		{
			// Deletes by Id without touching aggregates. It returns false when no record had that
			// Id.
			using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Individual, false)))
			{
				var tmp = GetCollectionUsing(Db.DbType.Individual, db);
				return tmp.Delete(o.Id);
			}
		}


		/// <summary>
		/// Nacte z db v rozsahu dat zaznamy, odfiltruje ty, ktere odpovidaji filtru a vrati je v listu.
		/// </summary>
		public List<Record> ReadIndividiRecordsByFilter(DateTime dateFrom, DateTime dateTo, string filter, string ProfileName, string text, bool SearchInAddress, bool SearchInNameAndFirm, bool SearchInPackageId)
		{
			// Returns individual records whose IssueDate falls in the range and whose profile
			// matches or is empty, optionally narrowed by a text search.
			List<Record> ListOfRecord = new List<Record>();

			using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Individual, true)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(Db.DbType.Individual, db);
				// With empty text, only date and profile are checked. With text and no search flag
				// set, all fields are searched. Otherwise a record matches when any selected group
				// contains the text: package carrier_id or VarSymb, name, firm, email and phone,
				// or city, street and zip. carrier_id is compared ordinal ignore-case and the
				// other fields culture ignore-case. For example, SearchInAddress alone with "abc"
				// matches only records whose city, street or zip contains "abc" in any case.
				Expression<Func<Record, bool>> Exp1 = r => r != null &&
					r.IssueDate != null && r.IssueDate >= dateFrom && r.IssueDate <= dateTo && (string.IsNullOrEmpty(r.ProfileName) || r.ProfileName.Equals(ProfileName, StringComparison.OrdinalIgnoreCase))
                    // filtr na hledani textu (coz je v rootu, krome ID zasilky, coz je v parametru ListOfPackages) 
                    &&
					(!string.IsNullOrEmpty(text) ? (((!SearchInPackageId && !SearchInNameAndFirm && !SearchInAddress) ?
                    (r.ListOfPackages != null && r.ListOfPackages.Any(p => !string.IsNullOrEmpty(p.carrier_id) && p.carrier_id.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0) || 
                    (!string.IsNullOrEmpty(r.VarSymb) && r.VarSymb.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressFirm) && r.AddressFirm.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressEmail) && r.AddressEmail.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressPhone) && r.AddressPhone.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressName) && r.AddressName.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressCity) && r.AddressCity.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressStreet) && r.AddressStreet.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressZip) && r.AddressZip.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    : false) ||
			         ((SearchInPackageId ? r.ListOfPackages != null && r.ListOfPackages.Any(p => !string.IsNullOrEmpty(p.carrier_id) && p.carrier_id.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0) || 
                    (!string.IsNullOrEmpty(r.VarSymb) && r.VarSymb.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) : false) ||
			         (SearchInNameAndFirm  ? (!string.IsNullOrEmpty(r.AddressFirm) && r.AddressFirm.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressEmail) && r.AddressEmail.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressPhone) && r.AddressPhone.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressName) && r.AddressName.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) 
                     : false) ||
			         (SearchInAddress          ? (!string.IsNullOrEmpty(r.AddressCity) && r.AddressCity.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressStreet) && r.AddressStreet.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(r.AddressZip) && r.AddressZip.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                     : false)))
                    : true);

				// LiteDB 5 cannot translate the text search (Any over ListOfPackages, the ?: parts),
				// so the database is asked by date and profile only and Exp1 is applied in memory.
				Expression<Func<Record, bool>> ExpDb = r => r.IssueDate >= dateFrom && r.IssueDate <= dateTo && (string.IsNullOrEmpty(r.ProfileName) || r.ProfileName.Equals(ProfileName, StringComparison.OrdinalIgnoreCase));
				// The database returns the date and profile matches, and the compiled full filter
				// then runs over them in memory. That filter repeats the date check and adds the
				// text search.
				ListOfRecord = col?.Find(ExpDb, 0, Int32.MaxValue)?.Where(Exp1.Compile())?.ToList();
				Record.UpdateStringIdWithId(ListOfRecord);
			}

			return ListOfRecord;
		}

		public List<Record> ReadIndividiRecordsByListOfIds(List<int> ListofIds, string ProfileName)
		{
			// An empty or null Id list returns an empty list without opening the database.
			List<Record> ListOfRecord = new List<Record>();
			if (ListofIds?.Count() > 0)
			{
				using (LiteDatabase db = CreateDb(DbGetConnectionString(Db.DbType.Individual, true)))
				{
					ILiteCollection<Record> col = GetCollectionUsing(Db.DbType.Individual, db);

					// vyberu podle filtru...
					Expression<Func<Record, bool>> Exp1 = x => ListofIds.Contains(x.Id) && (string.IsNullOrEmpty(x.ProfileName) || x.ProfileName.Equals(ProfileName, StringComparison.OrdinalIgnoreCase));

					// LiteDB evaluates the Contains over the captured Id list, and only records
					// whose profile matches or is empty are returned.
					ListOfRecord = col?.Find(Exp1, 0, Int32.MaxValue)?.ToList();
					Record.UpdateStringIdWithId(ListOfRecord);
				}
			}

			return ListOfRecord;
		}
		#endregion INDIVIDUAL



		#region NACITANI OBJEDNAVEK ZASILEK

		
		/// <summary>
		/// Returns undelivered shipments of the current database that were picked up from the start
		/// of the day fromDateDiff days ago, excluding the "osobni_odber" and "rozvoz" shipper
		/// codes, together with the other children of any matching aggregate.
		/// </summary>
		public List<Record> ReadNonDeliveredRecords(int fromDateDiff, string ProfileName)
		{
			List<Record> ListOfOrders = new List<Record>();

			// .Date cuts the time, so fromDateDiff 0 means from midnight today and 3 means from
			// midnight three days ago.
			DateTime StartDate = DateTime.Now.AddDays(-1 * fromDateDiff).Date;

			using (var db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, true)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);
				// PackageDelivered != true also keeps records whose flag is unset.
				Expression<Func<Record, bool>> Exp1 = x => x.PackageDelivered != true && x.Svoz != null &&
					x.Svoz.date_internal != null && x.Svoz.date_internal >= StartDate && x.ShipperCode != "osobni_odber" && x.ShipperCode != "rozvoz" &&
					(string.IsNullOrEmpty(x.ProfileName) || x.ProfileName.Equals(ProfileName, StringComparison.OrdinalIgnoreCase));

				ListOfOrders = col?.Find(Exp1, 0, Int32.MaxValue)?.ToList();

				ILiteCollection<RecordAggregated> colAggr = GetAggregatedCollection(frm1.DbObj.ActualDatabase, db);
				if (colAggr != null)
				{
					// The same filter, converted for aggregates, finds joined shipments. The merge
					// then adds their child records that the plain query did not return.
					ListOfOrders = ReadChildrenRecordsAndMergeWithMainList(ListOfOrders, colAggr.Find(Db.ConvertExpressionToRecordAggregated(Exp1), 0, Int32.MaxValue)?.ToList(), col);
				}
			}
			return Record.UpdateStringIdWithId(ListOfOrders);
		}


		/// <summary>
		/// Returns records of the current database that have not been sent yet, created from the
		/// start of the day fromDateDiff days ago. They are not B2A and belong to the profile or to
		/// no profile.
		/// </summary>
		public List<Record> ReadNonSentRecords(int fromDateDiff, string filter, string ProfileName)
		{
			List<Record> ListOfOrders = new List<Record>();
			Expression<Func<Record, bool>> Filter;
			DateTime StartDate = DateTime.Now.AddDays(-1 * fromDateDiff).Date;

			switch (filter)
			{
				// Filter "1" adds Checked == true. Any other value, including null, uses the
				// unfiltered "0" variant.
				case "1":
					// "Not sent" means no Svoz, or a Svoz whose order_id is 0 or less and whose
					// order_id_v2 is null or empty. This is the opposite of the sent test in
					// ReadSentRecordsByDate.
					Filter = x => x.ListOfPackages != null && (x.Svoz == null || ((x.Svoz.order_id <= 0) && ((x.Svoz.order_id_v2 == null || x.Svoz.order_id_v2 == "")))) &&
						!x.IsB2A && (x.DateCreated != null && x.DateCreated >= StartDate) &&
						(string.IsNullOrEmpty(x.ProfileName) || x.ProfileName.Equals(ProfileName, StringComparison.OrdinalIgnoreCase)) &&
						x.Checked == true;
					break;

				case "0":
				default:
					Filter = x => x.ListOfPackages != null && (x.Svoz == null || ((x.Svoz.order_id <= 0) && ((x.Svoz.order_id_v2 == null || x.Svoz.order_id_v2 == "")))) &&
						!x.IsB2A && (x.DateCreated != null && x.DateCreated >= StartDate) &&
						(string.IsNullOrEmpty(x.ProfileName) || x.ProfileName.Equals(ProfileName, StringComparison.OrdinalIgnoreCase));
					break;
			}

			using (var db = CreateDb(DbGetConnectionString(frm1.DbObj.ActualDatabase, true)))
			{
				ILiteCollection<Record> col = GetCollectionUsing(frm1.DbObj.ActualDatabase, db);


				// The read-only connection is used, and the filter is passed to LiteDB as an
				// expression.
				ListOfOrders = col?.Find(Filter, 0, Int32.MaxValue)?.ToList();

				ILiteCollection<RecordAggregated> colAggr = GetAggregatedCollection(frm1.DbObj.ActualDatabase, db);
				if (colAggr != null)
				{
					// Children added from aggregates have not passed the filter, which is why the
					// package check below runs over the merged list.
					ListOfOrders = ReadChildrenRecordsAndMergeWithMainList(ListOfOrders, colAggr.Find(Db.ConvertExpressionToRecordAggregated(Filter), 0, Int32.MaxValue)?.ToList(), col);
				}
			}
			
			if (ListOfOrders != null && ListOfOrders.Count() > 0)
			{
				// Records with no packages are dropped, including merged children and records
				// whose package list exists but is empty.
				IEnumerable<Record> ty = ListOfOrders.Where(x => x.ListOfPackages?.Count() > 0);
				ListOfOrders = ty?.ToList();
			}

			return Record.UpdateStringIdWithId(ListOfOrders);
		}



		/// <summary>
		/// Returns records of the given database that have packages and were created in the
		/// whole-day range. When ThrowExceptionIfDbNotExists is false, a missing collection or any
		/// error gives an empty or partial list instead of an exception.
		/// </summary>
		public List<Record> ReadCreatedRecordsByDates(DateTime fromDate, DateTime toDate, string ProfileName, Db.DbType Database, bool ThrowExceptionIfDbNotExists)
		{
			List<Record> ListOfOrders = new List<Record>();

			try
			{
				using (var db = CreateDb(DbGetConnectionString(Database, true)))
				{
					ILiteCollection<Record> col = GetCollectionUsing(Database, db);

					// Without the throw flag, a null collection skips the query and the method
					// returns the empty starting list.
					if (col == null)
						if (ThrowExceptionIfDbNotExists)
							throw new Exception("Databáze '" + Database.ToString() + "' pravděpodobně neexistuje.");

					if (col != null)
					{
						DateTime StartDate = fromDate.Date;
						// The end is the last tick of toDate's day. A toDate at 15:00 therefore
						// gives 23:59:59.9999999 of that day, and records created at any time that
						// day are included.
						DateTime StopDate = toDate.Date.AddDays(1).AddTicks(-1);

						Expression<Func<Record, bool>> Exp1 = x => x.ListOfPackages != null &&
							(x.DateCreated != null && x.DateCreated >= StartDate && x.DateCreated <= StopDate) && 
							(string.IsNullOrEmpty(x.ProfileName) || x.ProfileName.Equals(ProfileName, StringComparison.OrdinalIgnoreCase));

						ListOfOrders = col.Find(Exp1, 0, Int32.MaxValue)?.ToList();

						ILiteCollection<RecordAggregated> colAggr = GetAggregatedCollection(Database, db);
						if (colAggr != null)
						{
							ListOfOrders = ReadChildrenRecordsAndMergeWithMainList(ListOfOrders, colAggr.Find(Db.ConvertExpressionToRecordAggregated(Exp1), 0, Int32.MaxValue)?.ToList(), col);
						}
						
						if (ListOfOrders != null && ListOfOrders.Count() > 0)
						{
							// Merged children without packages are removed, so only records with
							// at least one package are returned.
							IEnumerable<Record> te = ListOfOrders.Where(x => x.ListOfPackages?.Count() > 0);
							ListOfOrders = te?.ToList();
						}
					}
				}
			}
			catch (Exception)
			{
				// Every exception, not just a missing file, is turned into the same "probably does
				// not exist" message when the flag is set.
				if (ThrowExceptionIfDbNotExists)
					throw new Exception("Databáze '" + Database.ToString() + "' pravděpodobně neexistuje.");
			}

			return Record.UpdateStringIdWithId(ListOfOrders);
		}

		/// <summary>
		/// Metoda dostane list nalezenych zaznamu a list nalezenych spojenych zasilek (agregatu).
		/// Z agregatu vezme ID jejich zaznamu (childrenu), nacte je z DB
		/// a do vstupniho listu prida ty, ktere v nem jeste nejsou.
		/// </summary>
		private List<Record> ReadChildrenRecordsAndMergeWithMainList(List<Record> ExistingRecords, List<RecordAggregated> AggregatedRecords, ILiteCollection<Record> col)
		{
			// Collects child Ids from all aggregates, loads those records in one query, and
			// appends each one that is not already in the list by StringId. A null input list is
			// replaced with a new list, so the result is never null.
			HashSet<string> ListOfChildrensIds = new HashSet<string>();

			if (ExistingRecords == null)
				ExistingRecords = new List<Record>();

			if (AggregatedRecords != null && AggregatedRecords.Count() > 0)
			{
				// projdu vsechny agregaty ktere jsou spojene a jejich childreny ulozim do noveho HashSetu
				AggregatedRecords.ForEach(r =>
				{
					// The HashSet merges Ids shared by several aggregates, so each child is loaded
					// only once.
					if (r.ChildrenRecordsIDs?.Count() > 0)
						ListOfChildrensIds.UnionWith(r.ChildrenRecordsIDs);
				});

				// pokud mam childreny, nactu si je z DB a pricitu je do vystupniho listu vysledku
				if (ListOfChildrensIds?.Count() > 0)
				{
					// Child Ids are stored as strings in the aggregates and converted to integers
					// for the _id query.
					List<Record> ExistingChildrenRecords = ReadRecordsByIdMany(col, RecordAggregated.ConvertChildrenIdsFromStringToInt(ListOfChildrensIds));

					if (ExistingChildrenRecords != null && ExistingChildrenRecords.Count() > 0)
					{
						// do listu existujicich zasilek pricitu jen ty childreny, ktere tam jeste neexistuji
						ExistingChildrenRecords.ForEach(child =>
						{
							// Comparison by StringId relies on the loaded records having their
							// string Ids filled, which ReadRecordsByIdMany does.
							if (ExistingRecords.Find(r => r.StringId == child.StringId) == null)
								ExistingRecords.Add(child);
						});
					}
				}
			}
			return ExistingRecords;
		}


		public List<Record> ReadSentRecordsByDate(DateTime fromDate, DateTime toDate, string ProfileName, Db.DbType database)
		{
			try
			{
				// Returns picked-up shipments of the given database whose pickup date falls in the
				// whole-day range, excluding B2A records, plus the other children of matching
				// aggregates. Any failure becomes the "probably does not exist" exception.
				using (var db = CreateDb(DbGetConnectionString(database, true)))
				{
					ILiteCollection<Record> col = GetCollectionUsing(database, db)
						?? throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");

					DateTime StartDate = fromDate.Date;
					// Same inclusive day bounds as ReadCreatedRecordsByDates, from midnight of
					// fromDate to the last tick of toDate.
					DateTime StopDate = toDate.Date.AddDays(1).AddTicks(-1);

					// "Sent" means a Svoz with a positive order_id or a non-empty order_id_v2,
					// which is the same test DeleteRecordsFromDbByDate uses.
					Expression<Func<Record, bool>> Exp1 = x => x.Svoz != null && (x.Svoz.order_id > 0 || (x.Svoz.order_id_v2 != null && x.Svoz.order_id_v2 != "")) && x.Svoz.date_internal != null && x.Svoz.date_internal >= StartDate && x.Svoz.date_internal <= StopDate
						&& !x.IsB2A && (string.IsNullOrEmpty(x.ProfileName) || x.ProfileName.Equals(ProfileName, StringComparison.OrdinalIgnoreCase));

					List<Record> ListOfOrders = col.Find(Exp1, 0, Int32.MaxValue)?.ToList();
					ILiteCollection<RecordAggregated> colAggr = GetAggregatedCollection(database, db);
					if (colAggr != null)
					{
						ListOfOrders = ReadChildrenRecordsAndMergeWithMainList(ListOfOrders, colAggr.Find(Db.ConvertExpressionToRecordAggregated(Exp1), 0, int.MaxValue)?.ToList(), col);
					}
					// Merged children are returned without a second date or profile check, so a
					// child can fall outside the requested range.
					return Record.UpdateStringIdWithId(ListOfOrders);
				}
			}
			catch (Exception)
			{
				throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");//vygenreuju exceptionu i pokud jenom soubory db nejsou založené
			}
		}
		
		public List<Record> ReadPrintedRecordsByDate(DateTime fromDate, DateTime toDate, string ProfileName, Db.DbType database)
		{
			try
			{
				using (var db = CreateDb(DbGetConnectionString(database, true)))
				{
					ILiteCollection<Record> col = GetCollectionUsing(database, db)
						?? throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");

					DateTime StartDate = fromDate.Date;
					DateTime StopDate = toDate.Date.AddDays(1).AddTicks(-1);

					// Selects records printed within the day range for the profile. The merge
					// below adds the other children of matching aggregates in the same way as the
					// other date reads.
					Expression<Func<Record, bool>> Exp1 = x => x.DatePrinted != null && x.DatePrinted >= StartDate && x.DatePrinted <= StopDate && (string.IsNullOrEmpty(x.ProfileName) || x.ProfileName.Equals(ProfileName, StringComparison.OrdinalIgnoreCase));

					List<Record> ListOfOrders = col.Find(Exp1, 0, Int32.MaxValue)?.ToList();
					ILiteCollection<RecordAggregated> colAggr = GetAggregatedCollection(database, db);
					if (colAggr != null)
					{
						ListOfOrders = ReadChildrenRecordsAndMergeWithMainList(ListOfOrders, colAggr.Find(Db.ConvertExpressionToRecordAggregated(Exp1), 0, Int32.MaxValue)?.ToList(), col);
					}
					return Record.UpdateStringIdWithId(ListOfOrders);
				}
			}
			catch (Exception)
			{
				throw new Exception("Databáze '" + database.ToString() + "' pravděpodobně neexistuje.");//vygenreuju exceptionu i pokud jenom soubory db nejsou založené
			}
		}
		#endregion NACITANI OBJEDNAVEK ZASILEK
		
		

		#region DATABASE PATH

		/// <summary>
		/// Returns the directory of the current database's file, or an empty string when that file
		/// is not set. Any exception from the path functions also gives an empty string.
		/// </summary>
		public string GetActualDbFileDirectory()
		{
			string db = "";
			try
			{
				if (frm1.DbObj.ActualDatabase == Db.DbType.Orders && !string.IsNullOrEmpty(frm1.DbObj.ActualOrdersDbFile))
					db = System.IO.Path.GetDirectoryName(frm1.DbObj.ActualOrdersDbFile);
				else if (frm1.DbObj.ActualDatabase == Db.DbType.Invoices && !string.IsNullOrEmpty(frm1.DbObj.ActualInvoicesDbFile))
					db = System.IO.Path.GetDirectoryName(frm1.DbObj.ActualInvoicesDbFile);
				else if (frm1.DbObj.ActualDatabase == Db.DbType.Vydejky && !string.IsNullOrEmpty(frm1.DbObj.ActualVydejkyDbFile))
					db = System.IO.Path.GetDirectoryName(frm1.DbObj.ActualVydejkyDbFile);
				else if (frm1.DbObj.ActualDatabase == Db.DbType.Individual && !string.IsNullOrEmpty(frm1.DbObj.ActualIndividualDbFile))
					db = System.IO.Path.GetDirectoryName(frm1.DbObj.ActualIndividualDbFile);
			}
			catch (Exception) { }
			return db;
		}

		#endregion DATABASE PATH
	}
}
