/*
 * Static helpers for running an external program with a time limit, rendering barcodes, backing up
 * data folders, storing label PDFs, and building lookup dictionaries from shipper data. A backup
 * starts in BackupAllDatadirs. It gathers the data folders from the profiles and creates one
 * folder named by the current time. It hands each source folder to BackupDirectory, which mirrors
 * the folder tree and passes every new file to ZkopirujDoZalohy. That copy takes the LiteDB
 * write-lock range before it copies a .db file. SaveLabelToDirectory and DeleteLabelFromDirectory
 * both build their path with GenerateFilenameForLabelPDF, so they always act on the same file for
 * a given folder and name.
 */
using Google.Apis.Services;
using MailKit.Security;
using MailKit.Search;
using PdfiumViewer;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static TalneZo.Balikobot;
using static TalneZo.Db;
using static TalneZo.Functions;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using static TalneZo.Settings;
using static TalneZo.Mu;
using static TalneZo.Mu.OtherOptions;

namespace TalneZo
{
    public static partial class Functions
    {
        /// <summary>
        /// Starts the file only when the path is non-empty and exists. It then waits until the
        /// process exits or CekatSekund seconds pass, whichever comes first. A timeout just ends
        /// the wait; nothing here stops the running program. Exceptions thrown while starting are
        /// swallowed by the empty catch.
        /// </summary>
        public static async Task RunExternalProgram(string Filename, int CekatSekund = 120)
        {
            try
            {
                if (!string.IsNullOrEmpty(Filename) && File.Exists(Filename))
                {
                    using (Process pProcess = new Process())
                    {
                        pProcess.StartInfo.FileName = Filename;

                        Task processTask = pProcess.RunAsync();
                        // WhenAny does not rethrow a faulted processTask, so a start that returns
                        // false also just ends the wait. With the default of 120, the method
                        // returns after at most 120 seconds even if the program keeps running.
                        await Task.WhenAny(processTask, Task.Delay(TimeSpan.FromSeconds(CekatSekund)));
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Asynchronní .NET4 verze Process. 
        /// Na task se pak čeká v kódu, jako by byl vyvolán: await RunAsync(myProcess);
        /// </summary>
        /// <see cref="https://github.com/dotnet/runtime/issues/1538"/>
        public static Task RunAsync(this Process process)
        {
            // The task finishes when Exited fires, so awaiting it waits for process exit rather
            // than only for the start.
            TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
            // Without EnableRaisingEvents, Exited is never raised and the returned task would
            // never complete. It is set and the handler attached before Start, so an exit right
            // after start is not missed.
            process.EnableRaisingEvents = true;
            process.Exited += (s, e) => tcs.TrySetResult(null);
            // When Start returns false, the task is faulted instead of being left pending forever.
            if (!process.Start())
            {
                tcs.SetException(new Exception("Failed to start process."));
            }
            return tcs.Task;
        }

        /// <summary>
        /// Returns null for null or empty input and when rendering throws, so callers must handle a
        /// null image.
        /// </summary>
        public static Image MakeBarCode(string InputData, int BarWeight, bool AddQuietZone)
        {
            Image bitmap = null;

            if (!String.IsNullOrEmpty(InputData))
            {
                try
                {
                    bitmap = GenCode128.Code128Rendering.MakeBarcodeImage(InputData, BarWeight, AddQuietZone);
                }
                catch (Exception) { }
            }
            return bitmap;
        }

        /// <summary>
        /// Zkopíruje souboru z 'Zdroj' do 'Cil'. 
        /// Pro soubory .db (LiteDB databáze) si nejdřív vezme zámek tak, jako ho používá LiteDB,
        /// jinak by se kopíroval už rozepsaný a nekonzistentní soubor.
        /// </summary>
        public static void ZkopirujDoZalohy(string Zdroj, string Cil)
        {
            // Any file not ending in .db, ignoring case, is copied directly. File.Copy throws when
            // Cil already exists.
            if (!Zdroj.EndsWith(".db", StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(Zdroj, Cil);
                return;
            }
            // Mono (Linux) locks a byte range only on a stream opened for writing.
            FileAccess pristup = Environment.OSVersion.Platform == PlatformID.Win32NT ? FileAccess.Read : FileAccess.ReadWrite;
            // FileShare.ReadWrite lets the file stay open for reading and writing elsewhere while
            // it is copied. Both streams use a 1 MiB buffer.
            using (FileStream zctecka = new FileStream(Zdroj, FileMode.Open, pristup, FileShare.ReadWrite, 1024 * 1024))
            {
                // Lock attempts are retried every 10 ms for up to one minute. After that, the
                // IOException goes on to the caller; BackupDirectory turns it into its returned
                // error message.
                DateTime konecCekani = DateTime.Now.AddMinutes(1);
                while (true)
                {
                    try
                    {
                        // While this range is held, writers that lock the same LiteDB write-lock
                        // range have to wait, so the copied bytes come from a file nobody is
                        // writing to.
                        zctecka.Lock(LITEDB_ZAMEK_ZAPISU_POZICE, LITEDB_ZAMEK_ZAPISU_DELKA);
                        break;
                    }
                    catch (IOException)
                    {
                        if (DateTime.Now > konecCekani)
                            throw;
                        Thread.Sleep(10);
                    }
                }
                try
                {
                    // CreateNew makes the copy fail rather than overwrite an existing backup file.
                    using (FileStream zaznamce = new FileStream(Cil, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1024 * 1024))
                    {
                        // The reader was just opened, so copying starts at position 0 and takes
                        // the whole file.
                        zctecka.CopyTo(zaznamce, 1024 * 1024);
                    }
                }
                finally
                {
                    // Unlocking in finally releases the range even when creating or writing the
                    // target fails. Otherwise writers would stay blocked until the stream is
                    // closed.
                    zctecka.Unlock(LITEDB_ZAMEK_ZAPISU_POZICE, LITEDB_ZAMEK_ZAPISU_DELKA);
                }
            }
        }

        /// <summary>
        /// Mirrors SourceDir into BackupDir. All subfolders are created first, then only files
        /// missing from the target are copied, so repeated runs into the same target add new files
        /// and never overwrite. Returns an empty string when both folders are invalid or on
        /// success. The first exception stops the rest of the copy, and its message is returned.
        /// </summary>
        public static string BackupDirectory(string SourceDir, string BackupDir, bool ShowProgress, Label txtInfo)
        {
            string ErrMsg = "";

            if (!string.IsNullOrEmpty(SourceDir) && !string.IsNullOrEmpty(BackupDir) && Directory.Exists(SourceDir) && Directory.Exists(BackupDir))
            {
                try
                {
                    foreach (string dirPath in Directory.GetDirectories(SourceDir, "*", SearchOption.AllDirectories))
                    {
                        // The relative part is the path after SourceDir and one separator, e.g.
                        // SourceDir "C:\data" and dirPath "C:\data\orders\old" give "orders\old".
                        if (dirPath?.Length > (SourceDir.Length + 1))
                        {
                            Directory.CreateDirectory(Path.Combine(BackupDir, dirPath.Substring(SourceDir.Length + 1)));
                        }
                    }
                    foreach (string newPath in Directory.GetFiles(SourceDir, "*", SearchOption.AllDirectories))
                    {
                        if (newPath?.Length > (SourceDir.Length + 1))
                        {
                            string backupFilepath = Path.Combine(BackupDir, newPath.Substring(SourceDir.Length + 1));

                            if (!File.Exists(backupFilepath))
                            {
                                if (ShowProgress && txtInfo != null)
                                {
                                    // DoEvents lets the label repaint while this synchronous copy
                                    // runs on the UI thread.
                                    txtInfo.Text = "Zálohuji " + newPath + " do " + backupFilepath + " ...";
                                    Application.DoEvents();
                                }
                                ZkopirujDoZalohy(newPath, backupFilepath);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrMsg = e.Message;
                }
            }
            return ErrMsg;
        }

        /// <summary>
        /// Returns an empty string on success. Otherwise it returns the messages of the failed
        /// folders, one per line, or a single message about the target folder or about an
        /// exception.
        /// </summary>
        public static string BackupAllDatadirs(Settings SetObj, List<Settings> ListOfProfiles, string BackupDir, bool ShowProgress, Label LblProgresInfo = null, bool BackupAlsoSettingsFile = false, Db DbObj = null)
        {
            string ErrMsg = "";

            List<string> DirsToBackup = new List<string>();

            try
            {
                if (SetObj != null)
                {
                    if (!string.IsNullOrEmpty(SetObj.OrdersDbDir) && !DirsToBackup.Contains(SetObj.OrdersDbDir, StringComparer.CurrentCultureIgnoreCase))
                    {
                        DirsToBackup.Add(SetObj.OrdersDbDir);
                    }
                    if (!string.IsNullOrEmpty(SetObj.InvoicesDbDir) && !DirsToBackup.Contains(SetObj.InvoicesDbDir, StringComparer.CurrentCultureIgnoreCase))
                    {
                        DirsToBackup.Add(SetObj.InvoicesDbDir);
                    }
                    if (!string.IsNullOrEmpty(SetObj.VydejkyDbDir) && !DirsToBackup.Contains(SetObj.VydejkyDbDir, StringComparer.CurrentCultureIgnoreCase))
                    {
                        DirsToBackup.Add(SetObj.VydejkyDbDir);
                    }
                    if (!string.IsNullOrEmpty(SetObj.IndividualDbDir) && !DirsToBackup.Contains(SetObj.IndividualDbDir, StringComparer.CurrentCultureIgnoreCase))
                    {
                        DirsToBackup.Add(SetObj.IndividualDbDir);
                    }
                }

                if (!string.IsNullOrEmpty(BackupDir) && Directory.Exists(BackupDir))
                {
                    if (ListOfProfiles != null)
                    {
                        // Each list drops empty paths and repeats, ignoring case, before the lists
                        // are merged.
                        List<string> OrdersPaths = ListOfProfiles.Where(x => !string.IsNullOrEmpty(x.OrdersDbDir)).Select(x => x.OrdersDbDir).Distinct(StringComparer.CurrentCultureIgnoreCase).ToList();
                        List<string> InvoicesPaths = ListOfProfiles.Where(x => !string.IsNullOrEmpty(x.InvoicesDbDir)).Select(x => x.InvoicesDbDir).Distinct(StringComparer.CurrentCultureIgnoreCase).ToList();
                        List<string> SalesPaths = ListOfProfiles.Where(x => !string.IsNullOrEmpty(x.VydejkyDbDir)).Select(x => x.VydejkyDbDir).Distinct(StringComparer.CurrentCultureIgnoreCase).ToList();
                        List<string> IndividualPaths = ListOfProfiles.Where(x => !string.IsNullOrEmpty(x.IndividualDbDir)).Select(x => x.IndividualDbDir).Distinct(StringComparer.CurrentCultureIgnoreCase).ToList();

                        // Union removes paths shared between kinds too. If orders and invoices
                        // both point to "D:\Data", that folder is backed up once.
                        DirsToBackup = OrdersPaths.Union(InvoicesPaths, StringComparer.OrdinalIgnoreCase).Union(SalesPaths, StringComparer.OrdinalIgnoreCase).Union(IndividualPaths, StringComparer.OrdinalIgnoreCase).ToList();

                        if (BackupAlsoSettingsFile && DbObj != null)
                        {
                            // The folder holding the settings database is added only when it is
                            // requested and a Db object was passed.
                            DirsToBackup.Add(Path.GetDirectoryName(DbObj.GetSettingsDbFilename()));
                        }

                        // Every run writes into a new folder named by the current local date and
                        // time down to the second. Two runs in the same second share it, and
                        // BackupDirectory then skips files already there.
                        string datadirSubDir = DateTime.Now.ToString("yyyyMMdd-HHmmss");
                        string BackupDirReal = CreateDirectory(BackupDir, datadirSubDir, false, false, false);

                        HashSet<string> PouziteNazvy = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        foreach (string BackupOneDir in DirsToBackup)
                        {
                            // The trailing separator is trimmed so GetFileName returns the last
                            // folder name rather than an empty string. Two source folders with the
                            // same last name get distinct target folders through a numeric suffix.
                            string dirname = Path.GetFileName(BackupOneDir?.TrimEnd(Path.DirectorySeparatorChar));
                            string zakladNazvu = dirname;
                            // HashSet.Add returns false for a name already taken, ignoring case,
                            // so the suffix counts up until an unused name is found.
                            for (int i = 2; !PouziteNazvy.Add(dirname); i++)
                            {
                                dirname = zakladNazvu + "_" + i;
                            }

                            string BackupDirPath = CreateDirectory(BackupDirReal, dirname, false, false, false);
                            // An error in one folder is collected and the loop moves on to the
                            // remaining folders.
                            string ChybaZalohovani = BackupDirectory(BackupOneDir, BackupDirPath, ShowProgress, LblProgresInfo);

                            if (!string.IsNullOrEmpty(ChybaZalohovani))
                            {
                                ErrMsg += ChybaZalohovani + Environment.NewLine;
                                if (ShowProgress && LblProgresInfo != null)
                                {
                                    LblProgresInfo.Text = "Chyba při zálohování adresáře " + BackupOneDir + ": " + ChybaZalohovani;
                                }
                            }
                        }
                        if (ShowProgress && LblProgresInfo != null)
                        {
                            LblProgresInfo.Text = "Zálohování hotovo.";
                        }
                    }
                }
                else if (string.IsNullOrEmpty(BackupDir))
                {
                    ErrMsg = "Není zadán adresář, do kterého se má zálohovat.";
                }
                else if (!Directory.Exists(BackupDir))
                {
                    ErrMsg = "Cílový adresář '" + BackupDir + "' neexistuje.";
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            return ErrMsg;
        }

        /// <summary>
        /// BackupInterval is in milliseconds, e.g. ConvertMinutesToMiliseconds(60) = 3,600,000 puts
        /// the next backup one hour after LastBackup. The "g" format uses the current culture's
        /// short date and time.
        /// </summary>
        public static string SetDataDirBackupInfo(DateTime LastBackup, double BackupInterval)
        {
            return $"Poslední záloha: {LastBackup:g}. Příští záloha: {LastBackup.AddMilliseconds(BackupInterval):g}";
        }

        /// <summary>
        /// The int product overflows above 35791 minutes. 35791 gives 2,147,460,000, but 35792
        /// exceeds int.MaxValue and wraps to a negative number in the default unchecked context.
        /// </summary>
        public static int ConvertMinutesToMiliseconds(int minutes)
        {
            // 1 min = 60 s = 60*1000 ms
            return minutes * 60 * 1000;
        }

        /// <summary>
        /// Null or empty text is returned unchanged.
        /// </summary>
        public static string ConvertStringToFilename(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Quotes, slashes and dots become underscores before the OS-invalid characters are
                // replaced. For example "A/B.1" becomes "A_B_1", so the only dot in a label file
                // name is the one GenerateFilenameForLabelPDF adds.
                text = text.Replace('\'', '_').Replace('"', '_').Replace('/', '_').Replace('.', '_');
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    text = text.Replace(c, '_');
                }
            }
            return text;
        }

        /// <summary>
        /// Takes the text inside the first square brackets of city, e.g. "Praha [12345]" gives
        /// "12345". It returns that id only if one of three sources knows it, checked in order;
        /// otherwise it returns an empty string.
        /// </summary>
        public static string FindBranchIdInCity(string city, List<Dictionary<string, string>> ServicesList, Dictionary<string, List<Dictionary<string, string>>> BranchesList, string ServiceId, string ShipperId, string Zeme = null)
        {
            string IdOfBranch = "";

            if (!string.IsNullOrEmpty(city))
            {
                // Hledám něco v [ ].
                Match match = Regex.Match(city, @"\[(.*?)\]");
                // Group 1 always exists after a successful match; the Value check rejects empty
                // brackets "[]".
                if (match.Success && match.Groups.Count > 1 && match.Groups[1] != null && !string.IsNullOrEmpty(match.Groups[1].Value))
                {
                    string branchIdFound = match.Groups[1].Value;

                    // The comparison is ordinal and case-sensitive. For this one shipper code,
                    // "KM1234" becomes "1234" before the lookups.
                    if (ShipperId.Equals("ppl"))
                    {
                        // U PPL se případné KM na začátku ID pobočky odstraní.
                        branchIdFound = Regex.Replace(branchIdFound, "^KM", "");
                    }

                    if (ServicesList != null && ServicesList.Any(x => x.ContainsKey("id") && branchIdFound.Equals(x["id"], StringComparison.OrdinalIgnoreCase)))
                    {
                        // 1. Nalezeno v seznamu služeb
                        IdOfBranch = branchIdFound;
                    }
                    else if ("zasilkovna".Equals(ShipperId, StringComparison.OrdinalIgnoreCase) && ExistujePobockaZasilkovny(branchIdFound, Zeme))
                    {
                        // 2. Pobočky Zásilkovny
                        IdOfBranch = branchIdFound;
                    }
                    else
                    {
                        // 3. Pobočky ostatních dopravců podle služby
                        if (BranchesList != null && !string.IsNullOrEmpty(ServiceId) && BranchesList.ContainsKey(ServiceId))
                        {
                            // The null-conditional guards a null list stored under the service
                            // key; the id comparison ignores case.
                            if (BranchesList[ServiceId]?.FirstOrDefault(x => x.ContainsKey("id") && branchIdFound.Equals(x["id"], StringComparison.OrdinalIgnoreCase)) != null)
                            {
                                IdOfBranch = branchIdFound;
                            }
                        }
                    }
                }
            }
            return IdOfBranch;
        }

        /// <summary>
        /// Builds dir\pdf\&lt;sanitized name&gt;.pdf and creates the pdf subfolder on demand, e.g.
        /// dir "C:\Labels" with FileName "Order 5/1" gives "C:\Labels\pdf\Order 5_1.pdf". Returns
        /// an empty string when dir is missing, FileName is empty, or creating the folder throws.
        /// </summary>
        public static string GenerateFilenameForLabelPDF(string dir, string FileName)
        {
            string FileNameWithPath = "";

            try
            {
                if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir) && !string.IsNullOrEmpty(FileName))
                {
                    string subdir = Path.Combine(dir, "pdf");
                    if (!Directory.Exists(subdir))
                    {
                        Directory.CreateDirectory(subdir);
                    }
                    if (Directory.Exists(subdir))
                    {
                        FileNameWithPath = Path.Combine(subdir, ConvertStringToFilename(FileName) + ".pdf");
                    }
                }
            }
            catch (Exception) { }

            return FileNameWithPath;
        }

        public static async Task SaveLabelToDirectory(Uri LabelUrl, string dir, string FileName)
        {
            try
            {
                // An empty path from GenerateFilenameForLabelPDF makes File.Exists return false,
                // so the delete is skipped.
                string FileNameWithPath = GenerateFilenameForLabelPDF(dir, FileName);
                if (File.Exists(FileNameWithPath))
                {
                    // The old label is deleted before downloading. If LabelUrl is null or the
                    // download fails, no stale file stays under this name.
                    File.Delete(FileNameWithPath);
                }
                if (LabelUrl != null)
                {
                    // The download goes through the Balikobot object on the main form, which must
                    // already exist. Any exception, including a failed write, is swallowed.
                    byte[] bytes = await Program.frm1.BBotObj.GetLabelData(LabelUrl.ToString());
                    File.WriteAllBytes(FileNameWithPath, bytes);
                }
            }
            catch (Exception) { }
        }

        public static void DeleteLabelFromDirectory(string dir, string FileName)
        {
            try
            {
                // Uses the same path rule as SaveLabelToDirectory, so it removes exactly the file
                // that method wrote.
                string FileNameWithPath = GenerateFilenameForLabelPDF(dir, FileName);
                if (File.Exists(FileNameWithPath))
                {
                    File.Delete(FileNameWithPath);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Maps each agenda available for DataSource to its display text. Agendas without an entry
        /// in AgendaTypesDict are skipped, and an unknown DataSource gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> MakeDictOfAgendasForComboboxFromDataSource(string DataSource)
        {
            Dictionary<string, string> PossibleTypes = new Dictionary<string, string>();

            if (Consts.AvailableAgendasForDataSources.ContainsKey(DataSource))
            {
                foreach (DbType AvAgenda in Consts.AvailableAgendasForDataSources[DataSource])
                {
                    if (Consts.AgendaTypesDict.ContainsKey(AvAgenda.ToString()))
                    {
                        PossibleTypes[AvAgenda.ToString()] = Consts.AgendaTypesDict[AvAgenda.ToString()];
                    }
                }
            }
            return PossibleTypes;
        }

        public static bool ChciNastavitMnozstviMUPodlePoctuZasilek(string APIName, string ShipperCode)
        {
            // The shipper code must match "toptrans" exactly and case-sensitively for the first
            // three API checks. The last API check alone returns true whatever the shipper.
            if (((Functions.IsObririoCz(APIName) || Functions.IsCyrebexHK(APIName) || Functions.IsZenretorCz(APIName)) && ShipperCode == "toptrans")
                || Functions.IsPeldetorCz(APIName))
            {
                return true;
            }
            return false;
        }

        public static bool ChciUmoznitNastaveniUzivatelu(string APIName)
        {
            // True when any of the six API-name checks matches.
            if (Functions.IsValnoVexcz(APIName) || Functions.IsRalveVo(APIName) || Functions.IsLorlaDorcz(APIName) || Functions.IsIntercut(APIName) || Functions.IsNormeRio(APIName) || Functions.IsLanriVia(APIName)
                )
            {
                return true;
            }
            return false;
        }

        public static bool NeedToSaveCountryIntoDb(string ApiKey)
        {
            // True when any of the four API-key checks matches.
            if (Functions.IsSylenix(ApiKey) || Functions.IsPitbull(ApiKey) || Functions.IsDalviRex(ApiKey) || Functions.IsNorravio(ApiKey))
            {
                return true;
            }
            return false;
        }

        public static bool IsInshop(string ApiKey)
        {
            // Returns the result of the single API-key check.
            if (Functions.IsDralerexCz(ApiKey))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Vrací, jestli je KeyValuePair naplněná, nebo null.
        /// </summary>
        public static bool KeyValuePairIsNull<T, TU>(this KeyValuePair<T, TU> pair)
        {
            // Compares with the default pair. A pair whose key and value are both defaults, e.g.
            // (0, null), also counts as empty.
            return pair.Equals(default(KeyValuePair<T, TU>));
        }

        /// <summary>
        /// Writes an Information entry to the Application log under source "Application"; any
        /// failure is ignored so callers never see an exception.
        /// </summary>
        public static void WriteIntoEventLog(string msg)
        {
            try
            {
                using (EventLog eventLog = new EventLog("Application"))
                {
                    eventLog.Source = "Application";
                    eventLog.WriteEntry(msg, EventLogEntryType.Information);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Omotá handler DataReceived sériového portu tak, aby výjimka
        /// v něm nehodila proces (neošetřená výjimka v handleru DataReceived
        /// nemá kam jinak doletět a shodí celý proces). Vyjimka se předá
        /// do aplikačně definované funkce PriChybe.
        /// </summary>
        public static SerialDataReceivedEventHandler ChytejVyjimkySerialPortu(SerialDataReceivedEventHandler Obsluha, Action<object, Exception> PriChybe)
        {
            // The returned handler replaces Obsluha when subscribing to DataReceived.
            return (sender, e) =>
            {
                try
                {
                    Obsluha(sender, e);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // A null PriChybe drops the exception. The inner catch keeps an exception
                        // thrown by PriChybe itself from escaping the handler too.
                        PriChybe?.Invoke(sender, ex);
                    }
                    catch (Exception) { }
                }
            };
        }

        /// <summary>
        /// Nikam se tato chyba nezobrazuje - ani uživateli, ani telemetrii. Smyslem je zapsat tyto WARN chyby pro učely ladění vad na straně uživatele
        /// </summary>
        public static void ZapisNeosetrenouChybu(Exception ex, string Kde)
        {
            try
            {
                // The folder is created first so the append cannot fail on a missing directory.
                Directory.CreateDirectory(Path.GetDirectoryName(SouborNeosetrenychChyb));

                FileInfo info = new FileInfo(SouborNeosetrenychChyb);
                // When the file exceeds MAX_VELIKOST_SOUBORU_CHYB, the previous .old copy is
                // deleted and the current file becomes .old, so at most one older file is kept.
                // The size is checked before appending, so the file can grow past the limit by one
                // entry.
                if (info.Exists && info.Length > MAX_VELIKOST_SOUBORU_CHYB)
                {
                    File.Delete(SouborNeosetrenychChyb + ".old");
                    File.Move(SouborNeosetrenychChyb, SouborNeosetrenychChyb + ".old");
                }
                // Each entry holds an invariant-format timestamp, the entry assembly version, the
                // place given in Kde, and the full exception text, followed by a blank line. A
                // null exception writes a placeholder text.
                File.AppendAllText(SouborNeosetrenychChyb,
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                    + " | verze " + Assembly.GetEntryAssembly()?.GetName().Version
                    + " | " + Kde + Environment.NewLine
                    + (ex?.ToString() ?? "(výjimka není k dispozici)")
                    + Environment.NewLine + Environment.NewLine, Encoding.UTF8);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Maps code to name for the given service's entries in the shipper's mu data. For shippers
        /// listed in SHIPPERS_ADR_MU_UNITS, entries whose code starts with ADR_MU_PREFIX are left
        /// out, so for those shippers this method and GetAdrMuDictionary split the entries between
        /// them. A repeated code makes Add throw, which is not caught here.
        /// </summary>
        public static Dictionary<string, string> GetMUDictionary(string ShipperCode, string ShipperService, Dictionary<string, Shipper> ShippersData)
        {
            Dictionary<string, string> MUDict = new Dictionary<string, string>();

            if (ShippersData != null && ShippersData.ContainsKey(ShipperCode))
            {
                Shipper data = ShippersData[ShipperCode];

                if (data?.mu != null && !string.IsNullOrEmpty(ShipperService) && data.mu.ContainsKey(ShipperService))
                {
                    foreach (Dictionary<string, string> oneService in data.mu[ShipperService])
                    {
                        // ADR MU se zde vynechávají, ty vrací GetAdrMuDictionary.
                        if (!SHIPPERS_ADR_MU_UNITS.Contains(ShipperCode) || string.IsNullOrEmpty(oneService["code"]) || !oneService["code"].StartsWith(ADR_MU_PREFIX, StringComparison.OrdinalIgnoreCase))
                        {
                            // Entries with an empty code pass the filter and are added.
                            MUDict.Add(oneService["code"], oneService["name"]);
                        }
                    }
                }
            }
            return MUDict;
        }

        /// <summary>
        /// The result always starts with an empty key mapped to an empty text. Every shipper code
        /// except the one compared here gets only that entry.
        /// </summary>
        public static Dictionary<string, string> GetMUSubTypeDictionary(string ShipperCode, string ShipperService, Dictionary<string, Shipper> ShippersData)
        {
            Dictionary<string, string> MUSubTypeDict = new Dictionary<string, string> { { "", "" } };

            if (!"geis".Equals(ShipperCode, StringComparison.OrdinalIgnoreCase))
            {
                return MUSubTypeDict;
            }

            Dictionary<string, string> MUDict = GetMUDictionary(ShipperCode, ShipperService, ShippersData);

            foreach (string oneSubtypeCode in Balikobot.GEIS_MU_SUB_TYPES)
            {
                // Each subtype code takes its name from GetMUDictionary, or the code itself when
                // the name is missing or empty.
                MUSubTypeDict[oneSubtypeCode] = MUDict.TryGetValue(oneSubtypeCode, out string name) && !string.IsNullOrEmpty(name) ? name : oneSubtypeCode;
            }
            return MUSubTypeDict;
        }

        /// <summary>
        /// Returns only the prefixed entries that GetMUDictionary leaves out. Each is shown as
        /// "code: name"; any other shipper gets an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> GetAdrMuDictionary(string ShipperCode, string ShipperService, Dictionary<string, Shipper> ShippersData)
        {
            Dictionary<string, string> ADRMUDict = new Dictionary<string, string>();

            if (ShippersData != null && ShippersData.ContainsKey(ShipperCode))
            {
                Shipper data = ShippersData[ShipperCode];

                if (data?.mu != null && !string.IsNullOrEmpty(ShipperService) && data.mu.ContainsKey(ShipperService))
                {
                    foreach (Dictionary<string, string> oneService in data.mu[ShipperService])
                    {
                        if (SHIPPERS_ADR_MU_UNITS.Contains(ShipperCode) && !string.IsNullOrEmpty(oneService["code"]) && oneService["code"].StartsWith(ADR_MU_PREFIX, StringComparison.OrdinalIgnoreCase))
                        {
                            ADRMUDict.Add(oneService["code"], oneService["code"] + ": " + oneService["name"]);
                        }
                    }
                }
            }
            return ADRMUDict;
        }

        /// <summary>
        /// Keyed by each unit's "id"; units without an id are skipped. The text is built from
        /// whatever is present: a unit with code "1203" and a name gives "1203: name", and one with
        /// only a code gives "1203: ". A repeated id makes Add throw.
        /// </summary>
        public static Dictionary<string, string> GetAdrDictionary(string ShipperCode, Dictionary<string, Shipper> ShippersData)
        {
            Dictionary<string, string> ADRDict = new Dictionary<string, string>();

            if (ShippersData != null && ShippersData.ContainsKey(ShipperCode))
            {
                Shipper data = ShippersData[ShipperCode];

                if (data?.AdrUnits != null)
                {
                    foreach (Dictionary<string, string> oneUnit in data.AdrUnits)
                    {
                        string name = "";
                        if (oneUnit.ContainsKey("code"))
                        {
                            name += oneUnit["code"] + ": ";
                        }
                        if (oneUnit.ContainsKey("name"))
                        {
                            name += oneUnit["name"];
                        }
                        if (oneUnit.ContainsKey("id"))
                        {
                            ADRDict.Add(oneUnit["id"], name);
                        }
                    }
                }
            }
            return ADRDict;
        }

        public static void UpdateWeightInDatagridRow(DataGridView dgv, Record rec)
        {
            // Finds the row whose order_id cell text equals the record's string id; if there is
            // none, nothing changes.
            DataGridViewRow dgvr = dgv.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["order_id"].Value.ToString().Equals(rec.StringId)).FirstOrDefault();

            if (dgvr != null && dgvr.Index >= 0)
            {
                float opt_mu_w = 0;
                if (rec.OptionsMulti?.Count() > 0)
                {
                    // The weight shown is the main weight plus all extra entries, e.g. 1.5 plus
                    // two entries of 0.25 gives 2.0, written with 3 as the decimals argument.
                    opt_mu_w = rec.OptionsMulti.Sum(item => item.Weight);
                }
                dgv["weight", dgvr.Index].Value = ConvertFloatToString(rec.Options.Weight + opt_mu_w, 3);
            }
        }

        /// <summary>
        /// Encodes the image as PNG in memory and rewinds to position 0 so the caller reads from
        /// the start. The caller owns the stream and must dispose it.
        /// </summary>
        public static Stream ToStream(this Image image)
        {
            var stream = new MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            stream.Position = 0;
            return stream;
        }

        public static bool ContainsIgnoreCase(this string source, string toCheck)
        {
            // Null on either side gives false. An empty toCheck gives true, because IndexOf finds
            // an empty string at 0. The match ignores case by current culture.
            return source != null && toCheck != null && source.IndexOf(toCheck, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        // Vrací true, pokud záznam už má balíky nebo číselník dopravců chybí či je prázdný.
        // Jinak vrací, jestli dopravce záznamu je v číselníku a má nějaké služby.
        public static bool MaUcetDopravceZDokladu(Record record, Dictionary<string, Shipper> Ciselnik)
        {
            if (record.HasPackages() || Ciselnik == null || Ciselnik.Count == 0)
            {
                return true;
            }
            else
            {
                // A shipper in the lookup with null services counts as having none and gives
                // false.
                return !string.IsNullOrEmpty(record.ShipperCode) && Ciselnik.TryGetValue(record.ShipperCode, out Shipper s) && s?.services?.Count > 0;
            }
        }

        /// <summary>
        /// Podle mapování v nastavení nastaví záznamu dopravce a službu podle názvu dopravce z Pohody.
        /// </summary>
        public static void MapovaniDopravyPodleDopravce(Record record, Settings SetObj, string ShipperInPohoda, Balikobot BBotObj, string ServiceReadFromInternalNoteString, bool ShipperIsEmptyOrNotInBB, string ShipperForMappingSearch)
        {
            // Bez názvu dopravce z Pohody se nic nehledá.
            if (!string.IsNullOrEmpty(ShipperInPohoda))
            {
                // Hledá se mapování, jehož seznam CustomShippingNames obsahuje název dopravce z Pohody. Použije se jen jednoznačný výsledek.
                List<ServiceMapping> ListFoundModules = SetObj.ServicesMapping.GetActiveCustomShippingNamesMappings(ShipperForMappingSearch).Where(map => map.ListCustomShippingNames?.Count > 0 && map.ListCustomShippingNames.Contains(ShipperInPohoda, StringComparer.OrdinalIgnoreCase)).ToList();

                // Only a single matching mapping is applied; zero matches or several matches leave
                // the record unchanged.
                if (ListFoundModules != null && ListFoundModules.Count == 1 && ListFoundModules[0] != null)
                {
                    // The shipper code is replaced only when the caller says it is empty or
                    // unknown, while the service is always taken from the mapping.
                    if (ShipperIsEmptyOrNotInBB)
                    {
                        record.ShipperCode = ConvertShipmentCode(ListFoundModules[0].ShipperId);
                    }
                    record.ShipperService = ListFoundModules[0].ServiceId;

                    // U Zásilkovny se doplní pobočka načtená z interní poznámky, pokud je známá.
                    if (record.ShipperCode == "zasilkovna")
                    {
                        // The branch from the internal note is applied only when the service is
                        // "xxx" or the record already has a mapped branch service, and only if
                        // that id is known for the record's country.
                        if (record.ShipperService == "xxx" || MaNamapovanouPobockovouSluzbuZasilkovny(record))
                        {
                            if (!string.IsNullOrEmpty(ServiceReadFromInternalNoteString) && JeZnameIdZasilkovny(ServiceReadFromInternalNoteString, record.AddressCountry))
                            {
                                NastavNalezenouPobockuZasilkovny(record, ServiceReadFromInternalNoteString);
                            }
                        }
                    }
                }
            }
        }
    }
}
