using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalneZo
{
    /// <summary>
    /// Skladová pozice (umístění) položky při pickingu. Identitou je název pozice bez ohledu na
    /// velikost písmen.
    /// </summary>
    public class ExpeditionPickingPozice
    {
        public string Position { get; set; }

        [JsonIgnore]
        public List<ExpeditionPickingPolozka> ListOfPolozek { get; set; }

        public ExpeditionPickingPozice()
        {
            ListOfPolozek = new List<ExpeditionPickingPolozka>();
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Position ?? string.Empty);
        }

        public override bool Equals(object obj)
        {
            return obj is ExpeditionPickingPozice p && string.Equals(p.Position, this.Position, StringComparison.OrdinalIgnoreCase);
        }
    }
}
