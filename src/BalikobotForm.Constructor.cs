/*
 * Sets up the form's working objects, caches and timers in the constructor and wires up the branch
 * search for the individual-shipment combo box. It creates the Balikobot client according to API
 * version, carrying over any shipper data already held by the previous client. It looks up a
 * shipper codebook first in the in-memory cache and then in a file, caching only successful file
 * loads. History reload and shared REST client disposal can also be triggered from outside.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        public BalikobotForm()
        {
            InitializeComponent();

            // databaze a nastaveni se nacitaji az v Load, tady se jen vytvori objekty
            DbObj = new Db();
            // Passing true makes the form start with the v2 client; BBotObj is still null here, so
            // there is no shipper data to carry over.
            NastavBBotObjPodleVerzeApi(true);

            PohodaObj = new Pohoda();
            FlexiBeeObj = new FlexiBee();
            ShoptetObj = new Shoptet();
            Weby24Obj = new Weby24();
            UpgatesObj = new Upgates();
            MoneyS3Obj = new MoneyS3();
            MoneyS4Obj = new MoneyS4();
            CyrilorObj = new Cyrilor();
            RetailysObj = new Retailys();
            BaseLinkerObj = new BaseLinker();
            PumaObj = new Puma();
            FastcentrikObj = new Fastcentrik();

            ListOfRecords = new Dictionary<string, Record>();
            ListOfAggregatedRecords = new HashSet<RecordAggregated>();
            ListOfIndividiRecords = new Dictionary<string, Record>();
            ListOfProfiles = new List<Settings>();
            ListOfUsers = new List<User>();
            StitkyVeVytvareni = new HashSet<string>();

            GlobalExternalBalikobotData = new Dictionary<string, Dictionary<string, Shipper>>();
            GlobalShipperServicesForCombobox = new Dictionary<string, Dictionary<string, string>>();
            GlobalZasilkovnaServicesForCombobox = new Dictionary<string, Dictionary<string, string>>();
            // Only this global map compares keys ignoring case, so branch IDs differing only in
            // letter case share one entry.
            GlobalZasilkovnaBranchToService = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            GlobalShipperBranchesForCombobox = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>>();

            ListOfImagesPohoda = new Dictionary<int, string>();
            ListOfMassesPohoda = new Dictionary<int, float>();
            ListOfVolumesPohoda = new Dictionary<int, float>();
            ListOfStoragesPohoda = new Dictionary<int, string>();
            ListOfDodavatelKodyPohoda = new Dictionary<int, HashSet<PohodaDodavatelKod>>();
            ListOfEvidencniCislaPohoda = new Dictionary<int, HashSet<EvidencniCisloPohoda>>();
            ListOfEvidencniCislaFlexiBee = new Dictionary<int, HashSet<EvidencniCisloFlexiBee>>();
            ListOfShoptetProducts = new Dictionary<string, Dictionary<string, string>>();
            ListOfItemsForEan = new Dictionary<string, RecordItem>();

            // pozadavky webserveru a ctecky se zpracovavaji po jednom
            FrontaVnejsichPozadavku = new SemaphoreSlim(1, 1);

            DataFilesBackupTimer = new System.Timers.Timer();
            ScaleProtocolTimer = new System.Timers.Timer();

            // One shared client with a 30-second timeout; it stays alive until
            // DisposeGlobalRestClient is called.
            _GlobalRestClient = new RestSharp.RestClient(new RestSharp.RestClientOptions() { Timeout = TimeSpan.FromSeconds(30) });

            ExpeditionCheck = new ExpeditionCheck();
            ExpeditionPicking = new ExpeditionPicking();
            ExpeditionPickingNew = new ExpeditionPickingNew();

            HledaniPobockyIndividi = FulltextSamostatnyCombobox.Zapoj(CmbIndividiBranch);
        }

        /// <summary>
        /// Vytvori objekt pro komunikaci s Balikobotem podle verze API (v2 nebo v1) a nastavi mu
        /// prihlasovaci udaje z nastaveni Balikobotu. Data dopravcu z predchoziho objektu se zachovaji.
        /// </summary>
        public void NastavBBotObjPodleVerzeApi(bool useV2)
        {
            // The data is captured before the old object is dropped, because the new object would
            // otherwise start without it; the null-conditional covers the first call, which comes
            // from the constructor.
            Dictionary<string, Shipper> data = BBotObj?.AllShippersData;

            // The old object's REST client is disposed before the reference is replaced.
            BBotObj?.DisposeBBRestClient();
            BBotObj = useV2 ? new BalikobotV2() : new Balikobot();
            BBotObj.SetUserData(TxtBbApiName.Text, TxtBbApiKey.Text, TxtBbEshopId.Text);

            // Data is carried over only when the previous object had some, so the new object keeps
            // whatever data it was constructed with.
            if (data != null)
            {
                BBotObj.AllShippersData = data;
            }
        }

        /// <summary>
        /// Vrati ciselnik dopravcu pro API uzivatele a verzi API: z pameti, jinak ze souboru ciselniku
        /// (a ulozi ho do pameti). Kdyz neni ani jedno, vrati null.
        /// </summary>
        public async Task<Dictionary<string, Shipper>> NactiCiselnikProfiluAsync(string api, bool useV2)
        {
            // A null or empty API user returns null without touching the cache or the file.
            if (string.IsNullOrEmpty(api))
            {
                return null;
            }

            // The key is built from both the API user and useV2, and the same key is used for the
            // cache and for the file load.
            string klic = Functions.KlicCiselniku(api, useV2);
            // A cached null entry counts as a miss and falls through to the file.
            if (GlobalExternalBalikobotData.TryGetValue(klic, out Dictionary<string, Shipper> data) && data != null)
            {
                return data;
            }

            string soubor = DbObj.GetBBCiselnikFilePathComplete(api, useV2);
            if (File.Exists(soubor))
            {
                var res = await Functions.LoadBBDataFromFile(soubor, klic);
                // A failed load, meaning error text or null data, is not cached, so the next call
                // reads the file again.
                if (string.IsNullOrEmpty(res.error) && res.data != null)
                {
                    GlobalExternalBalikobotData[klic] = res.data;
                    return res.data;
                }
            }

            return null;
        }

        /// <summary>
        /// Nacte do tabulky doklady, ktere v ni byly naposledy pro aktualni profil (jako tlacitko Obnovit tabulku).
        /// </summary>
        public void LoadHistory()
        {
            // Reuses the button handler, passing this form as the sender.
            BtnRestoreGrid_Click(this, EventArgs.Empty);
        }

        public void DisposeGlobalRestClient()
        {
            _GlobalRestClient?.Dispose();
            // Clearing the field makes a second call a no-op.
            _GlobalRestClient = null;
        }
    }
}
