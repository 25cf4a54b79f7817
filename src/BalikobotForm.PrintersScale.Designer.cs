/*
 * Lays out settings controls for profiles, printers, invoices, scanner and scale.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalneZo
{
	public partial class BalikobotForm : Form
	{

		/// <summary>
		/// Longer captions and tooltips come from the form's resource file.
		/// </summary>
		private void InitializeComponentPart7( )
		{
			ComponentResourceManager resources  = new System.ComponentModel.ComponentResourceManager( typeof( BalikobotForm ) );
			this.BtnReadSettings.Size = new System.Drawing.Size( 139, 23 );
			this.BtnReadSettings.TabIndex = 20;
			this.BtnReadSettings.Text = "Načíst profil";
			this.toolTip1.SetToolTip( this.BtnReadSettings, "Načte uložené nastavení pro vybraný profil a vyplní ho do položek v nastavení" );
			this.BtnReadSettings.UseVisualStyleBackColor = true;
			this.BtnReadSettings.Click += new System.EventHandler( this.BtnReadSettings_Click );
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point( 4 , 189 );
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size( 193 , 13 );
			this.label54.TabIndex = 19;
			this.label54.Text = "Seznam uložených nastavení (profilů):  ";
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point( 9 , 9 );
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size( 436 , 39 );
			this.label52.TabIndex = 17;
			this.label52.Text = resources.GetString( "label52.Text" );
			// 
			// TxtDefaultSettingsName
			// 
			this.TxtDefaultSettingsName.BackColor = System.Drawing.SystemColors.Window;
			this.TxtDefaultSettingsName.Enabled = false;
			this.TxtDefaultSettingsName.Location = new System.Drawing.Point( 271 , 345 );
			this.TxtDefaultSettingsName.Name = "TxtDefaultSettingsName";
			this.TxtDefaultSettingsName.ReadOnly = true;
			this.TxtDefaultSettingsName.Size = new System.Drawing.Size( 139 , 20 );
			this.TxtDefaultSettingsName.TabIndex = 16;
			this.toolTip1.SetToolTip( this.TxtDefaultSettingsName , "Název výchozího filtru" );
			// 
			// BtnSetDefaultSettitngs
			// 
			this.BtnSetDefaultSettitngs.Location = new System.Drawing.Point( 271 , 318 );
			this.BtnSetDefaultSettitngs.Name = "BtnSetDefaultSettitngs";
			this.BtnSetDefaultSettitngs.Size = new System.Drawing.Size( 139 , 23 );
			this.BtnSetDefaultSettitngs.TabIndex = 15;
			this.BtnSetDefaultSettitngs.Text = "Nastavit výchozí profil: ";
			this.toolTip1.SetToolTip( this.BtnSetDefaultSettitngs , "Nastaví vybraný profil jako výchozí. Výchozí profil se použije automaticky při každém spuštění programu." );
			this.BtnSetDefaultSettitngs.UseVisualStyleBackColor = true;
			this.BtnSetDefaultSettitngs.Click += new System.EventHandler( this.BtnSetDefaultSettitngs_Click );
			// 
			// BtnDeleteSettings
			// 
			this.BtnDeleteSettings.Location = new System.Drawing.Point( 271 , 275 );
			this.BtnDeleteSettings.Name = "BtnDeleteSettings";
			this.BtnDeleteSettings.Size = new System.Drawing.Size( 139 , 23 );
			this.BtnDeleteSettings.TabIndex = 13;
			this.BtnDeleteSettings.Text = "Smazat profil";
			this.toolTip1.SetToolTip( this.BtnDeleteSettings , "Smaže vybrané uložené nastavení" );
			this.BtnDeleteSettings.UseVisualStyleBackColor = true;
			this.BtnDeleteSettings.Click += new System.EventHandler( this.BtnDeleteSettings_Click );
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point( 4 , 140 );
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size( 224 , 13 );
			this.label51.TabIndex = 12;
			this.label51.Text = "Uložit aktuální nastavení (profil) pod názvem: ";
			// 
			// BtnSaveSettings
			// 
			this.BtnSaveSettings.Location = new System.Drawing.Point( 271 , 154 );
			this.BtnSaveSettings.Name = "BtnSaveSettings";
			this.BtnSaveSettings.Size = new System.Drawing.Size( 139 , 23 );
			this.BtnSaveSettings.TabIndex = 11;
			this.BtnSaveSettings.Text = "Uložit profil";
			this.toolTip1.SetToolTip( this.BtnSaveSettings , "Uloží aktuální nastavení pod novým názvem profilu nebo aktualizuje existující profil" );
			this.BtnSaveSettings.UseVisualStyleBackColor = true;
			this.BtnSaveSettings.Click += new System.EventHandler( this.BtnSaveSettings_Click );
			// 
			// txtSettingsName
			// 
			this.txtSettingsName.Location = new System.Drawing.Point( 7 , 156 );
			this.txtSettingsName.Name = "txtSettingsName";
			this.txtSettingsName.Size = new System.Drawing.Size( 234 , 20 );
			this.txtSettingsName.TabIndex = 10;
			this.toolTip1.SetToolTip( this.txtSettingsName , "Zadejte název profilu, pod kterým chcete uložit aktuální nastavení" );
			// 
			// lstSettingList
			// 
			this.lstSettingList.FormattingEnabled = true;
			this.lstSettingList.Location = new System.Drawing.Point( 7 , 205 );
			this.lstSettingList.Name = "lstSettingList";
			this.lstSettingList.Size = new System.Drawing.Size( 234 , 160 );
			this.lstSettingList.Sorted = true;
			this.lstSettingList.TabIndex = 9;
			this.lstSettingList.SelectedIndexChanged += new System.EventHandler( this.lstSettingList_SelectedIndexChanged );
			// 
			// tabPage11
			// 
			this.tabPage11.Controls.Add( this.groupBox46 );
			this.tabPage11.Controls.Add( this.GrpPrintPrimaryDocumentFromPohoda );
			this.tabPage11.Controls.Add( this.groupBox10 );
			this.tabPage11.Controls.Add( this.groupBox9 );
			this.tabPage11.Location = new System.Drawing.Point( 4 , 22 );
			this.tabPage11.Name = "tabPage11";
			this.tabPage11.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPage11.Size = new System.Drawing.Size( 982 , 603 );
			this.tabPage11.TabIndex = 7;
			this.tabPage11.Text = "Tiskárny";
			this.tabPage11.UseVisualStyleBackColor = true;
			// 
			// groupBox46
			// 
			this.groupBox46.Controls.Add( this.label107 );
			this.groupBox46.Controls.Add( this.ChkPrintLabelsUncheckRowsAfterLabelsPrinted );
			this.groupBox46.Controls.Add( this.ChkFilterPrintedLabels );
			this.groupBox46.Location = new System.Drawing.Point( 7 , 271 );
			this.groupBox46.Name = "groupBox46";
			this.groupBox46.Size = new System.Drawing.Size( 478 , 95 );
			this.groupBox46.TabIndex = 6;
			this.groupBox46.TabStop = false;
			this.groupBox46.Text = "Ostatní nastavení";
			// 
			// label107
			// 
			this.label107.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Italic , System.Drawing.GraphicsUnit.Point , ( (byte)( 238 ) ) );
			this.label107.Location = new System.Drawing.Point( 7 , 62 );
			this.label107.Name = "label107";
			this.label107.Size = new System.Drawing.Size( 463 , 36 );
			this.label107.TabIndex = 7;
			this.label107.Text = "Pokud zaškrtnene, tak se po tisku štítků automaticky odoznačí (odškrtnou) souvisej" +
				"í řádky (zásilky) v hlavní tabulce.";
			// 
			// ChkPrintLabelsUncheckRowsAfterLabelsPrinted
			// 
			this.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.AutoSize = true;
			this.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Location = new System.Drawing.Point( 9 , 44 );
			this.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Name = "ChkPrintLabelsUncheckRowsAfterLabelsPrinted";
			this.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Size = new System.Drawing.Size( 233 , 17 );
			this.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.TabIndex = 6;
			this.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Text = "Odoznačit (odškrtnout) řádky po tisku štítků";
			this.ChkPrintLabelsUncheckRowsAfterLabelsPrinted.UseVisualStyleBackColor = true;
			// 
			// ChkFilterPrintedLabels
			// 
			this.ChkFilterPrintedLabels.AutoSize = true;
			this.ChkFilterPrintedLabels.Location = new System.Drawing.Point( 9 , 17 );
			this.ChkFilterPrintedLabels.Name = "ChkFilterPrintedLabels";
			this.ChkFilterPrintedLabels.Size = new System.Drawing.Size( 273 , 17 );
			this.ChkFilterPrintedLabels.TabIndex = 11;
			this.ChkFilterPrintedLabels.Text = "Zapnout možnost filtrování podle vytisknutých štítků";
			this.toolTip1.SetToolTip( this.ChkFilterPrintedLabels , "Tato volba zapne možnost filtrování podle vytisknutých/nevytisknutých štítků nad h" +
				"lavní tabulkou." );
			this.ChkFilterPrintedLabels.UseVisualStyleBackColor = true;
			this.ChkFilterPrintedLabels.CheckedChanged += new System.EventHandler( this.ChkFilterPrintedLabels_CheckedChanged );
			// 
			// GrpPrintPrimaryDocumentFromPohoda
			// 
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.ChkIncludePDFInvoiceAsBase64 );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.GrpDirForPDFInvoices );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.ChkPohodaInvoicePrintDD );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.ChkIncludeISDOCInvoiceInMail );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.ChkIncludePDFInvoiceInMail );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.label67 );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.label66 );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.TxtVydejkyReportId );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.label65 );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.TxtOrdersReportId );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.label64 );
			this.GrpPrintPrimaryDocumentFromPohoda.Controls.Add( this.TxtInvoicesReportId );
			this.GrpPrintPrimaryDocumentFromPohoda.Location = new System.Drawing.Point( 6 , 386 );
			this.GrpPrintPrimaryDocumentFromPohoda.Name = "GrpPrintPrimaryDocumentFromPohoda";
			this.GrpPrintPrimaryDocumentFromPohoda.Size = new System.Drawing.Size( 936 , 211 );
			this.GrpPrintPrimaryDocumentFromPohoda.TabIndex = 5;
			this.GrpPrintPrimaryDocumentFromPohoda.TabStop = false;
			this.GrpPrintPrimaryDocumentFromPohoda.Text = "Tisk primárních dokladů z Pohody";
			// 
			// ChkIncludePDFInvoiceAsBase64
			// 
			this.ChkIncludePDFInvoiceAsBase64.AutoSize = true;
			this.ChkIncludePDFInvoiceAsBase64.Location = new System.Drawing.Point( 10 , 115 );
			this.ChkIncludePDFInvoiceAsBase64.Name = "ChkIncludePDFInvoiceAsBase64";
			this.ChkIncludePDFInvoiceAsBase64.Size = new System.Drawing.Size( 229 , 17 );
			this.ChkIncludePDFInvoiceAsBase64.TabIndex = 21;
			this.ChkIncludePDFInvoiceAsBase64.Text = "Chci využít novou variantu pro práci s PDF";
			this.toolTip1.SetToolTip( this.ChkIncludePDFInvoiceAsBase64 , "Toto doporučuji zaškrtnout, pokud máte Pohodu 13700 a vyšší (květen 2024). PDF se" +
				" tím pádem přečte přímo z mServeru a není potřeba žádný sdílený adresář pro PDF " +
				"soubory." );
			this.ChkIncludePDFInvoiceAsBase64.UseVisualStyleBackColor = true;
			this.ChkIncludePDFInvoiceAsBase64.CheckedChanged += new System.EventHandler( this.ChkIncludePDFInvoiceAsBase64_CheckedChanged );
			// 
			// GrpDirForPDFInvoices
			// 
			this.GrpDirForPDFInvoices.Controls.Add( this.TxtDirForPDFInvoices );
			this.GrpDirForPDFInvoices.Controls.Add( this.BtnSelectDirForPDFInvoices );
			this.GrpDirForPDFInvoices.Location = new System.Drawing.Point( 6 , 137 );
			this.GrpDirForPDFInvoices.Name = "GrpDirForPDFInvoices";
			this.GrpDirForPDFInvoices.Size = new System.Drawing.Size( 431 , 46 );
			this.GrpDirForPDFInvoices.TabIndex = 20;
			this.GrpDirForPDFInvoices.TabStop = false;
			this.GrpDirForPDFInvoices.Text = "Cesta k adresáři s PDF doklady:";
			// 
			// TxtDirForPDFInvoices
			// 
			this.TxtDirForPDFInvoices.Location = new System.Drawing.Point( 6 , 19 );
			this.TxtDirForPDFInvoices.Name = "TxtDirForPDFInvoices";
			this.TxtDirForPDFInvoices.Size = new System.Drawing.Size( 306 , 20 );
			this.TxtDirForPDFInvoices.TabIndex = 16;
			this.TxtDirForPDFInvoices.TabStop = false;
			// 
			// BtnSelectDirForPDFInvoices
			// 
			this.BtnSelectDirForPDFInvoices.Location = new System.Drawing.Point( 321 , 17 );
			this.BtnSelectDirForPDFInvoices.Name = "BtnSelectDirForPDFInvoices";
			this.BtnSelectDirForPDFInvoices.Size = new System.Drawing.Size( 102 , 23 );
			this.BtnSelectDirForPDFInvoices.TabIndex = 17;
			this.BtnSelectDirForPDFInvoices.Text = "Vybrat adresář";
			this.toolTip1.SetToolTip( this.BtnSelectDirForPDFInvoices , "Vyberte adresář, do kterého bude Pohoda ukládat PDF soubory s fakturami. \r\nDo adr" +
				"esáře musí mít přístup Pohoda i Balíkobot.\r\n" );
			this.BtnSelectDirForPDFInvoices.UseVisualStyleBackColor = true;
			this.BtnSelectDirForPDFInvoices.Click += new System.EventHandler( this.BtnSelectDirForPDFInvoices_Click );
			// 
			// ChkPohodaInvoicePrintDD
			// 
			this.ChkPohodaInvoicePrintDD.AutoSize = true;
			this.ChkPohodaInvoicePrintDD.Location = new System.Drawing.Point( 249 , 189 );
			this.ChkPohodaInvoicePrintDD.Name = "ChkPohodaInvoicePrintDD";
			this.ChkPohodaInvoicePrintDD.Size = new System.Drawing.Size( 270 , 17 );
			this.ChkPohodaInvoicePrintDD.TabIndex = 19;
			this.ChkPohodaInvoicePrintDD.Text = "U cizojazyčných faktur zaškrtnout \"Daňový doklad\"";
			this.toolTip1.SetToolTip( this.ChkPohodaInvoicePrintDD , "Do e-mailu můžete přiložit také fakturu ve formátu ISDOC. Toto funguje od Pohody " +
				"12700 a vyšší." );
			this.ChkPohodaInvoicePrintDD.UseVisualStyleBackColor = true;
			this.ChkPohodaInvoicePrintDD.Visible = false;
			// 
			// ChkIncludeISDOCInvoiceInMail
			// 
			this.ChkIncludeISDOCInvoiceInMail.AutoSize = true;
			this.ChkIncludeISDOCInvoiceInMail.Location = new System.Drawing.Point( 11 , 191 );
			this.ChkIncludeISDOCInvoiceInMail.Name = "ChkIncludeISDOCInvoiceInMail";
			this.ChkIncludeISDOCInvoiceInMail.Size = new System.Drawing.Size( 213 , 17 );
			this.ChkIncludeISDOCInvoiceInMail.TabIndex = 18;
			this.ChkIncludeISDOCInvoiceInMail.Text = "Přiložit do e-mailu také fakturu v ISDOC";
			this.toolTip1.SetToolTip( this.ChkIncludeISDOCInvoiceInMail , "Do e-mailu můžete přiložit také fakturu ve formátu ISDOC. Toto funguje od Pohody " +
				"12700 a vyšší." );
			this.ChkIncludeISDOCInvoiceInMail.UseVisualStyleBackColor = true;
			// 
			// ChkIncludePDFInvoiceInMail
			// 
			this.ChkIncludePDFInvoiceInMail.AutoSize = true;
			this.ChkIncludePDFInvoiceInMail.Location = new System.Drawing.Point( 10 , 93 );
			this.ChkIncludePDFInvoiceInMail.Name = "ChkIncludePDFInvoiceInMail";
			this.ChkIncludePDFInvoiceInMail.Size = new System.Drawing.Size( 301 , 17 );
			this.ChkIncludePDFInvoiceInMail.TabIndex = 10;
			this.ChkIncludePDFInvoiceInMail.Text = "Při odeslání dat přiložit do e-mailu fakturu z Pohody v PDF";
			this.toolTip1.SetToolTip( this.ChkIncludePDFInvoiceInMail , "Pokud expedujete z faktur, tak se do informačního e-mailu s číslem zásilky přilož" +
				"í faktura v PDF.\r\nPokud expedujete z výdejek, tak se do informačního e-mailu s čí" +
				"slem zásilky přiloží výdejka v PDF." );
			this.ChkIncludePDFInvoiceInMail.UseVisualStyleBackColor = true;
			this.ChkIncludePDFInvoiceInMail.CheckedChanged += new System.EventHandler( this.ChkIncludePDFInvoiceInMail_CheckedChanged );
			// 
			// label67
			// 
			this.label67.Location = new System.Drawing.Point( 10 , 20 );
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size( 888 , 30 );
			this.label67.TabIndex = 9;
			this.label67.Text = resources.GetString( "label67.Text" );
			// 
			// label66
			// 
			this.label66.AutoSize = true;
			this.label66.Location = new System.Drawing.Point( 665 , 63 );
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size( 154 , 13 );
			this.label66.TabIndex = 8;
			this.label66.Text = "ID tiskové sestavy pro výdejky:";
			// 
			// TxtVydejkyReportId
			// 
			this.TxtVydejkyReportId.Location = new System.Drawing.Point( 825 , 61 );
			this.TxtVydejkyReportId.Maximum = new decimal( new int[] {
            100000,
            0,
            0,
            0} );
			this.TxtVydejkyReportId.Name = "TxtVydejkyReportId";
			this.TxtVydejkyReportId.Size = new System.Drawing.Size( 54 , 20 );
			this.TxtVydejkyReportId.TabIndex = 7;
			this.toolTip1.SetToolTip( this.TxtVydejkyReportId , "ID tiskové sestavy pro výdejky z Pohody, která se má použít při tisku.  Hodnotu I" +
				"D naleznete v Pohodě v tiskovém dialogu ve vlastnostech sestavy." );
			// 
			// label65
			// 
			this.label65.AutoSize = true;
			this.label65.Location = new System.Drawing.Point( 331 , 63 );
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size( 205 , 13 );
			this.label65.TabIndex = 6;
			this.label65.Text = "ID tiskové sestavy pro přijaté objednávky:";
			// 
			// TxtOrdersReportId
			// 
			this.TxtOrdersReportId.Location = new System.Drawing.Point( 539 , 61 );
			this.TxtOrdersReportId.Maximum = new decimal( new int[] {
            100000,
            0,
            0,
            0} );
			this.TxtOrdersReportId.Name = "TxtOrdersReportId";
			this.TxtOrdersReportId.Size = new System.Drawing.Size( 57 , 20 );
			this.TxtOrdersReportId.TabIndex = 5;
			this.toolTip1.SetToolTip( this.TxtOrdersReportId , "ID tiskové sestavy pro přijaté objednávky z Pohody, která se má použít při tisku." +
				"  Hodnotu ID naleznete v Pohodě v tiskovém dialogu ve vlastnostech sestavy." );
			// 
			// label64
			// 
			this.label64.AutoSize = true;
			this.label64.Location = new System.Drawing.Point( 7 , 63 );
			this.label64.Name = "label64";
			this.label64.Size = new System.Drawing.Size( 188 , 13 );
			this.label64.TabIndex = 4;
			this.label64.Text = "ID tiskové sestavy pro vydané faktury:";
			// 
			// TxtInvoicesReportId
			// 
			this.TxtInvoicesReportId.Location = new System.Drawing.Point( 197 , 61 );
			this.TxtInvoicesReportId.Maximum = new decimal( new int[] {
            100000,
            0,
            0,
            0} );
			this.TxtInvoicesReportId.Name = "TxtInvoicesReportId";
			this.TxtInvoicesReportId.Size = new System.Drawing.Size( 57 , 20 );
			this.TxtInvoicesReportId.TabIndex = 3;
			this.toolTip1.SetToolTip( this.TxtInvoicesReportId , "ID tiskové sestavy pro vydané faktury z Pohody, která se má použít při tisku.  Ho" +
				"dnotu ID naleznete v Pohodě v tiskovém dialogu ve vlastnostech sestavy." );
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add( this.BtnReadPrintersForProtocols );
			this.groupBox10.Controls.Add( this.label62 );
			this.groupBox10.Controls.Add( this.label63 );
			this.groupBox10.Controls.Add( this.CmbListOfPrintersForProtocols );
			this.groupBox10.Controls.Add( this.ChkPrintProtocolsAutomatically );
			this.groupBox10.Location = new System.Drawing.Point( 509 , 9 );
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size( 451 , 315 );
			this.groupBox10.TabIndex = 4;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Rychlý tisk předávacích protokolů - PRÉMIOVÁ FUNKCE ZA PŘÍPLATEK";
			// 
			// BtnReadPrintersForProtocols
			// 
			this.BtnReadPrintersForProtocols.Location = new System.Drawing.Point( 16 , 156 );
			this.BtnReadPrintersForProtocols.Name = "BtnReadPrintersForProtocols";
			this.BtnReadPrintersForProtocols.Size = new System.Drawing.Size( 418 , 23 );
			this.BtnReadPrintersForProtocols.TabIndex = 4;
			this.BtnReadPrintersForProtocols.Text = "Načíst seznam nainstalovaných tiskáren ve Windows pro tisk protokolů";
			this.BtnReadPrintersForProtocols.UseVisualStyleBackColor = true;
			this.BtnReadPrintersForProtocols.Click += new System.EventHandler( this.BtnReadPrintersForProtocols_Click );
			// 
			// label62
			// 
			this.label62.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Italic , System.Drawing.GraphicsUnit.Point , ( (byte)( 238 ) ) );
			this.label62.Location = new System.Drawing.Point( 16 , 45 );
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size( 429 , 58 );
			this.label62.TabIndex = 3;
			this.label62.Text = resources.GetString( "label62.Text" );
			// 
			// label63
			// 
			this.label63.AutoSize = true;
			this.label63.Location = new System.Drawing.Point( 16 , 110 );
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size( 279 , 13 );
			this.label63.TabIndex = 2;
			this.label63.Text = "Vyberte tiskárnu pro okamžitý tisk předávacích protokolů:";
			// 
			// CmbListOfPrintersForProtocols
			// 
			this.CmbListOfPrintersForProtocols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbListOfPrintersForProtocols.FormattingEnabled = true;
			this.CmbListOfPrintersForProtocols.Location = new System.Drawing.Point( 16 , 129 );
			this.CmbListOfPrintersForProtocols.Name = "CmbListOfPrintersForProtocols";
			this.CmbListOfPrintersForProtocols.Size = new System.Drawing.Size( 418 , 21 );
			this.CmbListOfPrintersForProtocols.TabIndex = 1;
			this.toolTip1.SetToolTip( this.CmbListOfPrintersForProtocols , "Na tuto tiskárnu se budou protokoly  automaticky tisknout bez možnosti volby dalš" +
				"ích parametrů." );
			// 
			// ChkPrintProtocolsAutomatically
			// 
			this.ChkPrintProtocolsAutomatically.AutoSize = true;
			this.ChkPrintProtocolsAutomatically.Location = new System.Drawing.Point( 16 , 21 );
			this.ChkPrintProtocolsAutomatically.Name = "ChkPrintProtocolsAutomatically";
			this.ChkPrintProtocolsAutomatically.Size = new System.Drawing.Size( 264 , 17 );
			this.ChkPrintProtocolsAutomatically.TabIndex = 0;
			this.ChkPrintProtocolsAutomatically.Text = "Tisknout protokoly okamžitě bez tiskového dialogu";
			this.toolTip1.SetToolTip( this.ChkPrintProtocolsAutomatically , resources.GetString( "ChkPrintProtocolsAutomatically.ToolTip" ) );
			this.ChkPrintProtocolsAutomatically.UseVisualStyleBackColor = true;
			this.ChkPrintProtocolsAutomatically.CheckedChanged += new System.EventHandler( this.ChkPrintProtocolsAutomatically_CheckedChanged );
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add( this.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels );
			this.groupBox9.Controls.Add( this.label98 );
			this.groupBox9.Controls.Add( this.ChkPrintLabelsDisablePositionDialog );
			this.groupBox9.Controls.Add( this.label61 );
			this.groupBox9.Controls.Add( this.label60 );
			this.groupBox9.Controls.Add( this.CmbListOfPrintersForLabels );
			this.groupBox9.Controls.Add( this.ChkPrintLabelsAutomatically );
			this.groupBox9.Controls.Add( this.BtnReadPrintersForLabels );
			this.groupBox9.Location = new System.Drawing.Point( 6 , 9 );
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size( 497 , 255 );
			this.groupBox9.TabIndex = 3;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Rychlý tisk štítků - PRÉMIOVÁ FUNKCE ZA PŘÍPLATEK";
			// 
			// ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels
			// 
			this.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels.AutoSize = true;
			this.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels.Location = new System.Drawing.Point( 8 , 149 );
			this.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels.Name = "ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels";
			this.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels.Size = new System.Drawing.Size( 264 , 17 );
			this.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels.TabIndex = 6;
			this.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels.Text = "Automaticky detekovat tiskárnu na vzdálené ploše";
			this.toolTip1.SetToolTip( this.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels , "Pokud máte Balíkobot na vzdálené ploše, tak doporučuji toto zaškrtnout, aby se p" +
				"ři každém připojení na vzdálenou plochu automaticky nastavila vybraná tiskárna " +
				"nezávisle na číslu relace." );
			this.ChkPrintLabelsDetectPrinterOnRemoteDesktopLabels.UseVisualStyleBackColor = true;
			// 
			// label98
			// 
			this.label98.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Italic , System.Drawing.GraphicsUnit.Point , ( (byte)( 238 ) ) );
			this.label98.Location = new System.Drawing.Point( 8 , 207 );
			this.label98.Name = "label98";
			this.label98.Size = new System.Drawing.Size( 463 , 52 );
			this.label98.TabIndex = 5;
			this.label98.Text = "Pokud zaškrtnete, budou štítky vytisknuty bez možnosti výběru pozice. Vhodné např" +
				". při tisku přes tiskárny Zebra.\r\nPokud nezaškrtnete, bude před tiskem štítků zo" +
				"brazen dialog s možností výběru pozice.";
			// 
			// ChkPrintLabelsDisablePositionDialog
			// 
			this.ChkPrintLabelsDisablePositionDialog.AutoSize = true;
			this.ChkPrintLabelsDisablePositionDialog.Location = new System.Drawing.Point( 10 , 189 );
			this.ChkPrintLabelsDisablePositionDialog.Name = "ChkPrintLabelsDisablePositionDialog";
			this.ChkPrintLabelsDisablePositionDialog.Size = new System.Drawing.Size( 229 , 17 );
			this.ChkPrintLabelsDisablePositionDialog.TabIndex = 4;
			this.ChkPrintLabelsDisablePositionDialog.Text = "Nezobrazovat dialog pro výběr pozice tisku";
			this.toolTip1.SetToolTip( this.ChkPrintLabelsDisablePositionDialog , resources.GetString( "ChkPrintLabelsDisablePositionDialog.ToolTip" ) );
			this.ChkPrintLabelsDisablePositionDialog.UseVisualStyleBackColor = true;
			// 
			// label61
			// 
			this.label61.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Italic , System.Drawing.GraphicsUnit.Point , ( (byte)( 238 ) ) );
			this.label61.Location = new System.Drawing.Point( 4 , 40 );
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size( 487 , 34 );
			this.label61.TabIndex = 3;
			this.label61.Text = "Pokud zaškrtnete, budou štítky vytisknuty okamžitě na tiskárnu zvolenou  níže. Po" +
				"kud nezaškrtnete, budou štítky zobrazeny jako PDF v prohlížeči s možností výběru" +
				" tiskárny.";
			// 
			// label60
			// 
			this.label60.AutoSize = true;
			this.label60.Location = new System.Drawing.Point( 8 , 74 );
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size( 197 , 13 );
			this.label60.TabIndex = 2;
			this.label60.Text = "Vyberte tiskárnu pro okamžitý tisk štítků:";
			// 
			// CmbListOfPrintersForLabels
			// 
			this.CmbListOfPrintersForLabels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbListOfPrintersForLabels.FormattingEnabled = true;
			this.CmbListOfPrintersForLabels.Location = new System.Drawing.Point( 8 , 93 );
			this.CmbListOfPrintersForLabels.Name = "CmbListOfPrintersForLabels";
			this.CmbListOfPrintersForLabels.Size = new System.Drawing.Size( 429 , 21 );
			this.CmbListOfPrintersForLabels.TabIndex = 1;
			this.toolTip1.SetToolTip( this.CmbListOfPrintersForLabels , "Na tuto tiskárnu se budou štítky automaticky tisknout bez možnosti volby dalších " +
				"parametrů." );
			// 
			// ChkPrintLabelsAutomatically
			// 
			this.ChkPrintLabelsAutomatically.AutoSize = true;
			this.ChkPrintLabelsAutomatically.Location = new System.Drawing.Point( 9 , 19 );
			this.ChkPrintLabelsAutomatically.Name = "ChkPrintLabelsAutomatically";
			this.ChkPrintLabelsAutomatically.Size = new System.Drawing.Size( 247 , 17 );
			this.ChkPrintLabelsAutomatically.TabIndex = 0;
			this.ChkPrintLabelsAutomatically.Text = "Tisknout štítky okamžitě bez tiskového dialogu";
			this.toolTip1.SetToolTip( this.ChkPrintLabelsAutomatically , resources.GetString( "ChkPrintLabelsAutomatically.ToolTip" ) );
			this.ChkPrintLabelsAutomatically.UseVisualStyleBackColor = true;
			this.ChkPrintLabelsAutomatically.CheckedChanged += new System.EventHandler( this.ChkPrintLabelsAutomatically_CheckedChanged );
			// 
			// BtnReadPrintersForLabels
			// 
			this.BtnReadPrintersForLabels.Location = new System.Drawing.Point( 8 , 120 );
			this.BtnReadPrintersForLabels.Name = "BtnReadPrintersForLabels";
			this.BtnReadPrintersForLabels.Size = new System.Drawing.Size( 429 , 23 );
			this.BtnReadPrintersForLabels.TabIndex = 0;
			this.BtnReadPrintersForLabels.Text = "Načíst seznam nainstalovaných tiskáren ve Windows pro tisk štítků";
			this.BtnReadPrintersForLabels.UseVisualStyleBackColor = true;
			this.BtnReadPrintersForLabels.Click += new System.EventHandler( this.BtnReadPrintersForLabels_Click );
			// 
			// tabPage13
			// 
			this.tabPage13.Controls.Add( this.groupBox15 );
			this.tabPage13.Controls.Add( this.groupBox12 );
			this.tabPage13.Controls.Add( this.panel8 );
			this.tabPage13.Controls.Add( this.panel7 );
			this.tabPage13.Location = new System.Drawing.Point( 4 , 22 );
			this.tabPage13.Name = "tabPage13";
			this.tabPage13.Size = new System.Drawing.Size( 982 , 603 );
			this.tabPage13.TabIndex = 9;
			this.tabPage13.Text = "Ostatní";
			this.tabPage13.UseVisualStyleBackColor = true;
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add( this.ChkComputeVolumeFromItems );
			this.groupBox15.Controls.Add( this.ChkComputeWeightFromItems );
			this.groupBox15.Controls.Add( this.label116 );
			this.groupBox15.Controls.Add( this.PanelScale );
			this.groupBox15.Controls.Add( this.ChkUseScale );
			this.groupBox15.Location = new System.Drawing.Point( 5 , 380 );
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size( 974 , 219 );
			this.groupBox15.TabIndex = 38;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "Automatická váha a výpočet hmotnosti zásilky - funkce dočasně pozastavena";
			// 
			// ChkComputeVolumeFromItems
			// 
			this.ChkComputeVolumeFromItems.AutoSize = true;
			this.ChkComputeVolumeFromItems.Location = new System.Drawing.Point( 335 , 189 );
			this.ChkComputeVolumeFromItems.Name = "ChkComputeVolumeFromItems";
			this.ChkComputeVolumeFromItems.Size = new System.Drawing.Size( 298 , 17 );
			this.ChkComputeVolumeFromItems.TabIndex = 39;
			this.ChkComputeVolumeFromItems.Text = "Automaticky vypočítat objem zásilky ze skladových karet.";
			this.toolTip1.SetToolTip( this.ChkComputeVolumeFromItems , "Pokud zaškrtnete, tak program spočítá objem každé zásilky automaticky pomocí souč" +
				"tu objemů jednotlivých skladových položek.\r\nObjemy musí být zadané u skladových k" +
				"art." );
			this.ChkComputeVolumeFromItems.UseVisualStyleBackColor = true;
			// 
			// ChkComputeWeightFromItems
			// 
			this.ChkComputeWeightFromItems.AutoSize = true;
			this.ChkComputeWeightFromItems.Location = new System.Drawing.Point( 11 , 190 );
			this.ChkComputeWeightFromItems.Name = "ChkComputeWeightFromItems";
			this.ChkComputeWeightFromItems.Size = new System.Drawing.Size( 294 , 17 );
			this.ChkComputeWeightFromItems.TabIndex = 4;
			this.ChkComputeWeightFromItems.Text = "Automaticky vypočítat váhu zásilky ze skladových karet.";
			this.toolTip1.SetToolTip( this.ChkComputeWeightFromItems , "Pokud zaškrtnete, tak program spočítá váhu každé zásilky automaticky pomocí souč" +
				"tu hmotností jednotlivých skladových položek.\r\nHmotnosti musí být zadané u skla" +
				"dových karet." );
			this.ChkComputeWeightFromItems.UseVisualStyleBackColor = true;
			// 
			// label116
			// 
			this.label116.AutoSize = true;
			this.label116.Location = new System.Drawing.Point( 226 , 21 );
			this.label116.Name = "label116";
			this.label116.Size = new System.Drawing.Size( 699 , 13 );
			this.label116.TabIndex = 3;
			this.label116.Text = "Pomocí připojené váhy můžete zvážit balík, a hmotnost balíku se automaticky doplní" +
				" k zásilce. Nemusíte hmotnost do programu přepisovat ručně.";
			// 
			// PanelScale
			// 
			this.PanelScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelScale.Controls.Add( this.ChkScaleCreateLabelAfterScaling );
			this.PanelScale.Controls.Add( this.ChkScaleRequireWeightBeforePrintLabel );
			this.PanelScale.Controls.Add( this.label127 );
			this.PanelScale.Controls.Add( this.TxtScaleInterval );
			this.PanelScale.Controls.Add( this.label124 );
			this.PanelScale.Controls.Add( this.label125 );
			this.PanelScale.Controls.Add( this.PanelScaleReadTestData );
			this.PanelScale.Controls.Add( this.ChkScaleReadTestData );
			this.PanelScale.Controls.Add( this.CmbScaleType );
			this.PanelScale.Controls.Add( this.label115 );
			this.PanelScale.Controls.Add( this.CmbScaleBaudRates );
			this.PanelScale.Controls.Add( this.CmbScaleStopBits );
			this.PanelScale.Controls.Add( this.CmbScaleDataBits );
			this.PanelScale.Controls.Add( this.CmbScaleParity );
			this.PanelScale.Controls.Add( this.CmbScalePort );
			this.PanelScale.Controls.Add( this.label117 );
			this.PanelScale.Controls.Add( this.label118 );
			this.PanelScale.Controls.Add( this.label119 );
			this.PanelScale.Controls.Add( this.label120 );
			this.PanelScale.Controls.Add( this.label121 );
			this.PanelScale.Location = new System.Drawing.Point( 12 , 40 );
			this.PanelScale.Name = "PanelScale";
			this.PanelScale.Size = new System.Drawing.Size( 956 , 135 );
			this.PanelScale.TabIndex = 1;
			// 
			// ChkScaleCreateLabelAfterScaling
			// 
			this.ChkScaleCreateLabelAfterScaling.AutoSize = true;
			this.ChkScaleCreateLabelAfterScaling.Location = new System.Drawing.Point( 604 , 106 );
			this.ChkScaleCreateLabelAfterScaling.Name = "ChkScaleCreateLabelAfterScaling";
			this.ChkScaleCreateLabelAfterScaling.Size = new System.Drawing.Size( 314 , 17 );
			this.ChkScaleCreateLabelAfterScaling.TabIndex = 51;
			this.ChkScaleCreateLabelAfterScaling.Text = "Po automatickém navážení hned vytvořit a vytisknout štítek.";
			this.toolTip1.SetToolTip( this.ChkScaleCreateLabelAfterScaling , "Zaškrtněte, pokud chcete, aby se po automatickém navážení \r\nhned vytvoří a vytiskn" +
				"e štítek." );
			this.ChkScaleCreateLabelAfterScaling.UseVisualStyleBackColor = true;
			// 
			// ChkScaleRequireWeightBeforePrintLabel
			// 
			this.ChkScaleRequireWeightBeforePrintLabel.AutoSize = true;
			this.ChkScaleRequireWeightBeforePrintLabel.Location = new System.Drawing.Point( 322 , 107 );
			this.ChkScaleRequireWeightBeforePrintLabel.Name = "ChkScaleRequireWeightBeforePrintLabel";
			this.ChkScaleRequireWeightBeforePrintLabel.Size = new System.Drawing.Size( 253 , 17 );
			this.ChkScaleRequireWeightBeforePrintLabel.TabIndex = 50;
			this.ChkScaleRequireWeightBeforePrintLabel.Text = "Vyžadovat zadání váhy před vytvořením štítku.";
			this.toolTip1.SetToolTip( this.ChkScaleRequireWeightBeforePrintLabel , "Zaškrtněte, pokud chcete, aby před vytvořením štítku MUSELA být zadána váha zásil" +
				"ky (ručně nebo navážením)." );
			this.ChkScaleRequireWeightBeforePrintLabel.UseVisualStyleBackColor = true;
			// 
			// label127
			// 
			this.label127.AutoSize = true;
			this.label127.Location = new System.Drawing.Point( 237 , 107 );
			this.label127.Name = "label127";
			this.label127.Size = new System.Drawing.Size( 42 , 13 );
			this.label127.TabIndex = 49;
			this.label127.Text = "sekund";
			// 
			// TxtScaleInterval
			// 
			this.TxtScaleInterval.Location = new System.Drawing.Point( 165 , 104 );
			this.TxtScaleInterval.Maximum = new decimal( new int[] {
            1000,
            0,
            0,
            0} );
			this.TxtScaleInterval.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.TxtScaleInterval.Name = "TxtScaleInterval";
			this.TxtScaleInterval.Size = new System.Drawing.Size( 68 , 20 );
			this.TxtScaleInterval.TabIndex = 48;
			this.TxtScaleInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip( this.TxtScaleInterval , "Interval v sekundách, ve kterém aplikace posílá dotazy do váhy na zváženou hmotno" +
				"st, pokud zvolený protokol váhy tyto dotazy vyžaduje." );
			this.TxtScaleInterval.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			// 
			// label124
			// 
			this.label124.AutoSize = true;
			this.label124.Location = new System.Drawing.Point( 2 , 106 );
			this.label124.Name = "label124";
			this.label124.Size = new System.Drawing.Size( 164 , 13 );
			this.label124.TabIndex = 47;
			this.label124.Text = "Interval posílání dotazů na váhu:";
			// 
			// label125
			// 
			this.label125.AutoSize = true;
			this.label125.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Bold , System.Drawing.GraphicsUnit.Point , ( (byte)( 238 ) ) );
			this.label125.Location = new System.Drawing.Point( 454 , 31 );
			this.label125.Name = "label125";
			this.label125.Size = new System.Drawing.Size( 458 , 26 );
			this.label125.TabIndex = 46;
			this.label125.Text = "Po každé změně parametrů musíte zaškrtnout a vyzkoušet komunikaci s váhou.\r\nPo úsp" +
				"ěšném vyzkoušení komunikace s váhou musíte zrušit zaškrtnutí.";
			// 
			// PanelScaleReadTestData
			// 
			this.PanelScaleReadTestData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelScaleReadTestData.Controls.Add( this.label126 );
			this.PanelScaleReadTestData.Controls.Add( this.TxtScaleTestData );
			this.PanelScaleReadTestData.Controls.Add( this.TxtScaleTestWeight );
			this.PanelScaleReadTestData.Controls.Add( this.label123 );
			this.PanelScaleReadTestData.Controls.Add( this.label122 );
			this.PanelScaleReadTestData.Enabled = false;
			this.PanelScaleReadTestData.Location = new System.Drawing.Point( 457 , 65 );
			this.PanelScaleReadTestData.Name = "PanelScaleReadTestData";
			this.PanelScaleReadTestData.Size = new System.Drawing.Size( 455 , 29 );
			this.PanelScaleReadTestData.TabIndex = 44;
			// 
			// label126
			// 
			this.label126.AutoSize = true;
			this.label126.Location = new System.Drawing.Point( 154 , 8 );
			this.label126.Name = "label126";
			this.label126.Size = new System.Drawing.Size( 19 , 13 );
			this.label126.TabIndex = 4;
			this.label126.Text = "kg";
			// 
			// TxtScaleTestData
			// 
			this.TxtScaleTestData.Location = new System.Drawing.Point( 263 , 4 );
			this.TxtScaleTestData.Name = "TxtScaleTestData";
			this.TxtScaleTestData.Size = new System.Drawing.Size( 184 , 20 );
			this.TxtScaleTestData.TabIndex = 3;
			this.toolTip1.SetToolTip( this.TxtScaleTestData , "Kompletní data, která program přečetl z váhy." );
			// 
			// TxtScaleTestWeight
			// 
			this.TxtScaleTestWeight.Location = new System.Drawing.Point( 65 , 3 );
			this.TxtScaleTestWeight.Name = "TxtScaleTestWeight";
			this.TxtScaleTestWeight.Size = new System.Drawing.Size( 85 , 20 );
			this.TxtScaleTestWeight.TabIndex = 2;
			this.toolTip1.SetToolTip( this.TxtScaleTestWeight , "Hmotnost, kterou program přečetl z váhy." );
			// 
			// label123
			// 
			this.label123.AutoSize = true;
			this.label123.Location = new System.Drawing.Point( 193 , 8 );
			this.label123.Name = "label123";
			this.label123.Size = new System.Drawing.Size( 67 , 13 );
			this.label123.TabIndex = 1;
			this.label123.Text = "Data z váhy:";
			// 
			// label122
			// 
			this.label122.AutoSize = true;
			this.label122.Location = new System.Drawing.Point( 4 , 6 );
			this.label122.Name = "label122";
			this.label122.Size = new System.Drawing.Size( 59 , 13 );
			this.label122.TabIndex = 0;
			this.label122.Text = "Naváženo:";
			// 
			// ChkScaleReadTestData
			// 
			this.ChkScaleReadTestData.AutoSize = true;
			this.ChkScaleReadTestData.Location = new System.Drawing.Point( 459 , 11 );
			this.ChkScaleReadTestData.Name = "ChkScaleReadTestData";
			this.ChkScaleReadTestData.Size = new System.Drawing.Size( 284 , 17 );
			this.ChkScaleReadTestData.TabIndex = 43;
			this.ChkScaleReadTestData.Text = "Vyzkoušet komunikaci a čtení testovacích dat z váhy.";
			this.toolTip1.SetToolTip( this.ChkScaleReadTestData , "Po každé změně parametrů musíte zaškrtnout a vyzkoušet komunikaci s váhou.\r\nPo ú" +
				"spěšném vyzkoušení komunikace s váhou musíte zrušit zaškrtnutí." );
			this.ChkScaleReadTestData.UseVisualStyleBackColor = true;
			this.ChkScaleReadTestData.CheckedChanged += new System.EventHandler( this.ChkScaleReadTestData_CheckedChanged );
			// 
			// CmbScaleType
			// 
			this.CmbScaleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbScaleType.DropDownWidth = 300;
			this.CmbScaleType.FormattingEnabled = true;
			this.CmbScaleType.Location = new System.Drawing.Point( 71 , 8 );
			this.CmbScaleType.Name = "CmbScaleType";
			this.CmbScaleType.Size = new System.Drawing.Size( 162 , 21 );
			this.CmbScaleType.TabIndex = 42;
			// 
			// label115
			// 
			this.label115.AutoSize = true;
			this.label115.Location = new System.Drawing.Point( 3 , 13 );
			this.label115.Name = "label115";
			this.label115.Size = new System.Drawing.Size( 54 , 13 );
			this.label115.TabIndex = 41;
			this.label115.Text = "Typ váhy:";
			// 
			// CmbScaleBaudRates
			// 
			this.CmbScaleBaudRates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbScaleBaudRates.FormattingEnabled = true;
			this.CmbScaleBaudRates.Location = new System.Drawing.Point( 358 , 8 );
			this.CmbScaleBaudRates.Name = "CmbScaleBaudRates";
			this.CmbScaleBaudRates.Size = new System.Drawing.Size( 81 , 21 );
			this.CmbScaleBaudRates.TabIndex = 40;
			// 
			// CmbScaleStopBits
			// 
			this.CmbScaleStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbScaleStopBits.FormattingEnabled = true;
			this.CmbScaleStopBits.Location = new System.Drawing.Point( 358 , 73 );
			this.CmbScaleStopBits.Name = "CmbScaleStopBits";
			this.CmbScaleStopBits.Size = new System.Drawing.Size( 81 , 21 );
			this.CmbScaleStopBits.TabIndex = 39;
			// 
			// CmbScaleDataBits
			// 
			this.CmbScaleDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbScaleDataBits.FormattingEnabled = true;
			this.CmbScaleDataBits.Location = new System.Drawing.Point( 358 , 41 );
			this.CmbScaleDataBits.Name = "CmbScaleDataBits";
			this.CmbScaleDataBits.Size = new System.Drawing.Size( 81 , 21 );
			this.CmbScaleDataBits.TabIndex = 37;
			// 
			// CmbScaleParity
			// 
			this.CmbScaleParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbScaleParity.FormattingEnabled = true;
			this.CmbScaleParity.Location = new System.Drawing.Point( 70 , 73 );
			this.CmbScaleParity.Name = "CmbScaleParity";
			this.CmbScaleParity.Size = new System.Drawing.Size( 163 , 21 );
			this.CmbScaleParity.TabIndex = 36;
			// 
			// CmbScalePort
			// 
			this.CmbScalePort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbScalePort.DropDownWidth = 300;
			this.CmbScalePort.FormattingEnabled = true;
			this.CmbScalePort.Location = new System.Drawing.Point( 71 , 42 );
			this.CmbScalePort.Name = "CmbScalePort";
			this.CmbScalePort.Size = new System.Drawing.Size( 162 , 21 );
			this.CmbScalePort.TabIndex = 35;
			// 
			// label117
			// 
			this.label117.AutoSize = true;
			this.label117.Location = new System.Drawing.Point( 250 , 13 );
			this.label117.Name = "label117";
			this.label117.Size = new System.Drawing.Size( 93 , 13 );
			this.label117.TabIndex = 4;
			this.label117.Text = "Rychlost přenosu:";
			// 
			// label118
			// 
			this.label118.AutoSize = true;
			this.label118.Location = new System.Drawing.Point( 251 , 76 );
			this.label118.Name = "label118";
			this.label118.Size = new System.Drawing.Size( 81 , 13 );
			this.label118.TabIndex = 3;
			this.label118.Text = "Počet stop bitů:";
			// 
			// label119
			// 
			this.label119.AutoSize = true;
			this.label119.Location = new System.Drawing.Point( 251 , 44 );
			this.label119.Name = "label119";
			this.label119.Size = new System.Drawing.Size( 105 , 13 );
			this.label119.TabIndex = 2;
			this.label119.Text = "Počet datových bitů:";
			// 
			// label120
			// 
			this.label120.AutoSize = true;
			this.label120.Location = new System.Drawing.Point( 3 , 72 );
			this.label120.Name = "label120";
			this.label120.Size = new System.Drawing.Size( 37 , 13 );
			this.label120.TabIndex = 1;
			this.label120.Text = "Parita:";
			// 
			// label121
			// 
			this.label121.AutoSize = true;
			this.label121.Location = new System.Drawing.Point( 3 , 44 );
			this.label121.Name = "label121";
			this.label121.Size = new System.Drawing.Size( 66 , 13 );
			this.label121.TabIndex = 0;
			this.label121.Text = "Sériový port:";
			// 
			// ChkUseScale
			// 
			this.ChkUseScale.AutoSize = true;
			this.ChkUseScale.Location = new System.Drawing.Point( 12 , 20 );
			this.ChkUseScale.Name = "ChkUseScale";
			this.ChkUseScale.Size = new System.Drawing.Size( 182 , 17 );
			this.ChkUseScale.TabIndex = 0;
			this.ChkUseScale.Text = "Používám váhu přes sériový port";
			this.ChkUseScale.UseVisualStyleBackColor = true;
			this.ChkUseScale.CheckedChanged += new System.EventHandler( this.ChkUseScale_CheckedChanged );
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add( this.ChkSerialScannerOtevriParametry );
			this.groupBox12.Controls.Add( this.ChkSerialScannerUpdateDataFromSystem );
			this.groupBox12.Controls.Add( this.ChkSerialScannerNetiskniJizVytisknutyStitek );
			this.groupBox12.Controls.Add( this.ChkSerialScannerLoudBeep );
			this.groupBox12.Controls.Add( this.label105 );
			this.groupBox12.Controls.Add( this.label104 );
			this.groupBox12.Controls.Add( this.ChkCreateLabelUsingScanner );
			this.groupBox12.Controls.Add( this.PanelSerialScanner );
			this.groupBox12.Controls.Add( this.ChkUseSerialScanner );
			this.groupBox12.Location = new System.Drawing.Point( 4 , 171 );
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size( 975 , 194 );
			this.groupBox12.TabIndex = 37;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "Čtečka čárových kódů - PRÉMIOVÁ FUNKCE ZA PŘÍPLATEK";
			// 
			// ChkSerialScannerOtevriParametry
			// 
			this.ChkSerialScannerOtevriParametry.AutoSize = true;
			this.ChkSerialScannerOtevriParametry.Location = new System.Drawing.Point( 490 , 122 );
			this.ChkSerialScannerOtevriParametry.Name = "ChkSerialScannerOtevriParametry";
			this.ChkSerialScannerOtevriParametry.Size = new System.Drawing.Size( 302 , 17 );
			this.ChkSerialScannerOtevriParametry.TabIndex = 8;
			this.ChkSerialScannerOtevriParametry.Text = "Po naskenování dokladu otevřít okno s parametry zásilky.";
			this.toolTip1.SetToolTip( this.ChkSerialScannerOtevriParametry , resources.GetString( "ChkSerialScannerOtevriParametry.ToolTip" ) );
			this.ChkSerialScannerOtevriParametry.UseVisualStyleBackColor = true;
			// 
			// ChkSerialScannerUpdateDataFromSystem
			// 
			this.ChkSerialScannerUpdateDataFromSystem.AutoSize = true;
			this.ChkSerialScannerUpdateDataFromSystem.Location = new System.Drawing.Point( 490 , 172 );
			this.ChkSerialScannerUpdateDataFromSystem.Name = "ChkSerialScannerUpdateDataFromSystem";
			this.ChkSerialScannerUpdateDataFromSystem.Size = new System.Drawing.Size( 485 , 17 );
			this.ChkSerialScannerUpdateDataFromSystem.TabIndex = 7;
			this.ChkSerialScannerUpdateDataFromSystem.Text = "Při naskenování již existujícího dokladu v tabulce provést aktualizaci dat ze zdr" +
				"ojového systému.";
			this.toolTip1.SetToolTip( this.ChkSerialScannerUpdateDataFromSystem , resources.GetString( "ChkSerialScannerUpdateDataFromSystem.ToolTip" ) );
			this.ChkSerialScannerUpdateDataFromSystem.UseVisualStyleBackColor = true;
			// 
			// ChkSerialScannerNetiskniJizVytisknutyStitek
			// 
			this.ChkSerialScannerNetiskniJizVytisknutyStitek.AutoSize = true;
			this.ChkSerialScannerNetiskniJizVytisknutyStitek.Location = new System.Drawing.Point( 490 , 147 );
			this.ChkSerialScannerNetiskniJizVytisknutyStitek.Name = "ChkSerialScannerNetiskniJizVytisknutyStitek";
			this.ChkSerialScannerNetiskniJizVytisknutyStitek.Size = new System.Drawing.Size( 427 , 17 );
			this.ChkSerialScannerNetiskniJizVytisknutyStitek.TabIndex = 6;
			this.ChkSerialScannerNetiskniJizVytisknutyStitek.Text = "Při naskenování již existujícího štítku NEVYTVÁŘET a NETISKNOUT štítek znovu.";
			this.toolTip1.SetToolTip( this.ChkSerialScannerNetiskniJizVytisknutyStitek , "Pokud zaškrtnete, tak když čtečkou naskenujete doklad, který už má dříve vytvoře" +
				"ný štítek, tak se při naskenování nahraje doklad, ale štítek se znovu NEVYTVOŘÍ " +
				"a NEVYTISKNE." );
			this.ChkSerialScannerNetiskniJizVytisknutyStitek.UseVisualStyleBackColor = true;
			// 
			// ChkSerialScannerLoudBeep
			// 
			this.ChkSerialScannerLoudBeep.AutoSize = true;
			this.ChkSerialScannerLoudBeep.Location = new System.Drawing.Point( 13 , 172 );
			this.ChkSerialScannerLoudBeep.Name = "ChkSerialScannerLoudBeep";
			this.ChkSerialScannerLoudBeep.Size = new System.Drawing.Size( 326 , 17 );
			this.ChkSerialScannerLoudBeep.TabIndex = 5;
			this.ChkSerialScannerLoudBeep.Text = "Zapípat dlouze a nepříjemně, pokud čtečka nenalezne doklad.";
			this.toolTip1.SetToolTip( this.ChkSerialScannerLoudBeep , resources.GetString( "ChkSerialScannerLoudBeep.ToolTip" ) );
			this.ChkSerialScannerLoudBeep.UseVisualStyleBackColor = true;
			// 
			// label105
			// 
			this.label105.AutoSize = true;
			this.label105.Location = new System.Drawing.Point( 424 , 99 );
			this.label105.Name = "label105";
			this.label105.Size = new System.Drawing.Size( 0 , 13 );
			this.label105.TabIndex = 4;
			// 
			// label104
			// 
			this.label104.AutoSize = true;
			this.label104.Location = new System.Drawing.Point( 227 , 16 );
			this.label104.Name = "label104";
			this.label104.Size = new System.Drawing.Size( 600 , 26 );
			this.label104.TabIndex = 3;
			this.label104.Text = resources.GetString( "label104.Text" );
			// 
			// ChkCreateLabelUsingScanner
			// 
			this.ChkCreateLabelUsingScanner.Location = new System.Drawing.Point( 12 , 110 );
			this.ChkCreateLabelUsingScanner.Name = "ChkCreateLabelUsingScanner";
			this.ChkCreateLabelUsingScanner.Size = new System.Drawing.Size( 457 , 54 );
			this.ChkCreateLabelUsingScanner.TabIndex = 2;
			this.ChkCreateLabelUsingScanner.Text = resources.GetString( "ChkCreateLabelUsingScanner.Text" );
			this.toolTip1.SetToolTip( this.ChkCreateLabelUsingScanner , "Čtečkou můžete vyhledat doklad v tabulce podle čárového kódu. \r\nPokud zaškrtnete" +
				" toto zaškrtávátko, tak se při nalezení dokladu \r\nnavíc ještě automaticky vytvo" +
				"ří a vytiskne štítek." );
			this.ChkCreateLabelUsingScanner.UseVisualStyleBackColor = true;
			this.ChkCreateLabelUsingScanner.CheckedChanged += new System.EventHandler( this.ChkCreateLabelUsingScanner_CheckedChanged );
			// 
			// PanelSerialScanner
			// 
			this.PanelSerialScanner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PanelSerialScanner.Controls.Add( this.CmbLineEndingsSerialport );
			this.PanelSerialScanner.Controls.Add( this.label81 );
			this.PanelSerialScanner.Controls.Add( this.ChkSerialScannerDTR );
			this.PanelSerialScanner.Controls.Add( this.ChkSerialScannerAlternative );
			this.PanelSerialScanner.Controls.Add( this.CmbSerialScannerBaudRates );
			this.PanelSerialScanner.Controls.Add( this.CmbSerialScannerStopBits );
			this.PanelSerialScanner.Controls.Add( this.CmbSerialScannerDataBits );
			this.PanelSerialScanner.Controls.Add( this.CmbSerialScannerParity );
			this.PanelSerialScanner.Controls.Add( this.CmbSerialScannerPort );
			this.PanelSerialScanner.Controls.Add( this.label103 );
			this.PanelSerialScanner.Controls.Add( this.label102 );
			this.PanelSerialScanner.Controls.Add( this.label101 );
			this.PanelSerialScanner.Controls.Add( this.label100 );
			this.PanelSerialScanner.Controls.Add( this.label99 );
			this.PanelSerialScanner.Location = new System.Drawing.Point( 12 , 47 );
			this.PanelSerialScanner.Name = "PanelSerialScanner";
			this.PanelSerialScanner.Size = new System.Drawing.Size( 922 , 60 );
			this.PanelSerialScanner.TabIndex = 1;
			// 
			// CmbLineEndingsSerialport
			// 
			this.CmbLineEndingsSerialport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbLineEndingsSerialport.Enabled = false;
			this.CmbLineEndingsSerialport.FormattingEnabled = true;
			this.CmbLineEndingsSerialport.Location = new System.Drawing.Point( 380 , 32 );
			this.CmbLineEndingsSerialport.Name = "CmbLineEndingsSerialport";
			this.CmbLineEndingsSerialport.Size = new System.Drawing.Size( 89 , 21 );
			this.CmbLineEndingsSerialport.TabIndex = 44;
			this.toolTip1.SetToolTip( this.CmbLineEndingsSerialport , "Vyberte konec řádku, který je nastavený na čtečce" );
			this.CmbLineEndingsSerialport.SelectedIndexChanged += new System.EventHandler( this.CmbLineEndingsSerialport_SelectedIndexChanged );
			// 
			// label81
			// 
			this.label81.AutoSize = true;
			this.label81.Location = new System.Drawing.Point( 307 , 36 );
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size( 72 , 13 );
			this.label81.TabIndex = 43;
			this.label81.Text = "Konec řádku:";
			// 
			// ChkSerialScannerDTR
			// 
			this.ChkSerialScannerDTR.AutoSize = true;
			this.ChkSerialScannerDTR.Location = new System.Drawing.Point( 544 , 35 );
			this.ChkSerialScannerDTR.Name = "ChkSerialScannerDTR";
			this.ChkSerialScannerDTR.Size = new System.Drawing.Size( 218 , 17 );
			this.ChkSerialScannerDTR.TabIndex = 42;
			this.ChkSerialScannerDTR.Text = "Zapnout DTR - např. pro čtečky ZEBRA";
			this.toolTip1.SetToolTip( this.ChkSerialScannerDTR , "Pokud máte čtečku ZEBRA, která nechce skenovat a při skenování 4x zapípá, tak zk" +
				"uste zaškrtnout toto zaškrtávátko." );
			this.ChkSerialScannerDTR.UseVisualStyleBackColor = true;
			this.ChkSerialScannerDTR.CheckedChanged += new System.EventHandler( this.ChkSerialScannerDTR_CheckedChanged );
			// 
			// ChkSerialScannerAlternative
			// 
			this.ChkSerialScannerAlternative.AutoSize = true;
			this.ChkSerialScannerAlternative.Location = new System.Drawing.Point( 6 , 35 );
			this.ChkSerialScannerAlternative.Name = "ChkSerialScannerAlternative";
			this.ChkSerialScannerAlternative.Size = new System.Drawing.Size( 288 , 17 );
			this.ChkSerialScannerAlternative.TabIndex = 41;
			this.ChkSerialScannerAlternative.Text = "Alternativní práce se čtečkou - např. pro čtečky Virtuos";
			this.toolTip1.SetToolTip( this.ChkSerialScannerAlternative , resources.GetString( "ChkSerialScannerAlternative.ToolTip" ) );
			this.ChkSerialScannerAlternative.UseVisualStyleBackColor = true;
			this.ChkSerialScannerAlternative.CheckedChanged += new System.EventHandler( this.ChkSerialScannerAlternative_CheckedChanged );
			// 
			// CmbSerialScannerBaudRates
			// 
			this.CmbSerialScannerBaudRates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbSerialScannerBaudRates.FormattingEnabled = true;
			this.CmbSerialScannerBaudRates.Location = new System.Drawing.Point( 462 , 4 );
			this.CmbSerialScannerBaudRates.Name = "CmbSerialScannerBaudRates";
			this.CmbSerialScannerBaudRates.Size = new System.Drawing.Size( 81 , 21 );
			this.CmbSerialScannerBaudRates.TabIndex = 40;
			// 
			// CmbSerialScannerStopBits
			// 
			this.CmbSerialScannerStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbSerialScannerStopBits.FormattingEnabled = true;
			this.CmbSerialScannerStopBits.Location = new System.Drawing.Point( 849 , 5 );
			this.CmbSerialScannerStopBits.Name = "CmbSerialScannerStopBits";
			this.CmbSerialScannerStopBits.Size = new System.Drawing.Size( 57 , 21 );
			this.CmbSerialScannerStopBits.TabIndex = 39;
			// 
			// CmbSerialScannerDataBits
			// 
			this.CmbSerialScannerDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbSerialScannerDataBits.FormattingEnabled = true;
			this.CmbSerialScannerDataBits.Location = new System.Drawing.Point( 680 , 5 );
			this.CmbSerialScannerDataBits.Name = "CmbSerialScannerDataBits";
			this.CmbSerialScannerDataBits.Size = new System.Drawing.Size( 57 , 21 );
			this.CmbSerialScannerDataBits.TabIndex = 37;
			// 
			// CmbSerialScannerParity
			// 
			this.CmbSerialScannerParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbSerialScannerParity.FormattingEnabled = true;
			this.CmbSerialScannerParity.Location = new System.Drawing.Point( 264 , 4 );
			this.CmbSerialScannerParity.Name = "CmbSerialScannerParity";
			this.CmbSerialScannerParity.Size = new System.Drawing.Size( 73 , 21 );
			this.CmbSerialScannerParity.TabIndex = 36;
			// 
			// CmbSerialScannerPort
			// 
			this.CmbSerialScannerPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbSerialScannerPort.DropDownWidth = 300;
			this.CmbSerialScannerPort.FormattingEnabled = true;
			this.CmbSerialScannerPort.Location = new System.Drawing.Point( 71 , 5 );
			this.CmbSerialScannerPort.Name = "CmbSerialScannerPort";
			this.CmbSerialScannerPort.Size = new System.Drawing.Size( 135 , 21 );
			this.CmbSerialScannerPort.TabIndex = 35;
			// 
			// label103
			// 
			this.label103.AutoSize = true;
			this.label103.Location = new System.Drawing.Point( 363 , 8 );
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size( 93 , 13 );
			this.label103.TabIndex = 4;
			this.label103.Text = "Rychlost přenosu:";
			// 
			// label102
			// 
			this.label102.AutoSize = true;
			this.label102.Location = new System.Drawing.Point( 762 , 8 );
			this.label102.Name = "label102";
			this.label102.Size = new System.Drawing.Size( 81 , 13 );
			this.label102.TabIndex = 3;
			this.label102.Text = "Počet stop bitů:";
			// 
			// label101
			// 
			this.label101.AutoSize = true;
			this.label101.Location = new System.Drawing.Point( 571 , 8 );
			this.label101.Name = "label101";
			this.label101.Size = new System.Drawing.Size( 105 , 13 );
			this.label101.TabIndex = 2;
			this.label101.Text = "Počet datových bitů:";
			// 
			// label100
			// 
			this.label100.AutoSize = true;
			this.label100.Location = new System.Drawing.Point( 224 , 7 );
			this.label100.Name = "label100";
			this.label100.Size = new System.Drawing.Size( 37 , 13 );
			this.label100.TabIndex = 1;
			this.label100.Text = "Parita:";
			// 
			// label99
			// 
			this.label99.AutoSize = true;
			this.label99.Location = new System.Drawing.Point( 3 , 7 );
			this.label99.Name = "label99";
			this.label99.Size = new System.Drawing.Size( 66 , 13 );
			this.label99.TabIndex = 0;
			this.label99.Text = "Sériový port:";
			// 
			// ChkUseSerialScanner
			// 
			this.ChkUseSerialScanner.AutoSize = true;
			this.ChkUseSerialScanner.Location = new System.Drawing.Point( 12 , 24 );
			this.ChkUseSerialScanner.Name = "ChkUseSerialScanner";
			this.ChkUseSerialScanner.Size = new System.Drawing.Size( 191 , 17 );
			this.ChkUseSerialScanner.TabIndex = 0;
			this.ChkUseSerialScanner.Text = "Používám čtečku přes sériový port";
			this.ChkUseSerialScanner.UseVisualStyleBackColor = true;
			this.ChkUseSerialScanner.CheckedChanged += new System.EventHandler( this.ChkUseSerialScanner_CheckedChanged );
			// 
			// panel8
			// 
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel8.Controls.Add( this.label80 );
			this.panel8.Controls.Add( this.ChkCheckIfLabelAlreadyExists );
			this.panel8.Location = new System.Drawing.Point( 3 , 9 );
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size( 976 , 68 );
			this.panel8.TabIndex = 36;
			// 
			// label80
			// 
			this.label80.AutoSize = true;
			this.label80.Location = new System.Drawing.Point( 9 , 31 );
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size( 932 , 26 );
			this.label80.TabIndex = 1;
			this.label80.Text = resources.GetString( "label80.Text" );
			// 
			// ChkCheckIfLabelAlreadyExists
			// 
			this.ChkCheckIfLabelAlreadyExists.AutoSize = true;
			this.ChkCheckIfLabelAlreadyExists.Location = new System.Drawing.Point( 12 , 9 );
			this.ChkCheckIfLabelAlreadyExists.Name = "ChkCheckIfLabelAlreadyExists";
			this.ChkCheckIfLabelAlreadyExists.Size = new System.Drawing.Size( 295 , 17 );
			this.ChkCheckIfLabelAlreadyExists.TabIndex = 0;
			this.ChkCheckIfLabelAlreadyExists.Text = "Zakázat vytváření štítků znovu, pokud již štítek existuje.";
			this.ChkCheckIfLabelAlreadyExists.UseVisualStyleBackColor = true;
			// 
			// panel7
			// 
			this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel7.Controls.Add( this.label93 );
			this.panel7.Controls.Add( this.label90 );
			this.panel7.Controls.Add( this.label92 );
			this.panel7.Controls.Add( this.CmbCurrencies );
			this.panel7.Controls.Add( this.CmbCountries );
			this.panel7.Controls.Add( this.label91 );
			this.panel7.Location = new System.Drawing.Point( 3 , 88 );
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size( 976 , 73 );
			this.panel7.TabIndex = 35;
			// 
			// label93
			// 
			this.label93.AutoSize = true;
			this.label93.Location = new System.Drawing.Point( 502 , 36 );
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size( 392 , 26 );
			this.label93.TabIndex = 34;
			this.label93.Text = "Pokud na adrese v Pohodě není uvedená země, použije se zde nastavená země.\r\nČeské " +
				"firmy si nastaví CZ, slovenské firmy si nastaví SK.";
			// 
			// label90
			// 
			this.label90.AutoSize = true;
			this.label90.Location = new System.Drawing.Point( 9 , 17 );
			this.label90.Name = "label90";
			this.label90.Size = new System.Drawing.Size( 250 , 13 );
			this.label90.TabIndex = 29;
			this.label90.Text = "Výchozí měna, ve které přijímáte dobírkové platby:";
			// 
			// label92
			// 
			this.label92.AutoSize = true;
			this.label92.Location = new System.Drawing.Point( 9 , 37 );
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size( 400 , 26 );
			this.label92.TabIndex = 33;
			this.label92.Text = "Pokud na dokladu v Pohodě není uvedená měna, použije se zde nastavená měna.\r\nČesk" +
				"é firmy si nastaví CZK, slovenské firmy si nastaví EUR.";
			// 
			// CmbCurrencies
			// 
			this.CmbCurrencies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		}


	}
}
