namespace TalneZo
{
    public partial class BalikobotForm
    {
        /// <summary>
        /// Část InitializeComponent: vlastnosti formuláře, záložka O programu, záložka samostatných
        /// zásilek, záložka Cyrilor v systémech, kontextová menu, dialogy, background workery
        /// a dokončení rozvržení prvních kontejnerů.
        /// </summary>
        private void InitializeComponentPart14()
        {
            this.cyrilor = new System.Windows.Forms.TabPage();
            this.cyrilor.SuspendLayout();
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(11, 8);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(96, 13);
            this.label41.TabIndex = 71;
            this.label41.Text = "Verze programu:";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(113, 8);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(100, 13);
            this.lblVersion.TabIndex = 72;
            this.lblVersion.Text = "---";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(11, 27);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(30, 13);
            this.label40.TabIndex = 73;
            this.label40.Text = "Web:";
            this.label34.Text = "https://vendor.example/";
            // 
            // BtnCheckVersion
            // 
            this.BtnCheckVersion.UseVisualStyleBackColor = true;
            this.BtnCheckVersion.Click += new System.EventHandler(this.BtnCheckVersion_Click);
            this.BtnCheckVersion.Location = new System.Drawing.Point(10, 165);
            this.BtnCheckVersion.Name = "BtnCheckVersion";
            this.BtnCheckVersion.Size = new System.Drawing.Size(140, 23);
            this.BtnCheckVersion.TabIndex = 74;
            this.BtnCheckVersion.Text = "Zkontrolovat aktualizace";
            // 
            // lblVersion1
            // 
            this.lblVersion1.AutoSize = true;
            this.lblVersion1.Visible = false;
            this.lblVersion1.Location = new System.Drawing.Point(160, 170);
            this.lblVersion1.Name = "lblVersion1";
            this.lblVersion1.Size = new System.Drawing.Size(300, 13);
            this.lblVersion1.TabIndex = 75;
            this.lblVersion1.Text = "";
            // 
            // lblPopis
            // 
            this.lblPopis.Visible = false;
            this.lblPopis.Location = new System.Drawing.Point(160, 190);
            this.lblPopis.Name = "lblPopis";
            this.lblPopis.Size = new System.Drawing.Size(380, 120);
            this.lblPopis.TabIndex = 76;
            this.lblPopis.Text = "";
            // 
            // individual
            // 
            this.individual.Controls.Add(this.ChkIndividiShowNeodeslane);
            this.individual.Controls.Add(this.ChkIndividiShowOnlyWithoutDelivery);
            this.individual.Controls.Add(this.groupBox30);
            this.individual.Controls.Add(this.PanelIndividiSelectDbDir);
            this.individual.Controls.Add(this.groupBox33);
            this.individual.Controls.Add(this.ChkIndividiShowBezStitku);
            this.individual.Controls.Add(this.BtnIndividiSendToMainDatagrid);
            this.individual.Controls.Add(this.BtnIndividiSaveNew);
            this.individual.Controls.Add(this.BtnIndividiNew);
            this.individual.Controls.Add(this.BtnIndividiSave);
            this.individual.Controls.Add(this.GrpIndividi1);
            this.individual.Controls.Add(this.GrpIndividi2);
            this.individual.Controls.Add(this.dgvIndividiTable);
            this.individual.Location = new System.Drawing.Point(4, 22);
            this.individual.Name = "individual";
            this.individual.Padding = new System.Windows.Forms.Padding(3);
            this.individual.Size = new System.Drawing.Size(996, 635);
            this.individual.TabIndex = 5;
            this.individual.Text = "Samostatné zásilky";
            this.individual.UseVisualStyleBackColor = true;
            // 
            // PanelIndividiSelectDbDir
            // 
            this.PanelIndividiSelectDbDir.Controls.Add(this.label193);
            this.PanelIndividiSelectDbDir.Controls.Add(this.TxtInvividualDbDir);
            this.PanelIndividiSelectDbDir.Controls.Add(this.BtnSelectIndividualDbDir);
            this.PanelIndividiSelectDbDir.Controls.Add(this.LblIndividualDbName);
            this.PanelIndividiSelectDbDir.Location = new System.Drawing.Point(3, 3);
            this.PanelIndividiSelectDbDir.Name = "PanelIndividiSelectDbDir";
            this.PanelIndividiSelectDbDir.Size = new System.Drawing.Size(987, 30);
            this.PanelIndividiSelectDbDir.TabIndex = 0;
            // 
            // label193
            // 
            this.label193.AutoSize = true;
            this.label193.Location = new System.Drawing.Point(3, 9);
            this.label193.Name = "label193";
            this.label193.Size = new System.Drawing.Size(222, 13);
            this.label193.TabIndex = 0;
            this.label193.Text = "Adresář s daty samostatných zásilek:";
            // 
            // TxtInvividualDbDir
            // 
            this.TxtInvividualDbDir.ReadOnly = true;
            this.TxtInvividualDbDir.Location = new System.Drawing.Point(200, 5);
            this.TxtInvividualDbDir.Name = "TxtInvividualDbDir";
            this.TxtInvividualDbDir.Size = new System.Drawing.Size(480, 20);
            this.TxtInvividualDbDir.TabIndex = 1;
            // 
            // BtnSelectIndividualDbDir
            // 
            this.BtnSelectIndividualDbDir.UseVisualStyleBackColor = true;
            this.BtnSelectIndividualDbDir.Click += new System.EventHandler(this.BtnSelectIndividualDbDir_Click);
            this.BtnSelectIndividualDbDir.Location = new System.Drawing.Point(686, 4);
            this.BtnSelectIndividualDbDir.Name = "BtnSelectIndividualDbDir";
            this.BtnSelectIndividualDbDir.Size = new System.Drawing.Size(90, 23);
            this.BtnSelectIndividualDbDir.TabIndex = 2;
            this.BtnSelectIndividualDbDir.Text = "Vybrat...";
            // 
            // LblIndividualDbName
            // 
            this.LblIndividualDbName.AutoSize = true;
            this.LblIndividualDbName.Location = new System.Drawing.Point(784, 9);
            this.LblIndividualDbName.Name = "LblIndividualDbName";
            this.LblIndividualDbName.Size = new System.Drawing.Size(120, 13);
            this.LblIndividualDbName.TabIndex = 3;
            this.LblIndividualDbName.Text = "";
            // 
            // GrpIndividi1
            // 
            this.GrpIndividi1.Controls.Add(this.label196);
            this.GrpIndividi1.Controls.Add(this.CmbIndividiShipper);
            this.GrpIndividi1.Controls.Add(this.label197);
            this.GrpIndividi1.Controls.Add(this.CmbIndividiShipperService);
            this.GrpIndividi1.Controls.Add(this.label194);
            this.GrpIndividi1.Controls.Add(this.CmbIndividiBranch);
            this.GrpIndividi1.Controls.Add(this.label200);
            this.GrpIndividi1.Controls.Add(this.TxtIndividiNumber);
            this.GrpIndividi1.Controls.Add(this.label198);
            this.GrpIndividi1.Controls.Add(this.TxtIndividiVS);
            this.GrpIndividi1.Controls.Add(this.label199);
            this.GrpIndividi1.Controls.Add(this.TxtIndividiCodPrice);
            this.GrpIndividi1.Controls.Add(this.TxtIndividiCurrencies);
            this.GrpIndividi1.Controls.Add(this.label195);
            this.GrpIndividi1.Controls.Add(this.TxtIndividiPrice);
            this.GrpIndividi1.Controls.Add(this.label209);
            this.GrpIndividi1.Controls.Add(this.TxtIndividiText);
            this.GrpIndividi1.Controls.Add(this.label210);
            this.GrpIndividi1.Controls.Add(this.TxtIndividiDate);
            this.GrpIndividi1.Controls.Add(this.label211);
            this.GrpIndividi1.Location = new System.Drawing.Point(6, 36);
            this.GrpIndividi1.Name = "GrpIndividi1";
            this.GrpIndividi1.Size = new System.Drawing.Size(330, 248);
            this.GrpIndividi1.TabIndex = 1;
            this.GrpIndividi1.TabStop = false;
            this.GrpIndividi1.Text = "Zásilka";
            // 
            // label196
            // 
            this.label196.AutoSize = true;
            this.label196.Location = new System.Drawing.Point(6, 23);
            this.label196.Name = "label196";
            this.label196.Size = new System.Drawing.Size(60, 13);
            this.label196.TabIndex = 0;
            this.label196.Text = "Dopravce:";
            // 
            // CmbIndividiShipper
            // 
            this.CmbIndividiShipper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbIndividiShipper.FormattingEnabled = true;
            this.CmbIndividiShipper.Location = new System.Drawing.Point(100, 20);
            this.CmbIndividiShipper.Name = "CmbIndividiShipper";
            this.CmbIndividiShipper.Size = new System.Drawing.Size(220, 21);
            this.CmbIndividiShipper.TabIndex = 1;
            // 
            // label197
            // 
            this.label197.AutoSize = true;
            this.label197.Location = new System.Drawing.Point(6, 48);
            this.label197.Name = "label197";
            this.label197.Size = new System.Drawing.Size(48, 13);
            this.label197.TabIndex = 2;
            this.label197.Text = "Služba:";
            // 
            // CmbIndividiShipperService
            // 
            this.CmbIndividiShipperService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbIndividiShipperService.FormattingEnabled = true;
            this.CmbIndividiShipperService.Location = new System.Drawing.Point(100, 45);
            this.CmbIndividiShipperService.Name = "CmbIndividiShipperService";
            this.CmbIndividiShipperService.Size = new System.Drawing.Size(220, 21);
            this.CmbIndividiShipperService.TabIndex = 3;
            // 
            // label194
            // 
            this.label194.AutoSize = true;
            this.label194.Location = new System.Drawing.Point(6, 73);
            this.label194.Name = "label194";
            this.label194.Size = new System.Drawing.Size(54, 13);
            this.label194.TabIndex = 4;
            this.label194.Text = "Pobočka:";
            // 
            // CmbIndividiBranch
            // 
            this.CmbIndividiBranch.FormattingEnabled = true;
            this.CmbIndividiBranch.Location = new System.Drawing.Point(100, 70);
            this.CmbIndividiBranch.Name = "CmbIndividiBranch";
            this.CmbIndividiBranch.Size = new System.Drawing.Size(220, 21);
            this.CmbIndividiBranch.TabIndex = 5;
            // 
            // label200
            // 
            this.label200.AutoSize = true;
            this.label200.Location = new System.Drawing.Point(6, 98);
            this.label200.Name = "label200";
            this.label200.Size = new System.Drawing.Size(90, 13);
            this.label200.TabIndex = 6;
            this.label200.Text = "Číslo dokladu:";
            // 
            // TxtIndividiNumber
            // 
            this.TxtIndividiNumber.Location = new System.Drawing.Point(100, 95);
            this.TxtIndividiNumber.Name = "TxtIndividiNumber";
            this.TxtIndividiNumber.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiNumber.TabIndex = 7;
            // 
            // label198
            // 
            this.label198.AutoSize = true;
            this.label198.Location = new System.Drawing.Point(6, 123);
            this.label198.Name = "label198";
            this.label198.Size = new System.Drawing.Size(78, 13);
            this.label198.TabIndex = 8;
            this.label198.Text = "Var. symbol:";
            // 
            // TxtIndividiVS
            // 
            this.TxtIndividiVS.Location = new System.Drawing.Point(100, 120);
            this.TxtIndividiVS.Name = "TxtIndividiVS";
            this.TxtIndividiVS.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiVS.TabIndex = 9;
            // 
            // label199
            // 
            this.label199.AutoSize = true;
            this.label199.Location = new System.Drawing.Point(6, 148);
            this.label199.Name = "label199";
            this.label199.Size = new System.Drawing.Size(54, 13);
            this.label199.TabIndex = 10;
            this.label199.Text = "Dobírka:";
            // 
            // TxtIndividiCodPrice
            // 
            this.TxtIndividiCodPrice.DecimalPlaces = 2;
            this.TxtIndividiCodPrice.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.TxtIndividiCodPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtIndividiCodPrice.Location = new System.Drawing.Point(100, 145);
            this.TxtIndividiCodPrice.Name = "TxtIndividiCodPrice";
            this.TxtIndividiCodPrice.Size = new System.Drawing.Size(120, 20);
            this.TxtIndividiCodPrice.TabIndex = 11;
            // 
            // label195
            // 
            this.label195.AutoSize = true;
            this.label195.Location = new System.Drawing.Point(6, 173);
            this.label195.Name = "label195";
            this.label195.Size = new System.Drawing.Size(84, 13);
            this.label195.TabIndex = 12;
            this.label195.Text = "Cena zásilky:";
            // 
            // TxtIndividiPrice
            // 
            this.TxtIndividiPrice.DecimalPlaces = 2;
            this.TxtIndividiPrice.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.TxtIndividiPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TxtIndividiPrice.Location = new System.Drawing.Point(100, 170);
            this.TxtIndividiPrice.Name = "TxtIndividiPrice";
            this.TxtIndividiPrice.Size = new System.Drawing.Size(120, 20);
            this.TxtIndividiPrice.TabIndex = 13;
            // 
            // label209
            // 
            this.label209.AutoSize = true;
            this.label209.Location = new System.Drawing.Point(6, 198);
            this.label209.Name = "label209";
            this.label209.Size = new System.Drawing.Size(36, 13);
            this.label209.TabIndex = 14;
            this.label209.Text = "Text:";
            // 
            // TxtIndividiText
            // 
            this.TxtIndividiText.Location = new System.Drawing.Point(100, 195);
            this.TxtIndividiText.Name = "TxtIndividiText";
            this.TxtIndividiText.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiText.TabIndex = 15;
            // 
            // label210
            // 
            this.label210.AutoSize = true;
            this.label210.Location = new System.Drawing.Point(6, 223);
            this.label210.Name = "label210";
            this.label210.Size = new System.Drawing.Size(42, 13);
            this.label210.TabIndex = 16;
            this.label210.Text = "Datum:";
            // 
            // TxtIndividiDate
            // 
            this.TxtIndividiDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.TxtIndividiDate.Location = new System.Drawing.Point(100, 220);
            this.TxtIndividiDate.Name = "TxtIndividiDate";
            this.TxtIndividiDate.Size = new System.Drawing.Size(120, 20);
            this.TxtIndividiDate.TabIndex = 17;
            // 
            // TxtIndividiCurrencies
            // 
            this.TxtIndividiCurrencies.ReadOnly = true;
            this.TxtIndividiCurrencies.Location = new System.Drawing.Point(226, 145);
            this.TxtIndividiCurrencies.Name = "TxtIndividiCurrencies";
            this.TxtIndividiCurrencies.Size = new System.Drawing.Size(50, 20);
            this.TxtIndividiCurrencies.TabIndex = 18;
            // 
            // label211
            // 
            this.label211.AutoSize = true;
            this.label211.Location = new System.Drawing.Point(280, 148);
            this.label211.Name = "label211";
            this.label211.Size = new System.Drawing.Size(6, 13);
            this.label211.TabIndex = 19;
            this.label211.Text = "měna";
            // 
            // GrpIndividi2
            // 
            this.GrpIndividi2.Controls.Add(this.label201);
            this.GrpIndividi2.Controls.Add(this.TxtIndividiAddressName);
            this.GrpIndividi2.Controls.Add(this.label202);
            this.GrpIndividi2.Controls.Add(this.TxtIndividiAddressFirm);
            this.GrpIndividi2.Controls.Add(this.label203);
            this.GrpIndividi2.Controls.Add(this.TxtIndividiAddressStreet);
            this.GrpIndividi2.Controls.Add(this.label204);
            this.GrpIndividi2.Controls.Add(this.TxtIndividiAddressCity);
            this.GrpIndividi2.Controls.Add(this.label205);
            this.GrpIndividi2.Controls.Add(this.TxtIndividiAddressZIP);
            this.GrpIndividi2.Controls.Add(this.label206);
            this.GrpIndividi2.Controls.Add(this.TxtIndividiAddressCountry);
            this.GrpIndividi2.Controls.Add(this.label207);
            this.GrpIndividi2.Controls.Add(this.TxtIndividiAddressPhone);
            this.GrpIndividi2.Controls.Add(this.label208);
            this.GrpIndividi2.Controls.Add(this.TxtIndividiAddressMail);
            this.GrpIndividi2.Location = new System.Drawing.Point(342, 36);
            this.GrpIndividi2.Name = "GrpIndividi2";
            this.GrpIndividi2.Size = new System.Drawing.Size(330, 248);
            this.GrpIndividi2.TabIndex = 2;
            this.GrpIndividi2.TabStop = false;
            this.GrpIndividi2.Text = "Adresa příjemce";
            // 
            // label201
            // 
            this.label201.AutoSize = true;
            this.label201.Location = new System.Drawing.Point(6, 23);
            this.label201.Name = "label201";
            this.label201.Size = new System.Drawing.Size(42, 13);
            this.label201.TabIndex = 0;
            this.label201.Text = "Jméno:";
            // 
            // TxtIndividiAddressName
            // 
            this.TxtIndividiAddressName.Location = new System.Drawing.Point(100, 20);
            this.TxtIndividiAddressName.Name = "TxtIndividiAddressName";
            this.TxtIndividiAddressName.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiAddressName.TabIndex = 1;
            // 
            // label202
            // 
            this.label202.AutoSize = true;
            this.label202.Location = new System.Drawing.Point(6, 48);
            this.label202.Name = "label202";
            this.label202.Size = new System.Drawing.Size(42, 13);
            this.label202.TabIndex = 2;
            this.label202.Text = "Firma:";
            // 
            // TxtIndividiAddressFirm
            // 
            this.TxtIndividiAddressFirm.Location = new System.Drawing.Point(100, 45);
            this.TxtIndividiAddressFirm.Name = "TxtIndividiAddressFirm";
            this.TxtIndividiAddressFirm.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiAddressFirm.TabIndex = 3;
            // 
            // label203
            // 
            this.label203.AutoSize = true;
            this.label203.Location = new System.Drawing.Point(6, 73);
            this.label203.Name = "label203";
            this.label203.Size = new System.Drawing.Size(42, 13);
            this.label203.TabIndex = 4;
            this.label203.Text = "Ulice:";
            // 
            // TxtIndividiAddressStreet
            // 
            this.TxtIndividiAddressStreet.Location = new System.Drawing.Point(100, 70);
            this.TxtIndividiAddressStreet.Name = "TxtIndividiAddressStreet";
            this.TxtIndividiAddressStreet.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiAddressStreet.TabIndex = 5;
            // 
            // label204
            // 
            this.label204.AutoSize = true;
            this.label204.Location = new System.Drawing.Point(6, 98);
            this.label204.Name = "label204";
            this.label204.Size = new System.Drawing.Size(42, 13);
            this.label204.TabIndex = 6;
            this.label204.Text = "Město:";
            // 
            // TxtIndividiAddressCity
            // 
            this.TxtIndividiAddressCity.Location = new System.Drawing.Point(100, 95);
            this.TxtIndividiAddressCity.Name = "TxtIndividiAddressCity";
            this.TxtIndividiAddressCity.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiAddressCity.TabIndex = 7;
            // 
            // label205
            // 
            this.label205.AutoSize = true;
            this.label205.Location = new System.Drawing.Point(6, 123);
            this.label205.Name = "label205";
            this.label205.Size = new System.Drawing.Size(30, 13);
            this.label205.TabIndex = 8;
            this.label205.Text = "PSČ:";
            // 
            // TxtIndividiAddressZIP
            // 
            this.TxtIndividiAddressZIP.Location = new System.Drawing.Point(100, 120);
            this.TxtIndividiAddressZIP.Name = "TxtIndividiAddressZIP";
            this.TxtIndividiAddressZIP.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiAddressZIP.TabIndex = 9;
            // 
            // label206
            // 
            this.label206.AutoSize = true;
            this.label206.Location = new System.Drawing.Point(6, 148);
            this.label206.Name = "label206";
            this.label206.Size = new System.Drawing.Size(72, 13);
            this.label206.TabIndex = 10;
            this.label206.Text = "Země (ISO):";
            // 
            // TxtIndividiAddressCountry
            // 
            this.TxtIndividiAddressCountry.Leave += new System.EventHandler(this.TxtIndividiAddressCountry_Leave);
            this.TxtIndividiAddressCountry.Location = new System.Drawing.Point(100, 145);
            this.TxtIndividiAddressCountry.Name = "TxtIndividiAddressCountry";
            this.TxtIndividiAddressCountry.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiAddressCountry.TabIndex = 11;
            // 
            // label207
            // 
            this.label207.AutoSize = true;
            this.label207.Location = new System.Drawing.Point(6, 173);
            this.label207.Name = "label207";
            this.label207.Size = new System.Drawing.Size(54, 13);
            this.label207.TabIndex = 12;
            this.label207.Text = "Telefon:";
            // 
            // TxtIndividiAddressPhone
            // 
            this.TxtIndividiAddressPhone.Location = new System.Drawing.Point(100, 170);
            this.TxtIndividiAddressPhone.Name = "TxtIndividiAddressPhone";
            this.TxtIndividiAddressPhone.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiAddressPhone.TabIndex = 13;
            // 
            // label208
            // 
            this.label208.AutoSize = true;
            this.label208.Location = new System.Drawing.Point(6, 198);
            this.label208.Name = "label208";
            this.label208.Size = new System.Drawing.Size(48, 13);
            this.label208.TabIndex = 14;
            this.label208.Text = "E-mail:";
            // 
            // TxtIndividiAddressMail
            // 
            this.TxtIndividiAddressMail.Location = new System.Drawing.Point(100, 195);
            this.TxtIndividiAddressMail.Name = "TxtIndividiAddressMail";
            this.TxtIndividiAddressMail.Size = new System.Drawing.Size(220, 20);
            this.TxtIndividiAddressMail.TabIndex = 15;
            // 
            // groupBox33
            // 
            this.groupBox33.Controls.Add(this.label215);
            this.groupBox33.Controls.Add(this.TxtIndividiCreated);
            this.groupBox33.Controls.Add(this.label216);
            this.groupBox33.Controls.Add(this.TxtIndividiPackages);
            this.groupBox33.Controls.Add(this.label217);
            this.groupBox33.Controls.Add(this.TxtIndividiSvoz);
            this.groupBox33.Controls.Add(this.label218);
            this.groupBox33.Controls.Add(this.TxtIndividiStatus);
            this.groupBox33.Controls.Add(this.label222);
            this.groupBox33.Controls.Add(this.TxtIndividiDelivered);
            this.groupBox33.Controls.Add(this.LinkIndividiWeb);
            this.groupBox33.Location = new System.Drawing.Point(678, 36);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(312, 248);
            this.groupBox33.TabIndex = 3;
            this.groupBox33.TabStop = false;
            this.groupBox33.Text = "Stav zásilky";
            // 
            // label215
            // 
            this.label215.AutoSize = true;
            this.label215.Location = new System.Drawing.Point(6, 23);
            this.label215.Name = "label215";
            this.label215.Size = new System.Drawing.Size(66, 13);
            this.label215.TabIndex = 0;
            this.label215.Text = "Vytvořeno:";
            // 
            // TxtIndividiCreated
            // 
            this.TxtIndividiCreated.ReadOnly = true;
            this.TxtIndividiCreated.Location = new System.Drawing.Point(80, 20);
            this.TxtIndividiCreated.Name = "TxtIndividiCreated";
            this.TxtIndividiCreated.Size = new System.Drawing.Size(222, 20);
            this.TxtIndividiCreated.TabIndex = 1;
            // 
            // label216
            // 
            this.label216.AutoSize = true;
            this.label216.Location = new System.Drawing.Point(6, 48);
            this.label216.Name = "label216";
            this.label216.Size = new System.Drawing.Size(48, 13);
            this.label216.TabIndex = 2;
            this.label216.Text = "Balíky:";
            // 
            // TxtIndividiPackages
            // 
            this.TxtIndividiPackages.ReadOnly = true;
            this.TxtIndividiPackages.Location = new System.Drawing.Point(80, 45);
            this.TxtIndividiPackages.Name = "TxtIndividiPackages";
            this.TxtIndividiPackages.Size = new System.Drawing.Size(222, 20);
            this.TxtIndividiPackages.TabIndex = 3;
            // 
            // label217
            // 
            this.label217.AutoSize = true;
            this.label217.Location = new System.Drawing.Point(6, 73);
            this.label217.Name = "label217";
            this.label217.Size = new System.Drawing.Size(36, 13);
            this.label217.TabIndex = 4;
            this.label217.Text = "Svoz:";
            // 
            // TxtIndividiSvoz
            // 
            this.TxtIndividiSvoz.ReadOnly = true;
            this.TxtIndividiSvoz.Location = new System.Drawing.Point(80, 70);
            this.TxtIndividiSvoz.Name = "TxtIndividiSvoz";
            this.TxtIndividiSvoz.Size = new System.Drawing.Size(222, 20);
            this.TxtIndividiSvoz.TabIndex = 5;
            // 
            // label218
            // 
            this.label218.AutoSize = true;
            this.label218.Location = new System.Drawing.Point(6, 98);
            this.label218.Name = "label218";
            this.label218.Size = new System.Drawing.Size(36, 13);
            this.label218.TabIndex = 6;
            this.label218.Text = "Stav:";
            // 
            // TxtIndividiStatus
            // 
            this.TxtIndividiStatus.ReadOnly = true;
            this.TxtIndividiStatus.Location = new System.Drawing.Point(80, 95);
            this.TxtIndividiStatus.Name = "TxtIndividiStatus";
            this.TxtIndividiStatus.Size = new System.Drawing.Size(222, 20);
            this.TxtIndividiStatus.TabIndex = 7;
            // 
            // label222
            // 
            this.label222.AutoSize = true;
            this.label222.Location = new System.Drawing.Point(6, 123);
            this.label222.Name = "label222";
            this.label222.Size = new System.Drawing.Size(60, 13);
            this.label222.TabIndex = 8;
            this.label222.Text = "Doručeno:";
            // 
            // TxtIndividiDelivered
            // 
            this.TxtIndividiDelivered.ReadOnly = true;
            this.TxtIndividiDelivered.Location = new System.Drawing.Point(80, 120);
            this.TxtIndividiDelivered.Name = "TxtIndividiDelivered";
            this.TxtIndividiDelivered.Size = new System.Drawing.Size(222, 20);
            this.TxtIndividiDelivered.TabIndex = 9;
            // 
            // LinkIndividiWeb
            // 
            this.LinkIndividiWeb.AutoSize = true;
            this.LinkIndividiWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkIndividiWeb_LinkClicked);
            this.LinkIndividiWeb.Location = new System.Drawing.Point(6, 148);
            this.LinkIndividiWeb.Name = "LinkIndividiWeb";
            this.LinkIndividiWeb.Size = new System.Drawing.Size(296, 13);
            this.LinkIndividiWeb.TabIndex = 10;
            this.LinkIndividiWeb.Text = "Sledování zásilky na webu dopravce";
            // 
            // BtnIndividiNew
            // 
            this.BtnIndividiNew.UseVisualStyleBackColor = true;
            this.BtnIndividiNew.Click += new System.EventHandler(this.BtnIndividiNew_Click);
            this.BtnIndividiNew.Location = new System.Drawing.Point(6, 290);
            this.BtnIndividiNew.Name = "BtnIndividiNew";
            this.BtnIndividiNew.Size = new System.Drawing.Size(110, 23);
            this.BtnIndividiNew.TabIndex = 4;
            this.BtnIndividiNew.Text = "Nová zásilka";
            // 
            // BtnIndividiSave
            // 
            this.BtnIndividiSave.UseVisualStyleBackColor = true;
            this.BtnIndividiSave.Click += new System.EventHandler(this.BtnIndividiSave_Click);
            this.BtnIndividiSave.Location = new System.Drawing.Point(122, 290);
            this.BtnIndividiSave.Name = "BtnIndividiSave";
            this.BtnIndividiSave.Size = new System.Drawing.Size(110, 23);
            this.BtnIndividiSave.TabIndex = 5;
            this.BtnIndividiSave.Text = "Uložit změny";
            // 
            // BtnIndividiSaveNew
            // 
            this.BtnIndividiSaveNew.UseVisualStyleBackColor = true;
            this.BtnIndividiSaveNew.Click += new System.EventHandler(this.BtnIndividiSaveNew_Click);
            this.BtnIndividiSaveNew.Location = new System.Drawing.Point(238, 290);
            this.BtnIndividiSaveNew.Name = "BtnIndividiSaveNew";
            this.BtnIndividiSaveNew.Size = new System.Drawing.Size(130, 23);
            this.BtnIndividiSaveNew.TabIndex = 6;
            this.BtnIndividiSaveNew.Text = "Uložit jako novou";
            // 
            // BtnIndividiSendToMainDatagrid
            // 
            this.BtnIndividiSendToMainDatagrid.UseVisualStyleBackColor = true;
            this.BtnIndividiSendToMainDatagrid.Click += new System.EventHandler(this.BtnIndividiSendToMainDatagrid_Click);
            this.BtnIndividiSendToMainDatagrid.Location = new System.Drawing.Point(374, 290);
            this.BtnIndividiSendToMainDatagrid.Name = "BtnIndividiSendToMainDatagrid";
            this.BtnIndividiSendToMainDatagrid.Size = new System.Drawing.Size(220, 23);
            this.BtnIndividiSendToMainDatagrid.TabIndex = 7;
            this.BtnIndividiSendToMainDatagrid.Text = "Přenést zásilky do hlavní tabulky";
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.label212);
            this.groupBox30.Controls.Add(this.TxtIndividiFilterDateFrom);
            this.groupBox30.Controls.Add(this.label213);
            this.groupBox30.Controls.Add(this.TxtIndividiFilterDateTo);
            this.groupBox30.Controls.Add(this.label335);
            this.groupBox30.Controls.Add(this.TxtIndividiSearchText);
            this.groupBox30.Controls.Add(this.label336);
            this.groupBox30.Controls.Add(this.ChkIndividiSearchInNameFirm);
            this.groupBox30.Controls.Add(this.ChkIndividiSearchInAddress);
            this.groupBox30.Controls.Add(this.ChkIndividiSearchInPackageNr);
            this.groupBox30.Controls.Add(this.BtnIndividiGetByFilter);
            this.groupBox30.Location = new System.Drawing.Point(6, 318);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(984, 46);
            this.groupBox30.TabIndex = 8;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "Vyhledání zásilek";
            // 
            // label212
            // 
            this.label212.AutoSize = true;
            this.label212.Location = new System.Drawing.Point(6, 20);
            this.label212.Name = "label212";
            this.label212.Size = new System.Drawing.Size(24, 13);
            this.label212.TabIndex = 0;
            this.label212.Text = "Od:";
            // 
            // TxtIndividiFilterDateFrom
            // 
            this.TxtIndividiFilterDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.TxtIndividiFilterDateFrom.Location = new System.Drawing.Point(32, 17);
            this.TxtIndividiFilterDateFrom.Name = "TxtIndividiFilterDateFrom";
            this.TxtIndividiFilterDateFrom.Size = new System.Drawing.Size(95, 20);
            this.TxtIndividiFilterDateFrom.TabIndex = 1;
            // 
            // label213
            // 
            this.label213.AutoSize = true;
            this.label213.Location = new System.Drawing.Point(133, 20);
            this.label213.Name = "label213";
            this.label213.Size = new System.Drawing.Size(24, 13);
            this.label213.TabIndex = 2;
            this.label213.Text = "Do:";
            // 
            // TxtIndividiFilterDateTo
            // 
            this.TxtIndividiFilterDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.TxtIndividiFilterDateTo.Location = new System.Drawing.Point(159, 17);
            this.TxtIndividiFilterDateTo.Name = "TxtIndividiFilterDateTo";
            this.TxtIndividiFilterDateTo.Size = new System.Drawing.Size(95, 20);
            this.TxtIndividiFilterDateTo.TabIndex = 3;
            // 
            // label335
            // 
            this.label335.AutoSize = true;
            this.label335.Location = new System.Drawing.Point(262, 20);
            this.label335.Name = "label335";
            this.label335.Size = new System.Drawing.Size(36, 13);
            this.label335.TabIndex = 4;
            this.label335.Text = "Text:";
            // 
            // TxtIndividiSearchText
            // 
            this.TxtIndividiSearchText.Location = new System.Drawing.Point(296, 17);
            this.TxtIndividiSearchText.Name = "TxtIndividiSearchText";
            this.TxtIndividiSearchText.Size = new System.Drawing.Size(180, 20);
            this.TxtIndividiSearchText.TabIndex = 5;
            // 
            // label336
            // 
            this.label336.AutoSize = true;
            this.label336.Location = new System.Drawing.Point(484, 20);
            this.label336.Name = "label336";
            this.label336.Size = new System.Drawing.Size(60, 13);
            this.label336.TabIndex = 6;
            this.label336.Text = "Hledat v:";
            // 
            // ChkIndividiSearchInNameFirm
            // 
            this.ChkIndividiSearchInNameFirm.AutoSize = true;
            this.ChkIndividiSearchInNameFirm.Checked = true;
            this.ChkIndividiSearchInNameFirm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkIndividiSearchInNameFirm.Location = new System.Drawing.Point(540, 19);
            this.ChkIndividiSearchInNameFirm.Name = "ChkIndividiSearchInNameFirm";
            this.ChkIndividiSearchInNameFirm.Size = new System.Drawing.Size(110, 17);
            this.ChkIndividiSearchInNameFirm.TabIndex = 7;
            this.ChkIndividiSearchInNameFirm.Text = "jméno, firma";
            // 
            // ChkIndividiSearchInAddress
            // 
            this.ChkIndividiSearchInAddress.AutoSize = true;
            this.ChkIndividiSearchInAddress.Location = new System.Drawing.Point(650, 19);
            this.ChkIndividiSearchInAddress.Name = "ChkIndividiSearchInAddress";
            this.ChkIndividiSearchInAddress.Size = new System.Drawing.Size(70, 17);
            this.ChkIndividiSearchInAddress.TabIndex = 8;
            this.ChkIndividiSearchInAddress.Text = "adresa";
            // 
            // ChkIndividiSearchInPackageNr
            // 
            this.ChkIndividiSearchInPackageNr.AutoSize = true;
            this.ChkIndividiSearchInPackageNr.Location = new System.Drawing.Point(722, 19);
            this.ChkIndividiSearchInPackageNr.Name = "ChkIndividiSearchInPackageNr";
            this.ChkIndividiSearchInPackageNr.Size = new System.Drawing.Size(100, 17);
            this.ChkIndividiSearchInPackageNr.TabIndex = 9;
            this.ChkIndividiSearchInPackageNr.Text = "číslo balíku";
            // 
            // BtnIndividiGetByFilter
            // 
            this.BtnIndividiGetByFilter.UseVisualStyleBackColor = true;
            this.BtnIndividiGetByFilter.Click += new System.EventHandler(this.BtnIndividiGetByFilter_Click);
            this.BtnIndividiGetByFilter.Location = new System.Drawing.Point(880, 15);
            this.BtnIndividiGetByFilter.Name = "BtnIndividiGetByFilter";
            this.BtnIndividiGetByFilter.Size = new System.Drawing.Size(95, 23);
            this.BtnIndividiGetByFilter.TabIndex = 10;
            this.BtnIndividiGetByFilter.Text = "Načíst";
            // 
            // ChkIndividiShowBezStitku
            // 
            this.ChkIndividiShowBezStitku.AutoSize = true;
            this.ChkIndividiShowBezStitku.ThreeState = true;
            this.ChkIndividiShowBezStitku.CheckStateChanged += new System.EventHandler(this.ChkIndividiShowBezStitku_CheckStateChanged);
            this.ChkIndividiShowBezStitku.Location = new System.Drawing.Point(6, 370);
            this.ChkIndividiShowBezStitku.Name = "ChkIndividiShowBezStitku";
            this.ChkIndividiShowBezStitku.Size = new System.Drawing.Size(220, 17);
            this.ChkIndividiShowBezStitku.TabIndex = 9;
            this.ChkIndividiShowBezStitku.Text = "Zásilky se štítky i bez štítků";
            // 
            // ChkIndividiShowNeodeslane
            // 
            this.ChkIndividiShowNeodeslane.AutoSize = true;
            this.ChkIndividiShowNeodeslane.ThreeState = true;
            this.ChkIndividiShowNeodeslane.CheckStateChanged += new System.EventHandler(this.ChkIndividiShowNeodeslane_CheckStateChanged);
            this.ChkIndividiShowNeodeslane.Location = new System.Drawing.Point(250, 370);
            this.ChkIndividiShowNeodeslane.Name = "ChkIndividiShowNeodeslane";
            this.ChkIndividiShowNeodeslane.Size = new System.Drawing.Size(260, 17);
            this.ChkIndividiShowNeodeslane.TabIndex = 10;
            this.ChkIndividiShowNeodeslane.Text = "Zobrazuji neodeslané i odeslané zásilky";
            // 
            // ChkIndividiShowOnlyWithoutDelivery
            // 
            this.ChkIndividiShowOnlyWithoutDelivery.AutoSize = true;
            this.ChkIndividiShowOnlyWithoutDelivery.ThreeState = true;
            this.ChkIndividiShowOnlyWithoutDelivery.CheckStateChanged += new System.EventHandler(this.ChkIndividiShowOnlyWithoutDelivery_CheckStateChanged);
            this.ChkIndividiShowOnlyWithoutDelivery.Location = new System.Drawing.Point(530, 370);
            this.ChkIndividiShowOnlyWithoutDelivery.Name = "ChkIndividiShowOnlyWithoutDelivery";
            this.ChkIndividiShowOnlyWithoutDelivery.Size = new System.Drawing.Size(260, 17);
            this.ChkIndividiShowOnlyWithoutDelivery.TabIndex = 11;
            this.ChkIndividiShowOnlyWithoutDelivery.Text = "Zobrazuji nedoručené i doručené zásilky";
            // 
            // dgvIndividiTable
            // 
            this.dgvIndividiTable.AllowUserToAddRows = false;
            this.dgvIndividiTable.AllowUserToDeleteRows = false;
            this.dgvIndividiTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvIndividiTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIndividiTable.RowHeadersVisible = false;
            this.dgvIndividiTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIndividiTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIndividiTable_CellClick);
            this.dgvIndividiTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIndividiTable_CellValueChanged);
            this.dgvIndividiTable.Location = new System.Drawing.Point(3, 392);
            this.dgvIndividiTable.Name = "dgvIndividiTable";
            this.dgvIndividiTable.Size = new System.Drawing.Size(987, 240);
            this.dgvIndividiTable.TabIndex = 12;
            // 
            // cyrilor
            // 
            this.TabControlSystems.Controls.Add(this.cyrilor);
            this.cyrilor.Controls.Add(this.label288);
            this.cyrilor.Controls.Add(this.TxtCyrilorAPIServer);
            this.cyrilor.Controls.Add(this.label139);
            this.cyrilor.Controls.Add(this.TxtCyrilorAPIUser);
            this.cyrilor.Controls.Add(this.label137);
            this.cyrilor.Controls.Add(this.TxtCyrilorAPIPass);
            this.cyrilor.Controls.Add(this.label38);
            this.cyrilor.Controls.Add(this.TxtCyrilorDbName);
            this.cyrilor.Controls.Add(this.BtnCyrilorCheckConnection);
            this.cyrilor.Controls.Add(this.panel14);
            this.cyrilor.Controls.Add(this.ChkCyrilorUseDatesInterval);
            this.cyrilor.Controls.Add(this.CmbCyrilorDatesInterval);
            this.cyrilor.Controls.Add(this.label110);
            this.cyrilor.Controls.Add(this.label293);
            this.cyrilor.Location = new System.Drawing.Point(4, 22);
            this.cyrilor.Name = "cyrilor";
            this.cyrilor.Padding = new System.Windows.Forms.Padding(3);
            this.cyrilor.Size = new System.Drawing.Size(968, 461);
            this.cyrilor.TabIndex = 9;
            this.cyrilor.Text = "Cyrilor";
            this.cyrilor.UseVisualStyleBackColor = true;
            // 
            // label288
            // 
            this.label288.AutoSize = true;
            this.label288.Location = new System.Drawing.Point(10, 18);
            this.label288.Name = "label288";
            this.label288.Size = new System.Drawing.Size(120, 13);
            this.label288.TabIndex = 0;
            this.label288.Text = "Adresa API serveru:";
            // 
            // TxtCyrilorAPIServer
            // 
            this.TxtCyrilorAPIServer.Location = new System.Drawing.Point(140, 15);
            this.TxtCyrilorAPIServer.Name = "TxtCyrilorAPIServer";
            this.TxtCyrilorAPIServer.Size = new System.Drawing.Size(300, 20);
            this.TxtCyrilorAPIServer.TabIndex = 1;
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Location = new System.Drawing.Point(10, 44);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(84, 13);
            this.label139.TabIndex = 2;
            this.label139.Text = "Uživatel API:";
            // 
            // TxtCyrilorAPIUser
            // 
            this.TxtCyrilorAPIUser.Location = new System.Drawing.Point(140, 41);
            this.TxtCyrilorAPIUser.Name = "TxtCyrilorAPIUser";
            this.TxtCyrilorAPIUser.Size = new System.Drawing.Size(300, 20);
            this.TxtCyrilorAPIUser.TabIndex = 3;
            // 
            // label137
            // 
            this.label137.AutoSize = true;
            this.label137.Location = new System.Drawing.Point(10, 70);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(66, 13);
            this.label137.TabIndex = 4;
            this.label137.Text = "Heslo API:";
            // 
            // TxtCyrilorAPIPass
            // 
            this.TxtCyrilorAPIPass.UseSystemPasswordChar = true;
            this.TxtCyrilorAPIPass.Location = new System.Drawing.Point(140, 67);
            this.TxtCyrilorAPIPass.Name = "TxtCyrilorAPIPass";
            this.TxtCyrilorAPIPass.Size = new System.Drawing.Size(300, 20);
            this.TxtCyrilorAPIPass.TabIndex = 5;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(10, 96);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(96, 13);
            this.label38.TabIndex = 6;
            this.label38.Text = "Název databáze:";
            // 
            // TxtCyrilorDbName
            // 
            this.TxtCyrilorDbName.Location = new System.Drawing.Point(140, 93);
            this.TxtCyrilorDbName.Name = "TxtCyrilorDbName";
            this.TxtCyrilorDbName.Size = new System.Drawing.Size(300, 20);
            this.TxtCyrilorDbName.TabIndex = 7;
            // 
            // BtnCyrilorCheckConnection
            // 
            this.BtnCyrilorCheckConnection.UseVisualStyleBackColor = true;
            this.BtnCyrilorCheckConnection.Click += new System.EventHandler(this.BtnCyrilorCheckConnection_Click);
            this.BtnCyrilorCheckConnection.Location = new System.Drawing.Point(140, 119);
            this.BtnCyrilorCheckConnection.Name = "BtnCyrilorCheckConnection";
            this.BtnCyrilorCheckConnection.Size = new System.Drawing.Size(150, 23);
            this.BtnCyrilorCheckConnection.TabIndex = 8;
            this.BtnCyrilorCheckConnection.Text = "Otestovat spojení";
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.label289);
            this.panel14.Controls.Add(this.TxtCyrilorCisRadaPrefix);
            this.panel14.Location = new System.Drawing.Point(6, 152);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(440, 28);
            this.panel14.TabIndex = 9;
            // 
            // label289
            // 
            this.label289.AutoSize = true;
            this.label289.Location = new System.Drawing.Point(4, 7);
            this.label289.Name = "label289";
            this.label289.Size = new System.Drawing.Size(126, 13);
            this.label289.TabIndex = 0;
            this.label289.Text = "Prefix číselné řady:";
            // 
            // TxtCyrilorCisRadaPrefix
            // 
            this.TxtCyrilorCisRadaPrefix.Location = new System.Drawing.Point(134, 4);
            this.TxtCyrilorCisRadaPrefix.Name = "TxtCyrilorCisRadaPrefix";
            this.TxtCyrilorCisRadaPrefix.Size = new System.Drawing.Size(120, 20);
            this.TxtCyrilorCisRadaPrefix.TabIndex = 1;
            // 
            // ChkCyrilorUseDatesInterval
            // 
            this.ChkCyrilorUseDatesInterval.AutoSize = true;
            this.ChkCyrilorUseDatesInterval.CheckedChanged += new System.EventHandler(this.ChkCyrilorUseDatesInterval_CheckedChanged);
            this.ChkCyrilorUseDatesInterval.Location = new System.Drawing.Point(10, 188);
            this.ChkCyrilorUseDatesInterval.Name = "ChkCyrilorUseDatesInterval";
            this.ChkCyrilorUseDatesInterval.Size = new System.Drawing.Size(170, 17);
            this.ChkCyrilorUseDatesInterval.TabIndex = 10;
            this.ChkCyrilorUseDatesInterval.Text = "Načítat doklady za období:";
            // 
            // CmbCyrilorDatesInterval
            // 
            this.CmbCyrilorDatesInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbCyrilorDatesInterval.Enabled = false;
            this.CmbCyrilorDatesInterval.FormattingEnabled = true;
            this.CmbCyrilorDatesInterval.SelectedIndexChanged += new System.EventHandler(this.CmbCyrilorDatesInterval_SelectedIndexChanged);
            this.CmbCyrilorDatesInterval.Location = new System.Drawing.Point(190, 186);
            this.CmbCyrilorDatesInterval.Name = "CmbCyrilorDatesInterval";
            this.CmbCyrilorDatesInterval.Size = new System.Drawing.Size(150, 21);
            this.CmbCyrilorDatesInterval.TabIndex = 11;
            // 
            // label110
            // 
            this.label110.AutoSize = true;
            this.label110.Location = new System.Drawing.Point(346, 189);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(192, 13);
            this.label110.TabIndex = 12;
            this.label110.Text = "(interval při načítání dokladů)";
            // 
            // label293
            // 
            this.label293.AutoSize = true;
            this.label293.Location = new System.Drawing.Point(10, 216);
            this.label293.Name = "label293";
            this.label293.Size = new System.Drawing.Size(426, 13);
            this.label293.TabIndex = 13;
            this.label293.Text = "Po změně údajů ověřte spojení tlačítkem Otestovat spojení.";
            // 
            // ContextMenuStripOtherActions
            // 
            this.ContextMenuStripOtherActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsmOthersSpojeneZasilky,
            this.toolStripSeparator3,
            this.TsmOthersPrimaryDokladPrint,
            this.TsmOthersExcelExport});
            this.ContextMenuStripOtherActions.Name = "ContextMenuStripOtherActions";
            this.ContextMenuStripOtherActions.Size = new System.Drawing.Size(230, 76);
            // 
            // TsmOthersSpojeneZasilky
            // 
            this.TsmOthersSpojeneZasilky.Name = "TsmOthersSpojeneZasilky";
            this.TsmOthersSpojeneZasilky.Size = new System.Drawing.Size(229, 22);
            this.TsmOthersSpojeneZasilky.Text = "Přehled spojených zásilek";
            this.TsmOthersSpojeneZasilky.Click += new System.EventHandler(this.TsmOthersSpojeneZasilky_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(226, 6);
            // 
            // TsmOthersPrimaryDokladPrint
            // 
            this.TsmOthersPrimaryDokladPrint.Name = "TsmOthersPrimaryDokladPrint";
            this.TsmOthersPrimaryDokladPrint.Size = new System.Drawing.Size(229, 22);
            this.TsmOthersPrimaryDokladPrint.Text = "Tisk primárních dokladů";
            this.TsmOthersPrimaryDokladPrint.Click += new System.EventHandler(this.BtnPrintDoklady_Click);
            // 
            // TsmOthersExcelExport
            // 
            this.TsmOthersExcelExport.Name = "TsmOthersExcelExport";
            this.TsmOthersExcelExport.Size = new System.Drawing.Size(229, 22);
            this.TsmOthersExcelExport.Text = "Export tabulky do Excelu / CSV";
            this.TsmOthersExcelExport.Click += new System.EventHandler(this.BtnExportXls_Click);
            // 
            // ContextMenuStripTableActions
            // 
            this.ContextMenuStripTableActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsmSmazatData,
            this.TsmVycistitTabulku,
            this.TsmObnovitTabulku});
            this.ContextMenuStripTableActions.Name = "ContextMenuStripTableActions";
            this.ContextMenuStripTableActions.Size = new System.Drawing.Size(230, 70);
            // 
            // TsmSmazatData
            // 
            this.TsmSmazatData.Name = "TsmSmazatData";
            this.TsmSmazatData.Size = new System.Drawing.Size(229, 22);
            this.TsmSmazatData.Text = "Smazat data označených zásilek";
            this.TsmSmazatData.Click += new System.EventHandler(this.BtnDeleteRecords_Click);
            // 
            // TsmVycistitTabulku
            // 
            this.TsmVycistitTabulku.Name = "TsmVycistitTabulku";
            this.TsmVycistitTabulku.Size = new System.Drawing.Size(229, 22);
            this.TsmVycistitTabulku.Text = "Vyčistit tabulku";
            this.TsmVycistitTabulku.Click += new System.EventHandler(this.BtnClearGrid_Click);
            // 
            // TsmObnovitTabulku
            // 
            this.TsmObnovitTabulku.Name = "TsmObnovitTabulku";
            this.TsmObnovitTabulku.Size = new System.Drawing.Size(229, 22);
            this.TsmObnovitTabulku.Text = "Obnovit poslední tabulku";
            this.TsmObnovitTabulku.Click += new System.EventHandler(this.BtnRestoreGrid_Click);
            // 
            // ContextMenuStripSpojeneZasilky
            // 
            this.ContextMenuStripSpojeneZasilky.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsmAggregAddNew,
            this.TmsAggregAddExisting,
            this.TsmAggregRemove});
            this.ContextMenuStripSpojeneZasilky.Name = "ContextMenuStripSpojeneZasilky";
            this.ContextMenuStripSpojeneZasilky.Size = new System.Drawing.Size(250, 70);
            // 
            // TsmAggregAddNew
            // 
            this.TsmAggregAddNew.Name = "TsmAggregAddNew";
            this.TsmAggregAddNew.Size = new System.Drawing.Size(249, 22);
            this.TsmAggregAddNew.Text = "Vytvořit novou spojenou zásilku";
            this.TsmAggregAddNew.Click += new System.EventHandler(this.TsmAggregAddNew_Click);
            // 
            // TmsAggregAddExisting
            // 
            this.TmsAggregAddExisting.Name = "TmsAggregAddExisting";
            this.TmsAggregAddExisting.Size = new System.Drawing.Size(249, 22);
            this.TmsAggregAddExisting.Text = "Přidat ke spojené zásilce";
            // 
            // TsmAggregRemove
            // 
            this.TsmAggregRemove.Name = "TsmAggregRemove";
            this.TsmAggregRemove.Size = new System.Drawing.Size(249, 22);
            this.TsmAggregRemove.Text = "Odebrat ze spojené zásilky";
            this.TsmAggregRemove.Click += new System.EventHandler(this.TsmAggregRemove_Click);
            // 
            // contextMenuStripMobilniId
            // 
            this.contextMenuStripMobilniId.Name = "contextMenuStripMobilniId";
            this.contextMenuStripMobilniId.Size = new System.Drawing.Size(130, 26);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 20000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xlsx";
            this.saveFileDialog1.FileName = "zasilky";
            this.saveFileDialog1.Filter = "Excel (*.xlsx)|*.xlsx|CSV (*.csv)|*.csv";
            this.saveFileDialog1.Title = "Export tabulky";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Filter = "Všechny soubory (*.*)|*.*";
            // 
            // openFileDialogPohodaMDB
            // 
            this.openFileDialogPohodaMDB.FileName = "";
            this.openFileDialogPohodaMDB.Filter = "Databáze Pohody (*.mdb)|*.mdb|Všechny soubory (*.*)|*.*";
            this.openFileDialogPohodaMDB.Title = "Vyberte databázi Pohody";
            // 
            // openFileDialogCSV
            // 
            this.openFileDialogCSV.FileName = "";
            this.openFileDialogCSV.Filter = "CSV (*.csv)|*.csv|Textové soubory (*.txt)|*.txt|Všechny soubory (*.*)|*.*";
            this.openFileDialogCSV.Title = "Vyberte CSV soubor s doklady";
            // 
            // SettingsSaveFileDialog
            // 
            this.SettingsSaveFileDialog.DefaultExt = "db";
            this.SettingsSaveFileDialog.FileName = "nastaveni";
            this.SettingsSaveFileDialog.Filter = "Nastavení (*.db)|*.db|Všechny soubory (*.*)|*.*";
            this.SettingsSaveFileDialog.Title = "Uložit nastavení do souboru";
            // 
            // SettingsOpenFileDialog
            // 
            this.SettingsOpenFileDialog.FileName = "";
            this.SettingsOpenFileDialog.Filter = "Nastavení (*.db)|*.db|Všechny soubory (*.*)|*.*";
            this.SettingsOpenFileDialog.Title = "Načíst nastavení ze souboru";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // backgroundWorkerCheckUpdates
            // 
            this.backgroundWorkerCheckUpdates.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCheckUpdates_DoWork);
            // 
            // SerialScaleSendRequestBackgroundWorker
            // 
            this.SerialScaleSendRequestBackgroundWorker.WorkerSupportsCancellation = true;
            this.SerialScaleSendRequestBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SerialScaleSendRequestBackgroundWorker_DoWork);
            // 
            // DatafilesBackupBackgroundWorker
            // 
            this.DatafilesBackupBackgroundWorker.WorkerSupportsCancellation = true;
            this.DatafilesBackupBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DatafilesBackupBackgroundWorker_DoWork);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Kód";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Název";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Kód";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Název";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Kód";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Název";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // BalikobotForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 661);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "BalikobotForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Balíkobot";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormClosingHandler);
            this.Load += new System.EventHandler(this.BalikobotForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BalikobotForm_KeyDown);
            this.cyrilor.ResumeLayout(false);
            this.cyrilor.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.balikobot.ResumeLayout(false);
            this.balikobot.PerformLayout();
            this.PanelCSV.ResumeLayout(false);
            this.PanelCSV.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.PanelMoneyS4.ResumeLayout(false);
            this.PanelMoneyS4.PerformLayout();
            this.PanelMoneyS4NewPanelFa.ResumeLayout(false);
            this.PanelMoneyS4NewPanelFa.PerformLayout();
            this.PanelMoneyS4NewPanelObj.ResumeLayout(false);
            this.PanelMoneyS4NewPanelObj.PerformLayout();
            this.PanelMoneyS3.ResumeLayout(false);
            this.PanelMoneyS3.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.PanelBaseLinker.ResumeLayout(false);
            this.PanelBaseLinker.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.PanelUpgates.ResumeLayout(false);
            this.PanelUpgates.PerformLayout();
            this.panelUpgatesLoad.ResumeLayout(false);
            this.panelUpgatesLoad.PerformLayout();
            this.PanelCyrilor.ResumeLayout(false);
            this.PanelCyrilor.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.TabLoading.ResumeLayout(false);
            this.tab_load_doklady.ResumeLayout(false);
            this.tab_load_doklady.PerformLayout();
            this.PanelFaktury.ResumeLayout(false);
            this.PanelFaktury.PerformLayout();
            this.PanelObjednavky.ResumeLayout(false);
            this.PanelObjednavky.PerformLayout();
            this.PanelVydejky.ResumeLayout(false);
            this.PanelVydejky.PerformLayout();
            this.tab_load_stitky.ResumeLayout(false);
            this.tab_load_stitky.PerformLayout();
            this.PanelWeby24.ResumeLayout(false);
            this.PanelWeby24.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.PanelShoptet.ResumeLayout(false);
            this.PanelShoptet.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.PanelFlexiBee.ResumeLayout(false);
            this.PanelFlexiBee.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.PanelFlexiBeeOrders.ResumeLayout(false);
            this.PanelFlexiBeeOrders.PerformLayout();
            this.PanelRetailys.ResumeLayout(false);
            this.PanelRetailys.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridTable)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.datadr.ResumeLayout(false);
            this.datadr.PerformLayout();
            this.groupBox52.ResumeLayout(false);
            this.groupBox52.PerformLayout();
            this.groupBox51.ResumeLayout(false);
            this.groupBox51.PerformLayout();
            this.groupBox47.ResumeLayout(false);
            this.groupBox47.PerformLayout();
            this.groupBox44.ResumeLayout(false);
            this.groupBox44.PerformLayout();
            this.PanelDatafilesBackup.ResumeLayout(false);
            this.PanelDatafilesBackup.PerformLayout();
            this.pohoda.ResumeLayout(false);
            this.pohoda.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPohodaPass)).EndInit();
            this.groupBox28.ResumeLayout(false);
            this.groupBox28.PerformLayout();
            this.groupBox61.ResumeLayout(false);
            this.groupBox61.PerformLayout();
            this.PanelPohodaCisRadaPrefix.ResumeLayout(false);
            this.PanelPohodaCisRadaPrefix.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.PanelPohodaSQL.ResumeLayout(false);
            this.PanelPohodaSQL.PerformLayout();
        }
    }
}
