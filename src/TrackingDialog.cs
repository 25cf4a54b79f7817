using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Okno se stavy sledování zásilky; řádky plní Record.TrackLabelAsync.
    /// </summary>
    public partial class TrackingDialog : Form
    {
        public TrackingDialog()
        {
            InitializeComponent();
        }

        private void dataGridView1_Resize(object sender, System.EventArgs e)
        {
            // Sloupec vždy přes celou šířku, volající nastavuje jen výchozí šířku.
            if (dataGridView1.Columns.Count > 0 && dataGridView1.ClientSize.Width > 20)
                dataGridView1.Columns[0].Width = dataGridView1.ClientSize.Width - 2;
        }

        protected override void OnShown(System.EventArgs e)
        {
            dataGridView1_Resize(this, e);
            base.OnShown(e);
        }
    }
}
