using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm
    {
    }
}
