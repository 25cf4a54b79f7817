/*
 * Holds the application's options as public read/write properties. They cover grid column layouts,
 * serial scanner and scale port parameters, expedition and picking behaviour, database connection
 * details and automation options. The constructor assigns defaults only to scalar properties, so
 * every dictionary and list starts as null and is created by whoever needs it.
 * GetColumnsSettingForPickingGrid creates the three picking-grid maps if needed and snapshots the
 * live picking grid's columns into them under a sort-control key.
 * FillZpetnaKompatibilitaShoptetOrderStatus adds or completes one Automaty2SettingsDict entry
 * without overwriting a status already there.
 */
using LiteDB;
using System.Collections.Generic;
using System.IO.Ports;

namespace TalneZo
{
    /// <summary>
    /// Every property is an auto-property with a public getter and setter, and there is a
    /// parameterless constructor, so an instance can be filled member by member. Anything the
    /// constructor does not set keeps its type default: false, 0 or null.
    /// </summary>
    public class OtherSettings
    {
        public bool UseTalralioApiV2 { get; set; }
        public bool CheckIfLabelAlreadyExists { get; set; }
        public int PageSize { get; set; }
        public string DefaultCurrency { get; set; }
        public string DefaultCountry { get; set; }

        /// <summary>
        /// Visibility, width and display index for one grid's columns, each held in its own
        /// dictionary. All three are null until assigned.
        /// </summary>
        public Dictionary<string, bool> DGViewColumnsVisible { get; set; }
        public Dictionary<string, int> DGViewColumnsWidth { get; set; }
        public Dictionary<string, int> DGViewColumnsDisplayIndex { get; set; }

        /// <summary>
        /// Same pattern as the grid above, but with no display-index map, so only visibility and
        /// width are held for this grid.
        /// </summary>
        public Dictionary<string, bool> DGIndividiViewColumnsVisible { get; set; }
        public Dictionary<string, int> DGIndividiViewColumnsWidth { get; set; }

        /// <summary>
        /// Two-level maps. The outer key is the sort-control name passed to
        /// GetColumnsSettingForPickingGrid, and the inner key is a DataGridViewColumn.Name.
        /// </summary>
        public Dictionary<string, Dictionary<string, bool>> DGPickingGridColumnsVisibleOnSort { get; set; }
        public Dictionary<string, Dictionary<string, int>> DGPickingGridColumnsWidthOnSort { get; set; }
        public Dictionary<string, Dictionary<string, int>> DGPickingGridColumnsDisplayIndexOnSort { get; set; }

        public bool UseSerialScanner { get; set; }
        public bool CreateLabelUsingScanner { get; set; }
        /// <summary>
        /// Parity and stop bits use the System.IO.Ports enum types, but data bits, baud rate and
        /// port are strings. Code that configures a SerialPort must parse them, e.g. "9600" to the
        /// integer 9600.
        /// </summary>
        public Parity ScannerParity { get; set; }
        public string ScannerDataBits { get; set; }
        public StopBits ScannerStopBits { get; set; }
        public string ScannerBaudRate { get; set; }
        public string ScannerComPort { get; set; }
        public bool SerialScannerAlternative { get; set; }
        public bool SerialScannerDTR { get; set; }
        public bool IsScannerActivated { get; set; }
        public bool SerialScannerLoudBeep { get; set; }
        public bool SerialScannerOtevriParametry { get; set; }
        public bool NetiskniJizVytisknutyStitek { get; set; }
        public bool SerialScannerUpdateDataFromSystem { get; set; }
        public string LineEndingsSerialport { get; set; }

        public bool UseScale { get; set; }
        public string ScaleType { get; set; }
        /// <summary>
        /// The scale port uses the same split of enums and strings as the scanner, and the
        /// constructor gives both the same defaults.
        /// </summary>
        public Parity ScaleParity { get; set; }
        public string ScaleDataBits { get; set; }
        public StopBits ScaleStopBits { get; set; }
        public string ScaleBaudRate { get; set; }
        public string ScaleComPort { get; set; }
        public int ScaleInterval { get; set; }
        public bool ScaleRequireWeightBeforePrintLabel { get; set; }
        public bool ScaleCreateLabelAfterScaling { get; set; }
        public bool ComputeWeightFromItems { get; set; }
        public bool ComputeVolumeFromItems { get; set; }

