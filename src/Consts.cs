/*
 * Holds the program-wide constant strings, numbers and lookup tables that forms and services read
 * by name; it has no methods and no behaviour of its own. Most tables map a stored or sent value
 * (the key) to the Czech text shown to the user (the value). The nested constant classes supply
 * the keys that those tables and other code compare against, so a saved setting holds the key and
 * never the label. Static field initializers run in textual order the first time any static member
 * of Consts is touched. Every initializer here reads only const values, so their order doesn't
 * matter. A duplicate key in any dictionary initializer would throw during that first touch and
 * leave the whole class unusable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using static TalneZo.Db;

namespace TalneZo
{
    /// <summary>
    /// Public const values are copied into every caller when it is compiled, so changing one needs
    /// a rebuild of the code that uses it. The static fields are instead read at run time. A static
    /// field added later that reads another non-const static field placed below it would see null,
    /// because initializers run top to bottom.
    /// </summary>
    public static class Consts
    {
        #region Enums

        /// <summary>
        /// These string-constant classes stand in for enums, so their values can be stored in
        /// settings, compared as text and used directly as dictionary keys. Each ScaleTypes value
        /// equals its own name, so a saved value such as "CAS_ER_PLUS_05" reads back unchanged.
        /// </summary>
        public static class ScaleTypes
        {
            public const string CAS_ER_PLUS_02 = "CAS_ER_PLUS_02";
            public const string CAS_ER_PLUS_03 = "CAS_ER_PLUS_03";
            public const string CAS_ER_PLUS_04 = "CAS_ER_PLUS_04";
            public const string CAS_ER_PLUS_05 = "CAS_ER_PLUS_05";
            public const string CAS_ER_PLUS_07 = "CAS_ER_PLUS_07";
            public const string CAS_ER_PLUS_08 = "CAS_ER_PLUS_08";
            public const string CAS_ER_PLUS_10 = "CAS_ER_PLUS_10";
            public const string CAS_ER_PLUS_12 = "CAS_ER_PLUS_12";
            public const string CAS_ER_PLUS_13 = "CAS_ER_PLUS_13";
            public const string CAS_ER_PLUS_14 = "CAS_ER_PLUS_14";
            public const string CAS_ER_PLUS_15 = "CAS_ER_PLUS_15";

            public const string MY_WEIGHT_HDCS = "MY_WEIGHT_HDCS";
            public const string MY_WEIGHT_HD = "MY_WEIGHT_HD";
            public const string OTHERS = "OTHERS";
        }

        /// <summary>
        /// Short ids that serve as the keys of SmsSenderIdentificationDict. Because settings keep
        /// these ids rather than the display text, the Czech labels can be reworded without
        /// breaking stored values.
        /// </summary>
        public static class SmsSenderIdentification
        {
            public const string SystemNumber = "gSystem";
            public const string ShortCode = "gShort";
            public const string TextSender = "gText";
            public const string OwnNumber = "gOwn";
        }

        /// <summary>
        /// The keys of ShipperServiceNamesPlacement, following the same id-versus-label pattern as
        /// SmsSenderIdentification.
        /// </summary>
        public static class ShipperServiceNamesPlacementIds
        {
            public const string Items = "gDocumentItems";
            public const string ShipperName = "gShipperName";
        }

        /// <summary>
        /// The keys of Automaty2ActionsIntervalDict. Its labels say that Always acts on every
        /// automat run while a shipment stays in a state. Once acts only when the shipment first
        /// enters that state.
        /// </summary>
        public static class Automaty2ActionsInterval
        {
            public const string Once = "once";
            public const string Always = "always";
        }

        #endregion Enums
        /// <summary>
        /// This folder name is also the last segment of SETTINGS_DIR below.
        /// </summary>
        public const string BALIKOBOT_DIR              = "Balikobot";

        /// <summary>
        /// This is static rather than const because it is computed at run time. Path.Combine joins
        /// the current user's roaming application data folder with BALIKOBOT_DIR, once, when Consts
        /// is first initialized. It is a plain field, so code can still assign a different path to
        /// it.
        /// </summary>
        public static string SETTINGS_DIR = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), BALIKOBOT_DIR);
        public const string APP_NAME     = "Balikobot";

        public const int DEFAULT_USER    = 1;
        public const int SEPARATOR_INDEX = 100000;

        public const string SELECT_OPTIONS_SEPARATOR = "------------";

        public const string DOBIRKA        = "delivery";
        /// <summary>
        /// BALIKY and ODKAZY each include their trailing colon, so their Length counts it; for
        /// example, "baliky:" is 7 characters. DATA_STRUCTURE_SEPARATOR is the same semicolon as
        /// SemicolonSeparator, held here as a string instead of a char.
        /// </summary>
        public const string BALIKY         = "baliky:";
        public const string ODKAZY         = "odkazy:";
        public const string DATA_STRUCTURE_SEPARATOR = ";";
        public const string WEB_LINK       = "Web";
        public const string WEB_LINK_TOOLTIP = "Po kliknutí se zobrazí webová stránka dopravce se sledováním vybraného balíku";

        /// <summary>
        /// The Czech koruna symbol, held as a two-character string.
        /// </summary>
        public const string HOME_CURRENCY = "Kč";

        /// <summary>
        /// These tokens are delimited by percent signs on both sides, so none of them, nor
        /// EMAIL_VARIABLE_COUNTRY further down, is a substring of another. Replacing them in any
        /// order therefore gives the same text.
        /// </summary>
        public const string EMAIL_SHIPPER_VAR = "%dopravce%";
        public const string EMAIL_PACKAGE_NUMBER_VAR = "%cislo%";
        public const string EMAIL_TRACK_URL_VAR = "%url%";

        public const int DEFAULT_PAGE_SIZE = 1000;
        /// <summary>
        /// A DateTime can't be a const, so this is a static field built once at type
        /// initialization.
        /// </summary>
        public static DateTime EXPIRATION_DATE = new DateTime(2027, 12, 31);

        /// <summary>
        /// The three SMTP security options are plain strings, so a stored choice must match one of
        /// them exactly, including case and diacritics. TLS and SSL are the well-known protocol
        /// names.
        /// </summary>
        public const string SMTP_SECURITY_EMPTY = "Bez zabezpečení";
        public const string SMTP_SECURITY_TLS   = "TLS";
        public const string SMTP_SECURITY_SSL   = "SSL";

        /// <summary>
        /// A code page name accepted by Encoding.GetEncoding. windows-1250 is the Windows Central
        /// European code page, which covers Czech letters such as č and ř.
        /// </summary>
        public const string POHODA_ENCODING = "windows-1250";
        /// <summary>
        /// Czech status text compared as-is, so a value spelled or accented differently won't
        /// match.
        /// </summary>
        public const string SENT_STATUS = "Odesláno";

        /// <summary>
        /// The keys come from Parity enum names through ToString; for example, Parity.None gives
        /// "None". Enum.Parse(typeof(Parity), key) therefore turns a saved key back into the enum,
        /// while the values are Czech labels.
        /// </summary>
        public static Dictionary<string, string> ScannerParity = new Dictionary<string, string>()
        {
            { System.IO.Ports.Parity.None.ToString()   , "Nic"     },
            { System.IO.Ports.Parity.Even.ToString()   , "Sudá"    },
            { System.IO.Ports.Parity.Mark.ToString()   , "Značka"  },
            { System.IO.Ports.Parity.Odd.ToString()    , "Lichá"   },
            { System.IO.Ports.Parity.Space.ToString()  , "Mezera"  }
        };

        /// <summary>
        /// Key and value are the same digit string, so int.Parse of a saved key gives the data bits
        /// count directly.
        /// </summary>
        public static Dictionary<string, string> ScannerDataBits = new Dictionary<string, string>()
        {
            { "4"   , "4"   },
            { "5"   , "5"   },
            { "6"   , "6"   },
            { "7"   , "7"   },
            { "8"   , "8"   }
        };

        /// <summary>
        /// The keys are StopBits names ("One", "OnePointFive", "Two") suited to Enum.Parse. The
        /// values show the numeric form, so OnePointFive displays as 1.5.
        /// </summary>
        public static Dictionary<string, string> ScannerStopBits = new Dictionary<string, string>()
        {
            { System.IO.Ports.StopBits.One.ToString()          , "1"   },
            { System.IO.Ports.StopBits.OnePointFive.ToString() , "1.5" },
            { System.IO.Ports.StopBits.Two.ToString()          , "2"   }
        };

        /// <summary>
        /// Key and label are identical, so a saved rate parses straight to an int; for example,
        /// "9600" gives 9600. The keys span 110 to 256000.
        /// </summary>
        public static Dictionary<string, string> ScannerBaudRate = new Dictionary<string, string>()
        {
            { "110"     , "110"     },
            { "300"     , "300"     },
            { "600"     , "600"     },
            { "1200"    , "1200"    },
            { "2400"    , "2400"    },
            { "4800"    , "4800"    },
            { "9600"    , "9600"    },
            { "14400"   , "14400"   },
            { "19200"   , "19200"   },
            { "28800"   , "28800"   },
            { "38400"   , "38400"   },
            { "56000"   , "56000"   },
            { "57600"   , "57600"   },
            { "115200"  , "115200"  },
            { "128000"  , "128000"  },
            { "256000"  , "256000"  }
        };


        /// <summary>
        /// Maps a ScaleTypes value to its display label. The indexer throws KeyNotFoundException
        /// for a type with no entry, such as CAS_ER_PLUS_03, CAS_ER_PLUS_07 or OTHERS, while
        /// TryGetValue returns false for those types.
        /// </summary>
        public static Dictionary<string, string> ScaleTypesDictionary = new Dictionary<string, string>()
        {
            { ScaleTypes.CAS_ER_PLUS_02     , "CAS ER PLUS - protokol ECR 2"        },
            { ScaleTypes.CAS_ER_PLUS_04     , "CAS ER PLUS - protokol ECR 4"        },
            { ScaleTypes.CAS_ER_PLUS_05     , "CAS ER PLUS - protokol ECR 5"        },
            { ScaleTypes.CAS_ER_PLUS_08     , "CAS ER PLUS - protokol ECR 8"        },
            { ScaleTypes.CAS_ER_PLUS_10     , "CAS ER PLUS - protokol ECR 10"       },
            { ScaleTypes.CAS_ER_PLUS_12     , "CAS ER PLUS - protokol ECR 12"       },
            { ScaleTypes.CAS_ER_PLUS_13     , "CAS ER PLUS - protokol ECR 13"       },
            { ScaleTypes.CAS_ER_PLUS_14     , "CAS ER PLUS - protokol ECR 14"       },
            { ScaleTypes.CAS_ER_PLUS_15     , "CAS ER PLUS - protokol ECR 15"       },
            { ScaleTypes.MY_WEIGHT_HDCS     , "My Weigh HDCS"                       },
            { ScaleTypes.MY_WEIGHT_HD       , "My Weigh HD - protokoly SCI.0, SCI.2, SCI.3"        }
        };

        /// <summary>
        /// Membership is checked by exact string match against the saved ScaleTypes value.
        /// CAS_ER_PLUS_14, CAS_ER_PLUS_15, MY_WEIGHT_HDCS and OTHERS are not members, so any code
        /// branching on Contains treats them the other way.
        /// </summary>
        public static List<string> ListOfScaleProtocolsWithRequests = new List<string> 
        {
            ScaleTypes.CAS_ER_PLUS_02, 
            ScaleTypes.CAS_ER_PLUS_03,
            ScaleTypes.CAS_ER_PLUS_04,
            ScaleTypes.CAS_ER_PLUS_05,
            ScaleTypes.CAS_ER_PLUS_07,
            ScaleTypes.CAS_ER_PLUS_08,
            ScaleTypes.CAS_ER_PLUS_10,
            ScaleTypes.CAS_ER_PLUS_12,
            ScaleTypes.CAS_ER_PLUS_13,
            ScaleTypes.MY_WEIGHT_HD,
        };

        /// <summary>
        /// One-letter codes compared as strings, so case matters: "W" does not equal "w".
        /// </summary>
        public const string ScaleOK         = "W";
        public const string ScaleOverweight = "M";
        public const string ScaleUnderweight = "U";

        public const int PreviousWeightOK = -1;

        /// <summary>
        /// Both patterns use yyyy, which gives a four-digit year, and ExpeditionDateFormat uses HH,
        /// the 24-hour clock, so 2 pm prints as 14.
        /// </summary>
        public const string ExpeditionDateFormat = "yyyy-MM-dd HH:mm:ss";
        public const string YYMMDDDateFormat = "yyyy-MM-dd";
        /// <summary>
        /// T is not a .NET date format specifier, so it is copied literally between the date and
        /// the time, giving the ISO 8601 shape.
        /// </summary>
        public const string YYMMDDTHHmmssDateFormat = "yyyy-MM-ddTHH:mm:ss";
        /// <summary>
        /// HH:mm pads with leading zeros and drops seconds, so 9:05 am prints as "09:05" and 2 pm
        /// as "14:00".
        /// </summary>
        public const string HHmmTimeFormat = "HH:mm";
        /// <summary>
        /// "g" is a standard format string: short date plus short time, laid out by the current
        /// culture. The same moment therefore prints differently on machines with different
        /// regional settings.
        /// </summary>
        public const string DMYHHmmDateTimeFormat = "g";

        /// <summary>
        /// Single-char separators suited to string.Split(char). A comma inside one entry would
        /// split that entry in two.
        /// </summary>
        public const char MultipleEansSeparator = ',';
        public const char SemicolonSeparator    = ';';

        public const string SVOZ_ORDERED_OK = "Data odeslána";

        /// <summary>
        /// A bare folder name with no path; where it ends up depends on what it is combined with.
        /// </summary>
        public const string LABELS_PDF_DIRECTORY = "pdf";

        /// <summary>
        /// Each value equals its name, so saved settings read back unchanged.
        /// </summary>
        public static class ExpeditionPickingPoradiTypes
        {
            public const string POLOZKA_DOKLAD    = "POLOZKA_DOKLAD";
            public const string DOKLAD_POLOZKA    = "DOKLAD_POLOZKA";
            public const string POLOZKA_POUZE     = "POLOZKA_POUZE";
            public const string POZICE_POLOZKA_DOKLAD = "POZICE_POLOZKA_DOKLAD";
        }
        
        /// <summary>
        /// The values are Czech words with diacritics rather than codes. A stored value must match
        /// "čtečka" or "ručně" character for character, so text saved without the accents won't
        /// match.
        /// </summary>
        public  static class ExpeditionCheckTypes
        {
            public const string SCANNER  = "čtečka";
            public const string HAND     = "ručně";
        }

        /// <summary>
        /// TOPTRANS and PHB have their own caps, 3 and 1. All other shippers share
        /// MAX_PACKAGES_OTHERS, which is 60.
        /// </summary>
        public const int MAX_PACKAGES_TOPTRANS = 3;
        public const int MAX_PACKAGES_OTHERS = 60;
        public const int MAX_PACKAGES_PHB = 1;
        public const string NOT_FIT_IN_FILTER = "nezobrazovat";

        /// <summary>
        /// Both remote addresses are complete absolute URLs. LOCAL_NEWS_FILE, by contrast, is a
        /// bare file name with no folder.
        /// </summary>
        public const string URL_INFO  = "https://updates.vendor.example/instal/info.php";
        public const string LOCAL_NEWS_FILE  = "balikobot_news.json";
        public const string VERSION_INFO = "https://updates.vendor.example/instal/verze.php";

        /// <summary>
        /// The keys are DbType enum names through ToString, so DbType.Orders gives "Orders" and
        /// Enum.Parse recovers the value. Only Invoices, Orders and Vydejky have labels here.
        /// </summary>
        public static Dictionary<string, string> AgendaTypesDict = new Dictionary<string, string>() { {DbType.Invoices.ToString(), "Faktury"}, {DbType.Orders.ToString(), "Objednávky"}, {DbType.Vydejky.ToString(), "Výdejky"}};

        /// <summary>
        /// The keys are hours, so int.Parse gives the interval directly: 24 is one day, 168 = 7 ×
        /// 24 is a week, and 720 = 30 × 24 is labelled a month.
        /// </summary>
        public static Dictionary<string, string> ShippersDataDownloadTimeDict = new Dictionary<string, string>() { { "1", "1 hodina" }, { "2", "2 hodiny" }, { "12", "12 hodin" }, { "24", "1 den" }, { "48", "2 dny" }, { "168", "1 týden" }, { "720", "1 měsíc" } };

        /// <summary>
        /// The keys are minutes: 60 is an hour, 1440 = 24 × 60 is one day, and 2880 is two days.
        /// </summary>
        public static Dictionary<string, string> DatafilesBackupIntervalDict = new Dictionary<string, string>() { { "15", "15 minut" }, { "30", "30 minut" }, { "60", "1 hodina" }, { "120", "2 hodiny" },{ "180", "3 hodiny" }, { "360", "6 hodin" }, { "720", "12 hodiny" }, { "1440", "1 den" }, {"2880", "2 dny"} };

        /// <summary>
        /// The keys are days, running from 7 up to 365. The label for 30 reads as one month and the
        /// label for 365 as one year.
        /// </summary>
        public static Dictionary<string, string> DatafilesDeleteDataDict = new Dictionary<string, string>() { { "7", "sedmi dny" }, { "14", "čtrnácti dny" }, { "30", "jedním měsícem" }, { "60", "dvěma měsíci" }, { "90", "třemi měsíci" }, { "180", "šesti měsíci" }, { "365", "jedním rokem" } };


        /// <summary>
        /// Both default filter labels hold the same Czech word for "all".
        /// DEFAULT_FILTER_FLEXIBEE_KEY is a separate id, so the label can change without touching
        /// the key.
        /// </summary>
        public const string DEFAULT_FILTER_RETAILYS = "Vše";
        public const string DEFAULT_FILTER_FLEXIBEE = "Vše";

        public const string DEFAULT_FILTER_FLEXIBEE_KEY = "default_filter_all";

        public const string DEFAULT_FILTER = "X = Moje označené";

        public const string DEFAULT_PROFIL = "Výchozí nastavení";


      
        /// <summary>
        /// Column keys as plain lower-case strings. Some coincide with LabelsTypeFilter values:
        /// COL_created equals CREATED and COL_delivered equals DELIVERED, so either constant yields
        /// the same key.
        /// </summary>
        public const string COL_order_check     = "order_check";
        public const string COL_order_id        = "order_id";
        public const string COL_order_nr        = "order_nr";
        public const string COL_issue_date      = "issue_date";
        public const string COL_order_doklad    = "order_doklad";
        public const string COL_vs              = "var_symb";
        public const string COL_text            = "text";
        public const string COL_company         = "company";
        public const string COL_name            = "name";
        public const string COL_address         = "address";
        public const string COL_phone           = "phone";
        public const string COL_mail            = "mail";
        public const string COL_cod_price       = "cod_price";
        public const string COL_weight          = "weight";
        public const string COL_shipper_id      = "shipper_id";
        public const string COL_shipper_name    = "shipper_name";
        public const string COL_service_id      = "service_id";
        public const string COL_branch_id       = "branch_id";
        public const string COL_parameters      = "parameters";
        public const string COL_expedition      = "expedition";
        public const string COL_delete_row      = "delete_row";
        public const string COL_delete_data     = "delete_data";
        public const string COL_print_primary   = "print_primary";
        public const string COL_spojene_zasilky = "spojene_zasilky";

        public const string COL_errors          = "errors";
        public const string COL_packages        = "packages";
        public const string COL_transport       = "transport";
        public const string COL_delivered       = "delivered";
        public const string COL_created         = "created";
        public const string COL_user_created     = "user_created";
        public const string COL_track_url        = "track_url";

        public const string COL_status          = "status";
        public const string COL_create_label    = "create_label";
        public const string COL_delete_label    = "delete_label";
        public const string COL_print_label     = "print_label";
        public const string COL_track_label     = "track_label";
        public const string COL_create_b2a_label = "create_b2a_label";

        public const string COL_read_record_from_db = "read_record_from_db";

        public const string COL_package_price = "package_price";
        public const string COL_read_record_from_system = "read_record_from_system";

        public const string COL_address_country = "address_country";

        public const string COL_mobile_id = "mobile_id";

        public const string COL_consign_password = "consign_password";

       
        public const int COL_WIDTH_FOR_PERSISTENT_COLUMNS = 25;


        /// <summary>
        /// CREATED and DELIVERED hold the same text as the COL_created and COL_delivered column
        /// keys.
        /// </summary>
        public static class LabelsTypeFilter
        {
            public const string CREATED = "created";
            public const string PRINTED = "printed";
            public const string SENT = "sent";
            public const string DELIVERED = "delivered";
        }

        /// <summary>
        /// Some keys are written through COL_created and others as literals, but all of them equal
        /// LabelsTypeFilter values ("created", "printed", "sent"). DELIVERED has no entry, so
        /// TryGetValue returns false for it.
        /// </summary>
        public static Dictionary<string, string> LabelsTypeFilterDict = new Dictionary<string, string>() { { COL_created, "vytvořené" }, { "printed", "vytisknuté" }, { "sent", "odeslané" } };
        
        /// <summary>
        /// The keys come from SmsSenderIdentification, so changing an id there changes the key here
        /// too.
        /// </summary>
        public static Dictionary<string, string> SmsSenderIdentificationDict = new Dictionary<string, string>() { { SmsSenderIdentification.SystemNumber, "Systémové číslo" }, { SmsSenderIdentification.ShortCode, "Short code" }, { SmsSenderIdentification.TextSender, "Textový odesílatel" }, { SmsSenderIdentification.OwnNumber, "Vaše telefonní číslo" } };

        /// <summary>
        /// The keys come from ShipperServiceNamesPlacementIds, so both stay in step.
        /// </summary>
        public static Dictionary<string, string> ShipperServiceNamesPlacement = new Dictionary<string, string>() 
        { 
            { ShipperServiceNamesPlacementIds.Items, "V položkách dokladu" }, 
            { ShipperServiceNamesPlacementIds.ShipperName, "V názvu dopravce" } 
        };

        public static Dictionary<string, string> Automaty2ActionsIntervalDict = new Dictionary<string, string>() { { Automaty2ActionsInterval.Always, "VŽDY při spuštění automatu, pokud je zásilka v tomto stavu (i opakovaně)" }, { Automaty2ActionsInterval.Once, "JEDNOU při spuštění automatu, když zásilka poprvé přejde do tohoto stavu" } };

        /// <summary>
        /// The keys are days: 1 is daily, 7 weekly and 30 monthly.
        /// </summary>
        public static Dictionary<string, string> AppUpdateInterval = new Dictionary<string, string>()
                                                                        {
                                                                            { "1", "každý den" },
                                                                            { "7", "jednou za týden" },
                                                                            { "30", "jednou za měsíc" },
                                                                        };
        /// <summary>
        /// The keys are the actual control characters, and the CRLF key is two characters long. The
        /// labels are verbatim strings, so "\r" in a label shows as a backslash and an r rather
        /// than a carriage return.
        /// </summary>
        public static Dictionary<string, string> LineEndingsSerialport = new Dictionary<string, string>()
                                                                    {
                                                                        { "", "Výchozí" },
                                                                        { "\r", @"CR=\r" },
                                                                        { "\n", @"LF=\n" },
                                                                        { "\r\n", @"CRLF=\r\n" },
                                                                   };

     


        /// <summary>
        /// The keys are a number of days ahead of licence expiry, as the labels say: 1, 3, 7, 14 or
        /// 30.
        /// </summary>
        public static Dictionary<string, string> LicenceExpirationInterval = new Dictionary<string, string>()
                                                                    {
                                                                        { "1", "jeden den předem" },
                                                                        { "3", "tři dny předem" },
                                                                        { "7", "týden předem" },
                                                                        { "14", "dva týdny předem" },
                                                                        { "30", "měsíc předem" },
                                                                    };



        /// <summary>
        /// A percent-delimited token like the email tokens above, kept apart from them in the file.
        /// </summary>
        public const string EMAIL_VARIABLE_COUNTRY = "%zeme%";

        /// <summary>
        /// The keys are single digits from 0 to 4, and each label repeats its key at the front, so
        /// the code reads the same from either side.
        /// </summary>
        public static Dictionary<string, string> UPSDelExworksValues = new Dictionary<string, string>()
        {
            { "0", "0 – přepravné + daně a clo platí odesilatel" },
            { "1", "1 – přepravné platí příjemce" },
            { "2", "2 – daně a clo platí příjemce" },
            { "3", "3 – přepravné + daně a clo platí příjemce" },
            { "4", "4 – platba 3. stranou" }
        };


       

        /// <summary>
        /// Held as a constant so code can compare the selected key against it. Its label says that
        /// choosing it requires a description of the goods.
        /// </summary>
        public const string DHL_DE_CONTENT_TYPE_OTHER = "OTHER";
        public static Dictionary<string, string> DHLDEContentType = new Dictionary<string, string>()
        {
            { "RETURN_OF_GOOD", "RETURN_OF_GOOD – vrácení zboží" }, 
            { "DOCUMENT", "DOCUMENT – dokumenty" }, 
            { "COMMERCIAL_SAMPLE", "COMMERCIAL_SAMPLE – komerční vzorek" }, 
            { "PRESENT", "PRESENT – dárek" }, 
            { DHL_DE_CONTENT_TYPE_OTHER, "OTHER – ostatní (pro tuto možnost je třeba vyplnit popis typu zboží)" }
        };

        /// <summary>
        /// The keys are the long invoice type names, while the labels are short forms; for example,
        /// key "PRO_FORMA_INVOICE" shows as "PRO_FORMA".
        /// </summary>
        public static Dictionary<string, string> FedexInvoiceType = new Dictionary<string, string>()
        {
            { "", "" }, 
            { "PRO_FORMA_INVOICE", "PRO_FORMA" }, 
            { "COMMERCIAL_INVOICE", "COMMERCIAL" }, 
        };

        /// <summary>
        /// Incoterm codes as keys, with Czech text saying who pays freight, duty and VAT.
        /// </summary>
        public static Dictionary<string, string> DHLTermsOfTradeValues = new Dictionary<string, string>()
        {            
            { "", "" },
            { "DAP", "DAP - přepravné hradí odesilatel, clo a DPH hradí příjemce" },
            { "DDP", "DDP - přepravné, clo a DPH hradí odesílatel" },
            { "EXW", "EXW - přepravné, clo a DPH hradí příjemce" },
            { "FCA", "FCA - odesílatel předá zboží dopravci, riziko pak nese příjemce" },
        };

        /// <summary>
        /// For DAP, DDP and EXW the key holds only the short code, while the label also shows a
        /// longer variant; for example, key "DAP" is labelled "DAP/DAP_SS_DR". The last three keys
        /// are the long forms themselves.
        /// </summary>
        public static Dictionary<string, string> FedexTermsOfTradeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "DAP", "DAP/DAP_SS_DR - přepravné hradí odesilatel, clo a DPH hradí příjemce" },
            { "DDP", "DDP/DDP_SS_DS - přepravné, clo a DPH hradí odesílatel" },
            { "EXW", "EXW/EXW_SR_DR - přepravné, clo a DPH hradí příjemce" },
            { "CPT_SS_DT", "CPT_SS_DT - přepravné hradí odesilatel, poplatky a DPH hradí třetí strana" },
            { "FCA_ST_DR", "FCA_ST_DR - přepravné hradí třetí strana, poplatky a DPH hradí příjemce" },
            { "FCA_ST_DT", "FCA_ST_DT - přepravné, poplatky a DPH hradí třetí strana" },
        };

        public static Dictionary<string, string> DHLDEBranchType = new Dictionary<string, string>()
        {
            { "", "" },
            { "packstation", "packstation - Packstation (automat)" },
            { "filialedirekt", "filialedirekt - Postfiliale (pobočka)" },
        };

        /// <summary>
        /// Minimum ages 16 and 18. PPLFullAgeMinimum further down uses 15 and 18 and has no empty
        /// entry.
        /// </summary>
        public static Dictionary<string, string> DHLDEFullAgeMinimum = new Dictionary<string, string>()
        {
            { "", "" },
            { "16", "16+" },
            { "18", "18+" },
        };

        /// <summary>
        /// The DDP label notes that it must be arranged with DHL beforehand.
        /// </summary>
        public static Dictionary<string, string> DHLDETermsOfTradeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "DAP", "DAP - přepravné hradí odesílatel, clo a DPH hradí příjemce" },
            { "DDP", "DDP - přepravné, clo a DPH hradí odesílatel (nutno předem domluvit s DHL)" },
        };

        public static Dictionary<string, string> CountryReferenceTypeValuesUIT = new Dictionary<string, string>()
        {
            { "", "" },
            { "UIT", "UIT" },
        };

        /// <summary>
        /// Each reference type label names the countries it applies to. ICT covers four countries,
        /// and each of the others covers one.
        /// </summary>
        public static Dictionary<string, string> DachserCountryReferenceTypeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "ICT", "ICT - Polsko, Rumunsko, Bulharsko, Maďarsko" },
            { "SENT", "SENT - Polsko" },
            { "UIT", "UIT - Rumunsko" },
            { "UTN", "UTN - Bulharsko" },
            { "EKAER", "EKAER - Maďarsko" },
        };

        public static Dictionary<string, string> FedexTinTypeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "PERSONAL_NATIONAL", "PERSONAL_NATIONAL - osobní, národní" },
            { "PERSONAL_STATE", "PERSONAL_STATE - osobní, státní" },
            { "FEDERAL", "FEDERAL - federální" },
            { "BUSINESS_NATIONAL", "BUSINESS_NATIONAL - firemní, národní" },
            { "BUSINESS_STATE", "BUSINESS_STATE - firemní, státní" },
            { "BUSINESS_UNION", "BUSINESS_UNION - firemní, unijní (DIČ v EU)" },
        };

        public static Dictionary<string, string> FedexDeclarationReasonValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "SOLD", "SOLD - prodej" },
            { "NOT_SOLD", "NOT_SOLD - nejde o prodej" },
            { "GIFT", "GIFT - dar" },
            { "SAMPLE", "SAMPLE - vzorek" },
            { "REPAIR_AND_RETURN", "REPAIR_AND_RETURN - oprava a vrácení" },
            { "PERSONAL_EFFECTS", "PERSONAL_EFFECTS - osobní věci" },
        };

        /// <summary>
        /// Levels 1 to 3. The label for 1 defers to the shipper's setting in its client zone.
        /// </summary>
        public static Dictionary<string, string> UPSRequireFullAgeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "1", "1 - podle nastavení dopravce v klientské zóně" },
            { "2", "2 - podpis dospělé osoby" },
            { "3", "3 - podpis dospělé osoby a ověření věku" },
        };

        /// <summary>
        /// The keys are months: 3, 6, 12 or 24.
        /// </summary>
        public static Dictionary<string, string> DHLSwapOptionValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "3", "3 měsíce" },
            { "6", "6 měsíců" },
            { "12", "12 měsíců" },
            { "24", "24 měsíců" },
        };

        /// <summary>
        /// The stored key carries the UL prefix, while the label is just the number; for example,
        /// choosing "5" stores "UL5". The keys run from UL1 to UL17.
        /// </summary>
        public static Dictionary<string, string> SPUlozitValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "UL1", "1" },
            { "UL2", "2" },
            { "UL3", "3" },
            { "UL4", "4" },
            { "UL5", "5" },
            { "UL6", "6" },
            { "UL7", "7" },
            { "UL8", "8" },
            { "UL9", "9" },
            { "UL10", "10" },
            { "UL11", "11" },
            { "UL12", "12" },
            { "UL13", "13" },
            { "UL14", "14" },
            { "UL15", "15" },
            { "UL16", "16" },
            { "UL17", "17" },
        };

        public static Dictionary<string, string> FedexServicesValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "DIRECT", "DIRECT - vyžadována služba Direct signature" },
            { "INDIRECT", "INDIRECT - vyžadována služba Indirect  signature" },
        };

        /// <summary>
        /// Only DAP, DDP and EXW carry explanations; the remaining codes are shown bare.
        /// </summary>
        public static Dictionary<string, string> DachserTermsOfTradeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "DAP", "DAP - přepravné hradí odesilatel, clo a DPH hradí příjemce" },
            { "DDP", "DDP - přepravné, clo a DPH hradí odesílatel" },
            { "EXW", "EXW - přepravné, clo a DPH hradí příjemce" },
            { "DAT", "DAT" },
            { "DAF", "DAF" },
            { "DD1", "DD1" },
            { "DD3", "DD3" },
            { "DD4", "DD4" },
            { "DD5", "DD5" },
        };

        public static Dictionary<string, string> SpringTermsOfTradeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "DDP", "DDP - přepravné, clo a DPH hradí odesílatel" },
            { "DDU", "DDU" },            
        };

        public static Dictionary<string, string> DBSchenkerTermsOfTradeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "EXW", "EXW - přepravné, clo a DPH hradí příjemce" },
            { "FCA", "FCA - Free Carrier" },
            { "CPT", "CPT - Carriage Paid To" },
            { "CIP", "CIP - Carriage Insurance Paid" },
            { "DAP", "DAP - Delivered At Place" },
            { "DDP", "DDP - Delivered Duty Paid" },
            { "DAT", "DAT - Delivered At Terminal" },
            { "CFR", "CFR - Cost and Freight" },
        };

        public static Dictionary<string, string> RabenTermsOfTradeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "DAP", "DAP - přepravné hradí odesilatel, clo a DPH hradí příjemce" },
            { "DDP", "DDP - přepravné, clo a DPH hradí odesílatel" },
            { "EXW", "EXW - přepravné, clo a DPH hradí příjemce" },
            { "DAT", "DAT" },
            { "FCA", "FCA - Free Carrier" },
            { "CPT", "CPT - Carriage Paid To" },
        };

        /// <summary>
        /// The numeric-string keys run from 1 to 14 and then jump to 20 and 21, so 15 to 19 have no
        /// entry.
        /// </summary>
        public static Dictionary<string, string> RabenServices = new Dictionary<string, string>()
        {
            { "", "" },
            { "1", "Hazardous materials, ambient temperature" },
            { "2", "Hazardous materials, controlled temperature +5°C" },
            { "3", "General cargo, ambient temperature" },
            { "4", "General cargo, controlled temperature +5°C" },
            { "5", "General cargo, controlled temperature +14°C" },
            { "6", "Frozen goods, controlled temperature -2°C" },
            { "7", "Frozen goods, controlled temperature -18°C" },
            { "8", "Frozen goods, controlled temperature -23°C" },
            { "9", "Chemical materials, ambient temperature" },
            { "10", "Chemical materials, controlled temperature +5°C" },
            { "11", "Food, ambient temperature" },
            { "12", "Food, controlled temperature +14°C" },
            { "13", "Food, controlled temperature +18°C" },
            { "14", "White goods" },
            { "20", "Vrácení dokumentů" },
            { "21", "Auto s čelem" },
        };


        /// <summary>
        /// The suffix includes its own leading underscore, so "x" plus the suffix gives
        /// "x_automaty" with no extra separator.
        /// </summary>
        public const string AUTOMATY_POSTFIX = "_automaty";

        public const string ZASILKOVNA_VYDEJNA_SERVICE_ID = "xxx";
        public const string ZASILKOVNA_VYDEJNA_SERVICE_NAME = "Výdejní pobočka";

        public static Dictionary<string, string> ZasilkovnaB2AServices = new Dictionary<string, string>()
        {
            { "CLAIM", "Claim assistant" },
            { "CLAIM_WITH_PASSWORD", "Claim assistant with password" },
        };

        /// <summary>
        /// Only "own" carries an explanation; "create" and "carrier" are shown as their bare keys.
        /// </summary>
        public static Dictionary<string, string> ZasilkovnaZpusobProcleniValues = new Dictionary<string, string>()
            {
                { "", "" },
                { "own", "own - vlastní celní prohlášení" },
                { "create", "create" },
                { "carrier", "carrier" },
            };

        /// <summary>
        /// The S, M and L labels give outer dimensions in centimetres, while PRINT and PACK have
        /// none.
        /// </summary>
        public static Dictionary<string, string> MagyarpostaSize = new Dictionary<string, string>()
        {
            { "", "" },
            { "S", "S - Small (31x7x25 cm)" },
            { "M", "M - Medium (50x16x31 cm)" },
            { "L", "L - Large (50x35x31 cm)" },
            { "PRINT", "PRINT" },
            { "PACK", "PACK" },
        };

        /// <summary>
        /// Delivery windows in 24-hour time. morning (08:00-12:00) overlaps earlyMorning
        /// (07:00-09:00) by one hour.
        /// </summary>
        public static Dictionary<string, string> MagyarpostaDeliveryTime = new Dictionary<string, string>()
        {
            { "", "" },
            { "earlyMorning", "earlyMorning - 07:00-09:00" },
            { "morning", "morning - 08:00-12:00" },
            { "afternoon", "afternoon - 12:00-16:00" },
            { "evening", "evening - 17:00-20:00" },
        };

        public static Dictionary<string, string> DHLFreightECTermsOfTradeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "CIP", "CIP" },
            { "CPT", "CPT" },
            { "DAP", "DAP" },
            { "DAT", "DAT" },
            { "DDP", "DDP" },
            { "EXW", "EXW" },
            { "FCA", "FCA" },            
        };

        /// <summary>
        /// The same month keys as DHLSwapOptionValues, but without the empty entry.
        /// </summary>
        public static Dictionary<string, string> DHLSwapOptionsValues = new Dictionary<string, string>()
        {
            { "3", "3 měsíce" },
            { "6", "6 měsíců" },
            { "12", "12 měsíců" },
            { "24", "24 měsíců" },
        };

        /// <summary>
        /// The payer keys are 1 to 3, and each label repeats its key.
        /// </summary>
        public static Dictionary<string, string> FofrPayerValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "1", "1 - objednatel" },
            { "2", "2 - odesílatel" },
            { "3", "3 - příjemce" },
        };

        public static Dictionary<string, string> GWTermsOfTradeValues = new Dictionary<string, string>()
        {
            { "", "" },
            { "DDU", "DDU - Delivery Duty Unpaid, nezaplacené dodací clo" },
            { "DDP", "DDP - Delivery Duty Paid, zaplacené dodací clo" },
            { "EXW", "EXW - přepravné, clo a DPH hradí příjemce" },
            { "DAP", "DAP - Delivered At Place, přepravné hradí odesílatel, clo a DPH hradí příjemce" },
        };

        /// <summary>
        /// Unlike most option tables here, this one has no empty key. It starts with DAP, and the
        /// remaining codes follow in alphabetical order from CFR.
        /// </summary>
        public static Dictionary<string, string> UPSTermsOfTradeValues = new Dictionary<string, string>()
        {
            { "DAP", "DAP: Delivered At Place" },
            { "CFR", "CFR: Cost and Freight" },
            { "CIF", "CIF: Cost Insurance and Freight" },
            { "CIP", "CIP: Carriage and Insurance Paid" },
            { "CPT", "CPT: Carriage Paid To" },
            { "DAF", "DAF: Delivered at Frontier" },
            { "DDP", "DDP: Delivery Duty Paid" },
            { "DDU", "DDU: Delivery Duty Unpaid" },
            { "DEQ", "DEQ: Delivered Ex Quay" },
            { "DES", "DES: Delivered Ex Ship" },
            { "EXW", "EXW: Ex Works" },
            { "FAS", "FAS: Free Alongside Ship" },
            { "FCA", "FCA: Free Carrier" },
            { "FOB", "FOB: Free On Board" }
        };

        public static List<string> ListOfPohodaMDBPasswords = new List<string> { "<POHODA_MDB_PASSWORD>" };

        public static List<string> ListOfPohodaSysPasswords = new List<string> { "<POHODA_SYS_PASSWORD>" };

        /// <summary>
        /// Display names keyed by DataSources constants.
        /// </summary>
        public static Dictionary<string, string> DataSourcesDict = new Dictionary<string, string>() { { DataSources.POHODA, "Pohoda" }, { DataSources.RETAILYS, "Retailys" }, { DataSources.FLEXIBEE, "FlexiBee" }, { DataSources.SHOPTET, "Shoptet" }, { DataSources.WEBY24, "Weby24" }, { DataSources.BASELINKER, "BaseLinker" }, { DataSources.MONEYS3, "Money S3" }, { DataSources.MONEYS4, "Money S4/S5" }, { DataSources.UPGATES, "Upgates" }, { DataSources.CYRILOR, "Cyrilor" }, { DataSources.CSV, "CSV" } };


        /// <summary>
        /// Lists the agendas offered for each data source, and every list ends with
        /// DbType.Individual. For example, SHOPTET allows Orders and Individual, while POHODA and
        /// FLEXIBEE also allow Invoices and Vydejky.
        /// </summary>
        public static Dictionary<string, List<DbType>> AvailableAgendasForDataSources = new Dictionary<string, List<DbType>>() { { DataSources.POHODA, new List<DbType>() { DbType.Orders, DbType.Invoices, DbType.Vydejky, DbType.Individual } }, { DataSources.FLEXIBEE, new List<DbType>() { DbType.Orders, DbType.Invoices, DbType.Vydejky, DbType.Individual } }, { DataSources.RETAILYS, new List<DbType>() { DbType.Orders, DbType.Individual } }, { DataSources.SHOPTET, new List<DbType>() { DbType.Orders, DbType.Individual } }, { DataSources.WEBY24, new List<DbType>() { DbType.Orders, DbType.Individual } }, { DataSources.CYRILOR, new List<DbType>() { DbType.Orders, DbType.Individual } }, { DataSources.BASELINKER, new List<DbType>() { DbType.Orders, DbType.Individual } }, { DataSources.MONEYS3, new List<DbType>() { DbType.Orders, DbType.Invoices, DbType.Individual } }, { DataSources.MONEYS4, new List<DbType>() { DbType.Orders, DbType.Invoices, DbType.Individual } }, { DataSources.UPGATES, new List<DbType>() { DbType.Orders, DbType.Individual } }, { DataSources.CSV, new List<DbType>() { DbType.Orders, DbType.Individual } } };

        /// <summary>
        /// Lower-case ids used as keys in the two tables above. Those tables can use these
        /// constants even though this class appears later in the file, because const values are
        /// fixed at compile time.
        /// </summary>
        public static class DataSources
        {
            public const string POHODA = "pohoda";
            public const string RETAILYS = "retailys";
            public const string FLEXIBEE = "flexibee";
            public const string SHOPTET = "shoptet";
            public const string WEBY24 = "weby24";
            public const string CYRILOR = "cyrilor";
            public const string UPGATES = "upgates";
            public const string BASELINKER = "baselinker";
            public const string MONEYS3 = "moneys3";
            public const string MONEYS4 = "moneys4";

            public const string CSV = "csv";
        }

        /// <summary>
        /// The keys are days back from today, where 0 means shipments sent today and 360 is the
        /// farthest option.
        /// </summary>
        public static Dictionary<string, string> AutomatDatesIntervalDict = new Dictionary<string, string>() { { "0", "0 = Zásilky odeslané dnes" }, { "1", "1 = Zásilky odeslané 1 den nazpět" }, { "2", "2 = Zásilky odeslané 2 dny nazpět" }, { "3", "3 = Zásilky odeslané 3 dny nazpět" }, { "4", "4 = Zásilky odeslané 4 dny nazpět" }, { "5", "5 = Zásilky odeslané 5 dní nazpět" }, { "6", "6 = Zásilky odeslané 6 dní nazpět" }, { "7", "7 = Zásilky odeslané 7 dní nazpět" }, { "14", "14 = Zásilky odeslané 14 dní nazpět" }, { "30", "30 = Zásilky odeslané 30 dní nazpět" }, { "60", "60 = Zásilky odeslané 60 dní nazpět" }, { "120", "120 = Zásilky odeslané 120 dní nazpět" }, { "360", "360 = Zásilky odeslané 360 dní nazpět" } };

        /// <summary>
        /// The same day-count keys as the table above, but counted from when shipments were
        /// created, and ending at 30.
        /// </summary>
        public static Dictionary<string, string> AutomatSendDataDatesIntervalDict = new Dictionary<string, string>() 
        { 
            { "0", "0 = Zásilky vytvořené dnes" }, 
            { "1", "1 = Zásilky vytvořené 1 den nazpět" }, 
            { "2", "2 = Zásilky vytvořené 2 dny nazpět" }, 
            { "3", "3 = Zásilky vytvořené 3 dny nazpět" }, 
            { "4", "4 = Zásilky vytvořené 4 dny nazpět" }, 
            { "5", "5 = Zásilky vytvořené 5 dní nazpět" }, 
            { "6", "6 = Zásilky vytvořené 6 dní nazpět" }, 
            { "7", "7 = Zásilky vytvořené 7 dní nazpět" }, 
            { "14", "14 = Zásilky vytvořené 14 dní nazpět" }, 
            { "30", "30 = Zásilky vytvořené 30 dní nazpět" }
        };

        /// <summary>
        /// 0 takes every unsent shipment, whether ticked or not in the main table, while 1 takes
        /// only the ticked ones.
        /// </summary>
        public static Dictionary<string, string> AutomatSendDataFilterDict = new Dictionary<string, string>() { { "0", "0 = Všechny neodeslané zásilky (zaškrtnuté i nezaškrtnuté v hlavní tabulce)" }, { "1", "1 = Neodeslané zásilky zaškrtnuté v hlavní tabulce" } };

        /// <summary>
        /// Unlike its neighbours this is static rather than const, so it is read at run time and
        /// can be reassigned.
        /// </summary>
        public static string AUTOMAT_ALL_SHIPPERS = "vsichni";

        /// <summary>
        /// The same comma as MultipleEansSeparator, kept as a constant of its own.
        /// </summary>
        public const char SERIAL_NUMBERS_SEPARATOR = ',';

        /// <summary>
        /// The keys come from PohodaIntNoteDataSources, declared further down; that order works
        /// because they are consts.
        /// </summary>
        public static Dictionary<string, string> PohodaIntNoteDataSourcesDict = new Dictionary<string, string>() { { PohodaIntNoteDataSources.INTNOTE, "Interní poznámka" }, { PohodaIntNoteDataSources.NOTE, "Poznámka" } };

        /// <summary>
        /// Ages 15 and 18, with no empty entry.
        /// </summary>
        public static Dictionary<string, string> PPLFullAgeMinimum = new Dictionary<string, string>()
        {
            { "15", "15+" },
            { "18", "18+" },
        };

        /// <summary>
        /// Size codes whose labels equal their keys, plus an empty entry.
        /// </summary>
        public static Dictionary<string, string> CPVelikostZasilky = new Dictionary<string, string>()
        {
            { "", "" },
            { "S", "S" },
            { "M", "M" },
            { "L", "L" },
            { "XL", "XL" },
        };

        /// <summary>
        /// The keys of PohodaIntNoteDataSourcesDict. The values are case-sensitive ids, "intNote"
        /// and "note", so "IntNote" would not match.
        /// </summary>
        public static class PohodaIntNoteDataSources
        {
            public const string INTNOTE = "intNote";
            public const string NOTE = "note";
        }
    }
}
