/*
 * Carries two integer identifiers and three strings as plain settable properties, with no logic.
 */
namespace TalneZo
{
    public class FlexiBeeVazba
    {
        public int Id { get; set; }
        public int ObjectId { get; set; }
        public string ObjectKod { get; set; }
        public string EvidenceType { get; set; }
        public string TypVazbyK { get; set; }
    }
}
