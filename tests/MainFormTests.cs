/*
 * Drives the one running main form from xUnit tests, calling its handlers by reflection through
 * the shared program fixture's Ui. Klik is the core: it starts a 100 ms WinForms timer that
 * answers visible message boxes, backup and options dialogs and the form's file and colour
 * dialogs, runs the action, then polls until enough messages were seen or a condition holds.
 * NactiDvanactObjednavek writes and loads a 12-row CSV so grid tests start from the same orders.
 * Zavri lets the closing code run but cancels the close and restores what it tore down. All tests
 * share the form, so each must leave it usable for the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace TalneZo.Tests
{
    /// <summary>The main form's own jobs, through its handlers as the started program wires them.</summary>
    [Collection("Program")]
    public class MainFormTests
    {
        /// <summary>
        /// Every read or write of a control goes through this fixture's Ui, which hands back the
        /// delegate's result.
        /// </summary>
        readonly ProgramFixture fx;
        public MainFormTests(ProgramFixture fx) { this.fx = fx; }

        /// <summary>
        /// The program's single main form, so loaded orders and the active profile carry over from
        /// one test to the next.
        /// </summary>
        static BalikobotForm F => Program.frm1;
        /// <summary>
        /// Reaches private as well as public instance members, which Call and the dialog hooks both
        /// need.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// With no extra arguments Call passes (null, EventArgs.Empty), the pair a click handler
        /// expects; any arguments given replace that pair, e.g. Call(F, "OnKeyDown", keyArgs)
        /// passes one. The name must match exactly one method, since GetMethod gets no parameter
        /// types.
        /// </summary>
        static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, All).Invoke(target, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });

        /// <summary>Does what a user does on the UI thread and answers what pops up: message boxes (texts returned),
        /// the form's file dialogs (with <paramref name="soubor"/>), the colour dialog (with <paramref name="barva"/>)
        /// and the backup dialog at closing (No); waits until <paramref name="hotovo"/> holds.</summary>
        async Task<List<string>> Klik(Action akce, DialogResult odpoved = DialogResult.Yes, string soubor = null, Color? barva = null, Func<bool> hotovo = null, int zprav = 0)
        {
            // Filled by the timer and read by the polling loop; its count is what zprav waits for.
            var zpravy = new List<string>();
            // The timer is created inside Ui so Tick fires on the form's thread, where a modal
            // dialog's message loop still dispatches it.
            var casovac = fx.Ui(() =>
            {
                var t = new Timer { Interval = 100 };
                t.Tick += (s, e) =>
                {
                    // ToList snapshots the open forms, since setting DialogResult closes a modal
                    // form and would change the collection mid-loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList())
                    {
                        // Message boxes are matched by type name and their text read from a
                        // private field, as they expose no public getter for it.
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            zpravy.Add((string)f.GetType().GetField("msgbox_text", All).GetValue(f));
                            // The box closes and returns odpoved, so one call answers every
                            // question the action asks with the same choice.
                            f.DialogResult = odpoved;
                        }
                        else if (f is BackupDialog) f.DialogResult = DialogResult.No;
                        else if (f is OptionsDialog) { zpravy.Add(f.Name); f.Close(); }
                    }
                    // Only these four dialog fields of the form are watched, checked on every tick
                    // whether or not one is shown.
                    foreach (CommonDialog d in new[] { "saveFileDialog1", "SettingsSaveFileDialog", "SettingsOpenFileDialog", "colorDialog1" }.Select(n => (CommonDialog)typeof(BalikobotForm).GetField(n, All).GetValue(F)))
                    {
                        // The dialog's inner form is looked up on CommonDialog first, then on the
                        // concrete dialog type; if neither field exists or the form is hidden,
                        // that dialog is skipped.
                        var form = (Form)typeof(CommonDialog).GetField("form", All)?.GetValue(d) ?? (Form)d.GetType().GetField("form", All)?.GetValue(d);
                        if (form == null || !form.Visible) continue;
                        // A file dialog gets soubor typed into its name box and its Open/Save
                        // handler invoked, as if the user had pressed the button.
                        if (d is FileDialog)
                        {
                            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(d)).Text = soubor;
                            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", All).Invoke(d, new object[] { null, EventArgs.Empty });
                        }
                        else
                        {
                            ((ColorDialog)d).Color = barva.Value;
                            // barva.Value throws if a test opens the colour dialog without passing
                            // a colour.
                            typeof(ColorDialog).GetMethod("OnClickOkButton", All).Invoke(d, new object[] { null, EventArgs.Empty });
                        }
                    }
                };
                t.Start();
                // Returned so the finally block can dispose it.
                return t;
            });
            try
            {
                // The timer is already running, so any dialog the action opens is answered instead
                // of blocking it.
                fx.Ui(akce);
                // Polls every 100 ms for at most 350 rounds, about 35 seconds, until zprav
                // messages were collected and hotovo (if given) holds. With zprav: 1 and no hotovo
                // it stops on the first poll after one box was seen. Running out of rounds does
                // not fail; the caller's asserts do.
                for (int i = 0; i < 350 && (zpravy.Count < zprav || (hotovo != null && !fx.Ui(hotovo))); i++) await Task.Delay(100);
            }
            finally { fx.Ui(() => casovac.Dispose()); }
            return zpravy;
        }

        /// <summary>
        /// Overload for handlers taking the usual (sender, EventArgs) pair, found by name.
        /// </summary>
        Task<List<string>> Klik(string handler, DialogResult odpoved = DialogResult.Yes, string soubor = null, Color? barva = null, Func<bool> hotovo = null, int zprav = 0) =>
            Klik(() => Call(F, handler), odpoved, soubor, barva, hotovo, zprav);

        /// <summary>
        /// Eight hex digits of a new GUID keep names unique across runs; name is appended with no
        /// separator.
        /// </summary>
        static string Temp(string name) => Path.Combine(Path.GetTempPath(), "talnezo-main-" + Guid.NewGuid().ToString("N").Substring(0, 8) + name);

        /// <summary>Reads 12 CSV orders (MF-01..MF-12) into the main grid as "Načíst objednávky" does.</summary>
        async Task NactiDvanactObjednavek()
        {
            // This directory is also set as the orders database directory below, so each load uses
            // its own database.
            string dir = Temp("data");
            Directory.CreateDirectory(dir);
            string csv = Path.Combine(dir, "objednavky.csv");
            // Fields are semicolon-separated with decimal commas; the formats give MF-01..MF-12
            // and phone numbers ending 0001..0012.
            var sb = new StringBuilder("cislo_objednavky;datum;jmeno;firma;ulice;mesto;psc;zeme;telefon;email;doprava;dobirka;mena;cena;poznamka;kod_polozky;nazev_polozky;mnozstvi;hmotnost_polozky\n");
            for (int i = 1; i <= 12; i++)
                sb.Append($"MF-{i:00};18.12.2026;Zákazník {i};;Ulice {i};Brno;60200;CZ;+42060000{i:0000};z{i}@example.cz;PPL;0;CZK;100,00;;P-{i};Zboží;1;0,5\n");
            // Written without a byte-order mark, so the file begins directly with the header's
            // first name.
            File.WriteAllText(csv, sb.ToString(), new UTF8Encoding(false));
            await Klik(() =>
            {
                // Points the settings at the new CSV and a fresh database name, clears the grid
                // and closes the old orders database, so no rows from earlier tests remain.
                F.SetObj.OtherSettings.ActualDataSource = "csv";
                F.TxtCSVSourcePath.Text = csv;
                F.TxtCSVDbName.Text = "mainform-" + Guid.NewGuid().ToString("N").Substring(0, 6);
                F.SetObj.OrdersDbDir = F.TxtOrdersDbDir.Text = dir;
                F.ClearDataGrid(true);
                F.DbObj.CloseOrdersDb();
                // Three flags passed positionally to btnOrdersReadData; loading counts as done
                // once both the record list and the grid hold 12.
                Call(F, "btnOrdersReadData", null, true, false, false);
            }, hotovo: () => F.ListOfRecords.Count == 12 && F.dataGridTable.Rows.Count == 12);
            // Asserted again because Klik's wait can run out silently.
            Assert.Equal(12, fx.Ui(() => F.dataGridTable.Rows.Count));
        }

        /// <summary>
        /// Paging and filters hide rows instead of removing them, so only visible rows show what
        /// the user sees.
        /// </summary>
        static List<string> Viditelne() => F.dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells["order_nr"].Value).ToList();

        [Fact]
        public async Task StartShowsAllTabsDefaultProfile_AndUpdateCheckFailsQuietlyWithoutNetwork()
        {
            Assert.Equal(new[] { "balikobot", "tabPage5", "tabPage19", "tabPage4", "individual" },
                fx.Ui(() => F.tabControl1.TabPages.Cast<TabPage>().Select(t => t.Name).ToArray()));
            // The title carries the expiry date in the current culture's short format.
            Assert.Contains("platná do " + Consts.EXPIRATION_DATE.ToShortDateString(), fx.Ui(() => F.Text));
            Assert.Contains("Výchozí nastavení", fx.Ui(() => F.CmbProfiles.Items.Cast<object>().Select(o => o.ToString()).ToList()));
            Assert.True(fx.Ui(() => F.KeyPreview));

            // the update server (placeholder URL) is unreachable: the button says so within the client's timeout,
            // the news and update checks that Load starts stay silent
            var t0 = DateTime.Now;
            // zprav: 1 waits for the single box the button shows when the check fails; t0 is taken
            // before the click.
            var zpravy = await Klik("BtnCheckVersion_Click", zprav: 1);
            Assert.StartsWith("Nepodařilo se zkontrolovat aktualizace", Assert.Single(zpravy));
            Assert.DoesNotContain("Object reference", zpravy[0]);
            Assert.True(DateTime.Now - t0 < TimeSpan.FromSeconds(31));
            // The wait lasts at least two seconds after both workers start and until both are
            // idle, so a late message from either would be caught.
            var konec = DateTime.Now.AddSeconds(2);
            zpravy = await Klik(() => { F.backgroundWorker1.RunWorkerAsync(); F.backgroundWorkerCheckUpdates.RunWorkerAsync(); },
                hotovo: () => DateTime.Now > konec && !F.backgroundWorker1.IsBusy && !F.backgroundWorkerCheckUpdates.IsBusy);
            Assert.Empty(zpravy);
            Assert.False(fx.Ui(() => F.lblNews.Visible));
        }

        /// <summary>
        /// Read from a new DbLite rather than the form's settings object, so asserts see what was
        /// actually stored.
        /// </summary>
        static Settings Ulozeny(string jmeno) => new DbLite().ReadProfileByName(jmeno);
        static List<string> Profily() => F.CmbProfiles.Items.Cast<object>().Select(o => o.ToString()).ToList();
        const string Vychozi = "Výchozí nastavení";

        [Fact]
        public async Task ProfilesNewColourSaveSwitchDefaultReadDelete()
        {
            // Random suffix so reruns never meet a profile saved by an earlier run.
            string jmeno = "Pobočka " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var z = await Klik(() => { F.txtSettingsName.Text = jmeno; Call(F, "BtnSaveSettings_Click"); }, zprav: 1, hotovo: () => Profily().Contains(jmeno));
            Assert.Equal("Profil '" + jmeno + "' byl uložen.", z.Single());
            Assert.False(fx.Ui(() => Ulozeny(jmeno)).IsProfileDefault);

            // Colours compare by ToArgb because Color equality also compares names, and named
            // DarkGreen differs from the same ARGB built another way.
            await Klik("BtnSettingsColor_Click", barva: Color.DarkGreen, hotovo: () => F.BackColor.ToArgb() == Color.DarkGreen.ToArgb());
            // Saving under the same name again updates instead of creating, as the message shows.
            z = await Klik(() => { F.txtSettingsName.Text = jmeno; Call(F, "BtnSaveSettings_Click"); }, zprav: 1);
            Assert.Equal("Profil '" + jmeno + "' byl aktualizován.", z.Single());

            // switching in the combo loads the other profile with its colour
            await Klik(() => F.CmbProfiles.SelectedItem = Vychozi, hotovo: () => F.SetObj.ProfileName == Vychozi && F.CmbProfiles.Enabled);
            Assert.NotEqual(Color.DarkGreen.ToArgb(), fx.Ui(() => F.BackColor.ToArgb()));
            // The wait also needs the combo enabled again, taken here as the end of loading before
            // colours are read.
            await Klik(() => F.CmbProfiles.SelectedItem = jmeno, hotovo: () => F.SetObj.ProfileName == jmeno && F.CmbProfiles.Enabled);
            Assert.Equal(Color.DarkGreen.ToArgb(), fx.Ui(() => F.lblActualSettingsName.ForeColor.ToArgb()));
            Assert.Contains("PROFIL: " + jmeno + ";", fx.Ui(() => F.Text));

            // Default, read and delete act on the item selected in lstSettingList, not on the
            // combo.
            fx.Ui(() => F.lstSettingList.SelectedItem = jmeno);
            z = await Klik("BtnSetDefaultSettitngs_Click", zprav: 1);
            Assert.Equal("Profil '" + jmeno + "' byl označen jako výchozí.", z.Single());
            Assert.True(fx.Ui(() => Ulozeny(jmeno)).IsProfileDefault);
            // Marking one profile default clears the flag on the built-in one.
            Assert.False(fx.Ui(() => Ulozeny(Vychozi)).IsProfileDefault);

            // read the default one without saving the current one first
            fx.Ui(() => F.lstSettingList.SelectedItem = Vychozi);
            // No answers the question about saving the current profile first; zprav: 2 counts that
            // question plus the confirmation, which comes last.
            z = await Klik("BtnReadSettings_Click", DialogResult.No, zprav: 2, hotovo: () => F.SetObj.ProfileName == Vychozi);
            Assert.Equal("Profil '" + Vychozi + "' byl načten.", z.Last());

            // the built-in profile cannot go; deleting the default one hands "default" back to it
            z = await Klik("BtnDeleteSettings_Click", zprav: 1);
            // Vychozi is still selected, so deleting is refused with a single message.
            Assert.Equal("Tento profil nelze smazat ani změnit.", z.Single());
            fx.Ui(() => F.lstSettingList.SelectedItem = jmeno);
            // Two messages: the confirmation, answered Yes, and the result.
            z = await Klik("BtnDeleteSettings_Click", zprav: 2, hotovo: () => !Profily().Contains(jmeno));
            Assert.Equal("Profil '" + jmeno + "' byl smazán.", z.Last());
            Assert.Null(fx.Ui(() => Ulozeny(jmeno)));
            Assert.True(fx.Ui(() => Ulozeny(Vychozi)).IsProfileDefault);
        }

        [Fact]
        public async Task CsvAutomatStopsDuringTheRepeatInterval()
        {
            await NactiDvanactObjednavek();
            // 600 far exceeds the three seconds waited below, so the stop lands while the automat
            // waits between runs.
            fx.Ui(() => F.TxtCSVRepeatInterval.Value = 600);
            var start = DateTime.Now;
            // Starting shows no box within three seconds; the lists are joined so Single proves
            // one message in all.
            var z = await Klik("BtnCSVReadOrdersAutomat_Click", hotovo: () => DateTime.Now - start > TimeSpan.FromSeconds(3));
            z.AddRange(await Klik("BtnCSVReadOrdersAutomatStop_Click", zprav: 1));
            Assert.StartsWith("Došlo k ručnímu přerušení automatického zpracování CSV souboru", z.Single());
        }

        /// <summary>Lets the form's closing run (as the close button or Application.Exit would) but keeps the shared
        /// program open, then renews what closing disposed.</summary>
        async Task<List<string>> Zavri(Action akce, string soubor = null, int zprav = 0)
        {
            FormClosingEventHandler zrus = (s, e) => e.Cancel = true;
            // Kept because closing sets DbObj to null, which is what Zavri's hotovo waits for.
            Db db = fx.Ui(() => F.DbObj);
            fx.Ui(() => F.FormClosing += zrus);
            try { return await Klik(akce, soubor: soubor, zprav: zprav, hotovo: () => F.DbObj == null); }
            finally
            {
                fx.Ui(() =>
                {
                    F.FormClosing -= zrus;
                    F.DbObj = db; // closing only closed its files
                    // Rebuilds BBotObj for the same API version it had before closing.
                    F.NastavBBotObjPodleVerzeApi(F.BBotObj is BalikobotV2);
                    // A new RestClient is put into the private field by reflection.
                    typeof(BalikobotForm).GetField("_GlobalRestClient", All).SetValue(F, new RestSharp.RestClient());
                    // Reset so later closes do not skip saving settings.
                    F.DontSaveSettingsOnFormClose = false;
                });
            }
        }

        [Fact]
        public async Task SettingsFileExportedAndImportedBack()
        {
            string soubor = Temp("nastaveni.db");
            // One message confirms the export to soubor.
            var z = await Klik("BtnSaveSettingsToFIle_Click", soubor: soubor, zprav: 1);
            Assert.Equal("Soubor s nastavením byl uložen do: " + soubor, z.Single());

            // a profile made after the export is gone once the file is imported
            string pozdejsi = "Po exportu " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Saved straight to the database after the export, so only the import can remove it.
            fx.Ui(() => F.DbObj.SaveSettings(new Settings { UserId = 1, ProfileName = pozdejsi }, false));
            Assert.NotNull(fx.Ui(() => Ulozeny(pozdejsi)));
            // Path of the live settings database, which the import overwrites.
            string zivy = fx.Ui(() => F.DbObj.GetSettingsDbFilename());
            // Import goes through Zavri because it ends by closing the form; it waits for DbObj to
            // turn null.
            z = await Zavri(() => Call(F, "BtnLoadSettingsFromFile_Click"), soubor, 1);
            Assert.StartsWith("Soubor s nastavením byl nahrán a uložen do: " + zivy, z.First());
            // Byte equality shows the imported file replaced the live database whole.
            Assert.Equal(File.ReadAllBytes(soubor), File.ReadAllBytes(zivy));
            Assert.Null(fx.Ui(() => Ulozeny(pozdejsi)));
            Assert.Contains(Vychozi, fx.Ui(() => new DbLite().ReadAllProfiles(1)).Select(p => p.ProfileName));
        }

        [Fact]
        public async Task GridSearchPagingTickFiltersAndRowButtons()
        {
            await NactiDvanactObjednavek();
            // moving to the last column scrolls sideways and leaves row 0 ticked; reloading then paints the emptied grid
            fx.Ui(() => F.dataGridTable.CurrentCell = F.dataGridTable["mobile_id", 1]);
            Assert.True(fx.Ui(() => (bool)F.dataGridTable["order_check", 0].Value));
            await NactiDvanactObjednavek();
            // Ten rows per page splits 12 orders into MF-01..MF-10 and MF-11..MF-12, hence " z 2".
            fx.Ui(() => F.toolStripCmbPageSize.SelectedItem = "10");
            Assert.Equal(Enumerable.Range(1, 10).Select(i => $"MF-{i:00}"), fx.Ui(Viditelne));
            Assert.Equal(" z 2", fx.Ui(() => F.toolStripPagesCnt.Text));
            // OnKeyDown is called directly with Control held; as asserted, Ctrl+N turns to the
            // next page and Ctrl+F back to the first.
            Action<Keys> klavesa = k => fx.Ui(() => Call(F, "OnKeyDown", new KeyEventArgs(Keys.Control | k)));
            klavesa(Keys.N);
            Assert.Equal(new[] { "MF-11", "MF-12" }, fx.Ui(Viditelne));
            klavesa(Keys.F);
            Assert.Equal("1", fx.Ui(() => F.toolStripActualPage.Text));

            // search box: Enter finds the row and turns to its page, also back to page 1
            Func<string, Task<string>> hledej = async text =>
            {
                // Enter in the search box starts the search; the 300 ms pause lets the page turn
                // and selection settle before reading.
                await Klik(() => { F.TxtSearchGrid.Text = text; Call(F, "TxtSearchGrid_KeyDown", F.TxtSearchGrid, new KeyEventArgs(Keys.Return)); });
                await Task.Delay(300);
                // Answers "order@page", or empty when not exactly one row is selected.
                return fx.Ui(() => F.dataGridTable.SelectedRows.Count == 1 ? (string)F.dataGridTable.SelectedRows[0].Cells["order_nr"].Value + "@" + F.toolStripActualPage.Text : "");
            };
            // "mf-12" finds MF-12, so the search ignores case.
            Assert.Equal("MF-12@2", await hledej("mf-12"));
            Assert.Equal("MF-01@1", await hledej("MF-01"));

            // untick all on the page by the header box, tick one row
            fx.Ui(() => F.dataGridTable.Controls.OfType<CheckBox>().First().Checked = false);
            // The header box unticks only the 10 rows of page 1; MF-11 and MF-12 stay ticked,
            // hence 2.
            Assert.Equal(2, fx.Ui(() => F.ListOfRecords.Values.Count(r => r.Checked)));
            // Grid row 4 is MF-05, found in the record list by its order number.
            fx.Ui(() => F.dataGridTable["order_check", 4].Value = true);
            Assert.True(fx.Ui(() => F.ListOfRecords.Values.Single(r => r.PohodaNumber == "MF-05").Checked));

            // filter: only parcels with labels (none yet), then all again
            fx.Ui(() => F.ChkMainGridShowOnlyWithoutLabel.CheckState = CheckState.Indeterminate);
            // Indeterminate shows only parcels with labels; none have one yet, so nothing is
            // visible.
            Assert.Empty(fx.Ui(Viditelne));
            Assert.Equal("Zásilky se štítky", fx.Ui(() => F.ChkMainGridShowOnlyWithoutLabel.Text));
            fx.Ui(() => F.ChkMainGridShowOnlyWithoutLabel.CheckState = CheckState.Unchecked);
            // Unchecked shows page 1's ten rows again.
            Assert.Equal(10, fx.Ui(Viditelne).Count);

            // row buttons: parameters opens the parcel dialog, "Odebrat" removes the row after asking
            int sloupec(string n) => fx.Ui(() => F.dataGridTable.Columns[n].Index);
            var z = await Klik(() => Call(F, "dataGridTable_CellContentClick", F.dataGridTable, new DataGridViewCellEventArgs(sloupec("parameters"), 0)), zprav: 1);
            // The timer records the options dialog's name and closes it.
            Assert.Equal("OptionsDialog", z.Single());
            // Row 1 is MF-02; after Yes the grid shrinks from 12 rows to 11.
            z = await Klik(() => Call(F, "dataGridTable_CellContentClick", F.dataGridTable, new DataGridViewCellEventArgs(sloupec("delete_row"), 1)), zprav: 1, hotovo: () => F.dataGridTable.Rows.Count == 11);
            Assert.StartsWith("Opravdu chcete smazat řádek z tabulky?", z.Single());
            Assert.DoesNotContain("MF-02", fx.Ui(() => F.dataGridTable.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["order_nr"].Value).ToList()));
        }

        [Fact]
        public async Task TickedRowsExportToXlsxAndCsv()
        {
            await NactiDvanactObjednavek();
            fx.Ui(() =>
            {
                // Unticks page 1, then ticks grid rows 2 and 6, which are MF-03 and MF-07.
                F.dataGridTable.Controls.OfType<CheckBox>().First().Checked = false;
                F.dataGridTable["order_check", 2].Value = true;
                F.dataGridTable["order_check", 6].Value = true;
            });
            string xlsx = Temp("zasilky.xlsx"), csv = Temp("zasilky.csv");
            // FilterIndex 1 picks the xlsx output, 2 below picks CSV.
            fx.Ui(() => F.saveFileDialog1.FilterIndex = 1);
            var z = await Klik("BtnExportXls_Click", soubor: xlsx, zprav: 1);
            Assert.Equal("Informace o zásilkách uloženy do souboru " + xlsx + ".", z.Single());
            using (var wb = new XLWorkbook(xlsx))
            {
                var ws = wb.Worksheet("Zasilky");
                Assert.Equal("Číslo", ws.Cell(1, 1).GetString());
                // Row 1 is the header, so data rows start after it.
                Assert.Equal(new[] { "MF-03", "MF-07" }, ws.RowsUsed().Skip(1).Select(r => r.Cell(1).GetString()));
            }

            fx.Ui(() => F.saveFileDialog1.FilterIndex = 2);
            z = await Klik("BtnExportXls_Click", soubor: csv, zprav: 1);
            Assert.Equal("Informace o zásilkách uloženy do souboru " + csv + ".", z.Single());
            string[] radky = File.ReadAllLines(csv);
            Assert.StartsWith("Číslo;", radky[0]);
            // CSV fields are quoted and the first column is the order number.
            Assert.Equal(new[] { "\"MF-03\"", "\"MF-07\"" }, radky.Skip(1).Select(r => r.Split(';')[0]));
            Assert.Contains("\"Zákazník 3\"", radky[1]);
        }

        [Fact]
        public async Task ClosingSavesTheProfileAndRotatesSettingsBackups()
        {
            string hodnota = "zavreni-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string jmeno = fx.Ui(() => F.SetObj.ProfileName);
            string zivy = fx.Ui(() => F.DbObj.GetSettingsDbFilename());
            // A marker backup is written first so rotation is visible: on close it moves to .bkp02
            // and a copy of the live file becomes .bkp01.
            File.WriteAllText(zivy + ".bkp01", "predchozi zaloha");
            string puvodni = fx.Ui(() => F.txtPohodaName.Text);
            fx.Ui(() => F.txtPohodaName.Text = hodnota);
            try
            {
                // F.Close runs the real closing path; Zavri cancels the close and restores the
                // form.
                await Zavri(() => F.Close());
                // The text box value is stored in the profile under its control name.
                Assert.Equal(hodnota, fx.Ui(() => Ulozeny(jmeno)).PohodaSettings["txtPohodaName"]);
                Assert.Equal("predchozi zaloha", File.ReadAllText(zivy + ".bkp02"));
                Assert.Equal(File.ReadAllBytes(zivy), File.ReadAllBytes(zivy + ".bkp01"));
                // the user settings saved with it keep the values nobody changed (Mono wrote them empty)
                Assert.Equal("https://updates.example/instal/", fx.Ui(() => { Properties.Settings.Default.Reload(); return Properties.Settings.Default.UpdateServerUrl; }));
            }
            finally { fx.Ui(() => F.txtPohodaName.Text = puvodni); }
        }
    }
}
