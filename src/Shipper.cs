using System.Collections.Generic;

namespace TalneZo
{
    /// <summary>
    /// Data jednoho dopravce z číselníku Balíkobotu: služby, pobočky a manipulační jednotky podle služby, ADR jednotky.
    /// </summary>
    public class Shipper
    {
        public string code { get; set; }
        public string shipper_fullname { get; set; }
        public bool active_parcel { get; set; }
        public bool active_cargo { get; set; }
        public List<Dictionary<string, string>> services { get; set; }
        public Dictionary<string, List<Dictionary<string, string>>> branches { get; set; }
        public Dictionary<string, List<Dictionary<string, string>>> mu { get; set; }
        public List<Dictionary<string, string>> AdrUnits { get; set; }
    }
}
