/*
 * Saves the form's state when it closes and then releases its resources, and also holds small
 * predicate classes used as lookup callbacks elsewhere in the form. The closing handler first
 * copies every settings section from the controls into the current profile and saves it through
 * DbObj. It then optionally shows the backup dialog and writes the application settings. Next it
 * rotates two backup copies of the settings database and stops the web server. Finally it disposes
 * each REST client and the database object, and runs the configured stop program. The nested
 * classes each capture one or two values in fields, and their methods compare a candidate record,
 * dictionary or package against them. CommandLineRunState stores command-line options and makes
 * sure the picking web server is running.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Contexts;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TalneZo.Properties;
using ClosedXML.Excel;
using CommandLine;
using EmbedIO;
using GenCode128;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Util.Store;
using LiteDB;
using MailKit;
using Microsoft.Win32;
using MimeKit;
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;
using PdfiumViewer;
using RestSharp;
using Swan;
using PdfDocument = PdfSharp.Pdf.PdfDocument;
using Task = System.Threading.Tasks.Task;
using Timer = System.Windows.Forms.Timer;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        // Asynchronni verze Form1_FormClosing
        private async void FormClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Everything up to the final await runs synchronously, before this async void handler
            // returns to the closing event, so the saving, dialog and disposal steps complete in
            // order. When DontSaveSettingsOnFormClose is set, the profile save is skipped but the
            // application settings below are still written.
            if (!DontSaveSettingsOnFormClose)
            {
                // A profile with no name is saved over the fixed default profile, taking its Id
                // and MongoId so the save updates that record instead of creating a new one.
                if (string.IsNullOrEmpty(SetObj.ProfileName))
                {
                    var defSettings = ListOfProfiles.Find(x => x.ProfileName == "Výchozí nastavení");
                    SetObj.Id = defSettings.Id;
                    SetObj.MongoId = defSettings.MongoId;
                    // StringId is refreshed after Id changes so the LiteDb backup key matches the
                    // new Id.
                    SetObj.UpdateStringIdWithId(); // aktualizuj StringId pro LiteDb zalohu
                    SetObj.ProfileName = "Výchozí nastavení";
                }

                // Each GetActual call pulls the current control values into SetObj, so the save
                // below stores what is on screen and not what was loaded.
                SetObj.ReadDefaultServicesFromGridView();
                SetObj.GetActualMappingSettings();
                SetObj.GetActualPohodaSettings();
                SetObj.GetActualBalikobotSettings();
                SetObj.GetActualEmailSettings();
                SetObj.GetActualSmsSettings();
                SetObj.GetActualRetailysSettings();
                SetObj.GetActualFlexiBeeSettings();
                SetObj.GetActualShoptetSettings();
                SetObj.GetActualWeby24Settings();
                SetObj.GetActualUpgatesSettings();
                SetObj.GetActualMoneyS3Settings();
                SetObj.GetActualMoneyS4Settings();
                SetObj.GetActualPumaSettings();
                SetObj.GetActualCyrilorSettings();
                SetObj.GetActualBaselinkerSettings();
                SetObj.GetActualPrinterSettings();
                SetObj.GetActualBranchesSettings();
                SetObj.GetActualOtherSettings();
                SetObj.GetActualLicenseSettings();
                SetObj.GetActualFilterSettings();
                SetObj.GetActualRetailysFilterSettings();
                SetObj.BalikobotData = BBotObj.AllShippersData;

                try
                {
                    // The finally block restores the normal cursor even if SaveSettings throws.
                    Cursor.Current = Cursors.WaitCursor;

                    DbObj.SaveSettings(SetObj, false);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }



            // The periodic datafile backup timer is stopped before the databases are closed and
            // the backup dialog is shown.
            StopDatafilesBackupTimer();

            // Becomes true only when the backup dialog returns OK, and then the settings database
            // backup rotation further down is skipped.
            bool closingProgRequestedByUser = false;

            if (!IsRunFromCommandLine)
            {
                if (Properties.Settings.Default.BackupDatadirsDontShowBackupDialogAfterClose == false)
                {
                    // The open databases are closed first so the backup dialog can copy their
                    // files; HourGlass shows the wait cursor until its using block ends.
                    using (var hourGlass = new HourGlass()) // kurzor presypaci hodiny
                    {
                        // Aby mohlo dojit na zalozeni obrazu, musim uzavrit prave otevrene databaze
                        DbObj?.CloseOrdersDb();
                        // The null-conditional calls let closing continue when DbObj was never
                        // created.
                        DbObj?.CloseInvoicesDb();
                        DbObj?.CloseVydejkyDb();
                        DbObj?.CloseIndividualDb();
                    }

                    using (var backupDialog = new BackupDialog())
                    {
                        // The dialog starts with the backup folder from the main form when one is
                        // set.
                        if (!string.IsNullOrEmpty(TxtDatafilesBackupDir.Text))
                            backupDialog.TxtDatafilesBackupDir.Text = TxtDatafilesBackupDir.Text;

                        DialogResult backupDialogRes = backupDialog.ShowDialog();
                        // No stores only the "don't show again" choice; OK copies a non-empty
                        // folder back to the main text box, which is saved as
                        // BackupDatadirsTargetDir below; any other result changes nothing.
                        if (backupDialogRes == DialogResult.No)
                        {
                            Properties.Settings.Default.BackupDatadirsDontShowBackupDialogAfterClose = backupDialog.ChkDontShowBackupDialog.Checked;
                        }
                        else if (backupDialogRes == DialogResult.OK)
                        {
                            closingProgRequestedByUser = true;
                            if (!string.IsNullOrEmpty(backupDialog.TxtDatafilesBackupDir.Text))
                                TxtDatafilesBackupDir.Text = backupDialog.TxtDatafilesBackupDir.Text;
                        }
                    }
                }
            }


            // updates
            Properties.Settings.Default.UpdateCheckAfterStart = ChkSettingsCheckUpdatesAfterStart.Checked;
            // The interval is read only when the option is enabled, and a value that does not
            // parse keeps the previously stored interval.
            if (Properties.Settings.Default.UpdateCheckAfterStart == true)
            {
                if (int.TryParse(CmbSettingsUpdatesInterval.SelectedValue?.ToString(), out var intVal))
                    Properties.Settings.Default.UpdateInterval = intVal;
            }


            // datafiles backup
            Properties.Settings.Default.BackupDatadirsIntervalEnabled = ChkDatafilesAutomaticBackup.Checked;
            // The same rule applies here: a disabled backup or an unparsable interval leaves
            // BackupDatadirsInterval unchanged.
            if (Properties.Settings.Default.BackupDatadirsIntervalEnabled == true)
            {
                if (int.TryParse(CmbDatafilesBackupInterval.SelectedValue?.ToString(), out var intVal2))
                    Properties.Settings.Default.BackupDatadirsInterval = intVal2;
            }
            // The target folder is saved whether or not automatic backup is enabled.
            Properties.Settings.Default.BackupDatadirsTargetDir = TxtDatafilesBackupDir.Text;


            // delete data
            if (int.TryParse(CmbDatafilesDeleteDataInterval.SelectedValue?.ToString(), out var deletedbInterval))
                Properties.Settings.Default.DeleteDatabaseInterval = deletedbInterval;


            // users
            Properties.Settings.Default.UsersShowUsersDialog = Program.frm1.ChkUsersShowUserDialog.Checked;
            // Only trimmed, non-empty lines are kept, up to UserSelection.MAX_USERS, and any
            // further lines are dropped. For example, the lines "Anna", "" and "  Petr " give
            // ["Anna", "Petr"].
            var setUsersList = new StringCollection();
            if (Program.frm1.TxtUsersList.Lines.Length > 0)
            {
                for (int i = 0; i < Program.frm1.TxtUsersList.Lines.Length; i++)
                {
                    string userLine = Program.frm1.TxtUsersList.Lines[i]?.Trim();
                    if (!string.IsNullOrEmpty(userLine))
                    {
                        if (setUsersList.Count < UserSelection.MAX_USERS)
                        {
                            setUsersList.Add(userLine);
                        }
                    }
                }
            }
            // The collection is always replaced, so an empty text box clears the stored user list.
            Properties.Settings.Default.UsersUsersList = setUsersList;


            // webserver
            if (ChkUseExpedition.Checked && int.TryParse(TxtExpeditionWebserverPort.Text, out int webSrvPort))
                Properties.Settings.Default.WebServerPort = webSrvPort;
            Properties.Settings.Default.WebServerLogging = Program.frm1.ChkExpeditionWebserverLogging.Checked;


            // This single Save persists every Properties.Settings assignment above; nothing set
            // after this point is written.
            Properties.Settings.Default.Save();


            if (!closingProgRequestedByUser)
            {
                /*
                    Ulozi kopii aktualniho konfiguraku Settings.ldb jako 
                    Settings.ldb.bkp01 (pokud jiz existuje Settings.ldb.bkp01, tak se premisti jako Settings.ldb.bkp02)
                */
                try
                {
                    using (var hourGlass = new HourGlass()) // kurzor presypaci hodiny
                    {
                        // This must run before DbObj is disposed and set to null below. The
                        // rotation deletes bkp02, moves bkp01 to bkp02, then copies the live file
                        // over bkp01, keeping the two most recent closes. Any failure, such as a
                        // missing settings file, is swallowed so closing continues.
                        string ldbFilename = DbObj.GetSettingsDbFilename();
                        string bkpFile1Name = ldbFilename + ".bkp01";
                        string bkpFile2Name = ldbFilename + ".bkp02";
                        if (File.Exists(bkpFile2Name))
                            File.Delete(bkpFile2Name);
                        if (File.Exists(bkpFile1Name))
                            File.Move(bkpFile1Name, bkpFile2Name);
                        File.Copy(ldbFilename, bkpFile1Name, true);
                    }
                }
                catch (Exception)
                {
                }
            }

            // zastaveni aktualne beziciho webserveru
            CloseWebServer(ExpeditionPicking.BBPickingNotifyIcon, ExpeditionPicking.BBPickingNotifyIconContextMenuStrip);

            // Dealokace pro uvolneni pameti od volani REST API
            DisposeGlobalRestClient();
            // Each client is disposed only when its owning object exists, so integrations that
            // were never configured are skipped.
            BBotObj?.DisposeBBRestClient();
            PohodaObj?.DisposePohodaRestClient();
            FlexiBeeObj?.DisposeFlexiRestClient();
            Weby24Obj?.DisposeWeby24RestSharpClient();
            UpgatesObj?.DisposeUpgatesRestClient();
            MoneyS3Obj?.DisposeMoneyS3Client();
            CyrilorObj?.DisposeCyrilorRestClient();
            RetailysObj?.DisposeRetailysRestClient();
            SetObj?.SmsSettings?.DisposeSMSRestClient();
            Webhooks.DisposeWebhooksRestClients();
            FastcentrikObj?.DisposeFCRestClient();
            ShoptetObj?.DisposeShoptetRestClientRead();
            ShoptetObj?.DisposeShoptetRestClientWrite();

            // Odhlaseni pripojeni k db
            DbObj?.Dispose();
            // Clearing the field after Dispose leaves later null-conditional uses of DbObj as
            // no-ops.
            DbObj = null;

            // stop running external program
            await Functions.RunExternalProgram(TxtBBStopRunProgram.Text, 120);
        }

        #region CISELNIKY
        private sealed partial class LocalBranchMatch
        {
            public string LocalBranchId;
            internal bool MatchesBranchId(Dictionary<string, string> x)
            {
                // A dictionary without an "id" key never matches, and the id is compared ignoring
                // case.
                return x.ContainsKey("id") && LocalBranchId.Equals(x["id"], StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class LocalBranchLookup
        {
            public string LocalBranchId;
            internal bool MatchesBranchId(Dictionary<string, string> x)
            {
                // Uses the same rule as LocalBranchMatch: requires an "id" key and compares it
                // ignoring case.
                return x.ContainsKey("id") && LocalBranchId.Equals(x["id"], StringComparison.OrdinalIgnoreCase);
            }
        }
        #endregion

        #region ON_FORM_CLOSE
        private sealed class RecordIdMatch
        {
            public string RecId;
            internal bool MatchesRecord(Record r)
            {
                // Ordinal, case-sensitive comparison of the record's StringId with the captured
                // id.
                return r.StringId == RecId;
            }
        }
        #endregion

        // parametry pro AddShippersForSender 
        private sealed class ClickedRowMatch
        {
            public DataGridViewRow row;
            public BalikobotForm owner;
            public Func<KeyValuePair<string, Record>, bool> isClickedRow;

            internal bool MatchesClickedRow(KeyValuePair<string, Record> r)
            {
                // Looks up the clicked row's id through the owner on every call, then compares it
                // exactly with the pair's record StringId; the dictionary key itself is not used.
                return r.Value.StringId == owner.GetIdOfClickedRow(row.Index);
            }
        }

        #region CHECK_SETTINGS_WEBHOOKS
        private sealed class ShipperFilterMatch
        {
            public string ShipperFromFilter;
            internal bool MatchesShipper(Record x)
            {
                // Records with a null or empty ShipperCode never match; otherwise the code is
                // compared ignoring case.
                return !string.IsNullOrEmpty(x.ShipperCode) && x.ShipperCode.Equals(ShipperFromFilter, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class PortDescriber
        {
            public IEnumerable<string> ports;
            internal string DescribePort(string n)
            {
                // Appends the first port description that contains n as a substring. For n =
                // "COM1" and ports ["COM10 USB", "COM1 Serial"] the result is "COM1 - COM10 USB";
                // when nothing matches, the result ends with " - " because concatenating null adds
                // nothing.
                return n + " - " + ports.Where(s => s.Contains(n)).FirstOrDefault();
            }
        }

        private sealed class ProfileApiMatch
        {
            /// <summary>
            /// Holds the lookup key; it is converted with Functions.ApiZKliceCiselniku on each
            /// comparison, not once.
            /// </summary>
            public string API;
            public BalikobotForm owner;
            internal bool MatchesApi(Settings Profil)
            {
                // A profile matches when its TalralioSettings, keyed by the TxtBbApiName control's
                // Name, equals the API derived from the lookup key. Profiles with null
                // TalralioSettings never match.
                return Profil.BalikobotSettings != null
                    && Profil.BalikobotSettings.ContainsKey(owner.TxtBbApiName.Name)
                    && Profil.BalikobotSettings[owner.TxtBbApiName.Name] == Functions.ApiZKliceCiselniku(API);
            }
        }
        #endregion

        #region CMD_MODE
        //
        // Hlavni metoda pro run /c 
        //
        private sealed class CommandLineRunState
        {
            /// <summary>
            /// These fields hold the parsed command-line options after RunAsync has run.
            /// </summary>
            public string Profil;
            public string Agenda;
            public string IDDokladu;
            public string IDTerminalu;
            public string LogPath;
            public bool CloseIfError;
            /// <summary>
            /// RunAsync never assigns this, so the probe uses whatever value the caller set, which
            /// is zero if none was set.
            /// </summary>
            public int tmpPort;
            /// <summary>
            /// Only set to true when the probe gets the exact hello message; an exception or any
            /// other response leaves it false.
            /// </summary>
            public bool IsWebserverRunning;
            /// <summary>
            /// Holds the result of RunWebServer and stays false when a running server was already
            /// detected.
            /// </summary>
            public bool WebserverStarted;
            public BalikobotForm owner;

            /// <summary>
            /// Prevezme parametry prikazove radky a pokud webserver pro picking neodpovida, spusti ho.
            /// </summary>
            /// <param name="options"></param>
            /// <returns></returns>
            internal async Task RunAsync(Options options)
            {
                Console.WriteLine("Profil: " + options.Profil);
                Console.WriteLine("Agenda: " + options.Typ);
                Console.WriteLine("ID: " + options.Id);
                Console.WriteLine("Terminal: " + options.Terminal);
                Console.WriteLine("Zdroj: " + options.Zdroj);
                Console.WriteLine("Log: " + options.Log);
                Console.WriteLine($"ZavritPriChybe: {options.ZavritPriChybe}");

                // The options are echoed to the console first and then copied into the fields.
                Profil = options.Profil;
                Agenda = options.Typ;
                IDDokladu = options.Id;
                IDTerminalu = options.Terminal;
                LogPath = options.Log;
                CloseIfError = options.ZavritPriChybe;
                //
                // je webserver pro picking spuštěn?
                //
                // z praxe - kontrola jestli webserver odpovida na / 

                // test serveru
                try
                {
                    using (var httpClient = new HttpClient())
                    {
                        using (var hourGlass = new HourGlass()) // kurzor presypaci hodiny
                        {
                            // The server counts as running only when the root URL returns exactly
                            // HELLO_MESSAGE, so another service answering on that port is treated
                            // as not running.
                            var response = await httpClient.GetStringAsync(BBWebServer.GetServerUrl(tmpPort, true));
                            if (response == BBWebServer.HELLO_MESSAGE)
                            {
                                IsWebserverRunning = true;
                            }
                        }
                    }
                }
                catch (Exception)
                { // server nebezi nebo neni dostupny na / 
                }

                // pokud nebezi - spustim server s aktualni konfigurkou 
                if (!IsWebserverRunning)
                {
                    // The start uses the port text and expedition checkbox from the form, not
                    // tmpPort, so the probe and the start can target different ports.
                    WebserverStarted = owner.RunWebServer(owner.TxtExpeditionWebserverPort.Text, owner.ChkUseExpedition.Checked, owner.ExpeditionPicking.BBPickingNotifyIcon, owner.ExpeditionPicking.BBPickingNotifyIconContextMenuStrip);
                }
            }
        }
        #endregion

        private sealed class ShipperCurrencyAggregateMatch
        {
            public Record record;
            internal bool MatchesAggregate(RecordAggregated agg)
            {
                // Shipper code and currency must both be non-empty and equal with a case-sensitive
                // comparison, and the aggregate must not yet have packages.
                return !string.IsNullOrEmpty(agg.ShipperCode) && agg.ShipperCode.Equals(record.ShipperCode)
                && !string.IsNullOrEmpty(agg.Currency) && agg.Currency.Equals(record.Currency)
                && !agg.HasPackages(); // jej nebo jiz nema packages neboli neni ulozen
            }
        }

        private sealed class StockItemMatch
        {
            public RecordItem Item;
            internal bool MatchesStockItem(RecordItem x)
            {
                // Matches any item with the same StockItemId, so several items from one stock item
                // all match.
                return x.StockItemId == Item.StockItemId;
            }
        }

        private sealed class ItemIdMatch
        {
            public int ToId;
            internal bool MatchesItemId(RecordItem d)
            {
                // Compares the item's integer Id with the captured target id.
                return d.Id == ToId;
            }
        }

        private sealed class CarrierMatch
        {
            public string carrierId;
            internal bool MatchesCarrier(Package o)
            {
                // Matches a package whose carrier_id equals the captured id.
                return o.carrier_id == carrierId;
            }

            internal bool MatchesSwappedCarrier(Package o)
            {
                // Same test against the swapped carrier id, so one captured value can be checked
                // against either field.
                return o.carrier_id_swap == carrierId;
            }
        }
    }
}
