using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TalneZo
{
    /// <summary>
    /// Profile settings for finding a carrier's pickup point (branch) of an order: per carrier the
    /// code of the order item whose text/note holds the branch address, and whether the item or the
    /// shipping address is searched. Also the search itself in the carrier's branch list.
    /// </summary>
    public class Branches
    {
        public string CpOrderItemCodeToFindParcelShop { get; set; }
        public string DpdOrderItemCodeToFindParcelShop { get; set; }
        public string GeisOrderItemCodeToFindParcelShop { get; set; }
        public string GlsOrderItemCodeToFindParcelShop { get; set; }
        public string PbhOrderItemCodeToFindParcelShop { get; set; }
        public string DhlOrderItemCodeToFindParcelShop { get; set; }
        public string SpsOrderItemCodeToFindParcelShop { get; set; }
        public string UpsOrderItemCodeToFindParcelShop { get; set; }
        public string PplOrderItemCodeToFindParcelShop { get; set; }
        public string UlozenkaOrderItemCodeToFindParcelShop { get; set; }
        public string ZasilkovnaOrderItemCodeToFindParcelShop { get; set; }
        public string SpOrderItemCodeToFindParcelShop { get; set; }
        public bool UseOrderItemToFindParcelShop { get; set; }
        public bool UseShippingAddressToFindParcelShop { get; set; }

        /// <summary>
        /// Splits the branch address written in an order item, e.g. "Praha 4, Na Pankráci 12,
        /// 140 00 [4321]", into (zip, city, branch id). The id is the text in [ ] (for PPL without a
        /// leading "KM"); the zip is the first five-digit group ("140 00" counts); the city is the
        /// text after the zip up to the next comma, or the first comma-separated part when that is
        /// empty. For cp, balikovna and sp the branches are post offices known by their zip, so the
        /// zip is returned in the city place too (the caller takes it as the delivery zip).
        /// </summary>
        public (string zip, string city, string branchId) ParseAddressFromString(string Address, string ShipperCode, string ShipperService)
        {
            string zip = "", city = "", branchId = "";
            if (string.IsNullOrWhiteSpace(Address))
            {
                return (zip, city, branchId);
            }

            Match id = Regex.Match(Address, @"\[(.*?)\]");
            if (id.Success && !string.IsNullOrWhiteSpace(id.Groups[1].Value))
            {
                branchId = id.Groups[1].Value.Trim();
                if ("ppl".Equals(ShipperCode, StringComparison.OrdinalIgnoreCase))
                {
                    branchId = Regex.Replace(branchId, "^KM", "");
                }
            }

            string text = Regex.Replace(Address, @"\[(.*?)\]", " ").Trim();
            Match zipMatch = Regex.Match(text, @"(?<!\d)(\d{3})\s?(\d{2})(?!\d)");
            if (zipMatch.Success)
            {
                zip = zipMatch.Groups[1].Value + zipMatch.Groups[2].Value;
                string after = text.Substring(zipMatch.Index + zipMatch.Length);
                city = after.Split(',').FirstOrDefault()?.Trim() ?? "";
            }
            if (string.IsNullOrEmpty(city))
            {
                string first = text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault()?.Trim() ?? "";
                city = zipMatch.Success ? first.Replace(zipMatch.Value, "").Trim() : first;
            }
            if (!string.IsNullOrEmpty(zip) && ("cp".Equals(ShipperCode) || "balikovna".Equals(ShipperCode) || "sp".Equals(ShipperCode)))
            {
                city = zip;
            }
            return (zip, city, branchId);
        }

        /// <summary>
        /// Looks for a Zasilkovna branch (in all services of the carrier code list) by city and
        /// zip or street; see FindBranch.
        /// </summary>
        public string SearchForZasilkovnaBranch(Shipper Zasilkovna, string City, string ZipOrStreet, string Address)
        {
            return FindBranch(Zasilkovna?.branches, City, ZipOrStreet, Address);
        }

        /// <summary>
        /// Looks for a branch of the given carrier by city and zip or street; see FindBranch.
        /// </summary>
        public string SearchForShipperBranch(string ShipperCode, Dictionary<string, List<Dictionary<string, string>>> ShipperBranches, string City, string ZipOrStreet, string Address)
        {
            return FindBranch(ShipperBranches, City, ZipOrStreet, Address);
        }

        /// <summary>
        /// Returns the id of the only branch that lies in City and whose zip equals ZipOrStreet
        /// (when it is a zip), or whose street is ZipOrStreet or appears in Address. When no city
        /// is known the zip alone selects. Nothing found, or more than one branch, gives "".
        /// </summary>
        private static string FindBranch(Dictionary<string, List<Dictionary<string, string>>> BranchesList, string City, string ZipOrStreet, string Address)
        {
            if (BranchesList == null || (string.IsNullOrWhiteSpace(City) && string.IsNullOrWhiteSpace(ZipOrStreet)))
            {
                return "";
            }

            string zip = Functions.formatZIP(ZipOrStreet);
            bool isZip = Functions.IsZIP(zip);
            string street = isZip ? "" : ZipOrStreet?.Trim();
            HashSet<string> found = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (Dictionary<string, string> branch in BranchesList.Values.Where(x => x != null).SelectMany(x => x))
            {
                if (branch == null || !branch.TryGetValue("id", out string id) || string.IsNullOrEmpty(id))
                {
                    continue;
                }
                branch.TryGetValue("city", out string bCity);
                branch.TryGetValue("zip", out string bZip);
                branch.TryGetValue("street", out string bStreet);

                bool cityOk = string.IsNullOrWhiteSpace(City) || City.Trim().Equals(bCity?.Trim(), StringComparison.CurrentCultureIgnoreCase);
                if (!cityOk)
                {
                    continue;
                }

                bool placeOk;
                if (isZip)
                {
                    placeOk = zip.Equals(Functions.formatZIP(bZip));
                }
                else
                {
                    placeOk = !string.IsNullOrEmpty(bStreet) &&
                        ((!string.IsNullOrEmpty(street) && street.Equals(bStreet.Trim(), StringComparison.CurrentCultureIgnoreCase)) ||
                         (!string.IsNullOrEmpty(Address) && Address.IndexOf(bStreet.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0));
                }

                if (placeOk)
                {
                    found.Add(id);
                }
            }
            return found.Count == 1 ? found.First() : "";
        }
    }
}
