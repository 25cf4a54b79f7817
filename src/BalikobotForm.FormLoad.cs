/*
 * Runs when the main form loads and prepares the whole application before any user action. First
 * it stops the process if the version's validity date has passed, then fills every combobox from
 * fixed dictionaries, the saved application settings and the available COM ports. Next it loads
 * the settings profiles, makes sure one of them is the default, and moves each profile's embedded
 * data into files or loads it from files into GlobalExternalBalikobotData. When arguments were
 * passed, it runs one command-line job, prints the result to the console and usually closes the
 * form. Otherwise it starts the backup timer, the background workers and the web server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommandLine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;



namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Because the handler is async void, each await hands control back to the message loop, so
        /// the form can appear before loading finishes. Exceptions that escape it are raised on the
        /// UI synchronization context, not returned to a caller.
        /// </summary>
        private async void BalikobotForm_Load(object sender, EventArgs e)
        {
            // The expiry check comes before any other setup, so an expired build touches no
            // settings, database or ports. Environment.Exit ends the process at once, and nothing
            // after this block runs.
            if (DateTime.Now > Consts.EXPIRATION_DATE)
            {
                // Check if started from command line
                if (Environment.GetCommandLineArgs().Length > 1)
                {
                    // Element 0 of GetCommandLineArgs is the executable itself, so more than one
                    // element means real arguments were given. In that case the expiry is recorded
                    // through Functions.ZapisNeosetrenouChybu and no dialog is shown, so a
                    // scheduled run cannot block waiting for a click.
                    Functions.ZapisNeosetrenouChybu(new Exception("Vypršela doba pro použití této verze aplikace (" + Consts.EXPIRATION_DATE.ToShortDateString() + "), nainstalujte novější verzi. Spuštění z příkazové řádky se ukončilo bez dialogu."), "Expirace aplikace");
                    Environment.Exit(1);
                }

                // The download address ends in x64 or x86 depending on whether the current process
                // is 64-bit, so the offered installer matches the running build.
                string Adresa = "https://update.example/instal/stahnout.php?soubor=" + (Environment.Is64BitProcess ? "x64" : "x86");
                if (MessageBox.Show("Vypršela doba pro použití této verze aplikace: " + Consts.EXPIRATION_DATE.ToShortDateString() + ". Prosím stáhněte si novější verzi z " + Adresa + Environment.NewLine + "Chcete ukončit program a stáhnout novou verzi?" + Environment.NewLine + Environment.NewLine + "ANO - program se ukončí a nabídne se stažení aktuální verze, kterou si po stažení nainstalujete." + Environment.NewLine + "NE - program se ukončí.", "Expirace aplikace", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    // Process.Start with an address opens it in the system's default handler,
                    // usually the browser. The exit below still follows.
                    System.Diagnostics.Process.Start(Adresa);
                }
                // The process exits with code 1 whichever button was chosen.
                Environment.Exit(1);
            }

            // System.Text.Encoding'u nenajde bez tohoto
            // https://stackoverflow.com/questions/50858209/system-notsupportedexception-no-data-is-available-for-encoding-1250
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); // Mono has the code pages itself; the provider asks Windows (GetCPInfoExW) and breaks HttpListener

            Version version = (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(BalikobotForm).Assembly).GetName().Version; // no entry assembly when hosted (tests)
            lblVersion.Text = version.Major + "." + version.Minor + "." + version.Build + (Environment.Is64BitProcess ? " (64bit)" : " (32bit)");

            lblVersionValidTo.Text = Consts.EXPIRATION_DATE.ToShortDateString();

            // The licence admin group starts hidden. Nothing in this handler shows it again.
            GrpLicenceBaseAdmin.Visible = false;

            // IsRunFromCommandLine is reset here and set below. Later it decides whether error
            // dialogs, the backup timer, the background workers and the web server run at all.
            IsRunFromCommandLine = false;
            List<string> CommandLineArgs = new List<string>();
            try
            {
                CommandLineArgs = Environment.GetCommandLineArgs().ToList();
                // The count includes the executable path at index 0, so a count of exactly 1 means
                // a plain interactive start.
                if (CommandLineArgs != null && CommandLineArgs.Count() > 1)
                {
                    IsRunFromCommandLine = true; // bude se to pouzivat pro detekci, zda zobrazit nektera hlaseni
                }
            }
            catch (Exception ex)
            {
                // If the arguments cannot be read, the failure is only printed and the application
                // continues as an interactive start.
                Console.WriteLine(ex.Message);
            }


            // The application-settings block fills the update, backup, data-deletion, user and
            // web-server controls. Each combobox is first filled from its dictionary and only then
            // set to the stored value, because a value can only be selected once it exists in the
            // list.
            if (Properties.Settings.Default != null)
            {
                // Nastaveni aplikace
                ChkSettingsCheckUpdatesAfterStart.Checked = Properties.Settings.Default.UpdateCheckAfterStart;
                Functions.FillComboboxFromDict(CmbSettingsUpdatesInterval, Consts.AppUpdateInterval);
                Functions.SetValueInCombobox(CmbSettingsUpdatesInterval, Properties.Settings.Default.UpdateInterval.ToString(), true);

                ChkDatafilesAutomaticBackup.Checked = Properties.Settings.Default.BackupDatadirsIntervalEnabled;
                TxtDatafilesBackupDir.Text = Properties.Settings.Default.BackupDatadirsTargetDir;
                Functions.FillComboboxFromDict(CmbDatafilesBackupInterval, Consts.DatafilesBackupIntervalDict);
                Functions.SetValueInCombobox(CmbDatafilesBackupInterval, Properties.Settings.Default.BackupDatadirsInterval.ToString(), true);

                Functions.FillComboboxFromDict(CmbDatafilesDeleteDataInterval, Consts.DatafilesDeleteDataDict);
                Functions.SetValueInCombobox(CmbDatafilesDeleteDataInterval, Properties.Settings.Default.DeleteDatabaseInterval.ToString(), true);

                // The cloud deletion combobox starts from the same DeleteDatabaseInterval setting
                // as the data-file deletion combobox above, so both show the same interval after
                // load.
                Functions.FillComboboxFromDict(CmbCloudDeleteDataInterval, Consts.DatafilesDeleteDataDict);
                Functions.SetValueInCombobox(CmbCloudDeleteDataInterval, Properties.Settings.Default.DeleteDatabaseInterval.ToString(), true);

                // These controls are reached through Program.frm1 rather than through this
                // instance.
                Program.frm1.ChkUsersShowUserDialog.Checked = Properties.Settings.Default.UsersShowUsersDialog;
                // The null-conditional operator makes a missing list count as empty, so a null
                // collection falls into the else branch and clears the text box.
                if (Properties.Settings.Default.UsersUsersList?.Count > 0)
                {
                    // Stored users are joined one per line and empty entries are skipped. For
                    // example, ["anna", "", "petr"] becomes "anna", newline, "petr", newline, with
                    // a trailing line break after the last name.
                    StringBuilder UserList = new StringBuilder();
                    foreach (string user in Properties.Settings.Default.UsersUsersList)
                    {
                        if (!string.IsNullOrEmpty(user))
                        {
                            UserList.AppendLine(user);
                        }
                    }

                    Program.frm1.TxtUsersList.Text = UserList.ToString();
                }
                else
                {
                    Program.frm1.TxtUsersList.Text = "";
                }

                // The port is stored as a number and shown as text. The plussystem branch below
                // parses this text back with int.TryParse.
                Program.frm1.TxtExpeditionWebserverPort.Text = Properties.Settings.Default.WebServerPort.ToString();
                Program.frm1.ChkExpeditionWebserverLogging.Checked = Properties.Settings.Default.WebServerLogging;
            }

            // The fills from here on do not depend on the saved application settings, so they run
            // even when Properties.Settings.Default is null.
            Functions.FillComboboxFromDict(CmbLicenseCheckExpirationInterval, Consts.LicenceExpirationInterval);
            Functions.FillComboboxFromDict(CmbDataSource, Consts.DataSourcesDict);

            Functions.FillComboboxFromDict(CmbRetailysDatesInterval, Retailys.RetailysDatesIntervalDict);
            Functions.FillComboboxFromDict(CmbFlexiBeeDatesInterval, FlexiBee.FlexiBeeDatesIntervalDict);
            Functions.FillComboboxFromDict(CmbShoptetDatesInterval, Shoptet.ShoptetDatesIntervalDict);
            // Weby24, Upgates, Cyrilor and BL reuse the Shoptet date-interval list, so changing
            // that dictionary changes all five comboboxes.
            Functions.FillComboboxFromDict(CmbWeby24DatesInterval, Shoptet.ShoptetDatesIntervalDict);
            Functions.FillComboboxFromDict(CmbUpgatesDatesInterval, Shoptet.ShoptetDatesIntervalDict);
            Functions.FillComboboxFromDict(CmbCyrilorDatesInterval, Shoptet.ShoptetDatesIntervalDict);
            Functions.FillComboboxFromDict(CmbBLDatesInterval, Shoptet.ShoptetDatesIntervalDict);
            // Each remaining data source gets its own date-interval dictionary, so these lists can
            // differ from the shared one above.
            Functions.FillComboboxFromDict(CmbMoneyS3DatesInterval, MoneyS3.DatesIntervalDict);
            Functions.FillComboboxFromDict(CmbMoneyS3UserFields, MoneyS3.UzivatelskaPoleNamesDict);
            Functions.FillComboboxFromDict(CmbMoneyS4DatesInterval, MoneyS4.DatesIntervalDict);
            Functions.FillComboboxFromDict(CmbAutomatCheckStatusesDatesInterval, Consts.AutomatDatesIntervalDict);
            // The status-check and send-data agenda comboboxes, and the two record-loading ones
            // below, are all filled from Consts.AgendaTypesDict, so they offer the same agenda
            // choices.
            Functions.FillComboboxFromDict(CmbAutomatCheckStatusesAgenda, Consts.AgendaTypesDict);
            Functions.FillComboboxFromDict(CmbPohodaIntNoteDataSources, Consts.PohodaIntNoteDataSourcesDict);
            Functions.FillComboboxFromDict(CmbAutomatSendDataDatesInterval, Consts.AutomatSendDataDatesIntervalDict);
            Functions.FillComboboxFromDict(CmbAutomatSendDataAgenda, Consts.AgendaTypesDict);
            Functions.FillComboboxFromDict(CmbAutomatSendDataFilter, Consts.AutomatSendDataFilterDict);
            Functions.FillComboboxFromDict(CmbLoadLabelsFilterType, Consts.LabelsTypeFilterDict);

            // DataSource is cleared before Items.Clear because WinForms does not allow the item
            // collection of a data-bound ComboBox to be changed. The BindingSource over a
            // dictionary exposes KeyValuePair items, so the text shows Value and SelectedValue
            // returns Key.
            CmbSmsSenderIdentification.DataSource = null;
            CmbSmsSenderIdentification.Items.Clear();
            CmbSmsSenderIdentification.DataSource = new BindingSource(Consts.SmsSenderIdentificationDict, null);
            CmbSmsSenderIdentification.DisplayMember = "Value";
            CmbSmsSenderIdentification.ValueMember = "Key";


            // The currency and country lists are fixed to two entries each, and the first entry,
            // CZK or CZ, is preselected.
            CmbCurrencies.Items.Clear();
            CmbCurrencies.Items.Add("CZK");
            CmbCurrencies.Items.Add("EUR");
            CmbCurrencies.SelectedIndex = 0;

            CmbCountries.Items.Clear();
            CmbCountries.Items.Add("CZ");
            CmbCountries.Items.Add("SK");
            CmbCountries.SelectedIndex = 0;

            Functions.FillComboboxFromDict(CmbMiscLoadRecordFromDefaultAgenda, Consts.AgendaTypesDict);
            Functions.FillComboboxFromDict(CmbMiscLoadRecordFromDefaultAgenda2, Consts.AgendaTypesDict);

            // This combobox is bound directly, like the SMS sender one, rather than filled through
            // Functions.FillComboboxFromDict.
            CmbAutomaticDownloadShippersDataInterval.DataSource = null;
            CmbAutomaticDownloadShippersDataInterval.Items.Clear();
            CmbAutomaticDownloadShippersDataInterval.DataSource = new BindingSource(Consts.ShippersDataDownloadTimeDict, null);
            CmbAutomaticDownloadShippersDataInterval.DisplayMember = "Value";
            CmbAutomaticDownloadShippersDataInterval.ValueMember = "Key";

            // The product-list and order-list download intervals come from their own dictionaries,
            // separate from the date-interval lists above.
            Functions.FillComboboxFromDict(CmbShoptetProductListUpdateInterval, Shoptet.ShoptetProductlistDownloadTimeDict);
            Functions.FillComboboxFromDict(CmbShoptetOrdersListUpdateInterval, Shoptet.ShoptetOrdersListDownloadTimeDict);


            // COM porty
            try
            {
                // The port dictionary maps each port name to the text shown in the list. For
                // example, COM3 maps to "COM3 - " followed by the first device caption that
                // contains "COM3".
                Dictionary<string, string> dict = new Dictionary<string, string>();
                // When no port exists, the dictionary stays empty and both port comboboxes keep
                // whatever they held before.
                string[] ports = SerialPort.GetPortNames();
                if (ports != null && ports.Count() > 0)
                {
                    try
                    {
                        // The WMI query reads Plug and Play devices whose caption contains "(COM",
                        // which is how Windows labels devices that have a serial port.
                        using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("SELECT Name,Caption FROM Win32_PnPEntity WHERE Caption like '%(COM%'"))
                        {
                            // The ToList call reads the WMI results while the searcher is still
                            // open. The Select over that list is evaluated later, inside the same
                            // using block, when portList2 is built.
                            IEnumerable<string> portList = managementObjectSearcher.Get().Cast<ManagementBaseObject>().ToList().Select(p => p["Caption"].ToString());
                            // When no caption contains the port name, FirstOrDefault yields null
                            // and the label ends in "COM3 - " with nothing after it.
                            List<string> portList2 = ports.Select(n => n + " - " + portList.FirstOrDefault(s => s.Contains(n))).ToList();

                            // portList2 was built from ports in the same order, so index y pairs
                            // each port name with its own label.
                            for (int y = 0; y < ports.Count(); y++)
                            {
                                dict[ports[y]] = portList2[y];
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any WMI failure falls back to showing the bare port names, with each
                        // name as both key and display text.
                        dict = ports.ToDictionary(key => key, value => value);
                    }
                }

                // The scanner and scale comboboxes each get their own BindingSource over the same
                // dictionary. Each BindingSource keeps its own current position, so choosing a
                // port in one list does not change the other.
                if (dict != null && dict.Count() > 0)
                {
                    CmbSerialScannerPort.DataSource = null;
                    CmbSerialScannerPort.Items.Clear();
                    CmbSerialScannerPort.DataSource = new BindingSource(dict, null);
                    CmbSerialScannerPort.DisplayMember = "Value";
                    CmbSerialScannerPort.ValueMember = "Key";

                    CmbScalePort.DataSource = null;
                    CmbScalePort.Items.Clear();
                    CmbScalePort.DataSource = new BindingSource(dict, null);
                    CmbScalePort.DisplayMember = "Value";
                    CmbScalePort.ValueMember = "Key";
                }

            }
            catch (Exception Ex)
            {
                // This dialog is shown even when the application was started from the command
                // line.
                MessageBox.Show("Nepodařil se načíst seznam COM portů." + Environment.NewLine + "Chyba: " + Ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Line endings use the shared fill helper. The serial settings below are bound
            // directly.
            Functions.FillComboboxFromDict(CmbLineEndingsSerialport, Consts.LineEndingsSerialport);

            // The parity, baud rate, data bits and stop bits lists are each bound twice, once for
            // the scanner and once for the scale. The pairs share the Consts.Scanner* dictionaries
            // but use separate BindingSources, so the two devices can be configured independently.
            CmbSerialScannerParity.DataSource = null;
            CmbSerialScannerParity.Items.Clear();
            CmbSerialScannerParity.DataSource = new BindingSource(Consts.ScannerParity, null);
            CmbSerialScannerParity.DisplayMember = "Value";
            CmbSerialScannerParity.ValueMember = "Key";

            CmbScaleParity.DataSource = null;
            CmbScaleParity.Items.Clear();
            CmbScaleParity.DataSource = new BindingSource(Consts.ScannerParity, null);
            CmbScaleParity.DisplayMember = "Value";
            CmbScaleParity.ValueMember = "Key";

            CmbSerialScannerBaudRates.DataSource = null;
            CmbSerialScannerBaudRates.Items.Clear();
            CmbSerialScannerBaudRates.DataSource = new BindingSource(Consts.ScannerBaudRate, null);
            CmbSerialScannerBaudRates.DisplayMember = "Value";
            CmbSerialScannerBaudRates.ValueMember = "Key";

            CmbScaleBaudRates.DataSource = null;
            CmbScaleBaudRates.Items.Clear();
            CmbScaleBaudRates.DataSource = new BindingSource(Consts.ScannerBaudRate, null);
            CmbScaleBaudRates.DisplayMember = "Value";
            CmbScaleBaudRates.ValueMember = "Key";

            CmbSerialScannerDataBits.DataSource = null;
            CmbSerialScannerDataBits.Items.Clear();
            CmbSerialScannerDataBits.DataSource = new BindingSource(Consts.ScannerDataBits, null);
            CmbSerialScannerDataBits.DisplayMember = "Value";
            CmbSerialScannerDataBits.ValueMember = "Key";

            CmbScaleDataBits.DataSource = null;
            CmbScaleDataBits.Items.Clear();
            CmbScaleDataBits.DataSource = new BindingSource(Consts.ScannerDataBits, null);
            CmbScaleDataBits.DisplayMember = "Value";
            CmbScaleDataBits.ValueMember = "Key";

            CmbSerialScannerStopBits.DataSource = null;
            CmbSerialScannerStopBits.Items.Clear();
            CmbSerialScannerStopBits.DataSource = new BindingSource(Consts.ScannerStopBits, null);
            CmbSerialScannerStopBits.DisplayMember = "Value";
            CmbSerialScannerStopBits.ValueMember = "Key";

            CmbScaleStopBits.DataSource = null;
            CmbScaleStopBits.Items.Clear();
            CmbScaleStopBits.DataSource = new BindingSource(Consts.ScannerStopBits, null);
            CmbScaleStopBits.DisplayMember = "Value";
            CmbScaleStopBits.ValueMember = "Key";

            // Only the scale has a device-type list. Its options come from
            // Consts.ScaleTypesDictionary.
            CmbScaleType.DataSource = null;
            CmbScaleType.Items.Clear();
            CmbScaleType.DataSource = new BindingSource(Consts.ScaleTypesDictionary, null);
            CmbScaleType.DisplayMember = "Value";
            CmbScaleType.ValueMember = "Key";

            // The window title repeats the validity date that the expiry check above compared
            // against.
            Text = "Balíkobot - tato verze aplikace je platná do " + Consts.EXPIRATION_DATE.ToShortDateString();

            // IsDefaultToSet records whether any profile is already marked as default. The profile
            // checks below use it to decide whether they still have to choose one.
            bool IsDefaultToSet = false;
            // The HourGlass object lives only for the duration of this block and is disposed when
            // it ends.
            using (HourGlass HG = new HourGlass())
            {
                // nacti nastaveni z db souboru
                SetLocalObj = DbObj.ReadLocalSettings();
                // When no local settings can be read, a new SettingsLocal with default values is
                // used, so FillSettingsToGUI always has an object to work with.
                if (SetLocalObj == null)
                {
                    SetLocalObj = new SettingsLocal();
                }
                SetLocalObj.FillSettingsToGUI();

                // Pokud neexistuje, tak ho vytvoř (databáze s nastavením a profily a databáze na doklady - když neexistuje, tak ji vytvoří)
                DbObj.CreateSettingsDbUsing(true);

                // This runs after CreateSettingsDbUsing, so it reflects the database file that is
                // actually in use.
                DisplayActualSettingsbFile();


                // nacti si profily a defaultni nastaveni
                ListOfProfiles = DbObj.ReadAllProfiles(1);
                // The cloud checkbox is only adjusted when the cloud settings are in use. The
                // profile list itself has already been read above.
                if (SettingsCloudPouzivamNastaveniZCloudu())
                {
                    NastavCheckboxProZapisSettingsDoCloudu();
                }

            }

            // A null result from ReadAllProfiles is turned into an empty list, so everything below
            // can use Count and foreach without null checks.
            if (ListOfProfiles == null)
            {
                ListOfProfiles = new List<Settings>(); // aby to na neco sahalo
            }
            // On a first start with no profiles, one default profile is created. Its four filter
            // objects each contain only the default filter name.
            if (ListOfProfiles.Count == 0)
            {
                // pokud neexistuje nastaveni v profilu, tak si vytvor nastaveni na preddefinovanych hodnotach
                SetObj = new Settings()
                {
                    UserId = 1,
                    ProfileName = "Výchozí nastavení",
                    PohodaOrderFilters = new Filter() { FilterNames = new List<string>() { Consts.DEFAULT_FILTER }, DefaultFilter = Consts.DEFAULT_FILTER },
                    PohodaInvoiceFilters = new Filter() { FilterNames = new List<string>() { Consts.DEFAULT_FILTER }, DefaultFilter = Consts.DEFAULT_FILTER },
                    PohodaVydejkyFilters = new Filter() { FilterNames = new List<string>() { Consts.DEFAULT_FILTER }, DefaultFilter = Consts.DEFAULT_FILTER },
                    RetailysOrderFilters = new FilterRetailys() { FilterNames = new List<string>() { Consts.DEFAULT_FILTER_RETAILYS }, DefaultFilter = Consts.DEFAULT_FILTER_RETAILYS },
                    IsProfileDefault = true
                };
                // A newly created profile has UseTalralioApiV2 switched on. Below, that flag
                // changes the key and file path used for its data.
                SetObj.OtherSettings.UseTalralioApiV2 = true;
                // The new profile is saved with true, while every other save in this method passes
                // false, and it is then added to the in-memory list.
                DbObj.SaveSettings(SetObj, true);
                ListOfProfiles.Add(SetObj);
            }

            // The loop stops at the first profile already marked as default, so any existing
            // choice is kept.
            foreach (Settings Profil in ListOfProfiles)
            {
                if (Profil.IsProfileDefault)
                {
                    IsDefaultToSet = true;
                    break;
                }
            }
            // When no profile is marked as default, the first profile is promoted only if none is
            // unnamed or already named "Výchozí nastavení". For example, profiles "A" and "B" make
            // "A" the default, while "A" and "" leave the choice to the loop below, which renames
            // "" and marks it.
            if (IsDefaultToSet == false && ListOfProfiles.Count > 0)
            {
                // žádný není nastavený
                // pokud neexistuje profil s vychozim jmenem, tak nastav na vychozi prvni profil

                if (!ListOfProfiles.Any(Profil => string.IsNullOrEmpty(Profil.ProfileName) || Profil.ProfileName == "Výchozí nastavení"))
                {
                    ListOfProfiles[0].IsProfileDefault = true;
                    IsDefaultToSet = true;

                    // The change is saved at once, so the choice is kept even if a later step
                    // fails.
                    DbObj.SaveSettings(ListOfProfiles[0], false);
                }
            }

            // DefaultSetName collects the default profile's name and is later passed to
            // FillComboboxWithProfiles.
            string DefaultSetName = "";

            // This maps each data key to an existing data file. Those files are read after the
            // loop and override the data taken from the profiles.
            Dictionary<string, string> DictionaryPrirazentByDictionarName = new Dictionary<string, string>();
            List<(string API, Dictionary<string, Shipper> BalikobotData, string RetDataConvert)> BalikobotDataLoadTasksResult = new List<(string API, Dictionary<string, Shipper> BalikobotData, string RetDataConvert)>();
            // This holds the timestamp of the data currently held in GlobalExternalBalikobotData
            // for each key, so that only newer profile data replaces it.
            Dictionary<string, DateTime> DictionaryPrirazentDT = new Dictionary<string, DateTime>();
            foreach (Settings Profil in ListOfProfiles)
            {
                // An unnamed profile is renamed to "Výchozí nastavení" and saved. This happens
                // before the name check on the next line, so the renamed profile can also become
                // the default there.
                if (string.IsNullOrEmpty(Profil.ProfileName))
                {
                    Profil.ProfileName = "Výchozí nastavení"; // pokud je nazev prazdny, tak nastav prednastavenou hodnotu
                    DbObj.SaveSettings(Profil, false); // uloz do db
                }

                if (Profil.ProfileName == "Výchozí nastavení")
                {
                    // IsDefaultToSet is not changed inside this loop.
                    if (IsDefaultToSet == false)
                    {
                        // pokud je vychozi a neni nastaveny default tak ho nastav
                        Profil.IsProfileDefault = true;
                        DbObj.SaveSettings(Profil, false); // uloz do db
                    }
                }

                // lstSettingList gets the profiles in list order. Its items later fill
                // CmbProfiles.
                lstSettingList.Items.Add(Profil.ProfileName);
                if (Profil.IsProfileDefault)
                {
                    SetObj = Profil;
                    // The chained assignment puts the default profile's name into the list
                    // selection, both labels and DefaultSetName. If several profiles are marked as
                    // default, the last one in the list wins, both here and in SetObj.
                    lstSettingList.SelectedItem = lblActualSettingsName.Text = TxtDefaultSettingsName.Text = DefaultSetName = Profil.ProfileName;
                }

                string BalikobotDataPouzitecnik = "";
                // The profile's data settings are looked up by the Name of the TxtBbApiName
                // control, so the saved dictionary is keyed by control names.
                if (Profil.BalikobotSettings != null && Profil.BalikobotSettings.ContainsKey(TxtBbApiName.Name))
                {
                    BalikobotDataPouzitecnik = Profil.BalikobotSettings[TxtBbApiName.Name] ?? "";
                }

                if (!string.IsNullOrEmpty(BalikobotDataPouzitecnik))
                {
                    // A profile without OtherSettings counts as not using UseTalralioApiV2. The
                    // same flag decides both the key and the file path.
                    bool UseApi2 = Profil.OtherSettings != null && Profil.OtherSettings.UseTalralioApiV2;
                    string Prirazeni = Functions.KlicCiselniku(BalikobotDataPouzitecnik, UseApi2);
                    string DataFilePath = DbObj.GetBBCiselnikFilePathComplete(BalikobotDataPouzitecnik, UseApi2);
                    // An existing file takes priority over the profile's data. Its path is only
                    // recorded here and the file is read concurrently after the save step.
                    if (File.Exists(DataFilePath))
                    {
                        // datovy soubor existuje, data se z nej nactou pozdeji
                        DictionaryPrirazentByDictionarName[Prirazeni] = DataFilePath;
                    }
                    else if (GlobalExternalBalikobotData.ContainsKey(Prirazeni))
                    {
                        // A later profile with the same key replaces the stored data only if it
                        // has data, a timestamp was recorded for the key in this loop, and its
                        // timestamp is newer. For example, a profile stamped 10:00 followed by one
                        // stamped 11:00 leaves the 11:00 data.
                        if (Profil.BalikobotData != null && Profil.BalikobotData.Count() > 0 && DictionaryPrirazentDT.ContainsKey(Prirazeni) && Profil.BalikobotDataDateTime > DictionaryPrirazentDT[Prirazeni])
                        {
                            // novejsi data z profilu nahradi drivejsi
                            GlobalExternalBalikobotData[Prirazeni] = Profil.BalikobotData;
                            DictionaryPrirazentDT[Prirazeni] = Profil.BalikobotDataDateTime;
                        }
                    }
                    else
                    {
                        // The first profile with a given key stores its data, which may be null,
                        // together with its timestamp.
                        GlobalExternalBalikobotData[Prirazeni] = Profil.BalikobotData;
                        DictionaryPrirazentDT[Prirazeni] = Profil.BalikobotDataDateTime;
                    }
                }
            }

            // BalikobotDataErrs gathers error texts from both the save step and the load step, one
            // per line, so they can be shown in a single dialog.
            string BalikobotDataErrs = "";
            // uloz data ciselniku z profilu do souboru
            if (GlobalExternalBalikobotData != null && GlobalExternalBalikobotData.Count() > 0)
            {
                using (HourGlass HG = new HourGlass())
                {
                    // Every entry in GlobalExternalBalikobotData is written to its own file at the
                    // same time, and Task.WhenAll waits for all of them. Each result pairs the key
                    // with an error text, which is empty on success.
                    ValueTuple<string, string>[] SaveBalikobotDataToFileTasksResult = await Task.WhenAll(GlobalExternalBalikobotData.Select(s =>
                    Functions.SaveBBDataToFile(s.Value, DbObj.GetBBCiselnikFilePathCompleteZKlice(s.Key), s.Key)));

                    if (SaveBalikobotDataToFileTasksResult != null && SaveBalikobotDataToFileTasksResult.Count() > 0)
                    {
                        // The tuple's first item is the key and the second is the error text
                        // returned by SaveBBDataToFile.
                        foreach ((string API, string Dict) in SaveBalikobotDataToFileTasksResult)
                        {
                            if (!string.IsNullOrEmpty(Dict))
                            {
                                // jsou nejake chyby
                                BalikobotDataErrs += Dict + Environment.NewLine;
                            }
                            else
                            {
                                // After a successful write, every profile whose setting value
                                // matches Functions.ApiZKliceCiselniku(API) drops its embedded
                                // data. Profiles whose write failed keep their copy.
                                ListOfProfiles.Where(Profil => Profil.BalikobotSettings != null && Profil.BalikobotSettings.ContainsKey(TxtBbApiName.Name) && Profil.BalikobotSettings[TxtBbApiName.Name] == Functions.ApiZKliceCiselniku(API)).ToList().ForEach(Profil =>
                                {
                                    Profil.BalikobotData = null; // data jsou ulozena v souboru, v profilu uz nejsou potreba
                                });

                            }
                        }

                        // The database is copied once, before the first SaveAllProfiles call that
                        // strips the data. Because the copy is skipped whenever the backup file
                        // exists, it keeps the first state that still had the embedded data.
                        string DbFileName = DbObj.GetSettingsDbFilename();
                        string BkpFileName = DbFileName + ".Ciselniky.bkp";
                        if (!File.Exists(BkpFileName))
                        {
                            // vytvoreni zalohy databaze pred ulozenim profilu
                            try
                            {
                                // A failed copy is ignored, and the profiles are saved anyway.
                                File.Copy(DbFileName, BkpFileName, true);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // ulozeni profilu do db
                        DbObj.SaveAllProfiles(ListOfProfiles, true);
                    }
                }
            }

            // nacti data ciselniku ze souboru
            if (DictionaryPrirazentByDictionarName != null && DictionaryPrirazentByDictionarName.Count() > 0)
            {
                using (HourGlass HG = new HourGlass())
                {
                    // The recorded files are read concurrently. Each result carries the key, the
                    // loaded dictionary and an error text.
                    BalikobotDataLoadTasksResult = (await Task.WhenAll(DictionaryPrirazentByDictionarName.Select(s => Functions.LoadBBDataFromFile(s.Value, s.Key))))?.ToList();

                    if (BalikobotDataLoadTasksResult != null && BalikobotDataLoadTasksResult.Count > 0)
                    {
                        foreach ((string API, Dictionary<string, Shipper> Dict, string RetData) in BalikobotDataLoadTasksResult)
                        {
                            if (!string.IsNullOrEmpty(RetData))
                            {
                                // jsou nejake chyby
                                BalikobotDataErrs += RetData + Environment.NewLine;
                            }
                            else
                            {
                                // Data loaded from a file overwrites any value for the same key
                                // that came from a profile.
                                GlobalExternalBalikobotData[API] = Dict;
                            }
                        }
                    }
                }
            }

            // zobraz chyby
            if (!string.IsNullOrEmpty(BalikobotDataErrs) && !IsRunFromCommandLine)
            {
                // The collected errors are shown only in interactive mode. From the command line
                // they are dropped silently.
                MessageBox.Show(BalikobotDataErrs, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Nastaveni ve formu
            // Profil
            int setedIndex = CmbProfiles.SelectedIndex;
            // setedIndex is captured before the fill. If the fill leaves the selection unchanged,
            // the selection event did not redraw the form, so FillFormsWithSettings is called
            // directly below.
            await Functions.FillComboboxWithProfiles(CmbProfiles, lstSettingList.Items.Cast<string>().ToList(), DefaultSetName);
            if (SetObj != null)
            {
                if (setedIndex == CmbProfiles.SelectedIndex)
                {
                    // Pokud byla shoda (tj. nebylo nastaveno nic ve funkci vyse), pak znovu prekresli zobrazeni
                    await SetObj.FillFormsWithSettings();
                }
            }
            else
            {
                // This fallback profile exists only in memory. It is neither saved nor added to
                // ListOfProfiles.
                SetObj = new Settings();
                SetObj.UserId = 1;
                SetObj.ProfileName = "Výchozí nastavení";
                SetObj.IsProfileDefault = true;
            }

            // doklady
            EnableFunctionsBasedOnDbDirs(SetObj.OrdersDbDir, SetObj.InvoicesDbDir, SetObj.VydejkyDbDir);

            EnableFunctionsBasedOnDataSource(SetObj.OtherSettings.ActualDataSource);

            Functions.FillComboboxFromDict(CmbAutomaty2Interval, Consts.Automaty2ActionsIntervalDict);

            // Automaty
            TxtAutomaty2MailBody.BodyBackgroundColor = Color.WhiteSmoke;
            Functions.FillComboboxFromDict(CmbAutomaty2ShipmentState, Balikobot.ShipmentStatusDict);

            // The grid and combobox handlers are attached only after all the filling above. The
            // changes made during loading therefore do not reach the handlers through these
            // subscriptions.
            dataGridTable.CellValueChanged += dataGridTable_CellValueChanged;
            FulltextCombobox.Zapoj(dataGridTable, "branch_id");

            dataGridTable.CurrentCellDirtyStateChanged += dataGridTable_CurrentCellDirtyStateChanged;
            dgvServicesMapping.CurrentCellDirtyStateChanged += dgvServicesMapping_CurrentCellDirtyStateChanged;

            // prihozeni sloupců u gridu
            DataGridViewColumnSelector CustomControl = new DataGridViewColumnSelector(dataGridTable);
            CustomControl.MaxHeight = 100;
            CustomControl.Width = 110;

            // Prihozeni u gridu
            DataGridViewColumnSelector CustomControl2 = new DataGridViewColumnSelector(dgvIndividiTable);
            CustomControl2.MaxHeight = 100;
            CustomControl2.Width = 110;

            // expedice atd.
            DataGridViewColumnSelector CustomControl3 = new DataGridViewColumnSelector(ExpeditionPicking.PickingGrid);
            CustomControl3.MaxHeight = 100;
            CustomControl3.Width = 110;


            // All the scale parameter controls, including the numeric interval, share a single
            // handler. Its EventHandler signature also fits ValueChanged.
            CmbScaleType.SelectedIndexChanged += DisableReadingTestDataAfterParametersChange_SelectedIndexChanged;
            CmbScalePort.SelectedIndexChanged += DisableReadingTestDataAfterParametersChange_SelectedIndexChanged;
            CmbScaleParity.SelectedIndexChanged += DisableReadingTestDataAfterParametersChange_SelectedIndexChanged;
            CmbScaleBaudRates.SelectedIndexChanged += DisableReadingTestDataAfterParametersChange_SelectedIndexChanged;
            CmbScaleDataBits.SelectedIndexChanged += DisableReadingTestDataAfterParametersChange_SelectedIndexChanged;
            CmbScaleStopBits.SelectedIndexChanged += DisableReadingTestDataAfterParametersChange_SelectedIndexChanged;
            TxtScaleInterval.ValueChanged += DisableReadingTestDataAfterParametersChange_SelectedIndexChanged;

            // The backup timer and backgroundWorker1 start only in interactive mode.
            if (!IsRunFromCommandLine)
            {
                // SelectedValue?.ToString() passes null when no interval is selected.
                StartDatafilesBackupTimer(ChkDatafilesAutomaticBackup.Checked, TxtDatafilesBackupDir.Text, CmbDatafilesBackupInterval.SelectedValue?.ToString());
                try
                {
                    // RunWorkerAsync throws InvalidOperationException if the worker is already
                    // busy. That exception and any other are ignored here.
                    backgroundWorker1.RunWorkerAsync();
                }
                catch (Exception)
                {
                }
            }

            try
            {
                // The jobs are chosen by a case-insensitive substring search over every argument,
                // including the executable path at index 0, and they are checked in the order
                // kontrolastavu, odeslatdata, plussystem. If none matches, the form simply stays
                // open, and the web server and update check below are skipped because
                // IsRunFromCommandLine is true.
                if (IsRunFromCommandLine)
                {
                    if (CommandLineArgs != null && CommandLineArgs.Any(str => str.IndexOf("kontrolastavu", StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        // kontrola stavu, napr. ink_kontrola_stavu.exe profil="Obchod 1" agenda="doklady" plus datum="11_"
                        string NewProfileValNonDefTest = Functions.FindArgumentByNameAndGetArgumentValue(CommandLineArgs, "profil");
                        // NastavProfilPodleJmena returns an empty string on success and an error
                        // text on failure. On failure the error is printed, passed to
                        // Functions.ZapisNeosetrenouChybu, and the form closes.
                        string ResultRetNonDefTest = await NastavProfilPodleJmena(NewProfileValNonDefTest);
                        if (!string.IsNullOrEmpty(ResultRetNonDefTest))
                        {
                            Console.WriteLine(ResultRetNonDefTest);
                            Functions.ZapisNeosetrenouChybu(new Exception(ResultRetNonDefTest), "Spuštění z příkazové řádky");
                            Close();
                        }
                        else
                        {

                            // je spuštění na kontrolu stavů
                            string Agenda = Functions.FindArgumentByNameAndGetArgumentValue(CommandLineArgs, "agenda");
                            if (!string.IsNullOrEmpty(Agenda))
                            {
                                // The agenda argument is matched against the combobox's display
                                // text. When nothing matches, the index is negative and the
                                // selection already on the form is kept.
                                int index = Functions.FindTextValueInKeyValueCombobox(CmbAutomatCheckStatusesAgenda, Agenda);
                                if (index >= 0)
                                {
                                    CmbAutomatCheckStatusesAgenda.SelectedIndex = index;
                                }
                            }

                            string Datum = Functions.FindArgumentByNameAndGetArgumentValue(CommandLineArgs, "datum");
                            if (!string.IsNullOrEmpty(Datum))
                            {
                                // The date argument is matched against the combobox keys, not the
                                // display text, so it takes values such as "11_".
                                int index = Functions.FindTextKeyInKeyValueCombobox(CmbAutomatCheckStatusesDatesInterval, Datum);
                                if (index >= 0)
                                {
                                    CmbAutomatCheckStatusesDatesInterval.SelectedIndex = index;
                                }
                            }


                            // The output shows the requested values next to the ones actually
                            // selected, so an unmatched argument can be seen in the console text.
                            string info = "Zadaný profil: " + NewProfileValNonDefTest + "; zadaná agenda: " + Agenda + "; zadaný interval: " + Datum + Environment.NewLine +
                                          "Použitý profil: " + CmbProfiles.SelectedItem + "; použitá agenda: " + CmbAutomatCheckStatusesAgenda.SelectedItem + "; použitý interval: " + CmbAutomatCheckStatusesDatesInterval.SelectedItem + Environment.NewLine;

                            (string Ret, int Count1, int Count2) = await
                                CheckNondeliveredPackages(CmbAutomatCheckStatusesDatesInterval.SelectedValue?.ToString(),
                                    CmbAutomatCheckStatusesAgenda.SelectedValue?.ToString(), TxtAutomatCheckStatusesMailAddressTo.Text, TxtAutomatCheckStatusesMailAddressFrom.Text, CmbProfiles.SelectedItem?.ToString()); // spustit akci

                            if (string.IsNullOrEmpty(Ret))
                            {
                                info += "Zjištění stavů zásilek proběhlo v pořádku." + Environment.NewLine;
                                // If ActualDataSource is null, the ?. operator leaves a gap in the
                                // sentence instead of throwing.
                                info += "Pokud máte nastaveno ukládání stavů do systému " + SetObj.OtherSettings.ActualDataSource?.ToUpper() + ", tak se stavy zásilek v pořádku uložily." + Environment.NewLine;
                                info += "Počet zkontrolovaných zásilek je " + Count1 + "." + Environment.NewLine;
                                info += "Počet doručených zásilek je " + Count2 + "." + Environment.NewLine;

                                if (!string.IsNullOrEmpty(TxtAutomatCheckStatusesMailAddressTo.Text))
                                {
                                    info += "Report byl odeslán e-mailem.";
                                }

                                Console.WriteLine(info);
                            }
                            else
                            {
                                Console.WriteLine(info + Ret);
                            }

                            // Close does not leave this method. The remaining statements still
                            // run, but in command-line mode they only reach blocks that are
                            // skipped.
                            Close();
                        }
                    }
                    else if (CommandLineArgs != null &&
                             CommandLineArgs.Any(str =>
                                 str.IndexOf("odeslatdata", StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        // odesilani dat, napr. ink_kontrola_stavu.exe profil="Obchod 1" agenda="doklady" plus dopravce="gebrueder" datum="11_" filtr="_neodeslat_"
                        string NewProfileValNonDefTest = Functions.FindArgumentByNameAndGetArgumentValue(CommandLineArgs, "profil");
                        // The send-data job resolves the profile the same way as the status check
                        // and fails the same way.
                        string ResultRetNonDefTest = await NastavProfilPodleJmena(NewProfileValNonDefTest);
                        if (!string.IsNullOrEmpty(ResultRetNonDefTest))
                        {
                            Console.WriteLine(ResultRetNonDefTest);
                            Functions.ZapisNeosetrenouChybu(new Exception(ResultRetNonDefTest), "Spuštění z příkazové řádky");
                            Close();
                        }
                        else
                        {

                            // je spuštění ostrého odesílání dat
                            string Agenda = Functions.FindArgumentByNameAndGetArgumentValue(CommandLineArgs, "agenda");
                            // As in the status check, the agenda is matched by display text. The
                            // date, filter and carrier below are matched by key.
                            if (!string.IsNullOrEmpty(Agenda))
                            {
                                int index = Functions.FindTextValueInKeyValueCombobox(CmbAutomatSendDataAgenda, Agenda);
                                if (index >= 0)
                                {
                                    CmbAutomatSendDataAgenda.SelectedIndex = index;
                                }
                            }

                            string Datum = Functions.FindArgumentByNameAndGetArgumentValue(CommandLineArgs, "datum");
                            if (!string.IsNullOrEmpty(Datum))
                            {
                                int index = Functions.FindTextKeyInKeyValueCombobox(CmbAutomatSendDataDatesInterval, Datum);
                                if (index >= 0)
                                {
                                    CmbAutomatSendDataDatesInterval.SelectedIndex = index;
                                }
                            }

                            string Filtr = Functions.FindArgumentByNameAndGetArgumentValue(CommandLineArgs, "filtr");
                            if (!string.IsNullOrEmpty(Filtr))
                            {
                                int index = Functions.FindTextKeyInKeyValueCombobox(CmbAutomatSendDataFilter, Filtr);
                                if (index >= 0)
                                {
                                    CmbAutomatSendDataFilter.SelectedIndex = index;
                                }
                            }

                            string Shipper = Functions.FindArgumentByNameAndGetArgumentValue(CommandLineArgs, "dopravce");
                            if (!string.IsNullOrEmpty(Shipper))
                            {
                                int index = Functions.FindTextKeyInKeyValueCombobox(CmbAutomatSendDataShipper, Shipper);
                                if (index >= 0)
                                {
                                    CmbAutomatSendDataShipper.SelectedIndex = index;
                                }
                            }


                            // The requested values are listed first and the selected ones after
                            // them, one per line.
                            string info = "Zadaný profil: " + NewProfileValNonDefTest + Environment.NewLine +
                                          "Zadaná agenda: " + Agenda + Environment.NewLine +
                                          "Zadaný interval: " + Datum + Environment.NewLine +
                                          "Zadaný dopravce: " + Shipper + Environment.NewLine +
                                          "Zadaný filtr: " + Filtr + Environment.NewLine;

                            info += "Vybraný profil: " + CmbProfiles.SelectedItem + Environment.NewLine +
                                    "Vybraná agenda: " + CmbAutomatSendDataAgenda.SelectedItem + Environment.NewLine +
                                    "Vybraný interval: " + CmbAutomatSendDataDatesInterval.SelectedItem + Environment.NewLine +
                                    "Vybraný dopravce: " + CmbAutomatSendDataShipper.SelectedItem + Environment.NewLine +
                                    "Vybraný filtr: " + CmbAutomatSendDataFilter.SelectedItem + Environment.NewLine;

                            (string Ret1, string Warning, string Ret2, int Count1) = await
                                SendDataForPackages(CmbAutomatSendDataDatesInterval.SelectedValue?.ToString(),
                                    CmbAutomatSendDataAgenda.SelectedValue?.ToString(), CmbAutomatSendDataFilter.SelectedValue?.ToString(),
                                    CmbAutomatSendDataShipper.SelectedValue?.ToString(), TxtAutomatSendDataMailAddressTo.Text, TxtAutomatSendDataMailAddressFrom.Text, CmbProfiles.SelectedItem?.ToString()); // spustit akci

                            // The shipment count is printed even when Ret1 holds an error. The
                            // warning and Ret2 are added only when they are not empty.
                            string MsgInfo = "";
                            if (string.IsNullOrEmpty(Ret1))
                            {
                                MsgInfo += "Odeslání dat dopravcům proběhlo v pořádku." + Environment.NewLine;
                            }
                            else
                            {
                                MsgInfo += Ret1 + Environment.NewLine;
                            }

                            MsgInfo += "Počet odeslaných zásilek je " + Count1 + "." + Environment.NewLine;

                            if (!string.IsNullOrEmpty(Warning))
                            {
                                MsgInfo += "Nastaly chyby po odeslání dat: " + Warning + Environment.NewLine;
                            }

                            if (!string.IsNullOrEmpty(Ret2))
                            {
                                MsgInfo += Ret2 + Environment.NewLine;
                            }

                            if (!string.IsNullOrEmpty(TxtAutomatSendDataMailAddressTo.Text))
                            {
                                MsgInfo += "Report byl odeslán e-mailem.";
                            }

                            Console.WriteLine(info + MsgInfo);

                            Close();
                        }
                    }
                    else if (CommandLineArgs != null && CommandLineArgs.Any(str => str.IndexOf("plussystem", StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        // Priklady parametru: Balikobot.exe plussystem --profil=Balikobot --id=123 --agenda=objednavky

                        Console.WriteLine("Plussystem start");

                        // IsPlusSystem is set before the arguments are parsed, so it is already
                        // true while CommandLineRunState runs.
                        IsPlusSystem = true;

                        string Profil = "";
                        string Agenda = "";
                        string IDDokladu = "";

                        string IDTerminalu = ""; // identifikace expedicniho pracoviste
                        string LogPath = "";
                        bool CloseIfError = false;

                        bool WebserverStarted = false;
                        bool? IsWebserverRunning = false;

                        // When the port text is not a number, tmpPort stays 0.
                        int.TryParse(TxtExpeditionWebserverPort.Text, out int tmpPort);

                        // The server address is built from the port field before parsing, so the
                        // request below goes to the port shown on the form.
                        string urlWebServer = BBWebServer.GetServerUrl(tmpPort, false);

                        // Parse failures and exceptions thrown while running the job are printed.
                        // Every variable that was not set stays empty or false, so no request is
                        // sent.
                        try
                        {
                            // https://stackoverflow.com/questions/65765408/how-do-i-deserialize-a-command-line-argument-into-an-array-of-class-in-c-sharp
                            await new Parser(s =>
                                {
                                    s.CaseSensitive = true;
                                    // IgnoreUnknownArguments lets the executable path and the
                                    // plussystem word, which are also in CommandLineArgs, pass
                                    // without failing the parse. With CaseSensitive on, option
                                    // names must match exactly.
                                    s.IgnoreUnknownArguments = true;
                                    s.AutoHelp = true;
                                    s.HelpWriter = Console.Out;
                                }).ParseArguments<Options>(CommandLineArgs)
                                .WithParsedAsync(async o =>
                                {
                                    // zpracovani argumentu, test a pripadne spusteni webserveru
                                    var stav = new CommandLineRunState { owner = this, tmpPort = tmpPort };
                                    // WithParsedAsync runs only when parsing succeeds. The values
                                    // CommandLineRunState set are copied into the local variables
                                    // used after the parse.
                                    await stav.RunAsync(o);
                                    IDDokladu = stav.IDDokladu;
                                    Agenda = stav.Agenda;
                                    Profil = stav.Profil;
                                    LogPath = stav.LogPath;
                                    CloseIfError = stav.CloseIfError;
                                    IDTerminalu = stav.IDTerminalu;
                                    IsWebserverRunning = stav.IsWebserverRunning;
                                    WebserverStarted = stav.WebserverStarted;
                                });
                        }
                        catch (Exception Ex)
                        {
                            Console.WriteLine("Chyba pri parsovani parametru: " + Ex.Message);
                        }

                        string ResultRet = "";
                        if (!string.IsNullOrEmpty(IDDokladu))
                        {
                            // No request is sent when no server address is available.
                            if (!string.IsNullOrEmpty(urlWebServer))
                            {
                                // The 30-minute timeout lets a slow label creation finish instead
                                // of being cut off by the default timeout.
                                RestClient client = new RestClient(
                                    new RestClientOptions(urlWebServer)
                                    {
                                        Timeout = TimeSpan.FromMinutes(30)
                                    });
                                client.AddDefaultHeader("Accept-Encoding", "gzip, deflate").AddDefaultHeader("Accept-Charset", "utf-8");
                                var restrequest = new RestRequest("/api/plussystem/create_label", Method.Post)
                                    .AddHeader("Content-Type", "application/json");
                                // DataFormat.None means RestSharp does not serialize the body
                                // itself. The JSON string added below is sent as given, with the
                                // application/json content type.
                                restrequest.RequestFormat = DataFormat.None;

                                // The request body reuses the Options type, with Zdroj set to
                                // "plussystem" and the parsed values copied into it.
                                Options requestdata = new Options()
                                {
                                    Zdroj = "plussystem",
                                    Typ = Agenda,
                                    Profil = Profil,
                                    ZavritPriChybe = CloseIfError,
                                    Id = IDDokladu,
                                    Terminal = IDTerminalu
                                };

                                restrequest.AddBody(JsonConvert.SerializeObject(requestdata), "application/json");

                                // The value is HTTP Basic authentication: the credential string
                                // encoded as UTF-8 bytes, then as Base64, after the word "Basic".
                                string ApiKey = Convert.ToBase64String(Encoding.GetEncoding("utf-8").GetBytes("<username>:<password>"));
                                restrequest.AddParameter("Authorization", $"Basic {ApiKey}", ParameterType.HttpHeader, true);


                                RestResponse response = await client.ExecuteAsync(restrequest);

                                // Only status 200 counts as success. Any other status, including
                                // other 2xx codes, is treated as an error.
                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    Console.WriteLine("OK pri vytvareni stitku");
                                }
                                else
                                {
                                    ResultRet = string.IsNullOrEmpty(response.Content) ? (response.ErrorMessage ?? response.StatusCode.ToString()) : response.Content; // no body (server not reached) is an error too
                                    Console.WriteLine("Chyba pri vytvareni stitku: " + ResultRet);
                                }
                            }

                            // The log file is deleted and then written again, so it only ever
                            // holds the result of this run. If the delete fails, WriteAllText
                            // still replaces the file's contents.
                            if (!string.IsNullOrEmpty(LogPath))
                            {
                                if (File.Exists(LogPath))
                                {
                                    try
                                    {
                                        File.Delete(LogPath); // smaz celý soubor
                                    }
                                    catch (Exception Ex)
                                    {
                                        Console.WriteLine("Chyba pri mazani logu: " + Ex.Message);
                                    }
                                }

                                // For example, a failed document 123 produces {"id": "123",
                                // "status": "error", "error": "..."}, and a successful one {"id":
                                // "123", "status": "ok"}, both indented.
                                JObject jdataclas = new JObject();
                                if (!string.IsNullOrEmpty(ResultRet))
                                {
                                    jdataclas = new JObject(
                                        new JProperty("id", IDDokladu),
                                        new JProperty("status", "error"),
                                        new JProperty("error", ResultRet));
                                }
                                else
                                {
                                    jdataclas = new JObject(
                                        new JProperty("id", IDDokladu),
                                        new JProperty("status", "ok"));
                                }


                                try
                                {
                                    File.WriteAllText(LogPath, jdataclas.ToString(Formatting.Indented));
                                }
                                catch (Exception Ex)
                                {
                                    Console.WriteLine("Chyba pri zapisu do logu: " + Ex.Message);
                                }
                            }
                        }

                        Console.WriteLine("Plussystem konec");

                        // If this run started the web server, the form stays open so the server
                        // keeps serving.
                        if (!WebserverStarted)
                        {
                            // Otherwise the form closes after a success, or after an error when
                            // CloseIfError was set. An error without that flag leaves the form
                            // open.
                            if (string.IsNullOrEmpty(ResultRet) || (!string.IsNullOrEmpty(ResultRet) && CloseIfError))
                            {
                                Close();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
                Close();
            }

            // The web server and the update-check worker start only in interactive mode. In
            // plussystem mode the server is handled through CommandLineRunState instead.
            if (!IsRunFromCommandLine)
            {
                // spusteni webserveru
                RunWebServer(TxtExpeditionWebserverPort.Text, ChkUseExpedition.Checked, ExpeditionPicking.BBPickingNotifyIcon, ExpeditionPicking.BBPickingNotifyIconContextMenuStrip);

                try
                {
                    // As with backgroundWorker1, an exception from a busy worker, or any other, is
                    // ignored.
                    backgroundWorkerCheckUpdates.RunWorkerAsync();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
