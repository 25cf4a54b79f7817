namespace TalneZo
{
    public partial class SerialNumberSelectDialog
    {
        private System.ComponentModel.IContainer components;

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
            BtnSerialNumberOk = new System.Windows.Forms.Button();
            BtnSerialNumberEmpty = new System.Windows.Forms.Button();
            CmbSerialNumbers = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            BtnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // BtnSerialNumberOk
            // 
            BtnSerialNumberOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            BtnSerialNumberOk.BackColor = System.Drawing.Color.FromArgb(0, 123, 255);
            BtnSerialNumberOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            BtnSerialNumberOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            BtnSerialNumberOk.ForeColor = System.Drawing.Color.White;
            BtnSerialNumberOk.Location = new System.Drawing.Point(38, 72);
            BtnSerialNumberOk.Name = "BtnSerialNumberOk";
            BtnSerialNumberOk.Size = new System.Drawing.Size(236, 35);
            BtnSerialNumberOk.TabIndex = 1;
            BtnSerialNumberOk.Text = "Expedovat toto výrobní číslo";
            BtnSerialNumberOk.UseVisualStyleBackColor = false;
            // 
            // BtnSerialNumberEmpty
            // 
            BtnSerialNumberEmpty.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            BtnSerialNumberEmpty.Location = new System.Drawing.Point(38, 113);
            BtnSerialNumberEmpty.Name = "BtnSerialNumberEmpty";
            BtnSerialNumberEmpty.Size = new System.Drawing.Size(168, 27);
            BtnSerialNumberEmpty.TabIndex = 2;
            BtnSerialNumberEmpty.Text = "Expedovat bez výrobního čísla";
            BtnSerialNumberEmpty.UseVisualStyleBackColor = true;
            // 
            // CmbSerialNumbers
            // 
            CmbSerialNumbers.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            CmbSerialNumbers.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            CmbSerialNumbers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbSerialNumbers.FormattingEnabled = true;
            CmbSerialNumbers.Location = new System.Drawing.Point(38, 45);
            CmbSerialNumbers.Name = "CmbSerialNumbers";
            CmbSerialNumbers.Size = new System.Drawing.Size(236, 21);
            CmbSerialNumbers.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(38, 26);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(228, 13);
            label1.TabIndex = 13;
            label1.Text = "Vyberte sériové číslo, které chcete expedovat:";
            // 
            // BtnCancel
            // 
            BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            BtnCancel.Location = new System.Drawing.Point(212, 113);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(62, 27);
            BtnCancel.TabIndex = 3;
            BtnCancel.Text = "Zrušit";
            BtnCancel.UseVisualStyleBackColor = true;
            // 
            // SerialNumberSelectDialog
            // 
            AcceptButton = BtnSerialNumberOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = BtnCancel;
            ClientSize = new System.Drawing.Size(315, 146);
            Controls.Add(BtnCancel);
            Controls.Add(label1);
            Controls.Add(CmbSerialNumbers);
            Controls.Add(BtnSerialNumberEmpty);
            Controls.Add(BtnSerialNumberOk);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SerialNumberSelectDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Výběr sériového čísla";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Button BtnSerialNumberOk;
        public System.Windows.Forms.Button BtnSerialNumberEmpty;
        public System.Windows.Forms.ComboBox CmbSerialNumbers;
        public System.Windows.Forms.Button BtnCancel;
        public System.Windows.Forms.Label label1;
    }
}
