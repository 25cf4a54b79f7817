/*
 * Turns raw serial data from a weighing scale into a weight in kilograms, and also holds small
 * helpers: hex-to-text conversion, byte dumps, console beeps and predicates that match an API user
 * name against fixed lists. ParseWeightFromScaleData first renders every byte as a two-digit hex
 * pair. The selected scale type then picks the header, value and unit bytes by position.
 * HexToString decodes the value and unit pairs into text, and one shared chain checks header,
 * units and number in that order. The result comes back as a float plus an error text in the out
 * parameter, so a caller needs both to tell a real zero from a rejected frame. All user-name
 * predicates but one follow the same pattern: trim, return false for null or blank, then compare
 * ordinally ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace TalneZo
{
   
    static public partial class Functions
    {
     
        /// <summary>
        /// Returns 0 with an empty weightErr when ScaleType is null or empty, when data is null or
        /// empty, when the type matches no case, or when the frame length fits none of the lengths
        /// its case expects. Only the 18/19-byte layout reports a wrong length. Otherwise the
        /// result is the parsed weight, -1 for one status frame, or 0 with weightErr set. The 'U'
        /// header returns 0 and leaves weightErr empty.
        /// </summary>
        static public float ParseWeightFromScaleData(List<byte> data, string ScaleType, out string weightErr)
        {
            // váhy podporují CAS ER Plus nebo Mettler Toledo MY Weight

            // pokud je na začátku dat z váhy U, pak tato data pocházejí z váhy až po vážení - ale nejsou platná!

            float RetVal = 0;
            // Cleared up front so the caller never sees a stale message; the success paths never
            // write to it.
            weightErr = "";

            string Header = ""; // převedené do Char
            string wString = ""; // hodnota převedená z HEX do textu
            // Concatenated hex pairs of the value bytes; stays empty for status-only frames, so
            // the decoded value is empty too.
            string wHexString = ""; // hodnota - obecná
            // Convert.ToUInt32 with base 16 accepts either letter case, so lowercasing only
            // matters for the switch on the four-digit unit codes, whose labels are lowercase.
            string wUnitsString = ""; // jednotky v HEX, lze převést (HexToString)
            // When a case fills this directly, the unit bytes are never decoded; otherwise it is
            // filled from wUnitsString after the switch.
            string wUnitsString2 = ""; // jednotky - "kg" nebo "lb"
            // Set only once a case accepts the frame length; while false the validation chain is
            // skipped and 0 is returned with no message unless a case wrote one.
            bool WannaAmend = false;
            // Chosen per case; in the frames that carry unit codes, the unit switch decides it
            // instead.
            bool ToBeDivedBy1000 = false;
            if (!string.IsNullOrEmpty(ScaleType) && data != null && data.Count() > 0)
            {
                // Each byte becomes exactly two uppercase hex digits with no separator, e.g. 0x0A
                // gives "0A". So sx has one entry per byte and every joined range has even length,
                // which HexToString needs.
                List<string> sx = data.Select(b => BitConverter.ToString(new[] { b })).ToList(); // https://stackoverflow.com/questions/1824645/convert-byte-to-char-in-c-sharp

                // Each case checks the frame length before reading, because GetRange throws when a
                // range runs past the end of the list.
                switch (ScaleType)
                {
                    // Thirteen-byte frames: header at index 1, six value bytes at 3–8, unit bytes
                    // at 9–10 and a flag byte at 11. Units are decoded later from wUnitsString.
                    case "MY_WEIGHT_HD":
                        if (sx.Count == 13)
                        {
                            WannaAmend = true;
                            ToBeDivedBy1000 = false;

                            // A header byte matching neither code leaves Header empty, which ends
                            // in the missing-header message.
                            string HexStr1 = string.Join(string.Empty, sx.GetRange(1, 1)); // Header
                            string HexStr1e = HexStr1.ToLowerInvariant();
                            switch (HexStr1e)
                            {
                                case "57": // Brutto W
                                    Header = "W";
                                    break;
                                case "4d": // Brutto M
                                    Header = "M";
                                    break;
                            }

                            wUnitsString = string.Join(string.Empty, sx.GetRange(9, 2)).ToLowerInvariant(); // kg
                            // The value bytes are used only when byte 11 holds this value; any
                            // other flag replaces the reading with a fixed one-byte value, which
                            // then goes through the same decoding and parse.
                            if (string.Join(string.Empty, sx.GetRange(11, 1)) == "53")
                            {
                                wHexString = string.Join(string.Empty, sx.GetRange(3, 6)); // hodnota HEX
                            }
                            else
                            {
                                wHexString = "30";
                            }
                        }
                        break;
                    // Six- or seven-byte frames: byte 0 is skipped and the rest is the value, so a
                    // seven-byte frame yields six value bytes and a six-byte frame five. The
                    // number is always divided by 1000 and labelled kg.
                    case "CAS_ER_PLUS_02":
                    case "CAS_ER_PLUS_03":
                        if ((sx.Count() == 7) || (sx.Count() == 6))
                        {
                            WannaAmend = true;
                            ToBeDivedBy1000 = true;


                            Header = "W";
                            if (sx.Count() == 7)
                            {
                                wHexString = string.Join(string.Empty, sx.GetRange(1, 6)); // [0] je desetinné číslo nebo mínus
                            }
                            else if (sx.Count() == 6)
                            {
                                wHexString = string.Join(string.Empty, sx.GetRange(1, 5)); // [0] je desetinné číslo nebo mínus
                            }
                            wUnitsString2 = "kg";
                        }
                        break;
                    // Exactly six bytes, all of them value bytes with no leading byte skipped;
                    // divided by 1000 and labelled kg.
                    case "CAS_ER_PLUS_07":
                        if (sx.Count() == 6)
                        {
                            WannaAmend = true;
                            ToBeDivedBy1000 = true;


                            Header = "W";
                            wHexString = string.Join(string.Empty, sx.GetRange(0, 6));
                            wUnitsString2 = "kg";
                        }
                        break;
                    // Three layouts: 9- or 8-byte weight frames that carry their own unit bytes,
                    // and 4- or 3-byte status frames whose last two bytes are a status code. Any
                    // other length leaves WannaAmend false and returns 0 without an error.
                    case "CAS_ER_PLUS_04":
                    case "CAS_ER_PLUS_05":
                    case "CAS_ER_PLUS_08":
                        // Stays empty for the weight frames, so the status switch below runs only
                        // for the short frames.
                        string wStatusString = "";
                        if ((sx.Count() == 9) || (sx.Count() == 8))
                        {
                            WannaAmend = true;


                            Header = "W";
                            if (sx.Count() == 9)
                            {
                                // Nine bytes: value at 1–6, units at 7–8.
                                wHexString = string.Join(string.Empty, sx.GetRange(1, 6)); // [0] je desetinné číslo nebo mínus
                                wUnitsString = string.Join(string.Empty, sx.GetRange(7, 2)).ToLowerInvariant(); // g r neboli kg                                
                            }
                            else if (sx.Count() == 8)
                            {
                                // Eight bytes: value at 1–5, units at 6–7, one value byte fewer
                                // than the nine-byte frame.
                                wHexString = string.Join(string.Empty, sx.GetRange(1, 5)); // [0] je desetinné číslo nebo mínus
                                wUnitsString = string.Join(string.Empty, sx.GetRange(6, 2)).ToLowerInvariant(); // g r neboli kg                                
                            }

                            // The two kilogram codes keep the number as is. The two gram codes
                            // divide by 1000 but still report kg. Any other code is labelled
                            // pounds, and the kg check later rejects it with the wrong-units
                            // message.
                            switch (wUnitsString)
                            {
                                case "4b47":
                                case "6b67": // KG
                                    wUnitsString2 = "kg";
                                    ToBeDivedBy1000 = false;
                                    break;
                                case "4720":
                                case "6720": // G
                                    wUnitsString2 = "kg";
                                    ToBeDivedBy1000 = true;
                                    break;
                                default:
                                    wUnitsString2 = "lb";
                                    break;
                            }
                        }
                        else if (sx.Count == 4)
                        {
                            WannaAmend = true;
                            // Four bytes: the status code is the last two bytes.
                            wStatusString = string.Join(string.Empty, sx.GetRange(2, 2));
                        }
                        else if (sx.Count == 3)
                        {
                            WannaAmend = true;
                            // Three bytes: again the last two bytes, starting at index 1.
                            wStatusString = string.Join(string.Empty, sx.GetRange(1, 2));
                        }

                        if (!string.IsNullOrEmpty(wStatusString))
                        {
                            // One code gives 'U', so 0 comes back with no error. One gives 'M' and
                            // the overload message. One gives 'W' with wString preset to "-1", so
                            // the method returns -1 without parsing. Any other code gives 'W' with
                            // the fixed one-byte fallback value.
                            switch (wStatusString)
                            {
                                case "3031":
                                    Header = "U";
                                    break;
                                case "3032":
                                    Header = "M";
                                    break;
                                case "3030":
                                    Header = "W";
                                    wUnitsString2 = "kg";
                                    // Presetting wString stops the HexToString step below from
                                    // overwriting it; the kg branch then returns -1.
                                    wString = "-1";
                                    break;
                                default:
                                    Header = "W";
                                    wUnitsString2 = "kg";
                                    wHexString = "30";
                                    break;
                            }
                        }
                        break;
                    // Seven bytes with byte 0 skipped and six value bytes; unlike the other
                    // seven-byte layouts, the number is not divided by 1000.
                    case "CAS_ER_PLUS_10":
                        if (sx.Count() == 7)
                        {
                            WannaAmend = true;
                            ToBeDivedBy1000 = false;

                            Header = "W";
                            wHexString = string.Join(string.Empty, sx.GetRange(1, 6));
                            wUnitsString2 = "kg";
                        }
                        break;
                    // 24 or 25 bytes: five value bytes at 6–10 and a single unit byte at 4. One
                    // unit value means kg; anything else is labelled pounds and later rejected.
                    // Division by 1000 is set whatever the unit.
                    case "CAS_ER_PLUS_12":
                        if ((sx.Count() == 25) || (sx.Count() == 24))
                        {
                            WannaAmend = true;
                            ToBeDivedBy1000 = true;

                            Header = "W";
                            wHexString = string.Join(string.Empty, sx.GetRange(6, 5)); // [6] je desetinné číslo nebo mínus
                            wUnitsString = string.Join(string.Empty, sx.GetRange(4, 1)); // '[4] je tady gr nebo kg
                            if (wUnitsString == "33") wUnitsString2 = "kg";
                            else wUnitsString2 = "lb";
                        }
                        break;
                    // Five bytes, all of them value bytes, divided by 1000.
                    case "CAS_ER_PLUS_13":
                        if (sx.Count() == 5)
                        {
                            WannaAmend = true;
                            ToBeDivedBy1000 = true;

                            Header = "W";
                            wHexString = string.Join(string.Empty, sx.GetRange(0, 5));
                            wUnitsString2 = "kg";
                        }
                        break;
                    // Six bytes with byte 0 skipped, leaving five value bytes; divided by 1000.
                    case "CAS_ER_PLUS_14":
                        if (sx.Count() == 6)
                        {
                            WannaAmend = true;
                            ToBeDivedBy1000 = true;

                            Header = "W";
                            wHexString = string.Join(string.Empty, sx.GetRange(1, 5));
                            wUnitsString2 = "kg";
                        }
                        break;
                    // Seven bytes with the first two skipped, leaving five value bytes; divided by
                    // 1000.
                    case "CAS_ER_PLUS_15":
                        if (sx.Count() == 7)
                        {
                            WannaAmend = true;
                            ToBeDivedBy1000 = true;

                            Header = "W";
                            wHexString = string.Join(string.Empty, sx.GetRange(2, 5));
                            wUnitsString2 = "kg";
                        }
                        break;
                    // 18 or 19 bytes: header at index 0, ten value bytes at 3–12 and unit bytes at
                    // 13–14. Both lengths read the same positions, since nothing past index 14 is
                    // used.
                    case "MY_WEIGHT_HDCS":
                        if (sx.Count() == 19 || sx.Count() == 18)
                        {
                            WannaAmend = true;
                            ToBeDivedBy1000 = false;

                            // Unlike the thirteen-byte layout, the header byte here is the first
                            // byte of the frame.
                            string HexStr1 = string.Join(string.Empty, sx.GetRange(0, 1)); // Header - ze zacatku
                            string HexStr1e = HexStr1.ToLowerInvariant();
                            switch (HexStr1e)
                            {
                                case "57": // Brutto W
                                    Header = "W";
                                    break;
                                case "4d": // Brutto M
                                    Header = "M";
                                    break;
                            }

                            wUnitsString = string.Join(string.Empty, sx.GetRange(13, 2)).ToLowerInvariant();

                            wHexString = string.Join(string.Empty, sx.GetRange(3, 10));
                        }
                        else
                        {
                            // The only case that reports a wrong frame length instead of returning
                            // 0 silently; WannaAmend stays false, so nothing later overwrites this
                            // message.
                            weightErr = "Data z váhy mají být dlouhá 19 bytů, ale jsou dlouhá " + sx.Count() + " bytů. Asi jste v nastavení vybrali špatný typ váhy.";
                        }
                        break;
                }



                // Cases that name the unit directly skip this. For the others, each hex pair
                // becomes one character, and the resulting text is trimmed and compared with "kg"
                // further down.
                if (string.IsNullOrEmpty(wUnitsString2))
                {
                    wUnitsString2 = HexToString(wUnitsString);
                }

                // Skipped when a status frame preset wString to "-1".
                if (string.IsNullOrEmpty(wString))
                {
                    wString = HexToString(wHexString);
                    // A display of five or six dashes counts as zero weight instead of failing the
                    // parse.
                    if (wString.Equals("------") || wString.Equals("-----"))
                    {
                        wString = "0";
                    }
                }



                // Validation order is header, then units, then number; the first failing step
                // decides the message.
                if (WannaAmend)
                {
                    if (!string.IsNullOrEmpty(Header))
                    {
                        // Only the 'W' header leads to a number. The comparison ignores case,
                        // though every case sets uppercase.
                        if (Header.Equals("W", StringComparison.InvariantCultureIgnoreCase)) // Výaha je funkčním vážním zařízením pro hmotnost, v této situaci lze vění pokračovat do vyhodnocení dat
                        {
                            if (!string.IsNullOrEmpty(wUnitsString2))
                            {
                                wUnitsString2 = wUnitsString2.Trim();
                                if (wUnitsString2.Equals("kg", StringComparison.InvariantCultureIgnoreCase)) // váha váží v kilogramech - pokud vsě okolo je v pořádu, ve výsledku by mohlo být třeba i samé nuly
                                {
                                    if (wString != "-1")
                                    {
                                        // AllowDecimalPoint with the invariant culture accepts
                                        // only digits and one '.'. So "000.50" parses to 0.5, but
                                        // a leading minus sign or an inner space fails and gives
                                        // the conversion message. Outer spaces are removed by Trim
                                        // first.
                                        if (float.TryParse(wString?.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out float nw))
                                        {
                                            // Division comes after parsing: a decoded "001250"
                                            // parses to 1250 and becomes 1.25.
                                            if (ToBeDivedBy1000) nw = nw / 1000;
                                            RetVal = nw; // nereviduji, to uz muze byt nula, with . decimal separator, i.e. 0.500
                                        }
                                        else
                                        {
                                            weightErr = "Načtenou váhu " + wString + " nebylo možné převést na desetinné číslo. Kontaktujte mě.";
                                        }
                                    }
                                    else
                                    {
                                        // Sentinel for the status frame that presets "-1"; the
                                        // caller gets -1 with an empty weightErr.
                                        RetVal = -1;
                                    }
                                }
                                else
                                {
                                    weightErr = "Váha neváží v kilogramech nebo gramech, ale v jiných jednotkách. Zkontrolujte nastavení váhy.";
                                }
                            }
                            else
                            {
                                weightErr = "Nebyly načteny jednotky váhy. Zkontrolujte nastavení váhy.";
                            }
                        }
                        else if (Header.Equals("M", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Overload header; RetVal stays 0.
                            weightErr = "Váha je zřejmě přetížená.";
                        }
                        else if (Header.Equals("U", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Data nejsou platná
                        }
                        else
                        {
                            weightErr = "Neznámá hlavička dat z váhy. Zkontrolujte nastavení váhy.";
                        }
                    }
                    else
                    {
                        // Reached when a header byte matched neither known code, which leaves
                        // Header empty.
                        weightErr = "Nebyla načtena hlavička dat z váhy. Zkontrolujte nastavení váhy.";
                    }
                }


            }


            // Zero also means "no reading". weightErr is the only way to tell a real zero from a
            // rejected frame, and the U-header and unmatched-length paths give 0 with no message
            // at all.
            return RetVal;
        }

        /// <summary>
        /// Reads the input two characters at a time as one hex byte and appends the char with that
        /// code, e.g. "4142" gives "AB". Null or empty input gives "". An odd length makes
        /// Substring throw on the last pair, and a non-hex pair makes Convert.ToUInt32 throw
        /// FormatException.
        /// </summary>
        static public string HexToString(string HexString)
        {
            if (!string.IsNullOrEmpty(HexString))
            {
                StringBuilder RetVal = new StringBuilder();
                for (int i = 0; i < HexString.Length; i += 2)
                {
                    string SingleHex = HexString.Substring(i, 2);
                    // Each pair maps to the UTF-16 char with the same code, so bytes above 127 are
                    // not decoded as UTF-8 sequences.
                    RetVal.Append(Convert.ToChar(Convert.ToUInt32(SingleHex, 16)));
                }
                return RetVal.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Gives hyphen-separated uppercase pairs, e.g. {0x01, 0xAB} gives "01-AB"; null and empty
        /// arrays both give "". Because of the hyphens, this output is not a valid input to
        /// HexToString.
        /// </summary>
        static public string ByteArrayToString(byte[] ba)
        {
            if (ba != null)
            {
                if (ba.Count() > 0)
                {
                    return BitConverter.ToString(ba);
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        static public void Beep()
        {
            // Runs the 1500 Hz half-second tone on a thread-pool task, so the caller continues at
            // once. The task is not awaited, so an exception from Console.Beep never reaches the
            // caller; the frequency-and-duration overload is supported only on Windows.
            Task.Run(() => Console.Beep(1500, 500));
        }

        static public void BeepLoud(bool WantBeep)
        {
            // Blocks the calling thread for three seconds at 2500 Hz when WantBeep is true; does
            // nothing otherwise.
            if (WantBeep) Console.Beep(2500, 3000); // https://stackoverflow.com/questions/1847760/c-sharp-beep-function-fails
        }

        static public void BeepOK()
        {
            // Short 500 Hz tone for 200 ms, played synchronously, so the caller waits for it to
            // finish.
            Console.Beep(500, 200);
        }


        static public bool IsLorlaDorcz(string APIuser)
        {
            bool RetVal = false;
            // Trimming before the empty check makes a name of only spaces return false as well,
            // and lets a padded name match.
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names, compared ordinally ignoring case, so culture settings don't
                // change the result.
                if ((APIuser.Equals("lorladorcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("lorladorczt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsSolsaNiacz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Four accepted names, in two pairs that differ by a trailing 't'.
                if ((APIuser.Equals("solsaniacz", StringComparison.OrdinalIgnoreCase))
                    || (APIuser.Equals("solsaniaczt", StringComparison.OrdinalIgnoreCase))
                    || (APIuser.Equals("solsaniacz1", StringComparison.OrdinalIgnoreCase))
                    || (APIuser.Equals("solsaniacz1t", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsSolveto(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names; go by these strings rather than the method name.
                if ((APIuser.Equals("zalranosk", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("zalranoskt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Also true for every name accepted by IsGALNENO_FEXICZ and IsGALNENO_MELRORIO, so a
        /// change to those two also changes this check.
        /// </summary>
        static public bool IsGALNENO(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // The sub-checks receive the already trimmed name. Besides their four names,
                // twelve literal names match, sixteen in all.
                if ((IsGALNENO_FEXICZ(APIuser)) || (APIuser.Equals("fexicz1", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("fexicz1t", StringComparison.OrdinalIgnoreCase))
                    || IsGALNENO_MELRORIO(APIuser)
                    || (APIuser.Equals("tallezacz", StringComparison.OrdinalIgnoreCase)) || APIuser.Equals("tallezaczt", StringComparison.OrdinalIgnoreCase)
                    || (APIuser.Equals("tallezask", StringComparison.OrdinalIgnoreCase)) || APIuser.Equals("tallezaskt", StringComparison.OrdinalIgnoreCase)
                    || (APIuser.Equals("belvevelcz", StringComparison.OrdinalIgnoreCase)) || APIuser.Equals("belvevelczt", StringComparison.OrdinalIgnoreCase)
                    || (APIuser.Equals("melrorio", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("foaczt", StringComparison.OrdinalIgnoreCase))
                    || (APIuser.Equals("rolety-melrorio", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("rolety-foaczt", StringComparison.OrdinalIgnoreCase))
                    )
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsGALNENO_FEXICZ(string APIuser)
        {
            bool RetVal = false;
            // Also reached through IsGALNENO, so adding a name here widens that check too.
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                if ((APIuser.Equals("fexicz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("fexiczt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsGALNENO_MELRORIO(string APIuser)
        {
            bool RetVal = false;
            // Also reached through IsGALNENO, so a name added here is accepted there as well.
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                if ((APIuser.Equals("fexicz2", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("fexicz2t", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsNorravio(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names, a base name and the same name with a trailing 't'.
                if ((APIuser.Equals("welrilixcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("welrilixczt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsFentaDex(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names, a base name and the same name with a trailing 't'.
                if ((APIuser.Equals("fentadexcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("fentadexczt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsNordeNia(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names, a base name and the same name with a trailing 't'.
                if ((APIuser.Equals("nordenia", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("nordeniat", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsPelnetia(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names; go by these strings rather than the method name.
                if ((APIuser.Equals("stegucz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("steguczt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsLorvelinCz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Both halves repeat the empty check, so the four accepted names behave like one list.
            if (((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("galdatixcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("galdatixczt", StringComparison.OrdinalIgnoreCase))))
                || ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("galdatixcz1", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("galdatixcz1t", StringComparison.OrdinalIgnoreCase)))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsLorbeRen(string APIuser)
        {
            // Returns false for every input, including null, without reading APIuser.
            return false;
        }

        static public bool IsPritaTix(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names; go by these strings rather than the method name.
                if ((APIuser.Equals("solsavel", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("solsavelt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsIxletorSk(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names, a base name and the same name with a trailing 't'.
                if ((APIuser.Equals("ixletorsk", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("ixletorskt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsRalvoraCz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names; go by these strings rather than the method name.
                if ((APIuser.Equals("toypexcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("toypexczt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsSolterelCz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            if (!string.IsNullOrEmpty(APIuser))
            {
                // Two accepted names, a base name and the same name with a trailing 't'.
                if ((APIuser.Equals("solterelcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("solterelczt", StringComparison.OrdinalIgnoreCase)))
                {
                    RetVal = true;
                }
            }
            return RetVal;
        }

        static public bool IsSolterelSk(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Four accepted names in two pairs, each pair with and without a trailing 't'; the
            // empty check is repeated in both halves.
            if ((!string.IsNullOrEmpty(APIuser) && ((APIuser.Equals("valdetra2", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("valdetra2t", StringComparison.OrdinalIgnoreCase))))
                || (!string.IsNullOrEmpty(APIuser) && ((APIuser.Equals("solterelsk", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("solterelskt", StringComparison.OrdinalIgnoreCase)))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsZenrelixCz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Four accepted names in two unrelated pairs, each pair with and without a trailing
            // 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("zenrelixcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("zenrelixczt", StringComparison.OrdinalIgnoreCase))
                || ((APIuser.Equals("kliercz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("klierczt", StringComparison.OrdinalIgnoreCase)))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsSolnetiask(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Four accepted names: the base name and a variant with a trailing digit, each with
            // and without a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("solnetiask1", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("solnetiask1t", StringComparison.OrdinalIgnoreCase))
                || ((APIuser.Equals("solnetiask", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("solnetiaskt", StringComparison.OrdinalIgnoreCase)))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsCalvaracz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Four accepted names: the base name and a variant with a trailing digit, each with
            // and without a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("calvaracz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("calvaraczt", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("calvaracz2", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("calvaracz2t", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsDorrabexcz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names, a base name and the same name with a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("dorrabexcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("dorrabexczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsAlrerexcz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names; the order of the two comparisons doesn't affect the result.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("alrerexczt", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("alrerexcz", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsGoatlecz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names; go by these strings rather than the method name.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("eshoprenrirexcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("eshoprenrirexczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsRCSalecz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names, a base name and the same name with a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("rcsalecz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("rcsaleczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsOblerixcz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names, a base name and the same name with a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("oblerixcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("oblerixczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsValnoVexcz(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names, a base name and the same name with a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("thevalnovexcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("thevalnovexczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsRalveVo(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names, a base name and the same name with a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("theralvevocz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("theralvevoczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsAlvotra(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names, a base name and the same name with a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("alvotracom", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("alvotracomt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsCynenix(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names, a base name and the same name with a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("cynenixstorecz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("cynenixstoreczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsCydeRex(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names, a base name and the same name with a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("cyderexcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("cyderexczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsVzduchotechnika(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names; go by these strings rather than the method name.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("solmetixcz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("solmetixczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }

        static public bool IsLanvalia(string APIuser)
        {
            bool RetVal = false;
            if (!string.IsNullOrEmpty(APIuser)) APIuser = APIuser.Trim();
            // Two accepted names, a base name and the same name with a trailing 't'.
            if ((!string.IsNullOrEmpty(APIuser)) && ((APIuser.Equals("lanvaliacz", StringComparison.OrdinalIgnoreCase)) || (APIuser.Equals("lanvaliaczt", StringComparison.OrdinalIgnoreCase))))
            {
                RetVal = true;
            }
            return RetVal;
        }
    }
}
