/*
 * Sets layout, texts, tooltips and event handlers for the shipment-status automation and
 * system-connection controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : System.Windows.Forms.Form
    {
        private void InitializeComponentPart10()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalikobotForm));
            this.flexibee_automaty.Text = "FlexiBee";
            this.flexibee_automaty.UseVisualStyleBackColor = true;
            // 
            // CHkAutomaty2ActionFlexiBeeAttachPDFInvoice
            // 
            this.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice.AutoSize = true;
            this.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice.Location = new System.Drawing.Point(15, 18);
            this.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice.Name = "CHkAutomaty2ActionFlexiBeeAttachPDFInvoice";
            this.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice.Size = new System.Drawing.Size(301, 17);
            this.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice.TabIndex = 12;
            this.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice.Text = "Při tomto stavu přiložit do e-mailu fakturu z FlexiBee v PDF";
            this.toolTip1.SetToolTip(this.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice, "Pokud zaškrtnete, tak se do informačního e-mailu s číslem zásilky přiloží také fak" +
                    "tura v PDF (pokud expedujete z faktur).");
            this.CHkAutomaty2ActionFlexiBeeAttachPDFInvoice.UseVisualStyleBackColor = true;
            // 
            // shoptet_automaty
            // 
            this.shoptet_automaty.Controls.Add(this.label258);
            this.shoptet_automaty.Controls.Add(this.CmbAutomaty2ActionsShoptetOrderStatus);
            this.shoptet_automaty.Location = new System.Drawing.Point(4, 22);
            this.shoptet_automaty.Name = "shoptet_automaty";
            this.shoptet_automaty.Size = new System.Drawing.Size(494, 355);
            this.shoptet_automaty.TabIndex = 2;
            this.shoptet_automaty.Text = "Shoptet";
            this.shoptet_automaty.UseVisualStyleBackColor = true;
            // 
            // label258
            // 
            this.label258.Location = new System.Drawing.Point(11, 12);
            this.label258.Name = "label258";
            this.label258.Size = new System.Drawing.Size(228, 30);
            this.label258.TabIndex = 80;
            this.label258.Text = "Při tomto stavu zásilky změň stav objednávky v Shoptetu na:";
            // 
            // CmbAutomaty2ActionsShoptetOrderStatus
            // 
            this.CmbAutomaty2ActionsShoptetOrderStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAutomaty2ActionsShoptetOrderStatus.DropDownWidth = 200;
            this.CmbAutomaty2ActionsShoptetOrderStatus.FormattingEnabled = true;
            this.CmbAutomaty2ActionsShoptetOrderStatus.Location = new System.Drawing.Point(245, 15);
            this.CmbAutomaty2ActionsShoptetOrderStatus.Name = "CmbAutomaty2ActionsShoptetOrderStatus";
            this.CmbAutomaty2ActionsShoptetOrderStatus.Size = new System.Drawing.Size(241, 21);
            this.CmbAutomaty2ActionsShoptetOrderStatus.TabIndex = 79;
            this.toolTip1.SetToolTip(this.CmbAutomaty2ActionsShoptetOrderStatus, "Po uložení čísla zásilky k objednávce do Shoptetu může program změnit stav objedná" +
                    "vky v Shoptetu na zde vybraný stav.");
            // 
            // ChkAutomaty2Actions
            // 
            this.ChkAutomaty2Actions.AutoSize = true;
            this.ChkAutomaty2Actions.Location = new System.Drawing.Point(441, 70);
            this.ChkAutomaty2Actions.Name = "ChkAutomaty2Actions";
            this.ChkAutomaty2Actions.Size = new System.Drawing.Size(81, 17);
            this.ChkAutomaty2Actions.TabIndex = 8;
            this.ChkAutomaty2Actions.Text = "Další akce:";
            this.ChkAutomaty2Actions.UseVisualStyleBackColor = true;
            this.ChkAutomaty2Actions.CheckedChanged += new System.EventHandler(this.ChkAutomaty2Actions_CheckedChanged);
            // 
            // label255
            // 
            this.label255.AutoSize = true;
            this.label255.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label255.Location = new System.Drawing.Point(183, 204);
            this.label255.Name = "label255";
            this.label255.Size = new System.Drawing.Size(238, 13);
            this.label255.TabIndex = 38;
            this.label255.Text = "Nastavení e-mailů na záložce Nastavení/E-maily";
            // 
            // ChkAutomaty2SendSMS
            // 
            this.ChkAutomaty2SendSMS.AutoSize = true;
            this.ChkAutomaty2SendSMS.Location = new System.Drawing.Point(6, 71);
            this.ChkAutomaty2SendSMS.Name = "ChkAutomaty2SendSMS";
            this.ChkAutomaty2SendSMS.Size = new System.Drawing.Size(138, 17);
            this.ChkAutomaty2SendSMS.TabIndex = 3;
            this.ChkAutomaty2SendSMS.Text = "Pošli SMS zákazníkovi:";
            this.ChkAutomaty2SendSMS.UseVisualStyleBackColor = true;
            this.ChkAutomaty2SendSMS.CheckedChanged += new System.EventHandler(this.ChkAutomaty2SendSMS_CheckedChanged);
            // 
            // label254
            // 
            this.label254.AutoSize = true;
            this.label254.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label254.Location = new System.Drawing.Point(203, 74);
            this.label254.Name = "label254";
            this.label254.Size = new System.Drawing.Size(218, 13);
            this.label254.TabIndex = 37;
            this.label254.Text = "Nastavení SMS na záložce Nastavení/SMS";
            // 
            // ChkAutomaty2SendMail
            // 
            this.ChkAutomaty2SendMail.AutoSize = true;
            this.ChkAutomaty2SendMail.Location = new System.Drawing.Point(6, 201);
            this.ChkAutomaty2SendMail.Name = "ChkAutomaty2SendMail";
            this.ChkAutomaty2SendMail.Size = new System.Drawing.Size(142, 17);
            this.ChkAutomaty2SendMail.TabIndex = 4;
            this.ChkAutomaty2SendMail.Text = "Pošli e-mail zákazníkovi:";
            this.ChkAutomaty2SendMail.UseVisualStyleBackColor = true;
            this.ChkAutomaty2SendMail.CheckedChanged += new System.EventHandler(this.ChkAutomaty2SendMail_CheckedChanged);
            // 
            // PanelAutomaty2Mail
            // 
            this.PanelAutomaty2Mail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelAutomaty2Mail.Controls.Add(this.TxtAutomaty2MailBody);
            this.PanelAutomaty2Mail.Controls.Add(this.label250);
            this.PanelAutomaty2Mail.Controls.Add(this.TxtAutomaty2MailSubject);
            this.PanelAutomaty2Mail.Controls.Add(this.label251);
            this.PanelAutomaty2Mail.Controls.Add(this.TxtAutomaty2MailCC);
            this.PanelAutomaty2Mail.Controls.Add(this.label252);
            this.PanelAutomaty2Mail.Controls.Add(this.TxtAutomaty2MailFrom);
            this.PanelAutomaty2Mail.Controls.Add(this.label253);
            this.PanelAutomaty2Mail.Enabled = false;
            this.PanelAutomaty2Mail.Location = new System.Drawing.Point(6, 220);
            this.PanelAutomaty2Mail.Name = "PanelAutomaty2Mail";
            this.PanelAutomaty2Mail.Size = new System.Drawing.Size(415, 251);
            this.PanelAutomaty2Mail.TabIndex = 7;
            // 
            // TxtAutomaty2MailBody
            // 
            this.TxtAutomaty2MailBody.BodyBackgroundColor = System.Drawing.Color.White;
            this.TxtAutomaty2MailBody.BodyHtml = null;
            this.TxtAutomaty2MailBody.BodyText = null;
            this.TxtAutomaty2MailBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtAutomaty2MailBody.DocumentText = resources.GetString("TxtAutomaty2MailBody.DocumentText");
            this.TxtAutomaty2MailBody.EditorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.TxtAutomaty2MailBody.EditorForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.TxtAutomaty2MailBody.FontSize = LiveSwitch.TextControl.FontSize.Three;
            this.TxtAutomaty2MailBody.Html = null;
            this.TxtAutomaty2MailBody.Location = new System.Drawing.Point(5, 105);
            this.TxtAutomaty2MailBody.Name = "TxtAutomaty2MailBody";
            this.TxtAutomaty2MailBody.Size = new System.Drawing.Size(403, 134);
            this.TxtAutomaty2MailBody.TabIndex = 40;
            // 
            // label250
            // 
            this.label250.AutoSize = true;
            this.label250.Location = new System.Drawing.Point(2, 89);
            this.label250.Name = "label250";
            this.label250.Size = new System.Drawing.Size(31, 13);
            this.label250.TabIndex = 39;
            this.label250.Text = "Tělo:";
            // 
            // TxtAutomaty2MailSubject
            // 
            this.TxtAutomaty2MailSubject.Location = new System.Drawing.Point(5, 64);
            this.TxtAutomaty2MailSubject.Name = "TxtAutomaty2MailSubject";
            this.TxtAutomaty2MailSubject.ReadOnly = true;
            this.TxtAutomaty2MailSubject.Size = new System.Drawing.Size(403, 20);
            this.TxtAutomaty2MailSubject.TabIndex = 43;
            this.TxtAutomaty2MailSubject.Text = "Informace o zásilce";
            // 
            // label251
            // 
            this.label251.AutoSize = true;
            this.label251.Location = new System.Drawing.Point(2, 47);
            this.label251.Name = "label251";
            this.label251.Size = new System.Drawing.Size(50, 13);
            this.label251.TabIndex = 38;
            this.label251.Text = "Předmět:";
            // 
            // TxtAutomaty2MailCC
            // 
            this.TxtAutomaty2MailCC.Location = new System.Drawing.Point(227, 22);
            this.TxtAutomaty2MailCC.Name = "TxtAutomaty2MailCC";
            this.TxtAutomaty2MailCC.ReadOnly = true;
            this.TxtAutomaty2MailCC.Size = new System.Drawing.Size(181, 20);
            this.TxtAutomaty2MailCC.TabIndex = 42;
            // 
            // label252
            // 
            this.label252.AutoSize = true;
            this.label252.Location = new System.Drawing.Point(224, 5);
            this.label252.Name = "label252";
            this.label252.Size = new System.Drawing.Size(158, 13);
            this.label252.TabIndex = 37;
            this.label252.Text = "Kopie e-mailů posílat na adresu:";
            // 
            // TxtAutomaty2MailFrom
            // 
            this.TxtAutomaty2MailFrom.Location = new System.Drawing.Point(5, 22);
            this.TxtAutomaty2MailFrom.Name = "TxtAutomaty2MailFrom";
            this.TxtAutomaty2MailFrom.ReadOnly = true;
            this.TxtAutomaty2MailFrom.Size = new System.Drawing.Size(198, 20);
            this.TxtAutomaty2MailFrom.TabIndex = 41;
            // 
            // label253
            // 
            this.label253.AutoSize = true;
            this.label253.Location = new System.Drawing.Point(2, 5);
            this.label253.Name = "label253";
            this.label253.Size = new System.Drawing.Size(159, 13);
            this.label253.TabIndex = 36;
            this.label253.Text = "Odesílatel informačních e-mailů:";
            // 
            // PanelAutomaty2SMS
            // 
            this.PanelAutomaty2SMS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelAutomaty2SMS.Controls.Add(this.TxtAutomaty2SMSText);
            this.PanelAutomaty2SMS.Controls.Add(this.label249);
            this.PanelAutomaty2SMS.Enabled = false;
            this.PanelAutomaty2SMS.Location = new System.Drawing.Point(6, 90);
            this.PanelAutomaty2SMS.Name = "PanelAutomaty2SMS";
            this.PanelAutomaty2SMS.Size = new System.Drawing.Size(415, 103);
            this.PanelAutomaty2SMS.TabIndex = 6;
            // 
            // TxtAutomaty2SMSText
            // 
            this.TxtAutomaty2SMSText.Location = new System.Drawing.Point(3, 21);
            this.TxtAutomaty2SMSText.MaxLength = 160;
            this.TxtAutomaty2SMSText.Multiline = true;
            this.TxtAutomaty2SMSText.Name = "TxtAutomaty2SMSText";
            this.TxtAutomaty2SMSText.ReadOnly = true;
            this.TxtAutomaty2SMSText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TxtAutomaty2SMSText.Size = new System.Drawing.Size(405, 63);
            this.TxtAutomaty2SMSText.TabIndex = 40;
            // 
            // label249
            // 
            this.label249.AutoSize = true;
            this.label249.Location = new System.Drawing.Point(0, 5);
            this.label249.Name = "label249";
            this.label249.Size = new System.Drawing.Size(33, 13);
            this.label249.TabIndex = 39;
            this.label249.Text = "SMS:";
            // 
            // BtnAutomaty2SaveSettings
            // 
            this.BtnAutomaty2SaveSettings.Enabled = false;
            this.BtnAutomaty2SaveSettings.Location = new System.Drawing.Point(750, 23);
            this.BtnAutomaty2SaveSettings.Name = "BtnAutomaty2SaveSettings";
            this.BtnAutomaty2SaveSettings.Size = new System.Drawing.Size(207, 23);
            this.BtnAutomaty2SaveSettings.TabIndex = 39;
            this.BtnAutomaty2SaveSettings.Text = "Uložit nastavení pro daný stav zásilky";
            this.BtnAutomaty2SaveSettings.UseVisualStyleBackColor = true;
            this.BtnAutomaty2SaveSettings.Click += new System.EventHandler(this.BtnAutomaty2SaveSettings_Click);
            // 
            // label256
            // 
            this.label256.AutoSize = true;
            this.label256.Location = new System.Drawing.Point(427, 28);
            this.label256.Name = "label256";
            this.label256.Size = new System.Drawing.Size(22, 13);
            this.label256.TabIndex = 2;
            this.label256.Text = "tak";
            // 
            // label257
            // 
            this.label257.AutoSize = true;
            this.label257.Location = new System.Drawing.Point(8, 26);
            this.label257.Name = "label257";
            this.label257.Size = new System.Drawing.Size(123, 13);
            this.label257.TabIndex = 1;
            this.label257.Text = "Když je zásilka ve stavu:";
            // 
            // CmbAutomaty2ShipmentState
            // 
            this.CmbAutomaty2ShipmentState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAutomaty2ShipmentState.DropDownWidth = 400;
            this.CmbAutomaty2ShipmentState.FormattingEnabled = true;
            this.CmbAutomaty2ShipmentState.Location = new System.Drawing.Point(134, 23);
            this.CmbAutomaty2ShipmentState.Name = "CmbAutomaty2ShipmentState";
            this.CmbAutomaty2ShipmentState.Size = new System.Drawing.Size(289, 21);
            this.CmbAutomaty2ShipmentState.TabIndex = 0;
            this.CmbAutomaty2ShipmentState.SelectedIndexChanged += new System.EventHandler(this.CmbAutomaty2ShipmentState_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.TabControlSystems);
            this.tabPage1.Controls.Add(this.label160);
            this.tabPage1.Controls.Add(this.BtnChangeDataSource);
            this.tabPage1.Controls.Add(this.CmbDataSource);
            this.tabPage1.Controls.Add(this.label149);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(982, 603);
            this.tabPage1.TabIndex = 14;
            this.tabPage1.Text = "Napojení";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // TabControlSystems
            // 
            this.TabControlSystems.Controls.Add(this.retailys);
            this.TabControlSystems.Controls.Add(this.flexibee);
            this.TabControlSystems.Controls.Add(this.shoptet);
            this.TabControlSystems.Controls.Add(this.weby24);
            this.TabControlSystems.Controls.Add(this.upgates);
            this.TabControlSystems.Controls.Add(this.moneys3);
            this.TabControlSystems.Controls.Add(this.moneys4);
            this.TabControlSystems.Controls.Add(this.baselinker);
            this.TabControlSystems.Controls.Add(this.csv);
            this.TabControlSystems.Location = new System.Drawing.Point(3, 113);
            this.TabControlSystems.Name = "TabControlSystems";
            this.TabControlSystems.SelectedIndex = 0;
            this.TabControlSystems.Size = new System.Drawing.Size(976, 487);
            this.TabControlSystems.TabIndex = 39;
            // 
            // retailys
            // 
            this.retailys.Controls.Add(this.groupBox11);
            this.retailys.Controls.Add(this.CmbRetailysStatusForOrderAfterDelivery_Nepouzito);
            this.retailys.Controls.Add(this.label146);
            this.retailys.Controls.Add(this.label171);
            this.retailys.Controls.Add(this.label147);
            this.retailys.Controls.Add(this.label162);
            this.retailys.Controls.Add(this.label148);
            this.retailys.Controls.Add(this.CmbRetailysDatesInterval);
            this.retailys.Controls.Add(this.BtnRetailysTestConnection);
            this.retailys.Controls.Add(this.label161);
            this.retailys.Controls.Add(this.label150);
            this.retailys.Controls.Add(this.label159);
            this.retailys.Controls.Add(this.label156);
            this.retailys.Controls.Add(this.CmbRetailysCompaniesForIc);
            this.retailys.Controls.Add(this.CmbRetailysDefaultStatusInFilter);
            this.retailys.Controls.Add(this.label158);
            this.retailys.Controls.Add(this.label157);
            this.retailys.Controls.Add(this.TxtRetailysToken);
            this.retailys.Controls.Add(this.CmbRetailysStatusForOrder_Nepouzito);
            this.retailys.Controls.Add(this.TxtRetailysIC);
            this.retailys.Controls.Add(this.label153);
            this.retailys.Controls.Add(this.TxtRetailysAPIPass);
            this.retailys.Controls.Add(this.TxtRetailysAPIServer);
            this.retailys.Controls.Add(this.TxtRetailysAPIUser);
            this.retailys.Location = new System.Drawing.Point(4, 22);
            this.retailys.Name = "retailys";
            this.retailys.Padding = new System.Windows.Forms.Padding(3);
            this.retailys.Size = new System.Drawing.Size(968, 461);
            this.retailys.TabIndex = 0;
            this.retailys.Text = "Retailys";
            this.retailys.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.groupBox24);
            this.groupBox11.Controls.Add(this.groupBox25);
            this.groupBox11.Location = new System.Drawing.Point(3, 225);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(964, 194);
            this.groupBox11.TabIndex = 32;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Nastavení filtrů";
            this.groupBox11.Visible = false;
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.LstRetailysFilterListInvoices);
            this.groupBox24.Controls.Add(this.TxtRetailysDefaultFilterInvoices);
            this.groupBox24.Controls.Add(this.BtnRetailysFilterInvoicesSetDefault);
            this.groupBox24.Controls.Add(this.BtnRetailysFilterInvoicesTest);
            this.groupBox24.Controls.Add(this.BtnRetailysFilterInvoicesRemove);
            this.groupBox24.Controls.Add(this.label151);
            this.groupBox24.Controls.Add(this.BtnRetailysFilterInvoicesAdd);
            this.groupBox24.Controls.Add(this.TxtRetailysInvoiceFilterNameToAdd);
            this.groupBox24.Location = new System.Drawing.Point(317, 16);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(300, 168);
            this.groupBox24.TabIndex = 9;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Filtry pro faktury";
            // 
            // LstRetailysFilterListInvoices
            // 
            this.LstRetailysFilterListInvoices.FormattingEnabled = true;
            this.LstRetailysFilterListInvoices.Location = new System.Drawing.Point(9, 49);
            this.LstRetailysFilterListInvoices.Name = "LstRetailysFilterListInvoices";
            this.LstRetailysFilterListInvoices.Size = new System.Drawing.Size(60, 147);
            this.LstRetailysFilterListInvoices.Sorted = true;
            this.LstRetailysFilterListInvoices.TabIndex = 1;
            // 
            // TxtRetailysDefaultFilterInvoices
            // 
            this.TxtRetailysDefaultFilterInvoices.BackColor = System.Drawing.SystemColors.Window;
            this.TxtRetailysDefaultFilterInvoices.Enabled = false;
            this.TxtRetailysDefaultFilterInvoices.Location = new System.Drawing.Point(165, 137);
            this.TxtRetailysDefaultFilterInvoices.Name = "TxtRetailysDefaultFilterInvoices";
            this.TxtRetailysDefaultFilterInvoices.ReadOnly = true;
            this.TxtRetailysDefaultFilterInvoices.Size = new System.Drawing.Size(119, 20);
            this.TxtRetailysDefaultFilterInvoices.TabIndex = 8;
            this.toolTip1.SetToolTip(this.TxtRetailysDefaultFilterInvoices, "Název výchozího filtru");
            // 
            // BtnRetailysFilterInvoicesSetDefault
            // 
            this.BtnRetailysFilterInvoicesSetDefault.Location = new System.Drawing.Point(165, 108);
            this.BtnRetailysFilterInvoicesSetDefault.Name = "BtnRetailysFilterInvoicesSetDefault";
            this.BtnRetailysFilterInvoicesSetDefault.Size = new System.Drawing.Size(119, 23);
            this.BtnRetailysFilterInvoicesSetDefault.TabIndex = 7;
            this.BtnRetailysFilterInvoicesSetDefault.Text = "Nastavit výchozí filtr: ";
            this.toolTip1.SetToolTip(this.BtnRetailysFilterInvoicesSetDefault, "Nastaví vybraný filtr jako výchozí. Výchozí filtr se nastaví automaticky při kaž" +
                    "dém spuštění programu.");
            this.BtnRetailysFilterInvoicesSetDefault.UseVisualStyleBackColor = true;
            this.BtnRetailysFilterInvoicesSetDefault.Click += new System.EventHandler(this.BtnRetailysFilterInvoicesSetDefault_Click);
            // 
            // BtnRetailysFilterInvoicesTest
            // 
            this.BtnRetailysFilterInvoicesTest.Location = new System.Drawing.Point(165, 50);
            this.BtnRetailysFilterInvoicesTest.Name = "BtnRetailysFilterInvoicesTest";
            this.BtnRetailysFilterInvoicesTest.Size = new System.Drawing.Size(119, 23);
            this.BtnRetailysFilterInvoicesTest.TabIndex = 6;
            this.BtnRetailysFilterInvoicesTest.Text = "Ověřit vybraný filtr";
            this.toolTip1.SetToolTip(this.BtnRetailysFilterInvoicesTest, "Zjistí, zda vybraný filtr v Retailysu existuje");
            this.BtnRetailysFilterInvoicesTest.UseVisualStyleBackColor = true;
            this.BtnRetailysFilterInvoicesTest.Click += new System.EventHandler(this.BtnRetailysFilterInvoicesTest_Click);
            // 
            // BtnRetailysFilterInvoicesRemove
            // 
            this.BtnRetailysFilterInvoicesRemove.Location = new System.Drawing.Point(165, 79);
            this.BtnRetailysFilterInvoicesRemove.Name = "BtnRetailysFilterInvoicesRemove";
            this.BtnRetailysFilterInvoicesRemove.Size = new System.Drawing.Size(119, 23);
            this.BtnRetailysFilterInvoicesRemove.TabIndex = 5;
            this.BtnRetailysFilterInvoicesRemove.Text = "Smazat vybraný filtr";
            this.toolTip1.SetToolTip(this.BtnRetailysFilterInvoicesRemove, "Smaže vybraný filtr ze seznamu dostupných filtrů");
            this.BtnRetailysFilterInvoicesRemove.UseVisualStyleBackColor = true;
            this.BtnRetailysFilterInvoicesRemove.Click += new System.EventHandler(this.BtnRetailysFilterInvoicesRemove_Click);
            // 
            // label151
            // 
            this.label151.AutoSize = true;
            this.label151.Location = new System.Drawing.Point(6, 26);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(26, 13);
            this.label151.TabIndex = 4;
            this.label151.Text = "Filtr:";
            // 
            // BtnRetailysFilterInvoicesAdd
            // 
            this.BtnRetailysFilterInvoicesAdd.Location = new System.Drawing.Point(165, 21);
            this.BtnRetailysFilterInvoicesAdd.Name = "BtnRetailysFilterInvoicesAdd";
            this.BtnRetailysFilterInvoicesAdd.Size = new System.Drawing.Size(119, 23);
            this.BtnRetailysFilterInvoicesAdd.TabIndex = 3;
            this.BtnRetailysFilterInvoicesAdd.Text = "Přidat filtr";
            this.toolTip1.SetToolTip(this.BtnRetailysFilterInvoicesAdd, "Přidá zadaný název filtru do seznamu dostupných filtrů");
            this.BtnRetailysFilterInvoicesAdd.UseVisualStyleBackColor = true;
            this.BtnRetailysFilterInvoicesAdd.Click += new System.EventHandler(this.BtnRetailysFilterInvoicesAdd_Click);
            // 
            // TxtRetailysInvoiceFilterNameToAdd
            // 
            this.TxtRetailysInvoiceFilterNameToAdd.Location = new System.Drawing.Point(38, 23);
            this.TxtRetailysInvoiceFilterNameToAdd.Name = "TxtRetailysInvoiceFilterNameToAdd";
            this.TxtRetailysInvoiceFilterNameToAdd.Size = new System.Drawing.Size(121, 20);
            this.TxtRetailysInvoiceFilterNameToAdd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.TxtRetailysInvoiceFilterNameToAdd, "Zadejte název filtru, který máte vytvořený v Pohodě");
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.TxtRetailysDefaultFilterOrders);
            this.groupBox25.Controls.Add(this.BtnRetailysFilterOrdersSetDefault);
            this.groupBox25.Controls.Add(this.BtnRetailysFilterOrdersTest);
            this.groupBox25.Controls.Add(this.BtnRetailysFilterOrdersRemove);
            this.groupBox25.Controls.Add(this.label152);
            this.groupBox25.Controls.Add(this.BtnRetailysFilterOrdersAdd);
            this.groupBox25.Controls.Add(this.TxtRetailysOrderFilterNameToAdd);
            this.groupBox25.Controls.Add(this.LstRetailysFilterListOrders);
            this.groupBox25.Location = new System.Drawing.Point(6, 16);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(293, 168);
            this.groupBox25.TabIndex = 1;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "Filtry pro objednávky";
            // 
            // TxtRetailysDefaultFilterOrders
            // 
            this.TxtRetailysDefaultFilterOrders.BackColor = System.Drawing.SystemColors.Window;
            this.TxtRetailysDefaultFilterOrders.Enabled = false;
            this.TxtRetailysDefaultFilterOrders.Location = new System.Drawing.Point(165, 137);
            this.TxtRetailysDefaultFilterOrders.Name = "TxtRetailysDefaultFilterOrders";
            this.TxtRetailysDefaultFilterOrders.ReadOnly = true;
            this.TxtRetailysDefaultFilterOrders.Size = new System.Drawing.Size(116, 20);
            this.TxtRetailysDefaultFilterOrders.TabIndex = 8;
            this.toolTip1.SetToolTip(this.TxtRetailysDefaultFilterOrders, "Název výchozího filtru");
            // 
            // BtnRetailysFilterOrdersSetDefault
            // 
            this.BtnRetailysFilterOrdersSetDefault.Location = new System.Drawing.Point(165, 108);
            this.BtnRetailysFilterOrdersSetDefault.Name = "BtnRetailysFilterOrdersSetDefault";
            this.BtnRetailysFilterOrdersSetDefault.Size = new System.Drawing.Size(116, 23);
            this.BtnRetailysFilterOrdersSetDefault.TabIndex = 7;
            this.BtnRetailysFilterOrdersSetDefault.Text = "Nastavit výchozí filtr:";
            this.toolTip1.SetToolTip(this.BtnRetailysFilterOrdersSetDefault, "Nastaví vybraný filtr jako výchozí. Výchozí filtr se nastaví automaticky při kaž" +
                    "dém spuštění programu.");
            this.BtnRetailysFilterOrdersSetDefault.UseVisualStyleBackColor = true;
            this.BtnRetailysFilterOrdersSetDefault.Click += new System.EventHandler(this.BtnRetailysFilterOrdersSetDefault_Click);
            // 
            // BtnRetailysFilterOrdersTest
            // 
            this.BtnRetailysFilterOrdersTest.Location = new System.Drawing.Point(165, 50);
            this.BtnRetailysFilterOrdersTest.Name = "BtnRetailysFilterOrdersTest";
            this.BtnRetailysFilterOrdersTest.Size = new System.Drawing.Size(116, 23);
            this.BtnRetailysFilterOrdersTest.TabIndex = 6;
            this.BtnRetailysFilterOrdersTest.Text = "Ověřit vybraný filtr";
            this.toolTip1.SetToolTip(this.BtnRetailysFilterOrdersTest, "Zjistí, zda vybraný filtr v Retailysu existuje");
            this.BtnRetailysFilterOrdersTest.UseVisualStyleBackColor = true;
            this.BtnRetailysFilterOrdersTest.Click += new System.EventHandler(this.BtnRetailysFilterOrdersTest_Click);
            // 
            // BtnRetailysFilterOrdersRemove
            // 
            this.BtnRetailysFilterOrdersRemove.Location = new System.Drawing.Point(165, 79);
            this.BtnRetailysFilterOrdersRemove.Name = "BtnRetailysFilterOrdersRemove";
            this.BtnRetailysFilterOrdersRemove.Size = new System.Drawing.Size(116, 23);
            this.BtnRetailysFilterOrdersRemove.TabIndex = 5;
            this.BtnRetailysFilterOrdersRemove.Text = "Smazat vybraný filtr";
            this.toolTip1.SetToolTip(this.BtnRetailysFilterOrdersRemove, "Smaže vybraný filtr ze seznamu dostupných filtrů");
            this.BtnRetailysFilterOrdersRemove.UseVisualStyleBackColor = true;
            this.BtnRetailysFilterOrdersRemove.Click += new System.EventHandler(this.BtnRetailysFilterOrdersRemove_Click);
            // 
            // label152
            // 
            this.label152.AutoSize = true;
            this.label152.Location = new System.Drawing.Point(6, 26);
            this.label152.Name = "label152";
            this.label152.Size = new System.Drawing.Size(26, 13);
            this.label152.TabIndex = 4;
            this.label152.Text = "Filtr:";
            // 
            // BtnRetailysFilterOrdersAdd
            // 
            this.BtnRetailysFilterOrdersAdd.Location = new System.Drawing.Point(165, 19);
            this.BtnRetailysFilterOrdersAdd.Name = "BtnRetailysFilterOrdersAdd";
            this.BtnRetailysFilterOrdersAdd.Size = new System.Drawing.Size(116, 23);
            this.BtnRetailysFilterOrdersAdd.TabIndex = 3;
            this.BtnRetailysFilterOrdersAdd.Text = "Přidat filtr";
            this.toolTip1.SetToolTip(this.BtnRetailysFilterOrdersAdd, "Přidá zadaný název filtru do seznamu dostupných filtrů");
            this.BtnRetailysFilterOrdersAdd.UseVisualStyleBackColor = true;
            this.BtnRetailysFilterOrdersAdd.Click += new System.EventHandler(this.BtnRetailysFilterOrdersAdd_Click);
            // 
            // TxtRetailysOrderFilterNameToAdd
            // 
            this.TxtRetailysOrderFilterNameToAdd.Location = new System.Drawing.Point(41, 21);
            this.TxtRetailysOrderFilterNameToAdd.Name = "TxtRetailysOrderFilterNameToAdd";
            this.TxtRetailysOrderFilterNameToAdd.Size = new System.Drawing.Size(118, 20);
            this.TxtRetailysOrderFilterNameToAdd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.TxtRetailysOrderFilterNameToAdd, "Zadejte název filtru, který máte vytvořený v Pohodě");
            // 
            // LstRetailysFilterListOrders
            // 
            this.LstRetailysFilterListOrders.FormattingEnabled = true;
            this.LstRetailysFilterListOrders.Location = new System.Drawing.Point(9, 49);
            this.LstRetailysFilterListOrders.Name = "LstRetailysFilterListOrders";
            this.LstRetailysFilterListOrders.Size = new System.Drawing.Size(150, 108);
            this.LstRetailysFilterListOrders.Sorted = true;
            this.LstRetailysFilterListOrders.TabIndex = 1;
            // 
            // CmbRetailysStatusForOrderAfterDelivery_Nepouzito
            // 
            this.CmbRetailysStatusForOrderAfterDelivery_Nepouzito.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbRetailysStatusForOrderAfterDelivery_Nepouzito.FormattingEnabled = true;
            this.CmbRetailysStatusForOrderAfterDelivery_Nepouzito.Location = new System.Drawing.Point(400, 138);
            this.CmbRetailysStatusForOrderAfterDelivery_Nepouzito.Name = "CmbRetailysStatusForOrderAfterDelivery_Nepouzito";
            this.CmbRetailysStatusForOrderAfterDelivery_Nepouzito.Size = new System.Drawing.Size(212, 21);
            this.CmbRetailysStatusForOrderAfterDelivery_Nepouzito.TabIndex = 50;
            this.toolTip1.SetToolTip(this.CmbRetailysStatusForOrderAfterDelivery_Nepouzito, "Vyberte stav, na který bude nastavena objednávka po doručení zásilky.");
            this.CmbRetailysStatusForOrderAfterDelivery_Nepouzito.Visible = false;
            // 
            // label146
            // 
            this.label146.AutoSize = true;
            this.label146.Location = new System.Drawing.Point(8, 17);
            this.label146.Name = "label146";
            this.label146.Size = new System.Drawing.Size(63, 13);
            this.label146.TabIndex = 25;
            this.label146.Text = "Adresa API:";
            // 
            // label171
            // 
            this.label171.AutoSize = true;
            this.label171.Location = new System.Drawing.Point(397, 122);
            this.label171.Name = "label171";
            this.label171.Size = new System.Drawing.Size(217, 13);
            this.label171.TabIndex = 49;
            this.label171.Text = "Po doručení zásilky nastavit objednávku na:";
            this.label171.Visible = false;
            // 
            // label147
            // 
            this.label147.AutoSize = true;
            this.label147.Location = new System.Drawing.Point(8, 178);
            this.label147.Name = "label147";
            this.label147.Size = new System.Drawing.Size(48, 13);
            this.label147.TabIndex = 27;
            this.label147.Text = "Uživatel:";
            this.label147.Visible = false;
            // 
            // label162
            // 
            this.label162.AutoSize = true;
            this.label162.Location = new System.Drawing.Point(8, 122);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(217, 13);
            this.label162.TabIndex = 46;
            this.label162.Text = "Výchozí rozsah datumů ve filtru objednávek:";
            // 
            // label148
            // 
            this.label148.AutoSize = true;
            this.label148.Location = new System.Drawing.Point(286, 178);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(37, 13);
            this.label148.TabIndex = 29;
            this.label148.Text = "Heslo:";
            this.label148.Visible = false;
            // 
            // CmbRetailysDatesInterval
            // 
            this.CmbRetailysDatesInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbRetailysDatesInterval.FormattingEnabled = true;
            this.CmbRetailysDatesInterval.Location = new System.Drawing.Point(11, 138);
            this.CmbRetailysDatesInterval.Name = "CmbRetailysDatesInterval";
            this.CmbRetailysDatesInterval.Size = new System.Drawing.Size(209, 21);
            this.CmbRetailysDatesInterval.TabIndex = 45;
            this.toolTip1.SetToolTip(this.CmbRetailysDatesInterval, "Zvolte, jak hluboko do minulosti chcete načítat objednávky. Vždy se načtou objedn" +
                    "ávky od zvoleného datumu do dneška. Oba dva datumy můžete ještě upravit přímo ve" +
                    " filtru.");
            this.CmbRetailysDatesInterval.SelectedIndexChanged += new System.EventHandler(this.CmbRetailysDatesInterval_SelectedIndexChanged);
            // 
            // BtnRetailysTestConnection
            // 
            this.BtnRetailysTestConnection.Location = new System.Drawing.Point(818, 30);
            this.BtnRetailysTestConnection.Name = "BtnRetailysTestConnection";
            this.BtnRetailysTestConnection.Size = new System.Drawing.Size(145, 23);
            this.BtnRetailysTestConnection.TabIndex = 31;
            this.BtnRetailysTestConnection.Text = "Načtení dat z Retailysu";
            this.toolTip1.SetToolTip(this.BtnRetailysTestConnection, "Načte seznam dopravců, platebních metod, objednávkových stavů a firem z Retailysu" +
                    ".");
            this.BtnRetailysTestConnection.UseVisualStyleBackColor = true;
            this.BtnRetailysTestConnection.Click += new System.EventHandler(this.BtnRetailysTestConnection_Click);
            // 
            // label161
            // 
            this.label161.Location = new System.Drawing.Point(631, 57);
            this.label161.Name = "label161";
            this.label161.Size = new System.Drawing.Size(165, 78);
            this.label161.TabIndex = 44;
            this.label161.Text = "Zadejte vaše IČ, pod kterým jste registrováni v Retailysu. Pod tímto IČ bude vytvo" +
                    "řen název databáze pro ukládání zásilkových dat.";
            // 
            // label150
            // 
            this.label150.AutoSize = true;
            this.label150.Location = new System.Drawing.Point(631, 17);
            this.label150.Name = "label150";
            this.label150.Size = new System.Drawing.Size(44, 13);
            this.label150.TabIndex = 33;
            this.label150.Text = "IČ firmy:";
            // 
            // label159
            // 
            this.label159.AutoSize = true;
            this.label159.Location = new System.Drawing.Point(8, 70);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(170, 13);
            this.label159.TabIndex = 43;
            this.label159.Text = "Firma v Retailysu dle zadaného IČ:";
            // 
            // label156
            // 
            this.label156.AutoSize = true;
            this.label156.Location = new System.Drawing.Point(233, 70);
            this.label156.Name = "label156";
            this.label156.Size = new System.Drawing.Size(109, 13);
            this.label156.TabIndex = 35;
            this.label156.Text = "Výchozí stav pro filtr: ";
            // 
            // CmbRetailysCompaniesForIc
            // 
            this.CmbRetailysCompaniesForIc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbRetailysCompaniesForIc.FormattingEnabled = true;
            this.CmbRetailysCompaniesForIc.Location = new System.Drawing.Point(11, 86);
            this.CmbRetailysCompaniesForIc.Name = "CmbRetailysCompaniesForIc";
            this.CmbRetailysCompaniesForIc.Size = new System.Drawing.Size(209, 21);
            this.CmbRetailysCompaniesForIc.TabIndex = 42;
            this.toolTip1.SetToolTip(this.CmbRetailysCompaniesForIc, "Vyberte firmu, která byla v Retailysu nalezena podle zadaného IČ.");
            // 
            // CmbRetailysDefaultStatusInFilter
            // 
            this.CmbRetailysDefaultStatusInFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbRetailysDefaultStatusInFilter.FormattingEnabled = true;
            this.CmbRetailysDefaultStatusInFilter.Location = new System.Drawing.Point(233, 86);
            this.CmbRetailysDefaultStatusInFilter.Name = "CmbRetailysDefaultStatusInFilter";
            this.CmbRetailysDefaultStatusInFilter.Size = new System.Drawing.Size(146, 21);
            this.CmbRetailysDefaultStatusInFilter.TabIndex = 36;
            this.toolTip1.SetToolTip(this.CmbRetailysDefaultStatusInFilter, "Vyberte stav, který bude nastaven ve filtru pro načítání objednávek jako výchozí " +
                    "stav.");
            this.CmbRetailysDefaultStatusInFilter.SelectedIndexChanged += new System.EventHandler(this.CmbRetailysDefaultStatusInFilter_SelectedIndexChanged);
            // 
            // label158
            // 
            this.label158.Location = new System.Drawing.Point(818, 56);
            this.label158.Name = "label158";
            this.label158.Size = new System.Drawing.Size(145, 47);
            this.label158.TabIndex = 41;
            this.label158.Text = "Načte seznam firem a stavů z Retailysu. Zároveň ověří, zda spojení funguje.";
            // 
            // label157
            // 
            this.label157.AutoSize = true;
            this.label157.Location = new System.Drawing.Point(399, 70);
            this.label157.Name = "label157";
            this.label157.Size = new System.Drawing.Size(215, 13);
            this.label157.TabIndex = 37;
            this.label157.Text = "Po odeslání zásilky nastavit objednávku na:";
            this.label157.Visible = false;
            // 
            // TxtRetailysToken
            // 
            this.TxtRetailysToken.Location = new System.Drawing.Point(402, 33);
            this.TxtRetailysToken.Name = "TxtRetailysToken";
            this.TxtRetailysToken.Size = new System.Drawing.Size(212, 20);
            this.TxtRetailysToken.TabIndex = 40;
            this.toolTip1.SetToolTip(this.TxtRetailysToken, "Zadejte autentifikační token, který jste získali při registraci v Retailys.com");
            // 
            // CmbRetailysStatusForOrder_Nepouzito
            // 
            this.CmbRetailysStatusForOrder_Nepouzito.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbRetailysStatusForOrder_Nepouzito.FormattingEnabled = true;
            this.CmbRetailysStatusForOrder_Nepouzito.Location = new System.Drawing.Point(402, 86);
            this.CmbRetailysStatusForOrder_Nepouzito.Name = "CmbRetailysStatusForOrder_Nepouzito";
            this.CmbRetailysStatusForOrder_Nepouzito.Size = new System.Drawing.Size(212, 21);
            this.CmbRetailysStatusForOrder_Nepouzito.TabIndex = 38;
            this.toolTip1.SetToolTip(this.CmbRetailysStatusForOrder_Nepouzito, "Vyberte stav, na který bude nastavena objednávka po odeslání zásilky.");
            this.CmbRetailysStatusForOrder_Nepouzito.Visible = false;
            // 
            // TxtRetailysIC
            // 
            this.TxtRetailysIC.Location = new System.Drawing.Point(634, 33);
            this.TxtRetailysIC.Name = "TxtRetailysIC";
            this.TxtRetailysIC.Size = new System.Drawing.Size(162, 20);
            this.TxtRetailysIC.TabIndex = 34;
            this.TxtRetailysIC.TabStop = false;
            this.toolTip1.SetToolTip(this.TxtRetailysIC, resources.GetString("TxtRetailysIC.ToolTip"));
            // 
            // label153
            // 
            this.label153.AutoSize = true;
            this.label153.Location = new System.Drawing.Point(399, 17);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(106, 13);
            this.label153.TabIndex = 39;
            this.label153.Text = "Autentifikační token:";
            // 
            // TxtRetailysAPIPass
            // 
            this.TxtRetailysAPIPass.Location = new System.Drawing.Point(329, 174);
            this.TxtRetailysAPIPass.Name = "TxtRetailysAPIPass";
            this.TxtRetailysAPIPass.PasswordChar = '*';
            this.TxtRetailysAPIPass.Size = new System.Drawing.Size(159, 20);
            this.TxtRetailysAPIPass.TabIndex = 30;
            this.TxtRetailysAPIPass.Visible = false;
            // 
            // TxtRetailysAPIServer
            // 
            this.TxtRetailysAPIServer.Location = new System.Drawing.Point(11, 33);
            this.TxtRetailysAPIServer.Name = "TxtRetailysAPIServer";
            this.TxtRetailysAPIServer.Size = new System.Drawing.Size(368, 20);
            this.TxtRetailysAPIServer.TabIndex = 26;
            this.toolTip1.SetToolTip(this.TxtRetailysAPIServer, "Zadejte adresu API serveru Retailys.");
            // 
            // TxtRetailysAPIUser
            // 
            this.TxtRetailysAPIUser.Location = new System.Drawing.Point(88, 174);
            this.TxtRetailysAPIUser.Name = "TxtRetailysAPIUser";
            this.TxtRetailysAPIUser.Size = new System.Drawing.Size(146, 20);
            this.TxtRetailysAPIUser.TabIndex = 28;
            this.TxtRetailysAPIUser.Visible = false;
            // 
            // flexibee
            // 
            this.flexibee.Controls.Add(this.ChkFlexiBeeWriteData);
            this.flexibee.Controls.Add(this.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe);
            this.flexibee.Controls.Add(this.GrpFlexiFaZObj);
            this.flexibee.Controls.Add(this.ChkFlexibeeFindInvoiceByOrderNumber);
            this.flexibee.Controls.Add(this.ChkFlexibeeUseStitkyTrackstatusV2);
            this.flexibee.Controls.Add(this.label264);
            this.flexibee.Controls.Add(this.CmbFlexiBeeFiltersVydejky);
            this.flexibee.Controls.Add(this.groupBox41);
            this.flexibee.Controls.Add(this.ChkFlexibeeIncludePDFInvoiceInMail);
            this.flexibee.Controls.Add(this.label188);
            this.flexibee.Controls.Add(this.CmbFlexiBeeDatesInterval);
            this.flexibee.Controls.Add(this.BtnFBGetFilters);
            this.flexibee.Controls.Add(this.label183);
            this.flexibee.Controls.Add(this.groupBox27);
            this.flexibee.Controls.Add(this.CmbFlexiBeeFiltersInvoices);
            this.flexibee.Controls.Add(this.CmbFlexiBeeFiltersOrders);
            this.flexibee.Controls.Add(this.label184);
            this.flexibee.Location = new System.Drawing.Point(4, 22);
            this.flexibee.Name = "flexibee";
            this.flexibee.Padding = new System.Windows.Forms.Padding(3);
            this.flexibee.Size = new System.Drawing.Size(968, 461);
            this.flexibee.TabIndex = 1;
            this.flexibee.Text = "FlexiBee";
            this.flexibee.UseVisualStyleBackColor = true;
            // 
            // ChkFlexiBeeWriteData
            // 
            this.ChkFlexiBeeWriteData.AutoSize = true;
            this.ChkFlexiBeeWriteData.Location = new System.Drawing.Point(260, 168);
            this.ChkFlexiBeeWriteData.Name = "ChkFlexiBeeWriteData";
            this.ChkFlexiBeeWriteData.Size = new System.Drawing.Size(269, 17);
            this.ChkFlexiBeeWriteData.TabIndex = 100;
            this.ChkFlexiBeeWriteData.Text = "Chci zapisovat informace o zásilce zpět do FlexiBee";
            this.toolTip1.SetToolTip(this.ChkFlexiBeeWriteData, "Po odeslání dat dopravci a při kontrole stavu zásilek zapisuje k dokladu ve Flexi" +
                    "Bee číslo zásilky, odkaz na sledování, stav zásilky (štítek) a případně čísla šar" +
                    "ží. Prémiová funkce č. 6.");
            this.ChkFlexiBeeWriteData.UseVisualStyleBackColor = true;
            // 
            // ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe
            // 
            this.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.AutoSize = true;
            this.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.Location = new System.Drawing.Point(554, 212);
            this.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.Name = "ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe";
            this.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.Size = new System.Drawing.Size(402, 17);
            this.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.TabIndex = 67;
            this.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.Text = "Kontaktní osobu převzít vždy ze zodpovědné osoby, nezávisle na místu určení";
            this.ChkFlexibeeKontaktniOsobaVzdyVZodpovedneOsobe.UseVisualStyleBackColor = true;
            // 
            // GrpFlexiFaZObj
            // 
            this.GrpFlexiFaZObj.Controls.Add(this.label83);
            this.GrpFlexiFaZObj.Controls.Add(this.PanelFlexiFaZObj);
            this.GrpFlexiFaZObj.Controls.Add(this.ChkFlexiFaZObj);
            this.GrpFlexiFaZObj.Location = new System.Drawing.Point(7, 231);
            this.GrpFlexiFaZObj.Name = "GrpFlexiFaZObj";
            this.GrpFlexiFaZObj.Size = new System.Drawing.Size(955, 172);
            this.GrpFlexiFaZObj.TabIndex = 66;
            this.GrpFlexiFaZObj.TabStop = false;
            this.GrpFlexiFaZObj.Text = "Vytváření vydaných faktur z přijatých objednávek";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(8, 18);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(608, 13);
            this.label83.TabIndex = 58;
            this.label83.Text = "Pokud expedujete z objednávek a chcete po odeslání dat dopravci vygenerovat ve Fl" +
                "exi vydanou fakturu z přijaté objednávky.";
            // 
            // PanelFlexiFaZObj
            // 
            this.PanelFlexiFaZObj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelFlexiFaZObj.Controls.Add(this.CmbFlexiBeeIssuedInvoicesTypes);
            this.PanelFlexiFaZObj.Controls.Add(this.label84);
            this.PanelFlexiFaZObj.Controls.Add(this.ChkFlexiFaZObjMailFaktury);
            this.PanelFlexiFaZObj.Controls.Add(this.label82);
            this.PanelFlexiFaZObj.Controls.Add(this.ChkFlexiFaZObjOdecistZalohy);
            this.PanelFlexiFaZObj.Controls.Add(this.ChkFlexiFaZObjSetDUZPFromDateObj);
            this.PanelFlexiFaZObj.Controls.Add(this.ChkFlexiFaZObjMakeVSFromNumberOrder);
            this.PanelFlexiFaZObj.Location = new System.Drawing.Point(4, 60);
            this.PanelFlexiFaZObj.Name = "PanelFlexiFaZObj";
            this.PanelFlexiFaZObj.Size = new System.Drawing.Size(950, 104);
            this.PanelFlexiFaZObj.TabIndex = 57;
            // 
            // CmbFlexiBeeIssuedInvoicesTypes
            // 
            this.CmbFlexiBeeIssuedInvoicesTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFlexiBeeIssuedInvoicesTypes.DropDownWidth = 500;
            this.CmbFlexiBeeIssuedInvoicesTypes.FormattingEnabled = true;
            this.CmbFlexiBeeIssuedInvoicesTypes.Location = new System.Drawing.Point(619, 4);
            this.CmbFlexiBeeIssuedInvoicesTypes.Name = "CmbFlexiBeeIssuedInvoicesTypes";
            this.CmbFlexiBeeIssuedInvoicesTypes.Size = new System.Drawing.Size(174, 21);
            this.CmbFlexiBeeIssuedInvoicesTypes.TabIndex = 73;
            this.toolTip1.SetToolTip(this.CmbFlexiBeeIssuedInvoicesTypes, "Vyberte filtr, který budete používat jako výchozí filtr pro načítání objednávek" +
                    " z FlexiBee.");
            this.CmbFlexiBeeIssuedInvoicesTypes.Visible = false;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(457, 9);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(156, 13);
            this.label84.TabIndex = 72;
            this.label84.Text = "Pro vydanou fakturu použít typ:";
            this.label84.Visible = false;
            // 
            // ChkFlexiFaZObjMailFaktury
            // 
            this.ChkFlexiFaZObjMailFaktury.AutoSize = true;
            this.ChkFlexiFaZObjMailFaktury.Location = new System.Drawing.Point(7, 33);
            this.ChkFlexiFaZObjMailFaktury.Name = "ChkFlexiFaZObjMailFaktury";
            this.ChkFlexiFaZObjMailFaktury.Size = new System.Drawing.Size(224, 17);
            this.ChkFlexiFaZObjMailFaktury.TabIndex = 71;
            this.ChkFlexiFaZObjMailFaktury.Text = "Vytvořenou fakturu chci přiložit do e-mailu";
            this.toolTip1.SetToolTip(this.ChkFlexiFaZObjMailFaktury, "Zaškrtněte, pokud chcete vytvořenou fakturu z Flexi přiložit do e-mailu odesílané" +
                    "mu klientovi.");
            this.ChkFlexiFaZObjMailFaktury.UseVisualStyleBackColor = true;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(5, 79);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(925, 13);
            this.label82.TabIndex = 70;
            this.label82.Text = "Pokud chcete odečíst z faktury zálohu, která ještě nebyla uhrazená, musíte to povo" +
                "lit v Nastavení firmy - záložka Moduly/Prodej/Faktura a zaškrtnout Povolit odpoč" +
                "et neuhrazené vydané zálohy.";
            // 
            // ChkFlexiFaZObjOdecistZalohy
            // 
            this.ChkFlexiFaZObjOdecistZalohy.AutoSize = true;
            this.ChkFlexiFaZObjOdecistZalohy.Location = new System.Drawing.Point(7, 57);
            this.ChkFlexiFaZObjOdecistZalohy.Name = "ChkFlexiFaZObjOdecistZalohy";
            this.ChkFlexiFaZObjOdecistZalohy.Size = new System.Drawing.Size(215, 17);
            this.ChkFlexiFaZObjOdecistZalohy.TabIndex = 69;
            this.ChkFlexiFaZObjOdecistZalohy.Text = "Chci na vydané faktuře odečíst zálohy. ";
            this.toolTip1.SetToolTip(this.ChkFlexiFaZObjOdecistZalohy, "Zaškrtněte, pokud chcete na vydané faktuře odečíst zálohy, které se vztahují k př" +
                    "ijaté objednávce.");
            this.ChkFlexiFaZObjOdecistZalohy.UseVisualStyleBackColor = true;
            // 
            // ChkFlexiFaZObjSetDUZPFromDateObj
            // 
            this.ChkFlexiFaZObjSetDUZPFromDateObj.AutoSize = true;
            this.ChkFlexiFaZObjSetDUZPFromDateObj.Location = new System.Drawing.Point(272, 33);
            this.ChkFlexiFaZObjSetDUZPFromDateObj.Name = "ChkFlexiFaZObjSetDUZPFromDateObj";
            this.ChkFlexiFaZObjSetDUZPFromDateObj.Size = new System.Drawing.Size(729, 17);
            this.ChkFlexiFaZObjSetDUZPFromDateObj.TabIndex = 68;
            this.ChkFlexiFaZObjSetDUZPFromDateObj.Text = "Jako datum UZP na faktuře nastavit datum vystavení objednávky - to FB neumi v jedn" +
                    "om pozadavku, muselo by se nastavovat druhym pozadavkem";
            this.toolTip1.SetToolTip(this.ChkFlexiFaZObjSetDUZPFromDateObj, "Zaškrtněte, pokud chcete jako datum uskutečněného zdanitelného plnění na faktuře" +
                    " nastavit datum vystavení přijaté objednávky ve Flexi.");
            this.ChkFlexiFaZObjSetDUZPFromDateObj.UseVisualStyleBackColor = true;
            this.ChkFlexiFaZObjSetDUZPFromDateObj.Visible = false;
            // 
            // ChkFlexiFaZObjMakeVSFromNumberOrder
            // 
            this.ChkFlexiFaZObjMakeVSFromNumberOrder.AutoSize = true;
            this.ChkFlexiFaZObjMakeVSFromNumberOrder.Location = new System.Drawing.Point(7, 8);
            this.ChkFlexiFaZObjMakeVSFromNumberOrder.Name = "ChkFlexiFaZObjMakeVSFromNumberOrder";
            this.ChkFlexiFaZObjMakeVSFromNumberOrder.Size = new System.Drawing.Size(424, 17);
            this.ChkFlexiFaZObjMakeVSFromNumberOrder.TabIndex = 66;
            this.ChkFlexiFaZObjMakeVSFromNumberOrder.Text = "Jako variabilní symbol na faktuře nastavit hodnotu z pole Číslo došlé na objednávc" +
                    "e";
            this.toolTip1.SetToolTip(this.ChkFlexiFaZObjMakeVSFromNumberOrder, "Zaškrtněte, pokud chcete jako variabilní symbol na faktuře nastavit hodnotu z pol" +
                    "e Číslo došlé na objednávce.");
            this.ChkFlexiFaZObjMakeVSFromNumberOrder.UseVisualStyleBackColor = true;
            // 
            // ChkFlexiFaZObj
            // 
            this.ChkFlexiFaZObj.AutoSize = true;
            this.ChkFlexiFaZObj.Location = new System.Drawing.Point(11, 40);
            this.ChkFlexiFaZObj.Name = "ChkFlexiFaZObj";
            this.ChkFlexiFaZObj.Size = new System.Drawing.Size(272, 17);
            this.ChkFlexiFaZObj.TabIndex = 54;
            this.ChkFlexiFaZObj.Text = "Chci z přijatých objednávek vytvářet vydané faktury";
            this.toolTip1.SetToolTip(this.ChkFlexiFaZObj, "Pokud expedujete z přijatých objednávek a chcete při odeslání dat dopravcům zárov" +
                    "eň vytvořit ke každé objednávce vydanou fakturu.");
            this.ChkFlexiFaZObj.UseVisualStyleBackColor = true;
            this.ChkFlexiFaZObj.CheckedChanged += new System.EventHandler(this.ChkFlexiFaZObj_CheckedChanged);
            // 
            // ChkFlexibeeFindInvoiceByOrderNumber
            // 
            this.ChkFlexibeeFindInvoiceByOrderNumber.AutoSize = true;
            this.ChkFlexibeeFindInvoiceByOrderNumber.Location = new System.Drawing.Point(10, 201);
            this.ChkFlexibeeFindInvoiceByOrderNumber.Name = "ChkFlexibeeFindInvoiceByOrderNumber";
            this.ChkFlexibeeFindInvoiceByOrderNumber.Size = new System.Drawing.Size(491, 17);
            this.ChkFlexibeeFindInvoiceByOrderNumber.TabIndex = 65;
            this.ChkFlexibeeFindInvoiceByOrderNumber.Text = "Při expedici faktur přes čtečku -  fakturu vyhledat ve Flexi podle naskenovaného č" +
                    "ísla objednávky";
            this.toolTip1.SetToolTip(this.ChkFlexibeeFindInvoiceByOrderNumber, resources.GetString("ChkFlexibeeFindInvoiceByOrderNumber.ToolTip"));
            this.ChkFlexibeeFindInvoiceByOrderNumber.UseVisualStyleBackColor = true;
            // 
            // ChkFlexibeeUseStitkyTrackstatusV2
            // 
            this.ChkFlexibeeUseStitkyTrackstatusV2.AutoSize = true;
            this.ChkFlexibeeUseStitkyTrackstatusV2.Location = new System.Drawing.Point(14, 107);
            this.ChkFlexibeeUseStitkyTrackstatusV2.Name = "ChkFlexibeeUseStitkyTrackstatusV2";
            this.ChkFlexibeeUseStitkyTrackstatusV2.Size = new System.Drawing.Size(136, 17);
            this.ChkFlexibeeUseStitkyTrackstatusV2.TabIndex = 64;
            this.ChkFlexibeeUseStitkyTrackstatusV2.Text = "Používat detailní štítky";
            this.toolTip1.SetToolTip(this.ChkFlexibeeUseStitkyTrackstatusV2, "Pokud zaškrtnete, tak se ve FlexiBee budou pro stavy zásilek používat detailnější" +
                    " štítky podle dokumentace (TrackStatusV2).");
            this.ChkFlexibeeUseStitkyTrackstatusV2.UseVisualStyleBackColor = true;
            // 
            // label264
            // 
            this.label264.AutoSize = true;
            this.label264.Location = new System.Drawing.Point(561, 110);
            this.label264.Name = "label264";
            this.label264.Size = new System.Drawing.Size(172, 13);
            this.label264.TabIndex = 62;
            this.label264.Text = "Výchozí filtr pro skladové doklady: ";
            // 
            // CmbFlexiBeeFiltersVydejky
            // 
            this.CmbFlexiBeeFiltersVydejky.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFlexiBeeFiltersVydejky.DropDownWidth = 500;
            this.CmbFlexiBeeFiltersVydejky.FormattingEnabled = true;
            this.CmbFlexiBeeFiltersVydejky.Location = new System.Drawing.Point(563, 126);
            this.CmbFlexiBeeFiltersVydejky.Name = "CmbFlexiBeeFiltersVydejky";
            this.CmbFlexiBeeFiltersVydejky.Size = new System.Drawing.Size(166, 21);
            this.CmbFlexiBeeFiltersVydejky.TabIndex = 63;
            this.toolTip1.SetToolTip(this.CmbFlexiBeeFiltersVydejky, "Vyberte filtr, který budete používat jako výchozí filtr pro načítání skladových" +
                    " dokladů z FlexiBee.");
            this.CmbFlexiBeeFiltersVydejky.SelectedIndexChanged += new System.EventHandler(this.CmbFlexiBeeFiltersVydejky_SelectedIndexChanged);
            // 
            // groupBox41
            // 
            this.groupBox41.Controls.Add(this.ChkFlexibeeVydejkyDobirka);
            this.groupBox41.Location = new System.Drawing.Point(564, 157);
            this.groupBox41.Name = "groupBox41";
            this.groupBox41.Size = new System.Drawing.Size(398, 49);
            this.groupBox41.TabIndex = 60;
            this.groupBox41.TabStop = false;
            this.groupBox41.Text = "Expedice ze skladových dokladů";
            // 
            // ChkFlexibeeVydejkyDobirka
            // 
            this.ChkFlexibeeVydejkyDobirka.AutoSize = true;
            this.ChkFlexibeeVydejkyDobirka.Location = new System.Drawing.Point(6, 19);
            this.ChkFlexibeeVydejkyDobirka.Name = "ChkFlexibeeVydejkyDobirka";
            this.ChkFlexibeeVydejkyDobirka.Size = new System.Drawing.Size(387, 17);
            this.ChkFlexibeeVydejkyDobirka.TabIndex = 59;
            this.ChkFlexibeeVydejkyDobirka.Text = "Při expedici ze skladových dokladů nastavit u všech zásilek platbu dobírkou";
            this.toolTip1.SetToolTip(this.ChkFlexibeeVydejkyDobirka, resources.GetString("ChkFlexibeeVydejkyDobirka.ToolTip"));
            this.ChkFlexibeeVydejkyDobirka.UseVisualStyleBackColor = true;
            // 
            // ChkFlexibeeIncludePDFInvoiceInMail
            // 
            this.ChkFlexibeeIncludePDFInvoiceInMail.AutoSize = true;
            this.ChkFlexibeeIncludePDFInvoiceInMail.Location = new System.Drawing.Point(10, 168);
            this.ChkFlexibeeIncludePDFInvoiceInMail.Name = "ChkFlexibeeIncludePDFInvoiceInMail";
            this.ChkFlexibeeIncludePDFInvoiceInMail.Size = new System.Drawing.Size(228, 17);
            this.ChkFlexibeeIncludePDFInvoiceInMail.TabIndex = 57;
            this.ChkFlexibeeIncludePDFInvoiceInMail.Text = "Přiložit do e-mailu fakturu z FlexiBee v PDF";
            this.toolTip1.SetToolTip(this.ChkFlexibeeIncludePDFInvoiceInMail, "Pokud zaškrtnete, tak se do informačního e-mailu s číslem zásilky přiloží také fak" +
                    "tura v PDF.");
            this.ChkFlexibeeIncludePDFInvoiceInMail.UseVisualStyleBackColor = true;
            // 
            // label188
            // 
            this.label188.AutoSize = true;
            this.label188.Location = new System.Drawing.Point(740, 110);
            this.label188.Name = "label188";
            this.label188.Size = new System.Drawing.Size(158, 13);
            this.label188.TabIndex = 56;
            this.label188.Text = "Výchozí rozsah datumů ve filtru:";
            // 
            // CmbFlexiBeeDatesInterval
            // 
            this.CmbFlexiBeeDatesInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFlexiBeeDatesInterval.FormattingEnabled = true;
            this.CmbFlexiBeeDatesInterval.Location = new System.Drawing.Point(743, 126);
            this.CmbFlexiBeeDatesInterval.Name = "CmbFlexiBeeDatesInterval";
            this.CmbFlexiBeeDatesInterval.Size = new System.Drawing.Size(211, 21);
            this.CmbFlexiBeeDatesInterval.TabIndex = 55;
            this.toolTip1.SetToolTip(this.CmbFlexiBeeDatesInterval, "Zvolte výchozí rozsah datumů, který budete používat při načítání záznamů z FlexiB" +
                    "ee. Vždy se načtou záznamy od zvoleného datumu do dneška. Oba dva datumy můžete ještě upravit přímo ve filtru.");
            this.CmbFlexiBeeDatesInterval.SelectedIndexChanged += new System.EventHandler(this.CmbFlexiBeeDatesInterval_SelectedIndexChanged);
            // 
            // BtnFBGetFilters
            // 
            this.BtnFBGetFilters.Location = new System.Drawing.Point(10, 126);
            this.BtnFBGetFilters.Name = "BtnFBGetFilters";
            this.BtnFBGetFilters.Size = new System.Drawing.Size(152, 23);
            this.BtnFBGetFilters.TabIndex = 17;
            this.BtnFBGetFilters.Text = "Načíst filtry a založit štítky";
            this.toolTip1.SetToolTip(this.BtnFBGetFilters, "Pro vybranou firmu načte z FlexiBee seznam pojmenovaných filtrů, a zároveň do Fl" +
                    "exiBee založí štítky, které budou sloužit pro označení stavů zásilek.");
            this.BtnFBGetFilters.UseVisualStyleBackColor = true;
            this.BtnFBGetFilters.Click += new System.EventHandler(this.BtnFBGetFilters_Click);
            // 
            // label183
            // 
            this.label183.AutoSize = true;
            this.label183.Location = new System.Drawing.Point(370, 110);
            this.label183.Name = "label183";
            this.label183.Size = new System.Drawing.Size(159, 13);
            this.label183.TabIndex = 53;
            this.label183.Text = "Výchozí filtr pro vydané faktury: ";
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.pictureBoxFBPass);
            this.groupBox27.Controls.Add(this.label182);
            this.groupBox27.Controls.Add(this.cmbFBUcetniJednotky);
            this.groupBox27.Controls.Add(this.txtFBPass);
            this.groupBox27.Controls.Add(this.label179);
            this.groupBox27.Controls.Add(this.txtFBUser);
            this.groupBox27.Controls.Add(this.label180);
            this.groupBox27.Controls.Add(this.btnFBGetData);
            this.groupBox27.Controls.Add(this.label181);
            this.groupBox27.Controls.Add(this.txtFBServer);
            this.groupBox27.Location = new System.Drawing.Point(3, 18);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(959, 75);
            this.groupBox27.TabIndex = 23;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "Přístup k FlexiBee";
            // 
            // pictureBoxFBPass
            // 
            this.pictureBoxFBPass.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFBPass.Image")));
            this.pictureBoxFBPass.Location = new System.Drawing.Point(561, 39);
            this.pictureBoxFBPass.Name = "pictureBoxFBPass";
            this.pictureBoxFBPass.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxFBPass.TabIndex = 52;
            this.pictureBoxFBPass.TabStop = false;
            this.pictureBoxFBPass.Visible = false;
            this.pictureBoxFBPass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxFBPass_MouseDown);
            this.pictureBoxFBPass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxFBPass_MouseUp);
            // 
            // label182
            // 
            this.label182.AutoSize = true;
            this.label182.Location = new System.Drawing.Point(737, 21);
            this.label182.Name = "label182";
            this.label182.Size = new System.Drawing.Size(74, 13);
            this.label182.TabIndex = 16;
            this.label182.Text = "Vybraná firma:";
            // 
            // cmbFBUcetniJednotky
            // 
            this.cmbFBUcetniJednotky.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFBUcetniJednotky.FormattingEnabled = true;
            this.cmbFBUcetniJednotky.Location = new System.Drawing.Point(740, 37);
            this.cmbFBUcetniJednotky.Name = "cmbFBUcetniJednotky";
            this.cmbFBUcetniJednotky.Size = new System.Drawing.Size(211, 21);
            this.cmbFBUcetniJednotky.TabIndex = 12;
            this.toolTip1.SetToolTip(this.cmbFBUcetniJednotky, "Zvolte firmu, ve které chcete expedovat přes Balíkobot.");
            this.cmbFBUcetniJednotky.SelectedIndexChanged += new System.EventHandler(this.cmbFBUcetniJednotky_SelectedIndexChanged);
            // 
            // txtFBPass
            // 
            this.txtFBPass.Location = new System.Drawing.Point(448, 37);
            this.txtFBPass.Name = "txtFBPass";
            this.txtFBPass.PasswordChar = '*';
            this.txtFBPass.Size = new System.Drawing.Size(131, 20);
            this.txtFBPass.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtFBPass, "Zadejte heslo uživatele, pod kterým se přihlašujete do FlexiBee.");
            this.txtFBPass.UseSystemPasswordChar = true;
            // 
            // label179
            // 
            this.label179.AutoSize = true;
            this.label179.Location = new System.Drawing.Point(278, 20);
            this.label179.Name = "label179";
            this.label179.Size = new System.Drawing.Size(154, 13);
            this.label179.TabIndex = 9;
            this.label179.Text = "Uživatelské jméno do FlexiBee:";
            // 
            // txtFBUser
            // 
            this.txtFBUser.Location = new System.Drawing.Point(282, 38);
            this.txtFBUser.Name = "txtFBUser";
            this.txtFBUser.Size = new System.Drawing.Size(152, 20);
            this.txtFBUser.TabIndex = 3;
            this.toolTip1.SetToolTip(this.txtFBUser, "Zadejte jméno uživatele, pod kterým se přihlašujete do FlexiBee. ");
            // 
            // label180
            // 
            this.label180.AutoSize = true;
            this.label180.Location = new System.Drawing.Point(445, 19);
            this.label180.Name = "label180";
            this.label180.Size = new System.Drawing.Size(95, 13);
            this.label180.TabIndex = 11;
            this.label180.Text = "Heslo do FlexiBee:";
            // 
            // btnFBGetData
            // 
            this.btnFBGetData.Location = new System.Drawing.Point(585, 36);
            this.btnFBGetData.Name = "btnFBGetData";
            this.btnFBGetData.Size = new System.Drawing.Size(141, 23);
            this.btnFBGetData.TabIndex = 5;
            this.btnFBGetData.Text = "Načíst data z FlexiBee";
            this.toolTip1.SetToolTip(this.btnFBGetData, "Načte seznam firem z FlexiBee");
            this.btnFBGetData.UseVisualStyleBackColor = true;
        }
    }
}
