/*
 * Sets layout, tooltips and click handlers for the grid, pager, search and data-folder settings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace TalneZo
{
    public partial class BalikobotForm: Form
    {
        /// <summary>
        /// Creates no controls, so every field it sets must already be constructed.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalikobotForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
 
            this.DateFlexiBeeDateFrom.Name = "DateFlexiBeeDateFrom";
            this.DateFlexiBeeDateFrom.Size = new System.Drawing.Size(76, 20);
            this.DateFlexiBeeDateFrom.TabIndex = 7;
            this.toolTip1.SetToolTip(this.DateFlexiBeeDateFrom, "Zvolte datum vytvoření objednávek nebo faktur, které chcete načíst.");

            this.PanelRetailys.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelRetailys.Controls.Add(this.DateRetailysDateTo);
            this.PanelRetailys.Controls.Add(this.DateRetailysDateFrom);
            this.PanelRetailys.Controls.Add(this.CmbRetailysStatuses);
            this.PanelRetailys.Controls.Add(this.btnRetailysReadOrders);
            this.PanelRetailys.Controls.Add(this.label154);
            this.PanelRetailys.Controls.Add(this.label155);
            this.PanelRetailys.Location = new System.Drawing.Point(191, 193);
            this.PanelRetailys.Name = "PanelRetailys";
            this.PanelRetailys.Size = new System.Drawing.Size(390, 58);
            this.PanelRetailys.TabIndex = 145;
            this.PanelRetailys.Visible = false;

            this.DateRetailysDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateRetailysDateTo.Location = new System.Drawing.Point(32, 31);
            this.DateRetailysDateTo.Name = "DateRetailysDateTo";
            this.DateRetailysDateTo.Size = new System.Drawing.Size(85, 20);
            this.DateRetailysDateTo.TabIndex = 8;
            this.toolTip1.SetToolTip(this.DateRetailysDateTo, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // DateRetailysDateFrom
            // 
            this.DateRetailysDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateRetailysDateFrom.Location = new System.Drawing.Point(33, 6);
            this.DateRetailysDateFrom.Name = "DateRetailysDateFrom";
            this.DateRetailysDateFrom.Size = new System.Drawing.Size(85, 20);
            this.DateRetailysDateFrom.TabIndex = 7;
            this.toolTip1.SetToolTip(this.DateRetailysDateFrom, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // CmbRetailysStatuses
            // 
            this.CmbRetailysStatuses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbRetailysStatuses.FormattingEnabled = true;
            this.CmbRetailysStatuses.Location = new System.Drawing.Point(127, 6);
            this.CmbRetailysStatuses.Name = "CmbRetailysStatuses";
            this.CmbRetailysStatuses.Size = new System.Drawing.Size(129, 21);
            this.CmbRetailysStatuses.TabIndex = 5;
            this.toolTip1.SetToolTip(this.CmbRetailysStatuses, "Vyberte stav objednávek, které chcete načíst.");
            // 
            // btnRetailysReadOrders
            // 
            this.btnRetailysReadOrders.Location = new System.Drawing.Point(272, 29);
            this.btnRetailysReadOrders.Name = "btnRetailysReadOrders";
            this.btnRetailysReadOrders.Size = new System.Drawing.Size(110, 23);
            this.btnRetailysReadOrders.TabIndex = 4;
            this.btnRetailysReadOrders.Text = "Načíst objednávky";
            this.toolTip1.SetToolTip(this.btnRetailysReadOrders, "Načíst přijaté objednávky z Retailysu podle zadaného filtru");
            this.btnRetailysReadOrders.UseVisualStyleBackColor = true;
            this.btnRetailysReadOrders.Click += new System.EventHandler(this.btnReadOrders_Click);
            // 
            // label154
            // 
            this.label154.AutoSize = true;
            this.label154.Location = new System.Drawing.Point(7, 36);
            this.label154.Name = "label154";
            this.label154.Size = new System.Drawing.Size(24, 13);
            this.label154.TabIndex = 3;
            this.label154.Text = "Do:";
            // 
            // label155
            // 
            this.label155.AutoSize = true;
            this.label155.Location = new System.Drawing.Point(7, 9);
            this.label155.Name = "label155";
            this.label155.Size = new System.Drawing.Size(24, 13);
            this.label155.TabIndex = 2;
            this.label155.Text = "Od:";

            // 
            // LblTimeDb
            // 
            this.LblTimeDb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LblTimeDb.AutoSize = true;
            this.LblTimeDb.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LblTimeDb.Location = new System.Drawing.Point(940, 618);
            this.LblTimeDb.Name = "LblTimeDb";
            this.LblTimeDb.Size = new System.Drawing.Size(21, 13);
            this.LblTimeDb.TabIndex = 143;
            this.LblTimeDb.Text = "Db";
            this.toolTip1.SetToolTip(this.LblTimeDb, "čas práce s XML a databází v milisekundách");
            // 
            // LblTimePohoda
            // 
            this.LblTimePohoda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LblTimePohoda.AutoSize = true;
            this.LblTimePohoda.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LblTimePohoda.Location = new System.Drawing.Point(940, 604);
            this.LblTimePohoda.Name = "LblTimePohoda";
            this.LblTimePohoda.Size = new System.Drawing.Size(20, 13);
            this.LblTimePohoda.TabIndex = 142;
            this.LblTimePohoda.Text = "Ph";
            this.toolTip1.SetToolTip(this.LblTimePohoda, "čas načtení dat z Pohody v milisekundách");
            // 
            // ChkActivateScanner
            // 
            this.ChkActivateScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkActivateScanner.AutoSize = true;
            this.ChkActivateScanner.Location = new System.Drawing.Point(287, 612);
            this.ChkActivateScanner.Name = "ChkActivateScanner";
            this.ChkActivateScanner.Size = new System.Drawing.Size(107, 17);
            this.ChkActivateScanner.TabIndex = 140;
            this.ChkActivateScanner.TabStop = false;
            this.ChkActivateScanner.Text = "Aktivovat čtečku";
            this.toolTip1.SetToolTip(this.ChkActivateScanner, resources.GetString("ChkActivateScanner.ToolTip"));
            this.ChkActivateScanner.UseVisualStyleBackColor = true;
            this.ChkActivateScanner.CheckedChanged += new System.EventHandler(this.ChkActivateScanner_CheckedChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.toolStripCmbPageSize,this.toolStripSeparator1,this.toolStripFirstBtn,
            this.toolStripPrevBtn,this.toolStripActualPage,this.toolStripPagesCnt,this.toolStripNextBtn,this.toolStripLastBtn,this.toolStripSeparator2,this.toolStripRowsCnt});
            this.toolStrip1.Location = new System.Drawing.Point(557, 607);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(198, 25);
            this.toolStrip1.TabIndex = 139;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripCmbPageSize
            // 
            this.toolStripCmbPageSize.AutoSize = false;
            this.toolStripCmbPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripCmbPageSize.DropDownWidth = 50;
            this.toolStripCmbPageSize.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.toolStripCmbPageSize.Items.AddRange(new object[] {"10","25","50","100","200","500","1000"});
            this.toolStripCmbPageSize.MaxDropDownItems = 10;
            this.toolStripCmbPageSize.Name = "toolStripCmbPageSize";
            this.toolStripCmbPageSize.Size = new System.Drawing.Size(48, 21);
            this.toolStripCmbPageSize.ToolTipText = "Zvolte si počet dokladů na stránce";
            this.toolStripCmbPageSize.SelectedIndexChanged += new System.EventHandler(this.toolStripCmbPageSize_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripFirstBtn
            // 
            this.toolStripFirstBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripFirstBtn.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.toolStripFirstBtn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripFirstBtn.Image")));
            this.toolStripFirstBtn.Name = "toolStripFirstBtn";
            this.toolStripFirstBtn.RightToLeftAutoMirrorImage = true;
            this.toolStripFirstBtn.Size = new System.Drawing.Size(23, 22);
            this.toolStripFirstBtn.Text = "První stránka";
            this.toolStripFirstBtn.Click += new System.EventHandler(this.toolStripFirstBtn_Click);
            // 
            // toolStripPrevBtn
            // 
            this.toolStripPrevBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPrevBtn.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.toolStripPrevBtn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripPrevBtn.Image")));
            this.toolStripPrevBtn.Name = "toolStripPrevBtn";
            this.toolStripPrevBtn.RightToLeftAutoMirrorImage = true;
            this.toolStripPrevBtn.Size = new System.Drawing.Size(23, 22);
            this.toolStripPrevBtn.Text = "Předchozí stránka";
            this.toolStripPrevBtn.Click += new System.EventHandler(this.toolStripPrevBtn_Click);
            // 
            // toolStripActualPage
            // 
            this.toolStripActualPage.AccessibleName = "Position";
            this.toolStripActualPage.AutoSize = false;
            this.toolStripActualPage.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.toolStripActualPage.Name = "toolStripActualPage";
            this.toolStripActualPage.ReadOnly = true;
            this.toolStripActualPage.Size = new System.Drawing.Size(30, 22);
            this.toolStripActualPage.Text = "0";
            this.toolStripActualPage.ToolTipText = "Aktuální stránka";
            // 
            // toolStripPagesCnt
            // 
            this.toolStripPagesCnt.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.toolStripPagesCnt.Name = "toolStripPagesCnt";
            this.toolStripPagesCnt.Size = new System.Drawing.Size(0, 22);
            this.toolStripPagesCnt.ToolTipText = "Celkový počet stran";
            // 
            // toolStripNextBtn
            // 
            this.toolStripNextBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNextBtn.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.toolStripNextBtn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripNextBtn.Image")));
            this.toolStripNextBtn.Name = "toolStripNextBtn";
            this.toolStripNextBtn.RightToLeftAutoMirrorImage = true;
            this.toolStripNextBtn.Size = new System.Drawing.Size(23, 22);
            this.toolStripNextBtn.Text = "Další stránka";
            this.toolStripNextBtn.Click += new System.EventHandler(this.toolStripNextBtn_Click);
            // 
            // toolStripLastBtn
            // 
            this.toolStripLastBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLastBtn.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.toolStripLastBtn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLastBtn.Image")));
            this.toolStripLastBtn.Name = "toolStripLastBtn";
            this.toolStripLastBtn.RightToLeftAutoMirrorImage = true;
            this.toolStripLastBtn.Size = new System.Drawing.Size(23, 22);
            this.toolStripLastBtn.Text = "Poslední stránka";
            this.toolStripLastBtn.Click += new System.EventHandler(this.toolStripLastBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripRowsCnt
            // 
            this.toolStripRowsCnt.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.toolStripRowsCnt.Name = "toolStripRowsCnt";
            this.toolStripRowsCnt.Size = new System.Drawing.Size(0, 22);
            this.toolStripRowsCnt.ToolTipText = "Celkový počet dokladů v tabulce";
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.BtnSearchCancel);
            this.panel6.Controls.Add(this.TxtSearchGrid);
            this.panel6.Controls.Add(this.BtnSearchGrid);
            this.panel6.Location = new System.Drawing.Point(596, 6);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(110, 58);
            this.panel6.TabIndex = 4;

            this.BtnSearchCancel.Location = new System.Drawing.Point(63, 29);
            this.BtnSearchCancel.Name = "BtnSearchCancel";
            this.BtnSearchCancel.Size = new System.Drawing.Size(41, 23);
            this.BtnSearchCancel.TabIndex = 4;
            this.BtnSearchCancel.TabStop = false;
            this.BtnSearchCancel.Text = "Zrušit";
            this.toolTip1.SetToolTip(this.BtnSearchCancel, "Zruší označení nalezených záznamů");
            this.BtnSearchCancel.UseVisualStyleBackColor = true;
            this.BtnSearchCancel.Click += new System.EventHandler(this.BtnSearchCancel_Click);
            // 
            // TxtSearchGrid
            // 
            this.TxtSearchGrid.Location = new System.Drawing.Point(4, 5);
            this.TxtSearchGrid.Name = "TxtSearchGrid";
            this.TxtSearchGrid.Size = new System.Drawing.Size(100, 20);
            this.TxtSearchGrid.TabIndex = 3;
            this.TxtSearchGrid.TabStop = false;
            this.toolTip1.SetToolTip(this.TxtSearchGrid, resources.GetString("TxtSearchGrid.ToolTip"));
            this.TxtSearchGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtSearchGrid_KeyDown);
            // 
            // BtnSearchGrid
            // 
            this.BtnSearchGrid.Location = new System.Drawing.Point(3, 29);
            this.BtnSearchGrid.Name = "BtnSearchGrid";
            this.BtnSearchGrid.Size = new System.Drawing.Size(54, 23);
            this.BtnSearchGrid.TabIndex = 2;
            this.BtnSearchGrid.TabStop = false;
            this.BtnSearchGrid.Text = "Najít";
            this.toolTip1.SetToolTip(this.BtnSearchGrid, "Vyhledá zadaný text v záznamech v tabulce");
            this.BtnSearchGrid.UseVisualStyleBackColor = true;
            this.BtnSearchGrid.Click += new System.EventHandler(this.BtnSearchGrid_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label55);
            this.panel3.Controls.Add(this.CmbProfiles);
            this.panel3.Location = new System.Drawing.Point(7, 10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(164, 58);
            this.panel3.TabIndex = 137;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(4, 6);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(132, 13);
            this.label55.TabIndex = 136;
            this.label55.Text = "Vybrat profil s nastavením:";
            // 
            // CmbProfiles
            // 
            this.CmbProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbProfiles.DropDownWidth = 200;
            this.CmbProfiles.FormattingEnabled = true;
            this.CmbProfiles.Location = new System.Drawing.Point(4, 25);
            this.CmbProfiles.Name = "CmbProfiles";
            this.CmbProfiles.Size = new System.Drawing.Size(155, 21);
            this.CmbProfiles.TabIndex = 3;
            this.toolTip1.SetToolTip(this.CmbProfiles, "Vyberte uložený profils s nastavením, které chcete použít pro práci");
            this.CmbProfiles.SelectedIndexChanged += new System.EventHandler(this.CmbProfiles_SelectedIndexChanged);
            this.CmbProfiles.SelectionChangeCommitted += new System.EventHandler(this.CmbProfiles_SelectionChangeCommitted);
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(147, 33);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(95, 21);
            this.button2.TabIndex = 132;
            this.button2.TabStop = false;
            this.button2.Text = "zjistit db heslo";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(156, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 21);
            this.button1.TabIndex = 131;
            this.button1.TabStop = false;
            this.button1.Text = "velka db";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // SupportingRTFBox
            // 
            this.SupportingRTFBox.Enabled = false;
            this.SupportingRTFBox.Location = new System.Drawing.Point(939, 0);
            this.SupportingRTFBox.Name = "SupportingRTFBox";
            this.SupportingRTFBox.ReadOnly = true;
            this.SupportingRTFBox.Size = new System.Drawing.Size(41, 10);
            this.SupportingRTFBox.TabIndex = 130;
            this.SupportingRTFBox.TabStop = false;
            this.SupportingRTFBox.Text = "";
            this.SupportingRTFBox.Visible = false;
            // 
            // BtnTrackStatuses
            // 
            this.BtnTrackStatuses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnTrackStatuses.BackColor = System.Drawing.Color.FromArgb(40, 167, 69);
            this.BtnTrackStatuses.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnTrackStatuses.ForeColor = System.Drawing.Color.White;
            this.BtnTrackStatuses.Location = new System.Drawing.Point(897, 36);
            this.BtnTrackStatuses.Name = "BtnTrackStatuses";
            this.BtnTrackStatuses.Size = new System.Drawing.Size(88, 23);
            this.BtnTrackStatuses.TabIndex = 9;
            this.BtnTrackStatuses.Text = "Stav zásilek";
            this.toolTip1.SetToolTip(this.BtnTrackStatuses, "Zobrazit stav zásilek pro zaškrtnuté záznamy");
            this.BtnTrackStatuses.UseVisualStyleBackColor = false;
            this.BtnTrackStatuses.Click += new System.EventHandler(this.BtnTrackStatuses_Click);
            // 
            // BtnOrderView
            // 
            this.BtnOrderView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOrderView.BackColor = System.Drawing.Color.FromArgb(108, 117, 125);
            this.BtnOrderView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnOrderView.ForeColor = System.Drawing.Color.White;
            this.BtnOrderView.Location = new System.Drawing.Point(804, 36);
            this.BtnOrderView.Name = "BtnOrderView";
            this.BtnOrderView.Size = new System.Drawing.Size(87, 23);
            this.BtnOrderView.TabIndex = 8;
            this.BtnOrderView.Text = "Historie svozů";
            this.toolTip1.SetToolTip(this.BtnOrderView, "Hromadně odeslat data přepravcům pro zaškrtnuté záznamy");
            this.BtnOrderView.UseVisualStyleBackColor = false;
            this.BtnOrderView.Click += new System.EventHandler(this.BtnOrderView_Click);
            // 
            // BtnOrderTransport
            // 
            this.BtnOrderTransport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOrderTransport.BackColor = System.Drawing.Color.FromArgb(23, 162, 184);
            this.BtnOrderTransport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnOrderTransport.ForeColor = System.Drawing.Color.White;
            this.BtnOrderTransport.Location = new System.Drawing.Point(717, 36);
            this.BtnOrderTransport.Name = "BtnOrderTransport";
            this.BtnOrderTransport.Size = new System.Drawing.Size(81, 23);
            this.BtnOrderTransport.TabIndex = 7;
            this.BtnOrderTransport.Text = "Odeslat data";
            this.toolTip1.SetToolTip(this.BtnOrderTransport, "Hromadně odeslat data přepravcům pro zaškrtnuté záznamy");
            this.BtnOrderTransport.UseVisualStyleBackColor = false;
            this.BtnOrderTransport.Click += new System.EventHandler(this.BtnOrderTransport_Click);
            // 
            // BtnLabelsPrint
            // 
            this.BtnLabelsPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnLabelsPrint.BackColor = System.Drawing.Color.FromArgb(255, 193, 7);
            this.BtnLabelsPrint.FlatAppearance.BorderSize = 0;
            this.BtnLabelsPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLabelsPrint.ForeColor = System.Drawing.Color.Black;
            this.BtnLabelsPrint.Location = new System.Drawing.Point(897, 6);
            this.BtnLabelsPrint.Name = "BtnLabelsPrint";
            this.BtnLabelsPrint.Size = new System.Drawing.Size(88, 23);
            this.BtnLabelsPrint.TabIndex = 6;
            this.BtnLabelsPrint.Text = "Tisknout";
            this.toolTip1.SetToolTip(this.BtnLabelsPrint, "Hromadný tisk štítků pro zaškrtnuté záznamy");
            this.BtnLabelsPrint.UseVisualStyleBackColor = false;
            this.BtnLabelsPrint.Click += new System.EventHandler(this.BtnLabelsPrint_Click);
            // 
            // BtnLabelsDelete
            // 
            this.BtnLabelsDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnLabelsDelete.BackColor = System.Drawing.Color.FromArgb(220, 53, 69);
            this.BtnLabelsDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLabelsDelete.ForeColor = System.Drawing.Color.White;
            this.BtnLabelsDelete.Location = new System.Drawing.Point(804, 6);
            this.BtnLabelsDelete.Name = "BtnLabelsDelete";
            this.BtnLabelsDelete.Size = new System.Drawing.Size(87, 23);
            this.BtnLabelsDelete.TabIndex = 5;
            this.BtnLabelsDelete.Text = "Smazat";
            this.toolTip1.SetToolTip(this.BtnLabelsDelete, "Hromadné smazání štítků pro zaškrtnuté záznamy");
            this.BtnLabelsDelete.UseVisualStyleBackColor = false;
            this.BtnLabelsDelete.Click += new System.EventHandler(this.BtnLabelsDelete_Click);
            // 
            // BtnLabelsCreate
            // 
            this.BtnLabelsCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnLabelsCreate.BackColor = System.Drawing.Color.FromArgb(0, 123, 255);
            this.BtnLabelsCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnLabelsCreate.ForeColor = System.Drawing.Color.White;
            this.BtnLabelsCreate.Location = new System.Drawing.Point(717, 6);
            this.BtnLabelsCreate.Name = "BtnLabelsCreate";
            this.BtnLabelsCreate.Size = new System.Drawing.Size(81, 23);
            this.BtnLabelsCreate.TabIndex = 4;
            this.BtnLabelsCreate.Text = "Vytvořit";
            this.toolTip1.SetToolTip(this.BtnLabelsCreate, "Hromadné vytvoření štítků pro zaškrtnuté záznamy. \r\nPokud už štítek existuje, je s" +
        "mazán a vytvořen nový s novým číslem.\r\nToto chování můžete změnit v Nastavení/Os" +
        "tatní.");
            this.BtnLabelsCreate.UseVisualStyleBackColor = false;
            this.BtnLabelsCreate.Click += new System.EventHandler(this.BtnLabelsCreate_Click);
            // 
            // dataGridTable
            // 
            this.dataGridTable.AllowUserToAddRows = false;
            this.dataGridTable.AllowUserToDeleteRows = false;
            this.dataGridTable.AllowUserToOrderColumns = true;
            this.dataGridTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)| System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridTable.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridTable.ColumnHeadersHeight = 30;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridTable.Location = new System.Drawing.Point(6, 123);
            this.dataGridTable.Name = "dataGridTable";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridTable.RowHeadersWidth = 10;
            this.dataGridTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridTable.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridTable.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridTable.RowTemplate.Height = 33;
            this.dataGridTable.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridTable.Size = new System.Drawing.Size(982, 480);
            this.dataGridTable.TabIndex = 0;
            this.dataGridTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridTable_CellContentClick);
            this.dataGridTable.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridTable_EditingControlShowing);
            // 
            // lblActionDesc
            // 
            this.lblActionDesc.AutoSize = true;
            this.lblActionDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblActionDesc.ForeColor = System.Drawing.Color.Red;
            this.lblActionDesc.Location = new System.Drawing.Point(6, 499);
            this.lblActionDesc.Name = "lblActionDesc";
            this.lblActionDesc.Size = new System.Drawing.Size(15, 16);
            this.lblActionDesc.TabIndex = 23;
            this.lblActionDesc.Text = " .";


 

            this.tabPage5.Controls.Add(this.tabControl2);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(996, 635);
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "Nastavení";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.datadr);
            this.tabControl2.Controls.Add(this.pohoda);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage7);
            this.tabControl2.Controls.Add(this.tabPage14);
            this.tabControl2.Controls.Add(this.tabPage12);
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage9);
            this.tabControl2.Controls.Add(this.tabPage10);
            this.tabControl2.Controls.Add(this.tabPage11);
            this.tabControl2.Controls.Add(this.tabPage13);
            this.tabControl2.Controls.Add(this.tabPage16);
            this.tabControl2.Controls.Add(this.tabPage17);
            this.tabControl2.Controls.Add(this.tabPage18);
            this.tabControl2.Controls.Add(this.automaty2);
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.cloud);
            this.tabControl2.Location = new System.Drawing.Point(3, 3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(990, 629);
            this.tabControl2.TabIndex = 11;
            // 
            // datadr
            // 
            this.datadr.Controls.Add(this.TxtGlobalDbDir);
            this.datadr.Controls.Add(this.LblGlobalDbDir);
            this.datadr.Controls.Add(this.BtnSelectGlobalDbDir);
            this.datadr.Controls.Add(this.groupBox52);
            this.datadr.Controls.Add(this.groupBox51);
            this.datadr.Controls.Add(this.groupBox47);
            this.datadr.Controls.Add(this.groupBox44);
            this.datadr.Controls.Add(this.TxtVydejkyDbDir);
            this.datadr.Controls.Add(this.LblVydejkyDbDir);
            this.datadr.Controls.Add(this.BtnSelectVydejkyDbDir);
            this.datadr.Controls.Add(this.label14);
            this.datadr.Controls.Add(this.label13);
            this.datadr.Controls.Add(this.TxtInvoicesDbDir);
            this.datadr.Controls.Add(this.LblInvoicesDbDir);
            this.datadr.Controls.Add(this.LblOrdersDbDir);
            this.datadr.Controls.Add(this.TxtOrdersDbDir);
            this.datadr.Controls.Add(this.BtnSelectInvoicesDbDir);
            this.datadr.Controls.Add(this.BtnSelectOrdersDbDir);
            this.datadr.Location = new System.Drawing.Point(4, 22);
            this.datadr.Name = "datadr";
            this.datadr.Size = new System.Drawing.Size(982, 603);
            this.datadr.TabIndex = 3;
            this.datadr.Text = "Datové adresáře";
            this.datadr.UseVisualStyleBackColor = true;
            // 
            // TxtGlobalDbDir
            // 
            this.TxtGlobalDbDir.Enabled = false;
            this.TxtGlobalDbDir.Location = new System.Drawing.Point(97, 134);
            this.TxtGlobalDbDir.Name = "TxtGlobalDbDir";
            this.TxtGlobalDbDir.ReadOnly = true;
            this.TxtGlobalDbDir.Size = new System.Drawing.Size(327, 20);
            this.TxtGlobalDbDir.TabIndex = 29;
            this.TxtGlobalDbDir.TabStop = false;
            this.TxtGlobalDbDir.Visible = false;
            // 
            // LblGlobalDbDir
            // 
            this.LblGlobalDbDir.AutoSize = true;
            this.LblGlobalDbDir.Enabled = false;
            this.LblGlobalDbDir.Location = new System.Drawing.Point(8, 138);
            this.LblGlobalDbDir.Name = "LblGlobalDbDir";
            this.LblGlobalDbDir.Size = new System.Drawing.Size(83, 13);
            this.LblGlobalDbDir.TabIndex = 28;
            this.LblGlobalDbDir.Text = "Datový adresář:";
            this.LblGlobalDbDir.Visible = false;
            // 
            // BtnSelectGlobalDbDir
            // 
            this.BtnSelectGlobalDbDir.Enabled = false;
            this.BtnSelectGlobalDbDir.Location = new System.Drawing.Point(430, 132);
            this.BtnSelectGlobalDbDir.Name = "BtnSelectGlobalDbDir";
            this.BtnSelectGlobalDbDir.Size = new System.Drawing.Size(155, 23);
            this.BtnSelectGlobalDbDir.TabIndex = 30;
            this.BtnSelectGlobalDbDir.Text = "Vyber datový adresář";
            this.toolTip1.SetToolTip(this.BtnSelectGlobalDbDir, "Vyber složku, kam bude Balíkobot ukládat data zásilek.");
            this.BtnSelectGlobalDbDir.UseVisualStyleBackColor = true;
            this.BtnSelectGlobalDbDir.Visible = false;
            this.BtnSelectGlobalDbDir.Click += new System.EventHandler(this.BtnSelectGlobalDbDir_Click);
            // 
            // groupBox52
            // 
            this.groupBox52.Controls.Add(this.CmbDatafilesDeleteDataInterval);
            this.groupBox52.Controls.Add(this.label19);
            this.groupBox52.Controls.Add(this.BtnDeleteIndividualDb);
            this.groupBox52.Controls.Add(this.BtnDeleteVydejkyDb);
            this.groupBox52.Controls.Add(this.BtnDeleteInvoicesDb);
            this.groupBox52.Controls.Add(this.BtnDeleteOrdersDb);
            this.groupBox52.Controls.Add(this.label16);
            this.groupBox52.Location = new System.Drawing.Point(9, 336);
            this.groupBox52.Name = "groupBox52";
            this.groupBox52.Size = new System.Drawing.Size(967, 80);
            this.groupBox52.TabIndex = 27;
            this.groupBox52.TabStop = false;
            this.groupBox52.Text = "Zmenšení databáze";
            // 
            // CmbDatafilesDeleteDataInterval
            // 
            this.CmbDatafilesDeleteDataInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbDatafilesDeleteDataInterval.FormattingEnabled = true;
            this.CmbDatafilesDeleteDataInterval.Location = new System.Drawing.Point(132, 54);
            this.CmbDatafilesDeleteDataInterval.Name = "CmbDatafilesDeleteDataInterval";
            this.CmbDatafilesDeleteDataInterval.Size = new System.Drawing.Size(102, 21);
            this.CmbDatafilesDeleteDataInterval.TabIndex = 25;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(5, 49);
            this.label19.Name = "label19";
            this.label19.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label19.Size = new System.Drawing.Size(125, 26);
            this.label19.TabIndex = 24;
            this.label19.Text = "Smazat zásilky odeslané \r\npřed více než:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnDeleteIndividualDb
            // 
            this.BtnDeleteIndividualDb.Location = new System.Drawing.Point(747, 52);
            this.BtnDeleteIndividualDb.Name = "BtnDeleteIndividualDb";
            this.BtnDeleteIndividualDb.Size = new System.Drawing.Size(213, 23);
            this.BtnDeleteIndividualDb.TabIndex = 23;
            this.BtnDeleteIndividualDb.TabStop = false;
            this.BtnDeleteIndividualDb.Text = "Smazat zásilky u samostatných zásilek";
            this.BtnDeleteIndividualDb.UseVisualStyleBackColor = true;
            this.BtnDeleteIndividualDb.Click += new System.EventHandler(this.BtnDeleteIndividualDb_Click);
            // 
            // BtnDeleteVydejkyDb
            // 
            this.BtnDeleteVydejkyDb.Location = new System.Drawing.Point(593, 52);
            this.BtnDeleteVydejkyDb.Name = "BtnDeleteVydejkyDb";
            this.BtnDeleteVydejkyDb.Size = new System.Drawing.Size(145, 23);
            this.BtnDeleteVydejkyDb.TabIndex = 22;
            this.BtnDeleteVydejkyDb.TabStop = false;
            this.BtnDeleteVydejkyDb.Text = "Smazat zásilky u výdejek";
            this.BtnDeleteVydejkyDb.UseVisualStyleBackColor = true;
            this.BtnDeleteVydejkyDb.Click += new System.EventHandler(this.BtnDeleteVydejkyDb_Click);
            // 
            // BtnDeleteInvoicesDb
            // 
            this.BtnDeleteInvoicesDb.Location = new System.Drawing.Point(439, 52);
            this.BtnDeleteInvoicesDb.Name = "BtnDeleteInvoicesDb";
            this.BtnDeleteInvoicesDb.Size = new System.Drawing.Size(145, 23);
            this.BtnDeleteInvoicesDb.TabIndex = 21;
            this.BtnDeleteInvoicesDb.TabStop = false;
            this.BtnDeleteInvoicesDb.Text = "Smazat zásilky u faktur";
            this.BtnDeleteInvoicesDb.UseVisualStyleBackColor = true;
            this.BtnDeleteInvoicesDb.Click += new System.EventHandler(this.BtnDeleteInvoicesDb_Click);
            // 
            // BtnDeleteOrdersDb
            // 
            this.BtnDeleteOrdersDb.Location = new System.Drawing.Point(276, 52);
            this.BtnDeleteOrdersDb.Name = "BtnDeleteOrdersDb";
            this.BtnDeleteOrdersDb.Size = new System.Drawing.Size(155, 23);
            this.BtnDeleteOrdersDb.TabIndex = 20;
            this.BtnDeleteOrdersDb.TabStop = false;
            this.BtnDeleteOrdersDb.Text = "Smazat zásilky u objednávek";
            this.BtnDeleteOrdersDb.UseVisualStyleBackColor = true;
            this.BtnDeleteOrdersDb.Click += new System.EventHandler(this.BtnDeleteOrdersDb_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(848, 26);
            this.label16.TabIndex = 18;
            this.label16.Text = resources.GetString("label16.Text");
            // 
            // groupBox51
            // 
            this.groupBox51.Controls.Add(this.LblInvoicesDbFileSize);
            this.groupBox51.Controls.Add(this.label17);
            this.groupBox51.Controls.Add(this.BtnArchiveVydejkyDbFile);
            this.groupBox51.Controls.Add(this.label20);
            this.groupBox51.Controls.Add(this.LblVydejkyDbFileSize);
            this.groupBox51.Controls.Add(this.label21);
            this.groupBox51.Controls.Add(this.label59);
            this.groupBox51.Controls.Add(this.LblOrdersDbFileSize);
            this.groupBox51.Controls.Add(this.BtnCheckCurrentDbFilesSize);
            this.groupBox51.Controls.Add(this.BtnArchiveInvoicesDbFile);
            this.groupBox51.Controls.Add(this.BtnArchiveOrdersDbFile);
            this.groupBox51.Location = new System.Drawing.Point(9, 485);
            this.groupBox51.Name = "groupBox51";
            this.groupBox51.Size = new System.Drawing.Size(967, 115);
            this.groupBox51.TabIndex = 27;
            this.groupBox51.TabStop = false;
            this.groupBox51.Text = "Archivace datových souborů";
            // 
            // LblInvoicesDbFileSize
            // 
            this.LblInvoicesDbFileSize.AutoSize = true;
            this.LblInvoicesDbFileSize.Location = new System.Drawing.Point(632, 73);
            this.LblInvoicesDbFileSize.Name = "LblInvoicesDbFileSize";
            this.LblInvoicesDbFileSize.Size = new System.Drawing.Size(10, 13);
            this.LblInvoicesDbFileSize.TabIndex = 16;
            this.LblInvoicesDbFileSize.Text = ".";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label17.Location = new System.Drawing.Point(6, 18);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(961, 51);
            this.label17.TabIndex = 10;
            this.label17.Text = resources.GetString("label17.Text");
            // 
            // BtnArchiveVydejkyDbFile
            // 
            this.BtnArchiveVydejkyDbFile.Location = new System.Drawing.Point(716, 88);
            this.BtnArchiveVydejkyDbFile.Name = "BtnArchiveVydejkyDbFile";
            this.BtnArchiveVydejkyDbFile.Size = new System.Drawing.Size(190, 23);
            this.BtnArchiveVydejkyDbFile.TabIndex = 23;
            this.BtnArchiveVydejkyDbFile.TabStop = false;
            this.BtnArchiveVydejkyDbFile.Text = "Archivovat databázi výdejek";
            this.BtnArchiveVydejkyDbFile.UseVisualStyleBackColor = true;
            this.BtnArchiveVydejkyDbFile.Click += new System.EventHandler(this.BtnArchiveVydejkyDbFile_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(153, 71);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(215, 13);
            this.label20.TabIndex = 13;
            this.label20.Text = "Aktuální velikost databáze pro objednávky: ";
            // 
            // LblVydejkyDbFileSize
            // 
            this.LblVydejkyDbFileSize.AutoSize = true;
            this.LblVydejkyDbFileSize.Location = new System.Drawing.Point(907, 73);
            this.LblVydejkyDbFileSize.Name = "LblVydejkyDbFileSize";
            this.LblVydejkyDbFileSize.Size = new System.Drawing.Size(10, 13);
            this.LblVydejkyDbFileSize.TabIndex = 22;
            this.LblVydejkyDbFileSize.Text = ".";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(442, 73);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(192, 13);
            this.label21.TabIndex = 14;
            this.label21.Text = "Aktuální velikost databáze pro faktury: ";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(713, 73);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(196, 13);
            this.label59.TabIndex = 21;
            this.label59.Text = "Aktuální velikost databáze pro výdejky: ";
            // 
            // LblOrdersDbFileSize
            // 
            this.LblOrdersDbFileSize.AutoSize = true;
            this.LblOrdersDbFileSize.Location = new System.Drawing.Point(367, 71);
            this.LblOrdersDbFileSize.Name = "LblOrdersDbFileSize";
            this.LblOrdersDbFileSize.Size = new System.Drawing.Size(10, 13);
            this.LblOrdersDbFileSize.TabIndex = 15;
            this.LblOrdersDbFileSize.Text = ".";
            // 
            // BtnCheckCurrentDbFilesSize
            // 
            this.BtnCheckCurrentDbFilesSize.Location = new System.Drawing.Point(18, 88);
            this.BtnCheckCurrentDbFilesSize.Name = "BtnCheckCurrentDbFilesSize";
            this.BtnCheckCurrentDbFilesSize.Size = new System.Drawing.Size(104, 23);
            this.BtnCheckCurrentDbFilesSize.TabIndex = 17;
            this.BtnCheckCurrentDbFilesSize.TabStop = false;
            this.BtnCheckCurrentDbFilesSize.Tag = "Zjistit aktuální velikost datových souborů";
            this.BtnCheckCurrentDbFilesSize.Text = "Zjistit velikost dat";
            this.BtnCheckCurrentDbFilesSize.UseVisualStyleBackColor = true;
            this.BtnCheckCurrentDbFilesSize.Click += new System.EventHandler(this.BtnCheckCurrentDbFilesSize_Click);
            // 
            // BtnArchiveInvoicesDbFile
            // 
            this.BtnArchiveInvoicesDbFile.Location = new System.Drawing.Point(445, 88);
            this.BtnArchiveInvoicesDbFile.Name = "BtnArchiveInvoicesDbFile";
            this.BtnArchiveInvoicesDbFile.Size = new System.Drawing.Size(189, 23);
            this.BtnArchiveInvoicesDbFile.TabIndex = 20;
            this.BtnArchiveInvoicesDbFile.TabStop = false;
            this.BtnArchiveInvoicesDbFile.Text = "Archivovat databázi faktur";
            this.BtnArchiveInvoicesDbFile.UseVisualStyleBackColor = true;
            this.BtnArchiveInvoicesDbFile.Click += new System.EventHandler(this.BtnArchiveInvoicesDbFile_Click);
            // 
            // BtnArchiveOrdersDbFile
            // 
            this.BtnArchiveOrdersDbFile.Location = new System.Drawing.Point(156, 88);
            this.BtnArchiveOrdersDbFile.Name = "BtnArchiveOrdersDbFile";
            this.BtnArchiveOrdersDbFile.Size = new System.Drawing.Size(201, 23);
            this.BtnArchiveOrdersDbFile.TabIndex = 19;
            this.BtnArchiveOrdersDbFile.TabStop = false;
            this.BtnArchiveOrdersDbFile.Text = "Archivovat databázi objednávek";
            this.BtnArchiveOrdersDbFile.UseVisualStyleBackColor = true;
            this.BtnArchiveOrdersDbFile.Click += new System.EventHandler(this.BtnArchiveOrdersDbFile_Click);
            // 
            // groupBox47
            // 
            this.groupBox47.Controls.Add(this.BtnRepairIndividualDb);
            this.groupBox47.Controls.Add(this.BtnRepairVydejkyDb);
            this.groupBox47.Controls.Add(this.BtnRepairInvoicesDb);
            this.groupBox47.Controls.Add(this.BtnRepairOrdersDb);
            this.groupBox47.Controls.Add(this.label18);
            this.groupBox47.Location = new System.Drawing.Point(9, 422);
            this.groupBox47.Name = "groupBox47";
            this.groupBox47.Size = new System.Drawing.Size(967, 60);
            this.groupBox47.TabIndex = 26;
            this.groupBox47.TabStop = false;
            this.groupBox47.Text = "Oprava databáze";
            // 
            // BtnRepairIndividualDb
            // 
            this.BtnRepairIndividualDb.Location = new System.Drawing.Point(746, 33);
            this.BtnRepairIndividualDb.Name = "BtnRepairIndividualDb";
            this.BtnRepairIndividualDb.Size = new System.Drawing.Size(213, 23);
            this.BtnRepairIndividualDb.TabIndex = 23;
            this.BtnRepairIndividualDb.TabStop = false;
            this.BtnRepairIndividualDb.Text = "Opravit databázi samostatných zásilek";
            this.BtnRepairIndividualDb.UseVisualStyleBackColor = true;
            this.BtnRepairIndividualDb.Click += new System.EventHandler(this.BtnRepairIndividualDb_Click);
            // 
            // BtnRepairVydejkyDb
            // 
            this.BtnRepairVydejkyDb.Location = new System.Drawing.Point(593, 33);
            this.BtnRepairVydejkyDb.Name = "BtnRepairVydejkyDb";
            this.BtnRepairVydejkyDb.Size = new System.Drawing.Size(145, 23);
            this.BtnRepairVydejkyDb.TabIndex = 22;
            this.BtnRepairVydejkyDb.TabStop = false;
            this.BtnRepairVydejkyDb.Text = "Opravit databázi výdejek";
            this.BtnRepairVydejkyDb.UseVisualStyleBackColor = true;
            this.BtnRepairVydejkyDb.Click += new System.EventHandler(this.BtnRepairVydejkyDb_Click);
            // 
            // BtnRepairInvoicesDb
            // 
            this.BtnRepairInvoicesDb.Location = new System.Drawing.Point(439, 33);
            this.BtnRepairInvoicesDb.Name = "BtnRepairInvoicesDb";
            this.BtnRepairInvoicesDb.Size = new System.Drawing.Size(145, 23);
            this.BtnRepairInvoicesDb.TabIndex = 21;
            this.BtnRepairInvoicesDb.TabStop = false;
            this.BtnRepairInvoicesDb.Text = "Opravit databázi faktur";
            this.BtnRepairInvoicesDb.UseVisualStyleBackColor = true;
            this.BtnRepairInvoicesDb.Click += new System.EventHandler(this.BtnRepairInvoicesDb_Click);
            // 
            // BtnRepairOrdersDb
            // 
            this.BtnRepairOrdersDb.Location = new System.Drawing.Point(274, 33);
            this.BtnRepairOrdersDb.Name = "BtnRepairOrdersDb";
            this.BtnRepairOrdersDb.Size = new System.Drawing.Size(155, 23);
            this.BtnRepairOrdersDb.TabIndex = 20;
            this.BtnRepairOrdersDb.TabStop = false;
            this.BtnRepairOrdersDb.Text = "Opravit databázi objednávek";
            this.BtnRepairOrdersDb.UseVisualStyleBackColor = true;
            this.BtnRepairOrdersDb.Click += new System.EventHandler(this.BtnRepairOrdersDb_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 15);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(950, 26);
            this.label18.TabIndex = 18;
            this.label18.Text = resources.GetString("label18.Text");
            // 
            // groupBox44
            // 
            this.groupBox44.Controls.Add(this.label277);
            this.groupBox44.Controls.Add(this.ChkDatafilesAutomaticBackup);
            this.groupBox44.Controls.Add(this.PanelDatafilesBackup);
            this.groupBox44.Location = new System.Drawing.Point(7, 172);
            this.groupBox44.Name = "groupBox44";
            this.groupBox44.Size = new System.Drawing.Size(967, 157);
            this.groupBox44.TabIndex = 25;
            this.groupBox44.TabStop = false;
            this.groupBox44.Text = "Periodické zálohování datových souborů - společné nastavení pro všechny profily";
            // 
            // label277
            // 
            this.label277.Location = new System.Drawing.Point(6, 18);
            this.label277.Name = "label277";
            this.label277.Size = new System.Drawing.Size(955, 31);
            this.label277.TabIndex = 18;
            this.label277.Text = resources.GetString("label277.Text");
            // 
            // ChkDatafilesAutomaticBackup
            // 
            this.ChkDatafilesAutomaticBackup.AutoSize = true;
            this.ChkDatafilesAutomaticBackup.Location = new System.Drawing.Point(9, 53);
            this.ChkDatafilesAutomaticBackup.Name = "ChkDatafilesAutomaticBackup";
            this.ChkDatafilesAutomaticBackup.Size = new System.Drawing.Size(360, 17);
            this.ChkDatafilesAutomaticBackup.TabIndex = 17;
            this.ChkDatafilesAutomaticBackup.Text = "Chci automaticky periodicky zálohovat datové soubory ze všech profilů";
            this.ChkDatafilesAutomaticBackup.UseVisualStyleBackColor = true;
            this.ChkDatafilesAutomaticBackup.CheckedChanged += new System.EventHandler(this.ChkDatafilesAutomaticBackup_CheckedChanged);
            // 
            // PanelDatafilesBackup
            // 
            this.PanelDatafilesBackup.Controls.Add(this.LblDatadirBackupTimeInfo);
            this.PanelDatafilesBackup.Controls.Add(this.LblDatadirBackupProgressInfo);
            this.PanelDatafilesBackup.Controls.Add(this.BtnDatafilesBackupTest);
            this.PanelDatafilesBackup.Controls.Add(this.CmbDatafilesBackupInterval);
            this.PanelDatafilesBackup.Controls.Add(this.label276);
            this.PanelDatafilesBackup.Controls.Add(this.BtnSelectDatafilesBackupDIr);
            this.PanelDatafilesBackup.Controls.Add(this.label275);
            this.PanelDatafilesBackup.Controls.Add(this.TxtDatafilesBackupDir);
            this.PanelDatafilesBackup.Enabled = false;
            this.PanelDatafilesBackup.Location = new System.Drawing.Point(9, 72);
            this.PanelDatafilesBackup.Name = "PanelDatafilesBackup";
            this.PanelDatafilesBackup.Size = new System.Drawing.Size(952, 80);
            this.PanelDatafilesBackup.TabIndex = 16;
            // 
            // LblDatadirBackupTimeInfo
            // 
            this.LblDatadirBackupTimeInfo.AutoSize = true;
            this.LblDatadirBackupTimeInfo.ForeColor = System.Drawing.Color.Green;
            this.LblDatadirBackupTimeInfo.Location = new System.Drawing.Point(530, 39);
            this.LblDatadirBackupTimeInfo.Name = "LblDatadirBackupTimeInfo";
            this.LblDatadirBackupTimeInfo.Size = new System.Drawing.Size(10, 13);
            this.LblDatadirBackupTimeInfo.TabIndex = 20;
            this.LblDatadirBackupTimeInfo.Text = ".";
            // 
            // LblDatadirBackupProgressInfo
            // 
            this.LblDatadirBackupProgressInfo.AutoSize = true;
            this.LblDatadirBackupProgressInfo.ForeColor = System.Drawing.Color.Green;
            this.LblDatadirBackupProgressInfo.Location = new System.Drawing.Point(256, 60);
            this.LblDatadirBackupProgressInfo.Name = "LblDatadirBackupProgressInfo";
            this.LblDatadirBackupProgressInfo.Size = new System.Drawing.Size(10, 13);
            this.LblDatadirBackupProgressInfo.TabIndex = 19;
            this.LblDatadirBackupProgressInfo.Text = ".";
            // 
            // BtnDatafilesBackupTest
            // 
            this.BtnDatafilesBackupTest.Location = new System.Drawing.Point(253, 33);
            this.BtnDatafilesBackupTest.Name = "BtnDatafilesBackupTest";
            this.BtnDatafilesBackupTest.Size = new System.Drawing.Size(269, 23);
            this.BtnDatafilesBackupTest.TabIndex = 18;
            this.BtnDatafilesBackupTest.Text = "Zazálohovat hned a zapnout pravidlené zálohování";
            this.BtnDatafilesBackupTest.UseVisualStyleBackColor = true;
            this.BtnDatafilesBackupTest.Click += new System.EventHandler(this.BtnDatafilesBackupTest_Click);
            // 
            // CmbDatafilesBackupInterval
            // 
            this.CmbDatafilesBackupInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbDatafilesBackupInterval.FormattingEnabled = true;
            this.CmbDatafilesBackupInterval.Location = new System.Drawing.Point(121, 34);
            this.CmbDatafilesBackupInterval.Name = "CmbDatafilesBackupInterval";
            this.CmbDatafilesBackupInterval.Size = new System.Drawing.Size(121, 21);
            this.CmbDatafilesBackupInterval.TabIndex = 17;
            // 
            // label276
            // 
            this.label276.AutoSize = true;
            this.label276.Location = new System.Drawing.Point(8, 39);
            this.label276.Name = "label276";
            this.label276.Size = new System.Drawing.Size(107, 13);
            this.label276.TabIndex = 16;
            this.label276.Text = "Zálohovat jednou za:";
            // 
            // BtnSelectDatafilesBackupDIr
            // 
            this.BtnSelectDatafilesBackupDIr.Location = new System.Drawing.Point(712, 6);
            this.BtnSelectDatafilesBackupDIr.Name = "BtnSelectDatafilesBackupDIr";
            this.BtnSelectDatafilesBackupDIr.Size = new System.Drawing.Size(200, 23);
            this.BtnSelectDatafilesBackupDIr.TabIndex = 15;
            this.BtnSelectDatafilesBackupDIr.Text = "Vyber adresář pro zálohy";
            this.BtnSelectDatafilesBackupDIr.UseVisualStyleBackColor = true;
            this.BtnSelectDatafilesBackupDIr.Click += new System.EventHandler(this.BtnSelectDatafilesBackupDIr_Click);
            // 
            // label275
            // 
            this.label275.AutoSize = true;
            this.label275.Location = new System.Drawing.Point(8, 12);
            this.label275.Name = "label275";
            this.label275.Size = new System.Drawing.Size(194, 13);
            this.label275.TabIndex = 14;
            this.label275.Text = "Datové soubory zálohovat do adresáře:";
            // 
            // TxtDatafilesBackupDir
            // 
            this.TxtDatafilesBackupDir.Location = new System.Drawing.Point(207, 8);
            this.TxtDatafilesBackupDir.Name = "TxtDatafilesBackupDir";
            this.TxtDatafilesBackupDir.ReadOnly = true;
            this.TxtDatafilesBackupDir.Size = new System.Drawing.Size(499, 20);
            this.TxtDatafilesBackupDir.TabIndex = 13;
            this.TxtDatafilesBackupDir.TabStop = false;
            this.toolTip1.SetToolTip(this.TxtDatafilesBackupDir, "Do tohoto adresáře se budou zálohovat všechny datové soubory ze všech profilů");
            // 
            // TxtVydejkyDbDir
            // 
            this.TxtVydejkyDbDir.Location = new System.Drawing.Point(230, 112);
            this.TxtVydejkyDbDir.Name = "TxtVydejkyDbDir";
            this.TxtVydejkyDbDir.ReadOnly = true;
            this.TxtVydejkyDbDir.Size = new System.Drawing.Size(499, 20);
            this.TxtVydejkyDbDir.TabIndex = 23;
            this.TxtVydejkyDbDir.TabStop = false;
            // 
            // LblVydejkyDbDir
            // 
            this.LblVydejkyDbDir.AutoSize = true;
            this.LblVydejkyDbDir.Location = new System.Drawing.Point(8, 114);
            this.LblVydejkyDbDir.Name = "LblVydejkyDbDir";
            this.LblVydejkyDbDir.Size = new System.Drawing.Size(197, 13);
            this.LblVydejkyDbDir.TabIndex = 22;
            this.LblVydejkyDbDir.Text = "Adresář s datovými soubory pro výdejky:";
            // 
            // BtnSelectVydejkyDbDir
            // 
            this.BtnSelectVydejkyDbDir.Location = new System.Drawing.Point(735, 110);
            this.BtnSelectVydejkyDbDir.Name = "BtnSelectVydejkyDbDir";
            this.BtnSelectVydejkyDbDir.Size = new System.Drawing.Size(220, 23);
            this.BtnSelectVydejkyDbDir.TabIndex = 24;
            this.BtnSelectVydejkyDbDir.Text = "Vyber datový adresář pro výdejky";
            this.toolTip1.SetToolTip(this.BtnSelectVydejkyDbDir, "Vyber adresář s datovými soubory pro výdejky");
            this.BtnSelectVydejkyDbDir.UseVisualStyleBackColor = true;
            this.BtnSelectVydejkyDbDir.Click += new System.EventHandler(this.BtnSelectVydejkyDbDir_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label14.Location = new System.Drawing.Point(9, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(888, 15);
            this.label14.TabIndex = 7;
            this.label14.Text = "Pokud chcete, aby se zásilkami mohlo pracovat více uživatelů, je potřeba nastavit" +
    " sdílenou složku (lokální nebo síťovou), do které mají všichni uživatelé plný přís" +
    "tup.";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label13.Location = new System.Drawing.Point(10, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(382, 15);
            this.label13.TabIndex = 6;
            this.label13.Text = "Zde si zvolíte složky, do kterých se bude ukládat databáze Balíkobotu.";
            // 
            // TxtInvoicesDbDir
            // 
            this.TxtInvoicesDbDir.Location = new System.Drawing.Point(230, 81);
            this.TxtInvoicesDbDir.Name = "TxtInvoicesDbDir";
            this.TxtInvoicesDbDir.ReadOnly = true;
            this.TxtInvoicesDbDir.Size = new System.Drawing.Size(499, 20);
            this.TxtInvoicesDbDir.TabIndex = 5;
            this.TxtInvoicesDbDir.TabStop = false;
            // 
            // LblInvoicesDbDir
            // 
            this.LblInvoicesDbDir.AutoSize = true;
            this.LblInvoicesDbDir.Location = new System.Drawing.Point(8, 83);
            this.LblInvoicesDbDir.Name = "LblInvoicesDbDir";
            this.LblInvoicesDbDir.Size = new System.Drawing.Size(193, 13);
            this.LblInvoicesDbDir.TabIndex = 4;
            this.LblInvoicesDbDir.Text = "Adresář s datovými soubory pro faktury:";
            // 
            // LblOrdersDbDir
            // 
            this.LblOrdersDbDir.AutoSize = true;
            this.LblOrdersDbDir.Location = new System.Drawing.Point(8, 54);
            this.LblOrdersDbDir.Name = "LblOrdersDbDir";
            this.LblOrdersDbDir.Size = new System.Drawing.Size(216, 13);
            this.LblOrdersDbDir.TabIndex = 3;
            this.LblOrdersDbDir.Text = "Adresář s datovými soubory pro objednávky:";
            // 
            // TxtOrdersDbDir
            // 
            this.TxtOrdersDbDir.Location = new System.Drawing.Point(230, 51);
            this.TxtOrdersDbDir.Name = "TxtOrdersDbDir";
            this.TxtOrdersDbDir.ReadOnly = true;
            this.TxtOrdersDbDir.Size = new System.Drawing.Size(499, 20);
            this.TxtOrdersDbDir.TabIndex = 2;
            this.TxtOrdersDbDir.TabStop = false;
            // 
            // BtnSelectInvoicesDbDir
            // 
            this.BtnSelectInvoicesDbDir.Location = new System.Drawing.Point(735, 80);
            this.BtnSelectInvoicesDbDir.Name = "BtnSelectInvoicesDbDir";
            this.BtnSelectInvoicesDbDir.Size = new System.Drawing.Size(220, 23);
            this.BtnSelectInvoicesDbDir.TabIndex = 13;
            this.BtnSelectInvoicesDbDir.Text = "Vyber datový adresář pro faktury";
            this.toolTip1.SetToolTip(this.BtnSelectInvoicesDbDir, "Vyber adresář s datovými soubory pro faktury");
            this.BtnSelectInvoicesDbDir.UseVisualStyleBackColor = true;
            this.BtnSelectInvoicesDbDir.Click += new System.EventHandler(this.BtnSelectInvoicesDbDir_Click);
            // 
            // BtnSelectOrdersDbDir
            // 
            this.BtnSelectOrdersDbDir.Location = new System.Drawing.Point(735, 49);
            this.BtnSelectOrdersDbDir.Name = "BtnSelectOrdersDbDir";
            this.BtnSelectOrdersDbDir.Size = new System.Drawing.Size(220, 23);
            this.BtnSelectOrdersDbDir.TabIndex = 12;
            this.BtnSelectOrdersDbDir.Text = "Vyber datový adresář pro objednávky";
            this.toolTip1.SetToolTip(this.BtnSelectOrdersDbDir, "Vyber adresář s datovými soubory pro objednávky");
            this.BtnSelectOrdersDbDir.UseVisualStyleBackColor = true;
            this.BtnSelectOrdersDbDir.Click += new System.EventHandler(this.BtnSelectOrdersDbDir_Click);

            // 
            // pohoda
            // 
            this.pohoda.Controls.Add(this.pictureBoxPohodaPass);
            this.pohoda.Controls.Add(this.groupBox28);
            this.pohoda.Controls.Add(this.groupBox21);
            this.pohoda.Controls.Add(this.groupBox20);
            this.pohoda.Controls.Add(this.groupBox5);
            this.pohoda.Controls.Add(this.txtPohodaMserverUrl);
            this.pohoda.Controls.Add(this.txtPohodaAccountUnit);
            this.pohoda.Controls.Add(this.txtPohodaPass);
            this.pohoda.Controls.Add(this.label6);
            this.pohoda.Controls.Add(this.label4);
            this.pohoda.Controls.Add(this.label5);
            this.pohoda.Controls.Add(this.label7);
            this.pohoda.Controls.Add(this.btnPohodaTestConnection);
            this.pohoda.Controls.Add(this.txtPohodaName);
            this.pohoda.Location = new System.Drawing.Point(4, 22);
            this.pohoda.Name = "pohoda";
            this.pohoda.Padding = new System.Windows.Forms.Padding(3);
            this.pohoda.Size = new System.Drawing.Size(982, 603);
            this.pohoda.TabIndex = 0;
            this.pohoda.Text = "Pohoda";
            this.pohoda.UseVisualStyleBackColor = true;
            // 
            // pictureBoxPohodaPass
            // 
            this.pictureBoxPohodaPass.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPohodaPass.Image")));
            this.pictureBoxPohodaPass.Location = new System.Drawing.Point(473, 28);
            this.pictureBoxPohodaPass.Name = "pictureBoxPohodaPass";
            this.pictureBoxPohodaPass.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxPohodaPass.TabIndex = 49;
            this.pictureBoxPohodaPass.TabStop = false;
            this.pictureBoxPohodaPass.Visible = false;
            this.pictureBoxPohodaPass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPohodaPass_MouseDown);
            this.pictureBoxPohodaPass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPohodaPass_MouseUp);
            // 
            // groupBox28
            // 
            this.groupBox28.Controls.Add(this.groupBox61);
            this.groupBox28.Controls.Add(this.PanelPohodaCisRadaPrefix);
            this.groupBox28.Controls.Add(this.ChkPohodaOrderVSFromNumberOrder);
            this.groupBox28.Controls.Add(this.ChkPohodaSearchItemsInFilter);
            this.groupBox28.Location = new System.Drawing.Point(7, 508);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(964, 89);
            this.groupBox28.TabIndex = 49;
            this.groupBox28.TabStop = false;
            this.groupBox28.Text = "Další nastavení";
            // 
            // groupBox61
            // 
            this.groupBox61.Controls.Add(this.TxtPohodaE1PoznamkaParamName);
            this.groupBox61.Controls.Add(this.label375);
            this.groupBox61.Controls.Add(this.TxtPohodaE1DopravceParamName);
            this.groupBox61.Controls.Add(this.label334);
            this.groupBox61.Controls.Add(this.label35);
            this.groupBox61.Controls.Add(this.TxtPohodaE1PocetBalikuParamName);
            this.groupBox61.Controls.Add(this.TxtPohodaE1VahaParamName);
            this.groupBox61.Controls.Add(this.label331);
            this.groupBox61.Controls.Add(this.TxtPohodaE1IDVydejniMistoParamName);
            this.groupBox61.Controls.Add(this.label332);
            this.groupBox61.Location = new System.Drawing.Point(3, 43);
            this.groupBox61.Name = "groupBox61";
            this.groupBox61.Size = new System.Drawing.Size(948, 43);
            this.groupBox61.TabIndex = 78;
            this.groupBox61.TabStop = false;
            this.groupBox61.Text = "Pohoda E1 - volitelné parametry";
            // 
            // TxtPohodaE1PoznamkaParamName
            // 
            this.TxtPohodaE1PoznamkaParamName.Location = new System.Drawing.Point(810, 14);
            this.TxtPohodaE1PoznamkaParamName.MaxLength = 16;
            this.TxtPohodaE1PoznamkaParamName.Name = "TxtPohodaE1PoznamkaParamName";
            this.TxtPohodaE1PoznamkaParamName.Size = new System.Drawing.Size(96, 20);
            this.TxtPohodaE1PoznamkaParamName.TabIndex = 81;
            this.toolTip1.SetToolTip(this.TxtPohodaE1PoznamkaParamName, "Název volitelného parametru v Pohodě E1, ve kterém máte uloženého dopravce. \r\nNapř" +
        ". RefVPrDoprava. Parametr musí být typu seznam.");
            // 
            // label375
            // 
            this.label375.AutoSize = true;
            this.label375.Location = new System.Drawing.Point(750, 18);
            this.label375.Name = "label375";
        }

    }
}
