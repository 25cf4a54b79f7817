using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Změna názvu cloudové databáze: původní hodnota je jen pro čtení, nová se potvrdí tlačítkem OK.
    /// </summary>
    public partial class SettingCloudDbChangeDialog : Form
    {
        public SettingCloudDbChangeDialog()
        {
            InitializeComponent();
            Vzhled.ObarviTlacitko(BtnOk, Vzhled.Akce.Hlavni);
        }
    }
}
