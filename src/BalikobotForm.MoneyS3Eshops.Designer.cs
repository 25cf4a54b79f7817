/*
 * Lays out the settings tabs for several e-shop and accounting systems, and wires their event
 * handlers.
 */
using System;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm
    {
        private void InitializeComponentPart11()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalikobotForm));
            this.btnFBGetData.Click += new System.EventHandler(this.btnFBGetData_Click);
            this.label181.AutoSize = true;
            this.label181.Location = new System.Drawing.Point(4, 22);
            this.label181.Name = "label181";
            this.label181.Size = new System.Drawing.Size(162, 13);
            this.label181.TabIndex = 7;
            this.label181.Text = "Adresa vašeho FlexiBee serveru:";
            this.toolTip1.SetToolTip(this.label181, "Adresář, ve kterém máte nainstalovanou Pohodu");
            this.txtFBServer.Location = new System.Drawing.Point(7, 38);
            this.txtFBServer.Name = "txtFBServer";
            this.txtFBServer.Size = new System.Drawing.Size(261, 20);
            this.txtFBServer.TabIndex = 1;
            this.txtFBServer.TabStop = false;
            this.toolTip1.SetToolTip(this.txtFBServer, "Adresa vašeho serveru FlexiBee včetně portu, např. https://demo.flexibee.eu:5434"
 + "");
            this.CmbFlexiBeeFiltersInvoices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFlexiBeeFiltersInvoices.DropDownWidth = 500;
            this.CmbFlexiBeeFiltersInvoices.FormattingEnabled = true;
            this.CmbFlexiBeeFiltersInvoices.Location = new System.Drawing.Point(372, 126);
            this.CmbFlexiBeeFiltersInvoices.Name = "CmbFlexiBeeFiltersInvoices";
            this.CmbFlexiBeeFiltersInvoices.Size = new System.Drawing.Size(174, 21);
            this.CmbFlexiBeeFiltersInvoices.TabIndex = 54;
            this.toolTip1.SetToolTip(this.CmbFlexiBeeFiltersInvoices, "Vyberte filtr, který budete používat jako výchozí filtr pro načítání faktur z Fle" +
        "xiBee.");
            this.CmbFlexiBeeFiltersInvoices.SelectedIndexChanged += new System.EventHandler(this.CmbFlexiBeeFiltersInvoices_SelectedIndexChanged);
            this.CmbFlexiBeeFiltersOrders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFlexiBeeFiltersOrders.DropDownWidth = 500;
            this.CmbFlexiBeeFiltersOrders.FormattingEnabled = true;
            this.CmbFlexiBeeFiltersOrders.Location = new System.Drawing.Point(181, 126);
            this.CmbFlexiBeeFiltersOrders.Name = "CmbFlexiBeeFiltersOrders";
            this.CmbFlexiBeeFiltersOrders.Size = new System.Drawing.Size(174, 21);
            this.CmbFlexiBeeFiltersOrders.TabIndex = 52;
            this.toolTip1.SetToolTip(this.CmbFlexiBeeFiltersOrders, "Vyberte filtr, který budete používat jako výchozí filtr pro načítání objednávek " +
        "z FlexiBee.");
            this.CmbFlexiBeeFiltersOrders.SelectedIndexChanged += new System.EventHandler(this.CmbFlexiBeeFiltersOrders_SelectedIndexChanged);
            this.label184.AutoSize = true;
            this.label184.Location = new System.Drawing.Point(179, 110);
            this.label184.Name = "label184";
            this.label184.Size = new System.Drawing.Size(176, 13);
            this.label184.TabIndex = 51;
            this.label184.Text = "Výchozí filtr pro přijaté objednávky: ";
            this.shoptet.Controls.Add(this.GrpShoptetProductsExport);
            this.shoptet.Controls.Add(this.GrpShoptetOrdersExport);
            this.shoptet.Location = new System.Drawing.Point(4, 22);
            this.shoptet.Name = "shoptet";
            this.shoptet.Size = new System.Drawing.Size(968, 461);
            this.shoptet.TabIndex = 2;
            this.shoptet.Text = "Shoptet";
            this.shoptet.UseVisualStyleBackColor = true;
            // 
            // GrpShoptetProductsExport
            // 
            this.GrpShoptetProductsExport.Controls.Add(this.label238);
            this.GrpShoptetProductsExport.Controls.Add(this.ChkShoptetUseProductExport);
            this.GrpShoptetProductsExport.Controls.Add(this.PanelShoptetProductsExport);
            this.GrpShoptetProductsExport.Location = new System.Drawing.Point(3, 168);
            this.GrpShoptetProductsExport.Name = "GrpShoptetProductsExport";
            this.GrpShoptetProductsExport.Size = new System.Drawing.Size(961, 175);
            this.GrpShoptetProductsExport.TabIndex = 71;
            this.GrpShoptetProductsExport.TabStop = false;
            this.GrpShoptetProductsExport.Text = "Produkty";
            // 
            // label238
            // 
            this.label238.AutoSize = true;
            this.label238.Location = new System.Drawing.Point(7, 16);
            this.label238.Name = "label238";
            this.label238.Size = new System.Drawing.Size(877, 26);
            this.label238.TabIndex = 64;
            this.label238.Text = resources.GetString("label238.Text");
            // 
            // ChkShoptetUseProductExport
            // 
            this.ChkShoptetUseProductExport.AutoSize = true;
            this.ChkShoptetUseProductExport.Location = new System.Drawing.Point(10, 50);
            this.ChkShoptetUseProductExport.Name = "ChkShoptetUseProductExport";
            this.ChkShoptetUseProductExport.Size = new System.Drawing.Size(228, 17);
            this.ChkShoptetUseProductExport.TabIndex = 65;
            this.ChkShoptetUseProductExport.Text = "Chci načítat seznam produktů ze Shoptetu";
            this.ChkShoptetUseProductExport.UseVisualStyleBackColor = true;
            this.ChkShoptetUseProductExport.CheckedChanged += new System.EventHandler(this.ChkShoptetUseProductExport_CheckedChanged);
            // 
            // PanelShoptetProductsExport
            // 
            this.PanelShoptetProductsExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelShoptetProductsExport.Controls.Add(this.BtnShoptetProductListUpdateNow);
            this.PanelShoptetProductsExport.Controls.Add(this.CmbShoptetProductListUpdateInterval);
            this.PanelShoptetProductsExport.Controls.Add(this.label239);
            this.PanelShoptetProductsExport.Controls.Add(this.TxtShoptetProductsExportUrl);
            this.PanelShoptetProductsExport.Controls.Add(this.label237);
            this.PanelShoptetProductsExport.Enabled = false;
            this.PanelShoptetProductsExport.Location = new System.Drawing.Point(10, 73);
            this.PanelShoptetProductsExport.Name = "PanelShoptetProductsExport";
            this.PanelShoptetProductsExport.Size = new System.Drawing.Size(945, 86);
            this.PanelShoptetProductsExport.TabIndex = 66;
            // 
            // BtnShoptetProductListUpdateNow
            // 
            this.BtnShoptetProductListUpdateNow.Location = new System.Drawing.Point(582, 52);
            this.BtnShoptetProductListUpdateNow.Name = "BtnShoptetProductListUpdateNow";
            this.BtnShoptetProductListUpdateNow.Size = new System.Drawing.Size(241, 23);
            this.BtnShoptetProductListUpdateNow.TabIndex = 66;
            this.BtnShoptetProductListUpdateNow.Text = "Stáhnout seznam produktů ze Shoptetu teď";
            this.BtnShoptetProductListUpdateNow.UseVisualStyleBackColor = true;
            this.BtnShoptetProductListUpdateNow.Click += new System.EventHandler(this.BtnShoptetProductListUpdateNow_Click);
            // 
            // CmbShoptetProductListUpdateInterval
            // 
            this.CmbShoptetProductListUpdateInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbShoptetProductListUpdateInterval.DropDownWidth = 250;
            this.CmbShoptetProductListUpdateInterval.FormattingEnabled = true;
            this.CmbShoptetProductListUpdateInterval.Location = new System.Drawing.Point(383, 54);
            this.CmbShoptetProductListUpdateInterval.MaxDropDownItems = 10;
            this.CmbShoptetProductListUpdateInterval.Name = "CmbShoptetProductListUpdateInterval";
            this.CmbShoptetProductListUpdateInterval.Size = new System.Drawing.Size(178, 21);
            this.CmbShoptetProductListUpdateInterval.TabIndex = 65;
            // 
            // label239
            // 
            this.label239.AutoSize = true;
            this.label239.Location = new System.Drawing.Point(4, 59);
            this.label239.Name = "label239";
            this.label239.Size = new System.Drawing.Size(380, 13);
            this.label239.TabIndex = 64;
            this.label239.Text = "Stáhnout seznam produktů ze Shoptetu, pokud je stávající seznam starší než: ";
            // 
            // TxtShoptetProductsExportUrl
            // 
            this.TxtShoptetProductsExportUrl.Location = new System.Drawing.Point(3, 20);
            this.TxtShoptetProductsExportUrl.Name = "TxtShoptetProductsExportUrl";
            this.TxtShoptetProductsExportUrl.Size = new System.Drawing.Size(937, 20);
            this.TxtShoptetProductsExportUrl.TabIndex = 63;
            // 
            // label237
            // 
            this.label237.AutoSize = true;
            this.label237.Location = new System.Drawing.Point(0, 4);
            this.label237.Name = "label237";
            this.label237.Size = new System.Drawing.Size(189, 13);
            this.label237.TabIndex = 62;
            this.label237.Text = "Adresa exportu produktů ze Shoptetu: ";
            // 
            // GrpShoptetOrdersExport
            // 
            this.GrpShoptetOrdersExport.Controls.Add(this.PanelShoptetCisRadaPrefix);
            this.GrpShoptetOrdersExport.Controls.Add(this.label242);
            this.GrpShoptetOrdersExport.Controls.Add(this.BtnShoptetOrdersListUpdateNow);
            this.GrpShoptetOrdersExport.Controls.Add(this.CmbShoptetDatesInterval);
            this.GrpShoptetOrdersExport.Controls.Add(this.CmbShoptetOrdersListUpdateInterval);
            this.GrpShoptetOrdersExport.Controls.Add(this.label235);
            this.GrpShoptetOrdersExport.Controls.Add(this.ChkShoptetUseDatesInterval);
            this.GrpShoptetOrdersExport.Controls.Add(this.label236);
            this.GrpShoptetOrdersExport.Controls.Add(this.TxtShoptetExportUrl);
            this.GrpShoptetOrdersExport.Location = new System.Drawing.Point(3, 9);
            this.GrpShoptetOrdersExport.Name = "GrpShoptetOrdersExport";
            this.GrpShoptetOrdersExport.Size = new System.Drawing.Size(962, 133);
            this.GrpShoptetOrdersExport.TabIndex = 70;
            this.GrpShoptetOrdersExport.TabStop = false;
            this.GrpShoptetOrdersExport.Text = "Objednávky";
            // 
            // PanelShoptetCisRadaPrefix
            // 
            this.PanelShoptetCisRadaPrefix.Controls.Add(this.label259);
            this.PanelShoptetCisRadaPrefix.Controls.Add(this.TxtShoptetCisRadaPrefix);
            this.PanelShoptetCisRadaPrefix.Location = new System.Drawing.Point(801, 58);
            this.PanelShoptetCisRadaPrefix.Name = "PanelShoptetCisRadaPrefix";
            this.PanelShoptetCisRadaPrefix.Size = new System.Drawing.Size(155, 23);
            this.PanelShoptetCisRadaPrefix.TabIndex = 72;
            // 
            // label259
            // 
            this.label259.AutoSize = true;
            this.label259.Location = new System.Drawing.Point(3, 3);
            this.label259.Name = "label259";
            this.label259.Size = new System.Drawing.Size(98, 13);
            this.label259.TabIndex = 70;
            this.label259.Text = "Prefix číselné řady:";
            // 
            // TxtShoptetCisRadaPrefix
            // 
            this.TxtShoptetCisRadaPrefix.Location = new System.Drawing.Point(103, 1);
            this.TxtShoptetCisRadaPrefix.Name = "TxtShoptetCisRadaPrefix";
            this.TxtShoptetCisRadaPrefix.Size = new System.Drawing.Size(48, 20);
            this.TxtShoptetCisRadaPrefix.TabIndex = 71;
            // 
            // label242
            // 
            this.label242.Location = new System.Drawing.Point(6, 84);
            this.label242.Name = "label242";
            this.label242.Size = new System.Drawing.Size(438, 46);
            this.label242.TabIndex = 67;
            this.label242.Text = resources.GetString("label242.Text");
            // 
            // BtnShoptetOrdersListUpdateNow
            // 
            this.BtnShoptetOrdersListUpdateNow.Location = new System.Drawing.Point(679, 99);
            this.BtnShoptetOrdersListUpdateNow.Name = "BtnShoptetOrdersListUpdateNow";
            this.BtnShoptetOrdersListUpdateNow.Size = new System.Drawing.Size(241, 23);
            this.BtnShoptetOrdersListUpdateNow.TabIndex = 69;
            this.BtnShoptetOrdersListUpdateNow.Text = "Stáhnout seznam objednávek ze Shoptetu teď";
            this.BtnShoptetOrdersListUpdateNow.UseVisualStyleBackColor = true;
            this.BtnShoptetOrdersListUpdateNow.Click += new System.EventHandler(this.BtnShoptetOrdersListUpdateNow_Click);
            // 
            // CmbShoptetDatesInterval
            // 
            this.CmbShoptetDatesInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbShoptetDatesInterval.Enabled = false;
            this.CmbShoptetDatesInterval.FormattingEnabled = true;
            this.CmbShoptetDatesInterval.Location = new System.Drawing.Point(535, 59);
            this.CmbShoptetDatesInterval.Name = "CmbShoptetDatesInterval";
            this.CmbShoptetDatesInterval.Size = new System.Drawing.Size(209, 21);
            this.CmbShoptetDatesInterval.TabIndex = 57;
            this.toolTip1.SetToolTip(this.CmbShoptetDatesInterval, "Zvolte výchozí rozsah datumů, který budete používat při načítání záznamů ze Shopt" +
        "etu. Vždy se načtou záznamy od zvoleného datumu do dneška. Oba dva datumy můžete" +
        " ještě upravit přímo ve filtru.");
            this.CmbShoptetDatesInterval.SelectedIndexChanged += new System.EventHandler(this.CmbShoptetDatesInterval_SelectedIndexChanged);
            // 
            // CmbShoptetOrdersListUpdateInterval
            // 
            this.CmbShoptetOrdersListUpdateInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbShoptetOrdersListUpdateInterval.DropDownWidth = 250;
            this.CmbShoptetOrdersListUpdateInterval.FormattingEnabled = true;
            this.CmbShoptetOrdersListUpdateInterval.Location = new System.Drawing.Point(450, 101);
            this.CmbShoptetOrdersListUpdateInterval.MaxDropDownItems = 10;
            this.CmbShoptetOrdersListUpdateInterval.Name = "CmbShoptetOrdersListUpdateInterval";
            this.CmbShoptetOrdersListUpdateInterval.Size = new System.Drawing.Size(205, 21);
            this.CmbShoptetOrdersListUpdateInterval.TabIndex = 68;
            // 
            // label235
            // 
            this.label235.AutoSize = true;
            this.label235.Location = new System.Drawing.Point(308, 62);
            this.label235.Name = "label235";
            this.label235.Size = new System.Drawing.Size(227, 13);
            this.label235.TabIndex = 58;
            this.label235.Text = "Výchozí rozsah datumů v exportu objednávek:";
            // 
            // ChkShoptetUseDatesInterval
            // 
            this.ChkShoptetUseDatesInterval.AutoSize = true;
            this.ChkShoptetUseDatesInterval.Location = new System.Drawing.Point(10, 61);
            this.ChkShoptetUseDatesInterval.Name = "ChkShoptetUseDatesInterval";
            this.ChkShoptetUseDatesInterval.Size = new System.Drawing.Size(281, 17);
            this.ChkShoptetUseDatesInterval.TabIndex = 59;
            this.ChkShoptetUseDatesInterval.Text = "Pro export objednávek používat filtr na rozsah datumů";
            this.ChkShoptetUseDatesInterval.UseVisualStyleBackColor = true;
            this.ChkShoptetUseDatesInterval.CheckedChanged += new System.EventHandler(this.ChkShoptetUseDatesInterval_CheckedChanged);
            // 
            // label236
            // 
            this.label236.AutoSize = true;
            this.label236.Location = new System.Drawing.Point(5, 16);
            this.label236.Name = "label236";
            this.label236.Size = new System.Drawing.Size(143, 13);
            this.label236.TabIndex = 60;
            this.label236.Text = "Adresa exportu objednávek: ";
            // 
            // TxtShoptetExportUrl
            // 
            this.TxtShoptetExportUrl.Location = new System.Drawing.Point(8, 32);
            this.TxtShoptetExportUrl.Name = "TxtShoptetExportUrl";
            this.TxtShoptetExportUrl.Size = new System.Drawing.Size(945, 20);
            this.TxtShoptetExportUrl.TabIndex = 61;
            // 
            // weby24
            // 
            this.weby24.Controls.Add(this.ChkWeby24WriteData);
            this.weby24.Controls.Add(this.ChkWeby24OthersPolskoZasilkovnaUdanaCena);
            this.weby24.Controls.Add(this.groupBox42);
            this.weby24.Controls.Add(this.groupBox40);
            this.weby24.Location = new System.Drawing.Point(4, 22);
            this.weby24.Name = "weby24";
            this.weby24.Padding = new System.Windows.Forms.Padding(3);
            this.weby24.Size = new System.Drawing.Size(968, 461);
            this.weby24.TabIndex = 3;
            this.weby24.Text = "Weby24";
            this.weby24.UseVisualStyleBackColor = true;
            // 
            // ChkWeby24WriteData
            // 
            this.ChkWeby24WriteData.AutoSize = true;
            this.ChkWeby24WriteData.Location = new System.Drawing.Point(18, 193);
            this.ChkWeby24WriteData.Name = "ChkWeby24WriteData";
            this.ChkWeby24WriteData.Size = new System.Drawing.Size(269, 17);
            this.ChkWeby24WriteData.TabIndex = 75;
            this.ChkWeby24WriteData.Text = "Chci zapisovat informace o zásilce zpět do Weby24";
            this.toolTip1.SetToolTip(this.ChkWeby24WriteData, "Po odeslání dat dopravci a při kontrole stavu zásilek zapisuje do Weby24 číslo zá" +
        "silky, odkaz na sledování a stav zásilky. Prémiová funkce č. 6.");
            this.ChkWeby24WriteData.UseVisualStyleBackColor = true;
            // 
            // ChkWeby24OthersPolskoZasilkovnaUdanaCena
            // 
            this.ChkWeby24OthersPolskoZasilkovnaUdanaCena.AutoSize = true;
            this.ChkWeby24OthersPolskoZasilkovnaUdanaCena.Location = new System.Drawing.Point(18, 167);
            this.ChkWeby24OthersPolskoZasilkovnaUdanaCena.Name = "ChkWeby24OthersPolskoZasilkovnaUdanaCena";
            this.ChkWeby24OthersPolskoZasilkovnaUdanaCena.Size = new System.Drawing.Size(511, 17);
            this.ChkWeby24OthersPolskoZasilkovnaUdanaCena.TabIndex = 74;
            this.ChkWeby24OthersPolskoZasilkovnaUdanaCena.Text = "U zásilek zasílaných do Polska přes Zásilkovnu nastavit automaticky udanou cenu p" +
    "odle výše dobírky";
            this.toolTip1.SetToolTip(this.ChkWeby24OthersPolskoZasilkovnaUdanaCena, resources.GetString("ChkWeby24OthersPolskoZasilkovnaUdanaCena.ToolTip"));
            this.ChkWeby24OthersPolskoZasilkovnaUdanaCena.UseVisualStyleBackColor = true;
            // 
            // groupBox42
            // 
            this.groupBox42.Controls.Add(this.label267);
            this.groupBox42.Controls.Add(this.pictureBoxWeby24Pass);
            this.groupBox42.Controls.Add(this.TxtWeby24CustomerKey);
            this.groupBox42.Controls.Add(this.TxtWeby24Pass);
            this.groupBox42.Controls.Add(this.label269);
            this.groupBox42.Controls.Add(this.TxtWeby24User);
            this.groupBox42.Controls.Add(this.label270);
            this.groupBox42.Controls.Add(this.BtnWeby24CheckConnection);
            this.groupBox42.Controls.Add(this.label271);
            this.groupBox42.Controls.Add(this.TxtWeby24Server);
            this.groupBox42.Location = new System.Drawing.Point(11, 12);
            this.groupBox42.Name = "groupBox42";
            this.groupBox42.Size = new System.Drawing.Size(947, 75);
            this.groupBox42.TabIndex = 73;
            this.groupBox42.TabStop = false;
            this.groupBox42.Text = "Přístup k Weby24";
            // 
            // label267
            // 
            this.label267.AutoSize = true;
            this.label267.Location = new System.Drawing.Point(595, 20);
            this.label267.Name = "label267";
            this.label267.Size = new System.Drawing.Size(89, 13);
            this.label267.TabIndex = 62;
            this.label267.Text = "Zákaznický klíč: ";
            // 
            // pictureBoxWeby24Pass
            // 
            this.pictureBoxWeby24Pass.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWeby24Pass.Image")));
            this.pictureBoxWeby24Pass.Location = new System.Drawing.Point(561, 39);
            this.pictureBoxWeby24Pass.Name = "pictureBoxWeby24Pass";
            this.pictureBoxWeby24Pass.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxWeby24Pass.TabIndex = 52;
            this.pictureBoxWeby24Pass.TabStop = false;
            this.pictureBoxWeby24Pass.Visible = false;
            this.pictureBoxWeby24Pass.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxWeby24Pass_MouseDown);
            this.pictureBoxWeby24Pass.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxWeby24Pass_MouseUp);
            // 
            // TxtWeby24CustomerKey
            // 
            this.TxtWeby24CustomerKey.Location = new System.Drawing.Point(598, 37);
            this.TxtWeby24CustomerKey.Name = "TxtWeby24CustomerKey";
            this.TxtWeby24CustomerKey.Size = new System.Drawing.Size(205, 20);
            this.TxtWeby24CustomerKey.TabIndex = 63;
            // 
            // TxtWeby24Pass
            // 
            this.TxtWeby24Pass.Location = new System.Drawing.Point(448, 37);
            this.TxtWeby24Pass.Name = "TxtWeby24Pass";
            this.TxtWeby24Pass.PasswordChar = '*';
            this.TxtWeby24Pass.Size = new System.Drawing.Size(131, 20);
            this.TxtWeby24Pass.TabIndex = 4;
            this.TxtWeby24Pass.UseSystemPasswordChar = true;
            // 
            // label269
            // 
            this.label269.AutoSize = true;
            this.label269.Location = new System.Drawing.Point(278, 20);
            this.label269.Name = "label269";
            this.label269.Size = new System.Drawing.Size(96, 13);
            this.label269.TabIndex = 9;
            this.label269.Text = "Uživatelské jméno:";
            // 
            // TxtWeby24User
            // 
            this.TxtWeby24User.Location = new System.Drawing.Point(282, 38);
            this.TxtWeby24User.Name = "TxtWeby24User";
            this.TxtWeby24User.Size = new System.Drawing.Size(152, 20);
            this.TxtWeby24User.TabIndex = 3;
            // 
            // label270
            // 
            this.label270.AutoSize = true;
            this.label270.Location = new System.Drawing.Point(445, 19);
            this.label270.Name = "label270";
            this.label270.Size = new System.Drawing.Size(37, 13);
            this.label270.TabIndex = 11;
            this.label270.Text = "Heslo:";
            // 
            // BtnWeby24CheckConnection
            // 
            this.BtnWeby24CheckConnection.Location = new System.Drawing.Point(827, 36);
            this.BtnWeby24CheckConnection.Name = "BtnWeby24CheckConnection";
            this.BtnWeby24CheckConnection.Size = new System.Drawing.Size(114, 23);
            this.BtnWeby24CheckConnection.TabIndex = 5;
            this.BtnWeby24CheckConnection.Text = "Kontrola spojení";
            this.BtnWeby24CheckConnection.UseVisualStyleBackColor = true;
            this.BtnWeby24CheckConnection.Click += new System.EventHandler(this.BtnWeby24CheckConnection_Click);
            // 
            // label271
            // 
            this.label271.AutoSize = true;
            this.label271.Location = new System.Drawing.Point(4, 22);
            this.label271.Name = "label271";
            this.label271.Size = new System.Drawing.Size(119, 13);
            this.label271.TabIndex = 7;
            this.label271.Text = "Adresa vašeho serveru:";
            this.toolTip1.SetToolTip(this.label271, "Adresář, ve kterém máte nainstalovanou Pohodu");
            // 
            // TxtWeby24Server
            // 
            this.TxtWeby24Server.Location = new System.Drawing.Point(7, 38);
            this.TxtWeby24Server.Name = "TxtWeby24Server";
            this.TxtWeby24Server.Size = new System.Drawing.Size(261, 20);
            this.TxtWeby24Server.TabIndex = 1;
            this.TxtWeby24Server.TabStop = false;
            // 
            // groupBox40
            // 
            this.groupBox40.Controls.Add(this.PanelWeby24CisRadaPrefix);
            this.groupBox40.Controls.Add(this.CmbWeby24DatesInterval);
            this.groupBox40.Controls.Add(this.label265);
            this.groupBox40.Controls.Add(this.ChkWeby24UseDatesInterval);
            this.groupBox40.Location = new System.Drawing.Point(11, 97);
            this.groupBox40.Name = "groupBox40";
            this.groupBox40.Size = new System.Drawing.Size(947, 52);
            this.groupBox40.TabIndex = 71;
            this.groupBox40.TabStop = false;
            this.groupBox40.Text = "Objednávky";
            // 
            // PanelWeby24CisRadaPrefix
            // 
            this.PanelWeby24CisRadaPrefix.Controls.Add(this.label263);
            this.PanelWeby24CisRadaPrefix.Controls.Add(this.TxtWeby24CisRadaPrefix);
            this.PanelWeby24CisRadaPrefix.Location = new System.Drawing.Point(782, 17);
            this.PanelWeby24CisRadaPrefix.Name = "PanelWeby24CisRadaPrefix";
            this.PanelWeby24CisRadaPrefix.Size = new System.Drawing.Size(155, 23);
            this.PanelWeby24CisRadaPrefix.TabIndex = 72;
            // 
            // label263
            // 
            this.label263.AutoSize = true;
            this.label263.Location = new System.Drawing.Point(3, 3);
            this.label263.Name = "label263";
            this.label263.Size = new System.Drawing.Size(98, 13);
            this.label263.TabIndex = 70;
            this.label263.Text = "Prefix číselné řady:";
            // 
            // TxtWeby24CisRadaPrefix
            // 
            this.TxtWeby24CisRadaPrefix.Location = new System.Drawing.Point(103, 1);
            this.TxtWeby24CisRadaPrefix.Name = "TxtWeby24CisRadaPrefix";
            this.TxtWeby24CisRadaPrefix.Size = new System.Drawing.Size(48, 20);
            this.TxtWeby24CisRadaPrefix.TabIndex = 71;
            // 
            // CmbWeby24DatesInterval
            // 
            this.CmbWeby24DatesInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbWeby24DatesInterval.Enabled = false;
            this.CmbWeby24DatesInterval.FormattingEnabled = true;
            this.CmbWeby24DatesInterval.Location = new System.Drawing.Point(535, 17);
            this.CmbWeby24DatesInterval.Name = "CmbWeby24DatesInterval";
            this.CmbWeby24DatesInterval.Size = new System.Drawing.Size(209, 21);
            this.CmbWeby24DatesInterval.TabIndex = 57;
            this.toolTip1.SetToolTip(this.CmbWeby24DatesInterval, "Zvolte výchozí rozsah datumů, který budete používat při načítání záznamů z Weby24" +
        ". Oba dva datumy můžete ještě upravit přímo ve filtru.");
            this.CmbWeby24DatesInterval.SelectedIndexChanged += new System.EventHandler(this.CmbWeby24DatesInterval_SelectedIndexChanged);
            // 
            // label265
            // 
            this.label265.AutoSize = true;
            this.label265.Location = new System.Drawing.Point(308, 20);
            this.label265.Name = "label265";
            this.label265.Size = new System.Drawing.Size(227, 13);
            this.label265.TabIndex = 58;
            this.label265.Text = "Výchozí rozsah datumů v exportu objednávek:";
            // 
            // ChkWeby24UseDatesInterval
            // 
            this.ChkWeby24UseDatesInterval.AutoSize = true;
            this.ChkWeby24UseDatesInterval.Location = new System.Drawing.Point(10, 19);
            this.ChkWeby24UseDatesInterval.Name = "ChkWeby24UseDatesInterval";
            this.ChkWeby24UseDatesInterval.Size = new System.Drawing.Size(281, 17);
            this.ChkWeby24UseDatesInterval.TabIndex = 59;
            this.ChkWeby24UseDatesInterval.Text = "Pro export objednávek používat filtr na rozsah datumů";
            this.ChkWeby24UseDatesInterval.UseVisualStyleBackColor = true;
            this.ChkWeby24UseDatesInterval.CheckedChanged += new System.EventHandler(this.ChkWeby24UseDatesInterval_CheckedChanged);
            // 
            // upgates
            // 
            this.upgates.Controls.Add(this.ChkUpgatesWriteData);
            this.upgates.Controls.Add(this.lblUpgatesServer);
            this.upgates.Controls.Add(this.groupBoxUpgatesAccess);
            this.upgates.Controls.Add(this.TxtUpgatesServer);
            this.upgates.Controls.Add(this.groupBoxUpgatesOrders);
            this.upgates.Controls.Add(this.lblUpgatesUser);
            this.upgates.Controls.Add(this.TxtUpgatesPass);
            this.upgates.Controls.Add(this.TxtUpgatesUser);
            this.upgates.Controls.Add(this.lblUpgatesPass);
            this.upgates.Location = new System.Drawing.Point(4, 22);
            this.upgates.Name = "upgates";
            this.upgates.Padding = new System.Windows.Forms.Padding(3);
            this.upgates.Size = new System.Drawing.Size(968, 461);
            this.upgates.TabIndex = 9;
            this.upgates.Text = "Upgates";
            this.upgates.UseVisualStyleBackColor = true;
            // 
            // ChkUpgatesWriteData
            // 
            this.ChkUpgatesWriteData.AutoSize = true;
            this.ChkUpgatesWriteData.Location = new System.Drawing.Point(18, 218);
            this.ChkUpgatesWriteData.Name = "ChkUpgatesWriteData";
            this.ChkUpgatesWriteData.Size = new System.Drawing.Size(269, 17);
            this.ChkUpgatesWriteData.TabIndex = 100;
            this.ChkUpgatesWriteData.Text = "Chci zapisovat informace o zásilce zpět do Upgates";
            this.toolTip1.SetToolTip(this.ChkUpgatesWriteData, "Po odeslání dat dopravci zapisuje do Upgates číslo zásilky a mění stav objednávky" +
        " podle nastavení výše, po doručení zapisuje datum doručení. Prémiová funkce č. " +
        "6.");
            this.ChkUpgatesWriteData.UseVisualStyleBackColor = true;
            // 
            // lblUpgatesServer
            // 
            this.lblUpgatesServer.AutoSize = true;
            this.lblUpgatesServer.Location = new System.Drawing.Point(16, 262);
            this.lblUpgatesServer.Name = "lblUpgatesServer";
            this.lblUpgatesServer.Size = new System.Drawing.Size(101, 13);
            this.lblUpgatesServer.TabIndex = 1;
            this.lblUpgatesServer.Text = "Adresa API serveru:";
            this.toolTip1.SetToolTip(this.lblUpgatesServer, "Adresa API dané instalace, např. https://nazev-eshopu.admin.upgates.com/api/v2");
            this.lblUpgatesServer.Visible = false;
            // 
            // groupBoxUpgatesAccess
            // 
            this.groupBoxUpgatesAccess.Controls.Add(this.lblUpgatesPairingCode);
            this.groupBoxUpgatesAccess.Controls.Add(this.TxtUpgatesPairingCode);
            this.groupBoxUpgatesAccess.Controls.Add(this.lblUpgatesEshopUrl);
            this.groupBoxUpgatesAccess.Controls.Add(this.TxtUpgatesEshopUrl);
            this.groupBoxUpgatesAccess.Controls.Add(this.BtnUpgatesVerifyPairing);
            this.groupBoxUpgatesAccess.Location = new System.Drawing.Point(11, 12);
            this.groupBoxUpgatesAccess.Name = "groupBoxUpgatesAccess";
            this.groupBoxUpgatesAccess.Size = new System.Drawing.Size(947, 71);
            this.groupBoxUpgatesAccess.TabIndex = 1;
            this.groupBoxUpgatesAccess.TabStop = false;
            this.groupBoxUpgatesAccess.Text = "Přístup k Upgates API";
            // 
            // lblUpgatesPairingCode
            // 
            this.lblUpgatesPairingCode.AutoSize = true;
            this.lblUpgatesPairingCode.Location = new System.Drawing.Point(4, 22);
            this.lblUpgatesPairingCode.Name = "lblUpgatesPairingCode";
            this.lblUpgatesPairingCode.Size = new System.Drawing.Size(173, 13);
            this.lblUpgatesPairingCode.TabIndex = 8;
            this.lblUpgatesPairingCode.Text = "Párovací kód (z doplňku Upgates):";
            this.toolTip1.SetToolTip(this.lblUpgatesPairingCode, "Kód najdete na stránce doplňku Talralio v administraci Upgates. Po vložení a ověř" +
        "ení se automaticky doplní přihlašovací údaje k Upgates API (nezobrazují se, použí" +
        "vají se jen interně).");
            // 
            // TxtUpgatesPairingCode
            // 
            this.TxtUpgatesPairingCode.Location = new System.Drawing.Point(7, 38);
            this.TxtUpgatesPairingCode.Name = "TxtUpgatesPairingCode";
            this.TxtUpgatesPairingCode.Size = new System.Drawing.Size(573, 20);
            this.TxtUpgatesPairingCode.TabIndex = 9;
            // 
            // lblUpgatesEshopUrl
            // 
            this.lblUpgatesEshopUrl.AutoSize = true;
            this.lblUpgatesEshopUrl.Location = new System.Drawing.Point(587, 22);
            this.lblUpgatesEshopUrl.Name = "lblUpgatesEshopUrl";
            this.lblUpgatesEshopUrl.Size = new System.Drawing.Size(73, 13);
            this.lblUpgatesEshopUrl.TabIndex = 10;
            this.lblUpgatesEshopUrl.Text = "URL e-shopu:";
            this.toolTip1.SetToolTip(this.lblUpgatesEshopUrl, "Doména e-shopu tak, jak ji znáte, např. www.eshop.cz. Slouží k ověření, že párovac" +
        "í kód patří k vašemu e-shopu.");
            // 
            // TxtUpgatesEshopUrl
            // 
            this.TxtUpgatesEshopUrl.Location = new System.Drawing.Point(590, 38);
            this.TxtUpgatesEshopUrl.Name = "TxtUpgatesEshopUrl";
            this.TxtUpgatesEshopUrl.Size = new System.Drawing.Size(230, 20);
            this.TxtUpgatesEshopUrl.TabIndex = 11;
            this.toolTip1.SetToolTip(this.TxtUpgatesEshopUrl, "Doména e-shopu tak, jak ji znáte, např. www.eshop.cz. Slouží k ověření, že párovac" +
        "í kód patří k vašemu e-shopu.");
            // 
            // BtnUpgatesVerifyPairing
            // 
            this.BtnUpgatesVerifyPairing.Location = new System.Drawing.Point(827, 36);
            this.BtnUpgatesVerifyPairing.Name = "BtnUpgatesVerifyPairing";
            this.BtnUpgatesVerifyPairing.Size = new System.Drawing.Size(114, 23);
            this.BtnUpgatesVerifyPairing.TabIndex = 12;
            this.BtnUpgatesVerifyPairing.Text = "Ověřit připojení";
            this.BtnUpgatesVerifyPairing.UseVisualStyleBackColor = true;
            this.BtnUpgatesVerifyPairing.Click += new System.EventHandler(this.BtnUpgatesVerifyPairing_Click);
            // 
            // TxtUpgatesServer
            // 
            this.TxtUpgatesServer.Location = new System.Drawing.Point(19, 278);
            this.TxtUpgatesServer.Name = "TxtUpgatesServer";
            this.TxtUpgatesServer.ReadOnly = true;
            this.TxtUpgatesServer.Size = new System.Drawing.Size(261, 20);
            this.TxtUpgatesServer.TabIndex = 2;
            this.toolTip1.SetToolTip(this.TxtUpgatesServer, "Vyplňuje se automaticky po ověření párovacího kódu níže.");
            this.TxtUpgatesServer.Visible = false;
            // 
            // groupBoxUpgatesOrders
            // 
            this.groupBoxUpgatesOrders.Controls.Add(this.ChkUpgatesUseDatesInterval);
            this.groupBoxUpgatesOrders.Controls.Add(this.lblUpgatesDatesInterval);
            this.groupBoxUpgatesOrders.Controls.Add(this.CmbUpgatesDatesInterval);
            this.groupBoxUpgatesOrders.Controls.Add(this.lblUpgatesCisRadaPrefix);
            this.groupBoxUpgatesOrders.Controls.Add(this.TxtUpgatesCisRadaPrefix);
            this.groupBoxUpgatesOrders.Controls.Add(this.BtnUpgatesReloadOrders);
            this.groupBoxUpgatesOrders.Controls.Add(this.lblUpgatesOrderStatusAfterSendData);
            this.groupBoxUpgatesOrders.Controls.Add(this.CmbUpgatesOrderStatusAfterSendData);
            this.groupBoxUpgatesOrders.Controls.Add(this.BtnUpgatesReloadOrderStatuses);
            this.groupBoxUpgatesOrders.Controls.Add(this.lblUpgatesSeedDaysBack);
            this.groupBoxUpgatesOrders.Controls.Add(this.NumUpgatesSeedDaysBack);
            this.groupBoxUpgatesOrders.Location = new System.Drawing.Point(11, 93);
            this.groupBoxUpgatesOrders.Name = "groupBoxUpgatesOrders";
            this.groupBoxUpgatesOrders.Size = new System.Drawing.Size(947, 112);
            this.groupBoxUpgatesOrders.TabIndex = 2;
            this.groupBoxUpgatesOrders.TabStop = false;
            this.groupBoxUpgatesOrders.Text = "Objednávky";
            // 
            // ChkUpgatesUseDatesInterval
            // 
            this.ChkUpgatesUseDatesInterval.AutoSize = true;
            this.ChkUpgatesUseDatesInterval.Location = new System.Drawing.Point(10, 19);
            this.ChkUpgatesUseDatesInterval.Name = "ChkUpgatesUseDatesInterval";
            this.ChkUpgatesUseDatesInterval.Size = new System.Drawing.Size(299, 17);
            this.ChkUpgatesUseDatesInterval.TabIndex = 1;
            this.ChkUpgatesUseDatesInterval.Text = "Pro zobrazení objednávek používat filtr na rozsah datumů";
            this.ChkUpgatesUseDatesInterval.UseVisualStyleBackColor = true;
            this.ChkUpgatesUseDatesInterval.CheckedChanged += new System.EventHandler(this.ChkUpgatesUseDatesInterval_CheckedChanged);
            // 
            // lblUpgatesDatesInterval
            // 
            this.lblUpgatesDatesInterval.AutoSize = true;
            this.lblUpgatesDatesInterval.Location = new System.Drawing.Point(314, 20);
            this.lblUpgatesDatesInterval.Name = "lblUpgatesDatesInterval";
            this.lblUpgatesDatesInterval.Size = new System.Drawing.Size(214, 13);
            this.lblUpgatesDatesInterval.TabIndex = 2;
            this.lblUpgatesDatesInterval.Text = "Výchozí rozsah datumů pro filtr objednávek:";
            // 
            // CmbUpgatesDatesInterval
            // 
            this.CmbUpgatesDatesInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUpgatesDatesInterval.Enabled = false;
            this.CmbUpgatesDatesInterval.FormattingEnabled = true;
            this.CmbUpgatesDatesInterval.Location = new System.Drawing.Point(535, 17);
            this.CmbUpgatesDatesInterval.Name = "CmbUpgatesDatesInterval";
            this.CmbUpgatesDatesInterval.Size = new System.Drawing.Size(209, 21);
            this.CmbUpgatesDatesInterval.TabIndex = 3;
            this.toolTip1.SetToolTip(this.CmbUpgatesDatesInterval, "Zvolte výchozí rozsah datumů, který budete používat při načítání záznamů z Upgate" +
        "s. Oba dva datumy můžete ještě upravit přímo ve filtru.");
            this.CmbUpgatesDatesInterval.SelectedIndexChanged += new System.EventHandler(this.CmbUpgatesDatesInterval_SelectedIndexChanged);
            // 
            // lblUpgatesCisRadaPrefix
            // 
            this.lblUpgatesCisRadaPrefix.AutoSize = true;
            this.lblUpgatesCisRadaPrefix.Location = new System.Drawing.Point(785, 20);
            this.lblUpgatesCisRadaPrefix.Name = "lblUpgatesCisRadaPrefix";
            this.lblUpgatesCisRadaPrefix.Size = new System.Drawing.Size(98, 13);
            this.lblUpgatesCisRadaPrefix.TabIndex = 4;
            this.lblUpgatesCisRadaPrefix.Text = "Prefix číselné řady:";
            this.lblUpgatesCisRadaPrefix.Visible = false;
            // 
            // TxtUpgatesCisRadaPrefix
            // 
            this.TxtUpgatesCisRadaPrefix.Location = new System.Drawing.Point(885, 17);
            this.TxtUpgatesCisRadaPrefix.Name = "TxtUpgatesCisRadaPrefix";
            this.TxtUpgatesCisRadaPrefix.Size = new System.Drawing.Size(48, 20);
            this.TxtUpgatesCisRadaPrefix.TabIndex = 5;
            this.TxtUpgatesCisRadaPrefix.Visible = false;
            // 
            // BtnUpgatesReloadOrders
            // 
            this.BtnUpgatesReloadOrders.Location = new System.Drawing.Point(373, 50);
            this.BtnUpgatesReloadOrders.Name = "BtnUpgatesReloadOrders";
            this.BtnUpgatesReloadOrders.Size = new System.Drawing.Size(200, 23);
            this.BtnUpgatesReloadOrders.TabIndex = 8;
            this.BtnUpgatesReloadOrders.Text = "Načíst objednávky znovu z Upgates";
            this.toolTip1.SetToolTip(this.BtnUpgatesReloadOrders, "Natvrdo znovu načte objednávky za posledních pár dní přímo z Upgates - použijte j" +
        "en pokud objednávky nesedí a nepomohlo obvyklé automatické doplňování přes webho" +
        "oky.");
            this.BtnUpgatesReloadOrders.UseVisualStyleBackColor = true;
            this.BtnUpgatesReloadOrders.Click += new System.EventHandler(this.BtnUpgatesReloadOrders_Click);
            // 
            // lblUpgatesOrderStatusAfterSendData
            // 
            this.lblUpgatesOrderStatusAfterSendData.AutoSize = true;
            this.lblUpgatesOrderStatusAfterSendData.Location = new System.Drawing.Point(10, 83);
            this.lblUpgatesOrderStatusAfterSendData.Name = "lblUpgatesOrderStatusAfterSendData";
            this.lblUpgatesOrderStatusAfterSendData.Size = new System.Drawing.Size(214, 13);
            this.lblUpgatesOrderStatusAfterSendData.TabIndex = 9;
            this.lblUpgatesOrderStatusAfterSendData.Text = "Po odeslání dat změnit stav objednávky na:";
            // 
            // CmbUpgatesOrderStatusAfterSendData
            // 
            this.CmbUpgatesOrderStatusAfterSendData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUpgatesOrderStatusAfterSendData.FormattingEnabled = true;
            this.CmbUpgatesOrderStatusAfterSendData.Location = new System.Drawing.Point(230, 80);
            this.CmbUpgatesOrderStatusAfterSendData.Name = "CmbUpgatesOrderStatusAfterSendData";
            this.CmbUpgatesOrderStatusAfterSendData.Size = new System.Drawing.Size(125, 21);
            this.CmbUpgatesOrderStatusAfterSendData.TabIndex = 10;
            this.toolTip1.SetToolTip(this.CmbUpgatesOrderStatusAfterSendData, "Stav, na který se objednávka v Upgates nastaví po odeslání dat dopravci. Nechte p" +
        "rázdné/-----, pokud stav nemá být měněn.");
            // 
            // BtnUpgatesReloadOrderStatuses
            // 
            this.BtnUpgatesReloadOrderStatuses.Location = new System.Drawing.Point(373, 78);
            this.BtnUpgatesReloadOrderStatuses.Name = "BtnUpgatesReloadOrderStatuses";
            this.BtnUpgatesReloadOrderStatuses.Size = new System.Drawing.Size(200, 23);
            this.BtnUpgatesReloadOrderStatuses.TabIndex = 11;
            this.BtnUpgatesReloadOrderStatuses.Text = "Načíst stavy znovu z Upgates";
            this.toolTip1.SetToolTip(this.BtnUpgatesReloadOrderStatuses, "Natvrdo znovu načte celý číselník stavů objednávek přímo z Upgates - použijte jen" +
        " pokud stavy nesedí a nepomohlo obvyklé automatické doplňování přes webhooky.");
            this.BtnUpgatesReloadOrderStatuses.UseVisualStyleBackColor = true;
            this.BtnUpgatesReloadOrderStatuses.Click += new System.EventHandler(this.BtnUpgatesReloadOrderStatuses_Click);
            // 
            // lblUpgatesSeedDaysBack
            // 
            this.lblUpgatesSeedDaysBack.AutoSize = true;
            this.lblUpgatesSeedDaysBack.Location = new System.Drawing.Point(10, 55);
            this.lblUpgatesSeedDaysBack.Name = "lblUpgatesSeedDaysBack";
            this.lblUpgatesSeedDaysBack.Size = new System.Drawing.Size(248, 13);
            this.lblUpgatesSeedDaysBack.TabIndex = 12;
            this.lblUpgatesSeedDaysBack.Text = "Počet dní zpět pro načtení objednávek z Upgates:";
            // 
            // NumUpgatesSeedDaysBack
            // 
            this.NumUpgatesSeedDaysBack.Location = new System.Drawing.Point(305, 53);
            this.NumUpgatesSeedDaysBack.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.NumUpgatesSeedDaysBack.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumUpgatesSeedDaysBack.Name = "NumUpgatesSeedDaysBack";
            this.NumUpgatesSeedDaysBack.Size = new System.Drawing.Size(50, 20);
            this.NumUpgatesSeedDaysBack.TabIndex = 13;
            this.NumUpgatesSeedDaysBack.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.NumUpgatesSeedDaysBack, resources.GetString("NumUpgatesSeedDaysBack.ToolTip"));
            this.NumUpgatesSeedDaysBack.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lblUpgatesUser
            // 
            this.lblUpgatesUser.AutoSize = true;
            this.lblUpgatesUser.Location = new System.Drawing.Point(290, 260);
            this.lblUpgatesUser.Name = "lblUpgatesUser";
            this.lblUpgatesUser.Size = new System.Drawing.Size(96, 13);
            this.lblUpgatesUser.TabIndex = 3;
            this.lblUpgatesUser.Text = "Uživatelské jméno:";
            this.lblUpgatesUser.Visible = false;
            // 
            // TxtUpgatesPass
            // 
            this.TxtUpgatesPass.Location = new System.Drawing.Point(460, 277);
            this.TxtUpgatesPass.Name = "TxtUpgatesPass";
            this.TxtUpgatesPass.PasswordChar = '*';
            this.TxtUpgatesPass.ReadOnly = true;
            this.TxtUpgatesPass.Size = new System.Drawing.Size(131, 20);
            this.TxtUpgatesPass.TabIndex = 6;
            this.toolTip1.SetToolTip(this.TxtUpgatesPass, "Vyplňuje se automaticky po ověření párovacího kódu níže.");
            this.TxtUpgatesPass.UseSystemPasswordChar = true;
            this.TxtUpgatesPass.Visible = false;
            // 
            // TxtUpgatesUser
            // 
            this.TxtUpgatesUser.Location = new System.Drawing.Point(294, 278);
            this.TxtUpgatesUser.Name = "TxtUpgatesUser";
            this.TxtUpgatesUser.ReadOnly = true;
            this.TxtUpgatesUser.Size = new System.Drawing.Size(152, 20);
            this.TxtUpgatesUser.TabIndex = 4;
            this.toolTip1.SetToolTip(this.TxtUpgatesUser, "Vyplňuje se automaticky po ověření párovacího kódu níže.");
            this.TxtUpgatesUser.Visible = false;
            // 
            // lblUpgatesPass
            // 
            this.lblUpgatesPass.AutoSize = true;
            this.lblUpgatesPass.Location = new System.Drawing.Point(457, 259);
            this.lblUpgatesPass.Name = "lblUpgatesPass";
            this.lblUpgatesPass.Size = new System.Drawing.Size(37, 13);
            this.lblUpgatesPass.TabIndex = 5;
            this.lblUpgatesPass.Text = "Heslo:";
            this.lblUpgatesPass.Visible = false;
            // 
            // moneys3
            // 
            this.moneys3.Controls.Add(this.ChkMoneyS3WriteData);
            this.moneys3.Controls.Add(this.groupBox66);
            this.moneys3.Controls.Add(this.groupBox59);
            this.moneys3.Controls.Add(this.groupBox58);
            this.moneys3.Location = new System.Drawing.Point(4, 22);
            this.moneys3.Name = "moneys3";
            this.moneys3.Padding = new System.Windows.Forms.Padding(3);
            this.moneys3.Size = new System.Drawing.Size(968, 461);
            this.moneys3.TabIndex = 6;
            this.moneys3.Text = "Money S3";
            this.moneys3.UseVisualStyleBackColor = true;
            // 
            // ChkMoneyS3WriteData
            // 
            this.ChkMoneyS3WriteData.AutoSize = true;
            this.ChkMoneyS3WriteData.Location = new System.Drawing.Point(12, 189);
            this.ChkMoneyS3WriteData.Name = "ChkMoneyS3WriteData";
            this.ChkMoneyS3WriteData.Size = new System.Drawing.Size(277, 17);
            this.ChkMoneyS3WriteData.TabIndex = 62;
            this.ChkMoneyS3WriteData.Text = "Chci zapisovat informace o zásilce zpět do Money S3";
            this.ChkMoneyS3WriteData.UseVisualStyleBackColor = true;
            // 
            // groupBox66
            // 
            this.groupBox66.Controls.Add(this.groupBox69);
            this.groupBox66.Controls.Add(this.groupBox68);
            this.groupBox66.Controls.Add(this.groupBox67);
            this.groupBox66.Controls.Add(this.TxtMoneyS3StatusDateCustomParamName);
            this.groupBox66.Controls.Add(this.label46);
            this.groupBox66.Controls.Add(this.TxtMoneyS3DeliveredDateCustomParamName);
            this.groupBox66.Controls.Add(this.label337);
            this.groupBox66.Controls.Add(this.TxtMoneyS3StatusCustomParamName);
            this.groupBox66.Controls.Add(this.label349);
            this.groupBox66.Controls.Add(this.TxtMoneyS3TrackUrlsCustomParamName);
            this.groupBox66.Controls.Add(this.label355);
            this.groupBox66.Controls.Add(this.TxtMoneyS3PackagesNumbersCustomParamName);
            this.groupBox66.Controls.Add(this.label356);
            this.groupBox66.Location = new System.Drawing.Point(6, 212);
            this.groupBox66.Name = "groupBox66";
            this.groupBox66.Size = new System.Drawing.Size(957, 243);
            this.groupBox66.TabIndex = 87;
            this.groupBox66.TabStop = false;
            this.groupBox66.Text = "Uživatelská pole pro zápis dat do Money - názvy polí pro XML přenosy";
            // 
            // groupBox69
            // 
            this.groupBox69.Controls.Add(this.TxtMoneyS3InvoicesField4XML);
            this.groupBox69.Controls.Add(this.label367);
            this.groupBox69.Controls.Add(this.TxtMoneyS3InvoicesField5XML);
            this.groupBox69.Controls.Add(this.label368);
            this.groupBox69.Controls.Add(this.TxtMoneyS3InvoicesField3XML);
            this.groupBox69.Controls.Add(this.label369);
            this.groupBox69.Controls.Add(this.TxtMoneyS3InvoicesField2XML);
            this.groupBox69.Controls.Add(this.label370);
            this.groupBox69.Controls.Add(this.TxtMoneyS3InvoicesField1XML);
            this.groupBox69.Controls.Add(this.label371);
            this.groupBox69.Location = new System.Drawing.Point(463, 111);
            this.groupBox69.Name = "groupBox69";
            this.groupBox69.Size = new System.Drawing.Size(445, 76);
            this.groupBox69.TabIndex = 90;
            this.groupBox69.TabStop = false;
            this.groupBox69.Text = "Uživatelská pole pro vydané faktury - názvy polí pro XML přenosy";
            // 
            // TxtMoneyS3InvoicesField4XML
            // 
            this.TxtMoneyS3InvoicesField4XML.Location = new System.Drawing.Point(47, 48);
            this.TxtMoneyS3InvoicesField4XML.MaxLength = 30;
            this.TxtMoneyS3InvoicesField4XML.Name = "TxtMoneyS3InvoicesField4XML";
            this.TxtMoneyS3InvoicesField4XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3InvoicesField4XML.TabIndex = 84;
            // 
            // label367
            // 
            this.label367.AutoSize = true;
            this.label367.Location = new System.Drawing.Point(7, 52);
            this.label367.Name = "label367";
            this.label367.Size = new System.Drawing.Size(40, 13);
            this.label367.TabIndex = 86;
            this.label367.Text = "Pole 4:";
            // 
            // TxtMoneyS3InvoicesField5XML
            // 
            this.TxtMoneyS3InvoicesField5XML.Location = new System.Drawing.Point(194, 48);
            this.TxtMoneyS3InvoicesField5XML.MaxLength = 30;
            this.TxtMoneyS3InvoicesField5XML.Name = "TxtMoneyS3InvoicesField5XML";
            this.TxtMoneyS3InvoicesField5XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3InvoicesField5XML.TabIndex = 85;
            // 
            // label368
            // 
            this.label368.AutoSize = true;
            this.label368.Location = new System.Drawing.Point(151, 52);
            this.label368.Name = "label368";
            this.label368.Size = new System.Drawing.Size(40, 13);
            this.label368.TabIndex = 84;
            this.label368.Text = "Pole 5:";
            // 
            // TxtMoneyS3InvoicesField3XML
            // 
            this.TxtMoneyS3InvoicesField3XML.Location = new System.Drawing.Point(350, 19);
            this.TxtMoneyS3InvoicesField3XML.MaxLength = 30;
            this.TxtMoneyS3InvoicesField3XML.Name = "TxtMoneyS3InvoicesField3XML";
            this.TxtMoneyS3InvoicesField3XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3InvoicesField3XML.TabIndex = 83;
            // 
            // label369
            // 
            this.label369.AutoSize = true;
            this.label369.Location = new System.Drawing.Point(306, 24);
            this.label369.Name = "label369";
            this.label369.Size = new System.Drawing.Size(40, 13);
            this.label369.TabIndex = 82;
            this.label369.Text = "Pole 3:";
            // 
            // TxtMoneyS3InvoicesField2XML
            // 
            this.TxtMoneyS3InvoicesField2XML.Location = new System.Drawing.Point(194, 20);
            this.TxtMoneyS3InvoicesField2XML.MaxLength = 30;
            this.TxtMoneyS3InvoicesField2XML.Name = "TxtMoneyS3InvoicesField2XML";
            this.TxtMoneyS3InvoicesField2XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3InvoicesField2XML.TabIndex = 81;
            // 
            // label370
            // 
            this.label370.AutoSize = true;
            this.label370.Location = new System.Drawing.Point(152, 23);
            this.label370.Name = "label370";
            this.label370.Size = new System.Drawing.Size(40, 13);
            this.label370.TabIndex = 80;
            this.label370.Text = "Pole 2:";
            // 
            // TxtMoneyS3InvoicesField1XML
            // 
            this.TxtMoneyS3InvoicesField1XML.Location = new System.Drawing.Point(47, 20);
            this.TxtMoneyS3InvoicesField1XML.MaxLength = 30;
            this.TxtMoneyS3InvoicesField1XML.Name = "TxtMoneyS3InvoicesField1XML";
            this.TxtMoneyS3InvoicesField1XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3InvoicesField1XML.TabIndex = 79;
            // 
            // label371
            // 
            this.label371.AutoSize = true;
            this.label371.Location = new System.Drawing.Point(6, 24);
            this.label371.Name = "label371";
            this.label371.Size = new System.Drawing.Size(40, 13);
            this.label371.TabIndex = 78;
            this.label371.Text = "Pole 1:";
            // 
            // groupBox68
            // 
            this.groupBox68.Controls.Add(this.TxtMoneyS3OrdersField4XML);
            this.groupBox68.Controls.Add(this.label362);
            this.groupBox68.Controls.Add(this.TxtMoneyS3OrdersField5XML);
            this.groupBox68.Controls.Add(this.label363);
            this.groupBox68.Controls.Add(this.TxtMoneyS3OrdersField3XML);
            this.groupBox68.Controls.Add(this.label364);
            this.groupBox68.Controls.Add(this.TxtMoneyS3OrdersField2XML);
            this.groupBox68.Controls.Add(this.label365);
            this.groupBox68.Controls.Add(this.TxtMoneyS3OrdersField1XML);
            this.groupBox68.Controls.Add(this.label366);
            this.groupBox68.Location = new System.Drawing.Point(7, 112);
            this.groupBox68.Name = "groupBox68";
            this.groupBox68.Size = new System.Drawing.Size(443, 75);
            this.groupBox68.TabIndex = 89;
            this.groupBox68.TabStop = false;
            this.groupBox68.Text = "Uživatelská pole pro přijaté objednávky - názvy polí pro XML přenosy";
            // 
            // TxtMoneyS3OrdersField4XML
            // 
            this.TxtMoneyS3OrdersField4XML.Location = new System.Drawing.Point(46, 45);
            this.TxtMoneyS3OrdersField4XML.MaxLength = 30;
            this.TxtMoneyS3OrdersField4XML.Name = "TxtMoneyS3OrdersField4XML";
            this.TxtMoneyS3OrdersField4XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3OrdersField4XML.TabIndex = 84;
            // 
            // label362
            // 
            this.label362.AutoSize = true;
            this.label362.Location = new System.Drawing.Point(6, 49);
            this.label362.Name = "label362";
            this.label362.Size = new System.Drawing.Size(40, 13);
            this.label362.TabIndex = 86;
            this.label362.Text = "Pole 4:";
            // 
            // TxtMoneyS3OrdersField5XML
            // 
            this.TxtMoneyS3OrdersField5XML.Location = new System.Drawing.Point(194, 45);
            this.TxtMoneyS3OrdersField5XML.MaxLength = 30;
            this.TxtMoneyS3OrdersField5XML.Name = "TxtMoneyS3OrdersField5XML";
            this.TxtMoneyS3OrdersField5XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3OrdersField5XML.TabIndex = 85;
            // 
            // label363
            // 
            this.label363.AutoSize = true;
            this.label363.Location = new System.Drawing.Point(151, 49);
            this.label363.Name = "label363";
            this.label363.Size = new System.Drawing.Size(40, 13);
            this.label363.TabIndex = 84;
            this.label363.Text = "Pole 5:";
            // 
            // TxtMoneyS3OrdersField3XML
            // 
            this.TxtMoneyS3OrdersField3XML.Location = new System.Drawing.Point(350, 19);
            this.TxtMoneyS3OrdersField3XML.MaxLength = 30;
            this.TxtMoneyS3OrdersField3XML.Name = "TxtMoneyS3OrdersField3XML";
            this.TxtMoneyS3OrdersField3XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3OrdersField3XML.TabIndex = 83;
            // 
            // label364
            // 
            this.label364.AutoSize = true;
            this.label364.Location = new System.Drawing.Point(306, 24);
            this.label364.Name = "label364";
            this.label364.Size = new System.Drawing.Size(40, 13);
            this.label364.TabIndex = 82;
            this.label364.Text = "Pole 3:";
            // 
            // TxtMoneyS3OrdersField2XML
            // 
            this.TxtMoneyS3OrdersField2XML.Location = new System.Drawing.Point(194, 20);
            this.TxtMoneyS3OrdersField2XML.MaxLength = 30;
            this.TxtMoneyS3OrdersField2XML.Name = "TxtMoneyS3OrdersField2XML";
            this.TxtMoneyS3OrdersField2XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3OrdersField2XML.TabIndex = 81;
            // 
            // label365
            // 
            this.label365.AutoSize = true;
            this.label365.Location = new System.Drawing.Point(152, 23);
            this.label365.Name = "label365";
            this.label365.Size = new System.Drawing.Size(40, 13);
            this.label365.TabIndex = 80;
            this.label365.Text = "Pole 2:";
            // 
            // TxtMoneyS3OrdersField1XML
            // 
            this.TxtMoneyS3OrdersField1XML.Location = new System.Drawing.Point(47, 20);
            this.TxtMoneyS3OrdersField1XML.MaxLength = 30;
            this.TxtMoneyS3OrdersField1XML.Name = "TxtMoneyS3OrdersField1XML";
            this.TxtMoneyS3OrdersField1XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3OrdersField1XML.TabIndex = 79;
            // 
            // label366
            // 
            this.label366.AutoSize = true;
            this.label366.Location = new System.Drawing.Point(6, 24);
            this.label366.Name = "label366";
            this.label366.Size = new System.Drawing.Size(40, 13);
            this.label366.TabIndex = 78;
            this.label366.Text = "Pole 1:";
            // 
            // groupBox67
            // 
            this.groupBox67.Controls.Add(this.TxtMoneyS3GlobalField4XML);
            this.groupBox67.Controls.Add(this.label357);
            this.groupBox67.Controls.Add(this.TxtMoneyS3GlobalField5XML);
            this.groupBox67.Controls.Add(this.label358);
            this.groupBox67.Controls.Add(this.TxtMoneyS3GlobalField3XML);
            this.groupBox67.Controls.Add(this.label359);
            this.groupBox67.Controls.Add(this.TxtMoneyS3GlobalField2XML);
            this.groupBox67.Controls.Add(this.label360);
            this.groupBox67.Controls.Add(this.TxtMoneyS3GlobalField1XML);
            this.groupBox67.Controls.Add(this.label361);
            this.groupBox67.Location = new System.Drawing.Point(6, 55);
            this.groupBox67.Name = "groupBox67";
            this.groupBox67.Size = new System.Drawing.Size(944, 49);
            this.groupBox67.TabIndex = 88;
            this.groupBox67.TabStop = false;
            this.groupBox67.Text = "Společná uživatelská pole - názvy polí pro XML přenosy";
            // 
            // TxtMoneyS3GlobalField4XML
            // 
            this.TxtMoneyS3GlobalField4XML.Location = new System.Drawing.Point(505, 19);
            this.TxtMoneyS3GlobalField4XML.MaxLength = 30;
            this.TxtMoneyS3GlobalField4XML.Name = "TxtMoneyS3GlobalField4XML";
            this.TxtMoneyS3GlobalField4XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3GlobalField4XML.TabIndex = 84;
            // 
            // label357
            // 
            this.label357.AutoSize = true;
            this.label357.Location = new System.Drawing.Point(465, 23);
            this.label357.Name = "label357";
            this.label357.Size = new System.Drawing.Size(40, 13);
            this.label357.TabIndex = 86;
            this.label357.Text = "Pole 4:";
            // 
            // TxtMoneyS3GlobalField5XML
            // 
            this.TxtMoneyS3GlobalField5XML.Location = new System.Drawing.Point(652, 19);
            this.TxtMoneyS3GlobalField5XML.MaxLength = 30;
            this.TxtMoneyS3GlobalField5XML.Name = "TxtMoneyS3GlobalField5XML";
            this.TxtMoneyS3GlobalField5XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3GlobalField5XML.TabIndex = 85;
            // 
            // label358
            // 
            this.label358.AutoSize = true;
            this.label358.Location = new System.Drawing.Point(609, 23);
            this.label358.Name = "label358";
            this.label358.Size = new System.Drawing.Size(40, 13);
            this.label358.TabIndex = 84;
            this.label358.Text = "Pole 5:";
            // 
            // TxtMoneyS3GlobalField3XML
            // 
            this.TxtMoneyS3GlobalField3XML.Location = new System.Drawing.Point(350, 19);
            this.TxtMoneyS3GlobalField3XML.MaxLength = 30;
            this.TxtMoneyS3GlobalField3XML.Name = "TxtMoneyS3GlobalField3XML";
            this.TxtMoneyS3GlobalField3XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3GlobalField3XML.TabIndex = 83;
            // 
            // label359
            // 
            this.label359.AutoSize = true;
            this.label359.Location = new System.Drawing.Point(306, 24);
            this.label359.Name = "label359";
            this.label359.Size = new System.Drawing.Size(40, 13);
            this.label359.TabIndex = 82;
            this.label359.Text = "Pole 3:";
            // 
            // TxtMoneyS3GlobalField2XML
            // 
            this.TxtMoneyS3GlobalField2XML.Location = new System.Drawing.Point(194, 20);
            this.TxtMoneyS3GlobalField2XML.MaxLength = 30;
            this.TxtMoneyS3GlobalField2XML.Name = "TxtMoneyS3GlobalField2XML";
            this.TxtMoneyS3GlobalField2XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3GlobalField2XML.TabIndex = 81;
            // 
            // label360
            // 
            this.label360.AutoSize = true;
            this.label360.Location = new System.Drawing.Point(152, 23);
            this.label360.Name = "label360";
            this.label360.Size = new System.Drawing.Size(40, 13);
            this.label360.TabIndex = 80;
            this.label360.Text = "Pole 2:";
            // 
            // TxtMoneyS3GlobalField1XML
            // 
            this.TxtMoneyS3GlobalField1XML.Location = new System.Drawing.Point(47, 20);
            this.TxtMoneyS3GlobalField1XML.MaxLength = 30;
            this.TxtMoneyS3GlobalField1XML.Name = "TxtMoneyS3GlobalField1XML";
            this.TxtMoneyS3GlobalField1XML.Size = new System.Drawing.Size(80, 20);
            this.TxtMoneyS3GlobalField1XML.TabIndex = 79;
            // 
            // label361
            // 
            this.label361.AutoSize = true;
            this.label361.Location = new System.Drawing.Point(6, 24);
            this.label361.Name = "label361";
            this.label361.Size = new System.Drawing.Size(40, 13);
            this.label361.TabIndex = 78;
            this.label361.Text = "Pole 1:";
            // 
            // TxtMoneyS3StatusDateCustomParamName
            // 
            this.TxtMoneyS3StatusDateCustomParamName.Location = new System.Drawing.Point(641, 19);
            this.TxtMoneyS3StatusDateCustomParamName.MaxLength = 30;
            this.TxtMoneyS3StatusDateCustomParamName.Name = "TxtMoneyS3StatusDateCustomParamName";
            this.TxtMoneyS3StatusDateCustomParamName.Size = new System.Drawing.Size(100, 20);
            this.TxtMoneyS3StatusDateCustomParamName.TabIndex = 84;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(568, 23);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(70, 13);
            this.label46.TabIndex = 86;
            this.label46.Text = "Datum stavu:";
            // 
            // TxtMoneyS3DeliveredDateCustomParamName
            // 
            this.TxtMoneyS3DeliveredDateCustomParamName.Location = new System.Drawing.Point(842, 19);
            this.TxtMoneyS3DeliveredDateCustomParamName.MaxLength = 30;
            this.TxtMoneyS3DeliveredDateCustomParamName.Name = "TxtMoneyS3DeliveredDateCustomParamName";
            this.TxtMoneyS3DeliveredDateCustomParamName.Size = new System.Drawing.Size(109, 20);
            this.TxtMoneyS3DeliveredDateCustomParamName.TabIndex = 85;
            // 
            // label337
            // 
            this.label337.AutoSize = true;
            this.label337.Location = new System.Drawing.Point(753, 23);
            this.label337.Name = "label337";
            this.label337.Size = new System.Drawing.Size(87, 13);
            this.label337.TabIndex = 84;
            this.label337.Text = "Datum doručení:";
            // 
            // TxtMoneyS3StatusCustomParamName
            // 
            this.TxtMoneyS3StatusCustomParamName.Location = new System.Drawing.Point(457, 20);
            this.TxtMoneyS3StatusCustomParamName.MaxLength = 30;
            this.TxtMoneyS3StatusCustomParamName.Name = "TxtMoneyS3StatusCustomParamName";
            this.TxtMoneyS3StatusCustomParamName.Size = new System.Drawing.Size(100, 20);
            this.TxtMoneyS3StatusCustomParamName.TabIndex = 83;
            // 
            // label349
            // 
            this.label349.AutoSize = true;
            this.label349.Location = new System.Drawing.Point(389, 24);
            this.label349.Name = "label349";
            this.label349.Size = new System.Drawing.Size(65, 13);
            this.label349.TabIndex = 82;
            this.label349.Text = "Stav balíku:";
            // 
            // TxtMoneyS3TrackUrlsCustomParamName
            // 
            this.TxtMoneyS3TrackUrlsCustomParamName.Location = new System.Drawing.Point(279, 20);
            this.TxtMoneyS3TrackUrlsCustomParamName.MaxLength = 30;
            this.TxtMoneyS3TrackUrlsCustomParamName.Name = "TxtMoneyS3TrackUrlsCustomParamName";
            this.TxtMoneyS3TrackUrlsCustomParamName.Size = new System.Drawing.Size(100, 20);
            this.TxtMoneyS3TrackUrlsCustomParamName.TabIndex = 81;
            // 
            // label355
            // 
            this.label355.AutoSize = true;
            this.label355.Location = new System.Drawing.Point(186, 24);
            this.label355.Name = "label355";
            this.label355.Size = new System.Drawing.Size(91, 13);
            this.label355.TabIndex = 80;
            this.label355.Text = "Sledovací odkaz:";
            // 
            // TxtMoneyS3PackagesNumbersCustomParamName
            // 
            this.TxtMoneyS3PackagesNumbersCustomParamName.Location = new System.Drawing.Point(75, 20);
            this.TxtMoneyS3PackagesNumbersCustomParamName.MaxLength = 30;
            this.TxtMoneyS3PackagesNumbersCustomParamName.Name = "TxtMoneyS3PackagesNumbersCustomParamName";
            this.TxtMoneyS3PackagesNumbersCustomParamName.Size = new System.Drawing.Size(100, 20);
            this.TxtMoneyS3PackagesNumbersCustomParamName.TabIndex = 79;
            // 
            // label356
            // 
            this.label356.AutoSize = true;
            this.label356.Location = new System.Drawing.Point(6, 24);
            this.label356.Name = "label356";
            this.label356.Size = new System.Drawing.Size(67, 13);
            this.label356.TabIndex = 78;
            this.label356.Text = "Číslo balíku:";
            // 
            // groupBox59
            // 
            this.groupBox59.Controls.Add(this.CmbMoneyS3UserFields);
            this.groupBox59.Controls.Add(this.label330);
            this.groupBox59.Controls.Add(this.CmbMoneyS3DatesInterval);
            this.groupBox59.Controls.Add(this.label133);
            this.groupBox59.Controls.Add(this.ChkMoneyS3UseDatesInterval);
            this.groupBox59.Location = new System.Drawing.Point(9, 87);
            this.groupBox59.Name = "groupBox59";
            this.groupBox59.Size = new System.Drawing.Size(947, 76);
            this.groupBox59.TabIndex = 77;
            this.groupBox59.TabStop = false;
            this.groupBox59.Text = "Nastavení";
            // 
            // CmbMoneyS3UserFields
            // 
            this.CmbMoneyS3UserFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbMoneyS3UserFields.FormattingEnabled = true;
            this.CmbMoneyS3UserFields.Location = new System.Drawing.Point(250, 47);
            this.CmbMoneyS3UserFields.Name = "CmbMoneyS3UserFields";
            this.CmbMoneyS3UserFields.Size = new System.Drawing.Size(209, 21);
            this.CmbMoneyS3UserFields.TabIndex = 60;
            this.toolTip1.SetToolTip(this.CmbMoneyS3UserFields, "Zvolte výchozí rozsah datumů, který budete používat při načítání záznamů z Money." +
        " Oba dva datumy můžete ještě upravit přímo ve filtru.");
        }
    }
}
