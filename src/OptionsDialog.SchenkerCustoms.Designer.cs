/*
 * Positions, labels and wires up controls on several carrier option tabs.
 */
using System.Windows.Forms;

namespace TalneZo
{
    public partial class OptionsDialog
    {
        /// <summary>
        /// Only sets properties, so every control must be created before this runs.
        /// </summary>
        private void InitializeComponentPart11()
        {
            // 'Schenker' options
            //
            CmbOptionsDbSchenkerExportType.Location = new System.Drawing.Point(85, 20);
            CmbOptionsDbSchenkerExportType.Name = "CmbOptionsDbSchenkerExportType";
            CmbOptionsDbSchenkerExportType.Size = new System.Drawing.Size(330, 21);
            CmbOptionsDbSchenkerExportType.TabIndex = 1;
            CmbOptionsDbSchenkerExportType.SelectedIndexChanged += new System.EventHandler(this.CmbOptionsDbSchenkerExportType_SelectedIndexChanged);
            //
            LblOptionsDbSchenkerExportCompany.AutoSize = true;
            LblOptionsDbSchenkerExportCompany.Location = new System.Drawing.Point(10, 50);
            LblOptionsDbSchenkerExportCompany.Name = "LblOptionsDbSchenkerExportCompany";
            LblOptionsDbSchenkerExportCompany.Size = new System.Drawing.Size(35, 13);
            LblOptionsDbSchenkerExportCompany.TabIndex = 2;
            LblOptionsDbSchenkerExportCompany.Text = "Firma:";
            //
            TxtOptionsDbSchenkerExportCompany.Location = new System.Drawing.Point(85, 47);
            TxtOptionsDbSchenkerExportCompany.Name = "TxtOptionsDbSchenkerExportCompany";
            TxtOptionsDbSchenkerExportCompany.ReadOnly = true;
            TxtOptionsDbSchenkerExportCompany.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerExportCompany.TabIndex = 3;
            //
            LblOptionsDbSchenkerExportStreet.AutoSize = true;
            LblOptionsDbSchenkerExportStreet.Location = new System.Drawing.Point(10, 77);
            LblOptionsDbSchenkerExportStreet.Name = "LblOptionsDbSchenkerExportStreet";
            LblOptionsDbSchenkerExportStreet.Size = new System.Drawing.Size(34, 13);
            LblOptionsDbSchenkerExportStreet.TabIndex = 4;
            LblOptionsDbSchenkerExportStreet.Text = "Ulice:";
            //
            TxtOptionsDbSchenkerExportStreet.Location = new System.Drawing.Point(85, 74);
            TxtOptionsDbSchenkerExportStreet.Name = "TxtOptionsDbSchenkerExportStreet";
            TxtOptionsDbSchenkerExportStreet.ReadOnly = true;
            TxtOptionsDbSchenkerExportStreet.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerExportStreet.TabIndex = 5;
            //
            LblOptionsDbSchenkerExportZip.AutoSize = true;
            LblOptionsDbSchenkerExportZip.Location = new System.Drawing.Point(10, 104);
            LblOptionsDbSchenkerExportZip.Name = "LblOptionsDbSchenkerExportZip";
            LblOptionsDbSchenkerExportZip.Size = new System.Drawing.Size(31, 13);
            LblOptionsDbSchenkerExportZip.TabIndex = 6;
            LblOptionsDbSchenkerExportZip.Text = "PSČ:";
            //
            TxtOptionsDbSchenkerExportZip.Location = new System.Drawing.Point(85, 101);
            TxtOptionsDbSchenkerExportZip.Name = "TxtOptionsDbSchenkerExportZip";
            TxtOptionsDbSchenkerExportZip.ReadOnly = true;
            TxtOptionsDbSchenkerExportZip.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerExportZip.TabIndex = 7;
            //
            LblOptionsDbSchenkerExportCity.AutoSize = true;
            LblOptionsDbSchenkerExportCity.Location = new System.Drawing.Point(10, 131);
            LblOptionsDbSchenkerExportCity.Name = "LblOptionsDbSchenkerExportCity";
            LblOptionsDbSchenkerExportCity.Size = new System.Drawing.Size(39, 13);
            LblOptionsDbSchenkerExportCity.TabIndex = 8;
            LblOptionsDbSchenkerExportCity.Text = "Město:";
            //
            TxtOptionsDbSchenkerExportCity.Location = new System.Drawing.Point(85, 128);
            TxtOptionsDbSchenkerExportCity.Name = "TxtOptionsDbSchenkerExportCity";
            TxtOptionsDbSchenkerExportCity.ReadOnly = true;
            TxtOptionsDbSchenkerExportCity.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerExportCity.TabIndex = 9;
            //
            LblOptionsDbSchenkerExportCountry.AutoSize = true;
            LblOptionsDbSchenkerExportCountry.Location = new System.Drawing.Point(10, 158);
            LblOptionsDbSchenkerExportCountry.Name = "LblOptionsDbSchenkerExportCountry";
            LblOptionsDbSchenkerExportCountry.Size = new System.Drawing.Size(37, 13);
            LblOptionsDbSchenkerExportCountry.TabIndex = 10;
            LblOptionsDbSchenkerExportCountry.Text = "Země:";
            //
            TxtOptionsDbSchenkerExportCountry.Location = new System.Drawing.Point(85, 155);
            TxtOptionsDbSchenkerExportCountry.Name = "TxtOptionsDbSchenkerExportCountry";
            TxtOptionsDbSchenkerExportCountry.ReadOnly = true;
            TxtOptionsDbSchenkerExportCountry.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerExportCountry.TabIndex = 11;
            //
            LblOptionsDbSchenkerExportPhone.AutoSize = true;
            LblOptionsDbSchenkerExportPhone.Location = new System.Drawing.Point(10, 185);
            LblOptionsDbSchenkerExportPhone.Name = "LblOptionsDbSchenkerExportPhone";
            LblOptionsDbSchenkerExportPhone.Size = new System.Drawing.Size(46, 13);
            LblOptionsDbSchenkerExportPhone.TabIndex = 12;
            LblOptionsDbSchenkerExportPhone.Text = "Telefon:";
            //
            TxtOptionsDbSchenkerExportPhone.Location = new System.Drawing.Point(85, 182);
            TxtOptionsDbSchenkerExportPhone.Name = "TxtOptionsDbSchenkerExportPhone";
            TxtOptionsDbSchenkerExportPhone.ReadOnly = true;
            TxtOptionsDbSchenkerExportPhone.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerExportPhone.TabIndex = 13;
            //
            LblOptionsDbSchenkerExportEmail.AutoSize = true;
            LblOptionsDbSchenkerExportEmail.Location = new System.Drawing.Point(10, 212);
            LblOptionsDbSchenkerExportEmail.Name = "LblOptionsDbSchenkerExportEmail";
            LblOptionsDbSchenkerExportEmail.Size = new System.Drawing.Size(38, 13);
            LblOptionsDbSchenkerExportEmail.TabIndex = 14;
            LblOptionsDbSchenkerExportEmail.Text = "E-mail:";
            //
            TxtOptionsDbSchenkerExportEmail.Location = new System.Drawing.Point(85, 209);
            TxtOptionsDbSchenkerExportEmail.Name = "TxtOptionsDbSchenkerExportEmail";
            TxtOptionsDbSchenkerExportEmail.ReadOnly = true;
            TxtOptionsDbSchenkerExportEmail.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerExportEmail.TabIndex = 15;
            //
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.BtnOptionsDbSchenkerImportFromAddress);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.LblOptionsDbSchenkerImportType);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.CmbOptionsDbSchenkerImportType);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.LblOptionsDbSchenkerImportCompany);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerImportCompany);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.LblOptionsDbSchenkerImportStreet);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerImportStreet);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.LblOptionsDbSchenkerImportZip);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerImportZip);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.LblOptionsDbSchenkerImportCity);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerImportCity);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.LblOptionsDbSchenkerImportCountry);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerImportCountry);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.LblOptionsDbSchenkerImportPhone);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerImportPhone);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.LblOptionsDbSchenkerImportEmail);
            GrpOptionsDbSchenkerImportDeclarant.Controls.Add(this.TxtOptionsDbSchenkerImportEmail);
            GrpOptionsDbSchenkerImportDeclarant.Location = new System.Drawing.Point(455, 8);
            GrpOptionsDbSchenkerImportDeclarant.Name = "GrpOptionsDbSchenkerImportDeclarant";
            GrpOptionsDbSchenkerImportDeclarant.Size = new System.Drawing.Size(430, 268);
            GrpOptionsDbSchenkerImportDeclarant.TabIndex = 0;
            GrpOptionsDbSchenkerImportDeclarant.TabStop = false;
            GrpOptionsDbSchenkerImportDeclarant.Text = "Dovozní celní deklarant (příjemce)";
            //
            LblOptionsDbSchenkerImportType.AutoSize = true;
            LblOptionsDbSchenkerImportType.Location = new System.Drawing.Point(10, 23);
            LblOptionsDbSchenkerImportType.Name = "LblOptionsDbSchenkerImportType";
            LblOptionsDbSchenkerImportType.Size = new System.Drawing.Size(28, 13);
            LblOptionsDbSchenkerImportType.TabIndex = 0;
            LblOptionsDbSchenkerImportType.Text = "Typ:";
            //
            CmbOptionsDbSchenkerImportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbOptionsDbSchenkerImportType.FormattingEnabled = true;
            CmbOptionsDbSchenkerImportType.Location = new System.Drawing.Point(85, 20);
            CmbOptionsDbSchenkerImportType.Name = "CmbOptionsDbSchenkerImportType";
            CmbOptionsDbSchenkerImportType.Size = new System.Drawing.Size(330, 21);
            CmbOptionsDbSchenkerImportType.TabIndex = 1;
            CmbOptionsDbSchenkerImportType.SelectedIndexChanged += new System.EventHandler(this.CmbOptionsDbSchenkerImportType_SelectedIndexChanged);
            //
            LblOptionsDbSchenkerImportCompany.AutoSize = true;
            LblOptionsDbSchenkerImportCompany.Location = new System.Drawing.Point(10, 50);
            LblOptionsDbSchenkerImportCompany.Name = "LblOptionsDbSchenkerImportCompany";
            LblOptionsDbSchenkerImportCompany.Size = new System.Drawing.Size(35, 13);
            LblOptionsDbSchenkerImportCompany.TabIndex = 2;
            LblOptionsDbSchenkerImportCompany.Text = "Firma:";
            //
            TxtOptionsDbSchenkerImportCompany.Location = new System.Drawing.Point(85, 47);
            TxtOptionsDbSchenkerImportCompany.Name = "TxtOptionsDbSchenkerImportCompany";
            TxtOptionsDbSchenkerImportCompany.ReadOnly = true;
            TxtOptionsDbSchenkerImportCompany.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerImportCompany.TabIndex = 3;
            //
            LblOptionsDbSchenkerImportStreet.AutoSize = true;
            LblOptionsDbSchenkerImportStreet.Location = new System.Drawing.Point(10, 77);
            LblOptionsDbSchenkerImportStreet.Name = "LblOptionsDbSchenkerImportStreet";
            LblOptionsDbSchenkerImportStreet.Size = new System.Drawing.Size(34, 13);
            LblOptionsDbSchenkerImportStreet.TabIndex = 4;
            LblOptionsDbSchenkerImportStreet.Text = "Ulice:";
            //
            TxtOptionsDbSchenkerImportStreet.Location = new System.Drawing.Point(85, 74);
            TxtOptionsDbSchenkerImportStreet.Name = "TxtOptionsDbSchenkerImportStreet";
            TxtOptionsDbSchenkerImportStreet.ReadOnly = true;
            TxtOptionsDbSchenkerImportStreet.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerImportStreet.TabIndex = 5;
            //
            LblOptionsDbSchenkerImportZip.AutoSize = true;
            LblOptionsDbSchenkerImportZip.Location = new System.Drawing.Point(10, 104);
            LblOptionsDbSchenkerImportZip.Name = "LblOptionsDbSchenkerImportZip";
            LblOptionsDbSchenkerImportZip.Size = new System.Drawing.Size(31, 13);
            LblOptionsDbSchenkerImportZip.TabIndex = 6;
            LblOptionsDbSchenkerImportZip.Text = "PSČ:";
            //
            TxtOptionsDbSchenkerImportZip.Location = new System.Drawing.Point(85, 101);
            TxtOptionsDbSchenkerImportZip.Name = "TxtOptionsDbSchenkerImportZip";
            TxtOptionsDbSchenkerImportZip.ReadOnly = true;
            TxtOptionsDbSchenkerImportZip.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerImportZip.TabIndex = 7;
            //
            LblOptionsDbSchenkerImportCity.AutoSize = true;
            LblOptionsDbSchenkerImportCity.Location = new System.Drawing.Point(10, 131);
            LblOptionsDbSchenkerImportCity.Name = "LblOptionsDbSchenkerImportCity";
            LblOptionsDbSchenkerImportCity.Size = new System.Drawing.Size(39, 13);
            LblOptionsDbSchenkerImportCity.TabIndex = 8;
            LblOptionsDbSchenkerImportCity.Text = "Město:";
            //
            TxtOptionsDbSchenkerImportCity.Location = new System.Drawing.Point(85, 128);
            TxtOptionsDbSchenkerImportCity.Name = "TxtOptionsDbSchenkerImportCity";
            TxtOptionsDbSchenkerImportCity.ReadOnly = true;
            TxtOptionsDbSchenkerImportCity.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerImportCity.TabIndex = 9;
            //
            LblOptionsDbSchenkerImportCountry.AutoSize = true;
            LblOptionsDbSchenkerImportCountry.Location = new System.Drawing.Point(10, 158);
            LblOptionsDbSchenkerImportCountry.Name = "LblOptionsDbSchenkerImportCountry";
            LblOptionsDbSchenkerImportCountry.Size = new System.Drawing.Size(37, 13);
            LblOptionsDbSchenkerImportCountry.TabIndex = 10;
            LblOptionsDbSchenkerImportCountry.Text = "Země:";
            //
            TxtOptionsDbSchenkerImportCountry.Location = new System.Drawing.Point(85, 155);
            TxtOptionsDbSchenkerImportCountry.Name = "TxtOptionsDbSchenkerImportCountry";
            TxtOptionsDbSchenkerImportCountry.ReadOnly = true;
            TxtOptionsDbSchenkerImportCountry.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerImportCountry.TabIndex = 11;
            //
            LblOptionsDbSchenkerImportPhone.AutoSize = true;
            LblOptionsDbSchenkerImportPhone.Location = new System.Drawing.Point(10, 185);
            LblOptionsDbSchenkerImportPhone.Name = "LblOptionsDbSchenkerImportPhone";
            LblOptionsDbSchenkerImportPhone.Size = new System.Drawing.Size(46, 13);
            LblOptionsDbSchenkerImportPhone.TabIndex = 12;
            LblOptionsDbSchenkerImportPhone.Text = "Telefon:";
            //
            TxtOptionsDbSchenkerImportPhone.Location = new System.Drawing.Point(85, 182);
            TxtOptionsDbSchenkerImportPhone.Name = "TxtOptionsDbSchenkerImportPhone";
            TxtOptionsDbSchenkerImportPhone.ReadOnly = true;
            TxtOptionsDbSchenkerImportPhone.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerImportPhone.TabIndex = 13;
            //
            LblOptionsDbSchenkerImportEmail.AutoSize = true;
            LblOptionsDbSchenkerImportEmail.Location = new System.Drawing.Point(10, 212);
            LblOptionsDbSchenkerImportEmail.Name = "LblOptionsDbSchenkerImportEmail";
            LblOptionsDbSchenkerImportEmail.Size = new System.Drawing.Size(38, 13);
            LblOptionsDbSchenkerImportEmail.TabIndex = 14;
            LblOptionsDbSchenkerImportEmail.Text = "E-mail:";
            //
            TxtOptionsDbSchenkerImportEmail.Location = new System.Drawing.Point(85, 209);
            TxtOptionsDbSchenkerImportEmail.Name = "TxtOptionsDbSchenkerImportEmail";
            TxtOptionsDbSchenkerImportEmail.ReadOnly = true;
            TxtOptionsDbSchenkerImportEmail.Size = new System.Drawing.Size(330, 20);
            TxtOptionsDbSchenkerImportEmail.TabIndex = 15;
            //
            japo.Controls.Add(this.GrpOptionsJapoAdditionalServices);
            japo.Controls.Add(this.ChkOptionsJapoReturnFinalCarrierId);
            japo.Controls.Add(this.label137);
            japo.Controls.Add(this.GrdOptionsJapoContent);
            japo.Controls.Add(this.TxtOptionsJapoContent);
            japo.Controls.Add(this.label136);
            japo.Controls.Add(this.ChkOptionsJapoEmailNotif);
            japo.Controls.Add(this.ChkOptionsJapoSMSNotification);
            japo.Location = new System.Drawing.Point(4, 22);
            japo.Name = "japo";
            japo.Size = new System.Drawing.Size(908, 309);
            japo.TabIndex = 29;
            japo.Text = "JAPO Transport";
            japo.UseVisualStyleBackColor = true;
            //
            GrpOptionsJapoAdditionalServices.Controls.Add(this.ChkOptionsJapoAdditionalService1);
            GrpOptionsJapoAdditionalServices.Location = new System.Drawing.Point(566, 7);
            GrpOptionsJapoAdditionalServices.Name = "GrpOptionsJapoAdditionalServices";
            GrpOptionsJapoAdditionalServices.Size = new System.Drawing.Size(163, 40);
            GrpOptionsJapoAdditionalServices.TabIndex = 135;
            GrpOptionsJapoAdditionalServices.TabStop = false;
            GrpOptionsJapoAdditionalServices.Text = "Doplňkové služby";
            //
            ChkOptionsJapoAdditionalService1.AutoSize = true;
            ChkOptionsJapoAdditionalService1.Location = new System.Drawing.Point(10, 18);
            ChkOptionsJapoAdditionalService1.Name = "ChkOptionsJapoAdditionalService1";
            ChkOptionsJapoAdditionalService1.Size = new System.Drawing.Size(129, 17);
            ChkOptionsJapoAdditionalService1.TabIndex = 112;
            ChkOptionsJapoAdditionalService1.Tag = "1";
            ChkOptionsJapoAdditionalService1.Text = "1 - nebezpečné zboží";
            ChkOptionsJapoAdditionalService1.UseVisualStyleBackColor = true;
            //
            label137.AutoSize = true;
            label137.Location = new System.Drawing.Point(0, 120);
            label137.Name = "label137";
            label137.Size = new System.Drawing.Size(127, 13);
            label137.TabIndex = 110;
            label137.Text = "Data pro celní prohlášku:";
            //
            DataGridViewCellStyle gdCs1 = new DataGridViewCellStyle();
            gdCs1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gdCs1.BackColor = System.Drawing.SystemColors.Control;
            gdCs1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            gdCs1.ForeColor = System.Drawing.SystemColors.WindowText;
            gdCs1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gdCs1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gdCs1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            GrdOptionsJapoContent.ColumnHeadersDefaultCellStyle = gdCs1;
            GrdOptionsJapoContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdOptionsJapoContent.Location = new System.Drawing.Point(1, 136);
            GrdOptionsJapoContent.MultiSelect = false;
            GrdOptionsJapoContent.Name = "GrdOptionsJapoContent";
            GrdOptionsJapoContent.RowHeadersWidth = 20;
            GrdOptionsJapoContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            GrdOptionsJapoContent.Size = new System.Drawing.Size(906, 135);
            GrdOptionsJapoContent.TabIndex = 109;
            //
            TxtOptionsJapoContent.Location = new System.Drawing.Point(124, 15);
            TxtOptionsJapoContent.MaxLength = 75;
            TxtOptionsJapoContent.Multiline = true;
            TxtOptionsJapoContent.Name = "TxtOptionsJapoContent";
            TxtOptionsJapoContent.Size = new System.Drawing.Size(412, 20);
            TxtOptionsJapoContent.TabIndex = 108;
            //
            label136.AutoSize = true;
            label136.Location = new System.Drawing.Point(11, 17);
            label136.Name = "label136";
            label136.Size = new System.Drawing.Size(108, 13);
            label136.TabIndex = 107;
            label136.Text = "Popis obsahu zásilky:";
            //
            ChkOptionsJapoEmailNotif.AutoSize = true;
            ChkOptionsJapoEmailNotif.Location = new System.Drawing.Point(283, 50);
            ChkOptionsJapoEmailNotif.Name = "ChkOptionsJapoEmailNotif";
            ChkOptionsJapoEmailNotif.Size = new System.Drawing.Size(121, 17);
            ChkOptionsJapoEmailNotif.TabIndex = 106;
            ChkOptionsJapoEmailNotif.Tag = "40";
            ChkOptionsJapoEmailNotif.Text = "E-mailová notifikace";
            ChkOptionsJapoEmailNotif.UseVisualStyleBackColor = true;
            //
            ChkOptionsJapoSMSNotification.AutoSize = true;
            ChkOptionsJapoSMSNotification.Location = new System.Drawing.Point(438, 50);
            ChkOptionsJapoSMSNotification.Name = "ChkOptionsJapoSMSNotification";
            ChkOptionsJapoSMSNotification.Size = new System.Drawing.Size(98, 17);
            ChkOptionsJapoSMSNotification.TabIndex = 105;
            ChkOptionsJapoSMSNotification.Tag = "40";
            ChkOptionsJapoSMSNotification.Text = "SMS notifikace";
            ChkOptionsJapoSMSNotification.UseVisualStyleBackColor = true;
            //
            liftago.Controls.Add(this.TxtOptionsLiftagoNoteDriver);
            liftago.Controls.Add(this.label149);
            liftago.Controls.Add(this.groupBox23);
            liftago.Controls.Add(this.groupBox24);
            liftago.Controls.Add(this.LblOptionsLiftagoStreetAppend);
            liftago.Controls.Add(this.TxtOptionsLiftagoStreetAppend);
            liftago.Controls.Add(this.ChkOptionsLiftagoIsLockers);
            liftago.Location = new System.Drawing.Point(4, 22);
            liftago.Name = "liftago";
            liftago.Size = new System.Drawing.Size(908, 309);
            liftago.TabIndex = 30;
            liftago.Text = "Liftago";
            liftago.UseVisualStyleBackColor = true;
            //
            TxtOptionsLiftagoNoteDriver.Location = new System.Drawing.Point(131, 14);
            TxtOptionsLiftagoNoteDriver.MaxLength = 150;
            TxtOptionsLiftagoNoteDriver.Multiline = true;
            TxtOptionsLiftagoNoteDriver.Name = "TxtOptionsLiftagoNoteDriver";
            TxtOptionsLiftagoNoteDriver.Size = new System.Drawing.Size(327, 20);
            TxtOptionsLiftagoNoteDriver.TabIndex = 127;
            //
            label149.AutoSize = true;
            label149.Location = new System.Drawing.Point(17, 16);
            label149.Name = "label149";
            label149.Size = new System.Drawing.Size(104, 13);
            label149.TabIndex = 126;
            label149.Text = "Instrukce pro kurýra:";
            //
            groupBox23.Controls.Add(this.TxtOptionsLiftagoDeliveryTimeFrom);
            groupBox23.Controls.Add(this.label143);
            groupBox23.Controls.Add(this.TxtOptionsLiftagoDeliveryDate);
            groupBox23.Controls.Add(this.TxtOptionsLiftagoDeliveryTimeTo);
            groupBox23.Controls.Add(this.label144);
            groupBox23.Controls.Add(this.label145);
            groupBox23.Location = new System.Drawing.Point(20, 96);
            groupBox23.Name = "groupBox23";
            groupBox23.Size = new System.Drawing.Size(440, 38);
            groupBox23.TabIndex = 125;
            groupBox23.TabStop = false;
            groupBox23.Text = "Doručení zásilky";
            //
            label143.AutoSize = true;
            label143.Location = new System.Drawing.Point(331, 19);
            label143.Name = "label143";
            label143.Size = new System.Drawing.Size(22, 13);
            label143.TabIndex = 57;
            label143.Text = "do:";
            //
            label144.AutoSize = true;
            label144.Location = new System.Drawing.Point(4, 20);
            label144.Name = "label144";
            label144.Size = new System.Drawing.Size(65, 13);
            label144.TabIndex = 53;
            label144.Text = "Doručit dne:\r\n";
            //
            label145.AutoSize = true;
            label145.Location = new System.Drawing.Point(223, 19);
            label145.Name = "label145";
            label145.Size = new System.Drawing.Size(22, 13);
            label145.TabIndex = 55;
            label145.Text = "od:\r\n";
            //
            groupBox24.Controls.Add(this.TxtOptionsLiftagoPickupTimeFrom);
            groupBox24.Controls.Add(this.label146);
            groupBox24.Controls.Add(this.TxtOptionsLiftagoPickupDate);
            groupBox24.Controls.Add(this.TxtOptionsLiftagoPickupTimeTo);
            groupBox24.Controls.Add(this.label147);
            groupBox24.Controls.Add(this.label148);
            groupBox24.Location = new System.Drawing.Point(20, 47);
            groupBox24.Name = "groupBox24";
            groupBox24.Size = new System.Drawing.Size(440, 41);
            groupBox24.TabIndex = 124;
            groupBox24.TabStop = false;
            groupBox24.Text = "Vyzvednutí zásilky";
            //
            label146.AutoSize = true;
            label146.Location = new System.Drawing.Point(331, 21);
            label146.Name = "label146";
            label146.Size = new System.Drawing.Size(22, 13);
            label146.TabIndex = 57;
            label146.Text = "do:";
            //
            label147.AutoSize = true;
            label147.Location = new System.Drawing.Point(5, 20);
            label147.Name = "label147";
            label147.Size = new System.Drawing.Size(87, 13);
            label147.TabIndex = 53;
            label147.Text = "Vyzvednout dne:\r\n";
            //
            label148.AutoSize = true;
            label148.Location = new System.Drawing.Point(224, 20);
            label148.Name = "label148";
            label148.Size = new System.Drawing.Size(22, 13);
            label148.TabIndex = 55;
            label148.Text = "od:\r\n";
            //
            LblOptionsLiftagoStreetAppend.AutoSize = true;
            LblOptionsLiftagoStreetAppend.Location = new System.Drawing.Point(20, 153);
            LblOptionsLiftagoStreetAppend.Name = "LblOptionsLiftagoStreetAppend";
            LblOptionsLiftagoStreetAppend.Size = new System.Drawing.Size(95, 13);
            LblOptionsLiftagoStreetAppend.TabIndex = 0;
            LblOptionsLiftagoStreetAppend.Text = "Dodatek k adrese:";
            //
            magyarposta.Controls.Add(this.GrpOptionsMagyarPostaAdditionalServices);
            magyarposta.Controls.Add(this.TxtOptionsMagyarPostaContent);
            magyarposta.Controls.Add(this.label158);
            magyarposta.Controls.Add(this.TxtOptionsMagyarPostaBankNumber);
            magyarposta.Controls.Add(this.label157);
            magyarposta.Controls.Add(this.label154);
            magyarposta.Controls.Add(this.GrdOptionsMagyarPostaContent);
            magyarposta.Controls.Add(this.TxtOptionsMagyarPostaContentProductCode);
            magyarposta.Controls.Add(this.label153);
            magyarposta.Controls.Add(this.groupBox25);
            magyarposta.Controls.Add(this.groupBox26);
            magyarposta.Controls.Add(this.ChkOptionsMagyarPostaEmailNotif);
            magyarposta.Controls.Add(this.ChkOptionsMagyarPostaPhoneNotif);
            magyarposta.Controls.Add(this.CmbOptionsMagyarPostaSize);
            magyarposta.Controls.Add(this.label150);
            magyarposta.Location = new System.Drawing.Point(4, 22);
            magyarposta.Name = "magyarposta";
            magyarposta.Size = new System.Drawing.Size(908, 309);
            magyarposta.TabIndex = 31;
            magyarposta.Text = "Magyar posta";
            magyarposta.UseVisualStyleBackColor = true;
            //
            GrpOptionsMagyarPostaAdditionalServices.Controls.Add(this.ChkOptionsMagyarPostaAdditionalService1);
            GrpOptionsMagyarPostaAdditionalServices.Location = new System.Drawing.Point(493, 111);
            GrpOptionsMagyarPostaAdditionalServices.Name = "GrpOptionsMagyarPostaAdditionalServices";
            GrpOptionsMagyarPostaAdditionalServices.Size = new System.Drawing.Size(163, 40);
            GrpOptionsMagyarPostaAdditionalServices.TabIndex = 136;
            GrpOptionsMagyarPostaAdditionalServices.TabStop = false;
            GrpOptionsMagyarPostaAdditionalServices.Text = "Doplňkové služby";
            //
            ChkOptionsMagyarPostaAdditionalService1.AutoSize = true;
            ChkOptionsMagyarPostaAdditionalService1.Location = new System.Drawing.Point(10, 18);
            ChkOptionsMagyarPostaAdditionalService1.Name = "ChkOptionsMagyarPostaAdditionalService1";
            ChkOptionsMagyarPostaAdditionalService1.Size = new System.Drawing.Size(128, 17);
            ChkOptionsMagyarPostaAdditionalService1.TabIndex = 112;
            ChkOptionsMagyarPostaAdditionalService1.Tag = "1";
            ChkOptionsMagyarPostaAdditionalService1.Text = "1 - paletová přeprava";
            ChkOptionsMagyarPostaAdditionalService1.UseVisualStyleBackColor = true;
            //
            TxtOptionsMagyarPostaContent.Location = new System.Drawing.Point(597, 71);
            TxtOptionsMagyarPostaContent.MaxLength = 25;
            TxtOptionsMagyarPostaContent.Multiline = true;
            TxtOptionsMagyarPostaContent.Name = "TxtOptionsMagyarPostaContent";
            TxtOptionsMagyarPostaContent.Size = new System.Drawing.Size(208, 20);
            TxtOptionsMagyarPostaContent.TabIndex = 135;
            //
            label158.AutoSize = true;
            label158.Location = new System.Drawing.Point(490, 75);
            label158.Name = "label158";
            label158.Size = new System.Drawing.Size(75, 13);
            label158.TabIndex = 134;
            label158.Text = "Obsah zásilky:";
            //
            TxtOptionsMagyarPostaBankNumber.Location = new System.Drawing.Point(597, 47);
            TxtOptionsMagyarPostaBankNumber.MaxLength = 25;
            TxtOptionsMagyarPostaBankNumber.Multiline = true;
            TxtOptionsMagyarPostaBankNumber.Name = "TxtOptionsMagyarPostaBankNumber";
            TxtOptionsMagyarPostaBankNumber.Size = new System.Drawing.Size(208, 20);
            TxtOptionsMagyarPostaBankNumber.TabIndex = 133;
            //
            label157.AutoSize = true;
            label157.Location = new System.Drawing.Point(490, 51);
            label157.Name = "label157";
            label157.Size = new System.Drawing.Size(58, 13);
            label157.TabIndex = 132;
            label157.Text = "Číslo účtu:";
            //
            label154.AutoSize = true;
            label154.Location = new System.Drawing.Point(3, 157);
            label154.Name = "label154";
            label154.Size = new System.Drawing.Size(127, 13);
            label154.TabIndex = 131;
            label154.Text = "Data pro celní prohlášku:";
            //
            DataGridViewCellStyle mpGrdCs1 = new DataGridViewCellStyle();
            mpGrdCs1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mpGrdCs1.BackColor = System.Drawing.SystemColors.Control;
            mpGrdCs1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            mpGrdCs1.ForeColor = System.Drawing.SystemColors.WindowText;
            mpGrdCs1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            mpGrdCs1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            mpGrdCs1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            GrdOptionsMagyarPostaContent.ColumnHeadersDefaultCellStyle = mpGrdCs1;
            GrdOptionsMagyarPostaContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdOptionsMagyarPostaContent.Location = new System.Drawing.Point(4, 173);
            GrdOptionsMagyarPostaContent.MultiSelect = false;
            GrdOptionsMagyarPostaContent.Name = "GrdOptionsMagyarPostaContent";
            GrdOptionsMagyarPostaContent.RowHeadersWidth = 20;
            GrdOptionsMagyarPostaContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            GrdOptionsMagyarPostaContent.Size = new System.Drawing.Size(903, 100);
            GrdOptionsMagyarPostaContent.TabIndex = 130;
            //
            TxtOptionsMagyarPostaContentProductCode.Location = new System.Drawing.Point(365, 21);
            TxtOptionsMagyarPostaContentProductCode.MaxLength = 75;
            TxtOptionsMagyarPostaContentProductCode.Multiline = true;
            TxtOptionsMagyarPostaContentProductCode.Name = "TxtOptionsMagyarPostaContentProductCode";
            TxtOptionsMagyarPostaContentProductCode.Size = new System.Drawing.Size(98, 20);
            TxtOptionsMagyarPostaContentProductCode.TabIndex = 129;
            //
            label153.AutoSize = true;
            label153.Location = new System.Drawing.Point(252, 23);
            label153.Name = "label153";
            label153.Size = new System.Drawing.Size(113, 13);
            label153.TabIndex = 128;
            label153.Text = "Content product code:";
            //
            groupBox25.Controls.Add(this.CmbOptionsMagyarPostaDeliveryTime);
            groupBox25.Controls.Add(this.label151);
            groupBox25.Controls.Add(this.TxtOptionsMagyarPostaDeliveryDate);
            groupBox25.Controls.Add(this.label152);
            groupBox25.Location = new System.Drawing.Point(8, 100);
            groupBox25.Name = "groupBox25";
            groupBox25.Size = new System.Drawing.Size(440, 38);
            groupBox25.TabIndex = 127;
            groupBox25.TabStop = false;
            groupBox25.Text = "Doručení zásilky";
            //
            CmbOptionsMagyarPostaDeliveryTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbOptionsMagyarPostaDeliveryTime.DropDownWidth = 300;
            CmbOptionsMagyarPostaDeliveryTime.FormattingEnabled = true;
            CmbOptionsMagyarPostaDeliveryTime.Items.AddRange(new object[] {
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
            CmbOptionsMagyarPostaDeliveryTime.Location = new System.Drawing.Point(262, 11);
            CmbOptionsMagyarPostaDeliveryTime.Name = "CmbOptionsMagyarPostaDeliveryTime";
            CmbOptionsMagyarPostaDeliveryTime.Size = new System.Drawing.Size(169, 21);
            CmbOptionsMagyarPostaDeliveryTime.TabIndex = 122;
            //
            label151.AutoSize = true;
            label151.Location = new System.Drawing.Point(217, 16);
            label151.Name = "label151";
            label151.Size = new System.Drawing.Size(42, 13);
            label151.TabIndex = 56;
            label151.Text = "v čase:\r\n";
            //
            label152.AutoSize = true;
            label152.Location = new System.Drawing.Point(4, 17);
            label152.Name = "label152";
            label152.Size = new System.Drawing.Size(65, 13);
            label152.TabIndex = 53;
            label152.Text = "Doručit dne:\r\n";
            //
            groupBox26.Controls.Add(this.TxtOptionsMagyarPostaPickupTime);
            groupBox26.Controls.Add(this.TxtOptionsMagyarPostaPickupDate);
            groupBox26.Controls.Add(this.label155);
            groupBox26.Controls.Add(this.label156);
            groupBox26.Location = new System.Drawing.Point(8, 51);
            groupBox26.Name = "groupBox26";
            groupBox26.Size = new System.Drawing.Size(440, 41);
            groupBox26.TabIndex = 126;
            groupBox26.TabStop = false;
            groupBox26.Text = "Vyzvednutí zásilky";
            //
            label155.AutoSize = true;
            label155.Location = new System.Drawing.Point(5, 20);
            label155.Name = "label155";
            label155.Size = new System.Drawing.Size(87, 13);
            label155.TabIndex = 53;
            label155.Text = "Vyzvednout dne:\r\n";
            //
            label156.AutoSize = true;
            label156.Location = new System.Drawing.Point(218, 20);
            label156.Name = "label156";
            label156.Size = new System.Drawing.Size(42, 13);
            label156.TabIndex = 55;
            label156.Text = "v čase:\r\n";
            //
            ChkOptionsMagyarPostaEmailNotif.AutoSize = true;
            ChkOptionsMagyarPostaEmailNotif.Location = new System.Drawing.Point(488, 20);
            ChkOptionsMagyarPostaEmailNotif.Name = "ChkOptionsMagyarPostaEmailNotif";
            ChkOptionsMagyarPostaEmailNotif.Size = new System.Drawing.Size(121, 17);
            ChkOptionsMagyarPostaEmailNotif.TabIndex = 123;
            ChkOptionsMagyarPostaEmailNotif.Tag = "40";
            ChkOptionsMagyarPostaEmailNotif.Text = "E-mailová notifikace";
            ChkOptionsMagyarPostaEmailNotif.UseVisualStyleBackColor = true;
            //
            ChkOptionsMagyarPostaPhoneNotif.AutoSize = true;
            ChkOptionsMagyarPostaPhoneNotif.Location = new System.Drawing.Point(615, 20);
            ChkOptionsMagyarPostaPhoneNotif.Name = "ChkOptionsMagyarPostaPhoneNotif";
            ChkOptionsMagyarPostaPhoneNotif.Size = new System.Drawing.Size(112, 17);
            ChkOptionsMagyarPostaPhoneNotif.TabIndex = 122;
            ChkOptionsMagyarPostaPhoneNotif.Tag = "40";
            ChkOptionsMagyarPostaPhoneNotif.Text = "Telefonické avízo";
            ChkOptionsMagyarPostaPhoneNotif.UseVisualStyleBackColor = true;
            //
            CmbOptionsMagyarPostaSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbOptionsMagyarPostaSize.DropDownWidth = 300;
            CmbOptionsMagyarPostaSize.FormattingEnabled = true;
            CmbOptionsMagyarPostaSize.Items.AddRange(new object[] {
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
            CmbOptionsMagyarPostaSize.Location = new System.Drawing.Point(62, 18);
            CmbOptionsMagyarPostaSize.Name = "CmbOptionsMagyarPostaSize";
            CmbOptionsMagyarPostaSize.Size = new System.Drawing.Size(169, 21);
            CmbOptionsMagyarPostaSize.TabIndex = 121;
            //
            label150.AutoSize = true;
            label150.Location = new System.Drawing.Point(8, 21);
            label150.Name = "label150";
            label150.Size = new System.Drawing.Size(47, 13);
            label150.TabIndex = 120;
            label150.Text = "Velikost:";
            //
            sds.Controls.Add(this.GrpOptionsSDSAdditionalServices);
            sds.Controls.Add(this.groupBox32);
            sds.Controls.Add(this.groupBox33);
            sds.Controls.Add(this.TxtOptionsSDSContent);
            sds.Controls.Add(this.label175);
            sds.Controls.Add(this.LblOptionsSDSHouseNumber);
            sds.Controls.Add(this.TxtOptionsSDSHouseNumber);
            sds.Controls.Add(this.LblOptionsSDSWrapBackCount);
            sds.Controls.Add(this.TxtOptionsSDSWrapBackCount);
            sds.Location = new System.Drawing.Point(4, 22);
            sds.Name = "sds";
            sds.Padding = new System.Windows.Forms.Padding(3);
            sds.Size = new System.Drawing.Size(908, 309);
            sds.TabIndex = 32;
            sds.Text = "SDS";
            sds.UseVisualStyleBackColor = true;
            //
            GrpOptionsSDSAdditionalServices.Controls.Add(this.ChkOptionsSDSAdditionalServiceNRB);
            GrpOptionsSDSAdditionalServices.Controls.Add(this.ChkOptionsSDSAdditionalServiceHAP);
            GrpOptionsSDSAdditionalServices.Controls.Add(this.checkBox2NRZ);
            GrpOptionsSDSAdditionalServices.Controls.Add(this.ChkOptionsSDSAdditionalServiceVDP);
            GrpOptionsSDSAdditionalServices.Controls.Add(this.ChkOptionsSDSAdditionalServiceEUR);
            GrpOptionsSDSAdditionalServices.Controls.Add(this.ChkOptionsSDSAdditionalServiceVDL);
            GrpOptionsSDSAdditionalServices.Location = new System.Drawing.Point(5, 133);
            GrpOptionsSDSAdditionalServices.Name = "GrpOptionsSDSAdditionalServices";
            GrpOptionsSDSAdditionalServices.Size = new System.Drawing.Size(152, 170);
            GrpOptionsSDSAdditionalServices.TabIndex = 150;
            GrpOptionsSDSAdditionalServices.TabStop = false;
            GrpOptionsSDSAdditionalServices.Text = "Doplňkové služby";
            //
            ChkOptionsSDSAdditionalServiceNRB.AutoSize = true;
            ChkOptionsSDSAdditionalServiceNRB.BackColor = System.Drawing.Color.Transparent;
            ChkOptionsSDSAdditionalServiceNRB.Location = new System.Drawing.Point(6, 122);
            ChkOptionsSDSAdditionalServiceNRB.Name = "ChkOptionsSDSAdditionalServiceNRB";
            ChkOptionsSDSAdditionalServiceNRB.Size = new System.Drawing.Size(115, 17);
            ChkOptionsSDSAdditionalServiceNRB.TabIndex = 139;
            ChkOptionsSDSAdditionalServiceNRB.Tag = "NRB";
            ChkOptionsSDSAdditionalServiceNRB.Text = "Nadrozměrný balík";
            ChkOptionsSDSAdditionalServiceNRB.UseVisualStyleBackColor = false;
            //
            ChkOptionsSDSAdditionalServiceHAP.AutoSize = true;
            ChkOptionsSDSAdditionalServiceHAP.BackColor = System.Drawing.Color.Transparent;
            ChkOptionsSDSAdditionalServiceHAP.Location = new System.Drawing.Point(6, 96);
            ChkOptionsSDSAdditionalServiceHAP.Name = "ChkOptionsSDSAdditionalServiceHAP";
            ChkOptionsSDSAdditionalServiceHAP.Size = new System.Drawing.Size(109, 17);
            ChkOptionsSDSAdditionalServiceHAP.TabIndex = 138;
            ChkOptionsSDSAdditionalServiceHAP.Tag = "HAP";
            ChkOptionsSDSAdditionalServiceHAP.Text = "Vrácení půlpalety";
            ChkOptionsSDSAdditionalServiceHAP.UseVisualStyleBackColor = false;
            //
            checkBox2NRZ.AutoSize = true;
            checkBox2NRZ.BackColor = System.Drawing.Color.Transparent;
            checkBox2NRZ.Location = new System.Drawing.Point(6, 148);
            checkBox2NRZ.Name = "checkBox2NRZ";
            checkBox2NRZ.Size = new System.Drawing.Size(121, 17);
            checkBox2NRZ.TabIndex = 137;
            checkBox2NRZ.Tag = "NRZ";
            checkBox2NRZ.Text = "Nadrozměrná paleta";
            checkBox2NRZ.UseVisualStyleBackColor = false;
            //
            ChkOptionsSDSAdditionalServiceVDP.AutoSize = true;
            ChkOptionsSDSAdditionalServiceVDP.BackColor = System.Drawing.Color.Transparent;
            ChkOptionsSDSAdditionalServiceVDP.Location = new System.Drawing.Point(6, 70);
            ChkOptionsSDSAdditionalServiceVDP.Name = "ChkOptionsSDSAdditionalServiceVDP";
            ChkOptionsSDSAdditionalServiceVDP.Size = new System.Drawing.Size(115, 17);
            ChkOptionsSDSAdditionalServiceVDP.TabIndex = 136;
            ChkOptionsSDSAdditionalServiceVDP.Tag = "VDP";
            ChkOptionsSDSAdditionalServiceVDP.Text = "Vrácení dvojpalety";
            ChkOptionsSDSAdditionalServiceVDP.UseVisualStyleBackColor = false;
            //
            ChkOptionsSDSAdditionalServiceEUR.AutoSize = true;
            ChkOptionsSDSAdditionalServiceEUR.BackColor = System.Drawing.Color.Transparent;
            ChkOptionsSDSAdditionalServiceEUR.Location = new System.Drawing.Point(6, 44);
            ChkOptionsSDSAdditionalServiceEUR.Name = "ChkOptionsSDSAdditionalServiceEUR";
            ChkOptionsSDSAdditionalServiceEUR.Size = new System.Drawing.Size(116, 17);
            ChkOptionsSDSAdditionalServiceEUR.TabIndex = 135;
            ChkOptionsSDSAdditionalServiceEUR.Tag = "EUR";
            ChkOptionsSDSAdditionalServiceEUR.Text = "Vrácení europalety";
            ChkOptionsSDSAdditionalServiceEUR.UseVisualStyleBackColor = false;
            //
            ChkOptionsSDSAdditionalServiceVDL.AutoSize = true;
            ChkOptionsSDSAdditionalServiceVDL.BackColor = System.Drawing.Color.Transparent;
            ChkOptionsSDSAdditionalServiceVDL.Location = new System.Drawing.Point(6, 19);
            ChkOptionsSDSAdditionalServiceVDL.Name = "ChkOptionsSDSAdditionalServiceVDL";
            ChkOptionsSDSAdditionalServiceVDL.Size = new System.Drawing.Size(134, 17);
            ChkOptionsSDSAdditionalServiceVDL.TabIndex = 134;
            ChkOptionsSDSAdditionalServiceVDL.Tag = "VDL";
            ChkOptionsSDSAdditionalServiceVDL.Text = "Vrácení dodacího listu";
            ChkOptionsSDSAdditionalServiceVDL.UseVisualStyleBackColor = false;
            //
            groupBox32.Controls.Add(this.TxtOptionsSDSDeliveryTimeFrom);
            groupBox32.Controls.Add(this.label168);
            groupBox32.Controls.Add(this.TxtOptionsSDSDeliveryDate);
            groupBox32.Controls.Add(this.TxtOptionsSDSDeliveryTimeTo);
            groupBox32.Controls.Add(this.label169);
            groupBox32.Controls.Add(this.label170);
            groupBox32.Location = new System.Drawing.Point(5, 89);
            groupBox32.Name = "groupBox32";
            groupBox32.Size = new System.Drawing.Size(440, 38);
            groupBox32.TabIndex = 146;
            groupBox32.TabStop = false;
            groupBox32.Text = "Doručení zásilky";
            //
            label168.AutoSize = true;
            label168.Location = new System.Drawing.Point(329, 16);
            label168.Name = "label168";
            label168.Size = new System.Drawing.Size(22, 13);
            label168.TabIndex = 57;
            label168.Text = "do:";
            //
            label169.AutoSize = true;
            label169.Location = new System.Drawing.Point(6, 17);
            label169.Name = "label169";
            label169.Size = new System.Drawing.Size(65, 13);
            label169.TabIndex = 53;
            label169.Text = "Doručit dne:\r\n";
            //
            label170.AutoSize = true;
            label170.Location = new System.Drawing.Point(223, 16);
            label170.Name = "label170";
            label170.Size = new System.Drawing.Size(22, 13);
            label170.TabIndex = 55;
            label170.Text = "od:\r\n";
            //
            groupBox33.Controls.Add(this.TxtOptionsSDSPickupTimeFrom);
            groupBox33.Controls.Add(this.label171);
            groupBox33.Controls.Add(this.TxtOptionsSDSPickupDate);
            groupBox33.Controls.Add(this.TxtOptionsSDSPickupTimeTo);
            groupBox33.Controls.Add(this.label172);
            groupBox33.Controls.Add(this.label173);
            groupBox33.Location = new System.Drawing.Point(5, 40);
            groupBox33.Name = "groupBox33";
            groupBox33.Size = new System.Drawing.Size(440, 41);
            groupBox33.TabIndex = 145;
            groupBox33.TabStop = false;
            groupBox33.Text = "Vyzvednutí zásilky";
            //
            label171.AutoSize = true;
            label171.Location = new System.Drawing.Point(329, 18);
            label171.Name = "label171";
            label171.Size = new System.Drawing.Size(22, 13);
            label171.TabIndex = 57;
            label171.Text = "do:";
            //
            label172.AutoSize = true;
            label172.Location = new System.Drawing.Point(6, 17);
            label172.Name = "label172";
            label172.Size = new System.Drawing.Size(87, 13);
            label172.TabIndex = 53;
            label172.Text = "Vyzvednout dne:\r\n";
            //
            label173.AutoSize = true;
            label173.Location = new System.Drawing.Point(224, 17);
            label173.Name = "label173";
            label173.Size = new System.Drawing.Size(22, 13);
            label173.TabIndex = 55;
            label173.Text = "od:\r\n";
            //
            TxtOptionsSDSContent.Location = new System.Drawing.Point(130, 9);
            TxtOptionsSDSContent.MaxLength = 70;
            TxtOptionsSDSContent.Multiline = true;
            TxtOptionsSDSContent.Name = "TxtOptionsSDSContent";
            TxtOptionsSDSContent.Size = new System.Drawing.Size(312, 20);
            TxtOptionsSDSContent.TabIndex = 141;
            //
            label175.AutoSize = true;
            label175.Location = new System.Drawing.Point(10, 12);
            label175.Name = "label175";
            label175.Size = new System.Drawing.Size(108, 13);
            label175.TabIndex = 140;
            label175.Text = "Popis obsahu zásilky:";
            //
            LblOptionsSDSHouseNumber.AutoSize = true;
            LblOptionsSDSHouseNumber.Location = new System.Drawing.Point(175, 143);
            LblOptionsSDSHouseNumber.Name = "LblOptionsSDSHouseNumber";
            LblOptionsSDSHouseNumber.Size = new System.Drawing.Size(74, 13);
            LblOptionsSDSHouseNumber.TabIndex = 0;
            LblOptionsSDSHouseNumber.Text = "Číslo popisné:";
            //
            qdl.Controls.Add(this.TxtOptionsQDLBankNumber);
            qdl.Controls.Add(this.label179);
            qdl.Controls.Add(this.ChkOptionsQDLPieceNumbers);
            qdl.Controls.Add(this.ChkOptionsQDLDelInsurance);
            qdl.Controls.Add(this.ChkOptionsQDLSMSNotif);
            qdl.Controls.Add(this.ChkOptionsQDLPhoneNotif);
            qdl.Controls.Add(this.groupBox30);
            qdl.Location = new System.Drawing.Point(4, 22);
            qdl.Name = "qdl";
            qdl.Padding = new System.Windows.Forms.Padding(3);
            qdl.Size = new System.Drawing.Size(908, 309);
            qdl.TabIndex = 33;
            qdl.Text = "QDL";
            qdl.UseVisualStyleBackColor = true;
            //
            TxtOptionsQDLBankNumber.Location = new System.Drawing.Point(123, 20);
            TxtOptionsQDLBankNumber.MaxLength = 25;
            TxtOptionsQDLBankNumber.Multiline = true;
            TxtOptionsQDLBankNumber.Name = "TxtOptionsQDLBankNumber";
            TxtOptionsQDLBankNumber.Size = new System.Drawing.Size(208, 20);
            TxtOptionsQDLBankNumber.TabIndex = 135;
            //
            label179.AutoSize = true;
            label179.Location = new System.Drawing.Point(16, 24);
            label179.Name = "label179";
            label179.Size = new System.Drawing.Size(58, 13);
            label179.TabIndex = 134;
            label179.Text = "Číslo účtu:";
            //
            ChkOptionsQDLPieceNumbers.AutoSize = true;
            ChkOptionsQDLPieceNumbers.Location = new System.Drawing.Point(407, 62);
            ChkOptionsQDLPieceNumbers.Name = "ChkOptionsQDLPieceNumbers";
            ChkOptionsQDLPieceNumbers.Size = new System.Drawing.Size(104, 17);
            ChkOptionsQDLPieceNumbers.TabIndex = 127;
            ChkOptionsQDLPieceNumbers.Tag = "40";
            ChkOptionsQDLPieceNumbers.Text = "Zobrazit ID kusu";
            ChkOptionsQDLPieceNumbers.UseVisualStyleBackColor = true;
            //
            ChkOptionsQDLDelInsurance.AutoSize = true;
            ChkOptionsQDLDelInsurance.Location = new System.Drawing.Point(297, 63);
            ChkOptionsQDLDelInsurance.Name = "ChkOptionsQDLDelInsurance";
            ChkOptionsQDLDelInsurance.Size = new System.Drawing.Size(79, 17);
            ChkOptionsQDLDelInsurance.TabIndex = 126;
            ChkOptionsQDLDelInsurance.Tag = "40";
            ChkOptionsQDLDelInsurance.Text = "Připojištění";
            ChkOptionsQDLDelInsurance.UseVisualStyleBackColor = true;
            //
            ChkOptionsQDLSMSNotif.AutoSize = true;
            ChkOptionsQDLSMSNotif.Location = new System.Drawing.Point(22, 63);
            ChkOptionsQDLSMSNotif.Name = "ChkOptionsQDLSMSNotif";
            ChkOptionsQDLSMSNotif.Size = new System.Drawing.Size(89, 17);
            ChkOptionsQDLSMSNotif.TabIndex = 125;
            ChkOptionsQDLSMSNotif.Tag = "40";
            ChkOptionsQDLSMSNotif.Text = "SMS avizace";
            ChkOptionsQDLSMSNotif.UseVisualStyleBackColor = true;
            //
            ChkOptionsQDLPhoneNotif.AutoSize = true;
            ChkOptionsQDLPhoneNotif.Location = new System.Drawing.Point(149, 63);
            ChkOptionsQDLPhoneNotif.Name = "ChkOptionsQDLPhoneNotif";
            ChkOptionsQDLPhoneNotif.Size = new System.Drawing.Size(122, 17);
            ChkOptionsQDLPhoneNotif.TabIndex = 124;
            ChkOptionsQDLPhoneNotif.Tag = "40";
            ChkOptionsQDLPhoneNotif.Text = "Telefonická avizace";
            ChkOptionsQDLPhoneNotif.UseVisualStyleBackColor = true;
            //
            groupBox30.Controls.Add(this.TxtOptionsQDLPickupDate);
            groupBox30.Controls.Add(this.label178);
            groupBox30.Location = new System.Drawing.Point(14, 103);
            groupBox30.Name = "groupBox30";
            groupBox30.Size = new System.Drawing.Size(219, 51);
            groupBox30.TabIndex = 64;
            groupBox30.TabStop = false;
            groupBox30.Text = "Vyzvednutí a doručení zásilky";
            //
            label178.AutoSize = true;
            label178.Location = new System.Drawing.Point(5, 24);
            label178.Name = "label178";
            label178.Size = new System.Drawing.Size(87, 13);
            label178.TabIndex = 53;
            label178.Text = "Vyzvednout dne:\r\n";
            //
            inpost.Controls.Add(this.ChkOptionsInPostVDLService);
            inpost.Controls.Add(this.ChkOptionsInPostDelInsurance);
            inpost.Controls.Add(this.ChkOptionsInPostSMSNotif);
            inpost.Controls.Add(this.ChkOptionsInPostEmailNotif);
            inpost.Location = new System.Drawing.Point(4, 22);
            inpost.Name = "inpost";
            inpost.Padding = new System.Windows.Forms.Padding(3);
            inpost.Size = new System.Drawing.Size(908, 309);
            inpost.TabIndex = 34;
            inpost.Text = "InPost";
            inpost.UseVisualStyleBackColor = true;
            //
            ChkOptionsInPostVDLService.AutoSize = true;
            ChkOptionsInPostVDLService.Location = new System.Drawing.Point(430, 38);
            ChkOptionsInPostVDLService.Name = "ChkOptionsInPostVDLService";
            ChkOptionsInPostVDLService.Size = new System.Drawing.Size(105, 17);
            ChkOptionsInPostVDLService.TabIndex = 131;
            ChkOptionsInPostVDLService.Tag = "40";
            ChkOptionsInPostVDLService.Text = "Dodací listy zpět";
            ChkOptionsInPostVDLService.UseVisualStyleBackColor = true;
            //
            ChkOptionsInPostDelInsurance.AutoSize = true;
            ChkOptionsInPostDelInsurance.Location = new System.Drawing.Point(320, 39);
            ChkOptionsInPostDelInsurance.Name = "ChkOptionsInPostDelInsurance";
            ChkOptionsInPostDelInsurance.Size = new System.Drawing.Size(79, 17);
            ChkOptionsInPostDelInsurance.TabIndex = 130;
            ChkOptionsInPostDelInsurance.Tag = "40";
            ChkOptionsInPostDelInsurance.Text = "Připojištění";
            ChkOptionsInPostDelInsurance.UseVisualStyleBackColor = true;
            //
            ChkOptionsInPostSMSNotif.AutoSize = true;
            ChkOptionsInPostSMSNotif.Location = new System.Drawing.Point(45, 39);
            ChkOptionsInPostSMSNotif.Name = "ChkOptionsInPostSMSNotif";
            ChkOptionsInPostSMSNotif.Size = new System.Drawing.Size(98, 17);
            ChkOptionsInPostSMSNotif.TabIndex = 129;
            ChkOptionsInPostSMSNotif.Tag = "40";
            ChkOptionsInPostSMSNotif.Text = "SMS notifikace";
            ChkOptionsInPostSMSNotif.UseVisualStyleBackColor = true;
            //
            ChkOptionsInPostEmailNotif.AutoSize = true;
            ChkOptionsInPostEmailNotif.Location = new System.Drawing.Point(172, 39);
            ChkOptionsInPostEmailNotif.Name = "ChkOptionsInPostEmailNotif";
            ChkOptionsInPostEmailNotif.Size = new System.Drawing.Size(121, 17);
            ChkOptionsInPostEmailNotif.TabIndex = 128;
            ChkOptionsInPostEmailNotif.Tag = "40";
            ChkOptionsInPostEmailNotif.Text = "E-mailová notifikace";
            ChkOptionsInPostEmailNotif.UseVisualStyleBackColor = true;
            //
            expedico.Controls.Add(this.ChkOptionsExpedicoReturnFinalCarrierId);
            expedico.Controls.Add(this.ChkOptionsExpedicoSMSNotif);
            expedico.Controls.Add(this.ChkOptionsExpedicoEmailNotif);
            expedico.Controls.Add(this.LblOptionsExpedicoHouseNumber);
            expedico.Controls.Add(this.TxtOptionsExpedicoHouseNumber);
            expedico.Location = new System.Drawing.Point(4, 22);
            expedico.Name = "expedico";
            expedico.Padding = new System.Windows.Forms.Padding(3);
            expedico.Size = new System.Drawing.Size(908, 309);
            expedico.TabIndex = 36;
            expedico.Text = "Expedico";
            expedico.UseVisualStyleBackColor = true;
            //
            ChkOptionsExpedicoSMSNotif.AutoSize = true;
            ChkOptionsExpedicoSMSNotif.Location = new System.Drawing.Point(45, 39);
            ChkOptionsExpedicoSMSNotif.Name = "ChkOptionsExpedicoSMSNotif";
            ChkOptionsExpedicoSMSNotif.Size = new System.Drawing.Size(98, 17);
            ChkOptionsExpedicoSMSNotif.TabIndex = 129;
            ChkOptionsExpedicoSMSNotif.Tag = "40";
            ChkOptionsExpedicoSMSNotif.Text = "SMS notifikace";
            ChkOptionsExpedicoSMSNotif.UseVisualStyleBackColor = true;
            //
            ChkOptionsExpedicoEmailNotif.AutoSize = true;
            ChkOptionsExpedicoEmailNotif.Location = new System.Drawing.Point(172, 39);
            ChkOptionsExpedicoEmailNotif.Name = "ChkOptionsExpedicoEmailNotif";
            ChkOptionsExpedicoEmailNotif.Size = new System.Drawing.Size(121, 17);
            ChkOptionsExpedicoEmailNotif.TabIndex = 128;
            ChkOptionsExpedicoEmailNotif.Tag = "40";
            ChkOptionsExpedicoEmailNotif.Text = "E-mailová notifikace";
            ChkOptionsExpedicoEmailNotif.UseVisualStyleBackColor = true;
            //
            LblOptionsExpedicoHouseNumber.AutoSize = true;
            LblOptionsExpedicoHouseNumber.Location = new System.Drawing.Point(45, 83);
            LblOptionsExpedicoHouseNumber.Name = "LblOptionsExpedicoHouseNumber";
            LblOptionsExpedicoHouseNumber.Size = new System.Drawing.Size(74, 13);
        }
    }
}