        public bool UseExpedition { get; set; }
        public bool ExpeditionUseSerialScanner { get; set; }
        public bool ExpeditionCheckExpeditionBeforePrintLabel { get; set; }
        public bool OpenExpeditionFormAfterRecordLoad { get; set; }
        public bool ExpeditionUseDodavatelCodes { get; set; }
        /// <summary>
        /// A plain list of strings; it is null until assigned.
        /// </summary>
        public List<string> ExpeditionListOfItemsNotToBeChecked { get; set; }
        public bool ExpeditionPohodaUseSerialNumbers { get; set; }
        public bool ExpeditionPohodaReadSerialNumbersFromPohoda { get; set; }
        public bool ExpeditionPohodaWriteSerialNumbersBack { get; set; }
        public bool ExpeditionReadItemsOnlineFromPohoda { get; set; }
        public bool ExpeditionUseImages { get; set; }
        public bool ExpeditionPohodaPrintPrimaryDoklad { get; set; }
        public bool ExpeditionImagesUsePohodaDir { get; set; }
        public string ExpeditionImagesPohodaDir { get; set; }
        public bool ExpeditionSaveCheckedItemsPrubezne { get; set; }
        public bool ExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky { get; set; }
        public bool kExpeditionZkontrolovanePolozkyNaPrvniRadek { get; set; }
        public bool ExpeditionWrapProductName { get; set; }
        public int ExpeditionRowHeight { get; set; }
        public bool ExpeditionNekontrolovanePolozkySubstringy { get; set; }

        public bool UsePicking { get; set; }
        public bool PickingPohodaUseStorage { get; set; }
        public bool PickingPohodaPrintPrimaryDoklad { get; set; }
        public bool PickingNezobrazovatNekontrolovanePolozky { get; set; }

        public bool PickingMobileZobrazovatPotvrzovaciDialog { get; set; }
        public string PickingE1VPrPoziceName { get; set; }
        public string PickingSortBy { get; set; }
        public string PickingOrder { get; set; }
        public bool PickingNezobrazovatChybovyDialogPriChybe { get; set; }
        public bool PickingSortHotoveDolu { get; set; }
        public bool PickingSortDokladyPodleTabulky { get; set; }

        public bool PickingUseNewPicking { get; set; }
        public bool PickingNewSortByPosition { get; set; }

        public int ExpeditionWebserverPort { get; set; }
        public bool ExpeditionWebserverLogging { get; set; }
        public bool ExpeditionWebserverPoPrijetiDatZMobiluSeChovatJakoPriCtecce { get; set; }

        public bool LoadRecordFromPohodaAfterScannerSearch { get; set; }
        public bool LoadRecordFromPohodaAfterManualSearch { get; set; }
        public string LoadRecordFromDefaultAgenda { get; set; }

        public bool EnableAutomaticDownloadShippersData { get; set; }
        public string AutomaticDownloadShippersDataInterval { get; set; }

        public bool PohodaSaveDataToMDB { get; set; }
        public string PohodaMDBDatabasePath { get; set; }

        public bool PohodaSaveDataToSQLE1 { get; set; }
        public string PohodaSQLServerAddress { get; set; }
        public string PohodaSQLDatabaseName { get; set; }
        public bool PohodaSQL_NTAutentif { get; set; }
        public bool PohodaSQL_SQLAutentif { get; set; }
        public string PohodaSQL_SQLAutentifName { get; set; }
        public string PohodaSQL_SQLAutentifPass { get; set; }
        public string PohodaSQL_SQLAutentifPassEncrypted { get; set; }

        public bool PohodaE1 { get; set; }
        public bool PohodaE1SetVyrizenoAfterSvoz { get; set; }
        public bool PohodaMDBSetVyrizenoAfterSvoz { get; set; }

        public bool PohodaE1UseCustomParams { get; set; }
        public string PohodaE1CustomParamsCarrierNrField { get; set; }
        public string PohodaE1CustomParamsTrackUrlField { get; set; }
        public string PohodaE1CustomParamsStatusField { get; set; }
        public string PohodaE1CustomParamsStatusDateField { get; set; }
        public string PohodaE1CustomParamsDeliveredDateField { get; set; }

        public bool PohodaSearchItemsInFilter { get; set; }
        public bool IsPohoda12300OrHigher { get; set; }
        public bool PohodaOrderVSFromNumberOrder { get; set; }

