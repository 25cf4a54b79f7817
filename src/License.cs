using System;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Premium licence kept in the profile (Settings.LicenseSettings): number, owner, validity and
    /// the expiry warning. Only a verdict of the licence authority obtained in this run unlocks a
    /// function; the stored IsLicenseValid flag alone unlocks nothing.
    /// </summary>
    public class License
    {
        public string LicenseNumber { get; set; }
        public string LicenseOwner { get; set; }
        public bool IsLicenseValid { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool CheckExpiration { get; set; }
        public string CheckExpirationInterval { get; set; }

        /// <summary>
        /// The authority's answer of the last CheckLicense in this run; null until then.
        /// </summary>
        private static LicenseAuthority.Verdict VerifiedLicense;

        public License()
        {
            LicenseNumber = "";
            LicenseOwner = "";
            CheckExpirationInterval = "7";
        }

        /// <summary>
        /// Asks the licence authority about the number and owner. Returns true only when it
        /// confirms the licence; with showMessages the outcome is shown to the user.
        /// </summary>
        public bool CheckLicense(string number, string owner, bool showMessages)
        {
            VerifiedLicense = null;
            IsLicenseValid = false;

            if (string.IsNullOrEmpty(number) || string.IsNullOrEmpty(owner))
            {
                if (showMessages)
                {
                    MessageBox.Show("Zadejte číslo licence i jejího vlastníka.", "Licence", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }

            LicenseAuthority.Verdict verdict = LicenseAuthority.Verify("premium", number, owner);
            if (verdict == null || !verdict.IsValid || verdict.ExpirationDate < DateTime.Now)
            {
                if (showMessages)
                {
                    MessageBox.Show("Licence nebyla aktivována. " + verdict?.Message, "Licence", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            VerifiedLicense = verdict;
            LicenseNumber = number;
            LicenseOwner = owner;
            ExpirationDate = verdict.ExpirationDate;
            IsLicenseValid = true;
            if (showMessages)
            {
                MessageBox.Show("Licence byla aktivována, platí do " + ExpirationDate.ToShortDateString() + ".", "Licence", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return true;
        }

        private static bool IsVerified()
        {
            return VerifiedLicense != null && VerifiedLicense.IsValid && VerifiedLicense.ExpirationDate >= DateTime.Now;
        }

        /// <summary>
        /// Writing shipment data back into the source system (function 6 of the licence).
        /// </summary>
        public static bool IsAllowedWriteDataToOtherSystems()
        {
            return IsVerified() && VerifiedLicense.AllowWriteDataToOtherSystems;
        }

        /// <summary>
        /// Individual shipments (function 8 of the licence).
        /// </summary>
        public static bool IsLicenseForIndividualShipments()
        {
            return IsVerified() && VerifiedLicense.AllowIndividual;
        }

        public static LicenseAuthority.Verdict GetVerifiedLicense()
        {
            return IsVerified() ? VerifiedLicense : null;
        }
    }
}
