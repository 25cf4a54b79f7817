/*
 * Lists, in code, every stored credential and how it is kept in the local database and in the
 * cloud database. Each entry pairs a settings path and a description with a storage mode for each
 * store, plus the field that holds the encrypted local form when there is one. The list is
 * read-only data with no lookup logic here.
 */
using System.Collections.Generic;

namespace TalneZo
{
    /// <summary>
    /// Everything here is static and built once when the class is first used; Vsechna is readonly
    /// as a reference, but its list and entries can still be changed.
    /// </summary>
    public static class SeznamTajemstvi
        {
        // Registr tajemstvi: deklarativni popis, kde ke kteremu tajemstvi najdu,
        // v jake podobe je uklada local databaze (settings/autority) vs cloud databaze (settings_cmds).
        public enum Ulozeni
        {
            /// <summary>
            /// In the list, Neuklada appears only in the cloud column of the final entry, which is
            /// kept on the local machine alone.
            /// </summary>
            Neuklada,      // tajemstvi v dane databazi nemam
            BezSifrovani,  // plaintext pole
            SimplerAes,    // sifrovano SimplerAes
            SimplerAesMongo, // sifrovano SimplerAesMongo
        }

        /// <summary>
        /// A plain holder with public mutable fields. The constructor copies the arguments one to
        /// one, and only Poznamka is optional, with null as its default.
        /// </summary>
        public class Tajemstvi
        {
            public string Cesta;                 // nazev v registry/okne "skupina[pole]"
            public string Popis;
            
            public Ulozeni Lokalne;              // v local databazi (settings/autority)
            public string LokalnePole;           // nazev pole v Settings pro sifrovanou verzi
            public Ulozeni Cloud;                // v cloud databazi (settings_cmds)
            public string Poznamka;              // spec. pripady (migrace apod.)

            public Tajemstvi(string cesta, string popis, Ulozeni lokalne, string lokalnePole, Ulozeni cloud, string poznamka = null)
            {
                Cesta = cesta;
                Popis = popis;
                Lokalne = lokalne;
                LokalnePole = lokalnePole;
                Cloud = cloud;
                Poznamka = poznamka;
            }
        }

        /// <summary>
        /// Holds 24 entries. Every entry stored locally with SimplerAes or SimplerAesMongo names a
        /// LokalnePole, and every entry stored locally as BezSifrovani passes null for it. The
        /// first eight entries use SimplerAesMongo in the cloud, the next fifteen use plain text
        /// there, and the last has no cloud copy. Paths come in two forms, "Group[field]" and
        /// "Group.Field", so code that resolves them must accept both. The SMS token entry names
        /// ApplicationTokenEncrypted as its local field, a property that SMS also declares.
        /// </summary>
        public static readonly List<Tajemstvi> Vsechna = new()
        {
            new Tajemstvi("BalikobotSettings[TxtBbApiKey]",                       "Balíkobot API klíč",           Ulozeni.SimplerAes,       "BalikobotSettings[bb_key_encrypted]",                       Ulozeni.SimplerAesMongo, "verze před 12/2021 šifrovaly přímo do původního klíče - čtení to pořád umí"),
            new Tajemstvi("PohodaSettings[txtPohodaPass]",                        "heslo Pohoda mServer",         Ulozeni.SimplerAes,       "PohodaSettings[pohoda_pass_encrypted]",                     Ulozeni.SimplerAesMongo, "verze před 12/2021 šifrovaly přímo do původního klíče - čtení to pořád umí"),
            new Tajemstvi("OtherSettings.PohodaSQL_SQLAutentifPass",               "heslo Pohoda SQL",             Ulozeni.BezSifrovani,    null,                                                        Ulozeni.SimplerAesMongo),
            new Tajemstvi("EmailSettings.SmtpPassword",                            "heslo SMTP",                   Ulozeni.SimplerAes,      "EmailSettings.SmtpPasswordEncrypted",                       Ulozeni.SimplerAesMongo),
            new Tajemstvi("SmsSettings.ApplicationToken",                         "token SMS brány",              Ulozeni.SimplerAes,      "SmsSettings.ApplicationTokenEncrypted",                     Ulozeni.SimplerAesMongo),
            new Tajemstvi("FlexiBee.Pass",                                         "heslo FlexiBee",               Ulozeni.BezSifrovani,    null,                                                        Ulozeni.SimplerAesMongo),
            new Tajemstvi("OtherSettings.AutomatShoptetPass",                      "heslo Shoptet (automaty)",     Ulozeni.BezSifrovani,    null,                                                        Ulozeni.SimplerAesMongo),
            new Tajemstvi("OtherSettings.AutomatFastcentrikPass",                  "heslo Fastcentrik (automaty)", Ulozeni.BezSifrovani,    null,                                                        Ulozeni.SimplerAesMongo),
            new Tajemstvi("Shoptet.Pass",                                          "heslo Shoptet",                Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("Retailys.Pass",                                         "heslo Retailys",               Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("Retailys.Token",                                        "token Retailys",               Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("Weby24.Pass",                                           "heslo Weby24",                 Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("Weby24.CustomerKey",                                    "zákaznický klíč Weby24",       Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("Cyrilor.APIPass",                                        "heslo Cyrilor API",             Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("Cyrilor.AccessToken",                                    "token Cyrilor",                 Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("BaseLinker.AccessToken",                                "token BaseLinker",             Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("MoneyS3.ClientSecret",                                  "client secret Money S3",       Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("MoneyS3.AccessToken",                                   "access token Money S3",        Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("MoneyS4.ClientSecret",                                  "client secret Money S4",       Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("MoneyS4.AccessToken",                                   "access token Money S4",        Ulozeni.BezSifrovani,    null,                                                        Ulozeni.BezSifrovani),
            new Tajemstvi("Upgates.APIUser",                                       "API uživatel Upgates",         Ulozeni.SimplerAes,      "Upgates.APIUserEncryptedAes",                               Ulozeni.BezSifrovani),
            new Tajemstvi("Upgates.APIPass",                                       "API klíč Upgates",             Ulozeni.SimplerAes,      "Upgates.APIPassEncryptedAes",                               Ulozeni.BezSifrovani),
            new Tajemstvi("Upgates.PairingCode",                                   "párovací kód Upgates",         Ulozeni.SimplerAes,      "Upgates.PairingCodeEncryptedAes",                           Ulozeni.BezSifrovani),
            new Tajemstvi("SettingsLocal.CloudUserPass",                            "heslo k cloudové databázi",    Ulozeni.SimplerAesMongo, "SettingsLocal.CloudUserPassEncrypted",                      Ulozeni.Neuklada, "jen v lokálním nastavení počítače, šifruje SettingsLocal"),
        };
    }
}
