using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Čekací okno s textem a běžícím ukazatelem průběhu. Zobrazuje se modálně přes
    /// DialogExt.ShowDialogAsync a zavírá ho volající (Close/Dispose).
    /// </summary>
    public partial class WaitForm : Form
    {
        public WaitForm()
        {
            InitializeComponent();
        }

        public void SetText(string text)
        {
            label1.Text = text;
        }
    }
}
