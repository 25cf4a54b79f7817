namespace TalneZo
{
    public partial class UserSelection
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
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            TxtUserCode = new System.Windows.Forms.TextBox();
            LblUserCodeInfo = new System.Windows.Forms.Label();
            BtnCancel = new System.Windows.Forms.Button();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 4;
            for (int c = 0; c < 4; c++)
                tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.RowCount = MAX_USERS / 4;
            for (int r = 0; r < MAX_USERS / 4; r++)
                tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F / (MAX_USERS / 4)));
            for (int i = 0; i < MAX_USERS; i++)
            {
                System.Windows.Forms.Button btn = new System.Windows.Forms.Button();
                btn.Dock = System.Windows.Forms.DockStyle.Fill;
                btn.Name = "BtnUser" + i.ToString();
                btn.TabIndex = 10 + i;
                btn.UseVisualStyleBackColor = true;
                btn.Visible = false;
                btn.Click += new System.EventHandler(BtnUser_Click);
                tableLayoutPanel1.Controls.Add(btn, i % 4, i / 4);
            }
            tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Size = new System.Drawing.Size(600, 330);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 357);
            label1.Name = "label1";
            label1.Text = "Kód uživatele:";
            // 
            // TxtUserCode
            // 
            TxtUserCode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            TxtUserCode.Location = new System.Drawing.Point(95, 354);
            TxtUserCode.Name = "TxtUserCode";
            TxtUserCode.Size = new System.Drawing.Size(150, 20);
            TxtUserCode.TabIndex = 0;
            TxtUserCode.KeyDown += new System.Windows.Forms.KeyEventHandler(TxtUserCode_KeyDown);
            // 
            // LblUserCodeInfo
            // 
            LblUserCodeInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            LblUserCodeInfo.AutoSize = true;
            LblUserCodeInfo.ForeColor = System.Drawing.Color.Red;
            LblUserCodeInfo.Location = new System.Drawing.Point(255, 357);
            LblUserCodeInfo.Name = "LblUserCodeInfo";
            LblUserCodeInfo.Text = "";
            // 
            // BtnCancel
            // 
            BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            BtnCancel.Location = new System.Drawing.Point(537, 351);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(75, 25);
            BtnCancel.TabIndex = 1;
            BtnCancel.Text = "Zrušit";
            BtnCancel.UseVisualStyleBackColor = true;
            // 
            // UserSelection
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = BtnCancel;
            ClientSize = new System.Drawing.Size(624, 386);
            Controls.Add(BtnCancel);
            Controls.Add(LblUserCodeInfo);
            Controls.Add(TxtUserCode);
            Controls.Add(label1);
            Controls.Add(tableLayoutPanel1);
            MinimizeBox = false;
            Name = "UserSelection";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Výběr uživatele";
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox TxtUserCode;
        private System.Windows.Forms.Label LblUserCodeInfo;
        private System.Windows.Forms.Button BtnCancel;
    }
}
