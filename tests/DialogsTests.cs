/*
 * Tests drive the running program's main form through the shared ProgramFixture, running every
 * step on its UI thread via fx.Ui or fx.UiAsync. Each test builds Records, adds them to the main
 * grid with AddRow, and then opens a dialog the way a user would, by calling the form's event
 * handlers directly. A modal dialog blocks its caller until it closes, so the test first registers
 * an action with WhenOpen, then triggers the dialog. Done awaits that action with a timeout. Tests
 * that talk to a carrier first point the program at a StandIn's Url and create labelled records
 * with LabelledRecords.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>Parcel dialogs opened from the started program.</summary>
    [Collection("Program")]
    public class DialogsTests
    {
        /// <summary>
        /// Tests in the "Program" collection share this fixture and are not run in parallel by
        /// xUnit, so grid rows, records and settings left by one test are visible to the next.
        /// </summary>
        readonly ProgramFixture fx;
        public DialogsTests(ProgramFixture fx) { this.fx = fx; }

        /// <summary>
        /// Every helper acts on this one main form, so rows and database entries build up across
        /// tests.
        /// </summary>
        static BalikobotForm F => Program.frm1;

        /// <summary>
        /// Builds an unsaved record for the given shipper code with a complete address and a weight
        /// of 3. The first parameters test expects that weight back as 3m.
        /// </summary>
        static Record NewRecord(string shipper, bool withLabel = false)
        {
            // StringId is a fresh GUID in "N" format (32 hex digits, no hyphens), so each call
            // gets a distinct key for ListOfRecords. PohodaNumber takes TickCount modulo 100000,
            // so it is only a short number that can repeat.
            var r = new Record
            {
                StringId = Guid.NewGuid().ToString("N"), PohodaNumber = "OBJ" + Environment.TickCount % 100000, ShipperCode = shipper,
                AddressName = "Jan Novák", AddressStreet = "Dlouhá 1", AddressCity = "Praha", AddressZip = "11000", AddressCountry = "CZ",
                AddressEmail = "jan@example.cz", AddressPhone = "+420777111222", Currency = "CZK",
            };
            r.Hash = r.StringId;
            r.Options.Weight = 3;
            // Tests that pass withLabel rely on this one package to make the record count as
            // already labelled, e.g. the read-only parameters dialog.
            if (withLabel)
                r.ListOfPackages = new List<Package> { new Package { package_id = 42, carrier_id = "DR42CZ", label_url = new Uri("http://127.0.0.1:9/labels/42") } };
            return r;
        }

        /// <summary>Puts the record into the main grid as the program does after reading documents.</summary>
        static int AddRow(Record r)
        {
            // A DataGridView with no columns throws on Rows.Add. The private CreateColumns is
            // therefore invoked once, through reflection, whenever the grid is still empty.
            if (F.dataGridTable.Columns.Count == 0) // as when documents are read in
                typeof(BalikobotForm).GetMethod("CreateColumns", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(F, null);
            // The orders database is created or opened on every call before saving. ReadRecordById
            // in the first test then reads the saved copy from it.
            F.DbObj.CreateOrdersDb("27074358", DateTime.Now.Year.ToString(), Consts.SETTINGS_DIR);
            F.DbObj.SaveRecord(r, false);
            // The record is keyed by StringId, the same key the grid row and the database lookups
            // use.
            F.ListOfRecords[r.StringId] = r;
            // The returned row index is what ClickRow and the dialogs take to find the record's
            // row.
            int i = F.dataGridTable.Rows.Add();
            Functions.FillOneDatagridRowWithData(r, i, r.PohodaNumber, F.DbObj.ActualDatabase);
            F.UpdateButtons(r, i);
            return i;
        }

        /// <summary>Acts on a modal form as soon as it is open (inside its modal loop), then closes it; the task ends with the act.</summary>
        static Task WhenOpen(string name, Func<Form, Task> act, bool close = true)
        {
            // Completed with the act's outcome; a failed assertion inside the act faults it, and
            // Done rethrows it.
            var done = new TaskCompletionSource<bool>();
            // A Windows Forms timer ticks on the UI thread's message loop, including the nested
            // loop of a modal ShowDialog. This is why WhenOpen must be called inside fx.Ui and
            // before the dialog is triggered.
            var t = new Timer { Interval = 100 };
            t.Tick += async (s, e) =>
            {
                // Every 100 ms it looks for a visible open form whose Name matches. Until one
                // appears the tick returns and polling goes on, with Done's timeout as the only
                // limit.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Name == name && x.Visible);
                if (f == null) return;
                // The timer is stopped before the act is awaited, so an act that awaits cannot be
                // started a second time by a later tick.
                t.Stop(); t.Dispose();
                // When close is true, the finally block closes a still-visible form after the act,
                // which ends a modal ShowDialog. With close false the form is left for its own
                // code to close.
                try { await act(f); done.SetResult(true); }
                catch (Exception ex) { done.SetException(ex); }
                finally { if (close && f.Visible) f.Close(); }
            };
            t.Start();
            return done.Task;
        }

        /// <summary>
        /// Wraps a synchronous act. Because it runs inside the other overload's try, its exceptions
        /// still fault the returned task.
        /// </summary>
        static Task WhenOpen(string name, Action<Form> act, bool close = true) => WhenOpen(name, f => { act(f); return Task.FromResult(true); }, close);

        /// <summary>
        /// Waits at most 30000 ms (30 s) for the act to finish. It is awaited outside fx.Ui in
        /// async tests, so the UI thread stays free to run the dialogs.
        /// </summary>
        static async Task Done(Task t)
        {
            // On timeout the message lists each open form as Name:Text, which shows whether the
            // expected dialog ever appeared.
            if (await Task.WhenAny(t, Task.Delay(30000)) != t) throw new TimeoutException("the dialog did not open; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.Name + ":" + f.Text)));
            // Awaiting the finished task rethrows the act's exception, so an assertion inside a
            // dialog fails the test.
            await t;
        }

        /// <summary>
        /// Calls a handler by name, public or not. With no extra arguments it passes (null,
        /// EventArgs.Empty), matching the usual sender/e signature.
        /// </summary>
        static void Handler(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });

        /// <summary>Points the program at the carrier stand-in (as the settings do) and makes ticked records with labels,
        /// the first with <paramref name="parcelsOfFirst"/> parcels.</summary>
        async Task<List<Record>> LabelledRecords(StandIn carrier, string shipper, int count, bool v2 = false, int parcelsOfFirst = 1)
        {
            // Both API addresses are set before any UI work, the v2 one being the StandIn's Url
            // plus "/apiv2".
            Environment.SetEnvironmentVariable(Balikobot.API_URL_PROMENNA, carrier.Url);
            Environment.SetEnvironmentVariable(Balikobot.API_URL_V2_PROMENNA, carrier.Url + "/apiv2");
            var records = new List<Record>();
            // The API name, key and shop id are filled in as the settings would be.
            // NastavBBotObjPodleVerzeApi then picks the API version before any label is made.
            await fx.UiAsync(async () =>
            {
                F.TxtBbApiName.Text = "talnezo"; F.TxtBbApiKey.Text = "bb-klic-2026"; F.TxtBbEshopId.Text = "1";
                F.NastavBBotObjPodleVerzeApi(v2);
                // Clears the tick on every row already in the grid, so rows left by earlier tests
                // do not join the dialogs that gather ticked rows.
                for (int i = 0; i < F.dataGridTable.Rows.Count; i++) F.dataGridTable["order_check", i].Value = false;
                for (int i = 0; i < count; i++)
                {
                    Record r = NewRecord(shipper);
                    r.ShipperService = "DR";
                    // Only the first record gets parcelsOfFirst parcels. With count 2 and
                    // parcelsOfFirst 2 that makes 2 + 1 = 3 parcels, matching the three-part label
                    // name and pages=3 in the print test.
                    r.PackagesCount = i == 0 ? parcelsOfFirst : 1;
                    int row = AddRow(r);
                    // AddLabel runs against the StandIn; any returned text other than the empty
                    // string fails the setup.
                    Assert.Equal("", await r.AddLabel(row, false, false, true));
                    // The row's buttons are refreshed again now that the record has a label.
                    F.UpdateButtons(r, row);
                    records.Add(r);
                }
            });
            return records;
        }

        /// <summary>
        /// Simulates a click on the content of the named column's cell by calling the form's
        /// private grid handler with that cell's column index and row.
        /// </summary>
        static void ClickRow(string column, int row) =>
            Handler(F, "dataGridTable_CellContentClick", F.dataGridTable, new DataGridViewCellEventArgs(F.dataGridTable.Columns[column].Index, row));

        /// <summary>
        /// Searches the whole control tree for the TabControl named "TabOptions"; Single throws
        /// unless exactly one exists.
        /// </summary>
        static TabControl.TabPageCollection Tabs(OptionsDialog d) => ((TabControl)d.Controls.Find("TabOptions", true).Single()).TabPages;

        [Fact]
        public void ParamsDialog_OkWritesChangesIntoRecord_AndReopenShowsThem()
        {
            fx.Ui(() =>
            {
                Task t;
                Record r = NewRecord("cp");
                int row = AddRow(r);
                // Registered before ClickRow, because ClickRow opens the dialog modally and
                // returns only after it has closed.
                t = WhenOpen("OptionsDialog", f =>
                {
                    var d = (OptionsDialog)f;
                    Assert.Equal(3m, d.TxtOptionsWeight.Value);
                    d.TxtOptionsWeight.Value = 7;
                    d.ChkOptionsCPDodejka.Checked = true;
                    // FindStringExact selects the item whose displayed text is exactly "2".
                    d.CmbOptionsPackagesCount.SelectedIndex = d.CmbOptionsPackagesCount.FindStringExact("2");
                    d.AcceptButton.PerformClick();
                });
                ClickRow("parameters", row);
                // By now the act has already run inside the modal loop, so GetResult returns at
                // once and rethrows any failed assertion.
                t.GetAwaiter().GetResult();
                Assert.Equal(7f, r.Options.Weight);
                Assert.True(r.Options.CPDodejka);
                Assert.Equal(2, r.PackagesCount);
                // Checks the database copy too, so the change must have been saved and not only
                // kept in memory.
                Assert.Equal(7f, F.DbObj.ReadRecordById(r).Options.Weight);

                t = WhenOpen("OptionsDialog", f =>
                {
                    var d = (OptionsDialog)f;
                    Assert.Equal(7m, d.TxtOptionsWeight.Value);
                    Assert.True(d.ChkOptionsCPDodejka.Checked);
                    // Two parcels give two tabs in TabOptions, one per parcel, as in the
                    // three-parcel test.
                    Assert.Equal(2, Tabs(d).Count);
                });
                ClickRow("parameters", row);
                t.GetAwaiter().GetResult();
            });
        }

        [Fact]
        public void ParamsDialog_RecordWithLabel_IsReadOnlyWithWarning_AndOkChangesNothing()
        {
            fx.Ui(() =>
            {
                Record r = NewRecord("cp", withLabel: true);
                int row = AddRow(r);
                Task t = WhenOpen("OptionsDialog", f =>
                {
                    var d = (OptionsDialog)f;
                    Assert.True(d.JenProCteni);
                    Assert.True(d.LblOptionsWarningLabelExists.Visible);
                    d.TxtOptionsWeight.Value = 9;
                    // Setting DialogResult on a modal form ends it; the weight of 9 typed into the
                    // read-only dialog must then leave the record at 3.
                    d.DialogResult = DialogResult.OK; // a scanned "ok" closes it so
                });
                ClickRow("parameters", row);
                t.GetAwaiter().GetResult();
                Assert.Equal(3f, r.Options.Weight);
            });
        }

        [Theory]
        [InlineData("cp", false)]
        [InlineData("ppl", true)]
        public void ParamsDialog_ShowsOnlyTheCarrierTab_AndEnablesOnlyItsOptions(string shipper, bool hasSwap)
        {
            fx.Ui(() =>
            {
                Record r = NewRecord(shipper);
                // Swap is set beforehand so that UlozDoZaznamu can show a disabled control leaves
                // the stored value untouched.
                r.Options.Swap = true;
                F.ActualRecord = r;
                using (var d = new OptionsDialog())
                {
                    d.NaplnZeZaznamu(r);
                    // After filling, the parameters tab control keeps only the page named after
                    // the record's shipper code.
                    Assert.Equal(new[] { shipper }, d.TabOptionsParameters.TabPages.Cast<TabPage>().Select(t => t.Name).ToArray());
                    Assert.Equal(hasSwap, d.ChkOptionsSwap.Enabled);
                    d.UlozDoZaznamu(r);
                    Assert.True(r.Options.Swap); // a control the carrier lacks leaves the value alone
                }
            });
        }

        [Fact]
        public void ParamsDialog_PackageCountIsKeyValue_AndBuildsOneTabPerParcel_ReadBackIntoRecord()
        {
            fx.Ui(() =>
            {
                Record r = NewRecord("ppl");
                F.ActualRecord = r;
                using (var d = new OptionsDialog())
                {
                    d.NaplnZeZaznamu(r);
                    d.Show();
                    // The count items are KeyValuePair<string, string>, so FindStringExact matches
                    // their displayed text.
                    Assert.IsType<KeyValuePair<string, string>>(d.CmbOptionsPackagesCount.SelectedItem);
                    d.CmbOptionsPackagesCount.SelectedIndex = d.CmbOptionsPackagesCount.FindStringExact("3");
                    // Choosing "3" builds pages "2" and "3" after the first page, one for each
                    // extra parcel.
                    Assert.Equal(new[] { "2", "3" }, Tabs(d).Cast<TabPage>().Skip(1).Select(t => t.Name).ToArray());
                    var multi = (OptionsDialogMultiTab)Tabs(d)["3"].Controls["OptionsDialogMultiTab"];
                    multi.TxtOptionsWeightMulti.Text = "4";
                    d.UlozDoZaznamu(r);
                    Assert.Equal(3, r.PackagesCount);
                    // The weight typed on page "3" ends up in the last OptionsMulti entry.
                    Assert.Equal(4f, r.OptionsMulti.Last().Weight);
                }
            });
        }

        [Fact]
        public void ParamsDialog_EnableAfterDisable_MakesParcelTabsEditableAgain()
        {
            fx.Ui(() =>
            {
                Record r = NewRecord("ppl");
                F.ActualRecord = r;
                using (var d = new OptionsDialog())
                {
                    d.NaplnZeZaznamu(r);
                    d.Show();
                    d.CmbOptionsPackagesCount.SelectedIndex = d.CmbOptionsPackagesCount.FindStringExact("3");
                    // Disabling and then enabling must reach the controls inside the per-parcel
                    // tabs, not only the first page.
                    d.DisableParameters();
                    d.EnableParameters();
                    var multi = (OptionsDialogMultiTab)Tabs(d)["2"].Controls["OptionsDialogMultiTab"];
                    Assert.True(multi.TxtOptionsWeightMulti.Enabled);
                    Assert.False(multi.OptionsMultiADRGrid.ReadOnly);
                }
            });
        }

        [Fact]
        public void ParamsDialog_FedexShowsItsAdrGroupAndCustomsGrid_AndReadsThemBack()
        {
            fx.Ui(() =>
            {
                Record r = NewRecord("fedex");
                r.ListOfContentData = new List<ContentData> { new ContentData { Description = "Kniha", Pieces = 2, Weight = 1, Price = 300, Currency = "CZK" } };
                r.Options.FedexAdr = new FedexAdr { LimitedQuantity = true };
                F.ActualRecord = r;
                using (var d = new OptionsDialog())
                {
                    d.NaplnZeZaznamu(r);
                    Assert.True(d.FedexAdrZobrazen);
                    Assert.False(d.GrpOptionsADR.Visible);
                    // The grid's empty new-row placeholder is excluded, leaving the one content
                    // line.
                    Assert.Equal(1, d.GrdOptionsFedexContent.Rows.Cast<DataGridViewRow>().Count(x => !x.IsNewRow));
                    // Both values are nulled before reading back, so what UlozDoZaznamu writes
                    // must come from the dialog's controls.
                    r.ListOfContentData = null;
                    r.Options.FedexAdr = null;
                    d.UlozDoZaznamu(r);
                    Assert.Equal("Kniha", r.ListOfContentData.Single().Description);
                    Assert.Equal(2f, r.ListOfContentData.Single().Pieces);
                    Assert.True(r.Options.FedexAdr.LimitedQuantity);
                }
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)] // API v2: its parcels have no numeric package_id
        public async Task LabelsPrint_OneRowPerCarrierFromTickedRows_PrintsThroughPositionDialog(bool v2)
        {
            using (var carrier = new StandIn("carrier.py"))
            {
                await LabelledRecords(carrier, "cp", 2, v2, parcelsOfFirst: 2);
                // Only lines written to the PdfiumViewer print log after this count belong to this
                // test.
                string log = PdfiumViewer.PrintJobLog.LogFile;
                int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
                Task t = null;
                fx.Ui(() =>
                {
                    F.ReadListOfPrinters(F.CmbListOfPrintersForLabels);
                    F.ChkPrintLabelsAutomatically.Checked = true;
                    F.ChkPrintLabelsDisablePositionDialog.Checked = false;
                    // The nested position dialog watcher is registered before the labels cell is
                    // clicked, and the outer act awaits it. The outer task therefore ends only
                    // after printing.
                    t = WhenOpen("PrintDialog", async f =>
                    {
                        var g = ((PrintDialog)f).dataGridPrint;
                        Assert.Equal(1, g.Rows.Count);
                        Assert.Equal("cp", g["shipper_id", 0].Value);
                        Assert.Equal("2", g["count", 0].Value);
                        Assert.Matches(@"/labels/\d+-\d+-\d+\.pdf$", g["label", 0].Value.ToString()); // the three parcels of the two orders
                        Task pos = WhenOpen("PrintPositionDialog", p =>
                        {
                            Assert.Contains("Česká pošta", p.Controls.Find("LblShipper", true)[0].Text);
                            Handler(p, "BtnPrint_Click"); // closes itself once printed
                        }, close: false);
                        Handler(f, "dataGridPrint_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns["labels"].Index, 0));
                        await pos;
                    });
                    F.BtnLabelsPrint.PerformClick();
                });
                await Done(t);
                // Polls up to 100 times at 100 ms, about 10 s, for a new log line, since printing
                // finishes after the dialogs close.
                for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length == before); i++) await Task.Delay(100);
                // Exactly one new log line with three pages shows the three labels went out as a
                // single job.
                Assert.Contains("\tpages=3\t", File.ReadAllLines(log).Skip(before).Single()); // all labels in one job
                await Task.Delay(300);
            }
        }

        [Fact]
        public async Task LabelsPrint_LocalDeliveryPrintCancelled_LeavesTheRowTicked()
        {
            Record r = NewRecord("rozvoz", withLabel: true);
            int row = -1;
            Task t = null;
            fx.Ui(() =>
            {
                row = AddRow(r);
                F.dataGridTable.CurrentCell = null;
                // Only the new row is ticked, so the print dialog lists just this record.
                for (int i = 0; i < F.dataGridTable.Rows.Count; i++) F.dataGridTable["order_check", i].Value = i == row;
                F.ReadListOfPrinters(F.CmbListOfPrintersForLabels);
                F.ChkPrintLabelsDisablePositionDialog.Checked = false;
                // Unticking after printing is switched on, so a kept tick shows the cancelled
                // print did not count as printed.
                F.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Checked = true;
                t = WhenOpen("PrintDialog", async f =>
                {
                    var g = ((PrintDialog)f).dataGridPrint;
                    // An empty act with the default close lets WhenOpen close the position dialog
                    // without printing.
                    Task pos = WhenOpen("PrintPositionDialog", p => { }); // closed without printing
                    Handler(f, "dataGridPrint_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns["labels"].Index, 0));
                    await pos;
                });
                F.BtnLabelsPrint.PerformClick();
            });
            await Done(t);
            Assert.True(fx.Ui(() =>
            {
                // The setting is reset before the tick is read, so later tests start with it off.
                F.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Checked = false;
                return (bool)F.dataGridTable["order_check", row].Value;
            }));
        }

        [Fact]
        public async Task OrderTransport_OrdersPickupAtCarrier_AndHistoryShowsIt()
        {
            using (var carrier = new StandIn("carrier.py"))
            {
                List<Record> recs = await LabelledRecords(carrier, "cp", 2);
                Task t = null;
                fx.Ui(() =>
                {
                    t = WhenOpen("OrderTransportDialog", async f =>
                    {
                        var g = ((OrderTransportDialog)f).dataGridOrder;
                        // Two labelled records of the same carrier make one row with a count of 2.
                        Assert.Equal(1, g.Rows.Count);
                        Assert.Equal("2", g["count", 0].Value);
                        // Calls the per-carrier order directly instead of clicking its cell.
                        await ((OrderTransportDialog)f).OrderTransportForOneShipper(g, 0);
                        Assert.Equal("Data odeslána", g["result", 0].Value);
                    });
                    F.BtnOrderTransport.PerformClick();
                });
                await Done(t);
                Assert.All(recs, r => Assert.True(r.IsSvezeno()));
                // A shared order_id shows one pickup order covered both records.
                Assert.Equal(recs[0].Svoz.order_id, recs[1].Svoz.order_id);

                fx.Ui(() =>
                {
                    t = WhenOpen("OrderViewTransportDialog", f =>
                    {
                        var g = ((OrderViewTransportDialog)f).dataGridOrder;
                        Assert.Equal(1, g.Rows.Count);
                        Assert.Contains("/handover/" + recs[0].Svoz.order_id, g["arch", 0].Value.ToString());
                    });
                    Handler(F, "BtnOrderView_Click");
                });
                await Done(t);
            }
        }

        [Fact]
        public async Task Tracking_DialogShowsCarrierStatesOfThePackages()
        {
            using (var carrier = new StandIn("carrier.py"))
            {
                Record r = (await LabelledRecords(carrier, "cp", 1))[0];
                // Before any pickup, tracking returns a non-empty message rather than filling the
                // dialog.
                Assert.NotEqual("", await fx.UiAsync(() => r.TrackLabelAsync(0, new TrackingDialog()))); // no pickup yet: the code's message
                // The pickup is ordered through BBotObj directly, and its result is stored on the
                // record, as the order dialog would do.
                r.Svoz = await fx.UiAsync(() => F.BBotObj.OrderAsync("cp", DateTime.Now, "", r.ListOfPackages));
                // what the row's "track_label" button does
                TrackingDialog d = fx.Ui(() => new TrackingDialog { Owner = F });
                Assert.Equal("", await fx.UiAsync(() => r.TrackLabelAsync(Functions.GetRowIndexFromRecords(r), d)));
                fx.Ui(() =>
                {
                    d.Show();
                    // The first cell of the first row holds the first package's carrier_id, and
                    // more than two rows show several states came back.
                    Assert.Equal(r.ListOfPackages[0].carrier_id, d.dataGridView1[0, 0].Value);
                    Assert.True(d.dataGridView1.Rows.Count > 2);
                    d.Close();
                });
            }
        }

        [Fact]
        public async Task Dashboard_CountsNewLabelsPerCarrier_AfterCatalogueLoadShowsWaitForm()
        {
            using (var carrier = new StandIn("carrier.py"))
            {
                // A count of 0 only points the program at the StandIn and sets the API options.
                await LabelledRecords(carrier, "cp", 0);
                Task wait = null;
                // The watcher is registered before the long catalogue load and left open for the
                // program to close.
                fx.Ui(() => { wait = WhenOpen("WaitForm", f => Assert.True(f.Visible), close: false); });
                Assert.True(await fx.UiAsync(() => F.BbSaveBBotDataHandler())); // long work behind the wait dialog
                await Done(wait);

                // Opens a dashboard from today, presses show, and reads the "dashboard_cp" cell of
                // the last row, the footer, or 0 if the grid is empty.
                Func<int> cpCount = () => fx.Ui(() =>
                {
                    using (var d = new Dashboard { Owner = F })
                    {
                        d.Show();
                        d.TxtDashboardDateFrom.Checked = true;
                        d.TxtDashboardDateFrom.Value = DateTime.Today;
                        Handler(d, "BtnDashboardShow_Click");
                        var g = d.DashboardGridShippers;
                        return g.Rows.Count == 0 ? 0 : Convert.ToInt32(g["dashboard_cp", g.Rows.Count - 1].Value); // footer row
                    }
                });
                int before = cpCount();
                // Two more labelled records must raise the footer count by exactly 2.
                await LabelledRecords(carrier, "cp", 2);
                Assert.Equal(before + 2, cpCount());
            }
        }

        [Fact]
        public void UserSelection_CodeTypedOrScannedLogsTheUserIn()
        {
            fx.Ui(() =>
            {
                // Only the first line carries a code in brackets.
                F.TxtUsersList.Lines = new[] { "Jana Nováková [J1]", "Petr Malý" };
                Task t = WhenOpen("UserSelection", f =>
                {
                    var u = (UserSelection)f;
                    // The button numbered 1 shows the second listed name and BtnUser2 is hidden,
                    // so the buttons do not simply follow the list one by one.
                    Assert.Equal("Petr Malý", u.tableLayoutPanel1.Controls["BtnUser1"].Text);
                    Assert.False(u.tableLayoutPanel1.Controls["BtnUser2"].Visible);
                    // The lowercase code matches the bracketed one, and Enter logs in the first
                    // user under the name without the bracket part.
                    u.TxtUserCode.Text = "j1";
                    u.TxtUserCodeKeyDownWrapper(Keys.Enter);
                });
                typeof(BalikobotForm).GetMethod("UkazSeznamUzivatelu", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(F, null);
                t.GetAwaiter().GetResult();
                Assert.Equal("Jana Nováková", F.ActuallyLoggedUser.Name);
                // The login is cleared so later tests start with no user.
                F.ActuallyLoggedUser = null;
            });
        }

        [Fact]
        public void JoinedShipments_DialogListsEachJoinedShipmentWithItsDocuments()
        {
            fx.Ui(() =>
            {
                Record a = NewRecord("cp"), b = NewRecord("cp");
                a.PohodaNumber = "OBJ-A1"; b.PohodaNumber = "OBJ-B2";
                AddRow(a); AddRow(b);
                var agg = new RecordAggregated(a);
                // Both order numbers are recorded as children of one aggregate, which the dialog's
                // detail text must list.
                agg.ChildrenRecordsNumbers.Add(a.PohodaNumber); agg.ChildrenRecordsNumbers.Add(b.PohodaNumber);
                F.ListOfAggregatedRecords.Add(agg);
                try
                {
                    Task t = WhenOpen("MultipleRecordsShipmentDialog", f =>
                    {
                        string detail = ((MultipleRecordsShipmentDialog)f).TxtSpojeneDetail.Text;
                        Assert.Contains("OBJ-A1", detail);
                        Assert.Contains("OBJ-B2", detail);
                    });
                    Handler(F, "TsmOthersSpojeneZasilky_Click");
                    t.GetAwaiter().GetResult();
                }
                finally { F.ListOfAggregatedRecords.Remove(agg); }
            });
        }

        [Fact]
        public async Task Toast_ScanOfUnknownNumberShowsAndClosesItself()
        {
            Task t = null;
            // Left open because the toast is expected to close itself; the final check confirms it
            // has gone.
            fx.Ui(() => { t = WhenOpen("ToastWindow", f => Assert.Equal("Záznam nenalezen.", ((ToastWindow)f).Message), close: false); });
            var found = await fx.UiAsync(() => F.SearchGrid("NEEXISTUJE-999", false, true));
            await Done(t);
            Assert.False(found.success);
            // No ToastWindow may remain open after the search has finished.
            Assert.DoesNotContain(fx.Ui(() => Application.OpenForms.Cast<Form>().Select(f => f.Name).ToList()), n => n == "ToastWindow");
        }

        [Fact]
        public void TabsExceptThis_RemovesAllOtherPages()
        {
            using (var tc = new TabControl())
            {
                foreach (var n in new[] { "cp", "ppl", "dpd", "" }) tc.TabPages.Add(new TabPage { Name = n });
                // Given pages "cp", "ppl", "dpd" and an unnamed one, the key "PPL" keeps only
                // "ppl". Matching ignores case, and the unnamed page is removed as well.
                Functions.RemoveAllTabsExceptThis(tc.TabPages, "PPL");
                Assert.Equal(new[] { "ppl" }, tc.TabPages.Cast<TabPage>().Select(t => t.Name).ToArray());
            }
        }
    }
}
