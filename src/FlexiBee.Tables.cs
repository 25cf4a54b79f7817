/*
 * Holds static lookup tables for the partial class: a not-found marker, day-interval choices with
 * display labels, column name lists for record queries, and two maps from shipment status codes to
 * Czech descriptions. Every field is public static and not readonly, so any code can replace or
 * mutate a table and every other user sees the change. Each is built once during type
 * initialization. A duplicate key in either dictionary initializer would make Add throw
 * ArgumentException there, and the type would then fail to initialize.
 */
using ClosedXML.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Authenticators;
using System.Collections.Generic;
using System.Net.Mail;
using System.Windows.Forms;
using Formatting = Newtonsoft.Json.Formatting;

namespace TalneZo
{
    public partial class FlexiBee
    {
        /// <summary>
        /// Plain string marker for an absent value; since it is not readonly, an assignment
        /// anywhere changes it for every comparison made against it.
        /// </summary>
        public static string NOT_FOUND = "NotFound";

        /// <summary>
        /// Keys are day counts stored as strings, each mapped to a Czech label; for example "7"
        /// reads as documents one week back. Only these seven keys exist, so a caller that parses a
        /// chosen key gets a value between 0 and 30.
        /// </summary>
        public static Dictionary<string, string> FlexiBeeDatesIntervalDict = new Dictionary<string, string>()
            {
                { "0", "Dnešní doklady" },
                { "1", "Včerejší a dnešní doklady" },
                { "2", "Doklady dva dny nazpět" },
                { "3", "Doklady tři dny nazpět" },
                { "7", "Doklady jeden týden nazpět" },
                { "14", "Doklady dva týdny nazpět" },
                { "30", "Doklady 30 dní nazpět" }
            };

        /// <summary>
        /// Entries are column names, and some use parenthesized lists to pick fields of nested
        /// records, nesting several levels deep as in cenik(...sklad-karty(...)). The three item
        /// collections repeat the same cenik sub-list, so a change to the requested price-list
        /// fields has to be copied into all three. They differ only slightly: skladovePolozky and
        /// polozkyFaktury add vyrobniCislaOk and vyrobniCislaVydana(kod), and polozkyFaktury alone
        /// adds sarze.
        /// </summary>
        public static List<string> DataColumnList = new List<string>
            {
                "id",
                "typDokl",
                "formaUhradyCis(formaUhrK)",
                "formaDopravy",
                "kontaktTel",
                "kontaktEmail",
                "kontaktJmeno",
                "mena",
                "faStat",
                "faPsc",
                "faMesto",
                "faUlice",
                "faNazev",
                "postovniShodna",
                "stat",
                "firma",
                "psc",
                "mesto",
                "ulice",
                "nazFirmy",
                "sumCelkemMen",
                "sumCelkem",
                "sumCelkemBezZalohMen",
                "sumCelkemBezZaloh",
                "zbyvaUhradit",
                "zbyvaUhraditMen",
                "popis",
                "datVyst",
                "varSym",
				"cisDosle",
                "cisObj",
                "kod",
                "balikPocet",
                "poznam",
                "uvodTxt",
                "doprava",
                "zakazka",
                "branchId",
                "stitky",
                "mistUrc(nazev,ulice,mesto,psc,stat,kontaktOsoba(tel,mobil,email,prijmeni,jmeno))",
                "polozkyObchDokladu(id,sklad,kod,nazev,nazevA,mj,mnozMj,eanKod,stornoPol,sumCelkemMen,sumCelkem,mnozBaleni,cenik(skladove,kodPlu,hmotMj,mjHmot(normalMjK),hmotObal,objem,nazev,sklad-karty(sklad,mistnost,regal,police),nomen,stat,baleniEan1,baleniEan2,baleniEan3,baleniEan4,baleniEan5,baleniMj1,baleniMj2,baleniMj3,baleniMj4,baleniMj5))",
                "skladovePolozky(id,sklad,kod,nazev,nazevA,mj,mnozMj,eanKod,stornoPol,sumCelkemMen,sumCelkem,mnozBaleni,vyrobniCislaOk,vyrobniCislaVydana(kod),cenik(skladove,kodPlu,hmotMj,mjHmot(normalMjK),hmotObal,objem,nazev,sklad-karty(sklad,mistnost,regal,police),nomen,stat,baleniEan1,baleniEan2,baleniEan3,baleniEan4,baleniEan5,baleniMj1,baleniMj2,baleniMj3,baleniMj4,baleniMj5))",
                "polozkyFaktury(id,sklad,kod,nazev,nazevA,mj,mnozMj,eanKod,stornoPol,sumCelkemMen,sumCelkem,mnozBaleni,sarze,vyrobniCislaOk,vyrobniCislaVydana(kod),cenik(skladove,kodPlu,hmotMj,mjHmot(normalMjK),hmotObal,objem,nazev,sklad-karty(sklad,mistnost,regal,police),nomen,stat,baleniEan1,baleniEan2,baleniEan3,baleniEan4,baleniEan5,baleniMj1,baleniMj2,baleniMj3,baleniMj4,baleniMj5))"
            };

