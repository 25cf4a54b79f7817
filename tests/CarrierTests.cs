/*
 * Integration tests drive the started program's carrier client against a local stub server,
 * carrier.py, through the shared main form Program.frm1. The constructor starts a new stub for
 * each test, points the v1 and v2 API URL environment variables at it, and logs in with v1. Each
 * test then builds records, runs form code on the UI thread through the fixture's Ui/UiAsync, and
 * checks the results. The checks cover created parcels, pickups, drops, tracking and errors, and
 * they read labels back as text to see what the stub received. The form is shared across the
 * "Program" collection, so tests re-login and clear grid ticks themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>The carrier client against stubs/servers/carrier.py, from the started program.</summary>
    [Collection("Program")]
    public class CarrierTests : IDisposable
    {
        /// <summary>
        /// User is also the name under which the catalogue file is checked; the error test swaps
        /// Key for another value to get the login error.
        /// </summary>
        const string User = "talnezo", Key = "bb-klic-2026";
        readonly ProgramFixture fx;
        readonly StandIn api;
        /// <summary>
        /// Read on every access, so all tests in the collection work on the one form of the started
        /// program.
        /// </summary>
        static BalikobotForm F => Program.frm1;

        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own stub; the URL variables
        /// are set before Login builds BBotObj.
        /// </summary>
        public CarrierTests(ProgramFixture fx)
        {
            this.fx = fx;
            api = new StandIn("carrier.py");
            Environment.SetEnvironmentVariable(Balikobot.API_URL_PROMENNA, api.Url);
            Environment.SetEnvironmentVariable(Balikobot.API_URL_V2_PROMENNA, api.Url + "/apiv2");
            Login(false);
        }

        /// <summary>
        /// Stops this test's stub so the next test starts a fresh one.
        /// </summary>
        public void Dispose() => api.Dispose();

        /// <summary>Fills the API boxes of the settings and builds BBotObj as the v2 check box does.</summary>
        void Login(bool v2, string key = Key) => fx.Ui(() =>
        {
            F.TxtBbApiName.Text = User; F.TxtBbApiKey.Text = key; F.TxtBbEshopId.Text = "1";
            // Replaces F.BBotObj with a v1 or v2 client; the v2 test asserts the result is a
            // BalikobotV2 after passing true.
            F.NastavBBotObjPodleVerzeApi(v2);
        });

        /// <summary>
        /// Random StringId and a six-character PohodaNumber keep records from different tests apart
        /// in the shared grid and database. VarSymb is set only when there is cash on delivery.
        /// Hash is set equal to StringId.
        /// </summary>
        static Record NewRecord(string shipper, string service, float cod = 0, int parcels = 1)
        {
            var r = new Record
            {
                StringId = Guid.NewGuid().ToString("N"), PohodaNumber = "OBJ" + Guid.NewGuid().ToString("N").Substring(0, 6), ShipperCode = shipper,
                ShipperService = service, AddressName = "Jan Novák", AddressStreet = "Dlouhá 1", AddressCity = "Praha", AddressZip = "11000",
                AddressCountry = "CZ", AddressEmail = "jan@example.cz", AddressPhone = "+420777111222", Currency = "CZK", CodPrice = cod,
                VarSymb = cod > 0 ? "2026001" : null, PackagesCount = parcels,
            };
            r.Hash = r.StringId;
            r.Options.Weight = 3;
            r.Options.Price = 1000;
            return r;
        }

        /// <summary>
        /// Reflection lets tests call private handlers of the form by name; an exception thrown
        /// inside arrives wrapped in a TargetInvocationException.
        /// </summary>
        static object Call(string method, params object[] args) =>
            typeof(BalikobotForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(F, args);

        /// <summary>
        /// Columns are created only on the first use. The orders database is opened for a fixed IC
        /// and the current year before the row is filled. The record goes into ListOfRecords under
        /// its StringId, and the returned index is the new grid row.
        /// </summary>
        static int AddRow(Record r)
        {
            if (F.dataGridTable.Columns.Count == 0)
                Call("CreateColumns");
            F.DbObj.CreateOrdersDb("27074358", DateTime.Now.Year.ToString(), Consts.SETTINGS_DIR);
            F.ListOfRecords[r.StringId] = r;
            int i = F.dataGridTable.Rows.Add();
            Functions.FillOneDatagridRowWithData(r, i, r.PohodaNumber, F.DbObj.ActualDatabase);
            F.UpdateButtons(r, i);
            return i;
        }

        /// <summary>
        /// Returns AddLabel's message; the tests treat an empty string as success.
        /// </summary>
        Task<string> Create(Record r, bool b2a = false) => fx.UiAsync(() => r.AddLabel(-1, false, b2a, false));

        async Task<Svoz> OrderPickup(Record r)
        {
            // The pickup is stored on the record so later steps, such as a drop that must fail,
            // see the parcels as handed over.
            r.Svoz = await fx.UiAsync(() => F.BBotObj.OrderAsync(r.ShipperCode, DateTime.Today, "", r.ListOfPackages));
            return r.Svoz;
        }

        /// <summary>
        /// Labels are decoded as Windows-1250 so that Czech texts such as "DOBÍRKA" compare
        /// correctly.
        /// </summary>
        async Task<string> LabelText(Uri url) => Encoding.GetEncoding(1250).GetString(await F.BBotObj.GetLabelData(url.ToString()));

        [Fact]
        public async Task DownloadsCatalogueIntoProfileAndShowsServicesForMapping()
        {
            bool ok = await fx.UiAsync(async () =>
            {
                F.IsRunFromCommandLine = true; // no wait form and no closing message box
                // The finally resets the flag even when the download throws, so later tests see
                // normal message boxes again.
                try { return await F.BbSaveBBotDataHandler(); } finally { F.IsRunFromCommandLine = false; }
            });

            Assert.True(ok);
            // The expected ids, counts and units below are what the stub serves, as read back
            // through the v1 client.
            var d = F.BBotObj.AllShippersData;
            Assert.Equal(new[] { "DR", "NP", "NB", "RR" }, d["cp"].services.Select(s => s["id"]));
            Assert.Equal(new[] { "NB" }, d["cp"].branches.Keys); // v1 downloads branches of SHIPPERS_BRANCHES_SERVICES only
            Assert.Equal(3, d["cp"].branches["NB"].Count);
            Assert.Contains(d["ppl"].mu["8"], u => u["code"] == "EUR");
            Assert.Contains(d["dhlfreightec"].mu["1"], u => u["code"] == Mu.ADR_MU_PREFIX + "BX");
            Assert.Contains(d["dhl"].AdrUnits, u => u["id"] == "1203" && u["name"] == "BENZIN");
            Assert.Equal(5, d["zasilkovna"].services.Count); // v1: every branch is a service
            Assert.True(System.IO.File.Exists(F.DbObj.GetBBCiselnikFilePathComplete(User, false)));

            var rows = fx.Ui(() =>
            {
                // In the mapping grid, cell 0 holds the carrier id and cell 2 the service id,
                // which are joined as "carrier/service".
                Call("BtnReadShippersServicesForMapping_Click", null, EventArgs.Empty);
                return F.dgvServicesMapping.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => r.Cells[0].Value + "/" + r.Cells[2].Value).ToList();
            });
            Assert.Contains("cp/NB", rows);
            Assert.Contains("fedex/INTERNATIONAL_PRIORITY", rows);

            var vychozi = fx.Ui(() => // Settings › Dopravci › "Načíst služby dopravců": default services and pallet units
            {
                Call("BtnReadShippersServices_Click", null, EventArgs.Empty);
                var g = F.GridShippersDefaultServices;
                // Single also proves that cp appears in exactly one row of the default-services
                // grid.
                int cp = g.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Single(r => (string)r.Cells["shipper_id"].Value == "cp").Index;
                return (g.Rows.Count, F.GridShippersDefaultMus.Rows.Count, ((System.Windows.Forms.DataGridViewComboBoxCell)g["service_id", cp]).Items.Count);
            });
            Assert.Equal((d.Count(s => s.Value.services?.Count > 0), 5, 4), vychozi); // a row per active carrier, per pallet carrier; cp's services offered
        }

        [Fact]
        public async Task CreatesParcelsForTickedOrdersV1AndV2AndChecksPrice()
        {
            var one = NewRecord("cp", "DR", cod: 1500);
            var two = NewRecord("ppl", "2", parcels: 2);
            string zobrazeno = null;
            await fx.UiAsync(async () =>
            {
                F.IsRunFromCommandLine = true; // the grid offers the downloaded services
                await F.BbSaveBBotDataHandler();
                F.IsRunFromCommandLine = false;
                // Clears every tick, so LabelCreate handles only the two rows ticked further down.
                for (int i = 0; i < F.dataGridTable.Rows.Count; i++) F.dataGridTable["order_check", i].Value = false;
                foreach (var r in new[] { one, two })
                    AddRow(r);
                // the user picks another PPL service in the grid; the cell keeps its key, not the shown name
                var g = F.dataGridTable;
                // Simulates the user. The edit starts on the last row (two's service), the shown
                // name is read before the change, and then the first item is picked. EndEdit
                // commits the value, which the assert reads back as ShipperService "1".
                g.CurrentCell = g["service_id", g.Rows.Count - 1];
                g.BeginEdit(false);
                var vyber = (System.Windows.Forms.ComboBox)g.EditingControl;
                zobrazeno = vyber.Text;
                vyber.SelectedIndex = 0;
                g.EndEdit();
                g["order_check", g.Rows.Count - 2].Value = g["order_check", g.Rows.Count - 1].Value = true;
                // LabelCreate returns a Task, so the reflected call is awaited after a cast; the
                // empty list is passed as its argument.
                await (Task)Call("LabelCreate", new List<string>());
                // Clears ticks again so the next test sharing the form starts with none ticked.
                for (int i = 0; i < F.dataGridTable.Rows.Count; i++) F.dataGridTable["order_check", i].Value = false;
            });
            Assert.Single(one.ListOfPackages);
            Assert.True(one.ListOfPackages[0].package_id > 0);
            Assert.StartsWith(api.Url + "/label/", one.ListOfPackages[0].label_url.ToString());
            Assert.Contains("DOBÍRKA: 1500 CZK", await LabelText(one.LabelsUrl));
            Assert.Equal("PPL Parcel CZ Private", zobrazeno); // the editor opens on the cell's service
            Assert.Equal("1", two.ShipperService);
            Assert.Equal(2, two.ListOfPackages.Count);
            Assert.DoesNotContain("DOBÍRKA", await LabelText(two.ListOfPackages[1].label_url));

            // From here the v2 client is used; the new parcel must be marked IsApiV2.
            Login(true);
            var v2 = NewRecord("dpd", "1");
            Assert.Equal("", await Create(v2));
            Assert.True(v2.ListOfPackages.Single().IsApiV2);

            string cost = await fx.UiAsync(async () =>
            {
                // Builds a parcel directly on the client, bypassing the grid, to read the price
                // breakdown that AddAsync returns.
                F.BBotObj.Service("cp", "DR", false, new Dictionary<string, dynamic> { ["price"] = "1000", ["weight"] = "3" });
                F.BBotObj.Customer("Jan Novák", "Dlouhá 1", "Praha", "11000", "+420777111222", "jan@example.cz", "", "CZ");
                F.BBotObj.CashOnDelivery(1500, "2026001", "CZK");
                return (await F.BBotObj.AddAsync(1, null, false, true, "", false)).cost_breakdown;
            });
            Assert.StartsWith("Celková cena všech balíků: 170 CZK", cost); // 119 + 3 kg * 6 + COD 29 + insurance 4
            Assert.Contains("Dobírka: 29.00", cost);
        }

        [Fact]
        public async Task CreatesB2AShipment()
        {
            var r = NewRecord("cp", "DR");
            Assert.Equal("", await Create(r, b2a: true));
            Assert.True(r.IsB2A);
            Assert.Contains("Česká pošta B2A", await LabelText(r.ListOfPackages[0].label_url));
        }

        [Fact]
        public async Task DropsParcels()
        {
            var r = NewRecord("gls", "1", parcels: 2);
            await Create(r);
            var parcels = r.ListOfPackages;
            Assert.Equal("", await fx.UiAsync(() => r.DropLabel(-1, false, false)));
            Assert.Null(r.ListOfPackages);

            // A second drop of the same parcels fails; GetExceptionText pulls the carrier's
            // message out of the exception.
            var again = await Assert.ThrowsAnyAsync<Exception>(() => fx.UiAsync(() => F.BBotObj.DropAsync("gls", parcels)));
            Assert.Contains("Balík neexistuje nebo již byl odeslán ke svozu.", Functions.GetExceptionText(again));
        }

        [Fact]
        public async Task IndividiDeleteAsksBeforeDroppingAShipmentTheCarrierDidNotCancel()
        {
            var r = NewRecord("gls", "1");
            await Create(r);
            await fx.UiAsync(() => F.BBotObj.DropAsync("gls", r.ListOfPackages)); // cancelled elsewhere, the carrier now answers 404
            // A unique folder keeps this test's individual database apart from earlier runs.
            string dir = System.IO.Path.Combine(Consts.SETTINGS_DIR, "samostatne-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            System.IO.Directory.CreateDirectory(dir);
            var zpravy = new List<string>();
            // Modal message boxes block the click handler, so a UI-thread timer started before the
            // click answers them. Every 100 ms it reads each visible box's private text, answers
            // Yes to the confirmation starting "Opravdu" and No to anything else.
            var casovac = fx.Ui(() =>
            {
                F.SetObj.IndividualDbDir = dir;
                F.LblIndividualDbName.Text = "samostatne"; // no code fills the label
                F.DbObj.CloseIndividualDb();
                F.DbObj.CreateIndividualDb(F.LblIndividualDbName.Text, dir);
                F.DbObj.SaveIndividiRecord(r, false);
                F.ListOfIndividiRecords = new Dictionary<string, Record> { [r.StringId] = r };
                Call("FillIndividiTableWithListOfRecords", F.ListOfIndividiRecords);
                F.dgvIndividiTable.CurrentCell = F.dgvIndividiTable["order_nr", 0];
                var t = new System.Windows.Forms.Timer { Interval = 100 };
                t.Tick += (s, e) =>
                {
                    foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(x => x.Visible && x.GetType().Name == "MessageBoxForm").ToList())
                    {
                        string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                        zpravy.Add(text);
                        f.DialogResult = text.StartsWith("Opravdu") ? System.Windows.Forms.DialogResult.Yes : System.Windows.Forms.DialogResult.No;
                    }
                };
                t.Start();
                // Simulates a click on the delete_row cell of the only row.
                Call("dgvIndividiTable_CellClick", F.dgvIndividiTable, new System.Windows.Forms.DataGridViewCellEventArgs(F.dgvIndividiTable.Columns["delete_row"].Index, 0));
                return t;
            });
            // Waits up to 10 s (100 × 100 ms) for both boxes, then 500 ms more so the handler can
            // finish after the last answer.
            for (int i = 0; i < 100 && zpravy.Count < 2; i++) await Task.Delay(100);
            await Task.Delay(500);
            fx.Ui(() => casovac.Dispose());

            // The first box is the confirmation and the second carries the carrier's 404 text.
            // After the No, the record and its label numbers remain.
            Assert.Equal(2, zpravy.Count);
            Assert.Contains("Balík neexistuje nebo již byl odeslán ke svozu.", zpravy[1]);
            Assert.True(fx.Ui(() => F.ListOfIndividiRecords.ContainsKey(r.StringId)));
            Assert.Equal(r.GetCarrierIds(), fx.Ui(() => F.DbObj.ReadIndividiRecordById(r)).GetCarrierIds()); // the label numbers stay
        }

        [Fact]
        public async Task TracksHistoryAndLatestStatusInGrid()
        {
            var r = NewRecord("dpd", "2");
            await Create(r);
            await OrderPickup(r);

            // The dialog is a WinForms control, so it is created on the UI thread.
            var dlg = fx.Ui(() => new TrackingDialog());
            Assert.Equal("", await fx.UiAsync(() => r.TrackLabelAsync(-1, dlg)));
            // The first row shows the carrier id; later rows end with status texts.
            var lines = fx.Ui(() => dlg.dataGridView1.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(x => x.Cells[0].Value as string).ToList());
            Assert.Equal(r.ListOfPackages[0].carrier_id, lines[0]);
            Assert.Contains(lines, l => l != null && l.EndsWith("Zásilka převzata dopravcem, je na cestě k doručovateli"));

            string tip = await fx.UiAsync(async () =>
            {
                int row = AddRow(r);
                // The grid tooltip holds "carrier_id: latest status" for each parcel.
                await (Task)Call("TrackStatusesWrapperAsync", r, row);
                return F.dataGridTable["status", row].ToolTipText;
            });
            Assert.Equal(r.ListOfPackages[0].carrier_id + ": Zásilka převzata dopravcem, je na cestě k doručovateli", tip);
        }

        [Fact]
        public async Task OrdersPickupAndViewsIt()
        {
            var r = NewRecord("ppl", "2");
            await Create(r);
            var svoz = await OrderPickup(r);
            Assert.True(svoz.order_id > 0);
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(await F.BBotObj.GetLabelData(svoz.handover_url.ToString())));

            // The returned row holds the error text at index 3 and the handover URL at index 4; an
            // empty error means the pickup was found.
            var row = await fx.UiAsync(() => (Task<object[]>)Call("AddRowToOrderViewTransportDialog", "ppl", svoz.OrderIdAny, DateTime.Today.ToString("d")));
            Assert.Equal("", row[3]);
            Assert.Equal(svoz.handover_url, row[4]);

            // An unknown pickup id yields the stub's message in the error cell instead of an
            // exception.
            var missing = await fx.UiAsync(() => (Task<object[]>)Call("AddRowToOrderViewTransportDialog", "ppl", "99999", ""));
            Assert.Equal("Zadaný svoz neexistuje.", missing[3]);
        }

        [Fact]
        public async Task DownloadsLabelPdfAndZpl()
        {
            var r = NewRecord("ups", "11");
            Assert.Equal("", await Create(r));
            byte[] pdf = await F.BBotObj.GetLabelData(r.LabelsUrl.ToString());
            Assert.StartsWith("%PDF-1.4", Encoding.ASCII.GetString(pdf, 0, 8));
            Assert.Contains(r.ListOfPackages[0].carrier_id, Encoding.ASCII.GetString(pdf));
            // The same label URL with zpl=1 returns ZPL, which starts with ^XA, instead of PDF.
            byte[] zpl = await F.BBotObj.GetLabelData(r.ListOfPackages[0].label_url + "?zpl=1");
            Assert.StartsWith("^XA", Encoding.UTF8.GetString(zpl));
        }

        [Fact]
        public async Task AdrContentBatteriesAndDeclarantsGoWithTheParcel()
        {
            var fedex = NewRecord("fedex", "INTERNATIONAL_PRIORITY");
            fedex.ListOfContentData.Add(new ContentData { Name = "Tričko", NameEn = "T-shirt", Pieces = 2, Price = 400, Currency = "CZK", CustomCode = "610910", Country = "CZ" });
            fedex.Options.FedexAdr = new FedexAdr { Regulation = "IATA", Hazardous = true };
            fedex.Options.FedexBaterie = new FedexBaterie { Obsahuje = true, PackingType = "CONTAINED_IN_EQUIPMENT", MaterialType = "LITHIUM_ION" };
            Assert.Equal("", await Create(fedex));
            string label = await LabelText(fedex.LabelsUrl);
            Assert.Contains("Obsah: ", label);
            Assert.Contains("610910", label);
            Assert.Contains("ADR: adr_regulation=IATA", label);
            Assert.Contains("LITHIUM_ION", label);

            var tnt = NewRecord("tnt", "15N");
            tnt.Options.TntAdr = new TntAdr { UnCode = "1950", PackageGroup = "II", Hazardous = true };
            Assert.Equal("", await Create(tnt));
            Assert.Contains("adr_code=1950", await LabelText(tnt.LabelsUrl));

            var schenker = NewRecord("dbschenker", "1");
            schenker.Options.ListOfADRUnits = new List<AdrUnit> { new AdrUnit { AdrUn = "1203", AdrWeight = 20, AdrPiecesCount = 1 } };
            schenker.Options.ExportCustomsDeclarant = new CustomsDeclarant { Typ = "dbschenker" };
            Assert.Equal("", await Create(schenker));
            label = await LabelText(schenker.LabelsUrl);
            // The search starts at "ADR: " so the UN code is matched in the ADR part and not
            // elsewhere on the label.
            Assert.Contains("1203", label.Substring(label.IndexOf("ADR: ")));
            Assert.Contains("Deklarant export: ecd_type=dbschenker", label);
        }

        [Fact]
        public void StatusConversionGivesTextCodes()
        {
            // ConvertStatus turns long, padded string, double and JValue inputs into the same text
            // code, and a JSON null into null.
            var b = new Balikobot();
            Assert.Equal("200", b.ConvertStatus(200L));
            Assert.Equal("200", b.ConvertStatus(" 200 "));
            Assert.Equal("416", b.ConvertStatus(416.0));
            Assert.Equal("208", b.ConvertStatus(new JValue(208)));
            Assert.Null(b.ConvertStatus(JValue.CreateNull()));
        }

        [Fact]
        public void OptionsDependOnCarrier()
        {
            var b = new Balikobot();
            Assert.Contains("branch_id", b.GetOptions("dpd"));
            Assert.DoesNotContain("branch_id", b.GetOptions("dhl"));
            Assert.Contains("battery_data", b.GetOptions("fedex"));
            Assert.Contains("export_customs_declarant", b.GetOptions("dbschenker"));
            Assert.Empty(b.GetOptions("neznamy"));
            // Service checks option keys against GetOptions for the carrier; dhl has no branch_id,
            // so it throws with the key and carrier in the message.
            var e = Assert.Throws<Exception>(() => b.Service("dhl", "P", false, new Dictionary<string, dynamic> { ["branch_id"] = "1", ["price"] = "1" }));
            Assert.Equal("Neznámý klíč branch_id pro dopravce dhl", e.Message);
        }

        [Fact]
        public async Task V2IsChosenBySettingAndKeepsV1ParcelsOnV1()
        {
            var v1 = NewRecord("cp", "DR");
            await Create(v1);

            Login(true);
            Assert.IsType<BalikobotV2>(F.BBotObj);
            // The "data" entry maps carrier ids to Shipper objects with services and branches per
            // service.
            var services = await fx.UiAsync(() => F.BBotObj.GetBalbotData(new List<string> { "zasilkovna", "cp" }, true, false));
            var data = (Dictionary<string, Shipper>)services["data"];
            Assert.Equal(new[] { "VMCZ", "VMSK", "106" }, data["zasilkovna"].services.Select(s => s["id"])); // v2: real services
            Assert.Equal(3, data["zasilkovna"].branches["VMCZ"].Count);
            Assert.Equal(new[] { "NP", "NB" }, data["cp"].branches.Keys); // v2: every pickup-point service

            // One v1 parcel and one that has only a v2 id; a drop must not mix API versions.
            var mixed = new List<Package> { v1.ListOfPackages[0], new Package { package_id_v2 = "bb2-x" } };
            var e = await Assert.ThrowsAnyAsync<Exception>(() => fx.UiAsync(() => F.BBotObj.DropAsync("cp", mixed)));
            Assert.Contains("API v1 i v2", e.Message);
            Assert.Equal("", await fx.UiAsync(() => v1.DropLabel(-1, false, false))); // a v1 parcel still drops through v1
        }

        [Fact]
        public async Task ApiErrorsReachTheUserAsTheCodesMessage()
        {
            // A wrong key makes AddLabel return the login error as text rather than throw.
            Login(false, key: "spatny");
            Assert.Contains("Neplatné přihlášení k Balíkobotu", await Create(NewRecord("cp", "DR")));

            Login(true);
            var noZip = NewRecord("ppl", "1");
            // An empty zip makes the v2 answer carry the field name rec_zip in the message.
            noZip.AddressZip = "";
            Assert.Contains("Chybí PSČ příjemce. (rec_zip)", await Create(noZip));

            Login(false);
            var r = NewRecord("cp", "DR");
            await Create(r);
            await OrderPickup(r);
            var e = await Assert.ThrowsAnyAsync<Exception>(() => fx.UiAsync(() => F.BBotObj.DropAsync("cp", r.ListOfPackages)));
            Assert.Contains("Balík již byl odeslán ke svozu.", e.Message);
            // The closure is run twice with the same EID "EID-1"; the first call succeeds and the
            // second is refused as a duplicate.
            Func<Task> add = () => fx.UiAsync(async () =>
            {
                F.BBotObj.Service("cp", "DR", false, new Dictionary<string, dynamic> { ["price"] = "1" });
                F.BBotObj.Customer("Jan", "Dlouhá 1", "Praha", "11000", "777", "", "", "CZ");
                await F.BBotObj.AddAsync(1, null, false, false, "EID-1", false);
            });
            await add();
            var dup = await Assert.ThrowsAnyAsync<Exception>(add);
            Assert.StartsWith("Pravděpodobně se pokoušíte vytvořit duplicitní štítek s již použitým EID EID-1.", dup.Message);
        }

        [Fact]
        public async Task RefusedBranchDownloadGivesTheCodedError()
        {
            // Both versions must report a refused branch download with the same server-error code
            // and text.
            foreach (bool v2 in new[] { false, true })
            {
                Login(v2, key: "spatny");
                var e = await Assert.ThrowsAnyAsync<Exception>(() => fx.UiAsync(() => F.BBotObj.GetBranchesAsync("zasilkovna", "VMCZ")));
                Assert.Equal((Balikobot.EXCEPTION_SERVER_ERROR.ToString(), "Balíkobot nevrátil seznam poboček. Zkontrolujte přihlašovací údaje nebo opakujte požadavek za chvíli."),
                    (Functions.GetExceptionCode(e), Functions.GetExceptionText(e)));
            }
        }
    }
}
