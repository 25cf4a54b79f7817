using System.Windows.Forms;

namespace TalneZo
{
    public partial class SerialNumberSelectDialog : Form
    {
        public SerialNumberSelectDialog()
        {
            InitializeComponent();
            Vzhled.ObarviTlacitko(this.BtnSerialNumberOk, Vzhled.Akce.Hlavni);
        }
    }
}
