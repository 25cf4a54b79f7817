namespace TalneZo
{
    public partial class MultipleRecordsShipmentDialog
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
            LsbSpojenePrimary = new System.Windows.Forms.ListBox();
            label2 = new System.Windows.Forms.Label();
            TxtSpojeneDetail = new System.Windows.Forms.TextBox();
            BtnClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Text = "Spojené zásilky:";
            // 
            // LsbSpojenePrimary
            // 
            LsbSpojenePrimary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            LsbSpojenePrimary.FormattingEnabled = true;
            LsbSpojenePrimary.HorizontalScrollbar = true;
            LsbSpojenePrimary.Location = new System.Drawing.Point(12, 27);
            LsbSpojenePrimary.Name = "LsbSpojenePrimary";
            LsbSpojenePrimary.Size = new System.Drawing.Size(460, 160);
            LsbSpojenePrimary.TabIndex = 0;
            LsbSpojenePrimary.SelectedIndexChanged += new System.EventHandler(LsbSpojenePrimary_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 196);
            label2.Name = "label2";
            label2.Text = "Doklady ve vybrané zásilce:";
            // 
            // TxtSpojeneDetail
            // 
            TxtSpojeneDetail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            TxtSpojeneDetail.Location = new System.Drawing.Point(12, 214);
            TxtSpojeneDetail.Multiline = true;
            TxtSpojeneDetail.Name = "TxtSpojeneDetail";
            TxtSpojeneDetail.ReadOnly = true;
            TxtSpojeneDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            TxtSpojeneDetail.Size = new System.Drawing.Size(460, 140);
            TxtSpojeneDetail.TabIndex = 1;
            // 
            // BtnClose
            // 
            BtnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            BtnClose.Location = new System.Drawing.Point(397, 362);
            BtnClose.Name = "BtnClose";
            BtnClose.Size = new System.Drawing.Size(75, 25);
            BtnClose.TabIndex = 2;
            BtnClose.Text = "Zavřít";
            BtnClose.UseVisualStyleBackColor = true;
            // 
            // MultipleRecordsShipmentDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = BtnClose;
            ClientSize = new System.Drawing.Size(484, 397);
            Controls.Add(BtnClose);
            Controls.Add(TxtSpojeneDetail);
            Controls.Add(label2);
            Controls.Add(LsbSpojenePrimary);
            Controls.Add(label1);
            MinimizeBox = false;
            Name = "MultipleRecordsShipmentDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Spojené zásilky";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ListBox LsbSpojenePrimary;
        public System.Windows.Forms.TextBox TxtSpojeneDetail;
        private System.Windows.Forms.Button BtnClose;
    }
}
