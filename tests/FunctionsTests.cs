/*
 * Exercises the program's notification and device paths through the running main form. Mail goes
 * over a local SMTP StandIn into a maildir, SMS through a gateway StandIn, and label and protocol
 * PDFs through the print job log. Barcode images are read back with ZXing, scale frames are
 * parsed, and serial scale and scanner input arrive through a socat pseudo-terminal pair. Zasilka
 * builds a parcel record, KOdeslani strips its parcel and points the carrier API at a StandIn, and
 * PridejRadek saves and shows it as a grid row. Each print is then found by the unique street on
 * its label. Ticked settings are unticked in a finally, as the form is shared through the Program
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>Mail, SMS, label PDFs, printing, scale and scanner.</summary>
    [Collection("Program")]
    public class FunctionsTests
    {
        readonly ProgramFixture fx;
        public FunctionsTests(ProgramFixture fx) { this.fx = fx; }

        /// <summary>
        /// Builds a parcel record whose order number is OBJ- plus the last six characters of the
        /// parcel number. Each package gets the parcel number plus its index, e.g. DR123456789CZ
        /// gives OBJ-6789CZ and package DR123456789CZ0. A parcel number under six characters throws
        /// in Substring.
        /// </summary>
        static Record Zasilka(string cislo, int baliku = 1) => new Record
        {
            StringId = Guid.NewGuid().ToString("N"),
            ShipperCode = "cp",
            NumberOrder = "OBJ-" + cislo.Substring(cislo.Length - 6),
            PohodaNumber = "FA-77",
            Contract = "Z-5",
            VarSymb = "2024001",
            AddressName = "Jana Nováková",
            AddressCity = "Brno",
            AddressPhone = "777 123 456",
            CodPrice = 150,
            Currency = "CZK",
            PackagesCount = baliku,
            ListOfPackages = Enumerable.Range(0, baliku).Select(i => new Package { carrier_id = cislo + i, track_url = new Uri("https://sledovani.example/" + cislo + i) }).ToList()
        };

        Email Smtp(int port, string predmet, string telo)
        {
            // Fills the mail fields on the UI thread with plain password SMTP and the given
            // subject and HTML body. The settings object then reads them into EmailSettings, which
            // is returned.
            var mail = fx.Ui(() =>
            {
                var f = Program.frm1;
                f.radioGoogle.Checked = f.radioMS365.Checked = false;
                f.radioPass.Checked = true; // plain SMTP with smtp.py's account
                f.TxtSmtpServer.Text = "127.0.0.1";
                f.TxtSmtpUsername.Text = "expedice@obchod.example"; f.TxtSmtpPass.Text = "smtp-heslo";
                f.TxtEmailFrom.Text = "expedice@obchod.example";
                f.TxtEmailSubject.Text = predmet;
                f.TxtEmailBodyHtml.BodyHtml = telo;
                f.SetObj.GetActualEmailSettings();
                return f.SetObj.EmailSettings;
            });
            mail.SmtpPort = port; // the settings box stops at 10000, the stand-in's free port is higher
            return mail;
        }

        async Task<string> Posli(Email mail, string komu, Record zaznam)
        {
            return await fx.UiAsync(async () =>
            {
                // The three middle arguments are null; the record fills the placeholders and may
                // be null for a plain mail. The returned client is disposed before the error text,
                // empty on success, is returned.
                var (err, klient, _, _, _) = await Functions.SendMail(mail, null, null, null, komu, zaznam);
                await Functions.DisposeSmtpClient(klient);
                return err;
            });
        }

        /// <summary>
        /// Waits up to 10 s for a file in maildir/new and parses it; Single fails when no file came
        /// or more than one did.
        /// </summary>
        static MimeMessage Prijata(string maildir)
        {
            var until = DateTime.Now.AddSeconds(10);
            string[] files;
            while ((files = Directory.GetFiles(Path.Combine(maildir, "new"))).Length == 0 && DateTime.Now < until) Thread.Sleep(100);
            return MimeMessage.Load(files.Single());
        }

        [Fact]
        public async Task TestMail_GoesOverSmtp_AndAWrongPasswordOrNoServerReportsAnError()
        {
            string maildir = Path.Combine(Path.GetTempPath(), "talnezo-mail-" + Guid.NewGuid().ToString("N"));
            using (var smtp = new StandIn("smtp.py", maildir))
            {
                // A null record gives a plain test mail without placeholders.
                Assert.Equal("", await Posli(Smtp(smtp.Port, "Test", "<p>Testovací e-mail</p>"), "jana@zakaznik.example", null));
                var m = Prijata(maildir);
                Assert.Equal("jana@zakaznik.example", m.To.Mailboxes.Single().Address);
                Assert.Contains("Testovací e-mail", m.HtmlBody);
                var spatne = Smtp(smtp.Port, "Test", "<p>x</p>");
                spatne.SmtpPassword = "spatne-heslo";
                Assert.StartsWith("Chyba při odeslání e-mailu: ", await Posli(spatne, "jana@zakaznik.example", null)); // refused, not sent
                // The refused send leaves the maildir with only the first message.
                Assert.Single(Directory.GetFiles(Path.Combine(maildir, "new")));
            }
            // After the server is gone, a free port has nothing listening, so a connection error
            // is reported rather than a send error.
            string chyba = await Posli(Smtp(StandIn.FreePort(), "Test", "<p>x</p>"), "jana@zakaznik.example", null);
            Assert.StartsWith("Nepodařilo se připojit k mailserveru", chyba);
        }

        [Fact]
        public async Task NotificationMail_FillsTheTemplateWithTheParcel()
        {
            string maildir = Path.Combine(Path.GetTempPath(), "talnezo-mail-" + Guid.NewGuid().ToString("N"));
            using (var smtp = new StandIn("smtp.py", maildir))
            {
                // Every placeholder kind is in the subject or body; the asserts show each replaced
                // and no % left.
                var mail = Smtp(smtp.Port, "Objednávka %objednavka% odeslána",
                    "<p>Dobrý den %jmeno%, zásilka %cislo% (%dopravce%), doklad %doklad%, VS %varsymbol%, dobírka %dobirka%. Sledování: %url%</p>");
                Assert.Equal("", await Posli(mail, "jana@zakaznik.example", Zasilka("DR123456789CZ")));
                var m = Prijata(maildir);
                Assert.Equal("Objednávka OBJ-6789CZ odeslána", m.Subject);
                // The parcel number carries the package index 0; the carrier text in the
                // parentheses is not checked.
                Assert.Contains("Dobrý den Jana Nováková, zásilka DR123456789CZ0 (", m.HtmlBody);
                // COD 150 in CZK prints as "150 Kč".
                Assert.Contains("doklad FA-77, VS 2024001, dobírka 150 Kč.", m.HtmlBody);
                Assert.Contains("href=\"https://sledovani.example/DR123456789CZ0\"", m.HtmlBody);
                Assert.DoesNotContain("%", m.HtmlBody);
            }
        }

        [Fact]
        public async Task Sms_TestAndNotification_ReachTheGateway_AndABadTokenGetsTheCodesMessage()
        {
            // The gateway is started with the app id and token it accepts.
            using (var brana = new StandIn("sms.py", "app-7", "token-7"))
            {
                // The gateway URL goes into the environment variable named by SMS.SMS_URL_PROMENNA
                // before the settings are read.
                Environment.SetEnvironmentVariable(SMS.SMS_URL_PROMENNA, brana.Url);
                var sms = fx.Ui(() =>
                {
                    var f = Program.frm1;
                    f.TxtSmsAppId.Text = "app-7";
                    f.TxtSmsAppToken.Text = "token-7";
                    f.TxtSmsText.Text = "Zasilka %cislo% objednavky %objednavka%, dobirka %dobirka%";
                    f.ChkSmsUnicode.Checked = true;
                    f.SetObj.GetActualSmsSettings();
                    return f.SetObj.SmsSettings;
                });
                Assert.Equal("", await sms.SendSms("777 123 456"));                        // test SMS button
                Assert.Equal("", await sms.SendSms("+420 777 123 456", Zasilka("DR123456789CZ"), "")); // after an order
                var sent = JArray.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(brana.Url + "/messages"));
                // Both spellings, with spaces and with +420, reach the gateway as 420777123456.
                Assert.Equal(new[] { "420777123456", "420777123456" }, sent.Select(x => (string)x["number"]));
                // The text keeps "Kč" with Unicode on; %cislo% takes the first package number.
                Assert.Equal("Zasilka DR123456789CZ0 objednavky OBJ-6789CZ, dobirka 150 Kč", (string)sent[1]["text"]);

                sms.ApplicationToken = "jiny";
                // A token the gateway rejects gives the error prefix followed by its login
                // message.
                Assert.StartsWith("Chyba při odeslání SMS. Chyba: Neplatné přihlášení k SMS bráně", await sms.SendSms("777123456"));
            }
        }

        [Fact]
        public async Task PickupLabelsAndAProtocol_ArePrintedThroughThePrintStandIn()
        {
            // Three packages in all: one for the first record and two for the second.
            var zaznamy = new List<Record> { Zasilka("DR000000001CZ"), Zasilka("DR000000002CZ", 2) };
            // The log lines counted before printing, so only the jobs added here are checked.
            int pred = File.Exists(PdfiumViewer.PrintJobLog.LogFile) ? File.ReadAllLines(PdfiumViewer.PrintJobLog.LogFile).Length : 0;
            bool stitky = false, protokol = false;
            await fx.UiAsync(async () =>
            {
                var f = Program.frm1;
                f.ReadListOfPrinters(f.CmbListOfPrintersForLabels);
                f.ReadListOfPrinters(f.CmbListOfPrintersForProtocols);
                f.ChkPrintLabelsAutomatically.Checked = f.ChkPrintProtocolsAutomatically.Checked = true;
                // personal pickup, one label per package with its barcode (PrintDialog's bulk print)
                stitky = await PrintDialog.PrintRozvozNeboOsobniOdber(zaznamy, "osobni_odber", true, "", f.ChkPrintLabelsAutomatically.Checked, f.CmbListOfPrintersForLabels, false, false, false, false, true);
                // a protocol PDF, as OrderTransportDialog prints the one of a pickup order
                string pdf = Functions.OsobniOdberMakePdfFromIds(zaznamy, "Rozvoz", true, false);
                protokol = await Functions.PrintDataFromBBot(pdf, f.ChkPrintProtocolsAutomatically.Checked, f.CmbListOfPrintersForProtocols, "", false, false, false);
            });
            Assert.True(stitky);
            Assert.True(protokol);
            var jobs = File.ReadAllLines(PdfiumViewer.PrintJobLog.LogFile).Skip(pred).ToList();
            // Two jobs: the labels, three pages for the three packages, then the protocol with two
            // pages.
            Assert.Equal(2, jobs.Count);
            Assert.Contains("\tprinter=TalneZo-tisk\tdocument=Tisk štítků\tpages=3\t", jobs[0]);
            Assert.Contains("\tpages=2\t", jobs[1]);
            // The text after "\tfile=" in a job line is the printed file, here a PDF.
            Assert.StartsWith("%PDF", File.ReadAllText(jobs[1].Split(new[] { "\tfile=" }, StringSplitOptions.None)[1]));
        }

        [Fact]
        public void Barcode_OfTheProgramsCall_ReadsBackAsCode128()
        {
            var ctecka = new ZXing.BarcodeReader();
            // The reader is limited to Code 128, so each image has to decode in that format.
            ctecka.Options.PossibleFormats = new List<ZXing.BarcodeFormat> { ZXing.BarcodeFormat.CODE_128 };
            foreach (string data in new[] { "DR1234567890CZ", "12345678901", "Z-01 ab" }) // code sets C, B and switches
                using (var img = (Bitmap)Functions.MakeBarCode(data, 2, true))
                    Assert.Equal(data, ctecka.Decode(img)?.Text);
            // An empty string gives no image.
            Assert.Null(Functions.MakeBarCode("", 2, true));
            Assert.Null(Functions.MakeBarCode("Žluťoučký", 2, true)); // not encodable in Code 128
        }

        [Theory]
        [InlineData("CAS_ER_PLUS_02", "\u0002001250", 1.25f, "")]
        [InlineData("CAS_ER_PLUS_04", "\n01.250kg", 1.25f, "")]
        [InlineData("CAS_ER_PLUS_04", "\n00500g ", 0.5f, "")]
        [InlineData("CAS_ER_PLUS_04", "\n01.250lb", 0f, "Váha neváží v kilogramech")]
        [InlineData("CAS_ER_PLUS_04", "\nS00", -1f, "")]                    // status 3030: previous weight stands
        [InlineData("CAS_ER_PLUS_04", "\nS02", 0f, "Váha je zřejmě přetížená.")]
        [InlineData("MY_WEIGHT_HD", " W 02.500kgS ", 2.5f, "")]
        [InlineData("MY_WEIGHT_HD", " W 02.500kg? ", 0f, "")]               // not stable: 0 without a message
        [InlineData("MY_WEIGHT_HDCS", "W  2.5", 0f, "Data z váhy mají být dlouhá 19 bytů")]
        public void ScaleFrames_GiveKilogramsOrTheCodesMessage(string vaha, string ramec, float kg, string zprava)
        {
            // The frame's bytes are passed as ASCII, with the scale type choosing the format.
            float w = Functions.ParseWeightFromScaleData(Encoding.ASCII.GetBytes(ramec).ToList(), vaha, out string err);
            Assert.Equal(kg, w);
            // StartsWith with an empty expected message accepts any error text, so those rows
            // check only the weight.
            Assert.StartsWith(zprava, err);
        }

        /// <summary>A socat pty pair (socat missing: the test fails): the program opens the port, the test plays the device on the other end.</summary>
        static async Task<(System.Diagnostics.Process, string, FileStream)> Pty()
        {
            // Two unique temp paths: socat links one pty to each, the program opens the "-port"
            // one and the test the other.
            string zarizeni = Path.Combine(Path.GetTempPath(), "talnezo-pty-" + Guid.NewGuid().ToString("N")), port = zarizeni + "-port";
            var socat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("socat", $"pty,raw,echo=0,link={port} pty,raw,echo=0,link={zarizeni}") { UseShellExecute = false });
            // Waits up to 5 s for both links; if they never appear, opening the FileStream below
            // fails.
            for (int i = 0; i < 50 && !(File.Exists(port) && File.Exists(zarizeni)); i++) await Task.Delay(100);
            return (socat, port, new FileStream(zarizeni, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1));
        }

        static void NabidniPort(System.Windows.Forms.ComboBox cmb, string port) // the port list as Load makes it from GetPortNames
        {
            // One entry mapping the pty path to itself, with Value shown and Key as the value, so
            // selecting it yields the path.
            cmb.DataSource = new System.Windows.Forms.BindingSource(new Dictionary<string, string> { [port] = port }, null);
            cmb.DisplayMember = "Value";
            cmb.ValueMember = "Key";
        }

        /// <summary>
        /// Static, so the orders database is created once for all tests in the process that add
        /// rows.
        /// </summary>
        static bool dbZalozena;

        /// <summary>
        /// Adds a record as a grid row on the UI thread and returns its row index.
        /// </summary>
        int PridejRadek(Record r) => fx.Ui(() =>
        {
            var f = Program.frm1;
            if (f.dataGridTable.Columns.Count == 0) // the columns a data load makes first (ProcessReadingData)
                typeof(BalikobotForm).GetMethod("CreateColumns", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, null);
            if (!dbZalozena) { f.DbObj.CreateOrdersDb("12345678", "2026", fx.SettingsDir); dbZalozena = true; } // the orders agenda a load opens
            // as ReadRecordsFromXMLAsync saves and shows a loaded record (the saved record's id becomes its StringId)
            r.Hash = r.StringId; // the hash of its source data, unique in the agenda
            // Saved first, then added under its StringId to ListOfRecords and to a new grid row.
            f.DbObj.SaveRecord(r, true);
            f.ListOfRecords[r.StringId] = r;
            int row = f.dataGridTable.Rows.Add();
            Functions.FillOneDatagridRowWithData(r, row, r.Text, f.DbObj.ActualDatabase);
            // Refreshes the row's buttons, such as the print-label one the ZPL test clicks.
            f.UpdateButtons(r, row);
            return row;
        });

        /// <summary>An order without a parcel yet, the carrier stand-in as the profile's carrier API (ZPL labels when asked) and the label printer chosen.</summary>
        Task<Record> KOdeslani(string cislo, StandIn api) => fx.UiAsync(async () =>
        {
            var r = Zasilka(cislo);
            // No packages, so creating the label has to make them.
            r.ListOfPackages = null;
            r.ShipperService = "DR";
            r.AddressStreet = "Dlouha " + Guid.NewGuid().ToString("N").Substring(0, 8); r.AddressZip = "60200"; r.AddressCountry = "CZ"; // the street tells its label in the print log
            r.Options.Weight = 2;
            // The environment variable named by Balikobot.API_URL_PROMENNA points the carrier API
            // at the StandIn for the download below.
            Environment.SetEnvironmentVariable(Balikobot.API_URL_PROMENNA, api.Url);
            var f = Program.frm1;
            f.TxtBbApiName.Text = "talnezo"; f.TxtBbApiKey.Text = "bb-klic-2026"; f.TxtBbEshopId.Text = "1";
            // false selects the first API version; the branch test switches to version 2 and back.
            f.NastavBBotObjPodleVerzeApi(false);
            f.IsRunFromCommandLine = true; // the carrier list download (Settings), without its closing message
            // The carrier data download has to succeed, and IsRunFromCommandLine is reset even if
            // it throws.
            try { Assert.True(await f.BbSaveBBotDataHandler()); } finally { f.IsRunFromCommandLine = false; }
            f.ReadListOfPrinters(f.CmbListOfPrintersForLabels);
            // Labels print automatically without the position dialog.
            f.ChkPrintLabelsAutomatically.Checked = f.ChkPrintLabelsDisablePositionDialog.Checked = true;
            return r;
        });

        /// <summary>The print job of the label with this street, among those logged after the first 'pred' (other runs may print meanwhile).</summary>
        static string TiskStitku(int pred, Record r)
        {
            // Polls up to 100 times with a 100 ms sleep, about 10 s. It returns null when no job's
            // file contains the record's street in that time.
            string tisk = null;
            for (int i = 0; i < 100 && tisk == null; i++, Thread.Sleep(100))
                if (File.Exists(PdfiumViewer.PrintJobLog.LogFile))
                    tisk = File.ReadLines(PdfiumViewer.PrintJobLog.LogFile).Skip(pred).FirstOrDefault(t => File.ReadAllText(Soubor(t)).Contains(r.AddressStreet));
            return tisk;
        }

        /// <summary>
        /// The current number of log lines, used as the pred baseline.
        /// </summary>
        static int Tisku() => File.Exists(PdfiumViewer.PrintJobLog.LogFile) ? File.ReadAllLines(PdfiumViewer.PrintJobLog.LogFile).Length : 0;

        /// <summary>
        /// The file path of a logged job: the text after "\tfile=".
        /// </summary>
        static string Soubor(string tisk) => tisk.Split(new[] { "\tfile=" }, StringSplitOptions.None)[1];

        [Fact]
        public async Task ZplLabel_FromTheGridButton_GoesRawToTheLabelPrinter()
        {
            Environment.SetEnvironmentVariable("CARRIER_LABELS", "zpl"); // the carrier account is set to ZPL labels
            using (var api = new StandIn("carrier.py"))
            {
                // Cleared as soon as the StandIn is made, so the variable is set only while this
                // StandIn starts.
                Environment.SetEnvironmentVariable("CARRIER_LABELS", null);
                var r = await KOdeslani("DR000000005CZ", api);
                int row = PridejRadek(r);
                // The label is created first; an empty result means success, and the record now
                // has its package.
                Assert.Equal("", await fx.UiAsync(() => r.AddLabel(row, false, false, false)));
                int pred = Tisku();
                await fx.UiAsync(() =>
                {
                    var f = Program.frm1;
                    // The buttons are refreshed now that the label exists, before the print cell
                    // is clicked.
                    f.UpdateButtons(r, row);
                    var klik = typeof(BalikobotForm).GetMethod("dgtCellContentClickHandlerAsync", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    // Calls the grid click handler for the print_label cell of the row, as a click
                    // would, with false and an empty string as the last arguments.
                    return (Task)klik.Invoke(f, new object[] { f.dataGridTable, new System.Windows.Forms.DataGridViewCellEventArgs(f.dataGridTable.Columns["print_label"].Index, row), false, "" });
                });
                string tisk = TiskStitku(pred, r);
                string zpl = File.ReadAllText(Soubor(tisk));
                // A raw job has zero pages, one copy, and a byte count equal to the ZPL file's
                // UTF-8 length.
                Assert.Contains("\tprinter=TalneZo-tisk\tdocument=RAW\tpages=0\tcopies=1\tbytes=" + Encoding.UTF8.GetByteCount(zpl) + "\t", tisk);
                Assert.StartsWith("^XA^CI28", zpl);
                // The label ends with the package's carrier id as its last field.
                Assert.Contains("^FD" + r.ListOfPackages[0].carrier_id + "^FS^XZ", zpl);
            }
        }

        [Fact]
        public async Task ZasilkovnaBranchOfAnotherService_ReplacesTheOldBranch_WhenTheRowIsShown()
        {
            using (var api = new StandIn("carrier.py"))
            {
                var r = await KOdeslani("Z000000001CZ", api);
                // The version 2 API URL is set for the switch below.
                Environment.SetEnvironmentVariable(Balikobot.API_URL_V2_PROMENNA, api.Url + "/apiv2");
                // Switches the API version and downloads the carrier data again, without the
                // closing message.
                Task Ciselnik(bool v2) => fx.UiAsync(async () =>
                {
                    var f = Program.frm1;
                    f.NastavBBotObjPodleVerzeApi(v2);
                    f.IsRunFromCommandLine = true;
                    try { Assert.True(await f.BbSaveBBotDataHandler()); } finally { f.IsRunFromCommandLine = false; }
                });
                await Ciselnik(true); // API v2: Zásilkovna's services VMCZ and VMSK with their own branches (1001 under VMCZ, 2001 under VMSK)
                try
                {
                    // The record starts on VMCZ with branch 1001 and country SK, before the found
                    // branch 2001 is applied.
                    r.ShipperCode = "zasilkovna"; r.ShipperService = "VMCZ"; r.BranchId = "1001"; r.AddressCountry = "SK";
                    fx.Ui(() => Functions.NastavNalezenouPobockuZasilkovny(r, "2001")); // a branch of the other service is found
                    PridejRadek(r);
                    // Showing the row moves it to VMSK with the found branch 2001.
                    Assert.Equal(("VMSK", "2001"), (r.ShipperService, r.BranchId));
                }
                finally
                {
                    // Back to the first API version and its data, even when the assert fails.
                    await Ciselnik(false);
                }
            }
        }

        [Fact]
        public async Task ScaleWeight_FillsTheCurrentRow_AndCreatesAndPrintsItsLabel_WhichWithoutAWeightIsRefused()
        {
            using var api = new StandIn("carrier.py");
            var r = await KOdeslani("DR000000003CZ", api);
            // Weight 0, so the weigh-first rule refuses the label.
            r.Options.Weight = 0;
            int row = PridejRadek(r), pred = Tisku();
            string odmitnuto = await fx.UiAsync(() =>
            {
                var f = Program.frm1;
                f.ChkScaleReadTestData.Checked = false;
                f.ChkScaleRequireWeightBeforePrintLabel.Checked = f.ChkScaleCreateLabelAfterScaling.Checked = true;
                if (f.CmbScaleType.DataSource == null) // as BalikobotForm_Load fills it
                {
                    f.CmbScaleType.DataSource = new System.Windows.Forms.BindingSource(Consts.ScaleTypesDictionary, null);
                    f.CmbScaleType.DisplayMember = "Value";
                    f.CmbScaleType.ValueMember = "Key";
                }
                // The polled CAS type, whose request the device end reads below.
                Functions.SetValueInCombobox(f.CmbScaleType, "CAS_ER_PLUS_02", true);
                // The first visible cell of the row is made current; this is the row the weight
                // fills.
                f.dataGridTable.CurrentCell = f.dataGridTable.Rows[row].Cells.Cast<System.Windows.Forms.DataGridViewCell>().First(c => c.Visible);
                return r.AddLabel(row, true, false, true); // the create button before weighing
            });
            Assert.Equal("Máte nastaveno povinné zadání váhy před tiskem štítku, ale váha není zadaná. Zvažte zásilku.", odmitnuto);
            // Refused before any package was made.
            Assert.Null(r.ListOfPackages);
            var (socat, port, zarizeni) = await Pty();
            try
            {
                using (zarizeni)
                {
                    fx.Ui(() =>
                    {
                        var f = Program.frm1;
                        // Unticking first makes the tick below a real change, which opens the
                        // port.
                        f.ChkUseScale.Checked = false;
                        NabidniPort(f.CmbScalePort, port);
                        f.ChkUseScale.Checked = true; // opens the port the scale settings name
                    });
                    var pozadavek = new byte[1]; // CAS ER Plus 02 is polled: its request "W" reaches the device
                    var cteni = Task.Run(() => zarizeni.Read(pozadavek, 0, 1));
                    // The one-byte read has to finish within 5 s.
                    Assert.Same(cteni, await Task.WhenAny(cteni, Task.Delay(5000)));
                    Assert.Equal((byte)'W', pozadavek[0]);
                    byte[] ramec = { 2, 0x30, 0x30, 0x33, 0x34, 0x35, 0x30, 13 }; // STX 003450 CR: 3.45 kg
                    zarizeni.Write(ramec, 0, ramec.Length);
                    zarizeni.Flush();
                    // Waits for the print job carrying this record's street.
                    string tisk = TiskStitku(pred, r); // the label is created and printed once weighed
                    // The weight lands in the record as 3.45 and in the grid's weight column with
                    // three decimals.
                    Assert.Equal((3.45f, "3.450"), fx.Ui(() => (r.Options.Weight, (string)Program.frm1.dataGridTable["weight", row].Value)));
                    Assert.Contains("\tprinter=TalneZo-tisk\tdocument=Tisk štítků\tpages=1\t", tisk);
                    string stitek = File.ReadAllText(Soubor(tisk)); // the label the carrier made, with the weight
                    // The carrier made the label with the received weight.
                    Assert.Contains("(Hmotnost: 3.45 kg ", stitek);
                    Assert.Contains("(" + r.ListOfPackages.Single().carrier_id + ") Tj", stitek);
                    // after a restart the saved scale type comes back, not the one the combo box starts with
                    Assert.Equal("CAS_ER_PLUS_02", fx.Ui(() =>
                    {
                        var f = Program.frm1;
                        f.ChkUseScale.Checked = false;
                        // Another scale type with the box unticked. Restoring the settings has to
                        // bring back CAS_ER_PLUS_02 and re-tick the scale; otherwise " not ticked"
                        // is appended.
                        f.CmbScaleType.SelectedIndex = 1;
                        typeof(Settings).GetMethod("FillOtherSettingsScale", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(f.SetObj, new object[] { f.SetObj.OtherSettings });
                        return f.CmbScaleType.SelectedValue + (f.ChkUseScale.Checked ? "" : " not ticked");
                    }));
                }
            }
            finally
            {
                // Unticks the scale options and ends socat even when an assert failed.
                fx.Ui(() => Program.frm1.ChkUseScale.Checked = Program.frm1.ChkScaleRequireWeightBeforePrintLabel.Checked = Program.frm1.ChkScaleCreateLabelAfterScaling.Checked = false);
                socat.Kill();
            }
        }

        [Fact]
        public async Task ScannedOrderNumber_FindsItsRow_AndCreatesAndPrintsItsLabel()
        {
            using (var api = new StandIn("carrier.py"))
            {
                var r = await KOdeslani("DR000000004CZ", api);
                int row = PridejRadek(r), pred = Tisku();
                var (socat, port, ctecka) = await Pty();
                try
                {
                    using (ctecka)
                    {
                        fx.Ui(() =>
                        {
                            var f = Program.frm1;
                            // No current cell, so a row being selected afterwards shows that the
                            // scan found it.
                            f.dataGridTable.CurrentCell = null;
                            NabidniPort(f.CmbSerialScannerPort, port);
                            f.ChkCreateLabelUsingScanner.Checked = true; // the action after a scan: create the label and print it
                            f.ChkUseSerialScanner.Checked = true;
                            // Unticking then ticking makes the box change state, which opens the
                            // scanner port.
                            f.ChkActivateScanner.Checked = false;
                            f.ChkActivateScanner.Checked = true; // opens the scanner port
                        });
                        // The order number followed by CR LF, as one scanner line.
                        byte[] kod = Encoding.ASCII.GetBytes(r.NumberOrder + "\r\n");
                        ctecka.Write(kod, 0, kod.Length);
                        ctecka.Flush();
                        string tisk = TiskStitku(pred, r);
                        int? nalezeny = null;
                        // Polls up to 5 s for the scanned row to become current.
                        for (int i = 0; i < 50 && nalezeny != row; i++) { await Task.Delay(100); nalezeny = fx.Ui(() => Program.frm1.dataGridTable.CurrentCell?.RowIndex); }
                        Assert.Equal(row, nalezeny);
                        Assert.Contains("\tprinter=TalneZo-tisk\tdocument=Tisk štítků\tpages=1\t", tisk);
                        Assert.Contains("(" + r.ListOfPackages.Single().carrier_id + ") Tj", File.ReadAllText(Soubor(tisk))); // the label the carrier made for it
                    }
                }
                finally
                {
                    // Unticks the scanner options and ends socat even when an assert failed.
                    fx.Ui(() => Program.frm1.ChkActivateScanner.Checked = Program.frm1.ChkCreateLabelUsingScanner.Checked = false);
                    socat.Kill();
                }
            }
        }
    }
}
