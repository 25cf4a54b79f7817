namespace TalneZo
{
    partial class OrderViewTransportDialog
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridOrder = new System.Windows.Forms.DataGridView();
            this.shipper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.arch = new System.Windows.Forms.DataGridViewLinkColumn();
            this.labels = new System.Windows.Forms.DataGridViewLinkColumn();
            this.file = new System.Windows.Forms.DataGridViewLinkColumn();
            this.order = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridOrder
            // 
            this.dataGridOrder.AllowUserToAddRows = false;
            this.dataGridOrder.AllowUserToDeleteRows = false;
            this.dataGridOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridOrder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridOrder.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.shipper_id,
            this.shipper,
            this.date,
            this.result,
            this.arch,
            this.labels,
            this.file,
            this.order});
            this.dataGridOrder.Location = new System.Drawing.Point(12, 12);
            this.dataGridOrder.MultiSelect = false;
            this.dataGridOrder.Name = "dataGridOrder";
            this.dataGridOrder.RowHeadersVisible = false;
            this.dataGridOrder.Size = new System.Drawing.Size(954, 478);
            this.dataGridOrder.TabIndex = 1;
            this.dataGridOrder.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridOrder_CellContentClick);
            // 
            // shipper_id
            // 
            this.shipper_id.HeaderText = "DopravceID";
            this.shipper_id.Name = "shipper_id";
            this.shipper_id.ReadOnly = true;
            this.shipper_id.Visible = false;
            // 
            // shipper
            // 
            this.shipper.HeaderText = "Dopravce";
            this.shipper.Name = "shipper";
            this.shipper.ReadOnly = true;
            this.shipper.Width = 170;
            // 
            // date
            // 
            this.date.HeaderText = "Datum svozu";
            this.date.Name = "date";
            this.date.ReadOnly = true;
            // 
            // result
            // 
            this.result.HeaderText = "Výsledek";
            this.result.Name = "result";
            this.result.ReadOnly = true;
            this.result.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.result.Width = 140;
            // 
            // arch
            // 
            this.arch.HeaderText = "Předávací arch";
            this.arch.Name = "arch";
            this.arch.ReadOnly = true;
            this.arch.Width = 150;
            // 
            // labels
            // 
            this.labels.HeaderText = "Štítky";
            this.labels.Name = "labels";
            this.labels.ReadOnly = true;
            this.labels.Width = 150;
            // 
            // file
            // 
            this.file.HeaderText = "Soubor";
            this.file.Name = "file";
            this.file.ReadOnly = true;
            this.file.Width = 150;
            // 
            // order
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.order.DefaultCellStyle = dataGridViewCellStyle2;
            this.order.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.order.HeaderText = "Provést akce";
            this.order.Name = "order";
            this.order.ReadOnly = true;
            this.order.Text = "Provést akce";
            this.order.ToolTipText = "Provede znovu všechny akce, které se prováději po odeslání dat - odeslání mailů a SMS, zápis dat do Pohody atd. Neodešle znovu žádná data dopravci.";
            this.order.UseColumnTextForButtonValue = true;
            // 
            // OrderViewTransportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(978, 502);
            this.Controls.Add(this.dataGridOrder);
            this.MinimizeBox = false;
            this.Name = "OrderViewTransportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Historie svozů";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridOrder)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.DataGridView dataGridOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn shipper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn shipper;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn result;
        private System.Windows.Forms.DataGridViewLinkColumn arch;
        private System.Windows.Forms.DataGridViewLinkColumn labels;
        private System.Windows.Forms.DataGridViewLinkColumn file;
        private System.Windows.Forms.DataGridViewButtonColumn order;
    }
}