        public string PohodaE1IDVydejniMistoParamName { get; set; }
        public string PohodaE1PocetBalikuParamName { get; set; }
        public string PohodaE1VahaParamName { get; set; }
        public string PohodaE1DopravceParamName { get; set; }
        public string PohodaE1PoznamkaParamName { get; set; }

        public string PohodaIntNoteDatasource { get; set; }

        public string PohodaCisRadaPrefix { get; set; }

        public string ActualDataSource { get; set; }

        public bool AutomatCheckStatuses { get; set; }
        public string AutomatCheckStatusesInAgenda { get; set; }
        public string AutomatCheckStatusesDatesInterval { get; set; }
        public string AutomatCheckStatusesMailAddressTo { get; set; }
        public string AutomatCheckStatusesMailAddressFrom { get; set; }

        public bool AutomatSendData { get; set; }
        public string AutomatSendDataInAgenda { get; set; }
        public string AutomatSendDataInFilter { get; set; }
        public string AutomatSendDataDatesInterval { get; set; }
        public string AutomatSendDataMailAddressTo { get; set; }
        public string AutomatSendDataMailAddressFrom { get; set; }
        public string AutomatSendDataShipper { get; set; }

        public bool AutomatShoptet { get; set; }
        public string AutomatShoptetServer { get; set; }
        public string AutomatShoptetName { get; set; }
        public string AutomatShoptetPass { get; set; }
        public string AutomatShoptetPassEncrypted { get; set; }
        /// <summary>
        /// A string-to-string map that stays null until assigned.
        /// </summary>
        public Dictionary<string, string> AutomatShoptetStatuses { get; set; }
        public string AutomatShoptetSendDataSelectedStatus { get; set; }

        public bool AutomatFastcentrik { get; set; }
        public string AutomatFastcentrikServer { get; set; }
        public string AutomatFastcentrikName { get; set; }
        public string AutomatFastcentrikPass { get; set; }
        public string AutomatFastcentrikPassEncrypted { get; set; }
        public Dictionary<string, string> AutomatFastcentrikStatuses { get; set; }
        public string AutomatFastcentrikSendDataSelectedStatus { get; set; }
        public bool AutomatFastcentrikSendMail { get; set; }

        public string AutomatShoptetDeliveringSelectedStatus { get; set; }
        public string AutomatShoptetDeliveredSelectedStatus { get; set; }
        public string AutomatShoptetCancelledSelectedStatus { get; set; }
        public string AutomatShoptetRefusedSelectedStatus { get; set; }
        public string AutomatShoptetReturnedSelectedStatus { get; set; }

        /// <summary>
        /// Keyed by the StavZasilky value given to FillZpetnaKompatibilitaShoptetOrderStatus. It is
        /// null until assigned, and that method does not create it.
        /// </summary>
        public Dictionary<string, Automaty2Settings> Automaty2SettingsDict { get; set; }

        public string OptionPackagesCountCode { get; set; }

        public bool NetworkSecurity { get; set; }

        public bool CheckLabelsInManyProfiles { get; set; }

        public bool PohodaFaZObj { get; set; }
        public string PohodaFaZObjDefaultPredkontace { get; set; }
        public string PohodaFaZObjDefaultCleneniDPH { get; set; }
        public string PohodaFaZObjFaText { get; set; }
        public bool PohodaFaZObjTiskFaktury { get; set; }
        public bool PohodaFaZObjMailFaktury { get; set; }
        public bool PohodaFaZObjMakeVSFromNumberOrder { get; set; }
        public bool PohodaFaZObjMakeVSFromCisloObjednavky { get; set; }
        public bool PohodaFaZObjSetDUZPFromDateObj { get; set; }

        public bool OthersMoveToLastRow { get; set; }
        public bool OthersAvoidDuplicity { get; set; }

        public string BBStartProgram { get; set; }
        public string BBStopProgram { get; set; }


