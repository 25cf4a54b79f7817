/*
 * Drives each order source of the running program against a StandIn server script. Each test first
 * tries a wrong credential and checks the error text, then tries the right one. It then loads
 * orders into the grid and checks the write-back calls against the JSON the server reports. Button
 * handlers are reached by reflection through Call and run on the UI thread through Ui, which
 * polls, closes the message boxes they open and hands back their texts. All tests share the one
 * main form of the "Program" collection, so LoadOrders puts the data source back and the tests
 * untick the write-back boxes they tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>E-shops and other sources against the stand-ins of stubs/servers/, from the started program.</summary>
    [Collection("Program")]
    public class EshopTests
    {
        /// <summary>
        /// The exact text a write-back returns when the licence lacks the feature. The two licence
        /// tests compare it whole, so any change to the program's wording breaks them.
        /// </summary>
        const string NoLicence = "Pro tuto funkci nemáte zakoupenou licenci. Prosím kontaktujte mě na info@vendor.example pro další informace.";
        readonly ProgramFixture fx;
        /// <summary>
        /// Every member goes through the program's one main form, so the tests in this collection
        /// see each other's field values and settings.
        /// </summary>
        static BalikobotForm F => Program.frm1;
        /// <summary>
        /// What CloseMessageBoxes sets as the result of each box it closes. The CSV test switches
        /// it to Yes to accept the data-source change question, then back to OK.
        /// </summary>
        DialogResult answer = DialogResult.OK;

        public EshopTests(ProgramFixture fx) { this.fx = fx; }

        /// <summary>
        /// Invokes a form event handler by name, private or public, with the form as sender and
        /// empty EventArgs. It returns when the handler returns, which for a handler that awaits is
        /// at its first incomplete await; that is why Click keeps waiting for a message box.
        /// </summary>
        static void Call(string handler) =>
            typeof(BalikobotForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(F, new object[] { F, EventArgs.Empty });

        /// <summary>The texts of the message boxes open now, each closed as its OK button would.</summary>
        List<string> CloseMessageBoxes() => fx.Ui(() =>
        {
            var texts = new List<string>();
            // The list is copied first because closing a box removes it from Application.OpenForms
            // during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
            {
                // The shown text is gathered from the box's non-public string fields, skipping
                // empty ones and joining the rest with spaces. Caption and message end up in one
                // string, which the asserts search with Contains.
                texts.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f) as string).Where(s => !string.IsNullOrEmpty(s))));
                // Setting DialogResult before Close makes the code that showed the box see the
                // configured answer.
                f.DialogResult = answer;
                f.Close();
            }
            return texts;
        });

        /// <summary>Starts UI work as a click would and returns the message boxes it shows until it has ended and shown at least <paramref name="expect"/>.</summary>
        async Task<string> Ui(Func<Task> work, int expect = 1)
        {
            // Completed from inside the posted lambda, so the poll below can tell when the work
            // has finished. Any exception from the work is rethrown by the final await.
            var done = new TaskCompletionSource<bool>();
            // BeginInvoke only queues the work on the UI thread, so this thread stays free to find
            // and close the modal boxes the work opens.
            F.BeginInvoke(new Action(async () =>
            {
                try { await work(); done.SetResult(true); } catch (Exception e) { done.SetException(e); }
            }));
            var texts = new List<string>();
            // Polling stops after 60 s even if fewer boxes came; the await below still waits for
            // the work itself to end.
            var until = DateTime.Now.AddSeconds(60);
            // Both conditions count, because the work may end before its box is closed and a box
            // may appear before the work ends. With an expect of 0, the loop ends as soon as the
            // work has ended.
            while ((!done.Task.IsCompleted || texts.Count < expect) && DateTime.Now < until)
            {
                await Task.Delay(100);
                texts.AddRange(CloseMessageBoxes());
            }
            await done.Task;
            // Texts are joined with " | ", so an empty result means no box was shown at all.
            return string.Join(" | ", texts);
        }

        /// <summary>
        /// The handler is called synchronously, and the default expect of one keeps polling until
        /// its result box has been closed.
        /// </summary>
        Task<string> Click(string handler) => Ui(() => { Call(handler); return Task.CompletedTask; });

        /// <summary>Loads the orders of a source into the grid as the read button does; returns the records of the grid.</summary>
        async Task<List<Record>> LoadOrders(string source, List<string> numbers = null)
        {
            // The source in the settings is switched for the load and put back in the finally, so
            // other tests keep the source they found.
            string previous = F.SetObj.OtherSettings.ActualDataSource, messages = await Ui(async () =>
            {
                F.SetObj.OtherSettings.ActualDataSource = source;
                F.SetObj.OrdersDbDir = Consts.SETTINGS_DIR;
                // The code is cleared again in the finally, so it affects only this load.
                F.TxtPackagesCountCode.Text = "BALIK";      // a package-count code makes the items of each order be read too
                try { await F.LoadOrders(false, numbers, false); }
                finally { F.TxtPackagesCountCode.Text = ""; F.SetObj.OtherSettings.ActualDataSource = previous; }
            }, 0);
            Assert.True(messages == "", messages);
            // The records are read on the UI thread from the form's ListOfRecords dictionary. Its
            // order is not relied on, so the tests sort the order numbers before comparing.
            return fx.Ui(() => F.ListOfRecords.Values.ToList());
        }

        /// <summary>
        /// Fetches the server's JSON at the given path, "/state" by default, decoded as UTF-8 so
        /// Czech text compares correctly. Each call is a fresh request, so it reflects every write
        /// made up to then.
        /// </summary>
        static JObject State(StandIn s, string path = "/state") => JObject.Parse(new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(s.Url + path));

        [Fact]
        public async Task BaseLinker_StatusesLoadOrdersAndWriteBackBehindLicence()
        {
            using (var bl = new StandIn("baselinker.py"))
            {
                // Wrong token and date interval off first; the connection test must report the
                // server's token error.
                fx.Ui(() => { F.TxtBLAPIServer.Text = bl.Url; F.TxtBLToken.Text = "spatny"; F.TxtBLIC.Text = "12345678"; F.ChkBLUseDatesInterval2.Checked = false; });
                Assert.Contains("ERROR_BAD_TOKEN", await Click("BtnBLTestConnection_Click"));

                fx.Ui(() => F.TxtBLToken.Text = "bl-token-1");
                // With the right token, the test reports four statuses loaded into the status
                // combo box, from which 1002 is then chosen.
                Assert.Contains("bylo načteno 4 stavů", await Click("BtnBLTestConnection_Click"));
                fx.Ui(() => Functions.SetValueInCombobox(F.CmbBLStatuses, "1002"));

                var records = await LoadOrders("baselinker");
                Assert.Equal(new[] { "BL2026001", "BL2026002" }, records.Select(r => r.NumberOrder).OrderBy(x => x));
                var cod = records.Single(r => r.NumberOrder == "BL2026001");
                Assert.Equal("5001", cod.PohodaNumber);
                // 2 × 149 + 79 = 377. Per the comment, this is the goods plus delivery less what
                // was already paid.
                Assert.Equal(2 * 149 + 79, cod.CodPrice);          // goods + delivery - paid
                Assert.Equal("Brno", cod.AddressCity);
                // The second order has no cash on delivery, so its COD price is 0.
                Assert.Equal(0, records.Single(r => r.NumberOrder == "BL2026002").CodPrice);

                fx.Ui(() => F.ChkBLWriteData.Checked = true);
                // Even with write-back ticked, the send is refused with the licence text and
                // nothing reaches the server: order 5001 keeps status 1002 instead of the
                // requested 1003.
                Assert.Equal(NoLicence, await F.BaseLinkerObj.SendShipmentInfoToBaselinkerWebhook(cod, -10, "", "1003"));
                Assert.Equal(1002, (int)State(bl)["orders"]["5001"]);
                // Unticked again because the form is shared with the other tests.
                fx.Ui(() => F.ChkBLWriteData.Checked = false);
            }
        }

        [Fact]
        public async Task Fastcentrik_LoginFindOrderAndMarkSent()
        {
            using (var fc = new StandIn("fastcentrik.py"))
            {
                // A wrong password first; the test handler must surface the server's login error.
                fx.Ui(() => { F.TxtFastcentrikServer.Text = fc.Url; F.TxtFastcentrikName.Text = "admin"; F.TxtFastcentrikPass.Text = "spatne"; });
                Assert.Contains("Nesprávné přihlašovací jméno nebo heslo", await Click("BtnAutomatFastcentrikTest_ClickAsync"));
                fx.Ui(() => F.TxtFastcentrikPass.Text = "fc-heslo");
                Assert.Contains("Přihlášení do Fastcentriku proběhlo v pořádku", await Click("BtnAutomatFastcentrikTest_ClickAsync"));

                // The number is passed with surrounding spaces, and the returned id still has to
                // lead to FC1002's detail page.
                var (id, _) = await F.FastcentrikObj.FindOrderId(" FC1002 ");
                var (detail, err) = await F.FastcentrikObj.GetOrderDetailPageAsync(id);
                Assert.Equal("FC1002", (string)detail["Sections"]["OrderDetailSection"]["Model"]["OrderNumber"]);

                // Run on the UI thread, where an empty string means success. The server then holds
                // exactly one save, with the package number, status 641 and its first action
                // switched on.
                Assert.Equal("", await fx.UiAsync(() => F.FastcentrikObj.WritePackageDataToFastcentrikAsync("FC1001", "Z100200300", "641", false, true)));
                var saved = (JObject)State(fc)["saved"].Single();
                Assert.Equal("Z100200300", (string)saved["PackageNumber"]);
                Assert.Equal("641", (string)saved["StatusId"]);
                Assert.True((bool)saved["Actions"][0]["DoIt"]);
                var model = State(fc)["orders"][0]["Model"];
                Assert.Equal(646, (int)model["BasketItems"][0]["Children"][0]["StatusId"]);   // items and their children become "vyřízená"
                // An unknown number fails before any save, and the message starts with the
                // id-lookup error.
                Assert.StartsWith("Nepodařilo se získat ID objednávky z čísla objednávky FC9", await F.FastcentrikObj.WritePackageDataToFastcentrikAsync("FC9", "Z1", "641", false, false));
            }
        }

        [Fact]
        public async Task Retailys_CompaniesStatusesFiltersLoadAndWriteTrackingSentDelivered()
        {
            using (var rt = new StandIn("retailys.py"))
            {
                // The API server is the StandIn URL plus /v1. A wrong token is tried first.
                fx.Ui(() => { F.TxtRetailysAPIServer.Text = rt.Url + "/v1"; F.TxtRetailysToken.Text = "spatny"; F.TxtRetailysIC.Text = "12345678"; });
                Assert.Contains("Neplatný token", await Click("BtnRetailysTestConnection_Click"));
                fx.Ui(() => F.TxtRetailysToken.Text = "rt-token-1");
                // The right token loads one company and four statuses, which the combo boxes below
                // choose from.
                Assert.Contains("bylo načteno 1 firem a 4 stavů", await Click("BtnRetailysTestConnection_Click"));

                fx.Ui(() =>
                {
                    F.CmbOrdersFilters.Items.Clear();                       // as a new profile starts: no Pohoda filters
                    F.EnableFunctionsBasedOnDataSource("retailys");         // switched to Retailys, or started so after a restart
                    Functions.SetValueInCombobox(F.CmbRetailysCompaniesForIc, "31");
                    Functions.SetValueInCombobox(F.CmbRetailysDefaultStatusInFilter, "2");    // mirrored into the status filter
                    F.DateRetailysDateFrom.Value = new DateTime(2026, 12, 17);
                    F.DateRetailysDateTo.Value = new DateTime(2026, 12, 18);
                });
                Assert.Equal("Vše", fx.Ui(() => F.CmbOrdersFilters.SelectedItem?.ToString()));   // the new profile's Retailys default
                // The default status chosen above shows up as the selected value of the status
                // filter.
                Assert.Equal("2", fx.Ui(() => F.CmbRetailysStatuses.SelectedValue?.ToString()));

                var records = await LoadOrders("retailys");
                // The load uses the company, status and date range set above; both of the server's
                // orders come back.
                Assert.Equal(new[] { "RT-2026-0001", "RT-2026-0002" }, records.Select(r => r.NumberOrder).OrderBy(x => x));
                var cod = records.Single(r => r.NumberOrder == "RT-2026-0001");
                Assert.Equal(7001, cod.PohodaId);
                Assert.Equal(1290, cod.CodPrice);                 // "Dobírka" is cash on delivery of the total
                Assert.Equal("CZ", cod.AddressCountry);           // "Česká republika"
                Assert.Equal(5, cod.ShipperId);                   // shipping.shipper_id
                Assert.Equal(0, records.Single(r => r.NumberOrder == "RT-2026-0002").CodPrice);

                fx.Ui(() =>
                {
                    // The name is typed with spaces. Selecting "Expedice" and setting it as
                    // default only works if the list holds it trimmed.
                    F.TxtRetailysOrderFilterNameToAdd.Text = " Expedice ";
                    Call("BtnRetailysFilterOrdersAdd_Click");
                    F.LstRetailysFilterListOrders.SelectedItem = "Expedice";
                    Call("BtnRetailysFilterOrdersSetDefault_Click");
                });
                Assert.Equal("Expedice", fx.Ui(() => F.TxtRetailysDefaultFilterOrders.Text));

                // Tracking is written with surrounding spaces and stored trimmed, then the order
                // is marked sent and delivered; each call returns an empty string on success.
                Assert.Equal("", await F.RetailysObj.WriteTrackingNumberToRetailys(" Z700100 ", 7001, 5, false));
                Assert.Equal("", await F.RetailysObj.SetOrderAsSent(7001));
                Assert.Equal("", await F.RetailysObj.SetOrderAsDelivered(7001));
                var order = State(rt)["orders"][0];
                Assert.Equal("Z700100", (string)order["tracking"][0]["tracking_number"]);
                Assert.True((bool)order["sent"] && (bool)order["delivered"]);
                // An unknown order id gives the "Odesláno" error text rather than an exception.
                Assert.StartsWith("Nepodařilo se nastavit stav objednávky 9999 na 'Odesláno'.", await F.RetailysObj.SetOrderAsSent(9999));
            }
        }

        [Fact]
        public async Task Weby24_LoadByDatesAndByNumbersWriteBackBehindLicence()
        {
            using (var w = new StandIn("weby24.py"))
            {
                fx.Ui(() =>
                {
                    // A wrong password first; the customer key is also used to build the webhook
                    // request below.
                    F.TxtWeby24Server.Text = w.Url; F.TxtWeby24User.Text = "weby"; F.TxtWeby24Pass.Text = "spatne"; F.TxtWeby24CustomerKey.Text = "KEY24";
                    // Empty number-series prefix and the second date interval on, spanning a
                    // single day.
                    F.TxtWeby24CisRadaPrefix.Text = ""; F.ChkWeby24UseDatesInterval2.Checked = true;
                    F.DateWeby24DateFrom.Value = F.DateWeby24DateTo.Value = new DateTime(2026, 12, 18);
                });
                Assert.Contains("Chybné přihlašovací údaje", await Click("BtnWeby24CheckConnection_Click"));
                fx.Ui(() => F.TxtWeby24Pass.Text = "weby-heslo");
                Assert.Contains("Spojení s Weby24 funguje", await Click("BtnWeby24CheckConnection_Click"));

                // Loading by the date interval brings two orders, one of them in EUR.
                var records = await LoadOrders("weby24");
                Assert.Equal(new[] { "261001", "X-2001" }, records.Select(r => r.NumberOrder).OrderBy(x => x));
                var cod = records.Single(r => r.NumberOrder == "261001");
                Assert.Equal(640, cod.CodPrice);
                Assert.Equal("261001", cod.VarSymb);              // the order number is the variable symbol of cash on delivery
                Assert.Equal(2, cod.ListOfItems.Count);
                Assert.Equal("EUR", records.Single(r => r.NumberOrder == "X-2001").Currency);

                // The second load asks only for 261002, a number the date load did not return.
                records = await LoadOrders("weby24", new List<string> { "261002" });
                var byNumber = records.Single(r => r.NumberOrder == "261002");

                fx.Ui(() => F.ChkWeby24WriteData.Checked = true);
                // The status request is built from "order-status" and the customer key. With
                // write-back ticked it is still refused by licence, so the server's status list
                // stays empty.
                Assert.Equal(NoLicence, await fx.UiAsync(() => F.Weby24Obj.SendShipmentInfoToWeby24Webhook(byNumber, w.Url, Weby24.PrepareUrlRequest("order-status", "KEY24"), "Odesláno", -10, "")));
                Assert.Empty(State(w)["statuses"]);
                fx.Ui(() => F.ChkWeby24WriteData.Checked = false);
            }
        }

        [Fact]
        public async Task Upgates_PairingStatusesLanguagesLoadReloadAndWrites()
        {
            using (var up = new StandIn("upgates.py"))
            {
                // A wrong pairing code first, with the date interval and number-series prefix off.
                fx.Ui(() => { F.TxtUpgatesEshopUrl.Text = up.Url; F.TxtUpgatesPairingCode.Text = "SPATNY"; F.TxtUpgatesCisRadaPrefix.Text = ""; F.ChkUpgatesUseDatesInterval2.Checked = false; });
                Assert.Contains("Neplatný párovací kód", await Click("BtnUpgatesVerifyPairing_Click"));
                fx.Ui(() => F.TxtUpgatesPairingCode.Text = "PAIR-2026");
                Assert.Contains("Párovací kód byl ověřen", await Click("BtnUpgatesVerifyPairing_Click"));
                // A verified pairing code fills in the API server as the e-shop URL plus /api/v2/
                // and lists the server's two languages.
                Assert.Equal(up.Url + "/api/v2/", fx.Ui(() => F.TxtUpgatesServer.Text));
                Assert.Equal(2, fx.Ui(() => F.ChkListUpgatesLanguages.Items.Count));
                Assert.Contains("(5 stavů)", await Click("BtnUpgatesReloadOrderStatuses_Click"));

                // Status 2 is chosen before the load; both orders come back with their COD and
                // variable symbol.
                fx.Ui(() => Functions.SetValueInCombobox(F.CmbUpgatesStatuses, "2"));
                var records = await LoadOrders("upgates");
                Assert.Equal(new[] { "2026101", "2026102" }, records.Select(r => r.NumberOrder).OrderBy(x => x));
                Assert.Equal(899, records.Single(r => r.NumberOrder == "2026101").CodPrice);
                Assert.Equal("2026101", records.Single(r => r.NumberOrder == "2026101").VarSymb);
                var postal = records.Single(r => r.NumberOrder == "2026102");
                Assert.Equal("Krátka 2", postal.AddressStreet);      // the postal address is the delivery address
                Assert.Equal(0, postal.CodPrice);

                // The days back from now to a fixed day, with its fraction, so the reload reaches
                // back to that day and reports two new or changed orders.
                F.UpgatesObj.SeedDaysBack = (decimal)(DateTime.Now - new DateTime(2026, 12, 10)).TotalDays;
                Assert.Contains("staženo 2 nových nebo změněných objednávek", await Click("BtnUpgatesReloadOrders_Click"));

                fx.Ui(() => F.ChkUpgatesWriteData.Checked = true);
                // Both batch writes return an empty list on success. The server's order then has
                // tracking code Z1, status 3 and today's date as the delivered date in yyyy-MM-dd.
                Assert.Empty(await fx.UiAsync(() => F.UpgatesObj.WriteTrackingCodesToUpgatesMany(new List<(string, string, string)> { ("2026101", "Z1", "3") })));
                Assert.Empty(await fx.UiAsync(() => F.UpgatesObj.WriteDeliveredDatesToUpgatesMany(new List<(string, DateTime)> { ("2026101", DateTime.Today) })));
                var order = State(up)["orders"].Single(o => (string)o["order_number"] == "2026101");
                Assert.Equal(("Z1", 3, DateTime.Today.ToString("yyyy-MM-dd")), ((string)order["tracking_code"], (int)order["status_id"], (string)order["delivered_date"]));
                fx.Ui(() => F.ChkUpgatesWriteData.Checked = false);
            }
        }

        [Fact]
        public async Task Shoptet_LoginStatusesExportsLoadAndWritePackageData()
        {
            using (var st = new StandIn("shoptet.py"))
            {
                // The orders and products export URLs carry the hash the server accepts; the
                // products URL is first set with another hash.
                string ordersUrl = st.Url + "/export/orders.xml?hash=h4sh", productsUrl = st.Url + "/export/products.xml?hash=h4sh";
                fx.Ui(() =>
                {
                    F.TxtShoptetServer.Text = st.Url; F.TxtShoptetName.Text = "admin@eshop.example"; F.TxtShoptetPass.Text = "spatne";
                    F.TxtShoptetExportUrl.Text = ordersUrl; F.TxtShoptetProductsExportUrl.Text = st.Url + "/export/products.xml?hash=x";
                    F.TxtShoptetCisRadaPrefix.Text = ""; F.ChkShoptetUseDatesInterval.Checked = false; F.ChkShoptetUseDatesInterval2.Checked = true;
                    F.DateShoptetDateFrom.Value = F.DateShoptetDateTo.Value = new DateTime(2026, 12, 18);
                });
                // A wrong password first; the right one then loads four statuses.
                Assert.Contains("Nesprávný e-mail nebo heslo", await Click("BtnAutomatShoptetTest_Click"));
                fx.Ui(() => F.TxtShoptetPass.Text = "st-heslo");
                Assert.Contains("Podařilo se načíst 4 stavů", await Click("BtnAutomatShoptetTest_Click"));

                // The products download with the wrong hash reports the server's Forbidden.
                Assert.Contains("Forbidden", await Click("BtnShoptetProductListUpdateNow_Click"));
                fx.Ui(() => F.TxtShoptetProductsExportUrl.Text = productsUrl);
                Assert.Contains("Stažení exportu produktů ze Shoptetu se podařilo", await Click("BtnShoptetProductListUpdateNow_Click"));
                Assert.Contains("Stažení exportu objednávek ze Shoptetu se podařilo", await Click("BtnShoptetOrdersListUpdateNow_Click"));
                // Reads the downloaded products file, named by the local filename for that URL,
                // and looks up code ZA-200.
                var variant = await F.ShoptetObj.GetProductDataFromXML(File.ReadAllText(Shoptet.GetLocalProductListFilename(productsUrl)), "ZA-200", false);
                Assert.Equal("8590000200001", variant["EAN"]);
                Assert.Equal("Záložka", variant["NAME"]);

                var records = await LoadOrders("shoptet");
                Assert.Equal(new[] { "2026000101", "2026000103" }, records.Select(r => r.NumberOrder).OrderBy(x => x));
                var rec = records.Single(r => r.NumberOrder == "2026000101");
                Assert.Equal("Hradec Králové", rec.AddressCity);
                Assert.Equal(2, rec.ListOfItems.Count);

                // Status -3 is passed as text and saved as such, next to package number Z555.
                Assert.Equal("", await fx.UiAsync(() => F.ShoptetObj.WritePackageDataToShoptet("2026000101", "Z555", "-3", false, rec)));
                var saved = State(st)["saved"].Single();
                Assert.Equal("Z555", (string)saved["packageNumber"]);
                Assert.Equal("-3", (string)saved["statusId"]);
                // An order missing from the administration returns the exact not-found text.
                Assert.Equal("Objednávka 999 nebyla v administraci Shoptetu nalezena.", await fx.UiAsync(() => F.ShoptetObj.WritePackageDataToShoptet("999", "Z1", "", false, rec)));
            }
        }

        [Fact]
        public async Task Csv_TestReadLoadAndAutomaticLoop()
        {
            // The sample CSV is copied from the repository into the settings directory,
            // overwriting any earlier copy, so the row appended later changes only the copy.
            string csv = Path.Combine(Consts.SETTINGS_DIR, "puma.csv");
            File.Copy(Path.Combine(StandIn.RepoRoot(), "stubs", "servers", "data", "puma.csv"), csv, true);
            string previous = fx.Ui(() => F.SetObj.OtherSettings.ActualDataSource);
            answer = DialogResult.Yes;
            Assert.True(fx.Ui(() => Functions.SetValueInCombobox(F.CmbDataSource, "csv", false)));   // "CSV" in the source list
            // Changing the source asks a question; answer is Yes at this point, so
            // CloseMessageBoxes accepts it.
            await Click("BtnChangeDataSource_Click");
            Assert.True(fx.Ui(() => F.SetObj.OtherSettings.ActualDataSource == "csv" && F.TabControlSystems.TabPages["csv"].Enabled));
            answer = DialogResult.OK;
            // A path to a file that does not exist, a database name and a repeat interval of 1 for
            // the automatic loop.
            fx.Ui(() => { F.TxtCSVSourcePath.Text = csv + ".chybi"; F.TxtCSVDbName.Text = "csvtest"; F.TxtCSVRepeatInterval.Value = 1; });
            Assert.Contains("Z CSV souboru se nepodařilo načíst data", await Click("BtnCSVReadTest_Click"));
            fx.Ui(() => F.TxtCSVSourcePath.Text = csv);
            // The four rows of the sample file make three orders, as the next assert shows.
            Assert.Contains("bylo načteno 4 řádků", await Click("BtnCSVReadTest_Click"));

            var records = await LoadOrders("csv");
            Assert.Equal(new[] { "PU-501", "PU-502", "PU-503" }, records.Select(r => r.NumberOrder).OrderBy(x => x));
            var two = records.Single(r => r.NumberOrder == "PU-501");
            Assert.Equal(2, two.ListOfItems.Count);                 // rows with one number are one order
            Assert.Equal(1250, two.CodPrice);                       // "1250,00" with a decimal comma
            Assert.Equal(0, records.Single(r => r.NumberOrder == "PU-502").CodPrice);

            // The automatic loop is started by queueing its handler without waiting for it. The
            // stop button ends it at the end of the test.
            F.BeginInvoke(new Action(() => Call("BtnCSVReadOrdersAutomat_Click")));
            // Gives the loop time to start before the file changes.
            await Task.Delay(1500);
            // One more order line in the file's semicolon format. It has to appear in the records
            // without another manual load.
            File.AppendAllText(csv, "PU-504;18.12.2026;Jan Dlouhý;;Krátká 1;Kolín;28002;CZ;;;PPL;;CZK;100;;X-1;Hrnek;1;0,3\n");
            var until = DateTime.Now.AddSeconds(20);
            var shown = new List<string>();
            // Polls up to 20 s, closing any boxes the loop shows and keeping their texts for the
            // failure message.
            while (!fx.Ui(() => F.ListOfRecords.Values.Any(r => r.NumberOrder == "PU-504")) && DateTime.Now < until)
            {
                await Task.Delay(200);
                shown.AddRange(CloseMessageBoxes());
            }
            Assert.True(fx.Ui(() => F.ListOfRecords.Values.Any(r => r.NumberOrder == "PU-504")), string.Join(" | ", shown));
            Assert.Contains("Došlo k ručnímu přerušení automatického zpracování CSV souboru", await Click("BtnCSVReadOrdersAutomatStop_Click"));
            // Restores the source the test found, with its enabled functions.
            fx.Ui(() => { F.SetObj.OtherSettings.ActualDataSource = previous; F.EnableFunctionsBasedOnDataSource(previous); });
        }

        [Fact]
        public async Task Webhooks_ShipmentInfoReachesTheShopsEndpoint()
        {
            using (var wh = new StandIn("webhooks.py"))
            {
                // Existing clients are disposed first, so the ones made below use this server's
                // URL.
                Webhooks.DisposeWebhooksRestClients();
                Webhooks.WebhooksServer = wh.Url;
                Webhooks.InitializeWebhooksRestClients("cynenixstorecz");
                Webhooks.InitializeWebhooksRestClients("client12eu");
                // A record with one package; its order number and the given status are what the
                // server must receive.
                var known = new Record { NumberOrder = "OBJ-1001", VarSymb = "1001", ListOfPackages = new List<Package> { new Package { carrier_id = "Z1001", track_url = new Uri("https://track.example/Z1001") } } };
                Assert.Equal("", await Webhooks.SendShipmentInfoToCynenix(known, "Odesláno", -10, "2.1"));
                // The server lists what it received; the first entry names the shop and has a body
                // array whose first element carries order_id and order_status_id_v2.
                var received = JArray.Parse(new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(wh.Url + "/received"));
                Assert.Equal("Cynenix", (string)received[0]["shop"]);
                Assert.Equal("OBJ-1001", (string)received[0]["body"][0]["order_id"]);
                Assert.Equal("2.1", (string)received[0]["body"][0]["order_status_id_v2"]);

                // Minovio takes the state as text; the known order is accepted with an empty
                // result.
                Assert.Equal("", await Webhooks.SendShipmentInfoToMinovio(known, "-10"));
                var unknown = new Record { NumberOrder = "OBJ-9999", ListOfPackages = new List<Package>() };
                Assert.Contains("Objednávka neexistuje.", await Webhooks.SendShipmentInfoToMinovio(unknown, "2.4"));
                Assert.Equal("", await Webhooks.SendShipmentInfoToMinovio(unknown, "9.9"));   // a state outside the mapping sends nothing
                // The static server and clients are reset so later code does not send here.
                Webhooks.DisposeWebhooksRestClients();
                Webhooks.WebhooksServer = null;
            }
        }
    }
}
