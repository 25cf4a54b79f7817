using LiteDB;
using LiteDB.Engine;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace TalneZo
{
	/// <summary>
	/// Soubor LiteDB, jak ho DbLite otevira pro jednu operaci (using).
	/// Pod Mono drzi FileStream zapis presne velikosti sve vyrovnavaci pameti (LiteDB zapisuje cele 8 KiB stranky) v pameti
	/// az do dalsiho zapisu, takze druhy handle, kterym LiteDB pri checkpointu cte log, skonci o stranku driv
	/// ("ReadFull must read PAGE_SIZE bytes"; kazdy Rebuild a kazdy checkpoint po 1000 strankach logu).
	/// Pod Mono proto LiteDB dostane jeden stream na datovy soubor a jeden na log (cte i zapisuje jimi) a misto
	/// sdileneho rezimu (mutex LiteDB) drzi operace zamek na soubor. Na Windows se soubor otevira beze zmeny (Connection=shared).
	/// </summary>
	public class DbLiteSoubor : LiteDatabase
	{
		private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;
		private static readonly ConcurrentDictionary<string, object> Zamky = new ConcurrentDictionary<string, object>();

		private readonly ConnectionString Pripojeni;
		private readonly FileStream[] Streamy; // data, log; null = LiteDB otevira soubor sam
		private object Zamek;

		private DbLiteSoubor(string connectionString) : base(connectionString) { }

		private DbLiteSoubor(ConnectionString cs, FileStream data, FileStream log, object zamek)
			: base(new LiteEngine(new EngineSettings { DataStream = data, LogStream = log, Password = cs.Password, ReadOnly = cs.ReadOnly }))
		{
			Pripojeni = cs;
			Streamy = new[] { data, log };
			Zamek = zamek;
		}

		public static DbLiteSoubor Otevri(string connectionString)
		{
			return IsMono ? Otevri(new ConnectionString(connectionString)) : new DbLiteSoubor(connectionString);
		}

		private static DbLiteSoubor Otevri(ConnectionString cs)
		{
			string file = Path.GetFullPath(cs.Filename);
			object zamek = Zamky.GetOrAdd(file, _ => new object());
			Monitor.Enter(zamek);
			FileStream data = null, log = null;
			try
			{
				data = new FileStream(file, cs.ReadOnly ? FileMode.Open : FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
				log = new FileStream(LogFile(file), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
				return new DbLiteSoubor(cs, data, log, zamek);
			}
			catch (Exception)
			{
				data?.Dispose();
				log?.Dispose();
				Monitor.Exit(zamek);
				throw;
			}
		}

		// LiteDB names its log "<name>-log<ext>" next to the data file.
		private static string LogFile(string file)
		{
			return Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "-log" + Path.GetExtension(file));
		}

		/// <summary>
		/// Zmensi soubor. Pod Mono (LiteDB umi Rebuild jen nad souborem, ktery otevira sam) se kolekce a indexy
		/// prepisou do noveho souboru, ktery pak nahradi puvodni; databaze je potom zavrena.
		/// </summary>
		public new long Rebuild()
		{
			if (Streamy == null)
				return base.Rebuild();

			string file = Streamy[0].Name, temp = file + ".rebuild";
			long before = Streamy[0].Length;
			File.Delete(temp);
			using (DbLiteSoubor cil = Otevri(new ConnectionString { Filename = temp, Password = Pripojeni.Password }))
			{
				foreach (string name in GetCollectionNames())
					cil.GetCollection(name).InsertBulk(GetCollection(name).FindAll());
				foreach (BsonDocument ix in GetCollection("$indexes").FindAll())
					if (ix["name"].AsString != "_id")
						cil.GetCollection(ix["collection"].AsString).EnsureIndex(ix["name"].AsString, BsonExpression.Create(ix["expression"].AsString), ix["unique"].AsBoolean);
			}
			base.Dispose(true);
			foreach (FileStream s in Streamy)
				s.Dispose();
			File.Copy(temp, file, true);
			File.Delete(temp);
			File.Delete(LogFile(temp));
			return before - new FileInfo(file).Length;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (!disposing || Zamek == null)
				return;
			try
			{
				foreach (FileStream s in Streamy)
					s.Dispose();
				string log = LogFile(Streamy[0].Name);
				if (File.Exists(log) && new FileInfo(log).Length == 0)
					File.Delete(log);
			}
			finally
			{
				Monitor.Exit(Zamek);
				Zamek = null;
			}
		}
	}
}
