/*
 * Lets the user pick a target folder and runs a backup of every profile's data directory, using
 * the main form's settings and database objects. The backup runs on the UI thread under an
 * hourglass cursor. On success the dialog closes with OK. On failure it stays open and shows the
 * error.
 */
using System;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Dotaz na zálohu datových adresářů při ukončení programu. "Zálohovat" provede zálohu a vrátí OK,
    /// "Nezálohovat" vrátí No (volající si pak uloží volbu "Příště nezobrazovat").
    /// </summary>
    public partial class BackupDialog : Form
    {
        public BackupDialog()
        {
            InitializeComponent();
            Vzhled.ObarviTlacitko(BtnBackup, Vzhled.Akce.Hlavni);
        }

        private void BtnSelectDir_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                // The current path is preselected in the folder browser. An empty box leaves the
                // browser's default.
                if (!string.IsNullOrEmpty(TxtDatafilesBackupDir.Text))
                    fbd.SelectedPath = TxtDatafilesBackupDir.Text;
                if (fbd.ShowDialog() == DialogResult.OK)
                    TxtDatafilesBackupDir.Text = fbd.SelectedPath;
            }
        }

        private void BtnBackup_Click(object sender, EventArgs e)
        {
            string err;
            // Both buttons are disabled while the backup runs, so it cannot be started twice or
            // cancelled midway.
            BtnBackup.Enabled = BtnNoBackup.Enabled = false;
            using (new HourGlass())
            {
                err = Functions.BackupAllDatadirs(Program.frm1.SetObj, Program.frm1.ListOfProfiles, TxtDatafilesBackupDir.Text, true, LblBackupProgress, true, Program.frm1.DbObj);
            }
            BtnBackup.Enabled = BtnNoBackup.Enabled = true;
            // An empty error string means success. Setting DialogResult closes the modal dialog.
            if (string.IsNullOrEmpty(err))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Zálohování se nezdařilo: " + err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
