/*
 * Drives the single running WinForms program through its own handlers and methods against local
 * servers started from scripts, one per accounting back end, and checks the grid records,
 * message-box texts and the servers' recorded state. Tests share the program through the "Program"
 * xUnit collection, so each instance saves the data-source and folder settings in its constructor,
 * and Dispose puts them back. Ui posts work onto the form with BeginInvoke and keeps polling from
 * the test thread, closing message boxes and other modal windows, because a modal window would
 * otherwise stall the work it interrupts. Load and Click are built on Ui; Call reaches non-public
 * handlers by reflection.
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
    /// <summary>Accounting systems: Pohoda, FlexiBee, Money S3, Money S4, Cyrilor against the stand-ins of stubs/servers/, from the started program.</summary>
    [Collection("Program")]
    public class AccountingTests : IDisposable
    {
        /// <summary>
        /// Expected whole text of the refusal that WritePackageDataToFlexiBee returns while writing
        /// is switched on; it is compared with Assert.Equal, so any change to the wording breaks
        /// that test.
        /// </summary>
        const string NoLicence = "Pro tuto funkci nemáte zakoupenou licenci. Prosím kontaktujte mě na info@vendor.example pro další informace.";
        /// <summary>
        /// Fixture shared by the collection; its Ui and UiAsync run delegates against the form and
        /// hand back their results.
        /// </summary>
        readonly ProgramFixture fx;
        /// <summary>
        /// The one form of the running program; every test and helper reads and changes this same
        /// instance.
        /// </summary>
        static BalikobotForm F => Program.frm1;

        /// <summary>
        /// Settings captured when the test instance is built and written back by Dispose.
        /// </summary>
        readonly string source0, ordersDir0, invoicesDir0, vydejkyDir0;
        /// <summary>
        /// Agenda that was active when the test started, restored together with the three folders.
        /// </summary>
        readonly Db.DbType database0;

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so this snapshot
        /// is taken fresh before every test.
        /// </summary>
        public AccountingTests(ProgramFixture fx)
        {
            // All five values are read in one fx.Ui call, so they are taken together from the form
            // before the test changes anything.
            this.fx = fx;
            (source0, ordersDir0, invoicesDir0, vydejkyDir0, database0) = fx.Ui(() => (F.SetObj.OtherSettings.ActualDataSource, F.SetObj.OrdersDbDir, F.SetObj.InvoicesDbDir, F.SetObj.VydejkyDbDir, F.DbObj.ActualDatabase));
        }

        /// <summary>Leaves the shared program as it was: its data source, data folders and agenda, no writing to FlexiBee.</summary>
        public void Dispose() => fx.Ui(() =>
        {
            // The combobox is set before the stored setting, in the same order Load uses, so both
            // agree after restoring.
            Functions.SetValueInCombobox(F.CmbDataSource, source0);
            // Written directly as well, so the restored source does not depend on the combobox
            // raising a change event.
            F.SetObj.OtherSettings.ActualDataSource = source0;
            (F.SetObj.OrdersDbDir, F.SetObj.InvoicesDbDir, F.SetObj.VydejkyDbDir, F.DbObj.ActualDatabase) = (ordersDir0, invoicesDir0, vydejkyDir0, database0);
            // Switched off whatever the test did, so a later test cannot write package data back
            // by accident.
            F.ChkFlexiBeeWriteData.Checked = false;
            // The label test turns this flag on; resetting it keeps the status-to-label mapping
            // the same for whichever test runs next.
            F.FlexiBeeObj.StitkyTrackstatusV2Created = false;
        });

        /// <summary>
        /// Finds the named instance method, public or not, and invokes it on F. With no arguments
        /// it passes (F, EventArgs.Empty), as an event handler receives them. The return value is
        /// whatever the method returns, so callers cast it to Task for async handlers; async void
        /// handlers return null.
        /// </summary>
        static object Call(string method, params object[] args) =>
            typeof(BalikobotForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(F, args.Length == 0 ? new object[] { F, EventArgs.Empty } : args);

        /// <summary>The texts of the message boxes open now, each answered Yes/OK.</summary>
        List<string> CloseMessageBoxes() => fx.Ui(() =>
        {
            // Texts gathered from every message box closed in this pass, in the order the forms
            // are listed.
            var texts = new List<string>();
            // The list is copied with ToList first because closing a form removes it from
            // Application.OpenForms while the loop is still running.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
            {
                // The visible text is not read from a property: the non-empty string instance
                // fields of the box's own type are joined with spaces, so the result holds the
                // message and possibly the caption.
                texts.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f) as string).Where(s => !string.IsNullOrEmpty(s))));
                // Yes is set as the answer before closing, so a box that asks a question is
                // answered affirmatively and the caller continues on that path.
                f.DialogResult = DialogResult.Yes;
                f.Close();
            }
            // An empty list means no message box was open at this poll.
            return texts;
        });

        /// <summary>Runs UI work as a click does; returns the texts of the message boxes it showed (at least <paramref name="expect"/>).
        /// <paramref name="dialog"/> gets the other modal windows it opens (it closes them).</summary>
        async Task<string> Ui(Func<Task> work, int expect = 1, Action<Form> dialog = null)
        {
            // Completes when work finishes, or carries its exception, so the polling loop can end
            // and the final await can rethrow it.
            var done = new TaskCompletionSource<bool>();
            // BeginInvoke only posts the work to the form's thread and returns, so this test
            // thread stays free to close the modal boxes the work opens.
            F.BeginInvoke(new Action(async () =>
            {
                // The lambda is async void, so without this catch an exception from work would
                // never reach the test.
                try { await work(); done.SetResult(true); } catch (Exception e) { done.SetException(e); }
            }));
            // Accumulated across all polls; joined at the end into the returned text.
            var texts = new List<string>();
            // Upper bound of the polling, 60 seconds, so a work item that never shows the expected
            // boxes ends the loop.
            var until = DateTime.Now.AddSeconds(60);
            // Keeps polling while the work runs or fewer than expect texts have arrived. With
            // expect 1 the loop waits for a box even after the work returns; with expect 0 it
            // stops as soon as the work is done.
            while ((!done.Task.IsCompleted || texts.Count < expect) && DateTime.Now < until)
            {
                // Polls every 100 ms; a box opened during the delay stays open until the next
                // pass.
                await Task.Delay(100);
                // Closing each box lets the code that showed it go on on the form's thread.
                texts.AddRange(CloseMessageBoxes());
                // Other modal windows, such as a dialog the click opens, go to the caller's
                // callback, which must close them; message boxes are left to CloseMessageBoxes.
                if (dialog != null)
                    fx.Ui(() => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !f.GetType().Name.Contains("MessageBox")).ToList()) dialog(f); });
            }
            // Rethrows any exception from work; on success the value is unused.
            await done.Task;
            // Two boxes "A" and "B" come back as "A | B"; no box gives an empty string.
            return string.Join(" | ", texts);
        }

        /// <summary>
        /// The handler's return value is dropped, so an async void handler can hand back control
        /// before its message box appears; the default expect of 1 therefore keeps Ui polling until
        /// that box has been seen.
        /// </summary>
        Task<string> Click(string handler, int expect = 1) => Ui(() => { Call(handler); return Task.CompletedTask; }, expect);

        /// <summary>Loads documents of the source into the grid as the read buttons do; returns the grid's records.</summary>
        async Task<List<Record>> Load(string source, Db.DbType type, List<string> numbers = null)
        {
            // expect 0 here, so Ui returns once loading is done and any box shown meanwhile ends
            // up in messages.
            string messages = await Ui(async () =>
            {
                Functions.SetValueInCombobox(F.CmbDataSource, source);      // the source picked in the settings
                // Also written to the settings object, so the loaders read the chosen source
                // whether or not the combobox raised an event.
                F.SetObj.OtherSettings.ActualDataSource = source;
                // All three data folders point at the settings folder before loading.
                F.SetObj.OrdersDbDir = F.SetObj.InvoicesDbDir = F.SetObj.VydejkyDbDir = Consts.SETTINGS_DIR;
                // Switched on only while loading; the finally below switches it off again even if
                // loading throws.
                F.ChkComputeWeightFromItems.Checked = true;
                try
                {
                    // Orders go through the public LoadOrders. Invoices and issue slips go through
                    // non-public methods reached by Call, whose results are cast to Task and
                    // awaited; the slip handler takes only the number list.
                    if (type == Db.DbType.Orders) await F.LoadOrders(false, numbers, false);
                    else if (type == Db.DbType.Invoices) await (Task)Call("LoadInvoices", false, numbers);
                    else await (Task)Call("btnVydejkyReadData", numbers);
                }
                finally { F.ChkComputeWeightFromItems.Checked = false; }
            }, 0);
            // A load that showed any message box fails here, with those texts as the failure
            // message.
            Assert.True(messages == "", messages);
            // A copied list of the grid's records, read through fx.Ui after loading has finished.
            return fx.Ui(() => F.ListOfRecords.Values.ToList());
        }

        /// <summary>
        /// Downloads a path from the server as UTF-8 text, synchronously.
        /// </summary>
        static string Get(StandIn s, string path, string user = null, string pass = null)
        {
            var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 };
            // The credentials use the Basic scheme, Base64 of "user:pass", but are sent under the
            // STW-Authorization header name instead of Authorization. With no user, no header is
            // added.
            if (user != null) wc.Headers["STW-Authorization"] = "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(user + ":" + pass));
            // The path is appended to the server's base URL unchanged, so it must start with a
            // slash.
            return wc.DownloadString(s.Url + path);
        }

        [Fact]
        public async Task Pohoda_ConnectionFiltersLoadE1ParametersAndPrint()
        {
            // The server lives for the using block and is disposed at its end.
            using (var ph = new StandIn("pohoda.py"))
            {
                fx.Ui(() =>
                {
                    // The REST client is disposed before the connection fields are filled, so the
                    // first test click starts with the fields set here.
                    F.PohodaObj.DisposePohodaRestClient();
                    // A wrong password and an empty accounting unit; the unit field is checked at
                    // 129 to have been filled in by the successful test.
                    F.txtPohodaMserverUrl.Text = ph.Url; F.txtPohodaName.Text = "@"; F.txtPohodaPass.Text = "spatne"; F.txtPohodaAccountUnit.Text = "";
                });
                Assert.Contains("Špatně zadané přihlašovací údaje do Pohody", await Click("btnPohodaTestConnection_Click"));
                // An address with no scheme has to be rejected as invalid before any request is
                // made.
                fx.Ui(() => F.txtPohodaMserverUrl.Text = "mserver:444");
                Assert.Contains("Adresa mServeru není platná.", await Click("btnPohodaTestConnection_Click"));
                fx.Ui(() => F.txtPohodaMserverUrl.Text = ph.Url);
                // Disposed again before the right password is set, as before the first click.
                fx.Ui(() => { F.PohodaObj.DisposePohodaRestClient(); F.txtPohodaPass.Text = "pohoda1"; });
                string ok = await Click("btnPohodaTestConnection_Click");
                Assert.Contains("Spojení s Pohodou (mServer) je v pořádku", ok);
                // The success text has to contain the database name the server reports, which
                // embeds the accounting unit.
                Assert.Contains("StwPh_12345678_2026", ok);
                Assert.Equal("12345678", fx.Ui(() => F.txtPohodaAccountUnit.Text));      // the accounting unit the connection test read

                // Loads the profile's order filters into the settings controls as a fresh start
                // would.
                fx.Ui(() => F.SetObj.FillOrderFilterSettings(F.SetObj.PohodaOrderFilters));   // the new profile's filters, as a start shows them
                var records = await Load("pohoda", Db.DbType.Orders);                   // by its default "X = Moje označené": the marked orders
                Assert.Equal(new[] { "OBP260001", "OBP260002" }, records.Select(r => r.PohodaNumber).OrderBy(x => x));
                var cod = records.Single(r => r.PohodaNumber == "OBP260001");
                // Id, order number, cash-on-delivery amount, city and item count all come from the
                // server's first marked order.
                Assert.Equal(11, cod.PohodaId);
                Assert.Equal("E-10001", cod.NumberOrder);
                Assert.Equal(1151, cod.CodPrice);
                Assert.Equal("Praha", cod.AddressCity);
                Assert.Equal(2, cod.ListOfItems.Count);
                var foreign = records.Single(r => r.PohodaNumber == "OBP260002");
                Assert.Equal("Trnava", foreign.AddressCity);         // the delivery address wins
                Assert.Equal("EUR", foreign.Currency);

                fx.Ui(() =>
                {
                    // Two filters are added through the add button: one the server knows and one
                    // it does not, used for the two filter checks that follow.
                    foreach (var name in new[] { "Neexistuje", "Nevyřízené objednávky" }) { F.txtOrderFilterNameToAdd.Text = name; Call("BtnFilterOrdersAdd_Click"); }
                    F.lstFilterListOrders.SelectedItem = "Nevyřízené objednávky";
                    Call("BtnFilterOrdersSetDefault_Click");
                });
                Assert.Equal("Nevyřízené objednávky", fx.Ui(() => F.CmbOrdersFilters.SelectedItem?.ToString()));
                Assert.Contains("Zadaný filtr v Pohodě existuje", await Click("BtnFilterOrdersTest_Click"));
                // Selecting the unknown filter makes the next test click report that it does not
                // exist.
                fx.Ui(() => F.lstFilterListOrders.SelectedItem = "Neexistuje");
                Assert.Contains("Uživatelský filtr 'Neexistuje' v agendě neexistuje.", await Click("BtnFilterOrdersTest_Click"));
                // Removes the still-selected unknown filter; whatever box this shows is answered
                // Yes and its text is not checked.
                await Click("BtnFilterOrdersRemove_Click");
                Assert.DoesNotContain("Neexistuje", fx.Ui(() => F.lstFilterListOrders.Items.Cast<string>().ToList()));

                // An invoice filter is added and chosen for the grid, so the invoice load below
                // reads only what that filter returns.
                fx.Ui(() => { F.txtInvoiceFilterNameToAdd.Text = "Faktury k expedici"; Call("BtnFilterInvoicesAdd_Click"); F.CmbInvoicesFilters.SelectedItem = "Faktury k expedici"; });
                Assert.Equal(new[] { "FV260001" }, (await Load("pohoda", Db.DbType.Invoices)).Select(r => r.PohodaNumber));
                // The same for issue slips: add the filter, then choose it in the grid combobox.
                fx.Ui(() => { F.txtVydejkyFilterNameToAdd.Text = "Výdejky k expedici"; Call("BtnFilterVydejkyAdd_Click"); F.CmbVydejkyFilters.SelectedItem = "Výdejky k expedici"; });
                Assert.Equal(new[] { "VYD260001" }, (await Load("pohoda", Db.DbType.Vydejky)).Select(r => r.PohodaNumber));

                // Only fills in parameter names; expect 0 because no box is awaited.
                await Click("BtnPohodaE1FillDefaultParameterNames_Click", 0);
                Assert.Contains("Volitelné parametry se podařilo v Pohodě úspěšně vytvořit", await Click("BtnPohodaE1CreateParameters_Click"));
                // A second creation reports that the parameters are already there instead of
                // creating them twice.
                Assert.Contains("již existuje", await Click("BtnPohodaE1CreateParameters_Click"));
                // The server's recorded state is read with the same credentials the program uses.
                var state = JObject.Parse(Get(ph, "/talnezo/state", "@", "pohoda1"));
                // After the two attempts the orders agenda holds exactly five optional parameters,
                // none duplicated.
                Assert.Equal(5, ((JObject)state["params"]["objednavky"]).Count);

                // An empty string means the print succeeded.
                Assert.Equal("", await F.PohodaObj.PrintDoklad(new List<string> { "21" }, "12345678", Db.DbType.Invoices, "Sklad-Zebra", 201));
                // An unknown printer returns an error text instead of throwing.
                Assert.Contains("Tiskárna 'Nikde' neexistuje.", await F.PohodaObj.PrintDoklad(new List<string> { "21" }, "12345678", Db.DbType.Invoices, "Nikde", 201));
                // Returns the PDF path and an error text; the error is empty on success.
                var (pdf, err) = await F.PohodaObj.PrintDokladToPDF("21", "FV260001", "12345678", Db.DbType.Invoices, "", 201, false, false, true);
                Assert.Equal("", err);
                // A real PDF file begins with the "%PDF" header.
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                state = JObject.Parse(Get(ph, "/talnezo/state", "@", "pohoda1"));
                // The server logs only successful prints: entry 0 is the print to the known
                // printer and entry 1 is the PDF, so the failed print left no entry.
                Assert.Equal("Sklad-Zebra", (string)state["printed"][0]["printer"]);
                Assert.Equal("FV260001", (string)state["printed"][1]["number"]);
            }
        }

        /// <summary>Points the Pohoda settings at the stand-in with a default filter of each agenda.</summary>
        void PohodaOn(StandIn ph) => fx.Ui(() =>
        {
            // Disposed first, so the client is built from the fields set below.
            F.PohodaObj.DisposePohodaRestClient();
            F.txtPohodaMserverUrl.Text = ph.Url; F.txtPohodaName.Text = "@"; F.txtPohodaPass.Text = "pohoda1"; F.txtPohodaAccountUnit.Text = "12345678";
            // The filters are added only when missing, because the list survives on the shared
            // form between tests and a second add would duplicate them.
            if (!F.lstFilterListOrders.Items.Contains("Dnešní objednávky")) { F.txtOrderFilterNameToAdd.Text = "Dnešní objednávky"; Call("BtnFilterOrdersAdd_Click"); }
            if (!F.lstFilterListVydejky.Items.Contains("Převodky k expedici")) { F.txtVydejkyFilterNameToAdd.Text = "Převodky k expedici"; Call("BtnFilterVydejkyAdd_Click"); }
            // Chosen as the grid filters, so each Load in the calling test reads through them.
            F.CmbOrdersFilters.SelectedItem = "Dnešní objednávky";
            F.CmbVydejkyFilters.SelectedItem = "Převodky k expedici";
        });

        /// <summary>
        /// Grid row index of the record, matched on the order_id cell against its StringId; Single
        /// throws when there is no row or more than one.
        /// </summary>
        static int RowOf(Record r) => F.dataGridTable.Rows.Cast<DataGridViewRow>().Single(x => (string)x.Cells["order_id"].Value == r.StringId).Index;

        [Fact]
        public async Task Pohoda_StockSuppliersImagesAndAddressBook()
        {
            // Expedition options switched on for this test; the finally block switches them all
            // off again.
            var checks = new[] { F.ChkUseExpedition, F.ChkExpeditionPohodaUseSerialNumbers, F.ChkExpeditionPohodaReadSerialNumbersFromPohoda, F.ChkExpeditionUseDodavatelCodes, F.ChkExpeditionUseImages };
            string api0 = fx.Ui(() => F.TxtBbApiName.Text);
            using (var ph = new StandIn("pohoda.py"))
                try
                {
                    PohodaOn(ph);
                    fx.Ui(() => { foreach (var c in checks) c.Checked = true; });
                    // Load turns on weight calculation from items, which is what makes the
                    // stock-card weights count here.
                    var orders = await Load("pohoda", Db.DbType.Orders);
                    // The last argument is a precision of 3 decimal places: 5 × 0.4 gives 2.0.
                    Assert.Equal(2.0f, orders.Single(r => r.PohodaNumber == "OBP260002").Options.Weight, 3);   // 5 mugs of 0.4 kg from the stock cards
                    var order = orders.Single(r => r.PohodaNumber == "OBP260001");

                    // Per item code, the serial-number, supplier-EAN and image cells the
                    // expedition dialog shows.
                    var cells = new Dictionary<string, (object serial, object supplier, object image)>();
                    // Simulates a click on the expedition cell of the order's row. The callback
                    // reads every row of the dialog that opens and then cancels it, so nothing is
                    // dispatched.
                    string messages = await Ui(() => (Task)Call("dgtCellContentClickHandlerAsync", F.dataGridTable,
                        new DataGridViewCellEventArgs(F.dataGridTable.Columns["expedition"].Index, RowOf(order)), false, ""), 0, f =>
                    {
                        // Other modal windows pass through untouched.
                        if (!(f is ExpeditionCheck ec)) return;
                        foreach (DataGridViewRow r in ec.ExpeditionFromGrid.Rows)
                            cells[(string)r.Cells["expedition_from_code"].Value] = (r.Cells["expedition_from_serial_numbers"].Value, r.Cells["expedition_from_dodavatel_ean"].Value, r.Cells["expedition_from_image"].Value);
                        // Setting Cancel closes the modal dialog and lets the click handler
                        // finish.
                        ec.DialogResult = DialogResult.Cancel;
                    });
                    // The click may not show any message box.
                    Assert.True(messages == "", messages);
                    Assert.Equal("HR-2026-001,HR-2026-002", cells["HRNEK"].serial);     // serial numbers of the stock card
                    Assert.Equal("8594000000427", cells["HRNEK"].supplier);              // the supplier's EAN
                    // Only checks that an image arrived, not its content.
                    Assert.NotNull(cells["HRNEK"].image);                                 // the default picture (hrnek.png) from the mServer
                    Assert.Equal(1f, F.ListOfDodavatelKodyPohoda[42].Single().KoefCarKodu); // a coefficient of 0 counts as 1
                    // Item 41 has two supplier codes with coefficients 1 and 10, compared sorted.
                    Assert.Equal(new[] { 1f, 10f }, F.ListOfDodavatelKodyPohoda[41].Select(k => k.KoefCarKodu).OrderBy(k => k));

                    fx.Ui(() => F.TxtBbApiName.Text = "solsaniacz");                     // this account reads transfer notes instead of issue slips
                    // Single: exactly one document is expected for this account.
                    var transfer = (await Load("pohoda", Db.DbType.Vydejky)).Single();
                    Assert.Equal(("PR260001", "Ostrava", "Pobočka Ostrava"), (transfer.PohodaNumber, transfer.AddressCity, transfer.AddressName));
                    Assert.Equal(("+420596123456", "sklad@gama.example.cz"), (transfer.AddressPhone, transfer.AddressEmail));   // the default delivery address, contacts of the address book
                }
                finally { fx.Ui(() => { foreach (var c in checks) c.Checked = false; F.TxtBbApiName.Text = api0; }); }
        }

        [Fact]
        public async Task Pohoda_InvoiceFromOrderAfterPickup_WriteBackNeedsMdbOrSql()
        {
            string api0 = fx.Ui(() => F.TxtBbApiName.Text);
            using (var ph = new StandIn("pohoda.py"))
            using (var carrier = new StandIn("carrier.py"))
                try
                {
                    // Besides the accounting server, a carrier server is running for the label and
                    // pickup calls.
                    PohodaOn(ph);
                    var rec = (await Load("pohoda", Db.DbType.Orders)).Single(r => r.PohodaNumber == "OBP260001");
                    // The environment variable named by Balikobot.API_URL_PROMENNA is set to the
                    // carrier server's URL; the finally clears it.
                    Environment.SetEnvironmentVariable(Balikobot.API_URL_PROMENNA, carrier.Url);
                    // The dialog and the label are built on the form's thread through UiAsync, and
                    // the dialog is returned for the next step.
                    var dialog = await fx.UiAsync(async () =>
                    {
                        F.TxtBbApiName.Text = "talnezo"; F.TxtBbApiKey.Text = "bb-klic-2026"; F.TxtBbEshopId.Text = "1";
                        // Called after the account fields are set, with false as its argument.
                        F.NastavBBotObjPodleVerzeApi(false);
                        (rec.ShipperCode, rec.ShipperService, rec.VarSymb) = ("cp", "DR", "10001");   // the carrier's VS must be a number
                        // An empty string from AddLabel means the label was created.
                        Assert.Equal("", await rec.AddLabel(RowOf(rec), false, false, true));
                        F.ChkPohodaFaZObj.Checked = F.ChkPohodaFaZObjMakeVSFromNumberOrder.Checked = true;
                        // Both write-backs are on, while the path and the server address are
                        // emptied, so each one fails with the error checked at 262–263.
                        F.ChkSaveDataToPohodaMDB.Checked = F.ChkSaveDataToPohodaSQLE1.Checked = true;
                        F.TxtPohodaMDBDatabasePath.Text = F.TxtPohodaSQLServerAddress.Text = "";
                        var d = new OrderTransportDialog();                              // as printing a label orders the pickup (BalikobotForm.CellClick.cs)
                        // Columns: carrier code, carrier name, package count and pickup date.
                        d.dataGridOrder.Rows.Add(new object[] { rec.ShipperCode, Balikobot.JmenoDopravce(rec.ShipperCode), rec.PackagesCount, DateTime.Now });
                        ((DataGridViewButtonCell)d.dataGridOrder["order", 0]).Tag = new List<Record> { rec };
                        return d;
                    });
                    // Orders the pickup for row 0; no box may appear.
                    string messages = await Ui(() => dialog.OrderTransportForOneShipper(dialog.dataGridOrder, 0, true, false), 0);
                    Assert.True(messages == "", messages);
                    // Result cell of the pickup row in the dialog.
                    Assert.Equal("Data odeslána", fx.Ui(() => dialog.dataGridOrder["result", 0].Value));
                    // Number of the invoice the server issued from the order.
                    Assert.Equal("FV260002", rec.InvoiceNumberFromOrder);
                    var made = JObject.Parse(Get(ph, "/talnezo/state", "@", "pohoda1"))["invoices"].Single();
                    // The server recorded one invoice, made from the order, with the order number
                    // as variable symbol and two items.
                    Assert.Equal(("OBP260001", "E-10001", 2), ((string)made["from"], (string)made["symVar"], (int)made["items"]));
                    // The errors are read from the cell's tooltip, where the row keeps their full
                    // text.
                    string errors = fx.Ui(() => F.dataGridTable["errors", RowOf(rec)].ToolTipText);     // "Chyba!" in the row, the text in its tooltip
                    Assert.Contains("Chyba při ukládání dat do Pohody k dokladu č. OBP260001: Není zadaná cesta k datovému souboru Pohody", errors);
                    Assert.Contains("Chyba při ukládání dat do Pohody SQL/E1 k dokladu č. OBP260001: Není zadána adresa SQL serveru.", errors);

                    // A second call on the now executed order.
                    var again = await F.PohodaObj.MakeInvoiceFromOrder(rec, "12345678", false);  // the order is executed now
                    // An empty number and -1 signal that no invoice was made; Item3 holds the
                    // server's reason.
                    Assert.Equal(("", -1), (again.Item1, again.Item2));
                    // Lines joined with NewLine; the final empty element leaves the text ending in
                    // a line break.
                    Assert.Equal(string.Join(Environment.NewLine, "Zdrojový doklad číslo OBP260001 je již vyřízený, položky nelze přenést.; ", "prvek: typ:number", "požadovaná hodnota: OBP260001", ""), again.Item3);
                }
                finally
                {
                    fx.Ui(() =>
                    {
                        // Every option this test turned on is turned off, whether it passed or
                        // failed.
                        F.ChkPohodaFaZObj.Checked = F.ChkPohodaFaZObjMakeVSFromNumberOrder.Checked = F.ChkSaveDataToPohodaMDB.Checked = F.ChkSaveDataToPohodaSQLE1.Checked = false;
                        F.TxtBbApiName.Text = api0;
                    });
                    // Null removes the variable for this process.
                    Environment.SetEnvironmentVariable(Balikobot.API_URL_PROMENNA, null);
                }
        }

        [Fact]
        public async Task FlexiBee_CompaniesFiltersLabelsLoadBatchesAndWriteBackBehindLicence()
        {
            using (var fb = new StandIn("flexibee.py"))
            {
                // A wrong password first; the error text is checked below.
                fx.Ui(() => { F.txtFBServer.Text = fb.Url; F.txtFBUser.Text = "admin"; F.txtFBPass.Text = "spatne"; });
                Assert.Contains("Spojení s FlexiBee nefunguje. Nepodařilo se přihlásit do FlexiBee", await Click("btnFBGetData_Click"));
                fx.Ui(() => F.txtFBPass.Text = "flexi123");
                // With the right password the company list is loaded.
                Assert.Contains("Spojení s FlexiBee funguje, seznam firem se načetl.", await Click("btnFBGetData_Click"));
                fx.Ui(() => Functions.SetValueInCombobox(F.cmbFBUcetniJednotky, "demo_sro"));
                // One click loads the filters and creates the labels; both confirmations come in
                // the same text.
                string filters = await Click("BtnFBGetFilters_Click");
                Assert.Contains("Podařilo se načíst filtry. Podařilo se vytvořit štítky.", filters);
                // The order filters of the company are keyed by id.
                Assert.Equal(new[] { "11", "12" }, F.FlexiBeeObj.FlexiBeeOrdersFiltersDict["demo_sro"].Keys.OrderBy(x => x));
                // Read from the server directly with HTTP credentials, independently of the
                // program's client.
                var labels = JObject.Parse(await new WebClient { Credentials = new NetworkCredential("admin", "flexi123") }
                    .DownloadStringTaskAsync(fb.Url + "/c/demo_sro/stitek.json?detail=custom:kod,skupVybKlic&limit=0"));
                // Every label of the program's set exists in the TALRALIO_STITKY group, compared
                // by count.
                Assert.Equal(FlexiBee.ArrOfTalralioLabels.Count, labels["winstrom"]["stitek"].Count(l => (string)l["skupVybKlic"] == "code:TALRALIO_STITKY"));

                fx.Ui(() =>
                {
                    // Each agenda gets its own grid filter, and the date range is today only.
                    Functions.SetValueInCombobox(F.CmbFlexiBeeFiltersOrdersGrid, "11");
                    Functions.SetValueInCombobox(F.CmbFlexiBeeFiltersInvoicesGrid, "21");
                    Functions.SetValueInCombobox(F.CmbFlexiBeeFiltersVydejkyGrid, "31");
                    F.DateFlexiBeeDateFrom.Value = F.DateFlexiBeeDateTo.Value = DateTime.Today;
                });
                // Uses the filter and dates chosen above.
                var records = await Load("flexibee", Db.DbType.Orders);
                Assert.Equal(new[] { "OBP0001/2026", "OBP0002/2026" }, records.Select(r => r.PohodaNumber).OrderBy(x => x));
                var cod = records.Single(r => r.PohodaNumber == "OBP0001/2026");
                Assert.Equal(1250, cod.CodPrice);                  // formaUhr.dobirka: what remains to pay
                Assert.Equal("Objednávka z e-shopu", cod.Text);
                // Three items on the first order.
                Assert.Equal(3, cod.ListOfItems.Count);
                var place = records.Single(r => r.PohodaNumber == "OBP0002/2026");
                Assert.Equal("Brno", place.AddressCity);           // the delivery place (mistUrc) and its contact person
                Assert.Equal("Karel Veselý", place.AddressName);
                Assert.Equal("+420603555666", place.AddressPhone);
                // An order without cash on delivery has a COD amount of 0.
                Assert.Equal(0, place.CodPrice);
                Assert.Equal(new[] { "FV0001/2026" }, (await Load("flexibee", Db.DbType.Invoices)).Select(r => r.PohodaNumber));
                // Serial numbers are switched on only for the slip load and off again right after.
                fx.Ui(() => F.ChkExpeditionFlexibeeUseVyrobniCisla.Checked = true);
                var slip = (await Load("flexibee", Db.DbType.Vydejky)).Single();
                fx.Ui(() => F.ChkExpeditionFlexibeeUseVyrobniCisla.Checked = false);
                Assert.Equal("VYD0001/2026", slip.PohodaNumber);
                Assert.Equal("SN-0001", slip.ListOfItems.Single().SerialNumber);     // the serial numbers issued

                Assert.Contains("Dotaz byl vytvořen, ID uloženého dotazu je:", await Click("BtnExpeditionFlexibeeCreateDotazSarze_Click"));
                // Batches are read for two items through that saved query.
                var batches = await F.FlexiBeeObj.GetListOfSarze(new HashSet<int> { 401, 402 }, "demo_sro", fx.Ui(() => F.TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.Text));
                Assert.Equal(new[] { "S2026-11", "S2026-12" }, batches[401].Select(b => b.Cislo).OrderBy(x => x));
                Assert.Equal("H-0042", batches[402].Single().Cislo);

                // Writing must be on to reach the licence check.
                fx.Ui(() => F.ChkFlexiBeeWriteData.Checked = true);
                // Run through UiAsync, and the whole licence refusal is compared.
                Assert.Equal(NoLicence, await fx.UiAsync(() => F.FlexiBeeObj.WritePackageDataToFlexiBee("Z1", "https://track.example/Z1", "BB_DORUCOVANO", "Doručuje se",
                    DateTime.Now, DateTime.MinValue, Db.DbType.Orders, "demo_sro", 101, false, null, "", false)));
                Assert.Equal("", await F.FlexiBeeObj.WriteStavObjToFlexi("VYRIZENO", Db.DbType.Orders, "demo_sro", 102));   // a locked order is unlocked, written and locked again
                // The order is read back from the server to check what the write left behind.
                var order = JObject.Parse(await new WebClient { Credentials = new NetworkCredential("admin", "flexi123") }
                    .DownloadStringTaskAsync(fb.Url + "/c/demo_sro/objednavka-prijata/102.json?detail=custom:stavDoklObch,zamekK,stitky"))["winstrom"]["objednavka-prijata"][0];
                Assert.Equal("code:VYRIZENO", (string)order["stavDoklObch"]);
                Assert.Equal("zamek.zamceno", (string)order["zamekK"]);
                // The label list of the order ends up empty.
                Assert.Equal("", (string)order["stitky"]);
            }
        }

        [Fact]
        public async Task MoneyS3_CompaniesLoadAndWriteBack()
        {
            using (var m3 = new StandIn("moneys3.py"))
            {
                fx.Ui(() =>
                {
                    // The server URL ends in a slash; a wrong client secret first.
                    F.TxtMoneyS3Server.Text = m3.Url + "/"; F.TxtMoneyS3ClientId.Text = "talnezo-client"; F.TxtMoneyS3ClientSecret.Text = "spatne";
                    // The user field gValue1 provides the pick-up point checked at 365.
                    Functions.SetValueInCombobox(F.CmbMoneyS3UserFields, "gValue1");
                    F.DateMoneyS3DateFrom.Value = F.DateMoneyS3DateTo.Value = DateTime.Today;
                });
                Assert.Contains("Spojení s MoneyS3 API nefunguje. Chyba při komunikaci s Money S3 API.", await Click("BtnMoneyS3GetCompanies_Click"));
                fx.Ui(() => F.TxtMoneyS3ClientSecret.Text = "s3-secret");
                Assert.Contains("Spojení s MoneyS3 funguje, seznam firem se načetl.", await Click("BtnMoneyS3GetCompanies_Click"));
                // Chooses the company by its id.
                fx.Ui(() => Functions.SetValueInCombobox(F.CmbMoneyS3UcetniJednotky, "6f1c2a10-0000-4000-8000-000000000001"));

                var records = await Load("moneys3", Db.DbType.Orders);
                Assert.Equal(new[] { "OP26001", "OP26002" }, records.Select(r => r.PohodaNumber).OrderBy(x => x));
                var first = records.Single(r => r.PohodaNumber == "OP26001");
                Assert.Equal("E-70001", first.NumberOrder);
                Assert.Equal(3, first.ListOfItems.Count);
                Assert.Equal("+420601111222", first.AddressPhone);
                var contact = records.Single(r => r.PohodaNumber == "OP26002");
                Assert.Equal("Mária Kováčová", contact.AddressName);   // the contact person named on the delivery address
                Assert.Equal("+421905111222", contact.AddressPhone);
                Assert.Equal("EUR", contact.Currency);
                Assert.Equal("4321", contact.BranchId);                  // the pick-up point from the chosen user field
                Assert.Equal(new[] { "FV26001" }, (await Load("moneys3", Db.DbType.Invoices)).Select(r => r.PohodaNumber));

                // One package with a tracking number and a link, for the write-back below.
                first.ListOfPackages = new List<Package> { new Package { carrier_id = "Z3", track_url = new Uri("https://track.example/Z3") } };
                // Five field names, one per written value, and an empty string back on success.
                Assert.Equal("", await F.MoneyS3Obj.WriteShipmentInfoToMoneyS3(first, "Doručuje se", DateTime.Now, DateTime.MinValue, Db.DbType.Orders,
                    "VPrBaliky", "VPrOdkaz", "VPrStav", "VPrDatumStavu", "VPrDoruceno", true, false));
                // On the server the user fields value1–value3 got the number, the link and the
                // status.
                var fields = JObject.Parse(Get(m3, "/state"))["agendas"][0]["receivedOrders"].Single(o => (string)o["documentNumber"] == "OP26001")["userFields"];
                Assert.Equal(("Z3", "https://track.example/Z3", "Doručuje se"), ((string)fields["value1"], (string)fields["value2"], (string)fields["value3"]));
                // A write with an empty status and only the package-number field named also
                // succeeds.
                Assert.Equal("", await F.MoneyS3Obj.WriteShipmentInfoToMoneyS3(first, "", DateTime.Now, DateTime.MinValue, Db.DbType.Orders, "VPrBaliky", "", "", "", "", false, false));
            }
        }

        [Fact]
        public async Task MoneyS3_ContactPersonWithoutSurnameIsPassedOver()
        {
            // The usual data file of the server is loaded so it can be changed for this test only.
            var data = JObject.Parse(File.ReadAllText(Path.Combine(StandIn.RepoRoot(), "stubs", "servers", "data", "moneys3.json")));
            var delivery = data["agendas"][0]["receivedOrders"].Single(o => (string)o["documentNumber"] == "OP26002")["deliveryAddress"];
            ((JArray)delivery["company"]["contactPersons"]).AddFirst(new JObject { ["name"] = "Recepce", ["surname"] = null, ["email"] = "recepce@beta.example.sk" });
            string file = Path.Combine(Consts.SETTINGS_DIR, "moneys3-kontakty.json");
            // The changed data is saved in the settings folder and given to the server below.
            File.WriteAllText(file, data.ToString());
            // Started with the changed file instead of its default data.
            using (var m3 = new StandIn("moneys3.py", file))
            {
                fx.Ui(() =>
                {
                    F.TxtMoneyS3Server.Text = m3.Url + "/"; F.TxtMoneyS3ClientId.Text = "talnezo-client"; F.TxtMoneyS3ClientSecret.Text = "s3-secret";
                    F.DateMoneyS3DateFrom.Value = F.DateMoneyS3DateTo.Value = DateTime.Today;
                });
                Assert.Contains("Spojení s MoneyS3 funguje, seznam firem se načetl.", await Click("BtnMoneyS3GetCompanies_Click"));
                fx.Ui(() => Functions.SetValueInCombobox(F.CmbMoneyS3UcetniJednotky, "6f1c2a10-0000-4000-8000-000000000001"));

                var contact = (await Load("moneys3", Db.DbType.Orders)).Single(r => r.PohodaNumber == "OP26002");
                Assert.Equal(("Mária Kováčová", "+421905111222"), (contact.AddressName, contact.AddressPhone));   // the contact after the one without a surname
            }
        }

        [Fact]
        public async Task MoneyS4_GroupsStatesLoadAndWriteBack()
        {
            using (var m4 = new StandIn("moneys4.py"))
            {
                fx.Ui(() =>
                {
                    // A wrong client secret first, plus the parameter names for the pick-up point,
                    // package count and weight.
                    F.TxtMoneyS4Server.Text = m4.Url; F.TxtMoneyS4ClientId.Text = "talnezo-s4"; F.TxtMoneyS4ClientSecret.Text = "spatne";
                    F.TxtMoneyS4IDVydejniMistoParamName.Text = "IDVydejMista"; F.TxtMoneyS4PocetBalikuParamName.Text = "PocetBaliku"; F.TxtMoneyS4VahaParamName.Text = "Vaha";
                    F.TxtMoneyS4FakturyExpediceParamName.Text = "Expedovat"; F.ChkMoneyS4FakturyUseExpediceParam2.Checked = true;
                    F.ChkMoneyS4UseDatesInterval2.Checked = true; F.DateMoneyS4DateFrom.Value = F.DateMoneyS4DateTo.Value = DateTime.Today;
                });
                // The server's own error code must be passed through to the user.
                Assert.Contains("invalid_client", await Click("BtnMoneyS4GetCompanies_Click"));
                fx.Ui(() => F.TxtMoneyS4ClientSecret.Text = "s4-secret");
                string ok = await Click("BtnMoneyS4GetCompanies_Click");
                // The text states the API version and how many groups were loaded per agenda.
                Assert.Contains("API verze je 1.0.23. Podařilo se načíst seznam skupin pro přijaté objednávky (2) a vydané faktury (1).", ok);
                Assert.Equal(4, fx.Ui(() => F.CmbMoneyS4OrdersStates2.Items.Count));     // "all states" and the three workflow states

                // Chooses an order group by its id.
                fx.Ui(() => Functions.SetValueInCombobox(F.CmbMoneyS4GroupsOrdersGrid, "d1000000-0000-4000-8000-000000000001"));
                var records = await Load("moneys4", Db.DbType.Orders);
                Assert.Equal(new[] { "OP4-0001", "OP4-0002" }, records.Select(r => r.PohodaNumber).OrderBy(x => x));
                var cod = records.Single(r => r.PohodaNumber == "OP4-0001");
                Assert.Equal("f0000000-0000-4000-8000-000000000101", cod.MoneyID);
                // Cash-on-delivery amount of the first order.
                Assert.Equal(1250, cod.CodPrice);
                var branch = records.Single(r => r.PohodaNumber == "OP4-0002");
                Assert.Equal("4321", branch.BranchId);
                Assert.Equal("Trnava", branch.AddressCity);
                // A workflow state is chosen; only one order is in it.
                fx.Ui(() => Functions.SetValueInCombobox(F.CmbMoneyS4OrdersStates2, "e1000000-0000-4000-8000-000000000002"));
                Assert.Equal(new[] { "OP4-0001" }, (await Load("moneys4", Db.DbType.Orders)).Select(r => r.PohodaNumber));
                Assert.Equal(new[] { "FV4-0001" }, (await Load("moneys4", Db.DbType.Invoices)).Select(r => r.PohodaNumber));   // only invoices marked for dispatch

                // One package for the write-back below.
                cod.ListOfPackages = new List<Package> { new Package { carrier_id = "Z4", track_url = new Uri("https://track.example/Z4") } };
                Assert.Equal("", await F.MoneyS4Obj.WriteShipmentInfoToMoneyS4(cod, "Doručuje se", DateTime.Now, DateTime.MinValue, Db.DbType.Orders,
                    "CislaBaliku", "OdkazSledovani", "StavZasilky", "DatumStavu", "DatumDoruceni", true, false));
                // The values are read back from the user columns of the order on the server.
                var sloupce = JObject.Parse(Get(m4, "/state"))["ObjednavkaPrijata"].Single(o => (string)o["CisloDokladu"] == "OP4-0001")["UzivatelskeSloupce"];
                Assert.Equal(("Z4", "https://track.example/Z4", "Doručuje se"), ((string)sloupce["CislaBaliku"], (string)sloupce["OdkazSledovani"], (string)sloupce["StavZasilky"]));
            }
        }

        [Fact]
        public async Task Cyrilor_ConnectionLoadByNumbersAndWebhook()
        {
            using (var cy = new StandIn("cyrilor.py"))
            {
                fx.Ui(() =>
                {
                    // A wrong password, a database name, a number-series prefix and a date range
                    // of today.
                    F.TxtCyrilorAPIServer.Text = cy.Url; F.TxtCyrilorAPIUser.Text = "sklad@example.cz"; F.TxtCyrilorAPIPass.Text = "spatne";
                    F.TxtCyrilorDbName.Text = "cyrilor_db"; F.TxtCyrilorCisRadaPrefix.Text = "PRAHA"; F.ChkCyrilorUseDatesInterval2.Checked = true;
                    F.DateCyrilorDateFrom.Value = F.DateCyrilorDateTo.Value = DateTime.Today;
                });
                string bad = await Click("BtnCyrilorCheckConnection_Click");
                Assert.Contains("Spojení se Cyrilor API nefunguje. Chyba při komunikaci se Cyrilor API.", bad);
                // The server's reasons are part of the error text.
                Assert.Contains("Login failed!; Invalid user name or password;", bad);
                fx.Ui(() => F.TxtCyrilorAPIPass.Text = "cyr-heslo");
                Assert.Contains("Spojení se Cyrilor API funguje", await Click("BtnCyrilorCheckConnection_Click"));

                var records = await Load("cyrilor", Db.DbType.Orders);
                Assert.Equal(new[] { "CY26-0001", "CY26-0002" }, records.Select(r => r.PohodaNumber).OrderBy(x => x));
                // Cash-on-delivery amount and currency come from the two orders.
                Assert.Equal(1250, records.Single(r => r.PohodaNumber == "CY26-0001").CodPrice);
                Assert.Equal("EUR", records.Single(r => r.PohodaNumber == "CY26-0002").Currency);

                // The prefix is cleared before numbers are typed in.
                fx.Ui(() => F.TxtCyrilorCisRadaPrefix.Text = "");
                string messages = await Ui(async () =>
                {
                    // A background task waits until the number dialog opens, then fills it in and
                    // confirms it.
                    var dialog = Task.Run(async () =>
                    {
                        MultiOrderNumbersInput input = null;
                        // Polls every 100 ms, looking up the open form through fx.Ui.
                        while (input == null) { await Task.Delay(100); input = fx.Ui(() => Application.OpenForms.OfType<MultiOrderNumbersInput>().FirstOrDefault()); }
                        // Setting DialogResult to OK closes the modal dialog.
                        fx.Ui(() => { input.TxtNumbersInput.Lines = new[] { "CY26-0003" }; input.DialogResult = DialogResult.OK; });
                    });
                    Call("BtnCyrilorMultiInput_Click");                        // async void: the reading goes on after the dialog
                    // Ui's work waits only for the dialog, not for the reading that follows.
                    await dialog;
                }, 0);
                // Loading ends after Ui returns, so the grid is polled for up to 30 seconds until
                // three records are there.
                List<string> loaded = null;
                for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until && loaded?.Count != 3; await Task.Delay(100))
                {
                    // Boxes shown during this loading are collected so they fail the check below.
                    messages += string.Join(" | ", CloseMessageBoxes());
                    loaded = fx.Ui(() => F.ListOfRecords.Values.Select(r => r.PohodaNumber).OrderBy(x => x).ToList());
                }
                Assert.True(messages == "", messages);
                Assert.Equal(new[] { "CY26-0001", "CY26-0002", "CY26-0003" }, loaded);     // the rows in the grid plus the numbers typed

                // Read from the form after loading, as the record the webhook call will use.
                var rec = fx.Ui(() => F.ListOfRecords.Values.Single(r => r.PohodaNumber == "CY26-0003"));
                rec.ListOfPackages = new List<Package> { new Package { carrier_id = "Z1003", track_url = new Uri("https://track.example/Z1003") } };
                // Sends status 2 with detail "2.2"; an empty string means the server took it.
                Assert.Equal("", await F.CyrilorObj.SendShipmentInfoToCyrilorWebhook(rec, "Doručuje se", 2, "2.2", false));
                // The order is read back from the server's state.
                var order = JObject.Parse(await new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadStringTaskAsync(cy.Url + "/"))["result"]["orders"]["items"]
                    .Single(o => (string)o["erpOrderNumber"] == "CY26-0003");
                Assert.Equal("Z1003", (string)order["shipment"]["track_id"]);
                Assert.Equal("2.2", (string)order["shipment"]["status_v2"]);
                // Changing the number makes the webhook report an unknown order.
                rec.PohodaNumber = "CY-NEZNAMA";
                Assert.Contains("Objednávka 'CY-NEZNAMA' neexistuje.", await F.CyrilorObj.SendShipmentInfoToCyrilorWebhook(rec, "", 2, "2.2", false));
            }
        }

        [Fact]
        public async Task RefreshOneRowFromItsSourceSystem()
        {
            using (var fb = new StandIn("flexibee.py"))
            {
                fx.Ui(() =>
                {
                    F.txtFBServer.Text = fb.Url; F.txtFBUser.Text = "admin"; F.txtFBPass.Text = "flexi123";
                    // The client is disposed and the company list filled directly, so no company
                    // button click is needed.
                    F.FlexiBeeObj.DisposeFlexiRestClient();
                    F.FlexiBeeObj.FlexiBeeCompaniesDict = new Dictionary<string, string> { ["demo_sro"] = "Demo" };
                    Functions.FillComboboxFromDict(F.cmbFBUcetniJednotky, F.FlexiBeeObj.FlexiBeeCompaniesDict);
                    Functions.SetValueInCombobox(F.cmbFBUcetniJednotky, "demo_sro");
                });
                // Loaded by number, so the order is read even though the grid filters are not set.
                var records = await Load("flexibee", Db.DbType.Orders, new List<string> { "OBP0003/2026" });
                var rec = records.Single(r => r.PohodaNumber == "OBP0003/2026");
                Assert.Equal("Starší objednávka", rec.Text);
                Assert.Equal("EUR", rec.Currency);

                // An error is written into the order's note on the server; it appears after the
                // refresh.
                Assert.Equal("", await F.FlexiBeeObj.WriteErrorToFlexi("Neznámá služba", Db.DbType.Orders, "demo_sro", 103));
                // The row is found by the record's key in ListOfRecords.
                int row = fx.Ui(() => F.dataGridTable.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["order_id"].Value == F.ListOfRecords.Single(p => p.Value == rec).Key).Index);
                // Refreshes just this row from its system; the default expect waits for the
                // confirmation box.
                Assert.Contains("Doklad číslo OBP0003/2026 byl aktualizován ze systému FLEXIBEE.", await Ui(() => (Task)Call("UpdateRecordFromSystem", row, true, rec)));
                // The note read again from the server now ends with the error marker.
                Assert.Equal("Starší objednávka;chyba_balikobot:Neznámá služba;", fx.Ui(() => F.ListOfRecords.Values.Single(r => r.PohodaNumber == "OBP0003/2026").Text));
            }
        }

        [Fact]
        public void ShipmentStatusBecomesFlexiBeeLabel()
        {
            // Used directly, without a click.
            var fb = F.FlexiBeeObj;
            // Turned off again at 532, and the flag turned on at 526 is reset by Dispose.
            fx.Ui(() => F.ChkFlexibeeUseStitkyTrackstatusV2.Checked = true);
            fb.StitkyTrackstatusV2Created = false;                                                // detailed labels not created: numbers only
            // Status 2 with detail "2.2" without detailed labels.
            Assert.Equal("BB_DORUCOVANO", fb.ConvertTalralioStatusIdToFlexiBeeLabel(2, "2.2"));
            fb.StitkyTrackstatusV2Created = true;
            // With detailed labels the detail decides the label.
            Assert.Equal("BB_NA_CESTE", fb.ConvertTalralioStatusIdToFlexiBeeLabel(2, "2.2"));
            Assert.Equal("BB_STORNO_ZASILKY", fb.ConvertTalralioStatusIdToFlexiBeeLabel(3, "3")); // the number repeated is no detail
            // An unknown detail of status 1 falls back to the undefined label.
            Assert.Equal("BB_NEDEFINOVAN", fb.ConvertTalralioStatusIdToFlexiBeeLabel(1, "1.9"));
            // Status -1 gets the not-handed-over label.
            Assert.Equal("BB_NEPREDANO", fb.ConvertTalralioStatusIdToFlexiBeeLabel(-1, ""));
            // An unknown status 7 gets the undefined label.
            Assert.Equal("BB_NEDEFINOVAN", fb.ConvertTalralioStatusIdToFlexiBeeLabel(7, ""));
            fx.Ui(() => F.ChkFlexibeeUseStitkyTrackstatusV2.Checked = false);
            // With detailed labels off, status 1 gets its plain label whatever the detail.
            Assert.Equal("BB_DORUCENO", fb.ConvertTalralioStatusIdToFlexiBeeLabel(1, "1.2"));
            // every label written is one the label button creates
            Assert.All(new[] { -1, 0, 1, 2, 3, 4, 7 }, s => Assert.True(FlexiBee.ArrOfTalralioLabels.ContainsKey(fb.ConvertTalralioStatusIdToFlexiBeeLabel(s, "")) || s == 5));
        }

        [Fact]
        public void FlexiBeeFilterAndNoteRules()
        {
            var fb = F.FlexiBeeObj;
            // The current filter and the date range are each put in parentheses and joined with
            // "and", with a space at each end of the result.
            Assert.Equal(" (stavDoklObch = 'x') and (datVyst>=2026-12-01 and datVyst<=2026-12-18) ",
                fb.AddDatesFiltrToCurrentFiltr(new DateTime(2026, 12, 1), new DateTime(2026, 12, 18), "stavDoklObch = 'x'"));
            // A DateTime.MinValue start drops the lower bound, and an empty current filter drops
            // its part.
            Assert.Equal(" (datVyst<=2026-12-18) ", fb.AddDatesFiltrToCurrentFiltr(DateTime.MinValue, new DateTime(2026, 12, 18), ""));
            // With both dates at MinValue the filter comes back unchanged, without parentheses or
            // spaces.
            Assert.Equal("a or b", fb.AddDatesFiltrToCurrentFiltr(DateTime.MinValue, DateTime.MinValue, "a or b"));
            // The company name and the filter are percent-encoded, and the filter goes into the
            // path in parentheses before ".json".
            Assert.Equal("c/demo%20sro/objednavka-prijata/%28kod%3D%27A%27%29.json", fb.PrepareUrlWithParameters("demo sro", FlexiBee.FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA, "kod='A'"));
            // For the invoice evidence only its own fields remain: the order items are dropped
            // from detail.
            Assert.Equal("custom:id,polozkyFaktury(id)", fb.PrepareQueryParams(new List<string> { "id", "polozkyObchDokladu(id)", "polozkyFaktury(id)" }, FlexiBee.FLEXIBEE_EVIDENCE_FAKTURA_VYDANA)["detail"]);
            // An existing error marker is replaced by the new error.
            Assert.Equal("abc;chyba_balikobot:y;", fb.UpdatePopisWithError("abc;chyba_balikobot:x;", "y"));
            // An empty error removes the marker and leaves the rest of the note.
            Assert.Equal("abc;", fb.UpdatePopisWithError("abc;chyba_balikobot:x;", ""));
        }
    }
}
