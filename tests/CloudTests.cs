using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>Cloud mode against the MongoDB stand-in: private server, database and user, settings and records.</summary>
    [Collection("Program")]
    public class CloudTests : IDisposable
    {
        readonly ProgramFixture fx;
        readonly StandIn mongo = new StandIn("mongo.js", "spravce", "heslo-spravce");
        BalikobotForm F => Program.frm1;

        public CloudTests(ProgramFixture fx)
        {
            this.fx = fx;
            for (int i = 0; i < 600 && fx.Ui(() => F.CmbProfiles.SelectedItem == null || F.SetObj == null); i++) System.Threading.Thread.Sleep(100);
            fx.Ui(() =>
            {
                F.ChkCloudPrivat.Checked = true;
                F.TxtMongoDbPrivatServerAddress.Text = "mongodb://127.0.0.1:" + mongo.Port;
                F.ChkMongoCloudPrivatUseSSL.Checked = false;
                F.TxtMongoCloudPrivatAdminUser.Text = "spravce";
                F.TxtMongoCloudPrivatAdminPass.Text = "heslo-spravce";
                F.TxtCloudDbName.Text = "";
                F.TxtCloudUserPass.Text = "heslo-cloud-1";
                F.DbObj.DbMongo.DisconnectFromMongo();
            });
        }

        string zdroj;

        public void Dispose()
        {
            if (zdroj != null)
                fx.Ui(() => F.SetObj.OtherSettings.ActualDataSource = zdroj);
            bool nastaveniVCloudu = fx.Ui(() => F.ChkSettingsInCloud.Checked);
            fx.Ui(() =>
            {
                F.ChkDataInCloud.Checked = F.ChkSettingsInCloud.Checked = F.ChkSettingsInCloudPrimary.Checked = F.ChkCloudPrivat.Checked = false;
                F.DbObj.DbMongo.DisconnectFromMongo();
                F.SetLocalObj.GetSettingsFromGUI();
                F.DbObj.DbLite.SaveSettingsLocal(F.SetLocalObj);
            });
            if (nastaveniVCloudu)
                SeZpravami("ActivateLocalSettings", null).Wait();
            mongo.Dispose();
        }

        /// <summary>Runs a form method (Task, or an async void handler until a message matching "konec" shows) on the UI thread,
        /// answers every message box with Yes; returns their texts.</summary>
        async Task<List<string>> SeZpravami(string metoda, object[] args, Func<string, bool> konec = null)
        {
            var zpravy = new List<string>();
            var casovac = fx.Ui(() =>
            {
                var t = new Timer { Interval = 100 };
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && x.Visible).ToList())
                    {
                        zpravy.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                        f.DialogResult = DialogResult.Yes;
                    }
                };
                t.Start();
                return t;
            });
            try
            {
                await fx.UiAsync(async () =>
                {
                    var vysledek = typeof(BalikobotForm).GetMethod(metoda, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(F, args);
                    if (vysledek is Task t) await t;
                    for (int i = 0; i < 300 && konec != null && !zpravy.Any(konec); i++) await Task.Delay(100);
                });
            }
            finally { fx.Ui(() => casovac.Dispose()); }
            return zpravy;
        }

        Task<List<string>> VytvorDatabazi() => SeZpravami("MongoCreateDbAndUser", new object[] { true });

        [Fact]
        public async Task PripojeniDatabazeUzivatelVelikostPocty()
        {
            // "Vytvořit databázi" as the private server's admin: numbered database and user bb_admin
            var zpravy = await VytvorDatabazi();
            Assert.Equal(new[] { "Databáze a uživatel vytvořeny v pořádku." }, zpravy);
            Assert.Equal("databaze_00001", fx.Ui(() => F.TxtCloudDbName.Text));

            // "Otestovat spojení" logs in as bb_admin with the user password
            zpravy = await SeZpravami("CloudCheckConnection", null);
            Assert.Equal(new[] { "Spojení s cloudovým serverem funguje, data jsou v databázi databaze_00001" }, zpravy);

            // a wrong password gets the code's message
            fx.Ui(() => F.TxtCloudUserPass.Text = "spatne-heslo");
            zpravy = await SeZpravami("CloudCheckConnection", null);
            Assert.StartsWith("Nepodařilo se připojit do cloudu, chyba: ", Assert.Single(zpravy));
            Assert.Contains("authenticate", zpravy[0]);

            // an existing database is kept (its user too); an empty name gets the next number
            Assert.Equal(new[] { "Databáze a uživatel vytvořeny v pořádku." }, await VytvorDatabazi());
            Assert.Equal("databaze_00001", fx.Ui(() => F.TxtCloudDbName.Text));
            fx.Ui(() => F.TxtCloudDbName.Text = "");
            await VytvorDatabazi();
            Assert.Equal("databaze_00002", fx.Ui(() => F.TxtCloudDbName.Text));
        }

        [Fact]
        public async Task NastaveniVCloudu_SpravceASoukromeCastiDruhehoUzivatele()
        {
            await VytvorDatabazi();
            string prvni = fx.Ui(() => { F.ChkSettingsCloudPrivateSettingsPohodaUsername.Checked = true; return F.GetCloudSettingsUserId(); });
            string profil = fx.Ui(() => F.SetObj.ProfileName);

            // "Sdílet nastavení přes cloud": nothing in the cloud yet, so the local profiles go up and this user is the admin
            var zpravy = await SeZpravami("ChkSettingsInCloud_Click", new object[] { F.ChkSettingsInCloud, EventArgs.Empty }, z => z.Contains("do cloudu"));
            Assert.Contains("Nastavení se úspěšně nahrálo do cloudu.", zpravy);
            Assert.True(fx.Ui(() => F.ChkSettingsInCloud.Checked && F.DbObj.DbMongo.JsemNastavenJakoAdminProSettings(prvni).Item1));

            // the admin saves the shared profile with his own Pohoda login (private part) and a shared API user
            fx.Ui(() =>
            {
                Settings s = F.DbObj.ReadProfileByName(profil);
                s.PohodaSettings[F.txtPohodaName.Name] = "ucetni-prvni";
                s.BalikobotSettings[F.TxtBbApiName.Name] = "sdileny-api";
                F.DbObj.SaveSettings(s);
            });

            // a second user (another id) reads the shared part and keeps his own login apart; he cannot change the shared part
            fx.Ui(() =>
            {
                F.TxtSettingsInCloudUserId.Text = "druhy_" + Guid.NewGuid().ToString("N");
                Settings s = F.DbObj.ReadProfileByName(profil);
                Assert.Equal("sdileny-api", s.BalikobotSettings[F.TxtBbApiName.Name]);
                Assert.False(s.PohodaSettings.TryGetValue(F.txtPohodaName.Name, out string cizi) && cizi == "ucetni-prvni");
                s.PohodaSettings[F.txtPohodaName.Name] = "ucetni-druhy";
                s.BalikobotSettings[F.TxtBbApiName.Name] = "zmena-druheho";
                F.DbObj.SaveSettings(s);
                Assert.Equal("ucetni-druhy", F.DbObj.ReadProfileByName(profil).PohodaSettings[F.txtPohodaName.Name]);
            });
            fx.Ui(() => F.TxtSettingsInCloudUserId.Text = prvni);
            Settings zpet = fx.Ui(() => F.DbObj.ReadAllProfiles(0).Single(p => p.ProfileName == profil));
            Assert.Equal("ucetni-prvni", zpet.PohodaSettings[F.txtPohodaName.Name]);
            Assert.Equal("sdileny-api", zpet.BalikobotSettings[F.TxtBbApiName.Name]);
        }

        /// <summary>Cloud data on for the orders of a Pohoda unit (its IC names the collections); returns three new orders, the first collected 100 days ago.</summary>
        List<Record> ObjednavkyDoCloudu()
        {
            return fx.Ui(() =>
            {
                zdroj = F.SetObj.OtherSettings.ActualDataSource;
                F.SetObj.OtherSettings.ActualDataSource = "pohoda";
                F.PohodaObj.AccountUnitIC = "12345678";
                F.ChkDataInCloud.Checked = true;
                F.DbObj.DbMongo.CreateOrdersDb("12345678", "2026");
                return new[] { "CL-1", "CL-2", "CL-3" }.Select((n, i) => new Record { PohodaNumber = n, Hash = "h-" + n, Svoz = new Svoz { date_internal = DateTime.Now.AddDays(i == 0 ? -100 : -1) } }).ToList();
            });
        }

        [Fact]
        public async Task ZaznamyVCloudu_UlozeniSpojeniObnoveniSmazaniStarych()
        {
            await VytvorDatabazi();
            List<Record> r = ObjednavkyDoCloudu();
            Assert.True(fx.Ui(() => F.DbObj.IsMongoDb()));
            fx.Ui(() => F.DbObj.SaveRecordsMany(r, true));
            Assert.All(r, x => Assert.False(string.IsNullOrEmpty(x.MongoId)));

            // joined shipment of CL-1 and CL-2 (Guid id), as "Nová spojená zásilka" saves it
            RecordAggregated spojena = fx.Ui(() =>
            {
                var a = new RecordAggregated(r[0]) { ChildrenRecordsIDs = new HashSet<string> { r[0].StringId, r[1].StringId }, ChildrenRecordsNumbers = new HashSet<string> { "CL-1", "CL-2" }, Svoz = r[0].Svoz };
                r[0].RecordAggregatedMongoId = r[1].RecordAggregatedMongoId = a.AggregatedId;
                a.SaveAggregatedRecord(Db.DbType.Orders, r[0], false, true, true);
                F.DbObj.SaveRecordsMany(r, true);
                return a;
            });

            // next start: a new connection reads the orders back with their joined shipment
            fx.Ui(() => F.DbObj.DbMongo.DisconnectFromMongo());
            Record zpet = fx.Ui(() => F.DbObj.ReadRecordById(r[1]));
            Assert.Equal("CL-2", zpet.PohodaNumber);
            Assert.Equal(spojena.AggregatedId, zpet.RecordAggregatedMongoId);
            Assert.Equal(new[] { "CL-1", "CL-2" }, zpet.RecordAggregated.ChildrenRecordsNumbers.OrderBy(x => x));
            Assert.Null(fx.Ui(() => F.DbObj.ReadRecordById(r[2])).RecordAggregated);

            // size and the count of orders older than a month, then "Smazat staré zásilky" removes the old joined shipment with both its orders
            Assert.True(await fx.UiAsync(() => F.DbObj.DbMongo.GetCollectionSize(Db.DbType.Orders)) > 0);
            Assert.Equal(1, fx.Ui(() => F.DbObj.DbMongo.DeleteRecordsFromDbByDate(30, Db.DbType.Orders, true)));
            fx.Ui(() => Functions.SetValueInCombobox(F.CmbCloudDeleteDataInterval, "30", true));
            var zpravy = await SeZpravami("BtnCloudDeleteDatabase_Click", new object[] { null, EventArgs.Empty });
            Assert.True(Assert.Single(zpravy).StartsWith($"Z agendy {Db.DbGetHumanName(Db.DbType.Orders)} bylo smazáno 2 zásilek."), zpravy[0]);
            Assert.Null(fx.Ui(() => F.DbObj.ReadRecordById(r[1])));
            Assert.NotNull(fx.Ui(() => F.DbObj.ReadRecordById(r[2])));
        }

        [Fact]
        public async Task SamostatneZasilkyVCloudu_HledaniTextem()
        {
            await VytvorDatabazi();
            ObjednavkyDoCloudu();
            List<Record> nalezene = fx.Ui(() =>
            {
                string profil = F.SetObj.ProfileName;
                foreach (string jmeno in new[] { "Jan Novák", "Petr Svoboda" })
                    F.DbObj.SaveIndividiRecord(new Record { AddressName = jmeno, IssueDate = DateTime.Now, ProfileName = profil }, false);
                // "Hledat" with the text "novák" in name and firm: only Jan Novák's shipment
                return F.DbObj.ReadIndividiRecordsByFilter(DateTime.Now.AddDays(-1), DateTime.Now, "", profil, "novák", false, true, false);
            });
            Assert.Equal("Jan Novák", Assert.Single(nalezene).AddressName);
        }

        [Fact]
        public async Task HromadneKopirovaniObjednavekDoCloudu()
        {
            await VytvorDatabazi();
            ObjednavkyDoCloudu();
            string[] puvodni = fx.Ui(() => new[] { F.txtPohodaMserverUrl.Text, F.txtPohodaName.Text, F.txtPohodaAccountUnit.Text });
            try
            {
                fx.Ui(() =>
                {
                    F.txtPohodaMserverUrl.Text = "http://127.0.0.1:1/";
                    F.txtPohodaName.Text = "ucetni";
                    F.txtPohodaAccountUnit.Text = "12345678";
                    if (F.CmbOrdersFilters.Items.Count == 0) F.CmbOrdersFilters.Items.Add("Vše");
                    F.CmbOrdersFilters.SelectedIndex = 0;
                });
                // the test-data button: 100 generated orders in batches of 10, into Orders and Invoices
                var zpravy = await SeZpravami("button1_Click", new object[] { null, EventArgs.Empty }, z => z == "Hotovo");
                Assert.Equal(new[] { "Hotovo" }, zpravy);
                Assert.Equal(100, fx.Ui(() => F.DbObj.DbMongo.DeleteRecordsFromDbByDate(30, Db.DbType.Orders, true)));
                Assert.Equal(100, fx.Ui(() => F.DbObj.DbMongo.DeleteRecordsFromDbByDate(30, Db.DbType.Invoices, true)));
            }
            finally
            {
                fx.Ui(() => { F.txtPohodaMserverUrl.Text = puvodni[0]; F.txtPohodaName.Text = puvodni[1]; F.txtPohodaAccountUnit.Text = puvodni[2]; });
            }
        }
    }
}
