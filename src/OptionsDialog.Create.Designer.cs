/*
 * Creates the dialog's carrier controls, suspends their layout and begins their initialization,
 * then sets each control's position, limits, tooltips and handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Util.Store;
using Google.Apis.Auth.OAuth2;

namespace TalneZo
{
    public partial class OptionsDialog : Form
    {
		void InitializeComponentPart2()
		{
			GrpOptionsDbSchenkerAdditionalServices = new System.Windows.Forms.GroupBox();
			this.checkBox19 = new System.Windows.Forms.CheckBox();
			this.checkBox18 = new System.Windows.Forms.CheckBox();
			this.checkBox17 = new System.Windows.Forms.CheckBox();
			this.checkBox16 = new System.Windows.Forms.CheckBox();
			this.checkBox15 = new System.Windows.Forms.CheckBox();
			this.checkBox14 = new System.Windows.Forms.CheckBox();
			this.checkBox13 = new System.Windows.Forms.CheckBox();
			this.checkBox12 = new System.Windows.Forms.CheckBox();
			this.ChkOptionsDbSchenkerAdditionalService106 = new System.Windows.Forms.CheckBox();
			this.checkBox10 = new System.Windows.Forms.CheckBox();
			this.checkBox9 = new System.Windows.Forms.CheckBox();
			this.checkBox8 = new System.Windows.Forms.CheckBox();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.ChkOptionsDbSchenkerAdditionalService100 = new System.Windows.Forms.CheckBox();
			this.TxtOptionsDbSchenkerTransformTempFrom = new System.Windows.Forms.NumericUpDown();
			this.label133 = new System.Windows.Forms.Label();
			this.TxtOptionsDbSchenkerTransformTempTo = new System.Windows.Forms.NumericUpDown();
			this.label132 = new System.Windows.Forms.Label();
			this.TxtOptionssDbSchenkerTermsOfTradeLocation = new System.Windows.Forms.TextBox();
			this.label129 = new System.Windows.Forms.Label();
			this.TxtOptionsDbSchenkerNoteDriver = new System.Windows.Forms.TextBox();
			this.label122 = new System.Windows.Forms.Label();
			this.groupBox19 = new System.Windows.Forms.GroupBox();
			this.label123 = new System.Windows.Forms.Label();
			this.label124 = new System.Windows.Forms.Label();
			this.label125 = new System.Windows.Forms.Label();
			this.groupBox20 = new System.Windows.Forms.GroupBox();
			this.label126 = new System.Windows.Forms.Label();
			this.label127 = new System.Windows.Forms.Label();
			this.label128 = new System.Windows.Forms.Label();
			this.CmbOptionsDbSchenkerTermsOfTrade = new System.Windows.Forms.ComboBox();
			this.TxtOptionsDbSchenkerContent = new System.Windows.Forms.TextBox();
			this.label130 = new System.Windows.Forms.Label();
			this.ChkOptionsDbSchenkerEmailNotif = new System.Windows.Forms.CheckBox();
			this.ChkOptionsDbSchenkerSmsNotif = new System.Windows.Forms.CheckBox();
			this.ChkOptionsDbSchenkerPhoneNotif = new System.Windows.Forms.CheckBox();
			this.label131 = new System.Windows.Forms.Label();
			this.TabDbSchenkerClo = new System.Windows.Forms.TabPage();
			GrpOptionsDbSchenkerExportDeclarant = new System.Windows.Forms.GroupBox();
			LblOptionsDbSchenkerExportType = new System.Windows.Forms.Label();
			CmbOptionsDbSchenkerExportType = new System.Windows.Forms.ComboBox();
			LblOptionsDbSchenkerExportCompany = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerExportCompany = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerExportStreet = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerExportStreet = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerExportZip = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerExportZip = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerExportCity = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerExportCity = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerExportCountry = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerExportCountry = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerExportPhone = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerExportPhone = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerExportEmail = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerExportEmail = new System.Windows.Forms.TextBox();
			GrpOptionsDbSchenkerImportDeclarant = new System.Windows.Forms.GroupBox();
			LblOptionsDbSchenkerImportType = new System.Windows.Forms.Label();
			CmbOptionsDbSchenkerImportType = new System.Windows.Forms.ComboBox();
			LblOptionsDbSchenkerImportCompany = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerImportCompany = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerImportStreet = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerImportStreet = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerImportZip = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerImportZip = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerImportCity = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerImportCity = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerImportCountry = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerImportCountry = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerImportPhone = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerImportPhone = new System.Windows.Forms.TextBox();
			LblOptionsDbSchenkerImportEmail = new System.Windows.Forms.Label();
			TxtOptionsDbSchenkerImportEmail = new System.Windows.Forms.TextBox();
			this.japo = new System.Windows.Forms.TabPage();
			GrpOptionsJapoAdditionalServices = new System.Windows.Forms.GroupBox();
			ChkOptionsJapoAdditionalService1 = new System.Windows.Forms.CheckBox();
			this.label137 = new System.Windows.Forms.Label();
			this.GrdOptionsJapoContent = new System.Windows.Forms.DataGridView();
			this.TxtOptionsJapoContent = new System.Windows.Forms.TextBox();
			this.label136 = new System.Windows.Forms.Label();
			this.ChkOptionsJapoEmailNotif = new System.Windows.Forms.CheckBox();
			this.ChkOptionsJapoSMSNotification = new System.Windows.Forms.CheckBox();
			this.liftago = new System.Windows.Forms.TabPage();
			this.TxtOptionsLiftagoNoteDriver = new System.Windows.Forms.TextBox();
			this.label149 = new System.Windows.Forms.Label();
			this.groupBox23 = new System.Windows.Forms.GroupBox();
			this.label143 = new System.Windows.Forms.Label();
			this.label144 = new System.Windows.Forms.Label();
			this.label145 = new System.Windows.Forms.Label();
			this.groupBox24 = new System.Windows.Forms.GroupBox();
			this.label146 = new System.Windows.Forms.Label();
			this.label147 = new System.Windows.Forms.Label();
			this.label148 = new System.Windows.Forms.Label();
			LblOptionsLiftagoStreetAppend = new System.Windows.Forms.Label();
			this.magyarposta = new System.Windows.Forms.TabPage();
			GrpOptionsMagyarPostaAdditionalServices = new System.Windows.Forms.GroupBox();
			ChkOptionsMagyarPostaAdditionalService1 = new System.Windows.Forms.CheckBox();
			this.TxtOptionsMagyarPostaContent = new System.Windows.Forms.TextBox();
			this.label158 = new System.Windows.Forms.Label();
			this.TxtOptionsMagyarPostaBankNumber = new System.Windows.Forms.TextBox();
			this.label157 = new System.Windows.Forms.Label();
			this.label154 = new System.Windows.Forms.Label();
			this.GrdOptionsMagyarPostaContent = new System.Windows.Forms.DataGridView();
			this.TxtOptionsMagyarPostaContentProductCode = new System.Windows.Forms.TextBox();
			this.label153 = new System.Windows.Forms.Label();
			this.groupBox25 = new System.Windows.Forms.GroupBox();
			this.CmbOptionsMagyarPostaDeliveryTime = new System.Windows.Forms.ComboBox();
			this.label151 = new System.Windows.Forms.Label();
			this.label152 = new System.Windows.Forms.Label();
			this.groupBox26 = new System.Windows.Forms.GroupBox();
			this.label155 = new System.Windows.Forms.Label();
			this.label156 = new System.Windows.Forms.Label();
			this.ChkOptionsMagyarPostaEmailNotif = new System.Windows.Forms.CheckBox();
			this.ChkOptionsMagyarPostaPhoneNotif = new System.Windows.Forms.CheckBox();
			this.CmbOptionsMagyarPostaSize = new System.Windows.Forms.ComboBox();
			this.label150 = new System.Windows.Forms.Label();
			this.sds = new System.Windows.Forms.TabPage();
			GrpOptionsSDSAdditionalServices = new System.Windows.Forms.GroupBox();
			ChkOptionsSDSAdditionalServiceNRB = new System.Windows.Forms.CheckBox();
			ChkOptionsSDSAdditionalServiceHAP = new System.Windows.Forms.CheckBox();
			this.checkBox2NRZ = new System.Windows.Forms.CheckBox();
			ChkOptionsSDSAdditionalServiceVDP = new System.Windows.Forms.CheckBox();
			ChkOptionsSDSAdditionalServiceEUR = new System.Windows.Forms.CheckBox();
			ChkOptionsSDSAdditionalServiceVDL = new System.Windows.Forms.CheckBox();
			this.groupBox32 = new System.Windows.Forms.GroupBox();
			this.label168 = new System.Windows.Forms.Label();
			this.label169 = new System.Windows.Forms.Label();
			this.label170 = new System.Windows.Forms.Label();
			this.groupBox33 = new System.Windows.Forms.GroupBox();
			this.label171 = new System.Windows.Forms.Label();
			this.label172 = new System.Windows.Forms.Label();
			this.label173 = new System.Windows.Forms.Label();
			this.TxtOptionsSDSContent = new System.Windows.Forms.TextBox();
			this.label175 = new System.Windows.Forms.Label();
			LblOptionsSDSHouseNumber = new System.Windows.Forms.Label();
			this.qdl = new System.Windows.Forms.TabPage();
			this.TxtOptionsQDLBankNumber = new System.Windows.Forms.TextBox();
			this.label179 = new System.Windows.Forms.Label();
			this.ChkOptionsQDLPieceNumbers = new System.Windows.Forms.CheckBox();
			this.ChkOptionsQDLDelInsurance = new System.Windows.Forms.CheckBox();
			this.ChkOptionsQDLSMSNotif = new System.Windows.Forms.CheckBox();
			this.ChkOptionsQDLPhoneNotif = new System.Windows.Forms.CheckBox();
			this.groupBox30 = new System.Windows.Forms.GroupBox();
			this.label178 = new System.Windows.Forms.Label();
			this.inpost = new System.Windows.Forms.TabPage();
			this.ChkOptionsInPostVDLService = new System.Windows.Forms.CheckBox();
			this.ChkOptionsInPostDelInsurance = new System.Windows.Forms.CheckBox();
			this.ChkOptionsInPostSMSNotif = new System.Windows.Forms.CheckBox();
			this.ChkOptionsInPostEmailNotif = new System.Windows.Forms.CheckBox();
			this.expedico = new System.Windows.Forms.TabPage();
			this.ChkOptionsExpedicoSMSNotif = new System.Windows.Forms.CheckBox();
			this.ChkOptionsExpedicoEmailNotif = new System.Windows.Forms.CheckBox();
			LblOptionsExpedicoHouseNumber = new System.Windows.Forms.Label();
			this.onebyallegro = new System.Windows.Forms.TabPage();
			this.groupBox34 = new System.Windows.Forms.GroupBox();
			this.label196 = new System.Windows.Forms.Label();
			GrpOptionsObAAdditionalServices = new System.Windows.Forms.GroupBox();
			this.ChkOptionsObAServicesExchangeShipment = new System.Windows.Forms.CheckBox();
			this.ChkOptionsObAServicesDeliveryToDoor = new System.Windows.Forms.CheckBox();
			this.ChkOptionsObAGetPieceNr = new System.Windows.Forms.CheckBox();
			this.ChkOptionsObARequireAge = new System.Windows.Forms.CheckBox();
			this.TxtOptionsObAContent = new System.Windows.Forms.TextBox();
			this.label195 = new System.Windows.Forms.Label();
			this.TxtOptionsWidth = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.TxtOptionsHeight = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.TxtOptionsLenght = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.ChkOptionsCreditCard = new System.Windows.Forms.CheckBox();
			this.ChkOptionsSwap = new System.Windows.Forms.CheckBox();
			this.LblOptionsWarningLabelExists = new System.Windows.Forms.Label();
			this.CmbOptionsCurrency = new System.Windows.Forms.ComboBox();
			this.label40 = new System.Windows.Forms.Label();
			this.CmbOptionsInsCurrency = new System.Windows.Forms.ComboBox();
			this.label41 = new System.Windows.Forms.Label();
			this.openFileDialogPDFInvoice = new System.Windows.Forms.OpenFileDialog();
			this.TabOptions = new System.Windows.Forms.TabControl();
			this.prvni = new System.Windows.Forms.TabPage();
			this.GrpOptionsFedexAdr = new System.Windows.Forms.GroupBox();
			this.ChkOptionsFedexAdrHazardous = new System.Windows.Forms.CheckBox();
			this.ChkOptionsFedexAdrBattery = new System.Windows.Forms.CheckBox();
			this.ChkOptionsFedexAdrLimitedQuantity = new System.Windows.Forms.CheckBox();
			this.ChkOptionsFedexAdrReportableQuantities = new System.Windows.Forms.CheckBox();
			this.ChkOptionsFedexAdrOther = new System.Windows.Forms.CheckBox();
			this.ChkOptionsFedexAdrSmallQuantity = new System.Windows.Forms.CheckBox();
			this.ChkOptionsFedexAdrCargoAircraft = new System.Windows.Forms.CheckBox();
			this.LblOptionsFedexAdrRegulation = new System.Windows.Forms.Label();
			this.CmbOptionsFedexAdrRegulation = new System.Windows.Forms.ComboBox();
			this.LblOptionsFedexAdrAccessibility = new System.Windows.Forms.Label();
			this.CmbOptionsFedexAdrAccessibility = new System.Windows.Forms.ComboBox();
			this.GrpOptionsTntAdr = new System.Windows.Forms.GroupBox();
			this.LblOptionsTntAdrUnCode = new System.Windows.Forms.Label();
			this.LblOptionsTntAdrPackageGroup = new System.Windows.Forms.Label();
			this.CmbOptionsTntAdrPackageGroup = new System.Windows.Forms.ComboBox();
			this.ChkOptionsTntAdrHazardous = new System.Windows.Forms.CheckBox();
			this.ChkOptionsTntAdrLimitedQuantity = new System.Windows.Forms.CheckBox();
			this.ChkOptionsTntAdrBatteries = new System.Windows.Forms.CheckBox();
			this.LblOptionsTntAdrNapoveda = new System.Windows.Forms.Label();
			this.GrpOptionsADR = new System.Windows.Forms.GroupBox();
			this.OptionsADRGrid = new System.Windows.Forms.DataGridView();
			this.GrpOptionsMU = new System.Windows.Forms.GroupBox();
			this.TxtOptionsMULoadingLengthPallets = new System.Windows.Forms.NumericUpDown();
			this.label82 = new System.Windows.Forms.Label();
			this.TxtOptionsMUCount = new System.Windows.Forms.NumericUpDown();
			this.label83 = new System.Windows.Forms.Label();
			this.label159 = new System.Windows.Forms.Label();
			this.CmbOptionsMUType = new System.Windows.Forms.ComboBox();
			this.LblOptionsMUSubType = new System.Windows.Forms.Label();
			this.CmbOptionsMUSubType = new System.Windows.Forms.ComboBox();
			this.LblOptionsMUSubCount = new System.Windows.Forms.Label();
			this.TxtOptionsMUSubCount = new System.Windows.Forms.NumericUpDown();
			this.TxtOptionsVolume = new System.Windows.Forms.NumericUpDown();
			this.label30 = new System.Windows.Forms.Label();
			this.groupBox28 = new System.Windows.Forms.GroupBox();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();

			// TxtOptionsWeight
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsWeight)).BeginInit();

			// TxtOptionsPrice
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsPrice)).BeginInit();

			// TxtOptionsCodPrice
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsCodPrice)).BeginInit();

			// TxtOptionsDHLDEAdditionalFee
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsDHLDEAdditionalFee)).BeginInit();

			// TxtOptionsCPAge
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsCPAge)).BeginInit();

			// TxtOptionsSpringDeliveryCosts
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsSpringDeliveryCosts)).BeginInit();

			// GrpOptionsDPDBank
			this.GrpOptionsDPDBank.SuspendLayout();

			// TxtOptionsSDSWrapBackCount
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsSDSWrapBackCount)).BeginInit();

			// GrdOptionsDHLParcelContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsDHLParcelContent)).BeginInit();

			// GrpOptionsDbSchenkerCountryReference
			this.GrpOptionsDbSchenkerCountryReference.SuspendLayout();

			// GrpOptionsRabenCountryReference
			this.GrpOptionsRabenCountryReference.SuspendLayout();

			// GrpOptionsFedexBaterie
			this.GrpOptionsFedexBaterie.SuspendLayout();

			// GrdOptionsPPLContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsPPLContent)).BeginInit();

			// TabDhl
			this.TabDhl.SuspendLayout();

			// TabDhlHlavni
			this.TabDhlHlavni.SuspendLayout();

			// groupBox29
			this.groupBox29.SuspendLayout();

			// TabDhlClo
			this.TabDhlClo.SuspendLayout();

			// GrdOptionsDHLContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsDHLContent)).BeginInit();

			// TabOptionsParameters
			this.TabOptionsParameters.SuspendLayout();

			// cp
			this.cp.SuspendLayout();

			// GrdOptionsCPContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsCPContent)).BeginInit();

			// sp
			this.sp.SuspendLayout();

			// GrpOptionsSPServices
			this.GrpOptionsSPServices.SuspendLayout();

			// sameday
			this.sameday.SuspendLayout();

			// balikovna
			this.balikovna.SuspendLayout();

			// GrdOptionsBalikovnaContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsBalikovnaContent)).BeginInit();

			// TxtOptionsBalikovnaWrapBackCount
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsBalikovnaWrapBackCount)).BeginInit();

			// ppl
			this.ppl.SuspendLayout();

			// groupBox1
			this.groupBox1.SuspendLayout();

			// dhl
			this.dhl.SuspendLayout();

			// ups
			this.ups.SuspendLayout();

			// GrdOptionsUPSContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsUPSContent)).BeginInit();

			// GrpOptionsUPSNeutralize
			this.GrpOptionsUPSNeutralize.SuspendLayout();

			// pbh
			this.pbh.SuspendLayout();

			// GrdOptionsPBHContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsPBHContent)).BeginInit();

			// dhlsk
			this.dhlsk.SuspendLayout();

			// tnt
			this.tnt.SuspendLayout();

			// GrdOptionsTNTContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsTNTContent)).BeginInit();

			// sps
			this.sps.SuspendLayout();

			// zasilkovna
			this.zasilkovna.SuspendLayout();

			// groupBox31
			this.groupBox31.SuspendLayout();

			// GrdOptionsZasilkovnaContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsZasilkovnaContent)).BeginInit();

			// TxtOptionsZasilkovnaDeliveryCosts
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsZasilkovnaDeliveryCosts)).BeginInit();

			// toptrans
			this.toptrans.SuspendLayout();

			// groupBox5
			this.groupBox5.SuspendLayout();

			// TxtOptionsTT_WRAP_BACK_COUNT
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsTT_WRAP_BACK_COUNT)).BeginInit();

			// gw
			this.gw.SuspendLayout();

			// gwcz
			this.gwcz.SuspendLayout();

			// gls
			this.gls.SuspendLayout();

			// GrpOptionsGLSVdl
			this.GrpOptionsGLSVdl.SuspendLayout();

			// groupBox4
			this.groupBox4.SuspendLayout();

			// dpd
			this.dpd.SuspendLayout();

			// groupBox8
			this.groupBox8.SuspendLayout();

			// groupBox2
			this.groupBox2.SuspendLayout();

			// geis
			this.geis.SuspendLayout();

			// GrpOptionsGeisPickup
			this.GrpOptionsGeisPickup.SuspendLayout();

			// groupBox3
			this.groupBox3.SuspendLayout();

			// intime
			this.intime.SuspendLayout();

			// groupBox21
			this.groupBox21.SuspendLayout();

			// ulozenka
			this.ulozenka.SuspendLayout();

			// messenger
			this.messenger.SuspendLayout();

			// groupBox7
			this.groupBox7.SuspendLayout();

			// groupBox6
			this.groupBox6.SuspendLayout();

			// fofr
			this.fofr.SuspendLayout();

			// groupBox9
			this.groupBox9.SuspendLayout();

			// dhlde
			this.dhlde.SuspendLayout();

			// TabDhlDe
			this.TabDhlDe.SuspendLayout();

			// TabDhlDeHlavni
			this.TabDhlDeHlavni.SuspendLayout();

			// groupBox10
			this.groupBox10.SuspendLayout();

			// GrpOptionsDHLDEBranch
			this.GrpOptionsDHLDEBranch.SuspendLayout();

			// GrpOptionsDHLDEFullAge
			this.GrpOptionsDHLDEFullAge.SuspendLayout();

			// TabDhlDeClo
			this.TabDhlDeClo.SuspendLayout();

			// GrdOptionsDHLDEContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsDHLDEContent)).BeginInit();

			// fedex
			this.fedex.SuspendLayout();

			// TabFedex
			this.TabFedex.SuspendLayout();

			// TabFedexHlavni
			this.TabFedexHlavni.SuspendLayout();

			// groupBox11
			this.groupBox11.SuspendLayout();

			// TabFedexClo
			this.TabFedexClo.SuspendLayout();

			// GrdOptionsFedexContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsFedexContent)).BeginInit();

			// TabFedexDovozce
			this.TabFedexDovozce.SuspendLayout();

			// GrpOptionsFedexNeutralize
			this.GrpOptionsFedexNeutralize.SuspendLayout();

			// GrpOptionsFedexFaktura
			this.GrpOptionsFedexFaktura.SuspendLayout();

			// dachser
			this.dachser.SuspendLayout();

			// GrpOptionsDachserCountryRef
			this.GrpOptionsDachserCountryRef.SuspendLayout();

			// groupBox15
			this.groupBox15.SuspendLayout();

			// dhlparcel
			this.dhlparcel.SuspendLayout();

			// raben
			this.raben.SuspendLayout();

			// GrpOptionsRabenAdditionalServices
			this.GrpOptionsRabenAdditionalServices.SuspendLayout();

			// groupBox22
			this.groupBox22.SuspendLayout();

			// groupBox12
			this.groupBox12.SuspendLayout();

			// groupBox13
			this.groupBox13.SuspendLayout();

			// TxtOptionsRaben_WRAP_BACK_COUNT
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsRaben_WRAP_BACK_COUNT)).BeginInit();

			// spring
			this.spring.SuspendLayout();

			// GrdOptionsSpringContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsSpringContent)).BeginInit();

			// dhlfreightec
			this.dhlfreightec.SuspendLayout();

			// TxtOptionsDHLFreightECWrapBackCount
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsDHLFreightECWrapBackCount)).BeginInit();

			// kurier
			this.kurier.SuspendLayout();

			// groupBox27
			this.groupBox27.SuspendLayout();

			// dbschenker
			this.dbschenker.SuspendLayout();

			// TabDbSchenker
			this.TabDbSchenker.SuspendLayout();

			// TabDbSchenkerHlavni
			this.TabDbSchenkerHlavni.SuspendLayout();

			// GrpOptionsDbSchenkerAdditionalServices
			GrpOptionsDbSchenkerAdditionalServices.SuspendLayout();

			// TxtOptionsDbSchenkerTransformTempFrom
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsDbSchenkerTransformTempFrom)).BeginInit();

			// TxtOptionsDbSchenkerTransformTempTo
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsDbSchenkerTransformTempTo)).BeginInit();

			// groupBox19
			this.groupBox19.SuspendLayout();

			// groupBox20
			this.groupBox20.SuspendLayout();

			// TabDbSchenkerClo
			this.TabDbSchenkerClo.SuspendLayout();

			// GrpOptionsDbSchenkerExportDeclarant
			GrpOptionsDbSchenkerExportDeclarant.SuspendLayout();

			// GrpOptionsDbSchenkerImportDeclarant
			GrpOptionsDbSchenkerImportDeclarant.SuspendLayout();

			// japo
			this.japo.SuspendLayout();

			// GrpOptionsJapoAdditionalServices
			GrpOptionsJapoAdditionalServices.SuspendLayout();

			// GrdOptionsJapoContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsJapoContent)).BeginInit();

			// liftago
			this.liftago.SuspendLayout();

			// groupBox23
			this.groupBox23.SuspendLayout();

			// groupBox24
			this.groupBox24.SuspendLayout();

			// magyarposta
			this.magyarposta.SuspendLayout();

			// GrpOptionsMagyarPostaAdditionalServices
			GrpOptionsMagyarPostaAdditionalServices.SuspendLayout();

			// GrdOptionsMagyarPostaContent
			((System.ComponentModel.ISupportInitialize)(this.GrdOptionsMagyarPostaContent)).BeginInit();

			// groupBox25
			this.groupBox25.SuspendLayout();

			// groupBox26
			this.groupBox26.SuspendLayout();

			// sds
			this.sds.SuspendLayout();

			// GrpOptionsSDSAdditionalServices
			GrpOptionsSDSAdditionalServices.SuspendLayout();

			// groupBox32
			this.groupBox32.SuspendLayout();

			// groupBox33
			this.groupBox33.SuspendLayout();

			// qdl
			this.qdl.SuspendLayout();

			// groupBox30
			this.groupBox30.SuspendLayout();

			// inpost
			this.inpost.SuspendLayout();

			// expedico
			this.expedico.SuspendLayout();

			// onebyallegro
			this.onebyallegro.SuspendLayout();

			// groupBox34
			this.groupBox34.SuspendLayout();

			// GrpOptionsObAAdditionalServices
			GrpOptionsObAAdditionalServices.SuspendLayout();

			// TxtOptionsWidth
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsWidth)).BeginInit();

			// TxtOptionsHeight
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsHeight)).BeginInit();

			// TxtOptionsLenght
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsLenght)).BeginInit();

			// TabOptions
			this.TabOptions.SuspendLayout();

			// prvni
			this.prvni.SuspendLayout();

			// GrpOptionsFedexAdr
			this.GrpOptionsFedexAdr.SuspendLayout();

			// GrpOptionsTntAdr
			this.GrpOptionsTntAdr.SuspendLayout();

			// GrpOptionsADR
			this.GrpOptionsADR.SuspendLayout();

			// OptionsADRGrid
			((System.ComponentModel.ISupportInitialize)(this.OptionsADRGrid)).BeginInit();

			// GrpOptionsMU
			this.GrpOptionsMU.SuspendLayout();

			// TxtOptionsMULoadingLengthPallets
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsMULoadingLengthPallets)).BeginInit();

			// TxtOptionsMUCount
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsMUCount)).BeginInit();

			// TxtOptionsMUSubCount
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsMUSubCount)).BeginInit();

			// TxtOptionsVolume
			((System.ComponentModel.ISupportInitialize)(this.TxtOptionsVolume)).BeginInit();

			// groupBox28
			this.groupBox28.SuspendLayout();
			this.SuspendLayout();

			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(71, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Počet balíků:";

			// CmbOptionsPackagesCount
			this.CmbOptionsPackagesCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbOptionsPackagesCount.FormattingEnabled = true;
			this.CmbOptionsPackagesCount.Items.AddRange(new object[] {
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
			this.CmbOptionsPackagesCount.Location = new System.Drawing.Point(82, 22);
			this.CmbOptionsPackagesCount.Name = "CmbOptionsPackagesCount";
			this.CmbOptionsPackagesCount.Size = new System.Drawing.Size(84, 21);
			this.CmbOptionsPackagesCount.TabIndex = 1;
			this.CmbOptionsPackagesCount.SelectedIndexChanged += new System.EventHandler(this.CmbOptionsPackagesCount_SelectedIndexChanged);

			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(59, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Váha v kg:";

			// TxtOptionsWeight
			this.TxtOptionsWeight.DecimalPlaces = 3;
			this.TxtOptionsWeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.TxtOptionsWeight.Location = new System.Drawing.Point(72, 37);
			this.TxtOptionsWeight.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.TxtOptionsWeight.Name = "TxtOptionsWeight";
			this.TxtOptionsWeight.Size = new System.Drawing.Size(90, 20);
			this.TxtOptionsWeight.TabIndex = 2;
			this.TxtOptionsWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TxtOptionsWeight.Enter += new System.EventHandler(this.SelectTextOnEnter);

			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(349, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 13);
			this.label3.TabIndex = 24;
			this.label3.Text = "Poznámka:";

			// TxtOptionsNote
			this.TxtOptionsNote.Location = new System.Drawing.Point(352, 25);
			this.TxtOptionsNote.Multiline = true;
			this.TxtOptionsNote.Name = "TxtOptionsNote";
			this.TxtOptionsNote.Size = new System.Drawing.Size(253, 49);
			this.TxtOptionsNote.TabIndex = 12;

			// BtnOptionsSave
			this.BtnOptionsSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnOptionsSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(123)))), ((int)(((byte)(255)))));
			this.BtnOptionsSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOptionsSave.ForeColor = System.Drawing.Color.White;
			this.BtnOptionsSave.Location = new System.Drawing.Point(396, 624);
			this.BtnOptionsSave.Name = "BtnOptionsSave";
			this.BtnOptionsSave.Size = new System.Drawing.Size(98, 35);
			this.BtnOptionsSave.TabIndex = 27;
			this.BtnOptionsSave.Text = "Použít";
			this.BtnOptionsSave.UseVisualStyleBackColor = false;

			// TxtOptionsPrice
			this.TxtOptionsPrice.DecimalPlaces = 2;
			this.TxtOptionsPrice.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.TxtOptionsPrice.Location = new System.Drawing.Point(73, 7);
			this.TxtOptionsPrice.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
			this.TxtOptionsPrice.Name = "TxtOptionsPrice";
			this.TxtOptionsPrice.Size = new System.Drawing.Size(89, 20);
			this.TxtOptionsPrice.TabIndex = 4;
			this.TxtOptionsPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TxtOptionsPrice.Enter += new System.EventHandler(this.SelectTextOnEnter);

			// label4
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(69, 13);
			this.label4.TabIndex = 28;
			this.label4.Text = "Udaná cena:";

			// TxtOptionsCodPrice
			this.TxtOptionsCodPrice.DecimalPlaces = 2;
			this.TxtOptionsCodPrice.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.TxtOptionsCodPrice.Location = new System.Drawing.Point(61, 22);
			this.TxtOptionsCodPrice.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
			this.TxtOptionsCodPrice.Name = "TxtOptionsCodPrice";
			this.TxtOptionsCodPrice.Size = new System.Drawing.Size(89, 20);
			this.TxtOptionsCodPrice.TabIndex = 5;
			this.TxtOptionsCodPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TxtOptionsCodPrice.Enter += new System.EventHandler(this.SelectTextOnEnter);

			// label5
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(7, 25);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(49, 13);
			this.label5.TabIndex = 30;
			this.label5.Text = "Dobírka:";

			// toolTip1
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 100;
			this.toolTip1.ReshowDelay = 100;

			// TxtOptionsDHLContent
			this.TxtOptionsDHLContent.Location = new System.Drawing.Point(117, 8);
			this.TxtOptionsDHLContent.MaxLength = 90;
			this.TxtOptionsDHLContent.Name = "TxtOptionsDHLContent";
			this.TxtOptionsDHLContent.Size = new System.Drawing.Size(228, 20);
			this.TxtOptionsDHLContent.TabIndex = 1;
			this.toolTip1.SetToolTip(this.TxtOptionsDHLContent, "Maximálně 90 znaků");

			// TxtOptionsUPSRegion
			this.TxtOptionsUPSRegion.Location = new System.Drawing.Point(373, 5);
			this.TxtOptionsUPSRegion.MaxLength = 90;
			this.TxtOptionsUPSRegion.Name = "TxtOptionsUPSRegion";
			this.TxtOptionsUPSRegion.Size = new System.Drawing.Size(88, 20);
			this.TxtOptionsUPSRegion.TabIndex = 3;
			this.toolTip1.SetToolTip(this.TxtOptionsUPSRegion, "Maximálně 90 znaků");

			// TxtOptionsTNTRegion
			this.TxtOptionsTNTRegion.Location = new System.Drawing.Point(53, 37);
			this.TxtOptionsTNTRegion.MaxLength = 90;
			this.TxtOptionsTNTRegion.Name = "TxtOptionsTNTRegion";
			this.TxtOptionsTNTRegion.Size = new System.Drawing.Size(142, 20);
			this.TxtOptionsTNTRegion.TabIndex = 15;
			this.toolTip1.SetToolTip(this.TxtOptionsTNTRegion, "Maximálně 90 znaků");

			// TxtOptionsTT_WRAP_BACK_NOTE
			this.TxtOptionsTT_WRAP_BACK_NOTE.Location = new System.Drawing.Point(335, 42);
			this.TxtOptionsTT_WRAP_BACK_NOTE.MaxLength = 40;
			this.TxtOptionsTT_WRAP_BACK_NOTE.Name = "TxtOptionsTT_WRAP_BACK_NOTE";
			this.TxtOptionsTT_WRAP_BACK_NOTE.Size = new System.Drawing.Size(159, 20);
			this.TxtOptionsTT_WRAP_BACK_NOTE.TabIndex = 52;
			this.toolTip1.SetToolTip(this.TxtOptionsTT_WRAP_BACK_NOTE, "Maximálně 90 znaků");

			// TxtOptionsZasilkovnaRegion
			this.TxtOptionsZasilkovnaRegion.Location = new System.Drawing.Point(236, 46);
			this.TxtOptionsZasilkovnaRegion.MaxLength = 90;
			this.TxtOptionsZasilkovnaRegion.Name = "TxtOptionsZasilkovnaRegion";
			this.TxtOptionsZasilkovnaRegion.Size = new System.Drawing.Size(101, 20);
			this.TxtOptionsZasilkovnaRegion.TabIndex = 51;
			this.toolTip1.SetToolTip(this.TxtOptionsZasilkovnaRegion, "Maximálně 90 znaků");

			// TxtOptionsUPSDelExworksAccountNumber
			this.TxtOptionsUPSDelExworksAccountNumber.Location = new System.Drawing.Point(373, 34);
			this.TxtOptionsUPSDelExworksAccountNumber.MaxLength = 90;
			this.TxtOptionsUPSDelExworksAccountNumber.Name = "TxtOptionsUPSDelExworksAccountNumber";
			this.TxtOptionsUPSDelExworksAccountNumber.Size = new System.Drawing.Size(88, 20);
			this.TxtOptionsUPSDelExworksAccountNumber.TabIndex = 48;
			this.toolTip1.SetToolTip(this.TxtOptionsUPSDelExworksAccountNumber, "Povinný v případě platby přepravy = “1“ / “2“ / “3“\r\n");

			// TxtOptionsUPSDelExworksZIP
			this.TxtOptionsUPSDelExworksZIP.Location = new System.Drawing.Point(373, 61);
			this.TxtOptionsUPSDelExworksZIP.MaxLength = 90;
			this.TxtOptionsUPSDelExworksZIP.Name = "TxtOptionsUPSDelExworksZIP";
			this.TxtOptionsUPSDelExworksZIP.Size = new System.Drawing.Size(88, 20);
			this.TxtOptionsUPSDelExworksZIP.TabIndex = 50;
			this.toolTip1.SetToolTip(this.TxtOptionsUPSDelExworksZIP, "Povinný v případě platby přepravy = “1“ / “2“ / “3“");

			// label28
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(284, 65);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(87, 13);
			this.label28.TabIndex = 49;
			this.label28.Text = "PSČ pro ID účtu:";
			this.toolTip1.SetToolTip(this.label28, "Povinný v případě del_exworks = “1“ / “2“ / “3“");

			// TxtOptionsGWContent
			this.TxtOptionsGWContent.Location = new System.Drawing.Point(127, 189);
			this.TxtOptionsGWContent.MaxLength = 24;
			this.TxtOptionsGWContent.Multiline = true;
			this.TxtOptionsGWContent.Name = "TxtOptionsGWContent";
			this.TxtOptionsGWContent.Size = new System.Drawing.Size(433, 35);
			this.TxtOptionsGWContent.TabIndex = 47;
			this.toolTip1.SetToolTip(this.TxtOptionsGWContent, "Maximálně 90 znaků");

			// BtnZasilkovnaReadContentDataFromRecordItems
			this.BtnZasilkovnaReadContentDataFromRecordItems.Location = new System.Drawing.Point(151, 145);
			this.BtnZasilkovnaReadContentDataFromRecordItems.Name = "BtnZasilkovnaReadContentDataFromRecordItems";
			this.BtnZasilkovnaReadContentDataFromRecordItems.Size = new System.Drawing.Size(102, 20);
			this.BtnZasilkovnaReadContentDataFromRecordItems.TabIndex = 52;
			this.BtnZasilkovnaReadContentDataFromRecordItems.Text = "Načíst z položek";
			this.toolTip1.SetToolTip(this.BtnZasilkovnaReadContentDataFromRecordItems, "Předvyplní tabulku pro celní řízení z položek dokladu");
			this.BtnZasilkovnaReadContentDataFromRecordItems.UseVisualStyleBackColor = true;
			this.BtnZasilkovnaReadContentDataFromRecordItems.Visible = false;
			this.BtnZasilkovnaReadContentDataFromRecordItems.Click += new System.EventHandler(this.BtnReadContentDataFromRecordItems_Click);

			// TxtOptionsGLSSm1Text
			this.TxtOptionsGLSSm1Text.Location = new System.Drawing.Point(153, 62);
			this.TxtOptionsGLSSm1Text.MaxLength = 170;
			this.TxtOptionsGLSSm1Text.Multiline = true;
			this.TxtOptionsGLSSm1Text.Name = "TxtOptionsGLSSm1Text";
			this.TxtOptionsGLSSm1Text.ReadOnly = true;
			this.TxtOptionsGLSSm1Text.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.TxtOptionsGLSSm1Text.Size = new System.Drawing.Size(402, 39);
			this.TxtOptionsGLSSm1Text.TabIndex = 54;
			this.toolTip1.SetToolTip(this.TxtOptionsGLSSm1Text, "Maximálně 90 znaků");

			// TxtOptionsPPLB2APickupDate
			this.TxtOptionsPPLB2APickupDate.Checked = false;
			this.TxtOptionsPPLB2APickupDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsPPLB2APickupDate.Location = new System.Drawing.Point(198, 19);
			this.TxtOptionsPPLB2APickupDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsPPLB2APickupDate.Name = "TxtOptionsPPLB2APickupDate";
			this.TxtOptionsPPLB2APickupDate.ShowCheckBox = true;
			this.TxtOptionsPPLB2APickupDate.Size = new System.Drawing.Size(98, 20);
			this.TxtOptionsPPLB2APickupDate.TabIndex = 50;
			this.toolTip1.SetToolTip(this.TxtOptionsPPLB2APickupDate, "Datum plánované realizace přepravy (vyzvednutí balíků na místě „B“). Pokud není vyplněné, nastaví se automaticky datum\r\nnásledujícího pracovního dne.");

			// TxtOptionsDPDB2APickupDate
			this.TxtOptionsDPDB2APickupDate.Checked = false;
			this.TxtOptionsDPDB2APickupDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsDPDB2APickupDate.Location = new System.Drawing.Point(196, 19);
			this.TxtOptionsDPDB2APickupDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsDPDB2APickupDate.Name = "TxtOptionsDPDB2APickupDate";
			this.TxtOptionsDPDB2APickupDate.ShowCheckBox = true;
			this.TxtOptionsDPDB2APickupDate.Size = new System.Drawing.Size(98, 20);
			this.TxtOptionsDPDB2APickupDate.TabIndex = 50;
			this.toolTip1.SetToolTip(this.TxtOptionsDPDB2APickupDate, "Datum plánované realizace přepravy (vyzvednutí balíků na místě „B“). Pokud není vyplněné, nastaví se automaticky datum\r\nnásledujícího pracovního dne.");

			// TxtOptionsGeisB2APickupDate
			this.TxtOptionsGeisB2APickupDate.Checked = false;
			this.TxtOptionsGeisB2APickupDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsGeisB2APickupDate.Location = new System.Drawing.Point(196, 19);
			this.TxtOptionsGeisB2APickupDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsGeisB2APickupDate.Name = "TxtOptionsGeisB2APickupDate";
			this.TxtOptionsGeisB2APickupDate.ShowCheckBox = true;
			this.TxtOptionsGeisB2APickupDate.Size = new System.Drawing.Size(98, 20);
			this.TxtOptionsGeisB2APickupDate.TabIndex = 50;
			this.toolTip1.SetToolTip(this.TxtOptionsGeisB2APickupDate, "Datum plánované realizace přepravy (vyzvednutí balíků na místě „B“). Pokud není vyplněné, nastaví se automaticky datum\r\nnásledujícího pracovního dne.");

			// TxtOptionsGLSB2APickupDate
			this.TxtOptionsGLSB2APickupDate.Checked = false;
			this.TxtOptionsGLSB2APickupDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsGLSB2APickupDate.Location = new System.Drawing.Point(196, 19);
			this.TxtOptionsGLSB2APickupDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsGLSB2APickupDate.Name = "TxtOptionsGLSB2APickupDate";
			this.TxtOptionsGLSB2APickupDate.ShowCheckBox = true;
			this.TxtOptionsGLSB2APickupDate.Size = new System.Drawing.Size(98, 20);
			this.TxtOptionsGLSB2APickupDate.TabIndex = 50;
			this.toolTip1.SetToolTip(this.TxtOptionsGLSB2APickupDate, "Datum plánované realizace přepravy (vyzvednutí balíků na místě „B“). Pokud není vyplněné, nastaví se automaticky datum\r\nnásledujícího pracovního dne.");

			// ChkOptionsZasilkovnaReturnFinalCarrierId
			this.ChkOptionsZasilkovnaReturnFinalCarrierId.AutoSize = true;
			this.ChkOptionsZasilkovnaReturnFinalCarrierId.Location = new System.Drawing.Point(379, 43);
			this.ChkOptionsZasilkovnaReturnFinalCarrierId.Name = "ChkOptionsZasilkovnaReturnFinalCarrierId";
			this.ChkOptionsZasilkovnaReturnFinalCarrierId.Size = new System.Drawing.Size(234, 17);
			this.ChkOptionsZasilkovnaReturnFinalCarrierId.TabIndex = 53;
			this.ChkOptionsZasilkovnaReturnFinalCarrierId.Tag = "40";
			this.ChkOptionsZasilkovnaReturnFinalCarrierId.Text = "Odkaz na balík na web cílového přepravce";
			this.toolTip1.SetToolTip(this.ChkOptionsZasilkovnaReturnFinalCarrierId, "Pokud zaškrtnete, tak ve sledovacím odkazu bude odkaz na web cílového přepravce využívaného Zásilkovnou.\r\nPokud nezaškrtnete, tak ve sledovacím odkazu bude odkaz na web Zásilkovny.\r\n");
			this.ChkOptionsZasilkovnaReturnFinalCarrierId.UseVisualStyleBackColor = true;

			// TxtOptionsTopTransB2APickupDate
			this.TxtOptionsTopTransB2APickupDate.Checked = false;
			this.TxtOptionsTopTransB2APickupDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsTopTransB2APickupDate.Location = new System.Drawing.Point(196, 19);
			this.TxtOptionsTopTransB2APickupDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsTopTransB2APickupDate.Name = "TxtOptionsTopTransB2APickupDate";
			this.TxtOptionsTopTransB2APickupDate.ShowCheckBox = true;
			this.TxtOptionsTopTransB2APickupDate.Size = new System.Drawing.Size(98, 20);
			this.TxtOptionsTopTransB2APickupDate.TabIndex = 50;
			this.toolTip1.SetToolTip(this.TxtOptionsTopTransB2APickupDate, "Datum plánované realizace přepravy (vyzvednutí balíků na místě „B“). Pokud není vyplněné, nastaví se automaticky datum\r\nnásledujícího pracovního dne.");

			// TxtOptionsGWCZContent
			this.TxtOptionsGWCZContent.Location = new System.Drawing.Point(119, 161);
			this.TxtOptionsGWCZContent.MaxLength = 24;
			this.TxtOptionsGWCZContent.Multiline = true;
			this.TxtOptionsGWCZContent.Name = "TxtOptionsGWCZContent";
			this.TxtOptionsGWCZContent.Size = new System.Drawing.Size(364, 35);
			this.TxtOptionsGWCZContent.TabIndex = 58;
			this.toolTip1.SetToolTip(this.TxtOptionsGWCZContent, "Maximálně 90 znaků");

			// TxtOptionsDHLRegion
			this.TxtOptionsDHLRegion.Location = new System.Drawing.Point(401, 9);
			this.TxtOptionsDHLRegion.MaxLength = 90;
			this.TxtOptionsDHLRegion.Name = "TxtOptionsDHLRegion";
			this.TxtOptionsDHLRegion.Size = new System.Drawing.Size(140, 20);
			this.TxtOptionsDHLRegion.TabIndex = 13;
			this.toolTip1.SetToolTip(this.TxtOptionsDHLRegion, "Maximálně 90 znaků");

			// TxtOptionsMessengerPickupDate
			this.TxtOptionsMessengerPickupDate.Checked = false;
			this.TxtOptionsMessengerPickupDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsMessengerPickupDate.Location = new System.Drawing.Point(129, 13);
			this.TxtOptionsMessengerPickupDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsMessengerPickupDate.Name = "TxtOptionsMessengerPickupDate";
			this.TxtOptionsMessengerPickupDate.ShowCheckBox = true;
			this.TxtOptionsMessengerPickupDate.Size = new System.Drawing.Size(114, 20);
			this.TxtOptionsMessengerPickupDate.TabIndex = 52;
			this.toolTip1.SetToolTip(this.TxtOptionsMessengerPickupDate, "Datum vyzvednutí zásilky u odesílatele");

			// TxtOptionsMessengerPickupTimeFrom
			this.TxtOptionsMessengerPickupTimeFrom.Checked = false;
			this.TxtOptionsMessengerPickupTimeFrom.CustomFormat = "HH:mm";
			this.TxtOptionsMessengerPickupTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.TxtOptionsMessengerPickupTimeFrom.Location = new System.Drawing.Point(317, 14);
			this.TxtOptionsMessengerPickupTimeFrom.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsMessengerPickupTimeFrom.Name = "TxtOptionsMessengerPickupTimeFrom";
			this.TxtOptionsMessengerPickupTimeFrom.ShowCheckBox = true;
			this.TxtOptionsMessengerPickupTimeFrom.ShowUpDown = true;
			this.TxtOptionsMessengerPickupTimeFrom.Size = new System.Drawing.Size(78, 20);
			this.TxtOptionsMessengerPickupTimeFrom.TabIndex = 54;
			this.toolTip1.SetToolTip(this.TxtOptionsMessengerPickupTimeFrom, "Čas kdy nejdříve je možné zásilku vyzvednout u odesílatele.");

			// TxtOptionsMessengerPickupTimeTo
			this.TxtOptionsMessengerPickupTimeTo.Checked = false;
			this.TxtOptionsMessengerPickupTimeTo.CustomFormat = "HH:mm";
			this.TxtOptionsMessengerPickupTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.TxtOptionsMessengerPickupTimeTo.Location = new System.Drawing.Point(424, 14);
			this.TxtOptionsMessengerPickupTimeTo.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsMessengerPickupTimeTo.Name = "TxtOptionsMessengerPickupTimeTo";
			this.TxtOptionsMessengerPickupTimeTo.ShowCheckBox = true;
			this.TxtOptionsMessengerPickupTimeTo.ShowUpDown = true;
			this.TxtOptionsMessengerPickupTimeTo.Size = new System.Drawing.Size(76, 20);
			this.TxtOptionsMessengerPickupTimeTo.TabIndex = 56;
			this.toolTip1.SetToolTip(this.TxtOptionsMessengerPickupTimeTo, "Čas kdy nejpozději je možné zásilku vyzvednout u odesílatele.");

			// TxtOptionsMessengerDeliveryTimeFrom
			this.TxtOptionsMessengerDeliveryTimeFrom.Checked = false;
			this.TxtOptionsMessengerDeliveryTimeFrom.CustomFormat = "HH:mm";
			this.TxtOptionsMessengerDeliveryTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.TxtOptionsMessengerDeliveryTimeFrom.Location = new System.Drawing.Point(317, 13);
			this.TxtOptionsMessengerDeliveryTimeFrom.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsMessengerDeliveryTimeFrom.Name = "TxtOptionsMessengerDeliveryTimeFrom";
			this.TxtOptionsMessengerDeliveryTimeFrom.ShowCheckBox = true;
			this.TxtOptionsMessengerDeliveryTimeFrom.ShowUpDown = true;
			this.TxtOptionsMessengerDeliveryTimeFrom.Size = new System.Drawing.Size(78, 20);
			this.TxtOptionsMessengerDeliveryTimeFrom.TabIndex = 54;
			this.toolTip1.SetToolTip(this.TxtOptionsMessengerDeliveryTimeFrom, "Čas kdy nejdříve je možné zásilku vyzvednout u odesílatele.");

			// TxtOptionsMessengerDeliveryDate
			this.TxtOptionsMessengerDeliveryDate.Checked = false;
			this.TxtOptionsMessengerDeliveryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsMessengerDeliveryDate.Location = new System.Drawing.Point(129, 13);
			this.TxtOptionsMessengerDeliveryDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsMessengerDeliveryDate.Name = "TxtOptionsMessengerDeliveryDate";
			this.TxtOptionsMessengerDeliveryDate.ShowCheckBox = true;
			this.TxtOptionsMessengerDeliveryDate.Size = new System.Drawing.Size(114, 20);
			this.TxtOptionsMessengerDeliveryDate.TabIndex = 52;
			this.toolTip1.SetToolTip(this.TxtOptionsMessengerDeliveryDate, "Datum vyzvednutí zásilky u odesílatele");

			// TxtOptionsMessengerDeliveryTimeTo
			this.TxtOptionsMessengerDeliveryTimeTo.Checked = false;
			this.TxtOptionsMessengerDeliveryTimeTo.CustomFormat = "HH:mm";
			this.TxtOptionsMessengerDeliveryTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.TxtOptionsMessengerDeliveryTimeTo.Location = new System.Drawing.Point(424, 13);
			this.TxtOptionsMessengerDeliveryTimeTo.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsMessengerDeliveryTimeTo.Name = "TxtOptionsMessengerDeliveryTimeTo";
			this.TxtOptionsMessengerDeliveryTimeTo.ShowCheckBox = true;
			this.TxtOptionsMessengerDeliveryTimeTo.ShowUpDown = true;
			this.TxtOptionsMessengerDeliveryTimeTo.Size = new System.Drawing.Size(76, 20);
			this.TxtOptionsMessengerDeliveryTimeTo.TabIndex = 56;
			this.toolTip1.SetToolTip(this.TxtOptionsMessengerDeliveryTimeTo, "Čas kdy nejpozději je možné zásilku vyzvednout u odesílatele.");

			// TxtOptionsFofrPickupDate
			this.TxtOptionsFofrPickupDate.Checked = false;
			this.TxtOptionsFofrPickupDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsFofrPickupDate.Location = new System.Drawing.Point(94, 20);
			this.TxtOptionsFofrPickupDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsFofrPickupDate.Name = "TxtOptionsFofrPickupDate";
			this.TxtOptionsFofrPickupDate.ShowCheckBox = true;
			this.TxtOptionsFofrPickupDate.Size = new System.Drawing.Size(114, 20);
			this.TxtOptionsFofrPickupDate.TabIndex = 52;
			this.toolTip1.SetToolTip(this.TxtOptionsFofrPickupDate, "Datum vyzvednutí zásilky u odesílatele");

			// TxtOptionsFofrDeliveryDate
			this.TxtOptionsFofrDeliveryDate.Checked = false;
			this.TxtOptionsFofrDeliveryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsFofrDeliveryDate.Location = new System.Drawing.Point(95, 53);
			this.TxtOptionsFofrDeliveryDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsFofrDeliveryDate.Name = "TxtOptionsFofrDeliveryDate";
			this.TxtOptionsFofrDeliveryDate.ShowCheckBox = true;
			this.TxtOptionsFofrDeliveryDate.Size = new System.Drawing.Size(114, 20);
			this.TxtOptionsFofrDeliveryDate.TabIndex = 54;
			this.toolTip1.SetToolTip(this.TxtOptionsFofrDeliveryDate, "Datum vyzvednutí zásilky u odesílatele");

			// ChkOptionsDHLServiceWYInvoicePath
			this.ChkOptionsDHLServiceWYInvoicePath.Location = new System.Drawing.Point(9, 141);
			this.ChkOptionsDHLServiceWYInvoicePath.MaxLength = 90;
			this.ChkOptionsDHLServiceWYInvoicePath.Name = "ChkOptionsDHLServiceWYInvoicePath";
			this.ChkOptionsDHLServiceWYInvoicePath.ReadOnly = true;
			this.ChkOptionsDHLServiceWYInvoicePath.Size = new System.Drawing.Size(336, 20);
			this.ChkOptionsDHLServiceWYInvoicePath.TabIndex = 15;
			this.toolTip1.SetToolTip(this.ChkOptionsDHLServiceWYInvoicePath, "Pokud máte zvolenou službu WY, tak sem zadejte cestu k PDF faktuře.");

			// BtnOptionsDHLServiceWYInvoicePathSelect
			this.BtnOptionsDHLServiceWYInvoicePathSelect.Enabled = false;
			this.BtnOptionsDHLServiceWYInvoicePathSelect.Location = new System.Drawing.Point(351, 138);
			this.BtnOptionsDHLServiceWYInvoicePathSelect.Name = "BtnOptionsDHLServiceWYInvoicePathSelect";
			this.BtnOptionsDHLServiceWYInvoicePathSelect.Size = new System.Drawing.Size(116, 23);
			this.BtnOptionsDHLServiceWYInvoicePathSelect.TabIndex = 16;
			this.BtnOptionsDHLServiceWYInvoicePathSelect.Text = "Vybrat PDF fakturu";
			this.toolTip1.SetToolTip(this.BtnOptionsDHLServiceWYInvoicePathSelect, "Pokud máte zvolenou službu WY, tak vyberte PDF fakturu.");
			this.BtnOptionsDHLServiceWYInvoicePathSelect.UseVisualStyleBackColor = true;
			this.BtnOptionsDHLServiceWYInvoicePathSelect.Click += new System.EventHandler(this.BtnOptionsDHLServiceWYInvoicePathSelect_Click);

			// TxtOptionsZasilkovnaCpCo
			this.TxtOptionsZasilkovnaCpCo.Location = new System.Drawing.Point(324, 79);
			this.TxtOptionsZasilkovnaCpCo.MaxLength = 20;
			this.TxtOptionsZasilkovnaCpCo.Name = "TxtOptionsZasilkovnaCpCo";
			this.TxtOptionsZasilkovnaCpCo.Size = new System.Drawing.Size(52, 20);
			this.TxtOptionsZasilkovnaCpCo.TabIndex = 56;
			this.toolTip1.SetToolTip(this.TxtOptionsZasilkovnaCpCo, "Číslo popisné + orientační, používá se u služeb doručení na adresu. 1-16 alfanumerických znaků. ");

			// BtnOptionsDPDInvoicePathSelect
			this.BtnOptionsDPDInvoicePathSelect.Location = new System.Drawing.Point(521, 17);
			this.BtnOptionsDPDInvoicePathSelect.Name = "BtnOptionsDPDInvoicePathSelect";
			this.BtnOptionsDPDInvoicePathSelect.Size = new System.Drawing.Size(108, 23);
			this.BtnOptionsDPDInvoicePathSelect.TabIndex = 18;
			this.BtnOptionsDPDInvoicePathSelect.Text = "Vybrat PDF fakturu";
			this.toolTip1.SetToolTip(this.BtnOptionsDPDInvoicePathSelect, "Pokud máte zvolenou službu WY, tak vyberte PDF fakturu.");
			this.BtnOptionsDPDInvoicePathSelect.UseVisualStyleBackColor = true;
			this.BtnOptionsDPDInvoicePathSelect.Click += new System.EventHandler(this.BtnOptionsDPDInvoicePathSelect_Click);

			// ChkOptionsDPDInvoicePath
			this.ChkOptionsDPDInvoicePath.Location = new System.Drawing.Point(6, 19);
			this.ChkOptionsDPDInvoicePath.MaxLength = 90;
			this.ChkOptionsDPDInvoicePath.Name = "ChkOptionsDPDInvoicePath";
			this.ChkOptionsDPDInvoicePath.Size = new System.Drawing.Size(509, 20);
			this.ChkOptionsDPDInvoicePath.TabIndex = 17;
			this.toolTip1.SetToolTip(this.ChkOptionsDPDInvoicePath, "Pokud máte zvolenou službu WY, tak sem zadejte cestu k PDF faktuře.");

			// label65
			this.label65.AutoSize = true;
			this.label65.Location = new System.Drawing.Point(4, 13);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(198, 13);
			this.label65.TabIndex = 62;
			this.label65.Text = "Číslo faktury ke zboží v celní prohlášce:";
			this.toolTip1.SetToolTip(this.label65, "Číslo faktury vázané ke zboží v celní prohlášce:");

			// TxtOptionsDHLDEAdditionalFee
			this.TxtOptionsDHLDEAdditionalFee.DecimalPlaces = 2;
			this.TxtOptionsDHLDEAdditionalFee.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.TxtOptionsDHLDEAdditionalFee.Location = new System.Drawing.Point(461, 9);
			this.TxtOptionsDHLDEAdditionalFee.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.TxtOptionsDHLDEAdditionalFee.Name = "TxtOptionsDHLDEAdditionalFee";
			this.TxtOptionsDHLDEAdditionalFee.Size = new System.Drawing.Size(72, 20);
			this.TxtOptionsDHLDEAdditionalFee.TabIndex = 65;
			this.TxtOptionsDHLDEAdditionalFee.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.TxtOptionsDHLDEAdditionalFee, "Dodatečné poplatky pro celní prohlášku:");

			// TxtOptionsDHLDERoutingEmail
			this.TxtOptionsDHLDERoutingEmail.Location = new System.Drawing.Point(633, 13);
			this.TxtOptionsDHLDERoutingEmail.MaxLength = 100;
			this.TxtOptionsDHLDERoutingEmail.Name = "TxtOptionsDHLDERoutingEmail";
			this.TxtOptionsDHLDERoutingEmail.ReadOnly = true;
			this.TxtOptionsDHLDERoutingEmail.Size = new System.Drawing.Size(184, 20);
			this.TxtOptionsDHLDERoutingEmail.TabIndex = 71;
			this.toolTip1.SetToolTip(this.TxtOptionsDHLDERoutingEmail, "Pro službu Parcel Outlet Routing se při zaslání použije tento e-mail místo e-mailu příjemce");

			// label69
			this.label69.AutoSize = true;
			this.label69.Location = new System.Drawing.Point(471, 17);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(160, 13);
			this.label69.TabIndex = 70;
			this.label69.Text = "E-mail pro Parcel Outlet Routing:";
			this.toolTip1.SetToolTip(this.label69, "E-mail pro službu Parcel Outlet Routing:");

			// ChkOptionsDHLDEService2
			this.ChkOptionsDHLDEService2.AutoSize = true;
			this.ChkOptionsDHLDEService2.Location = new System.Drawing.Point(118, 15);
			this.ChkOptionsDHLDEService2.Name = "ChkOptionsDHLDEService2";
			this.ChkOptionsDHLDEService2.Size = new System.Drawing.Size(152, 17);
			this.ChkOptionsDHLDEService2.TabIndex = 73;
			this.ChkOptionsDHLDEService2.Tag = "40";
			this.ChkOptionsDHLDEService2.Text = "2 – Bulky Goods (Sperrgut)";
			this.toolTip1.SetToolTip(this.ChkOptionsDHLDEService2, "balík nadrozměr");
			this.ChkOptionsDHLDEService2.UseVisualStyleBackColor = true;

			// ChkOptionsDHLDEService4
			this.ChkOptionsDHLDEService4.AutoSize = true;
			this.ChkOptionsDHLDEService4.Location = new System.Drawing.Point(10, 43);
			this.ChkOptionsDHLDEService4.Name = "ChkOptionsDHLDEService4";
			this.ChkOptionsDHLDEService4.Size = new System.Drawing.Size(168, 17);
			this.ChkOptionsDHLDEService4.TabIndex = 76;
			this.ChkOptionsDHLDEService4.Tag = "40";
			this.ChkOptionsDHLDEService4.Text = "4 – Notice of NonDeliverability";
			this.toolTip1.SetToolTip(this.ChkOptionsDHLDEService4, "UZN – Unzustellbarkeitsnachricht");
			this.ChkOptionsDHLDEService4.UseVisualStyleBackColor = true;

			// ChkOptionsFedexInvoicePath
			this.ChkOptionsFedexInvoicePath.Location = new System.Drawing.Point(6, 16);
			this.ChkOptionsFedexInvoicePath.MaxLength = 90;
			this.ChkOptionsFedexInvoicePath.Name = "ChkOptionsFedexInvoicePath";
			this.ChkOptionsFedexInvoicePath.Size = new System.Drawing.Size(279, 20);
			this.ChkOptionsFedexInvoicePath.TabIndex = 17;
			this.toolTip1.SetToolTip(this.ChkOptionsFedexInvoicePath, "Pokud máte zvolenou službu WY, tak sem zadejte cestu k PDF faktuře.");

			// BtnOptionsFedexInvoicePathSelect
			this.BtnOptionsFedexInvoicePathSelect.Location = new System.Drawing.Point(288, 14);
			this.BtnOptionsFedexInvoicePathSelect.Name = "BtnOptionsFedexInvoicePathSelect";
			this.BtnOptionsFedexInvoicePathSelect.Size = new System.Drawing.Size(108, 23);
			this.BtnOptionsFedexInvoicePathSelect.TabIndex = 18;
			this.BtnOptionsFedexInvoicePathSelect.Text = "Vybrat PDF fakturu";
			this.toolTip1.SetToolTip(this.BtnOptionsFedexInvoicePathSelect, "Pokud máte zvolenou službu WY, tak vyberte PDF fakturu.");
			this.BtnOptionsFedexInvoicePathSelect.UseVisualStyleBackColor = true;
			this.BtnOptionsFedexInvoicePathSelect.Click += new System.EventHandler(this.BtnOptionsFedexInvoicePathSelect_Click);

			// TxtOptionsDachserDeliveryDate
			this.TxtOptionsDachserDeliveryDate.Checked = false;
			this.TxtOptionsDachserDeliveryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsDachserDeliveryDate.Location = new System.Drawing.Point(112, 85);
			this.TxtOptionsDachserDeliveryDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsDachserDeliveryDate.Name = "TxtOptionsDachserDeliveryDate";
			this.TxtOptionsDachserDeliveryDate.ShowCheckBox = true;
			this.TxtOptionsDachserDeliveryDate.Size = new System.Drawing.Size(114, 20);
			this.TxtOptionsDachserDeliveryDate.TabIndex = 89;
			this.toolTip1.SetToolTip(this.TxtOptionsDachserDeliveryDate, "Datum vyzvednutí zásilky u odesílatele");

			// TxtOptionsRabenDeliveryTimeFrom
			this.TxtOptionsRabenDeliveryTimeFrom.Checked = false;
			this.TxtOptionsRabenDeliveryTimeFrom.CustomFormat = "HH:mm";
			this.TxtOptionsRabenDeliveryTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.TxtOptionsRabenDeliveryTimeFrom.Location = new System.Drawing.Point(248, 12);
			this.TxtOptionsRabenDeliveryTimeFrom.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsRabenDeliveryTimeFrom.Name = "TxtOptionsRabenDeliveryTimeFrom";
			this.TxtOptionsRabenDeliveryTimeFrom.ShowCheckBox = true;
			this.TxtOptionsRabenDeliveryTimeFrom.ShowUpDown = true;
			this.TxtOptionsRabenDeliveryTimeFrom.Size = new System.Drawing.Size(78, 20);
			this.TxtOptionsRabenDeliveryTimeFrom.TabIndex = 54;
			this.toolTip1.SetToolTip(this.TxtOptionsRabenDeliveryTimeFrom, "Čas kdy nejdříve je možné zásilku vyzvednout u odesílatele.");

			// TxtOptionsRabenDeliveryDate
			this.TxtOptionsRabenDeliveryDate.Checked = false;
			this.TxtOptionsRabenDeliveryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TxtOptionsRabenDeliveryDate.Location = new System.Drawing.Point(94, 12);
			this.TxtOptionsRabenDeliveryDate.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsRabenDeliveryDate.Name = "TxtOptionsRabenDeliveryDate";
			this.TxtOptionsRabenDeliveryDate.ShowCheckBox = true;
			this.TxtOptionsRabenDeliveryDate.Size = new System.Drawing.Size(116, 20);
			this.TxtOptionsRabenDeliveryDate.TabIndex = 52;
			this.toolTip1.SetToolTip(this.TxtOptionsRabenDeliveryDate, "Datum vyzvednutí zásilky u odesílatele");

			// TxtOptionsRabenDeliveryTimeTo
			this.TxtOptionsRabenDeliveryTimeTo.Checked = false;
			this.TxtOptionsRabenDeliveryTimeTo.CustomFormat = "HH:mm";
			this.TxtOptionsRabenDeliveryTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.TxtOptionsRabenDeliveryTimeTo.Location = new System.Drawing.Point(351, 12);
			this.TxtOptionsRabenDeliveryTimeTo.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
			this.TxtOptionsRabenDeliveryTimeTo.Name = "TxtOptionsRabenDeliveryTimeTo";
			this.TxtOptionsRabenDeliveryTimeTo.ShowCheckBox = true;
			this.TxtOptionsRabenDeliveryTimeTo.ShowUpDown = true;
			this.TxtOptionsRabenDeliveryTimeTo.Size = new System.Drawing.Size(78, 20);
			this.TxtOptionsRabenDeliveryTimeTo.TabIndex = 56;
			this.toolTip1.SetToolTip(this.TxtOptionsRabenDeliveryTimeTo, "Čas kdy nejpozději je možné zásilku vyzvednout u odesílatele.");

			// TxtOptionsRabenPickupTimeFrom
			this.TxtOptionsRabenPickupTimeFrom.Checked = false;
			this.TxtOptionsRabenPickupTimeFrom.CustomFormat = "HH:mm";
			this.TxtOptionsRabenPickupTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.TxtOptionsRabenPickupTimeFrom.Location = new System.Drawing.Point(248, 14);
		}
    }
}
