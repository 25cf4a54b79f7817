/*
 * Drives the running program's embedded web server, expedition check, picking, label-creation
 * routes and automats through the form shared by ProgramFixture. xUnit builds this class once per
 * test, so each test gets its own carrier.py helper server, the two Balikobot API URL variables
 * pointing at it, and the carrier login written into the form. Orders are injected straight into
 * the main grid with AddRow. Requests are sent the way the mobile app sends them, with Basic auth,
 * the profile name as a UTF-8 byte list and a mobile id. UI actions run through Klik, whose timers
 * answer message boxes and drive the expedition windows. Private handlers are reached by
 * reflection, and Dispose closes the server and the helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>The mobile-app web server, expedition check and picking, plussystem and automats, from the started program.</summary>
    [Collection("Program")]
    public class WebServerTests : IDisposable
    {
        /// <summary>
        /// User and Key go into the form's carrier fields. Login is the credential the web server's
        /// routes accept, and the Auth tests vary its case and shape.
        /// </summary>
        const string User = "talnezo", Key = "bb-klic-2026", Login = "<username>:<password>";   // carrier account; the mobile app's login
        /// <summary>
        /// Flags that reach the private members of the form and of the message box form.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        readonly ProgramFixture fx;
        readonly StandIn api;
        /// <summary>
        /// The fixture's form. Its controls may only be touched on the UI thread, which is why most
        /// access goes through fx.Ui.
        /// </summary>
        static BalikobotForm F => Program.frm1;

        public WebServerTests(ProgramFixture fx)
        {
            this.fx = fx;
            // The environment variables are set before NastavBBotObjPodleVerzeApi runs on the UI
            // thread, so that call runs with the helper's URL in place.
            api = new StandIn("carrier.py");
            Environment.SetEnvironmentVariable(Balikobot.API_URL_PROMENNA, api.Url);
            Environment.SetEnvironmentVariable(Balikobot.API_URL_V2_PROMENNA, api.Url + "/apiv2");
            fx.Ui(() =>
            {
                // Sets the carrier name, key and eshop id, rebuilds the carrier object, and turns
                // expedition on. The server tests start the web server with expedition already on.
                F.TxtBbApiName.Text = User; F.TxtBbApiKey.Text = Key; F.TxtBbEshopId.Text = "1";
                F.NastavBBotObjPodleVerzeApi(false);
                F.ChkUseExpedition.Checked = true;
            });
        }

        public void Dispose()
        {
            // Runs after every test, including tests that never started a server. It passes the
            // same notify icon and menu that RunWebServer was given.
            fx.Ui(() => F.CloseWebServer(F.ExpeditionPicking.BBPickingNotifyIcon, F.ExpeditionPicking.BBPickingNotifyIconContextMenuStrip));
            api.Dispose();
        }

        /// <summary>A free port under 10000 (the settings box allows no more).</summary>
        internal static int Port()
        {
            // Starts at a random port from 9000 to 9899 and steps upward until PortInUse reports a
            // free port. For example, if 9412 is taken, 9413 is tried next. This keeps the port
            // under the 10000 limit of the settings box.
            for (int p = 9000 + new Random().Next(900); ; p++)
                if (!BBWebServer.PortInUse(p)) return p;
        }

        int StartServer()
        {
            int port = Port();
            // The test fails right away if RunWebServer reports false for this port.
            Assert.True(fx.Ui(() => F.RunWebServer(port.ToString(), true, F.ExpeditionPicking.BBPickingNotifyIcon, F.ExpeditionPicking.BBPickingNotifyIconContextMenuStrip)));
            return port;
        }

        /// <summary>
        /// Joins the UTF-8 bytes of s with commas; for example "Aé" becomes "65,195,169".
        /// ReadItemFromHeader turns such a list back into text.
        /// </summary>
        static string Bytes(string s) => string.Join(",", Encoding.UTF8.GetBytes(s));

        /// <summary>One request as the mobile app sends it; the profile header in its byte-list form.</summary>
        static async Task<(int status, string body, WebHeaderCollection headers)> Http(int port, string method, string path, string auth = Login,
            string mobile = "mob-1", string body = null, string scheme = "Basic", Dictionary<string, string> headers = null)
        {
            var req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + path);
            req.Method = method;
            // The header holds the scheme, a space and the base64 of the raw credential text, so
            // tests can send any scheme or a malformed login.
            if (auth != null) req.Headers["Authorization"] = scheme + " " + Convert.ToBase64String(Encoding.UTF8.GetBytes(auth));
            // The selected profile is read through Invoke because this method also runs off the UI
            // thread.
            req.Headers["X-Profile-Name"] = Bytes(F.CmbProfiles.Invoke(new Func<string>(() => F.CmbProfiles.SelectedItem?.ToString())) as string);
            // Passing null leaves the mobile id header out, and the pair route answers that with
            // 400.
            if (mobile != null) req.Headers["X-Welbedor-MobileId"] = mobile;
            // Extra headers are applied last, so they can overwrite Authorization, as the
            // non-base64 token test does.
            foreach (var h in headers ?? new Dictionary<string, string>()) req.Headers[h.Key] = h.Value;
            if (body != null)
            {
                byte[] b = Encoding.UTF8.GetBytes(body);
                req.ContentType = "application/json";
                using (var s = await req.GetRequestStreamAsync()) s.Write(b, 0, b.Length);
            }
            HttpWebResponse resp;
            // A WebException that carries a response, as 4xx and 5xx statuses do, is turned back
            // into that response so callers can assert on it. Any other exception still
            // propagates.
            try { resp = (HttpWebResponse)await req.GetResponseAsync(); }
            catch (WebException ex) when (ex.Response != null) { resp = (HttpWebResponse)ex.Response; }
            using (resp)
            using (var r = new System.IO.StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                return ((int)resp.StatusCode, await r.ReadToEndAsync(), resp.Headers);
        }

        static Record Objednavka(string cislo)
        {
            // A fresh order with a random StringId. It has two lines: 2 of KOD-A and 1 of KOD-B,
            // and KOD-B carries two serial numbers. LeftForCheck equals Amount, so nothing is
            // checked yet.
            var r = new Record
            {
                StringId = Guid.NewGuid().ToString("N"), PohodaNumber = cislo, ShipperCode = "cp", ShipperService = "DR", AddressName = "Jan Novák",
                AddressStreet = "Dlouhá 1", AddressCity = "Praha", AddressZip = "11000", AddressCountry = "CZ", AddressEmail = "jan@example.cz",
                AddressPhone = "+420777111222", Currency = "CZK", PackagesCount = 1,
            };
            // Hash equals StringId, so ReadRecordByPohodaHash can find the saved record again.
            r.Hash = r.StringId;
            r.Options.Weight = 2;
            r.Options.Price = 500;
            r.ListOfItems = new List<RecordItem>
            {
                new RecordItem { Id = 1, Order = 1, StockItemId = 11, Code = "KOD-A", EAN = "8590000000011", Name = "Hrnek", Amount = 2, LeftForCheck = 2 },
                new RecordItem { Id = 2, Order = 2, StockItemId = 12, Code = "KOD-B", EAN = "8590000000012", Name = "Talíř", Amount = 1, LeftForCheck = 1, SerialNumber = "SN-1,SN-2" },
            };
            return r;
        }

        /// <summary>Puts the record into the main grid as the loaders do.</summary>
        static int AddRow(Record r)
        {
            // The grid has no columns until the private CreateColumns has run, so it is invoked
            // once by reflection.
            if (F.dataGridTable.Columns.Count == 0)
                F.GetType().GetMethod("CreateColumns", All).Invoke(F, null);
            // Makes sure the orders database for the current year exists in the test settings
            // folder before the record is saved into it.
            F.DbObj.CreateOrdersDb("27074358", DateTime.Now.Year.ToString(), Consts.SETTINGS_DIR);
            F.DbObj.SaveRecord(r, false);   // stored first, so its id is the database's (saving a label keeps it)
            // Registered under its StringId, so handlers that look records up in ListOfRecords
            // change the same instance the test asserts on.
            F.ListOfRecords[r.StringId] = r;
            int i = F.dataGridTable.Rows.Add();
            Functions.FillOneDatagridRowWithData(r, i, r.PohodaNumber, F.DbObj.ActualDatabase);
            // The new row's index is returned so tests can click its cells or tick its checkbox.
            F.UpdateButtons(r, i);
            return i;
        }

        /// <summary>Runs a click on the UI thread and answers the dialogs it opens: message boxes (texts returned) and <paramref name="dialog"/>.</summary>
        async Task<List<string>> Klik(Func<Task> akce, Func<Form, bool> dialog = null, bool naUi = true, int zprav = 0)
        {
            // Collects the text of every message box, the type and title of every unexpected
            // window, and any exception thrown by the dialog callback.
            var zpravy = new List<string>();
            bool busy = false;
            var casovace = fx.Ui(() =>
            {
                // Timer t runs on the UI thread and keeps answering boxes while t2's callback is
                // busy inside an expedition window.
                var t = new Timer { Interval = 100 };   // answers boxes, also while t2 waits in a dialog
                t.Tick += (s, e) =>
                {
                    // ToList takes a copy first, because setting DialogResult closes a form and
                    // changes Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && x != F).ToList())
                    {
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            // msgbox_text is a private field of the message box form and is read
                            // by reflection.
                            zpravy.Add((string)f.GetType().GetField("msgbox_text", All).GetValue(f));
                            f.DialogResult = DialogResult.OK;
                        }
                        else if (f is SerialNumberSelectDialog sn)
                        {
                            // Always picks the last serial number, which is why KOD-B ends up with
                            // SN-2 in the expedition check test.
                            sn.CmbSerialNumbers.SelectedIndex = sn.CmbSerialNumbers.Items.Count - 1;
                            sn.DialogResult = DialogResult.OK;
                        }
                        else if (!(f is ExpeditionCheck) && !(f is ExpeditionPicking) && !(f is WaitForm) && f.GetType().Name != "BalloonWindow") { zpravy.Add(f.GetType().Name + ":" + f.Text); f.DialogResult = DialogResult.Cancel; }
                    }
                };
                // Timer t2 hands the first visible ExpeditionCheck or ExpeditionPicking window to
                // the dialog callback.
                var t2 = new Timer { Interval = 150 };
                t2.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && (x is ExpeditionCheck || x is ExpeditionPicking));
                    // busy blocks re-entry when a nested message loop inside the callback lets t2
                    // tick again.
                    if (busy || dialog == null || f == null) return;
                    busy = true;
                    // A callback that returns true is finished and cleared. One that returns false
                    // is offered the window again on later ticks. An exception is recorded and the
                    // window is cancelled.
                    try { if (dialog(f)) dialog = null; }
                    catch (Exception ex) { zpravy.Add(ex.Message); f.DialogResult = DialogResult.Cancel; }
                    finally { busy = false; }
                };
                t.Start();
                t2.Start();
                return new[] { t, t2 };
            });
            try
            {
                // With naUi the action starts on the UI thread through Invoke, and the task it
                // returns is awaited here; otherwise the action runs on the thread pool.
                Task task = naUi ? await fx.UiAsync(() => Task.FromResult(akce())) : Task.Run(akce);
                // Raises an error instead of hanging after 60 seconds. The finally block still
                // disposes both timers.
                if (await Task.WhenAny(task, Task.Delay(60000)) != task) throw new TimeoutException("the click did not finish");
                await task;
                // Waits up to 600 × 100 ms = 60 s for at least zprav messages, because some boxes
                // appear after the click's task has completed.
                for (int i = 0; i < 600 && zpravy.Count < zprav; i++) await Task.Delay(100);
            }
            finally { fx.Ui(() => { foreach (var t in casovace) t.Dispose(); }); }
            return zpravy;
        }

        /// <summary>
        /// Invokes a possibly private async form method by name and returns its task, which the
        /// caller has to await.
        /// </summary>
        static Task Handler(string name, params object[] args) =>
            (Task)typeof(BalikobotForm).GetMethod(name, All).Invoke(F, args);

        /// <summary>
        /// Calls a void event handler by name with a null sender and empty args, the way a button
        /// click would.
        /// </summary>
        static void Click(string name) => typeof(BalikobotForm).GetMethod(name, All).Invoke(F, new object[] { null, EventArgs.Empty });

        [Fact]
        public async Task ServerStartsWithExpeditionOn_AndTestButtonGetsHello()
        {
            int port = StartServer();
            var hello = await Http(port, "GET", "/api/hello", auth: null, mobile: null);
            // The hello route needs neither a login nor a mobile id.
            Assert.Equal((200, BBWebServer.HELLO_MESSAGE), (hello.status, hello.body));
            // The response header names the carrier user entered in the constructor.
            Assert.Equal(User, hello.headers["X-BBAPI-User"]);
            fx.Ui(() => F.CloseWebServer(F.ExpeditionPicking.BBPickingNotifyIcon, F.ExpeditionPicking.BBPickingNotifyIconContextMenuStrip));
            // Once the server is closed, the same port is started again with false as the second
            // argument, and RunWebServer is expected to return false.
            Assert.False(fx.Ui(() => F.RunWebServer(port.ToString(), false, F.ExpeditionPicking.BBPickingNotifyIcon, F.ExpeditionPicking.BBPickingNotifyIconContextMenuStrip)));

            int port2 = Port();
            // The test button reads its port from this box, which is why a fresh port under 10000
            // is chosen.
            fx.Ui(() => F.TxtExpeditionWebserverPort.Value = port2);
            var zpravy = await Klik(async () => Click("BtnExpeditionWebserverTest_Click"), zprav: 1);
            Assert.Contains(zpravy, z => z.StartsWith("Webserver komunikuje správně na adrese http://"));
            // Polls for up to 5 seconds for the button's server to release its port.
            for (int i = 0; i < 50 && BBWebServer.PortInUse(port2); i++) await Task.Delay(100);
            Assert.False(BBWebServer.PortInUse(port2));   // the test server is disposed again
        }

        [Fact]
        public async Task MobileRoutes_PairPickFinishWithLogin_401And400()
        {
            int port = StartServer();
            Record r = Objednavka("WEB-" + Guid.NewGuid().ToString("N").Substring(0, 5));
            fx.Ui(() => AddRow(r));
            // Orders are addressed by their document number in the dokladnr query.
            string q = "?dokladnr=" + r.PohodaNumber;
            var zpravy = await Klik(async () =>
            {

                // A missing or wrong login gets 401. A missing mobile id gets 400 with the message
                // as a JSON string.
                Assert.Equal(401, (await Http(port, "GET", "/api/pair" + q, auth: null)).status);
                Assert.Equal(401, (await Http(port, "GET", "/api/pair" + q, auth: "<username>:spatne")).status);
                Assert.Equal((400, "\"Mobilní aplikace nemá nastavené ID.\""), ((await Http(port, "GET", "/api/pair" + q, mobile: null)).status, (await Http(port, "GET", "/api/pair" + q, mobile: null)).body));

                // Pairing binds the order to the mobile id header, so MobileId becomes mob-1 and
                // the picking route then refuses mob-2.
                Assert.Equal((200, "True"), ((await Http(port, "GET", "/api/pair" + q)).status, (await Http(port, "GET", "/api/pair" + q)).body));
                Assert.Equal("mob-1", r.MobileId);
                Assert.Equal(400, (await Http(port, "GET", "/api/picking" + q, mobile: "mob-2")).status);   // paired with another phone

                var picking = await Http(port, "GET", "/api/picking" + q);
                Assert.Equal(200, picking.status);
                var polozky = JsonConvert.DeserializeObject<List<ExpeditionPickingPolozka>>(picking.body);
                Assert.Equal(new[] { "KOD-A", "KOD-B" }, polozky.Select(p => p.Code).OrderBy(c => c));
                // Each document entry is marked fully checked, so the POST below can set the
                // order's expedition as done.
                foreach (var info in polozky.SelectMany(p => p.ListOfDoklady.Values)) info.Checked = info.Amount;

                Assert.Equal(400, (await Http(port, "GET", "/api/images" + q)).status);   // no images in the order
                var post = await Http(port, "POST", "/api/picking", body: JsonConvert.SerializeObject(polozky));
                Assert.Equal(200, post.status);
                // The picking POST answers with the document numbers it updated.
                Assert.Equal(new[] { r.PohodaNumber }, JsonConvert.DeserializeObject<List<string>>(post.body));
                Assert.True(r.IsExpeditionOk(out _));

                // Finishing answers with the same list and unpairs the order. The loop below then
                // waits up to 10 seconds for the order's label to appear.
                var finish = await Http(port, "POST", "/api/picking_finish", body: JsonConvert.SerializeObject(polozky));
                Assert.Equal(200, finish.status);
                Assert.Equal(new[] { r.PohodaNumber }, JsonConvert.DeserializeObject<List<string>>(finish.body));
                Assert.Equal("", r.MobileId);   // unpaired by the finish
                Assert.Equal((200, "True"), ((await Http(port, "GET", "/api/unpair" + q)).status, "True"));
                for (int i = 0; i < 100 && !fx.Ui(() => r.HasPackages()); i++) await Task.Delay(100);
            }, naUi: false);
            // The collected messages are shown if no package has arrived.
            Assert.True(fx.Ui(() => r.HasPackages()), string.Join("|", zpravy));   // the finished order got its label at the carrier
        }

        [Fact]
        public async Task ExpeditionCheck_ScannedItemsTickedOffSerialChosenSavedToRecord()
        {
            Record r = Objednavka("EXP-" + Guid.NewGuid().ToString("N").Substring(0, 5));
            // Serial number use is switched on so that KOD-B's two serial numbers open
            // SerialNumberSelectDialog. The finally block switches it off again.
            int row = fx.Ui(() => { F.ChkExpeditionFlexibeeUseVyrobniCisla.Checked = true; return AddRow(r); });
            int col = fx.Ui(() => F.dataGridTable.Columns["expedition"].Index);
            string info = null, zprava = null; int zbyva = -1; bool ok = false;
            try
            {
                // Clicks the expedition cell of the new row, which opens ExpeditionCheck for the
                // dialog callback.
                var zpravy = await Klik(() => Handler("dgtCellContentClickHandlerAsync", F.dataGridTable, new DataGridViewCellEventArgs(col, row), false, ""), f =>
                {
                    if (!(f is ExpeditionCheck ec)) return false;
                    info = ec.LblExpeditionDokladInfo.Text;
                    // The EAN and the code of KOD-A tick off its 2 units, KOD-B ticks off its 1,
                    // and the unknown code NEZNAMY is rejected and shown in the message label.
                    foreach (string kod in new[] { "8590000000011", "KOD-A", "KOD-B", "NEZNAMY" })
                    {
                        ec.TxtExpeditionSearchInput.Text = kod;
                        ec.ExpeditionSearchInputKeyDownWrapper(Keys.Enter).Wait();
                    }
                    (zprava, zbyva, ok) = (ec.LblExpeditionMessage.Text, ec.ExpeditionFromGrid.Rows.Count, ec.LblExpeditionOK.Visible);
                    ec.BtnExpeditionOk.PerformClick();
                    return true;
                });
                Assert.Empty(zpravy);
            }
            finally { fx.Ui(() => F.ChkExpeditionFlexibeeUseVyrobniCisla.Checked = false); }
            Assert.Contains(r.PohodaNumber, info);
            Assert.Contains("NEZNAMY", zprava);
            Assert.Equal((0, true), (zbyva, ok));

            Assert.True(r.IsExpeditionOk(out _));
            // Sorted by Id, the checked counts are 2 for KOD-A and 1 for KOD-B.
            Assert.Equal(new[] { 2f, 1f }, r.ListOfCheckedItems.OrderBy(i => i.Id).Select(i => i.Checked));
            Assert.Equal("SN-2", r.ListOfCheckedItems.Single(i => i.Code == "KOD-B").CheckedSerialNumber);
            // Reading the record back from the database shows the checks were saved: 2 + 1 = 3.
            Record ulozeny = fx.Ui(() => F.DbObj.ReadRecordByPohodaHash(r.Hash));
            Assert.Equal(3f, ulozeny.ListOfCheckedItems.Sum(i => i.Checked));
        }

        [Fact]
        public async Task Picking_ListAcrossOrders_SortedAndFinished()
        {
            Record a = Objednavka("PIC-A" + Guid.NewGuid().ToString("N").Substring(0, 4)), b = Objednavka("PIC-B" + Guid.NewGuid().ToString("N").Substring(0, 4));
            // b keeps only KOD-A, with 3 units, so KOD-A totals 2 + 3 = 5 across both orders.
            b.ListOfItems.RemoveAt(1);
            b.ListOfItems[0].Amount = b.ListOfItems[0].LeftForCheck = 3;
            fx.Ui(() =>
            {
                // Rows left by earlier tests are unticked first, so the list covers only a and b.
                foreach (DataGridViewRow row in F.dataGridTable.Rows) ((DataGridViewCheckBoxCell)row.Cells["order_check"]).Value = false;
                foreach (var r in new[] { a, b }) F.dataGridTable["order_check", AddRow(r)].Value = true;
            });

            float hrnku = 0; int radku = 0; bool ok = false; string okno = null;
            fx.Ui(() => F.SetObj.OtherSettings.PickingUseNewPicking = true); // the new picking window is opened instead
            // After the click, the task waits up to 10 seconds for the picking window to appear
            // and then until it closes, so Klik does not return while the callback still works in
            // it.
            var zpravy = await Klik(async () => { Click("BtnExpeditionList_Click"); for (int i = 0; i < 100 && !Application.OpenForms.Cast<Form>().Any(x => x is ExpeditionPicking && x.Visible); i++) await Task.Delay(100); while (Application.OpenForms.Cast<Form>().Any(x => x is ExpeditionPicking && x.Visible)) await Task.Delay(100); }, f =>
            {
                if (!(f is ExpeditionPicking ep)) return false;
                // KOD-A's total over all documents, read from the shared picking list.
                hrnku = ExpeditionPickingCommon.ListOfPolozekGlobal.Single(p => p.Code == "KOD-A").GetCelkoveMnozstviVeVsechDokladech();
                (okno, radku) = (f.Name, ep.PickingGrid.Rows.Count); // as the program filled it
                ep.RadioPickingSortByName.Checked = true;
                ep.SortPickingGrid();
                // Five KOD-A scans cover 2 + 3 units, and one KOD-B scan covers a's single KOD-B.
                foreach (string kod in new[] { "KOD-A", "KOD-A", "KOD-A", "KOD-A", "KOD-A", "KOD-B" })
                {
                    ep.TxtExpeditionSearchInput.Text = kod;
                    ep.ExpeditionSearchInputKeyDownWrapper(Keys.Enter).Wait();
                }
                ok = ep.PickingCheckedOK();
                ep.BtnPickingOk.PerformClick();
                return true;
            });
            fx.Ui(() => F.SetObj.OtherSettings.PickingUseNewPicking = false);
            Assert.True(zpravy.Count == 0, string.Join("|", zpravy));
            Assert.Equal((5f, 3, true, "ExpeditionPickingNew"), (hrnku, radku, ok, okno));   // one line for KOD-A over both orders, a row per order
            Assert.True(a.IsExpeditionOk(out _) && b.IsExpeditionOk(out _));
            // b's only line records all three of its units.
            Assert.Equal(3f, b.ListOfCheckedItems.Single().Checked);
        }

        /// <summary>Posts a create_label request as PlusSystem / Dativery do, answering the dialogs the run opens.</summary>
        async Task<((int status, string body, WebHeaderCollection) odpoved, List<string> zpravy)> CreateLabel(int port, string route, Options o, string auth)
        {
            // The request runs on the thread pool. While it is pending, Klik's timers answer the
            // dialogs the label run opens.
            var odpoved = Task.Run(() => Http(port, "POST", route, auth: auth, body: JsonConvert.SerializeObject(o)));
            var zpravy = await Klik(async () => { while (!odpoved.IsCompleted) await Task.Delay(100); });
            return (await odpoved, zpravy);
        }

        [Fact]
        public async Task PlusSystemLoadsTheDocumentByPohodaIdLabelsAndPrintsIt_DativeryLabelsAGridDocumentByNumber()
        {
            // A Pohoda helper server for this test only, disposed at the end by using.
            using var ph = new StandIn("pohoda.py");
            int port = StartServer();
            // The current data source is saved for the finally block. The print log path is used
            // to count its lines, so only jobs printed after that count are checked.
            string zdroj0 = fx.Ui(() => F.SetObj.OtherSettings.ActualDataSource), log = PdfiumViewer.PrintJobLog.LogFile;
            try
            {
                // the profile as a user sets it: carrier list downloaded, Pohoda source with its order filter, the scanner loading
                // documents from Pohoda and making labels, the Pohoda carrier "PPL" mapped to a service, labels printed unasked
                Assert.True(await fx.UiAsync(async () => { F.IsRunFromCommandLine = true; try { return await F.BbSaveBBotDataHandler(); } finally { F.IsRunFromCommandLine = false; } }));
                // Sets up the profile on the UI thread; its name travels in the request options.
                string profil = fx.Ui(() => PlusSystemProfil(ph.Url));
                int tisku = System.IO.File.Exists(log) ? System.IO.File.ReadAllLines(log).Length : 0;

                // -i is the Pohoda ID of OBP250099 (pohoda.py), not in the grid: loaded from Pohoda under agenda OBJ
                var (ps, zpravy) = await CreateLabel(port, "/api/plussystem/create_label", new Options { Zdroj = "plussystem", Typ = "OBJ", Id = "13", Profil = profil, ZavritPriChybe = true }, Login);
                // The run must finish without showing any dialog.
                Assert.True(zpravy.Count == 0, string.Join("|", zpravy));
                Assert.Equal((200, ""), (ps.status, ps.body));
                // The document that Pohoda returned for id 13 is now held in ListOfRecords.
                Record r = fx.Ui(() => F.ListOfRecords.Values.Single(x => x.PohodaId == 13));
                Assert.Equal(("OBP250099", "ppl", 1), (r.PohodaNumber, r.ShipperCode, r.ListOfPackages.Count));
                Assert.Contains("OBP250099", new WebClient().DownloadString(r.LabelsUrl));   // the label at the carrier
                Assert.Contains(System.IO.File.ReadAllLines(log).Skip(tisku), l => l.Contains("document=Tisk štítků"));   // the printed job
                // The same route refuses wrong credentials with 401.
                Assert.Equal(401, (await Http(port, "POST", "/api/plussystem/create_label", auth: "USERNAME:PASSWORD", body: "{}")).status);

                // Dativery (same login; none is refused) finds the document by its number in the grid; its package count wins
                Record d = Objednavka("DAT-" + Guid.NewGuid().ToString("N").Substring(0, 5));
                fx.Ui(() => AddRow(d));
                var o = new Options { Typ = "OBJ", Profil = profil, Number = d.PohodaNumber, ZavritPriChybe = true, PocetBaliku = 2 };
                // Without an Authorization header the dativery route returns 401.
                Assert.Equal(401, (await CreateLabel(port, "/api/dativery/create_label", o, null)).odpoved.status);
                var (dat, zpravy2) = await CreateLabel(port, "/api/dativery/create_label", o, Login);
                Assert.True(zpravy2.Count == 0, string.Join("|", zpravy2));
                Assert.Equal((200, ""), (dat.status, dat.body));
                // PocetBaliku of 2 overrides the order's single package.
                Assert.Equal(2, d.ListOfPackages.Count);
                string stitky = new WebClient().DownloadString(d.LabelsUrl);
                Assert.All(d.ListOfPackages, p => Assert.Contains(p.carrier_id, stitky));   // both parcels' labels at the carrier
            }
            finally { fx.Ui(() => PlusSystemProfilZpet(zdroj0)); }
        }

        /// <summary>The profile plussystem needs (on the UI thread; the carrier list downloaded before): Pohoda source with its order
        /// filter, the scanner loading documents from Pohoda and making labels, the Pohoda carrier "PPL" mapped, labels printed unasked.</summary>
        internal static string PlusSystemProfil(string pohoda)
        {
            // The data source is set both in the combo box and in the settings, and the orders
            // database goes to the test settings folder.
            Functions.SetValueInCombobox(F.CmbDataSource, "pohoda");
            F.SetObj.OtherSettings.ActualDataSource = "pohoda";
            F.SetObj.OrdersDbDir = Consts.SETTINGS_DIR;
            // Points the Pohoda connection at the given helper URL.
            F.txtPohodaMserverUrl.Text = pohoda; F.txtPohodaName.Text = "@"; F.txtPohodaPass.Text = "pohoda1"; F.txtPohodaAccountUnit.Text = "12345678";
            F.txtOrderFilterNameToAdd.Text = "Nevyřízené objednávky";
            // Adds the named order filter and makes it the default through the form's private
            // button handlers. The list selection has to be set between the two calls.
            Click("BtnFilterOrdersAdd_Click");
            F.lstFilterListOrders.SelectedItem = "Nevyřízené objednávky";
            Click("BtnFilterOrdersSetDefault_Click");
            F.ChkActivateScanner.Checked = F.ChkMiscLoadRecordFromPohodaAfterScannerSearch.Checked = F.ChkCreateLabelUsingScanner.Checked = F.ChkAllowServiceMapping.Checked = true;
            // Maps Pohoda orders whose shipper name is PPL to service 2 of the ppl carrier.
            F.SetObj.ServicesMapping.ServicesMappingList.Add(new ServiceMapping { ShipperId = "ppl", ServiceId = "2", ServicePlacement = "gShipperName", ListCustomShippingNames = new List<string> { "PPL" }, IsActive = true });
            F.ChkPrintLabelsDisablePositionDialog.Checked = F.ChkPrintLabelsAutomatically.Checked = true;
            // Fills the combo box of label printers.
            F.ReadListOfPrinters(F.CmbListOfPrintersForLabels);
            // Returns the profile currently selected, which the requests name.
            return F.CmbProfiles.SelectedItem.ToString();
        }

        /// <summary>
        /// Switches off the scanner and mapping checkboxes and restores the data source; the other
        /// changes stay in place.
        /// </summary>
        internal static void PlusSystemProfilZpet(string zdroj0)
        {
            F.ChkActivateScanner.Checked = F.ChkMiscLoadRecordFromPohodaAfterScannerSearch.Checked = F.ChkCreateLabelUsingScanner.Checked = F.ChkAllowServiceMapping.Checked = false;
            Functions.SetValueInCombobox(F.CmbDataSource, zdroj0);
            F.SetObj.OtherSettings.ActualDataSource = zdroj0;
        }

        [Fact]
        public async Task Automats_CheckStatusesAndSendData_ScheduledTaskReportsNoScheduler()
        {
            Record r = Objednavka("AUT-" + Guid.NewGuid().ToString("N").Substring(0, 5));
            fx.Ui(() => AddRow(r));
            // The order gets its label first, so the automats have a shipment to check and to
            // send.
            Assert.Equal("", await fx.UiAsync(() => r.AddLabel(-1, false, false, false)));
            fx.Ui(() =>
            {
                F.ChkAutomatCheckStatuses.Checked = F.ChkAutomatSendData.Checked = true;
                // Clears the recipient address fields of both automats, and the agenda combo boxes
                // select orders.
                F.TxtAutomatCheckStatusesMailAddressTo.Text = F.TxtAutomatSendDataMailAddressTo.Text = "";
                Functions.SetValueInCombobox(F.CmbAutomatCheckStatusesAgenda, Db.DbType.Orders.ToString());
                Functions.SetValueInCombobox(F.CmbAutomatSendDataAgenda, Db.DbType.Orders.ToString());
            });
            // Each automat run is expected to show one box reporting how many shipments it
            // handled.
            var stavy = string.Join("|", await Klik(async () => Click("BtnAutomatCheckNonDeliveredPackages_Click"), zprav: 1));
            Assert.Contains("Počet zkontrolovaných zásilek je", stavy);
            var odeslani = string.Join("|", await Klik(async () => Click("BtnAutomatSendData_Click"), zprav: 1));
            Assert.Contains("Počet odeslaných zásilek je", odeslani);

            // Creating the scheduled task fails in the test environment, and the box text starts
            // with the error prefix.
            var uloha = string.Join("|", await Klik(async () => Click("BtnAutomatSendDataCreateWindowsTask_Click"), zprav: 1));
            Assert.StartsWith("Plánovaná úloha nebyla vytvořena, chyba: ", uloha);
        }

        [Fact]
        public async Task Auth_AnySchemeCaseInsensitiveUser_OrdinalPassword_NoColonOrNoHeaderIs401()
        {
            int port = StartServer();
            string q = "/api/pair?dokladnr=NENI";
            Assert.Equal(400, (await Http(port, "GET", q, scheme: "Bearer")).status);            // past the login: the order is unknown
            // The user name matches regardless of case.
            Assert.Equal(400, (await Http(port, "GET", q, auth: "<USERNAME>:<password>")).status);
            // The password has to match exactly.
            Assert.Equal(401, (await Http(port, "GET", q, auth: "<username>:<PASSWORD>")).status);
            // A credential without a colon, or with an empty user and password, fails the login.
            Assert.Equal(401, (await Http(port, "GET", q, auth: "<username><password>")).status);
            Assert.Equal(401, (await Http(port, "GET", q, auth: ":")).status);
        }

        [Fact]
        public async Task Auth_TokenThatIsNotBase64Is401()
        {
            int port = StartServer();
            // Authorization is replaced by a token that is not base64. The 401 body carries the
            // error text as a JSON string.
            var odpoved = await Http(port, "GET", "/api/pair?dokladnr=NENI", auth: null, headers: new Dictionary<string, string> { ["Authorization"] = "Bearer x" });
            Assert.Equal((401, "\"Chybné přihlašovací údaje na webserver Balíkobotu.\""), (odpoved.status, odpoved.body));
        }

        [Fact]
        public void HeaderDecoding_ByteListsAreUtf8_PlainTextAndSingleNumbersStay()
        {
            // A comma-separated byte list is decoded as UTF-8. Plain text, a single number and
            // text with non-numeric commas come back unchanged, and null yields an empty string.
            Assert.Equal("Výchozí nastavení", BBWebServer.ReadItemFromHeader(Bytes("Výchozí nastavení")));
            Assert.Equal("mob-1", BBWebServer.ReadItemFromHeader("mob-1"));
            Assert.Equal("72", BBWebServer.ReadItemFromHeader("72"));
            Assert.Equal("", BBWebServer.ReadItemFromHeader(null));
            Assert.Equal("a,b", BBWebServer.ReadItemFromHeader("a,b"));
        }
    }
}
