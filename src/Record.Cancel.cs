/*
 * Handles cancelling a record and reshaping its handling-unit and id data. DeleteRecordData first
 * drops labels. It then picks one branch by the exact settings string ActualDataSource and sends
 * empty values back to that external system, reading every option from controls on the shared
 * Program.frm1 form. ConvertMUListToOptionsMulti spreads ListOfMus over Options (entry 0) and
 * OptionsMulti (the rest), and GetMu reads a unit back by package index. UpdateStringIdWithId
 * fills StringId according to whether the form reports LiteDB or MongoDB, and for MongoDB also
 * decrypts address fields and URLs.
 */
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TalneZo
{
    public partial class Record
    {
        private static readonly char[] padding = new char[] { '=' };

        /// <summary>
        /// Returns only the message from DropLabelsIfPossible. Every external write below sits in a
        /// try whose exception is caught and discarded, so a failed write never changes the result
        /// or stops the method.
        /// </summary>
        public async Task<string> DeleteRecordData()
        {
            // Labels are dropped before any write-back, and this value is kept for the final
            // return.
            string ChybaStorna = await DropLabelsIfPossible();
            // Comparisons are exact and case-sensitive. A source matching no branch goes straight
            // to the return.
            if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "pohoda")
            {
                // The two checkboxes are independent. When both are ticked, both targets are
                // written in turn.
                if (Program.frm1.ChkSaveDataToPohodaMDB.Checked)
                {
                    try
                    {
                        // Empty strings and DateTime.MinValue go where shipment values would go,
                        // keyed by PohodaNumber and the active database type.
                        await Program.frm1.PohodaObj.WriteDataToPohodaMDB("", "", "", DateTime.MinValue, DateTime.MinValue
                      , Program.frm1.DbObj.ActualDatabase, this.PohodaNumber);
                    }
                    catch (Exception ex) { }
                    // Closing sits outside the try, so the connection is closed even when the
                    // write throws.
                    Program.frm1.PohodaObj.CloseConnectToMdb();
                }
                if (Program.frm1.ChkSaveDataToPohodaSQLE1.Checked)
                {
                    try
                    {
                        await Program.frm1.PohodaObj.WriteDataToPohodaSQLE1("", "", "", DateTime.MinValue, DateTime.MinValue
                        , Program.frm1.DbObj.ActualDatabase, this.PohodaNumber,
                        Program.frm1.ChkPohodaE1UseCustomParams.Checked, Program.frm1.TxtPohodaE1CustomParamsCarrierNrField.Text, Program.frm1.TxtPohodaE1CustomParamsTrackUrlField.Text,
                         Program.frm1.TxtPohodaE1CustomParamsStatusField.Text, Program.frm1.TxtPohodaE1CustomParamsStatusDateField.Text,
                           Program.frm1.TxtPohodaE1CustomParamsDeliveredDateField.Text, false, null);
                    }
                    catch (Exception ex) { }
                    // Closed outside the try for the same reason as the other connection above.
                    Program.frm1.PohodaObj.CloseConnectToSQL();
                }
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "retailys")
            {
                //vymaz ze stredu
                try
                {
                    // The trailing true marks this call as the deletion, as the comment above
                    // says.
                    await Program.frm1.RetailysObj.WriteTrackingNumberToRetailys(this.GetCarrierIds(), this.PohodaId, this.ShipperId, true);
                }
                catch (Exception ex) { }
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "moneys3")
            {
                try
                {
                    // The record itself is passed with empty and minimum values, together with the
                    // custom parameter names typed into the form. The final true is the same flag
                    // the other delete calls set.
                    await Program.frm1.MoneyS3Obj.WriteShipmentInfoToMoneyS3(this, "", DateTime.MinValue, DateTime.MinValue, Program.frm1.DbObj.ActualDatabase,
                        Program.frm1.TxtMoneyS3PackagesNumbersCustomParamName.Text, Program.frm1.TxtMoneyS3TrackUrlsCustomParamName.Text,
                        Program.frm1.TxtMoneyS3StatusCustomParamName.Text, Program.frm1.TxtMoneyS3StatusDateCustomParamName.Text, Program.frm1.TxtMoneyS3DeliveredDateCustomParamName.Text, Program.frm1.ChkMoneyS3WriteData.Checked, true);
                }
                catch (Exception ex) { }
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "moneys4")
            {
                try
                {
                    // Same call shape as the branch above, using this source's own parameter-name
                    // text boxes and write checkbox.
                    await Program.frm1.MoneyS4Obj.WriteShipmentInfoToMoneyS4(this, "", DateTime.MinValue, DateTime.MinValue, Program.frm1.DbObj.ActualDatabase,
                       Program.frm1.TxtMoneyS4PackagesNumbersCustomParamName.Text, Program.frm1.TxtMoneyS4TrackUrlsCustomParamName.Text, Program.frm1.TxtMoneyS4StatusCustomParamName.Text,
                        Program.frm1.TxtMoneyS4StatusDateCustomParamName.Text, Program.frm1.TxtMoneyS4DeliveredDateCustomParamName.Text, Program.frm1.ChkMoneyS4WriteData.Checked, true);
                }
                catch (Exception ex) { }
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "flexibee")
            {
                // One try covers the main write and all follow-up steps, so an exception in the
                // first write skips every step after it.
                try
                {
                    //vymaz
                    await Program.frm1.FlexiBeeObj.WritePackageDataToFlexiBee("", "", "", "", DateTime.MinValue, DateTime.MinValue, Program.frm1.DbObj.ActualDatabase
                    , Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), this.PohodaId, true, null, "", Functions.IsIntercut(Program.frm1.TxtBbApiName.Text));
                    // Runs only when the API name passes Functions.IsIntercut and the active
                    // database is Invoices.
                    if (Functions.IsIntercut(Program.frm1.TxtBbApiName.Text))
                    {
                        if (Program.frm1.DbObj.ActualDatabase == Db.DbType.Invoices)
                        {
                            await Program.frm1.FlexiBeeObj.WriteErrorToFlexi("", Program.frm1.DbObj.ActualDatabase, Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), this.PohodaId);
                        }
                    }
                    // For Vydejky, links of this document are fetched, and the first link of
                    // evidence type "objednavka-prijata" has its own package data blanked. The
                    // database type for that write comes from the evidence name.
                    if (Functions.IsTrime(Program.frm1.TxtBbApiName.Text))
                    {
                        if (Program.frm1.DbObj.ActualDatabase == Db.DbType.Vydejky)
                        {
                            // Item1 of the returned tuple holds the link list. A null or empty
                            // list ends this step with nothing written.
                            var vazbyRes = await Program.frm1.FlexiBeeObj.GetVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Vydejky, this.PohodaId, false);
                            List<FlexiBeeVazba> vazbyObj = vazbyRes.Item1;
                            if (vazbyObj != null && vazbyObj.Count() > 0)
                            {
                                FlexiBeeVazba vazbaPrijObj = vazbyObj.Where(x => x.EvidenceType == "objednavka-prijata").FirstOrDefault();
                                if (vazbaPrijObj != null)
                                {
                                    await Program.frm1.FlexiBeeObj.WritePackageDataToFlexiBee("", "", "", "", DateTime.MinValue, DateTime.MinValue,
                                      Program.frm1.FlexiBeeObj.GetDbTypeBasedOnEvidence("objednavka-prijata"), Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), vazbaPrijObj.ObjectId,
                                       true, null, "", false);
                                }
                            }
                        }
                    }
                    // Links are searched first in system links and then in user links.
                    if (Functions.IsLanvalia(Program.frm1.TxtBbApiName.Text))
                    {
                        //prvni zkusim najit v systemovych object, pokud se nepovede, tak v user obj
                        if (Program.frm1.DbObj.ActualDatabase == Db.DbType.Invoices)
                        {
                            List<FlexiBeeVazba> vazbyObj = new List<FlexiBeeVazba>();
                            FlexiBeeVazba vazbaPrijObj = null;
                            // The system links come first. A list with no matching entry leaves
                            // vazbaPrijObj null and triggers the user-link lookup.
                            var vazbyRes = await Program.frm1.FlexiBeeObj.GetVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Invoices, this.PohodaId, false);
                            vazbyObj = vazbyRes.Item1;
                            if (vazbyObj != null && vazbyObj.Count() > 0)
                            {
                                vazbaPrijObj = vazbyObj.Where(x => x.EvidenceType == "objednavka-prijata").FirstOrDefault();
                            }
                            // vazbyObj is replaced by the user links, so the check below works on
                            // whichever list was fetched last.
                            if (vazbaPrijObj == null)
                            {
                                //nenasel
                                var vazbyRes2 = await Program.frm1.FlexiBeeObj.GetUzivatelskeVazby(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Db.DbType.Invoices, this.PohodaId);
                                vazbyObj = vazbyRes2.Item1;
                            }
                            // The filter is rerun on the current list. When the system list
                            // already matched, it finds the same entry again.
                            if (vazbyObj != null && vazbyObj.Count() > 0)
                            {
                                vazbaPrijObj = vazbyObj.Where(x => x.EvidenceType == "objednavka-prijata").FirstOrDefault();
                                if (vazbaPrijObj != null)
                                {
                                    await Program.frm1.FlexiBeeObj.WritePackageDataToFlexiBee("", "", "", "", DateTime.MinValue, DateTime.MinValue,
                                      Program.frm1.FlexiBeeObj.GetDbTypeBasedOnEvidence("objednavka-prijata"), Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), vazbaPrijObj.ObjectId,
                                       true, null, "", false);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) { }
            }
            else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "shoptet")
            {
                // Without the automation checkbox, this source gets no write at all.
                if (Program.frm1.ChkAutomatShoptet.Checked)
                {
                    try
                    {
                        // Server, name and password are taken from the form and set before the
                        // write, so they come from the current form values.
                        Program.frm1.ShoptetObj.SetShoptetParams(Program.frm1.TxtShoptetServer.Text, Program.frm1.TxtShoptetName.Text, Program.frm1.TxtShoptetPass.Text, true);

                        // Keyed by NumberOrder, with empty values, false and the record itself.
                        await Program.frm1.ShoptetObj.WritePackageDataToShoptet(this.NumberOrder, "", "", false, this);
                    }
                    catch (Exception ex) { }
                }
            }
                // Carries only the label-drop message, never a write-back outcome.
                return ChybaStorna;
        }

        /// <summary>
        /// Example: ListOfMus with 3 entries puts entry 0 into Options and entries 1 and 2 into
        /// OptionsMulti[0] and [1], after padding OptionsMulti to at least 2. A null or empty list
        /// changes nothing, and extra OptionsMulti entries are left as they are. Options.Mu must be
        /// non-null.
        /// </summary>
        public void ConvertMUListToOptionsMulti()
        {
            if (ListOfMus?.Count > 0)
            {
                if (OptionsMulti == null)
                    OptionsMulti = new List<RecordOptionsMulti>();
                // Padding ensures index i - 1 exists in the copy loop below. New entries come with
                // a non-null Mu from their constructor.
                if (OptionsMulti.Count() < ListOfMus.Count() - 1)
                {
                    for (int i = OptionsMulti.Count(); i < ListOfMus.Count() - 1; i++)
                    {
                        OptionsMulti.Add(new RecordOptionsMulti());
                    }
                }
                this.Options.Mu.MuType = ListOfMus[0].MuType;
                this.Options.Mu.PiecesCount = ListOfMus[0].PiecesCount;
                this.Options.Mu.LoadingLengthPallets = ListOfMus[0].LoadingLengthPallets;
                this.Options.Mu.MuSubType = ListOfMus[0].MuSubType;
                this.Options.Mu.MuSubCount = ListOfMus[0].MuSubCount;
                this.Options.Weight = ListOfMus[0].Weight;
                this.Options.Volume = ListOfMus[0].Volume;
                this.Options.Height = ListOfMus[0].Height;
                this.Options.Length = ListOfMus[0].Length;
                this.Options.Width = ListOfMus[0].Width;
                for (int i = 1; i < ListOfMus.Count(); i++)
                {
                    OptionsMulti[i - 1].Mu.MuType = ListOfMus[i].MuType;
                    OptionsMulti[i - 1].Mu.PiecesCount = ListOfMus[i].PiecesCount;
                    OptionsMulti[i - 1].Mu.LoadingLengthPallets = ListOfMus[i].LoadingLengthPallets;
                    OptionsMulti[i - 1].Mu.MuSubType = ListOfMus[i].MuSubType;
                    OptionsMulti[i - 1].Mu.MuSubCount = ListOfMus[i].MuSubCount;
                    OptionsMulti[i - 1].Weight = ListOfMus[i].Weight;
                    OptionsMulti[i - 1].Volume = ListOfMus[i].Volume;
                    OptionsMulti[i - 1].Height = ListOfMus[i].Height;
                    OptionsMulti[i - 1].Length = ListOfMus[i].Length;
                    OptionsMulti[i - 1].Width = ListOfMus[i].Width;
                }
            }
        }


        /// <summary>
        /// Index 0 reads Options.Mu, and index n reads OptionsMulti[n - 1]. A unit counts only when
        /// its MuType is non-empty. Example: index 2 with one OptionsMulti entry fails the count
        /// check (1 &gt; 1) and falls through to the defaults.
        /// </summary>
        public Mu GetMu(Dictionary<string, List<Mu>> DefaultMus, int PackageIndex)
        {
            Mu mu = null;
            if (HasMus())
            {
                if (PackageIndex == 0 && Options.Mu != null && !string.IsNullOrEmpty(Options.Mu.MuType))
                {
                    mu = Options.Mu;
                }
                else if (PackageIndex > 0 && OptionsMulti?.Count > PackageIndex - 1 && OptionsMulti[PackageIndex - 1].Mu != null
                    && !string.IsNullOrEmpty(OptionsMulti[PackageIndex - 1].Mu.MuType))
                {
                    mu = OptionsMulti[PackageIndex - 1].Mu;
                }
            }
            if (mu == null)
            {
                //vytvorim z defaultnich hodnot pouze pokud je MU v nastavenich (a tudi Default naplneny)
                if (DefaultMus != null && DefaultMus.ContainsKey(ShipperCode) && DefaultMus[ShipperCode]?.Count() > 0)
                {
                    // Returns the dictionary's own instance, so a caller changing it changes the
                    // default for later calls.
                    mu = DefaultMus[ShipperCode][0];
                }
                else
                {
                    // Last resort when no default exists for ShipperCode: a unit with PiecesCount
                    // 1.
                    mu = new Mu() { PiecesCount = 1 };
                }
            }
            return mu;
        }

        /// <summary>
        /// Grows OptionsMulti to PackagesCount - 1 entries and never shrinks it. Example: 4
        /// packages and 1 entry adds 2. OptionsMulti must already exist.
        /// </summary>
        public void CreateOptionsMultiBasedOnRecordCount()
        {
            if (OptionsMulti.Count() < this.PackagesCount - 1)
            {
                for (int i = this.OptionsMulti.Count(); i < this.PackagesCount - 1; i++)
                {
                    this.OptionsMulti.Add(new RecordOptionsMulti());
                }
            }
        }

        /// <summary>
        /// Example: PohodaNumber "123" with NumberOfOwnEID 2 gives "123-2". A false flag, or a
        /// count of zero or less, returns PohodaNumber unchanged.
        /// </summary>
        public string CreateNewEid(bool generateNewEid)
        {
            if (generateNewEid && NumberOfOwnEID > 0)
            {
                return this.PohodaNumber + "-" + (this.NumberOfOwnEID).ToString();
            }
            return this.PohodaNumber;
        }

        /// <summary>
        /// Returns the same list instance. A null or empty list, or a database that is neither
        /// LiteDB nor MongoDB, is returned untouched.
        /// </summary>
        public static List<Record> UpdateStringIdWithId(List<Record> records)
        {
            if (records != null && records.Count() > 0)
            {
                if (Program.frm1.DbObj.IsLiteDb())
                {
                    records.ForEach(r => r.StringId = r.Id.ToString());
                }
                else if (Program.frm1.DbObj.IsMongoDb())
                {
                    // The MongoDB path uses the instance method, so it also decrypts fields, not
                    // just the id.
                    records.ForEach(r => r.UpdateStringIdWithId());
                }
            }
            return records;
        }
         /// <summary>
         /// Each call rewrites the fields from their current values. The field name is passed to
         /// DecryptStringMongo alongside each value.
         /// </summary>
         public void UpdateStringIdWithId()
         {
           
            if (Program.frm1.DbObj.IsLiteDb())
            {
                this.StringId = this.Id.ToString();
            }
            else if (Program.frm1.DbObj.IsMongoDb())
            {
                this.StringId = this.MongoId;
                this.AddressName = Functions.DecryptStringMongo(this.AddressName, "AddressName");
                this.AddressFirm = Functions.DecryptStringMongo(this.AddressFirm, "AddressFirm");
                this.AddressStreet = Functions.DecryptStringMongo(this.AddressStreet, "AddressStreet");
                this.AddressPhone = Functions.DecryptStringMongo(this.AddressPhone, "AddressPhone");
                this.AddressEmail = Functions.DecryptStringMongo(this.AddressEmail, "AddressEmail");
                this.LabelsUrl = OdsifrujUrl(this.LabelsUrl);
                // Svoz and ListOfPackages may be null, and are then skipped.
                if (this.Svoz != null)
                {
                    this.Svoz.file_url = OdsifrujUrl(this.Svoz.file_url);
                    this.Svoz.labels_url = OdsifrujUrl(this.Svoz.labels_url);
                    this.Svoz.handover_url = OdsifrujUrl(this.Svoz.handover_url);
                }
                if (ListOfPackages?.Count() > 0)
                {
                    ListOfPackages.ForEach(p => p.label_url = OdsifrujUrl(p.label_url));
                }
            }
        }
    }
}
