namespace TalneZo
{
    public partial class SettingCloudDbChangeDialog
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
            TxtDbNameOld = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            TxtDbName = new System.Windows.Forms.TextBox();
            BtnOk = new System.Windows.Forms.Button();
            BtnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Původní název:";
            // 
            // TxtDbNameOld
            // 
            TxtDbNameOld.Location = new System.Drawing.Point(130, 12);
            TxtDbNameOld.Name = "TxtDbNameOld";
            TxtDbNameOld.ReadOnly = true;
            TxtDbNameOld.Size = new System.Drawing.Size(220, 20);
            TxtDbNameOld.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 41);
            label2.Name = "label2";
            label2.Text = "Nový název:";
            // 
            // TxtDbName
            // 
            TxtDbName.Location = new System.Drawing.Point(130, 38);
            TxtDbName.Name = "TxtDbName";
            TxtDbName.Size = new System.Drawing.Size(220, 20);
            TxtDbName.TabIndex = 0;
            // 
            // BtnOk
            // 
            BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            BtnOk.Location = new System.Drawing.Point(194, 72);
            BtnOk.Name = "BtnOk";
            BtnOk.Size = new System.Drawing.Size(75, 25);
            BtnOk.TabIndex = 1;
            BtnOk.Text = "OK";
            BtnOk.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            BtnCancel.Location = new System.Drawing.Point(275, 72);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(75, 25);
            BtnCancel.TabIndex = 2;
            BtnCancel.Text = "Zrušit";
            BtnCancel.UseVisualStyleBackColor = true;
            // 
            // SettingCloudDbChangeDialog
            // 
            AcceptButton = BtnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = BtnCancel;
            ClientSize = new System.Drawing.Size(364, 108);
            Controls.Add(BtnCancel);
            Controls.Add(BtnOk);
            Controls.Add(TxtDbName);
            Controls.Add(label2);
            Controls.Add(TxtDbNameOld);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingCloudDbChangeDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Změna názvu cloudové databáze";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox TxtDbNameOld;
        public System.Windows.Forms.TextBox TxtDbName;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Button BtnCancel;
    }
}
