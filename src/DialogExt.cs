/*
 * Shows a form modally after yielding, and returns Cancel instead if the form was already
 * disposed.
 */
using System.Windows.Forms;
using System.Threading.Tasks;

namespace TalneZo
{
    // System.Windows.Forms.Form.ShowDialogAsync()
    // https://stackoverflow.com/a/66232967 - tj. čekání na variantu, že bude v době asyn volání .Closed(), .Disposed()
    internal static class DialogExt
    {
        public static async Task<DialogResult> ShowDialogAsync(this Form @this)
        {
            // Yielding lets the caller continue before the modal loop starts.
            await Task.Yield();
            return @this.IsDisposed ? DialogResult.Cancel : @this.ShowDialog();
        }
    }
}
