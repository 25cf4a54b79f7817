/*
 * Holds the fixed lookup tables that the other parts of the class read: shipper codes, API
 * operation names, exception codes, shipment option names, and per-shipper lists of allowed
 * options, services and features. The constants are compile-time values, while the lists and
 * dictionaries are built once when the class is first used. Several static initializers read
 * fields declared above them in this file, so their order in the file matters. SluzbyDopravcu
 * builds SERVICES_AVAILABLE from SHIPPERS_AVAILABLE, and OPTIONS_PODLE_DOPRAVCE merges the shared
 * option names into each shipper's own list. The public static collections are mutable and shared
 * by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalneZo
{
    /// <summary>
    /// Číselníky Balíkobotu: kódy dopravců, názvy požadavků a parametrů API, podporované služby a parametry jednotlivých dopravců.
    /// </summary>
    public partial class Balikobot
    {
        #region "Dopravci"

        // Všechny veřejné konstanty SHIPPER_* čte GetShippers přes reflexi, proto tu smí být jen kódy dopravců.
        public const string SHIPPER_CP = "cp";
        public const string SHIPPER_SP = "sp";
        public const string SHIPPER_BALIKOVNA = "balikovna";
        public const string SHIPPER_DPD = "dpd";
        public const string SHIPPER_PPL = "ppl";
        public const string SHIPPER_ZASILKOVNA = "zasilkovna";
        public const string SHIPPER_DHL = "dhl";
        public const string SHIPPER_DHL_DE = "dhlde";
        public const string SHIPPER_DHL_FREIGHT_EC = "dhlfreightec";
        public const string SHIPPER_DHL_PARCEL = "dhlparcel";
        /// <summary>
        /// SaveOption tests for this code when OPTION_AGE is saved: only with this shipper are the
        /// strings "2" and "3" kept as given, while for other shippers they must parse as
        /// true/false or the call throws.
        /// </summary>
        public const string SHIPPER_UPS = "ups";
        public const string SHIPPER_TNT = "tnt";
        public const string SHIPPER_FEDEX = "fedex";
        /// <summary>
        /// GEIS_MU_SUB_TYPES below holds the subtypes for this shipper, but SaveOption checks
        /// OPTION_MU_SUB_TYPE against that list without testing the shipper, so the same values
        /// apply whichever shipper is passed.
        /// </summary>
        public const string SHIPPER_GEIS = "geis";
        public const string SHIPPER_RABEN = "raben";
        public const string SHIPPER_GLS = "gls";
        public const string SHIPPER_PBH = "pbh";
        public const string SHIPPER_SPS = "sps";
        public const string SHIPPER_TOPTRANS = "toptrans";
        public const string SHIPPER_SPRING = "spring";
        public const string SHIPPER_SAMEDAY = "sameday";
        /// <summary>
        /// With this shipper SaveOption stores OPTION_PRICE as a string with two decimals, for
        /// example 12.5 becomes "12.50", while every other shipper keeps the parsed float.
        /// </summary>
        public const string SHIPPER_ONEBYALLEGRO = "onebyallegro";
        public const string SHIPPER_INTIME = "intime";
        public const string SHIPPER_ULOZENKA = "ulozenka";
        public const string SHIPPER_KURIER = "kurier";
        public const string SHIPPER_DACHSER = "dachser";
        public const string SHIPPER_DB_SCHENKER = "dbschenker";
        public const string SHIPPER_DSV = "dsv";
        public const string SHIPPER_JAPO = "japo";
        public const string SHIPPER_QDL = "qdl";
        public const string SHIPPER_MAGYAR_POSTA = "magyarposta";
        public const string SHIPPER_MESSENGER = "messenger";
        public const string SHIPPER_LIFTAGO = "liftago";
        public const string SHIPPER_SDS = "sds";
        public const string SHIPPER_INPOST = "inpost";
        public const string SHIPPER_EXPEDICO = "expedico";
        public const string SHIPPER_FOFR = "fofr";
        public const string SHIPPER_GW = "gw";
        public const string SHIPPER_GWCZ = "gwcz";
        // vlastní způsoby dopravy, Balíkobot se pro ně nevolá
        public const string SHIPPER_OSOBNI_ODBER = "osobni_odber";
        /// <summary>
        /// GetLabelsAsync returns an empty string for this code and for SHIPPER_OSOBNI_ODBER before
        /// any API call, so no label URL ever comes back for them.
        /// </summary>
        public const string SHIPPER_ROZVOZ = "rozvoz";

        public const string COUNTRY_CZECHIA = "CZ";

        // práh nárůstu paměti (v bajtech), po kterém se při stahování číselníku spustí úklid
        public const long PRAH_UKLIDU_PRI_STAHOVANI = 200L * 1024 * 1024;

        // klíč služby v číselníku, zda služba vyžaduje výdejní místo (pobočku)
        public const string SLUZBA_KLIC_POBOCKY = "pobocky";

        #endregion

        #region "Požadavky API"

        // Názvy operací jsou v cestě požadavku: /{dopravce}/{REQUEST_*}[/{doplněk}]
        public const string REQUEST_ADD = "add";
        /// <summary>
        /// Each value is passed as the operation argument to ZavolejOperaciAsync or CallAsync, so
        /// changing a string changes the path the request goes to, not only a label.
        /// </summary>
        public const string REQUEST_TRANSPORTCOSTS = "transportcosts";
        public const string REQUEST_B2A = "b2a";
        /// <summary>
        /// DropAsync sends this with one {"id": package_id} object per package and judges the reply
        /// by its status: 404 and 405 raise EXCEPTION_PACKAGE_NOT_EXISTS_OR_TRANSPORTED, 413 with a
        /// message raises EXCEPTION_SERVER_ERROR, and anything else but 200 raises
        /// EXCEPTION_SERVER_ERROR too.
        /// </summary>
        public const string REQUEST_DROP = "drop";
        /// <summary>
        /// TrackAsync sends this with carrier_id values, not package_id, and only for packages
        /// whose carrier_id is filled.
        /// </summary>
        public const string REQUEST_TRACK = "track";
        /// <summary>
        /// TrackStatusV2Async pairs this operation with the shipper code prefixed by "v2/", so for
        /// SHIPPER_DPD the shipper part of the call becomes "v2/dpd".
        /// </summary>
        public const string REQUEST_TRACKSTATUS = "trackstatus";
        /// <summary>
        /// GetLabelsAsync and OrderAsync send a single object {"package_ids": [...]} holding the
        /// package_id of every package given, instead of an array of id objects.
        /// </summary>
        public const string REQUEST_LABELS = "labels";
        public const string REQUEST_ORDER = "order";
        /// <summary>
        /// ZavolejOrderviewAsync calls this through CallAsync with a null package list and the
        /// pickup ID as a string; the long overload of OrderviewAsync rejects IDs of zero or less
        /// first.
        /// </summary>
        public const string REQUEST_ORDERVIEW = "orderview";
        public const string REQUEST_WHOAMI = "whoami";
        public const string REQUEST_ACTIVATED_SERVICES = "activatedservices";
        // Hodnota je zároveň klíčem, pod kterým odpověď nese seznam poboček (i pro REQUEST_ALLBRANCHES).
        public const string REQUEST_BRANCHES = "branches";
        public const string REQUEST_ALLBRANCHES = "fullbranches";
        public const string REQUEST_ACTIVATED_MANIPULATIONUNITS = "activatedmanipulationunits";
        public const string REQUEST_ADR_MANIPULATIONUNITS = "activatedadrmanipulationunits";
        public const string REQUEST_ADR_UNITS = "adrunits";

        #endregion

        #region "Kódy výjimek"

        /// <summary>
        /// Each code is turned into a string with ToString() before it goes to
        /// Functions.CreateException, so 400 arrives as "400". OrderAsync raises this one when the
        /// server answers 406.
        /// </summary>
        public const int EXCEPTION_INVALID_REQUEST = 400;
        public const int EXCEPTION_NOT_SUPPORTED = 401;
        public const int EXCEPTION_NOT_ACTIVATED = 402;
        /// <summary>
        /// Raised for more than one server status: DropAsync uses it for 404 and 405, and
        /// TrackAsync for 404 and 503, so the exception code stays 404 whichever of them came back.
        /// </summary>
        public const int EXCEPTION_PACKAGE_NOT_EXISTS_OR_TRANSPORTED = 404;
        // Stejný kód vrací API jako status při pokusu o zásilku s již použitým EID.
        public const int EXCEPTION_DUPLICITY_EID = 416;
        /// <summary>
        /// The common fallback: used when the reply has no status, when a status is not one of the
        /// handled codes, when entry "0" is missing, and when a reply row points past the tracked
        /// packages.
        /// </summary>
        public const int EXCEPTION_SERVER_ERROR = 500;
        /// <summary>
        /// TrackAsync and TrackStatusV2Async raise this when none of the given packages has a
        /// carrier_id, before any call is made; an empty or null package list throws a plain
        /// Exception instead.
        /// </summary>
        public const int EXCEPTION_EMPTY_PACKAGES = 600;

        #endregion

        #region "Parametry zásilky"

        /// <summary>
        /// SaveOption parses this as a float of zero or more using the current culture, so "12,5"
        /// or "12.5" passes depending on the machine locale, and a negative value throws.
        /// </summary>
        public const string OPTION_PRICE = "price";
        /// <summary>
        /// SaveOption has no case for this name, so it falls to the default branch and is stored
        /// without any check.
        /// </summary>
        public const string OPTION_COD_PRICE = "cod_price";
        /// <summary>
        /// Stored by SaveOption exactly as given, with no check on format or emptiness.
        /// </summary>
        public const string OPTION_BRANCH = "branch_id";
        public const string OPTION_ORDER = "real_order_id";
        public const string OPTION_ORDER_NUMBER = "order_number";
        /// <summary>
        /// Takes "1" or "0" as strings, or any value bool.TryParse accepts, which is then stored as
        /// a bool; "yes" throws.
        /// </summary>
        public const string OPTION_INSURANCE = "del_insurance";
        public const string OPTION_AGE = "require_full_age";
        /// <summary>
        /// Must be a whole number of zero or more; "18" is stored as the int 18, while "-1" or
        /// "18.5" throws.
        /// </summary>
        public const string OPTION_FULL_AGE_MINIMUM = "full_age_minimum";
        public const string OPTION_SMS_NOTIFICATION = "sms_notification";
        public const string OPTION_PHONE_NOTIFICATION = "phone_notification";
        public const string OPTION_EMAIL_NOTIFICATION = "email_notification";
        /// <summary>
        /// Unlike OPTION_PASSWORD below, this one goes through the true/false check in SaveOption
        /// and holds a flag, not text.
        /// </summary>
        public const string OPTION_CONSIGN_PASSWORD = "consign_password";
        /// <summary>
        /// Stored as text without any check, which is the opposite of OPTION_CONSIGN_PASSWORD
        /// above.
        /// </summary>
        public const string OPTION_PASSWORD = "password";
        /// <summary>
        /// This and the following size, volume and delivery cost names share one SaveOption branch:
        /// a float of zero or more, stored as a float, so "0" passes even though the message asks
        /// for a positive number.
        /// </summary>
        public const string OPTION_WEIGHT = "weight";
        public const string OPTION_WIDTH = "width";
        public const string OPTION_HEIGHT = "height";
        public const string OPTION_LENGTH = "length";
        public const string OPTION_VOLUME = "volume";
        public const string OPTION_LOADING_LENGTH = "loading_length";
        public const string OPTION_LOADING_LENGTH_PALLETS = "loading_length_pallets";
        public const string OPTION_DELIVERY_COSTS = "delivery_costs";
        public const string OPTION_DELIVERY_COSTS_EUR = "delivery_costs_eur";
        public const string OPTION_CONTENT = "content";
        /// <summary>
        /// SaveOption has no case for this name, so it is stored unchanged by the default branch.
        /// </summary>
        public const string OPTION_CONTENT_PACKAGE = "content_package";
        /// <summary>
        /// SaveOption keeps this only when the value is a non-empty JArray; anything else is
        /// dropped without an error and any earlier value stays.
        /// </summary>
        public const string OPTION_CONTENT_DATA = "content_data";
        public const string OPTION_NOTE = "note";
        public const string OPTION_NOTE_DRIVER = "note_driver";
        /// <summary>
        /// The constant name says customer, but the value sent to the API is "note_recipient", the
        /// same key listed for shippers in OPTIONS_DOPRAVCU.
        /// </summary>
        public const string OPTION_NOTE_CUSTOMER = "note_recipient";
        /// <summary>
        /// Stored unchanged by SaveOption, so a wrong unit type is found only by the server.
        /// </summary>
        public const string OPTION_MU_TYPE = "mu_type";
        /// <summary>
        /// Must parse as a whole number of 1 or more; "0", "-2" and "1.5" throw, and a valid value
        /// is stored as an int.
        /// </summary>
        public const string OPTION_PIECES = "pieces_count";
        /// <summary>
        /// Checked against GEIS_MU_SUB_TYPES ignoring case, so "ep" passes, and the value is stored
        /// with its letter case as given.
        /// </summary>
        public const string OPTION_MU_SUB_TYPE = "mu_sub_type";
        /// <summary>
        /// Needs a whole number of 1 or more and is stored as an int;
        /// GEIS_MU_SUB_TYPE_VYZADUJE_POCET names the subtype for which this count is required.
        /// </summary>
        public const string OPTION_MU_SUB_COUNT = "mu_sub_count";
        /// <summary>
        /// This name and the two below have no case in SaveOption and are stored unchanged by its
        /// default branch.
        /// </summary>
        public const string OPTION_ADR_CONTENT = "adr_content";
        public const string OPTION_BATTERY_DATA = "battery_data";
        public const string OPTION_INS_CURRENCY = "ins_currency";

        // parametry povolené u všech dopravců volaných přes API (zásilka je posílá vždy)
        private static readonly List<string> OPTIONS_SPOLECNE = "real_order_id return_full_errors return_track rec_tin reference note price weight width height length".Split(' ').ToList();

        // další povolené parametry podle dopravce
        private static readonly Dictionary<string, string> OPTIONS_DOPRAVCU = new Dictionary<string, string>
        {
            { "cp", "branch_id content_data del_insurance full_age_data rec_contact rec_region require_full_age services" },
            { "sp", "branch_id del_insurance rec_contact services" },
            { "balikovna", "branch_id content_data del_insurance full_age_data rec_contact rec_region require_full_age services wrap_back_count" },
            { "dpd", "bank_account_name bank_account_number bank_code bank_name branch_id consign_password credit_card del_insurance iban invoice_pdf pers_delivery_building pers_delivery_department pers_delivery_floor rec_contact require_full_age sms_notification swap swift" },
            { "ppl", "adr_service app_disp bank_account_number bank_code branch_id comfort_service content_data credit_card customer_address_id del_exworks del_insurance full_age_minimum ins_currency loading_length_pallets mu_type pieces_count rec_id require_full_age return_final_carrier_id sat_delivery swap" },
            { "zasilkovna", "branch_id consign_password content_data content_ead content_invoice_number content_issue_date content_mrn del_insurance delivery_costs ead_pdf email_notification ins_currency invoice_pdf rec_contact rec_house_number rec_region require_full_age return_final_carrier_id tax_country tax_subject" },
            { "dhl", "adr_content content content_data content_invoice_number content_issue_date dcl_pdf del_exworks del_exworks_account_number del_insurance direct_signature generate_invoice get_piece_numbers ins_currency invoice_pdf neutralize rec_contact rec_region services shipper_account_number swap_option terms_of_trade" },
            { "dhlde", "branch_id branch_type content_additional_fee content_additional_fee_currency content_data content_invoice_number content_place_of_commital content_type content_type_description dcl_pdf del_exworks del_insurance email_notification full_age_data full_age_minimum outlet_routing_email rec_id rec_street_append require_full_age services terms_of_trade" },
            { "dhlfreightec", "adr_content adr_service app_disp comfort_service del_exworks del_insurance delivery_manipulation_cart delivery_manipulation_lift get_piece_numbers loading_length_pallets mu_type pickup_manipulation_cart pickup_manipulation_lift pieces_count services terms_of_trade volume wrap_back_count" },
            { "dhlparcel", "branch_id content_data del_insurance over_dimension rec_street_append services" },
            { "ups", "branch_id content content_data content_package del_exworks del_exworks_account_number del_exworks_country_code del_exworks_zip del_insurance email_notification ins_currency invoice_pdf mu_type neutralize neutralize_account_number neutralize_city neutralize_country neutralize_email neutralize_firm neutralize_name neutralize_phone neutralize_region neutralize_street neutralize_zip rec_region rec_street_append require_full_age terms_of_trade" },
            { "tnt", "adr_content content content_data del_exworks_account_number del_insurance pickup_date rec_region services" },
            { "fedex", "account_number_duties account_number_shipping_charges adr_content battery_data content content_data declaration_reason_for_export declaration_statement del_exworks_account_number del_insurance email_notification generate_invoice ins_currency invoice_number invoice_pdf invoice_type mu_type neutralize neutralize_account_number neutralize_city neutralize_company neutralize_country neutralize_email neutralize_name neutralize_phone neutralize_state neutralize_street neutralize_tin neutralize_zip p_o_number rec_region rec_residential rec_street_append require_full_age rma_association services special_instructions terms_of_trade" },
            { "geis", "adr_service bank_account_number branch_id content del_exworks del_insurance email_notification get_piece_numbers loading_length_pallets mu_sub_count mu_sub_type mu_type note_driver note_recipient phone_notification pickup_date pieces_count rec_contact require_full_age sms_notification vdl_service volume" },
            { "raben", "adr_content content country_reference country_reference_type del_insurance delivery_date delivery_time_from delivery_time_to email_notification loading_length_pallets mu_type note_invoice phone_delivery_notification phone_notification pickup_date pickup_time_from pickup_time_to pieces_count services sms_notification terms_of_trade volume wrap_back_count" },
            { "gls", "branch_id del_insurance email_notification pickup_date pickup_time pickup_time_from pickup_time_to rec_house_number sm1_service sm1_text sm2_service sms_notification swap vdl_service vdl_service_document" },
            { "pbh", "branch_id content_data del_insurance rec_house_number" },
            { "sps", "del_exworks del_insurance email_notification phone_notification sat_delivery sms_notification" },
            { "toptrans", "adr_content adr_service bank_account_number comfort_exclusive_service comfort_plus_service comfort_service content get_piece_numbers loading_length_pallets mu_type over_dimension phone_delivery_notification phone_order_notification pieces_count rec_contact vdl_service volume wrap_back_count wrap_back_note" },
            { "spring", "content content_data delivery_costs eori eu_eori gb_eori ins_currency return_final_carrier_id shipper_vat terms_of_trade" },
            { "sameday", "branch_id rec_region" },
            { "onebyallegro", "branch_id content get_piece_numbers ins_currency require_full_age services" },
            { "intime", "branch_id del_insurance require_full_age" },
            { "ulozenka", "branch_id require_full_age" },
            { "kurier", "bank_account_number del_insurance phone_notification sms_notification volume" },
            { "dachser", "adr_content content country_reference country_reference_key country_reference_type customs_indicator delivery_date email_notification ins_currency loading_length_pallets mu_type phone_delivery_notification pieces_count rec_street_append services sms_notification terms_of_trade volume" },
            { "dbschenker", "adr_content content country_reference country_reference_type del_insurance delivery_date delivery_manipulation_lift delivery_time_from delivery_time_to email_notification export_customs_declarant import_customs_declarant loading_length_pallets mu_type note_driver phone_notification phone_order_notification pickup_date pickup_manipulation_lift pickup_time_from pickup_time_to pieces_count services sms_notification terms_of_trade terms_of_trade_location transform_temp_from transform_temp_to volume" },
            { "dsv", "adr_content content country_reference country_reference_type del_insurance delivery_date delivery_manipulation_lift delivery_time_from delivery_time_to email_notification export_customs_declarant import_customs_declarant loading_length_pallets mu_type note_driver phone_notification phone_order_notification pickup_date pickup_manipulation_lift pickup_time_from pickup_time_to pieces_count services sms_notification terms_of_trade terms_of_trade_location transform_temp_from transform_temp_to volume" },
            { "japo", "content content_data email_notification ins_currency return_final_carrier_id services sms_notification" },
            { "qdl", "bank_account_number del_insurance get_piece_numbers phone_notification pickup_date sms_notification volume" },
            { "magyarposta", "bank_account_number content content_data content_produce_code delivery_date delivery_time email_notification ins_currency phone_notification pickup_datetime services size" },
            { "messenger", "delivery_date delivery_time_from delivery_time_to note_driver note_recipient pickup_date pickup_time_from pickup_time_to require_full_age" },
            { "liftago", "delivery_date delivery_time_from delivery_time_to is_lockers note_driver pickup_date pickup_time_from pickup_time_to rec_street_append" },
            { "sds", "content delivery_date delivery_time_from delivery_time_to loading_length_pallets mu_type pickup_date pickup_time_from pickup_time_to pieces_count rec_house_number services volume wrap_back_count" },
            { "inpost", "branch_id del_insurance email_notification sms_notification vdl_service" },
            { "expedico", "branch_id email_notification rec_house_number return_final_carrier_id sms_notification" },
            { "fofr", "adr_content bank_account_number bank_code content del_exworks delivery_date loading_length_pallets mu_type note_driver note_recipient payer pickup_date pieces_count services sms_notification volume" },
            { "gw", "content del_exworks del_insurance delivery_date get_piece_numbers loading_length_pallets mu_type phone_notification pieces_count services sms_notification terms_of_trade volume" },
            { "gwcz", "content del_exworks del_insurance delivery_date loading_length_pallets mu_type phone_notification pieces_count rec_floor_number services sms_notification terms_of_trade volume" },
            { "osobni_odber", "" },
            { "rozvoz", "" },
        };

        /// <summary>
        /// Built after OPTIONS_SPOLECNE and OPTIONS_DOPRAVCU, which it reads, so it must stay below
        /// them. Each list starts with the shared names in their order, followed by the shipper's
        /// own names. RemoveEmptyEntries turns the empty strings of osobni_odber and rozvoz into
        /// only the shared list, and Distinct drops any name given twice. For example "sameday"
        /// gets the 11 shared names plus branch_id and rec_region, 13 in all.
        /// </summary>
        private static readonly Dictionary<string, List<string>> OPTIONS_PODLE_DOPRAVCE = OPTIONS_DOPRAVCU.ToDictionary(
            x => x.Key, x => OPTIONS_SPOLECNE.Concat(x.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Distinct().ToList());

        #endregion

        #region "Tabulky dopravců a služeb"

        /// <summary>
        /// SluzbyDopravcu loops over this list while SERVICES_AVAILABLE is being initialized, so it
        /// must be declared above that field; moved below, it would still be null at that point and
        /// type initialization would fail. Adding a code to this list later does not add it to
        /// SERVICES_AVAILABLE, which is built only once.
        /// </summary>
        public static List<string> SHIPPERS_AVAILABLE = new List<string>
        {
            SHIPPER_CP, SHIPPER_SP, SHIPPER_BALIKOVNA, SHIPPER_DPD, SHIPPER_PPL, SHIPPER_ZASILKOVNA, SHIPPER_DHL, SHIPPER_DHL_DE,
            SHIPPER_DHL_FREIGHT_EC, SHIPPER_DHL_PARCEL, SHIPPER_UPS, SHIPPER_TNT, SHIPPER_FEDEX, SHIPPER_GEIS, SHIPPER_RABEN, SHIPPER_GLS,
            SHIPPER_PBH, SHIPPER_SPS, SHIPPER_TOPTRANS, SHIPPER_SPRING, SHIPPER_SAMEDAY, SHIPPER_ONEBYALLEGRO, SHIPPER_INTIME,
            SHIPPER_ULOZENKA, SHIPPER_KURIER, SHIPPER_DACHSER, SHIPPER_DB_SCHENKER, SHIPPER_DSV, SHIPPER_JAPO, SHIPPER_QDL,
            SHIPPER_MAGYAR_POSTA, SHIPPER_MESSENGER, SHIPPER_LIFTAGO, SHIPPER_SDS, SHIPPER_INPOST, SHIPPER_EXPEDICO, SHIPPER_FOFR,
            SHIPPER_GW, SHIPPER_GWCZ, SHIPPER_OSOBNI_ODBER, SHIPPER_ROZVOZ
        };

        /// <summary>
        /// Keys come from the SHIPPER_* constants, so a code listed twice would make the
        /// initializer throw ArgumentException when the class is first used.
        /// </summary>
        public static Dictionary<string, string> SHIPPERS_AVAILABLE_NAMES = new Dictionary<string, string>
        {
            { SHIPPER_CP, "Česká pošta" },
            { SHIPPER_SP, "Slovenská pošta" },
            { SHIPPER_BALIKOVNA, "Balíkovna" },
            { SHIPPER_DPD, "DPD" },
            { SHIPPER_PPL, "PPL" },
            { SHIPPER_ZASILKOVNA, "Zásilkovna" },
            { SHIPPER_DHL, "DHL Express" },
            { SHIPPER_DHL_DE, "DHL Parcel Německo" },
            { SHIPPER_DHL_FREIGHT_EC, "DHL Freight Euroconnect" },
            { SHIPPER_DHL_PARCEL, "DHL Parcel" },
            { SHIPPER_UPS, "UPS" },
            { SHIPPER_TNT, "TNT" },
            { SHIPPER_FEDEX, "FedEx" },
            { SHIPPER_GEIS, "Geis" },
            { SHIPPER_RABEN, "Raben" },
            { SHIPPER_GLS, "GLS" },
            { SHIPPER_PBH, "Pošta bez hranic" },
            { SHIPPER_SPS, "Slovak Parcel Service" },
            { SHIPPER_TOPTRANS, "Toptrans" },
            { SHIPPER_SPRING, "Spring" },
            { SHIPPER_SAMEDAY, "Sameday" },
            { SHIPPER_ONEBYALLEGRO, "One by Allegro" },
            { SHIPPER_INTIME, "InTime" },
            { SHIPPER_ULOZENKA, "Uloženka" },
            { SHIPPER_KURIER, "Kurýr" },
            { SHIPPER_DACHSER, "Dachser" },
            { SHIPPER_DB_SCHENKER, "DB Schenker" },
            { SHIPPER_DSV, "DSV" },
            { SHIPPER_JAPO, "Japo" },
            { SHIPPER_QDL, "QDL" },
            { SHIPPER_MAGYAR_POSTA, "Magyar Posta" },
            { SHIPPER_MESSENGER, "Messenger" },
            { SHIPPER_LIFTAGO, "Liftago" },
            { SHIPPER_SDS, "SDS" },
            { SHIPPER_INPOST, "InPost" },
            { SHIPPER_EXPEDICO, "Expedico" },
            { SHIPPER_FOFR, "Fofr" },
            { SHIPPER_GW, "Gebrüder Weiss" },
            { SHIPPER_GWCZ, "Gebrüder Weiss CZ" },
            { SHIPPER_OSOBNI_ODBER, "Osobní odběr" },
            { SHIPPER_ROZVOZ, "Rozvoz" }
        };

        /// <summary>
        /// Returns the numbers from od to po inclusive as strings: Cisla(1, 40) gives "1" through
        /// "40", 40 items. When po is od − 1 the list is empty, and a smaller po gives
        /// Enumerable.Range a negative count, which throws.
        /// </summary>
        private static List<string> Cisla(int od, int po)
        {
            // The count is po − od + 1 because both ends are included; Cisla(3, 5) gives a count
            // of 3 and the items "3", "4", "5".
            return Enumerable.Range(od, po - od + 1).Select(x => x.ToString()).ToList();
        }

        // Kódy služeb, které program od dopravce převezme do číselníku (Zásilkovna se nefiltruje).
        public static Dictionary<string, List<string>> SERVICES_AVAILABLE = SluzbyDopravcu();

        /// <summary>
        /// Builds the service codes per shipper once, on first use of the class: explicit lists
        /// first, then numeric codes for the rest.
        /// </summary>
        private static Dictionary<string, List<string>> SluzbyDopravcu()
        {
            // A shipper key given twice in this initializer would throw when the class is first
            // used.
            var sluzby = new Dictionary<string, List<string>>
            {
                { SHIPPER_CP, new List<string> { "BA", "BB", "BN", "CE", "CVE", "CVP", "DE", "DR", "DV", "EE", "EM", "ER", "NA", "NB", "NP", "RR", "SR", "VL", "VV" } },
                { SHIPPER_BALIKOVNA, new List<string> { "NB", "DR", "BN" } },
                { SHIPPER_SP, new List<string> { "BNP", "BNA", "EXP", "EXA", "1", "2", "3", "4" } },
                { SHIPPER_DHL, new List<string> { "D", "G", "H", "K", "N", "P", "T", "U", "W", "X", "Y" } },
                { SHIPPER_UPS, new List<string> { "01", "02", "03", "07", "08", "11", "12", "13", "14", "54", "59", "65", "70", "71", "72", "74", "96" } },
                { SHIPPER_TNT, new List<string> { "09N", "09D", "10N", "10D", "12N", "12D", "15N", "15D", "48N", "412", "EX", "EXD", "WDP" } },
                { SHIPPER_FEDEX, new List<string> { "INTERNATIONAL_PRIORITY", "INTERNATIONAL_ECONOMY", "PRIORITY_OVERNIGHT", "FEDEX_REGIONAL_ECONOMY", "INTERNATIONAL_PRIORITY_EXPRESS", "INTERNATIONAL_PRIORITY_FREIGHT", "INTERNATIONAL_ECONOMY_FREIGHT", "FEDEX_INTERNATIONAL_CONNECT_PLUS" } },
                { SHIPPER_ZASILKOVNA, new List<string>() },
                { SHIPPER_OSOBNI_ODBER, new List<string> { "1" } },
                { SHIPPER_ROZVOZ, new List<string> { "1" } },
            };
            // Ostatní dopravci mají kódy služeb čísla.
            foreach (string dopravce in SHIPPERS_AVAILABLE)
            {
                // The test is ContainsKey, not emptiness, so the empty list for SHIPPER_ZASILKOVNA
                // stays empty and is not replaced by numbers.
                if (!sluzby.ContainsKey(dopravce))
                {
                    // Each shipper gets its own new list from Cisla, so changing one shipper's
                    // codes does not affect the others.
                    sluzby[dopravce] = Cisla(1, 40);
                }
            }
            // This dictionary object becomes SERVICES_AVAILABLE, and its lists are shared and
            // mutable, so changes made through that field are seen by every caller.
            return sluzby;
        }

        // služby, které vyžadují zadání výdejního místa (pobočky)
        public static Dictionary<string, List<string>> SHIPPERS_BRANCHES_SERVICES = new Dictionary<string, List<string>>
        {
            { SHIPPER_CP, new List<string> { "NB" } },
            { SHIPPER_BALIKOVNA, new List<string> { "NB" } },
            { SHIPPER_DPD, new List<string> { "3" } },
            { SHIPPER_GLS, new List<string> { "2" } },
            { SHIPPER_GEIS, new List<string> { "6" } },
        };

        // dopravci a služby, u kterých lze vytvořit B2A zásilku (Zásilkovna vždy)
        public static Dictionary<string, List<string>> SHIPPERS_B2A_SERVICES = new Dictionary<string, List<string>>
        {
            { SHIPPER_ZASILKOVNA, new List<string>() },
            { SHIPPER_CP, new List<string> { "DR", "NP", "NB" } },
            { SHIPPER_PPL, new List<string> { "1", "2" } },
            { SHIPPER_DPD, new List<string> { "1", "2" } },
            { SHIPPER_GLS, new List<string> { "1" } },
        };

        // dopravci, u kterých lze zjistit cenu přepravy
        public static List<string> SHIPPERS_TRANSPORTCOSTS = new List<string>
        {
            SHIPPER_DHL, SHIPPER_UPS, SHIPPER_FEDEX, SHIPPER_TNT, SHIPPER_PPL, SHIPPER_DPD, SHIPPER_GLS, SHIPPER_ZASILKOVNA,
            SHIPPER_TOPTRANS, SHIPPER_RABEN, SHIPPER_GEIS, SHIPPER_DACHSER, SHIPPER_DHL_FREIGHT_EC, SHIPPER_SPRING
        };

        // dopravci, u kterých se balíky mažou každý zvlášť
        public static List<string> SHIPPERS_SINGLE_DROP = new List<string> { SHIPPER_DHL, SHIPPER_UPS, SHIPPER_TNT, SHIPPER_SPS, SHIPPER_TOPTRANS };

        // dopravci, jejichž manipulační jednotky nejsou palety (obaly zásilky); mají je všechny služby
        public static List<string> SHIPPERS_MU_WITHOUT_PALETTE = new List<string> { SHIPPER_FEDEX, SHIPPER_UPS };

        // paletové služby dopravců (zásilka se zadává manipulační jednotkou)
        public static Dictionary<string, List<string>> SHIPPERS_PALETTE_SERVICES = new Dictionary<string, List<string>>
        {
            { SHIPPER_GEIS, new List<string> { "4", "5", "7", "8" } },
            { SHIPPER_PPL, new List<string> { "8", "9" } },
            { SHIPPER_RABEN, Cisla(1, 40) },
            { SHIPPER_DACHSER, Cisla(1, 40) },
            { SHIPPER_DB_SCHENKER, Cisla(1, 40) },
            { SHIPPER_DSV, Cisla(1, 40) },
            { SHIPPER_DHL_FREIGHT_EC, Cisla(1, 40) },
            { SHIPPER_TOPTRANS, Cisla(1, 40) },
            { SHIPPER_GW, Cisla(1, 40) },
            { SHIPPER_GWCZ, Cisla(1, 40) },
            { SHIPPER_FOFR, Cisla(1, 40) },
            { SHIPPER_SDS, Cisla(1, 40) },
        };

        // služby PPL, u kterých se vždy posílá sat_delivery
        public static List<string> PPL_SAT_DELIVERY_SERVICES = new List<string> { "2", "4" };

        // povolené podtypy manipulační jednotky u Geisu
        public static List<string> GEIS_MU_SUB_TYPES = new List<string> { "EP", "HP", "CP", "JP" };
        // podtyp, u kterého je povinný počet kusů
        public const string GEIS_MU_SUB_TYPE_VYZADUJE_POCET = "JP";

        // Výdejní pobočky vlastních zákazníků (kódy „dopravců“, které nejsou v žádném souboru; doplní se podle účtu).
        public static List<string> PobockyTormefenCz = new List<string>();
        /// <summary>
        /// Starts empty just like PobockyTormefenCz; GetLabelsAsync looks up the shipper code in
        /// both lists with Contains, and for any listed code it returns an empty string without
        /// calling the API.
        /// </summary>
        public static List<string> PobockyGartevioCz = new List<string>();

        // Stavy zásilek (status_id) pro automatické akce
        public static Dictionary<string, string> ShipmentStatusDict = new Dictionary<string, string>
        {
            { "-1", "Stav zásilky nelze přes Balíkobot zjistit" },
            { "0", "Zásilka nebyla nalezena" },
            { "1", "Zásilka byla doručena nebo předána k doručení" },
            { "2", "Doručení zásilky se zpožďuje" },
            { "3", "Zásilka je u doručovatele" },
            { "4", "Zásilka se vrací odesílateli" },
            { "5", "Zásilka je připravena k vyzvednutí na výdejním místě" },
        };

        #endregion
    }
}
