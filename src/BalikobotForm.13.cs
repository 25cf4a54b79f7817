using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm
    {
        /// <summary>
        /// Takes the wait form and the task that shows it, so the caller can close that form and
        /// then await its task until the dialog returns.
        /// </summary>
        public delegate Task InvokeCloseWaitformDelegate(WaitForm waitForm, Task<DialogResult> waitFormTask);

        /// <summary>
        /// Out parameters hand back the wait form and its display task, which the caller later
        /// passes to the close delegate.
        /// </summary>
        public delegate void InvokeWaitformDelegate(out WaitForm waitForm, out Task<DialogResult> waitFormTask, string text);
    }
}
