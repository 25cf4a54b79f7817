/*
 * Lays out the One By Allegro tab, package fields and form window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalneZo;

namespace TalneZo
{
	public partial class OptionsDialog : Form
	{
		/// <summary>
		/// Ends by resuming every container's layout, so positions apply together.
		/// </summary>
		private void InitializeComponentPart12()
		{
			DataGridViewCellStyle style = new DataGridViewCellStyle();
			DataGridViewCellStyle style2 = new DataGridViewCellStyle();
			DataGridViewCellStyle style3 = new DataGridViewCellStyle();
			DataGridViewCellStyle style4 = new DataGridViewCellStyle();
				LblOptionsExpedicoHouseNumber.TabIndex = 0;
			LblOptionsExpedicoHouseNumber.Text = "Číslo popisné:";
            this.onebyallegro.Controls.Add(this.groupBox34);
            this.onebyallegro.Controls.Add(this.GrpOptionsObAAdditionalServices);
            this.onebyallegro.Controls.Add(this.ChkOptionsObAGetPieceNr);
            this.onebyallegro.Controls.Add(this.ChkOptionsObARequireAge);
            this.onebyallegro.Controls.Add(this.TxtOptionsObAContent);
            this.onebyallegro.Controls.Add(this.label195);
            this.onebyallegro.Location = new System.Drawing.Point(4, 22);
            this.onebyallegro.Name = "onebyallegro";
            this.onebyallegro.Padding = new System.Windows.Forms.Padding(3);
            this.onebyallegro.Size = new System.Drawing.Size(908, 309);
            this.onebyallegro.TabIndex = 35;
            this.onebyallegro.Text = "One By Allegro";
            this.onebyallegro.UseVisualStyleBackColor = true;
            // 
            // groupBox34
            // 
            this.groupBox34.Controls.Add(this.label196);
            this.groupBox34.Controls.Add(this.TxtOptionsObAB2APickupDate);
            this.groupBox34.Location = new System.Drawing.Point(397, 56);
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Size = new System.Drawing.Size(344, 58);
            this.groupBox34.TabIndex = 152;
            this.groupBox34.TabStop = false;
            this.groupBox34.Text = "Parametry pro B2A zásilky";
            // 
            // label196
            // 
            this.label196.AutoSize = true;
            this.label196.Location = new System.Drawing.Point(3, 24);
            this.label196.Name = "label196";
            this.label196.Size = new System.Drawing.Size(184, 13);
            this.label196.TabIndex = 51;
            this.label196.Text = "Datum plánované realizace přepravy:";
            // 
            // GrpOptionsObAAdditionalServices
            // 
            this.GrpOptionsObAAdditionalServices.Controls.Add(this.ChkOptionsObAServicesExchangeShipment);
            this.GrpOptionsObAAdditionalServices.Controls.Add(this.ChkOptionsObAServicesDeliveryToDoor);
            this.GrpOptionsObAAdditionalServices.Location = new System.Drawing.Point(215, 49);
            this.GrpOptionsObAAdditionalServices.Name = "GrpOptionsObAAdditionalServices";
            this.GrpOptionsObAAdditionalServices.Size = new System.Drawing.Size(152, 79);
            this.GrpOptionsObAAdditionalServices.TabIndex = 151;
            this.GrpOptionsObAAdditionalServices.TabStop = false;
            this.GrpOptionsObAAdditionalServices.Text = "Doplňkové služby";
            // 
            // ChkOptionsObAServicesExchangeShipment
            // 
            this.ChkOptionsObAServicesExchangeShipment.AutoSize = true;
            this.ChkOptionsObAServicesExchangeShipment.BackColor = System.Drawing.Color.Transparent;
            this.ChkOptionsObAServicesExchangeShipment.Location = new System.Drawing.Point(6, 48);
            this.ChkOptionsObAServicesExchangeShipment.Name = "ChkOptionsObAServicesExchangeShipment";
            this.ChkOptionsObAServicesExchangeShipment.Size = new System.Drawing.Size(105, 17);
            this.ChkOptionsObAServicesExchangeShipment.TabIndex = 135;
            this.ChkOptionsObAServicesExchangeShipment.Tag = "EXCHANGE_SHIPMENT";
            this.ChkOptionsObAServicesExchangeShipment.Text = "Výměnná zásilka";
            this.ChkOptionsObAServicesExchangeShipment.UseVisualStyleBackColor = false;
            // 
            // ChkOptionsObAServicesDeliveryToDoor
            // 
            this.ChkOptionsObAServicesDeliveryToDoor.AutoSize = true;
            this.ChkOptionsObAServicesDeliveryToDoor.BackColor = System.Drawing.Color.Transparent;
            this.ChkOptionsObAServicesDeliveryToDoor.Location = new System.Drawing.Point(6, 19);
            this.ChkOptionsObAServicesDeliveryToDoor.Name = "ChkOptionsObAServicesDeliveryToDoor";
            this.ChkOptionsObAServicesDeliveryToDoor.Size = new System.Drawing.Size(123, 17);
            this.ChkOptionsObAServicesDeliveryToDoor.TabIndex = 134;
            this.ChkOptionsObAServicesDeliveryToDoor.Tag = "DELIVERY_TO_DOOR";
            this.ChkOptionsObAServicesDeliveryToDoor.Text = "Doručení ke dveřím";
            this.ChkOptionsObAServicesDeliveryToDoor.UseVisualStyleBackColor = false;
            // 
            // ChkOptionsObAGetPieceNr
            // 
            this.ChkOptionsObAGetPieceNr.AutoSize = true;
            this.ChkOptionsObAGetPieceNr.Location = new System.Drawing.Point(17, 95);
            this.ChkOptionsObAGetPieceNr.Name = "ChkOptionsObAGetPieceNr";
            this.ChkOptionsObAGetPieceNr.Size = new System.Drawing.Size(102, 17);
            this.ChkOptionsObAGetPieceNr.TabIndex = 129;
            this.ChkOptionsObAGetPieceNr.Tag = "40";
            this.ChkOptionsObAGetPieceNr.Text = "Vrátit číslo kusu";
            this.ChkOptionsObAGetPieceNr.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsObARequireAge
            // 
            this.ChkOptionsObARequireAge.AutoSize = true;
            this.ChkOptionsObARequireAge.Location = new System.Drawing.Point(17, 65);
            this.ChkOptionsObARequireAge.Name = "ChkOptionsObARequireAge";
            this.ChkOptionsObARequireAge.Size = new System.Drawing.Size(164, 17);
            this.ChkOptionsObARequireAge.TabIndex = 121;
            this.ChkOptionsObARequireAge.Tag = "";
            this.ChkOptionsObARequireAge.Text = "Ověřovat plnoletost příjemce";
            this.ChkOptionsObARequireAge.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsObAContent
            // 
            this.TxtOptionsObAContent.Location = new System.Drawing.Point(128, 20);
            this.TxtOptionsObAContent.MaxLength = 50;
            this.TxtOptionsObAContent.Multiline = true;
            this.TxtOptionsObAContent.Name = "TxtOptionsObAContent";
            this.TxtOptionsObAContent.Size = new System.Drawing.Size(327, 20);
            this.TxtOptionsObAContent.TabIndex = 120;
            // 
            // label195
            // 
            this.label195.AutoSize = true;
            this.label195.Location = new System.Drawing.Point(14, 22);
            this.label195.Name = "label195";
            this.label195.Size = new System.Drawing.Size(108, 13);
            this.label195.TabIndex = 119;
            this.label195.Text = "Popis obsahu zásilky:";
            // 
            // TxtOptionsWidth
            // 
            this.TxtOptionsWidth.DecimalPlaces = 1;
            this.TxtOptionsWidth.Location = new System.Drawing.Point(234, 37);
            this.TxtOptionsWidth.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.TxtOptionsWidth.Name = "TxtOptionsWidth";
            this.TxtOptionsWidth.Size = new System.Drawing.Size(64, 20);
            this.TxtOptionsWidth.TabIndex = 7;
            this.TxtOptionsWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtOptionsWidth.Enter += new System.EventHandler(SelectTextOnEnter);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(170, 41);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 13);
            this.label12.TabIndex = 36;
            this.label12.Text = "Šířka v cm:";
            // 
            // TxtOptionsHeight
            // 
            this.TxtOptionsHeight.DecimalPlaces = 1;
            this.TxtOptionsHeight.Location = new System.Drawing.Point(374, 7);
            this.TxtOptionsHeight.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.TxtOptionsHeight.Name = "TxtOptionsHeight";
            this.TxtOptionsHeight.Size = new System.Drawing.Size(64, 20);
            this.TxtOptionsHeight.TabIndex = 8;
            this.TxtOptionsHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtOptionsHeight.Enter += new System.EventHandler(SelectTextOnEnter);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(309, 11);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 13);
            this.label13.TabIndex = 38;
            this.label13.Text = "Výška v cm:";
            // 
            // TxtOptionsLenght
            // 
            this.TxtOptionsLenght.DecimalPlaces = 1;
            this.TxtOptionsLenght.Location = new System.Drawing.Point(234, 8);
            this.TxtOptionsLenght.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.TxtOptionsLenght.Name = "TxtOptionsLenght";
            this.TxtOptionsLenght.Size = new System.Drawing.Size(64, 20);
            this.TxtOptionsLenght.TabIndex = 9;
            this.TxtOptionsLenght.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtOptionsLenght.Enter += new System.EventHandler(SelectTextOnEnter);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(169, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 13);
            this.label14.TabIndex = 40;
            this.label14.Text = "Délka v cm:";
            // 
            // ChkOptionsCreditCard
            // 
            this.ChkOptionsCreditCard.AutoSize = true;
            this.ChkOptionsCreditCard.Location = new System.Drawing.Point(611, 53);
            this.ChkOptionsCreditCard.Name = "ChkOptionsCreditCard";
            this.ChkOptionsCreditCard.Size = new System.Drawing.Size(129, 17);
            this.ChkOptionsCreditCard.TabIndex = 10;
            this.ChkOptionsCreditCard.Tag = "40";
            this.ChkOptionsCreditCard.Text = "Umožnit platbu kartou";
            this.ChkOptionsCreditCard.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsSwap
            // 
            this.ChkOptionsSwap.AutoSize = true;
            this.ChkOptionsSwap.Location = new System.Drawing.Point(611, 28);
            this.ChkOptionsSwap.Name = "ChkOptionsSwap";
            this.ChkOptionsSwap.Size = new System.Drawing.Size(105, 17);
            this.ChkOptionsSwap.TabIndex = 11;
            this.ChkOptionsSwap.Tag = "40";
            this.ChkOptionsSwap.Text = "Výměnná zásilka";
            this.ChkOptionsSwap.UseVisualStyleBackColor = true;
            // 
            // LblOptionsWarningLabelExists
            // 
            this.LblOptionsWarningLabelExists.AutoSize = true;
            this.LblOptionsWarningLabelExists.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LblOptionsWarningLabelExists.ForeColor = System.Drawing.Color.Red;
            this.LblOptionsWarningLabelExists.Location = new System.Drawing.Point(11, 0);
            this.LblOptionsWarningLabelExists.Name = "LblOptionsWarningLabelExists";
            this.LblOptionsWarningLabelExists.Size = new System.Drawing.Size(576, 18);
            this.LblOptionsWarningLabelExists.TabIndex = 44;
            this.LblOptionsWarningLabelExists.Text = "Pokud už existuje štítek, tak nemůžete měnit parametry. Prosím smažte nejdříve št" +
    "ítek.";
            this.LblOptionsWarningLabelExists.Visible = false;
            // 
            // CmbOptionsCurrency
            // 
            this.CmbOptionsCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsCurrency.FormattingEnabled = true;
            this.CmbOptionsCurrency.Items.AddRange(new object[] {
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
            this.CmbOptionsCurrency.Location = new System.Drawing.Point(252, 22);
            this.CmbOptionsCurrency.Name = "CmbOptionsCurrency";
            this.CmbOptionsCurrency.Size = new System.Drawing.Size(59, 21);
            this.CmbOptionsCurrency.TabIndex = 3;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(171, 25);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(71, 13);
            this.label40.TabIndex = 45;
            this.label40.Text = "Měna zásilky:";
            // 
            // CmbOptionsInsCurrency
            // 
            this.CmbOptionsInsCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsInsCurrency.FormattingEnabled = true;
            this.CmbOptionsInsCurrency.Items.AddRange(new object[] {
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
            this.CmbOptionsInsCurrency.Location = new System.Drawing.Point(252, 51);
            this.CmbOptionsInsCurrency.Name = "CmbOptionsInsCurrency";
            this.CmbOptionsInsCurrency.Size = new System.Drawing.Size(59, 21);
            this.CmbOptionsInsCurrency.TabIndex = 6;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(170, 55);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(80, 13);
            this.label41.TabIndex = 47;
            this.label41.Text = "Měna pojištění:";
            // 
            // openFileDialogPDFInvoice
            // 
            this.openFileDialogPDFInvoice.AddExtension = false;
            this.openFileDialogPDFInvoice.Filter = "Soubory PDF (*.pdf)|*.pdf";
            // 
            // TabOptions
            // 
            this.TabOptions.Controls.Add(this.prvni);
            this.TabOptions.Location = new System.Drawing.Point(4, 104);
            this.TabOptions.Name = "TabOptions";
            this.TabOptions.SelectedIndex = 0;
            this.TabOptions.Size = new System.Drawing.Size(930, 514);
            this.TabOptions.TabIndex = 49;
            // 
            // prvni
            // 
            this.prvni.BackColor = System.Drawing.SystemColors.Control;
            this.prvni.Controls.Add(this.GrpOptionsFedexBaterie);
            this.prvni.Controls.Add(this.GrpOptionsFedexAdr);
            this.prvni.Controls.Add(this.GrpOptionsTntAdr);
            this.prvni.Controls.Add(this.GrpOptionsADR);
            this.prvni.Controls.Add(this.TabOptionsParameters);
            this.prvni.Controls.Add(this.GrpOptionsMU);
            this.prvni.Controls.Add(this.BtnOptionsComputeVolume);
            this.prvni.Controls.Add(this.TxtOptionsVolume);
            this.prvni.Controls.Add(this.label30);
            this.prvni.Controls.Add(this.label4);
            this.prvni.Controls.Add(this.TxtOptionsPrice);
            this.prvni.Controls.Add(this.label13);
            this.prvni.Controls.Add(this.TxtOptionsHeight);
            this.prvni.Controls.Add(this.label2);
            this.prvni.Controls.Add(this.TxtOptionsWeight);
            this.prvni.Controls.Add(this.label14);
            this.prvni.Controls.Add(this.TxtOptionsLenght);
            this.prvni.Controls.Add(this.TxtOptionsWidth);
            this.prvni.Controls.Add(this.label12);
            this.prvni.Location = new System.Drawing.Point(4, 22);
            this.prvni.Name = "prvni";
            this.prvni.Padding = new System.Windows.Forms.Padding(3);
            this.prvni.Size = new System.Drawing.Size(922, 488);
            this.prvni.TabIndex = 0;
            this.prvni.Text = "1. balík";
            // 
            // GrpOptionsFedexAdr
            // 
            this.GrpOptionsFedexAdr.Controls.Add(this.ChkOptionsFedexAdrHazardous);
            this.GrpOptionsFedexAdr.Controls.Add(this.ChkOptionsFedexAdrBattery);
            this.GrpOptionsFedexAdr.Controls.Add(this.ChkOptionsFedexAdrLimitedQuantity);
            this.GrpOptionsFedexAdr.Controls.Add(this.ChkOptionsFedexAdrReportableQuantities);
            this.GrpOptionsFedexAdr.Controls.Add(this.ChkOptionsFedexAdrOther);
            this.GrpOptionsFedexAdr.Controls.Add(this.ChkOptionsFedexAdrSmallQuantity);
            this.GrpOptionsFedexAdr.Controls.Add(this.ChkOptionsFedexAdrCargoAircraft);
            this.GrpOptionsFedexAdr.Controls.Add(this.LblOptionsFedexAdrRegulation);
            this.GrpOptionsFedexAdr.Controls.Add(this.CmbOptionsFedexAdrRegulation);
            this.GrpOptionsFedexAdr.Controls.Add(this.LblOptionsFedexAdrAccessibility);
            this.GrpOptionsFedexAdr.Controls.Add(this.CmbOptionsFedexAdrAccessibility);
            this.GrpOptionsFedexAdr.Location = new System.Drawing.Point(478, 3);
            this.GrpOptionsFedexAdr.Name = "GrpOptionsFedexAdr";
            this.GrpOptionsFedexAdr.Size = new System.Drawing.Size(440, 90);
            this.GrpOptionsFedexAdr.TabIndex = 0;
            this.GrpOptionsFedexAdr.TabStop = false;
            this.GrpOptionsFedexAdr.Text = "Nebezpečné zboží (ADR)";
            this.GrpOptionsFedexAdr.Visible = false;
            // 
            // ChkOptionsFedexAdrHazardous
            // 
            this.ChkOptionsFedexAdrHazardous.AutoSize = true;
            this.ChkOptionsFedexAdrHazardous.Location = new System.Drawing.Point(8, 43);
            this.ChkOptionsFedexAdrHazardous.Name = "ChkOptionsFedexAdrHazardous";
            this.ChkOptionsFedexAdrHazardous.Size = new System.Drawing.Size(118, 17);
            this.ChkOptionsFedexAdrHazardous.TabIndex = 0;
            this.ChkOptionsFedexAdrHazardous.Text = "Nebezpečný obsah";
            this.ChkOptionsFedexAdrHazardous.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFedexAdrBattery
            // 
            this.ChkOptionsFedexAdrBattery.AutoSize = true;
            this.ChkOptionsFedexAdrBattery.Location = new System.Drawing.Point(132, 43);
            this.ChkOptionsFedexAdrBattery.Name = "ChkOptionsFedexAdrBattery";
            this.ChkOptionsFedexAdrBattery.Size = new System.Drawing.Size(59, 17);
            this.ChkOptionsFedexAdrBattery.TabIndex = 0;
            this.ChkOptionsFedexAdrBattery.Text = "Baterie";
            this.ChkOptionsFedexAdrBattery.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFedexAdrLimitedQuantity
            // 
            this.ChkOptionsFedexAdrLimitedQuantity.AutoSize = true;
            this.ChkOptionsFedexAdrLimitedQuantity.Location = new System.Drawing.Point(206, 43);
            this.ChkOptionsFedexAdrLimitedQuantity.Name = "ChkOptionsFedexAdrLimitedQuantity";
            this.ChkOptionsFedexAdrLimitedQuantity.Size = new System.Drawing.Size(117, 17);
            this.ChkOptionsFedexAdrLimitedQuantity.TabIndex = 0;
            this.ChkOptionsFedexAdrLimitedQuantity.Text = "Omezené množství";
            this.ChkOptionsFedexAdrLimitedQuantity.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFedexAdrReportableQuantities
            // 
            this.ChkOptionsFedexAdrReportableQuantities.AutoSize = true;
            this.ChkOptionsFedexAdrReportableQuantities.Location = new System.Drawing.Point(8, 67);
            this.ChkOptionsFedexAdrReportableQuantities.Name = "ChkOptionsFedexAdrReportableQuantities";
            this.ChkOptionsFedexAdrReportableQuantities.Size = new System.Drawing.Size(129, 17);
            this.ChkOptionsFedexAdrReportableQuantities.TabIndex = 0;
            this.ChkOptionsFedexAdrReportableQuantities.Text = "Ohlašované množství";
            this.ChkOptionsFedexAdrReportableQuantities.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFedexAdrOther
            // 
            this.ChkOptionsFedexAdrOther.AutoSize = true;
            this.ChkOptionsFedexAdrOther.Location = new System.Drawing.Point(152, 67);
            this.ChkOptionsFedexAdrOther.Name = "ChkOptionsFedexAdrOther";
            this.ChkOptionsFedexAdrOther.Size = new System.Drawing.Size(101, 17);
            this.ChkOptionsFedexAdrOther.TabIndex = 0;
            this.ChkOptionsFedexAdrOther.Text = "Jiné regulované";
            this.ChkOptionsFedexAdrOther.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFedexAdrSmallQuantity
            // 
            this.ChkOptionsFedexAdrSmallQuantity.AutoSize = true;
            this.ChkOptionsFedexAdrSmallQuantity.Location = new System.Drawing.Point(337, 43);
            this.ChkOptionsFedexAdrSmallQuantity.Name = "ChkOptionsFedexAdrSmallQuantity";
            this.ChkOptionsFedexAdrSmallQuantity.Size = new System.Drawing.Size(95, 17);
            this.ChkOptionsFedexAdrSmallQuantity.TabIndex = 0;
            this.ChkOptionsFedexAdrSmallQuantity.Text = "Malé množství";
            this.ChkOptionsFedexAdrSmallQuantity.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFedexAdrCargoAircraft
            // 
            this.ChkOptionsFedexAdrCargoAircraft.AutoSize = true;
            this.ChkOptionsFedexAdrCargoAircraft.Location = new System.Drawing.Point(268, 66);
            this.ChkOptionsFedexAdrCargoAircraft.Name = "ChkOptionsFedexAdrCargoAircraft";
            this.ChkOptionsFedexAdrCargoAircraft.Size = new System.Drawing.Size(122, 17);
            this.ChkOptionsFedexAdrCargoAircraft.TabIndex = 0;
            this.ChkOptionsFedexAdrCargoAircraft.Text = "Jen nákladní letadlo";
            this.ChkOptionsFedexAdrCargoAircraft.UseVisualStyleBackColor = true;
            // 
            // LblOptionsFedexAdrRegulation
            // 
            this.LblOptionsFedexAdrRegulation.AutoSize = true;
            this.LblOptionsFedexAdrRegulation.Location = new System.Drawing.Point(8, 19);
            this.LblOptionsFedexAdrRegulation.Name = "LblOptionsFedexAdrRegulation";
            this.LblOptionsFedexAdrRegulation.Size = new System.Drawing.Size(46, 13);
            this.LblOptionsFedexAdrRegulation.TabIndex = 0;
            this.LblOptionsFedexAdrRegulation.Text = "Předpis:";
            // 
            // CmbOptionsFedexAdrRegulation
            // 
            this.CmbOptionsFedexAdrRegulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsFedexAdrRegulation.DropDownWidth = 260;
            this.CmbOptionsFedexAdrRegulation.FormattingEnabled = true;
            this.CmbOptionsFedexAdrRegulation.Location = new System.Drawing.Point(62, 16);
            this.CmbOptionsFedexAdrRegulation.Name = "CmbOptionsFedexAdrRegulation";
            this.CmbOptionsFedexAdrRegulation.Size = new System.Drawing.Size(183, 21);
            this.CmbOptionsFedexAdrRegulation.TabIndex = 0;
            // 
            // LblOptionsFedexAdrAccessibility
            // 
            this.LblOptionsFedexAdrAccessibility.AutoSize = true;
            this.LblOptionsFedexAdrAccessibility.Location = new System.Drawing.Point(251, 19);
            this.LblOptionsFedexAdrAccessibility.Name = "LblOptionsFedexAdrAccessibility";
            this.LblOptionsFedexAdrAccessibility.Size = new System.Drawing.Size(65, 13);
            this.LblOptionsFedexAdrAccessibility.TabIndex = 0;
            this.LblOptionsFedexAdrAccessibility.Text = "Přístupnost:";
            // 
            // CmbOptionsFedexAdrAccessibility
            // 
            this.CmbOptionsFedexAdrAccessibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsFedexAdrAccessibility.DropDownWidth = 260;
            this.CmbOptionsFedexAdrAccessibility.FormattingEnabled = true;
            this.CmbOptionsFedexAdrAccessibility.Location = new System.Drawing.Point(319, 16);
            this.CmbOptionsFedexAdrAccessibility.Name = "CmbOptionsFedexAdrAccessibility";
            this.CmbOptionsFedexAdrAccessibility.Size = new System.Drawing.Size(115, 21);
            this.CmbOptionsFedexAdrAccessibility.TabIndex = 0;
            // 
            // GrpOptionsTntAdr
            // 
            this.GrpOptionsTntAdr.Controls.Add(this.LblOptionsTntAdrUnCode);
            this.GrpOptionsTntAdr.Controls.Add(this.TxtOptionsTntAdrUnCode);
            this.GrpOptionsTntAdr.Controls.Add(this.LblOptionsTntAdrPackageGroup);
            this.GrpOptionsTntAdr.Controls.Add(this.CmbOptionsTntAdrPackageGroup);
            this.GrpOptionsTntAdr.Controls.Add(this.ChkOptionsTntAdrHazardous);
            this.GrpOptionsTntAdr.Controls.Add(this.ChkOptionsTntAdrLimitedQuantity);
            this.GrpOptionsTntAdr.Controls.Add(this.ChkOptionsTntAdrBatteries);
            this.GrpOptionsTntAdr.Controls.Add(this.LblOptionsTntAdrNapoveda);
            this.GrpOptionsTntAdr.Location = new System.Drawing.Point(478, 3);
            this.GrpOptionsTntAdr.Name = "GrpOptionsTntAdr";
            this.GrpOptionsTntAdr.Size = new System.Drawing.Size(440, 90);
            this.GrpOptionsTntAdr.TabIndex = 0;
            this.GrpOptionsTntAdr.TabStop = false;
            this.GrpOptionsTntAdr.Text = "Nebezpečné zboží (ADR)";
            this.GrpOptionsTntAdr.Visible = false;
            // 
            // LblOptionsTntAdrUnCode
            // 
            this.LblOptionsTntAdrUnCode.AutoSize = true;
            this.LblOptionsTntAdrUnCode.Location = new System.Drawing.Point(8, 19);
            this.LblOptionsTntAdrUnCode.Name = "LblOptionsTntAdrUnCode";
            this.LblOptionsTntAdrUnCode.Size = new System.Drawing.Size(52, 13);
            this.LblOptionsTntAdrUnCode.TabIndex = 0;
            this.LblOptionsTntAdrUnCode.Text = "UN číslo:";
            // 
            // LblOptionsTntAdrPackageGroup
            // 
            this.LblOptionsTntAdrPackageGroup.AutoSize = true;
            this.LblOptionsTntAdrPackageGroup.Location = new System.Drawing.Point(132, 19);
            this.LblOptionsTntAdrPackageGroup.Name = "LblOptionsTntAdrPackageGroup";
            this.LblOptionsTntAdrPackageGroup.Size = new System.Drawing.Size(90, 13);
            this.LblOptionsTntAdrPackageGroup.TabIndex = 0;
            this.LblOptionsTntAdrPackageGroup.Text = "Obalová skupina:";
            // 
            // CmbOptionsTntAdrPackageGroup
            // 
            this.CmbOptionsTntAdrPackageGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsTntAdrPackageGroup.FormattingEnabled = true;
            this.CmbOptionsTntAdrPackageGroup.Location = new System.Drawing.Point(225, 16);
            this.CmbOptionsTntAdrPackageGroup.Name = "CmbOptionsTntAdrPackageGroup";
            this.CmbOptionsTntAdrPackageGroup.Size = new System.Drawing.Size(60, 21);
            this.CmbOptionsTntAdrPackageGroup.TabIndex = 0;
            // 
            // ChkOptionsTntAdrHazardous
            // 
            this.ChkOptionsTntAdrHazardous.AutoSize = true;
            this.ChkOptionsTntAdrHazardous.Location = new System.Drawing.Point(8, 43);
            this.ChkOptionsTntAdrHazardous.Name = "ChkOptionsTntAdrHazardous";
            this.ChkOptionsTntAdrHazardous.Size = new System.Drawing.Size(118, 17);
            this.ChkOptionsTntAdrHazardous.TabIndex = 0;
            this.ChkOptionsTntAdrHazardous.Text = "Nebezpečný obsah";
            this.ChkOptionsTntAdrHazardous.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsTntAdrLimitedQuantity
            // 
            this.ChkOptionsTntAdrLimitedQuantity.AutoSize = true;
            this.ChkOptionsTntAdrLimitedQuantity.Location = new System.Drawing.Point(132, 43);
            this.ChkOptionsTntAdrLimitedQuantity.Name = "ChkOptionsTntAdrLimitedQuantity";
            this.ChkOptionsTntAdrLimitedQuantity.Size = new System.Drawing.Size(117, 17);
            this.ChkOptionsTntAdrLimitedQuantity.TabIndex = 0;
            this.ChkOptionsTntAdrLimitedQuantity.Text = "Omezené množství";
            this.ChkOptionsTntAdrLimitedQuantity.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsTntAdrBatteries
            // 
            this.ChkOptionsTntAdrBatteries.AutoSize = true;
            this.ChkOptionsTntAdrBatteries.Location = new System.Drawing.Point(262, 43);
            this.ChkOptionsTntAdrBatteries.Name = "ChkOptionsTntAdrBatteries";
            this.ChkOptionsTntAdrBatteries.Size = new System.Drawing.Size(98, 17);
            this.ChkOptionsTntAdrBatteries.TabIndex = 0;
            this.ChkOptionsTntAdrBatteries.Text = "Lithiové baterie";
            this.ChkOptionsTntAdrBatteries.UseVisualStyleBackColor = true;
            // 
            // LblOptionsTntAdrNapoveda
            // 
            this.LblOptionsTntAdrNapoveda.AutoSize = true;
            this.LblOptionsTntAdrNapoveda.ForeColor = System.Drawing.SystemColors.GrayText;
            this.LblOptionsTntAdrNapoveda.Location = new System.Drawing.Point(8, 67);
            this.LblOptionsTntAdrNapoveda.Name = "LblOptionsTntAdrNapoveda";
            this.LblOptionsTntAdrNapoveda.Size = new System.Drawing.Size(235, 13);
            this.LblOptionsTntAdrNapoveda.TabIndex = 0;
            this.LblOptionsTntAdrNapoveda.Text = "UN číslo i obalová skupina jsou u TNT povinné.";
            // 
            // GrpOptionsADR
            // 
            this.GrpOptionsADR.Controls.Add(this.OptionsADRGrid);
            this.GrpOptionsADR.Location = new System.Drawing.Point(478, 3);
            this.GrpOptionsADR.Name = "GrpOptionsADR";
            this.GrpOptionsADR.Size = new System.Drawing.Size(440, 141);
            this.GrpOptionsADR.TabIndex = 96;
            this.GrpOptionsADR.TabStop = false;
            this.GrpOptionsADR.Text = "ADR položky";
            this.GrpOptionsADR.Visible = false;
            // 
            // OptionsADRGrid
            // 
            this.OptionsADRGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = System.Drawing.SystemColors.Control;
            style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            style.ForeColor = System.Drawing.SystemColors.WindowText;
            style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.OptionsADRGrid.ColumnHeadersDefaultCellStyle = style;
            this.OptionsADRGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.OptionsADRGrid.Location = new System.Drawing.Point(6, 16);
            this.OptionsADRGrid.MultiSelect = false;
            this.OptionsADRGrid.Name = "OptionsADRGrid";
            this.OptionsADRGrid.RowHeadersVisible = false;
            this.OptionsADRGrid.RowHeadersWidth = 20;
            this.OptionsADRGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.OptionsADRGrid.Size = new System.Drawing.Size(428, 119);
            this.OptionsADRGrid.TabIndex = 94;
            this.OptionsADRGrid.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.OptionsADRGrid_UserAddedRow);
            // 
            // GrpOptionsMU
            // 
            this.GrpOptionsMU.Controls.Add(this.TxtOptionsMULoadingLengthPallets);
            this.GrpOptionsMU.Controls.Add(this.label82);
            this.GrpOptionsMU.Controls.Add(this.TxtOptionsMUCount);
            this.GrpOptionsMU.Controls.Add(this.label83);
            this.GrpOptionsMU.Controls.Add(this.label159);
            this.GrpOptionsMU.Controls.Add(this.CmbOptionsMUType);
            this.GrpOptionsMU.Controls.Add(this.LblOptionsMUSubType);
            this.GrpOptionsMU.Controls.Add(this.CmbOptionsMUSubType);
            this.GrpOptionsMU.Controls.Add(this.LblOptionsMUSubCount);
            this.GrpOptionsMU.Controls.Add(this.TxtOptionsMUSubCount);
            this.GrpOptionsMU.Location = new System.Drawing.Point(5, 68);
            this.GrpOptionsMU.Name = "GrpOptionsMU";
            this.GrpOptionsMU.Size = new System.Drawing.Size(465, 76);
            this.GrpOptionsMU.TabIndex = 93;
            this.GrpOptionsMU.TabStop = false;
            this.GrpOptionsMU.Text = "Manipulační jednotky";
            // 
            // TxtOptionsMULoadingLengthPallets
            // 
            this.TxtOptionsMULoadingLengthPallets.DecimalPlaces = 2;
            this.TxtOptionsMULoadingLengthPallets.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.TxtOptionsMULoadingLengthPallets.Location = new System.Drawing.Point(246, 47);
            this.TxtOptionsMULoadingLengthPallets.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.TxtOptionsMULoadingLengthPallets.Name = "TxtOptionsMULoadingLengthPallets";
            this.TxtOptionsMULoadingLengthPallets.Size = new System.Drawing.Size(76, 20);
            this.TxtOptionsMULoadingLengthPallets.TabIndex = 44;
            this.TxtOptionsMULoadingLengthPallets.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(154, 51);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(89, 13);
            this.label82.TabIndex = 45;
            this.label82.Text = "Nakládací délka:";
            // 
            // TxtOptionsMUCount
            // 
            this.TxtOptionsMUCount.Location = new System.Drawing.Point(47, 48);
            this.TxtOptionsMUCount.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.TxtOptionsMUCount.Name = "TxtOptionsMUCount";
            this.TxtOptionsMUCount.Size = new System.Drawing.Size(65, 20);
            this.TxtOptionsMUCount.TabIndex = 42;
            this.TxtOptionsMUCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(6, 52);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(38, 13);
            this.label83.TabIndex = 43;
            this.label83.Text = "Počet:";
            // 
            // label159
            // 
            this.label159.AutoSize = true;
            this.label159.Location = new System.Drawing.Point(5, 22);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(71, 13);
            this.label159.TabIndex = 41;
            this.label159.Text = "Typ jednotky:";
            // 
            // CmbOptionsMUType
            // 
            this.CmbOptionsMUType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsMUType.DropDownWidth = 300;
            this.CmbOptionsMUType.FormattingEnabled = true;
            this.CmbOptionsMUType.Location = new System.Drawing.Point(82, 18);
            this.CmbOptionsMUType.MaxDropDownItems = 30;
            this.CmbOptionsMUType.Name = "CmbOptionsMUType";
            this.CmbOptionsMUType.Size = new System.Drawing.Size(241, 21);
            this.CmbOptionsMUType.TabIndex = 40;
            // 
            // LblOptionsMUSubType
            // 
            this.LblOptionsMUSubType.AutoSize = true;
            this.LblOptionsMUSubType.Location = new System.Drawing.Point(331, 22);
            this.LblOptionsMUSubType.Name = "LblOptionsMUSubType";
            this.LblOptionsMUSubType.Size = new System.Drawing.Size(56, 13);
            this.LblOptionsMUSubType.TabIndex = 46;
            this.LblOptionsMUSubType.Text = "Na paletě:";
            // 
            // CmbOptionsMUSubType
            // 
            this.CmbOptionsMUSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsMUSubType.DropDownWidth = 300;
            this.CmbOptionsMUSubType.FormattingEnabled = true;
            this.CmbOptionsMUSubType.Location = new System.Drawing.Point(396, 18);
            this.CmbOptionsMUSubType.MaxDropDownItems = 30;
            this.CmbOptionsMUSubType.Name = "CmbOptionsMUSubType";
            this.CmbOptionsMUSubType.Size = new System.Drawing.Size(63, 21);
            this.CmbOptionsMUSubType.TabIndex = 47;
            // 
            // LblOptionsMUSubCount
            // 
            this.LblOptionsMUSubCount.AutoSize = true;
            this.LblOptionsMUSubCount.Location = new System.Drawing.Point(331, 52);
            this.LblOptionsMUSubCount.Name = "LblOptionsMUSubCount";
            this.LblOptionsMUSubCount.Size = new System.Drawing.Size(52, 13);
            this.LblOptionsMUSubCount.TabIndex = 48;
            this.LblOptionsMUSubCount.Text = "Počet ks:";
            // 
            // TxtOptionsMUSubCount
            // 
            this.TxtOptionsMUSubCount.Location = new System.Drawing.Point(396, 48);
            this.TxtOptionsMUSubCount.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.TxtOptionsMUSubCount.Name = "TxtOptionsMUSubCount";
            this.TxtOptionsMUSubCount.Size = new System.Drawing.Size(63, 20);
            this.TxtOptionsMUSubCount.TabIndex = 49;
            this.TxtOptionsMUSubCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TxtOptionsVolume
            // 
            this.TxtOptionsVolume.DecimalPlaces = 3;
            this.TxtOptionsVolume.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.TxtOptionsVolume.Location = new System.Drawing.Point(375, 38);
            this.TxtOptionsVolume.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.TxtOptionsVolume.Name = "TxtOptionsVolume";
            this.TxtOptionsVolume.Size = new System.Drawing.Size(63, 20);
            this.TxtOptionsVolume.TabIndex = 65;
            this.TxtOptionsVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(308, 41);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(66, 13);
            this.label30.TabIndex = 66;
            this.label30.Text = "Objem v m3:";
            // 
            // groupBox28
            // 
            this.groupBox28.Controls.Add(this.label5);
            this.groupBox28.Controls.Add(this.TxtOptionsCodPrice);
            this.groupBox28.Controls.Add(this.label40);
            this.groupBox28.Controls.Add(this.ChkOptionsSwap);
            this.groupBox28.Controls.Add(this.CmbOptionsInsCurrency);
            this.groupBox28.Controls.Add(this.ChkOptionsCreditCard);
            this.groupBox28.Controls.Add(this.CmbOptionsCurrency);
            this.groupBox28.Controls.Add(this.label41);
            this.groupBox28.Controls.Add(this.label3);
            this.groupBox28.Controls.Add(this.TxtOptionsNote);
            this.groupBox28.Location = new System.Drawing.Point(186, 21);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(742, 79);
            this.groupBox28.TabIndex = 50;
            this.groupBox28.TabStop = false;
            this.groupBox28.Text = "Parametry pro celou zásilku";
            // 
            // dataGridViewTextBoxColumn1
            // 
            style2.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = style2;
            this.dataGridViewTextBoxColumn1.FillWeight = 80F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Počet";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn2
            // 
            style3.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = style3;
            this.dataGridViewTextBoxColumn2.HeaderText = "Váha";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Šířka v cm";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn6
            // 
            style4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = style4;
            this.dataGridViewTextBoxColumn6.HeaderText = "Váha v kg";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // OptionsDialog
            // 
            this.AcceptButton = this.BtnOptionsSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(934, 661);
            this.Controls.Add(this.groupBox28);
            this.Controls.Add(this.TabOptions);
            this.Controls.Add(this.BtnOptionsSave);
            this.Controls.Add(this.CmbOptionsPackagesCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LblOptionsWarningLabelExists);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parametry zásilky";
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsCodPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsDHLDEAdditionalFee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsCPAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsSpringDeliveryCosts)).EndInit();
            this.GrpOptionsDPDBank.ResumeLayout(false);
            this.GrpOptionsDPDBank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsSDSWrapBackCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsDHLParcelContent)).EndInit();
            this.GrpOptionsDbSchenkerCountryReference.ResumeLayout(false);
            this.GrpOptionsDbSchenkerCountryReference.PerformLayout();
            this.GrpOptionsRabenCountryReference.ResumeLayout(false);
            this.GrpOptionsRabenCountryReference.PerformLayout();
            this.GrpOptionsFedexBaterie.ResumeLayout(false);
            this.GrpOptionsFedexBaterie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsPPLContent)).EndInit();
            this.TabDhl.ResumeLayout(false);
            this.TabDhlHlavni.ResumeLayout(false);
            this.TabDhlHlavni.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.TabDhlClo.ResumeLayout(false);
            this.TabDhlClo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsDHLContent)).EndInit();
            this.TabOptionsParameters.ResumeLayout(false);
            this.cp.ResumeLayout(false);
            this.cp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsCPContent)).EndInit();
            this.sp.ResumeLayout(false);
            this.sp.PerformLayout();
            this.GrpOptionsSPServices.ResumeLayout(false);
            this.GrpOptionsSPServices.PerformLayout();
            this.sameday.ResumeLayout(false);
            this.sameday.PerformLayout();
            this.balikovna.ResumeLayout(false);
            this.balikovna.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsBalikovnaContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsBalikovnaWrapBackCount)).EndInit();
            this.ppl.ResumeLayout(false);
            this.ppl.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.dhl.ResumeLayout(false);
            this.ups.ResumeLayout(false);
            this.ups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsUPSContent)).EndInit();
            this.GrpOptionsUPSNeutralize.ResumeLayout(false);
            this.GrpOptionsUPSNeutralize.PerformLayout();
            this.pbh.ResumeLayout(false);
            this.pbh.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsPBHContent)).EndInit();
            this.dhlsk.ResumeLayout(false);
            this.dhlsk.PerformLayout();
            this.tnt.ResumeLayout(false);
            this.tnt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsTNTContent)).EndInit();
            this.sps.ResumeLayout(false);
            this.sps.PerformLayout();
            this.zasilkovna.ResumeLayout(false);
            this.zasilkovna.PerformLayout();
            this.groupBox31.ResumeLayout(false);
            this.groupBox31.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsZasilkovnaContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsZasilkovnaDeliveryCosts)).EndInit();
            this.toptrans.ResumeLayout(false);
            this.toptrans.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsTT_WRAP_BACK_COUNT)).EndInit();
            this.gw.ResumeLayout(false);
            this.gw.PerformLayout();
            this.gwcz.ResumeLayout(false);
            this.gwcz.PerformLayout();
            this.gls.ResumeLayout(false);
            this.gls.PerformLayout();
            this.GrpOptionsGLSVdl.ResumeLayout(false);
            this.GrpOptionsGLSVdl.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.dpd.ResumeLayout(false);
            this.dpd.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.geis.ResumeLayout(false);
            this.geis.PerformLayout();
            this.GrpOptionsGeisPickup.ResumeLayout(false);
            this.GrpOptionsGeisPickup.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.intime.ResumeLayout(false);
            this.intime.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.ulozenka.ResumeLayout(false);
            this.ulozenka.PerformLayout();
            this.messenger.ResumeLayout(false);
            this.messenger.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.fofr.ResumeLayout(false);
            this.fofr.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.dhlde.ResumeLayout(false);
            this.TabDhlDe.ResumeLayout(false);
            this.TabDhlDeHlavni.ResumeLayout(false);
            this.TabDhlDeHlavni.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.GrpOptionsDHLDEBranch.ResumeLayout(false);
            this.GrpOptionsDHLDEBranch.PerformLayout();
            this.GrpOptionsDHLDEFullAge.ResumeLayout(false);
            this.GrpOptionsDHLDEFullAge.PerformLayout();
            this.TabDhlDeClo.ResumeLayout(false);
            this.TabDhlDeClo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsDHLDEContent)).EndInit();
            this.fedex.ResumeLayout(false);
            this.TabFedex.ResumeLayout(false);
            this.TabFedexHlavni.ResumeLayout(false);
            this.TabFedexHlavni.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.TabFedexClo.ResumeLayout(false);
            this.TabFedexClo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsFedexContent)).EndInit();
            this.TabFedexDovozce.ResumeLayout(false);
            this.GrpOptionsFedexNeutralize.ResumeLayout(false);
            this.GrpOptionsFedexNeutralize.PerformLayout();
            this.GrpOptionsFedexFaktura.ResumeLayout(false);
            this.GrpOptionsFedexFaktura.PerformLayout();
            this.dachser.ResumeLayout(false);
            this.dachser.PerformLayout();
            this.GrpOptionsDachserCountryRef.ResumeLayout(false);
            this.GrpOptionsDachserCountryRef.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.dhlparcel.ResumeLayout(false);
            this.dhlparcel.PerformLayout();
            this.raben.ResumeLayout(false);
            this.raben.PerformLayout();
            this.GrpOptionsRabenAdditionalServices.ResumeLayout(false);
            this.GrpOptionsRabenAdditionalServices.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsRaben_WRAP_BACK_COUNT)).EndInit();
            this.spring.ResumeLayout(false);
            this.spring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsSpringContent)).EndInit();
            this.dhlfreightec.ResumeLayout(false);
            this.dhlfreightec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsDHLFreightECWrapBackCount)).EndInit();
            this.kurier.ResumeLayout(false);
            this.kurier.PerformLayout();
            this.groupBox27.ResumeLayout(false);
            this.groupBox27.PerformLayout();
            this.dbschenker.ResumeLayout(false);
            this.TabDbSchenker.ResumeLayout(false);
            this.TabDbSchenkerHlavni.ResumeLayout(false);
            this.TabDbSchenkerHlavni.PerformLayout();
            this.GrpOptionsDbSchenkerAdditionalServices.ResumeLayout(false);
            this.GrpOptionsDbSchenkerAdditionalServices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsDbSchenkerTransformTempFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsDbSchenkerTransformTempTo)).EndInit();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.TabDbSchenkerClo.ResumeLayout(false);
            this.GrpOptionsDbSchenkerExportDeclarant.ResumeLayout(false);
            this.GrpOptionsDbSchenkerExportDeclarant.PerformLayout();
            this.GrpOptionsDbSchenkerImportDeclarant.ResumeLayout(false);
            this.GrpOptionsDbSchenkerImportDeclarant.PerformLayout();
            this.japo.ResumeLayout(false);
            this.japo.PerformLayout();
            this.GrpOptionsJapoAdditionalServices.ResumeLayout(false);
            this.GrpOptionsJapoAdditionalServices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsJapoContent)).EndInit();
            this.liftago.ResumeLayout(false);
            this.liftago.PerformLayout();
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.magyarposta.ResumeLayout(false);
            this.magyarposta.PerformLayout();
            this.GrpOptionsMagyarPostaAdditionalServices.ResumeLayout(false);
            this.GrpOptionsMagyarPostaAdditionalServices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrdOptionsMagyarPostaContent)).EndInit();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox26.ResumeLayout(false);
            this.groupBox26.PerformLayout();
            this.sds.ResumeLayout(false);
            this.sds.PerformLayout();
            this.GrpOptionsSDSAdditionalServices.ResumeLayout(false);
            this.GrpOptionsSDSAdditionalServices.PerformLayout();
            this.groupBox32.ResumeLayout(false);
            this.groupBox32.PerformLayout();
            this.groupBox33.ResumeLayout(false);
            this.groupBox33.PerformLayout();
            this.qdl.ResumeLayout(false);
            this.qdl.PerformLayout();
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.inpost.ResumeLayout(false);
            this.inpost.PerformLayout();
            this.expedico.ResumeLayout(false);
            this.expedico.PerformLayout();
            this.onebyallegro.ResumeLayout(false);
            this.onebyallegro.PerformLayout();
            this.groupBox34.ResumeLayout(false);
            this.groupBox34.PerformLayout();
            this.GrpOptionsObAAdditionalServices.ResumeLayout(false);
            this.GrpOptionsObAAdditionalServices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsLenght)).EndInit();
            this.TabOptions.ResumeLayout(false);
            this.prvni.ResumeLayout(false);
            this.prvni.PerformLayout();
            this.GrpOptionsFedexAdr.ResumeLayout(false);
            this.GrpOptionsFedexAdr.PerformLayout();
            this.GrpOptionsTntAdr.ResumeLayout(false);
            this.GrpOptionsTntAdr.PerformLayout();
            this.GrpOptionsADR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsADRGrid)).EndInit();
            this.GrpOptionsMU.ResumeLayout(false);
            this.GrpOptionsMU.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsMULoadingLengthPallets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsMUCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsMUSubCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtOptionsVolume)).EndInit();
            this.groupBox28.ResumeLayout(false);
            this.groupBox28.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
