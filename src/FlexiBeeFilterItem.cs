/*
 * Carries a filter's id, name and filter content as plain strings.
 */
namespace TalneZo
{
    public class FlexiBeeFilterItem
    {
        public string id { get; set; }
        public string nazev { get; set; }
        public string obsahFiltru { get; set; }
    }
}
