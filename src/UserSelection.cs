using System;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Výběr přihlášeného uživatele: tlačítka BtnUser0..BtnUser23 (viditelná jen ta, která volající
    /// naplní, Tag = User) nebo zadání/načtení kódu uživatele do TxtUserCode a Enter.
    /// </summary>
    public partial class UserSelection : Form
    {
        public const int MAX_USERS = 24;

        public User SelectedUser { get; private set; }

        public UserSelection()
        {
            InitializeComponent();
        }

        private void BtnUser_Click(object sender, EventArgs e)
        {
            if (sender is Button btn && btn.Tag is User user)
            {
                SelectedUser = user;
                DialogResult = DialogResult.OK;
            }
        }

        private void TxtUserCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                TxtUserCodeKeyDownWrapper(e.KeyCode);
            }
        }

        /// <summary>
        /// Po Enteru vybere uživatele, jehož kód se shoduje se zadaným textem (bez ohledu na velikost písmen).
        /// </summary>
        public void TxtUserCodeKeyDownWrapper(Keys key)
        {
            if (key != Keys.Enter)
                return;

            string code = TxtUserCode.Text?.Trim();
            if (string.IsNullOrEmpty(code))
                return;

            foreach (Control c in tableLayoutPanel1.Controls)
            {
                if (c is Button btn && btn.Visible && btn.Tag is User user
                    && !string.IsNullOrEmpty(user.Code) && user.Code.Equals(code, StringComparison.OrdinalIgnoreCase))
                {
                    SelectedUser = user;
                    DialogResult = DialogResult.OK;
                    return;
                }
            }

            LblUserCodeInfo.Text = "Uživatel s kódem '" + code + "' neexistuje.";
            TxtUserCode.SelectAll();
        }
    }
}
