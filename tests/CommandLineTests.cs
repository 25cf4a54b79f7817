/*
 * Runs TalneZo.exe under mono as its own process in the modes odeslatdata, plussystem and
 * kontrolastavu, and checks its console output, the records it wrote to the orders database and
 * the mails it sent. The constructor prepares state that every test shares: environment variables
 * that point the carrier API URLs at the carrier.py server, a python3 smtp.py server on a free
 * loopback port writing to maildir, a config folder that links to the fixture's settings, and a
 * profile saved through the running form with a CSV orders database in a new temp folder. Each
 * test creates parcels through the form with ObjednavkySBaliky, runs Exe, which blocks until the
 * process ends and returns its standard output, then reads the results back with ZDb, Posta,
 * Report and Csv. The profile has to be saved before Exe runs, because the exe loads it from the
 * linked settings folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>The exe's unattended modes odeslatdata, kontrolastavu and plussystem with their report mails,
    /// run as a user runs them, on a profile and an orders database the started program saved.</summary>
    [Collection("Program")]
    public class CommandLineTests : IDisposable
    {
        /// <summary>
        /// Profil is the profile name passed to the exe as profil="…"; Report finds the report mail
        /// by the Sklad address, and Vedouci is the second report recipient that two tests add.
        /// </summary>
        const string Profil = "Výchozí nastavení", Sklad = "sklad@obchod.example", Vedouci = "vedouci@obchod.example";
        readonly ProgramFixture fx;
        /// <summary>
        /// The carrier.py server; its Url is published through environment variables in the
        /// constructor, and it is disposed in Dispose.
        /// </summary>
        readonly StandIn api;
        /// <summary>
        /// The python3 smtp.py process, killed in Dispose.
        /// </summary>
        readonly Process smtp;
        /// <summary>
        /// Each instance gets fresh folders: smtp.py stores received mails under maildir/new, and
        /// config becomes the exe's XDG_CONFIG_HOME.
        /// </summary>
        readonly string maildir = Temp("mail"), config = Temp("cfg");
        /// <summary>
        /// Reads the static Program.frm1 on every use, so tests always act on the form that is
        /// current at that moment.
        /// </summary>
        static BalikobotForm F => Program.frm1;

        /// <summary>
        /// Builds a path only and creates nothing; Temp("mail") gives
        /// &lt;temp&gt;/talnezo-cli-mail- followed by the first 8 hex digits of a new Guid.
        /// </summary>
        static string Temp(string name) => Path.Combine(Path.GetTempPath(), "talnezo-cli-" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        /// <summary>
        /// Calls an instance method of F by name, public or not, with the given arguments;
        /// GetMethod returns null for an unknown name, which makes Invoke throw a
        /// NullReferenceException, and an overloaded name throws AmbiguousMatchException.
        /// </summary>
        static object Call(string method, params object[] args) =>
            typeof(BalikobotForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(F, args);

        public CommandLineTests(ProgramFixture fx)
        {
            this.fx = fx;
            Environment.SetEnvironmentVariable("CARRIER_DELIVERY_SECONDS", "0"); // delivered (or at the pickup point) once the pickup is ordered
            api = new StandIn("carrier.py");
            // Process.Start copies this process's environment, so both the form in this process
            // and the exe started by Exe reach the same server; the v2 API gets the /apiv2 suffix.
            Environment.SetEnvironmentVariable(Balikobot.API_URL_PROMENNA, api.Url);
            Environment.SetEnvironmentVariable(Balikobot.API_URL_V2_PROMENNA, api.Url + "/apiv2");
            // Takes the first port from 9000 to 9999 on which a loopback listener can start and
            // stop; if none of the 1000 can, First throws InvalidOperationException.
            int port = Enumerable.Range(9000, 1000).First(p => { try { var l = new TcpListener(IPAddress.Loopback, p); l.Start(); l.Stop(); return true; } catch (SocketException) { return false; } });
            // smtp.py gets the port and the mail folder as its arguments; the paths are quoted so
            // that spaces in them survive.
            smtp = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(StandIn.RepoRoot(), "stubs", "servers", "smtp.py")}\" {port} \"{maildir}\"") { UseShellExecute = false });
            // Polls up to 100 times at 100 ms intervals (about 10 s) until the server accepts a
            // connection; if it never does, the loop just ends.
            for (int i = 0; i < 100; i++)
                try { new TcpClient("127.0.0.1", port).Dispose(); break; } catch (SocketException) { Thread.Sleep(100); }

            // the exe finds its settings in $XDG_CONFIG_HOME/Balikobot (Consts.SETTINGS_DIR): the fixture's folder
            Directory.CreateDirectory(config);
            // A symbolic link lets the exe, run with XDG_CONFIG_HOME=config, find the fixture's
            // settings under config/<BALIKOBOT_DIR>; WaitForExit makes sure the link exists before
            // anything reads through it.
            Process.Start("ln", $"-s \"{fx.SettingsDir}\" \"{Path.Combine(config, Consts.BALIKOBOT_DIR)}\"").WaitForExit();

            // the profile as a user fills and saves it: carrier account, SMTP, automats with report addresses, CSV orders database
            string data = Temp("data");
            // This folder holds both the CSV source path and the orders database that the form and
            // the exe share.
            Directory.CreateDirectory(data);
            fx.UiAsync(async () =>
            {
                // Carrier account, used with the v1 API objects: the checkbox is cleared and
                // NastavBBotObjPodleVerzeApi(false) sets the objects up for that choice.
                F.TxtBbApiName.Text = "talnezo"; F.TxtBbApiKey.Text = "bb-klic-2026"; F.TxtBbEshopId.Text = "1";
                F.ChkUseTalralioApiV2.Checked = false;
                F.NastavBBotObjPodleVerzeApi(false);
                F.IsRunFromCommandLine = true; // the carrier's services downloaded without the closing message box
                // Assert.True requires the save handler to report success; the finally block
                // clears the flag even when the save throws.
                try { Assert.True(await F.BbSaveBBotDataHandler()); } finally { F.IsRunFromCommandLine = false; }
                F.radioPass.Checked = true; // plain SMTP always logs in (smtp.py's default account)
                // The SMTP port is the one smtp.py was started on, so the exe's report mails end
                // up in maildir.
                F.TxtSmtpServer.Text = "127.0.0.1"; F.TxtSmtpPort.Value = port;
                F.TxtSmtpUsername.Text = "expedice@obchod.example"; F.TxtSmtpPass.Text = "smtp-heslo";
                // Both automats are turned on with Sklad as the only recipient; two tests later
                // change the recipient text to two addresses before they run the exe.
                F.ChkAutomatCheckStatuses.Checked = F.ChkAutomatSendData.Checked = true;
                F.TxtAutomatCheckStatusesMailAddressTo.Text = F.TxtAutomatSendDataMailAddressTo.Text = Sklad;
                F.TxtAutomatCheckStatusesMailAddressFrom.Text = F.TxtAutomatSendDataMailAddressFrom.Text = "expedice@obchod.example";
                // CSV is the data source, the database name is the name of the data folder, and
                // OrdersDbDir is set both in the settings object and in its text box.
                F.SetObj.OtherSettings.ActualDataSource = "csv";
                F.TxtCSVSourcePath.Text = Path.Combine(data, "objednavky.csv");
                F.TxtCSVDbName.Text = Path.GetFileName(data);
                F.SetObj.OrdersDbDir = F.TxtOrdersDbDir.Text = data;
                F.txtSettingsName.Text = F.SetObj.ProfileName;
                // Saving writes the profile to the settings file, which the exe reads through the
                // link.
                await F.BtnSaveSettingsWrapper(false);
                // The grid is emptied and the previous orders database closed before a new one is
                // created from the CSV parameters in the data folder, so the records the tests add
                // are stored in the same file the exe opens.
                F.ClearDataGrid(true);
                F.DbObj.CloseOrdersDb();
                F.PumaObj.SetCSVParams(F.TxtCSVSourcePath.Text, F.TxtCSVDbName.Text);
                F.DbObj.CreateOrdersDb(F.PumaObj.GetDbName(), F.PumaObj.EshopYear, data);
            }).GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when smtp.py has already exited; that is
            // caught so Dispose still reaches smtp.Dispose.
            api.Dispose();
            try { smtp.Kill(); } catch (InvalidOperationException) { }
            smtp.Dispose();
        }

        /// <summary>Two orders in the grid, ticked, parcels created at the carrier ("Vytvořit štítky"): one to the door, one to a post office.</summary>
        async Task<Record[]> ObjednavkySBaliky()
        {
            // Nova builds a record for carrier code "cp" with the given service and branch;
            // StringId and PohodaNumber ("CLI" plus 5 hex digits) are random, so records from
            // earlier tests in the same database do not clash.
            Record Nova(string sluzba, string pobocka) => new Record
            {
                StringId = Guid.NewGuid().ToString("N"), PohodaNumber = "CLI" + Guid.NewGuid().ToString("N").Substring(0, 5), ShipperCode = "cp",
                ShipperService = sluzba, BranchId = pobocka, AddressName = "Jan Novák", AddressStreet = "Dlouhá 1", AddressCity = "Praha",
                AddressZip = "11000", AddressCountry = "CZ", AddressEmail = "jan@example.cz", AddressPhone = "+420777111222", Currency = "CZK", PackagesCount = 1,
            };
            // The DR record has no branch and the NB record has branch 60200; KontrolaStavu later
            // expects the first one delivered and the second one waiting at the pickup point.
            var r = new[] { Nova("DR", null), Nova("NB", "60200") };
            await fx.UiAsync(async () =>
            {
                // Columns are created only on the first use, because the grid lives on in the
                // shared form between tests.
                if (F.dataGridTable.Columns.Count == 0) Call("CreateColumns");
                foreach (var x in r)
                {
                    // Hash takes the StringId value; weight and price are filled in before the
                    // parcel is created.
                    x.Hash = x.StringId; x.Options.Weight = 2; x.Options.Price = 500;
                    // The record is registered in ListOfRecords under its StringId, gets a grid
                    // row filled from it, and has its order_check cell ticked.
                    F.ListOfRecords[x.StringId] = x;
                    int i = F.dataGridTable.Rows.Add();
                    Functions.FillOneDatagridRowWithData(x, i, x.PohodaNumber, F.DbObj.ActualDatabase);
                    F.dataGridTable["order_check", i].Value = true;
                }
                // Invoke returns object, so the Task that LabelCreate returns is cast before it is
                // awaited; the list passed is empty.
                await (Task)Call("LabelCreate", new List<string>());
            });
            // Every record must come back from LabelCreate with packages, or the test stops here.
            Assert.All(r, x => Assert.True(x.HasPackages()));
            return r;
        }

        /// <summary>Runs TalneZo.exe with the arguments as a user does (its own process, settings from the symlinked folder).</summary>
        string Exe(params string[] args)
        {
            // The arguments are joined with single spaces, so an argument that contains spaces
            // must carry its own quotes, as profil="…" does.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(StandIn.RepoRoot(), "src", "bin", "Debug", "net48", "TalneZo.exe") + "\" " + string.Join(" ", args))
            { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            // XDG_CONFIG_HOME leads the exe to the linked settings; LANG=C.UTF-8 together with
            // UTF-8 decoding of standard output keeps the Czech text comparable.
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
            psi.EnvironmentVariables["LANG"] = "C.UTF-8";
            using (var p = Process.Start(psi))
            {
                // Standard output is read asynchronously before the wait starts, so the exe cannot
                // block on a full output pipe while this method waits for it to exit.
                var o = p.StandardOutput.ReadToEndAsync();
                // Waits at most 90 s; a process still running after that is killed and the test
                // fails with the mode named in the message, and a non-zero exit code also fails
                // it.
                bool konec = p.WaitForExit(90000);
                if (!konec) p.Kill();
                Assert.True(konec, "TalneZo.exe " + args[0] + " did not end");
                Assert.Equal(0, p.ExitCode);
                return o.Result;
            }
        }

        /// <summary>The mails the SMTP stand-in received (the exe has sent them before it ends).</summary>
        List<MimeMessage> Posta() => Directory.GetFiles(Path.Combine(maildir, "new")).Select(f => MimeMessage.Load(f)).ToList();

        /// <summary>
        /// Single throws unless exactly one mail has Sklad among its recipients, so this is called
        /// before a second run adds another report.
        /// </summary>
        MimeMessage Report() => Posta().Single(m => m.To.Mailboxes.Any(x => x.Address == Sklad));

        /// <summary>
        /// Finds the one attachment with that file name, decodes its transfer encoding into memory
        /// and reads the bytes as UTF-8.
        /// </summary>
        static string Csv(MimeMessage m, string name)
        {
            var b = new MemoryStream();
            ((MimePart)m.Attachments.Single(a => a.ContentDisposition.FileName == name)).Content.DecodeTo(b);
            return Encoding.UTF8.GetString(b.ToArray());
        }

        /// <summary>
        /// Reads the record back from the orders database by id, so assertions see what the exe
        /// stored rather than the object held in memory.
        /// </summary>
        Record ZDb(Record r) => fx.Ui(() => F.DbObj.ReadRecordById(r));

        [Fact]
        public async Task OdeslatData_OrdersThePickupForTheParcels_PrintsAndMailsTheReport()
        {
            var r = await ObjednavkySBaliky();
            // The recipient field takes addresses separated by ";"; the changed profile is saved
            // again so the exe sees both recipients.
            await fx.UiAsync(async () => { F.TxtAutomatSendDataMailAddressTo.Text = Sklad + ";" + Vedouci; await F.BtnSaveSettingsWrapper(false); }); // two report recipients

            string o = Exe("odeslatdata", $"profil=\"{Profil}\"", "agenda=Objednávky", "datum=7");

            Assert.Contains("Vybraná agenda: [Orders, Objednávky]", o);
            // Both parcels are sent in one run: two lines joined by Environment.NewLine, with a
            // count of 2.
            Assert.Contains("Odeslání dat dopravcům proběhlo v pořádku." + Environment.NewLine + "Počet odeslaných zásilek je 2.", o);
            Assert.Contains("Report byl odeslán e-mailem.", o);
            // Both records must carry the same non-empty pickup order id, so one pickup order
            // covers both parcels.
            Svoz svoz = ZDb(r[0]).Svoz;
            Assert.NotEmpty(svoz.OrderIdAny);
            Assert.Equal(svoz.OrderIdAny, ZDb(r[1]).Svoz.OrderIdAny);
            // The handover document is downloaded and decoded with code page 1250 before it is
            // searched for the parcel count.
            string arch = Encoding.GetEncoding(1250).GetString(new WebClient().DownloadData(svoz.handover_url));
            Assert.Contains("Počet balíků: 2", arch); // the pickup the carrier keeps

            var m = Report();
            // The report goes to both addresses in the order they were entered.
            Assert.Equal(new[] { Sklad, Vedouci }, m.To.Mailboxes.Select(x => x.Address));
            // The attachment names carry today's date as yyyy-MM-dd.
            string den = DateTime.Now.ToString("yyyy-MM-dd");
            // The summary attachment holds a line with the carrier's name and 2 parcels; the
            // documents attachment lists the branch record's number with 1 parcel.
            Assert.Contains("Česká pošta;2;", Csv(m, "talralio_svoz_" + den + ".csv"));
            Assert.Contains(r[1].PohodaNumber + ";1;", Csv(m, "talralio_svoz_" + den + "_doklady.csv"));
        }

        [Fact]
        public async Task PlusSystem_PostsToTheRunningProgramsServer_LabelMadeAndPrinted_JsonLogOk()
        {
            // The pohoda.py server is disposed at the end of the test by the using declaration.
            using var ph = new StandIn("pohoda.py");
            // The current data source is kept for the finally block; log is the JSON log file the
            // exe is told to write, and tisky is the print job log file.
            string zdroj0 = fx.Ui(() => F.SetObj.OtherSettings.ActualDataSource), log = Path.Combine(config, "ps-log.json"), tisky = PdfiumViewer.PrintJobLog.LogFile;
            int port = WebServerTests.Port();
            try
            {
                // the profile as WebServerTests.PlusSystemLoadsTheDocumentByPohodaIdLabelsAndPrintsIt_DativeryLabelsAGridDocumentByNumber sets it, Expedice on with its port, saved for the exe; the program's server running
                string profil = fx.Ui(() => { F.ChkUseExpedition.Checked = true; F.TxtExpeditionWebserverPort.Value = port; return WebServerTests.PlusSystemProfil(ph.Url); });
                await fx.UiAsync(() => F.BtnSaveSettingsWrapper(false));
                // The program's own web server must start on the chosen port before the exe posts
                // to it.
                Assert.True(fx.Ui(() => F.RunWebServer(port.ToString(), true, F.ExpeditionPicking.BBPickingNotifyIcon, F.ExpeditionPicking.BBPickingNotifyIconContextMenuStrip)));
                // Lines already in the print log are counted, so only lines added by this run are
                // searched further down.
                int tisku = File.Exists(tisky) ? File.ReadAllLines(tisky).Length : 0;

                string o = Exe("plussystem", "-z", "plussystem", "-t", "OBJ", "-i", "13", "-p", $"\"{profil}\"", "-x", "-l", log);

                Assert.Contains("OK pri vytvareni stitku", o);
                // Parsing and writing the JSON again without formatting makes whitespace
                // irrelevant, but the key order and the values must match exactly.
                Assert.Equal("{\"id\":\"13\",\"status\":\"ok\"}", Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(log)).ToString(Newtonsoft.Json.Formatting.None));
                // Single requires exactly one record with PohodaId 13 in the form's ListOfRecords
                // after the exe's request.
                Record r = fx.Ui(() => F.ListOfRecords.Values.Single(x => x.PohodaId == 13));
                Assert.Contains("OBP250099", new WebClient().DownloadString(r.LabelsUrl));   // the label at the carrier
                // Among the new print log lines there must be a label print job whose file, the
                // path after "file=" (5 characters), contains the parcel number.
                Assert.Contains(File.ReadAllLines(tisky).Skip(tisku), l => l.Contains("document=Tisk štítků") && File.ReadAllText(l.Substring(l.IndexOf("file=") + 5)).Contains("OBP250099"));   // its print job
            }
            finally
            {
                // Runs even when an assertion fails: the server is stopped, Expedice turned off
                // and the profile and data source put back.
                fx.Ui(() =>
                {
                    F.CloseWebServer(F.ExpeditionPicking.BBPickingNotifyIcon, F.ExpeditionPicking.BBPickingNotifyIconContextMenuStrip);
                    F.ChkUseExpedition.Checked = false;
                    WebServerTests.PlusSystemProfilZpet(zdroj0);
                });
            }
        }

        [Fact]
        public async Task KontrolaStavu_ChecksSentParcels_WritesTheStateRunsTheStatusActionAndMailsTheCsvReport()
        {
            var r = await ObjednavkySBaliky();
            await fx.UiAsync(async () =>
            {
                // Automaty › state 5 (at the pickup point): mail the customer, once
                Functions.SetValueInCombobox(F.CmbAutomaty2Interval, Consts.Automaty2ActionsInterval.Once);
                F.ChkAutomaty2SendMail.Checked = true;
                F.TxtAutomaty2MailFrom.Text = "expedice@obchod.example";
                F.TxtAutomaty2MailSubject.Text = "Zásilka %cislo% čeká na výdejním místě";
                F.TxtAutomaty2MailBody.BodyHtml = "<p>Zásilku %cislo% k objednávce %doklad% si můžete vyzvednout.</p>"; // the DB keeps no name (DeleteAddressData)
                F.SetObj.GetActualAutomaty2Settings("5", true); // as choosing another state in the list stores it
                F.TxtAutomatCheckStatusesMailAddressTo.Text = Sklad + ";" + Vedouci; // two report recipients
                await F.BtnSaveSettingsWrapper(false);
            });
            // The form sends the data for both parcels before the exe runs, so the exe has ordered
            // parcels to check; count must be 2.
            var odeslano = await fx.UiAsync(() => F.SendDataForPackages("7", "Orders", "0", null, "", "", Profil)); // the Automaty tab's "send data"
            Assert.Equal(2, odeslano.count);

            string o = Exe("kontrolastavu", $"profil=\"{Profil}\"", "agenda=Objednávky", "datum=7");

            Assert.Contains("Zjištění stavů zásilek proběhlo v pořádku.", o);
            // Two parcels checked and one delivered: the door parcel reaches state 1.1, while the
            // branch parcel stays in 5.1 at the pickup point.
            Assert.Contains("Počet zkontrolovaných zásilek je 2." + Environment.NewLine + "Počet doručených zásilek je 1.", o);
            Assert.Contains("Report byl odeslán e-mailem.", o);
            Record doma = ZDb(r[0]), posta = ZDb(r[1]);
            Assert.True(doma.PackageDelivered);
            Assert.Equal("1.1", doma.IDStatus);
            // The delivery date is stored with today's date.
            Assert.Equal(DateTime.Today, doma.DateDelivered.Date);
            Assert.False(posta.PackageDelivered);
            Assert.Equal("5.1", posta.IDStatus);

            var m = Report();
            Assert.StartsWith("Balikobot - prehled stavu baliku", m.Subject);
            Assert.Equal(new[] { Sklad, Vedouci }, m.To.Mailboxes.Select(x => x.Address));
            Assert.Contains("Počet doručených zásilek je 1.", m.TextBody);
            string csv = Csv(m, "balikobot_report.csv");
            // The report CSV starts with its header, then each row has the quoted carrier parcel
            // number followed by the document number.
            Assert.StartsWith("Číslo zásilky;Číslo dokladu v systému CSV;", csv);
            Assert.Contains($"\"{doma.ListOfPackages[0].carrier_id}\";{doma.PohodaNumber};", csv);
            Assert.Contains("\"Zásilka byla doručena (kód 1, kódv2 1.1)\"", csv);
            Assert.Contains("\"Zásilka je připravena k vyzvednutí na výdejním místě (kód 5, kódv2 5.1)\"", csv);
            // The customer's mail has %cislo% replaced by the parcel number and %doklad% by the
            // document number.
            string cislo = posta.ListOfPackages[0].carrier_id;
            var zakaznik = Posta().Single(x => x.To.Mailboxes.Any(a => a.Address == "jan@example.cz"));
            Assert.Equal("Zásilka " + cislo + " čeká na výdejním místě", zakaznik.Subject);
            Assert.Contains("Zásilku " + cislo + " k objednávce " + posta.PohodaNumber + " si", zakaznik.HtmlBody);

            // next run: the delivered parcel is not checked again, the "once" mail is not sent again
            o = Exe("kontrolastavu", $"profil=\"{Profil}\"", "agenda=Objednávky", "datum=7");
            // In the second run only the undelivered parcel is checked, and no parcel becomes
            // delivered.
            Assert.Contains("Počet zkontrolovaných zásilek je 1." + Environment.NewLine + "Počet doručených zásilek je 0.", o);
            // After both runs there are three mails: the customer's single mail and one report per
            // run; each mail's recipients are joined with ";" and the list is sorted so the file
            // order does not matter.
            Assert.Equal(new[] { "jan@example.cz", Sklad + ";" + Vedouci, Sklad + ";" + Vedouci }, Posta().Select(x => string.Join(";", x.To.Mailboxes.Select(a => a.Address))).OrderBy(x => x));
        }
    }
}
