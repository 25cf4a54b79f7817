/*
 * Holds one ADR dangerous-goods line item and the static helpers that move such items between a
 * WinForms DataGridView and a JSON array sent to a shipper. Per-shipper field lists in
 * ListOfAdrUnitProperties drive each step: CreateAdrDataColumns builds one column per listed
 * field, FillDataIntoGrid loads items into rows and binds the combo lists, ReadDataFromGrid turns
 * rows back into items and adds code and shipping name from the shipper's lookup data, and
 * MakeJsonFromAdrUnitsData emits only the listed fields. The string constants serve both as JSON
 * property names and as grid column names, so the fill and read steps find a column only if its
 * Name equals the constant. Columns must exist before rows are filled or read, because every fill
 * and read step checks for a matching column and silently skips any that is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace TalneZo
{
    // trida definujici adr jednotku
    public class AdrUnit
    {

        // pro komunikaci s API
        // UN číslo
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_un")]
        public string AdrUn { get; set; }

        // počet kusů balení (uzavřená přepravní jednotka)
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_pieces_count")]
        public int AdrPiecesCount { get; set; }

        /// <summary>
        /// Gross weight in the unit chosen by AdrWeightType. MakeJsonFromAdrUnitsData sends it as a
        /// number under adr_weight, and it also writes this same value under adr_net_weight when a
        /// shipper lists that field, so AdrNetWeight itself never reaches the JSON. A blank or
        /// unparsable grid cell reads back as 0 and is then sent as 0 rather than omitted.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_weight")]
        public float AdrWeight { get; set; }

        // vyplňte pouze pokud se liší od hrubé hmotnosti, hmotnost zboží v kg (čistá váha zboží)
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_net_weight")]
        public float AdrNetWeight { get; set; }

        /// <summary>
        /// Volume, read from and written to a float column. It is emitted as a number, zero
        /// included, only for shippers whose list contains adr_volume.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_volume")]
        public float AdrVolume { get; set; }

        /// <summary>
        /// No grid column holds this value. ReadDataFromGrid sets it from the name field of the
        /// shipper's AdrUnits entry whose id equals AdrUn. It stays an empty string when the
        /// shipper has no lookup data and becomes null when lookup data exists but no entry
        /// matches. JSON gets it only when it is non-empty.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_shipping_name")]
        public string AdrShippingName { get; set; }

        /// <summary>
        /// Key of the item chosen in the manipulation-unit combo, whose list comes from
        /// Functions.GetAdrMuDictionary for the shipper and service. For one shipper key,
        /// MakeJsonFromAdrUnitsData strips Mu.ADR_MU_PREFIX from the value before sending it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_manipulation_unit")]
        public string AdrManipulationUnit { get; set; }

        /// <summary>
        /// Filled only by ReadDataFromGrid from the code field of the matching AdrUnits entry, so
        /// units built elsewhere carry whatever the caller set. It must never be emitted for a
        /// shipper whose UN value is written under adr_code, because JObject.Add throws on a second
        /// property with the same name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_code")]
        public string AdrCode { get; set; }

        /// <summary>
        /// Expected to be one of the keys of AdrWeightTypeDict. A stored value that is not a key
        /// loads as an unselected cell, because FillAdrComboboxWithItems only preselects dictionary
        /// keys, and that cell then reads back as null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_weight_type")]
        public string AdrWeightType { get; set; }

        /// <summary>
        /// Expected to be one of the keys of AdrLabelTypeDict. Any other stored text is not
        /// preselected when the grid is loaded, and it reads back as null unless the user picks a
        /// value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_label_type")]
        public string AdrLabelType { get; set; }

        /// <summary>
        /// Expected to be one of the keys of AdrPackageGroupTypeDict. It is sent only when
        /// non-empty, so an unselected combo leaves adr_package_group out of the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_package_group")]
        public string AdrPackageGroup { get; set; }

        /// <summary>
        /// Sent as the string returned by Functions.ConvertBoolToString. Every listing shipper
        /// except one sends it even when false. The shipper handled by the special quantity branch
        /// in MakeJsonFromAdrUnitsData sends it only when it is true.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_limited_quantity")]
        public bool AdrLimitedQuantity { get; set; }

        /// <summary>
        /// Only one shipper list contains adr_excepted_quantity, and that shipper sends it only
        /// when true. It maps to a different JSON key than AdrExemptedQuantity and
        /// AdrExpectedQuantities, so the three flags cannot be swapped for one another.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_excepted_quantity")]
        public bool AdrExceptedQuantity { get; set; }

        /// <summary>
        /// No current shipper list contains adr_hazardous. No column is built for it and it never
        /// reaches the JSON until a list adds that key; reading without a column gives false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_hazardous")]
        public bool AdrHazardous { get; set; }

        /// <summary>
        /// Like AdrHazardous, it appears in a grid or in JSON only after a shipper list gains the
        /// adr_batteries key. That key is distinct from the separate adr_battery constant, and only
        /// adr_batteries is tested here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_batteries")]
        public bool AdrBatteries { get; set; }

        /// <summary>
        /// If this is empty in the grid and the shipper lists adr_name, ReadDataFromGrid fills it
        /// from the looked-up shipping name, passed through Functions.TruncateString with a limit
        /// of 100. Text typed in the grid always takes precedence.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_name")]
        public string AdrName { get; set; }

        /// <summary>
        /// Gets the same shipping-name text as AdrName when empty, with the same limit of 100. No
        /// separate English source is consulted.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_name_en")]
        public string AdrNameEn { get; set; }

        /// <summary>
        /// Free text from a text column. It is sent only when non-empty; a null cell reads back as
        /// null and an absent column as an empty string.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_technical_name")]
        public string AdrTechnicalName { get; set; }

        /// <summary>
        /// Typed into a column limited to 256 characters of input. It is sent only when non-empty,
        /// so leaving it blank omits adr_chemical_name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_chemical_name")]
        public string AdrChemicalName { get; set; }

        /// <summary>
        /// Free-text description, sent only when non-empty and only for shippers whose list
        /// contains adr_description.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_description")]
        public string AdrDescription { get; set; }

        /// <summary>
        /// A float, so a blank cell reads as 0. Unlike the string fields, it is emitted as a number
        /// whenever listed, zero included.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_quantity")]
        public float AdrQuantity { get; set; }

        /// <summary>
        /// Separate from AdrExceptedQuantity despite the similar meaning; it uses the
        /// adr_exempted_quantity key and is sent, even when false, by shippers that list it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_exempted_quantity")]
        public bool AdrExemptedQuantity { get; set; }

        /// <summary>
        /// Checkbox flag, sent as a converted string whenever the shipper lists adr_is_empty, false
        /// included.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_is_empty")]
        public bool AdrIsEmpty { get; set; }                

        /// <summary>
        /// Checkbox flag, sent as a converted string even when false by each shipper whose list
        /// contains it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_environmental_indicator")]
        public bool AdrEnvironmentalIndicator { get; set; }
       
        /// <summary>
        /// String code, sent only when non-empty and only by shippers whose list contains
        /// adr_eu_waste_code.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_eu_waste_code")]
        public string AdrEuWasteCode { get; set; }

        /// <summary>
        /// String sent only when non-empty. It is typed as free text; nothing here validates its
        /// format.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_special_provision")]
        public string AdrSpecialProvision { get; set; }

        /// <summary>
        /// String sent only when non-empty. The column is a plain text column with no list of
        /// allowed values.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_tunnel_code")]
        public string AdrTunnelCode { get; set; }

        /// <summary>
        /// Checkbox flag, sent as a converted string even when false by each shipper whose list
        /// contains it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_marine_pollutant")]
        public bool AdrMarinePollutant { get; set; }

        /// <summary>
        /// Checkbox flag, sent as a converted string, false included, whenever the shipper lists
        /// adr_waste.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_waste")]
        public bool AdrWaste { get; set; }

        // ADR 3.5.5.1.2 – odkaz LQ*
        // speciální ustanovení	37608
        // téměř všichni to nechtějí, 
        // při jeho zadání PPL nastaví na systémové straně příslušné identifikátory pro český poštovní úřad
        // takže nevyplňovat
        [Newtonsoft.Json.JsonProperty(PropertyName = "adr_expected_quantities")]
        public bool AdrExpectedQuantities { get; set; }

        

        // adr_un
        public const string adr_un = "adr_un";
        // adr_code
        public const string adr_code = "adr_code";
        // adr_manipulation_unit - ADR manipulační jednotka
        public const string adr_manipulation_unit = "adr_manipulation_unit";
        // adr_shipping_name
        public const string adr_shipping_name = "adr_shipping_name";
        // adr_net_weight
        public const string adr_net_weight = "adr_net_weight";
        // adr_weight
        public const string adr_weight = "adr_weight";
        // adr_weight_type
        public const string adr_weight_type = "adr_weight_type";
        // adr_label_type
        public const string adr_label_type = "adr_label_type";
        // adr_pieces_count
        public const string adr_pieces_count = "adr_pieces_count";
        // adr_volume
        public const string adr_volume = "adr_volume";
        // adr_package_group
        public const string adr_package_group = "adr_package_group";
        // adr_limited_quantity
        public const string adr_limited_quantity = "adr_limited_quantity";
        // adr_excepted_quantity
        public const string adr_excepted_quantity = "adr_excepted_quantity";
        // adr_hazardous
        public const string adr_hazardous = "adr_hazardous";
        // adr_batteries
        public const string adr_batteries = "adr_batteries";
        // adr_name
        public const string adr_name = "adr_name";
        // adr_name_en
        public const string adr_name_en = "adr_name_en";
        // adr_description
        public const string adr_description = "adr_description";
        // adr_quantity
        public const string adr_quantity = "adr_quantity";

        // adr_exempted_quantity
        public const string adr_exempted_quantity = "adr_exempted_quantity";
        // adr_is_empty
        public const string adr_is_empty = "adr_is_empty";
        // adr_technical_name
        public const string adr_technical_name = "adr_technical_name";
        // adr_chemical_name
        public const string adr_chemical_name = "adr_chemical_name";
        // adr_environmental_indicator
        public const string adr_environmental_indicator = "adr_environmental_indicator";
        // adr_eu_waste_code
        public const string adr_eu_waste_code = "adr_eu_waste_code";
        // adr_marine_pollutant
        public const string adr_marine_pollutant = "adr_marine_pollutant";
        // adr_special_provision
        public const string adr_special_provision = "adr_special_provision";
        // adr_tunnel_code
        public const string adr_tunnel_code = "adr_tunnel_code";
        // adr_waste
        public const string adr_waste = "adr_waste";
        // adr_expected_quantities
        public const string adr_expected_quantities = "adr_expected_quantities";
        // adr_regulation
        public const string adr_regulation = "adr_regulation";
        // adr_accessibility
        public const string adr_accessibility = "adr_accessibility";
        // adr_cargo_aircraft
        public const string adr_cargo_aircraft = "adr_cargo_aircraft";
        // adr_battery
        public const string adr_battery = "adr_battery";
        // adr_other
        public const string adr_other = "adr_other";
        // adr_reportable_quantities
        public const string adr_reportable_quantities = "adr_reportable_quantities";
        // adr_small_quantity
        public const string adr_small_quantity = "adr_small_quantity";

        /// <summary>
        /// Keys read from each dictionary in a shipper's AdrUnits list: id is compared with the
        /// selected UN key, code supplies AdrCode, and name supplies AdrShippingName.
        /// </summary>
        public const string adr_id_key = "id";
        /// <summary>
        /// An entry lacking a non-empty code is skipped by the filter, so AdrCode comes from the
        /// first entry that has both a matching id and a code.
        /// </summary>
        public const string adr_code_key = "code";
        /// <summary>
        /// Read the same way as the code key: the first entry with a matching id and a non-empty
        /// name wins, and FirstOrDefault gives null when none qualifies.
        /// </summary>
        public const string adr_name_key = "name";
        

        // dictionaries vytvořeny pro combo boxes
        public static Dictionary<string, string> AdrWeightTypeDict = new Dictionary<string, string> { { "KGS", "KGS" }, { "LBS", "LBS" }, { "LITER", "LITER" } };
        /// <summary>
        /// Keys and values are identical, so the combo shows the same text it stores. A new entry
        /// becomes selectable and preselectable on load without any other change.
        /// </summary>
        public static Dictionary<string, string> AdrPackageGroupTypeDict = new Dictionary<string, string> { { "I", "I" }, { "II", "II" }, { "III", "III" }, { "NA", "NA" } };
        /// <summary>
        /// Each key doubles as the stored value and the displayed text. A stored label type that is
        /// not one of these keys loads as an unselected cell.
        /// </summary>
        public static Dictionary<string, string> AdrLabelTypeDict = new Dictionary<string, string> {
            {"LN_1", "LN_1" },
            {"LN_1_4","LN_1_4" },
            {"LN_2_1","LN_2_1" },
            {"LN_2_2","LN_2_2" },
            {"LN_2_3","LN_2_3" },
            {"LN_3","LN_3" },
            {"LN_4_1","LN_4_1" },
            {"LN_4_2","LN_4_2" },
            {"LN_4_3","LN_4_3" },
            {"LN_5_1","LN_5_1" },
            {"LN_5_2","LN_5_2" },
            {"LN_6_1","LN_6_1" },
            {"LN_6_2","LN_6_2" },
            {"LN_7","LN_7" },
            {"LN_8","LN_8" },
            {"LN_9","LN_9" },
            {"LN_LQ","LN_LQ" },
        };

        // definice pro jednotlivé shipper a které položky pro ně budou vyplňovány
        private static readonly List<string> AdrPoleDbSchenkera =
            new List<string>(new string[]
            {
                adr_un, adr_code, adr_pieces_count, adr_weight, adr_weight_type, adr_label_type, adr_manipulation_unit, adr_shipping_name,
                adr_package_group, adr_technical_name, adr_limited_quantity, adr_expected_quantities, adr_marine_pollutant, adr_waste,
                adr_eu_waste_code, adr_special_provision, adr_tunnel_code
            });

        /// <summary>
        /// Keyed by shipper code, with exact, case-sensitive lookup through the default comparer. A
        /// shipper's list decides which columns CreateAdrDataColumns builds and which fields
        /// MakeJsonFromAdrUnitsData emits. The order inside a list has no effect, because both
        /// methods test membership in their own fixed sequence. Two keys share one list instance,
        /// so changing that list at runtime changes both. ReadDataFromGrid indexes this dictionary
        /// directly, so every shipper code used with the grid must be a key here.
        /// </summary>
        public static Dictionary<string, List<string>> ListOfAdrUnitProperties = new Dictionary<string, List<string>>
        {
            { "toptrans", new List<string>(new string[] { adr_un, adr_pieces_count, adr_weight, adr_volume }) },
            { "dhl", new List<string>(new string[] { adr_un, adr_code, adr_weight, adr_shipping_name }) },
            { "fofr", new List<string>(new string[] { adr_un}) },
            { "dachser", new List<string>(new string[]
                {
                    adr_un, adr_pieces_count, adr_weight, adr_manipulation_unit, adr_name, adr_name_en, adr_technical_name,
                    adr_limited_quantity, adr_excepted_quantity, adr_environmental_indicator
                })
            },
            { "raben", new List<string>(new string[]
                {
                    adr_un, adr_pieces_count, adr_weight, adr_volume, adr_manipulation_unit, adr_limited_quantity
                })
            },
            { "dsv", AdrPoleDbSchenkera },
            { "dbschenker", AdrPoleDbSchenkera },
            { "dhlfreightec", new List<string>(new string[] { adr_un, adr_weight, adr_pieces_count, adr_description, adr_quantity, adr_manipulation_unit,
                adr_package_group, adr_limited_quantity, adr_exempted_quantity, adr_is_empty, adr_environmental_indicator, adr_chemical_name
            }) }
        };

        // vlozeni hodnoty od kontroly adr do datagridu
        private static void FillOneCellWithValue(DataGridView dgw, int row, string colName, object value)
        {
            // Writes only when the column exists and the value is non-null. Boxed numbers are
            // never null, so in practice only null strings are skipped and the cell keeps its
            // current content. The cell must be a DataGridViewTextBoxCell; any other cell type
            // makes the cast throw.
            if (dgw.Columns.Contains(colName) && value != null)
            {
                ((DataGridViewTextBoxCell)dgw[colName, row]).Value = value;
            }
        }

        // vlozeni hodnoty od kontroly adr do datagridu
        private static void FillCheckBoxCellWithValue(DataGridView dgw, int row, string colName, object value)
        {
            // Same rule as FillOneCellWithValue, but the cell must be a DataGridViewCheckBoxCell.
            // Callers pass boxed bools, which are never null, so the value is always written when
            // the column exists.
            if (dgw.Columns.Contains(colName) && value != null)
            {
                ((DataGridViewCheckBoxCell)dgw[colName, row]).Value = value;
            }
        }

        // dokud je volán správně vrací položky správně
        public static dynamic GetValueFromCell(DataGridView dgw, int row, string colName, Type type)
        {
            // The result is boxed and typed as dynamic, so callers can assign it directly to int,
            // float, bool or string locals. A type outside the handled set returns null.
            object retVal = null;

            // A missing column and a negative row both fall to the defaults in the else branch. A
            // row index past the end is not checked here; the grid indexer throws for it, so
            // callers must pass a valid row.
            if (dgw.Columns.Contains(colName) && row >= 0)
            {
                if (type == typeof(int))
                {
                    // A null cell value becomes a null string, which TryParse rejects. For
                    // example, "7" gives 7, while "7.5", "" or null fails int.TryParse and gives
                    // 0, so the result cannot show whether a cell was empty.
                    if (int.TryParse(((DataGridViewTextBoxCell)dgw[colName, row]).Value?.ToString(), out int sendInt))
                    {
                        retVal = sendInt;
                    }
                    else
                    {
                        retVal = 0;
                    }
                }
                else if (type == typeof(float))
                {
                    // float.TryParse uses the current culture's number format, so the decimal
                    // separator typed or stored must match that culture. Text that fails to parse
                    // gives 0.0F, the same as an empty cell.
                    if (float.TryParse(((DataGridViewTextBoxCell)dgw[colName, row]).Value?.ToString(), out float sendFloat))
                    {
                        retVal = sendFloat;
                    }
                    else
                    {
                        retVal = 0.0F;
                    }
                }
                else if (type == typeof(DateTime))
                {
                    // No ADR field is read as DateTime in this class; the branch returns
                    // DateTime.MinValue when the text does not parse.
                    if (DateTime.TryParse(((DataGridViewTextBoxCell)dgw[colName, row]).Value?.ToString(), out DateTime sendDate))
                    {
                        retVal = sendDate;
                    }
                    else
                    {
                        retVal = DateTime.MinValue;
                    }
                }
                else if (type == typeof(bool))
                {
                    // Checkbox values turn into "True" or "False", which bool.TryParse accepts in
                    // any letter case. An untouched cell with a null value reads as false. This
                    // branch requires a DataGridViewCheckBoxCell.
                    if (bool.TryParse(((DataGridViewCheckBoxCell)dgw[colName, row]).Value?.ToString(), out bool sendBool))
                    {
                        retVal = sendBool;
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else if (type == typeof(string))
                {
                    // Unlike the numeric branches, a null cell value stays null here, while a
                    // missing column gives "" below. Callers test with string.IsNullOrEmpty, so
                    // both count as empty.
                    retVal = ((DataGridViewTextBoxCell)dgw[colName, row]).Value?.ToString();
                }
                if (type == typeof(DataGridViewComboBoxCell))
                {
                    // Returns the cell's Value as text; for combos bound by
                    // FillAdrComboboxWithItems that is the Key of the chosen pair, and it is null
                    // when nothing is selected.
                    retVal = ((DataGridViewComboBoxCell)dgw[colName, row]).Value?.ToString();
                }
            }
            else // nefunguje pokud se tam má dostat null
            {
                // These defaults match the parse-failure values above, except that string and
                // combo requests get "" here instead of a possible null.
                if (type == typeof(int))
                {
                    retVal = 0;
                }
                else if (type == typeof(float))
                {
                    retVal = 0.0F;
                }
                else if (type == typeof(DateTime))
                {
                    retVal = DateTime.MinValue;
                }
                else if (type == typeof(bool))
                {
                    retVal = false;
                }
                else if (type == typeof(string) || type == typeof(DataGridViewComboBoxCell))
                {
                    // An empty string, so a missing column is never reported as null for text and
                    // combo requests.
                    retVal = "";
                }
            }
            // Still null only when the requested type matched none of the branches.
            return retVal;
        }

        /// <summary>
        /// Returns null, not an empty array, when the list has no items, the shipper is null or
        /// empty, or the shipper is not a key of ListOfAdrUnitProperties. The list itself must not
        /// be null, because Count() is called on it first. In every other case the result is an
        /// array, which may be empty.
        /// </summary>
        public static JArray MakeJsonFromAdrUnitsData(List<AdrUnit> ListofAdrData, string shipper)
        {
            JArray locAdrUnits = null;

            // The conditions are evaluated in order, so an empty shipper string is rejected before
            // the dictionary lookup.
            if (ListofAdrData.Count() > 0 && !string.IsNullOrEmpty(shipper) && ListOfAdrUnitProperties.ContainsKey(shipper))
            {
                List<JObject> adr_list = new List<JObject>();

                // The same list drives every membership test below, so adding a key to a shipper's
                // list is enough to emit that field, as long as a block for that key exists here.
                List<string> CurList = ListOfAdrUnitProperties[shipper];

                foreach (AdrUnit AdrData in ListofAdrData)
                {
                    // A fresh object per unit. Properties are added with JObject.Add, which throws
                    // on a duplicate name, so each property name may be added at most once per
                    // unit.
                    JObject adr_data = new JObject();

                    // Every other field sits inside this block. A unit whose UN value is null or
                    // empty therefore produces an empty object, which the HasValues check drops.
                    // Every current shipper list contains adr_un, so in practice only the UN value
                    // decides this.
                    if (CurList.Contains(adr_un) && !string.IsNullOrEmpty(AdrData.AdrUn))
                    {                        
                        //toptrans use this column for ADR(number)->code
                        if (shipper.Equals("dachser") || shipper.Equals("raben") || 
                            shipper.Equals("dhlfreightec") || shipper.Equals("toptrans") || shipper.Equals("fofr"))
                        {
                            // For these five shipper keys the UN value goes out under the adr_code
                            // property name. None of their lists contains adr_code, which keeps
                            // the adr_code Add below from colliding with this one.
                            adr_data.Add(adr_code, AdrData.AdrUn);
                        }
                        else
                        {
                            // Every other shipper receives the UN value under adr_un.
                            adr_data.Add(adr_un, AdrData.AdrUn);
                        }
                    
                        // With the current lists this runs only for shippers outside the five-key
                        // branch above. AdrCode comes from the lookup in ReadDataFromGrid; when no
                        // entry matched it is null and the property is skipped.
                        if (CurList.Contains(adr_code) && !string.IsNullOrEmpty(AdrData.AdrCode))
                        {
                            adr_data.Add(adr_code, AdrData.AdrCode);
                        }
                        // Numbers are added even when they are zero, so a blank or unparsable grid
                        // cell is sent as 0 rather than left out.
                        if (CurList.Contains(adr_pieces_count))
                        {
                            adr_data.Add(adr_pieces_count, AdrData.AdrPiecesCount);
                        }
                        // The gross weight is sent whenever listed, including 0.
                        if (CurList.Contains(adr_weight))
                        {
                            adr_data.Add(adr_weight, AdrData.AdrWeight);
                        }
                        // No current list contains adr_net_weight. If one gains it, this property
                        // carries the gross AdrWeight value, and AdrNetWeight is still never
                        // serialized.
                        if (CurList.Contains(adr_net_weight))
                        {
                            // v excelu je jen weight
                            adr_data.Add(adr_net_weight, AdrData.AdrWeight);
                        }
                        // The volume is sent whenever listed, including 0.
                        if (CurList.Contains(adr_volume))
                        {
                            adr_data.Add(adr_volume, AdrData.AdrVolume);
                        }
                        // Skipped when no manipulation unit was chosen. The prefix stripping
                        // further down relies on this property being present only when it was
                        // added here.
                        if (CurList.Contains(adr_manipulation_unit) && !string.IsNullOrEmpty(AdrData.AdrManipulationUnit))
                        {
                            adr_data.Add(adr_manipulation_unit, AdrData.AdrManipulationUnit);
                        }
                        if (CurList.Contains(adr_shipping_name) && !string.IsNullOrEmpty(AdrData.AdrShippingName))
                        {
                            adr_data.Add(adr_shipping_name, AdrData.AdrShippingName);
                        }
              
                        // Sent only when non-empty, so an unselected weight-type combo omits the
                        // key.
                        if (CurList.Contains(adr_weight_type) && !string.IsNullOrEmpty(AdrData.AdrWeightType))
                        {
                            adr_data.Add(adr_weight_type, AdrData.AdrWeightType);
                        }
                        // Sent only when non-empty, so an unselected label-type combo omits the
                        // key.
                        if (CurList.Contains(adr_label_type) && !string.IsNullOrEmpty(AdrData.AdrLabelType))
                        {
                            adr_data.Add(adr_label_type, AdrData.AdrLabelType);
                        }

                        // Sent only when non-empty, so an unselected package-group combo omits the
                        // key.
                        if (CurList.Contains(adr_package_group) && !string.IsNullOrEmpty(AdrData.AdrPackageGroup))
                        {
                            adr_data.Add(adr_package_group, AdrData.AdrPackageGroup);
                        }
                        // One shipper gets a special quantity rule: each of the two flags is sent
                        // only when it is true, and both are sent when both are true. For example,
                        // limited true and excepted false sends only adr_limited_quantity; both
                        // false sends neither key.
                        if (shipper.Equals("dachser"))
                        {
                            if (AdrData.AdrLimitedQuantity && AdrData.AdrExceptedQuantity)
                            {
                                if (CurList.Contains(adr_limited_quantity))
                                {
                                    // Both flags are true here, so each listed one is sent with
                                    // its true value.
                                    adr_data.Add(adr_limited_quantity, Functions.ConvertBoolToString(AdrData.AdrLimitedQuantity));
                                }
                                if (CurList.Contains(adr_excepted_quantity))
                                {
                                    adr_data.Add(adr_excepted_quantity, Functions.ConvertBoolToString(AdrData.AdrExceptedQuantity));
                                }
                            }
                            else if (!(AdrData.AdrLimitedQuantity && AdrData.AdrExceptedQuantity))
                            {
                                if (AdrData.AdrLimitedQuantity && !AdrData.AdrExceptedQuantity)
                                {
                                    if (CurList.Contains(adr_limited_quantity))
                                    {
                                        // Only the limited flag is true; the excepted flag is left
                                        // out instead of being sent as false.
                                        adr_data.Add(adr_limited_quantity, Functions.ConvertBoolToString(AdrData.AdrLimitedQuantity));
                                    }
                                }
                                else if (!AdrData.AdrLimitedQuantity && AdrData.AdrExceptedQuantity)
                                {
                                    if (CurList.Contains(adr_excepted_quantity))
                                    {
                                        // Only the excepted flag is true; the limited flag is left
                                        // out.
                                        adr_data.Add(adr_excepted_quantity, Functions.ConvertBoolToString(AdrData.AdrExceptedQuantity));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Every other shipper sends the limited flag whenever its list
                            // contains it, including a false value.
                            if (CurList.Contains(adr_limited_quantity))
                            {
                                adr_data.Add(adr_limited_quantity, Functions.ConvertBoolToString(AdrData.AdrLimitedQuantity));
                            }
                        }
                        // pokud PPL určilo, že u čísla odpovídajícího manipulační jednotce, se má poslat pouze na kuriera samotné číslo, nutno je takto normalizovat
                        if (shipper.Equals("dhlfreightec") && (string)adr_data[adr_manipulation_unit] != null)
                        {
                            // Runs after the manipulation unit was added above and rewrites that
                            // property in place. The null test skips the rewrite when the property
                            // is absent. Replace removes every occurrence of Mu.ADR_MU_PREFIX; for
                            // example, a stored value made of that prefix followed by 12 is sent
                            // as 12.
                            adr_data[adr_manipulation_unit] = ((string)adr_data[adr_manipulation_unit])?.Replace(Mu.ADR_MU_PREFIX, "");
                        }

                        // No current list contains adr_hazardous, so this block stays idle until
                        // one does.
                        if (CurList.Contains(adr_hazardous))
                        {
                            adr_data.Add(adr_hazardous, Functions.ConvertBoolToString(AdrData.AdrHazardous));
                        }
                        // Tests adr_batteries, not adr_battery; a list must use this exact key for
                        // the flag to be sent.
                        if (CurList.Contains(adr_batteries))
                        {
                            adr_data.Add(adr_batteries, Functions.ConvertBoolToString(AdrData.AdrBatteries));
                        }
                        // Names are sent only when non-empty. ReadDataFromGrid may already have
                        // filled empty names from the shipping name.
                        if (CurList.Contains(adr_name) && !string.IsNullOrEmpty(AdrData.AdrName))
                        {
                            adr_data.Add(adr_name, AdrData.AdrName);
                        }
                        // Same rule as the name above, with the separate English-name key.
                        if (CurList.Contains(adr_name_en) && !string.IsNullOrEmpty(AdrData.AdrNameEn))
                        {
                            adr_data.Add(adr_name_en, AdrData.AdrNameEn);
                        }
                        
                        // Sent only when non-empty.
                        if (CurList.Contains(adr_technical_name) && !string.IsNullOrEmpty(AdrData.AdrTechnicalName))
                        {
                            adr_data.Add(adr_technical_name, AdrData.AdrTechnicalName);
                        }

                        // Sent only when non-empty; the grid column limits typed input to 256
                        // characters.
                        if (CurList.Contains(adr_chemical_name) && !string.IsNullOrEmpty(AdrData.AdrChemicalName))
                        {
                            adr_data.Add(adr_chemical_name, AdrData.AdrChemicalName);
                        }

                        // Sent only when non-empty.
                        if (CurList.Contains(adr_description) && !string.IsNullOrEmpty(AdrData.AdrDescription))
                        {
                            adr_data.Add(adr_description, AdrData.AdrDescription);
                        }
                        // The quantity is sent as a number whenever listed, including 0.
                        if (CurList.Contains(adr_quantity))
                        {
                            adr_data.Add(adr_quantity, AdrData.AdrQuantity);
                        }
                        // The flag is sent as a converted string, false included.
                        if (CurList.Contains(adr_exempted_quantity))
                        {
                            adr_data.Add(adr_exempted_quantity, Functions.ConvertBoolToString(AdrData.AdrExemptedQuantity));
                        }
                        // The flag is sent as a converted string, false included.
                        if (CurList.Contains(adr_is_empty))
                        {
                            adr_data.Add(adr_is_empty, Functions.ConvertBoolToString(AdrData.AdrIsEmpty));
                        }
                        // The flag is sent as a converted string, false included.
                        if (CurList.Contains(adr_environmental_indicator))
                        {
                            adr_data.Add(adr_environmental_indicator, Functions.ConvertBoolToString(AdrData.AdrEnvironmentalIndicator));
                        }
                        // Sent only when non-empty.
                        if (CurList.Contains(adr_eu_waste_code) && !string.IsNullOrEmpty(AdrData.AdrEuWasteCode))
                        {
                            adr_data.Add(adr_eu_waste_code, AdrData.AdrEuWasteCode);
                        }
                        // Sent only when non-empty.
                        if (CurList.Contains(adr_special_provision) && !string.IsNullOrEmpty(AdrData.AdrSpecialProvision))
                        {
                            adr_data.Add(adr_special_provision, AdrData.AdrSpecialProvision);
                        }
                        // Sent only when non-empty.
                        if (CurList.Contains(adr_tunnel_code) && !string.IsNullOrEmpty(AdrData.AdrTunnelCode))
                        {
                            adr_data.Add(adr_tunnel_code, AdrData.AdrTunnelCode);
                        }
                        // The flag is sent as a converted string, false included.
                        if (CurList.Contains(adr_marine_pollutant))
                        {
                            adr_data.Add(adr_marine_pollutant, Functions.ConvertBoolToString(AdrData.AdrMarinePollutant));
                        }
                        // The flag is sent as a converted string, false included.
                        if (CurList.Contains(adr_waste))
                        {
                            adr_data.Add(adr_waste, Functions.ConvertBoolToString(AdrData.AdrWaste));
                        }
                        // Only the list shared by two shipper keys contains this key; for them the
                        // flag is sent as a converted string even when false.
                        if (CurList.Contains(adr_expected_quantities))
                        {
                            adr_data.Add(adr_expected_quantities, Functions.ConvertBoolToString(AdrData.AdrExpectedQuantities));
                        }
                    }
                    // Drops units that produced no properties, so the output array can be shorter
                    // than the input list, and it can be empty.
                    if(adr_data.HasValues)
                    {
                        adr_list.Add(adr_data);
                    }
                }

                // An empty list of objects gives an empty array, not null.
                locAdrUnits = JArray.FromObject(adr_list);
            }

            return locAdrUnits;
        }

        /// <summary>
        /// Replaces all rows with one row per unit. When the shipper's ADR code dictionary is null
        /// or empty, nothing happens beyond the clear: no rows are added and no combos are bound.
        /// The two shipper-specific dictionaries come from Functions.GetAdrDictionary and
        /// Functions.GetAdrMuDictionary. The weight-type, label-type and package-group combos use
        /// the static dictionaries of this class.
        /// </summary>
        public static void FillDataIntoGrid(List<AdrUnit> ListofAdrData, DataGridView dgw, string ShipperCode, string ShipperService, Dictionary<string, Shipper> AllShippersData)
        {
            // mazani stavajiciho datagridu
            dgw.Rows.Clear();

            // Holds the index returned by Rows.Add. When the grid shows a new-row line, added rows
            // are inserted ahead of it, so that line stays last.
            int row_id = -1;

            // Fetched once per call and used for every row. Each row still gets its own
            // BindingSource over it.
            Dictionary<string, string> AdrCodeDictionary = Functions.GetAdrDictionary(ShipperCode, AllShippersData);

            // Also depends on the service, so changing the service requires a reload before the
            // manipulation-unit lists match.
            Dictionary<string, string> AdrMuCodeDictionary = Functions.GetAdrMuDictionary(ShipperCode, ShipperService, AllShippersData);

            if (AdrCodeDictionary != null && AdrCodeDictionary.Count() > 0)
            {
                // A null or empty list skips straight to binding the combos of the last row.
                if (ListofAdrData != null && ListofAdrData.Count() > 0)
                {

                    // vložení dat do jednotlivých řádků                
                    foreach (AdrUnit adr_unit in ListofAdrData)
                    {
                        // vyplnění dat do datagridu
                        row_id = dgw.Rows.Add();

                        if (dgw.Columns.Contains(adr_un))
                        {
                            // Binds the shipper's code list and preselects the stored UN value
                            // only if it is one of the dictionary keys. Otherwise the cell stays
                            // unselected and reads back as null.
                            FillAdrComboboxWithItems(AdrCodeDictionary, ((DataGridViewComboBoxCell)dgw[adr_un, row_id]), adr_unit.AdrUn);
                        }

                        
                        if (dgw.Columns.Contains(adr_manipulation_unit))
                        {
                            // If the manipulation-unit dictionary is null or empty, this cell gets
                            // neither a list nor a value.
                            FillAdrComboboxWithItems(AdrMuCodeDictionary, ((DataGridViewComboBoxCell)dgw[adr_manipulation_unit, row_id]), adr_unit.AdrManipulationUnit);
                        }

                        if (dgw.Columns.Contains(adr_net_weight))
                        {
                            // No current shipper list creates this column, so the stored net
                            // weight is loaded only into a grid built some other way.
                            FillOneCellWithValue(dgw, row_id, adr_net_weight, adr_unit.AdrNetWeight);
                        }

                        if (dgw.Columns.Contains(adr_weight))
                        {
                            // Numbers are boxed and never null, so the cell is always written when
                            // the column exists.
                            FillOneCellWithValue(dgw, row_id, adr_weight, adr_unit.AdrWeight);
                        }

                        if (dgw.Columns.Contains(adr_pieces_count))
                        {
                            // The piece count is written even when it is 0.
                            FillOneCellWithValue(dgw, row_id, adr_pieces_count, adr_unit.AdrPiecesCount);
                        }

                        if (dgw.Columns.Contains(adr_volume))
                        {
                            // The volume is written even when it is 0.
                            FillOneCellWithValue(dgw, row_id, adr_volume, adr_unit.AdrVolume);
                        }

                       
                        if (dgw.Columns.Contains(adr_weight_type))
                        {
                            // Uses the static weight-type dictionary; a stored value that is not a
                            // key leaves the cell unselected.
                            FillAdrComboboxWithItems(AdrWeightTypeDict, (DataGridViewComboBoxCell)dgw[adr_weight_type, row_id], adr_unit.AdrWeightType);
                        }

                        if (dgw.Columns.Contains(adr_label_type))
                        {
                            // Uses the static label-type dictionary with the same preselection
                            // rule.
                            FillAdrComboboxWithItems(AdrLabelTypeDict, (DataGridViewComboBoxCell)dgw[adr_label_type, row_id], adr_unit.AdrLabelType);
                        }

                        if (dgw.Columns.Contains(adr_package_group))
                        {
                            // Uses the static package-group dictionary with the same preselection
                            // rule.
                            FillAdrComboboxWithItems(AdrPackageGroupTypeDict, (DataGridViewComboBoxCell)dgw[adr_package_group, row_id], adr_unit.AdrPackageGroup);
                        }
                        if (dgw.Columns.Contains(adr_limited_quantity))
                        {
                            // Checkbox values are always written when the column exists, because
                            // bools are never null.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_limited_quantity, adr_unit.AdrLimitedQuantity);
                        }
                        if (dgw.Columns.Contains(adr_excepted_quantity))
                        {
                            // Listed by only one shipper, so this column usually does not exist
                            // and the call is skipped.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_excepted_quantity, adr_unit.AdrExceptedQuantity);
                        }

                        
                        if (dgw.Columns.Contains(adr_technical_name))
                        {
                            // A null string is skipped by FillOneCellWithValue, which leaves the
                            // cell empty.
                            FillOneCellWithValue(dgw, row_id, adr_technical_name, adr_unit.AdrTechnicalName);
                        }

                        if (dgw.Columns.Contains(adr_chemical_name))
                        {
                            // Same rule as the technical name: a null string leaves the cell
                            // empty.
                            FillOneCellWithValue(dgw, row_id, adr_chemical_name, adr_unit.AdrChemicalName);
                        }

                        if (dgw.Columns.Contains(adr_hazardous))
                        {
                            // No current list builds this column, so the value is loaded only into
                            // a grid built some other way.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_hazardous, adr_unit.AdrHazardous);
                        }
                        if (dgw.Columns.Contains(adr_batteries))
                        {
                            // No current list builds this column either.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_batteries, adr_unit.AdrBatteries);
                        }
                        if (dgw.Columns.Contains(adr_name))
                        {
                            // A null string leaves the cell empty; a stored name then gets
                            // replaced by the shipping name on read if the shipper lists adr_name.
                            FillOneCellWithValue(dgw, row_id, adr_name, adr_unit.AdrName);
                        }
                        if (dgw.Columns.Contains(adr_name_en))
                        {
                            // Same as the name above, for the English-name column.
                            FillOneCellWithValue(dgw, row_id, adr_name_en, adr_unit.AdrNameEn);
                        }
                        if (dgw.Columns.Contains(adr_description))
                        {
                            // A null string leaves the cell empty.
                            FillOneCellWithValue(dgw, row_id, adr_description, adr_unit.AdrDescription);
                        }
                        if (dgw.Columns.Contains(adr_quantity))
                        {
                            // The quantity is written even when it is 0.
                            FillOneCellWithValue(dgw, row_id, adr_quantity, adr_unit.AdrQuantity);
                        }
                        if (dgw.Columns.Contains(adr_exempted_quantity))
                        {
                            // Always written when the column exists.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_exempted_quantity, adr_unit.AdrExemptedQuantity);
                        }
                        if (dgw.Columns.Contains(adr_is_empty))
                        {
                            // Always written when the column exists.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_is_empty, adr_unit.AdrIsEmpty);
                        }
                        if (dgw.Columns.Contains(adr_environmental_indicator))
                        {
                            // Always written when the column exists.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_environmental_indicator, adr_unit.AdrEnvironmentalIndicator);
                        }
                        if (dgw.Columns.Contains(adr_eu_waste_code))
                        {
                            // A null string leaves the cell empty.
                            FillOneCellWithValue(dgw, row_id, adr_eu_waste_code, adr_unit.AdrEuWasteCode);
                        }
                        if (dgw.Columns.Contains(adr_special_provision))
                        {
                            // A null string leaves the cell empty.
                            FillOneCellWithValue(dgw, row_id, adr_special_provision, adr_unit.AdrSpecialProvision);
                        }
                        if (dgw.Columns.Contains(adr_tunnel_code))
                        {
                            // A null string leaves the cell empty.
                            FillOneCellWithValue(dgw, row_id, adr_tunnel_code, adr_unit.AdrTunnelCode);
                        }
                        if (dgw.Columns.Contains(adr_marine_pollutant))
                        {
                            // Always written when the column exists.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_marine_pollutant, adr_unit.AdrMarinePollutant);
                        }
                        if (dgw.Columns.Contains(adr_waste))
                        {
                            // Always written when the column exists.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_waste, adr_unit.AdrWaste);
                        }
                        if (dgw.Columns.Contains(adr_expected_quantities))
                        {
                            // Always written when the column exists.
                            FillCheckBoxCellWithValue(dgw, row_id, adr_expected_quantities, adr_unit.AdrExpectedQuantities);
                        }
                    }
                }

                // The last row is treated as the grid's new-row line. Each of its combos is bound
                // with no selection, so a user can pick values there, but only when that combo's
                // Items collection is empty. Rows.Count is zero only when the grid shows no
                // new-row line and no units were loaded.
                if (dgw.Rows.Count > 0)
                {
                    // naplnění položek comboboxů v posledním (novém) řádku
                    if (dgw.Columns.Contains(adr_un))
                    {
                        // Binds the shipper's code list with no preselection, because an empty
                        // ComboValue never matches a key.
                        DataGridViewComboBoxCell adrCombo = (DataGridViewComboBoxCell)dgw[adr_un, dgw.Rows.Count - 1];
                        if (adrCombo.Items?.Count == 0)
                        {
                            FillAdrComboboxWithItems(AdrCodeDictionary, adrCombo, "");
                        }
                    }

                    if (dgw.Columns.Contains(adr_manipulation_unit))
                    {
                        // If the manipulation-unit dictionary is null or empty,
                        // FillAdrComboboxWithItems leaves this cell unbound.
                        DataGridViewComboBoxCell muCombo = (DataGridViewComboBoxCell)dgw[adr_manipulation_unit, dgw.Rows.Count - 1];
                        if (muCombo.Items?.Count == 0)
                        {
                            FillAdrComboboxWithItems(AdrMuCodeDictionary, muCombo, "");
                        }
                    }
                       
                    if (dgw.Columns.Contains(adr_weight_type))
                    {
                        // Binds the static weight-type list with no selection.
                        DataGridViewComboBoxCell weightCombo = (DataGridViewComboBoxCell)dgw[adr_weight_type, dgw.Rows.Count - 1];
                        if (weightCombo.Items?.Count == 0)
                        {
                            FillAdrComboboxWithItems(AdrWeightTypeDict, weightCombo, "");
                        }
                    }
                    if (dgw.Columns.Contains(adr_label_type))
                    {
                        // Binds the static label-type list with no selection.
                        DataGridViewComboBoxCell labelCombo = (DataGridViewComboBoxCell)dgw[adr_label_type, dgw.Rows.Count - 1];
                        if (labelCombo.Items?.Count == 0)
                        {
                            FillAdrComboboxWithItems(AdrLabelTypeDict, labelCombo, "");
                        }
                    }

                    if (dgw.Columns.Contains(adr_package_group))
                    {
                        // Binds the static package-group list with no selection.
                        DataGridViewComboBoxCell PackCombo = (DataGridViewComboBoxCell)dgw[adr_package_group, dgw.Rows.Count - 1];
                        if (PackCombo.Items?.Count == 0)
                        {
                            FillAdrComboboxWithItems(AdrPackageGroupTypeDict, PackCombo, "");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Binds a BindingSource over the dictionary, whose items are KeyValuePair entries: Value
        /// is displayed and Key becomes the cell value. A null or empty dictionary leaves the cell
        /// untouched. The value is set only when ComboValue is one of the keys; otherwise,
        /// including an empty ComboValue, the cell keeps whatever value it already had.
        /// </summary>
        public static void FillAdrComboboxWithItems(Dictionary<string, string> ComboItems, DataGridViewComboBoxCell comboCell, string ComboValue)
        {
            if (ComboItems != null && ComboItems.Count() > 0)
            {
                // Creates a new BindingSource on each call, so cells bound separately do not share
                // one, even when they wrap the same dictionary.
                comboCell.DataSource = new BindingSource(ComboItems, null);
                comboCell.DisplayMember = "Value";
                comboCell.ValueMember = "Key";

                // ContainsKey uses the dictionary's own comparer, so a value that differs from a
                // key only in letter case is not preselected.
                if (!string.IsNullOrEmpty(ComboValue) && ComboItems.ContainsKey(ComboValue))
                {
                    comboCell.Value = ComboValue;
                }
            }
        }

        // načítání dat z datagridu, aby mohla být dále odeslána (parametr datagrid obsahující ADR jednotky, shipper způsob dopravy, ShippersData pro kontrolu adr jednotek, číslo muC
        public static List<AdrUnit> ReadDataFromGrid(DataGridView dgw, string ShipperCode, Dictionary<string, Shipper> ShippersData, string MuCode)
        {
            // Returns an empty list, never null, for a null grid or a grid without rows.
            List<AdrUnit> retVal = new List<AdrUnit>();
            if (dgw != null && dgw.RowCount > 0)
            {
                // Stops one row short, because the final row is expected to be the new-row line.
                // For example, RowCount 3 reads rows 0 and 1, and RowCount 1 reads nothing. A grid
                // without a new-row line therefore has its last real row left unread.
                for (int i = 0; i < dgw.RowCount-1; i++)
                {
                    // Combo reads return the stored key. A missing column gives "" and an
                    // unselected cell gives null; both fail the id match in the lookup below.
                    string AdrUn = GetValueFromCell(dgw, i, adr_un, typeof(DataGridViewComboBoxCell));
                    // No current list builds a net-weight column, so this is normally 0 from the
                    // missing-column default.
                    float AdrNetWeight = GetValueFromCell(dgw, i, adr_net_weight, typeof(float));
                    float AdrWeight = GetValueFromCell(dgw, i, adr_weight, typeof(float));
                    float AdrVolume = GetValueFromCell(dgw, i, adr_volume, typeof(float));
                    // Text that is not a whole number reads as 0; for example, "2.5" becomes 0
                    // rather than 2.
                    int AdrPiecesCount = GetValueFromCell(dgw, i, adr_pieces_count, typeof(int));

                    // The key stored in the manipulation-unit combo, with any prefix kept; prefix
                    // stripping happens only when the JSON is built.
                    string adrManipulationUnit = GetValueFromCell(dgw, i, adr_manipulation_unit, typeof(DataGridViewComboBoxCell));
                    
                    string AdrWeightType = GetValueFromCell(dgw, i, adr_weight_type, typeof(DataGridViewComboBoxCell));
                    string AdrLabelType = GetValueFromCell(dgw, i, adr_label_type, typeof(DataGridViewComboBoxCell));
                    string AdrPackageGroup = GetValueFromCell(dgw, i, adr_package_group, typeof(DataGridViewComboBoxCell));

                    // Missing columns give false, so flags the shipper does not list always read
                    // as false.
                    bool AdrLimitedQuantity = GetValueFromCell(dgw, i, adr_limited_quantity, typeof(bool));
                    bool AdrExceptedQuantity = GetValueFromCell(dgw, i, adr_excepted_quantity, typeof(bool));
                    bool AdrHazardous = GetValueFromCell(dgw, i, adr_hazardous, typeof(bool));
                    bool AdrBatteries = GetValueFromCell(dgw, i, adr_batteries, typeof(bool));

                    // Text reads may return null for an empty cell or "" for a missing column; the
                    // name defaults below treat both as empty.
                    string AdrName = GetValueFromCell(dgw, i, adr_name, typeof(string));
                    string AdrNameEn = GetValueFromCell(dgw, i, adr_name_en, typeof(string));
                    string AdrTechnicalName = GetValueFromCell(dgw, i, adr_technical_name, typeof(string));
                    string AdrChemicalName = GetValueFromCell(dgw, i, adr_chemical_name, typeof(string));
                    string AdrDescription = GetValueFromCell(dgw, i, adr_description, typeof(string));
                    // Read like the other floats: blank or unparsable text gives 0.
                    float AdrQuantity = GetValueFromCell(dgw, i, adr_quantity, typeof(float));
                    bool AdrExemptedQuantity = GetValueFromCell(dgw, i, adr_exempted_quantity, typeof(bool));

                    bool AdrIsEmpty = GetValueFromCell(dgw, i, adr_is_empty, typeof(bool));
                    bool AdrEnvironmentalIndicator = GetValueFromCell(dgw, i, adr_environmental_indicator, typeof(bool));
                    string AdrEuWasteCode = GetValueFromCell(dgw, i, adr_eu_waste_code, typeof(string));
                    string AdrSpecialProvision = GetValueFromCell(dgw, i, adr_special_provision, typeof(string));
                    string AdrTunnelCode = GetValueFromCell(dgw, i, adr_tunnel_code, typeof(string));
                    bool AdrMarinePollutant = GetValueFromCell(dgw, i, adr_marine_pollutant, typeof(bool));
                    bool AdrWaste = GetValueFromCell(dgw, i, adr_waste, typeof(bool));
                    bool AdrExpectedQuantities = GetValueFromCell(dgw, i, adr_expected_quantities, typeof(bool));

                    // Defaults used when the shipper has no lookup data. The lookup below can turn
                    // them into null when no entry matches.
                    string AdrShippingName = "";
                    string AdrCode = "";

                    // načtení dat u ADR jednotky z db ke zbylým záznamům  
                    //kontrola nastavení shipperCode je až zde a ne jako proměnná
                    List<string> CurList = ListOfAdrUnitProperties[ShipperCode];                    

                    // ShipperCode must be a key of ListOfAdrUnitProperties; the indexing just
                    // above throws otherwise, and it runs once for every row read. Lookup data is
                    // optional: without it, code and shipping name stay empty and the names keep
                    // the grid text.
                    if (ShippersData != null && ShippersData.ContainsKey(ShipperCode))
                    {
                            // Each AdrUnits entry is a string-keyed dictionary. The null test
                            // guards a missing Shipper object, and a null or empty AdrUnits
                            // collection skips the lookup.
                            if (ShippersData[ShipperCode] != null && ShippersData[ShipperCode].AdrUnits?.Count() > 0)
                            {
                            // Takes the first entry whose id equals the selected UN key exactly
                            // and whose name is non-empty; the comparison is ordinal and
                            // case-sensitive. When nothing qualifies the result is null.
                            AdrShippingName = ShippersData[ShipperCode].AdrUnits.Where(
                                    x => x.ContainsKey(adr_id_key) && !string.IsNullOrEmpty(x[adr_id_key]) && x[adr_id_key].Equals(AdrUn)
                                        && x.ContainsKey(adr_name_key) && !string.IsNullOrEmpty(x[adr_name_key]))?.Select(x => { return x[adr_name_key]; }).FirstOrDefault();

                            // Defaults only fill gaps, so a name typed in the grid wins. A null
                            // shipping name is still passed to Functions.TruncateString when the
                            // grid name is empty.
                            if (CurList.Contains(adr_name) && string.IsNullOrEmpty(AdrName))
                            {
                                AdrName = Functions.TruncateString(AdrShippingName, 100);
                            }
                            // Gets the same shipping-name text as the name above, with the same
                            // limit of 100.
                            if (CurList.Contains(adr_name_en) && string.IsNullOrEmpty(AdrNameEn))
                            {
                                AdrNameEn = Functions.TruncateString(AdrShippingName, 100);
                            }

                            // Uses the same id match but requires a non-empty code, so it can pick
                            // a different entry than the name lookup when duplicate ids exist.
                            AdrCode = ShippersData[ShipperCode].AdrUnits.Where(
                                x => x.ContainsKey(adr_id_key) && !string.IsNullOrEmpty(x[adr_id_key]) && x[adr_id_key].Equals(AdrUn)
                                    && x.ContainsKey(adr_code_key) && !string.IsNullOrEmpty(x[adr_code_key]))?.Select(x => { return x[adr_code_key]; }).FirstOrDefault();
                            }                            
                    }
                    // Fields not read from the grid, namely shipping name and code, come only from
                    // the lookup; every other field comes from its cell or its default.
                    AdrUnit newUnit = new AdrUnit
                    {
                        AdrUn = AdrUn,
                        AdrNetWeight = AdrNetWeight,
                        AdrWeight = AdrWeight,
                        AdrVolume = AdrVolume,
                        AdrPiecesCount = AdrPiecesCount,
                        AdrShippingName = AdrShippingName,
                        AdrManipulationUnit = adrManipulationUnit,
                        AdrCode = AdrCode,
                        AdrWeightType = AdrWeightType,
                        AdrLabelType = AdrLabelType,
                        AdrPackageGroup = AdrPackageGroup,
                        AdrLimitedQuantity = AdrLimitedQuantity,
                        AdrExceptedQuantity = AdrExceptedQuantity,
                        AdrHazardous = AdrHazardous,
                        AdrBatteries = AdrBatteries,
                        AdrName = AdrName,
                        AdrNameEn = AdrNameEn,
                        AdrTechnicalName = AdrTechnicalName,
                        AdrChemicalName = AdrChemicalName,
                        AdrDescription = AdrDescription,
                        AdrQuantity = AdrQuantity,
                        AdrExemptedQuantity = AdrExemptedQuantity,
                        AdrIsEmpty = AdrIsEmpty,
                        AdrEnvironmentalIndicator = AdrEnvironmentalIndicator,
                        AdrEuWasteCode = AdrEuWasteCode,
                        AdrSpecialProvision = AdrSpecialProvision,
                        AdrTunnelCode = AdrTunnelCode,
                        AdrMarinePollutant = AdrMarinePollutant,
                        AdrWaste = AdrWaste,
                        AdrExpectedQuantities = AdrExpectedQuantities
                    };

                    // Units are added in row order, so the JSON array built from this list keeps
                    // the grid order except for dropped units.
                    retVal.Add(newUnit);
                }
            }
            // The result may contain units with an empty or null UN value;
            // MakeJsonFromAdrUnitsData later drops those.
            return retVal;
        }

        /// <summary>
        /// Always clears the existing columns first, so an empty or unknown shipper leaves a grid
        /// with no columns at all. Columns are added in a fixed sequence, not in the order of the
        /// shipper's list. Each one is named with the matching constant, which is the name the fill
        /// and read methods look up.
        /// </summary>
        public static void CreateAdrDataColumns(DataGridView dgv, string shipper)
        {
            dgv.Columns.Clear();
            // An empty shipper string is rejected before the dictionary lookup.
            if (!string.IsNullOrEmpty(shipper))
            {
                if (ListOfAdrUnitProperties.ContainsKey(shipper))
                {
                    List<string> CurList = ListOfAdrUnitProperties[shipper];

                    // Added for every known shipper, hidden and read-only. No method in this class
                    // reads or writes it.
                    DataGridViewTextBoxColumn adrOrderId = new DataGridViewTextBoxColumn
                    {
                        HeaderText = "Id",
                        Width = 25,
                        Name = "order_id",
                        ReadOnly = true,
                        Visible = false
                    };
                    // Because this column comes first, the visible ADR columns start at index 1.
                    dgv.Columns.Add(adrOrderId);

                    if (CurList.Contains(adr_un))
                    {
                        // Combo column for the UN value. The cell template is
                        // DataGridViewKeyComboBoxCell, and the column fills spare width with a
                        // 100-pixel minimum. The lists themselves are bound per cell later by
                        // FillAdrComboboxWithItems, not on the column.
                        DataGridViewComboBoxColumn adrCode = new DataGridViewComboBoxColumn
                        {
                            HeaderText = "ADR jednotka",
                            Width = 100,
                            Name = adr_un,
                            CellTemplate = new DataGridViewKeyComboBoxCell(),
                            ReadOnly = false,
                            Visible = true,
                            MaxDropDownItems = 50,
                            DropDownWidth = 600,
                            DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox,
                            FlatStyle = FlatStyle.Flat,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                            MinimumWidth = 100
                        };
                        // Must be named adr_un so that FillDataIntoGrid, GetValueFromCell and
                        // FillNewRowWithPreviousRowValues can find it.
                        dgv.Columns.Add(adrCode);
                    }

                    if (CurList.Contains(adr_manipulation_unit))
                    {
                        // Combo column for the manipulation unit, using the same cell template.
                        // Its list is bound per cell from the shipper- and service-specific
                        // dictionary.
                        DataGridViewComboBoxColumn adrMuCode = new DataGridViewComboBoxColumn
                        {
                            HeaderText = "ADR manip.jedn.",
                            Width = 110,
                            Name = adr_manipulation_unit,
                            CellTemplate = new DataGridViewKeyComboBoxCell(),
                            ReadOnly = false,
                            Visible = true,
                            MaxDropDownItems = 50,
                            DropDownWidth = 500,
                            DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox,
                            FlatStyle = FlatStyle.Flat
                        };
                        dgv.Columns.Add(adrMuCode);
                    }

                    if (CurList.Contains(adr_weight))
                    {
                        // Weight column of type NumericUpDownFloatColumn, right-aligned.
                        // GetValueFromCell reads it through a DataGridViewTextBoxCell cast, so its
                        // cells must be of that type or derive from it.
                        NumericUpDownFloatColumn adrWeight = new NumericUpDownFloatColumn
                        {
                            HeaderText = "Váha",
                            Width = 50,
                            Name = adr_weight,
                            ReadOnly = false,
                            Visible = true
                        };
                        adrWeight.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns.Add(adrWeight);
                    }

                    // Built only when a list contains adr_net_weight, which no current list does.
                    if (CurList.Contains(adr_net_weight))
                    {
                        NumericUpDownFloatColumn adrNetWeight = new NumericUpDownFloatColumn
                        {
                            HeaderText = "Čistá váha",
                            Width = 80,
                            Name = adr_net_weight,
                            ReadOnly = false,
                            Visible = true
                        };
                        adrNetWeight.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns.Add(adrNetWeight);
                    }

                    // Combo column whose cells are bound to the static weight-type dictionary.
                    if (CurList.Contains(adr_weight_type))
                    {
                        DataGridViewComboBoxColumn adrWeightType = new DataGridViewComboBoxColumn
                        {
                            HeaderText = "Jedn. váhy",
                            Width = 80,
                            Name = adr_weight_type,
                            CellTemplate = new DataGridViewKeyComboBoxCell(),
                            ReadOnly = false,
                            Visible = true,
                            DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox,
                            FlatStyle = FlatStyle.Flat
                        };
                        dgv.Columns.Add(adrWeightType);
                    }

                    // Combo column whose cells are bound to the static label-type dictionary.
                    if (CurList.Contains(adr_label_type))
                    {
                        DataGridViewComboBoxColumn adrLabelType = new DataGridViewComboBoxColumn
                        {
                            HeaderText = "Typ štítku",
                            Width = 80,
                            Name = adr_label_type,
                            CellTemplate = new DataGridViewKeyComboBoxCell(),
                            ReadOnly = false,
                            Visible = true,
                            DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox,
                            FlatStyle = FlatStyle.Flat
                        };
                        dgv.Columns.Add(adrLabelType);
                    }

                    // Combo column whose cells are bound to the static package-group dictionary.
                    if (CurList.Contains(adr_package_group))
                    {
                        DataGridViewComboBoxColumn adrPackageGroup = new DataGridViewComboBoxColumn
                        {
                            HeaderText = "Skupina",
                            Width = 70,
                            Name = adr_package_group,
                            CellTemplate = new DataGridViewKeyComboBoxCell(),
                            ReadOnly = false,
                            Visible = true,
                            DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox,
                            FlatStyle = FlatStyle.Flat
                        };
                        dgv.Columns.Add(adrPackageGroup);
                    }

                    if (CurList.Contains(adr_pieces_count))
                    {
                        // Integer column for the piece count; read back with int parsing, so any
                        // fractional text becomes 0.
                        NumericUpDownIntColumn adrPiecesCount = new NumericUpDownIntColumn
                        {
                            HeaderText = "Počet",
                            Width = 50,
                            Name = adr_pieces_count,
                            ReadOnly = false,
                            Visible = true
                        };
                        adrPiecesCount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns.Add(adrPiecesCount);
                    }

                    if (CurList.Contains(adr_volume))
                    {
                        // Float column for the volume, right-aligned like the weight column.
                        NumericUpDownFloatColumn adrVolume = new NumericUpDownFloatColumn
                        {
                            HeaderText = "Objem",
                            Width = 50,
                            Name = adr_volume,
                            ReadOnly = false,
                            Visible = true
                        };
                        adrVolume.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns.Add(adrVolume);
                    }

                    if (CurList.Contains(adr_limited_quantity))
                    {
                        // Checkbox column; GetValueFromCell reads it through a
                        // DataGridViewCheckBoxCell cast.
                        DataGridViewCheckBoxColumn adrLimited = new DataGridViewCheckBoxColumn
                        {
                            HeaderText = "Omezené množství",
                            Width = 70,
                            Name = adr_limited_quantity,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrLimited);
                    }

                    if (CurList.Contains(adr_excepted_quantity))
                    {
                        // Carries the same header text as the adr_expected_quantities column
                        // further down. No current list holds both, so the two never appear side
                        // by side; only the column Name tells them apart.
                        DataGridViewCheckBoxColumn adrExcepted = new DataGridViewCheckBoxColumn
                        {
                            HeaderText = "Vyňaté množství",
                            Width = 70,
                            Name = adr_excepted_quantity,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrExcepted);
                    }
                    if (CurList.Contains(adr_hazardous))
                    {
                        // Built only when a list contains adr_hazardous, which no current list
                        // does.
                        DataGridViewCheckBoxColumn adrHazardous = new DataGridViewCheckBoxColumn
                        {
                            HeaderText = "Nebezp. obsah",
                            Width = 70,
                            Name = adr_hazardous,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrHazardous);
                    }

                    if (CurList.Contains(adr_batteries))
                    {
                        // Built only when a list contains adr_batteries, which no current list
                        // does.
                        DataGridViewCheckBoxColumn adrBatteries = new DataGridViewCheckBoxColumn
                        {
                            HeaderText = "Lith. baterie",
                            Width = 70,
                            Name = adr_batteries,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrBatteries);
                    }

                    if (CurList.Contains(adr_name))
                    {
                        // Text column for the name; if left empty, ReadDataFromGrid fills the
                        // value from the shipping-name lookup.
                        DataGridViewTextBoxColumn adrName = new DataGridViewTextBoxColumn
                        {
                            HeaderText = "Název ADR jednotky",
                            Width = 100,
                            Name = adr_name,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrName);
                    }

                    if (CurList.Contains(adr_name_en))
                    {
                        // Text column for the English name, defaulted on read the same way as the
                        // name.
                        DataGridViewTextBoxColumn adrNameEN = new DataGridViewTextBoxColumn
                        {
                            HeaderText = "ENG název ADR jednotky",
                            Width = 100,
                            Name = adr_name_en,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrNameEN);
                    }

                    if (CurList.Contains(adr_technical_name))
                    {
                        DataGridViewTextBoxColumn adrTechnicalName = new DataGridViewTextBoxColumn
                        {
                            HeaderText = "Techn. název ADR jedn.",
                            Width = 120,
                            Name = adr_technical_name,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrTechnicalName);
                    }

                    if (CurList.Contains(adr_chemical_name))
                    {
                        // MaxInputLength caps typed text at 256 characters, and the tooltip tells
                        // the user when the field is needed.
                        DataGridViewTextBoxColumn adrChemicalName = new DataGridViewTextBoxColumn
                        {
                            HeaderText = "Chemický název (N.O.S.)",
                            Width = 130,
                            Name = adr_chemical_name,
                            ReadOnly = false,
                            Visible = true,
                            MaxInputLength = 256,
                            ToolTipText = "Chemický název - povinný jen u položek N.O.S. (jinde nespecifikováno)"
                        };
                        dgv.Columns.Add(adrChemicalName);
                    }

                    if (CurList.Contains(adr_description))
                    {
                        // Text column for the description, sent only when non-empty.
                        DataGridViewTextBoxColumn adrDescription = new DataGridViewTextBoxColumn
                        {
                            HeaderText = "Popis ADR",
                            Width = 100,
                            Name = adr_description,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrDescription);
                    }

                    if (CurList.Contains(adr_quantity))
                    {
                        // Float column for the quantity, right-aligned.
                        NumericUpDownFloatColumn adrQuantity = new NumericUpDownFloatColumn
                        {
                            HeaderText = "Množství",
                            Width = 70,
                            Name = adr_quantity,
                            ReadOnly = false,
                            Visible = true
                        };
                        adrQuantity.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns.Add(adrQuantity);
                    }

                    if (CurList.Contains(adr_exempted_quantity))
                    {
                        // Checkbox column for the exempted-quantity flag, distinct from the
                        // excepted-quantity column.
                        DataGridViewCheckBoxColumn adrExemptedQuantity = new DataGridViewCheckBoxColumn
                        {
                            HeaderText = "Osvobozené množství",
                            Width = 80,
                            Name = adr_exempted_quantity,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrExemptedQuantity);
                    }

                    if (CurList.Contains(adr_is_empty))
                    {
                        // Checkbox column for the empty-packaging flag.
                        DataGridViewCheckBoxColumn adrIsEmpty = new DataGridViewCheckBoxColumn
                        {
                            HeaderText = "Prázdný obal",
                            Width = 70,
                            Name = adr_is_empty,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrIsEmpty);
                    }

                    if (CurList.Contains(adr_environmental_indicator))
                    {
                        // Checkbox column for the environmental indicator.
                        DataGridViewCheckBoxColumn adrEnvironmentalIndicator = new DataGridViewCheckBoxColumn
                        {
                            HeaderText = "Indikátor nebezpečí",
                            Width = 70,
                            Name = adr_environmental_indicator,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrEnvironmentalIndicator);
                    }

                    if (CurList.Contains(adr_eu_waste_code))
                    {
                        // Plain text column for the EU waste code, with no list of allowed values.
                        DataGridViewTextBoxColumn adrEuWasteCode = new DataGridViewTextBoxColumn
                        {
                            HeaderText = "Kód odpadu EU",
                            Width = 100,
                            Name = adr_eu_waste_code,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrEuWasteCode);
                    }

                    if (CurList.Contains(adr_special_provision))
                    {
                        // Plain text column for the special provision.
                        DataGridViewTextBoxColumn adrSpecialProvision = new DataGridViewTextBoxColumn
                        {
                            HeaderText = "Zvláštní ustanovení",
                            Width = 90,
                            Name = adr_special_provision,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrSpecialProvision);
                    }

                    if (CurList.Contains(adr_tunnel_code))
                    {
                        // Plain text column for the tunnel code.
                        DataGridViewTextBoxColumn adrTunnelCode = new DataGridViewTextBoxColumn
                        {
                            HeaderText = "Kód tunelu",
                            Width = 60,
                            Name = adr_tunnel_code,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrTunnelCode);
                    }

                    if (CurList.Contains(adr_marine_pollutant))
                    {
                        // Checkbox column for the marine-pollutant flag.
                        DataGridViewCheckBoxColumn adrMarinePollutant = new DataGridViewCheckBoxColumn()
                        {
                            HeaderText = "Ohrožuje moře",
                            Width = 70,
                            Name = adr_marine_pollutant,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrMarinePollutant);
                    }

                    if (CurList.Contains(adr_waste))
                    {
                        // Checkbox column for the waste flag.
                        DataGridViewCheckBoxColumn adrWaste = new DataGridViewCheckBoxColumn() {
                            HeaderText = "Odpad",
                            Width = 60,
                            Name = adr_waste,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrWaste);
                    }

                    if (CurList.Contains(adr_expected_quantities))
                    {
                        // Checkbox column whose header matches the excepted-quantity column, but
                        // it binds to the adr_expected_quantities field.
                        DataGridViewCheckBoxColumn adrExpectedQuantities = new DataGridViewCheckBoxColumn()
                        {
                            HeaderText = "Vyňaté množství",
                            Width = 70,
                            Name = adr_expected_quantities,
                            ReadOnly = false,
                            Visible = true
                        };
                        dgv.Columns.Add(adrExpectedQuantities);
                    }
                }
            }
        }

        /// <summary>
        /// Copies only the combo lists from the row above into the given row, not the selected
        /// values, so a newly added row offers the same choices. Row 0 has no predecessor and is
        /// left alone. Both indexes must be valid rows, because the grid indexer throws for
        /// anything out of range.
        /// </summary>
        public static void FillNewRowWithPreviousRowValues(DataGridView dgv, int newRowIndex)
        {
            if (newRowIndex > 0)
            {
                // ADR jednotka
                if (dgv.Columns.Contains(adr_un))
                {
                    DataGridViewComboBoxCell comboPrev = (DataGridViewComboBoxCell)dgv[adr_un, newRowIndex - 1];
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgv[adr_un, newRowIndex];
                    // Assigns the same DataSource object the previous cell uses, so both cells
                    // share one BindingSource. If the previous cell has no list, this cell ends up
                    // with none as well.
                    comboCell.DataSource = comboPrev.DataSource;
                    comboCell.DisplayMember = "Value";
                    comboCell.ValueMember = "Key";
                }
                // ADR manipulační jednotka
                if (dgv.Columns.Contains(adr_manipulation_unit))
                {
                    DataGridViewComboBoxCell comboPrev = (DataGridViewComboBoxCell)dgv[adr_manipulation_unit, newRowIndex - 1];
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgv[adr_manipulation_unit, newRowIndex];
                    // The same sharing applies here: the new cell gets the previous row's
                    // manipulation-unit list without any new lookup.
                    comboCell.DataSource = comboPrev.DataSource;
                    comboCell.DisplayMember = "Value";
                    comboCell.ValueMember = "Key";
                }
                // typ hmotnosti
                if (dgv.Columns.Contains(adr_weight_type))
                {
                    DataGridViewComboBoxCell comboPrev = (DataGridViewComboBoxCell)dgv[adr_weight_type, newRowIndex - 1];
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgv[adr_weight_type, newRowIndex];
                    // Shares the previous row's weight-type list; DisplayMember and ValueMember
                    // are set again to match FillAdrComboboxWithItems.
                    comboCell.DataSource = comboPrev.DataSource;
                    comboCell.DisplayMember = "Value";
                    comboCell.ValueMember = "Key";
                }
                // typ štítku
                if (dgv.Columns.Contains(adr_label_type))
                {
                    DataGridViewComboBoxCell comboPrev = (DataGridViewComboBoxCell)dgv[adr_label_type, newRowIndex - 1];
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgv[adr_label_type, newRowIndex];
                    // Shares the previous row's label-type list the same way.
                    comboCell.DataSource = comboPrev.DataSource;
                    comboCell.DisplayMember = "Value";
                    comboCell.ValueMember = "Key";
                }
                // kód obalové skupiny
                if (dgv.Columns.Contains(adr_package_group))
                {
                    DataGridViewComboBoxCell comboPrev = (DataGridViewComboBoxCell)dgv[adr_package_group, newRowIndex - 1];
                    DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgv[adr_package_group, newRowIndex];
                    // Shares the previous row's package-group list the same way.
                    comboCell.DataSource = comboPrev.DataSource;
                    comboCell.DisplayMember = "Value";
                    comboCell.ValueMember = "Key";
                }
            }
        }

    }
}
