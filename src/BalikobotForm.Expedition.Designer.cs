using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TalneZo
{
    partial class BalikobotForm
    {


		private void InitializeComponentPart8()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TalneZo.BalikobotForm));
			this.CmbCurrencies.FormattingEnabled = true;
			this.CmbCurrencies.Location = new System.Drawing.Point(265, 12);
			this.CmbCurrencies.Name = "CmbCurrencies";
			this.CmbCurrencies.Size = new System.Drawing.Size(83, 21);
			this.CmbCurrencies.TabIndex = 30;
			// 
			// CmbCountries
			// 
			this.CmbCountries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbCountries.FormattingEnabled = true;
			this.CmbCountries.Location = new System.Drawing.Point(721, 10);
			this.CmbCountries.Name = "CmbCountries";
			this.CmbCountries.Size = new System.Drawing.Size(83, 21);
			this.CmbCountries.TabIndex = 32;
			// 
			// label91
			// 
			this.label91.AutoSize = true;
			this.label91.Location = new System.Drawing.Point(502, 15);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(209, 13);
			this.label91.TabIndex = 31;
			this.label91.Text = "Výchozí země, do které doručujete zásilky:";
			// 
			// tabPage16
			// 
			this.tabPage16.Controls.Add(this.groupBox16);
			this.tabPage16.Location = new System.Drawing.Point(4, 22);
			this.tabPage16.Name = "tabPage16";
			this.tabPage16.Size = new System.Drawing.Size(982, 603);
			this.tabPage16.TabIndex = 12;
			this.tabPage16.Text = "Expedice";
			this.tabPage16.UseVisualStyleBackColor = true;
			// 
			// groupBox16
			// 
			this.groupBox16.Controls.Add(this.PanelExpedition);
			this.groupBox16.Controls.Add(this.ChkUseExpedition);
			this.groupBox16.Location = new System.Drawing.Point(4, 5);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Size = new System.Drawing.Size(975, 595);
			this.groupBox16.TabIndex = 40;
			this.groupBox16.TabStop = false;
			this.groupBox16.Text = "Kontrola expedice - PRÉMIOVÁ FUNKCE ZA PŘÍPLATEK";
			// 
			// PanelExpedition
			// 
			this.PanelExpedition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelExpedition.Controls.Add(this.GrpExpeditionWebserver);
			this.PanelExpedition.Controls.Add(this.TxtExpeditionRowHeight);
			this.PanelExpedition.Controls.Add(this.label79);
			this.PanelExpedition.Controls.Add(this.ChkExpeditionWrapProductName);
			this.PanelExpedition.Controls.Add(this.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek);
			this.PanelExpedition.Controls.Add(this.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky);
			this.PanelExpedition.Controls.Add(this.ChkExpeditionSaveCheckedItemsPrubezne);
			this.PanelExpedition.Controls.Add(this.GrpExpeditionPicking);
			this.PanelExpedition.Controls.Add(this.ChkExpeditionUseImages);
			this.PanelExpedition.Controls.Add(this.GrpExpeditionFlexibee);
			this.PanelExpedition.Controls.Add(this.GrpExpeditionPohoda2);
			this.PanelExpedition.Controls.Add(this.groupBox19);
			this.PanelExpedition.Controls.Add(this.ChkOpenExpeditionFormAfterRecordLoad);
			this.PanelExpedition.Controls.Add(this.ChkExpeditionRequireExpeditionCheckBeforePrintLabel);
			this.PanelExpedition.Controls.Add(this.ChkExpeditionUseSerialScanner);
			this.PanelExpedition.Location = new System.Drawing.Point(6, 40);
			this.PanelExpedition.Name = "PanelExpedition";
			this.PanelExpedition.Size = new System.Drawing.Size(963, 549);
			this.PanelExpedition.TabIndex = 1;
			// 
			// GrpExpeditionWebserver
			// 
			this.GrpExpeditionWebserver.Controls.Add(this.ChkExpeditionPickingMobilePoPrijetiDatZMobilu);
			this.GrpExpeditionWebserver.Controls.Add(this.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog);
			this.GrpExpeditionWebserver.Controls.Add(this.BtnExpeditionWebserverTest);
			this.GrpExpeditionWebserver.Controls.Add(this.TxtExpeditionWebserverPort);
			this.GrpExpeditionWebserver.Controls.Add(this.ChkExpeditionWebserverLogging);
			this.GrpExpeditionWebserver.Controls.Add(this.label292);
			this.GrpExpeditionWebserver.Location = new System.Drawing.Point(438, 435);
			this.GrpExpeditionWebserver.Name = "GrpExpeditionWebserver";
			this.GrpExpeditionWebserver.Size = new System.Drawing.Size(513, 107);
			this.GrpExpeditionWebserver.TabIndex = 56;
			this.GrpExpeditionWebserver.TabStop = false;
			this.GrpExpeditionWebserver.Text = "bServer";
			// 
			// ChkExpeditionPickingMobilePoPrijetiDatZMobilu
			// 
			this.ChkExpeditionPickingMobilePoPrijetiDatZMobilu.AutoSize = true;
			this.ChkExpeditionPickingMobilePoPrijetiDatZMobilu.Location = new System.Drawing.Point(10, 66);
			this.ChkExpeditionPickingMobilePoPrijetiDatZMobilu.Name = "ChkExpeditionPickingMobilePoPrijetiDatZMobilu";
			this.ChkExpeditionPickingMobilePoPrijetiDatZMobilu.Size = new System.Drawing.Size(344, 17);
			this.ChkExpeditionPickingMobilePoPrijetiDatZMobilu.TabIndex = 64;
			this.ChkExpeditionPickingMobilePoPrijetiDatZMobilu.Text = "Po přijetí pokynu z mobilu se chovat jako po naskenování čtečkou";
			this.toolTip1.SetToolTip(this.ChkExpeditionPickingMobilePoPrijetiDatZMobilu, resources.GetString("ChkExpeditionPickingMobilePoPrijetiDatZMobilu.ToolTip"));
			this.ChkExpeditionPickingMobilePoPrijetiDatZMobilu.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog
			// 
			this.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog.AutoSize = true;
			this.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog.Location = new System.Drawing.Point(10, 42);
			this.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog.Name = "ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog";
			this.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog.Size = new System.Drawing.Size(244, 17);
			this.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog.TabIndex = 63;
			this.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog.Text = "Zobrazovat dotaz před nahráním dat z mobilu.";
			this.ChkExpeditionPickingMobileZobrazovatPotvrzovaciDialog.UseVisualStyleBackColor = true;
			// 
			// BtnExpeditionWebserverTest
			// 
			this.BtnExpeditionWebserverTest.Location = new System.Drawing.Point(231, 14);
			this.BtnExpeditionWebserverTest.Name = "BtnExpeditionWebserverTest";
			this.BtnExpeditionWebserverTest.Size = new System.Drawing.Size(93, 23);
			this.BtnExpeditionWebserverTest.TabIndex = 62;
			this.BtnExpeditionWebserverTest.Text = "Test funkčnosti";
			this.BtnExpeditionWebserverTest.UseVisualStyleBackColor = true;
			this.BtnExpeditionWebserverTest.Click += new System.EventHandler(this.BtnExpeditionWebserverTest_Click);
			// 
			// TxtExpeditionWebserverPort
			// 
			this.TxtExpeditionWebserverPort.Location = new System.Drawing.Point(39, 16);
			this.TxtExpeditionWebserverPort.Maximum = new decimal(new int[] {
																10000,
																0,
																0,
																0});
			this.TxtExpeditionWebserverPort.Name = "TxtExpeditionWebserverPort";
			this.TxtExpeditionWebserverPort.Size = new System.Drawing.Size(56, 20);
			this.TxtExpeditionWebserverPort.TabIndex = 61;
			this.TxtExpeditionWebserverPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TxtExpeditionWebserverPort.Value = new decimal(new int[] {
																9876,
																0,
																0,
																0});
			// 
			// ChkExpeditionWebserverLogging
			// 
			this.ChkExpeditionWebserverLogging.AutoSize = true;
			this.ChkExpeditionWebserverLogging.Location = new System.Drawing.Point(110, 18);
			this.ChkExpeditionWebserverLogging.Name = "ChkExpeditionWebserverLogging";
			this.ChkExpeditionWebserverLogging.Size = new System.Drawing.Size(111, 17);
			this.ChkExpeditionWebserverLogging.TabIndex = 60;
			this.ChkExpeditionWebserverLogging.Text = "Zapnout logování";
			this.ChkExpeditionWebserverLogging.UseVisualStyleBackColor = true;
			// 
			// label292
			// 
			this.label292.AutoSize = true;
			this.label292.Location = new System.Drawing.Point(7, 19);
			this.label292.Name = "label292";
			this.label292.Size = new System.Drawing.Size(29, 13);
			this.label292.TabIndex = 58;
			this.label292.Text = "Port:";
			// 
			// TxtExpeditionRowHeight
			// 
			this.TxtExpeditionRowHeight.Location = new System.Drawing.Point(75, 525);
			this.TxtExpeditionRowHeight.Maximum = new decimal(new int[] {
																10000,
																0,
																0,
																0});
			this.TxtExpeditionRowHeight.Name = "TxtExpeditionRowHeight";
			this.TxtExpeditionRowHeight.Size = new System.Drawing.Size(47, 20);
			this.TxtExpeditionRowHeight.TabIndex = 63;
			this.TxtExpeditionRowHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TxtExpeditionRowHeight.Value = new decimal(new int[] {
																23,
																0,
																0,
																0});
			// 
			// label79
			// 
			this.label79.AutoSize = true;
			this.label79.Location = new System.Drawing.Point(4, 529);
			this.label79.Name = "label79";
			this.label79.Size = new System.Drawing.Size(70, 13);
			this.label79.TabIndex = 62;
			this.label79.Text = "Výška řádku:";
			// 
			// ChkExpeditionWrapProductName
			// 
			this.ChkExpeditionWrapProductName.AutoSize = true;
			this.ChkExpeditionWrapProductName.Location = new System.Drawing.Point(5, 503);
			this.ChkExpeditionWrapProductName.Name = "ChkExpeditionWrapProductName";
			this.ChkExpeditionWrapProductName.Size = new System.Drawing.Size(136, 17);
			this.ChkExpeditionWrapProductName.TabIndex = 60;
			this.ChkExpeditionWrapProductName.Text = "Zalamovat dlouhé texty";
			this.toolTip1.SetToolTip(this.ChkExpeditionWrapProductName, "Zalamovat dlouhé texty v expediční tabulce (název položky atd.)");
			this.ChkExpeditionWrapProductName.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionZkontrolovanePolozkyNaPrvniRadek
			// 
			this.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek.AutoSize = true;
			this.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek.Location = new System.Drawing.Point(6, 116);
			this.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek.Name = "ChkExpeditionZkontrolovanePolozkyNaPrvniRadek";
			this.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek.Size = new System.Drawing.Size(310, 17);
			this.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek.TabIndex = 59;
			this.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek.Text = "Odkontrolované položky přesunout vždy na začátek tabulky";
			this.toolTip1.SetToolTip(this.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek, "Pokud zaškrtnete, tak se odkontrolovaná položka přesune vždy na první řádek tabul" +
					"ky se zkontrolovanými položkami.");
			this.ChkExpeditionZkontrolovanePolozkyNaPrvniRadek.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky
			// 
			this.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.AutoSize = true;
			this.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.Location = new System.Drawing.Point(6, 91);
			this.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.Name = "ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky";
			this.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.Size = new System.Drawing.Size(408, 17);
			this.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.TabIndex = 58;
			this.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.Text = "U vícenásobných položek odskenovat všechny položky dle zadaného množství.";
			this.toolTip1.SetToolTip(this.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky, "Pokud máte na dokladu více stejných položek se stejným EAN v několika řádcích, a" +
					" chcete po zadání jejich souhrnného množství odkontrolovat všechny položky najed" +
					"nou, tak zaškrtněte.");
			this.ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionSaveCheckedItemsPrubezne
			// 
			this.ChkExpeditionSaveCheckedItemsPrubezne.AutoSize = true;
			this.ChkExpeditionSaveCheckedItemsPrubezne.Location = new System.Drawing.Point(237, 142);
			this.ChkExpeditionSaveCheckedItemsPrubezne.Name = "ChkExpeditionSaveCheckedItemsPrubezne";
			this.ChkExpeditionSaveCheckedItemsPrubezne.Size = new System.Drawing.Size(193, 17);
			this.ChkExpeditionSaveCheckedItemsPrubezne.TabIndex = 57;
			this.ChkExpeditionSaveCheckedItemsPrubezne.Text = "Ukládat položky po každé kontrole.";
			this.toolTip1.SetToolTip(this.ChkExpeditionSaveCheckedItemsPrubezne, "Zaškrtněte, pokud chcete zkontrolované položky ukládat do databáze průběžně po ka" +
					"ždé jednotlivé kontrole.");
			this.ChkExpeditionSaveCheckedItemsPrubezne.UseVisualStyleBackColor = true;
			// 
			// GrpExpeditionPicking
			// 
			this.GrpExpeditionPicking.Controls.Add(this.PanelPicking);
			this.GrpExpeditionPicking.Controls.Add(this.ChkExpeditionPickingEnabled);
			this.GrpExpeditionPicking.Location = new System.Drawing.Point(436, 199);
			this.GrpExpeditionPicking.Name = "GrpExpeditionPicking";
			this.GrpExpeditionPicking.Size = new System.Drawing.Size(516, 232);
			this.GrpExpeditionPicking.TabIndex = 54;
			this.GrpExpeditionPicking.TabStop = false;
			this.GrpExpeditionPicking.Text = "Expediční list - vychystávání více zásilek současně";
			// 
			// PanelPicking
			// 
			this.PanelPicking.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelPicking.Controls.Add(this.ChkExpeditionPickingSortDokladyPodleTabulky);
			this.PanelPicking.Controls.Add(this.ChkExpeditionPickingSortHotoveDolu);
			this.PanelPicking.Controls.Add(this.panePickingListNewSettings);
			this.PanelPicking.Controls.Add(this.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe);
			this.PanelPicking.Controls.Add(this.ChkExpeditionPickingNeukazovatNekontrolovanePolozky);
			this.PanelPicking.Controls.Add(this.GrpPickingPohoda);
			this.PanelPicking.Location = new System.Drawing.Point(11, 43);
			this.PanelPicking.Name = "PanelPicking";
			this.PanelPicking.Size = new System.Drawing.Size(500, 183);
			this.PanelPicking.TabIndex = 53;
			// 
			// ChkExpeditionPickingSortDokladyPodleTabulky
			// 
			this.ChkExpeditionPickingSortDokladyPodleTabulky.AutoSize = true;
			this.ChkExpeditionPickingSortDokladyPodleTabulky.Location = new System.Drawing.Point(327, 130);
			this.ChkExpeditionPickingSortDokladyPodleTabulky.Name = "ChkExpeditionPickingSortDokladyPodleTabulky";
			this.ChkExpeditionPickingSortDokladyPodleTabulky.Size = new System.Drawing.Size(158, 17);
			this.ChkExpeditionPickingSortDokladyPodleTabulky.TabIndex = 62;
			this.ChkExpeditionPickingSortDokladyPodleTabulky.Text = "Třídit doklady podle tabulky";
			this.toolTip1.SetToolTip(this.ChkExpeditionPickingSortDokladyPodleTabulky, "Zaškrtněte, pokud chcete, aby se doklady v expedičním listu třídily podle aktuáln" +
					"ího pořadí dokladů v hlavní tabulce.");
			this.ChkExpeditionPickingSortDokladyPodleTabulky.UseVisualStyleBackColor = true;
			this.ChkExpeditionPickingSortDokladyPodleTabulky.Visible = false;
			// 
			// ChkExpeditionPickingSortHotoveDolu
			// 
			this.ChkExpeditionPickingSortHotoveDolu.AutoSize = true;
			this.ChkExpeditionPickingSortHotoveDolu.Location = new System.Drawing.Point(327, 109);
			this.ChkExpeditionPickingSortHotoveDolu.Name = "ChkExpeditionPickingSortHotoveDolu";
			this.ChkExpeditionPickingSortHotoveDolu.Size = new System.Drawing.Size(168, 17);
			this.ChkExpeditionPickingSortHotoveDolu.TabIndex = 61;
			this.ChkExpeditionPickingSortHotoveDolu.Text = "Přesouvat zkontrolované dolů";
			this.toolTip1.SetToolTip(this.ChkExpeditionPickingSortHotoveDolu, "Zaškrtněte, pokud chcete, aby se zkontrolovaná položka/pozice/doklad přesunula a" +
					"utomaticky dolů pod nezkontrolované.");
			this.ChkExpeditionPickingSortHotoveDolu.UseVisualStyleBackColor = true;
			// 
			// panePickingListNewSettings
			// 
			this.panePickingListNewSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panePickingListNewSettings.Controls.Add(this.ChkExpeditionPickingNewScanBoxNumber);
			this.panePickingListNewSettings.Controls.Add(this.ChkExpeditionPickingNewSortByPosition);
			this.panePickingListNewSettings.Enabled = false;
			this.panePickingListNewSettings.Location = new System.Drawing.Point(7, 153);
			this.panePickingListNewSettings.Name = "panePickingListNewSettings";
			this.panePickingListNewSettings.Size = new System.Drawing.Size(483, 27);
			this.panePickingListNewSettings.TabIndex = 60;
			this.panePickingListNewSettings.Visible = false;
			// 
			// ChkExpeditionPickingNewScanBoxNumber
			// 
			this.ChkExpeditionPickingNewScanBoxNumber.AutoSize = true;
			this.ChkExpeditionPickingNewScanBoxNumber.Location = new System.Drawing.Point(193, 5);
			this.ChkExpeditionPickingNewScanBoxNumber.Name = "ChkExpeditionPickingNewScanBoxNumber";
			this.ChkExpeditionPickingNewScanBoxNumber.Size = new System.Drawing.Size(232, 17);
			this.ChkExpeditionPickingNewScanBoxNumber.TabIndex = 61;
			this.ChkExpeditionPickingNewScanBoxNumber.Text = "Skenovat číslo krabice místo čísla dokladu";
			this.toolTip1.SetToolTip(this.ChkExpeditionPickingNewScanBoxNumber, "Skenovat pořadové číslo krabice místo čísla dokladu");
			this.ChkExpeditionPickingNewScanBoxNumber.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionPickingNewSortByPosition
			// 
			this.ChkExpeditionPickingNewSortByPosition.AutoSize = true;
			this.ChkExpeditionPickingNewSortByPosition.Location = new System.Drawing.Point(3, 5);
			this.ChkExpeditionPickingNewSortByPosition.Name = "ChkExpeditionPickingNewSortByPosition";
			this.ChkExpeditionPickingNewSortByPosition.Size = new System.Drawing.Size(154, 17);
			this.ChkExpeditionPickingNewSortByPosition.TabIndex = 60;
			this.ChkExpeditionPickingNewSortByPosition.Text = "Třídit položky podle pozice";
			this.ChkExpeditionPickingNewSortByPosition.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe
			// 
			this.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe.AutoSize = true;
			this.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe.Location = new System.Drawing.Point(9, 109);
			this.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe.Name = "ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe";
			this.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe.Size = new System.Drawing.Size(310, 17);
			this.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe.TabIndex = 58;
			this.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe.Text = "Nezobrazovat chybový dialog při chybném pípnutí čtečkou.";
			this.toolTip1.SetToolTip(this.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe, "Zaškrtněte, pokud chcete, aby se při chybném pípnutí čtečkou NEZOBRAZOVAL chybov" +
					"ý dialog.");
			this.ChkExpeditionPickingNezobrazovatChybovyDialogPriChybe.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionPickingNeukazovatNekontrolovanePolozky
			// 
			this.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.AutoSize = true;
			this.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.Location = new System.Drawing.Point(9, 87);
			this.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.Name = "ChkExpeditionPickingNeukazovatNekontrolovanePolozky";
			this.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.Size = new System.Drawing.Size(461, 17);
			this.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.TabIndex = 54;
			this.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.Text = "Do expedičního listu nezahrnovat položky ze seznamu položek, které se nemusí kont" +
				"rolovat";
			this.toolTip1.SetToolTip(this.ChkExpeditionPickingNeukazovatNekontrolovanePolozky, "Zaškrtněte, pokud chcete, aby expediční list NEOBSAHOVAL skladové položky s výše" +
					" uvedeného seznamu položek, které se nemusí kontrolovat.");
			this.ChkExpeditionPickingNeukazovatNekontrolovanePolozky.UseVisualStyleBackColor = true;
			// 
			// GrpPickingPohoda
			// 
			this.GrpPickingPohoda.Controls.Add(this.ChkExpeditionPickingPohodaPrintPrimaryDoklad);
			this.GrpPickingPohoda.Controls.Add(this.TxtExpeditionPickingPohodaVPrPoziceName);
			this.GrpPickingPohoda.Controls.Add(this.label285);
			this.GrpPickingPohoda.Controls.Add(this.ChkExpeditionPickingPohodaUseStorages);
			this.GrpPickingPohoda.Location = new System.Drawing.Point(3, 2);
			this.GrpPickingPohoda.Name = "GrpPickingPohoda";
			this.GrpPickingPohoda.Size = new System.Drawing.Size(491, 82);
			this.GrpPickingPohoda.TabIndex = 52;
			this.GrpPickingPohoda.TabStop = false;
			this.GrpPickingPohoda.Text = "Nastavení pro Pohodu";
			// 
			// ChkExpeditionPickingPohodaPrintPrimaryDoklad
			// 
			this.ChkExpeditionPickingPohodaPrintPrimaryDoklad.AutoSize = true;
			this.ChkExpeditionPickingPohodaPrintPrimaryDoklad.Location = new System.Drawing.Point(6, 62);
			this.ChkExpeditionPickingPohodaPrintPrimaryDoklad.Name = "ChkExpeditionPickingPohodaPrintPrimaryDoklad";
			this.ChkExpeditionPickingPohodaPrintPrimaryDoklad.Size = new System.Drawing.Size(400, 17);
			this.ChkExpeditionPickingPohodaPrintPrimaryDoklad.TabIndex = 60;
			this.ChkExpeditionPickingPohodaPrintPrimaryDoklad.Text = "Po úspěšné kontrole pickingu vytisknout automaticky primární doklad z Pohody";
			this.toolTip1.SetToolTip(this.ChkExpeditionPickingPohodaPrintPrimaryDoklad, "Po úspěšné kontrole pickingu se vytiskne automaticky primární doklad z Pohody, vi" +
					"z Nastavení/Tiskárny/Tisk primárních dokladů z Pohody");
			this.ChkExpeditionPickingPohodaPrintPrimaryDoklad.UseVisualStyleBackColor = true;
			// 
			// TxtExpeditionPickingPohodaVPrPoziceName
			// 
			this.TxtExpeditionPickingPohodaVPrPoziceName.Location = new System.Drawing.Point(369, 37);
			this.TxtExpeditionPickingPohodaVPrPoziceName.Name = "TxtExpeditionPickingPohodaVPrPoziceName";
			this.TxtExpeditionPickingPohodaVPrPoziceName.Size = new System.Drawing.Size(122, 20);
			this.TxtExpeditionPickingPohodaVPrPoziceName.TabIndex = 55;
			this.toolTip1.SetToolTip(this.TxtExpeditionPickingPohodaVPrPoziceName, "Název volitelného parametru v Pohodě E1, který obsahuje skladovou pozici");
			// 
			// label285
			// 
			this.label285.AutoSize = true;
			this.label285.Location = new System.Drawing.Point(3, 41);
			this.label285.Name = "label285";
			this.label285.Size = new System.Drawing.Size(365, 13);
			this.label285.TabIndex = 54;
			this.label285.Text = "Pro Pohodu E1 - skladové pozice načítat z volitelného parametru s názvem:";
			// 
			// ChkExpeditionPickingPohodaUseStorages
			// 
			this.ChkExpeditionPickingPohodaUseStorages.AutoSize = true;
			this.ChkExpeditionPickingPohodaUseStorages.Location = new System.Drawing.Point(6, 19);
			this.ChkExpeditionPickingPohodaUseStorages.Name = "ChkExpeditionPickingPohodaUseStorages";
			this.ChkExpeditionPickingPohodaUseStorages.Size = new System.Drawing.Size(247, 17);
			this.ChkExpeditionPickingPohodaUseStorages.TabIndex = 53;
			this.ChkExpeditionPickingPohodaUseStorages.Text = "Jako skladové pozice používat členění skladů";
			this.ChkExpeditionPickingPohodaUseStorages.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionPickingEnabled
			// 
			this.ChkExpeditionPickingEnabled.AutoSize = true;
			this.ChkExpeditionPickingEnabled.Location = new System.Drawing.Point(11, 20);
			this.ChkExpeditionPickingEnabled.Name = "ChkExpeditionPickingEnabled";
			this.ChkExpeditionPickingEnabled.Size = new System.Drawing.Size(216, 17);
			this.ChkExpeditionPickingEnabled.TabIndex = 51;
			this.ChkExpeditionPickingEnabled.Text = "Chci vychystávat více zásilek současně";
			this.ChkExpeditionPickingEnabled.UseVisualStyleBackColor = true;
			this.ChkExpeditionPickingEnabled.CheckedChanged += new System.EventHandler(this.ChkExpeditionPickingEnabled_CheckedChanged);
			// 
			// ChkExpeditionUseImages
			// 
			this.ChkExpeditionUseImages.AutoSize = true;
			this.ChkExpeditionUseImages.Location = new System.Drawing.Point(6, 142);
			this.ChkExpeditionUseImages.Name = "ChkExpeditionUseImages";
			this.ChkExpeditionUseImages.Size = new System.Drawing.Size(154, 17);
			this.ChkExpeditionUseImages.TabIndex = 54;
			this.ChkExpeditionUseImages.Text = "Používat obrázky produktů";
			this.ChkExpeditionUseImages.UseVisualStyleBackColor = true;
			this.ChkExpeditionUseImages.CheckedChanged += new System.EventHandler(this.ChkExpeditionUseImages_CheckedChanged);
			// 
			// GrpExpeditionFlexibee
			// 
			this.GrpExpeditionFlexibee.Controls.Add(this.ChkExpeditionFlexibeeUseVyrobniCisla);
			this.GrpExpeditionFlexibee.Controls.Add(this.ChkExpeditionFlexibeeUseBaleni);
			this.GrpExpeditionFlexibee.Controls.Add(this.PanelExpeditionFlexiBeeUlozenyDotaz);
			this.GrpExpeditionFlexibee.Controls.Add(this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee);
			this.GrpExpeditionFlexibee.Controls.Add(this.ChkExpeditionFlexiBeeWriteSerialNumbersBack);
			this.GrpExpeditionFlexibee.Controls.Add(this.ChkExpeditionFlexibeeUseSarze);
			this.GrpExpeditionFlexibee.Location = new System.Drawing.Point(4, 371);
			this.GrpExpeditionFlexibee.Name = "GrpExpeditionFlexibee";
			this.GrpExpeditionFlexibee.Size = new System.Drawing.Size(425, 126);
			this.GrpExpeditionFlexibee.TabIndex = 54;
			this.GrpExpeditionFlexibee.TabStop = false;
			this.GrpExpeditionFlexibee.Text = "Nastavení pro FlexiBee";
			// 
			// ChkExpeditionFlexibeeUseVyrobniCisla
			// 
			this.ChkExpeditionFlexibeeUseVyrobniCisla.AutoSize = true;
			this.ChkExpeditionFlexibeeUseVyrobniCisla.Location = new System.Drawing.Point(7, 102);
			this.ChkExpeditionFlexibeeUseVyrobniCisla.Name = "ChkExpeditionFlexibeeUseVyrobniCisla";
			this.ChkExpeditionFlexibeeUseVyrobniCisla.Size = new System.Drawing.Size(185, 17);
			this.ChkExpeditionFlexibeeUseVyrobniCisla.TabIndex = 58;
			this.ChkExpeditionFlexibeeUseVyrobniCisla.Text = "Používat v expedici výrobní čísla";
			this.toolTip1.SetToolTip(this.ChkExpeditionFlexibeeUseVyrobniCisla, "Zaškrtněte, pokud chcete v expedici používat výrobní čísla.");
			this.ChkExpeditionFlexibeeUseVyrobniCisla.UseVisualStyleBackColor = true;
			this.ChkExpeditionFlexibeeUseVyrobniCisla.CheckedChanged += new System.EventHandler(this.ChkExpeditionFlexibeeUseVyrobniCisla_CheckedChanged);
			// 
			// ChkExpeditionFlexibeeUseBaleni
			// 
			this.ChkExpeditionFlexibeeUseBaleni.AutoSize = true;
			this.ChkExpeditionFlexibeeUseBaleni.Location = new System.Drawing.Point(217, 102);
			this.ChkExpeditionFlexibeeUseBaleni.Name = "ChkExpeditionFlexibeeUseBaleni";
			this.ChkExpeditionFlexibeeUseBaleni.Size = new System.Drawing.Size(137, 17);
			this.ChkExpeditionFlexibeeUseBaleni.TabIndex = 57;
			this.ChkExpeditionFlexibeeUseBaleni.Text = "Expedovat po baleních";
			this.toolTip1.SetToolTip(this.ChkExpeditionFlexibeeUseBaleni, "Zaškrtněte, pokud chcete, aby se při naskenování kódu odečetlo celé balení.");
			this.ChkExpeditionFlexibeeUseBaleni.UseVisualStyleBackColor = true;
			// 
			// PanelExpeditionFlexiBeeUlozenyDotaz
			// 
			this.PanelExpeditionFlexiBeeUlozenyDotaz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelExpeditionFlexiBeeUlozenyDotaz.Controls.Add(this.BtnExpeditionFlexibeeCreateDotazSarze);
			this.PanelExpeditionFlexiBeeUlozenyDotaz.Controls.Add(this.TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze);
			this.PanelExpeditionFlexiBeeUlozenyDotaz.Controls.Add(this.label274);
			this.PanelExpeditionFlexiBeeUlozenyDotaz.Enabled = false;
			this.PanelExpeditionFlexiBeeUlozenyDotaz.Location = new System.Drawing.Point(7, 61);
			this.PanelExpeditionFlexiBeeUlozenyDotaz.Name = "PanelExpeditionFlexiBeeUlozenyDotaz";
			this.PanelExpeditionFlexiBeeUlozenyDotaz.Size = new System.Drawing.Size(389, 35);
			this.PanelExpeditionFlexiBeeUlozenyDotaz.TabIndex = 56;
			// 
			// BtnExpeditionFlexibeeCreateDotazSarze
			// 
			this.BtnExpeditionFlexibeeCreateDotazSarze.Location = new System.Drawing.Point(255, 5);
			this.BtnExpeditionFlexibeeCreateDotazSarze.Name = "BtnExpeditionFlexibeeCreateDotazSarze";
			this.BtnExpeditionFlexibeeCreateDotazSarze.Size = new System.Drawing.Size(130, 23);
			this.BtnExpeditionFlexibeeCreateDotazSarze.TabIndex = 56;
			this.BtnExpeditionFlexibeeCreateDotazSarze.Text = "Vytvoř uživatelský dotaz";
			this.toolTip1.SetToolTip(this.BtnExpeditionFlexibeeCreateDotazSarze, "Vytvoří ve FlexiBee uživatelský dotaz pro načtení seznamu šarží.");
			this.BtnExpeditionFlexibeeCreateDotazSarze.UseVisualStyleBackColor = true;
			this.BtnExpeditionFlexibeeCreateDotazSarze.Click += new System.EventHandler(this.BtnExpeditionFlexibeeCreateDotazSarze_Click);
			// 
			// TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze
			// 
			this.TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.Location = new System.Drawing.Point(209, 6);
			this.TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.Name = "TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze";
			this.TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.Size = new System.Drawing.Size(40, 20);
			this.TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.TabIndex = 54;
			this.toolTip1.SetToolTip(this.TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze, "ID uloženého dotazu ve FlexiBee, ze kterého se bude načítat seznam šarží");
			// 
			// label274
			// 
			this.label274.AutoSize = true;
			this.label274.Location = new System.Drawing.Point(0, 9);
			this.label274.Name = "label274";
			this.label274.Size = new System.Drawing.Size(208, 13);
			this.label274.TabIndex = 55;
			this.label274.Text = "ID uživatelského dotazu pro načtení šarží:";
			// 
			// ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee
			// 
			this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.AutoSize = true;
			this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Enabled = false;
			this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Location = new System.Drawing.Point(7, 43);
			this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Name = "ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee";
			this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Size = new System.Drawing.Size(368, 17);
			this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.TabIndex = 53;
			this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Text = "Načítat šarže z FlexiBee ze seznamu šarží pomocí uživatelského dotazu";
			this.toolTip1.SetToolTip(this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee, resources.GetString("ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.ToolTip"));
			this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.UseVisualStyleBackColor = true;
			this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.CheckedChanged += new System.EventHandler(this.ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee_CheckedChanged);
			// 
			// ChkExpeditionFlexiBeeWriteSerialNumbersBack
			// 
			this.ChkExpeditionFlexiBeeWriteSerialNumbersBack.AutoSize = true;
			this.ChkExpeditionFlexiBeeWriteSerialNumbersBack.Enabled = false;
			this.ChkExpeditionFlexiBeeWriteSerialNumbersBack.Location = new System.Drawing.Point(175, 20);
			this.ChkExpeditionFlexiBeeWriteSerialNumbersBack.Name = "ChkExpeditionFlexiBeeWriteSerialNumbersBack";
			this.ChkExpeditionFlexiBeeWriteSerialNumbersBack.Size = new System.Drawing.Size(234, 17);
			this.ChkExpeditionFlexiBeeWriteSerialNumbersBack.TabIndex = 52;
			this.ChkExpeditionFlexiBeeWriteSerialNumbersBack.Text = "Ukládat expedované šarže zpět do FlexiBee";
			this.toolTip1.SetToolTip(this.ChkExpeditionFlexiBeeWriteSerialNumbersBack, "Zaškrtněte, pokud chcete po odeslání zásilky uložit vyexpedované šarže zpět do Fl" +
					"exiBee k dané faktuře.");
			this.ChkExpeditionFlexiBeeWriteSerialNumbersBack.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionFlexibeeUseSarze
			// 
			this.ChkExpeditionFlexibeeUseSarze.AutoSize = true;
			this.ChkExpeditionFlexibeeUseSarze.Location = new System.Drawing.Point(7, 20);
			this.ChkExpeditionFlexibeeUseSarze.Name = "ChkExpeditionFlexibeeUseSarze";
			this.ChkExpeditionFlexibeeUseSarze.Size = new System.Drawing.Size(148, 17);
			this.ChkExpeditionFlexibeeUseSarze.TabIndex = 51;
			this.ChkExpeditionFlexibeeUseSarze.Text = "Používat v expedici šarže";
			this.toolTip1.SetToolTip(this.ChkExpeditionFlexibeeUseSarze, "Zaškrtněte, pokud chcete v expedici používat šarže.");
			this.ChkExpeditionFlexibeeUseSarze.UseVisualStyleBackColor = true;
			this.ChkExpeditionFlexibeeUseSarze.CheckedChanged += new System.EventHandler(this.ChkExpeditionFlexibeeUseSarze_CheckedChanged);
			// 
			// GrpExpeditionPohoda2
			// 
			this.GrpExpeditionPohoda2.Controls.Add(this.BtnExpeditionPohodaClearImageCache);
			this.GrpExpeditionPohoda2.Controls.Add(this.GrpExpeditionPohodaImages);
			this.GrpExpeditionPohoda2.Controls.Add(this.ChkExpeditionPohodaPrintPrimaryDoklad);
			this.GrpExpeditionPohoda2.Controls.Add(this.ChkExpeditionUseDodavatelCodes);
			this.GrpExpeditionPohoda2.Controls.Add(this.ChkExpeditionReadItemsOnlineFromPohoda);
			this.GrpExpeditionPohoda2.Controls.Add(this.GrpExpeditionPohoda);
			this.GrpExpeditionPohoda2.Location = new System.Drawing.Point(2, 167);
			this.GrpExpeditionPohoda2.Name = "GrpExpeditionPohoda2";
			this.GrpExpeditionPohoda2.Size = new System.Drawing.Size(430, 200);
			this.GrpExpeditionPohoda2.TabIndex = 55;
			this.GrpExpeditionPohoda2.TabStop = false;
			this.GrpExpeditionPohoda2.Text = "Nastavení pro Pohodu";
			// 
			// BtnExpeditionPohodaClearImageCache
			// 
			this.BtnExpeditionPohodaClearImageCache.Location = new System.Drawing.Point(290, 44);
			this.BtnExpeditionPohodaClearImageCache.Name = "BtnExpeditionPohodaClearImageCache";
			this.BtnExpeditionPohodaClearImageCache.Size = new System.Drawing.Size(137, 23);
			this.BtnExpeditionPohodaClearImageCache.TabIndex = 57;
			this.BtnExpeditionPohodaClearImageCache.Text = "Smazat cache s obrázky";
			this.BtnExpeditionPohodaClearImageCache.UseVisualStyleBackColor = true;
			this.BtnExpeditionPohodaClearImageCache.Click += new System.EventHandler(this.BtnExpeditionPohodaClearImageCache_Click);
			// 
			// GrpExpeditionPohodaImages
			// 
			this.GrpExpeditionPohodaImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.GrpExpeditionPohodaImages.Controls.Add(this.ChkExpeditionImagesUsePohodaDir);
			this.GrpExpeditionPohodaImages.Controls.Add(this.label260);
			this.GrpExpeditionPohodaImages.Controls.Add(this.TxtExpeditionImagesPohodaDir);
			this.GrpExpeditionPohodaImages.Controls.Add(this.BtnExpeditionImagesPohodaDirSelectManual);
			this.GrpExpeditionPohodaImages.Enabled = false;
			this.GrpExpeditionPohodaImages.Location = new System.Drawing.Point(3, 72);
			this.GrpExpeditionPohodaImages.Name = "GrpExpeditionPohodaImages";
			this.GrpExpeditionPohodaImages.Size = new System.Drawing.Size(424, 51);
			this.GrpExpeditionPohodaImages.TabIndex = 56;
			// 
			// ChkExpeditionImagesUsePohodaDir
			// 
			this.ChkExpeditionImagesUsePohodaDir.AutoSize = true;
			this.ChkExpeditionImagesUsePohodaDir.Location = new System.Drawing.Point(3, 5);
			this.ChkExpeditionImagesUsePohodaDir.Name = "ChkExpeditionImagesUsePohodaDir";
			this.ChkExpeditionImagesUsePohodaDir.Size = new System.Drawing.Size(408, 17);
			this.ChkExpeditionImagesUsePohodaDir.TabIndex = 55;
			this.ChkExpeditionImagesUsePohodaDir.Text = "Používat složku dokumentů firmy - jen pokud NECHCETE obrázky přes mServer:";
			this.ChkExpeditionImagesUsePohodaDir.UseVisualStyleBackColor = true;
			this.ChkExpeditionImagesUsePohodaDir.CheckedChanged += new System.EventHandler(this.ChkExpeditionImagesUsePohodaDir_CheckedChanged);
			// 
			// label260
			// 
			this.label260.AutoSize = true;
			this.label260.Location = new System.Drawing.Point(86, 4);
			this.label260.Name = "label260";
			this.label260.Size = new System.Drawing.Size(0, 13);
			this.label260.TabIndex = 20;
			// 
			// TxtExpeditionImagesPohodaDir
			// 
			this.TxtExpeditionImagesPohodaDir.Enabled = false;
			this.TxtExpeditionImagesPohodaDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.TxtExpeditionImagesPohodaDir.Location = new System.Drawing.Point(3, 25);
			this.TxtExpeditionImagesPohodaDir.Name = "TxtExpeditionImagesPohodaDir";
			this.TxtExpeditionImagesPohodaDir.ReadOnly = true;
			this.TxtExpeditionImagesPohodaDir.Size = new System.Drawing.Size(327, 20);
			this.TxtExpeditionImagesPohodaDir.TabIndex = 19;
			this.TxtExpeditionImagesPohodaDir.TabStop = false;
			this.toolTip1.SetToolTip(this.TxtExpeditionImagesPohodaDir, resources.GetString("TxtExpeditionImagesPohodaDir.ToolTip"));
			// 
			// BtnExpeditionImagesPohodaDirSelectManual
			// 
			this.BtnExpeditionImagesPohodaDirSelectManual.Enabled = false;
			this.BtnExpeditionImagesPohodaDirSelectManual.Location = new System.Drawing.Point(336, 23);
			this.BtnExpeditionImagesPohodaDirSelectManual.Name = "BtnExpeditionImagesPohodaDirSelectManual";
			this.BtnExpeditionImagesPohodaDirSelectManual.Size = new System.Drawing.Size(84, 23);
			this.BtnExpeditionImagesPohodaDirSelectManual.TabIndex = 21;
			this.BtnExpeditionImagesPohodaDirSelectManual.Text = "Vybrat složku";
			this.toolTip1.SetToolTip(this.BtnExpeditionImagesPohodaDirSelectManual, resources.GetString("BtnExpeditionImagesPohodaDirSelectManual.ToolTip"));
			this.BtnExpeditionImagesPohodaDirSelectManual.UseVisualStyleBackColor = true;
			this.BtnExpeditionImagesPohodaDirSelectManual.Click += new System.EventHandler(this.BtnExpeditionImagesPohodaDirSelectManual_Click);
			// 
			// ChkExpeditionPohodaPrintPrimaryDoklad
			// 
			this.ChkExpeditionPohodaPrintPrimaryDoklad.Location = new System.Drawing.Point(5, 39);
			this.ChkExpeditionPohodaPrintPrimaryDoklad.Name = "ChkExpeditionPohodaPrintPrimaryDoklad";
			this.ChkExpeditionPohodaPrintPrimaryDoklad.Size = new System.Drawing.Size(225, 31);
			this.ChkExpeditionPohodaPrintPrimaryDoklad.TabIndex = 54;
			this.ChkExpeditionPohodaPrintPrimaryDoklad.Text = "Po úspěšné kontrole expedice vytisknout automaticky primární doklad z Pohody";
			this.toolTip1.SetToolTip(this.ChkExpeditionPohodaPrintPrimaryDoklad, "Po úspěšné kontrole expedice se vytiskne automaticky primární doklad z Pohody, vi" +
					"z Nastavení/Tiskárny/Tisk primárních dokladů z Pohody");
			this.ChkExpeditionPohodaPrintPrimaryDoklad.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionUseDodavatelCodes
			// 
			this.ChkExpeditionUseDodavatelCodes.AutoSize = true;
			this.ChkExpeditionUseDodavatelCodes.Location = new System.Drawing.Point(5, 16);
			this.ChkExpeditionUseDodavatelCodes.Name = "ChkExpeditionUseDodavatelCodes";
			this.ChkExpeditionUseDodavatelCodes.Size = new System.Drawing.Size(244, 17);
			this.ChkExpeditionUseDodavatelCodes.TabIndex = 52;
			this.ChkExpeditionUseDodavatelCodes.Text = "Pohoda E1 - používat dodavatelské čár. kódy";
			this.toolTip1.SetToolTip(this.ChkExpeditionUseDodavatelCodes, resources.GetString("ChkExpeditionUseDodavatelCodes.ToolTip"));
			this.ChkExpeditionUseDodavatelCodes.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionReadItemsOnlineFromPohoda
			// 
			this.ChkExpeditionReadItemsOnlineFromPohoda.AutoSize = true;
			this.ChkExpeditionReadItemsOnlineFromPohoda.Location = new System.Drawing.Point(256, 16);
			this.ChkExpeditionReadItemsOnlineFromPohoda.Name = "ChkExpeditionReadItemsOnlineFromPohoda";
			this.ChkExpeditionReadItemsOnlineFromPohoda.Size = new System.Drawing.Size(176, 17);
			this.ChkExpeditionReadItemsOnlineFromPohoda.TabIndex = 53;
			this.ChkExpeditionReadItemsOnlineFromPohoda.Text = "Načítat zásoby online z Pohody";
			this.toolTip1.SetToolTip(this.ChkExpeditionReadItemsOnlineFromPohoda, resources.GetString("ChkExpeditionReadItemsOnlineFromPohoda.ToolTip"));
			this.ChkExpeditionReadItemsOnlineFromPohoda.UseVisualStyleBackColor = true;
			// 
			// GrpExpeditionPohoda
			// 
			this.GrpExpeditionPohoda.Controls.Add(this.ChkExpeditionPohodaReadSerialNumbersFromPohoda);
			this.GrpExpeditionPohoda.Controls.Add(this.ChkExpeditionPohodaWriteSerialNumbersBack);
			this.GrpExpeditionPohoda.Controls.Add(this.ChkExpeditionPohodaUseSerialNumbers);
			this.GrpExpeditionPohoda.Location = new System.Drawing.Point(2, 128);
			this.GrpExpeditionPohoda.Name = "GrpExpeditionPohoda";
			this.GrpExpeditionPohoda.Size = new System.Drawing.Size(425, 68);
			this.GrpExpeditionPohoda.TabIndex = 51;
			this.GrpExpeditionPohoda.TabStop = false;
			this.GrpExpeditionPohoda.Text = "Výrobní čísla a šarže";
			// 
			// ChkExpeditionPohodaReadSerialNumbersFromPohoda
			// 
			this.ChkExpeditionPohodaReadSerialNumbersFromPohoda.AutoSize = true;
			this.ChkExpeditionPohodaReadSerialNumbersFromPohoda.Enabled = false;
			this.ChkExpeditionPohodaReadSerialNumbersFromPohoda.Location = new System.Drawing.Point(4, 45);
			this.ChkExpeditionPohodaReadSerialNumbersFromPohoda.Name = "ChkExpeditionPohodaReadSerialNumbersFromPohoda";
			this.ChkExpeditionPohodaReadSerialNumbersFromPohoda.Size = new System.Drawing.Size(269, 17);
			this.ChkExpeditionPohodaReadSerialNumbersFromPohoda.TabIndex = 53;
			this.ChkExpeditionPohodaReadSerialNumbersFromPohoda.Text = "Načítat výr. čísla a šarže z agendy Evidenční čísla";
			this.toolTip1.SetToolTip(this.ChkExpeditionPohodaReadSerialNumbersFromPohoda, resources.GetString("ChkExpeditionPohodaReadSerialNumbersFromPohoda.ToolTip"));
			this.ChkExpeditionPohodaReadSerialNumbersFromPohoda.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionPohodaWriteSerialNumbersBack
			// 
			this.ChkExpeditionPohodaWriteSerialNumbersBack.AutoSize = true;
			this.ChkExpeditionPohodaWriteSerialNumbersBack.Enabled = false;
			this.ChkExpeditionPohodaWriteSerialNumbersBack.Location = new System.Drawing.Point(162, 20);
			this.ChkExpeditionPohodaWriteSerialNumbersBack.Name = "ChkExpeditionPohodaWriteSerialNumbersBack";
			this.ChkExpeditionPohodaWriteSerialNumbersBack.Size = new System.Drawing.Size(262, 17);
			this.ChkExpeditionPohodaWriteSerialNumbersBack.TabIndex = 52;
			this.ChkExpeditionPohodaWriteSerialNumbersBack.Text = "Ukládat expedovaná výr. čísla a šarže do Pohody";
			this.toolTip1.SetToolTip(this.ChkExpeditionPohodaWriteSerialNumbersBack, resources.GetString("ChkExpeditionPohodaWriteSerialNumbersBack.ToolTip"));
			this.ChkExpeditionPohodaWriteSerialNumbersBack.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionPohodaUseSerialNumbers
			// 
			this.ChkExpeditionPohodaUseSerialNumbers.AutoSize = true;
			this.ChkExpeditionPohodaUseSerialNumbers.Location = new System.Drawing.Point(4, 20);
			this.ChkExpeditionPohodaUseSerialNumbers.Name = "ChkExpeditionPohodaUseSerialNumbers";
			this.ChkExpeditionPohodaUseSerialNumbers.Size = new System.Drawing.Size(152, 17);
			this.ChkExpeditionPohodaUseSerialNumbers.TabIndex = 51;
			this.ChkExpeditionPohodaUseSerialNumbers.Text = "Používat výr. čísla a šarže";
			this.toolTip1.SetToolTip(this.ChkExpeditionPohodaUseSerialNumbers, "Zaškrtněte, pokud chcete v expedici používat výrobní čísla a šarže.");
			this.ChkExpeditionPohodaUseSerialNumbers.UseVisualStyleBackColor = true;
			this.ChkExpeditionPohodaUseSerialNumbers.CheckedChanged += new System.EventHandler(this.ChkExpeditionPohodaUseSerialNumbers_CheckedChanged);
			// 
			// groupBox19
			// 
			this.groupBox19.Controls.Add(this.ChkExpeditionNekontrolovanePolozkySubstringy);
			this.groupBox19.Controls.Add(this.BtnExpeditionItemClear);
			this.groupBox19.Controls.Add(this.BtnExpeditionItemDelete);
			this.groupBox19.Controls.Add(this.BtnExpeditionItemAdd);
			this.groupBox19.Controls.Add(this.TxtExpeditionItemAdd);
			this.groupBox19.Controls.Add(this.LstExpeditionItemsWithoutCOntrol);
			this.groupBox19.Location = new System.Drawing.Point(436, 3);
			this.groupBox19.Name = "groupBox19";
			this.groupBox19.Size = new System.Drawing.Size(516, 189);
			this.groupBox19.TabIndex = 48;
			this.groupBox19.TabStop = false;
			this.groupBox19.Text = "Kódy nebo názvy položek, které se nemusí při expedici kontrolovat (např. doprava," +
				" platba, služby atd.):";
			// 
			// ChkExpeditionNekontrolovanePolozkySubstringy
			// 
			this.ChkExpeditionNekontrolovanePolozkySubstringy.AutoSize = true;
			this.ChkExpeditionNekontrolovanePolozkySubstringy.Location = new System.Drawing.Point(15, 168);
			this.ChkExpeditionNekontrolovanePolozkySubstringy.Name = "ChkExpeditionNekontrolovanePolozkySubstringy";
			this.ChkExpeditionNekontrolovanePolozkySubstringy.Size = new System.Drawing.Size(365, 17);
			this.ChkExpeditionNekontrolovanePolozkySubstringy.TabIndex = 55;
			this.ChkExpeditionNekontrolovanePolozkySubstringy.Text = "Zohlednit i položky, jejichž název nebo kód zčásti obsahuje zadaný text.";
			this.toolTip1.SetToolTip(this.ChkExpeditionNekontrolovanePolozkySubstringy, resources.GetString("ChkExpeditionNekontrolovanePolozkySubstringy.ToolTip"));
			this.ChkExpeditionNekontrolovanePolozkySubstringy.UseVisualStyleBackColor = true;
			// 
			// BtnExpeditionItemClear
			// 
			this.BtnExpeditionItemClear.Location = new System.Drawing.Point(302, 128);
			this.BtnExpeditionItemClear.Name = "BtnExpeditionItemClear";
			this.BtnExpeditionItemClear.Size = new System.Drawing.Size(208, 23);
			this.BtnExpeditionItemClear.TabIndex = 54;
			this.BtnExpeditionItemClear.Text = "Smazat vše";
			this.toolTip1.SetToolTip(this.BtnExpeditionItemClear, "Smaže celý seznam položek");
			this.BtnExpeditionItemClear.UseVisualStyleBackColor = true;
			this.BtnExpeditionItemClear.Click += new System.EventHandler(this.BtnExpeditionItemClear_Click);
			// 
			// BtnExpeditionItemDelete
			// 
			this.BtnExpeditionItemDelete.Location = new System.Drawing.Point(302, 86);
			this.BtnExpeditionItemDelete.Name = "BtnExpeditionItemDelete";
			this.BtnExpeditionItemDelete.Size = new System.Drawing.Size(208, 23);
			this.BtnExpeditionItemDelete.TabIndex = 53;
			this.BtnExpeditionItemDelete.Text = "Smazat položku";
			this.toolTip1.SetToolTip(this.BtnExpeditionItemDelete, "Smaže vybranou položku v seznamu");
			this.BtnExpeditionItemDelete.UseVisualStyleBackColor = true;
			this.BtnExpeditionItemDelete.Click += new System.EventHandler(this.BtnExpeditionItemDelete_Click);
			// 
			// BtnExpeditionItemAdd
			// 
			this.BtnExpeditionItemAdd.Location = new System.Drawing.Point(302, 47);
			this.BtnExpeditionItemAdd.Name = "BtnExpeditionItemAdd";
			this.BtnExpeditionItemAdd.Size = new System.Drawing.Size(208, 23);
			this.BtnExpeditionItemAdd.TabIndex = 52;
			this.BtnExpeditionItemAdd.Text = "Přidat položku";
			this.toolTip1.SetToolTip(this.BtnExpeditionItemAdd, "Přidá zadanou položku do seznamu");
			this.BtnExpeditionItemAdd.UseVisualStyleBackColor = true;
			this.BtnExpeditionItemAdd.Click += new System.EventHandler(this.BtnExpeditionItemAdd_Click);
			// 
			// TxtExpeditionItemAdd
			// 
			this.TxtExpeditionItemAdd.Location = new System.Drawing.Point(302, 19);
			this.TxtExpeditionItemAdd.Name = "TxtExpeditionItemAdd";
			this.TxtExpeditionItemAdd.Size = new System.Drawing.Size(208, 20);
			this.TxtExpeditionItemAdd.TabIndex = 51;
			this.toolTip1.SetToolTip(this.TxtExpeditionItemAdd, "Název nebo kód položky, kterou nechcete kontrolovat");
			this.TxtExpeditionItemAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtExpeditionItemAdd_KeyDown);
			// 
			// LstExpeditionItemsWithoutCOntrol
			// 
			this.LstExpeditionItemsWithoutCOntrol.FormattingEnabled = true;
			this.LstExpeditionItemsWithoutCOntrol.Location = new System.Drawing.Point(16, 17);
			this.LstExpeditionItemsWithoutCOntrol.Name = "LstExpeditionItemsWithoutCOntrol";
			this.LstExpeditionItemsWithoutCOntrol.Size = new System.Drawing.Size(280, 147);
			this.LstExpeditionItemsWithoutCOntrol.TabIndex = 50;
			// 
			// ChkOpenExpeditionFormAfterRecordLoad
			// 
			this.ChkOpenExpeditionFormAfterRecordLoad.AutoSize = true;
			this.ChkOpenExpeditionFormAfterRecordLoad.Location = new System.Drawing.Point(6, 66);
			this.ChkOpenExpeditionFormAfterRecordLoad.Name = "ChkOpenExpeditionFormAfterRecordLoad";
			this.ChkOpenExpeditionFormAfterRecordLoad.Size = new System.Drawing.Size(362, 17);
			this.ChkOpenExpeditionFormAfterRecordLoad.TabIndex = 4;
			this.ChkOpenExpeditionFormAfterRecordLoad.Text = "Otevřít okno pro kontrolu expedice ihned po načtení dokladu čtečkou.";
			this.toolTip1.SetToolTip(this.ChkOpenExpeditionFormAfterRecordLoad, "Zaškrtněte, pokud chcete okno pro kontrolu expedice otevřít hned poté, co čtečkou" +
					" najdete doklad v tabulce nebo ho čtečkou načtete z Pohody.");
			this.ChkOpenExpeditionFormAfterRecordLoad.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionRequireExpeditionCheckBeforePrintLabel
			// 
			this.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.AutoSize = true;
			this.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.Location = new System.Drawing.Point(6, 39);
			this.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.Name = "ChkExpeditionRequireExpeditionCheckBeforePrintLabel";
			this.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.Size = new System.Drawing.Size(278, 17);
			this.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.TabIndex = 3;
			this.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.Text = "Vyžadovat kontrolu expedice před vytvořením štítku.";
			this.toolTip1.SetToolTip(this.ChkExpeditionRequireExpeditionCheckBeforePrintLabel, "Zaškrtněte, pokud chcete, aby před vytvořením štítku MUSELA být úspěšně ukončena" +
					" kontrola expedice.");
			this.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.UseVisualStyleBackColor = true;
			// 
			// ChkExpeditionUseSerialScanner
			// 
			this.ChkExpeditionUseSerialScanner.AutoSize = true;
			this.ChkExpeditionUseSerialScanner.Location = new System.Drawing.Point(6, 3);
			this.ChkExpeditionUseSerialScanner.Name = "ChkExpeditionUseSerialScanner";
			this.ChkExpeditionUseSerialScanner.Size = new System.Drawing.Size(402, 30);
			this.ChkExpeditionUseSerialScanner.TabIndex = 1;
			this.ChkExpeditionUseSerialScanner.Text = "Pro kontrolu položek používám sériovou čtečku. \r\nParametry čtečky nastavíte v sekc" +
				"i Nastavení/Ostatní/Čtečka čárových kódů.";
			this.toolTip1.SetToolTip(this.ChkExpeditionUseSerialScanner, "Zaškrtněte, pokud pro kontrolu expedice budete používat sériovou čtečku čárových k" +
					"ódů. ");
			this.ChkExpeditionUseSerialScanner.UseVisualStyleBackColor = true;
			// 
			// ChkUseExpedition
			// 
			this.ChkUseExpedition.AutoSize = true;
			this.ChkUseExpedition.Location = new System.Drawing.Point(12, 19);
			this.ChkUseExpedition.Name = "ChkUseExpedition";
			this.ChkUseExpedition.Size = new System.Drawing.Size(206, 17);
			this.ChkUseExpedition.TabIndex = 0;
			this.ChkUseExpedition.Text = "Chci kontrolovat zásilky před expedicí";
			this.ChkUseExpedition.UseVisualStyleBackColor = true;
			this.ChkUseExpedition.CheckedChanged += new System.EventHandler(this.ChkUseExpedition_CheckedChanged);
			// 
			// tabPage17
			// 
			this.tabPage17.Controls.Add(this.groupBox60);
			this.tabPage17.Controls.Add(this.groupBox43);
			this.tabPage17.Controls.Add(this.groupBox38);
			this.tabPage17.Controls.Add(this.groupBox34);
			this.tabPage17.Controls.Add(this.groupBox31);
			this.tabPage17.Controls.Add(this.groupBox29);
			this.tabPage17.Controls.Add(this.groupBox17);
			this.tabPage17.Location = new System.Drawing.Point(4, 22);
			this.tabPage17.Name = "tabPage17";
			this.tabPage17.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage17.Size = new System.Drawing.Size(982, 603);
			this.tabPage17.TabIndex = 13;
			this.tabPage17.Text = "Různé";
			this.tabPage17.UseVisualStyleBackColor = true;
			// 
			// groupBox60
			// 
			this.groupBox60.Controls.Add(this.ChkAvoidDuplicity);
			this.groupBox60.Controls.Add(this.ChkOthersMoveToLastRow);
			this.groupBox60.Location = new System.Drawing.Point(3, 545);
			this.groupBox60.Name = "groupBox60";
			this.groupBox60.Size = new System.Drawing.Size(971, 52);
			this.groupBox60.TabIndex = 69;
			this.groupBox60.TabStop = false;
			this.groupBox60.Text = "Ostatní";
			// 
			// ChkAvoidDuplicity
			// 
			this.ChkAvoidDuplicity.AutoSize = true;
			this.ChkAvoidDuplicity.Location = new System.Drawing.Point(426, 19);
			this.ChkAvoidDuplicity.Name = "ChkAvoidDuplicity";
			this.ChkAvoidDuplicity.Size = new System.Drawing.Size(238, 17);
			this.ChkAvoidDuplicity.TabIndex = 61;
			this.ChkAvoidDuplicity.Text = "Hlídat duplicitní štítky nad stejným dokladem";
			this.toolTip1.SetToolTip(this.ChkAvoidDuplicity, "Pokud zaškrtnete, tak nebude možné k jednomu konkrétnímu dokladu vytvořit více št" +
					"ítků víckrát za sebou.");
			this.ChkAvoidDuplicity.UseVisualStyleBackColor = true;
			// 
			// ChkOthersMoveToLastRow
			// 
			this.ChkOthersMoveToLastRow.AutoSize = true;
			this.ChkOthersMoveToLastRow.Location = new System.Drawing.Point(6, 19);
			this.ChkOthersMoveToLastRow.Name = "ChkOthersMoveToLastRow";
			this.ChkOthersMoveToLastRow.Size = new System.Drawing.Size(399, 17);
			this.ChkOthersMoveToLastRow.TabIndex = 60;
			this.ChkOthersMoveToLastRow.Text = "Při hromadném načtení dat do tabulky se přesunout na poslední řádek tabulky";
			this.ChkOthersMoveToLastRow.UseVisualStyleBackColor = true;
			// 
			// groupBox43
			// 
			this.groupBox43.Controls.Add(this.BtnBBStopSelectProgram);
			this.groupBox43.Controls.Add(this.BtnBBStartSelectProgram);
			this.groupBox43.Controls.Add(this.label273);
			this.groupBox43.Controls.Add(this.TxtBBStopRunProgram);
			this.groupBox43.Controls.Add(this.label272);
			this.groupBox43.Controls.Add(this.TxtBBStartRunProgram);
			this.groupBox43.Location = new System.Drawing.Point(6, 469);
			this.groupBox43.Name = "groupBox43";
			this.groupBox43.Size = new System.Drawing.Size(971, 69);
			this.groupBox43.TabIndex = 50;
			this.groupBox43.TabStop = false;
			this.groupBox43.Text = "Spouštění externích programů";
			// 
			// BtnBBStopSelectProgram
			// 
			this.BtnBBStopSelectProgram.Location = new System.Drawing.Point(678, 39);
			this.BtnBBStopSelectProgram.Name = "BtnBBStopSelectProgram";
			this.BtnBBStopSelectProgram.Size = new System.Drawing.Size(108, 23);
			this.BtnBBStopSelectProgram.TabIndex = 68;
			this.BtnBBStopSelectProgram.Text = "Vyber program";
			this.BtnBBStopSelectProgram.UseVisualStyleBackColor = true;
			this.BtnBBStopSelectProgram.Click += new System.EventHandler(this.BtnBBStopSelectProgram_Click);
			// 
			// BtnBBStartSelectProgram
			// 
			this.BtnBBStartSelectProgram.Location = new System.Drawing.Point(678, 15);
			this.BtnBBStartSelectProgram.Name = "BtnBBStartSelectProgram";
			this.BtnBBStartSelectProgram.Size = new System.Drawing.Size(108, 23);
			this.BtnBBStartSelectProgram.TabIndex = 67;
			this.BtnBBStartSelectProgram.Text = "Vyber program";
			this.BtnBBStartSelectProgram.UseVisualStyleBackColor = true;
			this.BtnBBStartSelectProgram.Click += new System.EventHandler(this.BtnBBStartSelectProgram_Click);
			// 
			// label273
			// 
			this.label273.AutoSize = true;
			this.label273.Location = new System.Drawing.Point(8, 44);
			this.label273.Name = "label273";
			this.label273.Size = new System.Drawing.Size(350, 13);
			this.label273.TabIndex = 65;
			this.label273.Text = "Po ukončení elriviou nebo před změnou profilu spustit tento program:";
			// 
			// TxtBBStopRunProgram
			// 
			this.TxtBBStopRunProgram.Location = new System.Drawing.Point(360, 41);
			this.TxtBBStopRunProgram.Name = "TxtBBStopRunProgram";
			this.TxtBBStopRunProgram.Size = new System.Drawing.Size(311, 20);
			this.TxtBBStopRunProgram.TabIndex = 66;
			// 
			// label272
			// 
			this.label272.AutoSize = true;
			this.label272.Location = new System.Drawing.Point(8, 20);
			this.label272.Name = "label272";
			this.label272.Size = new System.Drawing.Size(329, 13);
			this.label272.TabIndex = 63;
			this.label272.Text = "Po spuštění elriviou nebo po změně profilu spustit tento program:";
			// 
			// TxtBBStartRunProgram
			// 
			this.TxtBBStartRunProgram.Location = new System.Drawing.Point(360, 17);
			this.TxtBBStartRunProgram.Name = "TxtBBStartRunProgram";
			this.TxtBBStartRunProgram.Size = new System.Drawing.Size(311, 20);
			this.TxtBBStartRunProgram.TabIndex = 64;
			// 
			// groupBox38
			// 
			this.groupBox38.Controls.Add(this.ChkNetworkSecurity);
			this.groupBox38.Location = new System.Drawing.Point(6, 397);
			this.groupBox38.Name = "groupBox38";
			this.groupBox38.Size = new System.Drawing.Size(970, 59);
			this.groupBox38.TabIndex = 49;
			this.groupBox38.TabStop = false;
			this.groupBox38.Text = "Síťový provoz";
			// 
			// ChkNetworkSecurity
			// 
			this.ChkNetworkSecurity.AutoSize = true;
			this.ChkNetworkSecurity.Location = new System.Drawing.Point(12, 20);
			this.ChkNetworkSecurity.Name = "ChkNetworkSecurity";
			this.ChkNetworkSecurity.Size = new System.Drawing.Size(876, 30);
			this.ChkNetworkSecurity.TabIndex = 1;
			this.ChkNetworkSecurity.Text = resources.GetString("ChkNetworkSecurity.Text");
			this.ChkNetworkSecurity.UseVisualStyleBackColor = true;
			// 
			// groupBox34
			// 
			this.groupBox34.Controls.Add(this.label284);
			this.groupBox34.Controls.Add(this.label224);
			this.groupBox34.Controls.Add(this.PanelPohodaFaZObj);
			this.groupBox34.Controls.Add(this.ChkPohodaFaZObj);
			this.groupBox34.Location = new System.Drawing.Point(6, 212);
			this.groupBox34.Name = "groupBox34";
			this.groupBox34.Size = new System.Drawing.Size(970, 179);
			this.groupBox34.TabIndex = 49;
			this.groupBox34.TabStop = false;
			this.groupBox34.Text = "Vytváření vydaných faktur z přijatých objednávek v Pohodě";
			// 
			// label284
			// 
			this.label284.AutoSize = true;
			this.label284.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label284.Location = new System.Drawing.Point(7, 36);
			this.label284.Name = "label284";
			this.label284.Size = new System.Drawing.Size(897, 13);
			this.label284.TabIndex = 59;
			this.label284.Text = "Elrivio pouze vytvoří vydanou fakturu z přijaté objednávky, neřeší odpočet plate" +
				"b atd. Na vyžádání je možné naprogramovat odpočet zálohových faktur.";
			// 
			// label224
			// 
			this.label224.AutoSize = true;
			this.label224.Location = new System.Drawing.Point(8, 18);
			this.label224.Name = "label224";
			this.label224.Size = new System.Drawing.Size(712, 13);
			this.label224.TabIndex = 58;
			this.label224.Text = "Pokud používáte Pohodu, expedujete z objednávek a chcete po odeslání dat dopravci" +
				" vygenerovat v Pohodě vydanou fakturu z přijaté objednávky.";
			// 
			// PanelPohodaFaZObj
			// 
			this.PanelPohodaFaZObj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelPohodaFaZObj.Controls.Add(this.ChkPohodaFaZObjSetDUZPFromDateObj);
			this.PanelPohodaFaZObj.Controls.Add(this.ChkPohodaFaZObjMakeVSFromCisloObj);
			this.PanelPohodaFaZObj.Controls.Add(this.ChkPohodaFaZObjMakeVSFromNumberOrder);
			this.PanelPohodaFaZObj.Controls.Add(this.label223);
			this.PanelPohodaFaZObj.Controls.Add(this.TxtPohodaFaZObjFaText);
			this.PanelPohodaFaZObj.Controls.Add(this.ChkPohodaFaZObjMailFaktury);
			this.PanelPohodaFaZObj.Controls.Add(this.ChkPohodaFaZObjTiskFaktury);
			this.PanelPohodaFaZObj.Controls.Add(this.label221);
			this.PanelPohodaFaZObj.Controls.Add(this.TxtPohodaFaZObjDefaultCleneniDPH);
			this.PanelPohodaFaZObj.Controls.Add(this.label220);
			this.PanelPohodaFaZObj.Controls.Add(this.TxtPohodaFaZObjDefaultPredkontace);
			this.PanelPohodaFaZObj.Location = new System.Drawing.Point(9, 77);
			this.PanelPohodaFaZObj.Name = "PanelPohodaFaZObj";
			this.PanelPohodaFaZObj.Size = new System.Drawing.Size(955, 96);
			this.PanelPohodaFaZObj.TabIndex = 57;
			// 
			// ChkPohodaFaZObjSetDUZPFromDateObj
			// 
			this.ChkPohodaFaZObjSetDUZPFromDateObj.AutoSize = true;
			this.ChkPohodaFaZObjSetDUZPFromDateObj.Location = new System.Drawing.Point(413, 74);
			this.ChkPohodaFaZObjSetDUZPFromDateObj.Name = "ChkPohodaFaZObjSetDUZPFromDateObj";
			this.ChkPohodaFaZObjSetDUZPFromDateObj.Size = new System.Drawing.Size(338, 17);
			this.ChkPohodaFaZObjSetDUZPFromDateObj.TabIndex = 65;
			this.ChkPohodaFaZObjSetDUZPFromDateObj.Text = "Jako datum UZP na faktuře nastavit datum vystavení objednávky";
			this.toolTip1.SetToolTip(this.ChkPohodaFaZObjSetDUZPFromDateObj, "Zaškrtněte, pokud chcete jako datum uskutečněného zdanitelného plnění na faktuře" +
					" nastavit datum vystavení přijaté objednávky v Pohodě.");
			this.ChkPohodaFaZObjSetDUZPFromDateObj.UseVisualStyleBackColor = true;
			// 
			// ChkPohodaFaZObjMakeVSFromCisloObj
			// 
			this.ChkPohodaFaZObjMakeVSFromCisloObj.AutoSize = true;
			this.ChkPohodaFaZObjMakeVSFromCisloObj.Location = new System.Drawing.Point(413, 51);
			this.ChkPohodaFaZObjMakeVSFromCisloObj.Name = "ChkPohodaFaZObjMakeVSFromCisloObj";
		}
	}
}
