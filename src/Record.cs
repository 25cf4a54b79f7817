using ClosedXML.Excel;
using LiteDB;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Uchovává data jedné jedné zásilky pro systém Balíkobot
    /// </summary>
    public partial class Record
    {
        /// <summary>
        /// New records start checked for printing, with one package and empty lists;
        /// ListOfPackages, ListOfMus and Svoz remain null until FillRecordDataFromDB or an
        /// assignment sets them.
        /// </summary>
        public Record()
        {
            PackagesCount = 1;
            Options = new RecordOptions();
            Checked = true;
            ListOfItems = new List<RecordItem>();
            ListOfCheckedItems = new List<RecordItem>();
            ListOfContentData = new List<ContentData>();
            OptionsMulti = new List<RecordOptionsMulti>();
            ZFList = new HashSet<int>();
        }

        bool _packageDelivered;

        DateTime _dateDelivered;

        string _textStatus;

        string _IDStatus;

        DateTime _dateCreated;

        DateTime _datePrinted;

        List<Package> _listOfPackages;

        Uri _labelsUrl;

        Svoz _svoz;

        string _userCreated;

        RecordAggregated _recordAggregated;

        /// <summary>
        /// MongoDB stores the id as an ObjectId but the property holds it as a string, generated
        /// when empty.
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonId(IdGenerator = typeof(MongoDB.Bson.Serialization.IdGenerators.StringObjectIdGenerator))]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        public string MongoId { get; set; }

        /// <summary>
        /// LiteDB uses a separate integer key, so one record carries both MongoId and Id.
        /// </summary>
        [LiteDB.BsonId]
        public int Id { get; set; }

        /// <summary>
        /// StringId is never persisted in either database.
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        [LiteDB.BsonIgnore]
        public string StringId { get; set; }

        /// <summary>
        /// Hash pro verze databáze pro XAMPP 
        /// </summary>
        public string Hash { get; set; }

        /// <summary>
        /// Id uživatele, který zásilku vytvořil (načítá se při Read() z loginu)
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Id odkud jsou načera data: Pohoda -> výměník
        /// </summary>
        public int PohodaId { get; set; }

        /// <summary>
        /// Id zákazníka - prevzato z Pohody
        /// </summary>
        public string MoneyID { get; set; }

        /// <summary>
        /// Číslo Pohoda 
        /// </summary>
        public string PohodaNumber { get; set; }

        public string NumberOrder { get; set; }

        public string Contract { get; set; }

        public string Cinnost { get; set; }

        /// <summary>
        /// Variabíl v Pohodě
        /// </summary>
        public string VarSymb { get; set; }

        /// <summary>
        /// 0 = Ceska Posta ...
        /// </summary>
        public int ShipperId { get; set; }

        /// <summary>
        /// např.ILOWEB
        /// </summary>
        public string ShipperCode { get; set; }

        /// <summary>
        /// Zobrazovaný kód - Česká pošta
        /// </summary>
        public string ShipperName { get; set; }

        /// <summary>
        /// např.: DR
        /// </summary>
        public string ShipperService { get; set; }

        /// <summary>
        /// např.: Doporučený dopis
        /// </summary>
        public string ShipperServiceName { get; set; }

        /// <summary>
        /// Identifikator pobočky, kde se zásilka bude odesílat.
        /// U TOPTRANS a DHLDES je povinný. U DHL se jedná o počet dní, 
        /// o který se posune datum svozu od dneška (typicky 1 den dopředu pokud je zadáno pro vytvoření po 18. hodině). 
        /// U DPDRO zde může být uveden zkrácený kód dobírky.
        /// </summary>
        public string BranchId { get; set; }

        public float CodPrice { get; set; }

        public float WholePrice { get; set; }

        /// <summary>
        /// Oficiální zkratka měny (CZK, EUR)
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Text z Pohody faktury na řádek
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Zkratky: FAV, FOP ...
        /// </summary>
        public string FBTypDokladu { get; set; }

        public string FBFirmaCode { get; set; }

        /// <summary>
        /// Ostatní položky, tato se importuje do TrackingNumber u Fanu...
        /// </summary>
        public string CustomField1 { get; set; }

        /// <summary>
        /// Kolik má být EID? - Nastavuje se v nastavení programu
        /// </summary>
        public byte NumberOfOwnEID { get; set; }

        /// <summary>
        /// Předpokládané datum vyzvednutí zásilky kurýrem u odesíatatele.
        /// </summary>
        public DateTime IssueDate { get; set; }

        public string ProfileName { get; set; }

        public string MobileId { get; set; }

        /// <summary>
        /// Seznam ZF.
        /// </summary>
        public HashSet<int> ZFList { get; set; }

        //For Aggregated record
        public bool PackageDelivered
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.PackageDelivered;
                else
                    return _packageDelivered;
            }
            set
            {
                this._packageDelivered = value;
            }
        }

        //For Aggregated record
        public DateTime DateDelivered
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.DateDelivered;
                else
                    return _dateDelivered;
            }
            set
            {
                this._dateDelivered = value;
            }
        }

        //For Aggregated record
        public string TextStatus
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.TextStatus;
                else
                    return _textStatus;
            }
            set
            {
                this._textStatus = value;
            }
        }

        //For Aggregated record
        public string IDStatus
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.IDStatus;
                else
                    return _IDStatus;
            }
            set
            {
                this._IDStatus = value;
            }
        }

        //For Aggregated record
        public DateTime DateCreated
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.DateCreated;
                else
                    return _dateCreated;
            }
            set
            {
                this._dateCreated = value;
            }
        }

        //For Aggregated record
        public DateTime DatePrinted
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.DatePrinted;
                else
                    return _datePrinted;
            }
            set
            {
                this._datePrinted = value;
            }
        }

        public int PackagesCount { get; set; }

        /// <summary>
        /// Seznam volitelných položek nastavovaný na záložce obsah balíku
        /// </summary>
        public RecordOptions Options { get; set; }

        /// <summary>
        /// Seznam volitelných položek nastavovaný na záložce obsah balíku
        /// </summary>
        public List<RecordOptionsMulti> OptionsMulti { get; set; }

        /// <summary>
        /// Firma
        /// </summary>
        public string AddressFirm { get; set; }

        /// <summary>
        /// Jméno, při format string -  Jméno kontaktní osoby, používá se i v message parametru message
        /// </summary>
        public string AddressName { get; set; }

        /// <summary>
        /// Ulice
        /// </summary>
        public string AddressStreet { get; set; }

        /// <summary>
        /// Město
        /// </summary>
        public string AddressCity { get; set; }

        /// <summary>
        /// PSČ, při formátu string = 12000
        /// </summary>
        public string AddressZip { get; set; }

        public string AddressCountry { get; set; }

        public string AddressPhone { get; set; }

        public string AddressEmail { get; set; }

        /// <summary>
        /// K této položce se ukládá škála barcodů. První je Master, ostatní nejsou Master
        /// </summary>
        public List<Package> ListOfPackages
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.ListOfPackages;
                else
                    return _listOfPackages;
            }
            set
            {
                this._listOfPackages = value;
            }
        }

        public Uri LabelsUrl
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.LabelsUrl;
                else
                    return _labelsUrl;
            }
            set
            {
                this._labelsUrl = value;
            }
        }

        public List<Mu> ListOfMus { get; set; }

        public int AmountOfDefaultMu { get; set; }

        /// <summary>
        /// Záložka Donáška se doplnila na několika věcí, elektronický status je jen jednou z nich ...
        /// Pokud se změní na nějaké další jinrový parametr, máme kliku. :( :)
        /// </summary>
        public List<ContentData> ListOfContentData { get; set; }

        //Only for Aggregated record
        public Svoz Svoz
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.Svoz;
                else
                    return _svoz;
            }
            set
            {
                this._svoz = value;
            }
        }

        /// <summary>
        /// Je checknutá zásilka na tisk
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// Je zásilka frm1_record.chkIsB2A zde 
        /// </summary>
        public bool IsB2A { get; set; }

        public long LastSaveDateTimeTicks { get; set; }

        public string LastSaveUser { get; set; }

        public string UserCreated
        {
            get
            {
                if (RecordAggregated != null)
                    return RecordAggregated.UserCreated;
                else
                    return _userCreated;
            }
            set
            {
                this._userCreated = value;
            }
        }

        /// <summary>
        /// Zde se ukládá ID faktury, která je využívána při tvorbě objednávek, aby se našla faktura. která se ale ale nezobrazí.
        /// </summary>
        public string InvoiceIdFromOrder { get; set; }

        /// <summary>
        /// Zde se ukládá číslo faktury, která je využívána při tvorbě objednávek.
        /// </summary>
        public string InvoiceNumberFromOrder { get; set; }

        /// <summary>
        /// Obsah zálsáky pro FDesk
        /// </summary>
        public List<RecordItem> ListOfItems { get; set; }

        /// <summary>
        /// Obsah zálsáky pro FDesk, aby se mohly mazat záznamy
        /// </summary>
        public List<RecordItem> ListOfCheckedItems { get; set; }

        /// <summary>
        /// The Guid is stored in the legacy C# byte order; changing the representation would stop
        /// existing documents from matching.
        /// </summary>
        [BsonGuidRepresentation(GuidRepresentation.CSharpLegacy)]
        public Guid RecordAggregatedMongoId { get; set; }

        public RecordAggregated RecordAggregated
        {
            get
            {
                return _recordAggregated;
            }
            set
            {
                this._recordAggregated = value;
            }
        }

        /// <summary>
        /// Keeps RecordAggregated out of the Json.NET output; it is linked separately through
        /// RecordAggregatedMongoId.
        /// </summary>
        public bool ShouldSerializeRecordAggregated()
        {
            return false;
        }

        /// <summary>
        /// Clears the recipient and content data of the record, and also the delivery state of a
        /// grouped shipment it belongs to, then encrypts what is left. Country and Text survive
        /// depending on the settings in the main form.
        /// </summary>
        public void DeleteAddressData()
        {
            StringId = "";
            AddressFirm = "";
            AddressName = "";
            AddressStreet = "";
            AddressCity = "";
            AddressZip = "";
            //Země se může ukládat do databáze
            if (!Functions.NeedToSaveCountryIntoDb(Program.frm1.TxtBbApiName.Text))
                AddressCountry = "";
            // Text is kept only when invoices are created from orders and the active database is
            // Orders.
            if (!(Program.frm1.ChkPohodaFaZObj.Checked && Program.frm1.DbObj?.ActualDatabase == Db.DbType.Orders))
                Text = "";

            ShipperName = ""; //Česká pošta ...
            ListOfItems?.Clear();
            // Checked items are kept but their customs and price data are reset; ListOfItems is
            // emptied completely.
            if (ListOfCheckedItems?.Count() > 0)
            {
                ListOfCheckedItems.ForEach(x =>
                {
                    x.CountryOfOrigin = x.FB_nomenklatura = x.QuantityUnit = x.NameEn = x.Note = "";
                    x.Price = x.PriceEUR = x.FB_hmotMj = x.FB_hmotObal = x.FB_KsVBaleni = 0;
                });
            }
            // Resets the shared grouped shipment, so every record linked to it loses its labels,
            // pickup and status too.
            if (JeSoucastiSpojeneZasilky())
            {
                RecordAggregated.DateCreated = RecordAggregated.DatePrinted = DateTime.MinValue;
                RecordAggregated.UserCreated = "";
                RecordAggregated.ListOfPackages = null;
                RecordAggregated.LabelsUrl = null;
                RecordAggregated.Svoz = null;
                RecordAggregated.DateDelivered = DateTime.MinValue;
                RecordAggregated.PackageDelivered = false;
                RecordAggregated.TextStatus = RecordAggregated.IDStatus = "";
            }
            // Runs even after the clearing, so the remaining phone and e-mail values are encrypted
            // for MongoDB storage.
            ZasifrujData();
        }

        /// <summary>
        /// Encrypts personal address data and label and pickup links, but only when the storage is
        /// MongoDB; for other storage nothing changes. Calling it twice encrypts already encrypted
        /// values again.
        /// </summary>
        public void ZasifrujData()
        {
            if (Program.frm1.DbObj.IsMongoDb())
            {
                AddressName = Functions.EncryptStringMongo(AddressName, nameof(AddressName));
                AddressFirm = Functions.EncryptStringMongo(AddressFirm, nameof(AddressFirm));
                AddressStreet = Functions.EncryptStringMongo(AddressStreet, nameof(AddressStreet));
                AddressPhone = Functions.EncryptStringMongo(AddressPhone, nameof(AddressPhone));
                AddressEmail = Functions.EncryptStringMongo(AddressEmail, nameof(AddressEmail));
                // For a grouped shipment the link lives in RecordAggregated, so it is encrypted
                // there; the setter would write only the local field.
                if (RecordAggregated != null)
                    RecordAggregated.LabelsUrl = ZasifrujUrl(RecordAggregated.LabelsUrl);
                else
                    LabelsUrl = ZasifrujUrl(LabelsUrl);
                // Svoz and ListOfPackages also come from RecordAggregated when it is set, so their
                // links are encrypted in place inside the shared grouped object.
                if (Svoz != null)
                {
                    Svoz.file_url = ZasifrujUrl(Svoz.file_url);
                    Svoz.handover_url = ZasifrujUrl(Svoz.handover_url);
                    Svoz.labels_url = ZasifrujUrl(Svoz.labels_url);
                }
                if (ListOfPackages?.Count() > 0)
                {
                    ListOfPackages.ForEach(p =>
                    {
                        p.label_url = ZasifrujUrl(p.label_url);
                    });
                }
            }
        }

        private static Uri ZasifrujUrl(Uri uri)
        {
            if (uri != null)
            {
                var builder = new UriBuilder(uri);
                // The last path segment is the one replaced; for a path "/a/b/file" only "file" is
                // encrypted, and a path ending in "/" yields an empty last segment that is passed
                // to the encryption as is.
                var pathSegments = builder.Path.Split('/');

                if (pathSegments != null && pathSegments.Count() > 0)
                {
                    // The encrypted text is made URL-safe after encryption, so OdsifrujUrl must
                    // undo the URL form before decrypting; the two steps must stay in this
                    // mirrored order.
                    pathSegments[pathSegments.Count() - 1] = SecureHashForUrl(Functions.EncryptStringMongo(
                        pathSegments[pathSegments.Count() - 1], "uri"));
                    builder.Path = String.Join("/", pathSegments);
                    return builder.Uri;
                }
                else
                    return uri;
            }
            return null;
        }

        private static Uri OdsifrujUrl(Uri uri)
        {
            if (uri != null)
            {
                var builder = new UriBuilder(uri);
                var pathSegments = builder.Path.Split('/');

                if (pathSegments != null && pathSegments.Count() > 0)
                {
                    pathSegments[pathSegments.Count() - 1] = Functions.DecryptStringMongo(RevertUrlToHash(
                        pathSegments[pathSegments.Count() - 1]), "uri");
                    builder.Path = String.Join("/", pathSegments);
                    return builder.Uri;
                }
                else
                    return uri;
            }
            return null;
        }

        /// <summary>
        /// Upraví zašifrovaný hash tak, aby jej šlo použít v URL
        /// </summary>
        private static string SecureHashForUrl(string hash)
        {
            // Trailing padding is removed and '+' and '/' are swapped for '-' and '_' so the value
            // can sit inside a single path segment; RevertUrlToHash depends on exactly this
            // mapping.
            return hash?.TrimEnd(padding).Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// Vrátí hash upravený pro URL zpět do původní podoby
        /// </summary>
        private static string RevertUrlToHash(string hash)
        {
            // Null and empty values are returned unchanged, so a missing segment stays missing
            // instead of gaining padding.
            if (!String.IsNullOrEmpty(hash))
            {
                // Reverses the character swap done by SecureHashForUrl ('-' back to '+', '_' back
                // to '/').
                string result = hash.Replace('_', '/').Replace('-', '+');
                // Restores the padding trimmed by SecureHashForUrl: a length of 22 (22 % 4 = 2)
                // gets "==", a length of 23 gets "=", and lengths divisible by 4 get nothing. A
                // remainder of 1 cannot come from trimmed Base64 and is left unpadded.
                switch (hash.Length % 4)
                {
                    case 2: result += "=="; break;
                    case 3: result += "="; break;
                }
                return result;
            }
            return hash;
        }

        /// <summary>
        /// Copies a stored copy into this record, without the address fields, which stay as they
        /// are. A null argument resets the record to defaults instead.
        /// </summary>
        public void FillRecordDataFromDB(Record recordFromDb)
        {
            if (recordFromDb != null)
            {
                Id = recordFromDb.Id;
                MongoId = recordFromDb.MongoId;
                MoneyID = recordFromDb.MoneyID;
                StringId = recordFromDb.StringId;
                UserId = recordFromDb.UserId;
                ShipperService = recordFromDb.ShipperService;
                ShipperCode = recordFromDb.ShipperCode;
                ShipperId = recordFromDb.ShipperId;
                Options = recordFromDb.Options;
                OptionsMulti = recordFromDb.OptionsMulti;
                ListOfMus = recordFromDb.ListOfMus;
                PackagesCount = recordFromDb.PackagesCount;
                BranchId = recordFromDb.BranchId;
                Currency = recordFromDb.Currency;
                CodPrice = recordFromDb.CodPrice;
                Cinnost = recordFromDb.Cinnost;
                CustomField1 = recordFromDb.CustomField1;
                ZFList = recordFromDb.ZFList;
                ProfileName = recordFromDb.ProfileName;
                // A missing MobileId is stored as an empty string so later string use does not see
                // null.
                MobileId = recordFromDb.MobileId ?? "";
                NumberOfOwnEID = recordFromDb.NumberOfOwnEID;
                FBTypDokladu = recordFromDb.FBTypDokladu;
                FBFirmaCode = recordFromDb.FBFirmaCode;
                Checked = recordFromDb.Checked;
                ListOfCheckedItems = recordFromDb.ListOfCheckedItems;
                ListOfContentData = recordFromDb.ListOfContentData;
                InvoiceIdFromOrder = recordFromDb.InvoiceIdFromOrder;
                InvoiceNumberFromOrder = recordFromDb.InvoiceNumberFromOrder;
                ShipperServiceName = recordFromDb.ShipperServiceName;
                IsB2A = recordFromDb.IsB2A;
                LastSaveDateTimeTicks = recordFromDb.LastSaveDateTimeTicks;
                LastSaveUser = recordFromDb.LastSaveUser;
                // Must be assigned before the status block below, because from here on the getters
                // of the status, label and pickup properties read from RecordAggregated.
                RecordAggregated = recordFromDb.RecordAggregated;
                RecordAggregatedMongoId = recordFromDb.RecordAggregatedMongoId;

                // Delivery, label, pickup and creation data of a grouped shipment live in
                // RecordAggregated, which was assigned above; copying them here would only fill
                // the local fields that the getters ignore while RecordAggregated is set.
                if (!recordFromDb.JeSoucastiSpojeneZasilky())
                {
                    DateCreated = recordFromDb.DateCreated;
                    DatePrinted = recordFromDb.DatePrinted;
                    UserCreated = recordFromDb.UserCreated;
                    ListOfPackages = recordFromDb.ListOfPackages;
                    LabelsUrl = recordFromDb.LabelsUrl;
                    Svoz = recordFromDb.Svoz;
                    PackageDelivered = recordFromDb.PackageDelivered;
                    DateDelivered = recordFromDb.DateDelivered;
                    TextStatus = recordFromDb.TextStatus;
                    IDStatus = recordFromDb.IDStatus;
                }
            }
            else
            {
                UserId = 1;
                Options = new RecordOptions();
                OptionsMulti = new List<RecordOptionsMulti>();
                ListOfPackages = new List<Package>();
                ListOfMus = new List<Mu>();
                Checked = true;
                ListOfItems = new List<RecordItem>();
                ListOfCheckedItems = new List<RecordItem>();
            }

            // Guarantees non-null collections and options for every caller whatever the stored
            // copy held, including older copies that lacked these lists.
            if (Options == null)
                Options = new RecordOptions();
            if (OptionsMulti == null)
                OptionsMulti = new List<RecordOptionsMulti>();
            if (ListOfPackages == null)
                ListOfPackages = new List<Package>();
            if (ListOfMus == null)
                ListOfMus = new List<Mu>();
            if (ListOfItems == null)
                ListOfItems = new List<RecordItem>();
            if (ListOfCheckedItems == null)
                ListOfCheckedItems = new List<RecordItem>();

            // Runs last so it always sees the non-null Options, OptionsMulti and ListOfMus
            // prepared above.
            ConvertMUListToOptionsMulti();
        }

        public void SetProfileName(string PrName)
        {
            ProfileName = PrName;
        }

    }
}
