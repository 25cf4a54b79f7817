/*
 * Plain data class holding an Id, a Cislo text, a float Count and a StockItemId.
 */
namespace TalneZo
{
    public class EvidencniCisloPohoda
    {
        public int Id { get; set; }
        public string Cislo { get; set; }
        public float Count { get; set; }
        public int StockItemId { get; set; }
    }
}
