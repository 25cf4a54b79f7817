/*
 * A fixed-size dialog where the user pastes or types many order numbers into a multiline text box.
 * The OK button closes it with DialogResult.OK, and the caller reads the text from
 * TxtNumbersInput, which the designer declares public. Escape closes it without that result.
 */
using System;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class MultiOrderNumbersInput : Form
    {

        public MultiOrderNumbersInput()
        {
            this.InitializeComponent();
            Vzhled.ObarviTlacitko(BtnInputOK, Vzhled.Akce.Hlavni);
        }

        /// <summary>
        /// Escape closes the dialog wherever the focus is, and returning true stops further
        /// handling of the key. The dialog result then is not OK.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void TxtNumbersInput_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void BtnInputDelete_Click(object sender, EventArgs e)
        {
            TxtNumbersInput.Clear();
            TxtNumbersInput.Focus();
        }
        /// <summary>
        /// The whole text is replaced by the clipboard text, while empty text leaves the box
        /// unchanged.
        /// </summary>
        private void InsertTextToTextbox(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                TxtNumbersInput.Clear();
                TxtNumbersInput.Text = text;
            }
        }
        private void BtnInputInsert_Click(object sender, EventArgs e)
        {
            // https://stackoverflow.com/questions/38071725/how-to-get-clipboard-content-that-does-not-place-text-flavor-in-native-format
            // https://docs.microsoft.com/en-us/dotnet/api/system.windows.forms.clipboard.getdataobject?view=netframework-4.8

            if (Clipboard.ContainsText())
            {
                InsertTextToTextbox(Clipboard.GetText());
                TxtNumbersInput.Focus();
                // After the paste, the caret sits at the end of the text with nothing selected.
                TxtNumbersInput.SelectionStart = TxtNumbersInput.Text.Length;
                TxtNumbersInput.SelectionLength = 0;
            }
        }
    }
}
