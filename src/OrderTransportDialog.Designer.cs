namespace TalneZo
{
    partial class OrderTransportDialog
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridOrder = new System.Windows.Forms.DataGridView();
            this.shipper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date = new CalendarColumn();
            this.note = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.order = new System.Windows.Forms.DataGridViewButtonColumn();
            this.result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.arch = new System.Windows.Forms.DataGridViewLinkColumn();
            this.labels = new System.Windows.Forms.DataGridViewLinkColumn();
            this.order_actions = new System.Windows.Forms.DataGridViewButtonColumn();
            this.BtnOrderTransportAll = new System.Windows.Forms.Button();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.SaveStatsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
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
            this.count,
            this.date,
            this.note,
            this.order,
            this.result,
            this.arch,
            this.labels,
            this.order_actions});
            this.dataGridOrder.Location = new System.Drawing.Point(22, 12);
            this.dataGridOrder.MultiSelect = false;
            this.dataGridOrder.Name = "dataGridOrder";
            this.dataGridOrder.RowHeadersVisible = false;
            this.dataGridOrder.Size = new System.Drawing.Size(944, 478);
            this.dataGridOrder.TabIndex = 1;
            this.dataGridOrder.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridPrint_CellContentClick);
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
            // count
            // 
            this.count.HeaderText = "Počet zásilek";
            this.count.Name = "count";
            this.count.ReadOnly = true;
            this.count.Width = 120;
            // 
            // date
            // 
            this.date.HeaderText = "Datum svozu";
            this.date.Name = "date";
            this.date.Visible = false;
            // 
            // note
            // 
            this.note.HeaderText = "Poznámka";
            this.note.Name = "note";
            this.note.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.note.Visible = false;
            this.note.Width = 150;
            // 
            // order
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(123)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            this.order.DefaultCellStyle = dataGridViewCellStyle2;
            this.order.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.order.HeaderText = "Odeslat data";
            this.order.Name = "order";
            this.order.ReadOnly = true;
            this.order.Text = "Odeslat data";
            this.order.UseColumnTextForButtonValue = true;
            // 
            // result
            // 
            this.result.HeaderText = "Výsledek";
            this.result.Name = "result";
            this.result.ReadOnly = true;
            this.result.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.result.Width = 120;
            // 
            // arch
            // 
            this.arch.HeaderText = "Předávací arch";
            this.arch.Name = "arch";
            this.arch.ReadOnly = true;
            this.arch.Width = 170;
            // 
            // labels
            // 
            this.labels.HeaderText = "Štítky";
            this.labels.Name = "labels";
            this.labels.ReadOnly = true;
            this.labels.Width = 170;
            // 
            // order_actions
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.order_actions.DefaultCellStyle = dataGridViewCellStyle3;
            this.order_actions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.order_actions.HeaderText = "Provést akce";
            this.order_actions.Name = "order_actions";
            this.order_actions.ReadOnly = true;
            this.order_actions.Text = "Provést akce";
            this.order_actions.ToolTipText = "Provede znovu všechny akce, které se prováději po odeslání dat - odeslání mailů a SMS, zápis dat do Pohody atd. Neodešle znovu žádná data dopravci.";
            this.order_actions.UseColumnTextForButtonValue = true;
            // 
            // BtnOrderTransportAll
            // 
            this.BtnOrderTransportAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnOrderTransportAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(123)))), ((int)(((byte)(255)))));
            this.BtnOrderTransportAll.ForeColor = System.Drawing.Color.White;
            this.BtnOrderTransportAll.Location = new System.Drawing.Point(358, 512);
            this.BtnOrderTransportAll.Name = "BtnOrderTransportAll";
            this.BtnOrderTransportAll.Size = new System.Drawing.Size(232, 35);
            this.BtnOrderTransportAll.TabIndex = 2;
            this.BtnOrderTransportAll.Text = "Odeslat data všem přepravcům najednou";
            this.BtnOrderTransportAll.UseVisualStyleBackColor = false;
            this.BtnOrderTransportAll.Click += new System.EventHandler(this.BtnOrderTransportAll_Click);
            // 
            // dataGridViewButtonColumn1
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(123)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            this.dataGridViewButtonColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewButtonColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewButtonColumn1.HeaderText = "Odeslat data";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Text = "Odeslat data";
            this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
            // 
            // SaveStatsBackgroundWorker
            // 
            this.SaveStatsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SaveStatsBackgroundWorker_DoWork);
            // 
            // OrderTransportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(978, 559);
            this.Controls.Add(this.BtnOrderTransportAll);
            this.Controls.Add(this.dataGridOrder);
            this.MinimizeBox = false;
            this.Name = "OrderTransportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Odeslání dat přepravcům pro vybrané záznamy";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridOrder)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.DataGridView dataGridOrder;
        private System.Windows.Forms.Button BtnOrderTransportAll;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn shipper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn shipper;
        private System.Windows.Forms.DataGridViewTextBoxColumn count;
        private CalendarColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn note;
        private System.Windows.Forms.DataGridViewButtonColumn order;
        private System.Windows.Forms.DataGridViewTextBoxColumn result;
        private System.Windows.Forms.DataGridViewLinkColumn arch;
        private System.Windows.Forms.DataGridViewLinkColumn labels;
        private System.Windows.Forms.DataGridViewButtonColumn order_actions;
        private System.ComponentModel.BackgroundWorker SaveStatsBackgroundWorker;
    }
}
