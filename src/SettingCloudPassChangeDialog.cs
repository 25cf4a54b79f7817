using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Změna hesla cloudového uživatele: původní hodnota je jen pro čtení, nová se potvrdí tlačítkem OK.
    /// </summary>
    public partial class SettingCloudPassChangeDialog : Form
    {
        public SettingCloudPassChangeDialog()
        {
            InitializeComponent();
            Vzhled.ObarviTlacitko(BtnOk, Vzhled.Akce.Hlavni);
        }
    }
}
