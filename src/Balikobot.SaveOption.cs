/*
 * Validates one shipment option and writes it into Data["data"] under the option's name. A switch
 * on the name picks a rule for each group of options: store the value unchanged, check it against
 * a list, or parse it as a bool, a non-negative float or a positive integer. Bad input throws an
 * Exception with a Czech message, and nothing is written. The optional shipper changes the rules
 * for some options.
 */
using System;
using System.Collections.Concurrent;
using System.Dynamic;
using System.Linq;
using System.Net.Http;

namespace TalneZo
{
    public partial class Balikobot
    {
        /// <summary>
        /// The value is dynamic, so parsing binds at runtime. The stored value is either the parsed
        /// value or the caller's original object.
        /// </summary>
        private void SaveOption(string name, dynamic value, string shipper = null)
        {
            // Rejects a null or empty name before anything reaches Data.
            if (string.IsNullOrEmpty(name))
            {
                throw new Exception("Byl zadán neplatný název parametru.");
            }

            switch (name)
            {
                case OPTION_BRANCH:
                    Data["data"][name] = value;
                    break;

                case OPTION_MU_TYPE:
                    Data["data"][name] = value;
                    break;

                case OPTION_MU_SUB_TYPE:
                    string muSubType = value?.ToString();
                    // The match ignores case, but the original value is stored rather than the
                    // canonical entry. The error message describes each allowed subtype via
                    // PopisMuSubType, using the service_type already saved in Data.
                    if (!GEIS_MU_SUB_TYPES.Contains(muSubType, StringComparer.OrdinalIgnoreCase))
                    {
                        string serviceType = Data["data"]?["service_type"]?.ToString();
                        throw new Exception(
                            "Byla zadána neplatná hodnota podtypu manipulační jednotky '" + value + "'. Povolené hodnoty jsou: " + string.Join(", ", GEIS_MU_SUB_TYPES.Select(K => PopisMuSubType(shipper, serviceType, K))) + ".");
                    }
                    Data["data"][name] = value;
                    break;

                case OPTION_MU_SUB_COUNT:
                    int muSubCount = 0;

                    // Rejects zero and negatives: "3" is stored as the integer 3, while "0"
                    // throws.
                    if (!int.TryParse(value, out muSubCount) || muSubCount < 1)
                    {
                        throw new Exception("Byla zadána neplatná hodnota počtu kusů podtypu manipulační jednotky. Zadejte kladné číslo.");
                    }
                    Data["data"][name] = muSubCount;
                    break;
                case "services":
                    Data["data"][name] = value;
                    break;

                case "app_disp":
                case OPTION_SMS_NOTIFICATION:
                case OPTION_CONSIGN_PASSWORD:
                case OPTION_AGE:
                case OPTION_PHONE_NOTIFICATION:
                case OPTION_EMAIL_NOTIFICATION:
                case OPTION_INSURANCE:
                case "comfort_service":
                    // The strings "1" and "0" are stored as-is. AGE also accepts "2" and "3", but
                    // only for the UPS shipper. The break leaves the whole switch, so the bool
                    // parsing below is skipped.
                    if (value == "1" || value == "0" || (name == OPTION_AGE && shipper == SHIPPER_UPS && (value == "2" || value == "3")))
                    {
                        Data["data"][name] = value;
                        break;
                    }

                    bool boolValue = false;

                    // bool.TryParse accepts "true" or "false" in any letter case and stores a real
                    // bool. Anything else, such as "yes", throws.
                    if (!bool.TryParse(value, out boolValue))
                    {
                        throw new Exception("Byla zadána neplatná hodnota parametru " + name + ". Zadejte true/false.");
                    }

                    Data["data"][name] = boolValue;
                    break;

                case OPTION_DELIVERY_COSTS_EUR:
                case OPTION_PRICE:
                case OPTION_WIDTH:
                case OPTION_WEIGHT:
                case OPTION_HEIGHT:
                case OPTION_LENGTH:
                case OPTION_VOLUME:
                case OPTION_LOADING_LENGTH:
                case OPTION_DELIVERY_COSTS:
                case OPTION_LOADING_LENGTH_PALLETS:
                    float floatValue = 0;

                    // float.TryParse uses the current culture, so whether "12.5" or "12,5" parses
                    // depends on it. Zero is allowed and only negatives are rejected.
                    if (!float.TryParse(value, out floatValue) || floatValue < 0)
                    {
                        throw new Exception("Byla zadána neplatná hodnota parametru " + name + ". Zadejte kladné desetinné číslo.");
                    }

                    // For this shipper the price is saved as a string formatted by
                    // Functions.ConvertFloatToString with 2 decimals. Every other case keeps the
                    // float.
                    if (shipper == SHIPPER_ONEBYALLEGRO && name == OPTION_PRICE)
                    {
                        Data["data"][name] = Functions.ConvertFloatToString(floatValue, 2);
                    }
                    else
                    {
                        Data["data"][name] = floatValue;
                    }
                    break;

                case OPTION_FULL_AGE_MINIMUM:
                    int intValue = 0;

                    // Unlike the pieces count, zero passes here and only negatives throw.
                    if (!int.TryParse(value, out intValue) || intValue < 0)
                    {
                        throw new Exception("Byla zadána neplatná hodnota parametru " + name + ". Zadejte kladné číslo.");
                    }

                    Data["data"][name] = intValue;
                    break;

                case OPTION_CONTENT:
                case OPTION_NOTE_DRIVER:
                case OPTION_PASSWORD:
                case OPTION_NOTE_CUSTOMER:
                case OPTION_NOTE:
                    Data["data"][name] = value;
                    break;

                case OPTION_PIECES:
                    int logisticUnitsCount = 0;

                    // The pieces count must be at least 1.
                    if (!int.TryParse(value, out logisticUnitsCount) || logisticUnitsCount < 1)
                    {
                        throw new Exception("Byla zadána neplatná hodnota počtu kusů. Zadejte kladné číslo.");
                    }

                    Data["data"][name] = logisticUnitsCount;
                    break;

                case OPTION_ORDER:
                    Data["data"][name] = value;
                    break;

                case OPTION_CONTENT_DATA:
                    // Only a non-empty JArray is stored. Any other value is ignored without an
                    // error, so an earlier value under this key stays in place.
                    if (value != null && value is Newtonsoft.Json.Linq.JArray && ((Newtonsoft.Json.Linq.JArray) value)?.Count() > 0)
                    {
                        Data["data"][name] = value;
                    }
                    break;

                default:
                    // Names not listed above are stored unchecked.
                    Data["data"][name] = value;
                    break;
            }
        }
    }
}
