namespace TalneZo
{
    /// <summary>
    /// The cloud variant of SimplerAES: the name argument (the field or purpose, e.g.
    /// "BB_KEY_ENCRYPTED" or nameof(AddressName)) selects the key, so the same text stored under two
    /// names gives two different ciphertexts. Output is standard Base64.
    /// </summary>
    public class SimplerAESMongo : SimplerAES
    {
        public SimplerAESMongo(string name) : base("TalneZo.SimplerAESMongo|" + (name ?? ""))
        {
        }
    }
}
