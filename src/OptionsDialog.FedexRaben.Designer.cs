namespace TalneZo
{
    using System.Windows.Forms;
    using System.Drawing;

    public partial class OptionsDialog : System.Windows.Forms.Form
    {

        #region Metody a procedury formuláře

        private void InitializeComponentPart9()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.TabFedexHlavni.Controls.Add(this.label189);
            this.TabFedexHlavni.Controls.Add(this.TxtOptionsFedexAccountNrDuties);
            this.TabFedexHlavni.Controls.Add(this.label188);
            this.TabFedexHlavni.Controls.Add(this.ChkOptionsFedexDelInsurance);
            this.TabFedexHlavni.Controls.Add(this.TxtOptionsFedexAccountNr);
            this.TabFedexHlavni.Controls.Add(this.label162);
            this.TabFedexHlavni.Controls.Add(this.ChkOptionsFedexRequireFullAge);
            this.TabFedexHlavni.Controls.Add(this.TxtOptionsFedexRegion);
            this.TabFedexHlavni.Controls.Add(this.label160);
            this.TabFedexHlavni.Controls.Add(this.TxtOptionsFedexContent);
            this.TabFedexHlavni.Controls.Add(this.label76);
            this.TabFedexHlavni.Controls.Add(this.groupBox11);
            this.TabFedexHlavni.Controls.Add(this.label75);
            this.TabFedexHlavni.Controls.Add(this.CmbOptionsFedexTermsOfTrade);
            this.TabFedexHlavni.Controls.Add(this.label73);
            this.TabFedexHlavni.Controls.Add(this.CmbOptionsFedexMuType);
            this.TabFedexHlavni.Controls.Add(this.ChkOptionsFedexEmailNotif);
            this.TabFedexHlavni.Location = new System.Drawing.Point(4, 22);
            this.TabFedexHlavni.Name = "TabFedexHlavni";
            this.TabFedexHlavni.Size = new System.Drawing.Size(900, 283);
            this.TabFedexHlavni.TabIndex = 0;
            this.TabFedexHlavni.Text = "Hlavní";
            this.TabFedexHlavni.UseVisualStyleBackColor = true;
            // 
            // LblOptionsFedexTinNumber
            // 
            this.LblOptionsFedexTinNumber.AutoSize = true;
            this.LblOptionsFedexTinNumber.Location = new System.Drawing.Point(202, 139);
            this.LblOptionsFedexTinNumber.Name = "LblOptionsFedexTinNumber";
            this.LblOptionsFedexTinNumber.Size = new System.Drawing.Size(73, 13);
            this.LblOptionsFedexTinNumber.TabIndex = 85;
            this.LblOptionsFedexTinNumber.Text = "DIČ příjemce:";
            // 
            // LblOptionsFedexTinType
            // 
            this.LblOptionsFedexTinType.AutoSize = true;
            this.LblOptionsFedexTinType.Location = new System.Drawing.Point(374, 139);
            this.LblOptionsFedexTinType.Name = "LblOptionsFedexTinType";
            this.LblOptionsFedexTinType.Size = new System.Drawing.Size(49, 13);
            this.LblOptionsFedexTinType.TabIndex = 87;
            this.LblOptionsFedexTinType.Text = "Typ DIČ:";
            // 
            // CmbOptionsFedexTinType
            // 
            this.CmbOptionsFedexTinType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsFedexTinType.DropDownWidth = 250;
            this.CmbOptionsFedexTinType.FormattingEnabled = true;
            this.CmbOptionsFedexTinType.Location = new System.Drawing.Point(427, 135);
            this.CmbOptionsFedexTinType.Name = "CmbOptionsFedexTinType";
            this.CmbOptionsFedexTinType.Size = new System.Drawing.Size(180, 21);
            this.CmbOptionsFedexTinType.TabIndex = 88;
            // 
            // label193
            // 
            this.label193.AutoSize = true;
            this.label193.Location = new System.Drawing.Point(770, 52);
            this.label193.Name = "label193";
            this.label193.Size = new System.Drawing.Size(58, 13);
            this.label193.TabIndex = 104;
            this.label193.Text = "Číslo P.O.:";
            // 
            // label192
            // 
            this.label192.AutoSize = true;
            this.label192.Location = new System.Drawing.Point(384, 114);
            this.label192.Name = "label192";
            this.label192.Size = new System.Drawing.Size(34, 13);
            this.label192.TabIndex = 102;
            this.label192.Text = "RMA:";
            // 
            // label191
            // 
            this.label191.AutoSize = true;
            this.label191.Location = new System.Drawing.Point(383, 86);
            this.label191.Name = "label191";
            this.label191.Size = new System.Drawing.Size(41, 13);
            this.label191.TabIndex = 101;
            this.label191.Text = "Služby:";
            // 
            // CmbOptionsFedexServices
            // 
            this.CmbOptionsFedexServices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsFedexServices.DropDownWidth = 300;
            this.CmbOptionsFedexServices.FormattingEnabled = true;
            this.CmbOptionsFedexServices.Items.AddRange(new object[] {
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
            this.CmbOptionsFedexServices.Location = new System.Drawing.Point(427, 83);
            this.CmbOptionsFedexServices.Name = "CmbOptionsFedexServices";
            this.CmbOptionsFedexServices.Size = new System.Drawing.Size(126, 21);
            this.CmbOptionsFedexServices.TabIndex = 100;
            // 
            // label190
            // 
            this.label190.AutoSize = true;
            this.label190.Location = new System.Drawing.Point(715, 14);
            this.label190.Name = "label190";
            this.label190.Size = new System.Drawing.Size(85, 13);
            this.label190.TabIndex = 98;
            this.label190.Text = "Adresa dodatek:";
            // 
            // label189
            // 
            this.label189.AutoSize = true;
            this.label189.Location = new System.Drawing.Point(621, 139);
            this.label189.Name = "label189";
            this.label189.Size = new System.Drawing.Size(110, 13);
            this.label189.TabIndex = 96;
            this.label189.Text = "Účet plátce přepravy:";
            // 
            // label188
            // 
            this.label188.AutoSize = true;
            this.label188.Location = new System.Drawing.Point(613, 113);
            this.label188.Name = "label188";
            this.label188.Size = new System.Drawing.Size(118, 13);
            this.label188.TabIndex = 94;
            this.label188.Text = "Účet plátce cla a daně:";
            // 
            // ChkOptionsFedexDelInsurance
            // 
            this.ChkOptionsFedexDelInsurance.AutoSize = true;
            this.ChkOptionsFedexDelInsurance.Location = new System.Drawing.Point(279, 113);
            this.ChkOptionsFedexDelInsurance.Name = "ChkOptionsFedexDelInsurance";
            this.ChkOptionsFedexDelInsurance.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsFedexDelInsurance.TabIndex = 93;
            this.ChkOptionsFedexDelInsurance.Tag = "";
            this.ChkOptionsFedexDelInsurance.Text = "Připojištění";
            this.ChkOptionsFedexDelInsurance.UseVisualStyleBackColor = true;
            // 
            // label162
            // 
            this.label162.AutoSize = true;
            this.label162.Location = new System.Drawing.Point(566, 86);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(165, 13);
            this.label162.TabIndex = 91;
            this.label162.Text = "Účet plátce přepravy/cla a daně:";
            // 
            // ChkOptionsFedexRequireFullAge
            // 
            this.ChkOptionsFedexRequireFullAge.AutoSize = true;
            this.ChkOptionsFedexRequireFullAge.Location = new System.Drawing.Point(180, 113);
            this.ChkOptionsFedexRequireFullAge.Name = "ChkOptionsFedexRequireFullAge";
            this.ChkOptionsFedexRequireFullAge.Size = new System.Drawing.Size(93, 17);
            this.ChkOptionsFedexRequireFullAge.TabIndex = 90;
            this.ChkOptionsFedexRequireFullAge.Tag = "";
            this.ChkOptionsFedexRequireFullAge.Text = "Ověření věku";
            this.ChkOptionsFedexRequireFullAge.UseVisualStyleBackColor = true;
            // 
            // label160
            // 
            this.label160.AutoSize = true;
            this.label160.Location = new System.Drawing.Point(539, 13);
            this.label160.Name = "label160";
            this.label160.Size = new System.Drawing.Size(44, 13);
            this.label160.TabIndex = 88;
            this.label160.Text = "Region:";
            // 
            // TxtOptionsFedexContent
            // 
            this.TxtOptionsFedexContent.Location = new System.Drawing.Point(117, 82);
            this.TxtOptionsFedexContent.MaxLength = 300;
            this.TxtOptionsFedexContent.Multiline = true;
            this.TxtOptionsFedexContent.Name = "TxtOptionsFedexContent";
            this.TxtOptionsFedexContent.Size = new System.Drawing.Size(250, 20);
            this.TxtOptionsFedexContent.TabIndex = 86;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(5, 85);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(108, 13);
            this.label76.TabIndex = 85;
            this.label76.Text = "Popis obsahu zásilky:";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.CmbOptionsFedexInvoiceNr);
            this.groupBox11.Controls.Add(this.label194);
            this.groupBox11.Controls.Add(this.label161);
            this.groupBox11.Controls.Add(this.CmbOptionsFedexInvoiceType);
            this.groupBox11.Controls.Add(this.ChkOptionsFedexInvoicePath);
            this.groupBox11.Controls.Add(this.BtnOptionsFedexInvoicePathSelect);
            this.groupBox11.Location = new System.Drawing.Point(6, 34);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(754, 42);
            this.groupBox11.TabIndex = 84;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Faktura pro celní účely";
            // 
            // label194
            // 
            this.label194.AutoSize = true;
            this.label194.Location = new System.Drawing.Point(611, 18);
            this.label194.Name = "label194";
            this.label194.Size = new System.Drawing.Size(69, 13);
            this.label194.TabIndex = 106;
            this.label194.Text = "Číslo faktury:";
            // 
            // label161
            // 
            this.label161.AutoSize = true;
            this.label161.Location = new System.Drawing.Point(410, 19);
            this.label161.Name = "label161";
            this.label161.Size = new System.Drawing.Size(63, 13);
            this.label161.TabIndex = 91;
            this.label161.Text = "Typ faktury:";
            // 
            // CmbOptionsFedexInvoiceType
            // 
            this.CmbOptionsFedexInvoiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsFedexInvoiceType.DropDownWidth = 150;
            this.CmbOptionsFedexInvoiceType.FormattingEnabled = true;
            this.CmbOptionsFedexInvoiceType.Items.AddRange(new object[] {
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
            this.CmbOptionsFedexInvoiceType.Location = new System.Drawing.Point(476, 15);
            this.CmbOptionsFedexInvoiceType.Name = "CmbOptionsFedexInvoiceType";
            this.CmbOptionsFedexInvoiceType.Size = new System.Drawing.Size(125, 21);
            this.CmbOptionsFedexInvoiceType.TabIndex = 90;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(232, 13);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(101, 13);
            this.label75.TabIndex = 83;
            this.label75.Text = "Obchod. podmínky:";
            // 
            // CmbOptionsFedexTermsOfTrade
            // 
            this.CmbOptionsFedexTermsOfTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsFedexTermsOfTrade.DropDownWidth = 300;
            this.CmbOptionsFedexTermsOfTrade.FormattingEnabled = true;
            this.CmbOptionsFedexTermsOfTrade.Items.AddRange(new object[] {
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
            this.CmbOptionsFedexTermsOfTrade.Location = new System.Drawing.Point(335, 9);
            this.CmbOptionsFedexTermsOfTrade.Name = "CmbOptionsFedexTermsOfTrade";
            this.CmbOptionsFedexTermsOfTrade.Size = new System.Drawing.Size(181, 21);
            this.CmbOptionsFedexTermsOfTrade.TabIndex = 82;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(3, 13);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(62, 13);
            this.label73.TabIndex = 81;
            this.label73.Text = "Typ zásilky:";
            // 
            // CmbOptionsFedexMuType
            // 
            this.CmbOptionsFedexMuType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsFedexMuType.DropDownWidth = 200;
            this.CmbOptionsFedexMuType.FormattingEnabled = true;
            this.CmbOptionsFedexMuType.Items.AddRange(new object[] {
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
            this.CmbOptionsFedexMuType.Location = new System.Drawing.Point(67, 8);
            this.CmbOptionsFedexMuType.Name = "CmbOptionsFedexMuType";
            this.CmbOptionsFedexMuType.Size = new System.Drawing.Size(155, 21);
            this.CmbOptionsFedexMuType.TabIndex = 80;
            // 
            // ChkOptionsFedexEmailNotif
            // 
            this.ChkOptionsFedexEmailNotif.AutoSize = true;
            this.ChkOptionsFedexEmailNotif.Location = new System.Drawing.Point(8, 113);
            this.ChkOptionsFedexEmailNotif.Name = "ChkOptionsFedexEmailNotif";
            this.ChkOptionsFedexEmailNotif.Size = new System.Drawing.Size(166, 17);
            this.ChkOptionsFedexEmailNotif.TabIndex = 79;
            this.ChkOptionsFedexEmailNotif.Tag = "40";
            this.ChkOptionsFedexEmailNotif.Text = "E-mailová notifikace příjemce";
            this.ChkOptionsFedexEmailNotif.UseVisualStyleBackColor = true;
            // 
            // TabFedexClo
            // 
            this.TabFedexClo.Controls.Add(this.label77);
            this.TabFedexClo.Controls.Add(this.GrdOptionsFedexContent);
            this.TabFedexClo.Controls.Add(this.BtnOptionsFedexContentNext);
            this.TabFedexClo.Location = new System.Drawing.Point(4, 22);
            this.TabFedexClo.Name = "TabFedexClo";
            this.TabFedexClo.Size = new System.Drawing.Size(900, 283);
            this.TabFedexClo.TabIndex = 1;
            this.TabFedexClo.Text = "Celní odbavení";
            this.TabFedexClo.UseVisualStyleBackColor = true;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(4, 8);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(127, 13);
            this.label77.TabIndex = 87;
            this.label77.Text = "Data pro celní prohlášku:";
            // 
            // GrdOptionsFedexContent
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdOptionsFedexContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.GrdOptionsFedexContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdOptionsFedexContent.Location = new System.Drawing.Point(3, 26);
            this.GrdOptionsFedexContent.MultiSelect = false;
            this.GrdOptionsFedexContent.Name = "GrdOptionsFedexContent";
            this.GrdOptionsFedexContent.RowHeadersWidth = 20;
            this.GrdOptionsFedexContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GrdOptionsFedexContent.Size = new System.Drawing.Size(890, 248);
            this.GrdOptionsFedexContent.TabIndex = 77;
            // 
            // TabFedexDovozce
            // 
            this.TabFedexDovozce.Controls.Add(this.GrpOptionsFedexNeutralize);
            this.TabFedexDovozce.Controls.Add(this.GrpOptionsFedexFaktura);
            this.TabFedexDovozce.Location = new System.Drawing.Point(4, 22);
            this.TabFedexDovozce.Name = "TabFedexDovozce";
            this.TabFedexDovozce.Size = new System.Drawing.Size(900, 283);
            this.TabFedexDovozce.TabIndex = 417;
            this.TabFedexDovozce.Text = "Dovozce a faktura od dopravce";
            this.TabFedexDovozce.UseVisualStyleBackColor = true;
            // 
            // GrpOptionsFedexNeutralize
            // 
            this.GrpOptionsFedexNeutralize.Controls.Add(this.ChkOptionsFedexNeutralize);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeName);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeName);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeCompany);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeCompany);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeStreet);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeStreet);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeCity);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeCity);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeZip);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeZip);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeCountry);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeCountry);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeState);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeState);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizePhone);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizePhone);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeEmail);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeEmail);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeAccountNumber);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeAccountNumber);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeTinNumber);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.TxtOptionsFedexNeutralizeTinNumber);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.LblOptionsFedexNeutralizeTinType);
            this.GrpOptionsFedexNeutralize.Controls.Add(this.CmbOptionsFedexNeutralizeTinType);
            this.GrpOptionsFedexNeutralize.Location = new System.Drawing.Point(6, 6);
            this.GrpOptionsFedexNeutralize.Name = "GrpOptionsFedexNeutralize";
            this.GrpOptionsFedexNeutralize.Size = new System.Drawing.Size(888, 122);
            this.GrpOptionsFedexNeutralize.TabIndex = 418;
            this.GrpOptionsFedexNeutralize.TabStop = false;
            this.GrpOptionsFedexNeutralize.Text = "Dovozce v celním řízení (importer of record) - jiný subjekt než příjemce";
            // 
            // LblOptionsFedexNeutralizeName
            // 
            this.LblOptionsFedexNeutralizeName.AutoSize = true;
            this.LblOptionsFedexNeutralizeName.Location = new System.Drawing.Point(8, 47);
            this.LblOptionsFedexNeutralizeName.Name = "LblOptionsFedexNeutralizeName";
            this.LblOptionsFedexNeutralizeName.Size = new System.Drawing.Size(41, 13);
            this.LblOptionsFedexNeutralizeName.TabIndex = 420;
            this.LblOptionsFedexNeutralizeName.Text = "Jméno:";
            // 
            // LblOptionsFedexNeutralizeCompany
            // 
            this.LblOptionsFedexNeutralizeCompany.AutoSize = true;
            this.LblOptionsFedexNeutralizeCompany.Location = new System.Drawing.Point(222, 47);
            this.LblOptionsFedexNeutralizeCompany.Name = "LblOptionsFedexNeutralizeCompany";
            this.LblOptionsFedexNeutralizeCompany.Size = new System.Drawing.Size(35, 13);
            this.LblOptionsFedexNeutralizeCompany.TabIndex = 422;
            this.LblOptionsFedexNeutralizeCompany.Text = "Firma:";
            // 
            // LblOptionsFedexNeutralizeStreet
            // 
            this.LblOptionsFedexNeutralizeStreet.AutoSize = true;
            this.LblOptionsFedexNeutralizeStreet.Location = new System.Drawing.Point(442, 47);
            this.LblOptionsFedexNeutralizeStreet.Name = "LblOptionsFedexNeutralizeStreet";
            this.LblOptionsFedexNeutralizeStreet.Size = new System.Drawing.Size(34, 13);
            this.LblOptionsFedexNeutralizeStreet.TabIndex = 424;
            this.LblOptionsFedexNeutralizeStreet.Text = "Ulice:";
            // 
            // LblOptionsFedexNeutralizeCity
            // 
            this.LblOptionsFedexNeutralizeCity.AutoSize = true;
            this.LblOptionsFedexNeutralizeCity.Location = new System.Drawing.Point(662, 47);
            this.LblOptionsFedexNeutralizeCity.Name = "LblOptionsFedexNeutralizeCity";
            this.LblOptionsFedexNeutralizeCity.Size = new System.Drawing.Size(39, 13);
            this.LblOptionsFedexNeutralizeCity.TabIndex = 426;
            this.LblOptionsFedexNeutralizeCity.Text = "Město:";
            // 
            // LblOptionsFedexNeutralizeZip
            // 
            this.LblOptionsFedexNeutralizeZip.AutoSize = true;
            this.LblOptionsFedexNeutralizeZip.Location = new System.Drawing.Point(8, 71);
            this.LblOptionsFedexNeutralizeZip.Name = "LblOptionsFedexNeutralizeZip";
            this.LblOptionsFedexNeutralizeZip.Size = new System.Drawing.Size(31, 13);
            this.LblOptionsFedexNeutralizeZip.TabIndex = 428;
            this.LblOptionsFedexNeutralizeZip.Text = "PSČ:";
            // 
            // LblOptionsFedexNeutralizeCountry
            // 
            this.LblOptionsFedexNeutralizeCountry.AutoSize = true;
            this.LblOptionsFedexNeutralizeCountry.Location = new System.Drawing.Point(222, 71);
            this.LblOptionsFedexNeutralizeCountry.Name = "LblOptionsFedexNeutralizeCountry";
            this.LblOptionsFedexNeutralizeCountry.Size = new System.Drawing.Size(37, 13);
            this.LblOptionsFedexNeutralizeCountry.TabIndex = 430;
            this.LblOptionsFedexNeutralizeCountry.Text = "Země:";
            // 
            // LblOptionsFedexNeutralizeState
            // 
            this.LblOptionsFedexNeutralizeState.AutoSize = true;
            this.LblOptionsFedexNeutralizeState.Location = new System.Drawing.Point(442, 71);
            this.LblOptionsFedexNeutralizeState.Name = "LblOptionsFedexNeutralizeState";
            this.LblOptionsFedexNeutralizeState.Size = new System.Drawing.Size(29, 13);
            this.LblOptionsFedexNeutralizeState.TabIndex = 432;
            this.LblOptionsFedexNeutralizeState.Text = "Stát:";
            // 
            // LblOptionsFedexNeutralizePhone
            // 
            this.LblOptionsFedexNeutralizePhone.AutoSize = true;
            this.LblOptionsFedexNeutralizePhone.Location = new System.Drawing.Point(662, 71);
            this.LblOptionsFedexNeutralizePhone.Name = "LblOptionsFedexNeutralizePhone";
            this.LblOptionsFedexNeutralizePhone.Size = new System.Drawing.Size(46, 13);
            this.LblOptionsFedexNeutralizePhone.TabIndex = 434;
            this.LblOptionsFedexNeutralizePhone.Text = "Telefon:";
            // 
            // LblOptionsFedexNeutralizeEmail
            // 
            this.LblOptionsFedexNeutralizeEmail.AutoSize = true;
            this.LblOptionsFedexNeutralizeEmail.Location = new System.Drawing.Point(8, 95);
            this.LblOptionsFedexNeutralizeEmail.Name = "LblOptionsFedexNeutralizeEmail";
            this.LblOptionsFedexNeutralizeEmail.Size = new System.Drawing.Size(38, 13);
            this.LblOptionsFedexNeutralizeEmail.TabIndex = 436;
            this.LblOptionsFedexNeutralizeEmail.Text = "E-mail:";
            // 
            // LblOptionsFedexNeutralizeAccountNumber
            // 
            this.LblOptionsFedexNeutralizeAccountNumber.AutoSize = true;
            this.LblOptionsFedexNeutralizeAccountNumber.Location = new System.Drawing.Point(222, 95);
            this.LblOptionsFedexNeutralizeAccountNumber.Name = "LblOptionsFedexNeutralizeAccountNumber";
            this.LblOptionsFedexNeutralizeAccountNumber.Size = new System.Drawing.Size(66, 13);
            this.LblOptionsFedexNeutralizeAccountNumber.TabIndex = 438;
            this.LblOptionsFedexNeutralizeAccountNumber.Text = "Účet FedEx:";
            // 
            // LblOptionsFedexNeutralizeTinNumber
            // 
            this.LblOptionsFedexNeutralizeTinNumber.AutoSize = true;
            this.LblOptionsFedexNeutralizeTinNumber.Location = new System.Drawing.Point(442, 95);
            this.LblOptionsFedexNeutralizeTinNumber.Name = "LblOptionsFedexNeutralizeTinNumber";
            this.LblOptionsFedexNeutralizeTinNumber.Size = new System.Drawing.Size(28, 13);
            this.LblOptionsFedexNeutralizeTinNumber.TabIndex = 440;
            this.LblOptionsFedexNeutralizeTinNumber.Text = "DIČ:";
            // 
            // LblOptionsFedexNeutralizeTinType
            // 
            this.LblOptionsFedexNeutralizeTinType.AutoSize = true;
            this.LblOptionsFedexNeutralizeTinType.Location = new System.Drawing.Point(662, 95);
            this.LblOptionsFedexNeutralizeTinType.Name = "LblOptionsFedexNeutralizeTinType";
            this.LblOptionsFedexNeutralizeTinType.Size = new System.Drawing.Size(49, 13);
            this.LblOptionsFedexNeutralizeTinType.TabIndex = 442;
            this.LblOptionsFedexNeutralizeTinType.Text = "Typ DIČ:";
            // 
            // GrpOptionsFedexFaktura
            // 
            this.GrpOptionsFedexFaktura.Controls.Add(this.LblOptionsFedexDeclarationReason);
            this.GrpOptionsFedexFaktura.Controls.Add(this.CmbOptionsFedexDeclarationReason);
            this.GrpOptionsFedexFaktura.Controls.Add(this.LblOptionsFedexDeclarationStatement);
            this.GrpOptionsFedexFaktura.Controls.Add(this.TxtOptionsFedexDeclarationStatement);
            this.GrpOptionsFedexFaktura.Controls.Add(this.LblOptionsFedexSpecialInstructions);
            this.GrpOptionsFedexFaktura.Controls.Add(this.TxtOptionsFedexSpecialInstructions);
            this.GrpOptionsFedexFaktura.Location = new System.Drawing.Point(6, 134);
            this.GrpOptionsFedexFaktura.Name = "GrpOptionsFedexFaktura";
            this.GrpOptionsFedexFaktura.Size = new System.Drawing.Size(888, 108);
            this.GrpOptionsFedexFaktura.TabIndex = 444;
            this.GrpOptionsFedexFaktura.TabStop = false;
            this.GrpOptionsFedexFaktura.Text = "Faktura generovaná dopravcem (použije se se zapnutým „Generovat fakturu od dopravc" +
    "e“ na kartě Hlavní)";
            // 
            // LblOptionsFedexDeclarationReason
            // 
            this.LblOptionsFedexDeclarationReason.AutoSize = true;
            this.LblOptionsFedexDeclarationReason.Location = new System.Drawing.Point(8, 24);
            this.LblOptionsFedexDeclarationReason.Name = "LblOptionsFedexDeclarationReason";
            this.LblOptionsFedexDeclarationReason.Size = new System.Drawing.Size(79, 13);
            this.LblOptionsFedexDeclarationReason.TabIndex = 445;
            this.LblOptionsFedexDeclarationReason.Text = "Důvod vývozu:";
            // 
            // LblOptionsFedexDeclarationStatement
            // 
            this.LblOptionsFedexDeclarationStatement.AutoSize = true;
            this.LblOptionsFedexDeclarationStatement.Location = new System.Drawing.Point(8, 51);
            this.LblOptionsFedexDeclarationStatement.Name = "LblOptionsFedexDeclarationStatement";
            this.LblOptionsFedexDeclarationStatement.Size = new System.Drawing.Size(113, 13);
            this.LblOptionsFedexDeclarationStatement.TabIndex = 447;
            this.LblOptionsFedexDeclarationStatement.Text = "Prohlášení na faktuře:";
            // 
            // LblOptionsFedexSpecialInstructions
            // 
            this.LblOptionsFedexSpecialInstructions.AutoSize = true;
            this.LblOptionsFedexSpecialInstructions.Location = new System.Drawing.Point(8, 78);
            this.LblOptionsFedexSpecialInstructions.Name = "LblOptionsFedexSpecialInstructions";
            this.LblOptionsFedexSpecialInstructions.Size = new System.Drawing.Size(86, 13);
            this.LblOptionsFedexSpecialInstructions.TabIndex = 449;
            this.LblOptionsFedexSpecialInstructions.Text = "Zvláštní pokyny:";
            // 
            // dachser
            // 
            this.dachser.Controls.Add(this.GrpOptionsDachserCountryRef);
            this.dachser.Controls.Add(this.ChkOptionsDachserCustomIndicator);
            this.dachser.Controls.Add(this.groupBox15);
            this.dachser.Controls.Add(this.ChkOptionsDachserService1);
            this.dachser.Controls.Add(this.TxtOptionsDachserContent);
            this.dachser.Controls.Add(this.label81);
            this.dachser.Controls.Add(this.TxtOptionsDachserDeliveryDate);
            this.dachser.Controls.Add(this.label80);
            this.dachser.Controls.Add(this.ChkOptionsDachserEmailNotif);
            this.dachser.Controls.Add(this.ChkOptionsDachserSmsNotif);
            this.dachser.Controls.Add(this.ChkOptionsDachserPhoneDeliveryNotif);
            this.dachser.Controls.Add(this.label79);
            this.dachser.Controls.Add(this.CmbOptionsDachserTermsOfTrade);
            this.dachser.Controls.Add(this.LblOptionsDachserStreetAppend);
            this.dachser.Controls.Add(this.TxtOptionsDachserStreetAppend);
            this.dachser.Location = new System.Drawing.Point(4, 22);
            this.dachser.Name = "dachser";
            this.dachser.Size = new System.Drawing.Size(908, 309);
            this.dachser.TabIndex = 21;
            this.dachser.Text = "Dachser";
            this.dachser.UseVisualStyleBackColor = true;
            // 
            // GrpOptionsDachserCountryRef
            // 
            this.GrpOptionsDachserCountryRef.Controls.Add(this.LblOptionsDachserCountryReference);
            this.GrpOptionsDachserCountryRef.Controls.Add(this.TxtOptionsDachserCountryReference);
            this.GrpOptionsDachserCountryRef.Controls.Add(this.LblOptionsDachserCountryReferenceType);
            this.GrpOptionsDachserCountryRef.Controls.Add(this.CmbOptionsDachserCountryReferenceType);
            this.GrpOptionsDachserCountryRef.Controls.Add(this.LblOptionsDachserCountryReferenceKey);
            this.GrpOptionsDachserCountryRef.Controls.Add(this.TxtOptionsDachserCountryReferenceKey);
            this.GrpOptionsDachserCountryRef.Location = new System.Drawing.Point(11, 218);
            this.GrpOptionsDachserCountryRef.Name = "GrpOptionsDachserCountryRef";
            this.GrpOptionsDachserCountryRef.Size = new System.Drawing.Size(431, 76);
            this.GrpOptionsDachserCountryRef.TabIndex = 69;
            this.GrpOptionsDachserCountryRef.TabStop = false;
            this.GrpOptionsDachserCountryRef.Text = "Referenční číslo země příjemce (jen Polsko, Rumunsko, Bulharsko a Maďarsko)";
            // 
            // LblOptionsDachserCountryReference
            // 
            this.LblOptionsDachserCountryReference.AutoSize = true;
            this.LblOptionsDachserCountryReference.Location = new System.Drawing.Point(8, 23);
            this.LblOptionsDachserCountryReference.Name = "LblOptionsDachserCountryReference";
            this.LblOptionsDachserCountryReference.Size = new System.Drawing.Size(34, 13);
            this.LblOptionsDachserCountryReference.TabIndex = 0;
            this.LblOptionsDachserCountryReference.Text = "Číslo:";
            // 
            // LblOptionsDachserCountryReferenceType
            // 
            this.LblOptionsDachserCountryReferenceType.AutoSize = true;
            this.LblOptionsDachserCountryReferenceType.Location = new System.Drawing.Point(198, 23);
            this.LblOptionsDachserCountryReferenceType.Name = "LblOptionsDachserCountryReferenceType";
            this.LblOptionsDachserCountryReferenceType.Size = new System.Drawing.Size(28, 13);
            this.LblOptionsDachserCountryReferenceType.TabIndex = 2;
            this.LblOptionsDachserCountryReferenceType.Text = "Typ:";
            // 
            // CmbOptionsDachserCountryReferenceType
            // 
            this.CmbOptionsDachserCountryReferenceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsDachserCountryReferenceType.DropDownWidth = 250;
            this.CmbOptionsDachserCountryReferenceType.FormattingEnabled = true;
            this.CmbOptionsDachserCountryReferenceType.Location = new System.Drawing.Point(231, 19);
            this.CmbOptionsDachserCountryReferenceType.Name = "CmbOptionsDachserCountryReferenceType";
            this.CmbOptionsDachserCountryReferenceType.Size = new System.Drawing.Size(188, 21);
            this.CmbOptionsDachserCountryReferenceType.TabIndex = 3;
            // 
            // LblOptionsDachserCountryReferenceKey
            // 
            this.LblOptionsDachserCountryReferenceKey.AutoSize = true;
            this.LblOptionsDachserCountryReferenceKey.Location = new System.Drawing.Point(8, 51);
            this.LblOptionsDachserCountryReferenceKey.Name = "LblOptionsDachserCountryReferenceKey";
            this.LblOptionsDachserCountryReferenceKey.Size = new System.Drawing.Size(100, 13);
            this.LblOptionsDachserCountryReferenceKey.TabIndex = 4;
            this.LblOptionsDachserCountryReferenceKey.Text = "Klíč SENT (jen PL):";
            // 
            // ChkOptionsDachserCustomIndicator
            // 
            this.ChkOptionsDachserCustomIndicator.AutoSize = true;
            this.ChkOptionsDachserCustomIndicator.Location = new System.Drawing.Point(181, 188);
            this.ChkOptionsDachserCustomIndicator.Name = "ChkOptionsDachserCustomIndicator";
            this.ChkOptionsDachserCustomIndicator.Size = new System.Drawing.Size(220, 17);
            this.ChkOptionsDachserCustomIndicator.TabIndex = 97;
            this.ChkOptionsDachserCustomIndicator.Tag = "40";
            this.ChkOptionsDachserCustomIndicator.Text = "Zda zásilka je nebo není v celním režimu";
            this.ChkOptionsDachserCustomIndicator.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.TxtOptionsDachserB2APickupTimeFrom);
            this.groupBox15.Controls.Add(this.label100);
            this.groupBox15.Controls.Add(this.TxtOptionsDachserB2APickupTimeTo);
            this.groupBox15.Controls.Add(this.label101);
            this.groupBox15.Controls.Add(this.label98);
            this.groupBox15.Controls.Add(this.TxtOptionsDachserB2APickupDate);
            this.groupBox15.Location = new System.Drawing.Point(507, 17);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(349, 85);
            this.groupBox15.TabIndex = 96;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Parametry pro B2A zásilky";
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(244, 58);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(22, 13);
            this.label100.TabIndex = 61;
            this.label100.Text = "do:";
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(6, 57);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(152, 13);
            this.label101.TabIndex = 59;
            this.label101.Text = "Zásilku vyzvednout v čase od:\r\n";
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(6, 24);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(184, 13);
            this.label98.TabIndex = 51;
            this.label98.Text = "Datum plánované realizace přepravy:";
            // 
            // ChkOptionsDachserService1
            // 
            this.ChkOptionsDachserService1.AutoSize = true;
            this.ChkOptionsDachserService1.Location = new System.Drawing.Point(11, 188);
            this.ChkOptionsDachserService1.Name = "ChkOptionsDachserService1";
            this.ChkOptionsDachserService1.Size = new System.Drawing.Size(116, 17);
            this.ChkOptionsDachserService1.TabIndex = 93;
            this.ChkOptionsDachserService1.Tag = "40";
            this.ChkOptionsDachserService1.Text = "1 - zvedací plošina";
            this.ChkOptionsDachserService1.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsDachserContent
            // 
            this.TxtOptionsDachserContent.Location = new System.Drawing.Point(122, 124);
            this.TxtOptionsDachserContent.MaxLength = 60;
            this.TxtOptionsDachserContent.Multiline = true;
            this.TxtOptionsDachserContent.Name = "TxtOptionsDachserContent";
            this.TxtOptionsDachserContent.Size = new System.Drawing.Size(208, 20);
            this.TxtOptionsDachserContent.TabIndex = 92;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(9, 126);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(108, 13);
            this.label81.TabIndex = 91;
            this.label81.Text = "Popis obsahu zásilky:";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(8, 89);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(100, 13);
            this.label80.TabIndex = 90;
            this.label80.Text = "Zásilku doručit dne:\r\n";
            // 
            // ChkOptionsDachserEmailNotif
            // 
            this.ChkOptionsDachserEmailNotif.AutoSize = true;
            this.ChkOptionsDachserEmailNotif.Location = new System.Drawing.Point(11, 51);
            this.ChkOptionsDachserEmailNotif.Name = "ChkOptionsDachserEmailNotif";
            this.ChkOptionsDachserEmailNotif.Size = new System.Drawing.Size(121, 17);
            this.ChkOptionsDachserEmailNotif.TabIndex = 88;
            this.ChkOptionsDachserEmailNotif.Tag = "40";
            this.ChkOptionsDachserEmailNotif.Text = "E-mailová notifikace";
            this.ChkOptionsDachserEmailNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDachserSmsNotif
            // 
            this.ChkOptionsDachserSmsNotif.AutoSize = true;
            this.ChkOptionsDachserSmsNotif.Location = new System.Drawing.Point(311, 51);
            this.ChkOptionsDachserSmsNotif.Name = "ChkOptionsDachserSmsNotif";
            this.ChkOptionsDachserSmsNotif.Size = new System.Drawing.Size(79, 17);
            this.ChkOptionsDachserSmsNotif.TabIndex = 87;
            this.ChkOptionsDachserSmsNotif.Tag = "40";
            this.ChkOptionsDachserSmsNotif.Text = "SMS avízo";
            this.ChkOptionsDachserSmsNotif.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDachserPhoneDeliveryNotif
            // 
            this.ChkOptionsDachserPhoneDeliveryNotif.AutoSize = true;
            this.ChkOptionsDachserPhoneDeliveryNotif.Location = new System.Drawing.Point(151, 51);
            this.ChkOptionsDachserPhoneDeliveryNotif.Name = "ChkOptionsDachserPhoneDeliveryNotif";
            this.ChkOptionsDachserPhoneDeliveryNotif.Size = new System.Drawing.Size(136, 17);
            this.ChkOptionsDachserPhoneDeliveryNotif.TabIndex = 86;
            this.ChkOptionsDachserPhoneDeliveryNotif.Tag = "40";
            this.ChkOptionsDachserPhoneDeliveryNotif.Text = "Volání před doručením";
            this.ChkOptionsDachserPhoneDeliveryNotif.UseVisualStyleBackColor = true;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(9, 17);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(108, 13);
            this.label79.TabIndex = 85;
            this.label79.Text = "Obchodní podmínky:";
            // 
            // CmbOptionsDachserTermsOfTrade
            // 
            this.CmbOptionsDachserTermsOfTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbOptionsDachserTermsOfTrade.DropDownWidth = 300;
            this.CmbOptionsDachserTermsOfTrade.FormattingEnabled = true;
            this.CmbOptionsDachserTermsOfTrade.Items.AddRange(new object[] {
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
            this.CmbOptionsDachserTermsOfTrade.Location = new System.Drawing.Point(119, 13);
            this.CmbOptionsDachserTermsOfTrade.Name = "CmbOptionsDachserTermsOfTrade";
            this.CmbOptionsDachserTermsOfTrade.Size = new System.Drawing.Size(211, 21);
            this.CmbOptionsDachserTermsOfTrade.TabIndex = 84;
            // 
            // LblOptionsDachserStreetAppend
            // 
            this.LblOptionsDachserStreetAppend.AutoSize = true;
            this.LblOptionsDachserStreetAppend.Location = new System.Drawing.Point(9, 158);
            this.LblOptionsDachserStreetAppend.Name = "LblOptionsDachserStreetAppend";
            this.LblOptionsDachserStreetAppend.Size = new System.Drawing.Size(95, 13);
            this.LblOptionsDachserStreetAppend.TabIndex = 0;
            this.LblOptionsDachserStreetAppend.Text = "Dodatek k adrese:";
            // 
            // dhlparcel
            // 
            this.dhlparcel.Controls.Add(this.TxtOptionsDHLParcelStreetAppend);
            this.dhlparcel.Controls.Add(this.label176);
            this.dhlparcel.Controls.Add(this.ChkOptionsDHLParcelService5);
            this.dhlparcel.Controls.Add(this.ChkOptionsDHLParcelService4);
            this.dhlparcel.Controls.Add(this.ChkOptionsDHLParcelService3);
            this.dhlparcel.Controls.Add(this.ChkOptionsDHLParcelService2);
            this.dhlparcel.Controls.Add(this.ChkOptionsDHLParcelService1);
            this.dhlparcel.Controls.Add(this.TxtOptionsDHLParcelOverDimension);
            this.dhlparcel.Controls.Add(this.ChkOptionsDHLParcelDelInsurance);
            this.dhlparcel.Controls.Add(this.LblOptionsDHLParcelContent);
            this.dhlparcel.Controls.Add(this.GrdOptionsDHLParcelContent);
            this.dhlparcel.Location = new System.Drawing.Point(4, 22);
            this.dhlparcel.Name = "dhlparcel";
            this.dhlparcel.Size = new System.Drawing.Size(908, 309);
            this.dhlparcel.TabIndex = 22;
            this.dhlparcel.Text = "DHL Parcel";
            this.dhlparcel.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsDHLParcelStreetAppend
            // 
            this.TxtOptionsDHLParcelStreetAppend.Location = new System.Drawing.Point(155, 19);
            this.TxtOptionsDHLParcelStreetAppend.MaxLength = 90;
            this.TxtOptionsDHLParcelStreetAppend.Name = "TxtOptionsDHLParcelStreetAppend";
            this.TxtOptionsDHLParcelStreetAppend.Size = new System.Drawing.Size(165, 20);
            this.TxtOptionsDHLParcelStreetAppend.TabIndex = 63;
            // 
            // label176
            // 
            this.label176.AutoSize = true;
            this.label176.Location = new System.Drawing.Point(23, 22);
            this.label176.Name = "label176";
            this.label176.Size = new System.Drawing.Size(126, 13);
            this.label176.TabIndex = 62;
            this.label176.Text = "Dodatek k ulici příjemce:";
            // 
            // ChkOptionsDHLParcelService5
            // 
            this.ChkOptionsDHLParcelService5.AutoSize = true;
            this.ChkOptionsDHLParcelService5.Location = new System.Drawing.Point(25, 115);
            this.ChkOptionsDHLParcelService5.Name = "ChkOptionsDHLParcelService5";
            this.ChkOptionsDHLParcelService5.Size = new System.Drawing.Size(56, 17);
            this.ChkOptionsDHLParcelService5.TabIndex = 61;
            this.ChkOptionsDHLParcelService5.Tag = "";
            this.ChkOptionsDHLParcelService5.Text = "priority";
            this.ChkOptionsDHLParcelService5.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDHLParcelService4
            // 
            this.ChkOptionsDHLParcelService4.AutoSize = true;
            this.ChkOptionsDHLParcelService4.Location = new System.Drawing.Point(236, 85);
            this.ChkOptionsDHLParcelService4.Name = "ChkOptionsDHLParcelService4";
            this.ChkOptionsDHLParcelService4.Size = new System.Drawing.Size(56, 17);
            this.ChkOptionsDHLParcelService4.TabIndex = 60;
            this.ChkOptionsDHLParcelService4.Tag = "";
            this.ChkOptionsDHLParcelService4.Text = "nopod";
            this.ChkOptionsDHLParcelService4.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDHLParcelService3
            // 
            this.ChkOptionsDHLParcelService3.AutoSize = true;
            this.ChkOptionsDHLParcelService3.Location = new System.Drawing.Point(157, 85);
            this.ChkOptionsDHLParcelService3.Name = "ChkOptionsDHLParcelService3";
            this.ChkOptionsDHLParcelService3.Size = new System.Drawing.Size(66, 17);
            this.ChkOptionsDHLParcelService3.TabIndex = 59;
            this.ChkOptionsDHLParcelService3.Tag = "";
            this.ChkOptionsDHLParcelService3.Text = "nosatdel";
            this.ChkOptionsDHLParcelService3.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDHLParcelService2
            // 
            this.ChkOptionsDHLParcelService2.AutoSize = true;
            this.ChkOptionsDHLParcelService2.Location = new System.Drawing.Point(236, 54);
            this.ChkOptionsDHLParcelService2.Name = "ChkOptionsDHLParcelService2";
            this.ChkOptionsDHLParcelService2.Size = new System.Drawing.Size(65, 17);
            this.ChkOptionsDHLParcelService2.TabIndex = 58;
            this.ChkOptionsDHLParcelService2.Tag = "";
            this.ChkOptionsDHLParcelService2.Text = "gogreen";
            this.ChkOptionsDHLParcelService2.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsDHLParcelService1
            // 
            this.ChkOptionsDHLParcelService1.AutoSize = true;
            this.ChkOptionsDHLParcelService1.Location = new System.Drawing.Point(157, 54);
            this.ChkOptionsDHLParcelService1.Name = "ChkOptionsDHLParcelService1";
            this.ChkOptionsDHLParcelService1.Size = new System.Drawing.Size(56, 17);
            this.ChkOptionsDHLParcelService1.TabIndex = 57;
            this.ChkOptionsDHLParcelService1.Tag = "";
            this.ChkOptionsDHLParcelService1.Text = "adhoc";
            this.ChkOptionsDHLParcelService1.UseVisualStyleBackColor = true;
            // 
            // TxtOptionsDHLParcelOverDimension
            // 
            this.TxtOptionsDHLParcelOverDimension.AutoSize = true;
            this.TxtOptionsDHLParcelOverDimension.Location = new System.Drawing.Point(26, 55);
            this.TxtOptionsDHLParcelOverDimension.Name = "TxtOptionsDHLParcelOverDimension";
            this.TxtOptionsDHLParcelOverDimension.Size = new System.Drawing.Size(112, 17);
            this.TxtOptionsDHLParcelOverDimension.TabIndex = 56;
            this.TxtOptionsDHLParcelOverDimension.Tag = "";
            this.TxtOptionsDHLParcelOverDimension.Text = "Zásilka nadrozměr";
            this.TxtOptionsDHLParcelOverDimension.UseVisualStyleBackColor = true;
            // 
            // raben
            // 
            this.raben.Controls.Add(this.ChkOptionsRabenDelInsurance);
            this.raben.Controls.Add(this.GrpOptionsRabenCountryReference);
            this.raben.Controls.Add(this.ChkOptionsRabenPhoneNotif);
            this.raben.Controls.Add(this.GrpOptionsRabenAdditionalServices);
            this.raben.Controls.Add(this.groupBox22);
            this.raben.Controls.Add(this.CmbOptionsRabenServices);
            this.raben.Controls.Add(this.label86);
            this.raben.Controls.Add(this.groupBox12);
            this.raben.Controls.Add(this.groupBox13);
            this.raben.Controls.Add(this.TxtOptionsRaben_WRAP_BACK_COUNT);
            this.raben.Controls.Add(this.label88);
            this.raben.Controls.Add(this.CmbOptionsRabenTermsOfTrade);
            this.raben.Controls.Add(this.TxtOptionsRabenContent);
            this.raben.Controls.Add(this.label85);
            this.raben.Controls.Add(this.ChkOptionsRabenEmailNotif);
            this.raben.Controls.Add(this.ChkOptionsRabenSmsNotif);
            this.raben.Controls.Add(this.ChkOptionsRabenPhoneDeliveryNotif);
            this.raben.Controls.Add(this.label87);
            this.raben.Controls.Add(this.LblOptionsRabenNoteInvoice);
            this.raben.Controls.Add(this.TxtOptionsRabenNoteInvoice);
            this.raben.Location = new System.Drawing.Point(4, 22);
            this.raben.Name = "raben";
            this.raben.Size = new System.Drawing.Size(908, 309);
            this.raben.TabIndex = 23;
            this.raben.Text = "Raben";
            this.raben.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenDelInsurance
            // 
            this.ChkOptionsRabenDelInsurance.AutoSize = true;
            this.ChkOptionsRabenDelInsurance.Location = new System.Drawing.Point(11, 244);
            this.ChkOptionsRabenDelInsurance.Name = "ChkOptionsRabenDelInsurance";
            this.ChkOptionsRabenDelInsurance.Size = new System.Drawing.Size(253, 17);
            this.ChkOptionsRabenDelInsurance.TabIndex = 120;
            this.ChkOptionsRabenDelInsurance.Text = "Připojištění zásilky (je třeba zadat udanou cenu)";
            this.ChkOptionsRabenDelInsurance.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenPhoneNotif
            // 
            this.ChkOptionsRabenPhoneNotif.AutoSize = true;
            this.ChkOptionsRabenPhoneNotif.Location = new System.Drawing.Point(243, 69);
            this.ChkOptionsRabenPhoneNotif.Name = "ChkOptionsRabenPhoneNotif";
            this.ChkOptionsRabenPhoneNotif.Size = new System.Drawing.Size(208, 17);
            this.ChkOptionsRabenPhoneNotif.TabIndex = 136;
            this.ChkOptionsRabenPhoneNotif.Tag = "40";
            this.ChkOptionsRabenPhoneNotif.Text = "Volání před doručením (CALL service)";
            this.ChkOptionsRabenPhoneNotif.UseVisualStyleBackColor = true;
            // 
            // GrpOptionsRabenAdditionalServices
            // 
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService20);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService21);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService14);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService13);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService12);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService11);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService10);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService9);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService8);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService7);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService6);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService5);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService4);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService3);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService2);
            this.GrpOptionsRabenAdditionalServices.Controls.Add(this.ChkOptionsRabenAdditionalService1);
            this.GrpOptionsRabenAdditionalServices.Location = new System.Drawing.Point(461, 88);
            this.GrpOptionsRabenAdditionalServices.Name = "GrpOptionsRabenAdditionalServices";
            this.GrpOptionsRabenAdditionalServices.Size = new System.Drawing.Size(441, 218);
            this.GrpOptionsRabenAdditionalServices.TabIndex = 135;
            this.GrpOptionsRabenAdditionalServices.TabStop = false;
            this.GrpOptionsRabenAdditionalServices.Text = "Doplňkové služby";
            this.GrpOptionsRabenAdditionalServices.Visible = false;
            // 
            // ChkOptionsRabenAdditionalService20
            // 
            this.ChkOptionsRabenAdditionalService20.AutoSize = true;
            this.ChkOptionsRabenAdditionalService20.Location = new System.Drawing.Point(6, 169);
            this.ChkOptionsRabenAdditionalService20.Name = "ChkOptionsRabenAdditionalService20";
            this.ChkOptionsRabenAdditionalService20.Size = new System.Drawing.Size(120, 17);
            this.ChkOptionsRabenAdditionalService20.TabIndex = 155;
            this.ChkOptionsRabenAdditionalService20.Tag = "20";
            this.ChkOptionsRabenAdditionalService20.Text = "Vrácení dokumentů";
            this.ChkOptionsRabenAdditionalService20.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService21
            // 
            this.ChkOptionsRabenAdditionalService21.AutoSize = true;
            this.ChkOptionsRabenAdditionalService21.Location = new System.Drawing.Point(6, 194);
            this.ChkOptionsRabenAdditionalService21.Name = "ChkOptionsRabenAdditionalService21";
            this.ChkOptionsRabenAdditionalService21.Size = new System.Drawing.Size(87, 17);
            this.ChkOptionsRabenAdditionalService21.TabIndex = 154;
            this.ChkOptionsRabenAdditionalService21.Tag = "21";
            this.ChkOptionsRabenAdditionalService21.Text = "Auto s čelem";
            this.ChkOptionsRabenAdditionalService21.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService14
            // 
            this.ChkOptionsRabenAdditionalService14.AutoSize = true;
            this.ChkOptionsRabenAdditionalService14.Location = new System.Drawing.Point(6, 144);
            this.ChkOptionsRabenAdditionalService14.Name = "ChkOptionsRabenAdditionalService14";
            this.ChkOptionsRabenAdditionalService14.Size = new System.Drawing.Size(86, 17);
            this.ChkOptionsRabenAdditionalService14.TabIndex = 153;
            this.ChkOptionsRabenAdditionalService14.Tag = "14";
            this.ChkOptionsRabenAdditionalService14.Text = "White goods";
            this.ChkOptionsRabenAdditionalService14.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService13
            // 
            this.ChkOptionsRabenAdditionalService13.AutoSize = true;
            this.ChkOptionsRabenAdditionalService13.Location = new System.Drawing.Point(238, 194);
            this.ChkOptionsRabenAdditionalService13.Name = "ChkOptionsRabenAdditionalService13";
            this.ChkOptionsRabenAdditionalService13.Size = new System.Drawing.Size(163, 17);
            this.ChkOptionsRabenAdditionalService13.TabIndex = 152;
            this.ChkOptionsRabenAdditionalService13.Tag = "13";
            this.ChkOptionsRabenAdditionalService13.Text = "Food, controlled temp. +18°C";
            this.ChkOptionsRabenAdditionalService13.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService12
            // 
            this.ChkOptionsRabenAdditionalService12.AutoSize = true;
            this.ChkOptionsRabenAdditionalService12.Location = new System.Drawing.Point(238, 168);
            this.ChkOptionsRabenAdditionalService12.Name = "ChkOptionsRabenAdditionalService12";
            this.ChkOptionsRabenAdditionalService12.Size = new System.Drawing.Size(163, 17);
            this.ChkOptionsRabenAdditionalService12.TabIndex = 151;
            this.ChkOptionsRabenAdditionalService12.Tag = "12";
            this.ChkOptionsRabenAdditionalService12.Text = "Food, controlled temp. +14°C";
            this.ChkOptionsRabenAdditionalService12.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService11
            // 
            this.ChkOptionsRabenAdditionalService11.AutoSize = true;
            this.ChkOptionsRabenAdditionalService11.Location = new System.Drawing.Point(238, 143);
            this.ChkOptionsRabenAdditionalService11.Name = "ChkOptionsRabenAdditionalService11";
            this.ChkOptionsRabenAdditionalService11.Size = new System.Drawing.Size(122, 17);
            this.ChkOptionsRabenAdditionalService11.TabIndex = 150;
            this.ChkOptionsRabenAdditionalService11.Tag = "11";
            this.ChkOptionsRabenAdditionalService11.Text = "Food, ambient temp.";
            this.ChkOptionsRabenAdditionalService11.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService10
            // 
            this.ChkOptionsRabenAdditionalService10.AutoSize = true;
            this.ChkOptionsRabenAdditionalService10.Location = new System.Drawing.Point(6, 92);
            this.ChkOptionsRabenAdditionalService10.Name = "ChkOptionsRabenAdditionalService10";
            this.ChkOptionsRabenAdditionalService10.Size = new System.Drawing.Size(220, 17);
            this.ChkOptionsRabenAdditionalService10.TabIndex = 149;
            this.ChkOptionsRabenAdditionalService10.Tag = "10";
            this.ChkOptionsRabenAdditionalService10.Text = "Chemical materials, controlled temp. +5°C";
            this.ChkOptionsRabenAdditionalService10.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService9
            // 
            this.ChkOptionsRabenAdditionalService9.AutoSize = true;
            this.ChkOptionsRabenAdditionalService9.Location = new System.Drawing.Point(6, 118);
            this.ChkOptionsRabenAdditionalService9.Name = "ChkOptionsRabenAdditionalService9";
            this.ChkOptionsRabenAdditionalService9.Size = new System.Drawing.Size(185, 17);
            this.ChkOptionsRabenAdditionalService9.TabIndex = 148;
            this.ChkOptionsRabenAdditionalService9.Tag = "9";
            this.ChkOptionsRabenAdditionalService9.Text = "Chemical materials, ambient temp.";
            this.ChkOptionsRabenAdditionalService9.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService8
            // 
            this.ChkOptionsRabenAdditionalService8.AutoSize = true;
            this.ChkOptionsRabenAdditionalService8.Location = new System.Drawing.Point(238, 118);
            this.ChkOptionsRabenAdditionalService8.Name = "ChkOptionsRabenAdditionalService8";
            this.ChkOptionsRabenAdditionalService8.Size = new System.Drawing.Size(200, 17);
            this.ChkOptionsRabenAdditionalService8.TabIndex = 147;
            this.ChkOptionsRabenAdditionalService8.Tag = "8";
            this.ChkOptionsRabenAdditionalService8.Text = "Frozen goods, controlled temp. -23°C";
            this.ChkOptionsRabenAdditionalService8.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService7
            // 
            this.ChkOptionsRabenAdditionalService7.AutoSize = true;
            this.ChkOptionsRabenAdditionalService7.Location = new System.Drawing.Point(238, 92);
            this.ChkOptionsRabenAdditionalService7.Name = "ChkOptionsRabenAdditionalService7";
            this.ChkOptionsRabenAdditionalService7.Size = new System.Drawing.Size(200, 17);
            this.ChkOptionsRabenAdditionalService7.TabIndex = 146;
            this.ChkOptionsRabenAdditionalService7.Tag = "7";
            this.ChkOptionsRabenAdditionalService7.Text = "Frozen goods, controlled temp. -18°C";
            this.ChkOptionsRabenAdditionalService7.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService6
            // 
            this.ChkOptionsRabenAdditionalService6.AutoSize = true;
            this.ChkOptionsRabenAdditionalService6.Location = new System.Drawing.Point(238, 67);
            this.ChkOptionsRabenAdditionalService6.Name = "ChkOptionsRabenAdditionalService6";
            this.ChkOptionsRabenAdditionalService6.Size = new System.Drawing.Size(194, 17);
            this.ChkOptionsRabenAdditionalService6.TabIndex = 145;
            this.ChkOptionsRabenAdditionalService6.Tag = "6";
            this.ChkOptionsRabenAdditionalService6.Text = "Frozen goods, controlled temp. -2°C";
            this.ChkOptionsRabenAdditionalService6.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService5
            // 
            this.ChkOptionsRabenAdditionalService5.AutoSize = true;
            this.ChkOptionsRabenAdditionalService5.Location = new System.Drawing.Point(6, 68);
            this.ChkOptionsRabenAdditionalService5.Name = "ChkOptionsRabenAdditionalService5";
            this.ChkOptionsRabenAdditionalService5.Size = new System.Drawing.Size(206, 17);
            this.ChkOptionsRabenAdditionalService5.TabIndex = 144;
            this.ChkOptionsRabenAdditionalService5.Tag = "5";
            this.ChkOptionsRabenAdditionalService5.Text = "General cargo, controlled temp. +14°C";
            this.ChkOptionsRabenAdditionalService5.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService4
            // 
            this.ChkOptionsRabenAdditionalService4.AutoSize = true;
            this.ChkOptionsRabenAdditionalService4.Location = new System.Drawing.Point(238, 41);
            this.ChkOptionsRabenAdditionalService4.Name = "ChkOptionsRabenAdditionalService4";
            this.ChkOptionsRabenAdditionalService4.Size = new System.Drawing.Size(200, 17);
            this.ChkOptionsRabenAdditionalService4.TabIndex = 143;
            this.ChkOptionsRabenAdditionalService4.Tag = "4";
            this.ChkOptionsRabenAdditionalService4.Text = "General cargo, controlled temp. +5°C";
            this.ChkOptionsRabenAdditionalService4.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService3
            // 
            this.ChkOptionsRabenAdditionalService3.AutoSize = true;
            this.ChkOptionsRabenAdditionalService3.Location = new System.Drawing.Point(238, 15);
            this.ChkOptionsRabenAdditionalService3.Name = "ChkOptionsRabenAdditionalService3";
            this.ChkOptionsRabenAdditionalService3.Size = new System.Drawing.Size(195, 17);
            this.ChkOptionsRabenAdditionalService3.TabIndex = 142;
            this.ChkOptionsRabenAdditionalService3.Tag = "3";
            this.ChkOptionsRabenAdditionalService3.Text = "General cargo, ambient temperature";
            this.ChkOptionsRabenAdditionalService3.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService2
            // 
            this.ChkOptionsRabenAdditionalService2.AutoSize = true;
            this.ChkOptionsRabenAdditionalService2.Location = new System.Drawing.Point(6, 43);
            this.ChkOptionsRabenAdditionalService2.Name = "ChkOptionsRabenAdditionalService2";
            this.ChkOptionsRabenAdditionalService2.Size = new System.Drawing.Size(228, 17);
            this.ChkOptionsRabenAdditionalService2.TabIndex = 141;
            this.ChkOptionsRabenAdditionalService2.Tag = "2";
            this.ChkOptionsRabenAdditionalService2.Text = "Hazardous materials, controlled temp. +5°C";
            this.ChkOptionsRabenAdditionalService2.UseVisualStyleBackColor = true;
            // 
            // ChkOptionsRabenAdditionalService1
            // 
            this.ChkOptionsRabenAdditionalService1.AutoSize = true;
            this.ChkOptionsRabenAdditionalService1.Location = new System.Drawing.Point(6, 16);
            this.ChkOptionsRabenAdditionalService1.Name = "ChkOptionsRabenAdditionalService1";
            this.ChkOptionsRabenAdditionalService1.Size = new System.Drawing.Size(193, 17);
            this.ChkOptionsRabenAdditionalService1.TabIndex = 134;
            this.ChkOptionsRabenAdditionalService1.Tag = "1";
            this.ChkOptionsRabenAdditionalService1.Text = "Hazardous materials, ambient temp.";
            this.ChkOptionsRabenAdditionalService1.UseVisualStyleBackColor = true;
        }

        #endregion

    }
}
