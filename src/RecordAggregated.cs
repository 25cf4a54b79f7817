/*
 * RecordAggregated extends Record to represent one shipment built from several child records,
 * identified by its own Guid, AggregatedId, which is set in the constructor. It can load its data
 * from another record, build display text from the numbers of its children, and mark the
 * children's grid rows through the main form. Saving, deleting, bulk updates and change checks all
 * go through Program.frm1.DbObj. Equality and hashing use only AggregatedId, so the bulk methods
 * can collapse many child records into their distinct aggregates with a HashSet.
 */
using LiteDB;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson.Serialization.IdGenerators;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;

namespace TalneZo
{
    [BsonNoId]
    public class RecordAggregated : Record
    {
        /// <summary>
        /// AggregatedId is the key in both the LiteDB and the MongoDB mapping; on MongoDB a
        /// GuidGenerator supplies it and it is stored in the legacy C# Guid representation.
        /// </summary>
        [LiteDB.BsonId]
        [MongoDB.Bson.Serialization.Attributes.BsonId(IdGenerator = typeof(GuidGenerator))]
        [BsonGuidRepresentation(MongoDB.Bson.GuidRepresentation.CSharpLegacy)]
        public Guid AggregatedId { get; set; }
        /// <summary>
        /// Child record IDs kept as strings; OdskrtnutiVytisknutychChildrenRadku turns them into
        /// grid row indexes, and ConvertChildrenIdsFromStringToInt turns them into integers.
        /// </summary>
        public HashSet<string> ChildrenRecordsIDs { get; set; }

        /// <summary>
        /// Matched against the PohodaNumber of loaded records in GetAggregaredRecordData to build
        /// the list of child document numbers.
        /// </summary>
        public HashSet<string> ChildrenRecordsNumbers { get; set; }

        public string MainRecordPohodaNumber { get; set; }
        public bool OptionsSetByHand { get; set; }
        public float CodPriceZeVsechOstatnichDokladu { get; set; }
        public float PriceZeVsechOstatnichDokladu { get; set; }
        public float VahaZeVsechOstatnichDokladu { get; set; }
        public List<string> RealOrderIdZeVsechDokladu { get; set; }
        public Db.DbType dbType { get; set; }
        /// <summary>
        /// Only assigns a fresh Guid; the two children sets stay null here and are created only by
        /// the constructor that takes a parent record.
        /// </summary>
        public RecordAggregated() : base()
        {
            AggregatedId = Guid.NewGuid();
        }
        /// <summary>
        /// Chains to this() for a new Guid, then starts with empty children sets; from the parent
        /// it takes only ShipperCode and Currency, and a null parent leaves both at their base
        /// values.
        /// </summary>
        public RecordAggregated(Record ParentRecord) : this()
        {
            ChildrenRecordsIDs = new HashSet<string>();
            ChildrenRecordsNumbers = new HashSet<string>();
            if (ParentRecord != null)
            {
                ShipperCode = ParentRecord.ShipperCode;
                Currency = ParentRecord.Currency;
            }
        }

