namespace TalneZo
{
    public partial class OptionsDialog : System.Windows.Forms.Form
    {
        private void InitializeComponentPart8()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.LblOptionsGLSVdlServiceDocument.Name = "LblOptionsGLSVdlServiceDocument";
            this.LblOptionsGLSVdlServiceDocument.Size = new System.Drawing.Size(90, 13);
            this.LblOptionsGLSVdlServiceDocument.TabIndex = 1;
            this.LblOptionsGLSVdlServiceDocument.Text = "Číslo dokumentu:";
            // 
            // ChkOptionsGLSEmailNotif
            // 
            this.ChkOptionsGLSEmailNotif.AutoSize = true;
            this.ChkOptionsGLSEmailNotif.Location = new System.Drawing.Point(206, 11);
            this.ChkOptionsGLSEmailNotif.Name = "ChkOptionsGLSEmailNotif";
            this.ChkOptionsGLSEmailNotif.Size = new System.Drawing.Size(201, 17);
            this.ChkOptionsGLSEmailNotif.TabIndex = 66;
            this.ChkOptionsGLSEmailNotif.Tag = "40";
            this.ChkOptionsGLSEmailNotif.Text = "E-mailové oznámení před doručením";
            this.ChkOptionsGLSEmailNotif.UseVisualStyleBackColor = true;
            // 
            // label163
            // 
            this.label163.AutoSize = true;
            this.label163.Location = new System.Drawing.Point(426, 12);
            this.label163.Name = "label163";
            this.label163.Size = new System.Drawing.Size(74, 13);
            this.label163.TabIndex = 64;
            this.label163.Text = "Číslo popisné:";
            // 
            // ChkOptionsGLSSMSNotification
            // 
            this.ChkOptionsGLSSMSNotification.AutoSize = true;
            this.ChkOptionsGLSSMSNotification.Location = new System.Drawing.Point(14, 11);
            this.ChkOptionsGLSSMSNotification.Name = "ChkOptionsGLSSMSNotification";
            this.ChkOptionsGLSSMSNotification.Size = new System.Drawing.Size(178, 17);
            this.ChkOptionsGLSSMSNotification.TabIndex = 59;
            this.ChkOptionsGLSSMSNotification.Tag = "40";
            this.ChkOptionsGLSSMSNotification.Text = "SMS oznámení před doručením";
            this.ChkOptionsGLSSMSNotification.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGLSDelInsurance
            // 
            this.ChkOptionsGLSDelInsurance.AutoSize = true;
            this.ChkOptionsGLSDelInsurance.Location = new System.Drawing.Point(14, 138);
            this.ChkOptionsGLSDelInsurance.Name = "ChkOptionsGLSDelInsurance";
            this.ChkOptionsGLSDelInsurance.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsGLSDelInsurance.TabIndex = 58;
            this.ChkOptionsGLSDelInsurance.Tag = "40";
            this.ChkOptionsGLSDelInsurance.Text = "Připojištění";
            this.ChkOptionsGLSDelInsurance.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label164);
            this.groupBox4.Controls.Add(this.TxtOptionsGLSB2APickupTime);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.TxtOptionsGLSB2APickupDate);
            this.groupBox4.Location = new System.Drawing.Point(251, 132);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(311, 72);
            this.groupBox4.TabIndex = 55;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Parametry pro B2A zásilky";
            // 
            // label164
            // 
            this.label164.AutoSize = true;
            this.label164.Location = new System.Drawing.Point(6, 49);
            this.label164.Name = "label164";
            this.label164.Size = new System.Drawing.Size(171, 13);
            this.label164.TabIndex = 56;
            this.label164.Text = "Čas plánované realizace přepravy:";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(6, 24);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(184, 13);
            this.label37.TabIndex = 51;
            this.label37.Text = "Datum plánované realizace přepravy:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(136, 13);
            this.label7.TabIndex = 53;
            this.label7.Text = "Text SMS pro avizaci SM1:";
            // 
            // ChkOptionsGLSSm2Service
            // 
            this.ChkOptionsGLSSm2Service.AutoSize = true;
            this.ChkOptionsGLSSm2Service.Location = new System.Drawing.Point(14, 109);
            this.ChkOptionsGLSSm2Service.Name = "ChkOptionsGLSSm2Service";
            this.ChkOptionsGLSSm2Service.Size = new System.Drawing.Size(330, 17);
            this.ChkOptionsGLSSm2Service.TabIndex = 3;
            this.ChkOptionsGLSSm2Service.Tag = "";
            this.ChkOptionsGLSSm2Service.Text = "PreAdvice Service (SM2) - SMS avizace před doručením zásilky";
            this.ChkOptionsGLSSm2Service.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGLSSm1Service
            // 
            this.ChkOptionsGLSSm1Service.AutoSize = true;
            this.ChkOptionsGLSSm1Service.Location = new System.Drawing.Point(14, 40);
            this.ChkOptionsGLSSm1Service.Name = "ChkOptionsGLSSm1Service";
            this.ChkOptionsGLSSm1Service.Size = new System.Drawing.Size(355, 17);
            this.ChkOptionsGLSSm1Service.TabIndex = 2;
            this.ChkOptionsGLSSm1Service.Tag = "";
            this.ChkOptionsGLSSm1Service.Text = "SMS Service (SM1) - SMS avizace s možností zaslání vlastního textu";
            this.ChkOptionsGLSSm1Service.UseVisualStyleBackColor = true;
            this.ChkOptionsGLSSm1Service.CheckedChanged += new System.EventHandler(this.ChkOptionsGLSSm1Service_CheckedChanged);
            // 
            // dpd
            // 
            dpd.Controls.Add(this.ChkOptionsDPDSmsNotif);
            dpd.Controls.Add(this.GrpOptionsDPDBank);
            dpd.Controls.Add(this.ChkOptionsDPDConsignPassword);
            dpd.Controls.Add(this.LblOptionsDPDRecContact);
            dpd.Controls.Add(this.TxtOptionsDPDRecContact);
            dpd.Controls.Add(this.TxtOptionsDPDPersDeliveryDepartment);
            dpd.Controls.Add(this.label187);
            dpd.Controls.Add(this.TxtOptionsDPDPersDeliveryBuilding);
            dpd.Controls.Add(this.label186);
            dpd.Controls.Add(this.TxtOptionsDPDPersDeliveryFloor);
            dpd.Controls.Add(this.label185);
            dpd.Controls.Add(this.ChkOptionsDPDDelInsurance);
            dpd.Controls.Add(this.groupBox8);
            dpd.Controls.Add(this.ChkOptionsDPDRequireFullAge);
            dpd.Controls.Add(this.groupBox2);
            dpd.Location = new System.Drawing.Point(4, 22);
            dpd.Name = "dpd";
            dpd.Size = new System.Drawing.Size(908, 309);
            dpd.TabIndex = 12;
            dpd.Text = "DPD";
            dpd.UseVisualStyleBackColor = true;
            // 
            // label187
            // 
            this.label187.AutoSize = true;
            this.label187.Location = new System.Drawing.Point(451, 157);
            this.label187.Name = "label187";
            this.label187.Size = new System.Drawing.Size(135, 13);
            this.label187.TabIndex = 56;
            this.label187.Text = "Název oddělení  doručení:";
            // 
            // label186
            // 
            this.label186.AutoSize = true;
            this.label186.Location = new System.Drawing.Point(208, 157);
            this.label186.Name = "label186";
            this.label186.Size = new System.Drawing.Size(125, 13);
            this.label186.TabIndex = 54;
            this.label186.Text = "Název budovy doručení:";
            // 
            // label185
            // 
            this.label185.AutoSize = true;
            this.label185.Location = new System.Drawing.Point(8, 158);
            this.label185.Name = "label185";
            this.label185.Size = new System.Drawing.Size(81, 13);
            this.label185.TabIndex = 52;
            this.label185.Text = "Patro doručení:";
            // 
            // ChkOptionsDPDDelInsurance
            // 
            this.ChkOptionsDPDDelInsurance.AutoSize = true;
            this.ChkOptionsDPDDelInsurance.Location = new System.Drawing.Point(13, 41);
            this.ChkOptionsDPDDelInsurance.Name = "ChkOptionsDPDDelInsurance";
            this.ChkOptionsDPDDelInsurance.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsDPDDelInsurance.TabIndex = 50;
            this.ChkOptionsDPDDelInsurance.Tag = "40";
            this.ChkOptionsDPDDelInsurance.Text = "Připojištění";
            this.ChkOptionsDPDDelInsurance.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.ChkOptionsDPDInvoicePath);
            this.groupBox8.Controls.Add(this.BtnOptionsDPDInvoicePathSelect);
            this.groupBox8.Location = new System.Drawing.Point(13, 98);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(635, 47);
            this.groupBox8.TabIndex = 19;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Faktura pro celní účely u zásilek mimo EU";
            // 
            // ChkOptionsDPDRequireFullAge
            // 
            this.ChkOptionsDPDRequireFullAge.AutoSize = true;
            this.ChkOptionsDPDRequireFullAge.Location = new System.Drawing.Point(13, 14);
            this.ChkOptionsDPDRequireFullAge.Name = "ChkOptionsDPDRequireFullAge";
            this.ChkOptionsDPDRequireFullAge.Size = new System.Drawing.Size(164, 17);
            this.ChkOptionsDPDRequireFullAge.TabIndex = 4;
            this.ChkOptionsDPDRequireFullAge.Tag = "";
            this.ChkOptionsDPDRequireFullAge.Text = "Ověřovat plnoletost příjemce";
            this.ChkOptionsDPDRequireFullAge.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.TxtOptionsDPDB2APickupDate);
            this.groupBox2.Location = new System.Drawing.Point(242, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(311, 56);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Parametry pro B2A zásilky";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 24);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(184, 13);
            this.label34.TabIndex = 51;
            this.label34.Text = "Datum plánované realizace přepravy:";
            // 
            // geis
            // 
            geis.Controls.Add(this.ChkOptionsGeisDelExworks);
            geis.Controls.Add(this.ChkOptionsGeisSmsNotif);
            geis.Controls.Add(this.ChkOptionsGeisPhoneNotif);
            geis.Controls.Add(this.GrpOptionsGeisPickup);
            geis.Controls.Add(this.ChkOptionsGeisEmailNotif);
            geis.Controls.Add(this.ChkOptionsGeisPieceNumbers);
            geis.Controls.Add(this.ChkOptionsGeisVdlService);
            geis.Controls.Add(this.LblOptionsGeisRecContact);
            geis.Controls.Add(this.TxtOptionsGeisRecContact);
            geis.Controls.Add(this.LblOptionsGeisBankAccountNumber);
            geis.Controls.Add(this.TxtOptionsGeisBankAccountNumber);
            geis.Controls.Add(this.ChkOptionsGeisADRService);
            geis.Controls.Add(this.TxtOptionsGeisContent);
            geis.Controls.Add(this.label78);
            geis.Controls.Add(this.ChkOptionsGeisDelInsurance);
            geis.Controls.Add(this.ChkOptionsGeisRequireFullAge);
            geis.Controls.Add(this.groupBox3);
            geis.Location = new System.Drawing.Point(4, 22);
            geis.Name = "geis";
            geis.Size = new System.Drawing.Size(908, 309);
            geis.TabIndex = 13;
            geis.Text = "Geis";
            geis.UseVisualStyleBackColor = true;
            // 
            // GrpOptionsGeisPickup
            // 
            this.GrpOptionsGeisPickup.Controls.Add(this.LblOptionsGeisPickupDate);
            this.GrpOptionsGeisPickup.Controls.Add(this.TxtOptionsGeisPickupDate);
            this.GrpOptionsGeisPickup.Location = new System.Drawing.Point(12, 149);
            this.GrpOptionsGeisPickup.Name = "GrpOptionsGeisPickup";
            this.GrpOptionsGeisPickup.Size = new System.Drawing.Size(246, 54);
            this.GrpOptionsGeisPickup.TabIndex = 68;
            this.GrpOptionsGeisPickup.TabStop = false;
            this.GrpOptionsGeisPickup.Text = "Vyzvednutí zásilky";
            // 
            // LblOptionsGeisPickupDate
            // 
            this.LblOptionsGeisPickupDate.AutoSize = true;
            this.LblOptionsGeisPickupDate.Location = new System.Drawing.Point(6, 24);
            this.LblOptionsGeisPickupDate.Name = "LblOptionsGeisPickupDate";
            this.LblOptionsGeisPickupDate.Size = new System.Drawing.Size(87, 13);
            this.LblOptionsGeisPickupDate.TabIndex = 0;
            this.LblOptionsGeisPickupDate.Text = "Vyzvednout dne:";
            // 
            // ChkOptionsGeisEmailNotif
            // 
            this.ChkOptionsGeisEmailNotif.AutoSize = true;
            this.ChkOptionsGeisEmailNotif.Location = new System.Drawing.Point(12, 12);
            this.ChkOptionsGeisEmailNotif.Name = "ChkOptionsGeisEmailNotif";
            this.ChkOptionsGeisEmailNotif.Size = new System.Drawing.Size(166, 17);
            this.ChkOptionsGeisEmailNotif.TabIndex = 78;
            this.ChkOptionsGeisEmailNotif.Tag = "40";
            this.ChkOptionsGeisEmailNotif.Text = "E-mailová notifikace příjemce";
            this.ChkOptionsGeisEmailNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGeisADRService
            // 
            this.ChkOptionsGeisADRService.AutoSize = true;
            this.ChkOptionsGeisADRService.Location = new System.Drawing.Point(12, 123);
            this.ChkOptionsGeisADRService.Name = "ChkOptionsGeisADRService";
            this.ChkOptionsGeisADRService.Size = new System.Drawing.Size(126, 17);
            this.ChkOptionsGeisADRService.TabIndex = 77;
            this.ChkOptionsGeisADRService.Tag = "40";
            this.ChkOptionsGeisADRService.Text = "Režim přepravy ADR";
            this.ChkOptionsGeisADRService.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsGeisContent
            // 
            this.TxtOptionsGeisContent.Location = new System.Drawing.Point(296, 91);
            this.TxtOptionsGeisContent.MaxLength = 300;
            this.TxtOptionsGeisContent.Multiline = true;
            this.TxtOptionsGeisContent.Name = "TxtOptionsGeisContent";
            this.TxtOptionsGeisContent.Size = new System.Drawing.Size(262, 20);
            this.TxtOptionsGeisContent.TabIndex = 76;
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(103, 95);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(188, 13);
            this.label78.TabIndex = 75;
            this.label78.Text = "Popis obsahu zásilky kvůli připojištění:";
            // 
            // ChkOptionsGeisDelInsurance
            // 
            this.ChkOptionsGeisDelInsurance.AutoSize = true;
            this.ChkOptionsGeisDelInsurance.Location = new System.Drawing.Point(11, 95);
            this.ChkOptionsGeisDelInsurance.Name = "ChkOptionsGeisDelInsurance";
            this.ChkOptionsGeisDelInsurance.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsGeisDelInsurance.TabIndex = 56;
            this.ChkOptionsGeisDelInsurance.Tag = "40";
            this.ChkOptionsGeisDelInsurance.Text = "Připojištění";
            this.ChkOptionsGeisDelInsurance.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsGeisRequireFullAge
            // 
            this.ChkOptionsGeisRequireFullAge.AutoSize = true;
            this.ChkOptionsGeisRequireFullAge.Location = new System.Drawing.Point(11, 68);
            this.ChkOptionsGeisRequireFullAge.Name = "ChkOptionsGeisRequireFullAge";
            this.ChkOptionsGeisRequireFullAge.Size = new System.Drawing.Size(164, 17);
            this.ChkOptionsGeisRequireFullAge.TabIndex = 55;
            this.ChkOptionsGeisRequireFullAge.Tag = "";
            this.ChkOptionsGeisRequireFullAge.Text = "Ověřovat plnoletost příjemce";
            this.ChkOptionsGeisRequireFullAge.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.TxtOptionsGeisB2APickupDate);
            this.groupBox3.Location = new System.Drawing.Point(247, 14);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(311, 56);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Parametry pro B2A zásilky";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 24);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(184, 13);
            this.label35.TabIndex = 51;
            this.label35.Text = "Datum plánované realizace přepravy:";
            // 
            // intime
            // 
            this.intime.Controls.Add(this.groupBox21);
            this.intime.Controls.Add(this.ChkOptionsInTimeDelInsurance);
            this.intime.Controls.Add(this.ChkOptionsIntimeRequireFullAge);
            this.intime.Location = new System.Drawing.Point(4, 22);
            this.intime.Name = "intime";
            this.intime.Size = new System.Drawing.Size(908, 309);
            this.intime.TabIndex = 14;
            this.intime.Text = "WE|DO InTime";
            this.intime.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.label134);
            this.groupBox21.Controls.Add(this.TxtOptionsIntimeB2APickupDate);
            this.groupBox21.Location = new System.Drawing.Point(13, 86);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(311, 56);
            this.groupBox21.TabIndex = 58;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Parametry pro B2A zásilky";
            // 
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Location = new System.Drawing.Point(6, 24);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(184, 13);
            this.label134.TabIndex = 51;
            this.label134.Text = "Datum plánované realizace přepravy:";
            // 
            // ChkOptionsInTimeDelInsurance
            // 
            this.ChkOptionsInTimeDelInsurance.AutoSize = true;
            this.ChkOptionsInTimeDelInsurance.Location = new System.Drawing.Point(13, 51);
            this.ChkOptionsInTimeDelInsurance.Name = "ChkOptionsInTimeDelInsurance";
            this.ChkOptionsInTimeDelInsurance.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsInTimeDelInsurance.TabIndex = 57;
            this.ChkOptionsInTimeDelInsurance.Tag = "40";
            this.ChkOptionsInTimeDelInsurance.Text = "Připojištění";
            this.ChkOptionsInTimeDelInsurance.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsIntimeRequireFullAge
            // 
            this.ChkOptionsIntimeRequireFullAge.AutoSize = true;
            this.ChkOptionsIntimeRequireFullAge.Location = new System.Drawing.Point(13, 16);
            this.ChkOptionsIntimeRequireFullAge.Name = "ChkOptionsIntimeRequireFullAge";
            this.ChkOptionsIntimeRequireFullAge.Size = new System.Drawing.Size(164, 17);
            this.ChkOptionsIntimeRequireFullAge.TabIndex = 3;
            this.ChkOptionsIntimeRequireFullAge.Tag = "";
            this.ChkOptionsIntimeRequireFullAge.Text = "Ověřovat plnoletost příjemce";
            this.ChkOptionsIntimeRequireFullAge.UseVisualStyleBackColor = true;
            // 
            // ulozenka
            // 
            ulozenka.Controls.Add(this.ChkOptionsUlozenkaRequireFullAge);
            ulozenka.Location = new System.Drawing.Point(4, 22);
            ulozenka.Name = "ulozenka";
            ulozenka.Size = new System.Drawing.Size(908, 309);
            ulozenka.TabIndex = 15;
            ulozenka.Text = "WE|DO Uloženka";
            ulozenka.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsUlozenkaRequireFullAge
            // 
            this.ChkOptionsUlozenkaRequireFullAge.AutoSize = true;
            this.ChkOptionsUlozenkaRequireFullAge.Enabled = false;
            this.ChkOptionsUlozenkaRequireFullAge.Location = new System.Drawing.Point(14, 14);
            this.ChkOptionsUlozenkaRequireFullAge.Name = "ChkOptionsUlozenkaRequireFullAge";
            this.ChkOptionsUlozenkaRequireFullAge.Size = new System.Drawing.Size(164, 17);
            this.ChkOptionsUlozenkaRequireFullAge.TabIndex = 5;
            this.ChkOptionsUlozenkaRequireFullAge.Tag = "";
            this.ChkOptionsUlozenkaRequireFullAge.Text = "Ověřovat plnoletost příjemce";
            this.ChkOptionsUlozenkaRequireFullAge.UseVisualStyleBackColor = true;
            // 
            // messenger
            // 
            messenger.Controls.Add(this.ChkOptionsMessengerRequireFullAge);
            messenger.Controls.Add(this.groupBox7);
            messenger.Controls.Add(this.groupBox6);
            messenger.Controls.Add(this.TxtOptionsMessengerNoteDriver);
            messenger.Controls.Add(this.label48);
            messenger.Location = new System.Drawing.Point(4, 22);
            messenger.Name = "messenger";
            messenger.Padding = new System.Windows.Forms.Padding(3);
            messenger.Size = new System.Drawing.Size(908, 309);
            messenger.TabIndex = 17;
            messenger.Text = "Messenger";
            messenger.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsMessengerRequireFullAge
            // 
            this.ChkOptionsMessengerRequireFullAge.AutoSize = true;
            this.ChkOptionsMessengerRequireFullAge.Location = new System.Drawing.Point(10, 160);
            this.ChkOptionsMessengerRequireFullAge.Name = "ChkOptionsMessengerRequireFullAge";
            this.ChkOptionsMessengerRequireFullAge.Size = new System.Drawing.Size(130, 17);
            this.ChkOptionsMessengerRequireFullAge.TabIndex = 91;
            this.ChkOptionsMessengerRequireFullAge.Tag = "";
            this.ChkOptionsMessengerRequireFullAge.Text = "Ověřené předání 18+";
            this.ChkOptionsMessengerRequireFullAge.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.TxtOptionsMessengerDeliveryTimeFrom);
            this.groupBox7.Controls.Add(this.label52);
            this.groupBox7.Controls.Add(this.TxtOptionsMessengerDeliveryDate);
            this.groupBox7.Controls.Add(this.TxtOptionsMessengerDeliveryTimeTo);
            this.groupBox7.Controls.Add(this.label53);
            this.groupBox7.Controls.Add(this.label54);
            this.groupBox7.Location = new System.Drawing.Point(10, 100);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(553, 38);
            this.groupBox7.TabIndex = 59;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Doručení zásilky";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(402, 17);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(22, 13);
            this.label52.TabIndex = 57;
            this.label52.Text = "do:";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(5, 17);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(100, 13);
            this.label53.TabIndex = 53;
            this.label53.Text = "Zásilku doručit dne:\r\n";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(258, 17);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(57, 13);
            this.label54.TabIndex = 55;
            this.label54.Text = "v čase od:\r\n";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.TxtOptionsMessengerPickupTimeFrom);
            this.groupBox6.Controls.Add(this.label51);
            this.groupBox6.Controls.Add(this.TxtOptionsMessengerPickupDate);
            this.groupBox6.Controls.Add(this.TxtOptionsMessengerPickupTimeTo);
            this.groupBox6.Controls.Add(this.label49);
            this.groupBox6.Controls.Add(this.label50);
            this.groupBox6.Location = new System.Drawing.Point(10, 50);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(553, 41);
            this.groupBox6.TabIndex = 58;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Vyzvednutí zásilky";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(402, 18);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(22, 13);
            this.label51.TabIndex = 57;
            this.label51.Text = "do:";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(5, 17);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(123, 13);
            this.label49.TabIndex = 53;
            this.label49.Text = "Zásilku vyzvednout dne:\r\n";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(258, 17);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(57, 13);
            this.label50.TabIndex = 55;
            this.label50.Text = "v čase od:\r\n";
            // 
            // TxtOptionsMessengerNoteDriver
            // 
            this.TxtOptionsMessengerNoteDriver.Location = new System.Drawing.Point(120, 7);
            this.TxtOptionsMessengerNoteDriver.MaxLength = 512;
            this.TxtOptionsMessengerNoteDriver.Multiline = true;
            this.TxtOptionsMessengerNoteDriver.Name = "TxtOptionsMessengerNoteDriver";
            this.TxtOptionsMessengerNoteDriver.Size = new System.Drawing.Size(443, 38);
            this.TxtOptionsMessengerNoteDriver.TabIndex = 27;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(9, 9);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(107, 13);
            this.label48.TabIndex = 26;
            this.label48.Text = "Poznámka pro řidiče:";
            // 
            // fofr
            // 
            fofr.Controls.Add(this.TxtOptionsFofrBankCode);
            fofr.Controls.Add(this.label58);
            fofr.Controls.Add(this.TxtOptionsFofrBankNumber);
            fofr.Controls.Add(this.label57);
            fofr.Controls.Add(this.TxtOptionsFofrContent);
            fofr.Controls.Add(this.label55);
            fofr.Controls.Add(this.ChkOptionsFofrDelExworks);
            fofr.Controls.Add(this.LblOptionsFofrPayer);
            fofr.Controls.Add(this.CmbOptionsFofrPayer);
            fofr.Controls.Add(this.ChkOptionsFofrSMSNotification);
            fofr.Controls.Add(this.ChkOptionsFofr4SMSPredSvozem);
            fofr.Controls.Add(this.ChkOptionsFofr5SMSPredDorucenim);
            fofr.Controls.Add(this.ChkOptionsFofr3Destnik);
            fofr.Controls.Add(this.ChkOptionsFofr2Neklopit);
            fofr.Controls.Add(this.ChkOptionsFofr1Krehke);
            fofr.Controls.Add(this.groupBox9);
            fofr.Controls.Add(this.TxtOptionsFofrNoteDriver);
            fofr.Controls.Add(this.label61);
            fofr.Controls.Add(this.LblOptionsFofrNoteRecipient);
            fofr.Controls.Add(this.TxtOptionsFofrNoteRecipient);
            fofr.Location = new System.Drawing.Point(4, 22);
            fofr.Name = "fofr";
            fofr.Padding = new System.Windows.Forms.Padding(3);
            fofr.Size = new System.Drawing.Size(908, 309);
            fofr.TabIndex = 18;
            fofr.Text = "Fofr";
            fofr.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsFofrBankCode
            // 
            this.TxtOptionsFofrBankCode.Location = new System.Drawing.Point(459, 79);
            this.TxtOptionsFofrBankCode.MaxLength = 25;
            this.TxtOptionsFofrBankCode.Multiline = true;
            this.TxtOptionsFofrBankCode.Name = "TxtOptionsFofrBankCode";
            this.TxtOptionsFofrBankCode.Size = new System.Drawing.Size(101, 20);
            this.TxtOptionsFofrBankCode.TabIndex = 76;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(331, 83);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(125, 13);
            this.label58.TabIndex = 75;
            this.label58.Text = "Kód banky nebo SWIFT:";
            // 
            // TxtOptionsFofrBankNumber
            // 
            this.TxtOptionsFofrBankNumber.Location = new System.Drawing.Point(117, 79);
            this.TxtOptionsFofrBankNumber.MaxLength = 25;
            this.TxtOptionsFofrBankNumber.Multiline = true;
            this.TxtOptionsFofrBankNumber.Name = "TxtOptionsFofrBankNumber";
            this.TxtOptionsFofrBankNumber.Size = new System.Drawing.Size(208, 20);
            this.TxtOptionsFofrBankNumber.TabIndex = 74;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(3, 83);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(113, 13);
            this.label57.TabIndex = 73;
            this.label57.Text = "Číslo účtu nebo IBAN:";
            // 
            // TxtOptionsFofrContent
            // 
            this.TxtOptionsFofrContent.Location = new System.Drawing.Point(117, 46);
            this.TxtOptionsFofrContent.MaxLength = 25;
            this.TxtOptionsFofrContent.Multiline = true;
            this.TxtOptionsFofrContent.Name = "TxtOptionsFofrContent";
            this.TxtOptionsFofrContent.Size = new System.Drawing.Size(378, 20);
            this.TxtOptionsFofrContent.TabIndex = 72;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(4, 48);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(108, 13);
            this.label55.TabIndex = 71;
            this.label55.Text = "Popis obsahu zásilky:";
            // 
            // ChkOptionsFofrDelExworks
            // 
            this.ChkOptionsFofrDelExworks.AutoSize = true;
            this.ChkOptionsFofrDelExworks.Location = new System.Drawing.Point(159, 143);
            this.ChkOptionsFofrDelExworks.Name = "ChkOptionsFofrDelExworks";
            this.ChkOptionsFofrDelExworks.Size = new System.Drawing.Size(140, 17);
            this.ChkOptionsFofrDelExworks.TabIndex = 70;
            this.ChkOptionsFofrDelExworks.Tag = "40";
            this.ChkOptionsFofrDelExworks.Text = "Dopravu hradí příjemce";
            this.ChkOptionsFofrDelExworks.UseVisualStyleBackColor = true;
            // 
            // LblOptionsFofrPayer
            // 
            this.LblOptionsFofrPayer.AutoSize = true;
            this.LblOptionsFofrPayer.Location = new System.Drawing.Point(503, 49);
            this.LblOptionsFofrPayer.Name = "LblOptionsFofrPayer";
            this.LblOptionsFofrPayer.Size = new System.Drawing.Size(74, 13);
            this.LblOptionsFofrPayer.TabIndex = 0;
            this.LblOptionsFofrPayer.Text = "Plátce zásilky:";
            // 
            // CmbOptionsFofrPayer
            // 
            this.CmbOptionsFofrPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsFofrPayer.FormattingEnabled = true;
            this.CmbOptionsFofrPayer.Location = new System.Drawing.Point(629, 46);
            this.CmbOptionsFofrPayer.Name = "CmbOptionsFofrPayer";
            this.CmbOptionsFofrPayer.Size = new System.Drawing.Size(275, 21);
            this.CmbOptionsFofrPayer.TabIndex = 201;
            // 
            // ChkOptionsFofrSMSNotification
            // 
            this.ChkOptionsFofrSMSNotification.AutoSize = true;
            this.ChkOptionsFofrSMSNotification.Location = new System.Drawing.Point(159, 117);
            this.ChkOptionsFofrSMSNotification.Name = "ChkOptionsFofrSMSNotification";
            this.ChkOptionsFofrSMSNotification.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsFofrSMSNotification.TabIndex = 69;
            this.ChkOptionsFofrSMSNotification.Tag = "";
            this.ChkOptionsFofrSMSNotification.Text = "SMS avízo";
            this.ChkOptionsFofrSMSNotification.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFofr4SMSPredSvozem
            // 
            this.ChkOptionsFofr4SMSPredSvozem.AutoSize = true;
            this.ChkOptionsFofr4SMSPredSvozem.Location = new System.Drawing.Point(9, 196);
            this.ChkOptionsFofr4SMSPredSvozem.Name = "ChkOptionsFofr4SMSPredSvozem";
            this.ChkOptionsFofr4SMSPredSvozem.Size = new System.Drawing.Size(128, 17);
            this.ChkOptionsFofr4SMSPredSvozem.TabIndex = 68;
            this.ChkOptionsFofr4SMSPredSvozem.Tag = "40";
            this.ChkOptionsFofr4SMSPredSvozem.Text = "4 - SMS před svozem";
            this.ChkOptionsFofr4SMSPredSvozem.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFofr5SMSPredDorucenim
            // 
            this.ChkOptionsFofr5SMSPredDorucenim.AutoSize = true;
            this.ChkOptionsFofr5SMSPredDorucenim.Location = new System.Drawing.Point(9, 223);
            this.ChkOptionsFofr5SMSPredDorucenim.Name = "ChkOptionsFofr5SMSPredDorucenim";
            this.ChkOptionsFofr5SMSPredDorucenim.Size = new System.Drawing.Size(143, 17);
            this.ChkOptionsFofr5SMSPredDorucenim.TabIndex = 67;
            this.ChkOptionsFofr5SMSPredDorucenim.Tag = "40";
            this.ChkOptionsFofr5SMSPredDorucenim.Text = "5 - SMS před doručením";
            this.ChkOptionsFofr5SMSPredDorucenim.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFofr3Destnik
            // 
            this.ChkOptionsFofr3Destnik.AutoSize = true;
            this.ChkOptionsFofr3Destnik.Location = new System.Drawing.Point(9, 169);
            this.ChkOptionsFofr3Destnik.Name = "ChkOptionsFofr3Destnik";
            this.ChkOptionsFofr3Destnik.Size = new System.Drawing.Size(77, 17);
            this.ChkOptionsFofr3Destnik.TabIndex = 66;
            this.ChkOptionsFofr3Destnik.Tag = "40";
            this.ChkOptionsFofr3Destnik.Text = "3 - deštník";
            this.ChkOptionsFofr3Destnik.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFofr2Neklopit
            // 
            this.ChkOptionsFofr2Neklopit.AutoSize = true;
            this.ChkOptionsFofr2Neklopit.Location = new System.Drawing.Point(9, 143);
            this.ChkOptionsFofr2Neklopit.Name = "ChkOptionsFofr2Neklopit";
            this.ChkOptionsFofr2Neklopit.Size = new System.Drawing.Size(78, 17);
            this.ChkOptionsFofr2Neklopit.TabIndex = 65;
            this.ChkOptionsFofr2Neklopit.Tag = "40";
            this.ChkOptionsFofr2Neklopit.Text = "2 - neklopit";
            this.ChkOptionsFofr2Neklopit.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsFofr1Krehke
            // 
            this.ChkOptionsFofr1Krehke.AutoSize = true;
            this.ChkOptionsFofr1Krehke.Location = new System.Drawing.Point(9, 117);
            this.ChkOptionsFofr1Krehke.Name = "ChkOptionsFofr1Krehke";
            this.ChkOptionsFofr1Krehke.Size = new System.Drawing.Size(75, 17);
            this.ChkOptionsFofr1Krehke.TabIndex = 64;
            this.ChkOptionsFofr1Krehke.Tag = "40";
            this.ChkOptionsFofr1Krehke.Text = "1 - křehké";
            this.ChkOptionsFofr1Krehke.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.TxtOptionsFofrDeliveryDate);
            this.groupBox9.Controls.Add(this.label56);
            this.groupBox9.Controls.Add(this.TxtOptionsFofrPickupDate);
            this.groupBox9.Controls.Add(this.label59);
            this.groupBox9.Location = new System.Drawing.Point(341, 117);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(219, 83);
            this.groupBox9.TabIndex = 62;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Vyzvednutí a doručení zásilky";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(5, 57);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(65, 13);
            this.label56.TabIndex = 55;
            this.label56.Text = "Doručit dne:\r\n";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(5, 24);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(87, 13);
            this.label59.TabIndex = 53;
            this.label59.Text = "Vyzvednout dne:\r\n";
            // 
            // TxtOptionsFofrNoteDriver
            // 
            this.TxtOptionsFofrNoteDriver.Location = new System.Drawing.Point(116, 15);
            this.TxtOptionsFofrNoteDriver.MaxLength = 50;
            this.TxtOptionsFofrNoteDriver.Multiline = true;
            this.TxtOptionsFofrNoteDriver.Name = "TxtOptionsFofrNoteDriver";
            this.TxtOptionsFofrNoteDriver.Size = new System.Drawing.Size(379, 20);
            this.TxtOptionsFofrNoteDriver.TabIndex = 61;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(4, 20);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(107, 13);
            this.label61.TabIndex = 60;
            this.label61.Text = "Poznámka pro řidiče:";
            // 
            // dhlde
            // 
            dhlde.Controls.Add(this.TabDhlDe);
            dhlde.Location = new System.Drawing.Point(4, 22);
            dhlde.Name = "dhlde";
            dhlde.Size = new System.Drawing.Size(908, 309);
            dhlde.TabIndex = 19;
            dhlde.Text = "DHL DE";
            dhlde.UseVisualStyleBackColor = true;
            // 
            // TabDhlDe
            // 
            this.TabDhlDe.Controls.Add(this.TabDhlDeHlavni);
            this.TabDhlDe.Controls.Add(this.TabDhlDeClo);
            this.TabDhlDe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabDhlDe.Location = new System.Drawing.Point(0, 0);
            this.TabDhlDe.Name = "TabDhlDe";
            this.TabDhlDe.SelectedIndex = 0;
            this.TabDhlDe.Size = new System.Drawing.Size(908, 309);
            this.TabDhlDe.TabIndex = 0;
            // 
            // TabDhlDeHlavni
            // 
            this.TabDhlDeHlavni.Controls.Add(this.label68);
            this.TabDhlDeHlavni.Controls.Add(this.CmbOptionsDHLDEContentType);
            this.TabDhlDeHlavni.Controls.Add(this.TxtOptionsDHLDEContentTypeDesc);
            this.TabDhlDeHlavni.Controls.Add(this.label67);
            this.TabDhlDeHlavni.Controls.Add(this.LblOptionsDHLDETermsOfTrade);
            this.TabDhlDeHlavni.Controls.Add(this.CmbOptionsDHLDETermsOfTrade);
            this.TabDhlDeHlavni.Controls.Add(this.ChkOptionsDHLDEDelExworks);
            this.TabDhlDeHlavni.Controls.Add(this.groupBox10);
            this.TabDhlDeHlavni.Controls.Add(this.GrpOptionsDHLDEBranch);
            this.TabDhlDeHlavni.Controls.Add(this.GrpOptionsDHLDEFullAge);
            this.TabDhlDeHlavni.Controls.Add(this.ChkOptionsDHLDEEmailNotif);
            this.TabDhlDeHlavni.Controls.Add(this.LblOptionsDHLDEStreetAppend);
            this.TabDhlDeHlavni.Controls.Add(this.TxtOptionsDHLDEStreetAppend);
            this.TabDhlDeHlavni.Location = new System.Drawing.Point(4, 22);
            this.TabDhlDeHlavni.Name = "TabDhlDeHlavni";
            this.TabDhlDeHlavni.Size = new System.Drawing.Size(900, 283);
            this.TabDhlDeHlavni.TabIndex = 0;
            this.TabDhlDeHlavni.Text = "Hlavní";
            this.TabDhlDeHlavni.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(13, 41);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(66, 13);
            this.label68.TabIndex = 81;
            this.label68.Text = "Typ exportu:";
            // 
            // CmbOptionsDHLDEContentType
            // 
            this.CmbOptionsDHLDEContentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsDHLDEContentType.DropDownWidth = 400;
            this.CmbOptionsDHLDEContentType.FormattingEnabled = true;
            this.CmbOptionsDHLDEContentType.Items.AddRange(new object[] {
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
            this.CmbOptionsDHLDEContentType.Location = new System.Drawing.Point(80, 37);
            this.CmbOptionsDHLDEContentType.Name = "CmbOptionsDHLDEContentType";
            this.CmbOptionsDHLDEContentType.Size = new System.Drawing.Size(324, 21);
            this.CmbOptionsDHLDEContentType.TabIndex = 80;
            this.CmbOptionsDHLDEContentType.SelectedIndexChanged += new System.EventHandler(this.CmbOptionsDHLDEContentType_SelectedIndexChanged);
            // 
            // TxtOptionsDHLDEContentTypeDesc
            // 
            this.TxtOptionsDHLDEContentTypeDesc.Location = new System.Drawing.Point(631, 38);
            this.TxtOptionsDHLDEContentTypeDesc.MaxLength = 80;
            this.TxtOptionsDHLDEContentTypeDesc.Name = "TxtOptionsDHLDEContentTypeDesc";
            this.TxtOptionsDHLDEContentTypeDesc.ReadOnly = true;
            this.TxtOptionsDHLDEContentTypeDesc.Size = new System.Drawing.Size(252, 20);
            this.TxtOptionsDHLDEContentTypeDesc.TabIndex = 79;
            // 
            // LblOptionsDHLDETermsOfTrade
            // 
            this.LblOptionsDHLDETermsOfTrade.AutoSize = true;
            this.LblOptionsDHLDETermsOfTrade.Location = new System.Drawing.Point(13, 76);
            this.LblOptionsDHLDETermsOfTrade.Name = "LblOptionsDHLDETermsOfTrade";
            this.LblOptionsDHLDETermsOfTrade.Size = new System.Drawing.Size(108, 13);
            this.LblOptionsDHLDETermsOfTrade.TabIndex = 75;
            this.LblOptionsDHLDETermsOfTrade.Text = "Obchodní podmínky:";
            // 
            // CmbOptionsDHLDETermsOfTrade
            // 
            this.CmbOptionsDHLDETermsOfTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsDHLDETermsOfTrade.DropDownWidth = 400;
            this.CmbOptionsDHLDETermsOfTrade.FormattingEnabled = true;
            this.CmbOptionsDHLDETermsOfTrade.Location = new System.Drawing.Point(126, 71);
            this.CmbOptionsDHLDETermsOfTrade.Name = "CmbOptionsDHLDETermsOfTrade";
            this.CmbOptionsDHLDETermsOfTrade.Size = new System.Drawing.Size(333, 21);
            this.CmbOptionsDHLDETermsOfTrade.TabIndex = 76;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.ChkOptionsDHLDEService6);
            this.groupBox10.Controls.Add(this.ChkOptionsDHLDEService7);
            this.groupBox10.Controls.Add(this.ChkOptionsDHLDEService4);
            this.groupBox10.Controls.Add(this.ChkOptionsDHLDEService5);
            this.groupBox10.Controls.Add(this.ChkOptionsDHLDEService3);
            this.groupBox10.Controls.Add(this.TxtOptionsDHLDERoutingEmail);
            this.groupBox10.Controls.Add(this.ChkOptionsDHLDEService1);
            this.groupBox10.Controls.Add(this.label69);
            this.groupBox10.Controls.Add(this.ChkOptionsDHLDEService2);
            this.groupBox10.Controls.Add(this.ChkOptionsDHLDEInsurance);
            this.groupBox10.Location = new System.Drawing.Point(6, 103);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(842, 64);
            this.groupBox10.TabIndex = 74;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Doplňkové služby";
            // 
            // ChkOptionsDHLDEService6
            // 
            this.ChkOptionsDHLDEService6.AutoSize = true;
            this.ChkOptionsDHLDEService6.Location = new System.Drawing.Point(410, 43);
            this.ChkOptionsDHLDEService6.Name = "ChkOptionsDHLDEService6";
            this.ChkOptionsDHLDEService6.Size = new System.Drawing.Size(87, 17);
            this.ChkOptionsDHLDEService6.TabIndex = 76;
            this.ChkOptionsDHLDEService6.Tag = "40";
            this.ChkOptionsDHLDEService6.Text = "6 – Economy";
            this.ChkOptionsDHLDEService6.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDHLDEService7
            // 
            this.ChkOptionsDHLDEService7.AutoSize = true;
            this.ChkOptionsDHLDEService7.Location = new System.Drawing.Point(530, 43);
            this.ChkOptionsDHLDEService7.Name = "ChkOptionsDHLDEService7";
            this.ChkOptionsDHLDEService7.Size = new System.Drawing.Size(65, 17);
            this.ChkOptionsDHLDEService7.TabIndex = 77;
            this.ChkOptionsDHLDEService7.Tag = "40";
            this.ChkOptionsDHLDEService7.Text = "7 – CDP";
            this.ChkOptionsDHLDEService7.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDHLDEService5
            // 
            this.ChkOptionsDHLDEService5.AutoSize = true;
            this.ChkOptionsDHLDEService5.Location = new System.Drawing.Point(202, 43);
            this.ChkOptionsDHLDEService5.Name = "ChkOptionsDHLDEService5";
            this.ChkOptionsDHLDEService5.Size = new System.Drawing.Size(86, 17);
            this.ChkOptionsDHLDEService5.TabIndex = 75;
            this.ChkOptionsDHLDEService5.Tag = "40";
            this.ChkOptionsDHLDEService5.Text = "5 – GoGreen";
            this.ChkOptionsDHLDEService5.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDHLDEService3
            // 
            this.ChkOptionsDHLDEService3.AutoSize = true;
            this.ChkOptionsDHLDEService3.Location = new System.Drawing.Point(315, 15);
            this.ChkOptionsDHLDEService3.Name = "ChkOptionsDHLDEService3";
            this.ChkOptionsDHLDEService3.Size = new System.Drawing.Size(144, 17);
            this.ChkOptionsDHLDEService3.TabIndex = 74;
            this.ChkOptionsDHLDEService3.Tag = "40";
            this.ChkOptionsDHLDEService3.Text = "3 – Parcel Outlet Routing";
            this.ChkOptionsDHLDEService3.UseVisualStyleBackColor = true;
            this.ChkOptionsDHLDEService3.CheckedChanged += new System.EventHandler(this.ChkOptionsDHLDEService3_CheckedChanged);
            // 
            // ChkOptionsDHLDEService1
            // 
            this.ChkOptionsDHLDEService1.AutoSize = true;
            this.ChkOptionsDHLDEService1.Location = new System.Drawing.Point(10, 16);
            this.ChkOptionsDHLDEService1.Name = "ChkOptionsDHLDEService1";
            this.ChkOptionsDHLDEService1.Size = new System.Drawing.Size(83, 17);
            this.ChkOptionsDHLDEService1.TabIndex = 72;
            this.ChkOptionsDHLDEService1.Tag = "40";
            this.ChkOptionsDHLDEService1.Text = "1 – Premium";
            this.ChkOptionsDHLDEService1.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDHLDEInsurance
            // 
            this.ChkOptionsDHLDEInsurance.AutoSize = true;
            this.ChkOptionsDHLDEInsurance.Location = new System.Drawing.Point(315, 42);
            this.ChkOptionsDHLDEInsurance.Name = "ChkOptionsDHLDEInsurance";
            this.ChkOptionsDHLDEInsurance.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsDHLDEInsurance.TabIndex = 6;
            this.ChkOptionsDHLDEInsurance.Tag = "40";
            this.ChkOptionsDHLDEInsurance.Text = "Připojištění";
            this.ChkOptionsDHLDEInsurance.UseVisualStyleBackColor = true;
            // 
            // GrpOptionsDHLDEBranch
            // 
            this.GrpOptionsDHLDEBranch.Controls.Add(this.LblOptionsDHLDEBranchType);
            this.GrpOptionsDHLDEBranch.Controls.Add(this.CmbOptionsDHLDEBranchType);
            this.GrpOptionsDHLDEBranch.Controls.Add(this.LblOptionsDHLDEBranchId);
            this.GrpOptionsDHLDEBranch.Controls.Add(this.TxtOptionsDHLDEBranchId);
            this.GrpOptionsDHLDEBranch.Controls.Add(this.LblOptionsDHLDERecId);
            this.GrpOptionsDHLDEBranch.Controls.Add(this.TxtOptionsDHLDERecId);
            this.GrpOptionsDHLDEBranch.Location = new System.Drawing.Point(8, 179);
            this.GrpOptionsDHLDEBranch.Name = "GrpOptionsDHLDEBranch";
            this.GrpOptionsDHLDEBranch.Size = new System.Drawing.Size(596, 82);
            this.GrpOptionsDHLDEBranch.TabIndex = 3;
            this.GrpOptionsDHLDEBranch.TabStop = false;
            this.GrpOptionsDHLDEBranch.Text = "Výdejní místo (jen v rámci Německa)";
            // 
            // LblOptionsDHLDEBranchType
            // 
            this.LblOptionsDHLDEBranchType.AutoSize = true;
            this.LblOptionsDHLDEBranchType.Location = new System.Drawing.Point(10, 26);
            this.LblOptionsDHLDEBranchType.Name = "LblOptionsDHLDEBranchType";
            this.LblOptionsDHLDEBranchType.Size = new System.Drawing.Size(107, 13);
            this.LblOptionsDHLDEBranchType.TabIndex = 0;
            this.LblOptionsDHLDEBranchType.Text = "Typ výdejního místa:";
            // 
            // CmbOptionsDHLDEBranchType
            // 
            this.CmbOptionsDHLDEBranchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsDHLDEBranchType.FormattingEnabled = true;
            this.CmbOptionsDHLDEBranchType.Location = new System.Drawing.Point(130, 22);
            this.CmbOptionsDHLDEBranchType.Name = "CmbOptionsDHLDEBranchType";
            this.CmbOptionsDHLDEBranchType.Size = new System.Drawing.Size(195, 21);
            this.CmbOptionsDHLDEBranchType.TabIndex = 1;
            // 
            // LblOptionsDHLDEBranchId
            // 
            this.LblOptionsDHLDEBranchId.AutoSize = true;
            this.LblOptionsDHLDEBranchId.Location = new System.Drawing.Point(340, 24);
            this.LblOptionsDHLDEBranchId.Name = "LblOptionsDHLDEBranchId";
            this.LblOptionsDHLDEBranchId.Size = new System.Drawing.Size(100, 13);
            this.LblOptionsDHLDEBranchId.TabIndex = 0;
            this.LblOptionsDHLDEBranchId.Text = "ID výdejního místa:";
            // 
            // TxtOptionsDHLDEBranchId
            // 
            this.TxtOptionsDHLDEBranchId.Location = new System.Drawing.Point(455, 20);
            this.TxtOptionsDHLDEBranchId.Name = "TxtOptionsDHLDEBranchId";
            this.TxtOptionsDHLDEBranchId.Size = new System.Drawing.Size(130, 20);
            this.TxtOptionsDHLDEBranchId.TabIndex = 1;
            // 
            // LblOptionsDHLDERecId
            // 
            this.LblOptionsDHLDERecId.AutoSize = true;
            this.LblOptionsDHLDERecId.Location = new System.Drawing.Point(10, 55);
            this.LblOptionsDHLDERecId.Name = "LblOptionsDHLDERecId";
            this.LblOptionsDHLDERecId.Size = new System.Drawing.Size(263, 13);
            this.LblOptionsDHLDERecId.TabIndex = 0;
            this.LblOptionsDHLDERecId.Text = "Rec ID - “Post Number” pro zasílání na výdejní místa:\r\n";
            // 
            // GrpOptionsDHLDEFullAge
            // 
            this.GrpOptionsDHLDEFullAge.Controls.Add(this.ChkOptionsDHLDERequireFullAge);
            this.GrpOptionsDHLDEFullAge.Controls.Add(this.LblOptionsDHLDEFullAgeData);
            this.GrpOptionsDHLDEFullAge.Controls.Add(this.TxtOptionsDHLDEFullAgeData);
            this.GrpOptionsDHLDEFullAge.Controls.Add(this.LblOptionsDHLDEFullAgeMinimum);
            this.GrpOptionsDHLDEFullAge.Controls.Add(this.CmbOptionsDHLDEFullAgeMinimum);
            this.GrpOptionsDHLDEFullAge.Location = new System.Drawing.Point(622, 179);
            this.GrpOptionsDHLDEFullAge.Name = "GrpOptionsDHLDEFullAge";
            this.GrpOptionsDHLDEFullAge.Size = new System.Drawing.Size(226, 97);
            this.GrpOptionsDHLDEFullAge.TabIndex = 3;
            this.GrpOptionsDHLDEFullAge.TabStop = false;
            this.GrpOptionsDHLDEFullAge.Text = "Ověření plnoletosti";
            // 
            // LblOptionsDHLDEFullAgeData
            // 
            this.LblOptionsDHLDEFullAgeData.AutoSize = true;
            this.LblOptionsDHLDEFullAgeData.Location = new System.Drawing.Point(10, 44);
            this.LblOptionsDHLDEFullAgeData.Name = "LblOptionsDHLDEFullAgeData";
            this.LblOptionsDHLDEFullAgeData.Size = new System.Drawing.Size(86, 13);
            this.LblOptionsDHLDEFullAgeData.TabIndex = 0;
            this.LblOptionsDHLDEFullAgeData.Text = "Datum narození:";
            // 
            // TxtOptionsDHLDEFullAgeData
            // 
            this.TxtOptionsDHLDEFullAgeData.Checked = false;
            this.TxtOptionsDHLDEFullAgeData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.TxtOptionsDHLDEFullAgeData.Location = new System.Drawing.Point(99, 40);
            this.TxtOptionsDHLDEFullAgeData.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.TxtOptionsDHLDEFullAgeData.Name = "TxtOptionsDHLDEFullAgeData";
            this.TxtOptionsDHLDEFullAgeData.ShowCheckBox = true;
            this.TxtOptionsDHLDEFullAgeData.Size = new System.Drawing.Size(116, 20);
            this.TxtOptionsDHLDEFullAgeData.TabIndex = 1;
            // 
            // LblOptionsDHLDEFullAgeMinimum
            // 
            this.LblOptionsDHLDEFullAgeMinimum.AutoSize = true;
            this.LblOptionsDHLDEFullAgeMinimum.Location = new System.Drawing.Point(10, 68);
            this.LblOptionsDHLDEFullAgeMinimum.Name = "LblOptionsDHLDEFullAgeMinimum";
            this.LblOptionsDHLDEFullAgeMinimum.Size = new System.Drawing.Size(76, 13);
            this.LblOptionsDHLDEFullAgeMinimum.TabIndex = 0;
            this.LblOptionsDHLDEFullAgeMinimum.Text = "Minimální věk:";
            // 
            // CmbOptionsDHLDEFullAgeMinimum
            // 
            this.CmbOptionsDHLDEFullAgeMinimum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsDHLDEFullAgeMinimum.FormattingEnabled = true;
            this.CmbOptionsDHLDEFullAgeMinimum.Location = new System.Drawing.Point(100, 64);
            this.CmbOptionsDHLDEFullAgeMinimum.Name = "CmbOptionsDHLDEFullAgeMinimum";
            this.CmbOptionsDHLDEFullAgeMinimum.Size = new System.Drawing.Size(115, 21);
            this.CmbOptionsDHLDEFullAgeMinimum.TabIndex = 1;
            // 
            // LblOptionsDHLDEStreetAppend
            // 
            this.LblOptionsDHLDEStreetAppend.AutoSize = true;
            this.LblOptionsDHLDEStreetAppend.Location = new System.Drawing.Point(197, 13);
            this.LblOptionsDHLDEStreetAppend.Name = "LblOptionsDHLDEStreetAppend";
            this.LblOptionsDHLDEStreetAppend.Size = new System.Drawing.Size(75, 13);
            this.LblOptionsDHLDEStreetAppend.TabIndex = 0;
            this.LblOptionsDHLDEStreetAppend.Text = "Doplněk ulice:";
            // 
            // TabDhlDeClo
            // 
            this.TabDhlDeClo.Controls.Add(this.LblOptionsDHLDEPlaceOfCommital);
            this.TabDhlDeClo.Controls.Add(this.TxtOptionsDHLDEPlaceOfCommital);
            this.TabDhlDeClo.Controls.Add(this.LblOptionsDHLDEDclPath);
            this.TabDhlDeClo.Controls.Add(this.TxtOptionsDHLDEDclPath);
            this.TabDhlDeClo.Controls.Add(this.BtnOptionsDHLDEDclPathSelect);
            this.TabDhlDeClo.Controls.Add(this.LblOptionsDHLDEAdditionalFeeCurrency);
            this.TabDhlDeClo.Controls.Add(this.CmbOptionsDHLDEAdditionalFeeCurrency);
            this.TabDhlDeClo.Controls.Add(this.label70);
            this.TabDhlDeClo.Controls.Add(this.GrdOptionsDHLDEContent);
            this.TabDhlDeClo.Controls.Add(this.TxtOptionsDHLDEAdditionalFee);
            this.TabDhlDeClo.Controls.Add(this.label66);
            this.TabDhlDeClo.Controls.Add(this.TxtOptionsDHLDEInvoiceNr);
            this.TabDhlDeClo.Controls.Add(this.label65);
            this.TabDhlDeClo.Location = new System.Drawing.Point(4, 22);
            this.TabDhlDeClo.Name = "TabDhlDeClo";
            this.TabDhlDeClo.Size = new System.Drawing.Size(900, 283);
            this.TabDhlDeClo.TabIndex = 0;
            this.TabDhlDeClo.Text = "Celní odbavení";
            this.TabDhlDeClo.UseVisualStyleBackColor = true;
            // 
            // LblOptionsDHLDEPlaceOfCommital
            // 
            this.LblOptionsDHLDEPlaceOfCommital.AutoSize = true;
            this.LblOptionsDHLDEPlaceOfCommital.Location = new System.Drawing.Point(4, 165);
            this.LblOptionsDHLDEPlaceOfCommital.Name = "LblOptionsDHLDEPlaceOfCommital";
            this.LblOptionsDHLDEPlaceOfCommital.Size = new System.Drawing.Size(108, 13);
            this.LblOptionsDHLDEPlaceOfCommital.TabIndex = 410;
            this.LblOptionsDHLDEPlaceOfCommital.Text = "Místo podání zásilky:";
            // 
            // LblOptionsDHLDEDclPath
            // 
            this.LblOptionsDHLDEDclPath.AutoSize = true;
            this.LblOptionsDHLDEDclPath.Location = new System.Drawing.Point(4, 193);
            this.LblOptionsDHLDEDclPath.Name = "LblOptionsDHLDEDclPath";
            this.LblOptionsDHLDEDclPath.Size = new System.Drawing.Size(118, 13);
            this.LblOptionsDHLDEDclPath.TabIndex = 412;
            this.LblOptionsDHLDEDclPath.Text = "Celní prohlášení (PDF):";
            // 
            // BtnOptionsDHLDEDclPathSelect
            // 
            this.BtnOptionsDHLDEDclPathSelect.Location = new System.Drawing.Point(476, 188);
            this.BtnOptionsDHLDEDclPathSelect.Name = "BtnOptionsDHLDEDclPathSelect";
            this.BtnOptionsDHLDEDclPathSelect.Size = new System.Drawing.Size(130, 23);
            this.BtnOptionsDHLDEDclPathSelect.TabIndex = 414;
            this.BtnOptionsDHLDEDclPathSelect.Text = "Vybrat PDF";
            this.BtnOptionsDHLDEDclPathSelect.UseVisualStyleBackColor = true;
            this.BtnOptionsDHLDEDclPathSelect.Click += new System.EventHandler(this.BtnOptionsDHLDEDclPathSelect_Click);
            // 
            // LblOptionsDHLDEAdditionalFeeCurrency
            // 
            this.LblOptionsDHLDEAdditionalFeeCurrency.AutoSize = true;
            this.LblOptionsDHLDEAdditionalFeeCurrency.Location = new System.Drawing.Point(544, 13);
            this.LblOptionsDHLDEAdditionalFeeCurrency.Name = "LblOptionsDHLDEAdditionalFeeCurrency";
            this.LblOptionsDHLDEAdditionalFeeCurrency.Size = new System.Drawing.Size(37, 13);
            this.LblOptionsDHLDEAdditionalFeeCurrency.TabIndex = 0;
            this.LblOptionsDHLDEAdditionalFeeCurrency.Text = "Měna:";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(2, 36);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(127, 13);
            this.label70.TabIndex = 76;
            this.label70.Text = "Data pro celní prohlášku:";
            // 
            // GrdOptionsDHLDEContent
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdOptionsDHLDEContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GrdOptionsDHLDEContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdOptionsDHLDEContent.Location = new System.Drawing.Point(3, 52);
            this.GrdOptionsDHLDEContent.MultiSelect = false;
            this.GrdOptionsDHLDEContent.Name = "GrdOptionsDHLDEContent";
            this.GrdOptionsDHLDEContent.RowHeadersWidth = 20;
            this.GrdOptionsDHLDEContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GrdOptionsDHLDEContent.Size = new System.Drawing.Size(894, 100);
            this.GrdOptionsDHLDEContent.TabIndex = 75;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(314, 13);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(145, 13);
            this.label66.TabIndex = 64;
            this.label66.Text = "Poplatky pro celní prohlášku:";
            // 
            // TxtOptionsDHLDEInvoiceNr
            // 
            this.TxtOptionsDHLDEInvoiceNr.Location = new System.Drawing.Point(203, 9);
            this.TxtOptionsDHLDEInvoiceNr.MaxLength = 35;
            this.TxtOptionsDHLDEInvoiceNr.Multiline = true;
            this.TxtOptionsDHLDEInvoiceNr.Name = "TxtOptionsDHLDEInvoiceNr";
            this.TxtOptionsDHLDEInvoiceNr.Size = new System.Drawing.Size(85, 20);
            this.TxtOptionsDHLDEInvoiceNr.TabIndex = 63;
            // 
            // fedex
            // 
            fedex.Controls.Add(this.TabFedex);
            fedex.Location = new System.Drawing.Point(4, 22);
            fedex.Name = "fedex";
            fedex.Size = new System.Drawing.Size(908, 309);
            fedex.TabIndex = 20;
            fedex.Text = "Fedex";
            fedex.UseVisualStyleBackColor = true;
            // 
            // TabFedex
            // 
            this.TabFedex.Controls.Add(this.TabFedexHlavni);
            this.TabFedex.Controls.Add(this.TabFedexClo);
            this.TabFedex.Controls.Add(this.TabFedexDovozce);
            this.TabFedex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabFedex.Location = new System.Drawing.Point(0, 0);
            this.TabFedex.Name = "TabFedex";
            this.TabFedex.SelectedIndex = 0;
            this.TabFedex.Size = new System.Drawing.Size(908, 309);
            this.TabFedex.TabIndex = 0;
            // 
            // TabFedexHlavni
            // 
            this.TabFedexHlavni.Controls.Add(this.LblOptionsFedexTinNumber);
            this.TabFedexHlavni.Controls.Add(this.TxtOptionsFedexTinNumber);
            this.TabFedexHlavni.Controls.Add(this.LblOptionsFedexTinType);
            this.TabFedexHlavni.Controls.Add(this.CmbOptionsFedexTinType);
            this.TabFedexHlavni.Controls.Add(this.ChkOptionsFedexRecResidential);
            this.TabFedexHlavni.Controls.Add(this.ChkOptionsFedexGenerateInvoice);
            this.TabFedexHlavni.Controls.Add(this.TxtOptionsFedexPONr);
            this.TabFedexHlavni.Controls.Add(this.label193);
            this.TabFedexHlavni.Controls.Add(this.TxtOptionsFedexRMA);
            this.TabFedexHlavni.Controls.Add(this.label192);
            this.TabFedexHlavni.Controls.Add(this.label191);
            this.TabFedexHlavni.Controls.Add(this.CmbOptionsFedexServices);
            this.TabFedexHlavni.Controls.Add(this.TxtOptionsFedexStreetAppend);
            this.TabFedexHlavni.Controls.Add(this.label190);
            this.TabFedexHlavni.Controls.Add(this.TxtOptionsFedexAccountNrShippingCharges);
        }
    }
}
