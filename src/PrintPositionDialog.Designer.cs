namespace TalneZo
{
    public partial class PrintPositionDialog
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
            LblShipper = new System.Windows.Forms.Label();
            ShipperForRozvoz = new System.Windows.Forms.Label();
            ShipperForOsobniOdber = new System.Windows.Forms.Label();
            BtnPrint = new System.Windows.Forms.Button();
            BtnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Tisk štítků dopravce:";
            // 
            // LblShipper
            // 
            LblShipper.AutoSize = true;
            LblShipper.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            LblShipper.Location = new System.Drawing.Point(125, 14);
            LblShipper.Name = "LblShipper";
            LblShipper.Text = "";
            // 
            // ShipperForRozvoz
            // 
            ShipperForRozvoz.AutoSize = true;
            ShipperForRozvoz.Location = new System.Drawing.Point(12, 40);
            ShipperForRozvoz.Name = "ShipperForRozvoz";
            ShipperForRozvoz.Visible = false;
            // 
            // ShipperForOsobniOdber
            // 
            ShipperForOsobniOdber.AutoSize = true;
            ShipperForOsobniOdber.Location = new System.Drawing.Point(12, 40);
            ShipperForOsobniOdber.Name = "ShipperForOsobniOdber";
            ShipperForOsobniOdber.Visible = false;
            // 
            // BtnPrint
            // 
            BtnPrint.Location = new System.Drawing.Point(122, 50);
            BtnPrint.Name = "BtnPrint";
            BtnPrint.Size = new System.Drawing.Size(100, 30);
            BtnPrint.TabIndex = 0;
            BtnPrint.Text = "Tisknout";
            BtnPrint.UseVisualStyleBackColor = true;
            BtnPrint.Click += new System.EventHandler(BtnPrint_Click);
            // 
            // BtnCancel
            // 
            BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            BtnCancel.Location = new System.Drawing.Point(228, 50);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(80, 30);
            BtnCancel.TabIndex = 1;
            BtnCancel.Text = "Zrušit";
            BtnCancel.UseVisualStyleBackColor = true;
            // 
            // PrintPositionDialog
            // 
            AcceptButton = BtnPrint;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = BtnCancel;
            ClientSize = new System.Drawing.Size(320, 92);
            Controls.Add(BtnCancel);
            Controls.Add(BtnPrint);
            Controls.Add(ShipperForOsobniOdber);
            Controls.Add(ShipperForRozvoz);
            Controls.Add(LblShipper);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PrintPositionDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Tisk štítků";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LblShipper;
        public System.Windows.Forms.Label ShipperForRozvoz;
        public System.Windows.Forms.Label ShipperForOsobniOdber;
        private System.Windows.Forms.Button BtnPrint;
        private System.Windows.Forms.Button BtnCancel;
    }
}
