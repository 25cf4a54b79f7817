/*
 * Lays out each source's date, filter and load controls; many load buttons share one click
 * handler.
 */
using System;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalikobotForm));
            // 
            // PanelMoneyS3
            // 
            PanelMoneyS3.Visible = false;
            // 
            // ChkMoneyS3UseDatesInterval2
            // 
            ChkMoneyS3UseDatesInterval2.AutoSize = true;
            ChkMoneyS3UseDatesInterval2.Location = new System.Drawing.Point(11, 43);
            ChkMoneyS3UseDatesInterval2.Name = "ChkMoneyS3UseDatesInterval2";
            ChkMoneyS3UseDatesInterval2.Size = new System.Drawing.Size(111, 17);
            ChkMoneyS3UseDatesInterval2.TabIndex = 61;
            ChkMoneyS3UseDatesInterval2.Text = "Použít filtr datumů";
            ChkMoneyS3UseDatesInterval2.UseVisualStyleBackColor = true;
            ChkMoneyS3UseDatesInterval2.Visible = false;
            ChkMoneyS3UseDatesInterval2.CheckedChanged += new System.EventHandler(ChkMoneyS3UseDatesInterval2_CheckedChanged);
            // 
            // label85
            // 
            label85.AutoSize = true;
            label85.Location = new System.Drawing.Point(0, 33);
            label85.Name = "label85";
            label85.Size = new System.Drawing.Size(24, 13);
            label85.TabIndex = 10;
            label85.Text = "Do:";
            // 
            // label191
            // 
            label191.AutoSize = true;
            label191.Location = new System.Drawing.Point(0, 6);
            label191.Name = "label191";
            label191.Size = new System.Drawing.Size(24, 13);
            label191.TabIndex = 9;
            label191.Text = "Od:";
            // 
            // panel17
            // 
            panel17.BorderStyle = BorderStyle.FixedSingle;
            panel17.Controls.Add(CmbMoneyS3FiltersInvoicesGrid);
            panel17.Controls.Add(btnMoneyS3ReadInvoices);
            panel17.Location = new System.Drawing.Point(227, 1);
            panel17.Name = "panel17";
            panel17.Size = new System.Drawing.Size(90, 52);
            panel17.TabIndex = 10;
            // 
            // CmbMoneyS3FiltersInvoicesGrid
            // 
            CmbMoneyS3FiltersInvoicesGrid.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbMoneyS3FiltersInvoicesGrid.DropDownWidth = 800;
            CmbMoneyS3FiltersInvoicesGrid.FormattingEnabled = true;
            CmbMoneyS3FiltersInvoicesGrid.Location = new System.Drawing.Point(2, 1);
            CmbMoneyS3FiltersInvoicesGrid.Name = "CmbMoneyS3FiltersInvoicesGrid";
            CmbMoneyS3FiltersInvoicesGrid.Size = new System.Drawing.Size(84, 21);
            CmbMoneyS3FiltersInvoicesGrid.TabIndex = 5;
            toolTip1.SetToolTip(CmbMoneyS3FiltersInvoicesGrid, "Vyberte název filtru, který chcete použít pro načtení vydaných faktur.");
            CmbMoneyS3FiltersInvoicesGrid.Visible = false;
            // 
            // btnMoneyS3ReadInvoices
            // 
            btnMoneyS3ReadInvoices.Location = new System.Drawing.Point(1, 25);
            btnMoneyS3ReadInvoices.Name = "btnMoneyS3ReadInvoices";
            btnMoneyS3ReadInvoices.Size = new System.Drawing.Size(86, 23);
            btnMoneyS3ReadInvoices.TabIndex = 4;
            btnMoneyS3ReadInvoices.Text = "Načíst faktury";
            toolTip1.SetToolTip(btnMoneyS3ReadInvoices, "Načíst vydané faktury z Money S3");
            btnMoneyS3ReadInvoices.UseVisualStyleBackColor = true;
            btnMoneyS3ReadInvoices.Click += btnReadInvoices_Click;
            // 
            // DateMoneyS3DateTo
            // 
            DateMoneyS3DateTo.Format = DateTimePickerFormat.Short;
            DateMoneyS3DateTo.Location = new System.Drawing.Point(24, 30);
            DateMoneyS3DateTo.Name = "DateMoneyS3DateTo";
            DateMoneyS3DateTo.Size = new System.Drawing.Size(77, 20);
            DateMoneyS3DateTo.TabIndex = 8;
            toolTip1.SetToolTip(DateMoneyS3DateTo, "Zvolte datum vytvoření objednávek nebo faktur, které chcete načíst.");
            // 
            // panel18
            // 
            panel18.BorderStyle = BorderStyle.FixedSingle;
            panel18.Controls.Add(CmbMoneyS3FiltersOrdersGrid);
            panel18.Controls.Add(btnMoneyS3ReadOrders);
            panel18.Location = new System.Drawing.Point(132, 1);
            panel18.Name = "panel18";
            panel18.Size = new System.Drawing.Size(90, 52);
            panel18.TabIndex = 9;
            // 
            // CmbMoneyS3FiltersOrdersGrid
            // 
            CmbMoneyS3FiltersOrdersGrid.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbMoneyS3FiltersOrdersGrid.DropDownWidth = 800;
            CmbMoneyS3FiltersOrdersGrid.FormattingEnabled = true;
            CmbMoneyS3FiltersOrdersGrid.Location = new System.Drawing.Point(2, 2);
            CmbMoneyS3FiltersOrdersGrid.Name = "CmbMoneyS3FiltersOrdersGrid";
            CmbMoneyS3FiltersOrdersGrid.Size = new System.Drawing.Size(84, 21);
            CmbMoneyS3FiltersOrdersGrid.TabIndex = 5;
            toolTip1.SetToolTip(CmbMoneyS3FiltersOrdersGrid, "Vyberte název filtru, který chcete použít pro načtení přijatých objednávek.");
            CmbMoneyS3FiltersOrdersGrid.Visible = false;
            // 
            // btnMoneyS3ReadOrders
            // 
            btnMoneyS3ReadOrders.Location = new System.Drawing.Point(1, 26);
            btnMoneyS3ReadOrders.Name = "btnMoneyS3ReadOrders";
            btnMoneyS3ReadOrders.Size = new System.Drawing.Size(86, 23);
            btnMoneyS3ReadOrders.TabIndex = 4;
            btnMoneyS3ReadOrders.Text = "Načíst objedn.";
            toolTip1.SetToolTip(btnMoneyS3ReadOrders, "Načíst přijaté objednávky z Money S3");
            btnMoneyS3ReadOrders.UseVisualStyleBackColor = true;
            btnMoneyS3ReadOrders.Click += btnReadOrders_Click;
            // 
            // DateMoneyS3DateFrom
            // 
            DateMoneyS3DateFrom.Format = DateTimePickerFormat.Short;
            DateMoneyS3DateFrom.Location = new System.Drawing.Point(25, 3);
            DateMoneyS3DateFrom.Name = "DateMoneyS3DateFrom";
            DateMoneyS3DateFrom.Size = new System.Drawing.Size(76, 20);
            DateMoneyS3DateFrom.TabIndex = 7;
            toolTip1.SetToolTip(DateMoneyS3DateFrom, "Zvolte datum vytvoření objednávek nebo faktur, které chcete načíst.");
            // 
            // PanelBaseLinker
            // 
            PanelBaseLinker.BorderStyle = BorderStyle.FixedSingle;
            PanelBaseLinker.Controls.Add(label325);
            PanelBaseLinker.Controls.Add(label326);
            PanelBaseLinker.Controls.Add(DateBLDateTo);
            PanelBaseLinker.Controls.Add(panel5);
            PanelBaseLinker.Controls.Add(DateBLDateFrom);
            PanelBaseLinker.Location = new System.Drawing.Point(595, 193);
            PanelBaseLinker.Name = "PanelBaseLinker";
            PanelBaseLinker.Size = new System.Drawing.Size(390, 58);
            PanelBaseLinker.TabIndex = 162;
            PanelBaseLinker.Visible = false;
            // 
            // label325
            // 
            label325.AutoSize = true;
            label325.Enabled = false;
            label325.Location = new System.Drawing.Point(2, 33);
            label325.Name = "label325";
            label325.Size = new System.Drawing.Size(24, 13);
            label325.TabIndex = 10;
            label325.Text = "Do:";
            // 
            // label326
            // 
            label326.AutoSize = true;
            label326.Location = new System.Drawing.Point(2, 6);
            label326.Name = "label326";
            label326.Size = new System.Drawing.Size(24, 13);
            label326.TabIndex = 9;
            label326.Text = "Od:";
            // 
            // DateBLDateTo
            // 
            DateBLDateTo.Enabled = false;
            DateBLDateTo.Format = DateTimePickerFormat.Short;
            DateBLDateTo.Location = new System.Drawing.Point(29, 30);
            DateBLDateTo.Name = "DateBLDateTo";
            DateBLDateTo.Size = new System.Drawing.Size(86, 20);
            DateBLDateTo.TabIndex = 8;
            toolTip1.SetToolTip(DateBLDateTo, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // panel5
            // 
            panel5.BorderStyle = BorderStyle.FixedSingle;
            panel5.Controls.Add(CmbBLStatuses);
            panel5.Controls.Add(ChkBLUseDatesInterval2);
            panel5.Controls.Add(btnBaseLinkerReadOrders);
            panel5.Location = new System.Drawing.Point(126, 1);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(259, 52);
            panel5.TabIndex = 9;
            // 
            // CmbBLStatuses
            // 
            CmbBLStatuses.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbBLStatuses.FormattingEnabled = true;
            CmbBLStatuses.Location = new System.Drawing.Point(4, 2);
            CmbBLStatuses.Name = "CmbBLStatuses";
            CmbBLStatuses.Size = new System.Drawing.Size(250, 21);
            CmbBLStatuses.TabIndex = 61;
            toolTip1.SetToolTip(CmbBLStatuses, "Vyberte stav objednávek, které chcete načíst.");
            // 
            // ChkBLUseDatesInterval2
            // 
            ChkBLUseDatesInterval2.AutoSize = true;
            ChkBLUseDatesInterval2.Location = new System.Drawing.Point(4, 29);
            ChkBLUseDatesInterval2.Name = "ChkBLUseDatesInterval2";
            ChkBLUseDatesInterval2.Size = new System.Drawing.Size(111, 17);
            ChkBLUseDatesInterval2.TabIndex = 60;
            ChkBLUseDatesInterval2.Text = "Použít filtr datumů";
            ChkBLUseDatesInterval2.UseVisualStyleBackColor = true;
            ChkBLUseDatesInterval2.CheckedChanged += ChkBLUseDatesInterval2_CheckedChanged;
            // 
            // btnBaseLinkerReadOrders
            // 
            btnBaseLinkerReadOrders.Location = new System.Drawing.Point(125, 26);
            btnBaseLinkerReadOrders.Name = "btnBaseLinkerReadOrders";
            btnBaseLinkerReadOrders.Size = new System.Drawing.Size(130, 23);
            btnBaseLinkerReadOrders.TabIndex = 4;
            btnBaseLinkerReadOrders.Text = "Načíst objednávky";
            toolTip1.SetToolTip(btnBaseLinkerReadOrders, "Načíst objednávky podle zadaného rozmezí datumů\r\n");
            btnBaseLinkerReadOrders.UseVisualStyleBackColor = true;
            btnBaseLinkerReadOrders.Click += btnReadOrders_Click;
            // 
            // DateBLDateFrom
            // 
            DateBLDateFrom.Format = DateTimePickerFormat.Short;
            DateBLDateFrom.Location = new System.Drawing.Point(30, 4);
            DateBLDateFrom.Name = "DateBLDateFrom";
            DateBLDateFrom.Size = new System.Drawing.Size(86, 20);
            DateBLDateFrom.TabIndex = 7;
            toolTip1.SetToolTip(DateBLDateFrom, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // PanelUpgates
            // 
            PanelUpgates.BorderStyle = BorderStyle.FixedSingle;
            PanelUpgates.Controls.Add(lblUpgatesLoadDateFrom);
            PanelUpgates.Controls.Add(lblUpgatesLoadDateTo);
            PanelUpgates.Controls.Add(DateUpgatesDateTo);
            PanelUpgates.Controls.Add(panelUpgatesLoad);
            PanelUpgates.Controls.Add(DateUpgatesDateFrom);
            PanelUpgates.Location = new System.Drawing.Point(589, 129);
            PanelUpgates.Name = "PanelUpgates";
            PanelUpgates.Size = new System.Drawing.Size(390, 58);
            PanelUpgates.TabIndex = 163;
            PanelUpgates.Visible = false;
            // 
            // lblUpgatesLoadDateFrom
            // 
            lblUpgatesLoadDateFrom.AutoSize = true;
            lblUpgatesLoadDateFrom.Location = new System.Drawing.Point(0, 6);
            lblUpgatesLoadDateFrom.Name = "lblUpgatesLoadDateFrom";
            lblUpgatesLoadDateFrom.Size = new System.Drawing.Size(24, 13);
            lblUpgatesLoadDateFrom.TabIndex = 9;
            lblUpgatesLoadDateFrom.Text = "Od:";
            // 
            // lblUpgatesLoadDateTo
            // 
            lblUpgatesLoadDateTo.AutoSize = true;
            lblUpgatesLoadDateTo.Location = new System.Drawing.Point(0, 33);
            lblUpgatesLoadDateTo.Name = "lblUpgatesLoadDateTo";
            lblUpgatesLoadDateTo.Size = new System.Drawing.Size(24, 13);
            lblUpgatesLoadDateTo.TabIndex = 10;
            lblUpgatesLoadDateTo.Text = "Do:";
            // 
            // DateUpgatesDateTo
            // 
            DateUpgatesDateTo.Format = DateTimePickerFormat.Short;
            DateUpgatesDateTo.Location = new System.Drawing.Point(27, 30);
            DateUpgatesDateTo.Name = "DateUpgatesDateTo";
            DateUpgatesDateTo.Size = new System.Drawing.Size(81, 20);
            DateUpgatesDateTo.TabIndex = 8;
            toolTip1.SetToolTip(DateUpgatesDateTo, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // panelUpgatesLoad
            // 
            panelUpgatesLoad.BorderStyle = BorderStyle.FixedSingle;
            panelUpgatesLoad.Controls.Add(CmbUpgatesStatuses);
            panelUpgatesLoad.Controls.Add(ChkUpgatesUseDatesInterval2);
            panelUpgatesLoad.Controls.Add(btnUpgatesReadOrders);
            panelUpgatesLoad.Controls.Add(ChkListUpgatesLanguages);
            panelUpgatesLoad.Location = new System.Drawing.Point(115, 1);
            panelUpgatesLoad.Name = "panelUpgatesLoad";
            panelUpgatesLoad.Size = new System.Drawing.Size(270, 52);
            panelUpgatesLoad.TabIndex = 9;
            // 
            // CmbUpgatesStatuses
            // 
            CmbUpgatesStatuses.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbUpgatesStatuses.FormattingEnabled = true;
            CmbUpgatesStatuses.Location = new System.Drawing.Point(4, 2);
            CmbUpgatesStatuses.Name = "CmbUpgatesStatuses";
            CmbUpgatesStatuses.Size = new System.Drawing.Size(155, 21);
            CmbUpgatesStatuses.TabIndex = 61;
            toolTip1.SetToolTip(CmbUpgatesStatuses, "Vyberte stav objednávek, které chcete načíst.");
            // 
            // ChkUpgatesUseDatesInterval2
            // 
            ChkUpgatesUseDatesInterval2.AutoSize = true;
            ChkUpgatesUseDatesInterval2.Location = new System.Drawing.Point(4, 29);
            ChkUpgatesUseDatesInterval2.Name = "ChkUpgatesUseDatesInterval2";
            ChkUpgatesUseDatesInterval2.Size = new System.Drawing.Size(80, 17);
            ChkUpgatesUseDatesInterval2.TabIndex = 60;
            ChkUpgatesUseDatesInterval2.Text = "Filtr datumů";
            ChkUpgatesUseDatesInterval2.UseVisualStyleBackColor = true;
            ChkUpgatesUseDatesInterval2.CheckedChanged += ChkUpgatesUseDatesInterval2_CheckedChanged;
            // 
            // btnUpgatesReadOrders
            // 
            btnUpgatesReadOrders.Location = new System.Drawing.Point(87, 26);
            btnUpgatesReadOrders.Name = "btnUpgatesReadOrders";
            btnUpgatesReadOrders.Size = new System.Drawing.Size(72, 23);
            btnUpgatesReadOrders.TabIndex = 4;
            btnUpgatesReadOrders.Text = "Načíst obj.";
            toolTip1.SetToolTip(btnUpgatesReadOrders, "Načíst objednávky podle zadaného rozmezí datumů\r\n");
            btnUpgatesReadOrders.UseVisualStyleBackColor = true;
            btnUpgatesReadOrders.Click += btnReadOrders_Click;
            // 
            // ChkListUpgatesLanguages
            // 
            ChkListUpgatesLanguages.CheckOnClick = true;
            ChkListUpgatesLanguages.FormattingEnabled = true;
            ChkListUpgatesLanguages.Location = new System.Drawing.Point(162, -1);
            ChkListUpgatesLanguages.MultiColumn = true;
            ChkListUpgatesLanguages.Name = "ChkListUpgatesLanguages";
            ChkListUpgatesLanguages.Size = new System.Drawing.Size(103, 49);
            ChkListUpgatesLanguages.TabIndex = 63;
            toolTip1.SetToolTip(ChkListUpgatesLanguages, "Vyberte jazykové mutace objednávek, které chcete načíst. Když není zaškrtnutá žádná, načtou se objednávky všech jazykových mutací.");
            // 
            // DateUpgatesDateFrom
            // 
            DateUpgatesDateFrom.Format = DateTimePickerFormat.Short;
            DateUpgatesDateFrom.Location = new System.Drawing.Point(28, 4);
            DateUpgatesDateFrom.Name = "DateUpgatesDateFrom";
            DateUpgatesDateFrom.Size = new System.Drawing.Size(81, 20);
            DateUpgatesDateFrom.TabIndex = 7;
            toolTip1.SetToolTip(DateUpgatesDateFrom, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // BtnMenuTableActions
            // 
            BtnMenuTableActions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            BtnMenuTableActions.Location = new System.Drawing.Point(5, 608);
            BtnMenuTableActions.Name = "BtnMenuTableActions";
            BtnMenuTableActions.Size = new System.Drawing.Size(112, 23);
            BtnMenuTableActions.TabIndex = 160;
            BtnMenuTableActions.Text = "Akce s tabulkou...";
            toolTip1.SetToolTip(BtnMenuTableActions, "Zobrazí nabídku akcí s tabulkou");
            BtnMenuTableActions.UseVisualStyleBackColor = true;
            BtnMenuTableActions.Click += BtnMenuTableActions_Click;
            // 
            // BtnMenuOtherActions
            // 
            BtnMenuOtherActions.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BtnMenuOtherActions.Location = new System.Drawing.Point(843, 607);
            BtnMenuOtherActions.Name = "BtnMenuOtherActions";
            BtnMenuOtherActions.Size = new System.Drawing.Size(84, 23);
            BtnMenuOtherActions.TabIndex = 159;
            BtnMenuOtherActions.Text = "Další akce...";
            toolTip1.SetToolTip(BtnMenuOtherActions, "Zobrazí nabídku dalších akcí");
            BtnMenuOtherActions.UseVisualStyleBackColor = true;
            BtnMenuOtherActions.Click += BtnMenuOtherActions_Click;
            // 
            // PanelCyrilor
            // 
            PanelCyrilor.BorderStyle = BorderStyle.FixedSingle;
            PanelCyrilor.Controls.Add(label290);
            PanelCyrilor.Controls.Add(label291);
            PanelCyrilor.Controls.Add(DateCyrilorDateTo);
            PanelCyrilor.Controls.Add(panel15);
            PanelCyrilor.Controls.Add(DateCyrilorDateFrom);
            PanelCyrilor.Location = new System.Drawing.Point(191, 464);
            PanelCyrilor.Name = "PanelCyrilor";
            PanelCyrilor.Size = new System.Drawing.Size(390, 58);
            PanelCyrilor.TabIndex = 158;
            PanelCyrilor.Visible = false;
            // 
            // label290
            // 
            label290.AutoSize = true;
            label290.Location = new System.Drawing.Point(3, 34);
            label290.Name = "label290";
            label290.Size = new System.Drawing.Size(24, 13);
            label290.TabIndex = 15;
            label290.Text = "Do:";
            // 
            // label291
            // 
            label291.AutoSize = true;
            label291.Location = new System.Drawing.Point(3, 7);
            label291.Name = "label291";
            label291.Size = new System.Drawing.Size(24, 13);
            label291.TabIndex = 13;
            label291.Text = "Od:";
            // 
            // DateCyrilorDateTo
            // 
            DateCyrilorDateTo.Format = DateTimePickerFormat.Short;
            DateCyrilorDateTo.Location = new System.Drawing.Point(30, 31);
            DateCyrilorDateTo.Name = "DateCyrilorDateTo";
            DateCyrilorDateTo.Size = new System.Drawing.Size(86, 20);
            DateCyrilorDateTo.TabIndex = 12;
            toolTip1.SetToolTip(DateCyrilorDateTo, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // panel15
            // 
            panel15.BorderStyle = BorderStyle.FixedSingle;
            panel15.Controls.Add(BtnCyrilorMultiInput);
            panel15.Controls.Add(ChkCyrilorUseDatesInterval2);
            panel15.Controls.Add(BtnCyrilorReadOrders);
            panel15.Location = new System.Drawing.Point(127, 2);
            panel15.Name = "panel15";
            panel15.Size = new System.Drawing.Size(259, 52);
            panel15.TabIndex = 14;
            // 
            // BtnCyrilorMultiInput
            // 
            BtnCyrilorMultiInput.Location = new System.Drawing.Point(142, 25);
            BtnCyrilorMultiInput.Name = "BtnCyrilorMultiInput";
            BtnCyrilorMultiInput.Size = new System.Drawing.Size(111, 23);
            BtnCyrilorMultiInput.TabIndex = 61;
            BtnCyrilorMultiInput.Text = "Hromadné zadání";
            toolTip1.SetToolTip(BtnCyrilorMultiInput, "Načíst objednávky podle zadaného rozmezí datumů\r\n");
            BtnCyrilorMultiInput.UseVisualStyleBackColor = true;
            BtnCyrilorMultiInput.Click += BtnCyrilorMultiInput_Click;
            // 
            // ChkCyrilorUseDatesInterval2
            // 
            ChkCyrilorUseDatesInterval2.AutoSize = true;
            ChkCyrilorUseDatesInterval2.Location = new System.Drawing.Point(4, 5);
            ChkCyrilorUseDatesInterval2.Name = "ChkCyrilorUseDatesInterval2";
            ChkCyrilorUseDatesInterval2.Size = new System.Drawing.Size(111, 17);
            ChkCyrilorUseDatesInterval2.TabIndex = 60;
            ChkCyrilorUseDatesInterval2.Text = "Použít filtr datumů";
            ChkCyrilorUseDatesInterval2.UseVisualStyleBackColor = true;
            ChkCyrilorUseDatesInterval2.CheckedChanged += ChkCyrilorUseDatesInterval2_CheckedChanged;
            // 
            // BtnCyrilorReadOrders
            // 
            BtnCyrilorReadOrders.Location = new System.Drawing.Point(4, 25);
            BtnCyrilorReadOrders.Name = "BtnCyrilorReadOrders";
            BtnCyrilorReadOrders.Size = new System.Drawing.Size(111, 23);
            BtnCyrilorReadOrders.TabIndex = 4;
            BtnCyrilorReadOrders.Text = "Načíst objednávky";
            toolTip1.SetToolTip(BtnCyrilorReadOrders, "Načíst objednávky podle zadaného rozmezí datumů\r\n");
            BtnCyrilorReadOrders.UseVisualStyleBackColor = true;
            BtnCyrilorReadOrders.Click += btnReadOrders_Click;
            // 
            // DateCyrilorDateFrom
            // 
            DateCyrilorDateFrom.Format = DateTimePickerFormat.Short;
            DateCyrilorDateFrom.Location = new System.Drawing.Point(31, 5);
            DateCyrilorDateFrom.Name = "DateCyrilorDateFrom";
            DateCyrilorDateFrom.Size = new System.Drawing.Size(86, 20);
            DateCyrilorDateFrom.TabIndex = 11;
            toolTip1.SetToolTip(DateCyrilorDateFrom, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // LblActiveUser
            // 
            LblActiveUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            LblActiveUser.Location = new System.Drawing.Point(597, 67);
            LblActiveUser.Name = "LblActiveUser";
            LblActiveUser.Size = new System.Drawing.Size(114, 27);
            LblActiveUser.TabIndex = 157;
            LblActiveUser.Text = "   ";
            // 
            // BtnChangeUser
            // 
            BtnChangeUser.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnChangeUser.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            BtnChangeUser.FlatAppearance.BorderColor = System.Drawing.Color.White;
            BtnChangeUser.FlatStyle = FlatStyle.Flat;
            BtnChangeUser.ForeColor = System.Drawing.Color.Black;
            BtnChangeUser.Location = new System.Drawing.Point(717, 65);
            BtnChangeUser.Name = "BtnChangeUser";
            BtnChangeUser.Size = new System.Drawing.Size(81, 23);
            BtnChangeUser.TabIndex = 156;
            BtnChangeUser.Text = "Uživatel";
            toolTip1.SetToolTip(BtnChangeUser, "Změní přihlášeného uživatele");
            BtnChangeUser.UseVisualStyleBackColor = false;
            BtnChangeUser.Click += BtnChangeUser_Click;
            // 
            // TabLoading
            // 
            TabLoading.Alignment = TabAlignment.Bottom;
            TabLoading.Controls.Add(tab_load_doklady);
            TabLoading.Controls.Add(tab_load_stitky);
            TabLoading.ItemSize = new System.Drawing.Size(100, 15);
            TabLoading.Location = new System.Drawing.Point(177, 3);
            TabLoading.Multiline = true;
            TabLoading.Name = "TabLoading";
            TabLoading.SelectedIndex = 0;
            TabLoading.Size = new System.Drawing.Size(410, 87);
            TabLoading.TabIndex = 155;
            // 
            // tab_load_doklady
            // 
            tab_load_doklady.Controls.Add(PanelFaktury);
            tab_load_doklady.Controls.Add(PanelObjednavky);
            tab_load_doklady.Controls.Add(PanelVydejky);
            tab_load_doklady.Location = new System.Drawing.Point(4, 4);
            tab_load_doklady.Margin = new Padding(0);
            tab_load_doklady.Name = "tab_load_doklady";
            tab_load_doklady.Size = new System.Drawing.Size(402, 64);
            tab_load_doklady.TabIndex = 0;
            tab_load_doklady.Text = "Nahrávání dokladů";
            tab_load_doklady.UseVisualStyleBackColor = true;
            // 
            // PanelFaktury
            // 
            PanelFaktury.BorderStyle = BorderStyle.FixedSingle;
            PanelFaktury.Controls.Add(CmbInvoicesFilters);
            PanelFaktury.Controls.Add(btnReadInvoices);
            PanelFaktury.Location = new System.Drawing.Point(134, 3);
            PanelFaktury.Name = "PanelFaktury";
            PanelFaktury.Size = new System.Drawing.Size(125, 58);
            PanelFaktury.TabIndex = 2;
            // 
            // CmbInvoicesFilters
            // 
            CmbInvoicesFilters.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbInvoicesFilters.DropDownWidth = 200;
            CmbInvoicesFilters.FormattingEnabled = true;
            CmbInvoicesFilters.Location = new System.Drawing.Point(4, 3);
            CmbInvoicesFilters.Name = "CmbInvoicesFilters";
            CmbInvoicesFilters.Size = new System.Drawing.Size(114, 21);
            CmbInvoicesFilters.TabIndex = 1;
            toolTip1.SetToolTip(CmbInvoicesFilters, "Vyberte filtr, který se použije při načtení faktur z Pohody");
            // 
            // btnReadInvoices
            // 
            btnReadInvoices.Location = new System.Drawing.Point(4, 29);
            btnReadInvoices.Name = "btnReadInvoices";
            btnReadInvoices.Size = new System.Drawing.Size(114, 23);
            btnReadInvoices.TabIndex = 2;
            btnReadInvoices.Text = "Načíst faktury";
            toolTip1.SetToolTip(btnReadInvoices, "Načíst vydané faktury z Pohody podle zadaného filtru");
            btnReadInvoices.UseVisualStyleBackColor = true;
            btnReadInvoices.Click += btnReadInvoices_Click;
            // 
            // PanelObjednavky
            // 
            PanelObjednavky.BorderStyle = BorderStyle.FixedSingle;
            PanelObjednavky.Controls.Add(CmbOrdersFilters);
            PanelObjednavky.Controls.Add(btnReadOrders);
            PanelObjednavky.Location = new System.Drawing.Point(2, 3);
            PanelObjednavky.Name = "PanelObjednavky";
            PanelObjednavky.Size = new System.Drawing.Size(125, 58);
            PanelObjednavky.TabIndex = 1;
            // 
            // CmbOrdersFilters
            // 
            CmbOrdersFilters.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbOrdersFilters.DropDownWidth = 200;
            CmbOrdersFilters.FormattingEnabled = true;
            CmbOrdersFilters.Location = new System.Drawing.Point(5, 4);
            CmbOrdersFilters.Name = "CmbOrdersFilters";
            CmbOrdersFilters.Size = new System.Drawing.Size(114, 21);
            CmbOrdersFilters.TabIndex = 1;
            toolTip1.SetToolTip(CmbOrdersFilters, "Vyberte filtr, který se použije při načtení objednávek z Pohody");
            // 
            // btnReadOrders
            // 
            btnReadOrders.Location = new System.Drawing.Point(5, 29);
            btnReadOrders.Name = "btnReadOrders";
            btnReadOrders.Size = new System.Drawing.Size(114, 23);
            btnReadOrders.TabIndex = 2;
            btnReadOrders.Text = "Načíst objednávky";
            toolTip1.SetToolTip(btnReadOrders, "Načíst přijaté objednávky z Pohody podle zadaného filtru");
            btnReadOrders.UseVisualStyleBackColor = true;
            btnReadOrders.Click += btnReadOrders_Click;
            // 
            // PanelVydejky
            // 
            PanelVydejky.BorderStyle = BorderStyle.FixedSingle;
            PanelVydejky.Controls.Add(CmbVydejkyFilters);
            PanelVydejky.Controls.Add(btnReadVydejky);
            PanelVydejky.Location = new System.Drawing.Point(267, 3);
            PanelVydejky.Name = "PanelVydejky";
            PanelVydejky.Size = new System.Drawing.Size(125, 58);
            PanelVydejky.TabIndex = 3;
            // 
            // CmbVydejkyFilters
            // 
            CmbVydejkyFilters.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbVydejkyFilters.DropDownWidth = 200;
            CmbVydejkyFilters.FormattingEnabled = true;
            CmbVydejkyFilters.Location = new System.Drawing.Point(4, 3);
            CmbVydejkyFilters.Name = "CmbVydejkyFilters";
            CmbVydejkyFilters.Size = new System.Drawing.Size(114, 21);
            CmbVydejkyFilters.TabIndex = 1;
            toolTip1.SetToolTip(CmbVydejkyFilters, "Vyberte filtr, který se použije při načtení výdejek z Pohody");
            // 
            // btnReadVydejky
            // 
            btnReadVydejky.Location = new System.Drawing.Point(4, 29);
            btnReadVydejky.Name = "btnReadVydejky";
            btnReadVydejky.Size = new System.Drawing.Size(114, 23);
            btnReadVydejky.TabIndex = 2;
            btnReadVydejky.Text = "Načíst výdejky";
            toolTip1.SetToolTip(btnReadVydejky, "Načíst výdejky z Pohody podle zadaného filtru");
            btnReadVydejky.UseVisualStyleBackColor = true;
            btnReadVydejky.Click += btnReadVydejky_Click;
            // 
            // tab_load_stitky
            // 
            tab_load_stitky.BackColor = System.Drawing.Color.LightYellow;
            tab_load_stitky.Controls.Add(label283);
            tab_load_stitky.Controls.Add(label282);
            tab_load_stitky.Controls.Add(CmbLoadLabelsFilterAgenda);
            tab_load_stitky.Controls.Add(label281);
            tab_load_stitky.Controls.Add(CmbLoadLabelsFilterType);
            tab_load_stitky.Controls.Add(BtnLoadLabels);
            tab_load_stitky.Controls.Add(label279);
            tab_load_stitky.Controls.Add(label280);
            tab_load_stitky.Controls.Add(DateLabelsFilterTo);
            tab_load_stitky.Controls.Add(DateLabelsFilterFrom);
            tab_load_stitky.Location = new System.Drawing.Point(4, 4);
            tab_load_stitky.Margin = new Padding(0);
            tab_load_stitky.Name = "tab_load_stitky";
            tab_load_stitky.Size = new System.Drawing.Size(402, 64);
            tab_load_stitky.TabIndex = 1;
            tab_load_stitky.Text = "Nahrávání štítků";
            // 
            // label283
            // 
            label283.AutoSize = true;
            label283.Location = new System.Drawing.Point(211, 10);
            label283.Name = "label283";
            label283.Size = new System.Drawing.Size(33, 13);
            label283.TabIndex = 52;
            label283.Text = "štítky";
            // 
            // label282
            // 
            label282.AutoSize = true;
            label282.Location = new System.Drawing.Point(346, 10);
            label282.Name = "label282";
            label282.Size = new System.Drawing.Size(50, 13);
            label282.TabIndex = 51;
            label282.Text = "v období";
            // 
            // CmbLoadLabelsFilterAgenda
            // 
            CmbLoadLabelsFilterAgenda.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbLoadLabelsFilterAgenda.FormattingEnabled = true;
            CmbLoadLabelsFilterAgenda.Location = new System.Drawing.Point(87, 6);
            CmbLoadLabelsFilterAgenda.Name = "CmbLoadLabelsFilterAgenda";
            CmbLoadLabelsFilterAgenda.Size = new System.Drawing.Size(120, 21);
            CmbLoadLabelsFilterAgenda.TabIndex = 50;
            // 
            // label281
            // 
            label281.AutoSize = true;
            label281.Location = new System.Drawing.Point(3, 10);
            label281.Name = "label281";
            label281.Size = new System.Drawing.Size(84, 13);
            label281.TabIndex = 17;
            label281.Text = "Nahraj z agendy";
            label281.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CmbLoadLabelsFilterType
            // 
            CmbLoadLabelsFilterType.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbLoadLabelsFilterType.FormattingEnabled = true;
            CmbLoadLabelsFilterType.Location = new System.Drawing.Point(247, 6);
            CmbLoadLabelsFilterType.Name = "CmbLoadLabelsFilterType";
            CmbLoadLabelsFilterType.Size = new System.Drawing.Size(95, 21);
            CmbLoadLabelsFilterType.TabIndex = 16;
            toolTip1.SetToolTip(CmbLoadLabelsFilterType, "Vyberte stav objednávek, které chcete načíst.");
            // 
            // BtnLoadLabels
            // 
            BtnLoadLabels.Location = new System.Drawing.Point(304, 34);
            BtnLoadLabels.Name = "BtnLoadLabels";
            BtnLoadLabels.Size = new System.Drawing.Size(86, 23);
            BtnLoadLabels.TabIndex = 15;
            BtnLoadLabels.Text = "Nahrát štítky";
            BtnLoadLabels.UseVisualStyleBackColor = true;
            BtnLoadLabels.Click += BtnLoadLabels_Click;
            // 
            // label279
            // 
            label279.AutoSize = true;
            label279.Location = new System.Drawing.Point(107, 39);
            label279.Name = "label279";
            label279.Size = new System.Drawing.Size(19, 13);
            label279.TabIndex = 14;
            label279.Text = "do";
            // 
            // label280
            // 
            label280.AutoSize = true;
            label280.Location = new System.Drawing.Point(5, 39);
            label280.Name = "label280";
            label280.Size = new System.Drawing.Size(19, 13);
            label280.TabIndex = 13;
            label280.Text = "od";
            // 
            // DateLabelsFilterTo
            // 
            DateLabelsFilterTo.Format = DateTimePickerFormat.Short;
            DateLabelsFilterTo.Location = new System.Drawing.Point(130, 36);
            DateLabelsFilterTo.Name = "DateLabelsFilterTo";
            DateLabelsFilterTo.Size = new System.Drawing.Size(77, 20);
            DateLabelsFilterTo.TabIndex = 12;
            toolTip1.SetToolTip(DateLabelsFilterTo, "Zvolte datum vytvoření objednávek nebo faktur, které chcete načíst.");
            // 
            // DateLabelsFilterFrom
            // 
            DateLabelsFilterFrom.Format = DateTimePickerFormat.Short;
            DateLabelsFilterFrom.Location = new System.Drawing.Point(28, 36);
            DateLabelsFilterFrom.Name = "DateLabelsFilterFrom";
            DateLabelsFilterFrom.Size = new System.Drawing.Size(76, 20);
            DateLabelsFilterFrom.TabIndex = 11;
            toolTip1.SetToolTip(DateLabelsFilterFrom, "Zvolte datum vytvoření objednávek nebo faktur, které chcete načíst.");
            // 
            // BtnExpeditionList
            // 
            BtnExpeditionList.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnExpeditionList.BackColor = System.Drawing.Color.DarkGreen;
            BtnExpeditionList.FlatStyle = FlatStyle.Flat;
            BtnExpeditionList.ForeColor = System.Drawing.Color.White;
            BtnExpeditionList.Location = new System.Drawing.Point(804, 64);
            BtnExpeditionList.Name = "BtnExpeditionList";
            BtnExpeditionList.Size = new System.Drawing.Size(87, 23);
            BtnExpeditionList.TabIndex = 154;
            BtnExpeditionList.Text = "Expediční list";
            toolTip1.SetToolTip(BtnExpeditionList, "Vytvoří expediční list pro vybrané doklady.");
            BtnExpeditionList.UseVisualStyleBackColor = false;
            BtnExpeditionList.Visible = false;
            BtnExpeditionList.Click += BtnExpeditionList_Click;
            // 
            // PanelWeby24
            // 
            PanelWeby24.BorderStyle = BorderStyle.FixedSingle;
            PanelWeby24.Controls.Add(label261);
            PanelWeby24.Controls.Add(label262);
            PanelWeby24.Controls.Add(DateWeby24DateTo);
            PanelWeby24.Controls.Add(panel13);
            PanelWeby24.Controls.Add(DateWeby24DateFrom);
            PanelWeby24.Location = new System.Drawing.Point(191, 400);
            PanelWeby24.Name = "PanelWeby24";
            PanelWeby24.Size = new System.Drawing.Size(390, 58);
            PanelWeby24.TabIndex = 148;
            PanelWeby24.Visible = false;
            // 
            // label261
            // 
            label261.AutoSize = true;
            label261.Location = new System.Drawing.Point(2, 33);
            label261.Name = "label261";
            label261.Size = new System.Drawing.Size(24, 13);
            label261.TabIndex = 10;
            label261.Text = "Do:";
            // 
            // label262
            // 
            label262.AutoSize = true;
            label262.Location = new System.Drawing.Point(2, 6);
            label262.Name = "label262";
            label262.Size = new System.Drawing.Size(24, 13);
            label262.TabIndex = 9;
            label262.Text = "Od:";
            // 
            // DateWeby24DateTo
            // 
            DateWeby24DateTo.Format = DateTimePickerFormat.Short;
            DateWeby24DateTo.Location = new System.Drawing.Point(29, 30);
            DateWeby24DateTo.Name = "DateWeby24DateTo";
            DateWeby24DateTo.Size = new System.Drawing.Size(86, 20);
            DateWeby24DateTo.TabIndex = 8;
            toolTip1.SetToolTip(DateWeby24DateTo, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // panel13
            // 
            panel13.BorderStyle = BorderStyle.FixedSingle;
            panel13.Controls.Add(ChkWeby24UseDatesInterval2);
            panel13.Controls.Add(BtnWeby24ReadOrders);
            panel13.Location = new System.Drawing.Point(126, 1);
            panel13.Name = "panel13";
            panel13.Size = new System.Drawing.Size(259, 52);
            panel13.TabIndex = 9;
            // 
            // ChkWeby24UseDatesInterval2
            // 
            ChkWeby24UseDatesInterval2.AutoSize = true;
            ChkWeby24UseDatesInterval2.Location = new System.Drawing.Point(4, 5);
            ChkWeby24UseDatesInterval2.Name = "ChkWeby24UseDatesInterval2";
            ChkWeby24UseDatesInterval2.Size = new System.Drawing.Size(111, 17);
            ChkWeby24UseDatesInterval2.TabIndex = 60;
            ChkWeby24UseDatesInterval2.Text = "Použít filtr datumů";
            ChkWeby24UseDatesInterval2.UseVisualStyleBackColor = true;
            ChkWeby24UseDatesInterval2.CheckedChanged += ChkWeby24UseDatesInterval2_CheckedChanged;
            // 
            // BtnWeby24ReadOrders
            // 
            BtnWeby24ReadOrders.Location = new System.Drawing.Point(4, 25);
            BtnWeby24ReadOrders.Name = "BtnWeby24ReadOrders";
            BtnWeby24ReadOrders.Size = new System.Drawing.Size(111, 23);
            BtnWeby24ReadOrders.TabIndex = 4;
            BtnWeby24ReadOrders.Text = "Načíst objednávky";
            toolTip1.SetToolTip(BtnWeby24ReadOrders, "Načíst objednávky podle zadaného rozmezí datumů\r\n");
            BtnWeby24ReadOrders.UseVisualStyleBackColor = true;
            BtnWeby24ReadOrders.Click += btnReadOrders_Click;
            // 
            // DateWeby24DateFrom
            // 
            DateWeby24DateFrom.Format = DateTimePickerFormat.Short;
            DateWeby24DateFrom.Location = new System.Drawing.Point(30, 4);
            DateWeby24DateFrom.Name = "DateWeby24DateFrom";
            DateWeby24DateFrom.Size = new System.Drawing.Size(86, 20);
            DateWeby24DateFrom.TabIndex = 7;
            toolTip1.SetToolTip(DateWeby24DateFrom, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // BtnDashboard
            // 
            BtnDashboard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnDashboard.BackColor = System.Drawing.Color.Purple;
            BtnDashboard.FlatStyle = FlatStyle.Flat;
            BtnDashboard.ForeColor = System.Drawing.Color.White;
            BtnDashboard.Location = new System.Drawing.Point(897, 64);
            BtnDashboard.Name = "BtnDashboard";
            BtnDashboard.Size = new System.Drawing.Size(88, 23);
            BtnDashboard.TabIndex = 152;
            BtnDashboard.Text = "Přehledy";
            toolTip1.SetToolTip(BtnDashboard, "Zobrazit přehledy zásillek vytvořených za období");
            BtnDashboard.UseVisualStyleBackColor = false;
            BtnDashboard.Click += BtnDashboard_Click;
            // 
            // PanelShoptet
            // 
            PanelShoptet.BorderStyle = BorderStyle.FixedSingle;
            PanelShoptet.Controls.Add(label233);
            PanelShoptet.Controls.Add(label234);
            PanelShoptet.Controls.Add(DateShoptetDateTo);
            PanelShoptet.Controls.Add(panel11);
            PanelShoptet.Controls.Add(DateShoptetDateFrom);
            PanelShoptet.Location = new System.Drawing.Point(191, 330);
            PanelShoptet.Name = "PanelShoptet";
            PanelShoptet.Size = new System.Drawing.Size(390, 58);
            PanelShoptet.TabIndex = 147;
            PanelShoptet.Visible = false;
            // 
            // label233
            // 
            label233.AutoSize = true;
            label233.Location = new System.Drawing.Point(2, 33);
            label233.Name = "label233";
            label233.Size = new System.Drawing.Size(24, 13);
            label233.TabIndex = 10;
            label233.Text = "Do:";
            // 
            // label234
            // 
            label234.AutoSize = true;
            label234.Location = new System.Drawing.Point(2, 6);
            label234.Name = "label234";
            label234.Size = new System.Drawing.Size(24, 13);
            label234.TabIndex = 9;
            label234.Text = "Od:";
            // 
            // DateShoptetDateTo
            // 
            DateShoptetDateTo.Format = DateTimePickerFormat.Short;
            DateShoptetDateTo.Location = new System.Drawing.Point(29, 30);
            DateShoptetDateTo.Name = "DateShoptetDateTo";
            DateShoptetDateTo.Size = new System.Drawing.Size(86, 20);
            DateShoptetDateTo.TabIndex = 8;
            toolTip1.SetToolTip(DateShoptetDateTo, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // panel11
            // 
            panel11.BorderStyle = BorderStyle.FixedSingle;
            panel11.Controls.Add(ChkShoptetPrintLabelBOIS);
            panel11.Controls.Add(BtnShoptetSendDataBOIS);
            panel11.Controls.Add(BtnShoptetOrdersListUpdateNowBOIS);
            panel11.Controls.Add(ChkShoptetUseDatesInterval2);
            panel11.Controls.Add(btnShoptetReadOrders);
            panel11.Location = new System.Drawing.Point(126, 1);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(259, 52);
            panel11.TabIndex = 9;
            // 
            // ChkShoptetPrintLabelBOIS
            // 
            ChkShoptetPrintLabelBOIS.AutoSize = true;
            ChkShoptetPrintLabelBOIS.Location = new System.Drawing.Point(120, 30);
            ChkShoptetPrintLabelBOIS.Name = "ChkShoptetPrintLabelBOIS";
            ChkShoptetPrintLabelBOIS.Size = new System.Drawing.Size(133, 17);
            ChkShoptetPrintLabelBOIS.TabIndex = 73;
            ChkShoptetPrintLabelBOIS.Text = "Hned vytisknout štítek";
            toolTip1.SetToolTip(ChkShoptetPrintLabelBOIS, "Při použití čtečky automaticky vytvořit a vytisknout štítek k nalezenému dokladu. Pokud zaškrtnete, tak se k nalezenému dokladu automaticky ihned vytvoří a vytiskne štítek.");
            ChkShoptetPrintLabelBOIS.UseVisualStyleBackColor = true;
            ChkShoptetPrintLabelBOIS.CheckedChanged += ChkShoptetPrintLabelBOIS_CheckedChanged;
            // 
            // BtnShoptetSendDataBOIS
            // 
            BtnShoptetSendDataBOIS.Location = new System.Drawing.Point(189, 1);
            BtnShoptetSendDataBOIS.Name = "BtnShoptetSendDataBOIS";
            BtnShoptetSendDataBOIS.Size = new System.Drawing.Size(65, 23);
            BtnShoptetSendDataBOIS.TabIndex = 71;
            BtnShoptetSendDataBOIS.Text = "Odeslat";
            toolTip1.SetToolTip(BtnShoptetSendDataBOIS, "Odeslat data dopravci");
            BtnShoptetSendDataBOIS.UseVisualStyleBackColor = true;
            BtnShoptetSendDataBOIS.Click += BtnShoptetSendDataBOIS_Click;
            // 
            // BtnShoptetOrdersListUpdateNowBOIS
            // 
            BtnShoptetOrdersListUpdateNowBOIS.Location = new System.Drawing.Point(119, 1);
            BtnShoptetOrdersListUpdateNowBOIS.Name = "BtnShoptetOrdersListUpdateNowBOIS";
            BtnShoptetOrdersListUpdateNowBOIS.Size = new System.Drawing.Size(65, 23);
            BtnShoptetOrdersListUpdateNowBOIS.TabIndex = 70;
            BtnShoptetOrdersListUpdateNowBOIS.Text = "Stáhnout";
            toolTip1.SetToolTip(BtnShoptetOrdersListUpdateNowBOIS, "Stáhnout aktuální objednávky ze Shoptetu");
            BtnShoptetOrdersListUpdateNowBOIS.UseVisualStyleBackColor = true;
            BtnShoptetOrdersListUpdateNowBOIS.Click += BtnShoptetOrdersListUpdateNowBOIS_Click;
            // 
            // ChkShoptetUseDatesInterval2
            // 
            ChkShoptetUseDatesInterval2.AutoSize = true;
            ChkShoptetUseDatesInterval2.Location = new System.Drawing.Point(4, 5);
            ChkShoptetUseDatesInterval2.Name = "ChkShoptetUseDatesInterval2";
            ChkShoptetUseDatesInterval2.Size = new System.Drawing.Size(111, 17);
            ChkShoptetUseDatesInterval2.TabIndex = 60;
            ChkShoptetUseDatesInterval2.Text = "Použít filtr datumů";
            ChkShoptetUseDatesInterval2.UseVisualStyleBackColor = true;
            ChkShoptetUseDatesInterval2.CheckedChanged += ChkShoptetUseDatesInterval2_CheckedChanged;
            // 
            // btnShoptetReadOrders
            // 
            btnShoptetReadOrders.Location = new System.Drawing.Point(4, 25);
            btnShoptetReadOrders.Name = "btnShoptetReadOrders";
            btnShoptetReadOrders.Size = new System.Drawing.Size(111, 23);
            btnShoptetReadOrders.TabIndex = 4;
            btnShoptetReadOrders.Text = "Načíst objednávky";
            toolTip1.SetToolTip(btnShoptetReadOrders, "\r\n");
            btnShoptetReadOrders.UseVisualStyleBackColor = true;
            btnShoptetReadOrders.Click += btnReadOrders_Click;
            // 
            // DateShoptetDateFrom
            // 
            DateShoptetDateFrom.Format = DateTimePickerFormat.Short;
            DateShoptetDateFrom.Location = new System.Drawing.Point(30, 4);
            DateShoptetDateFrom.Name = "DateShoptetDateFrom";
            DateShoptetDateFrom.Size = new System.Drawing.Size(86, 20);
            DateShoptetDateFrom.TabIndex = 7;
            toolTip1.SetToolTip(DateShoptetDateFrom, "Zvolte datum vytvoření objednávek, které chcete načíst.");
            // 
            // panel4
            // 
            panel4.BorderStyle = BorderStyle.FixedSingle;
            panel4.Controls.Add(ChkMainGridShowOnlyNotPrinted);
            panel4.Controls.Add(ChkMainGridShowOnlyWithoutExpedice);
            panel4.Controls.Add(ChkMainGridShowOnlyWithoutLabel);
            panel4.Controls.Add(ChkMainGridShowOnlyWithoutSvoz);
            panel4.Controls.Add(ChkMainGridShowOnlyWithoutDelivery);
            panel4.Location = new System.Drawing.Point(7, 97);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(981, 24);
            panel4.TabIndex = 151;
            // 
            // ChkMainGridShowOnlyNotPrinted
            // 
            ChkMainGridShowOnlyNotPrinted.AutoSize = true;
            ChkMainGridShowOnlyNotPrinted.Location = new System.Drawing.Point(795, 4);
            ChkMainGridShowOnlyNotPrinted.Name = "ChkMainGridShowOnlyNotPrinted";
            ChkMainGridShowOnlyNotPrinted.Size = new System.Drawing.Size(177, 17);
            ChkMainGridShowOnlyNotPrinted.TabIndex = 155;
            ChkMainGridShowOnlyNotPrinted.Text = "Vytisknuté i nevytisknuté zásilky";
            ChkMainGridShowOnlyNotPrinted.ThreeState = true;
            toolTip1.SetToolTip(ChkMainGridShowOnlyNotPrinted, "Zobrazuji vytisknuté i nevytisknuté zásilky");
            ChkMainGridShowOnlyNotPrinted.UseVisualStyleBackColor = true;
            ChkMainGridShowOnlyNotPrinted.Visible = false;
            ChkMainGridShowOnlyNotPrinted.CheckStateChanged += ChkMainGridShowOnlyNotPrinted_CheckStateChanged;
            // 
            // ChkMainGridShowOnlyWithoutExpedice
            // 
            ChkMainGridShowOnlyWithoutExpedice.AutoSize = true;
            ChkMainGridShowOnlyWithoutExpedice.Location = new System.Drawing.Point(559, 4);
            ChkMainGridShowOnlyWithoutExpedice.Name = "ChkMainGridShowOnlyWithoutExpedice";
            ChkMainGridShowOnlyWithoutExpedice.Size = new System.Drawing.Size(216, 17);
            ChkMainGridShowOnlyWithoutExpedice.TabIndex = 154;
            ChkMainGridShowOnlyWithoutExpedice.Text = "Zásilky bez ohledu na kontrolu expedice";
            ChkMainGridShowOnlyWithoutExpedice.ThreeState = true;
            toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutExpedice, "Zobrazuji zásilky bez ohledu na kontrolu expedice");
            ChkMainGridShowOnlyWithoutExpedice.UseVisualStyleBackColor = true;
            ChkMainGridShowOnlyWithoutExpedice.CheckStateChanged += ChkMainGridShowOnlyWithoutExpedice_CheckStateChanged;
            // 
            // ChkMainGridShowOnlyWithoutLabel
            // 
            ChkMainGridShowOnlyWithoutLabel.AutoSize = true;
            ChkMainGridShowOnlyWithoutLabel.Location = new System.Drawing.Point(3, 4);
            ChkMainGridShowOnlyWithoutLabel.Name = "ChkMainGridShowOnlyWithoutLabel";
            ChkMainGridShowOnlyWithoutLabel.Size = new System.Drawing.Size(157, 17);
            ChkMainGridShowOnlyWithoutLabel.TabIndex = 153;
            ChkMainGridShowOnlyWithoutLabel.Text = "Zásilky se štítky i bez štítků";
            ChkMainGridShowOnlyWithoutLabel.ThreeState = true;
            toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutLabel, "Zobrazuji zásilky se štítky i bez štítků");
            ChkMainGridShowOnlyWithoutLabel.UseVisualStyleBackColor = true;
            ChkMainGridShowOnlyWithoutLabel.CheckStateChanged += ChkMainGridShowOnlyWithoutLabel_CheckStateChanged;
            // 
            // ChkMainGridShowOnlyWithoutSvoz
            // 
            ChkMainGridShowOnlyWithoutSvoz.AutoSize = true;
            ChkMainGridShowOnlyWithoutSvoz.Location = new System.Drawing.Point(179, 4);
            ChkMainGridShowOnlyWithoutSvoz.Name = "ChkMainGridShowOnlyWithoutSvoz";
            ChkMainGridShowOnlyWithoutSvoz.Size = new System.Drawing.Size(168, 17);
            ChkMainGridShowOnlyWithoutSvoz.TabIndex = 152;
            ChkMainGridShowOnlyWithoutSvoz.Text = "Neodeslané i odeslané zásilky";
            ChkMainGridShowOnlyWithoutSvoz.ThreeState = true;
            toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutSvoz, "Zobrazuji neodeslané i odeslané zásilky");
            ChkMainGridShowOnlyWithoutSvoz.UseVisualStyleBackColor = true;
            ChkMainGridShowOnlyWithoutSvoz.CheckStateChanged += ChkMainGridShowOnlyWithoutSvoz_CheckStateChanged;
            // 
            // ChkMainGridShowOnlyWithoutDelivery
            // 
            ChkMainGridShowOnlyWithoutDelivery.AutoSize = true;
            ChkMainGridShowOnlyWithoutDelivery.Location = new System.Drawing.Point(372, 4);
            ChkMainGridShowOnlyWithoutDelivery.Name = "ChkMainGridShowOnlyWithoutDelivery";
            ChkMainGridShowOnlyWithoutDelivery.Size = new System.Drawing.Size(172, 17);
            ChkMainGridShowOnlyWithoutDelivery.TabIndex = 151;
            ChkMainGridShowOnlyWithoutDelivery.Text = "Nedoručené i doručené zásilky";
            ChkMainGridShowOnlyWithoutDelivery.ThreeState = true;
            toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutDelivery, "Zobrazuji nedoručené i doručené zásilky");
            ChkMainGridShowOnlyWithoutDelivery.UseVisualStyleBackColor = true;
            ChkMainGridShowOnlyWithoutDelivery.CheckStateChanged += ChkMainGridShowOnlyWithoutDelivery_CheckStateChanged;
            // 
            // CmbMiscLoadRecordFromDefaultAgenda2
            // 
            CmbMiscLoadRecordFromDefaultAgenda2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            CmbMiscLoadRecordFromDefaultAgenda2.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbMiscLoadRecordFromDefaultAgenda2.DropDownWidth = 100;
            CmbMiscLoadRecordFromDefaultAgenda2.FormattingEnabled = true;
            CmbMiscLoadRecordFromDefaultAgenda2.Location = new System.Drawing.Point(395, 609);
            CmbMiscLoadRecordFromDefaultAgenda2.Name = "CmbMiscLoadRecordFromDefaultAgenda2";
            CmbMiscLoadRecordFromDefaultAgenda2.Size = new System.Drawing.Size(108, 21);
            CmbMiscLoadRecordFromDefaultAgenda2.TabIndex = 147;
            toolTip1.SetToolTip(CmbMiscLoadRecordFromDefaultAgenda2, resources.GetString("CmbMiscLoadRecordFromDefaultAgenda2.ToolTip"));
            CmbMiscLoadRecordFromDefaultAgenda2.SelectedIndexChanged += CmbMiscLoadRecordFromDefaultAgenda2_SelectedIndexChanged;
            // 
            // PanelFlexiBee
            // 
            PanelFlexiBee.BorderStyle = BorderStyle.FixedSingle;
            PanelFlexiBee.Controls.Add(panel10);
            PanelFlexiBee.Controls.Add(label185);
            PanelFlexiBee.Controls.Add(label186);
            PanelFlexiBee.Controls.Add(panel1);
            PanelFlexiBee.Controls.Add(DateFlexiBeeDateTo);
            PanelFlexiBee.Controls.Add(PanelFlexiBeeOrders);
            PanelFlexiBee.Controls.Add(DateFlexiBeeDateFrom);
            PanelFlexiBee.Location = new System.Drawing.Point(182, 257);
            PanelFlexiBee.Name = "PanelFlexiBee";
            PanelFlexiBee.Size = new System.Drawing.Size(400, 58);
            PanelFlexiBee.TabIndex = 146;
            PanelFlexiBee.Visible = false;
            // 
            // panel10
            // 
            panel10.BorderStyle = BorderStyle.FixedSingle;
            panel10.Controls.Add(CmbFlexiBeeFiltersVydejkyGrid);
            panel10.Controls.Add(btnFlexibeeReadVydejky);
            panel10.Location = new System.Drawing.Point(300, 1);
            panel10.Name = "panel10";
            panel10.Size = new System.Drawing.Size(92, 52);
            panel10.TabIndex = 11;
            // 
            // CmbFlexiBeeFiltersVydejkyGrid
            // 
            CmbFlexiBeeFiltersVydejkyGrid.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbFlexiBeeFiltersVydejkyGrid.DropDownWidth = 800;
            CmbFlexiBeeFiltersVydejkyGrid.FormattingEnabled = true;
            CmbFlexiBeeFiltersVydejkyGrid.Location = new System.Drawing.Point(3, 1);
            CmbFlexiBeeFiltersVydejkyGrid.Name = "CmbFlexiBeeFiltersVydejkyGrid";
            CmbFlexiBeeFiltersVydejkyGrid.Size = new System.Drawing.Size(84, 21);
            CmbFlexiBeeFiltersVydejkyGrid.TabIndex = 5;
            toolTip1.SetToolTip(CmbFlexiBeeFiltersVydejkyGrid, "Vyberte název filtru, který chcete použít pro načtení skladových dokladů.");
            // 
            // btnFlexibeeReadVydejky
            // 
            btnFlexibeeReadVydejky.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            btnFlexibeeReadVydejky.Location = new System.Drawing.Point(2, 25);
            btnFlexibeeReadVydejky.Margin = new Padding(0);
            btnFlexibeeReadVydejky.Name = "btnFlexibeeReadVydejky";
            btnFlexibeeReadVydejky.Size = new System.Drawing.Size(86, 23);
            btnFlexibeeReadVydejky.TabIndex = 11;
            btnFlexibeeReadVydejky.Text = "Načíst sklad.";
            toolTip1.SetToolTip(btnFlexibeeReadVydejky, "Načíst skladové doklady z FlexiBee podle zadaného filtru");
            btnFlexibeeReadVydejky.UseVisualStyleBackColor = true;
            btnFlexibeeReadVydejky.Click += btnReadVydejky_Click;
            // 
            // label185
            // 
            label185.AutoSize = true;
            label185.Location = new System.Drawing.Point(0, 33);
            label185.Name = "label185";
            label185.Size = new System.Drawing.Size(24, 13);
            label185.TabIndex = 10;
            label185.Text = "Do:";
            // 
            // label186
            // 
            label186.AutoSize = true;
            label186.Location = new System.Drawing.Point(0, 6);
            label186.Name = "label186";
            label186.Size = new System.Drawing.Size(24, 13);
            label186.TabIndex = 9;
            label186.Text = "Od:";
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(CmbFlexiBeeFiltersInvoicesGrid);
            panel1.Controls.Add(btnFlexibeeReadInvoices);
            panel1.Location = new System.Drawing.Point(204, 1);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(90, 52);
            panel1.TabIndex = 10;
            // 
            // CmbFlexiBeeFiltersInvoicesGrid
            // 
            CmbFlexiBeeFiltersInvoicesGrid.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbFlexiBeeFiltersInvoicesGrid.DropDownWidth = 800;
            CmbFlexiBeeFiltersInvoicesGrid.FormattingEnabled = true;
            CmbFlexiBeeFiltersInvoicesGrid.Location = new System.Drawing.Point(2, 1);
            CmbFlexiBeeFiltersInvoicesGrid.Name = "CmbFlexiBeeFiltersInvoicesGrid";
            CmbFlexiBeeFiltersInvoicesGrid.Size = new System.Drawing.Size(84, 21);
            CmbFlexiBeeFiltersInvoicesGrid.TabIndex = 5;
            toolTip1.SetToolTip(CmbFlexiBeeFiltersInvoicesGrid, "Vyberte název filtru, který chcete použít pro načtení vydaných faktur.");
            // 
            // btnFlexibeeReadInvoices
            // 
            btnFlexibeeReadInvoices.Location = new System.Drawing.Point(1, 25);
            btnFlexibeeReadInvoices.Name = "btnFlexibeeReadInvoices";
            btnFlexibeeReadInvoices.Size = new System.Drawing.Size(86, 23);
            btnFlexibeeReadInvoices.TabIndex = 4;
            btnFlexibeeReadInvoices.Text = "Načíst faktury";
            toolTip1.SetToolTip(btnFlexibeeReadInvoices, "Načíst vydané faktury z FlexiBee podle zadaného filtru");
            btnFlexibeeReadInvoices.UseVisualStyleBackColor = true;
            btnFlexibeeReadInvoices.Click += btnReadInvoices_Click;
            // 
            // DateFlexiBeeDateTo
            // 
            DateFlexiBeeDateTo.Format = DateTimePickerFormat.Short;
            DateFlexiBeeDateTo.Location = new System.Drawing.Point(25, 30);
            DateFlexiBeeDateTo.Name = "DateFlexiBeeDateTo";
            DateFlexiBeeDateTo.Size = new System.Drawing.Size(77, 20);
            DateFlexiBeeDateTo.TabIndex = 8;
            toolTip1.SetToolTip(DateFlexiBeeDateTo, "Zvolte datum vytvoření objednávek nebo faktur, které chcete načíst.");
            // 
            // PanelFlexiBeeOrders
            // 
            PanelFlexiBeeOrders.BorderStyle = BorderStyle.FixedSingle;
            PanelFlexiBeeOrders.Controls.Add(CmbFlexiBeeFiltersOrdersGrid);
            PanelFlexiBeeOrders.Controls.Add(btnFlexibeeReadOrders);
            PanelFlexiBeeOrders.Location = new System.Drawing.Point(109, 1);
            PanelFlexiBeeOrders.Name = "PanelFlexiBeeOrders";
            PanelFlexiBeeOrders.Size = new System.Drawing.Size(90, 52);
            PanelFlexiBeeOrders.TabIndex = 9;
            // 
            // CmbFlexiBeeFiltersOrdersGrid
            // 
            CmbFlexiBeeFiltersOrdersGrid.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbFlexiBeeFiltersOrdersGrid.DropDownWidth = 800;
            CmbFlexiBeeFiltersOrdersGrid.FormattingEnabled = true;
            CmbFlexiBeeFiltersOrdersGrid.Location = new System.Drawing.Point(2, 2);
            CmbFlexiBeeFiltersOrdersGrid.Name = "CmbFlexiBeeFiltersOrdersGrid";
            CmbFlexiBeeFiltersOrdersGrid.Size = new System.Drawing.Size(84, 21);
            CmbFlexiBeeFiltersOrdersGrid.TabIndex = 5;
            toolTip1.SetToolTip(CmbFlexiBeeFiltersOrdersGrid, "Vyberte název filtru, který chcete použít pro načtení přijatých objednávek.");
            // 
            // btnFlexibeeReadOrders
            // 
            btnFlexibeeReadOrders.Location = new System.Drawing.Point(1, 26);
            btnFlexibeeReadOrders.Name = "btnFlexibeeReadOrders";
            btnFlexibeeReadOrders.Size = new System.Drawing.Size(86, 23);
            btnFlexibeeReadOrders.TabIndex = 4;
            btnFlexibeeReadOrders.Text = "Načíst objedn.";
            toolTip1.SetToolTip(btnFlexibeeReadOrders, "Načíst přijaté objednávky z FlexiBee podle zadaného filtru");
            btnFlexibeeReadOrders.UseVisualStyleBackColor = true;
            btnFlexibeeReadOrders.Click += btnReadOrders_Click;
            // 
            // DateFlexiBeeDateFrom
            // 
            DateFlexiBeeDateFrom.Format = DateTimePickerFormat.Short;
            DateFlexiBeeDateFrom.Location = new System.Drawing.Point(26, 4);
        }
    }
}
