/*
 * Plain data class holding an Id, a Cislo text and a StockItemId.
 */
namespace TalneZo
{
    public class EvidencniCisloFlexiBee
    {
        public int Id { get; set; }
        public string Cislo { get; set; }
        public int StockItemId { get; set; }
    }
}
