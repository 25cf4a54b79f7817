/*
 * Plain data classes for grid state, release details, news entries and automation settings. Only
 * ApplicationVersion has logic: it picks which of its two download links to offer from four
 * caller-supplied flags.
 */
using System;
using System.Collections.Generic;

namespace TalneZo
{
    public class ActualGridData
    {
        public string Profil { get; set; }
        public Db.DbType ActualDb { get; set; }
        public List<string> ListOfDoklady { get; set; }
        public ActualGridData() { } 
    }
    public class ApplicationVersion
    {
        public string Cislo { get; set; }

        public string Stazeni { get; set; }

        public string StazeniX64 { get; set; }

        public string Popis { get; set; }
        /// <summary>
        /// Returns Stazeni with an empty message when Windows64 is false, when StazeniX64 is blank,
        /// or when ZapisDoPohodyMdb is set while both AceX64 and Bezi64 are false. Otherwise it
        /// returns StazeniX64 with a note. Example: Windows64=true, ZapisDoPohodyMdb=true,
        /// AceX64=false and Bezi64=true skip every fallback, so the 64-bit link is returned.
        /// </summary>
        public (string Odkaz, string ExtraZprava) VyberInstalator (bool Windows64, bool ZapisDoPohodyMdb, bool AceX64, bool Bezi64)
        {
            if (!Windows64)
                return (Stazeni, "");

            if (String.IsNullOrWhiteSpace(StazeniX64))
                return (Stazeni, "");

            if (ZapisDoPohodyMdb && !AceX64 && !Bezi64)
                return (Stazeni, "");

            return (StazeniX64, "Nabízí se 64bitová verze aplikace.");
        }
    }
    class ApplicationNews
    {
        public int Start { get; set; }
        public int Lenght { get; set; }

        public byte Important { get; set; }

        public byte Display { get; set; }

        public string Link { get; set; }

        public string Text { get; set; }
    }

    public class Automaty2Settings
    { 
        public string ShipmentState { get; set; }
        public string ActionInterval { get; set; }
        public bool SendSMS { get; set; }
        public string SMSText { get; set; }
        public bool SendMail { get; set; }
        public string MailSubject { get; set; }
        public string MailBody { get; set; }
        public string MailFrom { get; set; }
        public string MailCC { get; set; }
        public bool Actions { get; set; }
        public bool ActionPohodaAttachPDFInvoice { get; set; }
        public bool ActionFlexiBeeAttachPDFInvoice { get; set; }
        public string AutomatShoptetOrderStatus { get; set; }
    }
}
