/*
 * Builds part of the options dialog's layout in code: it adds the carrier tab pages to the
 * parameters tab control and places each tab's checkboxes, fields, dropdowns and customs grids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Contracts;

namespace TalneZo
{
    /// <summary>
    /// Dialog "nastavení pro dopravce a platbu na faktuře", "CP", "SP", "PPL", "DHL", "UPS", "Balíkovna", "GLS", "Geis", "GW", "Zásilkovna", atd.
    /// </summary>
    public partial class OptionsDialog
    {
        /// <summary>
        /// Sets properties on controls it does not create, so those fields must already be
        /// constructed before this method runs.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();

            ChkOptionsZasilkovnaConsignPassword.Size = new System.Drawing.Size(223, 17);
            ChkOptionsZasilkovnaConsignPassword.TabIndex = 140;
            ChkOptionsZasilkovnaConsignPassword.Text = "Vrátit heslo pro podání zásilky do Z-BOXu";
            ChkOptionsZasilkovnaConsignPassword.UseVisualStyleBackColor = true;

            LblOptionsZasilkovnaRecContact.AutoSize = true;
            LblOptionsZasilkovnaRecContact.Location = new System.Drawing.Point(372, 120);
            LblOptionsZasilkovnaRecContact.Name = "LblOptionsZasilkovnaRecContact";
            LblOptionsZasilkovnaRecContact.Size = new System.Drawing.Size(89, 13);
            LblOptionsZasilkovnaRecContact.TabIndex = 0;
            LblOptionsZasilkovnaRecContact.Text = "Kontaktní osoba:";

            LblOptionsZasilkovnaTaxCountry.AutoSize = true;
            LblOptionsZasilkovnaTaxCountry.Location = new System.Drawing.Point(204, 120);
            LblOptionsZasilkovnaTaxCountry.Name = "LblOptionsZasilkovnaTaxCountry";
            LblOptionsZasilkovnaTaxCountry.Size = new System.Drawing.Size(105, 13);
            LblOptionsZasilkovnaTaxCountry.TabIndex = 133;
            LblOptionsZasilkovnaTaxCountry.Text = "Země původu zboží:";
            // 
            // TabOptionsParameters
            // 
            TabOptionsParameters.Controls.Add(cp);
            TabOptionsParameters.Controls.Add(sp);
            TabOptionsParameters.Controls.Add(sameday);
            TabOptionsParameters.Controls.Add(balikovna);
            TabOptionsParameters.Controls.Add(ppl);
            TabOptionsParameters.Controls.Add(dhl);
            TabOptionsParameters.Controls.Add(ups);
            TabOptionsParameters.Controls.Add(pbh);
            TabOptionsParameters.Controls.Add(dhlsk);
            TabOptionsParameters.Controls.Add(tnt);
            TabOptionsParameters.Controls.Add(sps);
            TabOptionsParameters.Controls.Add(zasilkovna);
            TabOptionsParameters.Controls.Add(toptrans);
            TabOptionsParameters.Controls.Add(gw);
            TabOptionsParameters.Controls.Add(gwcz);
            TabOptionsParameters.Controls.Add(gls);
            TabOptionsParameters.Controls.Add(dpd);
            TabOptionsParameters.Controls.Add(geis);
            TabOptionsParameters.Controls.Add(intime);
            TabOptionsParameters.Controls.Add(ulozenka);
            TabOptionsParameters.Controls.Add(messenger);
            TabOptionsParameters.Controls.Add(fofr);
            TabOptionsParameters.Controls.Add(dhlde);
            TabOptionsParameters.Controls.Add(fedex);
            TabOptionsParameters.Controls.Add(dachser);
            TabOptionsParameters.Controls.Add(dhlparcel);
            TabOptionsParameters.Controls.Add(raben);
            TabOptionsParameters.Controls.Add(spring);
            TabOptionsParameters.Controls.Add(dhlfreightec);
            TabOptionsParameters.Controls.Add(kurier);
            TabOptionsParameters.Controls.Add(dbschenker);
            TabOptionsParameters.Controls.Add(japo);
            TabOptionsParameters.Controls.Add(liftago);
            TabOptionsParameters.Controls.Add(magyarposta);
            TabOptionsParameters.Controls.Add(sds);
            TabOptionsParameters.Controls.Add(qdl);
            TabOptionsParameters.Controls.Add(inpost);
            TabOptionsParameters.Controls.Add(expedico);
            TabOptionsParameters.Controls.Add(onebyallegro);
            TabOptionsParameters.Location = new System.Drawing.Point(3, 150);
            TabOptionsParameters.Name = "TabOptionsParameters";
            TabOptionsParameters.SelectedIndex = 0;
            TabOptionsParameters.Size = new System.Drawing.Size(916, 335);
            TabOptionsParameters.TabIndex = 13;
            // 
            // cp
            // 
            cp.Controls.Add(label184);
            cp.Controls.Add(CmbOptionsCPVelikostZasilky);
            cp.Controls.Add(TxtOptionsCPRegion);
            cp.Controls.Add(label174);
            cp.Controls.Add(TxtOptionsCPAge);
            cp.Controls.Add(label167);
            cp.Controls.Add(TxtOptionsCPAgeDate);
            cp.Controls.Add(ChkOptionsCP1D);
            cp.Controls.Add(ChkOptionsCPPosteRestante);
            cp.Controls.Add(ChkOptionsCP19);
            cp.Controls.Add(ChkOptionsCP18);
            cp.Controls.Add(ChkOptionsCPPaletaBN);
            cp.Controls.Add(ChkOptionsCPDoVlastnichRukou);
            cp.Controls.Add(ChkOptionsCPDodejka);
            cp.Controls.Add(ChkOptionsCPProdlouzeniLhuty);
            cp.Controls.Add(ChkOptionsCPDoruc13_19);
            cp.Controls.Add(ChkOptionsCPDoruc8_14);
            cp.Controls.Add(label63);
            cp.Controls.Add(GrdOptionsCPContent);
            cp.Controls.Add(ChkOptionsCPNeskladne);
            cp.Controls.Add(ChkOptionsCPRequireFullAge);
            cp.Controls.Add(label38);
            cp.Controls.Add(ChkOptionsCPKrehke);
            cp.Controls.Add(ChkOptionsCPAvizoSMSEmail);
            cp.Controls.Add(ChkOptionsCPAvizoEmail);
            cp.Controls.Add(ChkOptionsCPOdvozZbozi);
            cp.Controls.Add(ChkOptionsCPDodaniFirme);
            cp.Controls.Add(ChkOptionsCPDelInsurance);
            cp.Controls.Add(LblOptionsCPRecContact);
            cp.Controls.Add(TxtOptionsCPRecContact);
            cp.Location = new System.Drawing.Point(4, 22);
            cp.Name = "cp";
            cp.Padding = new System.Windows.Forms.Padding(3);
            cp.Size = new System.Drawing.Size(908, 309);
            cp.TabIndex = 0;
            cp.Text = "Česká pošta";
            cp.UseVisualStyleBackColor = true;

            label184.AutoSize = true;
            label184.Location = new System.Drawing.Point(639, 67);
            label184.Name = "label184";
            label184.Size = new System.Drawing.Size(81, 13);
            label184.TabIndex = 73;
            label184.Text = "Velikost zásilky:";

            CmbOptionsCPVelikostZasilky.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbOptionsCPVelikostZasilky.FormattingEnabled = true;
            CmbOptionsCPVelikostZasilky.Items.AddRange(new object[] {
            "",
            "S",
            "M",
            "L",
            "XL"});
            CmbOptionsCPVelikostZasilky.Location = new System.Drawing.Point(722, 63);
            CmbOptionsCPVelikostZasilky.Name = "CmbOptionsCPVelikostZasilky";
            CmbOptionsCPVelikostZasilky.Size = new System.Drawing.Size(39, 21);
            CmbOptionsCPVelikostZasilky.TabIndex = 72;

            label174.AutoSize = true;
            label174.Location = new System.Drawing.Point(717, 94);
            label174.Name = "label174";
            label174.Size = new System.Drawing.Size(44, 13);
            label174.TabIndex = 70;
            label174.Text = "Region:";

            label167.AutoSize = true;
            label167.Location = new System.Drawing.Point(724, 14);
            label167.Name = "label167";
            label167.Size = new System.Drawing.Size(119, 13);
            label167.TabIndex = 68;
            label167.Text = "Rok narození adresáta:";

            ChkOptionsCP1D.AutoSize = true;
            ChkOptionsCP1D.Location = new System.Drawing.Point(561, 40);
            ChkOptionsCP1D.Name = "ChkOptionsCP1D";
            ChkOptionsCP1D.Size = new System.Drawing.Size(88, 17);
            ChkOptionsCP1D.TabIndex = 66;
            ChkOptionsCP1D.Tag = "";
            ChkOptionsCP1D.Text = "Cenný obsah";
            ChkOptionsCP1D.UseVisualStyleBackColor = true;

            ChkOptionsCPPosteRestante.AutoSize = true;
            ChkOptionsCPPosteRestante.Location = new System.Drawing.Point(447, 40);
            ChkOptionsCPPosteRestante.Name = "ChkOptionsCPPosteRestante";
            ChkOptionsCPPosteRestante.Size = new System.Drawing.Size(94, 17);
            ChkOptionsCPPosteRestante.TabIndex = 65;
            ChkOptionsCPPosteRestante.Tag = "";
            ChkOptionsCPPosteRestante.Text = "Poste restante";
            ChkOptionsCPPosteRestante.UseVisualStyleBackColor = true;

            ChkOptionsCP19.AutoSize = true;
            ChkOptionsCP19.Location = new System.Drawing.Point(447, 94);
            ChkOptionsCP19.Name = "ChkOptionsCP19";
            ChkOptionsCP19.Size = new System.Drawing.Size(188, 17);
            ChkOptionsCP19.TabIndex = 64;
            ChkOptionsCP19.Tag = "";
            ChkOptionsCP19.Text = "Garantovaný čas dodání v Ne/Sv";
            ChkOptionsCP19.UseVisualStyleBackColor = true;

            ChkOptionsCP18.AutoSize = true;
            ChkOptionsCP18.Location = new System.Drawing.Point(447, 67);
            ChkOptionsCP18.Name = "ChkOptionsCP18";
            ChkOptionsCP18.Size = new System.Drawing.Size(169, 17);
            ChkOptionsCP18.TabIndex = 63;
            ChkOptionsCP18.Tag = "";
            ChkOptionsCP18.Text = "Garantované dodání v sobotu";
            ChkOptionsCP18.UseVisualStyleBackColor = true;

            ChkOptionsCPPaletaBN.AutoSize = true;
            ChkOptionsCPPaletaBN.Location = new System.Drawing.Point(139, 93);
            ChkOptionsCPPaletaBN.Name = "ChkOptionsCPPaletaBN";
            ChkOptionsCPPaletaBN.Size = new System.Drawing.Size(162, 17);
            ChkOptionsCPPaletaBN.TabIndex = 62;
            ChkOptionsCPPaletaBN.Tag = "";
            ChkOptionsCPPaletaBN.Text = "Paleta (pro Balík Nadrozměr)";
            ChkOptionsCPPaletaBN.UseVisualStyleBackColor = true;

            ChkOptionsCPDoVlastnichRukou.AutoSize = true;
            ChkOptionsCPDoVlastnichRukou.Location = new System.Drawing.Point(318, 93);
            ChkOptionsCPDoVlastnichRukou.Name = "ChkOptionsCPDoVlastnichRukou";
            ChkOptionsCPDoVlastnichRukou.Size = new System.Drawing.Size(117, 17);
            ChkOptionsCPDoVlastnichRukou.TabIndex = 61;
            ChkOptionsCPDoVlastnichRukou.Tag = "";
            ChkOptionsCPDoVlastnichRukou.Text = "Do vlastních rukou";
            ChkOptionsCPDoVlastnichRukou.UseVisualStyleBackColor = true;

            ChkOptionsCPDodejka.AutoSize = true;
            ChkOptionsCPDodejka.Location = new System.Drawing.Point(318, 67);
            ChkOptionsCPDodejka.Name = "ChkOptionsCPDodejka";
            ChkOptionsCPDodejka.Size = new System.Drawing.Size(66, 17);
            ChkOptionsCPDodejka.TabIndex = 60;
            ChkOptionsCPDodejka.Tag = "";
            ChkOptionsCPDodejka.Text = "Dodejka";
            ChkOptionsCPDodejka.UseVisualStyleBackColor = true;

            ChkOptionsCPProdlouzeniLhuty.AutoSize = true;
            ChkOptionsCPProdlouzeniLhuty.Location = new System.Drawing.Point(139, 67);
            ChkOptionsCPProdlouzeniLhuty.Name = "ChkOptionsCPProdlouzeniLhuty";
            ChkOptionsCPProdlouzeniLhuty.Size = new System.Drawing.Size(148, 17);
            ChkOptionsCPProdlouzeniLhuty.TabIndex = 59;
            ChkOptionsCPProdlouzeniLhuty.Tag = "";
            ChkOptionsCPProdlouzeniLhuty.Text = "Prodloužení odběrní lhůty";
            ChkOptionsCPProdlouzeniLhuty.UseVisualStyleBackColor = true;

            ChkOptionsCPDoruc13_19.AutoSize = true;
            ChkOptionsCPDoruc13_19.Location = new System.Drawing.Point(7, 94);
            ChkOptionsCPDoruc13_19.Name = "ChkOptionsCPDoruc13_19";
            ChkOptionsCPDoruc13_19.Size = new System.Drawing.Size(122, 17);
            ChkOptionsCPDoruc13_19.TabIndex = 58;
            ChkOptionsCPDoruc13_19.Tag = "";
            ChkOptionsCPDoruc13_19.Text = "Doručení 13-19 hod";
            ChkOptionsCPDoruc13_19.UseVisualStyleBackColor = true;

            ChkOptionsCPDoruc8_14.AutoSize = true;
            ChkOptionsCPDoruc8_14.Location = new System.Drawing.Point(7, 67);
            ChkOptionsCPDoruc8_14.Name = "ChkOptionsCPDoruc8_14";
            ChkOptionsCPDoruc8_14.Size = new System.Drawing.Size(116, 17);
            ChkOptionsCPDoruc8_14.TabIndex = 57;
            ChkOptionsCPDoruc8_14.Tag = "";
            ChkOptionsCPDoruc8_14.Text = "Doručení 8-14 hod";
            ChkOptionsCPDoruc8_14.UseVisualStyleBackColor = true;

            label63.AutoSize = true;
            label63.Location = new System.Drawing.Point(4, 149);
            label63.Name = "label63";
            label63.Size = new System.Drawing.Size(147, 13);
            label63.TabIndex = 56;
            label63.Text = "Popis zásilky pro celní řízení:";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            GrdOptionsCPContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            GrdOptionsCPContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdOptionsCPContent.Location = new System.Drawing.Point(6, 165);
            GrdOptionsCPContent.MultiSelect = false;
            GrdOptionsCPContent.Name = "GrdOptionsCPContent";
            GrdOptionsCPContent.RowHeadersWidth = 20;
            GrdOptionsCPContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            GrdOptionsCPContent.Size = new System.Drawing.Size(901, 138);
            GrdOptionsCPContent.TabIndex = 55;

            ChkOptionsCPNeskladne.AutoSize = true;
            ChkOptionsCPNeskladne.Location = new System.Drawing.Point(318, 40);
            ChkOptionsCPNeskladne.Name = "ChkOptionsCPNeskladne";
            ChkOptionsCPNeskladne.Size = new System.Drawing.Size(77, 17);
            ChkOptionsCPNeskladne.TabIndex = 54;
            ChkOptionsCPNeskladne.Tag = "";
            ChkOptionsCPNeskladne.Text = "Neskladné";
            ChkOptionsCPNeskladne.UseVisualStyleBackColor = true;

            label38.AutoSize = true;
            label38.Location = new System.Drawing.Point(773, 35);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(130, 13);
            label38.TabIndex = 51;
            label38.Text = "Datum narození adresáta:";

            ChkOptionsCPKrehke.AutoSize = true;
            ChkOptionsCPKrehke.Location = new System.Drawing.Point(318, 13);
            ChkOptionsCPKrehke.Name = "ChkOptionsCPKrehke";
            ChkOptionsCPKrehke.Size = new System.Drawing.Size(61, 17);
            ChkOptionsCPKrehke.TabIndex = 4;
            ChkOptionsCPKrehke.Tag = "";
            ChkOptionsCPKrehke.Text = "Křehké";
            ChkOptionsCPKrehke.UseVisualStyleBackColor = true;

            ChkOptionsCPAvizoSMSEmail.AutoSize = true;
            ChkOptionsCPAvizoSMSEmail.Location = new System.Drawing.Point(139, 14);
            ChkOptionsCPAvizoSMSEmail.Name = "ChkOptionsCPAvizoSMSEmail";
            ChkOptionsCPAvizoSMSEmail.Size = new System.Drawing.Size(166, 17);
            ChkOptionsCPAvizoSMSEmail.TabIndex = 3;
            ChkOptionsCPAvizoSMSEmail.Tag = "";
            ChkOptionsCPAvizoSMSEmail.Text = "Avízo adresáta – SMS+E-mail";
            ChkOptionsCPAvizoSMSEmail.UseVisualStyleBackColor = true;

            ChkOptionsCPAvizoEmail.AutoSize = true;
            ChkOptionsCPAvizoEmail.Location = new System.Drawing.Point(139, 40);
            ChkOptionsCPAvizoEmail.Name = "ChkOptionsCPAvizoEmail";
            ChkOptionsCPAvizoEmail.Size = new System.Drawing.Size(137, 17);
            ChkOptionsCPAvizoEmail.TabIndex = 2;
            ChkOptionsCPAvizoEmail.Tag = "";
            ChkOptionsCPAvizoEmail.Text = "Avízo adresáta – E-mail";
            ChkOptionsCPAvizoEmail.UseVisualStyleBackColor = true;

            ChkOptionsCPOdvozZbozi.AutoSize = true;
            ChkOptionsCPOdvozZbozi.Location = new System.Drawing.Point(7, 40);
            ChkOptionsCPOdvozZbozi.Name = "ChkOptionsCPOdvozZbozi";
            ChkOptionsCPOdvozZbozi.Size = new System.Drawing.Size(86, 17);
            ChkOptionsCPOdvozZbozi.TabIndex = 1;
            ChkOptionsCPOdvozZbozi.Tag = "";
            ChkOptionsCPOdvozZbozi.Text = "Odvoz zboží";
            ChkOptionsCPOdvozZbozi.UseVisualStyleBackColor = true;

            ChkOptionsCPDodaniFirme.AutoSize = true;
            ChkOptionsCPDodaniFirme.Location = new System.Drawing.Point(7, 14);
            ChkOptionsCPDodaniFirme.Name = "ChkOptionsCPDodaniFirme";
            ChkOptionsCPDodaniFirme.Size = new System.Drawing.Size(87, 17);
            ChkOptionsCPDodaniFirme.TabIndex = 0;
            ChkOptionsCPDodaniFirme.Tag = "";
            ChkOptionsCPDodaniFirme.Text = "Dodání firmě";
            ChkOptionsCPDodaniFirme.UseVisualStyleBackColor = true;
            // 
            // sp
            // 
            sp.Controls.Add(GrpOptionsSPServices);
            sp.Controls.Add(ChkOptionsSPDelInsurance);
            sp.Controls.Add(LblOptionsSPRecContact);
            sp.Controls.Add(TxtOptionsSPRecContact);
            sp.Location = new System.Drawing.Point(4, 22);
            sp.Name = "sp";
            sp.Padding = new System.Windows.Forms.Padding(3);
            sp.Size = new System.Drawing.Size(908, 309);
            sp.TabIndex = 37;
            sp.Text = "Slovenská pošta";
            sp.UseVisualStyleBackColor = true;

            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceIOD);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceDOH);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceDSH);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceDDP);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceDSO);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServicePR);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceVR);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceD);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceF);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceNSK);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceNEU);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceSVD);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceNDO);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPServiceNEV);
            GrpOptionsSPServices.Controls.Add(ChkOptionsSPService1T);
            GrpOptionsSPServices.Controls.Add(LblOptionsSPUlozit);
            GrpOptionsSPServices.Controls.Add(CmbOptionsSPUlozit);
            GrpOptionsSPServices.Location = new System.Drawing.Point(8, 51);
            GrpOptionsSPServices.Name = "GrpOptionsSPServices";
            GrpOptionsSPServices.Size = new System.Drawing.Size(892, 111);
            GrpOptionsSPServices.TabIndex = 454;
            GrpOptionsSPServices.TabStop = false;
            GrpOptionsSPServices.Text = "Doplňkové služby";

            LblOptionsSPUlozit.AutoSize = true;
            LblOptionsSPUlozit.Location = new System.Drawing.Point(714, 75);
            LblOptionsSPUlozit.Name = "LblOptionsSPUlozit";
            LblOptionsSPUlozit.Size = new System.Drawing.Size(93, 13);
            LblOptionsSPUlozit.TabIndex = 470;
            LblOptionsSPUlozit.Text = "Úložní doba (dní):";

            LblOptionsSPRecContact.AutoSize = true;
            LblOptionsSPRecContact.Location = new System.Drawing.Point(188, 16);
            LblOptionsSPRecContact.Name = "LblOptionsSPRecContact";
            LblOptionsSPRecContact.Size = new System.Drawing.Size(89, 13);
            LblOptionsSPRecContact.TabIndex = 0;
            LblOptionsSPRecContact.Text = "Kontaktní osoba:";
            // 
            // sameday
            // 
            sameday.Controls.Add(LblOptionsSamedayRegion);
            sameday.Controls.Add(TxtOptionsSamedayRegion);
            sameday.Location = new System.Drawing.Point(4, 22);
            sameday.Name = "sameday";
            sameday.Padding = new System.Windows.Forms.Padding(3);
            sameday.Size = new System.Drawing.Size(908, 309);
            sameday.TabIndex = 39;
            sameday.Text = "Sameday";
            sameday.UseVisualStyleBackColor = true;

            LblOptionsSamedayRegion.AutoSize = true;
            LblOptionsSamedayRegion.Location = new System.Drawing.Point(13, 19);
            LblOptionsSamedayRegion.Name = "LblOptionsSamedayRegion";
            LblOptionsSamedayRegion.Size = new System.Drawing.Size(67, 13);
            LblOptionsSamedayRegion.TabIndex = 0;
            LblOptionsSamedayRegion.Text = "Župa (județ):";
            // 
            // balikovna
            // 
            balikovna.Controls.Add(LblOptionsBalikovnaContent);
            balikovna.Controls.Add(GrdOptionsBalikovnaContent);
            balikovna.Controls.Add(LblOptionsBalikovnaVelikost);
            balikovna.Controls.Add(CmbOptionsBalikovnaVelikost);
            balikovna.Controls.Add(ChkOptionsBalikovnaRequireFullAge);
            balikovna.Controls.Add(LblOptionsBalikovnaFullAgeData);
            balikovna.Controls.Add(TxtOptionsBalikovnaFullAgeData);
            balikovna.Controls.Add(ChkOptionsBalikovnaDelInsurance);
            balikovna.Controls.Add(LblOptionsBalikovnaRecContact);
            balikovna.Controls.Add(TxtOptionsBalikovnaRecContact);
            balikovna.Controls.Add(LblOptionsBalikovnaRegion);
            balikovna.Controls.Add(TxtOptionsBalikovnaRegion);
            balikovna.Controls.Add(LblOptionsBalikovnaWrapBack);
            balikovna.Controls.Add(TxtOptionsBalikovnaWrapBackCount);
            balikovna.Controls.Add(ChkOptionsBalikovnaDoVlastnichRukou);
            balikovna.Controls.Add(ChkOptionsBalikovnaDoruc8_14);
            balikovna.Controls.Add(ChkOptionsBalikovnaDoruc13_19);
            balikovna.Controls.Add(ChkOptionsBalikovnaCennyObsah);
            balikovna.Controls.Add(ChkOptionsBalikovnaNestandard);
            balikovna.Controls.Add(ChkOptionsBalikovnaVraceniZbozi);
            balikovna.Controls.Add(ChkOptionsBalikovnaDodejka);
            balikovna.Controls.Add(ChkOptionsBalikovnaNeskladne);
            balikovna.Controls.Add(ChkOptionsBalikovnaKrehke);
            balikovna.Controls.Add(ChkOptionsBalikovnaNeprodluzovatLhutu);
            balikovna.Controls.Add(ChkOptionsBalikovnaOdvozSpotrebice);
            balikovna.Controls.Add(ChkOptionsBalikovnaNedosilat);
            balikovna.Controls.Add(ChkOptionsBalikovnaNad30Kg);
            balikovna.Controls.Add(ChkOptionsBalikovnaProdlouzeniLhuty);
            balikovna.Controls.Add(ChkOptionsBalikovnaAvizoSms);
            balikovna.Controls.Add(ChkOptionsBalikovnaDorucitFirme);
            balikovna.Controls.Add(ChkOptionsBalikovnaAvizoSmsMail);
            balikovna.Controls.Add(ChkOptionsBalikovnaAvizoMail);
            balikovna.Controls.Add(ChkOptionsBalikovnaNeklopit);
            balikovna.Controls.Add(ChkOptionsBalikovnaEDodejkaSms);
            balikovna.Controls.Add(ChkOptionsBalikovnaEDodejkaMail);
            balikovna.Controls.Add(ChkOptionsBalikovnaEDodejkaObe);
            balikovna.Controls.Add(ChkOptionsBalikovnaPostBox);
            balikovna.Controls.Add(ChkOptionsBalikovnaPoznamkaNB);
            balikovna.Location = new System.Drawing.Point(4, 22);
            balikovna.Name = "balikovna";
            balikovna.Padding = new System.Windows.Forms.Padding(3);
            balikovna.Size = new System.Drawing.Size(908, 309);
            balikovna.TabIndex = 0;
            balikovna.Text = "Balíkovna";
            balikovna.UseVisualStyleBackColor = true;

            LblOptionsBalikovnaContent.AutoSize = true;
            LblOptionsBalikovnaContent.Location = new System.Drawing.Point(3, 180);
            LblOptionsBalikovnaContent.Name = "LblOptionsBalikovnaContent";
            LblOptionsBalikovnaContent.Size = new System.Drawing.Size(147, 13);
            LblOptionsBalikovnaContent.TabIndex = 104;
            LblOptionsBalikovnaContent.Text = "Popis zásilky pro celní řízení:";

            GrdOptionsBalikovnaContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdOptionsBalikovnaContent.Location = new System.Drawing.Point(3, 197);
            GrdOptionsBalikovnaContent.MultiSelect = false;
            GrdOptionsBalikovnaContent.Name = "GrdOptionsBalikovnaContent";
            GrdOptionsBalikovnaContent.RowHeadersWidth = 20;
            GrdOptionsBalikovnaContent.Size = new System.Drawing.Size(899, 109);
            GrdOptionsBalikovnaContent.TabIndex = 105;

            LblOptionsBalikovnaVelikost.AutoSize = true;
            LblOptionsBalikovnaVelikost.Location = new System.Drawing.Point(744, 142);
            LblOptionsBalikovnaVelikost.Name = "LblOptionsBalikovnaVelikost";
            LblOptionsBalikovnaVelikost.Size = new System.Drawing.Size(81, 13);
            LblOptionsBalikovnaVelikost.TabIndex = 91;
            LblOptionsBalikovnaVelikost.Text = "Velikost zásilky:";

            CmbOptionsBalikovnaVelikost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbOptionsBalikovnaVelikost.FormattingEnabled = true;
            CmbOptionsBalikovnaVelikost.Location = new System.Drawing.Point(831, 139);
            CmbOptionsBalikovnaVelikost.Name = "CmbOptionsBalikovnaVelikost";
            CmbOptionsBalikovnaVelikost.Size = new System.Drawing.Size(60, 21);
            CmbOptionsBalikovnaVelikost.TabIndex = 92;

            ChkOptionsBalikovnaRequireFullAge.AutoSize = true;
            ChkOptionsBalikovnaRequireFullAge.Location = new System.Drawing.Point(637, 12);
            ChkOptionsBalikovnaRequireFullAge.Name = "ChkOptionsBalikovnaRequireFullAge";
            ChkOptionsBalikovnaRequireFullAge.Size = new System.Drawing.Size(264, 17);
            ChkOptionsBalikovnaRequireFullAge.TabIndex = 93;
            ChkOptionsBalikovnaRequireFullAge.Text = "Do vlastních rukou výhradně adresáta (ověří věk)";
            ChkOptionsBalikovnaRequireFullAge.UseVisualStyleBackColor = true;

            LblOptionsBalikovnaFullAgeData.AutoSize = true;
            LblOptionsBalikovnaFullAgeData.Location = new System.Drawing.Point(643, 35);
            LblOptionsBalikovnaFullAgeData.Name = "LblOptionsBalikovnaFullAgeData";
            LblOptionsBalikovnaFullAgeData.Size = new System.Drawing.Size(130, 13);
            LblOptionsBalikovnaFullAgeData.TabIndex = 94;
            LblOptionsBalikovnaFullAgeData.Text = "Datum narození adresáta:";

            TxtOptionsBalikovnaFullAgeData.Checked = false;
            TxtOptionsBalikovnaFullAgeData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            TxtOptionsBalikovnaFullAgeData.Location = new System.Drawing.Point(777, 31);
            TxtOptionsBalikovnaFullAgeData.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            TxtOptionsBalikovnaFullAgeData.Name = "TxtOptionsBalikovnaFullAgeData";
            TxtOptionsBalikovnaFullAgeData.ShowCheckBox = true;
            TxtOptionsBalikovnaFullAgeData.Size = new System.Drawing.Size(116, 20);
            TxtOptionsBalikovnaFullAgeData.TabIndex = 95;

            ChkOptionsBalikovnaDelInsurance.AutoSize = true;
            ChkOptionsBalikovnaDelInsurance.Location = new System.Drawing.Point(516, 137);
            ChkOptionsBalikovnaDelInsurance.Name = "ChkOptionsBalikovnaDelInsurance";
            ChkOptionsBalikovnaDelInsurance.Size = new System.Drawing.Size(113, 17);
            ChkOptionsBalikovnaDelInsurance.TabIndex = 96;
            ChkOptionsBalikovnaDelInsurance.Text = "Připojištění zásilky";
            ChkOptionsBalikovnaDelInsurance.UseVisualStyleBackColor = true;

            LblOptionsBalikovnaRecContact.AutoSize = true;
            LblOptionsBalikovnaRecContact.Location = new System.Drawing.Point(698, 114);
            LblOptionsBalikovnaRecContact.Name = "LblOptionsBalikovnaRecContact";
            LblOptionsBalikovnaRecContact.Size = new System.Drawing.Size(89, 13);
            LblOptionsBalikovnaRecContact.TabIndex = 98;
            LblOptionsBalikovnaRecContact.Text = "Kontaktní osoba:";

            TxtOptionsBalikovnaRecContact.Location = new System.Drawing.Point(790, 111);
            TxtOptionsBalikovnaRecContact.MaxLength = 40;
            TxtOptionsBalikovnaRecContact.Name = "TxtOptionsBalikovnaRecContact";
            TxtOptionsBalikovnaRecContact.Size = new System.Drawing.Size(102, 20);
            TxtOptionsBalikovnaRecContact.TabIndex = 99;

            LblOptionsBalikovnaRegion.AutoSize = true;
            LblOptionsBalikovnaRegion.Location = new System.Drawing.Point(705, 60);
            LblOptionsBalikovnaRegion.Name = "LblOptionsBalikovnaRegion";
            LblOptionsBalikovnaRegion.Size = new System.Drawing.Size(44, 13);
            LblOptionsBalikovnaRegion.TabIndex = 100;
            LblOptionsBalikovnaRegion.Text = "Region:";

            TxtOptionsBalikovnaRegion.Location = new System.Drawing.Point(752, 57);
            TxtOptionsBalikovnaRegion.Name = "TxtOptionsBalikovnaRegion";
            TxtOptionsBalikovnaRegion.Size = new System.Drawing.Size(140, 20);
            TxtOptionsBalikovnaRegion.TabIndex = 101;

            LblOptionsBalikovnaWrapBack.AutoSize = true;
            LblOptionsBalikovnaWrapBack.Location = new System.Drawing.Point(712, 86);
            LblOptionsBalikovnaWrapBack.Name = "LblOptionsBalikovnaWrapBack";
            LblOptionsBalikovnaWrapBack.Size = new System.Drawing.Size(111, 13);
            LblOptionsBalikovnaWrapBack.TabIndex = 102;
            LblOptionsBalikovnaWrapBack.Text = "Počet vratných obalů:";

            TxtOptionsBalikovnaWrapBackCount.Location = new System.Drawing.Point(827, 83);
            TxtOptionsBalikovnaWrapBackCount.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            TxtOptionsBalikovnaWrapBackCount.Name = "TxtOptionsBalikovnaWrapBackCount";
            TxtOptionsBalikovnaWrapBackCount.Size = new System.Drawing.Size(65, 20);
            TxtOptionsBalikovnaWrapBackCount.TabIndex = 103;
            TxtOptionsBalikovnaWrapBackCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            ChkOptionsBalikovnaPoznamkaNB.AutoSize = true;
            ChkOptionsBalikovnaPoznamkaNB.ForeColor = System.Drawing.SystemColors.GrayText;
            ChkOptionsBalikovnaPoznamkaNB.Location = new System.Drawing.Point(8, 160);
            ChkOptionsBalikovnaPoznamkaNB.Name = "ChkOptionsBalikovnaPoznamkaNB";
            ChkOptionsBalikovnaPoznamkaNB.Size = new System.Drawing.Size(455, 13);
            ChkOptionsBalikovnaPoznamkaNB.TabIndex = 90;
            ChkOptionsBalikovnaPoznamkaNB.Text = "Služba NB (do Balíkovny) umí jen Cenný obsah, Nestandard, Bezdokladovou dobírku a avíza.";
            // 
            // ppl
            // 
            ppl.Controls.Add(ChkOptionsPPLDelExworks);
            ppl.Controls.Add(ChkOptionsPPLComfort);
            ppl.Controls.Add(ChkOptionsPPLAppDisp);
            ppl.Controls.Add(LblOptionsPPLContent);
            ppl.Controls.Add(GrdOptionsPPLContent);
            ppl.Controls.Add(ChkOptionsPPLReturnFinalCarrierId);
            ppl.Controls.Add(TxtOptionsPPLRecId);
            ppl.Controls.Add(label166);
            ppl.Controls.Add(ChkOptionsPPLADRService);
            ppl.Controls.Add(ChkOptionsPPLDelInsurance);
            ppl.Controls.Add(label47);
            ppl.Controls.Add(CmbOptionsPPLAgeMinimum);
            ppl.Controls.Add(ChkOptionsPPLRequireFullAge);
            ppl.Controls.Add(groupBox1);
            ppl.Controls.Add(ChkOptionsPPLSobotniDoruceni);
            ppl.Controls.Add(LblOptionsPPLBankAccountNumber);
            ppl.Controls.Add(TxtOptionsPPLBankAccountNumber);
            ppl.Controls.Add(LblOptionsPPLBankCode);
            ppl.Controls.Add(TxtOptionsPPLBankCode);
            ppl.Location = new System.Drawing.Point(4, 22);
            ppl.Name = "ppl";
            ppl.Padding = new System.Windows.Forms.Padding(3);
            ppl.Size = new System.Drawing.Size(908, 309);
            ppl.TabIndex = 1;
            ppl.Text = "PPL";
            ppl.UseVisualStyleBackColor = true;

            TxtOptionsPPLRecId.Location = new System.Drawing.Point(334, 133);
            TxtOptionsPPLRecId.MaxLength = 90;
            TxtOptionsPPLRecId.Name = "TxtOptionsPPLRecId";
            TxtOptionsPPLRecId.Size = new System.Drawing.Size(108, 20);
            TxtOptionsPPLRecId.TabIndex = 56;

            label166.AutoSize = true;
            label166.Location = new System.Drawing.Point(7, 136);
            label166.Name = "label166";
            label166.Size = new System.Drawing.Size(321, 13);
            label166.TabIndex = 55;
            label166.Text = "Rec ID - “Post Number” pro zasílání na výdejní místa v Německu:";

            ChkOptionsPPLADRService.AutoSize = true;
            ChkOptionsPPLADRService.Location = new System.Drawing.Point(575, 41);
            ChkOptionsPPLADRService.Name = "ChkOptionsPPLADRService";
            ChkOptionsPPLADRService.Size = new System.Drawing.Size(278, 17);
            ChkOptionsPPLADRService.TabIndex = 54;
            ChkOptionsPPLADRService.Tag = "40";
            ChkOptionsPPLADRService.Text = "Režim přepravy ADR (pouze pro paletovou přepravu)";
            ChkOptionsPPLADRService.UseVisualStyleBackColor = true;

            ChkOptionsPPLDelInsurance.AutoSize = true;
            ChkOptionsPPLDelInsurance.Location = new System.Drawing.Point(150, 13);
            ChkOptionsPPLDelInsurance.Name = "ChkOptionsPPLDelInsurance";
            ChkOptionsPPLDelInsurance.Size = new System.Drawing.Size(79, 17);
            ChkOptionsPPLDelInsurance.TabIndex = 53;
            ChkOptionsPPLDelInsurance.Tag = "40";
            ChkOptionsPPLDelInsurance.Text = "Připojištění";
            ChkOptionsPPLDelInsurance.UseVisualStyleBackColor = true;

            label47.AutoSize = true;
            label47.Location = new System.Drawing.Point(6, 103);
            label47.Name = "label47";
            label47.Size = new System.Drawing.Size(117, 13);
            label47.TabIndex = 52;
            label47.Text = "Varianta ověření věku:";

            CmbOptionsPPLAgeMinimum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbOptionsPPLAgeMinimum.Enabled = false;
            CmbOptionsPPLAgeMinimum.FormattingEnabled = true;
            CmbOptionsPPLAgeMinimum.Items.AddRange(new object[] {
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
            CmbOptionsPPLAgeMinimum.Location = new System.Drawing.Point(127, 100);
            CmbOptionsPPLAgeMinimum.Name = "CmbOptionsPPLAgeMinimum";
            CmbOptionsPPLAgeMinimum.Size = new System.Drawing.Size(79, 21);
            CmbOptionsPPLAgeMinimum.TabIndex = 47;

            ChkOptionsPPLRequireFullAge.AutoSize = true;
            ChkOptionsPPLRequireFullAge.Location = new System.Drawing.Point(7, 78);
            ChkOptionsPPLRequireFullAge.Name = "ChkOptionsPPLRequireFullAge";
            ChkOptionsPPLRequireFullAge.Size = new System.Drawing.Size(164, 17);
            ChkOptionsPPLRequireFullAge.TabIndex = 5;
            ChkOptionsPPLRequireFullAge.Tag = "";
            ChkOptionsPPLRequireFullAge.Text = "Ověřovat plnoletost příjemce";
            ChkOptionsPPLRequireFullAge.UseVisualStyleBackColor = true;
            ChkOptionsPPLRequireFullAge.CheckedChanged += new System.EventHandler(this.ChkOptionsPPLRequireFullAge_CheckedChanged);

            groupBox1.Controls.Add(TxtOptionsPPLB2ACustomerAddressID);
            groupBox1.Controls.Add(label181);
            groupBox1.Controls.Add(label182);
            groupBox1.Controls.Add(TxtOptionsPPLB2APickupTimeTo);
            groupBox1.Controls.Add(label180);
            groupBox1.Controls.Add(TxtOptionsPPLB2APickupTimeFrom);
            groupBox1.Controls.Add(label33);
            groupBox1.Controls.Add(TxtOptionsPPLB2APickupDate);
            groupBox1.Location = new System.Drawing.Point(261, 8);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(301, 119);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Parametry pro B2A zásilky";

            TxtOptionsPPLB2ACustomerAddressID.Location = new System.Drawing.Point(200, 95);
            TxtOptionsPPLB2ACustomerAddressID.MaxLength = 90;
            TxtOptionsPPLB2ACustomerAddressID.Name = "TxtOptionsPPLB2ACustomerAddressID";
            TxtOptionsPPLB2ACustomerAddressID.Size = new System.Drawing.Size(94, 20);
            TxtOptionsPPLB2ACustomerAddressID.TabIndex = 58;

            label181.AutoSize = true;
            label181.Location = new System.Drawing.Point(6, 69);
            label181.Name = "label181";
            label181.Size = new System.Drawing.Size(186, 13);
            label181.TabIndex = 60;
            label181.Text = "Čas plánované realizace přepravy do:";

            label182.AutoSize = true;
            label182.Location = new System.Drawing.Point(5, 98);
            label182.Name = "label182";
            label182.Size = new System.Drawing.Size(192, 13);
            label182.TabIndex = 57;
            label182.Text = "ID adresy odesilatele (tvůrce přepravy):";

            label180.AutoSize = true;
            label180.Location = new System.Drawing.Point(6, 46);
            label180.Name = "label180";
            label180.Size = new System.Drawing.Size(186, 13);
            label180.TabIndex = 58;
            label180.Text = "Čas plánované realizace přepravy od:";

            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(5, 24);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(184, 13);
            label33.TabIndex = 51;
            label33.Text = "Datum plánované realizace přepravy:";

            ChkOptionsPPLSobotniDoruceni.AutoSize = true;
            ChkOptionsPPLSobotniDoruceni.Location = new System.Drawing.Point(7, 13);
            ChkOptionsPPLSobotniDoruceni.Name = "ChkOptionsPPLSobotniDoruceni";
            ChkOptionsPPLSobotniDoruceni.Size = new System.Drawing.Size(110, 17);
            ChkOptionsPPLSobotniDoruceni.TabIndex = 1;
            ChkOptionsPPLSobotniDoruceni.Tag = "40";
            ChkOptionsPPLSobotniDoruceni.Text = "Sobotní doručení";
            ChkOptionsPPLSobotniDoruceni.UseVisualStyleBackColor = true;

            LblOptionsPPLBankAccountNumber.AutoSize = true;
            LblOptionsPPLBankAccountNumber.Location = new System.Drawing.Point(572, 95);
            LblOptionsPPLBankAccountNumber.Name = "LblOptionsPPLBankAccountNumber";
            LblOptionsPPLBankAccountNumber.Size = new System.Drawing.Size(91, 13);
            LblOptionsPPLBankAccountNumber.TabIndex = 0;
            LblOptionsPPLBankAccountNumber.Text = "Účet pro dobírku:";

            LblOptionsPPLBankCode.AutoSize = true;
            LblOptionsPPLBankCode.Location = new System.Drawing.Point(779, 95);
            LblOptionsPPLBankCode.Name = "LblOptionsPPLBankCode";
            LblOptionsPPLBankCode.Size = new System.Drawing.Size(61, 13);
            LblOptionsPPLBankCode.TabIndex = 0;
            LblOptionsPPLBankCode.Text = "Kód banky:";
            // 
            // dhl
            // 
            dhl.Controls.Add(TabDhl);
            dhl.Location = new System.Drawing.Point(4, 22);
            dhl.Name = "dhl";
            dhl.Size = new System.Drawing.Size(908, 309);
            dhl.TabIndex = 2;
            dhl.Text = "DHL";
            dhl.UseVisualStyleBackColor = true;
            // 
            // ups
            // 
            ups.Controls.Add(LblOptionsUPSRequireFullAge);
            ups.Controls.Add(CmbOptionsUPSRequireFullAge);
            ups.Controls.Add(label177);
            ups.Controls.Add(BtnOptionsUPSInvoicePathSelect);
            ups.Controls.Add(ChkOptionsUPSInvoicePath);
            ups.Controls.Add(label142);
            ups.Controls.Add(CmbOptionsUPSTermsOfTrade);
            ups.Controls.Add(TxtOptionsUPSDelExworksCountryCode);
            ups.Controls.Add(label135);
            ups.Controls.Add(ChkOptionsUPSDelInsurance);
            ups.Controls.Add(label62);
            ups.Controls.Add(CmbOptionsUPSMuType);
            ups.Controls.Add(LblOptionsUPSContentPackage);
            ups.Controls.Add(TxtOptionsUPSContentPackage);
            ups.Controls.Add(TxtOptionsUpsContent);
            ups.Controls.Add(label60);
            ups.Controls.Add(ChkOptionsUPSEmailNotif);
            ups.Controls.Add(label29);
            ups.Controls.Add(CmbOptionsUPSDelExworks);
            ups.Controls.Add(TxtOptionsUPSDelExworksZIP);
            ups.Controls.Add(label28);
            ups.Controls.Add(TxtOptionsUPSDelExworksAccountNumber);
            ups.Controls.Add(label27);
            ups.Controls.Add(label17);
            ups.Controls.Add(GrdOptionsUPSContent);
            ups.Controls.Add(TxtOptionsUPSRegion);
            ups.Controls.Add(label10);
            ups.Controls.Add(GrpOptionsUPSNeutralize);
            ups.Controls.Add(LblOptionsUPSStreetAppend);
            ups.Controls.Add(TxtOptionsUPSStreetAppend);
            ups.Controls.Add(LblOptionsUPSBranchId);
            ups.Controls.Add(TxtOptionsUPSBranchId);
            ups.Location = new System.Drawing.Point(4, 22);
            ups.Name = "ups";
            ups.Size = new System.Drawing.Size(908, 309);
            ups.TabIndex = 3;
            ups.Text = "UPS";
            ups.UseVisualStyleBackColor = true;

            LblOptionsUPSRequireFullAge.AutoSize = true;
            LblOptionsUPSRequireFullAge.Location = new System.Drawing.Point(4, 125);
            LblOptionsUPSRequireFullAge.Name = "LblOptionsUPSRequireFullAge";
            LblOptionsUPSRequireFullAge.Size = new System.Drawing.Size(56, 13);
            LblOptionsUPSRequireFullAge.TabIndex = 415;
            LblOptionsUPSRequireFullAge.Text = "Plnoletost:";

            label177.AutoSize = true;
            label177.Location = new System.Drawing.Point(472, 9);
            label177.Name = "label177";
            label177.Size = new System.Drawing.Size(46, 13);
            label177.TabIndex = 86;
            label177.Text = "Faktura:";
            // 
            // BtnOptionsUPSInvoicePathSelect
            // 
            this.BtnOptionsUPSInvoicePathSelect.Location = new System.Drawing.Point(809, 3);
            this.BtnOptionsUPSInvoicePathSelect.Name = "BtnOptionsUPSInvoicePathSelect";
            this.BtnOptionsUPSInvoicePathSelect.Size = new System.Drawing.Size(93, 23);
            this.BtnOptionsUPSInvoicePathSelect.TabIndex = 85;
            this.BtnOptionsUPSInvoicePathSelect.Text = "Vybrat fakturu";
            this.BtnOptionsUPSInvoicePathSelect.UseVisualStyleBackColor = true;
            this.BtnOptionsUPSInvoicePathSelect.Click += new System.EventHandler(this.BtnOptionsUPSInvoicePathSelect_Click);

            label142.AutoSize = true;
            label142.Location = new System.Drawing.Point(4, 98);
            label142.Name = "label142";
            label142.Size = new System.Drawing.Size(108, 13);
            label142.TabIndex = 83;
            label142.Text = "Obchodní podmínky:";

            CmbOptionsUPSTermsOfTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbOptionsUPSTermsOfTrade.DropDownWidth = 300;
            CmbOptionsUPSTermsOfTrade.FormattingEnabled = true;
            CmbOptionsUPSTermsOfTrade.Items.AddRange(new object[] {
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
            CmbOptionsUPSTermsOfTrade.Location = new System.Drawing.Point(115, 93);
            CmbOptionsUPSTermsOfTrade.Name = "CmbOptionsUPSTermsOfTrade";
            CmbOptionsUPSTermsOfTrade.Size = new System.Drawing.Size(159, 21);
            CmbOptionsUPSTermsOfTrade.TabIndex = 82;

            ChkOptionsUPSDelInsurance.AutoSize = true;
            ChkOptionsUPSDelInsurance.Location = new System.Drawing.Point(208, 124);
            ChkOptionsUPSDelInsurance.Name = "ChkOptionsUPSDelInsurance";
            ChkOptionsUPSDelInsurance.Size = new System.Drawing.Size(79, 17);
            ChkOptionsUPSDelInsurance.TabIndex = 79;
            ChkOptionsUPSDelInsurance.Tag = "40";
            ChkOptionsUPSDelInsurance.Text = "Připojištění";
            ChkOptionsUPSDelInsurance.UseVisualStyleBackColor = true;

            label62.AutoSize = true;
            label62.Location = new System.Drawing.Point(4, 37);
            label62.Name = "label62";
            label62.Size = new System.Drawing.Size(57, 13);
            label62.TabIndex = 76;
            label62.Text = "Typ obalu:";

            CmbOptionsUPSMuType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbOptionsUPSMuType.DropDownWidth = 300;
            CmbOptionsUPSMuType.FormattingEnabled = true;
            CmbOptionsUPSMuType.Items.AddRange(new object[] {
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
            CmbOptionsUPSMuType.Location = new System.Drawing.Point(115, 34);
            CmbOptionsUPSMuType.Name = "CmbOptionsUPSMuType";
            CmbOptionsUPSMuType.Size = new System.Drawing.Size(159, 21);
            CmbOptionsUPSMuType.TabIndex = 75;

            LblOptionsUPSContentPackage.AutoSize = true;
            LblOptionsUPSContentPackage.Location = new System.Drawing.Point(470, 38);
            LblOptionsUPSContentPackage.Name = "LblOptionsUPSContentPackage";
            LblOptionsUPSContentPackage.Size = new System.Drawing.Size(107, 13);
            LblOptionsUPSContentPackage.TabIndex = 90;
            LblOptionsUPSContentPackage.Text = "Popis obsahu balíku:";

            TxtOptionsUpsContent.Location = new System.Drawing.Point(115, 6);
            TxtOptionsUpsContent.MaxLength = 35;
            TxtOptionsUpsContent.Multiline = true;
            TxtOptionsUpsContent.Name = "TxtOptionsUpsContent";
            TxtOptionsUpsContent.Size = new System.Drawing.Size(159, 20);
            TxtOptionsUpsContent.TabIndex = 74;
            
            label60.AutoSize = true;
            label60.Location = new System.Drawing.Point(4, 10);
            label60.Name = "label60";
            label60.Size = new System.Drawing.Size(108, 13);
            label60.TabIndex = 73;
            label60.Text = "Popis obsahu zásilky:";

            ChkOptionsUPSEmailNotif.AutoSize = true;
            ChkOptionsUPSEmailNotif.Location = new System.Drawing.Point(298, 123);
            ChkOptionsUPSEmailNotif.Name = "ChkOptionsUPSEmailNotif";
            ChkOptionsUPSEmailNotif.Size = new System.Drawing.Size(166, 17);
            ChkOptionsUPSEmailNotif.TabIndex = 53;
            ChkOptionsUPSEmailNotif.Tag = "40";
            ChkOptionsUPSEmailNotif.Text = "E-mailová notifikace příjemce";
            ChkOptionsUPSEmailNotif.UseVisualStyleBackColor = true;

            label29.AutoSize = true;
            label29.Location = new System.Drawing.Point(4, 67);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(85, 13);
            label29.TabIndex = 52;
            label29.Text = "Platba přepravy:";

            CmbOptionsUPSDelExworks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CmbOptionsUPSDelExworks.DropDownWidth = 300;
            CmbOptionsUPSDelExworks.FormattingEnabled = true;
            CmbOptionsUPSDelExworks.Items.AddRange(new object[] {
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
            CmbOptionsUPSDelExworks.Location = new System.Drawing.Point(115, 62);
            CmbOptionsUPSDelExworks.Name = "CmbOptionsUPSDelExworks";
            CmbOptionsUPSDelExworks.Size = new System.Drawing.Size(159, 21);
            CmbOptionsUPSDelExworks.TabIndex = 51;
            
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(284, 39);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(70, 13);
            label27.TabIndex = 47;
            label27.Text = "UPS ID účtu:";

            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(2, 173);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(147, 13);
            label17.TabIndex = 46;
            label17.Text = "Popis zásilky pro celní řízení:";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GrdOptionsUPSContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.GrdOptionsUPSContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GrdOptionsUPSContent.Location = new System.Drawing.Point(3, 189);
            GrdOptionsUPSContent.MultiSelect = false;
            GrdOptionsUPSContent.Name = "GrdOptionsUPSContent";
            GrdOptionsUPSContent.RowHeadersWidth = 20;
            GrdOptionsUPSContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            GrdOptionsUPSContent.Size = new System.Drawing.Size(904, 115);
            GrdOptionsUPSContent.TabIndex = 45;

            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(284, 8);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(44, 13);
            label10.TabIndex = 2;
            label10.Text = "Region:";
            // 
            // GrpOptionsUPSNeutralize
            // 
            this.GrpOptionsUPSNeutralize.Controls.Add(this.ChkOptionsUPSNeutralize);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizeFirm);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizeFirm);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizeName);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizeName);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizeStreet);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizeStreet);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizeCity);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizeCity);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizeZip);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizeZip);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizeCountry);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizeCountry);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizePhone);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizePhone);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizeEmail);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizeEmail);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizeRegion);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizeRegion);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.LblOptionsUPSNeutralizeAccountNumber);
            this.GrpOptionsUPSNeutralize.Controls.Add(this.TxtOptionsUPSNeutralizeAccountNumber);
            this.GrpOptionsUPSNeutralize.Location = new System.Drawing.Point(470, 64);
            this.GrpOptionsUPSNeutralize.Name = "GrpOptionsUPSNeutralize";
            this.GrpOptionsUPSNeutralize.Size = new System.Drawing.Size(432, 114);
            this.GrpOptionsUPSNeutralize.TabIndex = 119;
            this.GrpOptionsUPSNeutralize.TabStop = false;
            this.GrpOptionsUPSNeutralize.Text = "Neutralizace - clo a daně fakturovat 3. subjektu";

            LblOptionsUPSNeutralizeFirm.AutoSize = true;
            LblOptionsUPSNeutralizeFirm.Location = new System.Drawing.Point(6, 48);
            LblOptionsUPSNeutralizeFirm.Name = "LblOptionsUPSNeutralizeFirm";
            LblOptionsUPSNeutralizeFirm.Size = new System.Drawing.Size(35, 13);
            LblOptionsUPSNeutralizeFirm.TabIndex = 0;
            LblOptionsUPSNeutralizeFirm.Text = "Firma:";

            TxtOptionsUPSNeutralizeFirm.Location = new System.Drawing.Point(66, 45);
            TxtOptionsUPSNeutralizeFirm.MaxLength = 35;
            TxtOptionsUPSNeutralizeFirm.Name = "TxtOptionsUPSNeutralizeFirm";
            TxtOptionsUPSNeutralizeFirm.Size = new System.Drawing.Size(78, 20);
            TxtOptionsUPSNeutralizeFirm.TabIndex = 120;

            LblOptionsUPSNeutralizeName.AutoSize = true;
            LblOptionsUPSNeutralizeName.Location = new System.Drawing.Point(164, 48);
            LblOptionsUPSNeutralizeName.Name = "LblOptionsUPSNeutralizeName";
            LblOptionsUPSNeutralizeName.Size = new System.Drawing.Size(41, 13);
            LblOptionsUPSNeutralizeName.TabIndex = 0;
            LblOptionsUPSNeutralizeName.Text = "Jméno:";
        }

    }//class
}//namespace
