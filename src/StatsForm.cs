using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Statistika licencí (správa licencí): filtry období, uživatele a modulu. Žádný zdroj dat
    /// statistik v programu není, mřížka proto zůstává prázdná.
    /// </summary>
    public partial class StatsForm : Form
    {
        public StatsForm()
        {
            InitializeComponent();
            comboUsers.Items.Add("Vše");
            comboModul.Items.Add("Vše");
        }
    }
}