        /// <summary>
        /// Kopíruje do sebe např. nově nastavený cenový balíček
        /// </summary>
        /// <param name="RecordWithData">Record odkud zkopírovat</param>
        /// <param name="CopyAlsoChildrens">Zda se mají kopírovat i pod záznamy</param>
        /// <param name="CopyOptions">Zda se mají kopírovat i nastavení zásilky</param>
        public void LoadDataFromRecord(Record RecordWithData, bool CopyAlsoChildrens, bool CopyOptions)
        {
            // A null source leaves this object unchanged.
            if (RecordWithData != null)
            {
                PohodaId = RecordWithData.PohodaId;
                PohodaNumber = RecordWithData.PohodaNumber;
                NumberOrder = RecordWithData.NumberOrder;
                Contract = RecordWithData.Contract;
                Cinnost = RecordWithData.Cinnost;
                VarSymb = RecordWithData.VarSymb;
                ShipperId = RecordWithData.ShipperId;
                ShipperCode = RecordWithData.ShipperCode;
                ShipperName = RecordWithData.ShipperName;
                ShipperService = RecordWithData.ShipperService;
                ShipperServiceName = RecordWithData.ShipperServiceName;
                BranchId = RecordWithData.BranchId;
                ProfileName = RecordWithData.ProfileName;
                Text = RecordWithData.Text;
                IssueDate = RecordWithData.IssueDate;
                AddressFirm = RecordWithData.AddressFirm;
                AddressName = RecordWithData.AddressName;
                AddressStreet = RecordWithData.AddressStreet;
                AddressCity = RecordWithData.AddressCity;
                AddressZip = RecordWithData.AddressZip;
                AddressCountry = RecordWithData.AddressCountry;
                AddressPhone = RecordWithData.AddressPhone;
                AddressEmail = RecordWithData.AddressEmail;

                // Shipment settings are taken only with CopyOptions; the collections go through
                // Functions.Clone, while the scalar fields are assigned directly.
                if (CopyOptions)
                {
                    PackagesCount = RecordWithData.PackagesCount;
                    CodPrice = RecordWithData.CodPrice;
                    Currency = RecordWithData.Currency;
                    Options = Functions.Clone(RecordWithData.Options);
                    OptionsMulti = Functions.Clone(RecordWithData.OptionsMulti);
                    ListOfMus = Functions.Clone(RecordWithData.ListOfMus);
                    AmountOfDefaultMu = RecordWithData.AmountOfDefaultMu;
                    ListOfContentData = Functions.Clone(RecordWithData.ListOfContentData);
                }

                // These fields exist only on aggregates, so when the source is a plain Record they
                // keep their current values; RealOrderIdZeVsechDokladu is assigned directly,
                // unlike the children sets.
                RecordAggregated Rec_aggr = RecordWithData as RecordAggregated;
                if (Rec_aggr != null)
                {
                    if (CopyAlsoChildrens)
                    {
                        ChildrenRecordsIDs = Functions.Clone(Rec_aggr.ChildrenRecordsIDs);
                        ChildrenRecordsNumbers = Functions.Clone(Rec_aggr.ChildrenRecordsNumbers);
                    }

                    if (CopyOptions)
                    {
                        OptionsSetByHand = Rec_aggr.OptionsSetByHand;
                    }
                    MainRecordPohodaNumber = Rec_aggr.MainRecordPohodaNumber;
                    RealOrderIdZeVsechDokladu = Rec_aggr.RealOrderIdZeVsechDokladu;
                }
                // Packages, labels, pickup and status fields are taken whatever the two flags are.
                ListOfPackages = Functions.Clone(RecordWithData.ListOfPackages);
                LabelsUrl = RecordWithData.LabelsUrl;
                Svoz = Functions.Clone(RecordWithData.Svoz);
                UserCreated = RecordWithData.UserCreated;
                DateCreated = RecordWithData.DateCreated;
                DatePrinted = RecordWithData.DatePrinted;
                PackageDelivered = RecordWithData.PackageDelivered;
                DateDelivered = RecordWithData.DateDelivered;
                TextStatus = RecordWithData.TextStatus;
                IDStatus = RecordWithData.IDStatus;
            }
        }

        /// <summary>
        /// Finds the grid rows of the child records and passes them to the main form; it does
        /// nothing when no row is found.
        /// </summary>
        public void OdskrtnutiVytisknutychChildrenRadku(bool Odskrtnout, bool SetFlagVytisknuto = false)
        {
            List<int> rows = Functions.GetRowIndexesFromListOfRecordsIds(ChildrenRecordsIDs);
            if (rows != null && rows.Count() > 0)
            {
                Program.frm1.OdskrtnutiVytisknutychRadku(new HashSet<int>(rows), Odskrtnout, SetFlagVytisknuto);
            }
        }

        public string GetAggregatedGuidString()
        {
            return AggregatedId.ToString();
        }