        /// <summary>
        /// Columns selected when reading filter records, paired with their stored content and bean
        /// key.
        /// </summary>
        public static List<string> FiltrColumnList = new List<string>
            {
                "id",
                "nazev",
                "obsahFiltru",
                "beanKey"
            };

        /// <summary>
        /// Columns selected for issued invoice types: identifier, name and code.
        /// </summary>
        public static List<string> IssuedInvoicesTypesColumnList = new List<string>
            {
                "id",
                "nazev",
                "kod"
            };

        /// <summary>
        /// Each label ends with its status number in parentheses, ranging from -10 to 4, while
        /// BB_NEDEFINOVAN has no number.
        /// </summary>
        public static Dictionary<string, string> ArrOfTalralioLabels = new Dictionary<string, string>()
        {
            {"BB_DATA_PREDANA", "Data odeslána přepravci (-10)"},
            {"BB_NEPREDANO", "Zásilka zatím nebyla předána přepravci (-1)"},
            {"BB_NEDORUCENO", "Zásilka nebyla doručena - odmítnuto nebo chyba u přepravce (0)"},
            {"BB_DORUCENO", "Zásilka byla doručena (1)"},
            {"BB_DORUCOVANO", "Zásilka je doručována (2)"},
            {"BB_STORNO_ZASILKY", "Zásilka je stornována (3)"},
            {"BB_ZASILKA_VRACENA", "Zásilka byla vrácena zpět odesilateli (4)"},
            {"BB_NEDEFINOVAN", "Stav zásilky nedefinován"}
        };

        /// <summary>
        /// These numbers refine the first map's codes; for example 0.1 to 0.3 split undelivered
        /// status 0 by which party failed. Code 5 has no counterpart in the first map.
        /// </summary>
        public static Dictionary<string, string> ArrOfTalralioLabelsV2 = new Dictionary<string, string>()
        {
            {"BB_CHYBA_DOPRAVCE", "Zásilka nebyla doručena - chyba na straně dopravce (0.1)"},
            {"BB_CHYBA_PRIJEMCE", "Zásilka nebyla doručena - chyba na straně příjemce (0.2)"},
            {"BB_CHYBA_ODESILATEL", "Zásilka nebyla doručena - chyba na straně odesilatele (0.3)"},
            {"BB_VYZVEDNUTO_VYDEJ", "Zásilka byla vyzvednuta na výdejním místě (1.1)"},
            {"BB_DORUCENO_ADRESA", "Zásilka byla doručena na adresu (1.2)"},
            {"BB_PREDANO_DOPRAVCI", "Zásilka vyzvednuta u odesilatele (2.1)"},
            {"BB_NA_CESTE", "Zásilka je na cestě (2.2)"},
            {"BB_K_VYZVEDNUTI", "Zásilka je připravena k vyzvednutí (2.3)"},
            {"BB_ZPET_ODESILATELI", "Zásilka je na cestě zpět k odesilateli (2.4)"},
            {"BB_PREDANO_KONC_DOPR", "Zásilka předána koncovému dopravci (2.5)"},
            {"BB_STORNO_DOPRAVCE", "Zásilka je stornována ze strany dopravce (3.1)"},
            {"BB_STORNO_PRIJEMCE", "Zásilka je stornována ze strany příjemce (3.2)"},
            {"BB_STORNO_ODESILATEL", "Zásilka je stornována ze strany odesilatele (3.3)"},
            {"BB_DOBIRKA_PRIPSANA", "Dobírka byla připsána na účet odesilatele (5)"}
        };
    }
}
