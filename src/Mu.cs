using System.Collections.Generic;

namespace TalneZo
{
    /// <summary>
    /// Manipulační jednotka (obal, paleta) jednoho balíku.
    /// </summary>
    public class Mu
    {
        // předpona kódů ADR manipulačních jednotek, které jsou uložené ve stejném seznamu jako běžné
        public const string ADR_MU_PREFIX = "ADR_";

        public string MuType { get; set; }
        public int PiecesCount { get; set; }
        public float LoadingLengthPallets { get; set; }
        public string MuSubType { get; set; }
        public int MuSubCount { get; set; }
        public float Weight { get; set; }
        public float Volume { get; set; }
        public float Height { get; set; }
        public float Length { get; set; }
        public float Width { get; set; }

        public static class OtherOptions
        {
            // dopravci, jejichž seznam manipulačních jednotek obsahuje i ADR jednotky s předponou ADR_MU_PREFIX
            public static readonly List<string> SHIPPERS_ADR_MU_UNITS = new List<string> { Balikobot.SHIPPER_DHL_FREIGHT_EC };
        }
    }
}
