namespace TalneZo
{
    public partial class MailStatsWindow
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
            labMailMessage = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // labMailMessage
            // 
            labMailMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            labMailMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            labMailMessage.Name = "labMailMessage";
            labMailMessage.TabIndex = 0;
            labMailMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MailStatsWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(400, 60);
            Controls.Add(labMailMessage);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "MailStatsWindow";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Zprávy";
            TopMost = true;
            ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Label labMailMessage;
    }
}
