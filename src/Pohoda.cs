/*
 * Connects the application to an accounting program's data in three ways: a SQL Server connection,
 * an OLE DB connection to an MDB data file, and XML data packs posted over HTTP with RestSharp.
 * The MDB file is opened in process, or through a 32-bit helper process when a 64-bit process
 * finds no ACE provider. The open SQL connection, the MDB connection with its provider, and the
 * REST client live in instance fields that the read and write methods reuse, reconnecting on
 * demand from settings held in Program.frm1. XML methods build a request string, pass it to
 * SetInputData and then await MakeRequestAsync, which returns the parsed reply or throws, so
 * SetUserData must have created the client first. Callers mostly compare the root state attribute
 * with STATE_OK and walk the reply by namespace into dictionaries keyed by stock or document id.
 * Static helpers cover provider detection, image paths and ISDOC attachments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using RestSharp;
using System.Threading.Tasks;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Security;
using System.Net;
using System.Globalization;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace TalneZo
{
    /// <summary>
    /// One instance holds one SQL connection, one MDB connection and one REST client at a time. The
    /// connect methods replace them, and they are released only through CloseConnectToSQL,
    /// CloseConnectToMdb and DisposePohodaRestClient.
    /// </summary>
    public class Pohoda
    {
        /// <summary>
        /// Holds either the in-process OLE DB wrapper or the helper-process wrapper, and is null
        /// when nothing is open or the last open failed. ConnectToMdb replaces it as a whole, and
        /// OtevriDalsiMdb copies its wrapper kind for a second database.
        /// </summary>
        private IMdbSpojeni PohodaMDBConnection;
        /// <summary>
        /// Shared by every SQL read and write method. After a failed ConnectToSQL it still holds
        /// the new, closed connection object, so callers test State == Open rather than null.
        /// </summary>
        private System.Data.SqlClient.SqlConnection PohodaSQLConnection;
        /// <summary>
        /// Base table names. Item tables add ITEMS_TABLE_POSTFIX and SQL Server names add
        /// SQL_TABLE_PREFIX in front, e.g. FA becomes FApol for MDB items and dbo.FApol for SQL
        /// Server items. The _DESC strings appear only in error messages.
        /// </summary>
        public const string INVOICES_TABLE = "FA";
        public const string INVOICES_TABLE_DESC = "Faktury";
        public const string ORDERS_TABLE = "OBJ";
        public const string ORDERS_TABLE_DESC = "Objednávky";
        public const string VYDEJKY_TABLE = "SKPV";
        public const string VYDEJKY_TABLE_DESC = "Výdejky";
        public const string PREVODKY_TABLE = "SKMP";
        public const string PREVODKY_TABLE_DESC = "Převodky";
        public const string SQL_TABLE_PREFIX = "dbo.";
        public const string ITEMS_TABLE_POSTFIX = "pol";
        /// <summary>
        /// When serial numbers are written for invoices, and for Vydejky that are not Prevodky, the
        /// checked count is subtracted from the StavVC column of this table.
        /// </summary>
        public const string VC_SKLAD_TABLE = "SKzVC";
        /// <summary>
        /// Compared with the root state attribute of XML replies; any other value, including a
        /// missing attribute, counts as failure.
        /// </summary>
        public const string STATE_OK = "ok";
        /// <summary>
        /// Podadresář ve složce TEMP pro uložené obrázky.
        /// </summary>
        public const string PRODUCT_IMAGES_DIR = "POHODA_PRODUCT_IMAGES";

        /// <summary>
        /// Provider names written into the MDB connection string after Provider=. Detection accepts
        /// an enumerator row when either this name or the matching class id below equals the row's
        /// value, ignoring case.
        /// </summary>
        public const string JET_OLEDB_40 = "Microsoft.Jet.OLEDB.4.0";
        public const string ACE_OLEDB_12 = "Microsoft.ACE.OLEDB.12.0";
        public const string ACE_OLEDB_15 = "Microsoft.ACE.OLEDB.15.0";
        public const string ACE_OLEDB_16 = "Microsoft.ACE.OLEDB.16.0";
        /// <summary>
        /// Class ids compared with SOURCES_CLSID from the OLE DB enumerator. JeNainstalovanyAceX64
        /// also looks up the three ACE ids as CLSID\&lt;id&gt;\InprocServer32 in the 64-bit
        /// registry view.
        /// </summary>
        private const string JET_OLEDB_40_CLSID = "{dee35070-506b-11cf-b1aa-00aa00b8de95}";
        private const string ACE_OLEDB_12_CLSID = "{3BE786A0-0366-4F5C-9434-25CF162E475E}";
        private const string ACE_OLEDB_15_CLSID = "{3BE786A1-0366-4F5C-9434-25CF162E475E}";
        private const string ACE_OLEDB_16_CLSID = "{3BE786A2-0366-4F5C-9434-25CF162E475E}";
        /// <summary>
        /// Cache of the ACE search in a 64-bit process. Null means either not searched yet or the
        /// enumerator failed, an empty string means no ACE row was found, and any other value is
        /// the newest ACE provider name.
        /// </summary>
        private string NalezenyOvladacMdb;

        private const string STOCK_RESTRICTION_DATA = "";

        /// <summary>
        /// Built once by SetUserData, with the authorization and other headers as defaults, and
        /// reused by every request. It stays in place until DisposePohodaRestClient, so later
        /// SetUserData calls keep the first credentials in the header.
        /// </summary>
        private RestClient _PohodaRestClient;

        /// <summary>
        /// Kept by SetUserData and blanked by ClearUserData. Requests take the credentials from the
        /// client's default header, not from these properties.
        /// </summary>
        private String Server { get; set; }
        private String User { get; set; }
        private String Pass { get; set; }
        public String AccountUnitIC { get; set; }
        public String AccountUnitYear { get; set; }
        public String FilterName { get; set; }

        /// <summary>
        /// Body for the next MakeRequestAsync. Each XML method writes it through SetInputData just
        /// before awaiting the request. Two requests started on the same instance before the first
        /// is sent would therefore both send whichever body was written last.
        /// </summary>
        private String XMLReq { get; set; }
        public XDocument XMLResp { get; set; }

        /// <summary>
        /// Ovladač, se kterým se naposledy podařilo otevřít hlavní databázi.
        /// </summary>
        private string PouzityOvladacMdb = "";

        /// <summary>
        /// Creating an instance opens nothing; the connections come from the connect methods and
        /// the REST client from SetUserData.
        /// </summary>
        public Pohoda()
        {
        }

        /// <summary>
        /// Runs once before the type is first used. It routes the helper-process wrapper's error
        /// reporting to Functions.ZapisNeosetrenouChybu, so helper failures are logged the same way
        /// as the other errors here.
        /// </summary>
        static Pohoda()
        {
            MdbSpojeniPomocnik.ZapisChyby = Functions.ZapisNeosetrenouChybu;
        }

        /// <summary>
        /// Escapes &amp;, &lt;, &gt;, " and ' with SecurityElement.Escape, so a value can sit in
        /// element text or in a double-quoted attribute of a hand-built request; e.g. a&lt;b
        /// becomes a&amp;lt;b. Null and empty both give an empty string.
        /// </summary>
        private static string XmlHodnota(string Hodnota)
        {
            if (!string.IsNullOrEmpty(Hodnota))
            {
                return SecurityElement.Escape(Hodnota);
            }
            return "";
        }

        /// <summary>
        /// Returns an empty string on success, or a message for the user, reporting missing input
        /// and open failures as text instead of throwing. Any open connection is closed first. The
        /// checks run in order, so with both server and database missing only the server message is
        /// returned.
        /// </summary>
        public async Task<String> ConnectToSQL(string ServerName, string DbName, bool IsSQLAuth, string SQLAuthUser, string SQLAuthPass)
        {
            string ret = "";
            CloseConnectToSQL();

            if (string.IsNullOrEmpty(ServerName))
            {
                ret = "Není zadána adresa SQL serveru.";
            }
            else if (string.IsNullOrEmpty(DbName))
            {
                ret = "Není zadán název databáze.";
            }
            else if (IsSQLAuth && string.IsNullOrEmpty(SQLAuthUser))
            {
                ret = "Není zadáno jméno uživatele pro přihlášení do databáze pro SQL autentifikaci.";
            }
            else if (IsSQLAuth && string.IsNullOrEmpty(SQLAuthPass))
            {
                ret = "Není zadáno heslo uživatele pro přihlášení do databáze pro SQL autentifikaci.";
            }
            else
            {
                // Each call creates a new SqlConnection; the previous object was only closed by
                // CloseConnectToSQL above, not disposed.
                PohodaSQLConnection = new System.Data.SqlClient.SqlConnection();
                // MultipleActiveResultSets lets more than one command on this single shared
                // connection have pending results at the same time.
                var SqlConnString = new SqlConnectionStringBuilder
                {
                    DataSource = ServerName,
                    InitialCatalog = DbName,
                    MultipleActiveResultSets = true
                };
                // With SQL authentication the user and password go into the connection string.
                // Otherwise Windows integrated security is used and both arguments are ignored.
                if (IsSQLAuth)
                {
                    SqlConnString.IntegratedSecurity = false;
                    SqlConnString.UserID = SQLAuthUser;
                    SqlConnString.Password = SQLAuthPass;
                }
                else
                {
                    SqlConnString.IntegratedSecurity = true;
                }
                PohodaSQLConnection.ConnectionString = SqlConnString.ConnectionString;
                try
                {
                    // An open failure, such as an unreachable server or a rejected login, comes
                    // back as the exception message and leaves the connection closed.
                    await PohodaSQLConnection.OpenAsync();
                }
                catch (Exception e)
                {
                    ret = e.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Closes without disposing or clearing the field, so the object remains with State Closed
        /// until the next connect replaces it. Errors from Close are swallowed.
        /// </summary>
        public void CloseConnectToSQL()
        {
            try
            {
                if ((PohodaSQLConnection != null) && (PohodaSQLConnection.State == System.Data.ConnectionState.Open))
                {
                    PohodaSQLConnection.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switches the catalog of the open connection. Returns false when there is no open
        /// connection or the switch throws; the exception is not passed on.
        /// </summary>
        public bool ChangeDatabaseSQL(string DBName)
        {
            try
            {
                if ((PohodaSQLConnection != null) && (PohodaSQLConnection.State == System.Data.ConnectionState.Open))
                {
                    PohodaSQLConnection.ChangeDatabase(DBName);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the registered OLE DB providers as a DataTable with SOURCES_NAME and SOURCES_CLSID
        /// columns. On failure it logs and returns null, which the helpers below read as unknown
        /// rather than as not installed.
        /// </summary>
        private static DataTable NactiPoskytovateleOleDb()
        {
            try
            {
                return new OleDbEnumerator().GetElements();
            }
            catch (Exception ex)
            {
                Functions.ZapisNeosetrenouChybu(ex, "zjištění nainstalovaných ovladačů OLEDB");
                return null;
            }
        }

        /// <summary>
        /// Gives a three-state answer. It is null when the provider table is missing, true when any
        /// row's SOURCES_NAME equals the expected name or its SOURCES_CLSID equals the class id
        /// (ignoring case), and false otherwise.
        /// </summary>
        private static bool? JeOleDbOvladacNainstalovany(DataTable Poskytovatele, string JmenoPoskytovatele, string Clsid)
        {
            if (Poskytovatele == null)
            {
                return null;
            }
            return Poskytovatele.AsEnumerable().Any(Radek => string.Equals(Radek.Field<string>("SOURCES_NAME"), JmenoPoskytovatele, StringComparison.OrdinalIgnoreCase) ||
                                                             string.Equals(Radek.Field<string>("SOURCES_CLSID"), Clsid, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Zjistí z výpisu poskytovatelů OLE DB, zda je zaregistrovaný Jet OLE DB 4.0; null, když se poskytovatelé nepodařilo načíst.
        /// </summary>
        private bool? IsJetOleDb40Found()
        {
            return JeOleDbOvladacNainstalovany(NactiPoskytovateleOleDb(), JET_OLEDB_40, JET_OLEDB_40_CLSID);
        }

        /// <summary>
        /// Nejnovější nainstalovaný ACE v systému (16 je novější než 15 i 12), nebo "" když ACE nenajde; null, když se poskytovatelé nepodařilo načíst.
        /// </summary>
        private static string NejnovejsiAce(DataTable Poskytovatele)
        {
            if (Poskytovatele == null)
            {
                return null;
            }
            // The highest version seen across all rows wins, so row order does not matter; e.g.
            // rows for versions 12 and 16 give ACE_OLEDB_16.
            int NejnovejsiVerze = 0;
            foreach (DataRow Radek in Poskytovatele.Rows)
            {
                int Verze = VerzeAce(Radek.Field<string>("SOURCES_NAME"), Radek.Field<string>("SOURCES_CLSID"));
                if (Verze > NejnovejsiVerze)
                {
                    NejnovejsiVerze = Verze;
                }
            }
            // Version 0 means no ACE row was seen. It falls to default and yields an empty string,
            // which ConnectToMdb treats as no ACE found.
            switch (NejnovejsiVerze)
            {
                case 16:
                    return ACE_OLEDB_16;
                case 15:
                    return ACE_OLEDB_15;
                case 12:
                    return ACE_OLEDB_12;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps one enumerator row to 16, 15 or 12 by name or by class id, testing the newest
        /// first, and to 0 for any other provider.
        /// </summary>
        private static int VerzeAce(string Jmeno, string Clsid)
        {
            if (JeTo(Jmeno, ACE_OLEDB_16) || JeTo(Clsid, ACE_OLEDB_16_CLSID))
            {
                return 16;
            }
            if (JeTo(Jmeno, ACE_OLEDB_15) || JeTo(Clsid, ACE_OLEDB_15_CLSID))
            {
                return 15;
            }
            if (JeTo(Jmeno, ACE_OLEDB_12) || JeTo(Clsid, ACE_OLEDB_12_CLSID))
            {
                return 12;
            }
            return 0;
        }

        /// <summary>
        /// Ordinal comparison ignoring case. string.Equals accepts null, so a missing column value
        /// just compares unequal.
        /// </summary>
        private static bool JeTo(string Hodnota, string Ocekavana)
        {
            return string.Equals(Hodnota, Ocekavana, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Je v 64bitovém systému nainstalovaný (64bitový) ACE?
        /// </summary>
        public static bool JeNainstalovanyAceX64()
        {
            // A 32-bit operating system has no 64-bit registry view to search, so the answer is
            // false without touching the registry.
            if (!Environment.Is64BitOperatingSystem)
            {
                return false;
            }
            try
            {
                // Opening HKEY_CLASSES_ROOT through the 64-bit view lets a 32-bit process see the
                // 64-bit registrations instead of the redirected 32-bit ones.
                using (RegistryKey GlobalniKlic = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64))
                {
                    // Any one of the three ACE class ids with an InprocServer32 subkey is enough;
                    // the first hit returns true.
                    foreach (string Clsid in new[] { ACE_OLEDB_12_CLSID, ACE_OLEDB_15_CLSID, ACE_OLEDB_16_CLSID })
                    {
                        using (RegistryKey Klic = GlobalniKlic.OpenSubKey("CLSID\\" + Clsid + "\\InprocServer32"))
                        {
                            if (Klic != null)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A registry error is logged, and the method then reports false.
                Functions.ZapisNeosetrenouChybu(ex, "zjištění 64bitového ovladače ACE");
            }
            return false;
        }

        /// <summary>
        /// Chooses an OLE DB provider for the data file, opens it, and returns the error text
        /// (empty on success) with a provider description for display. A 32-bit process uses Jet
        /// 4.0 in process. A 64-bit process uses the newest ACE provider or, when none is found,
        /// Jet 4.0 through the helper-process wrapper. testDriver forces a fresh provider check;
        /// without it Jet is assumed present and the cached ACE result is reused.
        /// </summary>
        public async Task<(string retErr, string usedDriver)> ConnectToMdb(String Datafile, bool testDriver)
        {
            string retErr = "";
            string connDriver = "";
            bool Pomocnik = false;
            // The old connection is dropped before validation, so even a call that fails on the
            // path leaves no MDB connection open.
            CloseConnectToMdb();
            if (string.IsNullOrWhiteSpace(Datafile))
            {
                retErr = "Není zadaná cesta k datovému souboru Pohody (Nastavení > Pohoda MDB).";
            }
            else if (!File.Exists(Datafile))
            {
                retErr = "Datový soubor " + Datafile + " neexistuje nebo není dostupný.";
            }
            else
            {
                // Process bitness decides the provider family: a 32-bit process loads Jet 4.0
                // directly, while a 64-bit one needs ACE or the helper.
                if (!Environment.Is64BitProcess)
                {
                    // IsJetOleDb40Found gives null when the providers cannot be listed. Only an
                    // explicit false blocks the open, so an unknown result still tries Jet.
                    if (testDriver && IsJetOleDb40Found() == false)
                    {
                        connDriver = "";
                    }
                    else
                    {
                        connDriver = JET_OLEDB_40;
                    }
                }
                else
                {
                    // The ACE search runs on the first 64-bit call and whenever testDriver is set.
                    // If the enumerator fails, NejnovejsiAce returns null, and the next call
                    // searches again.
                    if (testDriver || NalezenyOvladacMdb == null)
                    {
                        NalezenyOvladacMdb = NejnovejsiAce(NactiPoskytovateleOleDb());
                    }
                    // Both null and an empty result send the open through the helper-process
                    // wrapper with Jet.
                    if (!string.IsNullOrEmpty(NalezenyOvladacMdb))
                    {
                        connDriver = NalezenyOvladacMdb;
                    }
                    else
                    {
                        // bez ACE se databáze otevírá přes 32bitový pomocný program s ovladačem Jet OLE DB 4.0
                        connDriver = JET_OLEDB_40;
                        Pomocnik = true;
                    }
                }
                // Reachable only in a 32-bit process with testDriver set and Jet reported missing,
                // because the 64-bit branch assigns a provider in both of its cases.
                if (string.IsNullOrEmpty(connDriver))
                {
                    retErr = "Ovladač " + JET_OLEDB_40 + " není v systému zaregistrovaný. Je součástí Windows a samostatně se neinstaluje," +
                             " takže jde o poškozenou instalaci Windows. Obraťte se na správce počítače – pomoci může Windows Update" +
                             " nebo oprava systému (příkaz sfc /scannow spuštěný jako správce).";
                }
                else
                {
                    // The helper-process wrapper must be started with SpustAsync before Otevri;
                    // the OLE DB wrapper opens directly.
                    IMdbSpojeni Nove = Pomocnik ? (IMdbSpojeni)new MdbSpojeniPomocnik() : new MdbSpojeniOleDb();
                    if (Nove is MdbSpojeniPomocnik NovyPomocnik)
                    {
                        try
                        {
                            await NovyPomocnik.SpustAsync();
                        }
                        catch (Exception ex)
                        {
                            // A helper that fails to start is disposed, and its exception message
                            // becomes the returned error; no open is attempted.
                            Nove.Dispose();
                            Nove = null;
                            retErr = ex.Message;
                        }
                    }
                    if (Nove != null)
                    {
                        // SpustAsync was awaited after the first close, so this second close
                        // releases anything assigned to the field in the meantime before the new
                        // wrapper takes its place.
                        CloseConnectToMdb();
                        PohodaMDBConnection = Nove;
                        retErr = OtevriSHesly(PohodaMDBConnection, "Provider=" + connDriver + ";Data Source=" + Datafile + ";",
                                              Consts.ListOfPohodaMDBPasswords);
                        // A wrapper that did not open is disposed and the field cleared, so
                        // callers can test for null or JeOtevrene. Only a successful open records
                        // the provider for OtevriDalsiMdb.
                        if (!PohodaMDBConnection.JeOtevrene)
                        {
                            PohodaMDBConnection.Dispose();
                            PohodaMDBConnection = null;
                        }
                        else
                        {
                            PouzityOvladacMdb = connDriver;
                        }
                    }
                }
            }
            // The helper suffix is added whenever the helper path was chosen, even if opening
            // failed. In the 32-bit case with Jet missing, the description is empty.
            return (retErr, Pomocnik ? connDriver + " (32bitový pomocný program TalralioJet.exe)" : connDriver);
        }

        /// <summary>
        /// Otevře spojení nejdřív bez hesla, pak postupně se zadanými hesly. Vrací "" nebo text chyby.
        /// </summary>
        private static string OtevriSHesly(IMdbSpojeni Spojeni, string Connstring, IEnumerable<string> Hesla)
        {
            try
            {
                // The first attempt uses the string as given, with no password key.
                Spojeni.Otevri(Connstring);
                return "";
            }
            catch (Exception ex)
            {
                string chybaBezHesla = ex.Message;
                string chybaSHeslem = "";
                // Each password is appended in turn as Jet OLEDB:Database Password. The first one
                // that opens returns success and the rest are not tried. An empty sequence leaves
                // only the no-password error.
                foreach (string heslo in Hesla)
                {
                    try
                    {
                        Spojeni.Otevri(Connstring + "Jet OLEDB:Database Password=" + heslo + ";");
                        return "";
                    }
                    catch (Exception exHeslo)
                    {
                        chybaSHeslem = exHeslo.Message;
                    }
                }
                // The no-password error is reported, with the last password error added when it
                // differs. E.g. errors A then B give "A (s heslem: B)", while A then A give just
                // A.
                string chyba = chybaBezHesla;
                if (!string.IsNullOrEmpty(chybaSHeslem) && chybaSHeslem != chybaBezHesla)
                {
                    chyba += " (s heslem: " + chybaSHeslem + ")";
                }
                return chyba;
            }
        }

        /// <summary>
        /// Otevře zadanou databázi jako další spojení se stejným ovladačem jako hlavní spojení.
        /// </summary>
        public async Task<IMdbSpojeni> OtevriDalsiMdb(string Soubor, IEnumerable<string> Hesla)
        {
            // Returns null without trying when the main connection is closed or its provider is
            // unknown. The second database reuses both the wrapper kind and the provider of the
            // main one.
            if (PohodaMDBConnection == null || !PohodaMDBConnection.JeOtevrene || string.IsNullOrEmpty(PouzityOvladacMdb))
            {
                return null;
            }
            string Ovladac = PouzityOvladacMdb;
            // A helper-process main connection gets a second helper process; otherwise an
            // in-process OLE DB wrapper is created.
            IMdbSpojeni Spojeni = PohodaMDBConnection is MdbSpojeniPomocnik ? (IMdbSpojeni)new MdbSpojeniPomocnik() : new MdbSpojeniOleDb();
            try
            {
                if (Spojeni is MdbSpojeniPomocnik Pomocnik)
                {
                    await Pomocnik.SpustAsync();
                }
            }
            catch (Exception)
            {
                // A helper that fails to start is disposed, and the failure shows only as a null
                // result.
                Spojeni.Dispose();
                return null;
            }
            // The error text from OtevriSHesly is dropped, so a failure shows only as null. The
            // returned wrapper is not kept in any field, so disposing it falls to the caller.
            OtevriSHesly(Spojeni, "Provider=" + Ovladac + ";Data Source=" + Soubor + ";", Hesla);
            if (Spojeni.JeOtevrene)
            {
                return Spojeni;
            }
            Spojeni.Dispose();
            return null;
        }

        /// <summary>
        /// Disposes the wrapper, ignoring errors, then clears both the field and the recorded
        /// provider, so OtevriDalsiMdb declines until ConnectToMdb succeeds again. With nothing
        /// open it only resets the fields.
        /// </summary>
        public void CloseConnectToMdb()
        {
            try
            {
                PohodaMDBConnection?.Dispose();
            }
            catch (Exception)
            {
            }
            PohodaMDBConnection = null;
            PouzityOvladacMdb = "";
        }

        /// <summary>
        /// Writes each item's checked serial number into the item table of the document type. For
        /// invoices, and for Vydejky that are not Prevodky, it also subtracts item.Checked from
        /// StavVC of the serial-number record. All writes run in one transaction on the MDB
        /// connection, and nothing happens while ChkSaveDataToPohodaMDB is off. Row-count
        /// mismatches are collected into the returned text without stopping; any exception rolls
        /// back and is rethrown.
        /// </summary>
        public async Task<String> WriteSerialNumbersToPohodaMDB(List<RecordItem> ListOfItems, Db.DbType dbType, String PohodaNumber)
        {
            string err = "";
            string DbTable = "";
            string DbTableString = "";
            bool UpdateSerialNumberCount = false;

            if (Program.frm1.ChkSaveDataToPohodaMDB.Checked)
            {
                if (PohodaMDBConnection == null || !PohodaMDBConnection.JeOtevrene)
                {
                    // A connect failure puts its message in err. The JeOtevrene test below then
                    // skips the writes, so that message is what gets returned.
                    err = (await this.ConnectToMdb(Program.frm1.TxtPohodaMDBDatabasePath.Text, false)).retErr;
                }
                switch (dbType)
                {
                    case Db.DbType.Invoices:
                        DbTable = INVOICES_TABLE + ITEMS_TABLE_POSTFIX;
                        DbTableString = INVOICES_TABLE_DESC;
                        UpdateSerialNumberCount = true;
                    break;
                    case Db.DbType.Orders:
                        DbTable = ORDERS_TABLE + ITEMS_TABLE_POSTFIX;
                        DbTableString = ORDERS_TABLE_DESC;
                        UpdateSerialNumberCount = false;
                    break;
                    // Db.IsPrevodkyDb picks the Prevodky or the Vydejky item table; only the
                    // Vydejky branch turns on the StavVC update.
                    case Db.DbType.Vydejky:
                        if (Db.IsPrevodkyDb(dbType, Program.frm1.TxtBbApiName.Text))
                        {
                            DbTable = PREVODKY_TABLE + ITEMS_TABLE_POSTFIX;
                            DbTableString = PREVODKY_TABLE_DESC;
                        }
                        else
                        {
                            DbTable = VYDEJKY_TABLE + ITEMS_TABLE_POSTFIX;
                            DbTableString = VYDEJKY_TABLE_DESC;
                            UpdateSerialNumberCount = true;
                        }
                    break;
                }
                // A null or empty list, or a connection that did not open, skips all writes and
                // returns err unchanged.
                if (ListOfItems?.Count() > 0 && PohodaMDBConnection != null && PohodaMDBConnection.JeOtevrene)
                {
                    // The transaction starts before the first UPDATE, so an exception part way
                    // through can undo the rows already changed.
                    PohodaMDBConnection.ZacniTransakci();
                    try
                    {
                        foreach (RecordItem item in ListOfItems)
                        {
                            // Items without a positive StockItemId, or without a checked serial
                            // number, are skipped without a message.
                            if (item != null && item.StockItemId > 0 && !String.IsNullOrEmpty(item.CheckedSerialNumber))
                            {
                                // The row is found by item.Id, and the returned count shows
                                // whether exactly one row changed; DatSave gets the database's
                                // Now(). Values are passed in the order their placeholders appear:
                                // serial number, then id.
                                int pocetZapsanych = PohodaMDBConnection.ProvedPrikaz("UPDATE [" + DbTable + "] SET [VCislo] = @VCis, [DatSave] = Now() WHERE ID = @Id", item.CheckedSerialNumber, item.Id);
                                if (pocetZapsanych == 0)
                                {
                                    err += "Nepodařilo se uložit sériová číslo " + item.CheckedSerialNumber + " k položce " + item.Name + " k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString + ". ";
                                }
                                else if (pocetZapsanych > 1)
                                {
                                    err += "Sériové číslo " + item.CheckedSerialNumber + " bylo uloženo k více než jedné položce v agendě " + DbTableString + ". ";
                                }
                                // Requires a positive CheckedSerialNumberItemId; e.g. Checked = 2
                                // against StavVC 5 leaves 3.
                                if ((item.CheckedSerialNumberItemId > 0) && UpdateSerialNumberCount)
                                {
                                    int pocet = PohodaMDBConnection.ProvedPrikaz("UPDATE [" + VC_SKLAD_TABLE + "] SET [StavVC] = StavVC - @VCisCount, [DatSave] = Now() WHERE ID = @Id", item.Checked, item.CheckedSerialNumberItemId);
                                    if (pocet == 0)
                                    {
                                        err += "Nepodařilo se změnit stav skladu pro sériová číslo " + item.CheckedSerialNumber + " k položce " + item.Name  + ". ";
                                    }
                                    else if (pocet > 1)
                                    {
                                        err += "Byl změně stav skladu pro více sériových čísel. ";
                                    }
                                }
                            }
                        }
                        // Commits after every item has been tried. Messages gathered in err do not
                        // roll anything back, so a mismatch on one item still commits the others.
                        PohodaMDBConnection.PotvrdTransakci();
                    }
                    catch
                    {
                        try
                        {
                            // A failed rollback is ignored, so the original exception is the one
                            // rethrown.
                            PohodaMDBConnection.VratTransakci();
                        }
                        catch (Exception)
                        {
                        }
                        throw;
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// SQL Server counterpart of the MDB writer. All UPDATEs are joined into one batch with
        /// numbered parameters and run by a single ExecuteNonQueryAsync. Only a total of zero
        /// changed rows is reported, as one message for the whole document. Nothing happens while
        /// ChkSaveDataToPohodaSQLE1 is off.
        /// </summary>
        public async Task<String> WriteSerialNumbersToPohodaSQL(List<RecordItem> ListOfItems, Db.DbType dbType, String PohodaNumber)
        {
            string err = "";
            string DbTable = "";
            string DbTableString = "";
            SqlCommand cmd;
            int paramCount = 0;
            int paramCountSerial = 0;
            bool UpdateSerialNumberCount = false;

            if (Program.frm1.ChkSaveDataToPohodaSQLE1.Checked)
            {
                // Reconnects from the server, database and authentication settings in the form; a
                // failure message lands in err.
                if (PohodaSQLConnection == null || (PohodaSQLConnection.State != ConnectionState.Open))
                {
                    err = await this.ConnectToSQL(Program.frm1.TxtPohodaSQLServerAddress.Text, Program.frm1.TxtPohodaSQLDatabaseName.Text,
                                                                                Program.frm1.RbPohodaSQL_SQLAutentif.Checked,
                                                                                Program.frm1.TxtPohodaSQL_SQLAutentifName.Text,
                                                                                Program.frm1.TxtPohodaSQL_SQLAutentifPass.Text);
                }
                switch (dbType)
                {
                    case Db.DbType.Invoices:
                        DbTable = SQL_TABLE_PREFIX + INVOICES_TABLE + ITEMS_TABLE_POSTFIX;
                        DbTableString = INVOICES_TABLE_DESC;
                        UpdateSerialNumberCount = true;
                    break;
                    case Db.DbType.Orders:
                        DbTable = SQL_TABLE_PREFIX + ORDERS_TABLE + ITEMS_TABLE_POSTFIX;
                        DbTableString = ORDERS_TABLE_DESC;
                        UpdateSerialNumberCount = false;
                    break;
                    case Db.DbType.Vydejky:
                        if (Db.IsPrevodkyDb(dbType, Program.frm1.TxtBbApiName.Text))
                        {
                            DbTable = SQL_TABLE_PREFIX + PREVODKY_TABLE + ITEMS_TABLE_POSTFIX;
                            DbTableString = PREVODKY_TABLE_DESC;
                        }
                        else
                        {
                            DbTable = SQL_TABLE_PREFIX + VYDEJKY_TABLE + ITEMS_TABLE_POSTFIX;
                            DbTableString = VYDEJKY_TABLE_DESC;
                            UpdateSerialNumberCount = true;
                        }
                    break;
                }
                if (ListOfItems?.Count() > 0)
                {
                    // One command collects the whole batch, so one round trip covers every
                    // qualifying item.
                    cmd = new SqlCommand();
                    cmd.Connection = PohodaSQLConnection;
                    
                    foreach (RecordItem item in ListOfItems)
                    {
                        // Same skip rule as the MDB writer: a positive StockItemId and a non-empty
                        // checked serial number are both required.
                        if (item != null && item.StockItemId > 0 && !String.IsNullOrEmpty(item.CheckedSerialNumber))
                        {
                            // Parameter names carry a running index so statements in one batch do
                            // not clash; e.g. the second written item uses @VCis1 and @Id1.
                            // Serial-count statements have their own counter, so @SerialId0 may
                            // belong to a later item than @Id0.
                            cmd.CommandText += $"UPDATE {DbTable} SET [VCislo] = @VCis" + paramCount + ", [DatSave] = GETDATE() WHERE ID = @Id" + paramCount + "; ";
                            cmd.Parameters.AddWithValue("@VCis"+paramCount, item.CheckedSerialNumber);
                            cmd.Parameters.AddWithValue("@Id"+paramCount, item.Id);
                            paramCount++;

                            if ((item.CheckedSerialNumberItemId > 0) && UpdateSerialNumberCount)
                            {
                                cmd.CommandText += $"UPDATE {SQL_TABLE_PREFIX}{VC_SKLAD_TABLE} SET [StavVC] = StavVC - @SerialVCisCount" + paramCountSerial + ", [DatSave] = GETDATE() WHERE ID = @SerialId" + paramCountSerial + "; ";
                                cmd.Parameters.AddWithValue("@SerialVCisCount" + paramCountSerial, item.Checked);
                                cmd.Parameters.AddWithValue("@SerialId" + paramCountSerial, item.CheckedSerialNumberItemId);
                                paramCountSerial++;
                            }
                        }
                    }
                    // An empty CommandText means no item qualified, and nothing is sent.
                    if (!String.IsNullOrEmpty(cmd.CommandText))
                    {
                        // The result is the sum over all statements in the batch. E.g. two items
                        // that each also update StavVC give 4 when every row matches, and a single
                        // match anywhere keeps the total above zero.
                        int pocetZapsanych = await cmd.ExecuteNonQueryAsync();
                        if (pocetZapsanych == 0)
                        {
                            err += "Nepodařilo se uložit sériová čísla k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString + ". ";
                        }
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// Merges package numbers, tracking links, status and dates into the Pozn2 text of the
        /// document whose Cislo equals PohodaNumber, on the MDB connection, and can also mark the
        /// document Vyrizeno. It connects on demand from the MDB path in the form. Later messages
        /// overwrite earlier ones in err, so only the last problem is returned.
        /// </summary>
        public async Task<String> WriteDataToPohodaMDB(String PackagesNumbers, String TrackUrls, String Status, DateTime DateStatus, DateTime DateDelivered, Db.DbType dbType, String PohodaNumber)
        {
            string err = "";
            if (PohodaMDBConnection == null || !PohodaMDBConnection.JeOtevrene)
            {
                err = (await this.ConnectToMdb(Program.frm1.TxtPohodaMDBDatabasePath.Text, false)).retErr;
            }
            if (PohodaMDBConnection != null && PohodaMDBConnection.JeOtevrene)
            {
                string DbTable = "";
                string DbTableString = "";
                // The switch picks the document table without the items postfix; for Vydejky,
                // Db.IsPrevodkyDb again chooses between Prevodky and Vydejky.
                switch (dbType)
                {
                    case Db.DbType.Invoices:
                        DbTable = INVOICES_TABLE;
                    DbTableString = INVOICES_TABLE_DESC;
                    break;
                    case Db.DbType.Orders:
                        DbTable = ORDERS_TABLE;
                    DbTableString = ORDERS_TABLE_DESC;
                    break;
                    case Db.DbType.Vydejky:
                        if (Db.IsPrevodkyDb(dbType, Program.frm1.TxtBbApiName.Text))
                        {
                        DbTable = PREVODKY_TABLE;
                        DbTableString = PREVODKY_TABLE_DESC;
                    }
                        else
                        {
                        DbTable = VYDEJKY_TABLE;
                        DbTableString = VYDEJKY_TABLE_DESC;
                    }
                    break;
                }
                // Reading Pozn2 first lets Functions.UpdateTextWithPackageData work on the
                // existing text. A null result is treated as no document with that Cislo.
                object fieldValue = PohodaMDBConnection.ProvedSkalar("SELECT [Pozn2] FROM [" + DbTable + "] WHERE Cislo = @Cislo", PohodaNumber);
                if (fieldValue != null)
                {
                    string pozn = fieldValue.ToString();
                    pozn = Functions.UpdateTextWithPackageData(pozn, PackagesNumbers, TrackUrls, Status, DateStatus, DateDelivered);
                    
                    string vyrizeno = "";
                    // Vyrizeno is written only with the checkbox on and package numbers present,
                    // as a fixed '1' inside the statement text.
                    if (Program.frm1.ChkPohodaMDBSetVyrizenoAfterSvoz.Checked && !String.IsNullOrEmpty(PackagesNumbers))
                    {
                        vyrizeno = ", Vyrizeno='1' ";
                    }
                    // Values are passed in placeholder order: the new Pozn2 text first, then
                    // PohodaNumber for Cislo.
                    int pocetZapsanych = PohodaMDBConnection.ProvedPrikaz("UPDATE [" + DbTable + "] SET [Pozn2] = @Pozn2 " + vyrizeno + " WHERE Cislo = @Cislo", pozn, PohodaNumber);
                    if (pocetZapsanych == 0)
                    {
                        err = "Nepodařilo se uložit data o zásilce k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString;
                    }
                    else if (pocetZapsanych > 1)
                    {
                        err = "Data o zásilce byla uložena k více než jednomu dokladu s číslem " + PohodaNumber + " v agendě " + DbTableString;
                    }
                }
                else
                {
                    err = "Nepodařilo se najít doklad číslo " + PohodaNumber + " v agendě " + DbTableString;
                }

                // For the client matched by Functions.IsOblerixcz, the SText header is rewritten
                // the same way with package numbers and links. Its messages replace any earlier
                // err.
                if (Functions.IsOblerixcz(Program.frm1.TxtBbApiName.Text))
                {
                    fieldValue = PohodaMDBConnection.ProvedSkalar("SELECT [SText] FROM [" + DbTable + "] WHERE Cislo = @Cislo", PohodaNumber);
                    if (fieldValue != null)
                    {
                        string sTextHeader = fieldValue.ToString();
                        sTextHeader = Functions.OblerixUpdateDokladSTextWithPackageData(sTextHeader, PackagesNumbers, TrackUrls);

                        int pocetZapsanych = PohodaMDBConnection.ProvedPrikaz("UPDATE [" + DbTable + "] SET [SText] = @SText  WHERE Cislo = @Cislo", sTextHeader, PohodaNumber);
                        if (pocetZapsanych == 0)
                        {
                            err = "Nepodařilo se uložit data o zásilce k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString;
                        }
                        else if (pocetZapsanych > 1)
                        {
                            err = "Data o zásilce byla uložena k více než jednomu dokladu s číslem " + PohodaNumber + " v agendě " + DbTableString;
                        }
                    }
                    else
                    {
                        err = "Nepodařilo se najít doklad číslo " + PohodaNumber + " v agendě " + DbTableString;
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// Reads the Labels column of the document with the given Cislo over SQL Server, connecting
        /// on demand. When no row matches, Labels is empty and err names the document. When the
        /// connect fails, err holds the connect message.
        /// </summary>
        public async Task<(string Labels, string err)> ReadLabelsFromPohodaSQLE1(Db.DbType dbType, String PohodaNumber)
        {
            string Labels = "";
            string err = "";

            if (PohodaSQLConnection == null || (PohodaSQLConnection.State != ConnectionState.Open))
            {
                err = await this.ConnectToSQL(Program.frm1.TxtPohodaSQLServerAddress.Text, Program.frm1.TxtPohodaSQLDatabaseName.Text,
                                                                            Program.frm1.RbPohodaSQL_SQLAutentif.Checked,
                                                                            Program.frm1.TxtPohodaSQL_SQLAutentifName.Text,
                                                                            Program.frm1.TxtPohodaSQL_SQLAutentifPass.Text);
            }
            if (PohodaSQLConnection != null && PohodaSQLConnection.State == ConnectionState.Open)
            {
                string DbTable = "";
                string DbTableString = "";
                switch (dbType)
                {
                    case Db.DbType.Invoices:
                        DbTable = SQL_TABLE_PREFIX + INVOICES_TABLE;
                    DbTableString = INVOICES_TABLE_DESC;
                    break;
                    case Db.DbType.Orders:
                        DbTable = SQL_TABLE_PREFIX + ORDERS_TABLE;
                    DbTableString = ORDERS_TABLE_DESC;
                    break;
                    case Db.DbType.Vydejky:
                        DbTable = SQL_TABLE_PREFIX + VYDEJKY_TABLE;
                    DbTableString = VYDEJKY_TABLE_DESC;
                    break;
                }
                // Only the table name, taken from the constants, is concatenated; the document
                // number goes in as a parameter.
                var cmd = new SqlCommand("SELECT Labels FROM " + DbTable + " WHERE Cislo = @Cislo", PohodaSQLConnection);
                cmd.Parameters.Clear(); cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                object fieldValue = await cmd.ExecuteScalarAsync();
                // A row whose Labels is NULL returns DBNull.Value, which is not null, so Labels
                // becomes its ToString(), an empty string, without an error.
                if (fieldValue != null)
                {
                    Labels = fieldValue.ToString();
                }
                else
                {
                    err = "Nepodařilo se najít doklad číslo " + PohodaNumber + " v agendě " + DbTableString;
                }
            }
            return (Labels, err);
        }

        /// <summary>
        /// Název sloupce uživatelského pole Pohody (např. E1) se do SQL příkazu skládá jako název sloupce, takže se připustí jen
        /// bezpečná podoba: písmena, číslice a podtržítko. Jiný zápis vyvolá výjimku.
        /// </summary>
        public static string SqlNazevSloupce(string Nazev)
        {
            // Null becomes empty and surrounding spaces are trimmed before the check; an empty
            // name fails the pattern.
            string Nazevcisty = Nazev?.Trim() ?? "";
            // The first character must be a letter or underscore, and the rest letters, decimal
            // digits or underscores. \p{L} also admits accented letters, so Číslo_2 passes while
            // 2abc or a-b throw.
            if (!Regex.IsMatch(Nazevcisty, @"^[\p{L}_][\p{L}\p{Nd}_]*$"))
            {
                throw new Exception("Název volitelného parametru Pohody E1 '" + Nazev + "' není platný název sloupce (povolena jsou písmena, číslice a podtržítko). Opravte ho v nastavení.");
            }
            // The brackets quote the name as an identifier. A ] cannot get past the pattern, so
            // the quoting cannot be closed early.
            return "[" + Nazevcisty + "]";
        }

        /// <summary>
        /// SQL Server writer for shipment data. Unless WriteOnlyVyrizeno is set, it merges package
        /// data into Pozn2, optionally writes configured columns, Vyrizeno and DatSave in the same
        /// UPDATE, and then runs client-specific follow-ups chosen from the API name in the form.
        /// With WriteOnlyVyrizeno it only marks the document Vyrizeno, and only when package
        /// numbers exist. The main write sets err directly, while follow-up messages are appended
        /// with '; '.
        /// </summary>
        public async Task<String> WriteDataToPohodaSQLE1(String PackagesNumbers, String TrackUrls, String Status, DateTime DateStatus, DateTime DateDelivered, Db.DbType dbType, String PohodaNumber, bool IsE1,
                                                          String E1PackagesNumbersCustomParamName, String E1TrackUrlsCustomParamName, String E1StatusCustomParamName, String E1StatusDateCustomParamName, String E1DeliveredDateCustomParamName,
                                                          bool WriteOnlyVyrizeno, HashSet<int> ObjListForLorvelin)
        {
            string err = "";
            if (PohodaSQLConnection == null || (PohodaSQLConnection.State != ConnectionState.Open))
            {
                err = await this.ConnectToSQL(Program.frm1.TxtPohodaSQLServerAddress.Text, Program.frm1.TxtPohodaSQLDatabaseName.Text,
                                                                            Program.frm1.RbPohodaSQL_SQLAutentif.Checked,
                                                                            Program.frm1.TxtPohodaSQL_SQLAutentifName.Text,
                                                                            Program.frm1.TxtPohodaSQL_SQLAutentifPass.Text);
            }
            if (PohodaSQLConnection != null && PohodaSQLConnection.State == ConnectionState.Open)
            {
                string DbTable = "";
                string DbTableString = "";
                switch (dbType)
                {
                    case Db.DbType.Invoices:
                        DbTable = SQL_TABLE_PREFIX + INVOICES_TABLE;
                    DbTableString = INVOICES_TABLE_DESC;
                    break;
                    case Db.DbType.Orders:
                        DbTable = SQL_TABLE_PREFIX + ORDERS_TABLE;
                    DbTableString = ORDERS_TABLE_DESC;
                    break;
                    case Db.DbType.Vydejky:
                        if (Db.IsPrevodkyDb(dbType, Program.frm1.TxtBbApiName.Text))
                        {
                        DbTable = SQL_TABLE_PREFIX + PREVODKY_TABLE;
                        DbTableString = PREVODKY_TABLE_DESC;
                    }
                        else
                        {
                        DbTable = SQL_TABLE_PREFIX + VYDEJKY_TABLE;
                        DbTableString = VYDEJKY_TABLE_DESC;
                    }
                    break;
                }
                // The full path starts by reading the current Pozn2. When no such value comes
                // back, the method skips to the not-found message at the end.
                if (!WriteOnlyVyrizeno)
                {
                    var cmd = new SqlCommand("SELECT Pozn2 FROM " + DbTable + " WHERE Cislo = @Cislo", PohodaSQLConnection);
                    cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                    object fieldValue = await cmd.ExecuteScalarAsync();
                    if (fieldValue != null)
                    {
                        string pozn = fieldValue.ToString();
                        pozn = Functions.UpdateTextWithPackageData(pozn, PackagesNumbers, TrackUrls, Status, DateStatus, DateDelivered);
                        
                        // A new command keeps the SELECT's @Cislo out of the update. The
                        // configured columns add their parameters before CommandText is assembled,
                        // which works because SqlClient binds parameters by name rather than by
                        // position.
                        cmd = new SqlCommand();
                        cmd.Connection = PohodaSQLConnection;
                        string vyrizeno = "";
                        if (Program.frm1.ChkPohodaE1SetVyrizenoAfterSvoz.Checked && !String.IsNullOrEmpty(PackagesNumbers))
                        {
                            vyrizeno = ", Vyrizeno='True' ";
                        }
                        string customParams = "";
                        // With IsE1, each non-empty column name adds one SET clause.
                        // SqlNazevSloupce throws on an invalid name before anything is sent, and
                        // the values go in as parameters.
                        if (IsE1)
                        {
                            if (!String.IsNullOrEmpty(E1PackagesNumbersCustomParamName))
                            {
                                customParams += ", " + SqlNazevSloupce(E1PackagesNumbersCustomParamName) + " = @CarrierNr ";
                                cmd.Parameters.AddWithValue("CarrierNr", PackagesNumbers);
                            }
                            if (!String.IsNullOrEmpty(E1TrackUrlsCustomParamName))
                            {
                                customParams += ", " + SqlNazevSloupce(E1TrackUrlsCustomParamName) + " = @TrackUrl ";
                                cmd.Parameters.AddWithValue("TrackUrl", TrackUrls);
                            }
                            if (!String.IsNullOrEmpty(E1StatusCustomParamName))
                            {
                                customParams += ", " + SqlNazevSloupce(E1StatusCustomParamName) + " = @Status ";
                                cmd.Parameters.AddWithValue("Status", Status);
                            }
                            if (!String.IsNullOrEmpty(E1StatusDateCustomParamName))
                            {
                                customParams += ", " + SqlNazevSloupce(E1StatusDateCustomParamName) + " = @DateStatus ";
                                // DateTime.MinValue stands for no date and is written as NULL; the
                                // delivered date below follows the same rule.
                                if (DateStatus == DateTime.MinValue)
                                {
                                    cmd.Parameters.AddWithValue("DateStatus", DBNull.Value);
                                }
                                else
                                {
                                    cmd.Parameters.AddWithValue("DateStatus", DateStatus);
                                }
                            }
                            if (!String.IsNullOrEmpty(E1DeliveredDateCustomParamName))
                            {
                                customParams += ", " + SqlNazevSloupce(E1DeliveredDateCustomParamName) + " = @DateDelivered ";
                                if (DateDelivered == DateTime.MinValue)
                                {
                                    cmd.Parameters.AddWithValue("DateDelivered", DBNull.Value);
                                }
                                else
                                {
                                    cmd.Parameters.AddWithValue("DateDelivered", DateDelivered);
                                }
                            }
                        }
                        string datumSave = "";
                        // DatSave is stamped only for the client matched by Functions.IsObririoCz.
                        if (Functions.IsObririoCz(Program.frm1.TxtBbApiName.Text))
                        {
                            datumSave = ", [DatSave] = GETDATE() ";
                        }
                        // Clause order is Pozn2, configured columns, Vyrizeno, DatSave. E.g. with
                        // only the package-number column set to E1, the statement reads UPDATE
                        // dbo.FA SET Pozn2 = @Pozn2 , [E1] = @CarrierNr  WHERE Cislo = @Cislo.
                        cmd.CommandText = "UPDATE " + DbTable + " SET Pozn2 = @Pozn2 " + customParams + vyrizeno + datumSave + " WHERE Cislo = @Cislo";
                        cmd.Parameters.AddWithValue("Pozn2", pozn);
                        cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                        // Zero or more than one changed row sets err, and the follow-ups below
                        // still run either way.
                        int rowAffected = await cmd.ExecuteNonQueryAsync();
                        if (rowAffected == 0)
                        {
                            err = "Nepodařilo se uložit data o zásilce k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString;
                        }
                        else if (rowAffected > 1)
                        {
                            err = "Data o zásilce byla uložena k více než jednomu dokladu s číslem " + PohodaNumber + " v agendě " + DbTableString;
                        }

                        // stav Odesláno do parametru VProdoslaneSDS u dokladu
                        if (Functions.IsFenmeToSk(Program.frm1.TxtBbApiName.Text))
                        {
                            // Only the exact status text Odesláno triggers this. The command is
                            // reused with its parameters cleared, so @Pozn2 and the column values
                            // are not sent again.
                            if (Status == "Odesláno")
                            {
                                string errFenmeTo = "";
                                cmd.CommandText = "UPDATE " + DbTable + " SET VProdoslaneSDS = 'True' WHERE Cislo = @Cislo";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                                rowAffected = await cmd.ExecuteNonQueryAsync();
                                if (rowAffected == 0)
                                {
                                    errFenmeTo = "Nepodařilo se nastavit parametr VProdoslaneSDS k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString;
                                }
                                else if (rowAffected > 1)
                                {
                                    errFenmeTo = "Parametr VProdoslaneSDS byl nastaven k více než jednomu dokladu s číslem " + PohodaNumber + " v agendě " + DbTableString;
                                }
                                if (!string.IsNullOrEmpty(errFenmeTo))
                                {
                                    if (!string.IsNullOrEmpty(err))
                                    {
                                        err += "; ";
                                    }
                                    err += errFenmeTo;
                                }
                            }
                        }
                        // stav Odesláno do parametru VPrexpedovano u dokladu
                        else if (Functions.IsNorbeDex(Program.frm1.TxtBbApiName.Text))
                        {
                            // Same pattern as the branch above, writing the VPrexpedovano column
                            // instead.
                            if (Status == "Odesláno")
                            {
                                string errFenmeTo = "";
                                cmd.CommandText = "UPDATE " + DbTable + " SET VPrexpedovano = 'True' WHERE Cislo = @Cislo";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                                rowAffected = await cmd.ExecuteNonQueryAsync();
                                if (rowAffected == 0)
                                {
                                    errFenmeTo = "Nepodařilo se nastavit parametr VPrexpedovano k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString;
                                }
                                else if (rowAffected > 1)
                                {
                                    errFenmeTo = "Parametr VPrexpedovano byl nastaven k více než jednomu dokladu s číslem " + PohodaNumber + " v agendě " + DbTableString;
                                }
                                if (!string.IsNullOrEmpty(errFenmeTo))
                                {
                                    if (!string.IsNullOrEmpty(err))
                                    {
                                        err += "; ";
                                    }
                                    err += errFenmeTo;
                                }
                            }
                        }
                        // u objednávek odeslané faktury se parametr RefVPrstavobj nastaví na 115
                        else if (Functions.IsLorvelinCz(Program.frm1.TxtBbApiName.Text) && dbType == Db.DbType.Invoices && !String.IsNullOrEmpty(PackagesNumbers) && (ObjListForLorvelin?.Count() > 0))
                        {
                            // Reached only for invoices with package numbers and a non-empty set
                            // of order ids. Each order id gets its own UPDATE on the orders table,
                            // so a failure for one id does not stop the rest.
                            foreach (int idObj in ObjListForLorvelin)
                            {
                                string errFenmeTo = "";
                                cmd.CommandText = "UPDATE " + SQL_TABLE_PREFIX + ORDERS_TABLE + " SET RefVPrstavobj = @Stavobj WHERE ID = @ID";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("ID", idObj);
                                cmd.Parameters.AddWithValue("Stavobj", 115);
                                rowAffected = await cmd.ExecuteNonQueryAsync();
                                if (rowAffected == 0)
                                {
                                    errFenmeTo = "Nepodařilo se nastavit parametr RefVPrstavobj k dokladu ID " + idObj.ToString() + " v agendě " + ORDERS_TABLE;
                                }
                                else if (rowAffected > 1)
                                {
                                    errFenmeTo = "Parametr RefVPrstavobj byl nastaven k více než jednomu dokladu s ID " + idObj.ToString() + " v agendě " + DbTableString;
                                }
                                if (!string.IsNullOrEmpty(errFenmeTo))
                                {
                                    if (!string.IsNullOrEmpty(err))
                                    {
                                        err += "; ";
                                    }
                                    err += errFenmeTo;
                                }
                            }
                        }

                        // odesláno a doručeno do štítků (Labels)
                        if (Functions.IsWelleNix(Program.frm1.TxtBbApiName.Text))
                        {
                            // Labels is re-read from the row and written back only when
                            // UpdateLabel ends true, so nothing is written when the marker is
                            // already present.
                            bool UpdateLabel = false;
                            cmd = new SqlCommand("SELECT Labels FROM " + DbTable + " WHERE Cislo = @Cislo", PohodaSQLConnection);
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                            fieldValue = await cmd.ExecuteScalarAsync();
                            if (fieldValue != null)
                            {
                                string labelsValue = fieldValue.ToString();
                                if (!String.IsNullOrEmpty(Status))
                                {
                                    string writeAfterEndOfLabel = "";
                                    // Odesláno adds the marker 1|. Otherwise a set delivery date
                                    // adds 5| and first removes any 1|; e.g. |3|1| with a delivery
                                    // becomes |3| after the removal and then |3|5|.
                                    if (Status.Equals("Odesláno"))
                                    {
                                        writeAfterEndOfLabel = "1|";
                                    }
                                    else if (DateDelivered > DateTime.MinValue) // Doručeno
                                    {
                                        writeAfterEndOfLabel = "5|";
                                        if (labelsValue.Contains("1|"))
                                        {
                                            labelsValue = labelsValue.Replace("1|", "");
                                            UpdateLabel = true;
                                        }
                                    }
                                    if (!String.IsNullOrEmpty(writeAfterEndOfLabel))
                                    {
                                        // An empty value gets a leading bar, e.g. nothing plus 1|
                                        // gives |1|. A non-empty value that already contains the
                                        // marker anywhere is left as it is.
                                        if (!String.IsNullOrEmpty(labelsValue))
                                        {
                                            if (!(labelsValue.Contains(writeAfterEndOfLabel)))
                                            {
                                                labelsValue += writeAfterEndOfLabel;
                                                UpdateLabel = true;
                                            }
                                        }
                                        else
                                        {
                                            labelsValue = "|" + writeAfterEndOfLabel;
                                            UpdateLabel = true;
                                        }
                                    }
                                }
                                if (UpdateLabel)
                                {
                                    string errFenmeTo = "";
                                    cmd.CommandText = "UPDATE " + DbTable + " SET Labels = @Labels WHERE Cislo = @Cislo";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("Labels", labelsValue);
                                    cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                                    rowAffected = await cmd.ExecuteNonQueryAsync();
                                    if (rowAffected == 0)
                                    {
                                        errFenmeTo = "Nepodařilo se uložit štítek k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString;
                                    }
                                    else if (rowAffected > 1)
                                    {
                                        errFenmeTo = "Štítek byl uložen k více než jednomu dokladu s číslem " + PohodaNumber + " v agendě " + DbTableString;
                                    }
                                    if (!string.IsNullOrEmpty(errFenmeTo))
                                    {
                                        if (!string.IsNullOrEmpty(err))
                                        {
                                            err += "; ";
                                        }
                                        err += errFenmeTo;
                                    }
                                }
                            }
                        }

                        // odesláno do Labels jako 4
                        else if (Functions.IsObteVexCz(Program.frm1.TxtBbApiName.Text))
                        {
                            // Same read-modify-write as the branch above, with the single marker
                            // 4| for Odesláno and no removal step.
                            bool UpdateLabel = false;
                            cmd = new SqlCommand("SELECT Labels FROM " + DbTable + " WHERE Cislo = @Cislo", PohodaSQLConnection);
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                            fieldValue = await cmd.ExecuteScalarAsync();
                            if (fieldValue != null)
                            {
                                string labelsValue = fieldValue.ToString();
                                if (!String.IsNullOrEmpty(Status))
                                {
                                    string writeAfterEndOfLabel = "";
                                    if (Status.Equals("Odesláno"))
                                    {
                                        writeAfterEndOfLabel = "4|";
                                    }
                                    if (!String.IsNullOrEmpty(writeAfterEndOfLabel))
                                    {
                                        if (!String.IsNullOrEmpty(labelsValue))
                                        {
                                            if (!(labelsValue.Contains(writeAfterEndOfLabel)))
                                            {
                                                labelsValue += writeAfterEndOfLabel;
                                                UpdateLabel = true;
                                            }
                                        }
                                        else
                                        {
                                            labelsValue = "|" + writeAfterEndOfLabel;
                                            UpdateLabel = true;
                                        }
                                    }
                                }
                                if (UpdateLabel)
                                {
                                    string errFenmeTo = "";
                                    cmd.CommandText = "UPDATE " + DbTable + " SET Labels = @Labels WHERE Cislo = @Cislo";
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("Labels", labelsValue);
                                    cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                                    rowAffected = await cmd.ExecuteNonQueryAsync();
                                    if (rowAffected == 0)
                                    {
                                        errFenmeTo = "Nepodařilo se uložit štítek k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString;
                                    }
                                    else if (rowAffected > 1)
                                    {
                                        errFenmeTo = "Štítek byl uložen k více než jednomu dokladu s číslem " + PohodaNumber + " v agendě " + DbTableString;
                                    }
                                    if (!string.IsNullOrEmpty(errFenmeTo))
                                    {
                                        if (!string.IsNullOrEmpty(err))
                                        {
                                            err += "; ";
                                        }
                                        err += errFenmeTo;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        err = "Nepodařilo se najít doklad číslo " + PohodaNumber + " v agendě " + DbTableString;
                    }
                }
                else if (!string.IsNullOrEmpty(PackagesNumbers))
                {
                    // Marks the document Vyrizeno and stamps DatSave in one UPDATE, with the same
                    // row-count checks as the full write. When WriteOnlyVyrizeno is set but there
                    // are no package numbers, nothing is written.
                    var cmd = new SqlCommand()
                    {
                        Connection = PohodaSQLConnection,
                        CommandText = "UPDATE " + DbTable + " SET Vyrizeno='True', [DatSave] = GETDATE() WHERE Cislo = @Cislo"
                    };
                    cmd.Parameters.AddWithValue("Cislo", PohodaNumber);
                    int rowAffected = await cmd.ExecuteNonQueryAsync();
                    if (rowAffected == 0)
                    {
                        err = "Nepodařilo se uložit data o zásilce k dokladu číslo " + PohodaNumber + " v agendě " + DbTableString;
                    }
                    else if (rowAffected > 1)
                    {
                        err = "Data o zásilce byla uložena k více než jednomu dokladu s číslem " + PohodaNumber + " v agendě " + DbTableString;
                    }
                }
            }
            return err;
        }


        /// <summary>
        /// Returns the ids of invoices with RelTpFak = 4 that have an item with RelAgID = -11 whose
        /// RefPol is one of the given order item ids, each invoice once. MakeInvoiceFromOrder
        /// deducts these as advance invoices. A null or empty list, or a connection that cannot be
        /// opened, gives an empty set.
        /// </summary>
        async Task<HashSet<int>> ZiskejIDckaZalohovychFakturyVytvorenychZObjednavkyE1(int ObjID, List<int> ListOfObjPolIDs)
        {
            HashSet<int> ListOfZalohovaFaID = new HashSet<int>();
            if (ListOfObjPolIDs?.Count() > 0)
            {
                if (PohodaSQLConnection == null || (PohodaSQLConnection.State != ConnectionState.Open))
                {
                    await this.ConnectToSQL(Program.frm1.TxtPohodaSQLServerAddress.Text, Program.frm1.TxtPohodaSQLDatabaseName.Text,
                                                                                Program.frm1.RbPohodaSQL_SQLAutentif.Checked,
                                                                                Program.frm1.TxtPohodaSQL_SQLAutentifName.Text,
                                                                                Program.frm1.TxtPohodaSQL_SQLAutentifPass.Text);
                }
                if (PohodaSQLConnection != null && PohodaSQLConnection.State == ConnectionState.Open)
                {
                    if (ListOfObjPolIDs?.Count() > 0)
                    {
                        string dbTable = SQL_TABLE_PREFIX + INVOICES_TABLE;
                        string dbPolTable = dbTable + ITEMS_TABLE_POSTFIX;
                    
                        // The int ids are joined into the IN list as text, e.g. 12, 15 and 20 give
                        // RefPol IN (12,15,20). The join and the GROUP BY return one RefAg per
                        // invoice.
                        using (SqlCommand cmdSelect = new SqlCommand("SELECT " + dbPolTable + ".RefAg" +
                                                                     " FROM " + dbPolTable + " INNER JOIN " + dbTable + " ON " + dbPolTable + ".RefAg = " + dbTable + ".ID" +
                                                                     " WHERE (" + dbPolTable + ".RelAgID = -11" +
                                                                     " AND " + dbPolTable + ".RefPol IN (" + string.Join(",", ListOfObjPolIDs) + ")" +
                                                                     " AND " + dbTable + ".RelTpFak = 4)" +
                                                                     " GROUP BY " + dbPolTable + ".RefAg", PohodaSQLConnection))
                        {
                            using (SqlDataReader reader = await cmdSelect.ExecuteReaderAsync())
                            {
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        if (reader.FieldCount >= 1)
                                        {
                                            // The cast assumes RefAg holds an int; the HashSet
                                            // would also absorb a repeated id.
                                            ListOfZalohovaFaID.Add((int)reader[0]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ListOfZalohovaFaID;
        }

        /// <summary>
        /// Nastaví přihlašovací údaje k mServeru a vytvoří klienta s hlavičkami pro přihlášení.
        /// </summary>
        public void SetUserData(string Server, string User, string Pass, String IC, String Filter)
        {
            // The password may be empty; the server and user may not.
            if (string.IsNullOrEmpty(Server) || string.IsNullOrEmpty(User))
            {
                throw new Exception("Není zadána adresa mServeru nebo uživatelské jméno.");
            }

            Uri uriResult;
            // Only absolute http or https addresses pass; a value without a scheme, or with
            // another scheme, throws.
            bool validURL = Uri.TryCreate(Server, UriKind.Absolute, out uriResult) && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
            if (!validURL)
            {
                throw new Exception("Adresa mServeru není platná.");
            }

            this.Server = Server;
            this.User = User;
            this.Pass = Pass;
            this.AccountUnitIC = IC;
            this.AccountUnitYear = "2018";
            this.FilterName = Filter;

            // The client is built only when none exists, so new credentials take effect only after
            // DisposePohodaRestClient. The timeout of 600000 ms is ten minutes.
            if ((_PohodaRestClient == null) && !string.IsNullOrEmpty(this.Server))
            {
                var options = new RestClientOptions(this.Server)
                {
                    Timeout = TimeSpan.FromMilliseconds(600000)
                };
                _PohodaRestClient = new RestClient(options);
                // Credentials go in the STW-Authorization header as Basic plus the base64 of
                // user:password in UTF-8; e.g. user a and password b give YTpi.
                string AuthStr = Convert.ToBase64String(Encoding.GetEncoding("utf-8").GetBytes(User + ":" + Pass));
                _PohodaRestClient.AddDefaultHeader("Accept-Encoding", "gzip, deflate");
                _PohodaRestClient.AddDefaultHeader("STW-Authorization", "Basic " + AuthStr);
                _PohodaRestClient.AddDefaultHeader("STW-Application", "Talralio");
                _PohodaRestClient.AddDefaultHeader("Accept-Charset", "utf-8");
            }
        }

        /// <summary>
        /// After disposing, the next SetUserData builds a new client with fresh headers.
        /// </summary>
        public void DisposePohodaRestClient()
        {
            if (_PohodaRestClient != null)
            {
                _PohodaRestClient.Dispose();
                _PohodaRestClient = null;
            }
        }

        /// <summary>
        /// Blanks the stored settings only; the REST client and its authorization header stay as
        /// they were.
        /// </summary>
        public void ClearUserData()
        {
            this.Server = this.User = this.Pass = AccountUnitIC = AccountUnitYear = FilterName = "";
        }


        /// <summary>
        /// All XML methods share this one slot, so it must be set right before the matching
        /// MakeRequestAsync.
        /// </summary>
        public void SetInputData(string data)
        {
            XMLReq = data;
        }

        /// <summary>
        /// Posts XMLReq to /xml and parses the reply. Any non-empty content counts as a reply and
        /// is parsed, whatever the HTTP status. Otherwise the failure becomes an exception whose
        /// message depends on a timeout, a non-zero HTTP status or a transport error, tested in
        /// that order.
        /// </summary>
        public async Task<XDocument> MakeRequestAsync()
        {
            var request = new RestRequest("/xml", Method.Post);
            request.AddHeader("Content-Type", "text/xml");
            request.RequestFormat = DataFormat.None;
            request.AddBody(XMLReq, "text/xml");
            var response = await _PohodaRestClient.ExecuteAsync(request);
            if (!String.IsNullOrEmpty(response.Content))
            {
                // RawBytes are decoded as windows-1250 instead of using Content, so the XML text
                // is read in that code page.
                return XDocument.Parse(Encoding.GetEncoding("windows-1250").GetString(response.RawBytes));
            }

            string ErrPrefix = "Chyba při komunikaci s Pohodou. " + Environment.NewLine;
            string ErrPrefixConnect = "Nelze se připojit k mServeru. Pravděpodobně nemáte spuštěný mServer nebo jste špatně zadali adresu mServeru nebo je mServer 'kousnutý'. Zkuste spustit nebo restartovat mServer.";
            
            if (response.ResponseStatus == ResponseStatus.TimedOut)
            {
                ErrPrefix += ErrPrefixConnect + Environment.NewLine;
                string err = ErrPrefix + "Chyba: " + response.ErrorMessage;
                throw Functions.CreateException(err, "");
            }
            // With empty content, any non-zero status throws. A 401 gets a credentials message,
            // other codes get their status description, and the code is passed as the second
            // argument of Functions.CreateException.
            if (response.StatusCode != 0)
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    string err = ErrPrefix + "Chyba: Špatně zadané přihlašovací údaje do Pohody.";
                    throw Functions.CreateException(err, response.StatusCode.ToString());
                }
                else
                {
                    string err = ErrPrefix + "Chyba: " + response.StatusDescription;
                    throw Functions.CreateException(err, response.StatusCode.ToString());
                }
            }
            if (response.ResponseStatus == ResponseStatus.Error)
            {
                // Refused connections are recognised by Czech or English message text, in either
                // the error message or the inner exception. The closed-connection text adds an
                // HTTPS hint instead.
                if (((!string.IsNullOrEmpty(response.ErrorMessage)) && (response.ErrorMessage.Contains("nelze připojit") || response.ErrorMessage.Contains("nable to connect to the remote"))) ||
                    ((!string.IsNullOrEmpty(response.ErrorException?.InnerException?.Message)) && (response.ErrorException.InnerException.Message.Contains("nelze připojit") || response.ErrorException.InnerException.Message.Contains("nable to connect to the remote"))))
                {
                    ErrPrefix += ErrPrefixConnect + Environment.NewLine;
                }
                else if ((!string.IsNullOrEmpty(response.ErrorException?.InnerException?.Message)) && (response.ErrorException.InnerException.Message.Contains("připojení bylo uzavřeno")))
                {
                    ErrPrefix += "Nelze se připojit k mServeru. Pokud máte mServer nastavený pro připojení přes HTTPS, tak možná nemáte HTTPS uvedeno v adrese? " + response.ErrorException.InnerException.Message + Environment.NewLine;
                }
                string err = ErrPrefix + "Chyba: " + response.ErrorMessage;
                throw Functions.CreateException(err, "");
            }
            // Reached for an empty reply with no timeout, no status and no transport error; only
            // the general prefix is reported.
            throw Functions.CreateException(ErrPrefix, "");
        }

        /// <summary>
        /// Složka, kam se ukládají stažené obrázky produktů.
        /// </summary>
        public static string GetImagesDirectoryPath()
        {
            return Path.Combine(Path.GetTempPath(), PRODUCT_IMAGES_DIR);
        }

        /// <summary>
        /// Returns a local path for a picture name. With the company documents folder in use, it
        /// only looks for an existing file there and returns empty when it is absent, without
        /// downloading. Otherwise it uses the temp images folder and downloads the picture through
        /// the REST client when the file is missing or downloadAlways is set. An empty name gives
        /// an empty path.
        /// </summary>
        public async Task<string> GetAndSaveImage(String imgName, bool UseDokumentyFirmyDir, string DokumentyFirmyDir, bool downloadAlways = false)
        {
            string ImagePath = "";
            if (!string.IsNullOrEmpty(imgName))
            {
                if (UseDokumentyFirmyDir && !String.IsNullOrEmpty(DokumentyFirmyDir))
                {
                    ImagePath = MakePicturePathOfDokumentyFirmy(DokumentyFirmyDir, imgName);
                }
                else
                {
                    string DirPath = GetImagesDirectoryPath();
                    // A failure to create the folder is rethrown with a user message.
                    if (!Directory.Exists(DirPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(DirPath);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Nepodařilo se vytvořit složku pro stažení obrázků. Chyba: " + ex.Message);
                        }
                    }
                    if (Directory.Exists(DirPath))
                    {
                        ImagePath = Path.Combine(DirPath, imgName);
                        // ochrana proti traversal pathu
                        string dirPath = Path.GetFullPath(DirPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        // The trailing separator added above stops a sibling folder whose name
                        // merely starts with the same text from passing. E.g.
                        // ..\POHODA_PRODUCT_IMAGES2\x.jpg resolves outside the folder and throws.
                        // Case is ignored in the comparison.
                        if (!Path.GetFullPath(ImagePath).StartsWith(dirPath, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new Exception("Název obrázku '" + imgName + "' vede mimo složku obrázků, obrázek se neuloží.");
                        }
                    }
                    // An existing file is reused without any request unless downloadAlways is set.
                    if (!File.Exists(ImagePath) || downloadAlways)
                    {
                        // Each segment is escaped with Uri.EscapeDataString, so a name with
                        // spaces, accents or a slash stays one segment of the /documents path.
                        string escapeUrl = "/documents/" + Uri.EscapeDataString("obrázky") + "/" + Uri.EscapeDataString(imgName);
                        byte[] imageData = await _PohodaRestClient.DownloadDataAsync(new RestRequest(escapeUrl, Method.Get));
                        // An empty or null download throws instead of writing a zero-length file,
                        // leaving any older file in place.
                        if ((imageData != null) && (imageData.Count() > 0))
                        {
                            try
                            {
                                File.WriteAllBytes(ImagePath, imageData);
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Nepodařilo se uložit obrázek do '" + ImagePath + "'. Chyba: " + ex.Message);
                            }
                        }
                        else
                        {
                            throw new Exception("Obrázek '" + escapeUrl + "' je prázdný.");
                        }
                    }
                }
            }
            return ImagePath;
        }

        /// <summary>
        /// Vrací IČO účetní jednotky z odpovědi Pohody na žádost o seznam účetních jednotek
        /// </summary>
        public async Task<String[]> GetAccountUnits()
        {
            // Two slots are created but only the first is filled, with the ico attribute of the
            // reply root.
            string[] ret = new string[] { "", "" };

            String reqProp =
            @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack version=""2.0"" id=""00004"" ico="""" application=""Talralio"" note=""Zadost o seznam ucetnich jednotek"" 
                    xmlns:dat=""http://www.stormware.cz/schema/version_2/data.xsd"" 
                    xmlns:acu=""http://www.stormware.cz/schema/version_2/accountingunit.xsd"" 
                    xmlns:lst=""http://www.stormware.cz/schema/version_2/list.xsd"">
                    <dat:dataPackItem version=""2.0"" id=""001"">
                        <acu:listAccountingUnitRequest version=""1.6"" />
                    </dat:dataPackItem>
                </dat:dataPack> 
            ";

            SetInputData(reqProp);

            XDocument ret_doc = await MakeRequestAsync();
            string state = (string)ret_doc.Root.Attribute("state");
            string note = (string)ret_doc.Root.Attribute("note");
            string ico = (string)ret_doc.Root.Attribute("ico");

            // A non-ok state throws, with the reply's note attribute as the reason.
            if (state == STATE_OK)
            {
                ret[0] = ico;
            }
            else
            {
                throw new Exception("Chyba při načítání seznamu účetních jednotek z Pohody: " + note);
            }
            return ret;
        }

        /// <summary>
        /// Vrací název databáze zjištěný ze statusu mServeru
        /// </summary>
        public async Task<String> GetDatabaseName()
        {
            string ret = "";
            // Sends GET /status?companyDetail and reads companyDetail/databaseName under the root,
            // without namespaces. Parse errors give an empty string and a missing element gives
            // null, with no exception either way.
            var request = new RestRequest("/status?companyDetail", Method.Get);
            var response = await _PohodaRestClient.ExecuteAsync(request);
            if (!String.IsNullOrEmpty(response.Content))
            {
                try
                {
                    XDocument ret_doc = XDocument.Parse(response.Content);
                    ret = (string)ret_doc?.Root?.Element("companyDetail")?.Element("databaseName");
                }
                catch (Exception) { }
            }
            return ret;
        }

        /// <summary>
        /// Builds a list request for orders, invoices, Vydejky or Prevodky and returns the raw
        /// reply without checking its state. The filter is chosen in this order: a single
        /// PohodaNumber (by record id, by VarSym for the client matched by IsCalberioCz, or by
        /// number), then a list of numbers, then the user filter name. With WithODD, kept only for
        /// invoices, each filter is repeated in item li2 for corrective tax documents. The elapsed
        /// time is shown in a form label.
        /// </summary>
        public async Task<XDocument> GetDataFromPohodaByFilter(String Filter, String AccountUnitICO, Db.DbType dbType, bool PohodaNumberIsPohodaId,
                                                               String PohodaNumber = "", List<string> PohodaNumbers = null, bool WithODD = false)
        {
            string prefix = "";
            string orderPrefix = "";
            string orderDetailPrefix = "";
            string invoiceDetailPrefix = "";
            string listVersion = "2.0";
            string requestName = "";

            // order doklad
            if (dbType == Db.DbType.Orders)
            {
                prefix = "Talralio prijate objednavky";
                orderPrefix = @"listOrderRequest";
                orderDetailPrefix = @"orderType=""receivedOrder"" orderVersion=""2.0""";
                requestName = "requestOrder";
                // Orders and Vydejky clear WithODD, because invoiceDetailPrefix is set only for
                // invoices.
                WithODD = false;
            }
            // faktury - pokud se nastaví WithODD, tak se načtou i opravné daňové doklady
            else if (dbType == Db.DbType.Invoices)
            {
                prefix = "Talralio vydane faktury";
                orderPrefix = @"listInvoiceRequest";
                orderDetailPrefix = @"invoiceType=""issuedInvoice"" invoiceVersion=""2.0""";
                invoiceDetailPrefix = @"invoiceType=""issuedCorrectiveTax"" invoiceVersion=""2.0""";
                requestName = "requestInvoice";
            }
            // jiny doklad
            else if (dbType == Db.DbType.Vydejky)
            {
                if (Db.IsPrevodkyDb(dbType, Program.frm1.TxtBbApiName.Text))
                {
                    prefix = "Talralio prevodky";
                    orderPrefix = @"listPrevodkaRequest";
                    orderDetailPrefix = @" prevodkaVersion=""2.0""";
                    requestName = "requestPrevodka";
                }
                else
                {
                    prefix = "Talralio vydejky";
                    orderPrefix = @"listVydejkaRequest";
                    orderDetailPrefix = @" vydejkaVersion=""2.0""";
                    requestName = "requestVydejka";
                }
                WithODD = false;
            }
            string XmlFilter = "";
            if (!string.IsNullOrEmpty(PohodaNumber))
            {
                // A whitespace-only number trims to empty and falls through to the list or
                // user-filter branch.
                PohodaNumber = PohodaNumber.Trim();
            }
            if (!string.IsNullOrEmpty(PohodaNumber))
            {
                    // PohodaNumberIsPohodaId filters by internal record id instead of by document
                    // number.
                    if (PohodaNumberIsPohodaId)
                      {
                        XmlFilter = @" 
                        <dat:dataPackItem id=""li1"" version=""2.0"" >
                            <lst:" + orderPrefix + @" version=""" + listVersion + @""" " + orderDetailPrefix + @">
                                <lst:" + requestName + @">
                                    <ftr:filter>
                                        <ftr:id>" + XmlHodnota(PohodaNumber) + @"</ftr:id>
                                    </ftr:filter>
                                </lst:" + requestName + @">
                            </lst:" + orderPrefix + @">
                        </dat:dataPackItem>
";
                        if (WithODD)
                        {
                            XmlFilter += @" 
                        <dat:dataPackItem id=""li2"" version=""2.0"" >
                            <lst:" + orderPrefix + @" version=""" + listVersion + @""" " + invoiceDetailPrefix + @">
                                <lst:" + requestName + @">
                                    <ftr:filter>
                                        <ftr:id>" + XmlHodnota(PohodaNumber) + @"</ftr:id>
                                    </ftr:filter>
                                </lst:" + requestName + @">
                            </lst:" + orderPrefix + @">
                        </dat:dataPackItem>
";
                        }
                    }
                    else if (Functions.IsCalberioCz(Program.frm1.TxtBbApiName.Text) && dbType == Db.DbType.Invoices)
                    {
                        XmlFilter = @" 
                        <dat:dataPackItem id=""li1"" version=""2.0"" >
                            <lst:" + orderPrefix + @" version=""" + listVersion + @""" " + orderDetailPrefix + @">
                              <lst:" + requestName + @">
                                    <ftr:queryFilter>
                                        <ftr:filter>FA.VarSym = '" + XmlHodnota(PohodaNumber.Replace("'", "''")) + @"'</ftr:filter>
                                    </ftr:queryFilter> 
                              </lst:" + requestName + @">
                            </lst:" + orderPrefix + @">
                        </dat:dataPackItem>
";
                    }
                    else
                    {
                        string XmFilter = "";
                        // The user filter name is added beside selectedNumbers only when
                        // ChkPohodaSearchItemsInFilter is on.
                        if (Program.frm1.ChkPohodaSearchItemsInFilter.Checked && (!string.IsNullOrEmpty(Filter)))
                        {
                            XmFilter = @"<ftr:userFilterName>" + XmlHodnota(Filter) + @"</ftr:userFilterName>";
                        }
                        XmlFilter = @" 
                        <dat:dataPackItem id=""li1"" version=""2.0"" >
                            <lst:" + orderPrefix + @" version=""" + listVersion + @""" " + orderDetailPrefix + @">
                              <lst:" + requestName + @">
                                    <ftr:filter>
                                        <ftr:selectedNumbers>
                                            <ftr:number><typ:numberRequested>" + XmlHodnota(PohodaNumber) + @"</typ:numberRequested></ftr:number>
                                        </ftr:selectedNumbers>
                                    </ftr:filter>" + XmFilter + @"
                              </lst:" + requestName + @">
                            </lst:" + orderPrefix + @">
                        </dat:dataPackItem>
";
                        if (WithODD)
                        {
                            XmlFilter += @" 
                        <dat:dataPackItem id=""li2"" version=""2.0"" >
                           <lst:" + orderPrefix + @" version=""" + listVersion + @""" " + invoiceDetailPrefix + @">
                              <lst:" + requestName + @">
                                    <ftr:filter>
                                        <ftr:selectedNumbers>
                                            <ftr:number><typ:numberRequested>" + XmlHodnota(PohodaNumber) + @"</typ:numberRequested></ftr:number>
                                        </ftr:selectedNumbers>
                                    </ftr:filter>" + XmFilter + @"
                              </lst:" + requestName + @">
                            </lst:" + orderPrefix + @">
                        </dat:dataPackItem>
";
                        }
                    }
            }
            else if (PohodaNumbers?.Count() > 0)
            {
                XmlFilter = @" 
                    <dat:dataPackItem id=""li1"" version =""" + listVersion + @""" >
                        <lst:" + orderPrefix + @" version=""" + listVersion + @""" " + orderDetailPrefix + @">
                            <lst:" + requestName + @">
                                <ftr:filter>
                                    <ftr:selectedNumbers>";
                // One number element per entry, each escaped; a null entry becomes an empty number
                // element.
                foreach (string pohodaNum in PohodaNumbers)
                {
                    XmlFilter += @" <ftr:number><typ:numberRequested>" + XmlHodnota(pohodaNum) + @"</typ:numberRequested></ftr:number>
                ";
                }
                XmlFilter += @"        </ftr:selectedNumbers>
                                </ftr:filter>
                            </lst:" + requestName + @">     
                        </lst:" + orderPrefix + @">      
                    </dat:dataPackItem>
                ";
                if (WithODD)
                {
                    XmlFilter += @" 
                        <dat:dataPackItem id=""li2"" version =""2.0"" >
                        <lst:" + orderPrefix + @" version=""" + listVersion + @""" " + invoiceDetailPrefix + @">
                            <lst:" + requestName + @">
                                <ftr:filter>
                                    <ftr:selectedNumbers>";
                    foreach (string pohodaNum in PohodaNumbers)
                    {
                        XmlFilter += @" <ftr:number><typ:numberRequested>" + XmlHodnota(pohodaNum) + @"</typ:numberRequested></ftr:number>
                ";
                    }
                    XmlFilter += @"        </ftr:selectedNumbers>
                                </ftr:filter>
                            </lst:" + requestName + @">     
                        </lst:" + orderPrefix + @">      
                    </dat:dataPackItem>
";
                }
            }
            else
            {
                // Without any numbers, the user filter name alone selects the documents; a null
                // Filter gives an empty userFilterName element.
                XmlFilter = @" 
                <dat:dataPackItem id=""li1"" version=""2.0"" >
                    <lst:" + orderPrefix + @" version=""" + listVersion + @""" " + orderDetailPrefix + @">
                      <lst:" + requestName + @">
                            <!-- export dokladu dle uzivatelskeho filtru -->
                                <ftr:userFilterName>" + XmlHodnota(Filter) + @"</ftr:userFilterName>     
                           <!-- uzivatelsky filtr musi v programu POHODA existovat --> 
                      </lst:" + requestName + @">
                    </lst:" + orderPrefix + @">
                </dat:dataPackItem>
";
                if (WithODD)
                {
                    XmlFilter += @" 
                <dat:dataPackItem id=""li2"" version=""2.0"" >
                    <lst:" + orderPrefix + @" version=""" + listVersion + @""" " + invoiceDetailPrefix + @">
                      <lst:" + requestName + @">
                            <!-- export dokladu dle uzivatelskeho filtru -->
                                <ftr:userFilterName>" + XmlHodnota(Filter) + @"</ftr:userFilterName>     
                           <!-- uzivatelsky filtr musi v programu POHODA existovat --> 
                      </lst:" + requestName + @">
                    </lst:" + orderPrefix + @">
                </dat:dataPackItem>
";
                }
            }
            XDocument ret_doc = null;
            // AccountUnitICO is escaped into the ico attribute. prefix goes into note as it is,
            // holding one of the fixed texts set above.
            string XmlReq2 = @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack id=""001"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" version=""2.0"" note=""" + prefix + @"""
                        xmlns:dat=""http://www.stormware.cz/schema/version_2/data.xsd""
                        xmlns:ftr=""http://www.stormware.cz/schema/version_2/filter.xsd""
                        xmlns:typ=""http://www.stormware.cz/schema/version_2/type.xsd""
                        xmlns:lst=""http://www.stormware.cz/schema/version_2/list.xsd"">

                 " + XmlFilter + @"
                </dat:dataPack> ";

            var stopwatchPohoda = new Stopwatch();
            stopwatchPohoda.Start();

            SetInputData(XmlReq2);
            ret_doc = await MakeRequestAsync();

            stopwatchPohoda.Stop();
            // Updating the timing label is best effort; any exception, such as one from a call on
            // a thread other than the form's, is ignored.
            try
            {
                Program.frm1.LblTimePohoda.Text = "PH: " + stopwatchPohoda.ElapsedMilliseconds.ToString();
            }
            catch (Exception) {}

            return ret_doc;
        }

        /// <summary>
        /// Sends one print item per id, using ReportIdList[i] for the i-th id when the list has
        /// that index and otherwise the last report id used. E.g. ReportId 5, list [7] and three
        /// ids print with 7, 7, 7. Returns every note from the reply's detail elements joined with
        /// '; ', so an empty result means no notes came back.
        /// </summary>
        public async Task<String> PrintDoklad(List<string> ids, String AccountUnitICO, Db.DbType dbType, String PrinterName, int ReportId, List<int> ReportIdList = null)
        {
            string ret = "";
            string prefix = "";
            string invoicesTable = "";
            string xmlnsdc = @"http://www.stormware.cz/schema/version_2/documentresponse.xsd";
            XNamespace rdc = xmlnsdc;
            if (dbType == Db.DbType.Orders)
            {
                prefix = @"tisk prijate objednavky";
                invoicesTable = @"prijate_objednavky";
            }
            else if (dbType == Db.DbType.Invoices)
            {
                prefix = @"tisk vydane faktury";
                invoicesTable = @"vydane_faktury";
            }
            else if (dbType == Db.DbType.Vydejky)
            {
                if (Db.IsPrevodkyDb(dbType, Program.frm1.TxtBbApiName.Text))
                {
                    prefix = @"tisk prevodky";
                    invoicesTable = @"prevod";
                }
                else
                {
                    prefix = @"tisk vydejky";
                    invoicesTable = @"vydejky";
                }
            }
            string XmlPrint = @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack id=""001"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" version=""2.0"" note=""" + prefix + @"""
                        xmlns:dat=""http://www.stormware.cz/schema/version_2/data.xsd""
                        xmlns:ftr=""http://www.stormware.cz/schema/version_2/filter.xsd""
                        xmlns:prn=""http://www.stormware.cz/schema/version_2/print.xsd"">
";
            int cnt = 1;
            int reportId = ReportId;
            // ids?.Count() is null for a null list, and the comparison is then false, so a null
            // list sends an empty data pack.
            for (int icnt=0; (icnt < ids?.Count()); icnt++)
            {
                if ((ReportIdList?.Count() > icnt))
                {
                    reportId = ReportIdList[icnt]; 
                }

                // The item id is the 1-based counter, e.g. the third document uses id 3.
                XmlPrint += @"<dat:dataPackItem id=""" + cnt.ToString() + @""" version=""2.0"">
                                <prn:print version=""1.0"">
                                    <prn:record agenda=""" + invoicesTable + @"""> 
                                        <ftr:filter>  
                                            <ftr:id>" + XmlHodnota(ids[icnt]) + @"</ftr:id>       
                                        </ftr:filter>        
                                    </prn:record>         
                                    <prn:printerSettings>          
                                        <prn:report><prn:id>" + reportId.ToString() + @"</prn:id></prn:report>";
                // Without a printer name the printer element is left out.
                if (!string.IsNullOrEmpty(PrinterName))
                {
                    XmlPrint += @"<prn:printer>" +  XmlHodnota(PrinterName) + @"</prn:printer>";
                }
                XmlPrint += @"</prn:printerSettings>                               
                                </prn:print>                                
                             </dat:dataPackItem>";
                cnt++;
            }

            XmlPrint += @"
                </dat:dataPack>";


            SetInputData(XmlPrint);
            XDocument ret_doc = await MakeRequestAsync();
            foreach (XElement detail in ret_doc.Root.Descendants(rdc + "detail"))
            {
                string note = (string)detail.Element(rdc + "note");
                if (!string.IsNullOrEmpty(note))
                {
                    ret += note + "; ";
                }
            }
            return ret;
        }

        /// <summary>
        /// Prints one document to PDF. With UseBase64 false the server writes the file to a path
        /// itself; otherwise the PDF comes back in the reply as base64 and is saved under the PDF
        /// name in the temp folder. Returns the PDF path and an error text, and a successful base64
        /// save clears the error.
        /// </summary>
        public async Task<(string fileName, string err)> PrintDokladToPDF(string DokladId, string DokladNumber, String AccountUnitICO, Db.DbType dbType, String Path, int ReportId, bool AlsoISDOC, bool CheckDD, bool UseBase64)
        {
            string error = "";
            string prefix = "";
            string agenda = "";
            string DokladType = "";
            string xmlnsdc = @"http://www.stormware.cz/schema/version_2/documentresponse.xsd";
            string xmlnsres = @"http://www.stormware.cz/schema/version_2/response.xsd";
            XNamespace rdc = xmlnsdc;
            XNamespace res = xmlnsres;
            if (dbType == Db.DbType.Orders)
            {
                prefix = "tisk prijate objednavky do PDF";
                agenda = "prijate_objednavky";
                DokladType = "Objednavka";
            }
            else if (dbType == Db.DbType.Invoices)
            {
                prefix = "tisk vydane faktury do PDF";
                agenda = "vydane_faktury";
                DokladType = "Faktura";
            }
            else if (dbType == Db.DbType.Vydejky)
            {
                if (Db.IsPrevodkyDb(dbType, Program.frm1.TxtBbApiName.Text))
                {
                    prefix = "tisk prevodky do PDF";
                    agenda = "prevod";
                    DokladType = "Prevodka";
                }
                else
                {
                    prefix = "tisk vydejky do PDF";
                    agenda = "vydejky";
                    DokladType = "Vydejka";
                }
            }
            string filePDF = "";
            if (!string.IsNullOrEmpty(DokladNumber))
            {
                // The name is DokladType_<number>.pdf after Functions.ConvertStringToFilename;
                // without a number, the current tick count takes its place.
                filePDF = DokladType + "_" + Functions.ConvertStringToFilename(DokladNumber) + ".pdf";
            }
            else
            {
                filePDF = String.Format(DokladType + "_{0}.pdf", DateTime.Now.Ticks);
            }
            // The ISDOC name is the PDF name with .isdoc; it is used below to pass over one
            // expected note.
            string fileISDOC = System.IO.Path.ChangeExtension(filePDF, ".isdoc");
            string fullPDFFile = "";

            // 1) full path for saving PDF file without BASE64
            if (!UseBase64)
            {
                fullPDFFile = System.IO.Path.Combine(Path, filePDF);
            }
            // 2) smazání starého PDF souboru
            try
            {
                // Removing the old file first means that a file found at that path afterwards is
                // the new print. With UseBase64 the path is empty and nothing is deleted.
                if (File.Exists(fullPDFFile))
                {
                    File.Delete(fullPDFFile);
                }
            }
            catch (Exception) 
            {
            }

            // With UseBase64 the server gets only the bare file name plus responseXml and
            // removeFile, asking for the data in the reply; otherwise it gets the full local path.
            // AlsoISDOC asks for ISDOC data embedded in the PDF.
            string XmlPrint = @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack id=""001"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" version=""2.0"" note=""" + prefix + @"""
                        xmlns:dat=""http://www.stormware.cz/schema/version_2/data.xsd""
                        xmlns:ftr=""http://www.stormware.cz/schema/version_2/filter.xsd""
                        xmlns:isd=""http://www.stormware.cz/schema/version_2/isdoc.xsd""
                        xmlns:prn=""http://www.stormware.cz/schema/version_2/print.xsd"">

                    <dat:dataPackItem id=""pdf1"" version=""2.0"">
                        <prn:print version=""1.0"">
                            <prn:record agenda=""" + agenda + @"""> 
                                <ftr:filter>  
                                    <ftr:id>" + XmlHodnota(DokladId) + @"</ftr:id>       
                                </ftr:filter>        
                            </prn:record>         
                            <prn:printerSettings>          
                                <prn:report><prn:id>" + ReportId.ToString() + @"</prn:id></prn:report>
                                <prn:pdf>
                                    " + (UseBase64 ? "<prn:fileName>" + XmlHodnota(filePDF) + @"</prn:fileName><prn:binaryData><prn:responseXml>true</prn:responseXml><prn:removeFile>true</prn:removeFile></prn:binaryData>" : "<prn:fileName>" + XmlHodnota(fullPDFFile) + @"</prn:fileName>") + @"
                                    " + (AlsoISDOC ? "<prn:isdoc><prn:includeToPdf>true</prn:includeToPdf><prn:graphicNote>topLeft</prn:graphicNote></prn:isdoc>" : "") + @"
                                </prn:pdf>
";
            XmlPrint +=         @"    </prn:printerSettings>                               
                        </prn:print>                                
                    </dat:dataPackItem>
                    ";
            XmlPrint += @"</dat:dataPack>";

            SetInputData(XmlPrint);
            XDocument ret_doc = await MakeRequestAsync();

            // Only the reply item with id pdf1, the id of the request item, is examined. When it
            // is missing, the root note becomes the error.
            XElement imageElemFind = ret_doc.Root.Elements(res + "responsePackItem").Where(el => (string)el?.Attribute("id") == "pdf1")?.FirstOrDefault();
            if (imageElemFind == null)
            {
                string retNote = (string)ret_doc.Root.Attribute("note");
                string retErr = "Pohoda nevrátila výsledek tisku do PDF";
                string retErr2 = !string.IsNullOrEmpty(retNote) ? ": " + retNote : ".";
                error = retErr + retErr2;
                return (fullPDFFile, error);
            }
            foreach (XElement detail in imageElemFind?.Descendants(rdc + "detail"))
            {
                string note = (string)detail.Element(rdc + "note");
                string errorNote = (string)detail.Element(rdc + "errno");
                if (!string.IsNullOrEmpty(note))
                {
                    // Notes count as errors except an errno 600 note that mentions the ISDOC file
                    // name. E.g. such a note for Faktura_1.isdoc is skipped, while the same note
                    // with errno 601 is reported.
                    if ((errorNote != "600") || (!note.Contains(fileISDOC)))
                    {
                        error += note + " (" + errorNote + "); ";
                    }
                }
            }

            XElement attachmentElem = imageElemFind?.Descendants(rdc + "attachment")?.FirstOrDefault();
            if (attachmentElem != null)
            {
                XElement dataElem = attachmentElem?.Element(rdc + "data");
                if (dataElem != null)
                {
                    string code = (string)dataElem.Attribute("code");
                    if (!String.IsNullOrEmpty(code))
                    {
                        // Only base64 data is decoded. It is written to the temp folder, its path
                        // is returned, and the error collected above is cleared.
                        if (code.Equals("base64", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!String.IsNullOrEmpty(dataElem.Value))
                            {
                                fullPDFFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), filePDF);
                                File.WriteAllBytes(fullPDFFile, Convert.FromBase64String(dataElem.Value));
                                error = "";
                            }
                        }
                    }
                }
            }
            return (fullPDFFile, error);
        }

        /// <summary>
        /// Vyrobí v Pohodě fakturu z objednávky.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="AccountUnitICO"></param>
        /// <param name="makeInvoiceFromVydejka"></param>
        /// <returns>Cislo faktury; ID faktury; chyba</returns>
        public async Task<(string, int, string)> MakeInvoiceFromOrder(Record order, String AccountUnitICO, bool makeInvoiceFromVydejka)
        {
            // InvoiceID stays -1 and InvoiceNumber stays empty unless the reply reports a produced
            // document with a positive id.
            string InvoiceNumber = "";
            int InvoiceID = -1;
            string errTitle = "vytvoreni vydane faktury z prijate objednavky";
            string error = "";
            Dictionary<string, float> zfPrices = new Dictionary<string, float>();
            string zfError = "";
            var zfList = order.ZFList;
            
            // u vybraných zákazníků se do faktury odečítají zálohové faktury vystavené k objednávce
            if (Functions.IsWelleNix(Program.frm1.TxtBbApiName.Text) || Functions.IsJalmeRix(Program.frm1.TxtBbApiName.Text) || Functions.IsTorverenCz(Program.frm1.TxtBbApiName.Text) || Functions.IsObteVexCz(Program.frm1.TxtBbApiName.Text))
            {
                // Any failure while looking up advance invoices is kept in zfError and added to
                // the final error, so the invoice is still created, just without deductions.
                try
                {
                    // Deductions are summed in home currency, so foreign-currency orders skip the
                    // lookup.
                    if (!order.IsForeignCurrency())
                    {
                        HashSet<int> listOfZFFI = new HashSet<int>();
                        // Ids listed on the order take precedence; only when there are none are
                        // they searched in SQL Server from the order's item ids.
                        if (zfList?.Count() > 0)
                        {
                            listOfZFFI = new HashSet<int>(order.ZFList);
                        }
                        else
                        {
                            List<int> listOfObjPolFI = order.ZiskejIDckaPolozekObjednavky();
                            listOfZFFI = await this.ZiskejIDckaZalohovychFakturyVytvorenychZObjednavkyE1(order.PohodaId, listOfObjPolFI);
                        }
                        if (listOfZFFI?.Count() > 0)
                        {
                            string strInvoice = "";
                            foreach (int idZalohovaFaktura in listOfZFFI)
                            {
                                // One list request per advance invoice id, with the id also placed
                                // in the item id, e.g. zf42.
                                strInvoice += @" 
                                <dat:dataPackItem id=""zf" + idZalohovaFaktura.ToString() + @""" version=""2.0"" >
                                    <lst:listInvoiceRequest version=""2.0"" invoiceType=""issuedAdvanceInvoice"" invoiceVersion=""2.0"">
                                        <lst:requestInvoice>
                                            <ftr:filter>
                                                <ftr:id>" + idZalohovaFaktura.ToString() + @"</ftr:id>
                                            </ftr:filter>
                                        </lst:requestInvoice>     
                                    </lst:listInvoiceRequest>      
                                </dat:dataPackItem>
                            ";
                            }
                            XNamespace xmlnslist = @"http://www.stormware.cz/schema/version_2/list.xsd";
                            XNamespace xmlnsinv = @"http://www.stormware.cz/schema/version_2/invoice.xsd";
                            XNamespace tx = @"http://www.stormware.cz/schema/version_2/type.xsd";
                            XDocument ret_doc_invoice = null;
                            string invoiceXmlReq = @"<?xml version=""1.0"" encoding=""utf-8""?>
                            <dat:dataPack id=""001"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" version=""2.0"" note=""Zadost o seznam vydanych ZF k prijate objednavce""
                                    xmlns:dat=""http://www.stormware.cz/schema/version_2/data.xsd""
                                    xmlns:ftr=""http://www.stormware.cz/schema/version_2/filter.xsd""
                                    xmlns:typ=""http://www.stormware.cz/schema/version_2/type.xsd""
                                    xmlns:inv=""http://www.stormware.cz/schema/version_2/invoice.xsd""
                                    xmlns:lst=""http://www.stormware.cz/schema/version_2/list.xsd"">

                             " + strInvoice + @"
                            </dat:dataPack> ";
                            SetInputData(invoiceXmlReq);
                            ret_doc_invoice = await MakeRequestAsync();
                            string invoiceState = (string)ret_doc_invoice.Root.Attribute("state");
                            string invoiceNote = (string)ret_doc_invoice.Root.Attribute("note");
                            // A non-ok state records the note in zfError and leaves zfPrices
                            // empty.
                            if (invoiceState == STATE_OK)
                            {
                                IEnumerable<XElement> invoiceXMLinvoices;
                                invoiceXMLinvoices = ret_doc_invoice.Root.Descendants(xmlnslist + "invoice");
                                if ((invoiceXMLinvoices != null) && (invoiceXMLinvoices.Count() > 0))
                                {
                                    foreach (XElement invoice in invoiceXMLinvoices)
                                    {
                                        float fPrice = 0;
                                        string invoiceNum = (string)invoice?.Element(xmlnsinv + "invoiceHeader")?.Element(xmlnsinv + "number")?.Element(tx + "numberRequested");
                                        XElement invoiceSummaryElem = invoice?.Element(xmlnsinv + "invoiceSummary");
                                        if (invoiceSummaryElem != null)
                                        {
                                            bool isForeignCurrency = false;
                                            // An advance invoice with a foreignCurrency summary
                                            // keeps price 0 and is still added to zfPrices under
                                            // its number.
                                            if (invoiceSummaryElem.Elements(xmlnsinv + "foreignCurrency").Any())
                                            {
                                                isForeignCurrency = true;
                                            }
                                            if (!isForeignCurrency)
                                            {
                                                // The deducted amount is priceNone + priceLowSum +
                                                // priceHighSum + price3Sum (0 when absent) +
                                                // priceRound in home currency; e.g. 0 + 100 + 1210 +
                                                // 0 + 0.4 gives 1310.4. The explicit float
                                                // conversion throws when any of the other elements
                                                // is missing, and the catch below records that in
                                                // zfError.
                                                fPrice = (float)invoiceSummaryElem.Element(xmlnsinv + "homeCurrency")?.Element(tx + "priceNone") +
                                                         (float)invoiceSummaryElem.Element(xmlnsinv + "homeCurrency")?.Element(tx + "priceLowSum") +
                                                         (float)invoiceSummaryElem.Element(xmlnsinv + "homeCurrency")?.Element(tx + "priceHighSum") +
                                                         (invoiceSummaryElem.Element(xmlnsinv + "homeCurrency").Element(tx + "price3Sum") != null ? (float)invoiceSummaryElem.Element(xmlnsinv + "homeCurrency").Element(tx + "price3Sum") : 0) +
                                                         (float)invoiceSummaryElem.Element(xmlnsinv + "homeCurrency")?.Element(tx + "round")?.Element(tx + "priceRound");
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(invoiceNum))
                                        {
                                            // Keyed by invoice number, so a repeated number keeps
                                            // the last price and an entry without a number is
                                            // dropped.
                                            zfPrices[invoiceNum] = fPrice;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                zfError = "Chyba při načítání seznamu zálohových faktur z Pohody: " + invoiceNote;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    zfError = "Chyba při načítání seznamu zálohových faktur z Pohody: " + ex.Message;
                }
            }


            XNamespace rsp = @"http://www.stormware.cz/schema/version_2/documentresponse.xsd";
            XDocument ret_doc = null;

            // The new invoice links to its source document by number: an issued Vydejka when
            // makeInvoiceFromVydejka is set, the received order otherwise. Its date is today in
            // yyyy-MM-dd form.
            string xmlIssuedInvoice = @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack id=""001"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" version=""2.0"" note=""" + errTitle + @"""
                        xmlns:dat=""http://www.stormware.cz/schema/version_2/data.xsd""
                        xmlns:lst=""http://www.stormware.cz/schema/version_2/list.xsd""
                        xmlns:inv=""http://www.stormware.cz/schema/version_2/invoice.xsd""
                        xmlns:typ=""http://www.stormware.cz/schema/version_2/type.xsd"">
";
            xmlIssuedInvoice += @"<dat:dataPackItem id=""1"" version=""2.0"">
                        <inv:invoice version=""2.0"">
                            <inv:links> 
                                <typ:link>  
                                    <typ:sourceAgenda>" + (makeInvoiceFromVydejka ? "issueSlip" : "receivedOrder") + @"</typ:sourceAgenda>       
                                    <typ:sourceDocument>        
                                        <typ:number>" + Functions.EscapeXMLChars(order.PohodaNumber) + @"</typ:number>             
                                    </typ:sourceDocument>
                                </typ:link>
                            </inv:links>
                
                            <!-- editace záznamu -->                
                            <inv:invoiceHeader>                 
                                <inv:invoiceType>issuedInvoice</inv:invoiceType>                      
                                <inv:date>" + System.DateTime.Now.ToString("yyyy-MM-dd") + @"</inv:date>       
                    ";
            // The tax date comes from the order issue date, but only with the checkbox on and the
            // date set.
            if (Program.frm1.ChkPohodaFaZObjSetDUZPFromDateObj.Checked && (order.IssueDate > DateTime.MinValue))
            {
                xmlIssuedInvoice += @"<inv:dateTax>" + order.IssueDate.ToString("yyyy-MM-dd") + @"</inv:dateTax>
                ";
            }
            // When both variable-symbol checkboxes are on, NumberOrder wins over the document
            // number.
            if (Program.frm1.ChkPohodaFaZObjMakeVSFromNumberOrder.Checked)
            {
                xmlIssuedInvoice += @"<inv:symVar>" + Functions.EscapeXMLChars(order.NumberOrder) + @"</inv:symVar>
                ";
            }
            else if (Program.frm1.ChkPohodaFaZObjMakeVSFromCisloObj.Checked)
            {
                xmlIssuedInvoice += @"<inv:symVar>" + Functions.EscapeXMLChars(order.PohodaNumber) + @"</inv:symVar>
                ";
            }
            // Text priority: the form text first, then the order text, then a fixed sentence.
            if (!string.IsNullOrEmpty(Program.frm1.TxtPohodaFaZObjFaText.Text))
            {
                xmlIssuedInvoice += @"<inv:text>" + Functions.EscapeXMLChars(Program.frm1.TxtPohodaFaZObjFaText.Text) + @"</inv:text>
                ";
            }
            else if (!string.IsNullOrEmpty(order.Text))
            {
                xmlIssuedInvoice += @"<inv:text>" + Functions.EscapeXMLChars(order.Text) + @"</inv:text>
                ";
            }
            else
            {
                xmlIssuedInvoice += @"<inv:text>Fakturujeme vám dle objednávky:</inv:text>
                ";
            }
            if (!string.IsNullOrEmpty(Program.frm1.TxtPohodaFaZObjDefaultPredkontace.Text))
            {
                xmlIssuedInvoice += @"
                    <inv:accounting>
                        <typ:ids>" + Functions.EscapeXMLChars(Program.frm1.TxtPohodaFaZObjDefaultPredkontace.Text) + @"</typ:ids>
                    </inv:accounting>
                ";
            }
            // For the client matched by IsSoltelorCz and orders to SK, a fixed bank account id is
            // set.
            if (Functions.IsSoltelorCz(Program.frm1.TxtBbApiName.Text) && (order.AddressCountry == "SK"))
            {
                xmlIssuedInvoice += @"
                    <inv:account>
                        <typ:ids>FIOe</typ:ids>
                    </inv:account>
                ";
            }

            // For the client matched by IsJalmeRix, a non-empty CustomField1 is written as the
            // value of a list parameter.
            if (Functions.IsJalmeRix(Program.frm1.TxtBbApiName.Text) && (!String.IsNullOrEmpty(order.CustomField1)))
            {
                xmlIssuedInvoice += @"
                    <inv:parameters>
                        <typ:parameter> 
                            <typ:name>RefVPrZamestnane</typ:name>
                            <typ:listValueRef>
                                <typ:ids>" + Functions.EscapeXMLChars(order.CustomField1) + @"</typ:ids>
                            </typ:listValueRef>
                            <typ:list>
                                <typ:ids>zam</typ:ids> <!-- odkaz na uzivatelsky seznam -->           
                            </typ:list>
                        </typ:parameter>                        
                    </inv:parameters>
                ";
            }

            // The VAT classification falls back to inland when the form value is empty.
            if (!string.IsNullOrEmpty(Program.frm1.TxtPohodaFaZObjDefaultCleneniDPH.Text))
            {
                xmlIssuedInvoice += @"
                    <inv:classificationVAT>
                        <typ:ids>" + Functions.EscapeXMLChars(Program.frm1.TxtPohodaFaZObjDefaultCleneniDPH.Text) + @"</typ:ids>
                    </inv:classificationVAT>
                ";
            }
            else
            {
                xmlIssuedInvoice += @"
                    <inv:classificationVAT>
                        <typ:classificationVATType>inland</typ:classificationVATType>
                    </inv:classificationVAT>
                ";
            }

            xmlIssuedInvoice += @"                                                                                                                                     
                    <inv:intNote>Balíkobot - faktura vytvořena z objednávky č. " + Functions.EscapeXMLChars(order.PohodaNumber) + @"</inv:intNote>
                </inv:invoiceHeader>
                ";
            // odečet zálohových faktur
            if (zfPrices?.Count() > 0)
            {
                // Each advance invoice becomes an advance-payment item of quantity 1. Its unit
                // price and price are its total with a minus sign in front, and its VAT is 0.
                xmlIssuedInvoice += @"       
                    <inv:invoiceDetail>
";
                foreach (KeyValuePair<string, float> zalohovaFaktura in zfPrices)
                {
                    xmlIssuedInvoice += @"       
                    <inv:invoiceAdvancePaymentItem>
                        <inv:sourceDocument>        
                            <typ:number>" + Functions.EscapeXMLChars(zalohovaFaktura.Key) + @"</typ:number>             
                        </inv:sourceDocument>
                        <inv:quantity>1.0</inv:quantity>";
                    // For IsTorverenCz the deduction carries VAT at the high rate; for every other
                    // client it carries no VAT.
                    if (Functions.IsTorverenCz(Program.frm1.TxtBbApiName.Text))
                    {
                        xmlIssuedInvoice +=  @"       
                        <inv:payVAT>true</inv:payVAT>
                        <inv:rateVAT>high</inv:rateVAT>";
                    }
                    else
                    {
                        xmlIssuedInvoice +=  @"
                        <inv:payVAT>false</inv:payVAT>
                        <inv:rateVAT>none</inv:rateVAT>";
                    }
                    xmlIssuedInvoice += @"
                        <inv:note>č. " + Functions.EscapeXMLChars(zalohovaFaktura.Key) + @"</inv:note>
                        <inv:homeCurrency>
							<typ:unitPrice>-" + Functions.ConvertFloatToString(zalohovaFaktura.Value, 2) + @"</typ:unitPrice> <!-- odecet zalohy -->
							<typ:price>-" + Functions.ConvertFloatToString(zalohovaFaktura.Value, 2) + @"</typ:price> <!-- odecet zalohy -->
                            <typ:priceVAT>0</typ:priceVAT> <!-- vyse DPH -->
						</inv:homeCurrency>
                    </inv:invoiceAdvancePaymentItem>
";
                }
                xmlIssuedInvoice += @"      
                    </inv:invoiceDetail>
";
            }

            // doklady v cizí měně
            if (order.IsForeignCurrency())
            {
                // For foreign-currency orders the currency ids are written. A priceSum total is
                // added only when the order has no items and WholePrice is positive.
                bool csv = false;
                if ((order.ListOfItems?.Count() > 0) == false)
                {
                    csv = true;
                }
                xmlIssuedInvoice += @"
                   <inv:invoiceSummary>
                        <inv:foreignCurrency>
                            <typ:currency>
                                <typ:ids>" + order.Currency + @"</typ:ids>
                            </typ:currency>
                    ";
                if (csv && (order.WholePrice > 0))
                {
                    xmlIssuedInvoice += @"<typ:priceSum>" + Functions.ConvertFloatToString(order.WholePrice,2) + @"</typ:priceSum>
                    ";
                }
                xmlIssuedInvoice += @"</inv:foreignCurrency>
                    </inv:invoiceSummary>
                    ";
            }
            xmlIssuedInvoice += @"       
                </inv:invoice>
            </dat:dataPackItem>
            </dat:dataPack>";

            SetInputData(xmlIssuedInvoice);

            ret_doc = await MakeRequestAsync();
            
            string state = (string)ret_doc.Root.Attribute("state");
            string note = (string)ret_doc.Root.Attribute("note");
            // A successful pack can still carry import details. Each detail with an errno adds its
            // note, the last XPath segment, and any requested and produced values; e.g. XPath
            // /a/b/symVar adds prvek: symVar.
            if (state == STATE_OK)
            {
                XElement imageElemFind = ret_doc.Root.Descendants(rsp + "importDetails")?.FirstOrDefault();
                if (imageElemFind != null)
                {
                    foreach (XElement detail in imageElemFind.Descendants(rsp + "detail"))
                    {
                        string errorNote = (string)detail.Element(rsp + "errno");
                        if (!string.IsNullOrEmpty(errorNote))
                        {
                            string infoNote = (string)detail.Element(rsp + "note");
                            if (!string.IsNullOrEmpty(infoNote))
                            {
                                error += infoNote + "; " + Environment.NewLine;
                            }
                            string InfoXPath = (string)detail.Element(rsp + "XPath");
                            if (!string.IsNullOrEmpty(InfoXPath))
                            {
                                string[] InfoXPathSplit = InfoXPath.Split('/');
                                if (InfoXPathSplit != null && InfoXPathSplit.Length > 0)
                                {
                                    error += "prvek: " + InfoXPathSplit.Last() + Environment.NewLine;
                                }
                            }
                            string valueRequested = (string)detail.Element(rsp + "valueRequested");
                            if (!string.IsNullOrEmpty(valueRequested))
                            {
                                error += "požadovaná hodnota: " + valueRequested + Environment.NewLine;
                            }
                            string valueProduced = (string)detail.Element(rsp + "valueProduced");
                            if (!string.IsNullOrEmpty(valueProduced))
                            {
                                error += "upravená hodnota: " + valueProduced + Environment.NewLine;
                            }
                        }
                    }
                }
                // The new id and number come from producedDetails. An id that does not parse, or
                // is not positive, leaves InvoiceID at -1 and the number empty.
                XElement imageElem = ret_doc.Root.Descendants(rsp + "producedDetails")?.FirstOrDefault();
                if (imageElem != null)
                {
                    int InvoiceIDValue = 0;
                    if (int.TryParse((string)imageElem?.Element(rsp + "id"), out InvoiceIDValue) && (InvoiceIDValue > 0))
                    {
                        InvoiceID = InvoiceIDValue;
                        XElement docNumberElem = imageElem?.Element(rsp + "number");
                        InvoiceNumber = (string)docNumberElem;
                    }
                }
            }
            else
            {
                error = note;
            }
            // Problems with the advance invoices are appended after the main error, on a new line.
            if (!string.IsNullOrEmpty(zfError))
            {
                if (!string.IsNullOrEmpty(error))
                {
                    error += Environment.NewLine;
                }
                error += zfError;
            }
            return (InvoiceNumber, InvoiceID, error);
        }

        /// <summary>
        /// Searches items, reading their code, text and note children under recPrefix, for the key
        /// or any of its ';'-separated parts, and returns one value chosen by mode. By default it
        /// returns the note, or the text when GetAddressFromItemName is set, of the first item
        /// whose code or text matches. With ReadBranchIdFromCode it returns the code of the item
        /// whose text matches. With ReadBranchIdFromNote it returns the part after the first '-' in
        /// the note of an item whose code or text matches. Items are scanned in order, the first
        /// success ends the search, and any exception gives an empty string.
        /// </summary>
        public String ReadAddressFromItem(IEnumerable<XElement> items, string KeyToFind, XNamespace recPrefix, bool ReadBranchIdFromCode, bool ReadBranchIdFromNote, bool GetAddressFromItemName)
        {
            string address = "";
            try
            {
                var KeyList = new List<String>();
                // E.g. "A1; B2" gives the keys A1 and B2. A key without ';' becomes a one-element
                // list, and a null key becomes a list holding null, which every mode skips.
                if ((!String.IsNullOrEmpty(KeyToFind)) && (KeyToFind.Contains(";")))
                {
                    KeyList = KeyToFind?.Split(';')?.Select(x => x?.Trim())?.ToList();
                }
                else
                {
                    KeyList.Add(KeyToFind?.Trim());
                }
                bool nalezeno = false;
                if (items?.Count() > 0)
                {
                    // ReadBranchIdFromCode is tested before ReadBranchIdFromNote, so when both are
                    // set the code mode applies.
                    if ((KeyList?.Count() > 0) && ((!ReadBranchIdFromCode) && (!ReadBranchIdFromNote)))
                    {
                        foreach (XElement item in items)
                        {
                            if (!nalezeno)
                            {
                                foreach (string branchCode in KeyList)
                                {
                                    if (!nalezeno && (!String.IsNullOrEmpty(branchCode)))
                                    {
                                        string code = ((string)item?.Element(recPrefix + "code"))?.Trim();
                                        string text = ((string)item?.Element(recPrefix + "text"))?.Trim();
                                        if (branchCode.Equals(code, StringComparison.OrdinalIgnoreCase) || branchCode.Equals(text, StringComparison.OrdinalIgnoreCase))
                                        {
                                            // With GetAddressFromItemName the item's text is
                                            // returned; an empty text falls back to the note.
                                            if (GetAddressFromItemName && !String.IsNullOrEmpty(text))
                                            {
                                                address = text;
                                            }
                                            else
                                            {
                                                address = (string)item?.Element(recPrefix + "note");
                                            }
                                            nalezeno = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if ((KeyList?.Count() > 0) && ReadBranchIdFromCode)
                    {
                        foreach (XElement item in items)
                        {
                            if (!nalezeno)
                            {
                                foreach (string branchName in KeyList)
                                {
                                    if (!nalezeno && (!String.IsNullOrEmpty(branchName)))
                                    {
                                        string itemText = ((string)item?.Element(recPrefix + "text"))?.Trim();
                                        if (branchName.Equals(itemText, StringComparison.OrdinalIgnoreCase))
                                        {
                                            string code = ((string)item?.Element(recPrefix + "code"))?.Trim();
                                            // An item whose text matches but has no code does not
                                            // end the search.
                                            if (!String.IsNullOrEmpty(code))
                                            {
                                                address = code;
                                                nalezeno = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if ((KeyList?.Count() > 0) && ReadBranchIdFromNote)
                    {
                        foreach (XElement item in items)
                        {
                            if (!nalezeno)
                            {
                                foreach (string branchName in KeyList)
                                {
                                    if (!nalezeno && (!String.IsNullOrEmpty(branchName)))
                                    {
                                        string note = ((string)item?.Element(recPrefix + "note"))?.Trim();
                                        string code = ((string)item?.Element(recPrefix + "code"))?.Trim();
                                        string textValue = ((string)item?.Element(recPrefix + "text"))?.Trim();
                                        if (!String.IsNullOrEmpty(note))
                                        {
                                            if (branchName.Equals(code, StringComparison.OrdinalIgnoreCase) || branchName.Equals(textValue, StringComparison.OrdinalIgnoreCase))
                                            {
                                                // E.g. the note Branch - 123 - x gives 123. A
                                                // matching note without '-' yields nothing, and the
                                                // search moves on to the next item.
                                                string[] noteArray = note.Split('-');
                                                if (noteArray?.Count() > 1)
                                                {
                                                    address = noteArray[1]?.Trim();
                                                    nalezeno = true;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            return address;
        }

        /// <summary>
        /// Collects the trimmed code, text and note of every item in that order, skipping empty
        /// ones and keeping duplicates. E.g. one item with code A and note X and another with text
        /// B give A, X, B. On an exception, whatever was collected so far is returned.
        /// </summary>
        public List<String> ReadCodesFromItems(IEnumerable<XElement> items, XNamespace recPrefix)
        {
            var property = new List<String>();
            try
            {
                if (items?.Count() > 0)
                {
                    foreach (XElement item in items)
                    {
                            string code1 = (string)item?.Element(recPrefix + "code");
                            if (!String.IsNullOrEmpty(code1))
                            {
                                property.Add(code1.Trim());
                            }
                            string code2 = (string)item?.Element(recPrefix + "text");
                            if (!String.IsNullOrEmpty(code2))
                            {
                                property.Add(code2.Trim());
                            }
                            string code3 = (string)item?.Element(recPrefix + "note");
                            if (!String.IsNullOrEmpty(code3))
                            {
                                property.Add(code3.Trim());
                            }
                    }
                }
            }
            catch (Exception) { }
            return property;
        }


        /// <summary>
        /// gets detail of Product
        /// </summary>
        public async Task<(Dictionary<int, HashSet<EvidencniCisloPohoda>> retSerialNumbers, Dictionary<int, String> retImages)> GetSerialNumbers(HashSet<int> ListOfIds, String AccountUnitICO, bool WithImages)
        {
            // Sends one stock list request per id in a single pack and maps each returned stock
            // header id to the set of its serial-number items, each with its number, id, count and
            // stock id. With WithImages, each stock's default picture path is returned too. A null
            // or empty id set returns two empty dictionaries without any request, and a non-ok
            // state throws with the reply note.
            Dictionary<int, HashSet<EvidencniCisloPohoda>> retSerialNumbers = new Dictionary<int, HashSet<EvidencniCisloPohoda>>();
            Dictionary<int, String> retImages = new Dictionary<int, String>();
            if (ListOfIds?.Count() > 0)
            {
                var queryFilter = "";
                XNamespace xmlnsdat = @"http://www.stormware.cz/schema/version_2/data.xsd";
                XNamespace xmlnsfil = @"http://www.stormware.cz/schema/version_2/filter.xsd";
                XNamespace xmlnsstk = @"http://www.stormware.cz/schema/version_2/stock.xsd";
                XNamespace xmlnslStk = @"http://www.stormware.cz/schema/version_2/list_stock.xsd";

                String XmlListStockRequestReqProp =
                @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack version=""2.0"" id=""00004"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" note=""Zadost o seznam vyrobnich cisel"" 
                    xmlns:dat=""" + xmlnsdat + @""" 
                    xmlns:ftr=""" + xmlnsfil + @""" 
                    xmlns:stk=""" + xmlnsstk + @""" 
                    xmlns:lStk=""" + xmlnslStk + @""" >
                    ";

                foreach (int id in ListOfIds)
                {
                    string filterById = @"
                <dat:dataPackItem id=""" + id.ToString() + @""" version=""2.0"">
                    <lStk:listStockRequest version=""2.0"" stockVersion=""2.0"">   
                         <lStk:requestStock>    
                                <ftr:filter>     
                                     <ftr:id>" + id.ToString() + @"</ftr:id>          
                                </ftr:filter>           
                        </lStk:requestStock>          
                    </lStk:listStockRequest>             
                </dat:dataPackItem>
                ";
                    queryFilter += filterById;
                }

                String XmlListStockRequestReqPropEnd = @"</dat:dataPack>";

                XmlListStockRequestReqProp += queryFilter + XmlListStockRequestReqPropEnd;

                SetInputData(XmlListStockRequestReqProp);
                XDocument ret_doc = await MakeRequestAsync();
                string state = (string)ret_doc.Root.Attribute("state");
                string note = (string)ret_doc.Root.Attribute("note");

                if (state == STATE_OK)
                {
                    IEnumerable<XElement> XMLstocks = ret_doc.Root.Descendants(xmlnslStk + "stock");
                    if ((XMLstocks != null) && (XMLstocks.Count() > 0))
                    {
                        foreach (XElement XMLstock in XMLstocks)
                        {
                            HashSet<EvidencniCisloPohoda> vyrobniCislaId = new HashSet<EvidencniCisloPohoda>();
                            // The cast throws when a stock has no header id. Requested ids that
                            // are absent from the reply are simply missing from the result.
                            int stockHeaderId = (int)XMLstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "id");
                            
                            IEnumerable<XElement> serialNumberItems = XMLstock.Descendants(xmlnsstk + "serialNumberItem");
                            if ((serialNumberItems != null) && (serialNumberItems.Count() > 0))
                            {
                                foreach (XElement vyrobniCislo in serialNumberItems)
                                {
                                    EvidencniCisloPohoda vCID = new EvidencniCisloPohoda();
                                    {
                                        vCID.Cislo = (string)vyrobniCislo.Element(xmlnsstk + "serialNumber");
                                        vCID.Id = (int)vyrobniCislo.Element(xmlnsstk + "id");
                                        vCID.Count = (float)(float)vyrobniCislo.Element(xmlnsstk + "count");
                                        vCID.StockItemId = stockHeaderId;
                                    }
                                    vyrobniCislaId.Add(vCID);
                                }
                            }
                            // A stock without serial-number items still gets an entry, holding an
                            // empty set.
                            retSerialNumbers[stockHeaderId] = vyrobniCislaId;
                            if (WithImages)
                            {
                                retImages[stockHeaderId] = GetDefaultPictureName(XMLstock);
                            }

                        }
                    }

                }
                else
                {
                    throw new Exception("Chyba při načítání seznamu výrobních čísel z Pohody: " + note);
                }
            }
            return (retSerialNumbers, retImages);
        }

        /// <summary>
        /// Cesta ke složce Obrázky v dokumentech firmy.
        /// </summary>
        public static string MakePicturesFolderPathOfDokumentyFirmy(string DokumentyFirmyDir)
        {
            string FolderPath = "";
            if (!string.IsNullOrEmpty(DokumentyFirmyDir))
            {
                try
                {
                    FolderPath = Path.Combine(DokumentyFirmyDir, "Obrázky");
                }
                catch (Exception) { }
            }
            return FolderPath;
        }

        /// <summary>
        /// Cesta k obrázku ve složce Obrázky v dokumentech firmy, pokud soubor existuje.
        /// </summary>
        public static string MakePicturePathOfDokumentyFirmy(string DokumentyFirmyDir, string PictureName)
        {
            string PicturePath = "";
            string FolderPath = MakePicturesFolderPathOfDokumentyFirmy(DokumentyFirmyDir);
            if (Directory.Exists(FolderPath))
            {
                try
                {
                    string FilePath = Path.Combine(FolderPath, PictureName);
                    if (File.Exists(FilePath))
                    {
                        PicturePath = FilePath;
                    }
                }
                catch (Exception) { }
            }
            return PicturePath;
        }

        /// <summary>
        /// Returns the filepath of the first picture anywhere under the record whose default
        /// attribute is exactly true. Without such a picture it returns an empty string, and a
        /// default picture lacking filepath gives null.
        /// </summary>
        private String GetDefaultPictureName(XElement XMLrecord)
        {
            var fileName = "";
            XNamespace ns = @"http://www.stormware.cz/schema/version_2/stock.xsd";
            XElement stockPicElem = XMLrecord?.Descendants(ns + "picture")?.Where(x => x.Attribute("default")?.Value == "true")?.FirstOrDefault();

            if (stockPicElem != null)
            {
                fileName = (string)stockPicElem.Element(ns + "filepath");
            }

            return fileName;
        }

        /// <summary>
        /// gets detail of Product
        /// </summary>
        public async Task<(Dictionary<int, float> retMasses, Dictionary<int, float> retVolumes, Dictionary<int, String> retImages)> GetMassesAndVolumes(HashSet<int> ListOfMassesIds, 
                                                                                                                                                               HashSet<int> ListOfVolumesIds, String AccountUnitICO, bool WithImages)
        {
            // Requests the union of the two id sets once, so an id in both sets is asked for only
            // once. A mass is stored only for ids in the mass set, and a volume only for ids in
            // the volume set. Ids whose value is missing or does not parse are left out, and a
            // non-ok state throws.
            Dictionary<int, float> retMasses = new Dictionary<int, float>();
            Dictionary<int, float> retVolumes = new Dictionary<int, float>();
            Dictionary<int, String> retImages = new Dictionary<int, String>();
            List<int> ListOfIds = new List<int>();
            // Null sets are replaced by empty ones so that the union and the Contains tests below
            // work.
            if (ListOfMassesIds == null)
            {
                ListOfMassesIds = new HashSet<int>();
            }
            if (ListOfVolumesIds == null)
            {
                ListOfVolumesIds = new HashSet<int>();
            }
            ListOfIds = ListOfMassesIds.Union(ListOfVolumesIds).ToList();
            if (ListOfIds?.Count() > 0)
            {
                var queryFilter = "";
                XNamespace xmlnsdat = @"http://www.stormware.cz/schema/version_2/data.xsd";
                XNamespace xmlnsfil = @"http://www.stormware.cz/schema/version_2/filter.xsd";
                XNamespace xmlnsstk = @"http://www.stormware.cz/schema/version_2/stock.xsd";
                XNamespace xmlnslStk = @"http://www.stormware.cz/schema/version_2/list_stock.xsd";

                String XmlListStockRequestReqProp =
                @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack version=""2.0"" id=""00004"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" note=""Zadost o seznam hmotnosti"" 
                    xmlns:dat=""" + xmlnsdat + @""" 
                    xmlns:ftr=""" + xmlnsfil + @""" 
                    xmlns:stk=""" + xmlnsstk + @""" 
                    xmlns:lStk=""" + xmlnslStk + @""" >
                    ";

                foreach (int id in ListOfIds)
                {
                    string filterById = @"
                                <dat:dataPackItem id=""" + id.ToString() + @""" version=""2.0"">
                                    <lStk:listStockRequest version=""2.0"" stockVersion=""2.0"">   
                                         <lStk:requestStock>    
                                                <ftr:filter>     
                                                     <ftr:id>" + id.ToString() + @"</ftr:id>          
                                                </ftr:filter>           
                                        </lStk:requestStock>             
                                    </lStk:listStockRequest>             
                                </dat:dataPackItem>
                                ";
                    queryFilter += filterById;
                }

                String XmlListStockRequestReqPropEnd = @"</dat:dataPack>";

                XmlListStockRequestReqProp += queryFilter + XmlListStockRequestReqPropEnd;

                SetInputData(XmlListStockRequestReqProp);
                XDocument ret_doc = await MakeRequestAsync();
                string state = (string)ret_doc.Root.Attribute("state");
                string note = (string)ret_doc.Root.Attribute("note");

                if (state == STATE_OK)
                {
                    IEnumerable<XElement> XMLstocks = ret_doc.Root.Descendants(xmlnslStk + "stock");
                    if ((XMLstocks != null) && (XMLstocks.Count() > 0))
                    {
                        foreach (XElement XMLstock in XMLstocks)
                        {
                            int stockHeaderId = (int)XMLstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "id");

                            if (ListOfMassesIds.Contains(stockHeaderId))
                            {
                                float massValue;
                                // Parsing uses the invariant culture with only a decimal point
                                // allowed, so 1.5 is stored while -1, 1,5 or 1e3 are dropped.
                                if (float.TryParse((string)XMLstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "mass"), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out massValue))
                                {
                                    retMasses[stockHeaderId] = massValue;
                                }
                            }
                            if (ListOfVolumesIds.Contains(stockHeaderId))
                            {
                                float volumeValue;
                                if (float.TryParse((string)XMLstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "volume"), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out volumeValue))
                                {
                                    retVolumes[stockHeaderId] = volumeValue;
                                }
                            }
                            if (WithImages)
                            {
                                retImages[stockHeaderId] = GetDefaultPictureName(XMLstock);
                            }
                        }
                    }

                }
                else
                {
                    throw new Exception("Chyba při načítání seznamu hmotností z Pohody: " + note);
                }
            }
            return (retMasses, retVolumes, retImages);
        }



        /// <summary>
        /// gets detail of Product
        /// </summary>
        public async Task<Dictionary<int, String>> GetImages(HashSet<int> ListOfIds, String AccountUnitICO)
        {
            // Sends the same per-id stock request as above, but keeps only the default picture
            // path for each returned stock id; a non-ok state throws.
            Dictionary<int, String> retImages = new Dictionary<int, String>();
            if (ListOfIds?.Count() > 0)
            {
                var queryFilter = "";
                XNamespace xmlnsdat = @"http://www.stormware.cz/schema/version_2/data.xsd";
                XNamespace xmlnsfil = @"http://www.stormware.cz/schema/version_2/filter.xsd";
                XNamespace xmlnsstk = @"http://www.stormware.cz/schema/version_2/stock.xsd";
                XNamespace xmlnslStk = @"http://www.stormware.cz/schema/version_2/list_stock.xsd";

                String XmlListStockRequestReqProp =
                @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack version=""2.0"" id=""00004"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" note=""Zadost o seznam obrazku"" 
                    xmlns:dat=""" + xmlnsdat + @""" 
                    xmlns:ftr=""" + xmlnsfil + @""" 
                    xmlns:stk=""" + xmlnsstk + @""" 
                    xmlns:lStk=""" + xmlnslStk + @""" >
                    ";

                foreach (int id in ListOfIds)
                {
                    string filterById = @"
                                <dat:dataPackItem id=""" + id.ToString() + @""" version=""2.0"">
                                    <lStk:listStockRequest version=""2.0"" stockVersion=""2.0"">   
                                         <lStk:requestStock>    
                                                <ftr:filter>     
                                                     <ftr:id>" + id.ToString() + @"</ftr:id>          
                                                </ftr:filter>           
                                        </lStk:requestStock>           
                                    </lStk:listStockRequest>             
                                </dat:dataPackItem>
                                ";
                    queryFilter += filterById;
                }

                String XmlListStockRequestReqPropEnd = @"</dat:dataPack>";

                XmlListStockRequestReqProp += queryFilter + XmlListStockRequestReqPropEnd;

                SetInputData(XmlListStockRequestReqProp);
                XDocument ret_doc = await MakeRequestAsync();
                string state = (string)ret_doc.Root.Attribute("state");
                string note = (string)ret_doc.Root.Attribute("note");

                if (state == STATE_OK)
                {
                    IEnumerable<XElement> XMLstocks = ret_doc.Root.Descendants(xmlnslStk + "stock");
                    if ((XMLstocks != null) && (XMLstocks.Count() > 0))
                    {
                        foreach (XElement XMLstock in XMLstocks)
                        {
                            int stockHeaderId = (int)XMLstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "id");
                            retImages[stockHeaderId] = GetDefaultPictureName(XMLstock);
                        }
                    }

                }
                else
                {
                    throw new Exception("Chyba při načítání seznamu obrázků z Pohody: " + note);
                }
            }
            return retImages;
        }

        /// <summary>
        /// gets detail of Product
        /// </summary>
        public async Task<(Dictionary<int, String> retStorages, Dictionary<int, String> retImages)> GetStorages(HashSet<int> ListOfIds, String AccountUnitICO, string VPrStorageName, bool UseCleneniSkladuAsPozice, bool UsePoznamkaAsPozice, bool WithImages)
        {
            // Returns a position text per stock id from the first source that gives one. The
            // parameter named VPrStorageName comes first, then the stock note when
            // UsePoznamkaAsPozice is set, then the storage ids when UseCleneniSkladuAsPozice is
            // set. Ids with none of these are left out.
            Dictionary<int, String> retStorages = new Dictionary<int, String>();
            Dictionary<int, String> retImages = new Dictionary<int, String>();
            if (ListOfIds?.Count() > 0)
            {
                var queryFilter = "";
                XNamespace xmlnsdat = @"http://www.stormware.cz/schema/version_2/data.xsd";
                XNamespace xmlnsfil = @"http://www.stormware.cz/schema/version_2/filter.xsd";
                XNamespace xmlnsstk = @"http://www.stormware.cz/schema/version_2/stock.xsd";
                XNamespace xmlnslStk = @"http://www.stormware.cz/schema/version_2/list_stock.xsd";
                XNamespace typ = @"http://www.stormware.cz/schema/version_2/type.xsd";

                String XmlListStockRequestReqProp =
                @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack version=""2.0"" id=""00004"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" note=""Zadost o seznam umisteni ve skladu"" 
                    xmlns:dat=""" + xmlnsdat + @""" 
                    xmlns:ftr=""" + xmlnsfil + @""" 
                    xmlns:stk=""" + xmlnsstk + @""" 
                    xmlns:lStk=""" + xmlnslStk + @""" >
                    ";

                foreach (int id in ListOfIds)
                {
                    string filterById = @"
                                <dat:dataPackItem id=""" + id.ToString() + @""" version=""2.0"">
                                    <lStk:listStockRequest version=""2.0"" stockVersion=""2.0"">   
                                         <lStk:requestStock>    
                                                <ftr:filter>     
                                                     <ftr:id>" + id.ToString() + @"</ftr:id>          
                                                </ftr:filter>           
                                        </lStk:requestStock>           
                                    </lStk:listStockRequest>             
                                </dat:dataPackItem>
                                ";
                    queryFilter += filterById;
                }

                String XmlListStockRequestReqPropEnd = @"</dat:dataPack>";

                XmlListStockRequestReqProp += queryFilter + XmlListStockRequestReqPropEnd;

                SetInputData(XmlListStockRequestReqProp);
                XDocument ret_doc = await MakeRequestAsync();
                string state = (string)ret_doc.Root.Attribute("state");
                string note = (string)ret_doc.Root.Attribute("note");

                if (state == STATE_OK)
                {
                    IEnumerable<XElement> XMLstocks = ret_doc.Root.Descendants(xmlnslStk + "stock");
                    if ((XMLstocks != null) && (XMLstocks.Count() > 0))
                    {
                        foreach (XElement XMLstock in XMLstocks)
                        {
                            int stockHeaderId = (int)XMLstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "id");
                            
                            string waePositionFromHeaderStorage = (string)XMLstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "storage")?.Element(typ + "ids");
                            string note2 = (string)XMLstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "note");

                            string waePosition = "";
                            if (!String.IsNullOrEmpty(VPrStorageName))
                            {
                                IEnumerable<XElement> parametersElems = XMLstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "parameters")?.Descendants(typ + "parameter");
                                if ((parametersElems != null) && (parametersElems.Count() > 0))
                                {
                                    // Only the first parameter whose name equals VPrStorageName,
                                    // ignoring case, is used.
                                    XElement parametrElem = parametersElems.Where(el => (!String.IsNullOrEmpty(el.Element(typ + "name")?.Value)) && el.Element(typ + "name").Value.Equals(VPrStorageName, StringComparison.OrdinalIgnoreCase))?.FirstOrDefault();
                                    if (parametrElem != null)
                                    {
                                        XElement memoValue = parametrElem.Element(typ + "memoValue");
                                        XElement textValue = parametrElem.Element(typ + "textValue");
                                        // memoValue wins whenever it is present, even when empty;
                                        // an empty result then falls through to the note or
                                        // storage choices below.
                                        if (memoValue != null)
                                        {
                                            waePosition = memoValue.Value;
                                        }
                                        else if (textValue != null)
                                        {
                                            waePosition = textValue.Value;
                                        }
                                    }
                                }
                            }
                            if (!String.IsNullOrEmpty(waePosition))
                            {
                                retStorages[stockHeaderId] = waePosition;
                            }
                            else if (UsePoznamkaAsPozice && !String.IsNullOrEmpty(note2))
                            {
                                retStorages[stockHeaderId] = note2;
                            }
                            else if (UseCleneniSkladuAsPozice && !String.IsNullOrEmpty(waePositionFromHeaderStorage))
                            {
                                retStorages[stockHeaderId] = waePositionFromHeaderStorage;
                            }

                            if (WithImages)
                            {
                                retImages[stockHeaderId] = GetDefaultPictureName(XMLstock);
                            }
                        }
                    }

                }
                else
                {
                    throw new Exception("Chyba při načítání seznamu obrázků z Pohody: " + note);
                }
            }
            return (retStorages, retImages);
        }

        /// <summary>
        /// gets detail of Product
        /// </summary>
        public async Task<Dictionary<string, List<RecordItem>>> GetStockItemsByEan(HashSet<string> ListOfEans, String AccountUnitICO)
        {
            // Sends one stock request per EAN, using the EAN as the item id, then matches each EAN
            // to its reply item. A matched stock yields one RecordItem per stockItem of its
            // stockDetail, with id, quantity and name; without a stockDetail it yields one item
            // for the stock itself with amount 1. EANs without a reply item or stock are left out.
            // A non-ok item state throws for that EAN, and so does a non-ok pack state.
            Dictionary<string, List<RecordItem>> ret = new Dictionary<string, List<RecordItem>>();
            if (ListOfEans?.Count() > 0)
            {
                var queryFilter = "";
                XNamespace xmlnsdat = @"http://www.stormware.cz/schema/version_2/data.xsd";
                XNamespace xmlnsfil = @"http://www.stormware.cz/schema/version_2/filter.xsd";
                XNamespace xmlnsstk = @"http://www.stormware.cz/schema/version_2/stock.xsd";
                XNamespace xmlnslStk = @"http://www.stormware.cz/schema/version_2/list_stock.xsd";
                XNamespace rsp = @"http://www.stormware.cz/schema/version_2/response.xsd";

                String XmlListStockRequestReqProp =
                @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack version=""2.0"" id=""00004"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" note=""Zadost o seznam Eanu"" 
                    xmlns:dat=""" + xmlnsdat + @""" 
                    xmlns:ftr=""" + xmlnsfil + @""" 
                    xmlns:stk=""" + xmlnsstk + @""" 
                    xmlns:lStk=""" + xmlnslStk + @""" >
                    ";

                foreach (string ean in ListOfEans)
                {
                    string filterById = @"
                <dat:dataPackItem id=""" + XmlHodnota(ean) + @""" version=""2.0"">
                    <lStk:listStockRequest version=""2.0"" stockVersion=""2.0"">   
                         <lStk:requestStock>    
                                <ftr:filter>     
                                     <ftr:EAN>" + XmlHodnota(ean) + @"</ftr:EAN>          
                                </ftr:filter>           
                        </lStk:requestStock>             
                    </lStk:listStockRequest>             
                </dat:dataPackItem>
                ";
                    queryFilter += filterById;
                }
                String XmlListStockRequestReqPropEnd = @"</dat:dataPack>";

                XmlListStockRequestReqProp += queryFilter + XmlListStockRequestReqPropEnd;

                SetInputData(XmlListStockRequestReqProp);
                XDocument ret_doc = await MakeRequestAsync();
                string state = (string)ret_doc.Root.Attribute("state");
                string note = (string)ret_doc.Root.Attribute("note");

                if (state == STATE_OK)
                {
                    foreach (string ean in ListOfEans)
                    {
                        // The reply id is compared with the raw EAN, while the request used the
                        // escaped form; the XML parser undoes the escaping, so the two match.
                        IEnumerable<XElement> responsePackItemElems = ret_doc.Root.Elements(rsp + "responsePackItem").Where(el => (string)el.Attribute("id") == ean);
                        XElement responsePackItemElem = responsePackItemElems?.FirstOrDefault();
                        if (responsePackItemElem != null)
                        {
                            string responsePackItemState = (string)responsePackItemElem?.Attribute("state");
                            string responsePackItemNote = (string)responsePackItemElem?.Attribute("note");

                            if (responsePackItemState == STATE_OK)
                            {
                                XElement XMlstock = responsePackItemElem.Descendants(xmlnslStk + "stock")?.FirstOrDefault();
                                if (XMlstock != null)
                                {
                                    List<RecordItem> listRecordItem = new List<RecordItem>();

                                    int stockHeaderId = (int)XMlstock.Element(xmlnsstk + "stockHeader")?.Element(xmlnsstk + "id");
                                    IEnumerable<XElement> XMLstockDetailsEnum = XMlstock.Elements(xmlnsstk + "stockDetail");
                                    XElement XMLstockDetails = XMLstockDetailsEnum?.FirstOrDefault();
                                    // With a stockDetail, each of its stockItem elements becomes
                                    // an item; otherwise the stock itself is returned with amount
                                    // 1.
                                    if (XMLstockDetails != null)
                                    {
                                        foreach (XElement stockItem in XMLstockDetails.Descendants(xmlnsstk + "stockItem"))
                                        {
                                            RecordItem item = new RecordItem()
                                            {
                                                StockItemId = (int)stockItem.Element(xmlnsstk + "id"),
                                                Amount = (float)(float)stockItem.Element(xmlnsstk + "quantity"),
                                                Name = (string)stockItem.Element(xmlnsstk + "name")
                                            };
                                            listRecordItem.Add(item);
                                        }
                                    }
                                    else
                                    {
                                        RecordItem item = new RecordItem()
                                        {
                                            StockItemId = stockHeaderId,
                                            Name = (string)XMlstock.Element(xmlnsstk + "stockHeader").Element(xmlnsstk + "name"),
                                            Amount = 1
                                        };
                                        listRecordItem.Add(item);
                                    }
                                    ret[ean] = listRecordItem;
                                }
                            }
                            else
                            {
                                throw new Exception("Chyba při načítání čárového kódu '" + ean + "' z Pohody: " + responsePackItemNote);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Chyba při načítání čárového kódu '" + string.Join(", ", ListOfEans.ToArray()) + "' z Pohody: " + note);
                }
            }
            return ret;
        }

        /// <summary>
        /// gets detail of Product
        /// </summary>
        public async Task<Dictionary<int, HashSet<PohodaDodavatelKod>>> GetDodavatelskeCodes(HashSet<int> ListOfIds, String AccountUnitICO)
        {
            // Requests supplier records by id and maps each returned stock item id to its supplier
            // EANs, each with its unit coefficient. Every requested id is seeded with an empty set
            // first, so ids without a reply are present but empty; a non-ok state throws.
            Dictionary<int, HashSet<PohodaDodavatelKod>> ret = new Dictionary<int, HashSet<PohodaDodavatelKod>>();
            if (ListOfIds?.Count() > 0)
            {
                var queryFilter = "";
                XNamespace xmlnsdat = @"http://www.stormware.cz/schema/version_2/data.xsd";
                XNamespace xmlnsfil = @"http://www.stormware.cz/schema/version_2/filter.xsd";
                XNamespace lst = @"http://www.stormware.cz/schema/version_2/list.xsd";
                XNamespace typ = @"http://www.stormware.cz/schema/version_2/type.xsd";
                XNamespace sup = @"http://www.stormware.cz/schema/version_2/supplier.xsd";

                String XmlListStockRequestReqProp =
                @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack version=""2.0"" id=""00004"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" note=""Zadost o seznam dodavatelskych carovych kodu"" 
                    xmlns:dat=""" + xmlnsdat + @""" 
                    xmlns:ftr=""" + xmlnsfil + @""" 
                    xmlns:lst=""" + lst + @""" >
                    ";

                foreach (int id in ListOfIds)
                {
                    ret[id] = new HashSet<PohodaDodavatelKod>();
                    string filterById = @"
                        <dat:dataPackItem id=""" + id.ToString() + @""" version=""2.0"">
                            <lst:listSupplierRequest version=""2.0"" supplierVersion=""2.0"">   
                                 <lst:requestSupplier>    
                                        <ftr:filter>     
                                             <ftr:id>" + id.ToString() + @"</ftr:id>          
                                        </ftr:filter>           
                                </lst:requestSupplier>            
                            </lst:listSupplierRequest>             
                        </dat:dataPackItem>
                        ";
                    queryFilter += filterById;
                }
                String XmlListStockRequestReqPropEnd = @"</dat:dataPack>";

                XmlListStockRequestReqProp += queryFilter + XmlListStockRequestReqPropEnd;

                SetInputData(XmlListStockRequestReqProp);
                XDocument ret_doc = await MakeRequestAsync();
                string state = (string)ret_doc.Root.Attribute("state");
                string note = (string)ret_doc.Root.Attribute("note");

                if (state == STATE_OK)
                {
                    IEnumerable<XElement> XMLstocks = ret_doc.Root.Descendants(lst + "supplier");
                    if ((XMLstocks != null) && (XMLstocks.Count() > 0))
                    {
                        foreach (XElement XMLstock in XMLstocks)
                        {
                            HashSet<PohodaDodavatelKod> XMLCarKodsId = new HashSet<PohodaDodavatelKod>();
                            // The result key is the stock item id from the reply, which can differ
                            // from the ids seeded above.
                            int stockHeaderId = (int)XMLstock.Element(sup + "stockItem")?.Element(typ + "stockItem")?.Element(typ + "id");

                            IEnumerable<XElement> supplierItems = XMLstock.Descendants(sup + "supplierItem");
                            if ((supplierItems != null) && (supplierItems.Count() > 0))
                            {
                                foreach (XElement supplierItem in supplierItems)
                                {
                                    string carKod = (string)supplierItem.Element(sup + "ean");
                                    string carKodKoef = (string)supplierItem.Element(sup + "unitCoefEAN");
                                    if (!String.IsNullOrEmpty(carKod))
                                    {
                                        PohodaDodavatelKod dc = new PohodaDodavatelKod();
                                        {
                                            dc.CarKod = carKod;
                                            float carKodKoefFloat;
                                            // A missing, unparsable, zero or negative coefficient
                                            // becomes 1; e.g. 12 gives 12, while 0 or 2,5 give 1.
                                            if (!string.IsNullOrEmpty(carKodKoef) && 
                                                float.TryParse(carKodKoef, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out carKodKoefFloat) && 
                                                (carKodKoefFloat > 0))
                                            {
                                                dc.KoefCarKodu = carKodKoefFloat;
                                            }
                                            else
                                            {
                                                dc.KoefCarKodu = 1;
                                            }

                                        }
                                        XMLCarKodsId.Add(dc);
                                    }
                                }
                            }
                            ret[stockHeaderId] = XMLCarKodsId;
                        }
                    }

                }
                else
                {
                    throw new Exception("Chyba při načítání seznamu dodavatelských čárových kódů z Pohody: " + note);
                }
            }
            return ret;
        }

        /// <summary>
        /// Fetches one address-book record and returns the company, name, street, city, zip,
        /// country ids, phone and email of its delivery address. When the address lacks a phone or
        /// email, these are filled from the record header. An id of 0 or less returns eight empty
        /// strings without a request. A reply with anything other than exactly one record leaves
        /// them empty, and a non-ok state throws.
        /// </summary>
        public async Task<(string, string, string, string, string, string, string, string)> GetShippingAddressFromAddressBook(int AddressId, string AccountUnitICO)
        {
            string lFirm = "";
            string lName = "";
            string lStreet = "";
            string lCity = "";
            string lZIP = "";
            string lCountry = "";
            string lPhone = "";
            string lMail = "";

            if (AddressId > 0)
            {
                XNamespace xmlnsdat = @"http://www.stormware.cz/schema/version_2/data.xsd";
                XNamespace xmlnsfil = @"http://www.stormware.cz/schema/version_2/filter.xsd";
                XNamespace lAdb = @"http://www.stormware.cz/schema/version_2/list_addBook.xsd";
                XNamespace typ = @"http://www.stormware.cz/schema/version_2/type.xsd";
                XNamespace adb = @"http://www.stormware.cz/schema/version_2/addressbook.xsd";

                String XmlListStockRequestReqProp =
                @"<?xml version=""1.0"" encoding=""utf-8""?>
                <dat:dataPack version=""2.0"" id=""00004"" ico=""" + XmlHodnota(AccountUnitICO) + @""" application=""Talralio"" note=""Zadost o adresu"" 
                    xmlns:dat=""" + xmlnsdat + @""" 
                    xmlns:ftr=""" + xmlnsfil + @""" 
                    xmlns:lAdb=""" + lAdb + @""" 
                    xmlns:typ=""" + typ + @""" >
                    ";
                XmlListStockRequestReqProp += @"
                            <dat:dataPackItem id=""1"" version=""2.0"">
                                <lAdb:listAddressBookRequest version=""2.0"" addressBookVersion=""2.0"">   
                                        <lAdb:requestAddressBook>    
                                            <ftr:filter>     
                                                    <ftr:id>" + AddressId.ToString() + @"</ftr:id>          
                                            </ftr:filter>           
                                    </lAdb:requestAddressBook>           
                                </lAdb:listAddressBookRequest>             
                            </dat:dataPackItem>
                            ";


                String XmlListStockRequestReqPropEnd = @"</dat:dataPack>";

                XmlListStockRequestReqProp += XmlListStockRequestReqPropEnd;

                SetInputData(XmlListStockRequestReqProp);
                XDocument ret_doc = await MakeRequestAsync();
                string state = (string)ret_doc.Root.Attribute("state");
                string note = (string)ret_doc.Root.Attribute("note");

                if (state == STATE_OK)
                {
                    IEnumerable<XElement> XMLaddresbooks = ret_doc.Root.Descendants(lAdb + "addressbook");
                    if ((XMLaddresbooks != null) && (XMLaddresbooks.Count() == 1))
                    {
                        XElement XMLaddresbook = XMLaddresbooks.First();
                        if (XMLaddresbook != null)
                        {
                            XElement XMLaddresbookHeader = XMLaddresbook.Element(adb + "addressbookHeader");
                            if (XMLaddresbookHeader != null)
                            {
                                XElement XMLaddresbookIdentity = XMLaddresbookHeader.Element(adb + "identity");
                                if (XMLaddresbookIdentity != null)
                                {
                                    IEnumerable<XElement> shipToAddress = XMLaddresbookIdentity.Descendants(typ + "shipToAddress");
                                    if ((shipToAddress != null) && (shipToAddress.Count() > 0))
                                    {
                                        // A delivery address flagged defaultShipAddress true wins.
                                        // Without a flagged one, a single address is used, and
                                        // with several unflagged addresses none is.
                                        XElement shipToAddressElem = shipToAddress.Where(el => (el.Element(typ + "defaultShipAddress") != null) && (!String.IsNullOrEmpty(el.Element(typ + "defaultShipAddress").Value)) && el.Element(typ + "defaultShipAddress").Value.Equals("true", StringComparison.OrdinalIgnoreCase))?.FirstOrDefault();
                                        if ((shipToAddressElem == null) && (shipToAddress != null) && (shipToAddress.Count() == 1))
                                        {
                                            shipToAddressElem = shipToAddress.First();
                                        }
                                        if (shipToAddressElem != null)
                                        {
                                            // ?.Value gives null for a missing element, so these
                                            // fields can come back null rather than empty.
                                            lFirm = shipToAddressElem.Element(typ + "company")?.Value;
                                            lName = shipToAddressElem.Element(typ + "name")?.Value;
                                            lStreet = shipToAddressElem.Element(typ + "street")?.Value;
                                            lCity = shipToAddressElem.Element(typ + "city")?.Value;
                                            lZIP = shipToAddressElem.Element(typ + "zip")?.Value;
                                            lCountry = shipToAddressElem.Element(typ + "country")?.Element(typ + "ids")?.Value;
                                            lPhone = shipToAddressElem.Element(typ + "phone")?.Value;
                                            lMail = shipToAddressElem.Element(typ + "email")?.Value;
                                        }
                                    }
                                }
                                // The phone falls back to the header mobil and then to the header
                                // phone; the email falls back to the header email.
                                if (String.IsNullOrEmpty(lPhone))
                                {
                                    if (!String.IsNullOrEmpty(XMLaddresbookHeader.Element(adb + "mobil")?.Value))
                                    {
                                        lPhone = XMLaddresbookHeader.Element(adb + "mobil")?.Value;
                                    }
                                    else if (!String.IsNullOrEmpty(XMLaddresbookHeader.Element(adb + "phone")?.Value))
                                    {
                                        lPhone = XMLaddresbookHeader.Element(adb + "phone")?.Value;
                                    }
                                }
                                if (String.IsNullOrEmpty(lMail))
                                {
                                    lMail = XMLaddresbookHeader.Element(adb + "email")?.Value;
                                }
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Chyba při načítání seznamu obrázků z Pohody: " + note);
                }
            }
            return (lFirm, lName, lStreet, lCity, lZIP, lCountry, lPhone, lMail);
        }

        /// <summary>
        /// Polls every 100 ms for at most 100 rounds, about ten seconds, and returns silently
        /// either way, so the caller must check that the file exists itself.
        /// </summary>
        public async static Task WaitUntilPohodaGeneratesPDF(string PDFFaktura)
        {
            byte isCntr = 0;
            while (isCntr < 100)
            {
                if (File.Exists(PDFFaktura))
                {
                    break;
                }
                await Task.Delay(100);
                ++isCntr;
            }
        }

        /// <summary>
        /// Adds the .isdoc file lying next to an existing PDF, e.g. Faktura_1.pdf gives
        /// Faktura_1.isdoc in the same folder. A null list is replaced by a new one, which is
        /// returned, so callers must use the return value.
        /// </summary>
        public static List<string> AddISDOCInvoiceIntoListOfAttachments(string PDFFile, List<string> ListOfAttachments)
        {
            if (ListOfAttachments == null)
            {
                ListOfAttachments = new List<string>();
            }
            if (!String.IsNullOrEmpty(PDFFile) && File.Exists(PDFFile))
            {
                string ISDOCFile = Path.ChangeExtension(PDFFile, ".isdoc");
                if (File.Exists(ISDOCFile))
                {
                    ListOfAttachments.Add(ISDOCFile);
                }
            }
            return ListOfAttachments;
        }

    }

}
