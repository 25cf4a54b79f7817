/*
 * Sets up the controls and event hookups for the cloud-sharing, licence and about tabs.
 */
namespace TalneZo
{
    using System;
    using System.Windows.Forms;

    using System.Net.Mail;
    using RestSharp;
    using Newtonsoft.Json;
    using System.Data;
    using System.Drawing;

    /// <summary>
    /// Provádí zpracování formuláře
    /// </summary>
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Every control used here must already exist, because this method only sets properties on
        /// them.
        /// </summary>
        private void InitializeComponentPart13()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalikobotForm));
            ChkSettingsCloudPrivateSettingsFlexibeeUsername.Name = "ChkSettingsCloudPrivateSettingsFlexibeeUsername";
            ChkSettingsCloudPrivateSettingsFlexibeeUsername.Size = new System.Drawing.Size(145, 17);
            ChkSettingsCloudPrivateSettingsFlexibeeUsername.TabIndex = 71;
            ChkSettingsCloudPrivateSettingsFlexibeeUsername.Text = "Jméno/heslo do FlexiBee";
            ChkSettingsCloudPrivateSettingsFlexibeeUsername.UseVisualStyleBackColor = true;
            ChkSettingsCloudPrivateSettingsCtecka.AutoSize = true;
            ChkSettingsCloudPrivateSettingsCtecka.Location = new System.Drawing.Point(6, 41);
            ChkSettingsCloudPrivateSettingsCtecka.Name = "ChkSettingsCloudPrivateSettingsCtecka";
            ChkSettingsCloudPrivateSettingsCtecka.Size = new System.Drawing.Size(111, 17);
            ChkSettingsCloudPrivateSettingsCtecka.TabIndex = 70;
            ChkSettingsCloudPrivateSettingsCtecka.Text = "Nastavení čtečky";
            ChkSettingsCloudPrivateSettingsCtecka.UseVisualStyleBackColor = true;
            ChkSettingsCloudPrivateSettingsBBDatetime.AutoSize = true;
            ChkSettingsCloudPrivateSettingsBBDatetime.Checked = true;
            ChkSettingsCloudPrivateSettingsBBDatetime.CheckState = System.Windows.Forms.CheckState.Checked;
            ChkSettingsCloudPrivateSettingsBBDatetime.Enabled = false;
            ChkSettingsCloudPrivateSettingsBBDatetime.Location = new System.Drawing.Point(167, 41);
            ChkSettingsCloudPrivateSettingsBBDatetime.Name = "ChkSettingsCloudPrivateSettingsBBDatetime";
            ChkSettingsCloudPrivateSettingsBBDatetime.Size = new System.Drawing.Size(191, 17);
            ChkSettingsCloudPrivateSettingsBBDatetime.TabIndex = 69;
            ChkSettingsCloudPrivateSettingsBBDatetime.Text = "Datum stažení číselníku dopravců";
            ChkSettingsCloudPrivateSettingsBBDatetime.UseVisualStyleBackColor = true;
            ChkSettingsCloudPrivateSettingsDefaultProfile.AutoSize = true;
            ChkSettingsCloudPrivateSettingsDefaultProfile.Location = new System.Drawing.Point(167, 17);
            ChkSettingsCloudPrivateSettingsDefaultProfile.Name = "ChkSettingsCloudPrivateSettingsDefaultProfile";
            ChkSettingsCloudPrivateSettingsDefaultProfile.Size = new System.Drawing.Size(160, 17);
            ChkSettingsCloudPrivateSettingsDefaultProfile.TabIndex = 68;
            ChkSettingsCloudPrivateSettingsDefaultProfile.Text = "Nastavení výchozího profilu";
            ChkSettingsCloudPrivateSettingsDefaultProfile.UseVisualStyleBackColor = true;
            ChkSettingsCloudPrivateSettingsPohodaUsername.AutoSize = true;
            ChkSettingsCloudPrivateSettingsPohodaUsername.Location = new System.Drawing.Point(6, 17);
            ChkSettingsCloudPrivateSettingsPohodaUsername.Name = "ChkSettingsCloudPrivateSettingsPohodaUsername";
            ChkSettingsCloudPrivateSettingsPohodaUsername.Size = new System.Drawing.Size(141, 17);
            ChkSettingsCloudPrivateSettingsPohodaUsername.TabIndex = 67;
            ChkSettingsCloudPrivateSettingsPohodaUsername.Text = "Jméno/heslo do Pohody";
            ChkSettingsCloudPrivateSettingsPohodaUsername.UseVisualStyleBackColor = true;
            ChkSettingsInCloudPrimary.AutoSize = true;
            ChkSettingsInCloudPrimary.Location = new System.Drawing.Point(9, 101);
            ChkSettingsInCloudPrimary.Name = "ChkSettingsInCloudPrimary";
            ChkSettingsInCloudPrimary.Size = new System.Drawing.Size(214, 17);
            ChkSettingsInCloudPrimary.TabIndex = 66;
            ChkSettingsInCloudPrimary.Text = "Chci být správcem sdíleného nastavení";
            ChkSettingsInCloudPrimary.UseVisualStyleBackColor = true;
            ChkSettingsInCloudPrimary.Click += new System.EventHandler(this.ChkSettingsInCloudPrimary_Click);
            ChkDataInCloud.AutoSize = true;
            ChkDataInCloud.Location = new System.Drawing.Point(6, 19);
            ChkDataInCloud.Name = "ChkDataInCloud";
            ChkDataInCloud.Size = new System.Drawing.Size(299, 17);
            ChkDataInCloud.TabIndex = 64;
            ChkDataInCloud.Text = "Chci sdílet data o zásilkách mezi více uživateli přes cloud";
            ChkDataInCloud.UseVisualStyleBackColor = true;
            ChkDataInCloud.CheckedChanged += new System.EventHandler(this.ChkDataInCloud_CheckedChanged);
            ChkSettingsInCloud.AutoCheck = false;
            ChkSettingsInCloud.AutoSize = true;
            ChkSettingsInCloud.Location = new System.Drawing.Point(5, 47);
            ChkSettingsInCloud.Name = "ChkSettingsInCloud";
            ChkSettingsInCloud.Size = new System.Drawing.Size(325, 17);
            ChkSettingsInCloud.TabIndex = 63;
            ChkSettingsInCloud.Text = "Chci sdílet nastavení Balíkobotu mezi více uživateli přes cloud";
            ChkSettingsInCloud.UseVisualStyleBackColor = true;
            ChkSettingsInCloud.CheckedChanged += new System.EventHandler(this.ChkSettingsInCloud_CheckedChanged);
            ChkSettingsInCloud.Click += new System.EventHandler(this.ChkSettingsInCloud_Click);

            //GrpCloudWelbeDorSettings
            this.GrpCloudWelbeDorSettings.Controls.Add(this.GrpCloudWelbeDorAdminSection);
            this.GrpCloudWelbeDorSettings.Controls.Add(this.BtnCloudWelbeDorCheckConnection);
            this.GrpCloudWelbeDorSettings.Location = new System.Drawing.Point(395, 14);
            this.GrpCloudWelbeDorSettings.Name = "GrpCloudWelbeDorSettings";
            this.GrpCloudWelbeDorSettings.Size = new System.Drawing.Size(582, 114);
            this.GrpCloudWelbeDorSettings.TabIndex = 69;
            this.GrpCloudWelbeDorSettings.TabStop = false;
            this.GrpCloudWelbeDorSettings.Text = "Přístup do cloudu WelbeDor";
            this.GrpCloudWelbeDorSettings.Visible = false;
            //this.GrpCloudWelbeDorAdminSection
            this.GrpCloudWelbeDorAdminSection.Controls.Add(this.label308);
            this.GrpCloudWelbeDorAdminSection.Controls.Add(this.TxtCloudSShPass);
            this.GrpCloudWelbeDorAdminSection.Controls.Add(this.BtnCloudCreateDbServer4u);
            this.GrpCloudWelbeDorAdminSection.Location = new System.Drawing.Point(6, 50);
            this.GrpCloudWelbeDorAdminSection.Name = "GrpCloudWelbeDorAdminSection";
            this.GrpCloudWelbeDorAdminSection.Size = new System.Drawing.Size(567, 53);
            this.GrpCloudWelbeDorAdminSection.TabIndex = 69;
            this.GrpCloudWelbeDorAdminSection.TabStop = false;
            this.GrpCloudWelbeDorAdminSection.Text = "Založení databáze a uživatele";
            //this.label308
            this.label308.AutoSize = true;
            this.label308.Location = new System.Drawing.Point(14, 20);
            this.label308.Name = "label308";
            this.label308.Size = new System.Drawing.Size(67, 13);
            this.label308.TabIndex = 75;
            this.label308.Text = "Admin heslo:";
            //this.TxtCloudSShPass
            this.TxtCloudSShPass.Location = new System.Drawing.Point(87, 17);
            this.TxtCloudSShPass.Name = "TxtCloudSShPass";
            this.TxtCloudSShPass.PasswordChar = '*';
            this.TxtCloudSShPass.Size = new System.Drawing.Size(125, 20);
            this.TxtCloudSShPass.TabIndex = 71;
            this.TxtCloudSShPass.UseSystemPasswordChar = true;
            //this.BtnCloudCreateDbServer4u
            this.BtnCloudCreateDbServer4u.Location = new System.Drawing.Point(218, 15);
            this.BtnCloudCreateDbServer4u.Name = "BtnCloudCreateDbServer4u";
            this.BtnCloudCreateDbServer4u.Size = new System.Drawing.Size(149, 23);
            this.BtnCloudCreateDbServer4u.TabIndex = 70;
            this.BtnCloudCreateDbServer4u.TabStop = false;
            this.BtnCloudCreateDbServer4u.Text = "Vytvořit databázi a uživatele";
            this.BtnCloudCreateDbServer4u.UseVisualStyleBackColor = true;
            this.BtnCloudCreateDbServer4u.Click += new System.EventHandler(this.BtnCloudCreateDbServer4u_Click);
            //this.BtnCloudWelbeDorCheckConnection
            this.BtnCloudWelbeDorCheckConnection.Location = new System.Drawing.Point(15, 19);
            this.BtnCloudWelbeDorCheckConnection.Name = "BtnCloudWelbeDorCheckConnection";
            this.BtnCloudWelbeDorCheckConnection.Size = new System.Drawing.Size(130, 23);
            this.BtnCloudWelbeDorCheckConnection.TabIndex = 63;
            this.BtnCloudWelbeDorCheckConnection.Text = "Kontrola spojení";
            this.BtnCloudWelbeDorCheckConnection.UseVisualStyleBackColor = true;
            this.BtnCloudWelbeDorCheckConnection.Click += new System.EventHandler(this.BtnCloudWelbeDorSetConnection_Click);


            //GrpCloudSelection
            this.GrpCloudSelection.Controls.Add(this.BtnCloudChangeDbPass);
            this.GrpCloudSelection.Controls.Add(this.BtnCloudChangeDbName);
            this.GrpCloudSelection.Controls.Add(this.BtnCloudLoadSettingsFromFile);
            this.GrpCloudSelection.Controls.Add(this.BtnCloudSaveSettingsToFile);
            this.GrpCloudSelection.Controls.Add(this.label306);
            this.GrpCloudSelection.Controls.Add(this.TxtCloudUserPass);
            this.GrpCloudSelection.Controls.Add(this.ChkCloudPrivat);
            this.GrpCloudSelection.Controls.Add(this.ChkCloudAtlas);
            this.GrpCloudSelection.Controls.Add(this.label303);
            this.GrpCloudSelection.Controls.Add(this.ChkCloudWelbeDor);
            this.GrpCloudSelection.Controls.Add(this.TxtCloudDbName);
            this.GrpCloudSelection.Location = new System.Drawing.Point(4, 14);
            this.GrpCloudSelection.Name = "GrpCloudSelection";
            this.GrpCloudSelection.Size = new System.Drawing.Size(380, 135);
            this.GrpCloudSelection.TabIndex = 68;
            this.GrpCloudSelection.TabStop = false;
            this.GrpCloudSelection.Text = "Chci mít data v cloudu";
            //this.BtnCloudChangeDbPass
            this.BtnCloudChangeDbPass.Location = new System.Drawing.Point(323, 76);
            this.BtnCloudChangeDbPass.Name = "BtnCloudChangeDbPass";
            this.BtnCloudChangeDbPass.Size = new System.Drawing.Size(52, 23);
            this.BtnCloudChangeDbPass.TabIndex = 71;
            this.BtnCloudChangeDbPass.Text = "Změnit";
            this.BtnCloudChangeDbPass.UseVisualStyleBackColor = true;
            this.BtnCloudChangeDbPass.Click += new System.EventHandler(this.BtnCloudChangeDbPass_Click);
            //this.BtnCloudChangeDbName
            this.BtnCloudChangeDbName.Location = new System.Drawing.Point(323, 47);
            this.BtnCloudChangeDbName.Name = "BtnCloudChangeDbName";
            this.BtnCloudChangeDbName.Size = new System.Drawing.Size(52, 23);
            this.BtnCloudChangeDbName.TabIndex = 70;
            this.BtnCloudChangeDbName.Text = "Změnit";
            this.BtnCloudChangeDbName.UseVisualStyleBackColor = true;
            this.BtnCloudChangeDbName.Click += new System.EventHandler(this.BtnCloudChangeDbName_Click);
            //this.BtnCloudLoadSettingsFromFile
            this.BtnCloudLoadSettingsFromFile.Location = new System.Drawing.Point(191, 106);
            this.BtnCloudLoadSettingsFromFile.Name = "BtnCloudLoadSettingsFromFile";
            this.BtnCloudLoadSettingsFromFile.Size = new System.Drawing.Size(185, 23);
            this.BtnCloudLoadSettingsFromFile.TabIndex = 69;
            this.BtnCloudLoadSettingsFromFile.Text = "Načti nastavení cloudu ze souboru";
            this.BtnCloudLoadSettingsFromFile.UseVisualStyleBackColor = true;
            this.BtnCloudLoadSettingsFromFile.Click += new System.EventHandler(this.BtnCloudLoadSettingsFromFile_Click);
            //this.BtnCloudSaveSettingsToFile
            this.BtnCloudSaveSettingsToFile.Location = new System.Drawing.Point(4, 106);
            this.BtnCloudSaveSettingsToFile.Name = "BtnCloudSaveSettingsToFile";
            this.BtnCloudSaveSettingsToFile.Size = new System.Drawing.Size(179, 23);
            this.BtnCloudSaveSettingsToFile.TabIndex = 68;
            this.BtnCloudSaveSettingsToFile.Text = "Ulož nastavení cloudu do souboru";
            this.BtnCloudSaveSettingsToFile.UseVisualStyleBackColor = true;
            this.BtnCloudSaveSettingsToFile.Click += new System.EventHandler(this.BtnCloudSaveSettingsToFile_Click);
            //this.label306
            this.label306.AutoSize = true;
            this.label306.Location = new System.Drawing.Point(2, 81);
            this.label306.Name = "label306";
            this.label306.Size = new System.Drawing.Size(82, 13);
            this.label306.TabIndex = 67;
            this.label306.Text = "Heslo uživatele:";
            //this.TxtCloudUserPass
            this.TxtCloudUserPass.Enabled = false;
            this.TxtCloudUserPass.Location = new System.Drawing.Point(96, 78);
            this.TxtCloudUserPass.Name = "TxtCloudUserPass";
            this.TxtCloudUserPass.ReadOnly = true;
            this.TxtCloudUserPass.Size = new System.Drawing.Size(221, 20);
            this.TxtCloudUserPass.TabIndex = 66;
            this.TxtCloudUserPass.UseSystemPasswordChar = true;
            //this.ChkCloudPrivat
            this.ChkCloudPrivat.AutoCheck = false;
            this.ChkCloudPrivat.AutoSize = true;
            this.ChkCloudPrivat.Location = new System.Drawing.Point(255, 20);
            this.ChkCloudPrivat.Name = "ChkCloudPrivat";
            this.ChkCloudPrivat.Size = new System.Drawing.Size(91, 17);
            this.ChkCloudPrivat.TabIndex = 2;
            this.ChkCloudPrivat.Text = "Vlastní server";
            this.ChkCloudPrivat.UseVisualStyleBackColor = true;
            this.ChkCloudPrivat.CheckedChanged += new System.EventHandler(this.ChkCloudPrivat_CheckedChanged);
            this.ChkCloudPrivat.Click += new System.EventHandler(this.ChkCloudPrivat_Click);
            //this.ChkCloudAtlas
            this.ChkCloudAtlas.AutoCheck = false;
            this.ChkCloudAtlas.AutoSize = true;
            this.ChkCloudAtlas.Location = new System.Drawing.Point(144, 20);
            this.ChkCloudAtlas.Name = "ChkCloudAtlas";
            this.ChkCloudAtlas.Size = new System.Drawing.Size(79, 17);
            this.ChkCloudAtlas.TabIndex = 1;
            this.ChkCloudAtlas.Text = "Cloud Atlas";
            this.ChkCloudAtlas.UseVisualStyleBackColor = true;
            this.ChkCloudAtlas.CheckedChanged += new System.EventHandler(this.ChkCloudAtlas_CheckedChanged);
            this.ChkCloudAtlas.Click += new System.EventHandler(this.ChkCloudAtlas_Click);
            //this.label303
            this.label303.AutoSize = true;
            this.label303.Location = new System.Drawing.Point(2, 53);
            this.label303.Name = "label303";
            this.label303.Size = new System.Drawing.Size(88, 13);
            this.label303.TabIndex = 65;
            this.label303.Text = "Název databáze:";
            //this.ChkCloudWelbeDor
            this.ChkCloudWelbeDor.AutoCheck = false;
            this.ChkCloudWelbeDor.AutoSize = true;
            this.ChkCloudWelbeDor.Location = new System.Drawing.Point(15, 20);
            this.ChkCloudWelbeDor.Name = "ChkCloudWelbeDor";
            this.ChkCloudWelbeDor.Size = new System.Drawing.Size(102, 17);
            this.ChkCloudWelbeDor.TabIndex = 0;
            this.ChkCloudWelbeDor.Text = "Cloud WelbeDor";
            this.ChkCloudWelbeDor.UseVisualStyleBackColor = true;
            this.ChkCloudWelbeDor.CheckedChanged += new System.EventHandler(this.ChkCloudWelbeDor_CheckedChanged);
            this.ChkCloudWelbeDor.Click += new System.EventHandler(this.ChkCloudWelbeDor_Click);
            //this.TxtCloudDbName
            this.TxtCloudDbName.Location = new System.Drawing.Point(96, 50);
            this.TxtCloudDbName.Name = "TxtCloudDbName";
            this.TxtCloudDbName.ReadOnly = true;
            this.TxtCloudDbName.Size = new System.Drawing.Size(221, 20);
            this.TxtCloudDbName.TabIndex = 64;

            // GrpCloudAtlasSettings
            this.GrpCloudAtlasSettings.Controls.Add(this.groupBox54);
            this.GrpCloudAtlasSettings.Controls.Add(this.BtnCloudAtlasCheckConnection);
            this.GrpCloudAtlasSettings.Controls.Add(this.label58);
            this.GrpCloudAtlasSettings.Controls.Add(this.TxtMongoDbServerAddress);
            this.GrpCloudAtlasSettings.Location = new System.Drawing.Point(539, 248);
            this.GrpCloudAtlasSettings.Name = "GrpCloudAtlasSettings";
            this.GrpCloudAtlasSettings.Size = new System.Drawing.Size(438, 222);
            this.GrpCloudAtlasSettings.TabIndex = 67;
            this.GrpCloudAtlasSettings.TabStop = false;
            this.GrpCloudAtlasSettings.Text = "Přístup do cloudu Atlas";
            this.GrpCloudAtlasSettings.Visible = false;
            //groupBox54
            this.groupBox54.Controls.Add(this.label11);
            this.groupBox54.Controls.Add(this.TxtMongoDbOrgId);
            this.groupBox54.Controls.Add(this.BtnMongoDbAtlasCloudTestConnection);
            this.groupBox54.Controls.Add(this.TxtMongoDbApiPublicKey);
            this.groupBox54.Controls.Add(this.label53);
            this.groupBox54.Controls.Add(this.TxtMongoDbApiPrivateKey);
            this.groupBox54.Controls.Add(this.label12);
            this.groupBox54.Location = new System.Drawing.Point(10, 75);
            this.groupBox54.Name = "groupBox54";
            this.groupBox54.Size = new System.Drawing.Size(422, 132);
            this.groupBox54.TabIndex = 71;
            this.groupBox54.TabStop = false;
            this.groupBox54.Text = "Založení databáze a uživatele";
            //label11
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(83, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "Organization ID:";
            //TxtMongoDbOrgId
            this.TxtMongoDbOrgId.Location = new System.Drawing.Point(94, 20);
            this.TxtMongoDbOrgId.Name = "TxtMongoDbOrgId";
            this.TxtMongoDbOrgId.Size = new System.Drawing.Size(322, 20);
            this.TxtMongoDbOrgId.TabIndex = 20;
            //BtnMongoDbAtlasCloudTestConnection
            this.BtnMongoDbAtlasCloudTestConnection.Location = new System.Drawing.Point(14, 100);
            this.BtnMongoDbAtlasCloudTestConnection.Name = "BtnMongoDbAtlasCloudTestConnection";
            this.BtnMongoDbAtlasCloudTestConnection.Size = new System.Drawing.Size(165, 23);
            this.BtnMongoDbAtlasCloudTestConnection.TabIndex = 22;
            this.BtnMongoDbAtlasCloudTestConnection.Text = "Vytvořit databázi a uživatele";
            this.BtnMongoDbAtlasCloudTestConnection.UseVisualStyleBackColor = true;
            this.BtnMongoDbAtlasCloudTestConnection.Click += new System.EventHandler(this.BtnCloudTestConnection_Click);
            //TxtMongoDbApiPublicKey
            this.TxtMongoDbApiPublicKey.Location = new System.Drawing.Point(94, 46);
            this.TxtMongoDbApiPublicKey.Name = "TxtMongoDbApiPublicKey";
            this.TxtMongoDbApiPublicKey.Size = new System.Drawing.Size(322, 20);
            this.TxtMongoDbApiPublicKey.TabIndex = 23;
            //label53
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(7, 77);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(82, 13);
            this.label53.TabIndex = 26;
            this.label53.Text = "Api Private Key:";
            //TxtMongoDbApiPrivateKey
            this.TxtMongoDbApiPrivateKey.Location = new System.Drawing.Point(94, 74);
            this.TxtMongoDbApiPrivateKey.Name = "TxtMongoDbApiPrivateKey";
            this.TxtMongoDbApiPrivateKey.PasswordChar = '*';
            this.TxtMongoDbApiPrivateKey.Size = new System.Drawing.Size(322, 20);
            this.TxtMongoDbApiPrivateKey.TabIndex = 24;
            this.TxtMongoDbApiPrivateKey.UseSystemPasswordChar = true;
            //label12
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(7, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(78, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Api Public Key:";
            //this.BtnCloudAtlasCheckConnection
            this.BtnCloudAtlasCheckConnection.Location = new System.Drawing.Point(302, 45);
            this.BtnCloudAtlasCheckConnection.Name = "BtnCloudAtlasCheckConnection";
            this.BtnCloudAtlasCheckConnection.Size = new System.Drawing.Size(130, 23);
            this.BtnCloudAtlasCheckConnection.TabIndex = 64;
            this.BtnCloudAtlasCheckConnection.Text = "Kontrola spojení";
            this.BtnCloudAtlasCheckConnection.UseVisualStyleBackColor = true;
            this.BtnCloudAtlasCheckConnection.Click += new System.EventHandler(this.BtnCloudAtlasCheckConnection_Click);
            //this.label58
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(7, 22);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(81, 13);
            this.label58.TabIndex = 61;
            this.label58.Text = "Adresa serveru:";
            //this.TxtMongoDbServerAddress
            this.TxtMongoDbServerAddress.Enabled = false;
            this.TxtMongoDbServerAddress.Location = new System.Drawing.Point(94, 19);
            this.TxtMongoDbServerAddress.Name = "TxtMongoDbServerAddress";
            this.TxtMongoDbServerAddress.ReadOnly = true;
            this.TxtMongoDbServerAddress.Size = new System.Drawing.Size(338, 20);
            this.TxtMongoDbServerAddress.TabIndex = 60;

            //tabPage19
            this.tabPage19.Controls.Add(this.groupBox56);
            this.tabPage19.Controls.Add(this.GrpLicenceBase);
            this.tabPage19.Location = new System.Drawing.Point(4, 22);
            this.tabPage19.Name = "tabPage19";
            this.tabPage19.Size = new System.Drawing.Size(996, 635);
            this.tabPage19.TabIndex = 6;
            this.tabPage19.Text = "Licence";
            this.tabPage19.UseVisualStyleBackColor = true;
            //groupBox56
            this.groupBox56.Controls.Add(this.label109);
            this.groupBox56.Controls.Add(this.label110a);
            this.groupBox56.Controls.Add(this.GrpLicenseExpirationCheck);
            this.groupBox56.Controls.Add(this.lblLicOwner);
            this.groupBox56.Controls.Add(this.groupBox13);
            this.groupBox56.Controls.Add(this.lblLicExpiredDate);
            this.groupBox56.Controls.Add(this.label114);
            this.groupBox56.Controls.Add(this.label108);
            this.groupBox56.Controls.Add(this.groupBox14);
            this.groupBox56.Controls.Add(this.lblLicNumber);
            this.groupBox56.Controls.Add(this.label111);
            this.groupBox56.Controls.Add(this.label106);
            this.groupBox56.Location = new System.Drawing.Point(5, 19);
            this.groupBox56.Name = "groupBox56";
            this.groupBox56.Size = new System.Drawing.Size(985, 285);
            this.groupBox56.TabIndex = 125;
            this.groupBox56.TabStop = false;
            this.groupBox56.Text = "Licence na prémiové funkce";
            //label109
            this.label109.AutoSize = true;
            this.label109.Location = new System.Drawing.Point(261, 116);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(103, 13);
            this.label109.TabIndex = 41;
            this.label109.Text = "Platnost licence do: ";
            //label110a
            this.label110a.AutoSize = true;
            this.label110a.Location = new System.Drawing.Point(261, 73);
            this.label110a.Name = "label110a";
            this.label110a.Size = new System.Drawing.Size(89, 13);
            this.label110a.TabIndex = 39;
            this.label110a.Text = "Vlastník licence: ";
            GrpLicenseExpirationCheck.Controls.Add(this.CmbLicenseCheckExpirationInterval);
            GrpLicenseExpirationCheck.Controls.Add(this.ChkLicenseCheckExpiration);
            GrpLicenseExpirationCheck.Location = new System.Drawing.Point(248, 144);
            GrpLicenseExpirationCheck.Name = "GrpLicenseExpirationCheck";
            GrpLicenseExpirationCheck.Size = new System.Drawing.Size(338, 43);
            GrpLicenseExpirationCheck.TabIndex = 121;
            GrpLicenseExpirationCheck.TabStop = false;
            GrpLicenseExpirationCheck.Text = "Upozornění na konec platnosti licence";
            //CmbLicenseCheckExpirationInterval
            this.CmbLicenseCheckExpirationInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbLicenseCheckExpirationInterval.DropDownWidth = 120;
            this.CmbLicenseCheckExpirationInterval.Enabled = false;
            this.CmbLicenseCheckExpirationInterval.FormattingEnabled = true;
            this.CmbLicenseCheckExpirationInterval.Location = new System.Drawing.Point(205, 15);
            this.CmbLicenseCheckExpirationInterval.Name = "CmbLicenseCheckExpirationInterval";
            this.CmbLicenseCheckExpirationInterval.Size = new System.Drawing.Size(127, 21);
            this.CmbLicenseCheckExpirationInterval.TabIndex = 1;
            //ChkLicenseCheckExpiration
            this.ChkLicenseCheckExpiration.AutoSize = true;
            this.ChkLicenseCheckExpiration.Location = new System.Drawing.Point(7, 18);
            this.ChkLicenseCheckExpiration.Name = "ChkLicenseCheckExpiration";
            this.ChkLicenseCheckExpiration.Size = new System.Drawing.Size(201, 17);
            this.ChkLicenseCheckExpiration.TabIndex = 0;
            this.ChkLicenseCheckExpiration.Text = "Upozornit na konec platnosti licence:";
            toolTip1.SetToolTip(this.ChkLicenseCheckExpiration, "Při zaškrtnutí vám při každém spuštění programu vyskočí upozornění, pokud se bude blížit konec platnosti licence na prémiové funkce.");
            this.ChkLicenseCheckExpiration.UseVisualStyleBackColor = true;
            this.ChkLicenseCheckExpiration.CheckedChanged += new System.EventHandler(this.ChkLicenseCheckExpiration_CheckedChanged);
            //lblLicOwner
            this.lblLicOwner.AutoSize = true;
            this.lblLicOwner.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblLicOwner.Location = new System.Drawing.Point(368, 73);
            this.lblLicOwner.Name = "lblLicOwner";
            this.lblLicOwner.Size = new System.Drawing.Size(22, 13);
            this.lblLicOwner.TabIndex = 40;
            this.lblLicOwner.Text = "-----";
            //groupBox13
            this.groupBox13.Controls.Add(this.BtnLicenseDelete);
            this.groupBox13.Controls.Add(this.label112);
            this.groupBox13.Controls.Add(this.txtLicOwner);
            this.groupBox13.Controls.Add(this.label113);
            this.groupBox13.Controls.Add(this.txtLicNumber);
            this.groupBox13.Controls.Add(this.BtnLicenseActivate);
            this.groupBox13.Location = new System.Drawing.Point(7, 72);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(235, 158);
            this.groupBox13.TabIndex = 49;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Zadání licence";
            //BtnLicenseDelete
            this.BtnLicenseDelete.Location = new System.Drawing.Point(132, 119);
            this.BtnLicenseDelete.Name = "BtnLicenseDelete";
            this.BtnLicenseDelete.Size = new System.Drawing.Size(87, 23);
            this.BtnLicenseDelete.TabIndex = 43;
            this.BtnLicenseDelete.Text = "Smazat licenci";
            this.BtnLicenseDelete.UseVisualStyleBackColor = true;
            this.BtnLicenseDelete.Click += new System.EventHandler(this.BtnLicenseDelete_Click);
            //label112
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(6, 27);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(86, 13);
            this.label112.TabIndex = 5;
            this.label112.Text = "Vlastník licence:";
            //txtLicOwner
            this.txtLicOwner.Location = new System.Drawing.Point(6, 46);
            this.txtLicOwner.Name = "txtLicOwner";
            this.txtLicOwner.Size = new System.Drawing.Size(213, 20);
            this.txtLicOwner.TabIndex = 40;
            toolTip1.SetToolTip(this.txtLicOwner, "Zadejte vlastníka licence");

            //label113
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(6, 70);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(78, 13);
            this.label113.TabIndex = 3;
            this.label113.Text = "Licenční číslo:";
            //txtLicNumber
            this.txtLicNumber.Location = new System.Drawing.Point(6, 89);
            this.txtLicNumber.Name = "txtLicNumber";
            this.txtLicNumber.Size = new System.Drawing.Size(213, 20);
            this.txtLicNumber.TabIndex = 41;
            toolTip1.SetToolTip(this.txtLicNumber, "Zadejte licenční číslo ");
            //BtnLicenseActivate
            this.BtnLicenseActivate.Location = new System.Drawing.Point(6, 119);
            this.BtnLicenseActivate.Name = "BtnLicenseActivate";
            this.BtnLicenseActivate.Size = new System.Drawing.Size(106, 23);
            this.BtnLicenseActivate.TabIndex = 42;
            this.BtnLicenseActivate.Text = "Aktivovat licenci";
            this.BtnLicenseActivate.UseVisualStyleBackColor = true;
            this.BtnLicenseActivate.Click += new System.EventHandler(this.BtnLicenseActivate_Click);
            //lblLicExpiredDate
            this.lblLicExpiredDate.AutoSize = true;
            this.lblLicExpiredDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblLicExpiredDate.Location = new System.Drawing.Point(368, 116);
            this.lblLicExpiredDate.Name = "lblLicExpiredDate";
            this.lblLicExpiredDate.Size = new System.Drawing.Size(22, 13);
            this.lblLicExpiredDate.TabIndex = 42;
            this.lblLicExpiredDate.Text = "-----";
            //label114
            this.label114.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label114.Location = new System.Drawing.Point(8, 41);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(905, 20);
            this.label114.TabIndex = 48;
            this.label114.Text = "Přídavná licence se týká pouze přídavných prémiových funkcí, nikoli základního pr" +
    "ovozu programu Balíkobot.";
            //label108
            this.label108.AutoSize = true;
            this.label108.Location = new System.Drawing.Point(261, 95);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(81, 13);
            this.label108.TabIndex = 43;
            this.label108.Text = "Licenční číslo: ";
            //groupBox14
            this.groupBox14.Controls.Add(this.ChkLicenseIndividual);
            this.groupBox14.Controls.Add(this.ChkLicenseAutomat);
            this.groupBox14.Controls.Add(this.ChkLicenseWriteDataToPohoda);
            this.groupBox14.Controls.Add(this.ChkLicenseOthers);
            this.groupBox14.Controls.Add(this.ChkLicenseAllowedExpeditionCheck);
            this.groupBox14.Controls.Add(this.ChkLicenseAllowedFasterPrinting);
            this.groupBox14.Controls.Add(this.ChkLicenseAllowedAutomaticWeight);
            this.groupBox14.Controls.Add(this.ChkLicenseAllowedBarcodeReader);
            this.groupBox14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBox14.Location = new System.Drawing.Point(592, 61);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(380, 217);
            this.groupBox14.TabIndex = 47;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Zakoupené rozšiřující funkce: ";
            //ChkLicenseIndividual
            this.ChkLicenseIndividual.AutoCheck = false;
            this.ChkLicenseIndividual.AutoSize = true;
            this.ChkLicenseIndividual.Location = new System.Drawing.Point(6, 195);
            this.ChkLicenseIndividual.Name = "ChkLicenseIndividual";
            this.ChkLicenseIndividual.Size = new System.Drawing.Size(131, 17);
            this.ChkLicenseIndividual.TabIndex = 10;
            this.ChkLicenseIndividual.Text = "8. Samostatné zásilky.";
            toolTip1.SetToolTip(this.ChkLicenseIndividual, "Možnost zadávat samostatné zásilky bez návaznosti na účetní systém.");
            this.ChkLicenseIndividual.UseVisualStyleBackColor = true;
            //ChkLicenseAutomat
            this.ChkLicenseAutomat.AutoCheck = false;
            this.ChkLicenseAutomat.Location = new System.Drawing.Point(6, 161);
            this.ChkLicenseAutomat.Name = "ChkLicenseAutomat";
            this.ChkLicenseAutomat.Size = new System.Drawing.Size(380, 31);
            this.ChkLicenseAutomat.TabIndex = 9;
            this.ChkLicenseAutomat.Text = "7. Automatické funkce - kontrola stavu zásilek, odesílání dat dopravcům, zápis dat" +
    " do Shoptetu, akce na základě stavu zásilky.";
            toolTip1.SetToolTip(this.ChkLicenseAutomat, resources.GetString("ChkLicenseAutomat.ToolTip"));
            this.ChkLicenseAutomat.UseVisualStyleBackColor = true;
            //ChkLicenseWriteDataToPohoda
            this.ChkLicenseWriteDataToPohoda.AutoCheck = false;
            this.ChkLicenseWriteDataToPohoda.AutoSize = true;
            this.ChkLicenseWriteDataToPohoda.Location = new System.Drawing.Point(6, 142);
            this.ChkLicenseWriteDataToPohoda.Name = "ChkLicenseWriteDataToPohoda";
            this.ChkLicenseWriteDataToPohoda.Size = new System.Drawing.Size(261, 17);
            this.ChkLicenseWriteDataToPohoda.TabIndex = 7;
            this.ChkLicenseWriteDataToPohoda.Text = "6. Zápis čísla zásilky zpět do zdrojového systému.";
            toolTip1.SetToolTip(this.ChkLicenseWriteDataToPohoda, "Zápis dat o balících (číslo balíku, odkaz na sledování) do Pohody, Money S3, Money S4, FlexiBee, Weby24, BaseLinkeru a Upgates.");
            this.ChkLicenseWriteDataToPohoda.UseVisualStyleBackColor = true;
            //ChkLicenseOthers
            this.ChkLicenseOthers.AutoCheck = false;
            this.ChkLicenseOthers.AutoSize = true;
            this.ChkLicenseOthers.Location = new System.Drawing.Point(6, 119);
            this.ChkLicenseOthers.Name = "ChkLicenseOthers";
            this.ChkLicenseOthers.Size = new System.Drawing.Size(300, 17);
            this.ChkLicenseOthers.TabIndex = 5;
            this.ChkLicenseOthers.Text = "5. Automatická aktualizace dat dopravců - vždy ZDARMA";
            toolTip1.SetToolTip(this.ChkLicenseOthers, "Aktualizace dat dopravců podle nastaveného intervalu. Ideální např. pro klienty, k" +
    "teří zasílají balíky na výdejní pobočky. Seznam výdejních poboček budete mít vž" +
    "dy aktuální.");
            this.ChkLicenseOthers.UseVisualStyleBackColor = true;
            //ChkLicenseAllowedExpeditionCheck
            this.ChkLicenseAllowedExpeditionCheck.AutoCheck = false;
            this.ChkLicenseAllowedExpeditionCheck.AutoSize = true;
            this.ChkLicenseAllowedExpeditionCheck.Location = new System.Drawing.Point(6, 97);
            this.ChkLicenseAllowedExpeditionCheck.Name = "ChkLicenseAllowedExpeditionCheck";
            this.ChkLicenseAllowedExpeditionCheck.Size = new System.Drawing.Size(300, 17);
            this.ChkLicenseAllowedExpeditionCheck.TabIndex = 3;
            this.ChkLicenseAllowedExpeditionCheck.Text = "4. Kontrola kompletace expedice, kontrola obsahu zásilky.";
            toolTip1.SetToolTip(this.ChkLicenseAllowedExpeditionCheck, "Kontrola obsahu zásilky pomocí čtečky čárových kódů nebo ručně. Množství nekomplet" +
    "ních zásilek tak bude minimální.");
            this.ChkLicenseAllowedExpeditionCheck.UseVisualStyleBackColor = true;
            //ChkLicenseAllowedFasterPrinting
            this.ChkLicenseAllowedFasterPrinting.AutoCheck = false;
            this.ChkLicenseAllowedFasterPrinting.Location = new System.Drawing.Point(6, 42);
            this.ChkLicenseAllowedFasterPrinting.Name = "ChkLicenseAllowedFasterPrinting";
            this.ChkLicenseAllowedFasterPrinting.Size = new System.Drawing.Size(380, 17);
            this.ChkLicenseAllowedFasterPrinting.TabIndex = 2;
            this.ChkLicenseAllowedFasterPrinting.Text = "2. Rychlý tisk přímo na tiskárnu, tisk bez výběru pozice.";
            toolTip1.SetToolTip(this.ChkLicenseAllowedFasterPrinting, resources.GetString("ChkLicenseAllowedFasterPrinting.ToolTip"));
            this.ChkLicenseAllowedFasterPrinting.UseVisualStyleBackColor = true;
            //ChkLicenseAllowedAutomaticWeight
            this.ChkLicenseAllowedAutomaticWeight.AutoCheck = false;
            this.ChkLicenseAllowedAutomaticWeight.Location = new System.Drawing.Point(6, 63);
            this.ChkLicenseAllowedAutomaticWeight.Name = "ChkLicenseAllowedAutomaticWeight";
            this.ChkLicenseAllowedAutomaticWeight.Size = new System.Drawing.Size(380, 31);
            this.ChkLicenseAllowedAutomaticWeight.TabIndex = 1;
            this.ChkLicenseAllowedAutomaticWeight.Text = "3. Komunikace s váhou, automatické načítání váhy, výpočet váhy \r\na objemu podle skl" +
    "adových položek.";
            toolTip1.SetToolTip(this.ChkLicenseAllowedAutomaticWeight, "Možnost komunikace s obchodní váhou. Váha automaticky zváží balík a doplní k zásil" +
    "ce naváženou hmotnost, nemusíte nic vyplňovat ručně.\r\n");
            this.ChkLicenseAllowedAutomaticWeight.UseVisualStyleBackColor = true;
            //ChkLicenseAllowedBarcodeReader
            this.ChkLicenseAllowedBarcodeReader.AutoCheck = false;
            this.ChkLicenseAllowedBarcodeReader.AutoSize = true;
            this.ChkLicenseAllowedBarcodeReader.Location = new System.Drawing.Point(6, 20);
            this.ChkLicenseAllowedBarcodeReader.Name = "ChkLicenseAllowedBarcodeReader";
            this.ChkLicenseAllowedBarcodeReader.Size = new System.Drawing.Size(352, 17);
            this.ChkLicenseAllowedBarcodeReader.TabIndex = 0;
            this.ChkLicenseAllowedBarcodeReader.Text = "1. Podpora čteček čárových kódů pro načítání dokladů a tisk štítků.";
            toolTip1.SetToolTip(this.ChkLicenseAllowedBarcodeReader, "Pomocí čtečky čárového kódu můžete rychle vyhledávat doklady v hlavní tabulce, pop" +
    "řípadě k nim můžete automaticky tisknout štítky.");
            this.ChkLicenseAllowedBarcodeReader.UseVisualStyleBackColor = true;
            //lblLicNumber
            this.lblLicNumber.AutoSize = true;
            this.lblLicNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblLicNumber.Location = new System.Drawing.Point(368, 95);
            this.lblLicNumber.Name = "lblLicNumber";
            this.lblLicNumber.Size = new System.Drawing.Size(22, 13);
            this.lblLicNumber.TabIndex = 44;
            this.lblLicNumber.Text = "-----";
            //label111
            this.label111.AutoSize = true;
            this.label111.Location = new System.Drawing.Point(636, 72);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(0, 13);
            this.label111.TabIndex = 46;
            //label106
            this.label106.Location = new System.Drawing.Point(8, 20);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(905, 32);
            this.label106.TabIndex = 45;
            this.label106.Text = "V této části můžete zadat přídavnou licenci k programu Balíkobot. Zadáním licence" +
    " můžete aktivovat rozšiřující prémiové funkce.";



            //GrpLicenceBase
            this.GrpLicenceBase.Controls.Add(this.label313);
            this.GrpLicenceBase.Controls.Add(this.GrpLicenceBaseAdmin);
            this.GrpLicenceBase.Controls.Add(this.label318);
            this.GrpLicenceBase.Controls.Add(this.lblBaseLicExpiredDate);
            this.GrpLicenceBase.Controls.Add(this.label315);
            this.GrpLicenceBase.Controls.Add(this.label311);
            this.GrpLicenceBase.Controls.Add(this.txtBaseLicNumber);
            this.GrpLicenceBase.Controls.Add(this.BtnBaseLicenseActivate);
            this.GrpLicenceBase.Location = new System.Drawing.Point(6, 333);
            this.GrpLicenceBase.Name = "GrpLicenceBase";
            this.GrpLicenceBase.Size = new System.Drawing.Size(980, 191);
            this.GrpLicenceBase.TabIndex = 124;
            this.GrpLicenceBase.TabStop = false;
            this.GrpLicenceBase.Text = "Licence na základní modul";
            this.GrpLicenceBase.Visible = false;
            //label313
            this.label313.AutoSize = true;
            this.label313.Location = new System.Drawing.Point(6, 37);
            this.label313.Name = "label313";
            this.label313.Size = new System.Drawing.Size(387, 13);
            this.label313.TabIndex = 132;
            this.label313.Text = "V případě potíží mě kontaktujte na info@vendor.example nebo na tel. 123 456 789.";
            //GrpLicenceBaseAdmin
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicWelbedorPass);
            this.GrpLicenceBaseAdmin.Controls.Add(this.label314);
            this.GrpLicenceBaseAdmin.Controls.Add(this.BtnLicenceBaseAdminDeleteLic);
            this.GrpLicenceBaseAdmin.Controls.Add(this.BtnLicenceBaseAdminShowStats);
            this.GrpLicenceBaseAdmin.Controls.Add(this.BtnLicenceBaseAdminDecrypt);
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicAdminNameDecrypted);
            this.GrpLicenceBaseAdmin.Controls.Add(this.label322);
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicAdminNameEncrypted);
            this.GrpLicenceBaseAdmin.Controls.Add(this.label321);
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicAdminDbPass);
            this.GrpLicenceBaseAdmin.Controls.Add(this.label319);
            this.GrpLicenceBaseAdmin.Controls.Add(this.label317);
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicAdminName);
            this.GrpLicenceBaseAdmin.Controls.Add(this.BtnLicenceBaseAdminSaveLic);
            this.GrpLicenceBaseAdmin.Controls.Add(this.BtnLicenceBaseAdminCreateLic);
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicAdminVyprseniLic);
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicAdminMail);
            this.GrpLicenceBaseAdmin.Controls.Add(this.label310);
            this.GrpLicenceBaseAdmin.Controls.Add(this.label312);
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicAdminKey);
            this.GrpLicenceBaseAdmin.Controls.Add(this.lblIC);
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicAdminIC);
            this.GrpLicenceBaseAdmin.Controls.Add(this.txtBaseLicAdminTrvaniLic);
            this.GrpLicenceBaseAdmin.Controls.Add(this.label316);
            this.GrpLicenceBaseAdmin.Location = new System.Drawing.Point(260, 61);
            this.GrpLicenceBaseAdmin.Name = "GrpLicenceBaseAdmin";
            this.GrpLicenceBaseAdmin.Size = new System.Drawing.Size(714, 127);
            this.GrpLicenceBaseAdmin.TabIndex = 131;
            this.GrpLicenceBaseAdmin.TabStop = false;
            this.GrpLicenceBaseAdmin.Text = "Administrace licencí";
            this.GrpLicenceBaseAdmin.Visible = false;
            //txtBaseLicWelbedorPass
            this.txtBaseLicWelbedorPass.Location = new System.Drawing.Point(547, 44);
            this.txtBaseLicWelbedorPass.Name = "txtBaseLicWelbedorPass";
            this.txtBaseLicWelbedorPass.Size = new System.Drawing.Size(100, 20);
            this.txtBaseLicWelbedorPass.TabIndex = 160;
            //label314
            this.label314.AutoSize = true;
            this.label314.Location = new System.Drawing.Point(455, 48);
            this.label314.Name = "label314";
            this.label314.Size = new System.Drawing.Size(89, 13);
            this.label314.TabIndex = 159;
            this.label314.Text = "vendor.example pass";
            //BtnLicenceBaseAdminDeleteLic
            this.BtnLicenceBaseAdminDeleteLic.Location = new System.Drawing.Point(438, 69);
            this.BtnLicenceBaseAdminDeleteLic.Name = "BtnLicenceBaseAdminDeleteLic";
            this.BtnLicenceBaseAdminDeleteLic.Size = new System.Drawing.Size(113, 23);
            this.BtnLicenceBaseAdminDeleteLic.TabIndex = 158;
            this.BtnLicenceBaseAdminDeleteLic.Text = "Smaž z JSON a DB";
            this.BtnLicenceBaseAdminDeleteLic.UseVisualStyleBackColor = true;
            this.BtnLicenceBaseAdminDeleteLic.Click += new System.EventHandler(this.BtnLicenceBaseAdminDeleteLic_Click);
            //BtnLicenceBaseAdminShowStats
            this.BtnLicenceBaseAdminShowStats.Location = new System.Drawing.Point(569, 96);
            this.BtnLicenceBaseAdminShowStats.Name = "BtnLicenceBaseAdminShowStats";
            this.BtnLicenceBaseAdminShowStats.Size = new System.Drawing.Size(71, 23);
            this.BtnLicenceBaseAdminShowStats.TabIndex = 157;
            this.BtnLicenceBaseAdminShowStats.Text = "Statistika";
            this.BtnLicenceBaseAdminShowStats.UseVisualStyleBackColor = true;
            this.BtnLicenceBaseAdminShowStats.Click += new System.EventHandler(this.BtnLicenceBaseAdminShowStats_Click);
            //BtnLicenceBaseAdminDecrypt
            this.BtnLicenceBaseAdminDecrypt.Location = new System.Drawing.Point(494, 96);
            this.BtnLicenceBaseAdminDecrypt.Name = "BtnLicenceBaseAdminDecrypt";
            this.BtnLicenceBaseAdminDecrypt.Size = new System.Drawing.Size(55, 23);
            this.BtnLicenceBaseAdminDecrypt.TabIndex = 155;
            this.BtnLicenceBaseAdminDecrypt.Text = "Decrypt";
            this.BtnLicenceBaseAdminDecrypt.UseVisualStyleBackColor = true;
            this.BtnLicenceBaseAdminDecrypt.Click += new System.EventHandler(this.BtnLicenceBaseAdminDecrypt_Click);
            //txtBaseLicAdminNameDecrypted
            this.txtBaseLicAdminNameDecrypted.Location = new System.Drawing.Point(324, 99);
            this.txtBaseLicAdminNameDecrypted.Name = "txtBaseLicAdminNameDecrypted";
            this.txtBaseLicAdminNameDecrypted.Size = new System.Drawing.Size(157, 20);
            this.txtBaseLicAdminNameDecrypted.TabIndex = 154;
            //label322
            this.label322.AutoSize = true;
            this.label322.Location = new System.Drawing.Point(264, 103);
            this.label322.Name = "label322";
            this.label322.Size = new System.Drawing.Size(54, 13);
            this.label322.TabIndex = 153;
            this.label322.Text = "decrypted";
            //txtBaseLicAdminNameEncrypted
            this.txtBaseLicAdminNameEncrypted.Location = new System.Drawing.Point(66, 99);
            this.txtBaseLicAdminNameEncrypted.Name = "txtBaseLicAdminNameEncrypted";
            this.txtBaseLicAdminNameEncrypted.Size = new System.Drawing.Size(192, 20);
            this.txtBaseLicAdminNameEncrypted.TabIndex = 152;
            //label321
            this.label321.AutoSize = true;
            this.label321.Location = new System.Drawing.Point(7, 103);
            this.label321.Name = "label321";
            this.label321.Size = new System.Drawing.Size(54, 13);
            this.label321.TabIndex = 151;
            this.label321.Text = "encrypted";
            //txtBaseLicAdminDbPass
            this.txtBaseLicAdminDbPass.Location = new System.Drawing.Point(332, 44);
            this.txtBaseLicAdminDbPass.Name = "txtBaseLicAdminDbPass";
            this.txtBaseLicAdminDbPass.Size = new System.Drawing.Size(100, 20);
            this.txtBaseLicAdminDbPass.TabIndex = 150;
            //label319
            this.label319.AutoSize = true;
            this.label319.Location = new System.Drawing.Point(254, 48);
            this.label319.Name = "label319";
            this.label319.Size = new System.Drawing.Size(75, 13);
            this.label319.TabIndex = 149;
            this.label319.Text = "admin db pass";
            //label317
            this.label317.AutoSize = true;
            this.label317.Location = new System.Drawing.Point(5, 20);
            this.label317.Name = "label317";
            this.label317.Size = new System.Drawing.Size(83, 13);
            this.label317.TabIndex = 146;
            this.label317.Text = "Nazev vlastnika";
            //txtBaseLicAdminName
            this.txtBaseLicAdminName.Location = new System.Drawing.Point(91, 17);
            this.txtBaseLicAdminName.Name = "txtBaseLicAdminName";
            this.txtBaseLicAdminName.Size = new System.Drawing.Size(137, 20);
            this.txtBaseLicAdminName.TabIndex = 147;
            //BtnLicenceBaseAdminSaveLic
            this.BtnLicenceBaseAdminSaveLic.Location = new System.Drawing.Point(317, 69);
            this.BtnLicenceBaseAdminSaveLic.Name = "BtnLicenceBaseAdminSaveLic";
            this.BtnLicenceBaseAdminSaveLic.Size = new System.Drawing.Size(116, 23);
            this.BtnLicenceBaseAdminSaveLic.TabIndex = 145;
            this.BtnLicenceBaseAdminSaveLic.Text = "Ulož do JSON a DB";
            this.BtnLicenceBaseAdminSaveLic.UseVisualStyleBackColor = true;
            this.BtnLicenceBaseAdminSaveLic.Click += new System.EventHandler(this.BtnLicenceBaseAdminSaveLic_Click);
            //BtnLicenceBaseAdminCreateLic
            this.BtnLicenceBaseAdminCreateLic.Location = new System.Drawing.Point(4, 70);
            this.BtnLicenceBaseAdminCreateLic.Name = "BtnLicenceBaseAdminCreateLic";
            this.BtnLicenceBaseAdminCreateLic.Size = new System.Drawing.Size(76, 23);
            this.BtnLicenceBaseAdminCreateLic.TabIndex = 144;
            this.BtnLicenceBaseAdminCreateLic.Text = "Vytvoř klíč:";
            this.BtnLicenceBaseAdminCreateLic.UseVisualStyleBackColor = true;
            this.BtnLicenceBaseAdminCreateLic.Click += new System.EventHandler(this.BtnLicenceBaseAdminCreateLic_Click);
            //txtBaseLicAdminVyprseniLic
            this.txtBaseLicAdminVyprseniLic.Location = new System.Drawing.Point(91, 43);
            this.txtBaseLicAdminVyprseniLic.Name = "txtBaseLicAdminVyprseniLic";
            this.txtBaseLicAdminVyprseniLic.ReadOnly = true;
            this.txtBaseLicAdminVyprseniLic.Size = new System.Drawing.Size(137, 20);
            this.txtBaseLicAdminVyprseniLic.TabIndex = 143;
            //txtBaseLicAdminMail
            this.txtBaseLicAdminMail.Location = new System.Drawing.Point(420, 17);
            this.txtBaseLicAdminMail.Name = "txtBaseLicAdminMail";
            this.txtBaseLicAdminMail.Size = new System.Drawing.Size(150, 20);
            this.txtBaseLicAdminMail.TabIndex = 137;
            //label310
            this.label310.AutoSize = true;
            this.label310.Location = new System.Drawing.Point(5, 47);
            this.label310.Name = "label310";
            this.label310.Size = new System.Drawing.Size(84, 13);
            this.label310.TabIndex = 142;
            this.label310.Text = "Vyprseni licence";
            //label312
            this.label312.AutoSize = true;
            this.label312.Location = new System.Drawing.Point(393, 21);
            this.label312.Name = "label312";
            this.label312.Size = new System.Drawing.Size(25, 13);
            this.label312.TabIndex = 136;
            this.label312.Text = "mail";
            //txtBaseLicAdminKey
            this.txtBaseLicAdminKey.Location = new System.Drawing.Point(92, 71);
            this.txtBaseLicAdminKey.Name = "txtBaseLicAdminKey";
            this.txtBaseLicAdminKey.ReadOnly = true;
            this.txtBaseLicAdminKey.Size = new System.Drawing.Size(219, 20);
            this.txtBaseLicAdminKey.TabIndex = 140;
            //lblIC
            this.lblIC.AutoSize = true;
            this.lblIC.Location = new System.Drawing.Point(234, 21);
            this.lblIC.Name = "lblIC";
            this.lblIC.Size = new System.Drawing.Size(62, 13);
            this.lblIC.TabIndex = 134;
            this.lblIC.Text = "IC vlastnika";
            //txtBaseLicAdminIC
            this.txtBaseLicAdminIC.Location = new System.Drawing.Point(299, 17);
            this.txtBaseLicAdminIC.Name = "txtBaseLicAdminIC";
            this.txtBaseLicAdminIC.Size = new System.Drawing.Size(82, 20);
            this.txtBaseLicAdminIC.TabIndex = 135;
            //txtBaseLicAdminTrvaniLic
            this.txtBaseLicAdminTrvaniLic.Location = new System.Drawing.Point(654, 18);
            this.txtBaseLicAdminTrvaniLic.Name = "txtBaseLicAdminTrvaniLic";
            this.txtBaseLicAdminTrvaniLic.Size = new System.Drawing.Size(37, 20);
            this.txtBaseLicAdminTrvaniLic.TabIndex = 139;
            this.txtBaseLicAdminTrvaniLic.Text = "365";
            //label316
            this.label316.AutoSize = true;
            this.label316.Location = new System.Drawing.Point(576, 21);
            this.label316.Name = "label316";
            this.label316.Size = new System.Drawing.Size(76, 13);
            this.label316.TabIndex = 138;
            this.label316.Text = "Trvání licence";
            //label318
            this.label318.AutoSize = true;
            this.label318.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label318.Location = new System.Drawing.Point(6, 19);
            this.label318.Name = "label318";
            this.label318.Size = new System.Drawing.Size(361, 13);
            this.label318.TabIndex = 129;
            this.label318.Text = "Nouzové ruční zadání licence pro základní modul Balíkobotu.";
            //lblBaseLicExpiredDate
            this.lblBaseLicExpiredDate.AutoSize = true;
            this.lblBaseLicExpiredDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblBaseLicExpiredDate.Location = new System.Drawing.Point(113, 141);
            this.lblBaseLicExpiredDate.Name = "lblBaseLicExpiredDate";
            this.lblBaseLicExpiredDate.Size = new System.Drawing.Size(22, 13);
            this.lblBaseLicExpiredDate.TabIndex = 125;
            this.lblBaseLicExpiredDate.Text = "-----";
            //label315
            this.label315.AutoSize = true;
            this.label315.Location = new System.Drawing.Point(8, 141);
            this.label315.Name = "label315";
            this.label315.Size = new System.Drawing.Size(100, 13);
            this.label315.TabIndex = 124;
            this.label315.Text = "Platnost licence do:";
            //label311
            this.label311.AutoSize = true;
            this.label311.Location = new System.Drawing.Point(6, 58);
            this.label311.Name = "label311";
            this.label311.Size = new System.Drawing.Size(78, 13);
            this.label311.TabIndex = 3;
            this.label311.Text = "Licenční číslo:";
            //txtBaseLicNumber
            this.txtBaseLicNumber.Location = new System.Drawing.Point(8, 77);
            this.txtBaseLicNumber.Name = "txtBaseLicNumber";
            this.txtBaseLicNumber.Size = new System.Drawing.Size(230, 20);
            this.txtBaseLicNumber.TabIndex = 41;
            toolTip1.SetToolTip(this.txtBaseLicNumber, "Zadejte licenční číslo ");
            //BtnBaseLicenseActivate
            this.BtnBaseLicenseActivate.Location = new System.Drawing.Point(7, 106);
            this.BtnBaseLicenseActivate.Name = "BtnBaseLicenseActivate";
            this.BtnBaseLicenseActivate.Size = new System.Drawing.Size(135, 23);
            this.BtnBaseLicenseActivate.TabIndex = 42;
            this.BtnBaseLicenseActivate.Text = "Aktivovat licenci offline";
            this.BtnBaseLicenseActivate.UseVisualStyleBackColor = true;
            this.BtnBaseLicenseActivate.Click += new System.EventHandler(this.BtnBaseLicenseActivate_Click);
            //tabPage4
            this.tabPage4.Controls.Add(this.LblManual);
            this.tabPage4.Controls.Add(this.label294);
            this.tabPage4.Controls.Add(this.LblLinkTeamViewer);
            this.tabPage4.Controls.Add(this.label37);
            this.tabPage4.Controls.Add(this.groupBox39);
            this.tabPage4.Controls.Add(this.LblRemoteSupport);
            this.tabPage4.Controls.Add(this.label173);
            this.tabPage4.Controls.Add(this.lblVersionValidTo);
            this.tabPage4.Controls.Add(this.label49);
            this.tabPage4.Controls.Add(this.LabelNews);
            this.tabPage4.Controls.Add(this.lblNews);
            this.tabPage4.Controls.Add(this.BtnDownloadNewVersion);
            this.tabPage4.Controls.Add(this.label34);
            this.tabPage4.Controls.Add(this.lblPopis);
            this.tabPage4.Controls.Add(this.lblVersion1);
            this.tabPage4.Controls.Add(this.BtnCheckVersion);
            this.tabPage4.Controls.Add(this.label40);
            this.tabPage4.Controls.Add(this.lblVersion);
            this.tabPage4.Controls.Add(this.label41);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(996, 635);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "O programu";
            this.tabPage4.UseVisualStyleBackColor = true;
            //LblManual
            this.LblManual.AutoSize = true;
            this.LblManual.Location = new System.Drawing.Point(113, 94);
            this.LblManual.Name = "LblManual";
            this.LblManual.Size = new System.Drawing.Size(186, 13);
            this.LblManual.TabIndex = 124;
            this.LblManual.TabStop = true;
            this.LblManual.Text = "https://vendor.example/navod/";
            this.LblManual.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblManual_LinkClicked);
            //label294
            this.label294.AutoSize = true;
            this.label294.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label294.Location = new System.Drawing.Point(11, 95);
            this.label294.Name = "label294";
            this.label294.Size = new System.Drawing.Size(42, 13);
            this.label294.TabIndex = 123;
            this.label294.Text = "Návod:";
            //LblLinkTeamViewer
            this.LblLinkTeamViewer.AutoSize = true;
            this.LblLinkTeamViewer.Location = new System.Drawing.Point(113, 49);
            this.LblLinkTeamViewer.Name = "LblLinkTeamViewer";
            this.LblLinkTeamViewer.Size = new System.Drawing.Size(186, 13);
            this.LblLinkTeamViewer.TabIndex = 122;
            this.LblLinkTeamViewer.TabStop = true;
            this.LblLinkTeamViewer.Text = "https://get.teamviewer.com/balikobot";
            this.LblLinkTeamViewer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblLinkTeamViewer_LinkClicked);
            //label37
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label37.Location = new System.Drawing.Point(11, 50);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(69, 13);
            this.label37.TabIndex = 121;
            this.label37.Text = "TeamViewer:";
            //groupBox39
            this.groupBox39.Controls.Add(this.CmbSettingsUpdatesInterval);
            this.groupBox39.Controls.Add(this.ChkSettingsCheckUpdatesAfterStart);
            this.groupBox39.Location = new System.Drawing.Point(14, 119);
            this.groupBox39.Name = "groupBox39";
            this.groupBox39.Size = new System.Drawing.Size(437, 40);
            this.groupBox39.TabIndex = 120;
            this.groupBox39.TabStop = false;
            this.groupBox39.Text = "Automatická kontrola aktualizací";
            //CmbSettingsUpdatesInterval
            this.CmbSettingsUpdatesInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbSettingsUpdatesInterval.Enabled = false;
            this.CmbSettingsUpdatesInterval.FormattingEnabled = true;
            this.CmbSettingsUpdatesInterval.Location = new System.Drawing.Point(256, 14);
            this.CmbSettingsUpdatesInterval.Name = "CmbSettingsUpdatesInterval";
            this.CmbSettingsUpdatesInterval.Size = new System.Drawing.Size(163, 21);
            this.CmbSettingsUpdatesInterval.TabIndex = 1;
            //ChkSettingsCheckUpdatesAfterStart
            this.ChkSettingsCheckUpdatesAfterStart.AutoSize = true;
            this.ChkSettingsCheckUpdatesAfterStart.Location = new System.Drawing.Point(7, 17);
            this.ChkSettingsCheckUpdatesAfterStart.Name = "ChkSettingsCheckUpdatesAfterStart";
            this.ChkSettingsCheckUpdatesAfterStart.Size = new System.Drawing.Size(246, 17);
            this.ChkSettingsCheckUpdatesAfterStart.TabIndex = 0;
            this.ChkSettingsCheckUpdatesAfterStart.Text = "Kontrolovat aktualizace po spuštění programu:";
            toolTip1.SetToolTip(this.ChkSettingsCheckUpdatesAfterStart, "Při zaškrtnutí program po spuštění automaticky zkontroluje dostupnost nových aktua" +
    "lizací.");
            this.ChkSettingsCheckUpdatesAfterStart.UseVisualStyleBackColor = true;
            this.ChkSettingsCheckUpdatesAfterStart.CheckedChanged += new System.EventHandler(this.ChkSettingsCheckUpdatesAfterStart_CheckedChanged);
            //LblRemoteSupport
            this.LblRemoteSupport.AutoSize = true;
            this.LblRemoteSupport.Location = new System.Drawing.Point(113, 72);
            this.LblRemoteSupport.Name = "LblRemoteSupport";
            this.LblRemoteSupport.Size = new System.Drawing.Size(265, 13);
            this.LblRemoteSupport.TabIndex = 119;
            this.LblRemoteSupport.TabStop = true;
            this.LblRemoteSupport.Text = "https://vendor.example/RemoteAssistantQS.exe";
            this.LblRemoteSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblRemoteSupport_LinkClicked);
            //label173
            this.label173.AutoSize = true;
            this.label173.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label173.Location = new System.Drawing.Point(11, 73);
            this.label173.Name = "label173";
            this.label173.Size = new System.Drawing.Size(92, 13);
            this.label173.TabIndex = 117;
            this.label173.Text = "Vzdálený asistent:";
            //lblVersionValidTo
            this.lblVersionValidTo.AutoSize = true;
            this.lblVersionValidTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVersionValidTo.Location = new System.Drawing.Point(280, 6);
            this.lblVersionValidTo.Name = "lblVersionValidTo";
            this.lblVersionValidTo.Size = new System.Drawing.Size(19, 15);
            this.lblVersionValidTo.TabIndex = 116;
            this.lblVersionValidTo.Text = "---";
            //label49
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(220, 8);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(54, 13);
            this.label49.TabIndex = 115;
            this.label49.Text = "platná do:";
            //LabelNews
            this.LabelNews.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelNews.Location = new System.Drawing.Point(553, 28);
            this.LabelNews.Name = "LabelNews";
            this.LabelNews.Padding = new System.Windows.Forms.Padding(3);
            this.LabelNews.Size = new System.Drawing.Size(435, 602);
            this.LabelNews.TabIndex = 114;
            //lblNews
            this.lblNews.AutoSize = true;
            this.lblNews.Location = new System.Drawing.Point(550, 8);
            this.lblNews.Name = "lblNews";
            this.lblNews.Size = new System.Drawing.Size(47, 13);
            this.lblNews.TabIndex = 113;
            this.lblNews.Text = "Víte, že:";
            this.lblNews.Visible = false;
            //BtnDownloadNewVersion
            this.BtnDownloadNewVersion.Location = new System.Drawing.Point(10, 205);
            this.BtnDownloadNewVersion.Name = "BtnDownloadNewVersion";
            this.BtnDownloadNewVersion.Size = new System.Drawing.Size(140, 21);
            this.BtnDownloadNewVersion.TabIndex = 41;
            this.BtnDownloadNewVersion.Text = "Stáhnout novou verzi";
            this.BtnDownloadNewVersion.UseVisualStyleBackColor = true;
            this.BtnDownloadNewVersion.Visible = false;
            this.BtnDownloadNewVersion.Click += new System.EventHandler(this.BtnDownloadNewVersion_Click);
            //label34
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label34.Location = new System.Drawing.Point(113, 26);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(337, 15);
            this.label34.TabIndex = 70;
        }
    }
}
