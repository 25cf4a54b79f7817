/*
 * Settings holds one profile's configuration, mapped for both a LiteDB store and a MongoDB store,
 * and its Fill methods copy sections of it into controls on the main form reached through
 * Program.frm1. Each Fill method takes one section, either a string dictionary or a section
 * object, and writes its values into that section's textboxes, checkboxes, combo boxes and numeric
 * fields. Dictionary sections return early on null and leave the controls untouched, while object
 * sections swap a null for a freshly constructed instance, so the controls are overwritten with
 * that instance's defaults. Several methods also store the section object on the form, and many
 * end by calling a Dispose…Client method once the connection fields are in the controls. All of
 * them dereference Program.frm1 directly, so calling one before that form exists throws a
 * NullReferenceException.
 */
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class Settings
    {
        /// <summary>
        /// MongoDB key: the property is a string in C#, but BsonRepresentation stores it as an
        /// ObjectId in the document, and StringObjectIdGenerator fills in a new ObjectId string on
        /// insert when the value is null or empty.
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonId(IdGenerator = typeof(MongoDB.Bson.Serialization.IdGenerators.StringObjectIdGenerator))]
        [MongoDB.Bson.Serialization.Attributes.BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        public string MongoId { get; set; }

        /// <summary>
        /// LiteDB key. The MongoDB attributes above apply only to that driver, so each store uses
        /// its own key property: MongoId for MongoDB and Id for LiteDB.
        /// </summary>
        [BsonId]
        public Int32 Id { get; set; }

        /// <summary>
        /// Both the MongoDB and LiteDB ignore attributes are applied, so this value is never
        /// written to either store and exists only in memory.
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        [BsonIgnore]
        public string StringId { get; set; }
        /// <summary>
        /// UserId has no mapping attribute, so both stores save it as an ordinary field.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// The constructor creates these string-keyed dictionaries empty, so a new instance never
        /// has null collections here, though deserialized data may still replace them.
        /// </summary>
        public Dictionary<string, string> DefaultServices { get; set; }
        public Dictionary<string, List<Mu>> DefaultMus { get; set; }
        public Dictionary<string, string> PohodaSettings { get; set; }
        public Dictionary<string, string> BalikobotSettings { get; set; }
        /// <summary>
        /// Entries map a string key to a Shipper; the timestamp on the next line is not set by the
        /// constructor, so a new instance has DateTime.MinValue there.
        /// </summary>
        public Dictionary<string, Shipper> BalikobotData { get; set; }
        public DateTime BalikobotDataDateTime { get; set; }
        /// <summary>
        /// The five directory paths are not initialised and stay null until assigned or loaded.
        /// </summary>
        public string OrdersDbDir { get; set; }
        public string InvoicesDbDir { get; set; }
        public string VydejkyDbDir { get; set; }
        public string IndividualDbDir { get; set; }
        public string GlobalDbDir { get; set; }

        /// <summary>
        /// These three section objects are created by the constructor, so a new instance never has
        /// them null.
        /// </summary>
        public Email EmailSettings { get; set; }
        public SMS SmsSettings { get; set; }
        public Printer PrinterSettings { get; set; }

        /// <summary>
        /// Each of the three filters is its own `new Filter()`, so changing one document kind's
        /// filter does not change the others.
        /// </summary>
        public Filter PohodaOrderFilters { get; set; }
        public Filter PohodaInvoiceFilters { get; set; }
        public Filter PohodaVydejkyFilters { get; set; }

        /// <summary>
        /// ProfileName and ProfileColor start as null, and IsProfileDefault starts as false, until
        /// assigned or loaded.
        /// </summary>
        public string ProfileName { get; set; }
        public bool IsProfileDefault { get; set; }
        public string ProfileColor { get; set; }
        public Branches BranchesSettings { get; set; }
        public OtherSettings OtherSettings { get; set; }
        public License LicenseSettings { get; set; }
        public LicenseBase LicenseBaseSettings { get; set; }
        /// <summary>
        /// The Retailys filters further down use FilterRetailys, not Filter, so they are set up
        /// separately from the three filters above.
        /// </summary>
        public Retailys Retailys { get; set; }
        public FilterRetailys RetailysOrderFilters { get; set; }
        public FilterRetailys RetailysInvoiceFilters { get; set; }
        public FlexiBee FlexiBee { get; set; }
        public Shoptet Shoptet { get; set; }
        public Weby24 Weby24 { get; set; }
        public Cyrilor Cyrilor { get; set; }
        public Upgates Upgates { get; set; }
        public BaseLinker BaseLinker { get; set; }
        public MoneyS3 MoneyS3 { get; set; }
        public MoneyS4 MoneyS4 { get; set; }
        public Puma Puma { get; set; }
        public ServicesMapping ServicesMapping { get; set; }

        /// <summary>
        /// The constructor creates every dictionary plus the email, SMS, printer, branches, other,
        /// license, services-mapping, Retailys, FlexiBee and filter sections. The section objects
        /// declared from Shoptet to Puma are left null, and the Fill methods that take those
        /// sections replace a null with a new instance themselves.
        /// </summary>
        public Settings()
        {
            DefaultServices = new Dictionary<string, string>();
            DefaultMus = new Dictionary<string, List<Mu>>();
            PohodaSettings = new Dictionary<string, string>();
            BalikobotSettings = new Dictionary<string, string>();
            BalikobotData = new Dictionary<string, Shipper>();
            EmailSettings = new Email();
            SmsSettings = new SMS();
            PrinterSettings = new Printer();
            BranchesSettings = new Branches();
            OtherSettings = new OtherSettings();
            LicenseSettings = new License();
            LicenseBaseSettings = new LicenseBase();
            ServicesMapping = new ServicesMapping();
            Retailys = new Retailys();
            FlexiBee = new FlexiBee();
            PohodaOrderFilters = new Filter();
            PohodaInvoiceFilters = new Filter();
            PohodaVydejkyFilters = new Filter();
            RetailysOrderFilters = new FilterRetailys();
            RetailysInvoiceFilters = new FilterRetailys();

        }

        /// <summary>
        /// A null dictionary returns at once, so the textboxes keep what they showed before and the
        /// client disposal at the end does not run.
        /// </summary>
        public void FillPohodaSettings(Dictionary<string, string> Settings)
        {
            if (Settings == null)
            {
                return;
            }

            // Each lookup key is the control's own Name, so the stored dictionary keys must equal
            // the textbox names; renaming a textbox in the designer would stop it matching the
            // saved entry.
            Functions.SetTextboxValue(Program.frm1.txtPohodaMserverUrl, Settings, Program.frm1.txtPohodaMserverUrl.Name);
            Functions.SetTextboxValue(Program.frm1.txtPohodaName, Settings, Program.frm1.txtPohodaName.Name);
            Functions.SetTextboxValue(Program.frm1.txtPohodaPass, Settings, Program.frm1.txtPohodaPass.Name);
            Functions.SetTextboxValue(Program.frm1.txtPohodaAccountUnit, Settings, Program.frm1.txtPohodaAccountUnit.Name);

            // This runs only after all four connection textboxes have been written.
            Program.frm1.PohodaObj.DisposePohodaRestClient();
        }

        /// <summary>
        /// Uses the same Name-as-key lookup as FillPohodaSettings and the same early return on
        /// null, but it disposes no client.
        /// </summary>
        public void FillBalikobotSettings(Dictionary<string, string> Settings)
        {
            if (Settings == null)
            {
                return;
            }

            Functions.SetTextboxValue(Program.frm1.TxtBbApiName, Settings, Program.frm1.TxtBbApiName.Name);
            Functions.SetTextboxValue(Program.frm1.TxtBbApiKey, Settings, Program.frm1.TxtBbApiKey.Name);
            Functions.SetTextboxValue(Program.frm1.TxtBbEshopId, Settings, Program.frm1.TxtBbEshopId.Name);
        }

        /// <summary>
        /// A null section is replaced with a new Branches before the controls are filled.
        /// </summary>
        public void FillBranchesSettings(Branches BranchesSettings)
        {
            if (BranchesSettings == null)
            {
                // The parameter is reassigned, so the caller's variable and this object's
                // BranchesSettings property keep whatever they held.
                BranchesSettings = new Branches();
            }

            if (BranchesSettings != null)
            {
                // Twelve textboxes, one per carrier, each receive that carrier's order item code
                // used to find a parcel shop.
                Program.frm1.TxtItemCodeCP.Text = BranchesSettings.CpOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodeDPD.Text = BranchesSettings.DpdOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodeGeis.Text = BranchesSettings.GeisOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodeGLS.Text = BranchesSettings.GlsOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodePBH.Text = BranchesSettings.PbhOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodeDHL.Text = BranchesSettings.DhlOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodeSPS.Text = BranchesSettings.SpsOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodeUPS.Text = BranchesSettings.UpsOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodePPL.Text = BranchesSettings.PplOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodeUlozenka.Text = BranchesSettings.UlozenkaOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodeZasilkovna.Text = BranchesSettings.ZasilkovnaOrderItemCodeToFindParcelShop;
                Program.frm1.TxtItemCodeSP.Text = BranchesSettings.SpOrderItemCodeToFindParcelShop;
                // The assignment is chained from right to left: the checkbox's Checked is set
                // first, then the same bool is copied to the panel's Enabled, so the panel is
                // usable only when the option is on.
                Program.frm1.PanelUseOrderItemToFindParcelShop.Enabled = Program.frm1.ChkUseOrderItemToFindParcelShop.Checked = BranchesSettings.UseOrderItemToFindParcelShop;
                Program.frm1.PanelUseShippingAddressToFindParcelShop.Enabled = Program.frm1.ChkUseShippingAddressToFindParcelShop.Checked = BranchesSettings.UseShippingAddressToFindParcelShop;
            }
        }

        /// <summary>
        /// Values come from the section's Get… methods rather than properties. The argument is not
        /// stored on the form; it is only read and then has its client disposed.
        /// </summary>
        public void FillRetailysSettings(Retailys Retailys)
        {
            if (Retailys == null)
            {
                // Replacing null here also means the disposal call at the end runs on the new
                // default instance.
                Retailys = new Retailys();
            }

            if (Retailys != null)
            {
                Program.frm1.TxtRetailysAPIServer.Text = Retailys.GetRetailysServer();
                Program.frm1.TxtRetailysAPIUser.Text = Retailys.GetRetailysUser();
                Program.frm1.TxtRetailysAPIPass.Text = Retailys.GetRetailysPass();
                Program.frm1.TxtRetailysIC.Text = Retailys.GetRetailysIc();
                Program.frm1.TxtRetailysToken.Text = Retailys.GetRetailysToken();

                // Each combo is filled from the dictionary before the stored id is selected, the
                // same fill-then-select order used for every combo in this file.
                Functions.FillComboboxFromDict(Program.frm1.CmbRetailysCompaniesForIc, Retailys.RetailysCompaniesDict);
                Functions.SetValueInCombobox(Program.frm1.CmbRetailysCompaniesForIc, Retailys.GetRetailysId(), true);

                // One status dictionary fills two combos, but only the default-status-in-filter
                // combo gets a selection; CmbRetailysStatuses keeps whatever selection the fill
                // leaves.
                Functions.FillComboboxFromDict(Program.frm1.CmbRetailysStatuses, Retailys.RetailysStatusesDict);
                Functions.FillComboboxFromDict(Program.frm1.CmbRetailysDefaultStatusInFilter, Retailys.RetailysStatusesDict);
                Functions.SetValueInCombobox(Program.frm1.CmbRetailysDefaultStatusInFilter, Retailys.DefaultStatusInFilter, true);
                // The dates-interval combo is not filled here, so the stored value is matched only
                // against the items the combo already holds.
                Functions.SetValueInCombobox(Program.frm1.CmbRetailysDatesInterval, Retailys.DatesInterval, true);

                Retailys.DisposeRetailysRestClient();
            }
        }

        /// <summary>
        /// Rather than replacing Program.frm1.FlexiBeeObj, this copies the filter dictionaries,
        /// default filter names, invoice types and the label flag onto it. The connection fields go
        /// only to textboxes.
        /// </summary>
        public void FillFlexiBeeSettings(FlexiBee FlexiBee)
        {
            if (FlexiBee == null)
            {
                FlexiBee = new FlexiBee();
            }

            if (FlexiBee != null)
            {
                Program.frm1.txtFBServer.Text = FlexiBee.GetFlexiBeeServer();
                Program.frm1.txtFBUser.Text = FlexiBee.GetFlexiBeeUser();
                Program.frm1.txtFBPass.Text = FlexiBee.GetFlexiBeePass();

                // Orders, invoices and vydejky each receive a filter dictionary together with the
                // name of their default filter.
                Program.frm1.FlexiBeeObj.FlexiBeeOrdersFiltersDict = FlexiBee.FlexiBeeOrdersFiltersDict;
                Program.frm1.FlexiBeeObj.DefaultFilterNameOrders = FlexiBee.DefaultFilterNameOrders;
                Program.frm1.FlexiBeeObj.FlexiBeeInvoicesFiltersDict = FlexiBee.FlexiBeeInvoicesFiltersDict;
                Program.frm1.FlexiBeeObj.DefaultFilterNameInvoices = FlexiBee.DefaultFilterNameInvoices;
                Program.frm1.FlexiBeeObj.FlexiBeeVydejkyFiltersDict = FlexiBee.FlexiBeeVydejkyFiltersDict;
                Program.frm1.FlexiBeeObj.DefaultFilterNameVydejky = FlexiBee.DefaultFilterNameVydejky;
                Program.frm1.FlexiBeeObj.FlexiBeeIssuedInvoicesTypesDict = FlexiBee.FlexiBeeIssuedInvoicesTypesDict;
                Program.frm1.FlexiBeeObj.DefaultIssuedInvoicesType = FlexiBee.DefaultIssuedInvoicesType;
                Program.frm1.FlexiBeeObj.StitkyTrackstatusV2Created = FlexiBee.StitkyTrackstatusV2Created;

                // The company combo is filled first, and then the company chosen by
                // GetFlexiBeeCompanyDbName is selected in it.
                Functions.FillComboboxFromDict(Program.frm1.cmbFBUcetniJednotky, FlexiBee.FlexiBeeCompaniesDict);
                Functions.SetValueInCombobox(Program.frm1.cmbFBUcetniJednotky, FlexiBee.GetFlexiBeeCompanyDbName(), true);
                Functions.SetValueInCombobox(Program.frm1.CmbFlexiBeeDatesInterval, FlexiBee.DatesInterval, true);

                Program.frm1.ChkFlexibeeIncludePDFInvoiceInMail.Checked = FlexiBee.IncludePDFInvoiceInMail;
                Program.frm1.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.Checked = FlexiBee.KontaktniOsobaVzdyVZodpovedneOsobe;
                Program.frm1.ChkFlexibeeFindInvoiceByOrderNumber.Checked = FlexiBee.FindInvoiceByOrderNumber;
                Program.frm1.ChkFlexibeeUseStitkyTrackstatusV2.Checked = FlexiBee.UseStitkyTrackstatusV2;
                Program.frm1.ChkFlexibeeVydejkyDobirka.Checked = FlexiBee.VydejkyDobirka;

                // A chained assignment, as in the branches panel: the checkbox is set, then the
                // panel's Enabled follows it, so the four options below it can be changed only
                // when the option is on.
                Program.frm1.PanelFlexiFaZObj.Enabled = Program.frm1.ChkFlexiFaZObj.Checked = FlexiBee.FlexiFaZObj;
                Program.frm1.ChkFlexiFaZObjMakeVSFromNumberOrder.Checked = FlexiBee.FlexiFaZObjMakeVSFromNumberOrder;
                Program.frm1.ChkFlexiFaZObjSetDUZPFromDateObj.Checked = FlexiBee.FlexiFaZObjSetDUZPFromDateObj;
                Program.frm1.ChkFlexiFaZObjOdecistZalohy.Checked = FlexiBee.FlexiFaZObjOdpocetZalohy;
                Program.frm1.ChkFlexiFaZObjMailFaktury.Checked = FlexiBee.FlexiFaZObjMailFaktury;

                // These expedition options cover sarze, production numbers, packaging, reading and
                // writing back serial numbers, and the saved query id used for sarze.
                Program.frm1.ChkExpeditionFlexibeeUseSarze.Checked = FlexiBee.ExpeditionFlexiBeeUseSerialNumbers;
                Program.frm1.ChkExpeditionFlexibeeUseVyrobniCisla.Checked = FlexiBee.ExpeditionFlexiBeeUseVyrobniCisla;
                Program.frm1.ChkExpeditionFlexibeeUseBaleni.Checked = FlexiBee.ExpeditionFlexibeeUseBaleni;
                Program.frm1.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Checked = FlexiBee.ExpeditionFlexiBeeReadSerialNumbersFromFlexiBee;
                Program.frm1.TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.Text = FlexiBee.ExpeditionFlexiBeeIDUlozenehoDotazuProSarze;
                Program.frm1.ChkExpeditionFlexiBeeWriteSerialNumbersBack.Checked = FlexiBee.ExpeditionFlexiBeeWriteSerialNumbersBack;

                Program.frm1.ChkFlexiBeeWriteData.Checked = FlexiBee.WriteDataToFlexiBee;

                // Disposal runs on the form's FlexiBeeObj, not on the argument, after all its
                // fields have been replaced.
                Program.frm1.FlexiBeeObj.DisposeFlexiRestClient();
            }
        }

        /// <summary>
        /// A null section becomes a new Shoptet, which is then stored on the form, so
        /// Program.frm1.ShoptetObj is non-null after this call.
        /// </summary>
        public void FillShoptetSettings(Shoptet Shoptet)
        {
            if (Shoptet == null)
            {
                Shoptet = new Shoptet();
            }

            if (Shoptet != null)
            {
                // The controls below are filled from the form's field, which now refers to the
                // argument.
                Program.frm1.ShoptetObj = Shoptet;

                if (Program.frm1.ShoptetObj != null)
                {
                    Program.frm1.TxtShoptetExportUrl.Text = Program.frm1.ShoptetObj.ExportUrl;
                    Program.frm1.TxtShoptetCisRadaPrefix.Text = Program.frm1.ShoptetObj.OrderNumberPrefix;
                    Program.frm1.TxtShoptetProductsExportUrl.Text = Program.frm1.ShoptetObj.ProductsExportUrl;
                    Program.frm1.ChkShoptetUseDatesInterval.Checked = Program.frm1.ShoptetObj.UseDatesInterval;

                    // Three interval combos are matched against items they already contain. No
                    // list is filled here, and no client is disposed in this method.
                    Functions.SetValueInCombobox(Program.frm1.CmbShoptetDatesInterval, Program.frm1.ShoptetObj.DatesInterval, true);

                    Program.frm1.ChkShoptetUseProductExport.Checked = Program.frm1.ShoptetObj.UseProductsExport;

                    Functions.SetValueInCombobox(Program.frm1.CmbShoptetProductListUpdateInterval, Program.frm1.ShoptetObj.ProductListUpdateInterval, true);
                    Functions.SetValueInCombobox(Program.frm1.CmbShoptetOrdersListUpdateInterval, Program.frm1.ShoptetObj.OrdersListUpdateInterval, true);
                }
            }
        }

        /// <summary>
        /// The section is stored on the form as Weby24Obj before its server, login, prefix,
        /// customer key and options are copied into the controls.
        /// </summary>
        public void FillWeby24Settings(Weby24 Weby24)
        {
            if (Weby24 == null)
            {
                Weby24 = new Weby24();
            }

            if (Weby24 != null)
            {
                Program.frm1.Weby24Obj = Weby24;

                if (Program.frm1.Weby24Obj != null)
                {
                    Program.frm1.TxtWeby24Server.Text = Program.frm1.Weby24Obj.Server;
                    Program.frm1.TxtWeby24User.Text = Program.frm1.Weby24Obj.User;
                    Program.frm1.TxtWeby24Pass.Text = Program.frm1.Weby24Obj.Pass;
                    Program.frm1.TxtWeby24CisRadaPrefix.Text = Program.frm1.Weby24Obj.OrderNumberPrefix;
                    Program.frm1.TxtWeby24CustomerKey.Text = Program.frm1.Weby24Obj.CustomerKey;
                    Program.frm1.ChkWeby24UseDatesInterval.Checked = Program.frm1.Weby24Obj.UseDatesInterval;
                    // These two checkboxes read from the argument, which is the object the form
                    // field was just set to, so the source is the same as the lines above.
                    Program.frm1.ChkWeby24OthersPolskoZasilkovnaUdanaCena.Checked = Weby24.OthersPolskoZasilkovnaUdanaCena;
                    Program.frm1.ChkWeby24WriteData.Checked = Weby24.WriteDataToWeby24;

                    Functions.SetValueInCombobox(Program.frm1.CmbWeby24DatesInterval, Program.frm1.Weby24Obj.DatesInterval, true);

                    // Disposal happens last, on the form's object, after the date interval has
                    // been selected.
                    Program.frm1.Weby24Obj.DisposeWeby24RestSharpClient();
                }
            }
        }

        /// <summary>
        /// The section is stored on the form as UpgatesObj. The status combos are filled from the
        /// stored status list, or from a single saved default when that list is empty or null, and
        /// the languages list is filled only when languages are stored.
        /// </summary>
        public void FillUpgatesSettings(Upgates Upgates)
        {
            if (Upgates == null)
            {
                Upgates = new Upgates();
            }

            if (Upgates != null)
            {
                Program.frm1.UpgatesObj = Upgates;

                if (Program.frm1.UpgatesObj != null)
                {
                    Program.frm1.TxtUpgatesServer.Text = Program.frm1.UpgatesObj.APIServer;
                    Program.frm1.TxtUpgatesUser.Text = Program.frm1.UpgatesObj.APIUser;
                    Program.frm1.TxtUpgatesPass.Text = Program.frm1.UpgatesObj.APIPass;
                    Program.frm1.TxtUpgatesPairingCode.Text = Program.frm1.UpgatesObj.PairingCode;
                    Program.frm1.TxtUpgatesEshopUrl.Text = Program.frm1.UpgatesObj.EshopUrl;
                    Program.frm1.TxtUpgatesCisRadaPrefix.Text = Program.frm1.UpgatesObj.OrderNumberPrefix;
                    Program.frm1.ChkUpgatesUseDatesInterval.Checked = Program.frm1.UpgatesObj.UseDatesInterval;
                    Program.frm1.ChkUpgatesWriteData.Checked = Program.frm1.UpgatesObj.WriteDataToUpgates;

                    Functions.SetValueInCombobox(Program.frm1.CmbUpgatesDatesInterval, Program.frm1.UpgatesObj.DatesInterval, true);

                    // NumericUpDown rejects a Value outside Minimum..Maximum with an
                    // ArgumentOutOfRangeException, so the stored day count is clamped first. For
                    // example, with Minimum 1 and Maximum 90, a stored 120 becomes 90 and a stored
                    // 0 becomes 1.
                    Program.frm1.NumUpgatesSeedDaysBack.Value = Math.Max(Program.frm1.NumUpgatesSeedDaysBack.Minimum, Math.Min(Program.frm1.NumUpgatesSeedDaysBack.Maximum, Program.frm1.UpgatesObj.SeedDaysBack));

                    // With a null dictionary, `?.Count()` yields null, and `null > 0` is false, so
                    // both null and empty lists go to the else branch.
                    if (Program.frm1.UpgatesObj.OrderStatusesDict?.Count() > 0)
                    {
                        // Both combos get the full list, and each then selects its own stored id:
                        // the default status and the status to set after sending data.
                        Functions.FillComboboxFromDict(Program.frm1.CmbUpgatesStatuses, Program.frm1.UpgatesObj.OrderStatusesDict);
                        Functions.FillComboboxFromDict(Program.frm1.CmbUpgatesOrderStatusAfterSendData, Program.frm1.UpgatesObj.OrderStatusesDict);

                        Functions.SetValueInCombobox(Program.frm1.CmbUpgatesStatuses, Program.frm1.UpgatesObj.DefaultOrderStatusId, true);
                        Functions.SetValueInCombobox(Program.frm1.CmbUpgatesOrderStatusAfterSendData, Program.frm1.UpgatesObj.OrderStatusIdAfterSendData, true);
                    }
                    else
                    {
                        // When no list is stored but a default id is, only the default-status
                        // combo gets an entry; the after-send combo is left as it was.
                        if (!string.IsNullOrEmpty(Program.frm1.UpgatesObj.DefaultOrderStatusId))
                        {
                            // A one-entry dictionary keyed by the saved id, with the saved name as
                            // its value. For example, id "5" with name "New" gives {"5": "New"},
                            // so the combo can show and select that one status.
                            Dictionary<string, string> OrderStatusDefaultDict = new Dictionary<string, string> { [Program.frm1.UpgatesObj.DefaultOrderStatusId] = Program.frm1.UpgatesObj.DefaultOrderStatusName };

                            Functions.FillComboboxFromDict(Program.frm1.CmbUpgatesStatuses, OrderStatusDefaultDict);
                            Functions.SetValueInCombobox(Program.frm1.CmbUpgatesStatuses, Program.frm1.UpgatesObj.DefaultOrderStatusId, true);
                        }
                    }

                    // There is no else branch: with a null or empty language list, the checked
                    // list box keeps its previous items and checks.
                    if (Program.frm1.UpgatesObj.LanguagesDict?.Count() > 0)
                    {
                        Functions.FillCheckedListBoxFromDict(Program.frm1.ChkListUpgatesLanguages, Program.frm1.UpgatesObj.LanguagesDict);

                        // Checks the items whose ids are among DefaultLanguageIds; this runs only
                        // after the list has been filled from the same section.
                        Functions.SetCheckedItemsInCheckedListBox(Program.frm1.ChkListUpgatesLanguages, Program.frm1.UpgatesObj.DefaultLanguageIds);
                    }

                    Program.frm1.UpgatesObj.DisposeUpgatesRestClient();
                }
            }
        }

        /// <summary>
        /// The section is stored on the form as MoneyS3Obj, and its connection data, custom
        /// parameter names and XML field texts are copied into the controls.
        /// </summary>
        public void FillMoneyS3Settings(MoneyS3 MoneyS3)
        {
            if (MoneyS3 == null)
            {
                MoneyS3 = new MoneyS3();
            }

            if (MoneyS3 != null)
            {
                Program.frm1.MoneyS3Obj = MoneyS3;

                if (Program.frm1.MoneyS3Obj != null)
                {
                    Program.frm1.TxtMoneyS3Server.Text = Program.frm1.MoneyS3Obj.Server;
                    Program.frm1.TxtMoneyS3ClientId.Text = Program.frm1.MoneyS3Obj.ClientId;
                    Program.frm1.TxtMoneyS3ClientSecret.Text = Program.frm1.MoneyS3Obj.ClientSecret;
                    Program.frm1.ChkMoneyS3WriteData.Checked = Program.frm1.MoneyS3Obj.WriteDataToMoney;
                    Program.frm1.TxtMoneyS3PackagesNumbersCustomParamName.Text = Program.frm1.MoneyS3Obj.PackagesNumbersCustomParamName;
                    Program.frm1.TxtMoneyS3TrackUrlsCustomParamName.Text = Program.frm1.MoneyS3Obj.TrackUrlsCustomParamName;
                    Program.frm1.TxtMoneyS3StatusCustomParamName.Text = Program.frm1.MoneyS3Obj.StatusCustomParamName;
                    Program.frm1.TxtMoneyS3StatusDateCustomParamName.Text = Program.frm1.MoneyS3Obj.StatusDateCustomParamName;
                    Program.frm1.TxtMoneyS3DeliveredDateCustomParamName.Text = Program.frm1.MoneyS3Obj.DeliveredDateCustomParamName;
                    // Fifteen XML textboxes are filled: five global fields, five order fields and
                    // five invoice fields, each taken from the property with the matching number.
                    Program.frm1.TxtMoneyS3GlobalField1XML.Text = Program.frm1.MoneyS3Obj.GlobalField1XML;
                    Program.frm1.TxtMoneyS3GlobalField2XML.Text = Program.frm1.MoneyS3Obj.GlobalField2XML;
                    Program.frm1.TxtMoneyS3GlobalField3XML.Text = Program.frm1.MoneyS3Obj.GlobalField3XML;
                    Program.frm1.TxtMoneyS3GlobalField4XML.Text = Program.frm1.MoneyS3Obj.GlobalField4XML;
                    Program.frm1.TxtMoneyS3GlobalField5XML.Text = Program.frm1.MoneyS3Obj.GlobalField5XML;
                    Program.frm1.TxtMoneyS3OrdersField1XML.Text = Program.frm1.MoneyS3Obj.OrdersField1XML;
                    Program.frm1.TxtMoneyS3OrdersField2XML.Text = Program.frm1.MoneyS3Obj.OrdersField2XML;
                    Program.frm1.TxtMoneyS3OrdersField3XML.Text = Program.frm1.MoneyS3Obj.OrdersField3XML;
                    Program.frm1.TxtMoneyS3OrdersField4XML.Text = Program.frm1.MoneyS3Obj.OrdersField4XML;
                    Program.frm1.TxtMoneyS3OrdersField5XML.Text = Program.frm1.MoneyS3Obj.OrdersField5XML;
                    Program.frm1.TxtMoneyS3InvoicesField1XML.Text = Program.frm1.MoneyS3Obj.InvoicesField1XML;
                    Program.frm1.TxtMoneyS3InvoicesField2XML.Text = Program.frm1.MoneyS3Obj.InvoicesField2XML;
                    Program.frm1.TxtMoneyS3InvoicesField3XML.Text = Program.frm1.MoneyS3Obj.InvoicesField3XML;
                    Program.frm1.TxtMoneyS3InvoicesField4XML.Text = Program.frm1.MoneyS3Obj.InvoicesField4XML;
                    Program.frm1.TxtMoneyS3InvoicesField5XML.Text = Program.frm1.MoneyS3Obj.InvoicesField5XML;
                    Program.frm1.ChkMoneyS3UseDatesInterval.Checked = Program.frm1.MoneyS3Obj.UseDatesInterval;

                    Functions.SetValueInCombobox(Program.frm1.CmbMoneyS3DatesInterval, Program.frm1.MoneyS3Obj.DatesInterval, true);

                    // The user-field combo is not filled here, so IDVydejnihoMistaUserField is
                    // matched only against the items the combo already has.
                    Functions.SetValueInCombobox(Program.frm1.CmbMoneyS3UserFields, Program.frm1.MoneyS3Obj.IDVydejnihoMistaUserField, true);

                    // The company list and the selected GUID are read from the argument, which the
                    // form field was just set to.
                    Functions.FillComboboxFromDict(Program.frm1.CmbMoneyS3UcetniJednotky, MoneyS3.CompaniesDict);
                    Functions.SetValueInCombobox(Program.frm1.CmbMoneyS3UcetniJednotky, MoneyS3.GetCompanyGuid(), true);

                    Program.frm1.MoneyS3Obj.DisposeMoneyS3Client();
                }
            }
        }

        /// <summary>
        /// The section is stored on the form as MoneyS4Obj, and its connection data, user-column
        /// names, custom parameter names and options are copied into the controls.
        /// </summary>
        public void FillMoneyS4Settings(MoneyS4 MoneyS4)
        {
            if (MoneyS4 == null)
            {
                MoneyS4 = new MoneyS4();
            }

            if (MoneyS4 != null)
            {
                Program.frm1.MoneyS4Obj = MoneyS4;

                if (Program.frm1.MoneyS4Obj != null)
                {
                    Program.frm1.TxtMoneyS4Server.Text = Program.frm1.MoneyS4Obj.Server;
                    Program.frm1.TxtMoneyS4ClientId.Text = Program.frm1.MoneyS4Obj.ClientId;
                    Program.frm1.TxtMoneyS4ClientSecret.Text = Program.frm1.MoneyS4Obj.ClientSecret;
                    Program.frm1.TxtMoneyS4IDVydejniMistoParamName.Text = Program.frm1.MoneyS4Obj.UzivSloupecIDVydejMista;
                    Program.frm1.TxtMoneyS4PocetBalikuParamName.Text = Program.frm1.MoneyS4Obj.UzivSloupecPocetBaliku;
                    Program.frm1.TxtMoneyS4VahaParamName.Text = Program.frm1.MoneyS4Obj.UzivSloupecVaha;
                    Program.frm1.ChkMoneyS4WriteData.Checked = Program.frm1.MoneyS4Obj.WriteDataToMoney;
                    Program.frm1.TxtMoneyS4PackagesNumbersCustomParamName.Text = Program.frm1.MoneyS4Obj.PackagesNumbersCustomParamName;
                    Program.frm1.TxtMoneyS4TrackUrlsCustomParamName.Text = Program.frm1.MoneyS4Obj.TrackUrlsCustomParamName;
                    Program.frm1.TxtMoneyS4StatusCustomParamName.Text = Program.frm1.MoneyS4Obj.StatusCustomParamName;
                    Program.frm1.TxtMoneyS4StatusDateCustomParamName.Text = Program.frm1.MoneyS4Obj.StatusDateCustomParamName;
                    Program.frm1.TxtMoneyS4DeliveredDateCustomParamName.Text = Program.frm1.MoneyS4Obj.DeliveredDateCustomParamName;
                    Program.frm1.ChkMoneyS4UseDatesInterval.Checked = Program.frm1.MoneyS4Obj.UseDatesInterval;

                    Functions.SetValueInCombobox(Program.frm1.CmbMoneyS4DatesInterval, Program.frm1.MoneyS4Obj.DatesInterval, true);

                    Program.frm1.ChkMoneyS4ObjednavkyPouzitDatumVyrizeni.Checked = Program.frm1.MoneyS4Obj.ObjednavkyPouzitDatumVyrizeni;
                    Program.frm1.TxtMoneyS4FakturyExpediceParamName.Text = Program.frm1.MoneyS4Obj.FakturyExpediceUzivSloupecFiltr;
                    Program.frm1.ChkMoneyS4FakturyUseExpediceParam.Checked = Program.frm1.MoneyS4Obj.FakturyUseExpediceParam;

                    // One workflow dictionary fills two combos, but only CmbMoneyS4OrdersStates
                    // gets a stored selection; CmbMoneyS4OrdersStates2 is filled without one.
                    Functions.FillComboboxFromDict(Program.frm1.CmbMoneyS4OrdersStates2, Program.frm1.MoneyS4Obj.OrderStavWorkflowDict);
                    Functions.FillComboboxFromDict(Program.frm1.CmbMoneyS4OrdersStates, Program.frm1.MoneyS4Obj.OrderStavWorkflowDict);
                    Functions.SetValueInCombobox(Program.frm1.CmbMoneyS4OrdersStates, Program.frm1.MoneyS4Obj.ObjednavkyStavWorkflow, true);

                    // Each group dictionary feeds a grid combo and a default combo, and only the
                    // default combo has its saved group selected.
                    Functions.FillComboboxFromDict(Program.frm1.CmbMoneyS4GroupsOrdersGrid, Program.frm1.MoneyS4Obj.S4OrdersGroupsDict);
                    Functions.FillComboboxFromDict(Program.frm1.CmbMoneyS4GroupsOrders, Program.frm1.MoneyS4Obj.S4OrdersGroupsDict);
                    Functions.SetValueInCombobox(Program.frm1.CmbMoneyS4GroupsOrders, Program.frm1.MoneyS4Obj.DefaultGroupOrders, true);

                    Functions.FillComboboxFromDict(Program.frm1.CmbMoneyS4GroupsInvoicesGrid, Program.frm1.MoneyS4Obj.S4InvoicesGroupsDict);
                    Functions.FillComboboxFromDict(Program.frm1.CmbMoneyS4GroupsInvoices, Program.frm1.MoneyS4Obj.S4InvoicesGroupsDict);
                    Functions.SetValueInCombobox(Program.frm1.CmbMoneyS4GroupsInvoices, Program.frm1.MoneyS4Obj.DefaultGroupInvoices, true);

                    // Disposal runs after every combo is filled and selected.
                    Program.frm1.MoneyS4Obj.DisposeMoneyS4Client();
                }
            }
        }

        /// <summary>
        /// The section is stored on the form as PumaObj, and only the CSV path, the repeat interval
        /// and the database name are shown; this method disposes no client.
        /// </summary>
        public void FillPumaSettings(Puma Puma)
        {
            if (Puma == null)
            {
                Puma = new Puma();
            }

            if (Puma != null)
            {
                Program.frm1.PumaObj = Puma;

                if (Program.frm1.PumaObj != null)
                {
                    Program.frm1.TxtCSVSourcePath.Text = Program.frm1.PumaObj.CsvFile;
                    // The repeat interval is turned into text for a textbox, so, for example, 30
                    // seconds appears as "30".
                    Program.frm1.TxtCSVRepeatInterval.Text = Program.frm1.PumaObj.RepeatInSeconds.ToString();
                    Program.frm1.TxtCSVDbName.Text = Program.frm1.PumaObj.GetDbName();
                }
            }
        }
    }
}