        /// <summary>
        /// Only scalars get defaults here; every Dictionary and List property is left null.
        /// </summary>
        public OtherSettings()
        {
            PageSize = 1000;
            DefaultCurrency = "CZK";
            DefaultCountry = "CZ";

            // The chained assignments give the scanner and the scale identical port defaults: no
            // parity, 8 data bits, one stop bit and 9600 baud.
            ScannerParity = ScaleParity = Parity.None;
            ScannerDataBits = ScaleDataBits = "8";
            ScannerStopBits = ScaleStopBits = StopBits.One;
            ScannerBaudRate = ScaleBaudRate = "9600";

            ScaleInterval = 5;
            AutomaticDownloadShippersDataInterval = "168"; // hodin // 1*24*7
            ActualDataSource = "pohoda";
            // CheckIfLabelAlreadyExists is the only bool set to true here; every other bool
            // property starts false.
            CheckIfLabelAlreadyExists = true;
        }

        /// <summary>
        /// Ensures Automaty2SettingsDict has an entry for StavZasilky and fills its order status
        /// only if none is set yet. Example with an empty dictionary: ("A", "x") creates entry A
        /// with status "x" and Actions true. A later ("A", "y") leaves A unchanged, still "x".
        /// </summary>
        public void FillZpetnaKompatibilitaShoptetOrderStatus(string StavZasilky, string StavObjednavkyVShoptetu)
        {
            // Automaty2SettingsDict must be non-null before this call, because ContainsKey is
            // invoked on it directly and the constructor does not create it.
            if (!Automaty2SettingsDict.ContainsKey(StavZasilky))
            {
                Automaty2SettingsDict[StavZasilky] = new Automaty2Settings();
            }

            // Only a null or empty status is filled, so an existing status is never overwritten.
            // Actions becomes true only together with that fill; an existing entry keeps its
            // Actions value.
            if (string.IsNullOrEmpty(Automaty2SettingsDict[StavZasilky].AutomatShoptetOrderStatus))
            {
                Automaty2SettingsDict[StavZasilky].AutomatShoptetOrderStatus = StavObjednavkyVShoptetu;
                Automaty2SettingsDict[StavZasilky].Actions = true;
            }
        }

        /// <summary>
        /// Records the current picking grid's column visibility, width and display index under
        /// SortingControlName. Each aspect goes into its own two-level map, keyed first by that
        /// name and then by column name.
        /// </summary>
        public void GetColumnsSettingForPickingGrid(string SortingControlName)
        {
            // A null or empty name does nothing, so previously stored layouts stay untouched.
            if (!string.IsNullOrEmpty(SortingControlName))
            {
                // The method works on Program.frm1.SetObj.OtherSettings and reads
                // Program.frm1.ExpeditionPicking.PickingGrid rather than this instance's own
                // fields. It therefore writes into whatever instance frm1 holds, which need not be
                // this one.
                if (Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsVisibleOnSort == null)
                {
                    Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsVisibleOnSort = new Dictionary<string, Dictionary<string, bool>>();
                }
                // Assigning a fresh inner dictionary discards the earlier snapshot for this key,
                // so columns no longer in the grid also disappear from the stored layout.
                Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsVisibleOnSort[SortingControlName] = new Dictionary<string, bool>();

                if (Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsWidthOnSort == null)
                {
                    Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsWidthOnSort = new Dictionary<string, Dictionary<string, int>>();
                }
                Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsWidthOnSort[SortingControlName] = new Dictionary<string, int>();

                if (Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsDisplayIndexOnSort == null)
                {
                    Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsDisplayIndexOnSort =
                new Dictionary<string, Dictionary<string, int>>();
                }
                // All three inner maps are replaced before the loop, so after the call they hold
                // exactly the grid's current column names.
                Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsDisplayIndexOnSort[SortingControlName] = new Dictionary<string, int>();

                // Example: a grid with column A (visible, width 100, display index 1) and column B
                // (hidden, width 60, display index 0), snapshotted under key "S". Afterwards the
                // visible map under "S" holds {A: true, B: false}, the width map {A: 100, B: 60}
                // and the index map {A: 1, B: 0}. Two columns with the same Name would leave only
                // the later one's values.
                foreach (System.Windows.Forms.DataGridViewColumn column in Program.frm1.ExpeditionPicking.PickingGrid.Columns)
                {
                    Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsVisibleOnSort[SortingControlName][column.Name] = column.Visible;
                    Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsWidthOnSort[SortingControlName][column.Name] = column.Width;
                    Program.frm1.SetObj.OtherSettings.DGPickingGridColumnsDisplayIndexOnSort[SortingControlName][column.Name] = column.DisplayIndex;
                }
            }
        }

    }
}
