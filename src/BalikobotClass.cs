/*
 * Builds lists of shipper codes and option-service codes by reading the values of public fields on
 * Balikobot whose names start with a given prefix. It also turns a shipper's key-to-name service
 * map into a list of string dictionaries. Each dictionary marks whether the service is a branch
 * and whether branches are downloaded for it, and can carry a country code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Security.Policy;
using System.Timers;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using static TalneZo.Balikobot;

namespace TalneZo
{
    public partial class Balikobot
    {
        /// <summary>
        /// Výběr přepravce, na kterého se tato dokumentace vztahuje. Pro podane zásilky se údaj shipper vrací v response z API.
        /// </summary>
        public List<string> GetShippers()
        {
            List<string> vysl = new List<string>();
            // GetFields() with no arguments returns only public fields, and reflection does not
            // promise any particular order, so callers should not rely on the order of the list.
            foreach (FieldInfo itemFi in typeof(Balikobot).GetFields())
            {
                // The length check comes before Substring so that names shorter than the prefix
                // are skipped rather than throwing.
                if (itemFi.Name.Length >= 8 && itemFi.Name.Substring(0, 8).Equals("SHIPPER_"))
                {
                    // Passing null as the target reads the field as static.
                    object value = itemFi.GetValue(null);
                    vysl.Add(value.ToString());
                }
            }
            return vysl;
        }

        /// <summary>
        /// Seznam aktualne podporovanych sluzeb
        /// </summary>
        public List<string> GetOptionServices()
        {
            List<string> vysl = new List<string>();
            foreach (FieldInfo itemFi in typeof(Balikobot).GetFields())
            {
                // The prefix is 16 characters long, so the length guard and the Substring length
                // must stay 16 if the prefix changes.
                if (itemFi.Name.Length >= 16 && itemFi.Name.Substring(0, 16).Equals("OPTION_SERVICES_"))
                {
                    object value = itemFi.GetValue(null);
                    vysl.Add(value.ToString());
                }
            }
            return vysl;
        }

        /// <param name="shipper">id shipper-e, napr. cpost</param>
        /// <param name="services">sluzba klic:nazev</param>
        /// <param name="markBranchAsService">musi byt true, pokud se jedna o pobočku, tak aby se pro ni zobrazovalo v this.ListBranch</param>
        /// <param name="ZasilkovnaBranchesCountries">key je idSluzba (100880) a hodnota je zkratka zeme</param>
        private List<Dictionary<string, string>> ConvertServicesArray(string shipper, Dictionary<string, string> services, bool markBranchAsService, Dictionary<string, string> ZasilkovnaBranchesCountries = null)
        {
            List<Dictionary<string, string>> vysl = new List<Dictionary<string, string>>();
            foreach (KeyValuePair<string, string> item in services)
            {
                // For Zasilkovna (case-insensitive) every service passes and SERVICES_AVAILABLE is
                // never looked up, because || short-circuits; for other shippers the key must be
                // listed there.
                if (shipper.Equals(Balikobot.SHIPPER_ZASILKOVNA, StringComparison.OrdinalIgnoreCase) || SERVICES_AVAILABLE[shipper].Contains(item.Key))
                {
                    Dictionary<string, string> temp = new Dictionary<string, string>();
                    temp["id"] = item.Key;
                    temp["name"] = item.Value;
                    // Flags are stored as the strings "true"/"false", since the dictionary holds
                    // only strings.
                    if (markBranchAsService)
                    {
                        temp["branch"] = "true";
                    }
                    else
                    {
                        temp["branch"] = "false";
                    }
                    temp[Balikobot.SLUZBA_KLIC_POBOCKY] = StahovatPobockyProSluzbu(shipper, item.Key) ? "true" : "false";
                    // With a map entry "100880" → "CZ", the service with id "100880" gets country
                    // "CZ"; ids not in the map get no country key.
                    if (ZasilkovnaBranchesCountries != null && ZasilkovnaBranchesCountries.Count() > 0)
                    {
                        if(ZasilkovnaBranchesCountries.ContainsKey(temp["id"]))
                            temp["country"] = ZasilkovnaBranchesCountries[temp["id"]];
                    }
                    vysl.Add(temp);
                }
            }
            // An empty services map, or one with no allowed keys, returns an empty list.
            return vysl;
        }
    }
}