        /// <summary>
        /// The insert flag chooses between InsertAggregatedRecord and UpdateAggregatedRecord;
        /// UpdateListOfChildren is used only on the update path.
        /// </summary>
        public bool SaveAggregatedRecord(Db.DbType db, Record ParentRecord, bool SaveActualDatetime, bool insert, bool UpdateListOfChildren)
        {
            if (insert)
            {
                return Program.frm1.DbObj.InsertAggregatedRecord(db, ParentRecord, this, SaveActualDatetime);
            }
            else
            {
                return Program.frm1.DbObj.UpdateAggregatedRecord(db, ParentRecord, this, SaveActualDatetime, UpdateListOfChildren);
            }
        }
        /// <summary>
        /// Passes ParentRecord rather than this object, plus a fixed true as the last argument.
        /// </summary>
        public bool DeleteAggregatedRecord(Db.DbType db, Record ParentRecord, bool SaveActualDatetime)
        {
            return Program.frm1.DbObj.DeleteAggregatedRecord(db, ParentRecord, SaveActualDatetime, true);
        }
        /// <summary>
        /// Returns the aggregate Guid string and a text of child numbers. Example: children
        /// {"A1","A2"}, only A1 found with a shipper code listed in SHIPPERS_AVAILABLE_NAMES,
        /// MarkMissing and WithShipper true, gives "&lt;shipper name&gt;: A1, A2 (chybí)". With no
        /// children or no records the text is empty.
        /// </summary>
        public (string, string) GetAggregaredRecordData(Dictionary<string, Record> ListOfRecords, bool MarkMissing, bool WithShipper)
        {
            // This local hides the ShipperCode property; it ends up holding the code of the last
            // child that was found.
            string ShipperCode = "";
            List<string> idcka = new List<string>();
            if (this != null)
            {
                if (ChildrenRecordsNumbers?.Count() > 0)
                {
                    if (ListOfRecords != null && ListOfRecords.Count() > 0)
                    {
                        foreach (var PodrizenyDokladNumber in ChildrenRecordsNumbers)
                        {
                            // Searches the dictionary values by PohodaNumber, not by key, and
                            // keeps the first match; when nothing matches, the default pair has a
                            // null Value.
                            KeyValuePair<string, Record> pom = ListOfRecords.Where(r => PodrizenyDokladNumber.Equals(r.Value.PohodaNumber)).FirstOrDefault();
                            if (pom.Value != null)
                            {
                                idcka.Add(PodrizenyDokladNumber);
                                ShipperCode = pom.Value.ShipperCode;
                            }
                            else
                            {
                                string pom_string = "";
                                if (MarkMissing) pom_string = " (chybí)";
                                idcka.Add(PodrizenyDokladNumber + pom_string);
                            }
                        }
                    }
                }
            }
            string aggregated_record_additional_text = "";
            if (WithShipper && !string.IsNullOrEmpty(ShipperCode) && Balikobot.SHIPPERS_AVAILABLE_NAMES.ContainsKey(ShipperCode))
            {
                aggregated_record_additional_text = Balikobot.JmenoDopravce(ShipperCode) + ": " + String.Join(", ", idcka);
            }
            else
            {
                aggregated_record_additional_text = String.Join(", ", idcka);
            }

            return (GetAggregatedGuidString(), aggregated_record_additional_text);
        }

        /// <summary>
        /// Keeps the records for which JeSoucastiSpojeneZasilky is true; a null input returns null.
        /// </summary>
        public static List<Record> GetListOfRecordsWithAggregated(List<Record> Records)
        {
            if (Records == null)
            {
                return null;
            }

            var SpojeneDoklady = Records.Where(r => r.JeSoucastiSpojeneZasilky());
            if (SpojeneDoklady == null)
            {
                return null;
            }

            return SpojeneDoklady.ToList();
        }

        /// <summary>
        /// Sets DatePrinted once on each distinct aggregate behind the given records, saves them
        /// with one bulk update, then removes every aggregated member from the input list in place,
        /// so the caller is left with only standalone records. If no record belongs to an
        /// aggregate, the list comes back unchanged.
        /// </summary>
        public static List<Record> SetAggPrintedMany(List<Record> RecToBeUpdated, DateTime Date, bool NetworkSecurity)
        {
            if (RecToBeUpdated?.Count() > 0)
            {
                // ToHashSet relies on the AggregatedId equality below, so children that share an
                // aggregate give one entry.
                var aggregaceProVytisk = RecordAggregated.GetListOfRecordsWithAggregated(RecToBeUpdated)?.Select(r => r.RecordAggregated).ToHashSet()?.ToList();
                if (aggregaceProVytisk != null && aggregaceProVytisk.Count() > 0)
                {
                    aggregaceProVytisk.ForEach(x => x.DatePrinted = Date);
                    Program.frm1.DbObj.UpdateAggregatedRecordsMany(aggregaceProVytisk, Program.frm1.DbObj.ActualDatabase, NetworkSecurity, false);

                    //Odebrat ze seznamu všechny spojené záznamy
                    RecToBeUpdated.RemoveAll(r => RecordAggregated.GetListOfRecordsWithAggregated(RecToBeUpdated).Contains(r));
                }
            }
            return RecToBeUpdated;
        }

