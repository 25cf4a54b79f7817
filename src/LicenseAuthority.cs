using System;

namespace TalneZo
{
    /// <summary>
    /// Stand-in for the licence authority (the vendor's licence server, not available here). It
    /// answers every licence question with a refusal, so no premium function is ever unlocked.
    /// </summary>
    public static class LicenseAuthority
    {
        public const string REFUSAL = "Licenční server licenci nepotvrdil.";

        public class Verdict
        {
            public bool IsValid { get; set; }
            public string Message { get; set; }
            public DateTime ExpirationDate { get; set; }
            public bool AllowBarcodeReader { get; set; }
            public bool AllowFasterPrinting { get; set; }
            public bool AllowAutomaticWeight { get; set; }
            public bool AllowExpeditionCheck { get; set; }
            public bool AllowWriteDataToOtherSystems { get; set; }
            public bool AllowAutomat { get; set; }
            public bool AllowIndividual { get; set; }
        }

        public static Verdict Verify(string module, string LicenseNumber, string LicenseOwner)
        {
            return new Verdict { IsValid = false, Message = REFUSAL, ExpirationDate = DateTime.MinValue };
        }
    }
}
