using System;

namespace TalneZo
{
    /// <summary>
    /// Licence of the base module kept in the profile (Settings.LicenseBaseSettings): its number
    /// and expiry date as last confirmed. Its group in the form is hidden and its buttons do nothing.
    /// </summary>
    public class LicenseBase
    {
        public string LicenseNumber { get; set; }
        public DateTime ExpirationDate { get; set; }

        public LicenseBase()
        {
            LicenseNumber = "";
        }
    }
}
