/*
 * Sets positions, limits and tooltips for carrier option controls, then nests them into group
 * boxes and tabs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;
using MongoDB.Bson;
using GenCode128;

namespace TalneZo {
    public partial class OptionsDialog : Form {
        /// <summary>
        /// Both header cell styles are created up front so each customs grid gets its own style
        /// object.
        /// </summary>
        private void InitializeComponentPart5() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            // TxtOptionsTTBankAccountNumber 
            this.TxtOptionsTTBankAccountNumber.Location = new System.Drawing.Point(166, 275);
            this.TxtOptionsTTBankAccountNumber.MaxLength = 30;
            this.TxtOptionsTTBankAccountNumber.Name = "TxtOptionsTTBankAccountNumber";
            this.TxtOptionsTTBankAccountNumber.Size = new System.Drawing.Size(200, 20);
            this.TxtOptionsTTBankAccountNumber.TabIndex = 143;
            this.toolTip1.SetToolTip(this.TxtOptionsTTBankAccountNumber, "Účet pro výplatu dobírky ve tvaru číslo/kód banky. Vyplňuje se jen tehdy, když má" +
        " dobírka jít na jiný účet než výchozí z administrace Toptransu.");
            // ChkOptionsZasilkovnaDelInsurance 
            this.ChkOptionsZasilkovnaDelInsurance.AutoSize = true;
            this.ChkOptionsZasilkovnaDelInsurance.Location = new System.Drawing.Point(557, 10);
            this.ChkOptionsZasilkovnaDelInsurance.Name = "ChkOptionsZasilkovnaDelInsurance";
            this.ChkOptionsZasilkovnaDelInsurance.Size = new System.Drawing.Size(113, 17);
            this.ChkOptionsZasilkovnaDelInsurance.TabIndex = 203;
            this.ChkOptionsZasilkovnaDelInsurance.Text = "Připojištění zásilky";
            this.toolTip1.SetToolTip(this.ChkOptionsZasilkovnaDelInsurance, "Připojištění na udanou cenu zásilky.");
            this.ChkOptionsZasilkovnaDelInsurance.UseVisualStyleBackColor = true;
            // ChkOptionsGWCZDelExwork 
            this.ChkOptionsGWCZDelExwork.AutoSize = true;
            this.ChkOptionsGWCZDelExwork.Location = new System.Drawing.Point(242, 13);
            this.ChkOptionsGWCZDelExwork.Name = "ChkOptionsGWCZDelExwork";
            this.ChkOptionsGWCZDelExwork.Size = new System.Drawing.Size(204, 17);
            this.ChkOptionsGWCZDelExwork.TabIndex = 205;
            this.ChkOptionsGWCZDelExwork.Text = "Přepravné, clo a DPH hradí příjemce";
            this.toolTip1.SetToolTip(this.ChkOptionsGWCZDelExwork, "Platba přepravného, cla a DPH příjemcem (del_exworks).");
            this.ChkOptionsGWCZDelExwork.UseVisualStyleBackColor = true;
            // TxtOptionsGWCZFloorNumber 
            this.TxtOptionsGWCZFloorNumber.Location = new System.Drawing.Point(398, 100);
            this.TxtOptionsGWCZFloorNumber.MaxLength = 10;
            this.TxtOptionsGWCZFloorNumber.Name = "TxtOptionsGWCZFloorNumber";
            this.TxtOptionsGWCZFloorNumber.Size = new System.Drawing.Size(98, 20);
            this.TxtOptionsGWCZFloorNumber.TabIndex = 207;
            this.toolTip1.SetToolTip(this.TxtOptionsGWCZFloorNumber, "Číslo patra (rec_floor_number) - povinné u služby 2 – Doručení do patra, výchozí " +
        "hodnota 1.");
            // TxtOptionsZasilkovnaRecContact 
            this.TxtOptionsZasilkovnaRecContact.Location = new System.Drawing.Point(466, 116);
            this.TxtOptionsZasilkovnaRecContact.MaxLength = 40;
            this.TxtOptionsZasilkovnaRecContact.Name = "TxtOptionsZasilkovnaRecContact";
            this.TxtOptionsZasilkovnaRecContact.Size = new System.Drawing.Size(86, 20);
            this.TxtOptionsZasilkovnaRecContact.TabIndex = 225;
            this.toolTip1.SetToolTip(this.TxtOptionsZasilkovnaRecContact, "Kontaktní osoba u příjemce (rec_contact), max 40 znaků.");
            // ChkOptionsGWPieceNumbers 
            this.ChkOptionsGWPieceNumbers.AutoSize = true;
            this.ChkOptionsGWPieceNumbers.Location = new System.Drawing.Point(310, 13);
            this.ChkOptionsGWPieceNumbers.Name = "ChkOptionsGWPieceNumbers";
            this.ChkOptionsGWPieceNumbers.Size = new System.Drawing.Size(158, 17);
            this.ChkOptionsGWPieceNumbers.TabIndex = 216;
            this.ChkOptionsGWPieceNumbers.Text = "Vrátit čísla kusů v odpovědi";
            this.toolTip1.SetToolTip(this.ChkOptionsGWPieceNumbers, "Balíkobot vrátí v odpovědi čísla jednotlivých kusů (get_piece_numbers).");
            this.ChkOptionsGWPieceNumbers.UseVisualStyleBackColor = true;
            // ChkOptionsGWCZDelInsurance 
            this.ChkOptionsGWCZDelInsurance.AutoSize = true;
            this.ChkOptionsGWCZDelInsurance.Location = new System.Drawing.Point(241, 126);
            this.ChkOptionsGWCZDelInsurance.Name = "ChkOptionsGWCZDelInsurance";
            this.ChkOptionsGWCZDelInsurance.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsGWCZDelInsurance.TabIndex = 218;
            this.ChkOptionsGWCZDelInsurance.Text = "Připojištění";
            this.toolTip1.SetToolTip(this.ChkOptionsGWCZDelInsurance, "Připojištění zásilky (del_insurance).");
            this.ChkOptionsGWCZDelInsurance.UseVisualStyleBackColor = true;
            // ChkOptionsGWCZSmsNotif 
            this.ChkOptionsGWCZSmsNotif.AutoSize = true;
            this.ChkOptionsGWCZSmsNotif.Location = new System.Drawing.Point(397, 127);
            this.ChkOptionsGWCZSmsNotif.Name = "ChkOptionsGWCZSmsNotif";
            this.ChkOptionsGWCZSmsNotif.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsGWCZSmsNotif.TabIndex = 219;
            this.ChkOptionsGWCZSmsNotif.Text = "SMS avízo";
            this.toolTip1.SetToolTip(this.ChkOptionsGWCZSmsNotif, "SMS avízo (sms_notification).");
            this.ChkOptionsGWCZSmsNotif.UseVisualStyleBackColor = true;
            // BtnOptionsFedexContentNext
            this.BtnOptionsFedexContentNext.Enabled = false;
            this.BtnOptionsFedexContentNext.Location = new System.Drawing.Point(170, 5);
            this.BtnOptionsFedexContentNext.Name = "BtnOptionsFedexContentNext";
            this.BtnOptionsFedexContentNext.Size = new System.Drawing.Size(130, 20);
            this.BtnOptionsFedexContentNext.TabIndex = 409;
            this.BtnOptionsFedexContentNext.Tag = "GrdOptionsFedexContent";
            this.BtnOptionsFedexContentNext.Text = "Do dalšího balíku >>";
            this.toolTip1.SetToolTip(this.BtnOptionsFedexContentNext, "Přesune vybranou položku celních dat do 2. balíku vícekusové zásilky.");
            this.BtnOptionsFedexContentNext.UseVisualStyleBackColor = true;
            this.BtnOptionsFedexContentNext.Click += new System.EventHandler(this.BtnCelniDataDoDalsihoBaliku_Click);
            // TxtOptionsSamedayRegion 
            this.TxtOptionsSamedayRegion.Location = new System.Drawing.Point(110, 16);
            this.TxtOptionsSamedayRegion.Name = "TxtOptionsSamedayRegion";
            this.TxtOptionsSamedayRegion.Size = new System.Drawing.Size(250, 20);
            this.TxtOptionsSamedayRegion.TabIndex = 1;
            this.toolTip1.SetToolTip(this.TxtOptionsSamedayRegion, "Župa (județ) příjemce (rec_region). Povinná pro zásilky do Rumunska.");
            // CmbOptionsUPSRequireFullAge 
            this.CmbOptionsUPSRequireFullAge.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbOptionsUPSRequireFullAge.DropDownWidth = 330;
            this.CmbOptionsUPSRequireFullAge.FormattingEnabled = true;
            this.CmbOptionsUPSRequireFullAge.Location = new System.Drawing.Point(63, 121);
            this.CmbOptionsUPSRequireFullAge.Name = "CmbOptionsUPSRequireFullAge";
            this.CmbOptionsUPSRequireFullAge.Size = new System.Drawing.Size(127, 21);
            this.CmbOptionsUPSRequireFullAge.TabIndex = 416;
            this.toolTip1.SetToolTip(this.CmbOptionsUPSRequireFullAge, "require_full_age - podpis dospělé osoby při předání. 1 = podle nastavení dopravce" +
        " v klientské zóně Balíkobotu, 2 = podpis dospělé osoby, 3 = podpis a ověření věk" +
        "u.");
            // TxtOptionsDHLDEPlaceOfCommital 
            this.TxtOptionsDHLDEPlaceOfCommital.Location = new System.Drawing.Point(150, 162);
            this.TxtOptionsDHLDEPlaceOfCommital.MaxLength = 35;
            this.TxtOptionsDHLDEPlaceOfCommital.Name = "TxtOptionsDHLDEPlaceOfCommital";
            this.TxtOptionsDHLDEPlaceOfCommital.Size = new System.Drawing.Size(200, 20);
            this.TxtOptionsDHLDEPlaceOfCommital.TabIndex = 411;
            this.toolTip1.SetToolTip(this.TxtOptionsDHLDEPlaceOfCommital, "content_place_of_commital - místo (město), kde se zásilka podává. Povinné u zásil" +
        "ek s celní prohláškou, pokud není výchozí hodnota nastavená v klientské zóně Bal" +
        "íkobotu. Nejvýš 35 znaků.");
            // TxtOptionsDHLDEDclPath 
            this.TxtOptionsDHLDEDclPath.Location = new System.Drawing.Point(150, 190);
            this.TxtOptionsDHLDEDclPath.MaxLength = 260;
            this.TxtOptionsDHLDEDclPath.Name = "TxtOptionsDHLDEDclPath";
            this.TxtOptionsDHLDEDclPath.Size = new System.Drawing.Size(320, 20);
            this.TxtOptionsDHLDEDclPath.TabIndex = 413;
            this.toolTip1.SetToolTip(this.TxtOptionsDHLDEDclPath, "dcl_pdf - celní prohlášení v PDF. Povinné při odeslání mimo EU, pokud zboží nepro" +
        "clívá dopravce.");
            // ChkOptionsFedexNeutralize 
            this.ChkOptionsFedexNeutralize.AutoSize = true;
            this.ChkOptionsFedexNeutralize.Location = new System.Drawing.Point(8, 19);
            this.ChkOptionsFedexNeutralize.Name = "ChkOptionsFedexNeutralize";
            this.ChkOptionsFedexNeutralize.Size = new System.Drawing.Size(167, 17);
            this.ChkOptionsFedexNeutralize.TabIndex = 419;
            this.ChkOptionsFedexNeutralize.Text = "Uvést samostatného dovozce";
            this.toolTip1.SetToolTip(this.ChkOptionsFedexNeutralize, "neutralize - do celního řízení se uvede jiný dovozce než příjemce zásilky. Balíko" +
        "bot pak vyžaduje jméno, ulici, město, PSČ, zemi a telefon dovozce.");
            this.ChkOptionsFedexNeutralize.UseVisualStyleBackColor = true;
            // TxtOptionsFedexNeutralizeName 
            this.TxtOptionsFedexNeutralizeName.Location = new System.Drawing.Point(62, 44);
            this.TxtOptionsFedexNeutralizeName.Name = "TxtOptionsFedexNeutralizeName";
            this.TxtOptionsFedexNeutralizeName.Size = new System.Drawing.Size(150, 20);
            this.TxtOptionsFedexNeutralizeName.TabIndex = 421;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeName, "neutralize_name - kontaktní osoba dovozce (povinné)");
            // TxtOptionsFedexNeutralizeCompany 
            this.TxtOptionsFedexNeutralizeCompany.Location = new System.Drawing.Point(292, 44);
            this.TxtOptionsFedexNeutralizeCompany.Name = "TxtOptionsFedexNeutralizeCompany";
            this.TxtOptionsFedexNeutralizeCompany.Size = new System.Drawing.Size(140, 20);
            this.TxtOptionsFedexNeutralizeCompany.TabIndex = 423;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeCompany, "neutralize_company - obchodní jméno dovozce");
            // TxtOptionsFedexNeutralizeStreet 
            this.TxtOptionsFedexNeutralizeStreet.Location = new System.Drawing.Point(492, 44);
            this.TxtOptionsFedexNeutralizeStreet.Name = "TxtOptionsFedexNeutralizeStreet";
            this.TxtOptionsFedexNeutralizeStreet.Size = new System.Drawing.Size(160, 20);
            this.TxtOptionsFedexNeutralizeStreet.TabIndex = 425;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeStreet, "neutralize_street - ulice a číslo dovozce (povinné)");
            // TxtOptionsFedexNeutralizeCity 
            this.TxtOptionsFedexNeutralizeCity.Location = new System.Drawing.Point(722, 44);
            this.TxtOptionsFedexNeutralizeCity.Name = "TxtOptionsFedexNeutralizeCity";
            this.TxtOptionsFedexNeutralizeCity.Size = new System.Drawing.Size(158, 20);
            this.TxtOptionsFedexNeutralizeCity.TabIndex = 427;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeCity, "neutralize_city - město dovozce (povinné)");
            // TxtOptionsFedexNeutralizeZip 
            this.TxtOptionsFedexNeutralizeZip.Location = new System.Drawing.Point(62, 68);
            this.TxtOptionsFedexNeutralizeZip.Name = "TxtOptionsFedexNeutralizeZip";
            this.TxtOptionsFedexNeutralizeZip.Size = new System.Drawing.Size(150, 20);
            this.TxtOptionsFedexNeutralizeZip.TabIndex = 429;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeZip, "neutralize_zip - PSČ dovozce (povinné)");
            // TxtOptionsFedexNeutralizeCountry 
            this.TxtOptionsFedexNeutralizeCountry.Location = new System.Drawing.Point(292, 68);
            this.TxtOptionsFedexNeutralizeCountry.MaxLength = 2;
            this.TxtOptionsFedexNeutralizeCountry.Name = "TxtOptionsFedexNeutralizeCountry";
            this.TxtOptionsFedexNeutralizeCountry.Size = new System.Drawing.Size(140, 20);
            this.TxtOptionsFedexNeutralizeCountry.TabIndex = 431;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeCountry, "neutralize_country - dvoupísmenný kód země dovozce, např. DE (povinné)");
            // TxtOptionsFedexNeutralizeState 
            this.TxtOptionsFedexNeutralizeState.Location = new System.Drawing.Point(492, 68);
            this.TxtOptionsFedexNeutralizeState.Name = "TxtOptionsFedexNeutralizeState";
            this.TxtOptionsFedexNeutralizeState.Size = new System.Drawing.Size(160, 20);
            this.TxtOptionsFedexNeutralizeState.TabIndex = 433;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeState, "neutralize_state - stát nebo region dovozce, např. CA pro Kalifornii");
            // TxtOptionsFedexNeutralizePhone 
            this.TxtOptionsFedexNeutralizePhone.Location = new System.Drawing.Point(722, 68);
            this.TxtOptionsFedexNeutralizePhone.Name = "TxtOptionsFedexNeutralizePhone";
            this.TxtOptionsFedexNeutralizePhone.Size = new System.Drawing.Size(158, 20);
            this.TxtOptionsFedexNeutralizePhone.TabIndex = 435;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizePhone, "neutralize_phone - telefon dovozce ve tvaru +420777123456 (povinné)");
            // TxtOptionsFedexNeutralizeEmail 
            this.TxtOptionsFedexNeutralizeEmail.Location = new System.Drawing.Point(62, 92);
            this.TxtOptionsFedexNeutralizeEmail.Name = "TxtOptionsFedexNeutralizeEmail";
            this.TxtOptionsFedexNeutralizeEmail.Size = new System.Drawing.Size(150, 20);
            this.TxtOptionsFedexNeutralizeEmail.TabIndex = 437;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeEmail, "neutralize_email - e-mail dovozce");
            // TxtOptionsFedexNeutralizeAccountNumber 
            this.TxtOptionsFedexNeutralizeAccountNumber.Location = new System.Drawing.Point(292, 92);
            this.TxtOptionsFedexNeutralizeAccountNumber.Name = "TxtOptionsFedexNeutralizeAccountNumber";
            this.TxtOptionsFedexNeutralizeAccountNumber.Size = new System.Drawing.Size(140, 20);
            this.TxtOptionsFedexNeutralizeAccountNumber.TabIndex = 439;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeAccountNumber, "neutralize_account_number - číslo účtu dovozce u FedExu");
            // TxtOptionsFedexNeutralizeTinNumber 
            this.TxtOptionsFedexNeutralizeTinNumber.Location = new System.Drawing.Point(492, 92);
            this.TxtOptionsFedexNeutralizeTinNumber.MaxLength = 18;
            this.TxtOptionsFedexNeutralizeTinNumber.Name = "TxtOptionsFedexNeutralizeTinNumber";
            this.TxtOptionsFedexNeutralizeTinNumber.Size = new System.Drawing.Size(160, 20);
            this.TxtOptionsFedexNeutralizeTinNumber.TabIndex = 441;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexNeutralizeTinNumber, "neutralize_tin.tin_number - daňové identifikační číslo dovozce. Když ho vyplníte," +
        " je povinný i typ DIČ.");
            // CmbOptionsFedexNeutralizeTinType 
            this.CmbOptionsFedexNeutralizeTinType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbOptionsFedexNeutralizeTinType.DropDownWidth = 300;
            this.CmbOptionsFedexNeutralizeTinType.FormattingEnabled = true;
            this.CmbOptionsFedexNeutralizeTinType.Location = new System.Drawing.Point(722, 91);
            this.CmbOptionsFedexNeutralizeTinType.Name = "CmbOptionsFedexNeutralizeTinType";
            this.CmbOptionsFedexNeutralizeTinType.Size = new System.Drawing.Size(158, 21);
            this.CmbOptionsFedexNeutralizeTinType.TabIndex = 443;
            this.toolTip1.SetToolTip(this.CmbOptionsFedexNeutralizeTinType, "neutralize_tin.tin_type - typ daňového identifikačního čísla dovozce");
            // CmbOptionsFedexDeclarationReason 
            this.CmbOptionsFedexDeclarationReason.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbOptionsFedexDeclarationReason.DropDownWidth = 330;
            this.CmbOptionsFedexDeclarationReason.FormattingEnabled = true;
            this.CmbOptionsFedexDeclarationReason.Location = new System.Drawing.Point(140, 20);
            this.CmbOptionsFedexDeclarationReason.Name = "CmbOptionsFedexDeclarationReason";
            this.CmbOptionsFedexDeclarationReason.Size = new System.Drawing.Size(260, 21);
            this.CmbOptionsFedexDeclarationReason.TabIndex = 446;
            this.toolTip1.SetToolTip(this.CmbOptionsFedexDeclarationReason, "declaration_reason_for_export - důvod vývozu uvedený na obchodní faktuře");
            // TxtOptionsFedexDeclarationStatement 
            this.TxtOptionsFedexDeclarationStatement.Location = new System.Drawing.Point(140, 48);
            this.TxtOptionsFedexDeclarationStatement.Name = "TxtOptionsFedexDeclarationStatement";
            this.TxtOptionsFedexDeclarationStatement.Size = new System.Drawing.Size(735, 20);
            this.TxtOptionsFedexDeclarationStatement.TabIndex = 448;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexDeclarationStatement, "declaration_statement - prohlášení vytištěné na faktuře, např. prohlášení vývozce" +
        " o preferenčním původu zboží");
            // TxtOptionsFedexSpecialInstructions 
            this.TxtOptionsFedexSpecialInstructions.Location = new System.Drawing.Point(140, 75);
            this.TxtOptionsFedexSpecialInstructions.Name = "TxtOptionsFedexSpecialInstructions";
            this.TxtOptionsFedexSpecialInstructions.Size = new System.Drawing.Size(735, 20);
            this.TxtOptionsFedexSpecialInstructions.TabIndex = 450;
            this.toolTip1.SetToolTip(this.TxtOptionsFedexSpecialInstructions, "special_instructions - zvláštní pokyny vytištěné na faktuře");
            // ChkOptionsDPDSmsNotif
            this.ChkOptionsDPDSmsNotif.AutoSize = true;
            this.ChkOptionsDPDSmsNotif.Location = new System.Drawing.Point(114, 41);
            this.ChkOptionsDPDSmsNotif.Name = "ChkOptionsDPDSmsNotif";
            this.ChkOptionsDPDSmsNotif.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsDPDSmsNotif.TabIndex = 451;
            this.ChkOptionsDPDSmsNotif.Text = "SMS avízo";
            this.toolTip1.SetToolTip(this.ChkOptionsDPDSmsNotif, "SMS avízo před doručením (sms_notification). Podle dokumentace Balíkobotu povinné" +
        " u DPD Private, DPD Pneu a při doručení na výdejní místo.");
            this.ChkOptionsDPDSmsNotif.UseVisualStyleBackColor = true;
            // ChkOptionsGeisSmsNotif 
            this.ChkOptionsGeisSmsNotif.AutoSize = true;
            this.ChkOptionsGeisSmsNotif.Location = new System.Drawing.Point(11, 40);
            this.ChkOptionsGeisSmsNotif.Name = "ChkOptionsGeisSmsNotif";
            this.ChkOptionsGeisSmsNotif.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsGeisSmsNotif.TabIndex = 452;
            this.ChkOptionsGeisSmsNotif.Text = "SMS avízo";
            this.toolTip1.SetToolTip(this.ChkOptionsGeisSmsNotif, "SMS avízo (sms_notification). U služeb HDS a HDP ho Balíkobot odmítne - tam je už" +
        " součástí služby.");
            this.ChkOptionsGeisSmsNotif.UseVisualStyleBackColor = true;
            // ChkOptionsGeisPhoneNotif
            this.ChkOptionsGeisPhoneNotif.AutoSize = true;
            this.ChkOptionsGeisPhoneNotif.Location = new System.Drawing.Point(114, 40);
            this.ChkOptionsGeisPhoneNotif.Name = "ChkOptionsGeisPhoneNotif";
            this.ChkOptionsGeisPhoneNotif.Size = new System.Drawing.Size(112, 17);
            this.ChkOptionsGeisPhoneNotif.TabIndex = 453;
            this.ChkOptionsGeisPhoneNotif.Text = "Telefonické avízo";
            this.toolTip1.SetToolTip(this.ChkOptionsGeisPhoneNotif, "Telefonické avízo (phone_notification).");
            this.ChkOptionsGeisPhoneNotif.UseVisualStyleBackColor = true;
            // CmbOptionsDHLSwapOption 
            this.CmbOptionsDHLSwapOption.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbOptionsDHLSwapOption.FormattingEnabled = true;
            this.CmbOptionsDHLSwapOption.Location = new System.Drawing.Point(461, 202);
            this.CmbOptionsDHLSwapOption.Name = "CmbOptionsDHLSwapOption";
            this.CmbOptionsDHLSwapOption.Size = new System.Drawing.Size(100, 21);
            this.CmbOptionsDHLSwapOption.TabIndex = 477;
            this.toolTip1.SetToolTip(this.CmbOptionsDHLSwapOption, "swap_option - platnost zpětného štítku, pokud má být jiná než nastavená v klientské" +
        " zóně Balíkobotu. Týká se jen zásilky se zpětným štítkem (Výměnná zásilka).");
            // ChkOptionsSPServiceIOD 
            this.ChkOptionsSPServiceIOD.AutoSize = true;
            this.ChkOptionsSPServiceIOD.Location = new System.Drawing.Point(10, 20);
            this.ChkOptionsSPServiceIOD.Name = "ChkOptionsSPServiceIOD";
            this.ChkOptionsSPServiceIOD.Size = new System.Drawing.Size(99, 17);
            this.ChkOptionsSPServiceIOD.TabIndex = 455;
            this.ChkOptionsSPServiceIOD.Tag = "IOD";
            this.ChkOptionsSPServiceIOD.Text = "Info o doručení";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceIOD, "Doplňková služba IOD - jen Expres kuriér.");
            this.ChkOptionsSPServiceIOD.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceDOH 
            this.ChkOptionsSPServiceDOH.AutoSize = true;
            this.ChkOptionsSPServiceDOH.Location = new System.Drawing.Point(145, 20);
            this.ChkOptionsSPServiceDOH.Name = "ChkOptionsSPServiceDOH";
            this.ChkOptionsSPServiceDOH.Size = new System.Drawing.Size(116, 17);
            this.ChkOptionsSPServiceDOH.TabIndex = 456;
            this.ChkOptionsSPServiceDOH.Tag = "DOH";
            this.ChkOptionsSPServiceDOH.Text = "Doručení do 10:00";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceDOH, "Doplňková služba DOH - jen Expres kuriér.");
            this.ChkOptionsSPServiceDOH.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceDSH 
            this.ChkOptionsSPServiceDSH.AutoSize = true;
            this.ChkOptionsSPServiceDSH.Location = new System.Drawing.Point(301, 20);
            this.ChkOptionsSPServiceDSH.Name = "ChkOptionsSPServiceDSH";
            this.ChkOptionsSPServiceDSH.Size = new System.Drawing.Size(116, 17);
            this.ChkOptionsSPServiceDSH.TabIndex = 457;
            this.ChkOptionsSPServiceDSH.Tag = "DSH";
            this.ChkOptionsSPServiceDSH.Text = "Doručení do 14:00";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceDSH, "Doplňková služba DSH - jen Expres kuriér.");
            this.ChkOptionsSPServiceDSH.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceDDP 
            this.ChkOptionsSPServiceDDP.AutoSize = true;
            this.ChkOptionsSPServiceDDP.Location = new System.Drawing.Point(460, 20);
            this.ChkOptionsSPServiceDDP.Name = "ChkOptionsSPServiceDDP";
            this.ChkOptionsSPServiceDDP.Size = new System.Drawing.Size(138, 17);
            this.ChkOptionsSPServiceDDP.TabIndex = 458;
            this.ChkOptionsSPServiceDDP.Tag = "DDP";
            this.ChkOptionsSPServiceDDP.Text = "Doručení v den podání";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceDDP, "Doplňková služba DDP - jen Expres kuriér.");
            this.ChkOptionsSPServiceDDP.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceDSO 
            this.ChkOptionsSPServiceDSO.AutoSize = true;
            this.ChkOptionsSPServiceDSO.Location = new System.Drawing.Point(630, 19);
            this.ChkOptionsSPServiceDSO.Name = "ChkOptionsSPServiceDSO";
            this.ChkOptionsSPServiceDSO.Size = new System.Drawing.Size(120, 17);
            this.ChkOptionsSPServiceDSO.TabIndex = 459;
            this.ChkOptionsSPServiceDSO.Tag = "DSO";
            this.ChkOptionsSPServiceDSO.Text = "Doručení i v sobotu";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceDSO, "Doplňková služba DSO - jen Expres kuriér.");
            this.ChkOptionsSPServiceDSO.UseVisualStyleBackColor = true;
            // ChkOptionsSPServicePR 
            this.ChkOptionsSPServicePR.AutoSize = true;
            this.ChkOptionsSPServicePR.Location = new System.Drawing.Point(145, 48);
            this.ChkOptionsSPServicePR.Name = "ChkOptionsSPServicePR";
            this.ChkOptionsSPServicePR.Size = new System.Drawing.Size(69, 17);
            this.ChkOptionsSPServicePR.TabIndex = 460;
            this.ChkOptionsSPServicePR.Tag = "PR";
            this.ChkOptionsSPServicePR.Text = "Na poštu";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServicePR, "Doplňková služba PR - Expres kuriér a Balík.");
            this.ChkOptionsSPServicePR.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceVR 
            this.ChkOptionsSPServiceVR.AutoSize = true;
            this.ChkOptionsSPServiceVR.Location = new System.Drawing.Point(301, 48);
            this.ChkOptionsSPServiceVR.Name = "ChkOptionsSPServiceVR";
            this.ChkOptionsSPServiceVR.Size = new System.Drawing.Size(117, 17);
            this.ChkOptionsSPServiceVR.TabIndex = 461;
            this.ChkOptionsSPServiceVR.Tag = "VR";
            this.ChkOptionsSPServiceVR.Text = "Do vlastních rukou";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceVR, "Doplňková služba VR - Expres kuriér a Doporučený list.");
            this.ChkOptionsSPServiceVR.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceD 
            this.ChkOptionsSPServiceD.AutoSize = true;
            this.ChkOptionsSPServiceD.Location = new System.Drawing.Point(460, 48);
            this.ChkOptionsSPServiceD.Name = "ChkOptionsSPServiceD";
            this.ChkOptionsSPServiceD.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsSPServiceD.TabIndex = 462;
            this.ChkOptionsSPServiceD.Tag = "D";
            this.ChkOptionsSPServiceD.Text = "Doručenka";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceD, "Doplňková služba D - Expres kuriér a Doporučený list.");
            this.ChkOptionsSPServiceD.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceF 
            this.ChkOptionsSPServiceF.AutoSize = true;
            this.ChkOptionsSPServiceF.Location = new System.Drawing.Point(10, 47);
            this.ChkOptionsSPServiceF.Name = "ChkOptionsSPServiceF";
            this.ChkOptionsSPServiceF.Size = new System.Drawing.Size(61, 17);
            this.ChkOptionsSPServiceF.TabIndex = 463;
            this.ChkOptionsSPServiceF.Tag = "F";
            this.ChkOptionsSPServiceF.Text = "Křehké";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceF, "Doplňková služba F - Expres kuriér a Balík.");
            this.ChkOptionsSPServiceF.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceNSK 
            this.ChkOptionsSPServiceNSK.AutoSize = true;
            this.ChkOptionsSPServiceNSK.Location = new System.Drawing.Point(630, 48);
            this.ChkOptionsSPServiceNSK.Name = "ChkOptionsSPServiceNSK";
            this.ChkOptionsSPServiceNSK.Size = new System.Drawing.Size(77, 17);
            this.ChkOptionsSPServiceNSK.TabIndex = 464;
            this.ChkOptionsSPServiceNSK.Tag = "NSK";
            this.ChkOptionsSPServiceNSK.Text = "Neskladné";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceNSK, "Doplňková služba NSK - Expres kuriér a Balík.");
            this.ChkOptionsSPServiceNSK.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceNEU 
            this.ChkOptionsSPServiceNEU.AutoSize = true;
            this.ChkOptionsSPServiceNEU.Location = new System.Drawing.Point(800, 20);
            this.ChkOptionsSPServiceNEU.Name = "ChkOptionsSPServiceNEU";
            this.ChkOptionsSPServiceNEU.Size = new System.Drawing.Size(75, 17);
            this.ChkOptionsSPServiceNEU.TabIndex = 465;
            this.ChkOptionsSPServiceNEU.Tag = "NEU";
            this.ChkOptionsSPServiceNEU.Text = "Neukládat";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceNEU, "Doplňková služba NEU - všechny služby.");
            this.ChkOptionsSPServiceNEU.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceSVD 
            this.ChkOptionsSPServiceSVD.AutoSize = true;
            this.ChkOptionsSPServiceSVD.Location = new System.Drawing.Point(301, 75);
            this.ChkOptionsSPServiceSVD.Name = "ChkOptionsSPServiceSVD";
            this.ChkOptionsSPServiceSVD.Size = new System.Drawing.Size(218, 17);
            this.ChkOptionsSPServiceSVD.TabIndex = 466;
            this.ChkOptionsSPServiceSVD.Tag = "SVD";
            this.ChkOptionsSPServiceSVD.Text = "Zpětné vrácení potvrzené dokumentace";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceSVD, "Doplňková služba SVD - jen Expres kuriér.");
            this.ChkOptionsSPServiceSVD.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceNDO 
            this.ChkOptionsSPServiceNDO.AutoSize = true;
            this.ChkOptionsSPServiceNDO.Location = new System.Drawing.Point(800, 48);
            this.ChkOptionsSPServiceNDO.Name = "ChkOptionsSPServiceNDO";
            this.ChkOptionsSPServiceNDO.Size = new System.Drawing.Size(72, 17);
            this.ChkOptionsSPServiceNDO.TabIndex = 467;
            this.ChkOptionsSPServiceNDO.Tag = "NDO";
            this.ChkOptionsSPServiceNDO.Text = "Nedosílat";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceNDO, "Doplňková služba NDO - jen Doporučený list.");
            this.ChkOptionsSPServiceNDO.UseVisualStyleBackColor = true;
            // ChkOptionsSPServiceNEV 
            this.ChkOptionsSPServiceNEV.AutoSize = true;
            this.ChkOptionsSPServiceNEV.Location = new System.Drawing.Point(10, 75);
            this.ChkOptionsSPServiceNEV.Name = "ChkOptionsSPServiceNEV";
            this.ChkOptionsSPServiceNEV.Size = new System.Drawing.Size(70, 17);
            this.ChkOptionsSPServiceNEV.TabIndex = 468;
            this.ChkOptionsSPServiceNEV.Tag = "NEV";
            this.ChkOptionsSPServiceNEV.Text = "Nevracet";
            this.toolTip1.SetToolTip(this.ChkOptionsSPServiceNEV, "Doplňková služba NEV - jen Doporučený list.");
            this.ChkOptionsSPServiceNEV.UseVisualStyleBackColor = true;
            // ChkOptionsSPService1T 
            this.ChkOptionsSPService1T.AutoSize = true;
            this.ChkOptionsSPService1T.Location = new System.Drawing.Point(145, 75);
            this.ChkOptionsSPService1T.Name = "ChkOptionsSPService1T";
            this.ChkOptionsSPService1T.Size = new System.Drawing.Size(61, 17);
            this.ChkOptionsSPService1T.TabIndex = 469;
            this.ChkOptionsSPService1T.Tag = "1T";
            this.ChkOptionsSPService1T.Text = "1. třída";
            this.toolTip1.SetToolTip(this.ChkOptionsSPService1T, "Doplňková služba 1T - jen Doporučený list. Balíkobot k ní název neuvádí.");
            this.ChkOptionsSPService1T.UseVisualStyleBackColor = true;
            // CmbOptionsSPUlozit 
            this.CmbOptionsSPUlozit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbOptionsSPUlozit.FormattingEnabled = true;
            this.CmbOptionsSPUlozit.Location = new System.Drawing.Point(812, 71);
            this.CmbOptionsSPUlozit.Name = "CmbOptionsSPUlozit";
            this.CmbOptionsSPUlozit.Size = new System.Drawing.Size(60, 21);
            this.CmbOptionsSPUlozit.TabIndex = 471;
            this.toolTip1.SetToolTip(this.CmbOptionsSPUlozit, "Doplňková služba UL1 až UL17 (Uložiť N dní). Expres kuriér a Balík nabízejí 1 až 9" +
        " dní, Doporučený list 1 až 17.");
            // ChkOptionsPPLDelExworks 
            this.ChkOptionsPPLDelExworks.AutoSize = true;
            this.ChkOptionsPPLDelExworks.Location = new System.Drawing.Point(575, 68);
            this.ChkOptionsPPLDelExworks.Name = "ChkOptionsPPLDelExworks";
            this.ChkOptionsPPLDelExworks.Size = new System.Drawing.Size(139, 17);
            this.ChkOptionsPPLDelExworks.TabIndex = 472;
            this.ChkOptionsPPLDelExworks.Text = "Přepravu platí příjemce";
            this.toolTip1.SetToolTip(this.ChkOptionsPPLDelExworks, "del_exworks - dopravci se předá jako služba EXW.");
            this.ChkOptionsPPLDelExworks.UseVisualStyleBackColor = true;
            // ChkOptionsPPLComfort 
            this.ChkOptionsPPLComfort.AutoSize = true;
            this.ChkOptionsPPLComfort.Location = new System.Drawing.Point(158, 45);
            this.ChkOptionsPPLComfort.Name = "ChkOptionsPPLComfort";
            this.ChkOptionsPPLComfort.Size = new System.Drawing.Size(97, 17);
            this.ChkOptionsPPLComfort.TabIndex = 473;
            this.ChkOptionsPPLComfort.Text = "Výnos do patra";
            this.toolTip1.SetToolTip(this.ChkOptionsPPLComfort, "comfort_service - dopravci se předá jako služba FH.");
            this.ChkOptionsPPLComfort.UseVisualStyleBackColor = true;
            // ChkOptionsPPLAppDisp 
            this.ChkOptionsPPLAppDisp.AutoSize = true;
            this.ChkOptionsPPLAppDisp.Location = new System.Drawing.Point(6, 45);
            this.ChkOptionsPPLAppDisp.Name = "ChkOptionsPPLAppDisp";
            this.ChkOptionsPPLAppDisp.Size = new System.Drawing.Size(148, 17);
            this.ChkOptionsPPLAppDisp.TabIndex = 474;
            this.ChkOptionsPPLAppDisp.Text = "Odvoz starého spotřebiče";
            this.toolTip1.SetToolTip(this.ChkOptionsPPLAppDisp, "app_disp - dopravci se předá jako služba OGB.");
            this.ChkOptionsPPLAppDisp.UseVisualStyleBackColor = true;
            // ChkOptionsGeisDelExworks 
            this.ChkOptionsGeisDelExworks.AutoSize = true;
            this.ChkOptionsGeisDelExworks.Location = new System.Drawing.Point(517, 123);
            this.ChkOptionsGeisDelExworks.Name = "ChkOptionsGeisDelExworks";
            this.ChkOptionsGeisDelExworks.Size = new System.Drawing.Size(198, 17);
            this.ChkOptionsGeisDelExworks.TabIndex = 475;
            this.ChkOptionsGeisDelExworks.Text = "Přepravu, clo a DPH hradí příjemce";
            this.toolTip1.SetToolTip(this.ChkOptionsGeisDelExworks, "Platba přepravy, cla a DPH příjemcem (del_exworks).");
            this.ChkOptionsGeisDelExworks.UseVisualStyleBackColor = true;
            // LblOptionsDHLRecContact 
            this.LblOptionsDHLRecContact.AutoSize = true;
            this.LblOptionsDHLRecContact.Location = new System.Drawing.Point(8, 206);
            this.LblOptionsDHLRecContact.Name = "LblOptionsDHLRecContact";
            this.LblOptionsDHLRecContact.Size = new System.Drawing.Size(89, 13);
            this.LblOptionsDHLRecContact.TabIndex = 0;
            this.LblOptionsDHLRecContact.Text = "Kontaktní osoba:";
            // LblOptionsGeisRecContact 
            this.LblOptionsGeisRecContact.AutoSize = true;
            this.LblOptionsGeisRecContact.Location = new System.Drawing.Point(281, 158);
            this.LblOptionsGeisRecContact.Name = "LblOptionsGeisRecContact";
            this.LblOptionsGeisRecContact.Size = new System.Drawing.Size(89, 13);
            this.LblOptionsGeisRecContact.TabIndex = 0;
            this.LblOptionsGeisRecContact.Text = "Kontaktní osoba:";
            // LblOptionsDHLParcelContent 
            this.LblOptionsDHLParcelContent.AutoSize = true;
            this.LblOptionsDHLParcelContent.Location = new System.Drawing.Point(5, 143);
            this.LblOptionsDHLParcelContent.Name = "LblOptionsDHLParcelContent";
            this.LblOptionsDHLParcelContent.Size = new System.Drawing.Size(127, 13);
            this.LblOptionsDHLParcelContent.TabIndex = 0;
            this.LblOptionsDHLParcelContent.Text = "Data pro celní prohlášku:";
            // GrdOptionsDHLParcelContent 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, (FontStyle)(FontStyle.Regular | FontStyle.Bold), GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.GrdOptionsDHLParcelContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GrdOptionsDHLParcelContent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdOptionsDHLParcelContent.Location = new System.Drawing.Point(3, 161);
            this.GrdOptionsDHLParcelContent.MultiSelect = false;
            this.GrdOptionsDHLParcelContent.Name = "GrdOptionsDHLParcelContent";
            this.GrdOptionsDHLParcelContent.RowHeadersWidth = 20;
            this.GrdOptionsDHLParcelContent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GrdOptionsDHLParcelContent.Size = new System.Drawing.Size(901, 144);
            this.GrdOptionsDHLParcelContent.TabIndex = 211;
            // LblOptionsSDSWrapBackCount 
            this.LblOptionsSDSWrapBackCount.AutoSize = true;
            this.LblOptionsSDSWrapBackCount.Location = new System.Drawing.Point(175, 175);
            this.LblOptionsSDSWrapBackCount.Name = "LblOptionsSDSWrapBackCount";
            this.LblOptionsSDSWrapBackCount.Size = new System.Drawing.Size(111, 13);
            this.LblOptionsSDSWrapBackCount.TabIndex = 0;
            this.LblOptionsSDSWrapBackCount.Text = "Počet vratných obalů:";
            // LblOptionsDPDRecContact
            this.LblOptionsDPDRecContact.AutoSize = true;
            this.LblOptionsDPDRecContact.Location = new System.Drawing.Point(566, 17);
            this.LblOptionsDPDRecContact.Name = "LblOptionsDPDRecContact";
            this.LblOptionsDPDRecContact.Size = new System.Drawing.Size(156, 13);
            this.LblOptionsDPDRecContact.TabIndex = 0;
            this.LblOptionsDPDRecContact.Text = "Kontaktní osoba (pro DPD SK):";
            // LblOptionsTTBankAccountNumber 
            this.LblOptionsTTBankAccountNumber.AutoSize = true;
            this.LblOptionsTTBankAccountNumber.Location = new System.Drawing.Point(17, 278);
            this.LblOptionsTTBankAccountNumber.Name = "LblOptionsTTBankAccountNumber";
            this.LblOptionsTTBankAccountNumber.Size = new System.Drawing.Size(91, 13);
            this.LblOptionsTTBankAccountNumber.TabIndex = 0;
            this.LblOptionsTTBankAccountNumber.Text = "Účet pro dobírku:";
            // LblOptionsCPRecContact 
            this.LblOptionsCPRecContact.AutoSize = true;
            this.LblOptionsCPRecContact.Location = new System.Drawing.Point(664, 121);
            this.LblOptionsCPRecContact.Name = "LblOptionsCPRecContact";
            this.LblOptionsCPRecContact.Size = new System.Drawing.Size(89, 13);
            this.LblOptionsCPRecContact.TabIndex = 0;
            this.LblOptionsCPRecContact.Text = "Kontaktní osoba:";
            // LblOptionsTTRecContact 
            this.LblOptionsTTRecContact.AutoSize = true;
            this.LblOptionsTTRecContact.Location = new System.Drawing.Point(17, 248);
            this.LblOptionsTTRecContact.Name = "LblOptionsTTRecContact";
            this.LblOptionsTTRecContact.Size = new System.Drawing.Size(134, 13);
            this.LblOptionsTTRecContact.TabIndex = 0;
            this.LblOptionsTTRecContact.Text = "Kontaktní osoba příjemce:";
            // LblOptionsGeisBankAccountNumber 
            this.LblOptionsGeisBankAccountNumber.AutoSize = true;
            this.LblOptionsGeisBankAccountNumber.Location = new System.Drawing.Point(282, 186);
            this.LblOptionsGeisBankAccountNumber.Name = "LblOptionsGeisBankAccountNumber";
            this.LblOptionsGeisBankAccountNumber.Size = new System.Drawing.Size(125, 13);
            this.LblOptionsGeisBankAccountNumber.TabIndex = 0;
            this.LblOptionsGeisBankAccountNumber.Text = "Účet pro dobírku (IBAN):";
            // LblOptionsFofrNoteRecipient 
            this.LblOptionsFofrNoteRecipient.AutoSize = true;
            this.LblOptionsFofrNoteRecipient.Location = new System.Drawing.Point(503, 20);
            this.LblOptionsFofrNoteRecipient.Name = "LblOptionsFofrNoteRecipient";
            this.LblOptionsFofrNoteRecipient.Size = new System.Drawing.Size(123, 13);
            this.LblOptionsFofrNoteRecipient.TabIndex = 0;
            this.LblOptionsFofrNoteRecipient.Text = "Poznámka pro příjemce:";
            // 
            // GrpOptionsDbSchenkerCountryReference
            // 
            this.GrpOptionsDbSchenkerCountryReference.Controls.Add(this.TxtOptionsDbSchenkerCountryReference);
            this.GrpOptionsDbSchenkerCountryReference.Controls.Add(this.CmbOptionsDbSchenkerCountryReferenceType);
            this.GrpOptionsDbSchenkerCountryReference.Location = new System.Drawing.Point(731, 4);
            this.GrpOptionsDbSchenkerCountryReference.Name = "GrpOptionsDbSchenkerCountryReference";
            this.GrpOptionsDbSchenkerCountryReference.Size = new System.Drawing.Size(161, 70);
            this.GrpOptionsDbSchenkerCountryReference.TabIndex = 150;
            this.GrpOptionsDbSchenkerCountryReference.TabStop = false;
            this.GrpOptionsDbSchenkerCountryReference.Text = "Reference cílové země (RO)";
            // 
            // GrpOptionsRabenCountryReference
            // 
            this.GrpOptionsRabenCountryReference.Controls.Add(this.TxtOptionsRabenCountryReference);
            this.GrpOptionsRabenCountryReference.Controls.Add(this.CmbOptionsRabenCountryReferenceType);
            this.GrpOptionsRabenCountryReference.Location = new System.Drawing.Point(279, 238);
            this.GrpOptionsRabenCountryReference.Name = "GrpOptionsRabenCountryReference";
            this.GrpOptionsRabenCountryReference.Size = new System.Drawing.Size(166, 68);
            this.GrpOptionsRabenCountryReference.TabIndex = 151;
            this.GrpOptionsRabenCountryReference.TabStop = false;
            this.GrpOptionsRabenCountryReference.Text = "Reference cílové země (RO)";
            // 
            // GrpOptionsFedexBaterie
            // 
            this.GrpOptionsFedexBaterie.Controls.Add(this.LblOptionsFedexBaterieMaterial);
            this.GrpOptionsFedexBaterie.Controls.Add(this.LblOptionsFedexBaterieRegulatory);
            this.GrpOptionsFedexBaterie.Controls.Add(this.LblOptionsFedexBateriePacking);
            this.GrpOptionsFedexBaterie.Controls.Add(this.ChkOptionsFedexBaterie);
            this.GrpOptionsFedexBaterie.Controls.Add(this.CmbOptionsFedexBateriePacking);
            this.GrpOptionsFedexBaterie.Controls.Add(this.CmbOptionsFedexBaterieRegulatory);
            this.GrpOptionsFedexBaterie.Controls.Add(this.CmbOptionsFedexBaterieMaterial);
            this.GrpOptionsFedexBaterie.Location = new System.Drawing.Point(478, 93);
            this.GrpOptionsFedexBaterie.Name = "GrpOptionsFedexBaterie";
            this.GrpOptionsFedexBaterie.Size = new System.Drawing.Size(440, 56);
            this.GrpOptionsFedexBaterie.TabIndex = 140;
            this.GrpOptionsFedexBaterie.TabStop = false;
            this.GrpOptionsFedexBaterie.Text = "Baterie v balíku";
            // LblOptionsFedexBaterieMaterial
            this.LblOptionsFedexBaterieMaterial.AutoSize = true;
            this.LblOptionsFedexBaterieMaterial.Location = new System.Drawing.Point(323, 15);
            this.LblOptionsFedexBaterieMaterial.Name = "LblOptionsFedexBaterieMaterial";
            this.LblOptionsFedexBaterieMaterial.Size = new System.Drawing.Size(47, 13);
            this.LblOptionsFedexBaterieMaterial.TabIndex = 9;
            this.LblOptionsFedexBaterieMaterial.Text = "Materiál:";
            // LblOptionsFedexBaterieRegulatory 
            this.LblOptionsFedexBaterieRegulatory.AutoSize = true;
            this.LblOptionsFedexBaterieRegulatory.Location = new System.Drawing.Point(209, 16);
            this.LblOptionsFedexBaterieRegulatory.Name = "LblOptionsFedexBaterieRegulatory";
            this.LblOptionsFedexBaterieRegulatory.Size = new System.Drawing.Size(46, 13);
            this.LblOptionsFedexBaterieRegulatory.TabIndex = 8;
            this.LblOptionsFedexBaterieRegulatory.Text = "Předpis:";
            // LblOptionsFedexBateriePacking
            this.LblOptionsFedexBateriePacking.AutoSize = true;
            this.LblOptionsFedexBateriePacking.Location = new System.Drawing.Point(90, 15);
            this.LblOptionsFedexBateriePacking.Name = "LblOptionsFedexBateriePacking";
            this.LblOptionsFedexBateriePacking.Size = new System.Drawing.Size(41, 13);
            this.LblOptionsFedexBateriePacking.TabIndex = 7;
            this.LblOptionsFedexBateriePacking.Text = "Balení:";
            // 
            // GrdOptionsPPLContent
            // 
            this.GrdOptionsPPLContent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdOptionsPPLContent.Location = new System.Drawing.Point(7, 178);
            this.GrdOptionsPPLContent.MultiSelect = false;
            this.GrdOptionsPPLContent.Name = "GrdOptionsPPLContent";
            this.GrdOptionsPPLContent.RowHeadersWidth = 20;
            this.GrdOptionsPPLContent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GrdOptionsPPLContent.Size = new System.Drawing.Size(890, 126);
            this.GrdOptionsPPLContent.TabIndex = 81;
            // label72
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(6, 173);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(395, 13);
            this.label72.TabIndex = 70;
            this.label72.Text = "Vývozní doprovodný dokument při zaslání mimo EU, pokud zboží neclí dopravce:";
            // TabDhl 
            this.TabDhl.Controls.Add(this.TabDhlHlavni);
            this.TabDhl.Controls.Add(this.TabDhlClo);
            this.TabDhl.Dock = DockStyle.Fill;
            this.TabDhl.Location = new System.Drawing.Point(0, 0);
            this.TabDhl.Name = "TabDhl";
            this.TabDhl.SelectedIndex = 0;
            this.TabDhl.Size = new System.Drawing.Size(908, 309);
            this.TabDhl.TabIndex = 0;
            // TabDhlHlavni 
            this.TabDhlHlavni.Controls.Add(this.LblOptionsDHLSwapOption);
            this.TabDhlHlavni.Controls.Add(this.CmbOptionsDHLSwapOption);
            this.TabDhlHlavni.Controls.Add(this.ChkOptionsDHLNeutralize);
            this.TabDhlHlavni.Controls.Add(this.ChkOptionsDHLDirectSignature);
            this.TabDhlHlavni.Controls.Add(this.LblOptionsDHLRecContact);
            this.TabDhlHlavni.Controls.Add(this.TxtOptionsDHLRecContact);
            this.TabDhlHlavni.Controls.Add(this.ChkOptionsDHLPieceNumbers);
            this.TabDhlHlavni.Controls.Add(this.TxtOptionsDHLShipperAccountNumber);
            this.TabDhlHlavni.Controls.Add(this.label165);
            this.TabDhlHlavni.Controls.Add(this.groupBox29);
            this.TabDhlHlavni.Controls.Add(this.TxtOptionsDHLRegion);
            this.TabDhlHlavni.Controls.Add(this.label46);
            this.TabDhlHlavni.Controls.Add(this.ChkOptionsDHLDelExworks);
            this.TabDhlHlavni.Controls.Add(this.LblOptionsDHLDelExworksAccountNumber);
            this.TabDhlHlavni.Controls.Add(this.TxtOptionsDHLDelExworksAccountNumber);
            this.TabDhlHlavni.Controls.Add(this.ChkOptionsDHLGenerateInvoice);
            this.TabDhlHlavni.Controls.Add(this.label72);
            this.TabDhlHlavni.Controls.Add(this.BtnOptionsDHLServiceDCLPathSelect);
            this.TabDhlHlavni.Controls.Add(this.ChkOptionsDHLServiceDCLPath);
            this.TabDhlHlavni.Controls.Add(this.TxtOptionsDHLContentInvoiceNr);
            this.TabDhlHlavni.Controls.Add(this.label6);
            this.TabDhlHlavni.Controls.Add(this.TxtOptionsDHLContentIssueDate);
            this.TabDhlHlavni.Controls.Add(this.label23);
            this.TabDhlHlavni.Controls.Add(this.BtnOptionsDHLServiceWYInvoicePathSelect);
            this.TabDhlHlavni.Controls.Add(this.ChkOptionsDHLServiceWYInvoicePath);
            this.TabDhlHlavni.Controls.Add(this.ChkOptionsDHLServiceWY);
            this.TabDhlHlavni.Controls.Add(this.label9);
            this.TabDhlHlavni.Controls.Add(this.CmbOptionsDHLTermsOfTrade);
            this.TabDhlHlavni.Controls.Add(this.TxtOptionsDHLContent);
            this.TabDhlHlavni.Controls.Add(this.label8);
            this.TabDhlHlavni.Location = new System.Drawing.Point(4, 22);
            this.TabDhlHlavni.Name = "TabDhlHlavni";
            this.TabDhlHlavni.Size = new System.Drawing.Size(900, 283);
            this.TabDhlHlavni.TabIndex = 0;
            this.TabDhlHlavni.Text = "Hlavní";
            this.TabDhlHlavni.UseVisualStyleBackColor = true;
            // LblOptionsDHLSwapOption 
            this.LblOptionsDHLSwapOption.AutoSize = true;
            this.LblOptionsDHLSwapOption.Location = new System.Drawing.Point(331, 206);
            this.LblOptionsDHLSwapOption.Name = "LblOptionsDHLSwapOption";
            this.LblOptionsDHLSwapOption.Size = new System.Drawing.Size(125, 13);
            this.LblOptionsDHLSwapOption.TabIndex = 476;
            this.LblOptionsDHLSwapOption.Text = "Platnost zpětného štítku:";
            // ChkOptionsDHLPieceNumbers 
            this.ChkOptionsDHLPieceNumbers.AutoSize = true;
            this.ChkOptionsDHLPieceNumbers.Location = new System.Drawing.Point(423, 91);
            this.ChkOptionsDHLPieceNumbers.Name = "ChkOptionsDHLPieceNumbers";
            this.ChkOptionsDHLPieceNumbers.Size = new System.Drawing.Size(102, 17);
            this.ChkOptionsDHLPieceNumbers.TabIndex = 128;
            this.ChkOptionsDHLPieceNumbers.Tag = "40";
            this.ChkOptionsDHLPieceNumbers.Text = "Vrátit číslo kusu";
            this.ChkOptionsDHLPieceNumbers.UseVisualStyleBackColor = true;
            // label165 
            this.label165.AutoSize = true;
            this.label165.Location = new System.Drawing.Point(351, 40);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(103, 13);
            this.label165.TabIndex = 71;
            this.label165.Text = "Shipper Account Nr:";
            // groupBox29 
            this.groupBox29.Controls.Add(this.ChkOptionsDHLServiceHB);
            this.groupBox29.Controls.Add(this.ChkOptionsDHLServiceHN);
            this.groupBox29.Controls.Add(this.ChkOptionsDHLServiceHV);
            this.groupBox29.Controls.Add(this.ChkOptionsDHLServiceHD);
            this.groupBox29.Controls.Add(this.ChkOptionsDHLServiceHM);
            this.groupBox29.Controls.Add(this.ChkOptionsDHLServiceHW);
            this.groupBox29.Controls.Add(this.ChkOptionsDHLServiceDD);
            this.groupBox29.Controls.Add(this.ChkOptionsDHLInsurance);
            this.groupBox29.Location = new System.Drawing.Point(546, 7);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(351, 128);
            this.groupBox29.TabIndex = 65;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Doplňkové služby";
            // ChkOptionsDHLServiceHB 
            this.ChkOptionsDHLServiceHB.AutoSize = true;
            this.ChkOptionsDHLServiceHB.Location = new System.Drawing.Point(200, 101);
            this.ChkOptionsDHLServiceHB.Name = "ChkOptionsDHLServiceHB";
            this.ChkOptionsDHLServiceHB.Size = new System.Drawing.Size(146, 17);
            this.ChkOptionsDHLServiceHB.TabIndex = 5;
            this.ChkOptionsDHLServiceHB.Tag = "40";
            this.ChkOptionsDHLServiceHB.Text = "HB nebezp. zboží baterie";
            this.ChkOptionsDHLServiceHB.UseVisualStyleBackColor = true;
            // ChkOptionsDHLServiceHN 
            this.ChkOptionsDHLServiceHN.AutoSize = true;
            this.ChkOptionsDHLServiceHN.Location = new System.Drawing.Point(202, 19);
            this.ChkOptionsDHLServiceHN.Name = "ChkOptionsDHLServiceHN";
            this.ChkOptionsDHLServiceHN.Size = new System.Drawing.Size(112, 17);
            this.ChkOptionsDHLServiceHN.TabIndex = 10;
            this.ChkOptionsDHLServiceHN.Tag = "40";
            this.ChkOptionsDHLServiceHN.Text = "HN nebezp. zboží";
            this.ChkOptionsDHLServiceHN.UseVisualStyleBackColor = true;
            // ChkOptionsDHLServiceHV 
            this.ChkOptionsDHLServiceHV.AutoSize = true;
            this.ChkOptionsDHLServiceHV.Location = new System.Drawing.Point(6, 46);
            this.ChkOptionsDHLServiceHV.Name = "ChkOptionsDHLServiceHV";
            this.ChkOptionsDHLServiceHV.Size = new System.Drawing.Size(149, 17);
            this.ChkOptionsDHLServiceHV.TabIndex = 7;
            this.ChkOptionsDHLServiceHV.Tag = "40";
            this.ChkOptionsDHLServiceHV.Text = "HV baterie uvnitř zařízení";
            this.ChkOptionsDHLServiceHV.UseVisualStyleBackColor = true;
            // ChkOptionsDHLServiceHD 
            this.ChkOptionsDHLServiceHD.AutoSize = true;
            this.ChkOptionsDHLServiceHD.Location = new System.Drawing.Point(201, 46);
            this.ChkOptionsDHLServiceHD.Name = "ChkOptionsDHLServiceHD";
            this.ChkOptionsDHLServiceHD.Size = new System.Drawing.Size(142, 17);
            this.ChkOptionsDHLServiceHD.TabIndex = 6;
            this.ChkOptionsDHLServiceHD.Tag = "40";
            this.ChkOptionsDHLServiceHD.Text = "HD baterie se zařízením";
            this.ChkOptionsDHLServiceHD.UseVisualStyleBackColor = true;
            // ChkOptionsDHLServiceHM 
            this.ChkOptionsDHLServiceHM.AutoSize = true;
            this.ChkOptionsDHLServiceHM.Location = new System.Drawing.Point(201, 74);
            this.ChkOptionsDHLServiceHM.Name = "ChkOptionsDHLServiceHM";
            this.ChkOptionsDHLServiceHM.Size = new System.Drawing.Size(143, 17);
            this.ChkOptionsDHLServiceHM.TabIndex = 8;
            this.ChkOptionsDHLServiceHM.Tag = "40";
            this.ChkOptionsDHLServiceHM.Text = "HM baterie se zařízením";
            this.ChkOptionsDHLServiceHM.UseVisualStyleBackColor = true;
            // ChkOptionsDHLServiceHW 
            this.ChkOptionsDHLServiceHW.AutoSize = true;
            this.ChkOptionsDHLServiceHW.Location = new System.Drawing.Point(6, 19);
            this.ChkOptionsDHLServiceHW.Name = "ChkOptionsDHLServiceHW";
            this.ChkOptionsDHLServiceHW.Size = new System.Drawing.Size(153, 17);
            this.ChkOptionsDHLServiceHW.TabIndex = 9;
            this.ChkOptionsDHLServiceHW.Tag = "40";
            this.ChkOptionsDHLServiceHW.Text = "HW baterie uvnitř zařízení";
            this.ChkOptionsDHLServiceHW.UseVisualStyleBackColor = true;
            // ChkOptionsDHLServiceDD 
            this.ChkOptionsDHLServiceDD.AutoSize = true;
            this.ChkOptionsDHLServiceDD.Location = new System.Drawing.Point(6, 102);
            this.ChkOptionsDHLServiceDD.Name = "ChkOptionsDHLServiceDD";
            this.ChkOptionsDHLServiceDD.Size = new System.Drawing.Size(188, 17);
            this.ChkOptionsDHLServiceDD.TabIndex = 11;
            this.ChkOptionsDHLServiceDD.Tag = "40";
            this.ChkOptionsDHLServiceDD.Text = "DD příplatek za INCOTERM DDP";
            this.ChkOptionsDHLServiceDD.UseVisualStyleBackColor = true;
            // ChkOptionsDHLInsurance 
            this.ChkOptionsDHLInsurance.AutoSize = true;
            this.ChkOptionsDHLInsurance.Location = new System.Drawing.Point(6, 74);
            this.ChkOptionsDHLInsurance.Name = "ChkOptionsDHLInsurance";
            this.ChkOptionsDHLInsurance.Size = new System.Drawing.Size(87, 17);
            this.ChkOptionsDHLInsurance.TabIndex = 2;
            this.ChkOptionsDHLInsurance.Tag = "40";
            this.ChkOptionsDHLInsurance.Text = "II připojištění";
            this.ChkOptionsDHLInsurance.UseVisualStyleBackColor = true;
            // label46 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(353, 13);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(44, 13);
            this.label46.TabIndex = 12;
            this.label46.Text = "Region:";
            // LblOptionsDHLDelExworksAccountNumber 
            this.LblOptionsDHLDelExworksAccountNumber.AutoSize = true;
            this.LblOptionsDHLDelExworksAccountNumber.Location = new System.Drawing.Point(231, 65);
            this.LblOptionsDHLDelExworksAccountNumber.Name = "LblOptionsDHLDelExworksAccountNumber";
            this.LblOptionsDHLDelExworksAccountNumber.Size = new System.Drawing.Size(104, 13);
            this.LblOptionsDHLDelExworksAccountNumber.TabIndex = 91;
            this.LblOptionsDHLDelExworksAccountNumber.Text = "Účet pro EXW/FCA:";
            // ChkOptionsDHLGenerateInvoice 
            this.ChkOptionsDHLGenerateInvoice.AutoSize = true;
            this.ChkOptionsDHLGenerateInvoice.Location = new System.Drawing.Point(423, 116);
            this.ChkOptionsDHLGenerateInvoice.Name = "ChkOptionsDHLGenerateInvoice";
            this.ChkOptionsDHLGenerateInvoice.Size = new System.Drawing.Size(112, 17);
            this.ChkOptionsDHLGenerateInvoice.TabIndex = 129;
            this.ChkOptionsDHLGenerateInvoice.Tag = "40";
            this.ChkOptionsDHLGenerateInvoice.Text = "Generovat fakturu";
            this.ChkOptionsDHLGenerateInvoice.UseVisualStyleBackColor = true;
            // BtnOptionsDHLServiceDCLPathSelect 
            this.BtnOptionsDHLServiceDCLPathSelect.Location = new System.Drawing.Point(721, 167);
            this.BtnOptionsDHLServiceDCLPathSelect.Name = "BtnOptionsDHLServiceDCLPathSelect";
            this.BtnOptionsDHLServiceDCLPathSelect.Size = new System.Drawing.Size(125, 23);
            this.BtnOptionsDHLServiceDCLPathSelect.TabIndex = 69;
            this.BtnOptionsDHLServiceDCLPathSelect.Text = "Vybrat DCL dokument";
            this.BtnOptionsDHLServiceDCLPathSelect.UseVisualStyleBackColor = true;
            this.BtnOptionsDHLServiceDCLPathSelect.Click += new System.EventHandler(this.BtnOptionsDHLServiceDCLPathSelect_Click);
            // label6 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(257, 95);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 63;
            this.label6.Text = "Číslo fa:";
            // label23 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 94);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(103, 13);
            this.label23.TabIndex = 62;
            this.label23.Text = "Datum vystavení fa:\r\n";
            // ChkOptionsDHLServiceWY 
            this.ChkOptionsDHLServiceWY.AutoSize = true;
            this.ChkOptionsDHLServiceWY.Location = new System.Drawing.Point(9, 123);
            this.ChkOptionsDHLServiceWY.Name = "ChkOptionsDHLServiceWY";
            this.ChkOptionsDHLServiceWY.Size = new System.Drawing.Size(336, 17);
            this.ChkOptionsDHLServiceWY.TabIndex = 14;
            this.ChkOptionsDHLServiceWY.Tag = "40";
            this.ChkOptionsDHLServiceWY.Text = "WY – Paperless trade. Zaslání faktur pro celní účely elektronicky.";
            this.ChkOptionsDHLServiceWY.UseVisualStyleBackColor = true;
            this.ChkOptionsDHLServiceWY.CheckedChanged += new System.EventHandler(this.ChkOptionsDHLServiceWY_CheckedChanged);
            // label9 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(108, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "Obchodní podmínky:";
            // CmbOptionsDHLTermsOfTrade 
            this.CmbOptionsDHLTermsOfTrade.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbOptionsDHLTermsOfTrade.DropDownWidth = 300;
            this.CmbOptionsDHLTermsOfTrade.FormattingEnabled = true;
            this.CmbOptionsDHLTermsOfTrade.Items.AddRange(new object[] {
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
            this.CmbOptionsDHLTermsOfTrade.Location = new System.Drawing.Point(117, 35);
            this.CmbOptionsDHLTermsOfTrade.Name = "CmbOptionsDHLTermsOfTrade";
            this.CmbOptionsDHLTermsOfTrade.Size = new System.Drawing.Size(228, 21);
            this.CmbOptionsDHLTermsOfTrade.TabIndex = 3;
            // label8 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(108, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Popis obsahu zásilky:";
            // TabDhlClo 
            this.TabDhlClo.Controls.Add(this.label45);
            this.TabDhlClo.Controls.Add(this.GrdOptionsDHLContent);
            this.TabDhlClo.Location = new System.Drawing.Point(4, 22);
            this.TabDhlClo.Name = "TabDhlClo";
            this.TabDhlClo.Size = new System.Drawing.Size(900, 283);
            this.TabDhlClo.TabIndex = 1;
            this.TabDhlClo.Text = "Celní odbavení";
            this.TabDhlClo.UseVisualStyleBackColor = true;
            // label45 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(4, 8);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(147, 13);
            this.label45.TabIndex = 67;
            this.label45.Text = "Popis zásilky pro celní řízení:";
            // GrdOptionsDHLContent 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, (FontStyle)(FontStyle.Regular | FontStyle.Bold), GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.GrdOptionsDHLContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.GrdOptionsDHLContent.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdOptionsDHLContent.Location = new System.Drawing.Point(7, 26);
            this.GrdOptionsDHLContent.MultiSelect = false;
            this.GrdOptionsDHLContent.Name = "GrdOptionsDHLContent";
            this.GrdOptionsDHLContent.RowHeadersWidth = 20;
            this.GrdOptionsDHLContent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GrdOptionsDHLContent.Size = new System.Drawing.Size(886, 248);
            this.GrdOptionsDHLContent.TabIndex = 66;
            // ChkOptionsZasilkovnaConsignPassword 
            this.ChkOptionsZasilkovnaConsignPassword.AutoSize = true;
            this.ChkOptionsZasilkovnaConsignPassword.Location = new System.Drawing.Point(564, 137);
            this.ChkOptionsZasilkovnaConsignPassword.Name = "ChkOptionsZasilkovnaConsignPassword";
        }
    }
}
