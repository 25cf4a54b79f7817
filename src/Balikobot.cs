/*
 * Configures a shipment for one shipper and service in several steps. It checks the shipper
 * against GetShippers(). It then checks each caller option against GetOptions(shipper) and the
 * keys that shipper requires. Accepted options are stored through SaveOption, and service_type,
 * shipper and isService are written into the shared Data structure. Clean() runs after the shipper
 * checks but before any option is validated or saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalneZo
{
    public partial class Balikobot
    {
        /// <summary>
        /// When options is null or empty, the whole validation block is skipped, including the
        /// per-shipper required keys, but service_type, shipper and isService are still written.
        /// </summary>
        public void Service(string shipper, string service, bool IsB2ALabel, Dictionary<string, dynamic> options = null)
        {
            if (string.IsNullOrEmpty(shipper) || string.IsNullOrEmpty(service))
                throw new Exception("Není zadán dopravce nebo služba.");
            if (!GetShippers().Contains(shipper))
                throw new Exception("Neznámý dopravce " + shipper);

            // An exception thrown after this point leaves the state as Clean() left it, because
            // validation finishes before the first SaveOption call.
            Clean();
            List<string> dostupneOptions = GetOptions(shipper);
            if (options != null && options.Count > 0)
            {
                // Kontrola, zda zadané options jsou povolené
                foreach (var option in options)
                    if (!dostupneOptions.Contains(option.Key))
                        throw new Exception("Neznámý klíč " + option.Key + " pro dopravce " + shipper);

                // Kontrola povinných option pro jednotlivé dopravce a služby
                switch (shipper)
                {
                    // Each case only tests whether a key exists, not its value, then jumps to
                    // default so every shipper shares one saving loop; an exception in any case
                    // means no option is saved.
                    case SHIPPER_CP:
                        if (!options.TryGetValue(OPTION_PRICE, out var unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        goto default;
                    case SHIPPER_SP:
                        if (!options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        goto default;
                    case SHIPPER_BALIKOVNA:
                        if (!options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        goto default;
                    case SHIPPER_DPD:
                        // For this shipper, service "3" is the pickup service that needs a branch;
                        // other services pass without one.
                        if (service == "3" && !options.TryGetValue(OPTION_BRANCH, out unused))
                            throw new Exception("Pro službu vyzvednutí zásilky je vyžadováno zadání pobočky.");
                        goto default;
                    case SHIPPER_PPL:
                        goto default;
                    case SHIPPER_ZASILKOVNA:
                        // A branch is required when Zasilkovna branches are not kept separate, or
                        // when the service uses pickup points. For example, with separate branches
                        // and a non-pickup service, no branch is needed.
                        if ((!MaZasilkovnaOddelenePobocky() || MaSluzbaVydejniMista(shipper, service)) &&
                            !options.TryGetValue(OPTION_BRANCH, out unused))
                            throw new Exception("Pro službu vyzvednutí zásilky je vyžadováno zadání pobočky pro dopravce " + shipper);
                        if (!options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        goto default;
                    case SHIPPER_DHL:
                        if (!options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        goto default;
                    case SHIPPER_UPS:
                        if (!options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        goto default;
                    case SHIPPER_TNT:
                        if (!options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        goto default;
                    case SHIPPER_GEIS:
                        // Price is required whenever the insurance key is present, whatever its
                        // value, unlike the Raben case below, which first converts the value to
                        // bool.
                        if (options.TryGetValue(OPTION_INSURANCE, out var del_insurance) && !options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        // The sub-type is compared case-insensitively; a null value yields a null
                        // string, Equals returns false, and no count is required.
                        if (options.TryGetValue(OPTION_MU_SUB_TYPE, out var MuSubType)
                            && GEIS_MU_SUB_TYPE_VYZADUJE_POCET.Equals((string)MuSubType?.ToString(), StringComparison.OrdinalIgnoreCase)
                            && !options.TryGetValue(OPTION_MU_SUB_COUNT, out _))
                            throw new Exception("U podtypu manipulační jednotky " + PopisMuSubType(shipper, service, GEIS_MU_SUB_TYPE_VYZADUJE_POCET) + " je vyžadováno zadání počtu kusů.");
                        // Service "6" additionally needs a branch; this check runs after the price
                        // and sub-type checks.
                        if (service == "6" && !options.TryGetValue(OPTION_BRANCH, out _))
                            throw new Exception("Pro službu vyzvednutí zásilky je vyžadováno zadání pobočky.");
                        goto default;
                    case SHIPPER_RABEN:
                        // Price is required only when the insurance value converts to true.
                        if (options.TryGetValue(OPTION_INSURANCE, out var insurance) && Functions.ConvertStringToBool(insurance?.ToString()) && !options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Pro připojištění zásilky je vyžadováno zadání udané ceny.");
                        goto default;
                    case SHIPPER_GLS:
                        if (!options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        // GLS always needs a price, and service "2" also needs a branch.
                        if (service == "2" && !options.TryGetValue(OPTION_BRANCH, out unused))
                            throw new Exception("Pro službu vyzvednutí zásilky je vyžadováno zadání pobočky.");
                        goto default;
                    case SHIPPER_PBH:
                        if (!options.TryGetValue(OPTION_PRICE, out unused))
                            throw new Exception("Je vyžadováno zadání udané ceny zásilky kvůli pojištění.");
                        goto default;
                    // Shippers without their own case land here directly, so their options get
                    // only the known-key check before being saved.
                    default:
                        foreach (var option in options)
                            SaveOption(option.Key, option.Value, shipper);
                        break;
                }
            }

            if (shipper.Equals(SHIPPER_ZASILKOVNA, StringComparison.OrdinalIgnoreCase))
            {
                // For example, with IsB2ALabel false and branches not kept separate, service_type
                // is set to an empty string; otherwise the given service is stored.
                if (!IsB2ALabel && !MaZasilkovnaOddelenePobocky())
                    Data["data"]["service_type"] = "";
                else
                    Data["data"]["service_type"] = service;
            }
            else
                Data["data"]["service_type"] = service;
            // These two fields are written only after every check has passed, so a failed call
            // never marks Data as a service.
            Data["shipper"] = shipper;
            Data["isService"] = true;
        }
    }
}
