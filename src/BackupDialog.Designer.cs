namespace TalneZo
{
    public partial class BackupDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            TxtDatafilesBackupDir = new System.Windows.Forms.TextBox();
            BtnSelectDir = new System.Windows.Forms.Button();
            LblBackupProgress = new System.Windows.Forms.Label();
            ChkDontShowBackupDialog = new System.Windows.Forms.CheckBox();
            BtnBackup = new System.Windows.Forms.Button();
            BtnNoBackup = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(440, 30);
            label1.Text = "Chcete před ukončením programu zálohovat datové adresáře? Záloha se uloží do adresáře:";
            // 
            // TxtDatafilesBackupDir
            // 
            TxtDatafilesBackupDir.Location = new System.Drawing.Point(12, 45);
            TxtDatafilesBackupDir.Name = "TxtDatafilesBackupDir";
            TxtDatafilesBackupDir.Size = new System.Drawing.Size(400, 20);
            TxtDatafilesBackupDir.TabIndex = 0;
            // 
            // BtnSelectDir
            // 
            BtnSelectDir.Location = new System.Drawing.Point(418, 43);
            BtnSelectDir.Name = "BtnSelectDir";
            BtnSelectDir.Size = new System.Drawing.Size(34, 24);
            BtnSelectDir.TabIndex = 1;
            BtnSelectDir.Text = "...";
            BtnSelectDir.UseVisualStyleBackColor = true;
            BtnSelectDir.Click += new System.EventHandler(BtnSelectDir_Click);
            // 
            // LblBackupProgress
            // 
            LblBackupProgress.Location = new System.Drawing.Point(12, 72);
            LblBackupProgress.Name = "LblBackupProgress";
            LblBackupProgress.Size = new System.Drawing.Size(440, 30);
            LblBackupProgress.Text = "";
            // 
            // ChkDontShowBackupDialog
            // 
            ChkDontShowBackupDialog.AutoSize = true;
            ChkDontShowBackupDialog.Location = new System.Drawing.Point(12, 112);
            ChkDontShowBackupDialog.Name = "ChkDontShowBackupDialog";
            ChkDontShowBackupDialog.TabIndex = 2;
            ChkDontShowBackupDialog.Text = "Příště tento dialog nezobrazovat";
            ChkDontShowBackupDialog.UseVisualStyleBackColor = true;
            // 
            // BtnBackup
            // 
            BtnBackup.Location = new System.Drawing.Point(262, 106);
            BtnBackup.Name = "BtnBackup";
            BtnBackup.Size = new System.Drawing.Size(95, 27);
            BtnBackup.TabIndex = 3;
            BtnBackup.Text = "Zálohovat";
            BtnBackup.UseVisualStyleBackColor = true;
            BtnBackup.Click += new System.EventHandler(BtnBackup_Click);
            // 
            // BtnNoBackup
            // 
            BtnNoBackup.DialogResult = System.Windows.Forms.DialogResult.No;
            BtnNoBackup.Location = new System.Drawing.Point(363, 106);
            BtnNoBackup.Name = "BtnNoBackup";
            BtnNoBackup.Size = new System.Drawing.Size(89, 27);
            BtnNoBackup.TabIndex = 4;
            BtnNoBackup.Text = "Nezálohovat";
            BtnNoBackup.UseVisualStyleBackColor = true;
            // 
            // BackupDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = BtnNoBackup;
            ClientSize = new System.Drawing.Size(464, 144);
            Controls.Add(BtnNoBackup);
            Controls.Add(BtnBackup);
            Controls.Add(ChkDontShowBackupDialog);
            Controls.Add(LblBackupProgress);
            Controls.Add(BtnSelectDir);
            Controls.Add(TxtDatafilesBackupDir);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BackupDialog";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Záloha dat";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox TxtDatafilesBackupDir;
        private System.Windows.Forms.Button BtnSelectDir;
        private System.Windows.Forms.Label LblBackupProgress;
        public System.Windows.Forms.CheckBox ChkDontShowBackupDialog;
        private System.Windows.Forms.Button BtnBackup;
        private System.Windows.Forms.Button BtnNoBackup;
    }
}
