namespace TalneZo
{
    public partial class ToastWindow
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
            components = new System.ComponentModel.Container();
            LblToastMessage = new System.Windows.Forms.Label();
            TimerToastClose = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // LblToastMessage
            // 
            LblToastMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            LblToastMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            LblToastMessage.ForeColor = System.Drawing.Color.White;
            LblToastMessage.Name = "LblToastMessage";
            LblToastMessage.TabIndex = 0;
            LblToastMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            LblToastMessage.Click += new System.EventHandler(LblToastMessage_Click);
            // 
            // TimerToastClose
            // 
            TimerToastClose.Tick += new System.EventHandler(TimerToastClose_Tick);
            // 
            // ToastWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            ClientSize = new System.Drawing.Size(300, 70);
            Controls.Add(LblToastMessage);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "ToastWindow";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            TopMost = true;
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LblToastMessage;
        private System.Windows.Forms.Timer TimerToastClose;
    }
}
