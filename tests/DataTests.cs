/*
 * Tests settings, profiles, the orders database and the backups through the running form F and
 * DbLite, mostly by invoking the form's click handlers by name. SeZpravami runs an action while a
 * timer on the UI thread answers every visible MessageBoxForm and records its text, and Klik wraps
 * a single handler call in it. NactiObjednavky copies puma.csv into a data folder of its own, one
 * per test instance, and loads it with btnOrdersReadData; on its first call it records the
 * profile's data source and folder, which Dispose puts back. The constructor waits until the form
 * has picked a profile before any test starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LiteDB;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>Settings, profiles, records and the local database.</summary>
    [Collection("Program")]
    public class DataTests : IDisposable
    {
        readonly ProgramFixture fx;
        public DataTests(ProgramFixture fx)
        {
            // Waits at most 600 × 100 ms, about 60 s, for a selected profile and a SetObj; after
            // that the test runs anyway.
            this.fx = fx;
            // the form's Load goes on after Shown (profiles, code lists); wait until it has picked the profile
            for (int i = 0; i < 600 && fx.Ui(() => F.CmbProfiles.SelectedItem == null || F.SetObj == null); i++) System.Threading.Thread.Sleep(100);
        }

        BalikobotForm F => Program.frm1;
        /// <summary>
        /// Both fields stay null until NactiObjednavky records them; the ?? there keeps the first
        /// values, and Dispose restores nothing while zdroj is null.
        /// </summary>
        string zdroj, slozka;

        public void Dispose()
        {
            // Closing the orders database and clearing the grid leave no open orders file and no
            // rows for the next test.
            if (zdroj != null)
                fx.Ui(() => { F.SetObj.OtherSettings.ActualDataSource = zdroj; F.SetObj.OrdersDbDir = F.TxtOrdersDbDir.Text = slozka; F.DbObj.CloseOrdersDb(); F.ClearDataGrid(true); });
        }
        readonly string dataDir = "data-" + Guid.NewGuid().ToString("N").Substring(0, 8); // xunit makes one instance per test
        /// <summary>
        /// Each test's data folder lies under the fixture's settings folder, which
        /// ZalohaDatovychAdresaru relies on when it expects that folder name inside the backup.
        /// </summary>
        string DataDir => Path.Combine(fx.SettingsDir, dataDir);

        /// <summary>
        /// With no arguments the method gets (null, EventArgs.Empty), the sender and event
        /// arguments of a click handler; with arguments, for example (null, true, false, false) for
        /// btnOrdersReadData, they are passed exactly as given.
        /// </summary>
        static object Handler(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });

        /// <summary>Runs a click on the UI thread and answers every message box it shows; returns their texts.</summary>
        async Task<List<string>> SeZpravami(Func<Task> akce, DialogResult odpoved = DialogResult.Yes)
        {
            var zpravy = new List<string>();
            var casovac = fx.Ui(() =>
            {
                // The timer is created and started on the UI thread, so its ticks also run while a
                // modal message box is showing.
                var t = new Timer { Interval = 100 };
                t.Tick += (s, e) =>
                {
                    // The matching forms are copied with ToList first, because setting
                    // DialogResult closes a form and changes Application.OpenForms while it is
                    // being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible).ToList())
                    {
                        // The box text is read from its private msgbox_text field before the
                        // answer closes it.
                        zpravy.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                        f.DialogResult = odpoved;
                    }
                };
                t.Start();
                return t;
            });
            // The timer is disposed on the UI thread even when the action throws; the texts
            // collected up to that point are returned.
            try { await fx.UiAsync(akce); }
            finally { fx.Ui(() => casovac.Dispose()); }
            return zpravy;
        }

        /// <summary>
        /// The handler is called synchronously, and the action reports itself done with a completed
        /// Task.
        /// </summary>
        Task<List<string>> Klik(string handler, DialogResult odpoved = DialogResult.Yes) =>
            SeZpravami(() => { Handler(F, handler); return Task.CompletedTask; }, odpoved);

        /// <summary>Loads the CSV orders of the data stand-in into the grid of the profile (data folder = DataDir), as "Načíst objednávky" does.</summary>
        async Task<List<Record>> NactiObjednavky()
        {
            Directory.CreateDirectory(DataDir);
            string csv = Path.Combine(DataDir, "objednavky.csv");
            // The copy overwrites any earlier file, so every call starts from the same three
            // orders.
            File.Copy(Path.Combine(StandIn.RepoRoot(), "stubs", "servers", "data", "puma.csv"), csv, true);
            await SeZpravami(async () =>
            {
                zdroj = zdroj ?? F.SetObj.OtherSettings.ActualDataSource;
                slozka = slozka ?? F.SetObj.OrdersDbDir;
                F.SetObj.OtherSettings.ActualDataSource = "csv";
                F.TxtCSVSourcePath.Text = csv;
                F.TxtCSVDbName.Text = "eshop-testy";
                F.SetObj.OrdersDbDir = F.TxtOrdersDbDir.Text = DataDir;
                F.ClearDataGrid(true);
                F.DbObj.CloseOrdersDb();
                // The returned Task is awaited, so the orders are in ListOfRecords when SeZpravami
                // returns.
                await (Task)Handler(F, "btnOrdersReadData", null, true, false, false);
            });
            return fx.Ui(() => F.ListOfRecords.Values.ToList());
        }

        [Fact]
        public void PrvniStartZalozilNastaveniAVychoziProfil()
        {
            string soubor = Path.Combine(fx.SettingsDir, "Database", "Settings.db");
            Assert.True(File.Exists(soubor));
            // The settings file is Database/Settings.db in the fixture's settings folder, and the
            // form's DbObj reports the same path.
            Assert.Equal(soubor, fx.Ui(() => F.DbObj.GetSettingsDbFilename()));
            // a later start reads the same file back
            List<Settings> profily = fx.Ui(() => new DbLite().ReadAllProfiles(1));
            Assert.True(profily.Single(p => p.ProfileName == "Výchozí nastavení").IsProfileDefault);
        }

        [Fact]
        public async Task PoskozeneNastaveniAnoZalozeNovySoubor()
        {
            // a settings file that does not open; the user answers Yes to start with empty settings
            Directory.CreateDirectory(DataDir);
            string soubor = Path.Combine(DataDir, "Settings.db");
            // A file of 16384 identical bytes gives DbLite a settings file it cannot open.
            File.WriteAllBytes(soubor, Enumerable.Repeat((byte)0x55, 16384).ToArray());
            var db = new DbLite();
            // Setting the private SettingsFile field makes this DbLite instance open the damaged
            // file instead of the fixture's settings.
            typeof(DbLite).GetField("SettingsFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(db, soubor);
            int pocet = -1;
            var zpravy = await SeZpravami(() =>
            {
                // SeZpravami answers the question with Yes by default, so a new empty database is
                // returned and pocet becomes 0.
                using (LiteDatabase nove = db.CreateSettingsDbUsing(false))
                    pocet = nove.GetCollection<Settings>().Count();
                return Task.CompletedTask;
            });
            // Exactly one message names the file, and exactly one file matching Settings.db.error*
            // is left in the folder.
            Assert.StartsWith("Nepodařilo se nahrát soubor '" + soubor + "'", zpravy.Single());
            Assert.Equal(0, pocet);
            Assert.Single(Directory.GetFiles(DataDir, "Settings.db.error*"));
        }

        [Fact]
        public async Task ProfilPrezijeRestartTajemstviZasifrovana()
        {
            // The seven controls and the seven new values line up by index, so pole[i] receives
            // nove[i].
            Control[] pole = fx.Ui(() => new Control[] { F.TxtBbApiName, F.TxtBbApiKey, F.txtPohodaName, F.txtPohodaPass, F.TxtSmtpServer, F.TxtSmtpPass, F.TxtSmsAppToken });
            string[] puvodni = fx.Ui(() => pole.Select(c => c.Text).ToArray());
            string[] nove = { "api-uzivatel", "tajny-klic-77", "ucetni", "heslo-pohoda", "smtp.sklad.example", "heslo-smtp", "token-sms" };
            // The name box gets the profile in use, so saving overwrites that profile rather than
            // creating another one.
            string jmeno = fx.Ui(() => F.txtSettingsName.Text = F.SetObj.ProfileName);
            try
            {
                // "Uložit" on the profile in use
                await fx.UiAsync(async () => { for (int i = 0; i < pole.Length; i++) pole[i].Text = nove[i]; await F.BtnSaveSettingsWrapper(false); });

                // in the file: secrets only encrypted, the file itself unreadable as text
                BsonDocument ulozeny = fx.Ui(() =>
                {
                    // The raw BsonDocument is read so the test sees the stored fields themselves
                    // and not the values the program decrypts when it loads them.
                    using (LiteDatabase db = new DbLite().CreateSettingsDbUsing(false))
                        return db.GetCollection("Settings").FindOne(Query.EQ("ProfileName", jmeno));
                });
                // Plain-text fields are stored empty while the encrypted fields equal
                // EncryptString of the value, so EncryptString gives the same output for the same
                // input.
                Assert.True(string.IsNullOrEmpty(ulozeny["BalikobotSettings"]["TxtBbApiKey"].AsString));
                Assert.Equal(Functions.EncryptString("tajny-klic-77"), ulozeny["BalikobotSettings"]["bb_key_encrypted"].AsString);
                Assert.True(string.IsNullOrEmpty(ulozeny["PohodaSettings"]["txtPohodaPass"].AsString));
                Assert.Equal(Functions.EncryptString("heslo-smtp"), ulozeny["EmailSettings"]["SmtpPasswordEncrypted"].AsString);
                // The whole file, read as UTF-8, must contain neither the API key nor the SMTP
                // server name.
                string obsah = Encoding.UTF8.GetString(File.ReadAllBytes(fx.Ui(() => F.DbObj.GetSettingsDbFilename())));
                Assert.DoesNotContain("tajny-klic-77", obsah);
                Assert.DoesNotContain("smtp.sklad.example", obsah);

                // read back as the next start does and pushed into the tabs
                Settings zpet = fx.Ui(() => new DbLite().ReadProfileByName(jmeno));
                Assert.Equal("tajny-klic-77", zpet.BalikobotSettings["TxtBbApiKey"]);
                Assert.Equal("heslo-pohoda", zpet.PohodaSettings["txtPohodaPass"]);
                Assert.Equal("heslo-smtp", zpet.EmailSettings.SmtpPassword);
                Assert.Equal("token-sms", zpet.SmsSettings.ApplicationToken);
                // The controls are cleared first, so the final comparison shows that the Fill
                // methods put every value back.
                fx.Ui(() =>
                {
                    foreach (Control c in pole) c.Text = "";
                    zpet.FillBalikobotSettings(zpet.BalikobotSettings);
                    zpet.FillPohodaSettings(zpet.PohodaSettings);
                    zpet.FillEmailSettings(zpet.EmailSettings);
                    zpet.FillSmsSettings(zpet.SmsSettings);
                });
                Assert.Equal(nove, fx.Ui(() => pole.Select(c => c.Text).ToArray()));
            }
            finally
            {
                // The original values are written back and saved, even when an assertion fails.
                await fx.UiAsync(async () => { for (int i = 0; i < pole.Length; i++) pole[i].Text = puvodni[i]; await F.BtnSaveSettingsWrapper(false); });
            }
        }

        [Fact]
        public async Task ObjednavkyUlozenyAObnovenySeZaskrtnutim()
        {
            List<Record> nactene = await NactiObjednavky();
            // The three orders from puma.csv are compared in sorted order, because ListOfRecords
            // does not keep any order.
            Assert.Equal(new[] { "PU-501", "PU-502", "PU-503" }, nactene.Select(r => r.PohodaNumber).OrderBy(x => x));
            string soubor = fx.Ui(() => F.DbObj.ActualOrdersDbFile);
            Assert.StartsWith(DataDir, soubor);

            Record druha = nactene.First(r => r.PohodaNumber == "PU-502");
            // Only the stored record is unticked; the restore below must read that state from the
            // database.
            fx.Ui(() => F.DbObj.UpdateChecked(druha, false));

            // next start: empty grid, "Obnovit tabulku"
            fx.Ui(() => F.ClearDataGrid(true));
            var zpravy = await SeZpravami(async () =>
            {
                F.SetObj.OtherSettings.ActualDataSource = "csv";
                // The handler is invoked without awaiting, so the loop polls every 100 ms, up to
                // 100 times, until three records are back.
                Handler(F, "BtnRestoreGrid_Click");
                for (int i = 0; i < 100 && F.ListOfRecords.Count < 3; i++) await Task.Delay(100);
            });
            List<Record> obnovene = fx.Ui(() => F.ListOfRecords.Values.ToList());
            // The texts of any message boxes become the failure message when the count is wrong.
            Assert.True(obnovene.Count == 3, string.Join(" | ", zpravy));
            Assert.False(obnovene.Single(r => r.PohodaNumber == "PU-502").Checked);
            Assert.True(obnovene.Single(r => r.PohodaNumber == "PU-501").Checked);
        }

        [Fact]
        public async Task SpojeneZasilkySpojitPridatOdebrat()
        {
            List<Record> r = await NactiObjednavky();
            Record a = r.Single(x => x.PohodaNumber == "PU-501"), b = r.Single(x => x.PohodaNumber == "PU-502"), c = r.Single(x => x.PohodaNumber == "PU-503");
            // The menu item passed as sender carries the record and the aggregate (null when a new
            // one is created) as a Tuple in its Tag.
            ToolStripMenuItem Polozka(Record rec, RecordAggregated agg) => new ToolStripMenuItem { Tag = Tuple.Create(rec, agg) };
            RecordAggregated ZDb(Record rec) => fx.Ui(() => F.DbObj.ReadRecordById(rec)).RecordAggregated;

            await SeZpravami(() => { Handler(F, "TsmAggregAddNew_Click", Polozka(a, null), EventArgs.Empty); return Task.CompletedTask; });
            // The handler has set the new aggregate on the record held in memory; the two
            // additions that follow use it.
            RecordAggregated spojena = a.RecordAggregated;
            await SeZpravami(() => { Handler(F, "TsmSpojZasAdd_Click", Polozka(b, spojena), EventArgs.Empty); return Task.CompletedTask; });
            await SeZpravami(() => { Handler(F, "TsmSpojZasAdd_Click", Polozka(c, spojena), EventArgs.Empty); return Task.CompletedTask; });
            // The aggregate read through b lists all three members, and c has the same
            // AggregatedId, so each member's stored record refers to the same aggregate.
            Assert.Equal(new[] { a.StringId, b.StringId, c.StringId }.OrderBy(x => x), ZDb(b).ChildrenRecordsIDs.OrderBy(x => x));
            Assert.Equal(spojena.AggregatedId, ZDb(c).AggregatedId);

            await SeZpravami(() => { Handler(F, "TsmAggregRemove_Click", Polozka(c, spojena), EventArgs.Empty); return Task.CompletedTask; });
            // Removing c from the aggregate leaves no record of c in the database, and the
            // remaining aggregate lists only a and b.
            Assert.Null(ZDb(c));
            Assert.Equal(new[] { a.StringId, b.StringId }.OrderBy(x => x), ZDb(a).ChildrenRecordsIDs.OrderBy(x => x));
        }

        [Fact]
        public async Task DatoveSouboryVelikostOpravaArchivSmazaniStarych()
        {
            List<Record> r = await NactiObjednavky();
            string soubor = fx.Ui(() => F.DbObj.ActualOrdersDbFile);

            await Klik("BtnCheckCurrentDbFilesSize_Click");
            // The label must show exactly the text Functions.GetFileSize gives for the orders
            // file.
            Assert.Equal(Functions.GetFileSize(soubor), fx.Ui(() => F.LblOrdersDbFileSize.Text));

            // two records collected 100 days ago, one today; deleting data older than 30 days keeps one
            fx.Ui(() =>
            {
                // Records 0 and 1 get pickup dates 100 days back and record 2 gets today, with
                // order ids 10, 11 and 12.
                for (int i = 0; i < r.Count; i++)
                    r[i].Svoz = new Svoz { order_id = 10 + i, date_internal = DateTime.Now.AddDays(i < 2 ? -100 : 0) };
                F.DbObj.SaveRecordsMany(r, false);
            });
            // With a limit of "30" days the two old records are deleted; the message reports 2 and
            // only one record can still be read by its hash.
            var zpravy = await SeZpravami(() => { Handler(F, "DeleteDataFromDb", "30", Db.DbType.Orders); return Task.CompletedTask; });
            Assert.Contains("Bylo smazáno 2 zásilek.", zpravy);
            Assert.Single(fx.Ui(() => F.DbObj.ReadRecordByPohodaHashMany(r.Select(x => x.Hash).ToList())));

            Assert.Contains("Oprava databáze objednávek dokončena.", await Klik("BtnRepairOrdersDb_Click"));

            // Archiving moves the file: it is gone from its place and appears as
            // Archiv/archive_0001_<name> in the data folder.
            await Klik("BtnArchiveOrdersDbFile_Click");
            Assert.False(File.Exists(soubor));
            Assert.True(File.Exists(Path.Combine(DataDir, "Archiv", "archive_0001_" + Path.GetFileName(soubor))));
        }

        [Fact]
        public async Task ZalohaDatovychAdresaru()
        {
            await NactiObjednavky();
            string cil = Path.Combine(fx.SettingsDir, "zalohy");
            Directory.CreateDirectory(cil);
            fx.Ui(() =>
            {
                // The backup goes through the profiles in ListOfProfiles, so the profile in use
                // has to point at this test's data folder.
                F.ListOfProfiles.ForEach(p => { if (p.ProfileName == F.SetObj.ProfileName) p.OrdersDbDir = DataDir; });
                F.TxtDatafilesBackupDir.Text = cil;
                F.ChkDatafilesAutomaticBackup.Checked = true;
            });
            var zpravy = await Klik("BtnDatafilesBackupTest_Click");
            Assert.StartsWith("Záloha dokončena.", zpravy.Single());
            string soubor = Path.GetFileName(fx.Ui(() => F.DbObj.ActualOrdersDbFile));
            string zaloha = Path.Combine(Directory.GetDirectories(cil).Single(), dataDir, soubor); // <cil>/<time>/<folder name>/<file>
            // The backed-up file must match the orders file byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(DataDir, soubor)), File.ReadAllBytes(zaloha));
            Assert.True(fx.Ui(() => F.DataFilesBackupTimer.Enabled)); // the timer backs up again at the chosen interval
            // Turned off again so the backup timer stops.
            fx.Ui(() => F.ChkDatafilesAutomaticBackup.Checked = false);

            // the dialog shown on closing backs up the data folders and the settings file
            string cil2 = Path.Combine(fx.SettingsDir, "zalohy-konec");
            Directory.CreateDirectory(cil2);
            // The closing dialog is created, used and disposed on the UI thread; clicking its
            // backup button must leave DialogResult.OK.
            DialogResult vysledek = fx.Ui(() =>
            {
                using (var d = new BackupDialog())
                {
                    d.TxtDatafilesBackupDir.Text = cil2;
                    Handler(d, "BtnBackup_Click");
                    return d.DialogResult;
                }
            });
            Assert.Equal(DialogResult.OK, vysledek);
            // One time-stamped folder holds both the data folder and Database/Settings.db.
            string stamp = Directory.GetDirectories(cil2).Single();
            Assert.True(File.Exists(Path.Combine(stamp, dataDir, soubor)));
            Assert.True(File.Exists(Path.Combine(stamp, "Database", "Settings.db")));
        }

        [Fact]
        public void ZalohaDvouSlozekSeStejnymJmenem()
        {
            // two profiles keep their data in folders that differ only above their last name
            string cil = Path.Combine(DataDir, "zalohy");
            Directory.CreateDirectory(cil);
            List<Settings> profily = new[] { "prvni", "druhy" }.Select(n =>
            {
                // Both folders end in "data", so a backup that used only the last folder name
                // would let one copy overwrite the other.
                string d = Path.Combine(DataDir, n, "data");
                Directory.CreateDirectory(d);
                File.WriteAllText(Path.Combine(d, "objednavky.csv"), "data " + n);
                return new Settings { ProfileName = n, OrdersDbDir = d };
            }).ToList();
            // BackupAllDatadirs returns an empty string in this case; both files must be found
            // below cil with their own contents.
            Assert.Equal("", fx.Ui(() => Functions.BackupAllDatadirs(null, profily, cil, false)));
            Assert.Equal(new[] { "data druhy", "data prvni" }, Directory.GetFiles(cil, "objednavky.csv", SearchOption.AllDirectories).Select(File.ReadAllText).OrderBy(x => x));
        }

        [Fact]
        public async Task LicenceOdmitnutaAFunkceToHlasi()
        {
            var zpravy = await SeZpravami(() =>
            {
                F.txtLicNumber.Text = "LIC-2026-0001";
                F.txtLicOwner.Text = "Obchod s.r.o.";
                Handler(F, "BtnLicenseActivate_Click");
                return Task.CompletedTask;
            });
            // The only message is the refusal text, prefixed with "Licence nebyla aktivována. ".
            Assert.Equal("Licence nebyla aktivována. " + LicenseAuthority.REFUSAL, zpravy.Single());
            Assert.False(fx.Ui(() => F.SetObj.LicenseSettings.IsLicenseValid));
            Assert.False(License.IsAllowedWriteDataToOtherSystems());
            Assert.False(License.IsLicenseForIndividualShipments());
            // The webhook send runs with ChkBLWriteData ticked and must answer with the license
            // message; finally unticks the box again.
            string odpoved = await fx.UiAsync(async () =>
            {
                F.ChkBLWriteData.Checked = true;
                try { return await F.BaseLinkerObj.SendShipmentInfoToBaselinkerWebhook(new Record(), 1, "1", "1"); }
                finally { F.ChkBLWriteData.Checked = false; }
            });
            Assert.StartsWith("Pro tuto funkci nemáte zakoupenou licenci.", odpoved);
        }

        [Fact]
        public void Soubory_PojmenovanePodleZdrojeARoku()
        {
            string dir = Path.Combine(fx.SettingsDir, "pojmenovani");
            Directory.CreateDirectory(dir);
            var db = new DbLite();
            fx.Ui(() => db.CloseOrdersDb());
            // Soubor creates the orders database for an identifier and a year in dir, then returns
            // F.DbObj.ActualOrdersDbFile.
            string Soubor(string ic, string rok) => fx.Ui(() => { db.CreateOrdersDb(ic, rok, dir); return F.DbObj.ActualOrdersDbFile; });
            string a = Soubor("11111111", "2026");
            Assert.EndsWith("_orders_bb.db", a);
            // The file name is GetStringHash of the SimplerAES encryption of
            // "<identifier>_<year>", followed by "_orders_bb.db".
            Assert.Equal(Functions.GetStringHash(new SimplerAES().Encrypt("11111111_2026")) + "_orders_bb.db", Path.GetFileName(a));
            fx.Ui(() => db.CloseOrdersDb());
            // The same identifier and year give the same file again, while a different year or a
            // different identifier gives another file.
            Assert.Equal(a, Soubor("11111111", "2026"));
            fx.Ui(() => db.CloseOrdersDb());
            Assert.NotEqual(a, Soubor("11111111", "2025"));
            fx.Ui(() => db.CloseOrdersDb());
            Assert.NotEqual(a, Soubor("22222222", "2026"));
            fx.Ui(() => db.CloseOrdersDb());
        }

        [Fact]
        public async Task Opravy_ZmenkaSouboruStavyZasilekKodyDopravcu()
        {
            List<Record> r = await NactiObjednavky();
            // statuses given in reverse _id order land on their own records
            var stavy = r.OrderByDescending(x => x.Id).Select(x => { var k = Functions.Clone(x); k.TextStatus = "stav " + x.PohodaNumber; return k; }).ToList();
            fx.Ui(() => F.DbObj.UpdateShipmentStatusMany(stavy, false));
            foreach (Record x in r)
                Assert.Equal("stav " + x.PohodaNumber, fx.Ui(() => F.DbObj.ReadRecordById(x)).TextStatus);

            // the repair of the orders file shrinks the orders file (it shrank the invoices file)
            string objednavky = fx.Ui(() => F.DbObj.ActualOrdersDbFile);
            // Deleting every record first gives shrinking free space to remove, so the file must
            // end up smaller than before.
            fx.Ui(() => F.DbObj.DeleteRecordsMany(r));
            long pred = new FileInfo(objednavky).Length;
            fx.Ui(() => F.DbObj.ShrinkOrdersDb());
            Assert.True(new FileInfo(objednavky).Length < pred);

            // saving a profile keeps the carrier code list in memory
            var kody = new Dictionary<string, Shipper> { ["cp"] = new Shipper() };
            fx.Ui(() =>
            {
                F.SetObj.BalikobotData = kody;
                F.DbObj.SaveSettings(F.SetObj);
            });
            // Assert.Same requires that the settings object still holds the very dictionary
            // instance assigned before SaveSettings.
            Assert.Same(kody, fx.Ui(() => F.SetObj.BalikobotData));
        }
    }
}
