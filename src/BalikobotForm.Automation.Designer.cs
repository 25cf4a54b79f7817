using System.Windows.Forms;
namespace TalneZo {
    partial class BalikobotForm {
        #region Kód generovaný Návrhářem systému Windows Form

        /// <summary>
        /// Metoda vyžadovaná pro Designer - neupravujte
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponentPart9()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalikobotForm));
            this.ChkPohodaFaZObjMakeVSFromCisloObj.Size = new System.Drawing.Size(306, 17);
            this.ChkPohodaFaZObjMakeVSFromCisloObj.TabIndex = 64;
            this.ChkPohodaFaZObjMakeVSFromCisloObj.Text = "Jako variabilní symbol na faktuře nastavit číslo objednávky";
            this.toolTip1.SetToolTip(this.ChkPohodaFaZObjMakeVSFromCisloObj, "Zaškrtněte, pokud chcete jako variabilní symbol na faktuře nastavit číslo objedná" +
        "vky v Pohodě.");
            this.ChkPohodaFaZObjMakeVSFromCisloObj.UseVisualStyleBackColor = true;
            this.ChkPohodaFaZObjMakeVSFromCisloObj.CheckedChanged += new System.EventHandler(this.ChkPohodaFaZObjMakeVSFromCisloObj_CheckedChanged);
            // 
            // ChkPohodaFaZObjMakeVSFromNumberOrder
            // 
            this.ChkPohodaFaZObjMakeVSFromNumberOrder.AutoSize = true;
            this.ChkPohodaFaZObjMakeVSFromNumberOrder.Location = new System.Drawing.Point(413, 28);
            this.ChkPohodaFaZObjMakeVSFromNumberOrder.Name = "ChkPohodaFaZObjMakeVSFromNumberOrder";
            this.ChkPohodaFaZObjMakeVSFromNumberOrder.Size = new System.Drawing.Size(406, 17);
            this.ChkPohodaFaZObjMakeVSFromNumberOrder.TabIndex = 63;
            this.ChkPohodaFaZObjMakeVSFromNumberOrder.Text = "Jako variabilní symbol na faktuře nastavit hodnotu z pole Doklad na objednávce";
            this.toolTip1.SetToolTip(this.ChkPohodaFaZObjMakeVSFromNumberOrder, "Zaškrtněte, pokud chcete jako variabilní symbol na faktuře nastavit hodnotu z pol" +
        "e Doklad na objednávce.");
            this.ChkPohodaFaZObjMakeVSFromNumberOrder.UseVisualStyleBackColor = true;
            this.ChkPohodaFaZObjMakeVSFromNumberOrder.CheckedChanged += new System.EventHandler(this.ChkPohodaFaZObjMakeVSFromNumberOrder_CheckedChanged);
            // 
            // label223
            // 
            this.label223.AutoSize = true;
            this.label223.Location = new System.Drawing.Point(9, 46);
            this.label223.Name = "label223";
            this.label223.Size = new System.Drawing.Size(121, 13);
            this.label223.TabIndex = 61;
            this.label223.Text = "Výchozí text na faktuře:";
            // 
            // TxtPohodaFaZObjFaText
            // 
            this.TxtPohodaFaZObjFaText.Location = new System.Drawing.Point(132, 43);
            this.TxtPohodaFaZObjFaText.Name = "TxtPohodaFaZObjFaText";
            this.TxtPohodaFaZObjFaText.Size = new System.Drawing.Size(245, 20);
            this.TxtPohodaFaZObjFaText.TabIndex = 62;
            this.toolTip1.SetToolTip(this.TxtPohodaFaZObjFaText, "Tento text bude uveden na vytvořené vydané faktuře. Pokud nevyplníte, nastaví se " +
        "text převzatý z přijaté objednávky.");
            // 
            // ChkPohodaFaZObjMailFaktury
            // 
            this.ChkPohodaFaZObjMailFaktury.AutoSize = true;
            this.ChkPohodaFaZObjMailFaktury.Location = new System.Drawing.Point(665, 4);
            this.ChkPohodaFaZObjMailFaktury.Name = "ChkPohodaFaZObjMailFaktury";
            this.ChkPohodaFaZObjMailFaktury.Size = new System.Drawing.Size(224, 17);
            this.ChkPohodaFaZObjMailFaktury.TabIndex = 60;
            this.ChkPohodaFaZObjMailFaktury.Text = "Vytvořenou fakturu chci přiložit do e-mailu";
            this.toolTip1.SetToolTip(this.ChkPohodaFaZObjMailFaktury, "Zaškrtněte, pokud chcete vytvořenou fakturu z Pohody přiložit do e-mailu odesílan" +
        "ého klientovi.");
            this.ChkPohodaFaZObjMailFaktury.UseVisualStyleBackColor = true;
            // 
            // ChkPohodaFaZObjTiskFaktury
            // 
            this.ChkPohodaFaZObjTiskFaktury.AutoSize = true;
            this.ChkPohodaFaZObjTiskFaktury.Location = new System.Drawing.Point(413, 4);
            this.ChkPohodaFaZObjTiskFaktury.Name = "ChkPohodaFaZObjTiskFaktury";
            this.ChkPohodaFaZObjTiskFaktury.Size = new System.Drawing.Size(227, 17);
            this.ChkPohodaFaZObjTiskFaktury.TabIndex = 59;
            this.ChkPohodaFaZObjTiskFaktury.Text = "Vytvořenou fakturu chci rovnou vytisknout";
            this.toolTip1.SetToolTip(this.ChkPohodaFaZObjTiskFaktury, "Zaškrtněte, pokud chcete vytvořenou fakturu z Pohody rovnou vytisknout.");
            this.ChkPohodaFaZObjTiskFaktury.UseVisualStyleBackColor = true;
            // 
            // label221
            // 
            this.label221.AutoSize = true;
            this.label221.Location = new System.Drawing.Point(202, 12);
            this.label221.Name = "label221";
            this.label221.Size = new System.Drawing.Size(117, 13);
            this.label221.TabIndex = 57;
            this.label221.Text = "Výchozí členění DPH: ";
            // 
            // TxtPohodaFaZObjDefaultCleneniDPH
            // 
            this.TxtPohodaFaZObjDefaultCleneniDPH.Location = new System.Drawing.Point(320, 9);
            this.TxtPohodaFaZObjDefaultCleneniDPH.Name = "TxtPohodaFaZObjDefaultCleneniDPH";
            this.TxtPohodaFaZObjDefaultCleneniDPH.Size = new System.Drawing.Size(57, 20);
            this.TxtPohodaFaZObjDefaultCleneniDPH.TabIndex = 58;
            this.toolTip1.SetToolTip(this.TxtPohodaFaZObjDefaultCleneniDPH, "Toto členění DPH bude nastavena k vytvořené vydané faktuře. Pokud nevyplníte, nas" +
        "taví se členění DPH automaticky dle nastavení v Pohodě.\r\n");
            // 
            // label220
            // 
            this.label220.AutoSize = true;
            this.label220.Location = new System.Drawing.Point(9, 12);
            this.label220.Name = "label220";
            this.label220.Size = new System.Drawing.Size(116, 13);
            this.label220.TabIndex = 55;
            this.label220.Text = "Výchozí předkontace: ";
            // 
            // TxtPohodaFaZObjDefaultPredkontace
            // 
            this.TxtPohodaFaZObjDefaultPredkontace.Location = new System.Drawing.Point(132, 9);
            this.TxtPohodaFaZObjDefaultPredkontace.Name = "TxtPohodaFaZObjDefaultPredkontace";
            this.TxtPohodaFaZObjDefaultPredkontace.Size = new System.Drawing.Size(57, 20);
            this.TxtPohodaFaZObjDefaultPredkontace.TabIndex = 56;
            this.toolTip1.SetToolTip(this.TxtPohodaFaZObjDefaultPredkontace, "Tato předkontace bude nastavena k vytvořené vydané faktuře. Pokud nevyplníte, na" +
        "staví se předkontace automaticky dle nastavení v Pohodě.");
            // 
            // ChkPohodaFaZObj
            // 
            this.ChkPohodaFaZObj.AutoSize = true;
            this.ChkPohodaFaZObj.Location = new System.Drawing.Point(11, 58);
            this.ChkPohodaFaZObj.Name = "ChkPohodaFaZObj";
            this.ChkPohodaFaZObj.Size = new System.Drawing.Size(272, 17);
            this.ChkPohodaFaZObj.TabIndex = 54;
            this.ChkPohodaFaZObj.Text = "Chci z přijatých objednávek vytvářet vydané faktury";
            this.toolTip1.SetToolTip(this.ChkPohodaFaZObj, "Pokud expedujete z přijatých objednávek a chcete při odeslání dat dopravcům zárov" +
        "eň vytvořit ke každé objednávce vydanou fakturu.");
            this.ChkPohodaFaZObj.UseVisualStyleBackColor = true;
            this.ChkPohodaFaZObj.CheckedChanged += new System.EventHandler(this.ChkPohodaFaZObj_CheckedChanged);
            // 
            // groupBox31
            // 
            this.groupBox31.Controls.Add(this.label219);
            this.groupBox31.Controls.Add(this.CmbPohodaIntNoteDataSources);
            this.groupBox31.Location = new System.Drawing.Point(526, 148);
            this.groupBox31.Name = "groupBox31";
            this.groupBox31.Size = new System.Drawing.Size(451, 49);
            this.groupBox31.TabIndex = 6;
            this.groupBox31.TabStop = false;
            this.groupBox31.Text = "Nahrávání dat z Pohody";
            // 
            // label219
            // 
            this.label219.AutoSize = true;
            this.label219.Location = new System.Drawing.Point(11, 22);
            this.label219.Name = "label219";
            this.label219.Size = new System.Drawing.Size(221, 13);
            this.label219.TabIndex = 48;
            this.label219.Text = "Datovou strukturu z Pohody nahrávat z pole: ";
            // 
            // CmbPohodaIntNoteDataSources
            // 
            this.CmbPohodaIntNoteDataSources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPohodaIntNoteDataSources.DropDownWidth = 200;
            this.CmbPohodaIntNoteDataSources.FormattingEnabled = true;
            this.CmbPohodaIntNoteDataSources.Location = new System.Drawing.Point(238, 19);
            this.CmbPohodaIntNoteDataSources.Name = "CmbPohodaIntNoteDataSources";
            this.CmbPohodaIntNoteDataSources.Size = new System.Drawing.Size(207, 21);
            this.CmbPohodaIntNoteDataSources.TabIndex = 47;
            this.toolTip1.SetToolTip(this.CmbPohodaIntNoteDataSources, "Zvolte, jak hluboko do minulosti chcete kontrolovat doručení zásilek. Vždy se zko" +
        "ntrolují zásilky od zvoleného datumu do dneška.");
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.TxtPackagesCountCode);
            this.groupBox29.Controls.Add(this.label32);
            this.groupBox29.Location = new System.Drawing.Point(6, 148);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(503, 49);
            this.groupBox29.TabIndex = 2;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Nastavení počtu balíků";
            // 
            // TxtPackagesCountCode
            // 
            this.TxtPackagesCountCode.Location = new System.Drawing.Point(303, 16);
            this.TxtPackagesCountCode.Name = "TxtPackagesCountCode";
            this.TxtPackagesCountCode.Size = new System.Drawing.Size(193, 20);
            this.TxtPackagesCountCode.TabIndex = 5;
            this.toolTip1.SetToolTip(this.TxtPackagesCountCode, "Pokud chcete zadat více kódů najednou, musíte je oddělit středníkem.");
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 20);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(293, 13);
            this.label32.TabIndex = 4;
            this.label32.Text = "Počet balíků načíst z položky dokladu pod názvem/kódem: ";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.label130);
            this.groupBox17.Controls.Add(this.CmbMiscLoadRecordFromDefaultAgenda);
            this.groupBox17.Controls.Add(this.label129);
            this.groupBox17.Controls.Add(this.label128);
            this.groupBox17.Controls.Add(this.ChkMiscLoadRecordFromPohodaAfterManualSearch);
            this.groupBox17.Controls.Add(this.ChkMiscLoadRecordFromPohodaAfterScannerSearch);
            this.groupBox17.Location = new System.Drawing.Point(6, 10);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(970, 126);
            this.groupBox17.TabIndex = 1;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Nahrávání jednotlivých dokladů";
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Location = new System.Drawing.Point(341, 97);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(436, 13);
            this.label130.TabIndex = 5;
            this.label130.Text = "Platí pouze pro případ, kdy hlavní tabulka je prázdná, nejsou v ní načtené žádné " +
    "doklady.";
            // 
            // CmbMiscLoadRecordFromDefaultAgenda
            // 
            this.CmbMiscLoadRecordFromDefaultAgenda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbMiscLoadRecordFromDefaultAgenda.FormattingEnabled = true;
            this.CmbMiscLoadRecordFromDefaultAgenda.Location = new System.Drawing.Point(208, 94);
            this.CmbMiscLoadRecordFromDefaultAgenda.Name = "CmbMiscLoadRecordFromDefaultAgenda";
            this.CmbMiscLoadRecordFromDefaultAgenda.Size = new System.Drawing.Size(121, 21);
            this.CmbMiscLoadRecordFromDefaultAgenda.TabIndex = 4;
            this.CmbMiscLoadRecordFromDefaultAgenda.SelectedIndexChanged += new System.EventHandler(this.CmbMiscLoadRecordFromDefaultAgenda_SelectedIndexChanged);
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Location = new System.Drawing.Point(8, 23);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(878, 13);
            this.label129.TabIndex = 3;
            this.label129.Text = "Doklady můžete ze zdrojového systému (Pohoda, FlexiBee atd.) nahrávat buďto hromad" +
    "ně pomocí filtrů, nebo jednotlivě např. přes čtečku čárových kódů nebo přes ruční" +
    " vyhledávání.";
            // 
            // label128
            // 
            this.label128.AutoSize = true;
            this.label128.Location = new System.Drawing.Point(11, 97);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(192, 13);
            this.label128.TabIndex = 2;
            this.label128.Text = "Jednotlivé doklady nahrávat z agendy: ";
            // 
            // ChkMiscLoadRecordFromPohodaAfterManualSearch
            // 
            this.ChkMiscLoadRecordFromPohodaAfterManualSearch.AutoSize = true;
            this.ChkMiscLoadRecordFromPohodaAfterManualSearch.Location = new System.Drawing.Point(11, 70);
            this.ChkMiscLoadRecordFromPohodaAfterManualSearch.Name = "ChkMiscLoadRecordFromPohodaAfterManualSearch";
            this.ChkMiscLoadRecordFromPohodaAfterManualSearch.Size = new System.Drawing.Size(705, 17);
            this.ChkMiscLoadRecordFromPohodaAfterManualSearch.TabIndex = 1;
            this.ChkMiscLoadRecordFromPohodaAfterManualSearch.Text = "Nahrát doklad při ručním hledání. Pokud není doklad nalezen v hlavní tabulce, zkus" +
    "í se nahrát ze zdrojového systému (Pohoda, FlexiBee atd.).";
            this.ChkMiscLoadRecordFromPohodaAfterManualSearch.UseVisualStyleBackColor = true;
            // 
            // ChkMiscLoadRecordFromPohodaAfterScannerSearch
            // 
            this.ChkMiscLoadRecordFromPohodaAfterScannerSearch.AutoSize = true;
            this.ChkMiscLoadRecordFromPohodaAfterScannerSearch.Location = new System.Drawing.Point(11, 46);
            this.ChkMiscLoadRecordFromPohodaAfterScannerSearch.Name = "ChkMiscLoadRecordFromPohodaAfterScannerSearch";
            this.ChkMiscLoadRecordFromPohodaAfterScannerSearch.Size = new System.Drawing.Size(711, 17);
            this.ChkMiscLoadRecordFromPohodaAfterScannerSearch.TabIndex = 0;
            this.ChkMiscLoadRecordFromPohodaAfterScannerSearch.Text = "Nahrát doklad při hledání čtečkou. Pokud není doklad nalezen v hlavní tabulce, zku" +
    "sí se nahrát ze zdrojového systému (Pohoda, FlexiBee atd.).";
            this.ChkMiscLoadRecordFromPohodaAfterScannerSearch.UseVisualStyleBackColor = true;
            // 
            // tabPage18 - Automaty
            // 
            this.tabPage18.Controls.Add(this.GrpboxFastcentrik);
            this.tabPage18.Controls.Add(this.groupBox37);
            this.tabPage18.Controls.Add(this.groupBox26);   // Odesílání dat dopravcům
            this.tabPage18.Controls.Add(this.groupBox23);   // Kontrola stavu zásilek
            this.tabPage18.Location = new System.Drawing.Point(4, 22);
            this.tabPage18.Name = "tabPage18";
            this.tabPage18.Size = new System.Drawing.Size(982, 603);
            this.tabPage18.TabIndex = 16;
            this.tabPage18.Text = "Automaty";
            this.tabPage18.UseVisualStyleBackColor = true;
            // 
            // GrpboxFastcentrik
            // 
            this.GrpboxFastcentrik.Controls.Add(this.PanelAutomatFastcentrik);
            this.GrpboxFastcentrik.Controls.Add(this.label248);
            this.GrpboxFastcentrik.Controls.Add(this.ChkAutomatFastcentrik);
            this.GrpboxFastcentrik.Location = new System.Drawing.Point(503, 369);
            this.GrpboxFastcentrik.Name = "GrpboxFastcentrik";
            this.GrpboxFastcentrik.Size = new System.Drawing.Size(469, 231);
            this.GrpboxFastcentrik.TabIndex = 57;
            this.GrpboxFastcentrik.TabStop = false;
            this.GrpboxFastcentrik.Text = "Automatické odesílání dat do Fastcentriku - PRÉMIOVÁ FUNKCE ZA PŘÍPLATEK";
            // 
            // PanelAutomatFastcentrik
            // 
            this.PanelAutomatFastcentrik.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelAutomatFastcentrik.Controls.Add(this.ChkAutomatFastcentrikSendMail);
            this.PanelAutomatFastcentrik.Controls.Add(this.CmbFastcentrikSendDataOrderStatus);
            this.PanelAutomatFastcentrik.Controls.Add(this.label241);
            this.PanelAutomatFastcentrik.Controls.Add(this.panel12);
            this.PanelAutomatFastcentrik.Location = new System.Drawing.Point(5, 64);
            this.PanelAutomatFastcentrik.Name = "PanelAutomatFastcentrik";
            this.PanelAutomatFastcentrik.Size = new System.Drawing.Size(458, 163);
            this.PanelAutomatFastcentrik.TabIndex = 56;
            // 
            // ChkAutomatFastcentrikSendMail
            // 
            this.ChkAutomatFastcentrikSendMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ChkAutomatFastcentrikSendMail.Location = new System.Drawing.Point(238, 62);
            this.ChkAutomatFastcentrikSendMail.Name = "ChkAutomatFastcentrikSendMail";
            this.ChkAutomatFastcentrikSendMail.Size = new System.Drawing.Size(212, 36);
            this.ChkAutomatFastcentrikSendMail.TabIndex = 75;
            this.ChkAutomatFastcentrikSendMail.Text = "Chci také ve Fastcentriku odeslat klientovi e-mail o změně.";
            this.ChkAutomatFastcentrikSendMail.UseVisualStyleBackColor = true;
            // 
            // CmbFastcentrikSendDataOrderStatus
            // 
            this.CmbFastcentrikSendDataOrderStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFastcentrikSendDataOrderStatus.DropDownWidth = 200;
            this.CmbFastcentrikSendDataOrderStatus.FormattingEnabled = true;
            this.CmbFastcentrikSendDataOrderStatus.Location = new System.Drawing.Point(236, 36);
            this.CmbFastcentrikSendDataOrderStatus.Name = "CmbFastcentrikSendDataOrderStatus";
            this.CmbFastcentrikSendDataOrderStatus.Size = new System.Drawing.Size(214, 21);
            this.CmbFastcentrikSendDataOrderStatus.TabIndex = 62;
            this.toolTip1.SetToolTip(this.CmbFastcentrikSendDataOrderStatus, "Po uložení čísla zásilky k objednávce do Fastcentriku může program změnit stav ob" +
        "jednávky ve Fastcentriku na zde vybraný stav.");
            // 
            // label241
            // 
            this.label241.Location = new System.Drawing.Point(234, 2);
            this.label241.Name = "label241";
            this.label241.Size = new System.Drawing.Size(216, 31);
            this.label241.TabIndex = 61;
            this.label241.Text = "Po odeslání dat dopravci změň stav objednávky ve Fastcentriku na:";
            // 
            // panel12
            // 
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Controls.Add(this.pictureBoxFastcentrikPass);
            this.panel12.Controls.Add(this.label245);
            this.panel12.Controls.Add(this.TxtFastcentrikServer);
            this.panel12.Controls.Add(this.TxtFastcentrikName);
            this.panel12.Controls.Add(this.label246);
            this.panel12.Controls.Add(this.TxtFastcentrikPass);
            this.panel12.Controls.Add(this.label247);
            this.panel12.Controls.Add(this.BtnAutomatFastcentrikTest);
            this.panel12.Location = new System.Drawing.Point(3, 3);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(226, 155);
            this.panel12.TabIndex = 74;
            // 
            // pictureBoxFastcentrikPass
            // 
            this.pictureBoxFastcentrikPass.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFastcentrikPass.Image")));
            this.pictureBoxFastcentrikPass.Location = new System.Drawing.Point(196, 103);
            this.pictureBoxFastcentrikPass.Name = "pictureBoxFastcentrikPass";
            this.pictureBoxFastcentrikPass.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxFastcentrikPass.TabIndex = 64;
            this.pictureBoxFastcentrikPass.TabStop = false;
            this.pictureBoxFastcentrikPass.Visible = false;
            this.pictureBoxFastcentrikPass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxFastcentrikPass_MouseDown);
            this.pictureBoxFastcentrikPass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxFastcentrikPass_MouseUp);
            // 
            // label245
            // 
            this.label245.AutoSize = true;
            this.label245.Location = new System.Drawing.Point(3, 4);
            this.label245.Name = "label245";
            this.label245.Size = new System.Drawing.Size(201, 13);
            this.label245.TabIndex = 54;
            this.label245.Text = "Adresa administrace Fastcentrik e-shopu:";
            // 
            // TxtFastcentrikServer
            // 
            this.TxtFastcentrikServer.Location = new System.Drawing.Point(6, 19);
            this.TxtFastcentrikServer.Name = "TxtFastcentrikServer";
            this.TxtFastcentrikServer.Size = new System.Drawing.Size(208, 20);
            this.TxtFastcentrikServer.TabIndex = 55;
            this.toolTip1.SetToolTip(this.TxtFastcentrikServer, "Adresa administrace vašeho eshopu na Fastcentriku, např. https://admin.fcdemo.cz");
            // 
            // TxtFastcentrikName
            // 
            this.TxtFastcentrikName.Location = new System.Drawing.Point(6, 60);
            this.TxtFastcentrikName.Name = "TxtFastcentrikName";
            this.TxtFastcentrikName.Size = new System.Drawing.Size(208, 20);
            this.TxtFastcentrikName.TabIndex = 57;
            this.toolTip1.SetToolTip(this.TxtFastcentrikName, "Přihlašovací e-mail do Fastcentriku");
            // 
            // label246
            // 
            this.label246.AutoSize = true;
            this.label246.Location = new System.Drawing.Point(5, 45);
            this.label246.Name = "label246";
            this.label246.Size = new System.Drawing.Size(101, 13);
            this.label246.TabIndex = 56;
            this.label246.Text = "Přihlašovací jméno:";
            // 
            // TxtFastcentrikPass
            // 
            this.TxtFastcentrikPass.Location = new System.Drawing.Point(6, 101);
            this.TxtFastcentrikPass.Name = "TxtFastcentrikPass";
            this.TxtFastcentrikPass.PasswordChar = '*';
            this.TxtFastcentrikPass.Size = new System.Drawing.Size(208, 20);
            this.TxtFastcentrikPass.TabIndex = 59;
            this.toolTip1.SetToolTip(this.TxtFastcentrikPass, "Heslo do Fastcentriku");
            this.TxtFastcentrikPass.UseSystemPasswordChar = true;
            // 
            // label247
            // 
            this.label247.AutoSize = true;
            this.label247.Location = new System.Drawing.Point(5, 86);
            this.label247.Name = "label247";
            this.label247.Size = new System.Drawing.Size(37, 13);
            this.label247.TabIndex = 58;
            this.label247.Text = "Heslo:";
            // 
            // BtnAutomatFastcentrikTest
            // 
            this.BtnAutomatFastcentrikTest.Location = new System.Drawing.Point(6, 127);
            this.BtnAutomatFastcentrikTest.Name = "BtnAutomatFastcentrikTest";
            this.BtnAutomatFastcentrikTest.Size = new System.Drawing.Size(208, 23);
            this.BtnAutomatFastcentrikTest.TabIndex = 63;
            this.BtnAutomatFastcentrikTest.Text = "Test připojení k Fastcentriku";
            this.BtnAutomatFastcentrikTest.UseVisualStyleBackColor = true;
            this.BtnAutomatFastcentrikTest.Click += new System.EventHandler(this.BtnAutomatFastcentrikTest_ClickAsync);
            // 
            // label248
            // 
            this.label248.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label248.Location = new System.Drawing.Point(3, 15);
            this.label248.Name = "label248";
            this.label248.Size = new System.Drawing.Size(457, 31);
            this.label248.TabIndex = 55;
            this.label248.Text = "Funkce při odeslání dat dopravcům uloží do Fastcentriku k dané objednávce číslo zá" +
    "silky, a popř.  ve Fastcentriku změní stav objednávky.";
            // 
            // ChkAutomatFastcentrik
            // 
            this.ChkAutomatFastcentrik.AutoSize = true;
            this.ChkAutomatFastcentrik.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ChkAutomatFastcentrik.Location = new System.Drawing.Point(5, 47);
            this.ChkAutomatFastcentrik.Name = "ChkAutomatFastcentrik";
            this.ChkAutomatFastcentrik.Size = new System.Drawing.Size(294, 17);
            this.ChkAutomatFastcentrik.TabIndex = 53;
            this.ChkAutomatFastcentrik.Text = "Chci automaticky odesílat data do Fastcentriku";
            this.ChkAutomatFastcentrik.UseVisualStyleBackColor = true;
            this.ChkAutomatFastcentrik.CheckedChanged += new System.EventHandler(this.ChkAutomatFastcentrik_CheckedChanged);
            // 
            // groupBox37 - Shoptet automatické odesílání dat
            // 
            this.groupBox37.Controls.Add(this.PanelAutomatShoptet);
            this.groupBox37.Controls.Add(this.label189);
            this.groupBox37.Controls.Add(this.ChkAutomatShoptet);
            this.groupBox37.Location = new System.Drawing.Point(7, 369);
            this.groupBox37.Name = "groupBox37";
            this.groupBox37.Size = new System.Drawing.Size(490, 231);
            this.groupBox37.TabIndex = 56;
            this.groupBox37.TabStop = false;
            this.groupBox37.Text = "Automatické odesílání dat do Shoptetu - PRÉMIOVÁ FUNKCE ZA PŘÍPLATEK";
            // 
            // PanelAutomatShoptet
            // 
            this.PanelAutomatShoptet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelAutomatShoptet.Controls.Add(this.CmbShoptetSendDataOrderStatus);
            this.PanelAutomatShoptet.Controls.Add(this.label232);
            this.PanelAutomatShoptet.Controls.Add(this.label240);
            this.PanelAutomatShoptet.Controls.Add(this.panel9);
            this.PanelAutomatShoptet.Location = new System.Drawing.Point(8, 64);
            this.PanelAutomatShoptet.Name = "PanelAutomatShoptet";
            this.PanelAutomatShoptet.Size = new System.Drawing.Size(477, 163);
            this.PanelAutomatShoptet.TabIndex = 56;
            // 
            // CmbShoptetSendDataOrderStatus
            // 
            this.CmbShoptetSendDataOrderStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbShoptetSendDataOrderStatus.DropDownWidth = 200;
            this.CmbShoptetSendDataOrderStatus.FormattingEnabled = true;
            this.CmbShoptetSendDataOrderStatus.Location = new System.Drawing.Point(242, 36);
            this.CmbShoptetSendDataOrderStatus.Name = "CmbShoptetSendDataOrderStatus";
            this.CmbShoptetSendDataOrderStatus.Size = new System.Drawing.Size(227, 21);
            this.CmbShoptetSendDataOrderStatus.TabIndex = 62;
            this.toolTip1.SetToolTip(this.CmbShoptetSendDataOrderStatus, "Po uložení čísla zásilky k objednávce do Shoptetu může program změnit stav objedná" +
        "vky v Shoptetu na zde vybraný stav.");
            // 
            // label232
            // 
            this.label232.Location = new System.Drawing.Point(238, 2);
            this.label232.Name = "label232";
            this.label232.Size = new System.Drawing.Size(243, 31);
            this.label232.TabIndex = 61;
            this.label232.Text = "Po odeslání dat dopravci změň stav objednávky v Shoptetu na:";
            // 
            // label240
            // 
            this.label240.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label240.Location = new System.Drawing.Point(240, 63);
            this.label240.Name = "label240";
            this.label240.Size = new System.Drawing.Size(229, 44);
            this.label240.TabIndex = 64;
            this.label240.Text = "Možnost změny stavu objednávky v Shoptetu podle stavu zásilky najdete na záložce " +
    "Automaty2/Další akce/Shoptet";
            // 
            // panel9
            // 
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.pictureBoxShoptetPass);
            this.panel9.Controls.Add(this.label230);
            this.panel9.Controls.Add(this.TxtShoptetServer);
            this.panel9.Controls.Add(this.TxtShoptetName);
            this.panel9.Controls.Add(this.label190);
            this.panel9.Controls.Add(this.TxtShoptetPass);
            this.panel9.Controls.Add(this.label231);
            this.panel9.Controls.Add(this.BtnAutomatShoptetTest);
            this.panel9.Location = new System.Drawing.Point(3, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(229, 155);
            this.panel9.TabIndex = 74;
            // 
            // pictureBoxShoptetPass
            // 
            this.pictureBoxShoptetPass.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxShoptetPass.Image")));
            this.pictureBoxShoptetPass.Location = new System.Drawing.Point(203, 103);
            this.pictureBoxShoptetPass.Name = "pictureBoxShoptetPass";
            this.pictureBoxShoptetPass.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxShoptetPass.TabIndex = 64;
            this.pictureBoxShoptetPass.TabStop = false;
            this.pictureBoxShoptetPass.Visible = false;
            this.pictureBoxShoptetPass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxShoptetPass_MouseDown);
            this.pictureBoxShoptetPass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxShoptetPass_MouseUp);
            // 
            // label230
            // 
            this.label230.AutoSize = true;
            this.label230.Location = new System.Drawing.Point(3, 4);
            this.label230.Name = "label230";
            this.label230.Size = new System.Drawing.Size(124, 13);
            this.label230.TabIndex = 54;
            this.label230.Text = "Adresa Shoptet e-shopu:";
            // 
            // TxtShoptetServer
            // 
            this.TxtShoptetServer.Location = new System.Drawing.Point(6, 19);
            this.TxtShoptetServer.Name = "TxtShoptetServer";
            this.TxtShoptetServer.Size = new System.Drawing.Size(215, 20);
            this.TxtShoptetServer.TabIndex = 55;
            this.toolTip1.SetToolTip(this.TxtShoptetServer, "Adresa vašeho eshopu na Shoptetu, např. http://http://www.mujeshop.example");
            // 
            // TxtShoptetName
            // 
            this.TxtShoptetName.Location = new System.Drawing.Point(6, 60);
            this.TxtShoptetName.Name = "TxtShoptetName";
            this.TxtShoptetName.Size = new System.Drawing.Size(215, 20);
            this.TxtShoptetName.TabIndex = 57;
            this.toolTip1.SetToolTip(this.TxtShoptetName, "Přihlašovací e-mail do Shoptetu\r\n");
            // 
            // label190
            // 
            this.label190.AutoSize = true;
            this.label190.Location = new System.Drawing.Point(5, 45);
            this.label190.Name = "label190";
            this.label190.Size = new System.Drawing.Size(100, 13);
            this.label190.TabIndex = 56;
            this.label190.Text = "Přihlašovací e-mail:";
            // 
            // TxtShoptetPass
            // 
            this.TxtShoptetPass.Location = new System.Drawing.Point(6, 101);
            this.TxtShoptetPass.Name = "TxtShoptetPass";
            this.TxtShoptetPass.PasswordChar = '*';
            this.TxtShoptetPass.Size = new System.Drawing.Size(215, 20);
            this.TxtShoptetPass.TabIndex = 59;
            this.toolTip1.SetToolTip(this.TxtShoptetPass, "Heslo do Shoptetu\r\n");
            this.TxtShoptetPass.UseSystemPasswordChar = true;
            // 
            // label231
            // 
            this.label231.AutoSize = true;
            this.label231.Location = new System.Drawing.Point(5, 86);
            this.label231.Name = "label231";
            this.label231.Size = new System.Drawing.Size(37, 13);
            this.label231.TabIndex = 58;
            this.label231.Text = "Heslo:";
            // 
            // BtnAutomatShoptetTest
            // 
            this.BtnAutomatShoptetTest.Location = new System.Drawing.Point(6, 127);
            this.BtnAutomatShoptetTest.Name = "BtnAutomatShoptetTest";
            this.BtnAutomatShoptetTest.Size = new System.Drawing.Size(215, 23);
            this.BtnAutomatShoptetTest.TabIndex = 63;
            this.BtnAutomatShoptetTest.Text = "Test připojení k Shoptetu";
            this.BtnAutomatShoptetTest.UseVisualStyleBackColor = true;
            this.BtnAutomatShoptetTest.Click += new System.EventHandler(this.BtnAutomatShoptetTest_Click);
            // 
            // label189
            // 
            this.label189.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label189.Location = new System.Drawing.Point(6, 15);
            this.label189.Name = "label189";
            this.label189.Size = new System.Drawing.Size(472, 31);
            this.label189.TabIndex = 55;
            this.label189.Text = "Funkce při odeslání dat dopravcům uloží do Shoptetu k dané objednávce číslo zásilk" +
    "y, a popř. \r\nv Shoptetu změní stav objednávky.";
            // 
            // ChkAutomatShoptet
            // 
            this.ChkAutomatShoptet.AutoSize = true;
            this.ChkAutomatShoptet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ChkAutomatShoptet.Location = new System.Drawing.Point(8, 47);
            this.ChkAutomatShoptet.Name = "ChkAutomatShoptet";
            this.ChkAutomatShoptet.Size = new System.Drawing.Size(275, 17);
            this.ChkAutomatShoptet.TabIndex = 53;
            this.ChkAutomatShoptet.Text = "Chci automaticky odesílat data do Shoptetu";
            this.ChkAutomatShoptet.UseVisualStyleBackColor = true;
            this.ChkAutomatShoptet.CheckedChanged += new System.EventHandler(this.ChkAutomatShoptet_CheckedChanged);
            // 
            // groupBox26
            // 
            this.groupBox26.Controls.Add(this.label172);
            this.groupBox26.Controls.Add(this.ChkAutomatSendData);
            this.groupBox26.Controls.Add(this.PanelAutomatSendData);
            this.groupBox26.Location = new System.Drawing.Point(7, 188);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(965, 169);
            this.groupBox26.TabIndex = 55;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "Automatické odesílání dat dopravcům - PRÉMIOVÁ FUNKCE ZA PŘÍPLATEK";
            // 
            // label172
            // 
            this.label172.AutoSize = true;
            this.label172.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label172.Location = new System.Drawing.Point(5, 17);
            this.label172.Name = "label172";
            this.label172.Size = new System.Drawing.Size(935, 26);
            this.label172.TabIndex = 54;
            this.label172.Text = resources.GetString("label172.Text");
            // 
            // ChkAutomatSendData
            // 
            this.ChkAutomatSendData.AutoSize = true;
            this.ChkAutomatSendData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ChkAutomatSendData.Location = new System.Drawing.Point(8, 49);
            this.ChkAutomatSendData.Name = "ChkAutomatSendData";
            this.ChkAutomatSendData.Size = new System.Drawing.Size(268, 17);
            this.ChkAutomatSendData.TabIndex = 53;
            this.ChkAutomatSendData.Text = "Chci automaticky odesílat data dopravcům";
            this.ChkAutomatSendData.UseVisualStyleBackColor = true;
            this.ChkAutomatSendData.CheckedChanged += new System.EventHandler(this.ChkAutomatSendData_CheckedChanged);
            // 
            // PanelAutomatSendData
            // 
            this.PanelAutomatSendData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelAutomatSendData.Controls.Add(this.label244);
            this.PanelAutomatSendData.Controls.Add(this.groupBox35);
            this.PanelAutomatSendData.Controls.Add(this.label187);
            this.PanelAutomatSendData.Controls.Add(this.CmbAutomatSendDataShipper);
            this.PanelAutomatSendData.Controls.Add(this.label178);
            this.PanelAutomatSendData.Controls.Add(this.CmbAutomatSendDataFilter);
            this.PanelAutomatSendData.Controls.Add(this.label174);
            this.PanelAutomatSendData.Controls.Add(this.TxtAutomatSendDataMailAddressFrom);
            this.PanelAutomatSendData.Controls.Add(this.CmbAutomatSendDataDatesInterval);
            this.PanelAutomatSendData.Controls.Add(this.label175);
            this.PanelAutomatSendData.Controls.Add(this.label176);
            this.PanelAutomatSendData.Controls.Add(this.TxtAutomatSendDataMailAddressTo);
            this.PanelAutomatSendData.Controls.Add(this.label177);
            this.PanelAutomatSendData.Controls.Add(this.BtnAutomatSendData);
            this.PanelAutomatSendData.Controls.Add(this.CmbAutomatSendDataAgenda);
            this.PanelAutomatSendData.Location = new System.Drawing.Point(8, 67);
            this.PanelAutomatSendData.Name = "PanelAutomatSendData";
            this.PanelAutomatSendData.Size = new System.Drawing.Size(951, 98);
            this.PanelAutomatSendData.TabIndex = 52;
            // 
            // label244
            // 
            this.label244.Location = new System.Drawing.Point(419, 57);
            this.label244.Name = "label244";
            this.label244.Size = new System.Drawing.Size(489, 35);
            this.label244.TabIndex = 63;
            this.label244.Text = "Odesílání dat dopravcům lze spouštět i automaticky přes Plánovač úloh ve Windows, " +
    "automatické odesílání dat dopravcům si nastavíte tlačítkem \"Vytvořit úlohu v Pláno" +
    "vači\". Více viz návod.";
            // 
            // groupBox35
            // 
            this.groupBox35.Controls.Add(this.BtnAutomatSendDataCreateWindowsTask);
            this.groupBox35.Controls.Add(this.label226);
            this.groupBox35.Controls.Add(this.label225);
            this.groupBox35.Controls.Add(this.TxtAutomatSendDataTaskTime);
            this.groupBox35.Location = new System.Drawing.Point(10, 49);
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.Size = new System.Drawing.Size(403, 43);
            this.groupBox35.TabIndex = 62;
            this.groupBox35.TabStop = false;
            this.groupBox35.Text = "Automatické spouštění odesílání dat";
            // 
            // BtnAutomatSendDataCreateWindowsTask
            // 
            this.BtnAutomatSendDataCreateWindowsTask.Location = new System.Drawing.Point(217, 15);
            this.BtnAutomatSendDataCreateWindowsTask.Name = "BtnAutomatSendDataCreateWindowsTask";
            this.BtnAutomatSendDataCreateWindowsTask.Size = new System.Drawing.Size(166, 23);
            this.BtnAutomatSendDataCreateWindowsTask.TabIndex = 58;
            this.BtnAutomatSendDataCreateWindowsTask.Text = "Vytvořit úlohu v Plánovači úloh";
            this.toolTip1.SetToolTip(this.BtnAutomatSendDataCreateWindowsTask, resources.GetString("BtnAutomatSendDataCreateWindowsTask.ToolTip"));
            this.BtnAutomatSendDataCreateWindowsTask.UseVisualStyleBackColor = true;
            this.BtnAutomatSendDataCreateWindowsTask.Click += new System.EventHandler(this.BtnAutomatSendDataCreateWindowsTask_Click);
            // 
            // label226
            // 
            this.label226.AutoSize = true;
            this.label226.Location = new System.Drawing.Point(176, 22);
            this.label226.Name = "label226";
            this.label226.Size = new System.Drawing.Size(28, 13);
            this.label226.TabIndex = 61;
            this.label226.Text = "hod.";
            // 
            // label225
            // 
            this.label225.AutoSize = true;
            this.label225.Location = new System.Drawing.Point(6, 22);
            this.label225.Name = "label225";
            this.label225.Size = new System.Drawing.Size(97, 13);
            this.label225.TabIndex = 59;
            this.label225.Text = "Spouštět denně v: ";
            // 
            // TxtAutomatSendDataTaskTime
            // 
            this.TxtAutomatSendDataTaskTime.CustomFormat = "HH:mm";
            this.TxtAutomatSendDataTaskTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TxtAutomatSendDataTaskTime.Location = new System.Drawing.Point(103, 18);
            this.TxtAutomatSendDataTaskTime.Name = "TxtAutomatSendDataTaskTime";
            this.TxtAutomatSendDataTaskTime.ShowUpDown = true;
            this.TxtAutomatSendDataTaskTime.Size = new System.Drawing.Size(67, 20);
            this.TxtAutomatSendDataTaskTime.TabIndex = 60;
            // 
            // label187
            // 
            this.label187.AutoSize = true;
            this.label187.Location = new System.Drawing.Point(461, 6);
            this.label187.Name = "label187";
            this.label187.Size = new System.Drawing.Size(112, 13);
            this.label187.TabIndex = 56;
            this.label187.Text = "Odeslat pro dopravce:";
            // 
            // CmbAutomatSendDataShipper
            // 
            this.CmbAutomatSendDataShipper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAutomatSendDataShipper.DropDownWidth = 180;
            this.CmbAutomatSendDataShipper.FormattingEnabled = true;
            this.CmbAutomatSendDataShipper.Location = new System.Drawing.Point(464, 23);
            this.CmbAutomatSendDataShipper.Name = "CmbAutomatSendDataShipper";
            this.CmbAutomatSendDataShipper.Size = new System.Drawing.Size(115, 21);
            this.CmbAutomatSendDataShipper.TabIndex = 57;
            this.toolTip1.SetToolTip(this.CmbAutomatSendDataShipper, "Upřesněte výběr zásilek, jejichž data chcete odeslat.");
            // 
            // label178
            // 
            this.label178.AutoSize = true;
            this.label178.Location = new System.Drawing.Point(334, 6);
            this.label178.Name = "label178";
            this.label178.Size = new System.Drawing.Size(118, 13);
            this.label178.TabIndex = 54;
            this.label178.Text = "Upřesnění filtru zásilek:";
            // 
            // CmbAutomatSendDataFilter
            // 
            this.CmbAutomatSendDataFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAutomatSendDataFilter.DropDownWidth = 400;
            this.CmbAutomatSendDataFilter.FormattingEnabled = true;
            this.CmbAutomatSendDataFilter.Location = new System.Drawing.Point(337, 23);
            this.CmbAutomatSendDataFilter.Name = "CmbAutomatSendDataFilter";
            this.CmbAutomatSendDataFilter.Size = new System.Drawing.Size(115, 21);
            this.CmbAutomatSendDataFilter.TabIndex = 55;
            this.toolTip1.SetToolTip(this.CmbAutomatSendDataFilter, "Upřesněte výběr zásilek, jejichž data chcete odeslat.");
            // 
            // label174
            // 
            this.label174.AutoSize = true;
            this.label174.Location = new System.Drawing.Point(723, 6);
            this.label174.Name = "label174";
            this.label174.Size = new System.Drawing.Size(94, 13);
            this.label174.TabIndex = 52;
            this.label174.Text = "Odesílatel reportu:";
            // 
            // TxtAutomatSendDataMailAddressFrom
            // 
            this.TxtAutomatSendDataMailAddressFrom.Location = new System.Drawing.Point(726, 23);
            this.TxtAutomatSendDataMailAddressFrom.Name = "TxtAutomatSendDataMailAddressFrom";
            this.TxtAutomatSendDataMailAddressFrom.Size = new System.Drawing.Size(120, 20);
            this.TxtAutomatSendDataMailAddressFrom.TabIndex = 53;
            this.toolTip1.SetToolTip(this.TxtAutomatSendDataMailAddressFrom, "Jako odesílatel reportu se stavem balíků bude uveden tento e-mail.");
            // 
            // CmbAutomatSendDataDatesInterval
            // 
            this.CmbAutomatSendDataDatesInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAutomatSendDataDatesInterval.DropDownWidth = 200;
            this.CmbAutomatSendDataDatesInterval.FormattingEnabled = true;
            this.CmbAutomatSendDataDatesInterval.Location = new System.Drawing.Point(10, 23);
            this.CmbAutomatSendDataDatesInterval.Name = "CmbAutomatSendDataDatesInterval";
            this.CmbAutomatSendDataDatesInterval.Size = new System.Drawing.Size(178, 21);
            this.CmbAutomatSendDataDatesInterval.TabIndex = 46;
            this.toolTip1.SetToolTip(this.CmbAutomatSendDataDatesInterval, "Zvolte, jak hluboko do minulosti chcete kontrolovat doručení zásilek. Vždy se zko" +
        "ntrolují zásilky od zvoleného datumu do dneška.");
            // 
            // label175
            // 
            this.label175.AutoSize = true;
            this.label175.Location = new System.Drawing.Point(593, 6);
            this.label175.Name = "label175";
            this.label175.Size = new System.Drawing.Size(121, 13);
            this.label175.TabIndex = 50;
            this.label175.Text = "Odeslat report na e-mail:";
            // 
            // label176
            // 
            this.label176.AutoSize = true;
            this.label176.Location = new System.Drawing.Point(200, 6);
            this.label176.Name = "label176";
            this.label176.Size = new System.Drawing.Size(131, 13);
            this.label176.TabIndex = 48;
            this.label176.Text = "Odeslat zásilky v agendě: ";
            // 
            // TxtAutomatSendDataMailAddressTo
            // 
            this.TxtAutomatSendDataMailAddressTo.Location = new System.Drawing.Point(596, 23);
            this.TxtAutomatSendDataMailAddressTo.Name = "TxtAutomatSendDataMailAddressTo";
            this.TxtAutomatSendDataMailAddressTo.Size = new System.Drawing.Size(118, 20);
            this.TxtAutomatSendDataMailAddressTo.TabIndex = 51;
            this.toolTip1.SetToolTip(this.TxtAutomatSendDataMailAddressTo, "Na tento e-mail bude odeslán report se stavem balíků");
            // 
            // label177
            // 
            this.label177.AutoSize = true;
            this.label177.Location = new System.Drawing.Point(7, 6);
            this.label177.Name = "label177";
            this.label177.Size = new System.Drawing.Size(181, 13);
            this.label177.TabIndex = 47;
            this.label177.Text = "Rozsah datumů pro odeslání zásilek:";
            // 
            // BtnAutomatSendData
            // 
            this.BtnAutomatSendData.Location = new System.Drawing.Point(853, 21);
            this.BtnAutomatSendData.Name = "BtnAutomatSendData";
            this.BtnAutomatSendData.Size = new System.Drawing.Size(91, 23);
            this.BtnAutomatSendData.TabIndex = 0;
            this.BtnAutomatSendData.Text = "Odeslat data";
            this.BtnAutomatSendData.UseVisualStyleBackColor = true;
            this.BtnAutomatSendData.Click += new System.EventHandler(this.BtnAutomatSendData_Click);
            // 
            // CmbAutomatSendDataAgenda
            // 
            this.CmbAutomatSendDataAgenda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAutomatSendDataAgenda.FormattingEnabled = true;
            this.CmbAutomatSendDataAgenda.Location = new System.Drawing.Point(203, 23);
            this.CmbAutomatSendDataAgenda.Name = "CmbAutomatSendDataAgenda";
            this.CmbAutomatSendDataAgenda.Size = new System.Drawing.Size(118, 21);
            this.CmbAutomatSendDataAgenda.TabIndex = 49;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.label169);
            this.groupBox23.Controls.Add(this.ChkAutomatCheckStatuses);
            this.groupBox23.Controls.Add(this.PanelAutomatCheckStatus);
            this.groupBox23.Location = new System.Drawing.Point(7, 10);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(965, 170);
            this.groupBox23.TabIndex = 53;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "Automatická kontrola stavu zásilek - PRÉMIOVÁ FUNKCE ZA PŘÍPLATEK";
            // 
            // label169
            // 
            this.label169.AutoSize = true;
            this.label169.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label169.Location = new System.Drawing.Point(5, 16);
            this.label169.Name = "label169";
            this.label169.Size = new System.Drawing.Size(890, 26);
            this.label169.TabIndex = 54;
            this.label169.Text = resources.GetString("label169.Text");
            // 
            // ChkAutomatCheckStatuses
            // 
            this.ChkAutomatCheckStatuses.AutoSize = true;
            this.ChkAutomatCheckStatuses.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ChkAutomatCheckStatuses.Location = new System.Drawing.Point(8, 49);
            this.ChkAutomatCheckStatuses.Name = "ChkAutomatCheckStatuses";
            this.ChkAutomatCheckStatuses.Size = new System.Drawing.Size(268, 17);
            this.ChkAutomatCheckStatuses.TabIndex = 53;
            this.ChkAutomatCheckStatuses.Text = "Chci automaticky kontrolovat stavy zásilek";
            this.ChkAutomatCheckStatuses.UseVisualStyleBackColor = true;
            this.ChkAutomatCheckStatuses.CheckedChanged += new System.EventHandler(this.ChkAutomatCheckStatuses_CheckedChanged);
            // 
            // PanelAutomatCheckStatus
            // 
            this.PanelAutomatCheckStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelAutomatCheckStatus.Controls.Add(this.label243);
            this.PanelAutomatCheckStatus.Controls.Add(this.groupBox36);
            this.PanelAutomatCheckStatus.Controls.Add(this.label170);
            this.PanelAutomatCheckStatus.Controls.Add(this.TxtAutomatCheckStatusesMailAddressFrom);
            this.PanelAutomatCheckStatus.Controls.Add(this.CmbAutomatCheckStatusesDatesInterval);
            this.PanelAutomatCheckStatus.Controls.Add(this.label168);
            this.PanelAutomatCheckStatus.Controls.Add(this.label164);
            this.PanelAutomatCheckStatus.Controls.Add(this.TxtAutomatCheckStatusesMailAddressTo);
            this.PanelAutomatCheckStatus.Controls.Add(this.label165);
            this.PanelAutomatCheckStatus.Controls.Add(this.BtnAutomatCheckNonDeliveredPackages);
            this.PanelAutomatCheckStatus.Controls.Add(this.CmbAutomatCheckStatusesAgenda);
            this.PanelAutomatCheckStatus.Location = new System.Drawing.Point(8, 68);
            this.PanelAutomatCheckStatus.Name = "PanelAutomatCheckStatus";
            this.PanelAutomatCheckStatus.Size = new System.Drawing.Size(951, 99);
            this.PanelAutomatCheckStatus.TabIndex = 52;
            // 
            // label243
            // 
            this.label243.Location = new System.Drawing.Point(419, 57);
            this.label243.Name = "label243";
            this.label243.Size = new System.Drawing.Size(489, 34);
            this.label243.TabIndex = 64;
            this.label243.Text = "Kontrolu stavu zásilek lze spouštět i automaticky přes Plánovač úloh ve Windows, " +
    "automatickou pravidelnou kontrolu stavů si nastavíte tlačítkem \"Vytvořit úlohu v Pl" +
    "ánovači\". Více viz návod.";
            // 
            // groupBox36
            // 
            this.groupBox36.Controls.Add(this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask);
            this.groupBox36.Controls.Add(this.label227);
            this.groupBox36.Controls.Add(this.label228);
            this.groupBox36.Controls.Add(this.TxtAutomatCheckStatusesTaskTime);
            this.groupBox36.Location = new System.Drawing.Point(10, 50);
            this.groupBox36.Name = "groupBox36";
            this.groupBox36.Size = new System.Drawing.Size(403, 43);
            this.groupBox36.TabIndex = 63;
            this.groupBox36.TabStop = false;
            this.groupBox36.Text = "Automatické spouštění kontroly stavů";
            // 
            // BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask
            // 
            this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask.Location = new System.Drawing.Point(217, 15);
            this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask.Name = "BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask";
            this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask.Size = new System.Drawing.Size(166, 23);
            this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask.TabIndex = 58;
            this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask.Text = "Vytvořit úlohu v Plánovači úloh";
            this.toolTip1.SetToolTip(this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask, resources.GetString("BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask.ToolTip"));
            this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask.UseVisualStyleBackColor = true;
            this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask.Click += new System.EventHandler(this.BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask_Click);
            // 
            // label227
            // 
            this.label227.AutoSize = true;
            this.label227.Location = new System.Drawing.Point(176, 22);
            this.label227.Name = "label227";
            this.label227.Size = new System.Drawing.Size(28, 13);
            this.label227.TabIndex = 61;
            this.label227.Text = "hod.";
            // 
            // label228
            // 
            this.label228.AutoSize = true;
            this.label228.Location = new System.Drawing.Point(6, 22);
            this.label228.Name = "label228";
            this.label228.Size = new System.Drawing.Size(97, 13);
            this.label228.TabIndex = 59;
            this.label228.Text = "Spouštět denně v: ";
            // 
            // TxtAutomatCheckStatusesTaskTime
            // 
            this.TxtAutomatCheckStatusesTaskTime.CustomFormat = "HH:mm";
            this.TxtAutomatCheckStatusesTaskTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TxtAutomatCheckStatusesTaskTime.Location = new System.Drawing.Point(103, 18);
            this.TxtAutomatCheckStatusesTaskTime.Name = "TxtAutomatCheckStatusesTaskTime";
            this.TxtAutomatCheckStatusesTaskTime.ShowUpDown = true;
            this.TxtAutomatCheckStatusesTaskTime.Size = new System.Drawing.Size(67, 20);
            this.TxtAutomatCheckStatusesTaskTime.TabIndex = 60;
            // 
            // label170
            // 
            this.label170.AutoSize = true;
            this.label170.Location = new System.Drawing.Point(566, 7);
            this.label170.Name = "label170";
            this.label170.Size = new System.Drawing.Size(94, 13);
            this.label170.TabIndex = 52;
            this.label170.Text = "Odesílatel reportu:";
            // 
            // TxtAutomatCheckStatusesMailAddressFrom
            // 
            this.TxtAutomatCheckStatusesMailAddressFrom.Location = new System.Drawing.Point(567, 23);
            this.TxtAutomatCheckStatusesMailAddressFrom.Name = "TxtAutomatCheckStatusesMailAddressFrom";
            this.TxtAutomatCheckStatusesMailAddressFrom.Size = new System.Drawing.Size(155, 20);
            this.TxtAutomatCheckStatusesMailAddressFrom.TabIndex = 53;
            this.toolTip1.SetToolTip(this.TxtAutomatCheckStatusesMailAddressFrom, "Jako odesílatel reportu se stavem balíků bude uveden tento e-mail.");
            // 
            // CmbAutomatCheckStatusesDatesInterval
            // 
            this.CmbAutomatCheckStatusesDatesInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAutomatCheckStatusesDatesInterval.DropDownWidth = 200;
            this.CmbAutomatCheckStatusesDatesInterval.FormattingEnabled = true;
            this.CmbAutomatCheckStatusesDatesInterval.Location = new System.Drawing.Point(10, 23);
            this.CmbAutomatCheckStatusesDatesInterval.Name = "CmbAutomatCheckStatusesDatesInterval";
            this.CmbAutomatCheckStatusesDatesInterval.Size = new System.Drawing.Size(196, 21);
            this.CmbAutomatCheckStatusesDatesInterval.TabIndex = 46;
            this.toolTip1.SetToolTip(this.CmbAutomatCheckStatusesDatesInterval, "Zvolte, jak hluboko do minulosti chcete kontrolovat doručení zásilek. Vždy se zko" +
        "ntrolují zásilky od zvoleného datumu do dneška.");
            // 
            // label168
            // 
            this.label168.AutoSize = true;
            this.label168.Location = new System.Drawing.Point(390, 6);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(161, 13);
            this.label168.TabIndex = 50;
            this.label168.Text = "Odeslat stavový report na e-mail:";
            // 
            // label164
            // 
            this.label164.AutoSize = true;
            this.label164.Location = new System.Drawing.Point(221, 6);
            this.label164.Name = "label164";
            this.label164.Size = new System.Drawing.Size(155, 13);
            this.label164.TabIndex = 48;
            this.label164.Text = "Zkontrolovat zásilky v agendě: ";
            // 
            // TxtAutomatCheckStatusesMailAddressTo
            // 
            this.TxtAutomatCheckStatusesMailAddressTo.Location = new System.Drawing.Point(393, 23);
            this.TxtAutomatCheckStatusesMailAddressTo.Name = "TxtAutomatCheckStatusesMailAddressTo";
            this.TxtAutomatCheckStatusesMailAddressTo.Size = new System.Drawing.Size(155, 20);
            this.TxtAutomatCheckStatusesMailAddressTo.TabIndex = 51;
            this.toolTip1.SetToolTip(this.TxtAutomatCheckStatusesMailAddressTo, "Na tento e-mail bude odeslán report se stavem balíků");
            // 
            // label165
            // 
            this.label165.AutoSize = true;
            this.label165.Location = new System.Drawing.Point(7, 6);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(178, 13);
            this.label165.TabIndex = 47;
            this.label165.Text = "Rozsah datumů pro kontrolu zásilek:";
            // 
            // BtnAutomatCheckNonDeliveredPackages
            // 
            this.BtnAutomatCheckNonDeliveredPackages.Location = new System.Drawing.Point(731, 21);
            this.BtnAutomatCheckNonDeliveredPackages.Name = "BtnAutomatCheckNonDeliveredPackages";
            this.BtnAutomatCheckNonDeliveredPackages.Size = new System.Drawing.Size(213, 23);
            this.BtnAutomatCheckNonDeliveredPackages.TabIndex = 0;
            this.BtnAutomatCheckNonDeliveredPackages.Text = "Zkontrolovat stav nedoručených zásilek";
            this.BtnAutomatCheckNonDeliveredPackages.UseVisualStyleBackColor = true;
            this.BtnAutomatCheckNonDeliveredPackages.Click += new System.EventHandler(this.BtnAutomatCheckNonDeliveredPackages_Click);
            // 
            // CmbAutomatCheckStatusesAgenda
            // 
            this.CmbAutomatCheckStatusesAgenda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAutomatCheckStatusesAgenda.FormattingEnabled = true;
            this.CmbAutomatCheckStatusesAgenda.Location = new System.Drawing.Point(224, 23);
            this.CmbAutomatCheckStatusesAgenda.Name = "CmbAutomatCheckStatusesAgenda";
            this.CmbAutomatCheckStatusesAgenda.Size = new System.Drawing.Size(150, 21);
            this.CmbAutomatCheckStatusesAgenda.TabIndex = 49;
            // 
            // automaty2 (Automaty2 = prémiová funkce za příplatek)
            // 
            this.automaty2.Controls.Add(this.GrpAutomaty2);
            this.automaty2.Location = new System.Drawing.Point(4, 22);
            this.automaty2.Name = "automaty2";
            this.automaty2.Size = new System.Drawing.Size(982, 603);
            this.automaty2.TabIndex = 17;
            this.automaty2.Text = "Automaty2";
            this.automaty2.UseVisualStyleBackColor = true;
            // 
            // GrpAutomaty2
            // 
            this.GrpAutomaty2.Controls.Add(this.ChkAutomaty2DoActions);
            this.GrpAutomaty2.Controls.Add(this.GrpAutomaty2Actions);
            this.GrpAutomaty2.Controls.Add(this.BtnAutomaty2SaveSettings);
            this.GrpAutomaty2.Controls.Add(this.label256);
            this.GrpAutomaty2.Controls.Add(this.label257);
            this.GrpAutomaty2.Controls.Add(this.CmbAutomaty2ShipmentState);
            this.GrpAutomaty2.Location = new System.Drawing.Point(6, 8);
            this.GrpAutomaty2.Name = "GrpAutomaty2";
            this.GrpAutomaty2.Size = new System.Drawing.Size(970, 587);
            this.GrpAutomaty2.TabIndex = 1;
            this.GrpAutomaty2.TabStop = false;
            this.GrpAutomaty2.Text = "Akce na základě stavu zásilky - PRÉMIOVÁ FUNKCE ZA PŘÍPLATEK";
            // 
            // ChkAutomaty2DoActions
            // 
            this.ChkAutomaty2DoActions.AutoSize = true;
            this.ChkAutomaty2DoActions.Location = new System.Drawing.Point(453, 27);
            this.ChkAutomaty2DoActions.Name = "ChkAutomaty2DoActions";
            this.ChkAutomaty2DoActions.Size = new System.Drawing.Size(171, 17);
            this.ChkAutomaty2DoActions.TabIndex = 41;
            this.ChkAutomaty2DoActions.Text = "Chci provést následující akce:";
            this.toolTip1.SetToolTip(this.ChkAutomaty2DoActions, "Zaškrtněte, pokud chcete pro tento stav provádět nějaké akce");
            this.ChkAutomaty2DoActions.UseVisualStyleBackColor = true;
            this.ChkAutomaty2DoActions.CheckedChanged += new System.EventHandler(this.ChkAutomaty2DoActions_CheckedChanged);
            // 
            // GrpAutomaty2Actions
            // 
            this.GrpAutomaty2Actions.Controls.Add(this.label268);
            this.GrpAutomaty2Actions.Controls.Add(this.CmbAutomaty2Interval);
            this.GrpAutomaty2Actions.Controls.Add(this.label266);
            this.GrpAutomaty2Actions.Controls.Add(this.TabControlAutomatyActionsDataSources);
            this.GrpAutomaty2Actions.Controls.Add(this.ChkAutomaty2Actions);
            this.GrpAutomaty2Actions.Controls.Add(this.label255);
            this.GrpAutomaty2Actions.Controls.Add(this.ChkAutomaty2SendSMS);
            this.GrpAutomaty2Actions.Controls.Add(this.label254);
            this.GrpAutomaty2Actions.Controls.Add(this.ChkAutomaty2SendMail);
            this.GrpAutomaty2Actions.Controls.Add(this.PanelAutomaty2Mail);
            this.GrpAutomaty2Actions.Controls.Add(this.PanelAutomaty2SMS);
            this.GrpAutomaty2Actions.Enabled = false;
            this.GrpAutomaty2Actions.Location = new System.Drawing.Point(11, 52);
            this.GrpAutomaty2Actions.Name = "GrpAutomaty2Actions";
            this.GrpAutomaty2Actions.Size = new System.Drawing.Size(959, 496);
            this.GrpAutomaty2Actions.TabIndex = 40;
            this.GrpAutomaty2Actions.TabStop = false;
            this.GrpAutomaty2Actions.Text = "Akce pro tento stav";
            // 
            // label268
            // 
            this.label268.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label268.Location = new System.Drawing.Point(419, 8);
            this.label268.Name = "label268";
            this.label268.Size = new System.Drawing.Size(534, 60);
            this.label268.TabIndex = 43;
            this.label268.Text = resources.GetString("label268.Text");
            // 
            // CmbAutomaty2Interval
            // 
            this.CmbAutomaty2Interval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAutomaty2Interval.DropDownWidth = 400;
            this.CmbAutomaty2Interval.FormattingEnabled = true;
            this.CmbAutomaty2Interval.Location = new System.Drawing.Point(8, 36);
            this.CmbAutomaty2Interval.Name = "CmbAutomaty2Interval";
            this.CmbAutomaty2Interval.Size = new System.Drawing.Size(404, 21);
            this.CmbAutomaty2Interval.TabIndex = 42;
            this.toolTip1.SetToolTip(this.CmbAutomaty2Interval, resources.GetString("CmbAutomaty2Interval.ToolTip"));
            // 
            // label266
            // 
            this.label266.AutoSize = true;
            this.label266.Location = new System.Drawing.Point(6, 18);
            this.label266.Name = "label266";
            this.label266.Size = new System.Drawing.Size(45, 13);
            this.label266.TabIndex = 39;
            this.label266.Text = "provést:";
            // 
            // TabControlAutomatyActionsDataSources
            // 
            this.TabControlAutomatyActionsDataSources.Controls.Add(this.pohoda_automaty);
            this.TabControlAutomatyActionsDataSources.Controls.Add(this.flexibee_automaty);
            this.TabControlAutomatyActionsDataSources.Controls.Add(this.shoptet_automaty);
            this.TabControlAutomatyActionsDataSources.Enabled = false;
            this.TabControlAutomatyActionsDataSources.Location = new System.Drawing.Point(438, 90);
            this.TabControlAutomatyActionsDataSources.Name = "TabControlAutomatyActionsDataSources";
            this.TabControlAutomatyActionsDataSources.SelectedIndex = 0;
            this.TabControlAutomatyActionsDataSources.Size = new System.Drawing.Size(502, 381);
            this.TabControlAutomatyActionsDataSources.TabIndex = 9;
            // 
            // pohoda_automaty
            // 
            this.pohoda_automaty.Controls.Add(this.CHkAutomaty2ActionPohodaAttachPDFInvoice);
            this.pohoda_automaty.Location = new System.Drawing.Point(4, 22);
            this.pohoda_automaty.Name = "pohoda_automaty";
            this.pohoda_automaty.Padding = new System.Windows.Forms.Padding(3);
            this.pohoda_automaty.Size = new System.Drawing.Size(494, 355);
            this.pohoda_automaty.TabIndex = 0;
            this.pohoda_automaty.Text = "Pohoda";
            this.pohoda_automaty.UseVisualStyleBackColor = true;
            // 
            // CHkAutomaty2ActionPohodaAttachPDFInvoice
            // 
            this.CHkAutomaty2ActionPohodaAttachPDFInvoice.AutoSize = true;
            this.CHkAutomaty2ActionPohodaAttachPDFInvoice.Location = new System.Drawing.Point(15, 18);
            this.CHkAutomaty2ActionPohodaAttachPDFInvoice.Name = "CHkAutomaty2ActionPohodaAttachPDFInvoice";
            this.CHkAutomaty2ActionPohodaAttachPDFInvoice.Size = new System.Drawing.Size(297, 17);
            this.CHkAutomaty2ActionPohodaAttachPDFInvoice.TabIndex = 11;
            this.CHkAutomaty2ActionPohodaAttachPDFInvoice.Text = "Při tomto stavu přiložit do e-mailu fakturu z Pohody v PDF";
            this.toolTip1.SetToolTip(this.CHkAutomaty2ActionPohodaAttachPDFInvoice, resources.GetString("CHkAutomaty2ActionPohodaAttachPDFInvoice.ToolTip"));
            this.CHkAutomaty2ActionPohodaAttachPDFInvoice.UseVisualStyleBackColor = true;
            // 
            // flexibee_automaty
            // 
            this.flexibee_automaty.Controls.Add(this.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice);
            this.flexibee_automaty.Location = new System.Drawing.Point(4, 22);
            this.flexibee_automaty.Name = "flexibee_automaty";
            this.flexibee_automaty.Padding = new System.Windows.Forms.Padding(3);
            this.flexibee_automaty.Size = new System.Drawing.Size(494, 355);
            this.flexibee_automaty.TabIndex = 1;
        }

        #endregion
    }
}
