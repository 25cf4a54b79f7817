namespace TalneZo
{
    partial class MultiOrderNumbersInput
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

        private void InitializeComponent()
        {
            this.TxtNumbersInput = new System.Windows.Forms.TextBox();
            this.BtnInputInsert = new System.Windows.Forms.Button();
            this.BtnInputDelete = new System.Windows.Forms.Button();
            this.BtnInputOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TxtNumbersInput
            // 
            this.TxtNumbersInput.Location = new System.Drawing.Point(14, 6);
            this.TxtNumbersInput.Multiline = true;
            this.TxtNumbersInput.Name = "TxtNumbersInput";
            this.TxtNumbersInput.Size = new System.Drawing.Size(298, 512);
            this.TxtNumbersInput.TabIndex = 13;
            this.TxtNumbersInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtNumbersInput_KeyDown);
            // 
            // BtnInputInsert
            // 
            this.BtnInputInsert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BtnInputInsert.Location = new System.Drawing.Point(14, 527);
            this.BtnInputInsert.Margin = new System.Windows.Forms.Padding(5);
            this.BtnInputInsert.Name = "BtnInputInsert";
            this.BtnInputInsert.Size = new System.Drawing.Size(116, 23);
            this.BtnInputInsert.TabIndex = 14;
            this.BtnInputInsert.Text = "Vlož ze schránky";
            this.BtnInputInsert.UseVisualStyleBackColor = true;
            this.BtnInputInsert.Click += new System.EventHandler(this.BtnInputInsert_Click);
            // 
            // BtnInputDelete
            // 
            this.BtnInputDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.BtnInputDelete.Location = new System.Drawing.Point(138, 527);
            this.BtnInputDelete.Margin = new System.Windows.Forms.Padding(5);
            this.BtnInputDelete.Name = "BtnInputDelete";
            this.BtnInputDelete.Size = new System.Drawing.Size(63, 23);
            this.BtnInputDelete.TabIndex = 15;
            this.BtnInputDelete.Text = "Smaž";
            this.BtnInputDelete.UseVisualStyleBackColor = true;
            this.BtnInputDelete.Click += new System.EventHandler(this.BtnInputDelete_Click);
            // 
            // BtnInputOK
            // 
            this.BtnInputOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnInputOK.BackColor = System.Drawing.Color.FromArgb(0, 123, 255);
            this.BtnInputOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnInputOK.ForeColor = System.Drawing.Color.White;
            this.BtnInputOK.Location = new System.Drawing.Point(233, 524);
            this.BtnInputOK.Name = "BtnInputOK";
            this.BtnInputOK.Size = new System.Drawing.Size(79, 28);
            this.BtnInputOK.TabIndex = 28;
            this.BtnInputOK.Text = "OK";
            this.BtnInputOK.UseVisualStyleBackColor = false;
            // 
            // MultiOrderNumbersInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 556);
            this.Controls.Add(this.BtnInputOK);
            this.Controls.Add(this.BtnInputDelete);
            this.Controls.Add(this.BtnInputInsert);
            this.Controls.Add(this.TxtNumbersInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiOrderNumbersInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zadání čísel objednávek";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button BtnInputInsert;
        private System.Windows.Forms.Button BtnInputDelete;
        public System.Windows.Forms.TextBox TxtNumbersInput;
        private System.Windows.Forms.Button BtnInputOK;
    }
}
