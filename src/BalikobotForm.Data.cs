/*
 * Holds the shared state of the BalikobotForm partial class: one connector object per accounting
 * system or e-shop, the grid's records and profiles, busy flags, the serial reader and scale with
 * their timers, shipper lookup tables for the grid comboboxes, and extra per-item data. Methods in
 * the other partial files read and write these fields directly, so each one is state shared across
 * the whole form. The Win32 SendMessage import and the WM_MOUSEWHEEL constant serve
 * dgwCombo_MouseWheel, which resends a closed combo's wheel turn to the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RestSharp;

namespace TalneZo
{
    public partial class BalikobotForm
    {
        // spojeni na ucetni systemy a e-shopy
        public Pohoda PohodaObj;
        /// <summary>
        /// Fields without an initializer, such as these connectors and most collections below,
        /// start as null, so code reading them must run after something has assigned them.
        /// </summary>
        public FlexiBee FlexiBeeObj;
        public Shoptet ShoptetObj;
        public Weby24 Weby24Obj;
        public Upgates UpgatesObj;
        public MoneyS3 MoneyS3Obj;
        public MoneyS4 MoneyS4Obj;
        public Cyrilor CyrilorObj;
        public Retailys RetailysObj;
        public BaseLinker BaseLinkerObj;
        public Puma PumaObj;
        public Fastcentrik FastcentrikObj;

        // data v gridu a profily
        public Dictionary<string, Record> ListOfRecords;
        public HashSet<RecordAggregated> ListOfAggregatedRecords;
        public List<Settings> ListOfProfiles;
        public Record ActualRecord;
        public SettingsLocal SetLocalObj;

        public bool IsRunFromCommandLine = false;
        public bool IsPlusSystem = false;
        public bool ReadingLongData = false;
        private bool PrepinaniProfiluBezi = false;
        private bool _isUpgatesSettingsBusy = false;
        private bool _isReadingUpgatesOrders = false;
        private bool InPostSearch = false;
        public int PagesCount = 0;

        // seriova ctecka a vaha
        public SerialPortMono _serialPort;
        public SerialPortMono _serialPortScale;
        /// <summary>
        /// This list is created empty when the form is constructed, unlike most collections here,
        /// so bytes can be appended without a null check.
        /// </summary>
        private List<byte> SerialPortScaleResponse = new List<byte>();
        private string SerialPortScaleProtocolType = "";
        private int SerialPortScaleProtocolInterval = 0;
        private int ZobrazujeSeChybaSerialPortu = 0;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread rather than the UI thread,
        /// so any control touched from its handler must be marshalled back to the form's thread.
        /// </summary>
        public System.Timers.Timer ScaleProtocolTimer;
        public System.Timers.Timer DataFilesBackupTimer;
        private string AdresarAutomatickeZalohy = "";

        // fronta pozadavku z webserveru a ctecky, jeden najednou
        public SemaphoreSlim FrontaVnejsichPozadavku;
        public BBWebServer ws;
        private RestClient _GlobalRestClient;
        private CancellationTokenSource source;
        public HashSet<string> StitkyVeVytvareni;

        // uzivatele
        public User ActuallyLoggedUser;
        public List<User> ListOfUsers;

        // ciselniky dopravcu pro comboboxy v gridu
        public Dictionary<string, Dictionary<string, string>> GlobalShipperServicesForCombobox;
        public Dictionary<string, Dictionary<string, string>> GlobalZasilkovnaServicesForCombobox;
        public Dictionary<string, Dictionary<string, string>> GlobalZasilkovnaBranchToService;
        public List<string> GlobalShippersForCombobox;
        /// <summary>
        /// There are four nested levels, each keyed by string. Indexing a Dictionary with an absent
        /// key throws KeyNotFoundException, so a lookup must check each level before going deeper.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>> GlobalShipperBranchesForCombobox;
        // ciselniky dopravcu jinych profilu (klic = API uzivatel / verze API)
        public Dictionary<string, Dictionary<string, Shipper>> GlobalExternalBalikobotData;

        // doplnujici data polozek dokladu (klic = StockItemId, u Shoptetu kod zbozi)
        public Dictionary<int, string> ListOfImagesPohoda;
        public Dictionary<int, float> ListOfMassesPohoda;
        public Dictionary<int, float> ListOfVolumesPohoda;
        public Dictionary<int, string> ListOfStoragesPohoda;
        public Dictionary<int, HashSet<PohodaDodavatelKod>> ListOfDodavatelKodyPohoda;
        public Dictionary<int, HashSet<EvidencniCisloPohoda>> ListOfEvidencniCislaPohoda;
        public Dictionary<int, HashSet<EvidencniCisloFlexiBee>> ListOfEvidencniCislaFlexiBee;
        public Dictionary<string, Dictionary<string, string>> ListOfShoptetProducts;
        public Dictionary<string, RecordItem> ListOfItemsForEan;

        // okna expedice
        public ExpeditionCheck ExpeditionCheck;
        public ExpeditionPicking ExpeditionPicking;
        public ExpeditionPickingNew ExpeditionPickingNew;

        // rychly tisk (Functions.Printing)
        public TextBox FofrDummyLabel;
        public PrinterSettings FofrPrinterSettings;
        public PrintDocument FofrDocument;

        // okno se zpravami o hledani a vlakno, ktere zpravu po chvili smaze
        public MailStatsWindow MailStatsWindow;
        private Thread MessageDisplayTrail;

        // puvodni seznam pobocek editovaneho comboboxu zasilkovny
        private Dictionary<string, string> ActuallyEditedOriginalListOfPobocekZasilkovna;
        private string ActuallyEditedOriginalZasilkovnaValue;
        private KeyValuePair<string, string> ActuallyEditedOriginalZasilkovnaItem;

        /// <summary>
        /// This is the Win32 identifier of the vertical mouse-wheel message, passed to SendMessage
        /// to replay a wheel turn on the grid.
        /// </summary>
        public const int WM_MOUSEWHEEL = 0x020A;

        /// <summary>
        /// SendMessage delivers synchronously and returns only after the target window's procedure
        /// has handled the message, so the grid has already scrolled by the time the wheel handler
        /// finishes.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
