using System;
using System.Windows.Forms;

namespace TalneZo
{
    partial class BalikobotForm
    {
        private void InitializeComponentPart6()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalikobotForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            GridShippersDefaultMus.Name = "GridShippersDefaultMus";
            GridShippersDefaultMus.RowHeadersWidth = 5;
            GridShippersDefaultMus.Size = new System.Drawing.Size(430, 378);
            GridShippersDefaultMus.TabIndex = 25;
            GridShippersDefaultMus.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.GridShippersDefaultMus_EditingControlShowing);
            GridShippersDefaultMus.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridShippersDefaultMus_RowLeave);
            // 
            // GridShippersDefaultServices
            // 
            this.GridShippersDefaultServices.AllowUserToAddRows = false;
            this.GridShippersDefaultServices.AllowUserToDeleteRows = false;
            this.GridShippersDefaultServices.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GridShippersDefaultServices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GridShippersDefaultServices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridShippersDefaultServices.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.GridShippersDefaultServices.Location = new System.Drawing.Point(15, 70);
            this.GridShippersDefaultServices.Name = "GridShippersDefaultServices";
            this.GridShippersDefaultServices.RowHeadersWidth = 5;
            this.GridShippersDefaultServices.Size = new System.Drawing.Size(430, 378);
            this.GridShippersDefaultServices.TabIndex = 24;
            this.GridShippersDefaultServices.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridShippersDefaultServices_RowLeave);
            // 
            // BtnReadShippersServices
            // 
            this.BtnReadShippersServices.Location = new System.Drawing.Point(15, 16);
            this.BtnReadShippersServices.Name = "BtnReadShippersServices";
            this.BtnReadShippersServices.Size = new System.Drawing.Size(165, 23);
            this.BtnReadShippersServices.TabIndex = 23;
            this.BtnReadShippersServices.Text = "Načíst služby dopravců";
            this.BtnReadShippersServices.UseVisualStyleBackColor = true;
            this.BtnReadShippersServices.Click += new System.EventHandler(this.BtnReadShippersServices_Click);
            // 
            // tabPage14
            // 
            this.tabPage14.Controls.Add(this.label88);
            this.tabPage14.Controls.Add(this.PanelServiceMapping);
            this.tabPage14.Controls.Add(this.ChkAllowServiceMapping);
            this.tabPage14.Location = new System.Drawing.Point(4, 22);
            this.tabPage14.Name = "tabPage14";
            this.tabPage14.Size = new System.Drawing.Size(982, 603);
            this.tabPage14.TabIndex = 10;
            this.tabPage14.Text = "Mapování dopravy";
            this.tabPage14.UseVisualStyleBackColor = true;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(13, 14);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(864, 26);
            this.label88.TabIndex = 29;
            this.label88.Text = resources.GetString("label88.Text");
            // 
            // PanelServiceMapping
            // 
            this.PanelServiceMapping.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelServiceMapping.Controls.Add(this.BtnReadShippersServicesForMapping);
            this.PanelServiceMapping.Controls.Add(this.dgvServicesMapping);
            this.PanelServiceMapping.Location = new System.Drawing.Point(3, 88);
            this.PanelServiceMapping.Name = "PanelServiceMapping";
            this.PanelServiceMapping.Size = new System.Drawing.Size(976, 495);
            this.PanelServiceMapping.TabIndex = 28;
            // 
            // BtnReadShippersServicesForMapping
            // 
            this.BtnReadShippersServicesForMapping.Location = new System.Drawing.Point(12, 12);
            this.BtnReadShippersServicesForMapping.Name = "BtnReadShippersServicesForMapping";
            this.BtnReadShippersServicesForMapping.Size = new System.Drawing.Size(165, 23);
            this.BtnReadShippersServicesForMapping.TabIndex = 26;
            this.BtnReadShippersServicesForMapping.Text = "Načíst služby dopravců";
            this.BtnReadShippersServicesForMapping.UseVisualStyleBackColor = true;
            this.BtnReadShippersServicesForMapping.Click += new System.EventHandler(this.BtnReadShippersServicesForMapping_Click);
            // 
            // dgvServicesMapping
            // 
            this.dgvServicesMapping.AllowUserToAddRows = false;
            this.dgvServicesMapping.AllowUserToDeleteRows = false;
            this.dgvServicesMapping.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvServicesMapping.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvServicesMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvServicesMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_shipper_id,
            this.col_shipper,
            this.col_service_id,
            this.col_service,
            this.col_service_place,
            this.col_item_code,
            this.col_service_custom_name,
            this.col_is_active});
            this.dgvServicesMapping.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvServicesMapping.Location = new System.Drawing.Point(12, 41);
            this.dgvServicesMapping.Name = "dgvServicesMapping";
            this.dgvServicesMapping.RowHeadersWidth = 5;
            this.dgvServicesMapping.Size = new System.Drawing.Size(959, 449);
            this.dgvServicesMapping.TabIndex = 25;
            this.dgvServicesMapping.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvServicesMapping_CellValueChanged);
            // 
            // col_shipper_id
            // 
            this.col_shipper_id.HeaderText = "DopravceId";
            this.col_shipper_id.Name = "col_shipper_id";
            this.col_shipper_id.ReadOnly = true;
            this.col_shipper_id.Visible = false;
            this.col_shipper_id.Width = 20;
            // 
            // col_shipper
            // 
            this.col_shipper.HeaderText = "Dopravce";
            this.col_shipper.Name = "col_shipper";
            this.col_shipper.ReadOnly = true;
            // 
            // col_service_id
            // 
            this.col_service_id.HeaderText = "ServiceId";
            this.col_service_id.Name = "col_service_id";
            this.col_service_id.ReadOnly = true;
            this.col_service_id.Visible = false;
            this.col_service_id.Width = 20;
            // 
            // col_service
            // 
            this.col_service.HeaderText = "Služba";
            this.col_service.Name = "col_service";
            this.col_service.ReadOnly = true;
            this.col_service.Width = 200;
            // 
            // col_service_place
            // 
            this.col_service_place.HeaderText = "Kde hledat dopravu";
            this.col_service_place.Name = "col_service_place";
            this.col_service_place.CellTemplate = new DataGridViewKeyComboBoxCell();
            this.col_service_place.ToolTipText = "Vyberte, kde se má tato doprava vyhledat - v názvu dopravce, v položkách dokladu a" +
    "td.";
            this.col_service_place.Width = 140;
            // 
            // col_item_code
            // 
            this.col_item_code.HeaderText = "Názvy/kódy položek";
            this.col_item_code.Name = "col_item_code";
            this.col_item_code.ToolTipText = "Pokud máte dopravu uvedenou v položkách dokladu, zadejte sem název nebo kód polož" +
    "ky s touto dopravou. Můžete zadat i více kódů najednou, kódy oddělte středníkem," +
    " např.: SHPPING25; SHIPPING53";
            this.col_item_code.Width = 210;
            // 
            // col_service_custom_name
            // 
            this.col_service_custom_name.HeaderText = "Názvy dopravy";
            this.col_service_custom_name.Name = "col_service_custom_name";
            this.col_service_custom_name.ToolTipText = "Pokud máte dopravu uvedenou přímo v názvu dopravce v Pohodě, zadejte sem přesný n" +
    "ázev dopravy, který je tam uveden. Můžete zadat i více kódů najednou, kódy odděl" +
    "te středníkem, např.: PPL1; PPL2";
            this.col_service_custom_name.Width = 210;
            // 
            // col_is_active
            // 
            this.col_is_active.FalseValue = "false";
            this.col_is_active.HeaderText = "Použít?";
            this.col_is_active.Name = "col_is_active";
            this.col_is_active.ToolTipText = "Zaškrtněte, pokud chcete používat toto konkrétní mapování";
            this.col_is_active.TrueValue = "true";
            this.col_is_active.Width = 70;
            // 
            // ChkAllowServiceMapping
            // 
            this.ChkAllowServiceMapping.AutoSize = true;
            this.ChkAllowServiceMapping.Location = new System.Drawing.Point(16, 65);
            this.ChkAllowServiceMapping.Name = "ChkAllowServiceMapping";
            this.ChkAllowServiceMapping.Size = new System.Drawing.Size(310, 17);
            this.ChkAllowServiceMapping.TabIndex = 27;
            this.ChkAllowServiceMapping.Text = "Nastavovat služby dopravců podle níže uvedených pravidel";
            this.ChkAllowServiceMapping.UseVisualStyleBackColor = true;
            this.ChkAllowServiceMapping.CheckedChanged += new System.EventHandler(this.ChkAllowServiceMapping_CheckedChanged);
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.ChkUseShippingAddressToFindParcelShop);
            this.tabPage12.Controls.Add(this.ChkUseOrderItemToFindParcelShop);
            this.tabPage12.Controls.Add(this.PanelUseOrderItemToFindParcelShop);
            this.tabPage12.Controls.Add(this.PanelUseShippingAddressToFindParcelShop);
            this.tabPage12.Location = new System.Drawing.Point(4, 22);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(982, 603);
            this.tabPage12.TabIndex = 8;
            this.tabPage12.Text = "Výdejní pobočky";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // ChkUseShippingAddressToFindParcelShop
            // 
            this.ChkUseShippingAddressToFindParcelShop.AutoSize = true;
            this.ChkUseShippingAddressToFindParcelShop.Location = new System.Drawing.Point(6, 498);
            this.ChkUseShippingAddressToFindParcelShop.Name = "ChkUseShippingAddressToFindParcelShop";
            this.ChkUseShippingAddressToFindParcelShop.Size = new System.Drawing.Size(263, 17);
            this.ChkUseShippingAddressToFindParcelShop.TabIndex = 22;
            this.ChkUseShippingAddressToFindParcelShop.Text = "Nastavovat výdejní pobočky podle dodací adresy";
            this.ChkUseShippingAddressToFindParcelShop.UseVisualStyleBackColor = true;
            this.ChkUseShippingAddressToFindParcelShop.CheckedChanged += new System.EventHandler(this.ChkUseShippingAddressToFindParcelShop_CheckedChanged);
            // 
            // ChkUseOrderItemToFindParcelShop
            // 
            this.ChkUseOrderItemToFindParcelShop.AutoSize = true;
            this.ChkUseOrderItemToFindParcelShop.Location = new System.Drawing.Point(9, 7);
            this.ChkUseOrderItemToFindParcelShop.Name = "ChkUseOrderItemToFindParcelShop";
            this.ChkUseOrderItemToFindParcelShop.Size = new System.Drawing.Size(323, 17);
            this.ChkUseOrderItemToFindParcelShop.TabIndex = 19;
            this.ChkUseOrderItemToFindParcelShop.Text = "Nastavovat výdejní pobočky podle adres v položkách dokladů";
            this.ChkUseOrderItemToFindParcelShop.UseVisualStyleBackColor = true;
            this.ChkUseOrderItemToFindParcelShop.CheckedChanged += new System.EventHandler(this.ChkUseOrderItemToFindParcelShop_CheckedChanged);
            // 
            // PanelUseOrderItemToFindParcelShop
            // 
            this.PanelUseOrderItemToFindParcelShop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeSPS);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label192);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeUPS);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label135);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeDHL);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label96);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeSP);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label95);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeCP);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label74);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodePBH);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label75);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeGLS);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label72);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeGeis);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label73);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeDPD);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label70);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodePPL);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label71);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeUlozenka);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label69);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.TxtItemCodeZasilkovna);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label68);
            this.PanelUseOrderItemToFindParcelShop.Controls.Add(this.label76);
            this.PanelUseOrderItemToFindParcelShop.Location = new System.Drawing.Point(7, 25);
            this.PanelUseOrderItemToFindParcelShop.Name = "PanelUseOrderItemToFindParcelShop";
            this.PanelUseOrderItemToFindParcelShop.Size = new System.Drawing.Size(969, 454);
            this.PanelUseOrderItemToFindParcelShop.TabIndex = 18;
            // 
            // TxtItemCodeSPS
            // 
            this.TxtItemCodeSPS.Location = new System.Drawing.Point(236, 325);
            this.TxtItemCodeSPS.Name = "TxtItemCodeSPS";
            this.TxtItemCodeSPS.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeSPS.TabIndex = 58;
            this.toolTip1.SetToolTip(this.TxtItemCodeSPS, resources.GetString("TxtItemCodeSPS.ToolTip"));
            // 
            // label192
            // 
            this.label192.AutoSize = true;
            this.label192.Location = new System.Drawing.Point(9, 331);
            this.label192.Name = "label192";
            this.label192.Size = new System.Drawing.Size(144, 13);
            this.label192.TabIndex = 57;
            this.label192.Text = "Kód/název položky pro SPS:";
            // 
            // TxtItemCodeUPS
            // 
            this.TxtItemCodeUPS.Location = new System.Drawing.Point(236, 423);
            this.TxtItemCodeUPS.Name = "TxtItemCodeUPS";
            this.TxtItemCodeUPS.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeUPS.TabIndex = 52;
            this.toolTip1.SetToolTip(this.TxtItemCodeUPS, "Podle tohoto kódu se program pokusí vyhledat položku dokladu označenou tímto kódem" +
        " v Pohodě, a v položce dokladu zkusí najít adresu výdejní pobočky.");
            this.TxtItemCodeUPS.Visible = false;
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Location = new System.Drawing.Point(8, 427);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(145, 13);
            this.label135.TabIndex = 51;
            this.label135.Text = "Kód/název položky pro UPS:";
            this.label135.Visible = false;
            // 
            // TxtItemCodeDHL
            // 
            this.TxtItemCodeDHL.Location = new System.Drawing.Point(236, 292);
            this.TxtItemCodeDHL.Name = "TxtItemCodeDHL";
            this.TxtItemCodeDHL.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeDHL.TabIndex = 49;
            this.toolTip1.SetToolTip(this.TxtItemCodeDHL, resources.GetString("TxtItemCodeDHL.ToolTip"));
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(8, 298);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(185, 13);
            this.label96.TabIndex = 48;
            this.label96.Text = "Kód/název položky pro DHL Express:";
            // 
            // TxtItemCodeSP
            // 
            this.TxtItemCodeSP.Location = new System.Drawing.Point(236, 391);
            this.TxtItemCodeSP.Name = "TxtItemCodeSP";
            this.TxtItemCodeSP.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeSP.TabIndex = 46;
            this.toolTip1.SetToolTip(this.TxtItemCodeSP, resources.GetString("TxtItemCodeSP.ToolTip"));
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(8, 389);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(176, 26);
            this.label95.TabIndex = 45;
            this.label95.Text = "Kód/název položky pro SP pro\r\nbalík na poštu nebo do BalíkoBOX:";
            // 
            // TxtItemCodeCP
            // 
            this.TxtItemCodeCP.Location = new System.Drawing.Point(236, 357);
            this.TxtItemCodeCP.Name = "TxtItemCodeCP";
            this.TxtItemCodeCP.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeCP.TabIndex = 35;
            this.toolTip1.SetToolTip(this.TxtItemCodeCP, resources.GetString("TxtItemCodeCP.ToolTip"));
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(8, 362);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(198, 13);
            this.label74.TabIndex = 34;
            this.label74.Text = "Kód/název položky pro ČP a Balíkovnu:";
            // 
            // TxtItemCodePBH
            // 
            this.TxtItemCodePBH.Location = new System.Drawing.Point(236, 260);
            this.TxtItemCodePBH.Name = "TxtItemCodePBH";
            this.TxtItemCodePBH.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodePBH.TabIndex = 33;
            this.toolTip1.SetToolTip(this.TxtItemCodePBH, resources.GetString("TxtItemCodePBH.ToolTip"));
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(8, 265);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(202, 13);
            this.label75.TabIndex = 32;
            this.label75.Text = "Kód/název položky pro Poštu bez hranic:";
            // 
            // TxtItemCodeGLS
            // 
            this.TxtItemCodeGLS.Location = new System.Drawing.Point(236, 227);
            this.TxtItemCodeGLS.Name = "TxtItemCodeGLS";
            this.TxtItemCodeGLS.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeGLS.TabIndex = 31;
            this.toolTip1.SetToolTip(this.TxtItemCodeGLS, resources.GetString("TxtItemCodeGLS.ToolTip"));
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(8, 233);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(210, 13);
            this.label72.TabIndex = 30;
            this.label72.Text = "Kód/název položky pro GLS ShopDelivery:";
            // 
            // TxtItemCodeGeis
            // 
            this.TxtItemCodeGeis.Location = new System.Drawing.Point(236, 192);
            this.TxtItemCodeGeis.Name = "TxtItemCodeGeis";
            this.TxtItemCodeGeis.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeGeis.TabIndex = 29;
            this.toolTip1.SetToolTip(this.TxtItemCodeGeis, resources.GetString("TxtItemCodeGeis.ToolTip"));
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(8, 197);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(171, 13);
            this.label73.TabIndex = 28;
            this.label73.Text = "Kód/název položky pro Geis Point:";
            // 
            // TxtItemCodeDPD
            // 
            this.TxtItemCodeDPD.Location = new System.Drawing.Point(236, 161);
            this.TxtItemCodeDPD.Name = "TxtItemCodeDPD";
            this.TxtItemCodeDPD.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeDPD.TabIndex = 27;
            this.toolTip1.SetToolTip(this.TxtItemCodeDPD, resources.GetString("TxtItemCodeDPD.ToolTip"));
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(8, 166);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(182, 13);
            this.label70.TabIndex = 26;
            this.label70.Text = "Kód/název položky pro DPD Pickup:";
            // 
            // TxtItemCodePPL
            // 
            this.TxtItemCodePPL.Location = new System.Drawing.Point(236, 131);
            this.TxtItemCodePPL.Name = "TxtItemCodePPL";
            this.TxtItemCodePPL.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodePPL.TabIndex = 25;
            this.toolTip1.SetToolTip(this.TxtItemCodePPL, resources.GetString("TxtItemCodePPL.ToolTip"));
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(8, 136);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(201, 13);
            this.label71.TabIndex = 24;
            this.label71.Text = "Kód/název položky pro PPL ParcelShop:";
            // 
            // TxtItemCodeUlozenka
            // 
            this.TxtItemCodeUlozenka.Location = new System.Drawing.Point(236, 100);
            this.TxtItemCodeUlozenka.Name = "TxtItemCodeUlozenka";
            this.TxtItemCodeUlozenka.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeUlozenka.TabIndex = 23;
            this.toolTip1.SetToolTip(this.TxtItemCodeUlozenka, resources.GetString("TxtItemCodeUlozenka.ToolTip"));
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(8, 105);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(168, 13);
            this.label69.TabIndex = 22;
            this.label69.Text = "Kód/název položky pro Uloženku:";
            // 
            // TxtItemCodeZasilkovna
            // 
            this.TxtItemCodeZasilkovna.Location = new System.Drawing.Point(236, 71);
            this.TxtItemCodeZasilkovna.Name = "TxtItemCodeZasilkovna";
            this.TxtItemCodeZasilkovna.Size = new System.Drawing.Size(158, 20);
            this.TxtItemCodeZasilkovna.TabIndex = 21;
            this.toolTip1.SetToolTip(this.TxtItemCodeZasilkovna, resources.GetString("TxtItemCodeZasilkovna.ToolTip"));
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(8, 76);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(175, 13);
            this.label68.TabIndex = 20;
            this.label68.Text = "Kód/název položky pro Zásilkovnu:";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(8, 8);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(865, 52);
            this.label76.TabIndex = 19;
            this.label76.Text = resources.GetString("label76.Text");
            // 
            // PanelUseShippingAddressToFindParcelShop
            // 
            this.PanelUseShippingAddressToFindParcelShop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelUseShippingAddressToFindParcelShop.Controls.Add(this.label77);
            this.PanelUseShippingAddressToFindParcelShop.Location = new System.Drawing.Point(4, 516);
            this.PanelUseShippingAddressToFindParcelShop.Name = "PanelUseShippingAddressToFindParcelShop";
            this.PanelUseShippingAddressToFindParcelShop.Size = new System.Drawing.Size(969, 38);
            this.PanelUseShippingAddressToFindParcelShop.TabIndex = 21;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(5, 6);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(937, 26);
            this.label77.TabIndex = 20;
            this.label77.Text = resources.GetString("label77.Text");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.groupBox1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(982, 603);
            this.tabPage3.TabIndex = 4;
            this.tabPage3.Text = "E-maily";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.label136);
            this.groupBox2.Controls.Add(this.TxtEmailCustomHeaders);
            this.groupBox2.Controls.Add(this.TxtEmailBodyHtml);
            this.groupBox2.Controls.Add(this.TxtEmailTestAddress);
            this.groupBox2.Controls.Add(this.BtnEmailTest);
            this.groupBox2.Controls.Add(this.ChkSendMails);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.TxtEmailSubject);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.TxtEmailCC);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.TxtEmailFrom);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Location = new System.Drawing.Point(6, 172);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(970, 425);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Nastavení zpráv:";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(575, 164);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(390, 254);
            this.textBox1.TabIndex = 41;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Location = new System.Drawing.Point(584, 48);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(128, 13);
            this.label136.TabIndex = 40;
            this.label136.Text = "Volitelné hlavičky e-mailů:";
            // 
            // TxtEmailCustomHeaders
            // 
            this.TxtEmailCustomHeaders.Location = new System.Drawing.Point(587, 65);
            this.TxtEmailCustomHeaders.Multiline = true;
            this.TxtEmailCustomHeaders.Name = "TxtEmailCustomHeaders";
            this.TxtEmailCustomHeaders.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TxtEmailCustomHeaders.Size = new System.Drawing.Size(359, 71);
            this.TxtEmailCustomHeaders.TabIndex = 39;
            this.toolTip1.SetToolTip(this.TxtEmailCustomHeaders, resources.GetString("TxtEmailCustomHeaders.ToolTip"));
            // 
            // TxtEmailBodyHtml
            // 
            this.TxtEmailBodyHtml.BodyBackgroundColor = System.Drawing.Color.White;
            this.TxtEmailBodyHtml.BodyHtml = null;
            this.TxtEmailBodyHtml.BodyText = null;
            this.TxtEmailBodyHtml.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtEmailBodyHtml.DocumentText = resources.GetString("TxtEmailBodyHtml.DocumentText");
            this.TxtEmailBodyHtml.EditorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.TxtEmailBodyHtml.EditorForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.TxtEmailBodyHtml.Enabled = false;
            this.TxtEmailBodyHtml.FontSize = LiveSwitch.TextControl.FontSize.Three;
            this.TxtEmailBodyHtml.Html = null;
            this.TxtEmailBodyHtml.Location = new System.Drawing.Point(21, 164);
            this.TxtEmailBodyHtml.Name = "TxtEmailBodyHtml";
            this.TxtEmailBodyHtml.Size = new System.Drawing.Size(544, 223);
            this.TxtEmailBodyHtml.TabIndex = 32;
            // 
            // TxtEmailTestAddress
            // 
            this.TxtEmailTestAddress.Enabled = false;
            this.TxtEmailTestAddress.Location = new System.Drawing.Point(248, 398);
            this.TxtEmailTestAddress.Name = "TxtEmailTestAddress";
            this.TxtEmailTestAddress.ReadOnly = true;
            this.TxtEmailTestAddress.Size = new System.Drawing.Size(317, 20);
            this.TxtEmailTestAddress.TabIndex = 38;
            // 
            // BtnEmailTest
            // 
            this.BtnEmailTest.Enabled = false;
            this.BtnEmailTest.Location = new System.Drawing.Point(21, 396);
            this.BtnEmailTest.Name = "BtnEmailTest";
            this.BtnEmailTest.Size = new System.Drawing.Size(210, 23);
            this.BtnEmailTest.TabIndex = 37;
            this.BtnEmailTest.Text = "Poslat testovací e-mail na adresu:";
            this.BtnEmailTest.UseVisualStyleBackColor = true;
            this.BtnEmailTest.Click += new System.EventHandler(this.BtnEmailtest_Click);
            // 
            // ChkSendMails
            // 
            this.ChkSendMails.AutoSize = true;
            this.ChkSendMails.Location = new System.Drawing.Point(21, 22);
            this.ChkSendMails.Name = "ChkSendMails";
            this.ChkSendMails.Size = new System.Drawing.Size(384, 17);
            this.ChkSendMails.TabIndex = 32;
            this.ChkSendMails.Text = "Po předání dat dopravci odeslat zákazníkům e-mail s informacemi o zásilce.";
            this.ChkSendMails.UseVisualStyleBackColor = true;
            this.ChkSendMails.CheckedChanged += new System.EventHandler(this.ChkSendMails_CheckedChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(18, 148);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(67, 13);
            this.label31.TabIndex = 6;
            this.label31.Text = "Text e-mailu:";
            // 
            // TxtEmailSubject
            // 
            this.TxtEmailSubject.Enabled = false;
            this.TxtEmailSubject.Location = new System.Drawing.Point(21, 116);
            this.TxtEmailSubject.Name = "TxtEmailSubject";
            this.TxtEmailSubject.ReadOnly = true;
            this.TxtEmailSubject.Size = new System.Drawing.Size(544, 20);
            this.TxtEmailSubject.TabIndex = 35;
            this.TxtEmailSubject.Text = "Informace o zásilce %cislo%";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(18, 99);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(86, 13);
            this.label30.TabIndex = 4;
            this.label30.Text = "Předmět e-mailu:";
            // 
            // TxtEmailCC
            // 
            this.TxtEmailCC.Enabled = false;
            this.TxtEmailCC.Location = new System.Drawing.Point(350, 65);
            this.TxtEmailCC.Name = "TxtEmailCC";
            this.TxtEmailCC.ReadOnly = true;
            this.TxtEmailCC.Size = new System.Drawing.Size(215, 20);
            this.TxtEmailCC.TabIndex = 34;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(347, 48);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(158, 13);
            this.label29.TabIndex = 2;
            this.label29.Text = "Kopie e-mailů posílat na adresu:";
            // 
            // TxtEmailFrom
            // 
            this.TxtEmailFrom.Enabled = false;
            this.TxtEmailFrom.Location = new System.Drawing.Point(21, 65);
            this.TxtEmailFrom.Name = "TxtEmailFrom";
            this.TxtEmailFrom.ReadOnly = true;
            this.TxtEmailFrom.Size = new System.Drawing.Size(299, 20);
            this.TxtEmailFrom.TabIndex = 33;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(18, 48);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(159, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "Odesílatel informačních e-mailů:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grpMailAutentifType);
            this.groupBox1.Controls.Add(this.pictureBoxSmtpPass);
            this.groupBox1.Controls.Add(this.TxtSmtpPass);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.TxtSmtpUsername);
            this.groupBox1.Controls.Add(this.TxtSmtpServer);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.TxtSmtpPort);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(970, 160);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nastavení e-mailu:";
            // 
            // grpMailAutentifType
            // 
            this.grpMailAutentifType.Controls.Add(this.radioPass);
            this.grpMailAutentifType.Controls.Add(this.radioMS365);
            this.grpMailAutentifType.Controls.Add(this.radioGoogle);
            this.grpMailAutentifType.Location = new System.Drawing.Point(18, 19);
            this.grpMailAutentifType.Name = "grpMailAutentifType";
            this.grpMailAutentifType.Size = new System.Drawing.Size(590, 38);
            this.grpMailAutentifType.TabIndex = 53;
            this.grpMailAutentifType.TabStop = false;
            this.grpMailAutentifType.Text = "Přihlášení k mailovému serveru";
            // 
            // radioPass
            // 
            this.radioPass.AutoSize = true;
            this.radioPass.Location = new System.Drawing.Point(6, 16);
            this.radioPass.Name = "radioPass";
            this.radioPass.Size = new System.Drawing.Size(165, 17);
            this.radioPass.TabIndex = 2;
            this.radioPass.TabStop = true;
            this.radioPass.Text = "Přes jméno/heslo - pro SMTP";
            this.radioPass.UseVisualStyleBackColor = true;
            this.radioPass.CheckedChanged += new System.EventHandler(this.radioPass_CheckedChanged);
            // 
            // radioMS365
            // 
            this.radioMS365.AutoSize = true;
            this.radioMS365.Location = new System.Drawing.Point(399, 16);
            this.radioMS365.Name = "radioMS365";
            this.radioMS365.Size = new System.Drawing.Size(165, 17);
            this.radioMS365.TabIndex = 1;
            this.radioMS365.TabStop = true;
            this.radioMS365.Text = "Přes M365 účet - pro Outlook";
            this.radioMS365.UseVisualStyleBackColor = true;
            this.radioMS365.CheckedChanged += new System.EventHandler(this.radioMS365_CheckedChanged);
            // 
            // radioGoogle
            // 
            this.radioGoogle.AutoSize = true;
            this.radioGoogle.Location = new System.Drawing.Point(205, 15);
            this.radioGoogle.Name = "radioGoogle";
            this.radioGoogle.Size = new System.Drawing.Size(161, 17);
            this.radioGoogle.TabIndex = 0;
            this.radioGoogle.TabStop = true;
            this.radioGoogle.Text = "Přes Google účet - pro Gmail";
            this.radioGoogle.UseVisualStyleBackColor = true;
            this.radioGoogle.CheckedChanged += new System.EventHandler(this.radioGoogle_CheckedChanged);
            // 
            // pictureBoxSmtpPass
            // 
            this.pictureBoxSmtpPass.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSmtpPass.Image")));
            this.pictureBoxSmtpPass.Location = new System.Drawing.Point(547, 133);
            this.pictureBoxSmtpPass.Name = "pictureBoxSmtpPass";
            this.pictureBoxSmtpPass.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxSmtpPass.TabIndex = 51;
            this.pictureBoxSmtpPass.TabStop = false;
            this.pictureBoxSmtpPass.Visible = false;
            this.pictureBoxSmtpPass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSmtpPass_MouseDown);
            this.pictureBoxSmtpPass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSmtpPass_MouseUp);
            // 
            // TxtSmtpPass
            // 
            this.TxtSmtpPass.Location = new System.Drawing.Point(350, 130);
            this.TxtSmtpPass.Name = "TxtSmtpPass";
            this.TxtSmtpPass.PasswordChar = '*';
            this.TxtSmtpPass.Size = new System.Drawing.Size(215, 20);
            this.TxtSmtpPass.TabIndex = 31;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(15, 68);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(93, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Váš SMTP server:";
            // 
            // TxtSmtpUsername
            // 
            this.TxtSmtpUsername.Location = new System.Drawing.Point(18, 130);
            this.TxtSmtpUsername.Name = "TxtSmtpUsername";
            this.TxtSmtpUsername.Size = new System.Drawing.Size(302, 20);
            this.TxtSmtpUsername.TabIndex = 30;
            // 
            // TxtSmtpServer
            // 
            this.TxtSmtpServer.Location = new System.Drawing.Point(18, 84);
            this.TxtSmtpServer.Name = "TxtSmtpServer";
            this.TxtSmtpServer.Size = new System.Drawing.Size(302, 20);
            this.TxtSmtpServer.TabIndex = 26;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(347, 114);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(143, 13);
            this.label27.TabIndex = 7;
            this.label27.Text = "Přihlášení do e-mailu - heslo:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(347, 68);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(29, 13);
            this.label24.TabIndex = 2;
            this.label24.Text = "Port:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(15, 114);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(146, 13);
            this.label26.TabIndex = 6;
            this.label26.Text = "Přihlášení do e-mailu - jméno:";
            // 
            // TxtSmtpPort
            // 
            this.TxtSmtpPort.Location = new System.Drawing.Point(350, 84);
            this.TxtSmtpPort.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.TxtSmtpPort.Name = "TxtSmtpPort";
            this.TxtSmtpPort.Size = new System.Drawing.Size(87, 20);
            this.TxtSmtpPort.TabIndex = 27;
            this.TxtSmtpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtSmtpPort.Value = new decimal(new int[] {
            587,
            0,
            0,
            0});
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.groupBox3);
            this.tabPage9.Controls.Add(this.groupBox4);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(982, 603);
            this.tabPage9.TabIndex = 5;
            this.tabPage9.Text = "SMS";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ChkSmsUnicode);
            this.groupBox3.Controls.Add(this.LinkLblBulkGateLink);
            this.groupBox3.Controls.Add(this.label48);
            this.groupBox3.Controls.Add(this.TxtSmsSenderNumberIdentification);
            this.groupBox3.Controls.Add(this.label45);
            this.groupBox3.Controls.Add(this.TxtSmsSenderTextIdentification);
            this.groupBox3.Controls.Add(this.label44);
            this.groupBox3.Controls.Add(this.label42);
            this.groupBox3.Controls.Add(this.label33);
            this.groupBox3.Controls.Add(this.CmbSmsSenderIdentification);
            this.groupBox3.Controls.Add(this.TxtSmsAppToken);
            this.groupBox3.Controls.Add(this.TxtSmsAppId);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Location = new System.Drawing.Point(13, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(918, 312);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nastavení odesílání SMS přes BulkGate:";
            // 
            // ChkSmsUnicode
            // 
            this.ChkSmsUnicode.AutoSize = true;
            this.ChkSmsUnicode.Location = new System.Drawing.Point(24, 279);
            this.ChkSmsUnicode.Name = "ChkSmsUnicode";
            this.ChkSmsUnicode.Size = new System.Drawing.Size(144, 17);
            this.ChkSmsUnicode.TabIndex = 41;
            this.ChkSmsUnicode.Text = "Posílat SMS s diakritikou";
            this.toolTip1.SetToolTip(this.ChkSmsUnicode, "Pokud zaškrtnete, budou SMS odesílány s diakritikou.  Může se proto stát, že SMS " +
        "bude rozdělena do více zpráv.\r\nPokud nezaškrtnete, bude diakritika ve zprávě aut" +
        "omaticky odstraněna.");
            this.ChkSmsUnicode.UseVisualStyleBackColor = true;
            // 
            // LinkLblBulkGateLink
            // 
            this.LinkLblBulkGateLink.AutoSize = true;
            this.LinkLblBulkGateLink.Location = new System.Drawing.Point(600, 29);
            this.LinkLblBulkGateLink.Name = "LinkLblBulkGateLink";
            this.LinkLblBulkGateLink.Size = new System.Drawing.Size(186, 13);
            this.LinkLblBulkGateLink.TabIndex = 40;
            this.LinkLblBulkGateLink.TabStop = true;
            this.LinkLblBulkGateLink.Text = "https://portal.bulkgate.com/join/4345";
            this.LinkLblBulkGateLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLblBulkGateLink_LinkClicked);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label48.Location = new System.Drawing.Point(21, 29);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(573, 13);
            this.label48.TabIndex = 39;
            this.label48.Text = "Pro odesílání SMS je využívána spolehlivá česká brána BulkGate.com. Účet si můžet" +
    "e založit zde: ";
            // 
            // TxtSmsSenderNumberIdentification
            // 
            this.TxtSmsSenderNumberIdentification.Location = new System.Drawing.Point(49, 233);
            this.TxtSmsSenderNumberIdentification.Name = "TxtSmsSenderNumberIdentification";
            this.TxtSmsSenderNumberIdentification.Size = new System.Drawing.Size(274, 20);
            this.TxtSmsSenderNumberIdentification.TabIndex = 38;
            this.toolTip1.SetToolTip(this.TxtSmsSenderNumberIdentification, "Číslo v mezinárodním formátu, žádná nula v popředí nebo znaménko “+”. Příklad: 42" +
        "0123456789");
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(46, 217);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(105, 13);
            this.label45.TabIndex = 37;
            this.label45.Text = "Vaše telefonní číslo:";
            // 
            // TxtSmsSenderTextIdentification
            // 
            this.TxtSmsSenderTextIdentification.Location = new System.Drawing.Point(49, 186);
            this.TxtSmsSenderTextIdentification.MaxLength = 11;
            this.TxtSmsSenderTextIdentification.Name = "TxtSmsSenderTextIdentification";
            this.TxtSmsSenderTextIdentification.Size = new System.Drawing.Size(274, 20);
            this.TxtSmsSenderTextIdentification.TabIndex = 36;
            this.toolTip1.SetToolTip(this.TxtSmsSenderTextIdentification, "Text s max. počtem 11 znaků. Příklad: MůjEshop.cz");
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(46, 170);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(97, 13);
            this.label44.TabIndex = 35;
            this.label44.Text = "Textový odesílatel:";
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(350, 114);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(562, 171);
            this.label42.TabIndex = 34;
            this.label42.Text = resources.GetString("label42.Text");
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(18, 114);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(140, 13);
            this.label33.TabIndex = 33;
            this.label33.Text = "Typ identifikace odesílatele:";
            // 
            // CmbSmsSenderIdentification
            // 
            this.CmbSmsSenderIdentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbSmsSenderIdentification.FormattingEnabled = true;
            this.CmbSmsSenderIdentification.Location = new System.Drawing.Point(21, 130);
            this.CmbSmsSenderIdentification.Name = "CmbSmsSenderIdentification";
            this.CmbSmsSenderIdentification.Size = new System.Drawing.Size(302, 21);
            this.CmbSmsSenderIdentification.TabIndex = 32;
            this.CmbSmsSenderIdentification.SelectedIndexChanged += new System.EventHandler(this.CmbSmsSenderIdentification_SelectedIndexChanged);
            // 
            // TxtSmsAppToken
            // 
            this.TxtSmsAppToken.Location = new System.Drawing.Point(353, 79);
            this.TxtSmsAppToken.Name = "TxtSmsAppToken";
            this.TxtSmsAppToken.Size = new System.Drawing.Size(348, 20);
            this.TxtSmsAppToken.TabIndex = 31;
            // 
            // TxtSmsAppId
            // 
            this.TxtSmsAppId.Location = new System.Drawing.Point(21, 79);
            this.TxtSmsAppId.Name = "TxtSmsAppId";
            this.TxtSmsAppId.Size = new System.Drawing.Size(302, 20);
            this.TxtSmsAppId.TabIndex = 30;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(350, 63);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(139, 13);
            this.label36.TabIndex = 7;
            this.label36.Text = "BulkGate Application token:";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(18, 63);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(123, 13);
            this.label43.TabIndex = 6;
            this.label43.Text = "BulkGate Application ID:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox2);
            this.groupBox4.Controls.Add(this.TxtSmsTestNumber);
            this.groupBox4.Controls.Add(this.BtnSmsTest);
            this.groupBox4.Controls.Add(this.ChkSendSmsAfterOrder);
            this.groupBox4.Controls.Add(this.TxtSmsText);
            this.groupBox4.Controls.Add(this.label47);
            this.groupBox4.Location = new System.Drawing.Point(13, 342);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(897, 223);
            this.groupBox4.TabIndex = 42;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Nastavení zpráv:";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Window;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(524, 70);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(367, 123);
            this.textBox2.TabIndex = 42;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            // 
            // TxtSmsTestNumber
            // 
            this.TxtSmsTestNumber.Enabled = false;
            this.TxtSmsTestNumber.Location = new System.Drawing.Point(255, 171);
            this.TxtSmsTestNumber.Name = "TxtSmsTestNumber";
            this.TxtSmsTestNumber.ReadOnly = true;
            this.TxtSmsTestNumber.Size = new System.Drawing.Size(212, 20);
            this.TxtSmsTestNumber.TabIndex = 38;
            this.toolTip1.SetToolTip(this.TxtSmsTestNumber, "Číslo v mezinárodním formátu, žádná nula v popředí nebo znaménko “+”. Příklad: 42" +
        "0123456789");
            // 
            // BtnSmsTest
            // 
            this.BtnSmsTest.Enabled = false;
            this.BtnSmsTest.Location = new System.Drawing.Point(19, 171);
            this.BtnSmsTest.Name = "BtnSmsTest";
            this.BtnSmsTest.Size = new System.Drawing.Size(213, 23);
            this.BtnSmsTest.TabIndex = 37;
            this.BtnSmsTest.Text = "Poslat testovací SMS na číslo:";
            this.BtnSmsTest.UseVisualStyleBackColor = true;
            this.BtnSmsTest.Click += new System.EventHandler(this.BtnSMSTest_Click);
            // 
            // ChkSendSmsAfterOrder
            // 
            this.ChkSendSmsAfterOrder.AutoSize = true;
            this.ChkSendSmsAfterOrder.Location = new System.Drawing.Point(21, 25);
            this.ChkSendSmsAfterOrder.Name = "ChkSendSmsAfterOrder";
            this.ChkSendSmsAfterOrder.Size = new System.Drawing.Size(380, 17);
            this.ChkSendSmsAfterOrder.TabIndex = 32;
            this.ChkSendSmsAfterOrder.Text = "Po předání dat dopravci odeslat zákazníkům SMS s informacemi o zásilce.";
            this.ChkSendSmsAfterOrder.UseVisualStyleBackColor = true;
            this.ChkSendSmsAfterOrder.CheckedChanged += new System.EventHandler(this.ChkSendSmsAfterOrder_CheckedChanged);
            // 
            // TxtSmsText
            // 
            this.TxtSmsText.Enabled = false;
            this.TxtSmsText.Location = new System.Drawing.Point(21, 70);
            this.TxtSmsText.MaxLength = 160;
            this.TxtSmsText.Multiline = true;
            this.TxtSmsText.Name = "TxtSmsText";
            this.TxtSmsText.ReadOnly = true;
            this.TxtSmsText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TxtSmsText.Size = new System.Drawing.Size(446, 82);
            this.TxtSmsText.TabIndex = 36;
            this.TxtSmsText.Text = "Vážený zákazníku,\r\nzasíláme Vám zásilku číslo %cislo%.\r\nDopravce je %dopravce%.\r\nDo" +
    "bírka je %dobirka%.\r\nDěkujeme, firma XY s.r.o.";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(18, 54);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(33, 13);
            this.label47.TabIndex = 6;
            this.label47.Text = "SMS:";
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.LinkLblActualSettingsDbFile);
            this.tabPage10.Controls.Add(this.label15);
            this.tabPage10.Controls.Add(this.groupBox48);
            this.tabPage10.Controls.Add(this.GrpUsers);
            this.tabPage10.Controls.Add(this.groupBox45);
            this.tabPage10.Controls.Add(this.groupBox32);
            this.tabPage10.Controls.Add(this.BtnSettingsColor);
            this.tabPage10.Controls.Add(this.lblActualSettingsName);
            this.tabPage10.Controls.Add(this.label56);
            this.tabPage10.Controls.Add(this.BtnReadSettings);
            this.tabPage10.Controls.Add(this.label54);
            this.tabPage10.Controls.Add(this.label52);
            this.tabPage10.Controls.Add(this.TxtDefaultSettingsName);
            this.tabPage10.Controls.Add(this.BtnSetDefaultSettitngs);
            this.tabPage10.Controls.Add(this.BtnDeleteSettings);
            this.tabPage10.Controls.Add(this.label51);
            this.tabPage10.Controls.Add(this.BtnSaveSettings);
            this.tabPage10.Controls.Add(this.txtSettingsName);
            this.tabPage10.Controls.Add(this.lstSettingList);
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(982, 603);
            this.tabPage10.TabIndex = 6;
            this.tabPage10.Text = "Profily";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // LinkLblActualSettingsDbFile
            // 
            this.LinkLblActualSettingsDbFile.AutoSize = true;
            this.LinkLblActualSettingsDbFile.Location = new System.Drawing.Point(106, 55);
            this.LinkLblActualSettingsDbFile.Name = "LinkLblActualSettingsDbFile";
            this.LinkLblActualSettingsDbFile.Size = new System.Drawing.Size(10, 13);
            this.LinkLblActualSettingsDbFile.TabIndex = 123;
            this.LinkLblActualSettingsDbFile.TabStop = true;
            this.LinkLblActualSettingsDbFile.Text = "-";
            this.toolTip1.SetToolTip(this.LinkLblActualSettingsDbFile, "Kliknutím otevřete složku s nastavením");
            this.LinkLblActualSettingsDbFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLblActualSettingsDbFile_LinkClicked);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label15.Location = new System.Drawing.Point(7, 56);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(102, 13);
            this.label15.TabIndex = 54;
            this.label15.Text = "Aktuání nastavení: ";
            // 
            // groupBox48
            // 
            this.groupBox48.Controls.Add(this.button6);
            this.groupBox48.Controls.Add(this.label22);
            this.groupBox48.Location = new System.Drawing.Point(4, 505);
            this.groupBox48.Name = "groupBox48";
            this.groupBox48.Size = new System.Drawing.Size(406, 80);
            this.groupBox48.TabIndex = 52;
            this.groupBox48.TabStop = false;
            this.groupBox48.Text = "Oprava databáze";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(12, 50);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(165, 23);
            this.button6.TabIndex = 20;
            this.button6.TabStop = false;
            this.button6.Text = "Opravit databázi s nastavením";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(355, 26);
            this.label22.TabIndex = 18;
            this.label22.Text = "Pokud nastavení hlásí nějaké chyby (index je mimo hranice pole, \r\ndaný klíč není k" +
    " dispozici atd.), tak zkuste databázi s nastavením opravit.";
            // 
            // GrpUsers
            // 
            this.GrpUsers.Controls.Add(this.label287);
            this.GrpUsers.Controls.Add(this.label286);
            this.GrpUsers.Controls.Add(this.TxtUsersList);
            this.GrpUsers.Controls.Add(this.ChkUsersShowUserDialog);
            this.GrpUsers.Location = new System.Drawing.Point(454, 280);
            this.GrpUsers.Name = "GrpUsers";
            this.GrpUsers.Size = new System.Drawing.Size(WM_MOUSEWHEEL, 256);
            this.GrpUsers.TabIndex = 51;
            this.GrpUsers.TabStop = false;
            this.GrpUsers.Text = "Uživatelé - společné nastavené pro všechny profily";
            // 
            // label287
            // 
            this.label287.AutoSize = true;
            this.label287.Location = new System.Drawing.Point(292, 16);
            this.label287.Name = "label287";
            this.label287.Size = new System.Drawing.Size(125, 13);
            this.label287.TabIndex = 14;
            this.label287.Text = "Maximum je 24 uživatelů.";
            // 
            // label286
            // 
            this.label286.AutoSize = true;
            this.label286.Location = new System.Drawing.Point(6, 17);
            this.label286.Name = "label286";
            this.label286.Size = new System.Drawing.Size(251, 13);
            this.label286.TabIndex = 13;
            this.label286.Text = "Seznam uživatelů ve formátu: Jméno Příjmení [kód]";
            // 
            // TxtUsersList
            // 
            this.TxtUsersList.Location = new System.Drawing.Point(8, 32);
            this.TxtUsersList.Multiline = true;
            this.TxtUsersList.Name = "TxtUsersList";
            this.TxtUsersList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TxtUsersList.Size = new System.Drawing.Size(406, 183);
            this.TxtUsersList.TabIndex = 11;
            this.toolTip1.SetToolTip(this.TxtUsersList, "Každý uživatel na jednu řádku");
            // 
            // ChkUsersShowUserDialog
            // 
            this.ChkUsersShowUserDialog.AutoSize = true;
            this.ChkUsersShowUserDialog.Location = new System.Drawing.Point(9, 225);
            this.ChkUsersShowUserDialog.Name = "ChkUsersShowUserDialog";
            this.ChkUsersShowUserDialog.Size = new System.Drawing.Size(412, 17);
            this.ChkUsersShowUserDialog.TabIndex = 2;
            this.ChkUsersShowUserDialog.Text = "Po napípnutí dokladu čtečkou čárových kódů zobrazit dialog s výběrem uživatelů";
            this.ChkUsersShowUserDialog.UseVisualStyleBackColor = true;
            this.ChkUsersShowUserDialog.CheckedChanged += new System.EventHandler(this.ChkUsersShowUserDialog_CheckedChanged);
            // 
            // groupBox45
            // 
            this.groupBox45.Controls.Add(this.label278);
            this.groupBox45.Controls.Add(this.ChkCheckLabelsInManyProfiles);
            this.groupBox45.Location = new System.Drawing.Point(454, 150);
            this.groupBox45.Name = "groupBox45";
            this.groupBox45.Size = new System.Drawing.Size(WM_MOUSEWHEEL, 117);
            this.groupBox45.TabIndex = 50;
            this.groupBox45.TabStop = false;
            this.groupBox45.Text = "Další nastavení pro práci s více profily";
            // 
            // label278
            // 
            this.label278.Location = new System.Drawing.Point(3, 40);
            this.label278.Name = "label278";
            this.label278.Size = new System.Drawing.Size(519, 75);
            this.label278.TabIndex = 28;
            this.label278.Text = resources.GetString("label278.Text");
            // 
            // ChkCheckLabelsInManyProfiles
            // 
            this.ChkCheckLabelsInManyProfiles.AutoSize = true;
            this.ChkCheckLabelsInManyProfiles.Location = new System.Drawing.Point(6, 20);
            this.ChkCheckLabelsInManyProfiles.Name = "ChkCheckLabelsInManyProfiles";
            this.ChkCheckLabelsInManyProfiles.Size = new System.Drawing.Size(376, 17);
            this.ChkCheckLabelsInManyProfiles.TabIndex = 1;
            this.ChkCheckLabelsInManyProfiles.Text = "Hlídat vytváření štítků a odesílání dat dopravcům v rámci různých profilů.\r\n";
            this.ChkCheckLabelsInManyProfiles.UseVisualStyleBackColor = true;
            // 
            // groupBox32
            // 
            this.groupBox32.Controls.Add(this.label229);
            this.groupBox32.Controls.Add(this.BtnLoadSettingsFromFile);
            this.groupBox32.Controls.Add(this.BtnSaveSettingsToFile);
            this.groupBox32.Location = new System.Drawing.Point(7, 387);
            this.groupBox32.Name = "groupBox32";
            this.groupBox32.Size = new System.Drawing.Size(403, 101);
            this.groupBox32.TabIndex = 27;
            this.groupBox32.TabStop = false;
            this.groupBox32.Text = "Přenos nastavení na jiný PC";
            // 
            // label229
            // 
            this.label229.Location = new System.Drawing.Point(6, 16);
            this.label229.Name = "label229";
            this.label229.Size = new System.Drawing.Size(375, 44);
            this.label229.TabIndex = 27;
            this.label229.Text = "Zde můžete uložit veškeré aktuální nastavení ze všech profilů do souboru, přenést " +
    "nastavení na jiný PC a nahrát nastavení do jiného balíkobotu. \r\nVždy se uloží a " +
    "nahrajou všechny profily najednou.";
            // 
            // BtnLoadSettingsFromFile
            // 
            this.BtnLoadSettingsFromFile.Location = new System.Drawing.Point(207, 72);
            this.BtnLoadSettingsFromFile.Name = "BtnLoadSettingsFromFile";
            this.BtnLoadSettingsFromFile.Size = new System.Drawing.Size(174, 23);
            this.BtnLoadSettingsFromFile.TabIndex = 26;
            this.BtnLoadSettingsFromFile.Text = "Načíst nastavení ze souboru";
            this.toolTip1.SetToolTip(this.BtnLoadSettingsFromFile, resources.GetString("BtnLoadSettingsFromFile.ToolTip"));
            this.BtnLoadSettingsFromFile.UseVisualStyleBackColor = true;
            this.BtnLoadSettingsFromFile.Click += new System.EventHandler(this.BtnLoadSettingsFromFile_Click);
            // 
            // BtnSaveSettingsToFile
            // 
            this.BtnSaveSettingsToFile.Location = new System.Drawing.Point(6, 72);
            this.BtnSaveSettingsToFile.Name = "BtnSaveSettingsToFile";
            this.BtnSaveSettingsToFile.Size = new System.Drawing.Size(174, 23);
            this.BtnSaveSettingsToFile.TabIndex = 25;
            this.BtnSaveSettingsToFile.Text = "Uložit nastavení do souboru";
            this.toolTip1.SetToolTip(this.BtnSaveSettingsToFile, resources.GetString("BtnSaveSettingsToFile.ToolTip"));
            this.BtnSaveSettingsToFile.UseVisualStyleBackColor = true;
            this.BtnSaveSettingsToFile.Click += new System.EventHandler(this.BtnSaveSettingsToFIle_Click);
            // 
            // BtnSettingsColor
            // 
            this.BtnSettingsColor.Location = new System.Drawing.Point(7, 101);
            this.BtnSettingsColor.Name = "BtnSettingsColor";
            this.BtnSettingsColor.Size = new System.Drawing.Size(236, 23);
            this.BtnSettingsColor.TabIndex = 24;
            this.BtnSettingsColor.Text = "Vybrat barvu pro aktuální profil";
            this.toolTip1.SetToolTip(this.BtnSettingsColor, "Vybere a nastaví barvu pro aktuální profil");
            this.BtnSettingsColor.UseVisualStyleBackColor = true;
            this.BtnSettingsColor.Click += new System.EventHandler(this.BtnSettingsColor_Click);
            // 
            // lblActualSettingsName
            // 
            this.lblActualSettingsName.AutoSize = true;
            this.lblActualSettingsName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblActualSettingsName.Location = new System.Drawing.Point(105, 81);
            this.lblActualSettingsName.Name = "lblActualSettingsName";
            this.lblActualSettingsName.Size = new System.Drawing.Size(31, 13);
            this.lblActualSettingsName.TabIndex = 22;
            this.lblActualSettingsName.Text = "------";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label56.Location = new System.Drawing.Point(7, 81);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(92, 13);
            this.label56.TabIndex = 21;
            this.label56.Text = "Aktuání profil: ";
            // 
            // BtnReadSettings
            // 
            this.BtnReadSettings.Location = new System.Drawing.Point(271, 232);
            this.BtnReadSettings.Name = "BtnReadSettings";
        }
    }
}
