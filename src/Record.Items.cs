/*
 * Reads a shipping record's document lines from XML into ListOfItems and runs the record's package
 * lifecycle against the carrier API exposed as Program.frm1.BBotObj: dropping labels, tracking,
 * marking labels printed, and formatting carrier ids, tracking URLs and consign passwords. Almost
 * every method reaches shared state on the main form Program.frm1, including the database object
 * DbObj, the API name in TxtBbApiName, settings in SetObj and the data grid. ListOfPackages links
 * the carrier methods: DropLabel empties it, TrackLabelAsync reads it in batches, and IsPrinted,
 * HasPackages and the Get* formatters inspect it. The check lists expect ReadItemsFromXML to fill
 * ListOfItems first, so that MoveNoncheckableItemsToListOfCheckedItems can mark lines and copy
 * them into ListOfCheckedItems.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TalneZo
{
    public partial class Record
    {
        /// <summary>
        /// Drops the record's packages at the carrier and resets its label data, returning an empty
        /// string on success or an error text. Nothing is dropped once a pickup exists or the
        /// record is B2A (IsSvezeno), or when there are no packages. RowIndex selects the grid row
        /// to clear (-1 skips the grid), and SaveImmediately persists the changes through
        /// DbObj.SaveRecord.
        /// </summary>
        public async Task<string> DropLabel(int RowIndex, bool showErrorMsgIfPackageExists, bool SaveImmediately)
        {
            // Failures come back through this string, not as exceptions, because the outer catch
            // converts every exception into parsed error text.
            string error = "";
            try
            {
                if (!IsSvezeno() && HasPackages())
                {
                    // For personal pickup, local delivery and the pickup-branch codes the two
                    // Functions checks recognise for the current API name, the carrier is never
                    // called, but the local reset below still runs.
                    if (!ShipperCode.Equals("osobni_odber") && !ShipperCode.Equals("rozvoz") && !Functions.IsVydejniPobockaForDravoLix(ShipperCode, Program.frm1.TxtBbApiName.Text) && !Functions.IsVydejniPobockaForRaldeRenCz(ShipperCode, Program.frm1.TxtBbApiName.Text))
                    {
                        // Carriers listed in SHIPPERS_SINGLE_DROP get one DropAsync call per
                        // package, so one failure leaves the packages dropped so far removed and
                        // the remaining ones intact.
                        if (Balikobot.SHIPPERS_SINGLE_DROP.Contains(ShipperCode))
                        {
                            // The loop runs over a reversed copy, so Remove inside it does not
                            // disturb enumeration. Packages are dropped last-first: with A, B, C
                            // it drops C, then B, then A.
                            foreach (var package in ListOfPackages.AsEnumerable().Reverse().ToList())
                            {
                                try
                                {
                                    await Program.frm1.BBotObj.DropAsync(ShipperCode, new List<Package> { package });
                                }
                                catch
                                {
                                    // If one drop fails, the record is saved with the packages
                                    // still left before rethrowing. With A, B, C, a failure on B
                                    // leaves A and B in the list, and that is what the database
                                    // receives.
                                    if (SaveImmediately)
                                    {
                                        Program.frm1.DbObj.SaveRecord(this, Program.frm1.ChkNetworkSecurity.Checked);
                                    }
                                    throw;
                                }
                                // A package leaves the list only after its own DropAsync
                                // succeeded.
                                ListOfPackages.Remove(package);
                            }
                        }
                        else
                        {
                            // Other carriers take every package in one DropAsync call, so a
                            // failure there leaves the whole list untouched.
                            await Program.frm1.BBotObj.DropAsync(ShipperCode, ListOfPackages);
                        }
                    }

                    // Once the carrier step is done or skipped, the label data is cleared, so
                    // HasPackages and IsPrinted report false afterwards.
                    this.IsB2A = false;
                    this.ListOfPackages = null;
                    // DateTime.MinValue means "not set"; IsPrinted treats any DatePrinted that is
                    // not later than it as unprinted.
                    this.DateCreated = this.DatePrinted = DateTime.MinValue;
                    this.UserCreated = "";
                    this.SetProfileName("");
                    this.LabelsUrl = null;
                   
                    if (SaveImmediately)
                    {
                        // By this point the carrier side has already changed, so a failed save is
                        // reported as its own error rather than undoing anything.
                        if (!Program.frm1.DbObj.SaveRecord(this, Program.frm1.ChkNetworkSecurity.Checked))
                        {
                            error = "Storno zásilky u Balíkobotu proběhlo, ale nepodařilo se ho uložit do databáze. Po novém načtení se zásilka může znovu ukázat jako vytvořená.";
                        }
                    }

                    // RowIndex -1 means the record has no visible grid row to update.
                    if (RowIndex > -1)
                    {
                        DataGridViewComboBoxCell pack_cell = (DataGridViewComboBoxCell)Program.frm1.dataGridTable["packages", RowIndex];
                        // The combo cell's DataSource must be cleared before Items.Clear, since a
                        // DataGridViewComboBoxCell rejects changes to Items while it is
                        // data-bound.
                        pack_cell.DataSource = null;
                        pack_cell.Items.Clear();
                        pack_cell.Value = null;
                        Program.frm1.dataGridTable["track_url", RowIndex].Value = "";
                    }

                    // For this API name, the stored label file named after PohodaNumber is also
                    // deleted from the current database directory.
                    if (Functions.IsSolveto(Program.frm1.TxtBbApiName.Text))
                    {
                        Functions.DeleteLabelFromDirectory(Program.frm1.DbObj.GetActualDbFileDirectory(), this.PohodaNumber);
                    }
                }
                else
                {
                    // Reached when a pickup already exists or the record is B2A, and also when
                    // there are no packages. The message box appears only if the caller asked for
                    // it.
                    if (showErrorMsgIfPackageExists)
                    {
                        MessageBox.Show("U balíku už byl objednán svoz, balík nelze smazat.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches both the rethrow from the single-drop loop and any other failure, and
                // returns them as Balikobot error text.
                error = Functions.ParseBalikobotErrors(Functions.GetExceptionText(ex));
            }
            return error;
        }
        /// <summary>
        /// Fetches tracking statuses for every package and writes them into the dialog's grid,
        /// returning an empty string or an error text. Tracking needs IsSvezeno to be true.
        /// Packages go to TrackAsync in batches of at most four, and the results are merged by
        /// package key before any rows are added.
        /// </summary>
        public async Task<string> TrackLabelAsync(int RowIndex, TrackingDialog trackDialog)
        {
            string error = "";

            try
            {
                if (this.IsSvezeno())
                {
                    int RowId;
                    trackDialog.dataGridView1.Columns[0].Width = trackDialog.dataGridView1.Width = 20;
                    // Maps a package key from the TrackAsync result to its status lines. A key
                    // returned by a later batch overwrites an earlier one.
                    Dictionary<string, List<string>> statusesForAllPackages = new Dictionary<string, List<string>>();
                    List<Package> packagesForBBotMax4 = new List<Package>();
                    int index = 0;
                    foreach (var package in this.ListOfPackages)
                    {
                        index++;
                        packagesForBBotMax4.Add(package);
                        // A batch is sent when it reaches four packages or when the last package
                        // is added. With 10 packages, calls go out at index 4, 8 and 10, holding
                        // 4, 4 and 2 packages; an empty list makes no call.
                        if (packagesForBBotMax4.Count() == 4 || (index == this.ListOfPackages.Count()))
                        {
                            var statuses = await Program.frm1.BBotObj.TrackAsync(ShipperCode, packagesForBBotMax4);
                            foreach (var item in statuses)
                            {
                                statusesForAllPackages[item.Key] = item.Value;
                            }
                            packagesForBBotMax4.Clear();
                        }
                    }
                    // Each tracked package yields one bold row holding its key, one row per status
                    // line, and one empty spacer row.
                    foreach (KeyValuePair<string, List<string>> item in statusesForAllPackages)
                    {
                        Label packNumber = new Label();
                        packNumber.Text = item.Key;
                        packNumber.AutoSize = true;
                        packNumber.Padding = new Padding(3, 3, 3, 10);
                        packNumber.Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
                        packNumber.Anchor = AnchorStyles.Left;

                        RowId = trackDialog.dataGridView1.Rows.Add();
                        trackDialog.dataGridView1[0, RowId].Value = item.Key;
                        trackDialog.dataGridView1[0, RowId].Style.Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
                        trackDialog.dataGridView1[0, RowId].Style.Padding = new Padding(5);

                        foreach (var status in item.Value)
                        {
                            Label statusForPack = new Label();
                            // Status texts pass through RemoveSpecialCharacters both here and in
                            // the grid cell below.
                            statusForPack.Text = Functions.RemoveSpecialCharacters(status);
                            statusForPack.AutoSize = true;
                            statusForPack.Padding = new Padding(3, 3, 3, 3);
                            statusForPack.Anchor = AnchorStyles.Left;

                            RowId = trackDialog.dataGridView1.Rows.Add();
                            trackDialog.dataGridView1[0, RowId].Style.Padding = new Padding(2);
                            trackDialog.dataGridView1[0, RowId].Value = Functions.RemoveSpecialCharacters(status);
                        }

                        // Empty row with minimal padding separating one package's block from the
                        // next.
                        RowId = trackDialog.dataGridView1.Rows.Add();
                        trackDialog.dataGridView1[0, RowId].Style.Padding = new Padding(1);
                    }
                }
                else
                {
                    // This exception is caught by the catch below, so the caller receives it as a
                    // returned error string.
                    throw new Exception("U balíku ještě nebyl objednán svoz, balík nelze sledovat.");
                }     
            }
            catch (Exception ex)
            {
                // For B2A records, an error whose code equals EXCEPTION_EMPTY_PACKAGES gets an
                // extra explanatory prefix; every other case returns just the parsed Balikobot
                // text.
                if (this.IsB2A)
                {
                    if (Functions.GetExceptionCode(ex) == Balikobot.EXCEPTION_EMPTY_PACKAGES.ToString())
                    {
                        error = "Jedná se o B2A zásilku bez čísla balíku, tuto zásilku nelze sledovat. " + Functions.ParseBalikobotErrors(Functions.GetExceptionText(ex));
                    }
                    else
                    {
                        error = Functions.ParseBalikobotErrors(Functions.GetExceptionText(ex));
                    }
                }
                else
                {
                    error = Functions.ParseBalikobotErrors(Functions.GetExceptionText(ex));
                }
            }
            return error;
        } 
        /// <summary>
        /// True when a Svoz exists and MaIdSvozu reports an id, or when the record is B2A.
        /// DropLabel refuses to drop and TrackLabelAsync refuses to track based on this result.
        /// </summary>
        public bool IsSvezeno()
        {
            if (this.Svoz != null && this.Svoz.MaIdSvozu())
            {
                return true;
            }
            if (this.IsB2A)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True only for a non-null list with at least one package.
        /// </summary>
        public bool HasPackages()
        {
            if (ListOfPackages != null && ListOfPackages.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Printed means packages exist and DatePrinted is later than DateTime.MinValue, the value
        /// DropLabel resets it to.
        /// </summary>
        public bool IsPrinted()
        {
            if (HasPackages() && this.DatePrinted > DateTime.MinValue)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Stores the print date. Records for which JeSoucastiSpojeneZasilky is true write it to
        /// RecordAggregated and save that aggregate; other records set their own DatePrinted and
        /// are saved individually.
        /// </summary>
        public void SetPrinted(bool NetworkSecurity, DateTime Date)
        {          
            if (JeSoucastiSpojeneZasilky())
            {
                this.RecordAggregated.DatePrinted = Date;
                this.RecordAggregated.SaveAggregatedRecord(Program.frm1.DbObj.ActualDatabase, null, NetworkSecurity, false, false);
            }
            else
            {
                this.DatePrinted = Date;
                Program.frm1.DbObj.SaveRecord(this, NetworkSecurity);
            }          
        }             
        /// <summary>
        /// Batch form of SetPrinted that saves in one SaveRecordsMany call instead of one save per
        /// record.
        /// </summary>
        public static void SetPrintedMany(List<Record> RecToBeUpdated, bool NetworkSecurity, DateTime Date)
        { 
            // The list returned by SetAggPrintedMany replaces the input here, and only the records
            // in that returned list get the date and are saved below. Reassigning the parameter
            // does not change the caller's reference.
            RecToBeUpdated = RecordAggregated.SetAggPrintedMany(RecToBeUpdated, Date, NetworkSecurity);
            RecToBeUpdated.ForEach(x => x.DatePrinted = Date);
            Program.frm1.DbObj.SaveRecordsMany(RecToBeUpdated, NetworkSecurity);
        }
        /// <summary>
        /// True when ListOfMus has entries or Options.Mu carries a non-empty MuType. Since
        /// &amp;&amp; binds tighter than ||, Options is read only when the list is null or empty.
        /// </summary>
        public bool HasMus()
        {
            if ((this.ListOfMus != null && this.ListOfMus.Count > 0) || this.Options.Mu != null && !string.IsNullOrEmpty(this.Options.Mu.MuType))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when SHIPPERS_PALETTE_SERVICES lists this record's service under its shipper and
        /// the shipper is not in SHIPPERS_MU_WITHOUT_PALETTE.
        /// </summary>
        public bool IsMuService()
        {
            if (Balikobot.SHIPPERS_PALETTE_SERVICES.ContainsKey(this.ShipperCode) && Balikobot.SHIPPERS_PALETTE_SERVICES[this.ShipperCode].Contains(this.ShipperService) && !Balikobot.SHIPPERS_MU_WITHOUT_PALETTE.Contains(this.ShipperCode))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks the given shipper and service instead of the record's own values. Empty inputs
        /// return false before the dictionary lookup, and unlike the parameterless overload,
        /// SHIPPERS_MU_WITHOUT_PALETTE is not consulted.
        /// </summary>
        public bool IsMuService(string Shipper, string Service)
        {
            if (!string.IsNullOrEmpty(Shipper) && !string.IsNullOrEmpty(Service) && Balikobot.SHIPPERS_PALETTE_SERVICES.ContainsKey(Shipper) && Balikobot.SHIPPERS_PALETTE_SERVICES[Shipper].Contains(Service))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Joins the three parts with underscores, with no escaping: ("A1", 7, "X") gives "A1_7_X".
        /// A number or date containing "_" can therefore produce the same key from different
        /// inputs.
        /// </summary>
        public static string CreateDbHash(string number, long id, string date)
        {
            return number + "_" + id + "_" + date;
        }
        /// <summary>
        /// Returns the distinct non-empty consign passwords joined by ", ", or "" when there is no
        /// package list. Null packages are skipped by the ?. check.
        /// </summary>
        public string GetConsignPasswords()
        {
            if (ListOfPackages == null)
            {
                return "";
            }
            // Packages with passwords "p1", "p1", "p2" give "p1, p2".
            return string.Join(", ", ListOfPackages.Where(P => !string.IsNullOrEmpty(P?.consign_password)).Select(P => P.consign_password).Distinct());
        }
        /// <summary>
        /// Joins distinct carrier ids and, unless IsDorsavik matches the API name, distinct swap
        /// ids as well. Empty parts are dropped, so no stray separator appears: ids {"A","B"} with
        /// no swap ids give "A, B".
        /// </summary>
        public string GetCarrierIds()
        {
            string carrierIds = "";
            string carrierSwapIds = "";

            // With a null ListOfPackages the ?. chain yields null sets, and the result becomes "".
            HashSet<string> carrierIdsSet = ListOfPackages?.Where(p => !string.IsNullOrEmpty(p.carrier_id))?.Select(p => p.carrier_id)?.ToHashSet();

            HashSet<string> carrierSwapIdsSet = ListOfPackages?.Where(p => !string.IsNullOrEmpty(p.carrier_id_swap))?.Select(p => p.carrier_id_swap)?.ToHashSet();

            if (carrierIdsSet != null && carrierIdsSet.Count() > 0)
            {
                carrierIds = string.Join(", ", carrierIdsSet);
            }
            if (!Functions.IsDorsavik(Program.frm1.TxtBbApiName.Text))
            {
                if (carrierSwapIdsSet != null && carrierSwapIdsSet.Count() > 0)
                {
                    carrierSwapIds = string.Join(", ", carrierSwapIdsSet);
                }
            }

            string[] arrayToJoin = { carrierIds, carrierSwapIds };
            return string.Join(", ", arrayToJoin.Where(s => !string.IsNullOrEmpty(s)));
        }
        /// <summary>
        /// Builds one entry per distinct carrier id that has a tracking URL, either as HTML anchors
        /// or as plain URLs, joined by ", ". ListOfPackages must not be null here, because it is
        /// enumerated without a check.
        /// </summary>
        public string GetCarrierUrls(bool formatIntoHtml = false)
        {
            Dictionary<string, string> carrierUrls = new Dictionary<string, string>();
            foreach (var package in ListOfPackages)
            {
                if (!string.IsNullOrEmpty(package.carrier_id) && package.track_url != null)
                {
                    // Keyed by carrier id, so when two packages share an id the later package's
                    // URL wins.
                    carrierUrls[package.carrier_id] = package.track_url.ToString();
                }
            }
            var formattedOutputs = new List<string>();
            if (carrierUrls != null && carrierUrls.Count() > 0)
            {
                if (formatIntoHtml)
                {
                    foreach (var kvp in carrierUrls)
                    {
                        // Anchor text is the carrier id with a leading space: id "X1" with URL u
                        // gives <a href="u"> X1</a>.
                        formattedOutputs.Add("<a href=\"" + kvp.Value + "\"> " + kvp.Key + "</a>");
                    }
                }
                else
                {
                    foreach (var kvp in carrierUrls)
                    {
                        formattedOutputs.Add(kvp.Value);
                    }
                }               
            }
            return string.Join(", ", formattedOutputs);
        }
        /// <summary>
        /// Decides whether an item matches any entry in the list of items that need no check. In
        /// exact mode, Name, Code, EAN or PLU must equal an entry ignoring case. Null or empty
        /// inputs return false.
        /// </summary>
        public bool PatriTatoPolozkaMeziNekontrolovatelnePolozky(RecordItem item, List<string> SeznamNekontrolovanychPolozek, bool compareSubstrings)
        {
            bool found = false;
            if (item != null && SeznamNekontrolovanychPolozek != null && SeznamNekontrolovanychPolozek.Count() > 0)
            {
                if (!compareSubstrings)
                {
                    if ((!string.IsNullOrEmpty(item.Name) && SeznamNekontrolovanychPolozek.Contains(item.Name, StringComparer.InvariantCultureIgnoreCase)) ||
                       (!string.IsNullOrEmpty(item.Code) && SeznamNekontrolovanychPolozek.Contains(item.Code, StringComparer.InvariantCultureIgnoreCase)) ||
                       (!string.IsNullOrEmpty(item.EAN) && SeznamNekontrolovanychPolozek.Contains(item.EAN, StringComparer.InvariantCultureIgnoreCase)) ||
                       (!string.IsNullOrEmpty(item.PLU) && SeznamNekontrolovanychPolozek.Contains(item.PLU, StringComparer.InvariantCultureIgnoreCase)))
                    {
                        found = true;
                    }
                }
                else
                {
                    // In substring mode only Name and Code are tested, and the list entry must
                    // appear inside them: entry "kabel" matches Name "USB Kabel 2m" here but not
                    // in exact mode. An empty entry matches any non-empty Name.
                    if ((!string.IsNullOrEmpty(item.Name) && SeznamNekontrolovanychPolozek.Any(s => item.Name.IndexOf(s, StringComparison.InvariantCultureIgnoreCase) >= 0)) ||
                       (!string.IsNullOrEmpty(item.Code) && SeznamNekontrolovanychPolozek.Any(s => item.Code.IndexOf(s, StringComparison.InvariantCultureIgnoreCase) >= 0)))                 
                    {
                        found = true;
                    }
                }
            }
            return found;
        }
        /// <summary>
        /// Reverse of the method above: returns the items from the given list whose fields match
        /// one search term. Exact mode compares Name, Code, EAN and PLU ignoring case; substring
        /// mode looks for the term inside Name or Code. A null list returns null.
        /// </summary>
        public List<RecordItem> FindItemNotToCheck(string SearchItem, List<RecordItem> ListOfItemsToCheckForNoncheckableItems, bool compareSubstrings)
        {
            if (!compareSubstrings)
            {
                return ListOfItemsToCheckForNoncheckableItems?.FindAll(x => (!string.IsNullOrEmpty(x.Name) && x.Name.Equals(SearchItem, StringComparison.InvariantCultureIgnoreCase))
                    || (!string.IsNullOrEmpty(x.Code) && x.Code.Equals(SearchItem, StringComparison.InvariantCultureIgnoreCase))
                    || (!string.IsNullOrEmpty(x.EAN) && x.EAN.Equals(SearchItem, StringComparison.InvariantCultureIgnoreCase))
                    || (!string.IsNullOrEmpty(x.PLU) && x.PLU.Equals(SearchItem, StringComparison.InvariantCultureIgnoreCase)));
            }
            else
            {
                return ListOfItemsToCheckForNoncheckableItems?.FindAll(x => (!string.IsNullOrEmpty(x.Name) && x.Name.IndexOf(SearchItem, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    || (!string.IsNullOrEmpty(x.Code) && x.Code.IndexOf(SearchItem, StringComparison.InvariantCultureIgnoreCase) >= 0));
            }
        }
        /// <summary>
        /// For each entry in the form's list of items without control, marks the matching lines of
        /// ListOfItems as fully checked by hand and adds them to ListOfCheckedItems.
        /// ListOfCheckedItems must already exist.
        /// </summary>
        public void MoveNoncheckableItemsToListOfCheckedItems(bool compareSubstrings)
        {     
            // An empty or null Items collection makes the whole method a no-op.
            if (Program.frm1.LstExpeditionItemsWithoutCOntrol.Items?.Count > 0)
            {
                var SeznamNekontrolovanychPolozekEnum = Program.frm1.LstExpeditionItemsWithoutCOntrol.Items?.Cast<string>();
                List<string> SeznamNekontrolovanychPolozek = SeznamNekontrolovanychPolozekEnum?.ToList();
                foreach (var polozka in SeznamNekontrolovanychPolozek)
                {
                    // Matches already in ListOfCheckedItems are removed first, so running the
                    // method again does not add duplicates.
                    List<RecordItem> JizPresunuteNekontrolovatelnePolozky = this.FindItemNotToCheck(polozka, this.ListOfCheckedItems, compareSubstrings);
                    if (JizPresunuteNekontrolovatelnePolozky?.Count() > 0)
                    {
                        var IdsToRemove = JizPresunuteNekontrolovatelnePolozky.Select(c => c.Id).ToList(); ;
                        // Removal goes by Id, so every checked item sharing an Id with a match is
                        // removed, including ones that did not match the term.
                        this.ListOfCheckedItems.RemoveAll(item => IdsToRemove.Contains(item.Id));
                    }

                    var SeznamNalezenychPolozek = this.FindItemNotToCheck(polozka, this.ListOfItems, compareSubstrings);
                    if (SeznamNalezenychPolozek != null && SeznamNalezenychPolozek.Count() > 0)
                    {
                        foreach (var nalezenaPolozka in SeznamNalezenychPolozek)
                        {
                            if (nalezenaPolozka != null)
                            {
                                // Marks the whole amount as checked by hand: Amount 3 gives
                                // Checked 3, CheckedByHand 3, CheckedByScanner 0 and LeftForCheck
                                // 0.
                                nalezenaPolozka.CheckedByHand = nalezenaPolozka.Checked = nalezenaPolozka.Amount;
                                nalezenaPolozka.CheckedByScanner = 0;
                                nalezenaPolozka.LeftForCheck = 0;
                                nalezenaPolozka.CheckDate = DateTime.Now;
                                // For the API name IsLanriVia matches, CheckUser keeps its
                                // previous value instead of taking the current user name.
                                if (!Functions.IsLanriVia(Program.frm1.TxtBbApiName.Text))
                                {
                                    nalezenaPolozka.CheckUser = Program.frm1.GetActualUserName(false, null);
                                }
                                this.ListOfCheckedItems.Add(nalezenaPolozka);
                            }
                        }
                    }
                }
            }          
        }
        /// <summary>
        /// True when any XML item's trimmed code element equals CodeToBeFound ignoring case under
        /// the current culture. Null or empty inputs return false, and any exception during the
        /// scan is swallowed and also gives false.
        /// </summary>
        public bool CheckIfExistsItemWithCode(IEnumerable<XElement> items, XNamespace recPrefix, string CodeToBeFound)
        {
            bool existsItemWithCode = false;
            XNamespace typePrefix = typePrefix = "http://www.stormware.cz/schema/version_2/type.xsd";

            try
            {
                if (items != null && items.Count() > 0 && !string.IsNullOrEmpty(CodeToBeFound))
                {
                    foreach (var item in items)
                    {
                        var code = ((string)item?.Element(recPrefix + "code"))?.Trim();
                        if (!string.IsNullOrEmpty(code) && code.Equals(CodeToBeFound, StringComparison.CurrentCultureIgnoreCase))
                        {
                            existsItemWithCode = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return existsItemWithCode;
        }
        /// <summary>
        /// Appends one RecordItem per XML item to ListOfItems, which must already exist and is not
        /// cleared. Fields come from the item and its nested stockItem elements, with prices only
        /// when FillContentData is set. Any failure is rethrown as a single exception carrying a
        /// prefix and the original message.
        /// </summary>
        public void ReadItemsFromXML(IEnumerable<XElement> items, XNamespace recPrefix, bool IsForeignCurrency, bool FillContentData, bool CheckSlozeneZasoby)
        {
            XNamespace typePrefix = typePrefix = "http://www.stormware.cz/schema/version_2/type.xsd";
            try
            {
                if (items != null && items.Count() > 0)
                {
                    // Order numbers start at 1 and advance only for items actually added, so a
                    // skipped item leaves no gap: with the second of three items skipped, the
                    // others get 1 and 2.
                    uint OrderNumber = 1;
                    foreach (var item in items)
                    {
                        if (item != null)
                        {
                            RecordItem item_rec = new RecordItem();
                            // A missing or non-numeric id leaves Id at its default.
                            string itemId = item.Element(recPrefix + "id")?.Value;
                            int itemIdInt;
                            if (!string.IsNullOrEmpty(itemId) && int.TryParse(itemId, out itemIdInt))
                            {
                                item_rec.Id = itemIdInt;
                            }                          
                            item_rec.Code = ((string)item.Element(recPrefix + "code"))?.Trim();
                            item_rec.Name = ((string)item.Element(recPrefix + "text"))?.Trim();
                            item_rec.Note = ((string)item.Element(recPrefix + "note"))?.Trim();
                            // The explicit float conversion throws when the quantity element is
                            // missing, and the outer catch turns that into the wrapped exception,
                            // ending the whole read.
                            item_rec.Amount = (float)item.Element(recPrefix + "quantity");
                            var stockItem = item.Element(recPrefix + "stockItem");
                            if (stockItem != null)
                            {
                                // Serial number is a direct child of stockItem, while EAN and PLU
                                // come from a stockItem element nested inside it.
                                item_rec.SerialNumber = ((string)stockItem.Element(typePrefix + "serialNumber"))?.Trim();
                                item_rec.EAN = ((string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "EAN"))?.Trim();
                                item_rec.PLU = ((string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "PLU"))?.Trim();

                                var fb_hmotMj = (string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "fb_hmotMj");
                                float fb_hmotMjFloat;
                                // AllowDecimalPoint with the invariant culture accepts "2.5" but
                                // rejects "2,5" and "-1", which leaves FB_hmotMj unchanged.
                                if (!string.IsNullOrEmpty(fb_hmotMj) && float.TryParse(fb_hmotMj, System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out fb_hmotMjFloat))
                                {
                                    item_rec.FB_hmotMj = fb_hmotMjFloat;
                                }

                                // A fb_hmotMj placed directly under stockItem is parsed second, so
                                // when both forms exist it overrides the nested value.
                                var fb_hmot_mj = (string)stockItem.Element(typePrefix + "fb_hmotMj");
                                float fb_hmot_mj_f;
                                if (!string.IsNullOrEmpty(fb_hmot_mj) && float.TryParse(fb_hmot_mj, System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out fb_hmot_mj_f))
                                {
                                    item_rec.FB_hmotMj = fb_hmot_mj_f;
                                }

                                // The direct ean child only fills EAN when the nested EAN was
                                // missing or empty.
                                var atribEAN = (string)stockItem.Element(typePrefix + "ean");
                                if (!string.IsNullOrEmpty(atribEAN))
                                {
                                    if (string.IsNullOrEmpty(item_rec.EAN))
                                    {
                                        item_rec.EAN = atribEAN;
                                    }
                                }

                                var fb_hmotObal = (string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "fb_hmotObal");
                                float fb_hmotObalFloat;
                                if (!string.IsNullOrEmpty(fb_hmotObal) && float.TryParse(fb_hmotObal, System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out fb_hmotObalFloat))
                                {
                                    item_rec.FB_hmotObal = fb_hmotObalFloat;
                                }

                                var fb_KsVBaleni = (string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "fb_KsVBaleni");
                                float fb_KsVBaleni_f;
                                if (!string.IsNullOrEmpty(fb_KsVBaleni) && float.TryParse(fb_KsVBaleni, System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out fb_KsVBaleni_f))
                                {
                                    // A pieces-per-package value of zero is ignored, so
                                    // FB_KsVBaleni keeps its previous value.
                                    if (fb_KsVBaleni_f > 0)
                                    {
                                        item_rec.FB_KsVBaleni = fb_KsVBaleni_f;
                                    }
                                }

                                var fb_objem = (string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "fb_objem");
                                float fb_objemFloat;
                                if (!string.IsNullOrEmpty(fb_objem) && float.TryParse(fb_objem, System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out fb_objemFloat))
                                {
                                    item_rec.ObjemMj = fb_objemFloat;
                                }

                                var fb_skladove = (string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "fb_skladove");
                                bool fb_skladoveBool;
                                // bool.TryParse accepts only "true" or "false", ignoring case;
                                // anything else, such as "1", sets the flag to false.
                                if (!string.IsNullOrEmpty(fb_skladove) && bool.TryParse(fb_skladove, out fb_skladoveBool))
                                {
                                    item_rec.FB_IsSkladovaPolozka = fb_skladoveBool;
                                }
                                else
                                {
                                    item_rec.FB_IsSkladovaPolozka = false;
                                }

                                var fb_image = (string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "fb_image");
                                if (!string.IsNullOrEmpty(fb_image))
                                {
                                    // The image path is kept only if the file exists on this
                                    // machine at read time.
                                    if (System.IO.File.Exists(fb_image))
                                    {
                                        item_rec.ImagePath = fb_image;
                                    }
                                }

                                var fb_pozice = (string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "fb_pozice");
                                if (!string.IsNullOrEmpty(fb_pozice))
                                {
                                    item_rec.Position = fb_pozice;
                                }

                                var stockItemId = (string)stockItem.Element(typePrefix + "stockItem")?.Element(typePrefix + "id");
                                if (!string.IsNullOrEmpty(stockItemId))
                                {
                                    int stockItemIdInt;
                                    // A non-numeric id leaves TryParse's output at 0, so
                                    // StockItemId ends up 0 just as when the id is missing.
                                    int.TryParse(stockItemId, out stockItemIdInt);
                                    item_rec.StockItemId = stockItemIdInt;
                                }
                                else
                                {
                                    item_rec.StockItemId = 0;
                                }                                
                            }

                            // Without a nested stock id, the item's linkToStock id is used
                            // instead.
                            if (item_rec.StockItemId == 0)
                            {
                                var linkedToStockId = (string)item.Element(recPrefix + "linkToStock")?.Element(typePrefix + "id");
                                if (!string.IsNullOrEmpty(linkedToStockId))
                                {
                                    int linkedToStockIdInt;
                                    int.TryParse(linkedToStockId, out linkedToStockIdInt);
                                    // With CheckSlozeneZasoby set, a linked item whose VAT rate is
                                    // "none" and whose home price sum is 0 is skipped without
                                    // being added. A price sum that fails to parse also counts as
                                    // 0 and is skipped.
                                    if (CheckSlozeneZasoby && linkedToStockIdInt > 0)
                                    {
                                        var rateVat = (string)item.Element(recPrefix + "rateVAT");
                                        float priceOfOneItem;
                                        float.TryParse((string)item.Element(recPrefix + "homeCurrency")?.Element(typePrefix + "priceSum"), NumberStyles.Float, CultureInfo.InvariantCulture, out priceOfOneItem);
                                        if (rateVat == "none" && priceOfOneItem == 0)
                                        {
                                            continue;
                                        }
                                    }
                                    item_rec.StockItemId = linkedToStockIdInt;
                                }
                                else
                                {
                                    item_rec.StockItemId = 0;
                                }
                            }

                            // For this data source the quantity unit is read even when
                            // FillContentData is off.
                            if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "shoptet")
                            {
                                item_rec.QuantityUnit = (string)item.Element(recPrefix + "quantityUnit");
                            }

                            // Content and price fields are filled inside their own try; a failure
                            // here keeps whatever was already set, and the item is still added.
                            if (FillContentData)
                            {
                                try
                                {
                                    item_rec.NameEn = (string)item.Element(recPrefix + "textEN");
                                    item_rec.QuantityUnit = (string)item.Element(recPrefix + "quantityUnit");
                                    item_rec.CountryOfOrigin = (string)item.Element(recPrefix + "countryOfOrigin");
                                    item_rec.FB_nomenklatura = (string)item.Element(recPrefix + "customsCode");

                                    // Prices are read only when the record has a currency;
                                    // otherwise Price and PriceEUR keep their defaults.
                                    if (!string.IsNullOrEmpty(this.Currency))
                                    {
                                        XElement foreignCurrencyPriceSumElement = item.Element(recPrefix + "foreignCurrency")?.Element(typePrefix + "priceSum");
                                        XElement foreignUnitPriceElement = item.Element(recPrefix + "foreignCurrency")?.Element(typePrefix + "unitPrice");
                                        XElement homeCurrencyPriceSumElement = item.Element(recPrefix + "homeCurrency")?.Element(typePrefix + "priceSum");
                                        // For this data source, an EUR record takes the foreign
                                        // priceSum when IsForeignCurrency is set and the home
                                        // priceSum otherwise, then copies PriceEUR into Price.
                                        if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "weby24")
                                        {
                                            if (Currency.Equals("eur", StringComparison.OrdinalIgnoreCase))
                                            {
                                                if (IsForeignCurrency)
                                                {
                                                    if (foreignCurrencyPriceSumElement != null)
                                                    {
                                                        item_rec.PriceEUR = (float)foreignCurrencyPriceSumElement;
                                                        // A foreign price sum of 0 falls back to the unit
                                                        // price when one exists. The unit price is also used
                                                        // when the sum element is missing.
                                                        if ((float)item_rec.PriceEUR == 0)
                                                        {
                                                            if (foreignUnitPriceElement != null)
                                                            {
                                                                item_rec.PriceEUR = (float)foreignUnitPriceElement;
                                                            }
                                                        }
                                                    }
                                                    else if (foreignUnitPriceElement != null)
                                                    {
                                                        item_rec.PriceEUR = (float)foreignUnitPriceElement;
                                                    }
                                                }
                                                else
                                                {
                                                    if (homeCurrencyPriceSumElement != null)
                                                    {
                                                        item_rec.PriceEUR = (float)homeCurrencyPriceSumElement;
                                                    }
                                                }
                                                item_rec.Price = (float)item_rec.PriceEUR;
                                            }
                                            else
                                            {
                                                // For non-EUR currencies in foreign mode, Price
                                                // comes from the foreign sum and PriceEUR copies it.
                                                // In home mode only a CZK record sets PriceEUR, from
                                                // the home sum, and Price keeps its default.
                                                if (IsForeignCurrency)
                                                {
                                                    if (foreignCurrencyPriceSumElement != null)
                                                    {
                                                        item_rec.Price = (float)foreignCurrencyPriceSumElement;
                                                    }
                                                    item_rec.PriceEUR = (float)item_rec.Price;
                                                }
                                                else if (Currency.Equals("CZK", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    if (homeCurrencyPriceSumElement != null)
                                                    {
                                                        float priceEurCZK = ((float)homeCurrencyPriceSumElement);
                                                        item_rec.PriceEUR = priceEurCZK;
                                                    }
                                                }
                                            }
                                        }
                                        else if (Program.frm1.SetObj.OtherSettings.ActualDataSource == "flexibee")
                                        {
                                            // For this data source, PriceEUR comes from
                                            // sumCelkemMen and Price from sumCelkem. Each is
                                            // parsed with the same decimal-point-only invariant
                                            // rule, and a value that fails to parse leaves its
                                            // field unchanged.
                                            var foreignSumCelkemMen = (string)item.Element(recPrefix + "sumCelkemMen");
                                            if (!string.IsNullOrEmpty(foreignSumCelkemMen))
                                            {
                                                float priceSumCelkemMenFloat;
                                                if (float.TryParse(foreignSumCelkemMen, System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out priceSumCelkemMenFloat))
                                                {
                                                    item_rec.PriceEUR = priceSumCelkemMenFloat;
                                                }
                                            }

                                            var homeSumCelkem = (string)item.Element(recPrefix + "sumCelkem");
                                            if (!string.IsNullOrEmpty(homeSumCelkem))
                                            {
                                                float sumCelkemFloat;
                                                if (float.TryParse(homeSumCelkem, System.Globalization.NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out sumCelkemFloat))
                                                {
                                                    item_rec.Price = sumCelkemFloat;
                                                }
                                            }
                                        }                                        
                                    }                                   
                                }
                                catch (Exception ex1)
                                {
                                    // Errors in the optional content and price fields do not stop
                                    // the read.
                                    ; // nefatalni
                                }                                    
                            }

                            // Every new item starts unchecked, with its whole amount left for
                            // checking: Amount 5 gives LeftForCheck 5.
                            item_rec.CheckDate = DateTime.MinValue;
                            item_rec.CheckedByHand = item_rec.CheckedByScanner = item_rec.Checked = 0;
                            item_rec.LeftForCheck = item_rec.Amount;
                            item_rec.Order = OrderNumber;
                            this.ListOfItems.Add(item_rec);
                            OrderNumber++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the inner exception's message is kept; its type and stack trace are not
                // carried over.
                throw new Exception("Nepodařilo se načíst položky z dokladu. " + ex.Message);
            }
        }
        /// <summary>
        /// Counts items whose Amount is exactly 0. Only the three API names tested below get a real
        /// count; all others get 0.
        /// </summary>
        public int GetPocetPolozekSNulovymMnozstvim()
        {
            if (!Functions.IsRalsalia(Program.frm1.TxtBbApiName.Text) && !Functions.IsMinovio(Program.frm1.TxtBbApiName.Text) && !Functions.IsSolterelSk(Program.frm1.TxtBbApiName.Text))
            {
                return 0;
            }
            return this.ListOfItems.Where(item => item.Amount == 0).Count();
        }      
    }
}
