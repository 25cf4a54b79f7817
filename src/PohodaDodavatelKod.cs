namespace TalneZo
{
    /// <summary>
    /// Dodavatelský čárový kód skladové zásoby z Pohody a jeho koeficient (počet kusů na jeden kód).
    /// </summary>
    public class PohodaDodavatelKod
    {
        public string CarKod { get; set; }
        public float KoefCarKodu { get; set; }
    }
}
