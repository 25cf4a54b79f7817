using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class OptionsDialog
    {
        private void InitializeComponentPart7()
        {
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            // 
            // TxtOptionsUPSNeutralizeName
            // 
            TxtOptionsUPSNeutralizeName.Location = new Point(208, 45);
            TxtOptionsUPSNeutralizeName.MaxLength = 35;
            TxtOptionsUPSNeutralizeName.Name = "TxtOptionsUPSNeutralizeName";
            TxtOptionsUPSNeutralizeName.Size = new Size(78, 20);
            TxtOptionsUPSNeutralizeName.TabIndex = 137;
            // 
            // LblOptionsUPSNeutralizeStreet
            // 
            LblOptionsUPSNeutralizeStreet.AutoSize = true;
            LblOptionsUPSNeutralizeStreet.Location = new Point(303, 49);
            LblOptionsUPSNeutralizeStreet.Name = "LblOptionsUPSNeutralizeStreet";
            LblOptionsUPSNeutralizeStreet.Size = new Size(34, 13);
            LblOptionsUPSNeutralizeStreet.TabIndex = 0;
            LblOptionsUPSNeutralizeStreet.Text = "Ulice:";
            // 
            // TxtOptionsUPSNeutralizeStreet
            // 
            TxtOptionsUPSNeutralizeStreet.Location = new Point(350, 45);
            TxtOptionsUPSNeutralizeStreet.MaxLength = 35;
            TxtOptionsUPSNeutralizeStreet.Name = "TxtOptionsUPSNeutralizeStreet";
            TxtOptionsUPSNeutralizeStreet.Size = new Size(78, 20);
            TxtOptionsUPSNeutralizeStreet.TabIndex = 154;
            // 
            // LblOptionsUPSNeutralizeCity
            // 
            LblOptionsUPSNeutralizeCity.AutoSize = true;
            LblOptionsUPSNeutralizeCity.Location = new Point(6, 70);
            LblOptionsUPSNeutralizeCity.Name = "LblOptionsUPSNeutralizeCity";
            LblOptionsUPSNeutralizeCity.Size = new Size(39, 13);
            LblOptionsUPSNeutralizeCity.TabIndex = 0;
            LblOptionsUPSNeutralizeCity.Text = "Město:";
            // 
            // TxtOptionsUPSNeutralizeCity
            // 
            TxtOptionsUPSNeutralizeCity.Location = new Point(66, 67);
            TxtOptionsUPSNeutralizeCity.MaxLength = 35;
            TxtOptionsUPSNeutralizeCity.Name = "TxtOptionsUPSNeutralizeCity";
            TxtOptionsUPSNeutralizeCity.Size = new Size(78, 20);
            TxtOptionsUPSNeutralizeCity.TabIndex = 171;
            // 
            // LblOptionsUPSNeutralizeZip
            // 
            LblOptionsUPSNeutralizeZip.AutoSize = true;
            LblOptionsUPSNeutralizeZip.Location = new Point(168, 70);
            LblOptionsUPSNeutralizeZip.Name = "LblOptionsUPSNeutralizeZip";
            LblOptionsUPSNeutralizeZip.Size = new Size(31, 13);
            LblOptionsUPSNeutralizeZip.TabIndex = 0;
            LblOptionsUPSNeutralizeZip.Text = "PSČ:";
            // 
            // TxtOptionsUPSNeutralizeZip
            // 
            TxtOptionsUPSNeutralizeZip.Location = new Point(208, 67);
            TxtOptionsUPSNeutralizeZip.MaxLength = 12;
            TxtOptionsUPSNeutralizeZip.Name = "TxtOptionsUPSNeutralizeZip";
            TxtOptionsUPSNeutralizeZip.Size = new Size(78, 20);
            TxtOptionsUPSNeutralizeZip.TabIndex = 188;
            // 
            // LblOptionsUPSNeutralizeCountry
            // 
            LblOptionsUPSNeutralizeCountry.AutoSize = true;
            LblOptionsUPSNeutralizeCountry.Location = new Point(303, 71);
            LblOptionsUPSNeutralizeCountry.Name = "LblOptionsUPSNeutralizeCountry";
            LblOptionsUPSNeutralizeCountry.Size = new Size(37, 13);
            LblOptionsUPSNeutralizeCountry.TabIndex = 0;
            LblOptionsUPSNeutralizeCountry.Text = "Země:";
            // 
            // TxtOptionsUPSNeutralizeCountry
            // 
            TxtOptionsUPSNeutralizeCountry.Location = new Point(350, 67);
            TxtOptionsUPSNeutralizeCountry.MaxLength = 2;
            TxtOptionsUPSNeutralizeCountry.Name = "TxtOptionsUPSNeutralizeCountry";
            TxtOptionsUPSNeutralizeCountry.Size = new Size(78, 20);
            TxtOptionsUPSNeutralizeCountry.TabIndex = 205;
            // 
            // LblOptionsUPSNeutralizePhone
            // 
            LblOptionsUPSNeutralizePhone.AutoSize = true;
            LblOptionsUPSNeutralizePhone.Location = new Point(6, 92);
            LblOptionsUPSNeutralizePhone.Name = "LblOptionsUPSNeutralizePhone";
            LblOptionsUPSNeutralizePhone.Size = new Size(46, 13);
            LblOptionsUPSNeutralizePhone.TabIndex = 0;
            LblOptionsUPSNeutralizePhone.Text = "Telefon:";
            // 
            // TxtOptionsUPSNeutralizePhone
            // 
            TxtOptionsUPSNeutralizePhone.Location = new Point(66, 89);
            TxtOptionsUPSNeutralizePhone.MaxLength = 20;
            TxtOptionsUPSNeutralizePhone.Name = "TxtOptionsUPSNeutralizePhone";
            TxtOptionsUPSNeutralizePhone.Size = new Size(78, 20);
            TxtOptionsUPSNeutralizePhone.TabIndex = 222;
            // 
            // LblOptionsUPSNeutralizeEmail
            // 
            LblOptionsUPSNeutralizeEmail.AutoSize = true;
            LblOptionsUPSNeutralizeEmail.Location = new Point(168, 92);
            LblOptionsUPSNeutralizeEmail.Name = "LblOptionsUPSNeutralizeEmail";
            LblOptionsUPSNeutralizeEmail.Size = new Size(38, 13);
            LblOptionsUPSNeutralizeEmail.TabIndex = 0;
            LblOptionsUPSNeutralizeEmail.Text = "E-mail:";
            // 
            // TxtOptionsUPSNeutralizeEmail
            // 
            TxtOptionsUPSNeutralizeEmail.Location = new Point(208, 89);
            TxtOptionsUPSNeutralizeEmail.MaxLength = 50;
            TxtOptionsUPSNeutralizeEmail.Name = "TxtOptionsUPSNeutralizeEmail";
            TxtOptionsUPSNeutralizeEmail.Size = new Size(78, 20);
            TxtOptionsUPSNeutralizeEmail.TabIndex = 239;
            // 
            // LblOptionsUPSNeutralizeRegion
            // 
            LblOptionsUPSNeutralizeRegion.AutoSize = true;
            LblOptionsUPSNeutralizeRegion.Location = new Point(303, 93);
            LblOptionsUPSNeutralizeRegion.Name = "LblOptionsUPSNeutralizeRegion";
            LblOptionsUPSNeutralizeRegion.Size = new Size(44, 13);
            LblOptionsUPSNeutralizeRegion.TabIndex = 0;
            LblOptionsUPSNeutralizeRegion.Text = "Region:";
            // 
            // TxtOptionsUPSNeutralizeRegion
            // 
            TxtOptionsUPSNeutralizeRegion.Location = new Point(350, 89);
            TxtOptionsUPSNeutralizeRegion.MaxLength = 5;
            TxtOptionsUPSNeutralizeRegion.Name = "TxtOptionsUPSNeutralizeRegion";
            TxtOptionsUPSNeutralizeRegion.Size = new Size(78, 20);
            TxtOptionsUPSNeutralizeRegion.TabIndex = 256;
            // 
            // LblOptionsUPSNeutralizeAccountNumber
            // 
            LblOptionsUPSNeutralizeAccountNumber.AutoSize = true;
            LblOptionsUPSNeutralizeAccountNumber.Location = new Point(148, 23);
            LblOptionsUPSNeutralizeAccountNumber.Name = "LblOptionsUPSNeutralizeAccountNumber";
            LblOptionsUPSNeutralizeAccountNumber.Size = new Size(58, 13);
            LblOptionsUPSNeutralizeAccountNumber.TabIndex = 0;
            LblOptionsUPSNeutralizeAccountNumber.Text = "Účet UPS:";
            // 
            // TxtOptionsUPSNeutralizeAccountNumber
            // 
            TxtOptionsUPSNeutralizeAccountNumber.Location = new Point(208, 20);
            TxtOptionsUPSNeutralizeAccountNumber.MaxLength = 35;
            TxtOptionsUPSNeutralizeAccountNumber.Name = "TxtOptionsUPSNeutralizeAccountNumber";
            TxtOptionsUPSNeutralizeAccountNumber.Size = new Size(78, 20);
            TxtOptionsUPSNeutralizeAccountNumber.TabIndex = 273;
            // 
            // LblOptionsUPSStreetAppend
            // 
            LblOptionsUPSStreetAppend.AutoSize = true;
            LblOptionsUPSStreetAppend.Location = new Point(4, 151);
            LblOptionsUPSStreetAppend.Name = "LblOptionsUPSStreetAppend";
            LblOptionsUPSStreetAppend.Size = new Size(81, 13);
            LblOptionsUPSStreetAppend.TabIndex = 0;
            LblOptionsUPSStreetAppend.Text = "Dodatek k ulici:";
            // 
            // LblOptionsUPSBranchId
            // 
            LblOptionsUPSBranchId.AutoSize = true;
            LblOptionsUPSBranchId.Location = new Point(263, 151);
            LblOptionsUPSBranchId.Name = "LblOptionsUPSBranchId";
            LblOptionsUPSBranchId.Size = new Size(72, 13);
            LblOptionsUPSBranchId.TabIndex = 0;
            LblOptionsUPSBranchId.Text = "Access Point:";
            // 
            // pbh
            // 
            pbh.Controls.Add(ChkOptionsPBHDelInsurance);
            pbh.Controls.Add(label19);
            pbh.Controls.Add(GrdOptionsPBHContent);
            pbh.Controls.Add(LblOptionsPBHHouseNumber);
            pbh.Controls.Add(TxtOptionsPBHHouseNumber);
            pbh.Location = new Point(4, 22);
            pbh.Name = "pbh";
            pbh.Size = new Size(908, 309);
            pbh.TabIndex = 4;
            pbh.Text = "PBH";
            pbh.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsPBHDelInsurance
            // 
            ChkOptionsPBHDelInsurance.AutoSize = true;
            ChkOptionsPBHDelInsurance.Location = new Point(10, 51);
            ChkOptionsPBHDelInsurance.Name = "ChkOptionsPBHDelInsurance";
            ChkOptionsPBHDelInsurance.Size = new Size(79, 17);
            ChkOptionsPBHDelInsurance.TabIndex = 49;
            ChkOptionsPBHDelInsurance.Tag = "40";
            ChkOptionsPBHDelInsurance.Text = "Připojištění";
            ChkOptionsPBHDelInsurance.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(2, 112);
            label19.Name = "label19";
            label19.Size = new Size(147, 13);
            label19.TabIndex = 48;
            label19.Text = "Popis zásilky pro celní řízení:";
            label19.Visible = false;
            // 
            // GrdOptionsPBHContent
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = SystemColors.Control;
            dataGridViewCellStyle13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            dataGridViewCellStyle13.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = DataGridViewTriState.True;
            GrdOptionsPBHContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            GrdOptionsPBHContent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdOptionsPBHContent.EditMode = DataGridViewEditMode.EditOnKeystroke;
            GrdOptionsPBHContent.Location = new Point(3, 131);
            GrdOptionsPBHContent.MultiSelect = false;
            GrdOptionsPBHContent.Name = "GrdOptionsPBHContent";
            GrdOptionsPBHContent.RowHeadersWidth = 20;
            GrdOptionsPBHContent.Size = new Size(904, 138);
            GrdOptionsPBHContent.TabIndex = 47;
            // 
            // LblOptionsPBHHouseNumber
            // 
            LblOptionsPBHHouseNumber.AutoSize = true;
            LblOptionsPBHHouseNumber.Location = new Point(12, 21);
            LblOptionsPBHHouseNumber.Name = "LblOptionsPBHHouseNumber";
            LblOptionsPBHHouseNumber.Size = new Size(74, 13);
            LblOptionsPBHHouseNumber.TabIndex = 0;
            LblOptionsPBHHouseNumber.Text = "Číslo popisné:";
            // 
            // dhlsk
            // 
            dhlsk.Controls.Add(ChkOptionsDHLSKSatDelivery);
            dhlsk.Location = new Point(4, 22);
            dhlsk.Name = "dhlsk";
            dhlsk.Size = new Size(908, 309);
            dhlsk.TabIndex = 5;
            dhlsk.Text = "DHL Parcel SK";
            dhlsk.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDHLSKSatDelivery
            // 
            ChkOptionsDHLSKSatDelivery.AutoSize = true;
            ChkOptionsDHLSKSatDelivery.Location = new Point(12, 15);
            ChkOptionsDHLSKSatDelivery.Name = "ChkOptionsDHLSKSatDelivery";
            ChkOptionsDHLSKSatDelivery.Size = new Size(110, 17);
            ChkOptionsDHLSKSatDelivery.TabIndex = 2;
            ChkOptionsDHLSKSatDelivery.Tag = "40";
            ChkOptionsDHLSKSatDelivery.Text = "Sobotní doručení";
            ChkOptionsDHLSKSatDelivery.UseVisualStyleBackColor = true;
            // 
            // tnt
            // 
            tnt.Controls.Add(ChkOptionsTNTDelInsurance);
            tnt.Controls.Add(TxtOptionsTNTContent);
            tnt.Controls.Add(label74);
            tnt.Controls.Add(label18);
            tnt.Controls.Add(GrdOptionsTNTContent);
            tnt.Controls.Add(TxtOptionsTNTRegion);
            tnt.Controls.Add(label15);
            tnt.Controls.Add(ChkOptionsTNTServicePR);
            tnt.Controls.Add(LblOptionsTNTDelExworksAccountNumber);
            tnt.Controls.Add(TxtOptionsTNTDelExworksAccountNumber);
            tnt.Controls.Add(LblOptionsTNTPickupDate);
            tnt.Controls.Add(TxtOptionsTNTPickupDate);
            tnt.Location = new Point(4, 22);
            tnt.Name = "tnt";
            tnt.Size = new Size(908, 309);
            tnt.TabIndex = 6;
            tnt.Text = "TNT";
            tnt.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsTNTDelInsurance
            // 
            ChkOptionsTNTDelInsurance.AutoSize = true;
            ChkOptionsTNTDelInsurance.Location = new Point(10, 67);
            ChkOptionsTNTDelInsurance.Name = "ChkOptionsTNTDelInsurance";
            ChkOptionsTNTDelInsurance.Size = new Size(79, 17);
            ChkOptionsTNTDelInsurance.TabIndex = 89;
            ChkOptionsTNTDelInsurance.Tag = "40";
            ChkOptionsTNTDelInsurance.Text = "Připojištění";
            ChkOptionsTNTDelInsurance.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsTNTContent
            // 
            TxtOptionsTNTContent.Location = new Point(113, 8);
            TxtOptionsTNTContent.MaxLength = 300;
            TxtOptionsTNTContent.Multiline = true;
            TxtOptionsTNTContent.Name = "TxtOptionsTNTContent";
            TxtOptionsTNTContent.Size = new Size(239, 20);
            TxtOptionsTNTContent.TabIndex = 88;
            // 
            // label74
            // 
            label74.AutoSize = true;
            label74.Location = new Point(3, 11);
            label74.Name = "label74";
            label74.Size = new Size(108, 13);
            label74.TabIndex = 87;
            label74.Text = "Popis obsahu zásilky:";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(3, 117);
            label18.Name = "label18";
            label18.Size = new Size(147, 13);
            label18.TabIndex = 47;
            label18.Text = "Popis zásilky pro celní řízení:";
            // 
            // GrdOptionsTNTContent
            // 
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = SystemColors.Control;
            dataGridViewCellStyle14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            dataGridViewCellStyle14.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = DataGridViewTriState.True;
            GrdOptionsTNTContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            GrdOptionsTNTContent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdOptionsTNTContent.Location = new Point(3, 133);
            GrdOptionsTNTContent.MultiSelect = false;
            GrdOptionsTNTContent.Name = "GrdOptionsTNTContent";
            GrdOptionsTNTContent.RowHeadersWidth = 20;
            GrdOptionsTNTContent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GrdOptionsTNTContent.Size = new Size(904, 173);
            GrdOptionsTNTContent.TabIndex = 44;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(3, 41);
            label15.Name = "label15";
            label15.Size = new Size(44, 13);
            label15.TabIndex = 14;
            label15.Text = "Region:";
            // 
            // ChkOptionsTNTServicePR
            // 
            ChkOptionsTNTServicePR.AutoSize = true;
            ChkOptionsTNTServicePR.Location = new Point(111, 67);
            ChkOptionsTNTServicePR.Name = "ChkOptionsTNTServicePR";
            ChkOptionsTNTServicePR.Size = new Size(89, 17);
            ChkOptionsTNTServicePR.TabIndex = 12;
            ChkOptionsTNTServicePR.Tag = "40";
            ChkOptionsTNTServicePR.Text = "PR – prioritně";
            ChkOptionsTNTServicePR.UseVisualStyleBackColor = true;
            // 
            // LblOptionsTNTDelExworksAccountNumber
            // 
            LblOptionsTNTDelExworksAccountNumber.AutoSize = true;
            LblOptionsTNTDelExworksAccountNumber.Location = new Point(229, 41);
            LblOptionsTNTDelExworksAccountNumber.Name = "LblOptionsTNTDelExworksAccountNumber";
            LblOptionsTNTDelExworksAccountNumber.Size = new Size(122, 13);
            LblOptionsTNTDelExworksAccountNumber.TabIndex = 0;
            LblOptionsTNTDelExworksAccountNumber.Text = "Účet TNT pro přepravu:";
            // 
            // LblOptionsTNTPickupDate
            // 
            LblOptionsTNTPickupDate.AutoSize = true;
            LblOptionsTNTPickupDate.Location = new Point(380, 11);
            LblOptionsTNTPickupDate.Name = "LblOptionsTNTPickupDate";
            LblOptionsTNTPickupDate.Size = new Size(126, 13);
            LblOptionsTNTPickupDate.TabIndex = 0;
            LblOptionsTNTPickupDate.Text = "Datum předání dopravci:";
            // 
            // sps
            // 
            sps.Controls.Add(ChkOptionsSPSSmsNotif);
            sps.Controls.Add(ChkOptionsSPSPhoneNotif);
            sps.Controls.Add(ChkOptionsSPSEmailNotif);
            sps.Controls.Add(ChkOptionsSPSDelInsurance);
            sps.Controls.Add(ChkOptionsSPSDelExwork);
            sps.Controls.Add(ChkOptionsSPSSatDelivery);
            sps.Location = new Point(4, 22);
            sps.Name = "sps";
            sps.Size = new Size(908, 309);
            sps.TabIndex = 7;
            sps.Text = "SPS";
            sps.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsSPSSmsNotif
            // 
            ChkOptionsSPSSmsNotif.AutoSize = true;
            ChkOptionsSPSSmsNotif.Location = new Point(332, 51);
            ChkOptionsSPSSmsNotif.Name = "ChkOptionsSPSSmsNotif";
            ChkOptionsSPSSmsNotif.Size = new Size(79, 17);
            ChkOptionsSPSSmsNotif.TabIndex = 8;
            ChkOptionsSPSSmsNotif.Tag = "40";
            ChkOptionsSPSSmsNotif.Text = "SMS avízo";
            ChkOptionsSPSSmsNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsSPSPhoneNotif
            // 
            ChkOptionsSPSPhoneNotif.AutoSize = true;
            ChkOptionsSPSPhoneNotif.Location = new Point(160, 51);
            ChkOptionsSPSPhoneNotif.Name = "ChkOptionsSPSPhoneNotif";
            ChkOptionsSPSPhoneNotif.Size = new Size(112, 17);
            ChkOptionsSPSPhoneNotif.TabIndex = 7;
            ChkOptionsSPSPhoneNotif.Tag = "40";
            ChkOptionsSPSPhoneNotif.Text = "Telefonické avízo";
            ChkOptionsSPSPhoneNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsSPSEmailNotif
            // 
            ChkOptionsSPSEmailNotif.AutoSize = true;
            ChkOptionsSPSEmailNotif.Location = new Point(12, 51);
            ChkOptionsSPSEmailNotif.Name = "ChkOptionsSPSEmailNotif";
            ChkOptionsSPSEmailNotif.Size = new Size(102, 17);
            ChkOptionsSPSEmailNotif.TabIndex = 6;
            ChkOptionsSPSEmailNotif.Tag = "40";
            ChkOptionsSPSEmailNotif.Text = "E-mailové avízo";
            ChkOptionsSPSEmailNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsSPSDelInsurance
            // 
            ChkOptionsSPSDelInsurance.AutoSize = true;
            ChkOptionsSPSDelInsurance.Location = new Point(332, 17);
            ChkOptionsSPSDelInsurance.Name = "ChkOptionsSPSDelInsurance";
            ChkOptionsSPSDelInsurance.Size = new Size(79, 17);
            ChkOptionsSPSDelInsurance.TabIndex = 5;
            ChkOptionsSPSDelInsurance.Tag = "40";
            ChkOptionsSPSDelInsurance.Text = "Připojištění";
            ChkOptionsSPSDelInsurance.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsSPSDelExwork
            // 
            ChkOptionsSPSDelExwork.AutoSize = true;
            ChkOptionsSPSDelExwork.Location = new Point(160, 17);
            ChkOptionsSPSDelExwork.Name = "ChkOptionsSPSDelExwork";
            ChkOptionsSPSDelExwork.Size = new Size(140, 17);
            ChkOptionsSPSDelExwork.TabIndex = 4;
            ChkOptionsSPSDelExwork.Tag = "40";
            ChkOptionsSPSDelExwork.Text = "Dopravu hradí příjemce";
            ChkOptionsSPSDelExwork.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsSPSSatDelivery
            // 
            ChkOptionsSPSSatDelivery.AutoSize = true;
            ChkOptionsSPSSatDelivery.Location = new Point(12, 17);
            ChkOptionsSPSSatDelivery.Name = "ChkOptionsSPSSatDelivery";
            ChkOptionsSPSSatDelivery.Size = new Size(110, 17);
            ChkOptionsSPSSatDelivery.TabIndex = 3;
            ChkOptionsSPSSatDelivery.Tag = "40";
            ChkOptionsSPSSatDelivery.Text = "Sobotní doručení";
            ChkOptionsSPSSatDelivery.UseVisualStyleBackColor = true;
            // 
            // zasilkovna
            // 
            zasilkovna.Controls.Add(label183);
            zasilkovna.Controls.Add(CmbOptionsZasilkovnaContentEad);
            zasilkovna.Controls.Add(groupBox31);
            zasilkovna.Controls.Add(label119);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaEadPath);
            zasilkovna.Controls.Add(BtnOptionsZasilkovnaEadPathSelect);
            zasilkovna.Controls.Add(label118);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaInvoicePath);
            zasilkovna.Controls.Add(BtnOptionsZasilkovnaInvoicePathSelect);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaContentMrn);
            zasilkovna.Controls.Add(label117);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaContentInvoiceNr);
            zasilkovna.Controls.Add(label115);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaContentIssueDate);
            zasilkovna.Controls.Add(label102);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaCpCo);
            zasilkovna.Controls.Add(label64);
            zasilkovna.Controls.Add(ChkOptionsZasilkovnaRequireFullAge);
            zasilkovna.Controls.Add(ChkOptionsZasilkovnaConsignPassword);
            zasilkovna.Controls.Add(LblOptionsZasilkovnaRecContact);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaRecContact);
            zasilkovna.Controls.Add(ChkOptionsZasilkovnaDelInsurance);
            zasilkovna.Controls.Add(ChkOptionsZasilkovnaTaxSubject);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaTaxCountry);
            zasilkovna.Controls.Add(LblOptionsZasilkovnaTaxCountry);
            zasilkovna.Controls.Add(ChkOptionsZasilkovnaReturnFinalCarrierId);
            zasilkovna.Controls.Add(BtnZasilkovnaReadContentDataFromRecordItems);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaRegion);
            zasilkovna.Controls.Add(label26);
            zasilkovna.Controls.Add(label22);
            zasilkovna.Controls.Add(GrdOptionsZasilkovnaContent);
            zasilkovna.Controls.Add(TxtOptionsZasilkovnaDeliveryCosts);
            zasilkovna.Controls.Add(label21);
            zasilkovna.Location = new Point(4, 22);
            zasilkovna.Name = "zasilkovna";
            zasilkovna.Size = new Size(908, 309);
            zasilkovna.TabIndex = 8;
            zasilkovna.Text = "Zásilkovna";
            zasilkovna.UseVisualStyleBackColor = true;
            // 
            // label183
            // 
            label183.AutoSize = true;
            label183.Location = new Point(392, 84);
            label183.Name = "label183";
            label183.Size = new Size(42, 13);
            label183.TabIndex = 111;
            label183.Text = "Služba:";
            // 
            // CmbOptionsZasilkovnaContentEad
            // 
            CmbOptionsZasilkovnaContentEad.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbOptionsZasilkovnaContentEad.DropDownWidth = 200;
            CmbOptionsZasilkovnaContentEad.FormattingEnabled = true;
            CmbOptionsZasilkovnaContentEad.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            CmbOptionsZasilkovnaContentEad.Location = new Point(437, 79);
            CmbOptionsZasilkovnaContentEad.Name = "CmbOptionsZasilkovnaContentEad";
            CmbOptionsZasilkovnaContentEad.Size = new Size(115, 21);
            CmbOptionsZasilkovnaContentEad.TabIndex = 110;
            // 
            // groupBox31
            // 
            groupBox31.Controls.Add(ChkOptionsZasilkovnaEmailNotifB2A);
            groupBox31.Controls.Add(label116);
            groupBox31.Controls.Add(CmbOptionsZasilkovnaB2AServices);
            groupBox31.Location = new Point(8, 37);
            groupBox31.Name = "groupBox31";
            groupBox31.Size = new Size(175, 72);
            groupBox31.TabIndex = 109;
            groupBox31.TabStop = false;
            groupBox31.Text = "Parametry pro B2A zásilky";
            // 
            // ChkOptionsZasilkovnaEmailNotifB2A
            // 
            ChkOptionsZasilkovnaEmailNotifB2A.AutoSize = true;
            ChkOptionsZasilkovnaEmailNotifB2A.Location = new Point(6, 21);
            ChkOptionsZasilkovnaEmailNotifB2A.Name = "ChkOptionsZasilkovnaEmailNotifB2A";
            ChkOptionsZasilkovnaEmailNotifB2A.Size = new Size(166, 17);
            ChkOptionsZasilkovnaEmailNotifB2A.TabIndex = 108;
            ChkOptionsZasilkovnaEmailNotifB2A.Tag = "40";
            ChkOptionsZasilkovnaEmailNotifB2A.Text = "E-mailová notifikace příjemce";
            ChkOptionsZasilkovnaEmailNotifB2A.UseVisualStyleBackColor = true;
            // 
            // label116
            // 
            label116.AutoSize = true;
            label116.Location = new Point(4, 50);
            label116.Name = "label116";
            label116.Size = new Size(42, 13);
            label116.TabIndex = 99;
            label116.Text = "Služba:";
            // 
            // CmbOptionsZasilkovnaB2AServices
            // 
            CmbOptionsZasilkovnaB2AServices.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbOptionsZasilkovnaB2AServices.DropDownWidth = 200;
            CmbOptionsZasilkovnaB2AServices.FormattingEnabled = true;
            CmbOptionsZasilkovnaB2AServices.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            CmbOptionsZasilkovnaB2AServices.Location = new Point(52, 45);
            CmbOptionsZasilkovnaB2AServices.Name = "CmbOptionsZasilkovnaB2AServices";
            CmbOptionsZasilkovnaB2AServices.Size = new Size(115, 21);
            CmbOptionsZasilkovnaB2AServices.TabIndex = 98;
            // 
            // label119
            // 
            label119.AutoSize = true;
            label119.Location = new Point(563, 112);
            label119.Name = "label119";
            label119.Size = new Size(84, 13);
            label119.TabIndex = 107;
            label119.Text = "Dokument EAD:";
            // 
            // label118
            // 
            label118.AutoSize = true;
            label118.Location = new Point(566, 82);
            label118.Name = "label118";
            label118.Size = new Size(79, 13);
            label118.TabIndex = 104;
            label118.Text = "Faktura v PDF:";
            // 
            // label117
            // 
            label117.AutoSize = true;
            label117.Location = new Point(775, 44);
            label117.Name = "label117";
            label117.Size = new Size(62, 13);
            label117.TabIndex = 100;
            label117.Text = "Vaše MRN:";
            // 
            // label115
            // 
            label115.AutoSize = true;
            label115.Location = new Point(626, 44);
            label115.Name = "label115";
            label115.Size = new Size(46, 13);
            label115.TabIndex = 59;
            label115.Text = "Číslo fa:";
            // 
            // label102
            // 
            label102.AutoSize = true;
            label102.Location = new Point(680, 11);
            label102.Name = "label102";
            label102.Size = new Size(103, 13);
            label102.TabIndex = 58;
            label102.Text = "Datum vystavení fa:\r\n";
            // 
            // label64
            // 
            label64.AutoSize = true;
            label64.Location = new Point(188, 82);
            label64.Name = "label64";
            label64.Size = new Size(134, 13);
            label64.TabIndex = 55;
            label64.Text = "Číslo popisné + orientační:";
            // 
            // ChkOptionsZasilkovnaRequireFullAge
            // 
            ChkOptionsZasilkovnaRequireFullAge.AutoSize = true;
            ChkOptionsZasilkovnaRequireFullAge.Location = new Point(379, 11);
            ChkOptionsZasilkovnaRequireFullAge.Name = "ChkOptionsZasilkovnaRequireFullAge";
            ChkOptionsZasilkovnaRequireFullAge.Size = new Size(164, 17);
            ChkOptionsZasilkovnaRequireFullAge.TabIndex = 54;
            ChkOptionsZasilkovnaRequireFullAge.Tag = "";
            ChkOptionsZasilkovnaRequireFullAge.Text = "Ověřovat plnoletost příjemce";
            ChkOptionsZasilkovnaRequireFullAge.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new Point(190, 49);
            label26.Name = "label26";
            label26.Size = new Size(44, 13);
            label26.TabIndex = 50;
            label26.Text = "Region:";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(4, 150);
            label22.Name = "label22";
            label22.Size = new Size(147, 13);
            label22.TabIndex = 49;
            label22.Text = "Popis zásilky pro celní řízení:";
            // 
            // GrdOptionsZasilkovnaContent
            // 
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = SystemColors.Control;
            dataGridViewCellStyle15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            dataGridViewCellStyle15.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = DataGridViewTriState.True;
            GrdOptionsZasilkovnaContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            GrdOptionsZasilkovnaContent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdOptionsZasilkovnaContent.Location = new Point(7, 167);
            GrdOptionsZasilkovnaContent.MultiSelect = false;
            GrdOptionsZasilkovnaContent.Name = "GrdOptionsZasilkovnaContent";
            GrdOptionsZasilkovnaContent.RowHeadersWidth = 20;
            GrdOptionsZasilkovnaContent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GrdOptionsZasilkovnaContent.Size = new Size(900, 139);
            GrdOptionsZasilkovnaContent.TabIndex = 48;
            // 
            // TxtOptionsZasilkovnaDeliveryCosts
            // 
            TxtOptionsZasilkovnaDeliveryCosts.DecimalPlaces = 1;
            TxtOptionsZasilkovnaDeliveryCosts.Location = new Point(287, 10);
            TxtOptionsZasilkovnaDeliveryCosts.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            TxtOptionsZasilkovnaDeliveryCosts.Name = "TxtOptionsZasilkovnaDeliveryCosts";
            TxtOptionsZasilkovnaDeliveryCosts.Size = new Size(67, 20);
            TxtOptionsZasilkovnaDeliveryCosts.TabIndex = 44;
            TxtOptionsZasilkovnaDeliveryCosts.TextAlign = HorizontalAlignment.Right;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(5, 13);
            label21.Name = "label21";
            label21.Size = new Size(280, 13);
            label21.TabIndex = 43;
            label21.Text = "Cena dopravy, kterou platí příjemce v měně cílové země:";
            // 
            // toptrans
            // 
            toptrans.Controls.Add(TxtOptionsTTContent);
            toptrans.Controls.Add(label16);
            toptrans.Controls.Add(groupBox5);
            toptrans.Controls.Add(ChkOptionsTTPieceNumbers);
            toptrans.Controls.Add(ChkOptionsTTADRService);
            toptrans.Controls.Add(LblOptionsTTRecContact);
            toptrans.Controls.Add(TxtOptionsTTRecContact);
            toptrans.Controls.Add(LblOptionsTTBankAccountNumber);
            toptrans.Controls.Add(TxtOptionsTTBankAccountNumber);
            toptrans.Controls.Add(ChkOptionsTT_VDL_SERVICE);
            toptrans.Controls.Add(ChkOptionsTT_PHONE_ORDER_NOTIFICATION);
            toptrans.Controls.Add(ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION);
            toptrans.Controls.Add(ChkOptionsTT_OVER_DIMENSION);
            toptrans.Controls.Add(TxtOptionsTT_WRAP_BACK_NOTE);
            toptrans.Controls.Add(label25);
            toptrans.Controls.Add(TxtOptionsTT_WRAP_BACK_COUNT);
            toptrans.Controls.Add(label24);
            toptrans.Controls.Add(ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE);
            toptrans.Controls.Add(ChkOptionsTT_COMFORT);
            toptrans.Controls.Add(ChkOptionsTT_COMFORT_PLUS);
            toptrans.Location = new Point(4, 22);
            toptrans.Name = "toptrans";
            toptrans.Size = new Size(908, 309);
            toptrans.TabIndex = 9;
            toptrans.Text = "TopTrans";
            toptrans.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsTTContent
            // 
            TxtOptionsTTContent.Location = new Point(334, 72);
            TxtOptionsTTContent.MaxLength = 40;
            TxtOptionsTTContent.Multiline = true;
            TxtOptionsTTContent.Name = "TxtOptionsTTContent";
            TxtOptionsTTContent.Size = new Size(160, 20);
            TxtOptionsTTContent.TabIndex = 90;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(220, 75);
            label16.Name = "label16";
            label16.Size = new Size(108, 13);
            label16.TabIndex = 89;
            label16.Text = "Popis obsahu zásilky:";
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(label42);
            groupBox5.Controls.Add(TxtOptionsTopTransB2APickupDate);
            groupBox5.Location = new Point(216, 181);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(311, 56);
            groupBox5.TabIndex = 57;
            groupBox5.TabStop = false;
            groupBox5.Text = "Parametry pro B2A zásilky";
            // 
            // label42
            // 
            label42.AutoSize = true;
            label42.Location = new Point(6, 24);
            label42.Name = "label42";
            label42.Size = new Size(184, 13);
            label42.TabIndex = 51;
            label42.Text = "Datum plánované realizace přepravy:";
            // 
            // ChkOptionsTT_VDL_SERVICE
            // 
            ChkOptionsTT_VDL_SERVICE.AutoSize = true;
            ChkOptionsTT_VDL_SERVICE.Location = new Point(17, 189);
            ChkOptionsTT_VDL_SERVICE.Name = "ChkOptionsTT_VDL_SERVICE";
            ChkOptionsTT_VDL_SERVICE.Size = new Size(105, 17);
            ChkOptionsTT_VDL_SERVICE.TabIndex = 56;
            ChkOptionsTT_VDL_SERVICE.Tag = "40";
            ChkOptionsTT_VDL_SERVICE.Text = "Dodací listy zpět";
            ChkOptionsTT_VDL_SERVICE.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsTT_PHONE_ORDER_NOTIFICATION
            // 
            ChkOptionsTT_PHONE_ORDER_NOTIFICATION.AutoSize = true;
            ChkOptionsTT_PHONE_ORDER_NOTIFICATION.Location = new Point(17, 162);
            ChkOptionsTT_PHONE_ORDER_NOTIFICATION.Name = "ChkOptionsTT_PHONE_ORDER_NOTIFICATION";
            ChkOptionsTT_PHONE_ORDER_NOTIFICATION.Size = new Size(152, 17);
            ChkOptionsTT_PHONE_ORDER_NOTIFICATION.TabIndex = 55;
            ChkOptionsTT_PHONE_ORDER_NOTIFICATION.Tag = "40";
            ChkOptionsTT_PHONE_ORDER_NOTIFICATION.Text = "Telefoní avizace nakládky";
            ChkOptionsTT_PHONE_ORDER_NOTIFICATION.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION
            // 
            ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION.AutoSize = true;
            ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION.Location = new Point(17, 135);
            ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION.Name = "ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION";
            ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION.Size = new Size(151, 17);
            ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION.TabIndex = 54;
            ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION.Tag = "40";
            ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION.Text = "Telefoní avizace vykládky";
            ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsTT_OVER_DIMENSION
            // 
            ChkOptionsTT_OVER_DIMENSION.AutoSize = true;
            ChkOptionsTT_OVER_DIMENSION.Location = new Point(17, 108);
            ChkOptionsTT_OVER_DIMENSION.Name = "ChkOptionsTT_OVER_DIMENSION";
            ChkOptionsTT_OVER_DIMENSION.Size = new Size(112, 17);
            ChkOptionsTT_OVER_DIMENSION.TabIndex = 53;
            ChkOptionsTT_OVER_DIMENSION.Tag = "40";
            ChkOptionsTT_OVER_DIMENSION.Text = "Zásilka nadrozměr";
            ChkOptionsTT_OVER_DIMENSION.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new Point(220, 45);
            label25.Name = "label25";
            label25.Size = new Size(109, 13);
            label25.TabIndex = 51;
            label25.Text = "Popis vratných obalů:";
            // 
            // TxtOptionsTT_WRAP_BACK_COUNT
            // 
            TxtOptionsTT_WRAP_BACK_COUNT.Location = new Point(335, 13);
            TxtOptionsTT_WRAP_BACK_COUNT.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            TxtOptionsTT_WRAP_BACK_COUNT.Name = "TxtOptionsTT_WRAP_BACK_COUNT";
            TxtOptionsTT_WRAP_BACK_COUNT.Size = new Size(159, 20);
            TxtOptionsTT_WRAP_BACK_COUNT.TabIndex = 50;
            TxtOptionsTT_WRAP_BACK_COUNT.TextAlign = HorizontalAlignment.Right;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new Point(221, 17);
            label24.Name = "label24";
            label24.Size = new Size(111, 13);
            label24.TabIndex = 49;
            label24.Text = "Počet vratných obalů:";
            // 
            // ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE
            // 
            ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE.AutoSize = true;
            ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE.Location = new Point(17, 66);
            ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE.Name = "ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE";
            ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE.Size = new Size(152, 17);
            ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE.TabIndex = 48;
            ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE.Tag = "40";
            ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE.Text = "TOP COMFORT Exclusive";
            ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsTT_COMFORT
            // 
            ChkOptionsTT_COMFORT.AutoSize = true;
            ChkOptionsTT_COMFORT.Location = new Point(17, 15);
            ChkOptionsTT_COMFORT.Name = "ChkOptionsTT_COMFORT";
            ChkOptionsTT_COMFORT.Size = new Size(104, 17);
            ChkOptionsTT_COMFORT.TabIndex = 47;
            ChkOptionsTT_COMFORT.Tag = "40";
            ChkOptionsTT_COMFORT.Text = "TOP COMFORT";
            ChkOptionsTT_COMFORT.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsTT_COMFORT_PLUS
            // 
            ChkOptionsTT_COMFORT_PLUS.AutoSize = true;
            ChkOptionsTT_COMFORT_PLUS.Location = new Point(17, 41);
            ChkOptionsTT_COMFORT_PLUS.Name = "ChkOptionsTT_COMFORT_PLUS";
            ChkOptionsTT_COMFORT_PLUS.Size = new Size(127, 17);
            ChkOptionsTT_COMFORT_PLUS.TabIndex = 46;
            ChkOptionsTT_COMFORT_PLUS.Tag = "40";
            ChkOptionsTT_COMFORT_PLUS.Text = "TOP COMFORT Plus";
            ChkOptionsTT_COMFORT_PLUS.UseVisualStyleBackColor = true;
            // 
            // gw
            // 
            gw.Controls.Add(ChkOptionsGWServiceN1E);
            gw.Controls.Add(ChkOptionsGWServiceN1C);
            gw.Controls.Add(ChkOptionsGWServiceN1B);
            gw.Controls.Add(label39);
            gw.Controls.Add(CmbOptionsGWTermsOfTrade);
            gw.Controls.Add(label32);
            gw.Controls.Add(TxtOptionsGWDeliveryDate);
            gw.Controls.Add(TxtOptionsGWContent);
            gw.Controls.Add(label31);
            gw.Controls.Add(ChkOptionsGWSmsNotif);
            gw.Controls.Add(ChkOptionsGWPhoneNotif);
            gw.Controls.Add(ChkOptionsGWDelInsurance);
            gw.Controls.Add(ChkOptionsGWPieceNumbers);
            gw.Controls.Add(ChkOptionsGWDelExwork);
            gw.Location = new Point(4, 22);
            gw.Name = "gw";
            gw.Padding = new Padding(3);
            gw.Size = new Size(908, 309);
            gw.TabIndex = 10;
            gw.Text = "Gebrüder Weiss SK";
            gw.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWServiceN1E
            // 
            ChkOptionsGWServiceN1E.AutoSize = true;
            ChkOptionsGWServiceN1E.Location = new Point(11, 125);
            ChkOptionsGWServiceN1E.Name = "ChkOptionsGWServiceN1E";
            ChkOptionsGWServiceN1E.Size = new Size(178, 17);
            ChkOptionsGWServiceN1E.TabIndex = 54;
            ChkOptionsGWServiceN1E.Tag = "40";
            ChkOptionsGWServiceN1E.Text = "N1E – odvoz starého spotřebiče";
            ChkOptionsGWServiceN1E.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWServiceN1C
            // 
            ChkOptionsGWServiceN1C.AutoSize = true;
            ChkOptionsGWServiceN1C.Location = new Point(11, 98);
            ChkOptionsGWServiceN1C.Name = "ChkOptionsGWServiceN1C";
            ChkOptionsGWServiceN1C.Size = new Size(208, 17);
            ChkOptionsGWServiceN1C.TabIndex = 53;
            ChkOptionsGWServiceN1C.Tag = "40";
            ChkOptionsGWServiceN1C.Text = "N1C – vynáška a instalace spotřebiče ";
            ChkOptionsGWServiceN1C.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWServiceN1B
            // 
            ChkOptionsGWServiceN1B.AutoSize = true;
            ChkOptionsGWServiceN1B.Location = new Point(11, 70);
            ChkOptionsGWServiceN1B.Name = "ChkOptionsGWServiceN1B";
            ChkOptionsGWServiceN1B.Size = new Size(98, 17);
            ChkOptionsGWServiceN1B.TabIndex = 52;
            ChkOptionsGWServiceN1B.Tag = "40";
            ChkOptionsGWServiceN1B.Text = "N1B – vynáška";
            ChkOptionsGWServiceN1B.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            label39.AutoSize = true;
            label39.Location = new Point(9, 166);
            label39.Name = "label39";
            label39.Size = new Size(108, 13);
            label39.TabIndex = 51;
            label39.Text = "Obchodní podmínky:";
            // 
            // CmbOptionsGWTermsOfTrade
            // 
            CmbOptionsGWTermsOfTrade.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbOptionsGWTermsOfTrade.DropDownWidth = 300;
            CmbOptionsGWTermsOfTrade.FormattingEnabled = true;
            CmbOptionsGWTermsOfTrade.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            CmbOptionsGWTermsOfTrade.Location = new Point(127, 162);
            CmbOptionsGWTermsOfTrade.Name = "CmbOptionsGWTermsOfTrade";
            CmbOptionsGWTermsOfTrade.Size = new Size(433, 21);
            CmbOptionsGWTermsOfTrade.TabIndex = 50;
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new Point(310, 44);
            label32.Name = "label32";
            label32.Size = new Size(152, 13);
            label32.TabIndex = 49;
            label32.Text = "Datum plánovaného doručení:";
            // 
            // TxtOptionsGWDeliveryDate
            // 
            TxtOptionsGWDeliveryDate.Checked = false;
            TxtOptionsGWDeliveryDate.Format = DateTimePickerFormat.Short;
            TxtOptionsGWDeliveryDate.Location = new Point(468, 40);
            TxtOptionsGWDeliveryDate.MinDate = new DateTime(2018, 1, 1, 0, 0, 0, 0);
            TxtOptionsGWDeliveryDate.Name = "TxtOptionsGWDeliveryDate";
            TxtOptionsGWDeliveryDate.ShowCheckBox = true;
            TxtOptionsGWDeliveryDate.Size = new Size(98, 20);
            TxtOptionsGWDeliveryDate.TabIndex = 48;
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new Point(8, 187);
            label31.Name = "label31";
            label31.Size = new Size(108, 13);
            label31.TabIndex = 46;
            label31.Text = "Popis obsahu zásilky:";
            // 
            // ChkOptionsGWSmsNotif
            // 
            ChkOptionsGWSmsNotif.AutoSize = true;
            ChkOptionsGWSmsNotif.Location = new Point(220, 43);
            ChkOptionsGWSmsNotif.Name = "ChkOptionsGWSmsNotif";
            ChkOptionsGWSmsNotif.Size = new Size(79, 17);
            ChkOptionsGWSmsNotif.TabIndex = 12;
            ChkOptionsGWSmsNotif.Tag = "40";
            ChkOptionsGWSmsNotif.Text = "SMS avízo";
            ChkOptionsGWSmsNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWPhoneNotif
            // 
            ChkOptionsGWPhoneNotif.AutoSize = true;
            ChkOptionsGWPhoneNotif.Location = new Point(10, 40);
            ChkOptionsGWPhoneNotif.Name = "ChkOptionsGWPhoneNotif";
            ChkOptionsGWPhoneNotif.Size = new Size(112, 17);
            ChkOptionsGWPhoneNotif.TabIndex = 11;
            ChkOptionsGWPhoneNotif.Tag = "40";
            ChkOptionsGWPhoneNotif.Text = "Telefonické avízo";
            ChkOptionsGWPhoneNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWDelInsurance
            // 
            ChkOptionsGWDelInsurance.AutoSize = true;
            ChkOptionsGWDelInsurance.Location = new Point(220, 13);
            ChkOptionsGWDelInsurance.Name = "ChkOptionsGWDelInsurance";
            ChkOptionsGWDelInsurance.Size = new Size(79, 17);
            ChkOptionsGWDelInsurance.TabIndex = 10;
            ChkOptionsGWDelInsurance.Tag = "40";
            ChkOptionsGWDelInsurance.Text = "Připojištění";
            ChkOptionsGWDelInsurance.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWDelExwork
            // 
            ChkOptionsGWDelExwork.AutoSize = true;
            ChkOptionsGWDelExwork.Location = new Point(10, 13);
            ChkOptionsGWDelExwork.Name = "ChkOptionsGWDelExwork";
            ChkOptionsGWDelExwork.Size = new Size(204, 17);
            ChkOptionsGWDelExwork.TabIndex = 9;
            ChkOptionsGWDelExwork.Tag = "40";
            ChkOptionsGWDelExwork.Text = "Přepravné, clo a DPH hradí příjemce";
            ChkOptionsGWDelExwork.UseVisualStyleBackColor = true;
            // 
            // gwcz
            // 
            gwcz.Controls.Add(ChkOptionsGWCZService4);
            gwcz.Controls.Add(ChkOptionsGWCZService5);
            gwcz.Controls.Add(ChkOptionsGWCZService3);
            gwcz.Controls.Add(ChkOptionsGWCZService2);
            gwcz.Controls.Add(ChkOptionsGWCZService1);
            gwcz.Controls.Add(TxtOptionsGWCZContent);
            gwcz.Controls.Add(label44);
            gwcz.Controls.Add(ChkOptionsGWCZPhoneNotif);
            gwcz.Controls.Add(ChkOptionsGWCZDelInsurance);
            gwcz.Controls.Add(ChkOptionsGWCZSmsNotif);
            gwcz.Controls.Add(ChkOptionsGWCZDelExwork);
            gwcz.Controls.Add(LblOptionsGWCZDeliveryDate);
            gwcz.Controls.Add(TxtOptionsGWCZDeliveryDate);
            gwcz.Controls.Add(LblOptionsGWCZFloorNumber);
            gwcz.Controls.Add(TxtOptionsGWCZFloorNumber);
            gwcz.Controls.Add(LblOptionsGWCZTermsOfTrade);
            gwcz.Controls.Add(CmbOptionsGWCZTermsOfTrade);
            gwcz.Location = new Point(4, 22);
            gwcz.Name = "gwcz";
            gwcz.Size = new Size(908, 309);
            gwcz.TabIndex = 16;
            gwcz.Text = "Gebrüder Weiss CZ";
            gwcz.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWCZService4
            // 
            ChkOptionsGWCZService4.AutoSize = true;
            ChkOptionsGWCZService4.Location = new Point(17, 96);
            ChkOptionsGWCZService4.Name = "ChkOptionsGWCZService4";
            ChkOptionsGWCZService4.Size = new Size(165, 17);
            ChkOptionsGWCZService4.TabIndex = 63;
            ChkOptionsGWCZService4.Tag = "40";
            ChkOptionsGWCZService4.Text = "4 – Odvoz starého spotřebiče";
            ChkOptionsGWCZService4.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWCZService5
            // 
            ChkOptionsGWCZService5.AutoSize = true;
            ChkOptionsGWCZService5.Location = new Point(17, 125);
            ChkOptionsGWCZService5.Name = "ChkOptionsGWCZService5";
            ChkOptionsGWCZService5.Size = new Size(159, 17);
            ChkOptionsGWCZService5.TabIndex = 62;
            ChkOptionsGWCZService5.Tag = "40";
            ChkOptionsGWCZService5.Text = "5 – Doručení po 17. hodině ";
            ChkOptionsGWCZService5.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWCZService3
            // 
            ChkOptionsGWCZService3.AutoSize = true;
            ChkOptionsGWCZService3.Location = new Point(17, 69);
            ChkOptionsGWCZService3.Name = "ChkOptionsGWCZService3";
            ChkOptionsGWCZService3.Size = new Size(194, 17);
            ChkOptionsGWCZService3.TabIndex = 61;
            ChkOptionsGWCZService3.Tag = "40";
            ChkOptionsGWCZService3.Text = "3 – Doručení s obsluhou ke dveřím";
            ChkOptionsGWCZService3.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWCZService2
            // 
            ChkOptionsGWCZService2.AutoSize = true;
            ChkOptionsGWCZService2.Location = new Point(17, 42);
            ChkOptionsGWCZService2.Name = "ChkOptionsGWCZService2";
            ChkOptionsGWCZService2.Size = new Size(130, 17);
            ChkOptionsGWCZService2.TabIndex = 60;
            ChkOptionsGWCZService2.Tag = "40";
            ChkOptionsGWCZService2.Text = "2 – Doručení do patra";
            ChkOptionsGWCZService2.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGWCZService1
            // 
            ChkOptionsGWCZService1.AutoSize = true;
            ChkOptionsGWCZService1.Location = new Point(17, 13);
            ChkOptionsGWCZService1.Name = "ChkOptionsGWCZService1";
            ChkOptionsGWCZService1.Size = new Size(139, 17);
            ChkOptionsGWCZService1.TabIndex = 59;
            ChkOptionsGWCZService1.Tag = "40";
            ChkOptionsGWCZService1.Text = "1 – Instalace spotřebiče";
            ChkOptionsGWCZService1.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            label44.AutoSize = true;
            label44.Location = new Point(8, 161);
            label44.Name = "label44";
            label44.Size = new Size(108, 13);
            label44.TabIndex = 57;
            label44.Text = "Popis obsahu zásilky:";
            // 
            // ChkOptionsGWCZPhoneNotif
            // 
            ChkOptionsGWCZPhoneNotif.AutoSize = true;
            ChkOptionsGWCZPhoneNotif.Location = new Point(242, 45);
            ChkOptionsGWCZPhoneNotif.Name = "ChkOptionsGWCZPhoneNotif";
            ChkOptionsGWCZPhoneNotif.Size = new Size(112, 17);
            ChkOptionsGWCZPhoneNotif.TabIndex = 54;
            ChkOptionsGWCZPhoneNotif.Tag = "40";
            ChkOptionsGWCZPhoneNotif.Text = "Telefonické avízo";
            ChkOptionsGWCZPhoneNotif.UseVisualStyleBackColor = true;
            // 
            // LblOptionsGWCZDeliveryDate
            // 
            LblOptionsGWCZDeliveryDate.AutoSize = true;
            LblOptionsGWCZDeliveryDate.Location = new Point(242, 76);
            LblOptionsGWCZDeliveryDate.Name = "LblOptionsGWCZDeliveryDate";
            LblOptionsGWCZDeliveryDate.Size = new Size(152, 13);
            LblOptionsGWCZDeliveryDate.TabIndex = 0;
            LblOptionsGWCZDeliveryDate.Text = "Datum plánovaného doručení:";
            // 
            // TxtOptionsGWCZDeliveryDate
            // 
            TxtOptionsGWCZDeliveryDate.Checked = false;
            TxtOptionsGWCZDeliveryDate.Format = DateTimePickerFormat.Short;
            TxtOptionsGWCZDeliveryDate.Location = new Point(398, 72);
            TxtOptionsGWCZDeliveryDate.MinDate = new DateTime(2018, 1, 1, 0, 0, 0, 0);
            TxtOptionsGWCZDeliveryDate.Name = "TxtOptionsGWCZDeliveryDate";
            TxtOptionsGWCZDeliveryDate.ShowCheckBox = true;
            TxtOptionsGWCZDeliveryDate.Size = new Size(98, 20);
            TxtOptionsGWCZDeliveryDate.TabIndex = 206;
            // 
            // LblOptionsGWCZFloorNumber
            // 
            LblOptionsGWCZFloorNumber.AutoSize = true;
            LblOptionsGWCZFloorNumber.Location = new Point(242, 102);
            LblOptionsGWCZFloorNumber.Name = "LblOptionsGWCZFloorNumber";
            LblOptionsGWCZFloorNumber.Size = new Size(61, 13);
            LblOptionsGWCZFloorNumber.TabIndex = 0;
            LblOptionsGWCZFloorNumber.Text = "Číslo patra:";
            // 
            // LblOptionsGWCZTermsOfTrade
            // 
            LblOptionsGWCZTermsOfTrade.AutoSize = true;
            LblOptionsGWCZTermsOfTrade.Location = new Point(8, 211);
            LblOptionsGWCZTermsOfTrade.Name = "LblOptionsGWCZTermsOfTrade";
            LblOptionsGWCZTermsOfTrade.Size = new Size(108, 13);
            LblOptionsGWCZTermsOfTrade.TabIndex = 59;
            LblOptionsGWCZTermsOfTrade.Text = "Obchodní podmínky:";
            // 
            // CmbOptionsGWCZTermsOfTrade
            // 
            CmbOptionsGWCZTermsOfTrade.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbOptionsGWCZTermsOfTrade.DropDownWidth = 364;
            CmbOptionsGWCZTermsOfTrade.FormattingEnabled = true;
            CmbOptionsGWCZTermsOfTrade.Location = new Point(119, 207);
            CmbOptionsGWCZTermsOfTrade.Name = "CmbOptionsGWCZTermsOfTrade";
            CmbOptionsGWCZTermsOfTrade.Size = new Size(364, 21);
            CmbOptionsGWCZTermsOfTrade.TabIndex = 60;
            // 
            // gls
            // 
            gls.Controls.Add(GrpOptionsGLSVdl);
            gls.Controls.Add(ChkOptionsGLSEmailNotif);
            gls.Controls.Add(TxtOptionsGLSHouseNumber);
            gls.Controls.Add(label163);
            gls.Controls.Add(ChkOptionsGLSSMSNotification);
            gls.Controls.Add(ChkOptionsGLSDelInsurance);
            gls.Controls.Add(groupBox4);
            gls.Controls.Add(TxtOptionsGLSSm1Text);
            gls.Controls.Add(label7);
            gls.Controls.Add(ChkOptionsGLSSm2Service);
            gls.Controls.Add(ChkOptionsGLSSm1Service);
            gls.Location = new Point(4, 22);
            gls.Name = "gls";
            gls.Size = new Size(908, 309);
            gls.TabIndex = 11;
            gls.Text = "GLS";
            gls.UseVisualStyleBackColor = true;
            // 
            // GrpOptionsGLSVdl
            // 
            GrpOptionsGLSVdl.Controls.Add(ChkOptionsGLSVdlService);
            GrpOptionsGLSVdl.Controls.Add(LblOptionsGLSVdlServiceDocument);
            GrpOptionsGLSVdl.Controls.Add(TxtOptionsGLSVdlServiceDocument);
            GrpOptionsGLSVdl.Location = new Point(251, 213);
            GrpOptionsGLSVdl.Name = "GrpOptionsGLSVdl";
            GrpOptionsGLSVdl.Size = new Size(311, 72);
            GrpOptionsGLSVdl.TabIndex = 67;
            GrpOptionsGLSVdl.TabStop = false;
            GrpOptionsGLSVdl.Text = "Document Return Service (jen GLS SK)";
            // 
            // ChkOptionsGLSVdlService
            // 
            ChkOptionsGLSVdlService.AutoSize = true;
            ChkOptionsGLSVdlService.Location = new Point(9, 20);
            ChkOptionsGLSVdlService.Name = "ChkOptionsGLSVdlService";
            ChkOptionsGLSVdlService.Size = new Size(153, 17);
            ChkOptionsGLSVdlService.TabIndex = 0;
            ChkOptionsGLSVdlService.Tag = "";
            ChkOptionsGLSVdlService.Text = "Vrátit dokument zpět (VDL)";
            ChkOptionsGLSVdlService.UseVisualStyleBackColor = true;
            ChkOptionsGLSVdlService.CheckedChanged += ChkOptionsGLSVdlService_CheckedChanged;
            // 
            // LblOptionsGLSVdlServiceDocument
            // 
            LblOptionsGLSVdlServiceDocument.AutoSize = true;
            LblOptionsGLSVdlServiceDocument.Location = new Point(6, 47);
        }
    }
}
