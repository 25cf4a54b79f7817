/*
 * Holds a static list of the dialog's grid names as strings.
 */
using System.Windows.Forms;

namespace TalneZo
{
    public partial class OptionsDialog : Form
    {
        /// <summary>
        /// nameof keeps this entry in step if that member is renamed.
        /// </summary>
        public static readonly string[] MrizkyCelnichDatPrvnihoBaliku = new[]
        {
            nameof(GrdOptionsFedexContent)
        };
    }
}
