using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Malé stavové okno nad ostatními okny, ve kterém hlavní formulář zobrazuje poslední zprávu
    /// (labMailMessage), např. výsledek hledání podle načteného kódu.
    /// </summary>
    public partial class MailStatsWindow : Form
    {
        public MailStatsWindow()
        {
            InitializeComponent();
        }
    }
}