        /// <summary>
        /// Works like SetAggPrintedMany but assigns the same Svoz object to each distinct aggregate
        /// before the bulk update and the removal of members.
        /// </summary>
        public static List<Record> SetAggSvozMany(List<Record> ListProHromadneUlozeni, Svoz svoz, bool NetworkSecurity)
        {
            if (ListProHromadneUlozeni?.Count() > 0)
            {
                var aggregaceProUpdate = RecordAggregated.GetListOfRecordsWithAggregated(ListProHromadneUlozeni)?.Select(r => r.RecordAggregated).ToHashSet()?.ToList();
                if (aggregaceProUpdate != null && aggregaceProUpdate.Count() > 0)
                {
                    aggregaceProUpdate.ForEach(x => x.Svoz = svoz);
                    Program.frm1.DbObj.UpdateAggregatedRecordsMany(aggregaceProUpdate, Program.frm1.DbObj.ActualDatabase, NetworkSecurity, false);

                    //Odebrat ze seznamu všechny spojené záznamy
                    ListProHromadneUlozeni.RemoveAll(r => RecordAggregated.GetListOfRecordsWithAggregated(ListProHromadneUlozeni).Contains(r));
                }
            }
            return ListProHromadneUlozeni;
        }
        /// <summary>
        /// Reads the stored copy by AggregatedId and reports a change only when its save ticks are
        /// positive and differ from this object's; only then do the out values carry the stored
        /// ticks and user, otherwise they are 0 and "". A missing DbObj or record yields false.
        /// </summary>
        public bool CheckIfAggRecordWasChangedInDatabase(out long LastSaveDateTimeTicks, out string LastSaveUser)
        {
            bool Output = false;
            LastSaveDateTimeTicks = 0;
            LastSaveUser = "";
            RecordAggregated Rec = null;

            Rec = Program.frm1.DbObj?.ReadAggRecordById(this.AggregatedId);

            if (Rec != null && Rec.LastSaveDateTimeTicks > 0 && Rec.LastSaveDateTimeTicks != this.LastSaveDateTimeTicks)
            {
                Output = true;
                LastSaveDateTimeTicks = Rec.LastSaveDateTimeTicks;
                LastSaveUser = Rec.LastSaveUser;
            }
            return Output;
        }

        /// <summary>
        /// Uses the Guid hash as an ARGB value, so the hash's top byte becomes alpha; the same Guid
        /// always gives the same color.
        /// </summary>
        public Color GetColorFromGuid()
        {
            return Color.FromArgb(AggregatedId.GetHashCode());
        }
        /// <summary>
        /// Drops entries that are not integers: {"12","x","7"} gives {12,7}. Null or empty input
        /// returns a new empty set.
        /// </summary>
        public static HashSet<int> ConvertChildrenIdsFromStringToInt(HashSet<string> ChildrenIdsStringList)
        {
            if (ChildrenIdsStringList != null && ChildrenIdsStringList.Count() > 0)
            {
                return ChildrenIdsStringList.Select(s => int.TryParse(s, out int n) ? (int?)n : null).Where(n => n.HasValue).Select(n => n.Value).ToHashSet();
            }
            return new HashSet<int>();
        }

        /// <summary>
        /// Hashing and equality use only AggregatedId, so two instances loaded separately for one
        /// aggregate count as equal.
        /// </summary>
        public override int GetHashCode()
        {
            return AggregatedId.GetHashCode();
        }

        /// <summary>
        /// An argument that is not a RecordAggregated becomes null and compares as unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as RecordAggregated);
        }

        public bool Equals(RecordAggregated obj)
        {
            // A null argument makes the comparison null == 0, which is false.
            return obj?.AggregatedId.CompareTo(AggregatedId) == 0;
        }
    }
}
