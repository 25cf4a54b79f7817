/*
 * Turns the document elements of an XML response into Record objects, merges each with its stored
 * row, saves them and fills the grid. The db type picks the element names, and a first pass
 * collects keys so that stored rows are read in one batch. A second pass builds each Record from
 * header, summary, addresses, parameters and items, under rules set by the data source, form
 * controls and API name. Saved records go into ListOfRecords and grid rows, and then user
 * settings, weights, volumes and package counts are updated. Errors are gathered into one message
 * box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Parses a response document and turns each document element into a Record, saves the
        /// records and fills the grid. Returns the grid row indexes that were filled or
        /// overwritten, in the order the records were saved. The list is empty when the root state
        /// is not "ok" or no document element matches.
        /// </summary>
        public async Task<List<int>> ReadRecordsFromXMLAsync(XDocument xdoc, Db.DbType dbType, bool ShowMessageIfNoDataInXML, bool UpdateExistingRecord, int ExistingRecordIndex, bool readAdditonalrecords, bool CSVSpustenoAutomaticky = false)
        {
            // Holds the grid row index used for each saved record, in save order. It is the return
            // value, and the later passes over the new rows (weight refresh, batch item fetch,
            // package count rules) walk exactly these indexes, reading each row's order_id cell to
            // get the record back. It stays empty when the state is not ok or no element matches.
            List<int> ListOfIndexesWhereRecordWasAdded = new List<int>();

            // Each document element sits in the list namespace under the root, while shared value
            // elements such as ids, numberRequested, address fields and parameter values use the
            // type namespace. Every lookup below joins one of these namespaces with a local name,
            // so elements in any other namespace are never matched, even when their local names
            // agree.
            XNamespace list = (XNamespace)"http://www.stormware.cz/schema/version_2/list.xsd";
            XNamespace typ = (XNamespace)"http://www.stormware.cz/schema/version_2/type.xsd";

            // lst names the element searched for under the root, and prefixRecord is the namespace
            // of that document's own header, detail, item and summary elements. Both stay null
            // when dbType matches none of the branches below, and then no document element is
            // found.
            XName lst = null;
            XNamespace prefixRecord = null;

            // Per document kind, the four names differ only in their prefix. Everything after this
            // block therefore reads orders, invoices and notes with the same code, and a new
            // document kind needs all four names set here, or its header, item and summary lookups
            // return null.
            XName dokladHeader = null, dokladDetailOrder = null, dokladDetailItem = null, dokladSummary = null;

            // Individual records use the order schema. They are matched later by Id or MongoId
            // instead of by hash.
            if (dbType == Db.DbType.Orders || dbType == Db.DbType.Individual)
            {
                lst = list + "order";
                prefixRecord = (XNamespace)"http://www.stormware.cz/schema/version_2/order.xsd";

                // For orders this gives orderHeader, orderDetail holding orderItem lines, and
                // orderSummary. Individual records reuse these names, so their XML has to follow
                // the order layout for the header, summary and item reads below to find anything.
                dokladHeader = prefixRecord + "orderHeader";
                dokladDetailOrder = prefixRecord + "orderDetail";
                dokladDetailItem = prefixRecord + "orderItem";
                dokladSummary = prefixRecord + "orderSummary";
            }
            else if (dbType == Db.DbType.Invoices)
            {
                lst = list + "invoice";
                prefixRecord = (XNamespace)"http://www.stormware.cz/schema/version_2/invoice.xsd";

                // Invoices keep the same layout under their own prefix, which lets the header,
                // summary, partner and item code below serve them unchanged.
                dokladHeader = prefixRecord + "invoiceHeader";
                dokladDetailOrder = prefixRecord + "invoiceDetail";
                dokladDetailItem = prefixRecord + "invoiceItem";
                dokladSummary = prefixRecord + "invoiceSummary";
            }
            else if (dbType == Db.DbType.Vydejky)
            {
                // Vydejky splits into two schemas. Transfer notes and dispatch notes share one db
                // type, and the API name decides which element names apply.
                if (Db.IsPrevodkyDb(dbType, this.TxtBbApiName.Text))
                {
                    // IsPrevodkyDb is asked again further down for the price, the address book
                    // lookup, the carrier parameter and the variable symbol, each time with the
                    // current API name text, so the whole method treats the document as a transfer
                    // note consistently.
                    lst = list + "prevodka";
                    prefixRecord = (XNamespace)"http://www.stormware.cz/schema/version_2/prevodka.xsd";

                    dokladHeader = prefixRecord + "prevodkaHeader";
                    dokladDetailOrder = prefixRecord + "prevodkaDetail";
                    dokladDetailItem = prefixRecord + "prevodkaItem";
                    dokladSummary = prefixRecord + "prevodkaSummary";
                }
                else
                {
                    // Any Vydejky load that IsPrevodkyDb does not claim uses the dispatch-note
                    // element names.
                    lst = list + "vydejka";
                    prefixRecord = (XNamespace)"http://www.stormware.cz/schema/version_2/vydejka.xsd";

                    dokladHeader = prefixRecord + "vydejkaHeader";
                    dokladDetailOrder = prefixRecord + "vydejkaDetail";
                    dokladDetailItem = prefixRecord + "vydejkaItem";
                    dokladSummary = prefixRecord + "vydejkaSummary";
                }
            }

            // Only the root "state" attribute decides whether anything is read. Any other value
            // shows the "note" attribute as the error, and only when ShowMessageIfNoDataInXML is
            // set.
            var message = (string)xdoc.Root.Attribute("state");
            // The note attribute is read up front so that it is ready for the error branch at the
            // end. A missing attribute casts to null without throwing, just as a missing state
            // does.
            string message1 = (string)xdoc.Root.Attribute("note");

            // The comparison is exact and case-sensitive, so "OK", an empty state and a missing
            // attribute all take the error branch. That branch reads no records, shows a message
            // only when ShowMessageIfNoDataInXML is set, and returns the empty list.
            if (message == "ok")
            {
                // One stopwatch is started and stopped around every database step. LblTimeDb
                // therefore shows their total time, not the time of any single query.
                Stopwatch auditSw = new Stopwatch();

                // Settings are re-read from the grids before the records are processed. The
                // service mapping and branch lookups below use these values.
                this.SetObj.ReadDefaultServicesFromGridView();

                // Branch settings drive the pickup point lookup near the end
                // (UseOrderItemToFindParcelShop, UseShippingAddressToFindParcelShop and the item
                // code per carrier). Other settings supply ActualDataSource, DefaultCurrency,
                // DefaultCountry and PageSize. They are read once per call, so a setting changed
                // while documents load takes effect only on the next load.
                this.SetObj.GetActualBranchesSettings();
                this.SetObj.GetActualOtherSettings();
                // The mapping list is passed in, rebuilt from its grid view and assigned back.
                // Rows edited in the grid but not yet saved therefore already apply to service
                // mapping during this load.
                this.SetObj.ServicesMapping.ServicesMappingList = this.SetObj.ServicesMapping.ReadMappedServicesFromGridView(this.SetObj.ServicesMapping.ServicesMappingList);

                // Descendants makes the query lazy. Each later enumeration walks the document
                // again, and the loops below enumerate it three times.
                IEnumerable<XElement> records = xdoc.Root.Descendants(lst);
                // Descendants never returns null, so only the Count test decides here, and Count
                // walks the document until it has counted every match. With no matching element
                // the else branch shows the no-data message for the current data source, if one is
                // defined for it.
                if (records != null && records.Count() > 0)
                {
                    // errorMessage gathers one line per document that failed to build, collided
                    // with another user's change, failed to save or failed to show, plus one line
                    // for a failed weight fetch. It is shown in a single message box after the
                    // grid has been updated, so one bad document never stops the others.
                    string errorMessage = string.Empty;
                    // Only documents built without an exception are added here. The collision
                    // check, the save and the grid fill then work on this list in that order, and
                    // the save status loop matches its results to this list by position.
                    List<Record> ListRecords = new List<Record>();

                    // docsToRead holds hashes for every type except Individual, and lst_ids holds
                    // Records carrying Id and MongoId for Individual. dbType fills exactly one of
                    // the two lists, and that list is the argument of the batch read.
                    List<string> docsToRead = new List<string>();
                    List<Record> lst_ids = new List<Record>();
                    List<Record> existingRecordsInDb = new List<Record>();

                    // Each phase has its own HourGlass in a using block, so it is disposed when
                    // the phase ends, even when an exception leaves the block.
                    using (HourGlass hg = new HourGlass())
                    {
                        // First pass. It only collects the keys needed to fetch the existing
                        // database rows in one batch, so each record needs no query of its own.
                        foreach (var x in records)
                        {
                            // headerOrder is null when the element has no header in the chosen
                            // namespace, and the null-conditional test below then skips the
                            // element.
                            XElement headerOrder = x.Element(dokladHeader);

                            // An element without a header id is left out of the batch read. The
                            // second pass still visits it: the int cast of the missing id throws
                            // there, and the document ends up in errorMessage instead of the grid.
                            if (headerOrder?.Element(prefixRecord + "id") == null)
                            {
                                continue;
                            }

                            // This Record only carries the lookup keys and is dropped after the
                            // loop, and the second pass builds a fresh Record for the same
                            // element. The int cast needs the id text to be a whole number, such
                            // as 45, and the number is read through null-conditional steps, so a
                            // missing number is simply null.
                            Record rec = new Record
                            {
                                PohodaNumber = (string)x.Element(dokladHeader)?.Element(prefixRecord + "number")?.Element(typ + "numberRequested"),
                                PohodaId = (int)headerOrder?.Element(prefixRecord + "id"),
                                MongoId = (string)headerOrder?.Element(prefixRecord + "MongoId")
                            };

                            // The hash is built from number, id and date, and the second pass must
                            // build it the same way. Otherwise Find by Hash finds nothing and the
                            // stored data is not merged in.
                            rec.Hash = Record.CreateDbHash(rec.PohodaNumber, rec.PohodaId, (string)headerOrder?.Element(prefixRecord + "date"));

                            // Individual records are looked up by Id and MongoId, every other type
                            // by hash. The hash above is computed for Individual as well, but only
                            // the Id pair is collected for them.
                            if (dbType == Db.DbType.Individual)
                            {
                                // The batch read for Individual records gets Record objects
                                // holding only these two keys, with the document id copied into
                                // Id. In the second pass a LiteDB match compares this same Id with
                                // the document id.
                                Record lc_rec = new Record
                                {
                                    Id = rec.PohodaId,
                                    MongoId = rec.MongoId
                                };

                                lst_ids.Add(lc_rec);
                            }
                            else
                            {
                                // A hash is added once per element, so two elements with the same
                                // number, id and date put the same hash into the list twice.
                                docsToRead.Add(rec.Hash);
                            }
                        }
                    }

                    using (HourGlass hg = new HourGlass())
                    {
                        #region "...:: READ EXISTING RECORDS IN DATABASE ::..."

                        // Starting the shared stopwatch here puts the batch read, the merge of
                        // aggregated records and their update into the total that LblTimeDb shows
                        // at the end.
                        auditSw.Start();
                        if (dbType == Db.DbType.Individual)
                        {
                            // The result is used twice: here for the aggregated records, and in
                            // the second pass, where each document finds its stored row in this
                            // list instead of querying the database on its own.
                            existingRecordsInDb = this.DbObj.ReadIndividiRecordByIdMany(lst_ids);
                        }
                        else
                        {
                            existingRecordsInDb = this.DbObj.ReadRecordByPohodaHashMany(docsToRead);
                        }

                        // The set created here is replaced by the query result in either branch
                        // below. ToHashSet uses the aggregates' equality, so aggregates that
                        // compare equal and are reached through several child records end up as
                        // one entry.
                        var ListOfAggregatedRecordsToBeAdded = new HashSet<RecordAggregated>();

                        // On a fresh load the aggregated set is replaced. On an additional load,
                        // entries found again are removed and re-added, so the newer instances
                        // replace the equal ones already held.
                        if (!readAdditonalrecords)
                        {
                            // After this assignment the field and the local refer to the same set
                            // object, so the update call below writes exactly the set the form now
                            // holds.
                            ListOfAggregatedRecordsToBeAdded = existingRecordsInDb?.Where(r => r.RecordAggregated != null)?.Select(r => r.RecordAggregated)?.ToHashSet();
                            this.ListOfAggregatedRecords = ListOfAggregatedRecordsToBeAdded;
                        }
                        else
                        {
                            // This is the same query as in the fresh-load branch, but the result
                            // is merged into the set already held instead of replacing it, so
                            // aggregates from earlier loads stay.
                            ListOfAggregatedRecordsToBeAdded = existingRecordsInDb?.Where(r => r.RecordAggregated != null)?.Select(r => r.RecordAggregated)?.ToHashSet();

                            if (ListOfAggregatedRecordsToBeAdded?.Count() > 0)
                            {
                                // A HashSet never replaces an element it already contains, so
                                // UnionWith alone would keep the held instance for every equal
                                // entry. RemoveWhere has to run first.
                                this.ListOfAggregatedRecords.RemoveWhere(agg => ListOfAggregatedRecordsToBeAdded.Contains(agg));
                                this.ListOfAggregatedRecords.UnionWith(ListOfAggregatedRecordsToBeAdded);
                            }
                        }

                        // Links each existing child record back to the aggregate instance that is
                        // now held, so both point at the same object.
                        foreach (RecordAggregated recAgg in this.ListOfAggregatedRecords)
                        {
                            // A stored record is a child when its StringId appears in the
                            // aggregate's ChildrenRecordsIDs, and an aggregate whose list is null
                            // matches no record. The query runs once per aggregate, so its cost
                            // grows with the number of aggregates times the number of stored
                            // records.
                            var childrenRecordsToBeUpdated = existingRecordsInDb
                                            .Where(r => recAgg.ChildrenRecordsIDs != null && recAgg.ChildrenRecordsIDs.Contains(r.StringId))
                                            .ToList();

                            if (childrenRecordsToBeUpdated != null && childrenRecordsToBeUpdated.Count() > 0)
                            {
                                foreach (Record childRec in childrenRecordsToBeUpdated)
                                {
                                    if (childRec != null)
                                    {
                                        // After this the child and ListOfAggregatedRecords hold
                                        // the same instance, so a change made to the aggregate
                                        // through the child is seen in the form's set, and the
                                        // other way round.
                                        childRec.RecordAggregated = recAgg;
                                    }
                                }
                            }
                        }

                        // The null-conditional ToList passes null when there were no existing
                        // records.
                        this.DbObj.UpdateAggregatedRecordsMany(ListOfAggregatedRecordsToBeAdded?.ToList(), this.DbObj.ActualDatabase, this.ChkNetworkSecurity.Checked, true);
                        // Stop pauses without resetting, so each later Start adds to the same
                        // elapsed total.
                        auditSw.Stop();

                        #endregion
                    }

                    using (HourGlass hg = new HourGlass())
                    {
                        // Second pass. It builds the full Record for each document element; a
                        // failure adds to errorMessage and skips only that document.
                        foreach (XElement item in records)
                        {
                            XElement headerOrder = item.Element(dokladHeader);

                            // Only the number is read outside the try, and only through
                            // null-conditional steps, so this line cannot throw and the catch can
                            // still name the document when the rest of its header fails.
                            Record rec = new Record
                            {
                                PohodaNumber = (string)item.Element(dokladHeader)?.Element(prefixRecord + "number")?.Element(typ + "numberRequested")
                            };

                            // When more records are added to a grid that already has data,
                            // documents already shown, matched by number, are skipped. The result
                            // is compared with default(KeyValuePair), because FirstOrDefault
                            // returns that on no match.
                            if (readAdditonalrecords && !UpdateExistingRecord)
                            {
                                // The scan compares against every record already held and matches
                                // on the number alone, whatever the db type or id. When nothing
                                // matches, FirstOrDefault gives the default pair, whose key and
                                // value are null.
                                var test = this.ListOfRecords.FirstOrDefault(x => x.Value.PohodaNumber == rec.PohodaNumber);

                                if (!test.Equals(new KeyValuePair<string, Record>()))
                                {
                                    // For example, with a record numbered 123 already held,
                                    // another document numbered 123 is skipped here: it is not
                                    // saved, not shown and not reported in errorMessage.
                                    continue;
                                }
                            }

                            try
                            {
                                // An explicit int cast of a missing element throws. The catch
                                // below then reports the document and skips it.
                                rec.PohodaId = (int)headerOrder?.Element(prefixRecord + "id");
                                // MongoId stays null when the element is missing. Of the lookups
                                // below, only the MongoDB branch for Individual records uses it.
                                rec.MongoId = (string)headerOrder?.Element(prefixRecord + "MongoId");
                                // The raw date text feeds both the hash and IssueDate. Both must
                                // see this same string, or the hash would no longer match the one
                                // from the first pass.
                                string order_date = (string)headerOrder?.Element(prefixRecord + "date");

                                // These header texts are set before FillRecordDataFromDB runs, so
                                // what they hold afterwards depends on how that merge treats
                                // fields that are already filled. A missing element gives null.
                                rec.NumberOrder = (string)headerOrder?.Element(prefixRecord + "numberOrder");
                                rec.Text = (string)headerOrder?.Element(prefixRecord + "text");
                                rec.Contract = (string)headerOrder?.Element(prefixRecord + "contract")?.Element(typ + "ids");

                                // Cinnost is read only for the API name that this check selects,
                                // and for other clients this method never sets it.
                                if (Functions.IsAgroad(this.TxtBbApiName.Text))
                                {
                                    rec.Cinnost = (string)headerOrder?.Element(prefixRecord + "activity")?.Element(typ + "ids");
                                }

                                rec.Hash = Record.CreateDbHash(rec.PohodaNumber, rec.PohodaId, order_date);

                                // By default the internal note holds the positional values read
                                // further on. For pohoda a combo box can choose another header
                                // element instead.
                                string order_note = "intNote";
                                // SelectedValue is null when nothing is selected, ?.ToString then
                                // gives null, and the default intNote stays.
                                string dataSourceIntNoteForCarrierCode = this.CmbPohodaIntNoteDataSources.SelectedValue?.ToString();
                                if (this.SetObj.OtherSettings.ActualDataSource == "pohoda" && !string.IsNullOrEmpty(dataSourceIntNoteForCarrierCode))
                                {
                                    order_note = dataSourceIntNoteForCarrierCode;
                                }
                                // The combo value must be the local name of a header element in
                                // the record's namespace. A name with no such element gives a null
                                // note, and every position read from it further on is then empty.
                                string order_intNote = (string)headerOrder?.Element(prefixRecord + order_note);

                                // TryParse uses the current culture, so the accepted date formats
                                // depend on the system. A date it cannot parse leaves IssueDate as
                                // it was.
                                if (DateTime.TryParse(order_date, out DateTime result1))
                                {
                                    rec.IssueDate = result1;
                                }

                                auditSw.Start(); //pro mereni rychlosti dotazu do databaze
                                // foundRecord stays null when no branch finds a row: for example a
                                // hash with no stored row, or an Individual record in a database
                                // that is neither of the two kinds checked. FillRecordDataFromDB
                                // then receives null.
                                Record foundRecord = null;

                                // LiteDB matches Individual records by numeric Id and MongoDB
                                // matches them by MongoId, the same keys collected in the first
                                // pass.
                                if (dbType == Db.DbType.Individual)
                                {
                                    if (this.DbObj.IsLiteDb())
                                    {
                                        foundRecord = existingRecordsInDb?.Find(x => x.Id == rec.PohodaId);
                                    }
                                    else if (this.DbObj.IsMongoDb())
                                    {
                                        foundRecord = existingRecordsInDb?.Find(x => x.MongoId == rec.MongoId);
                                    }
                                }
                                else
                                {
                                    // Find returns the first stored row with an equal hash, so if
                                    // the batch read returned two such rows, the earlier one in
                                    // the list is merged.
                                    foundRecord = existingRecordsInDb?.Find(x => x.Hash == rec.Hash);
                                }

                                // Values stored earlier are merged in before the XML overrides
                                // below. Many of those overrides are skipped once the record has
                                // packages.
                                rec.FillRecordDataFromDB(foundRecord);
                                auditSw.Stop();

                                // This runs after the merge, so for this source the document's
                                // MoneyID always replaces the stored one, and a missing element
                                // sets it to null.
                                if (this.SetObj.OtherSettings.ActualDataSource == "moneys4")
                                {
                                    rec.MoneyID = (string)headerOrder?.Element(prefixRecord + "money_id");
                                }

                                if (this.SetObj.OtherSettings.ActualDataSource == "flexibee" && Functions.IsIntercut(this.TxtBbApiName.Text))
                                {
                                    // Both values are read after the merge, replace the stored
                                    // ones, and become null when their elements are missing.
                                    rec.FBTypDokladu = (string)headerOrder?.Element(prefixRecord + "fb_typDokl");
                                    rec.FBFirmaCode = (string)headerOrder?.Element(prefixRecord + "fb_firmaCode");
                                }

                                if (this.SetObj.OtherSettings.ActualDataSource == "upgates")
                                {
                                    // An empty or missing note keeps the note that came from the
                                    // database.
                                    string noteUpgates = (string)headerOrder?.Element(prefixRecord + "note");
                                    if (!string.IsNullOrEmpty(noteUpgates))
                                    {
                                        rec.Options.Note = noteUpgates;
                                    }
                                }

                                if (this.SetObj.OtherSettings.ActualDataSource == "pohoda" && dbType == Db.DbType.Orders)
                                {
                                    // Element finds only a direct linkedDocuments child of the
                                    // document element, but Descendants then finds link elements
                                    // at any depth inside it.
                                    var linkedDocuments = item.Element(prefixRecord + "linkedDocuments")?.Descendants(typ + "link");
                                    if (linkedDocuments != null)
                                    {
                                        foreach (XElement doc in linkedDocuments)
                                        {
                                            // Links without a sourceAgenda are skipped, and the
                                            // agenda name is compared ignoring case, so any casing
                                            // of the agenda text matches.
                                            string agenda = (string)doc?.Element(typ + "sourceAgenda");
                                            if (!string.IsNullOrEmpty(agenda))
                                            {
                                                if (agenda.Equals("issuedAdvanceInvoice", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    string sourceId = (string)doc?.Element(typ + "sourceDocument")?.Element(typ + "id");
                                                    // A missing id gives null, TryParse then fails and
                                                    // the link is skipped. ZFList is used through ?., so
                                                    // when it is null the id is dropped without an
                                                    // error.
                                                    if (int.TryParse(sourceId, out int sourceIdInt))
                                                    {
                                                        if (sourceIdInt > 0)
                                                        {
                                                            // Ids of linked advance invoices are kept. Ids of
                                                            // zero or less, or ids that do not parse, are
                                                            // ignored.
                                                            rec.ZFList?.Add(sourceIdInt);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // The same link scan runs for invoices of one client under the
                                // same data source, but it collects the ids of linked received
                                // orders instead of advance invoices, into the same ZFList.
                                if (Functions.IsLefayCz(this.TxtBbApiName.Text) && this.SetObj.OtherSettings.ActualDataSource == "pohoda" && dbType == Db.DbType.Invoices)
                                {
                                    var linkedDocuments = item.Element(prefixRecord + "linkedDocuments")?.Descendants(typ + "link");
                                    if (linkedDocuments != null)
                                    {
                                        foreach (XElement doc in linkedDocuments)
                                        {
                                            string agenda = (string)doc?.Element(typ + "sourceAgenda");
                                            if (!string.IsNullOrEmpty(agenda))
                                            {
                                                if (agenda.Equals("receivedOrder", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    string sourceId = (string)doc?.Element(typ + "sourceDocument")?.Element(typ + "id");
                                                    if (int.TryParse(sourceId, out int sourceIdInt))
                                                    {
                                                        if (sourceIdInt > 0)
                                                        {
                                                            rec.ZFList?.Add(sourceIdInt);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // IsvydejniMisto becomes true only when note position 1 gives a
                                // branch. Later it gates putting the branch number into the ZIP
                                // for the postal carriers.
                                bool IsvydejniMisto = false;
                                // poboc gathers a pickup point id from parameters, and a later
                                // source overwrites an earlier one. It is applied only after the
                                // address has been chosen, because the matching needs
                                // AddressCountry.
                                string poboc = "";
                                // This stays empty unless note position 2 gives a service, and it
                                // is then passed to both mapping functions.
                                string mergedShopOrderNumbers = "";
                                // headerOrder is used without ?. here because, inside this try, an
                                // absent header has already made the id cast throw. The carrier
                                // text is trimmed, and a missing element gives null.
                                string shipper = ((string)headerOrder.Element(prefixRecord + "carrier")?.Element(typ + "ids"))?.Trim();
                                // A record with packages keeps the stored carrier data. Weight,
                                // count, service and note are read from the document only for a
                                // record without packages.
                                if (!rec.HasPackages())
                                {
                                    // The client branches below form one chain, so at most one of
                                    // them runs, picked by the API name. The configured-parameter
                                    // block after the chain runs regardless of which branch ran.
                                    if (Functions.IsSvetluska(this.TxtBbApiName.Text))
                                    {
                                        // In this loop every matching parameter is applied in
                                        // order, so when a name repeats, the last one wins. Names
                                        // are compared ignoring case.
                                        var parameters = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter");
                                        if (parameters != null)
                                        {
                                            foreach (XElement parameter in parameters)
                                            {
                                                string name = (string)parameter?.Element(typ + "name");
                                                if (!string.IsNullOrEmpty(name))
                                                {
                                                    if (name.Equals("VPrVahbal", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        string weightString = (string)parameter?.Element(typ + "numberValue");
                                                        if (!string.IsNullOrEmpty(weightString))
                                                        {
                                                            rec.Options.Weight = weightString.ConvertStringWithDotToFloat();
                                                        }
                                                    }
                                                    else if (name.Equals("VPrPocbaliku", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        string packagesCountString = (string)parameter?.Element(typ + "integerValue");
                                                        if (!string.IsNullOrEmpty(packagesCountString))
                                                        {
                                                            if (int.TryParse(packagesCountString, out int packagesCountInt))
                                                            {
                                                                // A count that fails to parse keeps the count merged
                                                                // from the database.
                                                                rec.PackagesCount = packagesCountInt;
                                                            }
                                                        }
                                                    }
                                                    else if (name.Equals("VPrIDZas", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        string onlyService = (string)parameter?.Element(typ + "textValue");
                                                        if (!string.IsNullOrEmpty(onlyService))
                                                        {
                                                            // The service is upper-cased with the invariant
                                                            // culture, so "abc" becomes "ABC" the same way on
                                                            // every system.
                                                            rec.ShipperService = onlyService.ToUpperInvariant();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (Functions.IsBazarmsHK(this.TxtBbApiName.Text))
                                    {
                                        var parameters = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter");
                                        if (parameters != null)
                                        {
                                            // Here each name is found with its own FirstOrDefault,
                                            // so the first matching parameter wins, and each
                                            // search walks the parameter sequence again from the
                                            // start.
                                            XElement GrossWeightParameter = parameters.Where(t => string.Equals((string)t?.Element(typ + "name"), "VPrHmotnost", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                            XElement PredpokladanyPocetKartonuParameter = parameters.Where(t => string.Equals((string)t?.Element(typ + "name"), "VPrPocetKartonu", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                            XElement IDVydejnihoMistaParameter = parameters.Where(t => string.Equals((string)t?.Element(typ + "name"), "VPrIDVydejnihoMista", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                            XElement ActualBalikuParameter = parameters.Where(t => string.Equals((string)t?.Element(typ + "name"), "VPrAktBaliku", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                                            if (GrossWeightParameter != null)
                                            {
                                                string weightString = (string)GrossWeightParameter?.Element(typ + "numberValue");
                                                if (!string.IsNullOrEmpty(weightString))
                                                {
                                                    rec.Options.Weight = weightString.ConvertStringWithDotToFloat();
                                                }
                                            }
                                            if (PredpokladanyPocetKartonuParameter != null)
                                            {
                                                string packagesCountString = (string)PredpokladanyPocetKartonuParameter?.Element(typ + "integerValue");
                                                if (!string.IsNullOrEmpty(packagesCountString))
                                                {
                                                    if (int.TryParse(packagesCountString, out int packagesCountInt))
                                                    {
                                                        rec.PackagesCount = packagesCountInt;
                                                    }
                                                }
                                            }
                                            if (IDVydejnihoMistaParameter != null)
                                            {
                                                string idVydejnihoMistaString = (string)IDVydejnihoMistaParameter?.Element(typ + "textValue");
                                                if (!string.IsNullOrEmpty(idVydejnihoMistaString))
                                                {
                                                    // The id is trimmed so that spaces around it do not
                                                    // spoil the later id and name comparisons.
                                                    poboc = idVydejnihoMistaString.Trim();
                                                }
                                            }
                                            if (ActualBalikuParameter != null)
                                            {
                                                string actualBalikString = (string)ActualBalikuParameter?.Element(typ + "integerValue");
                                                if (!string.IsNullOrEmpty(actualBalikString))
                                                {
                                                    if (int.TryParse(actualBalikString, out int packageCountInt))
                                                    {
                                                        // The current package number goes into
                                                        // AmountOfDefaultMu, not into PackagesCount, which
                                                        // the carton parameter above sets.
                                                        rec.AmountOfDefaultMu = packageCountInt;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (Functions.IsEposPrint(this.TxtBbApiName.Text))
                                    {
                                        var parameters = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter");
                                        if (parameters != null)
                                        {
                                            // Descendants never yields null elements, so t.Element
                                            // needs no ?. here. A parameter without a name element
                                            // compares as null and does not match.
                                            XElement parameterCountBoxes = parameters.Where(t => string.Equals((string)t.Element(typ + "name"), "Pocet_balik", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                            if (parameterCountBoxes != null)
                                            {
                                                string parameterCountBoxesValue = (string)parameterCountBoxes.Element(typ + "numberValue");
                                                // AllowDecimalPoint with the invariant culture
                                                // accepts "2.5" but rejects "2,5", a sign, spaces
                                                // and thousands separators, and such values leave
                                                // the count as it was.
                                                if (!string.IsNullOrEmpty(parameterCountBoxesValue) && float.TryParse(parameterCountBoxesValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out float parameterCountBoxesValueFloat))
                                                {
                                                    // Fractional box counts are rounded up, so 2.1 gives
                                                    // 3 packages.
                                                    rec.PackagesCount = (int)Math.Ceiling(parameterCountBoxesValueFloat);
                                                }
                                            }
                                        }
                                    }
                                    else if (Functions.IsPrintstep(this.TxtBbApiName.Text))
                                    {
                                        // note1Param stays empty when the parameter is absent, and
                                        // the note is then the order number alone.
                                        string note1Param = "";
                                        var parameters = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter");
                                        if (parameters != null)
                                        {
                                            XElement parameter = parameters.Where(t => string.Equals((string)t.Element(typ + "name"), "Ext_Not_Shipping_note", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                            if (parameter != null)
                                            {
                                                // textValue is preferred, and memoValue is read only
                                                // when textValue is missing or empty.
                                                note1Param = (string)parameter.Element(typ + "textValue");
                                                if (string.IsNullOrEmpty(note1Param))
                                                {
                                                    note1Param = (string)parameter.Element(typ + "memoValue");
                                                }
                                            }
                                        }
                                        // The note is replaced, not extended, starting from
                                        // NumberOrder: NumberOrder "A1" and a parameter text
                                        // "fragile" give "A1 + fragile". With a null NumberOrder
                                        // the result starts with the separator, as " + fragile".
                                        rec.Options.Note = rec.NumberOrder;
                                        if (!string.IsNullOrEmpty(note1Param))
                                        {
                                            rec.Options.Note += " + " + note1Param;
                                        }
                                    }
                                    else if (Functions.IsAgroad(this.TxtBbApiName.Text))
                                    {
                                        var parameters = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter");
                                        if (parameters != null)
                                        {
                                            XElement numberDays = parameters.Where(t => string.Equals((string)t.Element(typ + "name"), "VPrPocetDni", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                            if (numberDays != null)
                                            {
                                                string numberDaysString = (string)numberDays.Element(typ + "integerValue");
                                                if (!string.IsNullOrEmpty(numberDaysString) && Int32.TryParse(numberDaysString, out int numberDaysInt))
                                                {
                                                    // The raw text is stored, not the parsed value;
                                                    // TryParse only gates it, so "7" is stored and "7 d"
                                                    // is not.
                                                    rec.CustomField1 = numberDaysString;
                                                }
                                            }
                                        }
                                    }
                                    else if (Functions.IsVentilaVzduchotechnika(this.TxtBbApiName.Text))
                                    {
                                        XElement podniprno = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter")?.Where(t => string.Equals((string)t.Element(typ + "name"), "VPrPodNip", StringComparison.OrdinalIgnoreCase))?.FirstOrDefault();
                                        if (podniprno != null)
                                        {
                                            // The value is the ids of the selected list entry
                                            // under listValueRef, not a text value.
                                            string podniprnostring = (string)podniprno?.Element(typ + "listValueRef")?.Element(typ + "ids");
                                            if (!string.IsNullOrEmpty(podniprnostring))
                                            {
                                                rec.CustomField1 = podniprnostring;
                                            }
                                        }
                                    }
                                    else if (Functions.IsLevnekominyCz(this.TxtBbApiName.Text))
                                    {
                                        var parameters = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter");
                                        if (parameters != null)
                                        {
                                            XElement positions = parameters.Where(t => string.Equals((string)t.Element(typ + "name"), "VPrPocetPoli", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                                            if (positions != null)
                                            {
                                                string positionsString = (string)positions.Element(typ + "integerValue");

                                                if (!string.IsNullOrEmpty(positionsString))
                                                {
                                                    if (int.TryParse(positionsString, out int positionsStringInt))
                                                    {
                                                        // The field count goes into AmountOfDefaultMu, and
                                                        // only when it parses as an integer.
                                                        rec.AmountOfDefaultMu = positionsStringInt;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // When any custom parameter name is configured, the parameters
                                    // alone are used. The positional internal-note fields in the
                                    // else branch are then never read.
                                    if (!string.IsNullOrEmpty(this.TxtPohodaE1PocetBalikuParamName.Text) || !string.IsNullOrEmpty(this.TxtPohodaE1VahaParamName.Text) || !string.IsNullOrEmpty(this.TxtPohodaE1DopravceParamName.Text) || !string.IsNullOrEmpty(this.TxtPohodaE1PoznamkaParamName.Text))
                                    {
                                        // The four text boxes name document parameters. Each is
                                        // looked up on its own, and only when its box is filled,
                                        // yet one filled box is enough to skip every positional
                                        // note field.
                                        var parameters = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter");
                                        if (parameters != null)
                                        {
                                            //pocet balíku
                                            if (!string.IsNullOrEmpty(this.TxtPohodaE1PocetBalikuParamName.Text))
                                            {
                                                // The name in the text box is used as typed, without
                                                // trimming, and compared ignoring case, so a
                                                // trailing space in the box makes the parameter
                                                // impossible to find.
                                                XElement pocetBalikuParam = parameters.Where(t => string.Equals((string)t.Element(typ + "name"), this.TxtPohodaE1PocetBalikuParamName.Text, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                                if (pocetBalikuParam != null)
                                                {
                                                    string pocetBaliku = (string)pocetBalikuParam.Element(typ + "integerValue");
                                                    // An integerValue is preferred. Otherwise a
                                                    // numberValue is rounded up, so 1.5 gives 2.
                                                    if (!string.IsNullOrEmpty(pocetBaliku) && Int32.TryParse(pocetBaliku, out int pocetBalikuInt))
                                                    {
                                                        rec.PackagesCount = pocetBalikuInt;
                                                    }
                                                    else
                                                    {
                                                        string pocetBalikuNumberValue = (string)pocetBalikuParam.Element(typ + "numberValue");
                                                        if (!string.IsNullOrEmpty(pocetBalikuNumberValue) && float.TryParse(pocetBalikuNumberValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out float pocetBalikuNumber))
                                                        {
                                                            rec.PackagesCount = (int)Math.Ceiling(pocetBalikuNumber);
                                                        }
                                                    }
                                                }
                                            }

                                            //vaha
                                            if (!string.IsNullOrEmpty(this.TxtPohodaE1VahaParamName.Text))
                                            {
                                                XElement vahaParam = parameters.Where(t => string.Equals((string)t.Element(typ + "name"), this.TxtPohodaE1VahaParamName.Text, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                                if (vahaParam != null)
                                                {
                                                    // The value is parsed with the invariant culture, so
                                                    // "1.25" reads as 1.25 whatever the system settings.
                                                    // The note-position weight further on uses the
                                                    // current culture instead.
                                                    string vaha = (string)vahaParam?.Element(typ + "numberValue");
                                                    if (!string.IsNullOrEmpty(vaha) && float.TryParse(vaha, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out float vahaFloat))
                                                    {
                                                        rec.Options.Weight = vahaFloat;
                                                    }
                                                }
                                            }

                                            //poznamka
                                            if (!string.IsNullOrEmpty(this.TxtPohodaE1PoznamkaParamName.Text))
                                            {

                                                XElement textValue = parameters.Where(t => string.Equals((string)t.Element(typ + "name"), this.TxtPohodaE1PoznamkaParamName.Text, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                                if (textValue != null)
                                                {
                                                    // The note parameter falls back from textValue to
                                                    // memoValue, and an empty result keeps the stored
                                                    // note.
                                                    string note = (string)textValue.Element(typ + "textValue");
                                                    if (string.IsNullOrEmpty(note))
                                                    {
                                                        note = (string)textValue.Element(typ + "memoValue");
                                                    }
                                                    if (!string.IsNullOrEmpty(note))
                                                    {
                                                        rec.Options.Note = note;
                                                    }
                                                }
                                            }

                                            //dopravce
                                            if (string.IsNullOrEmpty(shipper) && !string.IsNullOrEmpty(this.TxtPohodaE1DopravceParamName.Text))
                                            {
                                                // The configured carrier parameter is read only when
                                                // the header gave no carrier, so a header carrier
                                                // always wins over it.
                                                XElement dopravceParam = parameters.Where(t => string.Equals((string)t.Element(typ + "name"), this.TxtPohodaE1DopravceParamName.Text, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                                if (dopravceParam != null)
                                                {
                                                    XElement dopravce = dopravceParam.Element(typ + "listValueRef");
                                                    if (dopravce != null)
                                                    {
                                                        // Unlike the header carrier, this value is not
                                                        // trimmed, and a listValueRef without ids sets
                                                        // shipper to null.
                                                        shipper = (string)dopravce.Element(typ + "ids");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //pobocka pro ceskou postu
                                        string note1 = Functions.ReadItemFromPohodaNote(order_intNote, 1);
                                        // Positions read from the note: 1 branch, 2 service, 3
                                        // weight, 4 note, 5 PPLSatDelivery, 6 package count, 7 to
                                        // 9 and 13 the CP flags, 10 swap, 11 full age, 12 age and
                                        // 15 RecId. Each position changes its field only when it
                                        // holds a usable value.
                                        if (!string.IsNullOrEmpty(note1))
                                        {
                                            rec.BranchId = note1;
                                            // The flag is used later to move the branch id into
                                            // the ZIP for the postal carriers.
                                            IsvydejniMisto = true;
                                        }

                                        //sluzba
                                        string note2 = Functions.ReadItemFromPohodaNote(order_intNote, 2);
                                        if (!string.IsNullOrEmpty(note2))
                                        {
                                            rec.ShipperService = note2;
                                            // The service text is also passed to the mapping
                                            // functions as mergedShopOrderNumbers.
                                            mergedShopOrderNumbers = note2;
                                        }

                                        //vaha balicku
                                        string note3 = Functions.ReadItemFromPohodaNote(order_intNote, 3);
                                        // For this data source position 3 is ignored. The weight
                                        // comes from the source's own header element, parsed with
                                        // the invariant culture, and the insurance currency is
                                        // read as well.
                                        if (this.SetObj.OtherSettings.ActualDataSource == "cyrilor")
                                        {
                                            note3 = (string)headerOrder?.Element(prefixRecord + "cyrilor_vaha");
                                            if (!string.IsNullOrEmpty(note3) && float.TryParse(note3,NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out float vahaFloat))
                                            {
                                                rec.Options.Weight = vahaFloat;
                                            }

                                            string insCurrency = (string)headerOrder?.Element(prefixRecord + "cyrilor_ins_currency");
                                            if (!string.IsNullOrEmpty(insCurrency))
                                            {
                                                rec.Options.InsCurrency = insCurrency;
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(note3) && float.TryParse(note3, out float weight))
                                        {
                                            // float.TryParse here uses the current culture, so
                                            // whether "1,5" or "1.5" reads as 1.5 depends on the
                                            // system settings.
                                            rec.Options.Weight = weight;
                                        }

                                        //poznamka na balicku
                                        string note4 = Functions.ReadItemFromPohodaNote(order_intNote, 4);
                                        if (!string.IsNullOrEmpty(note4))
                                        {
                                            // Position 4 sets the note, but for one client the
                                            // header note may replace it right after.
                                            rec.Options.Note = note4;
                                        }
                                        if (Functions.IsDianaCompany(this.TxtBbApiName.Text))
                                        {
                                            var note2Orig = (string)headerOrder?.Element(prefixRecord + "note");
                                            if (!string.IsNullOrEmpty(note2Orig) && note2Orig.IndexOf("# Poznámka pro dopravce", StringComparison.CurrentCultureIgnoreCase) >= 0)
                                            {
                                                // IndexOf here ignores case, the same as the check
                                                // above.
                                                string note42 = note2Orig.Substring(note2Orig.IndexOf("# Poznámka pro dopravce", StringComparison.CurrentCultureIgnoreCase) + "# Poznámka pro dopravce".Length)?.Trim();
                                                // A header note "Order # Poznámka pro dopravce  ring
                                                // twice" gives "ring twice". An empty remainder
                                                // keeps the note from position 4.
                                                if (!string.IsNullOrEmpty(note42))
                                                {
                                                    rec.Options.Note = note42;
                                                }
                                            }
                                        }

                                        //PPL SAT
                                        string note5 = Functions.ReadItemFromPohodaNote(order_intNote, 5);
                                        // PPLSatDelivery changes only when position 5 has text,
                                        // and ConvertStringToBool decides which texts count as
                                        // true.
                                        if (!string.IsNullOrEmpty(note5))
                                        {
                                            rec.Options.PPLSatDelivery = note5.ConvertStringToBool();
                                        }

                                        // This runs after position 5, so for this client the flag
                                        // ends true even when the note says otherwise.
                                        if (Functions.IsLacnePostreky(Program.frm1.TxtBbApiName.Text))
                                        {
                                            rec.Options.PPLSatDelivery = true;
                                        }

                                        //pocet balicku
                                        string note6 = Functions.ReadItemFromPohodaNote(order_intNote, 6);

                                        // For flexibee the count is taken from fb_balikPocet only
                                        // when position 6 is empty. For moneys4 it always replaces
                                        // position 6.
                                        if (this.SetObj.OtherSettings.ActualDataSource == "flexibee" && string.IsNullOrEmpty(note6))
                                        {
                                            note6 = (string)headerOrder?.Element(prefixRecord + "fb_balikPocet");

                                            // The branch element fills BranchId only when position
                                            // 1 left it empty. IsvydejniMisto then stays false, so
                                            // this branch is never copied into the ZIP.
                                            string fbVetevZasilkovnyObjednat = (string)headerOrder?.Element(prefixRecord + "fb_branchId");

                                            if (!string.IsNullOrEmpty(fbVetevZasilkovnyObjednat) && string.IsNullOrEmpty(rec.BranchId))
                                            {
                                                rec.BranchId = fbVetevZasilkovnyObjednat;
                                            }

                                        }

                                        if (this.SetObj.OtherSettings.ActualDataSource == "moneys4")
                                        {

                                            // The element overwrites position 6 even when it is
                                            // missing; note6 is then null and the package count
                                            // stays as merged.
                                            note6 = (string)headerOrder?.Element(prefixRecord + "fb_balikPocet");


                                            string moneys4Vaha = (string)headerOrder?.Element(prefixRecord + "fb_vaha");
                                            // The weight must parse with the invariant culture and
                                            // be above zero, or the earlier weight stays.
                                            if (!string.IsNullOrEmpty(moneys4Vaha) && float.TryParse(moneys4Vaha, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out float vahaFloat) && vahaFloat > 0)
                                            {
                                                rec.Options.Weight = vahaFloat;
                                            }
                                        }

                                        // For example "3" sets 3 packages, while "3.0" or an empty
                                        // value fails and changes nothing.
                                        if (!string.IsNullOrEmpty(note6) && int.TryParse(note6, out int noteInt))
                                        {
                                            // Zero or negative counts are ignored and the value
                                            // read from the database stays.
                                            if (noteInt > 0)
                                            {
                                                rec.PackagesCount = noteInt;
                                            }
                                        }

                                        // Positions 7, 8, 9 and 13 each set one CP flag, and only
                                        // when the position has text.
                                        string note7 = Functions.ReadItemFromPohodaNote(order_intNote, 7);
                                        if (!string.IsNullOrEmpty(note7))
                                        {
                                            rec.Options.CPOdvozZbozi = note7.ConvertStringToBool();
                                        }
                                        string note8 = Functions.ReadItemFromPohodaNote(order_intNote, 8);
                                        if (!string.IsNullOrEmpty(note8))
                                        {
                                            rec.Options.CPKrehke = note8.ConvertStringToBool();
                                        }
                                        string note9 = Functions.ReadItemFromPohodaNote(order_intNote, 9);
                                        if (!string.IsNullOrEmpty(note9))
                                        {
                                            rec.Options.CPDodaniFirme = note9.ConvertStringToBool();
                                        }
                                        string notePocet = Functions.ReadItemFromPohodaNote(order_intNote, 13);
                                        if (!string.IsNullOrEmpty(notePocet))
                                        {
                                            rec.Options.CPNeskladne = notePocet.ConvertStringToBool();
                                        }
                                        string note15 = Functions.ReadItemFromPohodaNote(order_intNote, 15);
                                        if (!string.IsNullOrEmpty(note15))
                                        {
                                            // Position 15 is stored as text in RecId, without any
                                            // parsing.
                                            rec.Options.RecId = note15;
                                        }

                                        // Position 10 sets Swap, and for one client an item check
                                        // further down may also turn it on.
                                        string note10 = Functions.ReadItemFromPohodaNote(order_intNote, 10);
                                        if (!string.IsNullOrEmpty(note10))
                                        {
                                            rec.Options.Swap = note10.ConvertStringToBool();
                                        }

                                        string note11 = Functions.ReadItemFromPohodaNote(order_intNote, 11);
                                        if (!string.IsNullOrEmpty(note11))
                                        {
                                            // The chained assignment gives both full-age flags the
                                            // same value from one note position.
                                            rec.Options.IntimeRequireFullAge = rec.Options.CPRequireFullAge = note11.ConvertStringToBool();
                                        }

                                        string note12 = Functions.ReadItemFromPohodaNote(order_intNote, 12);
                                        if (!string.IsNullOrEmpty(note12))
                                        {
                                            // A positive integer is taken as an age. Otherwise a
                                            // date is accepted, and its year is stored in CPAge.
                                            if (Int32.TryParse(note12, out int age12) && age12 > 0)
                                            {
                                                // A value of 0 or a negative number fails the age
                                                // test and is then tried as a date.
                                                rec.Options.CPAge = age12;
                                            }
                                            else if (DateTime.TryParse(note12, out DateTime age12Date) && age12Date > DateTime.MinValue)
                                            {
                                                rec.Options.CPAgeDate = age12Date;
                                                rec.Options.CPAge = rec.Options.CPAgeDate.Year;
                                            }
                                        }

                                        if (Functions.IsAutodilyNaSkodu(Program.frm1.TxtBbApiName.Text) && !string.IsNullOrEmpty(order_intNote))
                                        {
                                            // Regex.Match returns only the first match, and its
                                            // captured digits go into CustomField1.
                                            Match matchMall = Regex.Match(order_intNote, @"Mall (?:CZ|SK) (\d+)", RegexOptions.IgnoreCase);
                                            if (matchMall.Success)
                                            {
                                                // Groups.Count is 2 because it holds the whole match
                                                // plus the one captured number.
                                                if (matchMall.Groups.Count == 2)
                                                {
                                                    rec.CustomField1 = matchMall.Groups[1].Value;
                                                }
                                            }
                                        }

                                        if (Functions.IsVzduchotechnika(Program.frm1.TxtBbApiName.Text))
                                        {
                                            // Swap is turned on when an item has the code
                                            // "vymena". With no such item, the value from position
                                            // 10 or from the database stays.
                                            bool hasVymenaItem = rec.CheckIfExistsItemWithCode(item.Element(dokladDetailOrder)?.Elements(dokladDetailItem), prefixRecord, "vymena");

                                            if (hasVymenaItem)
                                            {
                                                rec.Options.Swap = true;
                                            }
                                        }
                                    }
                                }

                                // These locals start empty and stay empty when the partner block
                                // is missing, and the address choice reads them either way.
                                string company_data = "";
                                string shipToAddressName = "";
                                string shipToAddressCity = "";
                                string shipToAddressStreet = "";
                                string shipToAddressZip = "";
                                string shipToAddressCountry = "";
                                string shipToAddressPhone = "";
                                string shipToAddressEmail = "";

                                string billAddressFirm = "";
                                string billAddressName = "";
                                string billAddressCity = "";
                                string billAddressStreet = "";
                                string billAddressZip = "";
                                string billAddressCountry = "";
                                string billAddressPhone = "";
                                string billAddressMobillPhone = "";
                                string billAddressEmail = "";

                                // wholePrice stays 0 for a document without summary, except a
                                // transfer note, which gets the fixed value below.
                                float wholePrice = 0;
                                string currency = "";
                                bool isForeignCurrency = false;
                                XElement summaryOrder = item.Element(dokladSummary);
                                if (summaryOrder != null)
                                {
                                    // The presence of a foreignCurrency element alone switches to
                                    // foreign currency. The flag is also passed to
                                    // ReadItemsFromXML when items are read.
                                    if (summaryOrder.Elements(prefixRecord + "foreignCurrency").Any())
                                    {
                                        isForeignCurrency = true;
                                    }

                                    // For a foreign currency the price is priceSum, rounded
                                    // according to the document's roundingDocument. An unknown
                                    // mode leaves it unrounded.
                                    if (isForeignCurrency)
                                    {
                                        // The currency code may be null. priceSum is required: its
                                        // float cast throws when the element is missing, and the
                                        // document is skipped.
                                        currency = (string)summaryOrder.Element(prefixRecord + "foreignCurrency").Element(typ + "currency")?.Element(typ + "ids");
                                        wholePrice = (float)summaryOrder.Element(prefixRecord + "foreignCurrency").Element(typ + "priceSum");

                                        // The mode is lower-cased first, so "Up2Tenth" and
                                        // "up2tenth" take the same case. A missing element gives
                                        // null and no rounding.
                                        string roundinDocument = ((string)summaryOrder.Element(prefixRecord + "roundingDocument"))?.ToLower();
                                        if (roundinDocument != null)
                                        {
                                            switch (roundinDocument)
                                            {
                                                //zaokrouhleni na desetiny nahoru
                                                case "up2tenth":
                                                    wholePrice = Functions.RoundUp(wholePrice, 1);
                                                    break;
                                                //zaokrouhleni na desetiny matematicky
                                                case "math2tenth":
                                                    wholePrice = Functions.RoundMath(wholePrice, 1);
                                                    break;
                                                //zaokrouhleni na desetiny dolu
                                                case "down2tenth":
                                                    wholePrice = Functions.RoundDown(wholePrice, 1);
                                                    break;
                                                //zaokrouhleni na jednotky nahoru
                                                case "up2one":
                                                    wholePrice = Functions.RoundUp(wholePrice, 0);
                                                    break;
                                                //zaokrouhleni na jednotky matematicky
                                                case "math2one":
                                                    wholePrice = Functions.RoundMath(wholePrice, 0);
                                                    break;
                                                // zakrouhlení na jednotky dolů
                                                case "down2one":
                                                    wholePrice = Functions.RoundDown(wholePrice, 0);
                                                    break;
                                                //zaokrouhleni na poloviny nahoru
                                                case "up2half":
                                                    wholePrice = Functions.RoundToFifty(wholePrice, 1);
                                                    break;
                                                //zaokrouhleni na poloviny matematicky
                                                case "math2half":
                                                    wholePrice = Functions.RoundToFifty(wholePrice, 2);
                                                    break;
                                                //zakrouhlení na poloviny dolů
                                                case "down2half":
                                                    wholePrice = Functions.RoundToFifty(wholePrice, 0);
                                                    break;

                                                case "none":
                                                    break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // In home currency the code is the configured default
                                        // currency, not read from the document.
                                        currency = this.SetObj.OtherSettings.DefaultCurrency;
                                        // The home price is priceNone plus priceLowSum plus
                                        // priceHighSum plus price3Sum (when present) plus
                                        // priceRound; for example 0 + 100 + 242 + 0 + 0.4 gives
                                        // 342.4. It is summed in decimal to avoid float drift. A
                                        // missing required element throws and skips the document.
                                        wholePrice = (float)((decimal)summaryOrder.Element(prefixRecord + "homeCurrency").Element(typ + "priceNone") + (decimal)summaryOrder.Element(prefixRecord + "homeCurrency").Element(typ + "priceLowSum") + (decimal)summaryOrder.Element(prefixRecord + "homeCurrency").Element(typ + "priceHighSum") + ((summaryOrder.Element(prefixRecord + "homeCurrency").Element(typ + "price3Sum") != null) ? (decimal)summaryOrder.Element(prefixRecord + "homeCurrency").Element(typ + "price3Sum") : 0) + (decimal)summaryOrder.Element(prefixRecord + "homeCurrency").Element(typ + "round")?.Element(typ + "priceRound"));
                                    }
                                }
                                else if (Db.IsPrevodkyDb(dbType, this.TxtBbApiName.Text))
                                {
                                    // Transfer notes have no summary, so they get a fixed value.
                                    wholePrice = 70000;
                                }

                                if (dbType == Db.DbType.Individual)
                                {
                                    // For Individual records a stored non-zero price is kept.
                                    // Other types overwrite it with the absolute value, so credit
                                    // notes give a positive price.
                                    if (!rec.HasPackages() && rec.Options.Price == 0)
                                    {
                                        // wholePrice is used signed here, so a negative total
                                        // stays negative for an Individual record.
                                        rec.Options.Price = wholePrice;
                                    }
                                }
                                else
                                {
                                    if (!rec.HasPackages())
                                    {
                                        rec.Options.Price = System.Math.Abs(wholePrice);
                                    }
                                }

                                if (dbType == Db.DbType.Orders)
                                {
                                    // WholePrice keeps the signed and rounded total for orders,
                                    // even on records with packages.
                                    rec.WholePrice = wholePrice;
                                }

                                float importCODprice;
                                // If liquidation is present, the COD amount comes from it, foreign
                                // amount first; if it has neither amount, COD is 0. Without
                                // liquidation the COD amount is the whole price.
                                if (item.Element(dokladHeader).Elements(prefixRecord + "liquidation").Any())
                                {
                                    // The Any test above passed, so remb is the first liquidation
                                    // element and is not null.
                                    XElement remb = item.Element(dokladHeader).Element(prefixRecord + "liquidation");
                                    if (remb.Elements(typ + "amountForeign").Any())
                                    {
                                        // amountForeign wins whenever it is present, whatever the
                                        // document currency. Its float cast throws on a
                                        // non-numeric value, which the catch reports.
                                        importCODprice = (float)remb.Element(typ + "amountForeign");
                                    }
                                    else if (remb.Elements(typ + "amountHome").Any())
                                    {
                                        importCODprice = (float)remb.Element(typ + "amountHome");
                                    }
                                    else
                                    {
                                        importCODprice = 0;
                                    }
                                }
                                else
                                {
                                    // Without liquidation COD equals the whole price, so a
                                    // document without summary gets 0, except a transfer note.
                                    importCODprice = wholePrice;
                                }

                                XElement DatCIH = null;
                                XElement DatPre = null;

                                // Elements never returns null, so only the Any parts of these
                                // tests decide. The whole partner block is skipped when
                                // partnerIdentity is missing.
                                if (headerOrder.Elements(prefixRecord + "partnerIdentity") != null && headerOrder.Elements(prefixRecord + "partnerIdentity").Any())
                                {
                                    if (headerOrder.Element(prefixRecord + "partnerIdentity").Elements(typ + "shipToAddress") != null && headerOrder.Element(prefixRecord + "partnerIdentity").Elements(typ + "shipToAddress").Any())
                                    {
                                        // Element returns the first shipToAddress when there are
                                        // several.
                                        DatCIH = headerOrder.Element(prefixRecord + "partnerIdentity").Element(typ + "shipToAddress");

                                        if (DatCIH != null)
                                        {
                                            company_data = ((string)DatCIH.Element(typ + "company"))?.Trim();
                                            shipToAddressName = ((string)DatCIH.Element(typ + "name"))?.Trim();
                                            shipToAddressCity = ((string)DatCIH.Element(typ + "city"))?.Trim();
                                            shipToAddressStreet = ((string)DatCIH.Element(typ + "street"))?.Trim();
                                            shipToAddressZip = ((string)DatCIH.Element(typ + "zip"))?.Trim();
                                            // Country comes from country/ids. Each field is
                                            // trimmed and is null when its element is missing.
                                            shipToAddressCountry = ((string)DatCIH.Element(typ + "country")?.Element(typ + "ids"))?.Trim();
                                            shipToAddressPhone = ((string)DatCIH.Element(typ + "phone"))?.Trim();
                                            shipToAddressEmail = ((string)DatCIH.Element(typ + "email"))?.Trim();
                                        }
                                    }

                                    if (headerOrder.Element(prefixRecord + "partnerIdentity").Elements(typ + "address") != null && headerOrder.Element(prefixRecord + "partnerIdentity").Elements(typ + "address").Any())
                                    {
                                        // address is the billing address, and its fields become
                                        // the fallback for the shipping fields.
                                        DatPre = headerOrder.Element(prefixRecord + "partnerIdentity").Element(typ + "address");

                                        if (DatPre != null)
                                        {
                                            string tempString1 = ((string)DatPre.Element(typ + "company"))?.Trim();
                                            billAddressFirm = tempString1;

                                            string tempString2 = ((string)DatPre.Element(typ + "name"))?.Trim();
                                            billAddressName = tempString2;

                                            string tempString3 = ((string)DatPre.Element(typ + "city"))?.Trim();
                                            billAddressCity = tempString3;

                                            string tempString4 = ((string)DatPre.Element(typ + "street"))?.Trim();
                                            billAddressStreet = tempString4;

                                            string tempString5 = ((string)DatPre.Element(typ + "zip"))?.Trim();
                                            billAddressZip = tempString5;

                                            string tempString6 = ((string)DatPre.Element(typ + "country")?.Element(typ + "ids"))?.Trim();
                                            billAddressCountry = tempString6;

                                            string tempString7 = ((string)DatPre.Element(typ + "phone"))?.Trim();
                                            billAddressPhone = tempString7;

                                            // The mobile phone is kept apart from the phone so
                                            // that the phone choice further down can prefer it.
                                            string tempString8 = ((string)DatPre.Element(typ + "mobilPhone"))?.Trim();
                                            billAddressMobillPhone = tempString8;

                                            string tempString10 = ((string)DatPre.Element(typ + "email"))?.Trim();
                                            billAddressEmail = tempString10;
                                        }
                                    }

                                    if (Db.IsPrevodkyDb(dbType, this.TxtBbApiName.Text))
                                    {
                                        // A transfer note without email and phone takes the
                                        // shipping address from the address book. When that runs,
                                        // it replaces all the shipping fields.
                                        if (string.IsNullOrEmpty(shipToAddressEmail) && string.IsNullOrEmpty(shipToAddressPhone))
                                        {
                                            // The partner id must parse as an integer. A missing
                                            // or non-numeric id leaves the document's own values
                                            // in place.
                                            string contactId = headerOrder.Element(prefixRecord + "partnerIdentity").Element(typ + "id")?.Value;


                                            // This await runs inside the per-document loop, so
                                            // each such transfer note waits for its own address
                                            // book call. The tuple puts street before city, unlike
                                            // the order in which the locals are declared.
                                            if (!string.IsNullOrEmpty(contactId) && int.TryParse(contactId, out int contactIdInt))
                                            {
                                                (company_data, 
                                                 shipToAddressName, 
                                                 shipToAddressStreet, 
                                                 shipToAddressCity, 
                                                 shipToAddressZip, 
                                                 shipToAddressCountry, 
                                                 shipToAddressPhone, 
                                                 shipToAddressEmail) = await this.PohodaObj.GetShippingAddressFromAddressBook(contactIdInt, this.PohodaObj.AccountUnitIC);
                                            }
                                        }
                                    }
                                }

                                #region ...:: MAPOVANI CARRIER PARAMETERU ::...

                                // attributes_items will hold the chosen carrier's services as
                                // dictionaries with id and name keys. It stays empty when the
                                // carrier is unknown or has no data.
                                var attributes_items = new List<Dictionary<string, string>>();

                                // The parameters are read again here, outside the packages check,
                                // so records with packages can still get a carrier and a pickup
                                // point from them.
                                var parameters_root = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter");

                                // Fallback carrier parameter, used only when the header and the
                                // configured parameter gave none.
                                if (String.IsNullOrEmpty(shipper) && parameters_root != null)
                                {
                                    XElement parameterDopravceParam = parameters_root.Where(t => string.Equals((string)t.Element(typ + "name"), "vpDat_CIS_Dopravce", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                    if (parameterDopravceParam != null)
                                    {
                                        XElement dopravce = parameterDopravceParam.Element(typ + "listValueRef");
                                        if (dopravce != null)
                                        {
                                            // A listValueRef without ids sets shipper to null, and
                                            // the later empty-string checks treat that as no
                                            // carrier.
                                            shipper = (string)dopravce.Element(typ + "ids");
                                        }
                                    }
                                }

                                if (parameters_root != null)
                                {
                                    // A pickup point parameter found here replaces the value read
                                    // for the client-specific case above.
                                    XElement vydejniMistoParam = parameters_root.Where(t => string.Equals((string)t.Element(typ + "name"), "VPrIDVydejnihoMista", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                    if (vydejniMistoParam != null)
                                    {
                                        string vydejniMisto = (string)vydejniMistoParam.Element(typ + "textValue");
                                        if (!string.IsNullOrEmpty(vydejniMisto))
                                        {
                                            poboc = vydejniMisto.Trim();
                                        }
                                    }

                                    // The configured pickup parameter is a fallback, used only
                                    // when the fixed-name parameter gave nothing.
                                    if (string.IsNullOrEmpty(poboc) && !string.IsNullOrEmpty(this.TxtPohodaE1IDVydejniMistoParamName.Text))
                                    {
                                        vydejniMistoParam = parameters_root.Where(t => string.Equals((string)t.Element(typ + "name"), this.TxtPohodaE1IDVydejniMistoParamName.Text, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                        if (vydejniMistoParam != null)
                                        {
                                            string vydejniMisto = (string)vydejniMistoParam.Element(typ + "textValue");
                                            if (!string.IsNullOrEmpty(vydejniMisto))
                                            {
                                                poboc = vydejniMisto.Trim();
                                            }
                                        }
                                    }
                                }

                                // Transfer notes get one more carrier source: the configured
                                // carrier parameter, read as a list entry or, without
                                // listValueRef, as textValue.
                                if (string.IsNullOrEmpty(shipper) && Db.IsPrevodkyDb(dbType, this.TxtBbApiName.Text))
                                {
                                    var prevodkaParameters = headerOrder?.Element(prefixRecord + "parameters")?.Descendants(typ + "parameter");
                                    if (prevodkaParameters != null)
                                    {
                                        XElement prevodkaDopravceParam = prevodkaParameters.Where(t => string.Equals((string)t.Element(typ + "name"), this.TxtPohodaE1DopravceParamName.Text, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                        if (prevodkaDopravceParam != null)
                                        {
                                            XElement dopravce = prevodkaDopravceParam.Element(typ + "listValueRef");
                                            if (dopravce != null)
                                            {
                                                shipper = (string)dopravce.Element(typ + "ids");
                                            }
                                            else
                                            {
                                                shipper = (string)prevodkaDopravceParam?.Element(typ + "textValue");
                                            }
                                        }
                                    }
                                }

                                if (!rec.HasPackages())
                                {
                                    // ConvertShipmentCode turns the raw carrier text into the code
                                    // that is checked against SHIPPERS_AVAILABLE below. Records
                                    // with packages keep their stored code.
                                    rec.ShipperCode = Functions.ConvertShipmentCode(shipper);
                                }

                                // The carrier id element is read as text, and a non-numeric value
                                // is ignored. Records with packages keep their stored ShipperId.
                                var carrierPickupOne = ((string)headerOrder.Element(prefixRecord + "carrier")?.Element(typ + "id_retailys"))?.Trim();
                                if (!string.IsNullOrEmpty(carrierPickupOne))
                                {
                                    if (int.TryParse(carrierPickupOne, out int pickupIdCarrier))
                                    {
                                        if (!rec.HasPackages())
                                        {
                                            rec.ShipperId = pickupIdCarrier;
                                        }
                                    }
                                }

                                // For these three sources, a record of this carrier with a branch
                                // but no service gets the branch id as its service.
                                if (this.SetObj.OtherSettings.ActualDataSource == "flexibee" || this.SetObj.OtherSettings.ActualDataSource == "baselinker" || this.SetObj.OtherSettings.ActualDataSource == "pohoda")
                                {
                                    if (!string.IsNullOrEmpty(rec.ShipperCode) && rec.ShipperCode.Equals("zasilkovna") && !string.IsNullOrEmpty(rec.BranchId))
                                    {
                                        if (string.IsNullOrEmpty(rec.ShipperService))
                                        {
                                            rec.ShipperService = rec.BranchId;
                                        }
                                    }
                                }

                                // The same rule applies to one client, whatever its data source.
                                if (Functions.IsInshop(Program.frm1.TxtBbApiName.Text))
                                {
                                    if (!string.IsNullOrEmpty(rec.ShipperCode) && rec.ShipperCode.Equals("zasilkovna") && !string.IsNullOrEmpty(rec.BranchId))
                                    {
                                        if (string.IsNullOrEmpty(rec.ShipperService))
                                        {
                                            rec.ShipperService = rec.BranchId;
                                        }
                                    }
                                }

                                // Both values go to the mapping functions below: false with the
                                // carrier code when the document's carrier is usable, otherwise
                                // true with an empty string.
                                bool mapovatDopravceZPohody = true;
                                string jinyDopravce = "";

                                // A carrier taken from the document counts only if it is in the
                                // supported list and there is an account for it. Otherwise the
                                // carrier is mapped, and with mapping on, the service is cleared
                                // so that it gets mapped again.
                                if (!string.IsNullOrEmpty(rec.ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(rec.ShipperCode) && Functions.MaUcetDopravceZDokladu(rec, this.BBotObj.AllShippersData))
                                {
                                    mapovatDopravceZPohody = false;
                                    jinyDopravce = rec.ShipperCode;
                                }
                                else //NEJSOU DOPRAVCI ZE SEZNAMU BALÍKOBOTA (TJ. NENI PLATNY UCET DOPRAVCE NA DOKLADU)
                                {
                                    mapovatDopravceZPohody = true;
                                    jinyDopravce = "";

                                    if (!rec.HasPackages() && this.ChkAllowServiceMapping.Checked)
                                    {
                                        rec.ShipperService = "";
                                    }
                                }

                                // Mapping runs only when the service is still empty and mapping is
                                // allowed, so a service from the note or the database is kept.
                                if (string.IsNullOrEmpty(rec.ShipperService) && this.ChkAllowServiceMapping.Checked)
                                {
                                    // Any exception during mapping is swallowed, and the record
                                    // goes on with whatever service it had at that point.
                                    try
                                    {
                                        // Most clients map by carrier first and by items second.
                                        // The other branch reverses that order.
                                        if (!Functions.IsAxesCz(this.TxtBbApiName.Text))
                                        {
                                            // Item mapping runs only when carrier mapping left the
                                            // service empty.
                                            Functions.MapovaniDopravyPodleDopravce(rec, this.SetObj, shipper, this.BBotObj, mergedShopOrderNumbers, mapovatDopravceZPohody, jinyDopravce);

                                            if (string.IsNullOrEmpty(rec.ShipperService))
                                            {
                                                string weightString = "";
                                                if (Functions.IsMojeMana(this.TxtBbApiName.Text))
                                                {
                                                    // For one client this header element goes to item
                                                    // mapping as its last argument, and other clients
                                                    // pass an empty string.
                                                    weightString = (string)item.Element(dokladHeader)?.Element(prefixRecord + "fb_stitky");
                                                }
                                                Functions.MapovaniDopravyPodlePolozek(rec, this.SetObj, this.BBotObj, this.PohodaObj, mergedShopOrderNumbers, mapovatDopravceZPohody, jinyDopravce, item.Element(dokladDetailOrder)?.Elements(dokladDetailItem), prefixRecord, weightString);
                                            }
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(rec.ShipperService))
                                            {
                                                Functions.MapovaniDopravyPodlePolozek(rec, this.SetObj, this.BBotObj, this.PohodaObj, mergedShopOrderNumbers, mapovatDopravceZPohody, jinyDopravce, item.Element(dokladDetailOrder)?.Elements(dokladDetailItem), prefixRecord, "");
                                            }

                                            // In this order the carrier mapping runs only when the
                                            // document has carrier text and item mapping found no
                                            // service.
                                            if (!string.IsNullOrEmpty(shipper) && string.IsNullOrEmpty(rec.ShipperService))
                                            {
                                                Functions.MapovaniDopravyPodleDopravce(rec, this.SetObj, shipper, this.BBotObj, mergedShopOrderNumbers, mapovatDopravceZPohody, jinyDopravce);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                                #endregion

                                // ErrorMessage, with a capital E, is not the errorMessage shown in
                                // the message box; it only goes to SetShipperName.
                                string ErrorMessage = "";
                                // Both dictionaries are created when null, so they exist after the
                                // first processed document.
                                if (this.GlobalShipperServicesForCombobox == null)
                                {
                                    this.GlobalShipperServicesForCombobox = new Dictionary<string, Dictionary<string, string>>();
                                }
                                if (this.GlobalZasilkovnaServicesForCombobox == null)
                                {
                                    this.GlobalZasilkovnaServicesForCombobox = new Dictionary<string, Dictionary<string, string>>();
                                }

                                // The services of the chosen carrier are loaded here. Pickup point
                                // matching further on searches these ids and names.
                                if (!string.IsNullOrEmpty(rec.ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(rec.ShipperCode))
                                {
                                    // A missing or empty carrier list sets ErrorMessage. A carrier
                                    // absent from a loaded list leaves attributes_items empty
                                    // without any message.
                                    if (this.BBotObj.AllShippersData == null || this.BBotObj.AllShippersData.Count() == 0)
                                    {
                                        ErrorMessage = "Není načtený číselník dopravců.";
                                    }
                                    else if (this.BBotObj.AllShippersData.ContainsKey(rec.ShipperCode) && this.BBotObj.AllShippersData[rec.ShipperCode] != null)
                                    {
                                        attributes_items = this.BBotObj.AllShippersData[rec.ShipperCode].services;
                                    }
                                }

                                if (this.SetObj.OtherSettings.ActualDataSource == "moneys3")
                                {

                                    // This service id is taken only when the chosen carrier's
                                    // services hold the same id, compared ignoring case. Otherwise
                                    // the mapped service stays.
                                    string moneys3_ms3_id = (string)headerOrder?.Element(prefixRecord + "ms3_service_id");
                                    if (!string.IsNullOrEmpty(moneys3_ms3_id))
                                    {
                                        if (attributes_items != null && attributes_items.Count() > 0)
                                        {
                                            if (attributes_items.FirstOrDefault(x => x.ContainsKey("id") && moneys3_ms3_id.Equals(x["id"], StringComparison.OrdinalIgnoreCase)) != null)
                                            {
                                                rec.ShipperService = moneys3_ms3_id;
                                            }
                                        }
                                    }
                                }

                                if (this.SetObj.OtherSettings.ActualDataSource == "flexibee" && !string.IsNullOrEmpty(rec.ShipperCode))
                                {
                                    if (rec.ShipperCode.Equals("zasilkovna") && !string.IsNullOrEmpty(rec.BranchId))
                                    {
                                        // When MaZasilkovnaOddelenePobocky returns true, the
                                        // branch is not copied into the service.
                                        if (!this.BBotObj.MaZasilkovnaOddelenePobocky())
                                        {
                                            // "xxx" is handled as an unset service.
                                            if (string.IsNullOrEmpty(rec.ShipperService) || rec.ShipperService == "xxx")
                                            {
                                                rec.ShipperService = rec.BranchId;
                                            }
                                        }
                                    }
                                }

                                // ErrorMessage is non-empty only when the carrier list was not
                                // loaded.
                                rec.SetShipperName(ErrorMessage);

                                if (Functions.IsDivesoft(Program.frm1.TxtBbApiName.Text))
                                {
                                    // ShipperCode may be null here if the shipper code conversion
                                    // returns null, and Equals would then throw into the
                                    // per-document catch.
                                    if (rec.ShipperCode.Equals("fedex"))
                                    {
                                        rec.Options.DelInsurance = true;

                                        // TermsOfTrade is set only when empty, so a stored value
                                        // is kept.
                                        if (string.IsNullOrEmpty(rec.Options.TermsOfTrade))
                                        {
                                            rec.Options.TermsOfTrade = "DAP";
                                        }
                                    }
                                }

                                if (Functions.IsLevnekominyCz(Program.frm1.TxtBbApiName.Text) && rec.ShipperCode.Equals("raben") && !rec.HasPackages())
                                {
                                    // The chained assignment sets all three notification flags at
                                    // once.
                                    rec.Options.SMSNotification = rec.Options.PhoneNotification = rec.Options.EmailNotification = true;
                                }

                                if (Functions.IsBOIS(Program.frm1.TxtBbApiName.Text))
                                {
                                    if (rec.ShipperCode.Equals("gls"))
                                    {
                                        // For this carrier the note becomes the document number,
                                        // even on records with packages.
                                        rec.Options.Note = rec.PohodaNumber;
                                    }
                                }

                                if (Functions.IsPrintstep(Program.frm1.TxtBbApiName.Text))
                                {
                                    if (rec.ShipperCode.Equals("gls") && !rec.HasPackages())
                                    {
                                        // Both notification flags are set only for records without
                                        // packages.
                                        rec.Options.EmailNotification = rec.Options.SMSNotification = true;
                                    }
                                }

                                if (Functions.IsStorageSk(Program.frm1.TxtBbApiName.Text))
                                {
                                    if (rec.ShipperCode.Equals("sds") && !rec.HasPackages())
                                    {
                                        // The pickup date is the next weekday after today, so a
                                        // Friday run gives Monday. Delivery is the weekday after
                                        // pickup. Only the times of day are fixed.
                                        rec.Options.PickupDate = DateTime.Now;

                                        // Skip over weekends for the PickupDate
                                        do
                                        {
                                            rec.Options.PickupDate = rec.Options.PickupDate.AddDays(1);
                                        }
                                        while (rec.Options.PickupDate.DayOfWeek == DayOfWeek.Saturday || rec.Options.PickupDate.DayOfWeek == DayOfWeek.Sunday);

                                        // Delivery starts from the pickup date, so a Thursday run
                                        // gives a Friday pickup and a Monday delivery.
                                        rec.Options.DeliveryDate = rec.Options.PickupDate;
                                        do
                                        {
                                            rec.Options.DeliveryDate = rec.Options.DeliveryDate.AddDays(1);
                                        }
                                        while (rec.Options.DeliveryDate.DayOfWeek == DayOfWeek.Saturday || rec.Options.DeliveryDate.DayOfWeek == DayOfWeek.Sunday);

                                        // The hours are fixed, pickup from 11 to 13 and delivery
                                        // from 7 to 13, all on today's date.
                                        rec.Options.PickupTimeFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 0, 0);
                                        rec.Options.PickupTimeTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 0, 0);

                                        rec.Options.DeliveryTimeFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 7, 0, 0);
                                        rec.Options.DeliveryTimeTo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 13, 0, 0);
                                    }
                                }

                                if (Functions.IsPelnetia(Program.frm1.TxtBbApiName.Text))
                                {
                                    if (rec.ShipperCode.Equals("dbschenker") && !rec.HasPackages())
                                    {
                                        // This is the same weekday skip as above, so a Friday,
                                        // Saturday or Sunday run gives Monday.
                                        rec.Options.PickupDate = DateTime.Now;

                                        do
                                        {
                                            rec.Options.PickupDate = rec.Options.PickupDate.AddDays(1);
                                        }
                                        while (rec.Options.PickupDate.DayOfWeek == DayOfWeek.Saturday || rec.Options.PickupDate.DayOfWeek == DayOfWeek.Sunday);

                                        rec.Options.PhoneDeliveryNotification = true;
                                    }
                                }

                                // payment is the paymentType text. When it is empty, the check
                                // below looks at the ids element instead.
                                string payment = (string)item.Element(dokladHeader).Element(prefixRecord + "paymentType")?.Element(typ + "paymentType");
                                if (Functions.IsExaltedStore(Program.frm1.TxtBbApiName.Text))
                                {
                                    // For this client CustomField1 holds a warning text when the
                                    // payment type is the empty marker, and is cleared otherwise.
                                    // Other client rules in this method set the same field.
                                    if (payment == "exalted_empty_payment")
                                    {
                                        rec.CustomField1 = "Prázdná forma úhrady ve Flexi u dokladu " + rec.PohodaNumber + ". Forma úhrady musí být vyplněná.";
                                    }
                                    else
                                    {
                                        rec.CustomField1 = "";
                                    }
                                }

                                if (Functions.IsHomegym(this.TxtBbApiName.Text) || Functions.IsBexamedSk(Program.frm1.TxtBbApiName.Text) || Functions.IsGreenfood(this.TxtBbApiName.Text))
                                {
                                    string storno = (string)headerOrder?.Element(prefixRecord + "storno");
                                    // The cancel state is compared ignoring case, and any other
                                    // value, or none, clears CustomField1.
                                    if (!string.IsNullOrEmpty(storno) && storno.Equals("cancelledDocument", StringComparison.OrdinalIgnoreCase))
                                    {
                                        rec.CustomField1 = "Doklad " + rec.PohodaNumber + " je stornovaný, nelze vytvořit štítek.";
                                    }
                                    else
                                    {
                                        rec.CustomField1 = "";
                                    }
                                }

                                if (Functions.IsTopeniLevne(Program.frm1.TxtBbApiName.Text))
                                {
                                    string isExecutedBool = (string)headerOrder?.Element(prefixRecord + "isExecuted");
                                    bool isExecutedOrCancelled = false;
                                    // bool.TryParse accepts "true" or "false" in any case.
                                    // Anything else, or false, clears the field.
                                    if (!string.IsNullOrEmpty(isExecutedBool) && bool.TryParse(isExecutedBool, out isExecutedOrCancelled) && isExecutedOrCancelled)
                                    {
                                        rec.CustomField1 = "Doklad " + rec.PohodaNumber + " je stornovaný/vyřízený, nelze vytvořit štítek.";
                                    }
                                    else
                                    {
                                        rec.CustomField1 = "";
                                    }
                                }

                                // When the payment type is empty, any "dobirk" spelling in its ids
                                // is treated as cash on delivery.
                                if (string.IsNullOrEmpty(payment))
                                {
                                    string paymentIdFlexi = (string)item.Element(dokladHeader).Element(prefixRecord + "paymentType")?.Element(typ + "ids");
                                    if (!string.IsNullOrEmpty(paymentIdFlexi))
                                    {
                                        // The four spellings cover forms with and without
                                        // diacritics, and the comparison ignoring case also
                                        // matches upper-case ids.
                                        if (paymentIdFlexi.IndexOf("dobirk", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                                            paymentIdFlexi.IndexOf("dobírk", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                                            paymentIdFlexi.IndexOf("dobíerk", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                                            paymentIdFlexi.IndexOf("dobierk", StringComparison.CurrentCultureIgnoreCase) >= 0)
                                        {
                                            payment = "delivery";
                                        }
                                    }
                                }

                                // Only payment "delivery" sets a COD amount, taken as an absolute
                                // value, together with the document currency. For example a
                                // liquidation amountHome of -250 gives 250.
                                if (!string.IsNullOrEmpty(payment) && payment.Equals("delivery", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (!rec.HasPackages())
                                    {
                                        rec.CodPrice = System.Math.Abs(importCODprice);
                                        rec.Currency = currency;
                                    }
                                }
                                else
                                {
                                    if (!rec.HasPackages())
                                    {
                                        // When a record is reloaded without cash on delivery, a
                                        // stored COD amount is cleared. On the first load the
                                        // database value stays.
                                        if (UpdateExistingRecord)
                                        {
                                            rec.CodPrice = 0;
                                        }

                                        // A currency from the database wins, and the document
                                        // currency fills it only when it is empty.
                                        if (string.IsNullOrEmpty(rec.Currency))
                                        {
                                            rec.Currency=currency;
                                        }
                                    }
                                }

                                if (dbType == Db.DbType.Orders)
                                {
                                    if (this.SetObj.OtherSettings.ActualDataSource == "flexibee")
                                    {
                                        // For this source symVar is taken as it is, so a missing
                                        // element gives a null variable symbol.
                                        rec.VarSymb = (string)item.Element(dokladHeader).Element(prefixRecord + "symVar");
                                    }
                                    else if (this.SetObj.OtherSettings.ActualDataSource == "moneys3" || this.SetObj.OtherSettings.ActualDataSource == "moneys4")
                                    {
                                        string symVarValue = (string)item.Element(dokladHeader).Element(prefixRecord + "symVar");
                                        if (!string.IsNullOrEmpty(symVarValue))
                                        {
                                            rec.VarSymb = symVarValue;
                                        }
                                        else
                                        {
                                            // These sources fall back to the document number when
                                            // symVar is empty.
                                            rec.VarSymb = rec.PohodaNumber;
                                        }
                                    }
                                    else if (Functions.IsRCSalecz(Program.frm1.TxtBbApiName.Text))
                                    {
                                        rec.VarSymb = rec.NumberOrder?.Trim();
                                        if (!string.IsNullOrEmpty(rec.VarSymb) && rec.VarSymb.Length > 10)
                                        {
                                            // Keeps the last 10 characters, so "OBJ-2024-000123"
                                            // gives "024-000123".
                                            rec.VarSymb = rec.VarSymb.Substring(rec.VarSymb.Length - 10);
                                        }
                                    }
                                    else if (Functions.IsGoatlecz(Program.frm1.TxtBbApiName.Text) || Functions.IsChilliDoctorcz(Program.frm1.TxtBbApiName.Text) || Functions.IsChilliLab(Program.frm1.TxtBbApiName.Text) || (this.SetObj.OtherSettings.ActualDataSource == "pohoda" && this.ChkPohodaOrderVSFromNumberOrder.Checked))
                                    {
                                        rec.VarSymb = rec.NumberOrder;
                                    }
                                    else
                                    {
                                        rec.VarSymb = rec.PohodaNumber;
                                    }
                                }
                                else if (dbType == Db.DbType.Vydejky)
                                {
                                    if (this.SetObj.OtherSettings.ActualDataSource == "flexibee")
                                    {
                                        rec.VarSymb = (string)item.Element(dokladHeader).Element(prefixRecord + "symVar");
                                    }
                                    else if (Functions.IsGoatlecz(Program.frm1.TxtBbApiName.Text) || Functions.IsSvojtka(Program.frm1.TxtBbApiName.Text))
                                    {
                                        rec.VarSymb = rec.NumberOrder;
                                    }
                                    else if (Functions.IsKoelnercz(Program.frm1.TxtBbApiName.Text))
                                    {
                                        // Only digits remain, so "VY-00123" gives "00123".
                                        rec.VarSymb = Functions.RemoveNonDigitsFromString(rec.PohodaNumber);
                                    }
                                    else if (Db.IsPrevodkyDb(dbType, this.TxtBbApiName.Text))
                                    {
                                        rec.VarSymb = Functions.RemoveNonDigitsFromString(rec.PohodaNumber);
                                    }
                                    else if (this.SetObj.OtherSettings.ActualDataSource == "pohoda" && this.ChkPohodaOrderVSFromNumberOrder.Checked)
                                    {
                                        rec.VarSymb = rec.NumberOrder;
                                    }
                                    else
                                    {
                                        rec.VarSymb = rec.PohodaNumber;
                                    }
                                }
                                else if (dbType == Db.DbType.Invoices)
                                {
                                    // Invoices and Individual records always take symVar, whatever
                                    // the data source.
                                    rec.VarSymb = (string)item.Element(dokladHeader).Element(prefixRecord + "symVar");
                                }
                                else if (dbType == Db.DbType.Individual)
                                {
                                    rec.VarSymb = (string)item.Element(dokladHeader).Element(prefixRecord + "symVar");
                                }

                                bool areShipAddressParams = false;
                                // The shipping address wins as soon as any of firm, name, city,
                                // street or ZIP is filled. Country, phone and email are not
                                // checked.
                                if (!string.IsNullOrEmpty(company_data)
                                         || !string.IsNullOrEmpty(shipToAddressName)
                                         || !string.IsNullOrEmpty(shipToAddressCity)
                                         || !string.IsNullOrEmpty(shipToAddressStreet)
                                         || !string.IsNullOrEmpty(shipToAddressZip))
                                {
                                    areShipAddressParams = true;
                                }

                                if (areShipAddressParams)
                                {
                                    // The shipping fields replace all the billing ones as a block.
                                    // Only an empty name later falls back to the billing name, so
                                    // street and city are never mixed between the two addresses.
                                    rec.AddressFirm = company_data;
                                    rec.AddressName = shipToAddressName;
                                    rec.AddressStreet = shipToAddressStreet;
                                    rec.AddressCity = shipToAddressCity;
                                    rec.AddressZip = Functions.formatZIP(shipToAddressZip);
                                    rec.AddressCountry = shipToAddressCountry;

                                    // For these clients an empty name takes the firm, and the next
                                    // list does the reverse for other clients.
                                    if (Functions.IsKoelnercz(this.TxtBbApiName.Text) ||
                                        Functions.IsGolemtechcz(this.TxtBbApiName.Text) ||
                                        Functions.IsTopeniLevne(this.TxtBbApiName.Text) ||
                                        Functions.IsEuropackcz(this.TxtBbApiName.Text))
                                    {
                                        if (string.IsNullOrEmpty(rec.AddressName))
                                        {
                                            rec.AddressName = rec.AddressFirm;
                                        }
                                    }

                                    if (Functions.IsLevnekominyCz(this.TxtBbApiName.Text) ||
                                        Functions.IsPodlahyplotzCz(this.TxtBbApiName.Text) ||
                                        Functions.IsOvostromkyCz(this.TxtBbApiName.Text) ||
                                        Functions.IsLavatronic(this.TxtBbApiName.Text))
                                    {
                                        if (string.IsNullOrEmpty(rec.AddressFirm))
                                        {
                                            rec.AddressFirm = rec.AddressName;
                                        }
                                    }

                                    // After the client rules, a name that is still empty takes the
                                    // billing name.
                                    if (String.IsNullOrEmpty(rec.AddressName) && !String.IsNullOrEmpty(billAddressName))
                                    {
                                        rec.AddressName = billAddressName;
                                    }

                                    if (Functions.IsGolemtechcz(this.TxtBbApiName.Text))
                                    {
                                        if (String.IsNullOrEmpty(rec.AddressName) && !String.IsNullOrEmpty(billAddressFirm))
                                        {
                                            rec.AddressName = billAddressFirm;
                                        }
                                    }
                                }
                                else
                                {
                                    // With no shipping field filled, every address field comes
                                    // from the billing address.
                                    rec.AddressFirm = billAddressFirm;
                                    rec.AddressName = billAddressName;
                                    rec.AddressStreet = billAddressStreet;
                                    rec.AddressCity = billAddressCity;
                                    rec.AddressZip = Functions.formatZIP(billAddressZip);
                                    rec.AddressCountry = billAddressCountry;

                                    if (Functions.IsKoelnercz(this.TxtBbApiName.Text) || Functions.IsGolemtechcz(this.TxtBbApiName.Text) || Functions.IsTopeniLevne(this.TxtBbApiName.Text) || Functions.IsEuropackcz(this.TxtBbApiName.Text))
                                    {
                                        if (string.IsNullOrEmpty(rec.AddressName))
                                        {
                                            rec.AddressName = rec.AddressFirm;
                                        }
                                    }

                                    // if the firm was empty and the the name filled, move the name to the firm
                                    if (Functions.IsLevnekominyCz(this.TxtBbApiName.Text) || Functions.IsPodlahyplotzCz(this.TxtBbApiName.Text) || Functions.IsOvostromkyCz(this.TxtBbApiName.Text) || Functions.IsLavatronic(this.TxtBbApiName.Text))
                                    {
                                        if (string.IsNullOrEmpty(rec.AddressFirm))
                                        {
                                            rec.AddressFirm = rec.AddressName;
                                        }
                                    }
                                }

                                // The default country is set before the pickup point logic, which
                                // depends on AddressCountry.
                                if (string.IsNullOrEmpty(rec.AddressCountry))
                                {
                                    // DefaultCountry fills only an empty country, and a country
                                    // from either address is kept.
                                    rec.AddressCountry = this.SetObj.OtherSettings.DefaultCountry;
                                }

                                if (!String.IsNullOrEmpty(shipToAddressEmail))
                                {
                                    // Email prefers the shipping email and then the billing email,
                                    // except that one client gets a fixed placeholder instead of
                                    // the billing email.
                                    rec.AddressEmail = shipToAddressEmail;
                                }
                                else if (Functions.IsKoelnercz(this.TxtBbApiName.Text))
                                {
                                    rec.AddressEmail = "client@mail.example";
                                }
                                else if (!String.IsNullOrEmpty(billAddressEmail))
                                {
                                    rec.AddressEmail = billAddressEmail;
                                }

                                // Phone prefers the shipping phone, then the billing mobile, then
                                // the billing phone. FormatPhone gets the carrier code, so the
                                // carrier has to be set before this point.
                                if (!string.IsNullOrEmpty(shipToAddressPhone))
                                {
                                    rec.AddressPhone = Functions.FormatPhone(shipToAddressPhone, rec.ShipperCode);
                                }
                                else if (!string.IsNullOrEmpty(billAddressMobillPhone))
                                {
                                    rec.AddressPhone = Functions.FormatPhone(billAddressMobillPhone, rec.ShipperCode);
                                }
                                else if (!string.IsNullOrEmpty(billAddressPhone))
                                {
                                    rec.AddressPhone = Functions.FormatPhone(billAddressPhone, rec.ShipperCode);
                                }

                                // The pickup point from parameters is checked against the
                                // carrier's ids and names. For foreign pickup points it is also
                                // matched to a service whose name ends with "-" plus the id.
                                if (!string.IsNullOrEmpty(poboc))
                                {
                                    // When HledatVydejniMistoZasilkovny returns true, poboc is
                                    // accepted if it equals a service id or name of the carrier,
                                    // ignoring case, or if JeZnameIdZasilkovny accepts it for the
                                    // country.
                                    if (Functions.HledatVydejniMistoZasilkovny(rec))
                                    {
                                        if ((attributes_items != null && (attributes_items.Any(p => p.ContainsKey("id") && string.Equals(p["id"], poboc, StringComparison.OrdinalIgnoreCase)) || attributes_items.Any(p => p.ContainsKey("name") && string.Equals(p["name"], poboc, StringComparison.OrdinalIgnoreCase)))) || Functions.JeZnameIdZasilkovny(poboc, rec.AddressCountry))
                                        {
                                            Functions.NastavNalezenouPobockuZasilkovny(rec, poboc);
                                        }

                                        // For example poboc "123" matches a service named
                                        // "Abroad-123" when no other name also ends in "-123".
                                        if ((string.IsNullOrEmpty(rec.ShipperService) || (rec.ShipperService == "xxx")) && (rec.AddressCountry != "CZ" && rec.AddressCountry != "SK"))
                                        {
                                            try
                                            {
                                                // Regex.Escape keeps the characters of poboc from
                                                // acting as pattern syntax.
                                                Regex regex = new Regex("^.*-" + Regex.Escape(poboc) + "$", RegexOptions.IgnoreCase);

                                                // The regex is used only when exactly one service
                                                // name matches. p["name"] throws on a dictionary
                                                // without "name", and the empty catch swallows that.
                                                if (attributes_items.Count(p => regex.IsMatch(p["name"])) == 1)
                                                {
                                                    Dictionary<string, string> shipperData = attributes_items.FirstOrDefault(p => regex.IsMatch(p["name"]));
                                                    if (shipperData != null)
                                                    {
                                                        shipperData.TryGetValue("id", out string serviceId);
                                                        if (!string.IsNullOrEmpty(serviceId))
                                                        {
                                                            rec.ShipperService = serviceId;
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }
                                    else if (rec.ShipperCode.Equals("ulozenka") && rec.ShipperService == "7")
                                    {
                                        // For this carrier with service "7", the branch is looked
                                        // up by description and its zip becomes BranchId. No match
                                        // leaves BranchId as it was.
                                        Shipper dopravceZCiselniku = this.BBotObj.DopravceZCiselniku(rec.ShipperCode);
                                        if (dopravceZCiselniku?.branches != null && dopravceZCiselniku.branches.ContainsKey(rec.ShipperService))
                                        {
                                            List<Dictionary<string, string>> listBranches = dopravceZCiselniku.branches[rec.ShipperService];
                                            Dictionary<string, string> branchData = listBranches?.Where(b => string.Equals(b["description"], poboc, StringComparison.OrdinalIgnoreCase))?.FirstOrDefault();

                                            if (branchData != null && branchData.ContainsKey("zip"))
                                            {
                                                rec.BranchId = branchData["zip"];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For any other carrier poboc is taken as the branch id
                                        // without a check.
                                        rec.BranchId = poboc;
                                    }
                                }

                                bool fccvz = false;
                                // For postal carriers with a branch from the note, the branch
                                // number is used as the delivery ZIP.
                                if ((!string.IsNullOrEmpty(rec.ShipperCode) && !string.IsNullOrEmpty(rec.ShipperService) && (rec.ShipperCode.Equals("cp") || rec.ShipperCode.Equals("balikovna") || rec.ShipperCode.Equals("sp")) && !string.IsNullOrEmpty(rec.BranchId)) && IsvydejniMisto)
                                {
                                    rec.AddressZip = Functions.AddLeadingZeroToZIP(Functions.formatZIP(rec.BranchId), rec.ShipperCode);
                                    // fccvz records that the branch number now sits in the ZIP, so
                                    // the item-based city lookup below does not overwrite it.
                                    fccvz = true;
                                }

                                if (!string.IsNullOrEmpty(rec.ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(rec.ShipperCode) && this.BBotObj.AllShippersData.ContainsKey(rec.ShipperCode) && this.BBotObj.AllShippersData[rec.ShipperCode] != null)
                                {
                                    // Any successful step sets foundBranchInBt, and that stops the
                                    // city-based steps that follow.
                                    bool foundBranchInBt = false;

                                    // Order of pickup point lookup: first the configured order
                                    // item, then the shipping or billing city, then a search of
                                    // the branch list. Each step runs only if the one before found
                                    // nothing.
                                    if (this.SetObj.BranchesSettings.UseOrderItemToFindParcelShop)
                                    {
                                        string orderItemCodeFindParcelShop = "";
                                        // The item code comes from the branch settings of the
                                        // carrier. Two postal codes share one setting, and any
                                        // other carrier leaves it empty.
                                        switch (rec.ShipperCode)
                                        {
                                            case "zasilkovna":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.ZasilkovnaOrderItemCodeToFindParcelShop;
                                                break;
                                            case "ulozenka":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.UlozenkaOrderItemCodeToFindParcelShop;
                                                break;
                                            case "cp":
                                            case "balikovna":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.CpOrderItemCodeToFindParcelShop;
                                                break;
                                            case "ppl":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.PplOrderItemCodeToFindParcelShop;
                                                break;
                                            case "geis":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.GeisOrderItemCodeToFindParcelShop;
                                                break;
                                            case "gls":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.GlsOrderItemCodeToFindParcelShop;
                                                break;
                                            case "dpd":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.DpdOrderItemCodeToFindParcelShop;
                                                break;
                                            case "dhl":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.DhlOrderItemCodeToFindParcelShop;
                                                break;
                                            case "sps":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.SpsOrderItemCodeToFindParcelShop;
                                                break;
                                            case "sp":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.SpOrderItemCodeToFindParcelShop;
                                                break;
                                            case "pbh":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.PbhOrderItemCodeToFindParcelShop;
                                                break;
                                            case "ups":
                                                orderItemCodeFindParcelShop = this.SetObj.BranchesSettings.UpsOrderItemCodeToFindParcelShop;
                                                break;
                                        }

                                        // The three booleans choose how ReadAddressFromItem reads
                                        // the item. This call has all three false, and each later
                                        // call sets one of them.
                                        var orderItemAddress = this.PohodaObj.ReadAddressFromItem(item.Element(dokladDetailOrder)?.Elements(dokladDetailItem), orderItemCodeFindParcelShop, prefixRecord, false, false, false);

                                        if (Functions.IsBexamedCz(this.TxtBbApiName.Text))
                                        {
                                            if (string.IsNullOrEmpty(orderItemAddress))
                                            {
                                                // For this client an empty result falls back to the
                                                // note of an item coded STORNO, matched ignoring
                                                // case.
                                                XElement note = item.Element(dokladDetailOrder)?.Elements(dokladDetailItem)?.ToList()?.Where(i => string.Equals((string)i.Element(prefixRecord + "code"), "STORNO", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                                if (note != null)
                                                {
                                                    orderItemAddress = (string)note.Element(prefixRecord + "note");
                                                }
                                            }
                                        }

                                        (string zipFromItem, string cityFromItem, string branchIdFromItem) = this.SetObj.BranchesSettings.ParseAddressFromString(orderItemAddress, rec.ShipperCode, rec.ShipperService);

                                        // For this carrier with no service and no item address,
                                        // the item is read again with the first flag set. The
                                        // result counts only when it is a known service id of the
                                        // carrier.
                                        if (string.IsNullOrEmpty(orderItemAddress) && rec.ShipperCode.Equals("zasilkovna") && string.IsNullOrEmpty(rec.ShipperService))
                                        {
                                            string LocalBranchId = this.PohodaObj.ReadAddressFromItem(item.Element(dokladDetailOrder)?.Elements(dokladDetailItem), orderItemCodeFindParcelShop, prefixRecord, true, false, false);
                                            if (!string.IsNullOrEmpty(LocalBranchId) && attributes_items != null && attributes_items.Any(x => x.ContainsKey("id") && LocalBranchId.Equals(x["id"], StringComparison.OrdinalIgnoreCase)))
                                            {
                                                Functions.NastavNalezenouPobockuZasilkovny(rec, LocalBranchId);
                                                foundBranchInBt = true;
                                            }
                                        }

                                        // One client gets a second try with the second flag set,
                                        // under the same id check.
                                        if (Functions.IsKonoteka(this.TxtBbApiName.Text) && !foundBranchInBt && !string.IsNullOrEmpty(orderItemAddress) && Functions.HledatVydejniMistoZasilkovny(rec))
                                        {
                                            string LocalBranchId = this.PohodaObj.ReadAddressFromItem(item.Element(dokladDetailOrder)?.Elements(dokladDetailItem), orderItemCodeFindParcelShop, prefixRecord, false, true, false);
                                            if (!string.IsNullOrEmpty(LocalBranchId) && attributes_items != null && attributes_items.Any(x => x.ContainsKey("id") && LocalBranchId.Equals(x["id"], StringComparison.OrdinalIgnoreCase)))
                                            {
                                                Functions.NastavNalezenouPobockuZasilkovny(rec, LocalBranchId);
                                                foundBranchInBt = true;
                                            }
                                        }

                                        // A branch id parsed from the item wins. Otherwise
                                        // SearchForZasilkovnaBranch searches the carrier's list by
                                        // city, zip and the full item text.
                                        if (Functions.HledatVydejniMistoZasilkovny(rec))
                                        {
                                            if (!string.IsNullOrEmpty(branchIdFromItem))
                                            {
                                                Functions.NastavNalezenouPobockuZasilkovny(rec, branchIdFromItem);
                                                foundBranchInBt = true;
                                            }
                                            else
                                            {
                                                Shipper dopravceProCiselnik = this.BBotObj.DopravceZCiselniku(rec.ShipperCode);
                                                string branchIdLocal = this.SetObj.BranchesSettings.SearchForZasilkovnaBranch(dopravceProCiselnik, cityFromItem, zipFromItem, orderItemAddress);
                                                if (!string.IsNullOrEmpty(branchIdLocal))
                                                {
                                                    Functions.NastavNalezenouPobockuZasilkovny(rec, branchIdLocal);
                                                    foundBranchInBt = true;
                                                }
                                            }
                                        }
                                        else if ((rec.ShipperCode.Equals("cp") || rec.ShipperCode.Equals("balikovna") || rec.ShipperCode.Equals("sp")) && this.BBotObj.MaDopravceVydejniMista(rec.ShipperCode) && string.IsNullOrEmpty(rec.BranchId))
                                        {
                                            if (this.SetObj.OtherSettings.ActualDataSource == "shoptet")
                                            {
                                                // For this source and service "NB", the item is read
                                                // with the third flag and split on commas, and the
                                                // first part that gives a ZIP wins.
                                                if ((rec.ShipperCode.Equals("cp") || rec.ShipperCode.Equals("balikovna")) && !String.IsNullOrEmpty(rec.ShipperService) && rec.ShipperService.Equals("NB", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    orderItemAddress = this.PohodaObj.ReadAddressFromItem(item.Element(dokladDetailOrder)?.Elements(dokladDetailItem), orderItemCodeFindParcelShop, prefixRecord, false, false, true);
                                                    var addressParts = orderItemAddress?.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                                    if (addressParts != null && addressParts.Count() > 0)
                                                    {
                                                        foreach (string item3 in addressParts)
                                                        {
                                                            // Spaces are removed first, so "110 00 Town" becomes
                                                            // "11000Town". IsZIP is tried on the whole part, and
                                                            // then the regex takes five leading digits followed
                                                            // by a non-digit.
                                                            var tempzipcode = item3?.Trim()?.Replace(" ", string.Empty);
                                                            if (Functions.IsZIP(tempzipcode))
                                                            {
                                                                rec.AddressZip = tempzipcode;
                                                                foundBranchInBt = true;
                                                                break;
                                                            }

                                                            //pokud tam je neco jako 10000 Praha 1
                                                            Match matchDigits = Regex.Match(tempzipcode, @"^(\d{5})(\D+)");
                                                            // Groups.Count is 3 for this pattern: the whole
                                                            // match plus two groups.
                                                            if (matchDigits.Success && matchDigits.Groups.Count == 3)
                                                            {
                                                                if (Functions.IsZIP(matchDigits.Groups[1].Value))
                                                                {
                                                                    rec.AddressZip = matchDigits.Groups[1].Value;
                                                                    foundBranchInBt = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // Once a ZIP is taken from the item, the parsed item
                                                    // values are cleared so the city branch below does
                                                    // not overwrite it.
                                                    cityFromItem = zipFromItem = orderItemAddress = "";
                                                }
                                            }

                                            // branchIdFromItem is not cleared above, so it still
                                            // sets BranchId even after a ZIP was taken from the
                                            // item.
                                            if (!string.IsNullOrEmpty(branchIdFromItem))
                                            {
                                                rec.BranchId = branchIdFromItem;
                                                foundBranchInBt = true;
                                            }
                                            else if (!string.IsNullOrEmpty(cityFromItem) && !fccvz)
                                            {
                                                // A city parsed from the item passes through
                                                // formatZIP into the ZIP, unless the branch number
                                                // is already there.
                                                rec.AddressZip = Functions.formatZIP(cityFromItem);
                                                foundBranchInBt = true;
                                            }
                                        }
                                        else if (this.BBotObj.MaDopravceVydejniMista(rec.ShipperCode) && string.IsNullOrEmpty(rec.BranchId))
                                        {
                                            if (!string.IsNullOrEmpty(branchIdFromItem))
                                            {
                                                rec.BranchId = branchIdFromItem;
                                                foundBranchInBt = true;
                                            }
                                            else
                                            {
                                                Shipper dopravceProCiselnik = this.BBotObj.DopravceZCiselniku(rec.ShipperCode);
                                                // Other carriers with pickup points search their
                                                // branch list with SearchForShipperBranch, by city,
                                                // zip and item text.
                                                string branchIdLocal = this.SetObj.BranchesSettings.SearchForShipperBranch(rec.ShipperCode, dopravceProCiselnik?.branches, cityFromItem, zipFromItem, orderItemAddress);
                                                if (!string.IsNullOrEmpty(branchIdLocal))
                                                {
                                                    rec.BranchId = branchIdLocal;
                                                    foundBranchInBt = true;
                                                }
                                            }
                                        }
                                    }

                                    // Shipping and billing cities are read again from the XML. The
                                    // address book lookup may have changed the local variables.
                                    if (!foundBranchInBt)
                                    {
                                        //Vzdy bereme pobocku z dodaci, nikdy ne z fakturacni
                                        if (this.SetObj.BranchesSettings.UseShippingAddressToFindParcelShop)
                                        {
                                            shipToAddressCity = ((string)DatCIH?.Element(typ + "city"))?.Trim();
                                            shipToAddressStreet = ((string)DatCIH?.Element(typ + "street"))?.Trim();

                                            billAddressCity = ((string)DatPre?.Element(typ + "city"))?.Trim();

                                            if (Functions.HledatVydejniMistoZasilkovny(rec))
                                            {
                                                bool foundCityBranch = false;

                                                // The shipping city is tried first, then the billing
                                                // city. The last step searches by shipping city and
                                                // street.
                                                if (!string.IsNullOrEmpty(shipToAddressCity))
                                                {
                                                    string branch = Functions.FindBranchIdInCity(shipToAddressCity, attributes_items, null, "", rec.ShipperCode, rec.AddressCountry);
                                                    if (!string.IsNullOrEmpty(branch))
                                                    {
                                                        Functions.NastavNalezenouPobockuZasilkovny(rec, branch);
                                                        foundCityBranch = true;
                                                    }
                                                }

                                                if (!foundCityBranch && !string.IsNullOrEmpty(billAddressCity))
                                                {
                                                    string branch = Functions.FindBranchIdInCity(billAddressCity, attributes_items, null, "", rec.ShipperCode, rec.AddressCountry);
                                                    if (!string.IsNullOrEmpty(branch))
                                                    {
                                                        Functions.NastavNalezenouPobockuZasilkovny(rec, branch);
                                                        foundCityBranch = true;
                                                    }
                                                }

                                                if (!foundCityBranch)
                                                {
                                                    Shipper dopravceProCiselnik = this.BBotObj.DopravceZCiselniku(rec.ShipperCode);

                                                    string branch = this.SetObj.BranchesSettings.SearchForZasilkovnaBranch(dopravceProCiselnik, shipToAddressCity, shipToAddressStreet, "");
                                                    if (!string.IsNullOrEmpty(branch))
                                                    {
                                                        Functions.NastavNalezenouPobockuZasilkovny(rec, branch);
                                                    }
                                                }
                                            }
                                            else if (this.BBotObj.MaDopravceVydejniMista(rec.ShipperCode) && string.IsNullOrEmpty(rec.BranchId))
                                            {
                                                Shipper dopravceProCiselnik = this.BBotObj.DopravceZCiselniku(rec.ShipperCode);
                                                bool foundCityBranch = false;

                                                if (!string.IsNullOrEmpty(shipToAddressCity))
                                                {
                                                    // Here the branch dictionary and the service are
                                                    // passed, instead of attributes_items and the
                                                    // country.
                                                    string branch = Functions.FindBranchIdInCity(shipToAddressCity, null, dopravceProCiselnik?.branches, rec.ShipperService, rec.ShipperCode, null);
                                                    if (!string.IsNullOrEmpty(branch))
                                                    {
                                                        rec.BranchId = branch;
                                                        foundCityBranch = true;
                                                    }
                                                }

                                                if (!foundCityBranch && !string.IsNullOrEmpty(billAddressCity))
                                                {
                                                    string branch = Functions.FindBranchIdInCity(billAddressCity, null, dopravceProCiselnik?.branches, rec.ShipperService, rec.ShipperCode, null);
                                                    if (!string.IsNullOrEmpty(branch))
                                                    {
                                                        rec.BranchId = branch;
                                                        foundCityBranch = true;
                                                    }
                                                }

                                                if (!foundCityBranch)
                                                {
                                                    string branch = this.SetObj.BranchesSettings.SearchForShipperBranch(rec.ShipperCode, dopravceProCiselnik?.branches, shipToAddressCity, shipToAddressStreet, "");
                                                    if (!string.IsNullOrEmpty(branch))
                                                    {
                                                        rec.BranchId = branch;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (!string.IsNullOrEmpty(rec.ShipperCode) && rec.ShipperCode.Equals("dhl") && string.IsNullOrEmpty(rec.Options.Content))
                                {
                                    // DHL content falls back to the document text, truncated to 90
                                    // characters.
                                    rec.Options.Content = Functions.TruncateString(rec.Text, 90);
                                }

                                bool isHOTCHIP = false;
                                // isHOTCHIP is true only for two client and carrier pairs whose
                                // carrier has content properties. It makes the items load and is
                                // passed on to ReadItemsFromXML.
                                if ((Functions.IsHotChip(this.TxtBbApiName.Text) && rec.ShipperCode == "ups") || (Functions.IsMojeMana(this.TxtBbApiName.Text) && rec.ShipperCode == "fedex"))
                                {
                                    if (ContentData.ListOfShipperContentProperties.ContainsKey(rec.ShipperCode))
                                    {
                                        isHOTCHIP = true;
                                    }
                                }

                                // Items are parsed only when a later step needs them: expedition,
                                // weight or volume from items, a package count code, the
                                // ChkFlexiFaZObj box, isHOTCHIP, or one of three clients.
                                if (this.ChkUseExpedition.Checked || this.ChkComputeWeightFromItems.Checked || this.ChkComputeVolumeFromItems.Checked || !string.IsNullOrEmpty(this.TxtPackagesCountCode.Text) || this.ChkFlexiFaZObj.Checked || isHOTCHIP || Functions.IsGoatlecz(Program.frm1.TxtBbApiName.Text) || Functions.IsTopeniLevne(Program.frm1.TxtBbApiName.Text) || Functions.Is2jakostcz(Program.frm1.TxtBbApiName.Text))
                                {
                                    rec.ReadItemsFromXML(item.Element(dokladDetailOrder)?.Elements(dokladDetailItem), prefixRecord, isForeignCurrency, isHOTCHIP, false);

                                    if (Functions.Is2jakostcz(Program.frm1.TxtBbApiName.Text) && rec.ShipperCode.Equals("dhlfreightec") && !rec.HasPackages())
                                    {
                                        // Either spelling of the shipping item code turns
                                        // ComfortService on for records without packages.
                                        if (rec.ListOfItems.Any(i => i != null && !string.IsNullOrEmpty(i.Code) && (i.Code.Equals("SHIPPING99", StringComparison.OrdinalIgnoreCase) || i.Code.Equals("SHIPING99", StringComparison.OrdinalIgnoreCase))))
                                        {
                                            rec.Options.ComfortService = true;
                                        }
                                    }

                                    if (Functions.IsGoatlecz(Program.frm1.TxtBbApiName.Text))
                                    {
                                        string note1 = "";

                                        // Items without a code are left out of the note.
                                        List<string> listOfCodesWithAmounts = new List<string>();
                                        foreach (var orderItem1 in rec.ListOfItems)
                                        {
                                            if (!string.IsNullOrEmpty(orderItem1.Code))
                                            {
                                                listOfCodesWithAmounts.Add(orderItem1.Amount.ToString() + "x" + orderItem1.Code);
                                            }
                                        }

                                        if (listOfCodesWithAmounts.Count() > 0)
                                        {
                                            note1 = String.Join("; ", listOfCodesWithAmounts);
                                        }

                                        // The note is capped at 50 characters, for example "2xA;
                                        // 1xB" stays as it is.
                                        if (note1.Length > 50)
                                        {
                                            // The cut can fall in the middle of an entry.
                                            note1 = note1.Substring(0, 50);
                                        }

                                        if (!rec.HasPackages() && !string.IsNullOrEmpty(note1))
                                        {
                                            rec.Options.Note = note1;
                                        }
                                    }

                                    if (this.ChkUseExpedition.Checked)
                                    {
                                        // The sub-string check box is passed through as the
                                        // argument.
                                        rec.MoveNoncheckableItemsToListOfCheckedItems(this.ChkExpeditionNekontrolovanePolozkySubstringy.Checked);
                                    }

                                    if (!string.IsNullOrEmpty(this.TxtPackagesCountCode.Text))
                                    {
                                        if (!rec.HasPackages())
                                        {
                                            // When ChciNastavitMnozstviMUPodlePoctuZasilek returns
                                            // true, the count is left alone, and a computed count
                                            // of 0 also changes nothing.
                                            if (!Functions.ChciNastavitMnozstviMUPodlePoctuZasilek(this.TxtBbApiName.Text, rec.ShipperCode))
                                            {
                                                int pocet = rec.GetPackageCountFromItems(this.TxtPackagesCountCode.Text);
                                                if (pocet > 0)
                                                {
                                                    rec.PackagesCount = pocet;
                                                }
                                            }
                                        }
                                    }

                                    if (this.ChkComputeWeightFromItems.Checked)
                                    {
                                        if (this.SetObj.OtherSettings.ActualDataSource == "flexibee" ||
                                            this.SetObj.OtherSettings.ActualDataSource == "shoptet" ||
                                            this.SetObj.OtherSettings.ActualDataSource == "weby24" ||
                                            this.SetObj.OtherSettings.ActualDataSource == "baselinker" ||
                                            this.SetObj.OtherSettings.ActualDataSource == "moneys3" ||
                                            this.SetObj.OtherSettings.ActualDataSource == "moneys4" ||
                                            this.SetObj.OtherSettings.ActualDataSource == "upgates")
                                        {
                                            // Only these sources take weight from items here. The
                                            // other sources' item weights are fetched later in one
                                            // batch.
                                            if (rec.Options.Weight == 0 && !rec.HasPackages())
                                            {
                                                foreach (RecordItem orderItem in rec.ListOfItems)
                                                {
                                                    if (orderItem.FB_hmotMj > 0 || orderItem.FB_hmotObal > 0)
                                                    {
                                                        // The weight is summed from the items only when none
                                                        // was set: amount times (unit weight plus
                                                        // packaging), so 3 × (0.4 + 0.1) = 1.5.
                                                        rec.Options.Weight += orderItem.Amount * (orderItem.FB_hmotMj + orderItem.FB_hmotObal);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (this.ChkComputeVolumeFromItems.Checked)
                                    {
                                        if (this.SetObj.OtherSettings.ActualDataSource == "flexibee" ||
                                            this.SetObj.OtherSettings.ActualDataSource == "weby24" ||
                                            this.SetObj.OtherSettings.ActualDataSource == "moneys3" ||
                                            this.SetObj.OtherSettings.ActualDataSource == "moneys4")
                                        {
                                            if (rec.Options.Volume == 0 && !rec.HasPackages())
                                            {
                                                foreach (RecordItem orderItem in rec.ListOfItems)
                                                {
                                                    if (orderItem.ObjemMj > 0)
                                                    {
                                                        // Volume is amount times unit volume, so 2 items of
                                                        // 0.05 add 0.1, and this happens only when the
                                                        // volume was 0.
                                                        rec.Options.Volume += orderItem.Amount * orderItem.ObjemMj;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // For this source and destination, the declared price is raised to
                                // the COD amount when the box is checked. It is never lowered.
                                if (this.SetObj.OtherSettings.ActualDataSource == "weby24" && !rec.HasPackages() && !string.IsNullOrEmpty(rec.ShipperCode) && rec.ShipperCode.Equals("zasilkovna") && !string.IsNullOrEmpty(rec.AddressCountry) && rec.AddressCountry.Equals("PL", StringComparison.OrdinalIgnoreCase) && this.ChkWeby24OthersPolskoZasilkovnaUdanaCena.Checked && rec.CodPrice > rec.Options.Price)
                                {
                                    rec.Options.Price = rec.CodPrice;
                                }


                                // Only records that reach this line are saved and shown.
                                ListRecords.Add(rec);

                            }
                            catch (Exception ex)
                            {
                                // The number was read before the try, so the catch can still name
                                // the document, or leave the name empty.
                                string cisloDokladu = "";
                                if (!string.IsNullOrEmpty(rec.PohodaNumber))
                                {
                                    cisloDokladu = rec.PohodaNumber;
                                }
                                errorMessage += "Doklad " + cisloDokladu + ": " + ex.Message + Environment.NewLine;
                            }
                        }
                    }

                    // Records changed in the database by another user since they were read are
                    // dropped with a message and are not saved.
                    if (this.ChkNetworkSecurity.Checked)
                    {
                        using (HourGlass hg = new HourGlass())
                        {
                            auditSw.Start(); //pro mereni rychlosti dotazu do databaze
                            // The check takes the whole list and returns the id, ticks and user
                            // name of each changed record.
                            var recordsCollisions = Record.CheckIfRecordsWereChangedInDatabaseMany(ListRecords);
                            foreach ((string RecId, long RecordTicks, string UserName) in recordsCollisions)
                            {
                                Record collisionRec = ListRecords.Find(r => r.StringId == RecId);
                                errorMessage += "Doklad " + collisionRec.PohodaNumber + " byl v databázi změněn uživatelem " + UserName + " v čase " + Functions.ConvertTicksToDateTime(RecordTicks).ToShortTimeString() + ". Prosím načtěte si doklad znovu do balíkobotu." + Environment.NewLine;
                                // The record is dropped before saving, so the newer database
                                // version is not overwritten.
                                ListRecords.Remove(collisionRec);
                            }
                            auditSw.Stop();
                        }
                    }

                    using (HourGlass hg = new HourGlass())
                    {
                        auditSw.Start(); //pro mereni rychlosti dotazu do databaze
                        // The network security flag is passed to the save as well.
                        List<bool> dbSaveStatuses = this.DbObj.SaveRecordsMany(ListRecords, this.ChkNetworkSecurity.Checked);
                        // Statuses are matched to ListRecords by index, so the list must not
                        // change between the save and this loop.
                        for (int i = 0; i < dbSaveStatuses.Count(); i++)
                        {
                            if (!dbSaveStatuses[i])
                            {
                                string cisloDokladu = "";
                                if (!string.IsNullOrEmpty(ListRecords[i].PohodaNumber))
                                {
                                    cisloDokladu = ListRecords[i].PohodaNumber;
                                }
                                // A failed save is reported, but the record stays in ListRecords
                                // and is still shown below.
                                errorMessage += "Doklad " + cisloDokladu + ": Nepodařilo se uložit záznam " + cisloDokladu + " do databáze." + Environment.NewLine;
                            }
                        }
                        auditSw.Stop();
                    }

                    using (HourGlass hg = new HourGlass())
                    {
                        foreach (Record record in ListRecords)
                        {
                            try
                            {
                                // The record is stored under its StringId and replaces any record
                                // already held under that key.
                                this.ListOfRecords[record.StringId] = record;

                                int dgvRowNumber = -1;
                                // An update overwrites the given row. Every other record gets a
                                // new row, even one that is already shown.
                                if (UpdateExistingRecord && ExistingRecordIndex >= 0)
                                {
                                    // On an update every record goes into this one row, and its
                                    // index is added once per record.
                                    dgvRowNumber = ExistingRecordIndex;
                                    ListOfIndexesWhereRecordWasAdded.Add(dgvRowNumber);
                                }
                                else
                                {
                                    // Rows.Add returns the index of the new row.
                                    dgvRowNumber = this.dataGridTable.Rows.Add();
                                    ListOfIndexesWhereRecordWasAdded.Add(dgvRowNumber);
                                }

                                // The row is filled first, and then its buttons are updated from
                                // the record.
                                Functions.FillOneDatagridRowWithData(record, dgvRowNumber, record.Text, dbType);

                                this.UpdateButtons(record, dgvRowNumber);

                                // Only records with packages for which IsSvezeno returns false are
                                // checked against the profile that created them.
                                if (this.ChkCheckLabelsInManyProfiles.Checked && record.HasPackages() && !record.IsSvezeno())
                                {
                                    string currProfile = Program.frm1.CmbProfiles.SelectedItem?.ToString();
                                    if (!string.IsNullOrEmpty(record.ProfileName) && !record.ProfileName.Equals(currProfile, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // The warning appears only when that profile exists and
                                        // stores a different, non-empty API user name under the
                                        // text box's Name key.
                                        Settings existingProfile = this.ListOfProfiles.Find(x => x.ProfileName == record.ProfileName);

                                        if (existingProfile != null && existingProfile.BalikobotSettings != null
                                            && existingProfile.BalikobotSettings.ContainsKey(this.TxtBbApiName.Name)

                                            && !string.IsNullOrEmpty(existingProfile.BalikobotSettings[this.TxtBbApiName.Name])
                                            && !existingProfile.BalikobotSettings[this.TxtBbApiName.Name].Equals(this.TxtBbApiName.Text))
                                        {
                                            this.FillErrorMessage(dgvRowNumber, "Tato zásilka byla vytvořena v profilu '" + existingProfile.ProfileName + "' s API uživatelským jménem '" + existingProfile.BalikobotSettings[this.TxtBbApiName.Name] + "'. Nyní je tato zásilka načtena v profilu '" + currProfile + "' s API uživatelským jménem '" + this.TxtBbApiName.Text + "'. Toto není standardní situace a může způsobit problémy např. při odeslání dat dopravci.", true);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                string cisloDokladu = "";
                                if (!string.IsNullOrEmpty(record.PohodaNumber))
                                {
                                    cisloDokladu = record.PohodaNumber;
                                }
                                errorMessage += "Doklad " + cisloDokladu + ": " + ex.Message + Environment.NewLine;
                            }
                        }
                        this.dataGridTable.CancelEdit(); // Mono began editing row 0's tick box when the row was added and commits that stale value when the current cell moves

                        #region ...:: INSERT LAST LOADED ROWS ::...

                        try
                        {
                            Dictionary<string, ActualGridData> lastRows = null;
                            // The grid contents of each profile are kept as JSON in user settings.
                            // Unreadable JSON starts a new dictionary.
                            if (Properties.Settings.Default != null)
                            {
                                try
                                {
                                    // An empty setting gives null, and a null or malformed one
                                    // throws into the empty catch; either way a new dictionary is
                                    // used.
                                    lastRows = JsonConvert.DeserializeObject<Dictionary<string, ActualGridData>>(Properties.Settings.Default.LastDokladyInGrid);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            if (lastRows == null)
                            {
                                lastRows = new Dictionary<string, ActualGridData>();
                            }

                            // The saved list covers every record in ListOfRecords, not only the
                            // ones from this load.
                            List<string> currRows = this.ListOfRecords?.Select(x => x.Value.PohodaNumber)?.ToList();

                            if (currRows != null && currRows.Count() > 0)
                            {
                                ActualGridData actGridData = new ActualGridData
                                {
                                    Profil = this.CmbProfiles.SelectedItem?.ToString(),
                                    ActualDb = dbType,
                                    ListOfDoklady = currRows
                                };

                                // Entries are keyed by profile name, so the entries of other
                                // profiles stay in the JSON.
                                lastRows[this.CmbProfiles.SelectedItem?.ToString()] = actGridData;

                                Properties.Settings.Default.LastDokladyInGrid = JsonConvert.SerializeObject(lastRows);
                                Properties.Settings.Default.Save();
                            }
                        }
                        catch (Exception)
                        {
                        }

                        #endregion
                    }

                    try
                    {
                        // The handlers are detached so that setting the agenda does not start
                        // another load.
                        this.CmbMiscLoadRecordFromDefaultAgenda.SelectedIndexChanged -= CmbMiscLoadRecordFromDefaultAgenda_SelectedIndexChanged;
                        this.CmbMiscLoadRecordFromDefaultAgenda2.SelectedIndexChanged -= CmbMiscLoadRecordFromDefaultAgenda2_SelectedIndexChanged;
                        // The db type name, such as "Orders", is the value selected in both combo
                        // boxes.
                        Functions.SetValueInCombobox(this.CmbMiscLoadRecordFromDefaultAgenda2, dbType.ToString(), false);
                        Functions.SetValueInCombobox(this.CmbMiscLoadRecordFromDefaultAgenda, dbType.ToString(), false);
                        // The handlers are attached again so that later user changes still start a
                        // load.
                        this.CmbMiscLoadRecordFromDefaultAgenda.SelectedIndexChanged += CmbMiscLoadRecordFromDefaultAgenda_SelectedIndexChanged;
                        this.CmbMiscLoadRecordFromDefaultAgenda2.SelectedIndexChanged += CmbMiscLoadRecordFromDefaultAgenda2_SelectedIndexChanged;
                    }
                    catch (Exception)
                    {
                    }

                    //set combobox for loading just labels with filter agenda
                    try
                    {
                        Functions.SetValueInCombobox(this.CmbLoadLabelsFilterAgenda, dbType.ToString(), false);
                    }
                    catch (Exception)
                    {
                    }

                    if (this.ChkComputeWeightFromItems.Checked || this.ChkComputeVolumeFromItems.Checked)
                    {
                        // For pohoda the item weights and volumes are fetched in one batch after
                        // the grid is filled. Ids already in the cache are left out.
                        if (this.SetObj.OtherSettings.ActualDataSource == "pohoda")
                        {
                            // The HashSets hold each stock item id once, even when several records
                            // share an item.
                            HashSet<int> listIds = new HashSet<int>();
                            List<Record> listRecsMasses = new List<Record>();

                            HashSet<int> listIds1 = new HashSet<int>();
                            List<Record> listRecsVolumes = new List<Record>();

                            foreach (int rowIndex in ListOfIndexesWhereRecordWasAdded)
                            {
                                // The order_id cell holds the record's StringId, the key into
                                // ListOfRecords.
                                var orderId = (string)((DataGridViewTextBoxCell)this.dataGridTable["order_id", rowIndex]).Value;
                                Record record = this.ListOfRecords[orderId];

                                if (this.ChkComputeWeightFromItems.Checked)
                                {
                                    // A record qualifies when its weight is 0 or less and it has
                                    // no packages, even if all its item ids are already cached.
                                    if (record.Options.Weight <= 0 && !record.HasPackages())
                                    {
                                        listRecsMasses.Add(record);

                                        foreach (RecordItem orderItem in record.ListOfItems)
                                        {
                                            if (orderItem.StockItemId > 0 && !this.ListOfMassesPohoda.ContainsKey(orderItem.StockItemId))
                                            {
                                                listIds.Add(orderItem.StockItemId);
                                            }
                                        }
                                    }
                                }

                                if (this.ChkComputeVolumeFromItems.Checked)
                                {

                                    if (record.Options.Volume <= 0 && !record.HasPackages())
                                    {
                                        listRecsVolumes.Add(record);

                                        foreach (RecordItem orderItem in record.ListOfItems)
                                        {
                                            if (orderItem.StockItemId > 0 && !this.ListOfVolumesPohoda.ContainsKey(orderItem.StockItemId))
                                            {
                                                listIds1.Add(orderItem.StockItemId);
                                            }
                                        }
                                    }
                                }
                            }

                            // The wait form is created even when nothing needs fetching, and the
                            // finally block closes and disposes it in every case.
                            WaitForm waitForm = new WaitForm();
                            Task<DialogResult> dialogTask = null;
                            try
                            {
                                // The dialog is shown and the fetch runs only when there are ids
                                // to fetch. Otherwise the loops below use the caches alone.
                                if (listIds.Count() > 0 || listIds1.Count() > 0)
                                {
                                    waitForm.label1.Text = "Načítám hmotnosti a objemy z Pohody...";
                                    dialogTask = waitForm.ShowDialogAsync();

                                    // Images are requested only when the expedition image box is
                                    // checked.
                                    bool getImages = this.ChkExpeditionUseImages.Checked;
                                    try
                                    {
                                        using (HourGlass hg = new HourGlass())
                                        {
                                            (Dictionary<int, float> masses, Dictionary<int, float> volumes, Dictionary<int, string> images) = await this.PohodaObj.GetMassesAndVolumes(listIds, listIds1, this.PohodaObj.AccountUnitIC, getImages);

                                            // New values are merged into the caches, and keys
                                            // already present keep their old value.
                                            this.ListOfMassesPohoda = this.ListOfMassesPohoda.Concat(masses.Where(x => !this.ListOfMassesPohoda.Keys.Contains(x.Key))).ToDictionary(group => group.Key, group => group.Value);
                                            this.ListOfVolumesPohoda = this.ListOfVolumesPohoda.Concat(volumes.Where(x => !this.ListOfVolumesPohoda.Keys.Contains(x.Key))).ToDictionary(group => group.Key, group => group.Value);
                                            this.ListOfImagesPohoda = this.ListOfImagesPohoda.Concat(images.Where(x => !this.ListOfImagesPohoda.Keys.Contains(x.Key))).ToDictionary(group => group.Key, group => group.Value);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed fetch is reported, and the loops below still
                                        // run with the cached values.
                                        errorMessage += "Chyba při načítání hmotností nebo objemů skladových položek z Pohody: " + ex.Message + Environment.NewLine;
                                    }
                                }

                                foreach (var rec in listRecsMasses)
                                {
                                    foreach (RecordItem orderItem in rec.ListOfItems)
                                    {
                                        if (orderItem.StockItemId > 0 && this.ListOfMassesPohoda.ContainsKey(orderItem.StockItemId))
                                        {
                                            // The cached mass replaces the item's unit weight
                                            // before it is added, so 2 items of 0.75 add 1.5. No
                                            // packaging weight is added here.
                                            orderItem.FB_hmotMj = this.ListOfMassesPohoda[orderItem.StockItemId];
                                            rec.Options.Weight += orderItem.Amount * orderItem.FB_hmotMj;
                                        }
                                    }

                                    // If the service is still empty, the one shown in the grid row
                                    // is used, so that the weight is spread over units of measure.
                                    if (string.IsNullOrEmpty(rec.ShipperService))
                                    {
                                        // Program.frm1's grid is searched for the row whose
                                        // order_id matches the record's StringId.
                                        var dgvLoadedRows = Program.frm1.dataGridTable.Rows.Cast<DataGridViewRow>();
                                        DataGridViewRow localRow = dgvLoadedRows.Where(r => r.Cells["order_id"].Value.ToString().Equals(rec.StringId)).FirstOrDefault();

                                        if (localRow != null)
                                        {
                                            if (localRow.Index >= 0)
                                            {
                                                string serviceInDataGridView = ((DataGridViewComboBoxCell)this.dataGridTable["service_id", localRow.Index]).Value?.ToString();
                                                if (!string.IsNullOrEmpty(serviceInDataGridView))
                                                {
                                                    rec.ShipperService = serviceInDataGridView;
                                                }
                                            }
                                        }
                                    }

                                    // The weight is spread to the default unit only when
                                    // IsMuService accepts the service, the record has no packages
                                    // and it has units.
                                    if (rec.IsMuService(rec.ShipperCode, rec.ShipperService))
                                    {
                                        if (!rec.HasPackages())
                                        {
                                            if (rec.HasMus())
                                            {
                                                rec.SetWeightForDefaultMU(rec.Options.Weight);
                                            }
                                        }
                                    }
                                }

                                // Volumes follow the same steps as masses, using the volume cache
                                // and SetVolumeForDefaultMU.
                                foreach (var rec in listRecsVolumes)
                                {
                                    foreach (RecordItem orderItem in rec.ListOfItems)
                                    {
                                        if (orderItem.StockItemId > 0 && this.ListOfVolumesPohoda.ContainsKey(orderItem.StockItemId))
                                        {
                                            orderItem.ObjemMj = this.ListOfVolumesPohoda[orderItem.StockItemId];
                                            rec.Options.Volume += orderItem.Amount * orderItem.ObjemMj;
                                        }
                                    }

                                    if (string.IsNullOrEmpty(rec.ShipperService))
                                    {
                                        var dgvLoadedRows = Program.frm1.dataGridTable.Rows.Cast<DataGridViewRow>();
                                        DataGridViewRow localRow = dgvLoadedRows.Where(r => r.Cells["order_id"].Value.ToString().Equals(rec.StringId)).FirstOrDefault();

                                        if (localRow != null)
                                        {
                                            if (localRow.Index >= 0)
                                            {
                                                string serviceInDataGridView = ((DataGridViewComboBoxCell)this.dataGridTable["service_id", localRow.Index]).Value?.ToString();
                                                if (!string.IsNullOrEmpty(serviceInDataGridView))
                                                {
                                                    rec.ShipperService = serviceInDataGridView;
                                                }
                                            }
                                        }
                                    }

                                    if (rec.IsMuService(rec.ShipperCode, rec.ShipperService))
                                    {
                                        if (!rec.HasPackages())
                                        {
                                            if (rec.HasMus())
                                            {
                                                rec.SetVolumeForDefaultMU(rec.Options.Volume);
                                            }
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // The wait form is closed before its dialog task is awaited.
                                // Awaiting it first would wait forever.
                                waitForm?.Close();
                                waitForm?.Dispose();
                                if (dialogTask != null)
                                {
                                    await dialogTask;
                                }
                            }
                        }
                    }

                    // Every filled row gets its weight refreshed from its record.
                    foreach (int rowIndex in ListOfIndexesWhereRecordWasAdded)
                    {
                        var orderId = (string)((DataGridViewTextBoxCell)this.dataGridTable["order_id", rowIndex]).Value;
                        Functions.UpdateWeightInDatagridRow(this.dataGridTable, this.ListOfRecords[orderId]);
                    }

                    if (Functions.IsHomegym(this.TxtBbApiName.Text) || Functions.IsBexamedSk(Program.frm1.TxtBbApiName.Text) || Functions.IsGreenfood(this.TxtBbApiName.Text))
                    {
                        // For these clients the count is set only for new rows, after any weight
                        // fetch.
                        if (!UpdateExistingRecord)
                        {

                            foreach (int rowIndex in ListOfIndexesWhereRecordWasAdded)
                            {
                                var orderId = (string)((DataGridViewTextBoxCell)this.dataGridTable["order_id", rowIndex]).Value;
                                Record record = this.ListOfRecords[orderId];

                                // Steps of 27: up to 27 is 1 package, then one more per 27, so 60
                                // gives 3. Above 540 the count is 21. This runs only for new rows.
                                if (record.Options.Weight <= 27)
                                {
                                    // A weight of exactly 27 still gives 1 and 27.01 gives 2; a
                                    // weight of 0 also gives 1.
                                    record.PackagesCount = 1;
                                }
                                else if (record.Options.Weight <= 54)
                                {
                                    record.PackagesCount = 2;
                                }
                                else if (record.Options.Weight <= 81)
                                {
                                    record.PackagesCount = 3;
                                }
                                else if (record.Options.Weight <= 108)
                                {
                                    record.PackagesCount = 4;
                                }
                                else if (record.Options.Weight <= 135)
                                {
                                    record.PackagesCount = 5;
                                }
                                else if (record.Options.Weight <= 162)
                                {
                                    record.PackagesCount = 6;
                                }
                                else if (record.Options.Weight <= 189)
                                {
                                    record.PackagesCount = 7;
                                }
                                else if (record.Options.Weight <= 216)
                                {
                                    record.PackagesCount = 8;
                                }
                                else if (record.Options.Weight <= 243)
                                {
                                    record.PackagesCount = 9;
                                }
                                else if (record.Options.Weight <= 270)
                                {
                                    // For example 250 is above 243 and at most 270, so it gives
                                    // 10.
                                    record.PackagesCount = 10;
                                }
                                else if (record.Options.Weight <= 297)
                                {
                                    record.PackagesCount = 11;
                                }
                                else if (record.Options.Weight <= 324)
                                {
                                    record.PackagesCount = 12;
                                }
                                else if (record.Options.Weight <= 351)
                                {
                                    record.PackagesCount = 13;
                                }
                                else if (record.Options.Weight <= 378)
                                {
                                    record.PackagesCount = 14;
                                }
                                else if (record.Options.Weight <= 405)
                                {
                                    record.PackagesCount = 15;
                                }
                                else if (record.Options.Weight <= 432)
                                {
                                    record.PackagesCount = 16;
                                }
                                else if (record.Options.Weight <= 459)
                                {
                                    record.PackagesCount = 17;
                                }
                                else if (record.Options.Weight <= 486)
                                {
                                    record.PackagesCount = 18;
                                }
                                else if (record.Options.Weight <= 513)
                                {
                                    record.PackagesCount = 19;
                                }
                                else if (record.Options.Weight <= 540)
                                {
                                    record.PackagesCount = 20;
                                }
                                else if (record.Options.Weight > 540)
                                {
                                    record.PackagesCount = 21;
                                }
                            }
                        }
                    }
                    else if (Functions.IsExpresMenu(this.TxtBbApiName.Text))
                    {
                        foreach (int rowIndex in ListOfIndexesWhereRecordWasAdded)
                        {
                            var orderId = (string)((DataGridViewTextBoxCell)this.dataGridTable["order_id", rowIndex]).Value;
                            Record record = this.ListOfRecords[orderId];

                            // This rule runs on new and updated rows alike, and only for records
                            // of this carrier.
                            if (record.ShipperCode == "intime")
                            {
                                // Steps of 20 for intime: under 21 is 1 package, 21 to 40 is 2, 41
                                // to 60 is 3, 61 and more is 4.
                                if (record.Options.Weight < 21)
                                {
                                    // Fractional weights fall through the less-than tests, so 20.5
                                    // gives 1 and 40.9 gives 2.
                                    record.PackagesCount = 1;
                                }
                                else if (record.Options.Weight < 41)
                                {
                                    record.PackagesCount = 2;
                                }
                                else if (record.Options.Weight < 61)
                                {
                                    record.PackagesCount = 3;
                                }
                                else if (record.Options.Weight >= 61)
                                {
                                    record.PackagesCount = 4;
                                }
                            }
                        }
                    }


                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        // All collected errors are shown together after the grid has been filled.
                        MessageBox.Show("Nastaly chyby při načítání dokladů:" + Environment.NewLine + errorMessage, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    // With a filter applied, rows are filtered only on a full load. Otherwise the
                    // page count and the row count are refreshed.
                    if (this.IsAdditionalFilterApplied())
                    {
                        if (!readAdditonalrecords && !UpdateExistingRecord)
                        {
                            this.ShowRowsBasedOnCriteria();
                        }
                    }
                    else
                    {
                        // RecountPagesCnt takes the page size from settings, and the row count
                        // shows all grid rows, not only those from this load.
                        this.RecountPagesCnt(this.SetObj.OtherSettings.PageSize);
                        this.toolStripRowsCnt.Text = this.dataGridTable.Rows.Count.ToString(); 
                    }
                }
                else
                {
                    if (ShowMessageIfNoDataInXML)
                    {
                        // When no element matches, one source checks whether its filter exists,
                        // the others show a fixed no-data text, and a source not listed here shows
                        // nothing.
                        if (this.SetObj.OtherSettings.ActualDataSource == "pohoda")
                        {
                            // A non-empty result from TestIfFilterExists is shown as the filter
                            // error.
                            string errorFilter = this.TestIfFilterExists(xdoc, false);
                            if (!string.IsNullOrEmpty(errorFilter))
                            {
                                MessageBox.Show("Vybraný filtr v Pohodě neexistuje. Vyberte prosím jiný filtr." + Environment.NewLine + "Chyba: " + errorFilter, "Filtr neexistuje", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                MessageBox.Show("Nenačetla se žádná data z Pohody pro vybraný filtr. Tento filtr nezahrnuje v Pohodě žádná data.", "Filtr neobsahuje data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "retailys")
                        {
                            MessageBox.Show("Nenačetla se žádná data z Retailysu pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "flexibee")
                        {
                            MessageBox.Show("Nenačetla se žádná data z FlexiBee pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "shoptet")
                        {
                            MessageBox.Show("Nenačetla se žádná data ze Shoptetu pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "weby24")
                        {
                            MessageBox.Show("Nenačetla se žádná data z Weby24 pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "upgates")
                        {
                            MessageBox.Show("Nenačetla se žádná data z UPGATES pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "cyrilor")
                        {
                            MessageBox.Show("Nenačetla se žádná data ze Cyrilor API pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "csv")
                        {
                            // An automatic CSV run passes CSVSpustenoAutomaticky and shows
                            // nothing.
                            if (!CSVSpustenoAutomaticky)
                            {
                                MessageBox.Show("Nenačetla se žádná data z CSV souboru pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "baselinker")
                        {
                            MessageBox.Show("Nenačetla se žádná data z BaseLinker API pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "moneys3")
                        {
                            MessageBox.Show("Nenačetla se žádná data z Money S3 pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (this.SetObj.OtherSettings.ActualDataSource == "moneys4")
                        {
                            MessageBox.Show("Nenačetla se žádná data z Money S4 pro zadaná kritéria. Zkuste změnit kritéria filtru.", "Žádná data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                // The label shows milliseconds summed over all database steps, and it is set only
                // when the state is ok.
                this.LblTimeDb.Text = "DB: " + auditSw.ElapsedMilliseconds.ToString();
            }
            else
            {
                if (ShowMessageIfNoDataInXML)
                {
                    // The note text follows the colon, and with no note the message ends there.
                    MessageBox.Show("Při načítání dat nastala chyba: " + message1, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // The list is empty unless records were shown. After an update it holds
            // ExistingRecordIndex once per saved record.
            return ListOfIndexesWhereRecordWasAdded;
        }
    }
}
