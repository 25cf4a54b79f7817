/*
 * Lays out several carrier tabs, nesting date, time, notification and service fields into group
 * boxes and sub-tabs.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class OptionsDialog : Form
    {
        
        /// <summary>
        /// The header cell style is created up front and applied later to the shipment data grid.
        /// </summary>
        private void InitializeComponentPart10()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox22.Controls.Add(this.TxtOptionsRabenB2APickupTimeFrom);
            this.groupBox22.Controls.Add(this.label139);
            this.groupBox22.Controls.Add(this.TxtOptionsRabenB2APickupTimeTo);
            this.groupBox22.Controls.Add(this.label140);
            this.groupBox22.Controls.Add(this.label141);
            this.groupBox22.Controls.Add(this.TxtOptionsRabenB2APickupDate);
            this.groupBox22.Location = new System.Drawing.Point(461, 7);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(441, 74);
            this.groupBox22.TabIndex = 113;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Parametry pro B2A zásilky";
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Location = new System.Drawing.Point(248, 49);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(22, 13);
            this.label139.TabIndex = 61;
            this.label139.Text = "do:";
            // 
            // label140
            // 
            this.label140.AutoSize = true;
            this.label140.Location = new System.Drawing.Point(5, 49);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(152, 13);
            this.label140.TabIndex = 59;
            this.label140.Text = "Zásilku vyzvednout v čase od:\r\n";
            // 
            // label141
            // 
            this.label141.AutoSize = true;
            this.label141.Location = new System.Drawing.Point(5, 20);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(184, 13);
            this.label141.TabIndex = 51;
            this.label141.Text = "Datum plánované realizace přepravy:";
            // 
            // CmbOptionsRabenServices
            // 
            this.CmbOptionsRabenServices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsRabenServices.DropDownWidth = 300;
            this.CmbOptionsRabenServices.FormattingEnabled = true;
            this.CmbOptionsRabenServices.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.CmbOptionsRabenServices.Location = new System.Drawing.Point(133, 211);
            this.CmbOptionsRabenServices.Name = "CmbOptionsRabenServices";
            this.CmbOptionsRabenServices.Size = new System.Drawing.Size(312, 21);
            this.CmbOptionsRabenServices.TabIndex = 112;
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(10, 214);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(94, 13);
            this.label86.TabIndex = 111;
            this.label86.Text = "Doplňkové služby:";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.TxtOptionsRabenDeliveryTimeFrom);
            this.groupBox12.Controls.Add(this.label89);
            this.groupBox12.Controls.Add(this.TxtOptionsRabenDeliveryDate);
            this.groupBox12.Controls.Add(this.TxtOptionsRabenDeliveryTimeTo);
            this.groupBox12.Controls.Add(this.label90);
            this.groupBox12.Controls.Add(this.label91);
            this.groupBox12.Location = new System.Drawing.Point(5, 165);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(440, 38);
            this.groupBox12.TabIndex = 110;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Doručení zásilky";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(329, 16);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(22, 13);
            this.label89.TabIndex = 57;
            this.label89.Text = "do:";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(6, 17);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(65, 13);
            this.label90.TabIndex = 53;
            this.label90.Text = "Doručit dne:\r\n";
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(223, 16);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(22, 13);
            this.label91.TabIndex = 55;
            this.label91.Text = "od:\r\n";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.TxtOptionsRabenPickupTimeFrom);
            this.groupBox13.Controls.Add(this.label92);
            this.groupBox13.Controls.Add(this.TxtOptionsRabenPickupDate);
            this.groupBox13.Controls.Add(this.TxtOptionsRabenPickupTimeTo);
            this.groupBox13.Controls.Add(this.label93);
            this.groupBox13.Controls.Add(this.label94);
            this.groupBox13.Location = new System.Drawing.Point(5, 121);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(440, 41);
            this.groupBox13.TabIndex = 109;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Vyzvednutí zásilky";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(329, 18);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(22, 13);
            this.label92.TabIndex = 57;
            this.label92.Text = "do:";
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(6, 17);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(87, 13);
            this.label93.TabIndex = 53;
            this.label93.Text = "Vyzvednout dne:\r\n";
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(224, 17);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(22, 13);
            this.label94.TabIndex = 55;
            this.label94.Text = "od:\r\n";
            // 
            // TxtOptionsRaben_WRAP_BACK_COUNT
            // 
            this.TxtOptionsRaben_WRAP_BACK_COUNT.Location = new System.Drawing.Point(134, 38);
            this.TxtOptionsRaben_WRAP_BACK_COUNT.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.TxtOptionsRaben_WRAP_BACK_COUNT.Name = "TxtOptionsRaben_WRAP_BACK_COUNT";
            this.TxtOptionsRaben_WRAP_BACK_COUNT.Size = new System.Drawing.Size(74, 20);
            this.TxtOptionsRaben_WRAP_BACK_COUNT.TabIndex = 108;
            this.TxtOptionsRaben_WRAP_BACK_COUNT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(10, 40);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(111, 13);
            this.label88.TabIndex = 107;
            this.label88.Text = "Počet vratných obalů:";
            // 
            // CmbOptionsRabenTermsOfTrade
            // 
            this.CmbOptionsRabenTermsOfTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsRabenTermsOfTrade.DropDownWidth = 300;
            this.CmbOptionsRabenTermsOfTrade.FormattingEnabled = true;
            this.CmbOptionsRabenTermsOfTrade.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.CmbOptionsRabenTermsOfTrade.Location = new System.Drawing.Point(133, 10);
            this.CmbOptionsRabenTermsOfTrade.Name = "CmbOptionsRabenTermsOfTrade";
            this.CmbOptionsRabenTermsOfTrade.Size = new System.Drawing.Size(312, 21);
            this.CmbOptionsRabenTermsOfTrade.TabIndex = 106;
            // 
            // TxtOptionsRabenContent
            // 
            this.TxtOptionsRabenContent.Location = new System.Drawing.Point(133, 95);
            this.TxtOptionsRabenContent.MaxLength = 70;
            this.TxtOptionsRabenContent.Multiline = true;
            this.TxtOptionsRabenContent.Name = "TxtOptionsRabenContent";
            this.TxtOptionsRabenContent.Size = new System.Drawing.Size(312, 20);
            this.TxtOptionsRabenContent.TabIndex = 103;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(9, 97);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(108, 13);
            this.label85.TabIndex = 102;
            this.label85.Text = "Popis obsahu zásilky:";
            // 
            // ChkOptionsRabenEmailNotif
            // 
            this.ChkOptionsRabenEmailNotif.AutoSize = true;
            this.ChkOptionsRabenEmailNotif.Location = new System.Drawing.Point(12, 69);
            this.ChkOptionsRabenEmailNotif.Name = "ChkOptionsRabenEmailNotif";
            this.ChkOptionsRabenEmailNotif.Size = new System.Drawing.Size(121, 17);
            this.ChkOptionsRabenEmailNotif.TabIndex = 99;
            this.ChkOptionsRabenEmailNotif.Tag = "40";
            this.ChkOptionsRabenEmailNotif.Text = "E-mailová notifikace";
            this.ChkOptionsRabenEmailNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenSmsNotif
            // 
            this.ChkOptionsRabenSmsNotif.AutoSize = true;
            this.ChkOptionsRabenSmsNotif.Location = new System.Drawing.Point(155, 69);
            this.ChkOptionsRabenSmsNotif.Name = "ChkOptionsRabenSmsNotif";
            this.ChkOptionsRabenSmsNotif.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsRabenSmsNotif.TabIndex = 98;
            this.ChkOptionsRabenSmsNotif.Tag = "40";
            this.ChkOptionsRabenSmsNotif.Text = "SMS avízo";
            this.ChkOptionsRabenSmsNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenPhoneDeliveryNotif
            // 
            this.ChkOptionsRabenPhoneDeliveryNotif.AutoSize = true;
            this.ChkOptionsRabenPhoneDeliveryNotif.Location = new System.Drawing.Point(243, 40);
            this.ChkOptionsRabenPhoneDeliveryNotif.Name = "ChkOptionsRabenPhoneDeliveryNotif";
            this.ChkOptionsRabenPhoneDeliveryNotif.Size = new System.Drawing.Size(204, 17);
            this.ChkOptionsRabenPhoneDeliveryNotif.TabIndex = 97;
            this.ChkOptionsRabenPhoneDeliveryNotif.Tag = "40";
            this.ChkOptionsRabenPhoneDeliveryNotif.Text = "Volání před doručením (ADV service)";
            this.ChkOptionsRabenPhoneDeliveryNotif.UseVisualStyleBackColor = true;
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(9, 13);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(108, 13);
            this.label87.TabIndex = 96;
            this.label87.Text = "Obchodní podmínky:";
            // 
            // LblOptionsRabenNoteInvoice
            // 
            this.LblOptionsRabenNoteInvoice.AutoSize = true;
            this.LblOptionsRabenNoteInvoice.Location = new System.Drawing.Point(11, 266);
            this.LblOptionsRabenNoteInvoice.Name = "LblOptionsRabenNoteInvoice";
            this.LblOptionsRabenNoteInvoice.Size = new System.Drawing.Size(111, 13);
            this.LblOptionsRabenNoteInvoice.TabIndex = 0;
            this.LblOptionsRabenNoteInvoice.Text = "Poznámka na fakturu:";
            // 
            // spring
            // 
            this.spring.Controls.Add(this.label97);
            this.spring.Controls.Add(this.GrdOptionsSpringContent);
            this.spring.Controls.Add(this.TxtOptionsSpringShipperVat);
            this.spring.Controls.Add(this.TxtOptionsSpringEori);
            this.spring.Controls.Add(this.LblOptionsSpringEori);
            this.spring.Controls.Add(this.TxtOptionsSpringEuEori);
            this.spring.Controls.Add(this.LblOptionsSpringEuEori);
            this.spring.Controls.Add(this.TxtOptionsSpringGbEori);
            this.spring.Controls.Add(this.LblOptionsSpringGbEori);
            this.spring.Controls.Add(this.TxtOptionsSpringDeliveryCosts);
            this.spring.Controls.Add(this.LblOptionsSpringDeliveryCosts);
            this.spring.Controls.Add(this.label96);
            this.spring.Controls.Add(this.TxtOptionsSpringContent);
            this.spring.Controls.Add(this.label95);
            this.spring.Controls.Add(this.ChkOptionsSpringReturnFinalCarrierId);
            this.spring.Controls.Add(this.CmbOptionsSpringTermsOfTrade);
            this.spring.Controls.Add(this.label84);
            this.spring.Location = new System.Drawing.Point(4, 22);
            this.spring.Name = "spring";
            this.spring.Size = new System.Drawing.Size(908, 309);
            this.spring.TabIndex = 24;
            this.spring.Text = "Spring";
            this.spring.UseVisualStyleBackColor = true;
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(1, 121);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(77, 13);
            this.label97.TabIndex = 115;
            this.label97.Text = "Data o zásilce:";
            // 
            // GrdOptionsSpringContent
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdOptionsSpringContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.GrdOptionsSpringContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdOptionsSpringContent.Location = new System.Drawing.Point(6, 137);
            this.GrdOptionsSpringContent.MultiSelect = false;
            this.GrdOptionsSpringContent.Name = "GrdOptionsSpringContent";
            this.GrdOptionsSpringContent.RowHeadersWidth = 20;
            this.GrdOptionsSpringContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GrdOptionsSpringContent.Size = new System.Drawing.Size(901, 164);
            this.GrdOptionsSpringContent.TabIndex = 114;
            // 
            // TxtOptionsSpringShipperVat
            // 
            this.TxtOptionsSpringShipperVat.Location = new System.Drawing.Point(606, 52);
            this.TxtOptionsSpringShipperVat.MaxLength = 70;
            this.TxtOptionsSpringShipperVat.Multiline = true;
            this.TxtOptionsSpringShipperVat.Name = "TxtOptionsSpringShipperVat";
            this.TxtOptionsSpringShipperVat.Size = new System.Drawing.Size(208, 20);
            this.TxtOptionsSpringShipperVat.TabIndex = 113;
            // 
            // LblOptionsSpringEori
            // 
            this.LblOptionsSpringEori.AutoSize = true;
            this.LblOptionsSpringEori.Location = new System.Drawing.Point(14, 88);
            this.LblOptionsSpringEori.Name = "LblOptionsSpringEori";
            this.LblOptionsSpringEori.Size = new System.Drawing.Size(36, 13);
            this.LblOptionsSpringEori.TabIndex = 0;
            this.LblOptionsSpringEori.Text = "EORI:";
            // 
            // LblOptionsSpringEuEori
            // 
            this.LblOptionsSpringEuEori.AutoSize = true;
            this.LblOptionsSpringEuEori.Location = new System.Drawing.Point(186, 88);
            this.LblOptionsSpringEuEori.Name = "LblOptionsSpringEuEori";
            this.LblOptionsSpringEuEori.Size = new System.Drawing.Size(54, 13);
            this.LblOptionsSpringEuEori.TabIndex = 0;
            this.LblOptionsSpringEuEori.Text = "EU EORI:";
            // 
            // LblOptionsSpringGbEori
            // 
            this.LblOptionsSpringGbEori.AutoSize = true;
            this.LblOptionsSpringGbEori.Location = new System.Drawing.Point(374, 88);
            this.LblOptionsSpringGbEori.Name = "LblOptionsSpringGbEori";
            this.LblOptionsSpringGbEori.Size = new System.Drawing.Size(54, 13);
            this.LblOptionsSpringGbEori.TabIndex = 0;
            this.LblOptionsSpringGbEori.Text = "UK EORI:";
            // 
            // LblOptionsSpringDeliveryCosts
            // 
            this.LblOptionsSpringDeliveryCosts.AutoSize = true;
            this.LblOptionsSpringDeliveryCosts.Location = new System.Drawing.Point(566, 88);
            this.LblOptionsSpringDeliveryCosts.Name = "LblOptionsSpringDeliveryCosts";
            this.LblOptionsSpringDeliveryCosts.Size = new System.Drawing.Size(170, 13);
            this.LblOptionsSpringDeliveryCosts.TabIndex = 0;
            this.LblOptionsSpringDeliveryCosts.Text = "Cena dopravy hrazená příjemcem:";
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(428, 54);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(172, 13);
            this.label96.TabIndex = 112;
            this.label96.Text = "Identifikační číslo plátce přepravy:";
            // 
            // TxtOptionsSpringContent
            // 
            this.TxtOptionsSpringContent.Location = new System.Drawing.Point(138, 50);
            this.TxtOptionsSpringContent.MaxLength = 70;
            this.TxtOptionsSpringContent.Multiline = true;
            this.TxtOptionsSpringContent.Name = "TxtOptionsSpringContent";
            this.TxtOptionsSpringContent.Size = new System.Drawing.Size(262, 20);
            this.TxtOptionsSpringContent.TabIndex = 111;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(14, 52);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(108, 13);
            this.label95.TabIndex = 110;
            this.label95.Text = "Popis obsahu zásilky:";
            // 
            // CmbOptionsSpringTermsOfTrade
            // 
            this.CmbOptionsSpringTermsOfTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsSpringTermsOfTrade.DropDownWidth = 300;
            this.CmbOptionsSpringTermsOfTrade.FormattingEnabled = true;
            this.CmbOptionsSpringTermsOfTrade.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.CmbOptionsSpringTermsOfTrade.Location = new System.Drawing.Point(138, 16);
            this.CmbOptionsSpringTermsOfTrade.Name = "CmbOptionsSpringTermsOfTrade";
            this.CmbOptionsSpringTermsOfTrade.Size = new System.Drawing.Size(262, 21);
            this.CmbOptionsSpringTermsOfTrade.TabIndex = 108;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(14, 19);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(108, 13);
            this.label84.TabIndex = 107;
            this.label84.Text = "Obchodní podmínky:";
            // 
            // dhlfreightec
            // 
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightService1);
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightECDelInsurance);
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightECPieceNumbers);
            this.dhlfreightec.Controls.Add(this.ChkOptionsDHLFreightECADRService);
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightECAppDisp);
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightECComfortService);
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightECDeliveryManipulationLift);
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightECPickupManipulationLift);
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightECDeliveryManipulationCart);
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightECPickupManipulationCart);
            this.dhlfreightec.Controls.Add(this.TxtOptionsDHLFreightECWrapBackCount);
            this.dhlfreightec.Controls.Add(this.label121);
            this.dhlfreightec.Controls.Add(this.ChkOptionDHLFreightECDelExwork);
            this.dhlfreightec.Controls.Add(this.label120);
            this.dhlfreightec.Controls.Add(this.CmbOptionsDHLFreightECTermsOfTrade);
            this.dhlfreightec.Location = new System.Drawing.Point(4, 22);
            this.dhlfreightec.Name = "dhlfreightec";
            this.dhlfreightec.Size = new System.Drawing.Size(908, 309);
            this.dhlfreightec.TabIndex = 26;
            this.dhlfreightec.Text = "DHL Freight EC";
            this.dhlfreightec.UseVisualStyleBackColor = true;
            // 
            // ChkOptionDHLFreightService1
            // 
            this.ChkOptionDHLFreightService1.AutoSize = true;
            this.ChkOptionDHLFreightService1.Location = new System.Drawing.Point(212, 90);
            this.ChkOptionDHLFreightService1.Name = "ChkOptionDHLFreightService1";
            this.ChkOptionDHLFreightService1.Size = new System.Drawing.Size(96, 17);
            this.ChkOptionDHLFreightService1.TabIndex = 126;
            this.ChkOptionDHLFreightService1.Tag = "40";
            this.ChkOptionDHLFreightService1.Text = "1 - Nestohovat";
            this.ChkOptionDHLFreightService1.UseVisualStyleBackColor = true;
            // 
            // ChkOptionDHLFreightECAppDisp
            // 
            this.ChkOptionDHLFreightECAppDisp.AutoSize = true;
            this.ChkOptionDHLFreightECAppDisp.Location = new System.Drawing.Point(212, 197);
            this.ChkOptionDHLFreightECAppDisp.Name = "ChkOptionDHLFreightECAppDisp";
            this.ChkOptionDHLFreightECAppDisp.Size = new System.Drawing.Size(181, 17);
            this.ChkOptionDHLFreightECAppDisp.TabIndex = 125;
            this.ChkOptionDHLFreightECAppDisp.Tag = "40";
            this.ChkOptionDHLFreightECAppDisp.Text = "Služba odvoz starého spotřebiče";
            this.ChkOptionDHLFreightECAppDisp.UseVisualStyleBackColor = true;
            // 
            // ChkOptionDHLFreightECComfortService
            // 
            this.ChkOptionDHLFreightECComfortService.AutoSize = true;
            this.ChkOptionDHLFreightECComfortService.Location = new System.Drawing.Point(21, 197);
            this.ChkOptionDHLFreightECComfortService.Name = "ChkOptionDHLFreightECComfortService";
            this.ChkOptionDHLFreightECComfortService.Size = new System.Drawing.Size(155, 17);
            this.ChkOptionDHLFreightECComfortService.TabIndex = 124;
            this.ChkOptionDHLFreightECComfortService.Tag = "40";
            this.ChkOptionDHLFreightECComfortService.Text = "Služba výnos do poschodí ";
            this.ChkOptionDHLFreightECComfortService.UseVisualStyleBackColor = true;
            // 
            // ChkOptionDHLFreightECDeliveryManipulationLift
            // 
            this.ChkOptionDHLFreightECDeliveryManipulationLift.AutoSize = true;
            this.ChkOptionDHLFreightECDeliveryManipulationLift.Location = new System.Drawing.Point(212, 162);
            this.ChkOptionDHLFreightECDeliveryManipulationLift.Name = "ChkOptionDHLFreightECDeliveryManipulationLift";
            this.ChkOptionDHLFreightECDeliveryManipulationLift.Size = new System.Drawing.Size(184, 17);
            this.ChkOptionDHLFreightECDeliveryManipulationLift.TabIndex = 123;
            this.ChkOptionDHLFreightECDeliveryManipulationLift.Tag = "40";
            this.ChkOptionDHLFreightECDeliveryManipulationLift.Text = "Použít pro vykládku auto s čelem";
            this.ChkOptionDHLFreightECDeliveryManipulationLift.UseVisualStyleBackColor = true;
            // 
            // ChkOptionDHLFreightECPickupManipulationLift
            // 
            this.ChkOptionDHLFreightECPickupManipulationLift.AutoSize = true;
            this.ChkOptionDHLFreightECPickupManipulationLift.Location = new System.Drawing.Point(21, 162);
            this.ChkOptionDHLFreightECPickupManipulationLift.Name = "ChkOptionDHLFreightECPickupManipulationLift";
            this.ChkOptionDHLFreightECPickupManipulationLift.Size = new System.Drawing.Size(185, 17);
            this.ChkOptionDHLFreightECPickupManipulationLift.TabIndex = 122;
            this.ChkOptionDHLFreightECPickupManipulationLift.Tag = "40";
            this.ChkOptionDHLFreightECPickupManipulationLift.Text = "Použít pro nakládku auto s čelem";
            this.ChkOptionDHLFreightECPickupManipulationLift.UseVisualStyleBackColor = true;
            // 
            // ChkOptionDHLFreightECDeliveryManipulationCart
            // 
            this.ChkOptionDHLFreightECDeliveryManipulationCart.AutoSize = true;
            this.ChkOptionDHLFreightECDeliveryManipulationCart.Location = new System.Drawing.Point(212, 128);
            this.ChkOptionDHLFreightECDeliveryManipulationCart.Name = "ChkOptionDHLFreightECDeliveryManipulationCart";
            this.ChkOptionDHLFreightECDeliveryManipulationCart.Size = new System.Drawing.Size(151, 17);
            this.ChkOptionDHLFreightECDeliveryManipulationCart.TabIndex = 121;
            this.ChkOptionDHLFreightECDeliveryManipulationCart.Tag = "40";
            this.ChkOptionDHLFreightECDeliveryManipulationCart.Text = "Použít pro vykládku vozík";
            this.ChkOptionDHLFreightECDeliveryManipulationCart.UseVisualStyleBackColor = true;
            // 
            // ChkOptionDHLFreightECPickupManipulationCart
            // 
            this.ChkOptionDHLFreightECPickupManipulationCart.AutoSize = true;
            this.ChkOptionDHLFreightECPickupManipulationCart.Location = new System.Drawing.Point(21, 128);
            this.ChkOptionDHLFreightECPickupManipulationCart.Name = "ChkOptionDHLFreightECPickupManipulationCart";
            this.ChkOptionDHLFreightECPickupManipulationCart.Size = new System.Drawing.Size(152, 17);
            this.ChkOptionDHLFreightECPickupManipulationCart.TabIndex = 120;
            this.ChkOptionDHLFreightECPickupManipulationCart.Tag = "40";
            this.ChkOptionDHLFreightECPickupManipulationCart.Text = "Použít pro nakládku vozík";
            this.ChkOptionDHLFreightECPickupManipulationCart.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsDHLFreightECWrapBackCount
            // 
            this.TxtOptionsDHLFreightECWrapBackCount.Location = new System.Drawing.Point(135, 92);
            this.TxtOptionsDHLFreightECWrapBackCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.TxtOptionsDHLFreightECWrapBackCount.Name = "TxtOptionsDHLFreightECWrapBackCount";
            this.TxtOptionsDHLFreightECWrapBackCount.Size = new System.Drawing.Size(58, 20);
            this.TxtOptionsDHLFreightECWrapBackCount.TabIndex = 119;
            this.TxtOptionsDHLFreightECWrapBackCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label121
            // 
            this.label121.AutoSize = true;
            this.label121.Location = new System.Drawing.Point(22, 94);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(111, 13);
            this.label121.TabIndex = 118;
            this.label121.Text = "Počet vratných obalů:";
            // 
            // ChkOptionDHLFreightECDelExwork
            // 
            this.ChkOptionDHLFreightECDelExwork.AutoSize = true;
            this.ChkOptionDHLFreightECDelExwork.Location = new System.Drawing.Point(21, 59);
            this.ChkOptionDHLFreightECDelExwork.Name = "ChkOptionDHLFreightECDelExwork";
            this.ChkOptionDHLFreightECDelExwork.Size = new System.Drawing.Size(140, 17);
            this.ChkOptionDHLFreightECDelExwork.TabIndex = 100;
            this.ChkOptionDHLFreightECDelExwork.Tag = "40";
            this.ChkOptionDHLFreightECDelExwork.Text = "Dopravu hradí příjemce";
            this.ChkOptionDHLFreightECDelExwork.UseVisualStyleBackColor = true;
            // 
            // label120
            // 
            this.label120.AutoSize = true;
            this.label120.Location = new System.Drawing.Point(22, 24);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(108, 13);
            this.label120.TabIndex = 99;
            this.label120.Text = "Obchodní podmínky:";
            // 
            // CmbOptionsDHLFreightECTermsOfTrade
            // 
            this.CmbOptionsDHLFreightECTermsOfTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsDHLFreightECTermsOfTrade.DropDownWidth = 300;
            this.CmbOptionsDHLFreightECTermsOfTrade.FormattingEnabled = true;
            this.CmbOptionsDHLFreightECTermsOfTrade.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.CmbOptionsDHLFreightECTermsOfTrade.Location = new System.Drawing.Point(132, 20);
            this.CmbOptionsDHLFreightECTermsOfTrade.Name = "CmbOptionsDHLFreightECTermsOfTrade";
            this.CmbOptionsDHLFreightECTermsOfTrade.Size = new System.Drawing.Size(223, 21);
            this.CmbOptionsDHLFreightECTermsOfTrade.TabIndex = 98;
            // 
            // kurier
            // 
            this.kurier.Controls.Add(this.groupBox27);
            this.kurier.Controls.Add(this.TxtOptions123kurierBankNumber);
            this.kurier.Controls.Add(this.label138);
            this.kurier.Controls.Add(this.ChkOptions123kurierSMSNotification);
            this.kurier.Controls.Add(this.ChkOptions123kurierPhoneNotification);
            this.kurier.Controls.Add(this.ChkOptions123kurierDelInsurance);
            this.kurier.Location = new System.Drawing.Point(4, 22);
            this.kurier.Name = "kurier";
            this.kurier.Size = new System.Drawing.Size(908, 309);
            this.kurier.TabIndex = 27;
            this.kurier.Text = "123kurier";
            this.kurier.UseVisualStyleBackColor = true;
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.label36);
            this.groupBox27.Controls.Add(this.TxtOptions123kurierB2APickupDate);
            this.groupBox27.Location = new System.Drawing.Point(201, 45);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(344, 58);
            this.groupBox27.TabIndex = 114;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "Parametry pro B2A zásilky";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(3, 24);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(184, 13);
            this.label36.TabIndex = 51;
            this.label36.Text = "Datum plánované realizace přepravy:";
            // 
            // TxtOptions123kurierBankNumber
            // 
            this.TxtOptions123kurierBankNumber.Location = new System.Drawing.Point(323, 15);
            this.TxtOptions123kurierBankNumber.MaxLength = 25;
            this.TxtOptions123kurierBankNumber.Multiline = true;
            this.TxtOptions123kurierBankNumber.Name = "TxtOptions123kurierBankNumber";
            this.TxtOptions123kurierBankNumber.Size = new System.Drawing.Size(208, 20);
            this.TxtOptions123kurierBankNumber.TabIndex = 76;
            // 
            // label138
            // 
            this.label138.AutoSize = true;
            this.label138.Location = new System.Drawing.Point(209, 19);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(86, 13);
            this.label138.TabIndex = 75;
            this.label138.Text = "Číslo účtu IBAN:";
            // 
            // ChkOptions123kurierSMSNotification
            // 
            this.ChkOptions123kurierSMSNotification.AutoSize = true;
            this.ChkOptions123kurierSMSNotification.Location = new System.Drawing.Point(29, 45);
            this.ChkOptions123kurierSMSNotification.Name = "ChkOptions123kurierSMSNotification";
            this.ChkOptions123kurierSMSNotification.Size = new System.Drawing.Size(98, 17);
            this.ChkOptions123kurierSMSNotification.TabIndex = 53;
            this.ChkOptions123kurierSMSNotification.Tag = "40";
            this.ChkOptions123kurierSMSNotification.Text = "SMS notifikace";
            this.ChkOptions123kurierSMSNotification.UseVisualStyleBackColor = true;
            // 
            // ChkOptions123kurierPhoneNotification
            // 
            this.ChkOptions123kurierPhoneNotification.AutoSize = true;
            this.ChkOptions123kurierPhoneNotification.Location = new System.Drawing.Point(29, 18);
            this.ChkOptions123kurierPhoneNotification.Name = "ChkOptions123kurierPhoneNotification";
            this.ChkOptions123kurierPhoneNotification.Size = new System.Drawing.Size(131, 17);
            this.ChkOptions123kurierPhoneNotification.TabIndex = 52;
            this.ChkOptions123kurierPhoneNotification.Tag = "40";
            this.ChkOptions123kurierPhoneNotification.Text = "Telefonická notifikace";
            this.ChkOptions123kurierPhoneNotification.UseVisualStyleBackColor = true;
            // 
            // ChkOptions123kurierDelInsurance
            // 
            this.ChkOptions123kurierDelInsurance.AutoSize = true;
            this.ChkOptions123kurierDelInsurance.Location = new System.Drawing.Point(29, 72);
            this.ChkOptions123kurierDelInsurance.Name = "ChkOptions123kurierDelInsurance";
            this.ChkOptions123kurierDelInsurance.Size = new System.Drawing.Size(79, 17);
            this.ChkOptions123kurierDelInsurance.TabIndex = 51;
            this.ChkOptions123kurierDelInsurance.Tag = "40";
            this.ChkOptions123kurierDelInsurance.Text = "Připojištění";
            this.ChkOptions123kurierDelInsurance.UseVisualStyleBackColor = true;
            // 
            // dbschenker
            // 
            this.dbschenker.Controls.Add(this.TabDbSchenker);
            this.dbschenker.Location = new System.Drawing.Point(4, 22);
            this.dbschenker.Name = "dbschenker";
            this.dbschenker.Size = new System.Drawing.Size(908, 309);
            this.dbschenker.TabIndex = 28;
            this.dbschenker.Text = "DB Schenker";
            this.dbschenker.UseVisualStyleBackColor = true;
            // 
            // TabDbSchenker
            // 
            this.TabDbSchenker.Controls.Add(this.TabDbSchenkerHlavni);
            this.TabDbSchenker.Controls.Add(this.TabDbSchenkerClo);
            this.TabDbSchenker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabDbSchenker.Location = new System.Drawing.Point(0, 0);
            this.TabDbSchenker.Name = "TabDbSchenker";
            this.TabDbSchenker.SelectedIndex = 0;
            this.TabDbSchenker.Size = new System.Drawing.Size(908, 309);
            this.TabDbSchenker.TabIndex = 0;
            // 
            // TabDbSchenkerHlavni
            // 
            this.TabDbSchenkerHlavni.Controls.Add(this.ChkOptionDbSchenkerDeliveryManipulationLift);
            this.TabDbSchenkerHlavni.Controls.Add(this.ChkOptionsDbSchenkerPhoneOrderNotif);
            this.TabDbSchenkerHlavni.Controls.Add(this.ChkOptionsDbSchenkerDelInsurance);
            this.TabDbSchenkerHlavni.Controls.Add(this.ChkOptionDbSchenkerPickupManipulationLift);
            this.TabDbSchenkerHlavni.Controls.Add(this.GrpOptionsDbSchenkerAdditionalServices);
            this.TabDbSchenkerHlavni.Controls.Add(this.TxtOptionsDbSchenkerTransformTempFrom);
            this.TabDbSchenkerHlavni.Controls.Add(this.label133);
            this.TabDbSchenkerHlavni.Controls.Add(this.TxtOptionsDbSchenkerTransformTempTo);
            this.TabDbSchenkerHlavni.Controls.Add(this.label132);
            this.TabDbSchenkerHlavni.Controls.Add(this.TxtOptionssDbSchenkerTermsOfTradeLocation);
            this.TabDbSchenkerHlavni.Controls.Add(this.label129);
            this.TabDbSchenkerHlavni.Controls.Add(this.GrpOptionsDbSchenkerCountryReference);
            this.TabDbSchenkerHlavni.Controls.Add(this.TxtOptionsDbSchenkerNoteDriver);
            this.TabDbSchenkerHlavni.Controls.Add(this.label122);
            this.TabDbSchenkerHlavni.Controls.Add(this.groupBox19);
            this.TabDbSchenkerHlavni.Controls.Add(this.groupBox20);
            this.TabDbSchenkerHlavni.Controls.Add(this.CmbOptionsDbSchenkerTermsOfTrade);
            this.TabDbSchenkerHlavni.Controls.Add(this.TxtOptionsDbSchenkerContent);
            this.TabDbSchenkerHlavni.Controls.Add(this.label130);
            this.TabDbSchenkerHlavni.Controls.Add(this.ChkOptionsDbSchenkerEmailNotif);
            this.TabDbSchenkerHlavni.Controls.Add(this.ChkOptionsDbSchenkerSmsNotif);
            this.TabDbSchenkerHlavni.Controls.Add(this.ChkOptionsDbSchenkerPhoneNotif);
            this.TabDbSchenkerHlavni.Controls.Add(this.label131);
            this.TabDbSchenkerHlavni.Location = new System.Drawing.Point(4, 22);
            this.TabDbSchenkerHlavni.Name = "TabDbSchenkerHlavni";
            this.TabDbSchenkerHlavni.Size = new System.Drawing.Size(900, 283);
            this.TabDbSchenkerHlavni.TabIndex = 0;
            this.TabDbSchenkerHlavni.Text = "Hlavní";
            this.TabDbSchenkerHlavni.UseVisualStyleBackColor = true;
            // 
            // ChkOptionDbSchenkerDeliveryManipulationLift
            // 
            this.ChkOptionDbSchenkerDeliveryManipulationLift.AutoSize = true;
            this.ChkOptionDbSchenkerDeliveryManipulationLift.Location = new System.Drawing.Point(199, 240);
            this.ChkOptionDbSchenkerDeliveryManipulationLift.Name = "ChkOptionDbSchenkerDeliveryManipulationLift";
            this.ChkOptionDbSchenkerDeliveryManipulationLift.Size = new System.Drawing.Size(184, 17);
            this.ChkOptionDbSchenkerDeliveryManipulationLift.TabIndex = 136;
            this.ChkOptionDbSchenkerDeliveryManipulationLift.Tag = "40";
            this.ChkOptionDbSchenkerDeliveryManipulationLift.Text = "Použít pro vykládku auto s čelem";
            this.ChkOptionDbSchenkerDeliveryManipulationLift.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDbSchenkerPhoneOrderNotif
            // 
            this.ChkOptionsDbSchenkerPhoneOrderNotif.AutoSize = true;
            this.ChkOptionsDbSchenkerPhoneOrderNotif.Location = new System.Drawing.Point(8, 263);
            this.ChkOptionsDbSchenkerPhoneOrderNotif.Name = "ChkOptionsDbSchenkerPhoneOrderNotif";
            this.ChkOptionsDbSchenkerPhoneOrderNotif.Size = new System.Drawing.Size(168, 17);
            this.ChkOptionsDbSchenkerPhoneOrderNotif.TabIndex = 137;
            this.ChkOptionsDbSchenkerPhoneOrderNotif.Text = "Telefonická avizace nakládky";
            this.ChkOptionsDbSchenkerPhoneOrderNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionDbSchenkerPickupManipulationLift
            // 
            this.ChkOptionDbSchenkerPickupManipulationLift.AutoSize = true;
            this.ChkOptionDbSchenkerPickupManipulationLift.Location = new System.Drawing.Point(8, 240);
            this.ChkOptionDbSchenkerPickupManipulationLift.Name = "ChkOptionDbSchenkerPickupManipulationLift";
            this.ChkOptionDbSchenkerPickupManipulationLift.Size = new System.Drawing.Size(185, 17);
            this.ChkOptionDbSchenkerPickupManipulationLift.TabIndex = 135;
            this.ChkOptionDbSchenkerPickupManipulationLift.Tag = "40";
            this.ChkOptionDbSchenkerPickupManipulationLift.Text = "Použít pro nakládku auto s čelem";
            this.ChkOptionDbSchenkerPickupManipulationLift.UseVisualStyleBackColor = true;
            // 
            // GrpOptionsDbSchenkerAdditionalServices
            // 
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox19);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox18);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox17);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox16);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox15);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox14);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox13);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox12);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.ChkOptionsDbSchenkerAdditionalService106);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox10);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox9);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox8);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox7);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.checkBox6);
            this.GrpOptionsDbSchenkerAdditionalServices.Controls.Add(this.ChkOptionsDbSchenkerAdditionalService100);
            this.GrpOptionsDbSchenkerAdditionalServices.Location = new System.Drawing.Point(492, 77);
            this.GrpOptionsDbSchenkerAdditionalServices.Name = "GrpOptionsDbSchenkerAdditionalServices";
            this.GrpOptionsDbSchenkerAdditionalServices.Size = new System.Drawing.Size(398, 203);
            this.GrpOptionsDbSchenkerAdditionalServices.TabIndex = 134;
            this.GrpOptionsDbSchenkerAdditionalServices.TabStop = false;
            this.GrpOptionsDbSchenkerAdditionalServices.Text = "Doplňkové služby";
            // 
            // checkBox19
            // 
            this.checkBox19.AutoSize = true;
            this.checkBox19.Location = new System.Drawing.Point(10, 128);
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.Size = new System.Drawing.Size(127, 17);
            this.checkBox19.TabIndex = 148;
            this.checkBox19.Tag = "36";
            this.checkBox19.Text = "Fixní datum nakládky";
            this.checkBox19.UseVisualStyleBackColor = true;
            // 
            // checkBox18
            // 
            this.checkBox18.AutoSize = true;
            this.checkBox18.Location = new System.Drawing.Point(210, 180);
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.Size = new System.Drawing.Size(173, 17);
            this.checkBox18.TabIndex = 147;
            this.checkBox18.Tag = "23";
            this.checkBox18.Text = "Odpolední vykl. (13:00 - 16:00)";
            this.checkBox18.UseVisualStyleBackColor = true;
            // 
            // checkBox17
            // 
            this.checkBox17.AutoSize = true;
            this.checkBox17.Location = new System.Drawing.Point(210, 153);
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.Size = new System.Drawing.Size(167, 17);
            this.checkBox17.TabIndex = 146;
            this.checkBox17.Tag = "22";
            this.checkBox17.Text = "Dopolední vykl. (9:00 - 12:00)";
            this.checkBox17.UseVisualStyleBackColor = true;
            // 
            // checkBox16
            // 
            this.checkBox16.AutoSize = true;
            this.checkBox16.Location = new System.Drawing.Point(10, 180);
            this.checkBox16.Name = "checkBox16";
            this.checkBox16.Size = new System.Drawing.Size(174, 17);
            this.checkBox16.TabIndex = 145;
            this.checkBox16.Tag = "21";
            this.checkBox16.Text = "Odpolední nakl. (13:00 - 16:00)";
            this.checkBox16.UseVisualStyleBackColor = true;
            // 
            // checkBox15
            // 
            this.checkBox15.AutoSize = true;
            this.checkBox15.Location = new System.Drawing.Point(10, 153);
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Size = new System.Drawing.Size(168, 17);
            this.checkBox15.TabIndex = 144;
            this.checkBox15.Tag = "20";
            this.checkBox15.Text = "Dopolední nakl. (9:00 - 12:00)";
            this.checkBox15.UseVisualStyleBackColor = true;
            // 
            // checkBox14
            // 
            this.checkBox14.AutoSize = true;
            this.checkBox14.Location = new System.Drawing.Point(10, 102);
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Size = new System.Drawing.Size(243, 17);
            this.checkBox14.TabIndex = 143;
            this.checkBox14.Tag = "6";
            this.checkBox14.Text = "Potvrzení o doručení (CMR) - originál dokladu";
            this.checkBox14.UseVisualStyleBackColor = true;
            // 
            // checkBox13
            // 
            this.checkBox13.AutoSize = true;
            this.checkBox13.Location = new System.Drawing.Point(10, 76);
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Size = new System.Drawing.Size(262, 17);
            this.checkBox13.TabIndex = 142;
            this.checkBox13.Tag = "3";
            this.checkBox13.Text = "Nákladové kusy větších rozměrů (oversize typu 2)";
            this.checkBox13.UseVisualStyleBackColor = true;
            // 
            // checkBox12
            // 
            this.checkBox12.AutoSize = true;
            this.checkBox12.Location = new System.Drawing.Point(10, 49);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(262, 17);
            this.checkBox12.TabIndex = 141;
            this.checkBox12.Tag = "2";
            this.checkBox12.Text = "Nákladové kusy větších rozměrů (oversize typu 1)";
            this.checkBox12.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDbSchenkerAdditionalService106
            // 
            this.ChkOptionsDbSchenkerAdditionalService106.AutoSize = true;
            this.ChkOptionsDbSchenkerAdditionalService106.Location = new System.Drawing.Point(83, 19);
            this.ChkOptionsDbSchenkerAdditionalService106.Name = "ChkOptionsDbSchenkerAdditionalService106";
            this.ChkOptionsDbSchenkerAdditionalService106.Size = new System.Drawing.Size(86, 17);
            this.ChkOptionsDbSchenkerAdditionalService106.TabIndex = 140;
            this.ChkOptionsDbSchenkerAdditionalService106.Tag = "106";
            this.ChkOptionsDbSchenkerAdditionalService106.Text = "Bez námrazy";
            this.ChkOptionsDbSchenkerAdditionalService106.UseVisualStyleBackColor = true;
            // 
            // checkBox10
            // 
            this.checkBox10.AutoSize = true;
            this.checkBox10.Location = new System.Drawing.Point(303, 77);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(90, 17);
            this.checkBox10.TabIndex = 139;
            this.checkBox10.Tag = "105";
            this.checkBox10.Text = "Farmaceutika";
            this.checkBox10.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            this.checkBox9.AutoSize = true;
            this.checkBox9.Location = new System.Drawing.Point(177, 19);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(115, 17);
            this.checkBox9.TabIndex = 138;
            this.checkBox9.Tag = "104";
            this.checkBox9.Text = "Vlastní vyzvednutí";
            this.checkBox9.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            this.checkBox8.AutoSize = true;
            this.checkBox8.Location = new System.Drawing.Point(210, 128);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(119, 17);
            this.checkBox8.TabIndex = 137;
            this.checkBox8.Tag = "103";
            this.checkBox8.Text = "Vyhřívaný transport";
            this.checkBox8.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Location = new System.Drawing.Point(303, 19);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(89, 17);
            this.checkBox7.TabIndex = 136;
            this.checkBox7.Tag = "102";
            this.checkBox7.Text = "Stohovatelné";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(303, 48);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(70, 17);
            this.checkBox6.TabIndex = 135;
            this.checkBox6.Tag = "101";
            this.checkBox6.Text = "Potraviny";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDbSchenkerAdditionalService100
            // 
            this.ChkOptionsDbSchenkerAdditionalService100.AutoSize = true;
            this.ChkOptionsDbSchenkerAdditionalService100.Location = new System.Drawing.Point(10, 20);
            this.ChkOptionsDbSchenkerAdditionalService100.Name = "ChkOptionsDbSchenkerAdditionalService100";
            this.ChkOptionsDbSchenkerAdditionalService100.Size = new System.Drawing.Size(63, 17);
            this.ChkOptionsDbSchenkerAdditionalService100.TabIndex = 134;
            this.ChkOptionsDbSchenkerAdditionalService100.Tag = "100";
            this.ChkOptionsDbSchenkerAdditionalService100.Text = "Express";
            this.ChkOptionsDbSchenkerAdditionalService100.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsDbSchenkerTransformTempFrom
            // 
            this.TxtOptionsDbSchenkerTransformTempFrom.Location = new System.Drawing.Point(675, 42);
            this.TxtOptionsDbSchenkerTransformTempFrom.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.TxtOptionsDbSchenkerTransformTempFrom.Name = "TxtOptionsDbSchenkerTransformTempFrom";
            this.TxtOptionsDbSchenkerTransformTempFrom.Size = new System.Drawing.Size(48, 20);
            this.TxtOptionsDbSchenkerTransformTempFrom.TabIndex = 132;
            this.TxtOptionsDbSchenkerTransformTempFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label133
            // 
            this.label133.AutoSize = true;
            this.label133.Location = new System.Drawing.Point(476, 46);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(194, 13);
            this.label133.TabIndex = 131;
            this.label133.Text = "Požadovaná nejnižší přepravní teplota:";
            // 
            // TxtOptionsDbSchenkerTransformTempTo
            // 
            this.TxtOptionsDbSchenkerTransformTempTo.Location = new System.Drawing.Point(674, 11);
            this.TxtOptionsDbSchenkerTransformTempTo.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.TxtOptionsDbSchenkerTransformTempTo.Name = "TxtOptionsDbSchenkerTransformTempTo";
            this.TxtOptionsDbSchenkerTransformTempTo.Size = new System.Drawing.Size(50, 20);
            this.TxtOptionsDbSchenkerTransformTempTo.TabIndex = 130;
            this.TxtOptionsDbSchenkerTransformTempTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Location = new System.Drawing.Point(472, 15);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(197, 13);
            this.label132.TabIndex = 129;
            this.label132.Text = "Požadovaná nejvyšší přepravní teplota:";
            // 
            // TxtOptionssDbSchenkerTermsOfTradeLocation
            // 
            this.TxtOptionssDbSchenkerTermsOfTradeLocation.Location = new System.Drawing.Point(162, 43);
            this.TxtOptionssDbSchenkerTermsOfTradeLocation.MaxLength = 200;
            this.TxtOptionssDbSchenkerTermsOfTradeLocation.Multiline = true;
            this.TxtOptionssDbSchenkerTermsOfTradeLocation.Name = "TxtOptionssDbSchenkerTermsOfTradeLocation";
            this.TxtOptionssDbSchenkerTermsOfTradeLocation.Size = new System.Drawing.Size(286, 20);
            this.TxtOptionssDbSchenkerTermsOfTradeLocation.TabIndex = 128;
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Location = new System.Drawing.Point(7, 45);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(154, 13);
            this.label129.TabIndex = 127;
            this.label129.Text = "Místo pro obchodní podmínky:";
            // 
            // TxtOptionsDbSchenkerNoteDriver
            // 
            this.TxtOptionsDbSchenkerNoteDriver.Location = new System.Drawing.Point(121, 101);
            this.TxtOptionsDbSchenkerNoteDriver.MaxLength = 200;
            this.TxtOptionsDbSchenkerNoteDriver.Multiline = true;
            this.TxtOptionsDbSchenkerNoteDriver.Name = "TxtOptionsDbSchenkerNoteDriver";
            this.TxtOptionsDbSchenkerNoteDriver.Size = new System.Drawing.Size(327, 20);
            this.TxtOptionsDbSchenkerNoteDriver.TabIndex = 125;
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(7, 103);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(104, 13);
            this.label122.TabIndex = 124;
            this.label122.Text = "Instrukce pro kurýra:";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.TxtOptionsDbSchenkerDeliveryTimeFrom);
            this.groupBox19.Controls.Add(this.label123);
            this.groupBox19.Controls.Add(this.TxtOptionsDbSchenkerDeliveryDate);
            this.groupBox19.Controls.Add(this.TxtOptionsDbSchenkerDeliveryTimeTo);
            this.groupBox19.Controls.Add(this.label124);
            this.groupBox19.Controls.Add(this.label125);
            this.groupBox19.Location = new System.Drawing.Point(8, 173);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(440, 38);
            this.groupBox19.TabIndex = 123;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Doručení zásilky";
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Location = new System.Drawing.Point(331, 19);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(22, 13);
            this.label123.TabIndex = 57;
            this.label123.Text = "do:";
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Location = new System.Drawing.Point(4, 20);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(65, 13);
            this.label124.TabIndex = 53;
            this.label124.Text = "Doručit dne:\r\n";
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.Location = new System.Drawing.Point(223, 19);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(22, 13);
            this.label125.TabIndex = 55;
            this.label125.Text = "od:\r\n";
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.TxtOptionsDbSchenkerPickupTimeFrom);
            this.groupBox20.Controls.Add(this.label126);
            this.groupBox20.Controls.Add(this.TxtOptionsDbSchenkerPickupDate);
            this.groupBox20.Controls.Add(this.TxtOptionsDbSchenkerPickupTimeTo);
            this.groupBox20.Controls.Add(this.label127);
            this.groupBox20.Controls.Add(this.label128);
            this.groupBox20.Location = new System.Drawing.Point(8, 128);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(440, 41);
            this.groupBox20.TabIndex = 122;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Vyzvednutí zásilky";
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Location = new System.Drawing.Point(331, 21);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(22, 13);
            this.label126.TabIndex = 57;
            this.label126.Text = "do:";
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Location = new System.Drawing.Point(5, 20);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(87, 13);
            this.label127.TabIndex = 53;
            this.label127.Text = "Vyzvednout dne:\r\n";
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.Location = new System.Drawing.Point(224, 20);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(22, 13);
            this.label128.TabIndex = 55;
            this.label128.Text = "od:\r\n";
            // 
            // CmbOptionsDbSchenkerTermsOfTrade
            // 
            this.CmbOptionsDbSchenkerTermsOfTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsDbSchenkerTermsOfTrade.DropDownWidth = 300;
            this.CmbOptionsDbSchenkerTermsOfTrade.FormattingEnabled = true;
            this.CmbOptionsDbSchenkerTermsOfTrade.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.CmbOptionsDbSchenkerTermsOfTrade.Location = new System.Drawing.Point(121, 11);
            this.CmbOptionsDbSchenkerTermsOfTrade.Name = "CmbOptionsDbSchenkerTermsOfTrade";
            this.CmbOptionsDbSchenkerTermsOfTrade.Size = new System.Drawing.Size(327, 21);
            this.CmbOptionsDbSchenkerTermsOfTrade.TabIndex = 119;
            // 
            // TxtOptionsDbSchenkerContent
            // 
            this.TxtOptionsDbSchenkerContent.Location = new System.Drawing.Point(121, 71);
            this.TxtOptionsDbSchenkerContent.MaxLength = 200;
            this.TxtOptionsDbSchenkerContent.Multiline = true;
            this.TxtOptionsDbSchenkerContent.Name = "TxtOptionsDbSchenkerContent";
            this.TxtOptionsDbSchenkerContent.Size = new System.Drawing.Size(327, 20);
            this.TxtOptionsDbSchenkerContent.TabIndex = 118;
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Location = new System.Drawing.Point(7, 73);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(108, 13);
            this.label130.TabIndex = 117;
            this.label130.Text = "Popis obsahu zásilky:";
            // 
            // ChkOptionsDbSchenkerEmailNotif
            // 
            this.ChkOptionsDbSchenkerEmailNotif.AutoSize = true;
            this.ChkOptionsDbSchenkerEmailNotif.Location = new System.Drawing.Point(8, 218);
            this.ChkOptionsDbSchenkerEmailNotif.Name = "ChkOptionsDbSchenkerEmailNotif";
            this.ChkOptionsDbSchenkerEmailNotif.Size = new System.Drawing.Size(112, 17);
            this.ChkOptionsDbSchenkerEmailNotif.TabIndex = 116;
            this.ChkOptionsDbSchenkerEmailNotif.Tag = "40";
            this.ChkOptionsDbSchenkerEmailNotif.Text = "E-mailová avizace";
            this.ChkOptionsDbSchenkerEmailNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDbSchenkerSmsNotif
            // 
            this.ChkOptionsDbSchenkerSmsNotif.AutoSize = true;
            this.ChkOptionsDbSchenkerSmsNotif.Location = new System.Drawing.Point(265, 218);
            this.ChkOptionsDbSchenkerSmsNotif.Name = "ChkOptionsDbSchenkerSmsNotif";
            this.ChkOptionsDbSchenkerSmsNotif.Size = new System.Drawing.Size(89, 17);
            this.ChkOptionsDbSchenkerSmsNotif.TabIndex = 115;
            this.ChkOptionsDbSchenkerSmsNotif.Tag = "40";
            this.ChkOptionsDbSchenkerSmsNotif.Text = "SMS avizace";
            this.ChkOptionsDbSchenkerSmsNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDbSchenkerPhoneNotif
            // 
            this.ChkOptionsDbSchenkerPhoneNotif.AutoSize = true;
            this.ChkOptionsDbSchenkerPhoneNotif.Location = new System.Drawing.Point(129, 218);
            this.ChkOptionsDbSchenkerPhoneNotif.Name = "ChkOptionsDbSchenkerPhoneNotif";
            this.ChkOptionsDbSchenkerPhoneNotif.Size = new System.Drawing.Size(122, 17);
            this.ChkOptionsDbSchenkerPhoneNotif.TabIndex = 114;
            this.ChkOptionsDbSchenkerPhoneNotif.Tag = "40";
            this.ChkOptionsDbSchenkerPhoneNotif.Text = "Telefonická avizace";
            this.ChkOptionsDbSchenkerPhoneNotif.UseVisualStyleBackColor = true;
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(8, 14);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(108, 13);
            this.label131.TabIndex = 113;
            this.label131.Text = "Obchodní podmínky:";
            // 
            // TabDbSchenkerClo
            // 
            this.TabDbSchenkerClo.Controls.Add(this.GrpOptionsDbSchenkerExportDeclarant);
            this.TabDbSchenkerClo.Controls.Add(this.GrpOptionsDbSchenkerImportDeclarant);
            this.TabDbSchenkerClo.Location = new System.Drawing.Point(4, 22);
            this.TabDbSchenkerClo.Name = "TabDbSchenkerClo";
            this.TabDbSchenkerClo.Size = new System.Drawing.Size(900, 283);
            this.TabDbSchenkerClo.TabIndex = 1;
            this.TabDbSchenkerClo.Text = "Celní odbavení";
            this.TabDbSchenkerClo.UseVisualStyleBackColor = true;
            // 
            // GrpOptionsDbSchenkerExportDeclarant
            // 
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.LblOptionsDbSchenkerExportType);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.CmbOptionsDbSchenkerExportType);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.LblOptionsDbSchenkerExportCompany);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerExportCompany);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.LblOptionsDbSchenkerExportStreet);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerExportStreet);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.LblOptionsDbSchenkerExportZip);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerExportZip);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.LblOptionsDbSchenkerExportCity);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerExportCity);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.LblOptionsDbSchenkerExportCountry);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerExportCountry);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.LblOptionsDbSchenkerExportPhone);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerExportPhone);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.LblOptionsDbSchenkerExportEmail);
            this.GrpOptionsDbSchenkerExportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerExportEmail);
            this.GrpOptionsDbSchenkerExportDeclarant.Location = new System.Drawing.Point(12, 8);
            this.GrpOptionsDbSchenkerExportDeclarant.Name = "GrpOptionsDbSchenkerExportDeclarant";
            this.GrpOptionsDbSchenkerExportDeclarant.Size = new System.Drawing.Size(430, 268);
            this.GrpOptionsDbSchenkerExportDeclarant.TabIndex = 0;
            this.GrpOptionsDbSchenkerExportDeclarant.TabStop = false;
            this.GrpOptionsDbSchenkerExportDeclarant.Text = "Vývozní celní deklarant (odesílatel)";
            // 
            // LblOptionsDbSchenkerExportType
            // 
            this.LblOptionsDbSchenkerExportType.AutoSize = true;
            this.LblOptionsDbSchenkerExportType.Location = new System.Drawing.Point(10, 23);
            this.LblOptionsDbSchenkerExportType.Name = "LblOptionsDbSchenkerExportType";
            this.LblOptionsDbSchenkerExportType.Size = new System.Drawing.Size(28, 13);
            this.LblOptionsDbSchenkerExportType.TabIndex = 0;
            this.LblOptionsDbSchenkerExportType.Text = "Typ:";
            // 
            // CmbOptionsDbSchenkerExportType
            // 
            this.CmbOptionsDbSchenkerExportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsDbSchenkerExportType.FormattingEnabled = true;
        }
    }
}
