namespace TalneZo
{
    partial class PrintDialog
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
            this.dataGridPrint = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewButtonColumn2 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.shipper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DokladyData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDradku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labels = new System.Windows.Forms.DataGridViewButtonColumn();
            this.print_doklady = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridPrint
            // 
            this.dataGridPrint.AllowUserToAddRows = false;
            this.dataGridPrint.AllowUserToDeleteRows = false;
            this.dataGridPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridPrint.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridPrint.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridPrint.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.shipper_id,
            this.label,
            this.DokladyData,
            this.shipper,
            this.count,
            this.IDradku,
            this.labels,
            this.print_doklady});
            this.dataGridPrint.Location = new System.Drawing.Point(12, 12);
            this.dataGridPrint.MultiSelect = false;
            this.dataGridPrint.Name = "dataGridPrint";
            this.dataGridPrint.ReadOnly = true;
            this.dataGridPrint.RowHeadersVisible = false;
            this.dataGridPrint.Size = new System.Drawing.Size(457, 522);
            this.dataGridPrint.TabIndex = 0;
            this.dataGridPrint.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridPrint_CellContentClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "DopravceID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 5;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Label";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            this.dataGridViewTextBoxColumn2.Width = 5;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 31.81049F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Dopravce";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            this.dataGridViewTextBoxColumn3.Width = 113;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn4.FillWeight = 31.81049F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Počet zásilek";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 114;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn5.FillWeight = 38.03894F;
            this.dataGridViewTextBoxColumn5.HeaderText = "Počet zásilek";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 110;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(193)))), ((int)(((byte)(7)))));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewButtonColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewButtonColumn1.FillWeight = 31.81049F;
            this.dataGridViewButtonColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewButtonColumn1.HeaderText = "Štítky";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.ReadOnly = true;
            this.dataGridViewButtonColumn1.Text = "Tisknout";
            this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
            this.dataGridViewButtonColumn1.Width = 113;
            // 
            // dataGridViewButtonColumn2
            // 
            this.dataGridViewButtonColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewButtonColumn2.FillWeight = 32F;
            this.dataGridViewButtonColumn2.HeaderText = "Tisk dokladů";
            this.dataGridViewButtonColumn2.Name = "dataGridViewButtonColumn2";
            this.dataGridViewButtonColumn2.ReadOnly = true;
            this.dataGridViewButtonColumn2.Width = 114;
            // 
            // shipper_id
            // 
            this.shipper_id.HeaderText = "DopravceID";
            this.shipper_id.Name = "shipper_id";
            this.shipper_id.ReadOnly = true;
            this.shipper_id.Visible = false;
            // 
            // label
            // 
            this.label.HeaderText = "Label";
            this.label.Name = "label";
            this.label.ReadOnly = true;
            this.label.Visible = false;
            // 
            // DokladyData
            // 
            this.DokladyData.HeaderText = "DokladyData";
            this.DokladyData.Name = "DokladyData";
            this.DokladyData.ReadOnly = true;
            this.DokladyData.Visible = false;
            // 
            // shipper
            // 
            this.shipper.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.shipper.HeaderText = "Dopravce";
            this.shipper.Name = "shipper";
            this.shipper.ReadOnly = true;
            this.shipper.Width = 120;
            // 
            // count
            // 
            this.count.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.count.FillWeight = 38.03894F;
            this.count.HeaderText = "Počet zásilek";
            this.count.Name = "count";
            this.count.ReadOnly = true;
            this.count.Width = 110;
            // 
            // IDradku
            // 
            this.IDradku.HeaderText = "ID řádků z gridu";
            this.IDradku.Name = "IDradku";
            this.IDradku.ReadOnly = true;
            this.IDradku.Visible = false;
            // 
            // labels
            // 
            this.labels.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(193)))), ((int)(((byte)(7)))));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.labels.DefaultCellStyle = dataGridViewCellStyle3;
            this.labels.FillWeight = 32.67273F;
            this.labels.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labels.HeaderText = "Tisk štítků";
            this.labels.Name = "labels";
            this.labels.ReadOnly = true;
            this.labels.Text = "Tisknout štítky";
            this.labels.UseColumnTextForButtonValue = true;
            // 
            // print_doklady
            // 
            this.print_doklady.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(193)))), ((int)(((byte)(7)))));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.print_doklady.DefaultCellStyle = dataGridViewCellStyle4;
            this.print_doklady.FillWeight = 4.415234F;
            this.print_doklady.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.print_doklady.HeaderText = "Tisk dokladů";
            this.print_doklady.Name = "print_doklady";
            this.print_doklady.ReadOnly = true;
            this.print_doklady.Text = "Tisknout doklady";
            this.print_doklady.ToolTipText = "Tlačítkem vytisknete z Pohody primární doklady (vydané faktury/přijaté objednávky/výdejky) pro zásilky vztahující se k vybranému dopravci";
            this.print_doklady.UseColumnTextForButtonValue = true;
            // 
            // PrintDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 546);
            this.Controls.Add(this.dataGridPrint);
            this.MinimizeBox = false;
            this.Name = "PrintDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hromadný tisk štítků pro vybrané záznamy";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPrint)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.DataGridView dataGridPrint;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn shipper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn label;
        private System.Windows.Forms.DataGridViewTextBoxColumn DokladyData;
        private System.Windows.Forms.DataGridViewTextBoxColumn shipper;
        private System.Windows.Forms.DataGridViewTextBoxColumn count;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDradku;
        private System.Windows.Forms.DataGridViewButtonColumn labels;
        private System.Windows.Forms.DataGridViewButtonColumn print_doklady;
    }
}
