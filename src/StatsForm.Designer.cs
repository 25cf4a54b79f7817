namespace TalneZo
{
    public partial class StatsForm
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
            dateTimePickerOd = new System.Windows.Forms.DateTimePicker();
            label2 = new System.Windows.Forms.Label();
            dateTimePickerDo = new System.Windows.Forms.DateTimePicker();
            label3 = new System.Windows.Forms.Label();
            comboUsers = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            comboModul = new System.Windows.Forms.ComboBox();
            dataGridStats = new System.Windows.Forms.DataGridView();
            BtnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)dataGridStats).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Od:";
            // 
            // dateTimePickerOd
            // 
            dateTimePickerOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePickerOd.Location = new System.Drawing.Point(45, 12);
            dateTimePickerOd.Name = "dateTimePickerOd";
            dateTimePickerOd.Size = new System.Drawing.Size(100, 20);
            dateTimePickerOd.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(155, 15);
            label2.Name = "label2";
            label2.Text = "Do:";
            // 
            // dateTimePickerDo
            // 
            dateTimePickerDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePickerDo.Location = new System.Drawing.Point(188, 12);
            dateTimePickerDo.Name = "dateTimePickerDo";
            dateTimePickerDo.Size = new System.Drawing.Size(100, 20);
            dateTimePickerDo.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(300, 15);
            label3.Name = "label3";
            label3.Text = "Uživatel:";
            // 
            // comboUsers
            // 
            comboUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboUsers.Location = new System.Drawing.Point(355, 12);
            comboUsers.Name = "comboUsers";
            comboUsers.Size = new System.Drawing.Size(150, 21);
            comboUsers.TabIndex = 2;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(515, 15);
            label4.Name = "label4";
            label4.Text = "Modul:";
            // 
            // comboModul
            // 
            comboModul.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboModul.Location = new System.Drawing.Point(560, 12);
            comboModul.Name = "comboModul";
            comboModul.Size = new System.Drawing.Size(120, 21);
            comboModul.TabIndex = 3;
            // 
            // dataGridStats
            // 
            dataGridStats.AllowUserToAddRows = false;
            dataGridStats.AllowUserToDeleteRows = false;
            dataGridStats.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridStats.Location = new System.Drawing.Point(12, 45);
            dataGridStats.Name = "dataGridStats";
            dataGridStats.ReadOnly = true;
            dataGridStats.Size = new System.Drawing.Size(668, 330);
            dataGridStats.TabIndex = 4;
            // 
            // BtnClose
            // 
            BtnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            BtnClose.Location = new System.Drawing.Point(605, 385);
            BtnClose.Name = "BtnClose";
            BtnClose.Size = new System.Drawing.Size(75, 25);
            BtnClose.TabIndex = 5;
            BtnClose.Text = "Zavřít";
            BtnClose.UseVisualStyleBackColor = true;
            // 
            // StatsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = BtnClose;
            ClientSize = new System.Drawing.Size(692, 420);
            Controls.Add(BtnClose);
            Controls.Add(dataGridStats);
            Controls.Add(comboModul);
            Controls.Add(label4);
            Controls.Add(comboUsers);
            Controls.Add(label3);
            Controls.Add(dateTimePickerDo);
            Controls.Add(label2);
            Controls.Add(dateTimePickerOd);
            Controls.Add(label1);
            MinimizeBox = false;
            Name = "StatsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Statistika";
            ((System.ComponentModel.ISupportInitialize)dataGridStats).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.DateTimePicker dateTimePickerOd;
        public System.Windows.Forms.DateTimePicker dateTimePickerDo;
        public System.Windows.Forms.ComboBox comboUsers;
        public System.Windows.Forms.ComboBox comboModul;
        public System.Windows.Forms.DataGridView dataGridStats;
        private System.Windows.Forms.Button BtnClose;
    }
}
