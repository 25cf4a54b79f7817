using System;
using System.Collections.Generic;

namespace TalneZo
{
    /// <summary>
    /// Mutable bag of shipping options for one consignment. Every property has a public setter, and
    /// nothing here checks values or how they combine, so any rules belong to the code that reads
    /// them.
    /// </summary>
    public class RecordOptions
    {
        //options

        public string Note { get; set; }
        /// <summary>
        /// Weight, size, price and volume default to 0 and are single-precision floats. Decimal
        /// amounts such as 0.1 are stored approximately, so compare or round with that in mind.
        /// </summary>
        public float Weight { get; set; }
        public float Width { get; set; }
        public float Length { get; set; }
        public float Height { get; set; }
        public float Price { get; set; }
        /// <summary>
        /// Volume is a separate stored value. Nothing here derives it from Width, Length and
        /// Height, so it can differ from their product.
        /// </summary>
        public float Volume { get; set; }
        public bool CreditCard { get; set; }       
        public bool Swap { get; set; }
        public string InsCurrency { get; set; }
        /// <summary>
        /// True means cash on delivery and false means prepaid. This is a flag, not an insurance
        /// amount; the price is held in Price.
        /// </summary>
        public bool DelInsurance { get; set; } //dobírka=true; false=platba předem
        public bool OverDimension { get; set; }
        public bool PieceNumbers { get; set; }
        public string Size { get; set; } //velikost
        public Mu Mu { get; set; } //obaly
        /// <summary>
        /// DateTime is a value type, so an unset date or time holds DateTime.MinValue, not null.
        /// Code that reads these fields cannot tell "not chosen" from a real value except by
        /// comparing against DateTime.MinValue.
        /// </summary>
        public DateTime B2APickupDate { get; set; }
        /// <summary>
        /// Only the time part is likely to matter here. The type still carries a full date, so
        /// comparing From and To compares whole DateTime values.
        /// </summary>
        public DateTime B2APickupTimeFrom { get; set; } //od
        public DateTime B2APickupTimeTo { get; set; } //do
        public string NoteDriver { get; set; } //pozn pro řidiče
        public string NoteRecipient { get; set; } //pozn pro příjemce
        public string NoteInvoice { get; set; } //pozn pro fakturaci
        public string Payer { get; set; }
        public bool IsLockers { get; set; }
        /// <summary>
        /// Same unset rule as the other DateTime fields: a default-constructed record holds
        /// DateTime.MinValue here.
        /// </summary>
        public DateTime PickupDate { get; set; } //datum vyzvednuti
        public DateTime PickupTimeFrom { get; set; } //čas vyzvednutí/doručení od
        public DateTime PickupTimeTo { get; set; } //čas vyzvednutí/doručení do
        public DateTime DeliveryDate { get; set; } //datum doruceni
        public DateTime DeliveryTimeFrom { get; set; } //čas vyzvednutí/doručení od
        public DateTime DeliveryTimeTo { get; set; } //čas vyzvednutí/doručení do
        /// <summary>
        /// Holds the delivery time as text, for example "14:30". It is separate from the DateTime
        /// fields, so the two can disagree unless the caller keeps them in sync.
        /// </summary>
        public string DeliveryTimeString { get; set; }   // used by GLS as one value in HH:mm format.
        public bool DelExworks { get; set; }
        public string DelExworksCountryCode { get; set; } //kod zeme pro delExworks
        public bool SMSNotification { get; set; } //sms notifikace o doruceni
        public bool EmailNotification { get; set; } //email notifikace o doruceni
        public bool PhoneDeliveryNotification { get; set; } //tel. notifikace o doruceni
        public bool PhoneNotification { get; set; } //notifikace na tel. číslo před dodáním/os. převzetím
        public bool Neutralize { get; set; } //možnost vyplnit data pro fakturaci zaslání
        public string NeutralizeFirm { get; set; }
        public string NeutralizeName { get; set; }
        public string NeutralizeStreet { get; set; }
        public string NeutralizeCity { get; set; }
        public string NeutralizeZip { get; set; }
        public string NeutralizeCountry { get; set; }
        public string NeutralizePhone { get; set; }
        public string NeutralizeEmail { get; set; }
        public string NeutralizeRegion { get; set; } //states
        public string NeutralizeAccountNumber { get; set; }
        public string NeutralizeTinNumber { get; set; }
        public string NeutralizeTinType { get; set; }
        public string DeclarationStatement { get; set; } //text pro celni prohlaseni
        public string DeclarationReasonForExport { get; set; } //Důvod odeslání
        public string SpecialInstructions { get; set; } //SpecialInstructions
        public string UPSRequireFullAge { get; set; }
        //některé specifické služby
        public string ContentPlaceOfCommital { get; set; } //ContentPlaceOfCommital
        public string Content { get; set; } //Náplň
        public string ContentProductCode { get; set; } //CodeProduct
        public string RecId { get; set; } //Recid PPL
        public bool RecResidential { get; set; } //Recresidential PPL
        public bool DirectSignature { get; set; } //Direct dpd
        public string Eori { get; set; } //Eori
        public string EuEori { get; set; } //EuEori
        public string GbEori { get; set; } //GbEori
        public bool TaxSubject { get; set; } //TaxSubject ulozenka
        public string TaxCountry { get; set; } //TaxCountry ulozenka
        public string CustomerAddressId { get; set; } //c. zakaznickeho vydejniho mista
        public string BankNumber { get; set; } //BankNumber
        public string BankCode { get; set; } //BankCode
        public string BankName { get; set; } //BankName
        public string BankAccountName { get; set; } //BankAccountName
        public string Iban { get; set; } //Iban
        public string Swift { get; set; } //Swift
        public string HouseNumber { get; set; } //HouseNumber
        public string InvoicePdf { get; set; } //InvoicePdf
        public bool ADRService { get; set; } //ADRService
        public string ShipperVat { get; set; } // Příjemce VAT/ Tax - Povinné u zásilek s Recipient Europe / GLOBAL Express
        public bool PickupManipulationCart { get; set; } // Manipulace s vozíkem u Vyzvednutí
        public bool PickupManipulationLift { get; set; } // Manipulace s výtahem u Vyzvednutí
        public bool DeliveryManipulationCart { get; set; } // Manipulace s vozíkem u Doručení 
        public bool DeliveryManipulationLift { get; set; } // Manipulace s výtahem u Doručení
        public bool ComfortService { get; set; } // s pomocí třetí osoby
        public bool AppDisp { get; set; } //AppDisp - temperature sensitive
        public bool RequireFullAge { get; set; }
        /// <summary>
        /// A DateTime that is never assigned holds DateTime.MinValue. RequireFullAge decides
        /// whether this value is meaningful.
        /// </summary>
        public DateTime FullAgeData { get; set; }
        public bool CustomsIndicator { get; set; } //indikator celniho produktu
        public string AdditionalFeeCurrency { get; set; } //mena
        public string CountryReference { get; set; } //UPS Country reference - ReknositLik - country code
        public string CountryReferenceType { get; set; } //UPS Country reference - ReknositLik - country name
        public string CountryReferenceKey { get; set; } //UPS Country reference - ReknositLik - country reference key
        public bool GenerateInvoice { get; set; } //obecna promenna zda pro danou sluzbu pouzit faktura_pdf ci nikoliv
        public string ShipperAccountNumber { get; set; } 
        public string AccountNumberDuties { get; set; } //ulozenka, pokud se nepouzije zadna, tak nastavit na account number pro UPS
        /// promenne pro UPS
        public string StreetAppend { get; set; }
        public string PONr { get; set; } //číslo vystataveného dokumentu Invoice/Proof Of Export/HS/Declaration/Cargonote
        public string InvoiceNumber { get; set; }
        public string InvoiceType { get; set; }
        public string DCLPdf { get; set; } //DCLPdf
        /// <summary>
        /// Defaults to 0. The currency comes separately from AdditionalFeeCurrency.
        /// </summary>
        public float AdditionalFee { get; set; }
        public string ContentPackage { get; set; }
        public string ContentType { get; set; } // Direct internationally global
        public string ContentTypeDesc { get; set; }
        public string RoutingMail { get; set; } //Plain text or UID Routing Mail, popis cisla POD (proof of delivery)
        public string TermsOfTrade { get; set; } //termsOfTrade
        public string TermsOfTradeLocation { get; set; } //TermsOfTradeLocation
        // zasilkovna
        public int WrapBackCount { get; set; } //pocet kusu pro zpetne obaleni
        public string Services { get; set; } //Seznam s dodatečnými sužbami
        public string RMA { get; set; } //DHL InternationalWeb 
        /// <summary>
        /// Both temperature bounds default to 0. Nothing here enforces that From is lower than To.
        /// </summary>
        public float TransformTempTo { get; set; }
        public float TransformTempFrom { get; set; }
        public string PersDeliveryFloor { get; set; }
        public string PersDeliveryBuilding { get; set; }
        public string PersDeliveryDepartment { get; set; }
        /// <summary>
        /// The constructor does not create this list, so it is null until a caller assigns it.
        /// Check for null before adding or enumerating.
        /// </summary>
        public List<string> AdditionalServices { get; set; }
        public List<AdrUnit> ListOfADRUnits { get; set; }
        public DateTime ContentIssueDate { get; set; }
        public string ContentEad { get; set; }
        public string ContentMrn { get; set; }
        public string EadPdf { get; set; }
        // Polycom ppl Zprava (h_polycom_lbl) 
        public string Region { get; set; }
        // Fedex - options page
        public string FedexMuType { get; set; }
        /// <summary>
        /// FedexAdr and FedexBaterie are created in the constructor, so FedEx option pages can set
        /// their members without creating them first.
        /// </summary>
        public FedexAdr FedexAdr { get; set; }
        public FedexBaterie FedexBaterie { get; set; }
        /// <summary>
        /// Created in the constructor. Its fields start at their own defaults until the user fills
        /// them in.
        /// </summary>
        public CustomsDeclarant ExportCustomsDeclarant { get; set; }
        public CustomsDeclarant ImportCustomsDeclarant { get; set; }
        public string FedexTinNumber { get; set; }
        public string FedexTinType { get; set; }
        // foffr
        public bool Fofr1Krehke { get; set; }
        public bool Fofr2Neklopit { get; set; }
        public bool Fofr3Destnik { get; set; }
        public bool Fofr4SMSPredSvozem { get; set; }
        public bool Fofr5SMSPredDorucenim { get; set; }
        // DHLFreight
        public bool DHLFreightECService1 { get; set; }
        // DHLParcel
        public bool DHLParcel1adhoc { get; set; }
        public bool DHLParcel2gogreen { get; set; }
        public bool DHLParcel3nosatdel { get; set; }
        public bool DHLParcel4nopod { get; set; }
        public bool DHLParcel5priority { get; set; }
        // PPL
        public bool PPLSatDelivery { get; set; }
        public bool PPLRequireFullAge { get; set; }
        /// <summary>
        /// Defaults to 0 when unset, so a zero minimum age may just mean it was never filled in.
        /// </summary>
        public int PPLFullAgeMinimum { get; set; }
        // Uloženka
        public bool UlozenkaRequireFullAge { get; set; }
        // DPD
        public bool DPDRequireFullAge { get; set; }
        // Geis
        public bool GeisRequireFullAge { get; set; }
        // DHLSK
        public bool DHLSKSatDelivery { get; set; }
        // GLS
        public bool GLSSm1Service { get; set; }
        public bool GLSSm2Service { get; set; }
        public string GLSSm1Text { get; set; }
        public bool GLSVdlService { get; set; }
        public string GLSVdlServiceDocument { get; set; }
        // Dachser
        public bool DachserService1 { get; set; }
        // Sps
        public bool SPSSatDelivery { get; set; }
        public bool SPSDelExworks { get; set; }
        public bool SPSDelInsurance { get; set; }
        public bool SPSEmailNotification { get; set; }
        public bool SPSPhoneNotification { get; set; }
        public bool SPSSmsNotification { get; set; }
        // CeskaPosta
        public bool CPDodaniFirme { get; set; }
        public bool CPOdvozZbozi { get; set; }
        public bool CPAVizoSMSMail { get; set; }
        public bool CPAVizoMail { get; set; }
        public bool CPKrehke { get; set; }
        public bool CPRequireFullAge { get; set; }
        /// <summary>
        /// Defaults to 0 like every int property here. CPAgeDate is likewise DateTime.MinValue
        /// until it is set.
        /// </summary>
        public int CPAge { get; set; }
        public DateTime CPAgeDate { get; set; }
        public bool CPNeskladne { get; set; }
        /// <summary>
        /// Both delivery-window flags can be true at once; this class does not make them mutually
        /// exclusive.
        /// </summary>
        public bool CPDoruc8_14 { get; set; }
        public bool CPDoruc13_19 { get; set; }
        public bool CPDodejka { get; set; }
        public bool CP18 { get; set; }
        public bool CP19 { get; set; }
        public bool CP1D { get; set; }
        public bool CPDoVlastnichRukou { get; set; }
        public bool CPProdlouzeniLhuty { get; set; }
        public bool CPPosteRestante { get; set; }
        public bool CPPaletaBN { get; set; }
        public string CPVelikostZasilky { get; set; }
        public bool BalikovnaNestandard { get; set; }
        public bool BalikovnaNeprodluzovatLhutu { get; set; }
		public bool BalikovnaOdvozSpotrebice { get; set; }
		public bool BalikovnaNedosilat { get; set; }
        public bool BalikovnaNad30Kg { get; set; }
        public bool BalikovnaAvizoSms { get; set; }
        public bool BalikovnaNeklopit { get; set; }
        public bool BalikovnaEDodejkaSms { get; set; }
        public bool BalikovnaEDodejkaMail { get; set; }
        /// <summary>
        /// SMS, mail and "both" are independent flags, so a record can hold any combination of
        /// them.
        /// </summary>
        public bool BalikovnaEDodejkaObe { get; set; }
        public bool BalikovnaPostBox { get; set; }
        public string BalikovnaRecContact { get; set; }
        // DHLDE (GlobalExpress)
		public bool DHLDEService1 { get; set; }
		public bool DHLDEService2 { get; set; }
		public bool DHLDEService3 { get; set; }
		public bool DHLDEService4 { get; set; }
		public bool DHLDEService5 { get; set; }
		public bool DHLDEService6 { get; set; }
		public bool DHLDEService7 { get; set; }
		public string DHLDEBranchType { get; set; }
		public string DHLDEBranchId { get; set; }
        // DHL/GW - Services + Options
        public bool DHLInsurance { get; set; }
        public bool DHLExworks { get; set; }
        public bool DHLServiceHB { get; set; }
        public bool DHLServiceHD { get; set; }
        public bool DHLServiceHV { get; set; }
        public bool DHLServiceHM { get; set; }
        public bool DHLServiceHW { get; set; }
        public bool DHLServiceHN { get; set; }
        public bool DHLServiceDD { get; set; }
        public bool DHLServiceWY { get; set; }
        // DHLIntime
        public string DHLTermsOfTrade { get; set; }
        public string DHLInvoicePdf { get; set; }
        public string DHLSwapIdOption { get; set; }
        //Additional fields sent to creation API for shippings
        public string DHLRegion { get; set; }
        public string UPSRegion { get; set; }
        public string UPSDelExworks { get; set; }
        public string UPSDelExworksAccountNumber { get; set; }
        public string UPSDelExworksZip { get; set; }
        public string UPSMuType { get; set; }
        public bool UPSEmailNotification { get; set; } //email notifikace o doruceni
        public float ZasilkovnaDeliveryCosts { get; set; }
        public string ZasilkovnaRegion { get; set; }
        public bool ZasilkovnaReturnFinalCarrierId { get; set; }
        /// <summary>
        /// A flag only. The password itself is not stored in this class.
        /// </summary>
        public bool ZasilkovnaConsignPassword { get; set; } //consignment password - used when carrier = ppl or 4S = caruline
        public bool ZasilkovnaRequireFullAge { get; set; }
        public bool IntimeRequireFullAge { get; set; }
        public string TNTRegion { get; set; }
        /// <summary>
        /// Created by the initializer, which runs before the constructor body. A new record
        /// therefore always has a non-null TntAdr.
        /// </summary>
        public TntAdr TntAdr { get; set; } = new TntAdr();
        public bool TNTServicePR { get; set; }
        public bool TT_COMFORT { get; set; } //091 - One person carrying
        public bool TT_COMFORT_PLUS { get; set; } // 092 - Two persons carrying
        public bool TT_COMFORT_EXCLUSIVE_SERVICE { get; set; } //093 - Exclusive vehicle Last mile delivery
        public string TT_WRAP_BACK_NOTE { get; set; } // special service 003 - Wrap back, additional text
        public bool TT_OVER_DIMENSION { get; set; } //002
        public bool TT_PHONE_DELIVERY_NOTIFICATION { get; set; } //061
        public bool TT_PHONE_ORDER_NOTIFICATION { get; set; } //062
        public bool TT_VDL_SERVICE { get; set; } //006 - Extra secure
        /// <summary>
        /// Same meaning as DelInsurance, stored separately, so the two flags can differ on one
        /// record.
        /// </summary>
        public bool GW_DEL_INSURANCE { get; set; } //dobírka=true; false=platba předem
        public bool GW_PHONE_NOTIFICATION { get; set; }
        public bool GW_SMS_NOTIFICATION { get; set; }
        public bool GW_DEL_EXWORKS { get; set; }
        public DateTime GW_DELIVERY_DATE { get; set; }
        public string GWTermsOfTrade { get; set; }
        public bool GWServiceN1B { get; set; }
        public bool GWServiceN1C { get; set; }
        public bool GWServiceN1E { get; set; }
        public bool GWCZ_PHONE_NOTIFICATION { get; set; }
        public bool GWCZService1 { get; set; } // poruceni / Coupon
        public bool GWCZService2 { get; set; } // zpětné obalení / Back packing
        public bool GWCZService3 { get; set; } // vyzvednuti / Cash on Collection
        public bool GWCZService4 { get; set; } // avízování / Notification by text message
        public bool GWCZService5 { get; set; } // vrácení / Return


        /// <summary>
        /// After construction, Note is an empty string and Weight and Price are zero. Mu,
        /// ListOfADRUnits, FedexAdr, FedexBaterie and both customs declarants are fresh objects,
        /// and TntAdr comes from its initializer. Every other string and AdditionalServices stay
        /// null, so readers must handle null there.
        /// </summary>
        public RecordOptions()
        {
            // Note starts empty rather than null, so it can be concatenated or measured without a
            // null check. Other strings, such as NoteDriver, get no such default.
            Note = "";
            Weight = 0;
            Price = 0;
            // Packaging data is created here, so Mu is non-null on a new record unless a caller
            // later sets it to null.
            Mu = new Mu();
            // The ADR unit list starts empty rather than null, so a record with no dangerous goods
            // can be enumerated safely. Each RecordOptions gets its own list.
            ListOfADRUnits = new List<AdrUnit>();
            FedexAdr = new FedexAdr();
            FedexBaterie = new FedexBaterie();
            // Export and import declarants are separate instances, so editing one never changes
            // the other.
            ExportCustomsDeclarant = new CustomsDeclarant();
            ImportCustomsDeclarant = new CustomsDeclarant();
        }
    }
}
