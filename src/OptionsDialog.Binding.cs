/*
 * Naplnění dialogu parametrů z jednoho záznamu a zpětné načtení do záznamu (první balík: společné
 * údaje, záložka dopravce, obsah zásilky, ADR, skupiny FedEx/TNT/DB Schenker a manipulační
 * jednotky; druhý a další balík řeší SetParamTabsForPackageCount a ReadDataFromMultiOptionaTabs).
 * Ovládací prvky záložky dopravce se párují s vlastnostmi RecordOptions podle tabulky
 * ParametryDopravce, číselníky comboboxů podle CiselnikyComboboxu a zatržítka doplňkových služeb
 * (kód služby v Tag) se ukládají do RecordOptions.AdditionalServices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class OptionsDialog : Form
    {
        /// <summary>
        /// Ovládací prvek záložky dopravce -> vlastnost RecordOptions, kterou čte Record.AddLabel.cs.
        /// </summary>
        private static readonly Dictionary<string, string> ParametryDopravce = new Dictionary<string, string>
        {
            // balikovna
            { nameof(ChkOptionsBalikovnaAvizoMail), nameof(RecordOptions.CPAVizoMail) },
            { nameof(ChkOptionsBalikovnaAvizoSms), nameof(RecordOptions.BalikovnaAvizoSms) },
            { nameof(ChkOptionsBalikovnaAvizoSmsMail), nameof(RecordOptions.CPAVizoSMSMail) },
            { nameof(ChkOptionsBalikovnaDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsBalikovnaDoVlastnichRukou), nameof(RecordOptions.CPDoVlastnichRukou) },
            { nameof(ChkOptionsBalikovnaDodejka), nameof(RecordOptions.CPDodejka) },
            { nameof(ChkOptionsBalikovnaDoruc13_19), nameof(RecordOptions.CPDoruc13_19) },
            { nameof(ChkOptionsBalikovnaDoruc8_14), nameof(RecordOptions.CPDoruc8_14) },
            { nameof(ChkOptionsBalikovnaDorucitFirme), nameof(RecordOptions.CPDodaniFirme) },
            { nameof(ChkOptionsBalikovnaEDodejkaMail), nameof(RecordOptions.BalikovnaEDodejkaMail) },
            { nameof(ChkOptionsBalikovnaEDodejkaObe), nameof(RecordOptions.BalikovnaEDodejkaObe) },
            { nameof(ChkOptionsBalikovnaEDodejkaSms), nameof(RecordOptions.BalikovnaEDodejkaSms) },
            { nameof(ChkOptionsBalikovnaKrehke), nameof(RecordOptions.CPKrehke) },
            { nameof(ChkOptionsBalikovnaNad30Kg), nameof(RecordOptions.BalikovnaNad30Kg) },
            { nameof(ChkOptionsBalikovnaNedosilat), nameof(RecordOptions.BalikovnaNedosilat) },
            { nameof(ChkOptionsBalikovnaNeklopit), nameof(RecordOptions.BalikovnaNeklopit) },
            { nameof(ChkOptionsBalikovnaNeprodluzovatLhutu), nameof(RecordOptions.BalikovnaNeprodluzovatLhutu) },
            { nameof(ChkOptionsBalikovnaNeskladne), nameof(RecordOptions.CPNeskladne) },
            { nameof(ChkOptionsBalikovnaNestandard), nameof(RecordOptions.BalikovnaNestandard) },
            { nameof(ChkOptionsBalikovnaOdvozSpotrebice), nameof(RecordOptions.BalikovnaOdvozSpotrebice) },
            { nameof(ChkOptionsBalikovnaPostBox), nameof(RecordOptions.BalikovnaPostBox) },
            { nameof(ChkOptionsBalikovnaProdlouzeniLhuty), nameof(RecordOptions.CPProdlouzeniLhuty) },
            { nameof(ChkOptionsBalikovnaRequireFullAge), nameof(RecordOptions.CPRequireFullAge) },
            { nameof(CmbOptionsBalikovnaVelikost), nameof(RecordOptions.CPVelikostZasilky) },
            { nameof(TxtOptionsBalikovnaFullAgeData), nameof(RecordOptions.CPAgeDate) },
            { nameof(TxtOptionsBalikovnaRecContact), nameof(RecordOptions.BalikovnaRecContact) },
            { nameof(TxtOptionsBalikovnaRegion), nameof(RecordOptions.Region) },
            { nameof(TxtOptionsBalikovnaWrapBackCount), nameof(RecordOptions.WrapBackCount) },
            // cp
            { nameof(ChkOptionsCP18), nameof(RecordOptions.CP18) },
            { nameof(ChkOptionsCP19), nameof(RecordOptions.CP19) },
            { nameof(ChkOptionsCP1D), nameof(RecordOptions.CP1D) },
            { nameof(ChkOptionsCPAvizoEmail), nameof(RecordOptions.CPAVizoMail) },
            { nameof(ChkOptionsCPAvizoSMSEmail), nameof(RecordOptions.CPAVizoSMSMail) },
            { nameof(ChkOptionsCPDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsCPDoVlastnichRukou), nameof(RecordOptions.CPDoVlastnichRukou) },
            { nameof(ChkOptionsCPDodaniFirme), nameof(RecordOptions.CPDodaniFirme) },
            { nameof(ChkOptionsCPDodejka), nameof(RecordOptions.CPDodejka) },
            { nameof(ChkOptionsCPDoruc13_19), nameof(RecordOptions.CPDoruc13_19) },
            { nameof(ChkOptionsCPDoruc8_14), nameof(RecordOptions.CPDoruc8_14) },
            { nameof(ChkOptionsCPKrehke), nameof(RecordOptions.CPKrehke) },
            { nameof(ChkOptionsCPNeskladne), nameof(RecordOptions.CPNeskladne) },
            { nameof(ChkOptionsCPOdvozZbozi), nameof(RecordOptions.CPOdvozZbozi) },
            { nameof(ChkOptionsCPPaletaBN), nameof(RecordOptions.CPPaletaBN) },
            { nameof(ChkOptionsCPPosteRestante), nameof(RecordOptions.CPPosteRestante) },
            { nameof(ChkOptionsCPProdlouzeniLhuty), nameof(RecordOptions.CPProdlouzeniLhuty) },
            { nameof(ChkOptionsCPRequireFullAge), nameof(RecordOptions.CPRequireFullAge) },
            { nameof(CmbOptionsCPVelikostZasilky), nameof(RecordOptions.CPVelikostZasilky) },
            { nameof(TxtOptionsCPAge), nameof(RecordOptions.CPAge) },
            { nameof(TxtOptionsCPAgeDate), nameof(RecordOptions.CPAgeDate) },
            { nameof(TxtOptionsCPRecContact), nameof(RecordOptions.BalikovnaRecContact) },
            { nameof(TxtOptionsCPRegion), nameof(RecordOptions.Region) },
            // dachser
            { nameof(ChkOptionsDachserCustomIndicator), nameof(RecordOptions.CustomsIndicator) },
            { nameof(ChkOptionsDachserEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsDachserPhoneDeliveryNotif), nameof(RecordOptions.PhoneDeliveryNotification) },
            { nameof(ChkOptionsDachserService1), nameof(RecordOptions.DachserService1) },
            { nameof(ChkOptionsDachserSmsNotif), nameof(RecordOptions.SMSNotification) },
            { nameof(CmbOptionsDachserCountryReferenceType), nameof(RecordOptions.CountryReferenceType) },
            { nameof(CmbOptionsDachserTermsOfTrade), nameof(RecordOptions.TermsOfTrade) },
            { nameof(TxtOptionsDachserB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            { nameof(TxtOptionsDachserB2APickupTimeFrom), nameof(RecordOptions.B2APickupTimeFrom) },
            { nameof(TxtOptionsDachserB2APickupTimeTo), nameof(RecordOptions.B2APickupTimeTo) },
            { nameof(TxtOptionsDachserContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsDachserCountryReference), nameof(RecordOptions.CountryReference) },
            { nameof(TxtOptionsDachserCountryReferenceKey), nameof(RecordOptions.CountryReferenceKey) },
            { nameof(TxtOptionsDachserDeliveryDate), nameof(RecordOptions.DeliveryDate) },
            { nameof(TxtOptionsDachserStreetAppend), nameof(RecordOptions.StreetAppend) },
            // dbschenker
            { nameof(ChkOptionDbSchenkerDeliveryManipulationLift), nameof(RecordOptions.DeliveryManipulationLift) },
            { nameof(ChkOptionDbSchenkerPickupManipulationLift), nameof(RecordOptions.PickupManipulationLift) },
            { nameof(ChkOptionsDbSchenkerDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsDbSchenkerEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsDbSchenkerPhoneNotif), nameof(RecordOptions.PhoneDeliveryNotification) },
            { nameof(ChkOptionsDbSchenkerPhoneOrderNotif), nameof(RecordOptions.TT_PHONE_ORDER_NOTIFICATION) },
            { nameof(ChkOptionsDbSchenkerSmsNotif), nameof(RecordOptions.SMSNotification) },
            { nameof(CmbOptionsDbSchenkerCountryReferenceType), nameof(RecordOptions.CountryReferenceType) },
            { nameof(CmbOptionsDbSchenkerTermsOfTrade), nameof(RecordOptions.TermsOfTrade) },
            { nameof(TxtOptionsDbSchenkerContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsDbSchenkerCountryReference), nameof(RecordOptions.CountryReference) },
            { nameof(TxtOptionsDbSchenkerDeliveryDate), nameof(RecordOptions.DeliveryDate) },
            { nameof(TxtOptionsDbSchenkerDeliveryTimeFrom), nameof(RecordOptions.DeliveryTimeFrom) },
            { nameof(TxtOptionsDbSchenkerDeliveryTimeTo), nameof(RecordOptions.DeliveryTimeTo) },
            { nameof(TxtOptionsDbSchenkerNoteDriver), nameof(RecordOptions.NoteDriver) },
            { nameof(TxtOptionsDbSchenkerPickupDate), nameof(RecordOptions.PickupDate) },
            { nameof(TxtOptionsDbSchenkerPickupTimeFrom), nameof(RecordOptions.PickupTimeFrom) },
            { nameof(TxtOptionsDbSchenkerPickupTimeTo), nameof(RecordOptions.PickupTimeTo) },
            { nameof(TxtOptionsDbSchenkerTransformTempFrom), nameof(RecordOptions.TransformTempFrom) },
            { nameof(TxtOptionsDbSchenkerTransformTempTo), nameof(RecordOptions.TransformTempTo) },
            { nameof(TxtOptionssDbSchenkerTermsOfTradeLocation), nameof(RecordOptions.TermsOfTradeLocation) },
            // dhl
            { nameof(ChkOptionsDHLDelExworks), nameof(RecordOptions.DelExworks) },
            { nameof(ChkOptionsDHLDirectSignature), nameof(RecordOptions.DirectSignature) },
            { nameof(ChkOptionsDHLGenerateInvoice), nameof(RecordOptions.GenerateInvoice) },
            { nameof(ChkOptionsDHLInsurance), nameof(RecordOptions.DHLInsurance) },
            { nameof(ChkOptionsDHLNeutralize), nameof(RecordOptions.Neutralize) },
            { nameof(ChkOptionsDHLPieceNumbers), nameof(RecordOptions.PieceNumbers) },
            { nameof(ChkOptionsDHLServiceDCLPath), nameof(RecordOptions.DCLPdf) },
            { nameof(ChkOptionsDHLServiceDD), nameof(RecordOptions.DHLServiceDD) },
            { nameof(ChkOptionsDHLServiceHB), nameof(RecordOptions.DHLServiceHB) },
            { nameof(ChkOptionsDHLServiceHD), nameof(RecordOptions.DHLServiceHD) },
            { nameof(ChkOptionsDHLServiceHM), nameof(RecordOptions.DHLServiceHM) },
            { nameof(ChkOptionsDHLServiceHN), nameof(RecordOptions.DHLServiceHN) },
            { nameof(ChkOptionsDHLServiceHV), nameof(RecordOptions.DHLServiceHV) },
            { nameof(ChkOptionsDHLServiceHW), nameof(RecordOptions.DHLServiceHW) },
            { nameof(ChkOptionsDHLServiceWY), nameof(RecordOptions.DHLServiceWY) },
            { nameof(ChkOptionsDHLServiceWYInvoicePath), nameof(RecordOptions.DHLInvoicePdf) },
            { nameof(CmbOptionsDHLSwapOption), nameof(RecordOptions.DHLSwapIdOption) },
            { nameof(CmbOptionsDHLTermsOfTrade), nameof(RecordOptions.DHLTermsOfTrade) },
            { nameof(TxtOptionsDHLContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsDHLContentInvoiceNr), nameof(RecordOptions.InvoiceNumber) },
            { nameof(TxtOptionsDHLContentIssueDate), nameof(RecordOptions.ContentIssueDate) },
            { nameof(TxtOptionsDHLDelExworksAccountNumber), nameof(RecordOptions.UPSDelExworksAccountNumber) },
            { nameof(TxtOptionsDHLRecContact), nameof(RecordOptions.BalikovnaRecContact) },
            { nameof(TxtOptionsDHLRegion), nameof(RecordOptions.DHLRegion) },
            { nameof(TxtOptionsDHLShipperAccountNumber), nameof(RecordOptions.ShipperAccountNumber) },
            // dhlde
            { nameof(ChkOptionsDHLDEDelExworks), nameof(RecordOptions.DelExworks) },
            { nameof(ChkOptionsDHLDEEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsDHLDEInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsDHLDERequireFullAge), nameof(RecordOptions.RequireFullAge) },
            { nameof(ChkOptionsDHLDEService1), nameof(RecordOptions.DHLDEService1) },
            { nameof(ChkOptionsDHLDEService2), nameof(RecordOptions.DHLDEService2) },
            { nameof(ChkOptionsDHLDEService3), nameof(RecordOptions.DHLDEService3) },
            { nameof(ChkOptionsDHLDEService4), nameof(RecordOptions.DHLDEService4) },
            { nameof(ChkOptionsDHLDEService5), nameof(RecordOptions.DHLDEService5) },
            { nameof(ChkOptionsDHLDEService6), nameof(RecordOptions.DHLDEService6) },
            { nameof(ChkOptionsDHLDEService7), nameof(RecordOptions.DHLDEService7) },
            { nameof(CmbOptionsDHLDEAdditionalFeeCurrency), nameof(RecordOptions.AdditionalFeeCurrency) },
            { nameof(CmbOptionsDHLDEBranchType), nameof(RecordOptions.DHLDEBranchType) },
            { nameof(CmbOptionsDHLDEContentType), nameof(RecordOptions.ContentType) },
            { nameof(CmbOptionsDHLDEFullAgeMinimum), nameof(RecordOptions.PPLFullAgeMinimum) },
            { nameof(CmbOptionsDHLDETermsOfTrade), nameof(RecordOptions.TermsOfTrade) },
            { nameof(TxtOptionsDHLDEAdditionalFee), nameof(RecordOptions.AdditionalFee) },
            { nameof(TxtOptionsDHLDEBranchId), nameof(RecordOptions.DHLDEBranchId) },
            { nameof(TxtOptionsDHLDEContentTypeDesc), nameof(RecordOptions.ContentTypeDesc) },
            { nameof(TxtOptionsDHLDEDclPath), nameof(RecordOptions.DCLPdf) },
            { nameof(TxtOptionsDHLDEFullAgeData), nameof(RecordOptions.FullAgeData) },
            { nameof(TxtOptionsDHLDEInvoiceNr), nameof(RecordOptions.InvoiceNumber) },
            { nameof(TxtOptionsDHLDEPlaceOfCommital), nameof(RecordOptions.ContentPlaceOfCommital) },
            { nameof(TxtOptionsDHLDERecId), nameof(RecordOptions.RecId) },
            { nameof(TxtOptionsDHLDERoutingEmail), nameof(RecordOptions.RoutingMail) },
            { nameof(TxtOptionsDHLDEStreetAppend), nameof(RecordOptions.StreetAppend) },
            // dhlfreightec
            { nameof(ChkOptionDHLFreightECAppDisp), nameof(RecordOptions.AppDisp) },
            { nameof(ChkOptionDHLFreightECComfortService), nameof(RecordOptions.ComfortService) },
            { nameof(ChkOptionDHLFreightECDelExwork), nameof(RecordOptions.DelExworks) },
            { nameof(ChkOptionDHLFreightECDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionDHLFreightECDeliveryManipulationCart), nameof(RecordOptions.DeliveryManipulationCart) },
            { nameof(ChkOptionDHLFreightECDeliveryManipulationLift), nameof(RecordOptions.DeliveryManipulationLift) },
            { nameof(ChkOptionDHLFreightECPickupManipulationCart), nameof(RecordOptions.PickupManipulationCart) },
            { nameof(ChkOptionDHLFreightECPickupManipulationLift), nameof(RecordOptions.PickupManipulationLift) },
            { nameof(ChkOptionDHLFreightECPieceNumbers), nameof(RecordOptions.PieceNumbers) },
            { nameof(ChkOptionDHLFreightService1), nameof(RecordOptions.DHLFreightECService1) },
            { nameof(ChkOptionsDHLFreightECADRService), nameof(RecordOptions.ADRService) },
            { nameof(CmbOptionsDHLFreightECTermsOfTrade), nameof(RecordOptions.TermsOfTrade) },
            { nameof(TxtOptionsDHLFreightECWrapBackCount), nameof(RecordOptions.WrapBackCount) },
            // dhlparcel
            { nameof(ChkOptionsDHLParcelDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsDHLParcelService1), nameof(RecordOptions.DHLParcel1adhoc) },
            { nameof(ChkOptionsDHLParcelService2), nameof(RecordOptions.DHLParcel2gogreen) },
            { nameof(ChkOptionsDHLParcelService3), nameof(RecordOptions.DHLParcel3nosatdel) },
            { nameof(ChkOptionsDHLParcelService4), nameof(RecordOptions.DHLParcel4nopod) },
            { nameof(ChkOptionsDHLParcelService5), nameof(RecordOptions.DHLParcel5priority) },
            { nameof(TxtOptionsDHLParcelOverDimension), nameof(RecordOptions.OverDimension) },
            { nameof(TxtOptionsDHLParcelStreetAppend), nameof(RecordOptions.StreetAppend) },
            // dhlsk
            { nameof(ChkOptionsDHLSKSatDelivery), nameof(RecordOptions.DHLSKSatDelivery) },
            // dpd
            { nameof(ChkOptionsDPDConsignPassword), nameof(RecordOptions.ZasilkovnaConsignPassword) },
            { nameof(ChkOptionsDPDDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsDPDInvoicePath), nameof(RecordOptions.InvoicePdf) },
            { nameof(ChkOptionsDPDRequireFullAge), nameof(RecordOptions.DPDRequireFullAge) },
            { nameof(ChkOptionsDPDSmsNotif), nameof(RecordOptions.SMSNotification) },
            { nameof(TxtOptionsDPDB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            { nameof(TxtOptionsDPDBankAccountName), nameof(RecordOptions.BankAccountName) },
            { nameof(TxtOptionsDPDBankAccountNumber), nameof(RecordOptions.BankNumber) },
            { nameof(TxtOptionsDPDBankCode), nameof(RecordOptions.BankCode) },
            { nameof(TxtOptionsDPDBankName), nameof(RecordOptions.BankName) },
            { nameof(TxtOptionsDPDIban), nameof(RecordOptions.Iban) },
            { nameof(TxtOptionsDPDPersDeliveryBuilding), nameof(RecordOptions.PersDeliveryBuilding) },
            { nameof(TxtOptionsDPDPersDeliveryDepartment), nameof(RecordOptions.PersDeliveryDepartment) },
            { nameof(TxtOptionsDPDPersDeliveryFloor), nameof(RecordOptions.PersDeliveryFloor) },
            { nameof(TxtOptionsDPDRecContact), nameof(RecordOptions.BalikovnaRecContact) },
            { nameof(TxtOptionsDPDSwift), nameof(RecordOptions.Swift) },
            // expedico
            { nameof(ChkOptionsExpedicoEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsExpedicoReturnFinalCarrierId), nameof(RecordOptions.ZasilkovnaReturnFinalCarrierId) },
            { nameof(ChkOptionsExpedicoSMSNotif), nameof(RecordOptions.SMSNotification) },
            { nameof(TxtOptionsExpedicoHouseNumber), nameof(RecordOptions.HouseNumber) },
            // fedex
            { nameof(ChkOptionsFedexDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsFedexEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsFedexGenerateInvoice), nameof(RecordOptions.GenerateInvoice) },
            { nameof(ChkOptionsFedexInvoicePath), nameof(RecordOptions.InvoicePdf) },
            { nameof(ChkOptionsFedexNeutralize), nameof(RecordOptions.Neutralize) },
            { nameof(ChkOptionsFedexRecResidential), nameof(RecordOptions.RecResidential) },
            { nameof(ChkOptionsFedexRequireFullAge), nameof(RecordOptions.RequireFullAge) },
            { nameof(CmbOptionsFedexDeclarationReason), nameof(RecordOptions.DeclarationReasonForExport) },
            { nameof(CmbOptionsFedexInvoiceNr), nameof(RecordOptions.InvoiceNumber) },
            { nameof(CmbOptionsFedexInvoiceType), nameof(RecordOptions.InvoiceType) },
            { nameof(CmbOptionsFedexMuType), nameof(RecordOptions.FedexMuType) },
            { nameof(CmbOptionsFedexNeutralizeTinType), nameof(RecordOptions.NeutralizeTinType) },
            { nameof(CmbOptionsFedexServices), nameof(RecordOptions.Services) },
            { nameof(CmbOptionsFedexTermsOfTrade), nameof(RecordOptions.TermsOfTrade) },
            { nameof(CmbOptionsFedexTinType), nameof(RecordOptions.FedexTinType) },
            { nameof(TxtOptionsFedexAccountNr), nameof(RecordOptions.BankNumber) },
            { nameof(TxtOptionsFedexAccountNrDuties), nameof(RecordOptions.AccountNumberDuties) },
            { nameof(TxtOptionsFedexAccountNrShippingCharges), nameof(RecordOptions.ShipperAccountNumber) },
            { nameof(TxtOptionsFedexContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsFedexDeclarationStatement), nameof(RecordOptions.DeclarationStatement) },
            { nameof(TxtOptionsFedexNeutralizeAccountNumber), nameof(RecordOptions.NeutralizeAccountNumber) },
            { nameof(TxtOptionsFedexNeutralizeCity), nameof(RecordOptions.NeutralizeCity) },
            { nameof(TxtOptionsFedexNeutralizeCompany), nameof(RecordOptions.NeutralizeFirm) },
            { nameof(TxtOptionsFedexNeutralizeCountry), nameof(RecordOptions.NeutralizeCountry) },
            { nameof(TxtOptionsFedexNeutralizeEmail), nameof(RecordOptions.NeutralizeEmail) },
            { nameof(TxtOptionsFedexNeutralizeName), nameof(RecordOptions.NeutralizeName) },
            { nameof(TxtOptionsFedexNeutralizePhone), nameof(RecordOptions.NeutralizePhone) },
            { nameof(TxtOptionsFedexNeutralizeState), nameof(RecordOptions.NeutralizeRegion) },
            { nameof(TxtOptionsFedexNeutralizeStreet), nameof(RecordOptions.NeutralizeStreet) },
            { nameof(TxtOptionsFedexNeutralizeTinNumber), nameof(RecordOptions.NeutralizeTinNumber) },
            { nameof(TxtOptionsFedexNeutralizeZip), nameof(RecordOptions.NeutralizeZip) },
            { nameof(TxtOptionsFedexPONr), nameof(RecordOptions.PONr) },
            { nameof(TxtOptionsFedexRMA), nameof(RecordOptions.RMA) },
            { nameof(TxtOptionsFedexRegion), nameof(RecordOptions.Region) },
            { nameof(TxtOptionsFedexSpecialInstructions), nameof(RecordOptions.SpecialInstructions) },
            { nameof(TxtOptionsFedexStreetAppend), nameof(RecordOptions.StreetAppend) },
            { nameof(TxtOptionsFedexTinNumber), nameof(RecordOptions.FedexTinNumber) },
            // fofr
            { nameof(ChkOptionsFofr1Krehke), nameof(RecordOptions.Fofr1Krehke) },
            { nameof(ChkOptionsFofr2Neklopit), nameof(RecordOptions.Fofr2Neklopit) },
            { nameof(ChkOptionsFofr3Destnik), nameof(RecordOptions.Fofr3Destnik) },
            { nameof(ChkOptionsFofr4SMSPredSvozem), nameof(RecordOptions.Fofr4SMSPredSvozem) },
            { nameof(ChkOptionsFofr5SMSPredDorucenim), nameof(RecordOptions.Fofr5SMSPredDorucenim) },
            { nameof(ChkOptionsFofrDelExworks), nameof(RecordOptions.DelExworks) },
            { nameof(ChkOptionsFofrSMSNotification), nameof(RecordOptions.SMSNotification) },
            { nameof(CmbOptionsFofrPayer), nameof(RecordOptions.Payer) },
            { nameof(TxtOptionsFofrBankCode), nameof(RecordOptions.BankCode) },
            { nameof(TxtOptionsFofrBankNumber), nameof(RecordOptions.BankNumber) },
            { nameof(TxtOptionsFofrContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsFofrDeliveryDate), nameof(RecordOptions.DeliveryDate) },
            { nameof(TxtOptionsFofrNoteDriver), nameof(RecordOptions.NoteDriver) },
            { nameof(TxtOptionsFofrNoteRecipient), nameof(RecordOptions.NoteRecipient) },
            { nameof(TxtOptionsFofrPickupDate), nameof(RecordOptions.PickupDate) },
            // geis
            { nameof(ChkOptionsGeisADRService), nameof(RecordOptions.ADRService) },
            { nameof(ChkOptionsGeisDelExworks), nameof(RecordOptions.DelExworks) },
            { nameof(ChkOptionsGeisDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsGeisEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsGeisPhoneNotif), nameof(RecordOptions.PhoneDeliveryNotification) },
            { nameof(ChkOptionsGeisPieceNumbers), nameof(RecordOptions.PieceNumbers) },
            { nameof(ChkOptionsGeisRequireFullAge), nameof(RecordOptions.GeisRequireFullAge) },
            { nameof(ChkOptionsGeisSmsNotif), nameof(RecordOptions.SMSNotification) },
            { nameof(ChkOptionsGeisVdlService), nameof(RecordOptions.TT_VDL_SERVICE) },
            { nameof(TxtOptionsGeisB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            { nameof(TxtOptionsGeisBankAccountNumber), nameof(RecordOptions.BankNumber) },
            { nameof(TxtOptionsGeisContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsGeisPickupDate), nameof(RecordOptions.PickupDate) },
            { nameof(TxtOptionsGeisRecContact), nameof(RecordOptions.BalikovnaRecContact) },
            // gls
            { nameof(ChkOptionsGLSDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsGLSEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsGLSSMSNotification), nameof(RecordOptions.SMSNotification) },
            { nameof(ChkOptionsGLSSm1Service), nameof(RecordOptions.GLSSm1Service) },
            { nameof(ChkOptionsGLSSm2Service), nameof(RecordOptions.GLSSm2Service) },
            { nameof(ChkOptionsGLSVdlService), nameof(RecordOptions.GLSVdlService) },
            { nameof(TxtOptionsGLSB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            { nameof(TxtOptionsGLSB2APickupTime), nameof(RecordOptions.B2APickupTimeFrom) },
            { nameof(TxtOptionsGLSHouseNumber), nameof(RecordOptions.HouseNumber) },
            { nameof(TxtOptionsGLSSm1Text), nameof(RecordOptions.GLSSm1Text) },
            { nameof(TxtOptionsGLSVdlServiceDocument), nameof(RecordOptions.GLSVdlServiceDocument) },
            // gw
            { nameof(ChkOptionsGWDelExwork), nameof(RecordOptions.GW_DEL_EXWORKS) },
            { nameof(ChkOptionsGWDelInsurance), nameof(RecordOptions.GW_DEL_INSURANCE) },
            { nameof(ChkOptionsGWPhoneNotif), nameof(RecordOptions.GW_PHONE_NOTIFICATION) },
            { nameof(ChkOptionsGWPieceNumbers), nameof(RecordOptions.PieceNumbers) },
            { nameof(ChkOptionsGWServiceN1B), nameof(RecordOptions.GWServiceN1B) },
            { nameof(ChkOptionsGWServiceN1C), nameof(RecordOptions.GWServiceN1C) },
            { nameof(ChkOptionsGWServiceN1E), nameof(RecordOptions.GWServiceN1E) },
            { nameof(ChkOptionsGWSmsNotif), nameof(RecordOptions.GW_SMS_NOTIFICATION) },
            { nameof(CmbOptionsGWTermsOfTrade), nameof(RecordOptions.GWTermsOfTrade) },
            { nameof(TxtOptionsGWContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsGWDeliveryDate), nameof(RecordOptions.GW_DELIVERY_DATE) },
            // gwcz
            { nameof(ChkOptionsGWCZDelExwork), nameof(RecordOptions.GW_DEL_EXWORKS) },
            { nameof(ChkOptionsGWCZDelInsurance), nameof(RecordOptions.GW_DEL_INSURANCE) },
            { nameof(ChkOptionsGWCZPhoneNotif), nameof(RecordOptions.GWCZ_PHONE_NOTIFICATION) },
            { nameof(ChkOptionsGWCZService1), nameof(RecordOptions.GWCZService1) },
            { nameof(ChkOptionsGWCZService2), nameof(RecordOptions.GWCZService2) },
            { nameof(ChkOptionsGWCZService3), nameof(RecordOptions.GWCZService3) },
            { nameof(ChkOptionsGWCZService4), nameof(RecordOptions.GWCZService4) },
            { nameof(ChkOptionsGWCZService5), nameof(RecordOptions.GWCZService5) },
            { nameof(ChkOptionsGWCZSmsNotif), nameof(RecordOptions.GW_SMS_NOTIFICATION) },
            { nameof(CmbOptionsGWCZTermsOfTrade), nameof(RecordOptions.GWTermsOfTrade) },
            { nameof(TxtOptionsGWCZContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsGWCZDeliveryDate), nameof(RecordOptions.GW_DELIVERY_DATE) },
            { nameof(TxtOptionsGWCZFloorNumber), nameof(RecordOptions.PersDeliveryFloor) },
            // inpost
            { nameof(ChkOptionsInPostDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsInPostEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsInPostSMSNotif), nameof(RecordOptions.SMSNotification) },
            { nameof(ChkOptionsInPostVDLService), nameof(RecordOptions.TT_VDL_SERVICE) },
            // intime
            { nameof(ChkOptionsInTimeDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsIntimeRequireFullAge), nameof(RecordOptions.IntimeRequireFullAge) },
            { nameof(TxtOptionsIntimeB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            // japo
            { nameof(ChkOptionsJapoEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsJapoReturnFinalCarrierId), nameof(RecordOptions.ZasilkovnaReturnFinalCarrierId) },
            { nameof(ChkOptionsJapoSMSNotification), nameof(RecordOptions.SMSNotification) },
            { nameof(TxtOptionsJapoContent), nameof(RecordOptions.Content) },
            // kurier
            { nameof(ChkOptions123kurierDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptions123kurierPhoneNotification), nameof(RecordOptions.PhoneDeliveryNotification) },
            { nameof(ChkOptions123kurierSMSNotification), nameof(RecordOptions.SMSNotification) },
            { nameof(TxtOptions123kurierB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            { nameof(TxtOptions123kurierBankNumber), nameof(RecordOptions.BankNumber) },
            // liftago
            { nameof(ChkOptionsLiftagoIsLockers), nameof(RecordOptions.IsLockers) },
            { nameof(TxtOptionsLiftagoDeliveryDate), nameof(RecordOptions.DeliveryDate) },
            { nameof(TxtOptionsLiftagoDeliveryTimeFrom), nameof(RecordOptions.DeliveryTimeFrom) },
            { nameof(TxtOptionsLiftagoDeliveryTimeTo), nameof(RecordOptions.DeliveryTimeTo) },
            { nameof(TxtOptionsLiftagoNoteDriver), nameof(RecordOptions.NoteDriver) },
            { nameof(TxtOptionsLiftagoPickupDate), nameof(RecordOptions.PickupDate) },
            { nameof(TxtOptionsLiftagoPickupTimeFrom), nameof(RecordOptions.PickupTimeFrom) },
            { nameof(TxtOptionsLiftagoPickupTimeTo), nameof(RecordOptions.PickupTimeTo) },
            { nameof(TxtOptionsLiftagoStreetAppend), nameof(RecordOptions.StreetAppend) },
            // magyarposta
            { nameof(ChkOptionsMagyarPostaEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsMagyarPostaPhoneNotif), nameof(RecordOptions.PhoneDeliveryNotification) },
            { nameof(CmbOptionsMagyarPostaDeliveryTime), nameof(RecordOptions.DeliveryTimeString) },
            { nameof(CmbOptionsMagyarPostaSize), nameof(RecordOptions.Size) },
            { nameof(TxtOptionsMagyarPostaBankNumber), nameof(RecordOptions.BankNumber) },
            { nameof(TxtOptionsMagyarPostaContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsMagyarPostaContentProductCode), nameof(RecordOptions.ContentProductCode) },
            { nameof(TxtOptionsMagyarPostaDeliveryDate), nameof(RecordOptions.DeliveryDate) },
            { nameof(TxtOptionsMagyarPostaPickupDate), nameof(RecordOptions.PickupDate) },
            { nameof(TxtOptionsMagyarPostaPickupTime), nameof(RecordOptions.PickupTimeFrom) },
            // messenger
            { nameof(ChkOptionsMessengerRequireFullAge), nameof(RecordOptions.RequireFullAge) },
            { nameof(TxtOptionsMessengerDeliveryDate), nameof(RecordOptions.DeliveryDate) },
            { nameof(TxtOptionsMessengerDeliveryTimeFrom), nameof(RecordOptions.DeliveryTimeFrom) },
            { nameof(TxtOptionsMessengerDeliveryTimeTo), nameof(RecordOptions.DeliveryTimeTo) },
            { nameof(TxtOptionsMessengerNoteDriver), nameof(RecordOptions.NoteDriver) },
            { nameof(TxtOptionsMessengerPickupDate), nameof(RecordOptions.PickupDate) },
            { nameof(TxtOptionsMessengerPickupTimeFrom), nameof(RecordOptions.PickupTimeFrom) },
            { nameof(TxtOptionsMessengerPickupTimeTo), nameof(RecordOptions.PickupTimeTo) },
            // onebyallegro
            { nameof(ChkOptionsObAGetPieceNr), nameof(RecordOptions.PieceNumbers) },
            { nameof(ChkOptionsObARequireAge), nameof(RecordOptions.RequireFullAge) },
            { nameof(TxtOptionsObAB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            { nameof(TxtOptionsObAContent), nameof(RecordOptions.Content) },
            // pbh
            { nameof(ChkOptionsPBHDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(TxtOptionsPBHHouseNumber), nameof(RecordOptions.HouseNumber) },
            // ppl
            { nameof(ChkOptionsPPLADRService), nameof(RecordOptions.ADRService) },
            { nameof(ChkOptionsPPLAppDisp), nameof(RecordOptions.AppDisp) },
            { nameof(ChkOptionsPPLComfort), nameof(RecordOptions.ComfortService) },
            { nameof(ChkOptionsPPLDelExworks), nameof(RecordOptions.DelExworks) },
            { nameof(ChkOptionsPPLDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsPPLRequireFullAge), nameof(RecordOptions.PPLRequireFullAge) },
            { nameof(ChkOptionsPPLReturnFinalCarrierId), nameof(RecordOptions.ZasilkovnaReturnFinalCarrierId) },
            { nameof(ChkOptionsPPLSobotniDoruceni), nameof(RecordOptions.PPLSatDelivery) },
            { nameof(CmbOptionsPPLAgeMinimum), nameof(RecordOptions.PPLFullAgeMinimum) },
            { nameof(TxtOptionsPPLB2ACustomerAddressID), nameof(RecordOptions.CustomerAddressId) },
            { nameof(TxtOptionsPPLB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            { nameof(TxtOptionsPPLB2APickupTimeFrom), nameof(RecordOptions.B2APickupTimeFrom) },
            { nameof(TxtOptionsPPLB2APickupTimeTo), nameof(RecordOptions.B2APickupTimeTo) },
            { nameof(TxtOptionsPPLBankAccountNumber), nameof(RecordOptions.BankNumber) },
            { nameof(TxtOptionsPPLBankCode), nameof(RecordOptions.BankCode) },
            { nameof(TxtOptionsPPLRecId), nameof(RecordOptions.RecId) },
            // qdl
            { nameof(ChkOptionsQDLDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsQDLPhoneNotif), nameof(RecordOptions.PhoneDeliveryNotification) },
            { nameof(ChkOptionsQDLPieceNumbers), nameof(RecordOptions.PieceNumbers) },
            { nameof(ChkOptionsQDLSMSNotif), nameof(RecordOptions.SMSNotification) },
            { nameof(TxtOptionsQDLBankNumber), nameof(RecordOptions.BankNumber) },
            { nameof(TxtOptionsQDLPickupDate), nameof(RecordOptions.PickupDate) },
            // raben
            { nameof(ChkOptionsRabenDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsRabenEmailNotif), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsRabenPhoneDeliveryNotif), nameof(RecordOptions.PhoneDeliveryNotification) },
            { nameof(ChkOptionsRabenPhoneNotif), nameof(RecordOptions.PhoneNotification) },
            { nameof(ChkOptionsRabenSmsNotif), nameof(RecordOptions.SMSNotification) },
            { nameof(CmbOptionsRabenCountryReferenceType), nameof(RecordOptions.CountryReferenceType) },
            { nameof(CmbOptionsRabenServices), nameof(RecordOptions.Services) },
            { nameof(CmbOptionsRabenTermsOfTrade), nameof(RecordOptions.TermsOfTrade) },
            { nameof(TxtOptionsRabenB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            { nameof(TxtOptionsRabenB2APickupTimeFrom), nameof(RecordOptions.B2APickupTimeFrom) },
            { nameof(TxtOptionsRabenB2APickupTimeTo), nameof(RecordOptions.B2APickupTimeTo) },
            { nameof(TxtOptionsRabenContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsRabenCountryReference), nameof(RecordOptions.CountryReference) },
            { nameof(TxtOptionsRabenDeliveryDate), nameof(RecordOptions.DeliveryDate) },
            { nameof(TxtOptionsRabenDeliveryTimeFrom), nameof(RecordOptions.DeliveryTimeFrom) },
            { nameof(TxtOptionsRabenDeliveryTimeTo), nameof(RecordOptions.DeliveryTimeTo) },
            { nameof(TxtOptionsRabenNoteInvoice), nameof(RecordOptions.NoteInvoice) },
            { nameof(TxtOptionsRabenPickupDate), nameof(RecordOptions.PickupDate) },
            { nameof(TxtOptionsRabenPickupTimeFrom), nameof(RecordOptions.PickupTimeFrom) },
            { nameof(TxtOptionsRabenPickupTimeTo), nameof(RecordOptions.PickupTimeTo) },
            { nameof(TxtOptionsRaben_WRAP_BACK_COUNT), nameof(RecordOptions.WrapBackCount) },
            // sameday
            { nameof(TxtOptionsSamedayRegion), nameof(RecordOptions.Region) },
            // sds
            { nameof(TxtOptionsSDSContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsSDSDeliveryDate), nameof(RecordOptions.DeliveryDate) },
            { nameof(TxtOptionsSDSDeliveryTimeFrom), nameof(RecordOptions.DeliveryTimeFrom) },
            { nameof(TxtOptionsSDSDeliveryTimeTo), nameof(RecordOptions.DeliveryTimeTo) },
            { nameof(TxtOptionsSDSHouseNumber), nameof(RecordOptions.HouseNumber) },
            { nameof(TxtOptionsSDSPickupDate), nameof(RecordOptions.PickupDate) },
            { nameof(TxtOptionsSDSPickupTimeFrom), nameof(RecordOptions.PickupTimeFrom) },
            { nameof(TxtOptionsSDSPickupTimeTo), nameof(RecordOptions.PickupTimeTo) },
            { nameof(TxtOptionsSDSWrapBackCount), nameof(RecordOptions.WrapBackCount) },
            // sp
            { nameof(ChkOptionsSPDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(TxtOptionsSPRecContact), nameof(RecordOptions.BalikovnaRecContact) },
            // spring
            { nameof(ChkOptionsSpringReturnFinalCarrierId), nameof(RecordOptions.ZasilkovnaReturnFinalCarrierId) },
            { nameof(CmbOptionsSpringTermsOfTrade), nameof(RecordOptions.TermsOfTrade) },
            { nameof(TxtOptionsSpringContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsSpringDeliveryCosts), nameof(RecordOptions.ZasilkovnaDeliveryCosts) },
            { nameof(TxtOptionsSpringEori), nameof(RecordOptions.Eori) },
            { nameof(TxtOptionsSpringEuEori), nameof(RecordOptions.EuEori) },
            { nameof(TxtOptionsSpringGbEori), nameof(RecordOptions.GbEori) },
            { nameof(TxtOptionsSpringShipperVat), nameof(RecordOptions.ShipperVat) },
            // sps
            { nameof(ChkOptionsSPSDelExwork), nameof(RecordOptions.SPSDelExworks) },
            { nameof(ChkOptionsSPSDelInsurance), nameof(RecordOptions.SPSDelInsurance) },
            { nameof(ChkOptionsSPSEmailNotif), nameof(RecordOptions.SPSEmailNotification) },
            { nameof(ChkOptionsSPSPhoneNotif), nameof(RecordOptions.SPSPhoneNotification) },
            { nameof(ChkOptionsSPSSatDelivery), nameof(RecordOptions.SPSSatDelivery) },
            { nameof(ChkOptionsSPSSmsNotif), nameof(RecordOptions.SPSSmsNotification) },
            // tnt
            { nameof(ChkOptionsTNTDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsTNTServicePR), nameof(RecordOptions.TNTServicePR) },
            { nameof(TxtOptionsTNTContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsTNTDelExworksAccountNumber), nameof(RecordOptions.UPSDelExworksAccountNumber) },
            { nameof(TxtOptionsTNTPickupDate), nameof(RecordOptions.PickupDate) },
            { nameof(TxtOptionsTNTRegion), nameof(RecordOptions.TNTRegion) },
            // toptrans
            { nameof(ChkOptionsTTADRService), nameof(RecordOptions.ADRService) },
            { nameof(ChkOptionsTTPieceNumbers), nameof(RecordOptions.PieceNumbers) },
            { nameof(ChkOptionsTT_COMFORT), nameof(RecordOptions.TT_COMFORT) },
            { nameof(ChkOptionsTT_COMFORT_EXCLUSIVE_SERVICE), nameof(RecordOptions.TT_COMFORT_EXCLUSIVE_SERVICE) },
            { nameof(ChkOptionsTT_COMFORT_PLUS), nameof(RecordOptions.TT_COMFORT_PLUS) },
            { nameof(ChkOptionsTT_OVER_DIMENSION), nameof(RecordOptions.TT_OVER_DIMENSION) },
            { nameof(ChkOptionsTT_PHONE_DELIVERY_NOTIFICATION), nameof(RecordOptions.TT_PHONE_DELIVERY_NOTIFICATION) },
            { nameof(ChkOptionsTT_PHONE_ORDER_NOTIFICATION), nameof(RecordOptions.TT_PHONE_ORDER_NOTIFICATION) },
            { nameof(ChkOptionsTT_VDL_SERVICE), nameof(RecordOptions.TT_VDL_SERVICE) },
            { nameof(TxtOptionsTTBankAccountNumber), nameof(RecordOptions.BankNumber) },
            { nameof(TxtOptionsTTContent), nameof(RecordOptions.Content) },
            { nameof(TxtOptionsTTRecContact), nameof(RecordOptions.BalikovnaRecContact) },
            { nameof(TxtOptionsTT_WRAP_BACK_COUNT), nameof(RecordOptions.WrapBackCount) },
            { nameof(TxtOptionsTT_WRAP_BACK_NOTE), nameof(RecordOptions.TT_WRAP_BACK_NOTE) },
            { nameof(TxtOptionsTopTransB2APickupDate), nameof(RecordOptions.B2APickupDate) },
            // ulozenka
            { nameof(ChkOptionsUlozenkaRequireFullAge), nameof(RecordOptions.UlozenkaRequireFullAge) },
            // ups
            { nameof(ChkOptionsUPSDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsUPSEmailNotif), nameof(RecordOptions.UPSEmailNotification) },
            { nameof(ChkOptionsUPSInvoicePath), nameof(RecordOptions.InvoicePdf) },
            { nameof(ChkOptionsUPSNeutralize), nameof(RecordOptions.Neutralize) },
            { nameof(CmbOptionsUPSDelExworks), nameof(RecordOptions.UPSDelExworks) },
            { nameof(CmbOptionsUPSMuType), nameof(RecordOptions.UPSMuType) },
            { nameof(CmbOptionsUPSRequireFullAge), nameof(RecordOptions.UPSRequireFullAge) },
            { nameof(CmbOptionsUPSTermsOfTrade), nameof(RecordOptions.TermsOfTrade) },
            { nameof(TxtOptionsUPSBranchId), nameof(RecordOptions.DHLDEBranchId) },
            { nameof(TxtOptionsUPSContentPackage), nameof(RecordOptions.ContentPackage) },
            { nameof(TxtOptionsUPSDelExworksAccountNumber), nameof(RecordOptions.UPSDelExworksAccountNumber) },
            { nameof(TxtOptionsUPSDelExworksCountryCode), nameof(RecordOptions.DelExworksCountryCode) },
            { nameof(TxtOptionsUPSDelExworksZIP), nameof(RecordOptions.UPSDelExworksZip) },
            { nameof(TxtOptionsUPSNeutralizeAccountNumber), nameof(RecordOptions.NeutralizeAccountNumber) },
            { nameof(TxtOptionsUPSNeutralizeCity), nameof(RecordOptions.NeutralizeCity) },
            { nameof(TxtOptionsUPSNeutralizeCountry), nameof(RecordOptions.NeutralizeCountry) },
            { nameof(TxtOptionsUPSNeutralizeEmail), nameof(RecordOptions.NeutralizeEmail) },
            { nameof(TxtOptionsUPSNeutralizeFirm), nameof(RecordOptions.NeutralizeFirm) },
            { nameof(TxtOptionsUPSNeutralizeName), nameof(RecordOptions.NeutralizeName) },
            { nameof(TxtOptionsUPSNeutralizePhone), nameof(RecordOptions.NeutralizePhone) },
            { nameof(TxtOptionsUPSNeutralizeRegion), nameof(RecordOptions.NeutralizeRegion) },
            { nameof(TxtOptionsUPSNeutralizeStreet), nameof(RecordOptions.NeutralizeStreet) },
            { nameof(TxtOptionsUPSNeutralizeZip), nameof(RecordOptions.NeutralizeZip) },
            { nameof(TxtOptionsUPSRegion), nameof(RecordOptions.UPSRegion) },
            { nameof(TxtOptionsUPSStreetAppend), nameof(RecordOptions.StreetAppend) },
            { nameof(TxtOptionsUpsContent), nameof(RecordOptions.Content) },
            // zasilkovna
            { nameof(ChkOptionsZasilkovnaConsignPassword), nameof(RecordOptions.ZasilkovnaConsignPassword) },
            { nameof(ChkOptionsZasilkovnaDelInsurance), nameof(RecordOptions.DelInsurance) },
            { nameof(ChkOptionsZasilkovnaEmailNotifB2A), nameof(RecordOptions.EmailNotification) },
            { nameof(ChkOptionsZasilkovnaRequireFullAge), nameof(RecordOptions.ZasilkovnaRequireFullAge) },
            { nameof(ChkOptionsZasilkovnaReturnFinalCarrierId), nameof(RecordOptions.ZasilkovnaReturnFinalCarrierId) },
            { nameof(ChkOptionsZasilkovnaTaxSubject), nameof(RecordOptions.TaxSubject) },
            { nameof(CmbOptionsZasilkovnaB2AServices), nameof(RecordOptions.Services) },
            { nameof(CmbOptionsZasilkovnaContentEad), nameof(RecordOptions.ContentEad) },
            { nameof(TxtOptionsZasilkovnaContentInvoiceNr), nameof(RecordOptions.InvoiceNumber) },
            { nameof(TxtOptionsZasilkovnaContentIssueDate), nameof(RecordOptions.ContentIssueDate) },
            { nameof(TxtOptionsZasilkovnaContentMrn), nameof(RecordOptions.ContentMrn) },
            { nameof(TxtOptionsZasilkovnaCpCo), nameof(RecordOptions.HouseNumber) },
            { nameof(TxtOptionsZasilkovnaDeliveryCosts), nameof(RecordOptions.ZasilkovnaDeliveryCosts) },
            { nameof(TxtOptionsZasilkovnaEadPath), nameof(RecordOptions.EadPdf) },
            { nameof(TxtOptionsZasilkovnaInvoicePath), nameof(RecordOptions.InvoicePdf) },
            { nameof(TxtOptionsZasilkovnaRecContact), nameof(RecordOptions.BalikovnaRecContact) },
            { nameof(TxtOptionsZasilkovnaRegion), nameof(RecordOptions.ZasilkovnaRegion) },
            { nameof(TxtOptionsZasilkovnaTaxCountry), nameof(RecordOptions.TaxCountry) },
        };

        /// <summary>
        /// Skupiny zatržítek doplňkových služeb; kód služby je v Tag zatržítka.
        /// </summary>
        private static readonly string[] SkupinyDoplnkovychSluzeb = new[]
        {
            nameof(GrpOptionsSPServices),
            nameof(GrpOptionsSDSAdditionalServices),
            nameof(GrpOptionsDbSchenkerAdditionalServices),
            nameof(GrpOptionsJapoAdditionalServices),
            nameof(GrpOptionsMagyarPostaAdditionalServices),
            nameof(GrpOptionsObAAdditionalServices),
        };

        /// <summary>
        /// Currency table used by three comboboxes. CmbOptionsCurrency and
        /// CmbOptionsDHLDEAdditionalFeeCurrency get it through CiselnikyComboboxu, and
        /// CmbOptionsInsCurrency gets a copy with an empty entry added in front. Each code maps to
        /// itself, so the text shown and the value read back are the same string. The dictionary is
        /// static and shared by every dialog instance, so NaplnZeZaznamu copies it before adding an
        /// extra currency rather than adding to it.
        /// </summary>
        private static readonly Dictionary<string, string> Meny = new Dictionary<string, string>
        {
            { "CZK", "CZK" }, { "EUR", "EUR" }, { "PLN", "PLN" }, { "HUF", "HUF" }, { "RON", "RON" },
            { "BGN", "BGN" }, { "USD", "USD" }, { "GBP", "GBP" }, { "CHF", "CHF" },
        };

        /// <summary>
        /// Číselníky comboboxů, které designer plní jen zástupnými položkami.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> CiselnikyComboboxu = new Dictionary<string, Dictionary<string, string>>
        {
            { nameof(CmbOptionsUPSDelExworks), Consts.UPSDelExworksValues },
            { nameof(CmbOptionsDHLDEContentType), Consts.DHLDEContentType },
            { nameof(CmbOptionsFedexInvoiceType), Consts.FedexInvoiceType },
            { nameof(CmbOptionsDHLTermsOfTrade), Consts.DHLTermsOfTradeValues },
            { nameof(CmbOptionsFedexTermsOfTrade), Consts.FedexTermsOfTradeValues },
            { nameof(CmbOptionsDHLDEBranchType), Consts.DHLDEBranchType },
            { nameof(CmbOptionsDHLDEFullAgeMinimum), Consts.DHLDEFullAgeMinimum },
            { nameof(CmbOptionsDHLDETermsOfTrade), Consts.DHLDETermsOfTradeValues },
            { nameof(CmbOptionsDbSchenkerCountryReferenceType), Consts.CountryReferenceTypeValuesUIT },
            { nameof(CmbOptionsRabenCountryReferenceType), Consts.CountryReferenceTypeValuesUIT },
            { nameof(CmbOptionsDachserCountryReferenceType), Consts.DachserCountryReferenceTypeValues },
            { nameof(CmbOptionsFedexTinType), Consts.FedexTinTypeValues },
            { nameof(CmbOptionsFedexNeutralizeTinType), Consts.FedexTinTypeValues },
            { nameof(CmbOptionsFedexDeclarationReason), Consts.FedexDeclarationReasonValues },
            { nameof(CmbOptionsUPSRequireFullAge), Consts.UPSRequireFullAgeValues },
            { nameof(CmbOptionsDHLSwapOption), Consts.DHLSwapOptionValues },
            { nameof(CmbOptionsSPUlozit), Consts.SPUlozitValues },
            { nameof(CmbOptionsFedexServices), Consts.FedexServicesValues },
            { nameof(CmbOptionsDachserTermsOfTrade), Consts.DachserTermsOfTradeValues },
            { nameof(CmbOptionsSpringTermsOfTrade), Consts.SpringTermsOfTradeValues },
            { nameof(CmbOptionsDbSchenkerTermsOfTrade), Consts.DBSchenkerTermsOfTradeValues },
            { nameof(CmbOptionsRabenTermsOfTrade), Consts.RabenTermsOfTradeValues },
            { nameof(CmbOptionsRabenServices), Consts.RabenServices },
            { nameof(CmbOptionsZasilkovnaB2AServices), Consts.ZasilkovnaB2AServices },
            { nameof(CmbOptionsZasilkovnaContentEad), Consts.ZasilkovnaZpusobProcleniValues },
            { nameof(CmbOptionsMagyarPostaSize), Consts.MagyarpostaSize },
            { nameof(CmbOptionsMagyarPostaDeliveryTime), Consts.MagyarpostaDeliveryTime },
            { nameof(CmbOptionsDHLFreightECTermsOfTrade), Consts.DHLFreightECTermsOfTradeValues },
            { nameof(CmbOptionsFofrPayer), Consts.FofrPayerValues },
            { nameof(CmbOptionsGWTermsOfTrade), Consts.GWTermsOfTradeValues },
            { nameof(CmbOptionsGWCZTermsOfTrade), Consts.GWTermsOfTradeValues },
            { nameof(CmbOptionsUPSTermsOfTrade), Consts.UPSTermsOfTradeValues },
            { nameof(CmbOptionsPPLAgeMinimum), Consts.PPLFullAgeMinimum },
            { nameof(CmbOptionsCPVelikostZasilky), Consts.CPVelikostZasilky },
            { nameof(CmbOptionsBalikovnaVelikost), Consts.CPVelikostZasilky },
            { nameof(CmbOptionsCurrency), Meny },
            { nameof(CmbOptionsDHLDEAdditionalFeeCurrency), Meny },
        };

        /// <summary>
        /// Záložka dopravce záznamu (po RemoveAllTabsExceptThis jediná v TabOptionsParameters).
        /// </summary>
        private TabPage ZalozkaDopravce(string ShipperCode)
        {
            // Compares tab names with the carrier code ignoring case, so a code "PPL" finds a tab
            // named "ppl". Returns null when no tab has that name, including when the code is the
            // empty string that both methods below use in place of a null ShipperCode. Both
            // methods check for that null before walking the tab.
            return TabOptionsParameters.TabPages.Cast<TabPage>().FirstOrDefault(t => string.Equals(t.Name, ShipperCode, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Mřížka obsahu zásilky (celních dat) prvního balíku na záložce dopravce.
        /// </summary>
        private DataGridView MrizkaObsahuPrvnihoBaliku(TabPage Zalozka)
        {
            // Takes the first DataGridView, in the order Potomci yields the tab's controls, whose
            // name has the form GrdOptions…Content. A null tab gives null, and so does a tab with
            // no such grid. Both callers treat null as "this carrier has no content grid" and skip
            // the content steps.
            return Zalozka == null ? null : Potomci(Zalozka).OfType<DataGridView>().FirstOrDefault(g => g.Name.StartsWith("GrdOptions") && g.Name.EndsWith("Content"));
        }

        /// <summary>
        /// Naplní dialog ze záznamu: zobrazí jen záložku dopravce, vyplní první balík, skupiny a počet balíků
        /// (záložky dalších balíků). Program.frm1.ActualRecord musí být nastaven na tento záznam.
        /// </summary>
        public void NaplnZeZaznamu(Record record)
        {
            // A null carrier code becomes "", so the tab lookup, the options request and the
            // string comparisons below never receive null.
            string code = record.ShipperCode ?? "";
            // The carrier's option names decide which sections appear. "content_data",
            // "adr_content" and "battery_data" are tested below, and the list is also passed to
            // every SetOptionValue call. The list may be null, and each Contains test below checks
            // for that first.
            List<string> options = Program.frm1.BBotObj.GetOptions(code);
            // Shipper data is only passed on, to the MU dictionaries and to
            // AdrUnit.FillDataIntoGrid.
            var shippersData = Program.frm1.BBotObj.AllShippersData;

            // Cuts the parameter tabs down to the carrier's own before the lookup. The loops over
            // the carrier tab below therefore set only that carrier's controls, even though
            // ParametryDopravce maps many carriers' controls to the same properties, such as
            // Content or DelInsurance.
            Functions.RemoveAllTabsExceptThis(TabOptionsParameters.TabPages, code);
            TabPage zalozka = ZalozkaDopravce(code);

            // číselníky comboboxů
            foreach (ComboBox cmb in Potomci(this).OfType<ComboBox>())
            {
                // Every ComboBox the form yields that has an entry in CiselnikyComboboxu is
                // refilled from its code list. Comboboxes without an entry keep the items they
                // already have. This runs before any value is set, so the selections made later
                // land on the loaded lists.
                if (CiselnikyComboboxu.TryGetValue(cmb.Name, out Dictionary<string, string> ciselnik))
                {
                    // Comboboxes that share a code list get the same dictionary object: both
                    // Schenker and Raben reference types use CountryReferenceTypeValuesUIT, and
                    // both GW terms-of-trade boxes use GWTermsOfTradeValues.
                    Functions.FillComboboxFromDict(cmb, ciselnik);
                }
            }
            // The insurance currency list is built fresh each time. It starts with an empty key,
            // so an empty value is one of the choices, and then takes every entry of Meny.
            var ins = new Dictionary<string, string> { { "", "" } };
            foreach (var m in Meny) ins[m.Key] = m.Value;
            // Filled here, outside the CiselnikyComboboxu loop, because it needs the extra empty
            // entry that the shared currency list does not have.
            Functions.FillComboboxFromDict(CmbOptionsInsCurrency, ins);
            // The MU type list also starts with an empty entry. A null result from GetMUDictionary
            // is treated as an empty dictionary, which leaves only the empty entry.
            var muTypy = new Dictionary<string, string> { { "", "" } };
            foreach (var m in Functions.GetMUDictionary(code, record.ShipperService, shippersData) ?? new Dictionary<string, string>()) muTypy[m.Key] = m.Value;
            // One dictionary object feeds both the UPS and the FedEx MU comboboxes, so they offer
            // the same choices.
            Functions.FillComboboxFromDict(CmbOptionsUPSMuType, muTypy);
            Functions.FillComboboxFromDict(CmbOptionsFedexMuType, muTypy);

            // společné údaje prvního balíku
            RecordOptions o = record.Options;
            // Numbers are turned into text with the current culture, and UlozDoZaznamu parses them
            // back with CtiCislo, which also uses the current culture. So a weight of 2.5 shown as
            // "2,5" under a comma-decimal culture reads back as 2.5. Each call also passes the
            // option name together with the carrier's options list.
            Functions.SetOptionValue(TxtOptionsPrice, o.Price.ToString(), "price", options);
            Functions.SetOptionValue(TxtOptionsWeight, o.Weight.ToString(), "weight", options);
            Functions.SetOptionValue(TxtOptionsWidth, o.Width.ToString(), "width", options);
            Functions.SetOptionValue(TxtOptionsHeight, o.Height.ToString(), "height", options);
            Functions.SetOptionValue(TxtOptionsLenght, o.Length.ToString(), "length", options);
            Functions.SetOptionValue(TxtOptionsVolume, o.Volume.ToString(), "volume", options);
            Functions.SetOptionValue(TxtOptionsNote, o.Note, "note", options);
            // Booleans are passed as the text "True" or "False" from bool.ToString.
            Functions.SetOptionValue(ChkOptionsCreditCard, o.CreditCard.ToString(), "credit_card", options);
            Functions.SetOptionValue(ChkOptionsSwap, o.Swap.ToString(), "swap", options);
            Functions.SetOptionValue(CmbOptionsInsCurrency, o.InsCurrency, "ins_currency", options);
            // The compute-volume button copies the enabled state the volume box has right after
            // SetOptionValue, so the button can be used only when the volume field can.
            BtnOptionsComputeVolume.Enabled = TxtOptionsVolume.Enabled;
            // The COD amount is cast to decimal and clamped by NastavCislo into the
            // NumericUpDown's range. For example, if the maximum were 100000, an amount of 250000
            // would show as 100000, and UlozDoZaznamu writes back whatever the box then holds.
            NastavCislo(TxtOptionsCodPrice, (decimal)record.CodPrice);
            // A record currency that is missing from Meny is added to a copy of the table, for
            // example "SEK", and the currency combobox is refilled from that copy so the record's
            // own value can be selected. Currencies already in Meny keep the list loaded by the
            // CiselnikyComboboxu loop.
            if (!string.IsNullOrEmpty(record.Currency) && !Meny.ContainsKey(record.Currency))
            {
                var meny = new Dictionary<string, string>(Meny) { { record.Currency, record.Currency } };
                Functions.FillComboboxFromDict(CmbOptionsCurrency, meny);
            }
            // Runs after any refill, so the list it selects from already contains record.Currency
            // when that value is non-empty.
            Functions.SetValueInCombobox(CmbOptionsCurrency, record.Currency, false);

            // parametry na záložce dopravce
            if (zalozka != null)
            {
                // Every control on the carrier tab whose name is a key in ParametryDopravce gets
                // the value of the mapped RecordOptions property, read by reflection. If no
                // property of that name exists, GetProperty returns null, the ?. skips GetValue,
                // and NastavOvladac receives null. That clears the control: the box is unchecked,
                // the text is empty, the number is 0 and the date is unticked.
                foreach (Control c in Potomci(zalozka))
                {
                    if (ParametryDopravce.TryGetValue(c.Name, out string vlastnost))
                    {
                        NastavOvladac(c, typeof(RecordOptions).GetProperty(vlastnost)?.GetValue(o));
                    }
                }
                // Service check boxes are matched by Tag against o.AdditionalServices. A box is
                // checked when its Tag string is in the list. A null list leaves every box
                // unchecked. A Tag that is not a string is looked up as "", so such a box is
                // checked only if "" is in the list. Only direct children of each listed group are
                // visited, not boxes nested deeper inside it.
                foreach (GroupBox skupina in Potomci(zalozka).OfType<GroupBox>().Where(g => SkupinyDoplnkovychSluzeb.Contains(g.Name)))
                {
                    foreach (CheckBox chk in skupina.Controls.OfType<CheckBox>())
                    {
                        chk.Checked = o.AdditionalServices?.Contains(chk.Tag as string ?? "") ?? false;
                    }
                }
                // The code comparison is exact and case-sensitive, so only lowercase "sp" gets
                // here, even though the tab lookup ignores case.
                if (code == "sp")
                {
                    // CmbOptionsSPUlozit is set from the first non-empty entry of
                    // AdditionalServices that is a key of Consts.SPUlozitValues, or from "" when
                    // there is none. For example, with services ["X","Y"] where only "Y" is a key,
                    // "Y" is selected.
                    Functions.SetValueInCombobox(CmbOptionsSPUlozit, o.AdditionalServices?.FirstOrDefault(s => Consts.SPUlozitValues.ContainsKey(s) && s != "") ?? "", true);
                }
            }

            // obsah zásilky (celní data) prvního balíku
            DataGridView obsah = MrizkaObsahuPrvnihoBaliku(zalozka);
            // With no content grid on the tab, record.ListOfContentData is left unshown and
            // UlozDoZaznamu does not touch it either.
            if (obsah != null)
            {
                // The grid is set up only when the carrier offers "content_data". A disabled grid
                // is skipped by UlozDoZaznamu, so the record's content list then survives a save
                // unchanged.
                if (options != null && options.Contains("content_data"))
                {
                    // The columns are created for this carrier before the rows are filled, so the
                    // grid has columns to receive record.ListOfContentData.
                    ContentData.CreateContentDataColumns(obsah, code);
                    ContentData.FillDataIntoGrid(record.ListOfContentData, obsah);
                    obsah.Enabled = true;
                }
                else
                {
                    // Disabling the grid, rather than hiding it, is what tells UlozDoZaznamu not
                    // to read it back.
                    obsah.Enabled = false;
                }
            }

            // ADR a skupiny FedEx/TNT
            bool fedex = options != null && options.Contains("adr_content") && "fedex".Equals(code, StringComparison.OrdinalIgnoreCase);
            // FedEx and TNT keep ADR data in their own groups instead of the shared ADR grid, and
            // battery data exists only for FedEx. The cases are: "fedex" with "adr_content" uses
            // the FedEx ADR group; "tnt" with "adr_content" uses the TNT group; any other code
            // with "adr_content" uses the shared grid; without "adr_content" none of the ADR views
            // is shown. The battery flag does not depend on "adr_content".
            bool tnt = options != null && options.Contains("adr_content") && "tnt".Equals(code, StringComparison.OrdinalIgnoreCase);
            bool fedexbaterie = options != null && options.Contains("battery_data") && "fedex".Equals(code, StringComparison.OrdinalIgnoreCase);
            // The shared grid is used only when neither the FedEx nor the TNT group takes the ADR
            // data, so at most one ADR view is ever shown.
            if (options != null && options.Contains("adr_content") && !fedex && !tnt)
            {
                GrpOptionsADR.Visible = true;
                // Columns are rebuilt for this carrier before the fill. AdrUnit.FillDataIntoGrid
                // also gets the carrier service and the shipper data.
                AdrUnit.CreateAdrDataColumns(OptionsADRGrid, code);
                AdrUnit.FillDataIntoGrid(o.ListOfADRUnits, OptionsADRGrid, code, record.ShipperService, shippersData);
            }
            else
            {
                // Hiding the group also turns off the read-back in UlozDoZaznamu, which reads the
                // grid only when GrpOptionsADR is visible.
                GrpOptionsADR.Visible = false;
            }
            // The chained assignments store each decision in a field as well as in Visible.
            // UlozDoZaznamu tests these fields rather than Visible, because in WinForms the
            // Visible getter reads false while any parent is hidden. This way the groups are read
            // back exactly when they were filled here.
            GrpOptionsFedexAdr.Visible = FedexAdrZobrazen = fedex;
            GrpOptionsTntAdr.Visible = TntAdrZobrazen = tnt;
            GrpOptionsFedexBaterie.Visible = FedexBaterieZobrazen = fedexbaterie;
            // Each group is filled only when it is shown, from the matching RecordOptions object.
            if (fedex)
                FedexAdr.VyplnDoSkupiny(GrpOptionsFedexAdr, o.FedexAdr);
            if (tnt)
                TntAdr.VyplnDoSkupiny(GrpOptionsTntAdr, o.TntAdr);
            if (fedexbaterie)
                FedexBaterie.VyplnDoSkupiny(GrpOptionsFedexBaterie, o.FedexBaterie);

            // deklaranti DB Schenker a dodací adresa pro jejich převzetí
            DodaciAdresa = new CustomsDeclarant
            {
                Company = record.AddressFirm,
                Street = record.AddressStreet,
                Zip = record.AddressZip,
                City = record.AddressCity,
                Country = record.AddressCountry,
                Phone = record.AddressPhone,
                Email = record.AddressEmail,
            };
            // The declarant groups are filled for every carrier. UlozDoZaznamu reads them back
            // only when the export group lies on the carrier tab. The DodaciAdresa object built
            // just above from the record's address is stored on the form, and these two methods do
            // not read it again.
            CustomsDeclarant.VyplnDoSkupiny(GrpOptionsDbSchenkerExportDeclarant, o.ExportCustomsDeclarant);
            CustomsDeclarant.VyplnDoSkupiny(GrpOptionsDbSchenkerImportDeclarant, o.ImportCustomsDeclarant);

            // manipulační jednotky prvního balíku
            if (record.IsMuService())
            {
                // The MU section is shown only for services where record.IsMuService() is true;
                // otherwise it is hidden and UlozDoZaznamu leaves o.Mu as it was.
                GrpOptionsMU.Visible = true;
                // Index 0 asks GetMu for the first package's unit, with
                // Program.frm1.SetObj.DefaultMus passed along.
                Mu mu = record.GetMu(Program.frm1.SetObj.DefaultMus, 0);
                // Unlike the UPS and FedEx MU comboboxes, this list is filled straight from
                // GetMUDictionary, without an added empty entry.
                Functions.FillComboboxFromDict(CmbOptionsMUType, Functions.GetMUDictionary(code, record.ShipperService, shippersData));
                Functions.SetOptionValue(CmbOptionsMUType, mu.MuType, "mu_type", options);
                // Counts and lengths are shown as text and read back with int.TryParse and
                // float.TryParse, so text that does not parse is saved as 0.
                Functions.SetOptionValue(TxtOptionsMUCount, mu.PiecesCount.ToString(), "pieces_count", options);
                Functions.SetOptionValue(TxtOptionsMULoadingLengthPallets, mu.LoadingLengthPallets.ToString(), "loading_length_pallets", options);
                // The sub-type list comes from its own dictionary for the same carrier and
                // service.
                Functions.FillComboboxFromDict(CmbOptionsMUSubType, Functions.GetMUSubTypeDictionary(code, record.ShipperService, shippersData));
                Functions.SetOptionValue(CmbOptionsMUSubType, mu.MuSubType, "mu_sub_type", options);
                Functions.SetOptionValue(TxtOptionsMUSubCount, mu.MuSubCount.ToString(), "mu_sub_count", options);
            }
            else
            {
                // No MU fields are filled for other services.
                GrpOptionsMU.Visible = false;
            }

            // počet balíků: combobox se čte jako dvojice klíč/hodnota, změna vytvoří záložky dalších balíků
            var pocty = new Dictionary<string, string>();
            // The package count list runs from 1 to at least 10, or further when the record
            // already has more packages, so the record's own count is always on the list. For
            // example, 3 packages give "1".."10" with "3" selected; 14 packages give "1".."14"; 0
            // packages give "1".."10" with "1" selected because of Math.Max(1, …).
            int maxPocet = Math.Max(10, record.PackagesCount);
            for (int i = 1; i <= maxPocet; i++)
                pocty[i.ToString()] = i.ToString();
            // Key and value of each entry are the same number text. UlozDoZaznamu parses the key
            // of the selected KeyValuePair.
            Functions.FillComboboxFromDict(CmbOptionsPackagesCount, pocty);
            // Setting this selection can fire the combobox's change handling, so it is done last,
            // after the first package's fields are already filled.
            Functions.SetValueInCombobox(CmbOptionsPackagesCount, Math.Max(1, record.PackagesCount).ToString(), true);
        }

        /// <summary>
        /// Načte hodnoty z dialogu zpět do záznamu (Options, obsah, ADR, skupiny, MU, počet balíků a další balíky).
        /// </summary>
        public void UlozDoZaznamu(Record record)
        {
            // Resolves the same code and tab as NaplnZeZaznamu, so the dialog must still hold the
            // tab layout made when it was filled. If there is no tab for the code, every
            // carrier-tab step below is skipped and those record values stay as they were.
            string code = record.ShipperCode ?? "";
            var shippersData = Program.frm1.BBotObj.AllShippersData;
            TabPage zalozka = ZalozkaDopravce(code);
            // All writes below go through o, the record's Options.
            RecordOptions o = record.Options;

            // prvky, které dopravce nenabízí (SetOptionValue je zakázal a vymazal), hodnotu záznamu nemění
            if (TxtOptionsPrice.Enabled) o.Price = CtiCislo(TxtOptionsPrice);
            // Each field goes through CtiCislo, so an empty box or text that does not parse is
            // stored as 0 rather than keeping the old value.
            if (TxtOptionsWeight.Enabled) o.Weight = CtiCislo(TxtOptionsWeight);
            if (TxtOptionsWidth.Enabled) o.Width = CtiCislo(TxtOptionsWidth);
            if (TxtOptionsHeight.Enabled) o.Height = CtiCislo(TxtOptionsHeight);
            if (TxtOptionsLenght.Enabled) o.Length = CtiCislo(TxtOptionsLenght);
            if (TxtOptionsVolume.Enabled) o.Volume = CtiCislo(TxtOptionsVolume);
            if (TxtOptionsNote.Enabled) o.Note = TxtOptionsNote.Text;
            if (ChkOptionsCreditCard.Enabled) o.CreditCard = ChkOptionsCreditCard.Checked;
            if (ChkOptionsSwap.Enabled) o.Swap = ChkOptionsSwap.Checked;
            // With nothing selected, the insurance currency is stored as "".
            if (CmbOptionsInsCurrency.Enabled) o.InsCurrency = CmbOptionsInsCurrency.SelectedValue?.ToString() ?? "";
            // The COD amount is always written, with no enabled check, from the NumericUpDown's
            // text parsed in the current culture.
            record.CodPrice = CtiCislo(TxtOptionsCodPrice);
            // The currency changes only when something is selected; with no selection the record
            // keeps its old currency.
            if (CmbOptionsCurrency.SelectedValue != null)
                record.Currency = CmbOptionsCurrency.SelectedValue.ToString();

            if (zalozka != null)
            {
                // Mirrors the fill loop. Every mapped control on the carrier tab writes its value
                // into its RecordOptions property, converted by PrectiOvladac to that property's
                // type. When two controls on one tab map to the same property, the one Potomci
                // yields last decides the stored value.
                foreach (Control c in Potomci(zalozka))
                {
                    if (ParametryDopravce.TryGetValue(c.Name, out string vlastnost))
                    {
                        PropertyInfo pi = typeof(RecordOptions).GetProperty(vlastnost);
                        // A mapped name with no matching property is skipped, so that control's
                        // value is not saved.
                        if (pi != null)
                            pi.SetValue(o, PrectiOvladac(c, pi.PropertyType));
                    }
                }
                // Service codes are collected from the checked boxes of every service group on the
                // tab.
                List<string> sluzby = new List<string>();
                bool maSluzby = false;
                foreach (GroupBox skupina in Potomci(zalozka).OfType<GroupBox>().Where(g => SkupinyDoplnkovychSluzeb.Contains(g.Name)))
                {
                    // maSluzby becomes true as soon as one service group exists, even if nothing
                    // in it is ticked. Ticking nothing therefore saves an empty list, while a tab
                    // with no service group leaves o.AdditionalServices untouched.
                    maSluzby = true;
                    foreach (CheckBox chk in skupina.Controls.OfType<CheckBox>())
                    {
                        // Boxes whose Tag is null, empty or not a string add nothing, even when
                        // ticked.
                        if (chk.Checked && !string.IsNullOrEmpty(chk.Tag as string))
                            sluzby.Add((string)chk.Tag);
                    }
                }
                // For "sp", the combobox value is appended after the ticked boxes. For example,
                // ticked Tags "A" and "B" with combobox value "C" give ["A","B","C"]. An empty
                // selection adds nothing. The case-sensitive code test matches the one in
                // NaplnZeZaznamu.
                if (code == "sp" && !string.IsNullOrEmpty(CmbOptionsSPUlozit.SelectedValue?.ToString()))
                {
                    sluzby.Add(CmbOptionsSPUlozit.SelectedValue.ToString());
                }
                // The list, including the "sp" combobox value, reaches the record only when the
                // tab has at least one service group.
                if (maSluzby)
                    o.AdditionalServices = sluzby;
            }

            // Content rows are read back only from an enabled grid that has columns, which
            // NaplnZeZaznamu sets up only when "content_data" is offered. Otherwise
            // record.ListOfContentData is kept.
            DataGridView obsah = MrizkaObsahuPrvnihoBaliku(zalozka);
            if (obsah != null && obsah.Enabled && obsah.Columns.Count > 0)
            {
                // The whole list is replaced by the grid rows, so rows deleted in the grid are
                // gone from the record.
                record.ListOfContentData = PrectiObsahZMrizky(obsah);
            }

            // A fresh Mu is created even for non-MU services. In that case mu.MuType stays null,
            // and that null is what AdrUnit.ReadDataFromGrid receives below.
            Mu mu = new Mu();
            if (record.IsMuService())
            {
                // With no selection the type is null.
                mu.MuType = CmbOptionsMUType.SelectedValue?.ToString();
                // Text that does not parse, including empty text, gives 0.
                int.TryParse(TxtOptionsMUCount.Text, out int muCount);
                mu.PiecesCount = muCount;
                float.TryParse(TxtOptionsMULoadingLengthPallets.Text, out float loadingLengthPallets);
                mu.LoadingLengthPallets = loadingLengthPallets;
                mu.MuSubType = CmbOptionsMUSubType.SelectedValue?.ToString();
                // The sub-unit count is read only when a sub type is selected; otherwise
                // MuSubCount stays 0.
                if (!string.IsNullOrEmpty(mu.MuSubType))
                {
                    int.TryParse(TxtOptionsMUSubCount.Text, out int muSubCount);
                    mu.MuSubCount = muSubCount;
                }
                // o.Mu is replaced as a whole. The new unit carries only the fields set above, so
                // its Weight, Volume, Height, Length and Width are 0.
                o.Mu = mu;
            }

            // The shared grid is read when GrpOptionsADR reports itself visible. The FedEx, TNT
            // and battery groups below are gated by the flags stored during filling instead.
            if (GrpOptionsADR.Visible)
            {
                // ADR units are read with the MU type chosen above, which is null for non-MU
                // services.
                o.ListOfADRUnits = AdrUnit.ReadDataFromGrid(OptionsADRGrid, code, shippersData, mu.MuType);
            }
            // Each carrier-specific group replaces its RecordOptions object only when
            // NaplnZeZaznamu showed it; otherwise the record keeps its earlier data.
            if (FedexAdrZobrazen)
                o.FedexAdr = FedexAdr.PrectiZeSkupiny(GrpOptionsFedexAdr);
            if (TntAdrZobrazen)
                o.TntAdr = TntAdr.PrectiZeSkupiny(GrpOptionsTntAdr);
            if (FedexBaterieZobrazen)
                o.FedexBaterie = FedexBaterie.PrectiZeSkupiny(GrpOptionsFedexBaterie);
            // Declarants are read only when the export declarant group is among the carrier tab's
            // controls. The import group is read in the same step, without a check of its own.
            if (zalozka != null && Potomci(zalozka).Contains(GrpOptionsDbSchenkerExportDeclarant))
            {
                o.ExportCustomsDeclarant = CustomsDeclarant.PrectiZeSkupiny(GrpOptionsDbSchenkerExportDeclarant);
                o.ImportCustomsDeclarant = CustomsDeclarant.PrectiZeSkupiny(GrpOptionsDbSchenkerImportDeclarant);
            }

            // The package count comes from the key of the selected KeyValuePair. No selection, a
            // key that is not a number, or a count of 0 or less leave record.PackagesCount
            // unchanged; for example, a selected "4" gives 4.
            if (CmbOptionsPackagesCount.SelectedItem is KeyValuePair<string, string> pocet && int.TryParse(pocet.Key, out int iPocet) && iPocet > 0)
            {
                record.PackagesCount = iPocet;
            }
            // Runs last, after PackagesCount is set, so ReadDataFromMultiOptionaTabs sees the
            // count just chosen.
            ReadDataFromMultiOptionaTabs(record);
        }

        /// <summary>
        /// Řádky mřížky obsahu (poslední řádek je řádek pro zadání nového záznamu).
        /// </summary>
        private static List<ContentData> PrectiObsahZMrizky(DataGridView g)
        {
            List<ContentData> seznam = new List<ContentData>();
            // The new-row at the end is left out of the count. For example, RowCount 4 with
            // AllowUserToAddRows gives 3 items, and a grid showing only the new-row gives 0 and an
            // empty list.
            int pocet = g.AllowUserToAddRows ? g.RowCount - 1 : g.RowCount;
            for (int i = 0; i < pocet; i++)
            {
                ContentData contentData = new ContentData();
                // Each cell is fetched by column name and wanted type, and the result is cast
                // straight to that type. Unboxing casts such as (float) and (bool) need
                // GetValueFromCell to return a boxed value of exactly the requested type.
                contentData.Name = (string)ContentData.GetValueFromCell(g, i, "content_name", typeof(string));
                contentData.NameEn = (string)ContentData.GetValueFromCell(g, i, "content_name_en", typeof(string));
                contentData.NameUa = (string)ContentData.GetValueFromCell(g, i, "content_name_ua", typeof(string));
                contentData.Weight = (float)ContentData.GetValueFromCell(g, i, "content_weight", typeof(float));
                contentData.Pieces = (float)ContentData.GetValueFromCell(g, i, "content_pieces", typeof(float));
                contentData.Price = (float)ContentData.GetValueFromCell(g, i, "content_price", typeof(float));
                contentData.PriceEur = (float)ContentData.GetValueFromCell(g, i, "content_price_eur", typeof(float));
                contentData.PriceGbp = (float)ContentData.GetValueFromCell(g, i, "content_price_gbp", typeof(float));
                contentData.Description = (string)ContentData.GetValueFromCell(g, i, "content_description", typeof(string));
                contentData.CustomCode = (string)ContentData.GetValueFromCell(g, i, "content_customs_code", typeof(string));
                contentData.Country = (string)ContentData.GetValueFromCell(g, i, "content_country", typeof(string));
                contentData.Currency = (string)ContentData.GetValueFromCell(g, i, "content_currency", typeof(string));
                contentData.Ean = (string)ContentData.GetValueFromCell(g, i, "content_ean", typeof(string));
                contentData.InvoiceNumber = (string)ContentData.GetValueFromCell(g, i, "content_invoice_number", typeof(string));
                // The issue date is read as a DateTime for every row, whether or not the carrier
                // uses it.
                contentData.InvoiceIssueDate = (DateTime)ContentData.GetValueFromCell(g, i, "content_invoice_issue_date", typeof(DateTime));
                contentData.Eori = (string)ContentData.GetValueFromCell(g, i, "content_eori", typeof(string));
                contentData.FoodOrBook = (bool)ContentData.GetValueFromCell(g, i, "content_food_or_book", typeof(bool));
                contentData.Volatile = (bool)ContentData.GetValueFromCell(g, i, "content_volatile", typeof(bool));
                contentData.Quantity = (float)ContentData.GetValueFromCell(g, i, "content_quantity", typeof(float));
                contentData.QuantityUnit = (string)ContentData.GetValueFromCell(g, i, "content_quantity_unit", typeof(string));
                // Every counted row becomes an item, including rows the user left blank.
                seznam.Add(contentData);
            }
            // An empty grid gives an empty list, never null.
            return seznam;
        }

        private static float CtiCislo(Control c)
        {
            // float.TryParse uses the current culture and leaves 0 in the out value on failure. So
            // empty text or text that does not parse gives 0; "3,75" under a comma-decimal culture
            // gives 3.75; "abc" gives 0.
            float.TryParse(c.Text, out float hodnota);
            return hodnota;
        }

        private static void NastavCislo(NumericUpDown nud, decimal hodnota)
        {
            // Clamps into Minimum..Maximum before assigning, because NumericUpDown.Value throws
            // ArgumentOutOfRangeException outside that range. With Minimum 0 and Maximum 100, 150
            // becomes 100, -5 becomes 0, and 42 stays 42.
            nud.Value = Math.Min(nud.Maximum, Math.Max(nud.Minimum, hodnota));
        }

        /// <summary>
        /// Nastaví ovládací prvek na hodnotu vlastnosti (bool, text, číslo nebo datum; datum MinValue = nezadáno).
        /// </summary>
        private static void NastavOvladac(Control c, object hodnota)
        {
            // Types are tested in order and the first match wins. A control of none of these types
            // is left as it is. TextBoxBase covers TextBox and the other text box kinds.
            switch (c)
            {
                case CheckBox chk:
                    // Only a boxed true checks the box; false, null or a non-bool value clears it.
                    chk.Checked = hodnota is bool b && b;
                    break;
                case DateTimePicker dtp:
                    // DateTime.MinValue, and any value that is not a DateTime, mean "no date" and
                    // untick the picker. The tick is visible only on pickers with ShowCheckBox.
                    // PrectiOvladac turns an unticked picker with a check box back into MinValue,
                    // so the marker round-trips.
                    if (hodnota is DateTime d && d > DateTime.MinValue)
                    {
                        // A date outside MinDate..MaxDate is moved to the nearest bound, because
                        // Value throws for dates outside that range. For example, a date before
                        // MinDate shows as MinDate.
                        dtp.Value = d < dtp.MinDate ? dtp.MinDate : (d > dtp.MaxDate ? dtp.MaxDate : d);
                        // Checked is set after Value, so the date is already in place when the
                        // tick turns on.
                        dtp.Checked = true;
                    }
                    else
                    {
                        dtp.Checked = false;
                    }
                    break;
                case NumericUpDown nud:
                    // null becomes 0. The value is converted to decimal with the invariant culture
                    // and then clamped by NastavCislo.
                    NastavCislo(nud, Convert.ToDecimal(hodnota ?? 0, CultureInfo.InvariantCulture));
                    break;
                case ComboBox cmb:
                    // Comboboxes with a DataSource are set by value through SetValueInCombobox.
                    // Plain item lists select the item whose text matches s, which FindStringExact
                    // does without regard to case. FindStringExact returns -1 when nothing
                    // matches, and SelectedIndex -1 clears the selection; for example, "" with no
                    // empty item leaves nothing selected.
                    string s = hodnota?.ToString() ?? "";
                    if (cmb.DataSource != null)
                        Functions.SetValueInCombobox(cmb, s, false);
                    else
                        cmb.SelectedIndex = cmb.FindStringExact(s);
                    break;
                case TextBoxBase txt:
                    // A DateTime value shown in a text box gives empty text. Other values use
                    // ToString, and null gives "".
                    txt.Text = (hodnota is DateTime) ? "" : (hodnota?.ToString() ?? "");
                    break;
            }
        }

        /// <summary>
        /// Přečte hodnotu ovládacího prvku v typu vlastnosti RecordOptions.
        /// </summary>
        private static object PrectiOvladac(Control c, Type typ)
        {
            object hodnota;
            // First reads the raw value according to the kind of control, then converts it below
            // to the property's type.
            switch (c)
            {
                case CheckBox chk:
                    hodnota = chk.Checked;
                    break;
                case DateTimePicker dtp:
                    // A picker with a check box that is unticked gives DateTime.MinValue, the
                    // marker NastavOvladac treats as "no date". A picker without a check box
                    // always gives its Value.
                    hodnota = (dtp.ShowCheckBox && !dtp.Checked) ? DateTime.MinValue : dtp.Value;
                    break;
                case NumericUpDown nud:
                    // NumericUpDown gives a decimal, which the int and float branches below
                    // convert directly.
                    hodnota = nud.Value;
                    break;
                case ComboBox cmb:
                    // Data-bound comboboxes give their SelectedValue as text, and others give the
                    // selected item's text. Either is null when nothing is selected.
                    hodnota = cmb.DataSource != null ? cmb.SelectedValue?.ToString() : cmb.SelectedItem?.ToString();
                    break;
                default:
                    // Any other control, including text boxes, gives its Text.
                    hodnota = c.Text;
                    break;
            }

            if (typ == typeof(string))
                return hodnota?.ToString() ?? "";
            if (typ == typeof(bool))
                return hodnota is bool b && b;
            if (typ == typeof(DateTime))
                return hodnota is DateTime d ? d : DateTime.MinValue;
            if (typ == typeof(int))
            {
                // The (int) cast of a decimal truncates toward zero: 2.9 gives 2 and -2.9 gives
                // -2. Text is parsed with the current culture, and failing text gives 0.
                if (hodnota is decimal dec) return (int)dec;
                int.TryParse(hodnota?.ToString(), out int i);
                return i;
            }
            if (typ == typeof(float))
            {
                // A decimal is cast to float. Text is parsed with the current culture, so "1,5"
                // under a comma-decimal culture gives 1.5, and failing text gives 0.
                if (hodnota is decimal dec) return (float)dec;
                float.TryParse(hodnota?.ToString(), out float f);
                return f;
            }
            // Other property types get the raw value unchanged, for example a NumericUpDown's
            // decimal. pi.SetValue then needs the property to accept exactly that type.
            return hodnota;
        }
    }
}
