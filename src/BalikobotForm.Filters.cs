/*
 * Builds an order XML document from the records picked in the individual grid and loads it into
 * the main grid. It also filters both grids through three-state checkboxes and registers daily
 * Windows Task Scheduler tasks that rerun the entry executable with command-line switches. The
 * individual grid is filtered by setting row visibility, while the main grid marks filtered rows
 * through their Tag and then recounts its pages. Filtering reads the shared record collections
 * ListOfIndividiRecords and ListOfRecords by each row's id, and the checkbox handlers update their
 * own label before re-running the matching filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32.TaskScheduler;
using Task = System.Threading.Tasks.Task;

namespace TalneZo
{
    public partial class BalikobotForm
    {
        #region Individi recors

        /// <summary>
        /// Maps the ids to orders through Functions.GetListOfOrdersFromListOfIds and
        /// ListOfIndividiRecords, then reads the records for the profile selected in CmbProfiles.
        /// It wraps them in an XML response pack and hands that to ReadXMLData as Individual data.
        /// A null or empty id list, or a read that returns no records, leaves the main grid
        /// untouched.
        /// </summary>
        private async Task btnIndividualReadData(List<string> ListOfIds)
        {
            // On a null list the null-conditional yields a null count, and null > 0 is false, so a
            // null list is skipped the same way as an empty one.
            if (ListOfIds?.Count() > 0)
            {
                // The HourGlass object is disposed when this block exits, including when an
                // exception is caught below.
                using (var c = new HourGlass())
                {
                    // Any failure in the database read, the XML building or ReadXMLData ends up in
                    // the catch below as a single error message box and is not rethrown.
                    try
                    {
                        var selectedRecords = DbObj.ReadIndividiRecordsByListOfIds(Functions.GetListOfOrdersFromListOfIds(ListOfIds, ListOfIndividiRecords), CmbProfiles.SelectedItem?.ToString());

                        // The null check comes first, so Count() is never called on a null result.
                        if (selectedRecords != null && selectedRecords.Count() > 0)
                        {
                            // The four namespaces become the typ, rsp, lst and ord prefixes
                            // declared on the root, so child elements serialize with those
                            // prefixes instead of repeating namespace declarations.
                            XNamespace ns = "http://www.stormware.cz/schema/version_2/type.xsd";
                            XNamespace ns2 = "http://www.stormware.cz/schema/version_2/response.xsd";
                            XNamespace ns3 = "http://www.stormware.cz/schema/version_2/list.xsd";
                            XNamespace ns4 = "http://www.stormware.cz/schema/version_2/order.xsd";

                            XDocument xmlDocument = new XDocument(
                                new XDeclaration("1.0", "utf-8", "yes"),
                                new XElement(ns2 + "responsePack",
                                             new XAttribute(XNamespace.Xmlns + "rsp", ns2),
                                             new XAttribute(XNamespace.Xmlns + "lst", ns3),
                                             new XAttribute(XNamespace.Xmlns + "ord", ns4),
                                             new XAttribute(XNamespace.Xmlns + "typ", ns)
                                )
                              );

                            XName xml1 = ns3 + "order";
                            XName xml3 = ns4 + "orderHeader";
                            XName xml22 = ns4 + "orderSummary";

                            // The root gets a state attribute of "ok" and an empty note before any
                            // order is appended.
                            var id = new XAttribute("state", "ok");
                            xmlDocument.Root.Add(id);

                            var id2 = new XAttribute("note", "");
                            xmlDocument.Root.Add(id2);

                            // Settings are refreshed once before the loop, because DefaultCurrency
                            // is compared against every record inside it.
                            SetObj.GetActualOtherSettings();

                            // Each record becomes one lst order element holding an ord orderHeader
                            // followed by an ord orderSummary.
                            foreach (Record item2 in selectedRecords)
                            {
                                var node1 = new XElement(xml1);
                                var node2 = new XElement(xml3);
                                var node4 = new XElement(xml22);

                                node2.Add(new XElement(ns4 + "id", item2.Id));
                                node2.Add(new XElement(ns4 + "MongoId", item2.MongoId));
                                node2.Add(new XElement(ns4 + "number", new XElement(ns + "numberRequested", item2.PohodaNumber)));
                                node2.Add(new XElement(ns4 + "symVar", item2.VarSymb));
                                // The custom format always gives a four-digit year and two-digit
                                // month and day joined by dashes, for example 2024-03-05, whatever
                                // the current culture.
                                node2.Add(new XElement(ns4 + "date", item2.IssueDate.ToString("yyyy-MM-dd")));
                                node2.Add(new XElement(ns4 + "text", item2.Text));

                                // Foreign is chosen only when the record has a currency that
                                // differs, case-insensitively, from the default. With a default of
                                // CZK, "EUR" is foreign, while "czk" or an empty currency falls to
                                // the home branch.
                                bool forei = false;
                                if (!String.IsNullOrEmpty(item2.Currency) && !item2.Currency.Equals(Program.frm1.SetObj.OtherSettings.DefaultCurrency, StringComparison.InvariantCultureIgnoreCase))
                                    forei = true;

                                //cena za balíček
                                if (forei)
                                {
                                    // In the foreign branch the whole COD price is written as
                                    // priceSum in the record's currency.
                                    var fc = new XElement(ns4 + "foreignCurrency");
                                    if (!String.IsNullOrEmpty(item2.Currency))
                                        fc.Add(new XElement(ns + "currency", new XElement(ns + "ids", item2.Currency)));
                                    fc.Add(new XElement(ns + "priceSum", Functions.ConvertFloatToString(item2.CodPrice)));

                                    node4.Add(fc);
                                }
                                else
                                {
                                    // In the home branch the three rate sums and the rounding are
                                    // written as "0", and the whole COD price goes into priceNone.
                                    var fc = new XElement(ns4 + "homeCurrency");
                                    if (!String.IsNullOrEmpty(item2.Currency))
                                        fc.Add(new XElement(ns + "currency", new XElement(ns + "ids", item2.Currency)));
                                    fc.Add(new XElement(ns + "priceLowSum", "0"));
                                    fc.Add(new XElement(ns + "priceHighSum", "0"));
                                    fc.Add(new XElement(ns + "price3Sum", "0"));
                                    fc.Add(new XElement(ns + "round", new XElement(ns + "priceRound", "0")));
                                    fc.Add(new XElement(ns + "priceNone", Functions.ConvertFloatToString(item2.CodPrice)));

                                    node4.Add(fc);
                                }

                                // roundingDocument "none" is appended after the currency block, so
                                // it follows it in the summary.
                                node4.Add(new XElement(ns4 + "roundingDocument", "none"));

                                // The address uses the typ namespace and is nested under
                                // partnerIdentity in the header. Each field is written even when
                                // its value is empty.
                                var adresa = new XElement(ns + "address");
                                adresa.Add(new XElement(ns + "company", item2.AddressFirm));
                                adresa.Add(new XElement(ns + "name", item2.AddressName));
                                adresa.Add(new XElement(ns + "street", item2.AddressStreet));
                                adresa.Add(new XElement(ns + "city", item2.AddressCity));
                                adresa.Add(new XElement(ns + "zip", item2.AddressZip));
                                adresa.Add(new XElement(ns + "phone", item2.AddressPhone));
                                adresa.Add(new XElement(ns + "email", item2.AddressEmail));
                                adresa.Add(new XElement(ns + "country", new XElement(ns + "ids", item2.AddressCountry)));

                                var partner = new XElement(ns4 + "partnerIdentity");
                                partner.Add(adresa);
                                node2.Add(partner);

                                // The carrier is identified only by the record's ShipperCode
                                // inside an ids element.
                                var shipper = new XElement(ns4 + "carrier");
                                shipper.Add(new XElement(ns + "ids", item2.ShipperCode));
                                node2.Add(shipper);

                                // The delivery payment type is added only for a strictly positive
                                // COD price. At 0.0 or below, the element is omitted entirely.
                                if (item2.CodPrice > 0.0)
                                    node2.Add(new XElement(ns4 + "paymentType", new XElement(ns + "paymentType", "delivery")));

                                // The header is added before the summary, which fixes their order
                                // inside the order element.
                                node1.Add(node2);
                                node1.Add(node4);

                                xmlDocument.Root.Add(node1);
                            }

                            // These steps run only after the whole document has been built, so an
                            // exception during building leaves the current grid and ActualDatabase
                            // as they were.
                            ClearDataGrid(true);
                            DbObj.ActualDatabase = Db.DbType.Individual;
                            CreateColumns();
                            await ReadXMLData(xmlDocument, Db.DbType.Individual, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Nastala chyba při načítání samostatných zásilek." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the order_id of every row whose order_check cell IsIndividiChecked accepts,
        /// loads those records into the main grid, then switches to the "balikobot" tab. The tab
        /// switch happens even when no row is checked, because the load is then a no-op. Errors are
        /// already caught inside btnIndividualReadData, so none escape this async void handler from
        /// there.
        /// </summary>
        private async void BtnIndividiSendToMainDatagrid_Click(object sender, EventArgs e)
        {
            List<string> ListOfIdsToTransfer = new List<string>();

            for (int i = 0; i < dgvIndividiTable.Rows.Count; i++)
            {

                if (IsIndividiChecked(dgvIndividiTable["order_check", i]))
                {
                    // The cell value is cast directly to string, so the order_id column must hold
                    // strings.
                    var id = (string)dgvIndividiTable["order_id", i].Value;
                    ListOfIdsToTransfer.Add(id);
                }
            }

            await btnIndividualReadData(ListOfIdsToTransfer);
            tabControl1.SelectTab("balikobot");
            return;

        }

        /// <summary>
        /// The link's LinkData is cast to string and passed to Functions.OtevriOdkaz.
        /// </summary>
        private void LinkIndividiWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Functions.OtevriOdkaz((string)e.Link.LinkData);
        }

        /// <summary>
        /// funkce projede všechny záznamy v gridu a zapále/zhasne jej podle splnění kritérií
        /// </summary>
        private void ShowIndividiRowsBasedOnCriteria()
        {
            // Each checkbox works in three states: Checked hides rows that have the property,
            // Indeterminate hides rows that lack it, and Unchecked ignores it. A row stays visible
            // only if no active filter hides it. With BezStitku Checked and Neodeslane
            // Indeterminate, only rows without packages that IsSvezeno reports as true remain.
            for (int rowIndex = 0; rowIndex < dgvIndividiTable.Rows.Count; rowIndex++)
            {
                bool visible = true;

                // The row's order_id cell is the key into ListOfIndividiRecords.
                var id = (string)dgvIndividiTable["order_id", rowIndex].Value;

                Record packageInfo = ListOfIndividiRecords[id];

                // With all three checkboxes Unchecked every row is shown, which also undoes any
                // hiding from an earlier pass.
                if (!IsAdditionalIndividiFilterApplied())
                {
                    visible = true;
                }
                else
                {
                    //máščítkŮ
                    if ((ChkIndividiShowBezStitku.CheckState == CheckState.Checked && packageInfo.HasPackages())
                        || ChkIndividiShowBezStitku.CheckState == CheckState.Indeterminate && packageInfo.HasPackages() == false)
                        visible = false;

                    //je odesláno
                    if ((ChkIndividiShowNeodeslane.CheckState == CheckState.Checked && packageInfo.IsSvezeno())
                        || ChkIndividiShowNeodeslane.CheckState == CheckState.Indeterminate && packageInfo.IsSvezeno() == false)
                        visible = false;

                    //je doručeno
                    if ((ChkIndividiShowOnlyWithoutDelivery.CheckState == CheckState.Checked && packageInfo.PackageDelivered)
                        || ChkIndividiShowOnlyWithoutDelivery.CheckState == CheckState.Indeterminate && packageInfo.PackageDelivered == false)
                        visible = false;
                }

                // The individual grid is filtered by row visibility directly, unlike the main
                // grid, which uses row Tags and paging.
                dgvIndividiTable.Rows[rowIndex].Visible = visible;
            }
        }


        /// <summary>
        /// Returns true as soon as any of the five main-grid checkboxes is Checked or
        /// Indeterminate, because both states filter.
        /// </summary>
        private bool IsAdditionalFilterApplied()
        {
            if ((ChkMainGridShowOnlyWithoutLabel.CheckState == CheckState.Unchecked)
                && (ChkMainGridShowOnlyWithoutSvoz.CheckState == CheckState.Unchecked)
                && (ChkMainGridShowOnlyWithoutExpedice.CheckState == CheckState.Unchecked)
                && (ChkMainGridShowOnlyNotPrinted.CheckState == CheckState.Unchecked)
                && (ChkMainGridShowOnlyWithoutDelivery.CheckState == CheckState.Unchecked)
                )
                return false;
            else
                return true;
        }

        /// <summary>
        /// The same test for the three individual-grid checkboxes: only when all are Unchecked is
        /// no filter active.
        /// </summary>
        private bool IsAdditionalIndividiFilterApplied()
        {
            if ((ChkIndividiShowBezStitku.CheckState == CheckState.Unchecked)
                && (ChkIndividiShowNeodeslane.CheckState == CheckState.Unchecked)
                && (ChkIndividiShowOnlyWithoutDelivery.CheckState == CheckState.Unchecked)
                )
                return false;
            else
                return true;
        }

        /// <summary>
        /// Any non-null Tag counts. ShowRowsBasedOnCriteria sets a string Tag on filtered rows and
        /// clears it on the rest, so for rows it has processed a Tag means filtered out.
        /// </summary>
        private bool HasRowATag(DataGridViewRow row)
        {
            if (row.Tag == null)
                return false;
            else
                return true;
        }


        /// <summary>
        /// funkce projede všechny záznamy v gridu a zapále/zhasne jej podle splnění kritérií + kolik aktuálně bude existovat stránkovačců
        /// </summary>
        private void ShowRowsBasedOnCriteria()
        {
            // Applies the same three-state rule as the individual grid to five main-grid filters.
            // It marks rows through their Tag instead of hiding them, then recomputes paging and
            // the record count from the untagged rows.
            for (int rowIndex = 0; rowIndex < dataGridTable.Rows.Count; rowIndex++)
            {
                bool visible = true;

                // The record is looked up in ListOfRecords by the id that GetIdOfClickedRow
                // returns for this row index.
                Record packageInfo = ListOfRecords[GetIdOfClickedRow(rowIndex)];

                if (!IsAdditionalFilterApplied())
                {
                    visible = true;
                }
                else
                {
                    //máščítkŮ
                    if ((ChkMainGridShowOnlyWithoutLabel.CheckState == CheckState.Checked && packageInfo.HasPackages())
                        || ChkMainGridShowOnlyWithoutLabel.CheckState == CheckState.Indeterminate && packageInfo.HasPackages() == false)
                        visible = false;

                    //je odesláno
                    if ((ChkMainGridShowOnlyWithoutSvoz.CheckState == CheckState.Checked && packageInfo.IsSvezeno())
                        || ChkMainGridShowOnlyWithoutSvoz.CheckState == CheckState.Indeterminate && packageInfo.IsSvezeno() == false)
                        visible = false;

                    //je doručeno
                    if ((ChkMainGridShowOnlyWithoutDelivery.CheckState == CheckState.Checked && packageInfo.PackageDelivered)
                        || ChkMainGridShowOnlyWithoutDelivery.CheckState == CheckState.Indeterminate && packageInfo.PackageDelivered == false)
                        visible = false;

                    //je expedice ok
                    string logtext, logtext2;
                    // Only the boolean from IsExpeditionOk matters here; the text it returns
                    // through the out parameter is discarded.
                    if ((ChkMainGridShowOnlyWithoutExpedice.CheckState == CheckState.Checked && packageInfo.IsExpeditionOk(out logtext))
                        || ChkMainGridShowOnlyWithoutExpedice.CheckState == CheckState.Indeterminate && packageInfo.IsExpeditionOk(out logtext2) == false)
                        visible = false;

                    //je vytisknuto
                    if ((ChkMainGridShowOnlyNotPrinted.CheckState == CheckState.Checked && packageInfo.IsPrinted())
                        || ChkMainGridShowOnlyNotPrinted.CheckState == CheckState.Indeterminate && packageInfo.IsPrinted() == false)
                        visible = false;
                }

                // Filtered rows get a marker Tag. Passing rows have the Tag reset to null so a
                // filter from an earlier pass stops excluding them.
                if (visible == false)
                {
                    dataGridTable.Rows[rowIndex].Tag = "nezobrazovat";
                }
                else
                {
                    dataGridTable.Rows[rowIndex].Tag = null;
                }
            }

            // Page counting runs after every row has been tagged, so the number of pages reflects
            // the new filtered set for the configured page size.
            RecountPagesCnt(SetObj.OtherSettings.PageSize);

            // If GetRowsWithoutTag returns null, the null-conditional makes the count null, and
            // the label shows only the suffix text with no number.
            toolStripRowsCnt.Text = GetRowsWithoutTag()?.Count().ToString() + " záznamů";
        }

        /// <summary>
        /// The label and tooltip name the current state: Checked shows only shipments without
        /// labels, Indeterminate only those with labels, and Unchecked both. The grid is then
        /// re-filtered with the new state.
        /// </summary>
        private void ChkMainGridShowOnlyWithoutLabel_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkMainGridShowOnlyWithoutLabel.CheckState == CheckState.Checked)
            {
                ChkMainGridShowOnlyWithoutLabel.Text = "Zásilky bez štítků";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutLabel, "Zobrazuji pouze zásilky bez štítků");
            }
            else if (ChkMainGridShowOnlyWithoutLabel.CheckState == CheckState.Indeterminate)
            {
                ChkMainGridShowOnlyWithoutLabel.Text = "Zásilky se štítky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutLabel, "Zobrazuji pouze zásilky se štítky");
            }
            else
            {
                ChkMainGridShowOnlyWithoutLabel.Text = "Zásilky se štítky i bez štítků";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutLabel, "Zobrazuji zásilky se štítky i bez štítků");
            }

            ShowRowsBasedOnCriteria();
        }

        /// <summary>
        /// Checked keeps only unsent shipments, Indeterminate only sent ones, and Unchecked both.
        /// This matches how IsSvezeno is tested in ShowRowsBasedOnCriteria.
        /// </summary>
        private void ChkMainGridShowOnlyWithoutSvoz_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkMainGridShowOnlyWithoutSvoz.CheckState == CheckState.Checked)
            {
                ChkMainGridShowOnlyWithoutSvoz.Text = "Neodeslané zásilky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutSvoz, "Zobrazuji pouze neodeslané zásilky");
            }
            else if (ChkMainGridShowOnlyWithoutSvoz.CheckState == CheckState.Indeterminate)
            {
                ChkMainGridShowOnlyWithoutSvoz.Text = "Odeslané zásilky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutSvoz, "Zobrazuji pouze odeslané zásilky");
            }
            else
            {
                ChkMainGridShowOnlyWithoutSvoz.Text = "Neodeslané i odeslané zásilky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutSvoz, "Zobrazuji neodeslané i odeslané zásilky");
            }

            ShowRowsBasedOnCriteria();
        }

        /// <summary>
        /// Checked keeps only undelivered shipments, Indeterminate only delivered ones, and
        /// Unchecked both, following PackageDelivered in the filter.
        /// </summary>
        private void ChkMainGridShowOnlyWithoutDelivery_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkMainGridShowOnlyWithoutDelivery.CheckState == CheckState.Checked)
            {
                ChkMainGridShowOnlyWithoutDelivery.Text = "Nedoručené zásilky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutDelivery, "Zobrazuji pouze nedoručené zásilky");
            }
            else if (ChkMainGridShowOnlyWithoutDelivery.CheckState == CheckState.Indeterminate)
            {
                ChkMainGridShowOnlyWithoutDelivery.Text = "Doručené zásilky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutDelivery, "Zobrazuji pouze doručené zásilky");
            }
            else
            {
                ChkMainGridShowOnlyWithoutDelivery.Text = "Nedoručené i doručené zásilky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutDelivery, "Zobrazuji nedoručené i doručené zásilky");
            }

            ShowRowsBasedOnCriteria();
        }

        /// <summary>
        /// Checked keeps shipments whose expedition check fails, Indeterminate those where it
        /// passes, and Unchecked ignores the check. The result follows IsExpeditionOk in the
        /// filter.
        /// </summary>
        private void ChkMainGridShowOnlyWithoutExpedice_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkMainGridShowOnlyWithoutExpedice.CheckState == CheckState.Checked)
            {
                ChkMainGridShowOnlyWithoutExpedice.Text = "Zásilky bez zkontrolované expedice";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutExpedice, "Zobrazuji pouze zásilky bez zkontrolované expedice");
            }
            else if (ChkMainGridShowOnlyWithoutExpedice.CheckState == CheckState.Indeterminate)
            {
                ChkMainGridShowOnlyWithoutExpedice.Text = "Zásilky se zkontrolovanou expedicí";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutExpedice, "Zobrazuji pouze zásilky se zkontrolovanou expedicí");
            }
            else
            {
                ChkMainGridShowOnlyWithoutExpedice.Text = "Zásilky bez ohledu na kontrolu expedice";
                toolTip1.SetToolTip(ChkMainGridShowOnlyWithoutExpedice, "Zobrazuji zásilky bez ohledu na kontrolu expedice");
            }

            ShowRowsBasedOnCriteria();
        }

        /// <summary>
        /// Checked keeps only unprinted shipments, Indeterminate only printed ones, and Unchecked
        /// both, following IsPrinted in the filter.
        /// </summary>
        private void ChkMainGridShowOnlyNotPrinted_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkMainGridShowOnlyNotPrinted.CheckState == CheckState.Checked)
            {
                ChkMainGridShowOnlyNotPrinted.Text = "Nevytisknuté zásilky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyNotPrinted, "Zobrazuji pouze nevytisknuté zásilky");
            }
            else if (ChkMainGridShowOnlyNotPrinted.CheckState == CheckState.Indeterminate)
            {
                ChkMainGridShowOnlyNotPrinted.Text = "Vytisknuté zásilky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyNotPrinted, "Zobrazuji pouze vytisknuté zásilky");
            }
            else
            {
                ChkMainGridShowOnlyNotPrinted.Text = "Vytisknuté i nevytisknuté zásilky";
                toolTip1.SetToolTip(ChkMainGridShowOnlyNotPrinted, "Zobrazuji vytisknuté i nevytisknuté zásilky");
            }

            ShowRowsBasedOnCriteria();
        }

        /// <summary>
        /// The individual-grid counterpart of the label checkbox. It uses the same texts and
        /// tooltips but re-filters through ShowIndividiRowsBasedOnCriteria.
        /// </summary>
        private void ChkIndividiShowBezStitku_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkIndividiShowBezStitku.CheckState == CheckState.Checked)
            {
                ChkIndividiShowBezStitku.Text = "Zásilky bez štítků";
                toolTip1.SetToolTip(ChkIndividiShowBezStitku, "Zobrazuji pouze zásilky bez štítků");
            }
            else if (ChkIndividiShowBezStitku.CheckState == CheckState.Indeterminate)
            {
                ChkIndividiShowBezStitku.Text = "Zásilky se štítky";
                toolTip1.SetToolTip(ChkIndividiShowBezStitku, "Zobrazuji pouze zásilky se štítky");
            }
            else
            {
                ChkIndividiShowBezStitku.Text = "Zásilky se štítky i bez štítků";
                toolTip1.SetToolTip(ChkIndividiShowBezStitku, "Zobrazuji zásilky se štítky i bez štítků");
            }

            ShowIndividiRowsBasedOnCriteria();
        }

        /// <summary>
        /// Unlike the main-grid handlers, this one changes only the checkbox text and sets no
        /// tooltip.
        /// </summary>
        private void ChkIndividiShowNeodeslane_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkIndividiShowNeodeslane.CheckState == CheckState.Checked)
            {
                ChkIndividiShowNeodeslane.Text = "Zobrazuji pouze neodeslané zásilky";
            }
            else if (ChkIndividiShowNeodeslane.CheckState == CheckState.Indeterminate)
            {
                ChkIndividiShowNeodeslane.Text = "Zobrazuji pouze odeslané zásilky";
            }
            else
            {
                ChkIndividiShowNeodeslane.Text = "Zobrazuji neodeslané i odeslané zásilky";
            }

            ShowIndividiRowsBasedOnCriteria();
        }

        /// <summary>
        /// Checked keeps undelivered shipments, Indeterminate delivered ones, and Unchecked both.
        /// Only the text is updated before the individual grid is re-filtered.
        /// </summary>
        private void ChkIndividiShowOnlyWithoutDelivery_CheckStateChanged(object sender, EventArgs e)
        {
            if (ChkIndividiShowOnlyWithoutDelivery.CheckState == CheckState.Checked)
            {
                ChkIndividiShowOnlyWithoutDelivery.Text = "Zobrazuji pouze nedoručené zásilky";
            }
            else if (ChkIndividiShowOnlyWithoutDelivery.CheckState == CheckState.Indeterminate)
            {
                ChkIndividiShowOnlyWithoutDelivery.Text = "Zobrazuji pouze doručené zásilky";
            }
            else
            {
                ChkIndividiShowOnlyWithoutDelivery.Text = "Zobrazuji nedoručené i doručené zásilky";
            }

            ShowIndividiRowsBasedOnCriteria();
        }

        #endregion

        /// <summary>
        /// ošetří hodnotu pro vložení do uvozeného argumentu příkazové řádky
        /// </summary>
        private static string EscapeTaskArgument(string value)
        {
            // Null and empty values are returned unchanged. Concatenated into an argument, either
            // becomes nothing, as in "/agenda=".
            if (string.IsNullOrEmpty(value))
                return value;

            // Each run of backslashes directly before a quote or at the end of the string is
            // doubled, and a quote also gets a backslash. Backslashes elsewhere stay as they are,
            // following the usual Windows argument parsing where backslashes are literal unless
            // they precede a quote. For example, a"b becomes a\"b, a\b stays a\b, and C:\dir\
            // becomes C:\dir\\ so the closing quote added by the caller is not escaped.
            return Regex.Replace(value, @"(\\*)(""|$)", m => m.Groups[1].Value + m.Groups[1].Value + (m.Groups[2].Value.Length > 0 ? "\\\"" : ""));
        }

        /// <summary>
        /// Registers a daily scheduled task that starts this executable with the send-data switches
        /// built from the current selections. The task name embeds every selection, so each
        /// combination gets its own task, and re-registering the same combination replaces the
        /// earlier task.
        /// </summary>
        private void BtnAutomatSendDataCreateWindowsTask_Click(object sender, EventArgs e)
        {
            try
            {
                //smaž staré úlohy
                using (TaskService ts = new TaskService())
                {
                    //Zjištění jména profilu z combox boxu
                    var actualProfile = CmbProfiles.SelectedItem?.ToString();

                    //Zjistím ID vybrané agendy
                    KeyValuePair<string, string> agendaItem = (KeyValuePair<string, string>)CmbAutomatSendDataAgenda.SelectedItem;
                    string DbId = agendaItem.Value?.ToString();

                    // Each SelectedValue falls back to null when nothing is selected, which
                    // appears as an empty text in the name and arguments.
                    string datesIntervalType = CmbAutomatSendDataDatesInterval.SelectedValue?.ToString();
                    string shipperAUTOM = CmbAutomatSendDataShipper.SelectedValue?.ToString();
                    string filterAUTOM = CmbAutomatSendDataFilter.SelectedValue?.ToString();

                    // The same parameter text is used in the task name, description and Source, so
                    // the task can be recognised in the scheduler by its settings.
                    string param = $"Profil - {actualProfile}; Agenda - {DbId}; Interval - {datesIntervalType}; Dopravce - {shipperAUTOM}; Filtr - {filterAUTOM};";

                    string name = $"Balíkobot odeslání dat ({param})";
                    string foldername = "Talralio-automaty";

                    // Passing false lets the call proceed when the folder already exists rather
                    // than throwing. DeleteTask with false likewise tolerates a missing task, so a
                    // first run needs no special case.
                    TaskFolder folder = ts.RootFolder.CreateFolder(foldername, null, false);
                    folder.DeleteTask(name, false);

                    TaskDefinition td = ts.NewTask();
                    td.RegistrationInfo.Description = "Balíkobot odeslání dat automatická úloha. " + Environment.NewLine + param;
                    td.RegistrationInfo.Source = param;
                    td.RegistrationInfo.Author = "Talralio"; //tvurce v info o úloze
                    td.RegistrationInfo.Date = DateTime.Now;

                    // The task can be started by hand and starts late after a missed time when the
                    // computer becomes available. Running on battery power is allowed.
                    td.Settings.AllowDemandStart = true;
                    td.Settings.Enabled = true;
                    td.Settings.StartWhenAvailable = true; //spustit when available
                    td.Settings.DisallowStartIfOnBatteries = false;

                    // The trigger repeats every day. The date and time in
                    // TxtAutomatSendDataTaskTime set its first start and the time of day it runs.
                    DailyTrigger dt = new DailyTrigger { DaysInterval = 1 };
                    dt.StartBoundary = TxtAutomatSendDataTaskTime.Value;
                    td.Triggers.Add(dt);

                    // The executable path and every /key=value argument are wrapped in quotes, and
                    // values pass through EscapeTaskArgument so quotes in them survive. A profile
                    // My "A" becomes the argument "/profil=My \"A\"".
                    td.Actions.Add(new ExecAction("\"" + Assembly.GetEntryAssembly().Location + "\"", "\"/akce=odeslatdata\" \"/profil=" + EscapeTaskArgument(actualProfile) + "\" \"/agenda=" + EscapeTaskArgument(DbId) + "\" \"/datum=" + EscapeTaskArgument(datesIntervalType) + "\" \"/filtr=" + EscapeTaskArgument(filterAUTOM) + "\" \"/dopravce=" + EscapeTaskArgument(shipperAUTOM) + "\"", null));

                    // A null result from RegisterTaskDefinition is reported as an error without
                    // throwing.
                    if (folder.RegisterTaskDefinition(name, td) != null)
                    {
                        MessageBox.Show("Byla vytvořena nová plánovaná úloha pod názvem '" + name + "' ve složce '" + foldername + "'.", "Úloha vytvořena", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Plánovaná úloha nebyla vytvořena", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error message includes the stack trace as well as the exception message.
                MessageBox.Show("Plánovaná úloha nebyla vytvořena, chyba: " + ex.Message + "; " + ex.StackTrace, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Works like the send-data task but passes the status-check action with only profile,
        /// agenda and date interval. Its name has a different prefix in the same folder, so the two
        /// kinds of task never replace each other.
        /// </summary>
        private void BtnAutomatCheckNonDeliveredPackagesCreateWindowsTask_Click(object sender, EventArgs e)
        {
            try
            {
                //smaž staré úlohy
                using (TaskService ts = new TaskService())
                {
                    //Zjištění jména profilu z combox boxu
                    var actualProfile = CmbProfiles.SelectedItem?.ToString();

                    //Zjistím ID vybrané agendy
                    KeyValuePair<string, string> agendaItem = (KeyValuePair<string, string>)CmbAutomatCheckStatusesAgenda.SelectedItem;
                    string DbId = agendaItem.Value?.ToString();

                    string datesIntervalType = CmbAutomatCheckStatusesDatesInterval.SelectedValue?.ToString();

                    string param = $"Profil - {actualProfile}; Agenda - {DbId}; Interval - {datesIntervalType};";

                    string name = $"Balíkobot kontrola zásilek ({param})";
                    string foldername = "Talralio-automaty";

                    TaskFolder folder = ts.RootFolder.CreateFolder(foldername, null, false);
                    folder.DeleteTask(name, false);

                    TaskDefinition td = ts.NewTask();
                    td.RegistrationInfo.Description = "Balíkobot kontrola zásilek automatická úloha. " + Environment.NewLine + param;
                    td.RegistrationInfo.Source = param;
                    td.RegistrationInfo.Author = "Talralio"; //tvurce v info o úloze
                    td.RegistrationInfo.Date = DateTime.Now;

                    td.Settings.AllowDemandStart = true;
                    td.Settings.Enabled = true;
                    td.Settings.StartWhenAvailable = true; //spustit when available
                    td.Settings.DisallowStartIfOnBatteries = false;

                    // Repeats daily, starting from the date and time in
                    // TxtAutomatCheckStatusesTaskTime.
                    DailyTrigger dt = new DailyTrigger { DaysInterval = 1 };
                    dt.StartBoundary = TxtAutomatCheckStatusesTaskTime.Value;
                    td.Triggers.Add(dt);

                    // No shipper or filter switches are passed to this action.
                    td.Actions.Add(new ExecAction("\"" + Assembly.GetEntryAssembly().Location + "\"", "\"/akce=kontrolastavu\" \"/profil=" + EscapeTaskArgument(actualProfile) + "\" \"/agenda=" + EscapeTaskArgument(DbId) + "\" \"/datum=" + EscapeTaskArgument(datesIntervalType) + "\"", null));

                    if (folder.RegisterTaskDefinition(name, td) != null)
                    {
                        MessageBox.Show("Byla vytvořena nová plánovaná úloha pod názvem '" + name + "' ve složce '" + foldername + "'.", "Úloha vytvořena", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Plánovaná úloha nebyla vytvořena", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Plánovaná úloha nebyla vytvořena, chyba: " + ex.Message + "; " + ex.StackTrace, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The panel's Enabled state follows the sender's Checked state on every change, in both
        /// directions.
        /// </summary>
        private void ChkPohodaFaZObj_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
                PanelPohodaFaZObj.Enabled = true;
            else
                PanelPohodaFaZObj.Enabled = false;
        }

        /// <summary>
        /// The password is visible only while the mouse button is held on the picture box. The
        /// matching MouseUp handler masks it again, and the same pattern is used for the other
        /// three secret fields.
        /// </summary>
        private void pictureBoxPohodaPass_MouseDown(object sender, MouseEventArgs e)
        {
            ShowPasswordChars(txtPohodaPass);
        }

        private void pictureBoxPohodaPass_MouseUp(object sender, MouseEventArgs e)
        {
            HidePasswordChars(txtPohodaPass);
        }

        private void pictureBoxBBApiKey_MouseDown(object sender, MouseEventArgs e)
        {
            ShowPasswordChars(this.TxtBbApiKey);
        }

        private void pictureBoxBBApiKey_MouseUp(object sender, MouseEventArgs e)
        {
            HidePasswordChars(TxtBbApiKey);
        }

        private void pictureBoxSmtpPass_MouseDown(object sender, MouseEventArgs e)
        {
            ShowPasswordChars(this.TxtSmtpPass);
        }

        private void pictureBoxSmtpPass_MouseUp(object sender, MouseEventArgs e)
        {
            HidePasswordChars(TxtSmtpPass);
        }

        private void pictureBoxFBPass_MouseDown(object sender, MouseEventArgs e)
        {
            ShowPasswordChars(txtFBPass);
        }

        private void pictureBoxFBPass_MouseUp(object sender, MouseEventArgs e)
        {
            HidePasswordChars(txtFBPass);
        }

        /// <summary>
        /// Both properties are cleared, because UseSystemPasswordChar takes precedence over
        /// PasswordChar while it is true.
        /// </summary>
        private void ShowPasswordChars(System.Windows.Forms.TextBox txt)
        {
            txt.PasswordChar = '\0';
            txt.UseSystemPasswordChar = false;
        }

        private void HidePasswordChars(System.Windows.Forms.TextBox txt)
        {
            // Both properties are set, so the system mask character is used, and '*' is set as the
            // PasswordChar as well.
            txt.PasswordChar = '*';
            txt.UseSystemPasswordChar = true;
        }
    }
}
