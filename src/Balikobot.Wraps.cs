/*
 * Extends the partial class with a pickup-order lookup, a builder for per-package option fields
 * and queries over the cached shipper catalogue, plus overridable hooks for transport calls and id
 * parsing. OrderviewAsync validates its input and calls ZavolejOrderviewAsync. It checks the
 * returned status, then fills a Svoz through NastavIdSvozu and UrlZOdpovedi. The pickup-point
 * queries share AllShippersData and the static SHIPPERS_BRANCHES_SERVICES table: catalogue flags
 * are used when present, and the static table is the fallback. The SHIPPER_ZASILKOVNA checks
 * depend on whether that shipper's catalogue entry has a non-empty branches list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp.Authenticators.OAuth2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.UI.WebControls;

namespace TalneZo
{
    public partial class Balikobot
    {
        #region "Dot net wraps"

        /// <summary>
        /// Throws a plain Exception before any remote call when the shipper is empty or not in
        /// GetShippers(), or when orderId is empty.
        /// </summary>
        public async Task<Svoz> OrderviewAsync(string shipper, string orderId)
        {
            if (string.IsNullOrEmpty(shipper) || !GetShippers().Contains(shipper))
                throw new Exception("Byl zadán neplatný kód dopravce " + shipper);
            if (string.IsNullOrEmpty(orderId))
                throw new Exception("Bylo zadáno prázdné ID svozu.");

            var response = await ZavolejOrderviewAsync(shipper, orderId);

            // The status is inspected only when the key is present, so a response without it goes
            // straight to building the result.
            if (response.ContainsKey("status"))
            {
                if ((dynamic)response["status"] == null)
                    throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu.", EXCEPTION_SERVER_ERROR.ToString());
                // Only "406" is treated as a failure here. Any other status, for example "200" or
                // "503", falls through and a Svoz is still built from whatever fields the response
                // holds.
                string kod = ConvertStatus(response["status"]);
                if (kod == "406")
                    throw Functions.CreateException("Zadaný svoz neexistuje.", kod);
            }

            // When order_id is missing or cannot be parsed, the order_id field keeps its default
            // value.
            var result = new Svoz();
            NastavIdSvozu(result, response);
            result.file_url = UrlZOdpovedi(response, "file_url");
            result.handover_url = UrlZOdpovedi(response, "handover_url");
            result.labels_url = UrlZOdpovedi(response, "labels_url");

            return result;
        }

        /// <summary>
        /// Copies fields of the record at index pos into data, writing only the option keys that
        /// GetOptions(ShipperCode) lists. Zero or negative numbers and empty strings are skipped,
        /// so keys already in data stay untouched. It mutates and returns the same dictionary. A
        /// null list or an out-of-range pos (e.g. pos 2 with two records) returns data unchanged.
        /// </summary>
        private object SetOptionsMulti(Dictionary<string, object> data, List<RecordOptionsMulti> ListOfOptionsMulti, int pos, string ShipperCode)
        {
            if (ListOfOptionsMulti != null && pos >= 0 && ListOfOptionsMulti.Count() > pos)
            {
                if (GetOptions(ShipperCode).Contains(OPTION_HEIGHT) && ListOfOptionsMulti[pos].Height > 0)
                    data[OPTION_HEIGHT] = ListOfOptionsMulti[pos].Height;

                if (GetOptions(ShipperCode).Contains(OPTION_WIDTH) && ListOfOptionsMulti[pos].Width > 0)
                    data[OPTION_WIDTH] = ListOfOptionsMulti[pos].Width;

                if (GetOptions(ShipperCode).Contains(OPTION_LENGTH) && ListOfOptionsMulti[pos].Length > 0)
                    data[OPTION_LENGTH] = ListOfOptionsMulti[pos].Length;

                if (GetOptions(ShipperCode).Contains(OPTION_WEIGHT) && ListOfOptionsMulti[pos].Weight > 0)
                    data[OPTION_WEIGHT] = ListOfOptionsMulti[pos].Weight;

                if (GetOptions(ShipperCode).Contains(OPTION_VOLUME) && ListOfOptionsMulti[pos].Volume > 0)
                    data[OPTION_VOLUME] = ListOfOptionsMulti[pos].Volume;

                if (GetOptions(ShipperCode).Contains(OPTION_PRICE) && ListOfOptionsMulti[pos].Price > 0)
                {
                    // This shipper gets the price as a string with two decimals from
                    // Functions.ConvertFloatToString. All others get the raw number. This
                    // comparison is case-sensitive, while the later shipper checks ignore case.
                    if (ShipperCode.Equals(SHIPPER_ONEBYALLEGRO))
                    {
                        data[OPTION_PRICE] = Functions.ConvertFloatToString(ListOfOptionsMulti[pos].Price, 2);
                    }
                    else
                    {
                        data[OPTION_PRICE] = ListOfOptionsMulti[pos].Price;
                    }
                }

                // Content goes to OPTION_CONTENT_PACKAGE when supported, otherwise to
                // OPTION_CONTENT. It is never written to both.
                if (!string.IsNullOrEmpty(ListOfOptionsMulti[pos].Content))
                {
                    if (GetOptions(ShipperCode).Contains(OPTION_CONTENT_PACKAGE))
                        data[OPTION_CONTENT_PACKAGE] = ListOfOptionsMulti[pos].Content;
                    else if (GetOptions(ShipperCode).Contains(OPTION_CONTENT))
                        data[OPTION_CONTENT] = ListOfOptionsMulti[pos].Content;
                }

                if (GetOptions(ShipperCode).Contains(OPTION_MU_TYPE))
                {
                    // Mu may be null. The null-conditional makes the test false then, so nothing
                    // is written.
                    if (!string.IsNullOrEmpty(ListOfOptionsMulti[pos].Mu?.MuType))
                        data[OPTION_MU_TYPE] = ListOfOptionsMulti[pos].Mu.MuType;
                }

                if (GetOptions(ShipperCode).Contains(OPTION_PIECES))
                {
                    if (ListOfOptionsMulti[pos].Mu?.PiecesCount > 0)
                        data[OPTION_PIECES] = ListOfOptionsMulti[pos].Mu.PiecesCount;
                }

                if (GetOptions(ShipperCode).Contains(OPTION_MU_SUB_TYPE))
                {
                    if (!string.IsNullOrEmpty(ListOfOptionsMulti[pos].Mu?.MuSubType))
                    {
                        data[OPTION_MU_SUB_TYPE] = ListOfOptionsMulti[pos].Mu.MuSubType;
                        // A sub-count is written only together with a sub-type. A count without a
                        // sub-type is ignored.
                        if (ListOfOptionsMulti[pos].Mu.MuSubCount > 0)
                            data[OPTION_MU_SUB_COUNT] = ListOfOptionsMulti[pos].Mu.MuSubCount;
                    }
                }

                if (GetOptions(ShipperCode).Contains(OPTION_LOADING_LENGTH_PALLETS))
                {
                    if (ListOfOptionsMulti[pos].Mu?.LoadingLengthPallets > 0)
                        data[OPTION_LOADING_LENGTH_PALLETS] = ListOfOptionsMulti[pos].Mu.LoadingLengthPallets;
                }

                if (GetOptions(ShipperCode).Contains(OPTION_ADR_CONTENT))
                {
                    // The generic ADR list is written first. The SHIPPER_FEDEX and SHIPPER_TNT
                    // blocks below overwrite the same key when their own ADR object yields
                    // non-null JSON, so this order decides which value wins.
                    if (ListOfOptionsMulti[pos].ListOfADRUnits?.Count() > 0)
                        data[OPTION_ADR_CONTENT] = AdrUnit.MakeJsonFromAdrUnitsData(ListOfOptionsMulti[pos].ListOfADRUnits, ShipperCode);
                }

                if (ShipperCode.Equals(SHIPPER_FEDEX, StringComparison.OrdinalIgnoreCase))
            {
                if (GetOptions(ShipperCode).Contains(OPTION_ADR_CONTENT) && ListOfOptionsMulti[pos].FedexAdr != null)
                {
                    var adrJson = ListOfOptionsMulti[pos].FedexAdr.DoJson();
                    if (adrJson != null)
                    {
                        data[OPTION_ADR_CONTENT] = adrJson;
                    }
                }
            }
                if (ShipperCode.Equals(SHIPPER_TNT, StringComparison.OrdinalIgnoreCase))
            {
                if (GetOptions(ShipperCode).Contains(OPTION_ADR_CONTENT) && ListOfOptionsMulti[pos].TntAdr != null)
                {
                    var adrJson = ListOfOptionsMulti[pos].TntAdr.DoJson();
                    if (adrJson != null)
                    {
                        data[OPTION_ADR_CONTENT] = adrJson;
                    }
                }
            }

                if (ShipperCode.Equals(SHIPPER_FEDEX, StringComparison.OrdinalIgnoreCase))
            {
                // Battery data is sent only for SHIPPER_FEDEX, and only when the shipper's options
                // list OPTION_BATTERY_DATA.
                if (GetOptions(ShipperCode).Contains(OPTION_BATTERY_DATA) && ListOfOptionsMulti[pos].FedexBaterie != null)
                {
                    var batteryJson = ListOfOptionsMulti[pos].FedexBaterie.DoJson();
                    if (batteryJson != null)
                    {
                        data[OPTION_BATTERY_DATA] = batteryJson;
                    }
                }
            }

                if (GetOptions(ShipperCode).Contains(OPTION_CONTENT_DATA))
                {
                    if (ListOfOptionsMulti[pos].ListOfContentData?.Count() > 0)
                        data[OPTION_CONTENT_DATA] = ContentData.MakeJsonFromContentData(ListOfOptionsMulti[pos].ListOfContentData, ShipperCode);
                }
            }

            return data;
        }

        /// <summary>
        /// Zjistí, zda má Zásilkovna v číselníku dopravců vyplněné oddělené pobočky.
        /// </summary>
        public bool MaZasilkovnaOddelenePobocky()
        {
            // Returns false when the catalogue is not loaded or has no entry for this shipper.
            // Returns true only when that entry has at least one branch.
            if (AllShippersData == null) return false;
            if (!AllShippersData.TryGetValue(SHIPPER_ZASILKOVNA, out var shipper)) return false;
            return shipper?.branches != null && shipper.branches.Count() > 0;
        }

        /// <summary>
        /// <para>Zjistí, zda služba Sluzba dopravce Dopravce vyžaduje výdejní místo (pobočku)</para>
        /// Sluzba je identifikátor služby nějakého dopravce, např. T_WDP (TNT), F_PRIORITY_OVERNIGHT (FedEX), Z_BALIKOVNA (Zásilkovna)
        /// </summary>
        public bool MaSluzbaVydejniMista(string Dopravce, string Sluzba)
        {
            // Checks run in this order. Empty arguments give false. SHIPPER_ZASILKOVNA without
            // separate branches gives false. A catalogue service carrying the SLUZBA_KLIC_POBOCKY
            // flag then decides alone; only the exact string "true" counts, so "True" gives false.
            // Otherwise the static table decides.
            if (string.IsNullOrEmpty(Dopravce) || string.IsNullOrEmpty(Sluzba)) 
                return false;

            if (JeStaryModelZasilkovny(Dopravce))
                return false;

            var sluzba = NajdiSluzbuVCiselniku(Dopravce, Sluzba);
            if (sluzba != null && sluzba.ContainsKey(SLUZBA_KLIC_POBOCKY))
                return sluzba[SLUZBA_KLIC_POBOCKY] == "true";

            // The last clause can only be reached with separate branches present, because the
            // old-model check already returned. So any service of that shipper lacking the
            // catalogue flag returns true here.
            return (SHIPPERS_BRANCHES_SERVICES.ContainsKey(Dopravce) && SHIPPERS_BRANCHES_SERVICES[Dopravce].Contains(Sluzba))
                || (Dopravce.Equals(SHIPPER_ZASILKOVNA, StringComparison.OrdinalIgnoreCase) && MaZasilkovnaOddelenePobocky());
        }

        /// <summary>
        /// <para>Zjistí zda dopravce Dopravce má nějakou službu, která vyžaduje sezpnam pobočky</para>
        /// Seznam pobočky znamená, že pro nějakou sžužbu Dopravce bude potřeba, aby uživatel zadal ID pobočky
        /// </summary>
        public bool MaDopravceVydejniMista(string Dopravce)
        {
            if (string.IsNullOrEmpty(Dopravce)) return false;

            // The static table is consulted before the old-model exclusion, so a shipper listed
            // there is reported as having pickup points regardless of catalogue state.
            if (SHIPPERS_BRANCHES_SERVICES.ContainsKey(Dopravce)) return true;

            if (JeStaryModelZasilkovny(Dopravce))
                return false;

            var sluzby = SluzbyZCiselniku(Dopravce);
            if (sluzby == null) return false;

            // Null service entries are skipped. The flag must equal "true" exactly.
            return sluzby.Any(x => x != null && x.ContainsKey(SLUZBA_KLIC_POBOCKY) && x[SLUZBA_KLIC_POBOCKY] == "true");
        }

        /// <summary>
        /// Zjistí, zda jde o Zásilkovnu bez oddělených poboček v číselníku
        /// </summary>
        private bool JeStaryModelZasilkovny(string Dopravce)
        {
            // Dopravce must be non-null, because Equals is called on it; both public callers
            // reject empty input first.
            return Dopravce.Equals(SHIPPER_ZASILKOVNA, StringComparison.OrdinalIgnoreCase) && !MaZasilkovnaOddelenePobocky();
        }

        /// <summary>
        /// Vrátí data zadaného dopravce z číselníku
        /// </summary>
        public Shipper DopravceZCiselniku(string Dopravce)
        {
            // Returns null when the catalogue is missing, the name is empty or the key is absent.
            if (AllShippersData == null || string.IsNullOrEmpty(Dopravce)) return null;
            if (!AllShippersData.TryGetValue(Dopravce, out var shipper)) return null;
            return shipper;
        }

        /// <summary>
        /// Vrátí seznam služeb ze zadaných dat nějakého dopravce
        /// </summary>
        private List<Dictionary<string, string>> SluzbyZCiselniku(string Dopravce)
        {
            return DopravceZCiselniku(Dopravce)?.services;
        }

        /// <summary>
        /// Najde zadanou službu v seznamu služeb nějakého dopravce
        /// </summary>
        private Dictionary<string, string> NajdiSluzbuVCiselniku(string Dopravce, string Sluzba)
        {
            var sluzby = SluzbyZCiselniku(Dopravce);
            if (sluzby == null) return null;

            // Matches on the "id" key, ignoring case, and returns the first match. Entries without
            // "id" are skipped. Sluzba must be non-null.
            return sluzby.FirstOrDefault(x => x != null && x.ContainsKey("id") && Sluzba.Equals(x["id"], StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region "Virtual methods"

        /// <summary>
        /// Default hook that subclasses may override. It returns a constant true.
        /// </summary>
        protected virtual bool ZasilkovnaMaSluzbyAPobockyDohromady()
        {
            return true;
        }

        /// <summary>
        /// By default, branches are downloaded only for services listed in the static table. The
        /// key match uses that dictionary's own comparer.
        /// </summary>
        protected virtual bool StahovatPobockyProSluzbu(string shipper, string service)
        {
            return SHIPPERS_BRANCHES_SERVICES.ContainsKey(shipper) && SHIPPERS_BRANCHES_SERVICES[shipper].Contains(service);
        }

        /// <summary>
        /// The default ignores shipper and packages and forwards only the path and body to
        /// CallAsync.
        /// </summary>
        protected virtual async Task<Dictionary<string, dynamic>> ZavolejOperaciAsync(string req, string CestaV1, string shipper, List<Package> packages, JToken TeloV1)
        {
            return await CallAsync(req, CestaV1, TeloV1);
        }

        /// <summary>
        /// Accepts order_id as a long or as a numeric string. For example, "12345" becomes 12345,
        /// while "abc" or any other runtime type leaves svoz.order_id unchanged.
        /// </summary>
        protected virtual void NastavIdSvozu(Svoz svoz, Dictionary<string, object> response)
        {
            long num = 0;
            if (response.ContainsKey("order_id"))
            {
                dynamic val = response["order_id"];
                if (val is long)
                    svoz.order_id = (long)val;
                else if (val is string && long.TryParse((dynamic)response["order_id"], out num))
                    svoz.order_id = num;
            }
        }

        protected virtual void NastavIdBaliku(Package Pack, dynamic PackageId)
        {
            // The dynamic value is assigned as is, so any conversion to the field's type happens
            // at runtime and can throw there.
            Pack.package_id = PackageId;
        }

        protected virtual async Task<Dictionary<string, object>> OdesliZasilkyAsync(string req, string ShipperUrl, string shipper, JArray Zasilky)
        {
            // The default sends the whole shipment array in one call. The shipper argument is
            // unused here.
            return await CallAsync(req, ShipperUrl, Zasilky);
        }

        public virtual async Task<Dictionary<string, object>> Whoami()
        {
            var Whoami = await CallAsync(Balikobot.REQUEST_WHOAMI, "info");
            // Unlike OrderviewAsync, any status other than "200" is an error here, and both
            // failure paths carry the EXCEPTION_SERVER_ERROR code.
            if ((dynamic)Whoami["status"] == null)
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu", EXCEPTION_SERVER_ERROR.ToString());
            string kod = ConvertStatus(Whoami["status"]);
            if (kod != "200")
                throw Functions.CreateException("Neočekávaná odpověď BalíkoBotu, code = " + kod, EXCEPTION_SERVER_ERROR.ToString());
            return Whoami;
        }

        #endregion "Virtual methods"

    }

}
